namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Globalization;
	using System.Runtime.Serialization;
	using System.Security.Permissions;

    using Infragistics.Shared;
	using Infragistics.Shared.Serialization;

	#region GalleryToolItemGroupFilter Class

	/// <summary>
	/// Filter that determines which groups of a <see cref="PopupGalleryTool"/> are displayed
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(GalleryToolItemGroupFilter.GalleryToolItemGroupFilterConverter))]
	public class GalleryToolItemGroupFilter : KeyedSubObjectBase, ISerializable, IDeserializationCallback
	{
		#region Member Variables

		private string						accessibleName			= defaultAccessibleName;
		private string						accessibleDescription	= defaultAccessibleDescription;
		private	GalleryToolItemGroupKeysCollection	groups					= null;
		private bool						isSelected				= false;

		private	string						text					= null;

		private int							cachedIndex				= -1;

		#endregion Member Variables

		#region Constants

		private const string defaultAccessibleName				= null;
		private const string defaultAccessibleDescription		= null;
		
		internal const int DropDownArrowWidth = 10;
		
		#endregion Constants

		#region Constructor

		internal GalleryToolItemGroupFilter() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="GalleryToolItemGroupFilter"/> class.
		/// </summary>
		/// <param name="key">The key for the new instance</param>
		public GalleryToolItemGroupFilter(string key)
			: this(key, key)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GalleryToolItemGroupFilter"/> class.
		/// </summary>
		/// <param name="key">The key for the new instance</param>
		/// <param name="text">Superclass tool item text</param>
		public GalleryToolItemGroupFilter(string key, string text)
			: base(key)
		{
			this.text = text;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GalleryToolItemGroupFilter"/> class.
		/// </summary>
		/// <param name="key">The key for the new instance</param>
		/// <param name="groupKeys">Array of group keys to be associated with the new instance.</param>
		public GalleryToolItemGroupFilter(string key, string[] groupKeys)
			: this(key, key, groupKeys)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GalleryToolItemGroupFilter"/> class.
		/// </summary>
		/// <param name="key">The key for the new instance</param>
		/// <param name="text">Superclass tool item text</param>
		/// <param name="groupKeys">Array of group keys to be associated with the new instance.</param>
		public GalleryToolItemGroupFilter(string key, string text, string[] groupKeys)
			: this(key, text)
		{
			if (0 != groupKeys.Length)
				this.Groups.AddRange(groupKeys);
		}

		#endregion Constructor

		#region Deserialization Ctor

		/// <summary>
		/// Deserialization ctor
		/// </summary>
		/// <param name="info">Stores all the data needed to serialize or deserialize an object.</param>
		/// <param name="context">Describes the source and destination of a serialized stream.</param>
		protected GalleryToolItemGroupFilter(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "AccessibleDescription":
						this.accessibleDescription = (string)Utils.DeserializeProperty(entry, typeof(string), defaultAccessibleDescription);
						break;
					case "AccessibleName":
						this.accessibleName = (string)Utils.DeserializeProperty(entry, typeof(string), defaultAccessibleName);
						break;
					case "Groups":
						this.groups = (GalleryToolItemGroupKeysCollection)Utils.DeserializeProperty(entry, typeof(GalleryToolItemGroupKeysCollection), null);
						break;
					case "Key":
						this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), null);
						break;
					case "Tag":
						this.DeserializeTag(entry);
						break;
					case "Text":
						this.text = (string)Utils.DeserializeProperty(entry, typeof(string), null);
						break;
				}
			}
		}

		#endregion	//Deserialization Ctor

		#region CLR2 Custom Serialization Implementation

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		void IDeserializationCallback.OnDeserialization(Object sender)
		{
			if (this.groups != null)
			{
				this.groups.Initialize(this);
				this.groups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			this.OnDeserialization(sender);
		}

		#endregion //CLR2 Custom Serialization Implementation

		#region Base Class Overrides

		#region OnDispose

		/// <summary>
		/// Called after the instance has been disposed
		/// </summary>
		protected override void OnDispose()
		{
			if (this.groups != null)
			{
				this.groups.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.groups.Dispose();
				this.groups = null;
			}

			base.OnDispose();
		}
		#endregion OnDispose	
	
		#region OnRemovedFromCollection

		/// <summary>
		/// Used to perform additional actions when an object has
		/// been removed from a <see cref="KeyedSubObjectsCollectionBase"/>
		/// </summary>
		/// <param name="collection">The collection from which the item was removed</param>
		protected override void OnRemovedFromCollection(KeyedSubObjectsCollectionBase collection)
		{
			base.OnRemovedFromCollection (collection);

			if ( this.PrimaryCollection == collection )
				this.Groups.Clear();
		}
		#endregion OnRemovedFromCollection

		#region OnSubObjectPropChanged
		/// <summary>
		/// Invoked when a sub object's property has changed
		/// </summary>
		/// <param name="propChange">Change information</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (this.groups == propChange.Source)
            {
				if (propChange.PropId.Equals(PropertyIds.Groups))
				{
					// Update the isFilteredIn status of all the groups
					if (this.isSelected)
					{
						PopupGalleryTool galleryTool = this.GalleryTool;

						if (galleryTool != null)
						{
							foreach(GalleryToolItemGroup gtig in galleryTool.Groups)
							{
								gtig.SetIsFilteredInInternal( this.Groups.Contains(gtig) );
							}
						}
					}
				}

				this.NotifyPropChange(PropertyIds.Groups, propChange);
			}
		}
		#endregion OnSubObjectPropChanged

		/// <summary>
		/// Returns true if the value of key should be serialized
		/// </summary>
		/// <returns>Always returns false</returns>
		[EditorBrowsable( EditorBrowsableState.Never)]
		public override bool ShouldSerializeKey()
		{
			return false;
		}

        /// <summary>
        /// Returns a string representation of this item.
        /// </summary>
        /// <returns>The text followed by the key in brackets.</returns>
        public override string ToString()
        {
            string s;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            bool showDashAndEtc = false;

            if (null != this.text &&
                0 < this.text.Length)
            {
                sb.Append(text);
                showDashAndEtc = true;
            }

            s = this.Key;
            if (null != s &&
                0 < s.Length)
            {
                if (showDashAndEtc)
                    sb.Append(" - [");
                else
                    sb.Append("[");

                sb.Append(this.Key);
                sb.Append("]");
            }
            else
            {
                sb.Append(" ");
            }

            return sb.ToString();
        } 

		#endregion //Base Class Overrides

		#region Other Methods

		/// <summary>
		/// When overridden in derived classes, used for serialization of object.
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Streaming context</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeAccessibleDescription())
				Utils.SerializeProperty(info, "AccessibleDescription", this.accessibleDescription);

			if (this.ShouldSerializeAccessibleName())
				Utils.SerializeProperty(info, "AccessibleName", this.accessibleName);

			if (this.ShouldSerializeGroups())
				Utils.SerializeProperty(info, "Groups", this.groups);

			// Key
			if (base.ShouldSerializeKey())
				Utils.SerializeProperty(info, "Key", this.Key);

			if (this.ShouldSerializeTag())
				this.SerializeTag(info);

			if (this.ShouldSerializeText())
				Utils.SerializeProperty(info, "Text", this.text);
		}

		/// <summary>
		/// Deserialization OnDeserialization method
		/// </summary>
		/// <param name="sender">Source of the deserialization event</param>
		protected virtual void OnDeserialization(Object sender)
		{
		}

		internal void HookupAllSubObjects()
		{
			if ( this.groups != null )
				this.groups.HookupAllSubObjects();
		}

		internal void SetIsSelectedInternal(bool value)
		{
			this.isSelected = value;

			// When this filter is not selected then the groups are always considered
			// to be filtered out. Otherwise, all the items in the groups should be
			// filtered in
			if ( null != this.groups )
			{
				foreach( GalleryToolItemGroup gtig in this.Groups )
				{
					gtig.SetIsFilteredInInternal(value);
				}
			}
		}

		internal void UnhookAllSubObjects()
		{
			if ( this.groups != null )
				this.groups.UnhookAllSubObjects();
		}

		// Checks whether this instance has been owned by another collection before.
		//
		internal void VerifyNotOwned( )
		{
			if ( null != this.ParentCollection )
				throw new InvalidOperationException( "This group filter is already owned by another collection." );
		}

		/// <summary>
		/// Creates a new instance and initializes it with the properties 
		/// of this instance.
		/// </summary>
		protected internal virtual GalleryToolItemGroupFilter Clone()
		{
			GalleryToolItemGroupFilter clone = new GalleryToolItemGroupFilter(this.Key, this.text);
			
			clone.InitializeFrom(this);

			return clone;
		}

		/// <summary>
		/// Used to initialize a new instance from another instance
		/// </summary>
		/// <param name="filter">Filter used to initialize this instance</param>
		protected virtual void InitializeFrom(GalleryToolItemGroupFilter filter)
		{
			this.accessibleDescription	= filter.accessibleDescription;
			this.accessibleName			= filter.accessibleName;

			if ( filter.groups != null )
			{
				this.groups = filter.groups.Clone(this);

				this.groups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			this.isSelected		= filter.isSelected;
		}

		#endregion //Other Methods

		#region Properties

		#region AccessibleDescription

		/// <summary>
		/// The user defined description for use with accessibility aids
		/// </summary>
		[LocalizedCategory("LC_Accessibility")]
		[LocalizedDescription("LD_GalleryToolItemGroupFilter_P_AccessibleDescription")]
		public string AccessibleDescription
		{
			get	{ return this.accessibleDescription; }

			set	
			{
				if ( this.accessibleDescription != value )
				{
					this.accessibleDescription = value;

					this.NotifyPropChange(PropertyIds.AccessibleDescription);
				}
			}
		}

		/// <summary>
		/// Indicates whether the property should be serialized by a designer.
		/// </summary>
		/// <returns>True if the property has been modified from its default value; False if the property has not been modified or has been reset.</returns>
		protected bool ShouldSerializeAccessibleDescription()
		{
			return this.AccessibleDescription != defaultAccessibleDescription;
		}

		/// <summary>
		/// Resets the property to the default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAccessibleDescription()
		{
			this.AccessibleDescription = defaultAccessibleDescription;
		}
		#endregion AccessibleDescription

		#region AccessibleName

		/// <summary>
		/// The user defined name for use with accessibility aids
		/// </summary>
		[LocalizedDescription("LD_GalleryToolItemGroupFilter_P_AccessibleName")]
		[LocalizedCategory("LC_Accessibility")]
		public string AccessibleName
		{
			get	{ return this.accessibleName; }

			set	
			{
				if ( this.accessibleName != value )
				{
					this.accessibleName = value;

					this.NotifyPropChange(PropertyIds.AccessibleName);
				}
			}
		}

		/// <summary>
		/// Indicates whether the property should be serialized by a designer.
		/// </summary>
		/// <returns>True if the property has been modified from its default value; False if the property has not been modified or has been reset.</returns>
		protected bool ShouldSerializeAccessibleName()
		{
			return this.AccessibleName != defaultAccessibleName;
		}

		/// <summary>
		/// Resets the property to the default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAccessibleName()
		{
			this.AccessibleName = defaultAccessibleName;
		}
		#endregion AccessibleName

		#region Groups

		/// <summary>
		/// Returns the <see cref="GalleryToolItemGroupKeysCollection"/> of group keys
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_GalleryToolItemGroupFilter_P_Groups")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GalleryToolItemGroupKeysCollection Groups
		{
			get
			{
				if ( this.groups == null )
				{
					this.groups = new GalleryToolItemGroupKeysCollection(this);

					this.groups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.groups;
			}
		}

		/// <summary>
		/// Indicates whether the property should be serialized by a designer.
		/// </summary>
		/// <returns>True if the property has been modified from its default value; False if the property has not been modified or has been reset.</returns>
		[EditorBrowsable( EditorBrowsableState.Never)]
		protected bool ShouldSerializeGroups()
		{
			return null != this.groups && this.groups.ShouldSerialize();
		}

		/// <summary>
		/// Resets the property to its empty state
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetGroups()
		{
			if (null != this.groups)
				this.groups.Reset();
		}
		#endregion Groups

		#region Index

		/// <summary>
		/// Returns the index of this object in its collection or -1 if it doesn't belong to one.
		/// </summary>
		public int Index
		{
			get
			{
				GalleryToolItemGroupFilterCollection coll = this.ParentCollection;

				if (null == coll)
					return -1;

				if (cachedIndex < 0 ||
					cachedIndex >= coll.Count ||
					this != coll[cachedIndex])
				{
					cachedIndex = coll.IndexOf(this);
				}

				return cachedIndex;
			}
		}
		#endregion Index

		#region IsSelected 

		/// <summary>
		/// Returns a boolean if this group filter is selected
		/// </summary>
		[Browsable(false)]
		public bool IsSelected 
		{
			get { return this.isSelected; }
		}

		#endregion IsSelected 

		#region ParentCollection

		/// <summary>
		/// Returns the collection that this object belongs to
		/// </summary>
		[Browsable(false)]
		public GalleryToolItemGroupFilterCollection ParentCollection
		{
			get { return this.PrimaryCollection as GalleryToolItemGroupFilterCollection; }
		}
		#endregion ParentCollection

		#region Text

		/// <summary>
		/// Text of the super class item
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_GalleryToolItemGroupFilter_P_Text")]
		public string Text
		{
			get { return this.text; }
			set
			{
				if	( this.text != value )
				{
					this.text = value;
					this.NotifyPropChange(PropertyIds.Text);
				}
			}
		}

		/// <summary>
		/// Indicates whether the property should be serialized by a designer.
		/// </summary>
		/// <returns>True if the property has been modified from its default value; False if the property has not been modified or has been reset.</returns>
		[EditorBrowsable( EditorBrowsableState.Never)]
		protected bool ShouldSerializeText()
		{
			return !(null == this.text);
		}

		/// <summary>
		/// Resets the property to the default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetText()
		{
			this.Text = null;
		}
		#endregion Text

		internal PopupGalleryTool GalleryTool
		{
			get	
			{ 
				GalleryToolItemGroupFilterCollection parentCollection = this.ParentCollection;
				if ( parentCollection == null)
					return null;

				return parentCollection.GalleryTool;
			}
		}

		#endregion Properties

		#region GalleryToolItemGroupFilterConverter Class

		/// <summary>
		/// TypeConverter that helps create design-time instances of a <see cref="GalleryToolItemGroupFilter"/>
		/// </summary>
		public class GalleryToolItemGroupFilterConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="destinationType">A Type that represents the type to which you want to convert.</param>
			/// <returns>True if the conversion is supported.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
			{
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Converts the given value object to the specified type, using the specified context and culture information.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="culture">A CultureInfo. If null is passed, the current culture is assumed.</param>
			/// <param name="value">The Object to convert.</param>
			/// <param name="destinationType">The Type to convert the value parameter to.</param>
			/// <returns>The converted value.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
			{
				if (destinationType == typeof(InstanceDescriptor))
				{
					System.Reflection.ConstructorInfo constructor = typeof(GalleryToolItemGroupFilter).GetConstructor(new Type[] { typeof(string), typeof(string), typeof(string[]) });
					GalleryToolItemGroupFilter filter = (GalleryToolItemGroupFilter)value;
					string [] groupKeys;

					if (filter.groups == null)
						groupKeys = new string[] {};
					else
						groupKeys = filter.groups.GetKeys();

					return new InstanceDescriptor(constructor, new object[] { filter.Key, filter.text, groupKeys }, false);
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion GalleryToolItemGroupFilterConverter Class

	}
	#endregion GalleryToolItemGroupFilter Class

	#region GalleryToolItemGroupCollection Class

	/// <summary>
	/// Collection used for the <see cref="PopupGalleryTool.Groups"/> property
	/// </summary>
	[Serializable()]
	[ListBindable(false)]
	[Editor("Infragistics.Win.UltraWinToolbars.GalleryToolItemGroupCollectionUITypeEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	public class GalleryToolItemGroupCollection : KeyedSubObjectsCollectionBase, System.Runtime.Serialization.ISerializable, IList, ICollection, IEnumerable<GalleryToolItemGroup>, IEnumerable
	{
		#region Constructor

		/// <summary>
		/// Creates a new instance of the <see cref="GalleryToolItemGroupCollection"/> class.
		/// </summary>
		/// <param name="owner">Owner of this collection</param>
		public GalleryToolItemGroupCollection(PopupGalleryTool owner)
		{
			this.owningGallery = owner;
		}

		#endregion Constructor

		#region Member Variables

		private PopupGalleryTool		owningGallery			= null;

		private List<GalleryToolItemGroup> deserializedGroups	= null;

		private int version = 0;

		private int initialCapacity = 5;

		#endregion Member Variables

		/// <summary>
		/// Implementation of ISerializable interface to support delayed serialization
		/// </summary>
		/// <param name="info">Serialization information object</param>
		/// <param name="context">Serialization context</param>
		protected GalleryToolItemGroupCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				if (entry.Value is GalleryToolItemGroup)
				{
					GalleryToolItemGroup itemGroup = (GalleryToolItemGroup)
						Utils.DeserializeProperty( entry, typeof(GalleryToolItemGroup), null );
					
					if ( itemGroup != null )
					{
						this.DeserializedGroups.Add(itemGroup);
					}
					continue;
				}

				switch (entry.Name)
				{
					case "Count":
						int count = (int)
							Utils.DeserializeProperty( entry, typeof(int), this.initialCapacity );

						this.initialCapacity = Math.Max(this.initialCapacity, count);

						if ( count > 0 )
						{
							this.deserializedGroups = new List<GalleryToolItemGroup>(count);
						}
						break;
					case "Tag":
						this.DeserializeTag(entry);
						break;
				}
			}
		}

		#region CLR2 Custom Serialization Implementation

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Utils.SerializeProperty( info, "Count", this.Count );

			for ( int i = 0; i < this.Count; i++ )
			{
				Utils.SerializeProperty( info, i.ToString(), this[i] );
			}

			this.SerializeTag(info);
		}

		#endregion //CLR2 Custom Serialization Implementation

		#region Base Class Overrides

		/// <summary>
		/// Returns false.
		/// </summary>
		public override bool AllowDuplicateKeys
		{
			get { return false; }
		}

		/// <summary>
		/// Returns false.
		/// </summary>
		public override bool AllowEmptyKeys
		{
			get { return false; }
		}

		/// <summary>
		/// Returns the initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}

		/// <summary>
		/// Indicates whether the collection is read/only
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		#region OnDispose

		/// <summary>
		/// Called after the instance has been disposed
		/// </summary>
		protected override void OnDispose()
		{
			this.InternalClear(true);

			base.OnDispose();
		}
		#endregion OnDispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when the Property value has changed on one of our sub
		/// objects
		/// </summary>
		/// <param name="propChange">The PropChangeInfo object that contains information about the change</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			++this.version;

			this.NotifyPropChange( PropertyIds.Groups, propChange );

			base.OnSubObjectPropChanged(propChange);
		}
		#endregion OnSubObjectPropChanged

		/// <summary>
		/// Indicates if serialization process should ignore serialization of the Collection completely.
		/// If this is set to true then collection will not be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override bool PreventSerialization
		{
			get
			{
				return this.Count == 0;
			}
		}
		#endregion Base Class Overrides
	
		#region Other Methods


		/// <summary>
		/// Adds an object to the collection
		/// </summary>
		/// <param name="group">Instance to be added to the collection</param>
		/// <returns>Index of the new instance</returns>
		public int Add(GalleryToolItemGroup group)
		{
			int index = this.Count;
			this.InternalAdd( index, group );

			return index;
		}

		/// <summary>
		/// Adds a new item given a key
		/// </summary>
		/// <param name="key">Key for the new instance</param>
		/// <returns>New instance added to the list</returns>
		public GalleryToolItemGroup Add( string key )
		{
			GalleryToolItemGroup itemGroup = new GalleryToolItemGroup(key);

			this.Add(itemGroup);

			return itemGroup;
		}

		/// <summary>
		/// Adds a range of items to the collection
		/// </summary>
		/// <param name="groups">Array of items to be added</param>
		public void AddRange(GalleryToolItemGroup[] groups)
		{
			if (groups == null)
				throw new ArgumentNullException("groups");

			foreach (GalleryToolItemGroup group in groups)
				this.Add( group );
		}

		/// <summary>
		/// Clears the collection
		/// </summary>
		public void Clear()
		{
			this.InternalClear(false);
		}

		/// <summary>
		/// Inserts an instance in the collection
		/// </summary>
		/// <param name="index">Index of the new instance</param>
		/// <param name="group">Instance of the new instance</param>
		public void Insert( int index, GalleryToolItemGroup group )
		{
			this.InternalAdd( index, group );
		}

		/// <summary>
		/// Adds a new item given a key at a particular index
		/// </summary>
		/// <param name="index">Index of the new item</param>
		/// <param name="key">New items key</param>
		/// <returns>New instance inserted into the list</returns>
		public GalleryToolItemGroup Insert( int index, string key )
		{
			GalleryToolItemGroup itemGroup = new GalleryToolItemGroup(key);

			this.Insert( index, itemGroup );

			return itemGroup;
		}


		/// <summary>
		/// Removes an instance from the collection
		/// </summary>
		/// <param name="group">The instance to be removed from the collection</param>
		public void Remove(GalleryToolItemGroup group)
		{
			this.InternalRemove( group );
		}

		/// <summary>
		/// Removes an instance from the collection
		/// </summary>
		/// <param name="index">Index of the instance to be removed from the collection</param>
		public void RemoveAt(int index)
		{
			GalleryToolItemGroup group = this[index];

			if (group != null)
			{
				this.InternalRemove( group );
			}
		}

		/// <summary>
		/// Resets the collection by removing all the items and the settings of the collection to their default values.
		/// </summary>
		public void Reset()
		{
			this.ResetTag();
			this.Clear();
		}

		/// <summary>
		/// Returns true if the collection should be persisted.
		/// </summary>
		/// <returns>True if the collection should be persisted.</returns>
		public bool ShouldSerialize()
		{
			return this.ShouldSerializeTag() ||
				   this.Count > 0;
		}

		/// <summary>
		/// Clones the collection.
		/// </summary>
		/// <param name="newOwner">Owner for the new collection</param>
		/// <returns>Clone of this collection.</returns>
		internal GalleryToolItemGroupCollection Clone(PopupGalleryTool newOwner)
		{
			GalleryToolItemGroupCollection clone = new GalleryToolItemGroupCollection(newOwner);
			
			foreach (GalleryToolItemGroup itemGroup in this)
				clone.Add(itemGroup.Clone());

			return clone;
		}

		internal GalleryToolItemGroup FindFirstGroup(bool mustBeFilteredIn, bool mustHaveItems)
		{
			return this.FindGroup(0, 1, mustBeFilteredIn, mustHaveItems);
		}

		internal GalleryToolItemGroup FindGroup(int startIndex, int increment, 
												bool mustBeFilteredIn, bool mustHaveItems)
		{
			if (0 == increment)
                throw new ArgumentException("The search will never terminate with a zero increment", "increment"); 

			if (this.Count == 0)
			{
				if (GalleryTool.DefaultGroup == null)
					return null;

				if (mustHaveItems == true &&
					GalleryTool.DefaultGroup.Items.Count == 0)
					return null;

				if (startIndex != 0)
					return null;

				return GalleryTool.DefaultGroup;
			}
			
			for(int i = startIndex; 0 <= i && i < this.Count; i += increment)
			{
                GalleryToolItemGroup itemGroup = this[i];

				if (mustBeFilteredIn == false ||
					itemGroup.IsFilteredIn)
				{
					if (mustHaveItems == false ||
						itemGroup.Items.Count != 0)
						return itemGroup;
				}
			}

			return null;
		}

		internal GalleryToolItemGroup FindLastGroup(bool mustBeFilteredIn, bool mustHaveItems)
		{
			return this.FindGroup( Math.Max(this.Count - 1, 0), -1, mustBeFilteredIn, mustHaveItems );
		}

		internal void HookupAllSubObjects()
		{
			foreach(GalleryToolItemGroup itemGroup in this)
			{
				itemGroup.HookupAllSubObjects();
			}
		}

		internal void Initialize(PopupGalleryTool galleryTool)
		{
			this.owningGallery = galleryTool;

			foreach (GalleryToolItemGroup group in this.DeserializedGroups)
			{
				group.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				base.InternalAdd(group);				
			}
		}

		internal void InternalAdd(int index, GalleryToolItemGroup group)
		{
			if (group == null)
				throw new ArgumentNullException("group");

			group.VerifyNotDisposed();

			// Check whether this instance has been owned by another collection before.
			//
			group.VerifyNotOwned( );

			++this.version;

			group.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.InternalInsert(index, group);

			group.HookupAllSubObjects();

			this.NotifyPropChange(PropertyIds.Groups);
		}

		/// <summary>
		/// Clears the collection. Also called when the collection
		/// is disposed.
		/// </summary>
		/// <param name="isDisposing">True if the collection is being disposed</param>
		internal void InternalClear( bool isDisposing )
		{
			++this.version;

			foreach( GalleryToolItemGroup group in this)
			{
				group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if ( isDisposing )
					group.Dispose();
				else
					group.UnhookAllSubObjects();
			}

			base.InternalClear();

			// if we are disposing skip notification since no one should
			// be listening
			//
			if ( isDisposing == false )
				this.NotifyPropChange(PropertyIds.Groups);
		}

		internal void InternalRemove(GalleryToolItemGroup group)
		{
			if (group == null)
				return;

			++this.version;

			base.InternalRemove(group);

			group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			group.UnhookAllSubObjects();

			this.NotifyPropChange(PropertyIds.Groups);
		}

		#endregion Other Methods

		#region Properties

		#region Item [ int ]

		/// <summary>
		/// Gets an <see cref="GalleryToolItemGroup"/> from the collection based on its index.
		/// </summary>
		public GalleryToolItemGroup this[int index]
		{
			get { return (GalleryToolItemGroup)this.GetItem(index); }
		}
		#endregion Item [ int ]

		#region Item [ string ]

		/// <summary>
		/// Gets an <see cref="GalleryToolItemGroup"/> from the collection based on its key.
		/// </summary>
		public GalleryToolItemGroup this[string key]
		{
			get { return (GalleryToolItemGroup)this.GetItem(key); }
		}
		#endregion Item [ string ]

		#region ToolbarsManager
		/// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/> for the <see cref="GalleryToolItemGroupCollection"/>.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.owningGallery.ToolbarsManager; }
		}
		#endregion ToolbarsManager

		/// <summary>
		/// Owning tool of this collection
		/// </summary>
		internal PopupGalleryTool GalleryTool
		{
			get	{ return this.owningGallery; }
		}

		internal int Version { get { return this.version; } }

		private List<GalleryToolItemGroup> DeserializedGroups
		{
			get
			{
				if (this.deserializedGroups == null)
				{
					this.deserializedGroups = new List<GalleryToolItemGroup>(this.InitialCapacity);
				}

				return this.deserializedGroups;
			}
		}

		#endregion Properties

		#region IList Interface Implementation

		#region Add
		
		int IList.Add(object value)
		{
			if (value == null)
				throw new ArgumentNullException("value", "Can't add a null value to a Groups collection");

			GalleryToolItemGroup group = value as GalleryToolItemGroup;

			if (group == null)
				throw new ArgumentException(string.Format("Can't add a '{0}' object to a Groups collection", value.GetType().Name) );

			return this.Add(group);
		}
		#endregion Add
		
		#region Insert
		
		void IList.Insert(int index, object value)
		{
			if (value == null)
				throw new ArgumentNullException("value", "Can't insert a null value into a Groups collection");

			GalleryToolItemGroup group = value as GalleryToolItemGroup;

			if (group == null)
				throw new ArgumentException(string.Format("Can't insert a '{0}' object to a Groups collection", value.GetType().Name) );

			this.Insert(index, group);
		}
		#endregion Insert
		
		#region IsFixedSize
		bool IList.IsFixedSize
		{
			get { return false; }
		}
		#endregion IsFixedSize
		
		#region Remove
		
		void IList.Remove(object value)
		{
			if (value == null)
				throw new ArgumentNullException("Can't remove a null value from a Groups collection");

			GalleryToolItemGroup group = value as GalleryToolItemGroup;

			if (group == null)
				throw new ArgumentException(string.Format("Can't remove a '{0}' object from a Groups collection", value.GetType().Name) );

			this.Remove(group);
		}
		#endregion Remove
		
		#region Item [ int ]

		object IList.this[int index]
		{
			get { return this[index];  }
			set { throw new NotSupportedException("Set not supported in Groups collection");  }
		}
		#endregion Item [ int ]

		#endregion IList Interface Implementation	
	
		#region IEnumerable<GalleryToolItemGroup> Members

		System.Collections.Generic.IEnumerator<GalleryToolItemGroup> System.Collections.Generic.IEnumerable<GalleryToolItemGroup>.GetEnumerator()
		{
			for ( int i = 0; i < this.Count; i++ )
				yield return this[ i ];
		}

		#endregion

		#region IList Members

		bool IList.Contains(object value)
		{
			return this.Contains( value );
		}

		#endregion
	}		


	#endregion GalleryToolItemGroupCollection Class

}
