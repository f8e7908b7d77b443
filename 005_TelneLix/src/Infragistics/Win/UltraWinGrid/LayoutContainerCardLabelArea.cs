using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// LayoutContainer dedicated to positioning/sizing/creating the label elements of the label area of
	/// a card in row layout mode.
	/// </summary>
	internal class LayoutContainerCardLabelArea : LayoutContainerBase
	{
		#region Member Variables

		private CardLabelAreaUIElement containerElem;
		private bool labelBordersMergable;

		#endregion // Member Variables

		#region Constructor, CreateEmpty

		private LayoutContainerCardLabelArea( )
		{
		}

		internal static LayoutContainerCardLabelArea CreateEmpty( )
		{
			return new LayoutContainerCardLabelArea( );
		}

		#endregion // Constructor, CreateEmpty

		#region Initialize

		/// <summary>
		/// Initializes the container to record the rectangles of the labels of the band's layout.
		/// </summary>
		internal void Initialize( UltraGridBand band, Rectangle labelAreaRect )
		{
			this.Initialize( band, labelAreaRect, null, null );
		}

		/// <summary>
		/// Initializes the container to position the label elements of the card label area element.
		/// </summary>
		internal void Initialize(
			UltraGridBand band,
			Rectangle labelAreaRect,
			CardLabelAreaUIElement containerElem,
			UIElementsCollection oldElements )
		{
			this.band = band;
			this.containerRect = labelAreaRect;
			this.containerElem = containerElem;
			this.oldElements = oldElements;
			this.clipRect = null == containerElem ? Rectangle.Empty : containerElem.ClipRect;

			this.labelBordersMergable = band.Layout.CanMergeAdjacentBorders( band.BorderStyleHeaderResolved );
			this.isLayoutDesigner = null != containerElem && LayoutContainerHelper.IsRowLayoutDesignerElement( containerElem );
		}

		#endregion // Initialize

		#region PositionItem

		public override void PositionItem( ILayoutItem item, Rectangle rect, object containerContext )
		{
			if ( this.labelBordersMergable )
				LayoutUtility.ItemMergeBorderHelper( ref rect, item, this.containerRect );

			if ( item is HeaderBase )
			{
				HeaderBase header = (HeaderBase)item;
				IProvideRowLayoutColumnInfo columnInfoProvider = header.RowLayoutColumnInfoProvider;

				if ( null == this.containerElem )
				{
					columnInfoProvider.RowLayoutColumnInfo.CachedItemRectHeader = rect;
					return;
				}

				if ( ! this.ShouldPositionElement( rect ) || ! columnInfoProvider.RowLayoutColumnInfo.ShouldPositionLabelElement )
					return;

				CardLabelUIElement labelElem = (CardLabelUIElement)LayoutContainerHelper.ExtractUIElement( this.oldElements, typeof( CardLabelUIElement ) );

				if ( null == labelElem )
					labelElem = new CardLabelUIElement( this.containerElem );

				labelElem.InitializeHeader( header );
				labelElem.Rect = rect;

				this.containerElem.ChildElements.Add( labelElem );
			}
			else if ( item is GroupLayoutItemHeaderContent )
			{
				GroupLayoutItemHeaderContent groupItem = (GroupLayoutItemHeaderContent)item;

				if ( null != this.containerElem && ! this.ShouldPositionElement( rect ) )
					return;

				// the labels of the group are laid out in the group's rectangle
				LayoutContainerCardLabelArea subContainer = new LayoutContainerCardLabelArea( );
				subContainer.Initialize( this.band, rect, this.containerElem, this.oldElements );
				groupItem.LayoutManager.LayoutContainer( subContainer, null );
			}
		}

		#endregion // PositionItem
	}
}
