/*
 * Provides two elements that sit inside a popup menu but cannot be selected.
 * PopupMenuSpecialItemUIElement draws a border only while DrawAsActive is true, takes its
 * appearance through the popup's tearaway tool, and paints the menu's icon-area background when
 * inactive. Entering it closes any open submenus and cancels pending drop-downs. Its layout holds
 * a single child, the image returned by the virtual GetImageElement. PopupMenuChevronItemUIElement
 * builds on it: it draws as active while the mouse is inside or once the full-menu timer has
 * expired, and it shows a centred chevron image that asks the menu agent to display the full menu
 * on hover or left click.
 */
namespace Infragistics.Win.UltraWinToolbars {
    
    
    /// <summary>
    /// A non-selectable element within the popup menu.
    /// </summary>
    public class PopupMenuSpecialItemUIElement : Infragistics.Win.UIElement {
        public PopupMenuSpecialItemUIElement(Infragistics.Win.UIElement parent) : 
                base(parent) {
        }
        
        /// <summary>
        /// An inactive element has no border. An active one starts from RaisedSoft under the
        /// Office2000 style and Solid under any other style. When both a UIRole and a manager
        /// exist, the role's BorderStyle is resolved against that default in the component role's
        /// resolution order. DrawUtility.AdjustBorderStyle then adjusts the result for this
        /// element.
        /// </summary>
        public override Infragistics.Win.UIElementBorderStyle BorderStyle {
            get {
                if (!this.DrawAsActive) {
                    return Infragistics.Win.UIElementBorderStyle.None;
                }
                Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
                Infragistics.Win.AppStyling.UIRole uiRole = this.UIRole;
                Infragistics.Win.UIElementBorderStyle resolved;
                if ((this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)) {
                    resolved = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
                }
                else {
                    resolved = Infragistics.Win.UIElementBorderStyle.Solid;
                }
                if ((null != uiRole) 
                            && (null != toolbarsManager)) {
                    Infragistics.Win.UIElementBorderStyle borderStyleOverride = uiRole.BorderStyle;
                    resolved = ((Infragistics.Win.UIElementBorderStyle)(Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue(toolbarsManager.ComponentRole.ResolutionOrder, ((object)(borderStyleOverride)), ((object)(Infragistics.Win.UIElementBorderStyle.Default)), ((object)(Infragistics.Win.UIElementBorderStyle.Default)), ((object)(resolved)))));
                }
                return Infragistics.Win.DrawUtility.AdjustBorderStyle(resolved, this);
            }
        }
        
        /// <summary>
        /// The base back color is painted first, so the icon area painted afterwards stays visible.
        /// That area is painted only when the element is inactive and DrawIconArea allows it.
        /// </summary>
        protected override void DrawBackColor(ref Infragistics.Win.UIElementDrawParams drawParams) {
            base.DrawBackColor(ref drawParams);
            if ((this.DrawAsActive == false)) {
                if (this.DrawIconArea) {
                    ToolbarsManagerUtilities.DrawIconAreaBackColor(ref drawParams, false, drawParams.InvalidRect, this.OwningMenuItemAreaRectInsideBorders, this.MenuAgent, this);
                }
            }
        }
        
        /// <summary>
        /// Unlike DrawBackColor, the icon-area image background does not check DrawIconArea. It is
        /// drawn whenever the element is inactive.
        /// </summary>
        protected override void DrawImageBackground(ref Infragistics.Win.UIElementDrawParams drawParams) {
            base.DrawImageBackground(ref drawParams);
            if ((this.DrawAsActive == false)) {
                ToolbarsManagerUtilities.DrawIconAreaImageBackground(ref drawParams, false, this.Enabled, drawParams.InvalidRect, this.OwningMenuItemAreaRectInsideBorders, this.MenuAgent, this);
            }
        }
        
        /// <summary>
        /// Appearance is resolved entirely by the manager from the tearaway tool, the current
        /// active state and the agent's role for this element. base.InitAppearance is not called.
        /// </summary>
        protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps) {
            this.ToolbarsManager.ResolvePopupItemAppearance((PopupToolBase)this.PopupControl.MenuAgent.TearawayTool, this.UIRole, ref appearance, ref requestedProps, this.DrawAsActive, false, this.PopupControl.MenuAgent.GetUIRole(this));
        }

