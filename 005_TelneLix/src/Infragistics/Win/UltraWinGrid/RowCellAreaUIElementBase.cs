using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// This element acts as the main drawing primitive for all Rows in the Row
	/// Scrolling Region. It is inserted between the Row Element and the Child
	/// Element area.
	/// <para /> Derived Classes:
	/// <para /> RowUIElement
	/// <para /> CardRowUIElement
	/// <para /> GroupByRowUIElement
	/// </summary>
	public abstract class RowCellAreaUIElementBase : Infragistics.Win.AdjustableUIElement
	{
		#region Constructor

		/// <summary>
		/// RowCellArea uielement constructor
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public RowCellAreaUIElementBase ( UIElement parent ) 
			: base( parent, false, true )
		{
		}


		#endregion // Constructor

		#region UI Element Management
		/// <summary>
		/// Returns the corresponding Row pointer
		/// </summary>
		public UltraGridRow Row 
		{
			get
			{
				if ( null != this.row )
					return this.row;

				RowUIElementBase rowUIElement = this.parentElement as RowUIElementBase;

				if ( null != rowUIElement )
					return rowUIElement.Row;

				return (UltraGridRow)this.Parent.GetContext( typeof(UltraGridRow) );
			}
		}

		internal bool cellElemsDirty;
		internal int cellSpacingResolved;
		private UltraGridRow row;
		private Infragistics.Win.UIElementBorderStyle borderStyle										= Infragistics.Win.UIElementBorderStyle.None;
		internal Infragistics.Win.UIElementBorderStyle cellBorderStyle									= Infragistics.Win.UIElementBorderStyle.None;
		private Infragistics.Win.UIElementBorderStyle rowBorderStyle									= Infragistics.Win.UIElementBorderStyle.None;

		private int childElementArrayCapacity = 5;

		private UltraGridRow previousRow;
		private bool wasActiveRow;
		private bool wasSelectedRow;
		internal bool usingFixedHeaders = false;

		private bool inFirstCardAreaRow;
		private bool inLastCardAreaCol;

		internal bool mergeableCellBordersBetweenRows;

		#region ClipChildren

		/// <summary>
		/// Overridden since we always want to clip the child elements, i.e. the cell elements,
		/// inside of the row when fixed headers are in use.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				if ( this.usingFixedHeaders )
				    return true;
				
				return base.ClipChildren;
			}
		}

		#endregion //ClipChildren	
    
		#endregion
		
		#region OnClick
		/// <summary>
		/// Called when this element is clicked. Selects this row and makes it active.
		/// </summary>
		protected override void OnClick()
		{
			UltraGrid grid = this.Row.Layout.Grid as UltraGrid;

			// Don't activate the row if the grid doesn't have focus. This is because if this row got
			// activated, it would prevent the grid from getting focus because of the
			// Layout.AllowGotFocus. This would potentially result in a lot of isuses in
			// the grid that require the grid to have focus before we perform any actions.
			//
			if ( grid != null && grid.HasFocus == false )
				return;

			this.Row.Band.Layout.Grid.ActiveRow = this.Row;
		}
		#endregion		

		#region InitCachedInfo
		internal void InitCachedInfo()
		{
			this.row = null;

			UltraGridRow tmpRow = this.Row;

			this.row = tmpRow;

			if (tmpRow == null) return;

			UltraGridBand band = tmpRow.BandInternal;

			this.rowBorderStyle = tmpRow.BorderStyleResolved;

			this.borderStyle = tmpRow.IsCard ? Infragistics.Win.UIElementBorderStyle.None : this.rowBorderStyle;
			
			this.cellBorderStyle = tmpRow.BorderStyleCellResolved;

			this.cellSpacingResolved = band.CellSpacingResolved;	

			this.usingFixedHeaders = band.UseFixedHeaders;
		}
		#endregion //InitCachedInfo

		#region PositionLayoutElements

		private void PositionLayoutElements( bool dirtyCellElems )
		{
			UltraGridRow row = this.Row;
			UltraGridBand band = row.BandInternal;

			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			Rectangle rect = this.Rect;
			RowAutoPreviewUIElement previewElement = null;

			int autoPreviewHeight = row.AutoPreviewEnabled ? row.AutoPreviewHeight : 0;

			if ( autoPreviewHeight > 0 )
			{
				DataAreaUIElement dataAreaElement = (DataAreaUIElement)this.Parent.GetAncestor( typeof( DataAreaUIElement ) );

				if ( null == dataAreaElement || false == dataAreaElement.RowLayoutDesignerElement )
				{
					Rectangle previewArea = new Rectangle( rect.X, rect.Bottom - autoPreviewHeight,
						rect.Width, autoPreviewHeight );

					rect.Height -= autoPreviewHeight;

					if ( band.Layout.CanMergeAdjacentBorders( this.BorderStyle ) )
						rect.Height += 1;

					previewElement = (RowAutoPreviewUIElement)UIElement.ExtractExistingElement( oldElements, typeof( RowAutoPreviewUIElement ), true );

					if ( null == previewElement )
						previewElement = new RowAutoPreviewUIElement( this, previewArea );

					previewElement.Rect = previewArea;
				}
			}

			int rowSelExtent = band.RowSelectorExtent;

			if ( rowSelExtent > 0 )
			{
				if ( band.Layout.CanMergeAdjacentBorders( this.borderStyle ) )
					rowSelExtent -= 1;

				rect.X -= rowSelExtent;
				rect.Width += rowSelExtent;
			}

			if ( row.IsEmptyRow )
			{
				UltraGridEmptyRow emptyRow = (UltraGridEmptyRow)row;
				int beginCellsAt = emptyRow.BeginCellsAt;

				switch ( emptyRow.EmptyRowSettings.Style )
				{
					case EmptyRowStyle.ExtendFirstCell:
					case EmptyRowStyle.PrefixWithEmptyCell:
						beginCellsAt = band.PreRowAreaExtent + rowSelExtent + emptyRow.GroupByRowsHierarchyIndent;
						break;
					case EmptyRowStyle.ExtendRowSelector:
						break;
					case EmptyRowStyle.HideRowSelector:
						beginCellsAt = rowSelExtent;
						break;
				}

				rect.X += beginCellsAt;
				rect.Width -= beginCellsAt;
			}

			if ( this.usingFixedHeaders )
			{
				ColScrollRegion csr = (ColScrollRegion)this.GetContext( typeof( ColScrollRegion ), true );
				if ( csr != null )
				{
					int delta = band.GetFixedHeaders_OriginDelta( csr );
					rect.X -= delta;
					rect.Width += delta;
				}
			}

			Infragistics.Win.Layout.LayoutManagerBase layoutManager = row.LayoutManager;
			LayoutContainerCellArea layoutContainer = band.GetCachedLayoutContainerCellArea();
			layoutContainer.Initialize( band, rect, this, oldElements, this.previousRow == row, dirtyCellElems );
			layoutManager.LayoutContainer( layoutContainer, null );

			if ( null != previewElement )
				this.ChildElements.Add( previewElement );

			//add RowPrompt here
			RowPromptUIElement.AddRowPromptElementHelper( row, this, oldElements, null );

			if ( null != oldElements )
				oldElements.DisposeElements( );
		}

		#endregion // PositionLayoutElements
	
		#region PositionChildElements

		/// <summary>
		/// Positions the child elements (cells) within this RowCellAreaUIElement.
		/// </summary>
		protected override void PositionChildElements( )
		{
			this.InitCachedInfo();

			UltraGridRow row = this.Row;

			// This can be executed while the grid is being disposed or when the band is null.
			if (row == null || row.BandInternal == null)
				return;

			UltraGridBand band = row.BandInternal;

			#region Non-legacy Row Layout

			UltraGridLayout layout = band.Layout;

			// used later on to determine if elements will need
			// to be rendered/resized
			bool dirtyCellElems = this.cellElemsDirty;
			this.cellElemsDirty = false;

			if ( band.UseRowLayoutResolved )
			{
				bool isActiveRow = row.IsActiveRowInternal;
				bool isSelected = row.Selected;

				// if the row positioning layout info in the uielement needs to be generated
				// then call the generate method, otherwise call the recalc positions method.
				//
				if ( ! row.IsCard)
					this.PositionLayoutElements( ( dirtyCellElems ||
												   this.previousRow != row ||
												   this.wasActiveRow != isActiveRow ||
												 ( this.wasSelectedRow != isSelected ) ) );
				else
					this.PositionChildElementsForCard();

				this.previousRow = row;
				this.wasActiveRow = isActiveRow;
				this.wasSelectedRow = isSelected;
				return;
			}
			#endregion // Non-legacy Row Layout

			// if this is a card, call the method that handles division
			// of the row into positions for each element and then return
			//
			if ( row.IsCard )
			{
				this.PositionChildElementsForCard();
				return;
			}

			ColScrollRegion csr = ((RowColRegionIntersectionUIElement)this.GetAncestor( typeof( RowColRegionIntersectionUIElement ) )).ColScrollRegion;
			if ( null == csr )
				return;

			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			// estimate the probable new childElementArrayCapacity
			this.childElementArrayCapacity = 5 + ( oldElements != null ? oldElements.Count : 0 );
			if ( this.childElementArrayCapacity > 100 )
				this.childElementArrayCapacity = 100;

			Rectangle unclippedCellRect = Rectangle.Empty;
			bool colsPositioned = false;
			UltraGridColumn column;
			int rowSelectorExtent = band.RowSelectorExtent;
			bool sameRow = row == this.previousRow;

			this.previousRow = row;

			bool activeRow = row.IsActiveRowInternal;
			// Don't dirty everything if active row status has not changed.
			//
			bool activeRowStatusChanged = dirtyCellElems || this.wasActiveRow != activeRow;

			// If a selected row appearance was set, the resolved appearances of the cells
			// change with the row selection, so the cell ui elements have to be re-generated.
			//
			// ----------------------------------------------------------------------
			if ( !activeRowStatusChanged )
			{
				if ( ( band.HasOverride && band.Override.HasSelectedRowAppearance ) ||
					 ( null != layout && layout.HasOverride && layout.Override.HasSelectedRowAppearance ) )
					activeRowStatusChanged = this.wasSelectedRow != row.Selected;
			}
			// ----------------------------------------------------------------------

			this.wasActiveRow = activeRow;
			this.wasSelectedRow = row.Selected;

			Rectangle activeCellClipRect = this.ClipRect;


			// set the cell spacing, cell border and row border flags. cell spacing improves performance because
			// elements don't have to merge their borders with their neighbor
			//
			bool noSpacingCalcBorders = this.cellSpacingResolved == 0 && 
				layout.CanMergeAdjacentBorders( this.cellBorderStyle );

			this.mergeableCellBordersBetweenRows = this.borderStyle == Infragistics.Win.UIElementBorderStyle.None
					&& this.cellSpacingResolved < 1
					&& layout.CanMergeAdjacentBorders( this.cellBorderStyle );

			CellUIElementBase cellElement = null;
			bool isFixedHeader;
			bool doingFixedHeaders = false;
			int fixedHeadersAreaRight = 0; // area occupied by fixed headers
			Rectangle thisRect = this.Rect;
			List<CellUIElementBase> cells = new List<CellUIElementBase>( );

			VisibleHeadersCollection visHeaders = csr.VisibleHeaders;

			int visHeadersCount = visHeaders.Count;			

			for ( int i = 0; i < visHeadersCount; i++ )
			{
				VisibleHeader visHeader = visHeaders[i];
				HeaderBase header = visHeader.Header;

				if ( null != header )
				{
					if ( header.Band != band )
					{
						// if we've already done our positioning, there is
						// nothing else to set, so break out of this
						if ( colsPositioned )
							break;

						// continue onto the next header until we either find it or
						// we determine that we don't need to fill in the cells
						//
						continue;
					}
						

					colsPositioned = true;					

					// set run time variables
					//
					unclippedCellRect.Y      = thisRect.Top;
					unclippedCellRect.Height = thisRect.Height;
					unclippedCellRect.X      = header.GetOnScreenOrigin( csr, false );
					// Adjust for the row selector extent which occupies width which is 
					// not part of the cell rect.
					//
					unclippedCellRect.Width  = header.Extent - header.RowSelectorExtent;
					

					if ( header.LastItem && layout.AutoFitExtendLastColumn && unclippedCellRect.Right < thisRect.Right )
					{
						unclippedCellRect.Width += thisRect.Right - unclippedCellRect.Right;
					}

					// Adjust the element area to take the preview area
					// into account if visible
					//
					if ( row.AutoPreviewEnabled )						
					{
						unclippedCellRect.Height -= row.AutoPreviewHeight;
					}

					// if the header for this visible header is a
					// group, then add it for each visible child column
					// that is not hidden
					//
					if ( header.IsGroup )
					{
						// retrieve the columns collection
						//
						IEnumerable<UltraGridColumn> columnsCol = header.Group.ColumnsResolved;

						if ( null == columnsCol )
							continue;

						IEnumerator<UltraGridColumn> colEnumerator = columnsCol.GetEnumerator();
						Rectangle tempRect;

						while ( colEnumerator.MoveNext() == true )
						{
							column = colEnumerator.Current;

							// add a UI element for each non-hidden
							// child column
							//
							if ( null != column && !column.HiddenResolved && !LayoutContainerHelper.IsCellHidden(row, column) )
							{								
								tempRect = unclippedCellRect;

								tempRect.X = tempRect.X + column.RelativeOrigin;
								tempRect.Width = tempRect.Width - column.RelativeOrigin;

								if ( header.FirstItem && !column.FirstItem )
									tempRect.X -= rowSelectorExtent;

								if ( column.LastItemInLevel )
									tempRect.Width = unclippedCellRect.Right - tempRect.Left;
								else
									tempRect.Width = column.GetActualWidth();

								if ( noSpacingCalcBorders )
								{
									if ( !header.FirstItem || !column.FirstItemInLevel )
									{
										tempRect.X -= 1;
										tempRect.Width += 1;
									}
								}

								isFixedHeader = false;
								if ( this.usingFixedHeaders )
								{
									isFixedHeader = band.IsHeaderFixed( csr, column.Header );

									// Skip the cells that are completely covered by the fixed headers area.
									if ( !isFixedHeader && tempRect.Right <= fixedHeadersAreaRight )
										continue;
								}

								// Call the helper method that creates a standard cell element and a 
								// merged cell element.
								//
								UIElement uiElem = this.AddElementHelper(
									oldElements, 
									typeof(CellUIElementBase), 
									tempRect, 
									activeCellClipRect, 
									row, 
									column, 
									ref sameRow, 
									activeRowStatusChanged, 
									false );

								cellElement = uiElem as CellUIElementBase;

								if ( this.usingFixedHeaders && null != cellElement )
								{									
									if ( !isFixedHeader && !doingFixedHeaders )
									{
										// when the first non-fixed header is encountered
										// then store the right of the fixed header area
										//
										this.AddFixedCellSeparatorUIElement( oldElements, fixedHeadersAreaRight );

										doingFixedHeaders = true;
									}

									// Collect all the non-fixed cell elements so they can be clipped
									// to the area outside of the fixed headers area later on.
									//
									if ( !isFixedHeader )
										cells.Add( cellElement );

									#region Code that merges adjacent cells

									Rectangle clipRectSelf = Rectangle.Empty;

									Rectangle elemRect = uiElem.Rect;
									if ( elemRect.Left < fixedHeadersAreaRight && ! isFixedHeader )
									{
										clipRectSelf = elemRect;
										clipRectSelf.Width = clipRectSelf.Right - fixedHeadersAreaRight;
										clipRectSelf.X = fixedHeadersAreaRight;

										// Remove empty cell elements that get completely clipped.
										//
										if ( clipRectSelf.Width <= 0 )
										{
											this.ChildElements.Remove( cellElement );
											continue;
										}
									}

									if ( isFixedHeader && ! header.FixOnRightResolved )
										fixedHeadersAreaRight = Math.Max( fixedHeadersAreaRight, cellElement.Rect.Right );

									cellElement.InternalSetClipSelfRegion( clipRectSelf );

									#endregion // Code that merges adjacent cells
								}
							}
						}

						continue;
					}

					column = header.Column;

					// add a UI element for each non-hidden
					// child column
					//										
					if ( !LayoutContainerHelper.IsCellHidden( row, column ) )
					{						
						if ( noSpacingCalcBorders )
						{
							// the base uielement doesn't draw it's left left border if the abut left border
							// flag is true, which we set. we need to do this for cells so that there is
							// no empty space between then when they abut one another.
							//
							if ( ! ( layout.Grid is UltraGrid ) || ! header.FirstItem )
							{
								unclippedCellRect.X -= 1;
								unclippedCellRect.Width += 1;
							}
						}

						isFixedHeader = false;
						if ( this.usingFixedHeaders )
						{
							isFixedHeader = band.IsHeaderFixed( csr, header );

							// Skip the cells that are completely covered by the fixed headers area.
							if ( !isFixedHeader && unclippedCellRect.Right <= fixedHeadersAreaRight )
								continue;
						}

						// Call the helper method that creates a standard cell element and a 
						// merged cell element.
						//
						UIElement uiElement = this.AddElementHelper(
							oldElements, 
							typeof(CellUIElementBase), 
							unclippedCellRect, 
							activeCellClipRect, 
							row, 
							column, 
							ref sameRow, 
							activeRowStatusChanged,
							false );

						cellElement = uiElement as CellUIElementBase;

						if ( this.usingFixedHeaders && null != cellElement )
						{							
							if ( !isFixedHeader && !doingFixedHeaders )
							{
								// when the first non-fixed header is encountered
								// then store the right of the fixed header area
								//
								this.AddFixedCellSeparatorUIElement( oldElements, fixedHeadersAreaRight );
								doingFixedHeaders = true;
							}

							// Collect all the non-fixed cell elements so they can be clipped
							// to the area outside of the fixed headers area later on.
							//
							if ( !isFixedHeader )
								cells.Add( cellElement );

							#region Code that merges adjacent cells

							Rectangle clipRectSelf = Rectangle.Empty;
								
							// If the previous header was the last fixed header that is drawn
							// (which can happen if the fixed header is too large to fit in the
							// fixed header area), then clip this cell such that it only occupies
							// the space dedicated for the non-fixed headers.
							//
							Rectangle uiEleRect = uiElement.Rect;
							if ( uiEleRect.Left < fixedHeadersAreaRight && ! isFixedHeader )
							{
								clipRectSelf = uiEleRect;
								clipRectSelf.Width = clipRectSelf.Right - fixedHeadersAreaRight;
								clipRectSelf.X = fixedHeadersAreaRight;

								// Remove empty cell elements that get completely clipped.
								//
								if ( clipRectSelf.Width <= 0 )
								{
									this.ChildElements.Remove( cellElement );
									continue;
								}
							}

							if ( isFixedHeader && ! header.FixOnRightResolved )
								fixedHeadersAreaRight = Math.Max( fixedHeadersAreaRight, cellElement.Rect.Right );

							cellElement.InternalSetClipSelfRegion( clipRectSelf );

							#endregion // Code that merges adjacent cells
						}							
					}
				}
			}

			if ( this.usingFixedHeaders && ! doingFixedHeaders && fixedHeadersAreaRight > 0 )
			{
				this.AddFixedCellSeparatorUIElement( oldElements, fixedHeadersAreaRight );
				doingFixedHeaders = true;
			}

			// Clip the cell uielements such that they don't overlaps with the fixed header area.
			//
			// ------------------------------------------------------------------------------------
			if ( this.usingFixedHeaders )
			{
				HeaderBase[] rsFixedHeaders = band.GetFixedHeaders( csr, true );
				if ( null != rsFixedHeaders && rsFixedHeaders.Length > 0 )
				{
					int rsFixedHeadersTotalWidth = rsFixedHeaders[0].GetOnScreenOrigin( csr, false );
					this.AddFixedCellSeparatorUIElement( oldElements, rsFixedHeadersTotalWidth );

					for ( int i = 0; i < cells.Count; i++ )
					{
						cellElement = cells[i];
						Rectangle cellClipSelfRect = cellElement.ClipSelfRect;
						if ( cellClipSelfRect.IsEmpty )
							cellClipSelfRect = cellElement.ClipRect;

						if ( cellClipSelfRect.Left > rsFixedHeadersTotalWidth )
						{
							this.ChildElements.Remove( cellElement );
							continue;
						}
						
						int rightSideDelta = cellClipSelfRect.Right - rsFixedHeadersTotalWidth;
						if ( rightSideDelta > 0 )
						{
							cellClipSelfRect.Width -= rightSideDelta;
							cellElement.InternalSetClipSelfRegion( cellClipSelfRect );
						}
					}
				}
			}
			// ------------------------------------------------------------------------------------

			if (row.AutoPreviewEnabled)
			{
				Rectangle rectangle = this.rectValue;
				int rowAutoPreviewHeight = row.AutoPreviewHeight;

				if (rectangle.Height > 0 && rowAutoPreviewHeight > 0)
				{
					int autoPreviewY = rectangle.Bottom - rowAutoPreviewHeight - 1;
					rectangle.Height = rowAutoPreviewHeight + 1;
					rectangle.Y = autoPreviewY;

					if (layout.CanMergeAdjacentBorders(this.BorderStyle))
					{
						rectangle.Y = rectangle.Y - 1;
						rectangle.Height = rectangle.Height + 1;
					}

					this.AddElementHelper(oldElements, 
						typeof(RowAutoPreviewUIElement), 
						rectangle,
						activeCellClipRect,
						row, 
						null, 
						ref sameRow, 
						activeRowStatusChanged, 
						false);
				}
			}

			//add RowPrompt here
			RowPromptUIElement.AddRowPromptElementHelper(row, this, oldElements, null);

			if ( null != oldElements )
				oldElements.DisposeElements( );
		}

		#endregion // Positioning

		#region AddFixedCellSeparatorUIElement

		private void AddFixedCellSeparatorUIElement( Infragistics.Win.UIElementsCollection oldElements, int fixedHeadersAreaRight )
		{
			RowCellAreaUIElementBase.AddFixedCellSeparatorUIElement( this, this.Row.Band, oldElements, fixedHeadersAreaRight );
		}

		internal static void AddFixedCellSeparatorUIElement( UIElement parent, UltraGridBand band, Infragistics.Win.UIElementsCollection oldElements, int fixedHeadersAreaRight )
		{						
			FixedCellSeparatorUIElement fixedSepElement = (FixedCellSeparatorUIElement)UIElement.ExtractExistingElement( oldElements, typeof( FixedCellSeparatorUIElement ), true );

			if ( null == fixedSepElement )
				fixedSepElement = new FixedCellSeparatorUIElement( parent );
			
			fixedSepElement.Initialize( band );

			// Position the fixed cell separator where the band area occupied
			// by non-fixed headers appears to clip the fixed headers area
			//
			Rectangle parentRect = parent.Rect;
			fixedSepElement.Rect = new Rectangle( fixedHeadersAreaRight - 1, parentRect.Y, 1, parentRect.Height );			
			
			parent.ChildElements.Add( fixedSepElement );
		}
		#endregion // AddFixedCellSeparatorUIElement
	
		#region ChildElementArrayCapacity

		/// <summary>
		/// Overridden. Returns the initial child element array capacity which is a hint for the 
		/// UIElementsCollection about the initial capacity of the ChildElements collection.
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			get
			{
				return this.childElementArrayCapacity;
			}
		}
	
		#endregion

		#region AddElementHelper
		internal UIElement AddElementHelper(
			Infragistics.Win.UIElementsCollection oldList,
			System.Type type,
			Rectangle rcElement, 
			Rectangle rcClip,
			UltraGridRow row,
			UltraGridColumn column,
			ref bool sameRow,
			bool activeRowStatusChanged,
			bool rowLayoutMode )
		{
			if ( ! rowLayoutMode )
				row.AdjustCellUIElementRect( this, column, ref rcElement );						

			if ( ! rowLayoutMode && ! rcElement.IntersectsWith( rcClip ) )
				return null;

			UIElement e = null;			
			if ( typeof(CellUIElementBase) == type )
			{
				if ( null == column )
					return null;

				//not allowing cells to adjust headers and borders
				if ( ! rowLayoutMode )
				{
					// remove any header and band row spacing in the column rect
					//
					column.AdjustForRowBorders( ref rcElement );
						
					column.AdjustForCellLevel( ref rcElement, row );
					
					column.AdjustForCellSpacing( ref rcElement );

					// Adjust for cell spacing should happen before the possibly merge adjacent cell border 
					// adjustment.
					//
					if ( this.mergeableCellBordersBetweenRows )
					{
						if ( column.LevelResolved == 0 && row.RowSpacingBeforeResolved < 1
							&& row.RowSpacingAfterResolved < 1)
						{
							rcElement.Y -= 1;
							rcElement.Height += 1;
						}

						// If the cell is within the first group and there is a row selector, then
						// increase the cell width by 1 pixel such that the cell merges into the
						// border of the row selector.
						//
						// --------------------------------------------------------------------
						if ( column.FirstItemInLevel && column.Band.RowSelectorExtent > 0 )
						{
							if ( null == column.GroupResolved || column.GroupResolved.FirstItem )
							{
								rcElement.X -= 1;
								rcElement.Width += 1;
							}
						}
						// --------------------------------------------------------------------
					}
				}

				if( this.usingFixedHeaders )
				{
					Rectangle thisRect = this.Rect;

					if( thisRect.X + 1 == rcElement.X )
					{
						if( !rowLayoutMode || RowLayoutColumnInfo.GetItemInsetsHelper( column ).Left == 0 )
						{
							rcElement.X--;
							rcElement.Width++;
						}
					}
				}

				CellUIElementBase cell = this.GetCellElement( 
					oldList, 
					rcElement,
					row, 
					column, 
					ref sameRow,
					activeRowStatusChanged );

				e = cell;
				e.Enabled = Activation.Disabled != row.GetCellActivationResolved( column );
			}
			else if ( typeof(RowAutoPreviewUIElement) == type )
			{
				
				if ( null == row )
					return null;

				// ensure non-negative dims
				rcElement.Width = Math.Max( rcElement.Right, rcElement.Left + 1 ) - rcElement.X;
				rcElement.Height = Math.Max( rcElement.Bottom, rcElement.Top + 1 ) - rcElement.Y;
																
				
				if ( null == e )
				{											
					e = new RowAutoPreviewUIElement( this, rcElement );
				}
				else
					e.Rect = rcElement;	
					
			}

			if ( null != e )
				this.ChildElements.Add( e );

			return e;

		}

		#endregion //AddElementHelper

		#region GetCellElement
		private CellUIElementBase GetCellElement( 
			Infragistics.Win.UIElementsCollection oldList,
			Rectangle rcElement, 
			UltraGridRow row,
			UltraGridColumn column,
			ref bool sameRow,
			bool activeRowStatusChanged )
		{
			CellUIElementBase cell = null;
			CellUIElementBase current;

			if ( sameRow )
			{
				int oldListCount = oldList.Count;
				if ( null == oldList || oldListCount < 1 )
					sameRow = false;
				else
				{
					for ( int i = 0; i < oldListCount; i++ )
					{
						current = oldList[i] as CellUIElementBase;
						if ( null != current && current.Column == column )
						{
							if ( current.Row != row )
							{
								sameRow = false;
								break;
							}

							cell = current;

							oldList[i] = null;

							break;
						}
					}
				}
			}

			if ( null != cell )
			{
				// If the rect has not changed and the cell element cache has not
				// changed, then don't reposition the cell ui element.
				//
				Rectangle cellRect = cell.Rect;
				if ( ! activeRowStatusChanged 
					 && cellRect.Size == rcElement.Size
					 && cell.VerifiedCellChildElementsCacheVersion == column.CellChildElementsCacheVersion )
					cell.Offset( rcElement.Left - cellRect.Left, rcElement.Top - cellRect.Top, true );
				else
					cell.Rect = rcElement; 
				
				return cell;
			}

			// we need to detect when we have another row
			// and can't keep using the same one
			//
			if ( sameRow )
			{
				int i;
				
				int oldListCount = oldList.Count;
				for( i = oldListCount - 1; i >= 0; i-- )
				{
					current = oldList[i] as CellUIElementBase; 

					// we have found one that will work, so break out of loop
					//
					if ( null != current )
					{
						cell = current;
						oldList[i] = null;
						break;
					}								
				}
			}
			else
			{
				int		cellUIElemIdx = -1;
				int		count = oldList.Count;

				for ( int i = 0; i < count; i ++ )
				{
					current = oldList[i] as CellUIElementBase;
					if ( null != current )
					{
						// Remember the last CellUIElementBase to use it 
						// if no other suitable cell ui element is found.
						//
						cellUIElemIdx = i;
						
						// Prefer the cell ui element associated with the same column so
						// we can potentially avoid re-creating cell ui elements.
						//
						if ( current.Column == column )
						{
							cell = current;
							oldList[i] = null;
							break;
						}
					}
				}

				if ( null == cell && cellUIElemIdx >= 0 )
				{
					cell = oldList[ cellUIElemIdx ] as CellUIElementBase;
					oldList[ cellUIElemIdx ] = null;
				}
				
			}

			if ( null == cell )
				cell = CreateCellUIElement( null );
			
			
			cell.InitializeCell( column, row );

			cell.Rect = rcElement;
			
			return cell;

		}
		#endregion // GetCellElement

		#region CreateCellUIElement

		/// <summary>
		/// abstract method for creating an appropriate cell uielement type for this row uielement type
		/// </summary>
		protected abstract CellUIElementBase CreateCellUIElement( UIElementsCollection oldElems );

		#endregion // CreateCellUIElement

		#region PositionChildElementsForCard

		private void PositionChildElementsForCard()
		{
			UltraGridRow row = this.Row;
			UltraGridBand band = row.Band;

			Infragistics.Win.UIElementsCollection oldCardElements = this.childElementsCollection;
			this.childElementsCollection = null;

			#region Non Legacy Card Row Layout

			if ( band.UseRowLayoutResolved )
			{
				LayoutContainerCardCellArea layoutContainer = band.GetCachedLayoutContainerCardCellArea();
				layoutContainer.Initialize(band, this.Rect, this, oldCardElements); 
				band.RowLayoutManager.LayoutContainer( layoutContainer, null );
			}
			#endregion // Non Legacy Card Row Layout
			else
			{
				bool	noSpacingCalcBorders				= 
					band.CellSpacingResolved == 0 
					&& band.Layout.CanMergeAdjacentBorders( this.cellBorderStyle );

				bool	overlapLeftRightCellBorder;
				if ( !band.Layout.CanMergeAdjacentBorders( this.rowBorderStyle ) )
				{
					if ( row.Band.CardSpacingHorizontal != 0 && row.Band.CardSettings.StyleResolved == CardStyle.Standard )
						overlapLeftRightCellBorder = false;
					else
						overlapLeftRightCellBorder = band.CellSpacingResolved == 0 
							&& row.Layout.CanMergeAdjacentBorders( this.cellBorderStyle );
				}
				else
				{
					overlapLeftRightCellBorder = band.CellSpacingResolved == 0 
						&& row.Layout.CanMergeAdjacentBorders( this.rowBorderStyle );
				}

				bool	overlapBottomCellBorder				= 
						band.CellSpacingResolved == 0 
						&& row.Layout.CanMergeAdjacentBorders( this.rowBorderStyle ) ;

				HeaderBase	lastHeader						= band.GetLastDisplayableCardLabel(Row);

				HeaderBase	header;
				bool		isFirstItem						= true;
				int			headerCaptionsAreaCalcTop		= 0;

				for ( int headerIndex = 0; headerIndex < band.OrderedHeaders.Count; headerIndex++ )
				{
					header = band.OrderedHeaders[ headerIndex ];
					if ( null != header )
					{
						if ( header.Hidden )
							continue;

						if ( header.IsGroup )
						{
							IEnumerable<UltraGridColumn> columns = header.Group.ColumnsResolved;

							if ( columns == null )
								continue;

							IEnumerator<UltraGridColumn> colEnumerator = columns.GetEnumerator();

							while ( colEnumerator.MoveNext() == true )
							{
								UltraGridColumn col = colEnumerator.Current;
								if ( !col.Header.Hidden && col.ShouldCellValueBeDisplayedInCard( this.Row ) )
								{
									Rectangle rcElement	= this.RectInsideBorders;
									rcElement.Y			= this.Rect.Top + headerCaptionsAreaCalcTop;
									rcElement.Height	= col.CardCellHeight;

									headerCaptionsAreaCalcTop += rcElement.Height;

									this.AddCardCellHelper( 
										oldCardElements, 
										rcElement, 
										row, 
										band, 
										col, 
										noSpacingCalcBorders,
										overlapLeftRightCellBorder,
										overlapBottomCellBorder,
										isFirstItem,
										header.Equals(lastHeader),
										false
										);

									isFirstItem = false;
								}						
							}

							continue;
						}


						UltraGridColumn column = header.Column;	
						if ( column.ShouldCellValueBeDisplayedInCard( this.Row ) )
						{
							Rectangle rcElement	= this.RectInsideBorders;
							rcElement.Y			= this.Rect.Top + headerCaptionsAreaCalcTop;
							rcElement.Height	= column.CardCellHeight;

							headerCaptionsAreaCalcTop += rcElement.Height;

							this.AddCardCellHelper( 
								oldCardElements, 
								rcElement, 
								row, 
								band, 
								column, 
								noSpacingCalcBorders,
								overlapLeftRightCellBorder,
								overlapBottomCellBorder,
								isFirstItem,
								header.Equals(lastHeader),
								false
								);

							isFirstItem = false;
						}
					}
				}
			}

			//add RowPrompt here
			RowPromptUIElement.AddRowPromptElementHelper(row, this, oldCardElements, null);

			if ( null != oldCardElements )
				oldCardElements.DisposeElements();
		}
		#endregion	//PositionChildElementsForCard
		
		#region AddCardCellHelper
		internal void AddCardCellHelper(
			UIElementsCollection oldElements,
			Rectangle rcElement, 
			UltraGridRow row,
			UltraGridBand band,
			UltraGridColumn column, 
			bool overlapTopCellBorder,
			bool overlapLeftRightCellBorder,
			bool overlapBottomCellBorder,
			bool isFirstItem,
			bool isLastItem,
			bool rowLayoutMode )
		{
			if (!rowLayoutMode)
				row.AdjustCellUIElementRect(this, column, ref rcElement);

			if ( !rcElement.IntersectsWith( this.rectValue ) )
				return;
			
			if (!rowLayoutMode)
			{
				column.AdjustForCellSpacing( ref rcElement );			
				
				AdjustElementRectForBorderOverlap(
					ref rcElement, 
					row, 
					band, 
					overlapTopCellBorder, 
					overlapLeftRightCellBorder, 
					overlapBottomCellBorder, 
					isFirstItem,
					isLastItem  );
			}

			CellUIElementBase newElement = this.CreateCellUIElement( oldElements );

			newElement.InitializeCell( column, row );

			newElement.Rect = rcElement;

			newElement.Enabled = Activation.Disabled != row.GetCellActivationResolved( column );

			this.ChildElements.Add( newElement );
		}
		#endregion //AddCardCellHelper

		#region AdjustElementRectForBorderOverlap
		private void AdjustElementRectForBorderOverlap(
			ref Rectangle rcElement, 
			UltraGridRow row,
			UltraGridBand band,
			bool overlapTopCellBorder,
			bool overlapLeftRightCellBorder,
			bool overlapBottomCellBorder,
			bool isFirstItem,
			bool isLastItem )
		{
			// optimize toggle calls by checking them once
			//			
			bool canMergeRowBorders = band.Layout.CanMergeAdjacentBorders( this.rowBorderStyle );

			bool canMergeCardAreaBorders = band.Layout.CanMergeAdjacentBorders( band.BorderStyleCardAreaResolved );

			bool canMergeHeaderBorders = band.Layout.CanMergeAdjacentBorders( band.BorderStyleHeaderResolved );

			bool haveCaption = band.CardSettings.ShowCaption;
			bool isMergedCaption = band.CardSettings.StyleResolved == CardStyle.MergedLabels;
			bool inFirstCardAreaRow = this.InFirstCardAreaRow;
			
			if ( overlapTopCellBorder )
			{
				if ( !isFirstItem )
				{
					rcElement.Y -= 1;
					rcElement.Height += 1;
				}
				else if ( !haveCaption )
				{
					if ( !inFirstCardAreaRow ||
						 canMergeRowBorders 
						 || canMergeCardAreaBorders 
						 || ( canMergeHeaderBorders && band.HeaderVisible ) )
					{
						if ( !inFirstCardAreaRow || !band.HeaderVisible || !canMergeHeaderBorders ||
							canMergeRowBorders || canMergeCardAreaBorders || 0 == band.CardSpacingVertical )
						{
							if ( haveCaption || canMergeRowBorders || 0 == band.CardSpacingVertical )
							{
								rcElement.Y -= 1;
								rcElement.Height += 1;
							}
						}
					}
				}
			}

			if ( overlapLeftRightCellBorder )
			{
				if ( isMergedCaption || canMergeHeaderBorders )
				{
					rcElement.X -= 1;
					rcElement.Width += 1;
				}

				if (InLastCardAreaCol)
				{
					if ( canMergeRowBorders || ( canMergeCardAreaBorders && band.CardSpacingHorizontal == 0 ) ) 
					{
						rcElement.Width += 1;
					}
				}
				else if ( canMergeRowBorders )
				{
					rcElement.Width += 1;
				}
				else if ( !isMergedCaption && !canMergeCardAreaBorders && canMergeHeaderBorders && band.CardSpacingHorizontal == 0 )
				{
					rcElement.Width += 1;
				}
			}

			if ( overlapBottomCellBorder && isLastItem )
			{
				rcElement.Height += 1;				
			}
		}
		#endregion //AdjustElementRectForBorderOverlap

		#region InitAppearance
		/// <summary>
		/// Overridden. Called from the DrawBackColor to initialize the appearance.
		/// </summary>
		/// <param name="appearance">The appearance structure to initialize.</param>
		/// <param name="requestedProps">The appearance properties to resolve.</param>
		protected override void InitAppearance( ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps )
		{
			this.Row.ResolveAppearance( ref appearance, ref requestedProps, false, this.IsRowHotTracking);
		}		
		#endregion //InitAppearance

		#region BorderStyle

		/// <summary>
		/// Overridden.
		/// </summary>
		public override UIElementBorderStyle BorderStyle { get 

																															   {
																															   return this.borderStyle;
																															   }
		}

		#endregion //BorderStyle
				
		#region DrawsFocusRect

		/// <summary>
		/// Returns true if the UIElement hooked it.
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				UltraGridRow row = this.Row;

				if ( false == row.IsActiveRowInternal ||
					 null != row.Band.Layout.ActiveCell )
					return false;

				// Check to see if the row scrolling and the col scrolling regions
				// match the ones of the grid's.
				//
				RowScrollRegion rsr = this.GetContext( typeof( RowScrollRegion ) ) as RowScrollRegion;
				ColScrollRegion csr = this.GetContext( typeof( ColScrollRegion ) ) as ColScrollRegion;

				return rsr == row.Layout.Grid.ActiveRowScrollRegion &&
					csr == row.Layout.Grid.ActiveColScrollRegion;
			}
		}
		#endregion // DrawsFocusRect

		#region BorderSides

		/// <summary>
		/// Returns a value from the Border3DSide enumeration indicating which
		/// borders to draw if the element is using a Inset or Ouset border style.
		/// </summary>
		public override Border3DSide BorderSides		{ get { return Border3DSide.All; } }

		#endregion //BorderSides
	
		#region DrawBackColor
		/// <summary>
		/// Overridden.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		protected override void DrawBackColor( ref Infragistics.Win.UIElementDrawParams drawParams )
		{
			if ( this.Row.IsCard )
			{
				Infragistics.Win.Alpha alpha = drawParams.AppearanceData.BackColorAlpha;

				// Exporting draws only if the color was not transparent at all.
				//				
				if ( this.ControlElement != null && this.ControlElement.IsPrint && alpha == Infragistics.Win.Alpha.Transparent )
					alpha = Infragistics.Win.Alpha.UseAlphaLevel;

				if ( Infragistics.Win.Alpha.Transparent == alpha || Infragistics.Win.Alpha.Opaque == alpha )
					return;

				Infragistics.Win.AppearancePropFlags flags = Infragistics.Win.AppearancePropFlags.BackColor;
				Infragistics.Win.AppearanceData ad = new Infragistics.Win.AppearanceData();
				this.Row.ResolveAppearance( ref ad, ref flags, false, this.IsRowHotTracking, true );

				alpha = ad.BackColorAlpha;

				// Exporting draws only if the color was not transparent at all.
				//				
				if ( this.ControlElement != null && this.ControlElement.IsPrint && alpha == Infragistics.Win.Alpha.Transparent )
					alpha = Infragistics.Win.Alpha.UseAlphaLevel;

				if ( Infragistics.Win.Alpha.Transparent == alpha || Infragistics.Win.Alpha.Opaque == alpha )
					return;
			}

			base.DrawBackColor( ref drawParams );
		}
		#endregion //DrawBackColor

		#region IsRowHotTracking

		internal bool IsRowHotTracking
		{
			get
			{
				return GridUtils.IsRowHotTracking( this );
			}
		}

		#endregion // IsRowHotTracking

		#region DrawImageBackground
		/// <summary>
		/// Overridden.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		protected override void DrawImageBackground( ref Infragistics.Win.UIElementDrawParams drawParams )
		{
			if ( this.Row.IsCard )
			{
				Infragistics.Win.Alpha alpha = drawParams.AppearanceData.ImageBackgroundAlpha;
				if ( Infragistics.Win.Alpha.Transparent == alpha || Infragistics.Win.Alpha.Opaque == alpha )
					return;

				Infragistics.Win.AppearancePropFlags flags = Infragistics.Win.AppearancePropFlags.ImageBackground;
				Infragistics.Win.AppearanceData ad = new Infragistics.Win.AppearanceData();
				this.Row.ResolveAppearance( ref ad, ref flags, false, this.IsRowHotTracking, true );

				alpha = ad.ImageBackgroundAlpha;

				if ( Infragistics.Win.Alpha.Transparent == alpha || Infragistics.Win.Alpha.Opaque == alpha )
					return;
			}

			base.DrawImageBackground( ref drawParams );
		}
		#endregion // DrawImageBackground

