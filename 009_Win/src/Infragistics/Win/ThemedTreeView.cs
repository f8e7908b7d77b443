using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    #region ThemedTreeView Class
    /// <summary>
    /// A class which represents themed TREEVIEW and its methods for drawing its various parts.
    /// </summary>
    public class ThemedTreeView : ThemeItemBase
    {
        internal ThemedTreeView() : base("TREEVIEW") { }

        /// <summary>
        /// An indicator that is displayed next to tree view parent nodes allowing users to expand or collapse them.
        /// </summary>
        /// <param name="open"></param>
        /// <param name="drawParams"></param>
        /// <param name="rect"></param>
        /// <param name="clipRect"></param>
        public bool DrawExpansionIndicator(bool open, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
        {
            // TVP_GLYPH
            int partId = 2;

            int stateId = open ? 2 /* GLPS_OPENED */ : 1 /* GLPS_CLOSED */;

            return this.DrawThemeBackground(ref drawParams, partId, stateId, rect, clipRect);
        }

        /// <summary>
        /// The TreeView itself
        /// </summary>
        /// <param name="borderOnly"></param>
        /// <param name="drawParams"></param>
        /// <param name="rect"></param>
        /// <param name="clipRect"></param>
        public bool DrawBackground(bool borderOnly, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
        {
            int partId = 1; // TVP_TREEITEM
            return this.DrawThemeBackground(ref drawParams, partId, 0, rect, clipRect, borderOnly);
        }

        /// <summary>
        /// Returns the color of the border. If Visual Styles are not supported, the default value is
        /// returned.
        /// </summary>
        public Color BorderColor
        {
            get
            {
                if (!XPThemes.IsThemeActive)
                    return SystemColors.WindowFrame;

                return this.GetThemeColor(1, 0, ThemeColorProperty.BORDERCOLOR);
            }
        }

        /// <summary>
        /// Returns the color of the background. If Visual Styles are not supported, the default value is
        /// returned.
        /// </summary>
        public Color BackColor
        {
            get
            {
                if (!XPThemes.IsThemeActive)
                    return SystemColors.Window;

                return this.GetThemeColor(1, 0, ThemeColorProperty.FILLCOLOR);
            }
        }
    }
    #endregion // ThemedTreeView Class
}
