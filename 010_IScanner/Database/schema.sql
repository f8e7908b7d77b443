-- IScanner (Cloud Scan) database: the tables the program's commands read and write and the stored
-- procedures it calls. Connection strings PTracker and Security (DB:Security) both use these objects.
-- Plain T-SQL for SQL Server; batches separated by GO.

CREATE TABLE Sys2kNumbers (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Sys2kNum nvarchar(20) NOT NULL,
    DealerName nvarchar(100) NULL,
    Password nvarchar(100) NULL,
    SpaceAllowed int NOT NULL DEFAULT 0,
    Street nvarchar(100) NULL,
    City nvarchar(50) NULL,
    State nvarchar(20) NULL,
    Zip nvarchar(20) NULL,
    PhoneNumber nvarchar(30) NULL,
    ContactPerson nvarchar(100) NULL,
    EmailAddress nvarchar(100) NULL,
    onHold smallint NOT NULL DEFAULT 0,
    Sys2kBillingNumber nvarchar(20) NULL
);
GO

CREATE TABLE Doc_Scan (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Name nvarchar(255) NULL,
    Description nvarchar(500) NULL,
    EntityNumber nvarchar(50) NULL,
    EntityReference nvarchar(50) NULL,
    StockNumber nvarchar(50) NULL,
    DealNumber nvarchar(50) NULL,
    ServiceInvoice nvarchar(50) NULL,
    PartsInvoice nvarchar(50) NULL,
    PONumber nvarchar(50) NULL,
    RENumber nvarchar(50) NULL,
    RentalInvoice nvarchar(50) NULL,
    PartNumber nvarchar(50) NULL,
    ARInvoice nvarchar(50) NULL,
    GLReferenceNumber nvarchar(50) NULL,
    ImagePath nvarchar(500) NULL,
    SecurityLevel int NULL,
    ScannedDate datetime NULL,
    ImageFileSize int NULL,
    ImageFileType nvarchar(20) NULL,
    PreDef1 nvarchar(100) NULL,
    PreDef2 nvarchar(100) NULL,
    PreDef3 nvarchar(100) NULL,
    PreDef4 nvarchar(100) NULL,
    PreDef5 nvarchar(100) NULL,
    PreDef6 nvarchar(100) NULL,
    PreDef7 nvarchar(100) NULL,
    PreDef8 nvarchar(100) NULL,
    PreDef9 nvarchar(100) NULL,
    PreDef10 nvarchar(100) NULL,
    ScanSequence uniqueidentifier NULL,
    ImageFile varbinary(max) NULL,
    SecurityGroup nvarchar(50) NULL,
    Sys2kNum nvarchar(20) NOT NULL,
    FileDate datetime NULL,
    ImageFileThumb varbinary(max) NULL
);
GO

CREATE TABLE Doc_ScanPreDefColumns (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Sys2kNum nvarchar(20) NOT NULL,
    PreDefCaption1 nvarchar(50) NULL,
    PreDefCaption2 nvarchar(50) NULL,
    PreDefCaption3 nvarchar(50) NULL,
    PreDefCaption4 nvarchar(50) NULL,
    PreDefCaption5 nvarchar(50) NULL,
    PreDefCaption6 nvarchar(50) NULL,
    PreDefCaption7 nvarchar(50) NULL,
    PreDefCaption8 nvarchar(50) NULL,
    PreDefCaption9 nvarchar(50) NULL,
    PreDefCaption10 nvarchar(50) NULL,
    EntityNumberCaption nvarchar(50) NULL,
    EntityReferenceCaption nvarchar(50) NULL,
    StockNumberCaption nvarchar(50) NULL,
    DealNumberCaption nvarchar(50) NULL,
    ServiceInvoiceCaption nvarchar(50) NULL,
    PartsInvoiceCaption nvarchar(50) NULL,
    PONumberCaption nvarchar(50) NULL,
    RENumberCaption nvarchar(50) NULL,
    RentalInvoiceCaption nvarchar(50) NULL,
    PartNumberCaption nvarchar(50) NULL,
    ARInvoiceCaption nvarchar(50) NULL,
    GLReferenceNumberCaption nvarchar(50) NULL
);
GO

-- Users of a dealer account (Username is "<Sys2kNum>-<user name>") and the scanner groups they may see.
CREATE TABLE Doc_Users (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Username nvarchar(100) NOT NULL,
    Sys2kNum nvarchar(20) NOT NULL,
    Password nvarchar(100) NULL,
    EmailAddress nvarchar(100) NULL,
    DefaultScannerGroup nvarchar(50) NULL,
    LicVersion nvarchar(50) NULL
);
GO

