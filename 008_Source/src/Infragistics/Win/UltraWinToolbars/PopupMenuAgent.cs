using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using Infragistics.Win.Misc;


namespace Infragistics.Win.UltraWinToolbars
{
	internal class PopupMenuAgent : PopupToolAgentBase
	{
        internal const int POPUP_TOOLBAR_DEFAULT_WIDTH = 150;

		#region Private Vars
		
		// reference to owning tool
		private PopupMenuTool popupMenuTool = null;

		#endregion	// Private Vars

		#region Constructor
		
		/// <summary>
		/// Constructor
		/// </summary>
		public PopupMenuAgent( PopupMenuTool popupMenuTool ) : base( popupMenuTool )
		{
			this.popupMenuTool = popupMenuTool;
		}
	
		#endregion	// Constructor

		#region AfterDropDown

		/// <summary>
		/// Called after a dropdown has been made visible
		/// </summary>
		protected internal override void AfterDropDown( )
		{
			// Trigger the VerifyChildElements to be called in case the
			// elements were cached since that is what the element does.
            if ((null != this.PopupControl) && null != this.popupMenuTool && null != this.popupMenuTool.ControlContainerHost)
			{
				Infragistics.Win.ControlUIElementBase controlElement = this.PopupControl.ControlElement;
				if ( controlElement != null )
					controlElement.VerifyChildElements();
			}

			this.ToolbarsManager.FireEvent( ToolbarEventIds.AfterToolDropdown, new ToolDropdownEventArgs( this.PopupMenuTool, this.SourceControl ) );
			
			base.AfterDropDown();
		}

		#endregion	// AfterDropDown

		#region AllowResize

		/// <summary>
		/// Indicates if the popup window may be resized.
		/// </summary>
        protected internal override bool AllowResize
		{
			get
			{
				foreach ( MenuItemBase item in this.MenuItems )
				{
					if ( item is ControlContainerToolMenuItem )
						return true;
				}

				return base.AllowResize;
			}
		}

		#endregion // AllowResize

		#region AllowTearaway

		/// <summary>
		/// Indicates if the popup supports tearaways.
		/// </summary>
        protected internal override bool AllowTearaway
		{
			get
			{
				return this.PopupMenuTool.AllowTearawayResolved && null != this.TearawayTool;
			}
		}

		#endregion // AllowTearaway

		#region BeforeDropDown

		/// <summary>
		/// Called before a dropdown is made visible.
		/// </summary>
		/// <param name="cancel">true if the operation should be cancelled</param>
		protected internal override void BeforeDropDown( ref bool cancel )
		{
			UltraToolbarsManager mgr = this.ToolbarsManager;

			// case 2287
			// fire the BeforeToolDropdown
			//
			BeforeToolDropdownEventArgs e = new BeforeToolDropdownEventArgs( this.PopupTool, this.SourceControl );
			mgr.FireEvent( ToolbarEventIds.BeforeToolDropdown, e );

            // Do not allow the event to cancel dropdown of menus on the application 
            // menu when in Office 2007 view.
            //
            if (false == this.PopupTool.OwnerIsApplicationMenuArea || false == mgr.EnforceOffice2007Resolution)
			    cancel = e.Cancel;

			// have a method do this
			if ( false == cancel )
				this.popupMenuTool.RefreshDropDownIfToolsWereChanged( );
			base.BeforeDropDown( ref cancel );
		}

		#endregion	// BeforeDropDown
	
		#region CalculateRequiredDropDownSize

		/// <summary>
		/// Called to calculate the sizes of the dropdown.
		/// </summary>
		/// <param name="minSize">Output parameter that allows method to set the minSize</param>
		/// <param name="preferredMinSize">Output parameter that allows method to set the preferredMinSize</param>
		/// <param name="preferredSize">Output parameter that allows method to set the preferredSize</param>
		/// <param name="maxSize">Output parameter that allows method to set the maxSize</param>
		internal override void CalculateRequiredDropDownSize( 
			out Size minSize, 
			out Size preferredMinSize, 
			out Size preferredSize, 
			out Size maxSize )
		{
			if (this.PopupMenuTool.SettingsResolved.PopupStyleResolved == PopupStyle.Toolbar &&
				this.PopupControl != null)
			{
				minSize = preferredMinSize = preferredSize = maxSize = this.PopupControl.Size;
				return;
			}

			base.CalculateRequiredDropDownSize(out minSize, out preferredMinSize, out preferredSize, out maxSize);
		}

