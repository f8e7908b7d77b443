using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;


namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// UIElement derived class that represents the area of an <see cref="UltraGridRow"/> occupied by cells.
	/// </summary>
	public class EmptyRowCellAreaUIElement : RowCellAreaUIElementBase
	{
        #region Constructor
        /// <summary>
        /// Constructor for EmptyRowCellAreaUIElement
        /// </summary>
        /// <param name="parent">The parent element - required</param>
        public EmptyRowCellAreaUIElement( UIElement parent ) : base( parent )
        {
        }
        #endregion Constructor

        #region CreateCellUIElement

        /// <summary>
        /// Creates a new cell element
        /// </summary>
        /// <param name="oldElems"></param>
        protected override CellUIElementBase CreateCellUIElement(UIElementsCollection oldElems)
        {			
			// get a cell element we can recycle, so we can re-use that instead of creating a new one
			//
			EmptyRowCellUIElement cellUIElem = (EmptyRowCellUIElement)UIElement.ExtractExistingElement(oldElems, typeof(EmptyRowCellUIElement), true);
			if (cellUIElem == null)			
				return new EmptyRowCellUIElement(this);
			return cellUIElem;
		}
		#endregion CreateCellUIElement

		#region PositionChildElements
		/// <summary>
		/// Positions child elements. For example, a ColumnHeaderUIElement contains a TextUIElement element, a line showing editing is in progress, a sort indicator, a region that allows column width resizing, and a region that initiates drag and drop.
		/// </summary>
		protected override void PositionChildElements()
		{
			EmptyRowCellUIElement emptyRowPseudoCell = null;
			UltraGridEmptyRow emptyRow = this.Row as UltraGridEmptyRow;

			UIElementsCollection childElementsCollection = this.childElementsCollection;

			if (emptyRow != null)
			{
				UltraGridBand band = emptyRow.BandInternal;
				EmptyRowStyle style = emptyRow.EmptyRowSettings.Style;

				if (EmptyRowStyle.PrefixWithEmptyCell == style)
				{
					UltraGridColumn column = band.Columns.GetFirstNonChapteredColumn();

					if (column != null)
					{
						emptyRowPseudoCell = (EmptyRowCellUIElement)UIElement.ExtractExistingElement(childElementsCollection, typeof(EmptyRowCellUIElement), true);

						if (emptyRowPseudoCell == null)
							emptyRowPseudoCell = new EmptyRowCellUIElement(this);

						// If there was a cell element that was about to be repositioned when we re-created our
						// EmptyTemplateAddRowCell, we need to be sure that our temporary empty row cell is pointed
						// at the correct column so the CreateInventory account for this column.
						//
						CellUIElementBase existingCell = (CellUIElementBase)UIElement.ExtractExistingElement(childElementsCollection, typeof(CellUIElementBase), true);
						if (existingCell != null && existingCell.Column != null)
							column = existingCell.Column;

						emptyRowPseudoCell.InitializeCell(column, emptyRow);

						// Check for merge borders style
						//
						bool mergeBorders = band.Layout.CanMergeAdjacentBorders(emptyRow.BorderStyleCellResolved);

						Rectangle rect;
						if (!mergeBorders)
							rect = this.RectInsideBorders;
						else
							rect = this.Rect;

						Rectangle emptyCellRect = rect;

						// in any case set the width to the begin cellsat value
						emptyCellRect.Width = emptyRow.BeginCellsAt;

						// if not using rowlayout subtract the indentation for the
						// header elements if any and make adjustments for 
						// merge borders setting
						if (!band.UseRowLayoutResolved)
						{
							// subtract the row selectors plus one for the shared edge if we are merging
							// the borders
							if (band.RowSelectorExtent > 0 &&
								band.Layout.CanMergeAdjacentBorders(band.BorderStyleRowResolved))
								emptyCellRect.Width--;
						}

						if (mergeBorders)
						{
							if (!band.UseRowLayoutResolved ||
								band.RowSelectorExtent == 0)
							{
								// we need to add back the edge since the select
								// row element overlaps in this case
								emptyCellRect.Width++;
							}
						}

						emptyCellRect.Width = Math.Min(emptyCellRect.Width, rect.Width);

						emptyRowPseudoCell.Rect = emptyCellRect;
					}
				}
			}

			base.PositionChildElements();

			if (emptyRowPseudoCell != null)
				this.ChildElements.Add(emptyRowPseudoCell);
		}
		#endregion PositionChildElements

	}
}
