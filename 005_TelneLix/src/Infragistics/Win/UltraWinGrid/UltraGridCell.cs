using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A cell: the value of a row for a column. Cells are created on demand by the row's cells collection;
	/// the value itself lives in the row's list object.
	/// </summary>
	public partial class UltraGridCell : ActivateableGridItemBase, IKeyedSubObject
	{
		#region Member Variables

		private CellsCollection cells;
		private UltraGridColumn column;
		private Activation activation = Activation.AllowEdit;
		private bool hidden;
		private bool dataChanged;
		private object originalValue;
		private bool hasOriginalValue;
		private AppearanceHolder appearanceHolder;
		private AppearanceHolder selectedAppearanceHolder;
		private AppearanceHolder activeAppearanceHolder;
		private AppearanceHolder buttonAppearanceHolder;
		private EmbeddableEditorBase editor;
		private ValueList valueList;
		private ColumnStyle style = ColumnStyle.Default;
		private object embeddableEditorContext;
		private bool ignoreRowColActivation;
		private bool inCommitEditValue;
		private object unboundValue;

		#endregion // Member Variables

		#region Constructor

		internal UltraGridCell( CellsCollection cells, UltraGridColumn column )
		{
			this.cells = cells;
			this.column = column;
		}

		#endregion // Constructor

		#region Row, Column, Band, Layout

		/// <summary>
		/// The row of the cell.
		/// </summary>
		[Browsable( false )]
		public UltraGridRow Row
		{
			get
			{
				return null != this.cells ? this.cells.Row : null;
			}
		}

		/// <summary>
		/// The column of the cell.
		/// </summary>
		[Browsable( false )]
		public UltraGridColumn Column
		{
			get
			{
				return this.column;
			}
		}

		/// <summary>
		/// The band of the cell's column.
		/// </summary>
		public override UltraGridBand Band
		{
			get
			{
				return null != this.column ? this.column.Band : null;
			}
		}

		internal UltraGridLayout Layout
		{
			get
			{
				UltraGridBand band = this.Band;
				return null != band ? band.Layout : null;
			}
		}

		string IKeyedSubObject.Key
		{
			get
			{
				return null != this.column ? this.column.Key : null;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		// A cell only belongs to the cells collection of its row, which creates it in place.
		void IKeyedSubObject.OnAddedToCollection( KeyedSubObjectsCollectionBase primaryCollection )
		{
			this.cells = primaryCollection as CellsCollection;
		}

		// A cell removed from its row leaves the grid's selection.
		void IKeyedSubObject.OnRemovedFromCollection( KeyedSubObjectsCollectionBase primaryCollection )
		{
			if ( this.selectedValue )
				Infragistics.Win.UltraWinGrid.Selected.RemoveItemFromCollectionHelper( this );
		}

		internal override UltraGridRow GetRow()
		{
			return this.Row;
		}

		internal override UltraGridColumn GetColumn()
		{
			return this.column;
		}

		#endregion // Row, Column, Band, Layout

		#region Value

		/// <summary>
		/// The value of the cell. Setting it writes the value to the row (raising BeforeCellUpdate and
		/// AfterCellUpdate) and throws if the value is not accepted.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public object Value
		{
			get
			{
				// an unbound column's value is held by the cell (the row asks the cell for it)
				if ( null != this.column && !this.column.IsBound )
					return this.unboundValue;

				UltraGridRow row = this.Row;
				return null != row ? row.GetCellValue( this.column ) : null;
			}
			set
			{
				this.SetValueInternal( value, true, true, true, true );
			}
		}

		/// <summary>
		/// The text the cell shows for its value.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public string Text
		{
			get
			{
				UltraGridRow row = this.Row;
				return null != row ? row.GetCellText( this.column ) : string.Empty;
			}
		}

		internal bool SetValueInternal( object value )
		{
			return this.SetValueInternal( value, false );
		}

		internal bool SetValueInternal( object value, bool suppressErrorMessagePrompt )
		{
			return this.SetValueInternal( value, suppressErrorMessagePrompt, false );
		}

		internal bool SetValueInternal( object value, bool suppressErrorMessagePrompt, bool throwExceptionOnError )
		{
			return this.SetValueInternal( value, suppressErrorMessagePrompt, throwExceptionOnError, true );
		}

		internal bool SetValueInternal( object value, bool suppressErrorMessagePrompt, bool throwExceptionOnError, bool fireDataChanged )
		{
			return this.SetValueInternal( value, suppressErrorMessagePrompt, throwExceptionOnError, fireDataChanged, false );
		}

		/// <summary>
		/// Writes the value to the row; returns false if it was not accepted.
		/// </summary>
		internal bool SetValueInternal( object value, bool suppressErrorMessagePrompt, bool throwExceptionOnError, bool fireDataChanged, bool fireCellUpdateEvents )
		{
			UltraGridRow row = this.Row;
			if ( null == row )
				return false;

			if ( null != this.column && !this.column.IsBound )
			{
				this.unboundValue = value;
				this.InvalidateItemAllRegions( false );
				return true;
			}

			return row.SetCellValue( this.column, value, suppressErrorMessagePrompt, throwExceptionOnError, fireDataChanged, fireCellUpdateEvents );
		}

		/// <summary>
		/// Whether the value of the cell was changed and not yet written to the data source.
		/// </summary>
		[Browsable( false )]
		public bool DataChanged
		{
			get
			{
				return this.dataChanged;
			}
		}

		internal void SetDataChanged( bool value )
		{
			if ( value != this.dataChanged )
			{
				this.dataChanged = value;

				UltraGridRow row = this.Row;
				if ( value && null != row )
					row.SetDataChanged( true );
			}
		}

		/// <summary>
		/// Remembers the value of an unbound cell so that CancelUpdate can restore it.
		/// </summary>
		internal void SaveOriginalVal()
		{
			if ( !this.hasOriginalValue )
			{
				this.originalValue = this.Value;
				this.hasOriginalValue = true;
			}
		}

		internal bool HasUnboundData
		{
			get
			{
				return this.hasOriginalValue;
			}
		}

		internal void RestoreUnboundData()
		{
			if ( this.hasOriginalValue )
			{
				this.SetValueInternal( this.originalValue, true, false, false );
				this.hasOriginalValue = false;
				this.originalValue = null;
			}

			this.dataChanged = false;
		}

		/// <summary>
		/// Undoes the changes to the cell's value that were not yet written to the data source.
		/// </summary>
		public void CancelUpdate()
		{
			if ( this.IsInEditMode )
				this.ExitEditMode( true, true );

			this.RestoreUnboundData();
			this.InvalidateItemAllRegions( false );
		}

		/// <summary>
		/// The value a multi-cell operation (cut, delete) puts into the cell: DBNull, or null when the
		/// column's data type cannot hold DBNull.
		/// </summary>
		internal object GetNullValueForMultiCellOperation()
		{
			return null != this.column && null != this.column.DataType && this.column.DataType.IsValueType
				&& !this.column.IsNullable ? null : (object)DBNull.Value;
		}

		#endregion // Value

		#region Activation

		/// <summary>
		/// Whether the cell can be activated and edited (combined with the column's and row's activation).
		/// </summary>
		public Activation Activation
		{
			get
			{
				return this.activation;
			}
			set
			{
				if ( value != this.activation )
				{
					GridUtils.ValidateEnum( typeof( Activation ), value );
					this.activation = value;
					this.InvalidateItemAllRegions( false );
					this.NotifyPropChange( PropertyIds.Activation );
				}
			}
		}

		/// <summary>
		/// When set, the cell's own activation applies regardless of its row and column.
		/// </summary>
		internal bool IgnoreRowColActivation
		{
			get
			{
				return this.ignoreRowColActivation;
			}
			set
			{
				this.ignoreRowColActivation = value;
			}
		}

		/// <summary>
		/// The most restrictive of the cell's, the column's and the row's activation.
		/// </summary>
		internal override Activation ActivationResolved
		{
			get
			{
				if ( this.ignoreRowColActivation )
					return this.activation;

				UltraGridRow row = this.Row;
				Activation resolved = null != row ? row.GetCellActivationResolved( this.column ) : Activation.AllowEdit;
				return MostRestrictive( resolved, this.activation );
			}
		}

		private static int Restriction( Activation value )
		{
			switch ( value )
			{
				case Activation.Disabled:
					return 3;
				case Activation.NoEdit:
					return 2;
				case Activation.ActivateOnly:
					return 1;
				default:
					return 0;
			}
		}

		private static Activation MostRestrictive( Activation a, Activation b )
		{
			return Restriction( a ) >= Restriction( b ) ? a : b;
		}

		/// <summary>
		/// True when the cell is the grid's active cell.
		/// </summary>
		[Browsable( false )]
		public bool IsActiveCell
		{
			get
			{
				UltraGrid grid = null != this.Layout ? this.Layout.Grid as UltraGrid : null;
				return null != grid && grid.ActiveCellInternal == this;
			}
		}

		/// <summary>
		/// Makes the cell the active cell. Returns true if it could not be activated.
		/// </summary>
		public bool Activate()
		{
			UltraGrid grid = null != this.Layout ? this.Layout.Grid as UltraGrid : null;
			if ( null == grid )
				return true;

			grid.ActiveCell = this;
			return grid.ActiveCell != this;
		}

		internal void SetFocusAndActivate( bool byMouse, bool enterEditMode )
		{
			this.SetFocusAndActivate( byMouse, enterEditMode, false );
		}

		/// <summary>
		/// Focuses the grid, activates the cell and, when asked, puts it in edit mode (with its drop-down open).
		/// </summary>
		internal void SetFocusAndActivate( bool byMouse, bool enterEditMode, bool dropDown )
		{
			UltraGrid grid = null != this.Layout ? this.Layout.Grid as UltraGrid : null;
			if ( null == grid )
				return;

			if ( !grid.ContainsFocus && grid.CanFocus )
				grid.Focus();

			if ( this.Activate() )
				return;

			if ( enterEditMode && this.CanEnterEditMode )
				this.EnterEditMode( byMouse, dropDown );
		}

		internal CellClickAction CellClickActionResolved
		{
			get
			{
				return null != this.column ? this.column.CellClickActionResolved : CellClickAction.Edit;
			}
		}

		#endregion // Activation

		#region Editing

		/// <summary>
		/// The editor the cell is shown and edited with.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public EmbeddableEditorBase Editor
		{
			get
			{
				return this.editor;
			}
			set
			{
				if ( value != this.editor )
				{
					this.editor = value;
					this.InvalidateItemAllRegions( true );
					this.NotifyPropChange( PropertyIds.Editor );
				}
			}
		}

		/// <summary>
		/// The cell's own editor, or the one of its column.
		/// </summary>
		internal EmbeddableEditorBase EditorResolved
		{
			get
			{
				if ( null != this.editor )
					return this.editor;

				return null != this.column ? this.column.GetEditor( this.Row ) : null;
			}
		}

		/// <summary>
		/// The component the cell's editor comes from (the column's editor component).
		/// </summary>
		internal Component EditorComponent
		{
			get
			{
				return null != this.column ? this.column.EditorComponent : null;
			}
		}

		/// <summary>
		/// The style of the cell; Default takes the column's.
		/// </summary>
		public ColumnStyle Style
		{
			get
			{
				return this.style;
			}
			set
			{
				if ( value != this.style )
				{
					this.style = value;
					this.InvalidateItemAllRegions( true );
					this.NotifyPropChange( PropertyIds.Style );
				}
			}
		}

		internal ColumnStyle StyleResolved
		{
			get
			{
				if ( ColumnStyle.Default != this.style )
					return this.style;

				return null != this.column ? this.column.GetStyleResolved( this.Row ) : ColumnStyle.Default;
			}
		}

		/// <summary>
		/// A value list of the cell's own; null takes the column's.
		/// </summary>
		public ValueList ValueList
		{
			get
			{
				return this.valueList;
			}
			set
			{
				if ( value != this.valueList )
				{
					this.valueList = value;
					this.InvalidateItemAllRegions( true );
					this.NotifyPropChange( PropertyIds.ValueList );
				}
			}
		}

		internal IValueList ValueListResolved
		{
			get
			{
				if ( null != this.valueList )
					return this.valueList;

				return null != this.column ? this.column.GetValueList( this.Row ) : null;
			}
		}

		/// <summary>
		/// Context the editor keeps while the cell is edited.
		/// </summary>
		internal object EmbeddableEditorContext
		{
			get
			{
				return this.embeddableEditorContext;
			}
			set
			{
				this.embeddableEditorContext = value;
			}
		}

		/// <summary>
		/// Whether the cell can enter edit mode: it is enabled and allows editing.
		/// </summary>
		internal bool CanEnterEditMode
		{
			get
			{
				Activation resolved = this.ActivationResolved;
				return Activation.AllowEdit == resolved || Activation.NoEdit == resolved;
			}
		}

		/// <summary>
		/// Whether the value of the cell can be changed.
		/// </summary>
		internal bool CanBeModified
		{
			get
			{
				if ( Activation.AllowEdit != this.ActivationResolved )
					return false;

				UltraGridRow row = this.Row;
				return null != this.column && this.column.CanBeModified( row );
			}
		}

		/// <summary>
		/// Whether the cell is being edited.
		/// </summary>
		[Browsable( false )]
		public bool IsInEditMode
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				EmbeddableUIElementBase element = null != layout ? layout.EmbeddableElementBeingEdited : null;
				if ( null == element || null == element.Editor || !element.Editor.IsInEditMode )
					return false;

				CellUIElementBase cellElement = element.GetAncestor( typeof( CellUIElementBase ) ) as CellUIElementBase;
				return null != cellElement && cellElement.Cell == this;
			}
		}

		internal bool IsFilterRowCell
		{
			get
			{
				UltraGridRow row = this.Row;
				return null != row && row.IsFilterRow;
			}
		}

		/// <summary>
		/// Puts the cell in edit mode; returns true if it is in edit mode afterwards.
		/// </summary>
		public bool EnterEditMode()
		{
			return this.EnterEditMode( false, false );
		}

		internal bool EnterEditMode( bool byMouse )
		{
			return this.EnterEditMode( byMouse, false );
		}

		/// <summary>
		/// Puts the cell in edit mode through the editor of its element in the active scroll regions.
		/// Returns true if the cell is in edit mode afterwards.
		/// </summary>
		internal bool EnterEditMode( bool byMouse, bool dropDown )
		{
			if ( this.IsInEditMode )
				return true;

			UltraGridLayout layout = this.Layout;
			UltraGrid grid = null != layout ? layout.Grid as UltraGrid : null;
			if ( null == grid || grid.DesignMode || !this.CanEnterEditMode )
				return false;

			if ( grid.ActiveCell != this )
			{
				grid.ActiveCell = this;
				if ( grid.ActiveCell != this )
					return false;
			}

			CancelEventArgs e = new CancelEventArgs();
			grid.FireEvent( GridEventIds.BeforeEnterEditMode, e );
			if ( e.Cancel )
				return false;

			grid.ScrollActiveItemIntoView();

			UIElement cellElement = this.GetUIElement( grid.ActiveRowScrollRegion, grid.ActiveColScrollRegion, true );
			EmbeddableUIElementBase embeddable = null != cellElement
				? cellElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase
				: null;

			if ( null == embeddable || null == embeddable.Editor )
				return false;

			layout.goingIntoEditModeByMouse = byMouse;
			try
			{
				if ( !embeddable.Editor.EnterEditMode( embeddable ) )
					return false;
			}
			finally
			{
				layout.goingIntoEditModeByMouse = false;
			}

			this.SaveOriginalVal();

			if ( dropDown && embeddable.Editor.SupportsDropDown )
				embeddable.Editor.DropDown();

			return true;
		}

		/// <summary>
		/// Takes the cell out of edit mode keeping the edited value; returns true if that was cancelled.
		/// </summary>
		public bool ExitEditMode()
		{
			return this.ExitEditMode( false, false );
		}

		/// <summary>
		/// Takes the cell out of edit mode, keeping the edited value unless cancelEdit is true. Returns
		/// true if leaving edit mode was cancelled (for example the value was not valid).
		/// </summary>
		public bool ExitEditMode( bool cancelEdit, bool forceExit )
		{
			if ( !this.IsInEditMode )
				return false;

			EmbeddableUIElementBase element = this.Layout.EmbeddableElementBeingEdited;
			bool exited = element.Editor.ExitEditMode( forceExit, !cancelEdit );

			if ( exited && cancelEdit )
				this.RestoreUnboundData();

			this.InvalidateItemAllRegions( true );
			return !exited;
		}

		internal bool ToggleEditMode()
		{
			if ( this.IsInEditMode )
				return !this.ExitEditMode( false, false );

			return this.EnterEditMode( false, false );
		}

		/// <summary>
		/// True while the edited value is being written to the cell.
		/// </summary>
		internal bool InCommitEditValue
		{
			get
			{
				return this.inCommitEditValue;
			}
		}

		/// <summary>
		/// Writes the value being edited to the cell without leaving edit mode.
		/// </summary>
		internal bool CommitEditValue( ref bool stillInEditMode, bool fireDataChanged )
		{
			stillInEditMode = this.IsInEditMode;
			if ( !stillInEditMode )
				return false;

			EmbeddableEditorBase editor = this.Layout.EmbeddableElementBeingEdited.Editor;

			string message;
			if ( !editor.IsValidValue( out message ) )
				return false;

			this.inCommitEditValue = true;
			try
			{
				return this.SetValueInternal( editor.Value, false, false, fireDataChanged, true );
			}
			finally
			{
				this.inCommitEditValue = false;
				stillInEditMode = this.IsInEditMode;
			}
		}

		internal bool ShowDropDown()
		{
			if ( !this.IsInEditMode && !this.EnterEditMode( false, true ) )
				return false;

			EmbeddableEditorBase editor = this.Layout.EmbeddableElementBeingEdited.Editor;
			return editor.SupportsDropDown && ( editor.IsDroppedDown || editor.DropDown() );
		}

		internal void HideDropDown()
		{
			if ( this.IsInEditMode )
			{
				EmbeddableEditorBase editor = this.Layout.EmbeddableElementBeingEdited.Editor;
				if ( editor.IsDroppedDown )
					editor.CloseUp();
			}
		}

		internal bool ToggleDropDown()
		{
			if ( this.IsInEditMode && this.Layout.EmbeddableElementBeingEdited.Editor.IsDroppedDown )
			{
				this.HideDropDown();
				return true;
			}

			return this.ShowDropDown();
		}

		/// <summary>
		/// Checks or unchecks a check box cell.
		/// </summary>
		internal bool ToggleCheckBox()
		{
			if ( !this.CanBeModified )
				return false;

			object value = this.Value;
			bool isChecked = value is bool ? (bool)value : value is CheckState ? CheckState.Checked == (CheckState)value : false;

			if ( value is CheckState )
				return this.SetValueInternal( isChecked ? CheckState.Unchecked : CheckState.Checked, false, false, true, true );

			return this.SetValueInternal( !isChecked, false, false, true, true );
		}

		/// <summary>
		/// Repositions the edit control over the cell after the cell moved.
		/// </summary>
		internal void RepositionTextBoxCtl()
		{
			if ( this.IsInEditMode )
				this.InvalidateItemAllRegions( true );
		}

		/// <summary>
		/// The button of the cell was clicked: raises ClickCellButton.
		/// </summary>
		internal void OnButtonClick()
		{
			UltraGrid grid = null != this.Layout ? this.Layout.Grid as UltraGrid : null;
			if ( null != grid )
				grid.FireEvent( GridEventIds.ClickCellButton, new CellEventArgs( this ) );
		}

		#endregion // Editing

		#region Appearance

		private AppearanceHolder EnsureHolder( ref AppearanceHolder holder )
		{
			if ( null == holder )
			{
				holder = new AppearanceHolder();
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != this.Layout )
				holder.Collection = this.Layout.Appearances;

			return holder;
		}

		/// <summary>
		/// The appearance of the cell.
		/// </summary>
		public AppearanceBase Appearance
		{
			get
			{
				return this.EnsureHolder( ref this.appearanceHolder ).Appearance;
			}
			set
			{
				this.EnsureHolder( ref this.appearanceHolder ).Appearance = value;
				this.InvalidateItemAllRegions( false );
			}
		}

		internal bool HasAppearance
		{
			get
			{
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// The appearance of the cell while it is selected.
		/// </summary>
		public AppearanceBase SelectedAppearance
		{
			get
			{
				return this.EnsureHolder( ref this.selectedAppearanceHolder ).Appearance;
			}
			set
			{
				this.EnsureHolder( ref this.selectedAppearanceHolder ).Appearance = value;
				this.InvalidateItemAllRegions( false );
			}
		}

		internal bool HasSelectedAppearance
		{
			get
			{
				return null != this.selectedAppearanceHolder && this.selectedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// The appearance of the cell while it is active.
		/// </summary>
		public AppearanceBase ActiveAppearance
		{
			get
			{
				return this.EnsureHolder( ref this.activeAppearanceHolder ).Appearance;
			}
			set
			{
				this.EnsureHolder( ref this.activeAppearanceHolder ).Appearance = value;
				this.InvalidateItemAllRegions( false );
			}
		}

		internal bool HasActiveAppearance
		{
			get
			{
				return null != this.activeAppearanceHolder && this.activeAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// The appearance of the cell's button.
		/// </summary>
		public AppearanceBase ButtonAppearance
		{
			get
			{
				return this.EnsureHolder( ref this.buttonAppearanceHolder ).Appearance;
			}
			set
			{
				this.EnsureHolder( ref this.buttonAppearanceHolder ).Appearance = value;
				this.InvalidateItemAllRegions( false );
			}
		}

		internal bool HasButtonAppearance
		{
			get
			{
				return null != this.buttonAppearanceHolder && this.buttonAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// The tool tip of the cell: its text when it does not fit, per the band's tip style.
		/// </summary>
		internal string ToolTipTextResolved
		{
			get
			{
				UltraGridBand band = this.Band;
				if ( null != band && TipStyle.Hide == band.TipStyleCellResolved( this ) )
					return null;

				return this.Text;
			}
		}

		/// <summary>
		/// Whether the cell is hidden (shown empty).
		/// </summary>
		public bool Hidden
		{
			get
			{
				return this.hidden;
			}
			set
			{
				if ( value != this.hidden )
				{
					this.hidden = value;
					this.InvalidateItemAllRegions( true );
					this.NotifyPropChange( PropertyIds.Hidden );
				}
			}
		}

		internal bool InternalHidden
		{
			get
			{
				return this.hidden || ( null != this.column && this.column.HiddenResolved );
			}
		}

		/// <summary>
		/// Drops the cell's own settings; the data of an unbound cell is kept when asked.
		/// </summary>
		internal void ClearSettings( bool retainUnboundCellData )
		{
			this.activation = Activation.AllowEdit;
			this.hidden = false;
			this.style = ColumnStyle.Default;
			this.editor = null;
			this.valueList = null;
			this.ignoreRowColActivation = false;

			if ( null != this.appearanceHolder )
				this.appearanceHolder.Reset();
			if ( null != this.selectedAppearanceHolder )
				this.selectedAppearanceHolder.Reset();
			if ( null != this.activeAppearanceHolder )
				this.activeAppearanceHolder.Reset();
			if ( null != this.buttonAppearanceHolder )
				this.buttonAppearanceHolder.Reset();

			if ( !retainUnboundCellData )
			{
				this.hasOriginalValue = false;
				this.originalValue = null;
			}
		}

		#endregion // Appearance

		#region UI element

		/// <summary>
		/// Returns the element of the cell in the scroll regions (null if the cell is not shown there).
		/// </summary>
		public override UIElement GetUIElement( RowScrollRegion rsr, ColScrollRegion csr, bool verifyElements )
		{
			UltraGridRow row = this.Row;
			UIElement rowElement = null != row ? row.GetUIElement( rsr, csr, verifyElements ) : null;
			return null != rowElement ? rowElement.GetDescendant( typeof( CellUIElementBase ), this ) : null;
		}

		internal UIElement GetUIElement( RowScrollRegion rsr, ColScrollRegion csr )
		{
			return this.GetUIElement( rsr, csr, true );
		}

		#endregion // UI element

		#region Selection

		internal override SelectChange SelectChangeType
		{
			get
			{
				return SelectChange.Cell;
			}
		}

		internal override ISelectionStrategy SelectionStrategyDefault
		{
			get
			{
				UltraGridBand band = this.Band;
				return null != band ? ( (ISelectionStrategyProvider)band ).SelectionStrategyCell : null;
			}
		}

		internal override void AddToCollection( Selected selected )
		{
			selected.Cells.InternalAdd( this );
		}

		internal override void RemoveFromCollection( Selected selected )
		{
			selected.Cells.Remove( this );
		}

		internal override void SetInitialSelection( Selected currentSelection, Selected initialSelection )
		{
			foreach ( UltraGridCell cell in currentSelection.Cells )
				initialSelection.Cells.InternalAdd( cell );
		}

		/// <summary>
		/// Adds the cells of the rectangle between the pivot cell and this cell to the new selection.
		/// </summary>
		internal override void CalcSelectionRange( Selected newSelection, bool clearExistingSelection, bool select, Selected initialSelection )
		{
			UltraGrid grid = null != this.Layout ? this.Layout.Grid as UltraGrid : null;
			if ( null == grid )
				return;

			UltraGridCell pivot = grid.ActiveColScrollRegion.GetPivotCell();
			if ( null == pivot || pivot.Band != this.Band )
				pivot = this;

			if ( !clearExistingSelection && null != initialSelection )
			{
				foreach ( UltraGridCell cell in initialSelection.Cells )
					newSelection.Cells.InternalAdd( cell );
			}

			int firstCol = Math.Min( pivot.Column.Header.VisiblePosition, this.column.Header.VisiblePosition );
			int lastCol = Math.Max( pivot.Column.Header.VisiblePosition, this.column.Header.VisiblePosition );

			UltraGridRow fromRow = pivot.Row;
			UltraGridRow toRow = this.Row;
			if ( fromRow.ScrollPosition > toRow.ScrollPosition )
			{
				UltraGridRow tmp = fromRow;
				fromRow = toRow;
				toRow = tmp;
			}

			for ( UltraGridRow row = fromRow; null != row; row = row.GetNextVisibleRow() )
			{
				if ( row.Band == this.Band )
				{
					foreach ( UltraGridColumn col in this.Band.Columns )
					{
						int pos = col.Header.VisiblePosition;
						if ( pos < firstCol || pos > lastCol || col.HiddenResolved )
							continue;

						UltraGridCell cell = row.Cells[col];
						if ( !cell.IsDisabled && !newSelection.Cells.Contains( cell ) )
							newSelection.Cells.InternalAdd( cell );
					}
				}

				if ( row == toRow )
					break;
			}
		}

		internal override bool PivotOnRowScrollRegion
		{
			get
			{
				return false;
			}
		}

		internal override bool PivotOnColScrollRegion
		{
			get
			{
				return true;
			}
		}

		#endregion // Selection

		#region OnSubObjectPropChanged / OnDispose

		/// <summary>
		/// Repaints the cell when one of its appearances changed.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.InvalidateItemAllRegions( false );
			this.NotifyPropChange( PropertyIds.Appearance, propChange );
		}

		/// <summary>
		/// Unhooks from the appearances.
		/// </summary>
		protected override void OnDispose()
		{
			AppearanceHolder[] holders = { this.appearanceHolder, this.selectedAppearanceHolder, this.activeAppearanceHolder, this.buttonAppearanceHolder };
			foreach ( AppearanceHolder holder in holders )
			{
				if ( null != holder )
					holder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}

			this.appearanceHolder = this.selectedAppearanceHolder = this.activeAppearanceHolder = this.buttonAppearanceHolder = null;

			base.OnDispose();
		}

		#endregion // OnSubObjectPropChanged / OnDispose
	}
}
