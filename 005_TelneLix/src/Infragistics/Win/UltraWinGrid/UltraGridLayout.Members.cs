using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridLayout
	{
		#region Member Variables

		private FilterCondition autoCompleteFilterCondition;
		private Dictionary<SelectType, SelectionStrategyBase> selectionStrategies;
		private ISelectionManager selectionStrategiesManager;

		#endregion // Member Variables

		#region Selection strategies

		/// <summary>
		/// The selection strategy for the select type (one instance per type and layout, so that a strategy
		/// keeps its state during a selection), or null when the layout has no grid that manages a selection.
		/// </summary>
		internal SelectionStrategyBase GetSelectionStrategy( SelectType selectType )
		{
			ISelectionManager manager = this.Grid as ISelectionManager;
			if ( null == manager )
				return null;

			if ( SelectType.Default == selectType || SelectType.UseOwnerCellValue == selectType )
				selectType = SelectType.Extended;

			if ( null == this.selectionStrategies || this.selectionStrategiesManager != manager )
			{
				this.selectionStrategies = new Dictionary<SelectType, SelectionStrategyBase>();
				this.selectionStrategiesManager = manager;
			}

			SelectionStrategyBase strategy;
			if ( !this.selectionStrategies.TryGetValue( selectType, out strategy ) )
			{
				switch ( selectType )
				{
					case SelectType.None:
						strategy = new SelectionStrategyNone( manager );
						break;
					case SelectType.Single:
						strategy = new SelectionStrategySingle( manager );
						break;
					case SelectType.SingleAutoDrag:
						strategy = new SelectionStrategySingleAutoDrag( manager );
						break;
					case SelectType.ExtendedAutoDrag:
						strategy = new SelectionStrategyExtendedAutoDrag( manager );
						break;
					default:
						strategy = new SelectionStrategyExtended( manager );
						break;
				}

				this.selectionStrategies[selectType] = strategy;
			}

			return strategy;
		}

		// The layout's own select type for an item kind: its override's setting, else the default.
		private SelectType ResolveLayoutSelectType( SelectType overrideSetting, SelectType defaultValue )
		{
			return SelectType.Default != overrideSetting && SelectType.UseOwnerCellValue != overrideSetting ? overrideSetting : defaultValue;
		}

		SelectionStrategyBase ISelectionStrategyProvider.SelectionStrategyCell
		{
			get
			{
				SelectType selectType = this.ResolveLayoutSelectType( this.HasOverride ? this.Override.SelectTypeCell : SelectType.Default, SelectType.Extended );
				return this.selectionStrategyCell = this.GetSelectionStrategy( selectType );
			}
		}

		SelectionStrategyBase ISelectionStrategyProvider.SelectionStrategyColumn
		{
			get
			{
				SelectType selectType = this.ResolveLayoutSelectType( this.HasOverride ? this.Override.SelectTypeCol : SelectType.Default, SelectType.None );
				return this.selectionStrategyColumn = this.GetSelectionStrategy( selectType );
			}
		}

		SelectionStrategyBase ISelectionStrategyProvider.SelectionStrategyRow
		{
			get
			{
				SelectType selectType = this.ResolveLayoutSelectType( this.HasOverride ? this.Override.SelectTypeRow : SelectType.Default, SelectType.Extended );
				return this.selectionStrategyRow = this.GetSelectionStrategy( selectType );
			}
		}

		SelectionStrategyBase ISelectionStrategyProvider.SelectionStrategyGroupByRow
		{
			get
			{
				SelectType selectType = this.ResolveLayoutSelectType( this.HasOverride ? this.Override.SelectTypeRow : SelectType.Default, SelectType.Extended );
				return this.selectionStrategyGroupByRow = this.GetSelectionStrategy( selectType );
			}
		}

		#endregion // Selection strategies

		#region Presets

		string[] ISupportPresets.GetPresetProperties( PresetType presetType )
		{
			List<string> names = new List<string>();

			if ( PresetType.Appearance == ( presetType & PresetType.Appearance ) )
			{
				names.Add( "Appearance" );
				names.Add( "Appearances" );
				names.Add( "BorderStyle" );
				names.Add( "BorderStyleCaption" );
				names.Add( "InterBandSpacing" );
				names.Add( "RowConnectorColor" );
				names.Add( "RowConnectorStyle" );
				names.Add( "ScrollBarLook" );
				names.Add( "SelectionOverlayColor" );
			}

			if ( PresetType.Behavior == ( presetType & PresetType.Behavior ) )
			{
				names.Add( "AutoFitStyle" );
				names.Add( "CaptionVisible" );
				names.Add( "ColumnChooserEnabled" );
				names.Add( "MaxColScrollRegions" );
				names.Add( "MaxRowScrollRegions" );
				names.Add( "Scrollbars" );
				names.Add( "ScrollBounds" );
				names.Add( "ScrollStyle" );
				names.Add( "TabNavigation" );
				names.Add( "ViewStyle" );
				names.Add( "ViewStyleBand" );
			}

			// The sub-objects take the presets of both kinds.
			//
			names.Add( "Override" );
			names.Add( "GroupByBox" );
			names.Add( "AddNewBox" );

			return names.ToArray();
		}

		string ISupportPresets.GetPresetTargetTypeName()
		{
			return "UltraGridLayout";
		}

		#endregion // Presets

		#region Synchronized column lists

		/// <summary>
		/// Unlinks the columns of all bands from the lists of columns whose widths are synchronized.
		/// </summary>
		internal void ClearSynchronizedColLists()
		{
			if ( null == this.BandsInternal )
				return;

			foreach ( UltraGridBand band in this.BandsInternal )
			{
				foreach ( UltraGridColumn column in band.Columns )
					column.RemoveFromSynchronizedColList();
			}
		}

		/// <summary>
		/// Links the columns of the bands with synchronized column sizing again when the lists are dirty.
		/// </summary>
		internal void ValidateSynchronizedColLists()
		{
			if ( !this.synchronizedColListsDirty )
				return;

			this.synchronizedColListsDirty = false;

			this.ClearSynchronizedColLists();

			BandsCollection sortedBands = this.SortedBands;
			if ( null == sortedBands )
				return;

			for ( int i = 0; i < sortedBands.Count; i++ )
			{
				if ( !sortedBands[i].HiddenResolved )
				{
					sortedBands[i].BuildSynchronizedColLists( null );
					break;
				}
			}
		}

		#endregion // Synchronized column lists

		#region Editors

		/// <summary>
		/// Listens to the events of the editor a cell goes into edit mode with: the layout tracks the element
		/// being edited and lets the grid act on the keys pressed in the editor.
		/// </summary>
		internal void HookIntoEditor( EmbeddableEditorBase editor )
		{
			if ( null == editor || editor == this.lastHookedEditor )
				return;

			this.UnhookFromLastEditor();

			if ( null == this.embeddableEditor_AfterEnterEditModeEventHandler )
			{
				this.embeddableEditor_AfterEnterEditModeEventHandler = new EventHandler( this.OnEditorAfterEnterEditMode );
				this.embeddableEditor_AfterExitEditModeEventHandler = new EventHandler( this.OnEditorAfterExitEditMode );
				this.embeddableEditor_KeyDownEventHandler = new KeyEventHandler( this.OnEditorKeyDown );
				this.embeddableEditor_SelectionChangedEventHandler = new EventHandler( this.OnEditorSelectionChanged );
			}

			editor.AfterEnterEditMode += this.embeddableEditor_AfterEnterEditModeEventHandler;
			editor.AfterExitEditMode += this.embeddableEditor_AfterExitEditModeEventHandler;
			editor.KeyDown += this.embeddableEditor_KeyDownEventHandler;
			editor.SelectionChanged += this.embeddableEditor_SelectionChangedEventHandler;

			this.lastHookedEditor = editor;
		}

		private void UnhookFromLastEditor()
		{
			EmbeddableEditorBase editor = this.lastHookedEditor;
			if ( null == editor )
				return;

			editor.AfterEnterEditMode -= this.embeddableEditor_AfterEnterEditModeEventHandler;
			editor.AfterExitEditMode -= this.embeddableEditor_AfterExitEditModeEventHandler;
			editor.KeyDown -= this.embeddableEditor_KeyDownEventHandler;
			editor.SelectionChanged -= this.embeddableEditor_SelectionChangedEventHandler;

			this.lastHookedEditor = null;
		}

		private void OnEditorAfterEnterEditMode( object sender, EventArgs e )
		{
			EmbeddableEditorBase editor = (EmbeddableEditorBase)sender;
			EmbeddableUIElementBase element = editor.ElementBeingEdited;

			if ( null == element || null == element.GetAncestor( typeof( CellUIElementBase ) ) )
				return;

			this.embeddableElementBeingEdited = element;

			RowColRegionIntersectionUIElement regionElement = element.GetAncestor( typeof( RowColRegionIntersectionUIElement ) ) as RowColRegionIntersectionUIElement;
			this.embeddableElementBeingEdited_RowScrollRegion = null != regionElement ? regionElement.RowScrollRegion : this.ActiveRowScrollRegion;
			this.embeddableElementBeingEdited_ColScrollRegion = null != regionElement ? regionElement.ColScrollRegion : this.ActiveColScrollRegion;

			UltraGridCell cell = this.ActiveCell;
			if ( null != cell )
				cell.InvalidateItemAllRegions( true );
		}

		private void OnEditorAfterExitEditMode( object sender, EventArgs e )
		{
			if ( null == this.embeddableElementBeingEdited || this.embeddableElementBeingEdited.Editor != sender )
				return;

			this.embeddableElementBeingEdited = null;
			this.embeddableElementBeingEdited_RowScrollRegion = null;
			this.embeddableElementBeingEdited_ColScrollRegion = null;

			UltraGrid grid = this.Grid as UltraGrid;
			UltraGridCell cell = null != grid ? grid.ActiveCell : null;
			if ( null == cell )
				return;

			cell.InvalidateItemAllRegions( true );

			// Write the row when its changes go to the data source with each cell.
			//
			if ( UpdateMode.OnCellChange == grid.UpdateMode || UpdateMode.OnCellChangeOrLostFocus == grid.UpdateMode )
			{
				UltraGridRow row = cell.Row;
				if ( null != row && !row.IsDeleted && row.DataChanged )
					row.Update();
			}
		}

		// Keys pressed in the editor (which has the focus) perform the grid's mapped actions, so that the
		// user can move between cells and rows while editing.
		private void OnEditorKeyDown( object sender, KeyEventArgs e )
		{
			UltraGridBase grid = this.Grid;
			if ( e.Handled || null == grid )
				return;

			SpecialKeys specialKeys = 0;
			if ( e.Shift )
				specialKeys |= SpecialKeys.Shift;
			if ( e.Control )
				specialKeys |= SpecialKeys.Ctrl;
			if ( e.Alt )
				specialKeys |= SpecialKeys.Alt;

			KeyActionMappingBase[] mappings = grid.GetKeyActionMappings().GetActionMappings( e.KeyCode, grid.GetCurrentState(), specialKeys );
			if ( null == mappings )
				return;

			foreach ( KeyActionMappingBase mapping in mappings )
			{
				if ( grid.PerformKeyAction( mapping.ActionCode, e.Shift, e.Control ) )
					e.Handled = true;
			}
		}

		// An item picked in the list of the cell's editor raises CellListSelect.
		private void OnEditorSelectionChanged( object sender, EventArgs e )
		{
			UltraGrid grid = this.Grid as UltraGrid;
			UltraGridCell cell = null != grid ? grid.ActiveCell : null;
			if ( null != cell && cell.IsInEditMode )
				grid.FireEvent( GridEventIds.CellListSelect, new CellEventArgs( cell ) );
		}

		/// <summary>
		/// Takes the Tab key out of an editor's mappings so that Tab moves between the cells.
		/// </summary>
		internal void RemoveTabKeyActions( KeyActionMappingsBase mappings )
		{
			List<KeyActionMappingBase> tabMappings = new List<KeyActionMappingBase>();
			foreach ( KeyActionMappingBase mapping in mappings )
			{
				if ( Keys.Tab == mapping.KeyCode )
					tabMappings.Add( mapping );
			}

			foreach ( KeyActionMappingBase mapping in tabMappings )
				mappings.Remove( mapping );
		}

		#endregion // Editors

		#region Multi-cell operations

		/// <summary>
		/// Copies, cuts, deletes or pastes the selected cells, or undoes or redoes the last such change.
		/// Returns true if the operation was carried out.
		/// </summary>
		internal bool PerformMultiCellOperation( MultiCellOperation operation )
		{
			return this.ActionHistory.MultiCellOperationInfo.PerformMultiCellOperation( operation );
		}

		#endregion // Multi-cell operations

		#region Caches and data settings

		/// <summary>
		/// True while the child-band metrics are cached (while the rows are placed).
		/// </summary>
		internal bool IsCachingChildBandsInfo
		{
			get
			{
				return null != this.cachedChildBandsData;
			}
		}

		internal Dictionary<ChildBandsCollection, CachedChildBandsInfo> CachedChildBandsData
		{
			get
			{
				return this.cachedChildBandsData;
			}
		}

		/// <summary>
		/// The row whose cell values are held aside (calc notifications for it are skipped).
		/// </summary>
		internal UltraGridRow StoredCellValuesRow
		{
			get
			{
				return this.storedCellValuesRow;
			}
		}

		/// <summary>
		/// When true, a reset of the bound list keeps the rows in their old order instead of matching them
		/// to the list's items again (for lists that are replaced rather than changed).
		/// </summary>
		public bool UseOptimizedDataResetMode
		{
			get
			{
				return this.useOptimizedDataResetMode;
			}
			set
			{
				this.useOptimizedDataResetMode = value;
			}
		}

		/// <summary>
		/// The condition the rows are filtered with while an auto-complete list suggests values (the bands'
		/// filters are then allocated to hold it).
		/// </summary>
		internal FilterCondition AutoCompleteFilterCondition
		{
			get
			{
				return this.autoCompleteFilterCondition;
			}
			set
			{
				this.autoCompleteFilterCondition = value;
			}
		}

		/// <summary>
		/// The application style changed: the cached style values and appearances are dropped and the
		/// elements positioned again.
		/// </summary>
		internal void OnAppStyleChanged()
		{
			StyleUtils.DirtyCachedPropertyVals( this );
			this.DirtyCachedCellAppearanceData();
			this.OnBaseFontChanged();
			this.DirtyGridElement( true );
		}

		#endregion // Caches and data settings
	}
}