CREATE TABLE Doc_UserGroups (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Username nvarchar(100) NOT NULL,
    SGroup nvarchar(50) NOT NULL
);
GO

-- Network scanner of a terminal server workstation (read by frmScanList.LoadIPScannerAddress).
CREATE TABLE ScannerIPSetup (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    WorkStation nvarchar(100) NOT NULL,
    IP nvarchar(50) NULL,
    Port nvarchar(10) NULL
);
GO

-- Dealer account (myAccount)
CREATE PROCEDURE Doc_Select_JalmebexNumber
    @JalmebexNum nvarchar(20)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT ID, Sys2kNum AS JalmebexNum, DealerName, Password, SpaceAllowed, Street, City, State, Zip,
           PhoneNumber, ContactPerson, EmailAddress, onHold, Sys2kBillingNumber AS JalmebexBillingNumber
    FROM Sys2kNumbers WHERE Sys2kNum = @JalmebexNum;
END
GO

CREATE PROCEDURE Doc_Add_JalmebexNumber
    @JalmebexNum nvarchar(20),
    @DealerName nvarchar(100),
    @Password nvarchar(100),
    @SpaceAllowed int,
    @Street nvarchar(100),
    @City nvarchar(50),
    @State nvarchar(20),
    @Zip nvarchar(20),
    @PhoneNumber nvarchar(30),
    @ContactPerson nvarchar(100),
    @EmailAddress nvarchar(100),
    @onHold smallint,
    @JalmebexBillingNumber nvarchar(20),
    @new_ID int OUTPUT
AS
BEGIN
    INSERT INTO Sys2kNumbers (Sys2kNum, DealerName, Password, SpaceAllowed, Street, City, State, Zip,
        PhoneNumber, ContactPerson, EmailAddress, onHold, Sys2kBillingNumber)
    VALUES (@JalmebexNum, @DealerName, @Password, @SpaceAllowed, @Street, @City, @State, @Zip,
        @PhoneNumber, @ContactPerson, @EmailAddress, @onHold, @JalmebexBillingNumber);
    SET @new_ID = SCOPE_IDENTITY();
END
GO

CREATE PROCEDURE Doc_Update_JalmebexNumber
    @ID int,
    @JalmebexNum nvarchar(20),
    @DealerName nvarchar(100),
    @Password nvarchar(100),
    @SpaceAllowed int,
    @Street nvarchar(100),
    @City nvarchar(50),
    @State nvarchar(20),
    @Zip nvarchar(20),
    @PhoneNumber nvarchar(30),
    @ContactPerson nvarchar(100),
    @EmailAddress nvarchar(100),
    @onHold smallint,
    @JalmebexBillingNumber nvarchar(20)
AS
BEGIN
    UPDATE Sys2kNumbers SET Sys2kNum = @JalmebexNum, DealerName = @DealerName, Password = @Password,
        SpaceAllowed = @SpaceAllowed, Street = @Street, City = @City, State = @State, Zip = @Zip,
        PhoneNumber = @PhoneNumber, ContactPerson = @ContactPerson, EmailAddress = @EmailAddress,
        onHold = @onHold, Sys2kBillingNumber = @JalmebexBillingNumber
    WHERE ID = @ID;
END
GO

CREATE PROCEDURE Doc_Delete_JalmebexNumber
    @ID int
AS
BEGIN
    DELETE FROM Sys2kNumbers WHERE ID = @ID;
END
GO

-- All dealer accounts with the space they use (CloudAccts / CloudAcct)
CREATE PROCEDURE Doc_Select_CloudAccts
AS
BEGIN
    SET NOCOUNT ON;
    SELECT s.ID, s.Sys2kNum, s.DealerName, s.Password, s.SpaceAllowed, s.Street, s.City, s.State, s.Zip,
           s.PhoneNumber, s.ContactPerson, s.EmailAddress, s.onHold, s.Sys2kBillingNumber,
           (SELECT ISNULL(SUM(CAST(d.ImageFileSize AS bigint)), 0) FROM Doc_Scan d WHERE d.Sys2kNum = s.Sys2kNum) AS Size
    FROM Sys2kNumbers s ORDER BY s.Sys2kNum;
END
GO

