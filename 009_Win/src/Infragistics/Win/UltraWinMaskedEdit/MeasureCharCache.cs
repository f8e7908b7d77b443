namespace Infragistics.Win.UltraWinMaskedEdit
{
	// Holds the length and the indexInRects of the DisplayCharBase rects
	// in the rects array in MaskInfo.
	//
	internal class MeasureCharCache
	{
		internal int length = 0;
		internal int indexInRects = -1;

		internal
			MeasureCharCache( )
		{
			this.indexInRects = -1;
			this.length = 0;
		}
	}
}
