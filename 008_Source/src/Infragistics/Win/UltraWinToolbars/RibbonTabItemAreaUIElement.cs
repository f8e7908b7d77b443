/*
 * Supplies the UI element for a ribbon's tab area, built on the shared tab group element and
 * driven by the ribbon's tab manager. It replaces the standard tab row with a ribbon tab row and
 * finds its app-styling role through the ribbon's toolbars manager.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
	/// UIElement for a tab group.
	/// </summary>
    public class RibbonTabItemAreaUIElement : TabGroupUIElement
    {
        #region Private vars

        /// <summary>
        /// Set once in the constructor; read by Ribbon and UIRole.
        /// </summary>
        private Ribbon ribbon;

        #endregion //Private Members	

        #region Constructor

        /// <summary>
        /// ribbon must not be null, because its TabManager is read in the base call before the body
        /// runs.
        /// </summary>
        internal RibbonTabItemAreaUIElement( UIElement parent, Ribbon ribbon )
			: base( parent, ribbon.TabManager )
		{
            this.ribbon = ribbon;
		}

		#endregion // Constructor

		#region Base Class Overrides

		#region CreateTabRowUIElement

		protected override UltraWinTabs.TabRowUIElement CreateTabRowUIElement()
		{
            // Passes this element as the row's parent.
            return new RibbonTabRowUIElement(this);
		}

		#endregion // CreateTabRowUIElement

        #region Ribbon

        public Ribbon Ribbon
        {
            get
            {
                return ribbon;
            }
        }

        #endregion Ribbon

        #region UIRole
		/// <summary>
		/// Returns the UIRole associated with the element
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraToolbarsManager mgr = this.ribbon.ToolbarsManager;
				// Yields null when the ribbon has no toolbars manager, so no role is resolved.
				return null != mgr ? StyleUtils.GetRole( mgr, StyleUtils.Role.RibbonTabItemArea ) : null;
			}
		}
		#endregion //UIRole

		#endregion // Base Class Overrides
    }
}
