using System;
using System.Windows.Forms;







namespace Infragistics.Win.UltraWinEditors
{
    #region TrackBarKeyActionMapping

    /// <summary>
    /// Class that holds a mapping of a key and modifier keys to a TrackBar action.
    /// </summary>
    public class TrackBarKeyActionMapping : KeyActionMappingBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TrackBarKeyActionMapping"/> class bound to the specified key, action, state and modifier keys.
        /// </summary>
        /// <param name="keyCode">Code that represents a mapped key on a keyboard.</param>
        /// <param name="actionCode">Code that represents a mapped action.</param>
        /// <param name="stateDisallowed">Flags which denote states that must not be applied to the TrackBarEditor for this action to be applied.</param>
        /// <param name="stateRequired">Flags which denote states that must be applied to the TrackBarEditor for this action to be applied.</param>
        /// <param name="specialKeysDisallowed">Code that represents unused input modifier flags.</param>
        /// <param name="specialKeysRequired">Code that represents used input modifier flags.</param>
        public TrackBarKeyActionMapping(Keys keyCode, TrackBarAction actionCode, TrackBarState stateDisallowed, TrackBarState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
            : base(keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired)
        {
        }

        #endregion //Constructors

        #region Base Class Overrides

        #region ActionCode

        /// <summary>
        /// Returns or sets an integer value identifying the action. The actual value of this property must be an integer value cast from an enum that can be used to uniquely identify a look up action.
        /// </summary>
        public new TrackBarAction ActionCode
        {
            get
            {
                return (TrackBarAction)base.ActionCode;
            }
            set
            {
                base.ActionCode = value;
            }
        }

        #endregion //ActionCode

        #endregion //Base Class Overrides

        #region Properties

        #region StateDisallowed

        /// <summary>
        /// Gets or sets a value that specifies the states that must not be applied to the TrackBarEditor for this action to be applied.
        /// <seealso cref="TrackBarState"/>
        /// </summary>
        public new TrackBarState StateDisallowed
        {
            get
            {
                return (TrackBarState)base.StateDisallowed;
            }
            set
            {
                base.StateDisallowed = (int)value;
            }
        }

        #endregion // StateDisallowed

        #region StateRequired

        /// <summary>
        /// Gets or sets a value that specifies the states that must be applied to the TrackBarEditor for this action to be applied.
        /// <seealso cref="TrackBarState"/>
        /// </summary>
        public new TrackBarState StateRequired
        {
            get
            {
                return (TrackBarState)base.StateRequired;
            }
            set
            {
                base.StateRequired = (int)value;
            }
        }

        #endregion // StateRequired

        #endregion //Properties
    }

    #endregion //TrackBarKeyActionMapping

    #region TrackBarKeyActionMappings

    // Key action mappings for the trackbar so the user can change them.
    // 
    /// <summary>
    /// A mapping of keys to TrackBar actions.
    /// </summary>
    public class TrackBarKeyActionMappings : KeyActionMappingsBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TrackBarKeyActionMappings"/> class.
        /// </summary>
        public TrackBarKeyActionMappings()
            : base(Enum.GetValues(typeof(TrackBarAction)).Length)
        {
        }
        #endregion //Constructor

        #region Base Class Overrides

        #region CreateActionStateMappingsCollection

        // For every action we store the disallowed and required states. Once this object
        // is notified of a key press, we look at this object to determine the action that
        // needs to be taken.
        //
        /// <summary>
        /// Initializes a new instance of ActionStateMappingCollection which stores the mappings of actions our their associated state masks.
        /// </summary>
        /// <returns>An instance of ActionStateMappingCollection object.</returns>
        protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
        {
            ActionStateMapping[] mappingMasks = new ActionStateMapping[] {
				// For every action of interest, specify disallowed and required states. The increment
                // and decrement actions have a disallowed state of 8 and no required state.
                // 
				new ActionStateMapping( (Enum)TrackBarAction.SmallDecrement, 8L, 0L ),
                new ActionStateMapping( (Enum)TrackBarAction.SmallIncrement, 8L, 0L ),
				new ActionStateMapping( (Enum)TrackBarAction.LargeDecrement, 8L, 0L ),
				new ActionStateMapping( (Enum)TrackBarAction.LargeIncrement, 8L, 0L ),
				new ActionStateMapping( (Enum)TrackBarAction.First, 0, 0 ),
				new ActionStateMapping( (Enum)TrackBarAction.Last, 0, 0 ),
			};

            return new ActionStateMappingsCollection(mappingMasks);
        }

        #endregion //CreateActionStateMappingsCollection

        #region LoadDefaultMappings

