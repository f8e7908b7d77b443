namespace Infragistics.UltraGauge.Resources
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.ComponentModel;
	using Infragistics.Win.UltraWinGauge;

    /// <summary>
    /// An object used to specify the physical description of a dial for radial gauge.
    /// </summary>
    public class DialAppearance : GaugeAppearanceObject
    {
        #region Private Vars
        private Rectangle _Bounds = Rectangle.Empty;
        private Measure _BoundsMeasure;
        private BrushElementCollection _BrushElements;
        private StrokeElement _StrokeElement;
        private double _StartAngle;
        private double _EndAngle = 360;
        private DialShape _Shape;
        private double _Expansion = 20;
        private double _CornerSplineTension = .5;
        private double _CornerExtent = 90;
        private double _InnerExtent = -25;
        private Shadow _Shadow;
        #endregion //Private Vars

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DialAppearance"/> class.
        /// </summary>
        public DialAppearance() : this(null)
        {
            // Empty.
        }

		/// <summary>
		/// Initializes a new <see cref="DialAppearance"/> instance.
		/// </summary>
		protected internal DialAppearance(IGaugeComponent gaugeComponent)
		    : base(gaugeComponent)
		{
            this._StrokeElement = new StrokeElement(gaugeComponent);
            this._BrushElements = new BrushElementCollection(gaugeComponent);
		    this._Shadow = new Shadow(gaugeComponent);
        }
        #endregion //Constructors

        #region Methods

        #region Public Methods
        /// <summary>
        /// Fills the gauge resource object into the <b>Primitive</b> collection
        /// being populated with the resource's default shape.
        /// </summary>
        /// <param name="scene"><b>PrimitiveCollection</b> into which the default primitive is to be added. Will not be null.</param>
        /// <param name="gaugeBounds">The bounds of the gauge used for the render.</param>
        public virtual void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds)
        {
			PrimitiveShape shape;

            if (Shape == DialShape.Elliptical)
            {
                // If we are drawing a full ellipse, use the simpler Ellipse primitive.

                if (Math.Abs(EndAngle - StartAngle) >= 360 && InnerExtent <= 0)
                {
                    Ellipse ell = new Ellipse();
                    ell.Bounds = gaugeBounds;
                    shape = ell;
                }

				// Otherwise draw a wedge.
				else
				{
					Wedge wedge			= new Wedge();
					wedge.InnerExtent	= InnerExtent;
					wedge.OuterExtent	= 100; // Hardcode 100% as the outer extent.
					wedge.StartAngle	= StartAngle;
					wedge.EndAngle		= EndAngle;
					wedge.CornerExtent	= CornerExtent;
					wedge.Expansion		= Expansion;
					wedge.CornerSplineTension = CornerSplineTension;
					wedge.Bounds		= gaugeBounds;
					shape				= wedge;
				}
			}

			// Otherwise draw a box.
			else
			{
				Box box			= new Box();
				box.CornerExtent = CornerExtent;
				box.Bounds		= gaugeBounds;
				shape			= box;
			}

            shape.BrushElement = this.BrushElement;
            shape.StrokeElement = this.StrokeElement;
            shape.Element = this;

            scene.Add(this.Shadow.GetShadowPrimitive(shape));
			scene.Add(shape);
        }
        #endregion //Public Methods
        #endregion //Methods

        #region Properties
        #region Public Properties
        /// <summary>
        /// The bounds of the dial.
        /// </summary>
        [DefaultValue(typeof(Rectangle), "0, 0, 0, 0")]
        [LocalizedDescription("SR_DialAppearance_Bounds")]
        public virtual Rectangle Bounds
        {
            get
            {
                return this._Bounds;
            }
            set
            {
                this._Bounds = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Specifies how to interpret any coordinates assigned to the dial's Bounds property.
        /// </summary>
        [LocalizedDescription("SR_DialAppearance_BoundsMeasure")]
        [DefaultValue(Measure.Pixels)]
        public virtual Measure BoundsMeasure
        {
            get
            {
                return this._BoundsMeasure;
            }
            set
            {
                this._BoundsMeasure = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The <see cref="BrushElement"/> defining how to paint the dial.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("SR_DialAppearance_BrushElement")]
        public virtual BrushElement BrushElement
        {
            get
            {
                if (this.BrushElements != null && this.BrushElements.Count > 0)
                    return this.BrushElements[0];
                else
                    return null;
            }

            set
            {
                this.BrushElements.Clear();
                this.BrushElements.Add(value);

                if (value != null)
                    value.SetComponent(this.GaugeComponent);

                this.Invalidate();
            }
        }

		/// <summary>
		/// Collection of brushes.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public BrushElementCollection BrushElements
		{
			get
			{
				return _BrushElements;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBrushElements()
		{
			return (null != _BrushElements) && (_BrushElements.ShouldSerialize());
		}

        /// <summary>
        /// The stroke that should be drawn around the dial.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("SR_DialAppearance_StrokeElement")]
		public virtual StrokeElement StrokeElement
        {
            get
            {
                return this._StrokeElement;
            }

            set
            {
                this._StrokeElement = value;
                
                if (value != null)
                    value.SetComponent(this.GaugeComponent);

                this.Invalidate();
            }
        }

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStrokeElement()
		{
			return (null != _StrokeElement) && (_StrokeElement.ShouldSerialize());
		}

        /// <summary>
        /// Angle at which to start the dial. 
        /// </summary>
        /// <remarks>
        /// <b>Values</b> must be between <b>-360</b> and <b>360</b> degrees.
        /// </remarks>
        [DefaultValue(0.0)]
        [LocalizedDescription("SR_DialAppearance_StartAngle")]
        public virtual double StartAngle
        {
            get
            {
                return this._StartAngle;
            }
            set
            {
                this._StartAngle = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Angle at which to end the dial.
        /// </summary>
        /// <remarks>
        /// <b>Values</b> must be between <b>-360</b> and <b>360</b> degrees.
        /// </remarks>
        [LocalizedDescription("SR_DialAppearance_EndAngle")]
        [DefaultValue(360.0)]
        public virtual double EndAngle
        {
            get
            {
                return this._EndAngle;
            }
            set
            {
                this._EndAngle = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Shape to paint the dial.
        /// </summary>
        [LocalizedDescription("SR_DialAppearance_Shape")]
        [DefaultValue(DialShape.Elliptical)]
        public virtual DialShape Shape
        {
            get
            {
                return this._Shape;
            }
            set
            {
                this._Shape = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The amount, in percent of the radius, to expand a wedge.
        /// </summary>
        /// <remarks>
        /// Only applies when drawing a wedge.
        /// </remarks>
        [DefaultValue(20.0)]
        [LocalizedDescription("SR_DialAppearance_Expansion")]
        public virtual double Expansion
        {
            get
            {
                return this._Expansion;
            }
            set
            {
                this._Expansion = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Specifies how round to make the corners of a wedge.
        /// </summary>
        [LocalizedDescription("SR_DialAppearance_CornerSplineTension")]
        [DefaultValue(.5)]
        public virtual double CornerSplineTension
        {
            get
            {
                return this._CornerSplineTension;
            }
            set
            {
                this._CornerSplineTension = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The amount, in percent of the radii, of the annular ring at which the inner arc begins
        /// </summary>
        [DefaultValue(90.0)]
        [LocalizedDescription("SR_DialAppearance_CornerExtent")]
        public virtual double CornerExtent
        {
            get
            {
                return this._CornerExtent;
            }
            set
            {
                this._CornerExtent = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The extent, in percent from the center, of where the annular ring outer arc should be painted.
        /// </summary>
        /// <remarks>
        /// If zero, the arc starts at the center of the dial. If a negative number, the arc
        /// extends outside the bounds to it completes the absolute value of the this property
        /// beyond the outer radius into a full donut shape.
        /// </remarks>
        [LocalizedDescription("SR_DialAppearance_InnerExtent")]
        [DefaultValue(-25.0)]
        public virtual double InnerExtent
        {
            get
            {
                return this._InnerExtent;
            }
            set
            {
                this._InnerExtent = value;
                Invalidate();
            }
        }
        #endregion //Public Properties

		#region Base Overrides
        /// <summary>
        /// Overridden API. Returns a descriptive string.
        /// </summary>
        /// <returns>A descriptive string.</returns>
        public override string ToString()
        {
            return "Dial Appearance";
        }

		/// <summary>
		/// Clones the dial's Appearance and GaugeObject members.
		/// </summary>
		public virtual DialAppearance Clone()
		{
			DialAppearance dialApp = new DialAppearance();

            dialApp.Bounds = this.Bounds;
            dialApp.BoundsMeasure = this.BoundsMeasure;

			if (this.BrushElement != null)
				dialApp.BrushElement = this.BrushElement.OnClone() as BrushElement;

			dialApp.SetComponent(this.GaugeComponent);
			
			if (this.StrokeElement != null)
				dialApp.StrokeElement = this.StrokeElement.Clone();

            dialApp.StartAngle = this.StartAngle;
            dialApp.EndAngle = this.EndAngle;
            dialApp.Shape = this.Shape;
            dialApp.CornerExtent = this.CornerExtent;
            dialApp.Expansion = this.Expansion;
            dialApp.InnerExtent = this.InnerExtent;
		    dialApp._Shadow = this.Shadow.Clone();
            dialApp.CornerSplineTension = this.CornerSplineTension;

			return dialApp;
		}

		///<summary>Overridden. Called when a component is set for this element.</summary>
		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);
			
			if (this.BrushElement != null)
				this.BrushElement.SetComponent(gaugeComponent);

			if (this.StrokeElement != null)
				this.StrokeElement.SetComponent(gaugeComponent);
		    this.Shadow.SetComponent(gaugeComponent);
		}
		#endregion //Base Overrides

        #region Shadow

        [LocalizedDescription("SR_DialAppearance_Shadow")]        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public virtual Shadow Shadow
        {
            get { return _Shadow; }
        }

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeShadow()
		{
			return (null != _Shadow) && (_Shadow.ShouldSerialize());
		}        

        #endregion //Shadow

        #endregion //Properties

		#region Serialiation Support
		/// <summary>
		/// Provides a list of sorted property names that indicates the sequence that properties should be persisted during serialization.
		/// </summary>
		protected override string[] SortedPropertyNames
		{
			get
			{
				return new string[] 
				{ 
					"StartAngle",
					"EndAngle",
					"InnerExtent",
					"CornerExtent",					
				};
			}
		}

		/// <summary>
		/// ShouldSerialize method invoked by Xml Serializer
		/// </summary>
		internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize() 
				|| ShouldSerializeBrushElements()
                || ShouldSerializeShadow()
				|| ShouldSerializeStrokeElement()	
				|| !_Bounds.IsEmpty
				|| _BoundsMeasure != Measure.Pixels
				|| _StartAngle != 0.0				
				|| _EndAngle != 360.0
				|| _Shape != DialShape.Elliptical
				|| _Expansion != 20.0
                || _CornerSplineTension != 0.5
				|| _CornerExtent != 90.0
				|| _InnerExtent != -25.0;
		}
		#endregion
	}
}
