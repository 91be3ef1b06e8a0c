-- Accounts for Mono's SqliteMembershipProvider (Register.aspx); the start and test commands create
-- App_Data/aspnetdb.sqlite from this file when it is missing.
CREATE TABLE Users (
  pId CHAR(36) NOT NULL PRIMARY KEY,
  Username VARCHAR(255) NOT NULL,
  ApplicationName VARCHAR(255) NOT NULL,
  Email VARCHAR(128) NULL,
  Comment VARCHAR(255) NULL,
  Password VARCHAR(128) NOT NULL,
  PasswordQuestion VARCHAR(255) NULL,
  PasswordAnswer VARCHAR(255) NULL,
  IsApproved BOOLEAN NULL,
  LastActivityDate DATETIME NULL,
  LastLoginDate DATETIME NULL,
  LastPasswordChangedDate DATETIME NULL,
  CreationDate DATETIME NULL,
  IsOnLine BOOLEAN NULL,
  IsLockedOut BOOLEAN NULL,
  LastLockedOutDate DATETIME NULL,
  FailedPasswordAttemptCount INTEGER NULL,
  FailedPasswordAttemptWindowStart DATETIME NULL,
  FailedPasswordAnswerAttemptCount INTEGER NULL,
  FailedPasswordAnswerAttemptWindowStart DATETIME NULL,
  UNIQUE (Username, ApplicationName)
);
