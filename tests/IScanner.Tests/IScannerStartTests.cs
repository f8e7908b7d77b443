using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Microsoft.VisualBasic;
using Xunit;

namespace IScanner.Tests
{
    // The program's start path (My.MyApplication.Main, its main window frmScanList, Load and LoadScreen) for a
    // returning user, against the stand-in servers of stubs/SqlServer reached through 010's App.config.
    public class IScannerStartTests
    {
        // Main as the program starts it, with the user and the call "[Action=View]" for the document of a stock
        // number: the main window reads the account of Sys2kNumber.txt, loads the user's groups and account, fills
        // its status bar and shows the account's document in the grid.
        [Fact]
        public void StartLoadsTheMainWindowWithTheAccountsDocuments()
        {
            string account = Guid.NewGuid().ToString().Substring(0, 8);
            string user = "starter";
            string stock = "STK-" + account;

            // A returning user: the account and user registered through the Cloud Scan web service, a document
            // uploaded to the user's group, and the account's number where the first-run setup left it.
            var ws = new PasswordSVC.SyncSoapClient();
            Assert.Equal("Success", ws.AddUserInformation(account, user, "pw", 2000, "Start Motors", "s@example.com", "1 Main St", "Town", "ST", "12345", "555-0100", "Pat", "s@example.com", "1"));
            string group = ApplicationServices.myUser.GetmyUser(account + "-" + user).DefaultScannerGroup;
            Doc_Scans scans = Doc_Scans.NewDoc_Scans();
            Doc_Scan doc = scans.AddNew();
            doc.Name = "deal.pdf";
            doc.Sys2kNum = account;
            doc.SecurityGroup = group;
            doc.StockNumber = stock;
            doc.ImageFileType = ".pdf";
            doc.ImageFile = new byte[] { 1, 2, 3 };
            doc.ImageFileSize = 3;
            doc.ScanSequence = Guid.NewGuid();
            scans.Save();

            string appData = Path.Combine(Path.GetTempPath(), "iscanner-start-" + account);
            string oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            int rows = -1;
            object name = null;
            string panelUser = null, panelVersion = null, panelDate = null;
            Timer watch = new Timer();
            try
            {
                // where frmSetup writes and LoadScreen reads it
                Microsoft.VisualBasic.ApplicationServices.AssemblyInfo info = MyProjectApplication().Info;
                string folder = Strings.Replace(Application.UserAppDataPath.TrimEnd('/'), "\\" + info.Version.ToString(), "", 1, -1, CompareMethod.Binary).Replace(info.CompanyName.Replace(".", ""), "") + "\\IScanner\\";
                string file = folder + "\\Sys2kNumber.txt";
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, account);

                DateTime deadline = DateTime.Now.AddSeconds(60);
                watch.Interval = 100;
                watch.Tick += delegate
                {
                    frmScanList main = null;
                    foreach (Form form in Application.OpenForms)
                        main = main ?? form as frmScanList;
                    if (main != null)
                    {
                        var grid = (UltraGrid)main.Controls.Find("UltraGrid1", true)[0];
                        var bar = (UltraStatusBar)main.Controls.Find("UltraStatusBar1", true)[0];
                        panelUser = bar.Panels["User"].Text;
                        panelVersion = bar.Panels["Version"].Text;
                        panelDate = bar.Panels["Date"].Text;
                        rows = grid.Rows.Count;
                        name = rows > 0 ? grid.Rows[0].Cells["Name"].Value : null;
                    }
                    if ((rows > 0 && panelUser.Length > 0) || DateTime.Now > deadline)
                    {
                        watch.Stop();
                        for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                            Application.OpenForms[i].Close();
                    }
                };
                watch.Start();

                typeof(My.MyApplication).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { new[] { user, "[Action=View]", "[StockNumber=" + stock + "]" } });
            }
            finally
            {
                watch.Dispose();
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
                if (Directory.Exists(appData))
                    Directory.Delete(appData, true);
            }

            Assert.Equal(account, ApplicationServices.Principal.Sys2kNumber);
            Assert.Equal(user, ApplicationServices.Principal.mUsername);
            Assert.Equal(1, rows);
            Assert.Equal("deal.pdf", name);
            Assert.False(string.IsNullOrEmpty(panelUser));
            Assert.False(string.IsNullOrEmpty(panelVersion));
            Assert.Equal(DateTime.Today.ToShortDateString(), panelDate);
        }

        // My.MyProject.Application, the program's application object (internal to the program)
        private static Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase MyProjectApplication()
        {
            Type my = typeof(frmScanList).Assembly.GetType("IScanner.My.MyProject", true);
            return (Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase)my.GetProperty("Application", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null, null);
        }
    }
}
