using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Specifies the tickmark appearance for the scale.
    /// </summary>
	public abstract class GaugeScaleTickmarkAppearance : GaugeAppearanceObject
	{
        private double _Frequency = 1;
        private double _PostInitial = 0;
        private double _PreTerminal = 0;
        private bool _Visible = true;
        private StrokeElement _StrokeElement;
        private double _StartExtent = 90;
        private double _EndExtent = 100;
        private BrushElementCollection _BrushElements = new BrushElementCollection();

        /// <summary>
        /// Hidden. Creates a new instance of the GaugeScaleTickmarkAppearance object.
        /// </summary>
        protected GaugeScaleTickmarkAppearance( IGaugeComponent gaugeComponent ) : base(gaugeComponent)
		{
            this.StrokeElement = new StrokeElement(gaugeComponent);
        }

		/// <summary>
		/// Returns or sets the percentage of scale values that will display a corresponding scale line.
		/// </summary>
        [DefaultValue(1.0)]
		public virtual double Frequency
		{
			get { return _Frequency; }
			set
            {
                _Frequency = value;

				Invalidate();
            }
		}


        /// <summary>
		/// Returns or sets the inset distance from the scale's initial edge at which the tickmark fill hatching is initiated.
		/// </summary>
		[DefaultValue(0.0)]
		public virtual double PostInitial
		{
			get { return _PostInitial; }
			set
            {
                _PostInitial = value;
				
                Invalidate();
            }
		}

        /// <summary>
		/// Returns or sets the inset distance from the scale's terminal edge at which the tickmark fill hatching is terminated.
		/// </summary>
        [DefaultValue(0.0)]
		public virtual double PreTerminal
		{
			get { return _PreTerminal; }
			set
            {
                _PreTerminal = value;
				
                Invalidate();
            }
		}

		/// <summary>
		/// Returns or sets a value indicating if a scale line drawn at the specified frequency in the scale.
		/// </summary>
        [DefaultValue(true)]
		public virtual bool Visible
		{
			get { return _Visible; }
			set
			{
                _Visible = value;
				Invalidate();
			}
		}

        /// <summary>
		/// Returns or sets the outset of the tickmark as a percentage of the scale's radial extent. The tickmark is drawn over the area between the specified StartExtent and EndExtent.
		/// </summary>
        [DefaultValue(90.0)]
		public virtual double StartExtent
		{
			get { return _StartExtent; }
			set
			{
                _StartExtent = value;
				Invalidate();
			}
		}

        /// <summary>
        /// Returns or sets the inset of the tickmark as a percentage of the scale's radial extent. The tickmark is drawn over the area between the specified StartExtent and EndExtent.
        /// </summary>
        [DefaultValue(100.0)]
        public virtual double EndExtent
        {
            get { return _EndExtent; }
            set
            {
                _EndExtent = value;
                Invalidate();
            }
        }

        /// <summary>
		/// Returns or sets the Stroke element object which defines the ouline of the tickmark.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual StrokeElement StrokeElement
		{
			get { return _StrokeElement; }
			set 
			{ 
				_StrokeElement = value;
				if (value != null)
					value.SetComponent(GaugeComponent);
				Invalidate();
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStrokeElement()
		{
			return ((_StrokeElement != null) && _StrokeElement.ShouldSerialize());
		}

		/// <summary>
		/// Returns the string representation of the tickmark appearance.
		/// </summary>
		public override string ToString()
		{
		    return "Tickmark Appearance";
		}


        /// <summary>
        /// Returns or sets a SolidFillBrushElement object that specifies the interior fill for the scale tickmark.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual BrushElement BrushElement
		{
			get 
			{ 
				if (BrushElements != null && BrushElements.Count > 0)
					return BrushElements[0];
				return null;
			}
			set
			{ 
				BrushElements.Clear();
				BrushElements.Add(value);

				if (value != null)
					value.SetComponent(GaugeComponent);

				Invalidate();
			}
		}


        /// <summary>
		/// Returns the collection of brush elements used specifies the interior of the scale tickmark.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		public BrushElementCollection BrushElements 
		{
			get { return _BrushElements; }
		}


		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBrushElements()
		{
			return ((_BrushElements != null) && _BrushElements.ShouldSerialize());
		}

		/// <summary>
		/// Returns a boolean value indicating if the properties should be serialized.
		/// </summary>
        internal override bool ShouldSerialize()
		{
            return (base.ShouldSerialize() ||
					(_Frequency != 1) ||
					(_PreTerminal != 0) ||
                    (_StartExtent != 90) ||
                    (_EndExtent != 100) ||
					(_PostInitial != 0) ||
					(_Visible != true));
		}

        /// <summary>
        /// Hidden.
        /// </summary>
        protected internal override void SetComponent( IGaugeComponent gaugeComponent )
        {
            base.SetComponent(gaugeComponent);

            if (BrushElement != null)
                BrushElement.SetComponent(gaugeComponent);

            if (StrokeElement != null)
                StrokeElement.SetComponent(gaugeComponent);
        }
	}
}
