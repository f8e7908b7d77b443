/*
 * Checks that UltraStatusBar panels show the text set on them by key, and that panels are laid out
 * by sizing mode. Fixed panels keep their width, the spring panel takes what is left, and
 * automatic panels fit their text. Each test adds panels with AddPanel, shows the bar on a form
 * with ShowBar, and reads each panel's laid-out rectangle through PanelElement.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinStatusBar;
using Xunit;

namespace IScanner.Tests
{
    // Rules of 003_Win (the status bar) the main window rests on: the panels IScanner fills by key
    // show their text, and the panels are laid out by their sizing mode.
    public class StatusBar003Tests
    {
        private static UltraStatusPanel AddPanel(UltraStatusBar bar, string key, PanelSizingMode sizingMode, int width)
        {
            UltraStatusPanel panel = new UltraStatusPanel();
            panel.Key = key;
            panel.SizingMode = sizingMode;
            panel.Width = width;
            bar.Panels.AddRange(new UltraStatusPanel[] { panel });
            return panel;
        }

        /// <summary>
        /// The bar's element rectangles are only measured once it sits on a shown, refreshed form.
        /// The caller owns the returned form and disposes it.
        /// </summary>
        private static Form ShowBar(UltraStatusBar bar, int width)
        {
            Form form = new Form();
            form.ClientSize = new Size(width, 120);
            form.Controls.Add(bar);
            form.Show();
            bar.Refresh();
            return form;
        }

        private static PanelUIElement PanelElement(UltraStatusBar bar, string key)
        {
            // The element tree is verified before each read, so the panel's element reflects the
            // latest text and size.
            bar.UIElement.VerifyChildElements(true);
            return bar.Panels[key].UIElement;
        }

        [Fact]
        public void PanelsFilledByKeyShowTheirText()
        {
            UltraStatusBar bar = new UltraStatusBar();
            AddPanel(bar, "User", PanelSizingMode.Spring, 100);
            AddPanel(bar, "Version", PanelSizingMode.Automatic, 100);
            AddPanel(bar, "Date", PanelSizingMode.Automatic, 100);

            using (Form form = ShowBar(bar, 600))
            {
                // what the main window does when it opens
                bar.Panels["User"].Text = "jsmith";
                bar.Panels["Version"].Text = "Version 1.0.0.12";
                bar.Panels["Date"].Text = "12/10/2024";

                foreach (string key in new string[] { "User", "Version", "Date" })
                {
                    // If no text element is found under the panel, GetDescendant yields null, and
                    // the assertion reports the key.
                    TextUIElementBase text = PanelElement(bar, key).GetDescendant(typeof(TextUIElementBase)) as TextUIElementBase;
                    Assert.True(text != null, key + " shows no text");
                    Assert.Equal(bar.Panels[key].Text, text.Text);
                }

                // an automatically sized panel is as wide as its text needs
                Assert.True(PanelElement(bar, "Version").Rect.Width > PanelElement(bar, "Date").Rect.Width);
            }
        }

        [Fact]
        public void SpringPanelTakesTheWidthTheOthersLeave()
        {
            UltraStatusBar bar = new UltraStatusBar();
            // With the size grip hidden, the last panel can reach the right border, which the
            // Right check below depends on.
            bar.SizeGripVisible = DefaultableBoolean.False;
            AddPanel(bar, "User", PanelSizingMode.Fixed, 100);
            UltraStatusPanel spring = AddPanel(bar, "Version", PanelSizingMode.Spring, 100);
            spring.MinWidth = 10;
            AddPanel(bar, "Date", PanelSizingMode.Fixed, 80);

            using (Form form = ShowBar(bar, 500))
            {
                Rectangle user = PanelElement(bar, "User").Rect;
                Rectangle version = PanelElement(bar, "Version").Rect;
                Rectangle date = PanelElement(bar, "Date").Rect;

                Assert.Equal(100, user.Width);
                Assert.Equal(80, date.Width);
                // Panels follow each other separated only by InterPanelSpacing, so the spring
                // panel's width is what remains: the inner width minus 100, minus 80, minus two
                // spacings.
                Assert.Equal(user.Right + bar.InterPanelSpacing, version.Left);
                Assert.Equal(version.Right + bar.InterPanelSpacing, date.Left);
                Assert.Equal(bar.UIElement.RectInsideBorders.Right, date.Right);

                // a wider window widens only the spring panel
                form.ClientSize = new Size(700, 120);
                bar.Refresh();
                // Widening the form from 500 to 700 adds 200 pixels, and all of them go to the
                // spring panel.
                Assert.Equal(version.Width + 200, PanelElement(bar, "Version").Rect.Width);
                Assert.Equal(100, PanelElement(bar, "User").Rect.Width);
                Assert.Equal(80, PanelElement(bar, "Date").Rect.Width);
            }
        }
    }
}
