/*
 * Supplies a component description that is looked up through SR.GetUncustomizedString on first
 * read, keyed by the text passed to the constructor.
 */
using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Shared
{
    [AttributeUsage(AttributeTargets.All)]

    internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private bool loaded;

        public LocalizedDescriptionAttribute(string description)
            : base(description)
        {
        }

        public override string Description
        {	
            get
            {
                if (!this.loaded)
                {
                    // The flag is set before the lookup, so the lookup runs at most once per
                    // instance; if it throws, later reads return the unconverted key. The result
                    // overwrites DescriptionValue, so base.Description then returns it.
                    this.loaded = true;
                    DescriptionValue = Infragistics.Shared.SR.GetUncustomizedString(
                        base.Description );
                }
                return base.Description;
            }
        }
    }
}
