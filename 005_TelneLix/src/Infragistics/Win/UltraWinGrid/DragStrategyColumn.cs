#region Using directives

using System;
using Infragistics.Win;

using Infragistics.Win.UltraWinGrid;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using Infragistics.Shared;

#endregion // Using directives


// Added dropping of columns into the group by box.
//
#region DragStrategyColumn

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Derrived from DragStrategy, holds column header items that can be dragged and dropped.
    /// </summary>
    internal class DragStrategyColumn : DragStrategy 
	{
		#region private vars

		private bool isDraggingGroupByButton;

		#endregion // private vars

		#region constructors

        internal DragStrategyColumn( UltraGridBand band, UltraGrid grid, bool isDraggingGroupByButton )
			:
			base( band, grid )
		{
			this.isDraggingGroupByButton = isDraggingGroupByButton;
		}

		internal DragStrategyColumn( UltraGridBand band, UltraGrid grid )
			: base( band, grid )
		{
		}

		#endregion // constructors

		#region IsDraggingGroupByButton

		internal bool IsDraggingGroupByButton
		{
			get
			{
				return this.isDraggingGroupByButton;
			}
		}

		#endregion // IsDraggingGroupByButton
			
		#region BeginDrag

		internal override bool BeginDrag( HeaderBase header )
		{
			bool dragableCols = true;

			AllowColMoving allowColMoving	= this.band.AllowColMovingResolved;
			if ( AllowColMoving.NotAllowed == allowColMoving && !this.band.Layout.Grid.DesignMode )
			{
				dragableCols = false;
			}
			else if ( AllowColMoving.WithinGroup == allowColMoving )
			{
				this.CreateDragItemsList( header );		
				if ( ! AreAllColsInSameGroup( this.dragItems ) )
				{
					dragableCols = false;
					this.dragItems.Clear();
				}
			}
			else
			{
				this.CreateDragItemsList( header );
			}

			if ( header is ColumnHeader )
			{
				DefaultableBoolean allowGroupBy = header.Column.AllowGroupByResolved;

				if ( this.IsDraggingGroupByButton && DefaultableBoolean.True != allowGroupBy )
					return false;

				if ( DefaultableBoolean.True == allowGroupBy )
				{
					if ( this.IsDraggingGroupByButton || grid.Selected.Columns.Count <= 1 )
					{
						this.CreateDragItemsList( header );	
						dragableCols = true;
					}
				}
			}

			Point p = this.grid.EditorContainerControl.PointToClient( Cursor.Position );
			ColScrollRegionsCollection csrs = this.grid.DisplayLayout.GetColScrollRegions( false );
			this.csr = csrs.GetRegionFromOrigin( p.X );
			this.sameCSR = true;

			return dragableCols;
		}

		#endregion // BeginDrag


		#region GetFirstLastButtonWithBand

		private bool GetFirstLastButtonWithBand( UltraGridBand band, GroupByBoxUIElement groupByBoxElem, 
			out UIElement firstElem, out UIElement lastElem )
		{
			// Get the first GroupByButtonUIElement and GroupByBandLabelUIElement
			// 
			UIElement groupByButtonElementFirst = DragStrategyColumn.GetButtonWithBandHelper( typeof( GroupByButtonUIElement ), 
				band, groupByBoxElem, false );
			UIElement groupByButtonElementLast = DragStrategyColumn.GetButtonWithBandHelper( typeof( GroupByButtonUIElement ), 
				band, groupByBoxElem, true );
			UIElement groupByBandLabelElementFirst = DragStrategyColumn.GetButtonWithBandHelper( typeof( GroupByBandLabelUIElement ), 
				band, groupByBoxElem, false );
			UIElement groupByBandLabelElementLast = DragStrategyColumn.GetButtonWithBandHelper( typeof( GroupByBandLabelUIElement ), 
				band, groupByBoxElem, true );


			firstElem = null;
			if ( null != groupByButtonElementFirst && null != groupByBandLabelElementFirst )
				firstElem = groupByButtonElementFirst.Rect.Left < groupByBandLabelElementFirst.Rect.Left ? groupByButtonElementFirst : groupByBandLabelElementFirst;
			else if ( null != groupByButtonElementFirst )
				firstElem = groupByButtonElementFirst;
			else
				firstElem = groupByBandLabelElementFirst;

			lastElem = null;
			if ( null != groupByButtonElementLast && null != groupByBandLabelElementLast )
				lastElem = groupByButtonElementLast.Rect.Right > groupByBandLabelElementLast.Rect.Right ? groupByButtonElementLast : groupByBandLabelElementLast;
			else if ( null != groupByButtonElementLast )
				lastElem = groupByButtonElementLast;
			else
				lastElem = groupByBandLabelElementFirst;

			// If the band we got the first and last elements for doesn't have any then recursively go
			// up the hierarchy to find existing first and last elements.
			// 
			if ( null == firstElem && null == lastElem
				&& null != band.ParentBand )
				return this.GetFirstLastButtonWithBand( band.ParentBand, groupByBoxElem, out firstElem, out lastElem );

			return null != firstElem && null != lastElem;
		}
		#endregion // GetFirstLastButtonWithBand

		#region GetButtonWithBandHelper

		private static UIElement GetButtonWithBandHelper( Type buttonType, UltraGridBand band, 
			GroupByBoxUIElement groupByBoxElem, bool last )
		{
			int startIndex = last ? groupByBoxElem.ChildElements.Count - 1 : 0;
			int endIndex = last ? 0 : groupByBoxElem.ChildElements.Count - 1;
			int step = last ? -1 : 1;

			for ( int i = startIndex; i <= Math.Max( startIndex, endIndex ) && i >= Math.Min( startIndex, endIndex ); i += step )
			{
				UIElement childElem = groupByBoxElem.ChildElements[i];

				if ( childElem.GetType( ) == buttonType )
				{
					if ( childElem is GroupByBandLabelUIElement )
					{
						if ( band != ((GroupByBandLabelUIElement)childElem).Band )
							continue;

						return childElem;
					}
					else if ( childElem is GroupByButtonUIElement )
					{
						if ( band != ((GroupByButtonUIElement)childElem).Header.Band )
							continue;

						return childElem;
					}
				}
			}

			return null;
		}
		#endregion // GetButtonWithBandHelper 


		#region GetGridItemInGroupByBoxHelper 

		// This gets the grid item for the position hinted by the point specifically
		// within the group by box and obtains the grid item based on the dropped
		// column header.
		//
		internal bool GetGridItemInGroupByBoxHelper( ColumnHeader dragColumnHeader,
			System.Drawing.Point point, 
			ref System.Drawing.Rectangle bounds, out object item, 
			ref DropLocation dropLocation )
		{
			item = null;

			UIElement layoutElement = this.grid.DisplayLayout.GetUIElement( true );

			if ( null == layoutElement )
				return false;

			layoutElement = layoutElement.ElementFromPoint( point );

			if ( null == layoutElement )
				return false;

			layoutElement = layoutElement.GetAncestor( typeof( GroupByBoxUIElement ) );

			if ( null == layoutElement )
				return false;

			GroupByBoxUIElement groupByBoxElement = (GroupByBoxUIElement)layoutElement;

			for ( int i = 0; i < groupByBoxElement.ChildElements.Count; i++ )
			{
				UIElement childElement = groupByBoxElement.ChildElements[i];
					
				if ( childElement is GroupByButtonUIElement )
				{
					GroupByButtonUIElement buttonElement = (GroupByButtonUIElement)childElement;

					if ( dragColumnHeader.Band != buttonElement.Header.Band )
						continue;

					if ( point.X > buttonElement.Rect.Right )
						continue;

					bounds = buttonElement.Rect;
					item = buttonElement.Header;
					dropLocation = point.X < ( buttonElement.Rect.Left + buttonElement.Rect.Width / 2 ) ? DropLocation.Before : DropLocation.After;
					return true;	
				}
				else if ( childElement is GroupByBandLabelUIElement )
				{
					GroupByBandLabelUIElement childBandLabelElement = (GroupByBandLabelUIElement)childElement;
					
					if (dragColumnHeader.Band != childBandLabelElement.Band)
						continue;

					if ( point.X > childBandLabelElement.Rect.Right )
						continue;
				
					bounds = childBandLabelElement.Rect;
					item = childBandLabelElement.Band;
					dropLocation = DropLocation.Before;


					return true;	
				}
			}

			UIElement elem = null;
			UIElement firstButtonElem = null, lastButtonElem = null;
			this.GetFirstLastButtonWithBand( dragColumnHeader.Band, groupByBoxElement,
				out firstButtonElem, out lastButtonElem );

			if ( null != firstButtonElem && null != lastButtonElem )
			{
				UltraGridBand bandOfElem = null;

				if ( firstButtonElem is GroupByBandLabelUIElement )
					bandOfElem = ((GroupByBandLabelUIElement)firstButtonElem).Band;
				else if ( firstButtonElem is GroupByButtonUIElement )
					bandOfElem = ((GroupByButtonUIElement)firstButtonElem).Header.Band;

				// The dragged header's band is same as the first band.
				//
				if ( bandOfElem == dragColumnHeader.Band )
				{                        
					if (point.X <= firstButtonElem.Rect.Left)
						elem = firstButtonElem;
					else if (point.X >= lastButtonElem.Rect.Right)
						elem = lastButtonElem;

					if (elem is GroupByBandLabelUIElement)
					{
						item = ((GroupByBandLabelUIElement)elem).Band;
						dropLocation = DropLocation.Before;
					}
					else if (elem is GroupByButtonUIElement)
					{
						item = ((GroupByButtonUIElement)elem).Header;
						dropLocation = point.X < ( elem.Rect.X + elem.Rect.Width / 2 ) ? DropLocation.Before : DropLocation.After;
					}
				}
				else if ( dragColumnHeader.Band.IsDescendantOfBand( bandOfElem ) )
				{
					elem = lastButtonElem;
						
					if (elem is GroupByBandLabelUIElement)
					{
						item = ((GroupByBandLabelUIElement)elem).Band;
						dropLocation = DropLocation.After;
					}
					else if (elem is GroupByButtonUIElement)
					{
						item = ((GroupByButtonUIElement)elem).Header;
						dropLocation = DropLocation.After;
					}
				}
				else
				{
					elem = firstButtonElem;	

					if (elem is GroupByBandLabelUIElement)
					{
						item = ((GroupByBandLabelUIElement)elem).Band;
						dropLocation = DropLocation.Before;
					}
					else if (elem is GroupByButtonUIElement)
					{
						item = ((GroupByButtonUIElement)elem).Header;
						dropLocation = DropLocation.Before;
					}
				}
			}

			if ( null == elem )
				return false;

			bounds = elem.Rect;

			return null != elem;
		}

		#endregion // GetGridItemInGroupByBoxHelper 


		#region GetGridItem
		
		protected override object GetGridItem( System.Drawing.Point point, 
			ref System.Drawing.Rectangle bounds ) 
		{
			// Call the GetGridItemInGroupByBoxHelper to get the item based on
			// the hinted location.
			//
			if ( this.dragItems != null && 1 == this.dragItems.Count &&
				this.dragItems[0] is ColumnHeader )
			{
				object item = null; 
				DropLocation dropLocation = DropLocation.After;
				if ( this.GetGridItemInGroupByBoxHelper( (ColumnHeader)this.dragItems[0], point,
					ref bounds, out item, ref dropLocation ) )
				{
					return item;
				}

				// Now if there wasn't a header or a band in the group by box that can be 
				// used and the point is over the group by box then return null.
				// 
				UIElement groupByBoxUIElement = this.GetGroupByBoxUIElement( );
				if ( null != groupByBoxUIElement
					&& groupByBoxUIElement.Rect.Contains( point ) )
				{
					return null;
				}
			}
			
			return base.GetGridItem( point, ref bounds );
		}

		#endregion GetGridItem


		#region IsGroupByBoxLocationValid

		private bool IsGroupByBoxLocationValid( System.Drawing.Point point,
			DropLocationInfo dropLocationInfo, ref System.Drawing.Rectangle itemBounds )
		{
			if ( null == this.dragItems || 1 != this.dragItems.Count ||
				!( this.dragItems[ 0 ] is ColumnHeader ) )
			{
				return false;
			}

			ColumnHeader dragColumn = (ColumnHeader)this.dragItems[ 0 ];

			UltraGridColumn gridColumn = dragColumn.Column;						

			if ( DefaultableBoolean.True != gridColumn.AllowGroupByResolved )
				return false;
		
			if (this.band.Layout.HasGroupByBox)
			{
				UIElement uiElement = this.band.Layout.GetUIElement(false);
				if (uiElement != null)
				{
					uiElement = 
						uiElement.GetDescendant(typeof(GroupByBoxUIElement), this.band.Layout.GroupByBox);
					if (uiElement != null && uiElement.Rect.Contains(point))
					{
						UltraGridBand dragColumnBand = dragColumn.Band;                

						object item; 
						
						DropLocation dropLoc = DropLocation.After;
						if ( this.GetGridItemInGroupByBoxHelper( dragColumn, point,
							ref itemBounds, out item, ref dropLoc ) )
						{
							dropLocationInfo.DropLocation = dropLoc;
						}

						UltraGridBand itemBand = item as UltraGridBand;						
						ColumnHeader itemCol = item as ColumnHeader;

						UIElement itemBoundsElement = null;						

						if ( null == itemBand && null == itemCol )
						{
							for ( UltraGridBand d = dragColumnBand; null != d; d = d.ParentBand )
							{
								itemBoundsElement = uiElement.GetDescendant( typeof( GroupByButtonUIElement ), d );

								if ( null == itemBoundsElement
									&& null != d.ParentBand )
									itemBoundsElement = uiElement.GetDescendant( typeof( GroupByBandLabelUIElement ), d.ParentBand );

								if ( null != itemBoundsElement )
									break;
							}

							if ( null == itemBoundsElement )
								itemBoundsElement = uiElement.GetDescendant( typeof( GroupByButtonUIElement ) );

							if ( null == itemBoundsElement )
								itemBoundsElement = uiElement.GetDescendant( typeof( GroupByBandLabelUIElement ) );

							// If there is something in the group by box then set the item
							// such that the hinted location is highlighted. Otherwise
							// set the item to null and return true in which case
							// the location will not be highlighted. 
							//
							if ( null != itemBoundsElement )
							{
								itemBounds = itemBoundsElement.Rect;
								dropLocationInfo.GridItem = null;
								dropLocationInfo.GroupByBand = null;
								dropLocationInfo.DropLocation = DropLocation.After;

								if ( itemBoundsElement is GroupByButtonUIElement )
								{
									itemCol = (ColumnHeader)((GroupByButtonUIElement)itemBoundsElement).Header;
									dropLocationInfo.DropLocation = itemCol.Band != dragColumnBand 
										&& itemCol.Band.IsDescendantOfBand( dragColumnBand )
										? DropLocation.Before
										: DropLocation.After;
								}
								else
								{
									itemBand = ((GroupByBandLabelUIElement)itemBoundsElement).Band;

									dropLocationInfo.DropLocation = ( itemBand == dragColumnBand || itemBand.IsDescendantOfBand( dragColumnBand )						
										) ? DropLocation.Before : DropLocation.After;
									dropLocationInfo.DropLocation = DropLocation.Before;
								}
							}
						}


						if ( null != itemCol )
						{
							// Can't drop onto itself
							// 
							if ( dragColumn == itemCol )
								return false;

							if ( dragColumnBand == itemCol.Band )
							{
								int fromIndex = dragColumnBand.SortedColumns.GetColumnIndex( gridColumn );

								// Process the drop location.
								// 
								int toIndex = dragColumnBand.SortedColumns.GetColumnIndex( itemCol.Column )
									+ ( DropLocation.Before != dropLocationInfo.DropLocation ? 1 : 0 );

								if ( toIndex == fromIndex && gridColumn.IsGroupByColumn )
									return false;

								if ( fromIndex >= 0 && fromIndex < toIndex && fromIndex == toIndex - 1 )
									return false;

								dropLocationInfo.GroupBySortedColsInsertIndex = toIndex;
								
								//point is inside
								dropLocationInfo.GridItem = itemCol;
								dropLocationInfo.GroupByBand = null;
								return true;
							}
							else
							{
								dropLocationInfo.GroupBySortedColsInsertIndex = 0;

								//point is inside
								dropLocationInfo.GridItem = itemCol;
								dropLocationInfo.GroupByBand = null;
								return true;
							}					                    
						}
						else if ( null != itemBand )
						{
							// If the item is a band then set the item and the drop 
							// location info like that.
							// 
							if ( itemBand == dragColumnBand && DropLocation.Before == dropLocationInfo.DropLocation )
							{
								int toIndex = 1 + itemBand.SortedColumns.LastGroupByColIndex;
								int fromIndex = dragColumnBand.SortedColumns.GetColumnIndex( gridColumn );

								if ( toIndex == fromIndex && gridColumn.IsGroupByColumn )
									return false;

								// Handle a case where toIndex might be equal to fromIndex + 1
								// in which case the column will effectively be at the same
								// position.
								// 
								if ( fromIndex >= 0 && fromIndex < toIndex && fromIndex == toIndex - 1
									&& gridColumn.IsGroupByColumn )
								{
									return false;
								}

								dropLocationInfo.GroupBySortedColsInsertIndex = toIndex;
								dropLocationInfo.GridItem = null;
								dropLocationInfo.GroupByBand = itemBand;
								return true;
							}
							else if ( DropLocation.After == dropLocationInfo.DropLocation && dragColumnBand.IsDescendantOfBand( itemBand ) )													
							{
								if ( itemBand.SortedColumns.GetColumnIndex( gridColumn ) == 0
									&& gridColumn.IsGroupByColumn )
								{
									return false;
								}

								dropLocationInfo.GroupBySortedColsInsertIndex = 0;
								dropLocationInfo.GridItem = null;
								dropLocationInfo.GroupByBand = itemBand;
								return true;					
							}
							else if ( DropLocation.Before == dropLocationInfo.DropLocation )
							{
								if ( itemBand.SortedColumns.GetColumnIndex( gridColumn ) == 0
									&& gridColumn.IsGroupByColumn )
								{
									return false;
								}

								dropLocationInfo.GroupBySortedColsInsertIndex = 0;
								dropLocationInfo.GridItem = null;								
								dropLocationInfo.GroupByBand = itemBand;
								return true;
							}
						}

						itemBounds = uiElement.Rect;
						dropLocationInfo.GridItem = null;
						dropLocationInfo.GroupByBand = null;
						dropLocationInfo.DropLocation = DropLocation.Before;

						return true;
					}
				}

				return false;
			}
			else
				return false;
		}
		#endregion IsGroupByBoxLocationValid

		#region IsGroupByBoxDropValid and GetGroupByBoxUIElement

		private bool IsGroupByBoxDropValid( Point mouseLoc, 
			DropLocationInfo dropLocationInfo, System.Drawing.Rectangle itemBounds )
		{
			if ( !this.IsGroupByBoxLocationValid( mouseLoc, dropLocationInfo, ref itemBounds ) )
				return false;
			
			// if the user dropped on itself, don't allow it
			if ( dropLocationInfo.GridItem == this.dragItems[ 0 ] )
				return false;
			
			return true;
		}

		internal GroupByBoxUIElement GetGroupByBoxUIElement( )
		{
			UIElement mainElement = this.grid.DisplayLayout.GetUIElement( false );
			mainElement = mainElement.GetDescendant( typeof( GroupByBoxUIElement ) );

			return mainElement as GroupByBoxUIElement;
		}
		#endregion // IsGroupByBoxDropValid



		#region IsLocationValid

		internal override bool IsLocationValid( Point point, DropLocationInfo dropLocationInfo, ref System.Drawing.Rectangle itemBounds )
		{
			if ( this.IsGroupByBoxLocationValid( point, dropLocationInfo, ref itemBounds ) )
				return true;

			// If the group by box is active do not allow dropping of columns outside of
			// the group by box.
			// 
			UIElement groupByBoxUIElement = this.GetGroupByBoxUIElement( );
			if ( null != groupByBoxUIElement
				&& groupByBoxUIElement.Rect.Contains( point ) )
			{
				return false;
			}

			if ( base.IsLocationValid( point, dropLocationInfo, ref itemBounds ) )
				return true;

			// Allow dragging the col dragger of a column that has been
			// group-by'd to move a group-by column.
			//
			if ( this.IsDraggingGroupByButton && 1 == this.dragItems.Count &&
				this.dragItems[ 0 ] is ColumnHeader )
			{
				ColumnHeader draggingColHeader = this.dragItems[ 0 ] as ColumnHeader; 
				if ( draggingColHeader != null 
					&& dropLocationInfo.GridItem != null
					&& dropLocationInfo.GridItem.Band == draggingColHeader.Band )
				{
					return true;
				}
			}

			// if DraggingGroupByButton is set, clear the items dropped col
			// so we don't get any movement errors
			if ( this.IsDraggingGroupByButton && 1 == this.dragItems.Count && this.dragItems[0] is ColumnHeader )
			{
				dropLocationInfo.GridItem = null; 
				itemBounds = Rectangle.Empty;
				return true;
			}

			// If we are over the grid while dragging from the column chooser
			// we want to return true.
			UltraGridColumnChooser cc = grid.GetDraggingColumnChooser();
			if ( null != cc )
			{
				if ( grid.GridClientAreaRectangle.Contains( point ) )
				{
					return true;
				}
			}

			return false;
		}
		#endregion IsLocationValid




		#region IsDropValid

		internal override bool IsDropValid( Point mouseLoc, 
			DropLocationInfo dropLocationInfo, System.Drawing.Rectangle itemBounds )
		{
			// First check to see if the drop is over the grouper box
			// and therefore can be dropped
			//
			if ( this.IsGroupByBoxDropValid( mouseLoc, dropLocationInfo, itemBounds ) )
				return true;

			// If the group by box is active do not allow dropping of columns outside of
			// the group by box.
			// 
			UIElement groupByBoxUIElement = this.GetGroupByBoxUIElement( );
			if ( null != groupByBoxUIElement
				&& groupByBoxUIElement.Rect.Contains( mouseLoc ) )
			{
				return false;
			}

			if ( this.IsDraggingGroupByButton && 1 == this.dragItems.Count && this.dragItems[0] is ColumnHeader )
			{
				return true;
			}

			if ( !AreAllColsInSameGroup( this.dragItems ) )
			{
				return true;
			}
			
			bool valid = false;

			// if the user dropped on itself, don't allow it
			//
			if ( this.IsDraggingGroupByButton && 1 == this.dragItems.Count )
			{
				ColumnHeader draggingColHeader = this.dragItems[ 0 ] as ColumnHeader; 
				if ( draggingColHeader != null 
					&& dropLocationInfo.GridItem != null 
					&& dropLocationInfo.GridItem.Band == draggingColHeader.Band )
				{
					return true;
				}
			}

			bool hiddenColumn = false;

			if ( null != this.dragItems )
			{
				foreach ( HeaderBase draggedItem in this.dragItems )
				{
					UltraGridColumn column = draggedItem.Column;

					if ( null != column && ExcludeFromColumnChooser.False == column.ExcludeFromColumnChooserResolved )
					{
						hiddenColumn = column.HiddenResolved;									
					}

					if ( hiddenColumn )
						break;
				}
			}

			if ( dropLocationInfo.IsDropTargetColumn ) 
			{
				ColumnHeader dropColumnHeader = dropLocationInfo.GridItem as ColumnHeader;				

				if ( dropColumnHeader == null )
					return false;

				this.GetDropLocation( dropLocationInfo, mouseLoc, itemBounds );

				bool isMultiColumnHeaderOrderingValid = false;

				if ( dropColumnHeader.Column.Group != null && this.band.RowLayoutStyle != RowLayoutStyle.GroupLayout )
				{
					// In case when dragging cols in multi col headers,
					// we have to validate the drop operation to make sure that
					// columns can't be dragged outside of groups.
					//
					OrderedDropColumns orderedDropCols = new OrderedDropColumns( dropLocationInfo, this.dragItems );
											
					if ( null == orderedDropCols || false == orderedDropCols.Valid )
					{
						if ( null != orderedDropCols )
						{
							orderedDropCols.Dispose( );
							orderedDropCols = null;
						}

						return false;
					}

					isMultiColumnHeaderOrderingValid = DragStrategyColumn.CompareGroupColVisiblePositions( orderedDropCols, this.dragItems );

					orderedDropCols.Dispose( );
					orderedDropCols = null;
				}
				else
				{
					List<HeaderBase> newOrderedColsColone = this.CreateNewOrderedCols( dropLocationInfo.Header, dropLocationInfo.DropLocation);					
				
					if ( null == newOrderedColsColone )
					{
						return false;
					}
					
					isMultiColumnHeaderOrderingValid = 
						DragStrategy.CompareVisiblePositions( newOrderedColsColone, this.dragItems );

					// now that we are finished calculating the dest, cleanup the list 
					CleanUp( newOrderedColsColone );
				}

				// this is a valid drop if the position changes or a hidden column is dragged
				if ( !isMultiColumnHeaderOrderingValid || hiddenColumn )
				{
					valid = true;
				}
			}
			else if ( dropLocationInfo.IsDropTargetGroup 
				|| dropLocationInfo.IsDropTargetEmptyLevel )
			{
				GroupHeader gh = dropLocationInfo.GroupHeader;

				if ( null == gh )
					return false;

				if ( !AreAllColsInSameBand( this.dragItems, gh.Band ) )
					return false;

				this.GetDropLocation( dropLocationInfo, mouseLoc, itemBounds );


				bool isMultiColumnHeaderOrderingValid = false;

				
				OrderedDropColumns orderedDropCols = new OrderedDropColumns( dropLocationInfo, this.dragItems );
				
				if ( null == orderedDropCols || false == orderedDropCols.Valid )
				{
					if ( null != orderedDropCols )
					{
						orderedDropCols.Dispose( );
						orderedDropCols = null;
					}
					return false;
				}

				isMultiColumnHeaderOrderingValid = DragStrategyColumn.CompareGroupColVisiblePositions( orderedDropCols, this.dragItems );

				orderedDropCols.Dispose( );
				orderedDropCols = null;

				if ( !isMultiColumnHeaderOrderingValid || hiddenColumn )
				{
					valid = true;
				} 
			}

			return valid;
		}

		#endregion // IsDropValid

		#region Drop

		private bool DropHelper( Point point, 
			DropLocationInfo dropLocationInfo, Rectangle itemBounds )
		{
			if ( !this.sameCSR )
				return false;

            ColumnHeader dropColumnHeader = null;
            GroupHeader groupHeader = null;

            if ( dropLocationInfo.IsDropTargetColumn )
            {
                dropColumnHeader = dropLocationInfo.ColumnHeader;
                if ( null != dropColumnHeader )
                    groupHeader = null != dropColumnHeader.Group 
                        ? dropColumnHeader.Group.Header : null;
            }
            else
                groupHeader = dropLocationInfo.GroupHeader;

            if ( dropLocationInfo.IsDropTargetColumn 
                || dropLocationInfo.IsDropTargetGroup 
                || ( dropLocationInfo.IsDropTargetEmptyLevel && null != groupHeader && this.band.RowLayoutStyle != RowLayoutStyle.GroupLayout ) )
			{
				// if the col had been dropped onto a appropriate place
				// then drop it
				//
				if ( this.IsDropValid( point, dropLocationInfo, itemBounds ) )
				{
					// The GetDropLocation method will set the dropLocation to After
					// if the dropHeader is outside of the view.
					//
					this.GetDropLocation( dropLocationInfo, point, itemBounds );
                
					OrderedDropColumns orderedDropCols = null;                                       
					SelectedColsCollection movedCols = null;

					List<HeaderBase> newOrderedCols = null;

					// We have to validate the drop operation to make sure that
					// columns can't be dragged outside of groups.  This call will
					// return a validated list of ordered columns where a dragged col
					// cannot be dropped where a group begins or ends
					//
					if ( null != groupHeader && this.band.RowLayoutStyle != RowLayoutStyle.GroupLayout )
					{
						orderedDropCols = new OrderedDropColumns( dropLocationInfo, this.dragItems );
												
						if ( null == orderedDropCols || false == orderedDropCols.Valid )
						{
							if ( null != orderedDropCols )
							{
								orderedDropCols.Dispose( );
								orderedDropCols = null;
							}
							return false;
						}

						movedCols = this.CreateMovedColsClone( orderedDropCols, dropColumnHeader );

						if ( null == movedCols )
						{
							orderedDropCols.Dispose( );
							orderedDropCols = null;
							return false;
						}
					}
					else
					{
						newOrderedCols = this.CreateNewOrderedCols( dropLocationInfo.Header, dropLocationInfo.DropLocation );
				        
						if ( null == newOrderedCols )
						{
							return false;
						}
						
						// pass in the drop column so we can inherit the pinned 
						// and static info, and don't pass in a group since that is
						// handled within the clone routine. 
						movedCols = this.CreateMovedColsClone( newOrderedCols, dropColumnHeader );

						if ( null == movedCols )
						{
							CleanUp( newOrderedCols );
							return false;
						}
					}

					// Indicate we're going to change
					//
					BeforeColPosChangedEventArgs args = new BeforeColPosChangedEventArgs( PosChanged.Moved, 
						DragStrategy.ToColumnHeaderArray( movedCols.All ) );
            
					grid.FireBeforeColPosChanged( args );

					
					if ( args.Cancel ) 
					{
						CleanUp( newOrderedCols );
						if ( null != orderedDropCols )
						{
							orderedDropCols.Dispose( );
							orderedDropCols = null;
						}
						
						return false;
					}

					// Put the column(s) in the correct place
					if ( null != groupHeader && this.band.RowLayoutStyle != RowLayoutStyle.GroupLayout )
					{
						groupHeader.Group.SetOrderedCols( orderedDropCols );
					}
					else
					{
						band.SetOrderedCols( newOrderedCols, DragStrategy.ToHeaderArray( movedCols ) );
					}

					SelectedColsCollection tmpCol = new SelectedColsCollection();
					try
					{
						// If a cloned column is being dragged replace it with its original column
						// so the right positions are reported on the original column.
						//
						for ( int i = 0; i < movedCols.Count; i++ )
						{
							ColumnHeader ch = movedCols[i] as ColumnHeader;

							if ( null != ch )
							{
								UltraGridColumn col = ch.Column;
								if ( null != col.ClonedFromColumn && null != col.ClonedFromColumn.Header )
									ch = col.ClonedFromColumn.Header;

								tmpCol.InternalAdd( ch );
							}
						}
					}
					catch ( Exception )
					{
						tmpCol = null;
					}
					
					// Indicate that we are done with the drop operation
					AfterColPosChangedEventArgs afterEvent = new AfterColPosChangedEventArgs( PosChanged.Moved, 
						DragStrategy.ToColumnHeaderArray( ( null == tmpCol.All ? movedCols.All : tmpCol.All ) ) ); 					
					
					grid.FireAfterColPosChanged( afterEvent ); 
            
					 
					CleanUp( newOrderedCols );

					if ( null != orderedDropCols )
					{
						orderedDropCols.Dispose( );
						orderedDropCols = null;
					}

					if ( null != tmpCol )
						tmpCol.Dispose( );
					
					return true;
				}
			}

			return false;
		}

		internal override bool Drop(	Point point, 
			DropLocationInfo dropLocationInfo, System.Drawing.Rectangle itemBounds )
		{
			ColumnHeader dropHeader = null;

			if ( this.IsDraggingGroupByButton && 1 == this.dragItems.Count
				&& this.dragItems[0] is ColumnHeader )
			{
				// If the group by button is dropped outside of the grid then
				// ungroup the column.
				// 
				UIElement childElem = this.grid.DisplayLayout.UIElementInternal;
				
				if ( !childElem.Rect.Contains( point ) )
				{
					dropHeader = (ColumnHeader)this.dragItems[0];					
					dropHeader.Column.SetGroupByColumnStatus( false );
					return true;
				}
			}


			#region Dropping onto the group by box
			
			if ( this.IsGroupByBoxDropValid( point, dropLocationInfo, itemBounds ) 
                && dropLocationInfo.GridItem != this.dragItems[ 0 ] )
			{
				dropHeader = this.dragItems[ 0 ] as ColumnHeader;

				if ( null != dropHeader )
				{
					// Move the column to the new position.
					//					
					UltraGridColumn col = dropHeader.Column;

					int insertIndex = dropLocationInfo.GroupBySortedColsInsertIndex;
					
					if ( insertIndex < 0 )
					{
						insertIndex = Math.Max( 0, col.Band.SortedColumns.LastGroupByColIndex );
					}

					col.Band.SortedColumns.Insert( insertIndex, col, true );

					if ( null != this.grid.cachedColumnChooserDragInfo )
						this.grid.cachedColumnChooserDragInfo.droppedOverGroupByBox = DefaultableBoolean.True;

					return true;
				}
			}
			#endregion Dropping onto the group by box


			dropHeader = this.dragItems[ 0 ] as ColumnHeader;
			bool dropped = false;
			
			try
			{
				if ( AllowColMoving.NotAllowed != dropHeader.Band.AllowColMovingResolved )
				{
					dropped = this.DropHelper( point, dropLocationInfo, itemBounds );
				}
			}
			catch ( Exception )
			{
			}

			if ( null != this.grid.cachedColumnChooserDragInfo
				&& this.IsDraggingGroupByButton && dropped )
			{
				this.grid.cachedColumnChooserDragInfo.groupByButtonDroppedOverColumnHeaders = DefaultableBoolean.True;
			}

			if ( AllowColMoving.NotAllowed == dropHeader.Band.AllowColMovingResolved || dropped )
			{
				if ( this.IsDraggingGroupByButton && null != dropHeader )
				{
					dropHeader.Column.SetGroupByColumnStatus( false );
				}
				return true;
			}

			// If the group by button is dropped outside of the group by box then
			// ungroup the column.
			//
			if ( this.IsDraggingGroupByButton && 1 == this.dragItems.Count
				&& this.dragItems[0] is ColumnHeader )
			{
				UIElement groupByBoxElem = this.grid.DisplayLayout.UIElementInternal;
				groupByBoxElem = groupByBoxElem.GetDescendant( typeof( GroupByBoxUIElement ) );

				if ( null == groupByBoxElem || !groupByBoxElem.Contains( point ) )
				{
					dropHeader.Column.SetGroupByColumnStatus( false );
					return true;
				}
			}
            
			return false;
		}
		#endregion Drop

        #region CreateDragItemsList
        
        internal override bool CreateDragItemsList( HeaderBase headerItem ) 
		{
			dragItems.Clear();

			if ( this.IsDraggingGroupByButton )
			{
				this.dragItems.Add( headerItem );
			}
			else
			{
				HeadersCollection coll = this.band.OrderedHeaders;
				if ( null != coll )
				{
					for ( int i = 0; i < coll.Count; i++ )
					{
						HeaderBase header = coll[i];

						if ( header.IsGroup )
						{
							GroupHeader groupHeader = header as GroupHeader;

							IEnumerable<UltraGridColumn> cols = groupHeader.Group.ColumnsResolved;

							if ( null == cols )
								continue;

							foreach ( UltraGridColumn col in cols )
							{
								if ( col.Header.Selected )
									this.dragItems.Add( col.Header as HeaderBase );
							}
						}
						else
						{
							if ( header.Selected )
							{
								ColumnHeader colHeader = header as ColumnHeader;
								this.dragItems.Add( colHeader as HeaderBase );
							}
						}
					}
				}

				// Whether the column is selected or not should not matter.
				//
				if ( this.dragItems.Count == 0 )
				{
					this.dragItems.Add( headerItem );
				}
			}
		
			return true;
		}

		#endregion CreateDragItemsList


		#region IsExtendedLocationValid

		internal override bool IsExtendedLocationValid( Point point,
			DropLocationInfo dropLocationInfo, ref System.Drawing.Rectangle itemBounds)
		{
			// ok. this means we are outside of the header area of another group so we must be somewhere
			// in the empty header area under the same column. This becomes a missing grid item event
			//
			if ( dropLocationInfo.IsDropTargetColumn )
			{
				if ( null != dropLocationInfo.ColumnHeader )
				{
					UltraGridBand band = dropLocationInfo.ColumnHeader.Band;
					if ( !AreAllColsInSameBand( this.dragItems, band ) )
						return false;
				}
			}
			else if (dropLocationInfo.IsDropTargetGroup || dropLocationInfo.IsDropTargetEmptyLevel)
			{
				if ( null != dropLocationInfo.GroupHeader )
				{
					UltraGridBand band = dropLocationInfo.GroupHeader.Band;
					if ( !AreAllColsInSameBand( this.dragItems, band ) )
						return false;
				}
			}

			return this.GetExtendedDropLocation( point, dropLocationInfo, ref itemBounds );
		}

		#endregion IsExtendedLocationValid
		
		#region IsGridItemValid

		protected override bool IsGridItemValid( GridItemBase gridItem )
		{
			return ( gridItem != null ) 
				&& ( SelectChange.Col == gridItem.SelectChangeType
				     || SelectChange.Group == gridItem.SelectChangeType );
				 
		}

		#endregion	IsGridItemValid


		#region GetDropLocation

		internal override void GetDropLocation( DropLocationInfo dropLocationInfo, System.Drawing.Point point, System.Drawing.Rectangle itemBounds )
		{
			// We also need to check to see if the pointer is in the
			// group by box and leave the DropLocation as it is.
			//
			if ( this.band.Layout.HasGroupByBox )
			{
				UIElement element = this.band.Layout.GetUIElement(false);
				element = element.GetDescendant( typeof( GroupByBoxUIElement ), this.band.Layout.GroupByBox );
				if (element != null)
				{
					if (element.Rect.Contains(point))
					{
						return;
					}
				}
			}

			GridItemBase gridItem = dropLocationInfo.GridItem;
			if ( null != gridItem && SelectChange.Group == gridItem.SelectChangeType )
			{
				dropLocationInfo.DropLocation = DropLocation.Before;

				HeaderBase groupHeader = dropLocationInfo.GroupHeader;
				if ( null != groupHeader 
					&& groupHeader.Band.IsHeaderScrolledUnderFixedHeaders(
						groupHeader.Band.Layout.ActiveColScrollRegion, groupHeader ) )
				{
					dropLocationInfo.DropLocation = DropLocation.After;
				}

				return;
			}

            if ( dropLocationInfo.IsDropTargetCardLabel )
            {
                int middle = itemBounds.Top + itemBounds.Height / 2;
                if (point.Y < middle)
                {
                    dropLocationInfo.DropLocation = DropLocation.Before;
                }
                else
                {
                    dropLocationInfo.DropLocation = DropLocation.After;
                }
            }
            else
            {
                int middle = itemBounds.Left + itemBounds.Width / 2;
                if (point.X < middle)
                {
                    dropLocationInfo.DropLocation = DropLocation.Before;
                }
                else
                {
                    dropLocationInfo.DropLocation = DropLocation.After;
                }

                if ( dropLocationInfo.IsDropTargetColumn || dropLocationInfo.IsDropTargetGroup )
                {
                    HeaderBase header = dropLocationInfo.IsDropTargetColumn ?
                        (HeaderBase)dropLocationInfo.ColumnHeader : dropLocationInfo.GroupHeader;
                    if (null != header)
                    {
                        if ( header.Band.IsHeaderScrolledUnderFixedHeaders(
							header.Band.Layout.ActiveColScrollRegion, header ) )
                        {
                            // Set the drop location to After if it's partially scrolled out
                            // under the fixed headers.
                            // 
                            dropLocationInfo.DropLocation = DropLocation.After;
                        }
                    }
                }
            }
		}

		#endregion GetDropLocation

		#region CreateNewOrderedCols
		/// <summary>
		/// Clone an ordered list of column headers and then removes all of the selected cols 
		/// from it and adds them to the dropLocation. Used to create a clone of the list of ordered 
		/// cols to figure out the visible position of the clone as well as to see whether or 
		/// not the new position will be valid.  
		/// </summary>		
		/// <param name="dropHeader"></param>
		/// <param name="dropLocation"></param>
		/// <returns></returns>
		internal List<HeaderBase> CreateNewOrderedCols( HeaderBase dropHeader, DropLocation dropLocation )
		{
			// we can't move cols into groups if row layout is not used, so bail out
			//
			if ( null != dropHeader.Group && this.band.RowLayoutStyle == RowLayoutStyle.None )
			{
				return null;
			}

			// Allocate a new list to hold the possibility of a new visible position
			List<HeaderBase> orderedColHeadersClone;

			orderedColHeadersClone = this.band.OrderedColsClone;
			
			if ( this.band.RowLayoutStyle == RowLayoutStyle.GroupLayout )
			{
				GroupHeader groupHeader = dropHeader as GroupHeader;
				if ( null != groupHeader )
				{
					// Cleanup will be performed on orderedColHeadersClone in the calling
					// method.
					//
					return orderedColHeadersClone;
				}
			}

			int newPos = -1;
			
			if ( null != orderedColHeadersClone )
			{
				// Remove all selected cols from their current positions
				//
				for ( int i = 0; i < this.dragItems.Count; i++ )
				{
					try 
					{
						orderedColHeadersClone.Remove( this.dragItems[i] as HeaderBase );
					}
					catch ( Exception )
					{
					}
				}				

				// Find the position of the drop column
				//
				newPos = GetNewVisiblePos( dropHeader, orderedColHeadersClone );
				
				// Insert the second ref col at the visible position
				//
				if ( newPos == -1 ) 
				{
					// Bad news - something happened so put them back and return null
					//
					for ( int i = 0; i < this.dragItems.Count; i++ )
					{
						orderedColHeadersClone.Add( this.dragItems[i] );
					}

					CleanUp(orderedColHeadersClone);
					return null;
				}
				else
				{
					// Point will be after the drop
					//
					if (DropLocation.After == dropLocation ) 
					{
						newPos = newPos + 1;
					}

					int j = newPos;
					for ( int i = 0; i < this.dragItems.Count; i++ )
					{
						orderedColHeadersClone.Insert( j++, this.dragItems[i] );
					}
				}
			}

			return orderedColHeadersClone;
		}

		#endregion // CreateNewOrderedCols 

		
		#region  CreateMovedColsClone (2)

		internal SelectedColsCollection CreateMovedColsClone( List<HeaderBase> orderedColHeadersClone, 
			ColumnHeader dropColumnHeader  )
		{
			if ( null == orderedColHeadersClone )
				return null;

			PositionInfo dropColumnPosInfo = new PositionInfo( ); 
            
            // Only if Band or Block layout
            if ( this.band.RowLayoutStyle != RowLayoutStyle.GroupLayout )
            {
                dropColumnPosInfo = dropColumnHeader.Column.PositionInfo;
            }
			
			// allocate a holder for the new selected cols to return
			//
			SelectedColsCollection newColHeadersClone = new SelectedColsCollection();
			if ( null != newColHeadersClone )
			{
				// Loop through the list of selected cols
				//
				int selIndex = 0;
				while ( selIndex < this.dragItems.Count )
				{
					ColumnHeader tmpHeader = this.dragItems[ selIndex ] as ColumnHeader;
					if ( null != tmpHeader )
					{						
						// Calculate the new pos info from the cur header also inherit the fixed status
						//
						PositionInfo newPosInfo = new PositionInfo();
                        
						UltraGridColumn tmpcol = tmpHeader.Column;
						newPosInfo = tmpcol.PositionInfo; 

						newPosInfo.VisiblePos = ( short )GetNewVisiblePos( tmpHeader, orderedColHeadersClone );

						// Only if Band or Block layout
						if ( this.band.RowLayoutStyle != RowLayoutStyle.GroupLayout )
						{
							// we need to preserve the level and group that the 
							// single level col is dropping into
							newPosInfo.Level = dropColumnPosInfo.Level;
							newPosInfo.Group = dropColumnPosInfo.Group;
						}

						// Create a new detached copy of the column
						//
						UltraGridColumn cloneCol = tmpcol.Clone( PosChanged.Moved );
						

						if ( null != cloneCol )
						{
							// update and save the clone's position info
							//							
							cloneCol.SetPositionInfo(newPosInfo);

							// Add the clone to the collection using a special call to avoid making subtle
							// property changes in addition to this one
							//
							newColHeadersClone.InternalAdd( cloneCol.Header );

							if ( null != dropColumnHeader && null != cloneCol.Header )
							{
								// If the drop column was pinned or locked, we must make this
								// clone column pinned or locked as well to maintain consistency
								//
								if ( dropColumnHeader.FixedResolved )
								{
									cloneCol.Header.InternalSetFixed( true );
								    cloneCol.Header.InternalSetFixOnRight( dropColumnHeader.FixOnRight );
								}
								else
								{
									cloneCol.Header.InternalSetFixed( false );
								}
							}
						}
					}

					selIndex++;
				}
			}

			return newColHeadersClone;
		}
		#endregion CreateMovedColsClone (2)

		
		#region  CreateMovedColsClone
		/// <summary>
		/// Clone an ordered list of column headers and places all of the selected cols into 
		/// an insertion point. Used to create a clone of the list of ordered cols to figure out 
		/// the visible position of the clone as well as to see whether or not the new position 
		/// will be valid.
		/// </summary>
		/// <param name="orderedDropCols"></param>
		/// <param name="dropColumn"></param>
		/// <returns></returns>
        internal SelectedColsCollection CreateMovedColsClone( OrderedDropColumns orderedDropCols, 
			ColumnHeader dropColumn )
		{
			if ( null == orderedDropCols )
				return null;

			SelectedColsCollection newColHeadersClone = new SelectedColsCollection();


			//  loop through the list of selected cols
			for ( int selIndex = 0; selIndex < this.dragItems.Count; selIndex ++ )
			{
				ColumnHeader tmpHeader = this.dragItems[ selIndex ] as ColumnHeader;
				if ( null != tmpHeader )
				{						
					// Get the new pos info of the cur header
					//
					PositionInfo newPosInfo = orderedDropCols.GetPositionInfo( tmpHeader );
					
					// get a clone of the col in question
					//
					UltraGridColumn cloneCol = tmpHeader.Column.Clone( PosChanged.Moved );

					if ( null != cloneCol )
					{
						// update and save the clone's position info
						//
						cloneCol.SetPositionInfo( newPosInfo );
						// Add the clone to the collection using a special call to avoid making subtle
						// property changes in addition to this one
						//
						newColHeadersClone.InternalAdd( cloneCol.Header );

						if ( null != dropColumn && null != cloneCol.Header )
						{
							// If the drop column was pinned or locked, we must make this
							// clone column pinned or locked as well to maintain consistency
							//
							if ( dropColumn.FixedResolved)
							{
								cloneCol.Header.InternalSetFixed( true );
							}
							else
							{
								cloneCol.Header.InternalSetFixed( false );
							}
						}
					}
				}
			}

			return newColHeadersClone;
		}
		#endregion CreateMovedColsClone

		
		#region CompareGroupColVisiblePositions

		internal static bool CompareGroupColVisiblePositions( OrderedDropColumns newPos, List<HeaderBase> existingPosHeadersList )
		{
			if ( null == newPos || null == existingPosHeadersList )
				return false;

			for ( int i = 0; i < existingPosHeadersList.Count; i++ )
			{
				ColumnHeader posHeader = existingPosHeadersList[i] as ColumnHeader;

				if ( null == posHeader )
					return false;

				PositionInfo newPosInfo = new PositionInfo();
				
				newPosInfo = newPos.GetPositionInfo( posHeader );

				// Now check for a valid drop
				//
				PositionInfo existingPosInfo = posHeader.Column.PositionInfo;

				newPosInfo = newPos.GetPositionInfo( posHeader );
				if ( null == newPosInfo 
					|| newPosInfo.Group != existingPosInfo.Group
					|| newPosInfo.Level != existingPosInfo.Level					
					|| newPosInfo.VisiblePos != existingPosInfo.VisiblePos
					)
				{
					return false;
				}
			}

			return true;
		}

		#endregion // CompareGroupColVisiblePositions


		#region CleanUp

		// This method just cleans up the passed in list
		//
		internal static void CleanUp( List<HeaderBase> orderedColHeadersClone )
		{
			if ( orderedColHeadersClone != null )
			{
				orderedColHeadersClone.Clear();
			}
		}
		#endregion CleanUp


		#region AreAllColsInSameGroup

        internal static bool AreAllColsInSameGroup( List<HeaderBase> colHeaderList )
		{
			bool sameGroup = true;

			if ( null == colHeaderList )
				return false;

			// Get the group of the first col
			UltraGridGroup commonGroup		= null;
			for ( int i = 0; i < colHeaderList.Count; i++ )
			{
                HeaderBase header = colHeaderList[ i ];

				if ( null == header )
				{
					sameGroup = false;
					break;
				}
				
				if ( null == commonGroup )
				{
					// Store the col's group
					commonGroup = header.Group;
				}
			    else if ( header.Group != commonGroup )
				{
					//
					// Exit as soon as its known that different groups exist
					//
					sameGroup = false;
					break;
				}
			}
			return sameGroup;
		}

		#endregion // AreAllColsInSameGroup

		#region AreAllColsInSameBand

		internal static bool AreAllColsInSameBand( List<HeaderBase> colHeaderList, UltraGridBand band )
		{
			if ( null == colHeaderList )
				return false;
			
			bool sameBand = true;

			for ( int i = 0; i < colHeaderList.Count; i++ )
			{
				ColumnHeader ch = colHeaderList[i] as ColumnHeader;

				if ( ch.Band != band )
				{
					sameBand = false;
					break;
				}
			}

			return sameBand;
		}

		#endregion // AreAllColsInSameBand


		#region GetExtendedDropLocation
			
		internal bool GetExtendedDropLocation( Point point, 
			DropLocationInfo dropLocationInfo, ref System.Drawing.Rectangle itemBounds)
		{
			bool valid = false;
			
			// no dest band or cols were passed in so this is a special case
			// of drag target location testing. We need to calculate the drop position
			// ourselves and pass back the group and level of the area we dropped on top of
			//
            UltraGridLayout layout = this.grid.DisplayLayout;
            if (null != layout && null != layout.GetUIElement(false))
            {
				UIElement layoutElement = layout.GetUIElement(false).ElementFromPoint( point );
                
                // only the band headers area is of interest
                if ( null != layoutElement
                    && layoutElement.GetType() == typeof( BandHeadersUIElement ) )
                {
                    UIElementsCollection elems = layoutElement.ChildElements;
                    if ( null != elems )
                    {
                        Rectangle groupRect = Rectangle.Empty;
						
						// find out the group
						//
						for ( int i = 0; i < elems.Count; i++ )
						{
							UIElement tmpElement = elems[i];
							Rectangle tmpRect = tmpElement.Rect;
								
							if ( point.X > tmpRect.Left && point.X < tmpRect.Right )                                       
							{
								HeaderBase tmpHeader = tmpElement.GetContext( typeof( ColumnHeader ) ) as HeaderBase;
								if ( null == tmpHeader )
								{
									tmpHeader = tmpElement.GetContext( typeof( GroupHeader ) ) as HeaderBase;
								}
								if ( null != tmpHeader )
								{
									if ( tmpHeader.IsGroup )
									{
										dropLocationInfo.GroupHeader = tmpHeader as GroupHeader;
										groupRect = tmpRect;
										break;
									}
								}
							}                                        
						}
                             
                        // the group is what we were looking for so now determine the level
                        // of the drop                                    
                        int level = ( point.Y - groupRect.Bottom ) / (this.band.GetColumnHeaderHeight(true, true, false) / this.band.LevelCountResolved );
                        dropLocationInfo.Level = level;
                                
						int levelHeight = this.band.GetColumnHeaderHeight() / this.band.LevelCountResolved;

                        // Set the newly resulting location and height of the itemBounds
                        //
                        itemBounds.Y = groupRect.Bottom + level * levelHeight;
                        itemBounds.Height = levelHeight;
                        itemBounds.X = groupRect.Left;
                        itemBounds.Width = groupRect.Width;
                    }
				}
			}

			// At this point we know that the locations are valid for detection: we have an empty
			// header area under a group (due to multiple cols in different bands)
			//
			if ( -1 != dropLocationInfo.Level && null != dropLocationInfo.GroupHeader )
			{
				valid = true;
			}

			return valid;
		}
		#endregion GetExtendedDropLocation
	}
}		// namespace Infragistics.Win.UltraWinGrid
#endregion // DragStrategyColumn
