using System;

using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	internal class DragEffect
	{

		// The strategy used for the current drag operation
		private DragStrategy dragStrategy;

		private Infragistics.Win.DragDropIndicatorManager dragDropIndicatorManager;

		private UltraGrid grid;

		// Used to keep track of what cursor state we are in
		private CurrentCursor currentCursor;

		// Rectangle of the active item. While the mouse stays within it, the drop target
		// does not have to be determined again.
		//
		private Rectangle activeItemRect = Rectangle.Empty;

		// Position of the active column scroll region during the last drag move.
		//
		private int lastColScrollRegionPosition = -1;
		

		internal DragEffect( UltraGrid grid )
		{
			this.grid = grid;


			this.dragStrategy = null;
			this.currentCursor = CurrentCursor.None;

			this.activeItemRect = Rectangle.Empty;
			

		}

		internal bool Setup( DragStrategy strategy )
		{
			this.dragStrategy = strategy;

			if ( null != this.dragDropIndicatorManager )
				this.dragDropIndicatorManager.InitializeDragIndicator( (UIElement)null );

			if ( null != this.dragStrategy )
			{
				HeaderBase headerBase = this.dragStrategy.GetDragBitmapItem( );

				if ( null != headerBase )
				{
					headerBase.SetDragBitmap( this, this.dragStrategy.IsMultiItemDrag( ) );

					// Initialize the drop indicator before we start the drag.
					// 
					UltraGridBand band = headerBase.Band;
					if ( null != band && null != this.dragDropIndicatorManager )
					{
						DragDropIndicatorSettings settings = band.DragDropIndicatorSettingsResolved;
						if ( settings.ShouldSerialize( ) )
							this.dragDropIndicatorManager.InitializeDropIndicator( settings );
					}
				}
			}

			return true;
		}

		internal DragStrategy DragStrategy
		{
			get
			{
				return this.dragStrategy;
			}
		}

		internal DragDropIndicatorManager DragDropIndicatorManager
		{
			get
			{
				if ( null == this.dragDropIndicatorManager )
				{
					this.dragDropIndicatorManager = new DragDropIndicatorManager( Orientation.Horizontal, 
						this.grid, 0.60 );
					this.dragDropIndicatorManager.DropIndicatorArrowSize = DragDropIndicatorManager.ArrowSize.Large;
				}

				return this.dragDropIndicatorManager;
			}
		}

		internal void SetBitmap( Bitmap newBitmap, Region windowRegion, Point dragWindowOffset )
		{
			this.DragDropIndicatorManager.DragIndicatorOffset = dragWindowOffset;
			this.DragDropIndicatorManager.InitializeDragIndicator( newBitmap, windowRegion );
		}

		
		// Used to keep track of what cursors have we displayed
		internal CurrentCursor CurrentCursor
		{
			get
			{
				return this.currentCursor;
			}
			set
			{
				// We only want to change the cursor if its true that they 
				// want to display the new cursor, so we check if they are
				// different
				//
				if ( this.currentCursor != value )
				{
					this.currentCursor = value;
				}
			}
		}

		

		internal void Display( )
		{
			if ( null != this.DragDropIndicatorManager )
				this.DragDropIndicatorManager.ShowDragIndicator( );
			
			this.CurrentCursor = CurrentCursor.Valid;
		}

		
		internal void MoveDragIndicator( Point mouseLoc )
		{
			if ( null != this.dragDropIndicatorManager )
			{
				if ( this.DragDropIndicatorManager.IsDragIndicatorVisible )
					this.DragDropIndicatorManager.ShowDragIndicator( mouseLoc );
			}
		}

		internal void HideDragIndicator( )
		{
			if ( null != this.dragDropIndicatorManager )
				this.DragDropIndicatorManager.HideDragIndicator( );
		}

		internal void OnDragMove( Point mouseLoc )
		{
			// If the mouse is still within the active item's bounds and the column scroll
			// region has not scrolled, only the drag indicator needs to be moved.
			// 
			bool pointInActiveItemRect = true;

			if ( null != this.grid && null != this.grid.ActiveColScrollRegion )
			{
				int colScrollRegionPosition = this.grid.ActiveColScrollRegion.Position;
				if ( this.lastColScrollRegionPosition != colScrollRegionPosition )
					pointInActiveItemRect = false;
				this.lastColScrollRegionPosition = colScrollRegionPosition;
			}

			if ( pointInActiveItemRect )
			{
				if ( ! this.activeItemRect.IsEmpty && this.activeItemRect.Contains( mouseLoc ) )
				{	
					if ( null != this.grid )
						mouseLoc = this.grid.EditorContainerControl.PointToScreen(mouseLoc);

					this.MoveDragIndicator(mouseLoc);

					// Let the drawing happen synchronously.
					// 
					if ( null != this.grid )
						this.grid.Update( );

					return;
				} 
			}
			
			bool pointValid = false;
			DropLocationInfo dropLocationInfo = new DropLocationInfo();

			Rectangle itemBounds = Rectangle.Empty;

			if ( null == dragStrategy )
				return;
			
			Point orgMouseLoc = mouseLoc;

            pointValid = this.IsLocationValid(ref mouseLoc, dropLocationInfo, ref itemBounds);

			// If the point is not valid then hide the drop indicator. 
			// 
			if ( ! pointValid )
			{
				this.CurrentCursor = CurrentCursor.Invalid;
				this.HideDropGuides( );
			}
			else
			{
				this.CurrentCursor = CurrentCursor.Valid;

				if ( dragStrategy.IsDropValid( mouseLoc, dropLocationInfo, itemBounds ) )
				{
					dropLocationInfo.SetDropTargetItemBounds( itemBounds );

					bool showDropGuides = true;

					dragStrategy.GetDropLocation( dropLocationInfo, mouseLoc, itemBounds );

					Point indicatorPoint = DragEffect.CalcDropGuideDisplayPoint( itemBounds, dropLocationInfo );

					if ( null != this.grid.DisplayLayout && null != this.grid.DisplayLayout.GetColScrollRegions( false ) && 
						null == this.grid.DisplayLayout.GetColScrollRegions( false ).GetRegionFromOrigin( indicatorPoint.X ) && 
						null == this.grid.DisplayLayout.GetColScrollRegions( false ).GetRegionFromOrigin( indicatorPoint.X - 2 ) && 
						null == this.grid.DisplayLayout.GetColScrollRegions( false ).GetRegionFromOrigin( indicatorPoint.X + 2 ) )
					{
						// If the drop indicator is not within the visible region, don't display
						// it because we could very well be above or below the visible rows.
						// 
						showDropGuides = false;
					}

					if ( null != dropLocationInfo.GridItem )
					{
						UIElement gridTopElem = this.grid.DisplayLayout.GetUIElement( false );
						UIElement targetElem = null;
						{
							if ( null != gridTopElem )
							{		
								targetElem = gridTopElem.ElementFromPoint( mouseLoc );

								// Use outer header elements.
								//
								UIElement tmpElem = targetElem is HeaderUIElement
									? targetElem
									: targetElem.GetAncestor( typeof( HeaderUIElement ) );

								// When not over a header, check the group by box.
								// 
								if ( null == tmpElem )
								{
									tmpElem = targetElem.GetAncestor( typeof( GroupByBoxUIElement ) );

									if ( null != tmpElem )
									{																			
										UIElement groupByButtonElem = null;
										if ( null != dropLocationInfo.GridItem )
											groupByButtonElem = tmpElem.GetDescendant( 
												typeof( GroupByButtonUIElement ), dropLocationInfo.GridItem );
										else if ( null != dropLocationInfo.GroupByBand )
											groupByButtonElem = tmpElem.GetDescendant( 
												typeof( GroupByBandLabelUIElement ), dropLocationInfo.GroupByBand );

										if ( null != groupByButtonElem )
											tmpElem = groupByButtonElem;
									}
								}

								targetElem = tmpElem;
							}
						}

						if ( null != targetElem )
						{
							if ( targetElem.IsFullyVisible 
								&& showDropGuides
							)
							{
								ShowDropGuides( dropLocationInfo, mouseLoc, itemBounds );
							} 
							else
							{
								Rectangle headerRect = targetElem.ClipRect;

								Rectangle rect = new Rectangle( 
									indicatorPoint.X,
									indicatorPoint.Y,
									1,
									1 );
								rect.Inflate( 4, 4 );
								
								if ( ( headerRect.Contains( indicatorPoint )
									 || headerRect.Contains( new Point( indicatorPoint.X - 1, indicatorPoint.Y ) )
									 || ! Rectangle.Intersect( headerRect, rect ).IsEmpty )
									 && showDropGuides
								   )
								{
									ShowDropGuides( dropLocationInfo, mouseLoc, itemBounds );
								}
								else
								{	
									this.HideDropGuides( );
								}
							}
						}
					} 
					else
					{
						if ( showDropGuides )
							if ( ! itemBounds.IsEmpty )
								ShowDropGuides( dropLocationInfo, mouseLoc, itemBounds );
							else
								this.HideDropGuides( );
						else
						{
							if ( itemBounds.IsEmpty )
								this.HideDropGuides( );
						}
					}
				}
				else
				{
					this.HideDropGuides( );
				}
			}

			if ( null != this.grid )
				orgMouseLoc = this.grid.EditorContainerControl.PointToScreen( orgMouseLoc );

			this.MoveDragIndicator( orgMouseLoc );

			// Let the drawing happen synchronously.
			// 
			if ( null != this.grid )
				this.grid.Update( );
		}


		// This method is called when the user releases the left mouse button. It drops
		// the dragged items wherever they are currently being dragged to.
		//
		internal void OnLeftButtonUp( Point mouseLoc )
		{
            if (this.dragStrategy != null && this.CurrentCursor == CurrentCursor.Valid)
			{
				DropLocationInfo dropLocationInfo = new DropLocationInfo();
				Rectangle itemBounds = Rectangle.Empty;

                if (this.IsLocationValid(ref mouseLoc, dropLocationInfo, ref itemBounds))
				{
					ColScrollRegion csr = null == this.grid ? null : this.grid.ActiveColScrollRegion;

					// Store the header that we will be dropping columns at.
					// 
					HeaderBase dropTargetHeader = null == dropLocationInfo ? null : dropLocationInfo.IsDropTargetColumn ? (HeaderBase)dropLocationInfo.ColumnHeader : dropLocationInfo.GroupHeader;

					// Check to see if the drop target header is under the fixed area. In such a case we 
					// will need to set the scroll position of the column scroll region after the drop
					// is complete so the user can see that the drop operation happened.
					// 
					bool isTargetHeaderFixed = null != dropTargetHeader && null != csr && dropTargetHeader.Band.IsHeaderFixed( csr, dropTargetHeader );

					// Check to make sure the headers we are moving are not fixed headers. Fixed
					// headers are treated separately.
					// 
					bool allDraggedHeadersAreNotFixed = true;
					if ( null != csr && null != this.dragStrategy && null != dropLocationInfo && null != this.dragStrategy.DragItems && this.dragStrategy.DragItems.Count > 0 )
					{
						for ( int i = 0; allDraggedHeadersAreNotFixed && i < this.dragStrategy.DragItems.Count; i++ )
						{
							HeaderBase dragHeader = this.dragStrategy.DragItems[i];

							if ( null != dragHeader && dragHeader.Band.IsHeaderFixed( csr, dragHeader ) )
								allDraggedHeadersAreNotFixed = false;
						}
					}
					

					this.dragStrategy.Drop( mouseLoc, dropLocationInfo, itemBounds );

					// If the drop target header is under the fixed header area then after the
					// drop operation is complete, set the scroll position of the column scroll
					// region so the user sees the changes take place.
					// 
					if ( null != csr && null != this.dragStrategy && null != dropLocationInfo && null != this.dragStrategy.DragItems && this.dragStrategy.DragItems.Count > 0 
						&& null != dropTargetHeader && isTargetHeaderFixed && allDraggedHeadersAreNotFixed )
					{
						// Set the scroll position so the first unfixed header is at the 0th scrollable position.
						// 
						HeaderBase dropTargetHeaderNotFixed = dropTargetHeader.Band.GetFirstNonFixedHeader( csr );
						if ( null != dropTargetHeaderNotFixed )
							csr.ScrollHeaderIntoView( dropTargetHeaderNotFixed, false );
					}
				}
			}

			this.TerminateMove( );
		}

		internal void OnCancelMode()
		{
			this.TerminateMove( );
		}

		// Used to clean up after the mouse move has finished
		private bool TerminateMove( )
		{
			this.DragDropIndicatorManager.HideDragIndicator( );
			this.DragDropIndicatorManager.HideDropIndicator( );

			if ( null != this.dragDropIndicatorManager )
			{
				this.dragDropIndicatorManager.Dispose( );
				this.dragDropIndicatorManager = null;
			}

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

			this.dragStrategy = null;

			return true;
		}

		internal bool ShowDropGuides( DropLocationInfo dropLocationInfo, Point point, Rectangle itemBounds )
		{
			if ( itemBounds.IsEmpty )
				return false;
			
			if( this.DragDropIndicatorManager == null || this.grid == null )
				return false;

			// Don't ever display drop guides when over column chooser.
			//
			bool isOverColumnChooser = this.grid.IsOverColumnChooser( point, false );
			if ( isOverColumnChooser )
				return false;

			this.DragDropIndicatorManager.ShowDropIndicator( 
				this.grid.EditorContainerControl.RectangleToScreen( itemBounds ),
				DropLocation.Before == dropLocationInfo.DropLocation
				? IndicatorAlignment.Near : IndicatorAlignment.Far,
				dropLocationInfo.IsDropTargetCardLabel ? Orientation.Horizontal : Orientation.Vertical );

			return true;
		}
	
		internal bool HideDropGuides()
		{
			bool hidden = false;

			if ( this.DragDropIndicatorManager != null )
			{		
				this.DragDropIndicatorManager.HideDropIndicator( );
				hidden = true;
			}		

			this.activeItemRect = Rectangle.Empty;

			return hidden;
		}

		internal bool IsLocationValid( ref Point point, DropLocationInfo dropLocationInfo, 
			ref Rectangle itemBounds )
		{
			if ( null == dragStrategy )
				return false;

			bool pointValid = false;
			int indicatorHeight = 0;

			// The drag indicator is drawn at the mouse position, so its height is taken
			// into account when checking the alternate point.
			// 
			if ( null != this.DragDropIndicatorManager )
			{
				Rectangle indicatorRect = this.DragDropIndicatorManager.DragIndicatorRectangle;
				indicatorHeight = indicatorRect.Height;
			}

			Point pntTemp = point;

			// Fall through and check the other points if the first is not valid.
			//
			pointValid = this.dragStrategy.IsLocationValid( point, dropLocationInfo, ref itemBounds );
			if ( pointValid )
			{
				return true;
			}



			if (this.dragStrategy is DragStrategyColumn)
			{
				UIElement groupByTopElem = this.grid.DisplayLayout.GetUIElement( false );
				groupByTopElem = groupByTopElem.GetDescendant(typeof(GroupByBoxUIElement));

				if (groupByTopElem != null)
				{
					Rectangle rect = groupByTopElem.Rect;
					if (rect.Contains(point))
						return false;
				}
			}

			if ( null == this.grid.gridBagLayoutDragStrategy )
				pntTemp.Y = pntTemp.Y - indicatorHeight / 2;

			pointValid = this.dragStrategy.IsLocationValid( pntTemp, dropLocationInfo, ref itemBounds );
			if ( pointValid )
			{
				point = pntTemp;
				return true;
			}

			return pointValid;
		}

		internal static Point CalcDropGuideDisplayPoint( Rectangle itemBounds, DropLocationInfo dropLocationInfo )
		{
			DropLocation dropLocation = dropLocationInfo.DropLocation;

			
			Point indicatorPoint = Point.Empty;
			
			if ( dropLocationInfo.IsDropTargetCardLabel )
			{
				indicatorPoint.X = itemBounds.X;

				if ( DropLocation.Before == dropLocation ) 
					indicatorPoint.Y = itemBounds.Top;
				else 
					indicatorPoint.Y = itemBounds.Bottom;
			}
			else
			{
				indicatorPoint.Y = itemBounds.Top;

				if ( DropLocation.Before == dropLocation ) 
					indicatorPoint.X = itemBounds.Left;
				else if ( DropLocation.After == dropLocation ) 
					indicatorPoint.X = itemBounds.Right;
			}

			return indicatorPoint;
		}
  	}
}
