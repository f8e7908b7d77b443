using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc.UltraWinNavigationBar;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Base class for navigation bar areas drawn with top and bottom borders.
    /// </summary>
    public abstract class NavigationBarBorderedAreaUIElementBase : NavigationBarUIElementBase
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public NavigationBarBorderedAreaUIElementBase( UltraNavigationBarUIElement parentElement )
            : base( parentElement )
        {
        }

        #endregion // Constructor

        #region Base Class Overrides

        #region BorderSides

        /// <summary>
        /// Overridden. Returns border sides.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get { return Border3DSide.Top | Border3DSide.Bottom; }
        }

        #endregion // BorderSides

        #region BorderStyle

        /// <summary>
        /// Overridden. Returns the border style.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.Solid; }
        }

        #endregion // BorderStyle

        #region InitAppearance

        /// <summary>
        /// Initializes the appearance data for this element.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraNavigationBar navigationBar = this.NavigationBar;
            if (null != navigationBar)
                navigationBar.AppearanceManager.ResolveBorderedAreaElementAppearance(this.RoleId, ref appearance, ref requestedProps);
        }

        #endregion // InitAppearance

        #endregion // Base Class Overrides
    }
}
