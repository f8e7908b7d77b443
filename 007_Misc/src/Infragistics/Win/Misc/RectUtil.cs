using System.Drawing;

namespace Infragistics.Win.Misc
{
	#region RectUtil

	// Changes a rectangle in place.
	internal static class RectUtil
	{
		// Gives the rectangle a new size, keeping its location.
		internal static void ChangeSize( ref Rectangle rect, int width, int height )
		{
			rect.Width = width < 0 ? 0 : width;
			rect.Height = height < 0 ? 0 : height;
		}

		// Moves the rectangle by the offset.
		internal static void OffsetPos( ref Rectangle rect, int dx, int dy )
		{
			rect.Offset( dx, dy );
		}
	}

	#endregion // RectUtil
}
