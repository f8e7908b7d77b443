using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Defines a radial gauge bar marker.
    /// </summary>
    public class RadialGaugeBarMarker : RadialGaugeMarker
	{
        #region Private Members

        private double _SegmentSpan = 100;
        private double _StartAngle = 0;
        private double _OuterExtent = 60;
        private double _InnerExtent = 55;

        #endregion // Private Members

        #region Constructor
        /// <summary>
        /// Constructor for <see cref="RadialGaugeBarMarker"/> class.
        /// </summary>
        public RadialGaugeBarMarker() : this(null) { }

        /// <summary>
		/// Constructor for <see cref="RadialGaugeBarMarker"/> class.
		/// </summary>
		/// <param name="gaugeComponent">Containing component.</param>
        protected internal RadialGaugeBarMarker(IGaugeComponent gaugeComponent) : base(gaugeComponent) { }

        #endregion // Constructor

        #region Base Class Overrides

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

            Wedge w = new Wedge();
            w.StartAngle = this.StartAngle;
            w.EndAngle = this.Map( this.Value );
            w.InnerExtent = this.InnerExtent;
            w.OuterExtent = this.OuterExtent;
            w.Bounds = gaugeBounds;
            w.BrushElement = BrushElement;
            w.StrokeElement = StrokeElement;
            w.CornerSplineTension = 0;
            
            double extentCoef = (w.EndAngle - w.StartAngle) / 360.0;
            double segSpan = this.SegmentSpan / 100d;
            segSpan /= extentCoef;
            
            Wedge [] wedges = w.Segment( segSpan );            

            if ( wedges != null )
            {
                foreach ( Wedge wedge in wedges )
                {
                    wedge.Element = this;
                    scene.Add( wedge );
                }
            }
        }
        
        #endregion // FillSceneGraph
        
        #endregion // Base Class Overrides

        #region Properties

        #region SegmentSpan
        /// <summary>
        /// Gets / Sets the the span value of individual bar marker segments. 
        /// Span could be in the range [0 - 100].
        /// </summary>
        [DefaultValue( 100.0 )]
        [LocalizedDescription("SR_RadialGaugeBarMarker_SegmentSpan")]
        public virtual double SegmentSpan
        {
            get
            {
                return this._SegmentSpan;
            }
            set
            {
                this._SegmentSpan = value;
                this.Invalidate();
            }
        }

        #endregion // SegmentSpan

        #region StartAngle
        /// <summary>
        /// Gets / Sets the start angle of the bar marker.
        /// </summary>
        [LocalizedDescription("SR_RadialGaugeBarMarker_StartAngle")]
        [DefaultValue( 0.0 )]
        public virtual double StartAngle
        {
            get
            {
                return this._StartAngle;
            }
            set
            {
                this._StartAngle = value;
                this.Invalidate();
            }
        }

        #endregion // StartAngle

        #region OuterExtent
        /// <summary>
        /// Gets / Sets outer extent of individual bar marker segments.
        /// </summary>
        [DefaultValue( 60.0 )]
        [LocalizedDescription("SR_RadialGaugeBarMarker_OuterExtent")]
        public virtual double OuterExtent
        {
            get
            {
                return this._OuterExtent;
            }
            set
            {
                this._OuterExtent = value;
                this.Invalidate();
            }
        }

        #endregion // OuterExtent

        #region InnerExtent

        /// <summary>
        /// Gets / Sets inner extent of individual bar marker segments.
        /// </summary>        
        [LocalizedDescription("SR_RadialGaugeBarMarker_InnerExtent")]
        [DefaultValue( 55.0 )]
        public virtual double InnerExtent
        {
            get
            {
                return this._InnerExtent;
            }
            set
            {
                this._InnerExtent = value;
                this.Invalidate();
            }
        }

        #endregion // InnerExtent        
        
        #endregion // Properties
        
        #region Methods
        #region Clone
        
        /// <summary>
		/// Returns a copy of this <see cref="RadialGaugeBarMarker"/>.
		/// </summary>
		/// <returns>A copy of this <see cref="RadialGaugeBarMarker"/>.</returns>
		public virtual RadialGaugeBarMarker Clone()
		{
            RadialGaugeBarMarker m = new RadialGaugeBarMarker();

            m.InnerExtent = this.InnerExtent;
            m.OuterExtent = this.OuterExtent;
            
            if ( this.BrushElement != null ) 
				m.BrushElement = this.BrushElement.OnClone() as BrushElement; 
			if ( this.StrokeElement != null ) 
				m.StrokeElement = this.StrokeElement.Clone();
            
            m.SegmentSpan = this.SegmentSpan;
            m.StartAngle = this.StartAngle;
			
			m.Value = this.Value;
			return m;
		}
		
		/// <summary>
		/// Returns a copy of this <see cref="RadialGaugeBarMarker"/>.
		/// </summary>
		/// <returns>A copy of this <see cref="RadialGaugeBarMarker"/>.</returns>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}

        #endregion // Clone        
        #endregion // Methods                		
	}
}
