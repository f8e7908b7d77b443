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
	}
}
