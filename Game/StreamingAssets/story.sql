CREATE TABLE story (id INTEGER, story TEXT);
