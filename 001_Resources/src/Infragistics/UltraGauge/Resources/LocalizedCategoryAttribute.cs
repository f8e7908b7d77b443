namespace Infragistics.UltraGauge.Resources
{
	using System;
	using System.ComponentModel;
	
	/// <summary>
	/// Specialization of <see cref="CategoryAttribute"/> that provides for localized categories.
	/// </summary>
	[ AttributeUsage ( AttributeTargets.All ) ]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="LocalizedCategoryAttribute"/> class.
		/// </summary>
		/// <param name="category">The required category.</param>
		public LocalizedCategoryAttribute ( string category )
			: base ( category )
		{
		}

		/// <summary>
		/// Retrieves the localized string.
		/// </summary>
		/// <param name="value">The string value.</param>
		/// <returns>The localized string.</returns>
		protected override string GetLocalizedString ( string value )
		{
            return SR.GetString(value);
		}
	}
}