		#endregion //CalculateRequiredDropDownSize

		#region CanResize
		/// <summary>
		/// Used by derived classes to indicate if they support resizing.
		/// </summary>
		protected internal override bool CanResize
		{
			get
			{
				bool isPopupToolBar = (this.PopupMenuTool.SettingsResolved.PopupStyleResolved == PopupStyle.Toolbar);
				return (!isPopupToolBar);
			}
		}
		#endregion // CanResize

		#region GetImageBaseSize
		
		/// <summary>
		/// Returns the base size of the image area
		/// </summary>
		/// <param name="context"></param>
        protected internal override Size GetImageBaseSize(Object context)
		{
			// The SystemMenu never uses the standard image sizes.
			//
			if (this.PopupTool is SystemMenuTool)
			{
				return new Size(10, 12);
			}

            if (this.ShouldShowImages(context) && null != this.PopupMenuTool)
            {
                // If this is a left app menu and it doesn't have a resolved setting
                // then inherit its imagesize from top-level app menu
                if (this.IsParentLeftApplicationMenu && this.PopupMenuTool.Settings.UseLargeImages == DefaultableBoolean.Default)            
                    return this.PopupMenuTool.OwningApplicationMenuArea.ApplicationMenu.MenuAgent.GetImageBaseSize( this.PopupTool );

                if (this.PopupMenuTool.SettingsResolved.UseLargeImagesResolved)
                    return this.ToolbarsManager.ImageSizeLarge;
                else
                    return this.ToolbarsManager.ImageSizeSmall;
            }

            return base.GetImageBaseSize(context);
		}
		
		#endregion // GetImageBaseSize

		#region GetPopupControl

		/// <summary>
		/// Used to get the popup control for the agent.
		/// </summary>
		/// <returns></returns>
        protected internal override PopupControlBase GetPopupControl()
		{
			PopupMenuControl popupMenuControl = null;
			if (this.PopupMenuTool.SettingsResolved.PopupStyleResolved == PopupStyle.Toolbar)
			{
				Size toolbarSize = this.PopupMenuTool.PopupToolbar.GetMetrics(new Size(POPUP_TOOLBAR_DEFAULT_WIDTH, 0), Size.Empty).Size;
				UltraToolbarsDockArea dockArea = new UltraToolbarsDockArea(DockStyle.None);
				dockArea.Size = toolbarSize;
				dockArea.ToolbarsManager = this.ToolbarsManager;
				dockArea.AddToolbar(this.PopupMenuTool.PopupToolbar, 0, 0);

                // pass the sized availible to us by the manager so we can take the right-most toolbar button into account
                this.PopupMenuTool.PopupToolbar.InternalSetFloatingSize( toolbarSize );

				popupMenuControl = PopupMenuControl.Create( this, dockArea );
				
                this.SetControlSizeForPopupStyleToolbar( popupMenuControl, dockArea );

				// add the toolbar first so the correct z-order will be done
				popupMenuControl.Controls.Add(dockArea);
			}
			else
			{
				popupMenuControl = PopupMenuControl.Create( this );

                popupMenuControl.Size = this.CalculateRequiredDropDownSize();

				this.SyncControlContainerHost(popupMenuControl);
			}

			return popupMenuControl;
		}

		#endregion	// GetPopupControl

		#region IsSideStripVisible
		/// <summary>
        /// Indicates if the side strip is visible.
		/// </summary>
        protected internal override bool IsSideStripVisible
		{
			get
			{
				return this.PopupMenuTool.SettingsResolved.IsSideStripVisibleResolved;
			}
		}
		#endregion // IsSideStripVisible
        
        #region OkToDropDown

        /// <summary>
        /// Returns true if all the necessary conditions
        /// have been met to display this dropdown
        /// </summary>
        protected internal override bool OkToDropDown
        {
            get
            {
                if (this.PopupMenuTool.SettingsResolved.PopupStyleResolved == PopupStyle.Menu)
                    return base.OkToDropDown;
                else if (this.PopupMenuTool.PopupToolbar != null)
                    return true;

                return false;
            }
        }

