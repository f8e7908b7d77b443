/*
 * Draws and hit-tests one resize strip of an UltraFormDockArea: an edge or a corner of the form
 * border, chosen by the hitTestCode given at construction. The drawing and border members read the
 * dock area's FormManager and switch on its CurrentToolbarFormBorderStyle. NonThemed uses raised
 * base borders on the matching sides, Office2007 draws custom arcs and layered strips, and Themed
 * draws XP window frame parts. Corner hit testing is narrowed to keep the rounded corners and size
 * box uncovered. Non-client hit testing reports the element's code only on rounded forms that
 * render a custom glass area.
 */
#region Using directives
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Infragistics.Win.UltraWinToolbars;
using System.ComponentModel;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
#endregion

namespace Infragistics.Win.UltraWinForm
{
    #region UltraFormDockAreaResizeUIElement class

    /// <summary>
    /// UI element for a resizing border area of a form dock area.
    /// </summary>
	public class UltraFormDockAreaResizeUIElement : UIElement
    {
        /// <summary>
        /// Owning dock area. Its FormManager supplies border style, widths, caption metrics and
        /// appearance resolution, and its DockedPosition decides whether drawing skips the caption
        /// band.
        /// </summary>
        private UltraFormDockArea dockArea;
        /// <summary>
        /// Win32 non-client hit-test code naming which edge or corner this element is. It is only
        /// assigned in the constructor and drives every switch in the class.
        /// </summary>
        private int hitTestCode;

        /// <summary>
        /// The hit-test code passed here fixes the element's role for its lifetime, since no other
        /// member assigns it.
        /// </summary>
        internal UltraFormDockAreaResizeUIElement(UIElement parent, UltraFormDockArea ultraFormDockArea, int hitTestCode) : base(parent)
        {
            this.dockArea = ultraFormDockArea;
            this.hitTestCode = hitTestCode;
        }

        /// <summary>
        /// Returns true if the specified point is contained in this element.
        /// </summary>
        /// <param name="point">Specified point</param>
        /// <param name="ignoreClipping">should ignore clipping</param>
        /// <returns>True if the point is contained in this element.</returns>
        public override bool Contains( System.Drawing.Point point, bool ignoreClipping )
        {
            // Only corner elements that already pass the base bounds test are narrowed further;
            // edges keep the plain base result.
            bool ret = base.Contains( point, ignoreClipping );
            if ( ret && IsCorner )
            {
                Rectangle rect = this.Rect;
                // Offset the corner by the rounded form border width.
                //
                int roundedFormBorderWidth = this.dockArea.FormManager.RoundedFormBorderWidth;
                // Despite its name, inflatedRect keeps the element's size and is only shifted
                // inward by the rounded border width in the switch below.
                Rectangle inflatedRect = rect;
                // The 2 by 2 box where the borders intersect.
                //
                Rectangle intersectionRect = new Rectangle( rect.Location, new Size( 2, 2 ) );

                switch ( hitTestCode )
                {
                    case NativeWindowMessages.HTTOPLEFT:
                        // Example: with Rect (0,0,10,10) and a border width of 4, the shifted rect
                        // is (4,4,10,10). Point (5,5) falls in it and outside the 2 by 2 box at
                        // (0,0), so it is rejected, while (1,1) misses the shifted rect and keeps
                        // the base result true.
                        inflatedRect.Offset( roundedFormBorderWidth, roundedFormBorderWidth );
                        break;
                    case NativeWindowMessages.HTTOPRIGHT:
                        inflatedRect.Offset( -roundedFormBorderWidth, roundedFormBorderWidth );
                        intersectionRect.Offset( intersectionRect.Left - intersectionRect.Width, 0 );
                        break;
                    case NativeWindowMessages.HTBOTTOM:
                        break;
                    case NativeWindowMessages.HTBOTTOMLEFT:
                        inflatedRect.Offset( roundedFormBorderWidth, -roundedFormBorderWidth );
                        intersectionRect.Offset( 0, intersectionRect.Top - intersectionRect.Height );
                        break;
                    case NativeWindowMessages.HTBOTTOMRIGHT:
                        inflatedRect.Offset( -roundedFormBorderWidth, -roundedFormBorderWidth );
                        intersectionRect.Offset( intersectionRect.Left - intersectionRect.Width,
                            intersectionRect.Top - intersectionRect.Height );
                        break;
                }

                // If it falls within the offset rect then it is only contained
                // when it is in the intersection rect so it doesn't cover the
                // Size Box and the corner borders.
                //
                if ( inflatedRect.Contains( point ) )
                    return intersectionRect.Contains( point );
            }

            // Points outside the shifted rect, and all edge elements, return the unmodified base
            // containment result.
            return ret;
        }

