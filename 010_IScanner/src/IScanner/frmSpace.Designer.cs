using Microsoft.VisualBasic;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinProgressBar;
using Infragistics.UltraGauge.Resources;
using Infragistics.Win.UltraWinGauge;


namespace IScanner
{
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class frmSpace : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		
		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.UltraGauge.Resources.RadialGauge radialGauge1 = new Infragistics.UltraGauge.Resources.RadialGauge();
            Infragistics.UltraGauge.Resources.BrushElementGroup brushElementGroup3 = new Infragistics.UltraGauge.Resources.BrushElementGroup();
            Infragistics.UltraGauge.Resources.MultiStopRadialGradientBrushElement multiStopRadialGradientBrushElement1 = new Infragistics.UltraGauge.Resources.MultiStopRadialGradientBrushElement();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSpace));
            Infragistics.UltraGauge.Resources.ColorStop colorStop7 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop8 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop9 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.MultiStopRadialGradientBrushElement multiStopRadialGradientBrushElement2 = new Infragistics.UltraGauge.Resources.MultiStopRadialGradientBrushElement();
            Infragistics.UltraGauge.Resources.ColorStop colorStop10 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop11 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop12 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop13 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop14 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.MultiStopRadialGradientBrushElement multiStopRadialGradientBrushElement3 = new Infragistics.UltraGauge.Resources.MultiStopRadialGradientBrushElement();
            Infragistics.UltraGauge.Resources.ColorStop colorStop15 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop16 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop17 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop18 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop19 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.MultiStopRadialGradientBrushElement multiStopRadialGradientBrushElement4 = new Infragistics.UltraGauge.Resources.MultiStopRadialGradientBrushElement();
            Infragistics.UltraGauge.Resources.ColorStop colorStop20 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop21 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop22 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop23 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop24 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.SolidFillBrushElement solidFillBrushElement16 = new Infragistics.UltraGauge.Resources.SolidFillBrushElement();
            Infragistics.UltraGauge.Resources.BrushElementGroup brushElementGroup4 = new Infragistics.UltraGauge.Resources.BrushElementGroup();
            Infragistics.UltraGauge.Resources.MultiStopRadialGradientBrushElement multiStopRadialGradientBrushElement5 = new Infragistics.UltraGauge.Resources.MultiStopRadialGradientBrushElement();
            Infragistics.UltraGauge.Resources.ColorStop colorStop25 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop26 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop27 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop28 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop29 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.MultiStopRadialGradientBrushElement multiStopRadialGradientBrushElement6 = new Infragistics.UltraGauge.Resources.MultiStopRadialGradientBrushElement();
            Infragistics.UltraGauge.Resources.ColorStop colorStop30 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop31 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop32 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.ColorStop colorStop33 = new Infragistics.UltraGauge.Resources.ColorStop();
            Infragistics.UltraGauge.Resources.RadialGaugeScale radialGaugeScale3 = new Infragistics.UltraGauge.Resources.RadialGaugeScale();
            Infragistics.UltraGauge.Resources.NumericAxis numericAxis3 = new Infragistics.UltraGauge.Resources.NumericAxis();
            Infragistics.UltraGauge.Resources.SolidFillBrushElement solidFillBrushElement17 = new Infragistics.UltraGauge.Resources.SolidFillBrushElement();
            Infragistics.UltraGauge.Resources.SolidFillBrushElement solidFillBrushElement18 = new Infragistics.UltraGauge.Resources.SolidFillBrushElement();
            Infragistics.UltraGauge.Resources.RadialGaugeNeedle radialGaugeNeedle3 = new Infragistics.UltraGauge.Resources.RadialGaugeNeedle();
            Infragistics.UltraGauge.Resources.SimpleGradientBrushElement simpleGradientBrushElement5 = new Infragistics.UltraGauge.Resources.SimpleGradientBrushElement();
            Infragistics.UltraGauge.Resources.RadialGradientBrushElement radialGradientBrushElement6 = new Infragistics.UltraGauge.Resources.RadialGradientBrushElement();
            Infragistics.UltraGauge.Resources.SolidFillBrushElement solidFillBrushElement19 = new Infragistics.UltraGauge.Resources.SolidFillBrushElement();
            Infragistics.UltraGauge.Resources.StrokeElement strokeElement2 = new Infragistics.UltraGauge.Resources.StrokeElement();
            Infragistics.UltraGauge.Resources.SolidFillBrushElement solidFillBrushElement20 = new Infragistics.UltraGauge.Resources.SolidFillBrushElement();
            Infragistics.UltraGauge.Resources.RadialGaugeRange radialGaugeRange7 = new Infragistics.UltraGauge.Resources.RadialGaugeRange();
            Infragistics.UltraGauge.Resources.SolidFillBrushElement solidFillBrushElement21 = new Infragistics.UltraGauge.Resources.SolidFillBrushElement();
            Infragistics.UltraGauge.Resources.RadialGaugeRange radialGaugeRange8 = new Infragistics.UltraGauge.Resources.RadialGaugeRange();
            Infragistics.UltraGauge.Resources.SolidFillBrushElement solidFillBrushElement24 = new Infragistics.UltraGauge.Resources.SolidFillBrushElement();
            Infragistics.UltraGauge.Resources.RadialGaugeRange radialGaugeRange9 = new Infragistics.UltraGauge.Resources.RadialGaugeRange();
            Infragistics.UltraGauge.Resources.HatchBrushElement hatchBrushElement3 = new Infragistics.UltraGauge.Resources.HatchBrushElement();
            this.lblSpace = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Button1 = new System.Windows.Forms.Button();
            this.PBSpace = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.UltraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.txtUserEmailAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblEmailAddress = new Infragistics.Win.Misc.UltraLabel();
            this.txtUser = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblContact = new Infragistics.Win.Misc.UltraLabel();
            this.lblUserName = new Infragistics.Win.Misc.UltraLabel();
            this.txtContact = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtPassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblPhone = new Infragistics.Win.Misc.UltraLabel();
            this.lblPassword = new Infragistics.Win.Misc.UltraLabel();
            this.txtPhone = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblVerifyPassword = new Infragistics.Win.Misc.UltraLabel();
            this.lblCity = new Infragistics.Win.Misc.UltraLabel();
            this.txtVerifyPassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtCity = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtContactEmailAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtZip = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblZip = new Infragistics.Win.Misc.UltraLabel();
            this.lblState = new Infragistics.Win.Misc.UltraLabel();
            this.txtState = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblStreet = new Infragistics.Win.Misc.UltraLabel();
            this.txtStreet = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblAccount = new Infragistics.Win.Misc.UltraLabel();
            this.txtAccount = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblCompany = new Infragistics.Win.Misc.UltraLabel();
            this.txtCompany = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.UltraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.txtBilling = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.UltraGauge1 = new Infragistics.Win.UltraWinGauge.UltraGauge();
            this.Label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserEmailAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContact)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVerifyPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContactEmailAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStreet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBilling)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSpace
            // 
            this.lblSpace.Location = new System.Drawing.Point(381, 343);
            this.lblSpace.Name = "lblSpace";
            this.lblSpace.Size = new System.Drawing.Size(273, 14);
            this.lblSpace.TabIndex = 1;
            this.lblSpace.Text = "You have used 132 mbs  200 which is 43.5%";
            // 
            // Label2
            // 
            this.Label2.BackColor = System.Drawing.Color.Navy;
            this.Label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Label2.ForeColor = System.Drawing.Color.White;
            this.Label2.Location = new System.Drawing.Point(0, 0);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(680, 23);
            this.Label2.TabIndex = 2;
            this.Label2.Text = "Account Information";
            this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Button1
            // 
            this.Button1.Location = new System.Drawing.Point(589, 363);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(75, 23);
            this.Button1.TabIndex = 13;
            this.Button1.Text = "OK";
            this.Button1.UseVisualStyleBackColor = true;
            // 
            // PBSpace
            // 
            this.PBSpace.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.PBSpace.Location = new System.Drawing.Point(363, 142);
            this.PBSpace.Name = "PBSpace";
            this.PBSpace.Size = new System.Drawing.Size(313, 23);
            this.PBSpace.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;
            this.PBSpace.TabIndex = 4;
            this.PBSpace.Text = "[Formatted]";
            this.PBSpace.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.PBSpace.Value = 30;
            this.PBSpace.Visible = false;
            // 
            // UltraLabel1
            // 
            appearance1.TextHAlignAsString = "Right";
            this.UltraLabel1.Appearance = appearance1;
            this.UltraLabel1.Location = new System.Drawing.Point(1, 315);
            this.UltraLabel1.Name = "UltraLabel1";
            this.UltraLabel1.Size = new System.Drawing.Size(132, 22);
            this.UltraLabel1.TabIndex = 75;
            this.UltraLabel1.Text = "User Email Address:";
            // 
            // txtUserEmailAddress
            // 
            this.txtUserEmailAddress.Location = new System.Drawing.Point(137, 314);
            this.txtUserEmailAddress.Name = "txtUserEmailAddress";
            this.txtUserEmailAddress.Size = new System.Drawing.Size(179, 21);
            this.txtUserEmailAddress.TabIndex = 12;
            // 
            // lblEmailAddress
            // 
            appearance2.TextHAlignAsString = "Right";
            this.lblEmailAddress.Appearance = appearance2;
            this.lblEmailAddress.Location = new System.Drawing.Point(1, 227);
            this.lblEmailAddress.Name = "lblEmailAddress";
            this.lblEmailAddress.Size = new System.Drawing.Size(132, 22);
            this.lblEmailAddress.TabIndex = 57;
            this.lblEmailAddress.Text = "Contact Email Address:";
            // 
            // txtUser
            // 
            this.txtUser.Location = new System.Drawing.Point(137, 248);
            this.txtUser.Name = "txtUser";
            this.txtUser.ReadOnly = true;
            this.txtUser.Size = new System.Drawing.Size(179, 21);
            this.txtUser.TabIndex = 9;
            this.txtUser.TabStop = false;
            // 
            // lblContact
            // 
            appearance3.TextHAlignAsString = "Right";
            this.lblContact.Appearance = appearance3;
            this.lblContact.Location = new System.Drawing.Point(33, 205);
            this.lblContact.Name = "lblContact";
            this.lblContact.Size = new System.Drawing.Size(100, 22);
            this.lblContact.TabIndex = 73;
            this.lblContact.Text = "Contact Person";
            // 
            // lblUserName
            // 
            appearance4.TextHAlignAsString = "Right";
            this.lblUserName.Appearance = appearance4;
            this.lblUserName.Location = new System.Drawing.Point(33, 249);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(100, 22);
            this.lblUserName.TabIndex = 52;
            this.lblUserName.Text = "User Name:";
            // 
            // txtContact
            // 
            this.txtContact.Location = new System.Drawing.Point(137, 204);
            this.txtContact.Name = "txtContact";
            this.txtContact.Size = new System.Drawing.Size(179, 21);
            this.txtContact.TabIndex = 7;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(137, 270);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(179, 21);
            this.txtPassword.TabIndex = 10;
            // 
            // lblPhone
            // 
            appearance5.TextHAlignAsString = "Right";
            this.lblPhone.Appearance = appearance5;
            this.lblPhone.Location = new System.Drawing.Point(33, 183);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(100, 22);
            this.lblPhone.TabIndex = 72;
            this.lblPhone.Text = "Phone Number";
            // 
            // lblPassword
            // 
            appearance6.TextHAlignAsString = "Right";
            this.lblPassword.Appearance = appearance6;
            this.lblPassword.Location = new System.Drawing.Point(33, 271);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(100, 22);
            this.lblPassword.TabIndex = 54;
            this.lblPassword.Text = "Password:";
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(137, 182);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(179, 21);
            this.txtPhone.TabIndex = 6;
            // 
            // lblVerifyPassword
            // 
            appearance7.TextHAlignAsString = "Right";
            this.lblVerifyPassword.Appearance = appearance7;
            this.lblVerifyPassword.Location = new System.Drawing.Point(33, 293);
            this.lblVerifyPassword.Name = "lblVerifyPassword";
            this.lblVerifyPassword.Size = new System.Drawing.Size(100, 22);
            this.lblVerifyPassword.TabIndex = 56;
            this.lblVerifyPassword.Text = "Verify Password:";
            // 
            // lblCity
            // 
            appearance8.TextHAlignAsString = "Right";
            this.lblCity.Appearance = appearance8;
            this.lblCity.Location = new System.Drawing.Point(33, 117);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(100, 22);
            this.lblCity.TabIndex = 71;
            this.lblCity.Text = "City";
            // 
            // txtVerifyPassword
            // 
            this.txtVerifyPassword.Location = new System.Drawing.Point(137, 292);
            this.txtVerifyPassword.Name = "txtVerifyPassword";
            this.txtVerifyPassword.PasswordChar = '*';
            this.txtVerifyPassword.Size = new System.Drawing.Size(179, 21);
            this.txtVerifyPassword.TabIndex = 11;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(137, 116);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(179, 21);
            this.txtCity.TabIndex = 3;
            // 
            // txtContactEmailAddress
            // 
            this.txtContactEmailAddress.Location = new System.Drawing.Point(137, 226);
            this.txtContactEmailAddress.Name = "txtContactEmailAddress";
            this.txtContactEmailAddress.Size = new System.Drawing.Size(179, 21);
            this.txtContactEmailAddress.TabIndex = 8;
            // 
            // txtZip
            // 
            this.txtZip.Location = new System.Drawing.Point(137, 160);
            this.txtZip.Name = "txtZip";
            this.txtZip.Size = new System.Drawing.Size(179, 21);
            this.txtZip.TabIndex = 5;
            // 
            // lblZip
            // 
            appearance9.TextHAlignAsString = "Right";
            this.lblZip.Appearance = appearance9;
            this.lblZip.Location = new System.Drawing.Point(33, 161);
            this.lblZip.Name = "lblZip";
            this.lblZip.Size = new System.Drawing.Size(100, 22);
            this.lblZip.TabIndex = 70;
            this.lblZip.Text = "Zip";
            // 
            // lblState
            // 
            appearance10.TextHAlignAsString = "Right";
            this.lblState.Appearance = appearance10;
            this.lblState.Location = new System.Drawing.Point(33, 139);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(100, 22);
            this.lblState.TabIndex = 69;
            this.lblState.Text = "State";
            // 
            // txtState
            // 
            this.txtState.Location = new System.Drawing.Point(137, 138);
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(179, 21);
            this.txtState.TabIndex = 4;
            // 
            // lblStreet
            // 
            appearance11.TextHAlignAsString = "Right";
            this.lblStreet.Appearance = appearance11;
            this.lblStreet.Location = new System.Drawing.Point(33, 95);
            this.lblStreet.Name = "lblStreet";
            this.lblStreet.Size = new System.Drawing.Size(100, 22);
            this.lblStreet.TabIndex = 68;
            this.lblStreet.Text = "Street Address";
            // 
            // txtStreet
            // 
            this.txtStreet.Location = new System.Drawing.Point(137, 94);
            this.txtStreet.Name = "txtStreet";
            this.txtStreet.Size = new System.Drawing.Size(179, 21);
            this.txtStreet.TabIndex = 2;
            // 
            // lblAccount
            // 
            appearance12.TextHAlignAsString = "Right";
            this.lblAccount.Appearance = appearance12;
            this.lblAccount.Location = new System.Drawing.Point(1, 53);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(132, 21);
            this.lblAccount.TabIndex = 67;
            this.lblAccount.Text = "Cloud ID:";
            // 
            // txtAccount
            // 
            this.txtAccount.Location = new System.Drawing.Point(137, 50);
            this.txtAccount.Name = "txtAccount";
            this.txtAccount.ReadOnly = true;
            this.txtAccount.Size = new System.Drawing.Size(179, 21);
            this.txtAccount.TabIndex = 0;
            this.txtAccount.TabStop = false;
            // 
            // lblCompany
            // 
            appearance13.TextHAlignAsString = "Right";
            this.lblCompany.Appearance = appearance13;
            this.lblCompany.Location = new System.Drawing.Point(-12, 74);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(145, 21);
            this.lblCompany.TabIndex = 66;
            this.lblCompany.Text = "Company/Personal Name:";
            // 
            // txtCompany
            // 
            this.txtCompany.Location = new System.Drawing.Point(137, 72);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Size = new System.Drawing.Size(179, 21);
            this.txtCompany.TabIndex = 1;
            // 
            // UltraLabel2
            // 
            appearance14.TextHAlignAsString = "Right";
            this.UltraLabel2.Appearance = appearance14;
            this.UltraLabel2.Location = new System.Drawing.Point(1, 31);
            this.UltraLabel2.Name = "UltraLabel2";
            this.UltraLabel2.Size = new System.Drawing.Size(132, 21);
            this.UltraLabel2.TabIndex = 77;
            this.UltraLabel2.Text = "Billing Account:";
            // 
            // txtBilling
            // 
            this.txtBilling.Location = new System.Drawing.Point(137, 28);
            this.txtBilling.Name = "txtBilling";
            this.txtBilling.ReadOnly = true;
            this.txtBilling.Size = new System.Drawing.Size(179, 21);
            this.txtBilling.TabIndex = 76;
            this.txtBilling.TabStop = false;
            // 
            // UltraGauge1
            // 
            this.UltraGauge1.BackColor = System.Drawing.Color.Transparent;
            this.UltraGauge1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            multiStopRadialGradientBrushElement1.CenterPoint = (resources.GetObject("MultiStopRadialGradientBrushElement1.CenterPoint") as System.Drawing.PointF?).GetValueOrDefault();
            colorStop7.Color = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            colorStop8.Color = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            colorStop8.Stop = 0.4758621F;
            colorStop9.Color = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            colorStop9.Stop = 1F;
            multiStopRadialGradientBrushElement1.ColorStops.Add(colorStop7);
            multiStopRadialGradientBrushElement1.ColorStops.Add(colorStop8);
            multiStopRadialGradientBrushElement1.ColorStops.Add(colorStop9);
            multiStopRadialGradientBrushElement1.FocusScales = (resources.GetObject("MultiStopRadialGradientBrushElement1.FocusScales") as System.Drawing.PointF?).GetValueOrDefault();
            multiStopRadialGradientBrushElement2.CenterPoint = (resources.GetObject("MultiStopRadialGradientBrushElement2.CenterPoint") as System.Drawing.PointF?).GetValueOrDefault();
            colorStop10.Color = System.Drawing.Color.Transparent;
            colorStop11.Color = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            colorStop11.Stop = 0.03548387F;
            colorStop12.Color = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            colorStop12.Stop = 0.04193548F;
            colorStop13.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(79)))), ((int)(((byte)(118)))));
            colorStop13.Stop = 0.05870968F;
            colorStop14.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(209)))));
            colorStop14.Stop = 1F;
            multiStopRadialGradientBrushElement2.ColorStops.Add(colorStop10);
            multiStopRadialGradientBrushElement2.ColorStops.Add(colorStop11);
            multiStopRadialGradientBrushElement2.ColorStops.Add(colorStop12);
            multiStopRadialGradientBrushElement2.ColorStops.Add(colorStop13);
            multiStopRadialGradientBrushElement2.ColorStops.Add(colorStop14);
            multiStopRadialGradientBrushElement2.FocusScales = (resources.GetObject("MultiStopRadialGradientBrushElement2.FocusScales") as System.Drawing.PointF?).GetValueOrDefault();
            multiStopRadialGradientBrushElement2.RelativeBounds = new System.Drawing.Rectangle(2, 2, 96, 96);
            multiStopRadialGradientBrushElement2.RelativeBoundsMeasure = Infragistics.UltraGauge.Resources.Measure.Percent;
            multiStopRadialGradientBrushElement3.CenterPoint = (resources.GetObject("MultiStopRadialGradientBrushElement3.CenterPoint") as System.Drawing.PointF?).GetValueOrDefault();
            colorStop15.Color = System.Drawing.Color.Transparent;
            colorStop16.Color = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            colorStop16.Stop = 0.02413793F;
            colorStop17.Color = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            colorStop17.Stop = 0.2655172F;
            colorStop18.Color = System.Drawing.Color.Transparent;
            colorStop18.Stop = 0.4551724F;
            colorStop19.Color = System.Drawing.Color.Transparent;
            colorStop19.Stop = 1F;
            multiStopRadialGradientBrushElement3.ColorStops.Add(colorStop15);
            multiStopRadialGradientBrushElement3.ColorStops.Add(colorStop16);
            multiStopRadialGradientBrushElement3.ColorStops.Add(colorStop17);
            multiStopRadialGradientBrushElement3.ColorStops.Add(colorStop18);
            multiStopRadialGradientBrushElement3.ColorStops.Add(colorStop19);
            multiStopRadialGradientBrushElement3.FocusScales = (resources.GetObject("MultiStopRadialGradientBrushElement3.FocusScales") as System.Drawing.PointF?).GetValueOrDefault();
            multiStopRadialGradientBrushElement3.RelativeBounds = new System.Drawing.Rectangle(4, 6, 86, 89);
            multiStopRadialGradientBrushElement3.RelativeBoundsMeasure = Infragistics.UltraGauge.Resources.Measure.Percent;
            multiStopRadialGradientBrushElement4.CenterPoint = (resources.GetObject("MultiStopRadialGradientBrushElement4.CenterPoint") as System.Drawing.PointF?).GetValueOrDefault();
            colorStop20.Color = System.Drawing.Color.Transparent;
            colorStop21.Color = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            colorStop21.Stop = 0.02413793F;
            colorStop22.Color = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            colorStop22.Stop = 0.2655172F;
            colorStop23.Color = System.Drawing.Color.Transparent;
            colorStop23.Stop = 0.4551724F;
            colorStop24.Color = System.Drawing.Color.Transparent;
            colorStop24.Stop = 1F;
            multiStopRadialGradientBrushElement4.ColorStops.Add(colorStop20);
            multiStopRadialGradientBrushElement4.ColorStops.Add(colorStop21);
            multiStopRadialGradientBrushElement4.ColorStops.Add(colorStop22);
            multiStopRadialGradientBrushElement4.ColorStops.Add(colorStop23);
            multiStopRadialGradientBrushElement4.ColorStops.Add(colorStop24);
            multiStopRadialGradientBrushElement4.FocusScales = (resources.GetObject("MultiStopRadialGradientBrushElement4.FocusScales") as System.Drawing.PointF?).GetValueOrDefault();
            multiStopRadialGradientBrushElement4.RelativeBounds = new System.Drawing.Rectangle(10, 6, 86, 89);
            multiStopRadialGradientBrushElement4.RelativeBoundsMeasure = Infragistics.UltraGauge.Resources.Measure.Percent;
            brushElementGroup3.BrushElements.Add(multiStopRadialGradientBrushElement1);
            brushElementGroup3.BrushElements.Add(multiStopRadialGradientBrushElement2);
            brushElementGroup3.BrushElements.Add(multiStopRadialGradientBrushElement3);
            brushElementGroup3.BrushElements.Add(multiStopRadialGradientBrushElement4);
            radialGauge1.Dial.BrushElements.Add(brushElementGroup3);
            solidFillBrushElement16.Color = System.Drawing.Color.Silver;
            radialGauge1.Dial.StrokeElement.BrushElements.Add(solidFillBrushElement16);
            multiStopRadialGradientBrushElement5.CenterPoint = (resources.GetObject("MultiStopRadialGradientBrushElement5.CenterPoint") as System.Drawing.PointF?).GetValueOrDefault();
            colorStop25.Color = System.Drawing.Color.Transparent;
            colorStop26.Color = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            colorStop26.Stop = 0.005045409F;
            colorStop27.Color = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            colorStop27.Stop = 0.1413793F;
            colorStop28.Color = System.Drawing.Color.Transparent;
            colorStop28.Stop = 0.2689655F;
            colorStop29.Color = System.Drawing.Color.Transparent;
            colorStop29.Stop = 1F;
            multiStopRadialGradientBrushElement5.ColorStops.Add(colorStop25);
            multiStopRadialGradientBrushElement5.ColorStops.Add(colorStop26);
            multiStopRadialGradientBrushElement5.ColorStops.Add(colorStop27);
            multiStopRadialGradientBrushElement5.ColorStops.Add(colorStop28);
            multiStopRadialGradientBrushElement5.ColorStops.Add(colorStop29);
            multiStopRadialGradientBrushElement5.FocusScales = (resources.GetObject("MultiStopRadialGradientBrushElement5.FocusScales") as System.Drawing.PointF?).GetValueOrDefault();
            multiStopRadialGradientBrushElement5.RelativeBounds = new System.Drawing.Rectangle(3, 4, 94, 100);
            multiStopRadialGradientBrushElement5.RelativeBoundsMeasure = Infragistics.UltraGauge.Resources.Measure.Percent;
            multiStopRadialGradientBrushElement6.CenterPoint = (resources.GetObject("MultiStopRadialGradientBrushElement6.CenterPoint") as System.Drawing.PointF?).GetValueOrDefault();
            colorStop30.Color = System.Drawing.Color.Transparent;
            colorStop31.Color = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            colorStop31.Stop = 0.2517241F;
            colorStop32.Color = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            colorStop32.Stop = 0.6034483F;
            colorStop33.Color = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            colorStop33.Stop = 1F;
            multiStopRadialGradientBrushElement6.ColorStops.Add(colorStop30);
            multiStopRadialGradientBrushElement6.ColorStops.Add(colorStop31);
            multiStopRadialGradientBrushElement6.ColorStops.Add(colorStop32);
            multiStopRadialGradientBrushElement6.ColorStops.Add(colorStop33);
            multiStopRadialGradientBrushElement6.FocusScales = (resources.GetObject("MultiStopRadialGradientBrushElement6.FocusScales") as System.Drawing.PointF?).GetValueOrDefault();
            multiStopRadialGradientBrushElement6.RelativeBounds = new System.Drawing.Rectangle(5, 1, 92, 95);
            multiStopRadialGradientBrushElement6.RelativeBoundsMeasure = Infragistics.UltraGauge.Resources.Measure.Percent;
            brushElementGroup4.BrushElements.Add(multiStopRadialGradientBrushElement5);
            brushElementGroup4.BrushElements.Add(multiStopRadialGradientBrushElement6);
            radialGauge1.OverDial.BrushElements.Add(brushElementGroup4);
            numericAxis3.EndValue = 100D;
            radialGaugeScale3.Axes.Add(numericAxis3);
            radialGaugeScale3.EndAngle = 405D;
            solidFillBrushElement17.Color = System.Drawing.Color.White;
            radialGaugeScale3.Labels.BrushElements.Add(solidFillBrushElement17);
            radialGaugeScale3.Labels.Extent = 80D;
            radialGaugeScale3.Labels.Font = new System.Drawing.Font("Arial", 21F);
            radialGaugeScale3.Labels.Frequency = 20D;
            radialGaugeScale3.Labels.Orientation = Infragistics.UltraGauge.Resources.RadialLabelOrientation.Horizontal;
            radialGaugeScale3.Labels.SpanMaximum = 10D;
            solidFillBrushElement18.Color = System.Drawing.Color.White;
            radialGaugeScale3.MajorTickmarks.BrushElements.Add(solidFillBrushElement18);
            radialGaugeScale3.MajorTickmarks.EndExtent = 70D;
            radialGaugeScale3.MajorTickmarks.EndWidth = 4;
            radialGaugeScale3.MajorTickmarks.Frequency = 20D;
            radialGaugeScale3.MajorTickmarks.StartExtent = 60D;
            radialGaugeScale3.MajorTickmarks.StartWidth = 4;
            simpleGradientBrushElement5.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            simpleGradientBrushElement5.GradientStyle = Infragistics.UltraGauge.Resources.Gradient.Vertical;
            simpleGradientBrushElement5.StartColor = System.Drawing.Color.Gainsboro;
            radialGaugeNeedle3.Anchor.BrushElements.Add(simpleGradientBrushElement5);
            radialGaugeNeedle3.Anchor.Radius = 7D;
            radialGaugeNeedle3.Anchor.RadiusMeasure = Infragistics.UltraGauge.Resources.Measure.Percent;
            radialGradientBrushElement6.CenterColor = System.Drawing.Color.WhiteSmoke;
            radialGradientBrushElement6.CenterPoint = (resources.GetObject("RadialGradientBrushElement1.CenterPoint") as System.Drawing.PointF?).GetValueOrDefault();
            radialGradientBrushElement6.FocusScales = (resources.GetObject("RadialGradientBrushElement1.FocusScales") as System.Drawing.PointF?).GetValueOrDefault();
            radialGradientBrushElement6.SurroundColor = System.Drawing.Color.Gray;
            radialGaugeNeedle3.Anchor.StrokeElement.BrushElements.Add(radialGradientBrushElement6);
            radialGaugeNeedle3.Anchor.StrokeElement.Thickness = 2D;
            solidFillBrushElement19.Color = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            radialGaugeNeedle3.BrushElements.Add(solidFillBrushElement19);
            radialGaugeNeedle3.EndExtent = 65D;
            radialGaugeNeedle3.MidExtent = 0D;
            radialGaugeNeedle3.MidWidth = 3D;
            radialGaugeNeedle3.Precision = 6D;
            radialGaugeNeedle3.Shadow.Angle = 46D;
            radialGaugeNeedle3.Shadow.Depth = 19;
            strokeElement2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            radialGaugeNeedle3.Shadow.StrokeElement = strokeElement2;
            radialGaugeNeedle3.StartWidth = 3D;
            radialGaugeNeedle3.StrokeElement.Thickness = 0D;
            radialGaugeNeedle3.Value = 6.98D;
            radialGaugeNeedle3.WidthMeasure = Infragistics.UltraGauge.Resources.Measure.Percent;
            radialGaugeScale3.Markers.Add(radialGaugeNeedle3);
            solidFillBrushElement20.Color = System.Drawing.Color.White;
            radialGaugeScale3.MinorTickmarks.BrushElements.Add(solidFillBrushElement20);
            radialGaugeScale3.MinorTickmarks.EndExtent = 70D;
            radialGaugeScale3.MinorTickmarks.Frequency = 10D;
            radialGaugeScale3.MinorTickmarks.StartExtent = 60D;
            radialGaugeScale3.MinorTickmarks.StartWidth = 2;
            solidFillBrushElement21.Color = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            radialGaugeRange7.BrushElements.Add(solidFillBrushElement21);
            radialGaugeRange7.EndValue = 100D;
            radialGaugeRange7.InnerExtentEnd = 60D;
            radialGaugeRange7.InnerExtentStart = 60D;
            radialGaugeRange7.OuterExtent = 70D;
            radialGaugeRange7.StartValue = 0D;
            solidFillBrushElement24.Color = System.Drawing.Color.Green;
            radialGaugeRange8.BrushElements.Add(solidFillBrushElement24);
            radialGaugeRange8.EndValue = 20D;
            radialGaugeRange8.InnerExtentEnd = 59D;
            radialGaugeRange8.InnerExtentStart = 48D;
            radialGaugeRange8.OuterExtent = 60D;
            radialGaugeRange8.StartValue = 0D;
            hatchBrushElement3.BackColor = System.Drawing.Color.DarkRed;
            hatchBrushElement3.ForeColor = System.Drawing.Color.Red;
            hatchBrushElement3.HatchStyle = System.Drawing.Drawing2D.HatchStyle.DottedDiamond;
            radialGaugeRange9.BrushElements.Add(hatchBrushElement3);
            radialGaugeRange9.EndValue = 100D;
            radialGaugeRange9.InnerExtentEnd = 41D;
            radialGaugeRange9.InnerExtentStart = 55D;
            radialGaugeRange9.OuterExtent = 60D;
            radialGaugeRange9.StartValue = 66D;
            radialGaugeScale3.Ranges.Add(radialGaugeRange7);
            radialGaugeScale3.Ranges.Add(radialGaugeRange8);
            radialGaugeScale3.Ranges.Add(radialGaugeRange9);
            radialGaugeScale3.StartAngle = 135D;
            radialGauge1.Scales.Add(radialGaugeScale3);
            this.UltraGauge1.Gauges.Add(radialGauge1);
            this.UltraGauge1.Location = new System.Drawing.Point(320, 54);
            this.UltraGauge1.Name = "UltraGauge1";
            this.UltraGauge1.Size = new System.Drawing.Size(360, 283);
            this.UltraGauge1.TabIndex = 79;
            // 
            // Label1
            // 
            this.Label1.BackColor = System.Drawing.Color.Navy;
            this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Label1.ForeColor = System.Drawing.Color.White;
            this.Label1.Location = new System.Drawing.Point(320, 28);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(358, 23);
            this.Label1.TabIndex = 80;
            this.Label1.Text = "Space Usage";
            this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmSpace
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(680, 393);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.UltraGauge1);
            this.Controls.Add(this.UltraLabel2);
            this.Controls.Add(this.txtBilling);
            this.Controls.Add(this.UltraLabel1);
            this.Controls.Add(this.txtUserEmailAddress);
            this.Controls.Add(this.lblEmailAddress);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.lblContact);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtContact);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblPhone);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.lblVerifyPassword);
            this.Controls.Add(this.lblCity);
            this.Controls.Add(this.txtVerifyPassword);
            this.Controls.Add(this.txtCity);
            this.Controls.Add(this.txtContactEmailAddress);
            this.Controls.Add(this.txtZip);
            this.Controls.Add(this.lblZip);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.txtState);
            this.Controls.Add(this.lblStreet);
            this.Controls.Add(this.txtStreet);
            this.Controls.Add(this.lblAccount);
            this.Controls.Add(this.txtAccount);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.txtCompany);
            this.Controls.Add(this.PBSpace);
            this.Controls.Add(this.Button1);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.lblSpace);
            this.Name = "frmSpace";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Account Information";
            ((System.ComponentModel.ISupportInitialize)(this.txtUserEmailAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContact)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVerifyPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContactEmailAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStreet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBilling)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		internal System.Windows.Forms.Label lblSpace;
		internal System.Windows.Forms.Label Label2;
		private System.Windows.Forms.Button _Button1;
		internal System.Windows.Forms.Button Button1
		{
			get{ return _Button1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(Button1_Click);
				if (_Button1 != null)
				{
					_Button1.Click -= value2;
				}
				_Button1 = value;
				if (_Button1 != null)
				{
					_Button1.Click += value2;
				}
			}
		}
		internal Infragistics.Win.UltraWinProgressBar.UltraProgressBar PBSpace;
		internal Infragistics.Win.Misc.UltraLabel UltraLabel1;
		internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtUserEmailAddress;
		internal Infragistics.Win.Misc.UltraLabel lblEmailAddress;
		internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtUser;
		internal Infragistics.Win.Misc.UltraLabel lblContact;
		internal Infragistics.Win.Misc.UltraLabel lblUserName;
		internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtContact;
		internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtPassword;
		internal Infragistics.Win.Misc.UltraLabel lblPhone;
		internal Infragistics.Win.Misc.UltraLabel lblPassword;
		internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtPhone;
		internal Infragistics.Win.Misc.UltraLabel lblVerifyPassword;
		internal Infragistics.Win.Misc.UltraLabel lblCity;
		internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtVerifyPassword;
		internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtCity;
		internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtContactEmailAddress;
		internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtZip;
		internal Infragistics.Win.Misc.UltraLabel lblZip;
		internal Infragistics.Win.Misc.UltraLabel lblState;
		internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtState;
		internal Infragistics.Win.Misc.UltraLabel lblStreet;
		internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtStreet;
		internal Infragistics.Win.Misc.UltraLabel lblAccount;
		internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtAccount;
		internal Infragistics.Win.Misc.UltraLabel lblCompany;
		internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtCompany;
		internal Infragistics.Win.Misc.UltraLabel UltraLabel2;
		internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtBilling;
		private Infragistics.Win.UltraWinGauge.UltraGauge _UltraGauge1;
		private Infragistics.Win.UltraWinGauge.UltraGauge UltraGauge1
		{
			get{ return _UltraGauge1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_UltraGauge1 = value;
			}
		}
		internal System.Windows.Forms.Label Label1;
		
	}
	
}
