using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    #region GalleryToolFilterListMenuControlUIElement

    /// <summary>
    /// The user interface element class for the <see cref="GalleryToolFilterListMenuControl"/>.
    /// </summary>
    public class GalleryToolFilterListMenuControlUIElement : PopupMenuControlUIElement
    {
        #region Constructor

        internal GalleryToolFilterListMenuControlUIElement(GalleryToolFilterListMenuControl popupControl)
            : base(popupControl)
        {
        }

        #endregion Constructor

        #region Base Class Overrides

        #region ChildElementArrayCapacity

        /// <summary>
        /// The maximum number of child elements allowed before the child element collection should be considered large. For example, ribbons
        /// can easily have several thousand child elements in the ribbon group and ribbon tab item collections. The <see cref="UIElementsCollection"/>
        /// uses this value to determine when to switch to a dictionary.
        /// </summary>
        /// <remarks>
        /// <p class="body">Resetting the UIElement.ChildElements property will also reset this value.</p>
        /// </remarks>
        protected override int ChildElementArrayCapacity
        {
            get { return this.GalleryTool.GroupFilters.Count; }
        }

        #endregion ChildElementArrayCapacity

        #endregion Base Class Overrides

        #region Properties

        #region Private/Internal Properties

        private PopupGalleryTool GalleryTool
        {
            get { return ((GalleryToolFilterListMenuControl)base.PopupControl).GalleryTool; }
        }

        #endregion Private/Internal Properties

        #endregion Properties
    }

    #endregion GalleryToolFilterListMenuControlUIElement
}
