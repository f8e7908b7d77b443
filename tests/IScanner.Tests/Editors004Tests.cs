using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;
using Xunit;

namespace IScanner.Tests
{
    // Rules of 004_CommonEditor the windows rest on: the text boxes of the search and metadata forms
    // (text never null, value follows the text), the security group combo of the grid and the quick
    // search (items, value, "" while nothing is chosen), the setup choice of frmSetup (option set value
    // change) and the calculator the calculator drop-down hosts (arithmetic of its engine).
    public class Editors004Tests
    {
        #region UltraTextEditor

        [Fact]
        public void TextEditorTextIsNeverNullAndRaisesValueChanged()
        {
            using (UltraTextEditor editor = new UltraTextEditor())
            {
                int valueChanged = 0;
                int textChanged = 0;
                editor.ValueChanged += delegate { valueChanged++; };
                editor.TextChanged += delegate { textChanged++; };

                Assert.Equal(string.Empty, editor.Text);

                editor.Text = "STOCK 42";
                Assert.Equal("STOCK 42", editor.Text);
                Assert.Equal("STOCK 42", editor.Value);
                Assert.Equal(1, valueChanged);
                Assert.Equal(1, textChanged);

                // the search code reads Text.Length without a null check
                editor.Text = null;
                Assert.Equal(string.Empty, editor.Text);
                Assert.Equal(2, valueChanged);

                // setting the same text again changes nothing
                editor.Text = string.Empty;
                Assert.Equal(2, valueChanged);
            }
        }

        [Fact]
        public void NullableTextEditorReturnsNullForEmptyText()
        {
            using (UltraTextEditor editor = new UltraTextEditor())
            {
                editor.Value = 15;
                Assert.Equal("15", editor.Text);

                editor.Value = null;
                Assert.Equal(string.Empty, editor.Value);

                editor.Nullable = true;
                Assert.Null(editor.Value);
            }
        }

        [Fact]
        public void TypingIntoTheTextEditorBecomesItsTextWhenFocusLeaves()
        {
            using (Form form = new Form())
            {
                UltraTextEditor editor = new UltraTextEditor();
                TextBox next = new TextBox();
                next.Top = 40;
                form.Controls.Add(editor);
                form.Controls.Add(next);
                form.Show();
                Application.DoEvents();

                int valueChanged = 0;
                editor.ValueChanged += delegate { valueChanged++; };

                editor.Focus();
                Application.DoEvents();
                Assert.True(editor.IsInEditMode);
                // with the caret in its text box the editor is focused (Enter in Search For searches)
                Assert.True(editor.Focused);

                // the editor shows a text box while it is in edit mode; the user types into it
                TextBox textBox = Assert.IsAssignableFrom<TextBox>(editor.Controls[0]);
                textBox.Text = "Invoice 7731";
                Assert.Equal("Invoice 7731", editor.Text);

                next.Focus();
                Application.DoEvents();

                Assert.False(editor.IsInEditMode);
                Assert.False(editor.Focused);
                Assert.Equal("Invoice 7731", editor.Text);
                Assert.True(valueChanged > 0);
                form.Close();
            }
        }

        #endregion // UltraTextEditor

        #region UltraComboEditor

        // frmScanList's search field combo: the data value is the column searched, the text its caption.
        private static UltraComboEditor CreateSearchFieldCombo()
        {
            UltraComboEditor combo = new UltraComboEditor();
            combo.DropDownStyle = DropDownStyle.DropDownList;
            combo.Items.Add((object)"Description", "Description");
            combo.Items.Add((object)"PONumber", "PO Number");
            combo.Items.Add((object)"StockNumber", "Stock Number");
            return combo;
        }

        [Fact]
        public void ComboValueSelectsTheItemWithThatDataValue()
        {
            using (UltraComboEditor combo = CreateSearchFieldCombo())
            {
                int valueChanged = 0;
                int selectionChanged = 0;
                combo.ValueChanged += delegate { valueChanged++; };
                combo.SelectionChanged += delegate { selectionChanged++; };

                combo.Value = "PONumber";

                Assert.Equal(1, combo.SelectedIndex);
                Assert.Equal("PO Number", combo.Text);
                Assert.Equal("PONumber", combo.Value);
                Assert.Equal(1, valueChanged);
                Assert.Equal(1, selectionChanged);
            }
        }

        [Fact]
        public void ComboSelectedItemGivesItsDataValueNotItsText()
        {
            using (UltraComboEditor combo = CreateSearchFieldCombo())
            {
                combo.SelectedIndex = 2;

                Assert.Equal("Stock Number", combo.Text);
                Assert.Equal("StockNumber", combo.Value);
            }
        }

        [Fact]
        public void ComboWithoutSelectionHasEmptyStringValue()
        {
            // the quick search compares the combo's Value with ""
            using (UltraComboEditor combo = CreateSearchFieldCombo())
            {
                Assert.Equal(-1, combo.SelectedIndex);
                Assert.Equal(string.Empty, combo.Value);

                combo.Value = "Description";
                combo.Value = null;

                Assert.Equal(-1, combo.SelectedIndex);
                Assert.Equal(string.Empty, combo.Text);
                Assert.Equal(string.Empty, combo.Value);
            }
        }

