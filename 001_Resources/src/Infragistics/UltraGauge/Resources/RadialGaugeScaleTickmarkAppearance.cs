using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	
	/// <summary>
	/// An object that defines the appearance of tickmarks on a <see cref="GaugeScale"/>.
	/// </summary>
	/// <seealso cref="RadialGaugeScale"/>
	public class RadialGaugeScaleTickmarkAppearance : GaugeScaleTickmarkAppearance, ICloneable
	{
		#region Infrastructure
		
		private Shadow _Shadow;

		/// <summary>
		/// Initializes a new <see cref="RadialGaugeScaleTickmarkAppearance"/>.
		/// </summary>
		public RadialGaugeScaleTickmarkAppearance(): this (null)
		{
		}

		private int _StartWidth = 1;
		private int _EndWidth = 2;

		/// <summary>
		/// Initializes a new <see cref="RadialGaugeScaleTickmarkAppearance"/>.
		/// </summary>
		/// <param name="gaugeComponent">The gauge that owns this component.</param>
		protected internal RadialGaugeScaleTickmarkAppearance(IGaugeComponent gaugeComponent): base(gaugeComponent)
		{
            _Shadow = new Shadow(gaugeComponent);

		}

		/// <summary>
		/// Renders the tickmarks. Draws the tickmarks on the provided surface.
		/// </summary>
		/// <param name="scene">Scene that the tickmarks will be added to.</param>
		/// <param name="gaugeSection">gauge section containing the tickmarks.</param>
		/// <param name="dialBounds">Dial's bounds (where the gauge will be rendered) in logical units.</param>
		/// <param name="tickmarkValues">The values at which tickmarks are drawn.</param>
		public void FillSceneGraph( PrimitiveCollection scene, RadialGaugeScale gaugeSection, Rectangle dialBounds, Array tickmarkValues )
		{
			if (tickmarkValues == null || tickmarkValues.Rank != 1)
				return;

			// don't render if both widths are 0
			if (this.StartWidth <= 0 && this.EndWidth <= 0)
				return;

			PointF center       = Geometry.CenterOf(dialBounds);

			// Calculated double precision b and a and use it in derivations of eccentricity and DegreeToRadian
			double b = dialBounds.Height / 2.0;
			double a = dialBounds.Width  / 2.0;
			double b2 = Math.Pow(b, 2);
			double eccentricity = 1 - b2 / Math.Pow(a, 2);
			int increment = Math.Max( 1, tickmarkValues.Length / 5000 );

			for (int i = 0; i < tickmarkValues.Length; i += increment)
			{
				// Draw a tickmark
				object value = tickmarkValues.GetValue(i);
				double angle = gaugeSection.Axis.Map(value, gaugeSection.StartAngle, gaugeSection.EndAngle);
				double angleInRadians = Geometry.DegreeToRadian(angle);

				PointF smallEllipsePoint = Geometry.EllipsePointAlternate( angleInRadians, eccentricity, center, b, this.StartExtent);
				PointF largeEllipsePoint = Geometry.EllipsePointAlternate( angleInRadians, eccentricity, center, b, this.EndExtent);

				// use a line if the widths are both 1
				if (this.StartWidth <= 1 && this.EndWidth <= 1)
				{
                    Line line= new Line();
					line.P1 = Point.Round( smallEllipsePoint );
					line.P2 = Point.Round( largeEllipsePoint );
					line.StrokeElement = this.StrokeElement;
					line.Element = this;

                    // Get shadow from the Shadow property
                    scene.Add(this.Shadow.GetShadowPrimitive(line));

                    scene.Add( line );

				}
				else
				{
					// otherwise create a polygon to approximate the tickmark using the widths specified
			
					Polygon polygon = new Polygon();
					double startExtent = this.StartWidth / 2.0;
					double endExtent = this.EndWidth / 2.0;
					double ccw = Geometry.DegreeToRadian( angle + 90 );
					double cw  = Geometry.DegreeToRadian( angle - 90 );
					
					polygon.Points = new PointF[]
					{
						// one point at cw angle and startExtent
						new PointF( (float) (smallEllipsePoint.X + startExtent * Math.Cos(cw)),
							(float) (smallEllipsePoint.Y + startExtent * Math.Sin(cw)) ),
						// one point at ccw angle and startExtent
						new PointF( (float) (smallEllipsePoint.X + startExtent * Math.Cos(ccw)),
							(float) (smallEllipsePoint.Y + startExtent * Math.Sin(ccw)) ),
						// one point at ccw angle and endExtent
						new PointF( (float) (largeEllipsePoint.X + endExtent * Math.Cos(ccw)),
							(float) (largeEllipsePoint.Y + endExtent * Math.Sin(ccw)) ),
						// one point at cw angle and endExtent
						new PointF( (float) (largeEllipsePoint.X + endExtent * Math.Cos(cw)),
							(float) (largeEllipsePoint.Y + endExtent * Math.Sin(cw)) ),
					};
					polygon.BrushElement = this.BrushElement;
					polygon.StrokeElement = this.StrokeElement;
					polygon.Element = this;

                    // Get shadow from the Shadow property
                    scene.Add(this.Shadow.GetShadowPrimitive(polygon));

                    scene.Add(polygon);
				}
			}
		}

		#endregion

		#region Public

		/// <summary>
		/// Returns or sets the starting width of the tickmarks in this <see cref="GaugeScale"/>.
		/// </summary>
		/// <value>
		/// This value determines the width of the tickmark at the beggining of the tickmarks.
		/// </value>
		/// <remarks>
		/// If the value of this property is 0, the tickmarks will not be displayed. 
		/// </remarks>
		[ DefaultValue(1) ]
		public virtual int StartWidth
		{
			get { return _StartWidth; }	
			set
			{
				_StartWidth = value;
				Invalidate();
			}
		}

		
		/// <summary>
		/// Returns or sets the ending width of the tickmarks in this <see cref="GaugeScale"/>.
		/// </summary>
		/// <value>
		/// This value determines the width of the tickmark at the end of the tickmarks.
		/// </value>
		/// <remarks>
		/// If the value of this property is 0, the tickmarks will not be displayed. 
		/// </remarks>
		[ DefaultValue(2) ]
		public virtual int EndWidth
		{
			get { return _EndWidth; }	
			set
			{
				_EndWidth = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Returns the <see cref="Shadow"/> object that defines the display of shadows.
		/// </summary>
		/// <value>
		/// This object determines the color, distance, pixel off-set, topicality and display of the shadows.
		/// </value>
		[ LocalizedDescription( "SR_RadialGaugeScaleTickmarkAppearance_Shadow" )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual Shadow Shadow
		{
			get { return _Shadow; }
		}

        /// <summary>
        /// Returns true if the Shadow property is non-default and needs to be persisted.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeShadow()
        {
            return this._Shadow != null && this._Shadow.ShouldSerialize();
        }


		/// <summary>
        ///Returns a copy of the current object.
		/// </summary>
		/// <returns>A copy of the current object.</returns>
		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Returns a copy of the current object.
		/// </summary>
		/// <returns>A copy of the current object.</returns>
		public virtual GaugeScaleTickmarkAppearance Clone()
		{
			RadialGaugeScaleTickmarkAppearance clone = new RadialGaugeScaleTickmarkAppearance();

			clone.StartExtent = this.StartExtent;
			clone.EndExtent = this.EndExtent;
			clone.Visible = this.Visible;
			clone.SetComponent( this.GaugeComponent);
			clone.Frequency = this.Frequency;
			clone.PreTerminal = this.PreTerminal;
			clone.PostInitial = this.PostInitial;
			clone.StartWidth = this.StartWidth;
			clone.EndWidth = this.EndWidth;

			if (this.BrushElement != null)
				clone.BrushElement = this.BrushElement.OnClone() as BrushElement;
			if (this.StrokeElement != null)
				clone.StrokeElement = this.StrokeElement.Clone();
            clone._Shadow = this.Shadow.Clone();
			return clone;
		}

        internal override bool ShouldSerialize()
        {
            return base.ShouldSerialize() ||
                this.ShouldSerializeBrushElements() ||
                this.ShouldSerializeShadow() ||
                this.ShouldSerializeStrokeElement() ||
                this._StartWidth != 1 ||
                this._EndWidth != 2;
        }
		#endregion
	}
}
