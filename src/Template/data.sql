-- Template store that LegacyDataImporter.OpenDatabase() copies to the user's data folder (data.db)
-- when there is none. Tables: LegacyDataImporter.TableNames; columns: LegacyDataImporter.ColumnNames,
-- as the entity classes read and write them. Rebuild: sqlite3 data.db < data.sql
CREATE TABLE Profiles (ID INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, BirthDate TEXT, Gender INTEGER, Description TEXT, Folder_Key INTEGER, Visible INTEGER DEFAULT 1);
CREATE TABLE ProfilesFolders (ID INTEGER PRIMARY KEY AUTOINCREMENT, Folder TEXT);
CREATE TABLE Cycles (ID INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Type INTEGER, Period REAL, Combination INTEGER DEFAULT 0, Description TEXT, FlagsV2 INTEGER DEFAULT 0, CustomV2 TEXT DEFAULT '', ReservedV2 TEXT DEFAULT '', Color INTEGER);
CREATE TABLE Combinations (ID INTEGER PRIMARY KEY AUTOINCREMENT, Type INTEGER);
CREATE TABLE CombinationsCycles (ID INTEGER PRIMARY KEY AUTOINCREMENT, Combination INTEGER, CycleID INTEGER);
CREATE TABLE CycleRanges (ID INTEGER PRIMARY KEY AUTOINCREMENT, CycleID INTEGER, Min REAL, Max REAL, FlagsV2 INTEGER DEFAULT 0);
CREATE TABLE Activities (ID INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Description TEXT, ItemIndex INTEGER, Visible INTEGER DEFAULT 1, AlerterVisible INTEGER DEFAULT 0, Color INTEGER, FlagsV2 INTEGER DEFAULT 0, Folder_Key INTEGER);
CREATE TABLE ActivitiesRanges (ID INTEGER PRIMARY KEY AUTOINCREMENT, ActivityID INTEGER, CycleID INTEGER, Min REAL, Max REAL, FlagsV2 INTEGER DEFAULT 0);
CREATE TABLE ActivitiesFolders (ID INTEGER PRIMARY KEY AUTOINCREMENT, Folder TEXT);
CREATE TABLE Holidays (ID INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Day INTEGER, WeekDay INTEGER, Week INTEGER, Month INTEGER, Year INTEGER, RegionCode TEXT);
CREATE TABLE CustomDays (ID INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Day INTEGER, WeekDay INTEGER, Week INTEGER, Month INTEGER, Year INTEGER, Subject TEXT, Text TEXT);
CREATE TABLE Tips (ID INTEGER PRIMARY KEY AUTOINCREMENT, Key TEXT, ItemIndex INTEGER, Title TEXT, Text TEXT);
CREATE TABLE Journal (ID INTEGER PRIMARY KEY AUTOINCREMENT, Date TEXT, ProfileID INTEGER, CycleID INTEGER, ValueReal REAL, ValuePrediction REAL, Text TEXT);
-- The cycles a first start needs (Cycle2.Registry[1] is the fallback selection): the three classic biorhythms,
-- built in (Type = Level4.Internal), Period in seconds.
INSERT INTO Cycles (ID, Name, Type, Period, Description, Color) VALUES (1, 'Physical', 1, 1987200, '', -65536);
INSERT INTO Cycles (ID, Name, Type, Period, Description, Color) VALUES (2, 'Emotional', 1, 2419200, '', -16744448);
INSERT INTO Cycles (ID, Name, Type, Period, Description, Color) VALUES (3, 'Intellectual', 1, 2851200, '', -16776961);
