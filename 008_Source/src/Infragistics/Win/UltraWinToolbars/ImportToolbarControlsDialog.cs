/*
 * Shows a dialog that turns the WinForms ToolBar controls reported by an UltraToolbarsManager into
 * UltraToolbars and tools on that same manager. The constructor builds one ToolbarPickerControl
 * per form toolbar inside pnlToolbars, and every picker raises OnSelectionChanged so the Import
 * button is enabled only while at least one picker is selected. The radio buttons choose whether
 * each button image goes straight onto the tool's small or large appearance, or into the manager's
 * small or large image list with the tool storing the list index. On Import, the progress bar is
 * sized from the selected toolbars, each selected toolbar and its buttons are copied, and the
 * dialog then closes whether the copy succeeded or failed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Dialog used to import toolbar controls on the form as toolbars and tools.
	/// </summary>
	internal class ImportToolbarControlsDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Both source and destination of the import: it supplies FormToolbarControls and the two
		/// image lists, and it receives every new toolbar and tool.
		/// </summary>
		private UltraToolbarsManager			toolbarsManager;
		private System.Windows.Forms.Button cmdImport;
		private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCategory;
        private System.Windows.Forms.RadioButton opAddImagesToTool;
        private System.Windows.Forms.RadioButton opAddImagesToImagelist;
        private System.Windows.Forms.RadioButton opImageListSmall;
        private System.Windows.Forms.RadioButton opImageListLarge;
        /// <summary>
        /// The only container of the picker controls; selection state is always read back from its
        /// Controls rather than kept in a separate list.
        /// </summary>
        private System.Windows.Forms.Panel pnlToolbars;
        private System.Windows.Forms.RadioButton opAssignToLargeImage;
        private System.Windows.Forms.RadioButton opAssignToSmallImage;
        private System.Windows.Forms.Panel pnlImageListOptions;
        private System.Windows.Forms.Panel pnlImageOptions;
		private System.Windows.Forms.Label lblImporting;
        private System.Windows.Forms.Label lblSelectToolbarControls;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBar1;
        private System.Windows.Forms.GroupBox groupBox1;


		/// <summary>
		/// The order matters: controls must exist before the resource strings are applied, and the
		/// manager must be stored before InitDialog, which reads its image lists and form toolbars.
		/// </summary>
		internal ImportToolbarControlsDialog(UltraToolbarsManager toolbarsManager)
		{
			InitializeComponent();
			// Runs after InitializeComponent so that the localized resource text replaces the
			// designer's literal text.
			InitializeDialogStrings();
			this.toolbarsManager = toolbarsManager;			
			InitDialog();
			MaximizeBox = true;
			MinimizeBox = true;
			ControlBox = true;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
		}

		/// <summary>
		/// Initialize static strings in the dialog
		/// </summary>
		void InitializeDialogStrings()
		{
			cmdImport.Text				= Infragistics.Shared.SR.GetString("ImportDlgImport");
			cmdCancel.Text				= Infragistics.Shared.SR.GetString("ImportDlgCancel");

			label3.Text					= Infragistics.Shared.SR.GetString("ImportDlgAssign");
			txtCategory.Text			= Infragistics.Shared.SR.GetString("ImportDlgImported");

			groupBox1.Text				= Infragistics.Shared.SR.GetString("ImportDlgOptions");
			Text						= Infragistics.Shared.SR.GetString("ImportDlgImportToolbarControls");
			opAddImagesToTool.Text		= Infragistics.Shared.SR.GetString("ImportDlgAssignImagesToImageProp");
			opAssignToSmallImage.Text	= Infragistics.Shared.SR.GetString("ImportDlgAssignToSmallImage");
			opAssignToLargeImage.Text	= Infragistics.Shared.SR.GetString("ImportDlgAssignToLargeImage");
			opAddImagesToImagelist.Text = Infragistics.Shared.SR.GetString("ImportDlgAddImagesToImageList");
			opImageListSmall.Text		= Infragistics.Shared.SR.GetString("ImportDlgAddToSmallImageList");
			opImageListLarge.Text		= Infragistics.Shared.SR.GetString("ImportDlgAddToLargeImageList"); 
			lblSelectToolbarControls.Text = Infragistics.Shared.SR.GetString("ImportDlgSelectToolbarControls");
			lblImporting.Text			= Infragistics.Shared.SR.GetString("ImportDlgImporting"); 
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				
				if (pnlToolbars != null && !pnlToolbars.IsDisposed)
				{
					// Removes the handler added in InitDialog from each picker so the pickers hold
					// no reference back to this dialog once it is disposed.
					foreach(ToolbarPickerControl c in pnlToolbars.Controls)
					{
						if (c != null)
						{
							c.OnSelectionChanged -= new ToolbarPickerControl.OnSelectionChangedEventHandler(OnToolBarSelectionChanged);
						}
					}

				}
			
			}
			base.Dispose(disposing);
		}
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.cmdImport = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCategory = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlImageListOptions = new System.Windows.Forms.Panel();
            this.opImageListLarge = new System.Windows.Forms.RadioButton();
            this.opImageListSmall = new System.Windows.Forms.RadioButton();
            this.opAddImagesToTool = new System.Windows.Forms.RadioButton();
            this.opAddImagesToImagelist = new System.Windows.Forms.RadioButton();
            this.pnlImageOptions = new System.Windows.Forms.Panel();
            this.opAssignToLargeImage = new System.Windows.Forms.RadioButton();
            this.opAssignToSmallImage = new System.Windows.Forms.RadioButton();
            this.lblSelectToolbarControls = new System.Windows.Forms.Label();
            this.pnlToolbars = new System.Windows.Forms.Panel();
            this.lblImporting = new System.Windows.Forms.Label();
            this.ultraProgressBar1 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.groupBox1.SuspendLayout();
            this.pnlImageListOptions.SuspendLayout();
            this.pnlImageOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdImport
            // 
            this.cmdImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdImport.Enabled = false;
            this.cmdImport.Location = new System.Drawing.Point(341, 18);
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.Size = new System.Drawing.Size(88, 24);
            this.cmdImport.TabIndex = 11;
            this.cmdImport.Text = "&Import";
            this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(341, 50);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 24);
            this.cmdCancel.TabIndex = 12;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(16, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(280, 16);
            this.label3.TabIndex = 1;
            this.label3.Text = "&Assign the following Category to all imported tools";
            // 
            // txtCategory
            // 
            this.txtCategory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCategory.Location = new System.Drawing.Point(16, 48);
            this.txtCategory.Name = "txtCategory";
            this.txtCategory.Size = new System.Drawing.Size(160, 21);
            this.txtCategory.TabIndex = 2;
            this.txtCategory.Text = "Imported";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.pnlImageListOptions,
																						this.opAddImagesToTool,
																						this.label3,
																						this.txtCategory,
																						this.opAddImagesToImagelist,
																						this.pnlImageOptions});
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(16, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(312, 284);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // pnlImageListOptions
            // 
            this.pnlImageListOptions.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.opImageListLarge,
																							  this.opImageListSmall});
            this.pnlImageListOptions.Location = new System.Drawing.Point(32, 224);
            this.pnlImageListOptions.Name = "pnlImageListOptions";
            this.pnlImageListOptions.Size = new System.Drawing.Size(248, 48);
            this.pnlImageListOptions.TabIndex = 9;
            // 
            // opImageListLarge
            // 
            this.opImageListLarge.Enabled = false;
            this.opImageListLarge.Location = new System.Drawing.Point(0, 24);
            this.opImageListLarge.Name = "opImageListLarge";
            this.opImageListLarge.Size = new System.Drawing.Size(232, 16);
            this.opImageListLarge.TabIndex = 8;
            this.opImageListLarge.Text = "Add to ImageListLar&ge";
            // 
            // opImageListSmall
            // 
            this.opImageListSmall.Checked = true;
            this.opImageListSmall.Enabled = false;
            this.opImageListSmall.Name = "opImageListSmall";
            this.opImageListSmall.Size = new System.Drawing.Size(232, 16);
            this.opImageListSmall.TabIndex = 7;
            this.opImageListSmall.TabStop = true;
            this.opImageListSmall.Text = "Add to ImageListS&mall";
            // 
            // opAddImagesToTool
            // 
            this.opAddImagesToTool.Location = new System.Drawing.Point(16, 88);
            this.opAddImagesToTool.Name = "opAddImagesToTool";
            this.opAddImagesToTool.Size = new System.Drawing.Size(280, 32);
            this.opAddImagesToTool.TabIndex = 3;
            this.opAddImagesToTool.Text = "Assign imported images &directly to imported tool\'s image property";
            this.opAddImagesToTool.CheckedChanged += new System.EventHandler(this.opAddImagesToTool_CheckedChanged);
            // 
            // opAddImagesToImagelist
            // 
            this.opAddImagesToImagelist.Location = new System.Drawing.Point(16, 176);
            this.opAddImagesToImagelist.Name = "opAddImagesToImagelist";
            this.opAddImagesToImagelist.Size = new System.Drawing.Size(280, 48);
            this.opAddImagesToImagelist.TabIndex = 6;
            this.opAddImagesToImagelist.Text = "A&dd imported images to imagelist and assign image index to the imported tool\'s i" +
				"mage property ";
            this.opAddImagesToImagelist.CheckedChanged += new System.EventHandler(this.opAddImagesToImagelist_CheckedChanged);
            // 
            // pnlImageOptions
            // 
            this.pnlImageOptions.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.opAssignToLargeImage,
																						  this.opAssignToSmallImage});
            this.pnlImageOptions.Location = new System.Drawing.Point(32, 120);
            this.pnlImageOptions.Name = "pnlImageOptions";
            this.pnlImageOptions.Size = new System.Drawing.Size(248, 48);
            this.pnlImageOptions.TabIndex = 9;
            // 
            // opAssignToLargeImage
            // 
            this.opAssignToLargeImage.Location = new System.Drawing.Point(0, 24);
            this.opAssignToLargeImage.Name = "opAssignToLargeImage";
            this.opAssignToLargeImage.Size = new System.Drawing.Size(232, 16);
            this.opAssignToLargeImage.TabIndex = 5;
            this.opAssignToLargeImage.Text = "Assign To &Large Image";
            // 
            // opAssignToSmallImage
            // 
            this.opAssignToSmallImage.Checked = true;
            this.opAssignToSmallImage.Name = "opAssignToSmallImage";
            this.opAssignToSmallImage.Size = new System.Drawing.Size(232, 16);
            this.opAssignToSmallImage.TabIndex = 4;
            this.opAssignToSmallImage.TabStop = true;
            this.opAssignToSmallImage.Text = "Assign to &Small Image";
            // 
            // lblSelectToolbarControls
            // 
            this.lblSelectToolbarControls.Location = new System.Drawing.Point(16, 312);
            this.lblSelectToolbarControls.Name = "lblSelectToolbarControls";
            this.lblSelectToolbarControls.Size = new System.Drawing.Size(304, 16);
            this.lblSelectToolbarControls.TabIndex = 9;
            this.lblSelectToolbarControls.Text = "S&elect the toolbar controls you would like to import";
            // 
            // pnlToolbars
            // 
            this.pnlToolbars.AutoScroll = true;
            this.pnlToolbars.AutoScrollMinSize = new System.Drawing.Size(290, 148);
            this.pnlToolbars.BackColor = System.Drawing.SystemColors.Window;
            this.pnlToolbars.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlToolbars.Location = new System.Drawing.Point(16, 328);
            this.pnlToolbars.Name = "pnlToolbars";
            this.pnlToolbars.Size = new System.Drawing.Size(312, 152);
            this.pnlToolbars.TabIndex = 10;
            // 
            // lblImporting
            // 
            this.lblImporting.Location = new System.Drawing.Point(344, 104);
            this.lblImporting.Name = "lblImporting";
            this.lblImporting.Size = new System.Drawing.Size(88, 16);
            this.lblImporting.TabIndex = 49;
            this.lblImporting.Text = "Importing...";
            this.lblImporting.Visible = false;
            // 
            // ultraProgressBar1
            // 
            this.ultraProgressBar1.Location = new System.Drawing.Point(344, 120);
            this.ultraProgressBar1.Name = "ultraProgressBar1";
            this.ultraProgressBar1.Size = new System.Drawing.Size(80, 16);
            this.ultraProgressBar1.TabIndex = 50;
            this.ultraProgressBar1.Text = "[Formatted]";
            this.ultraProgressBar1.TextVisible = false;
            this.ultraProgressBar1.Visible = false;
            // 
            // ImportToolbarControlsDialog
            // 
            this.AcceptButton = this.cmdImport;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(442, 493);
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.ultraProgressBar1,
																		  this.lblImporting,
																		  this.pnlToolbars,
																		  this.lblSelectToolbarControls,
																		  this.cmdCancel,
																		  this.cmdImport,
																		  this.groupBox1});
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(448, 352);
            this.Name = "ImportToolbarControlsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Toolbar Controls";
            this.groupBox1.ResumeLayout(false);
            this.pnlImageListOptions.ResumeLayout(false);
            this.pnlImageOptions.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion


		/// <summary>
		/// Creates a unique tool name based upon the given base name
		/// </summary>
		/// <param name="baseName"></param>
		/// <returns></returns>
		private string GetUniqueToolName(string baseName)
		{
			// If the base name has not already been used, then just use it.
			//
			if( null != baseName && 0 < baseName.Length && 
				!this.toolbarsManager.Tools.Exists(baseName) )
				return baseName;

			// Generate a unique suffix based upon the other names that have
			// already been used.
			//
			string retStr = baseName;
			// Appends 1, 2, 3 and so on to the base name until the manager has no tool with that
			// key; if "Save" and "Save1" both exist, the result is "Save2". A null or empty base
			// name drops through to here and yields "1" (or the first free number).
			for( int i = 1; i < 5000; i++ )
			{
				// Reached when the base name is empty or already taken; after 4999 failed suffixes
				// the method returns an empty string.
				if (!this.toolbarsManager.Tools.Exists(retStr + i))
				{
					retStr = retStr + i;
					return retStr;
				}
			}

			// If a unique name cannot be created, then return an empty string.
			//
			return string.Empty;
		}
        /// <summary>
        /// Creates a unique toolbar name based upon a given name
        /// </summary>
        /// <param name="baseName"></param>
        /// <returns></returns>
        private string GetUniquToolbarName(string baseName)
        {
            // If the base name has not already been used, then just use it.
            //
            if (null != baseName && 0 < baseName.Length &&
                !this.toolbarsManager.Toolbars.Exists(baseName))
                return baseName;

            // Generate a unique suffix based upon the other names that have
            // already been used.
            //
            string retStr = baseName;
            // Same scheme as GetUniqueToolName, but checked against the manager's Toolbars
            // collection; for example, "File" becomes "File1" when a toolbar keyed "File" already
            // exists.
            for (int i = 1; i < 5000; i++)
            {
                if (!this.toolbarsManager.Toolbars.Exists(retStr + i))
                {
                    retStr = retStr + i;
                    return retStr;
                }
            }

            // If a unique name cannot be created, then return an empty string.
            //
            return string.Empty;
        }
        /// <summary>
        /// Returns the index of the image in a given image list
        /// </summary>
        /// <param name="imageList"></param>
        /// <param name="icon"></param>
        /// <returns></returns>
        private static int IndexOfIconInImageList(ImageList imageList, Icon icon)
        {
            // Matches by object reference, not by pixels, so only the exact instance stored in the
            // list is found; it returns -1 when no entry is that instance.
            for (int i = 0; i < imageList.Images.Count; i++)
                if (Object.ReferenceEquals(imageList.Images[i], icon))
                    return i;

            return -1;
        }
        /// <summary>
        /// Initialize the Dialog
        /// </summary>
        private void InitDialog()
        {
            // With no image list on the manager, only direct assignment is possible. Checking
            // opAddImagesToTool raises its CheckedChanged handler, which enables pnlImageOptions.
            if (null == this.toolbarsManager.ImageListSmall && null == this.toolbarsManager.ImageListLarge)
            {
                this.opAddImagesToTool.Checked = true;
                this.opAddImagesToImagelist.Enabled = false;
                pnlImageListOptions.Enabled = false;
            }
            else
            {
                // Checking this radio raises opAddImagesToImagelist_CheckedChanged, which enables
                // the list panel and each list radio whose list exists. pnlImageOptions is
                // disabled here by hand because its own handler does not fire while
                // opAddImagesToTool stays unchecked.
                opAddImagesToImagelist.Checked = true;
                pnlImageOptions.Enabled = false;

                // The small list is preferred; the large list is chosen only when the small one is
                // null, so the checked radio always refers to a list that exists.
                if (null != this.toolbarsManager.ImageListSmall)
                    this.opImageListSmall.Checked = true;
                else 
                    this.opImageListLarge.Checked = true;
                
            }
            // A null array leaves the picker panel empty, so Import can never become enabled.
            ToolBar[] toolbars = toolbarsManager.FormToolbarControls;
            if (null == toolbars)
                return;
            
            int y = 0;
            for (int i = 0; i < toolbars.Length; i++)
            {
                ToolbarPickerControl c = new ToolbarPickerControl();
                c.Initialize(toolbars[i]);
                

                // Pickers are stacked top to bottom, with y being the running total of their
                // heights. The width leaves room for a vertical scroll bar so the pickers are not
                // covered when scrolling starts.
                c.Location = new Point(0,y);
                c.Width = pnlToolbars.Width - SystemInformation.VerticalScrollBarWidth;
                
                pnlToolbars.Controls.Add(c);
                c.Visible = true;
                y = y + c.Height;
                // For example, three pickers 60 pixels high give y = 180, which is more than the
                // 152-pixel panel, so the scroll area grows to 180 and the panel scrolls.
                if (pnlToolbars.Height < y)
                    pnlToolbars.AutoScrollMinSize = new Size(pnlToolbars.Width, y);

                // The handler is attached after the picker is initialized and added, so any
                // selection change made during Initialize does not reach it.
                c.OnSelectionChanged += new ToolbarPickerControl.OnSelectionChangedEventHandler(OnToolBarSelectionChanged);

            }
        }

        /// <summary>
        /// Enables Import only when at least one picker is selected, and stops scanning at the
        /// first one it finds; it is re-evaluated on every change from any picker.
        /// </summary>
        private void OnToolBarSelectionChanged(object sender, EventArgs e)
        {
            bool selected = false;

            foreach(Control c in pnlToolbars.Controls)
            {
                if (null == c)
                    continue;

                ToolbarPickerControl ribPcr = c as ToolbarPickerControl;
                if (null == ribPcr)
                    continue;

                if (ribPcr.Selected)
                {
                    selected = true;
                    break;
                }
            }

            cmdImport.Enabled = selected;
        }
        /// <summary>
        /// Process the Selected Toolbars
        /// </summary>
        /// <param name="toolbars"></param>
        private void ProcessSelectedToolbars(ToolBar[] toolbars)
        {
            // The array is used only for this null check; the toolbars actually imported come from
            // the selected pickers.
            if (null == toolbars)
                return;
            
            foreach (Control c in pnlToolbars.Controls)
            {
                if (null == c)
                    continue;

                ToolbarPickerControl ribPcr = c as ToolbarPickerControl;
                if (null == ribPcr)
                    continue;
                
                if (   !ribPcr.Selected 
                    || null == ribPcr.Toolbar)
                    continue;

                // The toolbar's Text is preferred and its Name is the fallback. Spaces are removed
                // before the name is made unique, and the resulting key is also used as the
                // caption, so "Main Bar" appears as "MainBar".
                string tbName = ToolbarsManagerUtilities.IsNullOrEmpty(ribPcr.Toolbar.Text)?ribPcr.Toolbar.Name:ribPcr.Toolbar.Text;
                // Create Toolbar
                UltraToolbar newToolbar = new UltraToolbar(GetUniquToolbarName(tbName.Replace(" ", "")));
                
                newToolbar.Text = newToolbar.Key;
                
                newToolbar.Visible = ribPcr.Toolbar.Visible;

                // Only Underneath and Right are mapped; any other alignment leaves the new
                // toolbar's default caption placement.
                switch (ribPcr.Toolbar.TextAlign)
                {
                    case ToolBarTextAlign.Underneath:
                        newToolbar.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.BelowImage;
                        break;
                    case ToolBarTextAlign.Right:
                        newToolbar.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.RightOfImage;
                        break;
                }

                // A BorderStyle of None, or any unmapped value, leaves the default docked border
                // style unchanged.
                switch (ribPcr.Toolbar.BorderStyle)
                {
                    case System.Windows.Forms.BorderStyle.FixedSingle:
                        newToolbar.Settings.BorderStyleDocked = Infragistics.Win.UIElementBorderStyle.Solid;
                        break;
                    case System.Windows.Forms.BorderStyle.Fixed3D:
                        newToolbar.Settings.BorderStyleDocked = Infragistics.Win.UIElementBorderStyle.Etched;
                        break;
                }

                // Fill and None have no matching docked position, so those toolbars keep the
                // default position.
                switch (ribPcr.Toolbar.Dock)
                {
                    case DockStyle.Left:
                        newToolbar.DockedPosition = DockedPosition.Left;
                        break;
                    case DockStyle.Top:
                        newToolbar.DockedPosition = DockedPosition.Top;
                        break;
                    case DockStyle.Right:
                        newToolbar.DockedPosition = DockedPosition.Right;
                        break;
                    case DockStyle.Bottom:
                        newToolbar.DockedPosition = DockedPosition.Bottom;
                        break;
                }

                // The toolbar is added to the manager before its tools, so the newToolbar.Tools
                // calls below act on a toolbar the manager already owns.
                this.toolbarsManager.Toolbars.Add(newToolbar);

                // Process tools in this Toolbar
                // 
                ToolBase tool = null;
                // Set when a separator is seen and cleared once it is applied. The next real
                // button starts a new group, and several separators in a row collapse into one
                // group break.
                bool isFirstInGroup = false;
                
                string toolName = string.Empty;
                
                // The tool variable is reused across buttons; every button style except Separator
                // assigns a new tool before it is used below.
                foreach (ToolBarButton tb in ribPcr.Toolbar.Buttons)
                {
                    // Button Text is preferred, then the designer site name. Each style supplies
                    // its own fallback name when both are empty.
                    toolName = string.Empty;

                    if (tb.Text.Length > 0)
                        toolName = tb.Text;
                    else if(tb.Site != null)
                        toolName = tb.Site.Name;
                    
                    // create a tool of the type
                    switch (tb.Style)
                    {
                        case ToolBarButtonStyle.DropDownButton:
                            if (toolName.Length == 0)
                                toolName = "PopupMenuTool";

                            tool = new PopupMenuTool(GetUniqueToolName(toolName.Replace(" ", "")));
                            // The segmented arrow style is applied only when the source toolbar
                            // shows drop-down arrows.
                            if (ribPcr.Toolbar.DropDownArrows)
                                ((PopupMenuTool)tool).DropDownArrowStyle = DropDownArrowStyle.Segmented;

                            break;
                        case ToolBarButtonStyle.PushButton:
                            if (toolName.Length == 0)
                                toolName = "ButtonTool";

                            tool = new ButtonTool(GetUniqueToolName(toolName.Replace(" ", "")));
                            break;

                        // A separator creates no tool and does not call PerformStep, so with
                        // separators present the progress bar stops short of its Maximum.
                        case ToolBarButtonStyle.Separator:
                            isFirstInGroup = true;
                            continue;
                        case ToolBarButtonStyle.ToggleButton:
                            if (toolName.Length == 0)
                                toolName = "StateButtonTool";

                            tool = new StateButtonTool(GetUniqueToolName(toolName.Replace(" ", "")));
                            ((StateButtonTool)tool).Checked = tb.Pushed;
                            break;
                    }
                
                    // Set the tool's properties
                    //
                    tool.SharedProps.Category = txtCategory.Text;
                    // SharedProps apply to the tool wherever it appears, so every instance of it
                    // shares the category, enabled state, caption, tag and tooltip.
                    tool.SharedProps.Enabled = tb.Enabled;
                
                    tool.SharedProps.Caption = tb.Text;
                    tool.SharedProps.Tag = tb.Tag;
                    tool.SharedProps.ToolTipText = tb.ToolTipText;
                
                    // Deal with giving the tool an image
                    Object image = null;

                    // ImageIndex takes priority over ImageKey; a button with neither gets no
                    // image.
                    if (tb.ImageIndex > -1)
                        image = ribPcr.Toolbar.ImageList.Images[tb.ImageIndex];
                    else if (null != tb.ImageKey && tb.ImageKey.Length > 0)
                        image = ribPcr.Toolbar.ImageList.Images[tb.ImageKey];

                    // Text plus image is shown only when the button has a caption; otherwise the
                    // tool keeps its default display style.
                    if (null != image)
                    {
                        if (null != tool.SharedProps.Caption &&
                            tool.SharedProps.Caption.Length > 0)
                            tool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;

                        // To Tool
                        if (this.opAddImagesToTool.Checked)
                        {
                            // In direct mode the Image object itself is stored on the appearance,
                            // not an index into a list.
                            if (this.opAssignToSmallImage.Checked)
                                tool.SharedProps.AppearancesSmall.Appearance.Image = image;
                            else
                                tool.SharedProps.AppearancesLarge.Appearance.Image = image;

                        }
                            // To the image lists
                        else
                        {
                            // Exactly one of these casts is expected to succeed; icons and bitmaps
                            // are added to the list through different Add overloads.
                            Icon icon = image as Icon;
                            Image bmp = image as Image;

                            if (opImageListSmall.Checked)
                            {
                                if (icon != null)
                                {
                                    // The icon overload returns nothing, so the new index is
                                    // looked up afterwards; if the lookup returns -1, the tool
                                    // gets no image from the list.
                                    this.toolbarsManager.ImageListSmall.Images.Add(icon);
                                    int index = IndexOfIconInImageList(this.toolbarsManager.ImageListSmall, icon);
                                    if (index > -1)
                                        tool.SharedProps.AppearancesSmall.Appearance.Image = index;
                                }
                                else
                                {
                                    // The bitmap overload returns the new index directly, and the
                                    // source list's transparent color is passed along so that
                                    // color stays transparent in the manager's list.
                                    tool.SharedProps.AppearancesSmall.Appearance.Image = this.toolbarsManager.ImageListSmall.Images.Add(bmp, ribPcr.Toolbar.ImageList.TransparentColor);
                                }
                            }
                            else
                            {
                                if (icon != null)
                                {
                                    this.toolbarsManager.ImageListLarge.Images.Add(icon);
                                    // The same icon handling as for the small list, but it targets
                                    // the large list and the large appearance.
                                    int index = IndexOfIconInImageList(this.toolbarsManager.ImageListLarge, icon);
                                    if (index > -1)
                                        tool.SharedProps.AppearancesLarge.Appearance.Image = index;
                                }
                                else
                                {
                                    tool.SharedProps.AppearancesLarge.Appearance.Image = this.toolbarsManager.ImageListLarge.Images.Add(bmp, ribPcr.Toolbar.ImageList.TransparentColor);
                                }
                            }
                        }
                    }

                    // Add the tool to the Manager and the Toolbar with the correct visibility
                    this.toolbarsManager.Tools.Add(tool);
                    // Adding to the manager creates the tool's shared definition; adding to the
                    // toolbar creates a per-toolbar instance. Tools[tool.Key] then fetches that
                    // instance so InstanceProps affect only this toolbar.
                    newToolbar.Tools.Add(tool);

                    // The source button's visibility is carried over as an explicit True or False,
                    // never left at the default.
                    newToolbar.Tools[tool.Key].InstanceProps.Visible = (tb.Visible) ? DefaultableBoolean.True : DefaultableBoolean.False;

                    if (isFirstInGroup)
                    {
                        newToolbar.Tools[tool.Key].InstanceProps.IsFirstInGroup = true;
                        isFirstInGroup = false;
                    }

                    // One step for each non-separator button, matching the per-button count made
                    // in SetupProgressBar.
                    ultraProgressBar1.PerformStep();
                }
            }
        }
        /// <summary>
        /// Initialize the progress bar
        /// </summary>
        private void SetupProgressBar()
        {
            // The step total is the number of buttons in all selected toolbars; for example,
            // selected toolbars with 5 and 3 buttons give a Maximum of 8.
            int stepCount = 0;

            foreach (Control c in pnlToolbars.Controls)
            {
                if (null == c)
                    continue;

                ToolbarPickerControl ribPcr = c as ToolbarPickerControl;
                if (null == ribPcr)
                    continue;

                if (ribPcr.Selected)
                {
                    stepCount += ribPcr.Toolbar.Buttons.Count;
                }
            }

            ultraProgressBar1.Minimum = 0;
            ultraProgressBar1.Maximum = stepCount;
            ultraProgressBar1.Value = 0;
            ultraProgressBar1.Step = 1;
            ultraProgressBar1.Visible = true;
            // The import runs on the UI thread without pumping messages, so the bar and label are
            // refreshed here to paint before work starts.
            ultraProgressBar1.Refresh();
            lblImporting.Visible = true ;
            lblImporting.Refresh();
        }

        #region Events

        /// <summary>
        /// ClosingDialog without making any changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Import Control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdImport_Click(object sender, System.EventArgs e)
        {
            // With no form toolbars the click returns early and the dialog stays open; in every
            // other case the finally block closes it.
            ToolBar[] toolbars = toolbarsManager.FormToolbarControls;
            if (null == toolbars)
                return;

            // Any exception from setup or processing leads to the error message. Toolbars and
            // tools added before the failure stay in the manager.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                SetupProgressBar();

                ProcessSelectedToolbars(toolbars);

                Cursor.Current = Cursors.Arrow;

                // Give the user the good news
                //
                UltraMessageBox.UltraMessageBoxManager.Show(this, Infragistics.Shared.SR.GetString("ImportToolbarControlsDlg_ImportSuccessful"),
                    Infragistics.Shared.SR.GetString("ImportToolbarControlsDlg_ImportSuccessfulTitle"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
            catch
            {
                Cursor.Current = Cursors.Arrow;
                UltraMessageBox.UltraMessageBoxManager.Show(this, Infragistics.Shared.SR.GetString("ImportToolbarControlsDlg_ImportError"),
                    Infragistics.Shared.SR.GetString("ImportToolbarControlsDlg_ImportErrorTitle"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
            finally
            {
                // Runs after both the success and the error message, hiding the progress UI and
                // closing the dialog in either case.
                ultraProgressBar1.Visible = false;
                lblImporting.Visible = false;
                this.Close();
            }
        }

        /// <summary>
        /// Because the two option radios share a group box, unchecking this one happens when the
        /// other is checked, and the list panel is then disabled.
        /// </summary>
        private void opAddImagesToImagelist_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!opAddImagesToImagelist.Checked)
            {
                pnlImageListOptions.Enabled = false;
                return;
            }

            pnlImageListOptions.Enabled = true;
            
            // Each list radio is enabled only when its image list exists. If both exist and
            // neither is checked, small is chosen so that a target is always selected.
            opImageListSmall.Enabled = (null != this.toolbarsManager.ImageListSmall);
            opImageListLarge.Enabled = (null != this.toolbarsManager.ImageListLarge);

            if (opImageListSmall.Enabled && opImageListLarge.Enabled && !opImageListSmall.Checked && !opImageListLarge.Checked)
                opImageListSmall.Checked = true;

        }

        /// <summary>
        /// Keeps the small/large image radios usable only in direct mode and defaults them to small
        /// when neither is checked.
        /// </summary>
        private void opAddImagesToTool_CheckedChanged(object sender, System.EventArgs e)
        {
            pnlImageOptions.Enabled = opAddImagesToTool.Checked;
            if (opAddImagesToTool.Checked && !opAssignToSmallImage.Checked && !opAssignToLargeImage.Checked)
                opAssignToSmallImage.Checked = true;
        }

        #endregion //Events
    }
}
