using System;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win
{
    #region ThemedProgress Class

    /// <summary>
    /// Represents themed PROGRESS.
    /// </summary>
    public class ThemedProgress : ThemeItemBase
    {
        #region Constructor
        internal ThemedProgress() : base("PROGRESS") { }
        #endregion //Constructor

        #region DrawProgressBar

        /// <summary>
        /// Returns false if themes are not supported or the item does not have any part in the theme
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This method will return false if XPThemes.AreThemesSupported returns false or the 
        /// theme does not define parts for this item.
        /// </para>
        /// </remarks>
        /// <param name="orientation"></param>
        /// <param name="drawParams"></param>
        /// <param name="rect"></param>
        /// <param name="clipRect"></param>
        /// <param name="percent"></param>
        public bool DrawProgressBar(Orientation orientation, ref UIElementDrawParams drawParams,
            Rectangle rect, Rectangle clipRect, int percent)
        {
            int iPartBkgnd;
            int iPartFill;

            if (orientation == Orientation.Horizontal)
            {
                iPartBkgnd = 1; // PP_BAR
                iPartFill = 3; // PP_CHUNK
            }
            else // Vertical
            {
                iPartBkgnd = 2; // PP_BARVERT
                iPartFill = 4; // PP_CHUNKVERT
            }

            int stateId = 0;

            // Init the background.
            if (!this.DrawThemeBackground(ref drawParams, iPartBkgnd, stateId, rect, clipRect))
                return false;

            // Chunk width/height ain't what it should be for various reasons so we get the content
            // rect and use it to determine the chunk width/height. Don't take the borders into
            // account.
            Rectangle rectFull = this.GetThemeBackgroundContentRect(ref drawParams, iPartBkgnd, stateId,
                rect, false);

            // Force percent between 0 and 100.
            int nPercentUsed = Math.Min(100, Math.Max(percent, 0));

            if (orientation == Orientation.Horizontal)
                rectFull.Width = (int)((float)rectFull.Width * ((float)nPercentUsed / (float)100));
            else
            {
                Rectangle rectChunkFull = rectFull;

                int iHeightUsed = (int)((float)rectFull.Height * ((float)nPercentUsed / (float)100));

                // Shift rect.Top to change height at the top.
                rectFull.Y = rectFull.Bottom - iHeightUsed;
                rectFull.Height = iHeightUsed;

                // Shift bounding region to adjust for height. We need to clip this first before
                // drawing so all that's drawn is visible.
                clipRect.Intersect(rectFull);

                // rect is the bkgnd rect so we need to go back to the original chunk rect.
                rectFull = rectChunkFull;
            }

            this.DrawThemeBackground(ref drawParams, iPartFill, stateId, rectFull, clipRect);

            return true;
        }

        /// <summary>
        /// Draws the border of a progress bar.
        /// </summary>
        /// <param name="orientation"></param>
        /// <param name="drawParams"></param>
        /// <param name="rect"></param>
        /// <param name="clipRect"></param>
        public bool DrawProgressBarBorder(Orientation orientation, ref UIElementDrawParams drawParams,
            Rectangle rect, Rectangle clipRect)
        {
            int nPart = orientation == Orientation.Horizontal ?
                1 /* PP_BAR */ : 2 /* PP_BARVERT */;
            int nState = 0;
            return this.DrawThemeBackground(ref drawParams, nPart, nState, rect, clipRect);
        }

        /// <summary>
        /// Draws the fill of a progress bar. Returns false if VisualStyleRenderer.IsSupported is false. 
        /// </summary>
        /// <param name="orientation"></param>
        /// <param name="drawParams"></param>
        /// <param name="rect"></param>
        /// <param name="clipRect"></param>
        /// <param name="percent"></param>
        /// <param name="adjustRect"></param>
        public bool DrawProgressBarFill(
			Orientation orientation, 
			ref UIElementDrawParams drawParams, 
			Rectangle rect,
			Rectangle clipRect, 
			int percent,
			bool adjustRect)
        {
            int nPartId;    // the overall bar part id
            int nFillPartId;

            if (orientation == Orientation.Horizontal)
            {
                nPartId = 1; // PP_BAR
                nFillPartId = 3; // PP_CHUNK
            }
            else
            {
                nPartId = 2; // PP_BARVERT
                nFillPartId = 4; // PP_CHUNKVERT
            }

            int nStateId = 0;

            if (!XPThemes.ThemesSupported)
                return false;

            // Chunk width/height ain't what it should be for various reasons so we get the content
            // rect and use it to determine the chunk width/height. Don't take the borders into
            // account.
            Rectangle rectFull = adjustRect
				? this.GetThemeBackgroundContentRect(ref drawParams, nPartId, nStateId,
					rect, false)
				: rect;

            // Force percent between 0 and 100.
            int nPercentUsed = Math.Min(100, Math.Max(percent, 0));

            if (orientation == Orientation.Horizontal)
                rectFull.Width = (int)((float)rectFull.Width * ((float)nPercentUsed / (float)100));
            else
            {
                Rectangle rectChunkFull = rectFull;

                int iHeightUsed = (int)((float)rectFull.Height * ((float)nPercentUsed / (float)100));

                // Shift rect.Top to change height at the top.
                rectFull.Y = rectFull.Bottom - iHeightUsed;
                rectFull.Height = iHeightUsed;

                // Shift bounding region to adjust for height. We need to clip this first before
                // drawing so all that's drawn is visible.
                clipRect.Intersect(rectFull);

                // rect is the bkgnd rect so we need to go back to the original chunk rect.
                rectFull = rectChunkFull;
            }

            return this.DrawThemeBackground(ref drawParams, nFillPartId, nStateId, rectFull, clipRect);
        }

        #endregion //DrawProgressBar
    }

    #endregion // ThemedProgress Class
}
