using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Label appearance for a linear gauge.
    /// </summary>
	public class LinearGaugeScaleLabelsAppearance : GaugeScaleLabelsAppearance
	{
        private Shadow _Shadow = null;

        /// <summary>
        /// Creates a new instance of the LinearGaugeScaleLabelsAppearance object.
        /// </summary>
        public LinearGaugeScaleLabelsAppearance() : this(null)
		{
        }

        /// <summary>
        /// Hidden. Creates a new instance of the LinearGaugeScaleLabelsAppearance object.
        /// </summary>
        protected internal LinearGaugeScaleLabelsAppearance(IGaugeComponent gaugeComponent) : base(gaugeComponent)
        {
            _Shadow = new Shadow(gaugeComponent);
        }

        /// <summary>
        /// Returns an object representing the shadow appearance for the labels.
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("SR_LinearGaugeScaleLabelsAppearance_Shadow")]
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

        /// <summary>
        /// Specifies the vertical relationship between the label and the scale's tickmarks. 
        /// </summary>
        [LocalizedDescription("SR_LinearGaugeScaleLabelsAppearance_ZPosition")]
        [DefaultValue(LinearTickmarkZPosition.BelowMarkers)]
        public virtual LinearTickmarkZPosition ZPosition
        {
            get { return _ZPosition; }
            set
            {
                _ZPosition = value;

                Invalidate();
            }
        }

        private LinearTickmarkZPosition _ZPosition = LinearTickmarkZPosition.BelowMarkers;




        /// <summary>
        /// Creates a deep copy of the LinearGaugeScaleLabelsAppearance object.
        /// </summary>
        /// <returns>A LinearGaugeScaleLabelsAppearance object.</returns>
        public override LabelAppearance Clone()
        {
            LinearGaugeScaleLabelsAppearance appearance = new LinearGaugeScaleLabelsAppearance();

            appearance.Extent = Extent;

            if (BrushElement != null)
                appearance.BrushElement = BrushElement.OnClone() as BrushElement;

            appearance.RotationAngle = RotationAngle;
            appearance.Font = Font.Clone() as Font;
            appearance.FormatString = FormatString;
            appearance.Frequency = Frequency;
            appearance.SetComponent(GaugeComponent);
            appearance._Shadow = Shadow.Clone();

            appearance.ZPosition = ZPosition;

            return appearance;
        }


        /// <summary>
        /// Hidden.
        /// </summary>
        protected internal override void SetComponent( IGaugeComponent gaugeComponent )
        {
            base.SetComponent(gaugeComponent);

            if (BrushElement != null)
                BrushElement.SetComponent(gaugeComponent);

            Shadow.SetComponent(gaugeComponent);
        }

        /// <summary>
        /// Returns a boolean value indicating if the properties should be serialized.
        /// </summary>
        internal override bool ShouldSerialize()
        {
            return (base.ShouldSerialize() || ShouldSerializeBrushElements() || ShouldSerializeShadow() || (_ZPosition != LinearTickmarkZPosition.BelowMarkers));
        }
	}
}
