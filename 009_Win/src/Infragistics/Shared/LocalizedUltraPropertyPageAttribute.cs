/*
 * Supplies a property page tab caption that is looked up through SR.GetUncustomizedString, keyed
 * by the caption passed to either constructor.
 */
using System;
using Infragistics.Shared;

namespace Infragistics.Shared
{
    /// <summary>
    /// AllowMultiple lets one class carry several tabs, each with its own caption and page control
    /// type.
    /// </summary>
    [System.AttributeUsage (System.AttributeTargets.Class, AllowMultiple=true)]
	internal sealed class LocalizedUltraPropertyPageAttribute : UltraPropertyPageAttribute
    {
        public LocalizedUltraPropertyPageAttribute(string tabCaption, Type ultraPropControlType)
            : base(tabCaption, ultraPropControlType)
        {
        }

        public LocalizedUltraPropertyPageAttribute(string tabCaption, string ultraPropControlType)
            : base(tabCaption, ultraPropControlType)
        {
        }

        public override string TabCaption
        {
            get
            {
                // Nothing is cached here, so the lookup repeats on every read.
                return Infragistics.Shared.SR.GetUncustomizedString(base.TabCaption);
            }
        }
    }
}
