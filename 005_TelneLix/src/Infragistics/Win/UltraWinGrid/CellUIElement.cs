#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Layout;

#endregion Using directives

namespace Infragistics.Win.UltraWinGrid
{
	#region CellUIElement

	/// <summary>
	/// A UIElement that is part of a UltraGridRow UIElement.  Represents a cell.
	/// </summary>
	/// <remarks>
	///		<p class="body">The <b>CellUIElement</b> represents a cell in an UltraGrid. It is a child element of a <see cref="RowUIElement"/>. Cells in a grid are normally referred to as rows and are accessible off an <see cref="UltraGrid.Rows"/> collection.</p>
	///		<p class="body">It is a non-interactable UIElement, and also reflects the appearance properties of the grid cell it represents. Any changes you make on a cell, for example, set its value or a change to its visual appearance through its Appearance object, will be reflected in the cell UIElement that represents it.</p>
	///		<p class="body">Use the GetUIElement method of the grid cell to get the CellUIElement for a given cell.</p>
	/// </remarks>
    public class CellUIElement : CellUIElementBase
    {

        private MergedCellUIElement mergedCellElem;

        #region Constructors

		/// <summary>
		/// Initializes an instance of the <see cref="CellUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent UIElement.</param>
		/// <remarks>
		/// <p class="body">The constructor creates a CellUIElement based on a UIElement as its parent.</p>
		/// </remarks>
		internal CellUIElement( UIElement parent ) : base( parent )
		{
		}
		
		/// <summary>
		/// Initializes an instance of the <see cref="CellUIElement"/> class with its parent and the column it represents.
		/// </summary>
		/// <param name="parent">The parent UIElement.</param>
		/// <param name="column">The column the element represents.</param>
		/// <remarks>
		/// The constructor creates a CellUIElement based on a UIElement as its parent and a UltraGridColumn object that this element will represent.
		/// </remarks>
        public CellUIElement( UIElement parent, UltraGridColumn column) : base (parent, column)
        {
		}

		#endregion Constructors

		#region GetCellTextHelper
		
		// Does a very similar thing to the GetDisplayText method in the CellUIElementBase 
		// class, just a bit simpler.
		//
		internal string GetCellTextHelper( )
		{
			UltraGridRow gridRow = this.Row;
			UltraGridColumn column = this.Column;

			// Honor the display style.
			//
			if ( CellDisplayStyle.PlainText == this.cellDisplayStyle )
			{
				object cellValue = gridRow.GetCellValue( column );
				
				// If cell value is null or DBNull then display NullTextResolved as the cell text
				//

				if (  null == cellValue || DBNull.Value == cellValue )
					return column.NullTextResolved;
					
				
				return cellValue.ToString( );
			}


			// if cell is not null use the cell text to draw the cell UIElement text
			string strText = gridRow.GetCellText( column );


			if (strText == null)
			{
				// If the cell text is null then display NullTextResolved as the cell text
				//
				return column.NullTextResolved;
			}
			else
				return strText;
		}

		#endregion // GetCellTextHelper

		#region Layout

		internal UltraGridLayout Layout
		{
			get { return this.Column.Layout; }
		}

		#endregion // Layout

        #region DrawForeground

		/// <summary>
		/// Draws the foreground.
		/// </summary>
		/// <param name="drawParams">The draw params.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			// If the drawing should be done by the editor then do that.
			//
			if ( CellDisplayStyle.FullEditorDisplay == cellDisplayStyle )
				return;

			// Use the correct editor owner
			//
			EmbeddableEditorOwnerInfo	ownerInfo = this.Column.EditorOwnerInfo;

			string	strText = this.GetCellTextHelper( );

			System.Drawing.Rectangle adjustedRect = this.RectInsideBorders;

			// Take into account the padding.
			//
			Size padding = new Size();
			ownerInfo.GetPadding((object)this, out padding);

			// Inflate the rect in the negative direction so we account for clip region.
			//
			adjustedRect.Inflate( -padding.Width, -padding.Height );

			// don't use column text alignment because with column style set to edit, text align needs to be set in edit cells.
			// the user may wish to have all columns text right aligned for quantity, dates and amounts for example.

