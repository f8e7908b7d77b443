using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Text;
using System.Threading;

using static Infragistics.Win.XPThemes;

using Infragistics.Shared;

namespace Infragistics.Win
{
	#region DrawUtility Class

	public partial class DrawUtility
	{
		#region DrawRegionBorders

		private static void DrawRegionBorders( Graphics g, Brush brush, Infragistics.Win.ImageRegion region, byte level,
			Rectangle rect, Rectangle invalidRect, IDrawCache drawCache )
		{
			// If the border is not in the current clip rect, then early out.
			//
			Rectangle localInvalidRect = invalidRect;
			localInvalidRect.Offset( -rect.X, -rect.Y );
			if ( !region.Region.IsVisible(localInvalidRect, g ) )
				return;

			g.TranslateTransform( rect.X, rect.Y );

			try
			{
				// Draw the inner and outer border regions
				//
				g.FillRegion( brush, region.GetBorderRegion(level, true));
				g.FillRegion( brush, region.GetBorderRegion(level, false));
			}
			finally
			{
				g.TranslateTransform( -rect.X, -rect.Y );
			}
		}

		#endregion // DrawRegionBorders

		#region DrawBordersHelper

		private static void DrawBordersHelper( Graphics gr, Border3DSide sides, Pen leftTopPen, Pen rightBottomPen, 
			Rectangle rect, Rectangle invalidRect, bool isDashedPen )
		{
			Rectangle rcBorders = rect;
			rcBorders.Width--; rcBorders.Height--;

			Rectangle visibleBorders = Rectangle.Intersect( rcBorders, invalidRect );

			// Only draw the left-most line if the invalid rect intersects with
			// the left-most border line.
			//
			if ( 0 != ( Border3DSide.Left & sides ) && invalidRect.Left <= rcBorders.Left )
			{
				if ( isDashedPen )
				{
					int verticalAdjustment = 0;
					if ( isDashedPen && visibleBorders.Y % 2 != 0 )
						verticalAdjustment++;
					gr.DrawLine( leftTopPen, rcBorders.Left, visibleBorders.Top + verticalAdjustment, rcBorders.Left, visibleBorders.Bottom );

				}
				else
					gr.DrawLine( leftTopPen, rcBorders.Left, rcBorders.Bottom, rcBorders.Left, rcBorders.Top );
			}

			if ( 0 != ( Border3DSide.Top & sides ) && invalidRect.Top <= rcBorders.Top )
			{
				int horizontalAdjustment = 0;
				if ( isDashedPen && visibleBorders.Left % 2 != 0 )
					horizontalAdjustment++;
				gr.DrawLine( leftTopPen, visibleBorders.Left + horizontalAdjustment, rcBorders.Top, visibleBorders.Right, rcBorders.Top );				
			}					

			if ( 0 != ( Border3DSide.Right & sides ) && invalidRect.Right >= rcBorders.Right - 1 )
			{
				int verticalAdjustment = 0;
				if ( isDashedPen && visibleBorders.Y % 2 != 0 )
					verticalAdjustment++;
                gr.DrawLine(rightBottomPen, rcBorders.Right, visibleBorders.Top + verticalAdjustment, rcBorders.Right, visibleBorders.Bottom);
			}
					
			if ( 0 != ( Border3DSide.Bottom & sides ) && invalidRect.Bottom >= rcBorders.Bottom - 1 )
			{
				int horizontalAdjustment = 0;
				if ( isDashedPen && visibleBorders.Left % 2 != 0 )
					horizontalAdjustment++;
				gr.DrawLine( rightBottomPen, visibleBorders.Left + horizontalAdjustment, rcBorders.Bottom, visibleBorders.Right, rcBorders.Bottom );
			}
		}

		#endregion // DrawBordersHelper 

		#region DrawBorders

		public static void DrawBorders( Graphics graphics, UIElementBorderStyle borderStyle, Border3DSide sides,
			ref AppearanceData appearanceData, AlphaBlendMode alphaMode, Rectangle rect, Rectangle invalidRect,
			ColorRenderMode colorRenderMode )
		{
			Color borderColor  = appearanceData.BorderColor;
			Color borderColor2 = appearanceData.BorderColor2;
			Color borderColor3DBase = appearanceData.BorderColor3DBase;

			short alphaLevel = GetAlphaLevel( alphaMode, 
				appearanceData.BorderAlpha, 
				appearanceData.AlphaLevel );

			borderColor = GetAlphaBlendColor( borderColor, alphaLevel );
			borderColor3DBase = GetAlphaBlendColor( borderColor3DBase, alphaLevel );

			using ( TempDrawCache drawCache = new TempDrawCache( graphics, colorRenderMode ) )
				DrawBorders( graphics, borderStyle, sides, borderColor, borderColor2,
					borderColor3DBase, rect, invalidRect,  false, drawCache, false );
		}
		
		#endregion // DrawBorders
		
		#region ConvertToGrayscale

		// This function converts the given color to grayscale.
		public static Color ConvertToGrayScale( Color color )
		{
			return Color.FromArgb( color.A, XPItemColor.ColorFromHLS( color.GetHue(), color.GetBrightness( ), 0 ) );
		}

		#endregion // ConvertToGrayscale

		#region AdjustColor

		// Adadpts the color based on the specified color render mode.
		internal static Color AdjustColor( Color color, ColorRenderMode colorRenderMode, bool isBackColor )
		{
			switch ( colorRenderMode )
			{
				case ColorRenderMode.GrayScale:
					return ConvertToGrayScale( color );

				case ColorRenderMode.Monochrome:
					return isBackColor ? DrawCache.MonochromeBackColor : DrawCache.MonochromeForeColor;

			}

			return color;
		}

		#endregion // AdjustColor

		#region DrawImageDisabled

		internal static void DrawImageDisabled( Graphics g, Image image, int x, int y, Color background )
		{
			// Draw disabled images from one thread at a time.
			//
			try
			{
				Monitor.Enter( ImageDisabledMonitorLock );

				ControlPaint.DrawImageDisabled( g, image, x, y, background );
			}
			finally
			{
				Monitor.Exit( ImageDisabledMonitorLock );
			}
		}

		#endregion // DrawImageDisabled

		#region MeasureString Static Methods

