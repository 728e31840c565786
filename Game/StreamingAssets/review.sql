CREATE TABLE review (reviewVal INTEGER, reviewScore INTEGER);
