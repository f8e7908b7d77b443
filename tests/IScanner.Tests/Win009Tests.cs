using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinProgressBar;
using Xunit;

namespace IScanner.Tests
{
    // Rules of 009_Win (the core UI framework) the windows rest on: appearances are resolved by merging the
    // layers in order (the upload and space progress bars, whose fill the update window turns red), the date
    // and number masks of the masked editors (the grid's date columns) are parsed into sections that take
    // the typed text, and the value list behind the combo editors finds items by data value and by text.
    public class Win009Tests
    {
        #region Appearance resolution and merging

        [Fact]
        public void MergeDataTakesOnlyRequestedUnresolvedPropertiesInLayerOrder()
        {
            Infragistics.Win.Appearance first = new Infragistics.Win.Appearance();
            first.BackColor = Color.Red;

            Infragistics.Win.Appearance second = new Infragistics.Win.Appearance();
            second.BackColor = Color.Blue;
            second.ForeColor = Color.White;
            second.BorderColor = Color.Green;

            AppearanceData data = new AppearanceData();
            AppearancePropFlags requested = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;

            first.MergeData(ref data, ref requested);
            second.MergeData(ref data, ref requested);

            // the first layer that sets a property wins, a later layer fills what is still requested
            Assert.Equal(Color.Red, data.BackColor);
            Assert.Equal(Color.White, data.ForeColor);

            // resolved properties are no longer requested; properties not requested are not taken
            Assert.Equal((AppearancePropFlags)0, requested);
            Assert.True(data.BorderColor.IsEmpty);
            Assert.False(data.HasPropertyBeenSet(AppearancePropFlags.BorderColor));
        }

        [Fact]
        public void ProgressBarFillAppearanceOverridesTheDefaultsItDoesNotSet()
        {
            using (UltraProgressBar bar = new UltraProgressBar())
            {
                bar.Maximum = 100;
                bar.Value = 30;

                // what the update window does when the disk is almost full
                bar.FillAppearance.BackColor = Color.Red;

                AppearanceData fill = new AppearanceData();
                AppearancePropFlags requested = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;
                UltraProgressBar.ResolveFillAppearance(bar, ref fill, ref requested);

                Assert.Equal(Color.Red, fill.BackColor);
                Assert.Equal(SystemColors.HighlightText, fill.ForeColor);
                Assert.Equal((AppearancePropFlags)0, requested);

                // the unfilled area keeps its defaults
                AppearanceData back = new AppearanceData();
                requested = AppearancePropFlags.BackColor | AppearancePropFlags.TextHAlign;
                UltraProgressBar.ResolveAppearance(bar, ref back, ref requested);

                Assert.Equal(SystemColors.Control, back.BackColor);
                Assert.Equal(HAlign.Center, back.TextHAlign);
            }
        }