        /// <summary>
        /// Hovering a special item closes every open submenu and cancels any delayed drop-down, so
        /// no submenu stays open while the mouse is here.
        /// </summary>
        protected override void OnMouseEnter() {
            base.OnMouseEnter();
            
            // Hide the display of all open popup menus
            // Passing null will abort all open tools
            this.MenuAgent.CloseOpenSubmenuTools(null, true);
            
            // Cancel any pending pop up
            this.MenuAgent.CancelPendingSubmenuDropDowns();
        }

        /// <summary>
        /// The base returns false, so a plain special item never gets a border (see BorderStyle)
        /// and always takes the inactive painting paths.
        /// </summary>
        protected internal virtual bool DrawAsActive {
            get {
                return false;
            }
        }

		internal virtual bool DrawIconArea {
			get {
				return true;
			}
		}
        
        internal MenuAgentBase MenuAgent {
            get {
                return this.PopupControl.MenuAgent;
            }
        }
        
        /// <summary>
        /// Returns the inside rectangle of the nearest MenuItemAreaUIElement ancestor, which is the
        /// area the icon strip is measured against. If there is no such ancestor, it falls back to
        /// this element's own Rect.
        /// </summary>
        internal System.Drawing.Rectangle OwningMenuItemAreaRectInsideBorders {
            get {
                Infragistics.Win.UIElement element = this.GetAncestor(typeof(MenuItemAreaUIElement));
                if ((null == element)) {
                    return this.Rect;
                }
                return element.RectInsideBorders;
            }
        }

        /// <summary>
        /// The hosting control must be a PopupControlBase, because the cast throws otherwise.
        /// MenuAgent and ToolbarsManager both go through this property.
        /// </summary>
        internal PopupControlBase PopupControl {
            get {
                return ((PopupControlBase)(this.Control));
            }
        }
        
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager {
            get {
                return this.PopupControl.ToolbarsManager;
            }
        }
        
        /// <summary>
        /// Derived elements return the child image to show. They receive the previous children so
        /// an existing element can be reused.
        /// </summary>
        protected internal virtual Infragistics.Win.ImageUIElementBase GetImageElement(Infragistics.Win.UIElementsCollection oldElements, System.Drawing.Rectangle rectParent) {
            return null;
        }

