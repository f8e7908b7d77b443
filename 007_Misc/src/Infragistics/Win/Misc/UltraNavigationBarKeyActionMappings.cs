/*
 * Supplies the navigation bar's default keyboard mappings and typed access to them.
 * LoadDefaultMappings builds a fixed table in which each entry ties a key to an
 * UltraNavigationBarAction. It gates each entry by navigation bar state flags and modifier keys,
 * then adds every entry to the collection. The indexer, GetEnumerator and CopyTo each call
 * VerifyMappingsAreLoaded before touching the stored items. CreateActionStateMappingsCollection
 * gives the four Activate actions a separate per-action state table, and the nested enumerator
 * walks the same collection with typed items.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Allows shortcut keys to be associated with actions
	/// </summary>
	public class UltraNavigationBarKeyActionMappings : KeyActionMappingsBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraNavigationBarKeyActionMappings"/> class to the specified capacity.
		/// </summary>
		public UltraNavigationBarKeyActionMappings() : base( 50 )
		{
		}

		/// <summary>
		/// Loads the default mapping set.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			// Each entry reads: key, action, states that rule it out, states it needs, modifier
			// keys that rule it out, and modifier keys it needs (0 means none). SpecialKeys.Alt
			// rules out only Alt, while SpecialKeys.All rules out any modifier. For example, Right
			// with no location active, not in edit mode and no list expanded activates the first
			// location. With a location active, Right activates the next one; when the last button
			// is active, the second Right entry wraps to the first instead. Left mirrors this with
			// ActivateLastLocation and ActivatePreviousLocation.
			UltraNavigationBarKeyActionMapping[] defaultMappings = new UltraNavigationBarKeyActionMapping[]
			{
				#region Activate Keys

				new UltraNavigationBarKeyActionMapping( Keys.Right,
					UltraNavigationBarAction.ActivateFirstLocation,
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationActive | UltraNavigationBarStates.LocationExpanded,
					UltraNavigationBarStates.None,
					SpecialKeys.Alt, 0 ),
				new UltraNavigationBarKeyActionMapping( Keys.Right, 
					UltraNavigationBarAction.ActivateFirstLocation,
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationExpanded | UltraNavigationBarStates.FirstLocationButtonActive,
					UltraNavigationBarStates.LastLocationButtonActive,
					SpecialKeys.Alt, 0 ),
				new UltraNavigationBarKeyActionMapping( Keys.Left,
					UltraNavigationBarAction.ActivateLastLocation,
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationActive | UltraNavigationBarStates.LocationExpanded,
					UltraNavigationBarStates.None,
					SpecialKeys.Alt, 0 ),
				new UltraNavigationBarKeyActionMapping( Keys.Left,
					UltraNavigationBarAction.ActivateLastLocation, 
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationExpanded | UltraNavigationBarStates.LastLocationButtonActive,
					UltraNavigationBarStates.FirstLocationButtonActive, 
					SpecialKeys.Alt, 0 ),
				
				new UltraNavigationBarKeyActionMapping( Keys.Right, 
					UltraNavigationBarAction.ActivateNextLocation, 
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationExpanded | UltraNavigationBarStates.LastLocationButtonActive, 
					UltraNavigationBarStates.LocationActive, 
					SpecialKeys.Alt, 0 ),
				new UltraNavigationBarKeyActionMapping( Keys.Left, 
					UltraNavigationBarAction.ActivatePreviousLocation, 
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationExpanded | UltraNavigationBarStates.FirstLocationButtonActive, 
					UltraNavigationBarStates.LocationActive, 
					SpecialKeys.All, 0 ),
				
				new UltraNavigationBarKeyActionMapping( Keys.Down,
					UltraNavigationBarAction.ActivateFirstLocation,
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationActive,
					UltraNavigationBarStates.LocationExpanded,
					SpecialKeys.Alt, 0 ),
				new UltraNavigationBarKeyActionMapping( Keys.Down,
					UltraNavigationBarAction.ActivateFirstLocation,
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.FirstLocationListItemActive,
					UltraNavigationBarStates.LocationExpanded | UltraNavigationBarStates.LastLocationListItemActive,
					SpecialKeys.Alt, 0 ),

				new UltraNavigationBarKeyActionMapping( Keys.Up,
					UltraNavigationBarAction.ActivateLastLocation,
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationActive,
					UltraNavigationBarStates.LocationExpanded,
					SpecialKeys.Alt, 0 ),
				new UltraNavigationBarKeyActionMapping( Keys.Up, 
					UltraNavigationBarAction.ActivateLastLocation, 
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LastLocationListItemActive, 
					UltraNavigationBarStates.LocationExpanded | UltraNavigationBarStates.FirstLocationListItemActive, 
					SpecialKeys.Alt, 0 ),
				
				new UltraNavigationBarKeyActionMapping( Keys.Down, 
					UltraNavigationBarAction.ActivateNextLocation,
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LastLocationListItemActive,
					UltraNavigationBarStates.LocationActive | UltraNavigationBarStates.LocationExpanded,
					SpecialKeys.Alt, 0 ),
				new UltraNavigationBarKeyActionMapping( Keys.Up, 
							UltraNavigationBarAction.ActivatePreviousLocation, 
				UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.FirstLocationListItemActive, 
				UltraNavigationBarStates.LocationActive | UltraNavigationBarStates.LocationExpanded, 
					SpecialKeys.Alt, 0 ),
				#endregion //Activate Keys
				
				#region Select Keys
				
				new UltraNavigationBarKeyActionMapping( Keys.Enter, 
					UltraNavigationBarAction.SelectActiveLocation, 
					UltraNavigationBarStates.InEditMode, 
					UltraNavigationBarStates.LocationActive, 
					SpecialKeys.All, 0 ),
				
				#endregion Select Keys
							
				#region Open/Close Keys
				
				new UltraNavigationBarKeyActionMapping( Keys.Down,
					UltraNavigationBarAction.ExpandActiveLocation,
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationExpanded,
					UltraNavigationBarStates.ActiveLocationHasDropDownButton, 
					SpecialKeys.Alt, 0 ),
				
				#endregion //Open/Close Keys


				#region Exit Edit Mode Keys

				new UltraNavigationBarKeyActionMapping( Keys.Escape, 
					UltraNavigationBarAction.CloseLocationsDropDownList, 
					UltraNavigationBarStates.InEditMode,
					UltraNavigationBarStates.LocationExpanded, 
					SpecialKeys.All, 0 ),
				new UltraNavigationBarKeyActionMapping( Keys.Enter, 
					UltraNavigationBarAction.CloseLocationsDropDownList, 
					UltraNavigationBarStates.InEditMode,
					UltraNavigationBarStates.LocationExpanded, 
					SpecialKeys.All, 0 ),
									
				new UltraNavigationBarKeyActionMapping( Keys.Escape, 
					UltraNavigationBarAction.ClosePreviousLocationsDropDownList, 
					UltraNavigationBarStates.None,
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.PreviousLocationsDropDownVisible, 
					SpecialKeys.All, 0 ),
				new UltraNavigationBarKeyActionMapping( Keys.F4, 
					UltraNavigationBarAction.ClosePreviousLocationsDropDownList, 
					UltraNavigationBarStates.None, 
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.PreviousLocationsDropDownVisible, 
					SpecialKeys.All, 0 ),

				new UltraNavigationBarKeyActionMapping( Keys.F4, 
					UltraNavigationBarAction.OpenPreviousLocationsDropDownList, 
					UltraNavigationBarStates.PreviousLocationsDropDownVisible, 
					UltraNavigationBarStates.None, 
					SpecialKeys.All, 0 ),

				new UltraNavigationBarKeyActionMapping( Keys.Escape, 
					UltraNavigationBarAction.ExitEditModeCancel, 
					UltraNavigationBarStates.PreviousLocationsDropDownVisible, 
					UltraNavigationBarStates.InEditMode, 
					SpecialKeys.All, 0 ),

				new UltraNavigationBarKeyActionMapping( Keys.Enter, 
					UltraNavigationBarAction.ExitEditModeCommit, 
					UltraNavigationBarStates.None, 
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.EditorHasText, 
					SpecialKeys.All, 0
				 ),
			
				#endregion //Exit Edit Mode Keys

				#region Locations Keys
				new UltraNavigationBarKeyActionMapping( Keys.PageUp,
					UltraNavigationBarAction.PageUp, 
					UltraNavigationBarStates.InEditMode,
					UltraNavigationBarStates.LocationExpanded, 
					SpecialKeys.All, 0 ),
				new UltraNavigationBarKeyActionMapping( Keys.PageDown,
					UltraNavigationBarAction.PageDown, 
					UltraNavigationBarStates.InEditMode,
					UltraNavigationBarStates.LocationExpanded, 
					SpecialKeys.All, 0 ),
				new UltraNavigationBarKeyActionMapping( Keys.Home,
					UltraNavigationBarAction.ActivateFirstLocation, 
					UltraNavigationBarStates.InEditMode,
					UltraNavigationBarStates.LocationExpanded, 
					SpecialKeys.All, 0 ),
				new UltraNavigationBarKeyActionMapping( Keys.End,
					UltraNavigationBarAction.ActivateLastLocation, 
					UltraNavigationBarStates.InEditMode,
					UltraNavigationBarStates.LocationExpanded, 
					SpecialKeys.All, 0 ),

				#endregion //Locations Keys

			};


			// Down and Up do the same inside an expanded list, keyed on the first and last list
			// items. Enter, Escape, PageUp, PageDown, Home and End act on the expanded list only
			// outside edit mode. In edit mode, Escape closes a visible previous-locations list,
			// and otherwise cancels edit mode. Enter commits only when the editor has text. F4
			// opens that list when hidden and closes it when visible. Entries are added in table
			// order, with no duplicate check here.
			foreach ( UltraNavigationBarKeyActionMapping mapping in defaultMappings )
				this.Add( mapping );
		}
		
		/// <summary>
		/// Gets or sets the <see cref="UltraNavigationBarKeyActionMapping"/> at the specified index within the key action mappings collection.
		/// </summary>
		/// <param name="index">The zero-based index of the <see cref="UltraNavigationBarKeyActionMapping"/>.</param>
		/// <exception cref="ArgumentOutOfRangeException">index is not a valid value</exception>
		public UltraNavigationBarKeyActionMapping this[ int index ]
		{
			get
			{
				// Calls VerifyMappingsAreLoaded before any read, as the setter, GetEnumerator and
				// CopyTo also do.
				this.VerifyMappingsAreLoaded();
				// The "as" cast returns null if the stored item is not an
				// UltraNavigationBarKeyActionMapping.
				return this.GetItem( index ) as UltraNavigationBarKeyActionMapping;
			}

			set
			{
				this.VerifyMappingsAreLoaded();
				// Replaces the entry at index directly in the underlying List, without a type
				// check at this level.
				this.List[ index ] = value;
			}
		}

		/// <summary>
		/// Returns an enumerator that can iterate through the <see cref="UltraNavigationBarKeyActionMappings"/> of a 
		/// <see cref="UltraNavigationBarKeyActionMappings"/> collection.
		/// </summary>
		/// <returns>The enumerator for the collection.</returns>
		public UltraNavigationBarKeyActionMappingEnumerator GetEnumerator()
		{
			this.VerifyMappingsAreLoaded();
			// The enumerator wraps this collection after the mappings are verified as loaded.
			return new UltraNavigationBarKeyActionMappingEnumerator( this );
		}

		/// <summary>
		/// Copies the elements of the collection into an <see cref="UltraNavigationBarKeyActionMapping"/> array.
		/// </summary>
		/// <param name="array">The array to load with key action mappings.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		public void CopyTo( UltraNavigationBarKeyActionMapping[] array, int index )
		{
			this.VerifyMappingsAreLoaded();
			// The base copy runs only after VerifyMappingsAreLoaded, so the array receives the
			// loaded entries.
			base.CopyTo( array, index );
		}

		/// <summary>
		/// Creates an collection of <see cref="KeyActionMappingsBase.ActionStateMapping"/>s based on the current ActionType.
		/// </summary>
		/// <returns>A new collection of <see cref="KeyActionMappingsBase.ActionStateMapping"/>s.</returns>
		protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// Configure which states exclude which actions.

			ActionStateMapping[] mappings = new ActionStateMapping[]	{
				new ActionStateMapping( UltraNavigationBarAction.ActivateFirstLocation, 
					1L, 
					(long)UltraNavigationBarStates.None ),
				new ActionStateMapping( UltraNavigationBarAction.ActivateLastLocation, 
					1L, 
					(long)UltraNavigationBarStates.None ),
				new ActionStateMapping( UltraNavigationBarAction.ActivateNextLocation, 
					1L, 
					(long)UltraNavigationBarStates.None ),
				new ActionStateMapping( UltraNavigationBarAction.ActivatePreviousLocation, 
					1L, 
					(long)UltraNavigationBarStates.None ) };

			// Only ActivateFirstLocation, ActivateLastLocation, ActivateNextLocation and
			// ActivatePreviousLocation get entries here. Each gets 1L in the second argument and
			// UltraNavigationBarStates.None in the third, and other actions have no entry.
			return new ActionStateMappingsCollection( mappings );

		}
	
		/// <summary>
		/// An enumerator for the <see cref="UltraNavigationBarKeyActionMapping"/> collection.
		/// </summary>
		public class UltraNavigationBarKeyActionMappingEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="UltraNavigationBarKeyActionMappings.UltraNavigationBarKeyActionMappingEnumerator"/> class.
			/// </summary>
			/// <param name="mappings">The mappings.</param>
			public UltraNavigationBarKeyActionMappingEnumerator( UltraNavigationBarKeyActionMappings mappings ) : base( mappings )
			{
			}

			/// <summary>
			/// Gets the current.
			/// </summary>
			public UltraNavigationBarKeyActionMapping Current
			{
				get 
				{
					// The cast throws InvalidCastException if the base enumerator's current item
					// is not an UltraNavigationBarKeyActionMapping.
					return (UltraNavigationBarKeyActionMapping) ((IEnumerator)this).Current;
				}
			}
		}
	}
}
