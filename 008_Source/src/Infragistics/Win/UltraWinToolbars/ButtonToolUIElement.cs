using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using APPFLAGS = Infragistics.Win.AppearancePropFlags;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ButtonToolUIElement Class

	/// <summary>
	/// Defines the UIElement for a <see cref="ButtonTool"/>.
	/// </summary>
	public class ButtonToolUIElement : ImageAndTextButtonUIElement
	{
		#region Private variables

		private DateTime lastClickProcessedTime = DateTime.MinValue;
		private bool mouseDownSinceLastClick = false;

		TextUIElement textElementLine1 = null;
		TextUIElement textElementLine2 = null;
        
		ToolBase tool;

		#endregion // Private variables

		#region Constructors

		internal ButtonToolUIElement(UIElement parent, ToolBase tool, UIElementButtonType buttonType)
			: base(parent, buttonType)
		{
			// Initialize the UIElement object.
			//
			this.InitializeElement(tool);
		}

		#endregion // Constructors

		#region Base class overrides

		#region BorderSides

		/// <summary>
		/// Gets the border sides for this <see cref="ButtonToolUIElement"/>.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
                // Draw no border sides for SystemMenuTools
                //
                if (this.tool is SystemMenuTool)
                    return (Border3DSide)0;

				Infragistics.Win.UltraWinToolbars.UltraToolbarsManager manager = this.ToolbarsManager;

				if (null != manager && null != this.tool)
				{
					PopupToolBase popupTool = this.tool.PopupTool;

					if (null != popupTool && popupTool.DisplayDropDownArrow)
					{
						if (popupTool.IsOpen || !popupTool.DisplayDropDownArrowSegmented)
						{
							switch (this.ButtonStyle)
							{
								case UIElementButtonStyle.Office2007RibbonButton:
                                case UIElementButtonStyle.ScenicRibbonButton:
									return this.Parent.BorderSides & (Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom);
                                
                                default:
                                    if (manager.IsNonOffice2000Style)
                                        return this.Parent.BorderSides & (Border3DSide.Left | Border3DSide.Top | Border3DSide.Bottom);
                                    
                                    return this.Parent.BorderSides;
							}
						}
					}
				}

				return base.BorderSides;
			}
		}

		#endregion // BorderSides

		#region BorderStyle

		/// <summary>
		/// Gets the border style for the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				if (null != this.tool)
				{
					Infragistics.Win.UltraWinToolbars.UltraToolbarsManager manager = this.ToolbarsManager;
					if (null == manager)
						return UIElementBorderStyle.Default;

					// no border for the system menu
					//
					if (this.tool is SystemMenuTool)
						return UIElementBorderStyle.None;

					if (this.tool is SystemActionTool && this.tool.OwnerIsToolbarInternal)
						return UIElementBorderStyle.Raised;

					if (ToolbarStyle.ScenicRibbon == manager.StyleResolved && Utilities.IsHighContrast)
						return UIElementBorderStyle.Solid;

					PopupToolBase popup = this.tool.PopupTool;
			
					if (null != popup && popup.IsOpen)
					{
						if (manager.IsNonOffice2000Style)
							return this.Parent.BorderStyle;

						return UIElementBorderStyle.InsetSoft;
					}
				}

				return base.BorderStyle;
			}
		}

		#endregion // BorderStyle

		#region ButtonClick

		/// <summary>
		/// Processes a 'left' button click
		/// </summary>
		/// <returns>Returns true if the button click processing was performed. This is used by derived classes to determine if they should process the click</returns>
		protected override bool ButtonClick()
		{
			this.DoClickProcessing(null);

			return true;
		}

		#endregion //ButtonClick

		#region ButtonState		
	
		/// <summary>
		/// Returns or sets the value that indicates the state of the UI element as determined
		/// by theme specific mouse behavior.
		/// </summary>
		public override UIElementButtonState ButtonState
		{
			get 
            {
                // Reset the mouse down/hot tracking
                // highlight bits for the system menu tool
                //
                if (this.tool is SystemMenuTool)
                    return base.ButtonState & ~(UIElementButtonState.MouseDown | UIElementButtonState.HotTracked | UIElementButtonState.Pressed);

				if (this.ButtonStyle == UIElementButtonStyle.Office2003ToolbarButton)
					return base.ButtonState;

				PopupToolBase poptool = this.tool.PopupTool;

				if (null != poptool)
				{
					// Check for DrawAsActive and indicate hot tracked if so
					if (poptool.IsOpen || poptool.DrawAsActive) 
						return base.ButtonState | UIElementButtonState.HotTracked;
				}

				bool drawAsActive = this.tool.DrawAsActive;

				if (drawAsActive)
				{
					// indicate hot tracked unless a ribbon button is
					// in the mouse down state
					if (	(tool.ButtonStyle != UIElementButtonStyle.Office2007RibbonButton &&
							 tool.ButtonStyle != UIElementButtonStyle.ScenicRibbonButton) ||
						(base.ButtonState & UIElementButtonState.MouseDown) != UIElementButtonState.MouseDown)
					{
						return base.ButtonState | UIElementButtonState.HotTracked;
					}

				}
                else
                {
                    if (this.IsMouseOver && !this.tool.EnabledResolved)
                        buttonStateValue ^= UIElementButtonState.HotTracked;
                }


				// if not draw as active then always 
				// take out the hot tracked bit otherwise after
				// the mouse has been down it will stay set
				//
                if (!drawAsActive)
                    return base.ButtonState & (~UIElementButtonState.HotTracked); 
                else
                    return base.ButtonState;
			}

			set 
			{ 
				base.ButtonState = value; 
			}
		}

		#endregion // ButtonState

		#region ButtonStyle

		/// <summary>
		/// Returns the button style of the underlying Infragistics.Win.UIElement. In derived elements this
		/// property must be overridden. If style can be UIElementStyle.Office2003 and the system is Themed
		/// it will use Theme drawing regardless of this setting. 
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{ 
				return this.tool.ButtonStyle;
			}
		}

		#endregion // ButtonStyle

		#region ClipSelf

		/// <summary>
		/// Determines if the element draws any of its foreground.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is read-only at run-time.</p>
		/// <seealso cref="UIElement.HasForeground"/>
		/// <seealso cref="UIElement.HasBorders"/>
		/// <seealso cref="UIElement.HasTheme"/>
		/// </remarks>
		/// <seealso cref="ClipSelf"/>
		protected override bool ClipSelf
		{
			get
			{
				Infragistics.Win.Corners corners = this.CalculateRoundCorners();
				if (corners != Infragistics.Win.Corners.None)
					return true;

				return base.ClipSelf;
			}
		}

		#endregion // ClipSelf

		#region DrawBackColor

		/// <summary>
		/// Draws the background color of the element's rect.
		/// </summary>
		/// <param name="drawParams">An <see cref="UIElementDrawParams"/> instance.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// Draw the back color of the element unless overridden 
			// in a derived class.
			//
            Infragistics.Win.UltraWinToolbars.ToolBase toolbase = this.tool;

			Infragistics.Win.UltraWinToolbars.PopupToolBase popupTool = toolbase as PopupToolBase;

			if (toolbase is SystemMenuTool)
				return;
            
            bool handled = true;
            Rectangle rect = this.Rect;

            if (popupTool != null)
            {
                if (this.ButtonStyle == UIElementButtonStyle.WindowsVistaToolbarButton)
                {
                    PopupToolUIElement popupToolUIElement = this.parentElement as PopupToolUIElement;

                    if (popupToolUIElement != null)
                    {
                        drawParams.DrawBackColor(drawParams.InvalidRect );

                        bool opened = popupTool.IsOpen || popupTool.IsOpening;

                        bool overlayDrawn = !opened && this.IsMouseOver;

                        bool isChecked = popupTool.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton && popupTool.Checked;

                        // Only draw for the segmented style
                        if (popupTool.IsSegmentedDropDownArrowStyle && !opened && 
                            popupTool.DrawAsActive && popupToolUIElement.IsMouseOver && !overlayDrawn && !isChecked && !this.IsMouseDown && this.Enabled)
                        {
                            // Draw the overlay on the top half only.
                            DrawUtility.DrawWindowsVistaToolbarButtonOverlay(ref drawParams, true, this.IsMouseDown, popupTool.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton, isChecked, popupToolUIElement.IsMouseOver);

                            // Keep the glow just on the top half by drawing the semi-transparent
                            // highlight over the top half only.
                            using (Brush topHalfHighlightOverlayBrush = new SolidBrush(WindowsVistaColorTable.Colors.SplitButtonExtraHightlightOverlayColor))
                            {
                                Rectangle highlightRect = this.Rect;
                                highlightRect.Height /= 2;
                                drawParams.Graphics.FillRectangle(topHalfHighlightOverlayBrush, highlightRect);
                            }
                        }

                        return;
                    }
                }
                // the button style that hot tracks and in which case we need to fill with the hot tracked color
                else if (toolbase.ButtonStyle != UIElementButtonStyle.Office2007RibbonButton &&
                        toolbase.ButtonStyle != UIElementButtonStyle.ScenicRibbonButton)
                {
                    // if the element is not pressed and not mouse-down then don't paint the element back color
                    if (!toolbase.IsPressed && !this.IsMouseDownAndOver)
                        return;

                    // if the item is open, then don't draw it
                    if (popupTool.IsOpen)
                        return;
                }
                else
                {
                    PopupToolUIElement popupToolUIElement = this.parentElement as PopupToolUIElement;

                    // if its a large tool that is pressed or checked then draw it full-height
                    if (popupTool != null && popupToolUIElement != null && toolbase.IsLargeRibbonTool)
                    {
                        bool isPressed = this.IsMouseDown;
                        bool isChecked = popupTool.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton && popupTool.Checked;

                        if (isChecked || isPressed)
                        {
                            rect = popupToolUIElement.Rect;
                            drawParams.DrawBackColor(ref drawParams.AppearanceData, rect, drawParams.InvalidRect, this.Enabled);
                            handled = false;
                        }
                    }
                }
            }

			if ( handled )
                base.DrawBackColor(ref drawParams);

			if (	UIElementButtonStyle.Office2007RibbonButton == this.ButtonStyle &&
					drawParams.AppearanceData.BackColor.A == 255 &&
					toolbase.EnabledResolved &&
					!this.IsInButtonGroup &&
					!Utilities.IsHighContrast )
			{
				
				Color glowColor = Color.Empty;

				if ( this.IsMouseDownAndOver )
					glowColor = Office2007ColorTable.Colors.ButtonPressedGlow;
				else if ( ! this.IsPressed )
				{
					if (	toolbase.DrawAsActive ||
							this.IsMouseOver ||
							this.IsMouseDown )
						glowColor = Office2007ColorTable.Colors.ButtonHighlightGlow;
				}
				else 
					// toggled down button
					if ( this.IsPressed )
				{
					if ( this.IsMouseOver )
						glowColor = Office2007ColorTable.Colors.ButtonHighlightCheckedGlow;
					else
						glowColor =Office2007ColorTable.Colors.ButtonCheckedGlow;
				}

				if (glowColor.IsEmpty)
					return;

				DrawUtility.DrawGlowGradient(rect,
					Infragistics.Win.GlowOrientation.Top,
					drawParams.Graphics,
					glowColor, ToolBase.OuterGlowColor, 
					50, 0, 100);
			}

            if (UIElementButtonStyle.ScenicRibbonButton == this.ButtonStyle)
            {
                bool isChecked = false;
                StateButtonTool stateButtonTool = toolbase as StateButtonTool;
                if (stateButtonTool != null)
                {
                    isChecked = stateButtonTool.Checked && stateButtonTool.ToolbarDisplayStyle == StateButtonToolbarDisplayStyle.Button;
                }
                else if (popupTool != null)
                {
                    isChecked = popupTool.Checked && !popupTool.IsOpen;
                }

                if (isChecked)
                    ButtonToolUIElement.DrawScenicRibbonPressedShadow(ref drawParams, this.Rect); 
            }
		}

		#endregion // DrawBackColor

		#region DrawBorders

		/// <summary>
		/// Draws the borders of the element's rect.
		/// </summary>
		/// <param name="drawParams">An <see cref="UIElementDrawParams"/> instance.</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			// Don't draw borders for SystemMenuTools
			//
			if (this.tool is SystemMenuTool)
				return;

			PopupToolBase popupTool = this.tool.PopupTool;
            
			switch (this.ButtonStyle)
			{
				case UIElementButtonStyle.Office2007RibbonButton:
				case UIElementButtonStyle.ScenicRibbonButton:
				{
					// in high contrast the scenic ribbon buttons use the default borders
					if (this.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton &&
						Utilities.IsHighContrast)
						break;

					if (ShouldDrawRoundedBorders)
					{
						UIElementButtonState buttonState = this.ButtonState;

						Corners corners = this.CalculateRoundCorners();
						
						if (this.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton)
						{
							DrawUtility.DrawScenicRibbonButtonBorders(ref drawParams, buttonState, corners);
						}
						else
						{
							DrawUtility.DrawOffice2007RibbonButtonBorders(ref drawParams, buttonState, this.tool.EnabledResolved, corners);

							if (buttonState == UIElementButtonState.Normal && this.tool.Owner is ApplicationMenuFooterToolbar)
							{
								DrawUtility.DrawOffice2007RibbonButtonBorders(
									ref drawParams,
									corners,
									Office2007ColorTable.Colors.ButtonBorderColor,
									Office2007ColorTable.Colors.ButtonBorderColor,
									Color.Transparent);
							}
						}
					}

					// now see if we need to draw button group separators
					//
					if ( this.ShouldDrawGroupButtonSeparators )
					{
						RibbonButtonGroupUIElement bgElem = this.GetRibbonButtonGroupUIElement();

						if ( bgElem != null )
						{
							Rectangle elemRect = this.Rect;
							bool isLeftElement  = elemRect.Left  == bgElem.Rect.Left;
							bool isRightElement = elemRect.Right == bgElem.Rect.Right;

							Rectangle rectInsideBorders = this.RectInsideBorders;

							Graphics g = drawParams.Graphics;


							bool isScenicRibbonTool = UIElementButtonStyle.ScenicRibbonButton == this.Tool.ButtonStyle;

							if (!isRightElement)
							{
								Pen darkPen;
								Point startPoint, endPoint;

								if (isScenicRibbonTool)
								{
									darkPen = drawParams.GetPen(DrawCache.PenType.Solid,
										ScenicRibbonColorTable.Colors.ButtonGroupSeparatorDark);

									startPoint = new Point(rectInsideBorders.Right - 1, rectInsideBorders.Top + 2);
									endPoint = new Point(rectInsideBorders.Right - 1, rectInsideBorders.Bottom - 3);
								}
								else
								{
									darkPen = drawParams.GetPen(DrawCache.PenType.Solid,
										Office2007ColorTable.Colors.ButtonGroupSeparatorDark);

									startPoint = new Point(rectInsideBorders.Right - 1, rectInsideBorders.Top + 1);
									endPoint = new Point(rectInsideBorders.Right - 1, rectInsideBorders.Bottom - 2);
								}

								// draw the right side separator dark line
								g.DrawLine(darkPen, startPoint, endPoint);

								if (isScenicRibbonTool)
								{
									// draw extra light line inside the right side
									Pen lightPen = drawParams.GetPen(DrawCache.PenType.Solid2,
										ScenicRibbonColorTable.Colors.ButtonGroupSeparatorLight);

									startPoint = new Point(rectInsideBorders.Right - 2, rectInsideBorders.Top + 2);
									endPoint   = new Point(rectInsideBorders.Right - 2, rectInsideBorders.Bottom - 3);

									// draw the line
									g.DrawLine(lightPen, startPoint, endPoint);
								}
							}

							bool buttonGroupHasOnlyButtons = bgElem.HasOnlyButtons;

							// if its all buttons then indent by 1. Otherwise 0
							int leftIndent = buttonGroupHasOnlyButtons ? 1 : 0;

							if (!isLeftElement)
							{
								Pen lightPen;
								Point startPoint, endPoint;

								if (isScenicRibbonTool)
								{
									lightPen = drawParams.GetPen(DrawCache.PenType.Solid2,
										ScenicRibbonColorTable.Colors.ButtonGroupSeparatorLight);

									startPoint = new Point(rectInsideBorders.Left + leftIndent, rectInsideBorders.Top + 2);
									endPoint = new Point(rectInsideBorders.Left + leftIndent, rectInsideBorders.Bottom - 3);
								}
								else
								{
									lightPen = drawParams.GetPen(DrawCache.PenType.Solid2,
										Office2007ColorTable.Colors.ButtonGroupSeparatorLight);

									startPoint = new Point(rectInsideBorders.Left + leftIndent, rectInsideBorders.Top + 1);
									endPoint = new Point(rectInsideBorders.Left + leftIndent, rectInsideBorders.Bottom - 2);
								}																	

								// draw the left side separator light line
								g.DrawLine(lightPen, startPoint, endPoint);
							}
						}
					}
				}
					return;
				case UIElementButtonStyle.WindowsVistaToolbarButton:
					if (ShouldDrawRoundedBorders)
					{
						Corners corners = this.CalculateRoundCorners();
						DrawUtility.DrawWindowsVistaToolbarButtonBorders(ref drawParams, corners);
					}
					return;
			}

			// When the owning popup tool is open draw the borders
			// for the non Office2000 styles.
			if(popupTool != null && popupTool.IsOpen)
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				if (null != manager && manager.IsNonOffice2000Style)
				{
					drawParams.DrawBorders();
					return;
				}
			}

			base.DrawBorders(ref drawParams);
		}

		#endregion // DrawBorders

		#region DrawImageBackground

		/// <summary>
		/// Draw the image background.
		/// </summary>
		/// <param name="drawParams">An <see cref="UIElementDrawParams"/> instance.</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// Don't draw the image background in a system menu tool
			//
			if (this.tool is SystemMenuTool)
				return;

			// we don't want the client area drawn on the popups
			if (this.tool is SystemActionTool)
				return;
			if (null != this.tool && null != this.tool.PopupTool)
				return;
			
			base.DrawImageBackground(ref drawParams);
		}

		#endregion // DrawImageBackground

		#region DrawForeground

		/// <summary>
		/// Draws the foreground of the element's rect.
		/// </summary>
		/// <param name="drawParams">An <see cref="UIElementDrawParams"/> instance.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			// Don't draw the foreground for system menu tools
			//
			if (this.tool is SystemMenuTool)
				return;
        
			base.DrawForeground(ref drawParams);

			// we don't want the foreground drawn on the popups
			if (null != this.tool && null != this.tool.PopupTool)
				return;

			// Now see if we are customizing and this tool
			// is selected. If so draw an etched rectangle
			// around the element.
			//
			UltraToolbarsManager manager = this.ToolbarsManager;

			if (null == manager)
				return;

			if (manager.CustomizingTool(this.tool))
				manager.DrawToolSelectionRect(this,
					ref drawParams,
					this.tool);

            if (null != this.tool)
                this.tool.DrawToolInsertionBar(this, ref drawParams);
		}

		#endregion // DrawForeground

		#region DrawTheme

		/// <summary>
		/// Draws the theme.
		/// </summary>
		/// <param name="drawParams">An <see cref="UIElementDrawParams"/> instance.</param>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			return false;
		}

		#endregion // DrawTheme

		#region InitAppearance

		/// <summary>
		/// Initializes the resolved appearance with the appearance attributes
		/// that are defined in this element. The <paramref name="requestedProps"/> parameter
		/// specifies the properties that are being resolved, and will contain
		/// any properties that were not resolved. If no properties are returned return values
		/// for that property will not call back to the element.
		/// </summary>
		/// <param name="appearance">Resolved appearance object.</param>
		/// <param name="requestedProps">Flags specifying which properties should be resolved.</param>
		/// <remarks>
		/// <p class="body">The properties specified in the <paramref name="requestedProps"/> parameter
		/// will not be resolved by this call.</p>
		/// </remarks>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			Infragistics.Win.UltraWinToolbars.UltraToolbarsManager manager = this.ToolbarsManager;

			if (null == manager)
				return;

			// When the style is Office2000 and the state button is down
			// draw the background hatched.
			if ( manager.StyleResolved == ToolbarStyle.Office2000  &&
					!( tool is SystemMenuTool ) && // Don't change for system menu tools
					this.IsStateButtonDown &&
					!this.IsMouseOver && !this.IsMouseOver )
			{
				appearance.BackHatchStyle = BackHatchStyle.Percent50;
				appearance.BackColor2 = Color.White;
				appearance.BackGradientStyle = GradientStyle.None;

				requestedProps = requestedProps & ~( AppearancePropFlags.BackHatchStyle |
						AppearancePropFlags.BackGradientStyle |
						AppearancePropFlags.BackColor2 );
			}

			UIElementButtonState buttonState = this.ButtonState;

			bool isDrawAsActive = this.tool.DrawAsActive;

			object popupGroupInfo = null;

			if (this.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton ||
				this.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton )
			{
				if (isDrawAsActive && 
					this.IsMouseDown &&
					!this.IsMouseOver )
						isDrawAsActive = false;

				PopupToolBase popupTool = this.tool != null ? this.tool.PopupTool : null; 

				PopupToolUIElement pte = this.parentElement as PopupToolUIElement; 
				
				if (null != popupTool && pte != null)
				{
					bool opened = popupTool.IsOpen || popupTool.IsOpening;

					bool drawAsActive = (popupTool.DrawAsActive || opened);

					isDrawAsActive = drawAsActive;

					bool overlayDrawn = !opened && this.IsMouseOver;

					bool isMousePressed  = this.IsMouseDown;
					bool isChecked  = popupTool.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton && popupTool.Checked;
					bool highlightSplitOverlay = popupTool.IsSegmentedDropDownArrowStyle && drawAsActive && (pte.IsMouseOver || opened) && this.ButtonStyle != UIElementButtonStyle.ScenicRibbonButton && !overlayDrawn;

                    if (!highlightSplitOverlay && popupTool.IsOpen && popupTool.IsSegmentedDropDownArrowStyle && popupTool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton)
                        highlightSplitOverlay = true;

					
					if ( isChecked &&
						!(highlightSplitOverlay && popupTool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton) )
					{
						// its always checked so remove the hot tracking bit.
						// Only change the state if the mouse is NOT over the button, otherwise we will not get the
						// hot-tracked background when the button loses state.
						if ( !overlayDrawn )
							buttonState &= ~UIElementButtonState.HotTracked;
						popupGroupInfo = new ToolBase.ResolveAppearanceRibbonButtonInfo( this.ButtonType, buttonState);
					}
					else if (isMousePressed )
					{
						// while the mouse is pressed, the button looks like its toggled down
						popupGroupInfo = new ToolBase.ResolveAppearanceRibbonButtonInfo( this.ButtonType, buttonState );
					}
					else if ( highlightSplitOverlay )
					{
						// if this attribute was not set before, then apply it, and then erase the request for it.
						// Otherwise, the users settings would be clobbered by this
						if((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
						{
							if (this.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton)
								appearance.BackColor = ScenicRibbonColorTable.Colors.ButtonHighlightLightenColor;
							else
								appearance.BackColor = Office2007ColorTable.Colors.ButtonHighlightBorderInner;

							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}
                                                
						if((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle )) 
						{
							appearance.BackGradientStyle = GradientStyle.None;
							requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
						}
						
						if((requestedProps & AppearancePropFlags.BackHatchStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackHatchStyle )) 
						{
							appearance.BackHatchStyle = BackHatchStyle.None;
							requestedProps = requestedProps & ~AppearancePropFlags.BackHatchStyle;
						}												
					}
					else
						if((requestedProps & AppearancePropFlags.BackColorAlpha) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorAlpha )) 
					{
						appearance.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColorAlpha;
					}
				}
			}

			if ( popupGroupInfo == null )
			{
				if (!isDrawAsActive)
					buttonState &= ~UIElementButtonState.HotTracked;

				popupGroupInfo = new ToolBase.ResolveAppearanceRibbonButtonInfo(this.ButtonType, buttonState);
			}

			bool isMouseDownAndOver = this.IsMouseDownAndOver;
			bool isPressed			= this.tool.IsPressed;
			
			
			// When using high contrast we don't want to apply any appearance since the borders
			// are drawn using the system colors. If the requested BorderColor and BorderColor2
			// properties are going to be empty, then set them to system colors.
			if (Utilities.IsHighContrast)
			{
				if ((APPFLAGS.BorderColor == (requestedProps & APPFLAGS.BorderColor)) &&
					false == appearance.HasPropertyBeenSet(APPFLAGS.BorderColor))
				{							
					if (true == isPressed && false == isMouseDownAndOver)
					{						
						appearance.BorderColor = Color.Transparent;
						requestedProps ^= APPFLAGS.BorderColor;
					}
					else if (true == isMouseDownAndOver)
					{
						appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
						requestedProps ^= APPFLAGS.BorderColor;
					}
					else if (true == this.IsHotTracked)
					{
						appearance.BorderColor = System.Drawing.SystemColors.HighlightText;
						requestedProps ^= APPFLAGS.BorderColor;
					}
				}
				if ((APPFLAGS.BorderColor2 == (requestedProps & APPFLAGS.BorderColor2)) &&
					false == appearance.HasPropertyBeenSet(APPFLAGS.BorderColor2))
				{
					if (true == isPressed && false == isMouseDownAndOver)
					{						
						appearance.BorderColor2 = Color.Transparent;
						requestedProps ^= APPFLAGS.BorderColor2;
					}	
					if (true == isMouseDownAndOver)
					{
						appearance.BorderColor2 = System.Drawing.SystemColors.ControlDark;
						requestedProps ^= APPFLAGS.BorderColor2;
					}	
				}															
			}

			this.tool.ResolveAppearance(false, ref appearance, ref requestedProps, isDrawAsActive, ((isPressed || isMouseDownAndOver) ? true : false), popupGroupInfo);

			bool applyXPLightColor;

			switch (this.Tool.ButtonStyle)
			{
				case UIElementButtonStyle.Office2007RibbonButton:
				case UIElementButtonStyle.WindowsVistaToolbarButton:
				case UIElementButtonStyle.ScenicRibbonButton:
					applyXPLightColor = false;
					break;
				default:
					applyXPLightColor = true;
					break;
			}
			
			if (isDrawAsActive && manager.IsNonOffice2000Style)
			{
				if (applyXPLightColor)
				{
					if ( isMouseDownAndOver ||
						 this.IsMouseOver && isPressed && this.tool.PopupTool == null)
					{
						if (appearance.BackColor == XPItemColor.HighlightMouseOver ||
							appearance.BackColor == XPItemColor.HighlightStateToolPressed)

							appearance.BackColor = XPItemColor.HighlightMouseDown;
						else
						{
                            if (manager.StyleResolved != ToolbarStyle.VisualStudio2005)
                            {
                                appearance.BackColor = UltraToolbarsManager.DarkenColor(appearance.BackColor, 25);
                            }
                            else
                            {
                                appearance.BackColor = UltraToolbarsManager.DarkenColor(appearance.BackColor, 30);
                            }
						}
					}
				}
			}

            QuickAccessToolbar qat = Tool.OwningToolbarBase as QuickAccessToolbar;
            if (qat != null && qat.Location == QuickAccessToolbarLocation.AboveRibbon)
            {
                // Don't resolve the BackColorAlpha for tools in the quick access
                // toolbar above the ribbon.
                requestedProps = requestedProps & ~AppearancePropFlags.BackColorAlpha;
            }
		}
		#endregion // InitAppearance

		#region IsShadowImageSupported

		/// <summary>
		/// Indicates if the shadow image like disabled, pushed, etc. are supported
		/// </summary>
		protected override bool IsShadowImageSupported
		{
			get
			{
				// If we're in a taskpane toolbar, we want to use the disabled shadow image, which
				// in ImageUIProvider, will use Windows.Forms software to gray the image, which gives
				// us a better result than using menu images from mapped taskpane toolbars.
				if (tool != null && tool.OwnerIsToolbarInternal && tool.OwningToolbarInternal.OwningTaskPaneToolbar != null)
					return false;

				return true;
			}
		}

		#endregion // IsShadowImageSupported

		#region OnClick

		/// <summary>
		/// Raised when the element is clicked.
		/// </summary>
		protected override void OnClick()
		{
			base.OnClick();
		}
		#endregion //OnClick

		#region OnDoubleClick

		/// <summary>
		/// Raised when the element is double-clicked.
		/// </summary>
		protected override void OnDoubleClick(bool adjustableArea)
		{
			// We shouldn't get double clicks if the tool is not enabled.
			// 
			if ( null != this.tool && !this.tool.EnabledResolved )
				return;

			base.OnDoubleClick(adjustableArea);
		}

		#endregion // OnDoubleClick

		#region OnAfterDraw

		/// <summary>
		/// Called after the element has been drawn.
		/// </summary>
		/// <param name="drawParams">The UIElementDrawParams to be used for drawing the element</param>
		protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
		{
			// we don't want the foreground drawn on the popups
			if (null != this.tool && null != this.tool.PopupTool)
				return;

			// Now see if we are customizing and this tool
			// is selected. If so draw an etched rectangle
			// around the element.
			//
			UltraToolbarsManager manager = this.ToolbarsManager;

			if (null == manager)
				return;

			if (manager.CustomizingTool(this.tool))
				manager.DrawToolSelectionRect(this,
					ref drawParams,
					this.tool);

			if (null != this.tool)
				this.tool.DrawToolInsertionBar(this, ref drawParams);
		}

		#endregion // OnAfterDraw

		#region OnButtonStateChange

		/// <summary>
		/// Called when the button state changes.
		/// </summary>
		protected override void OnButtonStateChange()
		{
			base.OnButtonStateChange();

			// Only dirty when the element is not being drawn -
			// otherwise, this may happen during the draw phase, which would
			// cause an Exception to be thrown. 
			if (this.tool.UnderlyingTool is StateButtonTool ||
				this.IsDrawing)
				return;

            this.Parent.DirtyChildElements( this.tool.PopupTool != null );
		}

		#endregion //OnButtonStateChange

		#region OnMouseDown
		/// <summary>
		/// Raised when the mouse button is pressed within the rect of this ui element.
		/// </summary>
		/// <param name="e">Mouse event arguments.</param>
		/// <param name="adjustableArea">True if the mouse position is within the PrimaryResizeAreaHeight or Width	 area.</param>
		/// <param name="captureMouseForElement">Out parameter to turn on mouse capture 
		/// for this element. A non-null value will cause mouse-capture to be turned on and the 
		/// corresponding UIElement's virtual methods (for OnMouseMove, OnMouseUp, etc.) to be called 
		/// until that element gives up the capture.</param>
		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			this.mouseDownSinceLastClick = true;

			UltraToolbarsManager manager = this.ToolbarsManager;

			if (null == manager || manager.Customizing)
				return true;

			if (!this.tool.EnabledResolved)
				return true;

			if (manager.ActiveTool != this.tool)
				// In toolbar capture mode, activate the tool without setting the capture.
				// 
				manager.InternalSetActiveTool(this.tool, true, true, true);
            
			// if this is a dropdown button then forward the mouse down
			//
			PopupToolBase popup = this.tool.PopupTool;

			if (null != popup && !popup.DisplayDropDownArrowSegmented)
			{
				PopupToolUIElement ptElem = this.Parent as PopupToolUIElement;

				if (null != ptElem)
					return ptElem.ForwardOnMouseDown(e, adjustableArea, ref captureMouseForElement);

			}

			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}
		#endregion // OnMouseDown

		#region OnMouseEnter
		
		/// <summary>
		/// Raised when the mouse enters the element's rect.
		/// </summary>
		protected override void OnMouseEnter()
		{
			UltraToolbarsManager manager = this.ToolbarsManager;

			if (null == manager || manager.Customizing)
				return;

			if ( this.tool != null && this.tool.PopupTool != null )
			{
				base.OnMouseEnter();
				return;
			}

			// Tell the tool to show it's ToolTip using a
			// custom initial delay.
			//
			this.tool.DisplayToolTip();
		
			if (this.tool.EnabledResolved)
			{
				// Activate the tool, deactivating and reactivating the
				// current tool if it's a ButtonTool.
				//
				manager.InternalSetActiveTool( this.tool, true, false );

				if ( manager.ActiveTool == null || !manager.ActiveTool.Equals( this.tool ) )
					return;
                
				// turn off releasing the mouse captures
                manager.AllowToolbarCaptureRelease = false;

                try
                {
                    // Tell the owner to close any open submenu tools
                    //
                    if (this.tool.OwnerIsToolbarInternal)
                    {
                        if ( this.tool.OwningToolbarInternal.QuickCustomizeTool != null && 
                            this.tool.OwningToolbarInternal.QuickCustomizeTool.IsOpen )
                        {
                            this.tool.OwningToolbarInternal.QuickCustomizeTool.MenuAgent.CloseDropDown( true );
                        }
                        else
                        { 
                            this.tool.OwningToolbarInternal.CloseOpenSubmenuTools( this.tool, true );
                        }
                    }
                }
                finally
                {
                    manager.AllowToolbarCaptureRelease = true;
                }
			}
			else
			{
				return;
			}

			base.OnMouseEnter();
		}

		#endregion // OnMouseEnter

		#region OnMouseHover

		/// <summary>
		/// Raised when the mouse pauses above the element's rect.
		/// </summary>
		protected override void OnMouseHover()
		{
			// check for leftbuttondown
			if ( this.IsMouseDown )
				return;

            UltraToolbarsManager manager = this.ToolbarsManager;
			// Set the manager to do immediate tool tips for the tool
			//
			if ( null == manager )
				return;

			manager.ImmediateToolTipDisplayMode = true;

			// Show the tooltip if there is no active tool
			if ( manager.ActiveTool == null )
            {
                this.tool.DisplayToolTip();
            }
		}


		#endregion // OnMouseHover

		#region OnMouseLeave
		
		/// <summary>
		/// Raised when the mouse leaves the element's rect.
		/// </summary>
		protected override void OnMouseLeave()
		{
			UltraToolbarsManager manager = this.ToolbarsManager;

			if (null == manager)
				return;

			if (manager.Customizing)
			{
				base.OnMouseLeave();
				return;
			}

			ToolBase toolBase = this.tool;

			if ( toolBase != null && toolBase.PopupTool != null )
			{
				base.OnMouseLeave();
				return;
			}

            if (toolBase != null)
    			toolBase.ForceDrawAsActive = false;

			toolBase.HideToolTip();

			manager.ImmediateToolTipDisplayMode = false;
		
			if (!toolBase.EnabledResolved)
				return;

			base.OnMouseLeave();

			if ( toolBase.EnabledResolved )
			{
                ToolBase activeTool = manager.ActiveTool;

				if ( activeTool == toolBase || activeTool == toolBase.UnderlyingTool )
				{
                    // if we have capture then don't reset the active tool. Wait till
                    // the mouse really leaves the tool in question so that we don't
                    // lose state when scrolling
                    toolBase.DeactivateToolUnlessOwnerHasCapture();
				}
			}
		}


		#endregion // OnMouseLeave

		#region OnMouseMove

		/// <summary>
		/// Raised when the mouse moves within the rect of this element.
		/// </summary>
		/// <param name="e">Mouse event arguments.</param>
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			UltraToolbarsManager manager = this.ToolbarsManager;

			if (null == manager || manager.Customizing)
				return;

			// if the active tool is not this one then bail
			//
			ToolBase toolBase = manager.ActiveTool;
			
			if (null == toolBase) 
			{
                // Tell the tool to show it's ToolTip using a
                // custom initial delay.
                //
                this.tool.DisplayToolTip();
				return;
			}

			if (!toolBase.Equals(this.tool))
				return;

			// Tell the tool to show it's ToolTip using a
			// custom initial delay.
			//
			this.tool.DisplayToolTip();
            base.OnMouseMove(e);
		}
		
		#endregion // OnMouseMove

		#region OnMouseUp

		/// <summary>
		/// Raised when the mouse button is up within the rect of this ui element.
		/// </summary>
		/// <param name="e">Mouse event arguments.</param>
		protected override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			UltraToolbarsManager manager = this.ToolbarsManager;

			if (null == manager || manager.Customizing)
				return true;

			if (!this.tool.EnabledResolved)
				return true;

			Rectangle rect = this.Rect;

			// see if the mouse up occurred within the current rect
			if ( !rect.Contains( new Point( e.X,e.Y) ) )
				// handle as a normal mouse up
				return base.OnMouseUp(e);

			return this.DoClickProcessing(e);
		}

		#endregion //OnMouseUp

		#region PositionChildElements

		/// <summary>
		/// This method is called immediately before any child positioning. This allows elements to 
		/// make adjustments that will effect the positioning of any of its child elements
		/// </summary>
		/// <remarks>
		/// <p class="body">The PositioningStarted method is called immediately before any child 
		/// elements are repositioned - either as part of their DirtyRect, QueueRepositioning 
		/// or PostionChildElements method calls</p>
		/// <p class="body">This provide a mechanism whereby the derived element can check whether anything changed 
		/// in the way its child elements will be positioned and make adjustments. For
		/// example, the grid can check its sizing mode to see what the current row height act should be</p>
		/// </remarks>
		protected override void PositionChildElements()
		{
			base.PositionChildElements ();

			ToolBase toolBase = this.tool;

			// only large ribbon tools position their text on separate lines
			bool isLargeRibbonTool = toolBase != null ? toolBase.IsLargeRibbonTool : false;

			if (!isLargeRibbonTool)
				return;

			PopupToolBase popupTool = toolBase.PopupTool;

			if (popupTool != null && popupTool.DropDownArrowStyleResolved != DropDownArrowStyle.None)
				return;

			ImageAndTextUIElement imageAndTextElement = this.GetDescendant(typeof(ImageAndTextUIElement)) as ImageAndTextUIElement;

			if (imageAndTextElement == null)
				return;

			ToolBase.LargeRibbonButtonTextInfoCache textInfo = toolBase.LargeRibbonButtonTextInfo;

			if (textInfo == null)
				return;

			this.UseTextPlacement = false;
			this.Text = null;

			UIElementBorderWidths borderWidths = DrawUtility.CalculateButtonBorderWidths(this.ButtonStyle, UIElementButtonState.Normal, this.BorderSides, this, true);

			Size imageSize = toolBase.ImageSizeResolved;

			int imageAreaHeight = imageSize.Height + 4 + borderWidths.Top + borderWidths.Bottom;
			int textAreaHeight = textInfo.TotalTextSize.Height + 2 + borderWidths.Left + borderWidths.Right;

			Rectangle rect = this.Rect;
			Rectangle imageRect = rect;
			Rectangle textRect = rect;

			int extraHeight = rect.Height - (imageAreaHeight + textAreaHeight);

			textRect.Height = rect.Height - imageAreaHeight;

			// split any extra space between the image and the text areas
			if (extraHeight > 0)
				textRect.Height -= extraHeight / 2;

			textRect.Y = rect.Bottom - textRect.Height;
			imageRect.Height -= textRect.Height;

			imageAndTextElement.Rect = imageRect;

			if (textInfo.LineCount == 0)
				return;

			// center the whole text block in the text area
			Rectangle totalTextRect = new Rectangle(Point.Empty, textInfo.TotalTextSize);
			DrawUtility.AdjustHAlign(HAlign.Center, ref totalTextRect, textRect);
			DrawUtility.AdjustVAlign(VAlign.Middle, ref totalTextRect, textRect);

			// the first line goes at the top of the text block
			Rectangle line1Rect = new Rectangle(Point.Empty, textInfo.Line1Size);
			DrawUtility.AdjustHAlign(HAlign.Center, ref line1Rect, totalTextRect);
			DrawUtility.AdjustVAlign(VAlign.Top, ref line1Rect, totalTextRect);

			// the second line goes at the bottom of the text block
			Rectangle line2Rect = new Rectangle(Point.Empty, textInfo.Line2Size);
			DrawUtility.AdjustHAlign(HAlign.Center, ref line2Rect, totalTextRect);
			DrawUtility.AdjustVAlign(VAlign.Bottom, ref line2Rect, totalTextRect);

			this.TextElementLine1.Text = textInfo.Line1;
			this.TextElementLine1.Rect = line1Rect;
			this.ChildElements.Add(this.TextElementLine1);

			if (textInfo.LineCount == 2)
			{
				this.TextElementLine2.Text = textInfo.Line2;
				this.TextElementLine2.Rect = line2Rect;
				this.ChildElements.Add(this.TextElementLine2);
			}
		}

		#endregion // PositionChildElements

		#region Region

		/// <summary>
		/// Indicates whether the UIElement is capable of defining a region
		/// which bounds the area to which it renders graphics.
		/// </summary>
		public override Region Region
		{
			get 
			{ 
				Infragistics.Win.Corners corners = this.CalculateRoundCorners();
				if (corners != Infragistics.Win.Corners.None)
					return DrawUtility.CreateBorderRegion(this.Rect, UIElementBorderStyle.Rounded1Etched, corners );
				return base.Region;
			}
		}

		#endregion // Region

		#region WantsMouseHoverNotification

		/// <summary>
		/// Returns true if the control needs OnMouseHover notification via a call to OnMouseHover
		/// </summary>
		protected override  bool WantsMouseHoverNotification
		{
			get 
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				if (null == manager)
					return false;

				if (	manager.Customizing || 
						(this.tool != null && this.tool.PopupTool != null) )
					return false;

				else return true;
			}
		}

		#endregion // WantsMouseHoverNotification

        #region UIRole

        /// <summary>
        /// Returns the <see cref="Infragistics.Win.AppStyling.Role"/> that this element will use
        /// to resolve attributes. If not overridden, this method will return null.
        /// </summary>
        /// <remarks>
        /// <p class="body">The base <see cref="UIElement"/> class will query its parent element, if any, for its role. For
        /// example, resolving the <b>UIElementBorderStyle</b> appearance attribute, the element will call its
        /// <see cref="UIElement.UIRole"/> property. If this property is null, it will then call its
        /// parent's <b>UIRole</b> property and use the role returned by the parent.</p>
        /// </remarks>        
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get 
            { 
				return this.Tool != null ? 
					this.tool.OwnerIsRibbonGroup ? this.tool.UIRoleOnRibbonGroups : this.tool.UIRoleOnToolbars 
					: null;
            }
        }

        #endregion //UIRole

		#endregion // Base class overrides		

		#region Properties

		#region Private Properties

		private TextUIElement TextElementLine1
		{
			get 
			{ 
				if (null == this.textElementLine1)
				{
					this.textElementLine1 = new TextUIElement(this, null);
					this.textElementLine1.HotkeyPrefix = this.tool.HotkeyPrefix;
					this.textElementLine1.MultiLine = true;
				}

				return this.textElementLine1;
			}
		}

		private TextUIElement TextElementLine2
		{
			get 
			{ 
				if (null == this.textElementLine2)
				{
					this.textElementLine2 = new TextUIElement(this, null);
					this.textElementLine2.TextHAlign = HAlign.Left;
					this.textElementLine2.HotkeyPrefix = this.tool.HotkeyPrefix;
					this.textElementLine2.MultiLine = true;
				}

				return this.textElementLine2;
			}
		}

		#endregion // Private Properties

		#region Public Properties

		#region Tool

		/// <summary>
		/// Returns the associated <see cref="ButtonTool"/>.
		/// </summary>
		public ToolBase Tool
		{
			get
			{
				return this.tool;
			}
		}

		#endregion // Tool

		#region ToolbarsManager

		/// <summary>
		/// Returns the associated <see cref="UltraToolbarsManager"/>.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.tool.ToolbarsManager;
			}
		}

		#endregion // ToolbarsManager

		#region IsInButtonGroup

		private bool IsInButtonGroup
		{
			get
			{
				RibbonButtonGroupUIElement buttonGroup = this.GetRibbonButtonGroupUIElement( );
				return null != buttonGroup;
			}
		}

		#endregion // IsInButtonGroup

		#region ShouldDrawRoundedBorders

		internal bool ShouldDrawRoundedBorders
		{
			get
			{
				if (null == this.tool)
					return false;

				switch (this.tool.ButtonStyle)
				{
					case UIElementButtonStyle.Office2007RibbonButton:
					case UIElementButtonStyle.WindowsVistaToolbarButton:
					case UIElementButtonStyle.ScenicRibbonButton:
						if (Utilities.IsHighContrast)
							return false;
						break;
					default:
						return false;
				}

				PopupToolBase popupTool = this.tool.PopupTool;

				if (null != popupTool)
				{
					if (!popupTool.IsSegmentedDropDownArrowStyle)
						return false;

					if (popupTool.IsOpen || popupTool.IsOpening)
						return true;
				}

				// always round all four corners for the ApplicationMenu footer tools
				if (this.tool.Owner is ApplicationMenuFooterToolbar)
					return true;

				if ( this.tool.DrawAsActive ||
					this.IsStateButtonDown ) 
					return true;

				return false;
			}
		}

		#endregion // ShouldDrawRoundedBorders

		#region ShouldDrawGroupButtonSeparators

		internal bool ShouldDrawGroupButtonSeparators
		{
			get
			{
				if (null == this.tool)
					return false;

				switch (this.tool.ButtonStyle)
				{
					case UIElementButtonStyle.Office2007RibbonButton:
					case UIElementButtonStyle.ScenicRibbonButton:
						if (!this.IsInButtonGroup)
							break;

						// only draw the separators if the active state is cleared
						UIElementButtonState buttonState = this.ButtonState;

						buttonState &= ~UIElementButtonState.Selected;

						if (buttonState != UIElementButtonState.Normal)
							return false;
                        // We don't want to draw the group lines if the associated
                        // popup is open either.
                        if (this.tool != null && this.tool.PopupTool != null)
                            return false;

						return true;
				}

				return false;
			}
		}

		#endregion // ShouldDrawGroupButtonSeparators

		#endregion // Public Properties 

		#endregion // Properties

		#region Methods

		#region CalculateRoundCorners

		private Infragistics.Win.Corners CalculateRoundCorners()
		{
			if (!this.ShouldDrawRoundedBorders)
					return Infragistics.Win.Corners.None;

				Infragistics.Win.Corners corners = Infragistics.Win.Corners.All;
				
				switch (this.ButtonStyle)
				{
					case UIElementButtonStyle.Office2007RibbonButton:
					case UIElementButtonStyle.WindowsVistaToolbarButton:
					case UIElementButtonStyle.ScenicRibbonButton:
						PopupToolBase popupTool = this.tool.PopupTool;

						bool isLeftElement  = false;
						bool isRightElement = false;

						RibbonButtonGroupUIElement bgElem = this.GetRibbonButtonGroupUIElement();

						if ( bgElem != null )
						{
							corners = Infragistics.Win.Corners.None;

							Rectangle elemRect = this.Rect;
							isLeftElement  = elemRect.Left  == bgElem.Rect.Left;

							if (isLeftElement)
								corners |= Infragistics.Win.Corners.BottomLeft | Infragistics.Win.Corners.TopLeft;

							isRightElement = elemRect.Right == bgElem.Rect.Right;

							if (isRightElement && popupTool == null)
								corners |= Infragistics.Win.Corners.TopRight | Infragistics.Win.Corners.BottomRight;
						}
						else
							if (popupTool != null)
							{
								if (!popupTool.IsLargeRibbonTool)
									corners = Infragistics.Win.Corners.TopLeft | Infragistics.Win.Corners.BottomLeft;
								else
									corners = Infragistics.Win.Corners.TopLeft | Infragistics.Win.Corners.TopRight;
							}
						
						break;
				}

				return corners;
		}

		#endregion // CalculateRoundCorners

		#region ClearMouseOver
		internal void ClearMouseOver()
		{
			this.ResetButtonState();
			this.Parent.DirtyChildElements();
			this.OnMouseLeave();
		}
		#endregion //ClearMouseOver

		#region DrawScenicRibbonPressedShadow

		internal static void DrawScenicRibbonPressedShadow(ref UIElementDrawParams drawParams, Rectangle rect)
		{
			Rectangle shadowRect = new Rectangle(rect.X + 1, rect.Y - 1, rect.Width - 2, 4);

			using (LinearGradientBrush lgb = new LinearGradientBrush(shadowRect,
					Color.FromArgb(60, Color.Black), Color.FromArgb(0, Color.Black), LinearGradientMode.Vertical))
			{
				Rectangle bottomRect = new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 2, 2);

				drawParams.Graphics.FillRectangle(lgb, bottomRect);
			}
		}

		#endregion // DrawScenicRibbonPressedShadow

		#region DoClickProcessing

		private bool DoClickProcessing(System.Windows.Forms.MouseEventArgs e )
		{			
			bool retval = false;
			DateTime now = DateTime.Now;
			DateTime oldDoubleClickedTime = this.lastClickProcessedTime;

			// check for leftbuttondown
			if (!this.leftButtonDown)
				return retval;

			UltraToolbarsManager manager = this.ToolbarsManager;

			if (null == manager)
				return false;

			try
			{
				if (manager.Customizing)
					return retval;

				if ( !this.tool.EnabledResolved )
					return retval;

				// Don't process click for system menu tools
				//
				if (this.tool is SystemMenuTool)
					return retval;

				PopupToolBase popupTool  = this.tool.PopupTool;
				if ( popupTool != null && 
					 popupTool.DisplayDropDownArrow )
				{
					if ( !popupTool.DisplayDropDownArrowSegmented )
						return retval;
				}

				if (e != null)
					retval = base.OnMouseUp(e);

				// if there has been no mouse down since the previous click within
				// the double click time then don't process the click
				//
				if ( !this.mouseDownSinceLastClick && 
					  now.Subtract( oldDoubleClickedTime ).TotalMilliseconds < SystemInformation.DoubleClickTime)
					return retval;
				
				// increment the click count so that when a menu is popped up
				// as the result of the click we know that the item was clicked
				// with the mouse as opposed to invoked with the keyboard
				//
				this.tool.IncrementClickCount();

				if (manager.ActiveTool != this.tool)
					manager.InternalSetActiveTool( 
						this.tool, true, true, true );

				if ( manager.ActiveTool != this.tool )
					return retval;

				// First close all popups
				manager.PopupManager.CloseAllPopups( true );

				// then dirty the elements to resort the toolbars for the menu merging
				this.DirtyChildElements();

				// then alert the tool of the click
				this.tool.OnToolClick ();

				retval = true;

                if (null == manager || null == this.Control)
                    return false;

				if ( this.Control.IsDisposed )
					return false;

				// reset out state flags
				this.ResetButtonState();

				// Deactivate the tool if the mouse is no longer
				// over the element.
				if (manager.ActiveTool == this.tool)
				{
					Control ctl = this.Control;
                    // The control must not be disposed or disposing
                    if ( ctl != null && 
                        !ctl.IsDisposed && 
                        !ctl.Disposing )
                    { 
                        Point point = ctl.PointToClient( Control.MousePosition ); 

                        if ( !this.Rect.Contains( point ) )
                            manager.InternalSetActiveTool( this.tool, false, true );
                    }
				}
			}
			finally 
			{
				this.lastClickProcessedTime = DateTime.Now;
				this.mouseDownSinceLastClick = false;
			}

			return retval;

		}
		#endregion //DoClickProcessing

		#region GetRibbonButtonGroupUIElement
		private RibbonButtonGroupUIElement GetRibbonButtonGroupUIElement( )
		{
			UIElement parentElem = this.Parent;
			if ( parentElem is RibbonButtonGroupUIElement )
				return (RibbonButtonGroupUIElement)this.Parent;
			else if ( null != parentElem )
			{
				parentElem = parentElem.Parent;
				return parentElem as RibbonButtonGroupUIElement;
			}

			return null;
		}
		#endregion // GetRibbonButtonGroupUIElement

		#region InitializeElement

		internal void InitializeElement(ToolBase tool)
		{
			this.PrimaryContext = tool;

			this.tool = tool;
		}

		#endregion // InitializeElement

		#endregion // Methods
	}

	#endregion // ButtonToolUIElement Class
}