        /// <summary>
        /// The old collection is kept before the field is cleared, so that ChildElements builds a
        /// fresh collection while GetImageElement can still pull a reusable element out of the old
        /// one.
        /// </summary>
        protected override void PositionChildElements() {
            Infragistics.Win.UIElementsCollection oldElements = this.ChildElements;
            this.childElementsCollection = null;
            this.ChildElements.Add(this.GetImageElement(oldElements, this.RectInsideBorders));
        }
    }
    
    /// <summary>
    /// UIElement for the expand menu item. This element appears at the end of the popup menu when the toolbar is set to offer expanding
    /// </summary>
    public class PopupMenuChevronItemUIElement : Infragistics.Win.UltraWinToolbars.PopupMenuSpecialItemUIElement {
        /// <summary>
        /// Set on mouse enter and cleared on mouse leave. Together with the full-menu timer, it
        /// makes DrawAsActive true.
        /// </summary>
        private bool mouseInElement;
        /// <summary>
        /// Records whether the last mouse down used the left button. OnClick acts only when it did.
        /// </summary>
        private bool leftButtonDown;
        
        internal PopupMenuChevronItemUIElement(Infragistics.Win.UIElement parent) : 
                base(parent) {
        }

        /// <summary>
        /// When inactive, the parent item area's back color is painted over the parent's whole
        /// Rect, limited to the invalid rect. Base then paints the element's own color and the icon
        /// area on top.
        /// </summary>
        protected override void DrawBackColor(ref Infragistics.Win.UIElementDrawParams drawParams) {
            if (this.DrawAsActive) {
                base.DrawBackColor(ref drawParams);
            }
            else {
				Infragistics.Win.AppearanceData appearance = new Infragistics.Win.AppearanceData();
				Infragistics.Win.AppearancePropFlags requestedProps = AppearancePropFlags.BackColor | 
					AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BorderColor;

                // First draw back color for popup image area. Use parent to just access what it wants, without setting parent as parent of this element.
                // Doesn't use IconArea color cause we paint that after this.
				MenuItemAreaUIElement parent = TryInitParentAppearance(ref appearance, ref requestedProps);
                if (parent != null)
					drawParams.DrawBackColor(ref appearance, parent.Rect, drawParams.InvalidRect, this.Enabled);

                base.DrawBackColor(ref drawParams);
            }
        }
        /// <summary>
        /// When inactive, the parent's image background is drawn only to the right of the icon
        /// area. For example, an invalid rect with X=0 and Width=100 and an icon area ending at 24
        /// gives X=24 and Width=76. Afterwards, base.DrawBackColor repaints the element and icon
        /// area, and base.DrawImageBackground adds the icon-area image.
        /// </summary>
        protected override void DrawImageBackground(ref Infragistics.Win.UIElementDrawParams drawParams) {
            if (this.DrawAsActive) {
                base.DrawImageBackground(ref drawParams);
            }
            else {
                // This is a combination of DrawImageBackground and DrawBackColor
                //
				Infragistics.Win.AppearanceData appearance = new Infragistics.Win.AppearanceData();
				Infragistics.Win.AppearancePropFlags requestedProps = AppearancePropFlags.BackGradientStyle | AppearancePropFlags.ImageBackground |
					AppearancePropFlags.ImageBackgroundOrigin | AppearancePropFlags.ImageBackgroundStyle | AppearancePropFlags.BorderColor;

				MenuItemAreaUIElement parent = TryInitParentAppearance(ref appearance, ref requestedProps);
                if ( parent != null ) {
                    System.Drawing.Rectangle rect = drawParams.InvalidRect;
                    System.Drawing.Rectangle rectImageArea = ToolbarsManagerUtilities.GetImageAreaRectForOfficeXP(parent.RectInsideBorders, this.MenuAgent, this);
                    int x = rect.X;
                    rect.X = System.Math.Max(rect.X, rectImageArea.Right);
                    rect.Width -= rect.X - x;

					// The background is laid out against the parent's full Rect when the agent
					// uses the popup-resolved style, and against its inside-border rectangle
					// otherwise.
					System.Drawing.Rectangle rectBorder = MenuAgent.UsesPopupResolvedStyle
						? parent.Rect
						: parent.RectInsideBorders;

					drawParams.DrawImageBackground(ref appearance, rectBorder, rect, this.Enabled);

                    // base draws back here
                    base.DrawBackColor(ref drawParams);
                }

                base.DrawImageBackground(ref drawParams);
            }
        }
        protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps) {
            base.InitAppearance(ref appearance, ref requestedProps);
        }
        
        /// <summary>
        /// Clicks that do not follow a left-button press are ignored. A left click requests the
        /// full menu with -1, rather than the short hover delay used on mouse enter.
        /// </summary>
        protected override void OnClick() {
            if (this.leftButtonDown == false) {
                return;
            }
            
            base.OnClick();
            
            // simulate a click on the main popup menu to produce and expanded menu
            this.MenuAgent.ShowFullMenu(-1);
        }
        /// <summary>
        /// Only the button state is recorded here. Returning false leaves the rest of mouse-down
        /// handling to the framework.
        /// </summary>
        protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref Infragistics.Win.UIElement captureMouseForElement) {
            this.leftButtonDown = ((e.Button & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left);
            return false;
        }
        /// <summary>
        /// Marking the children dirty makes the element repaint in its active look. Menu items are
        /// deactivated, and the full menu is scheduled after the agent's short delay.
        /// </summary>
        protected override void OnMouseEnter() {
            base.OnMouseEnter();
            
            this.mouseInElement = true;
            
            this.DirtyChildElements();
            
            this.MenuAgent.MenuItemsActivated = false;

            this.MenuAgent.ShowFullMenu(this.MenuAgent.ShowFullMenuDelayShort);
        }
        /// <summary>
        /// Leaving before the delay runs out cancels the pending full-menu display.
        /// </summary>
        protected override void OnMouseLeave() {
            base.OnMouseLeave();
            
            this.mouseInElement = false;
            
            this.DirtyChildElements();

            this.MenuAgent.CancelPendingFullMenuDisplay();
        }
        
        /// <summary>
        /// The chevron uses the MenuExpander style role. It has no role when there is no manager.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole {
            get {
                Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
                if ((null == toolbarsManager)) {
                    return null;
                }
                return Infragistics.Win.UltraWinToolbars.StyleUtils.GetRole(toolbarsManager, Infragistics.Win.UltraWinToolbars.StyleUtils.Role.MenuExpander);
            }
        }

        /// <summary>
        /// An existing ChevronUIElement is reused when one is available. When MSColors is set and
        /// the style is not WindowsVista, the image is MenuExpandButton2003. Otherwise, a chevron
        /// bitmap is fetched whose size follows the popup tool's large-image setting, or the
        /// manager's setting when there is no agent or popup tool.
        /// </summary>
        protected internal override Infragistics.Win.ImageUIElementBase GetImageElement(Infragistics.Win.UIElementsCollection oldElements, System.Drawing.Rectangle rectParent) {
            // first try to recycle the old chevron element
            ChevronUIElement chevronUIElement = (ChevronUIElement)UIElement.ExtractExistingElement(oldElements, typeof (ChevronUIElement), true);

            System.Drawing.Image chevronImage;

            if (null != this.ToolbarsManager.MSColors && this.ToolbarsManager.StyleResolved != ToolbarStyle.WindowsVista)
            {
                if (null == chevronUIElement)
                {
                    chevronUIElement = new Infragistics.Win.UltraWinToolbars.ChevronUIElement(this, this.ToolbarsManager.MenuExpandButton2003);
                }
                else
                {
                    chevronUIElement.Image = this.ToolbarsManager.MenuExpandButton2003;
                }
            }
            else
            {
                if (null != this.MenuAgent && null != this.MenuAgent.PopupTool)
                {
                    chevronImage = this.ToolbarsManager.GetChevronBitmap(false, false, this.MenuAgent.PopupTool.UseLargeImagesOnMenuResolved);
                }
                else
                {
                    chevronImage = this.ToolbarsManager.GetChevronBitmap(false, false, this.ToolbarsManager.UseLargeImagesOnMenuResolved);
                }

                if (null == chevronUIElement)
                {
                    chevronUIElement = new Infragistics.Win.UltraWinToolbars.ChevronUIElement(this, chevronImage);
                }
                else
                {
                    chevronUIElement.Image = chevronImage;
                }
            }

            // Centralize the bitmap vertically and horizontally
            //
            System.Drawing.Rectangle rect = rectParent;
            // The image is centred in the parent rectangle. For example, X=0 and Width=40 with a
            // 16-pixel-wide image give X=12 and Width=16, and the same is done vertically.
            rect.X = rect.X + (rect.Width - chevronUIElement.Image.Size.Width) / 2;
            rect.Width = chevronUIElement.Image.Size.Width;
            rect.Y = rect.Y + (rect.Height - chevronUIElement.Image.Size.Height) / 2;
            rect.Height = chevronUIElement.Image.Size.Height;

            chevronUIElement.Rect = rect;

            return chevronUIElement;
        }

		/// <summary>
		/// Fills the appearance from the parent item area without making this element the parent's
		/// child. The method returns null, and leaves the appearance untouched, when the parent is
		/// not a MenuItemAreaUIElement.
		/// </summary>
		private MenuItemAreaUIElement TryInitParentAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			MenuItemAreaUIElement parent = this.parentElement as MenuItemAreaUIElement;
			if (parent == null)
				return null;

			parent.InitAppearanceInternal(ref appearance, ref requestedProps);
			return parent;
		}

        /// <summary>
        /// The element stays drawn as active after the mouse leaves if the full-menu timer has
        /// already expired.
        /// </summary>
        protected internal override bool DrawAsActive {
            get {
                return (this.mouseInElement || this.MenuAgent.IsShowFullMenuTimerExpired);
            }
        }
        
        protected override void PositionChildElements() {
            base.PositionChildElements();
        }
    }
}
