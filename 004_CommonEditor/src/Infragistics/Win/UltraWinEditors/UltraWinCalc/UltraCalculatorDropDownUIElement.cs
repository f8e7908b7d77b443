using System.Security;
using System.Security.Permissions;

using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
    /// Encapsulates a UIElement for an <see cref="UltraCalculatorDropDown"/>.
    /// </summary>
    public class UltraCalculatorDropDownUIElement : Infragistics.Win.UltraWinEditors.EditorWithTextDropDownControlUIElementBase
    {
        /// <summary>
        /// Initializes a new <see cref="UltraCalculatorDropDownUIElement"/>
        /// </summary>
        /// <param name="control">The <see cref="UltraCalculatorDropDown"/> control associated with this element.</param>
        public UltraCalculatorDropDownUIElement(UltraCalculatorDropDown control)
            : base(control)
        {
        }
    }
}