        [Fact]
        public void DropDownListComboTakesOnlyTheTextOfAnItem()
        {
            // frmSetValue's security group combo: items are group names, the default group is set as Text
            using (UltraComboEditor combo = new UltraComboEditor())
            {
                combo.DropDownStyle = DropDownStyle.DropDownList;
                combo.Items.Add("Sales");
                combo.Items.Add("Service");

                combo.Text = "Service";
                Assert.Equal(1, combo.SelectedIndex);
                Assert.Equal("Service", combo.Text);

                combo.Text = "Accounting";
                Assert.Equal(-1, combo.SelectedIndex);
                Assert.Equal(string.Empty, combo.Text);
            }
        }

        [Fact]
        public void ComboHandsAnEditorWithItsItemsToTheGrid()
        {
            // the grid's security group column uses the combo as its EditorComponent
            using (UltraComboEditor combo = CreateSearchFieldCombo())
            {
                EmbeddableEditorBase editor = ((IProvidesEmbeddableEditor)combo).Editor;

                Assert.IsType<EditorWithCombo>(editor);
                Assert.Same(combo.ValueList, editor.DefaultOwner.GetValueList(null));
            }
        }

        // Runs the message loop for a while: the drop-down checks every 100 ms whether its owner is
        // still on the active form and closes up when it is not.
        private static void PumpEvents(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // A key pressed while the control has the focus, as the message loop hands it on.
        private static void PressKey(Control control, Keys key)
        {
            Message message = Message.Create(control.Handle, 0x0100, (IntPtr)key, IntPtr.Zero); // WM_KEYDOWN
            if (!control.PreProcessMessage(ref message))
                control.WindowTarget.OnMessage(ref message);
            Application.DoEvents();
        }

        [Fact]
        public void ComboDropDownStaysOpenUntilAnItemIsChosenByKeyboard()
        {
            // picking the search field or a security group from the list
            using (Form form = new Form())
            {
                UltraComboEditor combo = CreateSearchFieldCombo();
                form.Controls.Add(combo);
                form.Show();
                Application.DoEvents();
                combo.Focus();

                Assert.True(combo.DropDown());
                PumpEvents(300);
                Assert.True(combo.DroppedDown);

                PressKey(combo, Keys.Down);
                PressKey(combo, Keys.Down);
                PressKey(combo, Keys.Enter);

                Assert.False(combo.DroppedDown);
                Assert.Equal("PONumber", combo.Value);

                // dropped down again, the list fills its drop-down window again
                Assert.True(combo.DropDown());
                PumpEvents(300);
                Form dropDown = Application.OpenForms.OfType<DropDownManager.DropDownFormBase>().Single();
                Assert.Equal(dropDown.ClientSize, dropDown.Controls[0].Size);

                combo.CloseUp();
                form.Close();
            }
        }

        #endregion // UltraComboEditor

        #region UltraOptionSet

        [Fact]
        public void OptionSetCheckedIndexChangesValueAndRaisesValueChanged()
        {
            using (UltraOptionSet options = new UltraOptionSet())
            {
                options.Items.AddRange(new ValueListItem[] {
                    new ValueListItem(1, "New company"),
                    new ValueListItem(2, "New user"),
                    new ValueListItem(3, "Existing user") });

                int valueChanged = 0;
                options.ValueChanged += delegate { valueChanged++; };

                options.CheckedIndex = 1;

                Assert.Equal(2, options.Value);
                Assert.Equal(1, valueChanged);

                options.CheckedIndex = 1;
                Assert.Equal(1, valueChanged);

                options.Value = 3;
                Assert.Equal(2, options.CheckedIndex);
                Assert.Equal("Existing user", options.CheckedItem.DisplayText);
            }
        }

        #endregion // UltraOptionSet

        #region UltraCalculator

        private static void Push(UltraCalculator calculator, params string[] keys)
        {
            foreach (string key in keys)
                calculator.PushButton(key);
        }

        [Fact]
        public void CalculatorAddsAndMultipliesThroughItsButtons()
        {
            using (UltraCalculator calculator = new UltraCalculator())
            {
                Push(calculator, "1", "2", "+", "3", "=");
                Assert.Equal(15m, calculator.DisplayValue);

                // a second operator performs the pending calculation first
                Push(calculator, "C", "2", "*", "3", "-", "4", "=");
                Assert.Equal(2m, calculator.DisplayValue);

                // "=" again repeats the last operation
                calculator.PushButton("=");
                Assert.Equal(-2m, calculator.DisplayValue);
            }
        }

        [Fact]
        public void CalculatorMemoryKeepsAValueAcrossClear()
        {
            using (UltraCalculator calculator = new UltraCalculator())
            {
                Push(calculator, "7", "MS", "C", "5", "M+", "C", "MR");

                Assert.Equal(12m, calculator.DisplayValue);
            }
        }

        [Fact]
        public void CalculatorIgnoresKeysItHasNoButtonFor()
        {
            using (UltraCalculator calculator = new UltraCalculator())
            {
                Push(calculator, "4", "x", ",", "2");

                Assert.Equal(42m, calculator.DisplayValue);
            }
        }

        #endregion // UltraCalculator
    }
}
