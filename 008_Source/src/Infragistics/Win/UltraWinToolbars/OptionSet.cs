using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A container for state button tools. Of all state buttons within this container only one can be checked at any point in time.
	/// </summary>
	/// <remarks>
	/// <p class="body">An option set is a container for state buttons. Only one state button within an option set can be 
	/// checked at any point in time.</p>
	/// </remarks>
	/// <seealso cref="OptionSetsCollection"/>
	/// <seealso cref="UltraToolbarsManager.OptionSets"/>
    [Serializable]
    [TypeConverter(typeof(OptionSetConverter))]
	public class OptionSet : KeyedSubObjectBase, ISerializable, IToolsCollectionOwner
	{
		#region Private Vars

		private ToolsCollection tools;
		// We tell the propertygrid not to serialize this. So we should as well.
		//
		private bool inherited = false;
		private bool allowAllUp = true;

		#endregion //Private Vars

		#region Constructor

		/// <summary>
		/// Constructor to create an option set. This should not used to add an option set to the toolbars manager's option set collection. Use the OptionSetsCollection's Add method instead.
		/// </summary>
		/// <remarks>
		/// <p class="body">This constructor should not be used to create an instance of option set and add it to the <see cref="UltraToolbarsManager">toolbars manager's</see> <see cref="OptionSetsCollection">option set's</see> collection. Use the <b>Add</b> method of the <b>OptionSetsCollection</b> class to create and add an option set.</p>
		/// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public OptionSet(string key)
		{
			base.Key = key;
		}

		internal OptionSet(bool allowAllUp, string key)
		{
			this.allowAllUp = allowAllUp;
			base.Key = key;
		}

		/// <summary>
		/// Constructs an instance from serialized data.
		/// </summary>
		/// <param name="info">An object that contains all data required to construct an instance.</param>
		/// <param name="context">A description of the origin of the data in the info parameter.</param>
		protected OptionSet(SerializationInfo info, StreamingContext context)
		{
			// Loop through the items in the SerializationInfo to deserialize
			//
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "AllowAllUp":
						this.allowAllUp = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.allowAllUp);
						break;
					case "Key":
						base.Key = (string)Utils.DeserializeProperty(entry, typeof(string), base.Key);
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
			if (this.ShouldSerializeAllowAllUp())
				Utils.SerializeProperty(info, "AllowAllUp", this.allowAllUp);
			Utils.SerializeProperty(info, "Key", this.Key);

			this.SerializeTag(info);

			this.GetObjectData(info, context);
		}
		#endregion ISerializable Members	
	
		#region Public Properties

        /// <summary>
        /// Gets/Sets a value indicating whether for all but one radio buttons the checked state can be set to false.
        /// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_OptionSet_P_AllowAllUp")]
		public bool AllowAllUp
		{
			get
			{
				return allowAllUp;
			}
			set
			{
				if (value != this.allowAllUp)
				{
					this.VerifyCanBeModified();
					this.allowAllUp = value;
					this.NotifyPropChange( PropertyIds.AllowAllUp );
				}
			}
		}

		/// <summary>
		/// Returns true if the PropertyGrid should persist the value of the AllowAllUp property.
		/// </summary>
		/// <returns>True if the property value has changed from it's default and should be persisted.</returns>
		protected bool ShouldSerializeAllowAllUp()
		{
			return !this.allowAllUp;
		}

		/// <summary>
		/// Causes the AllowAllUp property to be reset to its default value. ( True )
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAllowAllUp()
		{
			this.AllowAllUp = true;
		}

        /// <summary>
        /// Returns or sets the key associated with the object.
        /// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_OptionSet_P_Key")]
		[MergableProperty(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				this.VerifyCanBeModified();

				base.Key = value;
			}
		}
        /// <summary>
        /// Returns true if the <see cref="Key"/> property should be serialized. This is used by the property grid.
        /// </summary>
        public override bool ShouldSerializeKey()
        {
            return false;
        }

        /// <summary>
        /// Resets the key to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public override void ResetKey()
        {
            // do nothing
        }
        /// <summary>
        /// Gets the parent collection to which this object belongs.
        /// </summary>
        /// <seealso cref="OptionSetsCollection"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public OptionSetsCollection ParentCollection
        {
            get
            {
                return (OptionSetsCollection)this.PrimaryCollection;
            }
        }
		/// <summary>
		/// Returns the currently checked state button tool in the current option set. Returns null if none of them are checked.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public StateButtonTool SelectedTool
		{
			get
			{
				foreach (StateButtonTool tool in this.Tools)
				{
					if ( tool.Checked )
						return tool;
				}
				return null;
			}
			set
			{

				if(!this.Tools.Exists(value.Key))
                    throw new ArgumentException(SR.GetString("LE_V2_Exception_32"));
              
				
				foreach (StateButtonTool tool in this.Tools)
				{
					if ( object.ReferenceEquals(((Infragistics.Shared.IKeyedSubObjectEx)tool).KeyLowercaseInterned, ((Infragistics.Shared.IKeyedSubObjectEx)value).KeyLowercaseInterned) )
						tool.Checked = true;
					else
						tool.Checked = false;

				}
			}
		}

		/// <summary>
		/// Gets the <see cref="UltraToolbarsManager"/> instance
		/// that is associated with this option set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if (this.ParentCollection != null)
					return ParentCollection.ToolbarsManager;

				return null;
			}
		}

		/// <summary>
		/// Returns a collection of tools that belong to this option set.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public ToolsCollection Tools
		{
			get
			{
				if (this.tools == null)
				{
					this.tools = new ToolsCollection(this);
					this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.tools;
			}
		}

		/// <summary>
		/// Indicates if option set is inherited from a parent UltraToolbarsManager.
		/// </summary>
		internal bool Inherited
		{
			get { return this.inherited; }
			set { this.inherited = value; }
		}

		#endregion //Public Properties

		#region Public Methods

		/// <summary>
		/// Resets the option set
		/// </summary>
        public void Reset()
		{
			this.ResetAllowAllUp();
			this.ResetTag();
                    
		}

		#endregion //Public Methods

		#region Overrides

		#region OnSubObjectPropChanged

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			PropChangeInfo change;

			change = propChange.FindPropId(PropertyIds.Checked);
			if (change != null)
			{
				StateButtonTool propSource = change.Source as StateButtonTool;

				if (propSource != null && propSource.Checked)
				{
					foreach (ToolBase tool in this.Tools)
					{
						StateButtonTool btn = tool as StateButtonTool;

						if ( btn != null && !btn.Equals( propSource ))
							btn.CheckedInternal = false;						
					}
				}
			}

			change = propChange.FindPropId(PropertyIds.Tools);

			if (change != null)
			{
				bool foundChecked = false;

				foreach (ToolBase tool in this.Tools)
				{
					StateButtonTool btn = tool as StateButtonTool;

					if ( btn != null && btn.Checked){
						if (foundChecked)
							btn.CheckedInternal = false;
						else
							foundChecked = true;
					}
				}

			}

			this.NotifyPropChange( PropertyIds.Tool, propChange);
		}
		#endregion //OnSubObjectPropChanged

		#region GetObjectData
		/// <summary>
		/// Derived classes should override this method and serialize the members.
		/// </summary>
		/// <param name="info">A <see cref="System.Runtime.Serialization.SerializationInfo"/> that will be populated with the serialization data.</param>
		/// <param name="context">A description of the source and destination of the serialized stream.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{}
		#endregion //GetObjectData
		#endregion //Overrides

		#region Internal Methods

		#region Initialize
		/// <summary>
		/// Initializes the option set.
		/// </summary>
		/// <param name="parentCollection">The parent <see cref="OptionSetsCollection"/>.</param>
		protected internal virtual void Initialize( OptionSetsCollection parentCollection )
		{
			this.PrimaryCollection = parentCollection;
		}
		#endregion //Initialize

		#region VerifyCanBeModified
		
		internal void VerifyCanBeModified()
		{
			if (this.inherited && this.ToolbarsManager != null && this.ToolbarsManager.IsDesignMode)
				throw new NotSupportedException( SR.GetString("LE_V2_Exception_113") );
		}
		#endregion //VerifyCanBeModified

		#endregion //Internal Methods

		#region ToString
		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		/// <returns>A string representation of the object.</returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append( "'" );
			sb.Append( this.Key );
			sb.Append( "', [AllowAllUp = " );
			sb.Append( this.AllowAllUp.ToString() );
			sb.Append( "]" );

			return sb.ToString();
		}
		#endregion //ToString

		#region OptionSetConverter Internal Class

		/// <summary>
		/// Provides the ability to convert an instance of an OptionSet class to an instance of another specified type.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note</b>: This class is for internal use.</para>
		/// </remarks>
		public class OptionSetConverter : ExpandableObjectConverter
		{

            /// <summary>
            /// Returns whether this converter can convert an object to the given destination type using the context.
            /// </summary>
            /// <param name="context"></param>
            /// <param name="destinationType"></param>
            /// <returns></returns>
			public override bool CanConvertTo(ITypeDescriptorContext context,
				Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
					return true;
				return base.CanConvertTo(context, destinationType);
			}

            /// <summary>
            /// Converts the given object to another type. The most common types to convert are to and from a string object.
            /// </summary>
            /// <param name="context">The ITypeDescriptorContext for this call</param>
            /// <param name="culture">The CultureInfo to perform the conversion in.</param>
            /// <param name="value">The object being converted.</param>
            /// <param name="destinationType">The type the object should be converted to.</param>
            /// <returns></returns>
			public override object ConvertTo(ITypeDescriptorContext context,
				System.Globalization.CultureInfo culture,
				object value,
				Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
				{
					System.Reflection.ConstructorInfo ctor = value.GetType().GetConstructor(
						new Type[] { typeof(string) });
                    OptionSet os = (OptionSet)value;
					return new InstanceDescriptor(
						ctor, new object[] { os.Key }, false);
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion //OptionSetConverter Internal Class
	

		#region IToolsCollectionOwner Members

		AllowDuplicates IToolsCollectionOwner.AllowDuplicateKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			return AllowDuplicates.Never;
		}

		bool IToolsCollectionOwner.AllowEmptyKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		bool IToolsCollectionOwner.CollectionIsReadOnly( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
		{
			get
			{
				return this.ToolbarsManager;
			}
		}

		object IToolsCollectionOwner.Object 
		{
			get
			{
				return this;
			}
		}

		void IToolsCollectionOwner.OnToolAddedToCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			StateButtonTool btnTool = tool as StateButtonTool;

			if (btnTool != null)
				btnTool.OptionSetKey = this.Key;
		}

		void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
		}

		void IToolsCollectionOwner.OnToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			StateButtonTool btnTool = tool as StateButtonTool;

			if (btnTool != null)
				btnTool.OptionSetKey = string.Empty;
		}

		bool IToolsCollectionOwner.CanAddTool( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			return tool is StateButtonTool;
		}

		#endregion
	}
}