        [Fact]
        public void ProgressBarPaintsTheResolvedFillUpToItsValue()
        {
            using (Form form = new Form())
            using (UltraProgressBar bar = new UltraProgressBar())
            {
                bar.Size = new Size(200, 23);
                bar.TextVisible = false;
                bar.Appearance.BackColor = Color.White;
                bar.FillAppearance.BackColor = Color.Red;
                bar.Value = 50;
                form.Controls.Add(bar);

                using (Bitmap bitmap = new Bitmap(200, 23))
                {
                    bar.DrawToBitmap(bitmap, new Rectangle(0, 0, 200, 23));

                    // the filled half shows the fill color, the rest the back color
                    Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(40, 11).ToArgb());
                    Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(160, 11).ToArgb());
                }
            }
        }

        [Fact]
        public void ProgressBarLabelShowsThePercentOfTheRange()
        {
            using (UltraProgressBar bar = new UltraProgressBar())
            {
                CultureInfo culture = CultureInfo.GetCultureInfo("en-US");
                bar.FormatInfo = culture;
                bar.Text = "[Formatted]";

                // the upload loop: Maximum is the number of files, Value the files done; [Formatted] is the
                // fraction done in the PercentFormat ("P0") of the culture
                bar.Maximum = 8;
                bar.Value = 2;
                Assert.Equal(0.25.ToString("P0", culture), UltraProgressBar.FormatText(bar, null));
                Assert.Equal("25", UltraProgressBar.FormatText(bar, "[Percent]"));

                bar.Value = 8;
                Assert.Equal(1.0.ToString("P0", culture), UltraProgressBar.FormatText(bar, null));

                Assert.Equal("8 of 8 done, 0 left", UltraProgressBar.FormatText(bar, "[Completed] of [Range] done, [Remaining] left"));

                // a hidden label shows nothing
                bar.TextVisible = false;
                Assert.Equal(string.Empty, UltraProgressBar.FormatText(bar, null));
            }
        }

        private class StyledDialog : Infragistics.Win.AppStyling.AppStyledDialogBase
        {
            public void LeaveUnstyled(Control control)
            {
                this.NonAppStyledControls[control] = null;
            }
        }

        [Fact]
        public void StyledDialogPassesItsStyleSetOnToAllButTheControlsItLeavesUnstyled()
        {
            using (StyledDialog dialog = new StyledDialog())
            {
                UltraProgressBar styled = new UltraProgressBar();
                UltraProgressBar plain = new UltraProgressBar();
                dialog.Controls.Add(styled);
                dialog.Controls.Add(plain);
                dialog.LeaveUnstyled(plain);

                dialog.StyleSetName = "Blue";

                Assert.Equal("Blue", styled.StyleSetName);
                Assert.Equal(string.Empty, plain.StyleSetName);
            }
        }

        #endregion // Appearance resolution and merging

        #region Masked edit parse

        [Fact]
        public void DateMaskIsParsedIntoMonthDayAndYearSections()
        {
            SectionsCollection sections;
            InputMaskParser.Parse("mm/dd/yyyy", out sections, CultureInfo.GetCultureInfo("en-US"));

            Assert.Equal(5, sections.Count);
            Assert.IsType<MonthSection>(sections[0]);
            Assert.IsType<LiteralSection>(sections[1]);
            Assert.IsType<DaySection>(sections[2]);
            Assert.IsType<LiteralSection>(sections[3]);
            Assert.IsType<YearSection>(sections[4]);

            // typing the date fills the sections, the separators are skipped
            EditorWithMask.SetText(sections, "12/10/2024", '_', ' ');

            Assert.Equal("12", sections[0].GetText());
            Assert.Equal("/", sections[1].GetText());
            Assert.Equal("10", sections[2].GetText());
            Assert.Equal("2024", sections[4].GetText());
        }

        [Fact]
        public void DigitMaskTakesDigitsAndKeepsItsLiterals()
        {
            SectionsCollection sections;
            InputMaskParser.Parse("(###) ###-####", out sections, CultureInfo.GetCultureInfo("en-US"));

            // the digits go into the edit sections and the literals stay where they are
            EditorWithMask.SetText(sections, "(555) 123-4567", '_', ' ');

            string text = string.Empty;
            for (int i = 0; i < sections.Count; i++)
                text += sections[i].GetText();

            Assert.Equal("(555) 123-4567", text);

            // a letter does not fit a digit position, so the number stops there
            EditorWithMask.SetText(sections, "(55x", '_', ' ');
            Assert.DoesNotContain("x", sections[1].GetText());
        }

        [Fact]
        public void DisposedDisplayCharsAreEmptyAfterTheyWereRead()
        {
            SectionsCollection sections;
            InputMaskParser.Parse("###", out sections, CultureInfo.GetCultureInfo("en-US"));

            DisplayCharsCollection chars = sections[0].DisplayChars;
            Assert.Equal(3, chars.Count);
            Assert.NotNull(chars[2]);

            // disposing clears the collection, also when its items were read before
            chars.Dispose();
            Assert.Equal(0, chars.Count);
        }

        #endregion // Masked edit parse

        #region Value list lookup

        private static ValueList SecurityGroups()
        {
            // the security group combo: the id is the value, the name is shown
            ValueList list = new ValueList();
            list.ValueListItems.Add(1, "Administrators");
            list.ValueListItems.Add(2, "Scanning");
            list.ValueListItems.Add(3, "Viewing");
            return list;
        }

        [Fact]
        public void ValueListFindsTheTextOfADataValueAndTheValueOfAText()
        {
            IValueList list = SecurityGroups();

            int index = -1;
            Assert.Equal("Scanning", list.GetText(2, ref index));
            Assert.Equal(1, index);

            index = -1;
            Assert.Equal(3, list.GetValue("Viewing", ref index));
            Assert.Equal(2, index);

            // a value that is not in the list has no text
            index = -1;
            Assert.Null(list.GetText(42, ref index));
            Assert.Equal(-1, index);
        }

        [Fact]
        public void ValueListFindsAnItemAddedAfterAFailedLookup()
        {
            ValueList valueList = SecurityGroups();
            IValueList list = valueList;

            int index = -1;
            Assert.Null(list.GetValue("Accounting", ref index));

            // the failed text is remembered only until the list changes
            valueList.ValueListItems.Add(4, "Accounting");

            index = -1;
            Assert.Equal(4, list.GetValue("Accounting", ref index));
            Assert.Equal(3, index);
        }

        [Fact]
        public void ValueListItemWithoutDisplayTextIsFoundByItsValueAsText()
        {
            ValueList valueList = new ValueList();
            valueList.ValueListItems.Add("NEW");
            valueList.ValueListItems.Add("USED");
            IValueList list = valueList;

            int index = -1;
            Assert.Equal("USED", list.GetText("USED", ref index));
            Assert.Equal(1, index);

            index = -1;
            Assert.Equal("NEW", list.GetValue("NEW", ref index));
            Assert.Equal(0, index);
        }

        #endregion // Value list lookup

        #region Named components

        [Fact]
        public void ControlContainerEditorIsFoundInTheFormItIsGivenAtRunTime()
        {
            using (Form form = new Form())
            using (Form other = new Form())
            using (UltraControlContainerEditor editor = new UltraControlContainerEditor())
            {
                editor.Name = "stockEditor";
                editor.ContainingControl = form;

                Assert.Same(editor, NamedComponentManager.GetNamedComponent(form, "stockEditor"));

                // moved to another form, it is found there only
                editor.ContainingControl = other;

                Assert.Same(editor, NamedComponentManager.GetNamedComponent(other, "stockEditor"));
                Assert.Null(NamedComponentManager.GetNamedComponent(form, "stockEditor"));
            }
        }

        #endregion // Named components
    }
}