#region DrawBorders

		/// <summary>
		/// Called to draw the borders of the element. The default behavior pulls the BackColor and border colors out of the given appearance
		/// structure and passes them to the BorderStyle (the current border style) to draw the borders
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		protected override void DrawBorders( ref Infragistics.Win.UIElementDrawParams drawParams )
		{
			// Paint the left border explicity when there are merged cells present because
			// otherwise the MergedCellUIElementBase will eat up the left border.
			// 
			Infragistics.Win.UltraWinGrid.RowUIElementBase rowElem = this.Parent as RowUIElementBase;            
			Region prevClip = null;
			Border3DSide borderDraw = (Border3DSide)0;

            if ( null != rowElem && rowElem.hasMergedCells )
            {
                prevClip = drawParams.Graphics.Clip;
                UIElementsCollection children = this.ChildElements;

				int childrenCount = children.Count;
				for ( int i = 0; i < childrenCount; i++ )
				{
					CellUIElement cellElem = children[i] as CellUIElement;
					MergedCellUIElement mergedCellElem = null == cellElem ? null : cellElem.MergedCellElement;
					
					if ( mergedCellElem != null )
					{
						AppearanceData appearance = new AppearanceData( );					
						Infragistics.Win.AppearancePropFlags flags = AppearancePropFlags.AllRender;
						mergedCellElem.ResolveAppearance( ref appearance,  ref flags );
						
						// If the merged cell is not opaque due to the transparency,
						// then draw the borders underneath it manually without the right border.
						//
						if ( ! GridUtils.IsBackgroundOpaque( ref appearance ) && ! cellElem.IsInEditMode )
						{
							Rectangle clientRect		= this.Rect;
							Rectangle clipRect			= Rectangle.Intersect( clientRect, mergedCellElem.Rect );

							if ( clipRect.X == clientRect.X )
							{
								clipRect.X++;
								clipRect.Width--;
							}
						
							if ( clipRect.Right == clientRect.Right )
								clipRect.Width -= 1;

							List<CellUIElement> mergedCells = mergedCellElem.CellElements;

							if ( clipRect.Y == clientRect.Y )
							{
								CellUIElement prevCellElem = GridUtils.GetPrevItem<CellUIElement>( mergedCells, cellElem );
								if ( cellElem == GridUtils.GetFirstItem<CellUIElement>( mergedCells ) 
									|| ( null != prevCellElem && prevCellElem.IsInEditMode ) )
								{
									clipRect.Y++;
									clipRect.Height--;
								}
							}

							if ( clipRect.Bottom == clientRect.Bottom && cellElem == GridUtils.GetLastItem<CellUIElement>( mergedCells ) )
								clipRect.Height--;

							if ( clipRect.Width > 0 && clipRect.Height > 0 )
							{
								drawParams.Graphics.ExcludeClip( clipRect );
								// If the merged cell's right edge overlaps with the right
								// edge of the row, then draw the right border which the 
								// merged cell element would manually draw for non-merged
								// cells. Since we are using the border style's Draw call.
								//
								if ( clipRect.Right == clientRect.Right || clipRect.Right == clientRect.Right - 1 )
									borderDraw |= Border3DSide.Right;
							}
						}
					}
				}
			}

			base.DrawBorders( ref drawParams );

			if ( null != prevClip )
			{
				drawParams.Graphics.Clip = prevClip;
				prevClip.Dispose( );
			}

			if ( (Border3DSide)0 != borderDraw )
				drawParams.DrawBorders( this.BorderStyle, borderDraw );
		}
		#endregion //DrawBorders

		#region Methods for supporting reordering of bands

		#region Adjustable

		/// <summary>
		/// Overriden. Returns true if the row is not fixed and row sizing is set to free. Otherwise returns false.
		/// </summary>
		public override bool Adjustable
		{
			get
			{
				
				if (this.Row.IsFixedHeight)
					return false;

				if ( this.Row.Band.RowSizingAreaResolved == RowSizingArea.RowSelectorsOnly )
					return false;

				
				return true;
			}
		}
		#endregion // Adjustable

		#region GetAdjustableCursor

		/// <summary>
		/// Returns the cursor to be used for adjustment.
		/// </summary>
		/// <param name="point">The point being tested.</param>
		/// <returns>The cursor to use, or null.</returns>
		public override Cursor GetAdjustableCursor( Point point )
		{
			if ( this.SupportsUpDownAdjustments )
			{
				if ( this.SupportsAutoSizing )
				{
					Cursor cursor = this.Row.Band.Layout.RowAutoSizeCursor;
					if ( null != cursor )
						return cursor;
				}

				return Cursors.SizeNS;
			}

			return null;
		}
		#endregion // GetAdjustableCursor

		#region GetAdjustmentRange

		/// <summary>
		/// Returns information about the amount by which the UIElement can be adjusted in either direction.
		/// </summary>
		/// <param name="point">Element point where the adjustment is attempted (the click point)</param>
		/// <param name="range">An out parameter that is used to return the adjustment range parameters</param>
		public override void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range )
		{
			base.GetAdjustmentRange( point, out range );

			if ( !this.SupportsUpDownAdjustments )
				return;

			// Grab a reference to the row it must be valid to get to this point
			//
			UltraGridRow row = this.Row;
			UltraGridBand band = this.Row.Band;

			if( null == row || null == band )
				return;

			if( band.IsRowSizingFixed )
				return;

            Rectangle dataAreaRect = this.GetAncestor( typeof(DataAreaUIElement) ).Rect;
            Rectangle rowScrollRegionRect = this.GetAncestor( typeof(RowColRegionIntersectionUIElement) ).Rect;

			int minRowHeight = row.MinRowHeight;

			// assume that any delta up is the delta to the minimum and any delta down is the delta to the bottom of the datarea
			//
			Rectangle rect = this.Rect;
			if ( rect.Height > minRowHeight )
				range.maxDeltaUp = -Math.Min( rowScrollRegionRect.Bottom - rect.Top , rect.Height - minRowHeight );
			else
				range.maxDeltaUp = 0;

			range.maxDeltaDown = Math.Max( 0, rowScrollRegionRect.Bottom - rect.Bottom - 1 );

			// set the up down bar to be the full width of the col region when row scrolling
			//
			range.upDownAdjustmentBar.X		= dataAreaRect.Left;
			range.upDownAdjustmentBar.Width	= dataAreaRect.Width;
		}
		#endregion // GetAdjustmentRange

		#region ApplyAdjustment

		/// <summary>
		/// Called to apply the adjustment to the UIElement. The amount of the adjustment is passed in along with the the flags that were returned from the GetAdjustmentRange method.
		/// </summary>
		/// <param name="delta">Amount to move</param>
		public override void ApplyAdjustment( Point delta )
		{
			// Parameters for a vertical drag
			// 
			UltraGridRow row = this.Row;
			if ( 0 != delta.Y )
			{
				// User is vertical dragging the row
				//
				int newHeight = row.BaseHeight + delta.Y ;

				// If the row is being edited, then exit edit mode so the edits can be committed
				// before we resize the row.
				if ( null != this.Row.Layout.ActiveCell && this.Row.Layout.ActiveCell.IsInEditMode )
					this.Row.Layout.ActiveCell.ExitEditMode( );

				// resize the row
				//
				row.Band.ResizeRow( row, newHeight, true );

				RowScrollRegion rsr = (RowScrollRegion)this.Parent.GetContext( typeof( RowScrollRegion ), true );
				if ( null != rsr )
					rsr.ScrollRowIntoView( row );				
			}
		}
		#endregion // ApplyAdjustment

		#endregion // Methods for supporting reordering of bands	

		#region InFirstCardAreaRow / InLastCardAreaCol

		internal bool InFirstCardAreaRow
		{
			get
			{
				return this.inFirstCardAreaRow;
			}
			set
			{
				this.inFirstCardAreaRow = value;
			}
		}

		internal bool InLastCardAreaCol
		{
			get
			{
				return this.inLastCardAreaCol;
			}
			set
			{
				this.inLastCardAreaCol = value;
			}
		}

		#endregion // InFirstCardAreaRow / InLastCardAreaCol

        #region UseMultiCellOperations_Width

        internal Size GetLayoutContainerSize( )
        {
            Rectangle rect = this.Rect;

			UltraGridBand band = this.Row == null ? null : this.Row.Band;
			if (band != null && band.AutoPreviewEnabled)
            {
				UIElement previewElem = this.GetDescendant( typeof(RowAutoPreviewUIElement) );
				if (previewElem != null)
				{
					Rectangle previewRect = previewElem.Rect;

					// Reduce the height by the height of the RowAutoPreviewUIElement
					rect.Height = previewRect.Y - rect.Y;
				}
            }

            if ( this.usingFixedHeaders )
            {
                ColScrollRegion csr = (ColScrollRegion)this.GetContext( typeof( ColScrollRegion ), true );
                if ( csr != null && band != null )
                {
                    int delta = band.GetFixedHeaders_OriginDelta( csr );
                    rect.X -= delta;
                    rect.Width += delta;
                }
            }

            return rect.Size;
        }

        private bool SupportsAutoSizing
        {
            get
            {
                if ( this.Row != null && this.Adjustable )
                {
                    if ( RowSizing.Free != this.Row.Band.RowSizingResolved )
                        return RowSizing.AutoFree == this.Row.Band.RowSizingResolved;
                    
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Overriden. Called when this element was double clicked on.
        /// </summary>
        /// <param name="adjustableArea">True if the double click was in the adjustable area.</param>
        protected override void OnDoubleClick( bool adjustableArea )
        {
            if ( adjustableArea && this.SupportsAutoSizing )
            {
                this.Row.PerformAutoSize( );
                return;
            }

            base.OnDoubleClick( adjustableArea );
        }

        #endregion // UseMultiCellOperations_Width

        #region OnMouseEnter/OnMouseLeave/OnMouseEnterLeave

        internal void OnMouseEnterLeave( bool enter )
        {
            RowCellAreaUIElementBase.OnMouseEnterLeaveHelper( this, enter );
        }

        internal static void OnMouseEnterLeaveHelper( UIElement elem, bool enter )
        {
            RowUIElementBase rowElem = null == elem ? null : (RowUIElementBase)elem.GetAncestor( typeof( RowUIElementBase ) );
            if ( null != rowElem )
            {
                rowElem.isMouseOverSelectorOrCellArea = enter;

            UltraGridRow row = rowElem.Row;
			if ( null != row )
			{
                UIElement hottrackElem = null;
                
                if ( row.HasRowHotTrackingAppearances )
                    hottrackElem = rowElem;
                else if ( row.HasRowSelectorHotTrackingAppearances )
                    hottrackElem = rowElem.GetDescendant( typeof( RowSelectorUIElementBase ) );

                if ( null != hottrackElem )
                {
					CellHottrackInvalidationStyle style = row.Layout.CellHottrackInvalidationStyleResolved;
					if ( CellHottrackInvalidationStyle.Never != style ) 
					{
						if ( hottrackElem is RowUIElementBase )
							row.InvalidateElem( hottrackElem, true );
						else
							hottrackElem.DirtyChildElements( );
					}
				}
			}
            }
        }

        /// <summary>
        /// Overridden. Called when the mouse enters this element.
        /// </summary>
        protected override void OnMouseEnter( )
        {
            this.OnMouseEnterLeave( true );
            base.OnMouseEnter( );
        }

        /// <summary>
        /// Overridden. Called when the mouse leaves this element.
        /// </summary>
        protected override void OnMouseLeave( )
        {
            this.OnMouseEnterLeave( false );
            base.OnMouseLeave( );
        }
        #endregion // OnMouseEnter/OnMouseLeave/OnMouseEnterLeave

        #region Grid

        private UltraGrid Grid
        {
            get
            {
                if ( null == this.Row || null == this.Row.Layout || null == this.Row.Layout.Grid )
                    return null;

                return this.Row.Layout.Grid.ControlForGridDisplay as UltraGrid;
            }
        }

        #endregion // Grid

        #region SupportsSpanSizing

        private bool SupportsSpanSizing
        {
            get 
            {
                // If ctrl isn't being held down, then we don't perform this
                if (!GridUtils.IsControlKeyDown)
                    return false;

                UltraGrid grid = this.Grid;
                if (null == grid)
                    return false;

                return true;
            }
        }

        #endregion // SupportsSpanSizing

        #region GetRowLayoutAreaRect

        internal Rectangle GetRowLayoutAreaRect( )
        {
            UltraGridRow row = this.Row;
            UltraGridBand band = row.BandInternal;
            Rectangle rect = this.Rect;

            if ( row.AutoPreviewEnabled )
            {
                int autoPreviewHeight = row.AutoPreviewHeight;

                if ( autoPreviewHeight > 0 )
                {
                    #region Check For Designer

                    DataAreaUIElement dataAreaElement = (DataAreaUIElement)this.Parent.GetAncestor( typeof( DataAreaUIElement ) );

                    if ( null == dataAreaElement || false == dataAreaElement.RowLayoutDesignerElement )
                    {
                        rect.Height -= autoPreviewHeight;

                        if ( band.Layout.CanMergeAdjacentBorders( this.BorderStyle ) )
                            rect.Height += 1;
                    }

                    #endregion // Check For Designer
                }
            }

            int rowSelExtent = band.RowSelectorExtent;

            if ( rowSelExtent > 0 )
            {
                if ( band.Layout.CanMergeAdjacentBorders( this.borderStyle ) )
                    rowSelExtent -= 1;

                rect.X -= rowSelExtent;
                rect.Width += rowSelExtent;
            }

            if ( this.usingFixedHeaders )
            {
                ColScrollRegion csr = (ColScrollRegion)this.GetContext( typeof( ColScrollRegion ), true );
                if ( csr != null )
                {
                    int delta = band.GetFixedHeaders_OriginDelta( csr );
                    rect.X -= delta;
                    rect.Width += delta;
                }
            }

            rect = LayoutContainerHelper.GetContainerRectHelper( band, rect, band.BorderStyleRowResolved, band.BorderStyleCellResolved );
            return rect;
        }

        #endregion // GetRowLayoutAreaRect
	}

}
