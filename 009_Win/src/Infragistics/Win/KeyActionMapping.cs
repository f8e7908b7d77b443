#region Using directives

using System;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// Abstract base class for KeyActionMappings.
	/// </summary>
	/// <remarks>
	/// <p class="body">Derive from this class to create a custom KeyActionMapping.</p>
	/// <p class="body">An instance of a derived KeyActionsMappingBase class could be added to an instance of a derived KeyActionMappingsBase collection.</p>
	/// <p class="body">A collection of KeyActionMappings corresponds to a set of KeyAction mappings. Each mapping specifies the keystroke and state that invokes that mapping.</p>		  
	/// <p class="body">For more information, see <see cref="KeyActionMappingsBase"/>.</p>
	/// </remarks>
	/// <seealso cref="KeyActionMappingsBase"/>
	public abstract class KeyActionMappingBase : Infragistics.Shared.DisposableObject
	{
		private System.Windows.Forms.Keys	keyCode;
		private System.Enum		 actionCode;
		private long       stateDisallowed;
		private long       stateRequired;
		private SpecialKeys	specialKeysDisallowed, specialKeysRequired;
        private bool byPassTrailingActions;

        #region ByPassTrailingActions  

        /// <summary>
        /// Gets/sets whether to stop processing subsequent mappings after this mapping has been processed.
        /// </summary>
        /// <remarks>
        /// <p class="body">If set to true, no other mappings that the KeyActionsMappingsBase derived class might hold will be checked if this mapping is processed. If set to false (the default) the KeyActionsMappingBase derived class will continue to process mappings beyond this one.</p>
        /// </remarks>
        public bool ByPassTrailingActions
        {
            get { return byPassTrailingActions; }
            set { byPassTrailingActions = value; }
        }
        #endregion //ByPassTrailingActions 


		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="keyCode">The Key code that triggers this mapping</param>
		/// <param name="actionCode">Action code the keycode is mapped to</param>
		/// <param name="stateDisallowed">This mapping is only triggered if none of these states are set.</param>
		/// <param name="stateRequired">This mapping is only triggered if each of these states are set.</param>
		/// <param name="specialKeysDisallowed">This mapping is only triggered if none of these states are set.</param>
		/// <param name="specialKeysRequired">This mapping is only triggered if each of these states are set.</param>
        /// <param name="byPassTrailingActions">Sets the ByPassTrailingActions property of this mapping</param>
		protected KeyActionMappingBase(
			System.Windows.Forms.Keys keyCode,
			System.Enum actionCode,
			long		stateDisallowed,
			long		stateRequired,
			SpecialKeys specialKeysDisallowed,
			SpecialKeys specialKeysRequired,
            bool byPassTrailingActions
			)
		{
			this.Initialize(keyCode, actionCode,
				stateDisallowed, stateRequired,
				specialKeysDisallowed, specialKeysRequired, byPassTrailingActions);
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="keyCode">The Key code that triggers this mapping</param>
        /// <param name="actionCode">Action code the keycode is mapped to</param>
        /// <param name="stateDisallowed">This mapping is only triggered if none of these states are set.</param>
        /// <param name="stateRequired">This mapping is only triggered if each of these states are set.</param>
        /// <param name="specialKeysDisallowed">This mapping is only triggered if none of these states are set.</param>
        /// <param name="specialKeysRequired">This mapping is only triggered if each of these states are set.</param>        
        protected KeyActionMappingBase(
            System.Windows.Forms.Keys keyCode,
            System.Enum actionCode,
            long stateDisallowed,
            long stateRequired,
            SpecialKeys specialKeysDisallowed,
            SpecialKeys specialKeysRequired
            )
        {
            this.Initialize(keyCode, actionCode,
                stateDisallowed, stateRequired,
                specialKeysDisallowed, specialKeysRequired, false);
        }

		private void Initialize(
			System.Windows.Forms.Keys keyCode,
			System.Enum actionCode,
			long stateDisallowed,
			long stateRequired,
			SpecialKeys specialKeysDisallowed,
			SpecialKeys specialKeysRequired,
            bool byPassTrailingActions
			)
		{
			this.keyCode = keyCode;
			this.actionCode = actionCode;

			this.stateDisallowed = stateDisallowed;
			this.stateRequired = stateRequired;
			this.specialKeysDisallowed = specialKeysDisallowed;
			this.specialKeysRequired = specialKeysRequired;
            this.byPassTrailingActions = byPassTrailingActions;
		}	

		/// <summary>
		/// Overridden. Performs custom mapping-cleanup.
		/// </summary>
		protected override void OnDispose()
		{
		}


		/// <summary>
		/// Gets or sets code that specifies key that triggers an action when this mapping is applied.
		/// </summary>
		public virtual Keys KeyCode 
		{
			get { return this.keyCode; }
			set { this.keyCode = value; }
		}

		/// <summary>
		/// Gets or sets the "Action" triggered by this mapping.
		/// </summary>
		public System.Enum ActionCode 
		{
			get { return this.actionCode; }
			set { this.actionCode = value; }
		}

		/// <summary>
		/// Gets or sets the State that must not be set in order for the action to be performed.
		/// </summary>
		/// <value>
		/// <p class="body">If this state is set when an action attempts to be performed, then the action will not be performed.</p>
		/// </value>
		public long StateDisallowed
		{
			get { return this.stateDisallowed;  }
			set { this.stateDisallowed = value; }
		}

		/// <summary>
		/// Gets or sets the State that must be set in order for the action to be performed.
		/// </summary>
		/// <value>
		/// <p class="body">If this state is not set when an action attempts to be performed, then the action will not be performed.</p>
		/// </value>
		public long StateRequired
		{
			get { return this.stateRequired; }
			set { this.stateRequired = value; }
		}

		/// <summary>
		/// Gets or sets the SpecialKeys that must not be set in order for the action to be performed.
		/// </summary>
		/// <value>
		/// <p class="body">If this set of SpecialKeys is set when an action attempts to be performed, then the action will not be performed.</p>
		/// <p class="body">SpecialKeys consist of alt, ctrl and shift keys.</p>
		/// </value>
		public SpecialKeys SpecialKeysDisallowed 
		{
			get { return this.specialKeysDisallowed; }
			set
			{
				if (value < SpecialKeys.None || value > SpecialKeys.All)
					throw new ArgumentException();

				this.specialKeysDisallowed = value; 
			} 
		}

		/// <summary>
		/// Gets or sets the SpecialKeys that must be set in order for the action to be performed.
		/// </summary>
		/// <value>
		/// <p class="body">If this set of SpecialKeys is not set when an action attempts to be performed, then the action will not be performed.</p>
		/// <p class="body">SpecialKeys consist of alt, ctrl and shift keys.</p>
		/// </value>
		public SpecialKeys SpecialKeysRequired 
		{
			get { return this.specialKeysRequired; } 
			set 
			{
				if (value < SpecialKeys.None || value > SpecialKeys.All)
					throw new ArgumentException();

				this.specialKeysRequired = value; 
			}
		}
	
		/// <summary>
		/// Returns a boolean indicating if the mapping is applied based on the keycode, state and specialkey state passed in
		/// </summary>
		/// <param name="keyCode">An enum indicating the key that was pressed</param>
		/// <param name="state">Current state of control</param>
		/// <param name="specialKeys">An indicator of whether the shift/alt keys of the control are pressed</param>
		public bool DoesMappingApply(System.Windows.Forms.Keys keyCode, long state, SpecialKeys specialKeys)
		{
			if (keyCode != this.keyCode)	
				return false;
			
			if ((state & this.stateRequired) != this.stateRequired)	
				return false;
			
			if (0 != (state & this.stateDisallowed))	
				return false;

			if ((specialKeys & this.specialKeysRequired) != this.specialKeysRequired)	
				return false;
			
			if (0 != (specialKeys & this.specialKeysDisallowed))	
				return false;

			return true;
		}
	}
}
