/*
 * Lays out and handles the filter bar of a popup gallery: a row showing the selected group
 * filter's text followed by a down arrow, with only a bottom border. The gallery tool and menu
 * item are reached by casting Parent to PopupGalleryMenuItemUIElement. Mouse enter and leave set
 * the tool's IsFilterBarActive flag, which InitAppearance uses when resolving appearance. A left
 * click activates the gallery tool and opens the filter list popup. PositionChildElements reuses
 * or creates the text and arrow children, and CalculateArrowRect places the arrow after the
 * measured text.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win.AppStyling;

    public class PopupGalleryFilterBarUIElement : UIElement
    {
        // The appearance properties the filter bar resolves to draw and measure its text.
        internal const AppearancePropFlags ALLFILTERBARPROPSELECTIONFLAGS = AppearancePropFlags.AllRender;

        public PopupGalleryFilterBarUIElement( UIElement parent )
            : base( parent )
        {
        }

        /// <summary>
        /// Always reports only the bottom side; the setter passes the value to the base, but this
        /// getter never reads it back.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
                return Border3DSide.Bottom;
            }

            set
            {
                base.BorderSides = value;
            }
        }

        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.Solid;
            }

            set
            {
                base.BorderStyle = value;
            }
        }

        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            PopupGalleryTool popupGalleryTool = this.GalleryTool;
            // The highlighted appearance is requested only while the mouse is over the bar and the
            // filter list is not already dropped down.
            popupGalleryTool.ResolveFilterBarAppearance( ref appearance, ref requestedProps, this.UIRole, !popupGalleryTool.FilterListDropedDown && popupGalleryTool.IsFilterBarActive );
        }

        protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
        {
            PopupGalleryTool popupGalleryTool = this.GalleryTool;
            UltraToolbarsManager toolbarsManager = popupGalleryTool.ToolbarsManager;

            // While the toolbars manager is customizing, the click is consumed and no popup opens.
            if ( toolbarsManager.Customizing )
                return true;

            if ( ( e.Button & MouseButtons.Left ) == MouseButtons.Left )
            {
                if ( toolbarsManager.ActiveTool != popupGalleryTool )
                    toolbarsManager.InternalSetActiveTool( popupGalleryTool, true, true, true );

                // Activation can fail, so the active tool is checked again before the popup is
                // shown.
                if ( toolbarsManager.ActiveTool == popupGalleryTool )
                {
                    this.DirtyChildElements();
                    popupGalleryTool.ShowFilterListPopup( base.Control, this.Rect, false );
                }

                // Every left click is reported as handled, even when the tool could not be
                // activated.
                return true;
            }

            return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
        }

        protected override void OnMouseEnter()
        {
            this.GalleryTool.IsFilterBarActive = true;
        }

        protected override void OnMouseLeave()
        {
            this.GalleryTool.IsFilterBarActive = false;
        }

        public override UIRole UIRole
        {
            get
            {
                PopupGalleryTool popupGalleryTool = this.GalleryTool;
                return popupGalleryTool.FilterBarUIRole;
            }
        }

        protected override void PositionChildElements()
        {
            UIElementsCollection elements = this.ChildElements;

            // Since we are updating existing child elements, clear the
            // collection so that the routines that move the elements around
            // don't get confused (this code gets run whenever the collection
            // becomes dirty)
            this.childElementsCollection = null;

            // Get the rect inside of the borders and padding
            Rectangle rectInsideBorders = this.RectInsideBorders;

            // Create a text element 
            TextUIElement textElement = (TextUIElement)UIElement.ExtractExistingElement( elements, typeof( TextUIElement ), true );
            // Existing text and arrow children are pulled out of the old collection and reused;
            // new ones are created only when none exists.
            if ( textElement == null )
                textElement = new TextUIElement( this, string.Empty );

            // Determine the text
            string text = Infragistics.Shared.SR.GetString( "PopupGalleryFilterBar_Error" );
            // Falls back to the error string resource when the tool has no selected group filter.
            PopupGalleryTool galleryTool = this.GalleryTool;
            GalleryToolItemGroupFilter groupFilter = galleryTool.SelectedGroupFilter;
            if ( groupFilter != null )
                text = groupFilter.Text;

            textElement.Text = text;


            Rectangle textRect = rectInsideBorders;

            // Create an arrow element
            ArrowUIElement arrow = (ArrowUIElement)UIElement.ExtractExistingElement( elements, typeof( ArrowUIElement ), true );
            if ( arrow == null )
                arrow = new ArrowUIElement( this, galleryTool.ToolbarsManager, ArrowUIElement.ArrowOrientation.Down, ArrowUIElement.ArrowSize.Medium );

            // Reserves the arrow image width plus 10 pixels, so a 7-pixel-wide arrow takes a
            // 17-pixel strip off the text rect's width.
            int arrowWidth = arrow.Image.Width + 10;
            textRect.Width -= arrowWidth;

            textElement.Rect = textRect;
            this.ChildElements.Add( textElement );

            // The arrow is placed after the text as measured, not at the end of the text rect,
            // unless the text is right aligned or fills the rect.
            arrow.Rect = this.CalculateArrowRect( text, textRect, arrowWidth );
            this.ChildElements.Add( arrow );
        }

        /// <summary>
        /// Returns the arrow bounds: width is the reserved arrowWidth and height the full text rect
        /// height, while x and y follow the resolved text alignment, measured with the filter bar's
        /// full render appearance.
        /// </summary>
        private Rectangle CalculateArrowRect( string text, Rectangle textRect, int arrowWidth )
        {
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags flags = ALLFILTERBARPROPSELECTIONFLAGS;

            this.InitAppearance( ref appData, ref flags );

            GalleryToolMenuItem galleryMenuItem = this.GalleryToolMenuItem;
            Size textSize = galleryMenuItem.MeasureString( ref appData, null, text );

            // If the text is empty, then we need to measure for text so we can determine 
            // the height of the button
            if ( textSize.Height == 0 )
                textSize.Height = galleryMenuItem.MeasureString( ref appData, null, "Ay" ).Height;


            // Determine the x position, which depends on how the text is aligned
            HAlign textHAlign = HAlign.Left;
            if ( appData.TextHAlign != HAlign.Default )
                textHAlign = appData.TextHAlign;

            int x;
            switch ( textHAlign )
            {
                case HAlign.Center:
                    // Centered text ends at its centered right edge, clamped to Right: with Left
                    // 0, Width 100 and text 40 wide, x = 0 + 30 + 40 = 70.
                    x = Math.Min( textRect.Left + ( textRect.Width - textSize.Width ) / 2 + textSize.Width, textRect.Right );
                    break;

                case HAlign.Left:
                    // Left-aligned text ends at X plus its width, clamped to Right; text 120 wide
                    // in a 100-wide rect gives x = Right.
                    x = Math.Min( textRect.X + textSize.Width, textRect.Right );
                    break;

                case HAlign.Right:
                    x = textRect.Right;
                    break;

                default:
                    Debug.Fail( "Invalid HAlign: " + textHAlign.ToString() );
                    x = textRect.Right;
                    break;
            }


            // Determine the y position, which depends on how the text is aligned
            VAlign textVAlign = VAlign.Top;
            if ( appData.TextVAlign != VAlign.Default )
                textVAlign = appData.TextVAlign;

            int y;
            switch ( textVAlign )
            {
                case VAlign.Middle:
                    // Centers the text height vertically: a 20-high rect with 14-high text gives y
                    // = Top + 3.
                    y = textRect.Top + ( textRect.Height - textSize.Height ) / 2;
                    break;

                case VAlign.Top:
                    y = textRect.Top;
                    break;

                case VAlign.Bottom:
                    y = textRect.Top - ( textRect.Height - textSize.Height ) / 2;
                    break;

                default:
                    Debug.Fail( "Invalid VAlign: " + textVAlign.ToString() );
                    y = textRect.Top;
                    break;
            }

            return new Rectangle( x, y, arrowWidth, textRect.Height );
        }

        private PopupGalleryTool GalleryTool
        {
            get
            {
                // Throws InvalidCastException if the parent is not a
                // PopupGalleryMenuItemUIElement.
                return ( (PopupGalleryMenuItemUIElement)base.Parent ).GalleryTool;
            }
        }

        private GalleryToolMenuItem GalleryToolMenuItem
        {
            get
            {
                return ( (PopupGalleryMenuItemUIElement)base.Parent ).GalleryToolMenuItem;
            }
        }
    }
}
