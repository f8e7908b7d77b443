/*
 * Draws vertical separator lines over a ribbon's tab row in the Scenic style to mark where
 * contextual tab groups sit. After the base tab row is painted, it looks up the owning Ribbon and
 * scans the visible contextual tab groups in order. It draws a line just left of each group's
 * first visible tab, then a single line just right of the last visible tab found across all
 * groups.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Element that represents the <see cref="Ribbon.TabRow"/>.
    /// </summary>
    public class RibbonTabRowUIElement : TabRowUIElement
    {
        /// <summary>
        /// Initializes a new <see cref="RibbonTabRowUIElement"/>.
        /// </summary>
        /// <param name="parent"></param>
        public RibbonTabRowUIElement(UIElement parent) : base(parent) { }
 
		#region DrawForeground

		/// <summary>
		/// Draws the foreground of this element.
		/// </summary>
		/// <param name="drawParams">Supplies the <see cref="UIElementDrawParams"/>.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            // The base tab row is painted first so the separator lines land on top of it.
            base.DrawForeground(ref drawParams);

            // With no Ribbon in the element's context, or a style other than Scenic, only the base
            // drawing happens.
            Ribbon r = (Ribbon)this.GetContext(typeof(Ribbon));

            if (r != null && r.Style == RibbonStyle.Scenic)
            {
                Pen pen = drawParams.GetPen(DrawCache.PenType.Solid, ScenicRibbonColorTable.Colors.TabBorderColor);

                Rectangle rect = this.Rect;
                // Lines run from the row's top to 75% of its height; for Top 10 and Height 40,
                // this gives 10 + 30 = 40, and any fraction is truncated by the int cast.
                int contextualToolTop = (int)(rect.Top + (rect.Height * .75));

                // This is kept across every group, so after the loop it holds the last visible tab
                // of the last group that had one.
                RibbonTab lastRibbonTab = null;
                foreach (ContextualTabGroup ctg in r.ContextualTabGroups)
                {
                    if (ctg.VisibleResolved)
                    {
                        RibbonTab firstRibbonTab = null;
                        foreach (RibbonTab ribbonTab in ctg.Tabs)
                        {
                            if (ribbonTab.VisibleResolved)
                            {
                                if (firstRibbonTab == null)
                                    firstRibbonTab = ribbonTab;

                                lastRibbonTab = ribbonTab;
                            }
                        }
                        // A visible group whose tabs are all hidden gets no line.
                        if (firstRibbonTab != null)
                        {
                            UIElement tuie = firstRibbonTab.UIElement;
                            if (tuie != null)
                            {
                                Rectangle ruieRect = tuie.Rect;
                                int left = ruieRect.Left - 2;
                                drawParams.Graphics.DrawLine(pen,
                                                             new Point(left, rect.Y),
                                                             new Point(left, contextualToolTop));
                            }
                        }
                    }
                }
                {
                    // Only one closing line is drawn, after the final visible contextual tab, and
                    // not one per group.
                    if (lastRibbonTab != null)
                    {
                        UIElement tuie = lastRibbonTab.UIElement;
                        if (tuie != null)
                        {
                            int right = tuie.Rect.Right + 2;
                            drawParams.Graphics.DrawLine(pen,
                                                         new Point(right, rect.Y),
                                                         new Point(right, contextualToolTop));
                        }
                    }
                }
            }
        }
	    #endregion
    }
}
