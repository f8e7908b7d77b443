using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The label of a column in a card: the column's header shown at the left of its cell in card view.
	/// It behaves as the header (caption, sort indicator, clicks).
	/// </summary>
	public class CardLabelUIElement : HeaderUIElement
	{
		#region Constructor

		/// <summary>
		/// Creates a card label element; InitializeHeader associates it with its header.
		/// </summary>
		/// <param name="parent">The card label area or card cell area element.</param>
		public CardLabelUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor
	}
}