		#region UseGDIPlusTextRendering

		/// <summary>
		/// Gets or sets a value indicating whether to use GDI+ native text rendering calls.
		/// </summary>
		public static bool UseGDIPlusTextRendering 
		{
			get
			{
				return DrawUtility.useGDIPlusTextRendering;
			}
			set
			{
				DrawUtility.useGDIPlusTextRendering = value;
			}
		}
		#endregion UseGDIPlusTextRendering

        #region No Layout Measure Functions

        /// <summary>
		/// Measures the provided text without any drawing constraints or alignment parameters.
		/// </summary>
		/// <param name="gr">The graphics object to measure for</param>
		/// <param name="text">The text to measure</param>
		/// <param name="font">The font to measure with</param>
		/// <returns>Size object representing the measured width and height of the text</returns>
		public static SizeF MeasureString( Graphics gr, string text, Font font )
		{
			int charactersFitted;  // not used
			int linesFilled;        // not used	

			return DrawUtility.MeasureStringHelper( gr, text,  font, 
				new Size( int.MaxValue, 0 ), new StringFormat(),
				out charactersFitted, out linesFilled, false,
				GdiDrawStringFlags.None );
		}

		/// <summary>
		/// Measures the provided text without any drawing constraints or alignment parameters.
		/// </summary>
		/// <param name="gr">The graphics object to measure for</param>
		/// <param name="text">The text to measure</param>
		/// <param name="font">The font to measure with</param>
		/// <param name="owner">The owner of the text that uses the editor</param>
		/// <param name="ownerContext">The owner context of the text that uses the editor</param>
		/// <returns>Size object representing the measured width and height of the text</returns>
		public static SizeF MeasureString( 
			Graphics gr, 
			string text, 
			Font font, 
			EmbeddableEditorOwnerBase owner, 
			object ownerContext )
		{
			return MeasureString( gr, text, font, GetGdiDrawStringFlags( owner, ownerContext ) );
		}

		/// <summary>
		/// Measures the bounds of the provided text without any drawing constraints.
		/// </summary>
		/// <param name="gr">The graphics object to measure for</param>
		/// <param name="text">The text to measure</param>
		/// <param name="font">The font to measure with</param>
		/// <param name="stringFormat">String alignment parameters</param>
		/// <param name="owner">The owner of the text that uses the editor</param>
		/// <param name="ownerContext">The owner context of the text that uses the editor</param>
		/// <returns>Size object representing the measured width and height of the text</returns>
		public static SizeF MeasureString( 
			Graphics gr, 
			string text, 
			Font font, 
			StringFormat stringFormat, 
			EmbeddableEditorOwnerBase owner, 
			object ownerContext )
		{
			return MeasureString( gr, text, font, stringFormat, 
				GetGdiDrawStringFlags( owner, ownerContext ) );
		}

		/// <summary>
		/// Measures the bounds of the provided text without any drawing constraints.
		/// </summary>
		/// <param name="gr">The graphics object to measure for</param>
		/// <param name="text">The text to measure</param>
		/// <param name="font">The font to measure with</param>
		/// <param name="stringFormat">String alignment parameters</param>
		/// <param name="drawStringFlags">Additional parameters controlling how to draw the string.</param>
		/// <returns>Size object representing the measured width and height of the text</returns>
		public static SizeF MeasureString( 
			Graphics gr, string text, Font font, StringFormat stringFormat, GdiDrawStringFlags drawStringFlags )
		{
			return MeasureString( gr, text, font, PointF.Empty,
				stringFormat, drawStringFlags );
		}

        #endregion No Layout Measure Functions

        #region Fixed Width Measure Functions

        /// <summary>
		/// Measures the bounds of the provided text with a fixed width layout area and owner context based text alignment constraints.
		/// </summary>
		/// <param name="gr">The graphics object to measure for</param>
		/// <param name="text">The text to measure</param>
		/// <param name="font">The font to measure with</param>
		/// <param name="width">The layout area width</param>
		/// <param name="stringFormat">String alignment parameters</param>
		/// <param name="owner">The owner of the text that uses the editor</param>
		/// <param name="ownerContext">The owner context of the text that uses the editor</param>
		/// <returns>>Size object representing the measured width and height of the text</returns>
		public static SizeF MeasureString( 
			Graphics gr, 
			string text, 
			Font font, 
			int width, 
			StringFormat stringFormat, 
			EmbeddableEditorOwnerBase owner, 
			object ownerContext )
		{
			return MeasureString( gr, text, font, width,
				stringFormat, GetGdiDrawStringFlags( owner, ownerContext ) );
		}

		/// <summary>
		/// Measures the bounds of the provided text with a fixed width layout area and owner context based text alignment constraints.
		/// </summary>
		/// <param name="gr">The graphics object to measure for</param>
		/// <param name="text">The text to measure</param>
		/// <param name="font">The font to measure with</param>
		/// <param name="width">The layout area width</param>
		/// <param name="owner">The owner of the text that uses the editor</param>
		/// <param name="ownerContext">The owner context of the text that uses the editor</param>
		/// <returns>>Size object representing the measured width and height of the text</returns>
		public static SizeF MeasureString( 
			Graphics gr, 
			string text, 
			Font font, 
			int width, 
			EmbeddableEditorOwnerBase owner, 
			object ownerContext )
		{
			return MeasureString( gr, text, font, width,
				GetGdiDrawStringFlags( owner, ownerContext ) );
		}

		/// <summary>
		/// Measures the provided text with a fixed width layout area.
		/// </summary>
		/// <param name="gr">The graphics object to measure for</param>
		/// <param name="text">The text to measure</param>
		/// <param name="font">The font to measure with</param>
		/// <param name="width">The layout area width</param>
		/// <returns>Size object representing the measured width and height of the text</returns>
		public static SizeF MeasureString( Graphics gr, string text, Font font, int width )
		{
			int tmpCharsFitted;  // not used
			int tmpLinesFilled;  // not used

			return DrawUtility.MeasureStringHelper( gr, text,  font, 
				new Size( width, 0 ), new StringFormat(),
				out tmpCharsFitted, out tmpLinesFilled, false,
				GdiDrawStringFlags.None);
		}

