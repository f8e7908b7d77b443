using System.ComponentModel;

namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Base class for markers displayed on a <see cref="RadialGaugeScale"/>.
    /// </summary>
    public abstract class RadialGaugeMarker : GaugeMarker, IHaveAxis
    {
        #region Private Members

        private RadialGaugeScale _Scale;

        #endregion // Private Members

        #region Constructor

        /// <summary>
        /// Constructor for <see cref="RadialGaugeMarker"/> class.
        /// </summary>
        /// <param name="gaugeComponent">Containing component.</param>
        protected RadialGaugeMarker(IGaugeComponent gaugeComponent) : base(gaugeComponent) { }

        #endregion // Constructor

        #region IHaveAxis

        Axis IHaveAxis.GetAxis()
        {
            if ( this.Scale != null )
                return this.Scale.Axis;

            return null;
        }

        #endregion // IHaveAxis

        #region Scale

        /// <summary>
        /// Returns parent <see cref="RadialGaugeScale"/> object (Read-only).
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual RadialGaugeScale Scale
        {
            get { return this._Scale; }
        }

        /// <summary>
        /// Returns a boolean flag that determines if serialization is required by designers.
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeScale()
        {
            return null != this._Scale && this._Scale.ShouldSerialize();
        }

        internal void SetScale(RadialGaugeScale scale)
        {
            this._Scale = scale;
        }

        #endregion // Scale

        #region Map

        /// <summary>
        /// Maps a value to an angle on the parent scale.
        /// </summary>
        /// <param name="value">The value to map.</param>
        /// <returns>The mapped angle, or NaN if there is no scale or axis.</returns>
        public virtual double Map(object value)
        {
            if ( this.Scale == null || this.Scale.Axis == null )
                return double.NaN;

            object mappedValue;
            if ( this.Response.Enabled )
                mappedValue = this.Response.GetCurrentValue();
            else
                mappedValue = value;

            double doubleValue = MathUtil.GetDouble( mappedValue );
            double precision = MathUtil.GetDouble( this.Precision );

            if ( !double.IsNaN( doubleValue ) && !double.IsNaN( precision ) && precision != 0.0 )
                mappedValue = MathUtil.Round( doubleValue, precision );

            return this.Scale.Axis.Map( mappedValue, this.Scale.StartAngle, this.Scale.EndAngle );
        }

        #endregion // Map

        #region GetScale

        /// <summary>
        /// Returns the scale that contains this marker.
        /// </summary>
        /// <returns>The parent <see cref="RadialGaugeScale"/>.</returns>
        public override GaugeScale GetScale()
        {
            return this.Scale;
        }

        #endregion // GetScale
    }
}
