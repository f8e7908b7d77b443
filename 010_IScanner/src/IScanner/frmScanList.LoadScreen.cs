/*
 * Prepares the scan list form when it opens. It settles the account number, runs the sign-in
 * check, and loads the user's scanner groups, the account and user records, and the dealer's
 * column captions. It then builds and adjusts the grid layout. GroupList, a quoted and
 * comma-joined list of group names, and the group names in cmbSGroups are what the later searches
 * and the SecurityGroup column rely on. Once the layout is fixed, it offers to resume or clear any
 * work left in the upload queue under TempFolder and fills the status bar. Last, it opens the
 * advanced search with results, the scanner, or the quick search panel, depending on Action.
 */
using System;
using Microsoft.VisualBasic;

namespace IScanner{
public partial class frmScanList : System.Windows.Forms.Form
{
	 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.NoOptimization)] 
	private void LoadScreen()
	{
		// Only when the app config has no DealerNumber is the account number taken from a per-user
		// text file or, failing that, from the setup dialog; otherwise Principal.Sys2kNumber is
		// left untouched here.
		if (CSLA15.Common.AppConfig("DealerNumber").Length == 0) {
            string TF = null;
			TF = My.MyProject.Computer.FileSystem.SpecialDirectories.CurrentUserApplicationData;
            // The per-user folder is the roaming application data path with every version segment
            // and the company name (with its dots removed) taken out, plus \IScanner\. The layout
            // step below rebuilds the same path, so both files live in one folder.
            TF = Strings.Replace(TF, "\\" + My.MyProject.Application.Info.Version.ToString(), "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary).Replace(My.MyProject.Application.Info.CompanyName.Replace(".", ""), "") + @"\IScanner\";
			try {
				// Any failure while reading the file is swallowed, so a missing or unreadable file
				// simply falls through to the setup dialog.
				if (System.IO.File.Exists(TF + "\\Sys2kNumber.txt")) {
					Principal.Sys2kNumber = My.MyProject.Computer.FileSystem.ReadAllText(TF + "\\Sys2kNumber.txt");
				}
			} catch (Exception ex) {
			}
			// Still empty after the file step means the setup dialog must supply the number, and
			// whatever it hands back is used as is.
			if (Principal.Sys2kNumber.Length == 0) {
                frmSetup FS = new frmSetup();
				FS.ShowDialog();
				Principal.Sys2kNumber = FS.Jalmebex;
			}
		}
		// The first command-line argument, when there is one, goes to Security_Access; this runs
		// before the lookups below, which build their keys from Principal.mUsername.
		if (My.MyProject.Application.CommandLineArgs.Count > 0) {
			Principal.Security_Access(false, My.MyProject.Application.CommandLineArgs[0], "");
		} else {
			Principal.Security_Access(false, "", "");
		}
		//Check to see if this user has access to any groups.
		myGroups = Groups.GetGroups(Principal.Sys2kNumber + "-" + Principal.mUsername);
		// With no groups the app exits at once, because the grid filter and the SecurityGroup
		// drop-down both need at least one group, and Scan reads myGroups[0].
		if (myGroups.Count == 0) {
			Interaction.MsgBox("You do not have permission to any Scanner Groups.  Please contact your " + "system administrator.", MsgBoxStyle.OkOnly);
			Environment.Exit(0);
		}
		//Build a list of the security groups, so that we can filter the grid by the security 
		GroupList = "(";
		// Builds a SQL-style IN list and doubles single quotes in each name, so groups A and O'B
		// give ('A','O''B'). Each name is also added to cmbSGroups, the editor for the
		// SecurityGroup column.
		for (int i = 0; i <= myGroups.Count - 1; i++) {
			// A length above 1 means a name already follows the opening parenthesis, so a comma
			// must come before the next one.
			if (GroupList.Length > 1) {
				GroupList = GroupList + ",";
			}
			GroupList = GroupList + "'" + myGroups[i].GroupName.Replace("'", "''") + "'";
			cmbSGroups.Items.Add(myGroups[i].GroupName);
		}
		GroupList = GroupList + ")";

		//Get the custom headers and captions defined for this dealer.
		{
			// Dealer-specific captions; when none are stored, Id is 0 and a new record is made
			// further down.
			mScanHeaders = Doc_ScanPreDefColumns.GetDoc_ScanPreDefColumns(Principal.Sys2kNumber);
		}

		// Both records are keyed on the account number, the user record with a hyphen and the user
		// name appended. AccountInfo.OnHold is checked before a scan from the button, and
		// DefaultGroup is passed to the scan dialog.
		AccountInfo = myAccount.GetmyAccount(Principal.Sys2kNumber);
		UserInfo = myUser.GetmyUser(Principal.Sys2kNumber + "-" + Principal.mUsername);

		DefaultGroup = UserInfo.DefaultScannerGroup;

		this.AllowDrop = true;
		//Load the View 
		//Load Layout

		BindUI(false);

		//Try to load custom user Layout
		try {
			string TF = null;
			TF = My.MyProject.Computer.FileSystem.SpecialDirectories.CurrentUserApplicationData;
			TF = Strings.Replace(TF, "\\" + My.MyProject.Application.Info.Version.ToString(), "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary).Replace(My.MyProject.Application.Info.CompanyName.Replace(".", ""), "") + @"\IScanner\";


			//If there is a custom layout for this user, use it.
			Infragistics.Win.UltraWinGrid.UltraGridLayout cLayout = new Infragistics.Win.UltraWinGrid.UltraGridLayout();
			// A saved user layout replaces the grid layout, but ScanSequence and Sys2kNum are
			// forced hidden again whatever the file says. Without a saved file, the layout
			// embedded in the assembly is loaded, and any error in either path leaves the grid as
			// it was.
			if (System.IO.File.Exists(TF + "\\ScanLayout.xml")) {
				cLayout.Load(TF + "\\ScanLayout.xml");
				UltraGrid1.DisplayLayout.CopyFrom(cLayout);
				UltraGrid1.DisplayLayout.Bands[0].Columns["ScanSequence"].Hidden = true;
				UltraGrid1.DisplayLayout.Bands[0].Columns["Sys2kNum"].Hidden = true;
			} else {
				UltraGrid1.DisplayLayout.Load(typeof(frmScanList).Assembly.GetManifestResourceStream("IScanner.ScanLayout.xml"));
			}
		} catch (Exception ex) {
			//If anything happens on the loading of a custom layout, just use the standard format.
		}

		//This is used to create a thumbnail column if it does not exist.  This is required because some
		//existing Scanner users may not have the updated layout file distributed with them yet.
		if (!UltraGrid1.DisplayLayout.Bands[0].Columns.Exists("Thumb")) {
			// Adds a hidden image column with cells 73 by 53 for thumbnails; ThumbisNew tells the
			// later block to place and show it once the other columns are set up.
			UltraGrid1.DisplayLayout.Bands[0].Columns.Add("Thumb", "Preview");
			UltraGrid1.DisplayLayout.Bands[0].Columns["Thumb"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Image;
			UltraGrid1.DisplayLayout.Bands[0].Columns["Thumb"].DataType = typeof(System.Drawing.Bitmap);
			UltraGrid1.DisplayLayout.Bands[0].Columns["Thumb"].RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(73, 53);
			UltraGrid1.DisplayLayout.Bands[0].Columns["Thumb"].CellAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
			UltraGrid1.DisplayLayout.Bands[0].Columns["Thumb"].CellAppearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
			UltraGrid1.DisplayLayout.Bands[0].Columns["Thumb"].Hidden = true;
			ThumbisNew = true;
		}

		//These next two lines are needed to correct an error that occurred on somereturning 
		//users who are missing the new field in their ScanLayout.xml
		//It would be nice to recreate the .xml but that will require a way to pass the styles
		//Like GroupbyBox hidden, etc.
		if (!UltraGrid1.DisplayLayout.Bands[0].Columns.Exists("ImageFileThumb")) {
			// Only the column is added here. When a debugger is attached, execution breaks so that
			// the missing column shows up while debugging.
			UltraGrid1.DisplayLayout.Bands[0].Columns.Add("ImageFileThumb", "ImageFileThumb");
			if (System.Diagnostics.Debugger.IsAttached) {
				System.Diagnostics.Debugger.Break();
			}
		}

		LoadComboSearch();


		// Columns may be moved only within their group, and the group-by box is shown even if the
		// loaded layout hid it.
		UltraGrid1.DisplayLayout.Bands[0].Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinGroup;
		UltraGrid1.DisplayLayout.GroupByBox.Hidden = false;
		//Set the Custom Headers for this Dealer.
		if (mScanHeaders.Id == 0) {
			// With no stored captions, a new record bound to this account is used, so the caption
			// checks below read a fresh record.
			mScanHeaders = Doc_ScanPreDefColumns.NewDoc_ScanPreDefColumns();
			mScanHeaders.Sys2kNum = Principal.Sys2kNumber;
		}
		// Each caption is applied to both the grid column header and the matching search label,
		// and only when it is non-empty; otherwise both keep the text from the layout and the
		// designer.
		if (mScanHeaders.EntityNumberCaption.Length > 0) {
			UltraGrid1.DisplayLayout.Bands[0].Columns["EntityNumber"].Header.Caption = mScanHeaders.EntityNumberCaption;
			lblEntityNumber.Text = mScanHeaders.EntityNumberCaption;
		}
		if (mScanHeaders.EntityReferenceCaption.Length > 0) {
			UltraGrid1.DisplayLayout.Bands[0].Columns["EntityReference"].Header.Caption = mScanHeaders.EntityReferenceCaption;
			lblEntityRef.Text = mScanHeaders.EntityReferenceCaption;
		}
		if (mScanHeaders.StockNumberCaption.Length > 0) {
			UltraGrid1.DisplayLayout.Bands[0].Columns["StockNumber"].Header.Caption = mScanHeaders.StockNumberCaption;
			lblStockNumber.Text = mScanHeaders.StockNumberCaption;
		}

		if (mScanHeaders.DealNumberCaption.Length > 0) {
			UltraGrid1.DisplayLayout.Bands[0].Columns["DealNumber"].Header.Caption = mScanHeaders.DealNumberCaption;
			lblDeal.Text = mScanHeaders.DealNumberCaption;
		}
		if (mScanHeaders.ServiceInvoiceCaption.Length > 0) {
			UltraGrid1.DisplayLayout.Bands[0].Columns["ServiceInvoice"].Header.Caption = mScanHeaders.ServiceInvoiceCaption;
			lblServiceInv.Text = mScanHeaders.ServiceInvoiceCaption;
		}
		if (mScanHeaders.PartsInvoiceCaption.Length > 0) {
			UltraGrid1.DisplayLayout.Bands[0].Columns["PartsInvoice"].Header.Caption = mScanHeaders.PartsInvoiceCaption;
			lblPartsInv.Text = mScanHeaders.PartsInvoiceCaption;
		}
		if (mScanHeaders.PONumberCaption.Length > 0) {
			UltraGrid1.DisplayLayout.Bands[0].Columns["PONumber"].Header.Caption = mScanHeaders.PONumberCaption;
			lblPO.Text = mScanHeaders.PONumberCaption;
		}
		if (mScanHeaders.RENumberCaption.Length > 0) {
			UltraGrid1.DisplayLayout.Bands[0].Columns["RENumber"].Header.Caption = mScanHeaders.RENumberCaption;
			lblRE.Text = mScanHeaders.RENumberCaption;
		}
		if (mScanHeaders.RentalInvoiceCaption.Length > 0) {
			UltraGrid1.DisplayLayout.Bands[0].Columns["RentalInvoice"].Header.Caption = mScanHeaders.RentalInvoiceCaption;
			lblRental.Text = mScanHeaders.RentalInvoiceCaption;
		}
		if (mScanHeaders.PartNumberCaption.Length > 0) {
			UltraGrid1.DisplayLayout.Bands[0].Columns["PartNumber"].Header.Caption = mScanHeaders.PartNumberCaption;
			lblParts.Text = mScanHeaders.PartNumberCaption;
		}
		if (mScanHeaders.ARInvoiceCaption.Length > 0) {
			UltraGrid1.DisplayLayout.Bands[0].Columns["ARInvoice"].Header.Caption = mScanHeaders.ARInvoiceCaption;
			lblARInv.Text = mScanHeaders.ARInvoiceCaption;
		}
		if (mScanHeaders.GLReferenceNumberCaption.Length > 0) {
			UltraGrid1.DisplayLayout.Bands[0].Columns["GLReferenceNumber"].Header.Caption = mScanHeaders.GLReferenceNumberCaption;
			lblAcctRef.Text = mScanHeaders.GLReferenceNumberCaption;
		}
		// The ten PreDef columns work differently: with no caption they are labelled Custom rather
		// than keeping their earlier text.
		if (mScanHeaders.PreDefCaption1.Length > 0) {
			UltraGrid1.DisplayLayout.Bands[0].Columns["PreDef1"].Header.Caption = mScanHeaders.PreDefCaption1;
			lblPD1.Text = mScanHeaders.PreDefCaption1;
		} else {
			UltraGrid1.DisplayLayout.Bands[0].Columns["PreDef1"].Header.Caption = "Custom";
			lblPD1.Text = "Custom";
		}
		if (mScanHeaders.PreDefCaption2.Length > 0) {
			UltraGrid1.DisplayLayout.Bands[0].Columns["PreDef2"].Header.Caption = mScanHeaders.PreDefCaption2;
			lblPD2.Text = mScanHeaders.PreDefCaption2;
		} else {
			UltraGrid1.DisplayLayout.Bands[0].Columns["PreDef2"].Header.Caption = "Custom";
			lblPD2.Text = "Custom";
		}
		if (mScanHeaders.PreDefCaption3.Length > 0) {
			UltraGrid1.DisplayLayout.Bands[0].Columns["PreDef3"].Header.Caption = mScanHeaders.PreDefCaption3;
			lblPD3.Text = mScanHeaders.PreDefCaption3;
		} else {
			UltraGrid1.DisplayLayout.Bands[0].Columns["PreDef3"].Header.Caption = "Custom";
			lblPD3.Text = "Custom";
		}
		if (mScanHeaders.PreDefCaption4.Length > 0) {
			UltraGrid1.DisplayLayout.Bands[0].Columns["PreDef4"].Header.Caption = mScanHeaders.PreDefCaption4;
			lblPD4.Text = mScanHeaders.PreDefCaption4;
		} else {
			UltraGrid1.DisplayLayout.Bands[0].Columns["PreDef4"].Header.Caption = "Custom";
			lblPD4.Text = "Custom";
		}
		if (mScanHeaders.PreDefCaption5.Length > 0) {
			UltraGrid1.DisplayLayout.Bands[0].Columns["PreDef5"].Header.Caption = mScanHeaders.PreDefCaption5;
			lblPD5.Text = mScanHeaders.PreDefCaption5;
		} else {
			UltraGrid1.DisplayLayout.Bands[0].Columns["PreDef5"].Header.Caption = "Custom";
			lblPD5.Text = "Custom";
		}
		if (mScanHeaders.PreDefCaption6.Length > 0) {
			UltraGrid1.DisplayLayout.Bands[0].Columns["PreDef6"].Header.Caption = mScanHeaders.PreDefCaption6;
			lblPD6.Text = mScanHeaders.PreDefCaption6;
		} else {
			UltraGrid1.DisplayLayout.Bands[0].Columns["PreDef6"].Header.Caption = "Custom";
			lblPD6.Text = "Custom";
		}
		if (mScanHeaders.PreDefCaption7.Length > 0) {
			UltraGrid1.DisplayLayout.Bands[0].Columns["PreDef7"].Header.Caption = mScanHeaders.PreDefCaption7;
			lblPD7.Text = mScanHeaders.PreDefCaption7;
		} else {
			UltraGrid1.DisplayLayout.Bands[0].Columns["PreDef7"].Header.Caption = "Custom";
			lblPD7.Text = "Custom";
		}
		if (mScanHeaders.PreDefCaption8.Length > 0) {
			UltraGrid1.DisplayLayout.Bands[0].Columns["PreDef8"].Header.Caption = mScanHeaders.PreDefCaption8;
			lblPD8.Text = mScanHeaders.PreDefCaption8;
		} else {
			UltraGrid1.DisplayLayout.Bands[0].Columns["PreDef8"].Header.Caption = "Custom";
			lblPD8.Text = "Custom";
		}
		if (mScanHeaders.PreDefCaption9.Length > 0) {
			UltraGrid1.DisplayLayout.Bands[0].Columns["PreDef9"].Header.Caption = mScanHeaders.PreDefCaption9;
			lblPD9.Text = mScanHeaders.PreDefCaption9;
		} else {
			UltraGrid1.DisplayLayout.Bands[0].Columns["PreDef9"].Header.Caption = "Custom";
			lblPD9.Text = "Custom";
		}
		if (mScanHeaders.PreDefCaption10.Length > 0) {
			UltraGrid1.DisplayLayout.Bands[0].Columns["PreDef10"].Header.Caption = mScanHeaders.PreDefCaption10;
			lblPD10.Text = mScanHeaders.PreDefCaption10;
		} else {
			UltraGrid1.DisplayLayout.Bands[0].Columns["PreDef10"].Header.Caption = "Custom";
			lblPD10.Text = "Custom";
		}
		// SecurityGroup cells are edited through cmbSGroups as a fixed drop-down list, so only the
		// user's own groups can be picked.
		UltraGrid1.DisplayLayout.Bands[0].Columns["SecurityGroup"].EditorComponent = this.cmbSGroups;
		UltraGrid1.DisplayLayout.Bands[0].Columns["SecurityGroup"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
		// File type, the upload dates, size and file date are read-only. Of the three date
		// columns, all captioned Upload Date, only ScannedDate stays visible. The hidden helper
		// columns, Delete and Edit are kept out of the column chooser.
		UltraGrid1.DisplayLayout.Bands[0].Columns["ImageFileType"].CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
		UltraGrid1.DisplayLayout.Bands[0].Columns["ScannedDate"].CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
		UltraGrid1.DisplayLayout.Bands[0].Columns["ScannedDateTime"].CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
		UltraGrid1.DisplayLayout.Bands[0].Columns["ScannedDateString"].CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
		UltraGrid1.DisplayLayout.Bands[0].Columns["ScannedDate"].Header.Caption = "Upload Date";
		UltraGrid1.DisplayLayout.Bands[0].Columns["ScannedDateTime"].Header.Caption = "Upload Date";
		UltraGrid1.DisplayLayout.Bands[0].Columns["ScannedDateString"].Header.Caption = "Upload Date";
		UltraGrid1.DisplayLayout.Bands[0].Columns["ScannedDateTime"].Hidden = true;
		UltraGrid1.DisplayLayout.Bands[0].Columns["ScannedDateString"].Hidden = true;
		UltraGrid1.DisplayLayout.Bands[0].Columns["imNew"].Hidden = true;
		UltraGrid1.DisplayLayout.Bands[0].Columns["ScannedDateTime"].ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
		UltraGrid1.DisplayLayout.Bands[0].Columns["ScannedDateString"].ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
		UltraGrid1.DisplayLayout.Bands[0].Columns["imNew"].ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
		UltraGrid1.DisplayLayout.Bands[0].Columns["ImageFileThumb"].ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
		UltraGrid1.DisplayLayout.Bands[0].Columns["FileDate"].Header.Caption = "File Date";
		UltraGrid1.DisplayLayout.Bands[0].Columns["ImageFileSize"].CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
		UltraGrid1.DisplayLayout.Bands[0].Columns["FileDate"].CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
		UltraGrid1.DisplayLayout.Bands[0].Columns["Delete"].ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
		UltraGrid1.DisplayLayout.Bands[0].Columns["Edit"].ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;

		if (ThumbisNew) {
			// Every column whose OriginX is above 4 moves right by 2 before the thumbnail takes
			// OriginX 6 with a span of 2 by 2. A column at 5 goes to 7, while one at 4 stays put.
			for (int i = 0; i <= UltraGrid1.DisplayLayout.Bands[0].Columns.Count - 1; i++) {
				if (UltraGrid1.DisplayLayout.Bands[0].Columns[i].RowLayoutColumnInfo.OriginX > 4) {
					UltraGrid1.DisplayLayout.Bands[0].Columns[i].RowLayoutColumnInfo.OriginX = UltraGrid1.DisplayLayout.Bands[0].Columns[i].RowLayoutColumnInfo.OriginX + 2;
				}
			}
			UltraGrid1.DisplayLayout.Bands[0].Columns["Thumb"].RowLayoutColumnInfo.OriginX = 6;
			UltraGrid1.DisplayLayout.Bands[0].Columns["Thumb"].RowLayoutColumnInfo.OriginY = 0;
			UltraGrid1.DisplayLayout.Bands[0].Columns["Thumb"].RowLayoutColumnInfo.SpanX = 2;
			UltraGrid1.DisplayLayout.Bands[0].Columns["Thumb"].RowLayoutColumnInfo.SpanY = 2;
			UltraGrid1.DisplayLayout.Bands[0].Columns["Thumb"].Hidden = false;

		}

		//Check queue for uploads
		if (System.IO.Directory.Exists(TempFolder)) {
			// FilesToAdd holds only the queue folder itself, so resuming hands the whole folder to
			// AddFiles rather than single files.
			System.IO.DirectoryInfo temdirs = new System.IO.DirectoryInfo(TempFolder);
			string[] FilesToAdd = new string[1];
			FilesToAdd[0] = TempFolder;
			System.IO.DirectoryInfo[] t = temdirs.GetDirectories();

			//Remove all empty folders from the QUEUE directory
			for (int i = 0; i <= t.Length - 1; i++) {
				// Only subfolders with no files and no subfolders are removed. The loop then polls
				// every 10 ms until the deletion is visible, so the recount below no longer sees
				// them.
				if (t[i].GetFiles().Length == 0 & t[i].GetDirectories().Length == 0) {
					System.IO.Directory.Delete(t[i].FullName);
					while (System.IO.Directory.Exists(t[i].FullName)) {
						System.Threading.Thread.Sleep(10);
					}
				}
			}
			// The folder is read again after the deletions, and any subfolder still there counts
			// as queued work that was never uploaded.
			temdirs = new System.IO.DirectoryInfo(TempFolder);
			if (temdirs.GetDirectories().Length > 0) {
				// Yes passes the queue folder to AddFiles with true; No deletes each remaining
				// subfolder through deleteFolderAndFiles.
				var reply = Interaction.MsgBox("You have files left in your queue that were never uploaded, would you like to view those files now?\r\n\r\nSelecting No will remove these files from your queue.", MsgBoxStyle.YesNo, "Queue");
				if (reply == MsgBoxResult.Yes) {
					//Looks like someone had files that didn't get uploaded
					AddFiles(FilesToAdd, true);
				} else {
					//Remove files so they don't take up disk space
					temdirs = new System.IO.DirectoryInfo(TempFolder);
					t = temdirs.GetDirectories();
					for (int i = 0; i <= t.Length - 1; i++) {
						deleteFolderAndFiles(t[i].FullName);
					}
				}
			}
		}

		// The status bar shows the signed-in user, the full product version and today's date in
		// short form.
		UltraStatusBar1.Panels["User"].Text = My.MyProject.User.Name;
		UltraStatusBar1.Panels["Version"].Text = Infinity.Common.Mod_Inf_Version.GetInfinityFullVersion(System.Windows.Forms.Application.ProductVersion.ToString());
		UltraStatusBar1.Panels["Date"].Text = System.DateTime.Today.Date.ToShortDateString();


		// View shows the advanced panel and runs its search at once, Scan starts a scan straight
		// away, and any other value just shows the quick search panel without searching.
		if (Action == "View") {
			setAS();
			Search();
		} else if (Action == "Scan") {
			Scan();
		} else {
			SetQS();
		}

	}

}
}
