// RibbonGroupAreaUIElement: the element inside the pager of a ribbon tab page that holds the tab's groups; written
// from its caller (RibbonTabPageUIElement). It lays the groups out with the tab page layout item it was given (the
// tab's own layout, or the layout of a collapsed group's popup).
using System;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The UIElement that contains the <see cref="RibbonGroupUIElement"/>s of a <see cref="RibbonTab"/>.
	/// </summary>
	public class RibbonGroupAreaUIElement : UIElement
	{
		#region Private Members

		private RibbonTabPageLayoutItem layoutItem;

		#endregion //Private Members

		#region Constructor

		internal RibbonGroupAreaUIElement( UIElement parent, RibbonTab tab ) : base( parent )
		{
			this.PrimaryContext = tab;
		}

		#endregion //Constructor

		#region Initialize

		internal void Initialize( RibbonTab tab, RibbonTabPageLayoutItem layoutItem )
		{
			if ( this.PrimaryContext != tab || this.layoutItem != layoutItem )
				this.DirtyChildElements();

			this.PrimaryContext = tab;
			this.layoutItem = layoutItem;
		}

		#endregion //Initialize

		#region PositionChildElements

		/// <summary>
		/// Positions the elements of the groups with the tab page layout.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			if ( null == this.layoutItem )
				return;

			this.layoutItem.LayoutContainer( this.RectInsideBorders, this, oldElements );
		}

		#endregion //PositionChildElements
	}
}
