/*
 * A dialog that collects index values for a scanned or batched document: a description, a security
 * group, a set of fixed reference numbers and ten custom fields. Before showing it, the caller
 * must set myGroups and mScanHeaders. It may also set DefaultGroup, isForScan and ImagePath. On
 * Load, the form fills the group list, relabels the fields from the caption set and picks a layout
 * with or without the file-name strip. Each button only checks input and closes the form. It
 * leaves the outcome in OKClicked, Save and Rescan, and the caller reads those flags and the
 * public text editors once the form is closed.
 */
using IScanner;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace IScanner
{
	/// <summary>
	/// The controls are reached through properties rather than through the fields directly. The
	/// property setters of the four buttons are where their Click handlers get attached.
	/// </summary>
	[DesignerGenerated()]
	public class frmSetValue : Form
	{

		/// <summary>
		/// Dispose releases this container only when it has been set.
		/// </summary>
		private IContainer components;
		/// <summary>
		/// Each underscore field backs the same-named property further down. InitializeComponent
		/// assigns through those properties, so every assignment passes through the setters.
		/// </summary>
		private Infragistics.Win.Misc.UltraLabel _lblEntityNumber;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtEntityNumber;
		private Infragistics.Win.Misc.UltraLabel _lblEntityRef;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtEntityRef;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPreDef10;
		private Infragistics.Win.Misc.UltraLabel _lblStock;
		private Infragistics.Win.Misc.UltraLabel _lblPD10;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtStockNumber;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPreDef9;
		private Infragistics.Win.Misc.UltraLabel _lblDeal;
		private Infragistics.Win.Misc.UltraLabel _lblPD9;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtDealNumber;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPreDef8;
		private Infragistics.Win.Misc.UltraLabel _lblserviceinv;
		private Infragistics.Win.Misc.UltraLabel _lblPD8;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtServiceNumber;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPreDef7;
		private Infragistics.Win.Misc.UltraLabel _lblPartsInv;
		private Infragistics.Win.Misc.UltraLabel _lblPD7;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPartsInvNumber;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPreDef6;
		private Infragistics.Win.Misc.UltraLabel _lblPO;
		private Infragistics.Win.Misc.UltraLabel _lblPD6;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPONumber;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPreDef5;
		private Infragistics.Win.Misc.UltraLabel _lblReceiver;
		private Infragistics.Win.Misc.UltraLabel _lblPD5;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtRENumber;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPreDef4;
		private Infragistics.Win.Misc.UltraLabel _lblRental;
		private Infragistics.Win.Misc.UltraLabel _lblPD4;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtRentalNumber;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPreDef3;
		private Infragistics.Win.Misc.UltraLabel _lblPart;
		private Infragistics.Win.Misc.UltraLabel _lblPD3;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPartNumber;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPreDef2;
		private Infragistics.Win.Misc.UltraLabel _lblarinv;
		private Infragistics.Win.Misc.UltraLabel _lblPD2;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtARInvNumber;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPreDef1;
		private Infragistics.Win.Misc.UltraLabel _lblacctref;
		private Infragistics.Win.Misc.UltraLabel _lblPD1;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtAcctRefNumber;
		private Infragistics.Win.Misc.UltraLabel _UltraLabel1;
		private Infragistics.Win.Misc.UltraButton _btnAddMore;
		private Infragistics.Win.Misc.UltraButton _btnSaveNow;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor _cmbSGroups;
		private Infragistics.Win.Misc.UltraLabel _UltraLabel14;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor _UltraCheckEditor1;
		private Infragistics.Win.Misc.UltraLabel _UltraLabel15;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtDescription;
		private Infragistics.Win.Misc.UltraPanel _PnlAll;
		private Infragistics.Win.Misc.UltraPanel _PnlFileName;
		private Infragistics.Win.Misc.UltraLabel _UltraLabel2;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtFileName;
		private Infragistics.Win.Misc.UltraButton _UltraButton3;
		private Infragistics.Win.Misc.UltraButton _UltraButton4;
		/// <summary>
		/// Set to true by both upload buttons, but only after the file name passes the check. It
		/// stays false when the user picks Scan Again or closes the window some other way.
		/// </summary>
		public bool OKClicked = false;
		/// <summary>
		/// Must be set before the form loads. Load reads the Length of every caption on it, so a
		/// null object or a null caption throws there.
		/// </summary>
		public Doc_ScanPreDefColumns mScanHeaders;
		/// <summary>
		/// Must be set and hold at least one group before Load. Load reads the first combo item
		/// without checking the count.
		/// </summary>
		public Groups myGroups;
		/// <summary>
		/// Set to true only by the upload-now button. This lets the caller tell that button apart
		/// from add-more, since both set OKClicked.
		/// </summary>
		public bool Save;
		/// <summary>
		/// Read once in Load to choose the window height and whether the file-name panel shows.
		/// </summary>
		public bool isForScan = false;
		/// <summary>
		/// Handed to Process.Start by the Preview button. An empty or unusable value only makes
		/// Preview do nothing.
		/// </summary>
		public string ImagePath = "";
		/// <summary>
		/// Set to true only by Scan Again. In that case OKClicked and Save keep their values from
		/// before.
		/// </summary>
		public bool Rescan;
		/// <summary>
		/// Preselected in the group list only when it equals one of the group names exactly. The
		/// match is case-sensitive.
		/// </summary>
		public string DefaultGroup;

		/// <summary>
		/// Load is subscribed before InitializeComponent runs. The result flags are reset to false
		/// and the default group to empty before any control exists.
		/// </summary>
		public frmSetValue()
		{
			this.Load += frmSetValue_Load;
			Save = false;
			Rescan = false;
			DefaultGroup = String.Empty;
			// This call assigns every control through its property, so the four button setters
			// attach their Click handlers during this step.
			InitializeComponent();
		}

		/// <summary>
		/// The finally block makes sure the base Form is disposed even if disposing the container
		/// throws.
		/// </summary>
		[DebuggerNonUserCode()]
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

		/// <summary>
		/// Builds a fixed pixel layout with three parts: a title docked at the top, PnlFileName at
		/// y 30 (file name, Preview, Scan Again), and PnlAll at y 90 (all the fields and the two
		/// upload buttons). The BeginInit/EndInit and Suspend/ResumeLayout pairs hold back
		/// initialization and layout until every property is set. PnlAll is anchored to the bottom,
		/// which Load relies on when it changes the height.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance Appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance26 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance27 = new Infragistics.Win.Appearance();
			this.lblEntityNumber = new Infragistics.Win.Misc.UltraLabel();
			this.txtEntityNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblEntityRef = new Infragistics.Win.Misc.UltraLabel();
			this.txtEntityRef = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtPreDef10 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblStock = new Infragistics.Win.Misc.UltraLabel();
			this.lblPD10 = new Infragistics.Win.Misc.UltraLabel();
			this.txtStockNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtPreDef9 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblDeal = new Infragistics.Win.Misc.UltraLabel();
			this.lblPD9 = new Infragistics.Win.Misc.UltraLabel();
			this.txtDealNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtPreDef8 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblserviceinv = new Infragistics.Win.Misc.UltraLabel();
			this.lblPD8 = new Infragistics.Win.Misc.UltraLabel();
			this.txtServiceNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtPreDef7 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblPartsInv = new Infragistics.Win.Misc.UltraLabel();
			this.lblPD7 = new Infragistics.Win.Misc.UltraLabel();
			this.txtPartsInvNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtPreDef6 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblPO = new Infragistics.Win.Misc.UltraLabel();
			this.lblPD6 = new Infragistics.Win.Misc.UltraLabel();
			this.txtPONumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtPreDef5 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblReceiver = new Infragistics.Win.Misc.UltraLabel();
			this.lblPD5 = new Infragistics.Win.Misc.UltraLabel();
			this.txtRENumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtPreDef4 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblRental = new Infragistics.Win.Misc.UltraLabel();
			this.lblPD4 = new Infragistics.Win.Misc.UltraLabel();
			this.txtRentalNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtPreDef3 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblPart = new Infragistics.Win.Misc.UltraLabel();
			this.lblPD3 = new Infragistics.Win.Misc.UltraLabel();
			this.txtPartNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtPreDef2 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblarinv = new Infragistics.Win.Misc.UltraLabel();
			this.lblPD2 = new Infragistics.Win.Misc.UltraLabel();
			this.txtARInvNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtPreDef1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblacctref = new Infragistics.Win.Misc.UltraLabel();
			this.lblPD1 = new Infragistics.Win.Misc.UltraLabel();
			this.txtAcctRefNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.UltraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.btnAddMore = new Infragistics.Win.Misc.UltraButton();
			this.btnSaveNow = new Infragistics.Win.Misc.UltraButton();
			this.cmbSGroups = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.UltraLabel14 = new Infragistics.Win.Misc.UltraLabel();
			this.UltraCheckEditor1 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.UltraLabel15 = new Infragistics.Win.Misc.UltraLabel();
			this.txtDescription = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.PnlAll = new Infragistics.Win.Misc.UltraPanel();
			this.PnlFileName = new Infragistics.Win.Misc.UltraPanel();
			this.UltraButton3 = new Infragistics.Win.Misc.UltraButton();
			this.UltraButton4 = new Infragistics.Win.Misc.UltraButton();
			this.UltraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.txtFileName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			((System.ComponentModel.ISupportInitialize)this.txtEntityNumber).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtEntityRef).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef10).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtStockNumber).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef9).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtDealNumber).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef8).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtServiceNumber).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef7).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPartsInvNumber).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef6).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPONumber).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef5).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtRENumber).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef4).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtRentalNumber).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef3).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPartNumber).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef2).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtARInvNumber).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtAcctRefNumber).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.cmbSGroups).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.UltraCheckEditor1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtDescription).BeginInit();
			this.PnlAll.ClientArea.SuspendLayout();
			this.PnlAll.SuspendLayout();
			this.PnlFileName.ClientArea.SuspendLayout();
			this.PnlFileName.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.txtFileName).BeginInit();
			this.SuspendLayout();
			//
			//lblEntityNumber
			//
			Appearance1.TextHAlignAsString = "Right";
			this.lblEntityNumber.Appearance = Appearance1;
			this.lblEntityNumber.Location = new System.Drawing.Point(3, 52);
			this.lblEntityNumber.Name = "lblEntityNumber";
			this.lblEntityNumber.Size = new System.Drawing.Size(83, 14);
			this.lblEntityNumber.TabIndex = 59;
			this.lblEntityNumber.Text = "Entity #:";
			//
			//txtEntityNumber
			//
			this.txtEntityNumber.Location = new System.Drawing.Point(90, 49);
			this.txtEntityNumber.Name = "txtEntityNumber";
			this.txtEntityNumber.Size = new System.Drawing.Size(96, 21);
			this.txtEntityNumber.TabIndex = 2;
			//
			//lblEntityRef
			//
			Appearance2.TextHAlignAsString = "Right";
			this.lblEntityRef.Appearance = Appearance2;
			this.lblEntityRef.Location = new System.Drawing.Point(3, 118);
			this.lblEntityRef.Name = "lblEntityRef";
			this.lblEntityRef.Size = new System.Drawing.Size(83, 14);
			this.lblEntityRef.TabIndex = 62;
			this.lblEntityRef.Text = "Entity Ref:";
			//
			//txtEntityRef
			//
			this.txtEntityRef.Location = new System.Drawing.Point(90, 115);
			this.txtEntityRef.Name = "txtEntityRef";
			this.txtEntityRef.Size = new System.Drawing.Size(96, 21);
			this.txtEntityRef.TabIndex = 8;
			//
			//txtPreDef10
			//
			this.txtPreDef10.Location = new System.Drawing.Point(282, 269);
			this.txtPreDef10.Name = "txtPreDef10";
			this.txtPreDef10.Size = new System.Drawing.Size(97, 21);
			this.txtPreDef10.TabIndex = 23;
			//
			//lblStock
			//
			Appearance3.TextHAlignAsString = "Right";
			this.lblStock.Appearance = Appearance3;
			this.lblStock.Location = new System.Drawing.Point(192, 52);
			this.lblStock.Name = "lblStock";
			this.lblStock.Size = new System.Drawing.Size(85, 14);
			this.lblStock.TabIndex = 65;
			this.lblStock.Text = "Stock #:";
			//
			//lblPD10
			//
			Appearance4.TextHAlignAsString = "Right";
			this.lblPD10.Appearance = Appearance4;
			this.lblPD10.Location = new System.Drawing.Point(192, 272);
			this.lblPD10.Name = "lblPD10";
			this.lblPD10.Size = new System.Drawing.Size(85, 14);
			this.lblPD10.TabIndex = 98;
			this.lblPD10.Text = "Custom10:";
			//
			//txtStockNumber
			//
			this.txtStockNumber.Location = new System.Drawing.Point(282, 49);
			this.txtStockNumber.Name = "txtStockNumber";
			this.txtStockNumber.Size = new System.Drawing.Size(97, 21);
			this.txtStockNumber.TabIndex = 3;
			//
			//txtPreDef9
			//
			this.txtPreDef9.Location = new System.Drawing.Point(90, 269);
			this.txtPreDef9.Name = "txtPreDef9";
			this.txtPreDef9.Size = new System.Drawing.Size(96, 21);
			this.txtPreDef9.TabIndex = 22;
			//
			//lblDeal
			//
			Appearance5.TextHAlignAsString = "Right";
			this.lblDeal.Appearance = Appearance5;
			this.lblDeal.Location = new System.Drawing.Point(192, 118);
			this.lblDeal.Name = "lblDeal";
			this.lblDeal.Size = new System.Drawing.Size(85, 14);
			this.lblDeal.TabIndex = 69;
			this.lblDeal.Text = "Deal #:";
			//
			//lblPD9
			//
			Appearance6.TextHAlignAsString = "Right";
			this.lblPD9.Appearance = Appearance6;
			this.lblPD9.Location = new System.Drawing.Point(3, 272);
			this.lblPD9.Name = "lblPD9";
			this.lblPD9.Size = new System.Drawing.Size(83, 14);
			this.lblPD9.TabIndex = 97;
			this.lblPD9.Text = "Custom9:";
			//
			//txtDealNumber
			//
			this.txtDealNumber.Location = new System.Drawing.Point(282, 115);
			this.txtDealNumber.Name = "txtDealNumber";
			this.txtDealNumber.Size = new System.Drawing.Size(97, 21);
			this.txtDealNumber.TabIndex = 9;
			//
			//txtPreDef8
			//
			this.txtPreDef8.Location = new System.Drawing.Point(282, 247);
			this.txtPreDef8.Name = "txtPreDef8";
			this.txtPreDef8.Size = new System.Drawing.Size(97, 21);
			this.txtPreDef8.TabIndex = 21;
			//
			//lblserviceinv
			//
			Appearance7.TextHAlignAsString = "Right";
			this.lblserviceinv.Appearance = Appearance7;
			this.lblserviceinv.Location = new System.Drawing.Point(3, 74);
			this.lblserviceinv.Name = "lblserviceinv";
			this.lblserviceinv.Size = new System.Drawing.Size(83, 14);
			this.lblserviceinv.TabIndex = 72;
			this.lblserviceinv.Text = "Service Inv. #";
			//
			//lblPD8
			//
			Appearance8.TextHAlignAsString = "Right";
			this.lblPD8.Appearance = Appearance8;
			this.lblPD8.Location = new System.Drawing.Point(192, 250);
			this.lblPD8.Name = "lblPD8";
			this.lblPD8.Size = new System.Drawing.Size(85, 14);
			this.lblPD8.TabIndex = 96;
			this.lblPD8.Text = "Custom8:";
			//
			//txtServiceNumber
			//
			this.txtServiceNumber.Location = new System.Drawing.Point(90, 71);
			this.txtServiceNumber.Name = "txtServiceNumber";
			this.txtServiceNumber.Size = new System.Drawing.Size(96, 21);
			this.txtServiceNumber.TabIndex = 4;
			//
			//txtPreDef7
			//
			this.txtPreDef7.Location = new System.Drawing.Point(90, 247);
			this.txtPreDef7.Name = "txtPreDef7";
			this.txtPreDef7.Size = new System.Drawing.Size(96, 21);
			this.txtPreDef7.TabIndex = 20;
			//
			//lblPartsInv
			//
			Appearance9.TextHAlignAsString = "Right";
			this.lblPartsInv.Appearance = Appearance9;
			this.lblPartsInv.Location = new System.Drawing.Point(3, 140);
			this.lblPartsInv.Name = "lblPartsInv";
			this.lblPartsInv.Size = new System.Drawing.Size(83, 14);
			this.lblPartsInv.TabIndex = 74;
			this.lblPartsInv.Text = "Parts Inv #:";
			//
			//lblPD7
			//
			Appearance10.TextHAlignAsString = "Right";
			this.lblPD7.Appearance = Appearance10;
			this.lblPD7.Location = new System.Drawing.Point(3, 250);
			this.lblPD7.Name = "lblPD7";
			this.lblPD7.Size = new System.Drawing.Size(83, 14);
			this.lblPD7.TabIndex = 95;
			this.lblPD7.Text = "Custom7:";
			//
			//txtPartsInvNumber
			//
			this.txtPartsInvNumber.Location = new System.Drawing.Point(90, 137);
			this.txtPartsInvNumber.Name = "txtPartsInvNumber";
			this.txtPartsInvNumber.Size = new System.Drawing.Size(96, 21);
			this.txtPartsInvNumber.TabIndex = 10;
			//
			//txtPreDef6
			//
			this.txtPreDef6.Location = new System.Drawing.Point(282, 225);
			this.txtPreDef6.Name = "txtPreDef6";
			this.txtPreDef6.Size = new System.Drawing.Size(97, 21);
			this.txtPreDef6.TabIndex = 19;
			//
			//lblPO
			//
			Appearance11.TextHAlignAsString = "Right";
			this.lblPO.Appearance = Appearance11;
			this.lblPO.Location = new System.Drawing.Point(192, 74);
			this.lblPO.Name = "lblPO";
			this.lblPO.Size = new System.Drawing.Size(85, 14);
			this.lblPO.TabIndex = 77;
			this.lblPO.Text = "PO #:";
			//
			//lblPD6
			//
			Appearance12.TextHAlignAsString = "Right";
			this.lblPD6.Appearance = Appearance12;
			this.lblPD6.Location = new System.Drawing.Point(192, 227);
			this.lblPD6.Name = "lblPD6";
			this.lblPD6.Size = new System.Drawing.Size(85, 17);
			this.lblPD6.TabIndex = 94;
			this.lblPD6.Text = "Custom6:";
			//
			//txtPONumber
			//
			this.txtPONumber.Location = new System.Drawing.Point(282, 71);
			this.txtPONumber.Name = "txtPONumber";
			this.txtPONumber.Size = new System.Drawing.Size(97, 21);
			this.txtPONumber.TabIndex = 5;
			//
			//txtPreDef5
			//
			this.txtPreDef5.Location = new System.Drawing.Point(90, 225);
			this.txtPreDef5.Name = "txtPreDef5";
			this.txtPreDef5.Size = new System.Drawing.Size(96, 21);
			this.txtPreDef5.TabIndex = 18;
			//
			//lblReceiver
			//
			Appearance13.TextHAlignAsString = "Right";
			this.lblReceiver.Appearance = Appearance13;
			this.lblReceiver.Location = new System.Drawing.Point(192, 140);
			this.lblReceiver.Name = "lblReceiver";
			this.lblReceiver.Size = new System.Drawing.Size(85, 14);
			this.lblReceiver.TabIndex = 81;
			this.lblReceiver.Text = "Receiver #:";
			//
			//lblPD5
			//
			Appearance14.TextHAlignAsString = "Right";
			this.lblPD5.Appearance = Appearance14;
			this.lblPD5.Location = new System.Drawing.Point(3, 228);
			this.lblPD5.Name = "lblPD5";
			this.lblPD5.Size = new System.Drawing.Size(83, 14);
			this.lblPD5.TabIndex = 93;
			this.lblPD5.Text = "Custom5:";
			//
			//txtRENumber
			//
			this.txtRENumber.Location = new System.Drawing.Point(282, 137);
			this.txtRENumber.Name = "txtRENumber";
			this.txtRENumber.Size = new System.Drawing.Size(97, 21);
			this.txtRENumber.TabIndex = 11;
			//
			//txtPreDef4
			//
			this.txtPreDef4.Location = new System.Drawing.Point(282, 203);
			this.txtPreDef4.Name = "txtPreDef4";
			this.txtPreDef4.Size = new System.Drawing.Size(97, 21);
			this.txtPreDef4.TabIndex = 17;
			//
			//lblRental
			//
			Appearance15.TextHAlignAsString = "Right";
			this.lblRental.Appearance = Appearance15;
			this.lblRental.Location = new System.Drawing.Point(192, 95);
			this.lblRental.Name = "lblRental";
			this.lblRental.Size = new System.Drawing.Size(85, 17);
			this.lblRental.TabIndex = 83;
			this.lblRental.Text = "Rental #:";
			//
			//lblPD4
			//
			Appearance16.TextHAlignAsString = "Right";
			this.lblPD4.Appearance = Appearance16;
			this.lblPD4.Location = new System.Drawing.Point(192, 206);
			this.lblPD4.Name = "lblPD4";
			this.lblPD4.Size = new System.Drawing.Size(85, 14);
			this.lblPD4.TabIndex = 92;
			this.lblPD4.Text = "Custom4:";
			//
			//txtRentalNumber
			//
			this.txtRentalNumber.Location = new System.Drawing.Point(282, 93);
			this.txtRentalNumber.Name = "txtRentalNumber";
			this.txtRentalNumber.Size = new System.Drawing.Size(97, 21);
			this.txtRentalNumber.TabIndex = 7;
			//
			//txtPreDef3
			//
			this.txtPreDef3.Location = new System.Drawing.Point(90, 203);
			this.txtPreDef3.Name = "txtPreDef3";
			this.txtPreDef3.Size = new System.Drawing.Size(96, 21);
			this.txtPreDef3.TabIndex = 16;
			//
			//lblPart
			//
			Appearance17.TextHAlignAsString = "Right";
			this.lblPart.Appearance = Appearance17;
			this.lblPart.Location = new System.Drawing.Point(3, 96);
			this.lblPart.Name = "lblPart";
			this.lblPart.Size = new System.Drawing.Size(83, 14);
			this.lblPart.TabIndex = 86;
			this.lblPart.Text = "Part #:";
			//
			//lblPD3
			//
			Appearance18.TextHAlignAsString = "Right";
			this.lblPD3.Appearance = Appearance18;
			this.lblPD3.Location = new System.Drawing.Point(3, 206);
			this.lblPD3.Name = "lblPD3";
			this.lblPD3.Size = new System.Drawing.Size(83, 14);
			this.lblPD3.TabIndex = 91;
			this.lblPD3.Text = "Custom3:";
			//
			//txtPartNumber
			//
			this.txtPartNumber.Location = new System.Drawing.Point(90, 93);
			this.txtPartNumber.Name = "txtPartNumber";
			this.txtPartNumber.Size = new System.Drawing.Size(96, 21);
			this.txtPartNumber.TabIndex = 6;
			//
			//txtPreDef2
			//
			this.txtPreDef2.Location = new System.Drawing.Point(282, 181);
			this.txtPreDef2.Name = "txtPreDef2";
			this.txtPreDef2.Size = new System.Drawing.Size(97, 21);
			this.txtPreDef2.TabIndex = 15;
			//
			//lblarinv
			//
			Appearance19.TextHAlignAsString = "Right";
			this.lblarinv.Appearance = Appearance19;
			this.lblarinv.Location = new System.Drawing.Point(3, 162);
			this.lblarinv.Name = "lblarinv";
			this.lblarinv.Size = new System.Drawing.Size(83, 14);
			this.lblarinv.TabIndex = 87;
			this.lblarinv.Text = "AR Inv #:";
			//
			//lblPD2
			//
			Appearance20.TextHAlignAsString = "Right";
			this.lblPD2.Appearance = Appearance20;
			this.lblPD2.Location = new System.Drawing.Point(192, 184);
			this.lblPD2.Name = "lblPD2";
			this.lblPD2.Size = new System.Drawing.Size(85, 14);
			this.lblPD2.TabIndex = 90;
			this.lblPD2.Text = "Custom2:";
			//
			//txtARInvNumber
			//
			this.txtARInvNumber.Location = new System.Drawing.Point(90, 159);
			this.txtARInvNumber.Name = "txtARInvNumber";
			this.txtARInvNumber.Size = new System.Drawing.Size(96, 21);
			this.txtARInvNumber.TabIndex = 12;
			//
			//txtPreDef1
			//
			this.txtPreDef1.Location = new System.Drawing.Point(90, 181);
			this.txtPreDef1.Name = "txtPreDef1";
			this.txtPreDef1.Size = new System.Drawing.Size(96, 21);
			this.txtPreDef1.TabIndex = 14;
			//
			//lblacctref
			//
			Appearance21.TextHAlignAsString = "Right";
			this.lblacctref.Appearance = Appearance21;
			this.lblacctref.Location = new System.Drawing.Point(192, 161);
			this.lblacctref.Name = "lblacctref";
			this.lblacctref.Size = new System.Drawing.Size(85, 17);
			this.lblacctref.TabIndex = 88;
			this.lblacctref.Text = "Acct Ref #:";
			//
			//lblPD1
			//
			Appearance22.TextHAlignAsString = "Right";
			this.lblPD1.Appearance = Appearance22;
			this.lblPD1.Location = new System.Drawing.Point(3, 184);
			this.lblPD1.Name = "lblPD1";
			this.lblPD1.Size = new System.Drawing.Size(83, 14);
			this.lblPD1.TabIndex = 89;
			this.lblPD1.Text = "Custom1:";
			//
			//txtAcctRefNumber
			//
			this.txtAcctRefNumber.Location = new System.Drawing.Point(282, 159);
			this.txtAcctRefNumber.Name = "txtAcctRefNumber";
			this.txtAcctRefNumber.Size = new System.Drawing.Size(97, 21);
			this.txtAcctRefNumber.TabIndex = 13;
			//
			//UltraLabel1
			//
			Appearance23.BackColor = System.Drawing.Color.Navy;
			Appearance23.FontData.BoldAsString = "True";
			Appearance23.FontData.SizeInPoints = 12f;
			Appearance23.ForeColor = System.Drawing.Color.White;
			Appearance23.TextHAlignAsString = "Center";
			Appearance23.TextVAlignAsString = "Middle";
			this.UltraLabel1.Appearance = Appearance23;
			this.UltraLabel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.UltraLabel1.Location = new System.Drawing.Point(0, 0);
			this.UltraLabel1.Name = "UltraLabel1";
			this.UltraLabel1.Size = new System.Drawing.Size(393, 28);
			this.UltraLabel1.TabIndex = 0;
			this.UltraLabel1.Text = "Set Values";
			//
			//btnAddMore
			//
			this.btnAddMore.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnAddMore.Location = new System.Drawing.Point(91, 326);
			this.btnAddMore.Name = "btnAddMore";
			this.btnAddMore.Size = new System.Drawing.Size(154, 31);
			this.btnAddMore.TabIndex = 25;
			this.btnAddMore.Text = "&Add More Files to Batch";
			//
			//btnSaveNow
			//
			this.btnSaveNow.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnSaveNow.Location = new System.Drawing.Point(247, 326);
			this.btnSaveNow.Name = "btnSaveNow";
			this.btnSaveNow.Size = new System.Drawing.Size(132, 31);
			this.btnSaveNow.TabIndex = 26;
			this.btnSaveNow.Text = "&Upload to Cloud Now";
			//
			//cmbSGroups
			//
			this.cmbSGroups.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.cmbSGroups.Location = new System.Drawing.Point(184, 2);
			this.cmbSGroups.Name = "cmbSGroups";
			this.cmbSGroups.Size = new System.Drawing.Size(144, 21);
			this.cmbSGroups.TabIndex = 0;
			//
			//UltraLabel14
			//
			Appearance24.TextHAlignAsString = "Right";
			this.UltraLabel14.Appearance = Appearance24;
			this.UltraLabel14.Location = new System.Drawing.Point(82, 6);
			this.UltraLabel14.Name = "UltraLabel14";
			this.UltraLabel14.Size = new System.Drawing.Size(92, 14);
			this.UltraLabel14.TabIndex = 103;
			this.UltraLabel14.Text = "Security Group:";
			//
			//UltraCheckEditor1
			//
			this.UltraCheckEditor1.Checked = true;
			this.UltraCheckEditor1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.UltraCheckEditor1.Location = new System.Drawing.Point(3, 296);
			this.UltraCheckEditor1.Name = "UltraCheckEditor1";
			this.UltraCheckEditor1.Size = new System.Drawing.Size(183, 20);
			this.UltraCheckEditor1.TabIndex = 24;
			this.UltraCheckEditor1.Text = "Update Only Changed Value";
			//
			//UltraLabel15
			//
			Appearance25.TextHAlignAsString = "Right";
			this.UltraLabel15.Appearance = Appearance25;
			this.UltraLabel15.Location = new System.Drawing.Point(3, 30);
			this.UltraLabel15.Name = "UltraLabel15";
			this.UltraLabel15.Size = new System.Drawing.Size(83, 14);
			this.UltraLabel15.TabIndex = 106;
			this.UltraLabel15.Text = "Description";
			//
			//txtDescription
			//
			this.txtDescription.Location = new System.Drawing.Point(90, 27);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(289, 21);
			this.txtDescription.TabIndex = 1;
			//
			//PnlAll
			//
			this.PnlAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			//
			//PnlAll.ClientArea
			//
			this.PnlAll.ClientArea.Controls.Add(this.btnSaveNow);
			this.PnlAll.ClientArea.Controls.Add(this.UltraLabel15);
			this.PnlAll.ClientArea.Controls.Add(this.btnAddMore);
			this.PnlAll.ClientArea.Controls.Add(this.txtDescription);
			this.PnlAll.ClientArea.Controls.Add(this.UltraLabel14);
			this.PnlAll.ClientArea.Controls.Add(this.UltraCheckEditor1);
			this.PnlAll.ClientArea.Controls.Add(this.txtAcctRefNumber);
			this.PnlAll.ClientArea.Controls.Add(this.lblPD1);
			this.PnlAll.ClientArea.Controls.Add(this.cmbSGroups);
			this.PnlAll.ClientArea.Controls.Add(this.lblacctref);
			this.PnlAll.ClientArea.Controls.Add(this.txtPreDef1);
			this.PnlAll.ClientArea.Controls.Add(this.lblEntityNumber);
			this.PnlAll.ClientArea.Controls.Add(this.txtARInvNumber);
			this.PnlAll.ClientArea.Controls.Add(this.txtEntityNumber);
			this.PnlAll.ClientArea.Controls.Add(this.lblPD2);
			this.PnlAll.ClientArea.Controls.Add(this.lblEntityRef);
			this.PnlAll.ClientArea.Controls.Add(this.lblarinv);
			this.PnlAll.ClientArea.Controls.Add(this.txtEntityRef);
			this.PnlAll.ClientArea.Controls.Add(this.txtPreDef2);
			this.PnlAll.ClientArea.Controls.Add(this.txtPreDef10);
			this.PnlAll.ClientArea.Controls.Add(this.txtPartNumber);
			this.PnlAll.ClientArea.Controls.Add(this.lblStock);
			this.PnlAll.ClientArea.Controls.Add(this.lblPD3);
			this.PnlAll.ClientArea.Controls.Add(this.lblPD10);
			this.PnlAll.ClientArea.Controls.Add(this.lblPart);
			this.PnlAll.ClientArea.Controls.Add(this.txtStockNumber);
			this.PnlAll.ClientArea.Controls.Add(this.txtPreDef3);
			this.PnlAll.ClientArea.Controls.Add(this.txtPreDef9);
			this.PnlAll.ClientArea.Controls.Add(this.txtRentalNumber);
			this.PnlAll.ClientArea.Controls.Add(this.lblDeal);
			this.PnlAll.ClientArea.Controls.Add(this.lblPD4);
			this.PnlAll.ClientArea.Controls.Add(this.lblPD9);
			this.PnlAll.ClientArea.Controls.Add(this.lblRental);
			this.PnlAll.ClientArea.Controls.Add(this.txtDealNumber);
			this.PnlAll.ClientArea.Controls.Add(this.txtPreDef4);
			this.PnlAll.ClientArea.Controls.Add(this.txtPreDef8);
			this.PnlAll.ClientArea.Controls.Add(this.txtRENumber);
			this.PnlAll.ClientArea.Controls.Add(this.lblserviceinv);
			this.PnlAll.ClientArea.Controls.Add(this.lblPD5);
			this.PnlAll.ClientArea.Controls.Add(this.lblPD8);
			this.PnlAll.ClientArea.Controls.Add(this.lblReceiver);
			this.PnlAll.ClientArea.Controls.Add(this.txtServiceNumber);
			this.PnlAll.ClientArea.Controls.Add(this.txtPreDef5);
			this.PnlAll.ClientArea.Controls.Add(this.txtPreDef7);
			this.PnlAll.ClientArea.Controls.Add(this.txtPONumber);
			this.PnlAll.ClientArea.Controls.Add(this.lblPartsInv);
			this.PnlAll.ClientArea.Controls.Add(this.lblPD6);
			this.PnlAll.ClientArea.Controls.Add(this.lblPD7);
			this.PnlAll.ClientArea.Controls.Add(this.lblPO);
			this.PnlAll.ClientArea.Controls.Add(this.txtPartsInvNumber);
			this.PnlAll.ClientArea.Controls.Add(this.txtPreDef6);
			this.PnlAll.Location = new System.Drawing.Point(2, 90);
			this.PnlAll.Name = "PnlAll";
			this.PnlAll.Size = new System.Drawing.Size(387, 360);
			this.PnlAll.TabIndex = 2;
			//
			//PnlFileName
			//
			//
			//PnlFileName.ClientArea
			//
			this.PnlFileName.ClientArea.Controls.Add(this.UltraButton3);
			this.PnlFileName.ClientArea.Controls.Add(this.UltraButton4);
			this.PnlFileName.ClientArea.Controls.Add(this.UltraLabel2);
			this.PnlFileName.ClientArea.Controls.Add(this.txtFileName);
			this.PnlFileName.Location = new System.Drawing.Point(2, 30);
			this.PnlFileName.Name = "PnlFileName";
			this.PnlFileName.Size = new System.Drawing.Size(387, 58);
			this.PnlFileName.TabIndex = 1;
			//
			//UltraButton3
			//
			this.UltraButton3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.UltraButton3.Location = new System.Drawing.Point(247, 27);
			this.UltraButton3.Name = "UltraButton3";
			this.UltraButton3.Size = new System.Drawing.Size(132, 27);
			this.UltraButton3.TabIndex = 108;
			this.UltraButton3.Text = "&Scan Again";
			//
			//UltraButton4
			//
			this.UltraButton4.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.UltraButton4.Location = new System.Drawing.Point(89, 27);
			this.UltraButton4.Name = "UltraButton4";
			this.UltraButton4.Size = new System.Drawing.Size(156, 27);
			this.UltraButton4.TabIndex = 107;
			this.UltraButton4.Text = "&Preview";
			//
			//UltraLabel2
			//
			Appearance26.TextHAlignAsString = "Right";
			this.UltraLabel2.Appearance = Appearance26;
			this.UltraLabel2.Location = new System.Drawing.Point(3, 8);
			this.UltraLabel2.Name = "UltraLabel2";
			this.UltraLabel2.Size = new System.Drawing.Size(83, 14);
			this.UltraLabel2.TabIndex = 108;
			this.UltraLabel2.Text = "File Name";
			//
			//txtFileName
			//
			Appearance27.BorderColor = System.Drawing.Color.Red;
			this.txtFileName.Appearance = Appearance27;
			this.txtFileName.Location = new System.Drawing.Point(90, 5);
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.Size = new System.Drawing.Size(289, 21);
			this.txtFileName.TabIndex = 107;
			//
			//frmSetValue
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(393, 452);
			this.Controls.Add(this.PnlAll);
			this.Controls.Add(this.PnlFileName);
			this.Controls.Add(this.UltraLabel1);
			this.Name = "frmSetValue";
			this.Text = "Adjustment";
			((System.ComponentModel.ISupportInitialize)this.txtEntityNumber).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtEntityRef).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef10).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtStockNumber).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef9).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtDealNumber).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef8).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtServiceNumber).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef7).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPartsInvNumber).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef6).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPONumber).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef5).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtRENumber).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef4).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtRentalNumber).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef3).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPartNumber).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef2).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtARInvNumber).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtAcctRefNumber).EndInit();
			((System.ComponentModel.ISupportInitialize)this.cmbSGroups).EndInit();
			((System.ComponentModel.ISupportInitialize)this.UltraCheckEditor1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtDescription).EndInit();
			this.PnlAll.ClientArea.ResumeLayout(false);
			this.PnlAll.ClientArea.PerformLayout();
			this.PnlAll.ResumeLayout(false);
			this.PnlFileName.ClientArea.ResumeLayout(false);
			this.PnlFileName.ClientArea.PerformLayout();
			this.PnlFileName.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.txtFileName).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Label properties are plain get/set pairs. The Synchronized attribute makes each setter
		/// lock on the form instance while it assigns.
		/// </summary>
		internal virtual Infragistics.Win.Misc.UltraLabel lblEntityNumber
		{
			get
			{
				return _lblEntityNumber;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblEntityNumber = value;
			}
		}

		/// <summary>
		/// The text editors are public so the caller can read the entered values after the dialog
		/// closes. The labels stay internal.
		/// </summary>
		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtEntityNumber
		{
			get
			{
				return _txtEntityNumber;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtEntityNumber = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel lblEntityRef
		{
			get
			{
				return _lblEntityRef;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblEntityRef = value;
			}
		}

		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtEntityRef
		{
			get
			{
				return _txtEntityRef;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtEntityRef = value;
			}
		}

		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPreDef10
		{
			get
			{
				return _txtPreDef10;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtPreDef10 = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel lblStock
		{
			get
			{
				return _lblStock;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblStock = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel lblPD10
		{
			get
			{
				return _lblPD10;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblPD10 = value;
			}
		}

		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtStockNumber
		{
			get
			{
				return _txtStockNumber;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtStockNumber = value;
			}
		}

		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPreDef9
		{
			get
			{
				return _txtPreDef9;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtPreDef9 = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel lblDeal
		{
			get
			{
				return _lblDeal;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblDeal = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel lblPD9
		{
			get
			{
				return _lblPD9;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblPD9 = value;
			}
		}

		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtDealNumber
		{
			get
			{
				return _txtDealNumber;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtDealNumber = value;
			}
		}

		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPreDef8
		{
			get
			{
				return _txtPreDef8;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtPreDef8 = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel lblserviceinv
		{
			get
			{
				return _lblserviceinv;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblserviceinv = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel lblPD8
		{
			get
			{
				return _lblPD8;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblPD8 = value;
			}
		}

		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtServiceNumber
		{
			get
			{
				return _txtServiceNumber;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtServiceNumber = value;
			}
		}

		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPreDef7
		{
			get
			{
				return _txtPreDef7;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtPreDef7 = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel lblPartsInv
		{
			get
			{
				return _lblPartsInv;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblPartsInv = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel lblPD7
		{
			get
			{
				return _lblPD7;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblPD7 = value;
			}
		}

		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPartsInvNumber
		{
			get
			{
				return _txtPartsInvNumber;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtPartsInvNumber = value;
			}
		}

		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPreDef6
		{
			get
			{
				return _txtPreDef6;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtPreDef6 = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel lblPO
		{
			get
			{
				return _lblPO;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblPO = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel lblPD6
		{
			get
			{
				return _lblPD6;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblPD6 = value;
			}
		}

		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPONumber
		{
			get
			{
				return _txtPONumber;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtPONumber = value;
			}
		}

		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPreDef5
		{
			get
			{
				return _txtPreDef5;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtPreDef5 = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel lblReceiver
		{
			get
			{
				return _lblReceiver;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblReceiver = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel lblPD5
		{
			get
			{
				return _lblPD5;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblPD5 = value;
			}
		}

		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtRENumber
		{
			get
			{
				return _txtRENumber;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtRENumber = value;
			}
		}

		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPreDef4
		{
			get
			{
				return _txtPreDef4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtPreDef4 = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel lblRental
		{
			get
			{
				return _lblRental;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblRental = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel lblPD4
		{
			get
			{
				return _lblPD4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblPD4 = value;
			}
		}

		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtRentalNumber
		{
			get
			{
				return _txtRentalNumber;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtRentalNumber = value;
			}
		}

		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPreDef3
		{
			get
			{
				return _txtPreDef3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtPreDef3 = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel lblPart
		{
			get
			{
				return _lblPart;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblPart = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel lblPD3
		{
			get
			{
				return _lblPD3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblPD3 = value;
			}
		}

		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPartNumber
		{
			get
			{
				return _txtPartNumber;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtPartNumber = value;
			}
		}

		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPreDef2
		{
			get
			{
				return _txtPreDef2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtPreDef2 = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel lblarinv
		{
			get
			{
				return _lblarinv;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblarinv = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel lblPD2
		{
			get
			{
				return _lblPD2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblPD2 = value;
			}
		}

		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtARInvNumber
		{
			get
			{
				return _txtARInvNumber;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtARInvNumber = value;
			}
		}

		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPreDef1
		{
			get
			{
				return _txtPreDef1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtPreDef1 = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel lblacctref
		{
			get
			{
				return _lblacctref;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblacctref = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel lblPD1
		{
			get
			{
				return _lblPD1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblPD1 = value;
			}
		}

		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtAcctRefNumber
		{
			get
			{
				return _txtAcctRefNumber;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtAcctRefNumber = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel UltraLabel1
		{
			get
			{
				return _UltraLabel1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_UltraLabel1 = value;
			}
		}

		/// <summary>
		/// Removes the handler from the old button before attaching it to the new one. Replacing
		/// the control therefore never leaves a stale button wired or the handler attached twice.
		/// This button runs UltraButton1_Click.
		/// </summary>
		internal virtual Infragistics.Win.Misc.UltraButton btnAddMore
		{
			get
			{
				return _btnAddMore;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// A new delegate is built on every set. The -= still removes the earlier one
				// because delegates compare equal by target and method.
				EventHandler handler = this.UltraButton1_Click;
				if ((_btnAddMore != null))
				{
					_btnAddMore.Click -= handler;
				}
				_btnAddMore = value;
				if ((_btnAddMore != null))
				{
					_btnAddMore.Click += handler;
				}
			}
		}

		/// <summary>
		/// Uses the same detach-then-attach pattern, here bound to UltraButton2_Click, the
		/// upload-now path.
		/// </summary>
		internal virtual Infragistics.Win.Misc.UltraButton btnSaveNow
		{
			get
			{
				return _btnSaveNow;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = this.UltraButton2_Click;
				if ((_btnSaveNow != null))
				{
					_btnSaveNow.Click -= handler;
				}
				_btnSaveNow = value;
				if ((_btnSaveNow != null))
				{
					_btnSaveNow.Click += handler;
				}
			}
		}

		/// <summary>
		/// The DropDownList style set in InitializeComponent limits the choice to the group names
		/// that Load adds.
		/// </summary>
		internal virtual Infragistics.Win.UltraWinEditors.UltraComboEditor cmbSGroups
		{
			get
			{
				return _cmbSGroups;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_cmbSGroups = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel UltraLabel14
		{
			get
			{
				return _UltraLabel14;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_UltraLabel14 = value;
			}
		}

		/// <summary>
		/// Starts checked, as set in InitializeComponent.
		/// </summary>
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

		internal virtual Infragistics.Win.Misc.UltraLabel UltraLabel15
		{
			get
			{
				return _UltraLabel15;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_UltraLabel15 = value;
			}
		}

		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtDescription
		{
			get
			{
				return _txtDescription;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtDescription = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraPanel PnlAll
		{
			get
			{
				return _PnlAll;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_PnlAll = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraPanel PnlFileName
		{
			get
			{
				return _PnlFileName;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_PnlFileName = value;
			}
		}

		internal virtual Infragistics.Win.Misc.UltraLabel UltraLabel2
		{
			get
			{
				return _UltraLabel2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_UltraLabel2 = value;
			}
		}

		/// <summary>
		/// Drawn with a red border. Its text goes through FilenameIsOK before either upload button
		/// accepts it, but only when the text is not empty.
		/// </summary>
		public virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtFileName
		{
			get
			{
				return _txtFileName;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtFileName = value;
			}
		}

		/// <summary>
		/// The Scan Again button, bound to UltraButton3_Click with the same detach-then-attach
		/// pattern.
		/// </summary>
		internal virtual Infragistics.Win.Misc.UltraButton UltraButton3
		{
			get
			{
				return _UltraButton3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = this.UltraButton3_Click;
				if ((_UltraButton3 != null))
				{
					_UltraButton3.Click -= handler;
				}
				_UltraButton3 = value;
				if ((_UltraButton3 != null))
				{
					_UltraButton3.Click += handler;
				}
			}
		}

		/// <summary>
		/// The Preview button, bound to UltraButton4_Click with the same detach-then-attach
		/// pattern.
		/// </summary>
		internal virtual Infragistics.Win.Misc.UltraButton UltraButton4
		{
			get
			{
				return _UltraButton4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = this.UltraButton4_Click;
				if ((_UltraButton4 != null))
				{
					_UltraButton4.Click -= handler;
				}
				_UltraButton4 = value;
				if ((_UltraButton4 != null))
				{
					_UltraButton4.Click += handler;
				}
			}
		}

		/// <summary>
		/// Handles Add More Files to Batch. An empty file name is accepted as it is. A non-empty
		/// one must pass FilenameIsOK, so "inv:01" stops here because ':' is invalid. On failure
		/// the form stays open and no flag changes.
		/// </summary>
		private void UltraButton1_Click(System.Object sender, System.EventArgs e)
		{
			if (txtFileName.Text.Length > 0)
			{
				if (FilenameIsOK(txtFileName.Text) == false)
				{
					// The listed characters are only a message for the user. The real test is the
					// platform set used inside FilenameIsOK.
					Interaction.MsgBox("The filename you entered is invalid.  The following characters are not allowed in a filename." + '\r' + '\n' + '\r' + '\n' + "<, >, |, *, /, \\, :, *, ?", MsgBoxStyle.Critical, "InValid Filename");
					return;
				}
			}

			// The flag is set before Close so the caller sees it once the form is closed.
			this.OKClicked = true;
			this.Close();
		}

		/// <summary>
		/// Handles Upload to Cloud Now. It runs the same file-name check as add-more, then also
		/// sets Save to mark this choice.
		/// </summary>
		private void UltraButton2_Click(System.Object sender, System.EventArgs e)
		{
			if (txtFileName.Text.Length > 0)
			{
				if (FilenameIsOK(txtFileName.Text) == false)
				{
					Interaction.MsgBox("The filename you entered is invalid.  The following characters are not allowed in a filename." + '\r' + '\n' + '\r' + '\n' + "<, >, |, *, /, \\, :, *, ?", MsgBoxStyle.Critical, "InValid Filename");
					return;
				}
			}

			this.OKClicked = true;
			this.Save = true;
			this.Close();
		}

		private void frmSetValue_Load(object sender, System.EventArgs e)
		{
			// An 11-pixel font, so the size does not depend on the display's DPI.
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			if (isForScan == true)
			{
				// In scan mode the window is 491 high and shows the file-name strip with Preview
				// and Scan Again.
				this.Size = new System.Drawing.Size(409, 491);
				this.PnlFileName.Visible = true;
			}
			else
			{
				// Without scan mode the window is 64 pixels shorter. PnlAll is anchored to the
				// bottom, not the top, so it moves up by those 64 pixels, from y 90 to about y 26,
				// into the space the hidden file-name panel leaves.
				this.Size = new System.Drawing.Size(409, 427);
				this.PnlFileName.Visible = false;
			}

			// Adds each group name in order and notes whether any name matches DefaultGroup.
			// CompareString with false compares in binary, so "Sales" does not match "sales".
			bool boolDefFound = false;
			for (var i = 0; i <= (this.myGroups.Count - 1); i++)
			{
				cmbSGroups.Items.Add(myGroups[i].GroupName);
				if (Operators.CompareString(DefaultGroup, myGroups[i].GroupName, false) == 0)
				{
					boolDefFound = true;
				}
			}
			// The first group is always selected first, so some group is chosen even when no
			// default matches. This line throws if myGroups is empty.
			cmbSGroups.Text = cmbSGroups.Items[0].DisplayText;
			// Setting Text on a drop-down list selects the item with that text. Because of the
			// match flag, the value set here is always in the list.
			if (boolDefFound == true)
			{
				cmbSGroups.Text = DefaultGroup;
			}

			// Each of the ten custom labels takes its caption when that caption is non-empty, and
			// "Custom" otherwise. For example, an empty PreDefCaption3 turns the designer's
			// "Custom3:" into "Custom", with no number and no colon.
			if (this.mScanHeaders.PreDefCaption1.Length > 0)
			{
				this.lblPD1.Text = mScanHeaders.PreDefCaption1;
			}
			else
			{
				this.lblPD1.Text = "Custom";
			}

			if (this.mScanHeaders.PreDefCaption2.Length > 0)
			{
				this.lblPD2.Text = mScanHeaders.PreDefCaption2;
			}
			else
			{
				this.lblPD2.Text = "Custom";
			}

			if (this.mScanHeaders.PreDefCaption3.Length > 0)
			{
				this.lblPD3.Text = mScanHeaders.PreDefCaption3;
			}
			else
			{
				this.lblPD3.Text = "Custom";
			}

			if (this.mScanHeaders.PreDefCaption4.Length > 0)
			{
				this.lblPD4.Text = mScanHeaders.PreDefCaption4;
			}
			else
			{
				this.lblPD4.Text = "Custom";
			}

			if (this.mScanHeaders.PreDefCaption5.Length > 0)
			{
				this.lblPD5.Text = mScanHeaders.PreDefCaption5;
			}
			else
			{
				this.lblPD5.Text = "Custom";
			}

			if (this.mScanHeaders.PreDefCaption6.Length > 0)
			{
				this.lblPD6.Text = mScanHeaders.PreDefCaption6;
			}
			else
			{
				this.lblPD6.Text = "Custom";
			}

			if (this.mScanHeaders.PreDefCaption7.Length > 0)
			{
				this.lblPD7.Text = mScanHeaders.PreDefCaption7;
			}
			else
			{
				this.lblPD7.Text = "Custom";
			}

			if (this.mScanHeaders.PreDefCaption8.Length > 0)
			{
				this.lblPD8.Text = mScanHeaders.PreDefCaption8;
			}
			else
			{
				this.lblPD8.Text = "Custom";
			}

			if (this.mScanHeaders.PreDefCaption9.Length > 0)
			{
				this.lblPD9.Text = mScanHeaders.PreDefCaption9;
			}
			else
			{
				this.lblPD9.Text = "Custom";
			}

			if (this.mScanHeaders.PreDefCaption10.Length > 0)
			{
				this.lblPD10.Text = mScanHeaders.PreDefCaption10;
			}
			else
			{
				this.lblPD10.Text = "Custom";
			}

			// The fixed fields change only when their caption is non-empty. Otherwise the designer
			// text stays, for example "Stock #:".
			if (this.mScanHeaders.EntityNumberCaption.Length > 0)
			{
				this.lblEntityNumber.Text = mScanHeaders.EntityNumberCaption;
			}

			if (this.mScanHeaders.EntityReferenceCaption.Length > 0)
			{
				this.lblEntityRef.Text = mScanHeaders.EntityReferenceCaption;
			}

			if (this.mScanHeaders.StockNumberCaption.Length > 0)
			{
				this.lblStock.Text = mScanHeaders.StockNumberCaption;
			}

			// The caption named for the GL reference sets the label shown as "Acct Ref #:".
			if (this.mScanHeaders.GLReferenceNumberCaption.Length > 0)
			{
				this.lblacctref.Text = mScanHeaders.GLReferenceNumberCaption;
			}

			if (this.mScanHeaders.ARInvoiceCaption.Length > 0)
			{
				this.lblarinv.Text = mScanHeaders.ARInvoiceCaption;
			}

			if (this.mScanHeaders.DealNumberCaption.Length > 0)
			{
				this.lblDeal.Text = mScanHeaders.DealNumberCaption;
			}

			if (this.mScanHeaders.PartNumberCaption.Length > 0)
			{
				this.lblPart.Text = mScanHeaders.PartNumberCaption;
			}

			if (this.mScanHeaders.PartsInvoiceCaption.Length > 0)
			{
				this.lblPartsInv.Text = mScanHeaders.PartsInvoiceCaption;
			}

			if (this.mScanHeaders.PONumberCaption.Length > 0)
			{
				this.lblPO.Text = mScanHeaders.PONumberCaption;
			}

			// The caption named for the RE number sets the label shown as "Receiver #:".
			if (this.mScanHeaders.RENumberCaption.Length > 0)
			{
				this.lblReceiver.Text = mScanHeaders.RENumberCaption;
			}

			if (this.mScanHeaders.RentalInvoiceCaption.Length > 0)
			{
				this.lblRental.Text = mScanHeaders.RentalInvoiceCaption;
			}

			if (this.mScanHeaders.ServiceInvoiceCaption.Length > 0)
			{
				this.lblserviceinv.Text = mScanHeaders.ServiceInvoiceCaption;
			}
		}

		/// <summary>
		/// Opens ImagePath with whatever program the shell associates with it. Any failure, such as
		/// an empty path, a missing file or no associated program, is caught and ignored, and the
		/// form stays as it was.
		/// </summary>
		private void UltraButton4_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start(this.ImagePath);
			}
			catch (Exception ex)
			{
				// These two calls set and then clear the Visual Basic error state, so the caught
				// exception leaves nothing behind.
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}

		private void UltraButton3_Click(System.Object sender, System.EventArgs e)
		{

			// Closes without checking the file name or setting OKClicked. The caller sees only
			// Rescan.
			this.Rescan = true;
			this.Close();


		}
		/// <summary>
		/// Returns false at the first character of the name found in Path.GetInvalidFileNameChars,
		/// and true otherwise. "scan?.pdf" fails at '?', and an empty string passes. Path
		/// separators are in that set, so a name that includes folders is refused. A null name
		/// throws when Contains is called.
		/// </summary>
		public static bool FilenameIsOK(string FileName)
		{
			// Contains invalid chars?
			char[] invalids = System.IO.Path.GetInvalidFileNameChars();
			// Loops over the invalid characters rather than over the name, so the cost grows with
			// both lengths.
			for (int i = 0; i <= invalids.Length - 1; i++)
			{
				char invalid = invalids[i];
				// Each character is turned into a one-letter string so the string Contains
				// overload can be used.
				if (FileName.Contains(invalid.ToString()))
				{
					return false;
				}
			}
			return true;
		}
	}
}
