/*
 * Builds the grid's default table of key-to-action mappings on top of KeyActionMappingsBase, plus
 * a second table of state conditions for each action. LoadDefaultMappings creates
 * GridKeyActionMapping entries in a fixed order and adds them one at a time, so the collection
 * keeps the array's order. The indexer, GetEnumerator and CopyTo each call VerifyMappingsAreLoaded
 * before they reach the stored items. CreateActionStateMappingsCollection returns a separate table
 * that pairs actions with the grid states they forbid and require, with no key involved. The
 * nested enumerator only narrows Current to GridKeyActionMapping so callers get typed items.
 */
namespace Infragistics.Win.UltraWinGrid {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing.Design;
	using System.Runtime;
	using System.Windows.Forms;
	using System.Security;
	using System.Security.Authentication;
	using System.Security.Cryptography.X509Certificates;
	using System.Security.Permissions;
	using System.Xml.Schema;
	using System.Xml.Serialization;

	using System.Runtime.CompilerServices;
	using System.Windows.Forms.Layout;
	using Infragistics.Win;
	using Infragistics.Win.Layout;
	using Infragistics.Win.Printing;
	using Infragistics.Win.Misc;
	using Infragistics.Shared;

	
/// <summary>
	/// Provides the default set of mappings between UltraGrid-specific actions and keyboard keys. UltraGrid exposes the <b>KeyActionMappings</b> property which provides access to the <b>GridKeyActionMappings</b> collection for the control.
	/// </summary>
	public class GridKeyActionMappings : KeyActionMappingsBase
	{
		
		
		

		/// <summary>
		/// Constructor
		/// </summary>
		public GridKeyActionMappings() : base( 75 ) 
		{
		}
		
		#region LoadDefaultMappings	

