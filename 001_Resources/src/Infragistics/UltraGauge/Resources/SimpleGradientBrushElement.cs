/*
 * Builds GDI+ brushes that fill a rectangle with a two-colour gradient in one of several linear,
 * bump or path-based styles. Each setter stores its value and then calls Invalidate. GetBrush
 * creates a new brush from the current style and colours on every call. The circular, rectangular
 * and elliptical styles share a helper that centres a path gradient on the bounds. Clone copies
 * the settings and the component reference, and ShouldSerialize reports whether anything differs
 * from its default.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.UltraGauge.Resources
{
	#region SimpleGradientBrushElement

	public class SimpleGradientBrushElement : BrushElement
	{
		private Gradient _GradientStyle;

		public SimpleGradientBrushElement()
			: this( null )
		{
		}

        /// <summary>
        /// Color.Empty is the unset default, and ShouldSerialize compares against it.
        /// </summary>
        private Color _StartColor = Color.Empty;

		private Color _EndColor = Color.Empty;

        protected internal SimpleGradientBrushElement( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		[DefaultValue( Gradient.Vertical )]
		[LocalizedDescription( "SR_SimpleGradientBrushElement_GradientStyle" )]
		public virtual Gradient GradientStyle
		{
			get
			{
				return _GradientStyle;
			}
			set
			{
				this._GradientStyle = value;

				this.Invalidate();
			}
		}

		[LocalizedDescription( "SR_SimpleGradientBrushElement_StartColor" )]
		[DefaultValue( typeof(Color), "" )]
		public virtual Color StartColor
		{
			get
			{
				return _StartColor;
			}
			set
			{
				this._StartColor = value;

				this.Invalidate();
			}
		}

		[DefaultValue( typeof( Color ), "" )]
		[LocalizedDescription( "SR_SimpleGradientBrushElement_EndColor" )]
		public virtual Color EndColor
		{
			get
			{
				return _EndColor;
			}
			set
			{
				this._EndColor = value;

				this.Invalidate();
			}
		}

		/// <summary>
		/// The caller receives a newly created brush on each call, or null when the bounds have no
		/// area.
		/// </summary>
		public override Brush GetBrush( RectangleF bounds )
		{
			// A width or height of zero or less, such as 0 by 20, returns null instead of building
			// a brush on a degenerate rectangle, which the GDI+ gradient constructors reject.
			if ( bounds.Height <= 0 || bounds.Width <= 0 )
			{
				return null;
			}

			switch ( this.GradientStyle )
			{
				case Gradient.BackwardDiagonal:
					return new LinearGradientBrush( bounds, this.StartColor, this.EndColor, LinearGradientMode.BackwardDiagonal );
				case Gradient.ForwardDiagonal:
					return new LinearGradientBrush( bounds, this.StartColor, this.EndColor, LinearGradientMode.ForwardDiagonal );
				case Gradient.Horizontal:
					// The gradient span is one unit wider than the bounds, so EndColor is reached
					// just past the right edge.
					return new LinearGradientBrush( new RectangleF( bounds.X, bounds.Y, bounds.Width + 1, bounds.Height ), this.StartColor, this.EndColor, LinearGradientMode.Horizontal );
				case Gradient.VerticalBump:
					// SetBlendTriangularShape(.5, 1) peaks at EndColor at the midpoint and falls
					// back to StartColor at both ends.
					LinearGradientBrush verticalBumpBrush = new LinearGradientBrush( bounds, this.StartColor, this.EndColor, 90F, true );
					verticalBumpBrush.SetBlendTriangularShape( .5F, 1F );
					return verticalBumpBrush;
				case Gradient.HorizontalBump:
					LinearGradientBrush horizontalBumpBrush = new LinearGradientBrush( bounds, this.StartColor, this.EndColor, 0, true );
					horizontalBumpBrush.SetBlendTriangularShape( .5F, 1F );
					return horizontalBumpBrush;
				case Gradient.Circular:
				{
					// Example: bounds of 30 by 40 give a hypotenuse of 50 and a radius of 52.
					// Inflating by 11 and 6 gives a centred 52 by 52 square, so the circle covers
					// the rectangle's corners.
					double hypotenuse = Math.Sqrt( ( bounds.Width * bounds.Width ) + ( bounds.Height * bounds.Height ) );
					int radius = (int)hypotenuse + 2;
					RectangleF boundsToUse = bounds;
					boundsToUse.Inflate( (float)(radius - bounds.Width) / 2, (float)(radius - bounds.Height ) / 2 );

					// The path is needed only while the brush is built and is disposed when the
					// using block ends.
					using ( GraphicsPath gp = new GraphicsPath() )
					{
						gp.AddEllipse( boundsToUse );
						return GetPathGradientBrush( gp, this.StartColor, this.EndColor, bounds );
					}
				}
				case Gradient.Rectangular:
				{
					using ( GraphicsPath gp = new GraphicsPath() )
					{
						gp.AddRectangle( bounds );
						return GetPathGradientBrush( gp, this.StartColor, this.EndColor, bounds );
					}
				}
				case Gradient.Elliptical:
				{
					RectangleF boundsToUse = bounds;
					double sqrt2 = Math.Sqrt( 2 );
					// Scaling each side by √2 makes the ellipse pass outside the corners. For 30
					// by 40, the height axis is 58 and the width axis is 44, an inflate of 7 and
					// 9.
					int majorAxisLength = (int)(bounds.Height * sqrt2) + 2;
					int minorAxisLength = (int)(bounds.Width * sqrt2) + 2;
					boundsToUse.Inflate( ((float)(minorAxisLength - bounds.Width) / 2), ((float)(majorAxisLength - bounds.Height)  / 2) );

					using ( GraphicsPath gp = new GraphicsPath() )
					{
						gp.AddEllipse( boundsToUse );
						return GetPathGradientBrush( gp, this.StartColor, this.EndColor, bounds );
					}
				}
				case Gradient.Vertical:
				// Gradient.Vertical and any value not handled above use the vertical gradient,
				// padded by one unit in height.
				default:
					return new LinearGradientBrush( new RectangleF( bounds.X, bounds.Y, bounds.Width, bounds.Height + 1), this.StartColor, this.EndColor, LinearGradientMode.Vertical );
			}
		}

		/// <summary>
		/// The centre takes the start colour, and the single surround colour applies to every path
		/// point. The centre point is placed at the middle of the bounds.
		/// </summary>
		private static PathGradientBrush GetPathGradientBrush( GraphicsPath graphicsPath, Color fillColor, Color fillStopColor, RectangleF bounds )
		{
			PathGradientBrush pgb = new PathGradientBrush( graphicsPath );
			pgb.CenterColor = fillColor;
			pgb.SurroundColors = new Color[]{ fillStopColor };
			pgb.CenterPoint = new PointF( bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2 );

			return pgb;
		}

		/// <summary>
		/// The copy starts with no component and gets this instance's component through
		/// SetComponent after its properties are set.
		/// </summary>
		public virtual SimpleGradientBrushElement Clone()
		{
			SimpleGradientBrushElement clone = new SimpleGradientBrushElement();

			clone.StartColor = this.StartColor;
			clone.EndColor = this.EndColor;
			clone.GradientStyle = this.GradientStyle;
			clone.RelativeBounds = this.RelativeBounds;
			clone.RelativeBoundsMeasure = this.RelativeBoundsMeasure;
			clone.RelativeClipBounds = this.RelativeClipBounds;
			clone.RelativeClipBoundsMeasure = this.RelativeClipBoundsMeasure;
			clone.Rotation = this.Rotation;			

			clone.SetComponent( this.GaugeComponent );

			return clone;
		}

		/// <summary>
		/// Returns true if the base has state to save or any of the three gradient settings differs
		/// from its declared default.
		/// </summary>
		internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize()
				|| this._GradientStyle != Gradient.Vertical
				|| this._StartColor != Color.Empty
				|| this._EndColor != Color.Empty;
		}

		#region IGaugeDeveloperElement Members

		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}

		#endregion
	}

    #endregion
}
