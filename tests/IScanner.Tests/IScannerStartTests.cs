using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.Misc;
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
            string account = NewAccount("starter");
            string stock = "STK-" + account;

            // A returning user's document, uploaded to the user's group.
            Doc_Scans scans = Doc_Scans.NewDoc_Scans();
            Doc_Scan doc = scans.AddNew();
            doc.Name = "deal.pdf";
            doc.Sys2kNum = account;
            doc.SecurityGroup = ApplicationServices.myUser.GetmyUser(account + "-starter").DefaultScannerGroup;
            doc.StockNumber = stock;
            doc.ImageFileType = ".pdf";
            doc.ImageFile = new byte[] { 1, 2, 3 };
            doc.ImageFileSize = 3;
            doc.ScanSequence = Guid.NewGuid();
            scans.Save();

            int rows = -1;
            object name = null;
            string panelUser = null, panelVersion = null, panelDate = null;
            RunProgram(account, new[] { "starter", "[Action=View]", "[StockNumber=" + stock + "]" }, null, delegate(frmScanList main)
            {
                UltraStatusBar bar = StatusBar(main);
                panelUser = bar.Panels["User"].Text;
                panelVersion = bar.Panels["Version"].Text;
                panelDate = bar.Panels["Date"].Text;
                rows = Grid(main).Rows.Count;
                name = rows > 0 ? Grid(main).Rows[0].Cells["Name"].Value : null;
                return rows > 0 && panelUser.Length > 0;
            });

            Assert.Equal(account, ApplicationServices.Principal.Sys2kNumber);
            Assert.Equal("starter", ApplicationServices.Principal.mUsername);
            Assert.Equal(1, rows);
            Assert.Equal("deal.pdf", name);
            Assert.False(string.IsNullOrEmpty(panelUser));
            Assert.False(string.IsNullOrEmpty(panelVersion));
            Assert.Equal(DateTime.Today.ToShortDateString(), panelDate);
        }

        // A file the program left in its upload queue (Temp/ScannerUploads/<ScanSequence>) when it
        // ended before Save is offered again at the next start; answered Yes, with the PO number typed in frmSetValue
        // and "Upload to Cloud Now", it is stored with its bytes and the PO number, and leaves the queue.
        [Fact]
        public void StartUploadsTheQueueLeftByTheLastRun()
        {
            string account = NewAccount("queuer");
            byte[] file = { 37, 80, 68, 70, 45, 49 };
            string folder = Path.Combine(Path.GetTempPath(), "ScannerUploads", Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, "left.pdf"), file);

            RunProgram(account, new[] { "queuer" }, null, delegate(frmScanList main)
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Text == "Queue")
                    {
                        // "You have files left in your queue that were never uploaded, ...": Yes
                        form.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Yes").PerformClick();
                        return false;
                    }
                    var values = form as frmSetValue;
                    if (values != null)
                    {
                        values.txtPONumber.Text = "PO-400";
                        ((UltraButton)values.Controls.Find("btnSaveNow", true)[0]).PerformClick();
                        return false;
                    }
                }
                return !Directory.Exists(folder) && main.Enabled;
            });

            Doc_Scan doc = Doc_Scans.GetDoc_Scans("", "queuer", account, "('" + ApplicationServices.myUser.GetmyUser(account + "-queuer").DefaultScannerGroup + "')").Single();
            Assert.Equal("left.pdf", doc.Name);
            Assert.Equal("PO-400", doc.PONumber);
            Assert.Equal(file, RO_DocScan.GetRO_DocScan(doc.Id).ImageFile);
            Assert.False(Directory.Exists(folder));
        }

        // The grid layout the program saves as it closes is the one it loads at the next start.
        [Fact]
        public void LayoutSavedAtCloseIsLoadedAtTheNextStart()
        {
            string account = NewAccount("layouter");
            string appData = Path.Combine(Path.GetTempPath(), "iscanner-layout-" + account);
            int width = 0;
            try
            {
                // the user widens a column once the window is loaded (its status bar filled), and closes it
                RunProgram(account, new[] { "layouter" }, appData, delegate(frmScanList main)
                {
                    if (StatusBar(main).Panels["User"].Text.Length == 0)
                        return false;
                    Grid(main).DisplayLayout.Bands[0].Columns["Description"].Width = 321;
                    return true;
                });
                RunProgram(account, new[] { "layouter" }, appData, delegate(frmScanList main)
                {
                    width = Grid(main).DisplayLayout.Bands[0].Columns["Description"].Width;
                    return StatusBar(main).Panels["User"].Text.Length > 0;
                });
            }
            finally
            {
                Directory.Delete(appData, true);
            }
            Assert.Equal(321, width);
        }

        // A returning user: the account and user registered through the Cloud Scan web service.
        private static string NewAccount(string user)
        {
            string account = Guid.NewGuid().ToString().Substring(0, 8);
            var ws = new PasswordSVC.SyncSoapClient();
            Assert.Equal("Success", ws.AddUserInformation(account, user, "pw", 2000, "Start Motors", "s@example.com", "1 Main St", "Town", "ST", "12345", "555-0100", "Pat", "s@example.com", "1"));
            return account;
        }

        private static UltraGrid Grid(frmScanList main)
        {
            return (UltraGrid)main.Controls.Find("UltraGrid1", true)[0];
        }

        private static UltraStatusBar StatusBar(frmScanList main)
        {
            return (UltraStatusBar)main.Controls.Find("UltraStatusBar1", true)[0];
        }

        // Main as the program starts it with args, the account's number where the first-run setup leaves it in the
        // user's application data (XDG_CONFIG_HOME: appData, or a folder of its own); done sees the main window every
        // 100 ms, and once it returns true (or after a minute) every window closes.
        private static void RunProgram(string account, string[] args, string appData, Func<frmScanList, bool> done)
        {
            string folderData = appData ?? Path.Combine(Path.GetTempPath(), "iscanner-start-" + account);
            string oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folderData);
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
                    frmScanList main = Application.OpenForms.OfType<frmScanList>().FirstOrDefault();
                    if ((main != null && done(main)) || DateTime.Now > deadline)
                    {
                        watch.Stop();
                        for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                            Application.OpenForms[i].Close();
                    }
                };
                watch.Start();

                typeof(My.MyApplication).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
            }
            finally
            {
                watch.Dispose();
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
                if (appData == null && Directory.Exists(folderData))
                    Directory.Delete(folderData, true);
            }
        }

        // My.MyProject.Application, the program's application object (internal to the program)
        private static Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase MyProjectApplication()
        {
            Type my = typeof(frmScanList).Assembly.GetType("IScanner.My.MyProject", true);
            return (Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase)my.GetProperty("Application", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null, null);
        }
    }
}
