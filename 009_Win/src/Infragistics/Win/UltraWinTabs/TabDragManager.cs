using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// Class that handles the Drag/Drop operations of one tab item
	/// </summary>
	/// <remarks>
	/// <p class="body">The <b>TabDragManager</b> class is a utility object responsible for handling all aspects of dragging and dropping tab items.</p>
	/// <para class="body">This class is provided primarily for those developers wishing to implement custom user interface designs or placements of
	/// the tabs in the tab control. It is not required in the normal course of using the control.</para>
	/// </remarks>
	public class TabDragManager : DisposableObject
	{
		#region TabDragManager

		private TabManager tabManager;
		private Control dragSourceControl;
		private ITabItem tabBeingDragged;
		private bool isDragging;
		private ITabItem dropTab;
		private DragDropIndicatorManager indicatorManager;
		private bool isValidDropLocation;
		private bool isDropPointBeforeDropTab;
		private Timer scrollTimer;
		private TabHitTestInfo lastHitTest;
		private Point lastPoint;

		/// <summary>
		/// The TabDragManager constructor
		/// </summary>
		/// <param name="manager">The TabManager that owns this tab items.</param>
		public TabDragManager(TabManager manager)
		{
			if (manager == null)
				throw new ArgumentNullException("manager", "A valid 'TabManager' must be specified.");

			this.tabManager = manager;
		}

		/// <summary>
		/// Returns true when the tab manager is dragging a tab.
		/// </summary>
		public virtual bool IsDragging
		{
			get { return this.isDragging; }
		}

		/// <summary>
		/// Returns reference to the tab being dragged. This will only be valid when IsDragging is true.
		/// </summary>
		public ITabItem Tab
		{
			get { return this.tabBeingDragged; }
		}

		/// <summary>
		/// Returns a reference to the TabManager that owns this instance.
		/// </summary>
		public TabManager TabManager
		{
			get { return this.tabManager; }
		}

		/// <summary>
		/// Returns a reference to the manager of the drag and drop indicators.
		/// </summary>
		protected DragDropIndicatorManager IndicatorManager
		{
			get { return this.indicatorManager; }
		}

		/// <summary>
		/// Returns a reference to the <see cref="Timer"/> object used to scroll the tab rows during drag operations.
		/// </summary>
		protected Timer ScrollTimer
		{
			get
			{
				// Create the timer if it hasn't already been created
				if (this.scrollTimer == null)
				{
					this.scrollTimer = Infragistics.Win.Utilities.CreateTimer();
					this.scrollTimer.Tick += new EventHandler(OnScrollTimerTick);
				}

				return this.scrollTimer;
			}
		}

		/// <summary>
		/// Returns true if the scroll timer has been created
		/// </summary>
		protected bool HasScrollTimer
		{
			get { return this.scrollTimer != null; }
		}

		/// <summary>
		/// Retruns a reference to the <see cref="DragSourceControl"/> object.
		/// </summary>
		protected Control DragSourceControl
		{
			get { return this.dragSourceControl; }
		}

		/// <summary>
		/// Starts the drag.
		/// </summary>
		/// <param name="tabOffset">The mouse offset from the tab rectangle.</param>
		/// <param name="tabToDrag">The tab to be repositioned.</param>
		/// <returns>If this instance is already dragging or the drag operation is started successfully this method will return true,
		/// otherwise false.</returns>
		public bool StartDrag(Point tabOffset, ITabItem tabToDrag, UIElement tabElement)
		{
			this.isDragging = this.InitiateDrag(tabOffset, tabToDrag, tabElement);

			if (this.isDragging)
			{
				this.tabBeingDragged = tabToDrag;
				this.dragSourceControl = tabElement.Control;
			}
			else
			{
				this.dragSourceControl = null;
				this.tabBeingDragged = null;
			}

			return this.isDragging;
		}

		/// <summary>
		/// Initiates the drag operation.
		/// </summary>
		/// <param name="tabOffset">The mouse offset from the tab rectangle.</param>
		/// <param name="tabToDrag">The tab to be repositioned.</param>
		/// <returns>This method initializes the drag operation and returns true if the drag has been initiated successfully.</returns>
		protected virtual bool InitiateDrag(Point tabOffset, ITabItem tabToDrag, UIElement tabElement )
		{
			this.indicatorManager = new DragDropIndicatorManager( tabOffset, tabElement, tabManager.IsVerticalTab ? Orientation.Horizontal : Orientation.Vertical, tabElement.Control );
			return true;
		}

		/// <summary>
		/// Handles the <see cref="Timer.Tick"/> event of the scroll timer and calls into the <see cref="OnScrollTimerTick()"/> method.
		/// </summary>
		private void OnScrollTimerTick( object sender, EventArgs e )
		{
			this.OnScrollTimerTick();
		}

		/// <summary>
		/// Determines the <see cref="ScrollType"/> from the last hit test and invokes the <see cref="TabManager.ScrollTabs"/> method
		/// with an amount of one.
		/// </summary>
		protected virtual void OnScrollTimerTick()
		{
			if (this.IsDragging && this.lastHitTest.ScrollDirection != DragScrollDirection.None)
			{
				// Compute the scroll type
				ScrollType scrollType = this.lastHitTest.ScrollDirection != DragScrollDirection.Next 
					? ScrollType.Previous 
					: ScrollType.Next;

				this.TabManager.ScrollTabs( scrollType, 1 );
			}
		}

		/// <summary>
		/// Returns the interval for the scroll timer based upon the specified distance.
		/// </summary>
		/// <param name="distance">The distance from the tab area.</param>
		/// <returns>The interval for the scroll timer based upon the specified distance.</returns>
		private static int GetScrollInterval( int distance )
		{
			if ( distance < 20 )
				return 500;
			else if ( distance < 100 )
				return 200;
			else if ( distance < 200 )
				return 100;
			else if ( distance < 300 )
				return 50;

			return 25;
		}

		/// <summary>
		/// Updates the <see cref="dragSourceControl"/> instance.
		/// </summary>
		private void ForceControlUpdate()
		{
			if (this.dragSourceControl == null || this.dragSourceControl.IsDisposed || this.dragSourceControl.Disposing)
				return;

			this.dragSourceControl.Update();
		}

		/// <summary>
		/// Process the MouseMove event.
		/// </summary>
		/// <param name="e"></param>
		public virtual void ProcessMouseMove(MouseEventArgs e)
		{
			if ( null == this.dragSourceControl )
				return;

			Point point = Control.MousePosition;
			Point realPoint = this.dragSourceControl.PointToClient( point );

			// if mouse position hasn't changed since last time, return
			if ( realPoint == this.lastPoint )
				return;

			// Update the area where the drop indicator was drawn so it gets erased.
			//
			if ( null != this.indicatorManager && this.indicatorManager.IsDragIndicatorVisible )
			{
				UIElement firstTabGroupElement = this.tabManager.TabGroupElement;

				if ( null != firstTabGroupElement )
				{
					Control c = firstTabGroupElement.Control;

					if ( null != c && ! c.IsDisposed && c.IsHandleCreated )
					{
						Rectangle rect = c.RectangleToClient( this.indicatorManager.DragIndicatorRectangle );
						rect.Inflate( 5, 5 );

						// Make sure the indicator is not in the middle of another tab.
						//
						int tabSpacingMultiplier = this.tabManager.InterTabSpacingResolved;

						if ( tabSpacingMultiplier < 0 )
							rect.Inflate( -tabSpacingMultiplier, -tabSpacingMultiplier );
						
						if ( rect.IntersectsWith( firstTabGroupElement.Rect ) &&  
							!UltraControlBase.IsUpdatingHelper( c ) )
							c.Invalidate(rect, false);
					}
				}
			}

			// get the element under the mouse as well as the FileTab pointer
            TabHitTestInfo htInfo = this.TabManager.HitTest(realPoint);
			UIElement element = htInfo.Element;
            ITabItem tab = htInfo.Tab;

			// if the destination is invalid or is empty background
			if ( null == element ||
				 null == tab  )
			{
				this.isValidDropLocation = false;
				this.dropTab = null;

				// Only set the cursor if it's not No. That way don't flicker the cursor.
				// Also don't update the control if the drag indicator is currently not being displayed.
				//
				if ( null != this.indicatorManager )
				{
					if ( this.indicatorManager.IsDropIndicatorVisible )
						this.ForceControlUpdate();

					this.indicatorManager.HideDropIndicator();
				}

				if ( Cursor.Current != Cursors.No )
					Cursor.Current = Cursors.No;

				if ( htInfo.ScrollDirection == DragScrollDirection.None || htInfo.Distance < 0 )
				{
					if ( this.HasScrollTimer )
						this.ScrollTimer.Enabled = false;
				}
				else
				{
					int interval = TabDragManager.GetScrollInterval( htInfo.Distance );

					if ( ! this.HasScrollTimer || ! this.ScrollTimer.Enabled || this.ScrollTimer.Interval != interval )
					{
						this.ScrollTimer.Interval = interval;
						this.ScrollTimer.Enabled = true;
					}
				}
			}
			else
			{
				if ( this.HasScrollTimer )
					this.ScrollTimer.Enabled = false;

				this.dropTab = tab;
				this.isValidDropLocation = true;

				// make a copy of the tab rect
				Rectangle rect = element.Rect;
				bool vertical = this.TabManager.IsVerticalTab;

				// find the tab area rect to determine the area where we will ignore
				// tabs boundaries when deciding drop location
				if ( element.Parent != null )
				{
					// The parent element's rect may be just as high as the tabs as opposed to
					// containing the combined tabs, so make the row rect match the parent's
					// rect in the direction across the tab row.
					//
					Rectangle rowsRect = element.Parent.Rect;

					// Widen the row rect in the direction of the tab row.
					//
					if ( vertical )
					{
						rect.X = rowsRect.X;
						rect.Width = rowsRect.Width;
					}
					else
					{
						rect.Y = rowsRect.Y;
						rect.Height = rowsRect.Height;
					}
				}

				// convert the element rect to screen coordinates
				Rectangle vRect = this.dragSourceControl.RectangleToScreen( rect );

				// make the rectangle overlap the origianl tab to avoid flicker
				IndicatorAlignment alignment;

				if ( vertical )
				{
					// if in the top half
					if ( e.Y < rect.Y + rect.Height/2 )
						alignment = IndicatorAlignment.Near;
					else
					{
						vRect.Height ++;
						alignment = IndicatorAlignment.Far;
					}
				}
				else
				{
					// if in the left half
					if ( e.X < rect.X + rect.Width/2 )
						alignment = IndicatorAlignment.Near;
					else
					{
						vRect.Width ++;
						alignment = IndicatorAlignment.Far;
					}
				}

				// make sure we keep track of whether the drop indicator is before the drop tab or after
				// because that determines the drop location.
				TabOrientation tabOrientation = this.TabManager.TabOrientationResolved;

				switch ( tabOrientation )
				{
					case TabOrientation.TopLeft:
					case TabOrientation.BottomLeft:
					case TabOrientation.LeftTop:
					case TabOrientation.RightTop:
						this.isDropPointBeforeDropTab = alignment == IndicatorAlignment.Near;
						break;
					case TabOrientation.TopRight:
					case TabOrientation.BottomRight:
					case TabOrientation.LeftBottom:
					case TabOrientation.RightBottom:
						this.isDropPointBeforeDropTab = alignment == IndicatorAlignment.Far;
						break;
				}


				// Make sure the drop indicator doesn't obstruct the tabs in the middle of a row.
				// Adjust the rectangle of the drop indicator to account for InterTabSpacing.
				//
				if ( null != this.indicatorManager )
				{
					int tabSpacingMultiplier = this.tabManager.InterTabSpacingResolved;

					if ( 0 != tabSpacingMultiplier )
					{
						int rowNum = this.tabManager.GetTabItemRowNumber( tab );

						if ( ( this.isDropPointBeforeDropTab && this.tabManager.GetFirstVisibleTabOnRow( rowNum ) != tab ) 
							|| ( ! this.isDropPointBeforeDropTab && this.tabManager.GetLastVisibleTabOnRow( rowNum ) != tab ))
						{
							switch ( tabOrientation )
							{
								case TabOrientation.TopLeft:
								case TabOrientation.BottomLeft:
									if ( this.isDropPointBeforeDropTab )
										vRect.X -= tabSpacingMultiplier - tabSpacingMultiplier / 2;
									else
										vRect.X += tabSpacingMultiplier / 2;
									break;
								case TabOrientation.LeftTop:
								case TabOrientation.RightTop:
									if ( this.isDropPointBeforeDropTab )
										vRect.Y -= tabSpacingMultiplier - tabSpacingMultiplier / 2;
									else
										vRect.Y += tabSpacingMultiplier / 2;
									break;
								case TabOrientation.TopRight:
								case TabOrientation.BottomRight:
									if ( this.isDropPointBeforeDropTab )
										vRect.X += tabSpacingMultiplier - tabSpacingMultiplier / 2;
									else
										vRect.X -= tabSpacingMultiplier / 2;
									break;
								case TabOrientation.LeftBottom:
								case TabOrientation.RightBottom:
									if ( this.isDropPointBeforeDropTab )
										vRect.Y += tabSpacingMultiplier - tabSpacingMultiplier / 2;
									else
										vRect.Y -= tabSpacingMultiplier / 2;
									break;
							}
						}
					}


					this.indicatorManager.ShowDropIndicator( vRect, alignment );

					// if we just entered a new row then forces a screen redraw (this is done for aesthetics -
					// because the already drawn over part of the drag indicator in the previous row's boundary
					// may look strange)
					if ( this.lastHitTest.Element != htInfo.Element )
						  this.ForceControlUpdate();
				}

				if ( Cursor.Current != Cursors.Arrow )
					Cursor.Current = Cursors.Arrow;
			}

			this.lastHitTest = htInfo;

			if ( null != this.indicatorManager )
				this.indicatorManager.ShowDragIndicator( point );

			this.lastPoint = realPoint;
		}

		/// <summary>
		/// Cancels the drag operation.
		/// </summary>
		public virtual void CancelDrag()
		{
			this.DragEnded();
		}

		/// <summary>
		/// Called to clean up members after dragging has ended.
		/// </summary>
		protected virtual void DragEnded()
		{
			this.isDragging = false;

			if ( this.HasScrollTimer )
			{
				this.scrollTimer.Enabled = false;
				this.scrollTimer.Dispose();
				this.scrollTimer = null;
			}

			// hide the drag indicators
			if ( null != this.indicatorManager )
			{
				this.indicatorManager.Dispose();
				this.indicatorManager = null;
			}

                  this.isValidDropLocation = false;
                  Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Indicates whether the dragging can be cancelled by pressing Esc key.
		/// </summary>
		public virtual bool CancelOnEscape	
		{
			get{ return true; }
		}

		/// <summary>
		/// Completes the drop operation.
		/// </summary>
		public virtual void ProcessDrop()
		{
			// if we had a valid drop location then determine the location 
			// and move the tab to that position
			if ( this.isValidDropLocation )
			{
				ITabItem tabToDrop = this.tabBeingDragged;

				if ( tabToDrop != this.dropTab )
				{
					RelativePosition relativePos = this.isDropPointBeforeDropTab
						? RelativePosition.Before
						: RelativePosition.After;

					this.TabManager.MoveTabItem(tabToDrop, this.dropTab, relativePos);
				}
			}

			this.DragEnded();
		}

		/// <summary>
		/// Called when the object needs to be disposed
		/// </summary>
		protected override void OnDispose()
		{
			this.CancelDrag();
		}

		#endregion // TabDragManager
	}

	/// <summary>
	/// Used by <see cref="TabManager.HitTest"/> method to return hit test information. 
	/// </summary>
	public struct TabHitTestInfo
	{
		private ITabItem tab;
		private UIElement tabElement;
		private DragScrollDirection scrollDirection;
		private int distance;

		/// <summary>
		/// Get/Set the tab object for this position
		/// </summary>
		/// <value>Returns the tab item object for the hit test position.</value>
		/// <remarks>
		/// <p class="body">The <b>Tab</b> property returns the instance of the <see cref="ITabItem"/> object corresponding to the position
		/// of the hit test.</p>
		/// </remarks>
		public ITabItem Tab
		{
			get { return this.tab; }
			set { this.tab = value; }
		}

		/// <summary>
		/// Get/Set the element of the control that is at the mouse position
		/// </summary>
		/// <value>Returns the <see cref="UIElement"/> of the hit test point</value>
		/// <remarks>
		/// <p class="body">The <b>Element</b> property returns the UIElement object corresponding to the position of the hit test.</p>
		/// </remarks>
		public UIElement Element
		{
			get { return this.tabElement; }
			set { this.tabElement = value; }
		}

		/// <summary>
		/// Returns the appropriate <see cref="ScrollType"/> when dragging.
		/// </summary>
		/// <value>Returns the <see cref="DragScrollDirection"/> indicator.</value>
		/// <remarks>
		/// <p class="body">The <b>ScrollType</b> property returns the <see cref="DragScrollDirection"/> enumeration value indicating the direction of the scroll.</p>
		/// </remarks>
		public Infragistics.Win.UltraWinTabs.DragScrollDirection ScrollDirection
		{
			get { return this.scrollDirection; }
			set { this.scrollDirection = value; }
		}

		/// <summary>
		/// Returns the distance from the tab area. The distance is always positive.
		/// </summary>
		/// <value>Returns the distance in pixels from the tab area</value>
		/// <remarks>
		/// <p class="body">The <b>Distance</b> property returns the value in pixels the drag operation is away from the tab area.</p>
		/// </remarks>
		public int Distance
		{
			get { return this.distance; }
			set { this.distance = value; }
		}

        private Rectangle rowAreaRect;

        /// <summary>
        /// Rectangle of the area where the tab appears
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>RowAreaRect</b> property returns the bounds rectangle of the UIElement object corresponding to the area where the tab appears.</p>
        /// </remarks>
        public Rectangle RowAreaRect
        {
            get { return this.rowAreaRect; }
            set { this.rowAreaRect = value; }
        }
	}
}
