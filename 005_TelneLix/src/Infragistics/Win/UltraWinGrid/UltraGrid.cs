using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The grid control: shows the rows of its data source in bands, lets the user select, activate, edit
	/// and delete rows and cells, and raises the grid events.
	/// </summary>
	[ToolboxItem( true )]
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[UltraLicense( "UltraGrid" )]
	public partial class UltraGrid : UltraGridBase, ISelectionManager
	{
		#region Member Variables

		private Selected selected;
		private UltraGridCell activeCell;
		private UltraGridRow activeRow;
		private UpdateMode updateMode = UpdateMode.OnRowChangeOrLostFocus;
		private GridKeyActionMappings keyActionMappings;
		private ValueList swapDropDown;
		private bool isPrinting;
		private UltraGridLayout printLayout;
		private Selected initialSelection;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates a grid.
		/// </summary>
		public UltraGrid()
		{
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraGrid ), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}
		}

		#endregion // Constructor

		#region Events

		private static readonly Dictionary<GridEventIds, object> eventKeys = new Dictionary<GridEventIds, object>();

		private static object EventKey( GridEventIds id )
		{
			lock ( eventKeys )
			{
				object key;
				if ( !eventKeys.TryGetValue( id, out key ) )
				{
					key = new object();
					eventKeys[id] = key;
				}
				return key;
			}
		}

		/// <summary>Occurs before the changes of a row are committed to the list.</summary>
		public event CancelableRowEventHandler BeforeRowUpdate
		{
			add { this.Events.AddHandler( EventKey( GridEventIds.BeforeRowUpdate ), value ); }
			remove { this.Events.RemoveHandler( EventKey( GridEventIds.BeforeRowUpdate ), value ); }
		}

		/// <summary>Occurs before the changes of a row are thrown away.</summary>
		public event CancelableRowEventHandler BeforeRowCancelUpdate
		{
			add { this.Events.AddHandler( EventKey( GridEventIds.BeforeRowCancelUpdate ), value ); }
			remove { this.Events.RemoveHandler( EventKey( GridEventIds.BeforeRowCancelUpdate ), value ); }
		}

		/// <summary>Occurs after the changes of a row were thrown away.</summary>
		public event RowEventHandler AfterRowCancelUpdate
		{
			add { this.Events.AddHandler( EventKey( GridEventIds.AfterRowCancelUpdate ), value ); }
			remove { this.Events.RemoveHandler( EventKey( GridEventIds.AfterRowCancelUpdate ), value ); }
		}

		/// <summary>Occurs before a row is expanded.</summary>
		public event CancelableRowEventHandler BeforeRowExpanded
		{
			add { this.Events.AddHandler( EventKey( GridEventIds.BeforeRowExpanded ), value ); }
			remove { this.Events.RemoveHandler( EventKey( GridEventIds.BeforeRowExpanded ), value ); }
		}

		/// <summary>Occurs after a row was expanded.</summary>
		public event RowEventHandler AfterRowExpanded
		{
			add { this.Events.AddHandler( EventKey( GridEventIds.AfterRowExpanded ), value ); }
			remove { this.Events.RemoveHandler( EventKey( GridEventIds.AfterRowExpanded ), value ); }
		}

		/// <summary>Occurs before a row is collapsed.</summary>
		public event CancelableRowEventHandler BeforeRowCollapsed
		{
			add { this.Events.AddHandler( EventKey( GridEventIds.BeforeRowCollapsed ), value ); }
			remove { this.Events.RemoveHandler( EventKey( GridEventIds.BeforeRowCollapsed ), value ); }
		}

		/// <summary>Occurs after a row was collapsed.</summary>
		public event RowEventHandler AfterRowCollapsed
		{
			add { this.Events.AddHandler( EventKey( GridEventIds.AfterRowCollapsed ), value ); }
			remove { this.Events.RemoveHandler( EventKey( GridEventIds.AfterRowCollapsed ), value ); }
		}

		/// <summary>Occurs when the button of a cell is clicked.</summary>
		public event CellEventHandler ClickCellButton
		{
			add { this.Events.AddHandler( EventKey( GridEventIds.ClickCellButton ), value ); }
			remove { this.Events.RemoveHandler( EventKey( GridEventIds.ClickCellButton ), value ); }
		}

		/// <summary>Occurs when the value of a cell is changed by the user.</summary>
		public event CellEventHandler CellChange
		{
			add { this.Events.AddHandler( EventKey( GridEventIds.CellChange ), value ); }
			remove { this.Events.RemoveHandler( EventKey( GridEventIds.CellChange ), value ); }
		}

		/// <summary>Occurs when an item of a cell's drop-down list is picked.</summary>
		public event CellEventHandler CellListSelect
		{
			add { this.Events.AddHandler( EventKey( GridEventIds.CellListSelect ), value ); }
			remove { this.Events.RemoveHandler( EventKey( GridEventIds.CellListSelect ), value ); }
		}

		/// <summary>Occurs before rows are deleted; can be cancelled and can suppress the prompt.</summary>
		public event BeforeRowsDeletedEventHandler BeforeRowsDeleted
		{
			add { this.Events.AddHandler( EventKey( GridEventIds.BeforeRowsDeleted ), value ); }
			remove { this.Events.RemoveHandler( EventKey( GridEventIds.BeforeRowsDeleted ), value ); }
		}

		/// <summary>Occurs after rows were deleted.</summary>
		public event EventHandler AfterRowsDeleted
		{
			add { this.Events.AddHandler( EventKey( GridEventIds.AfterRowsDeleted ), value ); }
			remove { this.Events.RemoveHandler( EventKey( GridEventIds.AfterRowsDeleted ), value ); }
		}

		/// <summary>Occurs after a row was added.</summary>
		public event RowEventHandler AfterRowInsert
		{
			add { this.Events.AddHandler( EventKey( GridEventIds.AfterRowInsert ), value ); }
			remove { this.Events.RemoveHandler( EventKey( GridEventIds.AfterRowInsert ), value ); }
		}

		/// <summary>Occurs after the changes of a row were written to the data source.</summary>
		public event RowEventHandler AfterRowUpdate
		{
			add { this.Events.AddHandler( EventKey( GridEventIds.AfterRowUpdate ), value ); }
			remove { this.Events.RemoveHandler( EventKey( GridEventIds.AfterRowUpdate ), value ); }
		}

		/// <summary>Occurs before the selection changes; can be cancelled.</summary>
		public event BeforeSelectChangeEventHandler BeforeSelectChange
		{
			add { this.Events.AddHandler( EventKey( GridEventIds.BeforeSelectChange ), value ); }
			remove { this.Events.RemoveHandler( EventKey( GridEventIds.BeforeSelectChange ), value ); }
		}

		/// <summary>Occurs after the selection changed.</summary>
		public event AfterSelectChangeEventHandler AfterSelectChange
		{
			add { this.Events.AddHandler( EventKey( GridEventIds.AfterSelectChange ), value ); }
			remove { this.Events.RemoveHandler( EventKey( GridEventIds.AfterSelectChange ), value ); }
		}

		/// <summary>Occurs before a cell enters edit mode; can be cancelled.</summary>
		public event CancelEventHandler BeforeEnterEditMode
		{
			add { this.Events.AddHandler( EventKey( GridEventIds.BeforeEnterEditMode ), value ); }
			remove { this.Events.RemoveHandler( EventKey( GridEventIds.BeforeEnterEditMode ), value ); }
		}

		/// <summary>Occurs when the data or an operation of the grid fails.</summary>
		public event ErrorEventHandler Error
		{
			add { this.Events.AddHandler( EventKey( GridEventIds.Error ), value ); }
			remove { this.Events.RemoveHandler( EventKey( GridEventIds.Error ), value ); }
		}

		/// <summary>
		/// Raises the grid event with the id. Events are not raised while the grid is initializing, nor
		/// recursively from their own handlers.
		/// </summary>
		internal void FireEvent( GridEventIds id, EventArgs e )
		{
			if ( this.Initializing || this.EventManager.InProgress( id ) )
				return;

			this.EventManager.IncrementInProgress( id );
			try
			{
				this.RaiseEvent( EventKey( id ), null != e ? e : EventArgs.Empty );
			}
			finally
			{
				this.EventManager.DecrementInProgress( id );
			}
		}

		internal bool IsEventInProgress( GridEventIds id )
		{
			return this.EventManager.InProgress( id );
		}

		#endregion // Events

		#region Selected

		/// <summary>
		/// The selected rows, cells and columns.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Selected Selected
		{
			get
			{
				if ( null == this.selected )
				{
					this.selected = new Selected();
					this.selected.Initialize( this );
				}

				return this.selected;
			}
		}

		internal bool HasSelectedBeenAllocated
		{
			get
			{
				return null != this.selected;
			}
		}

		internal Selected SelectedIfAllocated
		{
			get
			{
				return this.selected;
			}
		}

		/// <summary>
		/// Unselects everything. Returns true if anything was selected.
		/// </summary>
		internal bool ClearAllSelected()
		{
			if ( null == this.selected )
				return false;

			bool hadSelection = ( this.selected.HasRows && this.selected.Rows.Count > 0 )
				|| ( this.selected.HasCells && this.selected.Cells.Count > 0 )
				|| ( this.selected.HasColumns && this.selected.Columns.Count > 0 );

			this.selected.ClearAllSelected();

			if ( hadSelection && null != this.DisplayLayout )
				this.DisplayLayout.DirtyGridElement();

			return hadSelection;
		}

		// The selected collections' Clear methods come here: the items of the kind are unselected through
		// SelectNewSelection so that the selection events fire. Each returns true if BeforeSelectChange
		// cancelled the change.
		//
		internal bool ClearSelectedRows()
		{
			return null != this.selected && this.selected.HasRows
				&& !this.SelectNewSelection( typeof( UltraGridRow ), new Selected() );
		}

		internal bool ClearSelectedCells()
		{
			return null != this.selected && this.selected.HasCells
				&& !this.SelectNewSelection( typeof( UltraGridCell ), new Selected() );
		}

		internal bool ClearSelectedColumns()
		{
			return null != this.selected && this.selected.HasColumns
				&& !this.SelectNewSelection( typeof( ColumnHeader ), new Selected() );
		}

		/// <summary>
		/// Replaces the selection of the kind of item with the new selection, raising BeforeSelectChange
		/// (which can cancel) and AfterSelectChange. Returns false if the change was cancelled.
		/// </summary>
		internal bool SelectNewSelection( Type type, Selected newSelection )
		{
			BeforeSelectChangeEventArgs e = new BeforeSelectChangeEventArgs( type, newSelection );
			this.FireEvent( GridEventIds.BeforeSelectChange, e );
			if ( e.Cancel )
				return false;

			this.ApplySelection( type, newSelection );

			if ( null != this.DisplayLayout )
				this.DisplayLayout.DirtyGridElement();

			this.FireEvent( GridEventIds.AfterSelectChange, new AfterSelectChangeEventArgs( type ) );
			return true;
		}

		/// <summary>
		/// Selects the cells in place of the current cell selection; returns false if that was cancelled.
		/// </summary>
		internal bool SelectNewSelection( IList<UltraGridCell> cells )
		{
			Selected newSelection = new Selected();
			foreach ( UltraGridCell cell in cells )
				newSelection.Cells.InternalAdd( cell );

			return this.SelectNewSelection( typeof( UltraGridCell ), newSelection );
		}

		// Makes the selection of the kind of item that of the new selection and sets the items' flags.
		private void ApplySelection( Type type, Selected newSelection )
		{
			Selected current = this.Selected;
			ArrayList oldItems = new ArrayList( this.ItemsOfType( current, type ) );
			ArrayList newItems = new ArrayList( this.ItemsOfType( newSelection, type ) );

			foreach ( GridItemBase item in oldItems )
			{
				if ( !newItems.Contains( item ) )
					item.InternalSelect( false );
			}

			if ( typeof( UltraGridCell ) == type )
			{
				current.Cells.InternalClear();
				foreach ( UltraGridCell cell in newItems )
					current.Cells.InternalAdd( cell );
			}
			else if ( typeof( ColumnHeader ) == type )
			{
				current.Columns.InternalClear();
				foreach ( ColumnHeader header in newItems )
					current.Columns.InternalAdd( header );
			}
			else
			{
				current.Rows.InternalClear();
				foreach ( UltraGridRow row in newItems )
					current.Rows.InternalAdd( row );
			}

			foreach ( GridItemBase item in newItems )
				item.InternalSelect( true );
		}

		/// <summary>
		/// Selects the item, keeping the items already selected when clearExisting is false; with select
		/// false the item is unselected instead.
		/// </summary>
		internal bool InternalSelectItem( GridItemBase item, bool clearExisting, bool select )
		{
			if ( !select )
				return this.InternalUnselectItem( item );

			if ( null == item || !item.Selectable )
				return false;

			Selected newSelection = new Selected();

			if ( !clearExisting && null != this.selected )
				item.SetInitialSelection( this.selected, newSelection );

			item.AddToCollection( newSelection );

			Type type = item is UltraGridCell ? typeof( UltraGridCell ) : item is HeaderBase ? typeof( ColumnHeader ) : typeof( UltraGridRow );

			if ( clearExisting && null != this.selected )
			{
				if ( typeof( UltraGridRow ) != type && this.ClearSelectedRows() )
					return false;
				if ( typeof( UltraGridCell ) != type && this.ClearSelectedCells() )
					return false;
				if ( typeof( ColumnHeader ) != type && this.ClearSelectedColumns() )
					return false;
			}

			return this.SelectNewSelection( type, newSelection );
		}

		/// <summary>
		/// Selects the items from the pivot item to this item.
		/// </summary>
		internal bool InternalSelectRange( GridItemBase item, bool clearExisting, bool fireEvents )
		{
			if ( null == item )
				return false;

			Selected newSelection = new Selected();
			item.CalcSelectionRange( newSelection, clearExisting, true, null != this.initialSelection ? this.initialSelection : this.Selected );

			Type type = item is UltraGridCell ? typeof( UltraGridCell ) : item is HeaderBase ? typeof( ColumnHeader ) : typeof( UltraGridRow );

			if ( !fireEvents )
			{
				this.ApplySelection( type, newSelection );
				return true;
			}

			return this.SelectNewSelection( type, newSelection );
		}

		/// <summary>
		/// Unselects the item.
		/// </summary>
		internal bool InternalUnselectItem( GridItemBase item )
		{
			if ( null == item || null == this.selected )
				return false;

			Type type = item is UltraGridCell ? typeof( UltraGridCell ) : item is HeaderBase ? typeof( ColumnHeader ) : typeof( UltraGridRow );

			Selected newSelection = new Selected();
			foreach ( GridItemBase selectedItem in this.SelectedItemsOfType( type ) )
			{
				if ( selectedItem != item )
					selectedItem.AddToCollection( newSelection );
			}

			return this.SelectNewSelection( type, newSelection );
		}

		private ICollection SelectedItemsOfType( Type type )
		{
			return this.ItemsOfType( this.Selected, type );
		}

		private ICollection ItemsOfType( Selected selection, Type type )
		{
			if ( typeof( UltraGridCell ) == type )
				return selection.Cells;
			if ( typeof( ColumnHeader ) == type )
				return selection.Columns;
			return selection.Rows;
		}

		/// <summary>
		/// Sets the item range selections start from.
		/// </summary>
		internal void SetPivotItem( GridItemBase item, bool isRangeSelect )
		{
			( (ISelectionManager)this ).SetPivotItem( item, isRangeSelect );
		}

		#endregion // Selected

		#region Active row and cell

		/// <summary>
		/// The active row: the current row of the data source's binding manager.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override UltraGridRow ActiveRow
		{
			get
			{
				if ( null != this.activeRow && ( this.activeRow.IsDeleted || this.activeRow.Disposed ) )
					this.activeRow = null;

				return this.activeRow;
			}
			set
			{
				this.SetActiveRow( value, true );
			}
		}

		internal override UltraGridRow ActiveRowInternal
		{
			get
			{
				return this.activeRow;
			}
		}

		/// <summary>
		/// Makes the row the active row: the active cell leaves edit mode first, the previous row's changes
		/// are written to the data source per the update mode, and the binding manager moves to the row.
		/// Returns false if that could not be done.
		/// </summary>
		internal bool SetActiveRow( UltraGridRow row, bool scrollIntoView )
		{
			if ( row == this.activeRow )
				return true;

			if ( null != row && row.IsDisabled )
				return false;

			if ( null != this.activeCell && this.activeCell.Row != row )
			{
				if ( !this.SetActiveCell( null, false ) )
					return false;
			}

			UltraGridRow oldRow = this.activeRow;

			if ( null != oldRow && !oldRow.IsDeleted && this.ShouldUpdateOnRowChange && oldRow.DataChanged )
			{
				if ( !oldRow.Update() )
					return false;
			}

			this.activeRow = row;

			if ( null != oldRow && !oldRow.Disposed )
				oldRow.InvalidateItemAllRegions( false );

			if ( null != row )
			{
				this.SyncCurrencyManagerPosition( row );
				row.InvalidateItemAllRegions( false );

				if ( scrollIntoView && this.IsHandleCreated )
					this.ActiveRowScrollRegion.ScrollRowIntoView( row );
			}

			return true;
		}

		private bool ShouldUpdateOnRowChange
		{
			get
			{
				return UpdateMode.OnUpdate != this.updateMode;
			}
		}

		// Moves the binding manager of the row's band to the row (the "current" row of the data).
		private void SyncCurrencyManagerPosition( UltraGridRow row )
		{
			if ( !this.SyncWithCurrencyManager || row.IsGroupByRow || !row.IsDataRow )
				return;

			BindingManagerBase bindingManager = row.Band.BindingManager;
			if ( null != bindingManager && row.ListIndex >= 0 && row.ListIndex < bindingManager.Count && bindingManager.Position != row.ListIndex )
			{
				try
				{
					this.DisplayLayout.IgnoreDataSourePositionChange = true;
					bindingManager.Position = row.ListIndex;
				}
				finally
				{
					this.DisplayLayout.IgnoreDataSourePositionChange = false;
				}
			}
		}

		/// <summary>
		/// Whether the active row follows the binding manager's current position (and the other way round).
		/// </summary>
		internal bool SyncWithCurrencyManager
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Whether the active row is synchronized with the binding manager after rows were deleted.
		/// </summary>
		internal bool SyncWithCurrencyManagerAfterRowDeletionResolved
		{
			get
			{
				return this.SyncWithCurrencyManager;
			}
		}

		/// <summary>
		/// The active cell.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraGridCell ActiveCell
		{
			get
			{
				if ( null != this.activeCell && this.activeCell.Disposed )
					this.activeCell = null;

				return this.activeCell;
			}
			set
			{
				this.SetActiveCell( value, true );
			}
		}

		internal UltraGridCell ActiveCellInternal
		{
			get
			{
				return this.activeCell;
			}
		}

		/// <summary>
		/// Makes the cell the active cell (its row becomes the active row). The previous cell leaves edit
		/// mode first; returns false if that was cancelled.
		/// </summary>
		internal bool SetActiveCell( UltraGridCell cell, bool scrollIntoView )
		{
			if ( cell == this.activeCell )
				return true;

			if ( null != cell && cell.IsDisabled )
				return false;

			UltraGridCell oldCell = this.activeCell;

			if ( null != oldCell && oldCell.IsInEditMode )
			{
				if ( oldCell.ExitEditMode( false, false ) )
					return false;
			}

			this.activeCell = null;

			if ( null != cell && cell.Row != this.activeRow )
			{
				if ( !this.SetActiveRow( cell.Row, scrollIntoView ) )
					return false;
			}

			this.activeCell = cell;

			if ( null != oldCell && !oldCell.Disposed )
				oldCell.InvalidateItemAllRegions( false );

			if ( null != cell )
			{
				cell.InvalidateItemAllRegions( false );

				if ( scrollIntoView && this.IsHandleCreated )
					this.ActiveColScrollRegion.ScrollColIntoView( cell.Column, false );
			}

			return true;
		}

		/// <summary>
		/// Makes the temporary active row the active row.
		/// </summary>
		internal void EnsureTempActiveRowAssigned()
		{
			UltraGridRow row = this.TempActiveRow;
			if ( null == row )
				return;

			this.TempActiveRow = null;

			if ( !row.IsDeleted && !row.Disposed )
				this.SetActiveRow( row, this.tempActiveRow_ScrollIntoView );
		}

		/// <summary>
		/// Drops the active row and cell when they no longer belong to the rows.
		/// </summary>
		internal void VerifyActiveRowValid()
		{
			if ( null != this.activeRow && ( this.activeRow.IsDeleted || this.activeRow.Disposed || !this.activeRow.IsStillValid ) )
			{
				this.activeCell = null;
				this.activeRow = null;
			}
		}

		/// <summary>
		/// Scrolls the active cell (or row) into view.
		/// </summary>
		internal void ScrollActiveItemIntoView()
		{
			if ( null != this.activeCell )
			{
				this.ActiveRowScrollRegion.ScrollRowIntoView( this.activeCell.Row );
				this.ActiveColScrollRegion.ScrollColIntoView( this.activeCell.Column, false );
			}
			else if ( null != this.activeRow )
			{
				this.ActiveRowScrollRegion.ScrollRowIntoView( this.activeRow );
			}
		}

		/// <summary>
		/// Drops the active row and cell when the grid is bound to a new data source.
		/// </summary>
		internal override void OnDataSourceChanged()
		{
			base.OnDataSourceChanged();

			this.activeCell = null;
			this.activeRow = null;
			this.TempActiveRow = null;

			if ( null != this.selected )
				this.selected.ClearAllSelected();
		}

		/// <summary>
		/// When changes of the active row are written to the data source.
		/// </summary>
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( UpdateMode.OnRowChangeOrLostFocus )]
		public UpdateMode UpdateMode
		{
			get
			{
				return this.updateMode;
			}
			set
			{
				if ( value != this.updateMode )
				{
					GridUtils.ValidateEnum( typeof( UpdateMode ), value );
					this.updateMode = value;
				}
			}
		}

		/// <summary>
		/// Writes the changes of the active row when the grid loses the focus, if the update mode says so.
		/// </summary>
		protected override void OnLeave( EventArgs e )
		{
			base.OnLeave( e );

			if ( UpdateMode.OnRowChangeOrLostFocus == this.updateMode || UpdateMode.OnCellChangeOrLostFocus == this.updateMode )
			{
				if ( null != this.activeCell && this.activeCell.IsInEditMode )
					this.activeCell.ExitEditMode( false, false );

				if ( null != this.activeRow && !this.activeRow.IsDeleted && this.activeRow.DataChanged )
					this.activeRow.Update();
			}
		}

		#endregion // Active row and cell

		#region Deleting rows

		/// <summary>
		/// Deletes the selected rows, asking the user first unless BeforeRowsDeleted turns the prompt off.
		/// </summary>
		public void DeleteSelectedRows()
		{
			this.DeleteSelectedRows( true );
		}

		/// <summary>
		/// Deletes the selected rows, asking the user first when displayPrompt is true (BeforeRowsDeleted
		/// can still turn the prompt off).
		/// </summary>
		public void DeleteSelectedRows( bool displayPrompt )
		{
			if ( null != this.activeCell && this.activeCell.IsInEditMode )
				this.activeCell.ExitEditMode( true, true );

			this.DisplayLayout.DeleteSelectedRows( true, displayPrompt );
			this.VerifyActiveRowValid();
		}

		/// <summary>
		/// Reports a data error through the Error event, and to the user if no handler cancelled it.
		/// </summary>
		internal void InternalHandleDataError( DataErrorInfo dataError )
		{
			this.InternalHandleDataError( dataError, false );
		}

		/// <summary>
		/// Reports a data error through the Error event; the user is told of it unless a handler cancelled
		/// it or suppressErrorMessagePrompt is true.
		/// </summary>
		internal void InternalHandleDataError( DataErrorInfo dataError, bool suppressErrorMessagePrompt )
		{
			ErrorEventArgs e = new ErrorEventArgs( dataError );
			this.FireEvent( GridEventIds.Error, e );

			if ( !e.Cancel && !suppressErrorMessagePrompt && !this.DesignMode )
				MessageBox.Show( this, dataError.ErrorText, SR.GetString( "DataErrorMessageTitle" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
		}

		/// <summary>
		/// Reports the failure of a multi-cell operation on a cell through the Error event; unless a handler
		/// cancelled it (or the message was already shown for the column), asks the user whether to go on
		/// with the remaining cells and records the answer in the error's action.
		/// </summary>
		internal void InternalHandleMultiCellOperationError( MultiCellOperationErrorInfo errorInfo, bool suppressMessage )
		{
			ErrorEventArgs e = new ErrorEventArgs( errorInfo );
			this.FireEvent( GridEventIds.Error, e );

			if ( e.Cancel || suppressMessage || this.DesignMode )
				return;

			if ( errorInfo.CanContinueWithRemainingCells )
			{
				DialogResult answer = MessageBox.Show( this, e.ErrorText + Environment.NewLine + SR.GetString( "MultiCellOperation_Error_ContinuePrompt" ),
					SR.GetString( "MultiCellOperation_Error_Title" ), MessageBoxButtons.YesNo, MessageBoxIcon.Error );
				errorInfo.Action = DialogResult.Yes == answer ? MultiCellOperationErrorInfo.ErrorAction.Continue : MultiCellOperationErrorInfo.ErrorAction.Stop;
			}
			else
			{
				MessageBox.Show( this, e.ErrorText, SR.GetString( "MultiCellOperation_Error_Title" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		internal override void InternalHandleDataError( string message, Exception exception, bool showMessage )
		{
			DataErrorInfo dataError = new DataErrorInfo( exception, null, null, null, DataErrorSource.Unspecified, message );
			ErrorEventArgs e = new ErrorEventArgs( dataError );
			this.FireEvent( GridEventIds.Error, e );

			if ( !e.Cancel )
				base.InternalHandleDataError( message, exception, showMessage );
		}

		#endregion // Deleting rows

		#region Keyboard

		/// <summary>
		/// The key mappings of the grid.
		/// </summary>
		[LocalizedCategory( "LC_Behavior" )]
		public GridKeyActionMappings KeyActionMappings
		{
			get
			{
				if ( null == this.keyActionMappings )
				{
					this.keyActionMappings = new GridKeyActionMappings();
					this.keyActionMappings.LoadDefaultMappings();
				}

				return this.keyActionMappings;
			}
		}

		internal override KeyActionMappingsBase GetKeyActionMappings()
		{
			return this.KeyActionMappings;
		}

		/// <summary>
		/// The state the key mappings are matched against: whether a cell or row is active, in edit mode, etc.
		/// </summary>
		internal override long GetCurrentState()
		{
			UltraGridState state = 0;
			UltraGridRow row = this.ActiveRow;
			UltraGridCell cell = this.ActiveCell;

			if ( null != row )
			{
				state |= UltraGridState.Row;

				if ( row.IsGroupByRow )
					state |= UltraGridState.GroupByRow;
				if ( row.IsAddRow )
					state |= UltraGridState.AddRow;
				if ( row.DataChanged )
					state |= UltraGridState.RowDirty;
				if ( row.IsFilterRow )
					state |= UltraGridState.FilterRow;
				if ( row.HasExpansionIndicator )
					state |= UltraGridState.RowExpandable;
				if ( row.Expanded )
					state |= UltraGridState.RowExpanded;

				RowsCollection rows = this.DisplayLayout.Rows;
				if ( row == rows.GetFirstVisibleRow() )
					state |= UltraGridState.FirstRowInGrid;
				if ( row == rows.GetLastVisibleRow() )
					state |= UltraGridState.LastRowInGrid;
			}

			if ( null != cell )
			{
				state |= UltraGridState.Cell;

				if ( cell.IsInEditMode )
					state |= UltraGridState.InEdit;
				if ( cell.Column.IsCellMultiLine )
					state |= UltraGridState.CellMultiline;
			}

			if ( null != this.swapDropDown && ( (IValueList)this.swapDropDown ).IsDroppedDown )
				state |= UltraGridState.SwapDroppedDown;

			if ( this.HasFilterDropDown && ( (IValueList)this.FilterDropDown ).IsDroppedDown )
				state |= UltraGridState.FilterDroppedDown;

			return (long)state;
		}

		internal override bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			if ( !( actionCode is UltraGridAction ) )
				return false;

			return this.DisplayLayout.PerformAction( (UltraGridAction)actionCode, shiftKeyDown, ctlKeyDown );
		}

		/// <summary>
		/// Performs a grid action as if its key were pressed.
		/// </summary>
		public bool PerformAction( UltraGridAction action )
		{
			return this.DisplayLayout.PerformAction( action, false, false );
		}

		#endregion // Keyboard

		#region Swap drop-down, printing

		/// <summary>
		/// The drop-down listing the headers a header can swap with.
		/// </summary>
		internal ValueList SwapDropDown
		{
			get
			{
				if ( null == this.swapDropDown )
				{
					this.swapDropDown = new ValueList();
					this.swapDropDown.DisplayStyle = ValueListDisplayStyle.DisplayText;
				}

				return this.swapDropDown;
			}
		}

		/// <summary>
		/// True while the grid prints.
		/// </summary>
		internal bool IsPrinting
		{
			get
			{
				return this.isPrinting;
			}
			set
			{
				this.isPrinting = value;
			}
		}

		/// <summary>
		/// The layout the grid prints with.
		/// </summary>
		internal UltraGridLayout PrintLayout
		{
			get
			{
				return this.printLayout;
			}
			set
			{
				this.printLayout = value;
			}
		}

		#endregion // Swap drop-down, printing

		#region ISelectionManager

		bool ISelectionManager.ActivateItem( ISelectableItem item )
		{
			UltraGridCell cell = item as UltraGridCell;
			if ( null != cell )
				return !this.SetActiveCell( cell, true );

			UltraGridRow row = item as UltraGridRow;
			if ( null != row )
			{
				if ( !this.SetActiveCell( null, false ) )
					return true;

				return !this.SetActiveRow( row, true );
			}

			return false;
		}

		// The selection strategies pass true for a plain click (the item replaces the selection) and false
		// for a Ctrl click (the item is added to it).
		//
		bool ISelectionManager.SelectItem( ISelectableItem item, bool clearExistingSelection )
		{
			return this.InternalSelectItem( item as GridItemBase, clearExistingSelection, true );
		}

		bool ISelectionManager.UnselectItem( ISelectableItem item, bool forceToggle )
		{
			return this.InternalUnselectItem( item as GridItemBase );
		}

		bool ISelectionManager.SelectRange( ISelectableItem item, bool clearExistingSelection )
		{
			return this.InternalSelectRange( item as GridItemBase, clearExistingSelection, true );
		}

		bool ISelectionManager.UnselectRange( ISelectableItem item, bool forceToggle )
		{
			GridItemBase gridItem = item as GridItemBase;
			if ( null == gridItem )
				return false;

			Selected range = new Selected();
			gridItem.CalcSelectionRange( range, true, false, this.Selected );

			Type type = gridItem is UltraGridCell ? typeof( UltraGridCell ) : gridItem is HeaderBase ? typeof( ColumnHeader ) : typeof( UltraGridRow );
			ArrayList rangeItems = new ArrayList( this.ItemsOfType( range, type ) );

			Selected newSelection = new Selected();
			foreach ( GridItemBase selectedItem in this.SelectedItemsOfType( type ) )
			{
				if ( !rangeItems.Contains( selectedItem ) )
					selectedItem.AddToCollection( newSelection );
			}

			return this.SelectNewSelection( type, newSelection );
		}

		void ISelectionManager.SetPivotItem( ISelectableItem item, bool isRangeSelect )
		{
			GridItemBase gridItem = item as GridItemBase;
			if ( null == gridItem || isRangeSelect )
				return;

			if ( gridItem.PivotOnRowScrollRegion )
				this.ActiveRowScrollRegion.SetPivotItem( gridItem );

			if ( gridItem.PivotOnColScrollRegion )
				this.ActiveColScrollRegion.SetPivotItem( gridItem );
		}

		ISelectableItem ISelectionManager.GetPivotItem( ISelectableItem item )
		{
			GridItemBase gridItem = item as GridItemBase;
			if ( null != gridItem && gridItem.PivotOnColScrollRegion && !gridItem.PivotOnRowScrollRegion )
				return this.ActiveColScrollRegion.GetPivotItem();

			return this.ActiveRowScrollRegion.GetPivotItem();
		}

		bool ISelectionManager.IsMaxSelectedItemsExceeded( ISelectableItem item )
		{
			return false;
		}

		void ISelectionManager.ClearInitialSelection()
		{
			this.initialSelection = null;
		}

		void ISelectionManager.SetInitialSelection( ISelectableItem item )
		{
			GridItemBase gridItem = item as GridItemBase;
			this.initialSelection = new Selected();

			if ( null != gridItem && null != this.selected )
				gridItem.SetInitialSelection( this.selected, this.initialSelection );
		}

		void ISelectionManager.TranslateItem( ref ISelectableItem item )
		{
			// A cell of a band that selects rows when its cells are clicked stands for its row.
			UltraGridCell cell = item as UltraGridCell;
			if ( null != cell && CellClickAction.RowSelect == cell.Column.CellClickActionResolved )
				item = cell.Row;
		}

		bool ISelectionManager.OnDragStart( ISelectableItem item, Point mousePosition )
		{
			return false;
		}

		void ISelectionManager.OnDragMove( ref MouseMessageInfo msginfo )
		{
			this.ActiveRowScrollRegion.CheckIfSizeChanged();
		}

		void ISelectionManager.OnDragEnd( bool cancelled )
		{
			this.initialSelection = null;
			this.EndHeaderDrag( cancelled );
		}

		void ISelectionManager.OnMouseUp( ref MouseMessageInfo msginfo )
		{
			this.initialSelection = null;
		}

		ISelectionStrategy ISelectionManager.GetSelectionStrategy( ISelectableItem item )
		{
			GridItemBase gridItem = item as GridItemBase;
			ISelectionStrategy strategy = null != gridItem ? gridItem.SelectionStrategyDefault : null;
			return null != strategy ? strategy : new SelectionStrategyNone( this );
		}

		bool ISelectionManager.IsItemSelectableWithCurrentSelection( ISelectableItem item )
		{
			GridItemBase gridItem = item as GridItemBase;
			if ( null == gridItem || null == this.selected )
				return true;

			// Items of one band only can be selected together.
			foreach ( GridItemBase selectedItem in this.SelectedItemsOfType( gridItem is UltraGridCell ? typeof( UltraGridCell ) : gridItem is HeaderBase ? typeof( ColumnHeader ) : typeof( UltraGridRow ) ) )
				return selectedItem.Band == gridItem.Band;

			return true;
		}

		Control ISelectionManager.GetControl()
		{
			return this.ControlForGridDisplay;
		}

		ISelectableItem ISelectionManager.ItemNearestPoint( Point point, ISelectableItem item )
		{
			UIElement element = this.DisplayLayout.UIElementInternal;
			if ( null == element || null == item )
				return null;

			UIElement atPoint = element.ElementFromPoint( point );
			if ( null == atPoint )
				return null;

			if ( item is UltraGridCell )
				return atPoint.GetContext( typeof( UltraGridCell ), true ) as ISelectableItem;
			if ( item is HeaderBase )
				return atPoint.GetContext( typeof( HeaderBase ), true ) as ISelectableItem;

			return atPoint.GetContext( typeof( UltraGridRow ), true ) as ISelectableItem;
		}

		void ISelectionManager.DoDragScrollVertical( int timerInterval )
		{
			Point mouseLoc = this.ControlForGridDisplay.PointToClient( Control.MousePosition );
			this.ActiveRowScrollRegion.DoDragScroll( mouseLoc, timerInterval );
		}

		void ISelectionManager.DoDragScrollHorizontal( int timerInterval )
		{
			Point mouseLoc = this.ControlForGridDisplay.PointToClient( Control.MousePosition );
			this.ActiveColScrollRegion.DoDragScroll( mouseLoc, timerInterval );
		}

		bool ISelectionManager.DoesDragNeedScrollVertical( Point mouseLocation, ref int timerInterval )
		{
			return this.ActiveRowScrollRegion.DoesDragNeedScroll( mouseLocation, ref timerInterval );
		}

		bool ISelectionManager.DoesDragNeedScrollHorizontal( Point mouseLocation, ref int timerInterval )
		{
			return this.ActiveColScrollRegion.DoesDragNeedScroll( mouseLocation, ref timerInterval );
		}

		void ISelectionManager.EnterSnakingMode( ISelectableItem item )
		{
			this.DisplayLayout.Snaking = true;
		}

		#endregion // ISelectionManager

		#region Dispose

		/// <summary>
		/// Releases the drop-downs.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && null != this.swapDropDown )
			{
				this.swapDropDown.Dispose();
				this.swapDropDown = null;
			}

			if ( disposing && null != this.toolTip )
			{
				this.toolTip.Dispose();
				this.toolTip = null;
			}

			base.Dispose( disposing );
		}

		#endregion // Dispose
	}
}
