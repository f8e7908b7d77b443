using System;
using System.Text;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;
using Infragistics.Win.UltraMessageBox;

namespace Infragistics.Win.UltraWinToolbars.Design
{
    /// <summary>
    /// Used to convert toolbars from office 2003 to office 2007
    /// </summary>
    public class Office2007UICompatibilityButtonUIElement : ToolbarsDesignerButtonUIElement
    {
        #region Constructor

		/// <summary>
		/// Class constructor
		/// </summary>
        public Office2007UICompatibilityButtonUIElement(UIElement parent) : base(parent) { }

        #endregion Constructor

        #region Base Class Overrides

        #region ButtonClick

        /// <summary>
        /// Called when the associated button has been clicked.
        /// </summary>
        /// <returns>True to indicate that the owning element
        /// should not be passed any further mouse events.</returns>
        protected override bool ButtonClick()
        {
            UltraToolbarsManager manager = this.ControlElement.UltraControl as UltraToolbarsManager;

            if (manager != null)
            {
                try
                {
                    manager.Office2007UICompatibility = !manager.Office2007UICompatibility; 
                }
                catch(Exception e)
                {
					UltraMessageBoxManager.Show(e.Message, SR.GetString("ErrorMessageCaption"));
                }
            }

            return true;
        }
        #endregion ButtonClick 

        #endregion Base Class Overrides 
    }
}
