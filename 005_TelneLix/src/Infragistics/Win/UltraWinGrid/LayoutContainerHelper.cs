using System;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Helper methods the layout containers and the elements laid out by a band's row layout share.
	/// </summary>
	internal class LayoutContainerHelper
	{
		private LayoutContainerHelper( )
		{
		}

		#region IsRowLayoutDesignerElement

		/// <summary>
		/// Returns true if the element is inside the data area of the row layout designer.
		/// </summary>
		internal static bool IsRowLayoutDesignerElement( UIElement element )
		{
			DataAreaUIElement dataAreaElement = element as DataAreaUIElement;

			if ( null == dataAreaElement )
				dataAreaElement = (DataAreaUIElement)element.GetAncestor( typeof( DataAreaUIElement ) );

			return null != dataAreaElement && dataAreaElement.RowLayoutDesignerElement;
		}

		#endregion // IsRowLayoutDesignerElement

		#region IsCellHidden

		/// <summary>
		/// Returns true if the row hides its cell of the column.
		/// </summary>
		internal static bool IsCellHidden( UltraGridRow row, UltraGridColumn column )
		{
			return null != row && null != column && row.IsCellHidden( column );
		}

		#endregion // IsCellHidden

		#region ExtractUIElement

		/// <summary>
		/// Takes an element of the type out of the old elements for reuse; null if there is none.
		/// </summary>
		internal static UIElement ExtractUIElement( UIElementsCollection oldElements, Type type )
		{
			return (UIElement)GridUtils.ExtractExistingElement( oldElements, type, true );
		}

		#endregion // ExtractUIElement

		#region GetContainerRectHelper

		/// <summary>
		/// Returns the part of the element's rectangle the items of the layout are laid out in: inside the
		/// element's borders, unless the borders of the items merge with them.
		/// </summary>
		internal static Rectangle GetContainerRectHelper( UltraGridBand band, Rectangle rect, UIElementBorderStyle borderStyle, UIElementBorderStyle itemBorderStyle )
		{
			UltraGridLayout layout = band.Layout;
			int borderThickness = layout.GetBorderThickness( borderStyle );

			if ( borderThickness > 0 && ! layout.CanMergeAdjacentBorders( borderStyle, itemBorderStyle ) )
				rect.Inflate( -borderThickness, -borderThickness );

			return rect;
		}

		#endregion // GetContainerRectHelper
	}
}