        /// <summary>
        /// Loads default mappings into the collection.
        /// </summary>
        public override void LoadDefaultMappings()
        {
			TrackBarKeyActionMapping[] defaultMappings = 
				new TrackBarKeyActionMapping[] {
				// right & left are keyed off of orientation.
				//
				new TrackBarKeyActionMapping( Keys.Left, TrackBarAction.Last, 0, ( TrackBarState.Horizontal | TrackBarState.NullValue ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Up,   TrackBarAction.Last, 0, ( TrackBarState.Horizontal | TrackBarState.NullValue ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Right, TrackBarAction.First, 0, ( TrackBarState.Horizontal | TrackBarState.NullValue ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Down,  TrackBarAction.First, 0, ( TrackBarState.Horizontal | TrackBarState.NullValue ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Next,  TrackBarAction.First, 0, ( TrackBarState.Horizontal | TrackBarState.NullValue ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Prior, TrackBarAction.Last, 0, ( TrackBarState.Horizontal | TrackBarState.NullValue ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Home, TrackBarAction.First, 0, ( TrackBarState.Horizontal | TrackBarState.NullValue ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.End, TrackBarAction.Last, 0, ( TrackBarState.Horizontal | TrackBarState.NullValue ), SpecialKeys.Alt, 0 ),

				new TrackBarKeyActionMapping( Keys.Left, TrackBarAction.First, 0, ( TrackBarState.Vertical | TrackBarState.NullValue ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Up,   TrackBarAction.First, 0, ( TrackBarState.Vertical | TrackBarState.NullValue ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Right, TrackBarAction.Last, 0, ( TrackBarState.Vertical | TrackBarState.NullValue ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Down,  TrackBarAction.Last, 0, ( TrackBarState.Vertical | TrackBarState.NullValue ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Next,  TrackBarAction.Last, 0, ( TrackBarState.Vertical | TrackBarState.NullValue ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Prior, TrackBarAction.First, 0, ( TrackBarState.Vertical | TrackBarState.NullValue ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Home, TrackBarAction.Last, 0, ( TrackBarState.Vertical | TrackBarState.NullValue ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.End, TrackBarAction.First, 0, ( TrackBarState.Vertical | TrackBarState.NullValue ), SpecialKeys.Alt, 0 ),

				new TrackBarKeyActionMapping( Keys.Left, TrackBarAction.SmallDecrement, TrackBarState.NullValue, ( TrackBarState.Horizontal ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Up,   TrackBarAction.SmallDecrement, TrackBarState.NullValue, ( TrackBarState.Horizontal ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Right, TrackBarAction.SmallIncrement, TrackBarState.NullValue, ( TrackBarState.Horizontal ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Down,  TrackBarAction.SmallIncrement, TrackBarState.NullValue, ( TrackBarState.Horizontal ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Next,  TrackBarAction.LargeIncrement, TrackBarState.NullValue, ( TrackBarState.Horizontal ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Prior, TrackBarAction.LargeDecrement, TrackBarState.NullValue, ( TrackBarState.Horizontal ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Home, TrackBarAction.First, TrackBarState.NullValue, ( TrackBarState.Horizontal ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.End, TrackBarAction.Last, TrackBarState.NullValue, ( TrackBarState.Horizontal ), SpecialKeys.Alt, 0 ),

				new TrackBarKeyActionMapping( Keys.Left, TrackBarAction.SmallIncrement, TrackBarState.NullValue, ( TrackBarState.Vertical ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Up,   TrackBarAction.SmallIncrement, TrackBarState.NullValue, ( TrackBarState.Vertical ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Right, TrackBarAction.SmallDecrement, TrackBarState.NullValue, ( TrackBarState.Vertical ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Down,  TrackBarAction.SmallDecrement, TrackBarState.NullValue, ( TrackBarState.Vertical ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Next,  TrackBarAction.LargeDecrement, TrackBarState.NullValue, ( TrackBarState.Vertical ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Prior, TrackBarAction.LargeIncrement, TrackBarState.NullValue, ( TrackBarState.Vertical ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.Home, TrackBarAction.Last, TrackBarState.NullValue, ( TrackBarState.Vertical ), SpecialKeys.Alt, 0 ),
				new TrackBarKeyActionMapping( Keys.End, TrackBarAction.First, TrackBarState.NullValue, ( TrackBarState.Vertical ), SpecialKeys.Alt, 0 ),
			};

            for (int i = 0; i < defaultMappings.Length; i++)
                this.Add(defaultMappings[i]);
        }

        #endregion //LoadDefaultMappings

        #endregion //Base Class Overrides

		#region CopyTo
		
		/// <summary>
		/// Copies the elements of the collection to an array, starting at a particular index. 
		/// </summary>
		/// <param name="array">The one-dimensional Array that is the destination of the objects copied from Collection. The Array must have zero-based indexing.</param>
		/// <param name="arrayIndex">The index in array at which copying  begins. </param>
		public void CopyTo( TrackBarKeyActionMapping[]	array, int arrayIndex )
		{
			base.CopyTo( (Array)array, arrayIndex );
		}

		#endregion // CopyTo

		#region this[int index]

        /// <summary>
        /// Returns or sets the TrackBar Key Action Mapping element at the specified index.
        /// </summary>
        public new TrackBarKeyActionMapping this[int index]
        {
            get
            {
                this.VerifyMappingsAreLoaded();

                return (TrackBarKeyActionMapping)this.GetItem(index);
            }
			set
			{
                this.VerifyMappingsAreLoaded();

				this.List[index] = value;
			}
        }

		#endregion // this[int index]
    }

    #endregion //TrackBarKeyActionMappings
}
