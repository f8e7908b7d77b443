using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public partial class DrawUtility
	{
		/// <summary>
		/// Draws the borders for a button.
		/// </summary>
		/// <param name="gr">The Graphics object.</param>
		/// <param name="buttonStyle">The button style.</param>
		/// <param name="buttonState">The button state.</param>
		/// <param name="sides">The sides to draw.</param>
		/// <param name="borderColor3DBase">The base border color.</param>
		/// <param name="borderColor">The border color.</param>
		/// <param name="rect">The rectangle to draw in.</param>
		/// <param name="invalidRect">The invalid rectangle.</param>
		/// <param name="flatMode">True to draw flat.</param>
		/// <param name="buttonRegion">The button region, if any.</param>
		/// <param name="isDefault">True if the button is the default button.</param>
		/// <param name="drawCache">The DrawCache object.</param>
		/// <param name="isPrint">True for printing, false else.</param>
		/// <param name="borderColor2">The second border color, for buttons that require one.</param>
		internal static void DrawButtonBorders( 
			Graphics gr, 
			UIElementButtonStyle buttonStyle,
			UIElementButtonState buttonState,			
			System.Windows.Forms.Border3DSide sides, 
			Color borderColor3DBase,	
			Color borderColor, 
			Rectangle rect, 
			Rectangle invalidRect, 
			bool flatMode, 
			ImageRegion buttonRegion,
			bool isDefault,
			IDrawCache drawCache, 
			bool isPrint,
			Color borderColor2)
		{
			// if no sides are to be drawn then get out
			if ( sides == 0 )
				return;

			if (buttonStyle == UIElementButtonStyle.Default)
				buttonStyle = UIElementButtonStyle.Button;

			// a button forced flat is drawn as in the flat mode of its control, a preselected one with the default button's frame
			if ( ( buttonState & UIElementButtonState.ForceFlat ) != 0 )
				flatMode = true;
			if ( ( buttonState & UIElementButtonState.Preselected ) != 0 )
				isDefault = true;

			buttonStyle = DrawUtility.AdjustedButtonStyle(buttonStyle, flatMode || isPrint);

			// the default button gets an extra frame around it
			if (isDefault)
			{
				if ( buttonRegion == null || buttonRegion.Region == null )
				{
					DrawBordersHelper( gr, Border3DSide.All, SystemPens.WindowFrame, SystemPens.WindowFrame, rect, invalidRect, false );

					// now make the dimensions smaller so that normal buttons, using this area, are not drawn
					rect.Inflate( -1, -1 );
				}
			}

			Pen penTop			= null;			
			Pen penBottom		= null;
			
			Pen penInsideTop    = null;
			Pen penInsideBottom	= null;				
			Pen focusPen		= null;

			LinearGradientBrush adjustableBrush = null;
				
			bool isDown = (buttonState & UIElementButtonState.StateButtonDown) == UIElementButtonState.StateButtonDown;
			bool indeterminate = ( buttonState & UIElementButtonState.Indeterminate ) == UIElementButtonState.Indeterminate;
			bool isDisabled = ( buttonState & UIElementButtonState.Inactive ) == UIElementButtonState.Inactive;
			if ( isDisabled )
				buttonState &= ~( UIElementButtonState.MouseDown | UIElementButtonState.MouseOver );
			bool down = ( buttonState & UIElementButtonState.MouseDown ) == UIElementButtonState.MouseDown;
			bool over = ( buttonState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver;
			if ( isDown || indeterminate )
			{
				over = down = true;
			}

			try
			{
				// first, determine the pens to use for drawing the button
				bool isControl = borderColor3DBase == SystemColors.Control;
				switch( buttonStyle )
				{											
					case (UIElementButtonStyle.Button):
					case (UIElementButtonStyle.Button3DOldStyle):
					case (UIElementButtonStyle.PopupBorderless):
					case (UIElementButtonStyle.Popup):
						if (down && over)
						{
							if (buttonStyle == UIElementButtonStyle.Button3DOldStyle)
							{
								penTop					= drawCache.GetPen( isControl ? DrawCache.PenType.ControlDarkDark : DrawCache.PenType.DarkDark, borderColor3DBase ); 
								penBottom				= drawCache.GetPen( isControl ? DrawCache.PenType.ControlLightLight : DrawCache.PenType.LightLight, borderColor3DBase );
								penInsideTop			= drawCache.GetPen( isControl ? DrawCache.PenType.ControlDark : DrawCache.PenType.Dark, borderColor3DBase );
								penInsideBottom			= drawCache.GetPen( isControl ? DrawCache.PenType.ControlLight : DrawCache.PenType.Light, borderColor3DBase );
							}
							else
							{
								penTop = penBottom		= drawCache.GetPen( isControl ? DrawCache.PenType.ControlDark : DrawCache.PenType.Dark, borderColor3DBase );
							}
						}
						else if (buttonStyle == UIElementButtonStyle.Button
							|| buttonStyle == UIElementButtonStyle.Button3DOldStyle
							|| over
							|| down
					    )
						{
							penTop				= drawCache.GetPen( isControl ? DrawCache.PenType.ControlLightLight : DrawCache.PenType.LightLight, borderColor3DBase );
							penBottom			= drawCache.GetPen( isControl ? DrawCache.PenType.ControlDarkDark : DrawCache.PenType.DarkDark, borderColor3DBase );
							penInsideTop		= drawCache.GetPen( isControl ? DrawCache.PenType.ControlLight : DrawCache.PenType.Light, borderColor3DBase );
							penInsideBottom		= drawCache.GetPen( isControl ? DrawCache.PenType.ControlDark : DrawCache.PenType.Dark, borderColor3DBase );
						}
						else if (buttonStyle == UIElementButtonStyle.Popup)
						{
							Pen pen	= drawCache.GetPen( isControl ? DrawCache.PenType.ControlDark : DrawCache.PenType.Dark, borderColor3DBase );
							penBottom = penTop = pen;
						}
						else
						{
							return;
						}
						break;

					case (UIElementButtonStyle.ButtonSoft):
					case (UIElementButtonStyle.PopupSoftBorderless):
					case (UIElementButtonStyle.PopupSoft):
						if (down && over)
						{
							//the button is "pushed-down", we'll render an inset border
							penTop					= drawCache.GetPen( isControl ? DrawCache.PenType.ControlDark : DrawCache.PenType.Dark, borderColor3DBase );
							penBottom				= drawCache.GetPen( isControl ? DrawCache.PenType.ControlLightLight : DrawCache.PenType.LightLight, borderColor3DBase );
						}
						else if ( buttonStyle == UIElementButtonStyle.ButtonSoft
							|| over
							|| down )
						{							
							//the button is "popping-out", so we'll render the borders so that it appears 3d
							penTop					= drawCache.GetPen( isControl ? DrawCache.PenType.ControlLightLight : DrawCache.PenType.LightLight, borderColor3DBase );
							penBottom				= drawCache.GetPen( isControl ? DrawCache.PenType.ControlDark : DrawCache.PenType.Dark, borderColor3DBase );
						}
						else if (buttonStyle == UIElementButtonStyle.PopupSoft)
						{
							Pen pen	= drawCache.GetPen( isControl ? DrawCache.PenType.ControlDark : DrawCache.PenType.Dark, borderColor3DBase );
							penTop = penBottom		= pen;
						}
						else
						{
							return;
						}
						break;
						
					case (UIElementButtonStyle.Flat):
					case (UIElementButtonStyle.FlatBorderless):
						if ( buttonStyle == UIElementButtonStyle.Flat 
							|| down 
							|| over )
						{
							Pen pen = drawCache.GetPen( DrawCache.PenType.Solid, borderColor );
							penTop = penBottom = pen;
						}
						else
						{
							return;
						}
						break;

					case UIElementButtonStyle.ButtonFlatOverlap:
					case UIElementButtonStyle.ImageBackgroundBorderFill:
					{
						Pen pen = drawCache.GetPen( DrawCache.PenType.Solid, borderColor );
						penTop = penBottom = pen;
						break;
					}

					case UIElementButtonStyle.Borderless:
						// this style draws no borders
						return;
										
					case (UIElementButtonStyle.Button3D):
						if (down && over)
						{
							Pen pen	= isControl
								? drawCache.GetPen( DrawCache.PenType.ControlDark, borderColor )
								: drawCache.GetPen( DrawCache.PenType.Dark, borderColor3DBase );
							penTop = penBottom = pen;
						}
						else
						{
							penTop = drawCache.GetPen( isControl ? DrawCache.PenType.ControlLight : DrawCache.PenType.Light, borderColor3DBase );
							penBottom = drawCache.GetPen( isControl ? DrawCache.PenType.ControlDarkDark : DrawCache.PenType.DarkDark, borderColor3DBase );
							penInsideTop = drawCache.GetPen( isControl ? DrawCache.PenType.ControlLightLight : DrawCache.PenType.LightLight, borderColor3DBase );
							penInsideBottom = drawCache.GetPen( isControl ? DrawCache.PenType.ControlDark : DrawCache.PenType.Dark, borderColor3DBase );
						}
						break;					
					
					case (UIElementButtonStyle.ButtonSoftExtended):
						if (down && over)
						{
							penTop = drawCache.GetPen( isControl ? DrawCache.PenType.ControlDarkDark : DrawCache.PenType.DarkDark, borderColor3DBase );
							penBottom = drawCache.GetPen( isControl ? DrawCache.PenType.ControlLightLight : DrawCache.PenType.LightLight, borderColor3DBase );
							penInsideTop = drawCache.GetPen( isControl ? DrawCache.PenType.ControlDark : DrawCache.PenType.Dark, borderColor3DBase );
							penInsideBottom = drawCache.GetPen( isControl ? DrawCache.PenType.ControlLight : DrawCache.PenType.Light, borderColor3DBase );
						}
						else if ( over ^ down )
						{
							penTop = drawCache.GetPen( isControl ? DrawCache.PenType.ControlLightLight : DrawCache.PenType.LightLight, borderColor3DBase );
							penBottom = drawCache.GetPen( isControl ? DrawCache.PenType.ControlDarkDark : DrawCache.PenType.DarkDark, borderColor3DBase );
							penInsideTop = drawCache.GetPen( isControl ? DrawCache.PenType.ControlLight : DrawCache.PenType.Light, borderColor3DBase );
							penInsideBottom = drawCache.GetPen( isControl ? DrawCache.PenType.ControlDark : DrawCache.PenType.Dark, borderColor3DBase );
						}
						else
						{
							penTop = drawCache.GetPen( isControl ? DrawCache.PenType.ControlLightLight : DrawCache.PenType.LightLight, borderColor3DBase );
							penBottom = drawCache.GetPen( isControl ? DrawCache.PenType.ControlDark : DrawCache.PenType.Dark, borderColor3DBase );
						}
						break;					

					case UIElementButtonStyle.OfficeXPToolbarButton:
						if (down || over)
						{
							focusPen = penTop = penBottom = drawCache.CreatePen( borderColor.IsEmpty
								? Infragistics.Shared.XPItemColor.HighlightBorder : borderColor );
						}
						else
						{
							return;
						}
						break;

					case UIElementButtonStyle.WindowsXPCommandButton:
					{
						Color dark = XPItemColor.ColorFromHLS( borderColor3DBase.GetHue(), borderColor3DBase.GetBrightness() * 0.896f, borderColor3DBase.GetSaturation() * 0.554f );
						Color medium = XPItemColor.ColorFromHLS( borderColor3DBase.GetHue(), borderColor3DBase.GetBrightness() * 0.967f, borderColor3DBase.GetSaturation() * 0.807f );
						Color light = SystemColors.ControlLightLight;
						Color highlight = SystemColors.Highlight;
						Color xpHighlightLight = XPItemColor.ColorFromHLS( highlight.GetHue() * 0.87f, highlight.GetBrightness() / 0.67f, highlight.GetSaturation() * 0.167f );
						Color accent = XPThemes.IsThemeActive ? XPThemes.Button.ButtonAccentColor : Color.FromArgb( 248, 178, 48 );
						Color accentDark = XPItemColor.ColorFromHLS( accent.GetHue(), accent.GetBrightness() * 0.776f, accent.GetSaturation() * 1.071f );
						Color accentLight = XPItemColor.ColorFromHLS( accent.GetHue(), accent.GetBrightness() * 1.323f, accent.GetSaturation() * 1.323f );
						dark = drawCache.GetNearestForeColor( dark );
						medium = drawCache.GetNearestForeColor( medium );
						light = drawCache.GetNearestForeColor( light );
						xpHighlightLight = drawCache.GetNearestForeColor( xpHighlightLight );
						accentDark = drawCache.GetNearestForeColor( accentDark );
						accentLight = drawCache.GetNearestForeColor( accentLight );

						if ( buttonRegion != null && buttonRegion.Region != null )
						{
							DrawXpCommandButtonRegionBorders( gr, buttonRegion, rect, invalidRect, flatMode, down, over, isDefault, dark, medium, light, xpHighlightLight, accentDark, accentLight, drawCache );
							return;
						}

						for ( int pass = 1; pass <= 4; pass++ )
						{
							Rectangle passRect = rect;
							Pen pen;

							if ( pass == 1 )
							{
								// the top-left edge is not drawn while the button is pressed
								if ( down )
									continue;

								pen = drawCache.GetPen( DrawCache.PenType.Solid, flatMode ? dark : light );
								sides = Border3DSide.Left | Border3DSide.Top;
							}
							else if ( pass == 2 )
							{
								pen = drawCache.GetPen( DrawCache.PenType.Solid, flatMode ? dark : xpHighlightLight );
								sides = Border3DSide.Right | Border3DSide.Bottom;
							}
							else if ( flatMode || down || over )
							{
								continue;
							}
							else
							{
								// inner shadows of a raised button
								int inset = pass - 2;
								passRect.Inflate( -inset, -inset );
								pen = drawCache.GetPen( DrawCache.PenType.Solid, pass == 3 ? dark : medium );
								sides = Border3DSide.Right | Border3DSide.Bottom;
							}

							DrawBordersHelper( gr, sides, pen, pen, passRect, invalidRect, false );
						}

						// hot tracked buttons get an accent frame inside the border
						if ( over && !down )
						{
							Rectangle innerRect = rect;
							innerRect.Inflate( -1, -1 );

							Pen accentPen = drawCache.GetPen( DrawCache.PenType.Solid, accentDark );
							gr.DrawLine( accentPen, innerRect.Left, innerRect.Bottom - 1, innerRect.Right - 1, innerRect.Bottom - 1 );
							if ( !flatMode )
								gr.DrawLine( accentPen, innerRect.Left, innerRect.Bottom - 2, innerRect.Right - 1, innerRect.Bottom - 2 );

							accentPen = drawCache.GetPen( DrawCache.PenType.Solid, accentLight );
							gr.DrawLine( accentPen, innerRect.Left, innerRect.Top, innerRect.Right - 1, innerRect.Top );
							if ( !flatMode )
								gr.DrawLine( accentPen, innerRect.Left, innerRect.Top + 1, innerRect.Right - 1, innerRect.Top + 1 );

							using ( LinearGradientBrush accentBrush = new LinearGradientBrush( rect, accentLight, accentDark, LinearGradientMode.Vertical ) )
							{
								if ( !flatMode )
								{
									gr.FillRectangle( accentBrush, rect.Left + 1, rect.Top + 2, 2, rect.Height - 4 );
									gr.FillRectangle( accentBrush, rect.Right - 3, rect.Top + 2, 2, rect.Height - 4 );
								}
								else
								{
									gr.FillRectangle( accentBrush, rect.Left + 1, rect.Top + 1, 1, rect.Height - 2 );
									gr.FillRectangle( accentBrush, rect.Right - 2, rect.Top + 1, 1, rect.Height - 2 );
								}
							}
						}

						return;
					}

					case (UIElementButtonStyle.Office2003ToolbarButton):
					case UIElementButtonStyle.VisualStudio2005Button:
						if ( down || over )
						{
							focusPen = penTop = penBottom = drawCache.CreatePen( borderColor );
						}
						else
						{
							return;
						}
						break;

					case UIElementButtonStyle.Office2007RibbonButton: 
					{
						if ( borderColor == Color.Transparent && borderColor2 == Color.Transparent && borderColor3DBase == Color.Transparent )
							return;

						Color borderColorTopLeft  = borderColor;
						Color borderColorMiddle       = borderColor2;
						Color borderColorBottomRight   = borderColor3DBase;
						Pen borderPen = drawCache.GetPen( DrawCache.PenType.Solid, borderColorBottomRight );
						penInsideTop = penInsideBottom = borderPen;

						adjustableBrush = new LinearGradientBrush(rect, borderColorTopLeft, borderColorMiddle, LinearGradientMode.Vertical );

						Pen penBorderGradient = new Pen(adjustableBrush); 
						focusPen = penTop = penBottom = penBorderGradient;

						break;
					}

					case UIElementButtonStyle.Office2007ScrollbarButton:
					{
						if ( isDisabled )
							return;

						down = ( buttonState & UIElementButtonState.MouseDown ) == UIElementButtonState.MouseDown;
						over = ( buttonState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver;

						Color innerColor = System.Drawing.Color.Transparent;	
						Color middleBorderColor = borderColor;

						if ( down )
						{
							innerColor = Office2007ColorTable.Colors.ButtonPressedBorderInner;

							if ( middleBorderColor.IsEmpty )
								middleBorderColor = Office2007ColorTable.Colors.ScrollBarButtonPressedBorderColor;
						}
						else if ( over )
						{
							innerColor = Color.FromArgb( 150, Office2007ColorTable.Colors.ButtonHighlightBorderInner );

							if ( middleBorderColor.IsEmpty )
								middleBorderColor = Office2007ColorTable.Colors.ScrollBarButtonHighlightBorderColor;
						}

						Pen innerPen = drawCache.GetPen( DrawCache.PenType.Solid, innerColor );
						penInsideTop = penInsideBottom = innerPen;

						Pen penTemp = new Pen(middleBorderColor);
						focusPen = penTemp;
						penTop = penBottom = penTemp;

						break;
					}

					case UIElementButtonStyle.WindowsVistaToolbarButton:
					case UIElementButtonStyle.WindowsVistaButton:
					{
						if ( borderColor.A == 0 && borderColor2.A == 0 )
							return;

						Pen borderPen = drawCache.GetPen( DrawCache.PenType.Solid, borderColor );
						penTop = penBottom = borderPen;

						Pen innerPen = new Pen(borderColor2); 
						focusPen = penInsideTop = penInsideBottom = innerPen;

						break;
					}

					case UIElementButtonStyle.ScenicRibbonButton:
					{
						if ( borderColor.A == 0 && borderColor2.A == 0 )
							return;

						Pen borderPen = drawCache.GetPen( DrawCache.PenType.Solid, borderColor );
						penTop = penBottom = borderPen;

						Pen innerPen = new Pen(borderColor2);
						focusPen = penInsideTop = penInsideBottom = innerPen;

						break;
					}

					case UIElementButtonStyle.ScenicRibbonScrollbarButton:
					{
						if ( isDisabled )
							return;

						down = ( buttonState & UIElementButtonState.MouseDown ) == UIElementButtonState.MouseDown;
						over = ( buttonState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver;

						Color innerColor = System.Drawing.Color.Transparent;	
						Color middleBorderColor = borderColor;

						if ( down )
						{
							innerColor = ScenicRibbonColorTable.Colors.ScrollbarButtonPressedInnerBorderColor;

							if ( middleBorderColor.IsEmpty )
								middleBorderColor = ScenicRibbonColorTable.Colors.ScrollbarButtonPressedBorderColor;
						}
						else if ( over )
						{
							innerColor = ScenicRibbonColorTable.Colors.ScrollbarButtonHotTrackedInnerBorderColor;

							if ( middleBorderColor.IsEmpty )
								middleBorderColor = ScenicRibbonColorTable.Colors.ScrollbarButtonHotTrackedBorderColor;
						}

						Pen innerPen = drawCache.GetPen( DrawCache.PenType.Solid, innerColor );
						penInsideTop = penInsideBottom = innerPen;
						
						Pen penTemp = new Pen(middleBorderColor);
						focusPen = penTemp;
						penTop = penBottom = penTemp;

						break;
					}
				}

				if ( buttonRegion != null && buttonRegion.Region != null )
				{
					//any region border
					if ( penInsideTop != null )
					{
						DrawRegionBorders(gr, penInsideTop.Color, penInsideBottom.Color, buttonRegion, (byte)(
							isDefault
							? 2
							: 1),
							rect, invalidRect, drawCache );
					}

					if ( buttonStyle != UIElementButtonStyle.Office2007RibbonButton )
					{
						DrawRegionBorders(gr, penTop.Color, penBottom.Color, buttonRegion, (byte)(
							isDefault
							? 1
							: 0
							), rect, invalidRect, drawCache );
					}
					else
					{
						DrawRegionBorders( gr, adjustableBrush, buttonRegion, (byte)(
							isDefault
							? 1
							: 0
							), rect, invalidRect, drawCache );
					}
				}
				else
				{
					if ( penInsideTop != null )
					{
						Rectangle tempRect = rect;
						tempRect.Inflate( -1, -1 );
						DrawBordersHelper( gr, sides, penInsideTop, penInsideBottom, tempRect, invalidRect, false );
					}

					DrawBordersHelper(gr, sides, penTop, penBottom, rect, invalidRect, false);
				}
			}
			finally
			{
				// Must dispose off the pen we created.
				if ( focusPen != null )
					focusPen.Dispose();

				if ( null != adjustableBrush )
					adjustableBrush.Dispose( );

				// the default button gets a window frame around its region
				if (buttonRegion != null && buttonRegion.Region != null && isDefault)
				{
					Color color = drawCache.GetNearestForeColor( SystemColors.WindowFrame );
					DrawRegionBorders( gr, color, color, buttonRegion, (byte)0, rect, invalidRect, drawCache );
				}
			}
		}

		private static void DrawXpCommandButtonRegionBorders(
			Graphics g				// the graphics object to draw with
			, ImageRegion region			// the region object corresponding to the button
			, Rectangle rect		// the rectangle we are drawing in
			, Rectangle	invalidRect	// the invalid rectangle
			, bool flatMode			// indicates if the button should draw flat
			, bool mouseDown		// indicates if the button is mouse down
			, bool mouseOver		// indicates if the button is mouse over
			, bool isDefault		// indicates if the button is the default
			, Color dark			// the dark color
			, Color medium			// the medium color
			, Color light			// the light color
			, Color xpHighlightLight // the xp highlight light color
			, Color accentDark		// the accent dark color
			, Color accentLight		// the accent light color
			, IDrawCache drawCache ) // DrawCache

		{
			// code for translating the x and y off the coordinates
			g.TranslateTransform((float) rect.X, (float) rect.Y);

			try
			{
				byte buttonBorderLevel;
				if ( isDefault == false )
					buttonBorderLevel = 0;
				else
					buttonBorderLevel = 1;

				// code for flat borders
				if ( flatMode )
				{
					if ( ! mouseDown && ! mouseOver )
					{
						Brush brush = null;

						// the border is off so draw a single dark line around the button
						brush = drawCache.GetBackBrush( dark );

						g.FillRegion(brush, region.GetBorderRegion(buttonBorderLevel, true));
						g.FillRegion(brush, region.GetBorderRegion(buttonBorderLevel, false));
					}
					else if ( mouseDown )
					{
						// the flat border is down so draw an contasted border
						g.FillRegion(drawCache.GetBackBrush(dark), region.GetBorderRegion(buttonBorderLevel, false));
					}
					else // mouseOver
					{
						using ( LinearGradientBrush lgBrush = new LinearGradientBrush( rect, accentLight, accentDark, LinearGradientMode.Vertical ) )
						{
							// the flat border is over so darw a slightly lighter border
							g.FillRegion( lgBrush, region.GetBorderRegion((byte)(buttonBorderLevel + 1), true ) );
							g.FillRegion( lgBrush, region.GetBorderRegion((byte)(buttonBorderLevel + 1), false ) );
						}
						g.FillRegion( drawCache.GetBackBrush( dark ), region.GetBorderRegion(buttonBorderLevel, true));
						g.FillRegion( drawCache.GetBackBrush( dark ), region.GetBorderRegion(buttonBorderLevel, false));
					}
				}
					// code for regular (non-flat) borders, we should show the button as if it's outset
				else
				{
					// code for not moused down and not moused over
					if ( ! mouseDown && ! mouseOver )
					{
						// normal border
						g.FillRegion( drawCache.GetBackBrush( medium ), region.GetBorderRegion((byte)(buttonBorderLevel + 2), false ) );

						g.FillRegion( drawCache.GetBackBrush( dark ), region.GetBorderRegion((byte)(buttonBorderLevel + 1), false ) );

						g.FillRegion( drawCache.GetBackBrush( light ), region.GetBorderRegion(buttonBorderLevel, true ) );

						g.FillRegion( drawCache.GetBackBrush( xpHighlightLight ), region.GetBorderRegion(buttonBorderLevel, false ) );
					}
					else if ( mouseDown )
					{
						// the inset border is down so draw a single light border around the button
						g.FillRegion( drawCache.GetBackBrush( xpHighlightLight ), region.GetBorderRegion(buttonBorderLevel, false));
					}
					else if ( mouseOver )
					{
						// the inset border is over so darw a lighter version of the light border
						using ( LinearGradientBrush lgBrush = new LinearGradientBrush( rect, accentLight, accentDark, LinearGradientMode.Vertical ) )
						{
							g.FillRegion( lgBrush, region.GetBorderRegion((byte)(buttonBorderLevel + 2), false ) );
							g.FillRegion( lgBrush, region.GetBorderRegion((byte)(buttonBorderLevel + 2), true ) );
	
							g.FillRegion( lgBrush, region.GetBorderRegion( (byte)(buttonBorderLevel + 1), false ) );
							g.FillRegion( lgBrush, region.GetBorderRegion( (byte)(buttonBorderLevel + 1), true ) );
						}
						g.FillRegion( drawCache.GetBackBrush( light ), region.GetBorderRegion(buttonBorderLevel, true ) );
						g.FillRegion( drawCache.GetBackBrush( xpHighlightLight ), region.GetBorderRegion(buttonBorderLevel, false ) );
					}
				}
			}
			finally // finally part of the try/finally, making sure that the graphics is translated back
			{
				g.TranslateTransform((float)(-rect.X), (float)(-rect.Y));
			}
		}

		/// <summary>
		/// Draws a border inside the button's outermost rectangle using the given color; this
		/// method is specifically for buttons with a region corresponding to the button image
		/// </summary>
        /// <param name="g">The graphics object to draw with.</param>
        /// <param name="leftTopColor">The left top color.</param>
        /// <param name="rightBottomColor">The right bottom col.</param>
        /// <param name="region">The region object corresponding to the button.</param>
        /// <param name="level">The level indicating which region's borders should be drawn.</param>
        /// <param name="rect">The rectangle we are drawing in.</param>
        /// <param name="invalidRect">The invalid rectangle.</param>
		/// <param name="drawCache">The DrawCache.</param>
		private static void DrawRegionBorders(
            Graphics g,
		    System.Drawing.Color leftTopColor,
            System.Drawing.Color rightBottomColor,
			ImageRegion region,
			byte level,
			System.Drawing.Rectangle rect, 
			System.Drawing.Rectangle invalidRect,
			IDrawCache drawCache )
		{
			// code for skipping drawsing if the rectangle does not intersect with the invalid rectangle
			Rectangle localInvalidRect = invalidRect;
			localInvalidRect.Offset( -rect.X, -rect.Y );
			if ( ! region.Region.IsVisible( localInvalidRect, g ) )
				return ;

			// code to offset the system
			g.TranslateTransform((float)rect.X, (float)rect.Y);

			// code to create a brush
			System.Drawing.Brush brush = null;

			try
			{			
				// code for drawing the left top border
				if ( ! leftTopColor.IsEmpty )
				{
					brush = (drawCache == null)
						? (System.Drawing.Brush)new System.Drawing.SolidBrush( leftTopColor )
						: drawCache.GetBackBrush( leftTopColor );

					g.FillRegion(brush, region.GetBorderRegion(level, true));
				}

				// code for drawing the right bottom border
				if ( ! rightBottomColor.IsEmpty )
				{
					brush = (drawCache == null)
						? (System.Drawing.Brush)new System.Drawing.SolidBrush( rightBottomColor )
						: drawCache.GetBackBrush( rightBottomColor );
					g.FillRegion(brush, region.GetBorderRegion(level, false));
				}
			}
			finally
			{
				// Dispose if we created the brush
				if ( null == drawCache && null != brush )
					brush.Dispose( );

				// code to un-offset the system
				g.TranslateTransform((float)(-rect.X), (float)(-rect.Y));
			}			
		}
	}
}
