using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridDisplayLayout Class

	/// <summary>
	/// The DisplayLayout object is the object that contains all of the formatting information for the primary grid display.
	/// </summary>
	[System.Serializable()]
	[TypeConverter(typeof(UltraGridLayout.DisplayLayoutTypeConverter))]
	public class UltraGridDisplayLayout : UltraGridLayout
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public UltraGridDisplayLayout() : base()
		{}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected UltraGridDisplayLayout(SerializationInfo info, StreamingContext context) : base(info, context)
		{}

		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return string.Empty;
		}
	}

	#endregion // UltraGridDisplayLayout Class
}
