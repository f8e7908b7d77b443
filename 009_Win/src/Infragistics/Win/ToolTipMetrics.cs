using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.Win;

namespace Infragistics.Win
{
    /// <summary>
    /// This class is used to provide information about how a 
    /// ToolTip is laid out and how it can draw itself.
    /// </summary>
    internal class ToolTipMetrics
    {
        #region Enums, Structs

        /// <summary>
        /// Represents the vertical alignment of the callout. If the 
        /// callout is not drawn then this value is <see cref="ToolTipMetrics.CalloutVAlign.None"/>
        /// </summary>
        internal enum CalloutVAlign
        {
            None = 0,
            Top = 1,
            Bottom = 2
        }

        /// <summary>
        /// This struct is used to encapsulate all of the
        /// information required to draw a ToolTip.
        /// </summary>
        internal struct DrawToolTipInfo
        {
            public bool isRegionShapeImage;
            public ToolTipDisplayStyle toolTipDisplayStyle;
            public Size size;
            public AppearanceData toolTipAppData;
            public GraphicsPath roundedRectGP;

            internal DrawToolTipInfo(
                bool isRegionShapeImage,
                ToolTipDisplayStyle toolTipDisplayStyle,
                Size size,
                ref AppearanceData toolTipAppData,
                GraphicsPath roundedRectGP)
            {
                this.isRegionShapeImage = isRegionShapeImage;
                this.toolTipDisplayStyle = toolTipDisplayStyle;
                this.size = size;
                this.toolTipAppData = toolTipAppData;
                this.roundedRectGP = roundedRectGP;
            }
        }

        #endregion //Enums, Structs

        #region Private Vars

        private ToolTip toolTip;
        private Size balloonSize = Size.Empty;
        private Point location = Point.Empty;
        private CalloutVAlign calloutVAlignment;
        private Point targetPoint = nullTargetPoint;

        internal static Point nullTargetPoint = new Point(-1, -1);
        internal static int roundedCornerRadiusForBalloon = 7;
        internal static int roundedCornerRadiusForOffice2007 = 1;
        internal static int maxCalloutSize = 22;
        internal static int minCalloutSize = 11;

        #endregion //Private Vars

        #region Constructor

        /// <summary>
        /// Creates an instance of a <see cref="ToolTipMetrics"/>
        /// </summary>
        /// <param name="toolTip">The ToolTip.</param>
        internal ToolTipMetrics(ToolTip toolTip)
        {
            this.toolTip = toolTip;
        }

        #endregion //Constructor

        #region Properties

        #region Public Properties

        #region ContentRect

            /// <summary>
            /// Returns the rect inside of the balloon after adjusting for the border thickness
            /// and the margins.
            /// </summary>
            public Rectangle ContentRect
            {
                get
                {
                    Rectangle rect = new Rectangle(Point.Empty, this.BalloonSize);

                    if (this.toolTip.IsBalloon &&
                        CalloutVAlign.Top == this.CalloutVAlignment)
                        rect.Offset(0, this.CalloutSize.Height);  

                    this.toolTip.InflateForBorderAndMargin(ref rect, -1);

                    return rect;
                }
            }

            #endregion //ContentRect

        #region BalloonSize

        /// <summary>
        /// Gets or sets the size of the balloon excluding the callout. 
        /// </summary>
        public Size BalloonSize
        {
            get
            {
                return balloonSize;
            }
            set
            {
                int calloutWidth = (this.toolTip.IsBalloon ? Math.Min(32767, maxCalloutSize) : 0);

                //Must be able to position origin of callout top left corner so make
                //sure to leave room at the end.
                this.balloonSize = new Size(Math.Min(value.Width, 32767),
                                            Math.Min(value.Height, (32767 - calloutWidth)));
            }
        }

        #endregion //BalloonSize		

        #region CalloutSize

