/*
 * A navigation bar area with the base class's solid top and bottom borders that passes each click
 * on to the owning bar's edit-mode handler.
 */
using Infragistics.Win;
using Infragistics.Win.Misc.UltraWinNavigationBar;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Area of the navigation bar that puts the control into edit mode when clicked.
    /// </summary>
    public class NavigationBarEditModeClickAreaUIElement : NavigationBarBorderedAreaUIElementBase
    {
        #region Constructor

        public NavigationBarEditModeClickAreaUIElement( UltraNavigationBarUIElement parentElement )
            : base( parentElement )
        {
        }

        #endregion // Constructor

        #region Base Class Overrides

        protected override void OnClick()
        {
            base.OnClick();

            // The bar may be null; then a click runs only the base handling.
            UltraNavigationBar navigationBar = this.NavigationBar;
            if (null != navigationBar)
                navigationBar.OnEditModeClickAreaClick();
        }

        #endregion // Base Class Overrides

        #region Internal Methods

        /// <summary>
        /// The base InitAppearance passes this role to the bar's appearance manager.
        /// </summary>
        internal override UltraNavigationBarApplicationStylingRole RoleId
        {
            get { return UltraNavigationBarApplicationStylingRole.NavigationBarEditModeClickArea; }
        }

        #endregion // Internal Methods
    }
}
