using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// LayoutContainer dedicated to positioning/sizing/creating the header elements of a band's headers
	/// area in row layout mode, when the headers are laid out apart from the cells.
	/// </summary>
	internal class LayoutContainerHeaderArea : LayoutContainerBase
	{
		#region Member Variables

		// Whether a container initialized without an element records the rectangles of the headers
		// (the band only lets it when the headers are laid out in the band's final extent).
		//
		internal bool cacheHeaderRect = true;

		private BandHeadersUIElement containerElem;
		private bool headerBordersMergable;

		#endregion // Member Variables

		#region Constructor, CreateEmpty

		private LayoutContainerHeaderArea( )
		{
		}

		internal static LayoutContainerHeaderArea CreateEmpty( )
		{
			return new LayoutContainerHeaderArea( );
		}

		#endregion // Constructor, CreateEmpty

		#region Initialize

		/// <summary>
		/// Initializes the container to record the rectangles of the headers of the band's layout.
		/// </summary>
		internal void Initialize( UltraGridBand band, Rectangle headerAreaRect )
		{
			this.Initialize( band, headerAreaRect, null, null );
		}

		/// <summary>
		/// Initializes the container to position the header elements of the band headers element.
		/// </summary>
		internal void Initialize(
			UltraGridBand band,
			Rectangle headerAreaRect,
			BandHeadersUIElement containerElem,
			UIElementsCollection oldElements )
		{
			this.band = band;
			this.containerRect = headerAreaRect;
			this.containerElem = containerElem;
			this.oldElements = oldElements;
			this.clipRect = null == containerElem ? Rectangle.Empty : containerElem.ClipRect;

			this.headerBordersMergable = band.Layout.CanMergeAdjacentBorders( band.BorderStyleHeaderResolved );
			this.isLayoutDesigner = null != containerElem && LayoutContainerHelper.IsRowLayoutDesignerElement( containerElem );
		}

		#endregion // Initialize

		#region PositionItem

		public override void PositionItem( ILayoutItem item, Rectangle rect, object containerContext )
		{
			if ( this.headerBordersMergable )
				LayoutUtility.ItemMergeBorderHelper( ref rect, item, this.containerRect );

			if ( item is HeaderBase )
			{
				HeaderBase header = (HeaderBase)item;
				IProvideRowLayoutColumnInfo columnInfoProvider = header.RowLayoutColumnInfoProvider;

				if ( null == this.containerElem )
				{
					if ( this.cacheHeaderRect )
						columnInfoProvider.RowLayoutColumnInfo.CachedItemRectHeader = rect;

					return;
				}

				if ( ! this.ShouldPositionElement( rect ) || ! columnInfoProvider.RowLayoutColumnInfo.ShouldPositionLabelElement )
					return;

				this.containerElem.AddElementHelper( this.oldElements, typeof( HeaderUIElement ), rect, header, false, false );
			}
			else if ( item is GroupLayoutItemHeaderContent )
			{
				GroupLayoutItemHeaderContent groupItem = (GroupLayoutItemHeaderContent)item;

				if ( null != this.containerElem && ! this.ShouldPositionElement( rect ) )
					return;

				// the headers of the group are laid out in the group's rectangle
				LayoutContainerHeaderArea subContainer = new LayoutContainerHeaderArea( );
				subContainer.cacheHeaderRect = this.cacheHeaderRect;
				subContainer.Initialize( this.band, rect, this.containerElem, this.oldElements );
				groupItem.LayoutManager.LayoutContainer( subContainer, null );
			}
		}

		#endregion // PositionItem
	}
}
