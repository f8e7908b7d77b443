/*
 * Runs the drop-down for an application menu made of two side-by-side menu-item areas plus a
 * footer toolbar. The left area uses the base class's single-list state: items, first visible
 * index, scroll direction and timer. The right area keeps parallel fields here. Nearly every
 * override that takes a context calls IsOnLeftSide to choose which set to use.
 * CalculateRequiredDropDownSize fixes the popup size from both areas, sidebars, header, borders
 * and footer, and OnPopupWidthChanged splits the width into per-area constraints.
 * ProcessNavigationKey routes keys to footer, left or right handlers, which hand Up/Down focus
 * across area boundaries; right-area scrolling repeats on a lazily created timer until StopScroll.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	internal class ApplicationMenuAgent : Infragistics.Win.UltraWinToolbars.MenuItemMenuAgentBase
	{
		/// <summary>
		/// The menu whose areas, sidebars, header and footer this agent lays out; exposed unchanged
		/// through the ApplicationMenu property.
		/// </summary>
		private Infragistics.Win.UltraWinToolbars.ApplicationMenu fileMenu;
		/// <summary>
		/// First visible item of the right area while scrolled; reset to 0 by BeforeDropDown and
		/// ReInitialize. The left-side index lives in the base class.
		/// </summary>
		private int firstItemIndexRight;
		/// <summary>
		/// Created on first use of MenuItemsRight; while null, HasMenuItemsRight reports no items
		/// without creating it.
		/// </summary>
		private Infragistics.Win.UltraWinToolbars.MenuItemsCollection menuItemsRight;
		/// <summary>
		/// Right-area scroll direction read by each timer tick; ScrollNone makes the next tick
		/// disable the timer.
		/// </summary>
		private Infragistics.Win.UltraWinToolbars.ScrollDirection scrollDirectionRight;
		/// <summary>
		/// Created by the ScrollTimerRight property. Its identity is what IsOnLeftSide uses to
		/// recognise a timer context as belonging to the right side.
		/// </summary>
		private System.Windows.Forms.Timer scrollTimerRight;
		/// <summary>
		/// Per-area widths set only by OnPopupWidthChanged and returned by GetWidthConstraint; both
		/// are 0 until that method has run.
		/// </summary>
		private int widthConstraintLeft;
		private int widthConstraintRight;

		/// <summary>
		/// The base constructor reads fileMenu.Ribbon.ToolbarsManager, so the menu and its ribbon
		/// must already exist when the agent is built.
		/// </summary>
		internal ApplicationMenuAgent(Infragistics.Win.UltraWinToolbars.ApplicationMenu fileMenu)
			: base(fileMenu.Ribbon.ToolbarsManager)
		{
			this.fileMenu = fileMenu;
		}
		/// <summary>
		/// Invalidates the ribbon's application menu button first so it repaints now that the menu
		/// is shown.
		/// </summary>
		protected internal override void AfterDropDown()
		{
			this.InvalidateApplicationMenuButton();
			base.AfterDropDown();
		}
		internal override bool AllowCreatePopupToolbar
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// If the manager is in edit mode it must leave it first; a failed ExitEditMode cancels the
		/// drop-down, and capture is cleared only after a successful exit. The content refresh and
		/// the reset of the right scroll position then run whether or not cancel is set.
		/// </summary>
		protected internal override void BeforeDropDown(ref bool cancel)
		{
			if (!cancel && this.ToolbarsManager != null && this.ToolbarsManager.IsInEditMode)
			{
				cancel = !this.ToolbarsManager.ExitEditMode();
				if (!cancel)
					this.ToolbarsManager.ToolOwnerWithCapture = null;
			}
			this.ApplicationMenu.RefreshDropDownIfToolsWereChanged();
			this.firstItemIndexRight = 0;
			base.BeforeDropDown(ref cancel);
		}
		/// <summary>
		/// Size is the two areas side by side plus fixed extras. Example: left 200x300 and right
		/// 150x250 give 350x300; +4 gives 354x304; sidebars 10+0 give width 364; header 20 gives
		/// height 324; 1-pixel borders give 366x326; the footer then gets width 362 and its height
		/// of 30 makes 366x356.
		/// </summary>
		internal override void CalculateRequiredDropDownSize(out System.Drawing.Size minSize, out System.Drawing.Size preferredMinSize, out System.Drawing.Size preferredSize, out System.Drawing.Size maxSize)
		{
			System.Drawing.Size leftSize = this.ApplicationMenu.ToolAreaLeft.CalculateRequiredSize();
			System.Drawing.Size rightSize = this.ApplicationMenu.ToolAreaRight.CalculateRequiredSize();
			preferredSize = new System.Drawing.Size(leftSize.Width + rightSize.Width, System.Math.Max(leftSize.Height, rightSize.Height));
			// The same fixed 4 pixels that OnPopupWidthChanged subtracts when splitting a new
			// width.
			preferredSize.Width += 4;
			preferredSize.Height += 4;
			preferredSize.Width += this.ApplicationMenu.SidebarWidthLeft + this.ApplicationMenu.SidebarWidthRight;
			preferredSize.Height += this.ApplicationMenu.HeaderHeight;
			Infragistics.Win.UIElementBorderWidths borderWidths = this.ToolbarsManager.CalculateBorderWidths(this.DropDownBorderStyle, this.DropDownBorderSides);
			preferredSize.Width += borderWidths.Left + borderWidths.Right;
			preferredSize.Height += borderWidths.Top + borderWidths.Bottom;
			// The footer width is taken before the footer height is added;
			// GetFooterDockAreaBounds' width depends only on the width, so the order is harmless.
			this.ApplicationMenu.FooterDockArea.Width = this.GetFooterDockAreaBounds(preferredSize).Width;
			preferredSize.Height += this.ApplicationMenu.FooterToolbar.Height;
			// All four outputs are equal, so the popup has one fixed size.
			maxSize = minSize = preferredMinSize = preferredSize;
		}
		/// <summary>
		/// Both areas can have submenus waiting to open, so pending drop-downs are cancelled in
		/// each list.
		/// </summary>
		internal override void CancelPendingSubmenuDropDowns()
		{
			Infragistics.Win.UltraWinToolbars.MenuAgentBase.CancelPendingDropDowns(this.MenuItemsLeft);
			Infragistics.Win.UltraWinToolbars.MenuAgentBase.CancelPendingDropDowns(this.MenuItemsRight);
		}
		/// <summary>
		/// Closes open submenus in the right area except the excluded item; the base call then
		/// handles the left area's list.
		/// </summary>
		internal override void CloseOpenSubmenuTools(Infragistics.Win.UltraWinToolbars.MenuItemBase excludeMenuItem, bool delay)
		{
			foreach (Infragistics.Win.UltraWinToolbars.MenuItemBase menuItem in this.MenuItemsRight)
			{
				if (excludeMenuItem == null || !menuItem.Equals(excludeMenuItem))
					menuItem.CloseDropDown(delay);
			}
			base.CloseOpenSubmenuTools(excludeMenuItem, delay);
		}
		/// <summary>
		/// Membership is judged only by the type of the tool's owner, an ApplicationMenuArea
		/// (either side) or a footer toolbar; a null tool gives false.
		/// </summary>
		internal override bool ContainsTool(Infragistics.Win.UltraWinToolbars.ToolBase tool)
		{
			if (tool == null)
				return false;
			object owner = tool.Owner;
			return owner is Infragistics.Win.UltraWinToolbars.ApplicationMenuArea || owner is Infragistics.Win.UltraWinToolbars.ApplicationMenuFooterToolbar;
		}
		/// <summary>
		/// The right side runs the shared helper on its own items, timer and index; the index is
		/// passed by ref so the helper moves it.
		/// </summary>
		internal override void DoScroll(bool scrollDown, bool selectableItemsOnly, object context)
		{
			if (this.IsOnLeftSide(context))
			{
				base.DoScroll(scrollDown, selectableItemsOnly, context);
				return;
			}
			Infragistics.Win.UltraWinToolbars.MenuAgentBase.DoScrollHelper(scrollDown, selectableItemsOnly, this.MenuItemsRight, this.ScrollTimerRight, this.HideNonRecentlyUsedItems, ref this.firstItemIndexRight);
		}
		internal override Infragistics.Win.UIElementBorderStyle DropDownBorderStyle
		{
			get
			{
				// One specific resolved style forces a solid border; every other style keeps the
				// base border style.
				if (this.ToolbarsManager.StyleResolved == Infragistics.Win.UltraWinToolbars.ToolbarStyle.ScenicRibbon)
					return Infragistics.Win.UIElementBorderStyle.Solid;
				return base.DropDownBorderStyle;
			}
		}
		/// <summary>
		/// The stored exclusion rectangle is 4 pixels taller at the top than the one callers see.
		/// Example: setting (0,20,100,30) stores (0,16,100,34), and the getter gives back
		/// (0,20,100,30).
		/// </summary>
		protected internal override System.Drawing.Rectangle ExclusionRect
		{
			get
			{
				System.Drawing.Rectangle rect = base.ExclusionRect;
				rect.Y += 4;
				rect.Height -= 4;
				return rect;
			}
			set
			{
				value.Y -= 4;
				value.Height += 4;
				base.ExclusionRect = value;
			}
		}
		protected internal override int GetFirstItemIndex(object context)
		{
			if (this.IsOnLeftSide(context))
				return base.GetFirstItemIndex(context);
			return this.firstItemIndexRight;
		}
		/// <summary>
		/// Image size follows the large-images setting of the area that the context belongs to.
		/// </summary>
		protected internal override System.Drawing.Size GetImageBaseSize(object context)
		{
			bool useLargeImages;
			if (this.IsOnLeftSide(context))
				useLargeImages = this.ApplicationMenu.ToolAreaLeft.SettingsResolved.UseLargeImagesResolved;
			else
				useLargeImages = this.ApplicationMenu.ToolAreaRight.SettingsResolved.UseLargeImagesResolved;
			if (useLargeImages)
				return this.ApplicationMenu.Ribbon.ToolbarsManager.ImageSizeLarge;
			return this.ApplicationMenu.Ribbon.ToolbarsManager.ImageSizeSmall;
		}
		internal override Infragistics.Win.UltraWinToolbars.MenuItemsCollection GetMenuItems(object context)
		{
			if (this.IsOnLeftSide(context))
				return this.MenuItemsLeft;
			return this.MenuItemsRight;
		}
		/// <summary>
		/// The popup is sized before the footer dock area is added as its child. AdjustToolWidths
		/// reads the dock area's current width, which the size calculation override sets.
		/// </summary>
		protected internal override Infragistics.Win.UltraWinToolbars.PopupControlBase GetPopupControl()
		{
			Infragistics.Win.UltraWinToolbars.ApplicationMenuControl control = Infragistics.Win.UltraWinToolbars.ApplicationMenuControl.Create(this);
			control.Size = this.CalculateRequiredDropDownSize();
			control.Controls.Add(this.fileMenu.FooterDockArea);
			this.fileMenu.FooterToolbar.AdjustToolWidths(this.fileMenu.FooterDockArea.Width);
			return control;
		}
		internal override Infragistics.Win.UltraWinToolbars.ScrollDirection GetScrollDirection(object context)
		{
			if (this.IsOnLeftSide(context))
				return base.GetScrollDirection(context);
			return this.scrollDirectionRight;
		}
		internal override Infragistics.Win.AppStyling.UIRole GetUIRole(object context)
		{
			if (this.IsOnLeftSide(context))
				return this.ApplicationMenu.ToolAreaLeft.UIRole;
			return this.ApplicationMenu.ToolAreaRight.UIRole;
		}
		/// <summary>
		/// The right area is counted here rather than in the base. With HideNonRecentlyUsedItems
		/// returning false in this class, every right item is counted.
		/// </summary>
		internal override int GetVisibleMenuItemCount(object context)
		{
			if (this.IsOnLeftSide(context))
				return base.GetVisibleMenuItemCount(context);
			int count = 0;
			foreach (Infragistics.Win.UltraWinToolbars.MenuItemBase menuItem in this.MenuItemsRight)
			{
				if (!this.HideNonRecentlyUsedItems || menuItem.RecentlyUsed)
					count++;
			}
			return count;
		}
		/// <summary>
		/// Returns 0 for either side until OnPopupWidthChanged has run.
		/// </summary>
		internal override int GetWidthConstraint(object context)
		{
			if (this.IsOnLeftSide(context))
				return this.widthConstraintLeft;
			return this.widthConstraintRight;
		}
		internal override bool HasMenuItems(object context)
		{
			if (this.IsOnLeftSide(context))
				return this.HasMenuItemsLeft;
			return this.HasMenuItemsRight;
		}
		protected internal override bool HideNonRecentlyUsedItems
		{
			get
			{
				return false;
			}
		}
		internal override bool IncludePaddingAroundMenuItems
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// The menu drops down if either area or the footer toolbar has anything in it.
		/// </summary>
		protected internal override bool OkToDropDown
		{
			get
			{
				return this.MenuItemsLeft.Count > 0 || this.MenuItemsRight.Count > 0 || this.ApplicationMenu.FooterToolbar.Tools.Count > 0;
			}
		}
		/// <summary>
		/// After the base cleanup the right timer is stopped, unhooked and disposed. It is then
		/// nulled so a later ScrollTimerRight access builds a new one instead of using a disposed
		/// timer.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();
			if (this.scrollTimerRight != null)
			{
				this.scrollTimerRight.Enabled = false;
				this.scrollTimerRight.Tick -= new System.EventHandler(this.ScrollTimerRightExpired);
				this.scrollTimerRight.Dispose();
				this.scrollTimerRight = null;
			}
		}
		/// <summary>
		/// The button is repainted and the docking container updated at once, so the closed state
		/// shows before the AfterApplicationMenuCloseUp event fires and the base close handling
		/// runs.
		/// </summary>
		protected internal override void OnPopupClosed(object sender, System.EventArgs e)
		{
			this.InvalidateApplicationMenuButton();
			if (this.ToolbarsManager != null && this.ToolbarsManager.DockWithinContainer != null)
				this.ToolbarsManager.DockWithinContainer.Update();
			if (this.ToolbarsManager != null)
				this.ToolbarsManager.FireEvent(Infragistics.Win.UltraWinToolbars.ToolbarEventIds.AfterApplicationMenuCloseUp, System.EventArgs.Empty);
			base.OnPopupClosed(sender, e);
		}
		/// <summary>
		/// Splits the popup width between the areas, with the left area served first. Example:
		/// newWidth 400, sidebars 10+0 and borders 1+1 give fixed 16 and available 384. Left min
		/// 100/max 300 and right min 150/max 400: the mins (250) fit, so left = min(300, 234) = 234
		/// and right = min(400, 150) = 150.
		/// </summary>
		internal override void OnPopupWidthChanged(int newWidth)
		{
			int fixedWidth = 0;
			fixedWidth += 4;
			fixedWidth += this.ApplicationMenu.SidebarWidthLeft + this.ApplicationMenu.SidebarWidthRight;
			Infragistics.Win.UIElementBorderWidths borderWidths = this.ToolbarsManager.CalculateBorderWidths(this.DropDownBorderStyle, this.DropDownBorderSides);
			fixedWidth += borderWidths.Left + borderWidths.Right;
			int availableWidth = newWidth - fixedWidth;
			int leftMinWidth = this.ApplicationMenu.ToolAreaLeft.MinWidthResolved;
			int leftMaxWidth = this.ApplicationMenu.ToolAreaLeft.MaxWidthResolved;
			int rightMinWidth = this.ApplicationMenu.ToolAreaRight.MinWidthResolved;
			int rightMaxWidth = this.ApplicationMenu.ToolAreaRight.MaxWidthResolved;
			int leftWidth;
			// When the minimums do not fit, the left side keeps its minimum and the right side
			// takes what remains. Example: available 200 gives left 100 and right 100, below the
			// right's minimum of 150.
			if (leftMinWidth + rightMinWidth >= availableWidth)
				leftWidth = System.Math.Min(leftMinWidth, availableWidth);
			else
				leftWidth = System.Math.Min(leftMaxWidth, availableWidth - rightMinWidth);
			int rightWidth = System.Math.Min(rightMaxWidth, availableWidth - leftWidth);
			this.widthConstraintLeft = leftWidth;
			this.widthConstraintRight = rightWidth;
		}
		/// <summary>
		/// After activation, capture moves to the area that holds the item so later keys go there;
		/// it is only assigned when it differs.
		/// </summary>
		protected internal override void OnMenuItemActivated(Infragistics.Win.UltraWinToolbars.MenuItemBase item)
		{
			base.OnMenuItemActivated(item);
			Infragistics.Win.UltraWinToolbars.ApplicationMenuArea area = this.IsOnLeftSide(item) ? this.ApplicationMenu.ToolAreaLeft : this.ApplicationMenu.ToolAreaRight;
			if (this.ToolbarsManager.ToolOwnerWithCapture != area)
				this.ToolbarsManager.ToolOwnerWithCapture = area;
		}
		/// <summary>
		/// Mnemonic matches from left, right and footer are gathered into one list, so the manager
		/// chooses among all of them together.
		/// </summary>
		protected internal override bool ProcessMnemonic(char charCode)
		{
			System.Collections.Generic.List<Infragistics.Win.UltraWinToolbars.IProcessMnemonic> matchingTools = new System.Collections.Generic.List<Infragistics.Win.UltraWinToolbars.IProcessMnemonic>();
			this.ApplicationMenu.ToolAreaLeft.GetToolsThatMatchMnemonic(charCode, matchingTools);
			this.ApplicationMenu.ToolAreaRight.GetToolsThatMatchMnemonic(charCode, matchingTools);
			this.ApplicationMenu.FooterToolbar.GetToolsThatMatchMnemonic(charCode, matchingTools);
			return this.ToolbarsManager.ProcessMnemonicForTools(matchingTools, matchingTools.Count);
		}
		/// <summary>
		/// With no active item the default context is used, which IsOnLeftSide treats as the left
		/// area. An active footer tool outranks the side test.
		/// </summary>
		protected internal override bool ProcessNavigationKey(System.Windows.Forms.Keys keyCode)
		{
			object context = this.ActiveMenuItem != null ? (object)this.ActiveMenuItem : this.DefaultContext;
			Infragistics.Win.UltraWinToolbars.ToolBase activeTool = this.ToolbarsManager.ActiveTool;
			bool onFooterToolbar = activeTool != null && activeTool.OwningToolbarInternal == this.ApplicationMenu.FooterToolbar;
			bool onLeftArea = !onFooterToolbar && this.IsOnLeftSide(context);
			switch (keyCode)
			{
				// Tab moves like Down and Shift+Tab like Up; Ctrl+Tab is left unhandled.
				case System.Windows.Forms.Keys.Tab:
					System.Windows.Forms.Keys modifiers = System.Windows.Forms.Control.ModifierKeys;
					if ((modifiers & System.Windows.Forms.Keys.Control) != 0)
						return false;
					if ((modifiers & System.Windows.Forms.Keys.Shift) != 0)
						keyCode = System.Windows.Forms.Keys.Up;
					else
						keyCode = System.Windows.Forms.Keys.Down;
					break;
				case System.Windows.Forms.Keys.End:
				case System.Windows.Forms.Keys.Home:
					// Home and End reach the base only on the left area; on the right area or
					// footer they are reported as handled without acting.
					return !onLeftArea || base.ProcessNavigationKey(keyCode);
				case System.Windows.Forms.Keys.Prior:
				// PageUp and PageDown are consumed and do nothing.
				case System.Windows.Forms.Keys.Next:
					return true;
			}
			if (onFooterToolbar)
				return this.ProcessNavigationKeyOnFooterToolbar(keyCode);
			if (onLeftArea)
				return this.ProcessNavigationOnLeftArea(keyCode);
			return this.ProcessNavigationOnRightArea(keyCode);
		}
		/// <summary>
		/// Clears the right-side state (items, timer, index) and then lets the base reset the left
		/// side.
		/// </summary>
		protected internal override void ReInitialize()
		{
			if (this.menuItemsRight != null)
				this.menuItemsRight.Clear();
			if (this.scrollTimerRight != null)
				this.scrollTimerRight.Enabled = false;
			this.firstItemIndexRight = 0;
			base.ReInitialize();
		}
		/// <summary>
		/// Only a requested BackColor is resolved, to transparent, and its flag is cleared; other
		/// requested properties pass through untouched.
		/// </summary>
		protected internal override void ResolveIconAreaAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, bool isExpanded)
		{
			if ((requestedProps & Infragistics.Win.AppearancePropFlags.BackColor) != 0)
			{
				appearance.BackColor = System.Drawing.Color.Transparent;
				requestedProps &= ~Infragistics.Win.AppearancePropFlags.BackColor;
			}
		}
		/// <summary>
		/// Appearance is resolved in this order: the area's style role (if style goes first), the
		/// area settings, the manager's menu settings, the manager appearance, then the role again
		/// if style goes last. Defaults below fill only properties still requested and not yet set.
		/// </summary>
		protected internal override void ResolveMenuAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, object context)
		{
			Infragistics.Win.UltraWinToolbars.ApplicationMenuArea area;
			if (this.IsOnLeftSide(context))
				area = this.ApplicationMenu.ToolAreaLeft;
			else
				area = this.ApplicationMenu.ToolAreaRight;
			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = Infragistics.Win.UltraWinToolbars.StyleUtils.GetResolutionOrder(this.ToolbarsManager);
			Infragistics.Win.AppStyling.UIRole role = area.UIRole;
			if (resolutionOrder.UseStyleBefore && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);
			if (resolutionOrder.UseControlInfo)
			{
				if (area.Settings.HasAppearance)
					area.Settings.Appearance.MergeData(ref appearance, ref requestedProps);
				if (this.ToolbarsManager.MenuSettings.HasAppearance)
					this.ToolbarsManager.MenuSettings.Appearance.MergeData(ref appearance, ref requestedProps);
				if (this.ToolbarsManager.HasAppearance)
					this.ToolbarsManager.Appearance.MergeData(ref appearance, ref requestedProps);
			}
			if (resolutionOrder.UseStyleAfter && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);
			if ((requestedProps & Infragistics.Win.AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor))
			{
				appearance.BackColor = System.Drawing.Color.Transparent;
				requestedProps &= ~Infragistics.Win.AppearancePropFlags.BackColor;
			}
			if ((requestedProps & Infragistics.Win.AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.ForeColor))
			{
				appearance.ForeColor = System.Drawing.SystemColors.MenuText;
				requestedProps &= ~Infragistics.Win.AppearancePropFlags.ForeColor;
			}
			if ((requestedProps & Infragistics.Win.AppearancePropFlags.BorderColor) != 0 && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BorderColor))
			{
				// Border colour falls back in turn: a fixed menu colour for one style, then the
				// manager's colour table if present, then the manager's default fore colour.
				if (this.ToolbarsManager.StyleResolved == Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP)
					appearance.BorderColor = Infragistics.Shared.XPItemColor.MenuDroppedBorder;
				else if (this.ToolbarsManager.MSColors != null)
					appearance.BorderColor = this.ToolbarsManager.MSColors.PopupMenuBorder;
				else
					appearance.BorderColor = this.ToolbarsManager.DefaultForeColor;
				requestedProps &= ~Infragistics.Win.AppearancePropFlags.BorderColor;
			}
			if ((requestedProps & Infragistics.Win.AppearancePropFlags.ImageHAlign) != 0 && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.ImageHAlign))
			{
				appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
				requestedProps &= ~Infragistics.Win.AppearancePropFlags.ImageHAlign;
			}
			if ((requestedProps & Infragistics.Win.AppearancePropFlags.ImageVAlign) != 0 && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.ImageVAlign))
			{
				appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
				requestedProps &= ~Infragistics.Win.AppearancePropFlags.ImageVAlign;
			}
			if ((requestedProps & Infragistics.Win.AppearancePropFlags.TextHAlign) != 0 && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.TextHAlign))
			{
				appearance.TextHAlign = Infragistics.Win.HAlign.Left;
				requestedProps &= ~Infragistics.Win.AppearancePropFlags.TextHAlign;
			}
			if ((requestedProps & Infragistics.Win.AppearancePropFlags.TextVAlign) != 0 && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.TextVAlign))
			{
				appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
				requestedProps &= ~Infragistics.Win.AppearancePropFlags.TextVAlign;
			}
		}
		/// <summary>
		/// Setting the left index goes to the base; the right index is stored here and read by
		/// GetFirstItemIndex and FirstItemIndexRight.
		/// </summary>
		protected internal override void SetFirstItemIndex(object context, int value)
		{
			if (this.IsOnLeftSide(context))
			{
				base.SetFirstItemIndex(context, value);
				return;
			}
			this.firstItemIndexRight = value;
		}
		internal override void SetScrollDirection(Infragistics.Win.UltraWinToolbars.ScrollDirection value, object context)
		{
			if (this.IsOnLeftSide(context))
			{
				base.SetScrollDirection(value, context);
				return;
			}
			this.scrollDirectionRight = value;
		}
		/// <summary>
		/// No check column when the area shows its icon area. Otherwise one is needed as soon as
		/// any tool is a state button, a list tool with checkmarks, or a popup tool with a
		/// segmented state-button arrow.
		/// </summary>
		protected internal override bool ShouldShowAddRemoveCheckColumn(object context)
		{
			bool onLeftSide = this.IsOnLeftSide(context);
			Infragistics.Win.UltraWinToolbars.ApplicationMenuArea area;
			if (onLeftSide)
				area = this.ApplicationMenu.ToolAreaLeft;
			else
				area = this.ApplicationMenu.ToolAreaRight;
			if (area.SettingsResolved.ShowIconAreaResolved)
				return false;
			foreach (Infragistics.Win.UltraWinToolbars.ToolBase tool in area.Tools)
			{
				if (tool is Infragistics.Win.UltraWinToolbars.StateButtonTool || (tool is Infragistics.Win.UltraWinToolbars.ListTool && ((Infragistics.Win.UltraWinToolbars.ListTool)tool).DisplayCheckmark))
					return true;
				Infragistics.Win.UltraWinToolbars.PopupToolBase popupTool = tool as Infragistics.Win.UltraWinToolbars.PopupToolBase;
				if (popupTool != null && popupTool.DropDownArrowStyleResolved == Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.SegmentedStateButton)
					return true;
			}
			return false;
		}
		protected internal override bool ShouldShowImages(object context)
		{
			if (this.IsOnLeftSide(context))
				return this.ApplicationMenu.ToolAreaLeft.SettingsResolved.ShowIconAreaResolved;
			return this.ApplicationMenu.ToolAreaRight.SettingsResolved.ShowIconAreaResolved;
		}
		protected override bool ShowSupplementalDropShadows
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// With a tool, the toolbar list popup is shown over this menu's popup control and the call
		/// reports success; a null tool is left to the base.
		/// </summary>
		internal override bool ShowToolbarList(System.Drawing.Point screenPt, Infragistics.Win.UltraWinToolbars.ToolBase tool)
		{
			if (tool != null)
			{
				this.ToolbarsManager.ShowToolbarListPopup(screenPt, tool, this.PopupControl);
				return true;
			}
			return base.ShowToolbarList(screenPt, tool);
		}
		/// <summary>
		/// The right side starts scrolling through the shared helper, which receives the right
		/// timer and sets scrollDirectionRight by ref.
		/// </summary>
		internal override void StartScroll(Infragistics.Win.UltraWinToolbars.ScrollDirection scrollDirection, object context)
		{
			if (this.IsOnLeftSide(context))
			{
				base.StartScroll(scrollDirection, context);
				return;
			}
			Infragistics.Win.UltraWinToolbars.MenuAgentBase.StartScrollHelper(scrollDirection, this.ToolbarsManager, this.ScrollTimerRight, ref this.scrollDirectionRight);
		}
		internal override void StopScroll(object context)
		{
			if (this.IsOnLeftSide(context))
			{
				base.StopScroll(context);
				return;
			}
			// Reading ScrollTimerRight creates the timer if it does not exist yet, so stopping is
			// valid even if scrolling never started.
			this.ScrollTimerRight.Enabled = false;
			this.scrollDirectionRight = Infragistics.Win.UltraWinToolbars.ScrollDirection.ScrollNone;
		}
		internal override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				// No role for the agent as a whole; per-area roles come from GetUIRole.
				return null;
			}
		}
		/// <summary>
		/// If no application menu button element is found, an empty rectangle is passed, so the
		/// menu is placed from the container's origin.
		/// </summary>
		internal void DropDown()
		{
			Infragistics.Win.UIElement buttonElement = this.ToolbarsManager.GetUIElement(typeof(Infragistics.Win.UltraWinToolbars.ApplicationMenuButtonUIElementBase), null);
			System.Drawing.Rectangle buttonRect = System.Drawing.Rectangle.Empty;
			if (buttonElement != null)
				buttonRect = buttonElement.Rect;
			this.DropDown(buttonRect);
		}
		/// <summary>
		/// Acts as a toggle: a call while the menu is open or opening closes it instead.
		/// </summary>
		internal void DropDown(System.Drawing.Rectangle fileMenuButtonRect)
		{
			if (this.IsOpen || this.IsOpening)
			{
				this.CloseDropDown(false);
				return;
			}
			this.ApplicationMenu.RefreshDropDownContents();
			System.Windows.Forms.Control container = this.fileMenu.Ribbon.RibbonContainer;
			// Without a ribbon container there is nothing to map the button onto the screen, so
			// nothing opens.
			if (container == null)
				return;
			// The menu opens at the button's bottom-left in screen coordinates, moved by
			// OffsetFromButton. The exclusion height grows by the vertical offset, floored at 0.
			// Example: button (10,20,40,40) with offset (0,-5) gives location (10,55) and
			// exclusion height 35.
			System.Drawing.Rectangle exclusionRect = container.RectangleToScreen(fileMenuButtonRect);
			System.Drawing.Point location = new System.Drawing.Point(exclusionRect.Left, exclusionRect.Bottom);
			System.Drawing.Point offset = this.ApplicationMenu.OffsetFromButton;
			location.Offset(offset.X, offset.Y);
			exclusionRect.Size = new System.Drawing.Size(exclusionRect.Width, System.Math.Max(0, exclusionRect.Height + offset.Y));
			System.ComponentModel.CancelEventArgs args = new System.ComponentModel.CancelEventArgs();
			if (this.ToolbarsManager != null)
				this.ToolbarsManager.FireEvent(Infragistics.Win.UltraWinToolbars.ToolbarEventIds.BeforeApplicationMenuDropDown, args);
			// A cancelled BeforeApplicationMenuDropDown stops the drop-down only when the
			// manager's resolution-enforcement flag is off.
			if (args.Cancel && !this.ToolbarsManager.EnforceOffice2007Resolution)
				return;
			this.DropDown(container, location, exclusionRect, Infragistics.Win.DropDownPosition.BelowExclusionRect, false, true, false, !this.ToolbarsManager.Customizing);
			if (this.ToolbarsManager != null)
				this.ToolbarsManager.FireEvent(Infragistics.Win.UltraWinToolbars.ToolbarEventIds.AfterApplicationMenuDropDown, System.EventArgs.Empty);
		}
		internal void InvalidateApplicationMenuButton()
		{
			if (this.ApplicationMenu.Ribbon != null)
				this.ApplicationMenu.Ribbon.InvalidateApplicationMenuButton();
		}
		/// <summary>
		/// Places the footer dock area along the bottom of the given size and marks its child
		/// elements dirty so they are laid out again for the new bounds.
		/// </summary>
		internal void PositionChildrenInControl(System.Drawing.Size size)
		{
			if (this.ApplicationMenu.FooterDockArea == null)
				return;
			this.ApplicationMenu.FooterDockArea.Bounds = this.GetFooterDockAreaBounds(size);
			this.ApplicationMenu.FooterDockArea.DirtyChildElements();
		}
		/// <summary>
		/// Moves focus from a menu area into the footer when the key runs past the edge of the
		/// source list. For Up this also applies when there is no active item. Capture is cleared
		/// so the footer, not the area, gets later keys.
		/// </summary>
		private bool ForwardNavigationToFooterToolbar(System.Windows.Forms.Keys keyCode, Infragistics.Win.UltraWinToolbars.MenuItemsCollection sourceAreaMenuItems)
		{
			if (this.ApplicationMenu.FooterToolbar.Tools.Count > 0)
			{
				Infragistics.Win.UltraWinToolbars.ToolBase tool = null;
				if (keyCode == System.Windows.Forms.Keys.Up)
				{
					if (this.ActiveMenuItem == null || sourceAreaMenuItems.GetPreviousMenuItem(this.ActiveMenuItem, true, this.HideNonRecentlyUsedItems, false) == null)
						tool = this.ApplicationMenu.FooterToolbar.Tools.GetPreviousTool(null, true, true, false, false);
				}
				else if (keyCode == System.Windows.Forms.Keys.Down && sourceAreaMenuItems.GetNextMenuItem(this.ActiveMenuItem, true, this.HideNonRecentlyUsedItems, false) == null)
				{
					tool = this.ApplicationMenu.FooterToolbar.Tools.GetNextTool(null, true, true, false, false);
				}
				if (tool != null)
				{
					this.ToolbarsManager.ToolOwnerWithCapture = null;
					this.ApplicationMenu.FooterToolbar.ActivateToolViaKey(null, tool);
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Moves focus into the other area when Up or Down runs past the edge of the source list,
		/// starting the destination search from null. It does nothing when the destination has no
		/// items.
		/// </summary>
		private bool ForwardNavigationToMenuItemArea(System.Windows.Forms.Keys keyCode, Infragistics.Win.UltraWinToolbars.MenuItemsCollection sourceAreaMenuItems, Infragistics.Win.UltraWinToolbars.MenuItemsCollection destinationAreaMenuItems)
		{
			if (destinationAreaMenuItems.Count > 0)
			{
				Infragistics.Win.UltraWinToolbars.MenuItemBase menuItem = null;
				if (keyCode == System.Windows.Forms.Keys.Up && sourceAreaMenuItems.GetPreviousMenuItem(this.ActiveMenuItem, true, this.HideNonRecentlyUsedItems, false) == null)
					menuItem = destinationAreaMenuItems.GetPreviousMenuItem(null, true, this.HideNonRecentlyUsedItems, false);
				else if (keyCode == System.Windows.Forms.Keys.Down && sourceAreaMenuItems.GetNextMenuItem(this.ActiveMenuItem, true, this.HideNonRecentlyUsedItems, false) == null)
					menuItem = destinationAreaMenuItems.GetNextMenuItem(null, true, this.HideNonRecentlyUsedItems, false);
				if (menuItem != null)
				{
					this.ToolbarsManager.ToolOwnerWithCapture = null;
					this.ActivateMenuItem(menuItem);
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// The footer dock area sits 2 pixels in from the sides and bottom. Example: size 366x356
		/// with a 30-pixel footer gives (2, 324, 362, 30).
		/// </summary>
		private System.Drawing.Rectangle GetFooterDockAreaBounds(System.Drawing.Size owningControlSize)
		{
			int footerHeight = this.ApplicationMenu.FooterToolbar.Height;
			return new System.Drawing.Rectangle(2, owningControlSize.Height - footerHeight - 2, owningControlSize.Width - 4, footerHeight);
		}
		/// <summary>
		/// Decides the side of any context. The default context is left; a menu item is left only
		/// if the left list holds it; a tool is left if the left area's tools contain it; any timer
		/// other than the right timer is left. Anything else is left only if the left area contains
		/// it as a UI element. Everything not left, footer contexts included, is treated as right.
		/// </summary>
		private bool IsOnLeftSide(object context)
		{
			if (object.ReferenceEquals(context, this.DefaultContext))
				return true;
			Infragistics.Win.UltraWinToolbars.MenuItemBase menuItem = context as Infragistics.Win.UltraWinToolbars.MenuItemBase;
			if (menuItem != null)
				return this.HasMenuItemsLeft && this.MenuItemsLeft.Contains(menuItem);
			Infragistics.Win.UltraWinToolbars.ToolBase tool = context as Infragistics.Win.UltraWinToolbars.ToolBase;
			if (tool != null)
				return this.ApplicationMenu.ToolAreaLeft.Tools.Contains(tool);
			System.Windows.Forms.Timer timer = context as System.Windows.Forms.Timer;
			if (timer != null)
				return timer != this.scrollTimerRight;
			return this.ApplicationMenu.ToolAreaLeft.ContainsElement(context as Infragistics.Win.UIElement);
		}
		/// <summary>
		/// Spatial move to the nearest activatable menu item element in the given direction,
		/// wrapping around; it fails with no active item.
		/// </summary>
		private bool NavigateToMenuItemInDirection(Infragistics.Win.FindDirection direction)
		{
			if (this.ActiveMenuItem == null)
				return false;
			Infragistics.Win.UltraWinToolbars.PopupMenuItemUIElement element = (Infragistics.Win.UltraWinToolbars.PopupMenuItemUIElement)Infragistics.Win.UIElement.FindElementInDirection(direction, new FindPopupMenuItemElementEvaluator(this.ActiveMenuItem.UIElement));
			if (element != null)
			{
				this.ToolbarsManager.ToolOwnerWithCapture = null;
				this.ActivateMenuItem(element.MenuItem);
				return true;
			}
			return false;
		}
		/// <summary>
		/// Inside the footer, Up and Down act as Left and Right along the toolbar. When the footer
		/// does not use them, Up goes to the right area and then the left, and Down goes to the
		/// left area and then the right. Other keys get the footer's normal handling.
		/// </summary>
		private bool ProcessNavigationKeyOnFooterToolbar(System.Windows.Forms.Keys keyCode)
		{
			Infragistics.Win.UltraWinToolbars.ToolBase activeTool = this.ToolbarsManager.ActiveTool;
			if (keyCode == System.Windows.Forms.Keys.Up || keyCode == System.Windows.Forms.Keys.Down)
			{
				System.Windows.Forms.Keys footerKey;
				if (keyCode == System.Windows.Forms.Keys.Up)
					footerKey = System.Windows.Forms.Keys.Left;
				else
					footerKey = System.Windows.Forms.Keys.Right;
				if (this.ApplicationMenu.FooterToolbar.ProcessNavigationKey(activeTool, footerKey, false))
					return true;
				Infragistics.Win.UltraWinToolbars.MenuItemBase menuItem = null;
				if (keyCode == System.Windows.Forms.Keys.Up)
				{
					menuItem = this.MenuItemsRight.GetPreviousMenuItem(null, true, this.HideNonRecentlyUsedItems, false);
					if (menuItem == null)
						menuItem = this.MenuItemsLeft.GetPreviousMenuItem(null, true, this.HideNonRecentlyUsedItems, false);
				}
				else
				{
					menuItem = this.MenuItemsLeft.GetNextMenuItem(null, true, this.HideNonRecentlyUsedItems, false);
					if (menuItem == null)
						menuItem = this.MenuItemsRight.GetNextMenuItem(null, true, this.HideNonRecentlyUsedItems, false);
				}
				if (menuItem != null)
				{
					this.ToolbarsManager.ToolOwnerWithCapture = null;
					this.ActivateMenuItem(menuItem);
					return true;
				}
			}
			return this.ApplicationMenu.FooterToolbar.ProcessNavigationKey(activeTool, keyCode);
		}
		/// <summary>
		/// With the right- and footer-side handlers, Down runs in a cycle, left to right to footer
		/// to left, and Up runs the reverse way. That is why Up tries the footer first here and
		/// Down tries the right area first.
		/// </summary>
		private bool ProcessNavigationOnLeftArea(System.Windows.Forms.Keys keyCode)
		{
			switch (keyCode)
			{
				case System.Windows.Forms.Keys.Left:
					if (this.NavigateToMenuItemInDirection(Infragistics.Win.FindDirection.Left))
						return true;
					break;
				case System.Windows.Forms.Keys.Right:
					return this.ProcessRightNavigationKeyOnLeftArea(keyCode);
				case System.Windows.Forms.Keys.Up:
					if (this.ForwardNavigationToFooterToolbar(keyCode, this.MenuItemsLeft))
						return true;
					if (this.ForwardNavigationToMenuItemArea(keyCode, this.MenuItemsLeft, this.MenuItemsRight))
						return true;
					break;
				case System.Windows.Forms.Keys.Down:
					if (this.ForwardNavigationToMenuItemArea(keyCode, this.MenuItemsLeft, this.MenuItemsRight))
						return true;
					if (this.ForwardNavigationToFooterToolbar(keyCode, this.MenuItemsLeft))
						return true;
					break;
			}
			return base.ProcessNavigationKey(keyCode);
		}
		/// <summary>
		/// The right area mirrors the left: Up crosses to the left area before the footer, and Down
		/// goes to the footer before the left area.
		/// </summary>
		private bool ProcessNavigationOnRightArea(System.Windows.Forms.Keys keyCode)
		{
			switch (keyCode)
			{
				case System.Windows.Forms.Keys.Left:
					if (this.NavigateToMenuItemInDirection(Infragistics.Win.FindDirection.Left))
						return true;
					break;
				case System.Windows.Forms.Keys.Up:
					if (this.ForwardNavigationToMenuItemArea(keyCode, this.MenuItemsRight, this.MenuItemsLeft))
						return true;
					if (this.ForwardNavigationToFooterToolbar(keyCode, this.MenuItemsRight))
						return true;
					break;
				case System.Windows.Forms.Keys.Down:
					if (this.ForwardNavigationToFooterToolbar(keyCode, this.MenuItemsRight))
						return true;
					if (this.ForwardNavigationToMenuItemArea(keyCode, this.MenuItemsRight, this.MenuItemsLeft))
						return true;
					break;
			}
			if (base.ProcessNavigationKey(keyCode))
				return true;
			// Right on the right area falls back to a spatial move only if the base did not handle
			// the key.
			if (keyCode == System.Windows.Forms.Keys.Right && this.NavigateToMenuItemInDirection(Infragistics.Win.FindDirection.Right))
				return true;
			return false;
		}
		/// <summary>
		/// Right on the left area tries the base, then a spatial move, and finally the item that
		/// GetPreviousMenuItem gives from a null start in the right area.
		/// </summary>
		private bool ProcessRightNavigationKeyOnLeftArea(System.Windows.Forms.Keys keyCode)
		{
			if (base.ProcessNavigationKey(keyCode))
				return true;
			if (this.NavigateToMenuItemInDirection(Infragistics.Win.FindDirection.Right))
				return true;
			Infragistics.Win.UltraWinToolbars.MenuItemBase menuItem = this.MenuItemsRight.GetPreviousMenuItem(null, true, this.HideNonRecentlyUsedItems, false);
			if (menuItem != null)
			{
				this.ActivateMenuItem(menuItem);
				return true;
			}
			return false;
		}
		/// <summary>
		/// Ticks that arrive after the timer is disabled are ignored, and a ScrollNone direction
		/// stops the timer. Later ticks repeat every 50 ms. The timer is passed as the context so
		/// IsOnLeftSide routes the scroll to the right area.
		/// </summary>
		private void ScrollTimerRightExpired(object source, System.EventArgs e)
		{
			if (!this.scrollTimerRight.Enabled)
				return;
			if (this.scrollDirectionRight == Infragistics.Win.UltraWinToolbars.ScrollDirection.ScrollNone)
			{
				this.ScrollTimerRight.Enabled = false;
				return;
			}
			this.ScrollTimerRight.Interval = 50;
			this.DoScroll(this.scrollDirectionRight == Infragistics.Win.UltraWinToolbars.ScrollDirection.ScrollDown, false, this.ScrollTimerRight);
			// After each scroll step the popup's elements are rebuilt; when key tips are shown,
			// the elements are verified first so the updated key tips use the new layout.
			this.PopupControl.ControlElement.DirtyChildElements(true);
			if (this.ToolbarsManager != null && this.ToolbarsManager.AreKeyTipsShown)
			{
				this.PopupControl.ControlElement.VerifyChildElements();
				this.ToolbarsManager.Ribbon.KeyTipManager.UpdateVisibleKeyTips();
			}
		}
		internal Infragistics.Win.UltraWinToolbars.ApplicationMenu ApplicationMenu
		{
			get
			{
				return this.fileMenu;
			}
		}
		/// <summary>
		/// Reads the base-held left index through the default context, which GetFirstItemIndex
		/// sends to the base.
		/// </summary>
		internal int FirstItemIndexLeft
		{
			get
			{
				return this.GetFirstItemIndex(this.DefaultContext);
			}
		}
		internal int FirstItemIndexRight
		{
			get
			{
				return this.firstItemIndexRight;
			}
		}
		internal bool HasMenuItemsLeft
		{
			get
			{
				// Calls base.HasMenuItems directly. The override would call IsOnLeftSide, find the
				// default context on the left and come back here without end.
				return base.HasMenuItems(this.DefaultContext);
			}
		}
		internal bool HasMenuItemsRight
		{
			get
			{
				return this.menuItemsRight != null && this.menuItemsRight.Count > 0;
			}
		}
		/// <summary>
		/// The left area's items are the base class's own MenuItems list.
		/// </summary>
		internal Infragistics.Win.UltraWinToolbars.MenuItemsCollection MenuItemsLeft
		{
			get
			{
				return this.MenuItems;
			}
		}
		/// <summary>
		/// Created on first access and hooked to the same property-change handler that the agent
		/// uses for sub-object changes.
		/// </summary>
		internal Infragistics.Win.UltraWinToolbars.MenuItemsCollection MenuItemsRight
		{
			get
			{
				if (this.menuItemsRight == null)
				{
					this.menuItemsRight = new Infragistics.Win.UltraWinToolbars.MenuItemsCollection(this);
					this.menuItemsRight.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.menuItemsRight;
			}
		}
		/// <summary>
		/// Created disabled with its Tick handler attached, so it runs only after StartScrollHelper
		/// enables it.
		/// </summary>
		private System.Windows.Forms.Timer ScrollTimerRight
		{
			get
			{
				if (this.scrollTimerRight == null)
				{
					this.scrollTimerRight = Infragistics.Win.Utilities.CreateTimer();
					this.scrollTimerRight.Enabled = false;
					this.scrollTimerRight.Tick += new System.EventHandler(this.ScrollTimerRightExpired);
				}
				return this.scrollTimerRight;
			}
		}

		/// <summary>
		/// Limits the spatial search to popup menu item elements whose item can be activated;
		/// wrap-around lets Left and Right wrap past the edge.
		/// </summary>
		private class FindPopupMenuItemElementEvaluator : Infragistics.Win.FindElementEvaluator
		{
			public FindPopupMenuItemElementEvaluator(Infragistics.Win.UIElement startingElement)
				: base(startingElement)
			{
			}
			public override bool IsFindCandidate(Infragistics.Win.UIElement element)
			{
				Infragistics.Win.UltraWinToolbars.PopupMenuItemUIElement menuItemElement = element as Infragistics.Win.UltraWinToolbars.PopupMenuItemUIElement;
				if (menuItemElement == null)
					return false;
				return menuItemElement.MenuItem.CanActivate;
			}
			public override bool WrapAround
			{
				get
				{
					return true;
				}
			}
		}
	}
}