			drawParams.DrawString(adjustedRect, strText,
                ownerInfo.IsMultiLine( this ), ownerInfo.WrapText( this ) );
			
		}
		#endregion //DrawForeground

        #region DrawImageBackground

		/// <summary>
		/// Called when 2In1 style of the column is FullEditor. Draws the column 
		/// grid cell's background image.
		/// </summary>
		/// <param name="drawParams">Parameters to be used in drawing.</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
			// Even if 2in1 style is set to FullEditor, we should honor the CellDisplayStyle.PlainText.
			//
			if ( CellDisplayStyle.FullEditorDisplay != this.cellDisplayStyle )
			{
				base.DrawImageBackground( ref drawParams );
				return;
			}

            if ( !this.Column.IsColumnStyleButton( this.Row ) )
                return;

            if ( drawParams.UsesThemes )
                return;

			base.DrawImageBackground( ref drawParams );
			
        }

        #endregion //DrawImageBackground

		#region DrawBackColor

		/// <summary>
		/// Draws the background color.
		/// </summary>
		/// <param name="drawParams">The draw params.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
			// Even if 2in1 style is set to FullEditor, we should honor the CellDisplayStyle.PlainText.
			//
			if ( CellDisplayStyle.FullEditorDisplay != this.cellDisplayStyle || this.Layout.IsPrintLayout )
            {
                base.DrawBackColor( ref drawParams );
                return;
            }
        }

		#endregion //DrawBackColor

			#region PositionChildElementsHelper

		internal override void PositionChildElementsHelper( UltraGridColumn column, 
			UltraGridRow row, RowScrollRegion rsr, ColScrollRegion csr )
		{
			RowPromptUIElement extractedRowPromptElement;

			this.PositionChildElementsHelperHelper( column, row, rsr, csr, out extractedRowPromptElement );

			// Made row prompt elements stay at the right edge of the row if the row is completely inside
			// the visible row scroll region. This moves row prompts inside the cell area.
			// 
			RowPromptUIElement.AddRowPromptElementHelper( row, this, null, extractedRowPromptElement );
		}

		private void PositionChildElementsHelperHelper( UltraGridColumn column, 
			UltraGridRow row, RowScrollRegion rsr, ColScrollRegion csr, out RowPromptUIElement extractedRowPromptElement )
        {
            // Null out the last used embeddable editor. It is set again below when the
            // image editor is used for the cell.
            //
            embeddableEditorLastUsed = null;

			// Call GetCellIfAllocated instead of Cells so we don't accidently allocate
			// cells for rows that are not visible
			//
            UltraGridCell cell	= row.GetCellIfAllocated( column );						

            EmbeddableUIElementBase embeddableElem = null;
            // Variables used to cache existing child elements of the type needed.
            //
            CellButtonUIElement embeddableButtonElem = null;
            EditButtonUIElement embeddableEditButtonElem = null;
            DataErrorIconUIElement dataErrorIconElement = null;

			extractedRowPromptElement = null;

            if (null != this.childElementsCollection)
            {
                embeddableElem = this.FindEmbeddableUIElement(true);

                if ( this.childElementsCollection.Count > 0 )
                {
					// Get the child elements that are already in the child element collection and
					// remove them from the collection so that they don't get added anywhere else.
					//
					embeddableButtonElem = (CellButtonUIElement)UIElement.ExtractExistingElement(this.childElementsCollection,
						typeof(CellButtonUIElement), true);
					embeddableEditButtonElem = (EditButtonUIElement)UIElement.ExtractExistingElement(this.childElementsCollection,
						typeof(EditButtonUIElement), true);
					dataErrorIconElement = (DataErrorIconUIElement)UIElement.ExtractExistingElement(this.childElementsCollection,
						typeof(DataErrorIconUIElement), true);

					extractedRowPromptElement = (RowPromptUIElement)UIElement.ExtractExistingElement(this.childElementsCollection,
						typeof(RowPromptUIElement), true);

                    this.childElementsCollection.Clear();
                }
            }         			


			UltraGridLayout gridLayout = row.Layout;
			UltraGridBase gridBase = gridLayout.Grid;
			bool isUltraGrid = gridBase is UltraGrid;

            Rectangle adjustedRect = this.RectInsideBorders;			

			bool hasDataError = row.HasDataError( column );

			if ( hasDataError ) 
			{
				PositionDataErrorIcon( column, row, this, base.ChildElements, dataErrorIconElement, ref adjustedRect ); 
			}

			// Resolve the style here and then use it through out this method.
			// 
			ColumnStyle style;

			if ( null == cell || ColumnStyle.Default == cell.Style )
				style = column.Style;
			else
				style = cell.Style;
			
			// Don't display button or edit button elements when the cell has its own editor.
			//
			if ( ColumnStyle.Button == style || ColumnStyle.EditButton == style )
				if ( null != cell && ColumnStyle.Default == cell.Style )
					if ( null != cell.Editor || null != cell.EditorComponent )
						style = ColumnStyle.Default;

			if ( isUltraGrid && ColumnStyle.Button == style 
				&& column.ShouldBtnElementBeCreated( row, rsr, csr ) )
			{
				// Use the button element that was extracted above if available.
				//
				if ( null == embeddableButtonElem )
					embeddableButtonElem = new CellButtonUIElement( this );
				
				embeddableButtonElem.Rect = adjustedRect;
				
				base.ChildElements.Add( embeddableButtonElem );

				//set the display style so that get embeddable editor element works for
				//button style.

				this.cellDisplayStyle = CellDisplayStyle.FullEditorDisplay;
				return;
            }
            else if ( isUltraGrid && ColumnStyle.EditButton == style 
				&& column.Layout.IsDisplayLayout )
			{
				// Use the appearance of the column or cell so we resolve the styles correctly.
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.AllRenderAndCursor;
				this.InitAppearance( ref appData, ref flags );

				if ( column.ShouldBtnElementSpaceBeReserved( row, ref appData, rsr, csr ) )
				{
					Rectangle editButtonRect = adjustedRect;
                    
					// The element can't be wider than SystemInformation.VerticalScrollBarWidth.
					//
					int right = Math.Max( adjustedRect.Left, adjustedRect.Right - SystemInformation.VerticalScrollBarWidth );
					editButtonRect.Width -= right - editButtonRect.X;
					editButtonRect.X = right;

					// Leave the space of the edit button out of the rect for the rest of the cell.
					//
					adjustedRect.Width = editButtonRect.Left - adjustedRect.Left;
					
					//display the edit button
					
					if ( column.ShouldBtnElementBeCreated( row, rsr, csr ) )
					{
						// Use the element that we extracted from the cell element earlier.
						//
						if ( null == embeddableEditButtonElem )
							embeddableEditButtonElem = new EditButtonUIElement( this );
 
						embeddableEditButtonElem.Rect = editButtonRect;
						base.ChildElements.Add( embeddableEditButtonElem );
					}
					else
					{
						EditButtonSpaceHolderUIElement embeddableSpaceHolder = new EditButtonSpaceHolderUIElement( this );
						embeddableSpaceHolder.Rect = editButtonRect;
						base.ChildElements.Add( embeddableSpaceHolder );
					}
				}
			}

			//test for image in cell
			object obj = column.ShouldCheckForImageCellValue ? row.GetCellValue(column) : null;

			if (obj is Image)
			{
                //set the display style so that get embeddable element works for drawing
                //image
                this.cellDisplayStyle = CellDisplayStyle.FullEditorDisplay;                                        

				// Use the column's editor if it is an image renderer, otherwise the 
				// layout's image renderer.
				//
				EmbeddableEditorBase editor = column.GetEditor( row );

				if ( ! ( editor is EmbeddableImageRenderer ) )
					editor = gridLayout.ImageRenderer;

				embeddableEditorLastUsed = editor;
                    
				embeddableElem = editor.GetEmbeddableElement( 
					this, column.EditorOwnerInfo, this, false, false, false, null != embeddableElem && embeddableElem.Editor != editor ? null : embeddableElem );

				embeddableElem.Rect = adjustedRect;
                this.ChildElements.Add( embeddableElem );

				// Just exit here as we should not draw any other elements. Only the image
				// related elements.
				//
				return;
			}	

			embeddableElem = this.GetEmbeddableEditorElementHelper( column, row, rsr, csr, cell, embeddableElem );

			if ( null != embeddableElem )
			{
				embeddableElem.Rect = adjustedRect;
				this.ChildElements.Add( embeddableElem );
			}
        }

		#endregion // PositionChildElementsHelper

		internal static void PositionDataErrorIcon( UltraGridColumn column, UltraGridRow row,
			UIElement parent, UIElementsCollection childElements, DataErrorIconUIElement dataErrorIconElement, ref Rectangle textRect )
		{
			AppearanceData dataErrorIconAppData;
			Image image = row.GetDataErrorImage( column, out dataErrorIconAppData );
			
			// figure out how much horizontal space we want to leave open for the error icon
			int imageSpace = 16;
			
			if ( null != image )
			{
				imageSpace = 4 + (int)
					( image.Width * Math.Min( 1f, 
					( textRect.Height - 4 ) / (float)image.Height ) ); 
				imageSpace = Math.Min( imageSpace, Math.Max( textRect.Width / 3, 16 ) );
				imageSpace = Math.Min( imageSpace, textRect.Width );			
			}

			
			Rectangle dataErrorIconRect = textRect;
		
			// assign fixed width for the icon region
			dataErrorIconRect.Width = imageSpace;
            
			// chop data error image region off the right size of text 
			// region if the image is right aligned.
			//
			if ( HAlign.Right == dataErrorIconAppData.ImageHAlign )
			{
				// just reduce the width of the textRegion
				textRect.Width -= imageSpace;
                
				// pull the icon region over to the right side of the text region
                dataErrorIconRect.X = textRect.Right;
			}
			else
			{
				// since we are overlaying the icon region over the text area
				// we need to shorten the fromer and push it to the right
				//
				textRect.Offset( imageSpace, 0 );
				textRect.Width -= imageSpace;
			}
            
			// if this is the first time in then create a new child element
			//
			if (null == dataErrorIconElement)
				dataErrorIconElement = new DataErrorIconUIElement( parent );
			
			// initialize the icon element's metrics whether it is a 
            // new element or not
			//
			dataErrorIconElement.InitImageAppData( ref dataErrorIconAppData );

			dataErrorIconElement.Rect = dataErrorIconRect;
                            
			childElements.Add( dataErrorIconElement );
		}


		#region SupportsUpDownAdjustmentsFromPoint

		/// <summary>
		/// Comparest the metrics of this cell UIElement against the specified point and allows you determine if the scroll regions contained within
		/// the grid should be adjusted up or down
		/// </summary>
		/// <returns>True if the scroll regions within the grid are out of sync with the metrics of this cell element and point specified.</returns>
		/// <param name="point">The point to use for the comparison</param>
		/// <remarks>
		/// <p class="body">For the CellUIElement, this returns false when the base implementation returns false or when the cell is 
		/// part of a <see cref="MergedCellUIElement"/> and the cell's row is not the last row that the merged cell spans.</p>
		/// </remarks>
		public override bool SupportsUpDownAdjustmentsFromPoint( Point point )
		{
			if ( ! base.SupportsUpDownAdjustmentsFromPoint( point ) )
				return false;

			// Check for merged cells. If the merged cell doesn't end in the row of this cell,
			// then we need to return false.
			//
			MergedCellUIElement mergedCellElement = this.MergedCellElement;
			MergedCell mergedCell = null != mergedCellElement ? mergedCellElement.MergedCell : null;
			if ( null != mergedCell && this.Row != mergedCell.EndRow )
				return false;

			return true;
		}

		#endregion // SupportsUpDownAdjustmentsFromPoint

		#region Merged Cell functionality

		internal void SetMergedCellElement( MergedCellUIElement mergedCellElem )
		{
			this.mergedCellElem = mergedCellElem;
		}
	
		internal MergedCellUIElement MergedCellElement
		{
			get
			{
				if ( null != this.mergedCellElem && this.mergedCellElem.Disposed )
					this.mergedCellElem = null;
				
				return this.mergedCellElem;
			}
		}

		#endregion // Merged Cell functionality

		#region IsElementDrawn

		/// <summary>
		/// Specifies if the element is drawn on the grid.
		/// </summary>
		public override bool IsElementDrawn
		{
			get
			{
				// If the cell is merged then it's not drawn.
				// 
				if ( null != this.MergedCellElement )
					return false;

				return base.IsElementDrawn;
			}
		}

		#endregion // IsElementDrawn
	}
	#endregion //CellUIElement
}
