using System;



using Infragistics.Shared;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Contains information about range events.
	/// </summary>
    public class RangeEventArgs : EventArgs
	{
		#region Member Variables

		private GaugeMarker _Marker;
		private GaugeRange _Range;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Creates a new RangeEventArgs instance.
		/// </summary>
		/// <param name="range">The affected range.</param>
		/// <param name="marker">The marker for this range, if applicable.</param>
		public RangeEventArgs( GaugeRange range, GaugeMarker marker )
		{
			this._Range = range;
			this._Marker = marker;
		}

		#endregion Constructor

		#region Public Properties

		#region Marker
		/// <summary>
		/// Gets the marker for this range, if applicable. Null otherwise.
		/// </summary>
		public virtual GaugeMarker Marker
		{
			get
			{
				return this._Marker;
			}
		}

		#endregion Marker

		#region Range

		/// <summary>
		/// Gets the affected range.
		/// </summary>
		public virtual GaugeRange Range
		{
			get
			{
				return this._Range;
			}
		}

		#endregion Range

		#endregion Public Properties

	}

}
