// GalleryPreviewInfoPropertyIds: the ids GalleryPreviewInfo reports its own changes under; written from its callers.
namespace Infragistics.Win.UltraWinToolbars
{
	internal enum GalleryPreviewInfoPropertyIds
	{
		AvailableHeight = 0,
		CurrentRow = 1
	}
}
