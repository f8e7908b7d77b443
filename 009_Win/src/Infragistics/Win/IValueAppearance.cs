namespace Infragistics.Win
{
    using System;

	/// <summary>
	/// Interface for exposing properties, methods and events for classes that implement the IValueAppearance interface.
	/// </summary>
	public interface IValueAppearance : ICloneable
    {
		/// <summary>
		/// Updates the AppearanceData structure with the properties set on the source appearance object that match the AppearanceProps flags passed in.
		/// </summary>
		/// <param name="appData">Reference to the Appearance data structure being updated.</param>
		/// <param name="flags">Reference to the AppearancePropFlags passed in called that indicate which values are requested.</param>
		/// <param name="context">The IConditionContextProvider that contains the context to reference for conditional values.</param>
		/// <param name="dataValue">The data value.</param>
		void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, object dataValue, IConditionContextProvider context);

		/// <summary>
		/// Event fired when a property in the object changes.
		/// </summary>
		event EventHandler	PropertyChanged;

    }
}