		/// <summary>
		/// Measures the provided text with a fixed width layout area.
		/// </summary>
		/// <param name="gr">The graphics object to measure for</param>
		/// <param name="text">The text to measure</param>
		/// <param name="font">The font to measure with</param>
		/// <param name="width">The layout area width</param>
		/// <param name="stringFormat">String alignment parameters</param>
		/// <returns>Size object representing the measured width and height of the text</returns>
		public static SizeF MeasureString( 
			Graphics gr, string text, Font font, int width, StringFormat stringFormat )
		{
			int tmpCharsFitted;  // not used
			int tmpLinesFilled;  // not used

			return DrawUtility.MeasureStringHelper( gr, text,  font, 
				new Size( width, 0 ), stringFormat, out tmpCharsFitted, out tmpLinesFilled,
				false, GdiDrawStringFlags.None);
		}

		#endregion // Fixed Width Measure Functions

		#region Arbitrary Constrained Area  Measure Functions

		/// <summary>
		/// Measures the supplied text within the specified area without string alignment.
		/// </summary>
		/// <param name="gr">The graphics object to measure for</param>
		/// <param name="text">The text to measure</param>
		/// <param name="font">The font to measure with</param>
		/// <param name="layoutArea">The area to measure into</param>
		/// <returns>>Size object representing the measured width and height of the text</returns>
		public static SizeF MeasureString( Graphics gr, string text, Font font, SizeF layoutArea )
		{
			int charactersFitted;  // not used
			int linesFilled;        // not used	

			return DrawUtility.MeasureStringHelper( gr, text, font, 
				Size.Ceiling( layoutArea ), new StringFormat(),
				out charactersFitted, out linesFilled, false,
				GdiDrawStringFlags.None );
		}

		/// <summary>
		/// Measures the supplied text within the specified area without string alignment.
		/// </summary>
		/// <param name="gr">The graphics object to measure for</param>
		/// <param name="text">The text to measure</param>
		/// <param name="font">The font to measure with</param>
		/// <param name="notUsed">This param is not used</param>
		/// <param name="stringFormat">String alignment parameters</param>
		/// <returns>>Size object representing the measured width and height of the text</returns>
		public static SizeF MeasureString( 
			Graphics gr, string text, Font font, PointF notUsed, StringFormat stringFormat )
		{
			int charactersFitted;  // not used
			int linesFilled;        // not used	

			return DrawUtility.MeasureStringHelper( gr, text, font, 
				new Size( int.MaxValue, int.MaxValue ), stringFormat,
				out charactersFitted, out linesFilled, false,
				GdiDrawStringFlags.None  );
		}

		/// <summary>
		/// Measures the supplied text within the specified area with string alignment parameters.
		/// </summary>
		/// <param name="gr">The graphics object to measure for</param>
		/// <param name="text">The text to measure</param>
		/// <param name="font">The font to measure with</param>
		/// <param name="layoutArea">The area to measure into</param>
		/// <param name="stringFormat">String alignment parameters</param>
		/// <returns>>Size object representing the measured width and height of the text</returns>
		public static SizeF MeasureString( 
			Graphics gr, string text, Font font, SizeF layoutArea, StringFormat stringFormat )
		{
			int charactersFitted;  // not used
			int linesFilled;        // not used	

			return DrawUtility.MeasureStringHelper( gr, text, font, 
				Size.Ceiling( layoutArea ), stringFormat,
				out charactersFitted, out linesFilled, false, 
				GdiDrawStringFlags.None );
		}

