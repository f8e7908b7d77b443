using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.WelviLia;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	internal class PopupMenuDesignerControl : System.Windows.Forms.UserControl
	{
		private const int PaddingBelowInstructions = 8;
		
		#region Private Instance Variables

		private Infragistics.Win.WelviLia.IGListBox lstMenuTools;
		private Infragistics.Win.WelviLia.IGListBox lstAvailableTools;

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel pnlMenuTools;
		private System.Windows.Forms.Panel pnlAvailableTools;
		private Infragistics.Win.Misc.UltraLabel lblAvailableTools;
		private System.Windows.Forms.Splitter spltVertical;

		private Infragistics.Win.Misc.UltraLabel lblPostMenuComboSpacer;
		private System.Windows.Forms.Panel pnlMenus;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cboPopupMenus;
		private Infragistics.Win.Misc.UltraButton btnNewMenu;

		private UltraToolbarsManager toolbarBeingDesigned;
		private IToolbarCustomizer customizer;

		private bool isResizing;
		private int lastWidth;
		private bool isDraggingWithinMenuList;
		private Infragistics.Win.Misc.UltraLabel lblToolInstructions;
		private bool isDraggingFromToolList;


		private bool refreshAvailableToolsRequired;
		private Infragistics.Win.Misc.UltraLabel lblMenuTools;

		private Infragistics.Win.Misc.UltraLabel lblSpacer; 
		#endregion //Private Instance Variables

		#region Constructor/Dispose
		public PopupMenuDesignerControl(IToolbarCustomizer customizer, UltraToolbarsManager toolbarBeingDesigned)
		{
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true); 
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Cache UltraToolbarsManager reference.
			//
			this.toolbarBeingDesigned = toolbarBeingDesigned;

			// Cache IToolbarCustomizer reference.
			//
			this.customizer = customizer;

			// Set up this combo box for drawing and measuring.
			//
			this.cboPopupMenus.Items.ValueList.DrawMode = DrawMode.OwnerDrawVariable;
			this.cboPopupMenus.Items.ValueList.DrawValueListItem += new DrawValueListItemEventHandler( this.OnDrawTool );
			this.cboPopupMenus.Items.ValueList.MeasureValueListItem += new MeasureValueListItemEventHandler( this.OnMeasureTool );

			// Initialize string for translation.
			//
			this.InitializeDialogStrings();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion //Constructor/Dispose

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lstMenuTools = new Infragistics.Win.WelviLia.IGListBox();
			this.lstAvailableTools = new Infragistics.Win.WelviLia.IGListBox();
			this.pnlMenuTools = new System.Windows.Forms.Panel();
			this.pnlMenus = new System.Windows.Forms.Panel();
			this.btnNewMenu = new Infragistics.Win.Misc.UltraButton();
			this.cboPopupMenus = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.lblPostMenuComboSpacer = new Infragistics.Win.Misc.UltraLabel();
			this.pnlAvailableTools = new System.Windows.Forms.Panel();
			this.lblAvailableTools = new Infragistics.Win.Misc.UltraLabel();
			this.lblToolInstructions = new Infragistics.Win.Misc.UltraLabel();
			this.spltVertical = new System.Windows.Forms.Splitter();
			this.lblMenuTools = new Infragistics.Win.Misc.UltraLabel();
			this.lblSpacer = new Infragistics.Win.Misc.UltraLabel();
			this.pnlMenuTools.SuspendLayout();
			this.pnlMenus.SuspendLayout();
			this.pnlAvailableTools.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstMenuTools
			// 
			this.lstMenuTools.AllowDrop = true;
			this.lstMenuTools.AutoDragItems = true;
			this.lstMenuTools.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstMenuTools.DrawInsertionMark = true;
			this.lstMenuTools.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.lstMenuTools.IntegralHeight = false;
			this.lstMenuTools.Location = new System.Drawing.Point(0, 52);
			this.lstMenuTools.Name = "lstMenuTools";
			this.lstMenuTools.Size = new System.Drawing.Size(292, 332);
			this.lstMenuTools.TabIndex = 1;
			this.lstMenuTools.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.OnMeasureTool);
			this.lstMenuTools.DoubleClick += new System.EventHandler(this.lstMenuTools_DoubleClick);
			this.lstMenuTools.DragOver += new System.Windows.Forms.DragEventHandler(this.lstMenuTools_DragOver);
			this.lstMenuTools.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstMenuTools_DragDrop);
			this.lstMenuTools.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.lstMenuTools_QueryContinueDrag);
			this.lstMenuTools.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstMenuTools_MouseUp);
			this.lstMenuTools.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnDrawTool);
			// 
			// lstAvailableTools
			// 
			this.lstAvailableTools.AutoDragItems = true;
			this.lstAvailableTools.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstAvailableTools.DrawInsertionMark = true;
			this.lstAvailableTools.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.lstAvailableTools.IntegralHeight = false;
			this.lstAvailableTools.Location = new System.Drawing.Point(0, 116);
			this.lstAvailableTools.Name = "lstAvailableTools";
			this.lstAvailableTools.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstAvailableTools.Size = new System.Drawing.Size(300, 268);
			this.lstAvailableTools.TabIndex = 1;
			this.lstAvailableTools.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.OnMeasureTool);
			this.lstAvailableTools.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.lstAvailableTools_QueryContinueDrag);
			this.lstAvailableTools.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnDrawTool);
			// 
			// pnlMenuTools
			// 
			this.pnlMenuTools.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.lstMenuTools,
																					   this.pnlMenus,
																					   this.lblPostMenuComboSpacer});
			this.pnlMenuTools.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlMenuTools.Name = "pnlMenuTools";
			this.pnlMenuTools.Size = new System.Drawing.Size(292, 384);
			this.pnlMenuTools.TabIndex = 4;
			this.pnlMenuTools.BackColor = Color.Transparent;
			// 
			// pnlMenus
			// 
			this.pnlMenus.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.lblMenuTools,
																				   this.btnNewMenu,
																				   this.cboPopupMenus});
			this.pnlMenus.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlMenus.Location = new System.Drawing.Point(0, 7);
			this.pnlMenus.Name = "pnlMenus";
			this.pnlMenus.Size = new System.Drawing.Size(292, 45);
			this.pnlMenus.TabIndex = 4;
			this.pnlMenus.BackColor = Color.Transparent;
			// 
			// btnNewMenu
			// 
			this.btnNewMenu.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnNewMenu.Location = new System.Drawing.Point(244, 20);
			this.btnNewMenu.Name = "btnNewMenu";
			this.btnNewMenu.Size = new System.Drawing.Size(48, 21);
			this.btnNewMenu.TabIndex = 4;
			this.btnNewMenu.Text = "New...";
			this.btnNewMenu.Click += new System.EventHandler(this.btnNewMenu_Click);
			// 
			// cboPopupMenus
			// 
			this.cboPopupMenus.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.cboPopupMenus.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			this.cboPopupMenus.Location = new System.Drawing.Point(0, 20);
			this.cboPopupMenus.Name = "cboPopupMenus";
			this.cboPopupMenus.Size = new System.Drawing.Size(240, 21);
			this.cboPopupMenus.TabIndex = 3;

			this.cboPopupMenus.AlwaysInEditMode = true;
			this.cboPopupMenus.SelectionChanged += new System.EventHandler(this.cboPopupMenus_SelectionChanged);
			// 
			// lblPostMenuComboSpacer
			// 
			this.lblPostMenuComboSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblPostMenuComboSpacer.Name = "lblPostMenuComboSpacer";
			this.lblPostMenuComboSpacer.Size = new System.Drawing.Size(292, 7);
			this.lblPostMenuComboSpacer.TabIndex = 3;
			this.lblPostMenuComboSpacer.BackColor = Color.Transparent;
			// 
			// pnlAvailableTools
			// 
			this.pnlAvailableTools.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.lstAvailableTools,
																							this.lblAvailableTools,
																							this.lblToolInstructions,
																							this.lblSpacer});
			this.pnlAvailableTools.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlAvailableTools.Location = new System.Drawing.Point(300, 0);
			this.pnlAvailableTools.Name = "pnlAvailableTools";
			this.pnlAvailableTools.Size = new System.Drawing.Size(300, 384);
			this.pnlAvailableTools.TabIndex = 5;
			this.pnlAvailableTools.BackColor = Color.Transparent;
			this.pnlAvailableTools.Resize += new System.EventHandler(this.pnlAvailableTools_Resize);
			// 
			// lblAvailableTools
			// 
			this.lblAvailableTools.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAvailableTools.Location = new System.Drawing.Point(0, 96);
			this.lblAvailableTools.Name = "lblAvailableTools";
			this.lblAvailableTools.Size = new System.Drawing.Size(300, 20);
			this.lblAvailableTools.TabIndex = 2;
			this.lblAvailableTools.BackColor = Color.Transparent;
			this.lblAvailableTools.Text = "Available Tools:";
			// 
			// lblToolInstructions
			// 
			this.lblToolInstructions.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblToolInstructions.Location = new System.Drawing.Point(0, 32);
			this.lblToolInstructions.Name = "lblToolInstructions";
			this.lblToolInstructions.Size = new System.Drawing.Size(300, 64);
			this.lblToolInstructions.TabIndex = 3;
			this.lblToolInstructions.BackColor = Color.Transparent;
			this.lblToolInstructions.Text = "The following is a list of the current tools that can be placed on the menu. To " +
				"update the menu, select the menu to edit in the combo box and then drag tools fr" +
				"om the list below into the list on the left.";
			// 
			// spltVertical
			// 
			this.spltVertical.Location = new System.Drawing.Point(292, 0);
			this.spltVertical.Name = "spltVertical";
			this.spltVertical.Size = new System.Drawing.Size(8, 384);
			this.spltVertical.TabIndex = 6;
			this.spltVertical.TabStop = false;
			// Set this to the WindowColor
			this.spltVertical.BackColor = SystemColors.Window;
			// 
			// lblMenuTools
			// 
			this.lblMenuTools.AutoSize = true;
			this.lblMenuTools.Location = new System.Drawing.Point(4, 4);
			this.lblMenuTools.Name = "lblMenuTools";
			this.lblMenuTools.Size = new System.Drawing.Size(76, 13);
			this.lblMenuTools.TabIndex = 5;
			this.lblMenuTools.Text = "Current Menu:";
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			appearance4.TextHAlignAsString = "Left";
			appearance4.TextVAlignAsString = "Bottom";
			this.lblMenuTools.Appearance = appearance4;
			// 
			// lblSpacer
			// 
			this.lblSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSpacer.Name = "lblSpacer";
			this.lblSpacer.Size = new System.Drawing.Size(300, 32);
			this.lblSpacer.TabIndex = 4;
			this.lblSpacer.BackColor = Color.Transparent;
			// 
			// PopupMenuDesignerControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlAvailableTools,
																		  this.spltVertical,
																		  this.pnlMenuTools});
			this.Name = "PopupMenuDesignerControl";
			this.Size = new System.Drawing.Size(600, 384);
			this.Load += new System.EventHandler(this.PopupMenuDesignerControl_Load);
			this.BackColor = Color.Transparent;

			this.pnlMenuTools.ResumeLayout(false);
			this.pnlMenus.ResumeLayout(false);
			this.pnlAvailableTools.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region Overrides
		protected override void OnResize( EventArgs e )
		{
			bool oldIsResizing = this.isResizing;
			this.isResizing = true;

			try
			{
				base.OnResize ( e );
			}
			finally
			{
				this.isResizing = oldIsResizing;
			}
		}
		

		protected override void OnLayout( LayoutEventArgs e )
		{
			if ( this.isResizing )
			{
				int previousWidth = this.lastWidth;

				this.SuspendLayout();

				decimal widthMultiplier;

				if ( previousWidth == 0 )
					widthMultiplier = .5M;
				else
					widthMultiplier = ( decimal ) this.pnlMenuTools.Width / ( decimal ) previousWidth;

				// Resize the width proportionally to the size of the control - with a min. width of 1
				this.pnlMenuTools.Width = Math.Max( ( int ) ( this.Width * widthMultiplier ), 1 );

				this.lastWidth = this.Width;

				this.ResumeLayout( true );
			}
			
			base.OnLayout( e );
		}
		#endregion //Overrides

		#region Properties

		// Quick access to the current selected Menu.
		// 
		private PopupMenuTool SelectedMenu
		{
			get
			{
				ToolWrapper wrapper = this.cboPopupMenus.SelectedItem != null
					? (ToolWrapper)this.cboPopupMenus.SelectedItem.DataValue
					: null;

				return null != wrapper ? wrapper.Tool as PopupMenuTool : null;
			}
		}


		private ToolBase SelectedToolInMenu
		{
			get
			{
				return null != this.lstMenuTools.SelectedItem 
					? ( ( ToolWrapper )this.lstMenuTools.SelectedItem ).Tool : null;
			}
		}
		#endregion //Properties
        #region CreateTool Refactoring Methods

		// Adds the new tool to the lists it belongs in. Should be called when new
		// tools are created.
		//
		internal void OnNewToolCreated( ToolBase tool ) 
		{
			if ( tool is PopupMenuTool ) 
			{
                Infragistics.Win.ValueListItem vli = this.cboPopupMenus.Items.Add( new ToolWrapper( tool, false ) );
                this.cboPopupMenus.SelectedItem = vli;

                this.ResetMenuToolsList( this.SelectedMenu );
			}

			if ( null == this.SelectedMenu )
				this.refreshAvailableToolsRequired = true;

			// Make sure the new tool is in the available tools list.
			if ( tool.IsVisibleOnMenus && tool.IsVisibleOnMenu( this.SelectedMenu ) )
                this.lstAvailableTools.Items.Add( new ToolWrapper( tool, false ) ); 
		}


		internal void RefreshLists( )
		{
			// Select the menu if one isn't selected already.
			if (this.cboPopupMenus.SelectedIndex < 0 && this.cboPopupMenus.Items.Count > 0)
				this.cboPopupMenus.SelectedIndex = 0;

			// Save the selected tool.
			//
			ToolBase selectedTool = this.SelectedToolInMenu;
			
			int selectedIndex = this.lstMenuTools.SelectedIndex;

			// Update the list.
			//
			this.lstMenuTools.BeginUpdate();

			int currentTopIndex = this.lstMenuTools.TopIndex;

			this.ResetMenuToolsList( this.SelectedMenu );

			// Select the previously selected tool if present in the new tool list.
			if ( selectedTool != null )
				this.lstMenuTools.SelectedIndex = PopupMenuDesignerControl.IndexOfTool( this.lstMenuTools.Items, selectedTool );

			// If there is no selection, it may be because a drag-drop operation happened, so select the item after the last selected index.
			if ( this.lstMenuTools.SelectedIndex < 0 && this.lstMenuTools.Items.Count > 0 )
				this.lstMenuTools.SelectedIndex = Math.Min( selectedIndex, this.lstMenuTools.Items.Count - 1 );

			if ( currentTopIndex >= 0 && currentTopIndex < this.lstMenuTools.Items.Count )
				this.lstMenuTools.TopIndex = currentTopIndex;

			this.lstMenuTools.EndUpdate( );
		}


		internal void Reset( )
		{
			PopupMenuTool selectedMenu = this.SelectedMenu;
			ToolBase selectedToolInMenu = this.SelectedToolInMenu;

			this.ResetAvailableToolsList( );
			this.ResetPopupMenuList();

			this.cboPopupMenus.SelectedIndex = IndexOfTool( this.cboPopupMenus.Items, (ToolBase)selectedMenu );

			this.ResetMenuToolsList( this.SelectedMenu );
			this.lstMenuTools.SelectedIndex = IndexOfTool( this.lstMenuTools.Items, selectedToolInMenu );

		}

		internal void OnToolDeleted( ToolBase tool )
		{
			// Removing the tool from a list requires knowing whether the removed item was
			// selected to determine whether the selected index needs adjusting.
			// 
			this.lstAvailableTools.SelectedIndex = RemoveToolFromList( this.lstAvailableTools.Items, tool, this.lstAvailableTools.SelectedIndex, true );
			this.cboPopupMenus.SelectedIndex = RemoveToolFromList( this.cboPopupMenus.Items, tool, this.cboPopupMenus.SelectedIndex, true );
			
			// Now remove this item from the menu tools list.
			this.ResetMenuToolsList( this.SelectedMenu );
		}
		#endregion //CreateTool Refactoring Methods

		#region ResetPopupMenuList

		private void ResetPopupMenuList( )
		{
			this.cboPopupMenus.Items.Clear();

			// Only recursively add UltraToolbar tools because we know those will be first level tools.
			//
            DesignerUtilities.AddCollectionToolsToList(
                this.toolbarBeingDesigned.Tools, (IList)this.cboPopupMenus.Items, null, false, false, false, typeof (PopupMenuTool), true, false, false, false, false, false, true, TaskPaneFilterMode.OnlyIncludeNonTaskPaneTools);

			// Now sort the items.
			//
			if ( this.cboPopupMenus.Items.Count > 0 )
				this.cboPopupMenus.SortStyle = ValueListSortStyle.Ascending;
		}

		#endregion //ResetPopupMenuList

		#region ResetAvailableToolsList

		private void ResetAvailableToolsList( )
		{
			this.lstAvailableTools.BeginUpdate();

			this.lstAvailableTools.Items.Clear();

			// Only recursively add UltraToolbar first level tools because we know those will be first level tools.
			//
            DesignerUtilities.AddCollectionToolsToList(
                this.toolbarBeingDesigned.Tools, (IList)this.lstAvailableTools.Items, null, false, false, false, null, true, false, false, false, false, TaskPaneFilterMode.OnlyIncludeNonTaskPaneTools);

			if ( this.lstAvailableTools.Items.Count > 0 )
				this.lstAvailableTools.Sorted = true;

			this.lstAvailableTools.EndUpdate();
		}

		#endregion //ResetAvailableToolsList




		#region ResetMenuToolsList

		private void ResetMenuToolsList( PopupMenuTool menu )
		{
			this.lstMenuTools.BeginUpdate();

			this.lstMenuTools.Items.Clear();

			// Recursively add tools for allowing editing the menu.
			//
			if (menu != null)
                DesignerUtilities.AddCollectionToolsToList(
                    menu.Tools, (IList) this.lstMenuTools.Items, null, true, false, false, null, false, false, false, false, false, TaskPaneFilterMode.OnlyIncludeNonTaskPaneTools );

			this.lstMenuTools.EndUpdate();
		}

		#endregion //ResetMenuToolsList


		#region RemoveToolFromList

		private static int RemoveToolFromList( IList list, ToolBase tool, int selectedIndex, bool logicalComparison )
		{
			int index = IndexOfTool( list, tool, true, logicalComparison );
			
			if ( index >= 0 )
			{
				list.RemoveAt( index );

				// Adjust the selected index.
				//
				if ( index < selectedIndex )
					selectedIndex--;
			}			

			// Adjust the selected index.
			//
			return Math.Min( selectedIndex, list.Count - 1 );
		}

		#endregion //RemoveToolFromList

		#region IndexOfTool

		private static int IndexOfTool( IList list, ToolBase tool )
		{
			return PopupMenuDesignerControl.IndexOfTool( list, tool, true, false );
		}


		private static int IndexOfTool( IList list, ToolBase tool, bool skipSeparator, bool logicalComparison )
		{
			if ( null == list || list.Count <= 0 )
				return -1;

			for ( int i = 0; i < list.Count; i++ )
			{
				ToolWrapper toolWrapper = PopupMenuDesignerControl.GetToolWrapperFromItem( list[ i ] );

				if ( null == toolWrapper || null == toolWrapper.Tool )
					continue;

				if ( skipSeparator && toolWrapper.IsSeparator )
					continue;

				if ( logicalComparison && toolWrapper.Tool.IsSameLogicalTool( tool ) )
					return i;
				else if ( !logicalComparison && toolWrapper.Tool == tool )
					return i;
			}
		
			return -1;
		}

		#endregion //IndexOfTool


		#region InitializeDialogStrings
		private void InitializeDialogStrings( )
		{
			// Set actual text for translation
			//
			this.btnNewMenu.Text = SR.GetString("PopupMenuDesigner_NewMenu");
			this.lblAvailableTools.Text = SR.GetString("PopupMenuDesigner_AvailableTools");
			this.lblToolInstructions.Text = SR.GetString("PopupMenuDesigner_Instructions");
			this.lblMenuTools.Text = SR.GetString("PopupMenuDesigner_CurrentMenu");
		}
		#endregion //InitializeDialogStrings

		#region Event Handlers

		private void PopupMenuDesignerControl_Load(object sender, System.EventArgs e)
		{
			this.ResetPopupMenuList();
			this.ResetMenuToolsList( null );
			this.ResetAvailableToolsList();
		}


		#region Drawing/Measuring List Items

		private void OnDrawTool( object sender, Infragistics.Win.DrawValueListItemEventArgs e )
		{
			// Get the current font from the designer sender.
			//   DrawItemEventArgs doesn't contain the font, so get it from the sender.
			//
			BindableValueList valueList = ( BindableValueList )sender;
			Control control = valueList.BindingContextControl;
			DesignerUtilities.ProcessDrawItem( this.toolbarBeingDesigned, control.Font, control, e.DrawItemEventArgs );
			// Setting this will tell the valuelist not to do its own default drawing
			e.DoDefaultDrawing = false;
		}

		private void OnMeasureTool( object sender, Infragistics.Win.MeasureValueListItemEventArgs e )
		{
			// Get the current font from the designer sender.
			//   MeasureItemEventArgs doesn't contain the font, so get it from the sender.
			//
			BindableValueList valueList = ( BindableValueList )sender;
			Control control =  valueList.BindingContextControl;

			// Measure the passed-in item.
			DesignerUtilities.ProcessMeasureItem( this.toolbarBeingDesigned, control.Font, control, e.MeasureItemEventArgs );
			// Setting this will tell the valuelist not to do its own default measuring
			e.DoDefaultMeasuring = false;
		}

		private void OnDrawTool( object sender, DrawItemEventArgs e )
		{
			// Get the current font from the designer sender.
			//   DrawItemEventArgs doesn't contain the font, so get it from the sender.
			//
			Control control = ( Control )sender;

			DesignerUtilities.ProcessDrawItem( this.toolbarBeingDesigned, control.Font, control, e );
		}

		private void OnMeasureTool( object sender, MeasureItemEventArgs e )
		{
			// Get the current font from the designer sender.
			//   MeasureItemEventArgs doesn't contain the font, so get it from the sender.
			//
			Control control = ( Control )sender;

			// Measure the passed-in item.
			//
			DesignerUtilities.ProcessMeasureItem( this.toolbarBeingDesigned, control.Font, control, e );
		}
		#endregion //Drawing/Measuring List Items

		private void cboPopupMenus_SelectionChanged(object sender, System.EventArgs e)
		{
			this.ResetMenuToolsList( this.SelectedMenu );

			if ( this.refreshAvailableToolsRequired )
				this.ResetAvailableToolsList();
		}

		private void lstMenuTools_DragOver( object sender, System.Windows.Forms.DragEventArgs e )
		{
			if ( null == this.SelectedMenu )
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			if ( e.Data.GetDataPresent(typeof (object[])) )
			{
				if ( this.isDraggingWithinMenuList )
				{
					IGListBox ligLb = sender as IGListBox;
					Point ptInCtl = ((Control)ligLb).PointToClient( new Point( e.X, e.Y ) );
					int index = null != ligLb ? ligLb.CalculateInsertionIndex( ptInCtl ) : -1;

					if ( index == this.lstMenuTools.SelectedIndex || index == this.lstMenuTools.SelectedIndex + 1 ||
						( -1 == index && ( lstMenuTools.SelectedIndex == ((IGListBox)sender).Items.Count - 1 ) ) )
						e.Effect = DragDropEffects.None;
					else
						e.Effect = DragDropEffects.Move;

					return;

				}
				else
				{
					e.Effect = DragDropEffects.Copy;
				}
			}
		}

		private void lstMenuTools_DragDrop( object sender, System.Windows.Forms.DragEventArgs e )
		{
			object[] data = e.Data.GetData( typeof( object[] ) ) as object[];
			
			PopupMenuTool menu = this.SelectedMenu;

			if ( null == data || null == menu )
				return;

			// Use the CurrentInsertionIndex since the logic needed is somewhat
			// complicated based on OS, etc.
			//
			WelviLia.IGListBox lb = this.lstMenuTools;
			

			int insertIndex = lb.CurrentInsertionIndex;				
			if (insertIndex < 0)
				insertIndex = lb.Items.Count;

			int selectionIndex = insertIndex;
			// Set this flag to true if the tool being dragged into the list was already in the
			// list in which case we want to arrange the order of the tools.
			//
			bool rearrangeDragDrop = false;
			foreach ( object obj in data ) if ( lb.Items.Contains( obj ) ) rearrangeDragDrop = true;
			
			if ( !rearrangeDragDrop )
			{
				bool isFirstAfterSeparator = insertIndex != 0 &&
					PopupMenuDesignerControl.GetToolWrapperFromItem( lb.Items[ insertIndex - 1 ] ).IsSeparator;

				ToolWrapper toolAtInsertIndex = insertIndex == lb.Items.Count ? null : (ToolWrapper)lb.Items[insertIndex];

				if ( isFirstAfterSeparator )
				{
					toolAtInsertIndex.Tool.InstanceProps.IsFirstInGroup = false;
					insertIndex--;
				}

				// Convert the list index into an index within the menu's tools collection
				// by skipping the separators.
				//
				int toolIndex = insertIndex;
				for ( int i = 0; i < insertIndex; i++ )
				{
					ToolWrapper item = lb.Items[i] as ToolWrapper;

					if ( item.IsSeparator )
						toolIndex--;
				}

				for ( int i = 0; i < data.Length; i++ )
				{
					ToolWrapper tw = data[i] as ToolWrapper;

					if ( null == tw )
						continue;

					int newIndex = menu.Tools.InternalInsertAt( tw.Tool, toolIndex++, false );

					if ( isFirstAfterSeparator )
					{
						menu.Tools[ newIndex ].InstanceProps.IsFirstInGroup = true;
						isFirstAfterSeparator = false;
					}
				}
			}
			else
			{
				// Only a single tool can be rearranged at a time.
				//
				if ( data.Length > 1 )
					return;
				int selectedIndex = lb.SelectedIndex;
				
				ToolWrapper tw = (ToolWrapper)lb.Items[selectedIndex];

				bool isSelectedIndexAfterSeparator = selectedIndex != 0 && ((ToolWrapper)lb.Items[selectedIndex-1]).IsSeparator;
				if ( isSelectedIndexAfterSeparator )
				{
					tw.Tool.InstanceProps.IsFirstInGroup = false;
					if ( selectedIndex < lb.Items.Count - 1 )
						((ToolWrapper)lb.Items[selectedIndex+1]).Tool.InstanceProps.IsFirstInGroup = true;
				}
				bool insertBeforeSeparator = insertIndex != 0 && ((ToolWrapper)lb.Items[insertIndex-1]).IsSeparator;
				ToolWrapper nextTool = insertIndex == lb.Items.Count ? null : (ToolWrapper)lb.Items[insertIndex];
				

				if( insertBeforeSeparator )
				{
					nextTool.Tool.InstanceProps.IsFirstInGroup = false;
					tw.Tool.InstanceProps.IsFirstInGroup = true;
				}

				// Formulate the correct new tool index by passing in the correct
				// index relative to the existing tools in the menu collection
				// taking the separators into account.
				//
				int newIndex = 0;
				for ( int i = 0; i < lb.Items.Count; i++ )
				{
					ToolWrapper item = lb.Items[i] as ToolWrapper;

					if ( object.ReferenceEquals( item, nextTool ) )
						break;
					
					if ( !item.IsSeparator )
						newIndex++;
				}

				menu.Tools.Remove( tw.Tool );
				if ( insertIndex > selectedIndex )
				{
					newIndex--;
					selectionIndex--;
				}
				menu.Tools.InternalInsertAt( tw.Tool, newIndex, false );
			}

			// Save the top index as it will be reset when the list is rebuilt.
			//
			int topIndex = this.lstMenuTools.TopIndex;

			this.lstMenuTools.BeginUpdate();

			// Reset the tools list.
			// 
			this.ResetMenuToolsList( menu );

			if ( topIndex <= this.lstMenuTools.Items.Count )
				this.lstMenuTools.TopIndex = topIndex;


			// Now reselect the tool.
			//
			if (selectionIndex <=this.lstMenuTools.Items.Count)
				this.lstMenuTools.SelectedIndex = selectionIndex;


			this.lstMenuTools.EndUpdate();

			return;
		}

		/// <summary>
		/// Returns the ToolWrapper from the object
		/// </summary>
		/// <param name="item">If item is a ValueListItem, then return it's Value property casted to ToolWrapper. If
		/// item is a ToolWrapper, then return it. Otherwise returns null</param>
		/// <returns></returns>
		private static ToolWrapper GetToolWrapperFromItem( object item )
		{
			if ( item is ValueListItem )
				return ( ( ValueListItem )item ).DataValue as ToolWrapper;

			return item as ToolWrapper;
		}

		private void lstMenuTools_QueryContinueDrag( object sender, System.Windows.Forms.QueryContinueDragEventArgs e )
		{
			if ( isDraggingWithinMenuList == false )
			{
				// Disallow dragging separators from the menu.
				//
				ToolWrapper wrapper = this.lstMenuTools.SelectedItem as ToolWrapper;
				if ( null == wrapper || wrapper.IsSeparator )
					e.Action = DragAction.Cancel;

				// Close the popups so at least if the user situates the mouse on a tool that has a dropdown
				// associated with it, the dropdown doesn't drop down.
				//
				this.toolbarBeingDesigned.PopupManager.CloseAllPopups( );
			}

			switch( e.Action )
			{
				case DragAction.Drop:
				case DragAction.Cancel:
					this.isDraggingWithinMenuList = false;
					break;
				default:
					this.isDraggingWithinMenuList = true;
					break;

			}
		}

		private void lstMenuTools_MouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			if ( e.Button == System.Windows.Forms.MouseButtons.Right )
			{
				// Select the tool in the tools list that was just right clicked on so it
				// can be deleted without selecting it first using the left click.
				//
				this.lstMenuTools.SelectedIndex = Math.Min( this.lstMenuTools.Items.Count - 1, 
					this.lstMenuTools.IndexFromPoint( e.X, e.Y ) );

				ToolWrapper wrapper = this.lstMenuTools.SelectedItem as ToolWrapper;
				if ( null != wrapper && !wrapper.IsSeparator )
					this.customizer.DisplayToolContextMenu( wrapper.Tool, Control.MousePosition );
			}
		}

		private void lstAvailableTools_QueryContinueDrag( object sender, System.Windows.Forms.QueryContinueDragEventArgs e )
		{
			if ( isDraggingFromToolList == false )
				this.toolbarBeingDesigned.PopupManager.CloseAllPopups();

			switch( e.Action )
			{
				case DragAction.Drop:
				case DragAction.Cancel:
					this.isDraggingFromToolList = false;
					break;
				default:
					this.isDraggingFromToolList = true;
					break;

			}
		}

		private void btnNewMenu_Click(object sender, System.EventArgs e)
		{
			CustomizeDialogNewTool newToolDialog = 
				new CustomizeDialogNewTool( 
				this.toolbarBeingDesigned, 
				this.customizer, 
				string.Empty, 
				false, false, false, false, false, false, 
				UltraToolbarsManager.POPUPMENU_TOOLID,
				true );

			DesignerUtilities.ShowDialog( this.toolbarBeingDesigned, newToolDialog, true );
		}

		private void lstMenuTools_DoubleClick(object sender, System.EventArgs e)
		{
			// Get the cursor position since it's by the point we will get the item on in the list.
			Point pt = System.Windows.Forms.Cursor.Position;

			WelviLia.IGListBox list = sender as WelviLia.IGListBox;

			if ( null != list && list.IsHandleCreated )
			{
				pt = list.PointToClient( pt );
				int index = list.IndexFromPoint( pt );

				if ( index >= 0 && index < list.Items.Count )
				{
					ToolWrapper toolWrapper = list.Items[index] as ToolWrapper;

					if ( null != toolWrapper && toolWrapper.Tool is PopupMenuTool )
					{
						int itemIndex = PopupMenuDesignerControl.IndexOfTool( this.cboPopupMenus.Items, toolWrapper.Tool, true, true );

						if ( itemIndex >= 0 )
						{
							this.cboPopupMenus.SelectedIndex = itemIndex;
						}
					}

				}
			}
		}

		private void pnlAvailableTools_Resize(object sender, System.EventArgs e)
		{
			// Measure the header label when it gets resized and adjust its height.
			// 
			UltraLabel label = this.lblToolInstructions;
			Graphics g = DrawUtility.GetCachedGraphics( label );
			try
			{
				SizeF sz = DrawUtility.MeasureString(
					g, label.Text,
					label.Font,
					// Use the client width rather than width since the label has docking specified.
					// 
					pnlAvailableTools.ClientSize.Width,
					label.TextRenderingMode == TextRenderingMode.GDI 
					? GdiDrawStringFlags.GDI
					: label.TextRenderingMode == TextRenderingMode.GDIPlus 
					? GdiDrawStringFlags.GDIPlus
					: DrawUtility.UseGDIPlusTextRendering ? GdiDrawStringFlags.GDIPlus : GdiDrawStringFlags.GDI );

				label.Height = ((int)Math.Ceiling( sz.Height )) 
					// Add some padding below the label.
					+ PopupMenuDesignerControl.PaddingBelowInstructions;
			}
			finally
			{
				DrawUtility.ReleaseCachedGraphics( g );
			}
		}


		#endregion //Event Handlers
	}
}
