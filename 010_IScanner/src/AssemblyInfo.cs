// VB's My Project\AssemblyInfo, which the first commit lacks: the company name, which My.Application.Info.CompanyName
// gives the folder of the user's own files (Sys2kNumber.txt, ScanLayout.xml) and which those paths take out again.
[assembly: System.Reflection.AssemblyCompany("Contoso Support, Inc.")]
