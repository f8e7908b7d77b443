-- ZipLookup database objects (connection DB:GalaxyFinance): the zip code list (ZipInfo) and the dealer's own
-- zip codes (ZipCustom) with the procedures CustomizeZips and CustomizeZip call.
-- Plain T-SQL for SQL Server; batches separated by GO.

CREATE TABLE ZipInfo (
    ZIP_CODE nvarchar(10) NOT NULL,
    CITY nvarchar(50) NULL,
    STATE nvarchar(2) NULL,
    COUNTY nvarchar(50) NULL
);
GO

CREATE TABLE ZipCustom (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ZIP_CODE nvarchar(10) NOT NULL,
    CITY nvarchar(50) NULL,
    STATE nvarchar(2) NULL,
    COUNTY nvarchar(50) NULL
);
GO

CREATE PROCEDURE Zip_Select_ZipCode_FromZipCustomAll
AS
BEGIN
    SET NOCOUNT ON;
    SELECT ID, ZIP_CODE, CITY, STATE, COUNTY FROM ZipCustom ORDER BY ZIP_CODE, CITY;
END
GO

CREATE PROCEDURE Zip_Select_ZipCode_FromZipCustom
    @ZIP_CODE nvarchar(10)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT ID, ZIP_CODE, CITY, STATE, COUNTY FROM ZipCustom WHERE ZIP_CODE = @ZIP_CODE ORDER BY CITY;
END
GO

-- The dealer's own entries for the zip code first, then the zip code list (ID 0).
CREATE PROCEDURE Zip_Select_ZipCode_FromZipInfo
    @ZIP_CODE nvarchar(10)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT ID, ZIP_CODE, CITY, STATE, COUNTY FROM ZipCustom WHERE ZIP_CODE = @ZIP_CODE
    UNION ALL
    SELECT 0 AS ID, ZIP_CODE, CITY, STATE, COUNTY FROM ZipInfo WHERE ZIP_CODE = @ZIP_CODE;
END
GO

CREATE PROCEDURE Zip_Select_ZipCode_FromZipInfoNoCustom
    @ZIP_CODE nvarchar(10)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT 0 AS ID, ZIP_CODE, CITY, STATE, COUNTY FROM ZipInfo WHERE ZIP_CODE = @ZIP_CODE ORDER BY CITY;
END
GO

CREATE PROCEDURE Zip_Add_ZipCustom
    @ZIP_CODE nvarchar(10),
    @CITY nvarchar(50),
    @STATE nvarchar(2),
    @COUNTY nvarchar(50),
    @ID int OUTPUT
AS
BEGIN
    INSERT INTO ZipCustom (ZIP_CODE, CITY, STATE, COUNTY) VALUES (@ZIP_CODE, @CITY, @STATE, @COUNTY);
    SET @ID = SCOPE_IDENTITY();
END
GO

CREATE PROCEDURE Zip_Update_ZipCustom
    @ID int,
    @ZIP_CODE nvarchar(10),
    @CITY nvarchar(50),
    @STATE nvarchar(2),
    @COUNTY nvarchar(50)
AS
BEGIN
    UPDATE ZipCustom SET ZIP_CODE = @ZIP_CODE, CITY = @CITY, STATE = @STATE, COUNTY = @COUNTY WHERE ID = @ID;
END
GO

CREATE PROCEDURE Zip_Delete_ZipCustom
    @ID int
AS
BEGIN
    DELETE FROM ZipCustom WHERE ID = @ID;
END
GO
