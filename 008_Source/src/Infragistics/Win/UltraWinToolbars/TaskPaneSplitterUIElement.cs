/*
 * Implements the resize splitter for a docked task pane toolbar, changing the toolbar's docked
 * extent live while the user drags. The base splitter reports drag offsets through OnNewDeltaX and
 * OnNewDeltaY, and both feed OnNewDelta, which updates the extent and refreshes the dock area on
 * every move. lastDelta is the state shared across one drag: it is reset in
 * OnElementAdjustmentStart, so each move applies only the change since the previous one. A drag
 * opens with OnResizeBegin and closes with OnResizeEnd, either in ApplyAdjustment or when capture
 * is aborted. GetAdjustmentRange limits the drag according to the docked position.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using Infragistics.Win;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public class TaskPaneSplitterUIElement : SplitterUIElement
    {
        public TaskPaneSplitterUIElement( TaskPaneToolbarUIElement taskPaneElement, bool vertical ) : base( taskPaneElement, vertical )
        {
        }

        /// <summary>
        /// Gets the owning toolbar through the parent element, or null when there is no parent; the
        /// cast relies on the parent being the TaskPaneToolbarUIElement passed to the constructor.
        /// </summary>
        private UltraTaskPaneToolbar TaskPaneToolbar
        { 
            get 
            {
                if ( this.parentElement == null )
                    return null;

                return ((TaskPaneToolbarUIElement)this.parentElement).Toolbar;
            }
        }

        /// <summary>
        /// A bar that adjusts left/right stands vertically, so this selects the horizontal resize
        /// cursor.
        /// </summary>
        private bool IsVerticalSplitterBar
        {
            get
            {
                return this.SupportsLeftRightAdjustments;
            }
        }

        /// <summary>
        /// Holds the total drag offset already applied in the current drag; int.MinValue means
        /// nothing has been applied yet, and it is treated as zero.
        /// </summary>
        private int lastDelta = int.MinValue;

        private void OnNewDelta( int newDelta )
        {
            UltraTaskPaneToolbar toolbar;

            toolbar = this.TaskPaneToolbar;
            if ( null == toolbar )
                return;

            // Both axis callbacks funnel here, so a repeated offset would otherwise apply the same
            // increment twice.
            if ( newDelta == lastDelta )
                return;

            // Only the increment since the last move is added. For a left-docked pane at extent
            // 200, a first delta of 10 gives 210, and a later delta of 25 adds 15 to give 225.
            int newWidth = toolbar.InternalDockedContentExtent;

            // A pane docked left or top grows as the splitter moves right or down. A pane docked
            // right or bottom grows as it moves left or up, so the sign of the increment flips.
            if ( DockedPosition.Left == toolbar.DockedPosition ||
                 DockedPosition.Top == toolbar.DockedPosition )
                newWidth += newDelta - ( lastDelta == int.MinValue ? 0 : lastDelta );
            else
                newWidth -= newDelta - ( lastDelta == int.MinValue ? 0 : lastDelta );

            lastDelta = newDelta;

            // Since we are getting the delta on every mouse move, refresh the size of the
            // docked area so the drawing of the adjustment bar will work properly.
            toolbar.DockedContentExtent = newWidth;
            // The new extent must reach the dock area before Control.Update repaints, or the
            // splitter would be drawn at a stale position.
            toolbar.DockArea.RefreshDockAreaSize();

            // Force the toolbar to redraw with the new delta
            Control.Update();
        }

        /// <summary>
        /// True only when the pane is docked bottom or right, where the splitter sits on the side
        /// facing the docked control.
        /// </summary>
        protected override bool AdjustForControlPosition
        {
            get
            {
                switch ( TaskPaneToolbar.DockedPosition )
                {
                    case DockedPosition.Bottom:
                    case DockedPosition.Right:
                        return true;

                    case DockedPosition.Top:
                    case DockedPosition.Left:
                        return false;
                    // Any unrecognized position asserts in debug builds and is treated like top or
                    // left.
                    default:
                        Debug.Assert( false, "unknown alignment" );
                        return false;
                }
            }
        }

        public override UIElementBorderStyle BorderStyle
        {
            get
            {				
                return UIElementBorderStyle.None;
            }
        }
        protected override bool DrawAdjustmentBarWhileSizing
        {
            get
            {				
                return false;
            }
        }

        /// <summary>
        /// Resizing is disabled when the parent is not a task pane element, it has no toolbar, or
        /// the toolbar's resolved AllowResize setting is false.
        /// </summary>
        public override bool Enabled
        {
            get 
            { 
                TaskPaneToolbarUIElement taskPaneElement;

                taskPaneElement = this.Parent as TaskPaneToolbarUIElement;

                if ( null == taskPaneElement ||
                     null == taskPaneElement.Toolbar ||
                     false == taskPaneElement.Toolbar.AllowResizeResolved )
                    return false;

                return base.Enabled; 
            }
            set { base.Enabled = value; }
        }

        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            // Sets a transparent back color and clears the flag so that base resolution does not
            // override it.
            if ( UltraToolbarsManager.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha ) )
            {
                appearance.BackColorAlpha = Alpha.Transparent;
                requestedProps &= ~AppearancePropFlags.BackColorAlpha;
            }

            base.InitAppearance( ref appearance, ref requestedProps );
        }

        /// <summary>
        /// The delta is ignored because OnNewDelta has already applied the size during the drag;
        /// all that remains is ending the resize.
        /// </summary>
        public override void ApplyAdjustment(Point delta)
        {
            if ( null != this.TaskPaneToolbar )
                this.TaskPaneToolbar.OnResizeEnd( );
        }


        public override void GetAdjustmentRange(System.Drawing.Point point, out Infragistics.Win.UIElementAdjustmentRangeParams range)
        {
            // Starts from the base range and then narrows it for the dock side.
            base.GetAdjustmentRange(point, out range);

			UltraTaskPaneToolbar taskPaneToolbar = this.TaskPaneToolbar;
			UltraToolbarsManager toolbarsManager = taskPaneToolbar == null ? null : taskPaneToolbar.ToolbarsManager;

			if (taskPaneToolbar == null || toolbarsManager == null)
				return;

			// Compare against the available display size in the toolbars manager, not the client rect of the
			// workarea for the task pane toolbar because it may have siblings in the dock area.
            Rectangle bounds = toolbarsManager.InnerDockedControlsBounds;

			switch (taskPaneToolbar.DockedPosition)
			{
				case Infragistics.Win.UltraWinToolbars.DockedPosition.Top:
					// For a top-docked pane, downward growth is capped by both MaximumDockedExtent
					// and the available height. Upward shrinkage stops at MinimumDockedExtent,
					// never positive. For example, a height of 300 with a minimum of 100 gives
					// maxDeltaUp of -200.
					range.maxDeltaDown = Math.Min(taskPaneToolbar.MaximumDockedExtent, bounds.Height);
					range.maxDeltaUp = Math.Min(0, taskPaneToolbar.MinimumDockedExtent - taskPaneToolbar.Height);
					break;

				case Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom:
					// This mirrors the top case because a bottom-docked pane grows upward, so the
					// growth limit is negative.
					range.maxDeltaUp = -Math.Min(taskPaneToolbar.MaximumDockedExtent, bounds.Height);
					range.maxDeltaDown = Math.Max(0, taskPaneToolbar.Height - taskPaneToolbar.MinimumDockedExtent);
					break;

				case Infragistics.Win.UltraWinToolbars.DockedPosition.Left:
					range.maxDeltaRight = Math.Min(taskPaneToolbar.MaximumDockedExtent, bounds.Width);
					range.maxDeltaLeft = Math.Min(0, taskPaneToolbar.MinimumDockedExtent - taskPaneToolbar.Height);
					break;

				case Infragistics.Win.UltraWinToolbars.DockedPosition.Right:
					range.maxDeltaLeft = -Math.Min(taskPaneToolbar.MaximumDockedExtent, bounds.Width);
					range.maxDeltaRight = Math.Max(0, taskPaneToolbar.Height - taskPaneToolbar.MinimumDockedExtent);
					break;
			}

		}


		/// <summary>
		/// Called on mouse down to indicate that user has started adjusting the element.
		/// </summary>
		/// <param name="isUpDownAdjustment">True if we are adjusting up or down.</param>
		/// <param name="initialUpDownAdjustmentPointInBottomBorder">Whether the original upDown adjusting mouse point was within bottom border</param>
		/// <param name="isLeftRightAdjustment">True if we are adjusting left or right.</param>
		/// <param name="initialLeftRightAdjustmentPointInRightBorder">Whether the original leftRight adjusting mouse point was within right border.</param>
		protected override void OnElementAdjustmentStart(bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder, bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder)
		{
            // Must be reset before any delta arrives, or the first move would subtract the
            // previous drag's final offset.
            lastDelta = int.MinValue;

			base.OnElementAdjustmentStart(isUpDownAdjustment, initialUpDownAdjustmentPointInBottomBorder, isLeftRightAdjustment, initialLeftRightAdjustmentPointInRightBorder);
			this.TaskPaneToolbar.OnResizeBegin();
		}


        protected override void OnNewDeltaX(int newDeltaX)
        {
            // The base splitter records the offset first, then the size is applied.
            base.OnNewDeltaX( newDeltaX );
            OnNewDelta( newDeltaX );
        }


        protected override void OnNewDeltaY(int newDeltaY)
        {
            base.OnNewDeltaY( newDeltaY );
            OnNewDelta( newDeltaY );
       
        }

        public override Cursor GetAdjustableCursor(Point point)
        {
            if ( this.IsVerticalSplitterBar )
                return Cursors.SizeWE;

            return Cursors.SizeNS;
        }

        /// <summary>
        /// Ends the toolbar's resize state when the drag is cancelled; this element does not
        /// restore the extent that was already applied during the drag.
        /// </summary>
        protected override void OnCaptureAborted()
        {
            if ( null != this.TaskPaneToolbar )
                this.TaskPaneToolbar.OnResizeEnd();

            base.OnCaptureAborted();
        }
    }

}
