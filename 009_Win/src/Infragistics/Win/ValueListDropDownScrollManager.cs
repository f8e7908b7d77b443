using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win
{
	/// <summary>
	/// Manages the vertical scrolling of a ValueListDropDown.
	/// </summary>
	internal class ValueListDropDownScrollManager
	{
		private ValueListDropDown	control;
		private ScrollBarInfo		vScrollBar;

		private int					scrollPosition;		// index of first item displayed
        
        // fields for drag scrolling
        internal const              int dragScrollTimerInterval = 250;

        private System.Windows.Forms.Timer dragScrollTimer;
        private int dragScrollLines;
        private int dragScrollInterval;
		private bool isDirty = true;
		private ScrollBarViewStyle viewStyle = ScrollBarViewStyle.Standard;


		internal ValueListDropDownScrollManager( ValueListDropDown control )
		{
			this.control = control;
		}



		// SIMPLE PROPERTIES

        #region VScrollBarInfo

		internal ScrollBarInfo VScrollBarInfo 
		{
			get 
			{
				if ( null == this.vScrollBar ) 
				{
					this.vScrollBar = new ScrollBarInfo( this.control, Orientation.Vertical, null );
					this.vScrollBar.Scroll				+= new ScrollEventHandler(OnScroll);
                    this.vScrollBar.ValueChanged		+= new EventHandler(OnScrollValueChanged);
				
					// leave the dropdown control with the focus when drag scrolling 
					this.vScrollBar.SetFocusOnClick = false;
					// The ScrollBarInfo has its own ViewStyle property
					this.vScrollBar.ViewStyle = this.viewStyle;
				}

				if ( this.isDirty )
				{
					this.RecalculateMetrics();
				}

				return this.vScrollBar;
			}
		}


        #endregion //VScrollBarInfo

        #region ScrollPosition

		internal int ScrollPosition 
		{
			get 
			{
				this.VerifyScrollPosition();
				return this.scrollPosition;
			}
		}

        #endregion //ScrollPosition

        #region SetScrollPosition

		internal void SetScrollPosition( int newValue )
		{
			this.scrollPosition = newValue;
			this.VerifyScrollPosition();
			this.VScrollBarInfo.Value = this.scrollPosition;
		}

        #endregion //SetScrollPosition

        #region VerifyScrollPosition

		internal void VerifyScrollPosition()
		{
			int scrollPos = this.scrollPosition;
			this.scrollPosition = Math.Min( scrollPos, this.VScrollBarInfo.MaximumDragValue );
			scrollPosition = Math.Max( scrollPosition, this.VScrollBarInfo.Minimum );

		}

        #endregion //VerifyScrollPosition


		// EVENT HANDLERS
        
		#region OnScroll

		private void OnScroll(object sender, ScrollEventArgs e)
		{
			if (sender == this.vScrollBar )
			{
                int newScrollPosition = Math.Min( e.NewValue, this.VScrollBarInfo.MaximumDragValue );
				this.scrollPosition = newScrollPosition;
                this.control.UIElement.DirtyChildElements( true );
			}
            
        }

        #endregion //OnScroll

        #region OnScrollValueChanged

		private void OnScrollValueChanged(object sender, EventArgs args)
		{
			this.VerifyScrollValue();

			if ( sender == this.VScrollBarInfo )
			{
				this.scrollPosition = this.VScrollBarInfo.Value;
			}

            this.control.UIElement.DirtyChildElements();

			this.control.InternalNotifyAccessibleClients( AccessibleEvents.Reorder, -1 );
		}  

		#endregion //OnScrollValueChanged
        
		#region VerifyScrollValue

		private void VerifyScrollValue()
		{
			ScrollBarInfo scrollBar = this.VScrollBarInfo;

			if ( scrollBar.Value > scrollBar.MaximumDragValue )
				scrollBar.Value = scrollBar.MaximumDragValue;
		}

        #endregion //VerifyScrollValue
        
		#region CALCULATION METHODS

		#region RecalculateMetrics

		internal bool IsDirty
		{
            get
            {
				return this.isDirty;
            }

			set
			{
				this.isDirty = value;
			}
		}

		internal void RecalculateMetrics() 
		{
            // bail out if we are still good
            if ( !this.isDirty )
                return;
            
            this.isDirty = false;

			// gather some values
			int	itemCount		= this.control.Items.Count;

			int max				= Math.Max( itemCount - 1, 1 );

			ScrollBarInfo vs	= this.VScrollBarInfo;

			vs.SmallChange		= 1;
            int maxItemCount    = this.MaxDropDownItemsResolved;

            // If the list of variable height then default maxItemsCOunt to 1
            // for use with the LargeChange and scrollposition
            ValueList vl = this.control.ValueList;
            if ( vl.DrawMode == System.Windows.Forms.DrawMode.OwnerDrawVariable )
            {
                bool fixedHeight = false;
                int itemHeight = 0;
                
                vl.ItemMetrics.GetItemHeightInfo( out fixedHeight, out itemHeight );
                
                // if the height is not fixed then set so only 1 item will scroll at a
                // time
                if ( !fixedHeight )
                    maxItemCount = 1;
            }

            vs.LargeChange = maxItemCount;
			vs.Minimum = 0;
			vs.Maximum = max;
		}
        #endregion //RecalculateMetrics            

        #region ScrollExtent

		public Size ScrollExtent 
		{
			get 
			{
				ValueList valueList = this.control.ValueList;

                ValueListDropDownItemsCollection items = this.control.Items;

				int itemCount = items.Count;

				ValueListItemMetrics itemMetrics = valueList.ItemMetrics;

				Size scrollExtent = Size.Empty;

				for ( int i = 0; i < itemCount; i++ ) 
				{
					ValueListItem item = items[i];
					Size size = itemMetrics.GetItemSize( item, i );
					scrollExtent.Width = Math.Max( scrollExtent.Width, size.Width );
					scrollExtent.Height += size.Height;
				}

				if ( control.HasMRUItems )
					scrollExtent.Height += ValueListItemMetrics.GetMruDividerHeight( control );

				return scrollExtent;
			}
		}
		#endregion //ScrollExtent

		#region NeedsVerticalScrollbar

		public bool NeedsVerticalScrollbar( int viewableAreaHeight ) 
		{
			Size scrollExtent = this.ScrollExtent;
			return viewableAreaHeight < scrollExtent.Height;
		}

		#endregion //NeedsVerticalScrollbar	
	
		#endregion // CALCULATION METHODS

		#region DragScrollTimer
        
		internal Timer DragScrollTimer
		{
			get
			{                
				// the timer is created lazily
				if ( null == this.dragScrollTimer )
				{
					Timer dragScrollTimer = this.dragScrollTimer = Utilities.CreateTimer();

					dragScrollTimer.Enabled = false;
					dragScrollTimer.Interval = dragScrollTimerInterval;

					// hook up the drag scroll timer
					dragScrollTimer.Tick += new EventHandler( this.OnDragScrollTimerTick );
				}

				return this.dragScrollTimer;

			}
		}

		internal void KillDragScrollTimer( bool destroy )
		{
			if ( this.dragScrollTimer != null )
			{
				this.dragScrollTimer.Stop();

				if ( destroy )
				{
					this.dragScrollTimer.Tick -= new EventHandler( this.OnDragScrollTimerTick );

					this.dragScrollTimer.Dispose();
					this.dragScrollTimer = null;
				}
			}
		}
		#endregion //DragScrollTimer

        #region OnDragScrollTimerTick
		private void OnDragScrollTimerTick(object sender, EventArgs e)
		{
			if ( this.dragScrollTimer == null )
				return;

			if ( this.dragScrollLines != 0 )
			{
				// create a simulated mouse wheel event using 120 * the magnitude
				MouseEventArgs args = new MouseEventArgs( MouseButtons.None,0,
					0,0, 120 * this.dragScrollLines );

				// call the drag scroll method
				this.DoDragScroll( args );
			}

			// reset the interval each refresh to the value set by the 
			// OnDragScrollPositionChanged method
			this.dragScrollTimer.Interval = dragScrollInterval;
		}

		#endregion //OnDragScrollTimerTick

		#region OnDragScrollPositionChanged

		public void OnDragScrollPositionChanged( int magnitude, int sign )
		{
			// Shut off the scroll timer if the position isn't outside the
			// drag area. Otherwise set the direction and period and start
			// the scroll timer.
			if ( magnitude == 0 )
			{
				this.dragScrollLines = 0;
				this.DragScrollTimer.Stop();
				return;
			}

			this.dragScrollLines = sign * -1;

			this.dragScrollInterval = GetDragScrollTimerInterval(magnitude);

			this.DragScrollTimer.Start();
		}
        #endregion //OnDragScrollPositionChanged

        #region GetDragScrollTimerInterval
		// Sets the dragscroll interval proportional to the
		// distance the mouse moved from the visible work area
		private static int GetDragScrollTimerInterval( int distance )
		{
			int nominalTimerInterval = dragScrollTimerInterval;
			int minimumTimerInterval = 5;

			// our theshold distance beyond the working area of the screen
			// at which point we'll go to the shortest timer interval
			// We'll set it to 20% of the screen height
			double logval = Math.Log(nominalTimerInterval / minimumTimerInterval);
			double threshold, normalizedDistance, rawval;
			int finalval;
			System.Drawing.Rectangle workArea = Utilities.GetPrimaryScreen().WorkingArea;
			threshold = workArea.Height * .2 ;
			normalizedDistance = distance / threshold ;

			// use log approach which is more inline with the nonlinear appearance
			// of perceived time
			normalizedDistance = Math.Abs(normalizedDistance * logval);
			rawval = (nominalTimerInterval / Math.Pow(Math.E, normalizedDistance));
			finalval = (int)rawval;
			finalval = Math.Max(finalval, 1);

			return finalval;
		}

        #endregion //GetDragScrollTimerInterval

        #region DoDragScroll

		public void DoDragScroll( MouseEventArgs args )
		{
			int sign = args.Delta <= 0 ? ( args.Delta >= 0 ? 0 : 1 )	: -1;

			if ( sign  != 0 )
			{
				// while 1 line is 120 pixels we have to make sure it's what the user might
				// specify for each scroll from the mousewheel
				//
				int lines = Math.Abs( args.Delta ) / 120;

				int sp = this.ScrollPosition;

				sp += lines * sign;

				this.SetScrollPosition( sp );
			}

		}

        #endregion //DoDragScroll

        #region Dispose

		public void Dispose() 
		{
			// cleanup scroll timer
			this.KillDragScrollTimer( true );

			// get rid of scroll bars
			if ( this.vScrollBar != null ) 
			{
				this.vScrollBar.Scroll		-= new ScrollEventHandler(OnScroll);
				this.vScrollBar.ValueChanged-= new EventHandler(OnScrollValueChanged);
				this.vScrollBar.Dispose();
			}
		}
        #endregion //Dispose

        #region ScrollBarLook property

		public ScrollBarLook ScrollBarLook
		{
			get 
			{
				return this.VScrollBarInfo.ScrollBarLook;
			}
			set
			{
				this.VScrollBarInfo.ScrollBarLook = value;
			}
		}

        #endregion //ScrollBarLook property

        #region ViewStyle property

		public ScrollBarViewStyle ViewStyle
		{
			get 
			{
				return this.VScrollBarInfo.ViewStyle;
			}
			set
			{
				this.VScrollBarInfo.ViewStyle = value;

			}
		}

        #endregion //ViewStyle property

        #region MaxDropDownItemsResolved property

		// The MaxDropDownItems property can get changed by the library
		// if the overall height and weight of the dropdown window would
		// evaluate to a value that would flow off then screen. In this case
		// it will get resolved to the number of items that will fit on the
		// screen
        public int MaxDropDownItemsResolved
        {
            get
            {
                bool  fixedHeight = this.control.ValueList.DropDownResizeHandleStyleResolved != DropDownResizeHandleStyle.None;

				// If the drop down is due to open and either its height is zero
				// or it isn't visible then return the maxdropdownitems
				// value
				if ( !fixedHeight )
				{
					if ( this.control.Height == 0 || !this.control.Visible ) 
						return this.control.MaxDropDownItems;
				}

                

                Size itemViewArea = ValueListItemMetrics.GetItemAreaSize( this.control );
                int height = itemViewArea.Height;

                int maxDropDownItems = this.control.MaxDropDownItems;
                int itemHeight = this.control.GetItemHeight( );
                int measuredHeight = itemHeight * maxDropDownItems;
                
                if ( !fixedHeight && measuredHeight <= height )
					return maxDropDownItems;

                // we're going to adjust the max items down
                int adjust = measuredHeight - height;
                adjust = (int)Math.Ceiling((double)adjust/ itemHeight);
                maxDropDownItems = Math.Max( maxDropDownItems - adjust, 1);

                return maxDropDownItems;
            }
        }

        #endregion //MaxDropDownItemsResolved property
	}
}
