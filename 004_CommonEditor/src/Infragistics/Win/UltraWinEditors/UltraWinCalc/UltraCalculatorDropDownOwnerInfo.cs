using System;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
    /// Owner information for an <see cref="UltraCalculatorDropDown"/>.
    /// </summary>
    public class UltraCalculatorDropDownOwnerInfo : EditorWithTextDropDownControlOwnerBase
    {
        UltraCalculatorDropDown owner;

        /// <summary>
        /// Initializes a new <see cref="UltraCalculatorDropDownOwnerInfo"/>
        /// </summary>
        /// <param name="owner">The <see cref="UltraCalculatorDropDown"/> control that owns the editor.</param>
        public UltraCalculatorDropDownOwnerInfo( UltraCalculatorDropDown owner ) : base( owner )
        {
            this.owner = owner;
        }

		/// <summary>
		/// Retrieves the editor's current format string and IFormatProvider.
		/// </summary>
		/// <param name="ownerContext">An optional context that is associated with the element getting the format string.
		/// </param>
		/// <param name="format">When this method completes, will contain the editor's current format string or
		/// null if there isn't one.
		/// </param>
		/// <param name="provider">When this method completes, will contain the editor's current IFormatProvider or null
		/// if there isn't one.
		/// </param>
		public override void GetFormatInfo( object ownerContext, out string format, out IFormatProvider provider )
		{
			format		= null;
			provider	= null;

            if (this.owner.AutoDetectDecimalSymbol && this.owner.AutoDetectGroupSymbol)
            {
                provider = null;
            }
            else if (this.owner.DecimalSymbol == CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator && this.owner.GroupSymbol == CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator)
            {
                provider = CultureInfo.CurrentCulture;
            }
            else
            {
                provider = new CultureInfo(CultureInfo.CurrentCulture.Name);

                // If we are not autodetecting these symbols, set the retrieved format provider to the values specified by the user. This is not really the right 
                // spot to do this, but there are many places where the format string is retrieved, and we don't want to have this specific code in there in all 
                // those spots.
                if (!this.owner.AutoDetectDecimalSymbol || !this.owner.AutoDetectGroupSymbol)
                {
                    NumberFormatInfo culture = provider.GetFormat(typeof(NumberFormatInfo)) as NumberFormatInfo;

                    if (culture != null)
                    {
                        if (!this.owner.AutoDetectDecimalSymbol)
                        {
                            culture.NumberDecimalSeparator = this.owner.DecimalSymbol;
                        }

                        if (!this.owner.AutoDetectGroupSymbol)
                        {
                            culture.NumberGroupSeparator = this.owner.GroupSymbol;
                        }
                    }
                }
            }	
		}
    }
}
