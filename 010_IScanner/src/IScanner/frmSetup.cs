/*
 * Runs a setup dialog that collects a cloud scanner account in one of three modes picked from an
 * option set: new company, existing ID with a new user, or existing ID with an existing user. The
 * constructor hooks Load, and Load selects mode 1. The option set's ValueChanged handler then
 * shows or hides the field groups, moves the credentials panel and resizes the form. The OK
 * handler validates the visible fields and registers or checks the ID through a SOAP client. It
 * stores the resulting ID in the public field Jalmebex and in a Sys2kNumber.txt file under the
 * user's application data folder, then closes. The second button only opens the terms dialog
 * modally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Infinity.Security;
using Conversions = Microsoft.VisualBasic.CompilerServices.Conversions;
namespace IScanner
{
    /// <summary>
    /// Designer-built form whose controls are created in InitializeComponent and exposed through
    /// internal properties; callers read the chosen ID from Jalmebex after the dialog closes.
    /// </summary>
    [DesignerGenerated()]
    public class frmSetup : Form
    {
        // Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // The finally block makes sure the base form is disposed even if disposing the
            // component container throws.
            try
            {
                // The container is disposed only on an explicit Dispose call, not from a
                // finalizer, and only when it was created.
                if (disposing && components is not null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var _lblUserName_Appearance = new Infragistics.Win.Appearance();
            var _lblPassword_Appearance = new Infragistics.Win.Appearance();
            var _lblVerifyPassword_Appearance = new Infragistics.Win.Appearance();
            var _lblCompany_Appearance = new Infragistics.Win.Appearance();
            var _UltraLabel5_Appearance = new Infragistics.Win.Appearance();
            var _lblAccount_Appearance = new Infragistics.Win.Appearance();
            var _lblEmailAddress_Appearance = new Infragistics.Win.Appearance();
            var _lblCity_Appearance = new Infragistics.Win.Appearance();
            var _lblZip_Appearance = new Infragistics.Win.Appearance();
            var _lblState_Appearance = new Infragistics.Win.Appearance();
            var _lblStreet_Appearance = new Infragistics.Win.Appearance();
            var _lblContact_Appearance = new Infragistics.Win.Appearance();
            var _lblPhone_Appearance = new Infragistics.Win.Appearance();
            var _UltraCheckEditor1_Appearance = new Infragistics.Win.Appearance();
            _txtUser = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            _lblUserName = new Infragistics.Win.Misc.UltraLabel();
            _lblPassword = new Infragistics.Win.Misc.UltraLabel();
            _txtPassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            _lblVerifyPassword = new Infragistics.Win.Misc.UltraLabel();
            _txtVerifyPassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            _lblCompany = new Infragistics.Win.Misc.UltraLabel();
            _txtCompany = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            _UltraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            _UltraButton1 = new Infragistics.Win.Misc.UltraButton();
            _UltraButton1.Click += new EventHandler(UltraButton1_Click);
            _UltraOptionSet1 = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            _UltraOptionSet1.ValueChanged += new EventHandler(UltraOptionSet1_ValueChanged);
            _lblAccount = new Infragistics.Win.Misc.UltraLabel();
            _txtAccount = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            _lblEmailAddress = new Infragistics.Win.Misc.UltraLabel();
            _txtEmailAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            _lblCity = new Infragistics.Win.Misc.UltraLabel();
            _txtCity = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            _txtZip = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            _lblZip = new Infragistics.Win.Misc.UltraLabel();
            _lblState = new Infragistics.Win.Misc.UltraLabel();
            _txtState = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            _lblStreet = new Infragistics.Win.Misc.UltraLabel();
            _txtStreet = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            _lblContact = new Infragistics.Win.Misc.UltraLabel();
            _txtContact = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            _lblPhone = new Infragistics.Win.Misc.UltraLabel();
            _txtPhone = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            _UltraCheckEditor1 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            _Panel1 = new Panel();
            _UltraButton2 = new Infragistics.Win.Misc.UltraButton();
            _UltraButton2.Click += new EventHandler(UltraButton2_Click);
            ((System.ComponentModel.ISupportInitialize)_txtUser).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_txtPassword).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_txtVerifyPassword).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_txtCompany).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_UltraOptionSet1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_txtAccount).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_txtEmailAddress).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_txtCity).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_txtZip).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_txtState).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_txtStreet).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_txtContact).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_txtPhone).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_UltraCheckEditor1).BeginInit();
            _Panel1.SuspendLayout();
            SuspendLayout();
            // 
            // txtUser
            // 
            this._txtUser.Location = new System.Drawing.Point(109, 27);
            this._txtUser.Name = "txtUser";
            this._txtUser.Size = new System.Drawing.Size(179, 21);
            this._txtUser.TabIndex = 1;
            // 
            // lblUserName
            // 
            this._lblUserName.Appearance = _lblUserName_Appearance;
            this._lblUserName.Appearance.TextHAlignAsString = "Right";
            this._lblUserName.Location = new System.Drawing.Point(3, 30);
            this._lblUserName.Name = "lblUserName";
            this._lblUserName.Size = new System.Drawing.Size(100, 22);
            this._lblUserName.TabIndex = 1;
            this._lblUserName.Text = "User Name:";
            // 
            // lblPassword
            // 
            this._lblPassword.Appearance = _lblPassword_Appearance;
            this._lblPassword.Appearance.TextHAlignAsString = "Right";
            this._lblPassword.Location = new System.Drawing.Point(3, 54);
            this._lblPassword.Name = "lblPassword";
            this._lblPassword.Size = new System.Drawing.Size(100, 22);
            this._lblPassword.TabIndex = 3;
            this._lblPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this._txtPassword.Location = new System.Drawing.Point(109, 52);
            this._txtPassword.Name = "txtPassword";
            this._txtPassword.PasswordChar = '*';
            this._txtPassword.Size = new System.Drawing.Size(179, 21);
            this._txtPassword.TabIndex = 2;
            // 
            // lblVerifyPassword
            // 
            this._lblVerifyPassword.Appearance = _lblVerifyPassword_Appearance;
            this._lblVerifyPassword.Appearance.TextHAlignAsString = "Right";
            this._lblVerifyPassword.Location = new System.Drawing.Point(3, 77);
            this._lblVerifyPassword.Name = "lblVerifyPassword";
            this._lblVerifyPassword.Size = new System.Drawing.Size(100, 22);
            this._lblVerifyPassword.TabIndex = 5;
            this._lblVerifyPassword.Text = "Verify Password:";
            // 
            // txtVerifyPassword
            // 
            this._txtVerifyPassword.Location = new System.Drawing.Point(109, 76);
            this._txtVerifyPassword.Name = "txtVerifyPassword";
            this._txtVerifyPassword.PasswordChar = '*';
            this._txtVerifyPassword.Size = new System.Drawing.Size(179, 21);
            this._txtVerifyPassword.TabIndex = 3;
            // 
            // lblCompany
            // 
            this._lblCompany.Appearance = _lblCompany_Appearance;
            this._lblCompany.Appearance.TextHAlignAsString = "Right";
            this._lblCompany.Location = new System.Drawing.Point(0, 81);
            this._lblCompany.Name = "lblCompany";
            this._lblCompany.Size = new System.Drawing.Size(145, 21);
            this._lblCompany.TabIndex = 8;
            this._lblCompany.Text = "Company/Personal Name:";
            // 
            // txtCompany
            // 
            this._txtCompany.Location = new System.Drawing.Point(151, 77);
            this._txtCompany.Name = "txtCompany";
            this._txtCompany.Size = new System.Drawing.Size(179, 21);
            this._txtCompany.TabIndex = 1;
            // 
            // UltraLabel5
            // 
            _UltraLabel5_Appearance.BackColor = Color.Navy;
            _UltraLabel5_Appearance.ForeColor = Color.White;
            _UltraLabel5_Appearance.TextHAlignAsString = "Center";
            _UltraLabel5_Appearance.TextVAlignAsString = "Middle";
            this._UltraLabel5.Appearance = _UltraLabel5_Appearance;
            this._UltraLabel5.Dock = DockStyle.Top;
            this._UltraLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            this._UltraLabel5.Location = new System.Drawing.Point(0, 0);
            this._UltraLabel5.Name = "UltraLabel5";
            this._UltraLabel5.Size = new System.Drawing.Size(433, 40);
            this._UltraLabel5.TabIndex = 9;
            this._UltraLabel5.Text = "Setup your Cloud Scanner Account.";
            // 
            // UltraButton1
            // 
            this._UltraButton1.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            this._UltraButton1.Location = new System.Drawing.Point(339, 347);
            this._UltraButton1.Name = "UltraButton1";
            this._UltraButton1.Size = new System.Drawing.Size(75, 23);
            this._UltraButton1.TabIndex = 10;
            this._UltraButton1.Text = "&OK";
            // 
            // UltraOptionSet1
            // 
            this._UltraOptionSet1.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
            object _label = "1";
            string _label1 = "New Company";
            object _label2 = "2";
            string _label3 = "Existing ID (New User)";
            object _label4 = "3";
            string _label5 = "Existing ID (Existing User)";
            this._UltraOptionSet1.Items.AddRange(new Infragistics.Win.ValueListItem[] { new Infragistics.Win.ValueListItem(_label, _label1), new Infragistics.Win.ValueListItem(_label2, _label3), new Infragistics.Win.ValueListItem(_label4, _label5) });
            this._UltraOptionSet1.ItemSpacingVertical = 5;
            this._UltraOptionSet1.Location = new System.Drawing.Point(5, 47);
            this._UltraOptionSet1.Name = "UltraOptionSet1";
            this._UltraOptionSet1.Size = new System.Drawing.Size(420, 24);
            this._UltraOptionSet1.TabIndex = 0;
            this._UltraOptionSet1.TextIndentation = 10;
            this._UltraOptionSet1.ValueMember = "1";
            // 
            // lblAccount
            // 
            this._lblAccount.Appearance = _lblAccount_Appearance;
            this._lblAccount.Appearance.TextHAlignAsString = "Right";
            this._lblAccount.Location = new System.Drawing.Point(14, 80);
            this._lblAccount.Name = "lblAccount";
            this._lblAccount.Size = new System.Drawing.Size(132, 21);
            this._lblAccount.TabIndex = 12;
            this._lblAccount.Text = "Cloud ID";
            this._lblAccount.Visible = false;
            // 
            // txtAccount
            // 
            this._txtAccount.Location = new System.Drawing.Point(151, 77);
            this._txtAccount.Name = "txtAccount";
            this._txtAccount.Size = new System.Drawing.Size(179, 21);
            this._txtAccount.TabIndex = 2;
            this._txtAccount.Visible = false;
            // 
            // lblEmailAddress
            // 
            this._lblEmailAddress.Appearance = _lblEmailAddress_Appearance;
            this._lblEmailAddress.Appearance.TextHAlignAsString = "Right";
            this._lblEmailAddress.Location = new System.Drawing.Point(3, 5);
            this._lblEmailAddress.Name = "lblEmailAddress";
            this._lblEmailAddress.Size = new System.Drawing.Size(100, 22);
            this._lblEmailAddress.TabIndex = 13;
            this._lblEmailAddress.Text = "Email Address:";
            // 
            // txtEmailAddress
            // 
            this._txtEmailAddress.Location = new System.Drawing.Point(109, 2);
            this._txtEmailAddress.Name = "txtEmailAddress";
            this._txtEmailAddress.Size = new System.Drawing.Size(179, 21);
            this._txtEmailAddress.TabIndex = 0;
            // 
            // lblCity
            // 
            this._lblCity.Appearance = _lblCity_Appearance;
            this._lblCity.Appearance.TextHAlignAsString = "Right";
            this._lblCity.Location = new System.Drawing.Point(45, 128);
            this._lblCity.Name = "lblCity";
            this._lblCity.Size = new System.Drawing.Size(100, 22);
            this._lblCity.TabIndex = 21;
            this._lblCity.Text = "City";
            // 
            // txtCity
            // 
            this._txtCity.Location = new System.Drawing.Point(151, 125);
            this._txtCity.Name = "txtCity";
            this._txtCity.Size = new System.Drawing.Size(179, 21);
            this._txtCity.TabIndex = 4;
            // 
            // txtZip
            // 
            this._txtZip.Location = new System.Drawing.Point(151, 173);
            this._txtZip.Name = "txtZip";
            this._txtZip.Size = new System.Drawing.Size(179, 21);
            this._txtZip.TabIndex = 6;
            // 
            // lblZip
            // 
            this._lblZip.Appearance = _lblZip_Appearance;
            this._lblZip.Appearance.TextHAlignAsString = "Right";
            this._lblZip.Location = new System.Drawing.Point(45, 174);
            this._lblZip.Name = "lblZip";
            this._lblZip.Size = new System.Drawing.Size(100, 22);
            this._lblZip.TabIndex = 18;
            this._lblZip.Text = "Zip";
            // 
            // lblState
            // 
            this._lblState.Appearance = _lblState_Appearance;
            this._lblState.Appearance.TextHAlignAsString = "Right";
            this._lblState.Location = new System.Drawing.Point(45, 151);
            this._lblState.Name = "lblState";
            this._lblState.Size = new System.Drawing.Size(100, 22);
            this._lblState.TabIndex = 15;
            this._lblState.Text = "State";
            // 
            // txtState
            // 
            this._txtState.Location = new System.Drawing.Point(151, 149);
            this._txtState.Name = "txtState";
            this._txtState.Size = new System.Drawing.Size(179, 21);
            this._txtState.TabIndex = 5;
            // 
            // lblStreet
            // 
            this._lblStreet.Appearance = _lblStreet_Appearance;
            this._lblStreet.Appearance.TextHAlignAsString = "Right";
            this._lblStreet.Location = new System.Drawing.Point(45, 104);
            this._lblStreet.Name = "lblStreet";
            this._lblStreet.Size = new System.Drawing.Size(100, 22);
            this._lblStreet.TabIndex = 14;
            this._lblStreet.Text = "Street Address";
            // 
            // txtStreet
            // 
            this._txtStreet.Location = new System.Drawing.Point(151, 101);
            this._txtStreet.Name = "txtStreet";
            this._txtStreet.Size = new System.Drawing.Size(179, 21);
            this._txtStreet.TabIndex = 3;
            // 
            // lblContact
            // 
            this._lblContact.Appearance = _lblContact_Appearance;
            this._lblContact.Appearance.TextHAlignAsString = "Right";
            this._lblContact.Location = new System.Drawing.Point(45, 224);
            this._lblContact.Name = "lblContact";
            this._lblContact.Size = new System.Drawing.Size(100, 22);
            this._lblContact.TabIndex = 29;
            this._lblContact.Text = "Contact Person";
            // 
            // txtContact
            // 
            this._txtContact.Location = new System.Drawing.Point(151, 221);
            this._txtContact.Name = "txtContact";
            this._txtContact.Size = new System.Drawing.Size(179, 21);
            this._txtContact.TabIndex = 8;
            // 
            // lblPhone
            // 
            this._lblPhone.Appearance = _lblPhone_Appearance;
            this._lblPhone.Appearance.TextHAlignAsString = "Right";
            this._lblPhone.Location = new System.Drawing.Point(45, 200);
            this._lblPhone.Name = "lblPhone";
            this._lblPhone.Size = new System.Drawing.Size(100, 22);
            this._lblPhone.TabIndex = 22;
            this._lblPhone.Text = "Phone Number";
            // 
            // txtPhone
            // 
            this._txtPhone.Location = new System.Drawing.Point(151, 197);
            this._txtPhone.Name = "txtPhone";
            this._txtPhone.Size = new System.Drawing.Size(179, 21);
            this._txtPhone.TabIndex = 7;
            // 
            // UltraCheckEditor1
            // 
            _UltraCheckEditor1_Appearance.ForeColor = Color.Blue;
            this._UltraCheckEditor1.Appearance = _UltraCheckEditor1_Appearance;
            this._UltraCheckEditor1.Location = new System.Drawing.Point(45, 386);
            this._UltraCheckEditor1.Name = "UltraCheckEditor1";
            this._UltraCheckEditor1.Size = new System.Drawing.Size(280, 13);
            this._UltraCheckEditor1.TabIndex = 30;
            this._UltraCheckEditor1.Text = "I have read and accept the terms & conditions.";
            this._UltraCheckEditor1.Visible = false;
            // 
            // Panel1
            // 
            _Panel1.Controls.Add(this.lblEmailAddress);
            _Panel1.Controls.Add(this.txtUser);
            _Panel1.Controls.Add(this.lblUserName);
            _Panel1.Controls.Add(this.txtPassword);
            _Panel1.Controls.Add(this.lblPassword);
            _Panel1.Controls.Add(this.lblVerifyPassword);
            _Panel1.Controls.Add(this.txtVerifyPassword);
            _Panel1.Controls.Add(this.txtEmailAddress);
            this._Panel1.Location = new System.Drawing.Point(42, 244);
            this._Panel1.Name = "Panel1";
            this._Panel1.Size = new System.Drawing.Size(298, 102);
            this._Panel1.TabIndex = 9;
            // 
            // UltraButton2
            // 
            this._UltraButton2.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            this._UltraButton2.Location = new System.Drawing.Point(95, 360);
            this._UltraButton2.Name = "UltraButton2";
            this._UltraButton2.Size = new System.Drawing.Size(175, 20);
            this._UltraButton2.TabIndex = 4;
            this._UltraButton2.Text = "View Terms && Conditions";
            this._UltraButton2.Visible = false;
            // 
            // frmSetup
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(433, 373);
            this.Controls.Add(this._UltraButton2);
            this.Controls.Add(this._Panel1);
            this.Controls.Add(this.lblContact);
            this.Controls.Add(this._UltraCheckEditor1);
            this.Controls.Add(this.txtContact);
            this.Controls.Add(this.lblPhone);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.lblCity);
            this.Controls.Add(this.txtCity);
            this.Controls.Add(this.txtZip);
            this.Controls.Add(this.lblZip);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.txtState);
            this.Controls.Add(this.lblStreet);
            this.Controls.Add(this.txtStreet);
            this.Controls.Add(this.lblAccount);
            this.Controls.Add(this.txtAccount);
            this.Controls.Add(this._UltraOptionSet1);
            this.Controls.Add(this._UltraButton1);
            this.Controls.Add(this._UltraLabel5);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.txtCompany);
            this.Name = "frmSetup";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Setup";
            ((System.ComponentModel.ISupportInitialize)this._txtUser).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._txtPassword).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._txtVerifyPassword).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._txtCompany).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._UltraOptionSet1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._txtAccount).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._txtEmailAddress).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._txtCity).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._txtZip).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._txtState).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._txtStreet).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._txtContact).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._txtPhone).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._UltraCheckEditor1).EndInit();
            _Panel1.ResumeLayout(false);
            _Panel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Each control property below wraps a private field. Its setter is marked Synchronized, so
        /// assignments lock on the form instance; reads are not locked.
        /// </summary>
        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtUser
        {
            get
            {
                return _txtUser;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtUser = value;
            }
        }

        private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtUser;

        internal virtual Infragistics.Win.Misc.UltraLabel lblUserName
        {
            get
            {
                return _lblUserName;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblUserName = value;
            }
        }

        private Infragistics.Win.Misc.UltraLabel _lblUserName;

        internal virtual Infragistics.Win.Misc.UltraLabel lblPassword
        {
            get
            {
                return _lblPassword;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblPassword = value;
            }
        }

        private Infragistics.Win.Misc.UltraLabel _lblPassword;

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPassword
        {
            get
            {
                return _txtPassword;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtPassword = value;
            }
        }

        private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPassword;

        internal virtual Infragistics.Win.Misc.UltraLabel lblVerifyPassword
        {
            get
            {
                return _lblVerifyPassword;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblVerifyPassword = value;
            }
        }

        private Infragistics.Win.Misc.UltraLabel _lblVerifyPassword;

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtVerifyPassword
        {
            get
            {
                return _txtVerifyPassword;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtVerifyPassword = value;
            }
        }

        private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtVerifyPassword;

        internal virtual Infragistics.Win.Misc.UltraLabel lblCompany
        {
            get
            {
                return _lblCompany;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblCompany = value;
            }
        }

        private Infragistics.Win.Misc.UltraLabel _lblCompany;

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtCompany
        {
            get
            {
                return _txtCompany;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtCompany = value;
            }
        }

        private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtCompany;

        internal virtual Infragistics.Win.Misc.UltraLabel UltraLabel5
        {
            get
            {
                return _UltraLabel5;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _UltraLabel5 = value;
            }
        }

        private Infragistics.Win.Misc.UltraLabel _UltraLabel5;

        internal virtual Infragistics.Win.Misc.UltraButton UltraButton1
        {
            get
            {
                return _UltraButton1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Reassigning the button moves the Click subscription to the new instance, so the
                // handler never stays attached to a replaced button or runs twice.
                // InitializeComponent writes the backing field and subscribes directly, so this
                // path runs only on later reassignment.
                EventHandler handler = UltraButton1_Click;
                if (_UltraButton1 is not null)
                {
                    _UltraButton1.Click -= handler;
                }

                _UltraButton1 = value;
                if (_UltraButton1 is not null)
                {
                    _UltraButton1.Click += handler;
                }
            }
        }

        private Infragistics.Win.Misc.UltraButton _UltraButton1;

        internal virtual Infragistics.Win.UltraWinEditors.UltraOptionSet UltraOptionSet1
        {
            get
            {
                return _UltraOptionSet1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Same rewiring as the OK button, so the layout handler follows whichever option
                // set is currently assigned.
                EventHandler handler = UltraOptionSet1_ValueChanged;
                if (_UltraOptionSet1 is not null)
                {
                    _UltraOptionSet1.ValueChanged -= handler;
                }

                _UltraOptionSet1 = value;
                if (_UltraOptionSet1 is not null)
                {
                    _UltraOptionSet1.ValueChanged += handler;
                }
            }
        }

        private Infragistics.Win.UltraWinEditors.UltraOptionSet _UltraOptionSet1;

        internal virtual Infragistics.Win.Misc.UltraLabel lblAccount
        {
            get
            {
                return _lblAccount;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblAccount = value;
            }
        }

        private Infragistics.Win.Misc.UltraLabel _lblAccount;

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtAccount
        {
            get
            {
                return _txtAccount;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtAccount = value;
            }
        }

        private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtAccount;

        internal virtual Infragistics.Win.Misc.UltraLabel lblEmailAddress
        {
            get
            {
                return _lblEmailAddress;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblEmailAddress = value;
            }
        }

        private Infragistics.Win.Misc.UltraLabel _lblEmailAddress;

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtEmailAddress
        {
            get
            {
                return _txtEmailAddress;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtEmailAddress = value;
            }
        }

        private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtEmailAddress;

        internal virtual Infragistics.Win.Misc.UltraLabel lblCity
        {
            get
            {
                return _lblCity;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblCity = value;
            }
        }

        private Infragistics.Win.Misc.UltraLabel _lblCity;

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtCity
        {
            get
            {
                return _txtCity;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtCity = value;
            }
        }

        private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtCity;

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtZip
        {
            get
            {
                return _txtZip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtZip = value;
            }
        }

        private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtZip;

        internal virtual Infragistics.Win.Misc.UltraLabel lblZip
        {
            get
            {
                return _lblZip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblZip = value;
            }
        }

        private Infragistics.Win.Misc.UltraLabel _lblZip;

        internal virtual Infragistics.Win.Misc.UltraLabel lblState
        {
            get
            {
                return _lblState;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblState = value;
            }
        }

        private Infragistics.Win.Misc.UltraLabel _lblState;

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtState
        {
            get
            {
                return _txtState;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtState = value;
            }
        }

        private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtState;

        internal virtual Infragistics.Win.Misc.UltraLabel lblStreet
        {
            get
            {
                return _lblStreet;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblStreet = value;
            }
        }

        private Infragistics.Win.Misc.UltraLabel _lblStreet;

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtStreet
        {
            get
            {
                return _txtStreet;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtStreet = value;
            }
        }

        private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtStreet;

        internal virtual Infragistics.Win.Misc.UltraLabel lblContact
        {
            get
            {
                return _lblContact;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblContact = value;
            }
        }

        private Infragistics.Win.Misc.UltraLabel _lblContact;

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtContact
        {
            get
            {
                return _txtContact;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtContact = value;
            }
        }

        private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtContact;

        internal virtual Infragistics.Win.Misc.UltraLabel lblPhone
        {
            get
            {
                return _lblPhone;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblPhone = value;
            }
        }

        private Infragistics.Win.Misc.UltraLabel _lblPhone;

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPhone
        {
            get
            {
                return _txtPhone;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtPhone = value;
            }
        }

        private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPhone;

        internal virtual Infragistics.Win.UltraWinEditors.UltraCheckEditor UltraCheckEditor1
        {
            get
            {
                return _UltraCheckEditor1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _UltraCheckEditor1 = value;
            }
        }

        private Infragistics.Win.UltraWinEditors.UltraCheckEditor _UltraCheckEditor1;

        /// <summary>
        /// The panel holds the email, user name and both password controls, so moving the panel in
        /// UltraOptionSet1_ValueChanged moves that whole group together.
        /// </summary>
        internal virtual Panel Panel1
        {
            get
            {
                return _Panel1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Panel1 = value;
            }
        }

        private Panel _Panel1;

        internal virtual Infragistics.Win.Misc.UltraButton UltraButton2
        {
            get
            {
                return _UltraButton2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Keeps the terms button's Click subscription on the current instance only, as
                // with the OK button.
                EventHandler handler = UltraButton2_Click;
                if (_UltraButton2 is not null)
                {
                    _UltraButton2.Click -= handler;
                }

                _UltraButton2 = value;
                if (_UltraButton2 is not null)
                {
                    _UltraButton2.Click += handler;
                }
            }
        }

        private Infragistics.Win.Misc.UltraButton _UltraButton2;

        public frmSetup()
        {
            // Load is hooked before the controls exist; the handler runs only once the form is
            // shown, after InitializeComponent has finished.
            Load += frmSetup_Load;
            // Starts empty, so a caller that reads it after the dialog closes without a completed
            // setup gets an empty string rather than null.
            Jalmebex = "";
            InitializeComponent();
        }

        /// <summary>
        /// Public result of the dialog: in mode 1 the generated 8-character ID, in modes 2 and 3
        /// the text typed into the account box. It is also the text written to Sys2kNumber.txt.
        /// </summary>
        public string Jalmebex;

        /// <summary>
        /// Tells the JIT not to inline or optimize this handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
        private void UltraButton1_Click(object sender, EventArgs e)
        {
            // Declared at method scope and reassigned on each pass of the drive loop near the end.
            string strDrive;

            // Binary, case-sensitive comparison that runs before the mode is checked, so a
            // mismatch in the two password boxes blocks every mode. The method returns and the
            // form stays open for correction.
            if (Operators.CompareString(txtPassword.Text, txtVerifyPassword.Text, false) != 0)
            {
                Interaction.MsgBox("The passwords you entered are different, please fix this before setup can finish.", MsgBoxStyle.OkOnly);
                return;
            }

            // Late-bound comparison of the option set's value with the mode number, using Visual
            // Basic comparison rules.
            if (Operators.ConditionalCompareObjectEqual(UltraOptionSet1.Value, 1, false))
            {
                // The non-short-circuit | evaluates every length check; any single empty field
                // fails the whole test. The verify box is not listed because it was already shown
                // to equal the password.
                if (txtUser.Text.Length <= 0 | txtPassword.Text.Length <= 0 | txtEmailAddress.Text.Length <= 0 | txtCompany.Text.Length <= 0 | txtStreet.Text.Length <= 0 | txtCity.Text.Length <= 0 | txtState.Text.Length <= 0 | txtZip.Text.Length <= 0 | txtContact.Text.Length <= 0 | txtPhone.Text.Length <= 0)
                {
                    Interaction.MsgBox("All fields must be filled out, and terms accepted in order to complete the setup process.", MsgBoxStyle.OkOnly);
                    return;
                }

                // Takes the first 8 characters of a new GUID's string form, which are always hex
                // digits because the first hyphen sits at index 8. For example, "3f2a9c1e-7b…"
                // gives "3f2a9c1e".
                string randomNumber = Guid.NewGuid().ToString().Substring(0, 8);
                // Assigned before the service call, so the field keeps this value even when the
                // call below throws and the method returns.
                Jalmebex = randomNumber;

                try
                {
                    // GetTempFileName creates an empty .tmp file. The download goes to the same
                    // path with ".tmp" replaced by ".txt", for example tmpA1B2.tmp becomes
                    // tmpA1B2.txt, and that text is read back as the terms version to send with
                    // the registration.
                    string strFilePath = My.MyProject.Computer.FileSystem.GetTempFileName();
                    My.MyProject.Computer.Network.DownloadFile("http://scanner-cloud.example/FileManagement/termsConditionsVer.txt", strFilePath.Replace(".tmp", ".txt"));

                    string strTermsVer = My.MyProject.Computer.FileSystem.ReadAllText(strFilePath.Replace(".tmp", ".txt"));
                    var ws = new PasswordSVC.SyncSoapClient();
                    // The password goes through modPassEncryption.EncryptUserPassword before it is
                    // sent. The string "2000" is converted to the integer 2000 for the fourth
                    // argument, and the email text is passed in two argument positions.
                    ws.AddUserInformation(randomNumber, txtUser.Text, modPassEncryption.EncryptUserPassword(txtPassword.Text), Conversions.ToInteger("2000"), txtCompany.Text, txtEmailAddress.Text, txtStreet.Text, txtCity.Text, txtState.Text, txtZip.Text, txtPhone.Text, txtContact.Text, txtEmailAddress.Text, strTermsVer);
                }
                catch (Exception ex)
                {
                    // Any failure in the download, the file read or the service call shows the
                    // same connection message. The method returns before saving or closing, so the
                    // user can retry.
                    ProjectData.SetProjectError(ex);
                    Interaction.MsgBox("Setup could not contact the Cloud service. Please check your connection and try again.", MsgBoxStyle.Critical, "Setup");
                    ProjectData.ClearProjectError();
                    return;
                }
            }
            else if (Operators.ConditionalCompareObjectEqual(UltraOptionSet1.Value, 2, false))
            {
                // Mode 2 needs the typed account plus credentials; the address and company fields
                // are hidden in this mode and are not checked.
                if (txtAccount.Text.Length <= 0 | txtPassword.Text.Length <= 0 | txtEmailAddress.Text.Length <= 0 | txtUser.Text.Length <= 0)
                {
                    Interaction.MsgBox("All fields must be filled out, and terms accepted in order to complete the setup process.", MsgBoxStyle.OkOnly);
                    return;
                }

                // In this mode the ID comes from the user and is stored before the service
                // replies, as in mode 1.
                string jalmebexTmp = txtAccount.Text;
                Jalmebex = jalmebexTmp;
                try
                {
                    string strFilePath = My.MyProject.Computer.FileSystem.GetTempFileName();
                    My.MyProject.Computer.Network.DownloadFile("http://scanner-cloud.example/FileManagement/termsConditionsVer.txt", strFilePath.Replace(".tmp", ".txt"));

                    string strTermsVer = My.MyProject.Computer.FileSystem.ReadAllText(strFilePath.Replace(".tmp", ".txt"));
                    var ws = new PasswordSVC.SyncSoapClient();
                    string retVal = ws.AddUserToExistingDealer(jalmebexTmp, txtUser.Text, modPassEncryption.EncryptUserPassword(txtPassword.Text), txtEmailAddress.Text, strTermsVer);
                    // A reply containing "Exist" is treated as an unknown ID and stops setup. Any
                    // other reply falls through to the save step below.
                    if (retVal.Contains("Exist"))
                    {
                        Interaction.MsgBox("The Cloud ID you entered does not exist.", MsgBoxStyle.Critical, "No Account");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    Interaction.MsgBox("Setup could not contact the Cloud service. Please check your connection and try again.", MsgBoxStyle.Critical, "Setup");
                    ProjectData.ClearProjectError();
                    return;
                }
            }

            else if (Operators.ConditionalCompareObjectEqual(UltraOptionSet1.Value, 3, false))
            {
                // Mode 3 checks only the account box; the credential and address fields are all
                // hidden in this mode.
                if (txtAccount.Text.Length <= 0)
                {
                    Interaction.MsgBox("All fields must be filled out, and terms accepted in order to complete the setup process.", MsgBoxStyle.OkOnly);
                    return;
                }

                string jalmebexTmp = txtAccount.Text;
                try
                {
                    var ws = new PasswordSVC.SyncSoapClient();
                    // The service result is turned into a string and then parsed as a Boolean, so
                    // a reply such as "True" passes and "False" stops setup.
                    string retSTR = Conversions.ToString(ws.CheckSys2kNumberExists(jalmebexTmp));
                    if (!Conversions.ToBoolean(retSTR))
                    {
                        Interaction.MsgBox("The Cloud ID you entered does not exist.", MsgBoxStyle.Critical, "No Account");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    // In this mode a thrown error, including a network failure, is reported with
                    // the same "does not exist" message as a false reply.
                    Interaction.MsgBox("The Cloud ID you entered does not exist.", MsgBoxStyle.Critical, "No Account");
                    ProjectData.ClearProjectError();
                    return;
                }

                // Unlike modes 1 and 2, the ID is stored only after the service confirms it.
                Jalmebex = jalmebexTmp;
            }

            // Reached for every mode that passed its checks. If the value matches none of 1, 2 or
            // 3, no branch runs and Jalmebex keeps its earlier value. strPath is filled by the
            // folder-creation loop and reused for the Salesman.txt copy.
            string strPath = null;
            try
            {
                string strFileDir = string.Empty;
                strFileDir = My.MyProject.Computer.FileSystem.SpecialDirectories.CurrentUserApplicationData;
                strFileDir = Strings.Replace(strFileDir, @"\" + My.MyProject.Application.Info.Version.ToString(), "", 1, -1, CompareMethod.Binary).Replace(My.MyProject.Application.Info.CompanyName.ToString().Replace(".", ""), "") + @"\IScanner\";
                try
                {
                    // Splitting on backslashes yields empty pieces for doubled or trailing
                    // separators. The length check skips them, so the example above creates
                    // …\Roaming, …\Roaming\Prod and …\Roaming\Prod\IScanner one level at a time.
                    string[] strAry = strFileDir.Split(@"\".ToCharArray());
                    int i;
                    // Starts from the drive part, for example "C:". strPath ends without a
                    // trailing backslash, which the Salesman.txt copy relies on when it appends
                    // its own separator.
                    strPath = strAry[0];
                    for (i = 1; i <= strAry.Length - 1; i++)
                    {
                        if (strAry[i].Length > 0)
                        {
                            strPath = strPath + @"\" + strAry[i];
                            if (!System.IO.Directory.Exists(strPath))
                            {
                                System.IO.Directory.CreateDirectory(strPath);
                            }
                        }
                    }

                    // Overwrites the file with the current ID (the append argument is false), so
                    // running setup again replaces the saved ID.
                    My.MyProject.Computer.FileSystem.WriteAllText(strFileDir + @"\Sys2kNumber.txt", Jalmebex, false);
                }
                catch (Exception ex)
                {
                    // Errors while creating folders or writing the ID file are swallowed here, so
                    // the drive scan below still runs.
                    ProjectData.SetProjectError(ex);
                    ProjectData.ClearProjectError();
                }

                // Look for a Salesman.txt file in the root of each drive
                foreach (System.IO.DriveInfo strDrive_loopVariable in My.MyProject.Computer.FileSystem.Drives)
                {
                    // Each drive gets its own try block, so a drive that cannot be read does not
                    // stop the scan of the remaining drives.
                    strDrive = strDrive_loopVariable.RootDirectory.FullName;
                    try
                    {
                        // Searches only the top level of the drive root. When a match is found,
                        // the first one is copied into the IScanner folder.
                        var results = My.MyProject.Computer.FileSystem.GetFiles(strDrive, Microsoft.VisualBasic.FileIO.SearchOption.SearchTopLevelOnly, "Salesman.txt");
                        if (results.Count > 0)
                            System.IO.File.Copy(results[0], strPath + @"\Salesman.txt");
                    }
                    catch (Exception ex)
                    {
                        // File.Copy is called without overwrite, so once a Salesman.txt is in
                        // place, later matches throw here and are ignored. The first drive in
                        // enumeration order that has the file wins.
                        ProjectData.SetProjectError(ex);
                        ProjectData.ClearProjectError();
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ex2 = ex;
                // Any error not caught by the inner handlers is reported through its inner
                // exception's message, and execution then continues to Close.
                Interaction.MsgBox(ex2.InnerException.Message.ToString(), MsgBoxStyle.OkOnly);
                ProjectData.ClearProjectError();
            }

            // Closes after the save step whatever its outcome; only the validation and service
            // failures above return early and leave the form open.
            Close();
        }

        /// <summary>
        /// Applies the layout for the selected mode. Mode 1 shows every field, puts the credentials
        /// panel at y=244 and sizes the form 449×451. Mode 2 hides the company and address fields,
        /// shows the account box, moves the panel up to y=100 and shrinks the form to 449×315. Mode
        /// 3 uses the mode 2 layout and also hides every control inside the panel, leaving only the
        /// account box to fill.
        /// </summary>
        private void UltraOptionSet1_ValueChanged(object sender, EventArgs e)
        {
            if (Operators.ConditionalCompareObjectEqual(UltraOptionSet1.Value, 1, false))
            {
                lblAccount.Visible = false;
                txtAccount.Visible = false;
                lblCompany.Visible = true;
                txtCompany.Visible = true;
                txtStreet.Visible = true;
                txtState.Visible = true;
                txtCity.Visible = true;
                txtZip.Visible = true;
                txtContact.Visible = true;
                txtPhone.Visible = true;
                lblStreet.Visible = true;
                lblState.Visible = true;
                lblCity.Visible = true;
                lblZip.Visible = true;
                lblContact.Visible = true;
                lblPhone.Visible = true;
                lblEmailAddress.Visible = true;
                lblUserName.Visible = true;
                lblPassword.Visible = true;
                lblVerifyPassword.Visible = true;
                txtEmailAddress.Visible = true;
                txtUser.Visible = true;
                txtPassword.Visible = true;
                txtVerifyPassword.Visible = true;
                // The panel's position and the form's size are set here on each mode change,
                // taking over from the design-time client size of 433×373.
                Panel1.Location = new System.Drawing.Point(42, 244);
                Size = new System.Drawing.Size(449, 451);
            }
            else if (Operators.ConditionalCompareObjectEqual(UltraOptionSet1.Value, 2, false))
            {
                lblAccount.Visible = true;
                txtAccount.Visible = true;
                lblCompany.Visible = false;
                txtCompany.Visible = false;
                txtStreet.Visible = false;
                txtState.Visible = false;
                txtCity.Visible = false;
                txtZip.Visible = false;
                txtContact.Visible = false;
                txtPhone.Visible = false;
                lblStreet.Visible = false;
                lblState.Visible = false;
                lblCity.Visible = false;
                lblZip.Visible = false;
                lblContact.Visible = false;
                lblPhone.Visible = false;
                // The panel moves up into the space freed by the hidden address fields, just below
                // the account box at y=77.
                Panel1.Location = new System.Drawing.Point(42, 100);
                Size = new System.Drawing.Size(449, 315);
                lblEmailAddress.Visible = true;
                lblUserName.Visible = true;
                lblPassword.Visible = true;
                lblVerifyPassword.Visible = true;
                txtEmailAddress.Visible = true;
                txtUser.Visible = true;
                txtPassword.Visible = true;
                txtVerifyPassword.Visible = true;
            }
            else if (Operators.ConditionalCompareObjectEqual(UltraOptionSet1.Value, 3, false))
            {
                lblAccount.Visible = true;
                txtAccount.Visible = true;
                lblCompany.Visible = false;
                txtCompany.Visible = false;
                txtStreet.Visible = false;
                txtState.Visible = false;
                txtCity.Visible = false;
                txtZip.Visible = false;
                txtContact.Visible = false;
                txtPhone.Visible = false;
                lblStreet.Visible = false;
                lblState.Visible = false;
                lblCity.Visible = false;
                lblZip.Visible = false;
                lblContact.Visible = false;
                lblPhone.Visible = false;
                // The panel itself stays visible at the same spot as in mode 2; the eight lines
                // below only hide its child controls.
                Panel1.Location = new System.Drawing.Point(42, 100);
                Size = new System.Drawing.Size(449, 315);
                lblEmailAddress.Visible = false;
                lblUserName.Visible = false;
                lblPassword.Visible = false;
                lblVerifyPassword.Visible = false;
                txtEmailAddress.Visible = false;
                txtUser.Visible = false;
                txtPassword.Visible = false;
                txtVerifyPassword.Visible = false;
            }
        }

        private void frmSetup_Load(object sender, EventArgs e)
        {
            // Selecting mode 1 here raises ValueChanged, so the full new-company layout is applied
            // before the form first appears.
            UltraOptionSet1.Value = 1;
            // Sets an 11-pixel regular font on the form at load, after the designer has already
            // laid out the controls.
            Font = new System.Drawing.Font("Microsoft Sans Serif", 11.0f, System.Drawing.FontStyle.Regular, GraphicsUnit.Pixel, Conversions.ToByte(0));
        }

        private void UltraButton2_Click(object sender, EventArgs e)
        {
            // Shows the terms dialog modally, so setup is blocked until that dialog is closed;
            // nothing from it is read back here.
            var frmTerms = new frmTerms();
            frmTerms.ShowDialog();
        }
    }
}
