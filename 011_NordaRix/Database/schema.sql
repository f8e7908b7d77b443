-- PartsPermissions database objects (connection DB:InfinityAccounting): the GL permissions ROGL_Permissions reads.
-- Plain T-SQL for SQL Server; batches separated by GO.

CREATE TABLE GL_Permissions (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Username nvarchar(50) NOT NULL,
    System nvarchar(50) NULL,
    Role nvarchar(50) NULL,
    Permission smallint NOT NULL DEFAULT 0,
    Cash_Drawer_Position nvarchar(10) NULL,
    chksum nvarchar(50) NULL,
    Group_Description nvarchar(100) NULL
);
GO
