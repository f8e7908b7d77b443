using System;
using Microsoft.VisualBasic;

namespace Infragistics.Win.UltraWinGrid
{
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using System.Collections;                    
    using System.Collections.Generic;

    using Infragistics.Win;

    using Infragistics.Win.Layout;

    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.ComponentModel;
    using System.Drawing.Design;

    /// <summary>
    /// A collection of <see cref="UltraGridGroup"/> objects that defines the groups of columns within an <see cref="UltraGridBand"/> of an <see cref="UltraGrid"/> control. Return by <see cref="UltraGridBand.Groups"/> property</summary>    
    /// <remarks>
    /// <para class="body"><b>GroupsCollection</b> defines the columns grouping within a band of an <see cref="UltraGrid"/>. 
    /// Their display and behaviors can be defined in the <see cref="UltraGridGroup"/> objects contained within the GroupsCollection.</para>
    /// </remarks>
    /// <seealso cref="UltraGridBand.Groups"/>    
    /// <seealso cref="UltraGridColumn"/>
    /// <seealso cref="UltraGridGroup"/>
    [ System.ComponentModel.EditorAttribute( typeof(Infragistics.Win.UltraWinGrid.GroupsCollectionUITypeEditor), typeof(System.Drawing.Design.UITypeEditor) ) ]    
    [ ListBindable( false ) ]        
    [ Serializable() ]
    [TypeConverter(typeof(Infragistics.Win.UltraWinGrid.GroupsCollectionConverter))]

	public class GroupsCollection : KeyedSubObjectsCollectionBase, ISerializable    
	{
		#region Private Vars

		// data members
		private UltraGridBand    band;
		private bool             initialzingFrom;

		#endregion Private Vars

		#region Constructor

		// The constructor requires a reference to the ultragrid band that
		// owns the collection so that it can pass the band reference to
		// each new group it adds.
		//
		/// <summary>
		/// Constructor. 
		/// </summary>
		public GroupsCollection( UltraGridBand band )
		{
			this.band = band;
		}
		#endregion Constructor

		#region	OnDispose
		/// <summary>
		/// This method is called by the base class from within the DisposableObject.Dispose method. 
		/// In the base class, this method does nothing and must be overridden in the derived classes to free additional resources.
		/// </summary>
		protected override void OnDispose() 
		{
			// call dispose on each group in the collection.
			foreach (UltraGridGroup item in this)
			{
				item.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler); 
				item.Dispose();
			}

			// remove all items from the collection since they are now invalid
			// do this after disposing them so their parents are still initialized
			//
			this.InternalClear();
		}

		#endregion OnDispose

		#region Public properties 
        /// <summary>
        /// Indicates whether the <see cref="Infragistics.Shared.KeyedSubObjectsCollectionBase"/> is read-only
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

		#region Band
		/// <summary>
		/// Returns the band with which the groups framework is associated.
		/// </summary>
		public UltraGridBand Band
		{
			get 
			{
				return this.band;
			}
		}
		#endregion Band

		#region this[n] property

		/// <summary>
		/// Returns the UltraGridGroup specified by the index value.
		/// </summary>
		public UltraGridGroup this[int index]
		{
			get
			{
				return (UltraGridGroup)this.GetItem( index );
			}
		}

		#endregion this[n] property 

		#region this[key] property

		/// <summary>
		/// Returns the UltraGridGroup specified by the key value.
		/// </summary>
		public UltraGridGroup this[string key]
		{
			get
			{
				return (UltraGridGroup)this.GetItem( key );
			}
		}

		#endregion this[key] property 

		#region InitialCapacity
		//  InitialCapacity for this collection should be 10.
		private int initialCapacity = 10;

		/// <summary>
		/// Indicates the size of the preallocated lookup key table. Overriden by the derived classes.
		/// </summary>
		protected override int InitialCapacity
		{
			get 
			{
				return this.initialCapacity;
			}
		}
		#endregion // InitialCapacity

		#region All property

