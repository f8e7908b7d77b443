/*
 * Imports document files from a series of folder trees into the scan list mScans and handles the
 * list form's other buttons. The import runs one category after another. For each, it takes the
 * folder from an appSettings key, and most categories fall back to a subfolder of the application
 * directory. It adds one new Doc_Scan per file, carrying the file's bytes, name, extension and
 * size, with the parent folder's name as that category's key field, and adds the size to
 * mMemoryUsed. A centred progress panel is updated between files. BindUI binds mScans to the grid
 * and must run again whenever mScans is replaced.
 */
namespace IScanner
{
	public partial class frmScanList : global::System.Windows.Forms.Form
	{
		/// <summary>
		/// Handles the Click event of the UltraButton4 control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.NoOptimization)]
		private void UltraButton4_Click(object sender, System.EventArgs e)
		{
			lblProgessHeader.Text = "Importing Unit Images";
			UltraPanel1.Visible = true;

		    // Centres the panel on the form: a 600-pixel-high form and a 200-pixel panel give top
		    // = 600/2 − 200/2 = 200, and left is worked out the same way from the widths.
		    var top = (this.Height / (double) 2 - UltraPanel1.Height / (double) 2);
            var left =  (this.Width / (double) 2 - UltraPanel1.Width / (double) 2);

            UltraPanel1.Location = new System.Drawing.Point((int)System.Math.Round(left), (int)System.Math.Round(top));

			// Import VEHICLE Images
			int i = 0;
			// doIt set to true means the current category has no folder, so its loop is skipped.
			bool doIt = false;
			Doc_Scan id = null;
			System.Collections.ObjectModel.ReadOnlyCollection<string> arrFiles = null;
			// Unit images have no fallback folder: when VehiclePicPath does not exist, the whole
			// section, including hiding the panel, is skipped.
			if (System.IO.Directory.Exists(System.Configuration.ConfigurationManager.AppSettings["VehiclePicPath"]))
			{
				// Every file in every subdirectory is listed, whatever its extension.
				arrFiles = My.MyProject.Computer.FileSystem.GetFiles(System.Configuration.ConfigurationManager.AppSettings["VehiclePicPath"], Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories, "*.*");
				UltraProgressBar1.Maximum = arrFiles.Count;
				UltraProgressBar1.Value = 0;
				for (i = 0; i < arrFiles.Count; i++)
				{
					LblDir.Text = "";
					lblFile.Text = "Importing " + arrFiles[i];
					// Value runs from 1 to Count, so after the last file it equals Maximum.
					UltraProgressBar1.Value = i + 1;
					// Refresh repaints the labels at once and DoEvents lets the message queue run,
					// so the form keeps painting while files are read; clicks are also processed
					// in the middle of the import.
					Refresh();
					My.MyProject.Application.DoEvents();
					var objfile = new System.IO.FileInfo(arrFiles[i]);
					// AddNew both creates the Doc_Scan and appends it to mScans, so each file
					// becomes one unsaved row in the grid.
					id = mScans.AddNew();
					id.ImagePath = arrFiles[i];
					id.ScannedDate = Microsoft.VisualBasic.DateAndTime.Now;
					id.Name = objfile.Name;
					// Extension includes the leading dot, for example ".jpg".
					id.ImageFileType = objfile.Extension;
					// Size in thousands of bytes, with Math.Round rounding .5 to even: 2,500 bytes
					// gives 2 and 3,500 bytes gives 4.
					id.ImageFileSize = (int)System.Math.Round(objfile.Length / (double)1000);
					// The file's immediate folder names the unit, so a file at
					// VehiclePicPath\12345\front.jpg gets StockNumber "12345".
					id.StockNumber = objfile.Directory.Name;
					id.Sys2kNum = Principal.Sys2kNumber;
					// The whole file is read into memory and stays on the new Doc_Scan until the
					// list is saved.
					var bytes = System.IO.File.ReadAllBytes(arrFiles[i]);
					id.ImageFile = bytes;
					// mMemoryUsed grows by each file's size in thousands of bytes, and the running
					// total is rounded back to an integer after every file.
					mMemoryUsed = (int)System.Math.Round(mMemoryUsed + objfile.Length / (double)1000);
				}
				UltraPanel1.Visible = false;
			}

			// Import PO Images
			lblProgessHeader.Text = "Importing PO Images";
			doIt = false;
			UltraPanel1.Visible = true;
			// The configured POPicPath is tried first, then a PO folder under the application
			// directory; if neither exists, the section is skipped.
			if (System.IO.Directory.Exists(System.Configuration.ConfigurationManager.AppSettings["POPicPath"]))
			{
				arrFiles = My.MyProject.Computer.FileSystem.GetFiles(System.Configuration.ConfigurationManager.AppSettings["POPicPath"], Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories, "*.*");
			}
			else if (!System.IO.Directory.Exists(My.MyProject.Application.Info.DirectoryPath + @"\PO\"))
			{
				doIt = true;
			}
			else
			{
				arrFiles = My.MyProject.Computer.FileSystem.GetFiles(My.MyProject.Application.Info.DirectoryPath + @"\PO\", Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories, "*.*");
			}
			if (!doIt)
			{
				UltraProgressBar1.Maximum = arrFiles.Count;
				UltraProgressBar1.Value = 0;
				// i <= Count - 1 is the same bound as i < Count; an empty folder gives Count 0, so
				// the bar gets Maximum 0 and the body never runs.
				for (i = 0; i <= arrFiles.Count - 1; i++)
				{
					LblDir.Text = "";
					lblFile.Text = "Importing " + arrFiles[i];
					Refresh();
					UltraPanel1.Refresh();
					My.MyProject.Application.DoEvents();
					var objfile = new System.IO.FileInfo(arrFiles[i]);
					id = mScans.AddNew();
					id.ImagePath = arrFiles[i];
					id.ScannedDate = Microsoft.VisualBasic.DateAndTime.Now;
					id.Name = objfile.Name;
					id.ImageFileType = objfile.Extension;
					id.ImageFileSize = (int)System.Math.Round(objfile.Length / (double)1000);
					// PO files take their folder name as PONumber.
					id.PONumber = objfile.Directory.Name;
					id.Sys2kNum = Principal.Sys2kNumber;
					var bytes = System.IO.File.ReadAllBytes(arrFiles[i]);
					id.ImageFile = bytes;
					mMemoryUsed = (int)System.Math.Round(mMemoryUsed + objfile.Length / (double)1000);
					// In this section the bar advances after the file is added rather than before.
					UltraProgressBar1.Value = i + 1;
				}
				UltraPanel1.Visible = false;
			}

			// Import P&S Invoices
			lblProgessHeader.Text = "Importing P&S Invoices";
			doIt = false;
			UltraPanel1.Visible = true;

			// P&S invoices have only the configured ROPicPath, with no application-directory
			// fallback.
			if (System.IO.Directory.Exists(System.Configuration.ConfigurationManager.AppSettings["ROPicPath"]))
			{
				arrFiles = My.MyProject.Computer.FileSystem.GetFiles(System.Configuration.ConfigurationManager.AppSettings["ROPicPath"], Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories, "*.*");
			}
			else
			{
				doIt = true;
			}

			// Guards the Maximum assignment for the case where no section so far has listed any
			// files.
			if (arrFiles != null)
			{
				UltraProgressBar1.Maximum = arrFiles.Count;
			}
			else
			{
				UltraProgressBar1.Maximum = 0;
			}

			UltraProgressBar1.Value = 0;
			i = 0;

			if (!doIt)
			{
				for (i = 0; i <= arrFiles.Count - 1; i++)
				{
					LblDir.Text = "";
					lblFile.Text = "Importing " + arrFiles[i];
					Refresh();
					UltraPanel1.Refresh();
					My.MyProject.Application.DoEvents();
					var objfile = new System.IO.FileInfo(arrFiles[i]);
					id = mScans.AddNew();
					id.ImagePath = arrFiles[i];
					id.ScannedDate = Microsoft.VisualBasic.DateAndTime.Now;
					id.Name = objfile.Name;
					id.ImageFileType = objfile.Extension;
					id.ImageFileSize = (int)System.Math.Round(objfile.Length / (double)1000);
					// The same folder name fills both PartsInvoice and ServiceInvoice.
					id.PartsInvoice = objfile.Directory.Name;
					id.ServiceInvoice = objfile.Directory.Name;
					id.Sys2kNum = Principal.Sys2kNumber;
					var bytes = System.IO.File.ReadAllBytes(arrFiles[i]);
					id.ImageFile = bytes;
					mMemoryUsed = (int)System.Math.Round(mMemoryUsed + objfile.Length / (double)1000);
					UltraProgressBar1.Value = i + 1;
				}
				UltraPanel1.Visible = false;
			}

			// Import AR Invoices
			lblProgessHeader.Text = "Importing AR Invoices";
			doIt = false;
			UltraPanel1.Visible = true;
			if (System.IO.Directory.Exists(System.Configuration.ConfigurationManager.AppSettings["ARInvoicePicPath"]))
			{
				// The configured AR path is tried first, then an AR folder under the application
				// directory.
				arrFiles = My.MyProject.Computer.FileSystem.GetFiles(System.Configuration.ConfigurationManager.AppSettings["ARInvoicePicPath"], Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories, "*.*");
			}
			else if (!System.IO.Directory.Exists(My.MyProject.Application.Info.DirectoryPath + @"\AR\"))
			{
				doIt = true;
			}
			else
			{
				arrFiles = My.MyProject.Computer.FileSystem.GetFiles(My.MyProject.Application.Info.DirectoryPath + @"\AR\", Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories, "*.*");
			}
			if (!doIt)
			{
				UltraProgressBar1.Maximum = arrFiles.Count;
				UltraProgressBar1.Value = 0;
				for (i = 0; i <= arrFiles.Count - 1; i++)
				{
					LblDir.Text = "";
					lblFile.Text = "Importing " + arrFiles[i];
					UltraProgressBar1.Value = i + 1;
					Refresh();
					My.MyProject.Application.DoEvents();
					var objfile = new System.IO.FileInfo(arrFiles[i]);
					id = mScans.AddNew();
					id.ImagePath = arrFiles[i];
					id.ScannedDate = Microsoft.VisualBasic.DateAndTime.Now;
					id.Name = objfile.Name;
					id.ImageFileType = objfile.Extension;
					id.ImageFileSize = (int)System.Math.Round(objfile.Length / (double)1000);
					// AR invoice files take their folder name as ARInvoice.
					id.ARInvoice = objfile.Directory.Name;
					id.Sys2kNum = Principal.Sys2kNumber;
					var bytes = System.IO.File.ReadAllBytes(arrFiles[i]);
					id.ImageFile = bytes;
					mMemoryUsed = (int)System.Math.Round(mMemoryUsed + objfile.Length / (double)1000);
				}
				UltraPanel1.Visible = false;
			}

			// Import Receivers
			lblProgessHeader.Text = "Importing Receivers";
			doIt = false;
			UltraPanel1.Visible = true;
			if (System.IO.Directory.Exists(System.Configuration.ConfigurationManager.AppSettings["RePicPath"]))
			{
				// The configured receivers path is tried first, then a Receiving folder under the
				// application directory.
				arrFiles = My.MyProject.Computer.FileSystem.GetFiles(System.Configuration.ConfigurationManager.AppSettings["RePicPath"], Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories, "*.*");
			}
			else if (!System.IO.Directory.Exists(My.MyProject.Application.Info.DirectoryPath + @"\Receiving\"))
			{
				doIt = true;
			}
			else
			{
				arrFiles = My.MyProject.Computer.FileSystem.GetFiles(My.MyProject.Application.Info.DirectoryPath + @"\Receiving\", Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories, "*.*");
			}
			if (!doIt)
			{
				UltraProgressBar1.Maximum = arrFiles.Count;
				UltraProgressBar1.Value = 0;
				for (i = 0; i <= arrFiles.Count - 1; i++)
				{
					LblDir.Text = "";
					lblFile.Text = "Importing " + arrFiles[i];
					UltraProgressBar1.Value = i + 1;
					Refresh();
					My.MyProject.Application.DoEvents();
					var objfile = new System.IO.FileInfo(arrFiles[i]);
					id = mScans.AddNew();
					id.ImagePath = arrFiles[i];
					id.ScannedDate = Microsoft.VisualBasic.DateAndTime.Now;
					id.Name = objfile.Name;
					id.ImageFileType = objfile.Extension;
					id.ImageFileSize = (int)System.Math.Round(objfile.Length / (double)1000);
					// Receiver files take their folder name as RENumber.
					id.RENumber = objfile.Directory.Name;
					id.Sys2kNum = Principal.Sys2kNumber;
					var bytes = System.IO.File.ReadAllBytes(arrFiles[i]);
					id.ImageFile = bytes;
					mMemoryUsed = (int)System.Math.Round(mMemoryUsed + objfile.Length / (double)1000);
				}
				UltraPanel1.Visible = false;
			}

			// Import GL Images
			lblProgessHeader.Text = "Importing GL Images";
			doIt = false;
			UltraPanel1.Visible = true;
			// The configured GL path is tried first, then a GL folder under the application
			// directory.
			if (System.IO.Directory.Exists(System.Configuration.ConfigurationManager.AppSettings["GLPicPath"]))
			{
				arrFiles = My.MyProject.Computer.FileSystem.GetFiles(System.Configuration.ConfigurationManager.AppSettings["GLPicPath"], Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories, "*.*");
			}
			else if (!System.IO.Directory.Exists(My.MyProject.Application.Info.DirectoryPath + @"\GL\"))
			{
				doIt = true;
			}
			else
			{
				arrFiles = My.MyProject.Computer.FileSystem.GetFiles(My.MyProject.Application.Info.DirectoryPath + @"\GL\", Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories, "*.*");
			}
			if (!doIt)
			{
				UltraProgressBar1.Maximum = arrFiles.Count;
				UltraProgressBar1.Value = 0;
				for (i = 0; i <= arrFiles.Count - 1; i++)
				{
					LblDir.Text = "";
					lblFile.Text = "Importing " + arrFiles[i];
					UltraProgressBar1.Value = i + 1;
					Refresh();
					My.MyProject.Application.DoEvents();
					var objfile = new System.IO.FileInfo(arrFiles[i]);
					id = mScans.AddNew();
					id.ImagePath = arrFiles[i];
					id.ScannedDate = Microsoft.VisualBasic.DateAndTime.Now;
					id.Name = objfile.Name;
					id.ImageFileType = objfile.Extension;
					id.ImageFileSize = (int)System.Math.Round(objfile.Length / (double)1000);
					// GL files take their folder name as GLReferenceNumber.
					id.GLReferenceNumber = objfile.Directory.Name;
					id.Sys2kNum = Principal.Sys2kNumber;
					var bytes = System.IO.File.ReadAllBytes(arrFiles[i]);
					id.ImageFile = bytes;
					mMemoryUsed = (int)System.Math.Round(mMemoryUsed + objfile.Length / (double)1000);
				}
				UltraPanel1.Visible = false;
			}

			// Import MSRPS
			lblProgessHeader.Text = "Importing Unit MSRPs";
			doIt = false;
			UltraPanel1.Visible = true;
			if (System.IO.Directory.Exists(System.Configuration.ConfigurationManager.AppSettings["MSRPPath"]))
			{
				arrFiles = My.MyProject.Computer.FileSystem.GetFiles(System.Configuration.ConfigurationManager.AppSettings["MSRPPath"], Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories, "*.*");
			}
			else if (!System.IO.Directory.Exists(My.MyProject.Application.Info.DirectoryPath + @"\MSRP\"))
			{
				doIt = true;
			}
			else
			{
				arrFiles = My.MyProject.Computer.FileSystem.GetFiles(My.MyProject.Application.Info.DirectoryPath + @"\MSRP\", Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories, "*.*");
			}
			if (!doIt)
			{
				UltraProgressBar1.Maximum = arrFiles.Count;
				UltraProgressBar1.Value = 0;
				for (i = 0; i <= arrFiles.Count - 1; i++)
				{
					LblDir.Text = "";
					lblFile.Text = "Importing " + arrFiles[i];
					UltraProgressBar1.Value = i + 1;
					Refresh();
					My.MyProject.Application.DoEvents();
					var objfile = new System.IO.FileInfo(arrFiles[i]);
					id = mScans.AddNew();
					id.ImagePath = arrFiles[i];
					id.ScannedDate = Microsoft.VisualBasic.DateAndTime.Now;
					id.Name = objfile.Name;
					id.ImageFileType = objfile.Extension;
					id.ImageFileSize = (int)System.Math.Round(objfile.Length / (double)1000);
					// MSRP files, like unit images and unit invoices, key on StockNumber, so all
					// three attach to a unit by the same folder name.
					id.StockNumber = objfile.Directory.Name;
					id.Sys2kNum = Principal.Sys2kNumber;
					var bytes = System.IO.File.ReadAllBytes(arrFiles[i]);
					id.ImageFile = bytes;
					mMemoryUsed = (int)System.Math.Round(mMemoryUsed + objfile.Length / (double)1000);
				}
				UltraPanel1.Visible = false;
			}

			// Import Unit Invoices
			lblProgessHeader.Text = "Importing Unit Invoices";
			doIt = false;
			UltraPanel1.Visible = true;
			if (System.IO.Directory.Exists(System.Configuration.ConfigurationManager.AppSettings["InvoicePath"]))
			{
				arrFiles = My.MyProject.Computer.FileSystem.GetFiles(System.Configuration.ConfigurationManager.AppSettings["InvoicePath"], Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories, "*.*");
			}
			else if (!System.IO.Directory.Exists(My.MyProject.Application.Info.DirectoryPath + @"\Invoice\"))
			{
				doIt = true;
			}
			else
			{
				arrFiles = My.MyProject.Computer.FileSystem.GetFiles(My.MyProject.Application.Info.DirectoryPath + @"\Invoice\", Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories, "*.*");
			}
			if (!doIt)
			{
				UltraProgressBar1.Maximum = arrFiles.Count;
				UltraProgressBar1.Value = 0;
				for (i = 0; i <= arrFiles.Count - 1; i++)
				{
					LblDir.Text = "";
					lblFile.Text = "Importing " + arrFiles[i];
					UltraProgressBar1.Value = i + 1;
					Refresh();
					My.MyProject.Application.DoEvents();
					var objfile = new System.IO.FileInfo(arrFiles[i]);
					id = mScans.AddNew();
					id.ImagePath = arrFiles[i];
					id.ScannedDate = Microsoft.VisualBasic.DateAndTime.Now;
					id.Name = objfile.Name;
					id.ImageFileType = objfile.Extension;
					id.ImageFileSize = (int)System.Math.Round(objfile.Length / (double)1000);
					id.StockNumber = objfile.Directory.Name;
					id.Sys2kNum = Principal.Sys2kNumber;
					var bytes = System.IO.File.ReadAllBytes(arrFiles[i]);
					id.ImageFile = bytes;
					mMemoryUsed = (int)System.Math.Round(mMemoryUsed + objfile.Length / (double)1000);
				}
				UltraPanel1.Visible = false;
			}

			// Import Deal Images
			lblProgessHeader.Text = "Importing Deal Images";
			doIt = false;
			UltraPanel1.Visible = true;
			// The configured deal path is tried first, then a Deals folder under the application
			// directory.
			if (System.IO.Directory.Exists(System.Configuration.ConfigurationManager.AppSettings["DealInvoicePath"]))
			{
				arrFiles = My.MyProject.Computer.FileSystem.GetFiles(System.Configuration.ConfigurationManager.AppSettings["DealInvoicePath"], Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories, "*.*");
			}
			else if (!System.IO.Directory.Exists(My.MyProject.Application.Info.DirectoryPath + @"\Deals\"))
			{
				doIt = true;
			}
			else
			{
				arrFiles = My.MyProject.Computer.FileSystem.GetFiles(My.MyProject.Application.Info.DirectoryPath + @"\Deals\", Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories, "*.*");
			}
			if (!doIt)
			{
				UltraProgressBar1.Maximum = arrFiles.Count;
				UltraProgressBar1.Value = 0;
				for (i = 0; i <= arrFiles.Count - 1; i++)
				{
					LblDir.Text = "";
					lblFile.Text = "Importing " + arrFiles[i];
					UltraProgressBar1.Value = i + 1;
					Refresh();
					My.MyProject.Application.DoEvents();
					var objfile = new System.IO.FileInfo(arrFiles[i]);
					id = mScans.AddNew();
					id.ImagePath = arrFiles[i];
					id.ScannedDate = Microsoft.VisualBasic.DateAndTime.Now;
					id.Name = objfile.Name;
					id.ImageFileType = objfile.Extension;
					id.ImageFileSize = (int)System.Math.Round(objfile.Length / (double)1000);
					// Deal files take their folder name as DealNumber.
					id.DealNumber = objfile.Directory.Name;
					id.Sys2kNum = Principal.Sys2kNumber;
					var bytes = System.IO.File.ReadAllBytes(arrFiles[i]);
					id.ImageFile = bytes;
					mMemoryUsed = (int)System.Math.Round(mMemoryUsed + objfile.Length / (double)1000);
				}
				UltraPanel1.Visible = false;
			}

			// Import Rental Images
			lblProgessHeader.Text = "Importing Rental Images";
			doIt = false;
			UltraPanel1.Visible = true;
			if (System.IO.Directory.Exists(System.Configuration.ConfigurationManager.AppSettings["RentalImages"]))
			{
				arrFiles = My.MyProject.Computer.FileSystem.GetFiles(System.Configuration.ConfigurationManager.AppSettings["RentalImages"], Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories, "*.*");
			}
			else if (!System.IO.Directory.Exists(My.MyProject.Application.Info.DirectoryPath + @"\RentalPics\"))
			{
				doIt = true;
			}
			else
			{
				arrFiles = My.MyProject.Computer.FileSystem.GetFiles(My.MyProject.Application.Info.DirectoryPath + @"\RentalPics\", Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories, "*.*");
			}
			if (!doIt)
			{
				UltraProgressBar1.Maximum = arrFiles.Count;
				UltraProgressBar1.Value = 0;
				for (i = 0; i <= arrFiles.Count - 1; i++)
				{
					LblDir.Text = "";
					lblFile.Text = "Importing " + arrFiles[i];
					UltraProgressBar1.Value = i + 1;
					Refresh();
					My.MyProject.Application.DoEvents();
					var objfile = new System.IO.FileInfo(arrFiles[i]);
					id = mScans.AddNew();
					id.ImagePath = arrFiles[i];
					id.ScannedDate = Microsoft.VisualBasic.DateAndTime.Now;
					id.Name = objfile.Name;
					id.ImageFileType = objfile.Extension;
					id.ImageFileSize = (int)System.Math.Round(objfile.Length / (double)1000);
					// Rental files take their folder name as RentalInvoice.
					id.RentalInvoice = objfile.Directory.Name;
					id.Sys2kNum = Principal.Sys2kNumber;
					var bytes = System.IO.File.ReadAllBytes(arrFiles[i]);
					id.ImageFile = bytes;
					mMemoryUsed = (int)System.Math.Round(mMemoryUsed + objfile.Length / (double)1000);
				}
				UltraPanel1.Visible = false;
			}

			// Import Part Images
			lblProgessHeader.Text = "Importing Part Images";
			doIt = false;
			UltraPanel1.Visible = true;
			if (System.IO.Directory.Exists(System.Configuration.ConfigurationManager.AppSettings["PartsPicPath"]))
			{
				arrFiles = My.MyProject.Computer.FileSystem.GetFiles(System.Configuration.ConfigurationManager.AppSettings["PartsPicPath"], Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories, "*.*");
			}
			else if (!System.IO.Directory.Exists(My.MyProject.Application.Info.DirectoryPath + @"\PartsPics\"))
			{
				doIt = true;
			}
			else
			{
				arrFiles = My.MyProject.Computer.FileSystem.GetFiles(My.MyProject.Application.Info.DirectoryPath + @"\PartsPics\", Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories, "*.*");
			}
			if (!doIt)
			{
				UltraProgressBar1.Maximum = arrFiles.Count;
				UltraProgressBar1.Value = 0;
				for (i = 0; i <= arrFiles.Count - 1; i++)
				{
					LblDir.Text = "";
					lblFile.Text = "Importing " + arrFiles[i];
					UltraProgressBar1.Value = i + 1;
					Refresh();
					My.MyProject.Application.DoEvents();
					var objfile = new System.IO.FileInfo(arrFiles[i]);
					id = mScans.AddNew();
					id.ImagePath = arrFiles[i];
					id.ScannedDate = Microsoft.VisualBasic.DateAndTime.Now;
					id.Name = objfile.Name;
					id.ImageFileType = objfile.Extension;
					id.ImageFileSize = (int)System.Math.Round(objfile.Length / (double)1000);
					// Part image files take their folder name as PartNumber.
					id.PartNumber = objfile.Directory.Name;
					id.Sys2kNum = Principal.Sys2kNumber;
					var bytes = System.IO.File.ReadAllBytes(arrFiles[i]);
					id.ImageFile = bytes;
					mMemoryUsed = (int)System.Math.Round(mMemoryUsed + objfile.Length / (double)1000);
				}
				UltraPanel1.Visible = false;
			}

			// The last section shows the panel before it checks for its folder and hides it only
			// when it imports, so this final hide covers the case where that section was skipped.
			UltraPanel1.Visible = false;
		}

		/// <summary>
		/// Handles the Click event of the UltraButton5 control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void UltraButton5_Click(object sender, System.EventArgs e)
		{
			// Confirmation is asked only when mScans has unsaved changes; a clean list is cleared
			// at once.
			if (mScans.IsDirty)
			{
				if (Microsoft.VisualBasic.Interaction.MsgBox("This will clear the results from the grid, you will lose all non-saved items.\r\n\r\nAre you sure you wish to proceed?", Microsoft.VisualBasic.MsgBoxStyle.YesNo, "Clear Screen") == Microsoft.VisualBasic.MsgBoxResult.No)
					return;
			}

			// A fresh empty list replaces the old one, so BindUI(false) must rebind the grid to
			// it; a refresh alone would leave the grid showing the discarded list.
			mScans = Doc_Scans.NewDoc_Scans();
			BindUI(false);
		}

		/// <summary>
		/// Handles the Tick event of the LoadTimer control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void LoadTimer_Tick(object sender, System.EventArgs e)
		{
			// Disabling the timer first makes it fire once, so LoadScreen runs a single time.
			LoadTimer.Enabled = false;
			LoadScreen();
		}

		/// <summary>
		/// Handles the Click event of the UltraButton4 control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void UltraButton4_Click_1(object sender, System.EventArgs e)
		{
			var spaceForm = new frmSpace();
			spaceForm.UserInfo = UserInfo;
			spaceForm.AccountInfo = AccountInfo;
			spaceForm.Sys2kNum = Principal.Sys2kNumber;
			spaceForm.ShowDialog(this);
			// Values are read back after the modal dialog closes, so whatever frmSpace changed in
			// the account or user info is kept here.
			AccountInfo = spaceForm.AccountInfo;
			UserInfo = spaceForm.UserInfo;
		}

		/// <summary>
		/// Handles the Click event of the UltraButton6 control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void UltraButton6_Click(object sender, System.EventArgs e)
		{
            // A non-zero OnHold blocks adding files; the same check guards viewing.
            if (AccountInfo.OnHold != 0)
            {
                Microsoft.VisualBasic.Interaction.MsgBox("Your account has been placed on hold.  You have a balance due, your account will continue to be on hold until that has been paid.\r\n\r\nPlease call Contoso Support, Inc. at 555-010-0199 to continue using the software.", Microsoft.VisualBasic.MsgBoxStyle.Critical, "Past Due");
                return;
            }

		    // Cancelling the file dialog returns before any file is added.
		    if (OpenFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK)
		    {
		        return;
		    }
			if (OpenFileDialog1.FileNames.Length > 0)
			{
				AddFiles(OpenFileDialog1.FileNames, false);
			}

		}

		/// <summary>
		/// Handles the Click event of the UltraButton7 control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void UltraButton7_Click(object sender, System.EventArgs e)
		{
            if (AccountInfo.OnHold != 0)
            {
                Microsoft.VisualBasic.Interaction.MsgBox("Your account has been placed on hold.  You have a balance due, your account will continue to be on hold until that has been paid.\r\n\r\nPlease call Contoso Support, Inc. at 555-010-0199 to continue using the software.", Microsoft.VisualBasic.MsgBoxStyle.Critical, "Past Due");
                return;
            }

		    // Nothing happens unless at least one grid row is selected.
		    if (UltraGrid1.Selected.Rows.Count > 0)
			{
				ShowInBrowserClicked(true);
			}
		}

        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            // Opens the help page in the default browser through the shell.
            System.Diagnostics.Process.Start("http://helpdesk.example/help.aspx");
        }

		/// <summary>
		/// Handles the Click event of the UltraButton1 control: uploads the new documents and saves the changes of the list.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void UltraButton1_Click(object sender, System.EventArgs e)
		{
			SaveScans();
		}

		/// <summary>
		/// Handles the Click event of the UltraButton2 control: closes the window (Form1_FormClosing offers the unsaved changes).
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void UltraButton2_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Shows the list mScans in the grid; with RefreshOnly, shows again the list the grid is bound to.
		/// </summary>
		/// <param name="RefreshOnly">True when the list stayed the same and only its documents changed.</param>
		private void BindUI(bool RefreshOnly)
		{
			// ResetBindings(false) makes bound controls reread every item while the column schema
			// stays the same.
			if (RefreshOnly)
			{
				Doc_ScansBindingSource.ResetBindings(false);
				return;
			}

			Doc_ScansBindingSource.DataSource = mScans;

			// The grid's layout until a saved one (ScanLayout.xml, made by the grid's own Save) is loaded over it:
			// the cell buttons UltraGrid1_ClickCellButton acts on, and the columns kept from view.
			Infragistics.Win.UltraWinGrid.UltraGridBand band = UltraGrid1.DisplayLayout.Bands[0];
			// Runs only while View is not yet a button column, so once a saved layout or an
			// earlier call has styled it, the columns are left as they are.
			if (band.Columns.Exists("View") && band.Columns["View"].Style != Infragistics.Win.UltraWinGrid.ColumnStyle.Button)
			{
				foreach (string key in new string[] { "View", "Edit", "Delete" })
				{
					band.Columns[key].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
					band.Columns[key].ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
				}
				foreach (string key in new string[] { "Id", "ImagePath", "SecurityLevel", "ImageFile", "ImageFileThumb", "ScanSequence", "Sys2kNum" })
				{
					// Columns missing from the band are skipped rather than looked up.
					if (band.Columns.Exists(key))
					{
						band.Columns[key].Hidden = true;
					}
				}
			}
		}
	}
}
