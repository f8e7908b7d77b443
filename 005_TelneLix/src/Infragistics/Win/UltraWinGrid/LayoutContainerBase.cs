using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Base class of the layout containers of a band's row layout: the layout manager of the band lays
	/// its items (cells, headers, summaries, groups) out in the container's rectangle and the container
	/// positions (or creates) the elements of the items. A container initialized without an element only
	/// records the rectangles the items get.
	/// </summary>
	internal abstract class LayoutContainerBase : ILayoutContainer
	{
		#region Member Variables

		protected UltraGridBand band;
		protected Rectangle containerRect;
		protected UIElementsCollection oldElements;
		protected Rectangle clipRect;
		protected bool isLayoutDesigner;

		#endregion // Member Variables

		#region ShouldPositionElement

		/// <summary>
		/// Elements are only positioned where they are visible: inside the clip rectangle if there is one.
		/// The row layout designer shows all of them.
		/// </summary>
		protected bool ShouldPositionElement( Rectangle rect )
		{
			return this.isLayoutDesigner || this.clipRect.IsEmpty || rect.IntersectsWith( this.clipRect );
		}

		#endregion // ShouldPositionElement

		#region ILayoutContainer

		/// <summary>
		/// The rectangle the items are laid out in.
		/// </summary>
		public virtual Rectangle GetBounds( object containerContext )
		{
			return this.containerRect;
		}

		/// <summary>
		/// Positions the element of the item in the rectangle the layout manager gave it.
		/// </summary>
		public abstract void PositionItem( ILayoutItem item, Rectangle rect, object containerContext );

		#endregion // ILayoutContainer
	}
}