CREATE PROCEDURE Doc_Add_CloudAcct
    @Sys2kNum nvarchar(20),
    @DealerName nvarchar(100),
    @Password nvarchar(100),
    @SpaceAllowed int,
    @Street nvarchar(100),
    @City nvarchar(50),
    @State nvarchar(20),
    @Zip nvarchar(20),
    @PhoneNumber nvarchar(30),
    @ContactPerson nvarchar(100),
    @EmailAddress nvarchar(100),
    @onHold smallint,
    @Sys2kBillingNumber nvarchar(20),
    @ID int OUTPUT
AS
BEGIN
    INSERT INTO Sys2kNumbers (Sys2kNum, DealerName, Password, SpaceAllowed, Street, City, State, Zip,
        PhoneNumber, ContactPerson, EmailAddress, onHold, Sys2kBillingNumber)
    VALUES (@Sys2kNum, @DealerName, @Password, @SpaceAllowed, @Street, @City, @State, @Zip,
        @PhoneNumber, @ContactPerson, @EmailAddress, @onHold, @Sys2kBillingNumber);
    SET @ID = SCOPE_IDENTITY();
END
GO

CREATE PROCEDURE Doc_Update_CloudAcct
    @ID int,
    @Sys2kNum nvarchar(20),
    @DealerName nvarchar(100),
    @Password nvarchar(100),
    @SpaceAllowed int,
    @Street nvarchar(100),
    @City nvarchar(50),
    @State nvarchar(20),
    @Zip nvarchar(20),
    @PhoneNumber nvarchar(30),
    @ContactPerson nvarchar(100),
    @EmailAddress nvarchar(100),
    @onHold smallint,
    @Sys2kBillingNumber nvarchar(20)
AS
BEGIN
    UPDATE Sys2kNumbers SET Sys2kNum = @Sys2kNum, DealerName = @DealerName, Password = @Password,
        SpaceAllowed = @SpaceAllowed, Street = @Street, City = @City, State = @State, Zip = @Zip,
        PhoneNumber = @PhoneNumber, ContactPerson = @ContactPerson, EmailAddress = @EmailAddress,
        onHold = @onHold, Sys2kBillingNumber = @Sys2kBillingNumber
    WHERE ID = @ID;
END
GO

CREATE PROCEDURE Doc_Delete_CloudAcct
    @ID int
AS
BEGIN
    DELETE FROM Sys2kNumbers WHERE ID = @ID;
END
GO

-- A dealer's own captions of the document columns (Doc_ScanPreDefColumns)
CREATE PROCEDURE Doc_Select_Doc_ScanPreDefColumn
    @Sys2kNum nvarchar(20)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT ID, PreDefCaption1, PreDefCaption2, PreDefCaption3, PreDefCaption4, PreDefCaption5,
           PreDefCaption6, PreDefCaption7, PreDefCaption8, PreDefCaption9, PreDefCaption10, Sys2kNum,
           EntityNumberCaption, EntityReferenceCaption, StockNumberCaption, DealNumberCaption,
           ServiceInvoiceCaption, PartsInvoiceCaption, PONumberCaption, RENumberCaption,
           RentalInvoiceCaption, PartNumberCaption, ARInvoiceCaption, GLReferenceNumberCaption
    FROM Doc_ScanPreDefColumns WHERE Sys2kNum = @Sys2kNum;
END
GO

CREATE PROCEDURE Doc_Add_Doc_ScanPreDefColumn
    @PreDefCaption1 nvarchar(50),
    @PreDefCaption2 nvarchar(50),
    @PreDefCaption3 nvarchar(50),
    @PreDefCaption4 nvarchar(50),
    @PreDefCaption5 nvarchar(50),
    @PreDefCaption6 nvarchar(50),
    @PreDefCaption7 nvarchar(50),
    @PreDefCaption8 nvarchar(50),
    @PreDefCaption9 nvarchar(50),
    @PreDefCaption10 nvarchar(50),
    @Sys2kNum nvarchar(20),
    @EntityNumberCaption nvarchar(50),
    @EntityReferenceCaption nvarchar(50),
    @StockNumberCaption nvarchar(50),
    @DealNumberCaption nvarchar(50),
    @ServiceInvoiceCaption nvarchar(50),
    @PartsInvoiceCaption nvarchar(50),
    @PONumberCaption nvarchar(50),
    @RENumberCaption nvarchar(50),
    @RentalInvoiceCaption nvarchar(50),
    @PartNumberCaption nvarchar(50),
    @ARInvoiceCaption nvarchar(50),
    @GLReferenceNumberCaption nvarchar(50),
    @ID int OUTPUT
