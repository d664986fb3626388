-- Schema of the users and rights sample database (the tables that 018 maps, keys are Guids), in MariaDB's
-- dialect for the SQL Server stand-in, which keeps the dbo schema as a MariaDB database named dbo.
CREATE DATABASE IF NOT EXISTS dbo;
USE dbo;

CREATE TABLE IF NOT EXISTS Benutzer (
    idx CHAR(36) NOT NULL PRIMARY KEY,
    PersNr VARCHAR(20) NOT NULL,
    Name VARCHAR(50) NOT NULL,
    Vorname VARCHAR(50) NULL,
    Login VARCHAR(50) NOT NULL,
    Password VARCHAR(50) NOT NULL
);

CREATE TABLE IF NOT EXISTS Benutzergruppe (
    idx CHAR(36) NOT NULL PRIMARY KEY,
    Bezeichnung VARCHAR(50) NOT NULL
);

CREATE TABLE IF NOT EXISTS Recht (
    idx CHAR(36) NOT NULL PRIMARY KEY,
    Bezeichnung VARCHAR(50) NOT NULL,
    lesen BOOL NOT NULL,
    schreiben BOOL NOT NULL,
    löschen BOOL NOT NULL
);

CREATE TABLE IF NOT EXISTS BezBenutzerGruppe (
    idx CHAR(36) NOT NULL PRIMARY KEY,
    BenutzerId CHAR(36) NOT NULL,
    BenutzergruppeId CHAR(36) NOT NULL
);

CREATE TABLE IF NOT EXISTS BezBenutzerRecht (
    idx CHAR(36) NOT NULL PRIMARY KEY,
    BenutzerId CHAR(36) NOT NULL,
    RechtId CHAR(36) NOT NULL
);

CREATE TABLE IF NOT EXISTS BezGruppeRecht (
    idx CHAR(36) NOT NULL PRIMARY KEY,
    RechtId CHAR(36) NOT NULL,
    BenutzergruppeId CHAR(36) NOT NULL
);
