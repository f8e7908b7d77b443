/*
 * Paints an ellipse that fills the given bounds with a path gradient, fading from CenterColor at a
 * center point to SurroundColor at the edge. The center point, its measure and the focus scales
 * come from the base class. Each color setter calls Invalidate. Clone copies both the class's own
 * and the inherited settings, and OnClone sends collection cloning through Clone. ShouldSerialize
 * checks the colors against their White and Black defaults.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Paints an element with a radial gradient.
	/// </summary>
	public class RadialGradientBrushElement : RadialGradientBrushElementBase
	{
		#region Private Variables

		/// <summary>
		/// Initial values match the DefaultValue attributes and the checks in ShouldSerialize.
		/// </summary>
		private Color _CenterColor = Color.White;
		private Color _SurroundColor = Color.Black;

		#endregion //Private Variables

		#region Constructor

		/// <summary>
        /// Initializes a new instance of the <see cref="RadialGradientBrushElement"/> class.
        /// </summary>
        public RadialGradientBrushElement()
            : this(null)
		{
		}

		/// <summary>
		/// The parameterless constructor passes null here; Clone later attaches a component through
		/// SetComponent.
		/// </summary>
		protected internal RadialGradientBrushElement( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}
		#endregion //Constructor

        #region Public Properties

        #region CenterColor

        /// <summary>
		/// Gets or sets the center color for the brush.
		/// </summary>
        [DefaultValue(typeof(Color), "White")]
        [LocalizedDescription("SR_RadialGradientBrushElement_CenterColor")]
        public virtual Color CenterColor
		{
			get{ return this._CenterColor; }
			set
			{
				this._CenterColor = value;
				Invalidate();
			}
		}
		#endregion //CenterColor

		#region SurroundColor

		/// <summary>
		/// Gets or sets the surround color for the brush.
		/// </summary>
        [DefaultValue(typeof(Color), "Black")]
        [LocalizedDescription("SR_RadialGradientBrushElement_SurroundColor")]
        public virtual Color SurroundColor
		{
			get{ return this._SurroundColor; }
			set
			{
				this._SurroundColor = value;
				Invalidate();
			}
		}
		#endregion //SurroundColor

		#endregion //Public Properties
		
		#region Base Class Overrides

		#region Public

		#region GetBrush

		/// <summary>
		/// Gets the brush.
		/// </summary>
		/// <param name="bounds">The bounds.</param>
		/// <returns>The brush</returns>
		public override Brush GetBrush( RectangleF bounds )
		{
			// Only the path is disposed at the end of this block; the returned brush is not, so
			// the caller owns it and must dispose it.
			using ( GraphicsPath path = new GraphicsPath() )
			{
				path.AddEllipse( bounds );
				PathGradientBrush pathGradientBrush = new PathGradientBrush( path );
				pathGradientBrush.CenterColor = this.CenterColor;
				// A single surround color is used for every point along the ellipse.
				pathGradientBrush.SurroundColors = new Color[] { this.SurroundColor };
				pathGradientBrush.FocusScales = this.FocusScales;
				// Pixels offsets the center from the top-left of the bounds; every other measure
				// is read as a percentage of the size. For example, with bounds (10, 20, 200, 100)
				// and CenterPoint (50, 50), pixels give (60, 70) and percent gives (10+100, 20+50)
				// = (110, 70).
				if ( this.CenterPointMeasure == Measure.Pixels )
				{
					pathGradientBrush.CenterPoint = new PointF( bounds.Left + this.CenterPoint.X, bounds.Top + this.CenterPoint.Y );
				}
				else
				{
					pathGradientBrush.CenterPoint = new PointF( bounds.Left + bounds.Width * ( this.CenterPoint.X / 100f ), bounds.Top + bounds.Height * ( this.CenterPoint.Y / 100f ) );
				}

				return pathGradientBrush;
			}
		}

		#endregion //GetBrush
		#endregion //Public

		#region Internal

		#region Clone

		/// <summary>
		/// Creates a copy of this brush element.
		/// </summary>
		/// <returns>A copy of this brush element.</returns>
		public virtual RadialGradientBrushElement Clone()
		{
			// Copies the colors, the center and focus settings, Key, rotation, and relative bounds
			// and clip bounds with their measures. It then attaches the same gauge component as
			// the source.
			RadialGradientBrushElement brushElement = new RadialGradientBrushElement();
			brushElement.CenterColor = this.CenterColor;
			brushElement.CenterPoint = this.CenterPoint;
			brushElement.CenterPointMeasure = this.CenterPointMeasure;
			brushElement.FocusScales = this.FocusScales;
			brushElement.Key = this.Key;
			brushElement.SurroundColor = this.SurroundColor;
			brushElement.RelativeBounds = this.RelativeBounds;
			brushElement.RelativeBoundsMeasure = this.RelativeBoundsMeasure;
			brushElement.RelativeClipBounds = this.RelativeClipBounds;
			brushElement.RelativeClipBoundsMeasure = this.RelativeClipBoundsMeasure;
			brushElement.Rotation = this.Rotation;
			brushElement.SetComponent( this.GaugeComponent );
			return brushElement;
		}

		#endregion //Clone

		#region OnClone

		/// <summary>
		/// Lets the shared cloning path produce this concrete type, with all its settings, through
		/// Clone.
		/// </summary>
		internal protected override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}

		#endregion //OnClone

		#region ShouldSerialize

		#region All

		internal override bool ShouldSerialize()
		{
			// True when the base has anything to save or either color differs from its default.
			return
				base.ShouldSerialize() ||
				!this._CenterColor.Equals( Color.White ) ||
				!this._SurroundColor.Equals( Color.Black );
		}

		#endregion //All

		#endregion //ShouldSerialize
		#endregion //Internal
		#endregion //Base Class Overrides

    }
}
