using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// The LocalizedCategoryAttribute class. This class is the same as the LocalizableCategoryAttribute except the string returned for the Category
	/// is localized.
	/// </summary>
	[AttributeUsageAttribute(AttributeTargets.All)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
    {
		/// <summary>
		/// Constructs a new instance of the LocalizedCategoryAttribute
		/// </summary>
		/// <param name="category">The category of the item.</param>
        public LocalizedCategoryAttribute(string category)
        : base(category)
        {
        }

		/// <summary>
		/// Accesses the Category via its base class
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
        protected override string GetLocalizedString(string value)
        {
            return SR.GetUncustomizedString( null, value);
        }
    }
}
