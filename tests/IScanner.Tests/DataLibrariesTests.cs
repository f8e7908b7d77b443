using System;
using System.ComponentModel;
using System.Configuration;
using System.Data.SqlClient;
using Infinity.ZipLookup;
using PartsPermissions;
using Xunit;

namespace IScanner.Tests
{
    // The data libraries: 011's GL permissions and role flags, 002's zip lookup and custom zip list, against the
    // SQL Server stand-in that test.sh starts (connections from the program's App.config).
    public class DataLibrariesTests
    {
        private static void Execute(string database, string sql, params object[] values)
        {
            using (SqlConnection cn = new SqlConnection(ConfigurationManager.AppSettings["DB:" + database]))
            {
                cn.Open();
                SqlCommand cm = cn.CreateCommand();
                cm.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    cm.Parameters.AddWithValue("@p" + i, values[i]);
                }
                cm.ExecuteNonQuery();
            }
        }

        // A user's GL permissions, and the role flags read from them.
        [Fact]
        public void PermissionsGiveTheUsersRoleFlags()
        {
            string user = "user" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Guid journal = Guid.NewGuid();
            string insert = "insert into GL_Permissions (Username, System, Role, Permission, Group_Description) values (@p0, 'GL', @p1, 1, @p2)";
            Execute("InfinityAccounting", insert, user, journal.ToString(), "Journal");
            Execute("InfinityAccounting", insert, user, "Trial Balance", "Spreadsheet");
            Execute("InfinityAccounting", insert, "other" + user, "Balance Sheet", "Spreadsheet");

            ROGL_Permissions permissions = ROGL_Permissions.GetROGL_Permissions(user);

            Assert.Equal(2, permissions.Count);
            Assert.True(permissions.CanViewJournals);
            Assert.True(permissions[journal]);
            Assert.False(permissions[Guid.NewGuid()]);
            Assert.True(permissions.get_AccessToSpreadsheet("Trial Balance"));
            Assert.False(permissions.get_AccessToSpreadsheet("Balance Sheet"));
            Assert.Throws<NotSupportedException>(() => permissions.RemoveAt(0));
        }

        // A zip code looks up its city and state; once the dealer keeps its own entry for it, only that one is found,
        // until the custom zips are deleted, which leaves the zip code list as it was.
        [Fact]
        public void ZipLookupFallsBackToTheZipListUnlessACustomZipIsSaved()
        {
            string zip = new Random().Next(10000, 99999).ToString();
            Execute("GalaxyFinance", "insert into ZipInfo (ZIP_CODE, CITY, STATE, COUNTY) values (@p0, 'Springfield', 'IL', 'Sangamon')", zip);

            CustomizeZips found = CustomizeZips.GetCustomizeZips(zip);
            Assert.Equal(1, found.Count);
            Assert.Equal("Springfield", ((CustomizeZip)found[0]).City);

            CustomizeZips custom = CustomizeZips.NewCustomizeZips();
            CustomizeZip own = CustomizeZip.NewCustomizeZip();
            own.ZipCode = zip;
            own.City = "Riverton";
            own.State = "IL";
            custom.Add(own);
            custom.Save();

            found = CustomizeZips.GetCustomizeZips(zip);
            Assert.Equal(1, found.Count);
            Assert.Equal("Riverton", ((CustomizeZip)found[0]).City);
            Assert.NotEqual(0, ((CustomizeZip)found[0]).Id);

            CustomizeZips.DeleteCustomizeZips(true);

            Assert.Equal(0, CustomizeZips.GetCustomizeZips(true).Count);
            found = CustomizeZips.GetCustomizeZips(zip);
            Assert.Equal(1, found.Count);
            Assert.Equal("Springfield", ((CustomizeZip)found[0]).City);
        }

        // A zip removed from the custom list goes to the deleted list, so that saving deletes it.
        [Fact]
        public void RemovedZipIsKeptForDeletion()
        {
            CustomizeZips zips = CustomizeZips.NewCustomizeZips();
            CustomizeZip kept = CustomizeZip.NewCustomizeZip();
            CustomizeZip removed = CustomizeZip.NewCustomizeZip();
            zips.Add(kept);
            zips.Add(removed);

            zips.Remove(removed);

            Assert.Equal(1, zips.Count);
            Assert.Same(kept, zips[0]);
            Assert.False(zips.Contains(removed));
            Assert.True(zips.ContainsDeleted(removed));
            Assert.True(removed.IsDeleted);
        }

        [Fact]
        public void AddingTheSameZipTwiceKeepsOneEntry()
        {
            CustomizeZips zips = CustomizeZips.NewCustomizeZips();
            CustomizeZip zip = CustomizeZip.NewCustomizeZip();

            zips.Add(zip);
            zips.Add(zip);

            Assert.Equal(1, zips.Count);
        }

        // A grid bound to the list adds rows through IBindingList.AddNew, which makes a new zip in the list.
        [Fact]
        public void BoundListAddsANewZip()
        {
            CustomizeZips zips = CustomizeZips.NewCustomizeZips();

            object added = ((IBindingList)zips).AddNew();

            CustomizeZip zip = Assert.IsType<CustomizeZip>(added);
            Assert.Same(zip, zips[0]);
            Assert.True(zip.IsNew);
        }
    }
}
