using System;
using System.ComponentModel;
using Infragistics.Shared;


namespace Infragistics.Shared
{
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class LocalizedCategoryAttribute : CategoryAttribute
    {
        public LocalizedCategoryAttribute (string category)
            : base(category)
        {
        }

        protected override string GetLocalizedString (string value)
        {
            return SR.GetUncustomizedString(value);
        }
    }
}
