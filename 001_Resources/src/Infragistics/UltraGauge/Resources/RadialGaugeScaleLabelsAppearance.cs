/*
 * Holds the settings for labels on a radial gauge scale (orientation, a span maximum and a text
 * shadow) on top of the shared label appearance. Orientation and SpanMaximum setters store the
 * value and then call Invalidate, so a redraw sees the new value. SetComponent passes the owning
 * gauge component on to the brush and the shadow, and Clone copies every setting into a new
 * instance. ShouldSerialize reports true when any setting differs from its default.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources {
    /// <summary>
    /// RadialGaugeScaleLabelsAppearance class.
    /// </summary>
    public class RadialGaugeScaleLabelsAppearance : GaugeScaleLabelsAppearance {
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="RadialGaugeScaleLabelsAppearance"/> 
        /// </summary>
        public RadialGaugeScaleLabelsAppearance()
            : this((IGaugeComponent)null) {
        }
        /// <summary>
        /// Outward is the default here, in the DefaultValue attribute and in ShouldSerialize; all
        /// three must change together.
        /// </summary>
        private RadialLabelOrientation _Orientation = RadialLabelOrientation.Outward;
        protected internal RadialGaugeScaleLabelsAppearance(IGaugeComponent gaugeComponent) : base(gaugeComponent) {
            // Shadow has no setter, so it is assigned only here and in Clone; the parameterless
            // constructor also reaches this line, so Shadow is never null after construction.
            this._Shadow = new Shadow(gaugeComponent);
        }

        [DefaultValue(RadialLabelOrientation.Outward)]
        [LocalizedDescription("SR_RadialGaugeScaleLabelsAppearance_Orientation")]
        public virtual RadialLabelOrientation Orientation {
            get {
                return this._Orientation;
            }
            set {
                this._Orientation = value;
                // Invalidate runs after the store so the redraw reads the new orientation.
                this.Invalidate();
            }
        }

        [DefaultValue((double)0)]
        [LocalizedDescription("SR_RadialGaugeScaleLabelsAppearance_SpanMaximum")]
        public virtual double SpanMaximum {
            get {
                return this._SpanMaximum;
            }
            set {
                this._SpanMaximum = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Zero is the default; ShouldSerialize compares against 0d.
        /// </summary>
        private double _SpanMaximum;

        /// <summary>
        /// Returns a reference to the RadialGaugeScaleLabelsAppearance object's Shadow.</summary>
        /// <remarks>
        /// 	<para class="body">Te <b>Shadow</b> property allows you to specify is a shadow of any text should appear in addition to the text itself.</para>
        /// 	<seealso cref="Shadow"/>
        /// </remarks>
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [LocalizedDescription("SR_RadialGaugeScaleLabelsAppearance_Shadow")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        public virtual Shadow Shadow {
            get {
                return this._Shadow;
            }
        }
        private Shadow _Shadow;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeShadow() {
            // The null check guards the field before asking the shadow whether it has non-default
            // settings.
            return this._Shadow != null && this._Shadow.ShouldSerialize();
        }



        public override LabelAppearance Clone() {
            // The parameterless constructor builds a default instance whose settings are then
            // overwritten one by one below.
            RadialGaugeScaleLabelsAppearance newLabelAppearance = new RadialGaugeScaleLabelsAppearance();

            newLabelAppearance.Extent = this.Extent;

            if (this.BrushElement != null) {
                newLabelAppearance.BrushElement = this.BrushElement.OnClone() as BrushElement;
            }

            newLabelAppearance.Orientation = this.Orientation;
            newLabelAppearance.Font = this.Font.Clone() as Font;
            newLabelAppearance.PreTerminal = this.PreTerminal;
            newLabelAppearance.PostInitial = this.PostInitial;
            newLabelAppearance.FormatString = this.FormatString;
            newLabelAppearance.Frequency = this.Frequency;
            // SetComponent also pushes the component to the brush copied above.
            newLabelAppearance.SetComponent(this.GaugeComponent);
            // Written to the field directly because the Shadow property is read-only.
            newLabelAppearance._Shadow = this.Shadow.Clone();
            newLabelAppearance.SpanMaximum = this.SpanMaximum;

            return newLabelAppearance;
        }

        protected internal override void SetComponent(IGaugeComponent gaugeComponent) {
            // The base runs first, then the brush and shadow get the same component as their
            // owner.
            base.SetComponent(gaugeComponent);
            if (this.BrushElement != null) {
                this.BrushElement.SetComponent(gaugeComponent);
            }

            this.Shadow.SetComponent(gaugeComponent);
        }

        internal override bool ShouldSerialize() {

            // With SpanMaximum 0, Orientation Outward and a shadow with nothing to serialize, the
            // result is just the base class's answer.
            return base.ShouldSerialize() ||
                    this.ShouldSerializeShadow() ||
                    this._SpanMaximum != 0d ||
                    this._Orientation != RadialLabelOrientation.Outward;
        }
    }
}
