-- Messages for the tills, shown scrolling in the main window until they are marked done.
CREATE TABLE MobileMessages (
    Id serial PRIMARY KEY,
    Title varchar(4000) NOT NULL,
    IsMessageDone smallint NOT NULL DEFAULT 0,
    CreatedOn timestamp(3) NOT NULL DEFAULT getdate()
);