		/// <summary>
		/// Determines whether to execute GDI+ calls or the GDI ones based on the passed in parameters
		/// </summary>
		/// <param name="drawStringFlags">Specifies whether to use graphics mode GDI or GDI+</param>
		/// <param name="stringFormat">Specifies the string format to be used</param>
		/// <returns>True if GDI+ mode should be used</returns>
		internal static bool UseGDIPlusHelper( GdiDrawStringFlags drawStringFlags, StringFormat stringFormat )
		{
			bool useGDIPlus;
			// explicit flags take precedence
			if ( 0 != ( (int)drawStringFlags & (int)GdiDrawStringFlags.GDIPlus ) )
			{
				useGDIPlus = true;
			}
			else if ( 0 != ( (int)drawStringFlags & (int)GdiDrawStringFlags.GDI ) )
			{
				useGDIPlus = false;
			}
			else
			{
				//by default we use the staic property
				useGDIPlus = DrawUtility.useGDIPlusTextRendering;
			}

			
			if ( false == useGDIPlus )
			{
				// however we must check for special conditions that can only be provided by the use of GDI+
				bool isPrinting = ( drawStringFlags & GdiDrawStringFlags.IsPrinting ) == GdiDrawStringFlags.IsPrinting;
				bool isVertical = ( ( drawStringFlags & GdiDrawStringFlags.DirectionVertical ) 
					== GdiDrawStringFlags.DirectionVertical  )  
                    ||
					( drawStringFlags & GdiDrawStringFlags.RotatedText ) == GdiDrawStringFlags.RotatedText
                    ||
					( stringFormat != null && ( stringFormat.FormatFlags & StringFormatFlags.DirectionVertical ) == StringFormatFlags.DirectionVertical )  ;

				if ( isPrinting || isVertical )
				{
					useGDIPlus = true;
				}
			}
			return useGDIPlus;
		}
		/// <summary>
		/// This is the main function handling all the above versions.
		/// </summary>
		private static SizeF MeasureStringHelper( Graphics gr, string text, Font font, Size layoutArea, 
			StringFormat stringFormat,
			out int charactersFitted, out int linesFilled, bool returnElementsFitted,
			GdiDrawStringFlags drawStringFlags )
		{
			charactersFitted = 0;
			linesFilled      = 0;

			// DT_SINGLELINE | DT_NOCLIP | DT_CALCRECT | DT_NOPREFIX
			int voFlags = 0x0D20;
			NativeWindowMethods.RECT unused;
			int hr;

			if ( UseThemedTextRendering( drawStringFlags ) )
			{
				// Note that DrawStringHelper has a similar implementation so 
				// remember to update that if updating here.
				VisualStyleRenderer vsr = 
					new VisualStyleRenderer(VisualStyleElement.Window.Caption.Active);

				IntPtr hdc = gr.GetHdc( );

				NativeWindowMethods.RECT bounds = new NativeWindowMethods.RECT( 0, 0, 0, 0 );

				hr = NativeWindowMethods.GetThemeTextExtentApi( vsr.Handle, hdc, 1, 0,  
					text, -1, voFlags, ref bounds, out unused );
				Utilities.ReleaseGraphicsHdc(gr, hdc);

				if ( hr == XPThemes.NativeWindowMethods.S_OK )
				{
					// Return the size data from the Themed call
					System.Drawing.SizeF rv = new System.Drawing.SizeF();
					rv.Width = unused.right - unused.left;
					rv.Height = unused.bottom - unused.top;
					return rv;
				}
			}

			// determine whether we can actually utilize the GDI+ calls
			bool useGDIPlus = DrawUtility.UseGDIPlusHelper( drawStringFlags, stringFormat );

			if ( useGDIPlus )
			{
				// Restrict the measurement to 65535 characters just like GDI does.
				// 
				if ( null != text && text.Length > 65535 )
					text = text.Substring( 0, 65535 );

				if ( returnElementsFitted )
					return gr.MeasureString( text, font, layoutArea, stringFormat, out charactersFitted, out linesFilled );

				return gr.MeasureString( text, font, layoutArea, stringFormat );
			}

			// call the existing Win32 text measure code
			SizeF sizeF = TextRenderer.MeasureText( gr, text, font, layoutArea, TextFormatFlagsFromStringFormat( stringFormat, drawStringFlags ) );

			if ( returnElementsFitted )
			{
				int height = font.Height;

				if ( sizeF.Width <= layoutArea.Width &&
					sizeF.Height <= layoutArea.Height )
				{
					charactersFitted = text.Length;
					int fittedHeight = Size.Ceiling( sizeF ).Height;
					linesFilled = fittedHeight / height;
					return sizeF; // return the width
				}

				// If there isn't even a single character that could be accomodated then simply return.
				if ( text.Length == 1 )
				{
					charactersFitted = 0;
					linesFilled      = 0;
					return sizeF;
				}

				// Binary search for the number of characters that fit the 'height'.
				int start = 0;
				int end = text.Length - 1;

				while ( start <= end )
				{
					int mid = ( start + end ) / 2;

					string s = text.Substring( 0, mid );
					sizeF = DrawUtility.MeasureString( gr, s, font, layoutArea, stringFormat );

					bool leftSmaller;
					if ( sizeF.Height <= layoutArea.Height )
					{
						// Get the size of the string formed by adding one more character.
						s = text.Substring( 0, mid + 1 );
						SizeF sizeF2 = DrawUtility.MeasureString( gr, s, font, layoutArea, stringFormat );

						if ( sizeF2.Height > layoutArea.Height )
						{
							charactersFitted = mid;

							int fittedHeight2 = Size.Ceiling( sizeF ).Height;
							linesFilled = fittedHeight2 / height;
							return sizeF;
						}

						leftSmaller = false;
					}
					else
						leftSmaller = true;

					if ( ! leftSmaller )
						start = mid + 1;
					else
						end = mid - 1;
				}
			}

			return sizeF;
		}

		#endregion // Arbitrary Constrained Area  Measure Functions

		#region Supporting Parameter GdiDrawStringFlags

		/// <summary>
		/// Measures the provided text without any drawing constraints or alignment parameters.
		/// </summary>
		/// <param name="gr">The graphics object to measure for</param>
		/// <param name="text">The text to measure</param>
		/// <param name="font">The font to measure with</param>
		/// <param name="drawStringFlags">Additional parameters controlling how to draw the string.</param>
		/// <returns>Size object representing the measured width and height of the text</returns>
		public static SizeF MeasureString( 
			Graphics gr, string text, Font font, GdiDrawStringFlags drawStringFlags )
		{
			int charactersFitted;  // not used
			int linesFilled;        // not used	

			return DrawUtility.MeasureStringHelper( gr, text,  font, 
				new Size( int.MaxValue, 0 ), new StringFormat(),
				out charactersFitted, out linesFilled, false,
				drawStringFlags );
		}

		/// <summary>
		/// Measures the provided text with a fixed width layout area.
		/// </summary>
		/// <param name="gr">The graphics object to measure for</param>
		/// <param name="text">The text to measure</param>
		/// <param name="font">The font to measure with</param>
		/// <param name="width">The layout area width</param>
		/// <param name="drawStringFlags">Additional parameters controlling how to draw the string.</param>
		/// <returns>Size object representing the measured width and height of the text</returns>
		public static SizeF MeasureString( 
			Graphics gr, string text, Font font, int width, GdiDrawStringFlags drawStringFlags )
		{
			int charactersFitted;  // not used
			int linesFilled;        // not used	

			return DrawUtility.MeasureStringHelper( gr, text,  font, 
				new Size( width, 0 ), new StringFormat(),
				out charactersFitted, out linesFilled, false,
				drawStringFlags );
		}

		/// <summary>
		/// Measures the provided text with a fixed width layout area.
		/// </summary>
		/// <param name="gr">The graphics object to measure for</param>
		/// <param name="text">The text to measure</param>
		/// <param name="font">The font to measure with</param>
		/// <param name="width">The layout area width</param>
		/// <param name="stringFormat">String alignment parameters</param>
		/// <param name="drawStringFlags">Additional parameters controlling how to draw the string.</param>
		/// <returns>Size object representing the measured width and height of the text</returns>
		public static SizeF MeasureString( 
			Graphics gr, 
			string text, 
			Font font, 
			int width, 
			StringFormat stringFormat, 
			GdiDrawStringFlags drawStringFlags )
		{
			int charactersFitted;  // not used
			int linesFilled;        // not used	

			return DrawUtility.MeasureStringHelper( gr, text,  font, 
				new Size( width, 0 ), stringFormat,
				out charactersFitted, out linesFilled, false,
				drawStringFlags );
		}

