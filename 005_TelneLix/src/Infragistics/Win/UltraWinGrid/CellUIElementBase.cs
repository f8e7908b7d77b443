using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Base class for the ui elements that represent cells.
	/// </summary>
	public abstract class CellUIElementBase : AdjustableUIElement
	{
		// Embedded editors can be always displayed (CellDisplayStyle.FullEditorDisplay).
		// We pass this through the UI elements tree so we can use it for determining whether an element needs to
		// be recreated when an embeddable editor element is asked for.
		//
		private int cellChildElementsCacheVersion = 0;
		internal bool isMouseOverCell = false;
		internal CellDisplayStyle cellDisplayStyle;
		internal EmbeddableEditorBase embeddableEditorLastUsed = null;

		private UltraGridRow row;
		private UltraGridColumn column;

		// Keeps track of whether the span resize cursor was being shown.
		//
		private bool wasShowingSpanCursor = false;

		// Keep track of whether we fired the CellClick when mouse went down on a merged cell
		// because fireing it again for the same cell causing the element to get disposed
		// (old behavior for merged cells can lead to reentrancy).
		//
		internal bool hasFiredCellClick = false;

		internal abstract void PositionChildElementsHelper( UltraGridColumn column, UltraGridRow row, RowScrollRegion rsr, ColScrollRegion csr );

		internal UIElementBorderStyle borderStyle = UIElementBorderStyle.None;
		private Border3DSide borderSides = Border3DSide.All;

		internal CellUIElementBase( UIElement parent ) : base( parent, true, true )
		{
		}

		public CellUIElementBase( UIElement parent, UltraGridColumn column ) : this( parent )
		{
			this.InitializeCell( column, null );
		}

		/// <summary>
		/// Initializes the CellElement
		/// </summary>
		/// <param name="column"></param>
		/// <param name="row"></param>
		internal void InitializeCell( UltraGridColumn column, UltraGridRow row )
		{
			this.PrimaryContext = column;

			this.row = row;
			this.column = column;

			// Reset the clip region.
			//
			this.clipSelfRect = Rectangle.Empty;
		}

		// Embedded editors can be always displayed (CellDisplayStyle.FullEditorDisplay).
		// We pass this through the UI elements tree so we can use it for determining whether an element needs to
		// be recreated when an embeddable editor element is asked for.
		//
		internal int VerifiedCellChildElementsCacheVersion
		{
			get 
			{
				return this.cellChildElementsCacheVersion;
			}
		}

		/// <summary>
		/// Returns the UltraGridRow that is associated with this CellElement.
		/// </summary>
		public UltraGridRow Row
		{
			get
			{
				if ( null != this.row )
					return this.row;

				return (UltraGridRow)this.Parent.GetContext( typeof( UltraGridRow ) );
			}
		}

		/// <summary>
		/// Returns the UltraGridColumn that is associated with this CellElement.
		/// </summary>
		public UltraGridColumn Column
		{
			get
			{
				return this.column;
			}
		}

		protected override bool DrawsFocusRect
		{
			get
			{
				UltraGridRow targetRow = this.Row;

				// if the row is not the active row it cant have focus
				if ( !targetRow.IsActiveRowInternal )
				{
					return false;
				}

				// don't draw the focus and selection cue if this cell is not active
				UltraGridCell cell = targetRow.GetCellIfAllocated( this.Column );

				if ( null == cell || !cell.IsActiveCell )
				{
					return false;
				}

				// No focus rect for button cells
				if ( this.Column.IsColumnStyleButton( this.Row ))
				{
					return false;
				}

				// if the cell is in edit mode, don't draw the focus rect if
				// we aren't a dropdownlist or if we're open
				IValueList valueList = cell.ValueListResolved;

				if ( cell.IsInEditMode )
				{
					if ( cell.StyleResolved != ColumnStyle.DropDownList || 
						null == valueList || 
						valueList.IsDroppedDown)
					{
						// Do not draw focus rects on cells when in edit mode 
						// unless the cell is a checkbox (checkboxes contain a complex 
						// drawing routine that draws the check, halfcheck, etc along w/ the focus rect).
						if ( ! ( cell.EditorResolved is CheckEditor ) )
							return false;
					}
				}

				RowScrollRegion rsr = this.GetContext( typeof( RowScrollRegion ) ) as RowScrollRegion;
				ColScrollRegion csr = this.GetContext( typeof( ColScrollRegion ) ) as ColScrollRegion;

				return rsr == cell.Layout.Grid.ActiveRowScrollRegion && csr == cell.Layout.Grid.ActiveColScrollRegion;
			}
		}

		/// <summary>
		/// Indicates if there is a cell at the appropriate row/column intersection.
		/// </summary>
		public bool HasCell
		{
			get
			{
				return this.Row.HasCell( this.Column );
			}
		}

		internal bool IsInEditMode
		{
			get
			{
				UltraGridCell cell = null != this.Row ? this.Row.GetCellIfAllocated( this.Column ) : null;

				return null != cell && cell.IsInEditMode && GridUtils.IsElemFromActiveRsrCsr( this );
			}
		}

		/// <summary>
		/// Returns the UltraGridCell that is associated with this CellElement.
		/// </summary>
		public UltraGridCell Cell
		{
			get
			{
				try
				{
					return this.Row.Cells[ this.Column ];
				}
				catch ( Exception )
				{
				}

				return null;
			}
		}

		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			if ( GridUtils.IsObjectOfType( type, typeof( UltraGridCell ) ) )
			{
				// We cant respect the check param here
				// the only type that makes it this far AND
				// calls us w/ no check is a UltraGridRow
				//
				if ( UIElement.IsContextOfType( this.Cell, type ) )
				{
					return this.Cell;
				}
			}

			return base.GetContext( type, checkParentElementContexts );
		}

		protected override bool ContinueDescendantSearch( Type type, object[] contexts )
		{
			if ( contexts != null )
			{
				UltraGridRow row    = this.Row;
				UltraGridColumn column = this.Column;

				for ( int i = 0; i < contexts.Length; i++ )
				{
					object context = contexts[i];

					if ( context == null )
						continue;

					if ( context is UltraGridCell )
					{
						return ((UltraGridCell)context).Row == row &&
							((UltraGridCell)context).Column == column;
					}
					else if ( context is UltraGridColumn )
					{
						return column == (UltraGridColumn)context;
					}
				}
			}

			return true;
		}

		#region FindEmbeddableUIElement

		internal EmbeddableUIElementBase FindEmbeddableUIElement()
		{
			return this.FindEmbeddableUIElement( false );
		}

		internal EmbeddableUIElementBase FindEmbeddableUIElement( bool extract )
		{
			return FindEmbeddableUIElement( this.childElementsCollection, extract );
		}

		internal static EmbeddableUIElementBase FindEmbeddableUIElement( UIElementsCollection childElementsCollection, 
			bool extract )
		{
			if ( null != childElementsCollection )
			{
				int count = childElementsCollection.Count;

				for ( int i = 0; i < count; i++ )
				{
					EmbeddableUIElementBase elem = childElementsCollection[i] as EmbeddableUIElementBase;

					if ( null != elem )
					{
						if ( extract )
						{
							if ( 1 == count )
								childElementsCollection.Clear( );
							else
								childElementsCollection[i] = null;
						}

						return elem;
					}
				}
			}

			return null;
		}

		#endregion // FindEmbeddableUIElement

		// We need clip region for the accessibility support so the accessibility object for cells
		// don't overlap visually any other element. This happens for column headers with border 
		// auto-merging enabled and for summary element that are merged with the previous element.
		// We need to be able to adjust the rectangles of the elements to the easible rectangle
		// while keeping the element rectangle the same so element rectangles are preserved for
		// mouse hit testing purposes and for positioning child elements.
		//
		private Rectangle clipSelfRect = Rectangle.Empty;


		/// <summary>
		/// Returns or sets an additional rectangle by which to clip this UltraGridCellUIElement.
		/// </summary>
		public Rectangle ClipSelfRect
		{
			get
			{
				return this.clipSelfRect;
			}
			set
			{
				this.clipSelfRect = value;
			}
		}

		public override void Offset(int deltaX, int deltaY, bool recursive)
		{
			// Offset clip self rect as well.
			//
			if ( ! this.clipSelfRect.IsEmpty )
				this.clipSelfRect.Offset( deltaX, deltaY );

			base.Offset(deltaX, deltaY, recursive);
		}

		#region OnEmbeddableElementMouseDown

		internal void OnEmbeddableElementMouseDown( object sender, EmbeddableMouseDownEventArgs e )
		{
			// A cell element should not handle the mouse down in row layout design mode.
			if ( this.RowLayoutDesignerElement )
				return;

			UltraGridCell cell = this.Cell;
			UltraGridColumn column = this.Column;
			UltraGridRow row = this.Row;
			if ( null == row || null == column || null == cell )
				return;

			// Keep track of whether we fired the CellClick when mouse went down on a merged cell
			// because fireing it again for the same cell causing the element to get disposed
			// (old behavior for merged cells can lead to reentrancy).
			//
			this.hasFiredCellClick = false;

			// handle ultracombo button presses
			//
			if ( MouseButtons.Left == e.MouseArgs.Button )
			{
				Keys modifierKeys = Control.ModifierKeys;

				// If the Control and/or the Shift key is pressed down, then let the
				// element deal with the message naturally unless the cell is in edit mode.
				//
				if ( ( 0 != ( modifierKeys & Keys.Control ) || 
					   0 != ( modifierKeys & Keys.Shift ) ) )				
				{
					if ( EmbeddableClickEventArgs.EmbeddableElementType.EditorWithButton == e.ElementType )						
					{
						if ( null == cell || ! cell.IsInEditMode )						
							e.EatMessage = false;
					}

					return;
				}

				if ( ( e.IsButton && null != cell.EditorResolved && cell.EditorResolved.SupportsDropDown ) || 
					EmbeddableClickEventArgs.EmbeddableElementType.EditorWithButton == e.ElementType ||
					CellClickAction.Edit == cell.CellClickActionResolved ||
					CellClickAction.EditAndSelectText == cell.CellClickActionResolved ) 
				{
					if ( ! cell.IsInEditMode )
					{
						if ( cell.CanEnterEditMode )
						{								
							cell.SetFocusAndActivate( true, true );

							// Make sure it gets into focus and it is activated
							//
							this.EnsureEditControlFocused( );

							e.EatMessage = true;
						}
						else if ( EmbeddableClickEventArgs.EmbeddableElementType.EditorWithButton == e.ElementType )
						{
							// Since combo editors don't have any buttons, we need
							// to make the combo editor selected and activated when user clicks on its
							// text area.
							//
							bool eatMessage = false;
							if ( Activation.Disabled != cell.ActivationResolved 
								&& null != this.Grid )
							{
								(cell.Layout != null ? cell.Layout.Grid as UltraGrid : null)?.ClearAllSelected();
								cell.SetFocusAndActivate( true, false ); 

								if ( cell.IsActiveCell )
									eatMessage = true;

								// Don't actually notify the parent about the WmMouseDown so
								// that a WmMouseDown wouldn't get routed and the top element wouldn't
								// get a chance to deselect any selections. The above call to clear 
								// selections does that.
								//
								e.NotifyParentElement = false;
							}
							else
							{
								e.NotifyParentElement = true;
							}

							e.EatMessage = eatMessage;
						}

						if ( e.EatMessage && ! e.NotifyParentElement )
						{
							// Fire the OnClick event since we will be eating this
							// WmMouseDown message as a result of which the control
							// wouldn't get WmClick (OnClick) messages.
							//
							this.OnClick();
						}

						return;
					}

					e.EatMessage = true;
				}

				return;
			}
			
			UltraGridCell activeCell = this.Column.Layout.ActiveCell;

			// if this editor has been activated then just make it 
			// get focus and stop the msg
			if ( activeCell == cell && cell.IsInEditMode )
			{
				this.EnsureEditControlFocused( );
				e.EatMessage = true;
				return;
			}

			// otherwise, exit the edit mode of the previous cell
			if ( null != activeCell )
				activeCell.ExitEditMode();

			if ( null == activeCell || ! activeCell.IsInEditMode )
				e.NotifyParentElement = true;
		}
		#endregion //OnEmbeddableElementMouseDown

		
		#region PositionImageElement

		internal static void PositionImageElement( Image image, ImageUIElement imageElem, Rectangle workRect,
			HAlign hAlign, VAlign vAlign )
		{
			Size imageSize = image.Size;
				
			// Only positions image if image and rectangle both have a size greater than zero.
			//
			if ( imageSize.Height <= 0 || imageSize.Width <= 0 ||
					workRect.Height <= 0 || workRect.Width <= 0 )
				return;

			if ( workRect.Height > 4 && workRect.Width > 4 )
				workRect.Inflate( -1, -1 );

			// Make sure the button images don't go beyond the boundaries of the rectangle.
			//
			double widthPercent = (double)workRect.Width / (double)imageSize.Width;
			double heiightPercent = (double)workRect.Height / (double)imageSize.Height;

			double minPercentage = Math.Min( widthPercent, heiightPercent );

			// If the percentage is less than 100%, then shrink the image by the percentage.
			//
			if ( minPercentage < 1 )
			{
				imageSize.Width = Math.Max( 1, (int)( minPercentage * imageSize.Width ) );
				imageSize.Height = Math.Max( 1, (int)( minPercentage * imageSize.Height ) );
			}

			// Adjust image according to the horz/vert allignment specified.
			//
			Rectangle imageRect = new Rectangle( workRect.Location, imageSize );					
	
			if ( hAlign == HAlign.Default )
				hAlign = HAlign.Center;

			if ( vAlign == VAlign.Default )
				vAlign = VAlign.Middle;

			DrawUtility.AdjustHAlign( hAlign, ref imageRect, workRect );
			DrawUtility.AdjustVAlign( vAlign, ref imageRect, workRect );

			imageElem.Image = image;
			imageElem.Scaled = true;
			imageElem.Rect = imageRect;		
		}


		#endregion // PositionImageElement

		#region ClipSelf, Region, IntersectInvalidRect, Contains, InternalSetClipSelfRegion

		// If the ClipSelfRect is set, then it should cause clipping.
		//
		protected override bool ClipSelf
		{
			get
			{
				return ! this.clipSelfRect.IsEmpty;
			}
		}

		public override Region Region
		{
			get
			{
				// If the clip rect is empty, then just return the base's clipping region.
				//
				if ( this.clipSelfRect.IsEmpty )
					return base.Region;

				// Otherwise construct the region and return it.
				//
				return new Region( this.clipSelfRect );
			}
		}
		
		// This is for optimization so we don't end up creating a Region object when
		// intersecting the clip self rect with the invalid rect since creating
		// a Region object can be expensive.
		//
		protected override Rectangle IntersectInvalidRect( Rectangle invalidRect )
		{
			return ! this.clipSelfRect.IsEmpty ? Rectangle.Intersect( invalidRect, this.clipSelfRect ) : base.IntersectInvalidRect( invalidRect );
		}

		public override bool Contains(Point point, bool ignoreClipping)
		{
			// Return false if the point is not contained in the ClipSelfRect.
			//
			if ( ! this.clipSelfRect.IsEmpty && ! this.clipSelfRect.Contains( point ) )
				return false;

			return base.Contains( point, ignoreClipping );
		}

		// This lets the grid framework set the ClipSelfRect. Currently there
		// is no public way of setting the ClipSelfRect on an element that will not be
		// overwritten whenever the element positions it's child elements.
		//
		internal void InternalSetClipSelfRegion( Rectangle clipSelfRect )
		{
			this.clipSelfRect = clipSelfRect;
		}

		#endregion // ClipSelf, Region, IntersectInvalidRect, Contains, InternalSetClipSelfRegion

		#region PositionChildElements

		protected override void PositionChildElements()
		{
			UltraGridColumn column	 = this.Column;
			UltraGridRow    row		 = this.Row;

			// Save the cell child elements cache version.
			//
			this.cellChildElementsCacheVersion = column.CellChildElementsCacheVersion;

			RowScrollRegion rsr;
			ColScrollRegion csr;

			RowColRegionIntersectionUIElement rccrElem = (RowColRegionIntersectionUIElement)this.Parent.GetAncestor( typeof( RowColRegionIntersectionUIElement ) );

			if ( null != rccrElem )
			{
				rsr = rccrElem.RowScrollRegion;
				csr = rccrElem.ColScrollRegion;
			}
			else
			{
				rsr = (RowScrollRegion)this.Parent.GetContext( typeof( RowScrollRegion ) );
				csr = (ColScrollRegion)this.Parent.GetContext( typeof( ColScrollRegion ) );
			}

            this.CalcBorderSides( csr );

			// call the abstract PositionChildElementsHelper which will do nothing 
			// more than call this CellElement's CalcRect so that we can cache info
			// like the borderstyle that might be re-used by the FormatUIElements below			
			this.PositionChildElementsHelper( column, row, rsr, csr );

			// If tooltips are to be shown for the cell, then assign a tooltip item that
			// computes the tooltip when the element gets asked for it.
			// 
			ToolTipItem = TipStyle.Show == row.BandInternal.TipStyleCellResolved( row, column )
				? CellElementToolTipItem.VALUE : null;
		}

		#endregion //PositionChildElements

		#region GetEmbeddableEditorElementHelper

		internal EmbeddableUIElementBase GetEmbeddableEditorElementHelper( UltraGridColumn column, UltraGridRow row,
			RowScrollRegion rsr, ColScrollRegion csr, UltraGridCell cell,
			EmbeddableUIElementBase embeddableUIElement )
		{
			UltraGridLayout layout = row.Layout;
			UltraGridBase gridControl = layout.Grid;
			bool isUltraGrid = gridControl is UltraGrid;

			bool isActiveCell = null != cell && cell.IsActiveCell;

			// Supply info to help the element assign its location and its state.
			// 
			RowScrollRegion activeRsr = layout.ActiveRowScrollRegion;
			ColScrollRegion activeCsr = layout.ActiveColScrollRegion;
                   
			// Get the cell display style.
			//
			this.cellDisplayStyle = row.IsFilterRow ? CellDisplayStyle.PlainText : column.GetCellDisplayStyleResolved( cell );

			// Now, the active cell could be in edit mode in a scrollregion
			// while this cell is somewhere off in the same column w/ no edit.
			// If we're in that situation, we just want to ignore the cell
			// unless it's stale...
			if ( CellDisplayStyle.FullEditorDisplay != this.cellDisplayStyle )
			{
				if ( null == cell || ( false == cell.IsInEditMode && 
					cell != layout.CellGoingIntoEditMode ) || rsr != activeRsr || csr != activeCsr )
				{
					return null;
				}
			}
	
			EmbeddableEditorBase embeddableEditor = column.GetEditor( row );

			this.embeddableEditorLastUsed = embeddableEditor;
						
			if ( null != embeddableEditor )
			{
				bool showElements = false;
				bool showButtons = false;

				if ( isUltraGrid && ! gridControl.DesignMode )
				{
					// If its the active cell, and its scroll regions match
					// up w/ the active cells (it's visible and active), then check
					// the display style to determine whether or not to show
					// the buton images.
					//
					if ( isActiveCell && csr == activeCsr && rsr == activeRsr )
					{
						if ( ButtonDisplayStyle.Always == column.ButtonDisplayStyle )
						{
							showElements = true;
							showButtons = true;
						}
						else if ( cell.IsInEditMode || cell.CanEnterEditMode )
						{
							showElements = cell.CanBeModified;
							showButtons = showElements;
						}
					}
						// If its not the active cell, then check if the ButtonDisplayStyle
						// member to determine if the button should be image should
						// be present.
						//
					else
					{
						switch ( column.ButtonDisplayStyle )
						{
							case ButtonDisplayStyle.OnMouseEnter:
							{
								if ( this.isMouseOverCell )
								{
									showElements = true;
									showButtons = true;
								}
								break;
											   
							}
							case ButtonDisplayStyle.Always:
								showElements = true;
								showButtons = true;
								break;
							case ButtonDisplayStyle.OnCellActivate:
							{
								if ( isActiveCell )
								{
									showElements = true;
									showButtons = true;
								}
								break;
							}
							case ButtonDisplayStyle.OnRowActivate:
							{
								if ( row.IsActiveRow )
								{
									showElements = true;
									showButtons = true;
								}
								break;
							}
						}
						
						if ( showElements )
						{
							// We always want to render the button when the ButtonDisplayStyle is Always
							// regardless of whether the cell can enter edit mode.
							//
							if ( ButtonDisplayStyle.Always != column.ButtonDisplayStyle )
								showElements = column.CanCellEnterEditMode( row ) && column.CanBeModified( row );

							showButtons = showElements;
						}
					}
				}

				// Return the element being edited if this cell is the
				// active cell in the edit scroll regions.
				//
				if ( csr == layout.EmbeddableElementBeingEdited_ColScrollRegion &&
					rsr == layout.EmbeddableElementBeingEdited_RowScrollRegion )
				{
					if ( isActiveCell && cell.IsInEditMode )
					{
						if ( null != layout.EmbeddableElementBeingEdited )
						{
							embeddableUIElement = layout.EmbeddableElementBeingEdited;
						}
					}
						// Clear out the embeddableEditorElement if it is the one
						// we stuck away last. This is for the case when the edit
						// cell belongs in the top left pane, and we're simply remeasuring
						// from a scroll of the bottom panes.
						//
					else if ( null != layout.EmbeddableElementBeingEdited && embeddableUIElement == layout.EmbeddableElementBeingEdited )
					{
						// If the editor is not entering the edit mode, 
						// then set the embeddableUIElement to null because we definately don't
						// need that element.
						if ( null == embeddableUIElement.Editor || ! embeddableUIElement.Editor.IsEnteringEditMode )
							embeddableUIElement = null;
					}
				}

				// If the embeddableUIElement's editor is not the same as this cell's
				// editor, then make embeddableUIElement null so that we create a new 
				// child element.
				//
				if ( null != embeddableUIElement && embeddableUIElement.Editor != embeddableEditor )
					embeddableUIElement = null;

				embeddableUIElement = embeddableEditor.GetEmbeddableElement( 
					this, row.GetEditorOwnerInfo( column ), GridEmbeddableEditorOwnerInfoBase.GetOwnerContext( this ), 
					// If showElements is true, then the element *should* be visible
					// (from our code here, we dont know what the editor might do).
					//
					showElements, 
					// Reserve space for the edit elements if either of them is to be shown.
					//
					showElements || showButtons, 
					false,
					embeddableUIElement );    					  
						
				return embeddableUIElement;
			}
			
			return null;
		}

		#endregion // GetEmbeddableEditorElementHelper
		
		#region InitAppearance

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.InternalInitAppearance( ref appearance, ref requestedProps );
		}

		internal void InternalInitAppearance( 
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// We want to init the appearance from the layout's cached cell level appearance
			// even if there are no appearance for the band.
			//
			UltraGridRow row = this.Row;

			bool hotTracking = GridUtils.IsRowHotTracking( this );

			// Use GridUtils.IsHotTracking helper method that takes into account the cached value of the 
			// control.MouseIsOver.
			//
			bool isHotTracking = hotTracking ? GridUtils.IsHotTracking( this, isMouseOverCell ) : false;

			row.Layout.ResolvedCachedCellAppearance( row, this.Column, ref appearance, ref requestedProps, isHotTracking, hotTracking );
		}

		#endregion //InitAppearance

		#region OnBeforeDraw, OnAfterDraw

		// We need to dirty the cached cell appearance data when we are drawing.
		// 
		// ------------------------------------------------------------------
		#region FormulaRowCellElement drawing stuff

		/// <summary>
		/// Called before the Draw() method and allows the element to set an UIElementDrawParams
		/// parameters such as priorities, setting a flag to skip draw for this element, etc.
		/// </summary>
		protected override void OnBeforeDraw( )
		{
			base.OnBeforeDraw( );

			if ( null != this.Column )
				this.Column.Layout.DirtyCachedCellAppearanceData( );
		}

		/// <summary>
		/// Called after the Draw() method to allow the element to perform any post-drawing clean up.
		/// </summary>
		/// <param name="drawParams">
		/// Specifies the drawparams instance that should be used for passing any state information between
		/// OnBeforeDraw, Draw and OnAfterDraw to avoid recreating such objects.
		/// </param>
		protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
		{
			base.OnAfterDraw( ref drawParams );

			if ( null != this.Column )
				this.Column.Layout.DirtyCachedCellAppearanceData( );
		}
		#endregion // FormulaRowCellElement drawing stuff
		// ------------------------------------------------------------------

		#endregion // OnBeforeDraw, OnAfterDraw

		#region BorderStyle, RowCellAreaElement

		// Provides borderstyle information to helper objects
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}
		}


		// This will be more efficient as it will walk up the element tree only once instead of walking
		// the tree for each element to find RowCellAreaUIElement.
		//
		internal RowCellAreaUIElementBase RowCellAreaElement
		{
			get
			{
				RowCellAreaUIElementBase rowCellAreaElem = this.parentElement as RowCellAreaUIElementBase;
				if ( null == rowCellAreaElem )
					rowCellAreaElem = (RowCellAreaUIElementBase)this.Parent.GetAncestor( typeof( RowCellAreaUIElementBase ) );

				return rowCellAreaElem;
			}
		}

		#endregion // BorderStyle, RowCellAreaElement

		#region CalcBorderSides

		private void CalcBorderSides( ColScrollRegion csr )
		{ 			
			// Set the border sides to all by default.
			//
			this.borderSides = Border3DSide.All;

			UltraGridColumn column = this.Column;
			RowCellAreaUIElementBase cellArea  = this.RowCellAreaElement;

			// Initialize borderstyle to the cell area's cell border style.
			//
			this.borderStyle = cellArea.cellBorderStyle;

			if ( ! cellArea.usingFixedHeaders || column.Band.UseRowLayoutResolved )
			{
				this.clipSelfRect = Rectangle.Empty;
			}			

			// If the cell spacing is 0 then go through merging the border refinements.
			//
			if ( 0 == cellArea.cellSpacingResolved )
			{				
				UltraGridBand band = column.Band;
				UltraGridLayout layout = band.Layout;

				if ( layout.CanMergeAdjacentBorders( this.borderStyle ) )
				{
					// If the grid has its band's in row layout mode then merging
					// borders is taken care of by the GridBagLayoutUIElement
					//
					if ( band.UseRowLayoutResolved )
						return;
					if ( layout.CanMergeAdjacentBorders( cellArea.BorderStyle ) )
					{				
						// determine if the left, top border of the rect is the 
						// same as the area rect and if it is, remove the border
						// by eliminating the border from the border sides
						//
						Rectangle cellAreaRect = cellArea.Rect;
						Rectangle cellRect = this.Rect;

						if ( cellAreaRect.Top + 1 == cellRect.Top )
							this.borderSides ^= Border3DSide.Top;

						if ( cellAreaRect.Bottom - 1 == cellRect.Bottom )
							this.borderSides ^= Border3DSide.Bottom;

						if ( cellAreaRect.Left + 1 == cellRect.Left )
							this.borderSides ^= Border3DSide.Left;

						if ( cellAreaRect.Right - 1 == cellRect.Right )
							this.borderSides ^= Border3DSide.Right;
					}
				}
			}
		}

		#endregion //CalcBorderSides

		#region BorderSides

		public override Border3DSide BorderSides
		{ 
			get
			{
				return this.borderSides;
			}
		}

		#endregion //BorderSides

		#region OnMouseUp
		/// <summary>
		/// Called when the hand capture is released.
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instanc containing event data.</param>
		/// <returns>True to stop control message routing.</returns>
		protected override bool OnMouseUp(MouseEventArgs e)
		{
			this.hasFiredCellClick = false;
			return base.OnMouseUp(e);
		}
		#endregion //OnMouseUp

		#region EnsureEditControlFocused

		private void EnsureEditControlFocused( )
		{
			// after we have clicked the button set focus on the embedded edit control
			UltraGrid grid = this.Column.Layout.Grid as UltraGrid;
			UltraGridCell activeCell	= (grid != null ? grid.ActiveCell : null);
			UltraGridCell cell			= (grid == null ? null : this.Cell);						

			// If the active cell is same as this cell,, then set focus on it's embedded edit control
			//
			if ( null != activeCell && activeCell == cell && cell.IsInEditMode && grid.Focused )
			{
				EmbeddableEditorBase editor = this.Column.GetEditor( this.Row );

				if ( null != editor && editor.CanFocus && editor.IsInEditMode )
				{
					try
					{
						editor.Focus();
					}
						// Ignore any exception that occur as a result of not being able to give focus.
						// The control may not have focus at the moment.
						//
					catch
					{
					}
				}
			}
		}
		#endregion //EnsureEditControlFocused

		#region OnClick

		protected override void OnClick( )
		{
			// Keep track of whether we fired the CellClick when mouse went down on a merged cell
			// because fireing it again for the same cell causing the element to get disposed
			// (old behavior for merged cells can lead to reentrancy).
			//
			if ( null != this.Grid && null != this.Cell && ! this.hasFiredCellClick )
			{
				this.hasFiredCellClick = true;
				this.Grid.FireEvent( GridEventIds.ClickCell, new ClickCellEventArgs( this.Cell ) );
			}
		}

		#endregion //OnClick

		#region RowLayoutDesignerElement

		private bool RowLayoutDesignerElement
		{
			get
			{
				DataAreaUIElement dataArea = (DataAreaUIElement)this.GetAncestor( typeof( DataAreaUIElement ) );

				if ( null != dataArea )
					return dataArea.RowLayoutDesignerElement;

				return false;
			}
		}

		#endregion // RowLayoutDesignerElement

		#region OnMouseDown

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// A cell elment should not handle WmMouseDown in row layout design mode
			if ( this.RowLayoutDesignerElement )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
                
            bool flag = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			UltraGridCell cell = this.Cell;
			EmbeddableUIElementBase embeddableUIElement = this.FindEmbeddableUIElement( );

			// Embedded editors handle the mouse down over them themselves.
			//
			if ( null != embeddableUIElement )
			{
				Rectangle embeddableElementRect = embeddableUIElement.Rect;
					
				if ( embeddableElementRect.Contains( e.X, e.Y ) )
                    return flag;
			}
                
			// Start editing using embeddable editor only if the left button is pressed
			// outside of the adjustable area.
			//
			if ( !adjustableArea && e.Button == MouseButtons.Left )
			{
				// If the ctrl key is down, then return false. Pressing the ctrl down doesn't make
				// the cell enter edit mode.
				//
				if ( 0 != ( Control.ModifierKeys & Keys.Control ) )
					return false;

				if ( CellClickAction.Edit == cell.CellClickActionResolved
					|| CellClickAction.EditAndSelectText == cell.CellClickActionResolved )
				{
					cell.SetFocusAndActivate( true, true );
					
					// Make sure it gets into focus and it is activated
					//
					this.EnsureEditControlFocused( );

					return true;
				}
				else
					return false;
			}

			// If we got this far in this method, then set focus on the embedded edit control
			// if this is the active cell in edit mode.
			//
			UltraGridCell activeCell = this.Column.Layout.ActiveCell;
				
			if ( activeCell == cell && cell.IsInEditMode )
			{
				// after we have clicked the button set focus on the embedded edit control
				//
				EnsureEditControlFocused( );
			}
				// otherwise, exit the edit mode of the previous cell
			else if ( null != activeCell )
			{
				activeCell.ExitEditMode( );
			}

			return flag;
		}

		#endregion //OnMouseDown
		
		#region Selectable Item
		
		// Substitute the row when appropriate.
		//
        public override Infragistics.Shared.ISelectableItem SelectableItem
		{
			get
			{
				if ( this.Cell.CellClickActionResolved == CellClickAction.RowSelect )
					return this.Row;
				
				return this.Cell;
			}
		}		
		#endregion // Selectable Item
        		
		#region Dispose

		protected override void OnDispose( )
		{
			UltraGridCell cell = null != this.Row && null != this.Column && !this.Column.Disposed
				? this.Row.GetCellIfAllocated( this.Column )
				: null;

			if ( null != cell && cell.IsInEditMode )
			{
                // Check Disposed as well since the layout may be disposed.
				if ( null != cell.Layout && ! cell.Layout.Disposed )
                    cell.ExitEditMode( false, true );
			}

            base.OnDispose( );
		}
		#endregion // Dispose
		
		#region Adjustable

		/// <summary>
		/// Indicates if this element can be adjusted either thru dragging or double click.
		/// </summary>
		public override bool Adjustable
		{
			get
			{
				UltraGridBand band = null != this.Row ? this.Row.Band : null;

				if ( null != band && null != this.Column && band.UseRowLayoutResolved )
					return RowLayoutSizing.None != this.Column.RowLayoutColumnInfo.AllowCellSizingResolved;
				else if ( null != band && null != this.Column )
				{
					// ColumnSizingArea.EntireColumn indicates that either headers area or the cells area.
					// 
					return 
						ColumnSizingArea.CellsOnly == band.ColumnSizingAreaResolved
						|| ColumnSizingArea.EntireColumn == band.ColumnSizingAreaResolved;
				}

				return false;
			}
		}

		#endregion //Adjustable

		#region ApplyAdjustment

		/// <summary>
		/// Apply resizing adjustment by the specified delta.
		/// </summary>
		/// <param name="delta"></param>
		public override void ApplyAdjustment(Point delta)
		{
			if ( ! this.Adjustable )
				return;

			UltraGridBand band = this.Column.Band;
			UltraGridLayout layout = band.Layout;

			if ( null != layout.ActiveCell && layout.ActiveCell.IsInEditMode )
			{
				layout.ActiveCell.ExitEditMode( );

				// If edit was cancelled, then the isInEditMode should return false.
				//
				if ( null != layout.ActiveCell && layout.ActiveCell.IsInEditMode )
					return;
			}
            
			if ( band.UseRowLayoutResolved )
			{
				// If a span drag is in progress, end it.
				//
				if ( null != this.Grid && null != this.Grid.gridBagLayoutDragStrategy )
				{
					Point pt = this.Grid.EditorContainerControl.PointToClient( Control.MousePosition );
					
					this.Grid.DragSpanEnd( pt, this, this.Column.Header, this.Column );
				}
				else
                    band.ResizeLayoutItem( this, this.Column, this.GetLayoutContainerSize( ), delta ); 
				
				return;
			}

            HeaderUIElement.ApplyAdjustmentNonRowLayoutMode( this.Column.Header, this.Column.Header.Extent + delta.X );                
		}

		#endregion //ApplyAdjustment

		#region GetAdjustmentRange

		/// <summary>
		/// Called prior to resizing the element so that it can specify correct min and max values (in pixels)
		/// that the element should get adjusted to. Active through the UIElementAdjustmentRangeParams structure
		/// that is passed in. Setting the maxDeltaLeft to 0 indicates that element shouldn't be squeezed/compressed
		/// to the left of the current position, setting it to -15 indicates that as much of the 15 pixels (and no
		/// more) should be used to resize the element to the left (0 to -15). 
		/// </summary>
		/// <param name="point">The position of the mouse at the time that the adjustment is about to start.</param>
		/// <param name="range">Structure specifying what range (in pixels to adjust left and right).</param>
		public override void GetAdjustmentRange(Point point, out Infragistics.Win.UIElementAdjustmentRangeParams range) 
		{
			base.GetAdjustmentRange( point, out range );

			UltraGridBand band = this.Row.Band;

			if ( null == band )
				return;

			Rectangle bounds = this.Rect;
			bounds.Inflate( band.CellSpacingResolved, band.CellSpacingResolved );
            
			UIElement rccrElem = this.GetAncestor( typeof( RowColRegionIntersectionUIElement ) );
			Rectangle rsr = null == rccrElem ? this.Grid.GridClientAreaRectangle : rccrElem.Rect;

			// This is the workarea for the current target element (the one that we're trying to
			// display the adjustment bar for).
			//
			Rectangle targetWorkArea = new Rectangle( bounds.Right - 1, bounds.Top + bounds.Width / 2, 1, 1 );
			targetWorkArea = this.Control.RectangleToScreen( targetWorkArea );
			targetWorkArea = GetDeskTopWorkArea( targetWorkArea );

			int deltaMinHoriz = 0;
			int deltaMaxHoriz = 0;
			int deltaMinVert = 0;
			int deltaMaxVert = 0;

			if ( band.UseRowLayoutResolved )
			{
				band.GetLayoutItemResizeRange( this, this.Column, this.GetLayoutContainerSize( ), 
					ref deltaMinHoriz, ref deltaMaxHoriz, 
					ref deltaMinVert, ref deltaMaxVert ); 
			}
			else
			{
				this.Column.Header.GetResizeRange( ref deltaMinHoriz, ref deltaMaxHoriz ); 

				// Account for the difference between the header extent and the column extent.
				//
				int extentAdjustment = this.Column.Header.Extent - this.Column.Extent;
				if ( deltaMinHoriz > extentAdjustment )
					deltaMinHoriz -= extentAdjustment;
				if ( deltaMaxHoriz > extentAdjustment )
					deltaMaxHoriz -= extentAdjustment;
			}

			DataAreaUIElement dataArea    = (DataAreaUIElement)this.GetAncestor( typeof( DataAreaUIElement ) );
			Rectangle baseRect			  = this.ControlElement.Rect;
			Rectangle dataAreaRect		  = null != dataArea 
				? dataArea.RectInsideBorders : this.ControlElement.Rect;
			Rectangle intersectRect		  = Rectangle.Intersect( baseRect, dataAreaRect );

			if ( this.SupportsLeftRightAdjustmentsFromPoint( point ) )
			{
				range.maxDeltaLeft  = Math.Min( 0, bounds.Left + deltaMinHoriz - bounds.Right );

				if ( deltaMaxHoriz > 0 )
					range.maxDeltaRight = Math.Max( 0, Math.Min( ( targetWorkArea.Right - bounds.Right ),
						deltaMaxHoriz - bounds.Width ) );
				else
					range.maxDeltaRight = Math.Max( 0, targetWorkArea.Right - bounds.Right );

				range.leftRightAdjustmentBar.Y = intersectRect.Top;
				range.leftRightAdjustmentBar.Height = intersectRect.Bottom - intersectRect.Top;			
			}

			if ( this.SupportsUpDownAdjustmentsFromPoint( point ) )
			{
				range.maxDeltaUp    = Math.Min( 0, bounds.Top + deltaMinVert - bounds.Bottom );

				if ( deltaMaxVert > 0 )
					range.maxDeltaDown  = Math.Max( 0, Math.Min( deltaMaxVert - bounds.Height,
						rsr.Bottom - bounds.Bottom ) );
				else
					range.maxDeltaDown  = Math.Max( 0, rsr.Bottom - bounds.Bottom );

				range.upDownAdjustmentBar.X = intersectRect.Left;
				range.upDownAdjustmentBar.Width = intersectRect.Right - intersectRect.Left;			
			}
		}

		#endregion //GetAdjustmentRange

		#region SupportsLeftRightAdjustmentsFromPoint

		/// <summary>
		/// Indicates whether the left/right resizing is supported for the specific
		/// mouse position passed in.
		/// </summary>
		/// <param name="point">The coordinates of the mouse.</param>
		/// <returns>Indicates whether a resizing operation can be started at the mouse position specified.</returns>
		public override bool SupportsLeftRightAdjustmentsFromPoint(Point point) 
		{
			if ( ! base.SupportsLeftRightAdjustmentsFromPoint( point ) )
				return false;

			if ( ! this.Adjustable )
				return false;

			UltraGridBand band = this.Row.Band;

			if ( null == band )
				return false;         

			int deltaMinHoriz = 0;
			int deltaMaxHoriz = 0;

			if ( ! band.UseRowLayoutResolved )
			{
				this.Column.Header.GetResizeRange( ref deltaMinHoriz, ref deltaMaxHoriz ); 
			
				if ( 0 == deltaMinHoriz || deltaMinHoriz == deltaMaxHoriz  )
				{
					Rectangle bounds = this.Rect;

					return bounds.Width > deltaMinHoriz;
				}          
        
				return true;
			}

			if ( RowLayoutSizing.Horizontal != this.Column.RowLayoutColumnInfo.AllowCellSizingResolved &&
				RowLayoutSizing.Both != this.Column.RowLayoutColumnInfo.AllowCellSizingResolved )
				return false;

			// Don't start a resize operation in row layout designer mode when the control key is down
			if ( this.RowLayoutDesignerElement && Keys.Control == Control.ModifierKeys )
				return false;

			deltaMinHoriz = 0;
			deltaMaxHoriz = 0;
			int deltaMinVert = 0;
			int deltaMaxVert = 0;

			band.GetLayoutItemResizeRange( this, this.Column, this.GetLayoutContainerSize( ), 
				ref deltaMinHoriz, ref deltaMaxHoriz, 
				ref deltaMinVert, ref deltaMaxVert ); 

			if ( 0 != deltaMaxHoriz && deltaMinHoriz == deltaMaxHoriz )
				return false;

			return true;
		}

		#endregion //SupportsLeftRightAdjustmentsFromPoint

		#region SupportsUpDownAdjustmentsFromPoint

		/// <summary>
		/// Indicates whether the up/down resizing is supported for the specific
		/// mouse position passed in.
		/// </summary>
		/// <param name="point">The coordinates of the mouse.</param>
		/// <returns>Indicates whether a resizing operation can be started at the mouse position specified.</returns>
		public override bool SupportsUpDownAdjustmentsFromPoint(Point point) 
		{
			if ( ! base.SupportsUpDownAdjustmentsFromPoint( point ) )
				return false;

			if ( ! this.Adjustable )
				return false;

			UltraGridBand band = this.Row.Band;

			if ( null == band )
				return false;

			// Vertical resizing is only supported in row layout mode
			//         
			if ( ! band.UseRowLayoutResolved )
				return false;

			if ( RowLayoutSizing.Vertical != this.Column.RowLayoutColumnInfo.AllowCellSizingResolved &&
				RowLayoutSizing.Both != this.Column.RowLayoutColumnInfo.AllowCellSizingResolved ) 
				return false;

			// Don't start a resize operation in row layout designer mode when the control key is down
			if ( this.RowLayoutDesignerElement && Keys.Control == Control.ModifierKeys )
				return false;

			int deltaMinHoriz = 0;
			int deltaMaxHoriz = 0;
			int deltaMinVert = 0;
			int deltaMaxVert = 0;

			band.GetLayoutItemResizeRange( this, this.Column, this.GetLayoutContainerSize( ), 
				ref deltaMinHoriz, ref deltaMaxHoriz, 
				ref deltaMinVert, ref deltaMaxVert ); 

			// When the min and max are not 0 and are equal to each other, then we don't want to allow adjustements
			// for an up/down sizing operation.
			//
			if ( 0 != deltaMaxVert && deltaMinVert == deltaMaxVert )
				return false;

			return true;
		}

		#endregion //SupportsUpDownAdjustmentsFromPoint

		#region GetLayoutContainerSize

		// Row layout stuff.
		//
		private Size GetLayoutContainerSize( )
		{
			RowCellAreaUIElement cellArea = (RowCellAreaUIElement) this.GetAncestor( typeof( RowCellAreaUIElement ) );

			if ( null != cellArea )
				return cellArea.GetLayoutContainerSize( );

			return Size.Empty;
		}

		#endregion // GetLayoutContainerSize

		#region SupportsAutoSizing

		private bool SupportsAutoSizing
		{
			get
			{
				// Don't support auto sizing on card area.
				// 
				if ( null != this.Column && this.Adjustable 
					&& ! this.Column.Band.CardView
					&& ! this.Column.Layout.Grid.DesignMode )
					return ColumnAutoSizeMode.None != this.Column.AutoSizeModeResolved;

				return false;
			}
		}

		#endregion //SupportsAutoSizing

		#region GetAdjustableCursor

		/// <summary>
		/// Returns the cursor that needs to be shown when the specified point lies within this element.
		/// </summary>
		/// <param name="point">Specifies the coordinates of the mouse (in client coordinates) relative to the control.</param>
		/// <returns>The cursor to show at the specified mouse position.</returns>
		public override System.Windows.Forms.Cursor GetAdjustableCursor(System.Drawing.Point point)
		{
            // Allow the cell to show a cursor depending on the mouse position when
            // moving over the cell.
            //
            if (GridUtils.IsControlKeyDown && this.SupportsSpanSizing)
            {
                if (this.SupportsLeftRightSpanSizingFromPoint(point))
                {
                    wasShowingSpanCursor = true;
                    return this.SpanResizeCursorHoriz;
                }                
                else if (this.SupportsUpDownSpanSizingFromPoint(point))
                {
                    wasShowingSpanCursor = true;
                    return this.SpanResizeCursorVert;
                }
            }

            // Keep track of whether we had been showing span cursor or not so we can determine in the future
            // whether we need to reset cursor position.
            //
            wasShowingSpanCursor = false;
			if ( this.SupportsAutoSizing && this.SupportsLeftRightAdjustmentsFromPoint( point ) &&
				! this.SupportsUpDownAdjustmentsFromPoint( point ) )
			{
				Cursor autoSizeCursor = this.Column.Band.Layout.AutoSizeCursor;
				if ( null != autoSizeCursor )
					return autoSizeCursor;
			}

			return base.GetAdjustableCursor( point );
		}

		#endregion //GetAdjustableCursor

		#region OnDoubleClick

		/// <summary>
		/// Called when the mouse is double-clicked and allows the element to take appropriate actions.
		/// </summary>
		/// <param name="adjustableArea">Indicates whether the mouse is over an adjustable area.</param>		
		protected override void OnDoubleClick(bool adjustableArea)
		{            
			UltraGridRow row = this.Row;
			UltraGridBand band = null != row ? row.Band : null;
			bool layoutMode = null != band && band.UseRowLayoutResolved;

			if ( adjustableArea && null != band && 
				this.SupportsAutoSizing && null != this.Control && 
				this.SupportsLeftRightAdjustmentsFromPoint( this.Control.PointToClient( Control.MousePosition ) ) )
			{
				if ( layoutMode )
					band.AutoResizeLayoutItem( this.Column, row.ParentCollection, this.GetLayoutContainerSize( ), this );
				else
					HeaderUIElement.AutoResizeNonRowLayoutMode( this.Column.Header, this );
			}

			if( null != this.Grid && null != this.Cell )
				this.Grid.FireEvent( GridEventIds.DoubleClickCell, new DoubleClickCellEventArgs( this.Cell ) );				

			base.OnDoubleClick(adjustableArea);
		}

		#endregion //OnDoubleClick

		#region IsAccessibleElement

		public override bool IsAccessibleElement
		{
			get 
			{
				RowColRegionIntersectionUIElement rccrElem = this.GetAncestor( typeof( RowColRegionIntersectionUIElement ) ) as RowColRegionIntersectionUIElement;

				if ( null != rccrElem )
				{
					return rccrElem.RowScrollRegion == this.Column.Layout.ActiveRowScrollRegion && 
						rccrElem.ColScrollRegion == this.Column.Layout.ActiveColScrollRegion;
				}
				
				return false;
			}
		}

		#endregion // IsAccessibleElement

		#region AccessibilityInstance

		/// <summary>
		/// Returns the Accessibility object for cells
		/// </summary>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get { return this.Cell.AccessibilityObject; }
		}

		#endregion AccessibilityInstance

        #region Cell Span Sizing

        private UltraGridBand Band
        {
            get { return null != this.Column ? this.Column.Band : null; }
        }

        private UltraGrid Grid
        {
            get 
            { 
                if (null == this.Column || null == this.Column.Layout)
                    return null;

                return this.Column.Layout.Grid as UltraGrid;
            }
        }

        private System.Windows.Forms.Cursor SpanResizeCursorVert
        {
            get
            {
                // Get the grid's vertical span resizing cursor.
                //
                UltraGrid grid = this.Grid;

                if (null == grid)
                    return null;

				return grid.SpanResizeCursorVert;
            }
        }

        private System.Windows.Forms.Cursor SpanResizeCursorHoriz
        {
            get
            {
                // Get the grid's horizontal span resizing cursor.
                //
                UltraGrid grid = this.Grid;

                if (null == grid)
                    return null;

				return grid.SpanResizeCursorHoriz;
            }
        }

        private bool SupportsSpanSizing
        {
            get
            {
                // Make sure the control key is down
                //
                if (!GridUtils.IsControlKeyDown)
                    return false;

                if (!this.Band.UseRowLayoutResolved)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Identifies whether the item supports left-right span sizing from the specified point in client coordinates
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        internal bool SupportsLeftRightSpanSizingFromPoint(Point point)
        {
            if (!base.SupportsLeftRightAdjustmentsFromPoint(point))
                return false;

            if (null == this.Band)
                return false;

			Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing allowSpanSizing = this.Band.AllowRowLayoutCellSpanSizingResolved;
			return ( Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing.AllowAll == allowSpanSizing 
				|| Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing.AllowSpanXChange == allowSpanSizing );
        }

        internal bool SupportsUpDownSpanSizingFromPoint(Point point)
        {
            if (!base.SupportsUpDownAdjustmentsFromPoint(point))
                return false;

            if (null == this.Band)
                return false;

			Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing allowSpanSizing = this.Band.AllowRowLayoutCellSpanSizingResolved;
			return ( Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing.AllowAll == allowSpanSizing 
				|| Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing.AllowSpanYChange == allowSpanSizing );
        }

        internal void OnKeyToggled()
        {
            // Our span cursor (which is dependent on ctrl) may need to change.
            // We'll do this by resetting the current cursor position
            //
            if (null != this.Grid && null != this.Band && this.Band.UseRowLayoutResolved)
            {
                // If the window is not created yet, we don't want to create it because we may be allocating the native
                // window of the parent control which can cause messed up windows z-order and breaks ultragrid tooltips.
                if ( !this.Grid.IsHandleCreated )
                    return;

                Point pt = this.Grid.EditorContainerControl.PointToClient(Control.MousePosition);

                // Don't do anything if we didn't have the resize cursor and don't need it now
                if (this.wasShowingSpanCursor == this.WillShowSpanCursor(pt))
                    return;
            }

            GridUtils.SetCursorPosition(Cursor.Position);
        }

        private bool WillShowSpanCursor(Point point)
        {
            if (GridUtils.IsControlKeyDown && this.SupportsSpanSizing)
            {
                if (this.SupportsLeftRightSpanSizingFromPoint(point) ||
                    this.SupportsUpDownSpanSizingFromPoint(point))
                    return true;
            }

            return false;
        }


        protected override bool DrawAdjustmentBarWhileSizing
        {
            get
            {
                // If we're span sizing a bag layout, we don't want to draw the adjustment
                // bar and we support seamless span sizing between cells.
                //
                if (null != this.Grid && null != this.Grid.gridBagLayoutDragStrategy)
                    return false;

                return base.DrawAdjustmentBarWhileSizing;
            }
        }

		#endregion Cell Span Sizing

        #region CanStartAdjustment

        protected override bool CanStartAdjustment(System.Windows.Forms.MouseEventArgs e)
        {
            // If the cell supports SpanSizing, we'll want to check if we're starting a span resize, and if so
            // let the UltraGrid handle the span resize.
            //
            Point point = new Point(e.X, e.Y);

            if (null != this.Grid && this.SupportsSpanSizing)
            {
                if (
                    this.SupportsLeftRightSpanSizingFromPoint(point) ||
                        this.SupportsUpDownSpanSizingFromPoint(point))
                {
                    // Start the span resize process, which will indicate whether
                    // a resize is allowed or not.
                    //
                    bool adjustingHorizontally = this.SupportsLeftRightAdjustmentsFromPoint(point);
                    bool adjustingVertically = this.SupportsUpDownAdjustmentsFromPoint(point);

                    return this.Grid.StartRowLayoutSpanResizeDrag(this.Column, adjustingHorizontally, adjustingVertically);
                }
            }

            return base.CanStartAdjustment(e);
        }
        #endregion  // CanStartAdjustment

        #region OnNewDeltaX

        protected override void OnNewDeltaX(int newDeltaX)
        {
            if (null != this.Grid && null != this.Grid.gridBagLayoutDragStrategy)
            {
                Point pt = this.Grid.EditorContainerControl.PointToClient(Control.MousePosition);
                this.Grid.DragSpanMove(pt, this, this.Column.Header, this.Column);
            }
            else
            {
                base.OnNewDeltaX(newDeltaX);
            }
        }
        #endregion  // OnNewDeltaX

        #region OnNewDeltaY

        protected override void OnNewDeltaY(int newDeltaY)
        {
            if (null != this.Grid && null != this.Grid.gridBagLayoutDragStrategy)
            {
                Point pt = this.Grid.EditorContainerControl.PointToClient(Control.MousePosition);
                this.Grid.DragSpanMove(pt, this, this.Column.Header, this.Column);
            }
            else
            {
                base.OnNewDeltaY(newDeltaY);
            }
        }
        #endregion  // OnNewDeltaY

        #region OnElementAdjustmentAborted
        public override void OnElementAdjustmentAborted()
        {
            if (null == this.Grid)
                return;

            this.Grid.ResetGridBagLayoutDragStrategy();
        }
		#endregion  // OnElementAdjustmentAborted


        #region OnMouseEnter/OnMouseLeave

		internal void OnMouseEnterLeave( bool enter )
        {
			// Store the state of whether the mouse is over the cell.
			//
			this.isMouseOverCell = enter;

			UltraGridRow row = this.Row;
			UltraGridLayout layout = null != row ? row.Layout : null;
			CellHottrackInvalidationStyle invalidationStyle = null != layout
				? layout.CellHottrackInvalidationStyleResolved
				: CellHottrackInvalidationStyle.Always;

			if ( CellHottrackInvalidationStyle.Never != invalidationStyle )
			{
				if ( CellHottrackInvalidationStyle.Always == invalidationStyle )
					DirtyChildElements();

				if ( null != row && 
					( row.HasRowHotTrackingAppearances || row.HasCellHotTrackingAppearances( this.Column ) ) )
				{
					DirtyChildElements();

					// We need to dirty the target MergedCellUIElement if there is one.
					//
					CellUIElement cellElement = this as CellUIElement;
					MergedCellUIElement mergedCellElem = null != cellElement 
						? cellElement.MergedCellElement : null;
					if (null != mergedCellElem)
						mergedCellElem.DirtyChildElements();
				}
			}
        }

        protected override void OnMouseEnter()
        {
            OnMouseEnterLeave(true);
        }

		private void CellToolTipHelper( ref ToolTipInfo toolTipInfo ) 
		{
			UltraGridRow row = this.Row;
			UltraGridColumn column = this.Column;
			
			UltraGridCell cell = null != row && null != column ? row.GetCellIfAllocated( column  ) : null;

			UltraGridLayout layout = null != row ? row.Layout : null;
			UltraGridBase grid = null != layout ? layout.Grid : null;

			if ( null == row || null == column || null == grid )
				return;

			EmbeddableUIElementBase embeddableElement = this.FindEmbeddableUIElement( );

			EmbeddableEditorBase editor = null;
			EmbeddableEditorOwnerBase editorOwner = null;
			object editorOwnerContext = null;
			string toolTipText = null;
			bool returnDefault = true;

			if ( TipStyle.Hide != column.Band.TipStyleCellResolved( cell ) )
			{
				if ( null == cell || ! cell.IsInEditMode )
				{
					EmbeddableEditorOwnerBase ownerInfo = row.GetEditorOwnerInfo( column );

					if ( null != cell && null != cell.ToolTipTextResolved && cell.ToolTipTextResolved.Length > 0 )
					{
						toolTipText = cell.ToolTipTextResolved;
						returnDefault = false;
					}
					else if ( row is UltraGridFilterRow )
					{
						// Show tooltips from the filter cell.
						//
						UltraGridFilterRow fltRow = (UltraGridFilterRow)row;
						toolTipText = fltRow.GetCellTooltip( this.Column );
					}
					else if ( null != embeddableElement )
					{
						if ( ! embeddableElement.IsDataFullyVisible )
						{
							editor = embeddableElement.Editor;
							editorOwner = embeddableElement.Owner;
							editorOwnerContext = new ToolTipOwnerContext( embeddableElement.OwnerContext );
						}
					}
					else
					{
						// Use the DependentTextUIElement so that the tooltip is in synch
						// with the painting.
						//
						DependentTextUIElement textElem = 
							(DependentTextUIElement)this.GetDescendant( typeof( DependentTextUIElement ) );
						UltraGridBand band = column.Band;
						if ( null != textElem && null != band )
						{
							AppearanceData appData = new AppearanceData( );
							Rectangle cellRect = Rectangle.Empty;
							row.GetCellRect( this.Column, ref cellRect, ref appData );

							Rectangle clipRect = this.ClipRect;
							clipRect.Intersect( textElem.Rect );

							int clipWidth = clipRect.Width;
							int clipHeight = clipRect.Height;
							Rectangle textRect = GetTextSize( textElem );

							if ( ! textRect.IsEmpty )
							{
								// DrawUtility.DrawString adjusts the rect by -1 and always 
								// assumes the text is multi-line.
								//
								textRect.Inflate( -1, -2 );
								textRect.Width = textRect.Width + 1;

								if ( textRect.Left < clipRect.Left || 
									textRect.Right > clipRect.Right ||
									textRect.Width >= clipWidth ||
									textRect.Height > clipHeight )
								{
									toolTipText = textElem.Text;
								} 
							}
						}
						else if ( CellDisplayStyle.FullEditorDisplay != this.cellDisplayStyle )
						{
							// Determine whether the cell text is clipped and if so show the tooltip.
							//
							Size size = Size.Empty;

							AppearanceData appRuntime = new AppearanceData( );										
							AppearancePropFlags propFlags = AppearancePropFlags.FontData |
								AppearancePropFlags.TextVAlign |
								AppearancePropFlags.TextHAlign |
								AppearancePropFlags.TextTrimming |
								AppearancePropFlags.TextOrientation;

							InitAppearance( ref appRuntime, ref propFlags );

							// Create a font variable that will reference the grid's font if 
							// the appearance has no font of its own.
							//
							Font tempFont = grid.Font;

							Font newFont = appRuntime.CreateFont( tempFont );

							if ( null != newFont )
								tempFont = newFont;

							try
							{
								toolTipInfo.Font = tempFont;

								Graphics g = column.Layout.GetCachedGraphics( );
								
								string textToMeasure = this is CellUIElement ? ((CellUIElement)this).GetCellTextHelper( ) : string.Empty;																				

								if ( null != g )
								{
									size = layout.MeasureString( g, textToMeasure,
										tempFont, ( ! ownerInfo.IsMultiLine( this ) ? 0 : this.RectInsideBorders.Width ) );

									// determine if the draw string will clip using the font size
									// 
									Rectangle clipRect = this.ClipRect;
									if ( clipRect.Width < size.Width || clipRect.Height < size.Height )
									{
										toolTipText = textToMeasure;
									}

									column.Layout.ReleaseCachedGraphics( g );
									g = null;
								}
							}
							finally
							{
								// dispose of the font if we created one.
								//
								if ( null != newFont )
									newFont.Dispose( );
							}
						}
					}
				}
			}

			if ( null != editor && null != editorOwner )
			{
				toolTipInfo.Editor = editor;
				toolTipInfo.EditorOwner = editorOwner;
				toolTipInfo.EditorOwnerContext = editorOwnerContext;
			}
			else
			{
				toolTipInfo.ToolTipText = toolTipText;
			}

			#region Set Location and Size

			// If the element has some sort of tooltip, then we we fill in the location
            // and size of the cell ui element
			//
			if ( toolTipInfo.HasToolTip && returnDefault )
			{
				Rectangle rect = this.Control.RectangleToScreen( this.Rect );
				toolTipInfo.Location = rect.Location;
				toolTipInfo.Size = rect.Size;
			}

			#endregion // Set Location and Size 
		}

		// Get the size of the text that will get drawn on screen.
		//
		private Rectangle GetTextSize( DependentTextUIElement textElement )
		{
			UltraGridColumn column = this.Column;
			if ( null != column )
			{
				string text = column.GetCellText( this.Row );
				if ( null == text )
					text = string.Empty;

				if ( text.Length < 1 )
					return Rectangle.Empty;

				AppearanceData appData = new AppearanceData( );
				Rectangle cellRect = Rectangle.Empty;
				this.Row.GetCellRect( this.Column, ref cellRect, ref appData );

				Rectangle rectInsideBorders = textElement.RectInsideBorders;

				if ( rectInsideBorders.IsEmpty )
					return Rectangle.Empty;

				Font font = this.Column.Layout.Grid.Font;
				Font newFont = null;
				if ( appData.HasFontData )
				{
					newFont = appData.CreateFont( font );

					if ( null != newFont )
						font = newFont;
				}

				StringFormatFlags flags = 0;

				// Single line editor do not support any of the other style flags
				//
				if ( ! textElement.MultiLine )
					flags = StringFormatFlags.NoWrap;

				if ( textElement.Vertical )
					flags |= StringFormatFlags.DirectionVertical;

				StringFormat stringformat = new StringFormat( flags );

				switch ( appData.TextHAlign )
				{
					case HAlign.Left:
						stringformat.Alignment = StringAlignment.Near;
						break;
					case HAlign.Center:
						stringformat.Alignment = StringAlignment.Center; 
						break;
					case HAlign.Right:
						stringformat.Alignment = StringAlignment.Far; 
						break;
				}
				switch ( appData.TextVAlign )
				{
					case VAlign.Top:
						stringformat.LineAlignment = StringAlignment.Near; 
						break;
					case VAlign.Middle:
						stringformat.LineAlignment = StringAlignment.Center; 
						break;
					case VAlign.Bottom:
						stringformat.LineAlignment = StringAlignment.Far; 
						break;
				}

				Graphics g = column.Layout.GetCachedGraphics( );
				Size textSize = column.Layout.MeasureString( g, text, font, stringformat );
				column.Layout.ReleaseCachedGraphics( g );
	
				if ( null != newFont )
					newFont.Dispose( );

				// Fill in the size of the element.
				//
				rectInsideBorders.Size = textSize;

				// Do the remaining horizontal alignment.
				//
				switch ( appData.TextHAlign )
				{
					case HAlign.Left:
						rectInsideBorders.Offset( 2, 0 );
						break;
					case HAlign.Center:
					{
						int width = rectInsideBorders.Width;
						int rectWidth = this.Rect.Width;
						rectInsideBorders.X += ( rectWidth - width ) / 2;
					}
						break;
					case HAlign.Right:
					{
						Rectangle rect = this.Rect;
						rectInsideBorders.X = rect.Right - rectInsideBorders.Width - 2;
					}
						break;
				}

				return rectInsideBorders;
			}

			return Rectangle.Empty;
		}
		

		/// <summary>
		/// Called when the mouse leaves the bounding rectangle of the control.
		/// </summary>
		protected override void OnMouseLeave()
		{
		    OnMouseEnterLeave( false );
		}
        #endregion  // OnMouseEnter/OnMouseLeave


        #region InvalidateIfHotTracked
        internal bool InvalidateIfHotTracked()
        {
            if (isMouseOverCell)
            {
                UltraGridRow row = this.Row;
                UltraGridColumn column = this.Column;

                if (null != row && null != column && row.HasCellHotTrackingAppearances(column))
                {
                    this.DirtyChildElements();
                }

                return true;
            }

            return false;
        }
        #endregion InvalidateIfHotTracked

		#region UIRole

		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.Band, StyleUtils.Role.Cell );
			}
		}

        #endregion // UIRole

		#region CanMergeBorderSide

		internal bool CanMergeBorderSide( Border3DSide borderSide )
		{
			UltraGridColumn column = this.column;

			if ( null == column )
				return false;

			UIElementBorderStyle borderStyle = column.Band.BorderStyleCellResolved;
			bool canMergeBorder = column.Layout.CanMergeAdjacentBorders( borderStyle );
			if ( ! canMergeBorder )
				return false;

			return borderSide == ( this.BorderSides & borderSide );
		}

		#endregion // CanMergeBorderSide

		#region GetResolvedClipSelfRect

		internal Rectangle GetResolvedClipSelfRect( )
		{
			Rectangle resolvedClipRect = this.ClipRect;
			Rectangle clipSelfRect = this.ClipSelfRect;

			if ( ! clipSelfRect.IsEmpty )
				resolvedClipRect = Rectangle.Intersect( resolvedClipRect, clipSelfRect );

			RowUIElementBase rowElem = this.GetAncestor( typeof( RowUIElementBase ) ) as RowUIElementBase;

			if ( null != rowElem )
			{
				Rectangle rowResolvedClip = rowElem.GetResolvedClipSelfRect( );
				resolvedClipRect.Intersect( rowResolvedClip );
			}

			return resolvedClipRect;
		}

		#endregion // GetResolvedClipSelfRect

		#region AdjustRectForClipping

		internal Rectangle AdjustRectForClipping( Rectangle rect )
		{
			Rectangle adjustedRect = rect;
			Rectangle resolvedClipRect = this.GetResolvedClipSelfRect( );

			int leftDelta = resolvedClipRect.X - this.Rect.X;
			int topDelta = resolvedClipRect.Y - this.Rect.Y;
			int rightDelta = this.Rect.Right - resolvedClipRect.Right;
			int bottomDelta = this.Rect.Bottom - resolvedClipRect.Bottom;

			int leftBorderMargin = this.CanMergeBorderSide( Border3DSide.Left ) ? 1 : 0;
			int topBorderMargin = this.CanMergeBorderSide( Border3DSide.Top ) ? 1 : 0;

			if ( leftDelta > leftBorderMargin )
			{
				int delta = resolvedClipRect.X - rect.X;
				adjustedRect.X += delta;
				adjustedRect.Width -= delta;
			}

			if ( topDelta > topBorderMargin )
			{
				int delta = resolvedClipRect.Y - rect.Y;
				adjustedRect.Y += delta;
				adjustedRect.Height -= delta;
			}

			if ( rightDelta > 0 )
				adjustedRect.Width -= rect.Right - resolvedClipRect.Right;

			if ( bottomDelta > 0 )
				adjustedRect.Height -= rect.Bottom - resolvedClipRect.Bottom;

			return adjustedRect;
		}

		#endregion // AdjustRectForClipping
        
        #region GetAllCellsFromPosition

        internal UltraGridCell[] GetAllCellsFromPosition(bool right)
        {
            UIElement parent = this.parentElement;

            if (null == parent)
                return null;

            List<UltraGridCell> cells = new List<UltraGridCell>();

            foreach ( UIElement elem in parent.ChildElements )
            {
                if (elem == this || null == elem)
                    continue;

                Rectangle elemRect = elem.Rect;

                // First filter out anything that isn't on the proper side
                //
                bool goodSide = right
                                    ? elemRect.X > this.Rect.X
                                    : elemRect.Right < this.Rect.Right;

                if (!goodSide)
                    continue;

                // The element must vertically overlap this element
                //
                bool goodRange = false;
                if (elemRect.Y < this.Rect.Y && elemRect.Bottom >= this.Rect.Top)
                    goodRange = true;
                else if (elemRect.Y < this.Rect.Bottom && elemRect.Y >= this.Rect.Y)
                    goodRange = true;

                if (!goodRange)
                    continue;

                UltraGridCell cell = elem.GetContext(typeof(UltraGridCell)) as UltraGridCell;
                if (null == cell)
                    continue;

                cells.Add(cell);
            }

            return cells.ToArray();
        }
        #endregion  // GetAllCellsFromPosition


		#region CellElementToolTipItem Nested Class

		private class CellElementToolTipItem : IToolTipItem
		{
			internal static CellElementToolTipItem VALUE = new CellElementToolTipItem( );

			#region IToolTipItem Members

			ToolTipInfo IToolTipItem.GetToolTipInfo( System.Drawing.Point mousePosition, 
				UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault )
			{
				CellUIElementBase cellElement = element as CellUIElementBase;
				if ( null != cellElement )
					cellElement.CellToolTipHelper( ref toolTipInfoDefault );

				toolTipInfoDefault.AutoPopDelay = -1;
				return toolTipInfoDefault;
			}

			#endregion
		}

		#endregion CellElementToolTipItem Nested Class
    }
}
