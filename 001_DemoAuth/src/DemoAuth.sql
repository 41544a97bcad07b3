-- Schema of the DemoAuth database (connection string `constring`): the log of demographic
-- authentications that clsDemo writes through SaveDemoAuthLog.
CREATE TABLE DemoAuthLog (
    Id INT IDENTITY(1, 1) PRIMARY KEY,
    AadharNo NVARCHAR(50) NOT NULL,
    NAME NVARCHAR(200) NULL,
    STATUS NVARCHAR(1) NULL,
    Txn NVARCHAR(100) NULL,
    AsaType NVARCHAR(50) NULL,
    MESSAGE NVARCHAR(500) NULL,
    ERROR NVARCHAR(50) NULL,
    CreatedOn DATETIME NOT NULL DEFAULT GETDATE()
);
GO

-- @Flag 'Save': logs one answer of the AUA server and returns IsExists, 'y' when that AadharNo has a
-- 'y' STATUS on record, else 'n'.
CREATE PROCEDURE SaveDemoAuthLog
    @AadharNo NVARCHAR(50),
    @NAME NVARCHAR(200),
    @STATUS NVARCHAR(1),
    @Txn NVARCHAR(100),
    @AsaType NVARCHAR(50),
    @MESSAGE NVARCHAR(500),
    @ERROR NVARCHAR(50),
    @Flag NVARCHAR(10)
AS
BEGIN
    SET NOCOUNT ON;
    IF @Flag = 'Save'
    BEGIN
        INSERT INTO DemoAuthLog (AadharNo, NAME, STATUS, Txn, AsaType, MESSAGE, ERROR)
        VALUES (@AadharNo, @NAME, @STATUS, @Txn, @AsaType, @MESSAGE, @ERROR);

        SELECT CASE WHEN EXISTS (SELECT 1 FROM DemoAuthLog WHERE AadharNo = @AadharNo AND STATUS = 'y')
                    THEN 'y' ELSE 'n' END AS IsExists;
    END
END
GO
