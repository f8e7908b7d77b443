namespace Infragistics.Win.UltraWinScrollBar
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Shared;

	/// <summary>
	/// Context menu for <see cref="UltraScrollBar" />.
	/// </summary>
	/// <remarks>
	/// <p class="body">Right-clicking an <see cref="UltraScrollBar"/> raises the <see cref="System.Windows.Forms.ContextMenu.Popup"></see> event and displays a ContextMenu allowing the user to scroll a specified amount within the scroll bar.</p>
	/// </remarks>
	[ToolboxItem(false)]
	public class ScrollContextMenu : WelviLia.IGContextMenu
    {
        #region Members

        // context menu members
        private System.Windows.Forms.MenuItem scrollHereMenuItem;
        private System.Windows.Forms.MenuItem topLeftEdgeMenuItem;
        private System.Windows.Forms.MenuItem bottomRightEdgeMenuItem;
        private System.Windows.Forms.MenuItem pageUpLeftMenuItem;
        private System.Windows.Forms.MenuItem pageDownRightMenuItem;
        private System.Windows.Forms.MenuItem scrollUpLeftMenuItem;
        private System.Windows.Forms.MenuItem scrollDownRightMenuItem;
        
        // our scrollBar
		private UltraScrollBar scrollBar;

        // flag we set in dispose
        private bool isDisposed;

        // the scroll here position
        private Point position = new Point(0,0);

        #endregion // Members

        #region Constructor
		internal ScrollContextMenu( UltraScrollBar scrollBar ) 
		{
			// Use system style
			//
			this.Style = Infragistics.Win.WelviLia.MenuStyle.System;

			if(scrollBar == null) {

                throw new ArgumentNullException();
            }

            this.scrollBar = scrollBar;

            // create our menu objects
            //
            this.scrollHereMenuItem = new Infragistics.Win.WelviLia.IGMenuItem(SR.GetString("ScrollContextMenuScrollHere"), new EventHandler(this.OnScrollHere));
            this.topLeftEdgeMenuItem = new Infragistics.Win.WelviLia.IGMenuItem(SR.GetString("ScrollContextMenuTop"), new EventHandler(this.OnTopLeftEdge));
            this.bottomRightEdgeMenuItem = new Infragistics.Win.WelviLia.IGMenuItem(SR.GetString("ScrollContextMenuBottom"), new EventHandler(this.OnBottomRightEdge));
            this.pageUpLeftMenuItem = new Infragistics.Win.WelviLia.IGMenuItem(SR.GetString("ScrollContextMenuPageUp"), new EventHandler(this.OnPageUpLeft));
            this.pageDownRightMenuItem = new Infragistics.Win.WelviLia.IGMenuItem(SR.GetString("ScrollContextMenuPageDown"), new EventHandler(this.OnPageDownRight));
            this.scrollUpLeftMenuItem = new Infragistics.Win.WelviLia.IGMenuItem(SR.GetString("ScrollContextMenuScrollUp"), new EventHandler(this.OnScrollUpLeft));
            this.scrollDownRightMenuItem = new Infragistics.Win.WelviLia.IGMenuItem(SR.GetString("ScrollContextMenuScrollDown"), new EventHandler(this.OnScrollDownRight));

            // add our initial menu items
            //
            this.MenuItems.AddRange( new System.Windows.Forms.MenuItem[] { this.scrollHereMenuItem,
                                                                           new Infragistics.Win.WelviLia.IGMenuItem("-"),
                                                                           this.topLeftEdgeMenuItem,
                                                                           this.bottomRightEdgeMenuItem,
                                                                           new Infragistics.Win.WelviLia.IGMenuItem("-"),                                                                           
                                                                           this.pageUpLeftMenuItem,
                                                                           this.pageDownRightMenuItem,                                                                            
                                                                           new Infragistics.Win.WelviLia.IGMenuItem("-"),                                                                           
                                                                           this.scrollUpLeftMenuItem,
                                                                           this.scrollDownRightMenuItem
                                                                          } );            

		}
		#endregion // Constructor

		#region RightToLeft

		/// <summary>
		/// Gets or sets a value indicating whether control's elements are aligned to support 
		/// locales using right-to-left fonts.
		/// </summary>
		/// <remarks>
		/// <p class="body">The value returned by this property is that of the RightToLeft 
		/// property of the owning scroll bar.</p>
        /// </remarks>
		public override RightToLeft RightToLeft
		{
			get { return this.scrollBar.RightToLeft; }
			set { base.RightToLeft = value; }
		}
		#endregion	//RightToLeft

		#region OnPopup
		
		/// <summary>
        /// Called when the <see cref="T:System.Windows.Forms.ContextMenu"></see> is displayed.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"></see> that contains the event data.</param>
        protected override void OnPopup(EventArgs e)
        {
            // update our menu position point
            if( null != this.scrollBar )
            {
                if ( this.scrollBar.Disposing || this.scrollBar.IsDisposed )
                {
                    this.position = Point.Empty;
                    this.scrollHereMenuItem.Enabled = false;
                }
                else
                {
                    this.position = this.scrollBar.PointToClient( System.Windows.Forms.Control.MousePosition );
                    this.scrollHereMenuItem.Enabled = this.scrollBar.ClientRectangle.Contains( this.position );
                }

                // update menu texts based on scrollbar orientation
                bool vert = Orientation.Vertical == this.scrollBar.Orientation;
                this.topLeftEdgeMenuItem.Text =     SR.GetString( vert ? "ScrollContextMenuTop"     : "ScrollContextMenuLeftEdge" );
                this.bottomRightEdgeMenuItem.Text = SR.GetString( vert ? "ScrollContextMenuBottom"  : "ScrollContextMenuRightEdge" );
                this.pageUpLeftMenuItem.Text =      SR.GetString( vert ? "ScrollContextMenuPageUp"  : "ScrollContextMenuPageLeft" );
                this.pageDownRightMenuItem.Text =   SR.GetString( vert ? "ScrollContextMenuPageDown"    : "ScrollContextMenuPageRight" );
                this.scrollUpLeftMenuItem.Text =    SR.GetString( vert ? "ScrollContextMenuScrollUp"    : "ScrollContextMenuScrollLeft" );
                this.scrollDownRightMenuItem.Text = SR.GetString( vert ? "ScrollContextMenuScrollDown"  : "ScrollContextMenuScrollRight" );
            }
            base.OnPopup(e);
        }
		#endregion // OnPopup	

		#region Dispose

        /// <summary>
		/// Releases the unmanaged resources used by <see cref="Infragistics.Win.WelviLia.IGContextMenu"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; False to releases only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            this.isDisposed = true;

            base.Dispose(disposing);
        }

		/// <summary>
		/// Returns true if the item has been disposed.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool IsDisposed
		{
			get { return this.isDisposed; }
		}
        #endregion // Dispose

        #region UltraScrollBar
		
		/// <summary>
		/// Returns the <see cref="UltraScrollBar" /> control owning this ContextMenu instance.
		/// </summary>
		public UltraScrollBar UltraScrollBar
		{
			get { return this.scrollBar; }
		}
		#endregion // UltraScrollBar

        #region Menu Yields

        #region OnScrollHere
		
		/// <summary>
        /// Called when the ScrollHere item is clicked.  This method sets the scroll position 
        /// of the specified scrollbar to the position in the scroll track nearest to the last 
        /// right-click. 
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">Empty EventArgs.</param>
        private void OnScrollHere( object sender, EventArgs e )
        {
            if( null == this.scrollBar )
            {
                return;
            }

            this.scrollBar.ScrollHere( this.position );
        }
		#endregion // OnScrollHere

        #region OnTopLeftEdge
		
		/// <summary>
        /// Called when the TopLeftEdge item is clicked.  Scrolls to the very top or very left
        /// of the associated scrollbar.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">Empty EventArgs.</param>
        private void OnTopLeftEdge( object sender, EventArgs e )
        {
            if( null == this.scrollBar )
            {
                return;
            }

            ScrollButton buttonFlag = this.scrollBar.Orientation == Orientation.Vertical ? ScrollButton.Up : ScrollButton.Left;

            ScrollBarInfo si = this.scrollBar.ScrollBarInfo;
            si.MinMaxButtonPressed( buttonFlag );
            si.EndScroll();
        }
		#endregion // OnTopLeftEdge  

        #region OnBottomRightEdge
		
        /// <summary>
        /// Called when the BottomRightEdge item is clicked.  Scrolls to the very bottom or very right
        /// of the associated scrollbar.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">Empty EventArgs.</param>
        private void OnBottomRightEdge( object sender, EventArgs e )
        {
            if( null == this.scrollBar )
            {
                return;
            }

            ScrollButton buttonFlag = this.scrollBar.Orientation == Orientation.Vertical ? ScrollButton.Down : ScrollButton.Right;
            
            ScrollBarInfo si = this.scrollBar.ScrollBarInfo;
            si.MinMaxButtonPressed( buttonFlag );
            si.EndScroll();
        }
		#endregion // OnBottomRightEdge	
    
        #region OnPageUpLeft
		
		/// <summary>
        /// Called when the PageUpLeft item is clicked.  Scrolls up or left one Large Increment
        /// (a page) in the associated scrollbar.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">Empty EventArgs.</param>
        private void OnPageUpLeft( object sender, EventArgs e )
        {
            if( null == this.scrollBar )
            {
                return;
            }

            ScrollButton buttonFlag = this.scrollBar.Orientation == Orientation.Vertical ? ScrollButton.Up : ScrollButton.Left;
            
            ScrollBarInfo si = this.scrollBar.ScrollBarInfo;
            si.LargeIncrement( buttonFlag );
            si.EndScroll();
        }
		#endregion // OnPageUpLeft

        #region OnPageDownRight
		
		/// <summary>
        /// Called when the PageDownRight item is clicked.  Scrolls down or right one Large Increment
        /// (a page) in the associated scrollbar.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">Empty EventArgs.</param>
        private void OnPageDownRight( object sender, EventArgs e )
        {
            if( null == this.scrollBar )
            {
                return;
            }

            ScrollButton buttonFlag = this.scrollBar.Orientation == Orientation.Vertical ? ScrollButton.Down : ScrollButton.Right;
                        
            ScrollBarInfo si = this.scrollBar.ScrollBarInfo;
            si.LargeIncrement( buttonFlag );
            si.EndScroll();
        }
		#endregion // OnPageDownRight	
	
        #region OnScrollUpLeft
		
		/// <summary>
        /// Called when the ScrollUpLeft item is clicked.  Scrolls up or left one Small Increment
        /// in the associated scrollbar.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">Empty EventArgs.</param>
        private void OnScrollUpLeft( object sender, EventArgs e )
        {
            if( null == this.scrollBar )
            {
                return;
            }

            ScrollButton buttonFlag = this.scrollBar.Orientation == Orientation.Vertical ? ScrollButton.Up : ScrollButton.Left;
            
            ScrollBarInfo si = this.scrollBar.ScrollBarInfo;
            si.SmallIncrement( buttonFlag );
            si.EndScroll();
        }
        #endregion // OnScrollUpLeft

        #region OnScrollDownRight
		
		/// <summary>
        /// Called when the ScrollDownRight item is clicked.  Scrolls down or right one Small Increment
        /// in the associated scrollbar.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">Empty EventArgs.</param>
        private void OnScrollDownRight( object sender, EventArgs e )
        {
            if( null == this.scrollBar )
            {
                return;
            }

            ScrollButton buttonFlag = this.scrollBar.Orientation == Orientation.Vertical ? ScrollButton.Down : ScrollButton.Right;
            
            ScrollBarInfo si = this.scrollBar.ScrollBarInfo;
            si.SmallIncrement( buttonFlag );
            si.EndScroll();
        }
        #endregion // OnScrollDownRight     
        #endregion // Menu Yields
    }
}
