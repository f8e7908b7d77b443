using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.ComponentModel;

namespace Infragistics.Win.UltraDataGridView
{
    /// <summary>
    /// A UI Element for hosting grid controls.
    /// </summary>
    public class UltraColumnControlUIElement : Infragistics.Win.ControlUIElementBase
    {
        private const ProcessEvent EVENTS_TO_PROCESS = ProcessEvent.Click |
            ProcessEvent.Disposed |
            ProcessEvent.DoubleClick |
            ProcessEvent.FontChanged |
            ProcessEvent.GotFocus |
            ProcessEvent.KeyDown |
            ProcessEvent.LostFocus |
            ProcessEvent.MouseEnter |
            ProcessEvent.MouseHover |
            ProcessEvent.MouseLeave |
            ProcessEvent.MouseMove |
            ProcessEvent.ParentChanged |
            ProcessEvent.Resize |
            ProcessEvent.VisibleChanged;

        private DataGridView        grid;
        private UltraColumnBase     column;

		internal	UltraColumnBase		lastColumnInEditMode	= null;	// Avoid  loop on OnPositionChanged..

		#region Constructor
		/// <summary>
		/// Creates an instance of an <see cref="UltraColumnControlUIElement"/>
		/// </summary>
		/// <param name="grid">The grid that hosts the column.</param>
		/// <param name="ultraControl">The column that this element represents.</param>
		public UltraColumnControlUIElement( DataGridView grid, IUltraControl ultraControl ) 
			: base( grid, ultraControl, EVENTS_TO_PROCESS ) 
        {
            
            this.grid = grid;
            this.column = ultraControl as UltraColumnBase;
        }

		#endregion //Constructor

         #region GetElementFromCell

        internal EmbeddableUIElementBase GetElementFromCell(UltraDataGridViewCell cell)
        {
            if (this.ChildElements.Count == 0)
                this.VerifyChildElements(true);
            
            return this.GetElementFromCell( cell, this.ChildElements );
        }

        /// <summary>
        /// Returns the embeddable element in the specified collection whose owner context is the specified cell.
        /// </summary>
        /// <param name="cell">The cell to look for.</param>
        /// <param name="elements">The elements to search.</param>
        /// <returns>The matching element, or null if none is found.</returns>
        public EmbeddableUIElementBase GetElementFromCell(UltraDataGridViewCell cell, Infragistics.Win.UIElementsCollection elements)
        {
            foreach (UIElement element in elements)
            {
                if (element is EmbeddableUIElementBase)
                {
                    EmbeddableUIElementBase element2 = element as EmbeddableUIElementBase;
                    if (element2.OwnerContext == cell)
                        return element2;
                }
            }
            return null;
        }
        #endregion GetElementFromCell
        
		#region InternalProcessMouseDown
		internal void InternalProcessMouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			this.ProcessMouseDown( sender, e );
		}
		#endregion //InternalProcessMouseDown	
    
		#region InternalProcessMouseUp
		internal void InternalProcessMouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			this.ProcessMouseUp( sender, e );
		}
		#endregion //InternalProcessMouseUp	
	
        #region PositionChildElements


        /// <summary>
        /// Handles positioning the child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            UIElementsCollection oldElements = ChildElements;

            this.childElementsCollection = null;

            int index	                    = this.column.Index;
            Rectangle columnDisplayRect     = grid.GetColumnDisplayRectangle( index, false );

			// the column is not displayed, so there is nothing to position
			if (columnDisplayRect.IsEmpty)
				return;

            int firstRow;
					
			if(grid.FirstDisplayedCell == null)
				firstRow = -1;
			else 
				firstRow = grid.FirstDisplayedCell.RowIndex;

            int firstLastRow = firstRow;

			for(int j = firstLastRow; j >= 0; j = grid.Rows.GetNextRow(j, DataGridViewElementStates.Displayed))
			{
				UltraDataGridViewCell tempCell = grid.Rows[j].Cells[column.Index] as UltraDataGridViewCell;

				// reuse an existing element for the cell where possible
				UIElement childElement = tempCell.Column.Editor.GetEmbeddableElement( this, this.column.Owner, tempCell, this.GetElementFromCell(tempCell, oldElements));
				ChildElements.Add( childElement );

                Rectangle cellBorderRect = tempCell.GetCellRectInsideBorders();
                childElement.Rect = cellBorderRect;
			}
        }
        #endregion //PositionChildElements
    }
}
