/*
 * Drives the scan list window's lifecycle: it wires controls and background workers to their
 * handlers, runs startup in Load, runs shutdown in FormClosing, and runs a quick search when Enter
 * is pressed in txtQSearch. Load first checks a remote version file; on any mismatch it offers an
 * installer download and closes the form. Otherwise it copies bracketed key=value command-line
 * arguments into fields and text boxes, sets TempFolder and enables LoadTimer. Closing saves the
 * grid layout and mScanHeaders and empties the temporary Scan folder. It then handles dirty scans
 * by saving and waiting on BWSave, deleting TempFolder's subdirectories, or cancelling the close.
 * Most steps sit in try blocks whose catch only sets and clears the project error, so a failure
 * skips that step silently.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace IScanner
{
    public partial class frmScanList : global::System.Windows.Forms.Form
    {
        /// <summary>
        /// The setter unhooks the three handlers from the worker being replaced and hooks them onto
        /// the new one. Assigning null therefore detaches them, and reassigning never leaves a
        /// handler attached twice. Removal works even with freshly created delegates, because
        /// delegates compare equal when they share the same target and method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::System.ComponentModel.BackgroundWorker bwBrowser
        {
            get
            {
                return _bwBrowser;
            }
            // Synchronized locks this form instance for the whole setter, so two assignments
            // cannot interleave their unhook and hook steps.
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.ComponentModel.RunWorkerCompletedEventHandler value_RunWorkerCompleted = new global::System.ComponentModel.RunWorkerCompletedEventHandler(bwBrowser_RunWorkerCompleted);
                global::System.ComponentModel.ProgressChangedEventHandler value_ProgressChanged = new global::System.ComponentModel.ProgressChangedEventHandler(bwBrowser_ProgressChanged);
                global::System.ComponentModel.DoWorkEventHandler value_DoWork = new global::System.ComponentModel.DoWorkEventHandler(bwBrowser_DoWork);
                if (_bwBrowser != null)
                {
                    _bwBrowser.RunWorkerCompleted -= value_RunWorkerCompleted;
                    _bwBrowser.ProgressChanged -= value_ProgressChanged;
                    _bwBrowser.DoWork -= value_DoWork;
                }
                _bwBrowser = value;
                if (_bwBrowser != null)
                {
                    _bwBrowser.RunWorkerCompleted += value_RunWorkerCompleted;
                    _bwBrowser.ProgressChanged += value_ProgressChanged;
                    _bwBrowser.DoWork += value_DoWork;
                }
            }
        }

        /// <summary>
        /// The same swap pattern applies to a single Tick handler, so TimerBrowser_Tick runs only
        /// for the timer currently assigned here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::System.Windows.Forms.Timer TimerBrowser
        {
            get
            {
                return _TimerBrowser;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Tick = new EventHandler(TimerBrowser_Tick);
                if (_TimerBrowser != null)
                {
                    _TimerBrowser.Tick -= value_Tick;
                }
                _TimerBrowser = value;
                if (_TimerBrowser != null)
                {
                    _TimerBrowser.Tick += value_Tick;
                }
            }
        }

        /// <summary>
        /// BWSave is the worker that the closing routine polls through IsBusy after SaveScans, so
        /// its completion handler must finish for the form to close after a Yes answer.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::System.ComponentModel.BackgroundWorker BWSave
        {
            get
            {
                return _BWSave;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.ComponentModel.RunWorkerCompletedEventHandler value_RunWorkerCompleted = new global::System.ComponentModel.RunWorkerCompletedEventHandler(BWSave_RunWorkerCompleted);
                global::System.ComponentModel.ProgressChangedEventHandler value_ProgressChanged = new global::System.ComponentModel.ProgressChangedEventHandler(BWSave_ProgressChanged);
                global::System.ComponentModel.DoWorkEventHandler value_DoWork = new global::System.ComponentModel.DoWorkEventHandler(BWSave_DoWork);
                if (_BWSave != null)
                {
                    _BWSave.RunWorkerCompleted -= value_RunWorkerCompleted;
                    _BWSave.ProgressChanged -= value_ProgressChanged;
                    _BWSave.DoWork -= value_DoWork;
                }
                _BWSave = value;
                if (_BWSave != null)
                {
                    _BWSave.RunWorkerCompleted += value_RunWorkerCompleted;
                    _BWSave.ProgressChanged += value_ProgressChanged;
                    _BWSave.DoWork += value_DoWork;
                }
            }
        }

        /// <summary>
        /// Only DoWork and RunWorkerCompleted are wired for this worker; no ProgressChanged handler
        /// is attached, unlike bwBrowser and BWSave.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::System.ComponentModel.BackgroundWorker bwDownloadFile
        {
            get
            {
                return _bwDownloadFile;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.ComponentModel.RunWorkerCompletedEventHandler value_RunWorkerCompleted = new global::System.ComponentModel.RunWorkerCompletedEventHandler(bwDownloadFile_RunWorkerCompleted);
                global::System.ComponentModel.DoWorkEventHandler value_DoWork = new global::System.ComponentModel.DoWorkEventHandler(bwDownloadFile_DoWork);
                if (_bwDownloadFile != null)
                {
                    _bwDownloadFile.RunWorkerCompleted -= value_RunWorkerCompleted;
                    _bwDownloadFile.DoWork -= value_DoWork;
                }
                _bwDownloadFile = value;
                if (_bwDownloadFile != null)
                {
                    _bwDownloadFile.RunWorkerCompleted += value_RunWorkerCompleted;
                    _bwDownloadFile.DoWork += value_DoWork;
                }
            }
        }

        /// <summary>
        /// Plain control properties like this one only store the reference; no events are hooked or
        /// unhooked on assignment.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::Infragistics.Win.UltraWinEditors.UltraComboEditor cmbSGroups
        {
            get
            {
                return _cmbSGroups;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _cmbSGroups = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::Infragistics.Win.Misc.UltraButton txtAI
        {
            get
            {
                return _txtAI;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // txtAI and txtAI2 both route Click to UltraButton4_Click_1, so the two buttons
                // behave identically and a change to that handler affects both.
                EventHandler value_Click = new EventHandler(UltraButton4_Click_1);
                if (_txtAI != null)
                {
                    _txtAI.Click -= value_Click;
                }
                _txtAI = value;
                if (_txtAI != null)
                {
                    _txtAI.Click += value_Click;
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::Infragistics.Win.Misc.UltraLabel lblAccount
        {
            get
            {
                return _lblAccount;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _lblAccount = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::Infragistics.Win.Misc.UltraLabel LblDir
        {
            get
            {
                return _LblDir;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LblDir = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::Infragistics.Win.Misc.UltraButton UltraButton6
        {
            get
            {
                return _UltraButton6;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // Clicks on UltraButton6 go to UltraButton6_Click; swapping the button moves the
                // single subscription to the new instance.
                EventHandler value_Click = new EventHandler(UltraButton6_Click);
                if (_UltraButton6 != null)
                {
                    _UltraButton6.Click -= value_Click;
                }
                _UltraButton6 = value;
                if (_UltraButton6 != null)
                {
                    _UltraButton6.Click += value_Click;
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::System.Windows.Forms.OpenFileDialog OpenFileDialog1
        {
            get
            {
                return _OpenFileDialog1;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _OpenFileDialog1 = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::Infragistics.Win.Misc.UltraButton UltraButton7
        {
            get
            {
                return _UltraButton7;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // Clicks on UltraButton7 go to UltraButton7_Click through the same swap pattern.
                EventHandler value_Click = new EventHandler(UltraButton7_Click);
                if (_UltraButton7 != null)
                {
                    _UltraButton7.Click -= value_Click;
                }
                _UltraButton7 = value;
                if (_UltraButton7 != null)
                {
                    _UltraButton7.Click += value_Click;
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::Infragistics.Win.Misc.UltraLabel UltraLabel2
        {
            get
            {
                return _UltraLabel2;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _UltraLabel2 = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::Infragistics.Win.UltraWinEditors.UltraTextEditor txtDesc
        {
            get
            {
                return _txtDesc;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtDesc = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::Infragistics.Win.Misc.UltraButton btnPS1
        {
            get
            {
                return _btnPS1;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // btnPS1 and btnPS2 share btnPurchase_Click, so editing that handler changes both
                // buttons.
                EventHandler value_Click = new EventHandler(btnPurchase_Click);
                if (_btnPS1 != null)
                {
                    _btnPS1.Click -= value_Click;
                }
                _btnPS1 = value;
                if (_btnPS1 != null)
                {
                    _btnPS1.Click += value_Click;
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::Infragistics.Win.Misc.UltraButton btnHelp1
        {
            get
            {
                return _btnHelp1;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // btnHelp1 and btnHelp2 share btnHelp_Click, so editing that handler changes both
                // buttons.
                EventHandler value_Click = new EventHandler(btnHelp_Click);
                if (_btnHelp1 != null)
                {
                    _btnHelp1.Click -= value_Click;
                }
                _btnHelp1 = value;
                if (_btnHelp1 != null)
                {
                    _btnHelp1.Click += value_Click;
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::Infragistics.Win.Misc.UltraButton txtAI2
        {
            get
            {
                return _txtAI2;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = new EventHandler(UltraButton4_Click_1);
                if (_txtAI2 != null)
                {
                    _txtAI2.Click -= value_Click;
                }
                _txtAI2 = value;
                if (_txtAI2 != null)
                {
                    _txtAI2.Click += value_Click;
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::Infragistics.Win.Misc.UltraButton btnHelp2
        {
            get
            {
                return _btnHelp2;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = new EventHandler(btnHelp_Click);
                if (_btnHelp2 != null)
                {
                    _btnHelp2.Click -= value_Click;
                }
                _btnHelp2 = value;
                if (_btnHelp2 != null)
                {
                    _btnHelp2.Click += value_Click;
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::Infragistics.Win.Misc.UltraButton btnPS2
        {
            get
            {
                return _btnPS2;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = new EventHandler(btnPurchase_Click);
                if (_btnPS2 != null)
                {
                    _btnPS2.Click -= value_Click;
                }
                _btnPS2 = value;
                if (_btnPS2 != null)
                {
                    _btnPS2.Click += value_Click;
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::System.Windows.Forms.ImageList ImageList1
        {
            get
            {
                return _ImageList1;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ImageList1 = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::System.Windows.Forms.FolderBrowserDialog FolderBrowserDialog1
        {
            get
            {
                return _FolderBrowserDialog1;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _FolderBrowserDialog1 = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::Infragistics.Win.UltraWinToolTip.UltraToolTipManager UltraToolTipManager1
        {
            get
            {
                return _UltraToolTipManager1;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _UltraToolTipManager1 = value;
            }
        }

        /// <summary>
        /// TimerUpload's setter attaches no Tick handler, unlike TimerBrowser and Timer1, so
        /// assigning it wires nothing.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::System.Windows.Forms.Timer TimerUpload
        {
            get
            {
                return _TimerUpload;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _TimerUpload = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::Infragistics.Win.Misc.UltraButton btnClearQuick
        {
            get
            {
                return _btnClearQuick;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // btnClearQuick is wired to UltraButton5_Click; the handler name does not follow
                // the property name, so trace it by the handler name.
                EventHandler value_Click = new EventHandler(UltraButton5_Click);
                if (_btnClearQuick != null)
                {
                    _btnClearQuick.Click -= value_Click;
                }
                _btnClearQuick = value;
                if (_btnClearQuick != null)
                {
                    _btnClearQuick.Click += value_Click;
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::Infragistics.Win.Misc.UltraButton UltraButton4
        {
            get
            {
                return _UltraButton4;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // UltraButton4 uses UltraButton4_Click_2, not the UltraButton4_Click_1 handler
                // shared by txtAI and txtAI2.
                EventHandler value_Click = new EventHandler(UltraButton4_Click_2);
                if (_UltraButton4 != null)
                {
                    _UltraButton4.Click -= value_Click;
                }
                _UltraButton4 = value;
                if (_UltraButton4 != null)
                {
                    _UltraButton4.Click += value_Click;
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::Infragistics.Win.UltraWinProgressBar.UltraProgressBar PBUpload
        {
            get
            {
                return _PBUpload;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _PBUpload = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::System.Windows.Forms.Timer Timer1
        {
            get
            {
                return _Timer1;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // Timer1_Tick is hooked to whichever timer is assigned here and is unhooked from
                // the previous one.
                EventHandler value_Tick = new EventHandler(Timer1_Tick);
                if (_Timer1 != null)
                {
                    _Timer1.Tick -= value_Tick;
                }
                _Timer1 = value;
                if (_Timer1 != null)
                {
                    _Timer1.Tick += value_Tick;
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal virtual global::Infragistics.Win.UltraWinStatusBar.UltraStatusBar UltraStatusBar1
        {
            get
            {
                return _UltraStatusBar1;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _UltraStatusBar1 = value;
            }
        }

        /// <summary>
        /// Runs four independent stages when the window closes: save the grid layout and headers,
        /// clear the Scan temp folder, focus UltraButton1, then prompt about unsaved scans. Each
        /// stage has its own try, so a failure in one does not stop the next. Only the Cancel
        /// answer sets e.Cancel. The debugger steps over this method unless a breakpoint is placed
        /// inside it.
        /// </summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void Form1_FormClosing(object sender, global::System.Windows.Forms.FormClosingEventArgs e)
        {
            // index starts at zero and is used only by the subdirectory loop in the No branch, so
            // that loop walks every subdirectory from the first.
            int index = default;
            // The enumerator is declared outside the try blocks so the finally can dispose it; it
            // stays null if GetFiles throws, and the null check covers that case.
            global::System.Collections.Generic.IEnumerator<string> enumerator = default;
            string layoutFolder;
            global::Infragistics.Win.UltraWinGrid.UltraGridLayout ultraGridLayout;
            try
            {
                // The layout path starts from the per-user application data folder and is then
                // reshaped on the next line.
                layoutFolder = My.MyProject.Computer.FileSystem.SpecialDirectories.CurrentUserApplicationData;
                // The version segment is removed wherever it appears (start 1, count -1 means all
                // occurrences, binary compare), and every occurrence of the company name with its
                // dots stripped is removed. Then "\IScanner\" is appended, so the layout file does
                // not move when the version number changes.
                layoutFolder = Strings.Replace(layoutFolder, "\\" + My.MyProject.Application.Info.Version.ToString(), "", 1, -1, CompareMethod.Binary).Replace(My.MyProject.Application.Info.CompanyName.Replace(".", ""), "") + "\\IScanner\\";
                ultraGridLayout = new global::Infragistics.Win.UltraWinGrid.UltraGridLayout();
                // A clone is taken before saving, and CopyFrom writes it back afterwards. The grid
                // therefore keeps exactly the layout it had before Save ran.
                ultraGridLayout = UltraGrid1.DisplayLayout.Clone();
                UltraGrid1.DisplayLayout.Save(layoutFolder + "\\ScanLayout.xml");
                UltraGrid1.DisplayLayout.CopyFrom(ultraGridLayout);
                // Pending edits on mScanHeaders are committed first, then it is stamped with the
                // principal's Sys2kNumber before Save. This order makes the saved record carry
                // both the edits and the number.
                mScanHeaders.ApplyEdit();
                mScanHeaders.Sys2kNum = Principal.Sys2kNumber;
                mScanHeaders.Save();
            }
            catch (global::System.Exception ex)
            {
                // Setting and clearing the project error swallows the exception. A failed layout
                // or header save does not stop the temp cleanup or the unsaved-changes prompt.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
            string scanFolder;
            string file;
            MsgBoxResult msgBoxResult;
            global::System.IO.DirectoryInfo[] directories;
            string[] array;
            global::System.IO.DirectoryInfo directoryInfo;
            try
            {
                // The Scan folder under the user's temp directory is emptied of files on every
                // close, whether or not the scans are dirty.
                scanFolder = My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + "\\Scan\\";
                try
                {
                    // The search is recursive with the pattern *.*, so files in nested subfolders
                    // are deleted too. Directories themselves remain. If the folder does not
                    // exist, GetFiles throws and the outer catch skips the cleanup.
                    var files = My.MyProject.Computer.FileSystem.GetFiles(scanFolder, global::Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories, new[] { "*.*" });
                    enumerator = files.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        file = enumerator.Current;

                        // Each delete has its own try, so a locked or read-only file is skipped
                        // and the remaining files are still deleted.
                        try
                        {
                            FileSystem.Kill(file);
                        }
                        catch (global::System.Exception ex)
                        {
                            ProjectData.SetProjectError(ex);
                            ProjectData.ClearProjectError();
                        }
                    }
                }
                finally
                {
                    // The enumerator is disposed whether or not the loop finishes.
                    if (enumerator != null)
                    {
                        enumerator.Dispose();
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
            UltraButton1.Focus();
            try
            {
                // The prompt appears only when mScans reports unsaved changes; otherwise the form
                // closes without asking and TempFolder is left as it is.
                if (mScans.IsDirty)
                {
                    // YesNoCancel gives three outcomes. Closing the box with Escape returns
                    // Cancel, which keeps the form open.
                    msgBoxResult = Interaction.MsgBox("Do you want to save changes you have made to the screen?", MsgBoxStyle.YesNoCancel, "Save Changes");
                    if (msgBoxResult == MsgBoxResult.Yes)
                    {
                        // SaveScans returns while BWSave may still be running. The loop pumps
                        // messages until the worker finishes, so the worker's progress and
                        // completion events can be delivered and the form does not close before
                        // the save completes.
                        SaveScans();
                        while (BWSave.IsBusy)
                        {
                            global::System.Windows.Forms.Application.DoEvents();
                        }
                    }
                    else if (msgBoxResult == MsgBoxResult.No)
                    {
                        // On No, the unsaved work is discarded by deleting every subdirectory of
                        // TempFolder, the Temp\ScannerUploads\ path set in Load. The loop visits
                        // subdirectories only, so files sitting directly in TempFolder are not
                        // passed to deleteFolderAndFiles.
                        if (global::System.IO.Directory.Exists(TempFolder))
                        {
                            directoryInfo = new global::System.IO.DirectoryInfo(TempFolder);
                            array = new[] { TempFolder };
                            directories = directoryInfo.GetDirectories();
                            // The loop runs from index 0 to directories.Length - 1 under checked
                            // arithmetic; if TempFolder has no subdirectories, it does nothing.
                            for (; index < directories.Length; index = checked(index + 1))
                            {
                                deleteFolderAndFiles(directories[index].FullName);
                            }
                        }
                    }
                    else if (msgBoxResult == MsgBoxResult.Cancel)
                    {
                        // Only Cancel sets e.Cancel; Yes and No both let the form close.
                        e.Cancel = true;
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                // A failure during the prompt or cleanup is swallowed without setting e.Cancel, so
                // the form still closes.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Pressing Enter runs QSearch only while txtQSearch has focus; Enter in any other control
        /// is ignored here.
        /// </summary>
        private void frmScanList_KeyUp(object sender, global::System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && txtQSearch.Focused)
            {
                QSearch();
            }
        }

        /// <summary>
        /// Startup runs in three phases: a version check that can close the form and stop here,
        /// copying of command-line values into fields and text boxes, and setup of TempFolder and
        /// LoadTimer. Only the version check is wrapped in try.
        /// </summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void Form1_Load(object sender, global::System.EventArgs e)
        {
            // The font size of 11 is in pixels rather than points because of GraphicsUnit.Pixel,
            // so the text size stays fixed regardless of the screen's DPI setting.
            Font = new global::System.Drawing.Font("Microsoft Sans Serif", 11f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel, 0);
            try
            {
                try
                {
                    // The version file is downloaded without showing UI, with a 5000 ms connection
                    // timeout and overwrite on. A failed download is swallowed, and the check
                    // below then reads whatever file already exists at that path, or is skipped if
                    // there is none.
                    My.MyProject.Computer.Network.DownloadFile("http://updates.example/FileManagement/Version.txt", My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + "\\WebVersion.txt", "", "", false, 5000, true);
                }
                catch (global::System.Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    ProjectData.ClearProjectError();
                }
                if (global::System.IO.File.Exists(My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + "\\WebVersion.txt"))
                {
                    string webVersion = My.MyProject.Computer.FileSystem.ReadAllText(My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + "\\WebVersion.txt");
                    string runningVersion = global::System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    if (Operators.CompareString(webVersion, runningVersion, false) != 0)
                    {
                        if (Interaction.MsgBox("There is a new version of the Cloud Scan." + global::System.Environment.NewLine + "You must complete the update before continuing usage of the software." + global::System.Environment.NewLine + global::System.Environment.NewLine + "Would you like to do the update now?", MsgBoxStyle.YesNo, "New Version Update") == MsgBoxResult.Yes)
                        {
                            try
                            {
                                // Any earlier installer in temp is deleted first; if it is missing
                                // or locked, the error is ignored and the download below
                                // overwrites it.
                                FileSystem.Kill(My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + "\\Cloud Scan Setup.exe");
                            }
                            catch (global::System.Exception ex)
                            {
                                ProjectData.SetProjectError(ex);
                                ProjectData.ClearProjectError();
                            }
                            // showUI is true, so the user sees download progress. The installer is
                            // then launched as a separate process.
                            My.MyProject.Computer.Network.DownloadFile("http://updates.example/FileManagement/Cloud Scan Setup.exe", My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + "\\Cloud Scan Setup.exe", "", "", true, 5000, true);
                            global::System.Diagnostics.Process.Start(My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + "\\Cloud Scan Setup.exe");
                        }
                        // The form closes and Load returns whatever the user answered, so with a
                        // version mismatch the command-line handling and LoadTimer below never
                        // run.
                        Close();
                        return;
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                // An exception anywhere in the update check lets startup continue as if the
                // versions matched.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
            // Without arguments, the fields and text boxes below are left untouched.
            if (My.MyProject.Application.CommandLineArgs.Count > 0)
            {
                string arguments = "";
                int index = 0;
                checked
                {
                    while (index < My.MyProject.Application.CommandLineArgs.Count)
                    {
                        // All arguments are joined with a trailing space each. For example, the
                        // arguments [StockNumber=123] and [Action=View] become "[StockNumber=123]
                        // [Action=View] ", which QueryString then reads by key.
                        arguments = arguments + My.MyProject.Application.CommandLineArgs[index] + " ";
                        index++;
                    }
                    // InStr returns the 1-based position of the text, or 0 when it is absent, and
                    // CompareMethod.Text makes the match case-insensitive. Each key is therefore
                    // extracted only when its "[Key=" marker is present.
                    if (Strings.InStr(arguments, "[StockNumber=", CompareMethod.Text) > 0)
                    {
                        SN = Infinity.Common.StringFunctions.QueryString("StockNumber", arguments);
                    }
                    if (Strings.InStr(arguments, "[ARInvoiceNumber=", CompareMethod.Text) > 0)
                    {
                        ARInvoiceNumber = Infinity.Common.StringFunctions.QueryString("ARInvoiceNumber", arguments);
                    }
                    // The RENumber key fills ReceiverNumber, PartsInvoice fills PartsInvoiceNumber
                    // and ServiceInvoice fills ServiceInvoice, so the argument keys do not always
                    // match the field names.
                    if (Strings.InStr(arguments, "[RENumber=", CompareMethod.Text) > 0)
                    {
                        ReceiverNumber = Infinity.Common.StringFunctions.QueryString("RENumber", arguments);
                    }
                    if (Strings.InStr(arguments, "[PONumber=", CompareMethod.Text) > 0)
                    {
                        PONumber = Infinity.Common.StringFunctions.QueryString("PONumber", arguments);
                    }
                    if (Strings.InStr(arguments, "[ServiceInvoice=", CompareMethod.Text) > 0)
                    {
                        ServiceInvoice = Infinity.Common.StringFunctions.QueryString("ServiceInvoice", arguments);
                    }
                    if (Strings.InStr(arguments, "[PartsInvoice=", CompareMethod.Text) > 0)
                    {
                        PartsInvoiceNumber = Infinity.Common.StringFunctions.QueryString("PartsInvoice", arguments);
                    }
                    if (Strings.InStr(arguments, "[AcctRefNumber=", CompareMethod.Text) > 0)
                    {
                        AcctRefNumber = Infinity.Common.StringFunctions.QueryString("AcctRefNumber", arguments);
                    }
                    if (Strings.InStr(arguments, "[DealNumber=", CompareMethod.Text) > 0)
                    {
                        DealNumber = Infinity.Common.StringFunctions.QueryString("DealNumber", arguments);
                    }
                    if (Strings.InStr(arguments, "[PartNumber=", CompareMethod.Text) > 0)
                    {
                        PartNumber = Infinity.Common.StringFunctions.QueryString("PartNumber", arguments);
                    }
                    if (Strings.InStr(arguments, "[RentalNumber=", CompareMethod.Text) > 0)
                    {
                        RentalNumber = Infinity.Common.StringFunctions.QueryString("RentalNumber", arguments);
                    }
                    if (Strings.InStr(arguments, "[EntityRef=", CompareMethod.Text) > 0)
                    {
                        EntityRef = Infinity.Common.StringFunctions.QueryString("EntityRef", arguments);
                    }
                    if (Strings.InStr(arguments, "[EntityNumber=", CompareMethod.Text) > 0)
                    {
                        EntityNumber = Infinity.Common.StringFunctions.QueryString("EntityNumber", arguments);
                    }
                    if (Strings.InStr(arguments, "[Action=", CompareMethod.Text) > 0)
                    {
                        // Action is read into a field but is not copied into any text box below.
                        Action = Infinity.Common.StringFunctions.QueryString("Action", arguments);
                    }
                    // Every box is assigned even when its key was absent; in that case it shows
                    // whatever the matching field already held.
                    txtStockNumber.Text = SN;
                    txtServiceNumber.Text = ServiceInvoice;
                    txtPONumber.Text = PONumber;
                    txtPartNumber.Text = PartNumber;
                    txtRentalNumber.Text = RentalNumber;
                    txtEntityRef.Text = EntityRef;
                    txtDealNumber.Text = DealNumber;
                    txtPartsInvNumber.Text = PartsInvoiceNumber;
                    txtRENumber.Text = ReceiverNumber;
                    txtARInvNumber.Text = ARInvoiceNumber;
                    txtAcctRefNumber.Text = AcctRefNumber;
                    txtEntityNumber.Text = EntityNumber;
                }
            }
            // TempFolder is set on every successful load, because the No branch of the closing
            // routine deletes its subdirectories.
            TempFolder = My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + "\\ScannerUploads\\";
            // LoadTimer is enabled last. Its Tick is raised through the message loop, so it cannot
            // fire until Load has returned with all the fields above set.
            LoadTimer.Enabled = true;
        }
    }
}
