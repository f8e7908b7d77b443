using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Infragistics.Win.AppStyling;


namespace Infragistics.Win.Misc
{
    /// <summary>
	/// Represents the area that hosts the caption for the UltraGroupBox control.
	/// </summary>
	public class GroupBoxHeaderUIElement : UIElement
	{
		#region Member Variables

		private ImageAndTextUIElementEx imageAndTextUIElementEx;
		private GroupBoxExpansionIndicatorUIElement expansionIndicatorUIElement;
		private bool receivedMouseDown;
		private bool isDesignMode;
		private bool hasCheckedForDesignMode;
            
		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Creates an instance of the GroupBoxHeaderUIElement class.
		/// </summary>
		public GroupBoxHeaderUIElement( UIElement parent )
			: base(parent)
		{}

		#endregion Constructor

		#region Base Class Overrides

		#region BorderStyle

		/// <summary>
		/// Determines how the border is drawn for this element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			get 
			{
				if ( null != this.GroupBox )
					return this.GroupBox.HeaderBorderStyleResolved;
				else
					return UIElementBorderStyle.None;
			}
			set {}
		}

		#endregion BorderStyle

        #region GroupBox

        /// <summary>
        /// Returns the group box that owns this element.
        /// </summary>
        public UltraGroupBox GroupBox
        {
            get
            {
                return (this.Parent as UltraGroupBoxUIElement).GroupBox;
            }
        } 

        #endregion GroupBox

		#region Region

		/// <summary>
		/// Returns the region for this UIElement.
		/// </summary>
		public override Region Region
		{
			get 
			{
				UltraGroupBox gb = this.GroupBox;

				if ( null == gb || false == gb.HeaderSpansEntireContentArea ||
					false == gb.HeaderIsInsideBorder || gb.BorderStyleResolved != GroupBoxBorderStyle.Rounded )
					return base.Region;

				// clip the border out of the region
				bool excludeTopLeft = false;
				bool excludeTopRight = false;
				bool excludeBottomLeft = false;
				bool excludeBottomRight = false;

				if ( gb.HeaderIsOnTop )
				{
					excludeTopLeft = true;
					excludeTopRight = true;
				}
				else if ( gb.HeaderIsOnRight )
				{
					excludeTopRight = true;
					excludeBottomRight = true;
				}
				else if ( gb.HeaderIsOnBottom )
				{
					excludeBottomRight = true;
					excludeBottomLeft = true;
				}
				else // we are on the left
				{
					excludeBottomLeft = true;
					excludeTopLeft = true;
				}

				using (GraphicsPath path = new GraphicsPath())
				{
					if ( excludeTopLeft )
					{
						Point ptOrigin = new Point(this.Rect.X + 2, this.Rect.Y);
						Point ptLeft = ptOrigin;
						ptLeft.Offset(-2, 0);
						Point ptHoriz = ptLeft;
						ptHoriz.Offset(0, 2);

						path.AddPolygon(new Point[] {ptOrigin, ptLeft, ptHoriz});
					}

					if ( excludeTopRight )
					{
						Point ptOrigin = new Point(this.Rect.Right - 2, this.Rect.Y);
						Point ptRight = ptOrigin;
						ptRight.Offset(2, 0);
						Point ptHoriz = ptRight;
						ptHoriz.Offset(0, 2);

						path.AddPolygon(new Point[] {ptOrigin, ptRight, ptHoriz});
					}

					if ( excludeBottomLeft )
					{
						Point ptOrigin = new Point(this.Rect.X + 3, this.Rect.Bottom);
						Point ptLeft = ptOrigin;
						ptLeft.Offset(-3, 0);
						Point ptHoriz = ptLeft;
						ptHoriz.Offset(0, -3);

						path.AddPolygon(new Point[] {ptOrigin, ptLeft, ptHoriz});
					}

					if ( excludeBottomRight )
					{
						Point ptOrigin = new Point(this.Rect.Right - 3, this.Rect.Bottom);
						Point ptRight = ptOrigin;
						ptRight.Offset(3, 0);
						Point ptHoriz = ptRight;
						ptHoriz.Offset(0, -3);

						path.AddPolygon(new Point[] {ptOrigin, ptRight, ptHoriz});
					}

					Region region = base.Region;
					region.Exclude(path);
					return region;
				}
			}
		}

		#endregion Region

