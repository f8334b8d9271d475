-- The lowest program version the database accepts, and the versions the computers run.
CREATE TABLE AppMinimumRequirement (
    MinimumAppVersion varchar(32) NOT NULL
);
INSERT INTO AppMinimumRequirement (MinimumAppVersion) VALUES ('1.0.0.0');

CREATE TABLE AppMinimumRequirementLog (
    Id serial PRIMARY KEY,
    ComputerName varchar(128) NOT NULL,
    AppVersion varchar(32) NOT NULL,
    LogDate timestamp NOT NULL
);
