-- Schema of the ElmeRia sample database (the tables that 003 maps), in MariaDB's dialect for the SQL Server
-- stand-in, which keeps the dbo schema as a MariaDB database named dbo.
CREATE DATABASE IF NOT EXISTS dbo;

CREATE TABLE IF NOT EXISTS dbo.Pilot (
    PilotId SMALLINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    PilotName VARCHAR(100) NOT NULL
);

CREATE TABLE IF NOT EXISTS dbo.PassengerLog (
    PassengerId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    FlightDate DATETIME(3) NULL,
    PassengerName VARCHAR(150) NOT NULL,
    Age SMALLINT NOT NULL,
    Gender VARCHAR(20) NOT NULL,
    Mobile VARCHAR(10) NULL,
    Email VARCHAR(100) NULL,
    AmountEarned VARCHAR(50) NULL,
    City VARCHAR(20) NULL,
    LaunchCount VARCHAR(50) NULL,
    PilotId SMALLINT NULL,
    FOREIGN KEY (PilotId) REFERENCES dbo.Pilot (PilotId)
);
