CREATE TABLE registertables (id INTEGER PRIMARY KEY, username TEXT, password TEXT);
CREATE TABLE contacttables (id INTEGER PRIMARY KEY, name TEXT, email TEXT, message TEXT);
CREATE TABLE songs (id INTEGER PRIMARY KEY, name TEXT, artist TEXT, likes TEXT, dislikes TEXT);