		/// <summary>
		/// Loads the default mappings.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			// Each entry reads: key, action, grid states that must all be off, grid states that
			// must all be on, special keys that must all be up, special keys that must all be
			// down. Many keys have several entries that these masks tell apart. For example, press
			// Right with a row active, no cell active and a row that cannot expand. NextCell fails
			// because it requires Cell. FirstRowInGrid fails because it forbids Row. ExpandRow
			// fails because it requires RowExpandable. The first NextRow entry matches because it
			// forbids Cell and RowExpandable and requires Row.
			GridKeyActionMapping[] defaultMappings = new GridKeyActionMapping[] {

				new GridKeyActionMapping( Keys.Right, UltraGridAction.NextCell,       UltraGridState.InEdit, UltraGridState.Cell,									SpecialKeys.Alt | SpecialKeys.Ctrl, 0 ),
				new GridKeyActionMapping( Keys.Tab,   UltraGridAction.NextCellByTab,  0,  UltraGridState.Cell,									SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, 0 ),
				new GridKeyActionMapping( Keys.Left,  UltraGridAction.PrevCell,       UltraGridState.InEdit, UltraGridState.Cell,									SpecialKeys.Alt | SpecialKeys.Ctrl, 0 ),
				new GridKeyActionMapping( Keys.Tab,   UltraGridAction.PrevCellByTab,  0,  UltraGridState.Cell,									SpecialKeys.Alt | SpecialKeys.Ctrl, SpecialKeys.Shift ),

				new GridKeyActionMapping( Keys.Up,    UltraGridAction.AboveCell,	    UltraGridState.InEdit, UltraGridState.Cell,									SpecialKeys.Alt, 0 ),
				new GridKeyActionMapping( Keys.Down,  UltraGridAction.BelowCell,      UltraGridState.InEdit, UltraGridState.Cell,									SpecialKeys.Alt, 0 ),

				new GridKeyActionMapping( Keys.Home,  UltraGridAction.FirstRowInBand, UltraGridState.Cell, UltraGridState.Row,									SpecialKeys.Alt | SpecialKeys.Ctrl, 0 ),
				new GridKeyActionMapping( Keys.End,   UltraGridAction.LastRowInBand,  UltraGridState.Cell, UltraGridState.Row,									SpecialKeys.Alt | SpecialKeys.Ctrl, 0 ),

				new GridKeyActionMapping( Keys.Right, UltraGridAction.FirstRowInGrid, UltraGridState.Row,  0,									SpecialKeys.Alt, 0 ),
				new GridKeyActionMapping( Keys.Down,  UltraGridAction.FirstRowInGrid, UltraGridState.Row,  0,									SpecialKeys.Alt, 0 ),
				new GridKeyActionMapping( Keys.Home,  UltraGridAction.FirstRowInGrid, UltraGridState.Cell, UltraGridState.Row,									SpecialKeys.Alt, SpecialKeys.Ctrl ),
				new GridKeyActionMapping( Keys.End,   UltraGridAction.LastRowInGrid,  UltraGridState.Cell, UltraGridState.Row,									SpecialKeys.Alt, SpecialKeys.Ctrl ),

				new GridKeyActionMapping( Keys.Right, UltraGridAction.ExpandRow,      UltraGridState.Cell | UltraGridState.RowExpanded, UltraGridState.RowExpandable,	SpecialKeys.Alt, 0 ),
				new GridKeyActionMapping( Keys.Left,  UltraGridAction.CollapseRow,	  UltraGridState.Cell, UltraGridState.RowExpandable | UltraGridState.RowExpanded,	SpecialKeys.Alt, 0 ),
				new GridKeyActionMapping( Keys.Right, UltraGridAction.NextRow,        UltraGridState.Cell | UltraGridState.RowExpandable, UltraGridState.Row, 			SpecialKeys.Alt, 0 ),
				new GridKeyActionMapping( Keys.Right, UltraGridAction.NextRow,        UltraGridState.Cell, UltraGridState.Row | UltraGridState.RowExpandable | UltraGridState.RowExpanded,			SpecialKeys.Alt, 0 ),
				new GridKeyActionMapping( Keys.Tab,   UltraGridAction.NextRowByTab,   UltraGridState.Cell | UltraGridState.LastRowInGrid, UltraGridState.Row,			SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, 0 ),
				new GridKeyActionMapping( Keys.Left,  UltraGridAction.PrevRow,        UltraGridState.Cell | UltraGridState.RowExpanded, UltraGridState.Row,             SpecialKeys.Alt, 0 ),
				new GridKeyActionMapping( Keys.Left,  UltraGridAction.PrevRow,        UltraGridState.Cell | UltraGridState.RowExpandable, UltraGridState.Row | UltraGridState.RowExpanded, 		SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, 0 ),
				new GridKeyActionMapping( Keys.Tab,   UltraGridAction.PrevRowByTab,   UltraGridState.Cell | UltraGridState.FirstRowInGrid, UltraGridState.Row,		SpecialKeys.Alt | SpecialKeys.Ctrl, SpecialKeys.Shift ),

				new GridKeyActionMapping( Keys.Up,    UltraGridAction.AboveRow,	    UltraGridState.Cell, UltraGridState.Row,                                    SpecialKeys.Alt, 0 ),
				new GridKeyActionMapping( Keys.Down,  UltraGridAction.BelowRow,	    UltraGridState.Cell, UltraGridState.Row,                                    SpecialKeys.Alt, 0 ),
 
				new GridKeyActionMapping( Keys.Space, UltraGridAction.ToggleCheckbox, 0, 
					UltraGridState.InEdit | UltraGridState.IsCheckbox, SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, 0 ),

				new GridKeyActionMapping( Keys.Space, UltraGridAction.ToggleCellSel,  UltraGridState.InEdit, UltraGridState.Cell,                                 SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, 0 ),

				new GridKeyActionMapping( Keys.Space, UltraGridAction.ToggleRowSel,   UltraGridState.Cell, UltraGridState.Row,                                    SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, 0 ),
				new GridKeyActionMapping( Keys.Space, UltraGridAction.DeactivateCell, 0, UltraGridState.Cell,                                   SpecialKeys.Alt | SpecialKeys.Shift, SpecialKeys.Ctrl ),
				new GridKeyActionMapping( Keys.Space, UltraGridAction.ActivateCell,   UltraGridState.Cell, UltraGridState.Row,                                    SpecialKeys.Alt | SpecialKeys.Shift, SpecialKeys.Ctrl ),

				new GridKeyActionMapping( Keys.Right, UltraGridAction.NextCellInBand, UltraGridState.InEdit, UltraGridState.Cell,                                 SpecialKeys.Alt, SpecialKeys.Ctrl ),
				new GridKeyActionMapping( Keys.Left,  UltraGridAction.PrevCellInBand, UltraGridState.InEdit, UltraGridState.Cell,                                 SpecialKeys.Alt, SpecialKeys.Ctrl ),

				new GridKeyActionMapping( Keys.Home,  UltraGridAction.FirstCellInRow, UltraGridState.CellFirst | UltraGridState.InEdit, UltraGridState.Cell,	                            SpecialKeys.Alt | SpecialKeys.Ctrl, 0 ),
				new GridKeyActionMapping( Keys.End,   UltraGridAction.LastCellInRow,  UltraGridState.CellLast | UltraGridState.InEdit, UltraGridState.Cell,	                            SpecialKeys.Alt | SpecialKeys.Ctrl, 0 ),

				new GridKeyActionMapping( Keys.Home, UltraGridAction.FirstCellInBand, UltraGridState.InEdit,   UltraGridState.CellFirst,                        SpecialKeys.Alt | SpecialKeys.Ctrl, 0 ),
				new GridKeyActionMapping( Keys.End,  UltraGridAction.LastCellInBand,  UltraGridState.InEdit,   UltraGridState.CellLast,                         SpecialKeys.Alt | SpecialKeys.Ctrl, 0 ),

				new GridKeyActionMapping( Keys.Home, UltraGridAction.FirstCellInGrid, UltraGridState.InEdit, UltraGridState.Cell,                               SpecialKeys.Alt, SpecialKeys.Ctrl ),
				new GridKeyActionMapping( Keys.End,  UltraGridAction.LastCellInGrid,  UltraGridState.InEdit, UltraGridState.Cell,                               SpecialKeys.Alt, SpecialKeys.Ctrl ),
				new GridKeyActionMapping( Keys.Prior, UltraGridAction.PageUpCell,     UltraGridState.InEdit, UltraGridState.Cell,                              SpecialKeys.Alt, 0 ),
				new GridKeyActionMapping( Keys.Next,  UltraGridAction.PageDownCell,   UltraGridState.InEdit, UltraGridState.Cell,                              SpecialKeys.Alt, 0 ),
				new GridKeyActionMapping( Keys.Prior, UltraGridAction.PageUpRow,      UltraGridState.Cell, UltraGridState.Row,                                 SpecialKeys.Alt, 0 ),
				new GridKeyActionMapping( Keys.Next,  UltraGridAction.PageDownRow,    UltraGridState.Cell, UltraGridState.Row,                                 SpecialKeys.Alt, 0 ),

				new GridKeyActionMapping( Keys.Escape,UltraGridAction.UndoCell,       UltraGridState.IsDroppedDown, UltraGridState.InEdit,                     SpecialKeys.Alt, 0 ),
				new GridKeyActionMapping( Keys.Escape,UltraGridAction.UndoRow,        UltraGridState.InEdit, UltraGridState.Row | UltraGridState.RowDirty,     SpecialKeys.Alt, 0 ),

				new GridKeyActionMapping( Keys.Return,UltraGridAction.ExpandRow,      UltraGridState.IsDroppedDown | UltraGridState.RowExpanded, UltraGridState.RowExpandable | UltraGridState.GroupByRow,	SpecialKeys.Alt, 0 ),
				new GridKeyActionMapping( Keys.Return,UltraGridAction.CollapseRow,    UltraGridState.IsDroppedDown, UltraGridState.RowExpandable | UltraGridState.RowExpanded | UltraGridState.GroupByRow,	SpecialKeys.Alt, 0 ),

				new GridKeyActionMapping( Keys.F4,    UltraGridAction.ToggleDropdown, 0, UltraGridState.HasDropdown | UltraGridState.InEdit,    SpecialKeys.Alt, 0 ),
				new GridKeyActionMapping( Keys.Up,    UltraGridAction.ToggleDropdown, 0, UltraGridState.HasDropdown | UltraGridState.InEdit,    0,  SpecialKeys.Alt ),
				new GridKeyActionMapping( Keys.Down,  UltraGridAction.ToggleDropdown, 0,   UltraGridState.HasDropdown | UltraGridState.InEdit,    0,  SpecialKeys.Alt ),

				new GridKeyActionMapping( Keys.F2,    UltraGridAction.ToggleEditMode, UltraGridState.SwapDroppedDown, UltraGridState.Cell,                        SpecialKeys.Alt, 0 ),
				new GridKeyActionMapping( Keys.F4,    UltraGridAction.EnterEditModeAndDropdown, UltraGridState.InEdit, UltraGridState.HasDropdown,                SpecialKeys.Alt, 0 ),
				new GridKeyActionMapping( Keys.Up,    UltraGridAction.EnterEditModeAndDropdown, UltraGridState.InEdit, UltraGridState.HasDropdown,                0,  SpecialKeys.Alt ),
				new GridKeyActionMapping( Keys.Down,  UltraGridAction.EnterEditModeAndDropdown, UltraGridState.InEdit, UltraGridState.HasDropdown,                0,  SpecialKeys.Alt ),

				new GridKeyActionMapping( Keys.F6,    UltraGridAction.NextRegion,     UltraGridState.InEdit, 0,                                SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, 0 ),
				new GridKeyActionMapping( Keys.F6,    UltraGridAction.PrevRegion,     UltraGridState.InEdit, 0,					            SpecialKeys.Alt | SpecialKeys.Ctrl, SpecialKeys.Shift ),


				new GridKeyActionMapping( Keys.Delete, UltraGridAction.DeleteCells,   UltraGridState.InEdit | UltraGridState.SwapDroppedDown | UltraGridState.FilterDroppedDown, UltraGridState.CanDeleteCells, SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, 0, true ),
				new GridKeyActionMapping( Keys.Delete, UltraGridAction.DeleteRows,    UltraGridState.InEdit, UltraGridState.Row,                              SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, 0 ),

				new GridKeyActionMapping( Keys.Right, UltraGridAction.NextCellInBand, 0, UltraGridState.Cell | 
					UltraGridState.InEdit | UltraGridState.IsCheckbox, 0, 0 ),
				new GridKeyActionMapping( Keys.Left, UltraGridAction.PrevCellInBand, 0, UltraGridState.Cell | 
					UltraGridState.InEdit | UltraGridState.IsCheckbox, 0, 0 ),
				new GridKeyActionMapping( Keys.Up, UltraGridAction.AboveCell, 0, UltraGridState.Cell | 
					UltraGridState.InEdit | UltraGridState.IsCheckbox, 0, 0 ),
				new GridKeyActionMapping( Keys.Down, UltraGridAction.BelowCell, 0, UltraGridState.Cell | 
					UltraGridState.InEdit | UltraGridState.IsCheckbox, 0, 0 ),

				new GridKeyActionMapping( Keys.Left,  UltraGridAction.PrevRow,        UltraGridState.Cell | UltraGridState.RowExpandable, UltraGridState.Row | UltraGridState.RowExpanded | UltraGridState.GroupByRow,	SpecialKeys.Alt, 0 ),

				new GridKeyActionMapping( Keys.Return, UltraGridAction.CommitRow, UltraGridState.IsDroppedDown | UltraGridState.CellMultiline, UltraGridState.RowDirty | UltraGridState.FilterRow,		SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, 0 ),

				new GridKeyActionMapping( Keys.Return, UltraGridAction.CommitRow, UltraGridState.IsDroppedDown | UltraGridState.CellMultiline, UltraGridState.RowDirty | UltraGridState.AddRow, SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, 0 ),

				new GridKeyActionMapping( Keys.C, UltraGridAction.Copy, UltraGridState.InEdit | UltraGridState.SwapDroppedDown | UltraGridState.FilterDroppedDown,	UltraGridState.CanCopy,		   SpecialKeys.Alt, SpecialKeys.Ctrl ),
				new GridKeyActionMapping( Keys.X, UltraGridAction.Cut,  UltraGridState.InEdit | UltraGridState.SwapDroppedDown | UltraGridState.FilterDroppedDown,	UltraGridState.CanCut,		   SpecialKeys.Alt, SpecialKeys.Ctrl ),
				new GridKeyActionMapping( Keys.V, UltraGridAction.Paste, UltraGridState.InEdit | UltraGridState.SwapDroppedDown | UltraGridState.FilterDroppedDown,	UltraGridState.CanPaste,	   SpecialKeys.Alt, SpecialKeys.Ctrl ),
				new GridKeyActionMapping( Keys.Y, UltraGridAction.Redo,  UltraGridState.InEdit | UltraGridState.SwapDroppedDown | UltraGridState.FilterDroppedDown,	UltraGridState.CanRedo,		   SpecialKeys.Alt, SpecialKeys.Ctrl ),
				new GridKeyActionMapping( Keys.Z, UltraGridAction.Undo,  UltraGridState.InEdit | UltraGridState.SwapDroppedDown | UltraGridState.FilterDroppedDown,	UltraGridState.CanUndo,		   SpecialKeys.Alt, SpecialKeys.Ctrl ),

				new GridKeyActionMapping( Keys.Insert, UltraGridAction.Copy, UltraGridState.InEdit | UltraGridState.SwapDroppedDown | UltraGridState.FilterDroppedDown,	UltraGridState.CanCopy,		   SpecialKeys.Alt | SpecialKeys.Shift, SpecialKeys.Ctrl ),
				new GridKeyActionMapping( Keys.Insert, UltraGridAction.Paste, UltraGridState.InEdit | UltraGridState.SwapDroppedDown | UltraGridState.FilterDroppedDown,	UltraGridState.CanPaste,	   SpecialKeys.Alt | SpecialKeys.Ctrl, SpecialKeys.Shift ),
				new GridKeyActionMapping( Keys.Delete, UltraGridAction.Cut,  UltraGridState.InEdit | UltraGridState.SwapDroppedDown | UltraGridState.FilterDroppedDown,	UltraGridState.CanCut,		   SpecialKeys.Alt | SpecialKeys.Ctrl, SpecialKeys.Shift )
												   };

