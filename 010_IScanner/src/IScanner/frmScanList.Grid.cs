/*
 * These are the scan list form's handlers for its document grid and search field. LoadComboSearch
 * fills the search-field list from the dealer's captions in mScanHeaders. Grid cell buttons, the
 * right-click menus, drag-and-drop and mouse hovering drive viewing, editing, deleting, adding and
 * previewing documents. Documents are fetched on two background workers: bwDownloadFile opens one
 * document, and bwBrowser saves the selected ones into a folder. Each worker gets its input
 * through form fields (mSize, mName, mID or myDownloadFolder) set before it starts. The form stays
 * disabled until the worker's completed handler runs, and a Time.txt file in the temp folder
 * carries the last measured download time to the next progress bar.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using IScanner.My;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace IScanner
{
    public partial class frmScanList : Form
    {
        /// <summary>
        /// Rebuilds the search-field choices, pairing each data key with the dealer's caption for
        /// it or a default text.
        /// </summary>
        private void LoadComboSearch()
        {
            // Clearing first lets the list be rebuilt without duplicating entries.
            this.UltraComboEditor1.Items.Clear();
            this.UltraComboEditor1.Items.Add("Description", "Description");
            this.UltraComboEditor1.Items.Add("Name", "Name");
            // A caption of length 0 means the dealer has not renamed the field, so the built-in
            // text is shown instead; the key stays the same either way.
            if (this.mScanHeaders.EntityNumberCaption.Length > 0)
                this.UltraComboEditor1.Items.Add("EntityNumber", this.mScanHeaders.EntityNumberCaption);
            else
                this.UltraComboEditor1.Items.Add("EntityNumber", "Entity Number");
            if (this.mScanHeaders.StockNumberCaption.Length > 0)
                this.UltraComboEditor1.Items.Add("StockNumber", this.mScanHeaders.StockNumberCaption);
            else
                this.UltraComboEditor1.Items.Add("StockNumber", "Stock Number");
            if (this.mScanHeaders.PONumberCaption.Length > 0)
                this.UltraComboEditor1.Items.Add("PONumber", this.mScanHeaders.PONumberCaption);
            else
                this.UltraComboEditor1.Items.Add("PONumber", "PO Number");
            if (this.mScanHeaders.PartNumberCaption.Length > 0)
                this.UltraComboEditor1.Items.Add("PartNumber", this.mScanHeaders.PartNumberCaption);
            else
                this.UltraComboEditor1.Items.Add("PartNumber", "Part Number");
            if (this.mScanHeaders.RentalInvoiceCaption.Length > 0)
                this.UltraComboEditor1.Items.Add("RentalInvoice", this.mScanHeaders.RentalInvoiceCaption);
            else
                this.UltraComboEditor1.Items.Add("RentalInvoice", "Rental Number");
            if (this.mScanHeaders.EntityReferenceCaption.Length > 0)
                this.UltraComboEditor1.Items.Add("EntityReference", this.mScanHeaders.EntityReferenceCaption);
            else
                this.UltraComboEditor1.Items.Add("EntityReference", "Entity Ref");
            if (this.mScanHeaders.DealNumberCaption.Length > 0)
                this.UltraComboEditor1.Items.Add("DealNumber", this.mScanHeaders.DealNumberCaption);
            else
                this.UltraComboEditor1.Items.Add("DealNumber", "Deal Number");
            if (this.mScanHeaders.PartsInvoiceCaption.Length > 0)
                this.UltraComboEditor1.Items.Add("PartsInvoice", this.mScanHeaders.PartsInvoiceCaption);
            else
                this.UltraComboEditor1.Items.Add("PartsInvoice", "Parts Inv. Number");
            if (this.mScanHeaders.ServiceInvoiceCaption.Length > 0)
                this.UltraComboEditor1.Items.Add("ServiceInvoice", this.mScanHeaders.ServiceInvoiceCaption);
            else
                this.UltraComboEditor1.Items.Add("ServiceInvoice", "Service Inv. Number");
            if (this.mScanHeaders.RENumberCaption.Length > 0)
                this.UltraComboEditor1.Items.Add("RENumber", this.mScanHeaders.RENumberCaption);
            else
                this.UltraComboEditor1.Items.Add("RENumber", "Receiver Number");
            if (this.mScanHeaders.ARInvoiceCaption.Length > 0)
                this.UltraComboEditor1.Items.Add("ARInvoice", this.mScanHeaders.ARInvoiceCaption);
            else
                this.UltraComboEditor1.Items.Add("ARInvoice", "AR Inv. Number");
            if (this.mScanHeaders.GLReferenceNumberCaption.Length > 0)
                this.UltraComboEditor1.Items.Add("GLReferenceNumber", this.mScanHeaders.GLReferenceNumberCaption);
            else
                this.UltraComboEditor1.Items.Add("GLReferenceNumber", "Acct Ref. Number");
            // "Name" becomes the selected search field; the PreDef items added below do not change
            // this choice.
            this.UltraComboEditor1.Value = "Name";
            // The PreDef fields have no default text, so each one is offered only once the dealer
            // has given it a caption.
            if (this.mScanHeaders.PreDefCaption1.Length > 0)
                this.UltraComboEditor1.Items.Add("PreDef1", this.mScanHeaders.PreDefCaption1);
            if (this.mScanHeaders.PreDefCaption2.Length > 0)
                this.UltraComboEditor1.Items.Add("PreDef2", this.mScanHeaders.PreDefCaption2);
            if (this.mScanHeaders.PreDefCaption3.Length > 0)
                this.UltraComboEditor1.Items.Add("PreDef3", this.mScanHeaders.PreDefCaption3);
            if (this.mScanHeaders.PreDefCaption4.Length > 0)
                this.UltraComboEditor1.Items.Add("PreDef4", this.mScanHeaders.PreDefCaption4);
            if (this.mScanHeaders.PreDefCaption5.Length > 0)
                this.UltraComboEditor1.Items.Add("PreDef5", this.mScanHeaders.PreDefCaption5);
            if (this.mScanHeaders.PreDefCaption6.Length > 0)
                this.UltraComboEditor1.Items.Add("PreDef6", this.mScanHeaders.PreDefCaption6);
            if (this.mScanHeaders.PreDefCaption7.Length > 0)
                this.UltraComboEditor1.Items.Add("PreDef7", this.mScanHeaders.PreDefCaption7);
            if (this.mScanHeaders.PreDefCaption8.Length > 0)
                this.UltraComboEditor1.Items.Add("PreDef8", this.mScanHeaders.PreDefCaption8);
            if (this.mScanHeaders.PreDefCaption9.Length > 0)
                this.UltraComboEditor1.Items.Add("PreDef9", this.mScanHeaders.PreDefCaption9);
            // This is the same test as the PreDef items above, written as an early return.
            if (this.mScanHeaders.PreDefCaption10.Length <= 0)
                return;
            this.UltraComboEditor1.Items.Add("PreDef10", this.mScanHeaders.PreDefCaption10);
        }

        /// <summary>
        /// For every row about to be deleted, removes the document's local image file first and
        /// then turns off the grid's own confirmation prompt.
        /// </summary>
        private void UltraGrid1_BeforeRowsDeleted(object sender, Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventArgs e)
        {
            int index = 0;
            // e.Rows holds all rows of one delete, so a multi-row delete removes each row's file.
            while (!(index >= e.Rows.Length))
            {
                // The file path is TempFolder, then ScanSequence, then ImagePath, a backslash and
                // Name, joined with no separator between ScanSequence and ImagePath.
                string path = TempFolder + e.Rows[index].Cells["ScanSequence"].Value.ToString();
                if (System.IO.File.Exists(Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(path, e.Rows[index].Cells["ImagePath"].Value), @"\"), e.Rows[index].Cells["Name"].Value))))
                {
                    // Setting the attributes to Normal clears read-only, which would otherwise
                    // make File.Delete throw.
                    System.IO.File.SetAttributes(Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(path, e.Rows[index].Cells["ImagePath"].Value), @"\"), e.Rows[index].Cells["Name"].Value)), FileAttributes.Normal);
                    System.IO.File.Delete(Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(path, e.Rows[index].Cells["ImagePath"].Value), @"\"), e.Rows[index].Cells["Name"].Value)));
                }
                checked { ++index; }
            }
            // Callers here ask for confirmation with their own message box, so the grid's prompt
            // would be a second question.
            e.DisplayPromptMsg = false;
        }

        /// <summary>
        /// Handles the View, Delete and Edit button cells, told apart by the cell's text; an
        /// account on hold gets only the past-due message.
        /// </summary>
        private void UltraGrid1_ClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            if (AccountInfo.OnHold != 0)
            {
                Interaction.MsgBox("Your account has been placed on hold.  You have a balance due, your account will continue to be on hold until that has been paid.\r\n\r\nPlease call Contoso Software, Inc. at 555-010-0100 to continue using the software.", MsgBoxStyle.Critical, "Past Due");
            }
            else
            {
                // View opens a local copy if one exists, else downloads the document from the
                // server.
                if (Operators.CompareString(e.Cell.Text, "View", false) == 0)
                {
                    int index = 0;
                    while (true)
                    {
                        if (index < mScans.Count)
                        {
                            // A match needs the same ID and an existing file under
                            // Temp\ScannerUploads\ScanSequence\ImagePath\Name; if no scan matches,
                            // the loop runs past the end and the else branch downloads.
                            if (Operators.ConditionalCompareObjectEqual(mScans[index].Id, e.Cell.Row.Cells["ID"].Value, false) && System.IO.File.Exists(IScanner.My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + @"\ScannerUploads\" + mScans[index].ScanSequence.ToString() + "\\" + mScans[index].ImagePath + "\\" + mScans[index].Name))
                            {
                                OpenThisFile(IScanner.My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + @"\ScannerUploads\" + mScans[index].ScanSequence.ToString() + "\\" + mScans[index].ImagePath + "\\" + mScans[index].Name);
                                break;
                            }
                            checked { ++index; }
                        }
                        else
                        {
                            // These fields pass the row's size, name and ID to
                            // bwDownloadFile_DoWork, which runs on another thread and reads them
                            // there.
                            mSize = Conversions.ToDouble(e.Cell.Row.Cells["ImageFileSize"].Value);
                            mName = Conversions.ToString(e.Cell.Row.Cells["Name"].Value);
                            mID = Conversions.ToInteger(e.Cell.Row.Cells["ID"].Value);
                            // Disabling the form keeps the user from starting another download
                            // until bwDownloadFile_RunWorkerCompleted enables it again.
                            Enabled = false;
                            UltraPanel1.Visible = true;
                            // This centres the panel on the form; for example, a form height of
                            // 600 and a panel height of 100 give top = 300 - 50 = 250.
                            int top = checked((int)Math.Round(Height / 2.0 - UltraPanel1.Height / 2.0));
                            int left = checked((int)Math.Round(Width / 2.0 - UltraPanel1.Width / 2.0));
                            // Time.txt holds the seconds the previous download took, written by
                            // bwDownloadFile_DoWork; with no such file the panel keeps its current
                            // location and the bar keeps its old maximum.
                            if (System.IO.File.Exists(IScanner.My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + @"\Time.txt"))
                            {
                                string measuredTime = IScanner.My.MyProject.Computer.FileSystem.ReadAllText(IScanner.My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + @"\Time.txt");
                                // A text of up to 10 characters is parsed whole; a longer one is
                                // cut to its first 9, so "2.53456789123" becomes 2.5345678 and
                                // mspeed 25.345678.
                                mspeed = measuredTime.Length <= 10 ? Conversions.ToDouble(measuredTime) * 10.0 : Conversions.ToDouble(measuredTime.Substring(0, 9)) * 10.0;
                                UltraPanel1.Location = new Point(left, top);
                                UltraProgressBar1.Maximum = !Versioned.IsNumeric(mspeed) ? 100 : checked((int)Math.Round(mSize + 0.0001 / (1.0 / mspeed)));
                                UltraProgressBar1.Value = 0;
                                // After the maximum is set, mspeed is reset to 1.0, so
                                // TimerBrowser_Tick moves the bar one unit per tick.
                                mspeed = 1.0;
                            }
                            LblDir.Text = "";
                            lblFile.Text = "Download Files";
                            // The timer moves the progress bar while the worker runs and switches
                            // itself off when the worker is done.
                            TimerBrowser.Enabled = true;
                            bwDownloadFile.RunWorkerAsync();
                            break;
                        }
                    }
                }
                else if (Operators.CompareString(e.Cell.Text, "Delete", false) == 0)
                {
                    if (Interaction.MsgBox("Are you sure you want to delete this item?", MsgBoxStyle.YesNo, "Delete") != MsgBoxResult.Yes)
                        return;
                    // The grid's delete path raises BeforeRowsDeleted, which removes the local
                    // file without a second prompt.
                    e.Cell.Row.Delete();
                }
                else
                {
                    if (Operators.CompareString(e.Cell.Text, "Edit", false) != 0)
                        return;
                    // Selecting only this row makes ChangeFieldValues act on the row whose Edit
                    // button was clicked.
                    UltraGrid1.Selected.Rows.Clear();
                    e.Cell.Row.Selected = true;
                    ChangeFieldValues();
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread: it fetches the document by mID, times the fetch, stores the
        /// time for the next progress bar and opens the document.
        /// </summary>
        private void bwDownloadFile_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            double size = mSize;
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            RO_DocScan docScan = RO_DocScan.GetRO_DocScan(mID);
            stopwatch.Stop();
            double seconds = stopwatch.ElapsedMilliseconds / 1000.0;
            // A size of 0 makes 0.0001 / size infinite, and the next test keeps that value out of
            // Time.txt.
            double measuredTime = seconds + 0.0001 / size + 0.0001;
            if (measuredTime != Conversions.ToDouble("Infinity"))
                IScanner.My.MyProject.Computer.FileSystem.WriteAllText(IScanner.My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + @"\Time.txt", Conversions.ToString(measuredTime), false);
            // OpenFile writes only to disk and starts a process; it touches no controls, so
            // calling it from the worker thread needs no switch back to the UI thread.
            OpenFile(docScan.ImageFile, docScan.ImageFileType, mName);
        }

        /// <summary>
        /// Runs on the UI thread once the download finishes or fails; an exception thrown in DoWork
        /// arrives here as e.Error.
        /// </summary>
        private void bwDownloadFile_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            Enabled = true;
            UltraPanel1.Visible = false;
            if (e.Error != null)
                Interaction.MsgBox("The document could not be downloaded.\r\n\r\n" + e.Error.Message, MsgBoxStyle.Critical, "Download");
        }

        /// <summary>
        /// Writes the bytes under a free name in the temp Scan folder and opens that file with its
        /// associated program.
        /// </summary>
        private void OpenFile(byte[] ImageFile, string ImageType, string Name)
        {
            MemoryStream memoryStream = new MemoryStream(ImageFile, 0, ImageFile.Length);
            if (!Directory.Exists(IScanner.My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + @"\Scan\"))
                Directory.CreateDirectory(IScanner.My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + @"\Scan\");
            // Names are tried as Name + copy number + ImageType; with Name "scan" and an ImageType
            // of ".pdf", it tries scan0.pdf, then scan1.pdf, and so on, and the first that does
            // not exist is written.
            int copyNumber = 0;
            bool written = false;
            while (!written)
            {
                // An existing copy, which may still be open in another program, is never
                // overwritten; a new numbered file is made instead.
                if (!System.IO.File.Exists(IScanner.My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + @"\Scan\" + Name + Conversions.ToString(copyNumber) + ImageType))
                {
                    written = true;
                    IScanner.My.MyProject.Computer.FileSystem.WriteAllBytes(IScanner.My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + @"\Scan\" + Name + Conversions.ToString(copyNumber) + ImageType, ImageFile, false);
                    OpenThisFile(IScanner.My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + @"\Scan\" + Name + Conversions.ToString(copyNumber) + ImageType);
                }
                checked { ++copyNumber; }
            }
        }

        /// <summary>
        /// Opens a file with its associated program, or a folder in the file browser; any failure
        /// to start is ignored.
        /// </summary>
        private void OpenThisFile(string File)
        {
            try
            {
                Process.Start(File);
            }
            catch (Exception ex)
            {
                // Recording and at once clearing the Visual Basic error state leaves no Err value
                // behind from the swallowed exception.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Dropped files go to AddFiles unless the account is on hold.
        /// </summary>
        private void UltraGrid1_DragDrop(object sender, DragEventArgs e)
        {
            if (AccountInfo.OnHold != 0)
            {
                Interaction.MsgBox("Your account has been placed on hold.  You have a balance due, your account will continue to be on hold until that has been paid.\r\n\r\nPlease call Contoso Software, Inc. at 555-010-0100 to continue using the software.", MsgBoxStyle.Critical, "Past Due");
            }
            else
            {
                // Drops that carry no file list, such as plain text, are ignored.
                if (!e.Data.GetDataPresent(DataFormats.FileDrop))
                    return;
                AddFiles((string[])e.Data.GetData(DataFormats.FileDrop), false);
            }
        }

        /// <summary>
        /// Only file drops show the copy cursor; anything else shows the no-drop cursor, which
        /// matches the test in UltraGrid1_DragDrop.
        /// </summary>
        private void UltraGrid1_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        // Shows the thumbnail of each document in the Preview column (Thumb), which LoadScreen adds to the grid.
        private void UltraGrid1_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            // Rows whose band has no Thumb column, or whose object is not a Doc_Scan, are left
            // unchanged.
            if (!e.Row.Band.Columns.Exists("Thumb") || !(e.Row.ListObject is Doc_Scan))
                return;
            byte[] thumb = ((Doc_Scan)e.Row.ListObject).ImageFileThumb;
            // An empty thumbnail array leaves the cell without an image.
            if (thumb.Length > 0)
                e.Row.Cells["Thumb"].Value = new Bitmap(new MemoryStream(thumb));
        }

        // The cell or column header under the mouse, for the tool tip and the right-click menus.
        private void ugrid_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            // GetContext returns null when the element is not inside a cell, so mCell is null over
            // headers and empty grid space.
            Infragistics.Win.UltraWinGrid.UltraGridCell cell = e.Element.GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridCell)) as Infragistics.Win.UltraWinGrid.UltraGridCell;
            // Moving to another cell hides the tool tip so it does not stay up describing a
            // different row.
            if (cell != mCell)
                UltraToolTipManager1.HideToolTip();
            mCell = cell;
            mOverGridCells = cell != null;
            // ActiveColumnHeader is null unless the mouse is over a column header;
            // ultragrid1_MouseUp uses this to choose which menu to show.
            ActiveColumnHeader = e.Element.GetContext(typeof(Infragistics.Win.UltraWinGrid.ColumnHeader)) as Infragistics.Win.UltraWinGrid.ColumnHeader;
        }

        private void ugrid_MouseLeaveElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            mOverGridCells = false;
        }

        // Over a document: its name, description and thumbnail in a tool tip.
        private void UgridMessages_MouseHover(object sender, EventArgs e)
        {
            // A tool tip appears only when the hover is over a cell whose row holds a Doc_Scan.
            mGridActive = true;
            if (!mOverGridCells || mCell == null || !(mCell.Row.ListObject is Doc_Scan))
                return;
            Doc_Scan doc = (Doc_Scan)mCell.Row.ListObject;
            // picture is cleared so a document without a thumbnail does not show the previous
            // document's image.
            picture = null;
            if (doc.ImageFileThumb.Length > 0)
                picture = Image.FromStream(new MemoryStream(doc.ImageFileThumb));
            // The description is the tool tip's text and the document name its title.
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo tipInfo = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo(doc.Description, Infragistics.Win.ToolTipImage.None, doc.Name, Infragistics.Win.DefaultableBoolean.True);
            tipInfo.Appearance.Image = picture;
            UltraToolTipManager1.SetUltraToolTip(UltraGrid1, tipInfo);
            UltraToolTipManager1.ShowToolTip(UltraGrid1);
        }

        private void UgridMessages_MouseLeave(object sender, EventArgs e)
        {
            mGridActive = false;
            mOverGridCells = false;
            UltraToolTipManager1.HideToolTip();
        }

        // Right click: on a column header the menu to rename its caption, on a document the menu of the selected rows.
        private void ultragrid1_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the right button opens a menu, and a header takes precedence over a cell.
            if (e.Button != MouseButtons.Right)
                return;
            if (ActiveColumnHeader != null)
            {
                ((Infragistics.Win.UltraWinToolbars.PopupMenuTool)UltraToolbarsManager1.Tools["HeaderMenu"]).ShowPopup();
            }
            else if (mCell != null)
            {
                // Right-clicking a row outside the current selection makes that row the only
                // selection; right-clicking a row already selected keeps a multi-row selection for
                // the menu.
                if (!mCell.Row.Selected)
                {
                    UltraGrid1.Selected.Rows.Clear();
                    mCell.Row.Selected = true;
                }
                ((Infragistics.Win.UltraWinToolbars.PopupMenuTool)UltraToolbarsManager1.Tools["GridMenu"]).ShowPopup();
            }
        }

        /// <summary>
        /// Runs the popup menu commands; Edit, Download and Delete act on the selected rows, and
        /// Caption acts on the header under the mouse.
        /// </summary>
        private void UltraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "Edit":
                    ChangeFieldValues();
                    break;
                case "Download":
                    // Download is passed on to the handler of UltraButton7.
                    UltraButton7_Click(sender, EventArgs.Empty);
                    break;
                case "Delete":
                    // Nothing is deleted when no row is selected or the user does not answer Yes;
                    // each deleted row still passes through UltraGrid1_BeforeRowsDeleted.
                    if (UltraGrid1.Selected.Rows.Count > 0 && Interaction.MsgBox("Are you sure you want to delete the selected item(s)?", MsgBoxStyle.YesNo, "Delete") == MsgBoxResult.Yes)
                        UltraGrid1.DeleteSelectedRows();
                    break;
                case "Caption":
                    // the dealer's own caption of a column (mScanHeaders, saved when the window closes)
                    if (ActiveColumnHeader == null)
                        break;
                    string key = ActiveColumnHeader.Column.Key;
                    // The column key maps to a caption property by name: "PONumber" looks up
                    // PONumberCaption and "PreDef3" looks up PreDefCaption3.
                    System.Reflection.PropertyInfo captionProperty = mScanHeaders.GetType().GetProperty(key.StartsWith("PreDef") ? key.Replace("PreDef", "PreDefCaption") : key + "Caption");
                    if (captionProperty == null)
                    {
                        Interaction.MsgBox("The caption of this column can not be changed.", MsgBoxStyle.Exclamation, "Rename Column");
                        break;
                    }
                    // InputBox returns an empty string on Cancel, so Cancel and an empty entry
                    // both leave the caption unchanged.
                    string caption = Interaction.InputBox("Enter the caption of this column.", "Rename Column", ActiveColumnHeader.Caption);
                    if (caption.Length == 0)
                        break;
                    // The new text goes both into mScanHeaders and onto the header shown.
                    captionProperty.SetValue(mScanHeaders, caption, null);
                    ActiveColumnHeader.Caption = caption;
                    break;
            }
        }

        // Downloads the selected documents into a folder (the one the user picks, else the temporary Scan folder)
        // and shows the folder in the file browser.
        private void ShowInBrowserClicked(bool AskForFolder)
        {
            // Cancelling the folder dialog ends the call before anything changes.
            if (AskForFolder)
            {
                if (FolderBrowserDialog1.ShowDialog(this) != DialogResult.OK)
                    return;
                myDownloadFolder = FolderBrowserDialog1.SelectedPath;
            }
            else
            {
                myDownloadFolder = IScanner.My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + @"\Scan";
            }

            // Only rows holding a Doc_Scan are collected, so other selected rows are skipped.
            System.Collections.Generic.List<Doc_Scan> docs = new System.Collections.Generic.List<Doc_Scan>();
            for (int index = 0; index < UltraGrid1.Selected.Rows.Count; index++)
            {
                if (UltraGrid1.Selected.Rows[index].ListObject is Doc_Scan)
                    docs.Add((Doc_Scan)UltraGrid1.Selected.Rows[index].ListObject);
            }

            // The form stays disabled until bwBrowser_RunWorkerCompleted enables it again.
            Enabled = false;
            lblProgessHeader.Text = "Downloading File(s)";
            LblDir.Text = myDownloadFolder;
            lblFile.Text = "";
            // The bar counts documents and not bytes; with 5 documents its maximum is 5.
            UltraProgressBar1.Maximum = docs.Count;
            UltraProgressBar1.Value = 0;
            UltraPanel1.Location = new Point(checked((int)Math.Round(Width / 2.0 - UltraPanel1.Width / 2.0)), checked((int)Math.Round(Height / 2.0 - UltraPanel1.Height / 2.0)));
            UltraPanel1.Visible = true;
            // The list goes to the worker as its argument, so the worker never reads the grid's
            // selection.
            bwBrowser.RunWorkerAsync(docs);
        }

        /// <summary>
        /// Saves each listed document into myDownloadFolder, reporting each one before it is
        /// fetched.
        /// </summary>
        private void bwBrowser_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.Collections.Generic.List<Doc_Scan> docs = (System.Collections.Generic.List<Doc_Scan>)e.Argument;
            // CreateDirectory does nothing if the folder already exists.
            Directory.CreateDirectory(myDownloadFolder);
            for (int index = 0; index < docs.Count; index++)
            {
                bwBrowser.ReportProgress(index, docs[index].Name);
                byte[] file;
                // Saved documents are fetched from the server by Id; a new one uses its bytes in
                // memory, or, if it has none, its file in the local scan folder.
                if (!docs[index].IsNew)
                    file = RO_DocScan.GetRO_DocScan(docs[index].Id).ImageFile;
                else if (docs[index].ImageFile.Length > 0)
                    file = docs[index].ImageFile;
                else
                    file = System.IO.File.ReadAllBytes(TempFolder + docs[index].ScanSequence.ToString() + docs[index].ImagePath + "\\" + docs[index].Name);
                // The file is written under the document's Name, replacing any file of that name,
                // so two selected documents with the same Name leave only the later one.
                IScanner.My.MyProject.Computer.FileSystem.WriteAllBytes(myDownloadFolder + "\\" + docs[index].Name, file, false);
            }
        }

        /// <summary>
        /// Runs on the UI thread; ProgressPercentage here carries the document's index and not a
        /// percentage, and UserState carries its name.
        /// </summary>
        private void bwBrowser_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // As index 0 is reported before the first document, the bar shows the number of
            // documents already done.
            UltraProgressBar1.Value = e.ProgressPercentage;
            lblFile.Text = "Downloading " + Conversions.ToString(e.UserState);
        }

        /// <summary>
        /// On an error the folder is not opened; on success it is shown in the file browser through
        /// OpenThisFile.
        /// </summary>
        private void bwBrowser_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            Enabled = true;
            UltraPanel1.Visible = false;
            if (e.Error != null)
            {
                Interaction.MsgBox("The document(s) could not be downloaded.\r\n\r\n" + e.Error.Message, MsgBoxStyle.Critical, "Download");
                return;
            }
            OpenThisFile(myDownloadFolder);
        }

        // While bwDownloadFile fetches a document, moves the progress bar on at the speed measured the last time.
        private void TimerBrowser_Tick(object sender, EventArgs e)
        {
            // Once the worker is done, the timer turns itself off, so a finished download stops
            // the bar.
            if (!bwDownloadFile.IsBusy)
            {
                TimerBrowser.Enabled = false;
                return;
            }
            // The bar advances by mspeed only while the step keeps it at or below the maximum;
            // with a value of 98, a maximum of 100 and mspeed 1, it moves to 99.
            if (UltraProgressBar1.Value + mspeed <= UltraProgressBar1.Maximum)
                UltraProgressBar1.Value = checked((int)Math.Round(UltraProgressBar1.Value + mspeed));
        }
    }
}