		/// <summary>
		/// Returns/sets all the UltraGridGroups in the collection as an array of objects.
		/// </summary>
		public override object[] All
		{
			get
			{
				return base.All;
			}
			set 
			{
				// This operation is not supported.
				//
				throw new System.NotSupportedException();
			}
		}

		#endregion All property

		#region IsFixedSize

		/// <summary>
		/// Returns false since the collection can grow and shrink.
		/// </summary>
		public bool IsFixedSize
		{
			get
			{
				return false;
			}
		}

		#endregion IsFixedSize

		#endregion Public properties

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of one of the groups changes.
		/// </summary>
		/// <param name="propChange">Information about the change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.Group, propChange );
		}

		#endregion OnSubObjectPropChanged

        #region Internal properties
		internal int MaxHeaderFontHeight
		{
			get
			{
				int maxHeight = 0;

				for (int i = 0; i < this.Count ; i++)
				{
					// Use CalculateFontHeight instead of using Fontheight. This
					// takes into consideration top and bottom borders as well
					// as padding
					// 
					int height = 0;
					AppearanceData appData = new AppearanceData();

					ResolveAppearanceContext context = new ResolveAppearanceContext(typeof(HeaderBase),AppearancePropFlags.FontData | AppearancePropFlags.FontName | AppearancePropFlags.FontBold | AppearancePropFlags.BorderColor);

					this[i].ResolveAppearance(ref appData, ref context);
					height = this.Band.Layout.CalculateFontHeight(ref appData);
					maxHeight = Math.Max(height, maxHeight);						
				}

				return maxHeight;
			}
		}
        #endregion //Internal properties

        #region GetUniqueID
        internal int GetUniqueID()
		{
			int id = System.Environment.TickCount;
			do
			{
				if (id == 0 || id == int.MaxValue)
					id = 1;
				else
					id++;
			}
			while (this.GetGroupFromInternalID(id) != null);

			return id;
		}

		#endregion GetUniqueID

		#region GetGroupFromInternalID
		internal UltraGridGroup GetGroupFromInternalID(int id)
		{
			
			int cnt = this.Count; 

			for (int i = 0; i < cnt ; i++)
			{ 
				if (id == this[i].InternalID )
					return this[i];
			}

			return null;		
		}

		#endregion GetGroupFromInternalID

		#region Add

		/// <summary>
		/// Adds a new <see cref="UltraGridGroup"/> to the collection, and returns a reference to the new object.
		/// </summary>
		///	<param name="group">The UltraGridGroup to add to the collection</param>
		/// <returns>The index of the new group in the collection</returns>
		/// <exception cref="System.Exception">A UltraGridGroup with the same key already exists in the collection </exception>
		/// <exception cref="System.ArgumentException">The argument <paramref name="group"/> is not a <see cref="UltraGridGroup"/> object.<p class="body">- or -</p> The collection already contains a member with the same key as the <paramref name="group"/> passed in.</exception>
		public int Add(UltraGridGroup group)
		{
			this.BumpGroupsVersion();

			return this.InternalAdd( this.VerifyAddGroupParameter( group ) );
		}

		/// <summary>
		/// Creates a new UltraGridGroup and returns its reference.
		/// </summary>
		public UltraGridGroup Add()
		{
			return AddGroup(null, false);
			
		}

		/// <summary>
		/// Creates a new UltraGridGroup and returns its reference.
		/// </summary>
		public UltraGridGroup Add(string key)
		{
			this.ValidateKeyDoesNotExist( key );

			return AddGroup(key,false);
		}

		/// <summary>
		/// Method overload that also takes the caption of the newly created group.
		/// </summary>
		/// <param name="key"></param>
		/// <param name="caption"></param>
		/// <returns></returns>
		public UltraGridGroup Add(string key,string caption)
		{
			this.ValidateKeyDoesNotExist( key );

			UltraGridGroup group = this.AddGroup(key, false);

			group.Header.Caption = caption;

			return group;
		}
		#endregion Add

		#region AddRange
		/// <summary>
		/// Adds an array of UltraGridGroup to the collection.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]

		public void AddRange( UltraGridGroup[] groups )
		{
			foreach(UltraGridGroup group in groups )
			{
				this.Add( group );
			}
		}
		#endregion AddRange

		#region AddGroup
		/// <summary>
		/// Creates a new group with the specified key and adds it to the collection.
		/// </summary>
		protected UltraGridGroup AddGroup(string key,bool cloned)
		{
			UltraGridGroup uGroup = null;

			if (  key == null )
				uGroup = new UltraGridGroup( band );
			else
				uGroup = new UltraGridGroup( band, key );
			
            // Hook the PropChange event of the group so we will be 
			// notified of changes to the item's properties
			//
			uGroup.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

			// While initializing from another collection or adding a cloned group
			// the group header is not added to the ordered group headers.
			//
			if ( ! this.initialzingFrom && band.HasOrderedGroups && ! cloned )
				band.OrderedGroupHeaders.InternalAdd( uGroup.Header );

			// Add the new group to the collection
			//

			this.InternalAdd( (IKeyedSubObject)uGroup );
			
			this.BumpGroupsVersion();
			
			// Notify the owner control that a collection change has occured
			//
			this.NotifyPropChange( PropertyIds.Add );

			return uGroup;
		}
		#endregion AddGroup

		#region AddClonedGroup
		internal UltraGridGroup AddClonedGroup(string key)
		{
			this.ValidateKeyDoesNotExist( key );

			return AddGroup(key, true);
		}
		#endregion AddClonedGroup

		#region Remove

		/// <summary>
		/// Removes the group at the specified index from the collection.
		/// </summary>
		/// <param name="index">The index of the <see cref="UltraGridGroup"/> to remove from the collection.</param>
		public void Remove( int index )
		{
			this.Remove(this[index]);
		}

		/// <summary>
		/// Removes the group with the specified key from the collection.
		/// </summary>
		/// <param name="key">The key of the <see cref="UltraGridGroup"/> to remove from the collection.</param>
		public void Remove( string	key )
		{
			this.Remove(this[key]);
		}
		#endregion Remove

		#region RemoveGroup

		/// <summary>
		/// Removes the specified UltraGridGroup from the collection.
		/// </summary>
		/// <param name="group">The UltraGridGroup to remove from the collection.</param>
		public void Remove( UltraGridGroup group )
		{
			// Remove the hook, reset the group and remove it from the list.
			//
			group.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			group.Reset( );

			// Clear the group from any RowLayoutColumnInfo's that may be using it as their parent. 
			this.ClearGroupFromRowLayoutColumnInfos(group);

			this.InternalRemove( group );

            this.BumpGroupsVersion();
			
			// Raise the change event for the owner control
			//
			this.NotifyPropChange( PropertyIds.Remove ); 
		}

		/// <summary>
		/// Removes the specified UltraGridGroup from the collection.
		/// </summary>
		/// <param name="value">The UltraGridGroup to remove from the collection.</param>
		///	<exception cref="System.ArgumentException">The argument <paramref name="value"/> is null or not a <see cref="UltraGridGroup"/> object.</exception>
		public void Remove( object value )
		{
			if ( value == null )
				throw new System.ArgumentException( SR.GetString("LE_ArgumentException_157") );

			UltraGridGroup uGroup = value as UltraGridGroup;

			if ( uGroup == null )
				throw new System.ArgumentException( SR.GetString("LER_Exception_340", value.GetType().Name ) );

			uGroup.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			this.InternalRemove( uGroup );
		}
		
		#endregion RemoveGroup

		#region RemoveAt

		/// <summary>
		/// Removes the group at the specified index from the collection.
		/// </summary>
		/// <param name="index">The index of the <see cref="UltraGridGroup"/> to remove from the collection.</param>
		///	<exception cref="System.ArgumentException">The index is less than zero, or is greater than or equal to the collection's Count property.</exception>
		public void RemoveAt( int index )
		{
			if ( index >= this.Count || index < 0 )
				throw new System.ArgumentException( SR.GetString("LE_ArgumentException_116") );

			UltraGridGroup uGroup = this[index];

			this.InternalRemoveAt( index );

			this.ClearGroupFromRowLayoutColumnInfos(uGroup);

			this.BumpGroupsVersion();

			if ( uGroup != null )
				uGroup.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
		}

		#endregion RemoveAt

		#region Clear

        /// <summary>
		/// Removes all the items in the collection .
		/// </summary>
		public void Clear()
		{
			UltraGridGroup group;
			GroupEnumerator enumerator = this.GetEnumerator( );
			while ( enumerator.MoveNext( ) )
			{
				group = enumerator.Current;
				group.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

				group.Reset();

				// Don't reference the Layout if it is being applied.
				// 
				if ( null != this.band && null != this.band.Layout && ! this.band.Layout.IsApplyingLayout)
				{                   
					// Clear the group from any RowLayoutColumnInfo's that may be using it as their parent. 
					this.ClearGroupFromRowLayoutColumnInfos(group);
				}				
			}

			// Clear the ordered group headers as well
			if ( null != this.band )
				this.band.OrderedGroupHeaders.InternalClear( );

			this.InternalClear( );

			this.BumpGroupsVersion();

			this.NotifyPropChange( PropertyIds.Clear );

			if ( null != this.band && null != this.band.Layout )			
				this.band.Layout.ColScrollRegions.DirtyMetrics( true );
		}

		#endregion Clear

		#region ClearClonedGroups
		// This method does a raw removal of all the cloned groups in this collection. 
		// Clear method will call the group.Reset() which resets the group's index 
		// to -1 and prevents it from being readded.
		//
		internal void ClearClonedGroups( )
		{
			foreach ( UltraGridGroup group in this )
			{
				// Unhook the PropChange event of the group.
				//
				group.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			}

			this.InternalClear( );

			this.BumpGroupsVersion();
		}
		#endregion // ClearClonedGroups

		#region Insert

		/// <summary>
		/// Creates a new UltraGridGroup and inserts it to the collection at the specified index with the specified key.
		/// </summary>
		/// <param name="index">The index at which the group is to be added.</param>
		/// <param name="key">The key for the new group.</param>
		/// <returns>A UltraGridGroup</returns>
		public UltraGridGroup Insert( int index, string key )
		{
			this.ValidateKeyDoesNotExist( key );

			UltraGridGroup uGroup = null;

			if (  key == null )
				uGroup = new UltraGridGroup( band );
			else
				uGroup = new UltraGridGroup( band, key );
			
			uGroup.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			
            this.InternalInsert( index, uGroup );

            this.BumpGroupsVersion();

			this.NotifyPropChange( PropertyIds.Add );

			return uGroup;

		}

		#endregion Insert

		#region VerifyAddGroupParameter

		private UltraGridGroup VerifyAddGroupParameter( object value )
		{
			if ( value == null )
				throw new System.ArgumentException( SR.GetString("LE_ArgumentException_158") );
			else
			{
				UltraGridGroup uGroup = value as UltraGridGroup;

				if ( uGroup == null )					
				{
					throw new System.ArgumentException( SR.GetString("LER_Exception_341", value.GetType().Name ) );
				}
				else
				{
					// check that the group is held by the right band
					// and the Layout is not null and the Band is not null
					if ( this.band != null && this.band.Layout != null )
					{
						// If the reference to the band is null, set it to our band.
						//
						if ( uGroup.Band == null )
						{
							uGroup.InitBand( this.Band, false );					
						}
						else if ( uGroup.Band != this.Band )
						{					
							throw new System.ArgumentException( SR.GetString("LE_ArgumentException_159") );
						}

						uGroup.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

                        if (this.Count == 0)   // If it is first group being added we need to dirty the scroll region metrics
						{
							this.Band.Layout.ColScrollRegions.DirtyMetrics( false );
						}
					}
				}

				return uGroup;
			}
		}

		#endregion VerifyAddGroupParameter

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator object that can be used to iterate through a collection.
		/// </summary>
		public GroupEnumerator GetEnumerator()
		{
			return new GroupEnumerator( this );
		}

		#endregion GetEnumerator

		#region ISerializable.GetObjectData implementation

		[SecurityPermissionAttribute(SecurityAction.Demand,SerializationFormatter=true)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// First save the count
			Utils.SerializeProperty( info, "Count", this.Count );

			for (int i = 0; i < this.Count; i++ )
			{
				Utils.SerializeProperty( info, i.ToString(), this[i] );
			}

			this.SerializeTag( info );
		}

		#endregion // ISerializable.GetObjectData implementation
	
		#region GroupsCollection (SerializationInfo, StreamingContext).. constructor
		// constructor for serialization
		//
		protected GroupsCollection( SerializationInfo info, StreamingContext context)  
		{
			// first initialize
			// 
			this.band = null;

            IEnumerator serializationEnumerator = info.GetEnumerator();
            
			while ( serializationEnumerator.MoveNext() )
			{
				SerializationEntry entry = (SerializationEntry)serializationEnumerator.Current;
                    
				if ( entry.ObjectType == typeof( UltraGridGroup ) )
				{
					UltraGridGroup uGroup = (UltraGridGroup) Utils.DeserializeProperty( entry, typeof( UltraGridGroup ), null );

					if (uGroup != null)
						this.InternalAdd( uGroup );
				}
				else
				{
					string strEntry = entry.Name;

					switch ( strEntry )
					{
						case "Count":
                            // Initialize the Initial Count
                            //
							this.initialCapacity = Math.Max (this.initialCapacity, (int)Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity ) );
							
							break;
						case "Tag": 
							this.DeserializeTag( entry );
							break;
					}
				}
			}
		}
		#endregion GorupsCollection (SerializationInfo, StreamingContext) .. constructor

		// Sets the band of this collection and of each group in it.
		//
		internal void InitBand( UltraGridBand band, bool calledFromEndInit )
		{
			this.band = band;
			for ( int i = 0; i < this.Count; i++ )
				this[i].InitBand( band, calledFromEndInit );
		}

		#region ToString

		/// <summary>
		/// Returns an empty string.
		/// </summary>
		/// <returns>Empty string.</returns>
		public override string ToString()
		{
			UltraGridLayout layout = this.Band != null ? this.Band.Layout : null;

			if ( layout != null && layout.Grid != null && layout.Grid.DesignMode )                    
			{
				return SR.GetString( "LDR_Groups_AddViaCustomProps" );
			}

			return base.ToString();
		}

		#endregion ToString
        
		#region InitializeFrom

		// The InitializeFrom method is useful to make a clone of the groups.
		//
		internal void InitializeFrom( GroupsCollection source, PropertyCategories categories )
		{
			// Make sure we copy the tag.
			//
			if( source.ShouldSerializeTag() )
				this.tagValue = source.Tag;

			this.Clear( );

			if ( source.Count < 1 )
			{
				return;
			}

			this.initialzingFrom = true;
			UltraGridGroup uGroup;

			for ( int i=0; i < source.Count; i++ )
			{
				string groupKey = source[i].Key;


				uGroup = this.AddGroup( groupKey, false );
				uGroup.InitializeFrom( source[i], categories );
			}

			this.initialzingFrom = false;

		}

		#endregion InitializeFrom

		#region BumpGroupsVersion

		/// <summary>
		/// BumpGroupsVersion
		/// </summary>
		internal void BumpGroupsVersion()
		{
			if ( null != this.Band )
				this.Band.BumpGroupsVersion();
		}
		#endregion BumpGroupsVersion

		#region ClearGroupFromRowLayoutColumnInfos
		/// <summary>
		/// When a group is removed, we need to clear its reference from all of the Columns and Groups in the band. 
		/// </summary>
		private void ClearGroupFromRowLayoutColumnInfos(UltraGridGroup groupBeingRemoved)
		{
			// Get the complete list of columns and groups in our band. 
			List<IProvideRowLayoutColumnInfo> siblings = UltraGridBand.GetGroupsAndColumns(this.Band);
			foreach (IProvideRowLayoutColumnInfo sibling in siblings)
			{
				if (sibling != groupBeingRemoved && groupBeingRemoved == sibling.RowLayoutColumnInfo.ParentGroup)
				{
					// If the removed group had a parent group, move the sibling into it.
					UltraGridGroup parentGroup = groupBeingRemoved.RowLayoutGroupInfo.ParentGroup;
					if (parentGroup != null)
						sibling.RowLayoutColumnInfo.ParentGroup = parentGroup;
					else
						sibling.RowLayoutColumnInfo.ResetParentGroup();
						
					sibling.RowLayoutColumnInfo.ResetOriginX();
					sibling.RowLayoutColumnInfo.ResetOriginY();
				}
			}
		}
		#endregion ClearGroupFromRowLayoutColumnInfos
	}

	/// <summary>
	/// An object that can be used to enumerate UltraGridGroups in a <see cref="GroupsCollection"/> </summary>
	/// <seealso cref="GroupsCollection.GetEnumerator"/>
	public class GroupEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Constructor. Initializes a new enumerator for the GroupsCollection object.
		/// </summary>
		public GroupEnumerator( GroupsCollection groups ) : base ( groups )
		{
		}

		/// <summary>
		/// Returns the current UltraGridGroup in the enumeration.
		/// </summary>
		public UltraGridGroup Current
		{
			get
			{
				return (UltraGridGroup)((System.Collections.IEnumerator)this).Current;
			}
		}	
	}

	/// <summary>
	/// Type editor for groups collection.
	/// </summary>
	public sealed class GroupsCollectionUITypeEditor : System.Drawing.Design.UITypeEditor
	{
		/// <summary>
		/// Returns None.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.None;
		}
	}

	/// <summary>
	/// Type converter for collection of groups so they can apppear in the property browser.
	/// </summary>
	public class GroupsCollectionConverter : TypeConverter
	{
		/// <summary>
		/// Returns true since the properties of the groups are to be shown in the property browser.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override bool GetPropertiesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		/// <summary>
		/// Returns the collection of groups as property descriptors for showing up in the property browser.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="value"></param>
		/// <param name="attributes"></param>
		/// <returns></returns>
		public override System.ComponentModel.PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, System.Attribute[] attributes )
		{
			PropertyDescriptorCollection props = null;
						
			GroupsCollection uGroups = value as GroupsCollection;						

			if ( uGroups != null && uGroups.Count > 0 )
			{
				PropertyDescriptor [] descArray = new PropertyDescriptor [ uGroups.Count ];

				int i = 0;
				foreach ( UltraGridGroup group in uGroups )
				{
                    System.Text.StringBuilder sb = new System.Text.StringBuilder( 3 );

					sb.Append( i );

					string key = group.Key;

					if ( key != null && key.Length > 0 )
					{
						sb.Append( " - " );
						sb.Append( key );
					}

					descArray[i] = new GroupPropertyDescriptor( group, sb.ToString( ) );

					i++;
				}

				props = new PropertyDescriptorCollection( descArray );
			}

			return props;
		}
	}

	/// <summary>
	/// Custom PropertyDescriptor that is used to display UltraGridGroups in the Properties Window.
	/// </summary>
	public class GroupPropertyDescriptor : PropertyDescriptor
	{
		/// <summary>
		/// construcutor
		/// </summary>
		/// <param name="group">UltraGridGroup to wrap with the descriptor</param>
		public GroupPropertyDescriptor( UltraGridGroup group, string name ) 
			: base( name, null )
		{
			this.group = group;
			this.name = name;
		}

		/// <summary>
		/// retreives the Name of the type in category part of the propery grid
		/// </summary>
		public override string Category
		{
			get
			{
				return typeof(UltraGridGroup).Name;
			}
		}

		/// <summary>
		/// Gets/Sets the group's display name in the Property Window
		/// </summary>
		public string ResourceName
		{
			get
			{
				return this.name;
			}

			set
			{
				this.name = value;
			}
		}

		/// <summary>
		/// Gets the wrapped UltraGridGroup.
		/// </summary>
		public object ResourceValue
		{
			get
			{
				return this.group;
			}
		}

		/// <summary>
		/// Gets the component type
		/// </summary>
		public override System.Type ComponentType
		{
			get
			{
				return typeof(UltraGridGroup);
			}
		}

		/// <summary>
		/// Gets wether the property is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets the type of the property.
		/// </summary>
		public override Type PropertyType
		{
			get
			{
				return typeof( UltraGridGroup );
			}
		}

		/// <summary>
		/// Returns always returns true.
		/// </summary>
		/// <param name="component"></param>
		/// <returns></returns>
		public override bool CanResetValue( object component )
		{
			return true;
		}

		/// <summary>
		/// Returns the group.
		/// </summary>
		/// <param name="component"></param>
		/// <returns></returns>
		public override object GetValue( object component )
		{
			return this.group;
		}

		/// <summary>
		/// Resets the group.
		/// </summary>
		/// <param name="component"></param>
		public override void ResetValue( object component )
		{
			group.Reset( );
		}

		/// <summary>
		/// Does nothing since groups are read-only.
		/// </summary>
		/// <param name="component"></param>
		/// <param name="value"></param>
		public override void SetValue( object component, object value )
		{
		}

		/// <summary>
		/// Returns whether to serialize the group's value.
		/// </summary>
		/// <param name="component"></param>
		/// <returns></returns>
		public override bool ShouldSerializeValue( object component )
		{
			return group.ShouldSerialize( );
		}

		private UltraGridGroup group;
		private string name;
	}

	#region HeaderCheckBoxUIElement
	/// <summary>
	/// Custom UIElement for showing CheckBox in the header.
	/// </summary>
	public class HeaderCheckBoxUIElement : CheckBoxUIElement
	{
		internal const int HEADERCHECKBOXPADDING = 3;

		/// <summary>
		/// Creates a new instance of the HeaderCheckBoxUIElement
		/// using the parent UIElement
		/// </summary>
		/// <param name="parent">The parent UIElement</param>
		public HeaderCheckBoxUIElement( UIElement parent ) : base( parent )
		{			
		}

		/// <summary>
		/// Returns the column for this element.
		/// </summary>
		public UltraGridColumn Column
		{
			get
			{
				return this.GetContext( typeof(UltraGridColumn) ) as UltraGridColumn;				
			}
		}

		/// <summary>
		/// Returns the collection of rows for this element
		/// </summary>
		public RowsCollection Rows
		{
			get
			{
				return this.GetContext( typeof(RowsCollection) ) as RowsCollection;
			}
		}

		/// <summary>
		/// Returns the column header for this element's column
		/// </summary>
		public ColumnHeader Header
		{
			get
			{
				return this.GetContext( typeof(ColumnHeader) ) as ColumnHeader;
			}
		}

		/// <summary>
		/// Returns the grid for this element
		/// </summary>
		public UltraGridBase Grid
		{
			get
			{
				return this.GetContext( typeof(UltraGridBase) ) as UltraGridBase;
			}
		}

		/// <summary>
		/// Called when we've received the click notification
		/// </summary>
		protected override void OnClick()
		{
			if ( leftButtonDown )
				DoClick();
			leftButtonDown = false;
		}

		private void DoClick()
		{
			UltraGridBase grid = this.Grid;

			if ( grid == null || grid.DesignMode )
				return;

			UltraGridColumn column = this.Column;
			RowsCollection rows = this.Rows;
			
			base.OnClick();
			
			if ( column != null )
			{
				switch ( column.HeaderCheckBoxSynchronizationResolved )
				{					
					// Do nothing
					//
					case HeaderCheckBoxSynchronization.None:
						break;
					case HeaderCheckBoxSynchronization.SyncWithCurrency:
						column.SetHeaderCheckedState( null, this.CheckState );
						return;
					case HeaderCheckBoxSynchronization.RowsCollection:		
						break;		
				}

				if ( rows != null )
					column.SetHeaderCheckedState( rows, this.CheckState );
			}
		}
	}
	#endregion //HeaderCheckBoxUIElement
}