			// Entries are added in array order, and that order matters because of
			// byPassTrailingActions. Only DeleteCells sets it: per its parameter, once DeleteCells
			// is performed, the mappings after it are not processed. DeleteRows comes later and
			// also takes an unmodified Delete, so it is skipped in that case. Shift+Delete is
			// different: DeleteCells forbids Shift and the final Cut entry requires it, so a
			// single press never matches both. The same Shift split separates NextCellByTab from
			// PrevCellByTab and NextRegion from PrevRegion.
			for ( int i=0; i < defaultMappings.Length; i++ )
				this.Add( defaultMappings[ i ] );

		}

		#endregion LoadDefaultMappings

		#region Index Operator

		/// <summary>
		/// Gets/sets given grid key action mapping
		/// </summary>
		public GridKeyActionMapping this[ int index ]
		{
			// This class's constructor adds no mappings itself, and LoadDefaultMappings is the
			// only code here that adds any. Because of that, both accessors call
			// VerifyMappingsAreLoaded before they touch the list, just as enumeration and CopyTo
			// do.
			get
			{
				this.VerifyMappingsAreLoaded( );
				// GetItem returns the stored object, and the cast narrows it to
				// GridKeyActionMapping. If an item of another type were in the list, this cast
				// would throw InvalidCastException. A null item comes back as null.
				return (GridKeyActionMapping)this.GetItem( index );
			}

			set
			{
				this.VerifyMappingsAreLoaded( );
				// The setter replaces the entry at index by writing to the underlying List
				// directly, without going through Add. Because value is typed
				// GridKeyActionMapping, anything stored here passes the getter's cast.
				this.List[ index ] = value;
			}
		}

