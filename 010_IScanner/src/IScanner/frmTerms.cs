/*
 * A read-only dialog whose text box is filled, when the form loads, with the text downloaded from
 * TermsAddress; Close returns OK.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace IScanner
{
    // The terms and conditions of Cloud Scan (opened from frmSetup's "View Terms & Conditions"): the text kept
    // on the Cloud Scan server beside termsConditionsVer.txt, the version frmSetup sends when it registers.
    public class frmTerms : Form
    {
        private const string TermsAddress = "http://scanner-cloud.example/FileManagement/termsConditions.txt";

        private TextBox txtTerms;
        private Button btnClose;

        public frmTerms()
        {
            Load += frmTerms_Load;
            InitializeComponent();
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.txtTerms = new TextBox();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // txtTerms
            // 
            this.txtTerms.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.txtTerms.Location = new System.Drawing.Point(12, 12);
            this.txtTerms.Multiline = true;
            this.txtTerms.Name = "txtTerms";
            this.txtTerms.ReadOnly = true;
            this.txtTerms.ScrollBars = ScrollBars.Vertical;
            this.txtTerms.Size = new System.Drawing.Size(460, 380);
            this.txtTerms.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            this.btnClose.DialogResult = DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(397, 402);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            // 
            // frmTerms
            // 
            this.AcceptButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(484, 437);
            this.Controls.Add(this.txtTerms);
            this.Controls.Add(this.btnClose);
            this.Name = "frmTerms";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Terms && Conditions";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void frmTerms_Load(object sender, EventArgs e)
        {
            try
            {
                using (var client = new System.Net.WebClient())
                {
                    // DownloadString holds the window's thread until the server answers or fails;
                    // any failure puts its message in the box instead.
                    txtTerms.Text = client.DownloadString(TermsAddress);
                }
            }
            catch (Exception ex)
            {
                txtTerms.Text = "The terms and conditions could not be loaded: " + ex.Message;
            }
        }
    }
}
