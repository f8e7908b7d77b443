using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.Win
{
    /// <summary>
    /// Drawing utilities.
    /// </summary>
    public partial class DrawUtility
    {
		/// <summary>
		/// The appearance properties a ribbon caption (the caption of a contextual tab group among them) is measured and drawn with: every rendering property.
		/// </summary>
		public const AppearancePropFlags AllRibbonCaptionProps = AppearancePropFlags.AllRender;

        #region Rounding

		/// <summary>
		/// Creates a region for a rectangle with rounded corners.
		/// </summary>
		/// <param name="rect"></param>
		/// <param name="radius"></param>
		/// <param name="roundedCorners"></param>
		/// <returns></returns>
		public static Region CreateRoundedRegion( Rectangle rect, int radius, Corners roundedCorners )
		{
			int diameter = radius * 2;

			// The middle parts
			Rectangle rect_mid_horz = rect;
			rect_mid_horz.Inflate( -radius, 0 );
			Region roundedRegion = new Region( rect_mid_horz );

			Rectangle rect_mid_vert = rect;
			rect_mid_vert.Inflate( 0, -radius );
			roundedRegion.Union( rect_mid_vert );


			Size radiusSize = new Size( diameter, diameter );
			bool roundTopLeft		= ( Corners.TopLeft		== ( roundedCorners & Corners.TopLeft		) );
			bool roundBottomLeft	= ( Corners.BottomLeft	== ( roundedCorners & Corners.BottomLeft	) );
			bool roundTopRight		= ( Corners.TopRight	== ( roundedCorners & Corners.TopRight		) );
			bool roundBottomRight	= ( Corners.BottomRight	== ( roundedCorners & Corners.BottomRight	) );

			// TopLeft .............
			//
			using ( GraphicsPath pathTL = new GraphicsPath() )
			{
				if ( roundTopLeft )
					pathTL.AddEllipse( new Rectangle( rect.Location, radiusSize ) );
				else
					pathTL.AddRectangle( new Rectangle( rect.Left, rect.Top, radius, radius ) );

				roundedRegion.Union( pathTL );
			}

			// TopRight .............
			//
			using ( GraphicsPath pathTR = new GraphicsPath() )
			{
				if ( roundTopRight )
					pathTR.AddEllipse( new Rectangle( new Point( rect.Right - diameter - 1, rect.Y ), radiusSize ) );
				else
					pathTR.AddRectangle( new Rectangle( rect.Right - radius, rect.Top, radius, radius ) );

				roundedRegion.Union( pathTR );
			}

			// BottomRight .............
			//
			using ( GraphicsPath pathBR = new GraphicsPath() )
			{
				if ( roundBottomRight )
					pathBR.AddEllipse( new Rectangle( new Point( rect.Right - diameter - 1, rect.Bottom - diameter - 1 ), radiusSize ) );
				else
					pathBR.AddRectangle( new Rectangle( rect.Right - radius, rect.Bottom - radius, radius, radius ) );

				roundedRegion.Union( pathBR );
			}

			// BottomLeft .............
			//
			using ( GraphicsPath pathBL = new GraphicsPath() )
			{
				if ( roundBottomLeft )
					pathBL.AddEllipse( new Rectangle( new Point( rect.X, rect.Bottom - diameter - 1 ), radiusSize ) );
				else
					pathBL.AddRectangle( new Rectangle( rect.Left, rect.Bottom - radius, radius, radius ) );

				roundedRegion.Union( pathBL );
			}

			return roundedRegion;
		}

		/// <summary>
		/// Creates a region for a rectangle with rounded corners.
		/// </summary>
		/// <param name="rect"></param>
		/// <returns></returns>
		private static Region CreateRoundedSmallRegion( Rectangle rect )
		{
			return CreateRoundedSmallRegion( rect, Corners.All );
		}

		/// <summary>
		/// Creates a region for a rectangle with rounded corners.
		/// </summary>
		/// <param name="rect"></param>
		/// <param name="roundedCorners"></param>
		/// <returns></returns>
		private static Region CreateRoundedSmallRegion( Rectangle rect, Corners roundedCorners )
		{
			bool roundLeft	= ( Corners.TopLeft		== ( roundedCorners & Corners.TopLeft	) ) ||
				( Corners.BottomLeft	== ( roundedCorners & Corners.BottomLeft ) );
			bool roundRight	= ( Corners.TopRight	== ( roundedCorners & Corners.TopRight	) ) ||
				( Corners.BottomRight	== ( roundedCorners & Corners.BottomRight ) );

			int leftEdgeAvoidOffset = roundLeft ? 1 : 0;
			int rightEdgeAvoidOffset = roundRight ? 1 : 0;
			int horzEdgeAvoidOffset = leftEdgeAvoidOffset + rightEdgeAvoidOffset;

			Rectangle rect1 = new Rectangle( rect.X + leftEdgeAvoidOffset, rect.Y,
				rect.Width - horzEdgeAvoidOffset, rect.Height );


			bool roundTop	= ( Corners.TopLeft		== ( roundedCorners & Corners.TopLeft	) )  ||
				( Corners.TopRight	== ( roundedCorners & Corners.TopRight	) );
			bool roundBottom= ( Corners.BottomLeft	== ( roundedCorners & Corners.BottomLeft ) ) ||
				( Corners.BottomRight == ( roundedCorners & Corners.BottomRight	) );

			int topEdgeAvoidOffset = roundTop ? 1 : 0;
			int bottomEdgeAvoidOffset = roundBottom ? 1 : 0;
			int vertEdgeAvoidOffset = topEdgeAvoidOffset + bottomEdgeAvoidOffset;

			Rectangle rect2 = new Rectangle( rect.X, rect.Y + topEdgeAvoidOffset,
				rect.Width, rect.Height - vertEdgeAvoidOffset );

			Region roundedRegion = new Region( rect1 );
			roundedRegion.Union( rect2 );

			return roundedRegion;
		}

		/// <summary>
		/// Creates a region for a rectangle with rounded corners. Used for etched buttons.
		/// </summary>
		/// <param name="rect"></param>
		/// <returns></returns>
		private static Region CreateRoundedSmallEtchedRegion( Rectangle rect )
		{
			Rectangle rect1 = rect;
			rect1.X += 1;
			rect1.Width -= 3;
			rect1.Height -= 1;
			Region roundedRegion = new Region( rect1 );

			Rectangle rect2 = rect;
			rect2.X += 2;
			rect2.Width -= 3;
			rect2.Y += 1;
			rect2.Height -= 1;
			roundedRegion.Union( rect2 );

			Rectangle rect3 = rect;
			rect3.Width -= 1;
			rect3.Y += 1;
			rect3.Height -= 3;
			roundedRegion.Union( rect3 );

			Rectangle rect4 = rect;
			rect4.X += 1;
			rect4.Width -= 1;
			rect4.Y += 2;
			rect4.Height -= 3;
			roundedRegion.Union( rect4 );

			return roundedRegion;
		}
		#endregion // Rounding

		#region DrawGlowGradient

		/// <summary>
		/// Draws a glow with the specified settings
		/// </summary>
		/// <param name="rect"></param>
		/// <param name="orientation"></param>
		/// <param name="g"></param>
		/// <param name="innerColor"></param>
		/// <param name="outerColor"></param>
		/// <param name="circleTopPercentage"></param>
		/// <param name="innerGlowFalloffTabPercentage"></param>
		/// <param name="outerGlowFalloffTabPercentage"></param>
		public static void DrawGlowGradient( Rectangle rect, GlowOrientation orientation, Graphics g, Color innerColor, 
			Color outerColor, int circleTopPercentage, int innerGlowFalloffTabPercentage, int outerGlowFalloffTabPercentage )
		{

			int centerHorizontal = rect.Left + (int)( .5 * rect.Width );
			int centerVertical = rect.Top + (int)( .5 * rect.Height ); 

			Point p1, p2, p2a, p3;
		
			switch ( orientation )
			{
				case GlowOrientation.Bottom:
				default:
					p1 = new Point( rect.Left, rect.Bottom );
					p2 = new Point( rect.Right, rect.Bottom );
					int p2aY = rect.Bottom - (int)( (decimal) rect.Height * ((decimal)circleTopPercentage/100M) );
					
					// Points have to be unique for GetCircleCenter to be able to calculate
					// the center.
					// 
					if ( p2aY == p1.Y )
						p2aY = p2aY - 1;

					p2a = new Point( centerHorizontal, p2aY );       
					p3 = new Point( centerHorizontal, rect.Bottom );
					break;
				case GlowOrientation.Left:
					p1 = new Point( rect.Left, rect.Top );
					p2 = new Point( rect.Left, rect.Bottom );
					int p2aX = rect.Left + (int) ( (decimal) rect.Width * ( (decimal) circleTopPercentage / 100M) );
					// Points have to be unique for GetCircleCenter to be able to calculate
					// the center.
					// 
					if ( p2aX == p1.X )
						p2aX = p2aX + 1;

					p2a = new Point( p2aX, centerVertical );
					p3 = new Point( rect.Left, centerVertical );
					break;
				case GlowOrientation.Right:
					p1 = new Point( rect.Right, rect.Top );
					p2 = new Point( rect.Right, rect.Bottom );
					p2aX = rect.Right - (int) ( (decimal) rect.Width * (( decimal) circleTopPercentage / 100M ) );
					// Points have to be unique for GetCircleCenter to be able to calculate
					// the center.
					// 
					if ( p2aX == p1.X )
						p2aX = p2aX - 1;

					p2a = new Point( p2aX, centerVertical );
					p3 = new Point( rect.Right, centerVertical );
					break;
				case GlowOrientation.Top:
					p1 = new Point( rect.Left, rect.Top );
					p2 = new Point( rect.Right, rect.Top );
					p2aY = rect.Top + (int)( (decimal) rect.Height *  ( (decimal) circleTopPercentage / 100M ) );
					// Points have to be unique for GetCircleCenter to be able to calculate
					// the center.
					// 
					if ( p2aY  == p1.Y )
						p2aY = p2aY + 1;

					p2a = new Point( centerHorizontal, p2aY );
					p3 = new Point( centerHorizontal, rect.Top );
					break;
			}
  
			Point ccenterPoint = GetCircleCenter(p1, p2, p2a);

			// circle's radius in pixels 
			int radiusPixels = (int) Math.Sqrt( Math.Pow( p2a.X - ccenterPoint.X, 2 ) + Math.Pow( p2a.Y - ccenterPoint.Y, 2 ) );

			// always generates square bounds
			int size = outerGlowFalloffTabPercentage <= 100 ? radiusPixels : (int) ( (decimal) radiusPixels * ( (decimal) outerGlowFalloffTabPercentage / 100M ) );
			Rectangle ellipseBounds = new Rectangle( ccenterPoint.X - size, ccenterPoint.Y - size, size * 2, size * 2);

			// radius cover triangle width

			double radiusPixels2 = Math.Sqrt( Math.Pow( p3.X - ccenterPoint.X, 2 ) + Math.Pow( p3.Y - ccenterPoint.Y, 2 ) );

			double halfTriangleHeight = radiusPixels - radiusPixels2;

			// describes color overwriting rate in gradient brush
			float innerGlowFouturePoint = ( (float) radiusPixels2 + ( innerGlowFalloffTabPercentage / 100f ) * (float) halfTriangleHeight ) / (float) radiusPixels;
			float outerGlowFouturePoint = ( (float) radiusPixels2 + ( outerGlowFalloffTabPercentage / 100f ) * (float) halfTriangleHeight ) / (float) radiusPixels;

			GraphicsPath path = new GraphicsPath();
			path.AddEllipse( ellipseBounds );

			using ( PathGradientBrush pathGradientBrush = new PathGradientBrush( path ) )
			{
				// all radial lines between gradient center and surround colors 
				// would have their own linear gradient 
				pathGradientBrush.CenterColor = innerColor;
				pathGradientBrush.CenterPoint = (PointF) ccenterPoint;
				pathGradientBrush.SurroundColors = new Color[] { outerColor };

				Blend blend = new Blend( 4 );
				blend.Positions = new float[] { 0.0f, 1.0f - outerGlowFouturePoint, 
												1.0f - innerGlowFouturePoint, 1.0f };
				blend.Factors = new float[]   { 0.0f, 0.0f, 1f, 1f };

				pathGradientBrush.Blend = blend;

				g.FillRectangle( pathGradientBrush, Rectangle.Intersect( rect, ellipseBounds ) ); 
			}

		}

		/// <summary>
		/// Calculates center point of circle based on 3 points belong to it
		/// </summary>
		/// <param name="p1"></param>
		/// <param name="p2"></param>
		/// <param name="p3"></param>
		/// <returns></returns>
		private static Point GetCircleCenter( Point p1, Point p2, Point p3 )
		{
			decimal k1, k2, ccenterX, ccenterY;
			
			//swapping points
			if ( ( p1.X == p2.X ) || ( p1.Y == p2.Y ) )
			{
				Point tmp = p2;
				p2 = p3;
				p3 = tmp; 
			}
			if ( p2.X == p3.X )
			{
				Point tmp = p2;
				p2 = p1;
				p1 = tmp;
			}
			
			decimal h11 = (decimal) p1.X;
			decimal h12 = (decimal) p1.Y;
			decimal h13 = (decimal) p2.X;
			decimal h14 = (decimal) p2.Y;
			decimal h15 = (decimal) p3.X;
			decimal h16 = (decimal) p3.Y;

			k1 = ( h14 - h12 ) / ( h13 - h11 );
			k2 = ( h16 - h14 ) / ( h15 - h13 );

			// ccenterX
			ccenterX = ( k1 * k2 * ( h12 - h16 ) + k2 * ( h11 + h13 ) - k1 * ( h13 + h15 ) ) / ( 2 * ( k2 - k1 ) );
            
			// ccenterY
			if ( k1 != 0 )
				ccenterY = -( ccenterX - ( h11 + h13 ) / 2 ) / k1 + ( h12 + h14 ) / 2;
			else
				ccenterY = -( ccenterX - ( h13 + h15 ) / 2 ) / k2 + ( h14 + h16 ) / 2;
						
			return new Point( (int) ccenterX, (int) ccenterY );
		}	
		#endregion // DrawGlowGradient

		#region IsHotTrackingButtonStyle

		/// <summary>
		/// Returns true of the UIElementButtonStyle is one that uses the hot tracking state.
		/// </summary>
		/// <param name="buttonStyle">The button style.</param>
		/// <returns>True if the UIElementButtonStyle is one that uses the hot tracking state.</returns>
		public static bool IsHotTrackingButtonStyle( UIElementButtonStyle buttonStyle )
		{
			switch ( buttonStyle )
			{
				case UIElementButtonStyle.Default:
				case UIElementButtonStyle.Button:
				case UIElementButtonStyle.ButtonSoft:
				case UIElementButtonStyle.Flat:
				case UIElementButtonStyle.ButtonFlatOverlap:
				case UIElementButtonStyle.Borderless:
				case UIElementButtonStyle.Button3D:
				case UIElementButtonStyle.Button3DOldStyle:
					return false;

				case UIElementButtonStyle.FlatBorderless:
				case UIElementButtonStyle.PopupSoft:
				case UIElementButtonStyle.PopupSoftBorderless:
				case UIElementButtonStyle.Popup:
				case UIElementButtonStyle.PopupBorderless:
				case UIElementButtonStyle.ButtonSoftExtended:
				case UIElementButtonStyle.OfficeXPToolbarButton:
				case UIElementButtonStyle.ImageBackgroundBorderFill:
				case UIElementButtonStyle.WindowsXPCommandButton:
				case UIElementButtonStyle.Office2003ToolbarButton:
				case UIElementButtonStyle.VisualStudio2005Button:
				case UIElementButtonStyle.Office2007RibbonButton:
				case UIElementButtonStyle.Office2007ScrollbarButton:
				case UIElementButtonStyle.WindowsVistaToolbarButton:
				case UIElementButtonStyle.WindowsVistaButton:
				case UIElementButtonStyle.ScenicRibbonButton:
				case UIElementButtonStyle.ScenicRibbonScrollbarButton:
					return true;
			}

			// a variant of a style tracks as that style does
			UIElementButtonStyle drawnStyle = DrawUtility.AdjustedButtonStyle( buttonStyle, false );

			return drawnStyle != buttonStyle && DrawUtility.IsHotTrackingButtonStyle( drawnStyle );
		}

		#endregion //IsHotTrackingButtonStyle

		#region CombineRgbColors

		/// <summary>
		/// Combines 2 colors based on the specified percents. Result = color1 * percent1 + color2 * percent2.
		/// To determine color hues use color1 + color2.
		/// Percents need to be from 0.0 - 1.0 and percent1 + percent2 must equal 1.0.
		/// </summary>
		/// <param name="color1"></param>
		/// <param name="percent1"></param>
		/// <param name="color2"></param>
		/// <param name="percent2"></param>
		/// <returns>The color. Percents are clipped ie. if percent1 > 1.0 then percent1 = 1.0 etc.</returns>
		public static Color CombineRgbColors( Color color1, decimal percent1, Color color2, decimal percent2 )
		{
			return CombineRgbColors( color1, percent1, color2, percent2, Color.Empty, 0 );
		}

		/// <summary>
		/// Combines 3 colors based on the specified percents. Result = color1 * percent1 + color2 * percent2 + color3 * percent3.
		/// To determine color hues use color1 + color2 + color3.
		/// Percents need to be from 0.0 - 1.0 and percent1 + percent2 + percent3 must equal 1.0.
		/// </summary>
		/// <param name="color1"></param>
		/// <param name="percent1"></param>
		/// <param name="color2"></param>
		/// <param name="percent2"></param>
		/// <param name="color3"></param>
		/// <param name="percent3"></param>
		/// <returns>The color. Percents are clipped ie. if percent1 > 1.0 then percent1 = 1.0 etc.</returns>
		public static Color CombineRgbColors( Color color1, decimal percent1, Color color2, decimal percent2,
			Color color3, decimal percent3 )
		{
			// clip the percents
			// 
			if ( percent1 < 0 )
				percent1 = 0;
			else if ( percent1 > 1 )
				percent1 = 1;

			if ( percent2 < 0 )
				percent2 = 0;
			else if ( percent2 > 1 )
				percent2 = 1;

			if ( percent3 < 0 )
				percent3 = 0;
			else if ( percent3 > 1 )
				percent3 = 1;

			// calculate the new component values
			// 
			int r = (int)( color1.R * percent1 + color2.R * percent2 + color3.R * percent3 );
			int g = (int)( color1.G * percent1 + color2.G * percent2 + color3.G * percent3 );
			int b = (int)( color1.B * percent1 + color2.B * percent2 + color3.B * percent3 );

			// clip new values to be between 0 and 255
			// 
			if ( r < 0 )
				r = 0;
			else if ( r > 255 )
				r = 255;

			if ( g < 0 )
				g = 0;
			else if ( g > 255 )
				g = 255;

			if ( b < 0 )
				b = 0;
			else if ( b > 255 )
				b = 255;

			return Color.FromArgb( r, g, b );
		}

		#endregion //CombineRgbColors

		#region DrawOffice2007RibbonButtonBorders

		/// <summary>
		/// Draws the borders for the specified UIElementButtonState.
		/// </summary>
		/// <param name="drawParams">The element's draw params.</param>
		/// <param name="buttonState">A bit flag indicating the state of the button</param>
		/// <param name="enabled">A boolean indicating whether the button is enabled</param>
		public static void DrawOffice2007RibbonButtonBorders( ref UIElementDrawParams drawParams, UIElementButtonState buttonState, bool enabled )
		{
			DrawOffice2007RibbonButtonBorders( ref drawParams, buttonState, enabled, Corners.All );
		}

		/// <summary>
		/// Draws the borders for the specified UIElementButtonState.
		/// </summary>
		/// <param name="drawParams">The element's draw params.</param>
		/// <param name="buttonState">A bit flag indicating the state of the button</param>
		/// <param name="enabled">A boolean indicating whether the button is enabled</param>
		/// <param name="corners">Corner that need to be rounded.</param>
		public static void DrawOffice2007RibbonButtonBorders( ref UIElementDrawParams drawParams, UIElementButtonState buttonState, bool enabled, Corners corners )
		{
			bool isStateButtonDown = (buttonState & UIElementButtonState.StateButtonDown) == UIElementButtonState.StateButtonDown;
			bool isMouseDown = (buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown;
			bool isMouseOver = (buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver;

			Color borderColorDark = Color.Empty;
			Color borderColorLight = Color.Empty;
			Color borderColorInner = Color.Empty;

			if(isMouseDown)
			{
				borderColorDark = Office2007ColorTable.Colors.ButtonPressedBorderGradientDark;
				borderColorLight = Office2007ColorTable.Colors.ButtonPressedBorderGradientLight;
				borderColorInner = Office2007ColorTable.Colors.ButtonPressedBorderInner;
			}
			else if(isStateButtonDown)
			{
				if(isMouseOver)
				{
					borderColorDark = Office2007ColorTable.Colors.ButtonHighlightCheckedBorderGradientDark;
					borderColorLight = Office2007ColorTable.Colors.ButtonHighlightCheckedBorderGradientLight;
					borderColorInner = Office2007ColorTable.Colors.ButtonHighlightCheckedBorderInner;
				}
				else
				{
					borderColorDark = Office2007ColorTable.Colors.ButtonCheckedBorderGradientDark;
					borderColorLight = Office2007ColorTable.Colors.ButtonCheckedBorderGradientDark;
					borderColorInner = Office2007ColorTable.Colors.ButtonCheckedBorderInner;
				}
			}
			else if(isMouseOver)
			{
				borderColorDark = Office2007ColorTable.Colors.ButtonHighlightBorderGradientDark;
				borderColorLight = Office2007ColorTable.Colors.ButtonHighlightBorderGradientLight;
				borderColorInner = Office2007ColorTable.Colors.ButtonHighlightBorderInner;
			}
			else
			{
				borderColorDark = Color.Transparent;
				borderColorLight = Color.Transparent;
				borderColorInner = Color.Transparent;
			}

			Color color = drawParams.AppearanceData.BorderColor3DBase;
			if(!color.IsEmpty)
				borderColorInner = drawParams.AppearanceData.BorderColor3DBase;

			color = drawParams.AppearanceData.BorderColor;
			if(!color.IsEmpty)
				borderColorDark = drawParams.AppearanceData.BorderColor;

			color = drawParams.AppearanceData.BorderColor2;
			if(!color.IsEmpty)
				borderColorLight = drawParams.AppearanceData.BorderColor2;

			DrawOffice2007RibbonButtonBorders(ref drawParams, corners, borderColorDark, borderColorLight, borderColorInner);
		}

		/// <summary>
		/// Draws the borders for the specified UIElementButtonState.
		/// </summary>
		/// <param name="drawParams">The element's draw params.</param>
		/// <param name="corners">Corners that need to be rounded.</param>
		/// <param name="borderColorDark">Dark border side.</param>
		/// <param name="borderColorLight">Light border side.</param>
		/// <param name="borderColorInner">Color of the inner border lines.</param>
		public static void DrawOffice2007RibbonButtonBorders( ref  UIElementDrawParams drawParams, Corners corners, System.Drawing.Color borderColorDark, System.Drawing.Color borderColorLight, System.Drawing.Color borderColorInner )
		{
			LinearGradientBrush brush = null;
			Pen brdOuterGradientPen		= null;
			Pen brdInnerPen		= null;

			try
			{
				Rectangle rect = drawParams.Element.Rect;
				brush = new LinearGradientBrush( rect, borderColorDark, borderColorLight, LinearGradientMode.Vertical );

				brdOuterGradientPen = new Pen( brush );			
				brdInnerPen = drawParams.GetPen( DrawCache.PenType.Solid, borderColorInner );


				DrawOffice2007RibbonButtonBorders( drawParams.Graphics, rect, drawParams.InvalidRect, corners, brdOuterGradientPen, brdInnerPen);
			}
			finally
			{
				if (null != brdOuterGradientPen)
					brdOuterGradientPen.Dispose();

				if (null != brush)
					brush.Dispose();				
			}
		}

		/// <summary>
		/// Draws the borders for the specified UIElementButtonState.
		/// </summary>
		/// <param name="g">Graphics context where elements will be drawn.</param>
		/// <param name="rect">Rect of element to be drwn.</param>
		/// <param name="invalidRect">Rect of the clipping area.</param>
		/// <param name="corners">Corners that need to be rounded.</param>
		/// <param name="borderColorDark">Dark border side.</param>
		/// <param name="borderColorLight">Light border side.</param>
		/// <param name="borderColorInner">Color of the inner border lines.</param>
		public static void DrawOffice2007RibbonButtonBorders( System.Drawing.Graphics g, System.Drawing.Rectangle rect, System.Drawing.Rectangle invalidRect, Corners corners,
			System.Drawing.Color borderColorDark, System.Drawing.Color borderColorLight, System.Drawing.Color borderColorInner )
		{
			if ( borderColorDark == Color.Transparent && borderColorLight == Color.Transparent
				&& borderColorInner == Color.Transparent )
				return;

			LinearGradientBrush brush = null;
			Pen brdOuterGradientPen		= null;
			Pen brdInnerPen		= null;

			try
			{
				brush = new LinearGradientBrush( rect, borderColorDark, borderColorLight, LinearGradientMode.Vertical );

				brdOuterGradientPen = new Pen( brush );			
				brdInnerPen = new Pen( borderColorInner );


				DrawOffice2007RibbonButtonBorders( g, rect, invalidRect, corners, brdOuterGradientPen, brdInnerPen );
			}
			finally
			{
				if (null != brdOuterGradientPen)
					brdOuterGradientPen.Dispose();

				if (null != brush)
					brush.Dispose();

				if (null != brdInnerPen)
					brdInnerPen.Dispose();
			}
		}

		/// <summary>
		/// Draws the borders for the specified UIElementButtonState.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="rect"></param>
		/// <param name="invalidRect"></param>
		/// <param name="roundedCorners"></param>
		/// <param name="outerPen"></param>
		/// <param name="innerPen"></param>
		public static void DrawOffice2007RibbonButtonBorders( System.Drawing.Graphics g, System.Drawing.Rectangle rect, System.Drawing.Rectangle invalidRect, Corners roundedCorners, System.Drawing.Pen outerPen, System.Drawing.Pen innerPen )
		{
			DrawRounded1Border( g, Border3DSide.All, outerPen, rect, invalidRect, roundedCorners, true );

			Rectangle innerRect = new Rectangle( rect.X + 1, rect.Y + 1, rect.Width - 3, rect.Height - 3 );
			g.DrawRectangle( innerPen, innerRect );
		}

		#endregion // DrawOffice2007RibbonButtonBorders

		#region DrawScenicRibbonButtonBorders

		/// <summary>
		/// Draws the borders for the specified UIElementButtonState.
		/// </summary>
		/// <param name="drawParams">The element's draw params.</param>
		/// <param name="buttonState">A bit flag indicating the state of the button</param>
		public static void DrawScenicRibbonButtonBorders( ref UIElementDrawParams drawParams, UIElementButtonState buttonState )
		{
			DrawScenicRibbonButtonBorders( ref drawParams, buttonState, Corners.All );
		}

		/// <summary>
		/// Draws the borders for the specified UIElementButtonState.
		/// </summary>
		/// <param name="drawParams">The element's draw params.</param>
		/// <param name="buttonState">A bit flag indicating the state of the button</param>
		/// <param name="corners">Corner that need to be rounded.</param>
		public static void DrawScenicRibbonButtonBorders( ref UIElementDrawParams drawParams, UIElementButtonState buttonState, Corners corners )
		{
			bool isStateButtonDown = (buttonState & UIElementButtonState.StateButtonDown) == UIElementButtonState.StateButtonDown;
			bool isMouseDown = (buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown;
			bool isMouseOver = (buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver;

			Color borderColor = Color.Empty;

			if(isMouseDown)
			{
				borderColor = ScenicRibbonColorTable.Colors.ButtonPressedBorderColor;
			}
			else if(isStateButtonDown)
			{
				if(isMouseOver)
				{
					borderColor = ScenicRibbonColorTable.Colors.ButtonHighlightCheckedBorderColor;
				}
				else
				{
					borderColor = ScenicRibbonColorTable.Colors.ButtonCheckedBorderColor;
				}
			}
			else if(isMouseOver)
			{
				borderColor = ScenicRibbonColorTable.Colors.ButtonHighlightBorderColor;
			}
			else
			{
				borderColor = Color.Transparent;
			}

			Color color = drawParams.AppearanceData.BorderColor;
			if (!color.IsEmpty)
				borderColor = drawParams.AppearanceData.BorderColor;

			DrawScenicRibbonButtonBorders( ref drawParams, corners, borderColor );
		}

		/// <summary>
		/// Draws the borders for the specified UIElementButtonState.
		/// </summary>
		/// <param name="drawParams">The element's draw params.</param>
		/// <param name="corners">Corners that need to be rounded.</param>
		/// <param name="borderColor">Border color.</param>
		public static void DrawScenicRibbonButtonBorders(ref  UIElementDrawParams drawParams, Corners corners, System.Drawing.Color borderColor )
		{
			Pen	brdOuterPen		= drawParams.GetPen(DrawCache.PenType.Solid, borderColor);
			DrawScenicRibbonButtonBorders( drawParams.Graphics, drawParams.Element.Rect, drawParams.InvalidRect, corners, brdOuterPen );
		}

		/// <summary>
		/// Draws the borders for the specified UIElementButtonState.
		/// </summary>
		/// <param name="g">Graphics context where elements will be drawn.</param>
		/// <param name="rect">Rect of element to be drwn.</param>
		/// <param name="invalidRect">Rect of the clipping area.</param>
		/// <param name="corners">Corners that need to be rounded.</param>
		/// <param name="borderColor">Border color.</param>
		public static void DrawScenicRibbonButtonBorders( System.Drawing.Graphics g, System.Drawing.Rectangle rect, System.Drawing.Rectangle invalidRect, Corners corners, System.Drawing.Color borderColor )
		{
			if ( borderColor == Color.Transparent )
				return;

			Pen brdOuterPen		= null;

			try
			{
				brdOuterPen = new Pen(borderColor);

				DrawScenicRibbonButtonBorders( g, rect, invalidRect, corners, brdOuterPen );
			}
			finally
			{
				if (null != brdOuterPen)
					brdOuterPen.Dispose();
			}
		}

		/// <summary>
		/// Draws the borders for the specified UIElementButtonState.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="rect"></param>
		/// <param name="invalidRect"></param>
		/// <param name="roundedCorners"></param>
		/// <param name="pen"></param>
		public static void DrawScenicRibbonButtonBorders( System.Drawing.Graphics g, System.Drawing.Rectangle rect, System.Drawing.Rectangle invalidRect, Corners roundedCorners, System.Drawing.Pen pen )
		{
			DrawRounded1Border( g, Border3DSide.All, pen, rect, invalidRect, roundedCorners, true );
		}

		#endregion // DrawScenicRibbonButtonBorders

		#region UseThemedTextRendering

		internal static bool UseThemedTextRendering(GdiDrawStringFlags flags)
		{
			return ((GdiDrawStringFlags.Themed & flags) != 0 || (GdiDrawStringFlags.ThemedWithGlow & flags) != 0);
		}

		#endregion //UseThemedTextRendering

		#region Icon to Bitmap

		/// <summary>
		/// Given an image, converts it to a bitmap
		/// </summary>
		/// <param name="icon">Source image</param>
		/// <returns>The bitmap representation of the given image</returns>
		public static Bitmap IconToBitmap( System.Drawing.Icon icon )
		{
			return icon.ToBitmap( );
		}

		private static Bitmap IconToBitmapUnsafe( System.Drawing.Icon icon, bool throwExceptions )
		{
			return icon.ToBitmap( );
		}

		#endregion Icon to Bitmap

		#region ScreenDpi

		/// <summary>
		/// Gets the DPI of the user's primary screen. (Screen.PrimaryScreen).
		/// </summary>
		private static SizeF ScreenDpi
		{
			get 
			{
				if (screenDpi.IsEmpty)
				{
					IntPtr hWnd		= IntPtr.Zero;
					IntPtr hDC		= IntPtr.Zero;

					try
					{
						hWnd        = NativeWindowMethods.GetDesktopWindow();
						hDC			= NativeWindowMethods.GetDC(hWnd);
				
						int pxlsPerLogInchX = NativeWindowMethods.GetDeviceCaps(hDC, 88); // LOGPIXELSX
						int pxlsPerLogInchY = NativeWindowMethods.GetDeviceCaps(hDC, 90); // LOGPIXELSY

						screenDpi = new SizeF(pxlsPerLogInchX, pxlsPerLogInchY);
					}
					catch (System.Security.SecurityException) 
					{
						// We'll use a default Graphics object to get the dpi
						//
						Bitmap bmp = new Bitmap(1, 1);
						Graphics g = Graphics.FromImage(bmp);

						screenDpi = new SizeF(g.DpiX, g.DpiY);

						bmp.Dispose();
					}
					finally
					{
						if (hDC != IntPtr.Zero)
							NativeWindowMethods.ReleaseDC(hWnd, hDC);
					}
				}
		        
				return screenDpi;
			}
		}

		#region PixelsToPoints
		/// <summary>
		/// Converts the supplied float, 1/96th inches, to a printer points, 1/72nd inches.
		/// </summary>
		/// <param name="pixels">Distance measured in 1/96ths of an inch.</param>
		/// <param name="horizontal">If true, measuring is done in the horizontal direction; otherwise, measuring is done in the vertical direction.</param>
		/// <returns>A float containing number of point for the specified number of pixels.</returns>
		public static float PixelsToPoints(float pixels, bool horizontal)
		{
			float pixelsPerInch = horizontal ? ScreenDpi.Width : ScreenDpi.Height;

			return pixels / pixelsPerInch * 72f;
		}
		#endregion //PixelsToPoints

		#region PointsToPixels
		/// <summary>
		/// Converts the supplied float, 1/72nd inches, to a screen pixels, 1/96th inches.
		/// </summary>
		/// <param name="points">Distance measured in 1/72ths of an inch.</param>
		/// <param name="horizontal">If true, measuring is done in the horizontal direction; otherwise, measuring is done in the vertical direction.</param>
		/// <returns>A float containing number of pixels for the specified number of points.</returns>
		public static float PointsToPixels( float points, bool horizontal )
		{
			float pixelsPerInch = horizontal ? ScreenDpi.Width : ScreenDpi.Height;

			return points / 72f * pixelsPerInch;
        }
		#endregion //PointsToPixels

		#endregion //ScreenDpi	

		private static void InitUserPreferenceChanged()
		{
            Microsoft.Win32.SystemEvents.UserPreferenceChanged += new Microsoft.Win32.UserPreferenceChangedEventHandler( SystemEvents_UserPreferenceChanged );

		}
		private static void SystemEvents_UserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
		{
			if ( e.Category ==  Microsoft.Win32.UserPreferenceCategory.General )
				screenDpi = SizeF.Empty;
		}

	#region Office 2007 Ribbon

		#region DrawWindowsVistaToolbarButtonBorders

		/// <summary>
		/// Draws the borders for the specified UIElementButtonState.
		/// </summary>
		/// <param name="drawParams">The element's draw params.</param>
		public static void DrawWindowsVistaToolbarButtonBorders( ref UIElementDrawParams drawParams )
		{
			DrawWindowsVistaToolbarButtonBorders( ref drawParams, Corners.All );
		}

		/// <summary>
		/// Draws the borders for the specified UIElementButtonState.
		/// </summary>
		/// <param name="drawParams">The element's draw params.</param>
		/// <param name="corners">Corners that need to be rounded.</param>
		public static void DrawWindowsVistaToolbarButtonBorders( ref UIElementDrawParams drawParams, Corners corners )
		{
			DrawWindowsVistaToolbarButtonBorders( ref drawParams, corners, drawParams.AppearanceData.BorderColor, drawParams.AppearanceData.BorderColor2 );
		}

		/// <summary>
		/// Draws the borders for the specified UIElementButtonState.
		/// </summary>
		/// <param name="drawParams">The element's draw params.</param>
		/// <param name="corners">Corners that need to be rounded.</param>
		/// <param name="borderColorOuter">The outer border color.</param>
		/// <param name="borderColorInner">The inner border color.</param>
		public static void DrawWindowsVistaToolbarButtonBorders(ref  UIElementDrawParams drawParams, Corners corners, System.Drawing.Color borderColorOuter, System.Drawing.Color borderColorInner )
		{
			Pen brdInnerPen		= null;
			Pen brdOuterPen		= null;

			System.Drawing.Graphics	g			= drawParams.Graphics;
			System.Drawing.Rectangle rect		= drawParams.Element.Rect;
			System.Drawing.Rectangle invalidRect= drawParams.InvalidRect;

			try
			{
				brdOuterPen = new Pen(borderColorOuter);
				brdInnerPen = drawParams.GetPen( DrawCache.PenType.Solid, borderColorInner );

				DrawWindowsVistaToolbarButtonBorders( g, rect, invalidRect, corners, brdOuterPen, brdInnerPen);
			}
			finally
			{
				if (null != brdOuterPen)
					brdOuterPen.Dispose();
			}
		}

		/// <summary>
		/// Draws the borders for the specified UIElementButtonState.
		/// </summary>
		/// <param name="g">Graphics context where elements will be drawn.</param>
		/// <param name="rect">Rect of element to be drwn.</param>
		/// <param name="invalidRect">Rect of the clipping area.</param>
		/// <param name="corners">Corners that need to be rounded.</param>
		/// <param name="borderColorOuter">The outer border color.</param>
		/// <param name="borderColorInner">The inner border color.</param>
		public static void DrawWindowsVistaToolbarButtonBorders( System.Drawing.Graphics g, System.Drawing.Rectangle rect, System.Drawing.Rectangle invalidRect, Corners corners, System.Drawing.Color borderColorOuter, System.Drawing.Color borderColorInner )
		{
			if ( borderColorOuter == Color.Transparent && borderColorInner == Color.Transparent )
				return;

			Pen brdInnerPen		= null;
			Pen brdOuterPen		= null;

			try
			{
				brdOuterPen = new Pen(borderColorOuter);
				brdInnerPen = new Pen(borderColorInner);

				DrawWindowsVistaToolbarButtonBorders( g, rect, invalidRect, corners, brdOuterPen, brdInnerPen);
			}
			finally
			{
				if (null != brdOuterPen)
					brdOuterPen.Dispose();

				if (null != brdInnerPen)
					brdInnerPen.Dispose();
			}
		}

		/// <summary>
		/// Draws the borders for the specified UIElementButtonState.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="rect"></param>
		/// <param name="invalidRect"></param>
		/// <param name="corners"></param>
		/// <param name="outerPen"></param>
		/// <param name="innerPen"></param>
		public static void DrawWindowsVistaToolbarButtonBorders( System.Drawing.Graphics g, System.Drawing.Rectangle rect, System.Drawing.Rectangle invalidRect, Corners corners, System.Drawing.Pen outerPen, System.Drawing.Pen innerPen )
		{
			DrawRounded1Border( g, Border3DSide.All, outerPen, rect, invalidRect, corners, true );
			rect.Inflate( -1, -1 );
			DrawRounded1Border( g, Border3DSide.All, innerPen, rect, invalidRect, corners, true );
		}

		#endregion // DrawWindowsVistaToolbarButtonBorders

		#region DrawWindowsVistaToolbarButtonOverlay

		/// <summary>
		/// Draws the highlighting based on the specified UIElementButtonState.
		/// </summary>
		/// <param name="drawParams">The element's draw params.</param>
		/// <param name="enabled">A boolean indicating whether the button is enabled</param>
		/// <param name="isMouseDown">Indicates whether the element is a ButtonUIElementBase and it's MouseDown property is true</param>
		/// <param name="isStateButton">Indicates whether the element is a StateButtonUIElementBase.</param>
		/// <param name="isStateButtonDown">Indicates whether the element is a StateButtonUIElementBase and it's IsStateDown property is true</param>
		/// <param name="isMouseOver">Indicates whether the element's IsMouseOver is set to true</param>
		public static void DrawWindowsVistaToolbarButtonOverlay( ref UIElementDrawParams drawParams, bool enabled, bool isMouseDown, bool isStateButton, bool isStateButtonDown, bool isMouseOver )
		{
			WindowsVistaColorTable colors = WindowsVistaColorTable.Colors;

			Color overlayColor;
			bool isPressed = isMouseDown && isMouseOver;

			if (!enabled)
				return;

			if(isPressed)
				overlayColor = colors.ToolPressedOverlayColor;
			else if (isStateButton && isStateButtonDown)
			{
				// if the button is a state button and it is down then it should
				// appear pressed even if the mouse is not down
				// 
				if (isStateButtonDown)
					overlayColor = colors.ToolPressedOverlayColor;
				else
					return;
			}
			else if(isMouseOver || isMouseDown)
				overlayColor = colors.ToolHightlightOverlayColor;

			else
				return;

			SolidBrush sb = new SolidBrush(overlayColor);
			try
			{
				drawParams.Graphics.FillRectangle(sb, drawParams.Element.Rect);
			}
			finally
			{
				if (null != sb)
					sb.Dispose();
			}
		}

		/// <summary>
		/// Draws the highlighting based on the specified UIElementButtonState.
		/// </summary>
		/// <param name="drawParams">The element's draw params.</param>
		/// <param name="enabled">A boolean indicating whether the button is enabled</param>
		/// <param name="isMouseDown">Indicates whether the element is a ButtonUIElementBase and it's MouseDown property is true</param>
		/// <param name="isStateButton">Indicates whether the element is a StateButtonUIElementBase.</param>
		/// <param name="isStateButtonDown">Indicates whether the element is a StateButtonUIElementBase and it's IsStateDown property is true</param>
		/// <param name="isMouseOver">Indicates whether the element's IsMouseOver is set to true</param>
		public static void DrawWindowsVistaButtonOverlay( ref UIElementDrawParams drawParams, bool enabled, bool isMouseDown, bool isStateButton, bool isStateButtonDown, bool isMouseOver )
		{
			bool isPressed = isMouseDown && isMouseOver;

			if (!enabled)
				return;

			System.Drawing.Drawing2D.ColorBlend ButtonBlend;
			if(isPressed)
				ButtonBlend = WindowsVistaButtonBlendPressed;
			else if (isStateButton && isStateButtonDown)
			{
				// if the button is a state button and it is down then it should
				// appear pressed even if the mouse is not down
				// 
				if (isStateButtonDown)
					ButtonBlend = WindowsVistaButtonBlendPressed;
				else
					return;
			}
			else if(isMouseOver)
				ButtonBlend = WindowsVistaButtonBlendHighlight;

			else
				ButtonBlend = WindowsVistaButtonBlendNormal;

			Rectangle rect = drawParams.Element.Rect;
			LinearGradientMode mode;

			if (drawParams.Element is ButtonUIElementBase)
				mode = ( ((ButtonUIElementBase)drawParams.Element).OverlayOrientation == Orientation.Vertical ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical);
			else
				mode = LinearGradientMode.Vertical;

			LinearGradientBrush lgBrush = null;			
			try
			{
				lgBrush = new LinearGradientBrush(rect, Color.Empty, Color.Empty, mode);
				lgBrush.InterpolationColors = ButtonBlend;
				drawParams.Graphics.FillRectangle(lgBrush, rect);
			}
			finally
			{
				if (null != lgBrush)
					lgBrush.Dispose();
			}
		}

		#endregion // DrawWindowsVistaToolbarButtonOverlay

		#endregion // Office 2007 Ribbon
    }
}
