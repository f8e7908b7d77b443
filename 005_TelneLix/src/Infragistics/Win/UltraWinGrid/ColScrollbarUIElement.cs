using System;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The horizontal scroll bar of a <see cref="ColScrollRegion"/>.
	/// </summary>
	/// <seealso cref="RowScrollbarUIElement"/>
	public class ColScrollbarUIElement : ScrollBarUIElement
	{
		#region Constructor

		internal ColScrollbarUIElement( UIElement parent, ScrollBarInfo scrollInfo ) : base( parent, scrollInfo )
		{
		}

		#endregion Constructor

		#region Initialize

		internal void initialize( ColScrollRegion colScrollRegion, ScrollBarInfo scrollInfo )
		{
			this.PrimaryContext  = colScrollRegion;

			// reset the scroll button states to those of the region's scroll bar
			//
			this.Reset( scrollInfo );
		}

		#endregion Initialize
	}
}