		#endregion // Index Operator

		#region GetEnumerator

		/// <summary>
		/// Get enumerator method.
		/// </summary>
		/// <returns>An enumerator used for enumerating over the key action mappings in the collection.</returns>
		public GridKeyActionMappings.GridKeyActionMappingEnumerator GetEnumerator( )
		{
			// This method returns the nested typed enumerator instead of IEnumerator. As a result,
			// foreach over a GridKeyActionMappings variable binds to it by pattern and yields
			// GridKeyActionMapping items with no cast at the call site.
			this.VerifyMappingsAreLoaded( );
			// The enumerator receives this collection. The walk itself is done by
			// DisposableObjectEnumeratorBase, and the nested class only adds the typed Current.
			return new GridKeyActionMappings.GridKeyActionMappingEnumerator( this );
		}

		#endregion GetEnumerator

		#region CopyTo

		/// <summary>
		/// Copies the mappings of the collection into the specified array.
		/// </summary>
		/// <param name="array">Array to copy into.</param>
		/// <param name="index">Index in the array to start copying at.</param>
		public void CopyTo( GridKeyActionMapping[] array, int index )
		{
			// This runs the same load check as the indexer, then leaves the copy to the base
			// class. The GridKeyActionMapping[] parameter type means only arrays of this element
			// type compile here. The copy starts at index in the target array.
			this.VerifyMappingsAreLoaded( );
			base.CopyTo( array, index );
		}

