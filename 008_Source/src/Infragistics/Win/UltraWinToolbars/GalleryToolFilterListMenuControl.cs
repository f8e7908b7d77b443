/*
 * Hosts the filter-list menu for a GalleryToolFilterListMenuAgent, which creates it in
 * GetPopupControl. It creates its main UI element lazily on the first request and returns that
 * same element on later calls.
 */
#region Using directives


using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    #region GalleryToolFilterListMenuControl

    internal sealed class GalleryToolFilterListMenuControl : PopupControlBase
    {
        #region Member Variables

        private GalleryToolFilterListMenuControlUIElement mainElement;

        #endregion // Member Variables

        #region Constructor

        internal GalleryToolFilterListMenuControl(GalleryToolFilterListMenuAgent agent)
            : base(agent)
        {
        }

        #endregion // Constructor

        #region Base Class Overrides

        #region GetControlUIElement

        protected internal override ControlUIElementBase GetControlUIElement()
        {
            // Created only on the first call; every later call returns the same element.
            if (this.mainElement == null)
                this.mainElement = new GalleryToolFilterListMenuControlUIElement(this);

            return this.mainElement;
        }

        #endregion // GetControlUIElement

        #endregion // Base Class Overrides

        #region Properties

        internal PopupGalleryTool GalleryTool
        {
            get
            {
                // The cast succeeds only while MenuAgent is a GalleryToolFilterListMenuAgent, like
                // the one the constructor takes.
                return ((GalleryToolFilterListMenuAgent)this.MenuAgent).GalleryTool;
            }
        }

        #endregion // Properties
    }

    #endregion // GalleryToolFilterListMenuControl
}