		/// <summary>
		/// Measures the supplied text within the specified area without string alignment.
		/// </summary>
		/// <param name="gr">The graphics object to measure for</param>
		/// <param name="text">The text to measure</param>
		/// <param name="font">The font to measure with</param>
		/// <param name="layoutArea">The area to measure into</param>
		/// <param name="drawStringFlags">Additional parameters controlling how to draw the string.</param>
		/// <returns>Size object representing the measured width and height of the text</returns>
		public static SizeF MeasureString( 
			Graphics gr, string text, Font font, SizeF layoutArea, GdiDrawStringFlags drawStringFlags )
		{
			int charactersFitted;  // not used
			int linesFilled;        // not used	

			return DrawUtility.MeasureStringHelper( gr, text,  font, 
				Size.Ceiling( layoutArea ), new StringFormat(),
				out charactersFitted, out linesFilled, false,
				drawStringFlags );
		}

		/// <summary>
		/// Measures the supplied text within the specified area without string alignment.
		/// </summary>
		/// <param name="gr">The graphics object to measure for</param>
		/// <param name="text">The text to measure</param>
		/// <param name="font">The font to measure with</param>
		/// <param name="notUsed">This param is not used</param>
		/// <param name="stringFormat">String alignment parameters</param>
		/// <param name="drawStringFlags">Additional parameters controlling how to draw the string.</param>
		/// <returns>Size object representing the measured width and height of the text</returns>
		public static SizeF MeasureString( 
			Graphics gr, string text, Font font, PointF notUsed, 
			StringFormat stringFormat, GdiDrawStringFlags drawStringFlags )
		{
			int charactersFitted;  // not used
			int linesFilled;        // not used	

			return DrawUtility.MeasureStringHelper( gr, text,  font, 
				new Size( int.MaxValue, int.MaxValue ), stringFormat,
				out charactersFitted, out linesFilled, false,
				drawStringFlags );
		}

		/// <summary>
		/// Measures the supplied text within the specified area with string alignment parameters.
		/// </summary>
		/// <param name="gr">The graphics object to measure for</param>
		/// <param name="text">The text to measure</param>
		/// <param name="font">The font to measure with</param>
		/// <param name="layoutArea">The area to measure into</param>
		/// <param name="stringFormat">String alignment parameters</param>
		/// <param name="drawStringFlags">Additional parameters controlling how to draw the string.</param>
		/// <returns>Size object representing the measured width and height of the text</returns>
		public static SizeF MeasureString( 
			Graphics gr, string text, Font font, SizeF layoutArea, 
			StringFormat stringFormat, GdiDrawStringFlags drawStringFlags )
		{
			int charactersFitted;  // not used
			int linesFilled;        // not used	

			return DrawUtility.MeasureStringHelper( gr, text,  font, 
				Size.Ceiling( layoutArea ), stringFormat,
				out charactersFitted, out linesFilled, false,
				drawStringFlags );
		}


		/// <summary>
		/// Measures the supplied text within the specified area with string alignment parameters.
		/// </summary>
		/// <param name="gr">The graphics object to measure for</param>
		/// <param name="text">The text to measure</param>
		/// <param name="font">The font to measure with</param>
		/// <param name="layoutArea">The area to measure into</param>
		/// <param name="stringFormat">String alignment parameters</param>
		/// <param name="charactersFitted">The number of characters that got fitted into the layout area.</param>
		/// <param name="linesFilled">Returns number of lines that got filled.</param>
		/// <param name="drawStringFlags">Additional parameters controlling how to draw the string.</param>
		/// <returns>Size object representing the measured width and height of the text</returns>
		public static SizeF MeasureString( 
			Graphics gr, string text, Font font, SizeF layoutArea, StringFormat stringFormat,
			out int charactersFitted, out int linesFilled,
			GdiDrawStringFlags drawStringFlags )
		{
			return DrawUtility.MeasureStringHelper( gr, text,  font, Size.Ceiling( layoutArea ), stringFormat,
				out charactersFitted, out linesFilled, true, drawStringFlags );
		}
		#endregion // Supporting Parameter GdiDrawStringFlags

		/// <summary>
		/// Supports text measurements with a 'number of elements that fit' constraint.
		/// </summary>
		/// <param name="gr">The graphics object to measure for</param>
		/// <param name="text">The text to measure</param>
		/// <param name="font">The font to measure with</param>
		/// <param name="layoutArea">The area to measure into</param>
		/// <param name="stringFormat">String alignment parameters</param>
		/// <param name="charactersFitted">The number of characters that got fitted into the layout area.</param>
		/// <param name="linesFilled">Returns number of lines that got filled.</param>
		/// <returns>Size object representing the measured width and height of the text</returns>
		public static SizeF MeasureString( 
			Graphics gr, string text, Font font, SizeF layoutArea, StringFormat stringFormat,
			out int charactersFitted, out int linesFilled )
		{
			return DrawUtility.MeasureStringHelper( gr, text,  font, Size.Ceiling( layoutArea ), stringFormat,
				out charactersFitted, out linesFilled, true, GdiDrawStringFlags.None );
		}

		#endregion // MeasureString Static Methods

		#region DrawString

		#region Supporting Legacy DrawString Methods

        #region TAE

        /// <summary>
		/// Draws a text string at the specified position using a solid brush.
		/// </summary>
		/// <param name="gr">The Graphics to draw with</param>
		/// <param name="text">The text to draw</param>
		/// <param name="font">The font to draw with</param>
		/// <param name="brush">The Brush to draw with</param>
		/// <param name="x">The X coordinate of the upper-left corner</param>
		/// <param name="y">The Y coordinate of the upper-left corner</param>
		public static void DrawString( 
			Graphics gr, string text, Font font, SolidBrush brush, float x, float y )
		{
			Point ptLocation = Point.Ceiling( new PointF( x, y ) );
			Rectangle clipRect = new Rectangle( ptLocation, new Size( int.MaxValue, int.MaxValue ) );

			DrawUtility.DrawStringHelper( gr, text, font, 
				brush, clipRect, new StringFormat(), GdiDrawStringFlags.None );
		}

        #endregion //TAE

        #region Color Based Legacy Methods

