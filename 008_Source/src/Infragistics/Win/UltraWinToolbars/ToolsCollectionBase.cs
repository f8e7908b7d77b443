namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Drawing.Design;
    using System.Globalization;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Text;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Windows.Forms;
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win;
    using Infragistics.Win.Design;

    #region ToolsCollectionBase Class

    /// <summary>
    /// Abstract base sub-object class that represents a collection of Tool objects.
    /// </summary>
    [TypeConverter(typeof(ToolsCollectionBase.ToolsCollectionConverter))]
    [Serializable()]
    [Editor(typeof(ToolsCollectionBase.ToolsCollectionUITypeEditor), typeof(UITypeEditor))]
    public abstract class ToolsCollectionBase : KeyedSubObjectsCollectionBase
    {
        #region Private Members

        private int initialCapacity = 12;

        // Initialize to true because when an app is just started and the toolbars are rendered, 
        // the Initializing flag is false, thus if a tool is added to the toolbar during that
        // time, it must be considered an customization.
        //
        private bool synchronizeUnCustomizedTools = true;

        private IToolsCollectionOwner owner;
        private int version;

        private ArrayList unCustomizedTools;

        private HybridDictionary keyDictionary = null;

        private bool synchronizingPopupMenuToolsCollection = false;
        private bool clearingCollection = false;
        private bool isResettingCustomizations = false;
        private AllowDuplicates allowDuplicates;

        #endregion // Private Members

        #region Constructor

        internal ToolsCollectionBase( IToolsCollectionOwner owner )
        {
            this.Initialize( owner );
        }

        #endregion // Constructor

        #region DeserializationConstructor

        /// <summary>
		/// ToolsCollectionBase deserialization constructor.
		/// </summary>
		protected ToolsCollectionBase( SerializationInfo info, StreamingContext context ) 
		{
			// The collection is persisted as a list of tools plus a few
			// extra entries (count, uncustomized tools and tag).
			SerializationEntry entry;
			
			// get through each entry in the table
			SerializationInfoEnumerator enumerator = info.GetEnumerator();
			while ( enumerator.MoveNext() ) 
			{
				entry = enumerator.Current;

				// if its a tool, then deserialize it and add it to the list
				if ( entry.ObjectType.IsSubclassOf( typeof( ToolBase ) )
					|| entry.Value is ToolBase )
				{

					ToolBase tool = (ToolBase)Utils.DeserializeProperty(
						entry, typeof( ToolBase ), null );

					// check to see if we successfully deserialized the object
					if ( tool != null )
						this.List.Add( tool );
				}
				else 
				{
					// get the appropriate value
					switch( entry.Name )
					{
						case "Count":
							
							// bump the capacity up only if we need to
							this.initialCapacity = Math.Max( this.initialCapacity, (int)Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity ) );
							break;
						case "UnCustomizedTools":
							this.unCustomizedTools = 
								(ArrayList)Utils.DeserializeProperty( entry, typeof( ArrayList ), null );
							break;
						case "Tag":
							this.DeserializeTag( entry );
							break;
					}
				}
			}
        }
     
        #endregion // DeserializationConstructor

        #region GetObjectData
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected void GetObjectData( SerializationInfo info, StreamingContext context )
        {
			// Each of the tools in the collection is persisted individually.
			Utils.SerializeProperty( info, "Count", this.Count );

			bool forClone = false;

            if (context.Context is bool)
                forClone = (bool)context.Context;

			bool bSerializeListObjects = false;

			// if this is a clone, serialize the uncustomized tools in their own 
			// entry and the actual list as well. otherwise, if there are 
			// uncustomized tools, only those are serialized.
			//
			if ( forClone )
			{
				if ( this.unCustomizedTools != null )
					Utils.SerializeProperty( info, "UnCustomizedTools", this.unCustomizedTools );

				bSerializeListObjects = true;
			}
			else if ( this.unCustomizedTools != null )
			{
				for ( int i = 0; i < this.unCustomizedTools.Count; i++ )
					Utils.SerializeProperty( info, i.ToString(), this.unCustomizedTools[i] );
			}
			else
			{
				bSerializeListObjects = true;
			}

			// serialize the tools in the list
			if ( bSerializeListObjects )
			{
				for ( int i = 0; i < this.Count; i++ )
					Utils.SerializeProperty( info, i.ToString(), this[i] );
			}

			this.SerializeTag( info );
        }
        #endregion // GetObjectData

        #region CreateArray

        /// <summary>
        /// Creates the strongly-typed array that will be returned when the 
        /// All property of the collection is accessed.
        /// </summary>
        /// <returns>An array of ToolBase objects.</returns>
        override protected object[] CreateArray()
        {
            return new ToolBase[this.Count];
        }

        #endregion // CreateArray

        #region Exists

        /// <summary>
        /// Determines whether or not the specified key exists in the collection.
        /// </summary>
        /// <param name="key">The key to look up in the collection.</param>
        /// <returns>True if the key exists. False if it does not.</returns>
        public override bool Exists( string key )
        {
			// use dictionary if it exists to speed up key lookup
			if (this.keyDictionary != null)
				return this.keyDictionary.Contains(key);

			return base.Exists( key );
        }

        #endregion // Exists

		#region GetItem( key )

		/// <summary>
		/// Returns the object whose key matches specified key.
		/// </summary>
		/// <param name="key">The key of the item to return.</param>
		/// <returns>The requested item in the collection or null if it couldn't be found.</returns>
		override protected IKeyedSubObject GetItem( string key )
		{
			if (this.keyDictionary != null && this.keyDictionary.Contains(key))
				return this.keyDictionary[key] as IKeyedSubObject;

			return base.GetItem( key );
		}

		#endregion // GetItem( key )

		#region IndexOf
		/// <summary>
		/// Returns the index of the specified item in the collection based on the item's key.
		/// </summary>
		/// <param name="key">The key of the object to look for.</param>
		/// <returns>The zero based index of the specified item or -1 if the key doesn't exist in the collection.</returns>
		public override int IndexOf(string key)
		{
			this.EnsurePopupMenuToolsCollectionInSync( );

			if (this.keyDictionary != null)
			{
				if (this.keyDictionary.Contains(key))
					return ((ToolBase)this.keyDictionary[key]).Index;
				else
					return -1;
			}

			return base.IndexOf(key);
		}
		#endregion // IndexOf

        #region ToString

        /// <summary>
        /// Creates a friendly name description from this collection.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return SR.GetString("ToolCount", this.Count);
        }

        #endregion // ToString

        #region AbstractSubObjectsCollectionBase Implementation

        #region All

        /// <summary>
        /// Get/Set attribute that allows access to the underlying list member.  
        /// </summary>
        public override object[] All
        {
			set { throw new NotSupportedException(); }
        }

        #endregion // All

        #region AllowDuplicateKeys
		
		/// <summary>
		/// Indicates if the collection allows duplicate keys.
		/// </summary>
		public override bool AllowDuplicateKeys 
		{ 
			get { return this.allowDuplicates != AllowDuplicates.Never; }
        }

		#endregion // AllowDuplicateKeys

		#region AllowEmptyKeys

		/// <summary>
		/// Indicates if the collection allows empty keys.
		/// </summary>
		public override bool AllowEmptyKeys 
		{ 
			get { return this.owner != null && this.owner.AllowEmptyKeysInCollection( this ); }
		}

		#endregion // AllowEmptyKeys

		#region Count

		/// <summary>
		/// Returns the number of items in the tools collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property indicates the number of items in the collection.</p>
		/// </remarks>
		/// <seealso cref="ToolBase"/>
		public override int Count
		{
			get
			{
				this.EnsurePopupMenuToolsCollectionInSync( );

				return base.Count;
			}
		}
		
		#endregion // Count

        #region Indexer (int)

        /// <summary>
        /// Returns the item at the specified index.
        /// </summary>
        public ToolBase this[int index]
        {
            get 
            {
				this.EnsurePopupMenuToolsCollectionInSync( );

                return (ToolBase)base.GetItem( index ); 
            }
        }

        #endregion // Indexer (int)

        #region Indexer (string)

        /// <summary>
        /// Returns the item with the specified key.
        /// </summary>
        /// <remarks>
        /// <p class="body"><b>Note: </b>For runtime use only.</p>
        /// </remarks>
        public ToolBase this[string key]
        {
            get 
            {
				this.EnsurePopupMenuToolsCollectionInSync( );

				if (this.KeyDictionary != null && this.keyDictionary.Contains(key))
					return this.keyDictionary[key] as ToolBase;

				return (ToolBase)base.GetItem( key ); 
			}
        }

        #endregion // Indexer (string)

        #region InitialCapacity

		/// <summary>
		/// The internal capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}

		#endregion // InitialCapacity

        #region IsReadOnly

        /// <summary>
        /// Returns true if the collection is read-only and items cannot be added or removed.
        /// </summary>
		/// <remarks>
		/// <p class="body">This property indicates whether or not changes can be made to the collection.</p>
		/// </remarks>
		/// <seealso cref="ToolBase"/>
		public override bool IsReadOnly
        {
            get { return this.owner.CollectionIsReadOnly( this ); }
        }

        #endregion // IsReadOnly

        #region Owner

		/// <summary>
		/// The object that owns the collection.
		/// </summary>
        public object Owner
        {
            get 
            {
                if (this.owner == null)
                    return null;

                return this.owner.Object;
            }
        }

        #endregion // Owner

		#region ToolbarsManager

		/// <summary>
		/// The UltraToolbarsManager that owns the collection.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
                if (this.owner == null)
                    return null;

                return this.owner.ToolbarsManager;
			}
		}

		#endregion // ToolbarsManager

		#endregion // AbstractSubObjectsCollectionBase Implementation

        #region Internal/Private Properties

		#region HasCustomizations

		internal bool HasCustomizations
		{
			get
			{
				if ( this.HasUncustomizedTools )
					return true;
				
				foreach ( ToolBase tool in this )
					if ( tool.HasCustomizations )
						return true;

				return false;
			}
		}

        #endregion // HasCustomizations

        #region HasTools

        internal bool HasTools
        {
            get
            {
                if (this.Count > 0)
                    return true;

                if (null != this.unCustomizedTools &&
                    this.unCustomizedTools.Count > 0)
                    return true;

                return false;
            }
        }
        #endregion // HasTools

        #region HasUncustomizedTools

        internal bool HasUncustomizedTools
        {
			get { return null != this.unCustomizedTools; }
        }

        #endregion // HasUncustomizedTools

		#region HookedUp

		internal bool HookedUp
		{
			get { return this.owner.Object != null && null != this.owner.ToolbarsManager; }
		}

        #endregion // HookedUp

        #region OwnerIsApplicationMenuArea

        internal bool OwnerIsApplicationMenuArea
        {
            get { return this.owner != null && this.owner.Object is ApplicationMenuArea; }
        } 

        #endregion //OwnerIsApplicationMenuArea
        
        #region OwnerIsOptionSet
        
        internal bool OwnerIsOptionSet
		{
			get
			{
                if (this.owner != null && this.owner.Object is OptionSet )
					return true;

				return false;
			}
		}

		#endregion // OwnerIsOptionSet

        #region OwnerIsPopupMenu
        
        internal bool OwnerIsPopupMenu
		{
			get
			{
                if ( this.owner != null && this.owner.Object is ToolBase
                    && ((ToolBase)this.owner.Object).UnderlyingTool is PopupMenuTool )
					return true;

				return false;
			}
		}

		#endregion // OwnerIsPopupMenu

        #region OwnerIsRibbonGroup

        internal bool OwnerIsRibbonGroup
        {
            get { return this.owner != null && this.owner.Object is RibbonGroup; }
        }

        #endregion //OwnerIsRibbonGroup

		#region OwnerIsToolbar

		internal bool OwnerIsToolbar
		{
			get
			{
                if (this.owner != null && this.owner.Object is UltraToolbarBase)
					return true;

				return false;
			}
		}

		#endregion // OwnerIsToolbar

		#region OwnerIsToolbarsManager

		internal bool OwnerIsToolbarsManager
		{
			get
			{
				if (this.owner != null && this.owner.Object is UltraToolbarsManager )
					return true;

				return false;
			}
		}

		#endregion // OwnerIsToolbarsManager

        #region OwnerIsSharedProps

        internal bool OwnerIsSharedProps
        {
			get
			{
				if (this.owner != null && this.owner.Object is SharedProps )
					return true;

				return false;
			}
        }

        #endregion //OwnerIsSharedProps

        #region OwningApplicationMenuArea

        internal ApplicationMenuArea OwningApplicationMenuArea
        {
            get
            {
                if (null != this.owner)
                    return this.owner.Object as ApplicationMenuArea;

                return null;
            }
        } 

        #endregion //OwningApplicationMenuArea

        #region OwningPopupMenu

        private PopupMenuTool OwningPopupMenu
		{
			get
			{
				if ( this.OwnerIsPopupMenu )
					return this.owner.Object as PopupMenuTool;
				else if ( this.OwnerIsToolbar )
				{
					UltraToolbar uTool = this.owner as UltraToolbar;

					if ( uTool != null && uTool.TearawayToolOwner != null )
					{
						// A toolbar hosting the control container of a popup menu is not
						// synchronized with the popup menu's tools.
						if ( uTool.ToolbarType == ToolbarType.ControlContainerHostForPopupMenu )
							return null;

						PopupMenuTool tearawayPopupMenu = uTool.TearawayToolOwner as PopupMenuTool;

						if ( tearawayPopupMenu != null )
							return tearawayPopupMenu;
					}
				}

				return null;
			}
		}

		#endregion // OwningPopupMenu

		#region SynchronizeUnCustomizedTools

		internal bool SynchronizeUnCustomizedTools 
		{
			get { return this.synchronizeUnCustomizedTools; }
			set { this.synchronizeUnCustomizedTools = value; }
		}

		#endregion // SynchronizeUnCustomizedTools

		#region ToolsCollectionToSynchronizeWith

		private ToolsCollectionBase ToolsCollectionToSynchronizeWith
		{
			get
			{
				object owner = this.Owner;

				if ( owner is SystemMenuTool )
					return null;

				RibbonGroup group = owner as RibbonGroup;

				if ( group != null )
				{
					RibbonGroup underlyingGroup = group.UnderlyingGroup;

					if ( underlyingGroup != null )
						return underlyingGroup.Tools;
				}

				PopupMenuTool popupMenu = this.OwningPopupMenu;

				if ( popupMenu == null )
					return null;

				if ( this.OwnerIsPopupMenu && popupMenu.IsRootTool )
					return null;
				
				PopupMenuTool rootPopupMenu = popupMenu.SharedProps.RootTool as PopupMenuTool;

				if ( rootPopupMenu == null )
					return null;

				return rootPopupMenu.Tools;
			}
		}

		#endregion // ToolsCollectionToSynchronizeWith

		#region UnCustomizedTools

		internal ArrayList UnCustomizedTools
		{
			get { return this.unCustomizedTools; }
		}

        #endregion // UnCustomizedTools

        #region Version

        internal int Version
        {
			get { return this.version; }
		}

        #endregion // Version

		#region KeyDictionary

		private HybridDictionary KeyDictionary
		{
			get
			{
				// The key dictionary is only created for the root tools collection.
				if (this.keyDictionary == null && this is RootToolsCollection)
					this.keyDictionary = new HybridDictionary(this.InitialCapacity, true);

				return this.keyDictionary;
			}
		}

		#endregion // KeyDictionary

        #region OwnerIsTemporaryToolbar

        private bool OwnerIsTemporaryToolbar
        {
            get
            {
                if (this.OwnerIsToolbar)
                {
                    UltraToolbar tb = this.owner as UltraToolbar;
                    if (null != tb)
                    {
                        if (null != tb.TearawayToolOwner ||
                            null != tb.RootToolbars)
                            return true;
                    }
                    return false;
                }
                return false;
            }
	    }
	    #endregion // OwnerIsTemporaryToolbar
		#endregion // Internal/Private Properties

        #region Public Instance Methods

        #region Add

        /// <summary>
        /// Adds a new item to the collection.
        /// </summary>
        /// <param name="tool">A reference to the tool which is being added.</param>
        /// <returns>The index of the item that was added.</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual int Add( ToolBase tool )
        {
            if ( tool == null)
                throw new ArgumentException( SR.GetString("LE_V2_Exception_70") );

			return this.AddHelper( tool, true, -1 );
        }

        #endregion // Add 

		#region AddRange

		/// <summary>
		/// Adds multiple items to the end of the collection.
		/// </summary>
		/// <param name="tools">A strongly typed array of Tool objects.</param>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void AddRange( ToolBase[] tools )
		{
			if ( tools == null )
				throw new ArgumentNullException( "tools" );

			foreach ( ToolBase tool in tools )
				this.Add( tool );
		}

		#endregion // AddRange

        #region Clear

        /// <summary>
        /// Clears the collection of any items.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        public virtual void Clear()
        {
			// first check to see if this is a read-only collection
			if ( this.IsReadOnly )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_71") );

			// If we have uncustomized tools (and are not customizing),
			// then we should reset the uncustomized tool list now that 
			// we are formally clearing the collection.
			//
			UltraToolbarsManager mgr = this.ToolbarsManager;

			if ( null != this.unCustomizedTools && null != mgr && !mgr.Customizing )
				this.ClearUnCustomizedTools( );

			this.clearingCollection = true;

			try
			{
				this.LogicallyRemoveAllTools();
			
				// clear the actual collection
				this.InternalClear();
			
				if (null != this.keyDictionary)
					this.keyDictionary.Clear();
			}
			finally
			{
				this.clearingCollection = false;
			}

            if (this.synchronizingPopupMenuToolsCollection == false)
                this.NotifyPropChange(PropertyIds.Tools);
        }

        #endregion // Clear

        #region GetEnumerator

        /// <summary>
        /// Returns an enumerator that can iterate through the collection.
        /// </summary>
        /// <returns>An ToolCollectionEnumerator that can iterate through the collection.</returns>
        public ToolEnumerator GetEnumerator()
        {
            return new ToolEnumerator( this );
        }

        #endregion // GetEnumerator

        #region Insert

        /// <summary>
        /// Inserts the specified tool into the collection at the specified index.
        /// </summary>
        /// <param name="index">The index at which the tool is to be inserted.</param>
        /// <param name="tool">A reference to the tool.</param>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void Insert(int index, ToolBase tool)
        {
			if ( tool == null )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_70") );

			this.AddHelper( tool, true, index );
        }

        #endregion // Insert

        #region Remove

        /// <summary>
        /// Removes the specified tool from the collection.
        /// </summary>
        /// <param name="tool">A reference to the tool that is to be removed.</param>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void Remove(ToolBase tool)
        {
			this.RemoveHelper( tool, true );
        }

        #endregion // Remove

        #region RemoveAt

        /// <summary>
        /// Removes the item at the specified index from the collection.
        /// </summary>
        /// <param name="index">The zero-based index of the item to be removed.</param>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        public virtual void RemoveAt(int index)
        {
			if ( this.IsReadOnly )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_72") );

			this.EnsurePopupMenuToolsCollectionInSync( );

			if ( index >= this.Count || index < 0 )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_8") );

			ToolBase tool = this[ index ];

			if ( tool != null )
				this.LogicallyRemoveTool( tool, true );
		}

		#endregion // RemoveAt

		#endregion // Public Instance Methods

		#region Non-Public Instance Methods

		#region AddHelper

		internal protected int AddHelper( ToolBase tool, bool honorReadOnlyStatus, int insertAtIndex )
		{
			if ( honorReadOnlyStatus && this.IsReadOnly )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_73") );

			if ( tool.Key == null || tool.Key.Length < 1 )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_74") );

			if (this.allowDuplicates == AllowDuplicates.AllowMergePlaceholderDuplicates && tool.IsMdiMergeTool == false)
			{
				// Only merge placeholder tools may share a key with another tool.
				string keyToCheck = ((IKeyedSubObjectEx)tool).KeyLowercaseInterned;
				for (int i = 0, count = this.Count; i < count; i++)
				{
					ToolBase existingTool = this[i];

					if (existingTool.IsMdiMergeTool == false && keyToCheck == ((IKeyedSubObjectEx)existingTool).KeyLowercaseInterned)
						throw new ArgumentException(SR.GetString("KeyAlreadyExists"));
				}
			}

			int retVal = 0;

			UltraToolbarsManager orginalToolbarsManager = this.ToolbarsManager;
			UltraToolbarsManager toolToolbarsManager = tool.ToolbarsManager;

			if ( !this.HookedUp )
			{
				// A tool that already belongs to a collection is cloned when the 
				// owner requires it.
				if ( insertAtIndex > -1 )
				{
					if ( tool.ParentCollection != null && ( this.owner == null || this.owner.CloneToolsWhenAddedToCollection( this ) ) )
					{
						this.InternalAdd( tool.Clone( true ), insertAtIndex );
					}
					else
						this.InternalAdd( tool, insertAtIndex );

					retVal = insertAtIndex;
				}
				else
				{
					if ( tool.ParentCollection != null && ( this.owner == null || this.owner.CloneToolsWhenAddedToCollection( this ) ) )
					{
						retVal = this.InternalAdd( tool.Clone( true ) );
					}
					else
						retVal = this.InternalAdd( tool );
				}
			}
				// if this owner is the ToolbarsManager
				
			else if ( this.OwnerIsToolbarsManager )
			{
				if ( toolToolbarsManager != null )
				{
					if ( orginalToolbarsManager != null && toolToolbarsManager != orginalToolbarsManager )
						throw new InvalidOperationException( SR.GetString("LE_V2_Exception_76") );
					
					throw new InvalidOperationException( SR.GetString("LE_V2_Exception_75") );
				}

				// register the tool with the ToolbarsManager
				this.ValidateKeyIsntUsed( tool.Key );
				
				// register the tool as a root tool
				tool.SharedProps.InternalSetRootTool( tool );
				
				// add the tool to the collection.  
				if ( insertAtIndex > -1 )
				{
					this.InternalAdd( tool, insertAtIndex );
					retVal = insertAtIndex;
				}
				else
					retVal = this.InternalAdd( tool );

				// for popup tools we keep the instance properties. if it's not a popup, clear
				// out the instance properties.
				if ( !( tool is PopupMenuTool ) )
					tool.InternalSetInstanceProps( null );

				PopupMenuTool popupTool = tool as PopupMenuTool;
				
				if ( popupTool != null && this.ToolbarsManager.Initializing == false )
				{
					// this will hook up the tools so that we get prop changes on them
					popupTool.Tools.HookUpTools();
				}
			}
			else
			{
				if ( (orginalToolbarsManager != null) && 
					(toolToolbarsManager != null) && 
					(toolToolbarsManager != orginalToolbarsManager) )
					throw new InvalidOperationException( SR.GetString("LE_V2_Exception_76") );

				if (   !this.owner.CloneToolsWhenAddedToCollection( this ) 
					|| tool is SystemActionTool || tool is SystemMenuTool )
				{
					if ( insertAtIndex > -1 )
					{
						this.InternalAdd( tool, insertAtIndex );
						retVal = insertAtIndex;
					}
					else
						retVal = this.InternalAdd( tool );
				}
				else
				{
					ToolBase rootTool = owner.ToolbarsManager.GetRootTool( tool );

					if ( null == rootTool )
						throw new InvalidOperationException( SR.GetString("LE_V2_Exception_77") );

					this.OnAboutToModifyCollection( );

					// set the shared props of the tool we are trying to add to be the same as the
					// root tool's so it resolves properties from that.
                    tool.InternalSetSharedProps( rootTool.SharedProps );
					
					ToolBase newTool = tool.Clone(true);
					
					// Store the index of where we are trying to add the tool.
					//
					int indexOfTool = this.GetIndexOfTool( tool );
					
					// Use the ToolsCollectionToSynchronizeWith to get the corresponding popup menu's
					// tools collection.
					//
					ToolsCollectionBase tools = this.ToolsCollectionToSynchronizeWith;

					if ( null == tools && null != this.OwningPopupMenu && !this.OwningPopupMenu.IsRootTool )
					{
						// The tools collection owning popup menu isn't the root popup menu.
						throw new InvalidOperationException( SR.GetString("LE_V2_Exception_78") );
					}

					if ( null == tools )
						tools = this;

					// If the the tool being added doesn't support multiple instances, that means
					// it doesn't want to live in any other collections except it's own so remove
					// it from the instances collection.
					// 
					if ( !tool.AllowMultipleInstancesResolved && !this.OwnerIsTemporaryToolbar )
					{
						tool.SharedProps.RemoveToolInstancesHelper( false );
						if ( indexOfTool > -1 && insertAtIndex > -1 && insertAtIndex > indexOfTool )
							insertAtIndex--;
					}

					if ( insertAtIndex > -1 )
					{
						retVal = tools.InternalAdd( newTool, insertAtIndex );
					}
					else
						retVal = tools.InternalAdd( newTool );

					if ( newTool.SharedProps.ToolInstances.IndexOf( newTool ) < 0 )
						newTool.SharedProps.ToolInstances.AddHelper( newTool, false, -1 );

					// Keep the uncustomized tools list in sync with the added tool.
					//
					this.SynchronizeUnCustomizedToolsOnAdd( newTool );
				}
			}

			return retVal;
		}

		#endregion // AddHelper

		#region OnDispose

		/// <summary>
		/// Called when the object is being disposed of either due to the Dispose method being called by a user or during garbage collection.
		/// </summary>
		protected override void	OnDispose( )
		{
			foreach ( ToolBase tool in this )
			{
				tool.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				tool.Dispose( );
			}

			this.InternalClear( );

			// clear the hashtable if we have one
			if (null != this.keyDictionary)
			{
				this.keyDictionary.Clear();
				this.keyDictionary = null;
			}
		}

		#endregion // OnDispose

		#region OnPropChanged

		/// <summary>
		/// Called when a change was made to one of the objects subobjects
		/// </summary>
		/// <param name="propChange">Object describing the change made</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// pass notification along
			this.NotifyPropChange( PropertyIds.Tools, propChange );

			// Bump the version of the collections that hold instances of the changed
			// tool so that open popups reinitialize themselves.
			//
			if ( this is RootToolsCollection ||
				this is MergedToolsCollection )
			{
				ToolBase tool = propChange.Source as ToolBase;
				if ( tool != null )
				{
					foreach ( ToolBase newTool in tool.SharedProps.ToolInstances )
					{
						if ( newTool.OwnerIsMenuInternal )
							newTool.OwningMenuInternal.Tools.BumpVersion( );

						ApplicationMenuArea appMenuArea = newTool.OwningApplicationMenuArea;

						if ( null != appMenuArea )
							appMenuArea.Tools.BumpVersion();
					}
				}
			}
		}

		#endregion // OnSubObjectPropChanged

		#region BumpVersion
		internal void BumpVersion()
		{
			// Only bump the version if this tools collection doesn't have a tools collection
			// to synchronize with.
			//
			if ( null == this.ToolsCollectionToSynchronizeWith )
				this.version++;
		}

        #endregion // BumpVersion

		#region CacheUnCustomizedToolInfoOnTools
		internal void CacheUnCustomizedToolInfoOnTools( )
		{
			if ( null == this.unCustomizedTools )
				return;
			
			foreach ( ToolBase tool in this.unCustomizedTools )
			{
				// Only tools that are not in the actual collection cache their info.
				if ( tool.Index < 0 )
					tool.CacheUnCustomizedInfo(this);
            }
		} 
		#endregion // CacheUnCustomizedToolInfoOnTools

		#region ChangeIndexOf

		internal void ChangeIndexOf( ToolBase tool, int newIndex )
		{
			// Make sure the tools collection is in sync before rearranging.
			//
			this.EnsurePopupMenuToolsCollectionInSync( );

			if (this.OwnerIsPopupMenu && !(this.Owner is PopupMenuTool) )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_79") );

			ToolsCollectionBase underlyingCollection = this.ToolsCollectionToSynchronizeWith;

			if ( null == underlyingCollection && null != this.OwningPopupMenu && !this.OwningPopupMenu.IsRootTool )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_78") );
			
			if ( null != underlyingCollection )
			{
				underlyingCollection.ChangeIndexOf( underlyingCollection[tool.Index], newIndex );
				return;
			}

			if ( null == tool || !this.Exists( tool.Key ) )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_80") );

			if ( newIndex < 0 )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_81") );

			if ( 1 == this.Count )
				return;

			this.OnAboutToModifyCollection( );

			int index = this.IndexOf( tool );
			if (index != newIndex)
			{
				this.InternalRemoveAt(index);
				this.InternalInsert(newIndex, tool);
			}

			this.BumpVersion( );

			if ( this.synchronizingPopupMenuToolsCollection == false )
				this.NotifyPropChange( PropertyIds.Tools );
		}

		#endregion // ChangeIndexOf

		#region ClearInternal

		internal void ClearInternal()
		{
			this.clearingCollection = true;

			try
			{
				if ( !( this.owner is SystemMenuTool ) )
					this.LogicallyRemoveAllTools( );

				// clear the actual collections
				this.InternalClear();

				// clear the hashtable if we have one
				if (null != this.keyDictionary)
					this.keyDictionary.Clear();
			}
			finally
			{
				this.clearingCollection = false;
			}

            if (this.synchronizingPopupMenuToolsCollection == false)
                this.NotifyPropChange(PropertyIds.Tools);
        }

		#endregion // ClearInternal		
        
        #region ContainsOffice2007Tool

        internal bool ContainsOffice2007Tool( )
        {
            for ( int i = 0, count = this.Count; i < count; i++ )
            {
                ToolBase tool = this[ i ];

                if ( tool != null && tool.RequiresOffice2007Support )
                    return true;
            }

            return false;
        } 

        #endregion //ContainsOffice2007Tool

        #region ContainsVisibleTools

        internal bool ContainsVisibleTools( bool considerBumpedStatus )
        {
			for ( int i = 0, count = this.Count; i < count; i++ )
			{
				if ( this[i].IsVisible( considerBumpedStatus ) )
					return true;
			}

			ToolsCollection toolsCollection = this as ToolsCollection;

			if ( toolsCollection != null && toolsCollection.NewToolPlaceHolder != null )
				return true;

			return false;
		} 

		#endregion // ContainsVisibleTools

		#region DisconnectMergedTools

		internal void DisconnectMergedTools()
		{
			// iterate over our tools
			foreach (ToolBase tool in this)
			{
				// cache the indexes in the owner of the ROOT tool
				if (tool.IsRootTool)
				{
					// look at all copies of this tool
					foreach (ToolBase copy in tool.SharedProps.ToolInstances)
					{
						// cache the position so that if we come along and add something
						// between this one and the previous one, we can still put this
						// item at the proper location
						//
						copy.CacheMdiMergeToolPositionInOwner();
					}
				}

				PopupMenuTool popupTool = tool as PopupMenuTool;

				if (popupTool != null)
				{
					// reset this property since the menu is going to get moved back
					// to its original location
					popupTool.IsReplacedByMdiChildMenu = false;

					if (popupTool.HasToolsCollectionBeenCreated)
					{
						popupTool.Tools.DisconnectMergedTools();

						// After disconnecting the MDI merged tools, the popup menus
						// need to be resynchronized.
						// 
						if ( this.OwnerIsToolbarsManager )
							popupTool.Tools.BumpVersion( );
					}
				}

				tool.OnMergeDisconnect();
			}
		} 

		#endregion // DisconnectMergedTools

		#region GetIndexOfTool

		internal int GetIndexOfTool( ToolBase tool )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				if ( this[ i ].SharedProps == tool.SharedProps )
					return i;
			} 
	
			return -1;
		}

		#endregion // GetIndexOfTool

		#region GetToolThatContainsControl

		internal ToolBase GetToolThatContainsControl( Control containedControl )
		{
			if ( containedControl == null )
				throw new ArgumentNullException( SR.GetString("LER_Exception_13") );
			
			foreach ( ToolBase tool in this )
			{
				if ( tool.IsControlContainer )
				{
					if ( tool.IsContainedControlShared )
					{
						if ( tool.Control != containedControl )
							continue;

						return tool.ToolWithContainedControl;
					}
					else if ( tool.Control == containedControl )
					{
						return tool;
					}
					else
					{
						foreach ( ToolBase instanceTool in tool.SharedProps.ToolInstances )
						{
							if ( instanceTool.Control == containedControl )
								return instanceTool;
						}
					}
				}
			}
			return null;
		}

		#endregion // GetToolThatContainsControl

        #region GetOccurrenceNumber

        internal int GetOccurrenceNumber(ToolBase tool)
        {
            int occurrenceNumber = 1;

            string occuranceKey = ((IKeyedSubObjectEx)tool).KeyLowercaseInterned;

            for (int i = 0; i < this.Count; i++)
            {
                ToolBase t = this[i];

                if (t == tool)
                    return occurrenceNumber;

                // The keys are interned so they can be compared by reference.
                if (object.ReferenceEquals(occuranceKey, ((IKeyedSubObjectEx)t).KeyLowercaseInterned))
                    occurrenceNumber++;
            }

            return 0;
        }

        #endregion // GetOccurrenceNumber

        #region GetOccurrenceOfTool
        
        internal ToolBase GetOccurrenceOfTool(string keyLowercaseInterned, int occurrenceNumber)
        {
            int foundCount = 0;
            for (int i = 0; i < this.Count; i++)
            {
                ToolBase t = this[i];
                // The keys are interned so they can be compared by reference.
                if (object.ReferenceEquals(keyLowercaseInterned, ((IKeyedSubObjectEx)t).KeyLowercaseInterned))
                {
                    foundCount++;

                    if (foundCount == occurrenceNumber)
                        return t;
                }
            }

            return null;
        }

        #endregion // GetOccurrenceOfTool
        
        #region GetToolWithShortcut

        internal ToolBase GetToolWithShortcut( int keyCode, Keys modifierKeys )
		{
			foreach ( ToolBase tool in this )
			{
                if ( tool.IsHiddenByMdiMerge )
					continue;

				if ( null != tool.UnderlyingTool )
				{
					if ( tool.IsShortcutKey( keyCode, modifierKeys ) )
						return tool;

					// if its a menu tool, then check it's tools and see if the key sequence applies there
					SystemMenuTool menuTool = tool as SystemMenuTool;
					if ( menuTool != null )
					{
						ToolBase searchResult = menuTool.Tools.GetToolWithShortcut( keyCode, modifierKeys );
						if ( null != searchResult )
							return searchResult;
					}
				}
			} 
	
			return null;
        }

	    #endregion // GetToolWithShortcut

        #region GetUnsynchronizedTool


        internal ToolBase GetUnsynchronizedTool( int toolIndex, bool lookInUnCustomizedToolsList )
        {
			ToolsCollectionBase underlyingCollection = this.ToolsCollectionToSynchronizeWith;
			if ( null == underlyingCollection )
				underlyingCollection = this;
				
            if (lookInUnCustomizedToolsList)
            {
				return (ToolBase)underlyingCollection.unCustomizedTools[ toolIndex ];
            }

            return underlyingCollection[toolIndex];
        }

		#endregion //GetUnsynchronizedTool

		#region InternalAdd

		internal int InternalAdd( ToolBase tool )
		{
            return this.InternalAdd(tool, -1);
		}

		internal int InternalAdd( ToolBase tool, int insertAtIndex )
		{
            if (!this.owner.CanAddTool(tool, this))
				throw new ArgumentException( SR.GetString("LE_V2_Exception_82") );

			// Check for circular references and throw an exception if adding the tool
			// will produce one. Otherwise it will result in a stack overflow.
			//
			if ( null != tool && !this.OwnerIsToolbarsManager && !this.OwnerIsSharedProps
				&& !tool.CanAddToCollection(this))
				throw new ArgumentException(SR.GetString("LE_V2_Exception_82"));

			UltraToolbarsManager manager = this.ToolbarsManager;

			// If the user is trying to add one of the tools that require Office 2007 support
			// and the manager doesn't support it, then throw exception.
			//
			if ( null != tool && tool.RequiresOffice2007Support && this.OwnerIsToolbarsManager && !manager.Initializing )
            {
				if ( !manager.SupportsOffice2007ViewStyle )
					throw new InvalidOperationException( SR.GetString("LE_Exception_2" ) );
            }

			// hook up a property changed method so the tool can inform us of any
			// changes
			tool.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				
			// notify listeners that we are about to modify the collection to give them a chance to cache any data 
			this.OnAboutToModifyCollection( );
			
			// add the tool to the collection
			int index = 0;
			
			if ( insertAtIndex > -1 )
			{
				this.List.Insert(insertAtIndex, tool);
				index = insertAtIndex;
			}
			else
		    	index = this.List.Add( tool );

			// allow the tool to do any processing after being added (i.e., applying defaults)
			tool.OnReAddedToCollection( this );

			// add the new tool to the hash table that allows for quick lookup of tools (based on key)
			if ( null != this.KeyDictionary )
				this.keyDictionary.Add( tool.Key, tool );
					
			// increment version number
			this.BumpVersion();
                
			if ( this.synchronizingPopupMenuToolsCollection == false && !this.OwnerIsSharedProps )
				this.NotifyPropChange( PropertyIds.Tools );

			// notify the owner that the tool has been added to the collection
			this.owner.OnToolAddedToCollection( tool, this );
		
			return index;
		}

		#endregion //InternalAdd

		#region InternalInsertAt

		internal int InternalInsertAt( ToolBase tool, int index, bool honorReadOnlyStatus )
		{
			if ( null == tool )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_70") );

			// validate the index
			if ( index < 0 || index > this.Count )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_83") );

			return this.AddHelper( tool, honorReadOnlyStatus, index );
		}

		#endregion // InternalInsertAt

		#region InternalRemove

		internal bool InternalRemove( ToolBase tool, bool notifyListeners )
		{
			UltraToolbarsManager manager;
			if ( tool == null )
				return false;

			// notify listeners that we are about to modify the collection to give them a chance to cache any data
			this.OnAboutToModifyCollection( );

			if ( tool.ParentCollection != this )
			{
				int occurance;
				int index;
				
				// Got to get the right copy of the tool to remove from this collection.
				if ( tool.ParentCollection != null && ( this.OwnerIsPopupMenu || this.OwnerIsToolbar ) )
				{
					occurance = tool.ParentCollection.GetOccurrenceNumber( tool );
					tool = this.GetOccurrenceOfTool( ((IKeyedSubObjectEx)tool).KeyLowercaseInterned, occurance );

					if ( tool == null )
						return false;
				}
				else
				{
					if ( !base.Contains( tool ))
					{
						// The tool might not exist in this collection, e.g. if the collection
						// was cleared and reloaded. Get the corresponding tool from this 
						// collection by its key.
						index = this.IndexOf( tool.Key );
			
						if ( index >= 0)
							tool = this[ index ];
						else
							return false;
					}
				}
			}

			// allow the owner to do whatever it is they need to do
			owner.OnBeforeToolRemovedFromCollection( tool, this );

			// remove it
			base.InternalRemove( tool );

			// clear the value from the hash table if we are using it for lookups
			if ( this.KeyDictionary != null)
				this.keyDictionary.Remove( tool.Key);

			// increment our version number
			this.BumpVersion();

			this.SynchronizeUnCustomizedToolsOnRemove( tool );

			// get rid of the delegate for the tool changing
			tool.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            
			// notify listeners
			if (notifyListeners && this.synchronizingPopupMenuToolsCollection == false)
			{
				this.NotifyPropChange( PropertyIds.Tools);
			}

			// Remove all descendant tearaway toolbars from the UltraToolbarsManager.
			// 
			if ( tool is PopupToolBase )
				( (PopupToolBase)tool ).RemoveDescendantTearawayToolbars( );

			manager = this.ToolbarsManager;
			if (manager != null && tool is TearawayToolBase && ((TearawayToolBase)tool).IsTearawayToolbarCreated)
			{
				manager.Toolbars.Remove(((TearawayToolBase)tool).TearawayToolbar);
			}


			// allow the owner to do whatever it is they need to do
			this.owner.OnToolRemovedFromCollection( tool, this );

			return true;
		}

		#endregion // InternalRemove

		#region Initialize

		internal void Initialize( IToolsCollectionOwner owner )
		{
			this.owner = owner;

			if ( this.owner != null )
				this.allowDuplicates = this.owner.AllowDuplicateKeysInCollection( this );
			else
				this.allowDuplicates = AllowDuplicates.Never;

			if ( null != this.keyDictionary )
				this.keyDictionary.Clear( );

			foreach ( ToolBase tool in this )
			{
				tool.Initialize( this );

				// subscribe to the delegate to receive notifications
				// of modifications
				tool.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				if (this.KeyDictionary != null)
					this.keyDictionary.Add(tool.Key, tool);
			}

			if ( null != this.unCustomizedTools )
			{
				foreach ( ToolBase tool in this.unCustomizedTools )
				{
					tool.Initialize( this );

					// Copy the settings from the root tool.
					ToolBase prototype = this.ToolbarsManager.GetRootTool( tool );
						
					// if it exists, copy the settings
					if ( prototype != null )
					{
						tool.InternalSetSharedProps( prototype.SharedProps );
						tool.SharedProps.InternalSetRootTool( prototype );
					}

					tool.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
		}

		#endregion // Initialize

		#region MergeMdiChildTools

		internal void MergeMdiChildTools( ToolsCollection childToolsCollection )
		{
			// Only the tools collections that don't synchronize with another collection
			// do the merging of MDI child tools.
			//
			if ( null != this.ToolsCollectionToSynchronizeWith )
				return;
            
			UltraToolbarsManager immediateManager = this.ToolbarsManager;
			// when an MDI child tool collection is passed in, do not merge any child tool collections not associated with 
			// the active child tool collection
			if (null != childToolsCollection && childToolsCollection.ToolbarsManager != immediateManager.ActiveMdiChildManager)
				return;

			IComparer<ToolBase> comparer = ToolMergeComparer.Instance;

			List<ToolBase> tools = this.CloneIntoList(true);

			if (tools.Count > 1)
				Utilities.SortMergeGeneric<ToolBase>(tools, comparer);

			List<ToolBase> childTools;
			List<MergeToolData> requiredMergeToolsData;

			if (null == childToolsCollection)
			{
				childTools = new List<ToolBase>();
				requiredMergeToolsData = new List<MergeToolData>(tools.Count);
			}
			else
			{
				childTools = childToolsCollection.CloneIntoList();
				requiredMergeToolsData = new List<MergeToolData>(childTools.Count);
			}
				
			if (childTools.Count > 1)
				childTools.Sort(comparer);

			// Now iterate over the child tools and add a clone of that to the end of 
			// this collection, if there is a tool with the same name in this collection
			// then use it's clone as the UnderlyingTool
			bool isReplacedWithChildMenu = 
				this.OwnerIsPopupMenu &&
				this.OwningPopupMenu.IsReplacedByMdiChildMenu;
            
			int index1;

			for ( index1 = 0; index1 < tools.Count; index1++ )
			{
				ToolBase tool = tools[index1];

				if ( isReplacedWithChildMenu )
				{
					tool.IsHiddenByMdiMerge = true;
				}
				else
				{
					PopupMenuTool tarWindowRef = tool as PopupMenuTool;
					if ( tarWindowRef == null || ! tarWindowRef.IsReplacedByMdiChildMenu )
						tool.IsHiddenByMdiMerge = tool.IsMdiMergeTool;
				}
			}

			index1 = 0;

			for (int index2 = 0; index2 < childTools.Count; index2++)
			{
				ToolBase childTool = childTools[index2];

				// advance the index of the tools collection to the appropriate point in
				// case there are no tools that match by name
				for (; index1 < tools.Count && comparer.Compare(tools[index1], childTool) < 0; index1++);

				// this will be the parent tool that is the same logical type as the child
				// tool, nulll otherwise
				ToolBase matchingParentTool = 
					index1 < tools.Count ? tools[index1] : null;

                // A popup ribbon group tool is never merged with the child tool.
				if ( matchingParentTool is PopupRibbonGroupTool )
					matchingParentTool = null;

				// if there is a tool with the same key and type, clone it and
				// use it as the UnderlyingTool for the cloned tool.
				MergeToolData mergeToolData = null;

				if (matchingParentTool != null && 0 == comparer.Compare(matchingParentTool, childTool))
				{
					MenuMergeType mergeType = 
						UltraToolbarsManager.ResolveMergeType(matchingParentTool, childTool);

					mergeToolData = matchingParentTool.MergeWithChildInstanceTool(mergeType, childTool, tools, ref index1);
					index1++;
				}

				// Else, there is no matching tool in the list for this tool.
				else
				{
					MenuMergeType mergeType = childTool.SharedProps.MergeType;
					
					switch (mergeType)
					{
						case MenuMergeType.Default:
						case MenuMergeType.Add:
						case MenuMergeType.MergeItems:
						case MenuMergeType.Replace:
							// if there is no parent tool that matches this tool, then simply 
							// add it to the list to be merged
							mergeToolData = new MergeToolData(childTool, null, mergeType);
							break;

					}
				}
				
				if (mergeToolData != null)
					requiredMergeToolsData.Add(mergeToolData);
			}
            
			if (isReplacedWithChildMenu == false)
				this.AddReplacementsForTools(false, requiredMergeToolsData);

			// Replace the uncustomized tools.
			//
			if ( null != this.unCustomizedTools )
				this.AddReplacementsForTools( true, requiredMergeToolsData );

            List<ToolBase> allRequiredMergeTools = new List<ToolBase>();
			for ( int index = 0; index < requiredMergeToolsData.Count; index++ )
			{
				MergeToolData mergeToolData = requiredMergeToolsData[index];
                ToolBase mergedChildToolClone = mergeToolData.ChildTool;

				ToolBase newTool = 
					mergedChildToolClone.CreateMergeInstanceTool(immediateManager, mergeToolData);

				if (null != newTool)
				{
					mergedChildToolClone.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					tools.Add( newTool );
					allRequiredMergeTools.Add(newTool);
				}
			}

			// Now sort the tools again after having added the tools so they are
			// in a proper order.
			//
			if ( tools.Count > 1 )
				Utilities.SortMergeGeneric<ToolBase>( tools, ToolMergeOrderComparer.Instance );

			if ( null != this.unCustomizedTools && allRequiredMergeTools.Count > 1 )
				Utilities.SortMergeGeneric<ToolBase>(allRequiredMergeTools, new MergedToolsAddedComparer(tools));


			// Now add the newly added tools at their new positions.
			//
			for ( int hi = 0; hi < allRequiredMergeTools.Count; hi++ )
			{
				ToolBase newlyAddedTool = allRequiredMergeTools[ hi ];
				MergeToolData newlyAddedToolData = (MergeToolData)newlyAddedTool.Tag;

				int newIndex = this.Count;

				if ( null != this.unCustomizedTools )
				{
					if ( newlyAddedToolData.IsToolBeingReplaced )
					{
						newIndex = newlyAddedToolData.ParentTool.Index + 1;
					}
					else
					{
                        newIndex = 0;

						// Determine the proper index to add the tool at.
						//
						int curToolIndex = tools.IndexOf( newlyAddedTool );

                        for (int p = curToolIndex - 1; p >= 0; p--)
						{
                            ToolBase adjacentTool = tools[p];
							if ( !adjacentTool.VisibleResolved )
								continue;

							int index = this.List.IndexOf( adjacentTool );
							if ( index >= 0 )
							{
								newIndex = index + 1;
								break;
							}
						}
					}
				}

				this.InternalInsert( newIndex, newlyAddedTool );
				newlyAddedTool.InternalSetUnderlyingTool( newlyAddedToolData.ChildTool );				

				// Null out the tag since we no longer need it.
				//
				newlyAddedTool.Tag = null;
			}

			// Replace the contents of the uncustomized tools list (or the actual list
			// when there are no uncustomized tools) with the merged tools.
			//
			ArrayList theTools = this.unCustomizedTools ?? this.List;
			theTools.Clear();
			theTools.AddRange( tools );

			if ( null != this.unCustomizedTools )
			{
				foreach ( ToolBase tool in this.List )
				{
					// A merged instance tool without an underlying tool resolves through
					// the matching root tool's underlying tool.
					//
					if ( tool.IsMdiMergeTool && null == tool.UnderlyingToolRaw )
					{
						ToolBase rootTool = immediateManager.GetRootTool(tool);
                        if (rootTool != null &&
                                rootTool.GetType() == tool.GetType() &&
								rootTool.UnderlyingToolTypeID == tool.UnderlyingToolTypeID &&
								rootTool.UnderlyingToolRaw != null
								)
						{
							InstanceProps instanceProps = 
								tool.HasInstanceProps ? tool.InstanceProps : null;

							tool.InternalSetUnderlyingTool(rootTool.UnderlyingToolRaw);
							tool.InternalSetInstanceProps(instanceProps);
						}
					}
				}
			}


            int originalToolHoldersDeleted = 0;
            Dictionary<string, int> originalOccurances = new Dictionary<string, int>();
            for ( int i = 0; i < tools.Count; i++ )
			{
                ToolBase tool = tools[i];

				if ( tool.IsMdiMergeTool)
				{
					// Increment the cached index appropriately.
					//
					if ( 0 <= tool.CachedOwnerIndex )
						tool.CachedOwnerIndex += originalToolHoldersDeleted;
					else
						originalToolHoldersDeleted++;

                    string occurrenceKey = ((IKeyedSubObjectEx)tool).KeyLowercaseInterned;
                    int occurrence;
                    if ( !originalOccurances.TryGetValue(occurrenceKey, out occurrence) )
                        occurrence = 0;

                    if ( 0 <= tool.CachedOwnerOccurrence )
                        tool.CachedOwnerOccurrence += occurrence;
                    else
                        originalOccurances[occurrenceKey] = occurrence + 1;

					// We need to cache the merge tool position in owner after the merge.
					//
					tool.CacheMdiMergeToolPositionInOwner( );
				}
			}

			this.BumpVersion();
		}

		#endregion // MergeMdiChildTools

		#region ResetCustomizations

		internal void ResetCustomizations( )
		{
			ToolsCollectionBase underlyingCollection = this.ToolsCollectionToSynchronizeWith;
			if ( null != underlyingCollection )
			{
				underlyingCollection.ResetCustomizations( );
				return;
			}

			if ( this.isResettingCustomizations )
				return;

			try
			{
				this.isResettingCustomizations = true;

				if ( null != this.unCustomizedTools )
				{
					// Copy from the unCustomizedTools to the current list before
					// we reset the cached position in owner.
					//
					this.List.Clear( );
					this.List.AddRange( this.unCustomizedTools );

					foreach ( ToolBase tool in this.unCustomizedTools )
						tool.OnReAddedToCollection( this );

					this.ClearUnCustomizedTools( );
				}

				foreach ( ToolBase tool in this )
				{
					tool.ResetCachePositionInOwner( );
					tool.ResetState( );
				}

				this.BumpVersion( );

				this.NotifyPropChange( PropertyIds.Tools );
			}
			finally
			{
				this.isResettingCustomizations = false;
			}
		} 

		#endregion // ResetCustomizations

        #region RemoveHelper

        internal void RemoveHelper( ToolBase tool, bool honorReadOnlyStatus )
        {
			this.RemoveHelper( tool, honorReadOnlyStatus, false );
        }

		internal void RemoveHelper( ToolBase tool, bool honorReadOnlyStatus, bool allowRemoveForTemporaryToolbar )
        {
			if ( honorReadOnlyStatus && this.IsReadOnly )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_72") );

			if ( tool == null)
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_84") );

			this.LogicallyRemoveTool( tool, true, allowRemoveForTemporaryToolbar );
        }

        #endregion // RemoveHelper

		#region IsKeyInUnCustomizedList

		internal bool IsKeyInUnCustomizedList( string key )
		{
			if ( null == this.unCustomizedTools )
				return false;

			foreach ( IKeyedSubObjectEx keyedTool in this.unCustomizedTools )
				if ( String.Compare( keyedTool.KeyLowercaseInterned, key, true, CultureInfo.CurrentCulture ) == 0 )
					return true;

			return false;
		}
		
		#endregion // IsKeyInUnCustomizedList

		#region ValidateKeyChange

		internal void ValidateKeyChange( ToolBase rootTool, string newKey )
		{
			this.ValidateKeyDoesNotExist( newKey, rootTool );

			// update the tool key dictionary to reflect the new key.
			if ( null != this.KeyDictionary &&
				rootTool.SharedProps.RootTool == rootTool )
			{
				if ( keyDictionary.Contains( rootTool.Key ) )
					this.keyDictionary.Remove( rootTool.Key );

				this.keyDictionary.Add( newKey, rootTool );
			}
		}

		#endregion // ValidateKeyChange

		#endregion // Non-Public Instance Methods

		#region Private/Internal Instance Methods

		#region AddReplacementsForTools
		
		private void AddReplacementsForTools( bool replaceCustomizedTools, List<MergeToolData> requiredMergeToolsData )
		{
			UltraToolbarsManager activeMdiChildManager = this.ToolbarsManager.ActiveMdiChildManager;
			RootToolsCollection childRoots = null == activeMdiChildManager ? null : activeMdiChildManager.Tools;

			ArrayList unCustomizedTools = this.unCustomizedTools ?? this.List;
			ArrayList origTools = unCustomizedTools;
			ArrayList toolsToBeReplaced;

			if ( replaceCustomizedTools )
				toolsToBeReplaced = new ArrayList( this.List );
			else
				toolsToBeReplaced = new ArrayList( unCustomizedTools );

			if ( toolsToBeReplaced.Count < 1)
				return;

			toolsToBeReplaced.Sort( new AddReplacmentsComparer( ) );

			BitArray origToolReplacemenFlags = new BitArray( origTools.Count );

			for ( int i = 0; i < toolsToBeReplaced.Count; i++ )
			{
				ToolBase tool = (ToolBase)toolsToBeReplaced[i];

				if (!(tool is PopupMenuTool) && 
					tool.IsHiddenByMdiMerge && !tool.IsMdiMergeTool)
				{
					bool theToolJustGotReplacedThru1To1Match = false;

					// look to see if there is an existing tool that may
					// be replaced with this new copy
					for ( int j = 0; j < origTools.Count; j++ )
					{
						if (!origToolReplacemenFlags[j])
						{
							ToolBase existingTool = (ToolBase)origTools[j];

							if (existingTool.IsMdiMergeTool
								&& existingTool.UnderlyingToolTypeID == tool.UnderlyingToolTypeID
								&& object.ReferenceEquals(((IKeyedSubObjectEx)existingTool).KeyLowercaseInterned, ((IKeyedSubObjectEx)tool).KeyLowercaseInterned))
							{
								existingTool.IsHiddenByMdiMerge = false;

								origToolReplacemenFlags[j] = theToolJustGotReplacedThru1To1Match = true;

								break;
							}
						}
					}
	
					if ( !theToolJustGotReplacedThru1To1Match && ! IsReplacementToolAlreadyInAddList( tool, requiredMergeToolsData ) )
					{
						ToolBase replacementTool = null;

						if ( null != childRoots )
						{
							int index = childRoots.IndexOf( tool.Key );
							if ( index >= 0 )
							{
								ToolBase childTool = childRoots[ index ];
								if ( null != childTool && childTool.GetType( ) == tool.GetType( ) )
								{
									MenuMergeType mergeType = 
										UltraToolbarsManager.ResolveMergeType( tool, childTool );

									if ( MenuMergeType.Replace == mergeType )
										replacementTool = childTool;
								}
							}
						}

						if ( null != replacementTool )
						{
							tool.WasReplacedDuringMerge = true;

							requiredMergeToolsData.Add( new MergeToolData( replacementTool, tool, MenuMergeType.Replace, true ) );
						}
					}
				}
			}
		}

        #endregion // AddReplacementsForTools

        #region ClearUnCustomizedTools

        /// <summary>
		/// Discards the cached list of uncustomized tools.
		/// </summary>
		private void ClearUnCustomizedTools()
		{
			if ( null == this.unCustomizedTools )
				return;

			foreach ( ToolBase tool in this.unCustomizedTools )
			{
				tool.ClearUnCustomizedCache( );
			}

			this.unCustomizedTools = null;
		}

        #endregion // ClearUnCustomizedTools

		#region CloneIntoList

		internal List<ToolBase> CloneIntoList()
		{
			return this.CloneIntoList(false);
		}

        internal List<ToolBase> CloneIntoList(bool useUnCustomizedList)
        {
			ArrayList source = useUnCustomizedList && null != this.unCustomizedTools ? this.unCustomizedTools : this.List;

			List<ToolBase> toReturn = new List<ToolBase>(source.Count);
			
            foreach (ToolBase tool in source)
				toReturn.Add(tool);
			
			return toReturn;
        }
		#endregion // CloneIntoList		

        #region IsReplacementToolAlreadyInAddList

        private static bool IsReplacementToolAlreadyInAddList( ToolBase tool, List<MergeToolData> requiredMergeToolsData )
        {
			foreach ( MergeToolData data in requiredMergeToolsData )
				if ( data.ParentTool == tool && data.IsToolBeingReplaced )
					return true;

			return false;
        }

        #endregion // IsReplacementToolAlreadyInAddList

		#region SynchronizeUnCustomizedToolsOnAdd

		private void SynchronizeUnCustomizedToolsOnAdd( ToolBase toolAdded )
		{
			if ( !this.synchronizeUnCustomizedTools )
				return;

			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( null == this.unCustomizedTools || null == manager || manager.Customizing )
				return;

			// Determine where the tool was added into the list and add that same tool
			// into the uncustomized tools list right after the tool that comes before
			// it in the list.
			//
			int newIndex = this.List.IndexOf( toolAdded );
			int actualNewIndex = -1;

			if ( newIndex > 0 )
			{
				for ( int i = newIndex - 1; i >= 0; i-- )
				{
					ToolBase tool = this.List[ i ] as ToolBase;

					actualNewIndex = this.unCustomizedTools.IndexOf( tool );

					if ( actualNewIndex >= 0 )
						break;
				}
			}

			actualNewIndex++;

			if ( actualNewIndex >= this.unCustomizedTools.Count )
				this.unCustomizedTools.Add( toolAdded );
			else
				this.unCustomizedTools.Insert( actualNewIndex, toolAdded );
		}

		#endregion // SynchronizeUnCustomizedToolsOnAdd

		#region SynchronizeUnCustomizedToolsOnRemove

		private void SynchronizeUnCustomizedToolsOnRemove( ToolBase toolRemoved )
		{
			if ( !this.synchronizeUnCustomizedTools )
				return;

			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( null == this.unCustomizedTools || null == manager || manager.Customizing )
				return;

			if ( this.unCustomizedTools.Contains( toolRemoved ) )
				this.unCustomizedTools.Remove( toolRemoved );
		}

		#endregion // SynchronizeUnCustomizedToolsOnRemove

        #region EnsurePopupMenuToolsCollectionInSync

        private void EnsurePopupMenuToolsCollectionInSync( )
        {			
			UltraToolbarsManager manager = this.ToolbarsManager;
				
			// Don't synchronize while clearing the collection or while already synchronizing,
			// to avoid recursion.
			if ( null == manager || manager.Initializing || manager.Loading 
				 || this.synchronizingPopupMenuToolsCollection 
				 || this.clearingCollection )
				return;
			   
			ToolsCollectionBase underlyingCollection = this.ToolsCollectionToSynchronizeWith;

			if ( null == underlyingCollection || underlyingCollection == this )
				return;
			   
			underlyingCollection.EnsurePopupMenuToolsCollectionInSync( );

			if ( this.Version == underlyingCollection.Version && this.List.Count == underlyingCollection.List.Count )
				return;

			this.synchronizingPopupMenuToolsCollection = true;

			try
			{
				List<ToolBase> toolsToBeDisposed = new List<ToolBase>( this.Count + 1 );
				 
				int count = Math.Max( underlyingCollection.Count, this.Count );

				for ( int i = 0; i < count; i++ )
				{
					ToolBase lhsTool = null, rhsTool = null;

					// The collections are synchronized based on the logical position.
					//
					if ( underlyingCollection.Count > i )
						lhsTool = underlyingCollection[ i ];
					
					if ( this.Count > i )
						rhsTool = this[ i ];
				    
					if ( null != rhsTool && null != lhsTool 
						&& rhsTool.IsSameLogicalTool( lhsTool ) 
						&& rhsTool.HasSameInstanceProps( lhsTool ) )
					{
						// If the instance props on the right hand side tool is null,
						// use the left hand side tool's instance props. This can be
						// the case when the right hand side tool is a shared tool.
						//
						if ( !rhsTool.HasInstanceProps )
							rhsTool.InternalSetInstanceProps( lhsTool.InstanceProps );

						rhsTool.IsHiddenByMdiMerge = lhsTool.IsHiddenByMdiMerge;
					}
					else
					{
						bool mapped = false;

						// First look up the left hand tool in the toolsToBeDisposed to map it.
						//
						if ( null != lhsTool )
						{
							for ( int j = 0; j < toolsToBeDisposed.Count; j++ )
							{
								ToolBase rhsTool2 = toolsToBeDisposed[ j ];
								if ( rhsTool2.IsSameLogicalTool( lhsTool ) && rhsTool2.HasSameInstanceProps( lhsTool ) )
								{
									this.List.Insert( i, rhsTool2 );
									toolsToBeDisposed.RemoveAt( j );
									mapped = true;

									rhsTool2.IsHiddenByMdiMerge = lhsTool.IsHiddenByMdiMerge;
									break;
								}
							}
						}

						if ( !mapped )
						{
							if ( null != rhsTool )
							{
								// Remove tools at this position until one matches the left hand tool.
								for ( int j = i; j < this.Count; )
								{
									rhsTool = this[ i ];
									if ( null != lhsTool && rhsTool.IsSameLogicalTool( lhsTool ) && rhsTool.HasSameInstanceProps( lhsTool ) )
									{
										mapped = true;
										break;
									}

									toolsToBeDisposed.Add( rhsTool );
									this.List.RemoveAt( i );
								}
							}

							if ( !mapped )
							{
								// Put a clone of the underlying collections' tool into this,
								// rather than mapping it to the underlying collections' instance.
								// This way the current tools collection doesn't end up with the
								// same tools as the underlying collection.
								//
								if ( null != lhsTool )
									this.InternalAdd( lhsTool.CloneForMenuInstance( ) );
							}
						}
					}
				}

				for ( int i = 0; i < toolsToBeDisposed.Count; i++ )
				{
					ToolBase tool = toolsToBeDisposed[ i ];
					tool.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				}
			}
			finally
			{
				this.version = underlyingCollection.Version;
			   
				this.synchronizingPopupMenuToolsCollection = false;
			}
        }

		#endregion // EnsurePopupMenuToolsCollectionInSync

        #region LogicallyRemoveTool

        private void LogicallyRemoveTool( ToolBase tool, bool notifyListeners )
		{
			this.LogicallyRemoveTool( tool, notifyListeners, false );
		}
        
		private void LogicallyRemoveTool( ToolBase tool, bool notifyListeners, bool allowRemoveForTemporaryToolbar )
		{
			if ( this.OwnerIsToolbarsManager )
				RemoveToolFromAllInstanceCollections( tool );
			else
			{
				tool.SharedProps.ToolInstances.InternalRemove( tool, false );

				PopupMenuTool popupMenuTool = tool as PopupMenuTool;
				if ( null != popupMenuTool )
					popupMenuTool.VerifySettingsToolOwner( );
			}

			PopupToolBase popupOwner = this.Owner as PopupToolBase;

			// if this is directly under a popup tool, remove the tool from the collection
			// it is synchronized with. This is not done for a temporary toolbar unless 
			// explicitly allowed.
			//
			if ( popupOwner != null 
				&& popupOwner.IsToolsContainer
				&& (!this.OwnerIsTemporaryToolbar || allowRemoveForTemporaryToolbar))
			{
				ToolsCollectionBase tools = this.ToolsCollectionToSynchronizeWith;

				if ( null == tools && null != this.OwningPopupMenu && !this.OwningPopupMenu.IsRootTool )
					// The tools collection owning popup menu isn't the root popup menu.
					throw new InvalidOperationException( SR.GetString("LE_V2_Exception_78") );

				if ( null == tools )
					tools = this;

				bool removeCallWasSuccessful = tools.InternalRemove( tool, false );

				// Remove the tool from instances collection if it's there
				//
				for ( int i = tool.SharedProps.ToolInstances.Count - 1; i >= 0; i-- )
				{
					ToolBase curInstance = tool.SharedProps.ToolInstances[ i ];
					if ( curInstance.HasSameInstanceProps( tool ) )
						tool.SharedProps.ToolInstances.InternalRemove( curInstance, false );
				}

				// Refresh the contents of the open popup, if any.
				//
				if ( popupOwner.IsOpen )
				{
					popupOwner.RefreshDropDownContents( );
				}
				else
				{
					foreach ( ToolBase instanceTool in popupOwner.SharedProps.ToolInstances )
					{
						PopupToolBase popupTool = (PopupToolBase)instanceTool;

						if ( null != popupTool && popupTool.IsOpen )
						{
							popupTool.RefreshDropDownContents( );
							break;
						}
					}
				}
				
				if ( removeCallWasSuccessful && notifyListeners )
				{
					tools.NotifyPropChange( PropertyIds.Tools );
				}

				return;
			}

			if ( this.OwnerIsApplicationMenuArea )
			{
				ApplicationMenu appMenu = this.OwningApplicationMenuArea.ApplicationMenu;
				bool isSuccess = InternalRemove( tool, false );
				
				if ( appMenu.IsOpen )
					appMenu.RefreshDropDownContents( );

				if ( isSuccess && notifyListeners )
					this.NotifyPropChange( PropertyIds.Tools );

				return;
			}

			InternalRemove( tool, notifyListeners );
		}

		#endregion // LogicallyRemoveTool

		#region LogicallyRemoveAllTools

		private void LogicallyRemoveAllTools()
		{
			object[] toReturn = this.All;

            for (int i = toReturn.Length - 1; i >= 0; i--)
			{
                ToolBase tool = toReturn[i] as ToolBase;

                // remove the tool from our collection
                LogicallyRemoveTool(tool, false);
            }
        }

        #endregion // LogicallyRemoveAllTools

        #region OnAboutToModifyCollection

        private void OnAboutToModifyCollection( )
		{
			this.VerifyUncustomizedToolsCached( true );
		}

		#endregion // OnAboutToModifyCollection

		internal void VerifyUncustomizedToolsCached( bool onlyWhenCustomizing )
		{
			UltraToolbarsManager mgr = this.ToolbarsManager;

			if ( !this.synchronizingPopupMenuToolsCollection && null != mgr )
			{
				if( onlyWhenCustomizing && !mgr.Customizing )
					return;

				if ( mgr.IsDesignMode )
					return;

				if ( null != this.unCustomizedTools )
					return;

				// Only toolbars and the collections of application menu areas, popup menus and
				// ribbon groups that aren't synchronized with another collection keep
				// uncustomized tools.
				if ( !this.OwnerIsToolbar )
				{
					if ( ! ( this.OwnerIsApplicationMenuArea || this.OwnerIsPopupMenu || this.OwnerIsRibbonGroup ) ||
						null != this.ToolsCollectionToSynchronizeWith )
						return;
				}
			
				if ( 0 == this.Count )
				{
					this.unCustomizedTools = new ArrayList( 10 );
				}
				else
				{
					// make a copy of the current list.
					this.unCustomizedTools = this.List.Clone( ) as ArrayList;

					for ( int i = 0; i < this.Count; i++ )
					{
						if ( !this[ i ].IsMdiMergeTool )
							this[ i ].CachePositionInOwner( );
                        else
                            this[ i ].CacheMdiMergeToolPositionInOwner( );
					}
				}
			}
		}

		#region RemoveToolFromAllInstanceCollections

		// Removes a tool from all the instance collections if the given tool is a root tool instance.
		//
		private static void RemoveToolFromAllInstanceCollections( ToolBase rootTool )
		{
			object[] tools = rootTool.SharedProps.ToolInstances.All;

			foreach ( ToolBase tool in tools )
			{
				if ( tool.IsRootTool )
					continue;

				ToolsCollectionBase parentCollection = tool.ParentCollection;

				if ( parentCollection != null && parentCollection.Owner is UltraTaskPaneToolbar )
				{
					parentCollection.RemoveHelper( tool, false );
				}
				else if ( tool.OwnerIsMenuInternal && tool.OwningMenuInternal.IsRootTool )
				{
					parentCollection.Remove( tool );
				}
				else if ( tool.OwnerIsToolbarInternal )
				{
					parentCollection.RemoveHelper( tool, false );
				}
				else if ( tool.OwnerIsRibbonGroup )
				{
					parentCollection.RemoveHelper( tool, false );
				}
				else if ( tool.OwnerIsApplicationMenuArea )
				{
					parentCollection.Remove( tool );
				}
			} 
		} 

		#endregion // RemoveToolFromAllInstanceCollections
		
		#region ValidateKeyIsntUsed

		// To improve performance, the key dictionary is used when it exists. Otherwise
		// small collections are checked directly and larger ones are checked through IndexOf.
		//
		private void ValidateKeyIsntUsed(string key)
		{
			if ( this.keyDictionary != null )
			{
				if ( this.keyDictionary.Contains( key ) )
					base.ValidateKeyDoesNotExist( key );

				return;
			}

			if ( this.Count < 40 )
			{
				base.ValidateKeyDoesNotExist( key );
				return;
			}

			int index = this.IndexOf( key );
			if ( index >= 0 )
				base.ValidateKeyDoesNotExist( key );
		}

		#endregion // ValidateKeyIsntUsed

		#endregion // Private/Internal Instance Methods

		#region Nested Types

		#region MergeToolData Class

		internal class MergeToolData
		{
			private ToolBase childTool;
			private ToolBase parentTool;

			private bool isToolBeingReplaced;
			private MenuMergeType mergeType;

			internal MergeToolData( ToolBase childTool, ToolBase parentTool, MenuMergeType mergeType )
			{
				this.childTool = childTool;
				this.parentTool = parentTool;
				this.mergeType = mergeType;
			}

			internal MergeToolData( ToolBase childTool, ToolBase parentTool, MenuMergeType mergeType, bool isToolBeingReplaced )
			{
				this.childTool = childTool;
				this.parentTool = parentTool;
				this.mergeType = mergeType;

				this.isToolBeingReplaced = isToolBeingReplaced;
			}

			internal ToolBase ChildTool { get { return this.childTool; } }
			internal ToolBase ParentTool { get { return this.parentTool; } }
			internal MenuMergeType MergeType { get { return this.mergeType; } }
			internal bool IsToolBeingReplaced { get { return this.isToolBeingReplaced; } }

		} 

		#endregion // MergeToolData Class

		#region ToolMergeComparer Class

		internal class ToolMergeComparer : IComparer<ToolBase>
		{
			private ToolMergeComparer( ) { }

			public static readonly ToolMergeComparer Instance = new ToolMergeComparer( );

			public int Compare( ToolBase tool1, ToolBase tool2 )
			{
				if ( null == tool1 || null == tool2 )
					return 0;

                // The keys are interned so they can be compared by reference.
                if (object.ReferenceEquals(((IKeyedSubObjectEx)tool1).KeyLowercaseInterned, ((IKeyedSubObjectEx)tool2).KeyLowercaseInterned))
				{
                    ToolTypeID toolTypeID1 = tool1.UnderlyingToolTypeID;
					ToolTypeID toolTypeID2 = tool2.UnderlyingToolTypeID;

					if ( toolTypeID1 != toolTypeID2 )
					{
						if ( null == toolTypeID1 )
							return -1;
						else if ( null == toolTypeID2 )
							return 1;

						// If the two tool types are not 
						// the same, then compare their type indexes.
                        if (toolTypeID1.Index < toolTypeID2.Index)
                            return -1;

						if ( toolTypeID1.Index > toolTypeID2.Index )
							return 1;
					}

					int tool1Occurance = tool1.OwnerOccurrence;
					int tool2Occurance = tool2.OwnerOccurrence;

					// Merged popup menu tools are not ordered by occurrence number.
					// If the owners are different, then the merged tools
					// are different and we don't want them to be compared.
					//
					if ( tool1 is PopupMenuTool && tool1.IsMdiMergeTool ||
						tool2 is PopupMenuTool && tool2.IsMdiMergeTool 
						&& tool1.OwnerInternal != tool2.OwnerInternal )
						return 0;

					// If the tool keys and the tool types are the same, then see which
					// one has a smaller count.
					if (tool1Occurance < tool2Occurance)
						return -1;

					if (tool1Occurance > tool2Occurance)
						return 1;

                    return 0;
				}

                return string.Compare(((IKeyedSubObjectEx)tool1).KeyLowercaseInterned, ((IKeyedSubObjectEx)tool2).KeyLowercaseInterned, false, CultureInfo.CurrentCulture);
            }
		} 

		#endregion // ToolMergeComparer Class

		#region ToolMergeOrderComparer Class

		private class ToolMergeOrderComparer : IComparer<ToolBase>
		{
			private ToolMergeOrderComparer( ) { }

			public static readonly ToolMergeOrderComparer Instance = new ToolMergeOrderComparer();

			#region IComparer Members

			int IComparer<ToolBase>.Compare( ToolBase tool1, ToolBase tool2 )
			{
				if ( null == tool1 || null == tool2 )
					return 0;

				int toolSortOrder1 = tool1.MergeOrderResolved;
				int toolSortOrder2 = tool2.MergeOrderResolved;
				
				if ( toolSortOrder1 < toolSortOrder2 )
					return -1;
				else if ( toolSortOrder1 > toolSortOrder2 )
					return 1;

				// Make the instance tool created to host the child tool show up 
				// after the root tool.
				//
				bool createdToHostChild1 = tool1.WasInstanceCreatedToHostChildTool;
				bool createdToHostChild2 = tool2.WasInstanceCreatedToHostChildTool;
				if ( createdToHostChild1 != createdToHostChild2 )
				{
					if ( createdToHostChild2 )
						return -1;
					else if ( createdToHostChild1 )
						return 1;
				}

				int localToolsCollectionSortOrder1 = tool1.OwnerIndex;
				int localToolsCollectionSortOrder2 = tool2.OwnerIndex;

				if ( localToolsCollectionSortOrder1 < 0 ) localToolsCollectionSortOrder1 = 10000;
				if ( localToolsCollectionSortOrder2 < 0 ) localToolsCollectionSortOrder2 = 10000;

				if ( localToolsCollectionSortOrder1 < localToolsCollectionSortOrder2 )
					return -1;
				else if ( localToolsCollectionSortOrder1 > localToolsCollectionSortOrder2 )
					return 1;

				// At this point the two tools are equal. If one of the tools is an MDI
				// merge placeholder tool that is replacing the other tool, the placeholder
				// tool should be sorted after the other tool.
				//
				bool isFirstToolPlaceholder  = tool1 is MdiMergePlaceholderTool;
				bool isSecondToolPlaceholder = tool2 is MdiMergePlaceholderTool;

				if ( isFirstToolPlaceholder || isSecondToolPlaceholder )
				{
					if ( isFirstToolPlaceholder )
					{
						ToolsCollectionBase.MergeToolData mergeToolData = tool1.Tag as ToolsCollectionBase.MergeToolData;

						if ( null != mergeToolData && mergeToolData.ParentTool == tool2 )
							return 1;
					}

					if ( isSecondToolPlaceholder )
					{
						ToolsCollectionBase.MergeToolData mergeToolData = tool2.Tag as ToolsCollectionBase.MergeToolData;

						if ( null != mergeToolData && mergeToolData.ParentTool == tool1 )
							return -1;
					}
				}

				return 0;
			}

			#endregion
		}

		#endregion // ToolMergeOrderComparer Class

		#region AddReplacmentsComparer Class

		private class AddReplacmentsComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				ToolBase tool1 = x as ToolBase;
				ToolBase tool2 = y as ToolBase;
                
				// sort the merged or replaced tools first in case there are multiple matching keys
				if ( object.ReferenceEquals( ((IKeyedSubObjectEx)tool1).KeyLowercaseInterned, ((IKeyedSubObjectEx)tool2).KeyLowercaseInterned ) &&
					(tool1.IsMdiMergeTool || null != tool1.UnderlyingToolRaw || tool1.WasReplacedDuringMerge) !=
					(tool2.IsMdiMergeTool || null != tool2.UnderlyingToolRaw || tool2.WasReplacedDuringMerge) )
				{
					if (tool1.IsMdiMergeTool || null != tool1.UnderlyingToolRaw || tool1.WasReplacedDuringMerge)
						return -1;
					else
						return 1;
				}
				
				// Sort the other tools by their index.
				// 
				int index1 = tool1.Index;
				int index2 = tool2.Index;

				if ( index1 < index2 )
					return -1;
				else if ( index1 > index2 )
					return 1;

                return 0;
			}
		}
		
		#endregion // AddReplacmentsComparer Class

        #region MergedToolsAddedComparer Class

        /// <summary>
		/// Compares two tools based on their order in the parent tools list.
		/// </summary>
		private class MergedToolsAddedComparer : IComparer<ToolBase>
		{
			private List<ToolBase> parentTools;

			internal MergedToolsAddedComparer( List<ToolBase> parentTools )
			{
				this.parentTools = parentTools;
			}

			public int Compare( ToolBase tool1, ToolBase tool2 )
			{
				int lhsIndex = this.parentTools.IndexOf( tool1 );
				int rhsIndex = this.parentTools.IndexOf( tool2 );
				
				if ( lhsIndex < rhsIndex )
					return -1;
				else if ( lhsIndex > rhsIndex )
					return 1;

				return 0;
			}
        }
	    #endregion // MergedToolsAddedComparer Class

        #region ToolsCollectionUITypeEditor

        public sealed class ToolsCollectionUITypeEditor : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.None;
            }
        }

        #endregion //ToolsCollectionUITypeEditor

        #region ToolsCollectionConverter

        /// <summary>
        /// A type descriptor class that allows the property browser to expand the ToolCollection
        /// settings class
        /// </summary>
        public class ToolsCollectionConverter : TypeConverter
        {
            /// <summary>
            /// Determines if children properties are supported.
            /// </summary>
            /// <param name="context"></param>
            /// <returns></returns>
            public override bool GetPropertiesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            /// <summary>
            /// Allows the properties to be expanded.
            /// </summary>
            /// <param name="context"></param>
            /// <param name="value"></param>
            /// <param name="attributes"></param>
            /// <returns></returns>
            public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
            {
                PropertyDescriptorCollection props = null;

                ToolsCollectionBase tb = value as ToolsCollectionBase;

                if (tb != null && tb.Count > 0)
                {
                    PropertyDescriptor[] descriptors = new PropertyDescriptor[tb.Count];
                    
                    int i = 0;
                    int maxDigits = (tb.Count - 1).ToString().Length;

                    foreach (ToolBase tool in tb)
                    {
                        StringBuilder sb = new StringBuilder();

                        string num = i.ToString();

                        if (num.Length < maxDigits)
                            sb.Append(new string(' ', maxDigits - num.Length));

                        sb.Append(num);

                        string key = tool.Key;

                        if (key != null && key.Length > 0)
                        {
                            sb.Append(" - ");
                            sb.Append(key);
                        }

                        descriptors[i] = new ToolPropertyDescriptor(tool, sb.ToString());

                        ++i;
                    }

                    props = new PropertyDescriptorCollection(descriptors);

                }
                return props;
            }
        }

        #endregion //ToolsCollectionConverter

        #region ToolPropertyDescriptor

        /// <summary>
        /// A proxy for a tool being managed by a ToolbarsManager. Used by the ToolsCollectionConverter to show the
        /// tools in the toolbarsmanager during the expansion of the tools collection
        /// </summary>
        private class ToolPropertyDescriptor : PropertyDescriptor
        {
            private ToolBase tool;

            public ToolPropertyDescriptor(ToolBase tool, string name)
                : base(name, null)
            {
                this.tool = tool;
            }

            /// <summary>
            /// Returns the name of the ToolBase type as the category
            /// </summary>
            public override string Category
            {
                get { return typeof(ToolBase).Name; }
            }

            /// <summary>
            /// Returns typeof(ToolBase)
            /// </summary>
            public override Type ComponentType
            {
                get { return typeof(ToolBase); }
            }

            /// <summary>
            /// Returns false for ToolPropertyDescriptor.
            /// </summary>
            public override bool IsReadOnly
            {
                get { return false; }
            }

            /// <summary>
            /// Returns 'typeof(ToolBase)'
            /// </summary>
            public override Type PropertyType
            {
                get { return typeof(ToolBase); }
            }

            /// <summary>
            /// Determines if the value of this property can be reset.
            /// </summary>
            /// <param name="component">The object to test</param>
            /// <returns></returns>
            public override bool CanResetValue(object component)
            {
                return true;
            }

            /// <summary>
            /// Retrieves the value of this property for the specified component.
            /// </summary>
            /// <param name="component">The object to retrieve the value from</param>
            /// <returns></returns>
            public override object GetValue(object component)
            {
                return this.tool;
            }

            /// <summary>
            /// Resets the value for the specified component.
            /// </summary>
            /// <param name="component">The object to reset the value of</param>
            public override void ResetValue(object component)
            {
                this.tool.Reset();
            }

            /// <summary>
            /// Sets the value for the specified component.
            /// </summary>
            /// <param name="component">The object to set the value of</param>
            /// <param name="value">The new value</param>
            public override void SetValue(object component, object value)
            {
            }

            /// <summary>
            /// Returns true
            /// </summary>
            /// <param name="component">The object to test</param>
            public override bool ShouldSerializeValue(object component)
            {
                return true;
            }
        }

        #endregion //ToolPropertyDescriptor
        #endregion Nested Types
    }	

    #endregion // ToolsCollectionBase Class
}
