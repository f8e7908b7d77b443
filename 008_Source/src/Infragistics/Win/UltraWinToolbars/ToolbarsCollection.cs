namespace Infragistics.Win.UltraWinToolbars
{

    #region Using directives



    using System;

    using System.Runtime.Serialization;

    using System.Collections;

    using System.Collections.Generic;

    using System.Security.Permissions;

    using Infragistics.Shared;

    using Infragistics.Shared.Serialization;

    using System.ComponentModel;

    using System.Drawing.Design;

    #endregion //Using directives
    
    /// <summary>
    /// Collection of <see cref="UltraToolbar"/> objects found in an <see cref="UltraToolbarsManager"/>
    /// </summary>
    /// <example>
    ///The following code creates a previously 'undefined' Toolbar and adds it to the end of the UltraToolbarsManager toolbar collection.
    /// <code><![CDATA[
    /// Dim newToolbar As New UltraWinToolbars.UltraToolbar
    /// 
    /// newToolbar.Key = "MyNewToolbar"
    /// newToolbar.Header.Text = "My New Toolbar"
    /// 
    /// Me.UltraToolbarsManager1.Toolbars.Add(newToolbar)
    /// ]]></code>
    /// </example>
    [Serializable]
    [Editor(typeof(ToolbarsCollection.ToolbarsCollectionUITypeEditor), typeof(UITypeEditor))]
    [TypeConverter(typeof(ToolbarsCollection.ToolbarsCollectionConverter))]
	public class ToolbarsCollection : 
					KeyedSubObjectsCollectionBase,
				    ISerializable,
					IEnumerable<UltraToolbar>
    {
        internal const string MDI_MAIN_MENU_RESERVED_KEY = "_mdi.mainmenu.reserved.key_";
        internal const string MDI_CHILD_TOOLBAR_RESERVED_KEY = "_mdichild.toolbar.reserved.key_";

        // This is used to make sure no one creates an MDI child toolbar with this key, which will cause duplicate 
        // key exceptions for MDI child toolbars that gets created during InitializeLayout of UltraToolbarsManager. 
        //
        internal const string MDI_CHILD_TOOLBAR_TYPE_COLLISION_KEY = "_mdichild.merge.collision.key_";

        #region UltraDropDownEnumerator Class


		/// <summary>
		/// Enumerator for toolbar collection
		/// </summary>
		public class ToolbarEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// ToolbarEnumerator constructor
			/// </summary>
			/// <param name="toolbars"></param>
			public ToolbarEnumerator( ToolbarsCollection toolbars ) : base ( toolbars ) {}
			
			/// <summary>
			/// Returns the current toolbar in the enumeration
			/// </summary>
			public new UltraToolbar Current{get{	return ( UltraToolbar )((IEnumerator)this).Current; }}
		}


		#endregion UltraDropDownEnumerator Class

		private UltraToolbarsManager toolbarsManager;

		private int initialCapacity = 10;

        #region Constructor
        /// <summary>
        /// ToolbarsCollection constructor
        /// </summary>
        internal ToolbarsCollection(UltraToolbarsManager toolbarsManager)
        {
            this.toolbarsManager = toolbarsManager;
        }
        #endregion // Constructor

        #region GetObjectData

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Utils.SerializeProperty(info, "Count", this.Count);

			bool serializeAll = (context.Context is bool) ? (bool)context.Context : false;

			for ( int i = 0; i < this.Count; i++ )
			{
				if ( serializeAll || this[i].IsStockToolbar ) 
					Utils.SerializeProperty(info, i.ToString(), this[i]);
			}
			
			this.SerializeTag(info);
		}

		#endregion GetObjectData

		#region Constructor (SerializationInfo)

		/// <summary>
		/// Constructor for deserialization
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected ToolbarsCollection(SerializationInfo info, StreamingContext context)
		{
			// create a local var for the count. Since Capacity will be set to it's max value
			// we don't need to worry about multipl resizings
			//
			int count = 0;

			foreach (SerializationEntry entry in info)
			{
				if ( entry.Value is UltraToolbar )
				{
					UltraToolbar toolbar = (UltraToolbar)Utils.DeserializeProperty( entry, typeof( UltraToolbar ), null );

					if ( toolbar != null )
						this.List.Add( toolbar );
				}
				else
				{
					switch ( entry.Name )
					{
						case "Count":
							count = (int)Utils.DeserializeProperty( entry, typeof( int ), count );
							this.initialCapacity = Math.Max( this.initialCapacity, count );
							break;
						case "Tag":
							this.DeserializeTag( entry );
							break;
						default:
							break;
					}
				}
			}
			
		}

		#endregion // Constructor (SerializationInfo)

        #region Implementation of IEnumerable<UltraToolbar>
        IEnumerator<UltraToolbar> System.Collections.Generic.IEnumerable<UltraToolbar>.GetEnumerator( ) {
            for ( int i = 0; i < this.Count; i++ )
                yield return this[i];
        }
		#endregion Implementation of IEnumerable<UltraToolbar>

        #region Properties

            #region All

        /// <summary>
        /// Returns or sets all of the <see cref="UltraToolbar"/> objects in the collection
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// You specify /return an array of objects that is to contain all of the items in the collection.
        /// </para>
        /// </remarks>
        /// <seealso cref="IsReadOnly"/>
        /// <seealso cref="KeyedSubObjectCollectionBase.Count"/>		
        public override object[] All
        {
            set
            {
                throw new NotSupportedException();				
            }
        }

            #endregion //All

            #region AllowDuplicateKeys
            /// <summary>
            /// Returns or sets a value indicating whether the <see cref="ToolbarsCollection"/> allows multiple items with the same key
            /// </summary>
            /// <remarks>
            /// <para class="body">
            /// This property determines whether items with the same key can be added to the collection.
            /// </para>
            /// <para class="note"><b>Note:</b> You can't set this property to false if the collection already contains items with duplicate keys.</para>
            /// </remarks>
            /// <seealso cref="AllowEmptyKeys"/>
            public override bool AllowDuplicateKeys
            {
                get
                {
                    return false;
                }
            }
            #endregion //AllowDuplicateKeys

        #region AllowEmptyKeys
        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="ToolbarsCollection"/> allows empty and null keys.
        /// </summary>
        /// <seealso cref="AllowDuplicateKeys"/>
        public override bool AllowEmptyKeys
        {
            get
            {
                return false;
            }
        }
		#endregion //AllowEmptyKeys

			#region Item Property
		/// <summary>
		/// Retrieves a UltraToolbar at a given collection index. (see also: Item[string])
		/// </summary>
		/// <remarks>
		/// <p class="body">When using this method the collection index will be based on the tool's current index in the collection.</p>
		/// </remarks>
		/// <seealso cref="UltraToolbar.Index"/>
		public UltraToolbar this[int index]
		{
			get{ return ( UltraToolbar )this.GetItem( index );	}
		}

			#endregion //Item Property

			#region Item Property Item [ String ]
		/// <summary>
		/// Retrieves a UltraToolbar from the collection based on it's <see cref="UltraToolbar.Key"/> property (See also: Item[int])
		/// </summary>
		/// <remarks>
		/// <p class="body">You specify a key to locate the required item, which must previously have been added to the collection.</p>
		/// </remarks>
		/// <seealso cref="UltraToolbar.Key"/>
		public UltraToolbar this[string key]
		{
			get{ return ( UltraToolbar )this.GetItem( key ); }
		}

        #endregion //Item Property Item [ String ]

            #region InitialCapacity

        /// <summary>
        /// Returns the initial capacity of the toolbars collection.
        /// </summary>
		protected override int InitialCapacity { get { return this.initialCapacity; } }

            #endregion //InitialCapacity

            #region IsReadOnly

        /// <summary>
        /// Returns or sets a value indicating whether the <see cref="ToolbarsCollection"/> is read-only.
        /// </summary>
        /// <remarks>
        /// You can use the <b>IsReadonly</b> property to determine when the collection has been prevented from allowing new items to be added to it.
        /// </remarks>
        /// <seealso cref="KeyedSubObjectCollectionBase.All"/>
        public override bool IsReadOnly 
        { 
            get 
            {
                return false;				
            } 
        }
	
		#endregion IsReadOnly

            #region ToolbarsManager
        /// <summary>
        /// Returns a reference to the owning control.
        /// </summary>
        public UltraToolbarsManager ToolbarsManager
        {
            get{ return this.toolbarsManager; }
        }
        #endregion //ToolbarsManager

        #endregion //Properties	

         #region Methods

             #region Add

		/// <summary>
		/// Adds a toolbar to the toolbar manager collection (for backward compatibility)
		/// </summary>
		/// <param name="toolbar">New <b>UltraToolbar</b> object</param>
		/// <returns>The index that the toolbar was inserted at</returns>
		/// <exception cref="ArgumentException">If the tool is null</exception>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public int Add( UltraToolbar toolbar )
		{
			if ( toolbar == null )
			{
				throw new ArgumentException(SR.GetString("LE_V2_Exception_57"));
			}

            // Don't allow external toolbars to be included in the collection.
            // 
            if ( null != toolbar.ToolbarsManager && toolbar.ToolbarsManager != this.ToolbarsManager )
                throw new ArgumentException( SR.GetString( "CantAddExternalToolbar" ) );

			int insertedAt = this.InternalAdd( toolbar, false );

			if ( null != this.ToolbarsManager && this.ToolbarsManager.Customizing )
			{
                ToolbarModifiedEventArgs args = new ToolbarModifiedEventArgs (toolbar, ToolbarChangeType.Created);
				this.ToolbarsManager.FireEvent ( ToolbarEventIds.ToolbarModified, args );
			}

			return insertedAt;
		}

		#endregion //Add

		#region AddRange

		/// <exclude />
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void AddRange( UltraToolbar[] toolbars )
		{
			foreach ( UltraToolbar toolbar in toolbars )
				this.Add( toolbar );
		}

		#endregion AddRange

		#region AddToolbar

		/// <summary>
		/// Adds a new toolbar to the end of the ToolbarsCollection
		/// </summary>
		/// <param name="key">The key for the new toolbar</param>
		/// <returns>the recently added toolbar</returns>
		/// <exception cref="ArgumentException"><Paramref name="key"/> of the tool already exists in the collection.</exception>
		public UltraToolbar AddToolbar( String key )
		{
			// make sure the key isn't already used by another tool
			this.ValidateKeyDoesNotExist( key );


			UltraToolbar newRow = new UltraToolbar( key );

			this.InternalAdd( newRow, false );

			return newRow;
		}

		#endregion AddToolbar

		#region AddToolbarRange

		/// <summary>
		/// Adds a new toolbars to the end of the ToolbarsCollection with the speified keys
		/// </summary>
		/// <param name="keys">Array of keys</param>
		/// <exception cref="ArgumentException"></exception>
		public void AddToolbarRange( String[] keys )
		{
			foreach ( String key in keys )
				this.AddToolbar( key );
		}

		#endregion AddToolbarRange

		#region Clear
		/// <summary>
		/// Removes all elements from a <see cref="ToolbarsCollection"/>.
		/// </summary>
		public void Clear()
		{
            // We need to unparent the tools and visibility rules from the toolbars.
            // 
            foreach ( UltraToolbar toolbar in this )
            {
                toolbar.Tools.Clear( );
                
                // Un-position it if it's docked.
                //
                this.ToolbarsManager.RemoveToolbarFromDockArea( toolbar );
                
                // Destroy the floating window if any.
                //
                this.ToolbarsManager.DestroyFloatingWindowForToolbar( toolbar );

                // Destroy the pager control if any.
                // 
                this.toolbarsManager.DestroyPagerControlForToolbar( toolbar );

                // remove the listener
                toolbar.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            }

            this.InternalClear();

            NotifyPropChange(PropertyIds.Toolbars);
		}

		#endregion //Clear
			
			#region GetEnumerator
		
		/// <summary>
		/// Used to enumerate the indiviual toolbars in a ToolbarsCollection
		/// </summary>
		/// <returns>ToolbarEnumerator</returns>
		public ToolbarEnumerator GetEnumerator()
		{
			return new ToolbarEnumerator( this );
		}

			#endregion //GetEnumerator
		
			#region Remove
		
		/// <summary>
		/// Removes the specified toolbar
		/// </summary>
		/// <param name="toolbar">The <b>UltraToolbar</b> to be removed from the collection.</param>
		/// <exception cref="ArgumentException">If tool is null or if the tool being removed is a dynamic tool</exception>
		public void Remove( UltraToolbar toolbar )
		{
            if ( toolbar == null)
			{
				throw new ArgumentException (SR.GetString("LE_V2_Exception_58"));
			}
            
			this.InternalRemove( toolbar );
		}
		

			#endregion //Remove
	
			#region RemoveAt
		
		/// <summary>
		/// Removes the <b>UltraToolbar</b> at the specified index.
		/// </summary>
		/// <param name="index">The index where the dropdown to be removed resides.</param>
		/// <exception cref="ArgumentException">If <paramref name="index"/> of tool being removed is a dynamic tool</exception>
		public void RemoveAt( int index )
		{
			if ( index > this.Count || index < 0 )
			{
				throw new ArgumentException (SR.GetString("LE_V2_Exception_8"));
			}

			UltraToolbar toolbar = this[index];

			if ( null != toolbar )
				this.InternalRemove( toolbar );
		}

		#endregion //RemoveAt
			
            #region ToString
		/// <summary>
		/// Returns string representation of the ToolbarsCollection. Empty String.
		/// </summary>
		/// <returns>String</returns>
		public override string ToString()
		{
			return string.Empty;
		}

			#endregion //ToString
			
		#endregion //Methods

		#region Private/Internal members

			#region AddToolbarsToDockAreas
		internal void AddToolbarsToDockAreas()
		{
			// Add the toolbars in the correct order.
			//
			UltraToolbar[] toolbarsArr = (UltraToolbar[])this.All;
			System.Array.Sort( toolbarsArr, new ToolbarDockOrderComparer( ) );
			foreach ( UltraToolbar toolbar in toolbarsArr )
			{
				if ( toolbar.VisibleResolved )
					this.toolbarsManager.AddToolbarToDockArea( toolbar );
			}
		}

			#endregion //AddToolbarsToDockAreas

			#region Initialize

		internal void Initialize( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;

			foreach ( UltraToolbar toolbar in this )
			{
				toolbar.Initialize( this );

                if (toolbar.IsMdiMergeToolbar )
                    toolbar.IsHiddenByMdiMerge = true;

                // listen to Changes
                toolbar.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			}

        }

			#endregion //Initialize

			#region InternalAdd

        internal int InternalAdd( UltraToolbar toolbar, bool allowMdiMainMenuReservedKeyName )
        {
			// check to see if we are adding a main menu bar already
			//
			// Don't allow it since any new one will just replace the old one somewhere
			// guarenteeing one object garbaged.
			if ( toolbar.IsMainMenuBar &&
				null != this.ToolbarsManager.MainMenuBar )
			{
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_59" ) );
			}

            if (!allowMdiMainMenuReservedKeyName && object.ReferenceEquals(((Infragistics.Shared.IKeyedSubObjectEx)toolbar).KeyLowercaseInterned, MDI_MAIN_MENU_RESERVED_KEY))
                throw new ArgumentException(SR.GetString("LE_V2_Exception_60"));

            if ( !allowMdiMainMenuReservedKeyName && object.ReferenceEquals( ((Infragistics.Shared.IKeyedSubObjectEx)toolbar).KeyLowercaseInterned, MDI_CHILD_TOOLBAR_RESERVED_KEY ) )
                throw new ArgumentException( SR.GetString( "LE_V2_Exception_60" ) );

            // One last check to see if this conflicts with the 
            // "_mdichild.merge.collision.key_" key that is the lowerascii image of the reserved
            // mdi key plus the name of the mdi toolbar type for which the collision is being checked.
            // 
            string key = ((Infragistics.Shared.IKeyedSubObjectEx)toolbar).KeyLowercaseInterned;
            if ( !allowMdiMainMenuReservedKeyName &&
                key != null && key.Length > MDI_CHILD_TOOLBAR_TYPE_COLLISION_KEY.Length &&
                string.Compare( key, 0, MDI_CHILD_TOOLBAR_TYPE_COLLISION_KEY, 0, MDI_CHILD_TOOLBAR_TYPE_COLLISION_KEY.Length, true ) == 0 )
                throw new ArgumentException( SR.GetString( "LE_V2_Exception_60" ) );

			// listen to Changes
			toolbar.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

			int insertedAt = base.InternalAdd( toolbar );

			if ( null != this.ToolbarsManager )
			{
				// ensure that toolbar is hooked up with the tools
				//
				if ( this.ToolbarsManager.Initialized )
					toolbar.HookupTools( );

				// if the toolbar is a docked one then add it to the dock area
				//
				if ( ToolbarType.Docked == toolbar.ToolbarType && toolbar.VisibleResolved )
					this.ToolbarsManager.AddToolbarToDockArea( toolbar );				
			}

			// notify clients
			//
			NotifyPropChange(PropertyIds.Toolbars);

			return insertedAt;
		}

			#endregion //InternalAdd

            #region InternalRemove
		internal void InternalRemove( UltraToolbar toolbar )
		{
            if ( null == toolbar )
                return;

            UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
            
			// remove the toolbar from the its dockarea if it is positioned
			//
			this.ToolbarsManager.RemoveToolbarFromDockArea( toolbar );

			toolbar.Tools.ClearInternal();
			
			
			// Also clear the relative hidden toolbars collection to remove the references to this
			// toolbar.
			// 
			toolbar.ClearRelativeHiddenToolbars( );

			// Clear the references to the toolbar in the RelativeHiddenToolbars collections of
			// the other toolbars also.
			// 
			toolbar.RemoveRelativeHiddenToolbarReferencesFromOtherToolbars( this );
            
			// Destroy the floating window if any.
			//
			this.ToolbarsManager.DestroyFloatingWindowForToolbar( toolbar );
			this.toolbarsManager.DestroyPagerControlForToolbar( toolbar );

			base.InternalRemove( toolbar );

			// remove the listener
			toolbar.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			// Call the ClearTearawayToolbar since that will remove the reference to this tearaway toolbar
			// from the tearaway toolbars from the TearawaySettings collection. Also if the tearaway toolbar
			// is visible right now, then close it.
			// 
			TearawayToolBase tearawayToolOwner = toolbar.TearawayToolOwner as TearawayToolBase;
			if ( null != tearawayToolOwner )
			{
				tearawayToolOwner.ClearTearawayToolbar( );
			}

            
            // Fire the ToolbarModified event.
            //
            if ( null != toolbarsManager )
            {
                ToolbarModifiedEventArgs args = new ToolbarModifiedEventArgs( toolbar, ToolbarChangeType.Destroyed );
                toolbarsManager.FireEvent( ToolbarEventIds.ToolbarModified, args );
            }

			// notify clients
			//
			NotifyPropChange(PropertyIds.Toolbars);
		}
			#endregion //InternalRemove

		#region CreateArray
		/// <summary>
		/// Creates an array of the appropriate type for items in this collection
		/// </summary>
		/// <returns>An array of the appropriate type for items in this collection</returns>
		protected override object[] CreateArray( )
		{
			return new UltraToolbar[this.Count];
		}

		#endregion //CreateArray	

            #region OnDispose
		
		/// <summary>
		/// Called when this instance is being disposed
		/// </summary>
		protected override void OnDispose()
		{
			// need to dispose of all of the tools
			//
			foreach ( UltraToolbar toolbar in this )
			{
				// remove the listener
				toolbar.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                toolbar.Dispose( );
			}

			// clear the list
			//
			this.InternalClear( );

			// We don't need to tell the manager to remove each toolbar since we are negating the manager here
		}
        #endregion //OnDispose

		/// <summary>
		/// Called when a subobject receives a notification that one of its properties has been changed.
		/// </summary>
		/// <param name="propChange">Property change info.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			base.NotifyPropChange( PropertyIds.Toolbars, propChange );
		}

		#region ToolbarRelativeDockOrder Comparer
		private class ToolbarDockOrderComparer : System.Collections.IComparer
		{
			int System.Collections.IComparer.Compare( object x, object y )
			{
				UltraToolbar xx = x as UltraToolbar, yy = y as UltraToolbar;
				if ( null == xx && null == yy ) return 0;
				if ( null == xx ) return -1; if ( null == yy ) return 1;

				if ( xx.DockedPosition != yy.DockedPosition )
					return ((int)xx.DockedPosition).CompareTo( (int)yy.DockedPosition );

				if ( xx.DockedRow != yy.DockedRow )
					return xx.DockedRow.CompareTo( yy.DockedRow );

				if ( xx.DockedColumn != yy.DockedColumn )
					return xx.DockedColumn.CompareTo( yy.DockedColumn );

				return xx.Index.CompareTo( yy.Index );
			}
		}
		#endregion //ToolbarRelativeDockOrder Comparer

		#endregion //Private/Internal members

		#region ToolbarsCollectionConverter class
		/// <summary>
		/// Associates custom designer for Toolbars collection.
		/// </summary>
		public class ToolbarsCollectionConverter: TypeConverter
		{

			/// <summary>
			/// type converter constructor
			/// </summary>
			public ToolbarsCollectionConverter()
			{}

			/// <summary>
			/// returns true for GetProperties override
			/// </summary>
			/// <param name="context">context info</param>
			public override bool GetPropertiesSupported(ITypeDescriptorContext context) 
			{
				return true;
			}

			/// <summary>
			/// Gets the properties for a toolbars collection
			/// <param name="context">Context info</param>
			/// <param name="value">Toolbars collection value</param>
			/// <param name="attributes">Attributes</param>
			/// </summary>
			public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes )
			{
				PropertyDescriptorCollection properties = null;
				ToolbarsCollection toolbars = value as ToolbarsCollection;

				if ( null != toolbars && toolbars.Count > 0)
				{
					PropertyDescriptor[] descriptors = new PropertyDescriptor[toolbars.Count];
					int i = 0;
					int paddingLength = ( toolbars.Count - 1 ).ToString().Length;
					foreach ( UltraToolbar toolbar in toolbars )
					{
						System.Text.StringBuilder sb = new System.Text.StringBuilder();
						string name = i.ToString();

						if ( name.Length < paddingLength )
							sb.Append(new string(' ', paddingLength - name.Length));


						sb.Append( name );

						string key = toolbar.Key;

						if ( null != key && key.Length > 0 )
						{
							sb.Append(" - ");
							sb.Append(key);
						}

						descriptors[i] = new ToolbarPropertyDescriptor(toolbar, sb.ToString());

						i++;
					}

					properties = new PropertyDescriptorCollection(descriptors);
				}

				return properties;
			}
		}
		#endregion //ToolbarsCollectionConverter class

		#region ToolbarPropertyDescriptor class
		private class ToolbarPropertyDescriptor : PropertyDescriptor
		{
			private UltraToolbar toolbar;

			public ToolbarPropertyDescriptor( UltraToolbar toolbar, string name ): base ( name, null )
			{
				this.toolbar = toolbar;
			}

			public override string Category
			{
				get
				{
					return typeof( UltraToolbar ).Name;
				}
			}


			public override Type ComponentType
			{
				get { return typeof( UltraToolbar ); }
			}


			public override bool IsReadOnly
			{
				get { return false; }
			}

			public override Type PropertyType
			{
				get { return typeof( UltraToolbar ); }
			}

			public override bool CanResetValue( object component )
			{
				return true;
			}

			public override object GetValue( object component )
			{
				return this.toolbar;
			}

			public override void ResetValue( object component )
			{
				this.toolbar.Reset();
			}

			public override void SetValue( object component, object value )
			{}

			public override bool ShouldSerializeValue( object component )
			{
				return true;
			}
		}
		#endregion //ToolbarPropertyDescriptor class

		#region ToolbarsCollectionUITypeEditor class
		/// <summary>
		/// Custom type editor for the Toolbars Collection
		/// </summary>
		public sealed class ToolbarsCollectionUITypeEditor : UITypeEditor
		{
			/// <summary>
			/// Returns the edit style of the current editor (override from the <b>UITypeEditor</b>)
			/// </summary>
			/// <param name="context">The context info</param>
			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				return UITypeEditorEditStyle.None;
			}
		}

		#endregion ToolbarsCollectionUITypeEditor class
    }
}
