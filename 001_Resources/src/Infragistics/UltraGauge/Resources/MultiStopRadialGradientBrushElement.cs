/*
 * Builds a GDI+ PathGradientBrush that fills the ellipse inscribed in the given bounds, colored by
 * this element's ColorStops. The stop collection is created with the same gauge component, and
 * SetComponent keeps the two in step. GetBrush turns the stops into a ColorBlend through
 * GetColorBlend, which fixes a clone so the positions span 0 to 1. If no usable blend results, it
 * falls back to a transparent brush. It then applies the inherited FocusScales and CenterPoint.
 * Clone copies every setting and attaches the copy last. ShouldSerialize adds the collection's
 * state to the base class's checks.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Paints an element with a multi-stop radial gradient.
	/// </summary>
	public class MultiStopRadialGradientBrushElement : RadialGradientBrushElementBase
	{
		#region Private Variables

		/// <summary>
		/// Exposed read-only; only Clone replaces it.
		/// </summary>
		private ColorStopCollection _ColorStops;

		#endregion //Private Variables

		#region Constructor

		/// <summary>
        /// Initializes a new instance of the <see cref="MultiStopRadialGradientBrushElement"/> class.
        /// </summary>
        public MultiStopRadialGradientBrushElement()
            : this(null)
		{
		}

		protected internal MultiStopRadialGradientBrushElement( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
            this._ColorStops = new ColorStopCollection(gaugeComponent);
		}
		#endregion //Constructor

        #region Public Properties

        #region ColorStops

        /// <summary>
        /// Gets the <see cref="ColorStopCollection"/> that defines the gradient for this element.
        /// </summary>
        /// <value><see cref="ColorStopCollection"/></value>
        [Infragistics.Win.UltraWinGauge.PersistenceMode( Infragistics.Win.UltraWinGauge.PersistenceMode.InnerProperty )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [LocalizedDescription("SR_MultiStopRadialGradientBrushElement_ColorStops")]
        public virtual ColorStopCollection ColorStops 
		{
			get{ return this._ColorStops; }
		}

		/// <summary>
		/// Indicates whether the collection should be persisted.
		/// </summary>
		/// <returns>A boolean value indicating whether the collection should be persisted.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeColorStops()
		{
			// The null check guards the call; an empty or default collection is not written out.
			return null != this._ColorStops && this._ColorStops.ShouldSerialize();
		}
		
		#endregion //ColorStops

		#endregion //Public Properties

		#region Methods
		#region GetBrush

		/// <summary>
        /// Gets the Brush
        /// </summary>
        /// <param name="bounds">Bounds</param>
        /// <returns>The brush.</returns>
		public override Brush GetBrush( RectangleF bounds )
		{
			// Only the path is disposed here. The returned brush belongs to the caller, who must
			// dispose it.
			using ( GraphicsPath path = new GraphicsPath() )
			{
				path.AddEllipse( bounds );
				PathGradientBrush pathGradientBrush = new PathGradientBrush( path );

                // fix color stops so that the gradient covers the entire element
                ColorBlend colorBlend = this.ColorStops.GetColorBlend();

                // Fix does nothing with fewer than two stops, so zero or one stop fails here. A
                // single stop at 0.3 gives positions [0.3]. Two stops both at 0.5 also fail: Fix
                // sets the same stop to 0 then 1, leaving [0.5, 1]. Stops at 0.2 and 0.8 become
                // [0, 1] and pass, as GDI+ requires for InterpolationColors.
                if (colorBlend.Colors.Length < 2 ||
                    colorBlend.Positions.Length < 2 ||
                    colorBlend.Positions[0] != 0f ||
                    colorBlend.Positions[colorBlend.Positions.Length - 1] != 1f)
                {
                    // The blend cannot be used, so the brush paints nothing
                    pathGradientBrush.CenterColor = Color.Transparent;
                    pathGradientBrush.SurroundColors = new Color[] { Color.Transparent };
                }
                else
                    pathGradientBrush.InterpolationColors = this.ColorStops.GetColorBlend();
                
                // Defaults to (0, 0) from the base class.
                pathGradientBrush.FocusScales = this.FocusScales;
				// Example: bounds at (10, 20), 200 wide and 100 high, with the default CenterPoint
				// (75, 25). Pixels gives (85, 45).
				if ( this.CenterPointMeasure == Measure.Pixels )
				{
					pathGradientBrush.CenterPoint = new PointF( bounds.Left + this.CenterPoint.X, bounds.Top + this.CenterPoint.Y );
				}
				else
				{
					// Percent of the size, so the same example gives (10 + 150, 20 + 25) = (160,
					// 45).
					pathGradientBrush.CenterPoint = new PointF( bounds.Left + bounds.Width * ( this.CenterPoint.X / 100f ), bounds.Top + bounds.Height * ( this.CenterPoint.Y / 100f ) );
				}

				return pathGradientBrush;
			}
		}

		#endregion //GetBrush

		#region Clone

		/// <summary>
		/// Creates a copy of this brush element.
		/// </summary>
		/// <returns>A copy of this brush element.</returns>
		public virtual MultiStopRadialGradientBrushElement Clone()
		{
			MultiStopRadialGradientBrushElement brushElement = new MultiStopRadialGradientBrushElement();
			brushElement.CenterPoint = this.CenterPoint;
			brushElement.CenterPointMeasure = this.CenterPointMeasure;
			// Swaps in a cloned collection in place of the one the constructor made, so the copy
			// does not share the original's list object.
			brushElement._ColorStops = this.ColorStops.Clone() as ColorStopCollection;
			brushElement.FocusScales = this.FocusScales;
			brushElement.Key = this.Key;
			brushElement.RelativeBounds = this.RelativeBounds;
			brushElement.RelativeBoundsMeasure = this.RelativeBoundsMeasure;
			brushElement.RelativeClipBounds = this.RelativeClipBounds;
			brushElement.RelativeClipBoundsMeasure = this.RelativeClipBoundsMeasure;
			brushElement.Rotation = this.Rotation;
			// Runs last because the override also pushes the component into the just-assigned
			// _ColorStops.
			brushElement.SetComponent( this.GaugeComponent );
			return brushElement;
		}

		#endregion //Clone

        #endregion //Methods

		#region Base Class Overrides

		#region Internal
		#region OnClone

		internal protected override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}

		#endregion //OnClone

		#region SetComponent

		internal protected override void SetComponent( IGaugeComponent gaugeComponent )
		{
			// The base call comes first so GaugeComponent already holds the new value when it is
			// passed to ColorStops.
			base.SetComponent( gaugeComponent );
            this.ColorStops.SetComponent(this.GaugeComponent);
		}
		#endregion SetComponent

		#region ShouldSerialize

		#region All

		internal override bool ShouldSerialize()
		{
			// Persisted when either the inherited radial settings or the color stops differ from
			// their defaults.
			return
				base.ShouldSerialize() ||
				this.ShouldSerializeColorStops();				
		}

		#endregion //All

		#endregion //ShouldSerialize
		#endregion //Internal
		#endregion //Base Class Overrides

	}
}
