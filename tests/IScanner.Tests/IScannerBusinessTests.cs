using System;
using System.Linq;
using Xunit;

namespace IScanner.Tests
{
    // The program's business objects against the SQL Server stand-in (stubs/SqlServer, running the schema of
    // 010_IScanner/Database), reached through the connection strings of 010's App.config.
    // Each test works in an account of its own.
    public class IScannerBusinessTests
    {
        private static string NewAccount()
        {
            return Guid.NewGuid().ToString().Substring(0, 8);
        }

        private static Doc_Scan AddDocument(Doc_Scans scans, string account, string group, string name, byte[] file)
        {
            Doc_Scan doc = scans.AddNew();
            doc.Name = name;
            doc.Sys2kNum = account;
            doc.SecurityGroup = group;
            doc.ImageFileType = ".jpg";
            doc.ImageFile = file;
            doc.ImageFileSize = file.Length;
            doc.ScanSequence = Guid.NewGuid();
            return doc;
        }

        // An uploaded document is found again by the search of its account and groups.
        [Fact]
        public void UploadedDocumentIsFoundBySearch()
        {
            string account = NewAccount();
            Doc_Scans scans = Doc_Scans.NewDoc_Scans();
            AddDocument(scans, account, "Sales", "invoice.jpg", new byte[] { 1, 2, 3 });
            scans = scans.Save();

            Doc_Scans found = Doc_Scans.GetDoc_Scans("name like '%voice%'", "user", account, "('Sales')");

            Assert.Equal(new[] { "invoice.jpg" }, found.Select(d => d.Name).ToArray());
            Assert.Equal(scans[0].Id, found[0].Id);
            Assert.False(found.IsDirty);
        }

        // The search shows only the documents of the user's groups.
        [Fact]
        public void SearchLeavesOutOtherGroups()
        {
            string account = NewAccount();
            Doc_Scans scans = Doc_Scans.NewDoc_Scans();
            AddDocument(scans, account, "Sales", "mine.jpg", new byte[] { 1 });
            AddDocument(scans, account, "Service", "theirs.jpg", new byte[] { 2 });
            scans.Save();

            Doc_Scans found = Doc_Scans.GetDoc_Scans("", "user", account, "('Sales')");

            Assert.Equal(new[] { "mine.jpg" }, found.Select(d => d.Name).ToArray());
        }

        // Editing a document fetched without its file keeps the stored file, which View reads.
        [Fact]
        public void EditedDocumentKeepsItsFile()
        {
            string account = NewAccount();
            Doc_Scans scans = Doc_Scans.NewDoc_Scans();
            AddDocument(scans, account, "Sales", "deal.pdf", new byte[] { 7, 8, 9 });
            scans.Save();

            Doc_Scans found = Doc_Scans.GetDoc_Scans("", "user", account, "('Sales')");
            found[0].DealNumber = "D-42";
            found.Save();

            Doc_Scans again = Doc_Scans.GetDoc_Scans("", "user", account, "('Sales')");
            Assert.Equal("D-42", again[0].DealNumber);
            Assert.Equal(new byte[] { 7, 8, 9 }, RO_DocScan.GetRO_DocScan(again[0].Id).ImageFile);
        }

        // A document deleted from the list leaves the database when the list is saved.
        [Fact]
        public void DeletedDocumentLeavesDatabase()
        {
            string account = NewAccount();
            Doc_Scans scans = Doc_Scans.NewDoc_Scans();
            AddDocument(scans, account, "Sales", "old.jpg", new byte[] { 1 });
            scans.Save();

            Doc_Scans found = Doc_Scans.GetDoc_Scans("", "user", account, "('Sales')");
            found.RemoveAt(0);
            found.Save();

            Assert.Empty(Doc_Scans.GetDoc_Scans("", "user", account, "('Sales')"));
        }

        // The account's details are saved and read back, and its space used adds up its documents.
        [Fact]
        public void AccountIsSavedAndFetched()
        {
            string account = NewAccount();
            myAccount info = myAccount.NewmyAccount();
            info.JalmebexNum = account;
            info.DealerName = "Contoso Motors";
            info.SpaceAllowed = 2000;
            info = info.Save();

            info = myAccount.GetmyAccount(account);
            info.City = "Springfield";
            info.Save();

            myAccount fetched = myAccount.GetmyAccount(account);
            Assert.Equal("Contoso Motors", fetched.DealerName);
            Assert.Equal("Springfield", fetched.City);
            Assert.Equal(2000, Doc_SpaceAllowed.GetDoc_SpaceAllowed(account).SpaceAllowed);

            Doc_Scans scans = Doc_Scans.NewDoc_Scans();
            AddDocument(scans, account, "Sales", "a.jpg", new byte[3]);
            AddDocument(scans, account, "Sales", "b.jpg", new byte[4]);
            scans.Save();
            Assert.Equal(7, Doc_SpaceUsed.GetDoc_SpaceUsed(account).Size);
            // sizes that add up past 32 bits
            Doc_Scans more = Doc_Scans.NewDoc_Scans();
            AddDocument(more, account, "Sales", "c.jpg", new byte[1]).ImageFileSize = int.MaxValue;
            more.Save();
            Assert.Equal(int.MaxValue + 7L, Doc_SpaceUsed.GetDoc_SpaceUsed(account).Size);

            // an account with no space allowed (the schema's default) and nothing stored: its window (frmSpace) opens
            myAccount empty = myAccount.NewmyAccount();
            empty.JalmebexNum = NewAccount();
            empty = empty.Save();
            using (frmSpace space = new frmSpace())
            {
                space.Sys2kNum = empty.JalmebexNum;
                space.AccountInfo = empty;
                space.UserInfo = ApplicationServices.myUser.GetmyUser(empty.JalmebexNum + "-user");
                space.Show();
                Assert.Equal("You have used 0 mbs of 0 which is 0%", space.Controls.Find("lblSpace", true)[0].Text);
            }
        }
    }
}