AS
BEGIN
    INSERT INTO Doc_ScanPreDefColumns (PreDefCaption1, PreDefCaption2, PreDefCaption3, PreDefCaption4,
        PreDefCaption5, PreDefCaption6, PreDefCaption7, PreDefCaption8, PreDefCaption9, PreDefCaption10,
        Sys2kNum, EntityNumberCaption, EntityReferenceCaption, StockNumberCaption, DealNumberCaption,
        ServiceInvoiceCaption, PartsInvoiceCaption, PONumberCaption, RENumberCaption, RentalInvoiceCaption,
        PartNumberCaption, ARInvoiceCaption, GLReferenceNumberCaption)
    VALUES (@PreDefCaption1, @PreDefCaption2, @PreDefCaption3, @PreDefCaption4, @PreDefCaption5,
        @PreDefCaption6, @PreDefCaption7, @PreDefCaption8, @PreDefCaption9, @PreDefCaption10,
        @Sys2kNum, @EntityNumberCaption, @EntityReferenceCaption, @StockNumberCaption, @DealNumberCaption,
        @ServiceInvoiceCaption, @PartsInvoiceCaption, @PONumberCaption, @RENumberCaption, @RentalInvoiceCaption,
        @PartNumberCaption, @ARInvoiceCaption, @GLReferenceNumberCaption);
    SET @ID = SCOPE_IDENTITY();
END
GO

CREATE PROCEDURE Doc_Update_Doc_ScanPreDefColumn
    @ID int,
    @PreDefCaption1 nvarchar(50),
    @PreDefCaption2 nvarchar(50),
    @PreDefCaption3 nvarchar(50),
    @PreDefCaption4 nvarchar(50),
    @PreDefCaption5 nvarchar(50),
    @PreDefCaption6 nvarchar(50),
    @PreDefCaption7 nvarchar(50),
    @PreDefCaption8 nvarchar(50),
    @PreDefCaption9 nvarchar(50),
    @PreDefCaption10 nvarchar(50),
    @Sys2kNum nvarchar(20),
    @EntityNumberCaption nvarchar(50),
    @EntityReferenceCaption nvarchar(50),
    @StockNumberCaption nvarchar(50),
    @DealNumberCaption nvarchar(50),
    @ServiceInvoiceCaption nvarchar(50),
    @PartsInvoiceCaption nvarchar(50),
    @PONumberCaption nvarchar(50),
    @RENumberCaption nvarchar(50),
    @RentalInvoiceCaption nvarchar(50),
    @PartNumberCaption nvarchar(50),
    @ARInvoiceCaption nvarchar(50),
    @GLReferenceNumberCaption nvarchar(50)
AS
BEGIN
    UPDATE Doc_ScanPreDefColumns SET PreDefCaption1 = @PreDefCaption1, PreDefCaption2 = @PreDefCaption2,
        PreDefCaption3 = @PreDefCaption3, PreDefCaption4 = @PreDefCaption4, PreDefCaption5 = @PreDefCaption5,
        PreDefCaption6 = @PreDefCaption6, PreDefCaption7 = @PreDefCaption7, PreDefCaption8 = @PreDefCaption8,
        PreDefCaption9 = @PreDefCaption9, PreDefCaption10 = @PreDefCaption10, Sys2kNum = @Sys2kNum,
        EntityNumberCaption = @EntityNumberCaption, EntityReferenceCaption = @EntityReferenceCaption,
        StockNumberCaption = @StockNumberCaption, DealNumberCaption = @DealNumberCaption,
        ServiceInvoiceCaption = @ServiceInvoiceCaption, PartsInvoiceCaption = @PartsInvoiceCaption,
        PONumberCaption = @PONumberCaption, RENumberCaption = @RENumberCaption,
        RentalInvoiceCaption = @RentalInvoiceCaption, PartNumberCaption = @PartNumberCaption,
        ARInvoiceCaption = @ARInvoiceCaption, GLReferenceNumberCaption = @GLReferenceNumberCaption
    WHERE ID = @ID;
END
GO

-- Doc_ScanPreDefColumns.ExecuteDelete passes no parameter.
CREATE PROCEDURE PS_Delete_Doc_ScanPreDefColumns
    @Sys2kNum nvarchar(20) = NULL
AS
BEGIN
    DELETE FROM Doc_ScanPreDefColumns WHERE Sys2kNum = @Sys2kNum;
END
GO

