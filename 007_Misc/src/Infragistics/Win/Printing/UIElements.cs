using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.Printing
{
    /// <summary>
    /// Draws the numbers/markers on the rulers.
    /// </summary>
    public class PreviewPageRulerUIElement : UIElement
    {
        /// <summary>
        /// Initializes a new <see cref="PreviewPageRulerUIElement"/>
        /// </summary>
        /// <param name="parent">The parent <see cref="UIElement"/>.</param>
        public PreviewPageRulerUIElement(PreviewRulerAreaUIElement parent)
            : base(parent)
        {
        }

        private UltraPrintPreviewControlBase PreviewControl
        {
            [DebuggerStepThrough]
            get { return this.Control as UltraPrintPreviewControlBase; }
        }

        /// <summary>
        /// Resolves the element appearance.
        /// </summary>
        /// <param name="appearance">The appearance object that should be populated with the resolved property values</param>
        /// <param name="requestedProps">Structure identifing property requests.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // resolve the appearance
            UltraPrintPreviewControl printControl = this.PreviewControl as UltraPrintPreviewControl;
            if (printControl != null)
                printControl.ResolveRulerAppearance(ref appearance, ref requestedProps);

            base.InitAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Draws the element.
        /// </summary>
        /// <param name="drawParams">The parameters used to draw the element.</param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            UltraPrintPreviewControlBase preview = drawParams.ControlElement.Control as UltraPrintPreviewControlBase;

            if (preview == null)
                return;

            bool isHorizontal = !((PreviewRulerAreaUIElement)this.Parent).IsVertical;

            preview.Metrics.GetMarginExtent(isHorizontal, true);
            preview.Metrics.GetMarginExtent(isHorizontal, false);
            preview.Metrics.GetVisiblePageExtent(isHorizontal);

            Color borderColor = drawParams.AppearanceData.BorderColor;
            if (borderColor.IsEmpty)
                borderColor = Color.Black;

            RectangleF rectInsideBorders = (RectangleF)this.RectInsideBorders;
            RectangleF rectInsideBordersIntersectedWithInvalidRect = RectangleF.Intersect(
                rectInsideBorders, drawParams.InvalidRect );

            Graphics graphics = drawParams.Graphics;
            Font font = drawParams.Font;
            SolidBrush brush = Utilities.CreateSolidBrush(borderColor);

            int markersCount = preview.Metrics.GetRulerPageExtentInHundredthsOfAnInch( isHorizontal );

            // Make the method robust against font issues like this.
            if (markersCount <= 0)
                return;

            // Get the marker info.
            // 
            RulerInfo markers = preview.Metrics.RulerInfo;
            if ( markers.IsTextSizeCalculated )
                markers.CalculateTextSizes( font, graphics );

            Region oldClip = graphics.Clip;

            RulerTextMarker[] textMarkers = isHorizontal
                ? markers.TextMarkersHorz : markers.TextMarkersVert;
            RulerLineMarker lineMarkerInfo = markers.GetLineMarkerInfo( isHorizontal );

            float sx = rectInsideBorders.X;
            float sy = rectInsideBorders.Y;

            if ( isHorizontal )
            {
                sx += lineMarkerInfo.SingleMarkerExtent;
                sy += rectInsideBorders.Height / 2;
            }
            else
            {
                sy += lineMarkerInfo.SingleMarkerExtent;
                sx += rectInsideBorders.Width / 2;
            }

            // Draw the markers first

            StringFormat stringFormat = StringFormat.GenericDefault;
            stringFormat.FormatFlags &= ~StringFormatFlags.FitBlackBox;
            stringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoClip;

            int charRangesLength = 0;
            int decimated = 0;

            // Now figure out the decimator for the text markers
            bool tryAgain;

            do
            {
                tryAgain = true;
                decimated++;

                for ( int t = 0; t < textMarkers.Length; t++ )
                {
                    if ( (t + 1) % decimated != 0 )
                        continue;

                    float markerWidth = textMarkers[t].TextSize.Width;
                    if ( markerWidth > lineMarkerInfo.SingleMarkerExtent * decimated + 3 )
                    {
                        tryAgain = false;
                        break;
                    }
                }
            } while ( ! tryAgain );

            try
            {
                for ( int t = 0; t < textMarkers.Length; t++ )
                {
                    if ( (t + 1) % decimated == 0 )
                    {
                        SizeF textSize = textMarkers[t].TextSize;
                        float textWidth = textSize.Width;
                        float textHeight = textMarkers[t].TextSize.Height;
                        float textLeft = sx - textWidth / 2;
                        float textTop = sy - textHeight / 2;
                        String text = textMarkers[t].Text;

                        RectangleF textRect = new RectangleF( textLeft, textTop, textWidth, textHeight );
                        RectangleF transformedTextRect = isHorizontal ?
                            textRect
                            // Swap the height and width of the rectangle if it's vertical because
                            // the rect will be rotated later on.
                            : new RectangleF( sx - textHeight / 2, sy - textWidth / 2,
                                textHeight, textWidth );

                        if ( rectInsideBorders.Contains( transformedTextRect )
                            && rectInsideBordersIntersectedWithInvalidRect.IntersectsWith( transformedTextRect ) )
                        {
                            Matrix origTran = isHorizontal ? null : graphics.Transform;
                            Matrix tran = isHorizontal ? null : graphics.Transform;
                            if ( ! isHorizontal )
                            {
                                tran.RotateAt( 270, new PointF( textLeft + textWidth / 2, 
                                    textTop + textHeight / 2 ), MatrixOrder.Prepend );
                                graphics.Transform = tran;
                            }

                            DrawUtility.DrawString( graphics, text, font, brush, textLeft, textTop,
                                DrawUtility.GetGdiDrawStringFlags( this ) );

                            if ( text.Length != charRangesLength )
                            {
                                stringFormat.SetMeasurableCharacterRanges( new CharacterRange[] { new CharacterRange( 0, text.Length ) } );
                                charRangesLength = text.Length;
                            }

                            Region[] regs = graphics.MeasureCharacterRanges(text, font, textRect, stringFormat);

                            foreach ( Region reg in regs )
                            {
                                graphics.ExcludeClip(reg);

                                reg.Dispose();
                            }

                            if ( origTran != null )
                            {
                                graphics.Transform = origTran;
                                origTran.Dispose();
                            }

                            if ( tran != null )
                                tran.Dispose();
                        }
                    }

                    if ( isHorizontal )
                        sx += lineMarkerInfo.SingleMarkerExtent;
                    else
                        sy += lineMarkerInfo.SingleMarkerExtent;
                }
            }
            finally
            {
                if ( stringFormat != null )
                    stringFormat.Dispose();
            }

			// Now draw the lines
			int charMarkersCount = markers.GetMarkersCount( isHorizontal
				, markersCount
				);

			PointF start		= new PointF(rectInsideBorders.X, rectInsideBorders.Y );
			PointF end			= isHorizontal ? new PointF(start.X, rectInsideBorders.Bottom)
				:new PointF(rectInsideBorders.Right, start.Y);

			float singleMarkerSpace = lineMarkerInfo.SingleMarkerExtent
				/ lineMarkerInfo.Lines.Length;

			Pen longLinePen		= Pens.Black;
			Pen shortLinePen	= Pens.Black;
			float longLineExtend   =( isHorizontal
				? rectInsideBorders.Height
				: rectInsideBorders.Width ) - 4;

			float shortLineExtend =( isHorizontal
				? rectInsideBorders.Height
				: rectInsideBorders.Width ) - 2;

			longLineExtend		/= 2;
			shortLineExtend		/= 2;

			if ( singleMarkerSpace > 3 )
			{
				for ( int c = 0; c < charMarkersCount; c++ )
				{
					PointF curStart = start;
					PointF curEnd   = end;

					if ( isHorizontal )
						curStart.X = curEnd.X = start.X + c * lineMarkerInfo.SingleMarkerExtent;
					else
						curStart.Y = curEnd.Y = start.Y + c * lineMarkerInfo.SingleMarkerExtent;

					for ( int l = 0; l < lineMarkerInfo.Lines.Length; l++ )
					{
						bool longLine = lineMarkerInfo.Lines[l];
						float extend = longLine ? longLineExtend : shortLineExtend;

						if ( isHorizontal )
						{
							curStart.X = curEnd.X = curStart.X + singleMarkerSpace;
							curStart.Y = start.Y + extend;
							curEnd.Y   = end.Y - extend;
						}
						else
						{
							curStart.Y = curEnd.Y = curStart.Y + singleMarkerSpace;
							curStart.X = start.X + extend;
							curEnd.X   = end.X - extend;
						}

						if ( rectInsideBordersIntersectedWithInvalidRect.Contains(
							RectangleF.FromLTRB( curStart.X, curStart.Y, curEnd.X, curEnd.Y ) ) )
							graphics.DrawLine( longLine ? longLinePen : shortLinePen,
								curStart.X, curStart.Y, curEnd.X, curEnd.Y );
					} // for ( int l = ...
				} // for ( int c = ...
			}

			if (brush != null)
				brush.Dispose();

			if (oldClip != null)
			{
				// restore the original clip
				graphics.Clip = oldClip;
				oldClip.Dispose();
			}
        }

        /// <summary>
        /// Indicates whether an element should be clipped so that its descendants will not paint outside its bounds.
        /// </summary>
        protected override bool ClipSelf
        {
            get { return true; }
        }

        /// <summary>
        /// Returns the <see cref="Region"/> for this <see cref="UIElement"/> (null if using rectangular clipping).
        /// </summary>
		public override Region Region
        {
			get
			{
				return new Region( this.ClipRect );
			}
        }

        /// <summary>
        /// Returns the <b>UIRole</b> to be used by this element's <see cref="Infragistics.Win.AppStyling.IUIElementDrawFilter"/>
        /// </summary>
        /// <remarks>
        /// <p class="body">The element's ui role, if any, will always take precedence over the String property below.</p>
        /// <p class="body">The UIRole is also used by the element to determine how to resolve properties and draw UI at run-time.</p>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.AppStyling.UIRole"/>
        /// <seealso cref="AppStylingUsage"/>
        /// <seealso cref="AppStylingMap"/>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get { return Infragistics.Win.Misc.StyleUtils.GetRole(this.PreviewControl, Infragistics.Win.Misc.StyleUtils.Role.PrintPreviewRuler); }
        }
    }

    /// <summary>
    /// Draws the shadow of a page of the preview.
    /// </summary>
    public class PreviewPageShadowUIElement : UIElement
    {
        /// <summary>
        /// Initializes a new <see cref="PreviewPageShadowUIElement"/>
        /// </summary>
        /// <param name="parent">The parent <see cref="UIElement"/>.</param>
        public PreviewPageShadowUIElement(PreviewPageFrameUIElement parent)
            : base(parent)
        {
        }

        private UltraPrintPreviewControlBase PreviewControl
        {
            get { return this.Control as UltraPrintPreviewControlBase; }
        }

        /// <summary>
        /// Resolves the element appearance.
        /// </summary>
        /// <param name="appearance">The appearance object that should be populated with the resolved property values</param>
        /// <param name="requestedProps">Structure identifing property requests.</param>
        protected override void InitAppearance
            (ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // App Styling
            //
            UltraPrintPreviewControlBase ctrl = this.PreviewControl;
            Infragistics.Win.AppStyling.ResolutionOrderInfo roi = Infragistics.Win.Misc.StyleUtils.GetResolutionOrder( ctrl );
            Infragistics.Win.AppStyling.UIRole role = this.UIRole;
            if ( ( roi.UseStyleBefore || roi.UseStyleAfter ) && null != role )
                role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

            if (Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BackColor ) )
            {
                appearance.BackColor = Color.Black;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            base.InitAppearance( ref appearance, ref requestedProps );
        }

        /// <summary>
        /// Returns the <b>UIRole</b> to be used by this element's <see cref="Infragistics.Win.AppStyling.IUIElementDrawFilter"/>
        /// </summary>
        /// <remarks>
        /// <p class="body">The element's ui role, if any, will always take precedence over the String property below.</p>
        /// <p class="body">The UIRole is also used by the element to determine how to resolve properties and draw UI at run-time.</p>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.AppStyling.UIRole"/>
        /// <seealso cref="AppStylingUsage"/>
        /// <seealso cref="AppStylingMap"/>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get { return Infragistics.Win.Misc.StyleUtils.GetRole(this.PreviewControl, Infragistics.Win.Misc.StyleUtils.Role.PrintPreviewPageShadow); }
        }
    }

    /// <summary>
    /// Draws a page of the preview.
    /// </summary>
    public class PreviewPageUIElement : UIElement
    {
        private UltraPreviewPageInfo page;
        private PreviewPageViewBoxUIElement viewBoxElement;

        /// <summary>
        /// Initializes a new <see cref="PreviewPageUIElement"/>
        /// </summary>
        /// <param name="parent">The parent <see cref="UIElement"/>.</param>
        /// <param name="page">Preview page.</param>
        public PreviewPageUIElement(PreviewPageFrameUIElement parent, UltraPreviewPageInfo page)
            : base(parent)
        {
            this.Initialize(page);
        }

        /// <summary>
        /// Returns the <see cref="UltraPreviewPageInfo"/> associated with this element.
        /// </summary>
        public UltraPreviewPageInfo Page
        {
            [DebuggerStepThrough]
            get { return this.page; }
        }

        /// <summary>
        /// Returns the <see cref="UltraPrintPreviewControlBase"/> associated with this element.
        /// </summary>
        private UltraPrintPreviewControlBase PreviewControl
        {
            [DebuggerStepThrough]
            get { return this.Control as UltraPrintPreviewControlBase; }
        }

        /// <summary>
        /// Returns the rectangle of the <b>PageMargins</b> of this page in the display.
        /// </summary>
        private Rectangle MarginBounds
        {
            get
            {
                UltraPrintPreviewControlBase preview = this.PreviewControl;
                UltraPreviewPageInfo page = this.Page;

                if (page == null || preview == null)
                    return Rectangle.Empty;

                RectangleF marginBounds = page.MarginBounds;

                marginBounds = preview.Metrics.ConvertToDisplaySize( marginBounds, (float)preview.Metrics.VisibleZoom );

                Rectangle rectInsideBorders = new Rectangle( 
                    (int)Infragistics.Win.Misc.Utilities.Round( marginBounds.Left, false ), 
                    (int)Infragistics.Win.Misc.Utilities.Round( marginBounds.Top, false ), 
                    (int)Infragistics.Win.Misc.Utilities.Round( marginBounds.Width, false ), 
                    (int)Infragistics.Win.Misc.Utilities.Round( marginBounds.Height, false ) );
                rectInsideBorders.Offset( this.RectInsideBorders.Location );
                return rectInsideBorders;
            }
        }

        internal PreviewPageViewBoxUIElement ViewBoxElement
        {
            get
            {
                if (viewBoxElement == null)
                    viewBoxElement = new PreviewPageViewBoxUIElement(this);
                return viewBoxElement;
            }
        }

        internal void Initialize(UltraPreviewPageInfo page)
        {
            this.page = page;
            this.PrimaryContext = page;
        }

        [Conditional("PRINT_MARGIN_OUTLINE")]
        private void DrawMarginOutline(Graphics g)
        {
            Rectangle rc = this.MarginBounds;

            ControlPaint.DrawFocusRectangle(g, rc, Color.Blue, Color.Red);
        }

        /// <summary>
        /// Returns or sets the border style for the element.
        /// </summary>
        /// <value>Default is UIElementBorderStyle.Solid.</value>
		public override UIElementBorderStyle BorderStyle
        {
			get { return this.PreviewControl.PageBorderStyleResolved; }
			set
			{
				throw new NotSupportedException( );
			}
        }

        /// <summary>
        /// Resolves the element appearance.
        /// </summary>
        /// <param name="appearance">The appearance object that should be populated with the resolved property values</param>
        /// <param name="requestedProps">Structure identifing property requests.</param>
        /// <remarks>
        /// This is one of the three main methods (GetPosition, InitAppearance, PositionChildElements) 
        /// that an element must implement for it to be visible in the UI. Here the element needs to initialize 
        /// the AppearanceData class that contains the resolved appearance for this element as well as all 
        /// the flags (appropriate AppearancePropFlags value) to indicate which properties the caller is interested in. 
        /// This flags will be then set to AppearancePropFlag.Resolved by an element if it was able to resolve the 
        /// property. The elements has the information about all the properties that have been resolved the 
        /// requestedProps flags passed in from the caller so that caller knows about when to not resolve a property 
        /// pass thru, which by the way increases performance and memory usage. For performance reason make 
        /// sure that you check to make sure that the property is being requested before actually resolving them. 
        /// This improves performance and reduces the memory footprint. Typically element merges the properties by 
        /// calling ResolveAppearance on the role of the element its parent element. Before doing so it checks to 
        /// see if the appearance properties that it's trying to resolve have already been resolved and if so it avoids 
        /// doing them all over again.
        /// </remarks>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // resolve the appearance
            this.PreviewControl.ResolvePageAppearance(Page, ref appearance, ref requestedProps);

            base.InitAppearance(ref appearance, ref requestedProps);
        }


        /// <summary>
        /// Draws the page image as the background of the element.
        /// </summary>
        /// <param name="drawParams">structure used to hold the various parameters passed between UI elements while drawing</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            base.DrawImageBackground(ref drawParams);

            AppearanceData appData = new AppearanceData();

            appData.ImageBackground = this.Page.Image;

            DrawUtility.DrawImageBackground(
                               drawParams.Graphics,
                               ref appData,
                               drawParams.AlphaBlendMode,
                               drawParams.InvalidRect,
                               this,
                               null);
        }

        /// <summary>
        /// Positions the child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            ((System.Collections.ArrayList)ChildElements).Clear();

            Rectangle bounds = this.RectInsideBorders;

            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;

            UltraPrintPreviewControlBase preview = this.PreviewControl;
            if (preview == null || preview.PageCount == 0)
                return;
            Rectangle viewBox = preview.Metrics.GetViewBoxRect(this.Page, this);
            if (viewBox.Width <= 0 || viewBox.Height <= 0)
            {
                if (((IUltraControlElement)preview).MainUIElement.ElementWithMouseCapture == ViewBoxElement)
                    viewBox = Rectangle.Empty;
                else
                    return;
            }

            if ( !viewBox.IsEmpty )
                viewBox.Inflate( 2, 2 );

            this.ViewBoxElement.Rect = viewBox;
            this.ChildElements.Add(this.ViewBoxElement);
        }

        /// <summary>
        /// Indicates whether the child elements are clipped.
        /// </summary>
        protected override bool ClipChildren { get { return true; } }

        /// <summary>
        /// Returns the rectangle to be used as the clip rectangle when clipping child elements.
        /// </summary>
        protected override Rectangle ClipRectChildren
        {
            get { return this.Rect; }
        }

        /// <summary>
        /// Called when the left mouse button is pressed.
        /// </summary>
        protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            UltraPrintPreviewControlBase preview = this.PreviewControl;
            if (preview == null)
                return false;

            if (e.Button == MouseButtons.Left && preview.Metrics.ProcessPageMouseDown(this, e, ref captureMouseForElement))
                return true;

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        /// <summary>
        /// Called when a mouse button is released.
        /// </summary>
        protected override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            UltraPrintPreviewControlBase preview = this.PreviewControl;
            if (preview == null)
                return false;

            return base.OnMouseUp(e);
        }

        /// <summary>
        /// Indicates whether this element supports accessibility. Default implementation returns <b>false</b>.
        /// </summary>
        public override bool IsAccessibleElement
        {
            get { return true; }
        }

        /// <summary>
        /// Used to obtain the associated AccessibleObject for this UIElement
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            get { return this.PreviewControl.Metrics.GetPageAccessibleObject(this.Page.PageNumber - 1); }
        }

        /// <summary>
        /// Returns the context of the specified type
        /// </summary>
        /// <param name="type">The type of context to return</param>
        /// <param name="checkParentElementContexts">Flag to indicate if parents are checked for context</param>
        /// <returns>The context of the requested type</returns>
        public override object GetContext(Type type, bool checkParentElementContexts)
        {
            if (type == typeof(int))
                return this.Page.PageNumber;

            return base.GetContext(type, checkParentElementContexts);
        }

        /// <summary>
        /// Returns the <b>UIRole</b> to be used by this element's <see cref="Infragistics.Win.AppStyling.IUIElementDrawFilter"/>
        /// </summary>
        /// <remarks>
        /// <p class="body">The element's ui role, if any, will always take precedence over the String property below.</p>
        /// <p class="body">The UIRole is also used by the element to determine how to resolve properties and draw UI at run-time.</p>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.AppStyling.UIRole"/>
        /// <seealso cref="AppStylingUsage"/>
        /// <seealso cref="AppStylingMap"/>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get { return Infragistics.Win.Misc.StyleUtils.GetRole(this.PreviewControl, Infragistics.Win.Misc.StyleUtils.Role.PrintPreviewPage); }
        }

    }

    /// <summary>
    /// Draws a viewbox of the preview.
    /// </summary>
    public class PreviewPageViewBoxUIElement : AdjustableUIElement
    {

        private bool viewBeingRepositioned;
        private Point mouseDownLocation;
        private int mouseDownScrollValueX, mouseDownScrollValueY;
        private Rectangle mouseDownInsideBorderRect;
        private Point lastMousePoint;
        private ScrollRange mouseDownPreviewScrollRange;

        /// <summary>
        /// Initializes a new <see cref="PreviewPageViewBoxUIElement"/>
        /// </summary>
        /// <param name="parent">The parent <see cref="UIElement"/>.</param>
        public PreviewPageViewBoxUIElement(PreviewPageUIElement parent)
            : base(parent, true, true)
        {
        }

        private UltraPrintPreviewControlBase PreviewControl
        {
            [DebuggerStepThrough]
            get { return this.Control as UltraPrintPreviewControlBase; }
        }

        private UltraPreviewPageInfo Page
        {
            [DebuggerStepThrough]
            get { return ((PreviewPageUIElement)this.Parent).Page; }
        }

        /// <summary>
        /// Returns or sets the border style for the element.
        /// </summary>
        /// <value>Default is UIElementBorderStyle.Solid.</value>
		public override UIElementBorderStyle BorderStyle
        {
			get { return this.PreviewControl.PageViewBoxBorderStyleResolved; }
			set
			{
				throw new NotSupportedException( );
			}
        }

        /// <summary>
        /// Resolves the element appearance.
        /// </summary>
        /// <param name="appearance">The appearance object that should be populated with the resolved property values</param>
        /// <param name="requestedProps">Structure identifing property requests.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // resolve the appearance
            UltraPrintPreviewThumbnail thumbNail = this.PreviewControl as UltraPrintPreviewThumbnail;
            if (thumbNail != null)
                thumbNail.ResolveViewBoxAppearance(ref appearance, ref requestedProps);

            if (Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.Cursor))
            {
                if (this.viewBeingRepositioned)
                {
                    appearance.Cursor = this.PreviewControl.GetCursor(CursorType.HandClosed);
                }
                else
                {
                    // Set the cursor to move if user can move the viewbox.
                    // 
                    ViewBoxDragMode viewBoxDragMode = null == thumbNail
                        ? ViewBoxDragMode.None
                        : thumbNail.ViewBoxDragModeResolved;
                    if ( ViewBoxDragMode.Free == viewBoxDragMode
                         || ( ViewBoxDragMode.RestrictWithinPage == viewBoxDragMode
                              && Rectangle.Intersect( this.RectInsideBorders, this.Parent.RectInsideBorders ) != this.Parent.RectInsideBorders ) )
                        appearance.Cursor = this.PreviewControl.GetCursor( CursorType.HandOpen );
                }

                if ( appearance.Cursor != null )
                    requestedProps &= ~AppearancePropFlags.Cursor;
            }

            base.InitAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Returns the client rect area of the element, which is usually reduced to account for borders and padding.
        /// </summary>
		public override Rectangle RectInsideBorders
        {
            get
            {
                Rectangle rect = this.Rect;
                rect.Inflate( -2, -2 );
                return rect;
            }
        }

        /// <summary>
        /// Draws the element's border.
        /// </summary>
        /// <param name="drawParams">Structure consisting of parameters used to draw elements.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            base.DrawBorders(ref drawParams);

            drawParams.DrawBorders( this.BorderStyle, this.BorderSides,
                Rectangle.Inflate( this.Rect, -1, -1 ) );
        }

        /// <summary>
        /// Indicates whether a left/right adjustment can occur from the left border. This indicates whether the pointer that is displayed when the mouse is over the element changes to one of the adjustment pointers.
        /// </summary>
        protected override bool SupportsLeftRightAdjustmentsFromLeftBorder
        {
            get { return true; }
        }

        /// <summary>
        /// Indicates whether an up/down adjustment can occur from the top border. This indicates whether the pointer that is displayed when the mouse is over the element changes to one of the adjustment pointers.
        /// </summary>
        protected override bool SupportsUpDownAdjustmentsFromTopBorder
        {
            get { return true; }
        }

        /// <summary>
        /// Indicates whether the element should have an Adjustment bar shown while sizing.
        /// This is also used to keep the control from being updated while the user is dragging 
        /// the element during a resize operation.
        /// </summary>
        protected override bool DrawAdjustmentBarWhileSizing { get { return false; } }

        /// <summary>
        /// Indicates whether the element can be adjusted.
        /// </summary>
        public override bool Adjustable { get { return false; } }

        /// <summary>
        /// Called when the left mouse button is pressed.
        /// </summary>
        /// <param name="e">The mouse event information</param>
        /// <param name="adjustableArea">True if the element is in an adjustable resize area</param>
        /// <param name="captureMouseForElement">An element that the mouse will be captured for. When the parameter is set on a MouseDown event then all further Mouse events will be forwarded to that element until the first MouseUp event.</param>
        protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            if (InternalProcessMouseDown(e, adjustableArea, ref captureMouseForElement))
                return true;

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        /// <summary>
        /// Called when the mouse is moved.
        /// </summary>
        /// <param name="e">The mouse event argument</param>
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            if ( this.viewBeingRepositioned && 
                 this.lastMousePoint != new Point( e.X, e.Y ) )
            {
                Rectangle pageRect = Parent.RectInsideBorders;
                Rectangle viewboxRect = this.mouseDownInsideBorderRect;
                Rectangle newRect = viewboxRect;
                
                int deltaX = e.X - mouseDownLocation.X, deltaY = e.Y - mouseDownLocation.Y;
                this.lastMousePoint = new Point( e.X, e.Y );

                newRect.Offset( deltaX, deltaY );

                // If the viewbox rectangle ( RectInsideBorders ) is outside the page rect
                // ( Parent.RectInsideBorders ) then modify the delta so the viewbox rect
                // doesn't go outside the page rect.
                // 
                ControlUIElementBase controlElm = this.ControlElement;
                UltraPrintPreviewThumbnail ctrl = ((UIElement)controlElm).Control as UltraPrintPreviewThumbnail;
                bool setDeltaInsideValues = ctrl.ViewBoxDragModeResolved == ViewBoxDragMode.RestrictWithinPage;
                if ( setDeltaInsideValues )
                {
                    if ( newRect.Right > pageRect.Right )
                        newRect.X -= ( newRect.Right - pageRect.Right );
                    else if ( newRect.Left < pageRect.Left )
                        newRect.X -= ( newRect.Left - pageRect.Left );

                    if ( newRect.Bottom > pageRect.Bottom )
                        newRect.Y -= ( newRect.Bottom - pageRect.Bottom );
                    else if ( newRect.Top < pageRect.Top )
                        newRect.Y -= ( newRect.Top - pageRect.Top );
                }

                if ( ctrl.Metrics.ScrollPreviewControl( Page, 
                    newRect.Left - viewboxRect.Left, newRect.Top - viewboxRect.Top,
                    mouseDownScrollValueX, mouseDownScrollValueY, setDeltaInsideValues,
                    this.mouseDownPreviewScrollRange ) )
                {
                    // Dirty the child elements now that the view box's position has changed.
                    // This will cause the child elements to be repositioned.
                    //
                    controlElm.DirtyChildElements( false );

                    // Invalidate the rect before updating so we get the immediate visual feedback.
                    // 
                    controlElm.Control.Invalidate( this.Parent.Rect );
                    controlElm.Control.Update( );
                }
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Called when a mouse button is released.
        /// </summary>
        /// <param name="e">The mouse event information</param>
        protected override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            if (this.viewBeingRepositioned)
            {
                // Add to the navigation history if the view was dragged.
                //
                UltraPrintPreviewThumbnail tnCtrl = ((UIElement)this.ControlElement).Control as UltraPrintPreviewThumbnail;
                if ( null != tnCtrl && null != tnCtrl.PreviewControl )
                {
                    if ( this.mouseDownScrollValueX != tnCtrl.PreviewControl.Metrics.HorizontalScrollInfo.Value
                            || this.mouseDownScrollValueY != tnCtrl.PreviewControl.Metrics.VerticalScrollInfo.Value )
                    {
                        tnCtrl.PreviewControl.Metrics.AddToViewHistory( );
                    }
                }

                if ( null != tnCtrl )
                    tnCtrl.EnsureCurrentPreviewPageIsInView( );

                OnRepositionEnded();
            }

            return base.OnMouseUp(e);
        }

        /// <summary>
        /// Called when mouse capture is about to be released because something internally called ReleaseMouseCapture. Overridden to add cleanup when mouse capture is aborted.
        /// </summary>
        protected override void OnCaptureAborted()
        {
            if (this.viewBeingRepositioned)
                this.OnRepositionEnded();

            base.OnCaptureAborted();
        }

        /// <summary>
        /// Indicates whether a mouse capture should be canceled when the user hits escape. Default implemntation returns true. Derived elements can override this default behavior.
        /// </summary>
        public override bool CancelCaptureOnEscape
        {
            get
            {
                if (this.viewBeingRepositioned)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Returns the <b>UIRole</b> to be used by this element's <see cref="Infragistics.Win.AppStyling.IUIElementDrawFilter"/>
        /// </summary>
        /// <remarks>
        /// <p class="body">The element's ui role, if any, will always take precedence over the String property below.</p>
        /// <p class="body">The UIRole is also used by the element to determine how to resolve properties and draw UI at run-time.</p>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.AppStyling.UIRole"/>
        /// <seealso cref="AppStylingUsage"/>
        /// <seealso cref="AppStylingMap"/>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get { return Infragistics.Win.Misc.StyleUtils.GetRole(this.PreviewControl, Infragistics.Win.Misc.StyleUtils.Role.PrintPreviewPageViewBox); }
        }

        internal bool InternalProcessMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            if (!adjustableArea && e.Button == MouseButtons.Left)
            {
                ControlUIElementBase controlElm = this.ControlElement;

                if ( controlElm != null && controlElm.Control is UltraPrintPreviewThumbnail )
                {
                    UltraPrintPreviewThumbnail ctrl = controlElm.Control as UltraPrintPreviewThumbnail;

                    ViewBoxDragMode viewBoxDragMode = null == ctrl
                        ? ViewBoxDragMode.None 
                        : ctrl.ViewBoxDragModeResolved;

                    // Also check to make sure the thumbnail and/or the preview control are valid.
                    // 
                    if ( null != ctrl.PreviewControl )
                    {
                        if ( ViewBoxDragMode.Free == viewBoxDragMode
                             || ( ViewBoxDragMode.RestrictWithinPage == viewBoxDragMode
                                && Rectangle.Intersect( this.RectInsideBorders, this.Parent.RectInsideBorders ) != this.Parent.RectInsideBorders ) )
                        {
                            this.viewBeingRepositioned = true;
                            this.mouseDownLocation = new Point( e.X, e.Y );
                            this.lastMousePoint = this.mouseDownLocation;
                            controlElm.CaptureMouseForElement( this );
                            this.mouseDownScrollValueX = ctrl.PreviewControl.Metrics.HorizontalScrollInfo.Value;
                            this.mouseDownScrollValueY = ctrl.PreviewControl.Metrics.VerticalScrollInfo.Value;
                            this.mouseDownInsideBorderRect = RectInsideBorders;

                            PreviewPageUIElement page = this.GetAncestor( typeof( PreviewPageUIElement ) ) as PreviewPageUIElement;
                            if ( null != page )
                            {
                                this.mouseDownPreviewScrollRange = ctrl.PreviewControl.Metrics.CalculatePageScrollRange( page.Page );
                            }
                            else
                            {
                                this.mouseDownPreviewScrollRange = ScrollRange.Empty;
                            }
                        }
                    }
                   
                    // If we didn't capture the mouse for this element, which can happen in couple
                    // of circumstances, then reset our state and redraw the viewbox.
                    // 
                    if ( controlElm.ElementWithMouseCapture == this )
                    {
                        captureMouseForElement = this;

                        // Reset the cursor shape.
                        //
                        System.Windows.Forms.Cursor.Current = this.Cursor;
                    }
                    else
                    {
                        OnRepositionEnded( );
                    }
                }

                return true;
            }

            return false;
        }

        private void OnRepositionEnded()
        {
            this.viewBeingRepositioned = false;
            this.mouseDownLocation = Point.Empty;
            this.mouseDownInsideBorderRect = Rectangle.Empty;
            this.mouseDownScrollValueX = 0;
            this.mouseDownScrollValueY = 0;
            this.lastMousePoint = new Point( 0, 0 );

            // View box rendering is very optimized for dragging. We need to redraw the view box
            // only. Just invalidate the page area to ensure that we fully remove the view box
            // within the thumbnail control's area.
            //
            PreviewPageAreaUIElement ancestor = this.GetAncestor( typeof( PreviewPageAreaUIElement ) ) as PreviewPageAreaUIElement;
            if ( null != ancestor )
            {
				ancestor.DirtyChildElements( true );
            }
        }
    }

	/// <summary>
	/// Draws the area where the rulers intersect in the preview.
	/// </summary>
	public class PreviewRulerAreaIntersectionUIElement : UIElement
	{
		/// <summary>
		/// Initializes a new <see cref="PreviewRulerAreaIntersectionUIElement"/>
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/>.</param>
		public PreviewRulerAreaIntersectionUIElement( UltraPrintPreviewControlUIElement parent )
			: base( parent )
		{
			
		}

		/// <summary>
		/// Resolves the element appearance.
		/// </summary>
		/// <param name="appearance">The appearance object that should be populated with the resolved property values</param>
		/// <param name="requestedProps">Structure identifing property requests.</param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// resolve the appearance
			UltraPrintPreviewControl printControl = this.Control as UltraPrintPreviewControl;
			if ( printControl != null )
				printControl.ResolveRulerAreaAppearance( ref appearance, ref requestedProps, true );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
        /// Returns the <b>UIRole</b> to be used by this element's <see cref="Infragistics.Win.AppStyling.IUIElementDrawFilter"/>
        /// </summary>
        /// <remarks>
        /// <p class="body">The element's ui role, if any, will always take precedence over the String property below.</p>
        /// <p class="body">The UIRole is also used by the element to determine how to resolve properties and draw UI at run-time.</p>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.AppStyling.UIRole"/>
        /// <seealso cref="AppStylingUsage"/>
        /// <seealso cref="AppStylingMap"/>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
			get { return Infragistics.Win.Misc.StyleUtils.GetRole( this.Control as UltraControlBase, Infragistics.Win.Misc.StyleUtils.Role.PrintPreviewRulerAreaIntersection ); }
        }
	}

    /// <summary>
    /// Draws the area where one of the rulers are.
    /// </summary>
    public class PreviewRulerAreaUIElement : UIElement
    {
		private PreviewPageRulerUIElement currentPageRulerElement;
		private bool isVertical;

		/// <summary>
		/// Initializes a new <see cref="PreviewRulerAreaUIElement"/>
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/>.</param>
		/// <param name="isVertical">Whether ruler is vertical or horizontal.</param>
		public PreviewRulerAreaUIElement( UltraPrintPreviewControlUIElement parent, bool isVertical )
			: base( parent )
		{
			this.isVertical = isVertical;
		}

		private PreviewPageRulerUIElement CurrentPageRulerElement
        {
			get
			{
				if ( this.currentPageRulerElement == null )
					this.currentPageRulerElement = new PreviewPageRulerUIElement( this );

				return this.currentPageRulerElement;
			}
        }

		/// <summary>
		/// Returns whether ruler is vertical or horizontal.
		/// </summary>
		internal bool IsVertical
		{
			get { return this.isVertical; }
		}

		/// <summary>
		/// Returns the preview control.
		/// </summary>
		private UltraPrintPreviewControlBase PreviewControl
		{
			get { return this.Control as UltraPrintPreviewControlBase; }
		}
        
		/// <summary>
		/// Resolves the element appearance.
		/// </summary>
		/// <param name="appearance">The appearance object that should be populated with the resolved property values</param>
		/// <param name="requestedProps">Structure identifing property requests.</param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
			// resolve the appearance
			UltraPrintPreviewControl printControl = this.Control as UltraPrintPreviewControl;
			if ( printControl != null )
                printControl.ResolveRulerAreaAppearance( ref appearance, ref requestedProps, false );

            base.InitAppearance( ref appearance, ref requestedProps );
        }

		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			( (System.Collections.ArrayList)this.ChildElements ).Clear();

			Rectangle bounds = this.RectInsideBorders;

			if ( bounds.Width <= 0 || bounds.Height <= 0 )
				return;

			UltraPrintPreviewControlBase preview = this.PreviewControl;
			if ( preview == null || preview.PageCount == 0 )
				return;

			Rectangle rulerRect = preview.Metrics.GetCurrentPageRect( false );

			bool horizRuler = ! this.IsVertical;
			if ( horizRuler )
			{
				rulerRect.Y		= this.Rect.Y  + 3;
				rulerRect.Height= this.Rect.Height - 6;
			}
			else
			{
				rulerRect.X		= this.Rect.X  + 3;
				rulerRect.Width= this.Rect.Width - 6;
			}

			this.CurrentPageRulerElement.Rect = rulerRect;
			this.ChildElements.Add( this.CurrentPageRulerElement );
		}

		/// <summary>
        /// Returns the <b>UIRole</b> to be used by this element's <see cref="Infragistics.Win.AppStyling.IUIElementDrawFilter"/>
        /// </summary>
        /// <remarks>
        /// <p class="body">The element's ui role, if any, will always take precedence over the String property below.</p>
        /// <p class="body">The UIRole is also used by the element to determine how to resolve properties and draw UI at run-time.</p>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.AppStyling.UIRole"/>
        /// <seealso cref="AppStylingUsage"/>
        /// <seealso cref="AppStylingMap"/>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
			get { return Infragistics.Win.Misc.StyleUtils.GetRole( this.PreviewControl, Infragistics.Win.Misc.StyleUtils.Role.PrintPreviewRulerArea ); }
        }
    }
}