        /// <summary>
        /// Called when the appearance needs to be initialized.
        /// </summary>
        /// <param name="appearance">The AppearanceData instance that should be initialized.</param>
        /// <param name="requestedProps">Flags that determine which properties should be resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, 
            ref AppearancePropFlags requestedProps)
        {
			// The back color alpha is forced transparent, and the BackColorAlpha and
			// ThemedElementAlpha bits are flipped with XOR in requestedProps, before the form
			// manager resolves the remaining properties at the end of the method.
			appearance.BackColorAlpha = Alpha.Transparent;
			requestedProps = requestedProps ^ AppearancePropFlags.BackColorAlpha;
			requestedProps = requestedProps ^ AppearancePropFlags.ThemedElementAlpha;

            // && binds tighter than ?:, so the whole null-and-type chain is the condition and the
            // ISupportGlass cast runs only when the parent control implements it; otherwise the
            // value is false.
            bool hasTransparentRegion = this.parentElement != null && this.parentElement.Control != null &&
                this.parentElement.Control is ISupportGlass ? 
                ((ISupportGlass)this.parentElement.Control).HasTransparentRegion : false;

            // The top resizing border area should be invisible when the control has a transparent region.
            if ( this.hitTestCode == NativeWindowMessages.HTTOP && hasTransparentRegion )
            {
                appearance.BorderAlpha = Alpha.Transparent;
                requestedProps = requestedProps ^ AppearancePropFlags.BorderAlpha;
            }

            ((IToolbarsManager)this.dockArea.FormManager).ResolveFormBorderAppearance( ref appearance, ref requestedProps );
        }

        /// <summary>
        /// Specify the sides where the border should be computed. The default value is <see cref="System.Windows.Forms.Border3DSide.All"/>.
        /// </summary>
        public override System.Windows.Forms.Border3DSide BorderSides
        {
            get
            {
                // A missing manager, and any style other than NonThemed, use the stored base
                // sides. In NonThemed mode each edge draws only its own side, and each corner
                // draws its two adjoining sides; for example, HTTOPRIGHT yields Top|Right.
                UltraFormManager fmgr = this.dockArea.FormManager;
                if ( null == fmgr )
                    return base.BorderSides;

                if ( fmgr.CurrentToolbarFormBorderStyle == ToolbarFormBorderStyle.NonThemed )
                {
                    Border3DSide ret;
                    switch ( this.hitTestCode )
                    {
                        case NativeWindowMessages.HTLEFT:
                            ret = Border3DSide.Left;
                            break;
                        case NativeWindowMessages.HTRIGHT:
                            ret = Border3DSide.Right;
                            break;
                        case NativeWindowMessages.HTTOP:
                            ret = Border3DSide.Top;
                            break;
                        case NativeWindowMessages.HTTOPLEFT:
                            ret = Border3DSide.Top|Border3DSide.Left;
                            break;
                        case NativeWindowMessages.HTTOPRIGHT:
                            ret = Border3DSide.Top|Border3DSide.Right;
                            break;
                        case NativeWindowMessages.HTBOTTOM:
                            ret = Border3DSide.Bottom;
                            break;
                        case NativeWindowMessages.HTBOTTOMLEFT:
                            ret = Border3DSide.Bottom|Border3DSide.Left;
                            break;
                        case NativeWindowMessages.HTBOTTOMRIGHT:
                            ret = Border3DSide.Bottom|Border3DSide.Right;
                            break;
                        default:
                            // Codes that are neither an edge nor a corner fall back to the base
                            // sides.
                            return base.BorderSides;
                    }

                    return ret;
                }

                return base.BorderSides;
            }
            set
            {
                // The setter only forwards to the base, so under NonThemed the getter still
                // overrides whatever value is stored here.
                base.BorderSides = value;
            }
        }

        /// <summary>
        /// The BorderStyle property determines the actual style in which the borders are drawn.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // Only NonThemed forces Raised; any other style, or a missing manager, returns the
                // stored base style.
                UltraFormManager fmgr = this.dockArea.FormManager;
                if ( null == fmgr )
                    return base.BorderStyle;

