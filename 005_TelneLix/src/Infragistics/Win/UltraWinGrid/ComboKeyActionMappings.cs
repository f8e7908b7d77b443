/*
 * Maps keystrokes to combo actions and lists the combo states each action may not run in.
 * InternalLoadAllActions clears the collection and fills it from a table of twelve mappings.
 * LoadDefaultMappings appends a table of seventeen mappings without clearing; most of them carry
 * Alt in their fifth argument, and the last two carry it in the sixth. The indexer, GetEnumerator
 * and CopyTo each call VerifyMappingsAreLoaded before touching the list.
 * CreateActionStateMappingsCollection gives the per-action state table for the base class.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Used to specify a sequence of keystrokes that perform a specified action.
	/// </summary>
	public class ComboKeyActionMappings : Infragistics.Win.KeyActionMappingsBase
	{
		#region constructor and virtual interface implementation

		/// <summary>
		/// Array Constructor
		/// </summary>
		public ComboKeyActionMappings()
			: base(75)
		{
		}

		/// <summary>
		/// Replaces the whole collection with the twelve mappings below. In this table every
		/// special-key argument is SpecialKeys.None.
		/// </summary>
		internal void InternalLoadAllActions()
		{
			// Up and Right each appear twice with different actions, and the two entries differ in
			// which state argument holds UltraComboState.Row. For Up that is PrevRow versus
			// FirstRow, so which mapping applies depends on the combo's state.
			ComboKeyActionMapping[] mappings = new ComboKeyActionMapping[] 
				{
					new ComboKeyActionMapping( Keys.Up, UltraComboAction.PrevRow, UltraComboState.None, UltraComboState.Row, SpecialKeys.None, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.Down, UltraComboAction.NextRow, UltraComboState.None, UltraComboState.Row, SpecialKeys.None, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.Up, UltraComboAction.FirstRow, UltraComboState.Row, UltraComboState.None, SpecialKeys.None, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.Right, UltraComboAction.FirstRow, UltraComboState.Row | UltraComboState.HasEdit, UltraComboState.None, SpecialKeys.None, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.Home, UltraComboAction.FirstRow, UltraComboState.None, UltraComboState.IsDroppedDown, SpecialKeys.None, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.End, UltraComboAction.LastRow, UltraComboState.None, UltraComboState.IsDroppedDown, SpecialKeys.None, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.Right, UltraComboAction.NextRow, UltraComboState.HasEdit, UltraComboState.Row, SpecialKeys.None, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.Left, UltraComboAction.PrevRow, UltraComboState.HasEdit, UltraComboState.Row, SpecialKeys.None, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.Prior, UltraComboAction.PageUp, UltraComboState.None, UltraComboState.Row, SpecialKeys.None, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.Next, UltraComboAction.PageDown, UltraComboState.None, UltraComboState.Row, SpecialKeys.None, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.Escape, UltraComboAction.CloseDropdown, UltraComboState.None, UltraComboState.IsDroppedDown, SpecialKeys.None, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.F4, UltraComboAction.ToggleDropdown, UltraComboState.None, UltraComboState.None, SpecialKeys.None, SpecialKeys.None ),
				};

			// Clearing first means a repeated call leaves the same twelve entries instead of
			// adding another copy of them.
			this.Clear();

			// Mappings are added in table order, so the collection ends up in the same order as
			// the array.
			for ( int i = 0; i < mappings.Length; i++ )
				this.Add( mappings[i] );
		}

		/// <summary>
		/// Loads the collection with the default mappings
		/// </summary>
		public override void LoadDefaultMappings()
		{

			// Compared with the table above, this one adds Return for CloseDropdown, plus Down and
			// Left for FirstRow. It also adds Up and Down for ToggleDropdown with Alt in the sixth
			// argument, where the other entries put Alt, or Alt with Ctrl for Home and End, in the
			// fifth. PrevRow, NextRow, PageUp and PageDown use ValueProvidedByCheckedItemList in
			// the third argument instead of None.
			ComboKeyActionMapping[] mappings = new ComboKeyActionMapping[] 
				{
					new ComboKeyActionMapping( Keys.Up, UltraComboAction.PrevRow, UltraComboState.ValueProvidedByCheckedItemList, UltraComboState.Row, SpecialKeys.Alt, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.Down, UltraComboAction.NextRow, UltraComboState.ValueProvidedByCheckedItemList, UltraComboState.Row, SpecialKeys.Alt, SpecialKeys.None ),
                    new ComboKeyActionMapping( Keys.Up, UltraComboAction.FirstRow, UltraComboState.Row, UltraComboState.None, SpecialKeys.Alt, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.Down, UltraComboAction.FirstRow, UltraComboState.Row, UltraComboState.None, SpecialKeys.Alt, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.Right, UltraComboAction.FirstRow, UltraComboState.Row | UltraComboState.HasEdit, UltraComboState.None, SpecialKeys.Alt, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.Left, UltraComboAction.FirstRow, UltraComboState.Row | UltraComboState.HasEdit, UltraComboState.None, SpecialKeys.Alt, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.Home, UltraComboAction.FirstRow, UltraComboState.None, UltraComboState.IsDroppedDown, SpecialKeys.Alt | SpecialKeys.Ctrl, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.End, UltraComboAction.LastRow, UltraComboState.None, UltraComboState.IsDroppedDown, SpecialKeys.Alt | SpecialKeys.Ctrl, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.Right, UltraComboAction.NextRow, UltraComboState.HasEdit, UltraComboState.Row, SpecialKeys.Alt, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.Left, UltraComboAction.PrevRow, UltraComboState.HasEdit, UltraComboState.Row, SpecialKeys.Alt, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.Prior, UltraComboAction.PageUp, UltraComboState.ValueProvidedByCheckedItemList, UltraComboState.Row, SpecialKeys.Alt, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.Next, UltraComboAction.PageDown, UltraComboState.ValueProvidedByCheckedItemList, UltraComboState.Row, SpecialKeys.Alt, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.Escape, UltraComboAction.CloseDropdown, UltraComboState.None, UltraComboState.IsDroppedDown, SpecialKeys.Alt, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.Return, UltraComboAction.CloseDropdown, UltraComboState.None, UltraComboState.IsDroppedDown, SpecialKeys.Alt, SpecialKeys.None ),
					new ComboKeyActionMapping( Keys.F4, UltraComboAction.ToggleDropdown, UltraComboState.None, UltraComboState.None, SpecialKeys.Alt, SpecialKeys.None),
					new ComboKeyActionMapping( Keys.Up, UltraComboAction.ToggleDropdown, UltraComboState.None, UltraComboState.None, SpecialKeys.None, SpecialKeys.Alt),
					new ComboKeyActionMapping( Keys.Down, UltraComboAction.ToggleDropdown, UltraComboState.None, UltraComboState.None, SpecialKeys.None, SpecialKeys.Alt)
				}; 

			// add the new items to the collection
			for ( int i = 0; i < mappings.Length; i++ )
				this.Add( mappings[i] );
		}

		#endregion constructor and virtual interface implementation

		#region Base Class Overrides

		/// <summary>
		/// Returns or sets the mapping at the specified index.
		/// </summary>
		/// <param name="index">The index of the item in the collection</param>
		/// <returns>A ComboKeyActionMapping</returns>
		public new ComboKeyActionMapping this[ int index ]
		{
			// The getter and setter both verify first, so neither works on a list that
			// VerifyMappingsAreLoaded has not yet seen.
			get 
			{
				this.VerifyMappingsAreLoaded();
				// GetItem returns an untyped item; the cast assumes every stored entry is a
				// ComboKeyActionMapping.
				return (ComboKeyActionMapping)this.GetItem( index ); 
			}
			set 
			{
				this.VerifyMappingsAreLoaded();
				// Writes straight into the underlying list at the index, replacing the entry in
				// place rather than going through Add.
				this.List[index] = value; 
			}
		}

		/// <summary>
		/// Retrieves a strongly typed enumerator.
		/// </summary>
		/// <returns>A KeyActionMappingEnumerator.</returns>
		public new ComboKeyActionMappingEnumerator GetEnumerator()
		{
			this.VerifyMappingsAreLoaded();
			// The enumerator walks this collection through the base enumerator; its typed Current
			// casts each item.
			return new ComboKeyActionMappingEnumerator( this );
		}

		/// <summary>
		/// Copy items in the current collection to an array.
		/// </summary>
		/// <param name="array">The destination of the array to copy items to.</param>
		/// <param name="index">The index to start copying items to.</param>
		public void CopyTo( ComboKeyActionMapping[] array, int index )
		{
			this.VerifyMappingsAreLoaded();
			// The typed array parameter means only ComboKeyActionMapping entries can be copied out
			// through this overload.
			base.CopyTo( array, index );
		}

		#endregion Base Class Overrides

		#region CreateActionStateMappingsCollection
		/// <summary>
		/// Returns a collection of ActionStateMapping objects that specifies the set 
		/// of valid states for the specified actions.
		/// </summary>
		/// <returns>An ActionStateMappingsCollection object.</returns>
		protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// Each row gives an action, the states ignored for it, and the states in which it is
			// prohibited. PrevRow, NextRow, PageUp and PageDown are prohibited while the combo is
			// dropped down. FirstRow, LastRow, CloseDropdown and ToggleDropdown have None in both
			// state columns.
			KeyActionMappingsBase.ActionStateMapping[] mappings = new KeyActionMappingsBase.ActionStateMapping[]
				{
					//						Action,									stateIgnored,	stateProhibited
					new KeyActionMappingsBase.ActionStateMapping(UltraComboAction.PrevRow,			(long)UltraComboState.None,	(long)UltraComboState.IsDroppedDown ),
					new KeyActionMappingsBase.ActionStateMapping(UltraComboAction.NextRow,			(long)UltraComboState.None,	(long)UltraComboState.IsDroppedDown ),
					new KeyActionMappingsBase.ActionStateMapping(UltraComboAction.FirstRow,			(long)UltraComboState.None,	(long)UltraComboState.None ),
					new KeyActionMappingsBase.ActionStateMapping(UltraComboAction.LastRow,			(long)UltraComboState.None,	(long)UltraComboState.None ),
					new KeyActionMappingsBase.ActionStateMapping(UltraComboAction.PageUp,			(long)UltraComboState.None,	(long)UltraComboState.IsDroppedDown ),
					new KeyActionMappingsBase.ActionStateMapping(UltraComboAction.PageDown,			(long)UltraComboState.None,	(long)UltraComboState.IsDroppedDown ),
					new KeyActionMappingsBase.ActionStateMapping(UltraComboAction.CloseDropdown,		(long)UltraComboState.None,	(long)UltraComboState.None ),
					new KeyActionMappingsBase.ActionStateMapping(UltraComboAction.ToggleDropdown,		(long)UltraComboState.None,	(long)UltraComboState.None ),
				};

			// The base class receives the eight rows wrapped in one collection.
			return new KeyActionMappingsBase.ActionStateMappingsCollection( mappings );
		}
		#endregion CreateActionStateMappingsCollection

		#region ComboKeyActionMappingEnumerator Class

		/// <summary>
		/// Used for enumerating the items in a ComboKeyActionMappings object.
		/// </summary>
		public class ComboKeyActionMappingEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Creates an enumerator over the specified mappings.
			/// </summary>
			/// <param name="mappings">The ComboKeyActionMappings to return an enumerator for.</param>
			public ComboKeyActionMappingEnumerator( ComboKeyActionMappings mappings )
				: base( mappings )
			{
			}

			/// <summary>
			/// Returns the current item.
			/// </summary>
			public ComboKeyActionMapping Current
			{
				// Reads Current through the non-generic IEnumerator and casts it to the mapping
				// type, so a foreach over the typed enumerator yields ComboKeyActionMapping values
				// directly.
				get { return (ComboKeyActionMapping)((IEnumerator)this).Current; }
			}
		}

		#endregion ComboKeyActionMappingEnumerator Class
	}
}
