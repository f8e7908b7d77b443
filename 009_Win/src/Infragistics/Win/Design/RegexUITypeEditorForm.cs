/*
 * Shows a dialog where a regular expression is typed, tested against sample text and handed back
 * to the caller when OK is clicked. The constructor fills the pattern box and gives the editable
 * controls one shared font, and Load then swaps in localized captions. Editing either text box
 * clears earlier results and enables Find Matches only when both boxes hold text. A click on Find
 * Matches compiles the pattern and lists each Match, and selecting a list entry highlights that
 * match in the sample. The Regex property stays null until the OK handler copies the pattern, so a
 * cancelled dialog yields null.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Shared;

namespace Infragistics.Win.Design
{
	#region RegexUITypeEditorForm


	/// <summary>
	/// Inherits from System.Windows.Forms.Form and creates a form used to enter a regular expression and test it against sample data.
	/// </summary>
	public class RegexUITypeEditorForm : System.Windows.Forms.Form
	{
        #region Member Variables

        private System.Windows.Forms.TextBox        txtRegex;
        private System.Windows.Forms.Button         btnOK;
        private System.Windows.Forms.Button         btnCancel;
        private System.Windows.Forms.Label          lblRegex;
        private System.Windows.Forms.TextBox        txtTest;
        private System.Windows.Forms.Label          lblTest;
        private System.Windows.Forms.ListBox        lstMatches;
        private System.Windows.Forms.Label          lblMatches;
        private System.Windows.Forms.Button         btnFindMatches;
        private System.Windows.Forms.Label          lblSeparator;
        private System.Windows.Forms.Label          lblNote;
        private System.ComponentModel.Container     components;
        /// <summary>
        /// Font owned by this form: created in InitializeEditBoxFont, released in Dispose, and null
        /// when the localized font name is empty.
        /// </summary>
        private System.Drawing.Font                 editBoxFont;
        private string                              regex;

        #endregion //Member Variables

        #region Constructor
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
            this.txtRegex = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblRegex = new System.Windows.Forms.Label();
            this.txtTest = new System.Windows.Forms.TextBox();
            this.lblTest = new System.Windows.Forms.Label();
            this.lstMatches = new System.Windows.Forms.ListBox();
            this.lblMatches = new System.Windows.Forms.Label();
            this.btnFindMatches = new System.Windows.Forms.Button();
            this.lblNote = new System.Windows.Forms.Label();
            this.lblSeparator = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtRegex
            // 
            this.txtRegex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.txtRegex.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.txtRegex.Location = new System.Drawing.Point(16, 40);
            this.txtRegex.Name = "txtRegex";
            this.txtRegex.Size = new System.Drawing.Size(568, 21);
            this.txtRegex.TabIndex = 1;
            this.txtRegex.Text = "";
            this.txtRegex.TextChanged += new System.EventHandler(this.OnTextBoxValueChanged);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(400, 415);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 24);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(496, 415);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 24);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "&Cancel";
            // 
            // lblRegex
            // 
            this.lblRegex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.lblRegex.Location = new System.Drawing.Point(16, 24);
            this.lblRegex.Name = "lblRegex";
            this.lblRegex.Size = new System.Drawing.Size(232, 16);
            this.lblRegex.TabIndex = 0;
            this.lblRegex.Text = "Step 1:  Enter regular expression here";
            // 
            // txtTest
            // 
            this.txtTest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.txtTest.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.txtTest.HideSelection = false;
            this.txtTest.Location = new System.Drawing.Point(16, 96);
            this.txtTest.Name = "txtTest";
            this.txtTest.Size = new System.Drawing.Size(568, 21);
            this.txtTest.TabIndex = 3;
            this.txtTest.Text = "";
            this.txtTest.TextChanged += new System.EventHandler(this.OnTextBoxValueChanged);
            // 
            // lblTest
            // 
            this.lblTest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.lblTest.Location = new System.Drawing.Point(16, 80);
            this.lblTest.Name = "lblTest";
            this.lblTest.Size = new System.Drawing.Size(224, 16);
            this.lblTest.TabIndex = 2;
            this.lblTest.Text = "Step 2:  Enter test data here";
            // 
            // lstMatches
            // 
            this.lstMatches.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.lstMatches.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.lstMatches.ItemHeight = 15;
            this.lstMatches.Location = new System.Drawing.Point(16, 168);
            this.lstMatches.Name = "lstMatches";
            this.lstMatches.Size = new System.Drawing.Size(568, 199);
            this.lstMatches.TabIndex = 6;
            this.lstMatches.SelectedIndexChanged += new System.EventHandler(this.lstMatches_SelectedIndexChanged);
            // 
            // lblMatches
            // 
            this.lblMatches.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.lblMatches.Location = new System.Drawing.Point(16, 133);
            this.lblMatches.Name = "lblMatches";
            this.lblMatches.Size = new System.Drawing.Size(440, 32);
            this.lblMatches.TabIndex = 4;
            this.lblMatches.Text = "Step 3:  Click \'Find Matches\' to test the expression and populate list with match" +
                "es";
            this.lblMatches.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // btnFindMatches
            // 
            this.btnFindMatches.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFindMatches.Enabled = false;
            this.btnFindMatches.Location = new System.Drawing.Point(462, 140);
            this.btnFindMatches.Name = "btnFindMatches";
            this.btnFindMatches.Size = new System.Drawing.Size(122, 24);
            this.btnFindMatches.TabIndex = 5;
            this.btnFindMatches.Text = "&Find Matches";
            this.btnFindMatches.Click += new System.EventHandler(this.btnFindMatches_Click);
            // 
            // lblNote
            // 
            this.lblNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.lblNote.Location = new System.Drawing.Point(16, 373);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(568, 23);
            this.lblNote.TabIndex = 7;
            this.lblNote.Text = "Note:  Select an item in the list to highlight it in the test data.";
            // 
            // lblSeparator
            // 
            this.lblSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.lblSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSeparator.Location = new System.Drawing.Point(16, 406);
            this.lblSeparator.Name = "lblSeparator";
            this.lblSeparator.Size = new System.Drawing.Size(568, 2);
            this.lblSeparator.TabIndex = 8;
            // 
            // RegexUITypeEditorForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(600, 446);
            this.ControlBox = false;
            this.Controls.Add(this.lblSeparator);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.btnFindMatches);
            this.Controls.Add(this.lblMatches);
            this.Controls.Add(this.lstMatches);
            this.Controls.Add(this.lblTest);
            this.Controls.Add(this.txtTest);
            this.Controls.Add(this.lblRegex);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtRegex);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegexUITypeEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Regular Expression Editor";
            this.Load += new System.EventHandler(this.RegexUITypeEditorForm_Load);
            this.ResumeLayout(false);

		}


        /// <summary>
        /// Initializes a new instance of the <see cref="RegexUITypeEditorForm"/> class.
        /// </summary>
        /// <param name="regex">The regex.</param>
        public RegexUITypeEditorForm(string regex)
		{
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

            // A null pattern becomes an empty box; a non-empty pattern raises TextChanged here,
            // which leaves Find Matches disabled because the sample box is still empty.
            this.txtRegex.Text = regex != null ? regex : string.Empty;

            //Make the font fixed pitch for better aesthetics in case it isn't already
            //initialier the private editBoxFont member variable with the correct font
            this.InitializeEditBoxFont();

            //Assign the newly created font to all of the editable controls on the dialog
            this.txtRegex.Font  = this.editBoxFont;
            this.txtTest.Font   = this.editBoxFont;
            this.lstMatches.Font= this.editBoxFont;
		}
        #endregion //Constructor

        #region Properties

        /// <summary>
        /// Gets the regex.
        /// </summary>
        /// <value>The regex.</value>
        public string Regex
        {
            get{ return this.regex;}
        }


        #endregion //Properties

        #region Methods
        #region Event Delegates

        private void RegexUITypeEditorForm_Load(object sender, System.EventArgs e)
        {
            // Makes the opening size the smallest allowed, so the user can only enlarge the
            // dialog.
            this.MinimumSize                = this.Size;
            // Localized strings replace the captions set in InitializeComponent.
            this.btnOK.Text                 = SR.GetString("LS_RegexUITypeEditorForm_btnOK");
            this.btnCancel.Text             = SR.GetString("LS_RegexUITypeEditorForm_btnCancel");
            this.lblRegex.Text              = SR.GetString("LS_RegexUITypeEditorForm_lblRegex");
            this.lblTest.Text               = SR.GetString("LS_RegexUITypeEditorForm_lblTest");
            this.lblMatches.Text            = SR.GetString("LS_RegexUITypeEditorForm_lblMatches");
            this.btnFindMatches.Text        = SR.GetString("LS_RegexUITypeEditorForm_btnFindMatches");
            this.lblNote.Text               = SR.GetString("LS_RegexUITypeEditorForm_lblNote");
            this.Text                       = SR.GetString("LS_RegexUITypeEditorForm_FormText");

        }
		
        private void btnOK_Click(object sender, System.EventArgs e)
        {
			// Runs before the dialog closes through the button's DialogResult of OK; the Cancel
			// button has no handler, so cancelling leaves Regex null.
			this.regex                      = this.txtRegex.Text;

        }

        private void btnFindMatches_Click(object sender, System.EventArgs e)
        {
            // Stays disabled until either text box changes again, so the same pattern and sample
            // are not searched twice; this holds even when the pattern fails to parse.
            this.btnFindMatches.Enabled     = false;

            try
            {
                // An invalid pattern throws here, before the list is touched, and the catch below
                // shows the exception message.
                Regex       r                   = new Regex(this.txtRegex.Text);
                MatchCollection matchCollection = r.Matches(this.txtTest.Text);

                this.lstMatches.Items.Clear();

                foreach(Match match in matchCollection)
                {
                    // Each item is the Match itself, so the list shows its matched text and the
                    // selection handler can read Index and Length back. Example: pattern \d+ on
                    // "a12b3" lists "12" (Index 1, Length 2) and "3" (Index 4, Length 1).
                    this.lstMatches.Items.Add(match);                            
                }
            }
            catch(Exception ex)
            {
                UltraMessageBoxManager.Show(ex.Message, "Invalid Regular Expression", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void lstMatches_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.lstMatches.SelectedIndex >= 0)
            {
                // Selecting the "12" entry above calls Select(1, 2); HideSelection is false on the
                // sample box, so the highlight shows while the list has focus.
                Match item = this.lstMatches.SelectedItem as Match;

                if (item != null)
                    this.txtTest.Select(item.Index, item.Length);
            }
        }

        private void OnTextBoxValueChanged(object sender, System.EventArgs e)
        {
            // Shared TextChanged handler for the pattern box and the sample box.
            bool bRegexNotEmpty         = this.txtRegex.Text != null && this.txtRegex.Text.Length > 0;
            bool bTestNotEmpty          = this.txtTest.Text != null && this.txtTest.Text.Length > 0;

            this.btnFindMatches.Enabled = bRegexNotEmpty && bTestNotEmpty;

            // Stored matches hold offsets into the old text, so any edit drops them and removes
            // the highlight with them.
            this.lstMatches.Items.Clear();
            this.txtTest.SelectionLength= 0;
        }

        #endregion //Event Delegates

        //Added support for using a specific font - otherwise inherited the form's font
        #region EditBoxFont

        void InitializeEditBoxFont()
        {
            // Releases any earlier font so that calling this again does not leak it.
            this.DisposeEditBoxFontIfNeccessary();

            string fontName = SR.GetString("LS_RegexUITypeEditorForm_EditBox_FontName");
            // The font family comes from the localized resource and the size from the form's own
            // font; a null or empty name leaves editBoxFont null.
            if (fontName != null && fontName.Length > 0)
                this.editBoxFont   = new System.Drawing.Font(fontName, this.Font.Size );
        }

        void DisposeEditBoxFontIfNeccessary()
        {
            if (this.editBoxFont != null)
            {
                this.editBoxFont.Dispose();
                // Cleared so a later call does not dispose the same font twice.
                this.editBoxFont = null;
            }
        }

        #endregion //EditBoxFont
        #endregion //Methods

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(this.components != null)
				{
					this.components.Dispose();
				}
				// The edit font is not held in components, so it is released here.
				this.DisposeEditBoxFontIfNeccessary();
			}
			base.Dispose( disposing );
		}
		#endregion Dispose
	}
	#endregion //RegexUITypeEditorForm
}