        /// <summary>
        /// Gets the size of the callout in the ToolTip. In display styles that
        /// do not have a callout it will return <see cref="Size.Empty"/>.
        /// </summary>
        public Size CalloutSize
        {
            get
            {
                if (false == this.toolTip.IsBalloon)
                    return Size.Empty;

                return GetCalloutSize(this.BalloonSize);
            }
        }

        #endregion //CalloutSize	

        #region MinimumCalloutDistanceFromEdge

        /// <summary>
        /// Gets the minimum distance the callout needs to be away from the edges of the ToolTip.
        /// </summary>
        public int MinimumCalloutDistanceFromEdge
        {
            get
            {
                if (false == this.toolTip.IsBalloon)
                    return 0;

                return GetMinimumCalloutOffDistanceFromEdge(this.CalloutSize) - 3;
            }
        }

        #endregion //MinimumCalloutDistanceFromEdge	
    
        #region CalloutVAlignment

        /// <summary>
        /// Gets or sets the vertical alignment of the callout.
        /// </summary>
        public CalloutVAlign CalloutVAlignment
        {
            get
            {
                return this.calloutVAlignment;
            }
            set
            {
                this.calloutVAlignment = value;
            }
        }

        #endregion //CalloutVAlignment

        #region Location

        /// <summary>
        /// Gets or sets where the ToolTip will be located when it is drawn.
        /// </summary>
        public Point Location
        {
            get { return location; }
            set 
            {    
                this.location = value; 
            }
        }

        #endregion //Location	
    
        #region TargetPoint

        /// <summary>
        /// Gets or sets the absolute target point for the callout in relation to the balloon.
        /// </summary>
        public Point TargetPoint
        {
            get { return this.targetPoint; }
            set { this.targetPoint = value; }
        }

        #endregion //TargetPoint		

        #region FinalRect

        /// <summary>
        /// Returns a <see cref="Rectangle"/> that represents the 
        /// rectangular bounds of the ToolTip based on the Location
        /// and size.
        /// </summary>
        public Rectangle FinalRect
        {
            get
            {
            return new Rectangle( this.location, this.TotalSize );
            }
        }

        #endregion //FinalRect

        #region TotalSize

        /// <summary>
        /// Returns the size of the callout and balloon.
        /// </summary>
        public Size TotalSize
        {
            get
            {
                Size totalSize = this.balloonSize;
                if (this.toolTip.IsBalloon)
                    totalSize.Height += this.CalloutSize.Height;

                return totalSize;
            }
        }

        #endregion //TotalSize

        #endregion //Public Properties
    
        #endregion //Properties

        #region Methods

        #region Public Methods

        internal void DrawToolTip(Graphics graphics, DrawToolTipInfo drawTooTipInfo)
        {
            this.DrawToolTip(graphics,
                             drawTooTipInfo.isRegionShapeImage,
                             drawTooTipInfo.toolTipDisplayStyle,
                             drawTooTipInfo.size,
                             ref drawTooTipInfo.toolTipAppData,
                             drawTooTipInfo.roundedRectGP);
        }


