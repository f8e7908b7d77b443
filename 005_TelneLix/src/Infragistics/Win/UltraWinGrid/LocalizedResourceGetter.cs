using System;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Holds the key of a string resource and gives the localized string each time it is read, so that
	/// cached display texts (such as the filter operator names) follow customized strings.
	/// </summary>
	internal class LocalizedResourceGetter
	{
		#region Member Variables

		private string resourceKey;

		#endregion // Member Variables

		#region Constructor

		internal LocalizedResourceGetter( string resourceKey )
		{
			this.resourceKey = resourceKey;
		}

		#endregion // Constructor

		#region ToString

		/// <summary>
		/// Returns the localized string of the resource key.
		/// </summary>
		public override string ToString()
		{
			return SR.GetString( this.resourceKey );
		}

		#endregion // ToString
	}
}