        #endregion // OkToDropDown
        
        #region OnPopupClosed
		/// <summary>
		/// Called after the popup is closed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        protected internal override void OnPopupClosed(object sender, EventArgs e)
		{
            if (this.PopupMenuTool != null && this.PopupMenuTool.HasPopupToolbar && this.PopupControl != null && this.PopupControl.Controls.Count > 0)
            {
                UltraToolbarsDockArea dockArea = this.PopupControl.Controls[0] as UltraToolbarsDockArea;

                if (dockArea != null)
                    dockArea.RemoveToolbar(this.PopupMenuTool.PopupToolbar);
            }

            foreach (MenuItemBase item in this.MenuItems)
            {
                // Since we may need to recreate the control, we should reset the cache
                // since the control property will be initialized when the control is
                // redisplayed. This allows us to prevent the control referenced from 
                // extending the lifetime of the menu's control.
                //
                ControlContainerToolMenuItem containerMenuItem = item as ControlContainerToolMenuItem;

                if (containerMenuItem != null)
                    containerMenuItem.ResetCache();

                // set the tool with the control to null since the menus are recreated
                // to ensure that the control is only displayed in the dockarea. if the
                // toolbar contains an embeddable control container tool, it will setup
                // the relationships on popup.
                ControlContainerTool controlContainerTool = item.Tool as ControlContainerTool;

                if (controlContainerTool != null)
                    controlContainerTool.SetToolWithContainedControl(false, null);
            }

			popupMenuTool.ControlContainerHost = null;

			this.ToolbarsManager.FireEvent( ToolbarEventIds.AfterToolCloseup, new ToolDropdownEventArgs( this.PopupMenuTool, this.SourceControl ) );

			base.OnPopupClosed(sender, e);
		}
		#endregion // OnPopupClosed

        #region OnPopupWidthChanged

        /// <summary>
        /// Called when the right-most toolbar button's width has changed
        /// </summary>
        /// <param name="newWidth"></param>
        internal override void OnPopupWidthChanged( int newWidth )
        {
            // pass the sized availible to us by the manager so we can take the right-most toolbar button into account
            base.OnPopupWidthChanged(newWidth - (2 * this.Metrics.PaddingAroundMenuitem) );
        }

        #endregion //OnPopupWidthChanged

		#region PopupStyle
		/// <summary>
        /// Returns the popup style of the popup tool
		/// </summary>
        protected internal override PopupStyle PopupStyle
		{
			get
			{
				return this.PopupMenuTool.SettingsResolved.PopupStyleResolved;
			}
		}
		#endregion // PopupStyle

		#region ProcessLeftArrowKey

		/// <summary>
		/// Called when the left arrow key is pressed.
		/// </summary>
        protected internal override bool ProcessLeftArrowKey()
		{
			PopupMenuTool tool = this.PopupMenuTool;

			if ( null != tool )
			{
                if (tool.OwnerIsMenuInternal)
                {
					this.CloseDropDown(false);

					PopupMenuTool otherMenu = tool.OwningMenuInternal;

					// We still need to check for null because it is possible for 
					// a popup to not have its parent set if it came from the app menu on a ribon.
					// if the parent menu is open then close ourselves
					// and activate the parent
					if (otherMenu.IsOpen && null != otherMenu.MenuAgent)
					{
						foreach (MenuItemBase mi in otherMenu.MenuAgent.MenuItems)
						{
							if (mi.Tool == tool &&
								mi.CanActivate)
							{
								mi.Activate();
								break;
							}
						}
					}

					return true;
                }
                else if (tool.OwnerIsApplicationMenuArea)
                {
                    this.CloseDropDown(false);

                    ApplicationMenu appMenu = tool.OwningApplicationMenuArea.ApplicationMenu;

                    // if the parent menu is open then close ourselves
                    // and activate the parent
                    if (appMenu.IsOpen)
                    {
                        MenuItemBase owningItem = appMenu.MenuAgent.GetMenuItemFromTool(tool);

						if (owningItem != null)
							owningItem.Activate();
                    }

                    return true;
                }
			}
			
			return base.ProcessLeftArrowKey();
		}