                if ( fmgr.CurrentToolbarFormBorderStyle == ToolbarFormBorderStyle.NonThemed )
                    return UIElementBorderStyle.Raised;

                return base.BorderStyle;
            }
            set
            {
                base.BorderStyle = value;
            }
        }

        /// <summary>
        /// Draws the borders of the border element
        /// </summary>
        /// <param name="drawParams">Draw parameters</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            // A missing manager and every style except Office2007 use the base drawing. Office2007
            // draws corners as two anti-aliased arcs and edges as layered one-pixel strips through
            // DrawBorderSide.
            UltraFormManager fmgr = this.dockArea.FormManager;
            if ( null == fmgr )
            {
                base.DrawBorders( ref drawParams );
                return;
            }

            // Only the Office 2007 form border style draws custom borders.
            //
			if ( fmgr.CurrentToolbarFormBorderStyle != ToolbarFormBorderStyle.Office2007 )
            {
                base.DrawBorders( ref drawParams );
                return;
            }
            Rectangle r = this.Rect;
            bool isCorner = this.IsCorner;
            AppearanceData appearanceData = drawParams.AppearanceData;
            Graphics g = drawParams.Graphics;

            if ( isCorner )
            {
                // BorderColor draws the outer 8 by 8 arc and BorderColor2 a 6 by 6 arc nested one
                // pixel inside it, both alpha-blended through drawParams.
                using ( Pen pen = new Pen ( drawParams.GetAlphaBlendColor( appearanceData.BorderColor ) ) )
                using ( Pen pen2 = new Pen ( drawParams.GetAlphaBlendColor( appearanceData.BorderColor2 ) ) )
                {
                    int cornerWidth = 8;

                    float startAngle = 0f;
                    float angle = 0f;
                    Rectangle cornerR = r;
                    Rectangle cornerR2 = r;
                    cornerR.Width = cornerWidth;
                    cornerR.Height = cornerWidth;

                    cornerR2.Width = cornerWidth - 2;
                    cornerR2.Height = cornerWidth - 2;

					SmoothingMode prevSmM = g.SmoothingMode;
					g.SmoothingMode = SmoothingMode.AntiAlias;

                    // GDI+ measures arc angles clockwise from the positive x axis, so each 90
                    // degree sweep selects one quadrant of the ellipse: 180 gives top-left, 270
                    // top-right, 90 bottom-left and 0 bottom-right.
                    switch ( this.hitTestCode )
                    {
                        case NativeWindowMessages.HTTOPLEFT:
                            startAngle = 180f;
                            angle = 90f;
                            break;
                        case NativeWindowMessages.HTTOPRIGHT:
                            startAngle = 270f;
                            angle = 90f;
                            // Right and bottom corners place the 8 pixel box cornerWidth + 1
                            // pixels in from the far edge; for r.Right of 100 the box starts at X
                            // 91.
                            cornerR.X = r.Right - ( cornerWidth + 1 );
                            cornerR.Y = r.Top;
                            break;
                        case NativeWindowMessages.HTBOTTOMLEFT:
                            startAngle = 90f;
                            angle = 90f;
                            cornerR.X = r.Left;
                            cornerR.Y = r.Bottom - ( cornerWidth + 1 );
                            break;
                        case NativeWindowMessages.HTBOTTOMRIGHT:
                            startAngle = 0f;
                            angle = 90f;
                            cornerR.X = r.Right - ( cornerWidth + 1 );
                            cornerR.Y = r.Bottom - ( cornerWidth + 1 );
                            break;
                        default:
							g.SmoothingMode = prevSmM;
                            return;
                    }

                    // The inner box sits one pixel right and down from the outer one, so the two
                    // arcs form a two-tone rounded edge.
                    cornerR2.X = cornerR.X + 1;
                    cornerR2.Y = cornerR.Y + 1;
                    g.DrawArc( pen2, cornerR2, startAngle, angle );
                    g.DrawArc( pen, cornerR, startAngle, angle );

					// Restoring the caller's smoothing mode keeps anti-aliasing from carrying over
					// into later drawing on the shared Graphics.
					g.SmoothingMode = prevSmM;
                }
            }
            else
            {
                // Edges are drawn as layered strips; the bottom edge also paints short vertical
                // strips at its ends to continue the side borders.
                this.DrawBorderSide( ref drawParams, r, this.hitTestCode );

                if ( this.hitTestCode == NativeWindowMessages.HTBOTTOM )
                {
                    // Example: for r (0,0,100,5) and a border width of 4, the left strip is
                    // (0,0,4,5) and the right strip is (96,0,4,5).
                    int borderWidth = fmgr.RoundedFormBorderWidth;

                    Rectangle leftR = r;
                    leftR.Width = borderWidth;
                    this.DrawBorderSide( ref drawParams, leftR, NativeWindowMessages.HTLEFT );

                    Rectangle rightR = r;
                    rightR.Width = borderWidth;
                    rightR.X = r.Right - borderWidth;
                    this.DrawBorderSide( ref drawParams, rightR, NativeWindowMessages.HTRIGHT );
                }
            }
        }

		/// <summary>
		/// Determines if the element should use the themed borders.
		/// </summary>
		/// <param name="drawParams">Draw parameters</param>
		/// <returns>True if themed borders were drawn.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
            // Only the Themed style draws XP window frame parts here; any other style, or a
            // missing manager, defers to the base.
            UltraFormManager formManager = this.dockArea.FormManager;
            if ( null == formManager )
                return base.DrawTheme( ref drawParams );
            if ( formManager.CurrentToolbarFormBorderStyle != ToolbarFormBorderStyle.Themed )
                return base.DrawTheme( ref drawParams );

            bool drawCaptionAsActive = formManager.DrawCaptionAsActive;
            Rectangle clipRect;
            Rectangle rect = this.Rect;
            // Left is the starting value, so a code matched by no case below is drawn as the left
            // frame part.
            ThemedWindow.FramePart framePart = ThemedWindow.FramePart.Left;

            switch ( this.hitTestCode )
            {
                case NativeWindowMessages.HTLEFT:
                    framePart = ThemedWindow.FramePart.Left;
                    break;
                case NativeWindowMessages.HTRIGHT:
                    framePart = ThemedWindow.FramePart.Right;
                    break;
                // The top edge and all four corners return true without drawing a frame part, so
                // only the left, right and bottom edges get themed frames.
                case NativeWindowMessages.HTTOP:
                case NativeWindowMessages.HTTOPLEFT:
                case NativeWindowMessages.HTTOPRIGHT:
                case NativeWindowMessages.HTBOTTOMLEFT:
                case NativeWindowMessages.HTBOTTOMRIGHT:
                    // Let the classic borders be used.
                    //
                    return true;
                case NativeWindowMessages.HTBOTTOM:
                    framePart = ThemedWindow.FramePart.Bottom;
                    break;
            }

            // When the dock area is docked at the top, the drawn area starts
            // after the caption area.
            // 
            if ( DockedPosition.Top == this.dockArea.DockedPosition )
            {
                // Example: with a caption area height of 30, a 200 pixel strip is drawn from Y +
                // 30 with height 170, and a strip 30 pixels or shorter draws nothing.
                int captionAreaHeight = this.dockArea.FormManager.FormStyleSettings.Metrics.CaptionAreaHeight;
                if ( rect.Height > captionAreaHeight )
                {
                    rect.Y += captionAreaHeight;
                    rect.Height -= captionAreaHeight;
                }
                else
                    return true;
            }

            switch ( framePart )
            {
                case ThemedWindow.FramePart.Left:
                case ThemedWindow.FramePart.Right:
                    // Clip the drawing to the intersection with the invalid rect.
                    //
                    clipRect = Rectangle.Intersect( rect, drawParams.InvalidRect );

                    // If they don't overlap then skip the drawing.
                    //
                    if ( clipRect.IsEmpty )
                        return true;
                    
                    // The frame part is laid out over the form's full client height, starting at
                    // minus the control's Y so it lines up with the form's top, while clipRect
                    // keeps painting inside this element. For a control at Y 25, the frame rect
                    // starts at Y -25.
                    Size formClientSize = this.dockArea.FormManager.Form.ClientSize;
                    rect = new Rectangle( rect.X, -this.Control.Bounds.Y, rect.Width, formClientSize.Height );

                    XPThemes.Window.DrawWindowFrame( false, framePart, drawCaptionAsActive, ref drawParams, rect, clipRect );
                    break;
                case ThemedWindow.FramePart.Bottom:
                    // The bottom frame uses the element's own rect and clips only to the invalid
                    // region.
                    clipRect = drawParams.InvalidRect;
                    XPThemes.Window.DrawWindowFrame( false, framePart, drawCaptionAsActive, ref drawParams, rect, clipRect );
                    break;
            }

			return true;
		}

        /// <summary>
        /// Returns the non-client hit test code for the specified point.
        /// </summary>
        /// <param name="point">Specified point</param>
        /// <returns>The hit test code of this element if the point is contained, otherwise the client hit test code.</returns>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public override int GetNonClientHitTestCode( Point point )
        {
            // Reports this element's code only when the form is rounded, the display style renders
            // a custom glass area, and Contains accepts the point, including its corner narrowing.
            // Every other case reports HTCLIENT.
            if ( this.dockArea.FormManager.IsFormRounded )
            {
                if ( FormManagerUtilities.ShouldFormManagerRenderCustomGlassArea( this.dockArea.FormManager.CurrentFormDisplayStyle ) &&
                    this.Contains( point ) )
                    return this.hitTestCode;
            }

            return NativeWindowMessages.HTCLIENT;
        }

        /// <summary>
        /// The UI role of the ui element.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                // Every resize element, edge or corner alike, shares the UltraFormBorder role
                // obtained through the form manager.
                return UltraFormStyleUtils.GetRole( this.dockArea.FormManager, UltraFormStyleUtils.Role.UltraFormBorder );
            }
        }

        /// <summary>
        /// True only for the four corner codes; Contains and DrawBorders branch on it.
        /// </summary>
        private bool IsCorner 
        {
            get
            {
                switch ( this.hitTestCode )
                {
                    case NativeWindowMessages.HTTOPLEFT:
                    case NativeWindowMessages.HTTOPRIGHT:
                    case NativeWindowMessages.HTBOTTOMLEFT:
                    case NativeWindowMessages.HTBOTTOMRIGHT:
                        return true;
                    default:
                        return false;
                }
            }
        }

        internal bool IsTop
        {
            get 
            { 
                return NativeWindowMessages.HTTOP == this.hitTestCode;
            }
        }

        /// <summary>
        /// Steps a one-pixel strip one pixel further into the border. With useRemainingSpace, it
        /// instead returns the gap between that strip and the inner edge of originalRect.
        /// DrawBorderSide calls it twice: first for the BorderColor3DBase strip, then for the
        /// back-color fill.
        /// </summary>
        private Rectangle AdjustRectInner( Rectangle originalRect, Rectangle rect,
            bool useRemainingSpace, int sideHitTestCode )
        {
            switch ( sideHitTestCode )
            {
                case NativeWindowMessages.HTLEFT:
                    {
                        // Example: for origRect (0,0,4,10) the BorderColor2 strip at X 1 becomes X
                        // 2 width 1, then the fill at X 3 with width 4 - 3 = 1.
                        int x = rect.X + 1, w = useRemainingSpace ? originalRect.Right - x : 1;
                        int h = rect.Height;
                        // On the bottom element the vertical strips lose one pixel of height, so
                        // they stop one pixel above the rect's bottom.
                        if ( this.hitTestCode == NativeWindowMessages.HTBOTTOM )
                            h -= 1;
                        return new Rectangle( x, rect.Y, w, h );
                    }
                case NativeWindowMessages.HTRIGHT:
                    {
                        // Example: for origRect (96,0,4,10) the strip at X 98 becomes X 97 width
                        // 1, then the fill at X 96 with width 97 - 96 = 1.
                        int x = useRemainingSpace ? originalRect.Left : rect.Left - 1;
                        int w = useRemainingSpace ? rect.Left - x : 1;
                        int h = rect.Height;
                        if ( this.hitTestCode == NativeWindowMessages.HTBOTTOM )
                            h -= 1;
                        return new Rectangle( x, rect.Y, w, h );
                    }
                case NativeWindowMessages.HTBOTTOM:
                    {
                        // Example: for origRect (0,0,100,5) the strip at Y 3 becomes Y 2 height 1,
                        // then the fill from Y 0 with height 2.
                        int y = useRemainingSpace ? originalRect.Top : rect.Top - 1;
                        int h = useRemainingSpace ? rect.Top - y : 1;
                        return new Rectangle( rect.X, y, rect.Width, h );
                    }
            }

            // Other side codes return the strip unchanged, so the later fills repaint the same
            // area.
            return rect;
        }

        /// <summary>
        /// Paints one border side in layers from the outside in: a one-pixel BorderColor line at
        /// the outer edge, a BorderColor2 strip, a BorderColor3DBase strip, then a BackColor fill
        /// of what remains. HTTOP stops after the outer line.
        /// </summary>
        private void DrawBorderSide( ref UIElementDrawParams drawParams, Rectangle rect, int sideHitTestCode )
        {
            // Make a copy of the rectangle as we will be manipulating it.
            Rectangle origRect = rect;

            AppearanceData appearanceData = drawParams.AppearanceData;
            Graphics g = drawParams.Graphics;

            using ( Brush borderBrush = drawParams.CreateSolidBrush( appearanceData.BorderColor ) )
            {
                switch ( sideHitTestCode )
                {
                    case NativeWindowMessages.HTLEFT:
                        g.FillRectangle( borderBrush, new Rectangle( rect.Left, rect.Top, 1, rect.Height ) );
                        rect.X += 1;
                        rect.Width = 1;
                        if ( this.hitTestCode == NativeWindowMessages.HTBOTTOM )
                            rect.Height = rect.Height - 1;
                        break;
                    case NativeWindowMessages.HTRIGHT:
                        g.FillRectangle( borderBrush, new Rectangle( rect.Right - 1, rect.Top, 1, rect.Height ) );
                        // Offsetting by width minus 2 puts the strip just inside the outer line;
                        // with origRect (96,0,4,10), the line is at X 99 and the strip at X 98.
                        rect.Offset( rect.Width - 2, 0 );
                        rect.Width = 1;
                        if ( this.hitTestCode == NativeWindowMessages.HTBOTTOM )
                            rect.Height = rect.Height - 1;
                        break;
                    case NativeWindowMessages.HTTOP:
                        g.FillRectangle( borderBrush, new Rectangle( rect.Left, rect.Top, rect.Width, 1 ) );
                        return;
                    case NativeWindowMessages.HTTOPLEFT:
                    case NativeWindowMessages.HTTOPRIGHT:
                        break;
                    case NativeWindowMessages.HTBOTTOM:
                        g.FillRectangle( borderBrush, new Rectangle( rect.Left, rect.Bottom - 1, rect.Width, 1 ) );
                        // Offsetting by height minus 2 puts the strip just above the outer line;
                        // with origRect (0,0,100,5), the line is at Y 4 and the strip at Y 3.
                        rect.Offset( 0, rect.Height - 2 );
                        rect.Height = 1;
                        break;
                }

                // When the dock area is docked at the top, the drawn area starts
                // after the caption area.
                // 
                if ( DockedPosition.Top == this.dockArea.DockedPosition )
                {
                    // The outer line is drawn before this check, so on a top-docked area it spans
                    // the full height. The inner layers start below the caption band, or are
                    // skipped when the strip is no taller than the caption.
                    int captionAreaHeight = this.dockArea.FormManager.FormStyleSettings.Metrics.CaptionAreaHeight;
                    if ( rect.Height > captionAreaHeight )
                    {
                        rect.Y += captionAreaHeight;
                        rect.Height -= captionAreaHeight;
                    }
                    else
                        // Nothing more to be drawn.
                        //
                        return;
                }

                using ( Brush brush2 = drawParams.CreateSolidBrush( appearanceData.BorderColor2 ) )
                using ( Brush brush3d = drawParams.CreateSolidBrush( appearanceData.BorderColor3DBase ) )
                using ( Brush brushFill = drawParams.CreateSolidBrush( appearanceData.BackColor ) )
                {
                    // Fill in the outside portion of the border.
                    //
                    g.FillRectangle( brush2,  rect );

                    // Move one pixel inward and fill it in with the border3d color.
                    //
                    rect = this.AdjustRectInner( origRect, rect, false, sideHitTestCode );
                    // The second layer uses the 3D base color one pixel further in.
                    g.FillRectangle( brush3d, rect ); 

                    // Fill the remaining space with the back color.
                    //
                    rect = this.AdjustRectInner( origRect, rect, true, sideHitTestCode );
                    // The remaining width between the 3D strip and the element's inner edge takes
                    // the back color.
                    g.FillRectangle( brushFill, rect );
                }
            }
        }
    }

	#endregion // UltraFormDockAreaResizeUIElement class

}