        /// <summary>
		/// Draws a text string at the specified position with the specifed color.
		/// </summary>
		/// <param name="gr">The Graphics to draw with</param>
		/// <param name="text">The text to draw</param>
		/// <param name="font">The font to draw with</param>
		/// <param name="x">The X coordinate of the upper-left corner</param>
		/// <param name="y">The Y coordinate of the upper-left corner</param>
		/// <param name="color">The color to paint the text with</param>
		public static void DrawString( 
			Graphics gr, string text, Font font, float x, float y, Color color )
		{
			Point ptLocation = Point.Ceiling( new PointF( x, y ) );
			Rectangle clipRect = new Rectangle( ptLocation, new Size( int.MaxValue, int.MaxValue ) );

			using ( SolidBrush brush = new SolidBrush( color ) )
			{
				DrawUtility.DrawStringHelper( gr, text, font, 
					brush, clipRect, new StringFormat(), GdiDrawStringFlags.None );
			}
		}
        #endregion //Color Based Legacy Methods

        #region SolidBrush Based Legacy Methods

		/// <summary>
		/// Draws a text string at the specified position with the the specifed SolidBrush.
		/// </summary>
		/// <param name="gr">The Graphics to draw with</param>
		/// <param name="text">The text to draw</param>
		/// <param name="font">The font to draw with</param>
		/// <param name="point">The point holding the X and Y coordinate of the upper-left corner</param>
		/// <param name="brush">The color to paint the text with</param>
		public static void DrawString( 
			Graphics gr, string text, Font font, SolidBrush brush, PointF point )
		{
			Point ptLocation = Point.Ceiling( point );
			Rectangle clipRect = new Rectangle( ptLocation.X, ptLocation.Y, int.MaxValue, int.MaxValue );

			DrawUtility.DrawStringHelper( gr, text, font, 
				brush, clipRect, new StringFormat(), GdiDrawStringFlags.None );
		}

		/// <summary>
		/// Draws a text string at the specified position with the the specifed color.
		/// </summary>
		/// <param name="gr">The Graphics to draw with</param>
		/// <param name="text">The text to draw</param>
		/// <param name="font">The font to draw with</param>
		/// <param name="point">The point holding the X and Y coordinate of the upper-left corner</param>
		/// <param name="color">The color to paint the text with</param>
		public static void DrawString( 
			Graphics gr, string text, Font font, Point point, Color color )
		{
			Rectangle clipRect = new Rectangle( point, new Size( int.MaxValue, int.MaxValue ) );

			using ( SolidBrush brush = new SolidBrush( color ) )
				DrawUtility.DrawStringHelper( gr, text, font, 
					brush, clipRect, new StringFormat(), GdiDrawStringFlags.None );
		}

		/// <summary>
		/// Draws a text string within the specified bounds using the specified SolidBrush.
		/// </summary>
		/// <param name="gr">The Graphics to draw with</param>
		/// <param name="text">The text to draw</param>
		/// <param name="font">The font to draw with</param>
		/// <param name="brush">The SolidBrush to draw with</param>
		/// <param name="bounds">The bounds within which to draw the text</param>
		public static void DrawString( 
			Graphics gr, string text, Font font, SolidBrush brush, RectangleF bounds )
		{
			DrawUtility.DrawStringHelper( gr, text, font, 
				brush, Rectangle.Ceiling( bounds ), new StringFormat(), GdiDrawStringFlags.None );
		}

		/// <summary>
		/// Draws a text string within the specified bounds using the specified Color.
		/// </summary>
		/// <param name="gr">The Graphics to draw with</param>
		/// <param name="text">The text to draw</param>
		/// <param name="font">The font to draw with</param>
		/// <param name="bounds">The bounds within which to draw the text</param>
		/// <param name="color">The color to paint the text with</param>
		public static void DrawString( 
			Graphics gr, string text, Font font, RectangleF bounds, Color color )
		{
			using ( SolidBrush brush = new SolidBrush( color ) )
				DrawUtility.DrawStringHelper( gr, text, font, 
					brush, Rectangle.Ceiling( bounds ), new StringFormat(), GdiDrawStringFlags.None );
		}

        #endregion // SolidBrush Based Legacy Methods

        #region TAE
        /// <summary>
		/// Draws a text string at the specified position with the specified SolidBrush and StringFormat attributes.
		/// </summary>
		/// <param name="gr">The Graphics to draw with</param>
		/// <param name="text">The text to draw</param>
		/// <param name="font">The font to draw with</param>
		/// <param name="brush">The SolidBrush to draw with</param>
		/// <param name="x">The X coordinate of the upper-left corner</param>
		/// <param name="y">The Y coordinate of the upper-left corner</param>
		/// <param name="stringFormat">String alignment parameters</param>
		public static void DrawString( 
			Graphics gr, string text, Font font, 
			SolidBrush brush, float x, float y, StringFormat stringFormat )
		{
			Point ptLocation = Point.Ceiling( new PointF( x, y ) );
			Rectangle clipRect = new Rectangle( ptLocation, new Size( int.MaxValue, int.MaxValue ) );

			DrawUtility.DrawStringHelper( gr, text, font, 
				brush, Rectangle.Ceiling( clipRect ), null != stringFormat ? stringFormat : new StringFormat(), GdiDrawStringFlags.None );
		}

		/// <summary>
		/// Draws a text string with the specified Color at the specified position with the specified StringFormat.
		/// </summary>
		/// <param name="gr">The Graphics to draw with</param>
		/// <param name="text">The text to draw</param>
		/// <param name="font">The font to draw with</param>
		/// <param name="x">The X coordinate of the upper-left corner</param>
		/// <param name="y">The Y coordinate of the upper-left corner</param>
		/// <param name="color">The Color to paint the text with</param>
		/// <param name="stringFormat">String alignment parameters</param>
		public static void DrawString( 
			Graphics gr, string text, Font font, float x, float y, Color color, StringFormat stringFormat )
		{
			Point ptLocation = Point.Ceiling( new PointF( x, y ) );
			Rectangle clipRect = new Rectangle( ptLocation, new Size( int.MaxValue, int.MaxValue ) );

			using ( SolidBrush brush = new SolidBrush( color ) )
				DrawUtility.DrawStringHelper( gr, text, font, 
					brush, Rectangle.Ceiling( clipRect ), stringFormat, GdiDrawStringFlags.None );
		}

