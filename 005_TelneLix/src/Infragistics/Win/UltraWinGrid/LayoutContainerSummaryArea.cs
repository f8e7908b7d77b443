using System.Collections.Generic;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// LayoutContainer dedicated to positioning/creating the summary value elements of a line of the
	/// summary footer in row layout mode: the band's summary layout gives each column the same place as
	/// its cells, and the summaries of the line shown under the column are placed there.
	/// </summary>
	internal class LayoutContainerSummaryArea : LayoutContainerBase
	{
		#region Member Variables

		private FixedSummaryLineUIElement lineElem;
		private RowsCollection rows;
		private int clipLeft;
		private bool summaryBordersMergable;
		private List<SummarySettings> lineSummaries = new List<SummarySettings>( );

		#endregion // Member Variables

		#region Constructor

		/// <param name="lineElem">The line of the footer.</param>
		/// <param name="oldElements">The line's previous child elements, reused where possible.</param>
		/// <param name="clipLeft">Summaries are clipped left of this (the left of the group-by row summaries), or int.MinValue.</param>
		internal LayoutContainerSummaryArea( FixedSummaryLineUIElement lineElem, UIElementsCollection oldElements, int clipLeft )
		{
			this.lineElem = lineElem;
			this.rows = (RowsCollection)lineElem.GetContext( typeof( RowsCollection ), true );
			this.oldElements = oldElements;
			this.clipLeft = clipLeft;
			this.band = this.rows.Band;
			this.containerRect = lineElem.Rect;
			this.clipRect = lineElem.ClipRect;
			this.isLayoutDesigner = LayoutContainerHelper.IsRowLayoutDesignerElement( lineElem );
			this.summaryBordersMergable = this.band.Layout.CanMergeAdjacentBorders( this.band.BorderStyleSummaryValueResolved );

			this.band.Summaries.GetFixedSummariesForLevel( lineElem.SummaryDisplayAreaContext, lineElem.Level, this.lineSummaries );
		}

		#endregion // Constructor

		#region PositionItem

		public override void PositionItem( ILayoutItem item, Rectangle rect, object containerContext )
		{
			if ( this.summaryBordersMergable )
				LayoutUtility.ItemMergeBorderHelper( ref rect, item, this.containerRect );

			if ( item is SummaryLayoutItem )
			{
				if ( ! this.ShouldPositionElement( rect ) || rect.Right <= this.clipLeft )
					return;

				UltraGridColumn column = ((SummaryLayoutItem)item).Column;

				foreach ( SummarySettings summary in this.lineSummaries )
				{
					if ( summary.SummaryPositionColumnResolved != column )
						continue;

					SummaryValue summaryValue = this.rows.SummaryValues.GetSummaryValueFor( summary );
					if ( null == summaryValue )
						continue;

					SummaryValueUIElement elem = this.lineElem.InternalGetSummaryValueUIElement( this.oldElements, summaryValue );

					// The part left of the group-by row summaries' left is not shown.
					//
					Rectangle clipSelfRect = Rectangle.Empty;
					if ( rect.X < this.clipLeft )
						clipSelfRect = new Rectangle( this.clipLeft, rect.Y, rect.Right - this.clipLeft, rect.Height );

					elem.Rect = rect;
					elem.InternalSetClipSelfRegion( clipSelfRect );

					this.lineElem.ChildElements.Add( elem );
				}
			}
			else if ( item is GroupLayoutItemSummaryContent )
			{
				if ( ! this.ShouldPositionElement( rect ) )
					return;

				// the summaries of the group's columns are laid out in the group's rectangle
				LayoutContainerSummaryArea subContainer = new LayoutContainerSummaryArea( this.lineElem, this.oldElements, this.clipLeft );
				subContainer.containerRect = rect;
				((GroupLayoutItemSummaryContent)item).LayoutManager.LayoutContainer( subContainer, null );
			}

			// The headers of the summary layout only keep the places of the labels of the cell area.
		}

		#endregion // PositionItem
	}
}
