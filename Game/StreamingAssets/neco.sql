CREATE TABLE appear (id INTEGER, appearFlg INTEGER, newVal INTEGER);
CREATE TABLE detail (id INTEGER, sortId INTEGER, rareFlg INTEGER, name TEXT, kind TEXT, rare INTEGER, memo TEXT, condition TEXT);