		#endregion	// ProcessLeftArrowKey

        #region ResolveSideStripAppearance
		/// <summary>
		/// Resolves the appearance for the side strip area.
		/// </summary>
		/// <param name="appearance">Target AppearanceData</param>
		/// <param name="requestedProps">Requested propertiesFlags</param>
        protected internal override void ResolveSideStripAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ToolbarsManager.ResolveSideStripAppearance(this.PopupMenuTool, ref appearance, ref requestedProps);
		}
		#endregion	// ResolveSideStripAppearance

        #region ShowSupplementalDropShadows
        /// <summary>
        /// An empty dropshadowarea is added to the popup to account for west and south drop shadows not being available.
        /// </summary>
        protected override bool ShowSupplementalDropShadows
        {
            get 
            {
                // Do not apply the drop shadows to the system menu since it handles the bottom part
                // of the border itself.
                //
                if (this.PopupTool is SystemMenuTool)
                    return false;

                return this.ShowDropShadows;
            }
        }
        #endregion //ShowSupplementalDropShadows

        #region ShowToolbarList

        internal override bool ShowToolbarList(Point screenPt, ToolBase tool)
        {
            if (tool != null)
            {
                this.ToolbarsManager.ShowToolbarListPopup(screenPt, tool, this.PopupControl);

                return true;  // Handled here.
            }
            else
            {
                return base.ShowToolbarList(screenPt, tool);
            }
        }
        #endregion //ShowToolbarList

		#region SideStripImagePadding
		/// <summary>
        /// The number of pixels used for padding around the image in the side strip area.
		/// </summary>
        protected internal override int SideStripImagePadding
		{
			get
			{
				return this.PopupMenuTool.SettingsResolved.SideStripImagePaddingResolved;
			}
		}
		#endregion // SideStripImagePadding
	
		#region SideStripWidth
		/// <summary>
        /// The width of the sidestrip area.
		/// </summary>
        protected internal override int SideStripWidth
		{
			get
			{
				return this.PopupMenuTool.SettingsResolved.SideStripWidthResolved;
			}
		}
		#endregion // SideStripWidth

        #region SideStripText
        /// <summary>
        /// The text displayed in the sidestrip area.
        /// </summary>
        protected internal override string SideStripText
        {
            get
            {
                return this.PopupMenuTool.SettingsResolved.SideStripTextResolved;
            }
        }
        #endregion // SideStripText

        #region TearawayTool

        /// <summary>
        /// Returns the tool that is responsible for displaying the tearaway
        /// </summary>
        protected internal override TearawayToolBase TearawayTool
        {
            get
            {
                return this.PopupMenuTool;
            }
        }

        #endregion //TearawayTool

		#region UIRole

		/// <summary>
		/// Returns the uirole associated with this tool.
		/// </summary>
		internal override UIRole UIRole
		{
			get
			{
				if (null != this.popupMenuTool)
					return this.popupMenuTool.MenuUIRole;

				UltraToolbarsManager mgr = this.ToolbarsManager;

				if (null != mgr)
					return StyleUtils.GetRole(mgr, StyleUtils.Role.PopupMenu);

				return null;
			}
		}

		#endregion //UIRole

		#region PopupMenuTool

		internal PopupMenuTool PopupMenuTool { get { return this.popupMenuTool; } }

		#endregion //PopupMenuTool

		#region ResolveIconAreaAppearance

