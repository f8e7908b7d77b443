using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A cell of an empty row (the rows that fill the space below the last data row, see
	/// the layout's empty row settings). It has no value and so shows only its background and borders.
	/// </summary>
	public class EmptyRowCellUIElement : CellUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Creates a cell element of an empty row.
		/// </summary>
		/// <param name="parent">The empty row's cell area.</param>
		internal EmptyRowCellUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region PositionChildElementsHelper

		// An empty row has no data: its cells hold no editor, button or prompt elements.
		//
		internal override void PositionChildElementsHelper( UltraGridColumn column, UltraGridRow row, RowScrollRegion rsr, ColScrollRegion csr )
		{
			if ( null != this.childElementsCollection )
				this.childElementsCollection.DisposeElements( );
		}

		#endregion PositionChildElementsHelper
	}
}
