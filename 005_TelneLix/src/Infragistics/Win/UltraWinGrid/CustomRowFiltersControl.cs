using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// User control that lets the user define custom filter conditions for a grid column.
	/// </summary>
	internal class CustomRowFiltersControl : System.Windows.Forms.UserControl
	{
		#region Private Vars

		private ValueListItem[]		cachedAllCellValues = null;
		private ValueListItem[]		cachedFilteredInCellValues = null;
		private ColumnFilter		columnFilter;
		private bool				cancellingDialog = true;
		private CustomRowFiltersDialogSettings dialogSettings;
		private UltraGrid			grid;
		private UltraGridColumn		internalColumn;
		private ValueList			operatorsValueList;
		private ValueList			operandsValueList;
		private ArrayList			regexExamples;
		private RowsCollection		rows;
		private System.Drawing.Image rowSelectorImage;
		private string				styleLibraryName;
		private string				styleSetName;
		private bool				useAppStyling = true;
		private UltraGridBase		owningGrid;

		private System.ComponentModel.IContainer components;
		protected System.Windows.Forms.Panel backgroundPanel;
		private Infragistics.Win.AppStyling.Runtime.InboxControlStyler inboxControlStyler1;
		protected System.Windows.Forms.Button cancelButton;
		protected System.Windows.Forms.Button deleteButton;
		protected System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Panel gridPanel;
		protected System.Windows.Forms.Button addConditionButton;
		protected System.Windows.Forms.Panel controlsPanel;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Label applyLabel1;
		private System.Windows.Forms.ComboBox logicalOperatorCombo;
		private System.Windows.Forms.Label applyLabel2;

		#endregion Private Vars

		#region Constructor
		public CustomRowFiltersControl( UltraGridBase owningGrid )
		{
			// This call is required by the Windows.Forms Designer.
			this.InitializeComponent();

			// Initialize the dialog strings
			this.InitializeDialogStrings();

			// initialize the combobox items
			this.InitializeCombo();

			this.owningGrid = owningGrid;
		}
		#endregion Constructor

		#region OnVisibleChanged

		/// <summary>
		/// Overridden. Raises the <see cref="Control.VisibleChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);

			if ( this.DesignMode || !this.Visible )
				return;

			// Assign the images of the add and delete buttons.
			if (null != this.addConditionButton)
				this.addConditionButton.Image = this.ImageAddButton;
			if (null != this.deleteButton)
				this.deleteButton.Image = this.ImageDeleteButton;
		}

		#endregion//OnVisibleChanged

		#region ProcessDialogKey

		/// <summary>
		/// Overridden. Processes a dialog key.
		/// </summary>
		/// <param name="keyData">One of the System.Windows.Forms.Keys values that represents the key to process.</param>
		/// <returns>true if the key was processed by the control; otherwise, false.</returns>
		[UIPermissionAttribute( SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows )]
		protected override bool ProcessDialogKey( Keys keyData )
		{
			bool processed = base.ProcessDialogKey( keyData );

			// When tabbing in or shift-tabbing in, automatically active the first row for immediate editing
			if ( ( keyData == Keys.Tab ) || ( keyData == ( Keys.Tab | Keys.Shift ) ) )
			{
				if ( ( this.grid != null && !this.grid.IsDisposed ) && this.grid.ContainsFocus && 
					this.grid.Rows.Count > 0 )
				{
					RowsCollection rows = this.grid.Rows;

					UltraGridColumn operatorColumn = this.grid.DisplayLayout.SortedBands[ 0 ].Columns[ "Operator" ];
					UltraGridColumn operandColumn  = this.grid.DisplayLayout.SortedBands[ 0 ].Columns[ "Operand" ];

					UltraGridCell newActiveCell;
					if ( ( keyData & Keys.Shift ) == Keys.Shift )
					{
						newActiveCell = rows[ rows.Count - 1 ].Cells[ operandColumn ];
					}
					else
					{
						newActiveCell = rows[ 0 ].Cells[ operatorColumn ];
					}

					this.grid.ActiveCell = newActiveCell;

					this.EnterEditMode();
				}
			}

			return processed;
		}

		#endregion//ProcessDialogKey

		#region DialogSettings

		private CustomRowFiltersDialogSettings DialogSettings
		{
			get
			{        
				if (this.dialogSettings == null)
				{
					this.dialogSettings = new CustomRowFiltersDialogSettings( this.owningGrid.DisplayLayout );
				}

				return this.dialogSettings;
			}
		}

		#endregion //DialogSettings

		#region CancelButton

		/// <summary>
		/// is the cancel button
		/// </summary>
		internal virtual Control CancelButton
		{
			get
			{
				return this.cancelButton;
			}
		}

		#endregion //CancelButton

		#region CancellingDialog

		/// <summary>
		/// Returns true if the operation was cancelled.
		/// </summary>
		internal bool CancellingDialog
		{
			get
			{
				return this.cancellingDialog;
			}
			set
			{
				this.cancellingDialog = value;
			}
		}

		#endregion //CancellingDialog

		#region Grid

		/// <summary>
		/// Returns a reference to the member grid.
		/// </summary>
		public UltraGrid Grid
		{
			get
			{
				if (this.grid == null)
				{
					// Create the grid.
					this.grid = new UltraGrid();
					this.gridPanel.Controls.Add( this.grid );
					this.grid.Dock = DockStyle.Fill;
					this.grid.DisplayLayout.ViewStyleBand = ViewStyleBand.Vertical;
					this.grid.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
					this.grid.Visible = true;
					this.grid.TabIndex = 2;

					if ( null != this.inboxControlStyler1 )
					{
						// Apply the app styling settings of the control to the grid.
						this.grid.StyleLibraryName = this.inboxControlStyler1.DefaultStyleLibraryName;
						this.grid.StyleSetName = this.inboxControlStyler1.DefaultStyleSetName;
						this.grid.UseAppStyling = ! (ApplyAppStyling.Never == this.inboxControlStyler1.ApplyAppStyling ) ;
					}

					// Add event handlers to the grid.
					this.grid.AfterRowInsert += new RowEventHandler(this.OnGrid_AfterRowInsert);
					this.grid.AfterRowsDeleted += new EventHandler(this.OnGrid_AfterRowsDeleted);
					this.grid.BeforeSelectChange += new BeforeSelectChangeEventHandler(this.OnGrid_BeforeSelectChange);
					this.grid.BeforeRowsDeleted += new BeforeRowsDeletedEventHandler(this.OnGrid_BeforeRowsDeleted);
					this.grid.CellListSelect += new CellEventHandler(this.OnGrid_CellListSelect);
					this.grid.AfterRowUpdate += new RowEventHandler(this.OnGrid_AfterRowUpdate);
					this.grid.CellChange += new CellEventHandler(this.OnGrid_CellChange);
					this.grid.AfterSelectChange += new AfterSelectChangeEventHandler(this.OnGrid_AfterSelectChange);
					this.grid.BeforeEnterEditMode += new CancelEventHandler(this.OnGrid_BeforeEnterEditMode);
				}

				return this.grid;
			}
		}

		#endregion //Grid 

		#region IconDialog

		/// <summary>
		/// Returns or sets the custom dialog's icon.
		/// </summary>
		internal Icon IconDialog
		{
			get
			{        
				return this.DialogSettings.IconDialogResolved;
			}
			set
			{
				this.DialogSettings.IconDialog = value;
			}
		}

		#endregion //IconDialog

		#region ImageAddButton

		/// <summary>
		/// Returns or sets the custom dialog's 'add button' image.
		/// </summary>
		internal Image ImageAddButton
		{
			get
			{        
				return this.DialogSettings.ImageAddButtonResolved;
			}
			set
			{
				this.DialogSettings.ImageAddButton = value;
			}
		}

		#endregion //ImageAddButton

		#region ImageDeleteButton

		/// <summary>
		/// Returns or sets the custom dialog's 'delete button' image.
		/// </summary>
		internal Image ImageDeleteButton
		{
			get
			{        
				return this.DialogSettings.ImageDeleteButtonResolved;
			}
			set
			{
				this.DialogSettings.ImageDeleteButton = value;
			}
		}

		#endregion //ImageDeleteButton

		#region OKButton

		/// <summary>
		/// Returns the ok button of the control
		/// </summary>
		internal virtual Control OKButton
		{
			get
			{
				return this.okButton;
			}
		}

		#endregion //OKButton

		#region StyleLibraryName

		internal string StyleLibraryName
		{
			get
			{
				return this.styleLibraryName;
			}
			set
			{
				if ( value != this.styleLibraryName )
				{
					this.styleLibraryName = value;
					this.AssignStyleLibraryName( this.styleLibraryName );
				}
			}
		}

		#endregion //StyleLibraryName

		#region StyleSetName

		internal string StyleSetName
		{
			get
			{
				return this.styleSetName;
			}
			set
			{
				if ( value != this.styleSetName )
				{
					this.styleSetName = value;
					this.AssignStyleSetName( this.styleSetName );
				}
			}
		}

		#endregion //StyleSetName

		#region UseAppStyling

		internal bool UseAppStyling
		{
			get
			{
				return this.useAppStyling;
			}
			set
			{
				if ( value != this.useAppStyling )
				{
					this.useAppStyling = value;
					this.AssignUseAppStyling( this.useAppStyling );
				}
			}
		}

		#endregion //UseAppStyling


		#region AddButton

		/// <summary>
		/// is the add button
		/// </summary>
		protected virtual Control AddButton
		{
			get
			{
				return this.addConditionButton;
			}
		}

		#endregion // AddButton

		#region DeleteButton

		/// <summary>
		/// is the delete button
		/// </summary>
		protected virtual Control DeleteButton
		{
			get
			{
				return this.deleteButton;
			}
		}

		#endregion // DeleteButton

		#region GetColumnFilters

		/// <summary>
		/// Iterates over the grid and fills the column filter with the user specified filters.
		/// </summary>
		internal void GetColumnFilters()
		{
			ArrayList rows = this.Grid.DataSource as ArrayList;

			this.columnFilter.ClearFilterConditions();

			if ( rows != null && rows.Count > 0 )
			{
				for ( int i = 0; i < rows.Count; i++ )
				{
					FilterConditionRow row = (FilterConditionRow)rows[ i ];

					object op = row.Operator;
					if ( op is FilterComparisionOperator && Enum.IsDefined( typeof(FilterComparisionOperator), op ) )
					{
						// Retrieve the operand.
						object comparisionValue = row.Operand;

						if ( comparisionValue is BlanksClass )
						{
							// Add the isEmpty filtercondition.
							this.columnFilter.FilterConditions.Add( (FilterComparisionOperator)op, DBNull.Value );

							// Add the isEmptyString filtercondition.
							this.columnFilter.FilterConditions.Add( (FilterComparisionOperator)op, "" );

							// Use null for specifying blanks since it's faster and it works for date times as well.
							//
							this.columnFilter.FilterConditions.Add( (FilterComparisionOperator)op, (SpecialFilterOperand)null );
						}
						else if ( comparisionValue is SpecialOperandClass )
						{
							SpecialOperandClass special = (SpecialOperandClass)comparisionValue;
							if ( SpecialOperandClass.SpecialOperandType.Regex == special.OperandType )
							{
								// Add a regex filter condition.
								this.columnFilter.FilterConditions.Add( (FilterComparisionOperator)op, special.ToString( ) );
							}
							else if ( SpecialOperandClass.SpecialOperandType.Wildcard == special.OperandType )
							{
								// Add a wildcard filter condition.
								this.columnFilter.FilterConditions.Add( (FilterComparisionOperator)op, special.ToString( ) );
							}                
						}
						else
						{
							// The operand can be an ErrorsClass object.
							if ( comparisionValue is ErrorsClass )
							{
								this.columnFilter.FilterConditions.Add( new DataErrorFilterCondition( 
									(FilterComparisionOperator)op == FilterComparisionOperator.Equals ) );
							}
							else
							{
								if ( comparisionValue is EmptyStringClass )
								{
									comparisionValue = "";
								}
								else if ( comparisionValue is DBNullClass )
								{
									comparisionValue = DBNull.Value;
								}
								else if ( comparisionValue is ColumnValueListDataValue ) 
								{
									comparisionValue = ((ColumnValueListDataValue)comparisionValue).column;
								}

								this.columnFilter.FilterConditions.Add( (FilterComparisionOperator)op, comparisionValue );
							}
						}
					}
				}
			}

			// The logical operator is also part of the column filter
			// so set it accordingly.
			this.columnFilter.LogicalOperator = (FilterLogicalOperator)this.logicalOperatorCombo.SelectedValue;
		}

		#endregion //GetColumnFilters

		#region InitializeDialog

		/// <summary>
		/// Initializes the dialog with the specified column, filter and rows.
		/// </summary>
		/// <param name="column"></param>
		/// <param name="columnFilter"></param>
		/// <param name="rows"></param>
		internal bool InitializeDialog( UltraGridColumn column, ColumnFilter columnFilter, RowsCollection rows )
		{
			// Purge the cached cell values.
			this.cachedAllCellValues = this.cachedFilteredInCellValues = null;

			if ( column == null )
				return false;

			if ( column.Band == null ||
				!column.Band.Columns.Contains( column ) )
			{
				// column has been disposed.
				return false;
			}

			// need the column later
			this.internalColumn = column;

			this.rows = rows;

			// Tag the titlebar with the column name so users have an idea
			// of what column the dialog is concerning.            
			String columnName = ColumnValueListDataValue.GetCaptionAsSingleLine( column );
			this.Text = SR.GetString( "RowFilterDialogTitlePrefix" ) + " " + columnName;

			ArrayList conditionRows = new ArrayList();
			conditionRows.Add( new FilterConditionRow() );

			this.Grid.DataSource = conditionRows;

			// Populate the grid's data
			this.PopulateGrid( columnFilter );

			this.OKButton.Enabled = false;

			// get rid of borders and text from our grid
			this.Grid.Text = string.Empty;

			// Update the data on cell change or when the cell loses focus so that
			// changes to the conditions are detected right away.
			this.Grid.UpdateMode = UpdateMode.OnCellChangeOrLostFocus;

			// Create a private reference to the displayLayout to save typing.
			UltraGridLayout displayLayout = this.grid.DisplayLayout;

			// Set the colSizing so columns are non-resizeable.
			displayLayout.Override.AllowColSizing = AllowColSizing.None;

			// Set rowSpacingAfter so we have 2px of blank space between rows.
			displayLayout.Override.RowSpacingAfter = 2;

			// Sacrificing scrolling abilities of a datagrid, gain a fair bit of space.
			displayLayout.MaxColScrollRegions = 1;
			displayLayout.MaxRowScrollRegions = 1;

			// Turn off column headers visibility.
			displayLayout.Bands[ 0 ].ColHeadersVisible = false;

			displayLayout.ScrollBounds = ScrollBounds.ScrollToFill;

			// Set up 1st column - represents the comparison descriptor.
			UltraGridColumn conditionColumn = displayLayout.SortedBands[ 0 ].Columns.Add( "FilterColumn", columnName );
			conditionColumn.NullText = columnName;
			conditionColumn.CellActivation = Activation.NoEdit;
			conditionColumn.CellClickAction = CellClickAction.RowSelect;
			conditionColumn.Header.VisiblePosition = 0;
			conditionColumn.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
			conditionColumn.CellAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;
			conditionColumn.CellAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;

			// Set up 2nd column - represents the comparison operator.
			UltraGridColumn operatorColumn = displayLayout.SortedBands[ 0 ].Columns[ "Operator" ];
			operatorColumn.ValueList = this.GetOperatorsValueList();
			operatorColumn.Style = ColumnStyle.DropDownList;
			operatorColumn.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
			operatorColumn.CellAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;
			operatorColumn.CellAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;

			// Set up 3rd column - operand.
			UltraGridColumn operandColumn = displayLayout.SortedBands[ 0 ].Columns[ "Operand" ];
			operandColumn.ValueList = this.GetOperandsValueLists();

            if ( columnFilter != null && columnFilter.Column != null && null != columnFilter.Column.Editor && null != columnFilter.Column.Editor.DataFilter )
            {
				PopulateOperandsValueList( false, false, false, false, false, true, false );
            }
            else
            {
				// Call this routine in order to populate the operand. This
				// routine is typically called prior to entering the edit mode on
				// the operand cell.
				if ( this.Grid.Rows.Count > 0)
					this.PopulateOperandsCellHelper( this.Grid.Rows[0].Cells[ operandColumn ]);
            }

			// Force the use of the "combo only" editor.
			EditorWithCombo combo = new EditorWithCombo( new DefaultEditorOwner( new DefaultEditorOwnerSettings { DataType = typeof( object ) } ) );
			operandColumn.Editor = combo;
			operandColumn.ButtonDisplayStyle = ButtonDisplayStyle.Always;
			operandColumn.NullText = string.Format("({0})", SR.GetString("RowFilterDialogDBNullItem"));
			operandColumn.CellAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;

			// Set the grid to auto-fit all columns. We only have 3 columns, so this
			// will end up fitting any data in the columns.
			displayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

			conditionColumn.PerformAutoResize();

			// Size the conditionColumn so it exactly fits the width of text contained within the header.
			conditionColumn.MaxWidth = conditionColumn.MinWidth = conditionColumn.PreferredSize.Width + 5;

			// Fit the various borders and such so they blend in with the
			// rest of the dialog.
			displayLayout.BorderStyle = UIElementBorderStyle.Solid;
			displayLayout.Override.BorderStyleRow = UIElementBorderStyle.None;
			displayLayout.Override.BorderStyleCell = UIElementBorderStyle.None;
			displayLayout.Override.RowSizing = RowSizing.Fixed;

			displayLayout.Override.CellAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;

			// Allow the user to advance focus out of this grid and back.
			displayLayout.TabNavigation = TabNavigation.NextControlOnLastCell;
			displayLayout.Override.RowSelectors = DefaultableBoolean.False;

			this.columnFilter = columnFilter;

			return true;
		}

		#endregion //InitializeDialog

		#region PopulateGrid

		/// <summary>
		/// Fills the grid with the filter specified.
		/// </summary>
		/// <param name="columnFilter"></param>
		internal void PopulateGrid( ColumnFilter columnFilter )
		{
			ArrayList rows = this.Grid.DataSource as ArrayList;
			if ( rows == null )
				rows = new ArrayList();

			rows.Clear();

			// The logical operator is stored in the column filter
			// so set it accordingly.
			this.logicalOperatorCombo.SelectedValue = columnFilter.LogicalOperator;

			// See if we have any conditions that are like (in VB):
			//
			// a = "" or a = DbNull.Value, a <> "" and a <> DbNull.Value
			//
			// if we do, we will show the Blanks on the ui, instead of
			// ""'s and DbNull.Values's. All of the counterparts have to be present.
			//
			// Initialize the foundIndeces to -1 to indicate that nothing has been found yet
			int[] foundIndeces = new int[] { -1, -1, -1 };

			for ( int i = 0; i < columnFilter.FilterConditions.Count; i++ )
			{
				FilterCondition condition = columnFilter.FilterConditions[i];
				if ( columnFilter.LogicalOperator == FilterLogicalOperator.And )
				{
					// see if we've got a condition that is like a <> "". Then we'll
					// keep the index of that condition
					if ( condition.ComparisionOperator == FilterComparisionOperator.NotEquals )
					{
						if ( condition.CompareValue == null )
							foundIndeces[ 0 ] = i;
						else if ( condition.CompareValue is DBNull )
							foundIndeces[ 1 ] = i;
						else if ( condition.CompareValue.ToString( ).Length <= 0 )
							foundIndeces[ 2 ] = i;
					}
				}
				else if ( condition.ComparisionOperator == FilterComparisionOperator.Equals )
				{
					if ( condition.CompareValue == null )
						foundIndeces[ 0 ] = i;
					else if ( condition.CompareValue is DBNull )
						foundIndeces[ 1 ] = i;
					else if ( condition.CompareValue.ToString( ).Length <= 0 )
						foundIndeces[ 2 ] = i;
				}
			}

			// if we found all the conditions, add a new one to the rows collection with
			// the blank condition. Otherwise make the found indices -1 so that the
			// conditions found so far are added as they are.
			if ( foundIndeces[ 0 ] >= 0 && foundIndeces[ 1 ] >= 0 && foundIndeces[ 2 ] >= 0 )
			{
				FilterConditionRow row = new FilterConditionRow( );
				row.Operator = columnFilter.LogicalOperator == FilterLogicalOperator.Or ? FilterComparisionOperator.Equals : FilterComparisionOperator.NotEquals;
				row.Operand = new BlanksClass( );
				rows.Add( row );
			}
			else
			{
				foundIndeces[ 0 ] = foundIndeces[ 1 ] = foundIndeces[ 2 ] = -1;
			}

			for ( int i = 0; i < columnFilter.FilterConditions.Count; i++ )
			{
				if ( Array.IndexOf( foundIndeces, i ) >= 0 )
					continue;

				FilterCondition condition = columnFilter.FilterConditions[ i ];

				FilterConditionRow newRow = new FilterConditionRow( );
				newRow.Operator = condition.ComparisionOperator;

				object passedInOperandValue = condition.CompareValue;
				if ( passedInOperandValue != null && passedInOperandValue is string && ((string)passedInOperandValue).Length == 0 )
				{
					passedInOperandValue = new EmptyStringClass( );
				}
				else if ( passedInOperandValue != null && passedInOperandValue is DBNull )
				{
					passedInOperandValue = new DBNullClass( );
				}
				else if (  passedInOperandValue is SpecialFilterOperand )
				{
					// Clear out the rows we've built up thus far and bail.
					rows.Clear( );
					break;
				}

				newRow.Operand = passedInOperandValue;

				rows.Add( newRow );
			}

			// If there are no rows at this point, just add a default one. 
			if (rows.Count <= 0)
				rows.Add(new FilterConditionRow());

			this.Grid.DataSource = rows;

			if ( null != this.Grid.Rows )
			{
				// The previous call to set the DataSource of the grid doesn't actually refresh
				// the grid cells contents so subequent calls to return the values of the cell
				// return stale data. So explicitly refresh the rows to avoid this problem
				this.Grid.Rows.Refresh( RefreshRow.RefreshDisplay, false );
			}
		}

		#endregion //PopulateGrid

		#region UpdateConditionLabelText

		/// <summary>
		/// Updates the state of the buttons and the logical operator combo based on the conditions.
		/// </summary>
		internal void UpdateConditionLabelText()
		{
			// First, examine the grid to see if any of the operator
			// cells have content; if not, disable the OK button.
			bool enableOKButton = false;

			if (this.internalColumn != null)
			{
				if ( this.Grid.Rows.Count > 0 )
				{
					for ( int i = 0; i < this.Grid.Rows.Count; i++ )
					{
						UltraGridRow row = this.Grid.Rows[ i ];
						// Retrieve the underlying data value from the operator cell.
						object selectionOperator = this.GetCellValue( row.Cells[ "Operator" ] );

						// If any cells have something in them, enable the OK button and quit the loop.
						// GetCellValue can return DBNull or an empty string for a newly added blank row.
						if ( selectionOperator != null && !( selectionOperator is DBNull )
							&& ! ( selectionOperator is String && 0 == ((string)selectionOperator).Length ) )
						{
							enableOKButton = true;
							break;
						}
					}
				}
			}

			this.OKButton.Enabled = enableOKButton;

			// Update OK button text.
			if ( this.Grid.Rows.Count <= 0 )
			{
				this.OKButton.Text = SR.GetString( "FilterDialogOkButtonNoFiltersText" );
				this.OKButton.Enabled = true;
			}
			else
			{
				this.OKButton.Text = SR.GetString( "FilterDialogOkButtonText" );
			}

			if (this.Grid.Rows.Count <= 1)
			{
				this.AddButton.Enabled = true;

				if (this.Grid.Rows.Count == 1)
				{
					UltraGridColumn operandColumn = this.Grid.DisplayLayout.SortedBands[0].Columns["Operand"];
					UltraGridColumn operatorColumn = this.Grid.DisplayLayout.SortedBands[0].Columns["Operator"];

					// Retrieve the cells.
					UltraGridCell operatorCell = this.Grid.Rows[0].Cells[operatorColumn];
					UltraGridCell operandCell = this.Grid.Rows[0].Cells[operandColumn];

					object operation = this.GetCellValue(operatorCell);
					object operand	 = this.GetCellValue(operandCell);

					if (operation is FilterComparisionOperator && Enum.IsDefined(typeof(FilterComparisionOperator), operation))
					{
						FilterComparisionOperator logicalOperation = (FilterComparisionOperator)operation;

						if (operand is BlanksClass)
						{
							// Blanks are only supported for equals and doesn't equal.
							if (logicalOperation != FilterComparisionOperator.Equals &&
								logicalOperation != FilterComparisionOperator.NotEquals)
								operandCell.Value = new DBNullClass( );
							else
							{
								this.AddButton.Enabled = true;

								// Update the logical operator on the dialog, since the resulting
								// conditions are combined based upon the combo box on the dialog.
								if (logicalOperation == FilterComparisionOperator.Equals)
									this.logicalOperatorCombo.SelectedValue = FilterLogicalOperator.Or;
								else if (logicalOperation == FilterComparisionOperator.NotEquals)
									this.logicalOperatorCombo.SelectedValue = FilterLogicalOperator.And;
							}
						}
					}
				}
			}
			else
			{
				this.AddButton.Enabled = true;

				// Check each condition to see if it is a blank.
				for ( int i = 0; i < this.Grid.Rows.Count; i++ )
				{
					if ( this.Grid.Rows[ i ].Cells[ "Operand" ].Value is BlanksClass )
					{
						object operation = this.Grid.Rows[i].Cells["Operator"].Value;
						if (!(operation is FilterComparisionOperator))
							break;

						if ((FilterComparisionOperator)operation == FilterComparisionOperator.Equals)
						{
							this.logicalOperatorCombo.SelectedValue = FilterLogicalOperator.Or;
							break;
						}
						else if (FilterComparisionOperator.NotEquals == (FilterComparisionOperator)operation)
						{
							this.logicalOperatorCombo.SelectedValue = FilterLogicalOperator.And;
							break;
						}
						else
						{
							break;
						}
					}
				}
			}

			// Enable/Disable the Delete button if needed
			this.RefreshDeleteButtonEnabled();
		}

		#endregion //UpdateConditionLabelText

		#region AssignStyleLibraryName

		/// <summary>
		/// assigns the styleLibraryName to the control
		/// </summary>
		/// <param name="libraryName"></param>
		protected virtual void AssignStyleLibraryName( string libraryName )
		{
			this.inboxControlStyler1.DefaultStyleLibraryName = libraryName;
		}
		#endregion //AssignStyleLibraryName

		#region AssignStyleSetName

		/// <summary>
		/// assigns the styleSetName to the control
		/// </summary>
		/// <param name="styleSetName"></param>
		protected virtual void AssignStyleSetName( string styleSetName )
		{
			this.inboxControlStyler1.DefaultStyleSetName = styleSetName;
		}
		#endregion //AssignStyleSetName

		#region AssignUseAppStyling

		/// <summary>
		/// assigns the useAppStyling to the control
		/// </summary>
		/// <param name="useAppStyling"></param>
		protected virtual void AssignUseAppStyling( bool useAppStyling )
		{
			if ( useAppStyling )
				this.inboxControlStyler1.ApplyAppStyling = ApplyAppStyling.UseControlSettingAndDefaultToEnabled;
			else
				this.inboxControlStyler1.ApplyAppStyling = ApplyAppStyling.Never;
		}
		#endregion //AssignUseAppStyling
		
		#region FindValueListItem

		/// <summary>
		/// helper method used to search the value list's item, and returns the item if
		/// found.
		/// </summary>
		/// <param name="valueList">the value list to search</param>
		/// <param name="dataValue">the data value to find</param>
		/// <returns>the value list item if found</returns>
		protected static ValueListItem FindValueListItem( ValueList valueList, object dataValue )
		{
			if ( valueList == null || valueList.ValueListItems == null || 
				valueList.ValueListItems.Count <= 0 )
				return null;
			for ( int i = 0; i < valueList.ValueListItems.Count; i++ )
			{
				if (dataValue == valueList.ValueListItems[i].DataValue )					
					return valueList.ValueListItems[i];
			}
			return null;
		}
		#endregion //FindValueListItem

		#region InitializeDialogStrings

		/// <summary>
		/// initialized text for the string within the dialog
		/// </summary>
		protected virtual void InitializeDialogStrings()
		{
			this.addConditionButton.Text = SR.GetString("FilterDialogConditionAddButtonText");
			this.cancelButton.Text = SR.GetString("FilterDialogCancelButtonText");
			this.okButton.Text = SR.GetString("FilterDialogOkButtonText");
			this.deleteButton.Text = SR.GetString("FilterDialogConditionDeleteButtonText");

			// Split the text for the apply label into the parts before
			// and after the "{0}"
			string applyText = SR.GetString("FilterDialogApplyLabelText");

			string[] applyTexts = applyText.Split(new string[] { "{0}" }, StringSplitOptions.None);
			int textCount = applyTexts.Length;

			if (textCount > 0)
				this.applyLabel1.Text = applyTexts[0];

			if (textCount > 1)
				this.applyLabel2.Text = applyTexts[1];

			this.AccessibleName = this.Text;
			this.addConditionButton.AccessibleName = this.addConditionButton.Text;
			this.cancelButton.AccessibleName = this.cancelButton.Text;
			this.okButton.AccessibleName = this.okButton.Text;
			this.deleteButton.AccessibleName = this.deleteButton.Text;
			this.deleteButton.AccessibleDescription = SR.GetString("FilterDialogDeleteButton_AccessibleDescription");
			this.applyLabel1.AccessibleName = this.applyLabel1.Text;
			this.applyLabel2.AccessibleName = this.applyLabel2.Text;
		}
		#endregion
	
		#region RefreshDeleteButtonEnabled

		/// <summary>
		/// determines if the delete button should be enabled or disabled by checking
		/// if the selected rows contains any valid rows
		/// </summary>
		protected virtual void RefreshDeleteButtonEnabled()
		{
			bool enableDeleteButton = false;

			if (this.Grid != null)
			{
				for (int i = 0; !enableDeleteButton && i < this.Grid.Selected.Rows.Count; i++)
				{
					if (this.Grid.Selected.Rows[i].IsStillValid)
						enableDeleteButton = true;
				}
			}
			this.DeleteButton.Enabled = enableDeleteButton;
		}

		#endregion
		
		#region AddColumnOperands

		/// <summary>
		/// Adds a set of columns for the valueList, excluding the current column.
		/// </summary>
		/// <param name="valueList"></param>
		private void AddColumnOperands(Infragistics.Win.ValueList valueList)
		{
			if (this.internalColumn != null && this.internalColumn.Band != null && this.internalColumn.Band.Columns != null)
			{
				// add each visible column in the band except the column the dialog was invoked from
				UltraGridColumn currentColumn;

				for (int i = 0; i < this.internalColumn.Band.Columns.Count; i++)
				{
					currentColumn = this.internalColumn.Band.Columns[i];

					if (
						// Make sure we don't show the column itself.
						(currentColumn != this.internalColumn) &&
						!currentColumn.HiddenResolved &&
						// Make sure that the column isn't already in the valueList. 
						FindValueListItem(valueList, new ColumnValueListDataValue(currentColumn)) == null)
					{
						valueList.ValueListItems.Add(new ColumnValueListDataValue(currentColumn));

						// bump the value list so it refreshes the dropdown
						valueList.BumpContentsVersion();
					}
				}
			}
		}

		#endregion //AddColumnOperands

		#region AddRegexExamples

		/// <summary>
		/// helper method used to add the regular expression examples
		/// </summary>
		private void AddRegexExamples(Infragistics.Win.ValueList valueList)
		{
			// Create the list of Regex examples if it hasn't been done already.
			if ( this.regexExamples == null )
			{
				// Create the list of examples.
				this.regexExamples = new ArrayList();
				String[] examples = new String[] { "^[A-Z]", "^[a-z]", "^[0-9]", "^[A-Za-z]", "^[^A-Za-z]", "^[^0-9]+$", "^[A-Za-z0-9][A-Za-z0-9_]*$" };
				for ( int i = 0; i < examples.Length; ++i )
					this.regexExamples.Add( new SpecialOperandClass( SpecialOperandClass.SpecialOperandType.Regex, examples[ i ] ) );
			}

			for ( int i = 0; i < this.regexExamples.Count; ++i )
			{
				// Silently move on if we've already added this item to the value list.
				if ( null != FindValueListItem( valueList, this.regexExamples[ i ] ) )
					continue;

				valueList.ValueListItems.Add( this.regexExamples[ i ], this.regexExamples[ i ].ToString() );
				valueList.BumpContentsVersion();
			}
		}

		#endregion //AddRegexExamples

		#region DelayedEnterEditMode

		/// <summary>
		/// Helper method that invokes EnterEditMode.
		/// </summary>
		private void DelayedEnterEditMode()
		{
			if ( !this.IsDisposed && this.grid != null && !this.grid.IsDisposed )
				this.BeginInvoke( new MethodInvoker( this.EnterEditMode ) );
		}

		#endregion //DelayedEnterEditMode

		#region EnterEditMode

		/// <summary>
		/// Helper method that enters edit mode on the currently active cell of the grid,
		/// after ensuring that a row is activated
		/// </summary>
		private void EnterEditMode()
		{
			if (this.grid != null && !this.grid.IsDisposed)
			{
				// ensure that the active row exists by setting the temp active row
				// if no other rows are active
				this.Grid.EnsureTempActiveRowAssigned();

				UltraGridCell activeCell = this.grid.ActiveCell;

				if (null == activeCell)
				{
					UltraGridRow activeRow = this.Grid.ActiveRow;
					if (activeRow != null && activeRow.Band.Columns.Exists("Operator"))
					{
						activeRow.Cells["Operator"].Activate();
						activeCell = this.grid.ActiveCell;
					}
				}

				if ( null != activeCell && !activeCell.IsInEditMode )
					this.grid.PerformAction(UltraGridAction.EnterEditMode);
			}
		}

		#endregion //EnterEditMode

		#region GetCellValue

		/// <summary>
		/// helper method that returns the value of the specified cell.  If the cell is being edited
		/// the editor's value is used, and strings are converted to the matching value of the cell's value list.
		/// </summary>
		/// <param name="cell"></param>
		/// <returns></returns>
		private object GetCellValue( UltraGridCell cell )
		{			
			object cellValue = cell.Value;

			if (cell == this.Grid.ActiveCell && cell.IsInEditMode && cell.DataChanged)
			{
				try
				{
					// retrieve the new value from the editor if possible.
					object editVal = cell.Column.Editor.Value;
					cellValue = editVal;
				}
				catch ( Exception ) 
				{
				}
			}

			if (cellValue is string)
			{
				Infragistics.Win.IValueList iValueList = cell.Column.ValueList;

				if (null != iValueList)
				{
					int index = -1;

					// First attempt to see if the string is actually a value in the list.
					object listValue = iValueList.GetValue((string)cellValue, ref index);

					if (index < 0)
					{
						iValueList.GetText(cellValue, ref index);

						if (index >= 0)
							listValue = iValueList.GetValue(index);
					}

					if (null != listValue)
						cellValue = listValue;
				}
			}

			return cellValue;
		}

		#endregion //GetCellValue

		#region GetOperandsValueLists

		/// <summary>
		/// returns the value list for the operand dropdown
		/// </summary>
		/// <returns></returns>
		private ValueList GetOperandsValueLists()
		{
			if ( this.operandsValueList == null )
			{
				this.operandsValueList = new Infragistics.Win.ValueList();
                this.operandsValueList.DropDownResizeHandleStyle = DropDownResizeHandleStyle.None;
			}

			// Clear all the existing items in case we are called later.
			this.operandsValueList.ValueListItems.Clear();

			return this.operandsValueList;
		}

		#endregion //GetOperandsValueLists

		#region GetOperatorsValueList

		/// <summary>
		/// returns the value list to be used for the comparison operators
		/// </summary>
		/// <returns></returns>
		private ValueList GetOperatorsValueList()
		{
			if ( this.operatorsValueList == null )
			{
				// construct they value list and populate it with the items for the operators
				this.operatorsValueList = new ValueList();

				this.internalColumn.Layout.LoadFilterOperatorValueList(this.operatorsValueList, 
					this.internalColumn.FilterOperatorDropDownItemsResolved);

                this.operatorsValueList.DropDownResizeHandleStyle = DropDownResizeHandleStyle.None;
			}

			return this.operatorsValueList;
		}

		#endregion //GetOperatorsValueList

		#region PopulateOperandsCellHelper

		/// <summary>
		/// helper method that populates the operand for the row
		/// </summary>
		/// <param name="operandsCell"></param>
		private void PopulateOperandsCellHelper(UltraGridCell operandsCell)
		{
			UltraGridCell cellToPopulate = operandsCell;

			// Ensure that the cell passed in is an Operand cell, else bail.
			if (cellToPopulate != null)
			{
				if ("Operand".Equals(cellToPopulate.Column.Key))
				{
					// Retrieve the comparison operator's value off the current row and see
					// what display options should be available to the operand. The operator
					// is also the value in the operatorsValueList.
					object valueListItem = this.GetCellValue(cellToPopulate.Row.Cells["Operator"]);

					Infragistics.Win.ValueList cellValueList = cellToPopulate.Column.ValueList as Infragistics.Win.ValueList;

					if (cellValueList == null)
						return;

					// Define some state vars that will affect which
					// options are available to be added to the operandsValueList.
					bool hasBlanksItem = false;
					bool hasEmptyTextItem = false;
					bool hasDBNullItem = false;
					bool hasColumns = false;
					bool hasRegexExamples = false;
					bool hasCellValues = false;
					bool hasErrors = false;

					FilterOperandDropDownItems ddItems = null != this.columnFilter && null != this.columnFilter.Column
						? this.columnFilter.Column.FilterOperandDropDownItemsResolved
						: FilterOperandDropDownItems.DefaultItems;

					// Set the vars based on the state of the comparison operator.
					if ( valueListItem is FilterComparisionOperator && Enum.IsDefined( typeof( FilterComparisionOperator ),
						valueListItem ) )
					{
						switch ( (FilterComparisionOperator)valueListItem )
						{
							case FilterComparisionOperator.Equals:
							case FilterComparisionOperator.NotEquals:
								hasBlanksItem = true;
								hasEmptyTextItem = true;
								hasDBNullItem = true;
								hasColumns = true;
								hasCellValues = true;
								hasErrors = ( ddItems & FilterOperandDropDownItems.Errors ) ==
									FilterOperandDropDownItems.Errors;
								break;
							case FilterComparisionOperator.LessThan:
							case FilterComparisionOperator.LessThanOrEqualTo:
								hasColumns = true;
								hasCellValues = true;
								break;
							case FilterComparisionOperator.GreaterThan:
								hasColumns = true;
								hasCellValues = true;
								break;
							case FilterComparisionOperator.GreaterThanOrEqualTo:
								hasEmptyTextItem = true;
								hasColumns = true;
								hasCellValues = true;
								break;
							case FilterComparisionOperator.Match:
							case FilterComparisionOperator.DoesNotMatch:
								hasRegexExamples = true;
								break;
							default:
								break;
						}
					}

					// Only offer the blanks and the cell values if they are allowed for the column.
					hasBlanksItem = hasBlanksItem && ( ddItems & FilterOperandDropDownItems.Blanks ) ==
						FilterOperandDropDownItems.Blanks;
					hasCellValues = hasCellValues && ( ddItems & FilterOperandDropDownItems.CellValues ) ==
						FilterOperandDropDownItems.CellValues;

					// If another row is already using the Blanks - it shouldn't be an option for
					// this row.
					if (hasBlanksItem)
					{
						for (int i = 0; i < this.Grid.Rows.Count; i++)
						{
							if ((cellToPopulate.Row != this.Grid.Rows[i]) && this.Grid.Rows[i].Cells["Operand"].Value is BlanksClass)
							{
								hasBlanksItem = false;
								break;
							}
						}
					}

					this.PopulateOperandsValueList(
						hasBlanksItem, 
						hasEmptyTextItem, 
						hasDBNullItem, 
						hasColumns, 
						hasRegexExamples, 
						hasCellValues,
						hasErrors);
				}	// if				
			}	// if
		}

		#endregion //PopulateOperandsCellHelper

		#region PopulateOperandsValueList

		/// <summary>
		/// helper method that populates the operand's value list
		/// </summary>
		/// <param name="hasBlanksItem"></param>
		/// <param name="hasEmptyTextItem"></param>
		/// <param name="hasDBNullItem"></param>
		/// <param name="hasColumns"></param>
		/// <param name="hasRegExExamples"></param>
		/// <param name="hasCellValues"></param>
		/// <param name="hasErrors"></param>
		private void PopulateOperandsValueList(
			bool hasBlanksItem,
			bool hasEmptyTextItem,
			bool hasDBNullItem,
			bool hasColumns,
			bool hasRegExExamples,
			bool hasCellValues,
			bool hasErrors)
		{
			ValueList cellValueList = this.GetOperandsValueLists();

			// Add "Error" item
			if (hasErrors)
				cellValueList.ValueListItems.Insert(0, ErrorsClass.Value, ErrorsClass.Value.ToString());

			// Add the EmptyString item.
			if (hasEmptyTextItem)
				cellValueList.ValueListItems.Insert(0, EmptyStringClass.Value, EmptyStringClass.Value.ToString());

			// Add the DBNull item.
			if (hasDBNullItem)
				cellValueList.ValueListItems.Insert(0, DBNullClass.Value, DBNullClass.Value.ToString());

			// Add the Blanks item.
			if (hasBlanksItem)
				cellValueList.ValueListItems.Insert(0, BlanksClass.Value, BlanksClass.Value.ToString());

			// Add the columns from this grid.
			if (hasColumns)
				this.AddColumnOperands(cellValueList);

			// Add the Regular expression examples.
			if (hasRegExExamples)
				this.AddRegexExamples(cellValueList);

			// Let the grid know that the drop down is about to be populated.
			UltraGridColumn column = this.internalColumn;
			UltraGridBand band = column == null ? null : column.Band;
			UltraGridLayout layout = band == null ? null : band.Layout;
			UltraGridBase grid = layout == null ? null : layout.Grid;
			if ( grid != null )
			{
				BeforeRowFilterDropDownPopulateEventArgs e = new BeforeRowFilterDropDownPopulateEventArgs( column, this.rows, cellValueList );
				grid.FireCommonEvent( CommonEventIds.BeforeRowFilterDropDownPopulate, e );
				if ( e.Handled )
					hasCellValues = false;
			}

			// Load the cell values into the caches if it hasn't been done already.
			if ( hasCellValues )
			{
				if (this.cachedAllCellValues == null || this.cachedFilteredInCellValues == null)
				{
					if ( band != null )
					{ 
						using ( ValueList handledCellValues = new ValueList() )
						{
							// First load the values for the all cell values cache.
							band.LoadFilterValueListHelper( handledCellValues, RowFilterMode.AllRowsInBand != band.RowFilterModeResolved ? this.rows : null, this.internalColumn, true, FilterValueListOptions.CellValuesOnly, false );
							
							// Update the cache.
							ValueListItemsCollection items = handledCellValues.ValueListItems;
							this.cachedAllCellValues = new Infragistics.Win.ValueListItem[ items.Count ];
							for ( int i = 0; i < items.Count; ++i )
								this.cachedAllCellValues[ i ] = items[ i ];

							// Cleanup the collection so we can reuse it.
							handledCellValues.ValueListItems.Clear();

							// Load the values for the filtered in cell values cache.
							band.LoadFilterValueListHelper( handledCellValues, RowFilterMode.AllRowsInBand != band.RowFilterModeResolved ? this.rows : null, this.internalColumn, false, FilterValueListOptions.CellValuesOnly, false );

							// Update the cache.
							items = handledCellValues.ValueListItems;
							this.cachedFilteredInCellValues = new Infragistics.Win.ValueListItem[ items.Count ];
							for ( int i = 0; i < items.Count; ++i )
								this.cachedFilteredInCellValues[ i ] = items[ i ];

							// Cleanup the collection so we can garbage collect it.
							handledCellValues.ValueListItems.Clear();
						}
					}
				}
			}

			if ( hasCellValues )
			{
				// Add the items to the value list.
				ValueListItemsCollection vlItems = cellValueList.ValueListItems;

				// Holding down Shift shows all the cell values instead of the filtered in ones.
                object[] array = ( Keys.Shift != Control.ModifierKeys ? this.cachedFilteredInCellValues : this.cachedAllCellValues );
                
				if (array != null)
					for (int i = 0; i < array.Length; ++i)
						vlItems.Add(array[i]);
			}
		}

		#endregion //PopulateOperandsValueList
	
		#region InitializeCombo

		/// <summary>
		/// helper method used to initialize the logical operator combo box
		/// </summary>
		private void InitializeCombo()
		{
			DataTable dummyTable = new DataTable();
			dummyTable.Columns.Add( "DisplayText" );
			dummyTable.Columns.Add( "Value", typeof( FilterLogicalOperator  ) );

			// Add a "logical AND" for when all conditions must be met.
			dummyTable.Rows.Add( SR.GetString( "FilterDialogAllComboItem" ),
				FilterLogicalOperator.And );

			// Add "logical OR" for when any condition from the list can be met.
			dummyTable.Rows.Add( SR.GetString( "FilterDialogAnyComboItem" ),
				FilterLogicalOperator.Or  );

			this.logicalOperatorCombo.DisplayMember = "DisplayText";
			this.logicalOperatorCombo.ValueMember = "Value";
			this.logicalOperatorCombo.DataSource = dummyTable;

			// Adjust the padding of the apply labels so their text is centered
			// with the logical operator combo box.
			Padding applyLabelPadding = this.applyLabel1.Padding;
			int padding = (this.logicalOperatorCombo.Height - this.applyLabel1.Height - applyLabelPadding.Vertical) / 2 + 2;

			Padding newApplyLabelPadding = new Padding(0, padding, 0, padding);

			this.applyLabel1.Padding = newApplyLabelPadding;
			this.applyLabel2.Padding = newApplyLabelPadding;
		}
		#endregion //InitializeCombo

		#region Event Handlers

		#region addConditionButton_Click

		/// <summary>
		/// event notification that the user has clicked onthe add condition button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void addConditionButton_Click(object sender, EventArgs e)
		{
			ArrayList rows = this.Grid.DataSource as ArrayList;

			// Add a row to the collection of rows.
			if ( rows != null ) 
			{
				rows.Add(new FilterConditionRow());

				// Instead of re-binding the grid, which resets the properties of the grid and causes us to loose
				// the user selection, we just need to refresh the grid.
				this.Grid.Rows.Refresh( RefreshRow.RefreshDisplay, false );

				// Ensure the new condition row is active.
				this.Grid.PerformAction( UltraGridAction.LastRowInGrid );
			} 
			else
			{
				// Add a row to the collection of rows.
				rows = new ArrayList();
				rows.Add(new FilterConditionRow());

				// Attach the new ArrayList to the Grid's DataSource.
				this.Grid.DataSource = rows;

				// Ensure the new condition row is active.
				this.Grid.PerformAction( UltraGridAction.LastRowInGrid );
			}

			// Update the conditions labels.
			this.UpdateConditionLabelText();
		}
		#endregion //addConditionButton_Click

		#region cancelButton_Click

		/// <summary>
		/// event notification that the user has clicked on the cancel button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void cancelButton_Click(object sender, EventArgs e)
		{
			// The user canceled thus set the flag properly.
			this.cancellingDialog = true;
		}
		#endregion //cancelButton_Click

		#region CustomRowFiltersControl_Load

		/// <summary>
		/// event notification that the control is loading
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CustomRowFiltersControl_Load(object sender, EventArgs e)
		{
			this.DelayedEnterEditMode();
		}
		#endregion //CustomRowFiltersControl_Load

		#region deleteButton_Click

		/// <summary>
		/// event notification that the user has clicked on the delete condition button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void deleteButton_Click(object sender, EventArgs e)
		{
			// Delete the selected rows.
			this.Grid.DeleteSelectedRows(false);
			this.Grid.ClearSelectedRows();

			// Recalculate the state of the delete button off the selected rows.
			RefreshDeleteButtonEnabled();
		}
		#endregion //deleteButton_Click

		#region okButton_Click

		/// <summary>
		/// event notification that the user has clicked on the ok button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void okButton_Click(object sender, EventArgs e)
		{
			// The user accepted thus set the flag properly.
			this.cancellingDialog = false;
		}
		#endregion //okButton_Click

		#region OnGrid_AfterRowsDeleted

		/// <summary>
		/// event notification that rows are deleted from the grid
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnGrid_AfterRowsDeleted(object sender, System.EventArgs e)
		{
			this.UpdateConditionLabelText();
		}

		#endregion //OnGrid_AfterRowsDeleted

		#region OnGrid_AfterRowInsert

		/// <summary>
		/// event notification that a row has been inserted
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnGrid_AfterRowInsert(object sender, RowEventArgs e)
		{
			this.UpdateConditionLabelText();
		}

		#endregion //OnGrid_AfterRowInsert

		#region OnGrid_AfterRowUpdate

		/// <summary>
		/// event notification that a row has been updated
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnGrid_AfterRowUpdate(object sender, RowEventArgs e)
		{
			this.UpdateConditionLabelText();
		}

		#endregion //OnGrid_AfterRowUpdate

		#region OnGrid_AfterSelectChange

		/// <summary>
		/// event notification that a selection in the grid has changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
		{
			this.RefreshDeleteButtonEnabled();
		}

		#endregion //OnGrid_AfterSelectChange

		#region OnGrid_BeforeEnterEditMode

		/// <summary>
		/// event notification that the grid is about to enter edit mode
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnGrid_BeforeEnterEditMode(object sender, CancelEventArgs e)
		{
			if (this.grid != null && !this.grid.IsDisposed)
				this.PopulateOperandsCellHelper(this.grid.ActiveCell);
		}

		#endregion //OnGrid_BeforeEnterEditMode

		#region OnGrid_BeforeRowsDeleted

		/// <summary>
		/// event notification that the rows about to be deleted
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnGrid_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
		{
			e.DisplayPromptMsg = false;
		}

		#endregion //OnGrid_BeforeRowsDeleted

		#region OnGrid_BeforeSelectChange

		/// <summary>
		/// event notification that the selection is about to change in the grid
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnGrid_BeforeSelectChange(object sender, BeforeSelectChangeEventArgs e)
		{
			// Don't allow any columns to be selected.
			if (e != null && e.NewSelections.Columns != null && e.NewSelections.Columns.Count > 0)
				e.Cancel = true;
		}

		#endregion //OnGrid_BeforeSelectChange

		#region OnGrid_CellChange

		/// <summary>
		/// event notification that a cell has changed in the grid
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnGrid_CellChange(object sender, CellEventArgs e)
		{
			// If the user edits the operand, we also need to enable the add button.
			if (null != e.Cell && "Operand".Equals(e.Cell.Column.Key))
			{
				if (e.Cell.IsInEditMode)
				{
					UltraGrid ugrid = e.Cell.Layout.Grid as UltraGrid;
					if (null != ugrid)
					{
						EmbeddableEditorBase editor = e.Cell.Column.Editor;
						if (null != editor && editor.IsInEditMode)
						{
							string text = null;
							try { text = editor.CurrentEditText; }
							catch (Exception) { }

							if (null != text && text.Length > 0 && BlanksClass.Value.ToString() != text)
							{
								if (!this.AddButton.Enabled)
									this.AddButton.Enabled = true;
							}
						}
					}
				}
			}

			this.UpdateConditionLabelText();
		}

		#endregion //OnGrid_CellChange

		#region OnGrid_CellListSelect

		/// <summary>
		/// event notification that a user has changed a selection from the combo of a cell
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnGrid_CellListSelect(object sender, CellEventArgs e)
		{
			this.UpdateConditionLabelText();
		}

		#endregion //OnGrid_CellListSelect

		#region radioButton_CheckedChanged

		/// <summary>
		/// event notification that a user has changed the dropdownlist item
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void radioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateConditionLabelText();
		}	
		#endregion //radioButton_CheckedChanged


		#endregion Event Handlers

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}

			if ( this.grid != null )
			{
				// Remove registered event handlers from the now disposed of controls.
				this.grid.AfterRowInsert -= new RowEventHandler( this.OnGrid_AfterRowInsert );
				this.grid.AfterRowsDeleted -= new EventHandler( this.OnGrid_AfterRowsDeleted );
				this.grid.BeforeSelectChange -= new BeforeSelectChangeEventHandler(this.OnGrid_BeforeSelectChange);
				this.grid.BeforeRowsDeleted -= new BeforeRowsDeletedEventHandler(this.OnGrid_BeforeRowsDeleted);
				this.grid.CellListSelect -= new CellEventHandler(this.OnGrid_CellListSelect);
				this.grid.AfterRowUpdate -= new RowEventHandler(this.OnGrid_AfterRowUpdate);
				this.grid.CellChange -= new CellEventHandler(this.OnGrid_CellChange);

				this.grid.Dispose();

				this.grid = null;

				if ( this.rowSelectorImage != null )
				{
					this.rowSelectorImage.Dispose();
					this.rowSelectorImage = null;
				}
			}

			if ( this.operandsValueList != null )
				this.operandsValueList.Dispose();
			if ( this.operatorsValueList != null )
				this.operatorsValueList.Dispose();

			// If we're not going to release these images and the form is closed
			// then an ObjectDisposedException is raised back in WinForms.
			if (null != this.addConditionButton)
				this.addConditionButton.Image = null;
			if (null != this.deleteButton)
				this.deleteButton.Image = null;

			this.internalColumn = null;

			// destroy the dialog settings
			if (this.dialogSettings != null)
			{
				this.dialogSettings.Dispose();
				this.dialogSettings = null;
			}

			this.owningGrid = null;

			base.Dispose( disposing );
		}
		#endregion //Dispose

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.backgroundPanel = new System.Windows.Forms.Panel();
			this.controlsPanel = new System.Windows.Forms.Panel();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.applyLabel1 = new System.Windows.Forms.Label();
			this.logicalOperatorCombo = new System.Windows.Forms.ComboBox();
			this.applyLabel2 = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.deleteButton = new System.Windows.Forms.Button();
			this.gridPanel = new System.Windows.Forms.Panel();
			this.addConditionButton = new System.Windows.Forms.Button();
			this.inboxControlStyler1 = new Infragistics.Win.AppStyling.Runtime.InboxControlStyler(this.components);
			this.backgroundPanel.SuspendLayout();
			this.controlsPanel.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).BeginInit();
			this.SuspendLayout();
			// 
			// backgroundPanel
			// 
			this.backgroundPanel.Controls.Add(this.controlsPanel);
			this.backgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.backgroundPanel.Location = new System.Drawing.Point(0, 0);
			this.backgroundPanel.Name = "backgroundPanel";
			this.backgroundPanel.Size = new System.Drawing.Size(575, 164);
			this.inboxControlStyler1.SetStyleSettings(this.backgroundPanel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(""));
			this.backgroundPanel.TabIndex = 10;
			// 
			// controlsPanel
			// 
			this.controlsPanel.BackColor = System.Drawing.Color.Transparent;
			this.controlsPanel.Controls.Add(this.flowLayoutPanel1);
			this.controlsPanel.Controls.Add(this.okButton);
			this.controlsPanel.Controls.Add(this.cancelButton);
			this.controlsPanel.Controls.Add(this.deleteButton);
			this.controlsPanel.Controls.Add(this.gridPanel);
			this.controlsPanel.Controls.Add(this.addConditionButton);
			this.controlsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.controlsPanel.Location = new System.Drawing.Point(0, 0);
			this.controlsPanel.Name = "controlsPanel";
			this.controlsPanel.Size = new System.Drawing.Size(575, 164);
			this.inboxControlStyler1.SetStyleSettings(this.controlsPanel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(""));
			this.controlsPanel.TabIndex = 0;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.flowLayoutPanel1.Controls.Add(this.applyLabel1);
			this.flowLayoutPanel1.Controls.Add(this.logicalOperatorCombo);
			this.flowLayoutPanel1.Controls.Add(this.applyLabel2);
			this.flowLayoutPanel1.Location = new System.Drawing.Point(13, 12);
			this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(549, 25);
			this.inboxControlStyler1.SetStyleSettings(this.flowLayoutPanel1, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(""));
			this.flowLayoutPanel1.TabIndex = 19;
			// 
			// applyLabel1
			// 
			this.applyLabel1.AutoSize = true;
			this.applyLabel1.Location = new System.Drawing.Point(3, 0);
			this.applyLabel1.Name = "applyLabel1";
			this.applyLabel1.Size = new System.Drawing.Size(156, 13);
			this.inboxControlStyler1.SetStyleSettings(this.applyLabel1, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(""));
			this.applyLabel1.TabIndex = 3;
			// 
			// logicalOperatorCombo
			// 
			this.logicalOperatorCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.logicalOperatorCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.logicalOperatorCombo.Location = new System.Drawing.Point(165, 3);
			this.logicalOperatorCombo.Name = "logicalOperatorCombo";
			this.logicalOperatorCombo.Size = new System.Drawing.Size(78, 21);
			this.inboxControlStyler1.SetStyleSettings(this.logicalOperatorCombo, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(""));
			this.logicalOperatorCombo.TabIndex = 1;
			// 
			// applyLabel2
			// 
			this.applyLabel2.AutoSize = true;
			this.applyLabel2.Location = new System.Drawing.Point(249, 0);
			this.applyLabel2.Name = "applyLabel2";
			this.applyLabel2.Size = new System.Drawing.Size(297, 13);
			this.inboxControlStyler1.SetStyleSettings(this.applyLabel2, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(""));
			this.applyLabel2.TabIndex = 5;
			// 
			// okButton
			// 
			this.okButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Enabled = false;
			this.okButton.Location = new System.Drawing.Point(406, 128);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.inboxControlStyler1.SetStyleSettings(this.okButton, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(""));
			this.okButton.TabIndex = 5;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(487, 128);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.inboxControlStyler1.SetStyleSettings(this.cancelButton, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(""));
			this.cancelButton.TabIndex = 6;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// deleteButton
			// 
			this.deleteButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.deleteButton.Location = new System.Drawing.Point(12, 72);
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Size = new System.Drawing.Size(75, 23);
			this.inboxControlStyler1.SetStyleSettings(this.deleteButton, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(""));
			this.deleteButton.TabIndex = 4;
			this.deleteButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// gridPanel
			// 
			this.gridPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gridPanel.BackColor = System.Drawing.Color.Transparent;
			this.gridPanel.Location = new System.Drawing.Point(99, 43);
			this.gridPanel.Name = "gridPanel";
			this.gridPanel.Size = new System.Drawing.Size(463, 79);
			this.inboxControlStyler1.SetStyleSettings(this.gridPanel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(""));
			this.gridPanel.TabIndex = 10;
			this.gridPanel.Tag = "";
			// 
			// addConditionButton
			// 
			this.addConditionButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.addConditionButton.Location = new System.Drawing.Point(12, 43);
			this.addConditionButton.Name = "addConditionButton";
			this.addConditionButton.Size = new System.Drawing.Size(75, 23);
			this.inboxControlStyler1.SetStyleSettings(this.addConditionButton, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(""));
			this.addConditionButton.TabIndex = 3;
			this.addConditionButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.addConditionButton.Click += new System.EventHandler(this.addConditionButton_Click);
			// 
			// CustomRowFiltersControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.backgroundPanel);
			this.Name = "CustomRowFiltersControl";
			this.Size = new System.Drawing.Size(575, 164);
			this.inboxControlStyler1.SetStyleSettings(this, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(""));
			this.backgroundPanel.ResumeLayout(false);
			this.controlsPanel.ResumeLayout(false);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
