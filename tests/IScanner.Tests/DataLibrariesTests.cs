using System.ComponentModel;
using Infinity.ZipLookup;
using Xunit;

namespace IScanner.Tests
{
    // The data libraries' own rules that need no database: 002's custom zip list (CustomizeZips).
    public class DataLibrariesTests
    {
        // Job 14: a zip removed from the custom list goes to the deleted list, so that saving deletes it.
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
