using System.ComponentModel.Design.Serialization;
using System.Security.Permissions;

namespace Infragistics.Win
{
	#region IPopupItemProvider

	/// <summary>
	/// Implemented by classes that can provide an instance of a <see cref="IPopupItem"/> to other classes.
	/// </summary>	
	public interface IPopupItemProvider
	{
		/// <summary>
		/// Returns an object that implements the <see cref="IPopupItem"/> interface.
		/// </summary>
		/// <param name="key">A key identifying the object to return. This should not be
		/// null or an empty string value.</param>
		/// <returns>An instance of an object that implements the <see cref="IPopupItem"/> interface.</returns>
		IPopupItem GetPopupItem( string key );

		/// <summary>
		/// Returns a array of strings containing the popup item keys.
		/// </summary>
		string[] GetPopupList();

		/// <summary>
		/// Called by the <see cref="UltraColorPicker"/> designer to determine if 
		/// a specific popup item key is valid. If not, it should return the 
		/// closest valid key. If the return value is null or and empty
		/// string the the designer will raise a TypeConversionException.
		/// </summary>
		/// <param name="key">The popup item key value to verify.</param>
		/// <returns>null or an empty string if the key isn't valid, else the <b>key</b> parameter if
		/// it is valid, or the closest valid matching key.</returns>
		string VerifyPopupItemKey( string key );
	}
	#endregion // IPopupItemProvider
}
