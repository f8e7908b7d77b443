/*
 * Serves as the root element of a floating toolbar window. It paints the frame and supplies the
 * back color, hosts a single caption child, and turns left-button drags on the window's edge strip
 * into live resizing. A drag begins in OnMouseDown, which classifies the pressed point with
 * GetResizeBorder, stores metrics and a screen capture point, and captures the mouse. Each
 * OnMouseMove then measures the size change from the capture point and lets the task pane toolbar
 * or the cached metrics constrain it. It resizes and moves the window so the opposite edge stays
 * put, and advances the capture point by the change actually applied. OnMouseUp or
 * OnCaptureAborted clears the metrics and ends the resize, while right-clicks show a toolbar list
 * instead.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UI element for the <see cref="FloatingToolbarWindow"/>
	/// </summary>
	public class FloatingToolbarUIElement : ControlUIElementBase
	{
        #region ResizeBorder enum

        /// <summary>
        /// Corners are the OR of two edges: TopLeft = Top|Left = 1|4 = 5 and BottomRight = 2|8 =
        /// 10. Code therefore tests single edges with bitwise AND, and the value 0 means the point
        /// is on no border.
        /// </summary>
        [Flags] private enum ResizeBorder { Top = 1, Bottom = 2, Left = 4, TopLeft = 5, BottomLeft = 6, Right = 8, TopRight = 9, BottomRight = 10 }

		#endregion // ResizeBorder enum

		#region Constants 

		/// <summary>
		/// Width in pixels of the edge strip that acts as a resize handle; the caption area is also
		/// inset by this amount.
		/// </summary>
		private const int ResizeProximity = 3;
		/// <summary>
		/// For task pane toolbars, a point on a side edge counts as a corner when it is within this
		/// many pixels of the top or bottom, which makes corners easier to hit than the 3-pixel
		/// strip.
		/// </summary>
		private const int CornerResizeProximity = 10;

		#endregion // Constants 

		#region Member Variables and Constructor

		private FloatingToolbarWindowBase floatingToolbarWindow;

		private FloatingToolbarCaptionAreaUIElement captionArea;
		/// <summary>
		/// Metrics cached at drag start and recalculated on each move for non-task-pane toolbars;
		/// set to null when the drag ends or is aborted.
		/// </summary>
		private UltraToolbarBase.ToolbarMetrics resizeMetrics;
        /// <summary>
        /// Screen point that the current window size corresponds to. It moves by each applied size
        /// change, so the next delta is measured from the new edge position.
        /// </summary>
        private Point capturePointInScreenCoords;
        /// <summary>
        /// Border grabbed by the current drag, set in OnMouseDown and read by every OnMouseMove.
        /// </summary>
        private ResizeBorder resize;
        /// <summary>
        /// Size change applied by the last move; its height sets the dead band that OnMouseMove
        /// uses near the top and bottom edges of non-task-pane toolbars.
        /// </summary>
        private Size lastSizeDelta;

		internal FloatingToolbarUIElement(FloatingToolbarWindowBase floatingToolbarWindow)
			: base(floatingToolbarWindow, floatingToolbarWindow.Toolbar.ToolbarsManager)
		{
			this.floatingToolbarWindow = floatingToolbarWindow;
		}

		#endregion // Member Variables and Constructor

		#region Base Class Overrides

		#region Adjustable

		/// <summary>
		/// Gets a value indicating if the element can be resized using the rubber band.
		/// </summary>
		/// <value>True for task pane toolbars.</value>
		public override bool Adjustable
		{
			get
			{
				// Resizable unless the toolbar is a task pane toolbar whose AllowResize is false;
				// true when there is no window.
				return this.floatingToolbarWindow == null ||
					!(this.floatingToolbarWindow.Toolbar is UltraTaskPaneToolbar) ||
					((UltraTaskPaneToolbar)this.floatingToolbarWindow.Toolbar).AllowResize;
			}
		}

		#endregion // Adjustable

		#region BorderStyle

		/// <summary>
		/// Gets the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// Office2000 gets the base raised border; other styles report None and draw their
				// own frame in DrawBorders.
				if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
					return UIElementBorderStyle.Raised;

				return UIElementBorderStyle.None;
			}
		}

		#endregion // BorderStyle
		
		#region ChildElementArrayCapacity
		/// <summary>
		/// Room for the caption area only, the one child PositionChildElements adds.
		/// </summary>
		protected override int ChildElementArrayCapacity { get { return 1; } }
		#endregion // ChildElementArrayCapacity

        #region DrawBorders

        protected override void DrawBorders( ref UIElementDrawParams drawParams )
        {
            if ( ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
            {
                base.DrawBorders( ref drawParams );
                return;
            }

            // The frame color comes from MSColors (task pane border for task panes, dock area
            // light gradient otherwise), falling back to the system control color.
            Pen framePen;
            if ( ToolbarsManager.MSColors != null )
            {
                if ( this.floatingToolbarWindow.Toolbar is UltraTaskPaneToolbar )
                    framePen = drawParams.GetPen( DrawCache.PenType.Solid, ToolbarsManager.MSColors.TaskPaneBorder );
                else
                    framePen = drawParams.GetPen( DrawCache.PenType.Solid, ToolbarsManager.MSColors.DockAreaGradientLight );
            }
            else
                framePen = drawParams.GetPen( DrawCache.PenType.Solid, SystemColors.Control );
            
            Graphics g = drawParams.Graphics;
            Rectangle r = this.Rect;

            // Four lines inset 2 pixels from left and top and 3 from right and bottom, each
            // stopping one pixel short so the corner pixels stay undrawn. Left and top use fixed
            // offsets from zero, while right and bottom come from Rect.
            g.DrawLine( framePen, 3, 2, r.Right - 4, 2 );
            g.DrawLine( framePen, r.Right - 3, 3, r.Right - 3, r.Bottom - 4 );
            g.DrawLine( framePen, r.Right - 4, r.Bottom - 3, 3, r.Bottom - 3 );
            g.DrawLine( framePen, 2, r.Bottom - 4, 2, 3 );
        }

        #endregion // DrawBorders

		#region GetAdjustableCursor

		/// <summary>
		/// Returns the cursor to display when then mouse is over the adjustable area.
		/// </summary>
		/// <param name="point">The current location of the mouse cursor</param>
		/// <returns>The resize cursor for the current location of the mouse.</returns>
		/// <remarks>
		/// <para class="note">This method never gets called if the element's state prevents it from displaying a hot position as indicated when an empty cursor is returned from the <see cref="GetCursor"/> method.</para>
		/// </remarks>
		/// <seealso cref="GetCursor"/>
		public override Cursor GetAdjustableCursor(Point point)
		{
            // Corner values come back from GetResizeBorder only for task pane toolbars, so other
            // toolbars only get the two straight cursors.
            switch ( this.GetResizeBorder( point ) )
            {
                case ResizeBorder.Left:
                case ResizeBorder.Right:
                    return Cursors.SizeWE;

                case ResizeBorder.Top:
                case ResizeBorder.Bottom:
                    return Cursors.SizeNS;

                case ResizeBorder.TopLeft:
                case ResizeBorder.BottomRight:
                    return Cursors.SizeNWSE;

                case ResizeBorder.BottomLeft:
                case ResizeBorder.TopRight:
                    return Cursors.SizeNESW;
            }

			// Reached when the point is on no border (value 0).
			return null;
		} 

		#endregion // GetAdjustableCursor

		#region InitAppearance
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            // Supplies BackColor only when it is requested and no earlier appearance has already
            // set it.
            if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) ) )
            {
                // Office2000 uses the system control color, otherwise the MSColors floating
                // caption color, otherwise ControlDark.
                if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
                    appearance.BackColor = SystemColors.Control;
                else if ( this.ToolbarsManager.MSColors != null )
                    appearance.BackColor = this.ToolbarsManager.MSColors.FloatingToolbarCaption;
                else
                    appearance.BackColor = SystemColors.ControlDark;

                // Since we set the BackColor, we need to remove BackColor from the list of required props.
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
		}
		#endregion // InitAppearance

        #region OnCaptureAborted

        protected override void OnCaptureAborted()
        {
            // Performs the same cleanup as OnMouseUp, so an interrupted drag also ends the
            // toolbar's resize.
            this.resizeMetrics = null;

			if (this.floatingToolbarWindow != null && this.floatingToolbarWindow.Toolbar != null)
				this.floatingToolbarWindow.Toolbar.OnResizeEnd();

            base.OnCaptureAborted();
        }

        #endregion // OnCaptureAborted

        #region OnLostFocus

        /// <summary>
        /// Called just before the control element loses focus.
        /// </summary>
        protected override void OnLostFocus()
        {
			// While the manager is dragging this very window, the base focus-loss handling is
			// skipped.
			if (this.ToolbarsManager != null && this.ToolbarsManager.FloatingWindowBeingDragged == this.floatingToolbarWindow)
                return;
            
            base.OnLostFocus();
        }

        #endregion //OnLostFocus	
    
        #region OnMouseDown
        protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			bool retVal = false;
			// Right button: while customizing with the toolbar list enabled, the customize dialog
			// shows its list; outside customizing and design mode, the manager shows the toolbar
			// list popup. Either case marks the press handled.
			if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
			{
				if (this.ToolbarsManager.Customizing
					&& this.ToolbarsManager.CustomizeDialog.ShouldDisplayToolbarList)
				{
					Point pp = new Point(e.X, e.Y);
					Point pt = this.Control.PointToScreen(pp);

					this.ToolbarsManager.CustomizeDialog.DisplayToolbarList(pt);

					retVal = true;
				}
				else if (!this.ToolbarsManager.Customizing && !this.ToolbarsManager.IsDesignMode)
				{
					Point pp = new Point(e.X, e.Y);
					this.ToolbarsManager.ShowToolbarListPopup(this.Control.PointToScreen(pp));

					retVal = true;
				}
			}

			// A left press on the adjustable strip starts a resize.
			if (adjustableArea && (e.Button & MouseButtons.Left) == MouseButtons.Left)
			{
                Point pt = new Point( e.X, e.Y );
                this.resize = this.GetResizeBorder( pt );
                // A zero border leaves the press unhandled, so it falls through to the base class.
                if ( this.resize == 0 )
				{
					// not sure how we get here since we check for adjustability which should prevent us from getting here.
					retVal = false;
				}
				else
				{
					// Metrics for the current floating size are cached for the non-task-pane path
					// of OnMouseMove.
					this.resizeMetrics = this.floatingToolbarWindow.Toolbar.GetMetrics(this.floatingToolbarWindow.Toolbar.FloatingSize, Size.Empty);

					// Baseline for measuring mouse travel, converted to screen coordinates through
					// the window.
					this.capturePointInScreenCoords = this.floatingToolbarWindow.PointToScreen(pt);

					// Capturing routes later moves and the release to this element; OnMouseMove
					// does nothing without it.
					captureMouseForElement = this;
					
					this.floatingToolbarWindow.Toolbar.OnResizeBegin();

					retVal = true;
				}
			}

			// Presses not handled above go to the base class.
			if (!retVal)
			{
				retVal = base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
			}

			return retVal;
		}
		#endregion // OnMouseDown

		#region OnMouseEnter

		protected override void OnMouseEnter()
		{
			// Lets the window react to the mouse entering its control element before the base
			// handling runs.
			if (this.floatingToolbarWindow != null)
				this.floatingToolbarWindow.OnControlElementMouseEnter();

			base.OnMouseEnter();
		}

		#endregion // OnMouseEnter

		#region OnMouseLeave

		protected override void OnMouseLeave()
		{
			// Mirror of OnMouseEnter for the mouse leaving.
			if (this.floatingToolbarWindow != null)
				this.floatingToolbarWindow.OnControlElementMouseLeave();

			base.OnMouseLeave();
		}

		#endregion // OnMouseLeave

		#region OnMouseMove
		protected override void OnMouseMove(MouseEventArgs e)
		{
            // Acts only during a drag begun in OnMouseDown, while this element holds the capture.
            if ( this.ControlElement.ElementWithMouseCapture != this )
                return;

            Rectangle toolbarRect;
            // Screen coordinates from Control.MousePosition are used rather than e, so the value
            // is comparable with the stored capture point.
            Point currentPointInScreenCoords = Control.MousePosition;
            
            if ( currentPointInScreenCoords == this.capturePointInScreenCoords )
                return;

            Size sizeDelta = Size.Empty;
            switch ( this.resize )
            {
                // For non-task-pane toolbars after a growth of h, moves strictly between Top and
                // Top + h + 4 are ignored. Example: Top 100 and h 20 ignores Y from 101 to 123.
                case ResizeBorder.Top:
                    if ( !( this.floatingToolbarWindow.Toolbar is UltraTaskPaneToolbar ) && 
                        this.lastSizeDelta.Height > 0 )
                    {
                        toolbarRect = this.floatingToolbarWindow.Bounds;
                        if ( currentPointInScreenCoords.Y > toolbarRect.Top && 
                            currentPointInScreenCoords.Y < toolbarRect.Top + this.lastSizeDelta.Height + 4 )
                        {
                            return;
                        }
                    }
                    else if ( !( this.floatingToolbarWindow.Toolbar is UltraTaskPaneToolbar ) &&
                        this.lastSizeDelta.Height < 0 )
                    {
                        toolbarRect = this.floatingToolbarWindow.Bounds;
                        // After a shrink of h (negative), Y between Top - (4 - h) and Top is
                        // ignored; with Top 100 and h -10, that is Y from 87 to 99.
                        if ( currentPointInScreenCoords.Y > toolbarRect.Top - ( 4 - this.lastSizeDelta.Height ) &&
                            currentPointInScreenCoords.Y < toolbarRect.Top )
                        {
                            return;
                        }
                    }
                    // Moving the top edge up (smaller Y) grows the height: capture Y 200 and
                    // current Y 190 give +10.
                    sizeDelta.Height = this.capturePointInScreenCoords.Y - currentPointInScreenCoords.Y;
                    break;

                case ResizeBorder.Bottom:
                    // After a growth of h, Y strictly between Bottom - (h + 4) and Bottom is
                    // ignored; with Bottom 300 and h 20, that is 277 to 299.
                    if ( !( this.floatingToolbarWindow.Toolbar is UltraTaskPaneToolbar ) &&
                        this.lastSizeDelta.Height > 0 )
                    {
                        toolbarRect = this.floatingToolbarWindow.Bounds;
                        if ( currentPointInScreenCoords.Y < toolbarRect.Bottom &&
                            currentPointInScreenCoords.Y > toolbarRect.Bottom - ( this.lastSizeDelta.Height + 4 ) )
                        {
                            return;
                        }
                    }
                    else if ( !( this.floatingToolbarWindow.Toolbar is UltraTaskPaneToolbar ) &&
                        this.lastSizeDelta.Height < 0 )
                    {
                        toolbarRect = this.floatingToolbarWindow.Bounds;
                        // After a shrink, with h -10 and Bottom 300 the band is Y from 301 to 305.
                        if ( currentPointInScreenCoords.Y > toolbarRect.Bottom &&
                            currentPointInScreenCoords.Y < toolbarRect.Bottom - ( this.lastSizeDelta.Height + 4 ) )
                        {
                            return;
                        }
                    }
                    sizeDelta.Height = currentPointInScreenCoords.Y - this.capturePointInScreenCoords.Y;
                    break;

                case ResizeBorder.Left:
                    // Moving the left edge left (smaller X) grows the width.
                    sizeDelta.Width = this.capturePointInScreenCoords.X - currentPointInScreenCoords.X;
                    break;

                case ResizeBorder.Right:
                    sizeDelta.Width = currentPointInScreenCoords.X - this.capturePointInScreenCoords.X;
                    break;

                // Corners reach this branch, and only task pane toolbars produce them. Each axis
                // takes its delta from whichever edge bit is set.
                default:
                    Debug.Assert( this.floatingToolbarWindow.Toolbar is UltraTaskPaneToolbar );
                    toolbarRect = this.floatingToolbarWindow.Bounds;

                    if ( ( this.resize & ResizeBorder.Left ) != 0 )
                        sizeDelta.Width = this.capturePointInScreenCoords.X - currentPointInScreenCoords.X;
                    else if ( ( this.resize & ResizeBorder.Right ) != 0 )
                        sizeDelta.Width = currentPointInScreenCoords.X - this.capturePointInScreenCoords.X;

                    if ( ( this.resize & ResizeBorder.Top ) != 0 )
                        sizeDelta.Height = this.capturePointInScreenCoords.Y - currentPointInScreenCoords.Y;
                    else if ( ( this.resize & ResizeBorder.Bottom ) != 0 )
                        sizeDelta.Height = currentPointInScreenCoords.Y - this.capturePointInScreenCoords.Y;
                    break;
            }

            // No change on the axis being dragged means nothing to do.
            if ( sizeDelta.IsEmpty )
                return;
            
            Size currentSize;
            Size newSize;
            
            // Task pane toolbars add the delta to their calculated window size and clamp the
            // result with EnforceFloatingSizeMinMax.
            if ( this.floatingToolbarWindow.Toolbar is UltraTaskPaneToolbar )
            {
                UltraTaskPaneToolbar paneToolbar = this.floatingToolbarWindow.Toolbar as UltraTaskPaneToolbar;
                currentSize = this.floatingToolbarWindow.Toolbar.CalculateFloatingWindowSize();

                newSize = currentSize;
                newSize.Width += sizeDelta.Width;
                newSize.Height += sizeDelta.Height;

                newSize = paneToolbar.EnforceFloatingSizeMinMax( currentSize, newSize );                
            }
            else
            {
                // Other toolbars let the cached metrics pick the new size from the delta. newSize
                // is read before the padding is added back to currentSize, and the difference
                // between the two drives the window change below.
                currentSize = this.resizeMetrics.Size;

                // we have to subtract the padding here because FloatingToolbarWindow has already added the padding
                ToolbarSettingsResolved settings = this.floatingToolbarWindow.Toolbar.SettingsResolved;
                currentSize.Width -= settings.PaddingLeftResolved + settings.PaddingRightResolved;
                currentSize.Height -= settings.PaddingTopResolved + settings.PaddingBottomResolved;

                // get a new set of metrics using the size delta and capture the new
                // width and height.
                this.resizeMetrics.CalculateFloatingMetrics( currentSize, sizeDelta );
                newSize = this.resizeMetrics.Size;

                // Now re-add the padding.
                currentSize.Width += settings.PaddingLeftResolved + settings.PaddingRightResolved;
                currentSize.Height += settings.PaddingTopResolved + settings.PaddingBottomResolved;
            }
			
            // When the constraints leave the size unchanged, the window is reset to the toolbar's
            // size and the capture point stays, so the mouse has to travel further before the next
            // change.
            if ( newSize == currentSize )
            {
                // restore back to the original size
                this.floatingToolbarWindow.SetWindowSize();
                return;
            }

            // The capture point advances by the change applied, not by the mouse travel, so
            // leftover travel carries into the next move. Example: dragging right 15 px with
            // metrics allowing only 10 moves the capture X by 10.
            Point locationDelta = Point.Empty;
            Size dimensionDelta = Size.Empty;
            dimensionDelta.Width = newSize.Width - currentSize.Width;
            dimensionDelta.Height = newSize.Height - currentSize.Height;

            if ( ( this.resize & ResizeBorder.Right ) != 0 )
            {
                this.capturePointInScreenCoords.X += dimensionDelta.Width;
            }
            else if ( ( this.resize & ResizeBorder.Left ) != 0 )
            {
                // Growing from the left by 10 shifts the origin 10 left and moves the capture
                // point with it, so the right edge stays fixed.
                locationDelta.X = -dimensionDelta.Width;
                this.capturePointInScreenCoords.X += locationDelta.X;
            }

            if ( ( this.resize & ResizeBorder.Bottom ) != 0 )
            {
                this.capturePointInScreenCoords.Y += dimensionDelta.Height;
            }
            else if ( ( this.resize & ResizeBorder.Top ) != 0 )
            {
                locationDelta.Y = -dimensionDelta.Height;
                this.capturePointInScreenCoords.Y += locationDelta.Y;
            }

            // Proposed new bounds; the X and Y set here are replaced below by positions taken from
            // the actual resized window.
            toolbarRect = this.floatingToolbarWindow.Bounds;
            toolbarRect.X += locationDelta.X;
            toolbarRect.Y += locationDelta.Y;
            toolbarRect.Width += dimensionDelta.Width;
            toolbarRect.Height += dimensionDelta.Height;

            // Remembered for the dead-band checks in the next move.
            this.lastSizeDelta = dimensionDelta;

            // Stores the new floating size and dirties children so the caption is repositioned.
            // The pre-resize bounds are taken before SetWindowSize so the fixed edges can be
            // restored.
            this.floatingToolbarWindow.Toolbar.InternalSetFloatingSize( newSize );
            this.DirtyChildElements( true );

            Rectangle windowBounds = this.floatingToolbarWindow.Bounds;
            this.floatingToolbarWindow.SetWindowSize();

            // Right and bottom drags keep the old left or top. Left and top drags place the origin
            // at the old right or bottom minus the window's real new width or height, so the
            // opposite edge stays fixed even if SetWindowSize chose another size.
            if ( ( this.resize & ResizeBorder.Right ) != 0 )
            {
                toolbarRect.X = windowBounds.X;
            }
            else if ( ( this.resize & ResizeBorder.Left ) != 0 )
            {
                toolbarRect.X = windowBounds.Right - this.floatingToolbarWindow.Width;
            }

            if ( ( this.resize & ResizeBorder.Bottom ) != 0 )
            {
                toolbarRect.Y = windowBounds.Y;
            }
            else if ( ( this.resize & ResizeBorder.Top ) != 0 )
            {
                toolbarRect.Y = windowBounds.Bottom - this.floatingToolbarWindow.Height;
            }

            // Moves the window, repaints at once and raises ToolbarModified with Resized.
            this.floatingToolbarWindow.Location = toolbarRect.Location;

            this.floatingToolbarWindow.Update();

            this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolbarModified, new ToolbarModifiedEventArgs( this.floatingToolbarWindow.Toolbar, ToolbarChangeType.Resized ) );
		}
		#endregion // OnMouseMove

        #region OnMouseUp
        protected override bool OnMouseUp( MouseEventArgs e )
		{
            // Ends the drag as OnCaptureAborted does, before the base handles the release.
            this.resizeMetrics = null;
            
			if (this.floatingToolbarWindow != null && this.floatingToolbarWindow.Toolbar != null)
				this.floatingToolbarWindow.Toolbar.OnResizeEnd();

			return base.OnMouseUp( e );
		}
		#endregion // OnMouseUp

		#region OnPreMouseDown
		protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			// In design mode, a press makes the manager the selected component.
			if (this.ToolbarsManager != null && this.ToolbarsManager.IsDesignMode)
			{
				// Ensure that the toolbarsmanager is the selected component in the designer
				this.ToolbarsManager.EnsureComponentIsSelectedInDesigner();
			}

			return base.OnPreMouseDown(ref msgInfo);
		} 
		#endregion // OnPreMouseDown

		#region PointInAdjustableArea

		/// <summary>
		/// Returns true if the point is in the adjustable area.
		/// </summary>
		/// <param name="point">The point to check.</param>
		/// <returns>True if the point is in the adjustable area.</returns>
		public override bool PointInAdjustableArea(Point point)
		{
			// A toolbar torn away from a popup control container tool is never adjustable.
			ToolBase tearawayToolOwner = this.floatingToolbarWindow.Toolbar.TearawayToolOwner;
			if (tearawayToolOwner != null)
			{
				ToolBase underlyingTool = tearawayToolOwner.UnderlyingTool;

				if (underlyingTool is PopupControlContainerToolBase)
					return false;
			}

			// Uses the same strips as the non-task-pane edge checks in GetResizeBorder: with
			// Rect.Top 0, any Y up to 3 counts as the top edge.
			Rectangle rectangle = this.Rect;
			if (point.Y <= rectangle.Top + ResizeProximity)
				return true;

			if (point.Y >= rectangle.Bottom - ResizeProximity)
				return true;

			if (point.X <= rectangle.Left + ResizeProximity)
				return true;

			if (point.X >= rectangle.Right - ResizeProximity)
				return true;

			return false;
		}

		#endregion // PointInAdjustableArea

        #region PositionChildElements

        protected override void PositionChildElements()
        {
            Rectangle rect = this.Rect;

            // Cleared on each layout; the caption is added back only when the window shows a
            // caption.
            this.ChildElements.Clear();

            if (this.floatingToolbarWindow == null || !this.floatingToolbarWindow.Toolbar.ShowFloatingWindowCaption)
                return;
            
            // The caption sits 3 px inside each edge, clear of the resize strip, with the
            // manager's caption height.
            rect.Inflate( -ResizeProximity, -ResizeProximity );
            rect.Height = this.ToolbarsManager.FloatingToolbarCaptionHeight;

            this.CaptionArea.Rect = rect;
            this.ChildElements.Add( this.CaptionArea );
        }

        #endregion // PositionChildElements

        #region GetResizeBorder

        private ResizeBorder GetResizeBorder( Point point )
        {
            Rectangle rect = this.Rect;

			// Task panes: a point within 3 px of a side is a corner if within 10 px of the top or
			// bottom, and a point within 3 px of the top or bottom is a corner if within 10 px of
			// a side. For a 200 by 300 rect at the origin, (2, 8) gives TopLeft and (100, 2) gives
			// Top.
			if (this.floatingToolbarWindow != null && this.floatingToolbarWindow.Toolbar is UltraTaskPaneToolbar)
			{
                bool left = point.X <= rect.Left + ResizeProximity;
                // Left wins over right, and top over bottom, when a narrow rect satisfies both.
                bool right = !left && point.X >= rect.Right - ResizeProximity;
                bool top;
                bool bottom;
                
                if ( left || right )
                {
                    top = point.Y <= rect.Top + CornerResizeProximity;
                    bottom = !top && point.Y >= rect.Bottom - CornerResizeProximity;
                }
                else
                {
                    top = point.Y <= rect.Top + ResizeProximity;
                    bottom = !top && point.Y >= rect.Bottom - ResizeProximity;

                    left = point.X <= rect.Left + CornerResizeProximity;
                    right = !left && point.X >= rect.Right - CornerResizeProximity;
                }
                
                ResizeBorder result = 0;
                if ( left )
                    result |= ResizeBorder.Left;
                else if ( right )
                    result |= ResizeBorder.Right;

                if ( top )
                    result |= ResizeBorder.Top;
                else if ( bottom )
                    result |= ResizeBorder.Bottom;

                return result;
            }

            // Other toolbars get edges only, tested in the order top, bottom, left, right, so a
            // corner pixel reports Top or Bottom.
            if ( point.Y <= rect.Top + ResizeProximity )
                return ResizeBorder.Top;
            if ( point.Y >= rect.Bottom - ResizeProximity )
                return ResizeBorder.Bottom;
            if ( point.X <= rect.Left + ResizeProximity )
                return ResizeBorder.Left;
            if ( point.X >= rect.Right - ResizeProximity )
                return ResizeBorder.Right;
            
            return 0;
        }

        #endregion // GetResizeBorder

		#endregion // Base Class Overrides

		#region Properties

		#region ToolbarsManager

		/// <summary>
		/// Returns the toolbars manager that this element is associated with.
		/// </summary>
		/// <value>Returns the toolbars manager that this element is associated with.</value>
		public UltraToolbarsManager ToolbarsManager
		{
			// Read through the window's toolbar on each access.
			get { return this.floatingToolbarWindow.Toolbar.ToolbarsManager; }
		}

		#endregion // ToolbarsManager

		#region CaptionArea

		/// <summary>
		/// Created on first use and reused across layouts.
		/// </summary>
		private FloatingToolbarCaptionAreaUIElement CaptionArea
		{
			get
			{
				if (this.captionArea == null)
				{
					this.captionArea = new FloatingToolbarCaptionAreaUIElement(this, this.floatingToolbarWindow);
				}

				return this.captionArea;
			}
		}

		#endregion // CaptionArea

		#endregion // Properties
	}
}