		#endregion // CopyTo

		#region CreateActionStateMappingsCollection

		// Overrode CreateActionStateMappingsCollection function to make it 
		// return the action state mappings.
		//
		protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection( )
		{
			// Each ActionStateMapping gives an action, the states that must all be off and the
			// states that must all be on. Combined masks are ORed before the cast to long. These
			// conditions belong to the action, not to a key, and many are looser than the matching
			// key entries. For example, NextRowByTab here forbids only LastRowInGrid and requires
			// Row, while its Tab entry also forbids Cell. ExpandRow and CollapseRow each appear
			// twice, once without and once with GroupByRow required. NextRegion and PrevRegion
			// carry no conditions. EnterEditMode and ExitEditMode appear here but have no default
			// key entry.
			return new KeyActionMappingsBase.ActionStateMappingsCollection( new KeyActionMappingsBase.ActionStateMapping[] 
			{
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.NextCell,		0, (long)UltraGridState.Cell ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.NextCellByTab,0, (long)UltraGridState.Cell ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.PrevCell,		0, (long)UltraGridState.Cell ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.PrevCellByTab,0, (long)UltraGridState.Cell ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.AboveCell,	0, (long)UltraGridState.Cell ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.BelowCell,	0, (long)UltraGridState.Cell ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.FirstRowInBand,0, (long)UltraGridState.Row ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.LastRowInBand, 0, (long)UltraGridState.Row ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.FirstRowInGrid,0, (long)UltraGridState.Row ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.LastRowInGrid, 0, (long)UltraGridState.Row ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.ExpandRow,	(long)UltraGridState.RowExpanded, (long)UltraGridState.RowExpandable ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.CollapseRow,	0,		(long)UltraGridState.RowExpanded ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.NextRow,		0, (long)UltraGridState.Row ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.NextRowByTab,	(long)UltraGridState.LastRowInGrid, (long)UltraGridState.Row ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.PrevRow,		0, (long)UltraGridState.Row ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.PrevRowByTab, (long)UltraGridState.FirstRowInGrid, (long)UltraGridState.Row ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.AboveRow,		0, (long)UltraGridState.Row ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.BelowRow,		0, (long)UltraGridState.Row ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.ToggleCheckbox,	0, (long)( UltraGridState.InEdit | UltraGridState.IsCheckbox ) ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.ToggleCellSel,	(long)UltraGridState.InEdit, (long)UltraGridState.Cell ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.ToggleRowSel,		(long)UltraGridState.Cell, (long)UltraGridState.Row ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.DeactivateCell,	0, (long)UltraGridState.Cell ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.ActivateCell,		(long)UltraGridState.Cell, (long)UltraGridState.Row ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.NextCellInBand,	0, (long)UltraGridState.Cell ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.PrevCellInBand,	0, (long)UltraGridState.Cell ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.FirstCellInRow,	(long)UltraGridState.CellFirst, (long)UltraGridState.Cell ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.LastCellInRow,	(long)UltraGridState.CellLast,  (long)UltraGridState.Cell ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.FirstCellInBand,	0, (long)UltraGridState.CellFirst ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.LastCellInBand,	0, (long)UltraGridState.CellLast ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.FirstCellInGrid,	0, (long)UltraGridState.Cell ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.LastCellInGrid,	0, (long)UltraGridState.Cell ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.PageUpCell,		0, (long)UltraGridState.Cell ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.PageDownCell,		0, (long)UltraGridState.Cell ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.PageUpRow,		0, (long)UltraGridState.Row ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.PageDownRow,		0, (long)UltraGridState.Row ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.UndoCell,			(long)UltraGridState.IsDroppedDown, (long)UltraGridState.InEdit ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.UndoRow,				(long)UltraGridState.InEdit, (long)( UltraGridState.Row | UltraGridState.RowDirty ) ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.ExpandRow,		(long)( UltraGridState.IsDroppedDown | UltraGridState.RowExpanded ), 
				(long)UltraGridState.GroupByRow ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.CollapseRow,		(long)UltraGridState.IsDroppedDown, (long)( UltraGridState.RowExpanded | 
				UltraGridState.GroupByRow ) ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.ToggleDropdown,	0, (long)( UltraGridState.HasDropdown | UltraGridState.InEdit ) ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.ToggleEditMode,	(long)UltraGridState.SwapDroppedDown, (long)UltraGridState.Cell ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.EnterEditModeAndDropdown,	(long)UltraGridState.InEdit, (long)UltraGridState.HasDropdown ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.NextRegion,		0, 0 ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.PrevRegion,		0, 0 ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.DeleteRows,		0, (long)UltraGridState.Row ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.EnterEditMode,	0, (long)UltraGridState.Cell ),
				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.ExitEditMode,		0, (long)UltraGridState.InEdit ),

				new KeyActionMappingsBase.ActionStateMapping(UltraGridAction.CommitRow,			
					(long)UltraGridState.IsDroppedDown, (long)UltraGridState.RowDirty ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.Copy, 0, (long)UltraGridState.CanCopy ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.Cut, 0, (long)UltraGridState.CanCut ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.Paste, 0, (long)UltraGridState.CanPaste ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.Redo, 0, (long)UltraGridState.CanRedo ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.Undo, 0, (long)UltraGridState.CanUndo ),

				new KeyActionMappingsBase.ActionStateMapping( UltraGridAction.DeleteCells, 0, (long)UltraGridState.CanDeleteCells ),
			} );
		}

		#endregion // CreateActionStateMappingsCollection

		#region GridKeyActionMappingEnumerator [Class]

		/// <summary>
		/// An enumerator that can be used to iterate through the key action 
		/// mapping collection
		/// </summary>
		public class GridKeyActionMappingEnumerator : DisposableObjectEnumeratorBase
		{
			#region Constructor

			/// <summary>
			/// Initializes a new <see cref="GridKeyActionMappingEnumerator"/>.
			/// </summary>
			/// <param name="mappings">The mappings to enumerate.</param>
			public GridKeyActionMappingEnumerator( GridKeyActionMappings mappings ) : base( mappings ) { }

			#endregion Constructor

			#region Current

			/// <summary>
			/// Gets the current <see cref="GridKeyActionMapping"/>.
			/// </summary>
			public GridKeyActionMapping Current
			{
				// Casting this to System.Collections.IEnumerator reaches the IEnumerator.Current
				// implementation. Reading this.Current here would call this same property again
				// and recurse without end. The result is then cast to GridKeyActionMapping, which
				// throws InvalidCastException if the current item is of another type.
				get { return (GridKeyActionMapping)( (System.Collections.IEnumerator)this ).Current; }
			}

			#endregion Current
		}

		#endregion // GridKeyActionMappingEnumerator [Class]
	}
}
