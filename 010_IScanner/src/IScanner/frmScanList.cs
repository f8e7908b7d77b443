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
        [STAThread]
        private void AddFiles(string[] myFiles, bool SkipCopyAlreadyThere = false)
        {
            mySequenceNumber = Guid.NewGuid();
            lblProgessHeader.Text = "Preparing File(s) for Upload";
            mySequenceNumberS = mySequenceNumberS + mySequenceNumber.ToString() + ";";
            My.MyProject.Computer.FileSystem.CreateDirectory(TempFolder + mySequenceNumber.ToString());

            int myHeight;
            int myWidth;

            myHeight = (int)Math.Round((Height / 2d) - (UltraPanel1.Height / 2d));
            myWidth = (int)Math.Round((Width / 2d) - (UltraPanel1.Width / 2d));
            UltraPanel1.Location = new System.Drawing.Point(myWidth, myHeight);

            string[] files;
            files = myFiles;
            int J = 0;
            FileInfo f;
            int oldValue, oldMaximum;

            if (Information.IsNothing(mScans))
            {
                mScans = Doc_Scans.NewDoc_Scans();
            }

            Doc_Scans myScan = Doc_Scans.NewDoc_Scans();
            Doc_ScansBindingSource.DataSource = myScan;

            UltraProgressBar1.Maximum = files.Length;
            UltraProgressBar1.Value = 0;

            frmSetValue frmSetValue = new frmSetValue();
            frmSetValue.DefaultGroup = DefaultGroup;
            frmSetValue.myGroups = myGroups;
            frmSetValue.mScanHeaders = mScanHeaders;
            frmSetValue.ShowDialog((IWin32Window)this);

            if (!frmSetValue.OKClicked)
            {
                UltraPanel1.Visible = false;
                return;
            }

            UltraPanel1.Visible = true;

            for (J = 0; J <= files.Length - 1; J++)
            {
                f = new FileInfo(files[J]);
                if (f.Attributes == FileAttributes.Directory | f.Attributes == (FileAttributes.Directory | FileAttributes.Archive))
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
                    My.MyProject.Application.DoEvents();

                    mScans.AddNew();
                    mScans[mScans.Count - 1].ImagePath = files[J];
                    mScans[mScans.Count - 1].ScannedDate = DateAndTime.Now;
                    mScans[mScans.Count - 1].FileDate = f.CreationTime;
                    mScans[mScans.Count - 1].Name = f.Name;
                    mScans[mScans.Count - 1].ImageFileType = f.Extension;
                    mScans[mScans.Count - 1].ImageFileSize = (int)Math.Round((f.Length / 1000d));
                    mScans[mScans.Count - 1].Sys2kNum = Principal.Sys2kNumber;

                    mScans[mScans.Count - 1].EntityNumber = frmSetValue.txtEntityNumber.Text;
                    mScans[mScans.Count - 1].GLReferenceNumber = frmSetValue.txtAcctRefNumber.Text;
                    mScans[mScans.Count - 1].ARInvoice = frmSetValue.txtARInvNumber.Text;
                    mScans[mScans.Count - 1].DealNumber = frmSetValue.txtDealNumber.Text;
                    mScans[mScans.Count - 1].EntityReference = frmSetValue.txtEntityRef.Text;
                    mScans[mScans.Count - 1].PartNumber = frmSetValue.txtPartNumber.Text;
                    mScans[mScans.Count - 1].PartsInvoice = frmSetValue.txtPartsInvNumber.Text;
                    mScans[mScans.Count - 1].ServiceInvoice = frmSetValue.txtPONumber.Text;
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
                        byte[] bytes = File.ReadAllBytes(files[J]);
                        var myStream = new MemoryStream(bytes);
                        myImage = Image.FromStream(myStream);
                        var aspect = (double)myImage.Width / myImage.Height;
                        if (myImage != null)
                        {
                            myBitmap = myImage.GetThumbnailImage(75, (int)Math.Round(75 / aspect), null, IntPtr.Zero);
                        }
                        var myConverter = new System.Drawing.ImageConverter();
                        mScans[mScans.Count - 1].ImageFileThumb = (byte[])myConverter.ConvertTo(myBitmap, typeof(byte[]));
                    }
                    catch (Exception ex)
                    {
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
                    string[] dirArray = Strings.Split(f.DirectoryName, "\\");

                    int K = 1;
                    string RootPath = TempFolder + mySequenceNumber.ToString();

                    for (K = 1; K <= dirArray.Length - 1; K++)
                    {
                        My.MyProject.Computer.FileSystem.CreateDirectory(RootPath + @"\" + dirArray[K]);
                        RootPath = RootPath + @"\" + dirArray[K];
                    }
                    My.MyProject.Computer.FileSystem.CopyFile(files[J], RootPath + @"\" + mScans[mScans.Count - 1].Name);
                    mScans[mScans.Count - 1].ImagePath = RootPath.Replace(TempFolder + mySequenceNumber.ToString(), "");
                    mMemoryUsed = (int)Math.Round(mMemoryUsed + (f.Length / 1000d));
                }
            }

            if (frmSetValue.Save)
            {
                SaveScans();
            }

            Doc_ScansBindingSource.DataSource = mScans;
            UltraPanel1.Visible = false;
        }

        private void ImportFolder(FileInfo fileinfo, frmSetValue frm, bool SkipCopyAlreadyThere = false)
        {
            var di = new DirectoryInfo(fileinfo.FullName);
            FileInfo[] rgFiles = di.GetFiles();
            ImportFileInFolder(fileinfo, frm, SkipCopyAlreadyThere);
        }
    }
}
