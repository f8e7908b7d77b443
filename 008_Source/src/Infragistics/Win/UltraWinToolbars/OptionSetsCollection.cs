using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Collection of <see cref="OptionSet"/> instances.
	/// </summary>
	/// <remarks>
	///	<p class="body">The <b>OptionSetsCollection</b> contains all of the <see cref="OptionSet">OptionSet</see> objects that have been added to an <see cref="UltraToolbarsManager"></see>. This collection is exposed through the <see cref="UltraToolbarsManager.OptionSets"></see> property. To add a new item to the collection, use the <see cref="OptionSetsCollection.Add(bool, string)">Add</see> method.</p>
	///	<seealso cref="OptionSet"/>
	///	<seealso cref="UltraToolbarsManager"/>
	///	<seealso cref="UltraToolbarsManager.OptionSets"/>
	/// </remarks>
    [Serializable]
	public class OptionSetsCollection : KeyedSubObjectsCollectionBase, ISerializable 
	{
        #region Private Vars
 
		private UltraToolbarsManager toolbarsManager;
		private List<OptionSet> deserializedOptionSets;
		private int initialCapacity = 5;

        #endregion //Private Vars 
        
		#region Constructor

		internal OptionSetsCollection(UltraToolbarsManager toolbarsManager)
        {
			this.toolbarsManager = toolbarsManager;
		}

        /// <summary>
        /// Constructs an instance from serialized data.
        /// </summary>
        /// <param name="info">An object that contains all data required to construct an instance.</param>
        /// <param name="context">A description of the origin of the data in the info parameter.</param>
        protected OptionSetsCollection(SerializationInfo info, StreamingContext context)
        {
            // Loop through the items in the SerializationInfo to deserialize
            //
            foreach (SerializationEntry entry in info)
            {
                if (entry.Value is OptionSet)
                {
                    OptionSet os = (OptionSet)Utils.DeserializeProperty(entry, typeof(OptionSet), null);
                    if (os != null)
                        this.DeserializedOptionSets.Add(os);
                    continue;
                }

                switch (entry.Name)
                {
                    case "Count":
                        this.initialCapacity = Math.Max(this.initialCapacity, (int)Utils.DeserializeProperty(entry, typeof(int), this.initialCapacity));
                        break;
                    case "Tag":
                        this.DeserializeTag(entry);
                        break;
                }
            }
        }

		#endregion //Constructor	

		#region ISerializable Members


		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Use the Utils.SerializePrpoperty to serialize into the
            // given SerializationInfo
            //
            Utils.SerializeProperty(info, "Count", this.Count);

            for (int i = 0; i < this.Count; i++)
                Utils.SerializeProperty(info, i.ToString(), this[i]);

			this.SerializeTag(info);
        }

		#endregion ISerializable Members	
	
		#region Public Properties


		/// <summary>
		/// Gets or sets the option sets
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override object[] All
		{
			set { throw new NotSupportedException();}
		}

		#region AllowDuplicateKeys
		/// <summary>
		/// Gets a value indicating if the collection will allow duplicate keys.
		/// </summary>
		public override bool AllowDuplicateKeys
		{
			get { return false; }
		}
		#endregion //AllowDuplicateKeys

		#region AllowEmptyKeys
		/// <summary>
		/// Gets a value indicating if the collection will allow keys that are null or emtpy strings.
		/// </summary>
		public override bool AllowEmptyKeys
		{
			get
			{
                // Since the key is not settable from the OptionSet object itself, 
                // we don't need to allow any empty keys, since it will always need 
                // to have a non-null or non-empty key
                //
				return false;
			}
		}
		#endregion //AllowEmptyKeys

		/// <summary>
		/// Returns the <see cref="OptionSet"/> instance at the specified index.
		/// </summary>
		public OptionSet this[int index]
		{
			get
			{
				return (OptionSet)this.GetItem(index);
			}
		}

		/// <summary>
		/// Returns the <see cref="OptionSet"/> instance with the specified key.
		/// </summary>
		public OptionSet this[string key]
		{
			get
			{
				return (OptionSet)this.GetItem(key);
			}
		}

		#region InitialCapacity
		/// <summary>
		/// Gets the initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}
		#endregion //InitialCapacity

		#region IsReadOnly
		/// <summary>
		/// Gets a value indicating if the collection is read only.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}
		#endregion //IsReadOnly

        /// <summary>
        /// Gets the <see cref="UltraToolbarsManager"/> control that is associated with this manager.
        /// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
		}
        
		private List<OptionSet> DeserializedOptionSets
		{
			get
			{
				if (this.deserializedOptionSets == null)
					this.deserializedOptionSets = new List<OptionSet>();

				return this.deserializedOptionSets;
			}
		}


        #endregion //Public Properties
 
		#region Public Methods 
 
		/// <summary>
		/// Adds an <see cref="OptionSet"/> to the collection.
		/// </summary>
		/// <param name="obj">The object to add to the collection.</param>
		/// <returns>The index of the new item.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int Add(object obj)
		{
			if (obj == null)
                throw new ArgumentException(SR.GetString("LE_V2_Exception_33"));

            OptionSet optionSet = obj as OptionSet;

            if (optionSet == null)
                throw new ArgumentException(
                	SR.GetString("LER_Exception_6", 
                	             obj.GetType().Name));

			return this.InternalAdd( optionSet );
		}

        /// <summary>
        /// Adds an <see cref="OptionSet"/> to the collection.
        /// </summary>
        /// <param name="allowAllUp">Indicates whether all but one radio button can be unchecked.</param>
        /// <param name="key">The new option set's key. It can't be null or empty string.</param>
		/// <remarks>
		/// <p class="body">An option set is a container for state buttons. Only one state button within an option set can be is checked at a time. The AllowAllUp property for a regular option set determines whether or not all but one state button is allowed to be checked/unchecked.</p>
		/// <p class="note"><b>Note: </b> a state button's style must be OptionSet for it be included in a regular option set.</p>
		/// </remarks>
		/// <returns></returns>
		public int Add( bool allowAllUp, string key)
		{
			OptionSet optionSet = new OptionSet(allowAllUp, key);

			return this.InternalAdd( optionSet );
		}

		/// <summary>
		/// Removes all of the items from the collection.
		/// </summary>
		public void Clear()
		{
			foreach( OptionSet os in this)
				this.InternalRemove(os, false );

			this.NotifyPropChange( PropertyIds.OptionSets );
		}

		/// <summary>
		/// Returns an enumerator that can iterate thru the <see cref="OptionSet"/>s.
		/// </summary>
		/// <returns>An enumerator that can iterate thru the option sets.</returns>
		
		public OptionSetEnumerator GetEnumerator()
		{
			return new OptionSetEnumerator( this );
		}

		/// <summary>
		/// Removes the specified option set
		/// </summary>
		/// <param name="optionSet">The option set to remove.</param>
		public void Remove( OptionSet optionSet )
		{
			if ( optionSet == null )
				throw new ArgumentException(  SR.GetString("LE_V2_Exception_34" ) );
				
			this.InternalRemove( optionSet, true );
		}

		/// <summary>
		/// Removes the <see cref="OptionSet"/> at the specified index from the collection.
		/// </summary>
		/// <param name="index">The index of the item to remove.</param>
		
		public void RemoveAt(int index)
		{
			if ( index >= this.Count || index < 0 )
                throw new ArgumentException(SR.GetString("LE_V2_Exception_8"));

			OptionSet optionSet = this[ index ]; 
				
			if ( optionSet != null )
				this.InternalRemove( optionSet, true );
		}

		#endregion //Public Methods
				
		#region Internal Methods

		#region Initialize

		internal void Initialize( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;

			foreach ( OptionSet optionSet in this.DeserializedOptionSets )
			{
				if ( optionSet.Key != null && optionSet.Key.Length >= 1 )
				{
					base.InternalAdd(optionSet);
					optionSet.Initialize( this );
					optionSet.SubObjectPropChanged +=
						new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
			}

			this.deserializedOptionSets = null;
		}

		#endregion //Initialize

		#region InternalAdd
		/// <summary>
		/// Used internally to add items to the collection.
		/// </summary>
		/// <param name="optionSet">The option set to add.</param>
		/// <returns>The index of the new instance.</returns>
		internal int InternalAdd(OptionSet optionSet)
		{
			optionSet.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			int retVal = base.InternalAdd(optionSet);

			this.NotifyPropChange(PropertyIds.OptionSets);
			return retVal;
		}
		#endregion //InternalAdd	

		#region InternalRemove

		internal void InternalRemove( OptionSet optionSet, bool notifyListeners )
		{
			if ( optionSet == null )
				return;

			base.InternalRemove( optionSet );

			// Reset the optionset key when the optionset is removed
			foreach( ToolBase lTool in optionSet.Tools )
			{
				StateButtonTool botTool = lTool as StateButtonTool;

				if ( botTool != null )
					botTool.OptionSetKey = string.Empty;
			}
			optionSet.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( notifyListeners )
				this.NotifyPropChange( PropertyIds.OptionSets );
		}
		#endregion //InternalRemove	
	
		#endregion //Internal Methods	
		
		#region Overrides

		#region OnDispose
		/// <summary>
		/// Called after the collection has been cleared, but before the objects are actually disposed. This is used to do other cleanup.
		/// </summary>
		/// <remarks>
		///	<p class="body">The base implementation will unhook the collection from listening to SubObjectPropChanged events, then call Dispose on all the items in the collection. You can override this method and do other cleanup of your own.</p>
		/// </remarks>
		protected override void OnDispose()
		{
			foreach(OptionSet os in this)
			{
				os.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				os.Dispose();
			}

			base.InternalClear();
		}
		#endregion //OnDispose	
    
		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a property on an object in the collection has changed. Use this method to do any custom action necessary.
		/// </summary>
		/// <remarks>
		///	<p class="body">This method will be called whenever any property on any object in the collection is changed. This method provides a single point to handle any properties within the collection. Use the <b>PropChangeInfo</b> to determine what property has changed, and the object changing all together.</p>
		/// </remarks>
		/// <param name="propChange">Structure containing information on changes to the collection and it's objects. The <b>Trigger</b> property is essentially a chain of PropChangeInfo objects that identify the chain of events leading to this method being called.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// SubObject changed
			this.NotifyPropChange( PropertyIds.OptionSets, propChange );
		}
		#endregion //OnSubObjectPropChanged	
    
		#region ToString
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

            sb.Append(SR.GetString("OptionSetsToStringLiteral"));
			sb.Append( this.Count );

			return sb.ToString();
		}
		#endregion //ToString	
    
		#endregion //Overrides
    
		#region OptionSetEnumerator

		/// <summary>
		/// Returns an enumerator that can iterate thru an <see cref="OptionSetsCollection"/>.
		/// </summary>
		public class OptionSetEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes a new <b>OptionSetEnumerator</b> from a <see cref="OptionSetsCollection"/>.
			/// </summary>
			/// <param name="optionSets">The option sets.</param>
			/// <remarks>
			///	<p class="body">The collection initializes an enumerator based on itself. Since the <b>OptionSetsCollection</b> is a strongly typed object, the returned enumerator, of type <b>OptionSetEnumerator</b>, is also strongly typed.</p>
			/// </remarks>
			public OptionSetEnumerator(OptionSetsCollection optionSets)
                : base((DisposableObjectCollectionBase)optionSets)
			{
			}

            /// <summary>
            /// Gets the current <see cref="OptionSet"/>.
            /// </summary>
            public OptionSet Current
            {
                get
                {
                    return (OptionSet)((IEnumerator)this).Current;
                }
            }
		}
		
		#endregion //OptionSetEnumerator
	}
}
