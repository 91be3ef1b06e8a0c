-- Schema of the upgrade site's database, for MariaDB (which stands in for SQL Server here).
-- The start and test commands run it when the database SoftUpgradeDB is missing.
CREATE DATABASE IF NOT EXISTS SoftUpgradeDB CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'appupgrade'@'127.0.0.1' IDENTIFIED BY 'appupgrade';
CREATE USER IF NOT EXISTS 'appupgrade'@'localhost' IDENTIFIED BY 'appupgrade';
GRANT ALL ON SoftUpgradeDB.* TO 'appupgrade'@'127.0.0.1';
GRANT ALL ON SoftUpgradeDB.* TO 'appupgrade'@'localhost';
USE SoftUpgradeDB;

CREATE TABLE Base_Soft (
  SoftId int NOT NULL PRIMARY KEY,
  SoftName nvarchar(100) NULL,
  LastVersionName nvarchar(100) NULL,
  LastVersionCode int NULL,
  AddTime datetime NULL,
  LastUpdateTime datetime NULL,
  Memo nvarchar(500) NULL,
  RecId int NOT NULL DEFAULT 0
) ENGINE=InnoDB;

CREATE TABLE Base_SoftVersion (
  SoftId int NULL,
  RecId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  VersionName nvarchar(100) NULL,
  VersionCode int NULL,
  Memo nvarchar(500) NULL,
  AddTime datetime NULL,
  EditTime datetime NULL,
  Path nvarchar(255) NULL,
  Enabled bool NULL,
  BillPath nvarchar(255) NULL,
  Model int NULL,
  MD5File nvarchar(255) NULL,
  VerifyExts nvarchar(255) NULL
) ENGINE=InnoDB;

CREATE TABLE Sys_Identity (
  Id int NOT NULL PRIMARY KEY,
  Tablename nvarchar(100) NULL,
  FieldName nvarchar(100) NULL,
  value bigint NULL
) ENGINE=InnoDB;

INSERT INTO Sys_Identity (Id, Tablename, FieldName, value) VALUES (1, 'Base_Soft', 'SoftId', 0);
