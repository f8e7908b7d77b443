using System;



using Infragistics.Shared;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Contains information about marker events.
	/// </summary>
    public class MarkerEventArgs : EventArgs
	{
		#region Member Variables

		private GaugeMarker _Marker;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Creates a new MarkerEventArgs instance.
		/// </summary>
		/// <param name="marker">The affected marker.</param>
		public MarkerEventArgs( GaugeMarker marker )
		{
			this._Marker = marker;
		}

		#endregion Constructor

		#region Public Properties

		#region Marker

		/// <summary>
		/// Gets the affected marker.
		/// </summary>
		public virtual GaugeMarker Marker
		{
			get
			{
				return this._Marker;
			}
		}

		#endregion Marker

		#endregion Public Properties
	}
}
