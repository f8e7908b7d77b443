using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// LayoutContainer dedicated to positioning/sizing/creating the cell elements (and the labels shown in
	/// the cell area) of a row's cell area in row layout mode.
	/// </summary>
	internal class LayoutContainerCellArea : LayoutContainerBase
	{
		#region Member Variables

		private RowCellAreaUIElementBase containerElem;
		private bool sameRow;
		private bool dirtyCellElems;
		private int cellSpacing;
		private bool cellBordersMergable;

		#endregion // Member Variables

		#region Constructor, CreateEmpty

		private LayoutContainerCellArea( )
		{
		}

		internal static LayoutContainerCellArea CreateEmpty( )
		{
			return new LayoutContainerCellArea( );
		}

		#endregion // Constructor, CreateEmpty

		#region Initialize

		/// <summary>
		/// Initializes the container to record the rectangles of the items of the band's row layout.
		/// </summary>
		internal void Initialize( UltraGridBand band, Rectangle rowCellAreaRect )
		{
			this.Initialize( band, rowCellAreaRect, null, null, false, false );
		}

		/// <summary>
		/// Initializes the container to position the elements of the row's cell area element.
		/// </summary>
		/// <param name="band">The band of the row.</param>
		/// <param name="rowCellAreaRect">The rectangle the items are laid out in.</param>
		/// <param name="containerElem">The row's cell area element, or null.</param>
		/// <param name="oldElements">The element's previous child elements, reused where possible.</param>
		/// <param name="sameRow">Whether the element showed the same row before.</param>
		/// <param name="dirtyCellElems">Whether the cell elements must be positioned anew.</param>
		internal void Initialize(
			UltraGridBand band,
			Rectangle rowCellAreaRect,
			RowCellAreaUIElementBase containerElem,
			UIElementsCollection oldElements,
			bool sameRow,
			bool dirtyCellElems )
		{
			this.band = band;
			this.containerRect = rowCellAreaRect;
			this.containerElem = containerElem;
			this.oldElements = oldElements;
			this.sameRow = sameRow;
			this.dirtyCellElems = dirtyCellElems;
			this.clipRect = null == containerElem ? Rectangle.Empty : containerElem.ClipRect;

			this.cellSpacing = band.CellSpacingResolved;
			this.cellBordersMergable = band.Layout.CanMergeAdjacentBorders( band.BorderStyleCellResolved );
			this.isLayoutDesigner = null != containerElem && LayoutContainerHelper.IsRowLayoutDesignerElement( containerElem );
		}

		#endregion // Initialize

		#region PositionItem

		private void AdjustForMergedBorders( ref Rectangle rect, ILayoutItem item )
		{
			if ( this.cellSpacing > 0 )
			{
				if ( null != this.containerElem )
					rect.Inflate( -this.cellSpacing, -this.cellSpacing );
			}
			else if ( this.cellBordersMergable )
			{
				LayoutUtility.ItemMergeBorderHelper( ref rect, item, this.containerRect );
			}
		}

		public override void PositionItem( ILayoutItem item, Rectangle rect, object containerContext )
		{
			this.AdjustForMergedBorders( ref rect, item );

			if ( item is UltraGridColumn )
			{
				UltraGridColumn column = (UltraGridColumn)item;

				if ( null == this.containerElem )
				{
					column.RowLayoutColumnInfo.CachedItemRectCell = rect;
					return;
				}

				if ( ! this.ShouldPositionElement( rect ) || ! column.RowLayoutColumnInfo.ShouldPositionCellElement )
					return;

				UltraGridRow row = this.containerElem.Row;
				if ( LayoutContainerHelper.IsCellHidden( row, column ) )
					return;

				this.containerElem.AddElementHelper( this.oldElements, typeof( CellUIElementBase ), rect, this.clipRect,
					row, column, ref this.sameRow, this.dirtyCellElems, true );
			}
			else if ( item is HeaderBase )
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

				HeaderUIElement headerElem = (HeaderUIElement)LayoutContainerHelper.ExtractUIElement( this.oldElements, typeof( HeaderUIElement ) );

				if ( null == headerElem )
					headerElem = new HeaderUIElement( this.containerElem );

				headerElem.InitializeHeader( header );
				headerElem.Rect = rect;

				this.containerElem.ChildElements.Add( headerElem );
			}
			else if ( item is GroupLayoutItemCellContent )
			{
				GroupLayoutItemCellContent groupItem = (GroupLayoutItemCellContent)item;

				if ( null == this.containerElem )
				{
					groupItem.RowLayoutGroupInfo.CachedItemRectCell = rect;

					// record the rectangles of the group's items within the group's rectangle
					LayoutContainerCellArea groupContainer = new LayoutContainerCellArea( );
					groupContainer.Initialize( this.band, rect );
					groupItem.LayoutManager.LayoutContainer( groupContainer, null );
					return;
				}

				if ( ! this.ShouldPositionElement( rect ) || ! groupItem.RowLayoutGroupInfo.ShouldPositionCellElement )
					return;

				// the items of the group are laid out in the group's rectangle
				LayoutContainerCellArea subContainer = new LayoutContainerCellArea( );
				subContainer.Initialize( this.band, rect, this.containerElem, this.oldElements, this.sameRow, this.dirtyCellElems );
				groupItem.LayoutManager.LayoutContainer( subContainer, null );
				this.sameRow = subContainer.sameRow;
			}
		}

		#endregion // PositionItem
	}
}
