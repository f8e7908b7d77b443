/*
 * Supplies a category attribute, usable on any program element, whose shown category text is
 * looked up from the key passed to the constructor.
 */
using System;
using System.ComponentModel;
using Infragistics.Shared;


namespace Infragistics.Shared
{
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class LocalizedCategoryAttribute : CategoryAttribute
    {
        /// <summary>Resource key of the Appearance category.</summary>
        internal const string LC_Appearance = "LC_Appearance";

        /// <summary>Resource key of the Behavior category.</summary>
        internal const string LC_Behavior = "LC_Behavior";

        public LocalizedCategoryAttribute (string category)
            : base(category)
        {
        }

        /// <summary>
        /// CategoryAttribute calls this on the first read of Category; a null result leaves the key
        /// itself as the category text.
        /// </summary>
        protected override string GetLocalizedString (string value)
        {
            return SR.GetUncustomizedString(value);
        }
    }
}
