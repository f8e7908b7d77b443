#region Using directives

using System;

using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;

using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    #region GalleryToolFilterMenuItemUIElement

    /// <summary>
    /// User interface element for the <see cref="GalleryToolFilterMenuItem"/>
    /// </summary>
    public class GalleryToolFilterMenuItemUIElement : PopupMenuItemUIElement
    {
        internal GalleryToolFilterMenuItemUIElement(UIElement parent, GalleryToolFilterMenuItem menuItem)
            : base(parent, menuItem)
        {
            this.PrimaryContext = menuItem;
        }

        #region Base Class Overrides

        #region GetContext

        /// <summary>
        /// Overridden. Returns the context instance of the specified type from this element.
        /// </summary>
        /// <param name="type">Required context type. It does a type based search.</param>
        /// <param name="checkParentElementContexts">If true then determines if the Parent element's 
        /// contexts should be checked and the matching one should be returned, if any.</param>
        /// <returns>Matching context object, if any.</returns>
        public override object GetContext(Type type, bool checkParentElementContexts)
        {
            if (null != type)
            {
                if (type == typeof(GalleryToolItemGroupFilter) ||
                    type.IsSubclassOf(typeof(GalleryToolItemGroupFilter)))
                {
                    return this.Filter;
                }
            }

            return base.GetContext(type, checkParentElementContexts);
        }
        #endregion // GetContext

        #region OnAfterDraw

        // Display a checkerboard indication when the item is being customized.
        // 
        /// <summary>
        /// Called after the UI for the element has been drawn.
        /// </summary>
        protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
        {
            UltraToolbarsManager manager = this.ToolbarsManager;

            if ((null != manager) && manager.Customizing &&
                manager.CustomizeDialog != null &&
                manager.CustomizeDialog.SelectedObject == this.Filter)
            {
                using ( Pen checkerboardPen = Utilities.CreatePen( SystemColors.ControlText, 2 ) )
                    drawParams.Graphics.DrawRectangle(checkerboardPen, Rectangle.Inflate(this.Rect, -1, -1));
            }

            base.OnAfterDraw(ref drawParams);
        }
        #endregion // OnAfterDraw

        #endregion // Base Class Overrides

        #region Properties

        /// <summary>
        /// Returns the filter represented by this element.
        /// </summary>
        public GalleryToolItemGroupFilter Filter
        {
            get
            {
                return this.PrimaryContext is GalleryToolFilterMenuItem ? ((GalleryToolFilterMenuItem)this.PrimaryContext).Filter : null;
            }
        }

        #endregion // Properties
    }

    #endregion // GalleryToolFilterMenuItemUIElement
}
