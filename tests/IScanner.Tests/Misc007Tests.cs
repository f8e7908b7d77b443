using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Xunit;

namespace IScanner.Tests
{
    // Rules of 007_Misc the windows rest on: the buttons of the dialogs click and close them with their
    // DialogResult (frmSetValue, frmSetup, frmSpace), the labels draw their text with the appearance the
    // designer code sets (back and fore color, right aligned captions), and the upload progress panel holds
    // its labels and progress bar on its ClientArea.
    public class Misc007Tests
    {
        [Fact]
        public void ButtonClickRaisesClickAndPassesItsDialogResultToTheForm()
        {
            using (Form form = new Form())
            using (UltraButton button = new UltraButton())
            {
                int clicks = 0;
                button.Text = "OK";
                button.DialogResult = DialogResult.OK;
                button.Click += delegate { clicks++; };
                form.Controls.Add(button);
                form.Show();

                button.PerformClick();

                Assert.Equal(1, clicks);
                Assert.Equal(DialogResult.OK, form.DialogResult);

                // a disabled button does not click
                form.DialogResult = DialogResult.None;
                button.Enabled = false;
                button.PerformClick();

                Assert.Equal(1, clicks);
                Assert.Equal(DialogResult.None, form.DialogResult);
            }
        }

        [Fact]
        public void LabelDrawsItsTextInTheAppearanceColorsAtTheAlignedSide()
        {
            using (Form form = new Form())
            using (UltraLabel label = new UltraLabel())
            {
                label.Size = new Size(200, 20);
                label.Text = "Account";
                label.Appearance.BackColor = Color.Navy;
                label.Appearance.ForeColor = Color.White;
                label.Appearance.TextHAlignAsString = "Right";
                form.Controls.Add(label);

                using (Bitmap bitmap = new Bitmap(200, 20))
                {
                    label.DrawToBitmap(bitmap, new Rectangle(0, 0, 200, 20));

                    // the background is the appearance's back color
                    Assert.Equal(Color.Navy.ToArgb(), bitmap.GetPixel(2, 2).ToArgb());

                    // the text is drawn in the fore color, in the right half only
                    Assert.True(CountLightPixels(bitmap, 100, 200) > 0);
                    Assert.Equal(0, CountLightPixels(bitmap, 0, 100));
                }
            }
        }

        [Fact]
        public void PanelHoldsItsChildControlsOnTheClientAreaThatFillsIt()
        {
            using (Form form = new Form())
            using (UltraPanel panel = new UltraPanel())
            {
                Label file = new Label();
                file.Location = new Point(10, 20);
                file.Size = new Size(100, 15);

                // what the designer code of the upload window does
                panel.ClientArea.Controls.Add(file);
                panel.Size = new Size(300, 120);
                form.Controls.Add(panel);
                form.Show();

                Assert.Same(panel.ClientArea, file.Parent);
                Assert.Same(panel, panel.ClientArea.Parent);
                Assert.Equal(panel.ClientRectangle, panel.ClientArea.Bounds);

                // the client area follows the panel, the child keeps its place on it
                panel.Size = new Size(400, 150);
                Assert.Equal(panel.ClientRectangle, panel.ClientArea.Bounds);
                Assert.Equal(new Point(10, 20), file.Location);
                Assert.True(file.Visible);
            }
        }

        [Fact]
        public void ValidatorJudgesAnUnchangedValueByTheSettingsInForceNow()
        {
            using (UltraValidator validator = new UltraValidator())
            using (TextBox box = new TextBox())
            {
                ValidationSettings settings = validator.GetValidationSettings(box);
                IUltraValidator check = validator;

                // an empty value is valid until a value is required
                Assert.True(check.IsValueValid(box, string.Empty, false));

                settings.IsRequired = true;
                Assert.False(check.IsValueValid(box, string.Empty, false));
            }
        }

        private static int CountLightPixels(Bitmap bitmap, int fromX, int toX)
        {
            int count = 0;

            for (int x = fromX; x < toX; x++)
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    Color c = bitmap.GetPixel(x, y);

                    if (c.R > 160 && c.G > 160 && c.B > 160)
                        count++;
                }
            }

            return count;
        }
    }
}
