#region Using Directives

using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.AppStyling;
using System.ComponentModel;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabs;

#endregion // Using Directives


namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// ButtonTool subclass used for system menus to display the close, restore, minimize or maximize actions for a particular windown (form).
    /// </summary>
    internal sealed class SystemActionTool : ButtonTool
    {
		private const int CLOSE_WINDOW		= 0;
		private const int RESTORE_WINDOW	= 1;
		private const int MINIMIZE_WINDOW	= 2;
		private const int MAXIMIZE_WINDOW	= 3;

		private delegate void DeferredToolClickHandler(bool shortcutKeyPressed);

        // this is a static array used to cache the captions of the 4 windows allocated by SystemActionTools.
        // we do not having easy access to these tools to change their captions. the caption can only be acquired when the tool instance is first created
        // and the tool is fully initialized.  when the form state changes the captions should be unchanged unless a new tool instance of a specific class 
        // (close/restore, minimze, maximize) is instantiated,  in the case of localized versions for instance

        private static string[] s_cachedWindowCaptions = new string[4];

		// The tooltip of the close tool, cached when the close caption is cached.
		//
		private static string			s_cachedCloseWindowTooltip = null;

        private object owner;
        private int menuID;
        private bool isChecked;

		/// <summary>
		/// Creates an SystemActionTool that performs the action on the window.
		/// </summary>
        internal SystemActionTool(string key, object owner, ActionType action, bool isChecked, string caption)
			: this(key, owner, (int)action, isChecked, caption)
        {
        }

		/// <summary>
		/// Creates an SystemActionTool.
		/// </summary>
        internal SystemActionTool(string key, object owner, int menuID, bool isChecked, string caption) : base(key)
        {
            this.owner = owner;
            this.menuID = menuID;
            this.isChecked = isChecked;

            if (caption != null && caption.Length > 0)
            {
                this.SharedProps.Caption = caption;
            }

            switch (this.menuID)
            {
                case (int)SystemButtonId.ButtonIdClose:        MaintainCaptionCache(CLOSE_WINDOW, caption);    break;
                case (int)SystemButtonId.ButtonIdRestore:      MaintainCaptionCache(RESTORE_WINDOW, caption);  break;
                case (int)SystemButtonId.ButtonIdMinimize:     MaintainCaptionCache(MINIMIZE_WINDOW, caption); break;
                case (int)SystemButtonId.ButtonIdMaximize:     MaintainCaptionCache(MAXIMIZE_WINDOW, caption); break;
            }

            this.SharedProps.InternalSetRootTool(this);
        }

		#region ButtonStyle

		internal override UIElementButtonStyle ButtonStyle
		{
			get
			{
				// We don't want our icons to be drawn with Borders
				//
				UltraToolbarsManager manager = this.ToolbarsManager;
				if (manager != null && this.OwnerIsToolbarInternal)
				{
					ToolbarStyle style = manager.StyleResolved;

					if ( style == ToolbarStyle.OfficeXP || style == ToolbarStyle.Office2003 )
						return UIElementButtonStyle.Borderless;
					else if (style == ToolbarStyle.WindowsVista)
						return UIElementButtonStyle.WindowsVistaButton;
					else if (style == ToolbarStyle.Office2007)
						return UIElementButtonStyle.Office2007RibbonButton;
					else if (style == ToolbarStyle.VisualStudio2005)
						return UIElementButtonStyle.VisualStudio2005Button;
					else if (style == ToolbarStyle.ScenicRibbon)
						return UIElementButtonStyle.ScenicRibbonButton;

					return UIElementButtonStyle.WindowsXPCommandButton;
				}
				else
					return base.ButtonStyle; 
			}
		}

		#endregion //ButtonStyle

		#region CalculateLogicalSizeOfToolInstance

		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			if (OwnerIsMenuInternal || this.OwnerIsApplicationMenuArea)
				return base.CalculateLogicalSizeOfToolInstance();

			if ( this.Owner is RibbonTabItemToolbar )
				return new Size(22, 22);

			UltraToolbarsManager manager = ToolbarsManager;

			// The icons used for the Office2000 style just fill 16 pixels
			// so here we need to limit the logical width to 16
			if (manager != null && manager.StyleResolved == ToolbarStyle.Office2000)
				return new Size(16, 14);
        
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
            ToolBase toolBase = new SystemActionTool(this.Key, owner, menuID, isChecked, null);
            toolBase.InitializeFrom(this, cloneNewInstance);
            return toolBase;
		}
		#endregion //CloneTool

		#region GetColorRemapTable

		/// <summary>
		/// Returns a color table for the image
		/// </summary>
		/// <param name="image">An image</param>
		/// <param name="isOnToolbar">Flag to indicate location of the image, if it is 'true' then the
		/// image is on a toolbar, if 'false' then the image is on a menu</param>
		/// <param name="isHotTracked">Flag that indicates if the mouse is on the image, 'true' if
		/// if is on the image, otherwise 'false'</param>
		/// <returns>An array of ColorMaps</returns>
		protected internal override ColorMap[] GetColorRemapTable(object  image, bool isOnToolbar, bool isHotTracked)
		{
			switch(this.MenuID)
			{
                case (int)SystemButtonId.ButtonIdMaximize:
                case (int)SystemButtonId.ButtonIdMinimize:
                case (int)SystemButtonId.ButtonIdClose:
                case (int)SystemButtonId.ButtonIdRestore:
				{
					ColorMap [] colors = new ColorMap[1];
					colors[0] = new ColorMap();
					colors[0].NewColor = this.GetImageMappingColor(isOnToolbar,false,isHotTracked,SystemColors.ControlText);
					colors[0].OldColor = Color.Magenta;
                    return colors;
				}
			}

			return base.GetColorRemapTable(image, isOnToolbar, isHotTracked);
		}
		#endregion //GetColorRemapTable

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
    
		#region OnShortcutKeyPressed
			/// <summary>
		/// Called when the shortcut key for the tool is pressed.
		/// </summary>
		protected internal override void OnShortcutKeyPressed()
		{
			this.OnClickPosted(true);
		}
		#endregion //OnShortcutKeyPressed

		#region OnToolClick
		/// <summary>
		/// Called when the tool is clicked.
		/// </summary>
		protected internal override void OnToolClick()
		{
			Form form = this.ToolbarsManager.FindForm();

			if (form == null)
				return;

            // We post this here for 2 reasons:  We don't want the tool click being fired
			// before the close happens (this would be in violation of ISupportInitialize),
			// and the click code sets the state of the toolbarmanger according to the
			// active MDI child which is affected by the Close.
			//
			form.BeginInvoke( new DeferredToolClickHandler(this.OnClickPosted), new object[] {false} );
		}
		#endregion // OnToolClick

		#region ResolveAppearancePhase

		/// <summary>
		/// Method called so the tool can resolve its appearance.
		/// </summary>
		/// <param name="phaseInfo">Provides information about the phase being resolved.</param>
		/// <param name="appearance">The appearance being built.</param>
		/// <param name="requestedProps">Bit flags identifying the neede properties.</param>
		protected override void ResolveAppearancePhase(ref ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			AppStyling.ResolutionOrderInfo order = phaseInfo.ResolutionOrder;

			if (phaseInfo.Phase == AppearanceResolutionPhase.ToolOwner)
			{
				if (order.UseStyleBefore && 
					(this.menuID == (int)SystemButtonId.ButtonIdClose ||
					this.menuID == (int)SystemButtonId.ButtonIdRestore ||
					this.menuID == (int)SystemButtonId.ButtonIdMinimize))
				{
					phaseInfo.UIRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal, 
						AppearancePropFlags.Image);
				}

							
				// we only want to use one of the system resources if that image hasn't been resolved
				// at this point
				if ((requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image)
				{
					Image image = null;

					switch (this.menuID)
					{
						case (int)SystemButtonId.ButtonIdClose:
						case (int)SystemButtonId.ButtonIdMinimize:
						case (int)SystemButtonId.ButtonIdRestore:
						case (int)SystemButtonId.ButtonIdMaximize:
						case (int)SystemButtonId.ButtonIdHelp:
							image = this.ToolbarsManager.GetCaptionButtonImage((SystemButtonId)menuID, true, this.Owner is RibbonTabItemToolbar);
							break;
					}

					if (image != null)
					{
						appearance.Image = image;
						requestedProps = requestedProps & ~AppearancePropFlags.Image;
					}
				}
			}

			base.ResolveAppearancePhase(ref phaseInfo, ref appearance, ref requestedProps);
		}

		#endregion //ResolveAppearancePhase

		#region ResolveAppearancePhaseDefaults

		internal override void ResolveAppearancePhaseDefaults(ref ToolBase.ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.ButtonStyle == UIElementButtonStyle.WindowsVistaButton &&
				phaseInfo.Phase == AppearanceResolutionPhase.ToolOwner)
			{
				// Support different system button image rendering for focused forms.
				ButtonUIElementBase.ResolveWindowsVistaButtonAppearance(ref appearance, ref requestedProps, this.Enabled, phaseInfo.DrawAsPressed, false, false, phaseInfo.DrawAsActive);
			}
			else
				base.ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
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
		/// <seealso cref="StyleUtils.GetRole(Infragistics.Win.UltraWinToolbars.IUIRoleService,Infragistics.Win.UltraWinToolbars.StyleUtils.Role)"/>
		/// <seealso cref="AppStyling.UIRole"/>
		/// <seealso cref="UIElementButtonStyle"/>
		/// <seealso cref="ToolbarBase.SetUIRole"/>
		public override UIRole UIRoleOnMenus
		{
			get 
			{ 
				return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemSystemAction); 
			}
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
		/// <seealso cref="StyleUtils.GetRole(Infragistics.Win.UltraWinToolbars.IUIRoleService,Infragistics.Win.UltraWinToolbars.StyleUtils.Role)"/>
		/// <seealso cref="UIElementButtonStyle"/>
		/// <seealso cref="ToolbarBase.SetUIRole"/>
		public override UIRole UIRoleOnToolbars
		{    
			get
			{
				StyleUtils.Role role;

				switch(this.menuID)
				{
					case (int)SystemButtonId.ButtonIdClose: role = StyleUtils.Role.ToolbarItemSystemActionClose; break;
					case (int)SystemButtonId.ButtonIdMinimize: role = StyleUtils.Role.ToolbarItemSystemActionMinimize; break;
					case (int)SystemButtonId.ButtonIdRestore: role = StyleUtils.Role.ToolbarItemSystemActionRestore; break;
					default: return null;
				}
				
				return StyleUtils.GetRole(this.ToolbarsManagerInControl, role);
			}
		}
		#endregion //UIRoleOnToolbars

        internal static string CachedCloseWindowTooltip
        {
            get
            {
                lock(typeof(SystemActionTool))
                {
                    return s_cachedCloseWindowTooltip;
                }
            }
        }

		/// <summary>
		/// Indicates whether the system action is enabled. (read-only)
		/// </summary>
		internal bool Enabled
        {
			get
			{
				// this should be the only case where the owner is a SystemMenuTool
				if (this.Owner is SystemMenuTool)
					return this.SharedProps.Enabled;

                // Use the helper property so all code accesses the
                // form the same way.
                //
				Form frm = this.Form;
		
                if (frm == null)
                    return false;

				switch (this.menuID)
				{
                    case (int)SystemButtonId.ButtonIdClose:
					{
						return frm.ControlBox;
					}
                    case (int)SystemButtonId.ButtonIdRestore:
					{
						// if this is a non-mdi child and it is maximized which
						// happens when the autoMaximize is set, then the form
						// cannot be restored if the maximize box is removed
						if (!frm.IsMdiChild && frm.WindowState == FormWindowState.Maximized && 
							!frm.MaximizeBox)
							return false;

						return frm.WindowState != FormWindowState.Normal;
					}
                    case (int)SystemButtonId.ButtonIdMinimize:
						return frm.MinimizeBox && 
							frm.WindowState != FormWindowState.Minimized;
                    case (int)SystemButtonId.ButtonIdMaximize:
						return frm.MaximizeBox &&
							frm.WindowState != FormWindowState.Maximized;
				}

                return this.SharedProps.Enabled;
			}
        }

		/// <summary>
		/// Returns whether the system action has been checked. (read-only)
		/// </summary>
		internal bool IsChecked
        {
			get { return this.isChecked; }
        }

		/// <summary>
		/// Gets the form referenced by the toolbars manager.
		/// </summary>
		private Form Form
		{
			get
			{
                UltraToolbarsManager manager = this.ToolbarsManager;

                SystemMenuTool systemMenuTool = this.Owner as SystemMenuTool;
                if (systemMenuTool != null && systemMenuTool.MenuSource == SystemMenuSource.DockWithinContainerForm)
                    return manager.DockWithinContainer as Form;

                return manager.ActiveMdiChildForm;
			}
        }

		/// <summary>
		/// The MenuID of this tool
		/// </summary>
		internal int MenuID { get { return this.menuID; } }

		internal object ActualOwner
		{
			get { return this.owner; }
		}

		/// <summary>
		/// Updates the cached caption that is maintained by the class. Used when the form state
		/// and the current system menus cause the system tools to need a different caption text
		/// </summary>
		/// <param name="index">Index into the cached collection, 0=CLOSE_WINDOW, 1=RESTORE_WINDOW, 2=MINIMIZE_WINDOW, 3=MAXIMIZE_WINDOW</param>
		/// <param name="caption">The caption to cache</param>
        private void MaintainCaptionCache(int index, string caption)
        {
            lock(typeof(SystemActionTool))
            {
                if (caption == null || caption.Length < 1)
                {
                    if (s_cachedWindowCaptions[index] != null)
                        this.SharedProps.Caption = s_cachedWindowCaptions[index];
                }
                else
                {
                    s_cachedWindowCaptions[index] = caption;
					if (CLOSE_WINDOW == index)
					{
						s_cachedCloseWindowTooltip = this.ToolTipTextResolved;
					}
                }
            }
        }

        private void OnClickPosted(bool shortcutKeyPressed)
        {
			Form frm = this.Form;

			if (frm == null)
				return;

			Form ownerForm = this.ToolbarsManager.FindForm();

			if (ownerForm == null)
				return;

			bool isMdiChild = frm.IsMdiChild;

			try
			{
				// Everything but next window and close is simply sent to the form.
				//
				if (this.menuID != (int)SystemButtonId.ButtonIdNext && this.menuID != (int)SystemButtonId.ButtonIdClose)
				{
					NativeWindowMethods.SendMessageApi(frm.Handle, (int)WinMessages.WM_SYSCOMMAND, new IntPtr( this.menuID ), IntPtr.Zero);
					return;
				}

				// Only move to the next window when another mdi child
				// is visible.
				//
				if (this.menuID == (int)SystemButtonId.ButtonIdNext)
				{
					if (!isMdiChild)
						return;

					Form parent = frm.MdiParent;

					int visibleCount = 0;

					foreach(Form child in parent.MdiChildren)
					{
						if (child.Visible)
							visibleCount++;
					}

					if (visibleCount <= 1)
						return;
				}

				// Pass -1 for the lParam when the shortcut key is pressed. Otherwise pass 0.
				//
				NativeWindowMethods.SendMessageApi(frm.Handle, (int)WinMessages.WM_SYSCOMMAND, new IntPtr( this.menuID ), 
					shortcutKeyPressed ? new IntPtr(-1) : IntPtr.Zero);

				// We need to force the ui manager to pick up the new active mdi child.
				//
				if (isMdiChild)
				{
					this.ToolbarsManager.VerifyActiveMdiChildHasChanged(frm);

					NativeWindowMethods.SendMessageApi(ownerForm.Handle, (int)WinMessages.WM_SETREDRAW, NativeWindowMethods.TRUE, IntPtr.Zero);
					NativeWindowMethods.RedrawWindowApi(ownerForm.Handle, IntPtr.Zero, IntPtr.Zero, (uint)(RedrawWindowFlags.Frame | 
						RedrawWindowFlags.Invalidate | RedrawWindowFlags.InternalPaint | RedrawWindowFlags.Erase | 
						RedrawWindowFlags.EraseNow | RedrawWindowFlags.AllChildren));
				}
			}
			// If the message could not be processed, perform the action directly.
			//
			catch (Exception)
			{
				switch(this.menuID)
				{
					case (int)SystemButtonId.ButtonIdClose:
						if (isMdiChild)
						{
							// We want the menus restored because after the close completes
							// they will not be valid anyway.
								this.ToolbarsManager.RestoreMenus();
							frm.Close();

							// We should check the mdiActiveChild here too.
							this.ToolbarsManager.VerifyActiveMdiChildHasChanged(frm);
						}
						else
							frm.Close();

						break;
					case (int)SystemButtonId.ButtonIdRestore:
					{
						frm.WindowState = FormWindowState.Normal;
						break;
					}
					case (int)SystemButtonId.ButtonIdMinimize:
					{
						frm.WindowState = FormWindowState.Minimized;
						break;
					}
					case (int)SystemButtonId.ButtonIdMaximize:
					{
						frm.WindowState = FormWindowState.Maximized;
						break;
					}
				}
			}

			// We need to reset the processing flag.
			this.ToolbarsManager.ProcessingSysCommand = false;
        }
    }
}
