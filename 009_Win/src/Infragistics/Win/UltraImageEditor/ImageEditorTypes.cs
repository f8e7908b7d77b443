// Written for the build: the enumerations, event arguments and delegates of the image editor
// (UltraImageEditor, its edit states, ColorSelector and frmImageEditor), the user defined color
// collection of the ColorSelector and the HSV color conversions its palette is built with.
using System;
using System.Collections;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraImageEditor
{
	#region Enums

	/// <summary>
	/// Which of the drawing colors an edit uses.
	/// </summary>
	public enum ImageEditColorType
	{
		/// <summary>Neither; nothing is drawn.</summary>
		None,
		/// <summary>The drawing fore color.</summary>
		ForeColor,
		/// <summary>The drawing back color.</summary>
		BackColor
	}

	/// <summary>
	/// The shape of the brush.
	/// </summary>
	public enum BrushType
	{
		/// <summary>A circle.</summary>
		Circle,
		/// <summary>A square.</summary>
		Square
	}

	#endregion Enums

	#region Event arguments and delegates

	/// <summary>
	/// Arguments of the events raised when a drawing color is selected.
	/// </summary>
	public class ColorSelectedEventArgs : EventArgs
	{
		private Color color;
		private ImageEditColorType type;

		/// <summary>
		/// Initializes the arguments with the color and the drawing color it was selected for.
		/// </summary>
		public ColorSelectedEventArgs( Color color, ImageEditColorType type )
		{
			this.color = color;
			this.type = type;
		}

		/// <summary>The selected color.</summary>
		public Color Color { get { return this.color; } }

		/// <summary>The drawing color the color was selected for.</summary>
		public ImageEditColorType Type { get { return this.type; } }
	}

	/// <summary>
	/// Delegate of the events raised when a drawing color is selected.
	/// </summary>
	public delegate void ColorSelectedEventHandler( object sender, ColorSelectedEventArgs e );

	/// <summary>
	/// Arguments of the <see cref="UltraImageEditor.AfterImageEdited"/> event.
	/// </summary>
	public class AfterImageEditedEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Delegate of the <see cref="UltraImageEditor.AfterImageEdited"/> event.
	/// </summary>
	public delegate void AfterImageEditedEventHandler( object sender, AfterImageEditedEventArgs e );

	/// <summary>
	/// Arguments of the <see cref="UltraImageEditor.MouseVirtualPositionChanged"/> event: the image pixel under the mouse.
	/// </summary>
	public class MouseVirtualPositionChangedEventArgs : EventArgs
	{
		private int x;
		private int y;

		/// <summary>
		/// Initializes the arguments with the pixel under the mouse.
		/// </summary>
		public MouseVirtualPositionChangedEventArgs( int x, int y )
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>The column of the pixel.</summary>
		public int X { get { return this.x; } }

		/// <summary>The row of the pixel.</summary>
		public int Y { get { return this.y; } }
	}

	/// <summary>
	/// Delegate of the <see cref="UltraImageEditor.MouseVirtualPositionChanged"/> event.
	/// </summary>
	public delegate void MouseVirtualPositionChangedEventHandler( object sender, MouseVirtualPositionChangedEventArgs e );

	#endregion Event arguments and delegates

	#region CustomColorCollection

	/// <summary>
	/// The user defined colors of a <see cref="ColorSelector"/>.
	/// </summary>
	public class CustomColorCollection : ColorsCollectionBase
	{
		/// <summary>
		/// Raised when colors are added or removed.
		/// </summary>
		public event EventHandler CollectionChanged;

		/// <summary>
		/// A user defined collection starts without colors.
		/// </summary>
		protected override void FillColors( )
		{
			this.InnerList.Clear( );
		}

		/// <summary>
		/// Adds a color.
		/// </summary>
		public new void Add( Color color )
		{
			base.Add( color );
			this.OnCollectionChanged( );
		}

		/// <summary>
		/// Raises <see cref="CollectionChanged"/> after the collection was cleared.
		/// </summary>
		protected override void OnClearComplete( )
		{
			base.OnClearComplete( );
			this.OnCollectionChanged( );
		}

		/// <summary>
		/// Raises <see cref="CollectionChanged"/> after a color was removed.
		/// </summary>
		protected override void OnRemoveComplete( int index, object value )
		{
			base.OnRemoveComplete( index, value );
			this.OnCollectionChanged( );
		}

		private void OnCollectionChanged( )
		{
			if ( null != this.CollectionChanged )
				this.CollectionChanged( this, EventArgs.Empty );
		}
	}

	#endregion CustomColorCollection

	#region ColorHandler

	/// <summary>
	/// Conversions between RGB colors and hue, saturation and value (each 0 to 255).
	/// </summary>
	internal static class ColorHandler
	{
		internal struct RGB
		{
			internal int red;
			internal int green;
			internal int blue;

			internal RGB( int red, int green, int blue )
			{
				this.red = red;
				this.green = green;
				this.blue = blue;
			}
		}

		internal struct HSV
		{
			internal int hue;
			internal int saturation;
			internal int value;

			internal HSV( int hue, int saturation, int value )
			{
				this.hue = hue;
				this.saturation = saturation;
				this.value = value;
			}
		}

		internal static Color HSVtoColor( int hue, int saturation, int value )
		{
			return HSVtoColor( new HSV( hue, saturation, value ) );
		}

		internal static Color HSVtoColor( HSV hsv )
		{
			double h = hsv.hue % 256 * 6.0 / 256.0;
			double s = hsv.saturation / 255.0;
			double v = hsv.value / 255.0;

			int sector = (int)Math.Floor( h );
			double fraction = h - sector;
			double p = v * ( 1 - s );
			double q = v * ( 1 - s * fraction );
			double t = v * ( 1 - s * ( 1 - fraction ) );

			double r, g, b;
			switch ( sector )
			{
				case 0: r = v; g = t; b = p; break;
				case 1: r = q; g = v; b = p; break;
				case 2: r = p; g = v; b = t; break;
				case 3: r = p; g = q; b = v; break;
				case 4: r = t; g = p; b = v; break;
				default: r = v; g = p; b = q; break;
			}

			return Color.FromArgb( (int)Math.Round( r * 255 ), (int)Math.Round( g * 255 ), (int)Math.Round( b * 255 ) );
		}

		internal static HSV RGBtoHSV( RGB rgb )
		{
			int max = Math.Max( rgb.red, Math.Max( rgb.green, rgb.blue ) );
			int min = Math.Min( rgb.red, Math.Min( rgb.green, rgb.blue ) );
			int delta = max - min;

			int saturation = 0 == max ? 0 : (int)Math.Round( 255.0 * delta / max );
			double hue = 0;

			if ( delta > 0 )
			{
				if ( max == rgb.red )
					hue = (double)( rgb.green - rgb.blue ) / delta;
				else if ( max == rgb.green )
					hue = 2 + (double)( rgb.blue - rgb.red ) / delta;
				else
					hue = 4 + (double)( rgb.red - rgb.green ) / delta;

				if ( hue < 0 )
					hue += 6;
			}

			return new HSV( (int)Math.Round( hue * 256.0 / 6.0 ) % 256, saturation, max );
		}
	}

	#endregion ColorHandler
}
