/*
 * Implements the quick-customize chevron tool on a toolbar, which opens a main dropdown and, from
 * it, two nested dropdowns: a toolbar picker listing customizable root toolbars, and an
 * add/remove-buttons menu listing the tools of one chosen toolbar. Each nested menu is driven by
 * an agent that is created on first use and then reused. The agent's items are cleared and rebuilt
 * every time it drops down, and its queued requests are cancelled through the manager's
 * DropdownCloseupManager when it closes. Closing the picker closes the add/remove menu first, and
 * both close paths invalidate the main popup. The tool also sizes itself from the manager's
 * chevron bitmap and supplies hot-tracked and open-state colors when the manager has MSColors.
 */
using Infragistics.Shared;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// UltraToolbarsManager specific tool for QuickCustomize button
    /// </summary>
    internal sealed class QuickCustomizeTool : QuickCustomizeToolBase
    {
        #region Private Members

        internal const int MinimumToolHeight = 22;

        /// <summary>
        /// Agent for the add/remove-buttons dropdown. It stays null until the first
        /// DropDownAddRemoveButtonsMenu call and is reused afterwards, with its MenuItems cleared
        /// before each rebuild.
        /// </summary>
        private AddRemoveButtonsAgent addRemoveButtonsAgent;
		/// <summary>
		/// Toolbar whose tools the add/remove menu currently lists. It is set when that menu drops
		/// down and reset to null by CloseAddRemoveButtonsMenu, which lets a repeated request for
		/// the same toolbar be ignored while the menu is open.
		/// </summary>
		private UltraToolbarBase addRemoveButtonsToolbar;
		/// <summary>
		/// Agent for the toolbar picker dropdown, created on the first DropDownToolbarPickerMenu
		/// call and reused after that.
		/// </summary>
		private ToolbarPickerMenuAgent toolbarPickerAgent;

        #endregion // Private Members

        #region Constructor

        internal QuickCustomizeTool(UltraToolbarBase toolbar)
            : base(toolbar)
        {
        }

        #endregion // Constructor

        #region Properties

        #region Private/Internal Properties

		#region AddRemoveButtonsToolbar

		/// <summary>
		/// Reads null whenever the add/remove menu has been closed through
		/// CloseAddRemoveButtonsMenu, even if its agent was never created.
		/// </summary>
		internal UltraToolbarBase AddRemoveButtonsToolbar
        {
            get
            {
				return this.addRemoveButtonsToolbar; 
			}
		}

		#endregion // AddRemoveButtonsToolbar

		#region IsAddRemoveButtonsMenuOpen

		/// <summary>
		/// False until the agent has been created, because the agent is built lazily.
		/// </summary>
		internal bool IsAddRemoveButtonsMenuOpen
        {
            get { return this.addRemoveButtonsAgent != null && this.addRemoveButtonsAgent.IsOpen; }
        }

		#endregion // IsAddRemoveButtonsMenuOpen

		#region IsToolbarPickerMenuOpen

		internal bool IsToolbarPickerMenuOpen
        {
            get { return this.toolbarPickerAgent != null && this.toolbarPickerAgent.IsOpen; }
        }

		#endregion // IsToolbarPickerMenuOpen

		#region AreAnyToolbarsCustomizable

		/// <summary>
		/// Decides whether the main dropdown gets an add/remove-buttons entry. It is false when
		/// this toolbar hides that option or the manager hides the quick customize button.
		/// Otherwise it is true if any picker root toolbar resolves as customizable, and it falls
		/// back to this toolbar's own setting when the root list is null or empty.
		/// </summary>
		internal bool AreAnyToolbarsCustomizable
		{
			get
            {
                if (!this.Toolbar.ShowAddRemoveButtonsInQuickCustomize)
                    return false;

                if (this.ToolbarsManagerInControl != null && this.ToolbarsManagerInControl.ShowQuickCustomizeButton)
                {
					UltraToolbarBase[] rootToolbars = this.Toolbar.GetToolbarPickerRootToolbars();

                    if (rootToolbars == null || rootToolbars.Length < 1)
                        return this.Toolbar.AllowCustomizeResolved;

                    foreach (UltraToolbarBase t in rootToolbars)
                    {
                        if (t.AllowCustomizeResolved)
                        {
                            return true;
                        }
                    }
                }

                return false;
			}
		}

		#endregion // AreAnyToolbarsCustomizable

		#region CalculateLogicalSizeOfToolInstance

		/// <summary>
		/// The base dimension d is the chevron bitmap's height when vertical and its width when
		/// horizontal; width becomes d + 3 and height 2d + 2. For example, a horizontal bitmap 5
		/// pixels wide gives 8 by 12, or 10 by 12 on a docked toolbar when MSColors is present.
		/// </summary>
		protected internal override System.Drawing.Size CalculateLogicalSizeOfToolInstance()
        {
            Image bitmap = this.ToolbarsManager.GetChevronBitmap(true, this.IsVertical, this.UseLargeImagesOnToolbarResolved);

            int width;
            int height;

            if (this.IsVertical)
            {
                width = bitmap.Height + 1 + 2;
                height = bitmap.Height * 2 + 2;
            }
            else
            {
                width = bitmap.Width + 1 + 2;
                height = bitmap.Width * 2 + 2;
            }

            // Only docked (non-floating) toolbars with MSColors get the 2 extra pixels of width.
            if (this.ToolbarsManager.MSColors != null && !this.Toolbar.IsFloating)
            {
                width += 2;
            }

            return new Size(width, height);
        }

		#endregion // CalculateLogicalSizeOfToolInstance

		#endregion // Private/Internal Properties

		#endregion // Properties

		#region Methods

		#region Private/Internal Methods

		#region CancelPendingDropDowns

		/// <summary>
		/// Cancels queued dropdown requests for both nested agents before the base cancels its own.
		/// An agent that was never created is skipped.
		/// </summary>
		internal override void CancelPendingDropDowns()
		{
			if (this.toolbarPickerAgent != null)
				this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest(this.toolbarPickerAgent);

			if (this.addRemoveButtonsAgent != null)
				this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest(this.addRemoveButtonsAgent);

			base.CancelPendingDropDowns();
		} 

		#endregion CancelPendingDropDowns

		#region CloseAddRemoveButtonsMenu

		/// <summary>
		/// The queued request is cancelled even when the menu was not open, so a delayed dropdown
		/// cannot appear after this call. The main popup is then invalidated so it repaints.
		/// </summary>
		internal void CloseAddRemoveButtonsMenu()
        {
            if (this.addRemoveButtonsAgent != null)
            {
                if (this.addRemoveButtonsAgent.IsOpen)
                    this.addRemoveButtonsAgent.CloseDropDown(false);

                // Cancel any pending work
                this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest(this.addRemoveButtonsAgent);
            }

			// Cleared outside the agent check, so the recorded toolbar is dropped on every close.
			this.addRemoveButtonsToolbar = null;

            if (this.MenuAgent.PopupControl != null)
                this.MenuAgent.PopupControl.Invalidate();
        }

		#endregion // CloseAddRemoveButtonsMenu

		#region CloseToolbarPickerMenu

		internal void CloseToolbarPickerMenu()
        {
            // make sure the add/remove buttons menu is closed as well
            this.CloseAddRemoveButtonsMenu();

            if (this.toolbarPickerAgent != null)
            {
                if (this.toolbarPickerAgent.IsOpen)
                    this.toolbarPickerAgent.CloseDropDown(false);

                // Cancel any pending work
                this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest(this.toolbarPickerAgent);
            }

            if (this.MenuAgent.PopupControl != null)
                this.MenuAgent.PopupControl.Invalidate();
        }

		#endregion // CloseToolbarPickerMenu

		#region DropDownAddRemoveButtonsMenu

		/// <summary>
		/// If the menu is already open for the same toolbar, the call returns with nothing changed;
		/// if it is open for another toolbar, that menu is closed first. The items are then
		/// rebuilt: one per tool that is visible on the toolbar in its current orientation,
		/// followed by an optional reset entry and customize entry.
		/// </summary>
		internal void DropDownAddRemoveButtonsMenu(
			UltraToolbarBase toolbar,
			Control owningControl,
			Point point,
			Rectangle exclusionRect,
			DropDownPosition dropDownPosition,
			bool delay,
			bool closeIfAlreadyOpen,
			bool alignRight,
			bool autocloseDropdown)
        {
            if (this.addRemoveButtonsAgent != null && this.addRemoveButtonsAgent.IsOpen)
            {
				if (this.addRemoveButtonsToolbar == toolbar)
				{
					return;
				}

				this.CloseAddRemoveButtonsMenu();			
			}


            UltraToolbarsManager manager = this.ToolbarsManager;
			// Both dropdown methods make this toolbar the manager's capture owner and this tool
			// the active tool before building their items.
			manager.ToolOwnerWithCapture = this.Toolbar;
			manager.InternalSetActiveTool(this, true, true);

            if (this.addRemoveButtonsAgent == null)
                this.addRemoveButtonsAgent = new AddRemoveButtonsAgent(this);
            else
                this.addRemoveButtonsAgent.MenuItems.Clear();

			this.addRemoveButtonsToolbar = toolbar;

			bool isDesignMode = manager.IsDesignMode;

			foreach (ToolBase tool in toolbar.Tools)
            {
                // Tools hidden by MDI merge, tools with no underlying tool, tools that are not
                // shared-visible, and tools that are not visible for the toolbar's orientation are
                // skipped. An instance Visible of False hides a tool only outside design mode, so
                // at design time such tools are still listed.
                if (tool.IsHiddenByMdiMerge ||
                    tool.UnderlyingTool == null ||
                    !tool.SharedProps.Visible ||
					(!isDesignMode && tool.HasInstanceProps && tool.InstanceProps.Visible == DefaultableBoolean.False) ||
                    (toolbar.IsVertical && !tool.IsVisibleOnVerticalToolbars) ||
                    (!toolbar.IsVertical && !tool.IsVisibleOnToolbars))
                    continue;

				AddRemoveToolMenuItem menuItem = new AddRemoveToolMenuItem(tool);
                this.addRemoveButtonsAgent.MenuItems.Add(menuItem);
            }


			// The reset entry is added only for an UltraToolbar that resolves as customizable
			// while the quick customize button shows. The customize entry additionally needs
			// Office2000 style and an enabled customize-dialog option.
			UltraToolbar ultraToolbar = toolbar as UltraToolbar;
			if (ultraToolbar != null &&
				toolbar.AllowCustomizeResolved &&
				this.ToolbarsManagerInControl.ShowQuickCustomizeButton)
			{
				// Make a reset all menu item...
				this.addRemoveButtonsAgent.MenuItems.Add(new ResetToolbarMenuItem(ultraToolbar));

				// ...and a customize menu item
				if (manager.StyleResolved == ToolbarStyle.Office2000 &&
					manager.IsCustomizeOptionEnabled(RuntimeCustomizationOptions.AllowCustomizeDialog))
				{
					this.addRemoveButtonsAgent.MenuItems.Add(new CustomizeMenuItem());
				}
			}


            // Positioning and timing arguments are passed to the agent unchanged.
            this.addRemoveButtonsAgent.DropDown(
                owningControl, 
                point, 
				exclusionRect, 
				dropDownPosition,  
				delay, 
				closeIfAlreadyOpen, 
				alignRight, 
				autocloseDropdown);
		}

		#endregion // DropDownAddRemoveButtonsMenu

		#region DropDownToolbarPickerMenu

		/// <summary>
		/// Unlike the add/remove menu, an already open picker is never rebuilt: the call returns at
		/// once.
		/// </summary>
		internal void DropDownToolbarPickerMenu(
			Control owningControl,
			Point point,
			Rectangle exclusionRect,
			DropDownPosition dropDownPosition,
			bool delay,
			bool closeIfAlreadyOpen,
			bool alignRight,
			bool autocloseDropdown)
        {
            if (this.toolbarPickerAgent != null && this.toolbarPickerAgent.IsOpen)
                return;
            
            UltraToolbarsManager manager = this.ToolbarsManager;
			manager.ToolOwnerWithCapture = this.Toolbar;
			manager.InternalSetActiveTool(this, true, true);

            if (this.toolbarPickerAgent == null)
                this.toolbarPickerAgent = new ToolbarPickerMenuAgent(this);
            else
                this.toolbarPickerAgent.MenuItems.Clear();

			QuickCustomizeAgent menuAgent = this.MenuAgent as QuickCustomizeAgent;

			// Show the picker menu only if the main Show Quick Customize
			// button is visible.
			//
			if (this.ToolbarsManagerInControl.ShowQuickCustomizeButton)
			{
				bool foundAtLeastOneToolbar = false;
				// Candidates come from the main agent's RootToolbars. Only UltraToolbar instances
				// that resolve as customizable get an entry.
				foreach (UltraToolbarBase toolbar in menuAgent.RootToolbars)
				{
					UltraToolbar ultraToolbar = toolbar as UltraToolbar;

					if (!toolbar.AllowCustomizeResolved || ultraToolbar == null )
						continue;

					ToolbarPickerMenuItem menuItem = new ToolbarPickerMenuItem(this, ultraToolbar);
					this.toolbarPickerAgent.MenuItems.Add(menuItem);
					foundAtLeastOneToolbar = true;

				}

				// Offer the customize option only when at least one toolbar can be customized.
				if (foundAtLeastOneToolbar && this.ToolbarsManagerInControl.IsCustomizeOptionEnabled(RuntimeCustomizationOptions.AllowCustomizeDialog) )
				{
					// ...and a customize menu item
					this.toolbarPickerAgent.MenuItems.Add(new CustomizeMenuItem());
				}
			}
            // When the quick customize button is hidden, no items are added, and the agent is
            // still dropped down with an empty list.
            this.toolbarPickerAgent.DropDown(
                owningControl,
                point,
				exclusionRect,
				dropDownPosition,
				delay,
				closeIfAlreadyOpen,
				alignRight,
				autocloseDropdown);
        }

		#endregion // DropDownToolbarPickerMenu

        #endregion // Private/Internal Methods

        #region Protected/Public Methods

		#region Clone
		/// <summary>
		/// The copy is attached to the same toolbar as this tool, and its state is copied through
		/// InitializeFrom.
		/// </summary>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			QuickCustomizeTool tool = new QuickCustomizeTool( this.Toolbar );
			tool.InitializeFrom( this, cloneNewInstance );

			return tool;
		}
		#endregion // Clone

		#region CreateMenuAgent

		[System.Security.Permissions.StrongNameIdentityPermissionAttribute(
			System.Security.Permissions.SecurityAction.InheritanceDemand,
			PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1")]
		internal override MenuAgentBase CreateMenuAgent()
        {
            // The add/remove-buttons entry is added only when AreAnyToolbarsCustomizable is true.
            // Otherwise this method adds no items to the new agent.
            QuickCustomizeAgent agent = new QuickCustomizeAgent( this );

			if (this.AreAnyToolbarsCustomizable)
			{
				agent.MenuItems.Add( new AddRemoveButtonsMenuItem( this ) );
			}

            return agent;
        }

		#endregion CreateMenuAgent

		#region DefaultToolTipText

		internal override string DefaultToolTipText
        {
            get { return ToolbarsManager.QuickCustomizeToolTipText; }
        }

		#endregion DefaultToolTipText

		#region GetToolbarUIElement

		/// <summary>
		/// previousElement is reused only when its exact runtime type is
		/// QuickCustomizeToolUIElement (a derived type fails the GetType check) and it already
		/// belongs to parentElement; in that case it is reinitialized for this toolbar. Otherwise a
		/// new element is created. The tool argument is not read.
		/// </summary>
		protected internal override UIElement GetToolbarUIElement(
			ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
            QuickCustomizeToolUIElement element = null;

            if (previousElement != null && previousElement.GetType() == typeof(QuickCustomizeToolUIElement))
                element = previousElement as QuickCustomizeToolUIElement;

            if ( element == null || element.Parent != parentElement )
            {
                element = new QuickCustomizeToolUIElement( parentElement, this.Toolbar );
            }
            else
            {
                element.InitializeElement( this.Toolbar );
            }

            return element;
        }

		#region GetToolbarUIElementType

		protected internal override Type GetToolbarUIElementType()
        {
            return typeof( QuickCustomizeToolUIElement );
        }

		#endregion // GetToolbarUIElementType

		#endregion GetToolbarUIElement

		#region RefreshDropDownContents

		// Override the method so we can append the options again.
		//
		protected internal override void RefreshDropDownContents()
		{
			// The entry is appended after the base has run, under the same condition used by
			// CreateMenuAgent, so it ends up as the last item.
			base.RefreshDropDownContents();

			if (this.MenuAgent != null)
			{
				if (this.AreAnyToolbarsCustomizable)
				{
					this.MenuAgent.MenuItems.Add(new AddRemoveButtonsMenuItem(this));
				}
			}
		}

		#endregion // RefreshDropDownContents

		#region ResolveAppearancePhaseDefaults

		/// <summary>
		/// Each default here is applied only when its flag is requested and, in most cases, not
		/// already set on the appearance. The flag is then cleared from requestedProps, so the base
		/// call made last only resolves what remains.
		/// </summary>
		internal override void ResolveAppearancePhaseDefaults(
			ref ResolveAppearancePhaseInfo phaseInfo,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps)
		{
			bool isFloating = this.Toolbar.IsFloating;
			bool isOpen = this.IsOpen;

			// In the HotTrack phase, with MSColors present and the dropdown closed, a floating
			// toolbar gets a flat highlight color, with no BackColor2 or gradient set here. A
			// docked toolbar gets a light-to-dark gradient.
			if (phaseInfo.Phase == AppearanceResolutionPhase.HotTrack &&
				phaseInfo.Manager.MSColors != null && !isOpen)
			{
				if (0 != (requestedProps & AppearancePropFlags.BackColor) &&
					!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				{
					if (!isFloating)
					{
						appearance.BackColor = this.ToolbarsManager.MSColors.HighlightQuickCustomizeGradientLight;
					}
					else
					{
						appearance.BackColor = this.ToolbarsManager.MSColors.HighlightQuickCustomizeFloating;
					}

					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if (0 != (requestedProps & AppearancePropFlags.BackColor2) &&
					!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && !isFloating)
				{
					appearance.BackColor2 = this.ToolbarsManager.MSColors.HighlightQuickCustomizeGradientDark;
					requestedProps &= ~AppearancePropFlags.BackColor2;
				}

				if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle) &&
					!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && !isFloating)
				{
					// The gradient runs Horizontal when the tool is arranged vertically and
					// Vertical otherwise; the same rule is repeated in the ToolOwner phase.
					if (this.IsArrangedVertically)
					{
						appearance.BackGradientStyle = GradientStyle.Horizontal;
					}
					else
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;
					}

					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}
			}

			if (phaseInfo.Phase == AppearanceResolutionPhase.ToolOwner)
			{
				// On a toolbar that is open in a non-Office2000 style, OfficeXP uses the XP
				// dropped-menu border and other styles use the MSColors popup border. This branch
				// does not check HasPropertyBeenSet.
				if (0 != (requestedProps & AppearancePropFlags.BorderColor) &&
					this.OwnerIsToolbarInternal)
				{
					if (isOpen && phaseInfo.Manager.IsNonOffice2000Style)
					{
						if (phaseInfo.Manager.StyleResolved == ToolbarStyle.OfficeXP)
						{
							appearance.BorderColor = XPItemColor.MenuDroppedBorder;
						}
						else
						{
							appearance.BorderColor = this.ToolbarsManager.MSColors.PopupMenuBorder;
						}

						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
				}

				// For an open OfficeXP tool on a toolbar, the background becomes the system
				// Control color. Clearing the flag stops the MSColors branch below from replacing
				// it.
				if (0 != (requestedProps & AppearancePropFlags.BackColor) &&
					this.OwnerIsToolbarInternal)
				{
					if (isOpen && phaseInfo.Manager.StyleResolved == ToolbarStyle.OfficeXP)
					{
						appearance.BackColor = SystemColors.Control;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}
				}

				// With MSColors present, an open tool runs dark to light and a closed one runs
				// light to dark. A floating toolbar gets a flat open color, and while closed it
				// gets no color from here.
				if (phaseInfo.Manager.MSColors != null)
				{
					if (isOpen)
					{
						if (0 != (requestedProps & AppearancePropFlags.BackColor) &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
						{
							if (isFloating)
							{
								appearance.BackColor = this.ToolbarsManager.MSColors.QuickCustomizeOpenFloating;
							}
							else
							{
								appearance.BackColor = this.ToolbarsManager.MSColors.QuickCustomizeOpenGradientDark;
							}

							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if (0 != (requestedProps & AppearancePropFlags.BackColor2) &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) &&
						!isFloating)
						{
							appearance.BackColor2 = this.ToolbarsManager.MSColors.QuickCustomizeOpenGradientLight;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
					}
					else
					{
						if (0 != (requestedProps & AppearancePropFlags.BackColor) &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
							!isFloating)
						{
							appearance.BackColor = this.ToolbarsManager.MSColors.QuickCustomizeGradientLight;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if (0 != (requestedProps & AppearancePropFlags.BackColor2) &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && !isFloating)
						{
							appearance.BackColor2 = this.ToolbarsManager.MSColors.QuickCustomizeGradientDark;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
					}

					if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle) &&
						!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && !isFloating)
					{
						if (this.IsArrangedVertically)
						{
							appearance.BackGradientStyle = GradientStyle.Horizontal;
						}
						else
						{
							appearance.BackGradientStyle = GradientStyle.Vertical;
						}

						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}
				}
			}

			base.ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
		}

		#endregion // ResolveAppearancePhaseDefaults

        #endregion // Protected/Public Methods
        
		#endregion // Methods

		#region AppStyling

		#region UIRoleOnToolbars

		/// <summary>
		/// Returns a <see cref="UIRole"/> object for QuickCustomize toolbar 
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
		{
			// The role is looked up through ToolbarsManagerInControl. The menu and ribbon-group
			// roles below return null.
			get { return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.ToolbarItemQuickCustomize); }
		}

		#endregion // UIRoleOnToolbars

		#region UIRoleOnMenus

		/// <summary>
		/// Not supported 
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
		{
			get { return null; }
		}

		#endregion // UIRoleOnMenus

		#region UIRoleOnRibbonGroups

		/// <summary>
		/// Not supported 
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnRibbonGroups
		{
			get { return null; }
		}

		#endregion // UIRoleOnRibbonGroups

		#endregion // AppStyling
	}
}
