using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Use to specifiy a marker that appears on a scale.
	/// </summary>
	public abstract class LinearGaugeMarker : GaugeMarker, IHaveAxis
	{
		private LinearGaugeScale	_Scale;

		/// <summary>
		/// Initializes a new instance of the <see cref="LinearGaugeMarker"/> class with the specified gauge component.
		/// </summary>
		/// <param name="gaugeComponent">An ultragauge.</param>
		protected LinearGaugeMarker( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		/// <summary>
		/// Returns the associated <see cref="LinearGaugeScale"/>.
		/// </summary>
		[
		Browsable( false )
		]
		public virtual LinearGaugeScale Scale
		{
			get
			{
				return _Scale;
			}
		}

		internal void SetScale( LinearGaugeScale scale )
		{
			_Scale = scale;
		}

		#region IHaveAxis ---------------------------------------------

		Axis IHaveAxis.GetAxis()
		{
			if ( this.Scale != null )
				return this.Scale.Axis;
			return null;
		}
			
		#endregion //IHaveAxis

		/// <summary>
		/// Applies the map function to the gauge's axis.
		/// </summary>
		/// <param name="value">The value to map.</param>
		/// <returns>A double indicating the logical unit associated with the value.</returns>
        public virtual double Map (object value)
        {
            LinearGaugeScale scale = this.Scale;
            if (scale == null)
                return double.NaN;

            object target;

            if (this.Response.Enabled)
                target = this.Response.GetCurrentValue();
            else
                target = value;

            double d = MathUtil.GetDouble(target);
            double prec = MathUtil.GetDouble(this.Precision);
            if (!double.IsNaN(d) && !double.IsNaN(prec) && prec != 0)
                target = MathUtil.Round(d, prec);

            return scale.Map (target);
        }

		/// <summary>
		/// Returns the scale.
		/// </summary>
		/// <returns>Returns the scale.</returns>
		public override GaugeScale GetScale()
		{
			return this.Scale;
		}
	}
}
