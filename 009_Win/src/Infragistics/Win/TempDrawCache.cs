/*
 * Hands out GDI+ brushes and pens for drawing on one Graphics, adjusting every color for the
 * ColorRenderMode given at construction and mapping it to the nearest color the Graphics can show.
 * It keeps one solid brush, one hatch brush and one pen per DrawCache.PenType, and reuses them by
 * changing their color or rebuilding them when the requested settings change. A brush or pen
 * returned earlier can therefore change color on a later call. Disposing the cache disposes all of
 * these objects but not the Graphics.
 */
#region Using directives

using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Shared;
using System.Drawing.Drawing2D;

#endregion

namespace Infragistics.Win
{
	#region TempDrawCache Class

	internal class TempDrawCache : DisposableObject, IDrawCache
	{
		#region Member Variables

		/// <summary>
		/// Used only for nearest-color lookups; the cache never disposes it.
		/// </summary>
		private Graphics				g;
		private SolidBrush				brush;
		private Pen[]					pen;
		/// <summary>
		/// Holds the color callers passed in, before any lightening, darkening or nearest-color
		/// mapping, so a repeated request with the same color matches and reuses the pen.
		/// </summary>
		private Color[]					penColor;

		private HatchBrush				hatchBrush;
		private Color					hatchBrushColor1;
		private Color					hatchBrushColor2;
		private HatchStyle				hatchStyle;
		private ColorRenderMode			colorRenderMode;

		#endregion // Member Variables

		#region Constructor

		internal TempDrawCache( Graphics g, ColorRenderMode colorRenderMode )
		{
			this.g					= g;
			this.colorRenderMode	= colorRenderMode;
		}

		#endregion // Constructor

		#region Base Class Overrides

		/// <summary>
		/// Releases only the brushes and pens this cache created; nulling each entry means a second
		/// call finds nothing left to dispose.
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.brush != null )
			{
				this.brush.Dispose();
				this.brush = null;
			}

			if ( this.hatchBrush != null )
			{
				this.hatchBrush.Dispose();
				this.hatchBrush = null;
			}

