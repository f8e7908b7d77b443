/*
 * Builds a small fixed-size modal dialog with a label, a numeric line selector and OK and Cancel
 * buttons, and uses it to move a RichTextBox caret to the start of a chosen line. InitializeDialog
 * has to run before OK is clicked. It stores the box that the OK Click handler later moves the
 * caret in, and it fits the selector's range to the box's line count.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinStatusBar
{
	#region CaretPositionDialog

	/// <summary>
	/// Dialog a <see cref="PanelStyle.CharacterPosition"/> panel shows: it asks for a line of its
	/// <see cref="RichTextBox"/> and moves the caret to the start of that line.
	/// </summary>
	internal class CaretPositionDialog : Form
	{
		#region Member Variables

		/// <summary>
		/// Set only by InitializeDialog and read by OnOkClick.
		/// </summary>
		private RichTextBox richText;
		private Label lineLabel;
		private NumericUpDown lineEditor;
		private Button okButton;
		private Button cancelButton;

		#endregion // Member Variables

		#region Constructor

		internal CaretPositionDialog()
		{
			this.lineLabel = new Label();
			this.lineEditor = new NumericUpDown();
			this.okButton = new Button();
			this.cancelButton = new Button();

			this.lineLabel.AutoSize = true;
			this.lineLabel.Location = new Point(12, 12);

			this.lineEditor.Location = new Point(12, 32);
			this.lineEditor.Size = new Size(236, 20);

			this.okButton.Text = SR.GetString("CaretPositionDialog_OK");
			this.okButton.Location = new Point(92, 64);
			this.okButton.DialogResult = DialogResult.OK;
			// Setting DialogResult closes the dialog, while this handler does the caret move.
			this.okButton.Click += new EventHandler(this.OnOkClick);

			this.cancelButton.Text = SR.GetString("CaretPositionDialog_Cancel");
			this.cancelButton.Location = new Point(173, 64);
			this.cancelButton.DialogResult = DialogResult.Cancel;

			this.Text = SR.GetString("CaretPositionDialog_Caption");
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(260, 98);
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.Controls.AddRange(new Control[] { this.lineLabel, this.lineEditor, this.okButton, this.cancelButton });
		}

		#endregion // Constructor

		#region InitializeDialog

		/// <summary>
		/// Takes the box whose caret the dialog moves and offers its lines, starting at the caret's line.
		/// </summary>
		internal void InitializeDialog(RichTextBox box)
		{
			this.richText = box;

			// The last character's line index plus one is the line count: for text "a\nb" that is
			// 1 + 1 = 2. Max keeps an empty box at 1.
			int lineCount = Math.Max(1, box.GetLineFromCharIndex(box.TextLength) + 1);
			int currentLine = box.GetLineFromCharIndex(box.SelectionStart) + 1;

			this.lineLabel.Text = SR.GetString("CaretPositionDialog_Line", lineCount);
			this.lineEditor.Minimum = 1;
			this.lineEditor.Maximum = lineCount;
			// Minimum and Maximum are set first and the caret line is clamped into them, because
			// NumericUpDown rejects a Value outside its range.
			this.lineEditor.Value = Math.Max(1, Math.Min(lineCount, currentLine));
		}

		#endregion // InitializeDialog

		#region OnOkClick

		private void OnOkClick(object sender, EventArgs e)
		{
			// The selector is one-based, while the box counts lines from zero.
			int index = this.richText.GetFirstCharIndexFromLine((int)this.lineEditor.Value - 1);

			// A negative index means there is no such line, so the caret stays where it was.
			if (index < 0)
				return;

			// A zero-length selection at the line start places the caret there, and ScrollToCaret
			// brings it into view.
			this.richText.SelectionStart = index;
			this.richText.SelectionLength = 0;
			this.richText.ScrollToCaret();
		}

		#endregion // OnOkClick
	}

	#endregion // CaretPositionDialog
}
