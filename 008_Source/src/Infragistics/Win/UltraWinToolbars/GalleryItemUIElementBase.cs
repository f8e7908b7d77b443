/*
 * An abstract UI element that draws one gallery item and handles its mouse and tooltip behavior.
 * Subclasses supply the owning PopupGalleryTool, the item's location and whether text is shown,
 * and may also supply a group, a stored mouse position and tooltip placement. GetStateFlags
 * combines the item's own state with the private mouse-down flag. BorderStyle, DrawBorders and the
 * appearance methods all read that result, so the pressed and selected looks stay consistent.
 * Mouse enter and move activate the item, left mouse up clicks it, and hover shows a tooltip that
 * mouse down and mouse leave hide again. PositionChildElements lays out an image, a title and a
 * description inside a 2-pixel inset.
 */
using System;
using Infragistics.Win;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
    #region GalleryItemUIElementBase
    /// <summary>
    /// Element for displaying a <see cref="GalleryToolItem"/>.
    /// </summary>
    public abstract class GalleryItemUIElementBase : UIElement
    {
        /// <summary>
        /// Set on left mouse down and cleared on mouse up, or on mouse leave while the item is
        /// active. It is passed to the item's GetStateFlags together with the tool, group and
        /// location.
        /// </summary>
        private bool mouseDownAndHasntLeft;
        /// <summary>
        /// Set only after DisplayToolTip actually shows a tooltip, and cleared by HideToolTip. This
        /// keeps a tooltip from being shown twice, and the manager's HideToolTip is called only
        /// when this element showed one.
        /// </summary>
        private bool toolTipDisplayed;

        #region Constructor
        internal GalleryItemUIElementBase(UIElement parent, GalleryToolItem item)
            : base(parent)
        {
            // The item is kept as the primary context. Item reads it back with an as-cast, so it
            // yields null if the context holds anything else.
            this.PrimaryContext = item;
        }
        #endregion Constructor

        #region Properties

        #region Public

        #region Item

        /// <summary>
		/// Returns the <see cref="GalleryToolItem"/> that this element is associated with.
		/// </summary>
		public GalleryToolItem Item
        {
            get
            {
                return this.PrimaryContext as GalleryToolItem;
            }
        }
        #endregion //Item

        #region BorderStyle

        /// <summary>
        /// Gets the border style of the element (read-only)
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // With the Office2003ContextMenuButton style there is no border at all, whatever
                // the item's state.
                PopupGalleryTool galleryTool = this.GalleryTool;
                if (galleryTool != null && galleryTool.ButtonStyle == UIElementButtonStyle.Office2003ContextMenuButton)
                    return UIElementBorderStyle.None;

                bool active, pressed, selected;
                this.GetStateFlags(out active, out pressed, out selected);
                // Selection counts only when the resolved selection display style is
                // HighlightEntireItem. Otherwise a selected item draws like an unselected one.
                selected &= this.DisplayItemSelected;

                // Being active alone does not give a border. Only selected-with-highlight or
                // pressed gives a solid border.
                if (!selected && !pressed)
                    return UIElementBorderStyle.None;

                return UIElementBorderStyle.Solid;
            }
        }
        #endregion //BorderStyle

        #region GalleryTool
        /// <summary>
        /// Returns the gallery tool that owns the item.
        /// </summary>
        protected internal abstract PopupGalleryTool GalleryTool { get; }
        #endregion //GalleryTool

        #region Group
        /// <summary>
		/// Returns the group to which this tool belongs.
		/// </summary>
		protected internal virtual GalleryToolItemGroup Group
        {
            get
            {
                // By default there is no group. The value is passed to CanActivateItem, the
                // settings resolvers and GetStateFlags, so subclasses for grouped items override
                // it.
                return null;
            }
        }
        #endregion //Group

        #region IgnoreMouseEvents
        /// <summary>
		/// Indicates whether to honor or ignore mouse events.
		/// </summary>
		protected internal virtual bool IgnoreMouseEvents
        {
            get
            {
                // When a subclass returns true, CanActivate is false, and OnMouseMove and
                // OnMouseLeave skip their activation work.
                return false;
            }
        }
        #endregion //IgnoreMouseEvents
        
        #region ItemLocation
        /// <summary>
		/// Identifies the location of the item.
		/// </summary>
		public abstract GalleryArea ItemLocation { get; }
        #endregion //ItemLocation

        #region LastMousePosition
        /// <summary>
		/// Keeps track of the last mouse position.
		/// </summary>
		protected internal virtual System.Drawing.Point LastMousePosition
        {
            get
            {
                // The base version stores nothing and always reports Point.Empty. OnMouseMove and
                // OnMouseEnter compare against this value, so a real comparison with the last
                // position needs a subclass override.
                return Point.Empty;
            }
            set
            {
            }
        }
        #endregion //LastMousePosition

        #endregion //Public

        #region Private/Internal

        #region CanActivate
        /// <summary>
        /// Used to determine if the item can be activated
        /// </summary>
        protected bool CanActivate
        {
            get
            {
                // Both the gallery tool's permission and the mouse-events flag must allow it.
                // GalleryTool is dereferenced without a check here.
                return this.GalleryTool.CanActivateItem(this.Item, this.Group, this.ItemLocation) && !this.IgnoreMouseEvents;
            }
        }
        #endregion //CanActivate

        #region ClipSelf

		/// <summary>
		/// Indicates whether the area of the element's rectangle that does not
		/// contain any child elements should be clipped when child elements are
		/// present.
		/// </summary>
        protected override bool ClipSelf 
		{ 
			get 
			{ 
				return true; 
			} 
		}
		#endregion // ClipSelf

        #region ShowText
        /// <summary>
        /// When false, the image takes the whole inner rectangle, and no title or description
        /// elements are created.
        /// </summary>
        internal abstract bool ShowText { get; }
        #endregion //ShowText

		#region ToolbarsManager
        /// <summary>
		/// Returns a reference to the <see cref="UltraToolbarsManager"/> associated with the element.
		/// </summary>
		protected UltraToolbarsManager ToolbarsManager
        {
            get
            {
                // This reads through GalleryTool without a null check, so callers need a gallery
                // tool to be present.
                return this.GalleryTool.ToolbarsManager;
            }
        }
        #endregion //ToolbarsManager

        #region DisplayItemSelected

        private bool DisplayItemSelected
        {
            get
            {
                // The style is resolved from the tool, group and item settings together.
                SelectionDisplayStyle selectionDisplayStyle = GalleryToolItemSettings.ResolveSelectionDisplayStyle(this.GalleryTool, this.Group, this.Item);

                return selectionDisplayStyle == SelectionDisplayStyle.HighlightEntireItem;
            }
        }
        #endregion //DisplayItemSelected	

        #endregion //Private

        #region Protected

        #region RectInsideBorders
        /// <summary>
        /// Returns the rectangle of the element excluding the borders.
        /// </summary>
        public override System.Drawing.Rectangle RectInsideBorders
        {
            get
            {
                // Each side is shrunk by 2 pixels. For example, a Rect of (10,10,40,30) gives
                // (12,12,36,26), which PositionChildElements uses as its layout area.
                Rectangle result = this.Rect;
                result.Inflate(-2, -2);
                return result;
            }
        }
        #endregion //RectInsideBorders

        #region Region
        /// <summary>
        /// Returns or sets the region of the element
        /// </summary>
        public override Region Region
        {
            get
            {
                // A border region built with style None, so it covers the full Rect.
                return DrawUtility.CreateBorderRegion(this.Rect, UIElementBorderStyle.None);
            }
        }
        #endregion //Region	

        #region WantsMouseHoverNotification
        /// <summary>
        /// Indicates whether the element wants to receive OnMouseHover notifications.
        /// </summary>
        protected override bool WantsMouseHoverNotification
        {
            get
            {
                // Hover notifications are turned off while the toolbars manager is in customize
                // mode.
                return !this.ToolbarsManager.Customizing;
            }
        }
        #endregion //WantsMouseHoverNotification

        #endregion //Protected

        #endregion //Properties

        #region Methods

        #region Public

        #region GetStateFlags
        internal void GetStateFlags(out bool active, out bool pressed, out bool selected)
        {
            // The item works out active, pressed and selected from the tool, group, location and
            // this element's mouse-down flag.
            this.Item.GetStateFlags(this.GalleryTool, this.Group, this.ItemLocation, this.mouseDownAndHasntLeft, out active, out pressed, out selected);
        }
        #endregion // GetStateFlags

        #endregion //Public

        #region Internal

        #region InitAppearanceInternal
        internal void InitAppearanceInternal(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            bool active, pressed, selected;
            this.GetStateFlags(out active, out pressed, out selected);

            // The selected flag is passed only when the selection display style is
            // HighlightEntireItem, matching the rule in BorderStyle and DrawBorders.
            this.Item.ResolveAppearance(ref appearance,
                                        ref requestedProps,
                                        this.UIRole,
                                        this.Group,
                                        selected && this.DisplayItemSelected, 
                                        pressed, 
                                        active);

            base.InitAppearance(ref appearance, ref requestedProps);

            // After resolving, the background, gradient, background image and alpha flags are
            // removed from requestedProps. Callers that keep resolving with the same flags
            // therefore do not fill in those properties.
            requestedProps &= ~(AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientAlignment | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundAlpha | AppearancePropFlags.ImageBackgroundStyle | AppearancePropFlags.AlphaLevel | AppearancePropFlags.BackGradientStyle); 
        }
        #endregion InitAppearanceInternal

        #region InitAppearanceLocalToolbarSettings
        // Merges the tool appearance of the settings of the toolbar the gallery tool stands on.
        internal void InitAppearanceLocalToolbarSettings(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            PopupGalleryTool galleryTool = this.GalleryTool;
            // Each step of the tool, toolbar and settings chain is checked for null, so an
            // unhosted tool simply merges nothing.
            UltraToolbarBase toolbar = null != galleryTool ? galleryTool.OwningToolbarBase : null;
            ToolbarSettingsBase settings = null != toolbar ? toolbar.SettingsInternal : null;

            if (null != settings && settings.HasToolAppearance)
                settings.ToolAppearance.MergeData(ref appearance, ref requestedProps);
        }
        #endregion InitAppearanceLocalToolbarSettings

        #endregion //Internal

        #region Protected

        #region ActivateItem
        /// <summary>
		/// Used to activate an item.
		/// </summary>
		protected virtual void ActivateItem()
        {
            // After the gallery tool records the new active item, the parent's children are
            // dirtied so that sibling items redraw their active state too.
            if (this.CanActivate)
            {
                this.GalleryTool.SetActiveItemInternal(this.Item, this.ItemLocation);
                this.Parent.DirtyChildElements();
            }
        }
        #endregion //ActivateItem

		#region DrawBorders

		/// <summary>
		/// Draws the borders of the cell
		/// </summary>
		/// <param name="drawParams">Keeps track of various parameters used in drawing (Read/Write)</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            // The base borders are drawn first, and the state-specific lines below are painted
            // over them.
            base.DrawBorders(ref drawParams);

            PopupGalleryTool galleryTool = this.GalleryTool;
            // The Office2003 context-menu style keeps just the base borders, as in BorderStyle.
            if (galleryTool != null && galleryTool.ButtonStyle == UIElementButtonStyle.Office2003ContextMenuButton)
                return;

            // don't draw the borders in high contrast mode
            if (Utilities.IsHighContrast)
                return;

            bool active, pressed, selected;
            this.GetStateFlags(out active, out pressed, out selected);
            // This is the same selection rule as in BorderStyle, so the border drawn matches the
            // border style reported.
            selected &= this.DisplayItemSelected;

            // see if this is selected regardless of whether it is active or pressed
            if (selected)
            {
                // These are the outer lines for the selected state. For a Rect of (0,0,40,30),
                // left is (0,1,1,27), top is (1,0,38,1), right is (39,1,1,27) and bottom is
                // (2,29,36,1).
                Rectangle rLeft = new Rectangle(this.Rect.X, this.Rect.Y + 1, 1, this.Rect.Height - 3);
                Rectangle rTop = new Rectangle(this.Rect.X + 1, this.Rect.Y, this.Rect.Width - 2, 1);
                Rectangle rRight = new Rectangle(this.Rect.Right - 1, this.Rect.Y + 1, 1, this.Rect.Height - 3);
                Rectangle rBottom = new Rectangle(this.Rect.X + 2, this.Rect.Bottom - 1, this.Rect.Width - 4, 1);

                // draw outer border
                Rectangle clip = Rectangle.Intersect(rLeft, drawParams.InvalidRect);
                // The left and right outer lines use a vertical two-color gradient. Each draw is
                // clipped to the invalid rectangle so that only the dirty area is painted.
                AppearanceData appearance = new AppearanceData();
                appearance.BackColor = Color.FromArgb(141, 120, 87);
                appearance.BackColor2 = Color.FromArgb(200, 186, 164);
                appearance.BackGradientStyle = GradientStyle.Vertical;
                drawParams.DrawBackColor(ref appearance, rLeft, clip, true);

                clip = Rectangle.Intersect(rRight, drawParams.InvalidRect);
                drawParams.DrawBackColor(ref appearance, rRight, clip, true);

                // draw inner border
                Rectangle rLeftInner = new Rectangle(this.Rect.X + 1, this.Rect.Y + 1, 1, this.Rect.Height - 1);
                // The inner lines sit one pixel inside and run from Y+1 with height-1. For a 40x30
                // Rect at the origin they are (1,1,1,29) and (38,1,1,29).
                Rectangle rRightInner = new Rectangle(this.Rect.Right - 2, this.Rect.Y + 1, 1, this.Rect.Height - 1);
                appearance.BackColor = Color.FromArgb(240, 172, 99);
                appearance.BackColor2 = Color.FromArgb(253, 173, 17);

                clip = Rectangle.Intersect(rLeftInner, drawParams.InvalidRect);
                drawParams.DrawBackColor(ref appearance, rLeftInner, clip, true);

                clip = Rectangle.Intersect(rRightInner, drawParams.InvalidRect);
                drawParams.DrawBackColor(ref appearance, rRightInner, clip, true);

                // Only BackColor changes here, so the top line's gradient still ends in the
                // BackColor2 set for the inner lines, now running horizontally.
                appearance.BackColor = Color.FromArgb(139, 118, 84);
                appearance.BackGradientStyle = GradientStyle.Horizontal;
                clip = Rectangle.Intersect(rTop, drawParams.InvalidRect);
                drawParams.DrawBackColor(ref appearance, rTop, clip, true);

                // The bottom line keeps the horizontal style and the same BackColor2 from the
                // inner lines.
                appearance.BackColor = Color.FromArgb(253, 173, 17);

                clip = Rectangle.Intersect(rBottom, drawParams.InvalidRect);
                drawParams.DrawBackColor(ref appearance, rBottom, clip, true);

                // Returning here lets the selected look win over the pressed look when both flags
                // are set.
                return;
            }

            // draw the highlight border
            if (pressed)
            {
                // The pressed lines are inset one pixel more than the selected ones. For a Rect of
                // (0,0,40,30), left is (1,2,1,26), top is (2,1,36,1), right is (38,2,1,26) and
                // bottom is (2,28,36,1).
                Rectangle rLeft = new Rectangle(this.Rect.X + 1, this.Rect.Y + 2, 1, this.Rect.Height - 4);
                Rectangle rTop = new Rectangle(this.Rect.X + 2, this.Rect.Y + 1, this.Rect.Width - 4, 1);
                Rectangle rRight = new Rectangle(this.Rect.Right - 2, this.Rect.Y + 2, 1, this.Rect.Height - 4);
                Rectangle rBottom = new Rectangle(this.Rect.X + 2, this.Rect.Bottom - 2, this.Rect.Width - 4, 1);

                // draw outer border
                AppearanceData appearance = new AppearanceData();
                appearance.BackColor = Color.FromArgb(255, 209, 127);
                appearance.BackColor2 = Color.FromArgb(255, 237, 220);
                appearance.BackGradientStyle = GradientStyle.CalendarDefault;

                Rectangle clip = Rectangle.Intersect(rLeft, drawParams.InvalidRect);
                drawParams.DrawBackColor(ref appearance, rLeft, clip, true);

                clip = Rectangle.Intersect(rRight, drawParams.InvalidRect);
                drawParams.DrawBackColor(ref appearance, rRight, clip, true);

                // BackColor2 carries over from the side lines, and the gradient becomes horizontal
                // for the top line.
                appearance.BackColor = Color.FromArgb(255, 247, 182);
                appearance.BackGradientStyle = GradientStyle.Horizontal;

                clip = Rectangle.Intersect(rTop, drawParams.InvalidRect);
                drawParams.DrawBackColor(ref appearance, rTop, clip, true);

                appearance.BackColor = Color.FromArgb(255, 213, 135);
                appearance.BackColor2 = Color.FromArgb(255, 241, 216);
                appearance.BackGradientStyle = GradientStyle.DarkColor2;

                clip = Rectangle.Intersect(rBottom, drawParams.InvalidRect);
                drawParams.DrawBackColor(ref appearance, rBottom, clip, true);
                // When the item is neither selected nor pressed, nothing beyond the base borders
                // is drawn.
                return;
            }
        }
        #endregion //DrawBorders	
    
        #region InitAppearance
		/// <summary>
		/// Overridden. Initializes the appearance structure to the values on the corresponding properties and/or values from a role 
		/// </summary>
		/// <param name="appearance">The appearance structure that should be initialized</param>
		/// <param name="requestedProps">The set of properties for which their value is being requested</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // All appearance requests, including those from PositionChildElements and
            // GetItemTitleHeight, go through the shared resolver. This means the background flags
            // are always stripped.
            this.InitAppearanceInternal(ref appearance, ref requestedProps);
        }
        #endregion //InitAppearance	
    
        #region OnAfterDraw
        /// <summary>
        /// Overridden. Called after this element and all children are drawn.
        /// </summary>
        /// <param name="drawParams">Keeps track of various parameters used in drawing</param>
        protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
        {

            UltraToolbarsManager toolbarsMgr = this.ToolbarsManager;
            // This marks the item being edited in the customize dialog. It is drawn after the
            // children so that it stays on top.
            if (toolbarsMgr != null && 
                toolbarsMgr.Customizing &&
                toolbarsMgr.CustomizeDialog != null &&
                toolbarsMgr.CustomizeDialog.SelectedObject == this.Item)
            {
                // A 2-pixel ControlText pen draws a rectangle inset by 1. The using block disposes
                // the pen after drawing.
                using (Pen cbp = Utilities.CreatePen(SystemColors.ControlText, 2f))
                {
                    drawParams.Graphics.DrawRectangle(cbp, Rectangle.Inflate(this.Rect, -1, -1));
                }
            }

            base.OnAfterDraw(ref drawParams);
        }
        #endregion //OnAfterDraw
    
        #region OnMouseDown
        /// <summary>
        /// Callback that occurs when a mouse Down happens over the ui element.
        /// </summary>
        /// <param name="e">The <see cref="MouseEventArgs"/> that contains the event data.</param>
        /// <param name="adjustableArea">Indicates whether the mouse was over the border area of an adjustable element or not.</param>
        /// <param name="captureMouseForElement">The ui element that is to capture mouse for subsequent <b>OnMouseMove</b> and <b>OnMouseUp</b> messages.</param>
        /// <returns>True if OnLeftMouseDown action has executed. False otherwise.</returns>
        protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only the left button sets the pressed-tracking flag. The children are dirtied so
                // they redraw with the pressed state.
                this.mouseDownAndHasntLeft = true;
                this.DirtyChildElements();
            }

            // Any mouse button hides a tooltip shown by this element.
            this.HideToolTip();

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }
        #endregion //OnMouseDown

        #region OnMouseEnter
        /// <summary>
		/// Called when the Mouse enters this element. 
		/// </summary>
        protected override void OnMouseEnter()
        {
            // The screen mouse position is converted to the hosting control's client coordinates.
            // The item activates only if that point differs from the recorded last position.
            if (Control.PointToClient(Control.MousePosition) != this.LastMousePosition)
                this.ActivateItem();

            base.OnMouseEnter();
        }
        #endregion //OnMouseEnter

        #region OnMouseHover
        /// <summary>
        /// Called if there is no mouse movement over the element for a period of time (system hover time)
		/// Used by SelectionTracker objects to alert host UIElement that a hover has occured.
        /// </summary>
        protected override void OnMouseHover()
        {
            if (this.ToolbarsManager != null &&
                this.ToolbarsManager.Customizing == false)
            {
                // Immediate mode must be set first, because DisplayToolTip shows nothing unless
                // that mode is true.
                this.ToolbarsManager.ImmediateToolTipDisplayMode = true;
                this.DisplayToolTip();
            }

            base.OnMouseHover();
        }
        #endregion //OnMouseHover

        #region OnMouseLeave
        /// <summary>
        /// Called when the Mouse leaves this element. 
        /// </summary>
        protected override void OnMouseLeave()
        {
            if (!this.IgnoreMouseEvents)
            {
                // The active item and the pressed-tracking flag are cleared only when this
                // element's item is the active one. The dirty call below still runs either way.
                if (this.Item.IsActive(this.GalleryTool, this.Group, this.ItemLocation))
                {
                    this.mouseDownAndHasntLeft = false;
                    this.GalleryTool.ClearActiveItem(false, this.ItemLocation);
                }

                this.DirtyChildElements();
            }

            // The tooltip is hidden even when mouse events are ignored.
            this.HideToolTip();

            base.OnMouseLeave();
        }
        #endregion //OnMouseLeave

        #region OnMouseMove
        /// <summary>
		/// Callback that occurs when a mouse Move happens over the ui element. 
		/// </summary>
		/// <param name="e">The <see cref="MouseEventArgs"/> that contains the event data.</param>
		protected override void OnMouseMove(MouseEventArgs e)
        {
            Point newPoint = new Point(e.X, e.Y);

            // The skip decision is made before the position is stored, so the comparison uses the
            // previous point. The new point is recorded even when the move is skipped.
            bool skipOnMove = newPoint == this.LastMousePosition || this.IgnoreMouseEvents;//either nothing changed or we are disabled 
            
            this.LastMousePosition = newPoint;

            if (skipOnMove)
            {
                base.OnMouseMove(e);
                return;
            }

            // Only points inside Rect activate the item. A move outside still updates
            // LastMousePosition and reaches the base handler.
            if (this.Rect.Contains(new Point(e.X, e.Y)))
            {
                GalleryToolMenuItem menuItem = this.GetContext(typeof(GalleryToolMenuItem)) as GalleryToolMenuItem;

                // When the element sits inside a gallery menu item, that menu item is activated
                // first, unless the menu agent already has it active. Then the gallery item itself
                // is activated.
                if (menuItem != null && this.GalleryTool.MenuAgent.ActiveMenuItem != menuItem)
                    menuItem.Activate();

                this.ActivateItem();
            }
            base.OnMouseMove(e);
        }
        #endregion //OnMouseMove	
    
        #region OnMouseUp
        /// <summary>
        /// Called when a mouse up event over the ui element
        /// </summary>
        /// <param name="e">The <see cref="MouseEventArgs"/> that contains the event data.</param>
        /// <returns>True if OnMouseUp action has executed. False otherwise</returns>
        protected override bool OnMouseUp(MouseEventArgs e)
        {
            // The pressed-tracking flag is cleared on every mouse up, even when the element is
            // disabled or the pointer is outside.
            this.mouseDownAndHasntLeft = false;

            if (!this.Enabled)
                return base.OnMouseUp(e);

            if (this.Rect.Contains(new Point(e.X, e.Y)))
            {
                if (e.Button == MouseButtons.Left)
                {
                    // The group comes from the element's context chain, not from the Group
                    // property. After the click, the preview is scrolled to the item if it is
                    // showing.
                    this.GalleryTool.ClickItem(this.Item, this.GetContext(typeof(GalleryToolItemGroup)) as GalleryToolItemGroup, this.ItemLocation);

                    if (this.GalleryTool.IsPreviewVisible)
                        this.GalleryTool.PreviewInfo.BringIntoView(this.Item);

                    return true;
                }

                // A non-left button released inside the element returns false without calling the
                // base handler.
                return false;
            }

            return base.OnMouseUp(e);
        }
        #endregion //OnMouseUp

        #region PositionChildElements
        /// <summary>
		/// Overridden. Positions the child elements.
		/// </summary>
        protected override void PositionChildElements()
        {
			UIElementsCollection oldChildElements = this.ChildElements;
			// The old children are detached so that ExtractExistingElement can reuse matching
			// elements while the list is rebuilt. Any old child not extracted is dropped.
			this.childElementsCollection = null;

			Rectangle rectWork = this.RectInsideBorders;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.Image
										| AppearancePropFlags.TextHAlign
										| AppearancePropFlags.TextVAlign;

			// Only the image and text alignment are requested for layout.
			this.InitAppearance(ref appearance, ref flags);

			Image image = null;

            // An image is looked up only when the appearance names one. The large or small image
            // list is chosen by the tool's UseLargeImagesInItems setting.
            if (null != appearance.Image)
			    if (this.GalleryTool.UseLargeImagesInItems)
				    image = appearance.GetImage(this.GalleryTool.ToolbarsManager.ImageListLarge);
			    else
				    image = appearance.GetImage(this.GalleryTool.ToolbarsManager.ImageListSmall);

			Rectangle rectImage;

			// GetImageRect takes the image area out of rectWork, leaving the rest for the title
			// and description.
			if (this.ShowText)
				rectImage = this.GetImageRect(image, ref rectWork);
			else
				rectImage = rectWork;

			// An empty rectangle, for example no image and no configured image size, leaves out
			// the image element.
			if (!rectImage.IsEmpty)
			{
                PopupGalleryItemImageUIElement imageElement = (PopupGalleryItemImageUIElement)UIElement.ExtractExistingElement(oldChildElements, typeof(PopupGalleryItemImageUIElement), true);

				if (imageElement == null)
                    imageElement = new PopupGalleryItemImageUIElement(this, this.Item);

				imageElement.Rect = rectImage;
				base.ChildElements.Add(imageElement);
			}

			if (!this.ShowText)
				return;

			TextUIElement textElement = (TextUIElement)UIElement.ExtractExistingElement(oldChildElements, typeof(TextUIElement), true);

			// An existing text element is reused and only its text is refreshed from the item's
			// title.
			if (textElement == null)
				textElement = new TextUIElement(this, this.Item.Title);
			else
				textElement.Text = this.Item.Title;

            Rectangle rectTitle = rectWork;
			// The title takes one measured line at the top of the remaining area. For example,
			// with rectWork (12,12,36,26) and a line height of 13, the title is (12,12,36,13) and
			// rectWork becomes (12,25,36,13).
			rectTitle.Height = this.GetItemTitleHeight();
			rectWork.Y += rectTitle.Height;
			rectWork.Height -= rectTitle.Height;

			textElement.Rect = rectTitle;

			base.ChildElements.Add(textElement);

            #region Description

            // The description is added only when the item has formatted description text, and it
            // fills whatever area is left below the title.
            if (this.Item.FormattedDescription != null)
            {
				PopupGalleryItemDescriptionUIElement descriptionElement = (PopupGalleryItemDescriptionUIElement)UIElement.ExtractExistingElement(oldChildElements, typeof(PopupGalleryItemDescriptionUIElement), true);

				if (descriptionElement == null)
					descriptionElement = new PopupGalleryItemDescriptionUIElement(this);

                descriptionElement.Value = this.Item.FormattedDescription;

                descriptionElement.Rect = rectWork;
                base.ChildElements.Add(descriptionElement);
			}
			#endregion //Description		
        }
        #endregion //PositionChildElements

        #region ToolTipExclusionRect
        /// <summary>
        /// Returns the rectangle that should exclude the tooltip (so it isn't obscured).
        /// </summary>
        protected virtual Rectangle ToolTipExclusionRect
        {
            get
            {
                // By default no area is protected from the tooltip.
                return Rectangle.Empty;
            }

        }
        #endregion //ToolTipExclusionRect	
    
        #region ToolTipLocation
        /// <summary>
        /// Returns the location where the tooltip should be displayed.
        /// </summary>
        protected virtual System.Drawing.Point ToolTipLocation
        {
			
            get
            {
                // The tooltip is placed 20 pixels below the screen cursor. For example, a cursor
                // at (300,200) gives (300,220).
                Point p = Cursor.Position;
				p.Offset( 0,20 );
                return p;
            }
        }
        #endregion //ToolTipLocation	

        #endregion //Protected

        #region Private

        #region DisplayToolTip
        private void DisplayToolTip()
        {
            // The tooltip is shown at most once until HideToolTip resets the flag, and only while
            // the manager is in immediate mode.
            if (!this.toolTipDisplayed && this.ToolbarsManager.ImmediateToolTipDisplayMode == true)
            {
                string toolTipTxt = this.Item.ToolTipText;
                string toolTipTitle = this.Item.ToolTipTitle;
                string toolTipTxtFmt = this.Item.ToolTipTextFormatted;

                // At least one of the plain text, title or formatted text must be non-empty, or
                // nothing is shown and the flag stays false.
                if ((toolTipTxt != null && toolTipTxt.Length > 0) ||
                    (toolTipTitle != null && toolTipTitle.Length > 0) ||
                    (toolTipTxtFmt != null && toolTipTxtFmt.Length > 0))
                {
                    this.ToolbarsManager.DisplayToolTipHelper(toolTipTxt,
                                                toolTipTitle,
                                                toolTipTxtFmt,
                                                null,
                                                true,
                                                this.ToolTipExclusionRect,
                                                this.ToolTipLocation);

                    this.toolTipDisplayed = true;
                }
            }
        }
        #endregion //DisplayToolTip	

        #region GetImageRect
        private Rectangle GetImageRect(Image image, ref Rectangle rectWork)
        {
			// Both the text placement and the configured image area size are resolved through the
			// tool, group and item settings.
			Infragistics.Win.TextPlacement justification 	= GalleryToolItemSettings.ResolveTextPlacement(this.GalleryTool, this.Group, this.Item);
			Size sizeArea 	= GalleryToolItemSettings.ResolveImageAreaSize(this.GalleryTool, this.Group, this.Item);

			// With no configured size, the image size plus 4 pixels of padding is used, so a 16x16
			// image gets a 20x20 area. With no image either, the empty result suppresses the image
			// element.
			if (sizeArea.IsEmpty)
			{
				if (image != null)
				{
					sizeArea = image.Size;
					// add some padding for the image
					sizeArea.Width += 4;
					sizeArea.Height += 4;
				}
				else
					return Rectangle.Empty;
			}

			// The image area is clamped so it never exceeds the current work rectangle.
			if (sizeArea.Width > rectWork.Width)
				sizeArea.Width = rectWork.Width;
			if (sizeArea.Height > rectWork.Height)
				sizeArea.Height = rectWork.Height;

			// For any other placement value the rectangle stays empty and rectWork is unchanged,
			// so no image element is created.
			Rectangle rectImage = Rectangle.Empty;
			Point point;
			switch (justification)
			{
				case TextPlacement.AboveImage:
					// The text goes above, so the image takes the bottom strip, centered
					// horizontally. With rectWork (12,12,36,26) and a 20x20 area, rectWork height
					// becomes 6 and the image is (20,18,20,20).
					rectWork.Height -= sizeArea.Height;
					rectImage = new Rectangle(rectWork.Left + (rectWork.Width - sizeArea.Width) / 2,
						rectWork.Bottom,
						sizeArea.Width,
						sizeArea.Height);
					break;

				case TextPlacement.BelowImage:
					// The image sits at the top, centered horizontally, and the text area moves
					// below it. With the same numbers, the image is (20,12,20,20) and rectWork
					// becomes (12,32,36,6).
					point = rectWork.Location;
					point.Offset((rectWork.Width - sizeArea.Width) / 2, 0);
					rectImage = new Rectangle(point, sizeArea);
					rectWork.Y += sizeArea.Height;
					rectWork.Height -= sizeArea.Height;
					break;

				case TextPlacement.LeftOfImage:
					// The text goes on the left, so the image takes the right edge, centered
					// vertically. With the same numbers, rectWork width becomes 16 and the image
					// is (28,15,20,20).
					rectWork.Width -= sizeArea.Width;
					rectImage = new Rectangle(rectWork.Right,
						rectWork.Top + (rectWork.Height - sizeArea.Height) / 2,
						sizeArea.Width,
						sizeArea.Height);
					break;
				case TextPlacement.RightOfImage:
					// The image takes the left edge, centered vertically, and the text area shifts
					// right. With the same numbers, the image is (12,15,20,20) and rectWork
					// becomes (32,12,16,26).
					point = rectWork.Location;
					point.Offset(0, (rectWork.Height - sizeArea.Height) / 2);
					rectImage = new Rectangle(point, sizeArea);
					rectWork.X += sizeArea.Width;
					rectWork.Width -= sizeArea.Width;
					break;
			}
			return rectImage;
        }
        #endregion //GetImageRect	
    
        #region GetItemTitleHeight
        private int GetItemTitleHeight()
        {
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags	flags  = AppearancePropFlags.FontData;

			this.InitAppearance(ref appearance, ref flags);

            // Measuring a capital and a descending letter with the resolved font gives a line
            // height that fits both the tallest and lowest glyphs.
            System.Drawing.Size csStaticText = this.ToolbarsManager.MeasureString(ref appearance, null, "Wj");
			return csStaticText.Height;

        }
        #endregion //GetItemTitleHeight	
    
        #region HideToolTip	
        private void HideToolTip()
        {
            // With no manager, or during customizing, this returns early, so immediate mode is
            // also left as it is.
            if (this.ToolbarsManager == null ||
                this.ToolbarsManager.Customizing)
            {
                return;
            }

            if (this.toolTipDisplayed)
            {
                this.ToolbarsManager.HideToolTip();
                this.toolTipDisplayed = false;
            }

            // Immediate mode is turned off so that a tooltip appears only after the next hover
            // sets it again.
            this.ToolbarsManager.ImmediateToolTipDisplayMode = false;
        }
        #endregion // HideToolTip

        #endregion //Private

        #endregion //Methods
    }
    #endregion //GalleryItemUIElementBase
}
