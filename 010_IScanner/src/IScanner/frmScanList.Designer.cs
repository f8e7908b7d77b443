using Microsoft.VisualBasic.CompilerServices;
namespace IScanner
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class frmScanList : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.UltraWinGrid.UltraGrid _UltraGrid1;
		private System.Windows.Forms.BindingSource _Doc_ScansBindingSource;
		private Infragistics.Win.Misc.UltraButton _UltraButton1;
		private Infragistics.Win.Misc.UltraLabel _UltraLabel1;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtName;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtEntityNumber;
		private Infragistics.Win.Misc.UltraLabel _lblEntityNumber;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtEntityRef;
		private Infragistics.Win.Misc.UltraLabel _lblEntityRef;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtStockNumber;
		private Infragistics.Win.Misc.UltraLabel _lblStockNumber;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtDealNumber;
		private Infragistics.Win.Misc.UltraLabel _lblDeal;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtServiceNumber;
		private Infragistics.Win.Misc.UltraLabel _lblServiceInv;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPartsInvNumber;
		private Infragistics.Win.Misc.UltraLabel _lblPartsInv;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPONumber;
		private Infragistics.Win.Misc.UltraLabel _lblPO;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtRENumber;
		private Infragistics.Win.Misc.UltraLabel _lblRE;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtRentalNumber;
		private Infragistics.Win.Misc.UltraLabel _lblRental;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPartNumber;
		private Infragistics.Win.Misc.UltraLabel _lblParts;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtARInvNumber;
		private Infragistics.Win.Misc.UltraLabel _lblARInv;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtAcctRefNumber;
		private Infragistics.Win.Misc.UltraLabel _lblAcctRef;
		private Infragistics.Win.Misc.UltraButton _btnSearch;
		private Infragistics.Win.Misc.UltraPanel _UltraPanel1;
		private Infragistics.Win.Misc.UltraLabel _lblFile;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar _UltraProgressBar1;
		private Infragistics.Win.Misc.UltraLabel _lblProgessHeader;
		private Infragistics.Win.Misc.UltraButton _UltraButton2;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager _UltraToolbarsManager1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea __Form1_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea __Form1_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea __Form1_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea __Form1_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPreDef10;
		private Infragistics.Win.Misc.UltraLabel _lblPD10;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPreDef9;
		private Infragistics.Win.Misc.UltraLabel _lblPD9;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPreDef8;
		private Infragistics.Win.Misc.UltraLabel _lblPD8;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPreDef7;
		private Infragistics.Win.Misc.UltraLabel _lblPD7;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPreDef6;
		private Infragistics.Win.Misc.UltraLabel _lblPD6;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPreDef5;
		private Infragistics.Win.Misc.UltraLabel _lblPD5;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPreDef4;
		private Infragistics.Win.Misc.UltraLabel _lblPD4;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPreDef3;
		private Infragistics.Win.Misc.UltraLabel _lblPD3;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPreDef2;
		private Infragistics.Win.Misc.UltraLabel _lblPD2;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtPreDef1;
		private Infragistics.Win.Misc.UltraLabel _lblPD1;
		private Infragistics.Win.Misc.UltraButton _btnScan;
		private Infragistics.Win.Misc.UltraButton _btnClear;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtQSearch;
		private Infragistics.Win.Misc.UltraLabel _UltraLabel16;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor _UltraComboEditor1;
		private Infragistics.Win.Misc.UltraButton _UltraButton3;
		private Infragistics.Win.Misc.UltraLabel _UltraLabel17;
		private System.Windows.Forms.Panel _PnlQS;
		private Infragistics.Win.Misc.UltraButton _btnAS;
		private System.Windows.Forms.Panel _PnlAS;
		private Infragistics.Win.Misc.UltraButton _btnQS;
		private Infragistics.Win.Misc.UltraButton _btnImport;
		private Infragistics.Win.Misc.UltraButton _btnClearAdvanced;
		private System.Windows.Forms.Timer _LoadTimer;
		private System.ComponentModel.BackgroundWorker _bwBrowser;
		private System.Windows.Forms.Timer _TimerBrowser;
		private System.ComponentModel.BackgroundWorker _BWSave;
		private System.ComponentModel.BackgroundWorker _bwDownloadFile;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor _cmbSGroups;
		private Infragistics.Win.Misc.UltraButton _txtAI;
		private Infragistics.Win.Misc.UltraLabel _lblAccount;
		private Infragistics.Win.Misc.UltraLabel _LblDir;
		private Infragistics.Win.Misc.UltraButton _UltraButton6;
		private System.Windows.Forms.OpenFileDialog _OpenFileDialog1;
		private Infragistics.Win.Misc.UltraButton _UltraButton7;
		private Infragistics.Win.Misc.UltraLabel _UltraLabel2;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtDesc;
		private Infragistics.Win.Misc.UltraButton _btnPS1;
		private Infragistics.Win.Misc.UltraButton _btnHelp1;
		private Infragistics.Win.Misc.UltraButton _txtAI2;
		private Infragistics.Win.Misc.UltraButton _btnHelp2;
		private Infragistics.Win.Misc.UltraButton _btnPS2;
		private System.Windows.Forms.ImageList _ImageList1;
		private System.Windows.Forms.FolderBrowserDialog _FolderBrowserDialog1;
		private Infragistics.Win.UltraWinToolTip.UltraToolTipManager _UltraToolTipManager1;
		private System.Windows.Forms.Timer _TimerUpload;
		private Infragistics.Win.Misc.UltraButton _btnClearQuick;
		private Infragistics.Win.Misc.UltraButton _UltraButton4;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar _PBUpload;
		private System.Windows.Forms.Timer _Timer1;
		private Infragistics.Win.UltraWinStatusBar.UltraStatusBar _UltraStatusBar1;

		private string Action;
		private string SN;
		private string ServiceInvoice;
		private string PONumber;
		private string PartNumber;
		private string RentalNumber;
		private string EntityRef;
		private string DealNumber;
		private string PartsInvoiceNumber;
		private string ReceiverNumber;
		private string ARInvoiceNumber;
		private string AcctRefNumber;
		private string EntityNumber;
		private Infragistics.Win.UltraWinGrid.UltraGridRow[] DeletedFiles;
		private string mErrorFileName;
		private int mErrorID;
		private Doc_Scans mScans;
		public Doc_Scans FailedScans;
		private Doc_ScanPreDefColumns mScanHeaders;
		private System.Drawing.Image picture;
		private System.Drawing.Point pictureLocation;
		private int mMemoryUsed;
		private bool mGridActive;
		private bool mOverGridCells;
		private Infragistics.Win.UltraWinGrid.ColumnHeader ActiveColumnHeader;
		private Infragistics.Win.UltraWinGrid.UltraGridCell mCell;
		private System.Diagnostics.Stopwatch mySW;
		private string ProgHeader;
		private string ProgLabel;
		private bool BWSaveDone;
		private double mSize;
		private string mName;
		private int mID;
		private double mspeed;
		private Doc_Scans myScans;
		private double TotalSize;
		public Groups myGroups;
		public string GroupList;
		public string TempFileName;
		public System.Guid mySequenceNumber;
		public string mySequenceNumberS;
		public string TempFolder;
		private bool FileStructure;
		private myAccount AccountInfo;
		private myUser UserInfo;
		public string myDownloadFolder;
		public string TimeElapsed;
		public bool ThumbisNew;
		public string DefaultGroup;
		private string mIPAddress;
		private string mPort;

		[global::System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "SetProcessWorkingSetSize", ExactSpelling = true, CharSet = global::System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern int SetProcessWorkingSetSize (int hProcess, int dwMinimumWorkingSetSize, int dwMaximumWorkingSetSize);

		public frmScanList ()
		{
			FormClosing += new System.Windows.Forms.FormClosingEventHandler (Form1_FormClosing);
			Load += new System.EventHandler (Form1_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler (frmScanList_KeyUp);
			mErrorFileName = "";
			mErrorID = 0;
			mScans = Doc_Scans.NewDoc_Scans ();
			FailedScans = Doc_Scans.NewDoc_Scans ();
			mMemoryUsed = 0;
			mGridActive = false;
			mOverGridCells = false;
			ActiveColumnHeader = null;
			BWSaveDone = false;
			mspeed = 0d;
			TotalSize = 0d;
			TimeElapsed = "";
			ThumbisNew = false;
			DefaultGroup = string.Empty;
			InitializeComponent ();
		}
		
		//Form overrides dispose to clean up the component list.
		[global::System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose (bool disposing)
		{
			try {
				if (disposing && components != null) {
					components.Dispose ();
				}
			} finally {
				base.Dispose (disposing);
			}
		}

		[global::System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent ()
		{
			Infragistics.Win.Appearance Appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("GridMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Download");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("HeaderMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Caption");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Download");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Caption");
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel UltraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel UltraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel UltraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			this.components = new System.ComponentModel.Container();
			this.Doc_ScansBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.UltraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._Form1_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._Form1_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._Form1_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._Form1_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.UltraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
			this.ImageList1 = new System.Windows.Forms.ImageList(this.components);
			this.LoadTimer = new System.Windows.Forms.Timer(this.components);
			this.TimerBrowser = new System.Windows.Forms.Timer(this.components);
			this.TimerUpload = new System.Windows.Forms.Timer(this.components);
			this.Timer1 = new System.Windows.Forms.Timer(this.components);
			this.bwBrowser = new System.ComponentModel.BackgroundWorker();
			this.BWSave = new System.ComponentModel.BackgroundWorker();
			this.bwDownloadFile = new System.ComponentModel.BackgroundWorker();
			this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.FolderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.PnlQS = new System.Windows.Forms.Panel();
			this.UltraLabel16 = new Infragistics.Win.Misc.UltraLabel();
			this.txtQSearch = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.UltraLabel17 = new Infragistics.Win.Misc.UltraLabel();
			this.UltraComboEditor1 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.UltraButton3 = new Infragistics.Win.Misc.UltraButton();
			this.btnClearQuick = new Infragistics.Win.Misc.UltraButton();
			this.btnAS = new Infragistics.Win.Misc.UltraButton();
			this.lblAccount = new Infragistics.Win.Misc.UltraLabel();
			this.txtAI = new Infragistics.Win.Misc.UltraButton();
			this.btnHelp1 = new Infragistics.Win.Misc.UltraButton();
			this.btnPS1 = new Infragistics.Win.Misc.UltraButton();
			this.PnlAS = new System.Windows.Forms.Panel();
			this.UltraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.txtName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.UltraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.txtDesc = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblEntityNumber = new Infragistics.Win.Misc.UltraLabel();
			this.txtEntityNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblEntityRef = new Infragistics.Win.Misc.UltraLabel();
			this.txtEntityRef = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblStockNumber = new Infragistics.Win.Misc.UltraLabel();
			this.txtStockNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblDeal = new Infragistics.Win.Misc.UltraLabel();
			this.txtDealNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblServiceInv = new Infragistics.Win.Misc.UltraLabel();
			this.txtServiceNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblPartsInv = new Infragistics.Win.Misc.UltraLabel();
			this.txtPartsInvNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblPO = new Infragistics.Win.Misc.UltraLabel();
			this.txtPONumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblRE = new Infragistics.Win.Misc.UltraLabel();
			this.txtRENumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblRental = new Infragistics.Win.Misc.UltraLabel();
			this.txtRentalNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblParts = new Infragistics.Win.Misc.UltraLabel();
			this.txtPartNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblARInv = new Infragistics.Win.Misc.UltraLabel();
			this.txtARInvNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblAcctRef = new Infragistics.Win.Misc.UltraLabel();
			this.txtAcctRefNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblPD1 = new Infragistics.Win.Misc.UltraLabel();
			this.txtPreDef1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblPD2 = new Infragistics.Win.Misc.UltraLabel();
			this.txtPreDef2 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblPD3 = new Infragistics.Win.Misc.UltraLabel();
			this.txtPreDef3 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblPD4 = new Infragistics.Win.Misc.UltraLabel();
			this.txtPreDef4 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblPD5 = new Infragistics.Win.Misc.UltraLabel();
			this.txtPreDef5 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblPD6 = new Infragistics.Win.Misc.UltraLabel();
			this.txtPreDef6 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblPD7 = new Infragistics.Win.Misc.UltraLabel();
			this.txtPreDef7 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblPD8 = new Infragistics.Win.Misc.UltraLabel();
			this.txtPreDef8 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblPD9 = new Infragistics.Win.Misc.UltraLabel();
			this.txtPreDef9 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblPD10 = new Infragistics.Win.Misc.UltraLabel();
			this.txtPreDef10 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.btnSearch = new Infragistics.Win.Misc.UltraButton();
			this.btnClear = new Infragistics.Win.Misc.UltraButton();
			this.btnClearAdvanced = new Infragistics.Win.Misc.UltraButton();
			this.btnQS = new Infragistics.Win.Misc.UltraButton();
			this.txtAI2 = new Infragistics.Win.Misc.UltraButton();
			this.btnHelp2 = new Infragistics.Win.Misc.UltraButton();
			this.btnPS2 = new Infragistics.Win.Misc.UltraButton();
			this.UltraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.cmbSGroups = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.UltraPanel1 = new Infragistics.Win.Misc.UltraPanel();
			this.lblProgessHeader = new Infragistics.Win.Misc.UltraLabel();
			this.lblFile = new Infragistics.Win.Misc.UltraLabel();
			this.LblDir = new Infragistics.Win.Misc.UltraLabel();
			this.UltraProgressBar1 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
			this.UltraButton6 = new Infragistics.Win.Misc.UltraButton();
			this.btnScan = new Infragistics.Win.Misc.UltraButton();
			this.btnImport = new Infragistics.Win.Misc.UltraButton();
			this.UltraButton4 = new Infragistics.Win.Misc.UltraButton();
			this.UltraButton7 = new Infragistics.Win.Misc.UltraButton();
			this.UltraButton1 = new Infragistics.Win.Misc.UltraButton();
			this.PBUpload = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
			this.UltraButton2 = new Infragistics.Win.Misc.UltraButton();
			this.UltraStatusBar1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
			((System.ComponentModel.ISupportInitialize)this.Doc_ScansBindingSource).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.UltraToolbarsManager1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtQSearch).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.UltraComboEditor1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtName).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtDesc).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtEntityNumber).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtEntityRef).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtStockNumber).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtDealNumber).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtServiceNumber).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPartsInvNumber).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPONumber).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtRENumber).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtRentalNumber).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPartNumber).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtARInvNumber).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtAcctRefNumber).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef2).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef3).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef4).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef5).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef6).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef7).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef8).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef9).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef10).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.UltraGrid1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.cmbSGroups).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.UltraStatusBar1).BeginInit();
			this.PnlQS.SuspendLayout();
			this.PnlAS.SuspendLayout();
			this.UltraPanel1.ClientArea.SuspendLayout();
			this.UltraPanel1.SuspendLayout();
			this.SuspendLayout();
			//
			//Doc_ScansBindingSource
			//
			this.Doc_ScansBindingSource.DataSource = typeof(IScanner.Doc_Scan);
			//
			//UltraToolbarsManager1
			//
			this.UltraToolbarsManager1.DockWithinContainer = this;
			PopupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { ButtonTool1, ButtonTool2, ButtonTool3 });
			PopupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { ButtonTool4 });
			ButtonTool5.SharedProps.Caption = "&Edit Selected";
			ButtonTool6.SharedProps.Caption = "&Download Selected";
			ButtonTool7.SharedProps.Caption = "De&lete Selected";
			ButtonTool8.SharedProps.Caption = "&Rename Column";
			this.UltraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { PopupMenuTool1, PopupMenuTool2, ButtonTool5, ButtonTool6, ButtonTool7, ButtonTool8 });
			//
			//_Form1_Toolbars_Dock_Area_Left
			//
			this._Form1_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._Form1_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
			this._Form1_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._Form1_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._Form1_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
			this._Form1_Toolbars_Dock_Area_Left.Name = "_Form1_Toolbars_Dock_Area_Left";
			this._Form1_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 640);
			this._Form1_Toolbars_Dock_Area_Left.ToolbarsManager = this.UltraToolbarsManager1;
			//
			//_Form1_Toolbars_Dock_Area_Right
			//
			this._Form1_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._Form1_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
			this._Form1_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._Form1_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._Form1_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1016, 0);
			this._Form1_Toolbars_Dock_Area_Right.Name = "_Form1_Toolbars_Dock_Area_Right";
			this._Form1_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 640);
			this._Form1_Toolbars_Dock_Area_Right.ToolbarsManager = this.UltraToolbarsManager1;
			//
			//_Form1_Toolbars_Dock_Area_Top
			//
			this._Form1_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._Form1_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
			this._Form1_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._Form1_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._Form1_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._Form1_Toolbars_Dock_Area_Top.Name = "_Form1_Toolbars_Dock_Area_Top";
			this._Form1_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1016, 0);
			this._Form1_Toolbars_Dock_Area_Top.ToolbarsManager = this.UltraToolbarsManager1;
			//
			//_Form1_Toolbars_Dock_Area_Bottom
			//
			this._Form1_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._Form1_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
			this._Form1_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._Form1_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._Form1_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 640);
			this._Form1_Toolbars_Dock_Area_Bottom.Name = "_Form1_Toolbars_Dock_Area_Bottom";
			this._Form1_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1016, 0);
			this._Form1_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.UltraToolbarsManager1;
			//
			//UltraToolTipManager1
			//
			this.UltraToolTipManager1.ContainingControl = this;
			//
			//ImageList1
			//
			this.ImageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ImageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;
			//
			//LoadTimer
			//
			this.LoadTimer.Interval = 100;
			//
			//TimerBrowser
			//
			this.TimerBrowser.Interval = 10;
			//
			//TimerUpload
			//
			this.TimerUpload.Interval = 1000;
			//
			//Timer1
			//
			this.Timer1.Interval = 60000;
			//
			//bwBrowser
			//
			this.bwBrowser.WorkerReportsProgress = true;
			//
			//BWSave
			//
			this.BWSave.WorkerReportsProgress = true;
			this.BWSave.WorkerSupportsCancellation = true;
			//
			//OpenFileDialog1
			//
			this.OpenFileDialog1.Multiselect = true;
			this.OpenFileDialog1.Title = "Add File(s)";
			//
			//FolderBrowserDialog1
			//
			this.FolderBrowserDialog1.Description = "Select the folder to save the selected document(s) in.";
			//
			//PnlQS
			//
			this.PnlQS.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.PnlQS.Controls.Add(this.UltraLabel16);
			this.PnlQS.Controls.Add(this.txtQSearch);
			this.PnlQS.Controls.Add(this.UltraLabel17);
			this.PnlQS.Controls.Add(this.UltraComboEditor1);
			this.PnlQS.Controls.Add(this.UltraButton3);
			this.PnlQS.Controls.Add(this.btnClearQuick);
			this.PnlQS.Controls.Add(this.btnAS);
			this.PnlQS.Controls.Add(this.lblAccount);
			this.PnlQS.Controls.Add(this.txtAI);
			this.PnlQS.Controls.Add(this.btnHelp1);
			this.PnlQS.Controls.Add(this.btnPS1);
			this.PnlQS.Location = new System.Drawing.Point(3, 3);
			this.PnlQS.Name = "PnlQS";
			this.PnlQS.Size = new System.Drawing.Size(1010, 57);
			this.PnlQS.TabIndex = 0;
			//
			//UltraLabel16
			//
			this.UltraLabel16.Location = new System.Drawing.Point(3, 8);
			this.UltraLabel16.Name = "UltraLabel16";
			this.UltraLabel16.Size = new System.Drawing.Size(70, 16);
			this.UltraLabel16.TabIndex = 1;
			this.UltraLabel16.Text = "Search For:";
			//
			//txtQSearch
			//
			this.txtQSearch.Location = new System.Drawing.Point(76, 5);
			this.txtQSearch.Name = "txtQSearch";
			this.txtQSearch.Size = new System.Drawing.Size(200, 21);
			this.txtQSearch.TabIndex = 2;
			//
			//UltraLabel17
			//
			this.UltraLabel17.Location = new System.Drawing.Point(282, 8);
			this.UltraLabel17.Name = "UltraLabel17";
			this.UltraLabel17.Size = new System.Drawing.Size(22, 16);
			this.UltraLabel17.TabIndex = 3;
			this.UltraLabel17.Text = "In:";
			//
			//UltraComboEditor1
			//
			this.UltraComboEditor1.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.UltraComboEditor1.Location = new System.Drawing.Point(307, 5);
			this.UltraComboEditor1.Name = "UltraComboEditor1";
			this.UltraComboEditor1.Size = new System.Drawing.Size(160, 21);
			this.UltraComboEditor1.TabIndex = 4;
			//
			//UltraButton3
			//
			this.UltraButton3.Location = new System.Drawing.Point(473, 4);
			this.UltraButton3.Name = "UltraButton3";
			this.UltraButton3.Size = new System.Drawing.Size(80, 23);
			this.UltraButton3.TabIndex = 5;
			this.UltraButton3.Text = "&Search";
			//
			//btnClearQuick
			//
			this.btnClearQuick.Location = new System.Drawing.Point(559, 4);
			this.btnClearQuick.Name = "btnClearQuick";
			this.btnClearQuick.Size = new System.Drawing.Size(95, 23);
			this.btnClearQuick.TabIndex = 6;
			this.btnClearQuick.Text = "Clear Results";
			//
			//btnAS
			//
			this.btnAS.Location = new System.Drawing.Point(660, 4);
			this.btnAS.Name = "btnAS";
			this.btnAS.Size = new System.Drawing.Size(110, 23);
			this.btnAS.TabIndex = 7;
			this.btnAS.Text = "Advanced Search";
			//
			//lblAccount
			//
			this.lblAccount.Location = new System.Drawing.Point(3, 35);
			this.lblAccount.Name = "lblAccount";
			this.lblAccount.Size = new System.Drawing.Size(70, 16);
			this.lblAccount.TabIndex = 8;
			this.lblAccount.Text = "Account:";
			//
			//txtAI
			//
			this.txtAI.Location = new System.Drawing.Point(76, 31);
			this.txtAI.Name = "txtAI";
			this.txtAI.Size = new System.Drawing.Size(130, 23);
			this.txtAI.TabIndex = 9;
			this.txtAI.Text = "Account Information";
			//
			//btnHelp1
			//
			this.btnHelp1.Location = new System.Drawing.Point(212, 31);
			this.btnHelp1.Name = "btnHelp1";
			this.btnHelp1.Size = new System.Drawing.Size(80, 23);
			this.btnHelp1.TabIndex = 10;
			this.btnHelp1.Text = "Help";
			//
			//btnPS1
			//
			this.btnPS1.Location = new System.Drawing.Point(298, 31);
			this.btnPS1.Name = "btnPS1";
			this.btnPS1.Size = new System.Drawing.Size(80, 23);
			this.btnPS1.TabIndex = 11;
			this.btnPS1.Text = "Purchase";
			//
			//PnlAS
			//
			this.PnlAS.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.PnlAS.Controls.Add(this.UltraLabel1);
			this.PnlAS.Controls.Add(this.txtName);
			this.PnlAS.Controls.Add(this.UltraLabel2);
			this.PnlAS.Controls.Add(this.txtDesc);
			this.PnlAS.Controls.Add(this.lblEntityNumber);
			this.PnlAS.Controls.Add(this.txtEntityNumber);
			this.PnlAS.Controls.Add(this.lblEntityRef);
			this.PnlAS.Controls.Add(this.txtEntityRef);
			this.PnlAS.Controls.Add(this.lblStockNumber);
			this.PnlAS.Controls.Add(this.txtStockNumber);
			this.PnlAS.Controls.Add(this.lblDeal);
			this.PnlAS.Controls.Add(this.txtDealNumber);
			this.PnlAS.Controls.Add(this.lblServiceInv);
			this.PnlAS.Controls.Add(this.txtServiceNumber);
			this.PnlAS.Controls.Add(this.lblPartsInv);
			this.PnlAS.Controls.Add(this.txtPartsInvNumber);
			this.PnlAS.Controls.Add(this.lblPO);
			this.PnlAS.Controls.Add(this.txtPONumber);
			this.PnlAS.Controls.Add(this.lblRE);
			this.PnlAS.Controls.Add(this.txtRENumber);
			this.PnlAS.Controls.Add(this.lblRental);
			this.PnlAS.Controls.Add(this.txtRentalNumber);
			this.PnlAS.Controls.Add(this.lblParts);
			this.PnlAS.Controls.Add(this.txtPartNumber);
			this.PnlAS.Controls.Add(this.lblARInv);
			this.PnlAS.Controls.Add(this.txtARInvNumber);
			this.PnlAS.Controls.Add(this.lblAcctRef);
			this.PnlAS.Controls.Add(this.txtAcctRefNumber);
			this.PnlAS.Controls.Add(this.lblPD1);
			this.PnlAS.Controls.Add(this.txtPreDef1);
			this.PnlAS.Controls.Add(this.lblPD2);
			this.PnlAS.Controls.Add(this.txtPreDef2);
			this.PnlAS.Controls.Add(this.lblPD3);
			this.PnlAS.Controls.Add(this.txtPreDef3);
			this.PnlAS.Controls.Add(this.lblPD4);
			this.PnlAS.Controls.Add(this.txtPreDef4);
			this.PnlAS.Controls.Add(this.lblPD5);
			this.PnlAS.Controls.Add(this.txtPreDef5);
			this.PnlAS.Controls.Add(this.lblPD6);
			this.PnlAS.Controls.Add(this.txtPreDef6);
			this.PnlAS.Controls.Add(this.lblPD7);
			this.PnlAS.Controls.Add(this.txtPreDef7);
			this.PnlAS.Controls.Add(this.lblPD8);
			this.PnlAS.Controls.Add(this.txtPreDef8);
			this.PnlAS.Controls.Add(this.lblPD9);
			this.PnlAS.Controls.Add(this.txtPreDef9);
			this.PnlAS.Controls.Add(this.lblPD10);
			this.PnlAS.Controls.Add(this.txtPreDef10);
			this.PnlAS.Controls.Add(this.btnSearch);
			this.PnlAS.Controls.Add(this.btnClear);
			this.PnlAS.Controls.Add(this.btnClearAdvanced);
			this.PnlAS.Controls.Add(this.btnQS);
			this.PnlAS.Controls.Add(this.txtAI2);
			this.PnlAS.Controls.Add(this.btnHelp2);
			this.PnlAS.Controls.Add(this.btnPS2);
			this.PnlAS.Location = new System.Drawing.Point(3, 3);
			this.PnlAS.Name = "PnlAS";
			this.PnlAS.Size = new System.Drawing.Size(1010, 147);
			this.PnlAS.TabIndex = 12;
			this.PnlAS.Visible = false;
			//
			//UltraLabel1
			//
			this.UltraLabel1.Location = new System.Drawing.Point(3, 6);
			this.UltraLabel1.Name = "UltraLabel1";
			this.UltraLabel1.Size = new System.Drawing.Size(90, 16);
			this.UltraLabel1.TabIndex = 13;
			this.UltraLabel1.Text = "Name:";
			//
			//txtName
			//
			this.txtName.Location = new System.Drawing.Point(96, 3);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(100, 21);
			this.txtName.TabIndex = 14;
			//
			//UltraLabel2
			//
			this.UltraLabel2.Location = new System.Drawing.Point(203, 6);
			this.UltraLabel2.Name = "UltraLabel2";
			this.UltraLabel2.Size = new System.Drawing.Size(90, 16);
			this.UltraLabel2.TabIndex = 15;
			this.UltraLabel2.Text = "Description:";
			//
			//txtDesc
			//
			this.txtDesc.Location = new System.Drawing.Point(296, 3);
			this.txtDesc.Name = "txtDesc";
			this.txtDesc.Size = new System.Drawing.Size(100, 21);
			this.txtDesc.TabIndex = 16;
			//
			//lblEntityNumber
			//
			this.lblEntityNumber.Location = new System.Drawing.Point(403, 6);
			this.lblEntityNumber.Name = "lblEntityNumber";
			this.lblEntityNumber.Size = new System.Drawing.Size(90, 16);
			this.lblEntityNumber.TabIndex = 17;
			this.lblEntityNumber.Text = "Entity #:";
			//
			//txtEntityNumber
			//
			this.txtEntityNumber.Location = new System.Drawing.Point(496, 3);
			this.txtEntityNumber.Name = "txtEntityNumber";
			this.txtEntityNumber.Size = new System.Drawing.Size(100, 21);
			this.txtEntityNumber.TabIndex = 18;
			//
			//lblEntityRef
			//
			this.lblEntityRef.Location = new System.Drawing.Point(603, 6);
			this.lblEntityRef.Name = "lblEntityRef";
			this.lblEntityRef.Size = new System.Drawing.Size(90, 16);
			this.lblEntityRef.TabIndex = 19;
			this.lblEntityRef.Text = "Entity Ref:";
			//
			//txtEntityRef
			//
			this.txtEntityRef.Location = new System.Drawing.Point(696, 3);
			this.txtEntityRef.Name = "txtEntityRef";
			this.txtEntityRef.Size = new System.Drawing.Size(100, 21);
			this.txtEntityRef.TabIndex = 20;
			//
			//lblStockNumber
			//
			this.lblStockNumber.Location = new System.Drawing.Point(803, 6);
			this.lblStockNumber.Name = "lblStockNumber";
			this.lblStockNumber.Size = new System.Drawing.Size(90, 16);
			this.lblStockNumber.TabIndex = 21;
			this.lblStockNumber.Text = "Stock #:";
			//
			//txtStockNumber
			//
			this.txtStockNumber.Location = new System.Drawing.Point(896, 3);
			this.txtStockNumber.Name = "txtStockNumber";
			this.txtStockNumber.Size = new System.Drawing.Size(100, 21);
			this.txtStockNumber.TabIndex = 22;
			//
			//lblDeal
			//
			this.lblDeal.Location = new System.Drawing.Point(3, 30);
			this.lblDeal.Name = "lblDeal";
			this.lblDeal.Size = new System.Drawing.Size(90, 16);
			this.lblDeal.TabIndex = 23;
			this.lblDeal.Text = "Deal #:";
			//
			//txtDealNumber
			//
			this.txtDealNumber.Location = new System.Drawing.Point(96, 27);
			this.txtDealNumber.Name = "txtDealNumber";
			this.txtDealNumber.Size = new System.Drawing.Size(100, 21);
			this.txtDealNumber.TabIndex = 24;
			//
			//lblServiceInv
			//
			this.lblServiceInv.Location = new System.Drawing.Point(203, 30);
			this.lblServiceInv.Name = "lblServiceInv";
			this.lblServiceInv.Size = new System.Drawing.Size(90, 16);
			this.lblServiceInv.TabIndex = 25;
			this.lblServiceInv.Text = "Service Inv. #";
			//
			//txtServiceNumber
			//
			this.txtServiceNumber.Location = new System.Drawing.Point(296, 27);
			this.txtServiceNumber.Name = "txtServiceNumber";
			this.txtServiceNumber.Size = new System.Drawing.Size(100, 21);
			this.txtServiceNumber.TabIndex = 26;
			//
			//lblPartsInv
			//
			this.lblPartsInv.Location = new System.Drawing.Point(403, 30);
			this.lblPartsInv.Name = "lblPartsInv";
			this.lblPartsInv.Size = new System.Drawing.Size(90, 16);
			this.lblPartsInv.TabIndex = 27;
			this.lblPartsInv.Text = "Parts Inv #:";
			//
			//txtPartsInvNumber
			//
			this.txtPartsInvNumber.Location = new System.Drawing.Point(496, 27);
			this.txtPartsInvNumber.Name = "txtPartsInvNumber";
			this.txtPartsInvNumber.Size = new System.Drawing.Size(100, 21);
			this.txtPartsInvNumber.TabIndex = 28;
			//
			//lblPO
			//
			this.lblPO.Location = new System.Drawing.Point(603, 30);
			this.lblPO.Name = "lblPO";
			this.lblPO.Size = new System.Drawing.Size(90, 16);
			this.lblPO.TabIndex = 29;
			this.lblPO.Text = "PO #:";
			//
			//txtPONumber
			//
			this.txtPONumber.Location = new System.Drawing.Point(696, 27);
			this.txtPONumber.Name = "txtPONumber";
			this.txtPONumber.Size = new System.Drawing.Size(100, 21);
			this.txtPONumber.TabIndex = 30;
			//
			//lblRE
			//
			this.lblRE.Location = new System.Drawing.Point(803, 30);
			this.lblRE.Name = "lblRE";
			this.lblRE.Size = new System.Drawing.Size(90, 16);
			this.lblRE.TabIndex = 31;
			this.lblRE.Text = "Receiver #:";
			//
			//txtRENumber
			//
			this.txtRENumber.Location = new System.Drawing.Point(896, 27);
			this.txtRENumber.Name = "txtRENumber";
			this.txtRENumber.Size = new System.Drawing.Size(100, 21);
			this.txtRENumber.TabIndex = 32;
			//
			//lblRental
			//
			this.lblRental.Location = new System.Drawing.Point(3, 54);
			this.lblRental.Name = "lblRental";
			this.lblRental.Size = new System.Drawing.Size(90, 16);
			this.lblRental.TabIndex = 33;
			this.lblRental.Text = "Rental #:";
			//
			//txtRentalNumber
			//
			this.txtRentalNumber.Location = new System.Drawing.Point(96, 51);
			this.txtRentalNumber.Name = "txtRentalNumber";
			this.txtRentalNumber.Size = new System.Drawing.Size(100, 21);
			this.txtRentalNumber.TabIndex = 34;
			//
			//lblParts
			//
			this.lblParts.Location = new System.Drawing.Point(203, 54);
			this.lblParts.Name = "lblParts";
			this.lblParts.Size = new System.Drawing.Size(90, 16);
			this.lblParts.TabIndex = 35;
			this.lblParts.Text = "Part #:";
			//
			//txtPartNumber
			//
			this.txtPartNumber.Location = new System.Drawing.Point(296, 51);
			this.txtPartNumber.Name = "txtPartNumber";
			this.txtPartNumber.Size = new System.Drawing.Size(100, 21);
			this.txtPartNumber.TabIndex = 36;
			//
			//lblARInv
			//
			this.lblARInv.Location = new System.Drawing.Point(403, 54);
			this.lblARInv.Name = "lblARInv";
			this.lblARInv.Size = new System.Drawing.Size(90, 16);
			this.lblARInv.TabIndex = 37;
			this.lblARInv.Text = "AR Inv #:";
			//
			//txtARInvNumber
			//
			this.txtARInvNumber.Location = new System.Drawing.Point(496, 51);
			this.txtARInvNumber.Name = "txtARInvNumber";
			this.txtARInvNumber.Size = new System.Drawing.Size(100, 21);
			this.txtARInvNumber.TabIndex = 38;
			//
			//lblAcctRef
			//
			this.lblAcctRef.Location = new System.Drawing.Point(603, 54);
			this.lblAcctRef.Name = "lblAcctRef";
			this.lblAcctRef.Size = new System.Drawing.Size(90, 16);
			this.lblAcctRef.TabIndex = 39;
			this.lblAcctRef.Text = "Acct Ref #:";
			//
			//txtAcctRefNumber
			//
			this.txtAcctRefNumber.Location = new System.Drawing.Point(696, 51);
			this.txtAcctRefNumber.Name = "txtAcctRefNumber";
			this.txtAcctRefNumber.Size = new System.Drawing.Size(100, 21);
			this.txtAcctRefNumber.TabIndex = 40;
			//
			//lblPD1
			//
			this.lblPD1.Location = new System.Drawing.Point(803, 54);
			this.lblPD1.Name = "lblPD1";
			this.lblPD1.Size = new System.Drawing.Size(90, 16);
			this.lblPD1.TabIndex = 41;
			this.lblPD1.Text = "Custom1:";
			//
			//txtPreDef1
			//
			this.txtPreDef1.Location = new System.Drawing.Point(896, 51);
			this.txtPreDef1.Name = "txtPreDef1";
			this.txtPreDef1.Size = new System.Drawing.Size(100, 21);
			this.txtPreDef1.TabIndex = 42;
			//
			//lblPD2
			//
			this.lblPD2.Location = new System.Drawing.Point(3, 78);
			this.lblPD2.Name = "lblPD2";
			this.lblPD2.Size = new System.Drawing.Size(90, 16);
			this.lblPD2.TabIndex = 43;
			this.lblPD2.Text = "Custom2:";
			//
			//txtPreDef2
			//
			this.txtPreDef2.Location = new System.Drawing.Point(96, 75);
			this.txtPreDef2.Name = "txtPreDef2";
			this.txtPreDef2.Size = new System.Drawing.Size(100, 21);
			this.txtPreDef2.TabIndex = 44;
			//
			//lblPD3
			//
			this.lblPD3.Location = new System.Drawing.Point(203, 78);
			this.lblPD3.Name = "lblPD3";
			this.lblPD3.Size = new System.Drawing.Size(90, 16);
			this.lblPD3.TabIndex = 45;
			this.lblPD3.Text = "Custom3:";
			//
			//txtPreDef3
			//
			this.txtPreDef3.Location = new System.Drawing.Point(296, 75);
			this.txtPreDef3.Name = "txtPreDef3";
			this.txtPreDef3.Size = new System.Drawing.Size(100, 21);
			this.txtPreDef3.TabIndex = 46;
			//
			//lblPD4
			//
			this.lblPD4.Location = new System.Drawing.Point(403, 78);
			this.lblPD4.Name = "lblPD4";
			this.lblPD4.Size = new System.Drawing.Size(90, 16);
			this.lblPD4.TabIndex = 47;
			this.lblPD4.Text = "Custom4:";
			//
			//txtPreDef4
			//
			this.txtPreDef4.Location = new System.Drawing.Point(496, 75);
			this.txtPreDef4.Name = "txtPreDef4";
			this.txtPreDef4.Size = new System.Drawing.Size(100, 21);
			this.txtPreDef4.TabIndex = 48;
			//
			//lblPD5
			//
			this.lblPD5.Location = new System.Drawing.Point(603, 78);
			this.lblPD5.Name = "lblPD5";
			this.lblPD5.Size = new System.Drawing.Size(90, 16);
			this.lblPD5.TabIndex = 49;
			this.lblPD5.Text = "Custom5:";
			//
			//txtPreDef5
			//
			this.txtPreDef5.Location = new System.Drawing.Point(696, 75);
			this.txtPreDef5.Name = "txtPreDef5";
			this.txtPreDef5.Size = new System.Drawing.Size(100, 21);
			this.txtPreDef5.TabIndex = 50;
			//
			//lblPD6
			//
			this.lblPD6.Location = new System.Drawing.Point(803, 78);
			this.lblPD6.Name = "lblPD6";
			this.lblPD6.Size = new System.Drawing.Size(90, 16);
			this.lblPD6.TabIndex = 51;
			this.lblPD6.Text = "Custom6:";
			//
			//txtPreDef6
			//
			this.txtPreDef6.Location = new System.Drawing.Point(896, 75);
			this.txtPreDef6.Name = "txtPreDef6";
			this.txtPreDef6.Size = new System.Drawing.Size(100, 21);
			this.txtPreDef6.TabIndex = 52;
			//
			//lblPD7
			//
			this.lblPD7.Location = new System.Drawing.Point(3, 102);
			this.lblPD7.Name = "lblPD7";
			this.lblPD7.Size = new System.Drawing.Size(90, 16);
			this.lblPD7.TabIndex = 53;
			this.lblPD7.Text = "Custom7:";
			//
			//txtPreDef7
			//
			this.txtPreDef7.Location = new System.Drawing.Point(96, 99);
			this.txtPreDef7.Name = "txtPreDef7";
			this.txtPreDef7.Size = new System.Drawing.Size(100, 21);
			this.txtPreDef7.TabIndex = 54;
			//
			//lblPD8
			//
			this.lblPD8.Location = new System.Drawing.Point(203, 102);
			this.lblPD8.Name = "lblPD8";
			this.lblPD8.Size = new System.Drawing.Size(90, 16);
			this.lblPD8.TabIndex = 55;
			this.lblPD8.Text = "Custom8:";
			//
			//txtPreDef8
			//
			this.txtPreDef8.Location = new System.Drawing.Point(296, 99);
			this.txtPreDef8.Name = "txtPreDef8";
			this.txtPreDef8.Size = new System.Drawing.Size(100, 21);
			this.txtPreDef8.TabIndex = 56;
			//
			//lblPD9
			//
			this.lblPD9.Location = new System.Drawing.Point(403, 102);
			this.lblPD9.Name = "lblPD9";
			this.lblPD9.Size = new System.Drawing.Size(90, 16);
			this.lblPD9.TabIndex = 57;
			this.lblPD9.Text = "Custom9:";
			//
			//txtPreDef9
			//
			this.txtPreDef9.Location = new System.Drawing.Point(496, 99);
			this.txtPreDef9.Name = "txtPreDef9";
			this.txtPreDef9.Size = new System.Drawing.Size(100, 21);
			this.txtPreDef9.TabIndex = 58;
			//
			//lblPD10
			//
			this.lblPD10.Location = new System.Drawing.Point(603, 102);
			this.lblPD10.Name = "lblPD10";
			this.lblPD10.Size = new System.Drawing.Size(90, 16);
			this.lblPD10.TabIndex = 59;
			this.lblPD10.Text = "Custom10:";
			//
			//txtPreDef10
			//
			this.txtPreDef10.Location = new System.Drawing.Point(696, 99);
			this.txtPreDef10.Name = "txtPreDef10";
			this.txtPreDef10.Size = new System.Drawing.Size(100, 21);
			this.txtPreDef10.TabIndex = 60;
			//
			//btnSearch
			//
			this.btnSearch.Location = new System.Drawing.Point(3, 122);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(80, 23);
			this.btnSearch.TabIndex = 61;
			this.btnSearch.Text = "&Search";
			//
			//btnClear
			//
			this.btnClear.Location = new System.Drawing.Point(89, 122);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(95, 23);
			this.btnClear.TabIndex = 62;
			this.btnClear.Text = "Clear Criteria";
			//
			//btnClearAdvanced
			//
			this.btnClearAdvanced.Location = new System.Drawing.Point(190, 122);
			this.btnClearAdvanced.Name = "btnClearAdvanced";
			this.btnClearAdvanced.Size = new System.Drawing.Size(95, 23);
			this.btnClearAdvanced.TabIndex = 63;
			this.btnClearAdvanced.Text = "Clear Results";
			//
			//btnQS
			//
			this.btnQS.Location = new System.Drawing.Point(291, 122);
			this.btnQS.Name = "btnQS";
			this.btnQS.Size = new System.Drawing.Size(100, 23);
			this.btnQS.TabIndex = 64;
			this.btnQS.Text = "Quick Search";
			//
			//txtAI2
			//
			this.txtAI2.Location = new System.Drawing.Point(657, 122);
			this.txtAI2.Name = "txtAI2";
			this.txtAI2.Size = new System.Drawing.Size(130, 23);
			this.txtAI2.TabIndex = 65;
			this.txtAI2.Text = "Account Information";
			//
			//btnHelp2
			//
			this.btnHelp2.Location = new System.Drawing.Point(793, 122);
			this.btnHelp2.Name = "btnHelp2";
			this.btnHelp2.Size = new System.Drawing.Size(80, 23);
			this.btnHelp2.TabIndex = 66;
			this.btnHelp2.Text = "Help";
			//
			//btnPS2
			//
			this.btnPS2.Location = new System.Drawing.Point(879, 122);
			this.btnPS2.Name = "btnPS2";
			this.btnPS2.Size = new System.Drawing.Size(80, 23);
			this.btnPS2.TabIndex = 67;
			this.btnPS2.Text = "Purchase";
			//
			//UltraGrid1
			//
			this.UltraGrid1.AllowDrop = true;
			this.UltraGrid1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.UltraGrid1.DataSource = this.Doc_ScansBindingSource;
			this.UltraGrid1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
			this.UltraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.UltraGrid1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
			this.UltraGrid1.Location = new System.Drawing.Point(3, 63);
			this.UltraGrid1.Name = "UltraGrid1";
			this.UltraGrid1.Size = new System.Drawing.Size(1010, 519);
			this.UltraGrid1.TabIndex = 68;
			//
			//cmbSGroups
			//
			this.cmbSGroups.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.cmbSGroups.Location = new System.Drawing.Point(3, 63);
			this.cmbSGroups.Name = "cmbSGroups";
			this.cmbSGroups.Size = new System.Drawing.Size(144, 21);
			this.cmbSGroups.TabIndex = 69;
			this.cmbSGroups.Visible = false;
			//
			//UltraPanel1
			//
			//
			//UltraPanel1.ClientArea
			//
			this.UltraPanel1.ClientArea.Controls.Add(this.lblProgessHeader);
			this.UltraPanel1.ClientArea.Controls.Add(this.lblFile);
			this.UltraPanel1.ClientArea.Controls.Add(this.LblDir);
			this.UltraPanel1.ClientArea.Controls.Add(this.UltraProgressBar1);
			this.UltraPanel1.Location = new System.Drawing.Point(298, 260);
			this.UltraPanel1.Name = "UltraPanel1";
			this.UltraPanel1.Size = new System.Drawing.Size(420, 120);
			this.UltraPanel1.TabIndex = 70;
			this.UltraPanel1.Visible = false;
			//
			//lblProgessHeader
			//
			Appearance1.FontData.BoldAsString = "True";
			Appearance1.TextHAlignAsString = "Center";
			this.lblProgessHeader.Appearance = Appearance1;
			this.lblProgessHeader.Location = new System.Drawing.Point(8, 8);
			this.lblProgessHeader.Name = "lblProgessHeader";
			this.lblProgessHeader.Size = new System.Drawing.Size(400, 18);
			this.lblProgessHeader.TabIndex = 0;
			this.lblProgessHeader.Text = "Preparing File(s) for Upload";
			//
			//lblFile
			//
			this.lblFile.Location = new System.Drawing.Point(8, 32);
			this.lblFile.Name = "lblFile";
			this.lblFile.Size = new System.Drawing.Size(400, 16);
			this.lblFile.TabIndex = 1;
			this.lblFile.Text = "";
			//
			//LblDir
			//
			this.LblDir.Location = new System.Drawing.Point(8, 52);
			this.LblDir.Name = "LblDir";
			this.LblDir.Size = new System.Drawing.Size(400, 16);
			this.LblDir.TabIndex = 2;
			this.LblDir.Text = "";
			//
			//UltraProgressBar1
			//
			this.UltraProgressBar1.Location = new System.Drawing.Point(8, 80);
			this.UltraProgressBar1.Name = "UltraProgressBar1";
			this.UltraProgressBar1.Size = new System.Drawing.Size(400, 25);
			this.UltraProgressBar1.TabIndex = 3;
			//
			//UltraButton6
			//
			this.UltraButton6.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.UltraButton6.Location = new System.Drawing.Point(3, 587);
			this.UltraButton6.Name = "UltraButton6";
			this.UltraButton6.Size = new System.Drawing.Size(95, 25);
			this.UltraButton6.TabIndex = 71;
			this.UltraButton6.Text = "&Add Files";
			//
			//btnScan
			//
			this.btnScan.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnScan.Location = new System.Drawing.Point(103, 587);
			this.btnScan.Name = "btnScan";
			this.btnScan.Size = new System.Drawing.Size(95, 25);
			this.btnScan.TabIndex = 72;
			this.btnScan.Text = "S&can";
			//
			//btnImport
			//
			this.btnImport.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnImport.Location = new System.Drawing.Point(203, 587);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(95, 25);
			this.btnImport.TabIndex = 73;
			this.btnImport.Text = "&Import";
			//
			//UltraButton4
			//
			this.UltraButton4.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.UltraButton4.Location = new System.Drawing.Point(303, 587);
			this.UltraButton4.Name = "UltraButton4";
			this.UltraButton4.Size = new System.Drawing.Size(110, 25);
			this.UltraButton4.TabIndex = 74;
			this.UltraButton4.Text = "&Edit Selected";
			//
			//UltraButton7
			//
			this.UltraButton7.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.UltraButton7.Location = new System.Drawing.Point(418, 587);
			this.UltraButton7.Name = "UltraButton7";
			this.UltraButton7.Size = new System.Drawing.Size(130, 25);
			this.UltraButton7.TabIndex = 75;
			this.UltraButton7.Text = "&Download Selected";
			//
			//UltraButton1
			//
			this.UltraButton1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.UltraButton1.Location = new System.Drawing.Point(553, 587);
			this.UltraButton1.Name = "UltraButton1";
			this.UltraButton1.Size = new System.Drawing.Size(95, 25);
			this.UltraButton1.TabIndex = 76;
			this.UltraButton1.Text = "Sa&ve";
			//
			//PBUpload
			//
			this.PBUpload.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.PBUpload.Location = new System.Drawing.Point(700, 589);
			this.PBUpload.Name = "PBUpload";
			this.PBUpload.Size = new System.Drawing.Size(220, 21);
			this.PBUpload.TabIndex = 77;
			this.PBUpload.Visible = false;
			//
			//UltraButton2
			//
			this.UltraButton2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.UltraButton2.Location = new System.Drawing.Point(925, 587);
			this.UltraButton2.Name = "UltraButton2";
			this.UltraButton2.Size = new System.Drawing.Size(85, 25);
			this.UltraButton2.TabIndex = 78;
			this.UltraButton2.Text = "&Close";
			//
			//UltraStatusBar1
			//
			this.UltraStatusBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.UltraStatusBar1.Location = new System.Drawing.Point(0, 617);
			this.UltraStatusBar1.Name = "UltraStatusBar1";
			UltraStatusPanel1.Key = "User";
			UltraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
			UltraStatusPanel2.Key = "Version";
			UltraStatusPanel2.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
			UltraStatusPanel3.Key = "Date";
			UltraStatusPanel3.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
			this.UltraStatusBar1.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] { UltraStatusPanel1, UltraStatusPanel2, UltraStatusPanel3 });
			this.UltraStatusBar1.Size = new System.Drawing.Size(1016, 23);
			this.UltraStatusBar1.TabIndex = 79;
			//
			//frmScanList
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(1016, 640);
			this.Controls.Add(this.UltraPanel1);
			this.Controls.Add(this.PnlAS);
			this.Controls.Add(this.PnlQS);
			this.Controls.Add(this.UltraGrid1);
			this.Controls.Add(this.cmbSGroups);
			this.Controls.Add(this.UltraButton6);
			this.Controls.Add(this.btnScan);
			this.Controls.Add(this.btnImport);
			this.Controls.Add(this.UltraButton4);
			this.Controls.Add(this.UltraButton7);
			this.Controls.Add(this.UltraButton1);
			this.Controls.Add(this.PBUpload);
			this.Controls.Add(this.UltraButton2);
			this.Controls.Add(this.UltraStatusBar1);
			this.Controls.Add(this._Form1_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._Form1_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._Form1_Toolbars_Dock_Area_Bottom);
			this.Controls.Add(this._Form1_Toolbars_Dock_Area_Top);
			this.KeyPreview = true;
			this.Name = "frmScanList";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Cloud Scan";
			((System.ComponentModel.ISupportInitialize)this.Doc_ScansBindingSource).EndInit();
			((System.ComponentModel.ISupportInitialize)this.UltraToolbarsManager1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtQSearch).EndInit();
			((System.ComponentModel.ISupportInitialize)this.UltraComboEditor1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtName).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtDesc).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtEntityNumber).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtEntityRef).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtStockNumber).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtDealNumber).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtServiceNumber).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPartsInvNumber).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPONumber).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtRENumber).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtRentalNumber).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPartNumber).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtARInvNumber).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtAcctRefNumber).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef2).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef3).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef4).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef5).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef6).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef7).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef8).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef9).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPreDef10).EndInit();
			((System.ComponentModel.ISupportInitialize)this.UltraGrid1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.cmbSGroups).EndInit();
			((System.ComponentModel.ISupportInitialize)this.UltraStatusBar1).EndInit();
			this.PnlQS.ResumeLayout(false);
			this.PnlAS.ResumeLayout(false);
			this.UltraPanel1.ClientArea.ResumeLayout(false);
			this.UltraPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
