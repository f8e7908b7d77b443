using System;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// A class used to map a KeyCode to a scrollbar action.
	/// </summary>
	/// <seealso cref="ScrollBarKeyActionMappings"/>
	public class ScrollBarKeyActionMapping : KeyActionMappingBase
	{
		/// <summary>
		/// Initializes a new <see cref="ScrollBarKeyActionMapping"/>.
		/// </summary>
		/// <param name="keyCode">The key code used to initiate the action.</param>
		/// <param name="actionCode">The action code associated with this mapping.</param>
		/// <param name="stateDisallowed">The ScrollBarState flags disallowed while performing this action.</param>
		/// <param name="stateRequired">The ScrollBarState flags required to perform this action.</param>
		/// <param name="specialKeysDisallowed">Specifies disallowed conditions for execution of this action.</param>
		/// <param name="specialKeysRequired">Specifies required conditions for execution of this action.</param>
		public ScrollBarKeyActionMapping(
			Keys keyCode,
			ScrollBarAction actionCode,
			ScrollBarState stateDisallowed,
			ScrollBarState stateRequired,
			SpecialKeys specialKeysDisallowed,
			SpecialKeys specialKeysRequired
			)
			: base(keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired)
		{		
		}

		/// <summary>
		/// The action code associated with this mapping.
		/// </summary>
		public ScrollBarAction ActionCode
		{
			get
			{
				return (ScrollBarAction)base.ActionCode;
			}
			set
			{
				base.ActionCode = value;
			}
		}

		/// <summary>
		///  Return/set the ScrollBarState flags that, if on, will disallow the actions in the list of ActionCodes. For example,
		///if ScrollBarState.ThumbDrag is in StateDisallowed, then the actions (if any) in the ActionCodes
		/// list should disallowed if ScrollBarState.ThumbDrag is true. If 0 (zero) for the property, no states are disallowed.
		/// </summary>
		public ScrollBarState StateDisallowed 
		{ 
			get
			{
				return (ScrollBarState)base.StateDisallowed;
			}
			set
			{
				base.StateDisallowed = (int)value;
			}
		}

		/// <summary>
		///  Return/set the ScrollBarState flags that, if on, must be on for this action to be performed.  For example,
		///if ScrollBarState.ThumbDrag  is in StateRequired, then the actions (if any) in the ActionCodes list should happen when ScrollBarState.ThumbDrag 
		/// is true (assuming that StateDisallowed is not true). If the value is 0 (zero), no sate is required for the action.
		/// </summary>
		public ScrollBarState StateRequired 
		{ 
			get
			{
				return (ScrollBarState)base.StateRequired;
			}
			set
			{
				base.StateRequired = (int)value;
			}
		}
	}

	/// <summary>
	/// A class used to map a key to a ScrollBar action.
	/// </summary>
	/// <seealso cref="ScrollBarKeyActionMapping"/>
	/// <seealso cref="ScrollBar.KeyActionMappings"/>
	public class ScrollBarKeyActionMappings : KeyActionMappingsBase
	{
		/// <summary>
		/// Initializes a new <see cref="ScrollBarKeyActionMappings"/>.
		/// </summary>   
		public ScrollBarKeyActionMappings()
			: base(Enum.GetValues(typeof(ScrollBarAction)).Length)
		{
		}


		/// <summary>
		/// Loads the default mappings.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			ScrollBarKeyActionMapping[] mappings =
				new ScrollBarKeyActionMapping[]
					{
						new ScrollBarKeyActionMapping(Keys.Left, ScrollBarAction.SmallDecrement, ScrollBarState.ThumbDrag, 0, SpecialKeys.Alt, 0),
						new ScrollBarKeyActionMapping(Keys.Right, ScrollBarAction.SmallIncrement, ScrollBarState.ThumbDrag, 0, SpecialKeys.Alt, 0),
						new ScrollBarKeyActionMapping(Keys.Up, ScrollBarAction.SmallDecrement, ScrollBarState.ThumbDrag, 0, SpecialKeys.Alt, 0),
						new ScrollBarKeyActionMapping(Keys.Down, ScrollBarAction.SmallIncrement, ScrollBarState.ThumbDrag, 0, SpecialKeys.Alt, 0),
						new ScrollBarKeyActionMapping(Keys.Prior, ScrollBarAction.LargeDecrement, ScrollBarState.ThumbDrag, 0, SpecialKeys.Alt, 0),
						new ScrollBarKeyActionMapping(Keys.Next, ScrollBarAction.LargeIncrement, ScrollBarState.ThumbDrag, 0, SpecialKeys.Alt, 0),
						new ScrollBarKeyActionMapping(Keys.Home, ScrollBarAction.First, ScrollBarState.ThumbDrag, 0, SpecialKeys.Alt, 0),
						new ScrollBarKeyActionMapping(Keys.End, ScrollBarAction.Last, ScrollBarState.ThumbDrag, 0, SpecialKeys.Alt, 0)
					};

			foreach (ScrollBarKeyActionMapping mapping in mappings)
				this.Add(mapping);
		}


		/// <summary>
		/// Gets/sets the specified mapping.
		/// </summary>
		public ScrollBarKeyActionMapping this[int index]
		{
			get 
			{
				this.VerifyMappingsAreLoaded();

				return (ScrollBarKeyActionMapping)this.GetItem(index);
			}

			set 
			{
				this.VerifyMappingsAreLoaded();

				List[index] = value;
			}
		}

		
		/// <summary>
		/// Copies existing <see cref="ScrollBarKeyActionMapping"/> from this collection and inserts them in a target Array at a specified starting index. 
		/// </summary>
		public void CopyTo(ScrollBarKeyActionMapping[] array, int arrayIndex)
		{
			base.CopyTo( array, arrayIndex ); 
		}


		/// <summary>
		/// Returns a strongly typed enumerator.
		/// </summary>
		/// <returns>A strongly typed enumerator over the mappings.</returns>
		public ScrollBarKeyActionMappingEnumerator GetEnumerator()
		{
			this.VerifyMappingsAreLoaded();

			return new ScrollBarKeyActionMappingEnumerator(this);
		}

		/// <summary>
		/// Callback to create a action state mapping collection
		/// </summary>
		/// <returns>A collection of <see cref="KeyActionMappingsBase.ActionStateMapping"/></returns>
		protected override ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			ActionStateMapping[] actionStateMappings = 
				new ActionStateMapping[] 
				{
					new ActionStateMapping( ScrollBarAction.SmallDecrement, 1L, 0L ),
					new ActionStateMapping( ScrollBarAction.SmallIncrement, 1L, 0L ),
					new ActionStateMapping( ScrollBarAction.LargeDecrement, 1L, 0L ),
					new ActionStateMapping( ScrollBarAction.LargeIncrement, 1L, 0L ),
					new ActionStateMapping( ScrollBarAction.First, 1L, 0L ),
					new ActionStateMapping( ScrollBarAction.Last, 1L, 0L ),
				};

			return new ActionStateMappingsCollection( actionStateMappings );
		}


		/// <summary>
		/// Custom enumerator.
		/// </summary>
		public class ScrollBarKeyActionMappingEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes a new <see cref="ScrollBarKeyActionMappingEnumerator"/>.
			/// </summary>
			/// <param name="mappings">The mappings collection to enumerate.</param>
			public ScrollBarKeyActionMappingEnumerator( ScrollBarKeyActionMappings mappings )
				: base( mappings )
			{
			}


			/// <summary>
			/// Gets the key action mapping in the collection at the current position
			/// for the enumerator.
			/// </summary>
			public ScrollBarKeyActionMapping Current
			{
				get
				{ 
					return (ScrollBarKeyActionMapping)((System.Collections.IEnumerator)this).Current;
				}
			}
		}
	}
}
