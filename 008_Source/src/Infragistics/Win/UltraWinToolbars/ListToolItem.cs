#region Using directives

using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Text;
using System.Security.Permissions;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Design.Serialization;
using EH = Infragistics.Win.UltraWinToolbars.ListToolItem;
using System.Reflection;
using System.Runtime.Serialization;

#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents a singe item in a <see cref="UltraToolbarsManager"/>'s <see cref="ListTool"/>.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ListToolItem.ListToolItemConverter))]
	public class ListToolItem : KeyedSubObjectBase, System.Runtime.Serialization.ISerializable
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
		public ListToolItem()
		{
		}

		/// <summary>
		/// Initializes a new <see cref="ListToolItem"/> with a specified key.
		/// </summary>
		/// <param name="key">Specifies the key to be assigned to the item.</param>
		/// <remarks>
		/// <p class="body">Keys identify items in a <see cref="ListTool"/>. You can use keys to access items with the indexer 
		/// of the <see cref="ListToolItemsCollection"/>.</p>
		/// </remarks>
		public ListToolItem(string key) : base(key)
		{
		}

		/// <summary>
		/// Initializes a new <see cref="ListToolItem"/> with a specified key, text and bool value that specifies if the item should be initialized as checked.
		/// </summary>
		/// <param name="key">Specifies the key to be assigned to the item.</param>
		/// <param name="text">Text displayed for the item.</param>
		/// <param name="isChecked">shows if the item should be initialized as checked or not</param>
		/// <remarks>
		/// <p class="body">Keys identify items in a <see cref="ListTool"/>. You can use keys to access items with the indexer 
		/// of the <see cref="ListToolItemsCollection"/>.</p>
		/// </remarks>
		public ListToolItem(string key, string text, bool isChecked): base(key)
		{
			this.text = text;
			this.isChecked = isChecked;
		}
		
		#region Serialization

		/// <summary>
		/// Deserialization constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected ListToolItem( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.appearanceHolder );
						break;
					case "Key":
						this.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), this.Key );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
					case "Text":
						this.text = (string)Utils.DeserializeProperty( entry, typeof( string ), this.text );
						break;
					case "Value":
						this.itemValue = Utils.DeserializeObjectProperty( entry );
						break;
					case "Enabled":
						this.enabled = (bool)Utils.DeserializeProperty( entry, typeof( bool ), true );
						break;
					case "DescriptionOnMenu":
						this.descriptionOnMenu = (string)Utils.DeserializeProperty( entry, typeof( string ), this.descriptionOnMenu );
						this.formattedDescriptionOnMenu = ToolbarsManagerUtilities.ParseFormattedText( this.descriptionOnMenu, false );
						break;
					case "KeyTip":
						this.keyTip = (string)Utils.DeserializeProperty( entry, typeof( string ), this.keyTip );
						break;
				}
			}
		}

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void System.Runtime.Serialization.ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			
			if( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			
			if( this.ShouldSerializeKey() )
				Utils.SerializeProperty( info, "Key", this.Key );

			
			
			this.SerializeTag( info );
			
			if ( this.ShouldSerializeText() )
				Utils.SerializeProperty( info, "Text", this.text );

			if ( this.ShouldSerializeValue() )
				Utils.SerializeObjectProperty( info, "Value", this.itemValue );

			if ( this.ShouldSerializeEnabled() )
				Utils.SerializeProperty( info, "Enabled", this.enabled );
			
			if ( this.ShouldSerializeDescriptionOnMenu() )
				Utils.SerializeProperty( info, "DescriptionOnMenu", this.descriptionOnMenu );

			if ( null != this.keyTip )
				Utils.SerializeProperty( info, "KeyTip", this.keyTip );


			
			GetObjectData( info, context );
		}

		/// <summary>
		/// Invoked during serialization to allow derived classes to add their own data.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}
	
		#endregion //Serialization
		#endregion Constructors

		#region Fields

		private const bool EnabledDefault = true;
		private const string DefaultKeyTip = null;

		private AppearanceHolder appearanceHolder = null;
		private string text = string.Empty;
		private bool enabled = EnabledDefault;
		private bool isChecked = false;
		private string descriptionOnMenu = string.Empty;
		private object itemValue = null;

		private ListTool.ListToolItemAccessibleObject accessibleObjectWrapper = null;

		private ParsedFormattedTextValue formattedDescriptionOnMenu = null;

		private string keyTip = DefaultKeyTip;

		#endregion // Fields

		#region Base class overrides

		#region OnSubObjectPropChanged
		
		/// <summary>
		/// Invoked when a sub object property changes or an item is added/removed to a sub object
		/// collection that belongs to this object.
		/// </summary>
		/// <param name="propChange">Object describing the source of the notification and the property that changed.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
		}


		#endregion
		#region ToString

		/// <summary>
		/// Returns a string description that identifies the control.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();

			bool space = false;

			string text = this.text;
			if ( null != text && 0 < text.Length )
			{
				builder.Append( text );
				space = true;
			}

			string key = this.Key;
			if ( null != key && 0 < key.Length )
			{
				if ( space )
					builder.Append( " - [" );
				else
					builder.Append( "[" );

				builder.Append( this.Key );
				builder.Append("]");
			}
			else
				builder.Append( " " );

			return builder.ToString();
		}

		#endregion
		#endregion // Base class overrides

		#region Appearance

		/// <summary>
		/// The Appearance applied to the tool when the tool is in a dropdown, menu or pop up window.
		/// </summary>
		[LocalizedDescription("LD_ListToolItem_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( appearanceHolder, this.ToolbarsManager );

				return this.appearanceHolder.Appearance;
			}
			set
			{
				if ( this.appearanceHolder == null || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder( );
						this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( appearanceHolder, this.ToolbarsManager );

					this.appearanceHolder.Appearance = value;
					
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Indiciates whether the item has an appearance
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get
			{
				return ( null != this.appearanceHolder && this.appearanceHolder.HasAppearance );
			}
		}


		/// <exclude />
		protected bool ShouldSerializeAppearance( )
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize( );
		}
		
		/// <exclude />
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance( )
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}
		#endregion
		#region DescriptionOnMenu
		
		/// <summary>
		/// Gets/sets the text description displayed normally displayed in the status bar for the item in a dropdown, menu or pop up window.
		/// </summary>
		[LocalizedDescription("LD_ListToolItem_P_DescriptionOnMenu")]
		[LocalizedCategory("LC_Data")]
		[Localizable( true )]
		[Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
		public string DescriptionOnMenu
		{
			get
			{
				return this.descriptionOnMenu;
			}
			set
			{
				if ( this.descriptionOnMenu != value )
				{
					this.formattedDescriptionOnMenu = ToolbarsManagerUtilities.ParseFormattedText( value, true );

					this.descriptionOnMenu = value;

					this.NotifyPropChange( PropertyIds.DescriptionOnMenu );
				}
			}
		}

		/// <exclude />
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeDescriptionOnMenu()
		{
			return !ToolbarsManagerUtilities.IsNullOrEmpty( this.descriptionOnMenu );
		}

		/// <exclude />
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDescriptionOnMenu()
		{
			this.DescriptionOnMenu = string.Empty;
		}
		#endregion //DescriptionOnMenu
		#region Index

		/// <summary>
		/// Gets the index of the item within the parent collection
		/// </summary>
		[MergableProperty( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public int Index
		{
			get
			{
				if ( this.ParentCollection != null )
					return this.ParentCollection.IndexOf( this );

				return -1;
			}
		}

		#endregion
		#region Key
		
		/// <summary>
		/// Gets/sets the item's key that identifies the item within the <see cref="ListToolItemsCollection" />.
		/// </summary>
		[LocalizedDescription("LD_ListToolItem_P_Key")]
		[LocalizedCategory("LC_Data")]
		[MergableProperty( false )]
		public override string Key
		{
			get { return base.Key; }
			set { base.Key = value; }
		}

		/// <exclude />
		public override bool ShouldSerializeKey( )
		{
			return this.Key.Length > 0;
		}

		/// <exclude />
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public override void ResetKey( )
		{
			this.Key = string.Empty;
		}

		#endregion //Key

		#region KeyTip

		/// <summary>
		/// Gets/sets the text that will be displayed as the KeyTip for the tool when the KeyTip is activated.
		/// </summary>
		[LocalizedDescription("LD_ListToolItem_P_KeyTip")]
		[LocalizedCategory("LC_Data")]
		[Localizable(true)]
		[DefaultValue(DefaultKeyTip)]
		public string KeyTip
		{
			get { return this.keyTip; }
			set
			{
				ToolbarsManagerUtilities.ValidateKeyTip( ref value );

				if ( value != this.keyTip )
				{
					this.keyTip = value;

					this.NotifyPropChange( PropertyIds.KeyTip );
				}
			}
		}

		#endregion //KeyTip

		#region ParentCollection
		/// <summary>
		/// Returns the containing collection.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ListToolItemsCollection ParentCollection
		{
			get
			{
				return (ListToolItemsCollection)this.PrimaryCollection;
			}
		}
		#endregion ParentCollection

		#region Text
		
		/// <summary>
		/// Gets/sets the text displayed in the item.
		/// </summary>
		[LocalizedDescription("LD_ListToolItem_P_Text")]
		[LocalizedCategory("LC_Data")]
		[Localizable( true )]
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				if ( this.text != value )
				{
					this.text = value;
					this.NotifyPropChange( PropertyIds.Text );
				}
			}
		}

		/// <exclude />
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected internal bool ShouldSerializeText()
		{
			return !ToolbarsManagerUtilities.IsNullOrEmpty( this.text );
		}

		/// <exclude />
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetText()
		{
			this.Text = string.Empty;
		}
		#endregion
		#region ToolbarsManager
		/// <summary>
		/// Returns the parent <see cref="UltraToolbarsManager"/>.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.ParentCollection != null ? this.ParentCollection.ToolbarsManager : null;
			}
		}
		#endregion
		#region Value
		
		/// <summary>
		/// Gets/sets an associated value for the item in the <see cref="ListToolItemsCollection" />.
		/// </summary>
		[LocalizedDescription("LD_ListToolItem_P_Value")]
		[LocalizedCategory("LC_Data")]
		[TypeConverter( typeof( Infragistics.Shared.PrimitiveTypeConverter ) )]
		[Editor( typeof( PrimitiveTypeUITypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public object Value
		{
			get
			{
				return this.itemValue;
			}
			set
			{
				if ( this.itemValue != value )
				{
					this.itemValue = value;
					this.NotifyPropChange( PropertyIds.Value );
				}
			}
		}

		/// <exclude />
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected internal bool ShouldSerializeValue( )
		{
			return null != this.itemValue;
		}

		/// <exclude />
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetValue( )
		{
			this.Value = null;
		}

		#endregion
		#region Enabled

		/// <summary>
		/// Returns or sets a value determining whether the <see cref="ListToolItem" /> can respond to user interaction.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_ListToolItem_P_Enabled")]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if ( this.enabled != value )
				{
					this.enabled = value;

					this.NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}

		/// <exclude />
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected internal bool ShouldSerializeEnabled()
		{
			return !this.enabled;
		}

		/// <exclude />
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetEnabled()
		{
			this.Enabled = EnabledDefault;
		}
		#endregion

		#region FormattedDescriptionOnMenu

		internal ParsedFormattedTextValue FormattedDescriptionOnMenu
		{
			get { return this.formattedDescriptionOnMenu; }
		}

		#endregion // FormattedDescriptionOnMenu

		#region ListTool

		// A convenience property to get at the containing tool instance.
		//
		internal ListTool ListTool
		{
			get
			{
				return this.ParentCollection.ListTool;
			}
		}

		#endregion // ListTool

		#region Reset Method

		/// <summary>
		/// Resets the properties to their default values.
		/// </summary>
		public void Reset()
		{
			this.ResetAppearance( );
			this.ResetTag( );
			this.ResetText();
			this.ResetValue();
			this.ResetEnabled();
			this.ResetDescriptionOnMenu();
			this.KeyTip = DefaultKeyTip;
		}

		#endregion Reset Method

		#region Clone

		internal ListToolItem Clone()
		{
			ListToolItem newItem = new ListToolItem( this.Key, this.text, this.isChecked);
			newItem.enabled = this.enabled;
			newItem.itemValue = this.itemValue;
			newItem.descriptionOnMenu = this.descriptionOnMenu;
			
			// Clone the appearance object if we have one.
			// 
			if ( null != this.appearanceHolder )
				newItem.appearanceHolder = this.appearanceHolder.Clone();

			return newItem;
		}

		#endregion // Clone

		// AccessibleObject for the ListTool and its items.
		// 

		#region GetAccessibilityObject

		internal AccessibleObject GetAccessibilityObject( ListTool listTool )
		{
			if ( null == this.accessibleObjectWrapper
				|| this.accessibleObjectWrapper.Tool != listTool
				|| this.accessibleObjectWrapper.ItemIndex != this.Index )
				this.accessibleObjectWrapper = new ListTool.ListToolItemAccessibleObject( listTool, this.Index );

			return this.accessibleObjectWrapper.AccessibleObject;
		}

		#endregion // GetAccessibilityObject

		#region Initialize

		internal void Initialize( ListToolItemsCollection parentCollection )
		{
			if (null != this.appearanceHolder)
			{
				this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.appearanceHolder.Collection = this.ParentCollection.ToolbarsManager.Appearances;
			}

			
		}

		#endregion Initialize

		#region ListToolItemConverter Class
		
		/// <summary>
		/// Converts a ListToolItem to an InstanceDescriptor.
		/// </summary>
		public class ListToolItemConverter : ExpandableObjectConverter
		{
			#region CanConvertTo
			
			/// <summary>
			/// Determines whether the converter can convert an object to the specified type
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="destinationType">A Type that represents the type to which you want to convert.</param>
			/// <returns>WHen overridden in a derived class, returns true if this converter can perform the conversion; otherwise, false.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}
			
			#endregion CanConvertTo
			#region ConvertTo

			/// <summary>
			/// Converts a value to the specified type
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="culture">A CultureInfo</param>
			/// <param name="value">The object to convert</param>
			/// <param name="destinationType">A Type that represents the type to which you want to convert.</param>
			/// <returns></returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
				{
					ListToolItem item = (ListToolItem)value;

					ConstructorInfo	ctor = null;

					if ( !ToolbarsManagerUtilities.IsNullOrEmpty( item.Key ) )
					{
						ctor = value.GetType().GetConstructor( new Type[] { typeof( string ) } );

						return new InstanceDescriptor( ctor, new object[] { item.Key }, false );
					}
					else
					{
						ctor = value.GetType().GetConstructor( new Type[] {  } );

						return new InstanceDescriptor( ctor, new object[] { }, false );
					}
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
			
			#endregion ConvertTo
		}

		#endregion ListToolItemConverter Class
	}
}
