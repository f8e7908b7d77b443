using System.ComponentModel;
using System.Drawing.Drawing2D;

using Infragistics.Win.UltraWinGauge;
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Encapsulates a RadialGaugeNeedle anchor object. A needle anchor is
	/// rendered at the very base of the needle and is effectively a third
	/// visual element of a RadialGaugeNeedle.
	/// </summary>
	public class RadialGaugeNeedleAnchor : GaugeAppearanceObject
	{
		private RadialGaugeNeedle _Needle;

		/// <summary>
		/// Creates a new instance of a RadialGaugeNeedleAnchor.
		/// </summary>
		public RadialGaugeNeedleAnchor() : this( null )
		{
		}

		/// <summary>
		/// Creates a new instance of a RadialGaugeNeedleAnchor.
		/// </summary>
		/// <param name="gaugeComponent">
		/// The IGaugeComponent that is the owner of this RadialGaugeNeedleAnchor.
		/// </param>
		protected internal RadialGaugeNeedleAnchor( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
			this.StrokeElement = new StrokeElement( gaugeComponent );
		}

		internal RadialGaugeNeedle Needle
		{
			get
			{
				return this._Needle;
			}
			set
			{
				this._Needle = value;
			}
		}

		/// <summary>
		/// Appends this RadialGaugeNeedleAnchor's representation to a Scene.
		/// </summary>
		/// <param name="scene">
		/// The PrimitiveCollection representing the Scene.
		/// </param>
		/// <param name="gaugeBounds">
		/// The bounds of the gauge.
		/// </param>
		public virtual void FillSceneGraph(
			PrimitiveCollection scene,
			Rectangle gaugeBounds )
		{
			if ( this.Needle == null || this.Needle.Scale == null )
				return;

			// The center of the gauge.
			Point center = Geometry.CenterOf( gaugeBounds );

			// Find the angle and extent of the anchor.
			double value = this.Needle.Scale.Map( this.Needle.Value );
			double valueAngleInRadians = Geometry.DegreeToRadian( value );
			
			Point anchorPoint = Geometry.PointOnEllipse(
				valueAngleInRadians,
				Rectangle.Round( Geometry.PercentOfBounds( gaugeBounds, this.Extent ) ) );

			// Retrieve the correct radius.
			float width;
			float height;

			// The Radius is in pixels.
			if ( this.RadiusMeasure == Measure.Pixels )
			{
				width = height = ( float )( this.Radius * 2 );
			}
			// The Radius is relative to the gauge bounds.
			else
			{
				width = ( float )( gaugeBounds.Width * this.Radius / 100.0 );
				height = ( float )( gaugeBounds.Height * this.Radius / 100.0 );
			}

			RectangleF anchorBounds = new RectangleF( anchorPoint.X - width / 2, anchorPoint.Y - height / 2, width, height );

			PrimitiveShape overlayElement;
            if (this.SpokeSweep >= 360 || this.SpokeSweep <= 0 || this.SpokeDepth == 100)
            {
                Ellipse anchor = new Ellipse();
                anchor.Bounds = Rectangle.Round(anchorBounds);
                overlayElement = anchor;
            }
            else
            {
                Infragistics.UltraGauge.Resources.Path path = new Path();
                overlayElement = path;
                path.GraphicsPath = new GraphicsPath();
                float anglesPerSpokeSegment = (float)this.SpokeSweep;
                float startAngle = -anglesPerSpokeSegment / 2;

                RectangleF smallerAnchorBounds = Geometry.PercentOfBounds(anchorBounds, this.SpokeDepth);

                int count = 0;
                PointF lastPoint = PointF.Empty;
                double ovalEccentricity = Geometry.Eccentricity(anchorBounds);
                float anchorBoundsRadius = anchorBounds.Height / 2;
                float spokeBoundsRadius = smallerAnchorBounds.Height / 2;

                if (smallerAnchorBounds.Height <= 0 || smallerAnchorBounds.Width <= 0)
                    return;

                for (float currentAngle = startAngle; currentAngle < startAngle + 360; currentAngle += anglesPerSpokeSegment)
                {
                    RectangleF ovalBounds;
                    double radius;
                    if (count % 2 == 0)
                    {
                        ovalBounds = anchorBounds;
                        radius = anchorBoundsRadius;
                    }
                    else
                    {
                        ovalBounds = smallerAnchorBounds;
                        radius = spokeBoundsRadius;
                    }

                    if (count > 0)
                    {
                        PointF linkPoint = (PointF)Geometry.EllipsePointAlternate(Geometry.DegreeToRadian(currentAngle), ovalEccentricity, anchorPoint, radius, 100);
                        path.GraphicsPath.AddLine(lastPoint, linkPoint);

                    }

                    path.GraphicsPath.AddArc(ovalBounds, currentAngle, anglesPerSpokeSegment);

                    lastPoint = (PointF)Geometry.EllipsePointAlternate(Geometry.DegreeToRadian(currentAngle + this.SpokeSweep), ovalEccentricity, anchorPoint, radius, 100);
                    count++;
                }

                path.GraphicsPath.AddLine(lastPoint,
                    (PointF)Geometry.EllipsePointAlternate(Geometry.DegreeToRadian(startAngle), ovalEccentricity, anchorPoint, anchorBoundsRadius, 100));

            }

			// Finally set the anchor appearance parameters.
			overlayElement.BrushElement = this.BrushElement;
			overlayElement.StrokeElement = this.StrokeElement;

			// Keep a reference to this object, so the anchor object
			// can modify any necessary appearance.
			overlayElement.Element = this;

			scene.Add( overlayElement );
		}

		#region Child Properties

		#region BrushElement
		/// <summary>
		/// Gets or sets the primary BrushElement used to render this RadialGaugeNeedleAnchor.
		/// </summary>
		[LocalizedDescription("SR_RadialGaugeNeedleAnchor_BrushElement")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual BrushElement BrushElement
		{
			get
			{
				if ( this.BrushElements != null && this.BrushElements.Count > 0 )
				{
					return this.BrushElements[ 0 ];
				}
				
				return null;
			}
			set
			{
				this.BrushElements.Clear( );
				this.BrushElements.Add( value );

				if ( value != null )
				{
					value.SetComponent( this.GaugeComponent );
				}

				this.Invalidate( );
			}
		}

		private BrushElementCollection _BrushElements = new BrushElementCollection( );

		/// <summary>
		/// Gets the collection of BrushElements used to render this RadialGaugeNeedleAnchor.
		/// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ PersistenceMode( PersistenceMode.InnerProperty ) ]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public BrushElementCollection BrushElements
		{
			get
			{
				return this._BrushElements;
			}
		}

		/// <summary>
		/// Returns true if the BrushElements collection should be serialized into the
		/// designer's InitializeComponent method.
		/// </summary>
		/// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBrushElements( )
		{
			return this._BrushElements != null && this._BrushElements.ShouldSerialize( );
		}
		#endregion // BrushElement

		#region StrokeElement
		private StrokeElement _StrokeElement;

		/// <summary>
		/// Gets or sets the StrokeElement used to render the outline of this RadialGaugeNeedleAnchor.
		/// </summary>
		[LocalizedDescription("SR_RadialGaugeNeedleAnchor_StrokeElement")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[ PersistenceMode( PersistenceMode.InnerProperty ) ]
		public virtual StrokeElement StrokeElement
		{
			get
			{
				return this._StrokeElement;
			}
			set
			{
				this._StrokeElement = value;

				if ( value != null )
				{
					value.SetComponent( this.GaugeComponent );
				}

				this.Invalidate( );
			}
		}

		/// <summary>
		/// Returns true if the StrokeElement property should be serialized
		/// into the designer's InitializeComponent method.
		/// </summary>
		/// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStrokeElement( )
		{
			return this._StrokeElement != null && this._StrokeElement.ShouldSerialize( );
		}
		#endregion // StrokeElement

		#endregion // Child Properties

		#region ScalarProperties

		#region Radius
		private double _Radius = 10.0;

		/// <summary>
		/// Gets or sets a double containing the radius of the anchor. The default value is 10.
		/// </summary>
		[LocalizedDescription("SR_RadialGaugeNeedleAnchor_Radius")]
		[DefaultValue( 10.0 )]
		public virtual double Radius 
		{
			get
			{ 
				return this._Radius;
			}
			set
			{ 
				this._Radius = value; 
				this.Invalidate( );
			}
		}
		#endregion // Radius

		#region RadiusMeasure
		private Measure _RadiusMeasure;

		/// <summary>
		/// Gets or sets the measure of the Radius: either in pixels or relative to the gauge bounds. The default value is Measure.Pixels.
		/// </summary>
		[LocalizedDescription("SR_RadialGaugeNeedleAnchor_RadiusMeasure")]
		[DefaultValue( Measure.Pixels )]
		public virtual Measure RadiusMeasure 
		{
			get
			{ 
				return this._RadiusMeasure;
			}
			set
			{ 
				this._RadiusMeasure = value; 
				this.Invalidate( );
			}
		}
		#endregion // RadiusMeasure

		#region Extent
		private double _Extent;

		/// <summary>
		/// Gets or sets the extent of the anchor. The default value is 0.
		/// </summary>
		[LocalizedDescription("SR_RadialGaugeNeedleAnchor_Extent")]
		[DefaultValue( 0d )]
		public virtual double Extent
		{
			get
			{ 
				return this._Extent;
			}
			set
			{ 
				this._Extent = value; 
				this.Invalidate( );
			}
		}

		#endregion // Extent

		#endregion // ScalarProperties

		/// <summary>
		/// Creates a deep copy of the RadialGaugeNeedleAnchor.
		/// </summary>
		/// <returns></returns>
		public RadialGaugeNeedleAnchor Clone( )
		{
			RadialGaugeNeedleAnchor anchor = new RadialGaugeNeedleAnchor( );

			if ( this.BrushElement != null )
			{
				anchor.BrushElement = this.BrushElement.OnClone( ) as BrushElement;
			}

			anchor.SetComponent( this.GaugeComponent );
			anchor.Extent = this.Extent;
			anchor.Radius = this.Radius;
			anchor.RadiusMeasure = this.RadiusMeasure;

			if ( this.StrokeElement != null )
			{
				anchor.StrokeElement = this.StrokeElement.Clone( );
			}

			anchor.SpokeSweep = this.SpokeSweep;
			anchor.SpokeDepth = this.SpokeDepth;

			return anchor;
		}

        #region Spoke Properties

        #region SpokeSweep
        /// <summary>
        /// Gets or sets the sweep of each spoke, in degrees.
        /// </summary>
        [LocalizedDescription("SR_RadialGaugeNeedleAnchor_SpokeSweep")]
        [DefaultValue(360d)]
        public virtual double SpokeSweep
        {
            get
            {
                return this._SpokeSweep;
            }
            set
            {
                this._SpokeSweep = value;
                this.Invalidate();
            }
        }

        private double _SpokeSweep = 360d;
        #endregion SpokeSweep

        #region SpokeDepth
        /// <summary>
        /// Gets or sets the depth of each spoke.
        /// </summary>
        [LocalizedDescription("SR_RadialGaugeNeedleAnchor_SpokeDepth")]
        [DefaultValue(100d)]
        public virtual double SpokeDepth
        {
            get
            {
                return this._SpokeDepth;
            }
            set
            {
                this._SpokeDepth = value;
                this.Invalidate();
            }
        }

        private double _SpokeDepth = 100d;

        #endregion SpokeDepth

        #endregion Spoke Properties

		internal override bool ShouldSerialize( )
		{
			return
				base.ShouldSerialize( ) ||
				this.ShouldSerializeBrushElements( ) ||
				this.ShouldSerializeStrokeElement( ) ||
				this._Radius != 10.0 ||
				this._Extent != 0 ||
                this._SpokeSweep != 360 ||
                this._SpokeDepth != 100 ||
				this._RadiusMeasure != Measure.Pixels;
		}

		/// <summary>
		/// Sets the GaugeComponent that is associated with this
		/// RadialGaugeNeedleAnchor and its nested elements.
		/// </summary>
		/// <param name="gaugeComponent"></param>
		protected internal override void SetComponent( IGaugeComponent gaugeComponent )
		{
			base.SetComponent( gaugeComponent );

			// Ensure the nested BrushElements are pointing to the correct component.
			if ( this.BrushElement != null )
				this.BrushElement.SetComponent( gaugeComponent );

			// Ensure the nested StrokeElement is pointing to the correct component.
			if ( this.StrokeElement != null )
				this.StrokeElement.SetComponent( gaugeComponent );
		}
	}
}
