using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// LayoutContainer dedicated to positioning/sizing/creating elements for a single card's cell layout. 
	/// </summary>
	internal class LayoutContainerCardCellArea : LayoutContainerBase
	{
		private LayoutContainerCardCellArea()
		{
		}		
                
		internal void Initialize (
			UltraGridBand band,
			System.Drawing.Rectangle rowCellAreaRect )
		{
			this.Initialize( band, rowCellAreaRect, null, null );
		}
		internal void Initialize (
			UltraGridBand band,
			System.Drawing.Rectangle rowCellAreaRect,
			RowCellAreaUIElementBase containerElem,
			UIElementsCollection oldElements )
		{
			this.band = band;
			this.containerRect = rowCellAreaRect;
			this.containerElem = containerElem;
			this.oldElements = oldElements;
			this.clipRect = this.containerElem == null ? Rectangle.Empty : this.containerElem.ClipRect;

			this.cellSpacing = this.band.CellSpacingResolved;
			this.cellBordersMergable = band.Layout.CanMergeAdjacentBorders( this.band.BorderStyleCellResolved );
			this.isLayoutDesigner = this.containerElem != null &&
				LayoutContainerHelper.IsRowLayoutDesignerElement( this.containerElem );
		}

		internal static LayoutContainerCardCellArea CreateEmpty( )
		{
			return new LayoutContainerCardCellArea();
		}

		private void AdjustForMergedBorders( ref Rectangle rect, ILayoutItem item )
		{
			if ( this.cellSpacing > 0 )
			{
				if (this.containerElem != null)
					rect.Inflate( -this.cellSpacing, -this.cellSpacing );
			}
			else if ( this.cellBordersMergable )
			{
				LayoutUtility.ItemMergeBorderHelper( ref rect, item, this.containerRect);
			}
		}
		public override void PositionItem( ILayoutItem item, System.Drawing.Rectangle rect, object containerContext )
		{
			this.AdjustForMergedBorders( ref rect, item);

			if (item is UltraGridColumn)
			{
				UltraGridColumn column = (UltraGridColumn)item;
				if (this.containerElem == null)
				{	
					// Initializing containers defer their positioning until element creation time
					// because element creation depends on Mode, RowSelectors, etc which may not
					// have been initialized at container initialization time.
					column.RowLayoutColumnInfo.CachedItemRectCell = rect;
				}
				else
				{
					if (!this.ShouldPositionElement( rect))
						return;

					if (!column.RowLayoutColumnInfo.ShouldPositionCellElement)
						return;

					UltraGridRow row = this.containerElem.Row;
					if (LayoutContainerHelper.IsCellHidden( row, column))
						return;

					// ok positioning is all deferred, but element creation method also does the positioning
					this.containerElem.AddCardCellHelper( 
						this.oldElements, rect, this.containerElem.Row, this.band, column, false, false, false, false, false, true );
				}
			}
			else if (item is HeaderBase)
			{
				HeaderBase header = (HeaderBase)item;

				IProvideRowLayoutColumnInfo columnInfoProvider = header.RowLayoutColumnInfoProvider;

				if (this.containerElem == null)
				{	
					// Initializing containers defer their positioning until element creation time
					// because element creation depends on Mode, RowSelectors, etc which may not
					// have been initialized at container initialization time.
					columnInfoProvider.RowLayoutColumnInfo.CachedItemRectHeader = rect;
				}
				else
				{
					if (!this.ShouldPositionElement( rect ) )
						return;

					if (!columnInfoProvider.RowLayoutColumnInfo.ShouldPositionLabelElement)
						return;

					UltraGridRow row = this.containerElem.Row;
					if (!(header is GroupHeader)
						&& LayoutContainerHelper.IsCellHidden( row, columnInfoProvider as UltraGridColumn))
					{
						return;
					}


					CardLabelUIElement labelElem =
						(CardLabelUIElement)LayoutContainerHelper.ExtractUIElement( 
							this.oldElements, typeof( CardLabelUIElement ) );
					
					if (labelElem == null)
						labelElem = new CardLabelUIElement( containerElem );

					labelElem.InitializeHeader( header );
					labelElem.Rect = rect;

					this.containerElem.ChildElements.Add( labelElem );
				}
			}
			else if (item is GroupLayoutItemCellContent)
			{
				GroupLayoutItemCellContent groupItem = (GroupLayoutItemCellContent)item;

				if (this.containerElem == null)
				{	
					// Initializing containers defer their positioning until element creation time
					// because element creation depends on Mode, RowSelectors, etc which may not
					// have been initialized at container initialization time.
					groupItem.RowLayoutGroupInfo.CachedItemRectCell = rect;
				}
				else
				{
					if (!this.ShouldPositionElement( rect) )
						return;

					if (!groupItem.RowLayoutGroupInfo.ShouldPositionCellElement)
						return;

					// recurse
					LayoutContainerCardCellArea subContainer = new LayoutContainerCardCellArea();
					subContainer.Initialize( this.band, rect, this.containerElem, this.oldElements );	
					groupItem.LayoutManager.LayoutContainer( subContainer, null );
				}
			}
		}

		private RowCellAreaUIElementBase containerElem;
		private int cellSpacing;
		private bool cellBordersMergable;
	}
}
