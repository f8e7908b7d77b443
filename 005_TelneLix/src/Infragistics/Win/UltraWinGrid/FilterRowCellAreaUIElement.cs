using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The area of a filter row's element that holds its filter cells.
	/// </summary>
	/// <seealso cref="FilterRowUIElement"/>
	/// <seealso cref="FilterCellUIElement"/>
	public class FilterRowCellAreaUIElement : RowCellAreaUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Creates the cell area of a filter row element.
		/// </summary>
		/// <param name="parent">The filter row element.</param>
		public FilterRowCellAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region CreateCellUIElement

		/// <summary>
		/// Returns a filter cell element, reusing one of the old elements when there is one.
		/// </summary>
		/// <param name="oldElems">The elements the area held before it was positioned again.</param>
		protected override CellUIElementBase CreateCellUIElement( UIElementsCollection oldElems )
		{
			FilterCellUIElement cellElem = (FilterCellUIElement)UIElement.ExtractExistingElement( oldElems, typeof( FilterCellUIElement ), true );

			if ( null == cellElem )
				return new FilterCellUIElement( this );

			return cellElem;
		}

		#endregion CreateCellUIElement
	}
}