			if ( this.pen != null )
			{
				int count = this.pen.Length;
				for ( int i = 0; i < count; i++ )
				{
					if ( this.pen[i] != null )
					{
						this.pen[i].Dispose();
						this.pen[i] = null;
					}
				}
			}
		}

		#endregion // Base Class Overrides

		#region IDrawCache Members

		/// <summary>
		/// The same SolidBrush instance is recolored on each call, so a brush from an earlier call
		/// takes on the new color too.
		/// </summary>
		Brush IDrawCache.GetBackBrush( Color color )
		{
			// return one brush per drawcache
			// 
			color = ((IDrawCache)this).GetNearestBackColor( color );

			if ( this.brush == null )
			{
				this.brush = new SolidBrush( color );
			}
			else
				this.brush.Color = color;

			return this.brush;	
		}

		Color IDrawCache.GetNearestForeColor( Color color )
		{
			return DrawUtility.GetNearestColor( this.g, DrawUtility.AdjustColor( color, this.colorRenderMode, false ) );
		}

		Color IDrawCache.GetNearestBackColor( Color color )
		{
			return DrawUtility.GetNearestColor( this.g, DrawUtility.AdjustColor( color, this.colorRenderMode, true ) );
		}

		Pen IDrawCache.GetPen( DrawCache.PenType penType, Color color )
		{
			Color adjustableMode = color;

			// alloc a pen if necessary
			// alloc a color if necessary
			// 
			if ( this.pen == null )
			{
				// The arrays are indexed by (int)penType, so PenType values must run from 0 to
				// count minus one.
				int count = Enum.GetValues( typeof( DrawCache.PenType ) ).Length;
				this.pen		= new Pen[count];
				this.penColor	= new Color[count];
			}

			// The derived color is computed only when the pen is missing or its requested color
			// changed. Types with no case here, such as Dashed and Dotted, keep the caller's
			// color.
			if ( this.pen[(int)penType] == null
				|| color != this.penColor[(int)penType] )
			{
				switch ( penType )
				{
					case DrawCache.PenType.Light:
						adjustableMode = DrawUtility.Light( color );
						break;

					case DrawCache.PenType.LightLight:
						adjustableMode = DrawUtility.LightLight( color );
						break;

					case DrawCache.PenType.Dark:
						adjustableMode = DrawUtility.Dark( color );
						break;

					case DrawCache.PenType.DarkDark:
						adjustableMode = DrawUtility.DarkDark( color );
						break;
					// The system color keeps the caller's alpha unless that alpha is 255. For
					// example, a color with A = 128 gives SystemColors.Control at alpha 128.
					case DrawCache.PenType.Control:
						if ( 255 != color.A )
                            adjustableMode = Color.FromArgb(color.A, SystemColors.Control);
						else
                            adjustableMode = SystemColors.Control;
						break;
					case DrawCache.PenType.ControlLight:
						if ( 255 != color.A )
                            adjustableMode = Color.FromArgb( color.A, SystemColors.ControlLight );
						else
                            adjustableMode = SystemColors.ControlLight;
						break;
					case DrawCache.PenType.ControlLightLight:
						if ( 255 != color.A )
                            adjustableMode = Color.FromArgb( color.A, SystemColors.ControlLightLight );
						else
                            adjustableMode = SystemColors.ControlLightLight;
						break;
					case DrawCache.PenType.ControlDark:
						if ( 255 != color.A )
                            adjustableMode = Color.FromArgb(color.A, SystemColors.ControlDark);
						else
                            adjustableMode = SystemColors.ControlDark;
						break;
					case DrawCache.PenType.ControlDarkDark:
						if ( 255 != color.A )
                            adjustableMode = Color.FromArgb(color.A, SystemColors.ControlDarkDark);
						else
                            adjustableMode = SystemColors.ControlDarkDark;
						break;
				}
			}

			// The dash style is set only when the pen is created; later recoloring keeps it.
			if ( this.pen[(int)penType] == null )
			{
				this.penColor[(int)penType] = color;
				this.pen[(int)penType]		= ((IDrawCache)this).CreatePen( adjustableMode );

				switch ( penType )
				{
					case DrawCache.PenType.Dashed:
						this.pen[(int)penType].DashStyle = DashStyle.Dash;
						break;
					case DrawCache.PenType.Dotted:
						this.pen[(int)penType].DashStyle = DashStyle.Dot;
						break;
				}
			}
			else
			if ( color != this.penColor[(int)penType] )
			{
				// if the color is wrong update it
				// 
				this.pen[(int)penType].Color = ((IDrawCache)this).GetNearestForeColor( adjustableMode );
				// Stores the requested color, not the adjusted one, so that the test above
				// compares like with like.
				this.penColor[(int)penType] = color;
			}
			return this.pen[(int)penType];
		}

		Pen IDrawCache.CreatePen( Color color )
		{
			return new Pen( ((IDrawCache)this).GetNearestForeColor( color ) );
		}

		HatchBrush IDrawCache.GetHatchBrush( HatchStyle style, Color color1, Color color2 )
		{
			// In monochrome mode both colors are forced to the fixed monochrome pair, so the
			// caller's colors are ignored.
			if ( this.colorRenderMode == ColorRenderMode.Monochrome )
			{
				color1 = DrawCache.MonochromeForeColor;
				color2 = DrawCache.MonochromeBackColor;
			}

			// The hatch brush is rebuilt rather than changed because the style and colors of a
			// HatchBrush are fixed once it is created.
			if ( this.hatchBrush == null
				|| this.hatchStyle != style
				|| this.hatchBrushColor1 != color1
				|| this.hatchBrushColor2 != color2 )
			{
				// It is more efficient to just dispose and reallocate the brush.
				//
				if ( this.hatchBrush != null )
					this.hatchBrush.Dispose();

				Color nearestColor1;

				// IDrawCache.GetNearestBackColor doesn't support transparency, 
				// so we need to check for that here.
				if ( color1 == Color.Transparent )
					nearestColor1 = Color.Transparent;
				else
					nearestColor1 = ((IDrawCache)this).GetNearestBackColor( color1 );

				Color nearestColor2;

				// IDrawCache.GetNearestBackColor doesn't support transparency, 
				// so we need to check for that here.
				if ( color2 == Color.Transparent )
					nearestColor2 = Color.Transparent;
				else
					nearestColor2 = ((IDrawCache)this).GetNearestBackColor( color2 );

				// The stored colors are those after nearest-color mapping, and they are what later
				// calls compare against.
				this.hatchBrushColor1 = nearestColor1;
				this.hatchBrushColor2 = nearestColor2;
				this.hatchStyle = style;

				this.hatchBrush = new HatchBrush( style, nearestColor1, nearestColor2 );
			}

			return this.hatchBrush;
		}

		ColorRenderMode IDrawCache.ColorRenderMode
		{
			get 
			{
				return this.colorRenderMode;
			}
		}

		#endregion  // IDrawCache Members
	}

	#endregion // TempDrawCache Class
}