		/// <summary>
		/// Called to resolve the appearance of the Popup Tool's Icon Area
		/// </summary>
		/// <param name="appearance">The appearance object on which to resolve</param>
		/// <param name="requestedProps">The properties being requested</param>
		/// <param name="isExpanded">If true we are in expanded icon area mode</param>
		protected internal override void ResolveIconAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isExpanded)
		{
			if ( !this.ToolbarsManager.IsNonOffice2000Style )
				return;

			if ( isExpanded )
			{
				if ( this.popupMenuTool.Settings.HasIconAreaExpandedAppearance )
					this.popupMenuTool.Settings.IconAreaExpandedAppearance.MergeData( ref appearance, ref requestedProps );
			}
			else
			{
				if ( this.popupMenuTool.Settings.HasIconAreaAppearance )
					this.popupMenuTool.Settings.IconAreaAppearance.MergeData( ref appearance, ref requestedProps );
			} 

			base.ResolveIconAreaAppearance (ref appearance, ref requestedProps, isExpanded);
		}
		#endregion //ResolveIconAreaAppearance

		#region RefreshContentsForPopupStyleToolbar

		internal void RefreshContentsForPopupStyleToolbar()
		{
            if (this.PopupMenuTool.SettingsResolved.PopupStyleResolved != PopupStyle.Toolbar)
                return;

			bool isOpen = this.IsOpen;
			if (!isOpen)
				return;

			PopupControlBase popupMenuControl = this.PopupControl;
			if (popupMenuControl == null)
				return;

			UltraToolbarsDockArea dockArea = popupMenuControl.Controls[0] as UltraToolbarsDockArea;
			if (dockArea == null)
				return;

			Size toolbarSize = this.PopupMenuTool.PopupToolbar.GetMetrics(new Size(POPUP_TOOLBAR_DEFAULT_WIDTH, 0), Size.Empty).Size;
            this.PopupMenuTool.PopupToolbar.InternalSetFloatingSize(toolbarSize);
			dockArea.Size = toolbarSize;

			toolbarSize = this.SetControlSizeForPopupStyleToolbar(this.PopupControl, dockArea);
			this.ResizeDropDown(toolbarSize);

			popupMenuControl.ControlElement.DirtyChildElements(true);
			dockArea.ControlElement.DirtyChildElements(true);
			popupMenuControl.Update();
		}

		#endregion //RefreshContentsForPopupStyleToolbar

		#region SyncControlContainerHost
		internal void SyncControlContainerHost(Control menuControl)
		{
			bool containsControlContainerTool = false;
			foreach ( MenuItemBase mi in this.MenuItems )
			{
				if ( mi is ControlContainerToolMenuItem )
				{
					containsControlContainerTool = true;
					break;
				}

			}

			if ( containsControlContainerTool )
			{
                UltraToolbarsDockArea dockArea = new UltraToolbarsDockArea(DockStyle.Fill, true);
                this.popupMenuTool.ControlContainerHost = dockArea;
                dockArea.ToolbarsManager = this.ToolbarsManager;
				dockArea.AddToolbar( new UltraToolbar( string.Empty, popupMenuTool, ToolbarType.ControlContainerHostForPopupMenu ), 0, 0 );

                dockArea.Parent = menuControl;
			}
			else
			{
                if (null != this.popupMenuTool.ControlContainerHost)
                {
					// Null the parent out first before disposing so
					// that no paint messages will be sent during dispose.
					this.popupMenuTool.ControlContainerHost.Parent = null;

					this.popupMenuTool.ControlContainerHost.Dispose();
				    this.popupMenuTool.ControlContainerHost = null;
                }
			}
		}
		#endregion // SyncControlContainerHost


		#region SetControlSizeForPopupStyleToolbar
		internal Size SetControlSizeForPopupStyleToolbar(PopupControlBase popupMenuControl, UltraToolbarsDockArea dockArea)
		{
			Size contentSize = dockArea.Size;
			contentSize.Height += 2 * this.ToolbarsManager.Metrics.MenuBorderThickness;
			contentSize.Width += 2 * this.ToolbarsManager.Metrics.MenuBorderThickness;

			if (AllowTearaway)
			{
				contentSize.Height += 7 + this.ToolbarsManager.Metrics.PaddingAroundMenuitem;
				popupMenuControl.Size = contentSize;
				dockArea.Location = new Point(this.ToolbarsManager.Metrics.MenuBorderThickness, 7 + this.ToolbarsManager.Metrics.PaddingAroundMenuitem + this.ToolbarsManager.Metrics.MenuBorderThickness);
			}
			else
			{
				popupMenuControl.Size = contentSize;
				dockArea.Location = new Point(this.ToolbarsManager.Metrics.MenuBorderThickness, this.ToolbarsManager.Metrics.MenuBorderThickness);
			}

			return contentSize;
		}
		#endregion // SetControlSizeForPopupStyleToolbar
	}
}
