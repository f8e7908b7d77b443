// CustomizeDialog: the run time customize dialog of the toolbars manager (toolbars, commands and options tabs),
// written from its callers; its tool context menu is the one of the designer customizers (DesignerUtilities).

using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The dialog that lets the user show, hide, create, rename, delete and reset toolbars, rearrange their commands
	/// and set the options of the toolbars while the manager is in customize mode.
	/// </summary>
	public class CustomizeDialog : Form, IToolbarCustomizer
	{
		#region Member Variables

		private readonly UltraToolbarsManager	toolbarsManager;
		private readonly bool					designMode;
		/// <summary>
		/// The dialog forwards every IToolbarCustomizer member and the tool context menu to this
		/// object, and disposes of it in Dispose.
		/// </summary>
		private readonly DialogCustomizer		customizer;
		private bool							useAppStyling = true;
		/// <summary>
		/// Set while LoadToolbars refills the toolbar list; lstToolbars_ItemCheck ignores check
		/// changes made during that time, so they are not written back to the toolbars' Visible.
		/// </summary>
		private bool							loadingToolbars;

		private TabControl						tabs;
		private CheckedListBox					lstToolbars;
		private Button							cmdNewToolbar;
		private Button							cmdRenameToolbar;
		private Button							cmdDeleteToolbar;
		private Button							cmdResetToolbar;
		private ListBox							lstCategories;
		private ListBox							lstCommands;
		private Button							cmdRearrangeCommands;
		private CheckBox						chkAlwaysShowFullMenus;
		private CheckBox						chkLargeIcons;
		private CheckBox						chkShowToolTips;
		private Button							cmdKeyboard;
		private Button							cmdLoadSave;
		private Button							cmdClose;

		/// <summary>Marks the width the dialog needs with large fonts (read by CustomizeDialogEx).</summary>
		protected Label							lblForSizingMinWidthWhenUsingLargeFonts;

		/// <summary>Marks the height the dialog needs with large fonts (read by CustomizeDialogEx).</summary>
		protected Label							lblForSizingMinHeightWhenUsingLargeFonts;

		#endregion // Member Variables

		#region Events

		/// <summary>
		/// Occurs after an item of a tool's context menu was clicked.
		/// </summary>
		internal event EventHandler OnToolContextMenuClicked;

		/// <summary>
		/// Occurs after a tool's context menu closed.
		/// </summary>
		internal event EventHandler OnToolContextMenuClosed;

		#endregion // Events

		#region Constructor

		/// <summary>
		/// The controls must exist before the toolbars, categories and option boxes are filled, so
		/// InitializeComponent runs first. Setting a box to checked raises CheckedChanged, and
		/// OnOptionChanged then writes the same value back to the manager.
		/// </summary>
		internal CustomizeDialog( UltraToolbarsManager toolbarsManager, bool designMode )
		{
			this.toolbarsManager = toolbarsManager;
			this.designMode = designMode;
			this.customizer = new DialogCustomizer( this );

			this.InitializeComponent();

			// The minimum size comes from the marker labels' positions as laid out in
			// InitializeComponent: Left 384 and Top 374.
			if ( !this.IsFullTrust )
				this.MinimumSize = new Size( this.lblForSizingMinWidthWhenUsingLargeFonts.Left, this.lblForSizingMinHeightWhenUsingLargeFonts.Top );

			this.LoadToolbars();
			DesignerUtilities.LoadCategoriesIntoControl( this.toolbarsManager, this.lstCategories, true, true );

			// Selecting the first category raises SelectedIndexChanged, which fills the command
			// list; with no categories the command list stays empty.
			if ( this.lstCategories.Items.Count > 0 )
				this.lstCategories.SelectedIndex = 0;

			// Only DefaultableBoolean.True checks the box; Default and False both show it
			// unchecked.
			this.chkAlwaysShowFullMenus.Checked = this.toolbarsManager.AlwaysShowMenusExpanded == DefaultableBoolean.True;
			this.chkLargeIcons.Checked = this.toolbarsManager.UseLargeImagesOnToolbar;
			this.chkShowToolTips.Checked = this.toolbarsManager.ShowToolTips;
		}

		/// <summary>
		/// Builds the three tabs and places every control at fixed pixel positions in a 384 by 360
		/// client area. Anchors let the lists grow with the form while the buttons keep to the
		/// right or bottom edge. Layout stays suspended until all controls are added.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabs = new TabControl();
			TabPage pageToolbars = new TabPage( SR.GetString( "CustomizeDlg_ToolbarsTab" ) );
			TabPage pageCommands = new TabPage( SR.GetString( "CustomizeDlg_CommandsTab" ) );
			TabPage pageOptions = new TabPage( SR.GetString( "CustomizeDlg_OptionsTab" ) );

			this.lstToolbars = new CheckedListBox();
			this.cmdNewToolbar = new Button();
			this.cmdRenameToolbar = new Button();
			this.cmdDeleteToolbar = new Button();
			this.cmdResetToolbar = new Button();
			this.lstCategories = new ListBox();
			this.lstCommands = new ListBox();
			this.cmdRearrangeCommands = new Button();
			this.chkAlwaysShowFullMenus = new CheckBox();
			this.chkLargeIcons = new CheckBox();
			this.chkShowToolTips = new CheckBox();
			this.cmdKeyboard = new Button();
			this.cmdLoadSave = new Button();
			this.cmdClose = new Button();
			this.lblForSizingMinWidthWhenUsingLargeFonts = new Label();
			this.lblForSizingMinHeightWhenUsingLargeFonts = new Label();

			this.SuspendLayout();

			// tabs
			this.tabs.Location = new Point( 8, 8 );
			this.tabs.Size = new Size( 368, 312 );
			this.tabs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tabs.TabPages.Add( pageToolbars );
			this.tabs.TabPages.Add( pageCommands );
			this.tabs.TabPages.Add( pageOptions );

			// toolbars tab
			this.lstToolbars.Location = new Point( 8, 8 );
			this.lstToolbars.Size = new Size( 232, 264 );
			this.lstToolbars.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lstToolbars.CheckOnClick = true;
			this.lstToolbars.ItemCheck += new ItemCheckEventHandler( this.lstToolbars_ItemCheck );
			this.lstToolbars.SelectedIndexChanged += new EventHandler( this.lstToolbars_SelectedIndexChanged );

			this.InitButton( this.cmdNewToolbar, "CustomizeDlg_NewToolbar", new Point( 248, 8 ), new EventHandler( this.cmdNewToolbar_Click ) );
			this.InitButton( this.cmdRenameToolbar, "CustomizeDlg_RenameToolbar", new Point( 248, 40 ), new EventHandler( this.cmdRenameToolbar_Click ) );
			this.InitButton( this.cmdDeleteToolbar, "CustomizeDlg_DeleteToolbar", new Point( 248, 72 ), new EventHandler( this.cmdDeleteToolbar_Click ) );
			this.InitButton( this.cmdResetToolbar, "CustomizeDlg_ResetToolbar", new Point( 248, 104 ), new EventHandler( this.cmdResetToolbar_Click ) );

			pageToolbars.Controls.AddRange( new Control[] { this.lstToolbars, this.cmdNewToolbar, this.cmdRenameToolbar, this.cmdDeleteToolbar, this.cmdResetToolbar } );

			// commands tab
			this.lstCategories.Location = new Point( 8, 8 );
			this.lstCategories.Size = new Size( 120, 232 );
			this.lstCategories.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.lstCategories.SelectedIndexChanged += new EventHandler( this.lstCategories_SelectedIndexChanged );

			this.lstCommands.Location = new Point( 136, 8 );
			this.lstCommands.Size = new Size( 216, 232 );
			this.lstCommands.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			this.InitButton( this.cmdRearrangeCommands, "CustomizeDlg_RearrangeCommands", new Point( 8, 248 ), new EventHandler( this.cmdRearrangeCommands_Click ) );
			this.cmdRearrangeCommands.Width = 160;
			this.cmdRearrangeCommands.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

			pageCommands.Controls.AddRange( new Control[] { this.lstCategories, this.lstCommands, this.cmdRearrangeCommands } );

			// options tab
			this.InitCheckBox( this.chkAlwaysShowFullMenus, "CustomizeDlg_AlwaysShowFullMenus", new Point( 8, 8 ) );
			this.InitCheckBox( this.chkLargeIcons, "CustomizeDlg_LargeIcons", new Point( 8, 36 ) );
			this.InitCheckBox( this.chkShowToolTips, "CustomizeDlg_ShowToolTips", new Point( 8, 64 ) );
			this.InitButton( this.cmdKeyboard, "CustomizeDlg_Keyboard", new Point( 8, 104 ), new EventHandler( this.cmdKeyboard_Click ) );
			this.InitButton( this.cmdLoadSave, "CustomizeDlg_LoadSave", new Point( 8, 136 ), new EventHandler( this.cmdLoadSave_Click ) );

			pageOptions.Controls.AddRange( new Control[] { this.chkAlwaysShowFullMenus, this.chkLargeIcons, this.chkShowToolTips, this.cmdKeyboard, this.cmdLoadSave } );

			// close
			this.InitButton( this.cmdClose, "CustomizeLoadSaveCloseButton", new Point( 296, 328 ), new EventHandler( this.cmdClose_Click ) );
			this.cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cmdClose.DialogResult = DialogResult.OK;

			// the labels mark the extent the controls need
			this.lblForSizingMinWidthWhenUsingLargeFonts.Location = new Point( 384, 0 );
			this.lblForSizingMinWidthWhenUsingLargeFonts.Size = new Size( 0, 0 );
			this.lblForSizingMinHeightWhenUsingLargeFonts.Location = new Point( 0, 374 );
			this.lblForSizingMinHeightWhenUsingLargeFonts.Size = new Size( 0, 0 );

			this.ClientSize = new Size( 384, 360 );
			this.Controls.AddRange( new Control[] { this.tabs, this.cmdClose, this.lblForSizingMinWidthWhenUsingLargeFonts, this.lblForSizingMinHeightWhenUsingLargeFonts } );
			this.AcceptButton = this.cmdClose;
			this.CancelButton = this.cmdClose;
			this.FormBorderStyle = FormBorderStyle.Sizable;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = SR.GetString( "Customize" );

			this.ResumeLayout( false );
		}

		/// <summary>
		/// Every button gets a 104 by 24 size and a top-right anchor; callers change these
		/// afterwards where needed, as for the rearrange and close buttons.
		/// </summary>
		private void InitButton( Button button, string textResource, Point location, EventHandler click )
		{
			button.Text = SR.GetString( textResource );
			button.Location = location;
			button.Size = new Size( 104, 24 );
			button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			button.Click += click;
		}

		/// <summary>
		/// All option boxes share OnOptionChanged, which tells them apart by sender.
		/// </summary>
		private void InitCheckBox( CheckBox checkBox, string textResource, Point location )
		{
			checkBox.Text = SR.GetString( textResource );
			checkBox.Location = location;
			checkBox.Size = new Size( 340, 24 );
			checkBox.CheckedChanged += new EventHandler( this.OnOptionChanged );
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// True when the process may call native methods (the window's minimum size is handled natively then).
		/// </summary>
		protected virtual bool IsFullTrust
		{
			// The base always returns false, so the constructor sets MinimumSize from the labels;
			// a subclass that returns true skips that step.
			get { return false; }
		}

		/// <summary>
		/// True if the dialogs the customizer opens use application styling.
		/// </summary>
		internal bool UseAppStyling
		{
			get { return this.useAppStyling; }
			set { this.useAppStyling = value; }
		}

		private UltraToolbar SelectedToolbar
		{
			// Null when nothing is selected.
			get { return this.lstToolbars.SelectedItem as UltraToolbar; }
		}

		#endregion // Properties

		#region Toolbars Tab

		/// <summary>
		/// Refills the list with the toolbars whose ShowInToolbarList is set, each checked by its
		/// Visible. The previous selection is restored only if that toolbar is still listed, so
		/// after a delete nothing is selected and the toolbar buttons are disabled.
		/// </summary>
		private void LoadToolbars()
		{
			this.loadingToolbars = true;

			try
			{
				object selected = this.lstToolbars.SelectedItem;

				this.lstToolbars.Items.Clear();

				foreach ( UltraToolbar toolbar in this.toolbarsManager.Toolbars )
				{
					if ( toolbar.ShowInToolbarList )
						this.lstToolbars.Items.Add( toolbar, toolbar.Visible );
				}

				if ( null != selected && this.lstToolbars.Items.Contains( selected ) )
					this.lstToolbars.SelectedItem = selected;
			}
			finally
			{
				// Reset in finally so that an exception during the refill cannot leave check
				// handling switched off.
				this.loadingToolbars = false;
			}

			// Runs after the refill because the selection may have been kept or lost.
			this.UpdateToolbarButtons();
		}

		private void UpdateToolbarButtons()
		{
			UltraToolbar toolbar = this.SelectedToolbar;
			// Stock toolbars and the main menu bar can be reset but not renamed or deleted.
			bool userToolbar = null != toolbar && !toolbar.IsStockToolbar && !toolbar.IsMainMenuBar;

			this.cmdRenameToolbar.Enabled = userToolbar;
			this.cmdDeleteToolbar.Enabled = userToolbar;
			this.cmdResetToolbar.Enabled = null != toolbar;
		}

		private void lstToolbars_ItemCheck( object sender, ItemCheckEventArgs e )
		{
			if ( this.loadingToolbars )
				return;

			UltraToolbar toolbar = this.lstToolbars.Items[e.Index] as UltraToolbar;

			// Any other toolbar's Visible follows the check at once, not when the dialog closes.
			// For the main menu bar the new value is forced back to checked, so it cannot be
			// hidden from here.
			if ( null != toolbar && !toolbar.IsMainMenuBar )
				toolbar.Visible = e.NewValue == CheckState.Checked;
			else if ( null != toolbar )
				e.NewValue = CheckState.Checked;
		}

		private void lstToolbars_SelectedIndexChanged( object sender, EventArgs e )
		{
			this.UpdateToolbarButtons();
			// Tells the customizer which toolbar is selected, or null when none is.
			this.customizer.SelectObject( this.SelectedToolbar );
		}

		private void cmdNewToolbar_Click( object sender, EventArgs e )
		{
			// The new-toolbar dialog is disposed after it closes; the list is reloaded whatever
			// its result.
			using ( CustomizeDialogNewToolbar dialog = new CustomizeDialogNewToolbar( this.toolbarsManager ) )
				this.ShowDialog( dialog );

			this.LoadToolbars();
		}

		private void cmdRenameToolbar_Click( object sender, EventArgs e )
		{
			UltraToolbar toolbar = this.SelectedToolbar;

			if ( null == toolbar )
				return;

			// Reloaded afterwards so the list shows the new name.
			using ( CustomizeDialogRenameToolbar dialog = new CustomizeDialogRenameToolbar( this.toolbarsManager, toolbar ) )
				this.ShowDialog( dialog );

			this.LoadToolbars();
		}

		private void cmdDeleteToolbar_Click( object sender, EventArgs e )
		{
			UltraToolbar toolbar = this.SelectedToolbar;

			if ( null == toolbar )
				return;

			// Only OK deletes; Cancel or closing the message box keeps the toolbar.
			if ( MessageBox.Show( this, SR.GetString( "CustomizeDlg_DeleteToolbarMessage", toolbar.Text ), this.Text,
				MessageBoxButtons.OKCancel, MessageBoxIcon.Question ) != DialogResult.OK )
				return;

			// Removed from the manager's collection first, so the reload no longer lists it.
			this.toolbarsManager.Toolbars.Remove( toolbar );
			this.LoadToolbars();
		}

		private void cmdResetToolbar_Click( object sender, EventArgs e )
		{
			UltraToolbar toolbar = this.SelectedToolbar;

			if ( null == toolbar )
				return;

			// Same confirmation as for delete; only OK resets.
			if ( MessageBox.Show( this, SR.GetString( "CustomizeDlg_ResetToolbarMessage", toolbar.Text ), this.Text,
				MessageBoxButtons.OKCancel, MessageBoxIcon.Question ) != DialogResult.OK )
				return;

			toolbar.ResetState();
			this.LoadToolbars();
		}

		#endregion // Toolbars Tab

		#region Commands Tab

		private void lstCategories_SelectedIndexChanged( object sender, EventArgs e )
		{
			// Cleared first, so the command list stays empty when no category is selected.
			this.lstCommands.Items.Clear();

			CategoryWrapper category = this.lstCategories.SelectedItem as CategoryWrapper;

			// designMode is passed through so the tool list matches the mode the dialog was opened
			// in.
			if ( null != category )
				DesignerUtilities.LoadToolsList( this.toolbarsManager, this.lstCommands, category, this.designMode );
		}

		private void cmdRearrangeCommands_Click( object sender, EventArgs e )
		{
			using ( CustomizeDialogRearrangeCommands dialog = new CustomizeDialogRearrangeCommands( this.toolbarsManager, this ) )
				this.ShowDialog( dialog );
		}

		#endregion // Commands Tab

		#region Options Tab

		private void OnOptionChanged( object sender, EventArgs e )
		{
			// Each box maps to one manager property; the full-menus box sets True or False and
			// never Default.
			if ( sender == this.chkAlwaysShowFullMenus )
				this.toolbarsManager.AlwaysShowMenusExpanded = this.chkAlwaysShowFullMenus.Checked ? DefaultableBoolean.True : DefaultableBoolean.False;
			else if ( sender == this.chkLargeIcons )
				this.toolbarsManager.UseLargeImagesOnToolbar = this.chkLargeIcons.Checked;
			else if ( sender == this.chkShowToolTips )
				this.toolbarsManager.ShowToolTips = this.chkShowToolTips.Checked;
		}

		private void cmdKeyboard_Click( object sender, EventArgs e )
		{
			// designMode is passed on to the keyboard dialog as well.
			using ( CustomizeDialogKeyboard dialog = new CustomizeDialogKeyboard( this.toolbarsManager, this.designMode ) )
				this.ShowDialog( dialog );
		}

		private void cmdLoadSave_Click( object sender, EventArgs e )
		{
			using ( CustomizeDialogLoadSave dialog = new CustomizeDialogLoadSave( this.toolbarsManager ) )
				this.ShowDialog( dialog );

			// Loading a layout may change the toolbars, so the list is reloaded.
			this.LoadToolbars();
		}

		/// <summary>
		/// cmdClose is also the accept and cancel button and has DialogResult OK, so Enter and Esc
		/// close the dialog too.
		/// </summary>
		private void cmdClose_Click( object sender, EventArgs e )
		{
			this.Close();
		}

		#endregion // Options Tab

		#region Tool Context Menu

		/// <summary>
		/// Shows the context menu of the tool (reset, delete, name, image, display style, begin a group).
		/// </summary>
		internal void DisplayToolContextMenu( ToolBase tool, Point pt, Rectangle exclusionRect, DropDownPosition dropdownPosition )
		{
			this.customizer.DisplayToolContextMenu( tool, pt, exclusionRect, dropdownPosition );
		}

		private void RaiseToolContextMenuClicked()
		{
			// Copying the delegate into a local keeps the null check and the call on the same
			// delegate.
			EventHandler handler = this.OnToolContextMenuClicked;

			if ( null != handler )
				handler( this, EventArgs.Empty );

			// The menu action may have changed a toolbar, so the list is reloaded after the
			// subscribers have run.
			this.LoadToolbars();
		}

		private void RaiseToolContextMenuClosed()
		{
			EventHandler handler = this.OnToolContextMenuClosed;

			if ( null != handler )
				handler( this, EventArgs.Empty );
		}

		#endregion // Tool Context Menu

		#region Base Class Overrides

		/// <summary>
		/// Closes the context menus and lets go of the internal manager of the context menus.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The customizer is disposed only on an explicit Dispose, not during finalization.
			if ( disposing )
				this.customizer.Dispose();

			base.Dispose( disposing );
		}

		#endregion // Base Class Overrides

		#region IToolbarCustomizer

		/// <summary>
		/// Each member forwards to the customizer. Two also refresh the dialog: DragItemEnd reloads
		/// the toolbar list, and OnNewToolAdded refills the command list of the selected category.
		/// </summary>
		bool IToolbarCustomizer.AllowToolCustomization						{ get { return this.customizer.AllowToolCustomization; } }
		void IToolbarCustomizer.CloseToolContextMenus()						{ this.customizer.CloseToolContextMenus(); }
		IWin32Window IToolbarCustomizer.DialogOwner							{ get { return this; } }
		void IToolbarCustomizer.DisplayToolContextMenu( ToolBase tool, Point pt ) { this.customizer.DisplayToolContextMenu( tool, pt ); }
		void IToolbarCustomizer.DisplayToolbarList( Point screenPt )		{ this.customizer.DisplayToolbarList( screenPt ); }
		void IToolbarCustomizer.DragItemEnd( DragItemType itemType )		{ this.customizer.DragItemEnd( itemType ); this.LoadToolbars(); }
		void IToolbarCustomizer.DragItemStart( DragItemType itemType )		{ this.customizer.DragItemStart( itemType ); }
		bool IToolbarCustomizer.ExpandToolbarsToDisplayAllTools				{ get { return this.customizer.ExpandToolbarsToDisplayAllTools; } }
		void IToolbarCustomizer.OnEnterCustomizeMode( UltraToolbarsManager managerBeingDesigned ) { this.customizer.OnEnterCustomizeMode( managerBeingDesigned ); }
		void IToolbarCustomizer.OnExitCustomizeMode()						{ this.customizer.OnExitCustomizeMode(); }
		void IToolbarCustomizer.OnGalleryFilterClicked( GalleryToolItemGroupFilter filter ) { this.customizer.OnGalleryFilterClicked( filter ); }
		void IToolbarCustomizer.OnNewToolAdded( ToolBase tool )				{ this.customizer.OnNewToolAdded( tool ); this.lstCategories_SelectedIndexChanged( this, EventArgs.Empty ); }
		void IToolbarCustomizer.OnTabClicked( RibbonTab tab )				{ this.customizer.OnTabClicked( tab ); }
		object IToolbarCustomizer.SelectedObject							{ get { return this.customizer.SelectedObject; } }
		bool IToolbarCustomizer.ShouldDisplayInsertionPoint( ToolBase tool, UIElement toolElement ) { return this.customizer.ShouldDisplayInsertionPoint( tool, toolElement ); }
		bool IToolbarCustomizer.ShouldDisplayNewToolPlaceHolder( object toolsOwner ) { return this.customizer.ShouldDisplayNewToolPlaceHolder( toolsOwner ); }
		bool IToolbarCustomizer.ShouldDisplayRibbonAddButtons				{ get { return this.customizer.ShouldDisplayRibbonAddButtons; } }
		bool IToolbarCustomizer.ShouldDisplayToolbarList					{ get { return this.customizer.ShouldDisplayToolbarList; } }
		DialogResult IToolbarCustomizer.ShowDialog( Form form )				{ return this.ShowDialog( form ); }

		/// <summary>
		/// Shows the form as a dialog of this one.
		/// </summary>
		internal DialogResult ShowDialog( Form form )
		{
			// Passing this as owner makes the other form modal to this dialog.
			return form.ShowDialog( this );
		}

		#endregion // IToolbarCustomizer

		#region DialogCustomizer

		// The customizing behavior shared with the designers: selection, the tool context menu on an internal manager
		// docked within the dialog, the toolbar list.
		private sealed class DialogCustomizer : DesignTimeToolbarCustomizerBase
		{
			/// <summary>
			/// Used to read design mode, to supply the container and capture control, and to raise
			/// the dialog's events.
			/// </summary>
			private readonly CustomizeDialog dialog;

			internal DialogCustomizer( CustomizeDialog dialog )
			{
				this.dialog = dialog;
			}

			protected override bool IsDesignMode
			{
				get { return this.dialog.designMode; }
			}

			/// <summary>
			/// The dialog serves as both the container for the customizer's context menus and the
			/// control that receives mouse capture.
			/// </summary>
			protected override Control DockWithinContainer
			{
				get { return this.dialog; }
			}

			protected override Control ControlToReceiveCapture
			{
				get { return this.dialog; }
			}

			public override DialogResult ShowDialog( Form form )
			{
				return this.dialog.ShowDialog( form );
			}

			internal void SelectObject( object value )
			{
				this.LastSelectedObject = value;
			}

			protected override void OnToolContextMenuClick( object sender, ToolClickEventArgs e )
			{
				// The base handles the click first; then the dialog raises its event and reloads
				// the toolbar list.
				base.OnToolContextMenuClick( sender, e );
				this.dialog.RaiseToolContextMenuClicked();
			}

			protected override void OnToolContextMenuCloseup( object sender, ToolDropdownEventArgs e )
			{
				base.OnToolContextMenuCloseup( sender, e );
				// The base handles the close-up first; then the dialog raises
				// OnToolContextMenuClosed.
				this.dialog.RaiseToolContextMenuClosed();
			}
		}

		#endregion // DialogCustomizer
	}
}
