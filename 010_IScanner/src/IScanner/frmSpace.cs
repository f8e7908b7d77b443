/*
 * A dialog that shows and edits the dealer account and user record passed in, and shows how much
 * of the account's allowed space is used. The caller sets Sys2kNum, AccountInfo and UserInfo
 * before showing it, since the Load handler reads all three. Button1_Click writes the boxes back
 * and saves each record only when it changed.
 */
using System;
using System.Drawing;
using Microsoft.VisualBasic;
using System.Windows.Forms;


namespace IScanner
{
	public partial class frmSpace : System.Windows.Forms.Form
	{
		
		public string Sys2kNum;
		public myAccount AccountInfo;
        public myUser UserInfo;
		
		public frmSpace()
		{
			Load += new System.EventHandler(frmSpace_Load);
			Sys2kNum = "";
			InitializeComponent();
		}
		
        private void Button1_Click(System.Object sender, System.EventArgs e)
        {
            // Nothing is written or saved while the two password boxes differ.
            if (txtPassword.Text != txtVerifyPassword.Text)
            {
                Interaction.MsgBox("The passwords do not match, you must fix this before continuing.", MsgBoxStyle.Critical, "Password");
                return;
            }

            AccountInfo.DealerName = txtCompany.Text;
            AccountInfo.City = txtCity.Text;
            AccountInfo.ContactPerson = txtContact.Text;
            AccountInfo.EmailAddress = txtContactEmailAddress.Text;
            AccountInfo.PhoneNumber = txtPhone.Text;
            // The password is stored encrypted; the Load handler decrypts it into both boxes, so
            // they match unless the user edits one.
            UserInfo.Password = Infinity.Security.modPassEncryption.EncryptUserPassword(txtPassword.Text);
            AccountInfo.State = txtState.Text;
            AccountInfo.Street = txtStreet.Text;
            AccountInfo.Zip = txtZip.Text;
            UserInfo.EmailAddress = txtUserEmailAddress.Text;

            // Csla's Save returns the saved object, which replaces the field; a record left
            // unchanged is not saved.
            if (AccountInfo.IsDirty)
            {
                AccountInfo = AccountInfo.Save();
            }

            if (UserInfo.IsDirty)
            {
                UserInfo = UserInfo.Save();
            }

            this.Close();
        }
        private void frmSpace_Load(object sender, System.EventArgs e)
        {
            double dblSpaceAllowed;
            Doc_SpaceUsed objDataUsed;
            Doc_SpaceAllowed objDataAllowed;
            double dblPercent;

            //This next line is very important
            //the font fo the dialog must be the
            //same font as the text boxees for 
            //alignment reasons

            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, 0);

            txtAccount.Text = AccountInfo.JalmebexNum;
            txtCompany.Text = AccountInfo.DealerName;
            txtCity.Text = AccountInfo.City;
            txtContact.Text = AccountInfo.ContactPerson;
            txtContactEmailAddress.Text = AccountInfo.EmailAddress;
            txtPhone.Text = AccountInfo.PhoneNumber;
            txtPassword.Text = Infinity.Security.modPassEncryption.DecryptUserPassword(UserInfo.Password);
            txtVerifyPassword.Text = Infinity.Security.modPassEncryption.DecryptUserPassword(UserInfo.Password);
            txtState.Text = AccountInfo.State;
            txtStreet.Text = AccountInfo.Street;
            // The stored user name carries the account number as prefix: "A100-user1" shows as
            // "user1".
            txtUser.Text = UserInfo.Username.Replace(AccountInfo.JalmebexNum + "-", "");
            txtZip.Text = AccountInfo.Zip;
            txtUserEmailAddress.Text = UserInfo.EmailAddress;
            txtBilling.Text = AccountInfo.JalmebexBillingNumber;

            objDataUsed = Doc_SpaceUsed.GetDoc_SpaceUsed(Sys2kNum);
            objDataAllowed = Doc_SpaceAllowed.GetDoc_SpaceAllowed(Sys2kNum);

            dblSpaceAllowed = objDataAllowed.SpaceAllowed;
            Infragistics.UltraGauge.Resources.RadialGauge GuageName;
            double dblSizeUsed = Math.Round((objDataUsed.Size / 1000.0), 2);

            // Percent of the allowance used: 450.5 of 500 gives 90.1, which turns the bar and
            // label red. 0 of 0 gives NaN, shown as 0, and at 120 the bar stops at 100 while the
            // label and gauge show 120.
            dblPercent = Math.Round((dblSizeUsed / dblSpaceAllowed) * 100, 2);
            if (double.IsNaN(dblPercent)) dblPercent = 0;
            PBSpace.Value = Convert.ToInt32(Math.Min(Math.Round(dblPercent), 100));
            if (dblPercent > 90)
            {
                PBSpace.FillAppearance.BackColor = Color.Red;
                lblSpace.ForeColor = Color.Red;
            }
            lblSpace.Text = "You have used " + Convert.ToString(dblSizeUsed) + " mbs of " + Convert.ToString(dblSpaceAllowed) + " which is " + Convert.ToString(dblPercent) + "%";

            GuageName = (Infragistics.UltraGauge.Resources.RadialGauge)UltraGauge1.Gauges[0];

            Infragistics.UltraGauge.Resources.GaugeMarker ActiveMarker;
            ActiveMarker = GuageName.Scales[0].Markers[0];
            ActiveMarker.Value = dblPercent;
        }
	}

}
