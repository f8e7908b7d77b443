using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The area of a data row's element that holds its cells.
	/// </summary>
	/// <seealso cref="RowUIElement"/>
	/// <seealso cref="CellUIElement"/>
	public class RowCellAreaUIElement : RowCellAreaUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Creates the cell area of a row element.
		/// </summary>
		/// <param name="parent">The row element.</param>
		public RowCellAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region CreateCellUIElement

		/// <summary>
		/// Returns a cell element for one of the row's cells, reusing one of the old elements when there is one.
		/// </summary>
		/// <param name="oldElems">The elements the area held before it was positioned again.</param>
		protected override CellUIElementBase CreateCellUIElement( UIElementsCollection oldElems )
		{
			CellUIElement cellElem = (CellUIElement)UIElement.ExtractExistingElement( oldElems, typeof( CellUIElement ), true );

			if ( null == cellElem )
				return new CellUIElement( this );

			return cellElem;
		}

		#endregion CreateCellUIElement
	}
}
