namespace Infragistics.Shared
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// Specifies the category in which to group a property or event.
	/// </summary>
    [AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		/// <summary>
		/// Initializes a new instance of the LocalizedCategoryAttribute class.
		/// </summary>
		/// <param name="category">The name of the category that the property or event belongs to.</param>
		public LocalizedCategoryAttribute( string category ) : base( category )
		{
		}

		/// <summary>
		/// Retrieves the localized string corresponding to the specified key.
		/// </summary>
		/// <param name="value">Key of the localized string.</param>
		/// <returns>Localized string corresponding to the specified key.</returns>
		/// <seealso cref="GetLocalizedString(String)"/>
		protected override string GetLocalizedString( string value )
		{
            return SR.GetUncustomizedString(null, value);
		}
	}
}
