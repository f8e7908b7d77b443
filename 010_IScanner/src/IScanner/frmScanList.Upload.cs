/*
 * Prepares files and folders for upload into the scan list mScans, then uploads the list in the
 * background. AddFiles asks once, through frmSetValue, for the index values and security group. It
 * adds a row per file carrying those values, a 75-pixel-wide thumbnail and a copy of the file in a
 * queue folder, TempFolder + sequence GUID + the file's own folders. Folders go through
 * ImportFolder and ImportFileInFolder, which recurse into sub folders and can re-add what the
 * queue already holds without copying it. SaveScans hands mScans to the BWSave worker, which loads
 * queued files into new rows that have no file data, saves the list and deletes the queue folders
 * it saved. The completed handler rebinds the grid to the saved list, or reports an error or
 * cancellation while the queued copies stay.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ApplicationServices;
using Csla;
using Infragistics.Win;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Mvolo.ShellIcons;

namespace IScanner
{
    public partial class frmScanList
    {
        /// <summary>
        /// Adds the given files and folders to mScans under one new scan sequence, with the values
        /// the user enters once in frmSetValue; nothing is added when that dialog is not confirmed,
        /// and the upload starts at the end only when frmSetValue.Save is set.
        /// </summary>
        [STAThread]
        private void AddFiles(string[] myFiles, bool SkipCopyAlreadyThere = false)
        {
            // Each call gets its own sequence GUID, which names its queue folder under TempFolder
            // and becomes ScanSequence of the rows it adds, unless a folder import with
            // SkipCopyAlreadyThere takes the sequence from the queue folder; mySequenceNumberS
            // collects them as "guid;guid;".
            mySequenceNumber = Guid.NewGuid();
            lblProgessHeader.Text = "Preparing File(s) for Upload";
            mySequenceNumberS = mySequenceNumberS + mySequenceNumber.ToString() + ";";
            My.MyProject.Computer.FileSystem.CreateDirectory(TempFolder + mySequenceNumber.ToString());

            int myHeight;
            int myWidth;

            // Centers the progress panel in the form: for a form 600 high and a panel 200 high the
            // top is 300 - 100 = 200.
            myHeight = (int)Math.Round((Height / 2d) - (UltraPanel1.Height / 2d));
            myWidth = (int)Math.Round((Width / 2d) - (UltraPanel1.Width / 2d));
            UltraPanel1.Location = new System.Drawing.Point(myWidth, myHeight);

            string[] files;
            files = myFiles;
            int J = 0;
            FileInfo f;
            int oldValue, oldMaximum;

            // mScans is made on first use; later calls append to the same list.
            if (Information.IsNothing(mScans))
            {
                mScans = Doc_Scans.NewDoc_Scans();
            }

            // While rows are added, the grid is bound to this empty list, so the rows AddNew puts
            // into mScans show only when the binding is set back to mScans at the end.
            Doc_Scans myScan = Doc_Scans.NewDoc_Scans();
            Doc_ScansBindingSource.DataSource = myScan;

            UltraProgressBar1.Maximum = files.Length;
            UltraProgressBar1.Value = 0;

            // After ShowDialog returns, the closed dialog is not disposed, so its text boxes can
            // still be read for every file and folder below.
            frmSetValue frmSetValue = new frmSetValue();
            frmSetValue.DefaultGroup = DefaultGroup;
            frmSetValue.myGroups = myGroups;
            frmSetValue.mScanHeaders = mScanHeaders;
            frmSetValue.ShowDialog(this);

            if (!frmSetValue.OKClicked)
            {
                UltraPanel1.Visible = false;
                return;
            }

            UltraPanel1.Visible = true;

            for (J = 0; J <= files.Length - 1; J++)
            {
                f = new FileInfo(files[J]);
                // ImportFileInFolder resets the progress bar to each folder's own file count, so
                // the bar's range and position are saved and restored around it.
                if ((f.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    oldValue = UltraProgressBar1.Value;
                    oldMaximum = UltraProgressBar1.Maximum;

                    ImportFolder(f, frmSetValue, SkipCopyAlreadyThere);

                    UltraProgressBar1.Maximum = oldMaximum;
                    UltraProgressBar1.Value = oldValue;
                }
                else
                {
                    lblProgessHeader.Text = "Preparing File(s) for Upload";
                    LblDir.Text = "";
                    lblFile.Text = "Preparing " + files[J];
                    LblDir.Text = "";

                    try
                    {
                        UltraProgressBar1.Value = J;
                    }
                    catch (Exception ex)
                    {
                    }

                    Refresh();
                    UltraPanel1.Refresh();
                    // The loop runs on the window's thread, so DoEvents lets the panel repaint and
                    // input be handled between files.
                    My.MyProject.Application.DoEvents();

                    // AddNew appends the new row at the end, so mScans[mScans.Count - 1] below is
                    // always that row.
                    mScans.AddNew();
                    mScans[mScans.Count - 1].ImagePath = files[J];
                    mScans[mScans.Count - 1].ScannedDate = DateAndTime.Now;
                    mScans[mScans.Count - 1].FileDate = f.CreationTime;
                    mScans[mScans.Count - 1].Name = f.Name;
                    mScans[mScans.Count - 1].ImageFileType = f.Extension;
                    // Size in kilobytes of 1000 bytes, rounded half to even: 2,500 bytes gives
                    // 2.5, which rounds to 2.
                    mScans[mScans.Count - 1].ImageFileSize = (int)Math.Round((f.Length / 1000d));
                    mScans[mScans.Count - 1].Sys2kNum = Principal.Sys2kNumber;

                    mScans[mScans.Count - 1].EntityNumber = frmSetValue.txtEntityNumber.Text;
                    mScans[mScans.Count - 1].GLReferenceNumber = frmSetValue.txtAcctRefNumber.Text;
                    mScans[mScans.Count - 1].ARInvoice = frmSetValue.txtARInvNumber.Text;
                    mScans[mScans.Count - 1].DealNumber = frmSetValue.txtDealNumber.Text;
                    mScans[mScans.Count - 1].EntityReference = frmSetValue.txtEntityRef.Text;
                    mScans[mScans.Count - 1].PartNumber = frmSetValue.txtPartNumber.Text;
                    mScans[mScans.Count - 1].PartsInvoice = frmSetValue.txtPartsInvNumber.Text;
                    mScans[mScans.Count - 1].PONumber = frmSetValue.txtPONumber.Text;
                    mScans[mScans.Count - 1].RentalInvoice = frmSetValue.txtRentalNumber.Text;
                    mScans[mScans.Count - 1].RENumber = frmSetValue.txtRENumber.Text;
                    mScans[mScans.Count - 1].ServiceInvoice = frmSetValue.txtServiceNumber.Text;
                    mScans[mScans.Count - 1].StockNumber = frmSetValue.txtStockNumber.Text;
                    mScans[mScans.Count - 1].PreDef1 = frmSetValue.txtPreDef1.Text;
                    mScans[mScans.Count - 1].PreDef2 = frmSetValue.txtPreDef2.Text;
                    mScans[mScans.Count - 1].PreDef3 = frmSetValue.txtPreDef3.Text;
                    mScans[mScans.Count - 1].PreDef4 = frmSetValue.txtPreDef4.Text;
                    mScans[mScans.Count - 1].PreDef5 = frmSetValue.txtPreDef5.Text;
                    mScans[mScans.Count - 1].PreDef6 = frmSetValue.txtPreDef6.Text;
                    mScans[mScans.Count - 1].PreDef7 = frmSetValue.txtPreDef7.Text;
                    mScans[mScans.Count - 1].PreDef8 = frmSetValue.txtPreDef8.Text;
                    mScans[mScans.Count - 1].PreDef9 = frmSetValue.txtPreDef9.Text;
                    mScans[mScans.Count - 1].PreDef10 = frmSetValue.txtPreDef10.Text;

                    mScans[mScans.Count - 1].SecurityGroup = frmSetValue.cmbSGroups.Text;
                    mScans[mScans.Count - 1].ScanSequence = mySequenceNumber;
                    mScans[mScans.Count - 1].Description = frmSetValue.txtDescription.Text;

                    try
                    {
                        Image myImage = null, myBitmap = null;
                        // The file is read into memory first, so the image decoded from it keeps
                        // no handle on the file that is copied below.
                        byte[] bytes = File.ReadAllBytes(files[J]);
                        var myStream = new MemoryStream(bytes);
                        myImage = Image.FromStream(myStream);
                        var aspect = (double)myImage.Width / myImage.Height;
                        if (myImage != null)
                        {
                            // Thumbnail 75 pixels wide with the image's proportions: a 1200 x 1600
                            // image has aspect 0.75 and gives a 75 x 100 thumbnail.
                            myBitmap = myImage.GetThumbnailImage(75, (int)Math.Round(75 / aspect), null, IntPtr.Zero);
                        }
                        var myConverter = new System.Drawing.ImageConverter();
                        mScans[mScans.Count - 1].ImageFileThumb = (byte[])myConverter.ConvertTo(myBitmap, typeof(byte[]));
                    }
                    catch (Exception ex)
                    {
                        // Files Image.FromStream cannot decode, such as a PDF, get the icon
                        // Windows shows for their file type; if that fails too, ImageFileThumb is
                        // left as it was.
                        try
                        {
                            var myIconContainer = ShellIcons.GetIconForFile(files[J], false, true);
                            var myBMP = myIconContainer.Icon.ToBitmap();
                            var myConverter = new System.Drawing.ImageConverter();
                            mScans[mScans.Count - 1].ImageFileThumb = (byte[])myConverter.ConvertTo(myBMP, typeof(byte[]));
                        }
                        catch (Exception ex2)
                        {
                        }
                    }

                    mScans[mScans.Count - 1].ImageFileSize = mScans[mScans.Count - 1].ImageFileSize + mScans[mScans.Count - 1].ImageFileThumb.Length;

                    byte[] bytesI = File.ReadAllBytes(files[J]);
                    // Rebuilds the file's folders below the sequence folder, leaving out the
                    // drive: C:\Docs\a.pdf splits into C: and Docs, index 0 is skipped, and the
                    // copy lands in TempFolder + sequence + \Docs\a.pdf.
                    string[] dirArray = Strings.Split(f.DirectoryName, "\\");

                    int K = 1;
                    string RootPath = TempFolder + mySequenceNumber.ToString();

                    for (K = 1; K <= dirArray.Length - 1; K++)
                    {
                        My.MyProject.Computer.FileSystem.CreateDirectory(RootPath + @"\" + dirArray[K]);
                        RootPath = RootPath + @"\" + dirArray[K];
                    }
                    My.MyProject.Computer.FileSystem.CopyFile(files[J], RootPath + @"\" + mScans[mScans.Count - 1].Name);
                    // ImagePath becomes the folder relative to the sequence folder, \Docs in the
                    // example, which BWSave_DoWork joins again with TempFolder, ScanSequence and
                    // Name to find the queued copy.
                    mScans[mScans.Count - 1].ImagePath = RootPath.Replace(TempFolder + mySequenceNumber.ToString(), "");
                    // mMemoryUsed adds up the kilobytes of the files added.
                    mMemoryUsed = (int)Math.Round(mMemoryUsed + (f.Length / 1000d));
                }
            }

            // Without Save the rows wait in mScans and their copies in the queue until SaveScans
            // runs.
            if (frmSetValue.Save)
            {
                SaveScans();
            }

            Doc_ScansBindingSource.DataSource = mScans;
            UltraPanel1.Visible = false;
        }

        /// <summary>
        /// Imports one folder tree by handing it to ImportFileInFolder; fileinfo names a folder
        /// here, not a file.
        /// </summary>
        private void ImportFolder(FileInfo fileinfo, frmSetValue frm, bool SkipCopyAlreadyThere = false)
        {
            var di = new DirectoryInfo(fileinfo.FullName);
            FileInfo[] rgFiles = di.GetFiles();
            ImportFileInFolder(fileinfo, frm, SkipCopyAlreadyThere);
        }

        // Adds each file of the folder and of its sub folders to the list, with the values of frmSetValue, as AddFiles
        // does for a single file. SkipCopyAlreadyThere: the folder is the upload queue (TempFolder), whose files are
        // already copied there under TempFolder\<ScanSequence>\<their own folders>.
        private void ImportFileInFolder(FileInfo fileinfo, frmSetValue frm, bool SkipCopyAlreadyThere = false)
        {
            var di = new DirectoryInfo(fileinfo.FullName);
            FileInfo[] rgFiles = di.GetFiles();
            int J;
            FileInfo f;

            // The bar counts this folder's files only; each sub folder call below resets it for
            // its own files.
            UltraProgressBar1.Maximum = rgFiles.Length;
            UltraProgressBar1.Value = 0;

            for (J = 0; J <= rgFiles.Length - 1; J++)
            {
                f = rgFiles[J];
                // Rows take this call's sequence unless the queue branch below finds the one the
                // file already belongs to.
                Guid sequence = mySequenceNumber;
                string RootPath;

                if (SkipCopyAlreadyThere)
                {
                    // The first folder name after TempFolder is the file's sequence: with
                    // TempFolder ending in a backslash, TempFolder + <guid>\Docs\ gives <guid>. A
                    // file lying directly in TempFolder gives an empty name, which, like any
                    // folder not named by a GUID, fails TryParse, so the file is skipped.
                    string sequenceFolder = Strings.Split((f.DirectoryName + @"\").Substring(TempFolder.Length), "\\")[0];
                    if (!Guid.TryParse(sequenceFolder, out sequence))
                    {
                        continue;
                    }
                    // The file already lies in its sequence folder, so it is not copied, and its
                    // own folder is the one ImagePath is taken from.
                    RootPath = f.DirectoryName;
                }
                else
                {
                    // Same folder rebuild as in AddFiles: the path without its drive is recreated
                    // under the sequence folder and the file is copied there.
                    string[] dirArray = Strings.Split(f.DirectoryName, "\\");
                    int K = 1;
                    RootPath = TempFolder + sequence.ToString();

                    for (K = 1; K <= dirArray.Length - 1; K++)
                    {
                        My.MyProject.Computer.FileSystem.CreateDirectory(RootPath + @"\" + dirArray[K]);
                        RootPath = RootPath + @"\" + dirArray[K];
                    }
                    My.MyProject.Computer.FileSystem.CopyFile(f.FullName, RootPath + @"\" + f.Name);
                }

                LblDir.Text = f.DirectoryName;
                lblFile.Text = "Preparing " + f.Name;
                UltraProgressBar1.Value = J;
                Refresh();
                UltraPanel1.Refresh();
                My.MyProject.Application.DoEvents();

                Doc_Scan doc = mScans.AddNew();
                // In the queue branch RootPath is the absolute DirectoryName, so the prefix
                // removed is the absolute sequence folder; a file at the top of its sequence
                // folder gets an empty ImagePath, one in TempFolder + <guid>\Docs gets \Docs.
                doc.ImagePath = RootPath.Replace(Path.GetFullPath(TempFolder + sequence.ToString()), "");
                doc.ScannedDate = DateAndTime.Now;
                doc.FileDate = f.CreationTime;
                doc.Name = f.Name;
                doc.ImageFileType = f.Extension;
                doc.ImageFileSize = (int)Math.Round((f.Length / 1000d));
                doc.Sys2kNum = Principal.Sys2kNumber;
                doc.EntityNumber = frm.txtEntityNumber.Text;
                doc.GLReferenceNumber = frm.txtAcctRefNumber.Text;
                doc.ARInvoice = frm.txtARInvNumber.Text;
                doc.DealNumber = frm.txtDealNumber.Text;
                doc.EntityReference = frm.txtEntityRef.Text;
                doc.PartNumber = frm.txtPartNumber.Text;
                doc.PartsInvoice = frm.txtPartsInvNumber.Text;
                doc.PONumber = frm.txtPONumber.Text;
                doc.RentalInvoice = frm.txtRentalNumber.Text;
                doc.RENumber = frm.txtRENumber.Text;
                doc.ServiceInvoice = frm.txtServiceNumber.Text;
                doc.StockNumber = frm.txtStockNumber.Text;
                doc.PreDef1 = frm.txtPreDef1.Text;
                doc.PreDef2 = frm.txtPreDef2.Text;
                doc.PreDef3 = frm.txtPreDef3.Text;
                doc.PreDef4 = frm.txtPreDef4.Text;
                doc.PreDef5 = frm.txtPreDef5.Text;
                doc.PreDef6 = frm.txtPreDef6.Text;
                doc.PreDef7 = frm.txtPreDef7.Text;
                doc.PreDef8 = frm.txtPreDef8.Text;
                doc.PreDef9 = frm.txtPreDef9.Text;
                doc.PreDef10 = frm.txtPreDef10.Text;
                doc.SecurityGroup = frm.cmbSGroups.Text;
                doc.ScanSequence = sequence;
                doc.Description = frm.txtDescription.Text;

                try
                {
                    Image myImage = Image.FromStream(new MemoryStream(File.ReadAllBytes(f.FullName)));
                    var aspect = (double)myImage.Width / myImage.Height;
                    Image myBitmap = myImage.GetThumbnailImage(75, (int)Math.Round(75 / aspect), null, IntPtr.Zero);
                    doc.ImageFileThumb = (byte[])new System.Drawing.ImageConverter().ConvertTo(myBitmap, typeof(byte[]));
                }
                catch (Exception ex)
                {
                    try
                    {
                        var myIconContainer = ShellIcons.GetIconForFile(f.FullName, false, true);
                        doc.ImageFileThumb = (byte[])new System.Drawing.ImageConverter().ConvertTo(myIconContainer.Icon.ToBitmap(), typeof(byte[]));
                    }
                    catch (Exception ex2)
                    {
                    }
                }

                doc.ImageFileSize = doc.ImageFileSize + doc.ImageFileThumb.Length;
                mMemoryUsed = (int)Math.Round(mMemoryUsed + (f.Length / 1000d));
            }

            // Sub folders are imported after the folder's own files, each with the same
            // frmSetValue values and the same sequence rules.
            foreach (DirectoryInfo subFolder in di.GetDirectories())
            {
                ImportFileInFolder(new FileInfo(subFolder.FullName), frm, SkipCopyAlreadyThere);
            }
        }

        // Removes a folder of the upload queue with all its files and sub folders.
        private void deleteFolderAndFiles(string FolderPath)
        {
            if (!Directory.Exists(FolderPath))
            {
                return;
            }

            foreach (string file in Directory.GetFiles(FolderPath, "*.*", SearchOption.AllDirectories))
            {
                // File.Delete refuses read-only files, and a recursive Directory.Delete would fail
                // on them as well, so each file's attributes are cleared first.
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }
            Directory.Delete(FolderPath, true);
        }

        // Uploads the list: BWSave saves mScans (new documents with their files, edits, deletions) in the background;
        // PBUpload shows its progress and the window waits for it.
        private void SaveScans()
        {
            // Only one upload runs at a time; a call during one does nothing.
            if (BWSave.IsBusy)
            {
                return;
            }

            // The form stays disabled until BWSave_RunWorkerCompleted enables it again, so the
            // list is not edited while the worker saves it.
            Enabled = false;
            PBUpload.Value = 0;
            PBUpload.Visible = true;
            // the worker changes the documents the grid shows: the grid hears of it once the upload is done
            Doc_ScansBindingSource.RaiseListChangedEvents = false;
            BWSave.RunWorkerAsync(mScans);
        }

        /// <summary>
        /// Runs on the worker thread: fills in file data for new rows, saves the whole list, then
        /// clears the queue folders of the sequences that had new rows.
        /// </summary>
        private void BWSave_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            var scans = (Doc_Scans)e.Argument;
            var sequences = new System.Collections.Generic.List<Guid>();
            int I;

            for (I = 0; I <= scans.Count - 1; I++)
            {
                // On cancel it stops before Save, so nothing is saved and the queue folders stay.
                if (BWSave.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                Doc_Scan doc = scans[I];
                if (doc.IsNew)
                {
                    // a file added from disk waits in the queue folder; a scanned or imported one holds its file already
                    string queuedFile = TempFolder + doc.ScanSequence.ToString() + doc.ImagePath + @"\" + doc.Name;
                    // Only rows without file data are filled, and only when their queued copy
                    // exists.
                    if (doc.ImageFile.Length == 0 && File.Exists(queuedFile))
                    {
                        doc.ImageFile = File.ReadAllBytes(queuedFile);
                    }
                    // Each sequence is noted once, so its folder is deleted once after the save.
                    if (!sequences.Contains(doc.ScanSequence))
                    {
                        sequences.Add(doc.ScanSequence);
                    }
                }
                // Percent of rows gone through: row 3 of 8 gives 37.5, which rounds to 38.
                BWSave.ReportProgress((int)Math.Round(I * 100d / scans.Count), doc.Name);
            }

            // Csla's Save returns the saved list, which the completed handler puts in place of
            // mScans; if Save throws, the worker ends with that error before any queue folder is
            // deleted.
            e.Result = scans.Save();
            BWSave.ReportProgress(100, "");

            // uploaded: their copies leave the queue
            foreach (Guid sequence in sequences)
            {
                deleteFolderAndFiles(TempFolder + sequence.ToString());
            }
        }

        private void BWSave_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Raised on the window's thread, which started the worker, so the bar can be set
            // directly.
            PBUpload.Value = e.ProgressPercentage;
        }

        private void BWSave_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Undoes what SaveScans set: hides the bar, enables the form and lets the binding
            // source raise list changes again.
            PBUpload.Visible = false;
            Enabled = true;
            Doc_ScansBindingSource.RaiseListChangedEvents = true;

            // Error and Cancelled are checked first because reading e.Result after a failed or
            // cancelled run throws.
            if (e.Error != null)
            {
                Interaction.MsgBox("The upload to the Cloud did not complete." + "\r\n\r\n" + e.Error.Message, MsgBoxStyle.Critical, "Upload");
            }
            else if (e.Cancelled)
            {
                Interaction.MsgBox("The upload to the Cloud was cancelled, your files are kept in your queue.", MsgBoxStyle.Exclamation, "Upload");
            }
            else
            {
                // The saved list replaces mScans and is bound to the grid.
                mScans = (Doc_Scans)e.Result;
                Doc_ScansBindingSource.DataSource = mScans;
            }

            BindUI(true);
        }
    }
}
