/*
 * Provides the styling role for a single editor control, identified by the ComponentType it was
 * constructed with. It reports the related role names and caches them on first request. When the
 * style changes, it runs the base handling and then notifies the control through
 * OnAppStyleChanged, chosen by the control's runtime type.
 */
namespace Infragistics.Win.UltraWinEditors
{

    #region WinEditorsControlRole Class

    /// <summary>
    /// The UIRole class for all WinEditors controls.
    /// </summary>
    public class WinEditorsControlRole : Infragistics.Win.AppStyling.UltraControlRole
    {
        #region Private Members

        /// <summary>
        /// Set once in the constructor and read back through ComponentType.
        /// </summary>
        private StyleUtils.ComponentType componentType;

        /// <summary>
        /// Filled lazily by GetRoleNames. It stays null until that method first runs.
        /// </summary>
        private string[] cachedRoleNames;

        #endregion // Private Members

        #region Constructor

        /// <summary>
        /// The base role name comes from StyleUtils.GetComponentName, the same source the
        /// assembly-level component definitions use, so the two names match.
        /// </summary>
        internal WinEditorsControlRole(Infragistics.Win.UltraControlBase ultraCtrl, StyleUtils.ComponentType componentType)
            : base(ultraCtrl, StyleUtils.GetComponentName(componentType))
        {
            this.componentType = componentType;

            this.PropertiesCacheCount = 7;
        }

        #endregion // Constructor

        #region ComponentType

        internal StyleUtils.ComponentType ComponentType
        {
            get { return this.componentType; }
        }

        #endregion // ComponentType

        #region Base Class Overrides

        #region GetRoleNames

        // Override to retrieve relates roles
        //
        /// <summary>
        /// Returns the array of role names related to this role/component
        /// </summary>
        protected override string[] GetRoleNames()
        {
            // GetSortedRoleNamesForCaching takes no component type, so every instance gets the
            // same list. It is fetched once per instance, and later calls return that same array.
            if (this.cachedRoleNames == null)
            {
                this.cachedRoleNames = StyleUtils.GetSortedRoleNamesForCaching();
            }

            return this.cachedRoleNames;
        }
        #endregion // GetRoleNames

        #region OnStyleChanged

        /// <summary>
        /// Raised by UIRole.Component_Invalidated when the StyleInfo is invalidated for some reason. 
        /// Resets the cached resolved appearance properties.
        /// </summary>
        protected override void OnStyleChanged()
        {
            // The base handling runs first, so cached resolved values are reset before any control
            // is asked to react.
            base.OnStyleChanged();

            // Each type check below is independent of the others. A component that matches none of
            // them gets only the base handling.
            Infragistics.Win.UltraWinEditors.UltraCheckEditor checkEditor = this.Component as Infragistics.Win.UltraWinEditors.UltraCheckEditor;

            if (checkEditor != null)
                checkEditor.OnAppStyleChanged();

            TextEditorControlBase txtEditor = this.Component as TextEditorControlBase;

            if (txtEditor != null)
                txtEditor.OnAppStyleChanged();

            Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtEditor = this.Component as Infragistics.Win.UltraWinEditors.UltraDateTimeEditor;

            if (dtEditor != null)
                dtEditor.OnAppStyleChanged();

            Infragistics.Win.UltraWinEditors.UltraNumericEditorBase dEditor = this.Component as Infragistics.Win.UltraWinEditors.UltraNumericEditorBase;

            if (dEditor != null)
                dEditor.OnAppStyleChanged();

            Infragistics.Win.UltraWinEditors.UltraOptionSet ufoEditor = this.Component as Infragistics.Win.UltraWinEditors.UltraOptionSet;

            if (ufoEditor != null)
                ufoEditor.OnAppStyleChanged();

            Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculator calc = this.Component as Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculator;

            if (calc != null)
                calc.OnAppStyleChanged();

            // UltraTrackBar is the last notification; nothing runs after it.
            UltraTrackBar ultraTrackBar = this.Component as UltraTrackBar;

            if (ultraTrackBar != null)
                ultraTrackBar.OnAppStyleChanged();
        }

        #endregion // OnStyleChanged

        #endregion // Base Class Overrides
    }

    #endregion // WinEditorsControlRole Class
}
