/*
 * Handles capturing scanned documents and finding them again on the list form. Scan gets an image
 * from a network scanner over TCP in a terminal server session, or from the local
 * IScannerTwain.exe helper otherwise. The user then describes the file in frmSetValue, and a
 * record holding the file bytes and a thumbnail is appended to mScans. The file is copied into its
 * own folder under TempFolder and saved at once if the dialog asked for it. The quick and advanced
 * searches build a filter string, reload mScans for the account, user and GroupList, and rebind
 * the grid, while the panel toggles swap the two search panels and resize the grid to fit.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System.IO;
using System.Drawing;
using Mvolo.ShellIcons;

namespace IScanner
{

	
	public partial class frmScanList : System.Windows.Forms.Form
	{

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.NoOptimization)]
		private void Scan()
		{
			
			// A new temp file name serves only to get a unique path: spaces become ~ and .tmp
			// becomes .jpg, so C:\Temp Dir\tmp1A.tmp gives C:\Temp~Dir\tmp1A.jpg. This keeps the
			// path a single argument on the helper's command line, and the empty temp file is then
			// deleted. Later steps turn ~ back into spaces to reach the real file.
			string FullPath = My.MyProject.Computer.FileSystem.GetTempFileName();
			
			FileInfo f = new FileInfo(FullPath);
			
			string ClientPath = (f.Directory.ToString() + "\\" + f.Name).Replace(" ", "~").Replace(".tmp", ".jpg");
			
			FileSystem.Kill(FullPath);
			// In a terminal server session the image comes over TCP from a scanner service at the
			// client's address; otherwise the local helper is run and waited on.
			if (System.Windows.Forms.SystemInformation.TerminalServerSession)
			{

				  
				LoadIPScannerAddress();

				string IPAddress;

				string Port;

				string TempFile;

				string FileExtension;

				
				// Without a configured address, the client IP of the current session and port
				// 13001 are used.
				if (mIPAddress.Length == 0)
				{
					
					Cassia.ITerminalServicesManager myTS = new Cassia.TerminalServicesManager();
					
					Cassia.ITerminalServicesSession ts = myTS.CurrentSession;
					
					mIPAddress = ts.ClientIPAddress.ToString();
					
					mPort = "13001";
				}
				
				IPAddress = "";
				
				Port = "";
				
				IPAddress = mIPAddress;
				
				Port = mPort;
				
				// An empty address or a non-numeric port stops the scan with a message before any
				// connection is tried.
				if (IPAddress.Length == 0 || !Information.IsNumeric(Port))
				{
					
					Interaction.MsgBox("This workstation is not setup for scanning a drivers license.\r\n\r\nYou must setup the scanner through Edit->Add/Modify DL Scanner Setup, on the main menu of CRM.", MsgBoxStyle.Critical, "DL Setup");
					
					return;
				}
				
				FileExtension = string.Empty;
				
				TempFile = My.MyProject.Computer.FileSystem.GetTempFileName();
				try
				{
					
					System.Net.Sockets.NetworkStream ns;
					
					System.Net.Sockets.TcpClient tcp = new System.Net.Sockets.TcpClient();
					
					tcp.Connect(IPAddress, Conversions.ToInteger(Port));
					
					ns = tcp.GetStream();
					
					string myWriteBuffer = My.MyProject.Computer.FileSystem.GetTempFileName();
					
					string tempFileContents = "";
					if (ns.CanWrite & ns.CanRead)
					{
						
						// The request is the ASCII text Back. The reply is read in chunks of at
						// most 10 bytes into a temp file until Read returns 0, meaning the other
						// side closed the stream.
						byte[] sendBytes = System.Text.Encoding.ASCII.GetBytes("Back");
						
						ns.Write(sendBytes, 0, sendBytes.Length);
						if (ns.CanRead)
						{
							
							byte[] bytes = new byte[tcp.ReceiveBufferSize + 1];
							
							System.IO.FileStream fs = System.IO.File.OpenWrite(myWriteBuffer);
							int i;
							do
							{
								
								i = ns.Read(bytes, 0, 10);
								
								fs.Write(bytes, 0, i);
								
							} while (i > 0);
							
							fs.Close();


							FileExtension = "";
							
							tempFileContents = My.MyProject.Computer.FileSystem.ReadAllText(myWriteBuffer);

							// The file type is guessed from the reply. More than 18 characters
							// with JFIF among the first 18 means JPEG, more than 18 without it
							// means PDF, and 18 or fewer means JPEG.
							if (tempFileContents.Length > 18)
							{
								if (tempFileContents.Substring(0, 18).Contains("JFIF"))
								{
									FileExtension = ".jpg";

								}
								else
								{
									FileExtension = ".pdf";

								}
							}
							else
							{
								FileExtension = ".jpg";
							}

							// A reply of exactly Error ends the scan without putting any file at
							// the client path.
							if (Operators.CompareString(tempFileContents, "Error", false) == 0)
							{
								return;
							}

							// The reply file moves to the client path with spaces restored, ending
							// in .pdf instead of .jpg for a PDF reply.
							if (Operators.CompareString(FileExtension, ".pdf", false) == 0)
							{
								System.IO.File.Move(myWriteBuffer, ClientPath.Replace("~", " ").Replace(".jpg", ".pdf"));
							}
							else
							{
								System.IO.File.Move(myWriteBuffer, ClientPath.Replace("~", " "));
							}
						}
						else
						{
							System.Console.WriteLine("Sorry.  You cannot read from this NetworkStream.");
						}
					}

				}
				catch (Exception ex)
				{
					
					Exception x = ex;
					
					// Any socket or file error is reported as a missing scanner and ends the scan.
					Interaction.MsgBox("The Network Scanner could not be found. \r\n\r\n" + x.Message.ToString(), MsgBoxStyle.Critical, "No Scanner Found");
					
					return;
				}
			}
			else
			{
					// The third argument true makes Shell wait for the helper to exit, and -1
					// means no timeout, so the file checks below see its output.
					Interaction.Shell(My.MyProject.Application.Info.DirectoryPath + "\\IScannerTwain.exe " + ClientPath, AppWinStyle.NormalFocus, true, -1);
			}
			string FileName = "";
			// Either source may have produced the .jpg or a .pdf at the same path; the .pdf wins
			// when both exist.
			if (System.IO.File.Exists(ClientPath.Replace(".jpg", ".pdf").Replace("~", " ")) || System.IO.File.Exists(ClientPath.Replace("~", " ")))
			{
				
				string lPath = ClientPath.Replace("~", " ");
				if (System.IO.File.Exists(lPath.Replace(".jpg", ".pdf")))
				{
					lPath = lPath.Replace(".jpg", ".pdf");
				}
				FileInfo lFile = new FileInfo(lPath);
				FileName = lFile.Name;

			}


			// OK, have the image that was scanned, so User needs to set the Name, and
			// select additional vales to support finding this image later.
			if (System.IO.File.Exists(ClientPath.Replace(".jpg", ".pdf").Replace("~", " ")) || System.IO.File.Exists(ClientPath.Replace("~", " ")))
			{
				// The dialog is filled in advance from the form's current reference values, groups
				// and captions, and shows the image at its real path.
				frmSetValue xfrmSetValue = new frmSetValue();
				xfrmSetValue.txtStockNumber.Text = SN;
				xfrmSetValue.txtServiceNumber.Text = ServiceInvoice;
				xfrmSetValue.txtPONumber.Text = PONumber;
				xfrmSetValue.txtPartNumber.Text = PartNumber;
				xfrmSetValue.txtRentalNumber.Text = RentalNumber;
				xfrmSetValue.txtEntityRef.Text = EntityRef;
				xfrmSetValue.txtDealNumber.Text = DealNumber;
				xfrmSetValue.txtPartsInvNumber.Text = PartsInvoiceNumber;
				xfrmSetValue.txtRENumber.Text = ReceiverNumber;
				xfrmSetValue.txtARInvNumber.Text = ARInvoiceNumber;
				xfrmSetValue.txtAcctRefNumber.Text = AcctRefNumber;
				xfrmSetValue.txtEntityNumber.Text = EntityNumber;
				xfrmSetValue.DefaultGroup = DefaultGroup;
				xfrmSetValue.isForScan = true;
				xfrmSetValue.myGroups = myGroups;
				xfrmSetValue.mScanHeaders = mScanHeaders;
				xfrmSetValue.txtFileName.Text = FileName;
				xfrmSetValue.ImagePath = ClientPath.Replace("~", " ");
				xfrmSetValue.ShowDialog();
				// Rescan throws this result away and starts over through a recursive call. Cancel
				// or a blank name leaves the scanned file in place and adds nothing.
				if (xfrmSetValue.Rescan)
				{
					Scan();
					return;
				}
				if (!xfrmSetValue.OKClicked)
				{
					return;
				}
				string DefaultName = xfrmSetValue.txtFileName.Text;
				if (DefaultName.Length == 0)
				{
					return;
				}
				// .jpg is appended to the typed name and switched to .pdf for a PDF scan, so
				// Invoice becomes Invoice.pdf.
				DefaultName = DefaultName + ".jpg";
				ClientPath = ClientPath.Replace("~", " ");
				if (System.IO.File.Exists(ClientPath.Replace(".jpg", ".pdf")))
				{
					ClientPath = ClientPath.Replace(".jpg", ".pdf");
					DefaultName = DefaultName.Replace(".jpg", ".pdf");
				}
				if (System.IO.File.Exists(ClientPath))
				{
					// add to Scans collection
					FileInfo xFI = new FileInfo(ClientPath);
					// Each kept scan gets a new GUID, which is appended with a trailing semicolon
					// to mySequenceNumberS, and its own folder named TempFolder plus the GUID.
					// LoadScreen later treats these subfolders as the upload queue.
					mySequenceNumber = System.Guid.NewGuid();
					mySequenceNumberS = mySequenceNumberS + mySequenceNumber.ToString() + ";";
					My.MyProject.Computer.FileSystem.CreateDirectory(TempFolder + mySequenceNumber.ToString());
					// save to control file
					mScans.AddNew();
					// The new record is always the last item. The SecurityGroup set from the first
					// group is replaced further down by the dialog's choice.
					mScans[mScans.Count - 1].ImagePath = ClientPath;
					mScans[mScans.Count - 1].ScannedDate = DateAndTime.Now;
					mScans[mScans.Count - 1].FileDate = xFI.CreationTime;
					mScans[mScans.Count - 1].Name = DefaultName;
					mScans[mScans.Count - 1].ImageFileType = xFI.Extension;
					// The size is kept in thousands of bytes, rounded, so 153600 bytes gives 154.
					mScans[mScans.Count - 1].ImageFileSize = (int)System.Math.Round(xFI.Length / 1000d);
					mScans[mScans.Count - 1].Sys2kNum = Principal.Sys2kNumber;
					mScans[mScans.Count - 1].SecurityGroup = myGroups[0].GroupName;
					mScans[mScans.Count - 1].ScanSequence = mySequenceNumber;
					mScans[mScans.Count - 1].EntityNumber = xfrmSetValue.txtEntityNumber.Text;
					mScans[mScans.Count - 1].GLReferenceNumber = xfrmSetValue.txtAcctRefNumber.Text;
					mScans[mScans.Count - 1].ARInvoice = xfrmSetValue.txtARInvNumber.Text;
					mScans[mScans.Count - 1].DealNumber = xfrmSetValue.txtDealNumber.Text;
					mScans[mScans.Count - 1].EntityReference = xfrmSetValue.txtEntityRef.Text;
					mScans[mScans.Count - 1].PartNumber = xfrmSetValue.txtPartNumber.Text;
					mScans[mScans.Count - 1].PartsInvoice = xfrmSetValue.txtPartsInvNumber.Text;
					mScans[mScans.Count - 1].PONumber = xfrmSetValue.txtPONumber.Text;
					mScans[mScans.Count - 1].RentalInvoice = xfrmSetValue.txtRentalNumber.Text;
					mScans[mScans.Count - 1].RENumber = xfrmSetValue.txtRENumber.Text;
					mScans[mScans.Count - 1].ServiceInvoice = xfrmSetValue.txtServiceNumber.Text;
					mScans[mScans.Count - 1].StockNumber = xfrmSetValue.txtStockNumber.Text;
					mScans[mScans.Count - 1].PreDef1 = xfrmSetValue.txtPreDef1.Text;
					mScans[mScans.Count - 1].PreDef2 = xfrmSetValue.txtPreDef2.Text;
					mScans[mScans.Count - 1].PreDef3 = xfrmSetValue.txtPreDef3.Text;
					mScans[mScans.Count - 1].PreDef4 = xfrmSetValue.txtPreDef4.Text;
					mScans[mScans.Count - 1].PreDef5 = xfrmSetValue.txtPreDef5.Text;
					mScans[mScans.Count - 1].PreDef6 = xfrmSetValue.txtPreDef6.Text;
					mScans[mScans.Count - 1].PreDef7 = xfrmSetValue.txtPreDef7.Text;
					mScans[mScans.Count - 1].PreDef8 = xfrmSetValue.txtPreDef8.Text;
					mScans[mScans.Count - 1].PreDef9 = xfrmSetValue.txtPreDef9.Text;
					mScans[mScans.Count - 1].PreDef10 = xfrmSetValue.txtPreDef10.Text;
					mScans[mScans.Count - 1].SecurityGroup = xfrmSetValue.cmbSGroups.Text;
					mScans[mScans.Count - 1].Description = xfrmSetValue.txtDescription.Text;
					// create a thumbnail image to be stored
					try
					{
						System.Drawing.Image ScanImage = null;
						System.Drawing.Image ThumbnailImage = null;

						// The thumbnail is 75 pixels wide and keeps the image's proportions: a
						// 1700 by 2200 scan has a ratio of about 0.773, which gives a height of
						// round(97.06) = 97. It is stored as bytes through ImageConverter.
						byte[] wB = System.IO.File.ReadAllBytes(xFI.FullName);
						System.IO.MemoryStream ms = new System.IO.MemoryStream(wB);
						ScanImage = System.Drawing.Image.FromStream(ms);
						double ratio = (double)ScanImage.Width / (double)ScanImage.Height;

						if (ScanImage != null)
						{
							ThumbnailImage = ScanImage.GetThumbnailImage(75, (int)System.Math.Round(75d / ratio), null, new System.IntPtr());
						}
						System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();
						mScans[mScans.Count - 1].ImageFileThumb = (byte[])converter.ConvertTo(ThumbnailImage, typeof(byte[]));
					}
					catch (Exception	 ex)
					{
						// When the file cannot be read as an image, as with a PDF, the shell icon
						// for the file becomes its thumbnail instead; a failure there is ignored.
						try
						{
							Bitmap img;
							System.Drawing.ImageConverter converter;
							var iconContainer = ShellIcons.GetIconForFile(xFI.FullName, false, true);
							img = iconContainer.Icon.ToBitmap();

							// convert the image into a byte array.
							converter = new System.Drawing.ImageConverter();
							mScans[mScans.Count - 1].ImageFileThumb = (byte[])converter.ConvertTo(img, typeof(byte[]));

						}
						catch (Exception	 exx)
						{
						}
					}
					mScans[mScans.Count - 1].ImageFileSize = mScans[mScans.Count - 1].ImageFileSize + mScans[mScans.Count - 1].ImageFileThumb.Length;
					byte[] B = System.IO.File.ReadAllBytes(xFI.FullName);
					mScans[mScans.Count - 1].ImageFile = B;
					// mMemoryUsed grows by the same rounded thousands figure as the file's size.
					mMemoryUsed = (int)System.Math.Round(mMemoryUsed + xFI.Length / 1000d);
					string newPath = TempFolder + mySequenceNumber.ToString();
					My.MyProject.Computer.FileSystem.CopyFile(xFI.FullName, newPath + "\\" + mScans[mScans.Count - 1].Name);
					// this preserves it, in case user does not "Save"
					mScans[mScans.Count - 1].ImagePath = newPath.Replace(TempFolder + mySequenceNumber.ToString(), "");
					// only saving the path after \temp\guid\
					FileSystem.Kill(ClientPath);
					// Save in the dialog uploads right away through SaveScans; otherwise the
					// record waits in mScans, with its copy in the GUID folder.
					if (xfrmSetValue.Save)
					{
						SaveScans();
					}
				}
			}
		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			// Empties every advanced search box, so the next Search adds no text conditions.
			txtPreDef1.Text = "";
			txtPreDef2.Text = "";
			txtPreDef3.Text = "";
			txtPreDef4.Text = "";
			txtPreDef5.Text = "";
			txtPreDef6.Text = "";
			txtPreDef7.Text = "";
			txtPreDef8.Text = "";
			txtPreDef9.Text = "";
			txtPreDef10.Text = "";
			txtDesc.Text = "";
			txtAcctRefNumber.Text = "";
			txtARInvNumber.Text = "";
			txtDealNumber.Text = "";
			txtEntityNumber.Text = "";
			txtEntityRef.Text = "";
			txtName.Text = "";
			txtPartNumber.Text = "";
			txtPartsInvNumber.Text = "";
			txtPONumber.Text = "";
			txtRentalNumber.Text = "";
			txtRENumber.Text = "";
			txtServiceNumber.Text = "";
			txtStockNumber.Text = "";
		}

		private string CreateSearchStringForQuickSearch()
		{
			// Returns a single condition such as StockNumber like '%12''3%' for the input 12'3,
			// with the combo value used directly as the column name. It returns an empty string
			// unless a field is chosen and text is typed.
			string strSearch = "";
			if (Operators.ConditionalCompareObjectNotEqual(UltraComboEditor1.Value, "", false) && txtQSearch.Text.Length > 0)
			{
				strSearch = Conversions.ToString(Operators.AddObject(strSearch, Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(UltraComboEditor1.Value, " like '%"), txtQSearch.Text.Replace("'", "''")), "%'")));
			}
			return strSearch;
		}

		// Quick search: the documents of the account and the user's groups whose field chosen in UltraComboEditor1
		// holds the text of txtQSearch (all of them when the text is empty).
		private void QSearch()
		{
			// The user key is the account and user name joined by a hyphen, and GroupList limits
			// results to the user's groups. BindUI then redraws the grid from the new mScans.
			mScans = Doc_Scans.GetDoc_Scans(CreateSearchStringForQuickSearch(), Principal.Sys2kNumber + "-" + Principal.mUsername, Principal.Sys2kNumber, GroupList);
			BindUI(false);
		}

		// Advanced search: the documents of the account and the user's groups whose fields hold the text of each
		// filled box of PnlAS.
		private void Search()
		{
			// columns and boxes are parallel arrays, so entry i of one pairs with entry i of the
			// other and both must change together. Filled boxes are joined with and: Name Smith
			// and Deal 42 give Name like '%Smith%' and DealNumber like '%42%'.
			string[] columns = { "Name", "Description", "EntityNumber", "EntityReference", "StockNumber", "DealNumber", "ServiceInvoice", "PartsInvoice", "PONumber", "RENumber", "RentalInvoice", "PartNumber", "ARInvoice", "GLReferenceNumber", "PreDef1", "PreDef2", "PreDef3", "PreDef4", "PreDef5", "PreDef6", "PreDef7", "PreDef8", "PreDef9", "PreDef10" };
			Infragistics.Win.UltraWinEditors.UltraTextEditor[] boxes = { txtName, txtDesc, txtEntityNumber, txtEntityRef, txtStockNumber, txtDealNumber, txtServiceNumber, txtPartsInvNumber, txtPONumber, txtRENumber, txtRentalNumber, txtPartNumber, txtARInvNumber, txtAcctRefNumber, txtPreDef1, txtPreDef2, txtPreDef3, txtPreDef4, txtPreDef5, txtPreDef6, txtPreDef7, txtPreDef8, txtPreDef9, txtPreDef10 };
			string strSearch = "";
			for (int i = 0; i <= columns.Length - 1; i++)
			{
				if (boxes[i].Text.Length > 0)
				{
					if (strSearch.Length > 0)
					{
						strSearch = strSearch + " and ";
					}
					// Single quotes in the typed text are doubled, so O'Neil is searched as
					// O''Neil.
					strSearch = strSearch + columns[i] + " like '%" + boxes[i].Text.Replace("'", "''") + "%'";
				}
			}
			mScans = Doc_Scans.GetDoc_Scans(strSearch, Principal.Sys2kNumber + "-" + Principal.mUsername, Principal.Sys2kNumber, GroupList);
			BindUI(false);
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			Search();
		}

		private void UltraButton3_Click_1(object sender, System.EventArgs e)
		{
			QSearch();
		}

		// btnScan
		private void UltraButton3_Click(object sender, System.EventArgs e)
		{
			// Any nonzero OnHold blocks scanning from this button with a message.
			if (AccountInfo.OnHold != 0)
			{
				Interaction.MsgBox("Your account has been placed on hold.  You have a balance due, your account will continue to be on hold until that has been paid.\r\n\r\nPlease call Contoso Support, Inc. at 555-010-0199 to continue using the software.", MsgBoxStyle.Critical, "Past Due");
				return;
			}

			Scan();
		}

		// the caption of txtName
		private void UltraLabel1_Click(object sender, System.EventArgs e)
		{
			txtName.Focus();
		}

		private void btnAS_Click(object sender, System.EventArgs e)
		{
			setAS();
		}

		private void btnQS_Click(object sender, System.EventArgs e)
		{
			SetQS();
		}
		private void SetQS()
		{
			// The grid moves to top 63 and grows by the distance it moved up, so its bottom edge
			// stays put: top 153 with height 400 becomes top 63 with height 490.
			PnlAS.Visible = false;
			PnlQS.Visible = true;
			int oldTop;
			oldTop = UltraGrid1.Location.Y;
			UltraGrid1.Location = new System.Drawing.Point(3, 63);
			UltraGrid1.Height = unchecked(UltraGrid1.Height + oldTop - 63);
		}

		private void setAS()
		{
			// The advanced panel takes the quick panel's place, and the grid moves to top 153 and
			// shrinks by the same distance, so its bottom edge stays put: top 63 with height 490
			// becomes top 153 with height 400.
			PnlQS.Visible = false;
			PnlAS.Visible = true;
			PnlAS.Location = PnlQS.Location;
			int oldTop;
			oldTop = UltraGrid1.Location.Y;
			UltraGrid1.Location = new System.Drawing.Point(3, 153);
			UltraGrid1.Height = unchecked(UltraGrid1.Height + oldTop - 153);
		}


	}
}