		#region UIRole
		/// <summary>
		/// Gets the UIRole to be associated with this element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
                UltraGroupBox ultraGroupBox = this.GroupBox;
                return StyleUtils.GetRole(ultraGroupBox, StyleUtils.GetSpecificRole(ultraGroupBox, StyleUtils.Role.UltraGroupBoxHeader));
			}
		}
		#endregion

		#region DrawBackColor

		/// <summary>
		/// Draws the background color of the header.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// use special drawing for VS2005 style
			if ( null != this.GroupBox && this.GroupBox.ViewStyleResolved == GroupBoxViewStyle.VisualStudio2005 )
			{
				Blend blend = new Blend();
				blend.Factors = new float[] { 0.0f, .1f, .35f, 1f, 1f };
				blend.Positions = new float[] { 0.00f, .5f, .6f, .95f, 1f };
				drawParams.DrawBackColor( ref drawParams.AppearanceData, this.RectInsideBorders, drawParams.InvalidRect, this.Enabled, blend);
			}
			else
				base.DrawBackColor( ref drawParams );
		}

		#endregion DrawBackColor

		#region DrawBorders

		/// <summary>
		/// Draws the borders of the indicator.
		/// </summary>
		/// <param name="drawParams">The uiElement draw parameters.</param>
		/// <remarks>
		/// <p class="body">The header element is responsible for drawing the text and glyph for the caption and if needed, the indicator glyph.
		/// It is also responsible for drawing the backcolors, borders, and outer lines for both the header and the client area.</p>
		/// <p class="body">GroupBoxHeaderUIElement overrides this method so as to shield the base-class implementation from having to worry
		/// about drawing borders based on its relation with the ViewStyle.</p>
		/// </remarks>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			UltraGroupBox owner = this.GroupBox;
			GroupBoxViewStyle viewStyle = owner != null? owner.ViewStyleResolved: 0;
			bool isViewStyleCustom = viewStyle == GroupBoxViewStyle.Office2003 || viewStyle == GroupBoxViewStyle.VisualStudio2005;

			// If the header is in view mode, then we need to do special work to handle drawing the borders.
			// All resulting border drawing should be solid lines of a fixed color.
			if ( isViewStyleCustom )
				this.DrawSolidBorders( ref drawParams );
			else
				base.DrawBorders( ref drawParams );
		}

		#endregion DrawBorders

        #region InitAppearance

        /// <summary>
        /// Called when preparing to get a resolved appearance for the element.
        /// </summary>
        /// <param name="appearance">Structure to store resolved appearance properties.</param>
        /// <param name="requestedProps">The properties that the caller wants resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
			this.GroupBox.ResolveHeaderAppearance( ref appearance, ref requestedProps );
        }

        #endregion InitAppearance

		#region OnMouseDown

		/// <summary>
		/// Issues an action based on the indicator that was selected.
		/// </summary>
		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if ( e.Button == MouseButtons.Left )
			{
				captureMouseForElement = this;
				this.ReceivedMouseDown = true;
				UltraGroupBox gb = this.GroupBox;
				if ( null != gb )
					gb.Focus();
			}

			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}

		#endregion OnMouseDown

        #region OnMouseEnter

		/// <summary>
		/// Called when the mouse enters a uielement.
		/// </summary>
		protected override void OnMouseEnter()
		{
            UltraExpandableGroupBox groupBox = this.GroupBox as UltraExpandableGroupBox;

            if (null != groupBox && groupBox.UseHotTrackingResolved)
            {
                this.DirtyChildElements(true);
            }
		}
            
        #endregion OnMouseEnter

        #region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves a uielement.
		/// </summary>
		protected override void OnMouseLeave()
		{
            UltraExpandableGroupBox groupBox = this.GroupBox as UltraExpandableGroupBox;

            if (null != groupBox && groupBox.UseHotTrackingResolved)
            {
                this.DirtyChildElements(true);
            }
		}
            
        #endregion OnMouseLeave

        #region OnMouseUp

        /// <summary>
        /// Called when a mouse-up event occurs.
        /// </summary>
        ///  <param name="e">A MouseEventArgs that contains data about the event that triggered the mouse up event.</param>
        /// <returns>true to indicate this method took some kind of action.</returns>
        protected override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            UltraExpandableGroupBox expandable = this.GroupBox as UltraExpandableGroupBox;

            if ( null != expandable )
            {
                Point pt = new Point(e.X, e.Y);

				bool isMouseUp = expandable.HeaderClickActionResolved == GroupBoxHeaderClickAction.ToggleExpansion
					&& this.ReceivedMouseDown 
					&& this.Rect.Contains(pt) 
					&& e.Button == MouseButtons.Left;
	
				this.ReceivedMouseDown = false;
                
                // call the action. in design mode we need to 
                // get around the focus check
                if ( isMouseUp )
                    this.DoHeaderClickAction();
            }

            return base.OnMouseUp(e);
        }

        #endregion OnMouseUp

        #region PositionChildElements

        /// <summary>
        /// Called to position the child elements of this element.
        /// </summary>
        protected override void PositionChildElements()
        {
            this.ChildElements.Clear();

            UltraGroupBox groupBox = this.GroupBox;

            if ( null == groupBox )
                return;

            // Initialize the work area.
            Rectangle workRect = this.RectInsideBorders;

             if ( groupBox.HeaderIsVertical )
				workRect.Inflate(0, -groupBox.InsideHeaderCaptionPadding);
             else
				workRect.Inflate(-groupBox.InsideHeaderCaptionPadding, 0);


            #region Handle the expansion element
            // Configure the expansion element and reduce the work rect if needed.
            //
            if ( groupBox.HasExpansionIndicator )
                this.ConfigureExpansionIndicator(groupBox, ref workRect);
            #endregion 

            #region Handle the caption element
            // Configure the glyph/text element and reduce the work rect if needed.
            //
            this.ConfigureCaptionElement( groupBox, ref workRect );
            #endregion 
            // Position the caption and expansion elements within the work rect.
            //
            #region Position the expansion element
            if ( groupBox.HasExpansionIndicator )
            {
                Rectangle r = this.ExpansionElem.Rect;
                if ( groupBox.HeaderIsHorizontal )
                    DrawUtility.AdjustVAlign( VAlign.Middle, ref r, this.RectInsideBorders );
                else
                    DrawUtility.AdjustHAlign( HAlign.Center, ref r, this.RectInsideBorders );

                this.ExpansionElem.Rect = r;
            }
            #endregion 

            #region Position the caption element
            Rectangle rect = this.CaptionElem.Rect;
            if ( groupBox.HeaderIsHorizontal )
                DrawUtility.AdjustVAlign( VAlign.Middle, ref rect, this.RectInsideBorders  );
            else
                DrawUtility.AdjustHAlign( HAlign.Center, ref rect, this.RectInsideBorders  );

            this.CaptionElem.Rect = rect;
            #endregion 
        }

        #endregion PositionChildElements

        #region ClipSelf

        /// <summary>
        /// Indicates whether the drawing operations by this control and the child elements 
        /// it contains are clipped to its primary rect. The rest of the control is not updated.
        /// </summary>
        protected override bool ClipSelf
        {
            get { return true; }
        }

        #endregion 

		#endregion Base Class Overrides

		#region Methods

		#region DoHeaderClickAction

		internal void DoHeaderClickAction()
		{
			UltraExpandableGroupBox expandable = this.GroupBox as UltraExpandableGroupBox;

			if (null != expandable )
				if ( expandable.GiveFocus() ||  this.IsDesignMode )
				{
					// toggle the expanded state
					expandable.Expanded = !expandable.Expanded;
				}
		} 
		#endregion DoHeaderClickAction

		#region CalculateSizeOfImageAndTextElement

		/// <summary>
		/// Calculates the size of the image and text element.
		/// </summary>
		/// <param name="image">Any image associated with this image and text element.</param>
		/// <param name="groupBox">the UltraGroupBox.</param>
		/// <param name="workRect">The area left over for the caption element and the indicator.</param>
		/// <returns></returns>
		private Size CalculateSizeOfImageAndTextElement( Image image, UltraGroupBox groupBox, Rectangle workRect )
		{
			Size imageSize = Size.Empty;

			if ( null != image )
				imageSize = image.Size;

			// calculate the size of the element in relation to the content of the
			// element. we should keep the caption as well as the glyph. so we have
			// to modify the rect of the element if the work area is smaller than 
			// the total content. 
			// the rect dimensions depend on if we are left/right or top/bottom.
			//
			bool isVertical = groupBox.HeaderIsVertical;
                
			Size size = ImageAndTextUIElement.CalculateImageAndTextSize( imageSize,					// size of the image
				((UltraGroupBoxUIElement)this.Parent).CaptionSize,	// size of the text
				new Size(0, 0),			// the size of the gap of the
				new Size(0, 0),		// this image and text element contains no indicator.
				new Size(0, 0),	// this image and text element contains no hotkey.
				isVertical,				// determine if the element is vertical.
				UIElementBorderStyle.None,			// there is no border style on the caption element.
				Border3DSide.All,			// there is no border side.
				ContentAlignment.MiddleLeft);			// scale the size according to the alignment that the caption

			// now we need to check whether the text should wrap. in the case where it should
			// not wrap, we need to check if the image and text element is bigger than the workRect.
			// we want to min it with the maximum size that the workarea could hold.
			if ( !groupBox.WrapText )
			{
				if ( isVertical )
					size.Height = Math.Min(workRect.Height, size.Height);
				else
					size.Width = Math.Min(workRect.Width, size.Width);
			}

			return size;
		}

		#endregion CalculateSizeOfImageAndTextElement

		#region ConfigureCaptionElement
		/// <summary>
		/// Prepares the caption image and text element to be used when painting the 
		/// header.
		/// </summary>
		/// <param name="groupBox"></param>
		/// <param name="workRect"></param>
		private void ConfigureCaptionElement( UltraGroupBox groupBox, ref Rectangle workRect )
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRenderAndCursor;

			this.InitAppearance( ref appData, ref flags);

			//Resolve the image and set it to the element.
			Image image = appData.Image as Image;

			Size size = this.CalculateSizeOfImageAndTextElement( image, groupBox, workRect );

			ImageAndTextUIElementEx caption = this.CaptionElem;
			caption.Text = groupBox.Text;
			caption.Image = image;
			caption.Rect = new Rectangle( workRect.Location, size );
			caption.Vertical = groupBox.HeaderIsVertical;
			caption.MultiLine = groupBox.WrapText;
			caption.WrapText = groupBox.WrapText;
			caption.HotkeyPrefix = groupBox.UseMnemonic ? 
				System.Drawing.Text.HotkeyPrefix.Show : 
				System.Drawing.Text.HotkeyPrefix.None;

			if ( groupBox.ShouldHonorHeaderTextHAlign(ref appData) )
				caption.TextHAlign = appData.TextHAlign;

			caption.TextVAlign = appData.TextVAlign;
			caption.ImageHAlign = appData.ImageHAlign;
			caption.ImageVAlign = appData.ImageVAlign;

			this.ConfigureTextPlacement(groupBox, ref appData);

			// Position the caption element horizontally within the work rect area.
            if (groupBox.HeaderIsHorizontal )
			{
				PositionHorizontalCaptionElement(groupBox, workRect);

				// is the caption rotated?
				caption.RotateText = false;
			}
			else
			{
				PositionVerticalCaptionElement(groupBox, workRect);

				EnforceVerticalTextOrientation( groupBox);
			}

			this.ChildElements.Add( caption );
		} 
		#endregion ConfigureCaptionElement
        
		#region ConfigureExpansionIndicator
		/// <summary>
		/// Prepares the expansion indicator element to be used when painting the 
		/// header.
		/// </summary>
		/// <param name="groupBox"></param>
		/// <param name="workRect"></param>
		private void ConfigureExpansionIndicator( UltraGroupBox groupBox, ref Rectangle workRect )
		{
			UltraExpandableGroupBox eGrp = groupBox as UltraExpandableGroupBox;
			GroupBoxExpansionIndicatorUIElement ind = this.ExpansionElem;

			int offset		    = groupBox.ExpansionIndicatorOffsetFromBorder;
			int pad				= groupBox.ExpansionIndicatorOffsetFromCaption;

			if ( eGrp != null && ind != null )
			{					
				// Position the expansion indicator.
				if ( eGrp.HeaderIsHorizontal )
				{
					if ( eGrp.ExpansionIndicatorResolved == GroupBoxExpansionIndicator.Near )
					{
						Point p = workRect.Location;
						p.Offset( offset, 0 );
						ind.Rect = new Rectangle( p, groupBox.ExpansionIndicatorSize ) ;
						workRect.X = ind.Rect.Right - 1 + pad;
					}
					else
					{
						Point p = new Point( workRect.Right - 1 - groupBox.ExpansionIndicatorSize.Width - offset, workRect.Y);
						ind.Rect = new Rectangle( p, groupBox.ExpansionIndicatorSize );						
					}

					// Remove space used for the expansion indicator, and for padding.
					workRect.Width = workRect.Width - ( groupBox.ExpansionIndicatorSize.Width + offset + pad );
				}
				else
				{
					if ( eGrp.ExpansionIndicatorResolved == GroupBoxExpansionIndicator.Near )
					{
						Point p = workRect.Location;
						p.Offset( 0, offset );
						ind.Rect = new Rectangle( p, groupBox.ExpansionIndicatorSize ) ;
						workRect.Y = ind.Rect.Bottom + pad;
					}
					else
					{
						Point p = new Point( workRect.Left, workRect.Bottom - 1 - 
							groupBox.ExpansionIndicatorSize.Height - offset );
						ind.Rect = new Rectangle( p, groupBox.ExpansionIndicatorSize );						
					}
					// Remove space used for the expansion indicator, and for padding.
					workRect.Height = workRect.Height - ( groupBox.ExpansionIndicatorSize.Height + offset + pad );
				}

				// Indicator-specific settings
				ind.HotTracking = eGrp.UseHotTrackingResolved;
				ind.ImageElem.Image = eGrp.ExpansionIndicatorImage;

				if ( eGrp.ExpansionIndicatorImageIsCustom )
					ind.ImageElem.Scaled = true;
				else
				{
					// expand/collapse indicator colors
					ImageUIElement imgElem = ind.ImageElem;

					imgElem.Scaled = false;
					imgElem.CenterImage = true;

					ColorMap backColorMap = new System.Drawing.Imaging.ColorMap();
					backColorMap.OldColor = Color.White;
					backColorMap.NewColor = Color.Transparent;
					
					ColorMap foreColorMap = new System.Drawing.Imaging.ColorMap( );
					foreColorMap.OldColor = Color.Black;

					if ( eGrp.ExpansionIndicatorUsesEmbeddedChevronBitmap )
					{
						AppearanceData appData = new AppearanceData();
						AppearancePropFlags flags = eGrp.Enabled ? AppearancePropFlags.ForeColor : AppearancePropFlags.ForeColorDisabled;

						eGrp.ResolveHeaderAppearance(ref appData, ref flags);
						
						foreColorMap.NewColor = eGrp.Enabled ? appData.ForeColor : appData.ForeColorDisabled;
					}
					else
					{
						foreColorMap.NewColor = SystemColors.ControlText;
					}

					ind.ImageElem.ColorMaps = new ColorMap[] { backColorMap, foreColorMap };
				}
				this.ChildElements.Add( ind );
			}
		} 
		#endregion ConfigureExpansionIndicator

		#region ConfigureTextPlacement	
		private void ConfigureTextPlacement( UltraGroupBox groupBox, ref AppearanceData appData )
		{
			if ( groupBox.HeaderIsVertical )
			{
				if ( appData.ImageVAlign != VAlign.Bottom )
					this.CaptionElem.TextPlacement = TextPlacement.BelowImage;
				else
					this.CaptionElem.TextPlacement = TextPlacement.AboveImage;

			}
			else
			{
				if ( appData.ImageHAlign != HAlign.Right )
					this.CaptionElem.TextPlacement = TextPlacement.RightOfImage;
				else
					this.CaptionElem.TextPlacement = TextPlacement.LeftOfImage;
			}
		}
		#endregion //ConfigureTextPlacement

		#region DrawSolidBorders

		/// <summary>
		/// Draws all of the borders in a solid color.
		/// </summary>
		/// <param name="drawParams">The uiElement draw parameters.</param>
		/// <remarks>
		/// <p class="body">When drawing with a specialized GroupBoxViewStyle, we much do custom border drawing.
		/// Because the group box's outer border doesn't automatically match up with the header's borders --
		/// (VS2005, for example, requires a larger top border when the header is on the left)
		/// -- we must do all drawing here so one can be sure that the borders are drawn as expected.
		/// </p>
		/// </remarks>
		private void DrawSolidBorders( ref UIElementDrawParams drawParams )
		{
			UltraGroupBox groupBox = this.GroupBox;

            if ( groupBox == null )
                return;

            GroupBoxViewStyle viewStyle = groupBox.ViewStyleResolved;
			bool isOffice2003 = viewStyle == GroupBoxViewStyle.Office2003;
			bool isVS2005 = viewStyle == GroupBoxViewStyle.VisualStudio2005;
			// First, we need to identify which of the four sides need a border drawn in "custom" mode.
			// For example, if the header appears at the top and is inside the border, then only the bottom border
			// needs to be drawn custom. Also see the method GetBorderSideToDraw for more information.
			bool drawCustomSideOnly = groupBox.HeaderIsInsideBorder && groupBox.IsExpanded;

			if ( drawCustomSideOnly )
			{
				Border3DSide borderSide = this.GetBorderSideToDraw( groupBox );

				Pen pen;

				if ( isOffice2003 )
					pen = GroupBoxUtil.GetOffice2003DarkPen( ref drawParams );
				else if ( isVS2005 )
					pen = GroupBoxUtil.GetVisualStudio2005DarkPen( ref drawParams );
				else
					return;

				if ( pen == null )
					pen = SystemPens.WindowFrame;

				DrawSolidLine( ref drawParams, pen, borderSide );
				return;
			}

			// Since all four borders need painted, the GetBorderSideToDraw method used above doesn't work.
			// So the pen we'll be using depends on the border we need to draw.
			Pen stockBorderPen = GetPenToDrawBorderSideWith( ref drawParams, isOffice2003, isVS2005, Border3DSide.Top );

            DrawSolidLine(ref drawParams, stockBorderPen, Border3DSide.Top);
            DrawSolidLine(ref drawParams, stockBorderPen, Border3DSide.Left);

            stockBorderPen = GetPenToDrawBorderSideWith(ref drawParams, isOffice2003, isVS2005, Border3DSide.Right);

            DrawSolidLine(ref drawParams, stockBorderPen, Border3DSide.Right);
            DrawSolidLine(ref drawParams, stockBorderPen, Border3DSide.Bottom);
        }

        #endregion

        #region DrawSolidLine

        /// <summary>
        /// Draws a single solid line at the side given and using the pen given. This is used
        /// as a part of custom drawing for group box header borders.
        /// </summary>
        /// <param name="drawParams">The draw parameters.</param>
        /// <param name="pen">The pen to draw with.</param>
        /// <param name="borderSide">The border side to draw.</param>
        private void DrawSolidLine(ref UIElementDrawParams drawParams, Pen pen, Border3DSide borderSide)
        {
            Point ptStart;
            Point ptEnd;
            GetStartAndEndPointsFromBorder3DSide(out ptStart, out ptEnd, borderSide);
            drawParams.Graphics.DrawLine(pen, ptStart, ptEnd);
        }

        #endregion

        #region EnforceVerticalTextOrientation

        /// <summary>
		/// Determines whether text needs rotated in verical mode.
		/// </summary>
		/// <param name="groupBox">the appropriate group box.</param>
		private void EnforceVerticalTextOrientation( UltraGroupBox groupBox )
		{
			GroupBoxVerticalTextOrientation orientation = groupBox.VerticalTextOrientationUnresolved;

			if ( groupBox.HeaderIsOnLeft
				&& ( orientation == GroupBoxVerticalTextOrientation.BottomToTop
					|| orientation == GroupBoxVerticalTextOrientation.Default ) )
				this.CaptionElem.RotateText = true;
			else if ( orientation == GroupBoxVerticalTextOrientation.BottomToTop )
				this.CaptionElem.RotateText = true;
			else
				this.CaptionElem.RotateText = false;
		}

		#endregion EnforceVerticalTextOrientation

		#region GetBorderSideToDraw

		/// <summary>
		/// Gets the specific 3d border side that needs to be draw in view mode.
		/// </summary>
		/// <param name="groupBox"></param>
		/// <remarks>
		/// Custom border drawing is only done when the header is inside the group box's
		/// border and the header is expanded. This is because when this element is outside the
		/// border, the group box area already has a border drawn around itself, and the only custom
		/// drawing that's needed involves drawing the 3d external lines. In the case where the
		/// header element is inside the border, however, this element must draw the entire X
		/// perimeter, replacing the group box border. Because of this, this method returns
		/// single side that the element normally draws on the top, left, or in the case where
		/// it's collapsed at the bottom, can be determined to be empty space.
		/// </remarks>
		private Border3DSide GetBorderSideToDraw( UltraGroupBox groupBox )
		{
			Border3DSide side;

			if ( groupBox.HeaderIsOnTop )
				side = Border3DSide.Bottom;
			else if ( groupBox.HeaderIsOnRight )
				side = Border3DSide.Left;
			else if ( groupBox.HeaderIsOnBottom )
				side = Border3DSide.Top;
			else
				side = Border3DSide.Right;

            return side;
        }

        #endregion

        #region GetPenToDrawBorderSideWith

        private Pen GetPenToDrawBorderSideWith(ref UIElementDrawParams drawParams, bool isOffice2003, bool isVS2005, Border3DSide borderSide)
        {
            var isTopLeft = borderSide == Border3DSide.Top || borderSide == Border3DSide.Left;
            
            Pen stockBorderPen;
            if (isOffice2003)
            {
                if (isTopLeft)
                    stockBorderPen = GroupBoxUtil.GetOffice2003LightPen(ref drawParams);
                else
                    stockBorderPen = GroupBoxUtil.GetOffice2003DarkPen(ref drawParams);
            }
            else if (isVS2005)
            {
                if (isTopLeft)
                    stockBorderPen = GroupBoxUtil.GetVisualStudio2005LightPen(ref drawParams);
                else
                    stockBorderPen = GroupBoxUtil.GetVisualStudio2005DarkPen(ref drawParams);
            }
            else
                return SystemPens.WindowFrame;

            return stockBorderPen;
        }

        #endregion

        #region GetStartAndEndPointsFromBorder3DSide

        private void GetStartAndEndPointsFromBorder3DSide(out Point ptStart, out Point ptEnd, Border3DSide borderSide)
        {
            Rectangle bounds = this.Rect;
            switch (borderSide)
            {
                case Border3DSide.Top:
                    ptStart = new Point(bounds.Left, bounds.Top);
                    ptEnd = new Point(bounds.Right - 1, bounds.Top);
                    break;
                case Border3DSide.Bottom:
                    ptStart = new Point(bounds.Left, bounds.Bottom - 1);
                    ptEnd = new Point(bounds.Right - 1, bounds.Bottom - 1);
                    break;
                case Border3DSide.Left:
                    ptStart = new Point(bounds.Left, bounds.Bottom - 1);
                    ptEnd = new Point(bounds.Left, bounds.Top);
                    break;
                case Border3DSide.Right:
                    ptStart = new Point(bounds.Right - 1, bounds.Top);
                    ptEnd = new Point(bounds.Right - 1, bounds.Bottom - 1);
                    break;
                default:
                    System.Diagnostics.Debug.Assert(false);
                    ptStart = Point.Empty;
                    ptEnd = Point.Empty;
                    return;
            }
		}

		#endregion GetStartAndEndPointsFromBorder3DSide

		#region PositionHorizontalCaptionElement
		private void PositionHorizontalCaptionElement( UltraGroupBox groupBox, Rectangle workRect )
		{
			// The Header is oriented to the top or the bottom
			// Position the element left, right, or center based on the alignment
			// provided by the user.

			// Convert the caption alignment to an halign property.
			GroupBoxCaptionAlignment alignment = groupBox.CaptionAlignmentResolved;
			HAlign halign = HAlign.Left;

			if ( alignment == GroupBoxCaptionAlignment.Center )
				halign = HAlign.Center;
			else if ( alignment == GroupBoxCaptionAlignment.Far )
				halign = HAlign.Right;

			Rectangle r = this.CaptionElem.Rect;
			DrawUtility.AdjustHAlign( halign, ref r, workRect );
			this.CaptionElem.Rect = r;
		}
		#endregion PositionHorizontalCaptionElement

		#region PositionVerticalCaptionElement
		private void PositionVerticalCaptionElement( UltraGroupBox groupBox, Rectangle workRect )
		{
			if ( groupBox.HeaderIsOnLeft )
				this.PositionVerticalLeftCaptionElement(groupBox, workRect);
			else
				this.PositionVerticalRightCaptionElement(groupBox, workRect);
		}

		#region PositionVerticalCaptionElementOnBottom
		private void PositionVerticalCaptionElementOnBottom( UltraGroupBox groupBox, Rectangle workRect )
		{
			// The Header is oriented to the left or the right and the caption element is 
			// alligned to the bottom of the work area.
			Rectangle r = this.CaptionElem.Rect;
			Rectangle workRectTemp = workRect;
			DrawUtility.AdjustVAlign( VAlign.Bottom, ref r, workRectTemp );
			this.CaptionElem.Rect = r;
		}
		#endregion PositionVerticalCaptionElementOnBottom

		#region PositionVerticalCaptionElementOnCenter
		private void PositionVerticalCaptionElementOnCenter( UltraGroupBox groupBox, Rectangle workRect )
		{
			// The Header is oriented to the left or the right and the caption element is 
			// alligned to the center of the work area.
			Rectangle r = this.CaptionElem.Rect;

			DrawUtility.AdjustVAlign( VAlign.Middle, ref r, workRect );
			this.CaptionElem.Rect = r;
		}
		#endregion PositionVerticalCaptionElementOnCenter

		#region PositionVerticalCaptionElementOnTop
		private void PositionVerticalCaptionElementOnTop( UltraGroupBox groupBox, Rectangle workRect )
		{
			// The Header is oriented to the left or the right and the caption element is 
			// alligned to the top of the work area.
			Rectangle r = this.CaptionElem.Rect;
			Rectangle workRectTemp = workRect;
			DrawUtility.AdjustVAlign( VAlign.Top, ref r, workRectTemp );
			this.CaptionElem.Rect = r;
		}
		#endregion PositionVerticalCaptionElementOnTop

		#region PositionVerticalCaptionElementWhenNearMeansOnBottom
		private void PositionVerticalCaptionElementWhenNearMeansOnBottom( UltraGroupBox groupBox, Rectangle workRect )
		{
			GroupBoxCaptionAlignment alignment = groupBox.CaptionAlignmentResolved;

			if ( alignment == GroupBoxCaptionAlignment.Near )
				this.PositionVerticalCaptionElementOnBottom(groupBox, workRect);
			else if ( alignment == GroupBoxCaptionAlignment.Far )
				this.PositionVerticalCaptionElementOnTop(groupBox, workRect);
			else
				this.PositionVerticalCaptionElementOnCenter(groupBox, workRect);
		}
		#endregion PositionVerticalCaptionElementWhenNearMeansOnBottom

		#region PositionVerticalCaptionElementWhenNearMeansOnTop
		private void PositionVerticalCaptionElementWhenNearMeansOnTop( UltraGroupBox groupBox, Rectangle workRect )
		{
			GroupBoxCaptionAlignment alignment = groupBox.CaptionAlignmentResolved;

			if ( alignment == GroupBoxCaptionAlignment.Near )
				this.PositionVerticalCaptionElementOnTop(groupBox, workRect);
			else if ( alignment == GroupBoxCaptionAlignment.Far )
				this.PositionVerticalCaptionElementOnBottom(groupBox, workRect);
			else
				this.PositionVerticalCaptionElementOnCenter(groupBox, workRect);
		}
		#endregion PositionVerticalCaptionElementWhenNearMeansOnTop

		#region PositionVerticalLeftCaptionElement
		/// <summary>
		/// Positions the caption element based on the alignment.
		/// </summary>
		/// <param name="groupBox">the UltraGroupBox.</param>
		/// <param name="workRect">the area the element can work inside.</param>
		private void PositionVerticalLeftCaptionElement( UltraGroupBox groupBox, Rectangle workRect )
		{
			bool drawBackwards = groupBox.VerticalTextOrientationUnresolved != GroupBoxVerticalTextOrientation.TopToBottom;

			// The Header is oriented to the left.
			// Position the element to be drawn from near to far( top to bottom ) or from far to near( bottom 
			// to top )depending on the text orientation to be right to left(true) or left to right(false).
			if ( drawBackwards )
				this.PositionVerticalCaptionElementWhenNearMeansOnBottom(groupBox, workRect);
			else
				this.PositionVerticalCaptionElementWhenNearMeansOnTop(groupBox, workRect);
		}
		#endregion PositionVerticalLeftCaptionElement

		#region PositionVerticalRightCaptionElement
		/// <summary>
		/// Positions the caption element based on the alignment.
		/// </summary>
		/// <param name="groupBox">the UltraGroupBox.</param>
		/// <param name="workRect">the area the element can work inside.</param>
		private void PositionVerticalRightCaptionElement( UltraGroupBox groupBox, Rectangle workRect )
		{
			// The Header is oriented to the right.
			// Position the element to be drawn from near to far( top to bottom ) or from far to near( bottom 
			// to top ) depending on the text orientation.
			bool drawBackwards = groupBox.VerticalTextOrientationUnresolved == GroupBoxVerticalTextOrientation.BottomToTop;


			if ( drawBackwards )
				this.PositionVerticalCaptionElementWhenNearMeansOnBottom(groupBox, workRect);
			else
				this.PositionVerticalCaptionElementWhenNearMeansOnTop(groupBox, workRect);
		}
		#endregion PositionVerticalRightCaptionElement
		#endregion PositionVerticalCaptionElement

		#endregion Methods

		#region Properties

		#region IsDesignMode

		private bool IsDesignMode
		{
			get
			{
				UltraGroupBox gb = this.GroupBox;

				if ( false == hasCheckedForDesignMode && null != gb )
				{
					this.isDesignMode = gb.IsDesignMode;
					this.hasCheckedForDesignMode = true;
				}

				return this.isDesignMode;
			}
		}

		#endregion IsDesignMode

		#region CaptionElem
		// The element responsible for displaying the GroupBox's image and text.
		internal ImageAndTextUIElementEx CaptionElem
		{
			get 
			{
				if ( null == this.imageAndTextUIElementEx )
					this.imageAndTextUIElementEx = new ImageAndTextUIElementEx(this);

				return this.imageAndTextUIElementEx;
			}
		}
		#endregion CaptionElem
        
		#region ExpansionElem

        // The element responsible for displaying the expansion
        // indicator and responding to click events.
        // only required for ExpandableGroupBoxes.
        internal GroupBoxExpansionIndicatorUIElement ExpansionElem
        {
            get
            {
				if (null == this.GroupBox || false == this.GroupBox.HasExpansionIndicator)
					return null;

                if ( this.expansionIndicatorUIElement == null )
                    this.expansionIndicatorUIElement = new GroupBoxExpansionIndicatorUIElement(this);

                return this.expansionIndicatorUIElement;
            }
        }

		#endregion ExpansionElem

		#region ReceivedMouseDown

		internal bool ReceivedMouseDown
		{
			get{ return this.receivedMouseDown; }
			set{ this.receivedMouseDown = value; }
		}
		#endregion ReceivedMouseDown

		#endregion Properties
		
	}

	/// <summary>
	/// Single helper class that stores common methods used by both the header element and
	/// by the group box.
	/// </summary>
	internal class GroupBoxUtil
	{
		#region Constructor

		private GroupBoxUtil()
		{
		}

		#endregion Constructor

		#region CreateAppearanceHolder
		/// <summary>
		/// Creates an appearance holder cache.
		/// </summary>
		/// <param name="handler"></param>
		/// <returns></returns>
		internal static AppearanceHolder CreateAppearanceHolder( Shared.SubObjectPropChangeEventHandler handler )
		{
			AppearanceHolder holder = new AppearanceHolder();
			holder.SubObjectPropChanged += handler;

			return holder;
		}
		#endregion CreateAppearanceHolder

		#region GetOffice2003DarkPen
		internal static Pen GetOffice2003DarkPen( ref UIElementDrawParams drawParams )
		{
			Color borderColor = ((MicrosoftColorTable)Office2003ColorTable.Colors).OutlookNavPaneBorder;
			if ( ! drawParams.AppearanceData.BorderColor.IsEmpty 
				&& drawParams.AppearanceData.BorderColor != Color.Transparent )
				borderColor = drawParams.AppearanceData.BorderColor;

			return drawParams.GetPen( DrawCache.PenType.Solid, borderColor );
		}
		#endregion GetOffice2003DarkPen

		#region GetOffice2003LightPen
		internal static Pen GetOffice2003LightPen( ref UIElementDrawParams drawParams )
		{
			Color borderColor = ((MicrosoftColorTable)Office2003ColorTable.Colors).MainMenuBarGradientDark;
			if ( ! drawParams.AppearanceData.BorderColor.IsEmpty 
				&& drawParams.AppearanceData.BorderColor != Color.Transparent)
				borderColor = drawParams.AppearanceData.BorderColor;

			return drawParams.GetPen( DrawCache.PenType.Solid, borderColor );
		}
		#endregion GetOffice2003LightPen

		#region GetVisualStudio2005DarkPen
		internal static Pen GetVisualStudio2005DarkPen( ref UIElementDrawParams drawParams )
		{
			Color borderColor = Color.Gray;
			if ( ! drawParams.AppearanceData.BorderColor.IsEmpty 
				&& drawParams.AppearanceData.BorderColor != Color.Transparent)
				borderColor = drawParams.AppearanceData.BorderColor;

			return drawParams.GetPen( DrawCache.PenType.Solid, borderColor );
		}
		#endregion GetVisualStudio2005DarkPen

		#region GetVisualStudio2005LightPen
		internal static Pen GetVisualStudio2005LightPen( ref UIElementDrawParams drawParams )
		{
			Color borderColor = Color.LightGray;
			if ( ! drawParams.AppearanceData.BorderColor.IsEmpty 
				&& drawParams.AppearanceData.BorderColor != Color.Transparent)
				borderColor = drawParams.AppearanceData.BorderColor;

			return drawParams.GetPen( DrawCache.PenType.Solid, borderColor );
		}
		#endregion GetVisualStudio2005LightPen

		#region GetOffice2007DarkPen
		internal static Pen GetOffice2007DarkPen(ref UIElementDrawParams drawParams )
		{
			Color borderColor = Office2007ColorTable.Colors.GroupBoxBorderColorDark;
			if ( ! drawParams.AppearanceData.BorderColor.IsEmpty 
				&& drawParams.AppearanceData.BorderColor != Color.Transparent )
				borderColor = drawParams.AppearanceData.BorderColor;

			return drawParams.GetPen( DrawCache.PenType.Solid, borderColor );
		}
		#endregion GetOffice2007DarkPen
		
		#region GetOffice2007LightPen
		internal static Pen GetOffice2007LightPen( ref UIElementDrawParams drawParams )
		{
			Color borderColor = Office2007ColorTable.Colors.GroupBoxBorderColorLight;
			if ( ! drawParams.AppearanceData.BorderColor.IsEmpty 
				&& drawParams.AppearanceData.BorderColor != Color.Transparent)
				borderColor = drawParams.AppearanceData.BorderColor;

			return drawParams.GetPen( DrawCache.PenType.Solid, borderColor );
		}
		#endregion GetOffice2007LightPen

		#region ShouldUseNewAppearance
		internal static bool ShouldUseNewAppearance(AppearanceHolder currentAppHolder, AppearanceBase newApp)
		{
			return null == currentAppHolder || 
				false == currentAppHolder.HasAppearance ||
				false == object.ReferenceEquals(newApp, currentAppHolder.Appearance);
				
		}
		#endregion ShouldUseNewAppearance
		
		#region ValidateEnumValue
		internal static void ValidateEnumValue(Type enumType, object enumValue)
		{
			if (false == Enum.IsDefined(enumType, enumValue))
				throw new System.ComponentModel.InvalidEnumArgumentException(
					Shared.SR.GetString("LE__Exception_2"), (int)enumValue, enumType);	
		}
		#endregion ValidateEnumValue
        
		#region CaptionOffset

		internal static int CaptionOffset
		{
			get { return 5; }
		}

		#endregion CaptionOffset
        
		#region GapBetweenBorderAndExpansionIndicator

		internal static int GapBetweenBorderAndExpansionIndicator
		{
			get { return 2; }
		}

		#endregion GapBetweenBorderAndExpansionIndicator       
	}
}
