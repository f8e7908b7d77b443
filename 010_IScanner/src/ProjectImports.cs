// The VB project's own imports, which the files rely on without a using of their own
// (frmScanList, frmSetValue and frmSpace use Groups, myUser and Principal of ApplicationServices).
global using ApplicationServices;