-- Documents (Doc_Scan: Insert, Update, DeleteSelf; RO_DocScan: the stored file of one document).
-- Doc_Update_Doc_Scan leaves ImageFile alone: rows are edited after a fetch without the file.
CREATE PROCEDURE Doc_Select_Doc_Scan
    @ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT ID, Name, Description, EntityNumber, EntityReference, StockNumber, DealNumber, ServiceInvoice,
           PartsInvoice, PONumber, RENumber, RentalInvoice, PartNumber, ARInvoice, GLReferenceNumber,
           ImagePath, SecurityLevel, ScannedDate, ImageFileSize, ImageFileType, PreDef1, PreDef2, PreDef3,
           PreDef4, PreDef5, PreDef6, PreDef7, PreDef8, PreDef9, PreDef10, ScanSequence, ImageFile,
           SecurityGroup, Sys2kNum, FileDate, ImageFileThumb
    FROM Doc_Scan WHERE ID = @ID;
END
GO

CREATE PROCEDURE Doc_Add_Doc_Scan
    @Name nvarchar(255),
    @Description nvarchar(500),
    @EntityNumber nvarchar(50),
    @EntityReference nvarchar(50),
    @StockNumber nvarchar(50),
    @DealNumber nvarchar(50),
    @ServiceInvoice nvarchar(50),
    @PartsInvoice nvarchar(50),
    @PONumber nvarchar(50),
    @RENumber nvarchar(50),
    @RentalInvoice nvarchar(50),
    @PartNumber nvarchar(50),
    @ARInvoice nvarchar(50),
    @GLReferenceNumber nvarchar(50),
    @ImagePath nvarchar(500),
    @SecurityLevel int,
    @ScannedDate datetime,
    @ImageFileSize int,
    @ImageFileType nvarchar(20),
    @PreDef1 nvarchar(100),
    @PreDef2 nvarchar(100),
    @PreDef3 nvarchar(100),
    @PreDef4 nvarchar(100),
    @PreDef5 nvarchar(100),
    @PreDef6 nvarchar(100),
    @PreDef7 nvarchar(100),
    @PreDef8 nvarchar(100),
    @PreDef9 nvarchar(100),
    @PreDef10 nvarchar(100),
    @ScanSequence uniqueidentifier,
    @ImageFile varbinary(max),
    @SecurityGroup nvarchar(50),
    @Sys2kNum nvarchar(20),
    @FileDate datetime,
    @ImageFileThumb varbinary(max),
    @ID int OUTPUT
AS
BEGIN
    INSERT INTO Doc_Scan (Name, Description, EntityNumber, EntityReference, StockNumber, DealNumber,
        ServiceInvoice, PartsInvoice, PONumber, RENumber, RentalInvoice, PartNumber, ARInvoice,
        GLReferenceNumber, ImagePath, SecurityLevel, ScannedDate, ImageFileSize, ImageFileType,
        PreDef1, PreDef2, PreDef3, PreDef4, PreDef5, PreDef6, PreDef7, PreDef8, PreDef9, PreDef10,
        ScanSequence, ImageFile, SecurityGroup, Sys2kNum, FileDate, ImageFileThumb)
    VALUES (@Name, @Description, @EntityNumber, @EntityReference, @StockNumber, @DealNumber,
        @ServiceInvoice, @PartsInvoice, @PONumber, @RENumber, @RentalInvoice, @PartNumber, @ARInvoice,
        @GLReferenceNumber, @ImagePath, @SecurityLevel, @ScannedDate, @ImageFileSize, @ImageFileType,
        @PreDef1, @PreDef2, @PreDef3, @PreDef4, @PreDef5, @PreDef6, @PreDef7, @PreDef8, @PreDef9, @PreDef10,
        @ScanSequence, @ImageFile, @SecurityGroup, @Sys2kNum, @FileDate, @ImageFileThumb);
    SET @ID = SCOPE_IDENTITY();
END
GO

