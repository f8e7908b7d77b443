using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Specific implementation of the UltraControlRole.
	/// </summary>
    public class MiscControlRole : UltraControlRole
    {
        private StyleUtils.ComponentType componentType;

        private string[] cachedRoleNames;

        /// <summary>
        /// Creates a new role for the specified control.
        /// </summary>
        /// <param name="ultraCtrl"></param>
        /// <param name="componentType"></param>
        internal MiscControlRole(UltraControlBase ultraCtrl, StyleUtils.ComponentType componentType)
            : base(ultraCtrl, StyleUtils.GetComponentName(componentType))
        {
            this.componentType = componentType;
            this.PropertiesCacheCount = 24;
        }

        internal StyleUtils.ComponentType ComponentType
        {
            get { return this.componentType; }
        }

        /// <summary>
        /// Gets the list of AppStyle roles for the Objects.
        /// </summary>
        protected override string[] GetRoleNames()
        {
            if (this.cachedRoleNames == null)
                this.cachedRoleNames = StyleUtils.GetSortedRoleNamesForCaching();
            return this.cachedRoleNames;
        }

        /// <summary>
        /// Called when the style for this object has changed.
        /// </summary>
        protected override void OnStyleChanged()
        {
            base.OnStyleChanged();

			// resync the control as if the style changed.
			UltraControlBase ultraCB = this.Component as UltraControlBase;
			if (ultraCB == null)
				return;


			UltraGroupBox groupBox = ultraCB as UltraGroupBox;
			if ( null != groupBox )
			{
				groupBox.OnAppStyleChanged();
				return;
			}

			ControlBase controlBase = ultraCB as ControlBase;
			if ( null != controlBase )
			{
				controlBase.OnAppStyleChanged();
				return;
			}

			Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel fll = ultraCB as Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel;
			if ( null != fll )
			{
				fll.OnAppStyleChanged( );
				return;
			}

			Printing.UltraPrintPreviewControlBase ppc = ultraCB as Printing.UltraPrintPreviewControlBase;
			if ( null != ppc )
			{
				ppc.OnAppStyleChanged( );
				return;
			}
		}
	}
}
