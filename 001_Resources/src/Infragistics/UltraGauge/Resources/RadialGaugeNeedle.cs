using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Defines a needle, or pointer, for a <see cref="RadialGauge"/>.
	/// </summary>
	public class RadialGaugeNeedle : RadialGaugeMarker
	{
		#region Private Members

        private double _StartExtent; 
		private double _MidExtent = 90;
		private double _EndExtent = 100; 
		private double _StartWidth = 10; 
		private double _MidWidth = 10; 
		private double _EndWidth = 0;

        private Measure _WidthMeasure;

	    private RadialGaugeNeedleAnchor _Anchor;
	    private RadialGaugeNeedleAnchor _BackAnchor;

		private Shadow _Shadow;
        
        private bool _AllowDrag;

		#endregion // Private Members

		#region Constructor
        /// <summary>
        /// Constructor for <see cref="RadialGaugeNeedle"/> class.
        /// </summary>
        public RadialGaugeNeedle() : this( null ) { }

        /// <summary>
		/// Constructor for <see cref="RadialGaugeNeedle"/> class.
		/// </summary>
		/// <param name="gaugeComponent">Containing component.</param>
        protected internal RadialGaugeNeedle(IGaugeComponent gaugeComponent) : base(gaugeComponent)
		{
            this._Anchor = new RadialGaugeNeedleAnchor(gaugeComponent);
            this._BackAnchor = new RadialGaugeNeedleAnchor(gaugeComponent);
            
            this._Anchor.Needle = 
                this._BackAnchor.Needle = this;

			this._Shadow = new Shadow(gaugeComponent);
		}
        #endregion // Constructor

        #region Properties

        #region Shadow

        /// <summary>
        /// Gets or sets the <see cref="Shadow"/> object that defines the shadow for this element.
        /// </summary>
        [PersistenceMode( PersistenceMode.InnerProperty )]
        [LocalizedDescription("SR_RadialGaugeNeedle_Shadow")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual Shadow Shadow
        {
            get { return this._Shadow; }
            set 
            { 
                this._Shadow = value; 
                this.Invalidate();		
            }
        }

        /// <summary>
        /// Returns a boolean flag that determines if serialization is required by designers.
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeShadow()
        {
            return null != this._Shadow && this._Shadow.ShouldSerialize();
        }

        #endregion // Shadow

        #region StartExtent
        
        /// <summary>
		/// Gets or sets float that defines the <see cref="RadialGaugeNeedle"/> start extent. This is Zero by default.
		/// </summary>
		[DefaultValue(0.0)]
		[LocalizedDescription("SR_RadialGaugeNeedle_StartExtent")]
        public virtual double StartExtent
		{
			get { return this._StartExtent; }
			set
			{
				this._StartExtent = value;

				this.Invalidate();
			}
		}
		#endregion StartExtent

		#region MidExtent
		/// <summary>
		/// Gets or sets float that defines the <see cref="RadialGaugeNeedle"/> mid extent. This is 90 by default.
		/// </summary>
		[LocalizedDescription("SR_RadialGaugeNeedle_MidExtent")]
		[DefaultValue(90.0)]
		public virtual double MidExtent
		{
			get { return this._MidExtent; }
			set
			{
				this._MidExtent = value;

				this.Invalidate();
			}
		}
		#endregion // MidExtent

		#region EndExtent
		/// <summary>
		/// Gets or sets float that defines the <see cref="RadialGaugeNeedle"/> end extent. This is 100 by default.
		/// </summary>
        [DefaultValue(100.0)]
        [LocalizedDescription("SR_RadialGaugeNeedle_EndExtent")]
		public virtual double EndExtent
		{
			get { return this._EndExtent; }
			set
			{
				this._EndExtent = value;

				this.Invalidate();
			}
		}
		#endregion EndExtent

		#region StartRadius
		/// <summary>
		/// Gets or sets float that defines the <see cref="RadialGaugeNeedle"/> start radius. This is 10 by default.
		/// </summary>
		[DefaultValue(10.0)]
		[LocalizedDescription("SR_RadialGaugeNeedle_StartWidth")]
		public virtual double StartWidth
		{
			get { return this._StartWidth; }
			set
			{
				this._StartWidth = value;

				this.Invalidate();
			}
		}
		#endregion StartRadius

		#region MidRadius
		/// <summary>
		/// Gets or sets float that defines the <see cref="RadialGaugeNeedle"/> mid radius. This is 10 by default.
		/// </summary>
		[DefaultValue(10.0)]
		public virtual double MidWidth
		{
			get { return this._MidWidth; }
			set
			{
				this._MidWidth = value;

				this.Invalidate();
			}
		}
		#endregion // MidRadius

		#region EndRadius
		/// <summary>
		/// Gets or sets float that defines the <see cref="RadialGaugeNeedle"/> end radius. This is Zero by default.
		/// </summary>
		[DefaultValue(0.0)]
		public virtual double EndWidth
		{
			get { return this._EndWidth; }
			set
			{
				this._EndWidth = value;

				this.Invalidate();
			}
		}
		#endregion EndRadius

        #region WidthMeasure

        /// <summary>
        /// Gets or sets the <see cref="Measure"/> for the Width values of the needle.
        /// </summary>
        [LocalizedDescription("SR_RadialGaugeNeedle_WidthMeasure")]
        [DefaultValue(Measure.Pixels)]
        public virtual Measure WidthMeasure
        {
            get { return this._WidthMeasure; }
            set 
            { 
                this._WidthMeasure = value; 
                
                this.Invalidate();
            }
        }

        #endregion // WidthMeasure

        #region Anchor

		/// <summary>
		/// Returns the anchor that defines the anchoring displayed for this needle
		/// </summary>
		[LocalizedDescription("SR_RadialGaugeNeedle_Anchor")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public virtual RadialGaugeNeedleAnchor Anchor 
		{
			get { return this._Anchor; }
		}

		/// <summary>
		/// Indicates whether the <see cref="Anchor"/> property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAnchor()
		{
			return null != this._Anchor && this._Anchor.ShouldSerialize();
		}

        #endregion // Anchor

		#region BackAnchor

		/// <summary>
		/// Returns the anchor that defines the anchoring displayed for this needle
		/// </summary>
		[LocalizedDescription("SR_RadialGaugeNeedle_BackAnchor")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public virtual RadialGaugeNeedleAnchor BackAnchor 
		{
			get { return this._BackAnchor; }
		}

		/// <summary>
		/// Indicates whether the <see cref="BackAnchor"/> property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBackAnchor()
		{
			return null != this._BackAnchor && this._BackAnchor.ShouldSerialize();
		}
		#endregion // BackAnchor

        #endregion // Properties

		#region Methods
        

        #region Clone

		/// <summary>
		/// Returns a copy of this <see cref="RadialGaugeNeedle"/>.
		/// </summary>
		/// <returns>A copy of this <see cref="RadialGaugeNeedle"/>.</returns>
		public virtual RadialGaugeNeedle Clone()
		{
			RadialGaugeNeedle n = new RadialGaugeNeedle();

            n._Anchor = this.Anchor.Clone();
            n._BackAnchor = this.BackAnchor.Clone();

			if ( this.BrushElement != null ) n.BrushElement = this.BrushElement.OnClone() as BrushElement; 
			
			n.StartExtent = this.StartExtent;
			n.StartWidth = this.StartWidth; 
			n.MidExtent = this.MidExtent;
			n.MidWidth = this.MidWidth;
			n.EndExtent  = this.EndExtent;       
			n.EndWidth = this.EndWidth;
			
			n.SetScale( this.Scale );
			
			n.Value = this.Value;
			
			if ( this.StrokeElement != null ) n.StrokeElement = this.StrokeElement.Clone();

			if ( null != this.Shadow )
				n.Shadow = this.Shadow.Clone();

			n.AllowDrag = this.AllowDrag;

			n.Visible = this.Visible;

            n.WidthMeasure = this.WidthMeasure;

			return n;
		}
		
		/// <summary>
		/// Returns a copy of this <see cref="RadialGaugeNeedle"/>.
		/// </summary>
		/// <returns>A copy of this <see cref="RadialGaugeNeedle"/>.</returns>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}

        #endregion // Clone

        #region SetComponent
        /// <summary>
		/// Sets the component that contains the object.
		/// </summary>
		/// <param name="gaugeComponent">The containing component.</param>
        protected internal override void SetComponent(IGaugeComponent gaugeComponent)
        {
			base.SetComponent(gaugeComponent);

            this.Anchor.SetComponent(this.GaugeComponent);
            this.BackAnchor.SetComponent(this.GaugeComponent);

			this.Shadow.SetComponent(this.GaugeComponent);
        }
        #endregion // SetComponent		
        
        #endregion // Methods

        #region AllowDrag
        /// <summary>
        /// Gets or sets a boolean value that determines whether a user can
        /// utilize the mouse to drag the needle.
        /// </summary>
        [LocalizedDescription("SR_RadialGaugeNeedle_AllowDrag")]
        [DefaultValue( false )]
        public virtual bool AllowDrag
        {
            get
            {
                return this._AllowDrag;
            }
            set
            {
                this._AllowDrag = value;
            }
        }
        #endregion // AllowDrag

        #region ToString
        /// <summary>
		/// Overrides ToString() method.
		/// </summary>
		/// <returns>A string representation of the object.</returns>
		public override string ToString()
		{
			string ret;

			if (this.Key != null && this.Key.Length > 0)
				return this.Key;

			ret = SR.GetString("SR_Radial_Gauge_Needle");

			if (this.Value != null)
				ret +=  ": " + this.Value.ToString();
			
			return ret;		
		}
		#endregion // ToString

		#region ShouldSerialize	
        
        internal override bool ShouldSerialize()
        {
            return 
                base.ShouldSerialize() ||
                this.ShouldSerializeAnchor() ||
                this.ShouldSerializeShadow() ||
                this.ShouldSerializeBackAnchor() ||
                0.0 != this._StartExtent || 
                100.0 != this._EndExtent || 
                10.0 != this._StartWidth ||
                10.0 != this._MidWidth ||
                0.0 != this._EndWidth ||
                Measure.Pixels != this._WidthMeasure ||
                90.0 != this._MidExtent;
        }
        #endregion // ShouldSerialize

        #region SortedPropertyNames

        /// <summary>
        /// Returns the property names which define the sort order. null, if no preference.
        /// </summary>
        protected override string[] SortedPropertyNames
        {
            get
            {
                return new string[] {
                        "Value", 
                        "BrushElement", 
                        "StrokeElement", 
                        "StartExtent", 
                        "MidExtent", 
                        "EndExtent", 
                        "StartWidth", 
                        "MidWidth", 
                        "EndWidth", 
                        "WidthMeasure",
                        "Anchor",
                        "BackAnchor",
                        "Precision",
                        "Response",
                        "Shadow",
                        "Key",
                        "Visible" };
            }
        }

        #endregion // SortedPropertyNames

        #region FillSceneGraph

        /// <summary>
        /// Called to fill the scene being drawn with element-specific primitives.
        /// </summary>
        /// <param name="scene">The scene being drawn.</param>
        /// <param name="gaugeBounds">Bounding region for the gauge element.</param>
        public override void FillSceneGraph(PrimitiveCollection scene, System.Drawing.Rectangle gaugeBounds)
        {
            if ( this.Scale == null )
                return;

            // just in case
            this.BackAnchor.Needle = this.Anchor.Needle = this;
            
            this.BackAnchor.FillSceneGraph( scene, gaugeBounds );
            
            System.Drawing.Point center = Geometry.CenterOf( gaugeBounds );
            double angle                = this.Map( this.Value );                        
            double angleInRadians       = Geometry.DegreeToRadian( angle );
            
            double eccentricityY1, eccentricityY2, eccentricityY3; 
            eccentricityY1 = eccentricityY2 = eccentricityY3 = gaugeBounds.Height / 2d;
            
            double eccentricityX = gaugeBounds.Width / 2d;
       
            double eccConstant = (1 - Math.Pow( eccentricityY1, 2 ) / Math.Pow( eccentricityX, 2 ));
                        
            System.Drawing.PointF start = (System.Drawing.PointF) Geometry.EllipsePointAlternate( angleInRadians, eccConstant, center, eccentricityY1, this.StartExtent );                                        
            System.Drawing.PointF mid = (System.Drawing.PointF) Geometry.EllipsePointAlternate( angleInRadians, eccConstant, center, eccentricityY2, this.MidExtent );                    
            System.Drawing.PointF end = (System.Drawing.PointF) Geometry.EllipsePointAlternate( angleInRadians, eccConstant, center, eccentricityY3, this.EndExtent );                    
            
            double width1, width2, width3, gaugeDim;            
            if ( this.WidthMeasure == Measure.Pixels )
            {
                width1 = this.StartWidth;
                width2 = this.MidWidth;
                width3 = this.EndWidth;
            }
            else
            {
                gaugeDim = Math.Min( gaugeBounds.Height, gaugeBounds.Width );
                width1 = this.StartWidth / 100 * gaugeDim;
                width2 = this.MidWidth / 100 * gaugeDim;
                width3 = this.EndWidth / 100 * gaugeDim;
            }

            double start2mid      = width1 / 2;
			double mid2end     = width2 / 2;
			double end2back    = width3 / 2;
            
            double angl1   = Geometry.DegreeToRadian( angle + 90 );            
            double angl2   = Geometry.DegreeToRadian( angle - 90 );

            System.Drawing.PointF start1 = Geometry.AngularToCartesian( start, start2mid, angl1 );                
            System.Drawing.PointF start2 = Geometry.AngularToCartesian( start, start2mid, angl2 );                
            
            System.Drawing.PointF mid1 = Geometry.AngularToCartesian( mid, mid2end, angl1 );                
            System.Drawing.PointF mid2 = Geometry.AngularToCartesian( mid, mid2end, angl2 );                
            
            System.Drawing.PointF end1 = Geometry.AngularToCartesian( end, end2back, angl1 );                
            System.Drawing.PointF end2 = Geometry.AngularToCartesian( end, end2back, angl2 );                
            
            Primitive prim;
            
            if ( width1 == 1 && width2 == 1 && width3 == 1 )
            {
                Line line = new Line();
				line.P1 = System.Drawing.Point.Round( start1 );
				line.P2 = System.Drawing.Point.Round( end1 );
                prim = line;
                line.StrokeElement = this.StrokeElement;
            }
            else
            {
                Polygon poly = new Polygon();
				poly.Points = new System.Drawing.PointF[] {start1,mid1,end1,end2,mid2,start2,start1};
				prim = poly;
                poly.BrushElement = this.BrushElement;
                poly.StrokeElement = this.StrokeElement;
            }
            
            prim.Element = this;
            
			if ( this.Shadow != null )
			{
                Primitive shadow = this.Shadow.GetShadowPrimitive( prim );

                if ( shadow != null )
                    scene.Add( shadow );
			}

			scene.Add( prim );
            
            this.Anchor.FillSceneGraph( scene, gaugeBounds );
        }

        #endregion // FillSceneGraph	   
	}
}
