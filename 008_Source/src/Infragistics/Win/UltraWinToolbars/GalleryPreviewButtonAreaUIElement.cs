/*
 * Paints the strip beside a popup gallery's preview that holds its scroll-up, scroll-down and
 * drop-down buttons, and lays those three buttons out in a column. The owning PopupGalleryTool is
 * read from the element's context, and its toolbars manager's resolved style drives the
 * background, the shadow and the layout rectangle. Under ScenicRibbon the background is a vertical
 * gradient from the color table plus a faint shadow along the left edge, while other styles
 * request a transparent background. PositionChildElements takes any matching button from the
 * previous child collection before creating a new one.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// UIElement for the lower portion of the preview area in a popup gallery.
    /// </summary>
    public class GalleryPreviewButtonAreaUIElement : UIElement
    {
        #region CTOR

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentElement">The parent UIElement.</param>
        public GalleryPreviewButtonAreaUIElement(UIElement parentElement) : base(parentElement)
        {
        }

        #endregion // CTOR

        #region Base class overrides

        #region BorderSides

        /// <summary>
        /// Returns the sides of the element that display a border.
        /// </summary>
        public override Border3DSide BorderSides
        {
            // The left side is the only side without a border; under ScenicRibbon, DrawBackColor
            // paints a shadow strip along that edge instead.
            get { return Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom; }
        }

        #endregion // BorderSides

        #region BorderStyle

        /// <summary>
        /// Returns the border style of the element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.Solid; }
        }

        #endregion // BorderStyle

        #region DrawBackColor

        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // The base background is painted first so that the shadow strip lands on top of it.
            base.DrawBackColor(ref drawParams);

            UltraToolbarsManager manager = this.ToolbarsManager;
            // Without a manager the style cannot be resolved, so only the base background is
            // drawn.
            if (manager == null)
                return;

            if (manager.StyleResolved == ToolbarStyle.ScenicRibbon)
            {
                Rectangle rect = Rect;

                // draw border between gallery area and button area
                Rectangle dropShadowRectangle = new Rectangle(rect.X - 1, rect.Y, 4, rect.Height);
                // The brush spans 4 pixels starting one pixel left of the element and fades from
                // black at alpha 45 to fully transparent. Only the 3 pixels inside the element are
                // filled, so the visible strip begins just past the darkest point. For example,
                // with rect.X = 100 the brush runs from 99 to 103 and the fill covers 100 to 102.
                using (System.Drawing.Drawing2D.LinearGradientBrush linearGradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(dropShadowRectangle, Color.FromArgb(45, Color.Black), Color.FromArgb(0, Color.Black), System.Drawing.Drawing2D.LinearGradientMode.Horizontal))
                {
                    Rectangle drawRectangle = new Rectangle(rect.X, rect.Y, 3, rect.Height);
                    drawParams.Graphics.FillRectangle(linearGradientBrush, drawRectangle);
                }
            }
        }

        #endregion // DrawBackColor

        #region InitAppearance

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraToolbarsManager manager = this.ToolbarsManager;
            if (manager == null)
                return;

            ToolbarStyle style = manager.StyleResolved;

            if (style == ToolbarStyle.ScenicRibbon)
            {
                // Each property is set only when it is requested, and its flag is then cleared so
                // that later appearance resolution does not overwrite the value.
                if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                {
                    appearance.BackColor = ScenicRibbonColorTable.Colors.GalleryPreviewButtonAreaGradientLight;
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
                {
                    appearance.BackColor2 = ScenicRibbonColorTable.Colors.GalleryPreviewButtonAreaGradientDark;
                    requestedProps &= ~AppearancePropFlags.BackColor2;
                }

                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                {
                    appearance.BackGradientStyle = GradientStyle.Vertical;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }
            }
            else
            {
                // No BackColor2 is supplied here because a gradient style of None leaves only
                // BackColor in use.
                if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                {
                    appearance.BackColor = Color.Transparent;
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                {
                    appearance.BackGradientStyle = GradientStyle.None;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }
            }
        }

        #endregion // InitAppearance

        #region PositionChildElements

        protected override void PositionChildElements()
        {
            UIElementsCollection elements = this.ChildElements;

            // The old collection is kept in elements so that existing buttons can be pulled from
            // it while the children are rebuilt.
            this.childElementsCollection = null;

            bool offsetDropDownButton = false;
            switch (this.ToolbarsManager.StyleResolved)
            {
                case ToolbarStyle.Office2007:
                case ToolbarStyle.ScenicRibbon:
                    offsetDropDownButton = true;
                    break;
                default:
                    offsetDropDownButton = false;
                    break;
            }

            // Office2007 and ScenicRibbon lay the buttons over the full rectangle, borders
            // included. Other styles keep them inside the borders.
            Rectangle rect = offsetDropDownButton ? this.Rect : this.RectInsideBorders;

            // Integer division leaves any remainder to the drop-down button. For example, a height
            // of 62 gives 20 for each scroll button and 22 for the drop-down.
            int buttonHeight = rect.Height / 3;

            // get the scroll up button element
            GalleryPreviewScrollUpButtonUIElement scrollUp = (GalleryPreviewScrollUpButtonUIElement)UIElement.ExtractExistingElement(elements, typeof(GalleryPreviewScrollUpButtonUIElement), true);
            if (scrollUp == null)
                scrollUp = new GalleryPreviewScrollUpButtonUIElement(this);

            // The buttons are stacked top to bottom at full width, each one starting at the
            // previous one's Bottom.
            Rectangle scrollUpRect = new Rectangle(rect.Left, rect.Top, rect.Width, buttonHeight);
            scrollUp.Rect = scrollUpRect;
            this.ChildElements.Add(scrollUp);

            // get the scroll down button element
            GalleryPreviewScrollDownButtonUIElement scrollDown = (GalleryPreviewScrollDownButtonUIElement)UIElement.ExtractExistingElement(elements, typeof(GalleryPreviewScrollDownButtonUIElement), true);
            if (scrollDown == null)
                scrollDown = new GalleryPreviewScrollDownButtonUIElement(this);

            Rectangle scrollDownRect = new Rectangle(rect.Left, scrollUpRect.Bottom, rect.Width, buttonHeight);
            scrollDown.Rect = scrollDownRect;
            this.ChildElements.Add(scrollDown);

            // the drop down button takes the remaining height
            Rectangle dropDownRect = new Rectangle(rect.Left, scrollDownRect.Bottom, rect.Width, rect.Bottom - scrollDownRect.Bottom);

            // get the drop down button element
            GalleryPreviewDropDownButtonUIElement dropDown = (GalleryPreviewDropDownButtonUIElement)UIElement.ExtractExistingElement(elements, typeof(GalleryPreviewDropDownButtonUIElement), true);
            if (dropDown == null)
                dropDown = new GalleryPreviewDropDownButtonUIElement(this);

            dropDown.Rect = dropDownRect;
            this.ChildElements.Add(dropDown);
        }

        #endregion // PositionChildElements
        #endregion // Base class overrides
        #region Props

        private PopupGalleryTool GalleryTool
        {
            // Any context other than a PopupGalleryTool yields null, which in turn makes
            // ToolbarsManager null.
            get { return this.GetContext() as PopupGalleryTool; }
        }

        private UltraToolbarsManager ToolbarsManager
        {
            get
            {
                PopupGalleryTool tool = this.GalleryTool;
                if (tool == null)
                    return null;

                return tool.ToolbarsManager;
            }
        }
        #endregion // Props
    }
}
