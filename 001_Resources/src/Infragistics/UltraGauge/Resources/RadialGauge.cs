namespace Infragistics.UltraGauge.Resources
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using Infragistics.Win.UltraWinGauge;

	/// <summary>
	/// Represents a radial gauge.
	/// </summary>
	public class RadialGauge : Gauge
	{
		private DialAppearance _Dial;
		private DialAppearance _OverDial;
		private RadialGaugeScaleCollection _Scales;
		private GaugeAnnotationCollection _Annotations;

		#region Serialization Support

	/// <summary>
	/// Provides a list of sorted property names that indicates the sequence that properties should be persisted during serialization.
	/// </summary>
	protected override string[] SortedPropertyNames
	{
		get
		{
			return new string[] { "Bounds", "BoundsMeasure", "Margin", "Dial", "OverDial", 
									"Scales", "BrushElement", "StrokeElement", "CornerExtent",
									"SmoothingMode", "Key", "Visible"};
		}
	}

		#endregion // Serialization Support

		#region Constructors
		/// <summary>
		/// Initializes a new <see cref="RadialGauge"/>.
		/// </summary>
        public RadialGauge() : this(null)
		{
		}

		/// <summary>
		/// Initializes a new <see cref="RadialGauge"/>.
		/// </summary>
		protected internal RadialGauge(IGaugeComponent gaugeComponent) : base(gaugeComponent)
		{
            this._Dial = new DialAppearance(gaugeComponent);
            this._OverDial = new DialAppearance(gaugeComponent);
            this._Scales = new RadialGaugeScaleCollection(gaugeComponent);
            this._Annotations = new GaugeAnnotationCollection(gaugeComponent);

			this.Scales.SetGauge(this);
			this.Square = true;
		}
		#endregion //Constructors
		
		#region Methods

		#region Public Methods
        #region Clone
        /// <summary>
        /// Returns a clone of this radial gauge.
        /// </summary>
        public virtual RadialGauge Clone()
        {
            RadialGauge gauge = new RadialGauge();

            gauge.Bounds = this.Bounds;
            gauge.BoundsMeasure = this.BoundsMeasure;

            if (this.BrushElement != null)
                gauge.BrushElement = this.BrushElement.OnClone() as BrushElement;

            gauge._Dial = Dial.Clone();
            gauge._OverDial = OverDial.Clone();

            gauge.SetComponent(this.GaugeComponent);

            gauge.Key = this.Key;
            gauge.RenderBounds = this.RenderBounds;

		    gauge._Scales = Scales.Clone() as RadialGaugeScaleCollection;

            if (this.StrokeElement != null)
                gauge.StrokeElement = this.StrokeElement.Clone();

            gauge.Visible = this.Visible;

            gauge.CornerExtent = this.CornerExtent;

		    gauge._Annotations = Annotations.Clone() as GaugeAnnotationCollection;

            gauge.Square = this.Square;

            if (this.Margin != null)
                gauge.Margin = this.Margin.Clone();

            return gauge;
        }
        #endregion //Clone

		#region OnClone
		/// <summary>
		/// Creates a clone of this instance. Called from the public Clone method.
		/// </summary>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone() as RadialGauge;
		}
		#endregion //OnClone

		#region ToString
		/// <summary>
		/// Generates a descriptive string.
		/// </summary>
		/// <returns>A descriptive string.</returns>
		public override string ToString()
		{
			string s = SR.GetString("SR_Radial_Gauge");

			if (this.Key != null && this.Key.Length > 0)
				s += ": " + this.Key;		
	
			return s;
		}
		#endregion //ToString

		#region GetDialBounds
		internal Rectangle GetDialBounds(DialAppearance dialApp)
        {
            this.ResolveRenderBounds();

			Rectangle b1 = Gauge.ResolveBounds(dialApp.Bounds, this.RenderBounds, dialApp.BoundsMeasure);
			return this.Square == true ? Geometry.ConstrainToSquareBounds(b1) : b1;
        }
		#endregion //GetDialBounds

		#region FillSceneGraph
		/// <summary>
		/// Requests that the gauge fill the specified scene graph
		/// </summary>
		public override void FillSceneGraph(PrimitiveCollection scene)
		{
            base.FillSceneGraph(scene);

			Rectangle b1 = this.GetDialBounds(this.Dial);
			this.Dial.FillSceneGraph(scene, b1);

			// Draw the scales over top of the dial.
			foreach(RadialGaugeScale rs in this.Scales)			
				rs.FillSceneGraph(scene, b1);

			OverDial.FillSceneGraph(scene, this.GetDialBounds(OverDial));

			foreach (GaugeAnnotation annotation in this.Annotations)
			{
				if (annotation.Visible == false)
					continue;

				annotation.Render(scene, b1);
			}
		}
		#endregion //FillSceneGraph

		#endregion //Public Methods
		#endregion //Methods

		#region Properties

		#region Public Properties
		/// <summary>
		/// Object specifying the appearance of the backdrop, see <see cref="DialAppearance"/> for details.
		/// </summary>
		[LocalizedDescription("SR_RadialGauge_Dial")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]		
		public virtual DialAppearance Dial
		{
			get
			{

				return this._Dial;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]		
		public bool ShouldSerializeDial()
		{
			return (null != _Dial) && (_Dial.ShouldSerialize());
		}

		/// <summary>
		/// Specifies the DialAppearance of the over-the-top dial. Of course, if drawn, the over dial will cover all 
		/// other dial and scale UI elements.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("SR_RadialGauge_OverDial")]
		public virtual DialAppearance OverDial
		{
			get
			{
				return this._OverDial;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]		
		public bool ShouldSerializeOverDial()
		{
			return (null != _OverDial) && (_OverDial.ShouldSerialize());
		}

		/// <summary>
		/// List of <see cref="RadialGaugeScale"/>s in this gauge.
		/// </summary>
		[LocalizedDescription("SR_RadialGauge_Scales")]
		[PersistenceMode(PersistenceMode.InnerProperty)]		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual RadialGaugeScaleCollection Scales
		{
			get
			{
				return this._Scales;
			}
		}

		/// <summary>
		/// Object specifying the collection of <see cref="GaugeAnnotation"/>s.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("SR_UltraGauge_Annotations")]
		public virtual GaugeAnnotationCollection Annotations
		{
			get
			{
				return this._Annotations;
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeAnnotations()
		{
			return this.Annotations.ShouldSerialize();
		}

		/// <summary>
		/// For internal use.
		/// </summary>		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetAnnotations()
		{
			this.Annotations.Reset( );
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeScales()
		{
			return (null != _Scales) && (_Scales.ShouldSerialize());
		}

        /// <summary>
        /// [Overridden.] Indicates if at render time the gauge should adjust its dimensions to be square.
        /// </summary>
        [DefaultValue(true)]
        public override bool Square
        {
            get
            {
                return base.Square;
            }
            set
            {
                base.Square = value;
            }
        }
		#endregion //Public Properties

		#region Base Overrides
		///<summary>
		///Called when a component is set for this element.
		/// </summary>
		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);

			if (this.BrushElement != null)
				this.BrushElement.SetComponent(gaugeComponent);

			Dial.SetComponent(gaugeComponent);
			OverDial.SetComponent(gaugeComponent);
			Scales.SetComponent(gaugeComponent);

			if (this.StrokeElement != null)
				this.StrokeElement.SetComponent(gaugeComponent);

			Annotations.SetComponent(gaugeComponent);
		}
		#endregion //Base Overrides

		#endregion //Properties

	}
}
