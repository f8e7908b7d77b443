using System;
using Infragistics.Win;
using Infragistics.Win.AppStyling;



namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// A button UIElement (OK or Cancel) displayed in the calculator drop down host
	/// </summary>
	public class CalcDropDownHostButtonUIElement : ButtonUIElement
	{
        private CalcDropDownHostButtonType dropDownHostButtonType;

        #region Constructor
        /// <summary>
		/// Inializes a new CalcDropDownHostButtonUIElement
		/// </summary>
		/// <param name="element">UIElement to be use as the parent of this element</param>
		/// <param name="type">The kind of button this element represents</param>
		public CalcDropDownHostButtonUIElement( CalcDropDownHostUIElement element, CalcDropDownHostButtonType type ) : base( element )
		{
            this.dropDownHostButtonType = type;
		}
		#endregion Constructor


        private CalcDropDownHostUIElement CalcDropDownHostUIElement
        {
            get
            {
                return this.parentElement as CalcDropDownHostUIElement;
            }
        }
		
	
		#region InitialiazeAppearance
		
		/// <summary>
		/// Initializes the passed in AppearanceData with the settings from this element
		/// </summary>
		/// <param name="appData">Appearance Data Struct to populate</param>
		/// <param name="flags">Flags to indicate which properties need to be resolved</param>

		protected override void InitControlAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
		{
            CalcDropDownHost host = this.CalcDropDownHostUIElement.CalcDropDownHost;

            if ( dropDownHostButtonType == CalcDropDownHostButtonType.OK)
            {
                if (host.HasOkButtonAppearance)
                {
                    host.OKButtonAppearance.MergeData(ref appData, ref flags);
                }
            }  
            else if ( CalcDropDownHostButtonType.Cancel == dropDownHostButtonType)
            {
                if ( host.HasCancelButtonAppearance)
                {
                    host.CancelButtonAppearance.MergeData(ref appData, ref flags);
                }
            }    

            base.InitControlAppearance(ref appData, ref flags);
		}

        protected override void InitializeDefaultAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
        {
            if (dropDownHostButtonType == CalcDropDownHostButtonType.OK ||
                CalcDropDownHostButtonType.Cancel == dropDownHostButtonType)
            {
                this.CalcDropDownHostUIElement.CalcDropDownHost.ResolveOkCancelAppearanceDefaults(
                    ref appData, ref flags);
            }
            base.InitializeDefaultAppearance(ref appData, ref flags);
        }

        #endregion // InitialiazeAppearance

        #region UIRole

        /// <summary>
        /// Returns the UI Role associated with this element.
        /// </summary>
        public override UIRole UIRole
        {
            get 
            {
                return StyleUtils.GetRole(this.GetComponentRole(),
                    dropDownHostButtonType == CalcDropDownHostButtonType.OK
                        ? StyleUtils.Role.UltraCalculatorDropDownHostOkButton
                        : StyleUtils.Role.UltraCalculatorDropDownHostCancelButton);
            }
        }
        #endregion //UIRole


	}
}
