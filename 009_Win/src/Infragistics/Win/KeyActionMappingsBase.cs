#region Using directives

using System;
using System.Windows.Forms;

using Infragistics.Shared;
using System.Collections.Generic;


#endregion // Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// Base class for KeyActionMapping objects.
	/// </summary>
	/// <remarks>
	/// <p class="body">The EmbeddableTextBox and EmbeddableTextBoxUIElement classes both inherit from FormattedLinkLabel UIElement. In response to keyboard events, these classes use a collection of KeyActions mappings to determine the behavior of the control. The class of this collection conforms to the KeyActionMappingsBase interface.  The class is called KeyActions within FormattedLinkLabel.</p>
	/// <p class="body">Actions may be assigned to keystrokes using the KeyActionsMapping collection. Each mapping specifies the keystroke and state that invokes that mapping. </p>		  
	/// <p class="body">The following example explains how to create a KeyActions object with a single mapping:</p>
	/// <example>
	/// <code language="cs">
	/// KeyActionMappings kmp= new KeyActionMappings();
	/// kmp.Add(new KeyActionMapping(Keys.Left, LinkEditorActions.Left, LinkEditorState.None, LinkEditorState.None, SpecialKeys.None, SpecialKeys.None));
	/// this.formattedLinkLabelUIElement.EmbeddableEditor.KeyActionMappings=kmp;
	/// </code>
	/// </example>
	/// <p class="body">To perform an action, the keyboard must be in its default state. For example, in order to send input to a keyboard with Alt = true and Control = False, the number 8, and Action.Left, the programmer must make sure that the keyboard is in a state in which Alt and Control and ShiftKey are false and send input to the keyboard.</p>
	/// <p class="body">If the number 8 key-, Action.Left and a non applicable keyboard state are passed in, then nothing will be executed. This ensures that complicated mappings can be created.</p>
	/// <p class="body">The user may call IsKeyMapped to see if certain keystrokes are associated with any actions.</p>
	/// </remarks>
	/// <seealso cref="KeyActionMappingBase"/>
	public abstract class KeyActionMappingsBase : Infragistics.Shared.DisposableObjectCollectionBase
	{
		private ActionStateMappingsCollection actionStateMappingsCollection;
		private bool  mappingsAlreadyLoaded = false;

		private int initialCapacity;
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="initialCapacity">The initial capacity of the collection</param>
		protected KeyActionMappingsBase(int initialCapacity)
		{
			this.initialCapacity = initialCapacity;
		}

		/// <summary>
		/// Gets InitialCapacity
		/// </summary>
		protected override int InitialCapacity 
		{
			get { return this.initialCapacity;  }
		}

		/// <summary>
		/// Overridden. Returns false.
		/// </summary>
		public override bool IsReadOnly
		{			
			get { return false;	}
		}
		/// <summary>
		/// Overridden. Returns the number of KeyActionMappingBase objects in the collection.
		/// </summary>
		public override int Count
		{
			get 
			{                
				this.VerifyMappingsAreLoaded();
				return base.Count; 
			}
		
		}

		/// <summary>
		/// Creates the instance of the mapping collection for this KeyActionMapping
		/// </summary>
		protected abstract ActionStateMappingsCollection CreateActionStateMappingsCollection();

		/// <summary>
		/// Gets a reference to the mapping collection (creates one on demand if necessary)
		/// </summary>
		protected ActionStateMappingsCollection ActionStateMappings
		{
			get 
			{
				if (this.actionStateMappingsCollection == null)
					this.actionStateMappingsCollection = this.CreateActionStateMappingsCollection();

				return this.actionStateMappingsCollection;
			
			}
		
		}
		/// <summary>
		/// Indicates if an action is allowed to be triggered given the current state
		/// </summary>
		/// <param name="actionCode">Action code to test</param>
		/// <param name="currentState">Current state of the control</param>
		public bool IsActionAllowed(System.Enum actionCode, long currentState)
		{
			if (this.ActionStateMappings != null)
				return this.ActionStateMappings.IsActionAllowed(actionCode, currentState);

			return false;
		}

		/// <summary>
		/// Loads the default mappings if they have not been loaded yet and the collection is empty.
		/// </summary>
		protected void VerifyMappingsAreLoaded()
		{
			if (this.mappingsAlreadyLoaded)
				return;

			// load the mapping if we have not yet done that
			if (base.Count < 1)
			{
				this.mappingsAlreadyLoaded = true;
				this.LoadDefaultMappings();
			}
		}

		/// <summary>
		/// Loads the default mappings into the collection. This method is called if references to the collection are accessed, but no items are in the collection. 
		/// </summary>
		/// <remarks>
		/// <para class="body">This method is only called once unless the collection is reset.</para>
		/// <para class="body">Use this method to create any initial mappings needed. These mappings are hcosen based on the action state needed to check if a given mapping should be applied or not.</para>
		/// </remarks>
		public abstract void LoadDefaultMappings();

		/// <summary>
		/// Add a mapping to the collection
		/// </summary>
		/// <param name="mapping">The mapping to add</param>
		/// <returns>The index at which the mapping was added</returns>
		public int Add(KeyActionMappingBase mapping)
		{
			this.VerifyMappingsAreLoaded();
			return this.List.Add(mapping);
		}

		/// <summary>
		/// Inserts a mapping into the collection at the specified index
		/// </summary>
		/// <param name="index">The index at which to insert the mapping</param>
		/// <param name="mapping">The mapping to insert</param>
		public void Insert(int index, KeyActionMappingBase mapping)
		{
			this.VerifyMappingsAreLoaded();
			this.List.Insert(index, mapping);
		}

		/// <summary>
		/// Removes the specified mapping from the collection
		/// </summary>
		/// <param name="mapping">The mapping to remove</param>
		public void Remove(KeyActionMappingBase mapping)
		{
			this.List.Remove(mapping);
		}

		/// <summary>
		/// Removes the mapping at the specified index
		/// </summary>
		/// <param name="index">The index of the mapping to remove</param>
		public void Remove(int index)
		{
			this.VerifyMappingsAreLoaded();
			this.List.RemoveAt(index);
		}

		/// <summary>
		/// Removes a range of mappings from the collection
		/// </summary>
		/// <param name="index">The index of the first mapping to remove</param>
		/// <param name="count">The number of mappings to remove</param>
		public void RemoveRange(int index, int count)
		{
			this.VerifyMappingsAreLoaded();
			this.List.RemoveRange(index, count);
		}

		/// <summary>
		/// Clears the collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">In order to use default mappings after calling Clear, call the Reset method instead.</p>
		/// <p class="body">Clear is only useful when you want to specify all mappings used, thus not using mappings loaded from the LoadDefaultMappings.</p>
		/// </remarks>
		/// <seealso cref="Reset"/>
		public void Clear()
		{
			this.List.Clear();
			// assume that if we clear the list the user wants to manually
			// load the no mappings
			this.mappingsAlreadyLoaded = true;

		}

		/// <summary>
		/// Return the KeyActionMappingBase applied given the keycode, state and specialkeystate
		/// </summary>
		/// <param name="keyCode">The keycode of the action triggered</param>
		/// <param name="state">State of the control</param>
		/// <param name="specialKeyState">State of shift, alt and ctrl keys</param>
		/// <returns>An array of mappings that apply. Array has zero length if none apply, null if the collection is empty</returns>
		public KeyActionMappingBase[] GetActionMappings(System.Windows.Forms.Keys keyCode, long state, SpecialKeys specialKeyState)
		{
			this.VerifyMappingsAreLoaded();

			if (this	.Count < 1)	
				return null;			
			
			List<KeyActionMappingBase> mappings = new List<KeyActionMappingBase>(3);
			foreach (KeyActionMappingBase mapping in this)
			{
				if (mapping.DoesMappingApply(keyCode, state, specialKeyState))
				{
					mappings.Add(mapping);
					if (mapping.ByPassTrailingActions)
						break;
				}					
			}

			return mappings.ToArray();
		}

		/// <summary>
		/// Indicates if any mapping applies to the specified key data and state
		/// </summary>
		/// <param name="keyData">The key, including the modifier keys</param>
		/// <param name="state">State of the control</param>
		public bool IsKeyMapped(System.Windows.Forms.Keys keyData, long state)
		{
			this.VerifyMappingsAreLoaded();

			if (this.Count < 1)
				return false;

			SpecialKeys specialKeys = 0;
			if ((keyData & System.Windows.Forms.Keys.Control) != 0)
			{
				keyData = keyData & ~System.Windows.Forms.Keys.Control;
				specialKeys = specialKeys | SpecialKeys.Ctrl;
			}

			if ((keyData & System.Windows.Forms.Keys.Shift) != 0)
			{
				keyData = keyData & ~System.Windows.Forms.Keys.Shift;
				specialKeys = specialKeys | SpecialKeys.Shift;
			}

			if ((keyData & System.Windows.Forms.Keys.Alt) != 0)
			{
				keyData = keyData & ~System.Windows.Forms.Keys.Alt;
				specialKeys = specialKeys | SpecialKeys.Alt;
			}

			foreach (KeyActionMappingBase mapping in this)
			{
				if (mapping.DoesMappingApply(keyData, state, specialKeys))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns a combination of SpecialKeys based on the current states of the alt, ctrl, and shift keys
		/// </summary>
		public static SpecialKeys GetCurrentSpecialKeyState()
		{
			System.Windows.Forms.Keys controlKeys = System.Windows.Forms.Control.ModifierKeys;
			SpecialKeys specialKeys = 0;
			if ((controlKeys & System.Windows.Forms.Keys.Shift) != 0)						
				specialKeys = specialKeys | SpecialKeys.Shift;

			if ((controlKeys & System.Windows.Forms.Keys.Control) != 0)						
				specialKeys = specialKeys | SpecialKeys.Ctrl;
			
			if ((controlKeys & System.Windows.Forms.Keys.Alt) != 0)						
				specialKeys = specialKeys | SpecialKeys.Alt;
			
			return specialKeys;
		}

		/// <summary>
		/// Fills a collection of actions and their requirements
		/// </summary>
		protected class ActionStateMappingsCollection : Infragistics.Shared.DisposableObjectCollectionBase
		{
			int initialCapacity;
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="actionStateMappings">A collection of mappings</param>
			public ActionStateMappingsCollection(ActionStateMapping[] actionStateMappings)
			{
				this.initialCapacity = actionStateMappings.Length;
				this.List.AddRange(actionStateMappings);
			}

			/// <summary>
			/// Indicates if an action is allowed to be triggered given the current state
			/// </summary>
			/// <param name="actionCode">Action code to test</param>
			/// <param name="currentState">Current state of the control</param>
			public bool IsActionAllowed(System.Enum actionCode, long currentState)
			{
				int count = this.Count;
				
				for (int i = 0; i < count; i++)
				{
					ActionStateMapping action = (ActionStateMapping)this.List[i];

					if (	action.ActionCode.CompareTo(actionCode) == 0 &&
						(currentState & action.StateRequired) == action.StateRequired &&
						(currentState & action.StateDisallowed) == 0 )
					{
						return true;
					}
				}
				return false;
			}

			/// <summary>
			/// Overriden. Returns the number of mappings the collection was created with.
			/// </summary>
			protected override int InitialCapacity 
			{
				get { return this.initialCapacity;  }
			}

			/// <summary>
			/// Overriden. Returns true.
			/// </summary>
			public override bool IsReadOnly
			{			
				get { return true;	}
			}
				
		}

		/// <summary>
		/// Utility Class: A pairing of actions and states
		/// </summary>
		protected class ActionStateMapping
		{
			System.Enum actionCode;
			long stateDisallowed;
			long stateRequired;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="actionCode">Specific action</param>
			/// <param name="stateDisallowed">The actionCode is not allowed if any of these states exists</param>
			/// <param name="stateRequired">The actionCode is not allowed is all of these states don't exist</param>
			public ActionStateMapping(
				System.Enum actionCode, 
				long stateDisallowed, long stateRequired)
			{
				this.actionCode = actionCode;
				this.stateDisallowed = stateDisallowed;
				this.stateRequired = stateRequired;
			}

			/// <summary>
			/// Gets the action code.
			/// </summary>
			public System.Enum ActionCode 
			{
				get 
				{
					return this.actionCode;
				}
			}

			/// <summary>
			/// Gets the states in which the action is not allowed.
			/// </summary>
			public long StateDisallowed
			{
				get 
				{
					return this.stateDisallowed;
				}
			}

			/// <summary>
			/// Gets the states required for the action to be allowed.
			/// </summary>
			public long StateRequired
			{
				get 
				{
					return this.stateRequired;
				}
			}			
		}

		/// <summary>
		/// Clears the collection and resets the default value flag.
		/// </summary>
		/// <remarks>
		/// <para class="body">Call the Reset method to clear the collection of mappings and use the default mappings. Unlike the Clear method, Reset causes the default mappings to be loaded again the next time the collection is accessed.</para>
		/// </remarks>
		/// <seealso cref="Clear"/>
		public void Reset()
		{
			this.Clear();

			this.mappingsAlreadyLoaded = false;
		}
	}
}