CREATE PROCEDURE Doc_Update_Doc_Scan
    @ID int,
    @Name nvarchar(255),
    @Description nvarchar(500),
    @EntityNumber nvarchar(50),
    @EntityReference nvarchar(50),
    @StockNumber nvarchar(50),
    @DealNumber nvarchar(50),
    @ServiceInvoice nvarchar(50),
    @PartsInvoice nvarchar(50),
    @PONumber nvarchar(50),
    @RENumber nvarchar(50),
    @RentalInvoice nvarchar(50),
    @PartNumber nvarchar(50),
    @ARInvoice nvarchar(50),
    @GLReferenceNumber nvarchar(50),
    @ImagePath nvarchar(500),
    @SecurityLevel int,
    @ScannedDate datetime,
    @ImageFileSize int,
    @ImageFileType nvarchar(20),
    @PreDef1 nvarchar(100),
    @PreDef2 nvarchar(100),
    @PreDef3 nvarchar(100),
    @PreDef4 nvarchar(100),
    @PreDef5 nvarchar(100),
    @PreDef6 nvarchar(100),
    @PreDef7 nvarchar(100),
    @PreDef8 nvarchar(100),
    @PreDef9 nvarchar(100),
    @PreDef10 nvarchar(100),
    @ScanSequence uniqueidentifier,
    @SecurityGroup nvarchar(50),
    @Sys2kNum nvarchar(20),
    @FileDate datetime,
    @ImageFileThumb varbinary(max)
AS
BEGIN
    UPDATE Doc_Scan SET Name = @Name, Description = @Description, EntityNumber = @EntityNumber,
        EntityReference = @EntityReference, StockNumber = @StockNumber, DealNumber = @DealNumber,
        ServiceInvoice = @ServiceInvoice, PartsInvoice = @PartsInvoice, PONumber = @PONumber,
        RENumber = @RENumber, RentalInvoice = @RentalInvoice, PartNumber = @PartNumber,
        ARInvoice = @ARInvoice, GLReferenceNumber = @GLReferenceNumber, ImagePath = @ImagePath,
        SecurityLevel = @SecurityLevel, ScannedDate = @ScannedDate, ImageFileSize = @ImageFileSize,
        ImageFileType = @ImageFileType, PreDef1 = @PreDef1, PreDef2 = @PreDef2, PreDef3 = @PreDef3,
        PreDef4 = @PreDef4, PreDef5 = @PreDef5, PreDef6 = @PreDef6, PreDef7 = @PreDef7, PreDef8 = @PreDef8,
        PreDef9 = @PreDef9, PreDef10 = @PreDef10, ScanSequence = @ScanSequence,
        SecurityGroup = @SecurityGroup, Sys2kNum = @Sys2kNum, FileDate = @FileDate,
        ImageFileThumb = @ImageFileThumb
    WHERE ID = @ID;
END
GO

CREATE PROCEDURE Doc_Delete_Doc_Scan
    @ID int
AS
BEGIN
    DELETE FROM Doc_Scan WHERE ID = @ID;
END
GO

-- Users and their scanner groups (the sign-in objects: myUser, Groups; the Cloud Scan service registers them)
CREATE PROCEDURE Doc_Select_User
    @Username nvarchar(100)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT ID, Username, Sys2kNum, Password, EmailAddress, DefaultScannerGroup, LicVersion
    FROM Doc_Users WHERE Username = @Username;
END
GO

CREATE PROCEDURE Doc_Add_User
    @Username nvarchar(100),
    @Sys2kNum nvarchar(20),
    @Password nvarchar(100),
    @EmailAddress nvarchar(100),
    @DefaultScannerGroup nvarchar(50),
    @LicVersion nvarchar(50),
    @ID int OUTPUT
AS
BEGIN
    INSERT INTO Doc_Users (Username, Sys2kNum, Password, EmailAddress, DefaultScannerGroup, LicVersion)
    VALUES (@Username, @Sys2kNum, @Password, @EmailAddress, @DefaultScannerGroup, @LicVersion);
    SET @ID = SCOPE_IDENTITY();
    IF NOT EXISTS (SELECT ID FROM Doc_UserGroups WHERE Username = @Username AND SGroup = @DefaultScannerGroup)
        INSERT INTO Doc_UserGroups (Username, SGroup) VALUES (@Username, @DefaultScannerGroup);
END
GO

CREATE PROCEDURE Doc_Update_User
    @ID int,
    @Username nvarchar(100),
    @Sys2kNum nvarchar(20),
    @Password nvarchar(100),
    @EmailAddress nvarchar(100),
    @DefaultScannerGroup nvarchar(50),
    @LicVersion nvarchar(50)
AS
BEGIN
    UPDATE Doc_Users SET Username = @Username, Sys2kNum = @Sys2kNum, Password = @Password,
        EmailAddress = @EmailAddress, DefaultScannerGroup = @DefaultScannerGroup, LicVersion = @LicVersion
    WHERE ID = @ID;
END
GO

CREATE PROCEDURE Doc_Select_UserGroups
    @Username nvarchar(100)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT ID, Username, SGroup FROM Doc_UserGroups WHERE Username = @Username ORDER BY SGroup;
END
GO