		/// <summary>
		/// Draws a text string at the specified position with the specified SolidBrush and StringFormat attributes.
		/// </summary>
		/// <param name="gr">The Graphics to draw with</param>
		/// <param name="text">The text to draw</param>
		/// <param name="font">The font to draw with</param>
		/// <param name="brush">The SolidBrush to draw with</param>
		/// <param name="point">The PointF structure that specifies the upper-left corner of the drawn text</param>
		/// <param name="stringFormat">String alignment parameters</param>
		public static void DrawString( 
			Graphics gr, string text, Font font, 
			SolidBrush brush, System.Drawing.PointF point, StringFormat stringFormat )
		{
			Rectangle clipRect = new Rectangle( Point.Ceiling( point ), new Size( int.MaxValue, int.MaxValue ) );

			DrawUtility.DrawStringHelper( gr, text, font, 
				brush, clipRect, stringFormat, GdiDrawStringFlags.None );
		}

		/// <summary>
		/// Draws a text string with the specified Color at the specified position with the specifed StringFormat.
		/// </summary>
		/// <param name="gr">The Graphics to draw with</param>
		/// <param name="text">The text to draw</param>
		/// <param name="font">The font to draw with</param>
		/// <param name="point">The PointF structure that specifies the upper-left corner of the drawn text</param>
		/// <param name="color">The color of the text</param>		
		/// <param name="stringFormat">String alignment parameters</param>
		public static void DrawString( 
			Graphics gr, string text, Font font, 
			System.Drawing.PointF point, Color color, StringFormat stringFormat )
		{
			Rectangle clipRect = new Rectangle( Point.Ceiling( point ), new Size( int.MaxValue, int.MaxValue ) );
			using ( SolidBrush brush = new SolidBrush( color ) )
				DrawUtility.DrawStringHelper( gr, text, font, 
					brush, clipRect, stringFormat, GdiDrawStringFlags.None );
		}

		/// <summary>
		/// Draws a text string within the specified bounds with the specifed SolidBrush, using the additional caller specified StringFormat.
		/// </summary>
		/// <param name="gr">The Graphics to draw with</param>
		/// <param name="text">The text to draw</param>
		/// <param name="font">The font to draw with</param>
		/// <param name="brush">The SolidBrush to draw with</param>
		/// <param name="bounds">The bounding rectangle to draw into</param>
		/// <param name="stringFormat">String alignment parameters</param>
		public static void DrawString( 
			Graphics gr, string text, Font font, 
			SolidBrush brush, RectangleF bounds, StringFormat stringFormat )
		{
			DrawUtility.DrawStringHelper( gr, text, font, brush, Rectangle.Ceiling( bounds ), stringFormat, GdiDrawStringFlags.None );
		}

		#endregion // TAE
		#endregion // Supporting Legacy DrawString Methods

		#region DrawStringWithTabStops
		private static void DrawStringWithTabStops( Graphics gr,
			string text, Font font, Rectangle bounds, Color color, TextFormatFlags textFormatFlags, float[] tabStops )
		{
			Point pt = new Point( bounds.X, bounds.Y );
			char [] tabSeparator = new char[] { '\t' };

			string[] parts = text.Split( tabSeparator );
			int [] tabs = new int[ tabStops.Length ];

			for ( int i = 0; i < tabStops.Length; i++ )
				tabs[i] =  (int)Math.Ceiling( (double)tabStops[i] );

			int tabStopIndx = 0;
			for( int i = 0; i < parts.Length; i++ )
			{
				string part = parts[i];
				
				// Use TextRenderer.MeasureText to get the width of the string.
				Size strSize = TextRenderer.MeasureText( gr, part, font );
				
				bool lastPart = true;

				if ( tabStopIndx < tabs.Length )
				{
					int totalWidth = 0;
					for ( ; totalWidth < strSize.Width; totalWidth += tabs[tabStopIndx++] )
					{
						if ( tabStopIndx == tabs.Length )
							break;
					}
				
					if ( totalWidth > strSize.Width )
					{
						Rectangle subBounds = new Rectangle( pt, new Size( totalWidth, bounds.Height ) );
						TextRenderer.DrawText( gr, part, font, subBounds, color, textFormatFlags );
						pt.X += totalWidth;
						lastPart = false;
					}
				}

				if ( lastPart )
				{
					StringBuilder sb = new StringBuilder( );
					for ( int j = i; j < parts.Length; j++ )
					{
						sb.Append( parts[j] );
						sb.Append( "\t" );
					}

					textFormatFlags |= TextFormatFlags.ExpandTabs;
					TextRenderer.DrawText( gr, sb.ToString( ), font, bounds, color, textFormatFlags );
					break;
				}
			}
		}
		#endregion // DrawStringWithTabStops

		#region DrawStringHelper

