using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.AppStyling;


namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Contains information about a GalleryToolItemGroup.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(GalleryToolItemGroup.GalleryToolItemGroupConverter))]
	public class GalleryToolItemGroup : KeyedSubObjectBase, 
		ISerializable,
		IDeserializationCallback
	{
		#region Class GalleryToolItemGroupConverter

		/// <summary>
		/// Designer Support class
		/// </summary>
		public class GalleryToolItemGroupConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Converts the given value object to the specified type, using the specified context and culture information.
			/// </summary>
			/// <param name="context">An <see cref="System.ComponentModel.ITypeDescriptorContext"/> that provides a format context. </param>
			/// <param name="culture">A <see cref="CultureInfo"/>. If null is passed, the current culture is assumed. </param>
			/// <param name="value">The <see cref="Object"/> to convert. </param>
			/// <param name="destinationType">The <see cref="Type"/> to convert the value parameter to. </param>
			/// <returns>An <see cref="Object"/> that represents the converted value.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
					System.Reflection.ConstructorInfo ci = typeof( GalleryToolItemGroup ).GetConstructor(new Type[] { typeof( string ), typeof( string ), typeof( string[] ) });
					GalleryToolItemGroup group = (GalleryToolItemGroup)value;

					string[] itemKeys;

					if (group.items == null)
						itemKeys = new string[0];
					else
						itemKeys = group.items.GetKeys();
					
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] { group.Key, group.text, itemKeys }, false);
				}
			
				return base.ConvertTo(context, culture, value, destinationType);
			}

			/// <summary>
			/// Returns whether this converter can convert an object of the given 
			/// type to the type of this converter, using the specified context.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="destinationType">The <see cref="Type"/> of the source that is being evaluated for conversion.</param>
			/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}
		}

		#endregion //Class GalleryToolItemGroupConverter
		
		#region Constants
		private const string defaultAccessibleName = null;
        private const string defaultAccessibleDescription = null;
		private const bool DEFAULT_SHOWHEADER = true;
		#endregion Constants

		#region Member Variables

		private string accessibleName = null;
		private string accessibleDescription = null;

		private bool containsActiveItem;
		
		private int cachedGroupWidth = 0;

		private bool isFilteredIn = true;
		private int cachedIndex = -1;

		// Subobjects.
		//
		private GalleryToolItemKeysCollection items = null;
		private GalleryToolItemSettings itemSettings = null;
		private GalleryToolItemGroupSettings settings = null;

		// Simple Properties.
		//
		private string text = null;
		
		// Implicit Props
		// To avoid search operations that require recursion
		//
		private PopupGalleryTool galleryTool = null;
		
		private string lastKey = null;

		#endregion Member Variables

		#region Constructor/Destructor

		// Constructors.
		//
		internal GalleryToolItemGroup( ) { }

		/// <summary>
		/// Constructor for a GalleryGroupToolItem.
		/// </summary>
		/// <param name="key">Key of the new group.</param>
		public GalleryToolItemGroup( string key ) : this( key, key ) { }

		/// <summary>
		/// Constructor for a GalleryGroupToolItem.
		/// </summary>
		/// <param name="key">Key of the new group.</param>
		/// <param name="text">Text for the group</param>
		public GalleryToolItemGroup( string key, string text ) : base( key )
		{
			this.text = text;
		}

		/// <summary>
		/// Constructor for a GalleryGroupToolItem.
		/// </summary>
		/// <param name="key">Key of the new group.</param>
		/// <param name="itemKeys">Collection of keys of the items that should be the members of the group.</param>
		public GalleryToolItemGroup( string key, string[] itemKeys ) : this( key, key, itemKeys ) {}

		/// <summary>
		/// Constructor for a GalleryGroupToolItem.
		/// </summary>
		/// <param name="key">Key of the new group.</param>
		/// <param name="text">Text for the group</param>
		/// <param name="itemKeys">Collection of keys of the items that should be the members of the group.</param>
		public GalleryToolItemGroup( string key, string text, string[] itemKeys ) : this( key, text )
		{
			if( itemKeys.Length > 0 )
				this.Items.AddRange( itemKeys );
		}

		internal GalleryToolItemGroup(PopupGalleryTool galleryTool)
			: this("<DefaultGroup>", (string)null)
		{
			this.Settings.ShowHeader = DefaultableBoolean.False;
			this.galleryTool = galleryTool;
		}

		/// <summary>
		/// Constructor used during deserialization to restore the values of this object.
		/// </summary>
		/// <param name="info">Serialization info object that has the values for this instance.</param>
		/// <param name="context">The streaming context that describes the source and destination of the serialized stream.</param>
		protected GalleryToolItemGroup( SerializationInfo info, StreamingContext context ) 
		{
			// Loop through all the serialized values.
			//
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					// Simple Properties
					case ("AccessibleDescription"): accessibleDescription = (string) Utils.DeserializeProperty( entry, typeof( string ), null ); break;
					case ("AccessibleName"): accessibleName = (string) Utils.DeserializeProperty( entry, typeof( string ), null ); break;
					case ("Items"):
						items = (GalleryToolItemKeysCollection)Utils.DeserializeProperty(entry, typeof(GalleryToolItemKeysCollection), null);
						break;
					case ("ItemSettings"):
						itemSettings = (GalleryToolItemSettings)Utils.DeserializeProperty(entry, typeof(GalleryToolItemSettings), null);
						break;
					case ("Key"): Key = (string) Utils.DeserializeProperty( entry, typeof( string ), null ); break;
					case ("Settings"):
						settings = (GalleryToolItemGroupSettings)Utils.DeserializeProperty(entry, typeof(GalleryToolItemGroupSettings), null);
						break;

					// Tag
					case ("Tag"): this.DeserializeTag( entry ); break;

					// Text
					case ("Text"): this.text = (string) Utils.DeserializeProperty( entry, typeof( string ), null ); break;

				}
			}
		}
		
		#endregion // Constructor/Destructor

		#region Base Class Overrides

		/// <summary>
		/// Called when the object is disposed of.
		/// </summary>
		protected override void OnDispose( )
		{
			if ( null != this.items )
			{
				this.items.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.items.Dispose( );
				this.items = null;
			}
			if ( null != this.itemSettings )
			{
				this.itemSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.itemSettings.Dispose( );
				this.itemSettings = null;
			}
			if ( null != this.settings )
			{
				this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.settings.Dispose( );
				this.settings = null;
			}

			base.OnDispose( );
		}

		/// <summary>
		/// Called when a property of a sub object has changed.
		/// </summary>
		/// <param name="propChange">Information about the property change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( (object)this.items == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.Items, propChange );
				return;
			}

			if ( (object)this.itemSettings == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.ItemSettings, propChange );
				return;
			}

			if ( (object)this.settings == propChange.Source )
				this.NotifyPropChange( PropertyIds.Settings, propChange );
		}

		#endregion Base Class Overrides

		#region Serialization

		/// <summary>
		/// Implements <see cref="System.Runtime.Serialization.ISerializable.GetObjectData"/>.
		/// </summary>
		/// <param name="info">A <see cref="System.Runtime.Serialization.SerializationInfo"/> object that contains the 
		/// information required to serialize the instance.</param>
		/// <param name="context">A <see cref="System.Runtime.Serialization.StreamingContext"/> object that contains 
		/// the source and destination of the serialized stream associated with the instance.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		/// <summary>
		/// Implements the <see cref="System.Runtime.Serialization.IDeserializationCallback.OnDeserialization"/> method.
		/// </summary>
		/// <param name="sender">The object that initiated the callback.</param>
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			if (null != this.items)
			{
				items.Initialize(this);
				items.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			if (null != this.itemSettings)
			{
				this.itemSettings.Initialize(this);
				this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			if (null != this.settings)
			{
				this.settings.Initialize(this);
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			this.OnDeserialization(sender);
		}

		/// <summary>
		/// Serializes this object.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeAccessibleDescription( ) ) Utils.SerializeProperty( info, "AccessibleDescription", accessibleDescription );
			if ( this.ShouldSerializeAccessibleName( ) ) Utils.SerializeProperty( info, "AccessibleName", accessibleName );
			if (this.ShouldSerializeItems())
				Utils.SerializeProperty(info, "Items", items);
			if (this.ShouldSerializeItemSettings())
				Utils.SerializeProperty(info, "ItemSettings", itemSettings);
			if ( base.ShouldSerializeKey( ) ) Utils.SerializeProperty( info, "Key", Key );
			if (this.ShouldSerializeSettings())
				Utils.SerializeProperty(info, "Settings", settings);
			if ( base.ShouldSerializeTag( ) ) this.SerializeTag( info );
			if ( this.ShouldSerializeText( ) ) Utils.SerializeProperty( info, "Text", text );
		}

		/// <summary>
		/// Initializes this object's properties from the given source instance.
		/// </summary>
		/// <param name="group">The source instance to copy properties from.</param>
		protected virtual void InitializeFrom(GalleryToolItemGroup group)
		{
			accessibleDescription = group.accessibleDescription;
			accessibleName = group.accessibleName;
			this.isFilteredIn = group.isFilteredIn;
			if (null != group.items)
			{
				this.items = group.items.Clone(this);
				this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			if(null != group.itemSettings)
			{
				this.itemSettings = group.itemSettings.Clone(this);
				this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			if (null != group.settings)
			{
				this.settings = group.settings.Clone(this);
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// OnDeserialization of the GalleryToolItemGroup.
		/// </summary>
		/// <param name="sender">Sender of the method.</param>
		protected virtual void OnDeserialization( object sender ) { }
		#endregion Serialization

		#region Methods

		#region Public Methods

		#region GetUIElement
		/// <summary>
		/// Returns the UIElement for the specified group. Returns null if the group element is not visible.
		/// </summary>
		/// <param name="galleryInstance">Specifies which gallery instance's UIElement should be returned.</param>
		/// <param name="groupLocation">Specifies whether to return the dropdown area or preview area element for the specified group.</param>
		public UIElement GetUIElement( PopupGalleryTool galleryInstance, GalleryArea groupLocation )
		{
			switch ( groupLocation )
			{
				case ( GalleryArea.DropDown ):
					return this.GetUIElementInDropDown( galleryInstance );
				case ( GalleryArea.Preview ):
					return null;
				default:
					throw new ArgumentException( SR.GetString( "InvalidGalleryArea" ), "itemLocation" );
			}
		}
		#endregion GetUIElement

		#region ToString
		/// <summary>
		/// Returns the Key and text of the group.
		/// </summary>
		/// <returns>String representation of the group.</returns>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			bool dashHasBeenAdded = false;
			if (this.text != null && this.text.Length > 0)
			{
				sb.Append(this.text);
				dashHasBeenAdded = true;
			}

			string key = this.Key;
			if (key != null && key.Length > 0)
			{
				if (dashHasBeenAdded)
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
		#endregion ToString
		#endregion Public Methods

		#region Internal Methods

		internal int GetColumnsInRow( int row )
		{
			int columns = this.GetColumns();
			
			int currentRow = 0;
			int currentColumn = 0;
			foreach ( GalleryToolItem item in this.Items )
			{
				if ( currentColumn != 0 && currentColumn + item.ColumnSpan > columns )
				{
					if ( currentRow == row )
						return currentColumn;

					currentColumn = 0;
					currentRow++;
				}

				currentColumn += item.ColumnSpan;
			}

			return currentColumn;
		}

		internal GalleryToolItem GetItem( int row, int column )
		{
			return this.Items.GetItem( row, column, this.GetColumns( ) );
		}

		internal Point GetVirtualLocation( GalleryToolItem item )
		{
			return this.Items.GetVirtualLocation( item, this.GetColumns( ) );
		}

		/// <summary>
		/// Goes thru all the items and finds the maximum column span. Returns 0 if the group is empty.
		/// </summary>
		internal int GetMaximumItemColumnsForItem( )
		{
			int max = 0;

			foreach ( GalleryToolItem item in this.Items )
			{
				if ( item.ColumnSpan > max )
					max = item.ColumnSpan;
			}

			return max;
		}

		internal int GetRequiredHeight( int width, bool cacheWidth )
		{
			if ( cacheWidth || this.cachedGroupWidth == 0 )
				this.cachedGroupWidth = width;
			
			PopupGalleryTool galleryTool = this.GalleryTool;
			return ( this.ShowHeaderResolved ? this.HeaderHeight : 0 ) +
				this.Items.GetRows( this.GetColumns( width ) ) * ( galleryTool.ItemSizeInDropDownResolved.Height + galleryTool.ItemPadding.Height ) 
				+ galleryTool.GroupItemAreaPadding.Height;
		}

		internal int GetRows( )
		{
			return this.Items.GetRows( this.GetColumns( ) );
		}

		internal void HookupAllSubObjects()
		{
			if (null != this.items)
				this.items.HookupAllSubObjects();
		}

		internal GalleryToolItem.ItemLocationInfo NavigateFromItem( GalleryToolItem.ItemLocationInfo startLocation, NavigationAction direction, bool wrapAround )
		{
			return this.NavigateFromItem( startLocation, direction, this.GetVirtualLocation( startLocation.Item ).X, wrapAround );
		}

        internal GalleryToolItem.ItemLocationInfo NavigateFromItem( GalleryToolItem.ItemLocationInfo startLocation, NavigationAction direction, int startingColumn, bool wrapAround )
		{
			if (!this.isFilteredIn)
				return null;

			GalleryToolItem item = this.items.NavigateFromItem( startLocation.Item, direction, startingColumn, wrapAround, this.GetColumns( ) );

			if ( null == item )
				return null;

			return new GalleryToolItem.ItemLocationInfo( item, startLocation.GalleryInstance, this, startLocation.ItemLocation );
		}

		/// <summary>
		/// Called when an entry is removed from the owning collection.
		/// </summary>
		/// <param name="collection">Collection from which the entry was removed.</param>
		protected override void OnRemovedFromCollection( KeyedSubObjectsCollectionBase collection )
		{
			base.OnRemovedFromCollection( collection );

			if ( this.PrimaryCollection == collection )
			{
				this.Items.Clear( );
			}
		}

		#region SetActiveItem
		internal void SetActiveItem( int row, int column, PopupGalleryTool galleryInstance, GalleryArea itemLocation )
		{
			int columns = this.GetColumns( );

			int currentRow = 0;
			int currentColumn = 0;
			foreach ( GalleryToolItem item in this.Items )
			{
				if ( currentColumn != 0 && currentColumn + item.ColumnSpan > columns )
				{
					currentColumn = 0;
					currentRow++;
				}

				if ( currentRow == row && item.ColumnSpan + currentColumn >= column + 1 )
				{
					this.SetActiveItem( item, galleryInstance, itemLocation );
					return;
				}

				currentColumn += item.ColumnSpan;
			}
		}

		internal void SetActiveItem( GalleryToolItem item, PopupGalleryTool galleryInstance, GalleryArea itemLocation )
		{
			// Item is being set to null, which means there is no highlighted item inside the group.
			//
			if ( null == item )
			{
				this.SetContainsActiveItem( galleryInstance, false, itemLocation );
				return;
			}


			if ( !this.Items.Contains( item ) )
				return;


			this.SetContainsActiveItem( galleryInstance, true, itemLocation );

			galleryInstance.SetActiveItemInternal( item, itemLocation );
		}

		private void SetContainsActiveItem( PopupGalleryTool galleryInstance, bool containsActiveItem, GalleryArea itemLocation )
		{
			if ( this.containsActiveItem != containsActiveItem )
			{
				this.containsActiveItem = containsActiveItem;

				if ( this.containsActiveItem )
					galleryInstance.SetGroupWithActiveItem( this, itemLocation );
			}
		}
		#endregion SetActiveItem


		internal void SetIsFilteredInInternal(bool value)
		{
			this.isFilteredIn = value;
		}

		internal void UnhookAllSubObjects()
		{
			if (null != this.items)
				this.items.UnhookAllSubObjects();
		}

		internal void VerifyNotOwned()
		{
			if (null != this.ParentCollection)
				throw new InvalidOperationException("This group is already owned by another collection.");
		}

		#endregion Internal Methods

		#region Protected Methods

		protected internal virtual GalleryToolItemGroup Clone()
		{
			GalleryToolItemGroup newGroup = new GalleryToolItemGroup( this.Key, this.text );
			newGroup.InitializeFrom( this );
			return newGroup;
		}

		#region ResolveHeaderAppearance
		/// <summary>
		/// Resolves GalleryToolItemGroup's HeaderAppearance.
		/// </summary>
		/// <param name="appearance">Starting and resolved appearance.</param>
		/// <param name="requestedProps">Starting and resulting requested props.</param>
		/// <param name="headerUIRole">UIRole for the PopupGallery's HeaderArea.</param>
		protected internal virtual void ResolveHeaderAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole headerUIRole )
		{
			// The UIRoles must be checked for null since a menu may not have a manager if it's disconnected
			// from the manager.
			// 
			ResolutionOrderInfo orderInfo = StyleUtils.GetResolutionOrder( this.GalleryTool.ToolbarsManager );
			if ( orderInfo.UseStyleBefore && null != headerUIRole )
				headerUIRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
			
			if ( orderInfo.UseControlInfo )
			{
				if ( this.Settings.HasHeaderAppearance )
					this.Settings.HeaderAppearance.MergeData( ref appearance, ref requestedProps );

				if ( this.GalleryTool.GroupSettings.HasHeaderAppearance )
					this.GalleryTool.GroupSettings.HeaderAppearance.MergeData( ref appearance, ref requestedProps );
			}
			
			if ( orderInfo.UseStyleAfter && null != headerUIRole )
				headerUIRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			switch ( this.ToolbarsManager.StyleResolved )
			{
				case ToolbarStyle.Office2000:
				case ToolbarStyle.OfficeXP:

					if ( ( AppearancePropFlags.BackColor & requestedProps ) != 0 )
					{
						appearance.BackColor = SystemColors.Control;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( ( AppearancePropFlags.BorderColor & requestedProps ) != 0 )
					{
					    appearance.BorderColor = SystemColors.ControlDark;
					    requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if ( ( AppearancePropFlags.ForeColor & requestedProps ) != 0 )
					{
						appearance.ForeColor = SystemColors.ControlText;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}

					break;

				case ToolbarStyle.Office2003:
				case ToolbarStyle.VisualStudio2005:

					if ( ( AppearancePropFlags.BackColor & requestedProps ) != 0 )
					{
						appearance.BackColor = MSColors.ToolbarGradientLight;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( ( AppearancePropFlags.FontBold & requestedProps ) != 0 )
					{
						appearance.FontData.Bold = DefaultableBoolean.True;
						requestedProps &= ~AppearancePropFlags.FontBold;
					}

					if ( ( AppearancePropFlags.ForeColor & requestedProps ) != 0 )
					{
                        appearance.ForeColor = MSColors.ToolForecolor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}

					break;
                case ToolbarStyle.Office2007:
                    if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
                    {
                        appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryGroupHeaderBackColor;
						requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
                    {
                        appearance.BorderColor = Office2007ColorTable.Colors.PopupGalleryGroupHeaderBorderColor;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }

                    if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) != 0 )
                    {
                        appearance.BorderColor2 = Office2007ColorTable.Colors.PopupGalleryGroupHeaderBorderColor2;
                        requestedProps &= ~AppearancePropFlags.BorderColor2;
                    }
                    
                    if ( ( requestedProps & AppearancePropFlags.FontBold ) != 0 )
					{
						appearance.FontData.Bold = DefaultableBoolean.True;
						requestedProps &= ~AppearancePropFlags.FontBold;
					}

                    if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
					{
                        appearance.ForeColor = Office2007ColorTable.Colors.PopupGalleryGroupHeaderForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
                    break;

                case ToolbarStyle.ScenicRibbon:
                    if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
                    {
                        appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryGroupHeaderBackColor;
						requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
                    {
                        appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupGalleryGroupHeaderBorderColor;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }

                    if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) != 0 )
                    {
                        appearance.BorderColor2 = ScenicRibbonColorTable.Colors.PopupGalleryGroupHeaderBorderColor2;
                        requestedProps &= ~AppearancePropFlags.BorderColor2;
                    }
                    
                    if ( ( requestedProps & AppearancePropFlags.FontBold ) != 0 )
					{
						appearance.FontData.Bold = DefaultableBoolean.True;
						requestedProps &= ~AppearancePropFlags.FontBold;
					}

                    if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
					{
                        appearance.ForeColor = ScenicRibbonColorTable.Colors.PopupGalleryGroupHeaderForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
                    break;
			}

			// We always want to add ellipsis to end of the Header text. So, set TextTrimming to 
			// Ellipsis if nothing else has resolved it.
			//
			if ( 0 != ( requestedProps & AppearancePropFlags.TextTrimming ) )
			{
				appearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
				requestedProps &= ~AppearancePropFlags.TextTrimming;
			}
		}

		#endregion ResolveHeaderAppearance

		#region ResolveItemAreaAppearance
		/// <summary>
		/// Resolves GalleryToolItemGroup's ItemArea appearance.
		/// </summary>
		/// <param name="appearance">Starting and resulting appearance.</param>
		/// <param name="requestedProps">Starting and resulting requested props.</param>
		/// <param name="itemAreaUIRole">UIRole for the PopupGallery's ItemArea.</param>
		protected internal virtual void ResolveItemAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole itemAreaUIRole )
		{
			// The UIRoles must be checked for null since a menu may not have a manager if it's disconnected
			// from the manager.
			// 
			ResolutionOrderInfo orderInfo = StyleUtils.GetResolutionOrder( this.GalleryTool.ToolbarsManager );
			if ( orderInfo.UseStyleBefore && null != itemAreaUIRole )
				itemAreaUIRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			if ( orderInfo.UseControlInfo )
			{
				if ( this.Settings.HasItemAreaAppearance )
					this.Settings.ItemAreaAppearance.MergeData( ref appearance, ref requestedProps );

				if ( this.GalleryTool.GroupSettings.HasItemAreaAppearance )
					this.GalleryTool.GroupSettings.ItemAreaAppearance.MergeData( ref appearance, ref requestedProps );
			}
			
			if ( orderInfo.UseStyleAfter && null != itemAreaUIRole )
				itemAreaUIRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			switch ( this.ToolbarsManager.StyleResolved )
			{
                case ToolbarStyle.Office2007:
                    if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
                    {
                        appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryGroupAreaBackColor;
						requestedProps &= ~AppearancePropFlags.BackColor;
                    }

					break;
                case ToolbarStyle.ScenicRibbon:
                    if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
                    {
                        appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryGroupAreaBackColor;
						requestedProps &= ~AppearancePropFlags.BackColor;
                    }
					break;
			}
		}

		#endregion ResolveItemAreaAppearance

		#endregion Protected Methods

		#region Private Methods

		private int GetColumns( )
		{
			return this.GetColumns( this.cachedGroupWidth );
		}

		private int GetColumns( int width )
		{
			PopupGalleryTool galleryTool = this.GalleryTool;
			Size galleryToolItemSize = new Size( galleryTool.ItemSizeInDropDownResolved.Width + galleryTool.ItemPadding.Width,
				galleryTool.ItemSizeInDropDownResolved.Height + galleryTool.ItemPadding.Height );

			width = width - galleryTool.GroupItemAreaPadding.Width;

			if ( galleryToolItemSize.Width == 0 )
				return 1;

			return Math.Max( width / galleryToolItemSize.Width, 1 );
		}

		private UIElement GetUIElementInDropDown( PopupGalleryTool galleryInstance )
		{
			UIElement dropDownAreaElement = galleryInstance.DropDownItemAreaUIElement;

			// If the dropdown area is not visible, just return null.
			//
			if ( null == dropDownAreaElement )
				return null;

			// Get the appropriate group element.
			//
			return dropDownAreaElement.GetDescendant( typeof( PopupGalleryGroupUIElement ), this );
		}

		#endregion Private Methods

		#endregion Methods

		#region Properties

		#region Public Properties

		#region AccessibleDescription

        /// <summary>
        /// Specifies the <see cref="AccessibleObject.Description"/> for the <see cref="Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup"/>. Returns a null reference (Nothing in VisualBasic) if the description has not been set.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use the AccessibleDescription to specify a meaningful description that is read by accessibility aids such as the Microsoft Narrator to help visually impaired people use applications and the Operating System.</p>
        /// </remarks>
        [LocalizedDescription("LD_GalleryToolItemGroup_P_AccessibleDescription")]
        [LocalizedCategory("LC_Accessibility")]
		public string AccessibleDescription
		{
			set
			{
				if ( this.accessibleDescription != value )
				{
					this.accessibleDescription = value;
					this.NotifyPropChange( PropertyIds.AccessibleDescription );
				}
			}
			get
			{
				return this.accessibleDescription;
			}
		}

		/// <summary>
		/// Resets the AccessibleDescription to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAccessibleDescription( ) { this.AccessibleDescription = null; }

		// Serialization.
		//
		/// <summary>
		/// Returns true if the AccessibleDescription has been set.
		/// </summary>
		protected bool ShouldSerializeAccessibleDescription( )
		{
			return this.AccessibleDescription != null;
		}

		#endregion AccessibleDescription

		#region AccessibleName

        /// <summary>
        /// Specifies the <see cref="AccessibleObject.Name"/> for the <see cref="Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup"/>. Returns a null reference (Nothing in VisualBasic) if the description has not been set.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use the AccessibleName to specify a meaningful name that is read by accessibility aids such as the Microsoft Narrator to help visually impaired people use applications and the Operating System.  If AccessibleName is not set, the Text property will be used for AccessibleName.</p>
        /// </remarks>
		[LocalizedDescription("LD_GalleryToolItemGroup_P_AccessibleName")]
        [LocalizedCategory("LC_Accessibility")]
		public string AccessibleName
		{
			set
			{
				if ( this.accessibleName != value )
				{
					this.accessibleName = value;
					this.NotifyPropChange( PropertyIds.AccessibleName );
				}
			}
			get
			{
				return this.accessibleName;
			}
		}

		/// <summary>
		/// Resets the AccessibleName to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAccessibleName( ) { this.AccessibleName = null; }

		// Serialization.
		//
		/// <summary>
		/// Returns true if the AccessibleName has been set.
		/// </summary>
		protected bool ShouldSerializeAccessibleName( )
		{
			return this.AccessibleName != null;
		}

		#endregion AccessibleName

		#region HeaderHeight

		internal int HeaderHeight
		{
			get
			{
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = (AppearancePropFlags)0x3E00008;
				ResolveHeaderAppearance( ref appData, ref flags, this.HeaderUIRole );
				// Get the height of the string using generic settings.
				return this.GalleryTool.MeasureString( ref appData, null, "Ay" ).Height + 2;
			}
		}

		// The UIRoles must be checked for null since a menu may not have a manager if it's disconnected
		// from the manager.
		// 
		internal UIRole HeaderUIRole
		{
			get
			{
				return null != this.ToolbarsManager ? StyleUtils.GetRole( this.ToolbarsManager, StyleUtils.Role.PopupGalleryHeader ) : null;
			}
		}

		// The UIRoles must be checked for null since a menu may not have a manager if it's disconnected
		// from the manager.
		// 
		internal UIRole ItemAreaUIRole
		{
			get
			{
				return null != this.ToolbarsManager ? StyleUtils.GetRole( this.ToolbarsManager, StyleUtils.Role.PopupGalleryItemArea ) : null;
			}
		}

		#endregion HeaderHeight

		#region Index

		/// <summary>
		/// Returns the current zero-based index of the object within its owning collection.
		/// </summary>
		public int Index
		{
			get
			{
				// Special case for the default group.
				//
				if ( null != this.GalleryTool && this == this.GalleryTool.DefaultGroup )
					return 0;

				GalleryToolItemGroupCollection parentCollection = this.ParentCollection;

				if ( null == parentCollection ) return -1;

				if( -1 == this.cachedIndex || this.cachedIndex >= parentCollection.Count || this != parentCollection[ this.cachedIndex ] )
					this.cachedIndex = parentCollection.IndexOf( this );

				return this.cachedIndex;
			}
		}

		/// <summary>
		/// Returns whether the group is filtered in based on the filter of the specified PopupGalleryTool.
		/// </summary>
		[Browsable(false)]
		public bool IsFilteredIn 
		{
			get
			{
				if ( null != this.GalleryTool )
					this.GalleryTool.VerifyGroupsInSelectedFilter( );

				return this.isFilteredIn;
			}
		}
	
		#endregion Index
		
		#region Items

		/// <summary>
		/// Returns a collection of <see cref="GalleryToolItem"/> keys that represent the members of the group.
		/// </summary>
        [LocalizedDescription("LD_GalleryToolItemGroup_P_Items")]
        [LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GalleryToolItemKeysCollection Items
		{
			get
			{
				if ( null == this.items )
				{
					this.items = new GalleryToolItemKeysCollection( this );
					this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.items;
			}
		}

		/// <summary>
		/// Determines whether or not to serialize the GalleryToolItemKeysCollection of the GalleryToolItemGroup.
		/// </summary>
		/// <returns>True if the GalleryToolItemKeysCollection should be serialized, false otherwise.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeItems( )
		{
			return ( null != this.items && this.items.ShouldSerialize() );
		}

		/// <summary>
		/// Resets the Items to their default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItems( ) { if ( null != this.items ) this.items.Reset( ); }

		#endregion Items

		#region ItemSettings

		/// <summary>
		/// Settings relating to appearance.
		/// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_GalleryToolItemGroup_P_ItemSettings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GalleryToolItemSettings ItemSettings
		{
			get
			{
				if (null == this.itemSettings)
				{
					this.itemSettings = new GalleryToolItemSettings(this);
					this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.itemSettings;
			}
		}

		/// <summary>
		/// Determines whether or not to serialize the GalleryToolItemSettings of the GalleryToolItemGroup.
		/// </summary>
		/// <returns>True if the GalleryToolItemSettings should be serialized, false otherwise.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeItemSettings()
		{
			return (null != this.itemSettings && this.itemSettings.ShouldSerialize());
		}

		/// <summary>
		/// Resets the ItemSettings to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemSettings()
		{
			if (null != this.itemSettings)
				this.itemSettings.Reset();
		}
		#endregion ItemSettings

		#region Key

		/// <summary>
		/// Returns or sets the key of the group.
		/// </summary>
		[MergableProperty(false)]
		[LocalizedDescription("LD_GalleryToolItemGroup_P_Key")]
		public override string Key
		{
			set
			{
				this.lastKey = base.Key;
				base.Key = value;
			}
		}

		/// <summary>
		/// Returns false since the Key is serialized through the constructor of the group.
		/// </summary>
		/// <returns>Always false.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerializeKey( )
		{
			return false;
		}

		#endregion Key

		#region ParentCollection
		/// <summary>
		/// Returns the <see cref="GalleryToolItemGroupCollection"/> that contains this <see cref="GalleryToolItemGroup"/>.
		/// </summary>
		[Browsable( false )]
		public GalleryToolItemGroupCollection ParentCollection
		{
			get
			{
				return this.PrimaryCollection as GalleryToolItemGroupCollection;
			}
		}
		#endregion ParentCollection

		#region Settings

		/// <summary>
		/// Settings relating to appearance.
		/// </summary>
        [LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_GalleryToolItemGroup_P_Settings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GalleryToolItemGroupSettings Settings
		{
			get
			{
				if (null == this.settings)
				{
					this.settings = new GalleryToolItemGroupSettings(this);
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		/// <summary>
		/// Determines whether or not to serialize the GalleryToolItemGroupSettings of the GalleryToolItemGroup.
		/// </summary>
		/// <returns>True if the GalleryToolItemGroupSettings should be serialized, false otherwise.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSettings()
		{
			return (null != this.settings && this.settings.ShouldSerialize());
		}

		/// <summary>
		/// Resets the Settings to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSettings()
		{
			if (null != this.settings)
				this.settings.Reset();
		}
		#endregion Settings

		#region ShowHeaderResolved
		/// <summary>
		/// Returns whether to show the header for a group or not. Based on the Settings.ShowHeader property of the group.
		/// </summary>
		[Browsable( false )]
		public bool ShowHeaderResolved
		{
			get
			{
				if ( this.Settings.ShouldSerializeShowHeader( ) )
					return this.Settings.ShowHeader == DefaultableBoolean.True;
				else
					return ( this.GalleryTool.GroupSettings.ShouldSerializeShowHeader( ) )
						? this.GalleryTool.GroupSettings.ShowHeader == DefaultableBoolean.True
						: true;
			}
		}
		#endregion ShowHeaderResolved

		#region Text
        /// <summary>
        /// Returns or sets the text displayed in the header of the group.
        /// </summary>
        [LocalizedDescription("LD_GalleryToolItemGroup_P_Text")]
        [LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Text
		{
			set
			{
				if ( this.text != value )
				{
					this.text = value;
					this.NotifyPropChange( PropertyIds.Text );
				}
			}
			get
			{
				return this.text;
			}
		}

		/// <summary>
		/// Determines whether or not to serialize the Text of the GalleryGroupToolItem.
		/// </summary>
		/// <returns>True if the Text property is not null. False otherwise.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeText( )
		{
			return this.text != null;
		}

		/// <summary>
		/// Resets the Text of the GalleryGroupToolItem to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetText( )
		{
			Text = null;
		}
		#endregion Text
		#endregion Public Properties

		#region Internal Properties

		#region ContainsActiveItem
		private bool ContainsActiveItem
		{
			get { return this.containsActiveItem; }
		}
		#endregion ContainsActiveItem

		#region GalleryTool
		internal PopupGalleryTool GalleryTool
		{
			get
			{
				// To avoid search operations that require recursion
				//
				if ( null == this.galleryTool )
				{
					if ( null == this.ParentCollection ) return null;
					this.galleryTool = this.ParentCollection.GalleryTool;
				}

				return this.galleryTool;
			}
		}
		#endregion GalleryTool

		#region LastKey
		internal string LastKey
		{
			get { return this.lastKey; }
		}
		#endregion LastKey

        #region MSColors

		internal MicrosoftColorTable MSColors
		{
			get { return this.ToolbarsManager.MSColors; }
        }

        #endregion MSColors

		#region ToolbarsManager

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.GalleryTool.ToolbarsManager;
			}
		}
		#endregion ToolbarsManager

		#region VisibleIndex

		internal int VisibleIndex
		{
			get
			{
				if ( null == this.galleryTool )
					return this.Index;

				GalleryToolItemGroupFilter selectedGroupFilter = galleryTool.SelectedGroupFilter;
				if ( null == selectedGroupFilter )
					return this.Index;

				return selectedGroupFilter.Groups.IndexOf( this );
			}
		}

		#endregion VisibleIndex

		#endregion Internal Properties

		#endregion Properties
	}
}
