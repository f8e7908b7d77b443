using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinStatusBar
{
    /// <summary>
    /// A UIElement which represents a resizable border area of the status bar.
    /// </summary>
    public class UltraStatusBarBorderAreaResizeUIElement : UIElement
    {
        private int hitTestCode;
        private UltraStatusBar statusBar;

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraStatusBarBorderAreaResizeUIElement"/> class.
        /// </summary>
        /// <param name="parent">parent element</param>
        /// <param name="statusBar">UltraStatusBar control</param>
        /// <param name="hitTestCode">hit test code, indicating a hit on a titlebar or a caption button or a particular border position</param>
        internal UltraStatusBarBorderAreaResizeUIElement(UIElement parent, UltraStatusBar statusBar, int hitTestCode)
            : base(parent)
        {
            this.hitTestCode = hitTestCode;
            this.statusBar = statusBar;
        }

        /// <summary>
        /// Returns a boolean indicating whether the specified point is inside the rect of this element.
        /// </summary>
        /// <param name="point">The point to test for containment.</param>
        /// <param name="ignoreClipping">The parameter is obsolete and is not used. In order to ignore the clipping specify True for the ClipSelf parameter on the element</param>
        /// <returns>A boolean indicating whether the point was contained within the bounds of this element.</returns>
        /// <seealso cref="UIElement.Contains(Point)"/>
        /// <seealso cref="UIElement.ClipSelf"/>
        public override bool Contains(Point point, bool ignoreClipping)
        {
            bool containedByRect = base.Contains(point, ignoreClipping);
            if (!containedByRect || !this.ClipSelf)
                return containedByRect;

            Rectangle rect = this.Rect;
            Rectangle outerRectangle = rect;
            Rectangle cornerRectangle = new Rectangle(rect.Location, new Size(2, 2));
            switch (this.hitTestCode)
            {
                case NativeWindowMethods.HTTOPLEFT:
                    outerRectangle.Offset(3, 3);
                    break;
                case NativeWindowMethods.HTTOPRIGHT:
                    outerRectangle.Offset(-3, 3);
                    cornerRectangle.Offset(cornerRectangle.Left - cornerRectangle.Width, 0);
                    break;
                case NativeWindowMethods.HTBOTTOMLEFT:
                    outerRectangle.Offset(3, -3);
                    cornerRectangle.Offset(0, cornerRectangle.Top - cornerRectangle.Height);
                    break;
                case NativeWindowMethods.HTBOTTOMRIGHT:
                    outerRectangle.Offset(-3, -3);
                    cornerRectangle.Offset(cornerRectangle.Left - cornerRectangle.Width, cornerRectangle.Top - cornerRectangle.Height);
                    break;

                default:
                    return containedByRect;
            }
            return !outerRectangle.Contains(point) || cornerRectangle.Contains(point);
        }

        /// <summary>
        /// Gets the cursor.
        /// </summary>
        public override Cursor Cursor
        {
            get 
            {
                UltraStatusBar statusBar = this.StatusBar;

                if (statusBar != null && statusBar.IsFormRounded && statusBar.CanResizeContainer())
                {
                    switch (hitTestCode)
                    {
                        case NativeWindowMethods.HTLEFT:
                        case NativeWindowMethods.HTRIGHT:
                            return Cursors.SizeWE;

                        case NativeWindowMethods.HTBOTTOMRIGHT:
                            return Cursors.SizeNWSE;

                        case NativeWindowMethods.HTBOTTOM:
                            return Cursors.SizeNS;

                        case NativeWindowMethods.HTBOTTOMLEFT:
                            return Cursors.SizeNESW;
                    }
                }
                return base.Cursor;
                
            }
            
        }

        /// <summary>
        /// Gets which sides will draw a border.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
                if (statusBar.ToolbarFormBorderStyle == ToolbarFormBorderStyle.Standard)
                {
                    switch (hitTestCode)
                    {
                        case NativeWindowMethods.HTTOPRIGHT:
                            return Border3DSide.Right | Border3DSide.Top;
                        case NativeWindowMethods.HTTOPLEFT:
                            return Border3DSide.Top | Border3DSide.Left;
                        case NativeWindowMethods.HTBOTTOMLEFT:
                            return Border3DSide.Bottom | Border3DSide.Left;
                        case NativeWindowMethods.HTBOTTOMRIGHT:
                            return Border3DSide.Top | Border3DSide.Right;
                        case NativeWindowMethods.HTTOP:
                            return Border3DSide.Top;
                        case NativeWindowMethods.HTBOTTOM:
                            return Border3DSide.Bottom;
                        case NativeWindowMethods.HTLEFT:
                            return Border3DSide.Left;
                        case NativeWindowMethods.HTRIGHT:
                            return Border3DSide.Right;
                    }
                }
                return base.BorderSides;
            }
            
            set
            {
                // Leaving a setter defined should have no side-effects.
                base.BorderSides = value;
            }
        }


        /// <summary>
        /// Gets the border style of the element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                if (statusBar.ToolbarFormBorderStyle == ToolbarFormBorderStyle.Standard)
                {
                    return UIElementBorderStyle.Raised;
                }
                return base.BorderStyle;
            }
            set { base.BorderStyle = value; }
        }

        /// <summary>
        /// Draws the borders of the element
        /// </summary>
        /// <param name="drawParams">draw parameters</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            if (statusBar.ToolbarsManager == null)
                return;

            switch (statusBar.ToolbarsManager.FormDisplayStyle)
            {
                case FormDisplayStyle.Standard:
                case FormDisplayStyle.StandardWithFormRegion:
                    
                   if (statusBar.ToolbarFormBorderStyle != ToolbarFormBorderStyle.Rounded)
                    {
                        base.DrawBorders(ref drawParams);
                        return;
                    }

                    Rectangle borderRect = this.Rect;
                    bool isCorner = this.IsCorner;
                    AppearanceData appearance = drawParams.AppearanceData;
                    Graphics g = drawParams.Graphics;

                    // Use 8x8 corner bitmap to get consistency
                    // with default toolbar border area styling.
                    if (isCorner)
                    {

                        using (Pen oPen = new Pen(drawParams.GetAlphaBlendColor(appearance.BorderColor)))
                        {
                            using (Pen oPen2 = new Pen(drawParams.GetAlphaBlendColor(appearance.BorderColor2)))
                            {
                                int BORDER_HEIGHT = 8;
                                float startAngle = 0f;
                                float sweepAngle = 0f;
                                Rectangle drawRect = borderRect;
                                Rectangle drawRect2 = borderRect;
                                drawRect.Width = BORDER_HEIGHT;
                                drawRect.Height = BORDER_HEIGHT;
                                drawRect2.Width = BORDER_HEIGHT - 2;
                                drawRect2.Height = BORDER_HEIGHT - 2;

                                SmoothingMode old = g.SmoothingMode;
                                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                                switch (hitTestCode)
                                {
                                    case NativeWindowMethods.HTBOTTOMLEFT:
                                        startAngle = 90;
                                        sweepAngle = 90;
                                        drawRect.X = borderRect.Left;
                                        drawRect.Y = borderRect.Bottom - (BORDER_HEIGHT + 1);
                                        break;
                                    case NativeWindowMethods.HTBOTTOMRIGHT:
                                        startAngle = 0;
                                        sweepAngle = 90;
                                        drawRect.X = borderRect.Right - (BORDER_HEIGHT + 1);
                                        drawRect.Y = borderRect.Bottom - (BORDER_HEIGHT + 1);
                                        break;
                                    default:
                                        g.SmoothingMode = old;
                                        return;
                                }

                                drawRect2.X = drawRect.X + 1;
                                drawRect2.Y = drawRect.Y + 1;
                                // Note that the outer and inner arcs are switched with respect to AA and colors.              
                                g.DrawArc(oPen2, drawRect2, startAngle, sweepAngle);
                                g.DrawArc(oPen, drawRect, startAngle, sweepAngle);
                                g.SmoothingMode = old;
                            }
                        }
                    }
                    else
                    {
                        using (Brush borderBrush = drawParams.CreateSolidBrush(appearance.BorderColor))
                        {
                            switch (hitTestCode)
                            {
                                case NativeWindowMethods.HTLEFT:
                                    g.FillRectangle(borderBrush, new Rectangle(borderRect.Left, borderRect.Top, 1, borderRect.Height));
                                    borderRect.X += 1;
                                    borderRect.Width = 1;
                                    break;
                                case NativeWindowMethods.HTRIGHT:
                                    g.FillRectangle(borderBrush, new Rectangle(borderRect.Right - 1, borderRect.Top, 1, borderRect.Height));
                                    borderRect.Offset(borderRect.Width - 2, 0);
                                    borderRect.Width = 1;
                                    break;
                                case NativeWindowMethods.HTBOTTOM:
                                    g.FillRectangle(borderBrush, new Rectangle(borderRect.Left, borderRect.Bottom - 1, borderRect.Width, 1));
                                    borderRect.Offset(0, borderRect.Height - 2);
                                    borderRect.Height = 1;
                                    break;

                            }
                            using (Brush borderBrush2 = drawParams.CreateSolidBrush(appearance.BorderColor2))
                            {
                                g.FillRectangle(borderBrush2, borderRect);
                            }
                        }

                    }
                    break; 
            }
        }


        /// <summary>
        /// Draws the themed border for the UIElement.
        /// </summary>		
        /// <param name="drawParams">Provides useful arguments for drawing such as graphics object and clipping rectangle.</param>
        /// <returns>True if the UIElement was successfully drawn as themed, otherwise false.</returns>
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            IToolbarsManager mgr = this.statusBar.ToolbarsManager;
            if (null == mgr)
                return base.DrawTheme(ref drawParams);

            if (mgr.ToolbarFormBorderStyle != ToolbarFormBorderStyle.WindowsXP)
                return base.DrawTheme(ref drawParams);

            bool fActive = mgr.IsFormActive;

            Rectangle rect = this.Rect;

            ThemedWindow.FramePart part = ThemedWindow.FramePart.Left;

            switch (hitTestCode)
            {
                case NativeWindowMethods.HTTOP:
                case NativeWindowMethods.HTTOPLEFT:
                case NativeWindowMethods.HTTOPRIGHT:
                case NativeWindowMethods.HTBOTTOMLEFT:
                case NativeWindowMethods.HTBOTTOMRIGHT:
                    return true;
                case NativeWindowMethods.HTBOTTOM:
                    part = ThemedWindow.FramePart.Bottom;
                    break;
                case NativeWindowMethods.HTLEFT:
                    part = ThemedWindow.FramePart.Left;
                    break;
                case NativeWindowMethods.HTRIGHT:
                    part = ThemedWindow.FramePart.Right;
                    break;
            }			
			
            XPThemes.Window.DrawWindowFrame(false, part, fActive, ref drawParams, rect, drawParams.InvalidRect);
            return true;
        }

        /// <summary>
        /// Returns a value that corresponds to the element at the specified point.
        /// </summary>
        /// <param name="point">The mouse location</param>
        /// <returns>A hit test code</returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override int GetNonClientHitTestCode(Point point)
        {
            UltraStatusBar statusBar = this.StatusBar;

            if (null != statusBar && statusBar.IsFormRounded && this.Contains(point))
                return this.hitTestCode;

            return NativeWindowMethods.HTCLIENT;
        }


        /// <summary>
        /// Initializes an AppearanceData object.
        /// </summary>
        /// <param name="appearance">The appearance to initialize</param>
        /// <param name="requestedProps">Specifies which properties should be initialized and left unchanged</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            appearance.BackColorAlpha = Alpha.UseAlphaLevel;
            appearance.ImageAlpha = Alpha.UseAlphaLevel;
            requestedProps &= ~(AppearancePropFlags.ForeColor | AppearancePropFlags.BackColor);
            requestedProps &= ~AppearancePropFlags.Image;

            // The border appearance props are resolved here instead of in overridden BorderColor properties.
            if (null == statusBar.ToolbarsManager)
                appearance.BorderAlpha = Alpha.Transparent;
            else
                statusBar.ToolbarsManager.ResolveFormBorderAppearance(ref appearance, ref requestedProps);

        }

        /// <summary>
        /// Called when the mouse is down.
        /// </summary>
        /// <param name="e">Information for the mouse event</param>
        /// <param name="adjustableArea">True if the event occurred in the resizable area</param>
        /// <param name="captureMouseForElement">The UIElement to give mouse capture to</param>
        /// <returns>True to allow the base implementation to execute, false to cancel</returns>
        protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            if (this.ResizeForm(e))
            {
                return true;
            }

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }


        /// <summary>
        /// Returns true if this element is one of the corners.
        /// </summary>
        private bool IsCorner
        {
            get
            {
                switch (hitTestCode)
                {
                    case NativeWindowMethods.HTBOTTOMRIGHT:
                    case NativeWindowMethods.HTBOTTOMLEFT:
                    case NativeWindowMethods.HTTOPLEFT:
                    case NativeWindowMethods.HTTOPRIGHT:
                        return true;
                    default:
                        return false;
                }
            }
        }


        internal UltraStatusBar StatusBar
        {
            get
            {
                return this.Control as UltraStatusBar;
            }
        }


        private Rectangle AdjustRectInner(Rectangle rect)
        {
            switch (hitTestCode)
            {
                case NativeWindowMethods.HTLEFT:
                    return new Rectangle(rect.X + 1, rect.Y, 1, rect.Height);
                case NativeWindowMethods.HTRIGHT:
                    return new Rectangle(rect.Left - 1, rect.Y, 1, rect.Height);
                case NativeWindowMethods.HTBOTTOM:
                    return new Rectangle(rect.X, rect.Top - 1, rect.Width, 1);
                
                // unchanged
                default: return rect;
            }
        } 

        private bool ResizeForm(MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.None)
                return false;

            UltraStatusBar statusBar = this.StatusBar;
            if (null == statusBar)
                return false;

            if (false == statusBar.CanResizeContainer())
                return false;

            Control ctrl = this.Control.Parent;

            // Disable capturing here since window could have mouse capture even when we are over a background element.
            this.Control.Capture = false;

            // Use the current cursor in case it changed since the last OnMouseHover.
            Cursor.Current = this.Cursor;

            IntPtr errorCode = NativeWindowMethods.StartContainerResize(ctrl, this.hitTestCode);


            return (IntPtr.Zero == errorCode);
        }
       
    }
}
