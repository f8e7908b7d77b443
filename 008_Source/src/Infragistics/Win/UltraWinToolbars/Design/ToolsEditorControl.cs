/*
 * Provides a designer control that lets a user build an ordered list of tools by picking them from
 * a source list and placing them in a destination list. Setting SourceTools or DestinationTools
 * refills the matching owner-drawn list box, and each source tool first passes through the
 * FilterSourceTool event. The Add, Remove, Up and Down buttons change the destination collection
 * first and then make the same change in the destination list box. While one of these actions
 * runs, suppressVerify holds back button-state updates. Reset and Modify only raise events for the
 * host to handle.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.WelviLia;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	[ToolboxItem(false)]
	internal class ToolsEditorControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// These are keys into the inherited Events list for the three custom events; only the
		/// identity of each object matters.
		/// </summary>
		private static readonly object EVENT_RESETBUTTONCLICK = new object( );				 
		private static readonly object EVENT_MODIFYBUTTONCLICK = new object( );
		private static readonly object EVENT_FILTERSOURCETOOLS = new object( );
		private UltraButton btnDown;
		private UltraButton btnUp;
		private UltraButton btnRemove;
		private UltraButton btnAdd;
		private UltraButton btnReset;
		private UltraButton btnModify;
		private IGListBox lstSource;
		private IGListBox lstDestination;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// These constants feed the DefaultValue attributes below and match the false starting
		/// value of the matching fields.
		/// </summary>
		private const bool DefaultCanReset = false;
		private const bool DefaultCanModify = false;
		private const bool DefaultShowReset = false;
		private const bool DefaultShowModify = false;

		private const bool DefaultHideSourceToolOnDestinationAdd = false;

		/// <summary>
		/// When true, VerifyButtonEnabled returns at once, so the SelectedIndexChanged events
		/// raised while btn_Click edits the lists do not recompute button states halfway through.
		/// </summary>
		private bool suppressVerify;
		private bool canReset;
		private bool canModify;
		private bool showResetButton;
		private UltraGridBagLayoutManager layoutManager;
		
		private bool showModifyButton;

		/// <summary>
		/// When true, Add takes the chosen item out of the source list, and Remove rebuilds the
		/// source list from sourceTools.
		/// </summary>
		private bool hideSourceToolOnDestinationAdd;
		
		/// <summary>
		/// sourceTools is only read here; destinationTools is changed in place by the button
		/// handlers through InsertTool, Remove and ChangeIndexOf.
		/// </summary>
		private ToolsCollectionBase sourceTools;
		private ToolsCollection destinationTools;

		public ToolsEditorControl( )
		{
			// Must run after InitializeComponent, since it overwrites the Text of buttons created
			// there.
			this.InitializeComponent( );
			this.InitializeDialogStrings();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		/// <summary>
		/// The grid-bag layout puts the source list in column 0 across three rows and Add/Remove in
		/// column 1. The destination list sits at column 2, spanning two columns and two rows, with
		/// Reset and Modify below it in row 2. Up/Down go in column 4. Both lists share the measure
		/// and draw handlers, and the four move buttons share btn_Click.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint21 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint1 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ToolsEditorControl));
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint22 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint23 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint2 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint3 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint4 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint5 = new Infragistics.Win.Layout.GridBagConstraint();
			this.layoutManager = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
			this.lstSource = new Infragistics.Win.WelviLia.IGListBox();
			this.lstDestination = new Infragistics.Win.WelviLia.IGListBox();
			this.btnDown = new Infragistics.Win.Misc.UltraButton();
			this.btnUp = new Infragistics.Win.Misc.UltraButton();
			this.btnRemove = new Infragistics.Win.Misc.UltraButton();
			this.btnAdd = new Infragistics.Win.Misc.UltraButton();
			this.btnReset = new Infragistics.Win.Misc.UltraButton();
			this.btnModify = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.layoutManager)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutManager
			// 
			this.layoutManager.ContainerControl = this;
			this.layoutManager.ExpandToFitHeight = true;
			this.layoutManager.ExpandToFitWidth = true;
			// 
			// lstSource
			// 
			this.lstSource.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			gridBagConstraint21.Fill = Infragistics.Win.Layout.FillType.Both;
			gridBagConstraint21.OriginX = 0;
			gridBagConstraint21.OriginY = 0;
			gridBagConstraint21.SpanY = 3;
			gridBagConstraint21.WeightX = 1F;
			this.layoutManager.SetGridBagConstraint(this.lstSource, gridBagConstraint21);
			this.lstSource.IntegralHeight = false;
			this.lstSource.Name = "lstSource";
			this.layoutManager.SetPreferredSize(this.lstSource, new System.Drawing.Size(224, 212));
			this.lstSource.Size = new System.Drawing.Size(221, 368);
			this.lstSource.TabIndex = 0;
			this.lstSource.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.OnMeasureListBoxItem);
			this.lstSource.SelectedIndexChanged += new System.EventHandler(this.lstSource_SelectedIndexChanged);
			this.lstSource.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnDrawListBoxItem);
			// 
			// lstDestination
			// 
			this.lstDestination.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			gridBagConstraint1.Fill = Infragistics.Win.Layout.FillType.Both;
			gridBagConstraint1.OriginX = 2;
			gridBagConstraint1.OriginY = 0;
			gridBagConstraint1.SpanX = 2;
			gridBagConstraint1.SpanY = 2;
			gridBagConstraint1.WeightX = 1F;
			this.layoutManager.SetGridBagConstraint(this.lstDestination, gridBagConstraint1);
			this.lstDestination.IntegralHeight = false;
			this.lstDestination.Location = new System.Drawing.Point(306, 0);
			this.lstDestination.Name = "lstDestination";
			this.layoutManager.SetPreferredSize(this.lstDestination, new System.Drawing.Size(224, 212));
			this.lstDestination.Size = new System.Drawing.Size(220, 345);
			this.lstDestination.TabIndex = 3;
			this.lstDestination.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.OnMeasureListBoxItem);
			this.lstDestination.SelectedIndexChanged += new System.EventHandler(this.lstDestination_SelectedIndexChanged);
			this.lstDestination.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnDrawListBoxItem);
			// 
			// btnDown
			// 
			appearance1.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance1.Image")));
			appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
			this.btnDown.Appearance = appearance1;
			gridBagConstraint22.Anchor = Infragistics.Win.Layout.AnchorType.Bottom;
			gridBagConstraint22.Fill = Infragistics.Win.Layout.FillType.Horizontal;
			gridBagConstraint22.Insets.Bottom = 3;
			gridBagConstraint22.Insets.Left = 5;
			gridBagConstraint22.Insets.Right = 5;
			gridBagConstraint22.Insets.Top = 2;
			gridBagConstraint22.OriginX = 4;
			gridBagConstraint22.OriginY = 1;
			gridBagConstraint22.WeightY = 1F;
			this.layoutManager.SetGridBagConstraint(this.btnDown, gridBagConstraint22);
			this.btnDown.Location = new System.Drawing.Point(531, 174);
			this.btnDown.Name = "btnDown";
			this.layoutManager.SetPreferredSize(this.btnDown, new System.Drawing.Size(32, 23));
			this.btnDown.Size = new System.Drawing.Size(32, 23);
			this.btnDown.TabIndex = 5;
			this.btnDown.Click += new System.EventHandler(this.btn_Click);
			// 
			// btnUp
			// 
			appearance2.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance2.Image")));
			appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
			this.btnUp.Appearance = appearance2;
			gridBagConstraint23.Anchor = Infragistics.Win.Layout.AnchorType.Top;
			gridBagConstraint23.Fill = Infragistics.Win.Layout.FillType.Horizontal;
			gridBagConstraint23.Insets.Bottom = 2;
			gridBagConstraint23.Insets.Left = 5;
			gridBagConstraint23.Insets.Right = 5;
			gridBagConstraint23.Insets.Top = 3;
			gridBagConstraint23.OriginX = 4;
			gridBagConstraint23.OriginY = 0;
			gridBagConstraint23.WeightY = 1F;
			this.layoutManager.SetGridBagConstraint(this.btnUp, gridBagConstraint23);
			this.btnUp.Location = new System.Drawing.Point(531, 147);
			this.btnUp.Name = "btnUp";
			this.layoutManager.SetPreferredSize(this.btnUp, new System.Drawing.Size(32, 23));
			this.btnUp.Size = new System.Drawing.Size(32, 23);
			this.btnUp.TabIndex = 4;
			this.btnUp.Click += new System.EventHandler(this.btn_Click);
			// 
			// btnRemove
			// 
			gridBagConstraint2.Anchor = Infragistics.Win.Layout.AnchorType.Bottom;
			gridBagConstraint2.Fill = Infragistics.Win.Layout.FillType.Horizontal;
			gridBagConstraint2.Insets.Bottom = 3;
			gridBagConstraint2.Insets.Left = 5;
			gridBagConstraint2.Insets.Right = 5;
			gridBagConstraint2.Insets.Top = 2;
			gridBagConstraint2.OriginX = 1;
			gridBagConstraint2.OriginY = 1;
			gridBagConstraint2.WeightY = 1F;
			this.layoutManager.SetGridBagConstraint(this.btnRemove, gridBagConstraint2);
			this.btnRemove.Location = new System.Drawing.Point(226, 174);
			this.btnRemove.Name = "btnRemove";
			this.layoutManager.SetPreferredSize(this.btnRemove, new System.Drawing.Size(75, 23));
			this.btnRemove.TabIndex = 2;
			this.btnRemove.Text = "&Remove";
			this.btnRemove.Click += new System.EventHandler(this.btn_Click);
			// 
			// btnAdd
			// 
			gridBagConstraint3.Anchor = Infragistics.Win.Layout.AnchorType.Top;
			gridBagConstraint3.Fill = Infragistics.Win.Layout.FillType.Horizontal;
			gridBagConstraint3.Insets.Bottom = 2;
			gridBagConstraint3.Insets.Left = 5;
			gridBagConstraint3.Insets.Right = 5;
			gridBagConstraint3.Insets.Top = 3;
			gridBagConstraint3.OriginX = 1;
			gridBagConstraint3.OriginY = 0;
			gridBagConstraint3.WeightY = 1F;
			this.layoutManager.SetGridBagConstraint(this.btnAdd, gridBagConstraint3);
			this.btnAdd.Location = new System.Drawing.Point(226, 147);
			this.btnAdd.Name = "btnAdd";
			this.layoutManager.SetPreferredSize(this.btnAdd, new System.Drawing.Size(75, 23));
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "&Add >>";
			this.btnAdd.Click += new System.EventHandler(this.btn_Click);
			// 
			// btnReset
			// 
			gridBagConstraint4.OriginX = 2;
			gridBagConstraint4.OriginY = 2;
			this.layoutManager.SetGridBagConstraint(this.btnReset, gridBagConstraint4);
			this.btnReset.Location = new System.Drawing.Point(306, 345);
			this.btnReset.Name = "btnReset";
			this.btnReset.TabIndex = 6;
			this.btnReset.Text = "Re&set";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// btnModify
			// 
			gridBagConstraint5.Anchor = Infragistics.Win.Layout.AnchorType.Left;
			gridBagConstraint5.Insets.Left = 5;
			gridBagConstraint5.OriginX = 3;
			gridBagConstraint5.OriginY = 2;
			gridBagConstraint5.WeightX = 1F;
			this.layoutManager.SetGridBagConstraint(this.btnModify, gridBagConstraint5);
			this.btnModify.Location = new System.Drawing.Point(386, 345);
			this.btnModify.Name = "btnModify";
			this.btnModify.TabIndex = 7;
			this.btnModify.Text = "&Modify...";
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			// 
			// ToolsEditorControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.btnReset,
            this.btnAdd,
            this.btnRemove,
            this.btnUp,
            this.btnDown,
            this.lstSource,
            this.lstDestination,
            this.btnModify});
			this.Name = "ToolsEditorControl";
			this.Size = new System.Drawing.Size(568, 368);
			((System.ComponentModel.ISupportInitialize)(this.layoutManager)).EndInit();
			this.ResumeLayout(false);

		}

		[DefaultValue(DefaultCanReset)]
		public bool CanReset
		{
			get { return this.canReset; }
			// The setter writes straight to the button; OnLoad applies the field again.
			set 
			{ 
				this.canReset = value;
				this.btnReset.Enabled = value;
			}
		}


		[DefaultValue(DefaultCanModify)]
		public bool CanModify
		{
			get { return this.canModify; }
			set 
			{ 
				this.canModify = value;
				this.btnModify.Enabled = value;
			}
		}
        

		[DefaultValue(DefaultShowReset)]
		public bool ShowResetButton
		{
			get { return this.showResetButton; }
			set { 
				this.showResetButton = value;
				this.btnReset.Visible = value;
			}
		}
		
		[DefaultValue(DefaultShowModify)]
		public bool ShowModifyButton
		{
			get { return this.showModifyButton; }
			set { 
				this.showModifyButton = value;
				this.btnModify.Visible = value;
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ToolsCollectionBase SourceTools
		{
			get	{ return this.sourceTools; }
			// The list is rebuilt only when a different reference is assigned, so assigning the
			// same collection again does not refresh the list or rerun the filter.
			set 
			{
				if( value != this.sourceTools )
				{
					this.sourceTools = value;
					this.PopulateList( value, this.lstSource );
					this.VerifyButtonEnabled();
				}
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ToolsCollection DestinationTools
		{
			get	{ return this.destinationTools; }
			set 
			{
				if( value != this.destinationTools )
				{
					this.destinationTools = value;
					this.PopulateList( value, this.lstDestination );
					this.VerifyButtonEnabled();
				}
			}
		}
		/// <summary>
		/// Only the flag is stored; it takes effect on the next Add or Remove.
		/// </summary>
		[DefaultValue(DefaultHideSourceToolOnDestinationAdd)]
		public bool HideSourceToolOnDestinationAdd
		{
			get { return this.hideSourceToolOnDestinationAdd; }
			set
			{
				this.hideSourceToolOnDestinationAdd = value;
			}
		}

		/// <summary>
		/// Loads strings for the editor.
		/// </summary>
		private void InitializeDialogStrings()
		{
			this.btnRemove.Text		= Shared.SR.GetString( "ToolsEditorControl_Remove" );
			this.btnAdd.Text		= Shared.SR.GetString( "ToolsEditorControl_Add" );
			this.btnReset.Text		= Shared.SR.GetString( "ToolsEditorControl_Reset" );
			this.btnModify.Text		= Shared.SR.GetString( "ToolsEditorControl_Modify" );
		}

		/// <summary>
		/// Refills the list with ToolWrapper items while keeping the selection by tool key. If
		/// nothing was selected, the first item is selected. If the old tool is no longer present,
		/// for example filtered out, FindToolInListBox gives -1 and nothing is selected. A null
		/// collection leaves the list empty.
		/// </summary>
		private void PopulateList( ToolsCollectionBase tools, ListBox list )
		{
			list.BeginUpdate();
			try
			{
				// save the selected tool
				ToolBase selectedTool = null != list.SelectedItem
										? ((ToolWrapper)list.SelectedItem).Tool
										: null;
				// clear existing list
				//
				list.Items.Clear();

				if( null != tools )
				{
					// add tools to the list
					//
					for (int i = 0, count = tools.Count; i < count; i++)
					{
						ToolBase tool = tools[i];
						
						// Only the source list is filtered; every destination tool is listed.
						bool filterTool = true;

						// if we are dealing with our source-list, fire an event allowing
						// the caller to filter the tools possibly displayed in that listbox
						if (list == this.lstSource)
						{
							FilterToolEventArgs ev = new FilterToolEventArgs(tool);
							
							this.OnFilterSourceTools(ev);

							filterTool = ev.IncludeTool;
						}

						if (filterTool)
							list.Items.Add( new ToolWrapper( tool, false ) );
					}

					// attempt to re-select the previously selected tool
					//
					int toolIndex = 0;
					if (null != selectedTool)
						toolIndex = FindToolInListBox(selectedTool, list);

					// The count check avoids setting SelectedIndex 0 on an empty list, which
					// ListBox rejects with ArgumentOutOfRangeException.
					if (toolIndex >= 0 && list.Items.Count > 0)
						list.SelectedIndex = toolIndex;
				}
			}
			finally
			{
				list.EndUpdate();
			}
		}

		/// <summary>
		/// Add needs a source selection and Remove needs a destination selection. Up needs an index
		/// above 0, and Down needs one below the last. With 3 items and index 2, Up is enabled and
		/// Down disabled, since 2 &lt; 2 is false. Reset and Modify are left alone.
		/// </summary>
		private void VerifyButtonEnabled( )
		{
			if( this.suppressVerify )
				return;

			bool canMoveUp, canMoveDown;
			bool sourceSelected, destSelected;

			// determine if an item is selected
			sourceSelected = null != this.lstSource.SelectedItem;
			destSelected = null != this.lstDestination.SelectedItem;

			// determine if items can be moved up or down
			canMoveUp   = this.lstDestination.SelectedIndex > 0;
			canMoveDown = (this.lstDestination.SelectedIndex >= 0) &&
						  (this.lstDestination.SelectedIndex < this.lstDestination.Items.Count - 1);
			// set buttons accordingly
			this.btnAdd.Enabled = sourceSelected; 
			this.btnRemove.Enabled = destSelected;
			this.btnUp.Enabled = canMoveUp;
			this.btnDown.Enabled = canMoveDown;
		}


		protected override void OnLoad( EventArgs e )
		{
			// InitializeComponent leaves Reset and Modify visible and enabled, so the stored flags
			// are applied here.
			this.VerifyButtonEnabled( );

			this.btnModify.Visible = this.showModifyButton;
			this.btnReset.Visible = this.showResetButton;

			this.btnModify.Enabled = this.canModify;
			this.btnReset.Enabled = this.canReset;
			
			base.OnLoad( e );
		}

		private void OnDrawListBoxItem(object sender, DrawItemEventArgs e)
		{
			// The handler picks the collection by sender. The collection must be non-null whenever
			// its list has items, because ToolbarsManager is read without a check.
			ToolsCollectionBase tools = sender == this.lstDestination ? this.destinationTools : this.sourceTools;

			DesignerUtilities.ProcessDrawItem(tools.ToolbarsManager, this.Font, sender, e);
		}

		private void OnMeasureListBoxItem(object sender, MeasureItemEventArgs e)
		{
			ToolsCollectionBase tools = sender == this.lstDestination ? this.destinationTools : this.sourceTools;

			DesignerUtilities.ProcessMeasureItem(tools.ToolbarsManager, this.Font, sender, e);
		}

		private void btnReset_Click( object sender, EventArgs e )
		{
			// Pass on the event
			OnResetButtonClick( EventArgs.Empty );
		}

		private void btnModify_Click( object sender, EventArgs e )
		{
			OnModifyButtonClick( EventArgs.Empty );
		}

		/// <summary>
		/// The previous suppressVerify value is restored rather than cleared, so nested calls keep
		/// their state. The finally block recomputes the buttons once, even if the action throws.
		/// </summary>
		private void btn_Click( object sender, EventArgs e )
		{
			bool wasSuppressVerify = this.suppressVerify;

			this.suppressVerify = true;

			try
			{
				if ( sender == this.btnAdd ) 
					btnAdd_Click( sender, e );
				else if ( sender == this.btnRemove ) 
					btnRemove_Click( sender, e );
				else if ( sender == this.btnUp )
					btnUp_Click( sender, e );
				else if ( sender == this.btnDown )
					btnDown_Click( sender, e );
			}
			finally
			{
				this.suppressVerify = wasSuppressVerify;
				this.VerifyButtonEnabled();
			}
		}
		// add an item to the destination collection
		private void btnAdd_Click(object sender, EventArgs e)
		{
			// Requires a source selection; the Add button is only enabled then.
			ToolWrapper selectedToolWrapper = this.lstSource.SelectedItem as ToolWrapper;

			// insert right after the selected item in the destination collection
			int index = this.lstDestination.SelectedIndex + 1;
			// add the tool
			ToolBase newTool = this.destinationTools.InsertTool( index, selectedToolWrapper.Tool.Key );
			// add it to the destination listbox
			this.lstDestination.Items.Insert( index, new ToolWrapper( newTool ) );

			// Only the source list item is removed; sourceTools itself is not changed.
			if ( hideSourceToolOnDestinationAdd )
				RemoveItemHelper( this.lstSource );
		}

		// remove an item from the destination collection
		private void btnRemove_Click(object sender, EventArgs e)
		{
			// Requires a destination selection; the Remove button is only enabled then.
			ToolWrapper toolWrapper = this.lstDestination.SelectedItem as ToolWrapper;
            
			// remove it from the destination collection
			this.destinationTools.Remove( toolWrapper.Tool );

			// remove it from the destination listbox
			RemoveItemHelper( this.lstDestination );

			// Rebuilding reruns the filter over all of sourceTools, so items hidden by earlier
			// Adds reappear.
			if ( hideSourceToolOnDestinationAdd )
				PopulateList( this.sourceTools, this.lstSource );
		}
        // move an item up within the destination list
		private void btnUp_Click( object sender, EventArgs e )
		{
			ToolWrapper toolWrapper = this.lstDestination.SelectedItem as ToolWrapper;
			// pick the item's new index
			int destIndex = destinationTools.IndexOf(toolWrapper.Tool)-1;
			// move it
			this.destinationTools.ChangeIndexOf(toolWrapper.Tool,destIndex);
			// move the item in the listbox
			MoveItem( this.lstDestination, true );
		}

		// move an item back down within the destination list
		private void btnDown_Click( object sender, EventArgs e )
		{
			ToolWrapper toolWrapper = this.lstDestination.SelectedItem as ToolWrapper;
			// pick the item's new index
			int destIndex = destinationTools.IndexOf(toolWrapper.Tool)+1;
			// move it
			this.destinationTools.ChangeIndexOf(toolWrapper.Tool,destIndex);
			// move the item in the listbox
			MoveItem(this.lstDestination,false);
		}


		private void lstDestination_SelectedIndexChanged( object sender, EventArgs e )
		{
			this.VerifyButtonEnabled();
		}

		private void lstSource_SelectedIndexChanged( object sender, EventArgs e )
		{
			this.VerifyButtonEnabled();
		}


		#region ResetButtonClick, ModifyButtonClick, FilterSourceTool Events
		
		/// <summary>
		/// Occurs when Reset Button is clicked.
		/// </summary>
		public event EventHandler ResetButtonClick
		{
			add { this.Events.AddHandler( EVENT_RESETBUTTONCLICK, value ); }
			remove { this.Events.RemoveHandler( EVENT_RESETBUTTONCLICK, value ); }
		}

		/// <summary>
		/// Occurs when Modify button is clicked.
		/// </summary>
		public event EventHandler ModifyButtonClick
		{
			add { this.Events.AddHandler( EVENT_MODIFYBUTTONCLICK, value ); }
			remove { this.Events.RemoveHandler( EVENT_MODIFYBUTTONCLICK, value ); }
		}

		/// <summary>
		/// Occurs when the control needs access to tools that are to be included in the source list of tools.
		/// </summary>
		public event FilterToolEventHandler FilterSourceTool
		{
			add { this.Events.AddHandler( EVENT_FILTERSOURCETOOLS, value ); }
			remove { this.Events.RemoveHandler( EVENT_FILTERSOURCETOOLS, value ); }
		}

		/// <summary>
		/// Called when ResetButtonClick event is raised.
		/// </summary>
		protected virtual void OnResetButtonClick( EventArgs e )
		{
			// The lookup yields the combined delegate, or null when no handler was added.
			EventHandler handler = (EventHandler)this.Events[ EVENT_RESETBUTTONCLICK ];
			if ( handler != null )
			{
				handler( this, e );
			}
		}

		/// <summary>
		/// Called when the ModifyButtonClick event is raised.
		/// </summary>
		protected virtual void OnModifyButtonClick( EventArgs e )
		{
			EventHandler handler = (EventHandler)this.Events[ EVENT_MODIFYBUTTONCLICK ];
			if ( handler != null )
			{
				handler( this, e );
			}
		}

		/// <summary>
		/// Called when the FilterSourceTool event is raised.
		/// </summary>
		protected virtual void OnFilterSourceTools( FilterToolEventArgs e )
		{
			// With no handler, IncludeTool keeps its default of true and the tool is listed.
			FilterToolEventHandler handler = (FilterToolEventHandler)this.Events[ EVENT_FILTERSOURCETOOLS ]; 
			if ( handler != null )
			{
				handler( this, e );
			}
		}


		#endregion //ResetButtonClick, ModifyButtonClick, FilterSourceTool Events


		/// <summary>
		/// Matches by Key rather than by reference, so a new wrapper around the same tool is still
		/// found. Returns the first match, or -1.
		/// </summary>
		private static int FindToolInListBox(ToolBase tool, ListBox listBox )
		{
			if ( null == tool )
				return -1;

			for ( int i = 0; i < listBox.Items.Count; i++ )
			{
				ToolWrapper toolWrapper=null;
				toolWrapper = listBox.Items[i] as ToolWrapper;
				
				if( toolWrapper != null && toolWrapper.Tool.Key.Equals( tool.Key ) )
				{
					return i;
				}

			}
			return -1; 
		}
		//helper method to remove an item from a listbox
		private static void RemoveItemHelper( ListBox list )
		{
			// With 4 items, removing index 3 leaves 3 and selects Math.Min(3, 2) = 2. Removing the
			// only item sets -1, which clears the selection.
			int index = list.SelectedIndex;
			if ( index >= 0 )
			{
				// perform the removal
				list.Items.RemoveAt( index );

				//now pick the new selected item (the one now at the same position, or the last one)
				list.SelectedIndex = Math.Min( index, list.Items.Count - 1 );
			}
		}
		// helper method to move an item within a listbox
		private static void MoveItem( ListBox list, bool up )
		{
			// Removing the item and inserting it again at index + dir moves it by one. Index 2
			// moving up becomes index 1 and stays selected. Callers only move within range.
			list.BeginUpdate();
			try
			{
				// move the items
				int dir = up ? -1 : 1 ;
				object selectedItem = list.SelectedItem;
				int index = list.SelectedIndex;
				list.Items.RemoveAt( index );
				list.Items.Insert( index + dir, selectedItem );
				list.SelectedIndex = index + dir;
			}
			finally
			{
				list.EndUpdate();
			}
		}
	}

	#region FilterToolEventArgs Class

	/// <summary>
	/// Event data passed to a FilterToolEventHandler.
	/// </summary>
	internal class FilterToolEventArgs : ToolEventArgs
	{
		/// <summary>
		/// Starts as true, so tools are shown unless a FilterSourceTool handler sets it to false.
		/// </summary>
		private bool includeTool = true;

		/// <summary>
		/// Constructor for event data passed to a FilterToolEventHandler.
		/// </summary>
		public FilterToolEventArgs( ToolBase tool ) : base( tool ) {}

		/// <summary>
		/// Returns or sets whether the tool should be included in the source list of tools eligible for inclusion in the destination list.
		/// </summary>
		public bool IncludeTool
		{
			get { return this.includeTool; }
			set { this.includeTool = value; }
		}
	}

	#endregion // FilterToolEventArgs Class
}
