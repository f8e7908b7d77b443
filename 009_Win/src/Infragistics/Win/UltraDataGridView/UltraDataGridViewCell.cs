using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>
	/// The class that houses ultradatagridview cells
	/// </summary>
    public class UltraDataGridViewCell : DataGridViewCell, IDataGridViewEditingCell
    {
        internal object editorContext = null; // used when its valid to load this lazily...the EmbeddableUIElementBase or *EmbeddableUIElementBase or current embeddableeditor's contextoObject
	    internal bool valueChanged = false;	// used to determine whether the formattedvalue for the current editing cell has changed since BeginEdit

		#region Constructor
		/// <summary>
		/// Creates an instance of an <see cref="UltraDataGridViewCell"/>.
		/// </summary>
        public UltraDataGridViewCell()
		{
		}
		#endregion //Constructor
                        
        #region Base class Overrides
           
        #region PropertyBased

        #region Column
        /// <summary>
        /// Gets the associated <see cref="UltraColumnBase"/> for this cell.
        /// </summary>
        public UltraColumnBase Column
        {
            get
            {
				// need this check here since it may be called when the cell hasnt been parented onto
				// the grid.
				if(this.DataGridView == null)
					return null;

				// Note: could just return the owningcolumn, but if the column was
				// removed from the columns collection, the owning column could
				// be invalid...this is really the right way to do it
                return this.DataGridView.Columns[this.ColumnIndex] as UltraColumnBase;
            }
        }
        #endregion //Column

        #region EditorIsInEditMode

        internal bool EditorIsInEditMode
        {
            get
            {
                EmbeddableEditorBase editor = this.Column.Editor;
                // if editor isnt active or it is but its being edited by a different cell then return false
                //
                if ( !editor.IsInEditMode || editor.ElementBeingEdited.OwnerContext != this )
                {
                    return false;
                }

                // Otherwise, the editor is active and is being edited by this cell, so return true
                //
                return true;
            }
        }
        #endregion //EditorIsInEditMode

        #region DefaultNewRowValue
        /// <summary>
        /// Returns the value of the associated column's DefaultNewRowValue or DBNull if no associated column is found (ie. the cell hasnt been paretented onto the grid).
        /// </summary>
        public override object DefaultNewRowValue
        {
            get 
            {
                if (this.Column == null)
                    return DBNull.Value;

                return this.Column.DefaultNewRowValue;
                
			}
		}
        #endregion //DefaultNewRowValue
        
        #region EditType

        /// <summary>
        /// Returns the underlying type for on edit values for cells in this column(always null for ultradatagridview cells as they dont have an underlying editor control).
        /// </summary>
        public override Type EditType
        {
            get
            {
                // the cellstyle associated, directly or indiredctly with
                // an ultradatagridview cell will never have a edittype since
                // ultradatagridview cells dont contain an editor control

                return null;
            }
        }
        #endregion //EditType

        #endregion //PropertyBased

        #region MethodBased

        #region Painting

        #region Paint
        /// <summary>
        /// Draws the cell for display in the grid
        /// </summary>
        /// <param name="graphics">The <see cref="Graphics"/> that the cell uses to draw</param>
        /// <param name="clipBounds">The area where the cell's appearance is to be drawn</param>
        /// <param name="cellBounds">The <see cref="Rectangle"/> that holds the cell's bounds</param>
        /// <param name="rowIndex">The zero-based cell row index.</param>
        /// <param name="cellState">A bitwise combination of the <see cref="DataGridViewElementStates"/> values</param>
        /// <param name="value">The data of the cell to be drawn</param>
        /// <param name="formattedValue">This parameter is not used in UltraDataGridView</param>
        /// <param name="errorText">A string that represents an error</param>
        /// <param name="cellStyle">The <see cref="DataGridViewCellStyle"/> that contains formatting and style information about the cell</param>
        /// <param name="advancedBorderStyle">A <see cref="DataGridViewAdvancedBorderStyle"/> that specifies the width in pixels of the individual cell borders</param>
        /// <param name="paintParts">A bitwise combination of the <see cref="DataGridViewPaintParts"/> values</param>
        protected override void Paint(
            Graphics graphics, 
            Rectangle clipBounds, 
            Rectangle cellBounds, 
            int rowIndex,
            DataGridViewElementStates cellState, 
            object value, 
            object formattedValue, 
            string errorText,
            DataGridViewCellStyle cellStyle, 
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            // Paint the border
            //
            PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle); 
            
            // the area within the edges of the cell is passed to the control element
			Rectangle valueArea = this.GetCellRectInsideBorders( cellBounds, advancedBorderStyle );

			//Draw this on the clipped area... 
			Rectangle clippedValueArea = Rectangle.Intersect( valueArea, clipBounds );

			this.Column.ControlUIElement.Draw(graphics, clippedValueArea , false, AlphaBlendMode.Optimized);
			

			//Draw the error icon after the editor so that it is over the top
			Rectangle textTagRect  = this.Column.GetValueAreaRect( this );

			if ( this.DataGridView.ShowCellErrors && ( paintParts & DataGridViewPaintParts.ErrorIcon ) != 0 )
				this.PaintErrorIcon( graphics, clipBounds, textTagRect, GetErrorText( rowIndex ) );
			
		}
		#endregion Paint

		#region OnMouseDown
		/// <summary>
		/// Passes the MouseDown event on to the column.
		/// </summary>
		/// <param name="e">The event arguments for the event.</param>
		protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
		{
			this.Column.OnCellMouseDown(e);

			base.OnMouseDown (e);
		}
		#endregion //OnMouseDown	

        #region OnMouseUp
		/// <summary>
		/// Passes the MouseUp event on to the column.
		/// </summary>
		/// <param name="e">The event arguments for the event.</param>
		protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
		{
			this.Column.OnCellMouseUp(e);

			base.OnMouseUp (e);
		}
		#endregion //OnMouseUp	

        #endregion //Painting		
		
        #region KeyDown/KeyPress

        /// <summary>
        /// Determines whether the specified key is a valid key to initiate input to the cell while it is in edit mode.
        /// </summary>
        /// <param name="e">A <b>KeyEventArgs</b> that contains information about the character to evaluate.</param>
        /// <returns><b>true</b> if the key is a valid key to begin editing otherwise false.</returns>
        public override bool KeyEntersEditMode( KeyEventArgs e )
        {
            return base.KeyEntersEditMode( e );
        }
        /// <summary>
        /// Passes down the KeyDown event on to the column and the editor.
        /// </summary>
        /// <param name="e">The event arguments for the event.</param>
        /// <param name="rowIndex">The row in which the cell is located.</param>
        protected override void OnKeyDown(KeyEventArgs e, int rowIndex)
        {
            base.OnKeyDown(e, rowIndex);

            if (e.Handled)
                return;
            
            
            this.Column.OnCellKeyDown(e, rowIndex);
        }
        /// <summary>
        /// Passes down the KeyPress event on to the column and the editor.
        /// </summary>
        /// <param name="e">The event arguments for the event.</param>
        /// <param name="rowIndex">The row in which the cell is located.</param>
        protected override void OnKeyPress(KeyPressEventArgs e, int rowIndex)
        {
            base.OnKeyPress(e, rowIndex);

            if (e.Handled)
                return;
            
            this.Column.OnCellKeyPress(e, rowIndex);
        }
        #endregion //KeyDown/KeyPress

        #region FormattedValueType

        /// <summary>
        /// Returns the column.FormattedValueType since cells dont have an editor associated with it.
        /// </summary>
        public override Type FormattedValueType
        {
            get
            {
                return this.Column.FormattedValueType;
            }
        }
        #endregion //FormattedValueType
        
        #region ParseFormattedValue

        /// <summary>
        /// Returns the value to use when the edit mode ends in the cell...this implementation returns the value returned from the columns ParseFormattedValue.
        /// </summary>
        /// <param name="formattedValue">the value that should be parsed into the value</param>
        /// <param name="cellStyle">the style passed on to the column</param>
        /// <param name="formattedValueTypeConverter">not used</param>
        /// <param name="valueTypeConverter">not used</param>
        /// <returns>The value parsed by the column.</returns>
        public override object ParseFormattedValue(
            object formattedValue, 
            DataGridViewCellStyle cellStyle, 
            TypeConverter formattedValueTypeConverter, 
            TypeConverter valueTypeConverter)
        {
            return this.Column.ParseFormattedValue(formattedValue, cellStyle);
        }
        #endregion //ParseFormattedValue

        #region GetPreferredSize

        /// <summary>
        /// Returns the result from hte base class non-overriden method.
        /// </summary>
        /// <param name="graphics">The <see cref="Graphics"/> to use to calculate the size</param>
        /// <param name="cellStyle">not used</param>
        /// <param name="rowIndex">The index of the row the cell is in</param>
        /// <param name="constraintSize">not used</param>
        /// <returns>the result from the base class</returns>
        protected override Size GetPreferredSize(
		Graphics graphics, 
		DataGridViewCellStyle cellStyle, 
		int rowIndex, 
		Size constraintSize)
		{
            // ideally we'd want the edit preferred size which uses the editors calcsize() call to figure the prefsize, but since
            // it isnt reentrant and takes args we dont know how to specify to it the gfx etc we cant, just use the base class
            // implementation which uses the templatecells.value object and the value type properties to come up with a perferredsize
            // calculation

            // DGV implementation uses this method, NOT the GetExactPreferredSize()
            // to figure out how big a column should be in autosizeColumns()

			return base.GetPreferredSize(graphics, cellStyle, rowIndex, constraintSize);
		}
		#endregion //GetPreferredSize
        
        #region GetContentBounds

        /// <summary>
        /// Returns the result from hte base class non-overriden method.
        /// </summary>
        /// <param name="graphics">not used</param>
        /// <param name="cellStyle">not used</param>
        /// <param name="rowIndex">not used</param>
        /// <returns>the value from the base class</returns>
        protected override Rectangle GetContentBounds(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex)
        {
            return base.GetContentBounds(graphics, cellStyle, rowIndex );
        }
        #endregion //GetContentBounds

        #region GetErrorIconBounds

        /// <summary>
        /// Returns the area of the cell to display the error icon in.
        /// </summary>
        /// <param name="graphics">not used</param>
        /// <param name="cellStyle">not used</param>
        /// <param name="rowIndex">The index of row the cell is in</param>
        /// <returns>The bounds of the error icon</returns>
        protected override Rectangle GetErrorIconBounds(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex)
		{
            if (this.DataGridView == null || rowIndex < 0 || this.Column == null || !this.DataGridView.ShowCellErrors || String.IsNullOrEmpty(GetErrorText(rowIndex)))
				return Rectangle.Empty;

			Rectangle valueArea = this.Column.GetValueAreaRect(this);

			if (valueArea.Width < 20 || valueArea.Height < 13)
				return Rectangle.Empty;

            Rectangle cellDisplayRect = this.DataGridView.GetCellDisplayRectangle( this.ColumnIndex, this.RowIndex, false );
			// Make valueArea relative to the cell display rect
			valueArea.X = valueArea.X - cellDisplayRect.X;
			valueArea.Y = valueArea.Y - cellDisplayRect.Y;

			return new Rectangle( valueArea.Right - 4 - 12, valueArea.Y + (valueArea.Height - 11) / 2, 12, 11 );

		
		}
		#endregion //GetErrorIconBounds

        #endregion //MethodBased
        
        #region CreateAccessibilityInstance
        
        /// <summary>
        /// Creates a new accessibility object for the cell.
        /// </summary>
        /// <returns>The accessibility object created by the base class for this cell.</returns>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return base.CreateAccessibilityInstance();
        }
        #endregion //CreateAccessibilityInstance

		#region ToString

		/// <summary>
        /// Returns a string representation of the cell.
        /// </summary>
        public override string ToString()
		{
			return "UltraDataGridViewCell { ColumnIndex=" + this.ColumnIndex.ToString(CultureInfo.CurrentCulture) + ", " + "RowIndex=" + this.RowIndex.ToString(CultureInfo.CurrentCulture) + " }";
		}
		#endregion //ToString	
        #endregion //Base class Overrides				

        #region Properties

        #region ValueType

        /// <summary>
        /// Gets or sets the type of the data stored in the cell. If a ValueType has not been set for the cell directly/indirectly (either from the ValueType of the Column or from the DataSource's ValueType for the array element corresponding to the cells row), then it is the ValueType of the column to which the cell belongs.
        /// </summary>
		public override Type ValueType
		{
            get
            {
                Type valueType = base.ValueType;
                if (valueType != null)
                    return valueType;

                // Rather than returning null as the DGV implementation does, return the DefaultValueType of our owningcolumns
                // this way if the column property changes, we dont have to update the cells.valuetype
                return ((UltraColumnBase)this.OwningColumn).DefaultValueType;
            }
			set
			{
				base.ValueType = value;
			}
		}
		#endregion //ValueType	

		#region GetCellRectInsideBorders
        internal Rectangle GetCellRectInsideBorders()
        {
            // calculates the area within the various border styles
            Rectangle cellBounds = this.DataGridView.GetCellDisplayRectangle( this.ColumnIndex, this.RowIndex, false );
            Rectangle bounds = this.GetBorderWidthsWithoutAdvancedBorderStyle();

            cellBounds.Offset( bounds.X, bounds.Y );
            cellBounds.Width = cellBounds.Width - bounds.Right;
            cellBounds.Height = cellBounds.Height - bounds.Bottom;

            return cellBounds;
        }

        internal Rectangle GetCellRectInsideBorders( Rectangle cellBounds, DataGridViewAdvancedBorderStyle advancedBorderStyle)
        {
            // calculates the area within the various border styles
            Rectangle bounds = this.BorderWidths( advancedBorderStyle );

            cellBounds.Offset( bounds.X, bounds.Y );
            cellBounds.Width = cellBounds.Width - bounds.Right;
            cellBounds.Height = cellBounds.Height - bounds.Bottom;

            return cellBounds;
        }

        private Rectangle GetBorderWidthsWithoutAdvancedBorderStyle()
        {
            // no good way, outside of Cell.BorderWidthsCalculation() to determine the widths 
            // of the various cell border styles, so cut and paste those cacls here

            DataGridViewCellBorderStyle borderStyle = this.DataGridView.CellBorderStyle;
            switch ( borderStyle )
            {
                case DataGridViewCellBorderStyle.Single:
                {
                    return new Rectangle(0, 0, 1, 1);
                }
                case DataGridViewCellBorderStyle.Raised:
                case DataGridViewCellBorderStyle.Sunken:
                {
                    return new Rectangle(1, 1, 1, 1);
                }
                case DataGridViewCellBorderStyle.SingleVertical:
                {
                    return new Rectangle(0, 0, 1, 0);
                }
                case DataGridViewCellBorderStyle.RaisedVertical:
                case DataGridViewCellBorderStyle.SunkenVertical:
                {
                    return new Rectangle(1, 0, 1, 0);
                }
                case DataGridViewCellBorderStyle.SingleHorizontal:
                {
                    return new Rectangle(0, 0, 0, 1);
                }
                case DataGridViewCellBorderStyle.RaisedHorizontal:
                case DataGridViewCellBorderStyle.SunkenHorizontal:
                {
                    return new Rectangle(0, 1, 0, 1);
                }
                default:
                return new Rectangle(0, 0, 0, 0);
            }
        }
        #endregion GetCellRectInsideBorders
       
        #endregion //Properties

        #region Explicitly implmented IDataGridViewEditingCell members
        #region EditingCellFormattedValue

        object IDataGridViewEditingCell.EditingCellFormattedValue
        {
            get 
            {
                return Column.GetFormattedValue( DataGridViewDataErrorContexts.Formatting, this );
            }
            set { Column.FormattedValue = value; }
        }
        #endregion //EditingCellFormattedValue

        #region PrepareEditingCellForEdit

        void IDataGridViewEditingCell.PrepareEditingCellForEdit(bool selectAll)
        {
            Column.PrepareForEdit( selectAll, this );
        }
        #endregion //PrepareEditingCellForEdit

        #region EditingCellValueChanged

        bool IDataGridViewEditingCell.EditingCellValueChanged
        {
            get { return this.valueChanged; }
            set { valueChanged = value; }
        }
        #endregion //EditingCellValueChanged

        #region GetEditingCellFormattedValue

        object IDataGridViewEditingCell.GetEditingCellFormattedValue(DataGridViewDataErrorContexts context)
        {
			// return hte value from inside the editor control
			return Column.GetFormattedValue( context, this );
        }
        #endregion //GetEditingCellFormattedValue
        #endregion //Explicitly implmented IDataGridViewEditingCell members

    }
}
