/*
 * Shows a dialog that lists the items of an MDI window-list tool and lets the user activate,
 * close, minimize or arrange the windows behind them. On Load, InitDialog hides each command
 * button according to the tool's display-style settings and tabbed-MDI mode. It then fills the
 * list box from ListToolItems in the same order, so a list index is also a tool-item index. It
 * also enables buttons according to the selection. Activate does not activate anything itself: it
 * closes the dialog and records the chosen index, which is read back through IndexToActivate.
 * Style-library, style-set and app-styling changes are passed on to the inbox styler that covers
 * the list box and the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Derives from the app-styled dialog base, whose style-change hooks are overridden at the end
	/// to keep the inbox styler in step.
	/// </summary>
	internal class MoreWindowsDialog : Infragistics.Win.AppStyling.AppStyledDialogBase
	{
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		#region Controls
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbarsManager;
		
		private Infragistics.Win.Misc.UltraButton cmdCloseWindows;
		private Infragistics.Win.Misc.UltraButton cmdTileHorizontally;
		
        private Infragistics.Win.Misc.UltraButton cmdClose;
        private Infragistics.Win.Misc.UltraButton cmdTileVertically;

		private Infragistics.Win.Misc.UltraButton cmdActivate;
		
		private System.Windows.Forms.ListBox lstWindows;
		
		private Infragistics.Win.Misc.UltraButton cmdCascade;
		
		private Infragistics.Win.Misc.UltraButton cmdArrangeIcons;
		
		private Infragistics.Win.Misc.UltraButton cmdMinimize;
		#endregion
		private MdiWindowListTool mdiWindowListTool;
		private Infragistics.Win.AppStyling.Runtime.InboxControlStyler inboxControlStyler1;
		private Infragistics.Win.Misc.UltraGroupBox backgroundPanel;
		/// <summary>
		/// Stays -1 unless Activate runs while exactly one list entry is selected, so -1 means no
		/// window was chosen.
		/// </summary>
		private int indexToActivate = -1;

		/// <summary>
		/// The two arguments are stored but not read until the Load event, where InitDialog and the
		/// button logic dereference both of them.
		/// </summary>
		internal MoreWindowsDialog(UltraToolbarsManager toolbarsManager, MdiWindowListTool mdiWindowListTool)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must follow InitializeComponent, because it assigns text to controls that only exist
			// once that call has created them.
			this.InitializeDialogStrings();

			this.toolbarsManager = toolbarsManager;

			this.mdiWindowListTool = mdiWindowListTool;

			// The later false assignments override the first two, so the form ends with a fixed
			// dialog border and a control box but no maximize or minimize box.
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = true;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			// remove maximize and minimize buttons
			this.MaximizeBox = false;
			this.MinimizeBox = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // InitializeComponent always creates the container, but the null check still keeps
            // Dispose from throwing if construction failed before that point.
            if (disposing && this.components != null)
				components.Dispose();

			base.Dispose( disposing );
		}

        /// <summary>
        /// This method handles initialization of controls and does layout stuff
        /// </summary>
		private void InitializeComponent()
		{
            // Instantiate the components collection
            //
			this.components = new System.ComponentModel.Container();
			this.cmdCloseWindows = new Infragistics.Win.Misc.UltraButton();
			this.cmdTileHorizontally = new Infragistics.Win.Misc.UltraButton();
			this.cmdClose = new Infragistics.Win.Misc.UltraButton();
			this.cmdTileVertically = new Infragistics.Win.Misc.UltraButton();
			
            // Instantiate the controls being used
            //
			this.cmdActivate = new Infragistics.Win.Misc.UltraButton();
			this.lstWindows = new System.Windows.Forms.ListBox();
			this.cmdCascade = new Infragistics.Win.Misc.UltraButton();
			this.cmdArrangeIcons = new Infragistics.Win.Misc.UltraButton();
			this.cmdMinimize = new Infragistics.Win.Misc.UltraButton();
			this.inboxControlStyler1 = new Infragistics.Win.AppStyling.Runtime.InboxControlStyler(this.components);

			this.backgroundPanel = new Infragistics.Win.Misc.UltraGroupBox();
			((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundPanel)).BeginInit();
			this.backgroundPanel.SuspendLayout();
			this.SuspendLayout();

			// 
			// cmdCloseWindows
			// 
            // Close Window(s) button should not be Enabled initially because there are no 
            // windows selected initially and hence this command is not available.
            //
            this.cmdCloseWindows.Enabled = false;
			this.cmdCloseWindows.Location = new System.Drawing.Point(272, 50);
			this.cmdCloseWindows.Name = "cmdCloseWindows";
			this.cmdCloseWindows.Size = new System.Drawing.Size(184, 25);
			this.cmdCloseWindows.TabIndex = 2;
			this.cmdCloseWindows.Text = "&Close Window(s)";
			this.cmdCloseWindows.Click += new System.EventHandler(this.cmdCloseWindows_Click);
			// 
			// cmdTileHorizontally
			// 
			// This command should initially be disabled.
			this.cmdTileHorizontally.Enabled = false;

			this.cmdTileHorizontally.Location = new System.Drawing.Point(272, 121);
			this.cmdTileHorizontally.Name = "cmdTileHorizontally";
			this.cmdTileHorizontally.Size = new System.Drawing.Size(184, 25);
			this.cmdTileHorizontally.TabIndex = 3;

			this.cmdTileHorizontally.Text = "Tile &Horizontally";
			
            this.cmdTileHorizontally.Click += new System.EventHandler(this.cmdTileHorizontally_Click);
			
            // 
			// cmdClose
            // 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(272, 249);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(184, 25);
			this.cmdClose.TabIndex = 6;
			this.cmdClose.Text = "C&lose";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);

			// 
			// cmdTileVertically
			// 
			// This command should initially be disabled.
            this.cmdTileVertically.Enabled = false;
			this.cmdTileVertically.Location = new System.Drawing.Point(272, 150);
			this.cmdTileVertically.Name = "cmdTileVertically";
			this.cmdTileVertically.Size = new System.Drawing.Size(184, 25);
			this.cmdTileVertically.TabIndex = 4;
            
			this.cmdTileVertically.Text = "Tile &Vertically";
            
			this.cmdTileVertically.Click += new System.EventHandler(this.cmdTileVertically_Click);
			
            // 
			// cmdActivate
            // 
			// This command should initially be disabled.
            this.cmdActivate.Enabled = false;
			this.cmdActivate.Location = new System.Drawing.Point(272, 11);
			this.cmdActivate.Name = "cmdActivate";
			this.cmdActivate.Size = new System.Drawing.Size(184, 25);
			this.cmdActivate.TabIndex = 1;
			this.cmdActivate.Text = "&Activate";
			this.cmdActivate.Click += new System.EventHandler(this.cmdActivate_Click);
			// 
			// lstWindows
			// 
			this.lstWindows.IntegralHeight = false;
			this.lstWindows.Location = new System.Drawing.Point(8, 11);
			this.lstWindows.Name = "lstWindows";
			this.lstWindows.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstWindows.Size = new System.Drawing.Size(256, 264);


			inboxControlStyler1.SetStyleSettings(this.lstWindows, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));

			this.lstWindows.TabIndex = 0;
			this.lstWindows.SelectedIndexChanged += new System.EventHandler(this.lstWindows_SelectedIndexChanged);
			this.lstWindows.DoubleClick += new System.EventHandler(this.lstWindows_DoubleClick);
			// 
			// cmdCascade
			// 
			this.cmdCascade.Location = new System.Drawing.Point(272, 179);
			this.cmdCascade.Name = "cmdCascade";
			this.cmdCascade.Size = new System.Drawing.Size(184, 25);
			this.cmdCascade.TabIndex = 5;
			this.cmdCascade.Text = "Casca&de";
			this.cmdCascade.Click += new System.EventHandler(this.cmdCascade_Click);
			// 
			// cmdArrangeIcons
			// 

			// This command should initially be disabled.
            this.cmdArrangeIcons.Enabled = false;
			this.cmdArrangeIcons.Location = new System.Drawing.Point(272, 208);
			this.cmdArrangeIcons.Name = "cmdArrangeIcons";
			this.cmdArrangeIcons.Size = new System.Drawing.Size(184, 25);
			this.cmdArrangeIcons.TabIndex = 5;
			this.cmdArrangeIcons.Text = "Arrange Icons";
			this.cmdArrangeIcons.Click += new System.EventHandler(this.cmdArrangeIcons_Click);
			// 
			// cmdMinimize
			// 
            // Minimize Window(s) button should not be Enabled initially because there are no 
            // windows in the list initially and hence this command is not available.
            //
            this.cmdMinimize.Enabled = false;
			this.cmdMinimize.Location = new System.Drawing.Point(272, 79);
			this.cmdMinimize.Name = "cmdMinimize";
			this.cmdMinimize.Size = new System.Drawing.Size(184, 25);
			this.cmdMinimize.TabIndex = 2;
			this.cmdMinimize.Text = "Minimize Window(s)";
			this.cmdMinimize.Click += new System.EventHandler(this.cmdMinimize_Click);
			// 
			// backgroundPanel
			// 
			this.backgroundPanel.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
			this.backgroundPanel.Controls.Add(this.cmdClose);
			this.backgroundPanel.Controls.Add(this.cmdTileHorizontally);
			this.backgroundPanel.Controls.Add(this.cmdArrangeIcons);
			this.backgroundPanel.Controls.Add(this.cmdCascade);
			this.backgroundPanel.Controls.Add(this.cmdTileVertically);
			this.backgroundPanel.Controls.Add(this.cmdCloseWindows);
			this.backgroundPanel.Controls.Add(this.lstWindows);
			this.backgroundPanel.Controls.Add(this.cmdActivate);
			this.backgroundPanel.Controls.Add(this.cmdMinimize);
			this.backgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.backgroundPanel.Location = new System.Drawing.Point(0, 0);
			this.backgroundPanel.Name = "backgroundPanel";
			this.backgroundPanel.Size = new System.Drawing.Size(466, 285);
			this.backgroundPanel.TabIndex = 7;
			// 
			// MoreWindowsDialog
			// 
			this.AcceptButton = this.cmdActivate;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(466, 285);

			// Don't want to show the controlbox since Minimize/Maximize buttons have been 
			// removed
            this.ControlBox = false;
			
			this.Controls.Add(this.backgroundPanel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;

			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MoreWindowsDialog";

			inboxControlStyler1.SetStyleSettings(this, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));

			this.Text = "More Windows...";
			this.Load += new System.EventHandler(this.MoreWindowsDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundPanel)).EndInit();
			this.backgroundPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Replaces the literal captions set in InitializeComponent with resource strings. The
		/// title set here is replaced again on Load by the tool's MoreItemsText.
		/// </summary>
		private void InitializeDialogStrings()
		{
			this.cmdCloseWindows.Text = Infragistics.Shared.SR.GetString("MoreWindowsDlgCloseWindows");
			this.cmdTileHorizontally.Text = Infragistics.Shared.SR.GetString("MoreWindowsDlgTileHorz");
			this.cmdClose.Text = Infragistics.Shared.SR.GetString("MoreWindowsDlgClose");
			this.cmdTileVertically.Text = Infragistics.Shared.SR.GetString("MoreWindowsDlgTileVert");
			this.cmdActivate.Text = Infragistics.Shared.SR.GetString("MoreWindowsDlgActivate");
			this.cmdCascade.Text = Infragistics.Shared.SR.GetString("MoreWindowsDlgCascade");
			this.cmdArrangeIcons.Text = Infragistics.Shared.SR.GetString("MoreWindowsDlgArrangeIcons");
			this.cmdMinimize.Text = Infragistics.Shared.SR.GetString("MoreWindowsDlgMinWindows");
			// Mnemonic ampersands are stripped because a caption bar shows them literally instead
			// of underlining a letter.
			this.Text = Utilities.StripMnemonics(Infragistics.Shared.SR.GetString("MoreWindowsDlgMoreWindows"));

			this.AccessibleName = this.Text;
			// The list box has no caption of its own, so it reuses the dialog title as its
			// accessible name.
			this.lstWindows.AccessibleName = this.AccessibleName;
			this.cmdCloseWindows.AccessibleDescription = Infragistics.Shared.SR.GetString("MoreWindowsDlgCloseWindows_AccessibleDescription");
			this.cmdTileHorizontally.AccessibleDescription = Infragistics.Shared.SR.GetString("MoreWindowsDlgTileHorz_AccessibleDescription");
			this.cmdTileVertically.AccessibleDescription = Infragistics.Shared.SR.GetString("MoreWindowsDlgTileVert_AccessibleDescription");
			this.cmdActivate.AccessibleDescription = Infragistics.Shared.SR.GetString("MoreWindowsDlgActivate_AccessibleDescription");
			this.cmdCascade.AccessibleDescription = Infragistics.Shared.SR.GetString("MoreWindowsDlgCascade_AccessibleDescription");
			this.cmdArrangeIcons.AccessibleDescription = Infragistics.Shared.SR.GetString("MoreWindowsDlgArrangeIcons_AccessibleDescription");
			this.cmdMinimize.AccessibleDescription = Infragistics.Shared.SR.GetString("MoreWindowsDlgMinWindows_AccessibleDescription");
			this.cmdClose.AccessibleName = this.cmdClose.Text;
		}
		
		#region Event handlers

		private void MoreWindowsDialog_Load(object sender, System.EventArgs e)
		{
			// Initialize the value of the list
			this.InitDialog();
		}
		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void cmdActivate_Click(object sender, System.EventArgs e)
		{
			// The list allows extended multiple selection, so Activate only acts for a single
			// selection. With zero or several entries selected, a click does nothing.
			if ( this.lstWindows.SelectedIndices.Count == 1 )
			{
                this.Close( );

				// The list can change once the dialog has been closed, so the
				// index to activate is stored here and used by the caller after
				// the modal dialog has been closed.
				this.indexToActivate = this.lstWindows.SelectedIndex;
			}
		}
		/// <summary>
		/// Closes every selected form, then rebuilds the tool's list and the list box so that
		/// closed windows disappear.
		/// </summary>
		private void cmdCloseWindows_Click(object sender, System.EventArgs e)
		{
			int i;

            // Close the window corresponding to selected item in the list box
			for( i = 0; i < lstWindows.SelectedIndices.Count; ++i )
			{
				// Selected indices map straight into ListToolItems because LoadWindowList adds
				// exactly one list entry per tool item, in order. Entries whose value is not a
				// Form are skipped by the null check.
				int index = this.lstWindows.SelectedIndices[i];
                Form f = this.mdiWindowListTool.ListToolItems[index].Value as Form;

				if ( null != f)
					f.Close();
			}

			// Need to refresh the list after a close or it will show items
			// that were closed before the dialog was closed.
			mdiWindowListTool.RefreshWindowList();

			// We need to reload the window list since the window has closed.
			//
			this.LoadWindowList();
		}
		/// <summary>
		/// Like the handlers below, this forwards to the tool and leaves the dialog open. The list
		/// box is not reloaded afterwards.
		/// </summary>
		private void cmdTileHorizontally_Click(object sender, EventArgs e)
		{
            mdiWindowListTool.TileWindowsHorizontally( );
		}
        private void cmdTileVertically_Click( object sender, System.EventArgs e )
        {
            mdiWindowListTool.TileWindowsVertically();
        }
		private void cmdMinimize_Click(object sender, System.EventArgs e)
		{
			this.mdiWindowListTool.MinimizeAllWindows();
		}
		private void cmdCascade_Click(object sender, System.EventArgs e)
		{
			this.mdiWindowListTool.CascadeWindows();
		}
		private void cmdArrangeIcons_Click(object sender, System.EventArgs e)
		{
			this.mdiWindowListTool.ArrangeIcons();
		}
		private void lstWindows_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // We want to enable or disable the other commands based on 
            // the number of selected items.
            // 
			this.ResetCommandButtonsEnabledStatus();
		}
        // Double click activates the window.
        //
        private void lstWindows_DoubleClick(object sender, System.EventArgs e)
        {
            // Reuses the Activate handler, so a double-click obeys the same single-selection rule.
            this.cmdActivate_Click( this.cmdActivate, System.EventArgs.Empty );
        }
		#endregion

		private void InitDialog()
		{
			// Overrides the resource-string title from the constructor with the tool's own text.
			this.Text = Utilities.StripMnemonics(mdiWindowListTool.MoreItemsText);

            // If we're in TabbedMdi mode, we don't want to show the buttons.
            bool isTabbedMdi = this.toolbarsManager.IsTabbedMdi;

            // A button stays visible only when its display style is DisplayOnDialog or
            // DisplayOnMenuAndDialog. Tabbed MDI hides it regardless. For example, a cascade style
            // of DisplayOnDialog in tabbed MDI still hides Cascade.
            if (isTabbedMdi ||
                (mdiWindowListTool.DisplayArrangeIconsCommand != MdiWindowListCommandDisplayStyle.DisplayOnDialog &&
                 mdiWindowListTool.DisplayArrangeIconsCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog))
				this.cmdArrangeIcons.Visible = false;

            if (isTabbedMdi ||
                (mdiWindowListTool.DisplayCascadeCommand != MdiWindowListCommandDisplayStyle.DisplayOnDialog &&
                 mdiWindowListTool.DisplayCascadeCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog))
				this.cmdCascade.Visible = false;

			// Unlike the other commands, Close Window(s) does not check tabbed MDI. It depends
			// only on its display style.
			if ( ( mdiWindowListTool.DisplayCloseWindowsCommand != MdiWindowListCommandDisplayStyle.DisplayOnDialog &&
				   mdiWindowListTool.DisplayCloseWindowsCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog ) )
				this.cmdCloseWindows.Visible = false;

            if (isTabbedMdi ||
                (mdiWindowListTool.DisplayTileHorizontalCommand != MdiWindowListCommandDisplayStyle.DisplayOnDialog &&
                 mdiWindowListTool.DisplayTileHorizontalCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog))
			{
				this.cmdTileHorizontally.Visible = false;
			}

            if (isTabbedMdi ||
                (mdiWindowListTool.DisplayTileVerticalCommand != MdiWindowListCommandDisplayStyle.DisplayOnDialog &&
                 mdiWindowListTool.DisplayTileVerticalCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog))
			{
				this.cmdTileVertically.Visible = false;
			}

            if (isTabbedMdi ||
                (mdiWindowListTool.DisplayMinimizeCommand != MdiWindowListCommandDisplayStyle.DisplayOnDialog &&
                 mdiWindowListTool.DisplayMinimizeCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog))
				this.cmdMinimize.Visible = false;


			// The list must be loaded first, because the enable logic reads the item count.
			this.LoadWindowList();

			this.ResetCommandButtonsEnabledStatus( );
		}

		private void LoadWindowList()
		{
			// Clearing first keeps a reload after Close Window(s) from appending duplicates of
			// entries that are still open.
			this.lstWindows.Items.Clear();

            // The tool items can be more than just forms (e.g. separators),
            // so use the item's text when the value is not a form
            ListToolItemsCollection toolItems = mdiWindowListTool.ListToolItems;
            int toolItemsCount = toolItems.Count;

            for (int i = 0; i < toolItemsCount; i++)
            {
                ListToolItem item = toolItems[i];
                Form f = item.Value as Form;

                // A form entry shows the form's current caption. Any other item falls back to the
                // tool item's text, so positions still line up.
                this.lstWindows.Items.Add(f != null ? f.Text : item.Text);
            }
		}
		/// <summary>
		/// Called on every selection change and once on Load; it changes only the Enabled state,
		/// never Visible.
		/// </summary>
		private void ResetCommandButtonsEnabledStatus()
		{
            // Depending on the number of selected items in the window list 
            // either enable/disable the commands
            if ( this.lstWindows.SelectedIndices.Count < 1 )
            {
                this.cmdActivate.Enabled = false;
                this.cmdCloseWindows.Enabled = false;
            }
            else
            {
                this.cmdActivate.Enabled = ( this.lstWindows.SelectedIndices.Count == 1 )? true : false;
                this.cmdCloseWindows.Enabled = true;
            }

            // If this is a TabbedMDI or there are no windows in the list, we don't
            // want to allow commands that don't make sense.
            // 
            bool isTabbedMdi = this.toolbarsManager.IsTabbedMdi;

            // The arrange and minimize commands depend only on tabbed mode and on the list being
            // non-empty, never on the selection. A button hidden in InitDialog may still be set
            // enabled here.
            if (isTabbedMdi || this.lstWindows.Items.Count < 1)
            {
                this.cmdTileHorizontally.Enabled = false;
                this.cmdTileVertically.Enabled = false;
                
				this.cmdMinimize.Enabled = false;
                
				this.cmdArrangeIcons.Enabled = false;
                
				this.cmdCascade.Enabled = false;
            }
            else
            {
                this.cmdTileHorizontally.Enabled = true;
                this.cmdTileVertically.Enabled = true;
                this.cmdMinimize.Enabled = true;
                this.cmdArrangeIcons.Enabled = true;
                this.cmdCascade.Enabled = true;
            }

		}

		#region Properties and Methods
		/// <summary>
		/// Read after the dialog closes. A value of -1 means the dialog was dismissed without
		/// activating anything. Otherwise it is an index into ListToolItems as they were when the
		/// dialog closed.
		/// </summary>
		internal int IndexToActivate
		{
			get
			{
				return this.indexToActivate;
			}
		}
		#endregion Properties and Methods

        #region OnStyleLibraryNameChanged

        /// <summary>
        /// Overridden. Called when the <see cref="AppStyling.AppStyledBaseControl.StyleLibraryName"/> changes.
        /// </summary>
        /// <param name="styleLibraryName"></param>
        protected override void OnStyleLibraryNameChanged(string styleLibraryName)
        {
            // Keeps the list box and the dialog, which are registered with the inbox styler, on
            // the same style library as the base control.
            this.inboxControlStyler1.DefaultStyleLibraryName = styleLibraryName;

            base.OnStyleLibraryNameChanged(styleLibraryName);
        }

        #endregion //OnStyleLibraryNameChanged

        #region OnStyleSetNameChanged

        /// <summary>
        /// Called after the style set has been changed.
        /// </summary>
        /// <param name="styleSetName"></param>
        protected override void OnStyleSetNameChanged(string styleSetName)
        {
            // Sets the styler's default style set to the one the dialog uses before the base class
            // reacts to the change.
            this.inboxControlStyler1.DefaultStyleSetName = styleSetName;

            base.OnStyleSetNameChanged(styleSetName);
        }

        #endregion //OnStyleSetNameChanged

        #region OnUseAppStylingChanged

        /// <summary>
        /// Overridden. Called when the <see cref="AppStyling.AppStyledBaseControl.UseAppStyling"/> property changes
        /// </summary>
        /// <param name="useAppStyling"></param>
        protected override void OnUseAppStylingChanged(bool useAppStyling)
        {
            // Maps the boolean onto the styler's setting, so true gives Always and false gives
            // Never, with no default case.
            this.inboxControlStyler1.ApplyAppStyling = useAppStyling
                ? Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.Always
                : Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.Never;

            base.OnUseAppStylingChanged(useAppStyling);
        }

        #endregion //OnUseAppStylingChanged
    }
}