        /// <summary>
        /// Draws the ToolTip into the specified reference.
        /// </summary>
        /// <param name="graphics">The <see cref="Graphics"/> object to draw the ToolTip into.</param>
        /// <param name="isRegionShapeImage">Specifies that the desired result is to create an image that
        /// we will use to obtain its <see cref="Region"/>.</param>
        /// <param name="toolTipDisplayStyle">Specifies how the tooltip should be displayed</param>
        /// <param name="size">The size of the ToolTip.</param>
        /// <param name="toolTipAppData">The AppearanceData for the ToolTip that contains information about the colors and images that need to be drawn.</param>
        /// <param name="roundedRectGP">The <see cref="GraphicsPath"/> to use when drawing the ToolTip. The callout will be added to this path.</param>
        public void DrawToolTip(Graphics graphics, bool isRegionShapeImage, ToolTipDisplayStyle toolTipDisplayStyle,
                                Size size, ref AppearanceData toolTipAppData, GraphicsPath roundedRectGP)
        {
            if (isRegionShapeImage)
            {
                graphics.Clear(Color.Magenta);
                Color shapeColor = Color.Black;

                using (SolidBrush shapeBrush = new SolidBrush(shapeColor))
                {
                    graphics.FillPath(shapeBrush, roundedRectGP);
                }

                graphics.DrawPath(Pens.Black, roundedRectGP);
            }
            else
            {
                Rectangle rect = new Rectangle(System.Drawing.Point.Empty, size);

                graphics.Clear(SystemColors.Info);

                DrawUtility.DrawBackColor(this.toolTip.Control, graphics, ref toolTipAppData, rect, rect, true);
                DrawUtility.DrawImageBackground(graphics, ref toolTipAppData, AlphaBlendMode.Optimized, rect, this.toolTip.Control, rect, null, true);

                UIElementBorderStyle borderStyle = this.GetResolvedBorderStyle();
                bool isBalloonStyle = toolTipDisplayStyle == ToolTipDisplayStyle.BalloonTip;
                bool isOffice2007Style = toolTipDisplayStyle == ToolTipDisplayStyle.Office2007;
                bool isVistaStyle = toolTipDisplayStyle == ToolTipDisplayStyle.WindowsVista;
                bool isAnyRoundedCorners = isVistaStyle || isOffice2007Style;

                if (borderStyle != UIElementBorderStyle.None)
                {
                    if (isBalloonStyle || isAnyRoundedCorners)
                    {
                        using (Pen borderPen = new Pen(toolTipAppData.BorderColor))
                        {
                            graphics.DrawPath(borderPen, roundedRectGP);
                        }
                    }
                    else if (borderStyle == UIElementBorderStyle.RaisedSoft &&
                            false == toolTipAppData.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
                    {
                        DrawRaisedBorders(graphics, rect);
                    }
                    else
                    {
                        DrawUtility.DrawBorders(graphics, borderStyle, System.Windows.Forms.Border3DSide.All, ref toolTipAppData,
                            AlphaBlendMode.Optimized, rect, rect, ColorRenderMode.Color);
                    }
                }

                Rectangle contentRect = this.ContentRect;

                Size titleSize = this.toolTip.CalcTitleSize(graphics, this.toolTip.adjustInfo);

                titleSize.Width -= (this.toolTip.TotalBorderWidth + this.toolTip.LeftMarginResolved + this.toolTip.RightMarginResolved);

                int titleLocY = 0;
            
                if (!titleSize.IsEmpty)
                {
                    AppearanceData appData = new AppearanceData();
                    this.toolTip.GetResolvedToolTipTitleAppearance(ref appData);
                    Rectangle titleRect = new Rectangle(contentRect.Location, new Size(contentRect.Width, titleSize.Height));
                    Rectangle imageRect = Rectangle.Empty;
                    Rectangle textRect = Rectangle.Empty;

                    int xOffset = 0;

                    Image titleImage = appData.GetImage(null);

                    if (null == titleImage)
                        titleImage = this.toolTip.CustomToolTipImage as Image;

                    if (titleImage != null)
                    {
                        imageRect = new Rectangle(contentRect.Location, titleImage.Size);

                        DrawUtility.AdjustVAlign(appData.ImageVAlign, ref imageRect, titleRect);
                        DrawUtility.AdjustHAlign(appData.ImageHAlign, ref imageRect, titleRect);

                        graphics.DrawImage(titleImage, imageRect, 0, 0, imageRect.Width, imageRect.Height, GraphicsUnit.Pixel);

                        xOffset = imageRect.Width + 2;
                    }

                    if (null != this.toolTip.ToolTipTitle &&
                        this.toolTip.ToolTipTitle.Length > 0)
                    {
                        textRect = titleRect;

                        if (false == titleRect.IsEmpty)
                        {
                            HAlign imageHAlign = appData.ImageHAlign;

                            switch (imageHAlign)
                            {
                                case HAlign.Default:
                                case HAlign.Left:
                                    textRect.X += xOffset;
                                    textRect.Width -= xOffset;
                                    break;

                                case HAlign.Center:
                                    // no need to adjust
                                    break;
                                case HAlign.Right:
                                    // adjust the width size us the right boundary won't match the image
                                    textRect.Width -= xOffset;
                                    break;
                            }
                        }

                        bool disposeTitleFont = false;
                        Font font = null;
                        try
                        {
                            font = this.toolTip.GetToolTipFont(true, ref appData, out disposeTitleFont);

                            using (
                                SolidBrush brush = new SolidBrush(DrawUtility.GetNearestColor(graphics, Utilities.GetNonSystemColor(appData.ForeColor))))
                            {
                                StringFormat sf = this.toolTip.TitleStringFormat;
                                ToolTipMetrics.SetStringFormat(sf, appData.TextHAlign);
                                ToolTipMetrics.SetStringFormat(sf, appData.TextVAlign);

                                DrawUtility.DrawString(graphics, this.toolTip.ToolTipTitle, font, brush,
                                    textRect, sf, DrawUtility.GetGdiDrawStringFlags(this.toolTip.OwningControl));
                            }
                        }
                        finally
                        {
                            if (disposeTitleFont)
                                font.Dispose();
                        }
                    }
                    
                    titleLocY = titleRect.Height + 2;

                    contentRect.Y += titleLocY;
                    contentRect.Height -= titleLocY;
                }

                if (null != this.toolTip.ToolTipText &&
                    this.toolTip.ToolTipText.Length > 0 &&
                    ToolTipTextStyle.Formatted != this.toolTip.ToolTipTextStyle)
                {
                    bool disposeTextFont = false;
                    Font font = null;
                    try
                    {
                        font = this.toolTip.GetToolTipFont(false, ref toolTipAppData, out disposeTextFont);

                        using (SolidBrush brush = new SolidBrush(DrawUtility.GetNearestColor(graphics, Utilities.GetNonSystemColor(toolTipAppData.ForeColor))))
                        {
                            StringFormat sf = this.toolTip.StringFormat;

                            ToolTipMetrics.SetStringFormat(sf, toolTipAppData.TextHAlign);
                            ToolTipMetrics.SetStringFormat(sf, toolTipAppData.TextVAlign, !isBalloonStyle && titleLocY <= 0);

                            DrawUtility.DrawString(graphics, this.toolTip.ToolTipText, font, brush, contentRect, sf, DrawUtility.GetGdiDrawStringFlags(this.toolTip.OwningControl));
                        }
                    }
                    finally
                    {
                        if (disposeTextFont)
                            font.Dispose();
                    }
                }
            } //else isRegionShape = false
        }


        /// <summary>
        /// Places the ToolTip information needed to later draw the ToolTip into an Image that is returned.
        /// </summary>
        /// <param name="isRegionShapeImage">Specifies whether we are simply drawing the graphic shape of the tooltip
        /// so that we can later make attain it's region.</param>
        internal DrawToolTipInfo GetDrawToolTipInfo(bool isRegionShapeImage)
        {
            bool isBalloonStyle = this.toolTip.IsBalloon;

            Size finalSize = isBalloonStyle
				? new Size(this.balloonSize.Width, this.balloonSize.Height + this.CalloutSize.Height)
				: this.balloonSize;
			
			Rectangle balloonRect = Rectangle.Empty;

			GraphicsPath path = null;

			if (isBalloonStyle)
			{
                int calloutTopOffset = CalloutVAlign.Top == this.CalloutVAlignment
					? this.CalloutSize.Height
					: 0;

				balloonRect = new Rectangle(
					0, calloutTopOffset,
					this.balloonSize.Width, this.balloonSize.Height);

                float cornerSpacing = 0.4f * ToolTipMetrics.roundedCornerRadiusForBalloon;

                int right = balloonRect.Right - 1;
                int bottom = balloonRect.Bottom - 1;

                PointF[] balloonPolygon = new PointF[17]
				{		new PointF(balloonRect.Left + ToolTipMetrics.roundedCornerRadiusForBalloon, balloonRect.Top),
						new PointF(right - ToolTipMetrics.roundedCornerRadiusForBalloon,			balloonRect.Top),
						new PointF(right - cornerSpacing,											balloonRect.Top),
						new PointF(right,															balloonRect.Top + cornerSpacing),
						new PointF(right,															balloonRect.Top + ToolTipMetrics.roundedCornerRadiusForBalloon),
						new PointF(right,															bottom  - ToolTipMetrics.roundedCornerRadiusForBalloon),
						new PointF(right,															bottom - cornerSpacing),
						new PointF(right - cornerSpacing,											bottom),
						new PointF(right - ToolTipMetrics.roundedCornerRadiusForBalloon,			bottom),
						new PointF(balloonRect.Left + ToolTipMetrics.roundedCornerRadiusForBalloon,	bottom),
						new PointF(balloonRect.Left + cornerSpacing,								bottom),
						new PointF(balloonRect.Left,												bottom - cornerSpacing),
						new PointF(balloonRect.Left,												bottom - ToolTipMetrics.roundedCornerRadiusForBalloon),
						new PointF(balloonRect.Left,												balloonRect.Top + ToolTipMetrics.roundedCornerRadiusForBalloon),
						new PointF(balloonRect.Left,												balloonRect.Top + cornerSpacing),
						new PointF(balloonRect.Left + cornerSpacing,								balloonRect.Top),
						new PointF(balloonRect.Left + ToolTipMetrics.roundedCornerRadiusForBalloon, balloonRect.Top)
				};

				byte[] balloonTypes = new byte[] 
				{	(byte)PathPointType.Start, 
					(byte)PathPointType.Line, (byte)PathPointType.Bezier, (byte)PathPointType.Bezier, (byte)PathPointType.Bezier,	// 1
					(byte)PathPointType.Line, (byte)PathPointType.Bezier, (byte)PathPointType.Bezier, (byte)PathPointType.Bezier,	// 2
					(byte)PathPointType.Line, (byte)PathPointType.Bezier, (byte)PathPointType.Bezier, (byte)PathPointType.Bezier,	// 3
					(byte)PathPointType.Line, (byte)PathPointType.Bezier, (byte)PathPointType.Bezier, (byte)PathPointType.Bezier	// 4
				};

				List<PointF> balloonPoints = new List<PointF>(balloonPolygon);
				List<byte> balloonPathTypes = new List<byte>(balloonTypes);

                // Calculate and add the callout into the path.
                //
                Point targetPoint = new Point(this.TargetPoint.X - this.Location.X, this.TargetPoint.Y - this.Location.Y);

				int calloutBottomLocY = -1;
				int calloutLeftLocX = -1;
				int calloutRightLocX = -1;
				int calloutLeftLocX_Min = -1;
				int calloutRightLocX_Max = -1;

                int minCalloutDistance = this.MinimumCalloutDistanceFromEdge;

				if (CalloutVAlign.Top == this.CalloutVAlignment)
				{
					calloutBottomLocY = balloonRect.Top;

                        calloutLeftLocX = targetPoint.X;
					
					// Minimum distance of the callout points should come from the bid of the callout.
					//
					calloutLeftLocX_Min = minCalloutDistance;
					calloutRightLocX_Max = balloonRect.Width - minCalloutDistance - this.CalloutSize.Width;

					if (calloutLeftLocX < calloutLeftLocX_Min)
						calloutLeftLocX = calloutLeftLocX_Min;
					else if (calloutLeftLocX > calloutRightLocX_Max)
						calloutLeftLocX = calloutRightLocX_Max;

					calloutRightLocX = calloutLeftLocX + this.CalloutSize.Width;

					// If the size of the tooltip is too small then just use the top left as the location
					if (calloutRightLocX > balloonRect.Width - minCalloutDistance)
					{
						calloutLeftLocX = minCalloutDistance;
						calloutRightLocX = balloonRect.Width - minCalloutDistance;
					}
				}
				else
				{
					calloutBottomLocY = balloonRect.Bottom - 1;
					
					calloutLeftLocX = targetPoint.X;
					
					// Minimum distance of the callout points should come from the bid of the callout.
					//
					calloutLeftLocX_Min = minCalloutDistance + this.CalloutSize.Width;
					calloutRightLocX_Max = balloonRect.Width - minCalloutDistance;

					if (calloutLeftLocX < calloutLeftLocX_Min)
					{
						if (calloutLeftLocX > minCalloutDistance)
							calloutLeftLocX = calloutLeftLocX_Min + (calloutLeftLocX - minCalloutDistance);
						else
							calloutLeftLocX = calloutLeftLocX_Min;
					}
					else if (calloutLeftLocX > calloutRightLocX_Max)
						calloutLeftLocX = calloutRightLocX_Max;

					calloutRightLocX = calloutLeftLocX - this.CalloutSize.Width;

					// If the size of the tooltip is too small then just use the top left as the location
					if (calloutRightLocX < minCalloutDistance)
					{
						calloutLeftLocX = calloutRightLocX_Max;
						calloutRightLocX = minCalloutDistance;
					}
				}

				if (calloutLeftLocX_Min < calloutRightLocX_Max)
				{
					PointF[] calloutPolygon = new PointF[]
						{	new PointF(calloutLeftLocX,		calloutBottomLocY),
							new PointF(targetPoint.X,		targetPoint.Y),
							new PointF(calloutRightLocX,	calloutBottomLocY)
						};

                    int calloutStartIndex;
                    if (CalloutVAlign.Top == this.CalloutVAlignment)
                        calloutStartIndex = 1;
                    else
                        calloutStartIndex = 9;

					for (int i = 0; i < calloutPolygon.Length; i++)
					{
						balloonPoints.Insert(calloutStartIndex + i, calloutPolygon[i]);
						balloonPathTypes.Insert(calloutStartIndex + i, (byte)PathPointType.Line);
					}
				}

				balloonPolygon = balloonPoints.ToArray();
				balloonTypes = balloonPathTypes.ToArray();

				path = new GraphicsPath(balloonPolygon, balloonTypes);
			}
			else
			{
                balloonRect = new Rectangle(0, 0, this.balloonSize.Width, this.balloonSize.Height);

				path = DrawUtility.GetRoundedRectPath(balloonRect, ToolTipMetrics.roundedCornerRadiusForOffice2007);
			}

            AppearanceData appData = new AppearanceData();
            this.toolTip.GetResolvedToolTipAppearance( ref appData );

			Size size = isBalloonStyle
					? new Size( balloonRect.Width, balloonRect.Height + this.CalloutSize.Height + 1 )
					: new Size( finalSize.Width, finalSize.Height );
            
			return new DrawToolTipInfo( isRegionShapeImage, this.toolTip.DisplayStyleResolved, size, ref appData, path );
		}

		
		/// <summary>
		/// Returns a <see cref="Bitmap"/> with an image representing the tooltip
		/// as it would currently be drawn.
		/// </summary>
		/// <param name="isRegionShapeImage">Specifies that the desired result is to create an image that
        /// we will use to obtain its <see cref="Region"/>.</param>
		/// <returns>An image of what the ToolTip would look like.</returns>
		public Bitmap GetToolTipImage(bool isRegionShapeImage)
        {
            // get the information we cache
            DrawToolTipInfo drawToolTipInfo = this.GetDrawToolTipInfo(isRegionShapeImage);

			Bitmap bmpToolTip = new Bitmap(drawToolTipInfo.size.Width, drawToolTipInfo.size.Height);

			using (Graphics g = Graphics.FromImage(bmpToolTip))
                        DrawToolTip(g, drawToolTipInfo);

			return bmpToolTip;
		}


        /// <summary>
        /// Returns the Region of the ToolTip to the specified range based on a similarly
        /// colored region in a ToolTipImage.
        /// </summary>
        public Region GetToolTipRegion()
        {
            // get an image for the display style for this tip
            using (Bitmap bmpToolTip = GetToolTipImage(true))
            {
                ImageRegion imageRegion = new ImageRegion(bmpToolTip, Color.Magenta);
                return imageRegion.Region;
            }
        }


        internal UIElementBorderStyle GetResolvedBorderStyle()
		{
			UIElementBorderStyle borderStyle;

			switch (this.toolTip.BorderStyleUnresolved)
			{
                case ToolTipBorderStyle.Single:
                    borderStyle = this.toolTip.IsBalloon ? UIElementBorderStyle.Solid : UIElementBorderStyle.RaisedSoft;
                    break;

				default:
                case ToolTipBorderStyle.Solid:
                    borderStyle = UIElementBorderStyle.Solid;
                    break;

                case ToolTipBorderStyle.None:
                    borderStyle = UIElementBorderStyle.None;
                    break;
			}

			return borderStyle;
		}

		#endregion //Public Methods

		#region Private Methods

        private static void SetStringFormat(StringFormat stringFormat, HAlign hAlign)
        {
            switch (hAlign)
            {
                default:
                case HAlign.Left:
                case HAlign.Default:
                    stringFormat.Alignment = StringAlignment.Near;
                    break;

                case HAlign.Center:
                    stringFormat.Alignment = StringAlignment.Center;
                    break;

                case HAlign.Right:
                    stringFormat.Alignment = StringAlignment.Far;
                    break;
            }
        }

        private static void SetStringFormat(StringFormat stringFormat, VAlign vAlign)
        {
            SetStringFormat(stringFormat, vAlign, false);
        }

        private static void SetStringFormat(StringFormat stringFormat, VAlign vAlign, bool defaultToTop)
        {
            switch (vAlign)
            {
                case VAlign.Default:
                    // default to top if we're asked to center and there
                    // is no title so we don't snap around
                    stringFormat.LineAlignment = defaultToTop ? StringAlignment.Near : StringAlignment.Center;
                    break;
                case VAlign.Top:
                    stringFormat.LineAlignment = StringAlignment.Near;
                    break;

                default:
                case VAlign.Middle:
                    stringFormat.LineAlignment = StringAlignment.Center;
                    break;

                case VAlign.Bottom:
                    stringFormat.LineAlignment = StringAlignment.Far;
                    break;
            }
        }

        private static void DrawRaisedBorders(Graphics g, Rectangle borderRect)
        {

            Pen dark = System.Drawing.Pens.Black;
            Pen light = System.Drawing.SystemPens.ControlLight;

			g.DrawLine( light, new Point(borderRect.Left, borderRect.Bottom),				new Point(borderRect.Left, borderRect.Top) );
			g.DrawLine( light, new Point(borderRect.Left, borderRect.Top),					new Point(borderRect.Right, borderRect.Top) );
			g.DrawLine( dark,  new Point(borderRect.Left, borderRect.Bottom - 1),			new Point(borderRect.Right - 1, borderRect.Bottom - 1) );
			g.DrawLine( dark,  new Point(borderRect.Right - 1, borderRect.Bottom - 1),		new Point(borderRect.Right - 1, borderRect.Top) );
		}

        internal static Size GetCalloutSize(Size toolTipSize)
        {
            int width = Math.Max(Math.Min(toolTipSize.Height / 3, maxCalloutSize), minCalloutSize);
            int height = width;

            return new Size(width, height);
        }

        internal static int GetMinimumCalloutOffDistanceFromEdge(Size toolTipSize)
        {
            return Math.Max(Math.Min(toolTipSize.Width / 3, 15), minCalloutSize);
        }

        #endregion //Private Methods	
    
        #endregion //Methods		
	}
}
