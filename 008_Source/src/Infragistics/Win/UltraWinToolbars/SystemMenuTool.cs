#region Using Directives

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using System.Drawing;

#endregion // Using Directives		

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
	/// PopupMenuTool subclass used for system menus.
	/// </summary>
    internal sealed class SystemMenuTool: PopupMenuTool
    {
		// Defines padding used when the system menu for the "caption" (dock within) 
		// container is displayed over a tool
		//
		internal const int CaptionSystemMenuPaddingX = 2;
		internal const int CaptionSystemMenuPaddingY = 2;

		// Size of the buffers used to read the menu item text
		private const int maxmenu_item_name_length = 2048;

		// Predefined system bitmaps of menu items
		private const int HBMMENU_POPUP_CLOSE		= 8;
		private const int HBMMENU_POPUP_RESTORE		= 9;
		private const int HBMMENU_POPUP_MAXIMIZE	= 10;
		private const int HBMMENU_POPUP_MINIMIZE	= 11;

        private object owner;
        private IntPtr hMenu = IntPtr.Zero;

		private SystemMenuSource menuSource = SystemMenuSource.None;

		internal SystemMenuTool(object owner, IntPtr hMenu, SystemMenuSource menuSource )
			: base( string.Empty )
        {
            this.owner = owner;
            this.hMenu = hMenu;
			this.menuSource = menuSource;
            
			this.SharedProps.InternalSetRootTool(this);
        }

		#region ButtonStyle

		/// <summary>
		/// Sets the button style
		/// </summary>
		internal override UIElementButtonStyle ButtonStyle
		{
			get
			{
				// We don't want our icons to be drawn with Borders
				return UIElementButtonStyle.PopupSoftBorderless;
			}
		}

		#endregion //ButtonStyle

		#region CalculateLogicalSizeOfToolInstance

		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			if (OwnerIsMenuInternal || this.OwnerIsApplicationMenuArea)
				return base.CalculateLogicalSizeOfToolInstance();

			if ( this.menuSource == SystemMenuSource.DockWithinContainerForm )
			{
				Size size = SystemInformation.SmallIconSize;
				size.Width += 2 * CaptionSystemMenuPaddingX;
				size.Height += 2 * CaptionSystemMenuPaddingY;
				return size;
			}		

			return new Size(16,16);
		}

		#endregion //CalculateLogicalSizeOfToolInstance
		
		#region CloneTool
        /// <summary>
        /// Clones the tool
        /// </summary>
        /// <param name="cloneNewInstance">If the tool is a singleton, the framework will call this method and 
        /// specify cloneNewInstance as true to try to get a new instance of the tool</param>
        /// <returns>A ToolBase</returns>
        protected internal override ToolBase Clone(bool cloneNewInstance)
        {
            ToolBase toolBase = new SystemMenuTool(this.owner, this.hMenu, this.menuSource );
            toolBase.InitializeFrom(this, cloneNewInstance); 
            return toolBase;
        }
		#endregion //CloneTool
		
		#region DefaultInstanceDisplaysTextOnToolbars

		/// <summary>
		/// Gets whether the default instance of a tool displays its caption when added directly to a toolbar.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines whether the caption of this tool will be displayed on
		/// toolbars if the tools text <see cref="ToolBase.TextDisplayStyle"/> is 'TextOnlyInToolbars' or 'TextAndPictureInToolbars'
		/// and the tool does not have a specific instance of the tool in the toolbar.</p>
		/// </remarks>
		/// <seealso cref="ToolBase.TextDisplayStyle"/>
		protected internal override bool DefaultInstanceDisplaysTextOnToolbars
		{
			get
			{
				return false;
			}
		}
		#endregion //DefaultInstanceDisplaysTextOnToolbars	

		#region DefaultInstanceDisplaysImageOnToolbars

		/// <summary>
		/// Gets whether the default instance of a tool displays its image when added directly to a toolbar.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines whether the image of this tool will be displayed on
		/// toolbars if the tools text <see cref="ToolBase.TextDisplayStyle"/> is 'PictureOnlyInToolbars' or 'TextAndPictureInToolbars'
		/// and the tool does not have a specific instance of the tool in the toolbar.</p>
		/// </remarks>
		/// <seealso cref="ToolBase.TextDisplayStyle"/>
		protected internal override bool DefaultInstanceDisplaysImageOnToolbars
		{
			get
			{
				return true;
			}
		}
		#endregion //DefaultInstanceDisplaysImageOnToolbars

		#region DefaultToolTipText

		/// <summary>
		/// Gets the tooltip to use if one isn't specified
		/// </summary>
		internal override string DefaultToolTipText
		{
			get { return string.Empty; }
		}
		#endregion //DefaultToolTipText	
    
		#region DisplayDropDownArrow

		internal override bool DisplayDropDownArrow
		{
			get { return false; }
		}
		#endregion //DisplayDropDownArrow	
    
		#region DrawAsActive

		// Since the system menu doesn't draw as active - we don't want
		// to report that.
		//
		/// <summary>
		/// Indicates whether the tool should draw as if it has focus
		/// </summary>
		protected internal override bool DrawAsActive
		{
			get
			{
				if (this.OwnerIsToolbarInternal)
					return false;

				return base.DrawAsActive;
			}
		}
		#endregion //DrawAsActive	

		#region IsVisibleOnRibbonGroup

		// We don't want to put this item on the ribbon.
		//
		/// <summary>
		/// Indicates whether the tool should be visible on a ribbon group's tool area.
		/// </summary>
		protected internal override bool IsVisibleOnRibbonGroup
		{
			get { return false; }
		}
		#endregion //IsVisibleOnRibbonGroup	
    
		#region MenuUIRole

		internal override UIRole MenuUIRole
		{
			get { return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.SystemMenu); }
		}
		#endregion //MenuUIRole	
    
		#region OnPopulate

		/// <summary>
		/// Called when the popup is about to be shown.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method causes the tools in its dropdown to be populated if the <see cref="ToolBase.Tools"/> 
		/// collection does not have any tools.</p>
		/// </remarks>
		protected override void OnPopulate( )
		{
			this.PopuplateMenu( true );
		}
		#endregion //OnPopulate	

		#region OverlapMenuBorders

		internal override bool OverlapMenuBorders
		{
			get { return false; }
		}

		#endregion //OverlapMenuBorders

		#region ResolveAppearancePhase

		protected override void ResolveAppearancePhase(ref ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (phaseInfo.Phase == AppearanceResolutionPhase.HotTrack || 
				phaseInfo.Phase == AppearanceResolutionPhase.Pressed)
				return;

			base.ResolveAppearancePhase (ref phaseInfo, ref appearance, ref requestedProps);
		}
		#endregion //ResolveAppearancePhase	
    
		#region ResolveAppearancePhaseDefaults

		internal override void ResolveAppearancePhaseDefaults(ref ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (phaseInfo.Phase == AppearanceResolutionPhase.HotTrack ||
				phaseInfo.Phase == AppearanceResolutionPhase.Pressed)
				return;

			if (phaseInfo.Phase == AppearanceResolutionPhase.Tool &&
				this.OwnerIsToolbarInternal)
			{
				if ((requestedProps & AppearancePropFlags.BackColor) != 0)
				{
					appearance.BackColor = Color.Transparent;
					requestedProps ^= AppearancePropFlags.BackColor;
				}

				if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
				{
					appearance.BackColor2 = Color.Transparent;
					requestedProps ^= AppearancePropFlags.BackColor2;
				}

				if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
				{
					appearance.BackGradientStyle = GradientStyle.None;
					requestedProps ^= AppearancePropFlags.BackGradientStyle;
				}
			}

			base.ResolveAppearancePhaseDefaults (ref phaseInfo, ref appearance, ref requestedProps);
		}

		#endregion //ResolveAppearancePhaseDefaults

		#region UIRoleOnMenus

		/// <summary>
		/// Returns the current UI Role that is applied to the tool when in a menu.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>UIRoleOnMenus</b> indicates the UIRoleObject object that
		/// defines the role that the element uses when displayed an a popup menu.</p>
		/// </remarks>
		/// <seealso cref="StyleUtils.GetRole(Infragistics.Win.UltraWinToolbars.IUIRoleService)"/>
		/// <seealso cref="AppStyling.UIRole"/>
		/// <seealso cref="UIElementButtonStyle"/>
		/// <seealso cref="ToolbarBase.SetUIRole"/>
		public override UIRole UIRoleOnMenus
		{
			get { return null; }
		}
		#endregion //UIRoleOnMenus

		#region UIRoleOnToolbars

		/// <summary>
		/// Returns the current UI Role that is applied to the tool when in a toolbar .
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>UIRoleOnToolbars</b> indicates the UIRoleObject object that
		/// defines the role that the element uses when displayed an a toolbar. Once set it does not
		/// change but you can modify the settings of the object.</p>
		/// </remarks>
		/// <seealso cref="AppStyling.UIRole"/>
		/// <seealso cref="StyleUtils.GetRole(Infragistics.Win.UltraWinToolbars.IUIRoleService)"/>
		/// <seealso cref="UIElementButtonStyle"/>
		/// <seealso cref="ToolbarBase.SetUIRole"/>
		public override UIRole UIRoleOnToolbars
		{
			get { return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.ToolbarItemSystemMenu); }
		}
		#endregion //UIRoleOnToolbars

        /// <summary>
        /// Returns the window handle of the menu
        /// </summary>
        internal IntPtr Handle
        {
            get { return this.hMenu; }
        }

		/// <summary>
		/// The menu source of this tool used when async populating can't determine the correct menu source
		/// </summary>
		internal SystemMenuSource MenuSource { get { return this.menuSource; } }

		internal object ActualOwner
		{
			get { return this.owner; }
		}

		#region AddItemHelper

        private void AddItemHelper( ref NativeWindowMethods.MENUITEMINFO mii, int position, IntPtr textbuff, bool separatorFound )
        {
			String menutext = String.Empty;
			String shortCut = String.Empty;

            ToolBase menuItemTool;

			if ( mii.cch != 0)
			{
				// Read the menu text as an ANSI string.
				//
				NativeWindowMethods.GetMenuStringApi(hMenu, (uint)position, textbuff, 
												maxmenu_item_name_length, (int)MenuFlags.MF_BYPOSITION);

				menutext = System.Runtime.InteropServices.Marshal.PtrToStringAnsi( textbuff );

				// Determine if there is a shortcut key for this menu and create the member variable.
				int tabpos = menutext.IndexOf('\t');
                if ( tabpos >= 0 )
				{
					shortCut = menutext.Substring( tabpos+1 );
					menutext = menutext.Substring( 0, tabpos );
				}
			}

			if ( mii.hSubMenu != IntPtr.Zero )
			{
				// A child popup menu

                menuItemTool = new SystemMenuTool(this, mii.hSubMenu, this.menuSource );
                menuItemTool.SharedProps.Caption = menutext;
			}
			else
			{
				// A leaf menu
                menuItemTool = new SystemActionTool( position.ToString(), this, (int)mii.wID, (mii.fState & (uint)MenuFlags.MF_CHECKED) == (uint)MenuFlags.MF_CHECKED, menutext );
			}

            this.Tools.AddHelper( menuItemTool, false, -1 );
            
			if ( shortCut.Length > 0 )
			{
                menuItemTool.SharedProps.Shortcut = Utilities.ParseShortcutString( shortCut );
                if ( (menuItemTool.SharedProps.Shortcut == 0) && menuItemTool is SystemActionTool )
				{
					switch ( (SystemButtonId)mii.wID )
					{
						// If the shortcut text could not be parsed we'll supply our own
						case SystemButtonId.ButtonIdNext:
                            menuItemTool.SharedProps.Shortcut = Shortcut.CtrlF6;
							break;
						case SystemButtonId.ButtonIdClose:
                            menuItemTool.SharedProps.Shortcut = Shortcut.CtrlF4;
							break;
					}
				}

                if ( menuItemTool.SharedProps.Shortcut != 0 )
				{
                    menuItemTool.SharedProps.InitializeShortcutString( shortCut );
				}
			}

			// set the enabled state of the menu item.
            uint disabledMask = (uint)MenuFlags.MF_DISABLED | (uint)MenuFlags.MF_GRAYED;
            menuItemTool.SharedProps.Enabled = (mii.fState & disabledMask) != disabledMask;

			// set the 'break group' state of the menu item.
			menuItemTool.InstanceProps.IsFirstInGroup = separatorFound;

			GetItemImageHelper( menuItemTool, ref mii );
        }

		#endregion //AddItemHelper

		#region GetItemImageHelper

        private static void GetItemImageHelper( ToolBase menuItemTool, ref NativeWindowMethods.MENUITEMINFO mii )
		{
			// the predefined popup system bitmaps are not used

			switch ( mii.hbmpItem.ToInt32() )
			{
				case HBMMENU_POPUP_CLOSE:
				case HBMMENU_POPUP_RESTORE:
				case HBMMENU_POPUP_MAXIMIZE:
				case HBMMENU_POPUP_MINIMIZE:
				{
					return;
				}

				default:
				{
					Bitmap menubmp = null;

					// Use the checked bitmap if the item is checked
					if ( menuItemTool is SystemActionTool &&
						((SystemActionTool)menuItemTool).IsChecked )
					{
						if ( mii.hbmpChecked != IntPtr.Zero )
							menubmp = Bitmap.FromHbitmap(mii.hbmpChecked);
					}
					else if ( mii.hbmpUnchecked != IntPtr.Zero )
						menubmp = Bitmap.FromHbitmap(mii.hbmpUnchecked);

					// Test dwTypeData for a Bitmap
					if ( menubmp == null && (mii.fType & (uint)MenuFlags.MFT_BITMAP) == (uint)MenuFlags.MFT_BITMAP )
					{
						menubmp = Bitmap.FromHbitmap( mii.dwTypeData );
					}

					// Test hbmpItem for a Bitmap if there wasn't some other bitmap
					if ( menubmp == null && mii.hbmpItem != IntPtr.Zero )
						menubmp = Bitmap.FromHbitmap(mii.hbmpItem);

					if ( menubmp != null )
                        menuItemTool.SharedProps.AppearancesSmall.Appearance.Image = menubmp;

					break;
				}
			}
		}

		#endregion //GetItemImageHelper

		#region GetSystemMenuItemEnabledState

        /// <summary>
        /// Returns the enabled state of a menu item based on the corresponding form state
        /// </summary>
        /// <param name="info">Information for the menu item</param>
        /// <param name="form">The form associated with the toolbar manager that is displaying the menu.</param>
        /// <returns>True if the menu item should be enabled, false if the menu item should be disabled.</returns>
        private bool GetSystemMenuItemEnabledState(NativeWindowMethods.MENUITEMINFO info, Form form)
        {
            uint disabledMask = (uint)MenuFlags.MF_DISABLED | (uint)MenuFlags.MF_GRAYED;
            bool enabled = (info.fState & disabledMask) != disabledMask;

            // If there is no form we don't have anything to
            // query to match the state so we'll just use the state from
            // the system menu.
            //
            if (form == null)
				return enabled;

            switch (info.wID)
            {
                case (uint)SystemButtonId.ButtonIdClose:        
                    return enabled;
                case (uint)SystemButtonId.ButtonIdMaximize:
                    if (!form.MaximizeBox) return false;
                    return form.WindowState != FormWindowState.Maximized;
                case (uint)SystemButtonId.ButtonIdMinimize:
                    if (!form.MinimizeBox) return false;
                    return form.WindowState != FormWindowState.Minimized;
                case (uint)SystemButtonId.ButtonIdMove:
                    return form.WindowState == FormWindowState.Normal;
                case (uint)SystemButtonId.ButtonIdNext:
                    return enabled;
                case (uint)SystemButtonId.ButtonIdRestore:
                    return form.WindowState != FormWindowState.Normal;
                case (uint)SystemButtonId.ButtonIdSize:
                {
                    switch ( form.FormBorderStyle )
                    {
                        case FormBorderStyle.Fixed3D:
                        case FormBorderStyle.FixedDialog:
                        case FormBorderStyle.FixedSingle:
                            return false;
                        case FormBorderStyle.Sizable:
                        case FormBorderStyle.SizableToolWindow:
                        default:
                            return form.WindowState == FormWindowState.Normal;
                    }
                }
				default:
					return enabled;
            }
        }

		#endregion //GetSystemMenuItemEnabledState

        /// <summary>
        /// Populates the menu with system menu actions
        /// </summary>
        /// <param name="forceReload">Whether to clear existing tools.</param>
        internal void PopuplateMenu( bool forceReload)
        {
            if ( forceReload )
                this.Tools.ClearInternal();
            else if ( this.Tools.Count > 0 )
                return;

            try
            {
                // determine the number of items in our system menu
                int menuCount = NativeWindowMethods.GetMenuItemCountApi( this.hMenu );

                if ( menuCount < 1)
                    return;

                // allocate memory for the call to GetMenuItemInfo
                IntPtr textBuff = Marshal.AllocCoTaskMem( maxmenu_item_name_length );
                IntPtr textBuff2 = Marshal.AllocCoTaskMem( maxmenu_item_name_length );

                // Enable or disable the system actions based on form state.
                // We do this before populating the tools collection because I don't trust the values retrieved from the system menu
                Form f = ToolbarsManagerInControl.FindForm();
                if ( f != null)
                {
                    for ( int i = 0; i < menuCount; i++ )
                    {
                        NativeWindowMethods.MENUITEMINFO mii = new NativeWindowMethods.MENUITEMINFO();
                        mii.cch = (uint)maxmenu_item_name_length;
                        mii.dwTypeData = textBuff;
                        mii.fState = (uint)0;
			            mii.fMask = (uint)(MenuItemInfoMask.MIIM_STATE | MenuItemInfoMask.MIIM_ID);
                        mii.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf( typeof( NativeWindowMethods.MENUITEMINFO ) );

                        NativeWindowMethods.GetMenuItemInfoApi( this.hMenu, (uint)i, true, ref mii );

                        uint mask = (uint)MenuFlags.MF_DISABLED | (uint)MenuFlags.MF_GRAYED;
                        if ( mii.wID != 0 )
                        {
                            if ( this.GetSystemMenuItemEnabledState( mii, f ) )
                                mii.fState = mii.fState & ~mask;
                            else
                                mii.fState = mii.fState | mask;
                            NativeWindowMethods.SetMenuItemInfoApi( hMenu, (uint)i, true, ref mii );
                        }
                    }
                }

				// let the window initialize the state of its system menu
                NativeWindowMethods.SendMessageApi(ToolbarsManagerInControl.DockWithinContainer.Handle, (int)WinMessages.WM_INITMENUPOPUP, hMenu, new IntPtr(0x00010000));

				bool separatorFound = false;

                for (int i = 0; i < menuCount; i++)
                {
                    NativeWindowMethods.MENUITEMINFO mii;
					// open the menuitem
					mii = new NativeWindowMethods.MENUITEMINFO();

					mii.cch = (uint)maxmenu_item_name_length;
					mii.dwTypeData = textBuff;			
					mii.fState = (uint)0;
			
					mii.fMask = (uint)( MenuItemInfoMask.MIIM_STATE | MenuItemInfoMask.MIIM_ID | MenuItemInfoMask.MIIM_SUBMENU |
											MenuItemInfoMask.MIIM_CHECKMARKS | MenuItemInfoMask.MIIM_TYPE | MenuItemInfoMask.MIIM_DATA);
						
					mii.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf( typeof( NativeWindowMethods.MENUITEMINFO ) );
				
					// get the description of the menu item referred to by 'i'
					NativeWindowMethods.GetMenuItemInfoApi( this.hMenu, (uint)i, true, ref mii );

					if ( ( mii.fType & (uint)MenuFlags.MFT_SEPARATOR ) == (uint)MenuFlags.MFT_SEPARATOR )
					{
						// Mark the next menu item with the 'break group' flag.
						separatorFound = true;
						continue;
					}

                    // add the menu item.
                    this.AddItemHelper( ref mii, i, textBuff2, separatorFound );
					separatorFound = false;
                }

                Marshal.FreeCoTaskMem( textBuff );
                Marshal.FreeCoTaskMem( textBuff2 );
            }
            catch (Exception)
            {
            }
        }
    }
}
