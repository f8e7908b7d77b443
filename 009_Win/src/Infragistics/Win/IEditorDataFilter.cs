using System;
using System.ComponentModel;


namespace Infragistics.Win
{
	#region IEditorDataFilter Interface

	/// <summary>
	/// Provides a way to control how data is displayed in and parsed from the editor a.k.a display filtering.
	/// </summary>
	/// <seealso cref="IEditorDataFilter"/>
	public interface IEditorDataFilter
	{
		/// <summary>
		/// Converts the underlying value to a string for displaying in the Editor and also parses 
		/// the string entered in the Editor to the underlying value representation in the data source.
		/// </summary>
		/// <param name="conversionArgs">Conversion arguments.</param>
		/// <returns>Returns the result of the conversion.</returns>
		object Convert( EditorDataFilterConvertArgs conversionArgs );
	}

	#endregion // IEditorDataFilter Interface
}
