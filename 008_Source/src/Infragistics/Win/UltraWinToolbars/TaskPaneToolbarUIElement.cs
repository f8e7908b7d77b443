using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Pager;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Represent a task pane toolbar display element.  If you use a numeric element path (ie: "TOOLBARUIELEMENT:UIELEMENTS:[0]") to access elements that are inside a task pane toolbar, the element at index 0 will always be a TaskPaneUIElement, not the TaskPaneToolbarUIElement returned by GetDescendants(typeof(TaskPaneUIElement)).
    /// </summary>
    public class TaskPaneToolbarUIElement : UIElement
	{
		#region Private members

        private UltraToolbarsDockArea dockArea;
        private UltraTaskPaneToolbar toolbar;
		private ToolbarUIElement headerElement;
        private TaskPaneSplitterUIElement splitterElement;
		private PagerUIElement pagerElement;
		private NavigationButtonAreaUIElement navigationAreaElement;
		private MouseButtons lastMouseUpOrDownButton;

		#endregion Private members

        internal TaskPaneToolbarUIElement( UltraToolbarsDockAreaUIElement parent, UltraTaskPaneToolbar toolbar, UltraToolbarsDockArea ultraToolbarsDockArea )
            : base( parent )
		{
			this.dockArea = ultraToolbarsDockArea;
            this.InitializeElement( toolbar );
		}

		
		
		#region Properties

        /// <summary>
        /// Gets the header <see cref="ToolbarUIElement"/>
        /// </summary>
		internal ToolbarUIElement ToolbarElement
		{
			get
			{
				if ( this.headerElement == null )
				{
                    this.headerElement = new ToolbarUIElement( this, this.toolbar.HeaderToolbar, this.dockArea );
				}

				return this.headerElement;
			}
		}

		private TaskPaneSplitterUIElement SplitterElement
		{
			get
			{
				if ( this.splitterElement == null )
				{
					this.splitterElement = new TaskPaneSplitterUIElement( this, this.toolbar.IsVertical );
				}

				return this.splitterElement;
			}
		}

		private bool IsSplitterElementNeeded
		{
			get
			{
				return this.toolbar.DockedPosition != DockedPosition.Floating && this.toolbar.AllowResize;
			}
		}
		
        
        /// <summary>
		/// Returns the <see cref="UltraTaskPaneToolbar"/> associated with this element
		/// </summary>
		public UltraTaskPaneToolbar Toolbar
		{
			get 
			{
				return this.toolbar;
			}
		}

        /// <summary>
        /// Gets the UltraToolbarsManager associated with this element.
        /// </summary>
        public UltraToolbarsManager ToolbarsManager
        {
            get { return this.Toolbar.ToolbarsManager; }
        }

        
        
        /// <summary>
		/// Gets the pager element for scrolling
		/// </summary>
		private PagerUIElement PagerElement
		{
			get
			{
				if ( this.pagerElement == null )
				{
					this.pagerElement = new PagerUIElement( this, this.toolbar.PagerInfo );
				}

				return this.pagerElement;
			}
		}

		private NavigationButtonAreaUIElement NavigationAreaElement
		{
			get
			{
				if ( this.navigationAreaElement == null )
				{
					this.navigationAreaElement = new NavigationButtonAreaUIElement( this );
				}

				return this.navigationAreaElement;
			}
		}

        #endregion Properties

        #region Methods

		private Point GetToolbarDragOffset( Point dragPoint )
		{
			return new Point( Math.Max( 20, this.toolbar.CalculateFloatingWindowSize().Width / 2 ), 4 + this.toolbar.HeaderToolbarHeight / 2 );
		}

		/// <summary>
		/// Initializes an element for a task pane toolbar
		/// </summary>
		/// <param name="toolbar">The task pane toolbar instance.</param>
        internal void InitializeElement( UltraTaskPaneToolbar toolbar )
		{
			this.toolbar = toolbar;
			this.PrimaryContext = toolbar;
		}

        /// <summary>
		/// Process double click event.
		/// </summary>
        internal void ProcessDoubleClick()
		{
			UltraToolbar toolbar = this.Toolbar;

			if ( toolbar == null )
				return;

			if ( this.ToolbarsManager == null )
				return;

			if ( this.ToolbarsManager.IsDesignMode == false )
			{
				if ( this.ToolbarsManager.Enabled == false ||
					this.ToolbarsManager.LockToolbars == true )
					return;

				if ( toolbar.DockedPosition != DockedPosition.Floating && toolbar.SettingsResolved.AllowFloatingResolved == false )
					return;
			}

			this.ToolbarsManager.OnDragToolbarEnd();

			if ( ( this.lastMouseUpOrDownButton & MouseButtons.Left ) == MouseButtons.Left )    // if the left button went up, dock or undock the toolbar
			{
				ToolbarModifiedEventArgs args;
				if ( toolbar.DockedPosition == DockedPosition.Floating )
				{
					if ( toolbar.RestoreLastDockedPosition() ||
						toolbar.SetNewDockedPosition()
						)
					{
						args = new ToolbarModifiedEventArgs( toolbar, ToolbarChangeType.Docked );
						this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolbarModified, args );
					}
				}
				else
				{
					toolbar.DockedPosition = DockedPosition.Floating;

					args = new ToolbarModifiedEventArgs( toolbar, ToolbarChangeType.Undocked );

					if ( toolbar.FloatingLocation != Point.Empty )
					{
						FloatingToolbarWindowBase floatingWindow = this.ToolbarsManager.GetFloatingWindow( toolbar );

						if ( floatingWindow != null )
							floatingWindow.Location = toolbar.FloatingLocation;
					}

					this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolbarModified, args );
				}
			}
		}

		private void SaveMouseButton( MouseButtons mouseButtons )
		{
			this.lastMouseUpOrDownButton = MouseButtons.None;

			if ( ( mouseButtons & MouseButtons.Left ) == MouseButtons.Left )
				this.lastMouseUpOrDownButton |= MouseButtons.Left;

			if ( ( mouseButtons & MouseButtons.Right ) == MouseButtons.Right )
				this.lastMouseUpOrDownButton |= MouseButtons.Right;
		}

		#endregion Methods

		#region UIElement Overrides

            #region BorderStyle

                public override UIElementBorderStyle BorderStyle
                {
                    get
                    {
                        return base.BorderStyle;
                    }
                }

            #endregion BorderStyle

            #region InitAppearance

		/// <summary>
		/// Initializes an AppearanceData structure.
		/// </summary>
		/// <param name="appearance">AppearanceData object</param>
		/// <param name="requestedProps">Flags indicating which properties are being requested</param>
		protected override void InitAppearance
			(
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps
			)
		{
			this.toolbar.ResolveTaskPaneAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

            #endregion InitAppearance

            #region OnAfterDraw

        /// <summary>
        /// Draws the element (actually handles drawing the indent of a toolbar when customizing).
        /// </summary>
        /// <param name="drawParams">Contains draw parameters.</param>
        protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
        {
            UltraToolbarsManager tm = this.ToolbarsManager;

            if ( tm != null && tm.Customizing == true && tm.CustomizeDialog != null && tm.CustomizeDialog.SelectedObject == this.Toolbar )
            {
                // hide popups
                tm.PopupManager.CloseAllPopups();
                // draw selection rectangle around selected toolbar.
                tm.DrawToolSelectionRect( Rectangle.Inflate( this.Rect, -1, -1 ), ref drawParams );
            }

            base.OnAfterDraw( ref drawParams );
        }

            #endregion OnAfterDraw

            #region OnDoubleClick

        /// <summary>
        /// Called when a mouse double click occurs.
        /// </summary>
        /// <param name="adjustableArea"></param>
        protected override void OnDoubleClick( bool adjustableArea )
        {
            this.ProcessDoubleClick();
        }

            #endregion OnDoubleClick

            #region OnMouseDown

        /// <summary>
        /// Called when the left mouse button is pushed down.
        /// Returning true indicates left mouse message was handled.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="adjustableArea"></param>
        /// <param name="captureMouseForElement"></param>
        /// <returns></returns>
        protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
        {
			this.SaveMouseButton( e.Button );

            // Verify that if LockToolbars is set, that the toolbar is floating.  In that case, it can be dragged back into a dock area
            if ( !this.ToolbarsManager.LockToolbars || this.Toolbar.DockedPosition == DockedPosition.Floating )
            {
                if ( ( e.Button & MouseButtons.Left ) == MouseButtons.Left )
                {
                    UltraToolbarsDockAreaUIElement toolbarsDockArea =
                        this.GetAncestor( typeof( UltraToolbarsDockAreaUIElement ) )
                        as UltraToolbarsDockAreaUIElement;

                    if ( toolbarsDockArea != null && !toolbarsDockArea.IsPopupArea )
                    {
                        captureMouseForElement = toolbarsDockArea;

                        // dragging test
                        Point offset = this.GetToolbarDragOffset( new Point( e.X, e.Y ) );

						UltraToolbar toolbar = this.Toolbar.OwningTaskPaneToolbar == null ? this.Toolbar : this.Toolbar.OwningTaskPaneToolbar;

                        toolbarsDockArea.OnDragToolbarBegin( toolbar );
                        this.ToolbarsManager.OnDragToolbarBegin( toolbar, offset );

                        return true;
                    }
                }
            }

            return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
        }

            #endregion OnMouseDown

            #region OnMouseUp

        /// <summary>
        /// Called when the left mouse button is released.
        /// Returning true indicate that the left mouse message was handled.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override bool OnMouseUp( MouseEventArgs e )
        {
			this.SaveMouseButton( e.Button );

            return base.OnMouseUp( e );
		}

		#endregion OnMouseUp

			#region PositionChildElements

		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			Rectangle mainArea = this.RectInsideBorders;

            if ( mainArea.Width <= 0 || mainArea.Height <= 0 )
                return;

			Rectangle rect;

            if ( this.IsSplitterElementNeeded )
            {
                switch ( this.toolbar.DockedPosition )
                {
                    case DockedPosition.Left:
                        rect = new Rectangle( mainArea.Right - 3, mainArea.Top, 3, mainArea.Height );
                        mainArea.Width -= 3;
                        break;
                    case DockedPosition.Right:
                        rect = new Rectangle( mainArea.Left, mainArea.Top, 3, mainArea.Height );
                        mainArea.Width -= 3;
                        mainArea.X += 3;
                        break;
                    case DockedPosition.Top:
                        rect = new Rectangle( mainArea.Left, mainArea.Bottom - 3, mainArea.Width, 3 );
                        mainArea.Height -= 3;
                        break;
                    case DockedPosition.Bottom:
                        rect = new Rectangle( mainArea.Left, mainArea.Top, mainArea.Width, 3 );
                        mainArea.Height -= 3;
                        mainArea.Y += 3;
                        break;
                    default:
                        rect = Rectangle.Empty;
                        break;
                }

                if ( !rect.Size.IsEmpty )
                {
                    this.SplitterElement.Rect = rect;
                    this.ChildElements.Add( this.SplitterElement );

                    if ( mainArea.Width <= 0 || mainArea.Height <= 0 )
                        return;
                }
            }

			ToolbarUIElement e = this.ToolbarElement;
			e.InitializeElement( this.toolbar.HeaderToolbar );

			Rectangle rect2 = mainArea;

			//adjust toolbar for width
			this.toolbar.HeaderToolbar.AdjustToolWidths( mainArea.Width );

			// We should honor whatever size the UltraTaskPaneToolbar tells us to.
			// Minimum heights are preserved down in the tool methods - so no need to worry about that.
			rect2.Height = Math.Min( this.toolbar.HeaderToolbarHeight, mainArea.Height );


			e.Rect = rect2;
			this.ChildElements.Add( e );

			mainArea.Height -= rect2.Height;
			mainArea.Y += rect2.Height;

            // Get the Navigation area, if it is visible
            if (this.toolbar.ShowNavigationArea)
            {
                NavigationButtonAreaUIElement navAreaElement = this.NavigationAreaElement;
                navAreaElement.Rect = new Rectangle(mainArea.X, mainArea.Y, this.toolbar.NavigationAreaWidth, this.toolbar.NavigationAreaHeight);
                this.ChildElements.Add(navAreaElement);

                mainArea.Height = mainArea.Height - navAreaElement.Rect.Height;
                mainArea.Y = mainArea.Y + navAreaElement.Rect.Height;
            }

			mainArea.Height -= 1;
			mainArea.Y += 1;

			this.toolbar.ReparentPagerControl( this.ToolbarsManager.GetToolbarDockArea( this.toolbar ), true );

			if ( this.toolbar.DockArea != this.Control )
				this.PagerElement.Initialize( null );
			else
				this.PagerElement.Initialize( this.toolbar.PagerInfo );

			this.PagerElement.Rect = mainArea;

			this.ChildElements.Add(this.PagerElement as UIElement);
		}

			#endregion PositionChildElements

        #region UIRole

        /// <summary>
        /// Gets the <see cref="UIRole"/> object that helps in the resolution of appearances.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                return this.toolbar.UIRole;
            }
        }

        #endregion UIRole

        #region WantsInputNotification

        /// <summary>
        /// Returns a <b>bool</b> that indicates whether this element (or one of its 
        /// behaviors) is interested in receiving notices for specific input types.
        /// </summary>
        /// <param name="inputType">The kind of input - represented by
        /// interaction message type - so that the element can decide whether it
        /// wants to be notified </param>
        /// <param name="point">Location where the interaction occurred </param>
        /// <returns>True if the notification should be sent, false otherwise</returns>
        protected override bool WantsInputNotification( UIElementInputType inputType, Point point )
        {
			if (null != this.toolbar && this.toolbar.PreventMouseInputNotification( inputType ) )
            {
                return false;
            }

            return base.WantsInputNotification( inputType, point );
        }

        #endregion WantsInputNotification

		#endregion UIElement Overrides
	}
}
