using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.Win.UltraWinGauge;


namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Represents a range in a linear scale.
    /// </summary>
	public class LinearGaugeRange : GaugeRange
	{
        private Shadow _Shadow = null;
        private double _InnerExtent = 75;
        private double _OuterExtent = 100;

        /// <summary>
        /// Creates a new instance of the LinearGaugeRange object.
        /// </summary>
        public LinearGaugeRange()
            : this(null)
        {
        }

        /// <summary>
        /// Hidden. Creates a new instance of the LinearGaugeRange object.
        /// </summary>
        protected internal LinearGaugeRange(IGaugeComponent gaugeComponent)
            : base(gaugeComponent)
        {
            _Shadow = new Shadow(gaugeComponent);
        }

        /// <summary>
        /// Returns or sets the inner extent as measured from the edge of the cell that contains the scale to which the range belongs.
        /// </summary>
        [DefaultValue(75.0)]
        [LocalizedDescription("SR_LinearGaugeRange_InnerExtent")]
        public virtual double InnerExtent
        {
            get
            {
                return _InnerExtent;
            }
            set
            {
                _InnerExtent = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Returns or sets the outer extent as measured from the edge of the cell that contains the scale to which the range belongs.
        /// </summary>
        [DefaultValue(100.0)]
        [LocalizedDescription("SR_LinearGaugeRange_OuterExtent")]
        public virtual double OuterExtent
        {
            get
            {
                return _OuterExtent;
            }
            set
            {
                _OuterExtent = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Updates the specified container with GaugePrimitive objects used to display this element.
        /// </summary>
        /// <param name="scene">A GaugePrimitiveCollection.</param>
        /// <param name="gaugeBounds">The bounds of the gauge.</param>
        public override void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds)
        {
            LinearGaugeScale scale = Scale as LinearGaugeScale;

            if ((scale == null) || !this.Visible)
                return;


            Box rangeBox = new Box();

            rangeBox.BrushElement = BrushElement;
            rangeBox.StrokeElement = StrokeElement;
            rangeBox.Bounds = GetRangeBounds(gaugeBounds);
            rangeBox.Element = this;

            scene.Add( Shadow.GetShadowPrimitive(rangeBox) );
            scene.Add(rangeBox);
        }

        /// <summary>
        /// Returns a rectangle representing the bounds of the range.
        /// </summary>
        /// <param name="gaugeBounds">A rectangle representing the bounds of the gauge.</param>
        /// <returns>A rectangle representing the bounds of the range.</returns>
        public virtual Rectangle GetRangeBounds(Rectangle gaugeBounds)
        {
            LinearGaugeScale scale = Scale as LinearGaugeScale;

            if (scale == null)
                return Rectangle.Empty;


            LinearGauge gauge = scale.Gauge as LinearGauge;

            if (gauge == null)
                return Rectangle.Empty;


            int left1;
            int left2;
            int bottom1;
            int bottom2;


            if (gauge.Orientation == LinearOrientation.Vertical)
            {
                left1 = (int)scale.Map(StartValue);
                left2 = (int)scale.Map(EndValue);
                bottom1 = (int)(gaugeBounds.Bottom - gaugeBounds.Height * (InnerExtent / 100));
                bottom2 = (int)(gaugeBounds.Bottom - gaugeBounds.Height * (OuterExtent / 100));
            }
            else
            {
                left1 = (int)(gaugeBounds.Left + gaugeBounds.Width * (InnerExtent / 100));
                left2 = (int)(gaugeBounds.Left + gaugeBounds.Width * (OuterExtent / 100));
                bottom1 = (int)scale.Map(StartValue);
                bottom2 = (int)scale.Map(EndValue);
            }

            return new Rectangle(left1, bottom2, left2 - left1, bottom1 - bottom2);
        }


        /// <summary>
        /// Returns a shadow object associated with the linear range.
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("SR_LinearGaugeRange_Shadow")]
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
        /// Creates a deep copy of the LinearGaugeRange object.
        /// </summary>
        /// <returns>A LinearGaugeRange object.</returns>
        public virtual LinearGaugeRange Clone()
        {
            LinearGaugeRange range = new LinearGaugeRange();

            range.SetComponent(GaugeComponent);

            if (BrushElement != null)
                range.BrushElement = BrushElement.OnClone() as BrushElement;

            if (StrokeElement != null)
                range.StrokeElement = StrokeElement.Clone();

            range._Shadow = Shadow.Clone();

            range.StartValue = StartValue;
            range.EndValue = EndValue;
            range.InnerExtent = InnerExtent;
            range.OuterExtent = OuterExtent;
            range.OuterExtent = OuterExtent;
            range.Key = Key;
            range.Visible = Visible;

            return range;
        }

        /// <summary>
        /// Hidden.
        /// </summary>
        protected internal override GaugeCollectionObject OnClone()
        {
            return Clone();
        }

        /// <summary>
        /// Hidden.
        /// </summary>
        protected internal override void SetComponent(IGaugeComponent gaugeComponent)
        {
            base.SetComponent(gaugeComponent);

            Shadow.SetComponent(GaugeComponent);
        }

        /// <summary>
        /// Returns the string representation of this instance of the LinearGaugeRange class.
        /// </summary>
        public override string ToString()
        {
            if (Key != null && Key.Length > 0)
                return Key;

            string text = SR.GetString("SR_Linear_Gauge_Range");

            if (StartValue != null && EndValue != null)
                text = text + ": " + StartValue.ToString() + " - " + EndValue.ToString();

            return text;
        }
	}
}