		private static void DrawStringHelper( Graphics gr, string text, Font font, SolidBrush brush,
			Rectangle bounds, StringFormat stringFormat, GdiDrawStringFlags drawStringFlags )
		{
			// Use the native themed version if we are supposed to. Note that MeasureStringHelper has a similar implementation so remember to
			// update that if updating here.
			if ( UseThemedTextRendering( drawStringFlags ) )
			{
				VisualStyleRenderer vsr = 
					new VisualStyleRenderer(VisualStyleElement.Window.Caption.Active);

				if ( vsr.Handle != IntPtr.Zero )
				{
					// Note: we need to cache the graphics object's transform because it could be modified
					// by a call to GetHdc.
					// 
					GraphicsTransform gtToDevice = GraphicsTransform.CacheGraphicsTransform( gr );
					IntPtr hdc = gr.GetHdc( );
					try
					{
						XPThemes.NativeWindowMethods.TextFlags hTextAlign;
						switch ( stringFormat.Alignment )
						{
							case StringAlignment.Near:
								hTextAlign = XPThemes.NativeWindowMethods.TextFlags.DT_LEFT;
								break;
							case StringAlignment.Far:
								hTextAlign = XPThemes.NativeWindowMethods.TextFlags.DT_RIGHT;
								break;
							default:
								hTextAlign = XPThemes.NativeWindowMethods.TextFlags.DT_CENTER;
								break;
						}

						XPThemes.NativeWindowMethods.TextFlags vTextAlign;
						switch ( stringFormat.LineAlignment )
						{
							case StringAlignment.Near:
								vTextAlign = XPThemes.NativeWindowMethods.TextFlags.DT_LEFT;
								break;
							case StringAlignment.Far:
								vTextAlign = XPThemes.NativeWindowMethods.TextFlags.DT_BOTTOM;
								break;
							default:
								vTextAlign = XPThemes.NativeWindowMethods.TextFlags.DT_VCENTER;
								break;
						}

						// DT_WORD_ELLIPSIS | DT_NOCLIP | DT_SINGLELINE, the alignment and DT_NOPREFIX
						uint textFlags = 0x40120u |
							( (uint)hTextAlign ) | ( (uint)vTextAlign ) |
							0x800u;
						
						NativeWindowMethods.DTT_FLAGS validDTTFlags = NativeWindowMethods.DTT_FLAGS.DTT_TEXTCOLOR
							| NativeWindowMethods.DTT_FLAGS.DTT_GLOWSIZE
							| NativeWindowMethods.DTT_FLAGS.DTT_COMPOSITED;

						int getDttOptsSize = Marshal.SizeOf( typeof( NativeWindowMethods.DTTOPTS ) );

						int validDTTFlagsInt = unchecked( (int)validDTTFlags );

						int glowSize = ( drawStringFlags & GdiDrawStringFlags.ThemedWithGlow ) != 0 ? 7 : 0;

						NativeWindowMethods.DTTOPTS dttopts = new NativeWindowMethods.DTTOPTS(
							getDttOptsSize,
							validDTTFlagsInt,
							(uint)ColorTranslator.ToWin32( brush.Color ),
							0,
							0,
							0,
							NativeWindowMethods.POINT.FromPoint( Point.Empty ),
							0,
                            0,
                            0,
                            0,
                            true,
                            glowSize,
                            0,
                            IntPtr.Zero );

						Rectangle transformedBounds = bounds;

						gtToDevice.TransformRectangle( ref transformedBounds );
						NativeWindowMethods.RECT rect = NativeWindowMethods.RECT.FromRectangle( transformedBounds );
						int hr = NativeWindowMethods.DrawThemeTextExApi( vsr.Handle, hdc, 1, 0, text, -1, textFlags, ref rect, ref dttopts );

						if ( XPThemes.NativeWindowMethods.S_OK == hr )
							return;
					}
					finally
					{
						Utilities.ReleaseGraphicsHdc(gr, hdc);
						gtToDevice.Dispose( );
					}
				}
			}

			// determine whether we can actually utilize the GDI+ calls
			bool useGDIPlus = DrawUtility.UseGDIPlusHelper( drawStringFlags, stringFormat );
			if ( useGDIPlus )
			{
				// If the bounds.Width or bounds.Height is int.MaxValue then use the PointF to draw the 
				// text rather than re-evaluating whether the text will fit into the rectangle or not.
				//
				if ( bounds.Width < int.MaxValue || bounds.Height < int.MaxValue )
					gr.DrawString( text, font, brush, bounds, stringFormat );
				else
					gr.DrawString( text, font, brush, bounds.Location, stringFormat );

				return;
			}
			
			// Get the TextRenderer's formatting options to use
			TextFormatFlags textFormatFlags = DrawUtility.TextFormatFlagsFromStringFormat( stringFormat, drawStringFlags );


			if ( null != stringFormat )
			{
				// using local variable here as the api expects a ref to a float.
				float firstTabOffset = 0;

				float[] tabStops = stringFormat.GetTabStops( out firstTabOffset );

				if ( null != tabStops && 0 < tabStops.Length )
				{
					// shift the first tab stop by the first tab offset.
					tabStops[0] += firstTabOffset;
					DrawUtility.DrawStringWithTabStops( gr, text, font, bounds, brush.Color, 
						textFormatFlags, tabStops );
					return;
				}

			}

			// call the existing Win32 text drawing function
			TextRenderer.DrawText( gr, text, font, bounds, brush.Color, textFormatFlags );
		}

		#endregion // DrawStringHelper

		#region DrawString

		#region Supporting Parameter GdiDrawStringFlags

		/// <summary>
		/// Draws a text string at the specified position with the specifed brush.
		/// </summary>
		/// <param name="gr">The Graphics to draw with</param>
		/// <param name="text">The text to draw</param>
		/// <param name="font">The font to draw with</param>
		/// <param name="brush">The Brush to draw with</param>
		/// <param name="x">The X coordinate of the upper-left corner</param>
		/// <param name="y">The Y coordinate of the upper-left corner</param>
		/// <param name="drawStringFlags">Additional parameters controlling how to draw the string.</param>
		public static void DrawString( 
			Graphics gr, string text, Font font, 
			SolidBrush brush, float x, float y, GdiDrawStringFlags drawStringFlags )
		{
			Point ptLocation  = Point.Ceiling( new PointF( x, y ) );
			Rectangle clipRect = new Rectangle( ptLocation, new Size( int.MaxValue, int.MaxValue ) );

			DrawUtility.DrawStringHelper( gr, text, font, 
				brush, clipRect, new StringFormat(), drawStringFlags );
		}

		/// <summary>
		/// Draws a text string at the specified position with the specifed color.
		/// </summary>
		/// <param name="gr">The Graphics to draw with</param>
		/// <param name="text">The text to draw</param>
		/// <param name="font">The font to draw with</param>		
		/// <param name="x">The X coordinate of the upper-left corner</param>
		/// <param name="y">The Y coordinate of the upper-left corner</param>
		/// <param name="color">The color to paint the text with</param>
		/// <param name="drawStringFlags">Additional parameters controlling how to draw the string.</param>
		public static void DrawString( 
			Graphics gr, string text, Font font, 
			float x, float y, Color color, GdiDrawStringFlags drawStringFlags )
		{
			Point ptLocation  = Point.Ceiling( new PointF( x, y ) );
			Rectangle clipRect = new Rectangle( ptLocation, new Size( int.MaxValue, int.MaxValue ) );

			using ( SolidBrush brush = new SolidBrush( color ) )
				DrawUtility.DrawStringHelper( gr, text, font, 
					brush, clipRect, new StringFormat(), drawStringFlags );
		}
		#endregion Supporting Parameter GdiDrawStringFlags

		#endregion // DrawString

		#endregion // DrawString
	}

	#endregion // DrawUtility Class
}
