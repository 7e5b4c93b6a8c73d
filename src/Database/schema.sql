-- Norletro's database: the tables and columns the program reads and writes. Column order matters:
-- several readers use SELECT * by index.
CREATE TABLE profile (ID INTEGER PRIMARY KEY AUTOINCREMENT, ProfileName TEXT, nodelete INT);
CREATE TABLE profiledata (ID INTEGER PRIMARY KEY AUTOINCREMENT, profileID INT, pressure DOUBLE, gradient DOUBLE, time DATETIME, o2 BOOLEAN);
CREATE TABLE patient (ID INTEGER PRIMARY KEY AUTOINCREMENT, TCNO TEXT, FirstName TEXT, SurName TEXT, Adress TEXT, Telephone TEXT, Bday DATETIME, Notes TEXT, title TEXT, kita TEXT, SubCategory INT, Hidden INT DEFAULT 0);
CREATE TABLE personTitles (ID INTEGER PRIMARY KEY AUTOINCREMENT, TitleName TEXT);
CREATE TABLE doneprofiles (ID INTEGER PRIMARY KEY AUTOINCREMENT, ProfileName TEXT, SelectedProfileID INT, DateTime TEXT);
CREATE TABLE doneprofile_patients (ID INTEGER PRIMARY KEY AUTOINCREMENT, personID INT, personType INT, doneprofileID INT);
CREATE TABLE doneprofile_datas (ID INTEGER PRIMARY KEY AUTOINCREMENT, doneprofileID INT, zTime TEXT, PressureMC DOUBLE, TempratureMC DOUBLE, OxygenMC DOUBLE, NemMC DOUBLE);

-- The role titles whose IDs ConstVars names, and the divers' title.
INSERT INTO personTitles (ID, TitleName) VALUES (1, 'Dive Supervisor');
INSERT INTO personTitles (ID, TitleName) VALUES (2, 'Dive Physician');
INSERT INTO personTitles (ID, TitleName) VALUES (3, 'Chamber Operator');
INSERT INTO personTitles (ID, TitleName) VALUES (4, 'Diver');
INSERT INTO personTitles (ID, TitleName) VALUES (5, 'Inside Helper');
