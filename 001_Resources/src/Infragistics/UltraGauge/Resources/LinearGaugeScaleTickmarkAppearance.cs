using System;

using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Specifies the tickmark appearance for a linear scale.
    /// </summary>
	public class LinearGaugeScaleTickmarkAppearance : GaugeScaleTickmarkAppearance, ICloneable
	{
        int _StartWidth = 1;
        int _EndWidth = 1;
        LinearTickmarkZPosition _ZPosition = LinearTickmarkZPosition.BelowMarkers;

        Shadow _Shadow = null;

        /// <summary>
        /// Creates a new instance of the LinearGaugeScaleTickmarkAppearance object.
        /// </summary>
        public LinearGaugeScaleTickmarkAppearance()
            : this(null)
        { }

        /// <summary>
        /// Hidden. Creates a new instance of the LinearGaugeScaleTickmarkAppearance object.
        /// </summary>
        protected internal LinearGaugeScaleTickmarkAppearance(IGaugeComponent gaugeComponent)
            : base(gaugeComponent)
        {
            _Shadow = new Shadow(gaugeComponent);
        }


        /// <summary>
        /// Hidden.
        /// </summary>
        protected override string[] SortedPropertyNames
        {
            get
            {
                return new string[] {
                                        "BrushElement", 
                                        "StrokeElement",

                                        "StartExtent",
                                        "EndExtent",

                                        "StartWidth",
                                        "EndWidth",

                                        "Frequency",
                                        "PreTerminal",
                                        "PostInitial",

                                        "Shadow",

                                        "Visible",
                                        "ZPosition"
                                    };
            }
        }

        /// <summary>
        /// Returns or sets the width of the base of the tickmark, representing the smallest tickmark value.
        /// </summary>
        [DefaultValue(1)]
        [LocalizedDescription("SR_LinearGaugeScaleTickmarkAppearance_StartWidth")]
        public virtual int StartWidth
        {
            get {return _StartWidth;}
            set
            {
                _StartWidth = value;
                Invalidate();
            }
        }


        /// <summary>
        /// Returns or sets the width of the apex of the tickmark, representing the largest tickmark value.
        /// </summary>
        [DefaultValue(1)]
        [LocalizedDescription("SR_LinearGaugeScaleTickmarkAppearance_EndWidth")]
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
        /// Specifies the vertical relationship between the tickmark and the scale. 
        /// </summary>
        [DefaultValue(LinearTickmarkZPosition.BelowMarkers)]
        [LocalizedDescription("SR_LinearGaugeScaleTickmarkAppearance_ZPosition")]
        public virtual LinearTickmarkZPosition ZPosition
        {
            get { return _ZPosition; }
            set
            {
                _ZPosition = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Returns the shadow object for this tickmark.
        /// </summary>
        [LocalizedDescription("SR_LinearGaugeScaleTickmarkAppearance_Shadow")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public virtual Shadow Shadow
        {
            get { return _Shadow; }
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeShadow()
        {
            return ((_Shadow != null) && _Shadow.ShouldSerialize());
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Creates a deep copy of the LinearGaugeScaleTickmarkAppearance object.
        /// </summary>
        /// <returns>A LinearGaugeScaleTickmarkAppearance object.</returns>
        public virtual LinearGaugeScaleTickmarkAppearance Clone()
        {
            LinearGaugeScaleTickmarkAppearance appearance = new LinearGaugeScaleTickmarkAppearance();

            appearance.StartExtent = StartExtent;
            appearance.EndExtent = EndExtent;
            appearance.Visible = Visible;
            appearance.SetComponent(GaugeComponent);

            appearance.Frequency = Frequency;
            appearance.PreTerminal = PreTerminal;
            appearance.PostInitial = PostInitial;

            if (StrokeElement != null)
                appearance.StrokeElement = StrokeElement.Clone();

            if (BrushElement != null)
                appearance.BrushElement = BrushElement.OnClone() as BrushElement;

            appearance.StartWidth = StartWidth;
            appearance.EndWidth = EndWidth;
            appearance._Shadow = Shadow.Clone();
            appearance.ZPosition = ZPosition;

            return appearance;
        }

        /// <summary>
        /// Returns a boolean value indicating if the properties should be serialized.
        /// </summary>
        internal override bool ShouldSerialize()
        {
           return (base.ShouldSerialize() || ShouldSerializeBrushElements() || ShouldSerializeShadow() || (_StartWidth != 1) ||
               (_EndWidth != 1)|| (_ZPosition != LinearTickmarkZPosition.BelowMarkers));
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

            Shadow.SetComponent(gaugeComponent);
        }
	}

}
