using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using System.Windows.Forms;
namespace Infragistics.Win.UltraWinToolbars
{
	#region GalleryToolItemSettings

	/// <summary>
	/// Represents the settings for gallery item groups and gallery items.
	/// </summary>
	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	[Serializable]
	public class GalleryToolItemSettings : SubObjectBase, ISerializable, IDeserializationCallback
	{
		#region Private Variables

		private object owner;
		private AppearanceHolder appearanceHolder;
		private AppearanceHolder hotTrackAppearanceHolder;
		private AppearanceHolder hotTrackSelectedAppearanceHolder;
		private Size imageAreaSize = GalleryToolItemSettings.DEFAULT_IMAGEAREASIZE;
		private AppearanceHolder imageHighlightAppearanceHolder;
		private Margins imagePadding;
		private AppearanceHolder pressedAppearanceHolder;
		private AppearanceHolder selectedAppearanceHolder;
		private SelectionDisplayStyle selectionDisplayStyle;
		private TextPlacement textPlacement;

		#endregion Private Variables

		#region Constructors

		/// <summary>
		/// Creates an instance of <see cref="GalleryToolItemSettings"/>
		/// </summary>
		/// <param name="owner">The object to which the settings belong.</param>
		public GalleryToolItemSettings( object owner )
		{
			this.Initialize( owner );
		}

		#region Deserialization Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="GalleryToolItemSettings"/> with serialized data.
		/// </summary>
		/// <param name="info">SerializationInfo object containing information required to initialze the AppStyling</param>
		/// <param name="context">StreamingContext for streaming operations</param>
		protected GalleryToolItemSettings( SerializationInfo info, StreamingContext context )
		{
			System.Runtime.Serialization.SerializationInfoEnumerator e = info.GetEnumerator( );

			while ( e.MoveNext( ) )
			{
				SerializationEntry entry = e.Current;

				switch ( entry.Name )
				{
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "HotTrackAppearance":
						this.hotTrackAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "HotTrackSelectedAppearance":
						this.hotTrackSelectedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "ImageAreaSize":
						this.imageAreaSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), GalleryToolItemSettings.DEFAULT_IMAGEAREASIZE );
						break;
					case "ImageHighlightAppearance":
						this.imageHighlightAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "ImagePadding":
						this.imagePadding = (Margins)Utils.DeserializeProperty( entry, typeof( Margins ), null );
						break;
					case "PressedAppearance":
						this.pressedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "SelectedAppearance":
						this.selectedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "SelectionDisplayStyle":
						this.selectionDisplayStyle = (SelectionDisplayStyle)Utils.DeserializeProperty( entry, typeof( SelectionDisplayStyle ), Infragistics.Win.UltraWinToolbars.SelectionDisplayStyle.Default );
						break;
					case "TextPlacement":
						this.textPlacement = (TextPlacement)Utils.DeserializeProperty( entry, typeof( TextPlacement ), Infragistics.Win.TextPlacement.Default );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		#endregion Deserialization Constructor

		#endregion Constructors


		#region ISerializable Methods

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#endregion ISerializable Methods
		  
		#region IDeserializationCallback Methods

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			UltraToolbarsManager tbm = this.ToolbarsManager;

			// set the appearanceholder's collection and subscribe to the 
			// propchange notifications
			if ( null != this.appearanceHolder )
			{
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				if ( null != tbm )
					this.appearanceHolder.Collection = tbm.Appearances;
			}
			if ( null != this.hotTrackAppearanceHolder )
			{
				this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				if ( null != tbm )
					this.hotTrackAppearanceHolder.Collection = tbm.Appearances;
			}
			if ( null != this.hotTrackSelectedAppearanceHolder )
			{
				this.hotTrackSelectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				if ( null != tbm )
					this.hotTrackSelectedAppearanceHolder.Collection = tbm.Appearances;
			}
			if ( null != this.imageHighlightAppearanceHolder )
			{
				this.imageHighlightAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				if ( null != tbm )
					this.imageHighlightAppearanceHolder.Collection = tbm.Appearances;
			}
			if ( null != this.imagePadding )
				this.imagePadding.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if ( null != this.pressedAppearanceHolder )
			{
				this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				if ( null != tbm )
					this.pressedAppearanceHolder.Collection = tbm.Appearances;
			}
			if ( null != this.selectedAppearanceHolder )
			{
				this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				if ( null != tbm )
					this.selectedAppearanceHolder.Collection = tbm.Appearances;
			}

			this.OnDeserialization( sender );
		}

		#endregion DeserializationCallback Methods 
  
		#region Base Class Overrides

		#region OnDispose

		/// <summary>
		/// Invoked when the object is about to be disposed of.
		/// </summary>
		protected override void OnDispose()
		{
			// remove the the event handlers
			if ( null != this.appearanceHolder )
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder = null;
			}
			if ( null != this.hotTrackAppearanceHolder )
			{
				this.hotTrackAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.hotTrackAppearanceHolder = null;
			}
			if ( null != this.hotTrackSelectedAppearanceHolder )
			{
				this.hotTrackSelectedAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.hotTrackSelectedAppearanceHolder = null;
			}
			if ( null != this.imageHighlightAppearanceHolder )
			{
				this.imageHighlightAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.imageHighlightAppearanceHolder = null;
			}
            if (null != this.imagePadding)
            {
                this.imagePadding.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                this.imagePadding.Dispose();

                this.imagePadding = null;
            }
			if ( null != this.pressedAppearanceHolder )
			{
				this.pressedAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.pressedAppearanceHolder = null;
			}
			if ( null != this.selectedAppearanceHolder )
			{
				this.selectedAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.selectedAppearanceHolder = null;
			}

			base.OnDispose();
		}

		#endregion OnDispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// This method is called when a sub object notifies its owning object of
		/// a property change.
		/// </summary>
		/// <param name="propChange">A <see cref="Infragistics.Shared.PropChangeInfo"/> object that is used to initialize the property change.</param>
		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
			if ( this.HasAppearance )
			{
				// check to see if the notification came from the appearance object
				if ( this.appearanceHolder.RootAppearance == propChange.Source )
				{
					// notify our owner
					this.NotifyPropChange( PropertyIds.Appearance, propChange );

					// since the appearance object notified us we are done
					return;
				}
			}

            if ( this.imagePadding == propChange.Source)
			{
                this.NotifyPropChange(PropertyIds.ImagePadding, propChange);

				// since the padding object notified us we are done
				return;
			}

			if ( this.HasHotTrackAppearance )
			{
				// check to see if the notification came from the appearance object
				if ( this.hotTrackAppearanceHolder.RootAppearance == propChange.Source )
				{
					// notify our owner
					this.NotifyPropChange( PropertyIds.HotTrackAppearance, propChange );

					// since the appearance object notified us we are done
					return;
				}
			}

			if ( this.HasHotTrackSelectedAppearance )
			{
				// check to see if the notification came from the appearance object
				if ( this.hotTrackSelectedAppearanceHolder.RootAppearance == propChange.Source )
				{
					// notify our owner
					this.NotifyPropChange( PropertyIds.HotTrackSelectedAppearance, propChange );

					// since the appearance object notified us we are done
					return;
				}
			}

			if ( this.HasImageHighlightAppearance )
			{
				// check to see if the notification came from the appearance object
				if ( this.imageHighlightAppearanceHolder.RootAppearance == propChange.Source )
				{
					// notify our owner
					this.NotifyPropChange( PropertyIds.ImageHighlightAppearance, propChange );

					// since the appearance object notified us we are done
					return;
				}
			}

			if ( this.HasPressedAppearance )
			{
				// check to see if the notification came from the appearance object
				if ( this.pressedAppearanceHolder.RootAppearance == propChange.Source )
				{
					// notify our owner
					this.NotifyPropChange( PropertyIds.PressedAppearance, propChange );

					// since the appearance object notify us we are done
					return;
				}
			}

			if ( this.HasSelectedAppearance ) 
			{
				// check to see if the notification came from the appearance object
				if ( this.selectedAppearanceHolder.RootAppearance == propChange.Source )
				{
					// notify our owner
					this.NotifyPropChange( PropertyIds.SelectedAppearance, propChange );
				}
			}
		}

		#endregion OnSubObjectPropChanged

		#region ToString

		/// <summary>
		/// Returns the object's text representation
		/// </summary>
		/// <returns>Text representation of the object.</returns>
		public override string ToString()
		{
			int count = 0;

			if ( this.ShouldSerializeAppearance( ) )
				count++;
			if ( this.ShouldSerializeTextPlacement( ) )
				count++;
			if ( this.ShouldSerializeHotTrackAppearance( ) )
				count++;
			if ( this.ShouldSerializeHotTrackSelectedAppearance( ) )
				count++;
			if ( this.ShouldSerializeImageAreaSize( ) )
				count++;
			if ( this.ShouldSerializeImageHighlightAppearance( ) )
				count++;
			if ( this.ShouldSerializeImagePadding( ) )
				count++;
			if ( this.ShouldSerializePressedAppearance( ) )
				count++;
			if ( this.ShouldSerializeSelectedAppearance( ) )
				count++;
			if ( this.ShouldSerializeSelectionDisplayStyle( ) )
				count++;
			if ( this.ShouldSerializeTag( ) )
				count++;

			if ( count == 1 )
				return "1 Property Modified";
			
			else if ( count > 1 )
				return count.ToString() + " Properties Modified";

			else 
				return string.Empty;
		}

		#endregion ToString

		#endregion Base Class Overrides

		#region Methods (Public)

		#region Reset

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public void Reset( )
		{
			this.ResetAppearance( );
			this.ResetTextPlacement( );
			this.ResetHotTrackAppearance( );
			this.ResetHotTrackSelectedAppearance( );
			this.ResetImageAreaSize( );
			this.ResetImageHighlightAppearance( );
			this.ResetImagePadding( );
			this.ResetPressedAppearance( );
			this.ResetSelectedAppearance( );
			this.ResetSelectionDisplayStyle( );
			this.ResetTag( );
		}

		#endregion Reset

		#region ShouldSerialize

		/// <summary>
		/// Returns whether any of the contained properties should be serialized.
		/// </summary>
		/// <returns>True if any contained property should be serialized.</returns>
		public bool ShouldSerialize( )
		{
			return 
				this.ShouldSerializeAppearance( ) ||
				this.ShouldSerializeTextPlacement( ) ||
				this.ShouldSerializeHotTrackAppearance( ) ||
				this.ShouldSerializeHotTrackSelectedAppearance( ) ||
				this.ShouldSerializeImageAreaSize( ) ||
				this.ShouldSerializeImageHighlightAppearance( ) ||
				this.ShouldSerializeImagePadding( ) ||
				this.ShouldSerializePressedAppearance( ) ||
				this.ShouldSerializeSelectedAppearance( ) ||
				this.ShouldSerializeSelectionDisplayStyle( ) ||
				this.ShouldSerializeTag( );
		}

		#endregion ShouldSerialize

		#endregion Methods (Public)

		#region Methods (Internal)

		internal void Initialize( object owner )
		{
			this.owner = owner;
		}

		#endregion Methods (Internal)

		#region Methods (Protected)

		#region Clone

		/// <summary>
		/// Creates a clone of the settings.
		/// </summary>
		/// <param name="newOwner">object that will own the cloned settings.</param>
		/// <returns></returns>
		protected internal virtual GalleryToolItemSettings Clone( object newOwner )
		{
			GalleryToolItemSettings clone = new GalleryToolItemSettings( newOwner );

			clone.InitializeFrom( this );

			return clone;
		}

		#endregion Clone

		#region GetObjectData

		/// <summary>
		/// Gets the object data for the SubObject.
		/// </summary>
		/// <remarks>Only settings whose value has been changed from the default value are serialized.</remarks>
		/// <param name="info">Serialization data</param>
		/// <param name="context">Streamingcontext</param>
		[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeAppearance( ) )
                Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );
			if ( this.ShouldSerializeHotTrackAppearance( ) )
                Utils.SerializeProperty( info, "HotTrackAppearance", this.hotTrackAppearanceHolder );
			if ( this.ShouldSerializeHotTrackSelectedAppearance( ) )
                Utils.SerializeProperty( info, "HotTrackSelectedAppearance", this.hotTrackSelectedAppearanceHolder );
			if ( this.ShouldSerializeImageAreaSize( ) )
                Utils.SerializeProperty( info, "ImageAreaSize", this.imageAreaSize );
			if ( this.ShouldSerializeImageHighlightAppearance( ) )
                Utils.SerializeProperty( info, "ImageHighlightAppearance", this.imageHighlightAppearanceHolder );
			if ( this.ShouldSerializeImagePadding( ) )
                Utils.SerializeProperty( info, "ImagePadding", this.imagePadding );
			if ( this.ShouldSerializePressedAppearance( ) )
                Utils.SerializeProperty( info, "PressedAppearance", this.pressedAppearanceHolder );
			if ( this.ShouldSerializeSelectedAppearance( ) )
                Utils.SerializeProperty( info, "SelectedAppearance", this.selectedAppearanceHolder );
			if ( this.ShouldSerializeSelectionDisplayStyle( ) )
                Utils.SerializeProperty( info, "SelectionDisplayStyle", this.selectionDisplayStyle );
			if ( this.ShouldSerializeTag( ) )
				this.SerializeTag( info );
			if ( this.ShouldSerializeTextPlacement( ) )
                Utils.SerializeProperty( info, "TextPlacement", this.textPlacement );
		}

		#endregion GetObjectData
		  
		#region InitializeFrom

		/// <summary>
		/// Sets the initial values of settings from the specified settings.
		/// </summary>
		/// <param name="settings"><see cref="GalleryToolItemSettings"/> from which initial values of settngs are initialized.</param>
		protected virtual void InitializeFrom( GalleryToolItemSettings settings )
		{
			if ( settings.HasAppearance )
				this.Appearance = (AppearanceBase)settings.Appearance.Clone( );
			if ( settings.HasHotTrackAppearance )
				this.HotTrackAppearance = (AppearanceBase)settings.HotTrackAppearance.Clone( );
			if ( settings.HasHotTrackSelectedAppearance )
				this.HotTrackSelectedAppearance = (AppearanceBase)settings.HotTrackSelectedAppearance.Clone( );
			this.imageAreaSize = settings.imageAreaSize;
			if ( settings.HasImageHighlightAppearance )
				this.ImageHighlightAppearance = (AppearanceBase)settings.ImageHighlightAppearance.Clone( );
			if ( settings.imagePadding != null )
			{
				this.imagePadding = (Margins)settings.imagePadding.Clone( );
				this.imagePadding.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			}
			if ( settings.HasPressedAppearance )
				this.PressedAppearance = (AppearanceBase)settings.PressedAppearance.Clone( );
			if ( settings.HasSelectedAppearance )
				this.SelectedAppearance = (AppearanceBase)settings.SelectedAppearance.Clone( );
			this.selectionDisplayStyle = settings.selectionDisplayStyle;
			this.textPlacement = settings.textPlacement;
		}

		#endregion InitializeFrom

		#region OnDeserialization

		/// <summary>
		/// Called when the settings have been deserialized.
		/// </summary>
		/// <param name="sender">Sender of the deserialization callback.</param>
		protected virtual void OnDeserialization( object sender )
		{
		}

		#endregion OnDeserialization

		#endregion Methods (Protected)

		#region Methods (Public, Static)

		/// <summary>
		/// Determines the value of the ImageAreaSize setting that will actually be used by the specified
		/// gallery item using the specified group.
		/// </summary>
		/// <param name="gallery">The gallery tool that contains the group and item</param>
		/// <param name="group">The group the item belongs to</param>
		/// <param name="item">The item to resolve the ImageAreaSize setting for.</param>
		/// <returns>The value of the ImageAreaSize setting that will actually be used by the specified item.</returns>
		/// <seealso cref="GalleryToolItemSettings.ResolveImagePadding"/>
		/// <seealso cref="GalleryToolItemSettings.ResolveSelectionDisplayStyle"/>
		/// <seealso cref="GalleryToolItemSettings.ResolveTextPlacement"/>
		public static Size ResolveImageAreaSize( PopupGalleryTool gallery, GalleryToolItemGroup group, GalleryToolItem item )
		{
			if ( item == null )
				throw new ArgumentNullException( "item" );

			// First, check if the item has a value
			if ( item.Settings.ShouldSerializeImageAreaSize() )
				return item.Settings.ImageAreaSize;

			// Then, check the group level
			if ( group != null && group.ItemSettings.ShouldSerializeImageAreaSize() )
				return group.ItemSettings.ImageAreaSize;

			// Then, check the gallery level
			if ( gallery == null )
				throw new ArgumentNullException( "gallery" );

			if ( gallery.ItemSettings.ShouldSerializeImageAreaSize() )
				return gallery.ItemSettings.ImageAreaSize;

			// If nothing is set, just get the default value
			return Size.Empty;
		}

		/// <summary>
		/// Determines the value of the ImagePadding setting that will actually be used by the specified
		/// gallery item using the specified group.
		/// </summary>
		/// <param name="gallery">The gallery tool that contains the group and item</param>
		/// <param name="group">The group the item belongs to</param>
		/// <param name="item">The item to resolve the ImagePadding setting for.</param>
		/// <returns>The value of the ImagePadding setting that will actually be used by the specified item.</returns>
		/// <seealso cref="GalleryToolItemSettings.ResolveImageAreaSize"/>
		/// <seealso cref="GalleryToolItemSettings.ResolveSelectionDisplayStyle"/>
		/// <seealso cref="GalleryToolItemSettings.ResolveTextPlacement"/>
		public static Margins ResolveImagePadding( PopupGalleryTool gallery, GalleryToolItemGroup group, GalleryToolItem item )
		{
			if ( item == null )
				throw new ArgumentNullException( "item" );

			// First, check if the item has a value
			if ( item.Settings.ShouldSerializeImagePadding() )
				return item.Settings.ImagePadding;

			// Then, check the group level
			if ( group != null && group.ItemSettings.ShouldSerializeImagePadding() )
				return group.ItemSettings.ImagePadding;

			// Then, check the gallery level
			if ( gallery == null )
				throw new ArgumentNullException( "gallery" );

			return gallery.ItemSettings.ImagePadding;
		}

		/// <summary>
		/// Determines the value of the SelectionDisplayStyle setting that will actually be used by the specified
		/// gallery item using the specified group.
		/// </summary>
		/// <param name="gallery">The gallery tool that contains the group and item</param>
		/// <param name="group">The group the item belongs to</param>
		/// <param name="item">The item to resolve the SelectionDisplayStyle setting for.</param>
		/// <returns>The value of the SelectionDisplayStyle setting that will actually be used by the specified item.</returns>
		/// <seealso cref="GalleryToolItemSettings.ResolveImageAreaSize"/>
		/// <seealso cref="GalleryToolItemSettings.ResolveImagePadding"/>
		/// <seealso cref="GalleryToolItemSettings.ResolveTextPlacement"/>
		public static SelectionDisplayStyle ResolveSelectionDisplayStyle( PopupGalleryTool gallery, GalleryToolItemGroup group, GalleryToolItem item )
		{
			if ( item == null )
				throw new ArgumentNullException( "item" );

			// First, check if the item has a value
			if ( item.Settings.ShouldSerializeSelectionDisplayStyle() )
				return item.Settings.SelectionDisplayStyle;

			// Then, check the group level
			if ( group != null && group.ItemSettings.ShouldSerializeSelectionDisplayStyle() )
				return group.ItemSettings.SelectionDisplayStyle;

			// Then, check the gallery level
			if ( gallery == null )
				throw new ArgumentNullException( "gallery" );

			if ( gallery.ItemSettings.ShouldSerializeSelectionDisplayStyle() )
			{
				return gallery.ItemSettings.SelectionDisplayStyle;
			}

			// If nothing is set, just check the default value
			return Infragistics.Win.UltraWinToolbars.SelectionDisplayStyle.HighlightEntireItem;
		}

		/// <summary>
		/// Determines the value of the TextPlacement setting that will actually be used by the specified
		/// gallery item using the specified group.
		/// </summary>
		/// <param name="gallery">The gallery tool that contains the group and item</param>
		/// <param name="group">The group the item belongs to</param>
		/// <param name="item">The item to resolve the TextPlacement setting for.</param>
		/// <returns>The value of the TextPlacement setting that will actually be used by the specified item.</returns>
		/// <seealso cref="GalleryToolItemSettings.ResolveImageAreaSize"/>
		/// <seealso cref="GalleryToolItemSettings.ResolveImagePadding"/>
		/// <seealso cref="GalleryToolItemSettings.ResolveSelectionDisplayStyle"/>
		public static TextPlacement ResolveTextPlacement( PopupGalleryTool gallery, GalleryToolItemGroup group, GalleryToolItem item )
		{
			if ( item == null )
				throw new ArgumentNullException( "item" );

			// First, check if the item has a value
			if ( item.Settings.ShouldSerializeTextPlacement() )
				return item.Settings.TextPlacement;

			// Then, check the group level
			if ( group != null && group.ItemSettings.ShouldSerializeTextPlacement() )
				return group.ItemSettings.TextPlacement;

			// Then, check the gallery level
			if ( gallery == null )
				throw new ArgumentNullException( "gallery" );

			if ( gallery.ItemSettings.ShouldSerializeTextPlacement() )
				return gallery.ItemSettings.TextPlacement;

			// If nothing is set, just use the resolved default value
			return GalleryToolItemSettings.RESOLVED_TEXTPLACEMENT;
		}

		#endregion Methods (Public, Static)

		#region Properties (Public)

		#region Appearance

		/// <summary>
		/// Returns or sets the appearance of a gallery from this settings.
		/// </summary>
		/// <remarks>
		///	<p class="body">When this property is set the UltraToolbarsManager adds the appearance to its Appearances collection
        /// and sets this property to a reference to the newly added entry. This step provides you with more control over editing the
        /// appearance and an appearance that is consistent with the property editing features provided by the Win Forms Designer (WFD).</p>
        /// <p class="body">
        /// If you set this property to a null reference the UltraToolbarsManager resets the property to its default. To keep
        /// the appearance you set in the Appearances collection and prevent the UltraToolbarsManager from setting its value to 
        /// a new appearance created for you, set the AppearancesSmallReset.XPAppearance property to false. 
        /// </p>
        /// <p class="body">
        /// To remove control of the appearance of a gallery from this settings, set <see cref="HasAppearance"/> to false. This
        /// removes the appearance of &quot;this&quot; settings from the UltraToolbarsManager's Appearances collection.
        /// </p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance") ]
        [LocalizedDescription("LD_GalleryToolItemSettings_P_Appearance")]
        public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(
					this.appearanceHolder, this.ToolbarsManager );

				return this.appearanceHolder.Appearance;
			}

			set
			{
				if ( this.appearanceHolder == null ||
					 !this.appearanceHolder.HasAppearance ||
					 value != this.appearanceHolder.Appearance )
				{
					// create the appearance holder if it doesn't exist
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(
						this.appearanceHolder, this.ToolbarsManager );

					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether this settings control the appearance of gallery.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns true if the settings  have been allocated. If the settings do not already
		/// exist this method will return false.
		/// </p>
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasAppearance
		{ 
			get
			{
				return ( null != this.appearanceHolder &&
					this.appearanceHolder.HasAppearance );
			}
		}

		/// <summary>
		/// Called by the UltraToolbarsManager to determine if the Appearance
		/// property should be persisted.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance &&
				this.appearanceHolder.ShouldSerialize();
		}

		// All subobject's should have this method. It allows clients to easily reset all the properties to their 
		// default values.
		/// <summary>
		/// Resets the appearance to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAppearance()
		{
            if ( this.HasAppearance )
            {
                appearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.Appearance );
            }
		}
		#endregion Appearance

		#region HotTrackAppearance

		/// <summary>
		/// Returns or sets an Appearance object that defines the properties to be applied
		/// to the panel of a gallery when the mouse is hovering over it.
		/// </summary>
		/// <remarks>
		///	<p class="body">When this property is set the UltraToolbarsManager adds the appearance to its Appearances collection
        /// and sets this property to a reference to the newly added entry. This step provides you with more control over editing the
        /// appearance and an appearance that is consistent with the property editing features provided by the Win Forms Designer (WFD).</p>
        /// <p class="body">
        /// If you set this property to a null reference the UltraToolbarsManager resets the property to its default. To keep
        /// the appearance you set in the Appearances collection and prevent the UltraToolbarsManager from setting its value to 
        /// a new appearance created for you, set the AppearancesSmallReset.XPAppearance property to false. 
        /// </p>
        /// <p class="body">
        /// To remove control of the appearance of gallery from this settings, set <see cref="HasHotTrackAppearance"/> to 
        /// false. This removes the appearance of &quot;this&quot; settings from the UltraToolbarsManager's Appearances collection.
        /// </p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance") ]
        [LocalizedDescription("LD_GalleryToolItemSettings_P_HotTrackAppearance")]
        public AppearanceBase HotTrackAppearance
		{
			get
			{
				if ( null == this.hotTrackAppearanceHolder )
				{
					this.hotTrackAppearanceHolder = new AppearanceHolder();
					this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(
					this.hotTrackAppearanceHolder, this.ToolbarsManager );
				
				return this.hotTrackAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.hotTrackAppearanceHolder == null ||
					 !this.hotTrackAppearanceHolder.HasAppearance ||
					 value != this.hotTrackAppearanceHolder.Appearance )
				{
					// create the appearance holder if it doesn't exist
					if ( this.hotTrackAppearanceHolder == null )
					{
						this.hotTrackAppearanceHolder = new AppearanceHolder();
						this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(
						this.hotTrackAppearanceHolder, this.ToolbarsManager );

					this.hotTrackAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.HotTrackAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether this settings control the hot track appearance of gallery.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns true if the settings  have been allocated. If the settings do not already
        /// exist this method will return false.
		/// </p>
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasHotTrackAppearance
		{ 
			get
			{
				return ( null != this.hotTrackAppearanceHolder &&
					this.hotTrackAppearanceHolder.HasAppearance );
			}
		}

		/// <summary>
		/// Called by the UltraToolbarsManager to determine if the Hot Track Appearance
		/// property should be persisted.
		/// </summary>
		protected bool ShouldSerializeHotTrackAppearance()
		{
			return this.HasHotTrackAppearance &&
				this.hotTrackAppearanceHolder.ShouldSerialize();
		}

		// All subobject's should have this method. It allows clients to easily reset all the properties to their 
		// default values.
		/// <summary>
		/// Resets the hot track appearance to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHotTrackAppearance()
		{
            if ( this.HasHotTrackAppearance )
            {
                hotTrackAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.HotTrackAppearance );
            }
		}
		#endregion HotTrackAppearance
		  
		#region HotTrackSelectedAppearance

		/// <summary>
		/// Returns or sets an Appearance object that defines the properties to be applied
		/// to the panel of a selected gallery item when the mouse is hovering over it.
		/// </summary>
		/// <remarks>
		///	<p class="body">When this property is set the UltraToolbarsManager adds the appearance to its Appearances collection
        /// and sets this property to a reference to the newly added entry. This step provides you with more control over editing the
        /// appearance and an appearance that is consistent with the property editing features provided by the Win Forms Designer (WFD).</p>
        /// <p class="body">
        /// If you set this property to a null reference the UltraToolbarsManager resets the property to its default. To keep
        /// the appearance you set in the Appearances collection and prevent the UltraToolbarsManager from setting its value to 
        /// a new appearance created for you, set the AppearancesSmallReset.XPAppearance property to false. 
        /// </p>
        /// <p class="body">
        /// To remove control of the appearance of gallery from this settings, set <see cref="HasHotTrackSelectedAppearance"/> to false.
        /// This removes the appearance of &quot;this&quot; settings from the UltraToolbarsManager's Appearances collection.
        /// </p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance") ]
        [LocalizedDescription("LD_GalleryToolItemSettings_P_HotTrackSelectedAppearance")]
        public AppearanceBase HotTrackSelectedAppearance
		{
			get
			{
				if ( null == this.hotTrackSelectedAppearanceHolder )
				{
					this.hotTrackSelectedAppearanceHolder = new AppearanceHolder();
					this.hotTrackSelectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(
					this.hotTrackSelectedAppearanceHolder, this.ToolbarsManager );

				return this.hotTrackSelectedAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.hotTrackSelectedAppearanceHolder == null ||
					 !this.hotTrackSelectedAppearanceHolder.HasAppearance ||
					 value != this.hotTrackSelectedAppearanceHolder.Appearance )
				{
					// create the appearance holder if it doesn't exist
					if ( this.hotTrackSelectedAppearanceHolder == null )
					{
						this.hotTrackSelectedAppearanceHolder = new AppearanceHolder();
						this.hotTrackSelectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(
						this.hotTrackSelectedAppearanceHolder, this.ToolbarsManager );

					this.hotTrackSelectedAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.HotTrackSelectedAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether this settings control the hot track selected appearance of gallery.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns true if the settings  have been allocated. If the settings do not already
        /// exist this method will return false.
		/// </p>
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasHotTrackSelectedAppearance
		{ 
			get
			{
				return ( null != this.hotTrackSelectedAppearanceHolder &&
					this.hotTrackSelectedAppearanceHolder.HasAppearance );
			}
		}

		/// <summary>
		/// Called by the UltraToolbarsManager to determine if the Hot Track Selected Appearance
		/// property should be persisted.
		/// </summary>
		protected bool ShouldSerializeHotTrackSelectedAppearance()
		{
			return this.HasHotTrackSelectedAppearance &&
				this.hotTrackSelectedAppearanceHolder.ShouldSerialize();
		}

		// All subobject's should have this method. It allows clients to easily reset all the properties to their 
		// default values.
		/// <summary>
		/// Resets the hot track selected appearance to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHotTrackSelectedAppearance()
		{
            if ( this.HasHotTrackSelectedAppearance )
            {
                hotTrackSelectedAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.HotTrackSelectedAppearance );
            }
		}
		#endregion HotTrackSelectedAppearance

		#region ImageAreaSize

		/// <summary>
		/// Returns or sets the size of the image area within each gallery item.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
        [LocalizedDescription("LD_GalleryToolItemSettings_P_ImageAreaSize")]
        public Size ImageAreaSize
		{
			get { return this.imageAreaSize; }

			set
			{
				if ( this.imageAreaSize != value )
				{
					this.imageAreaSize = value;
					this.NotifyPropChange( PropertyIds.ImageAreaSize );
				}
			}
		}

		/// <summary>
		/// Called by the UltraToolbarsManager to determine if the ImageAreaSize
		/// property should be persisted.
		/// </summary>
		protected bool ShouldSerializeImageAreaSize()
		{
			return this.ImageAreaSize != DEFAULT_IMAGEAREASIZE; 
		}

		/// <summary>
		/// Resets the ImageAreaSize to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetImageAreaSize()
		{
			this.ImageAreaSize = DEFAULT_IMAGEAREASIZE;
		}
		#endregion ImageAreaSize

		#region ImageHighlightAppearance

		/// <summary>
		/// Returns or sets an Appearance object that defines the properties to be applied
		/// to the panel containing the image within a gallery item when the mouse is hovering
		/// over the item.
		/// </summary>
		/// <remarks>
		///	<p class="body">When this property is set the UltraToolbarsManager adds the appearance to its Appearances collection
        /// and sets this property to a reference to the newly added entry. This step provides you with more control over editing the
        /// appearance and an appearance that is consistent with the property editing features provided by the Win Forms Designer (WFD).</p>
        /// <p class="body">
        /// If you set this property to a null reference the UltraToolbarsManager resets the property to its default. To keep
        /// the appearance you set in the Appearances collection and prevent the UltraToolbarsManager from setting its value to 
        /// a new appearance created for you, set the AppearancesSmallReset.XPAppearance property to false. 
        /// </p>
        /// <p class="body">
        /// To remove control of the appearance of gallery from this settings, set <see cref="HasImageHighlightAppearance"/> to false.
        /// This removes the appearance of &quot;this&quot; settings from the UltraToolbarsManager's Appearances collection.
        /// </p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance") ]
        [LocalizedDescription("LD_GalleryToolItemSettings_P_ImageHighlightAppearance")]
        public AppearanceBase ImageHighlightAppearance
		{
			get
			{
				if ( null == this.imageHighlightAppearanceHolder )
				{
					this.imageHighlightAppearanceHolder = new AppearanceHolder();
					this.imageHighlightAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(
					this.imageHighlightAppearanceHolder, this.ToolbarsManager );

				return this.imageHighlightAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.imageHighlightAppearanceHolder == null ||
					 !this.imageHighlightAppearanceHolder.HasAppearance ||
					 value != this.imageHighlightAppearanceHolder.Appearance )
				{
					// create the appearance holder if it doesn't exist
					if ( this.imageHighlightAppearanceHolder == null )
					{
						this.imageHighlightAppearanceHolder = new AppearanceHolder();
						this.imageHighlightAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(
						this.imageHighlightAppearanceHolder, this.ToolbarsManager );

					this.imageHighlightAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.ImageHighlightAppearance );
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether this settings have any image highlight appearance.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasImageHighlightAppearance
		{ 
			get
			{
				return ( null != this.imageHighlightAppearanceHolder &&
					this.imageHighlightAppearanceHolder.HasAppearance );
			}
		}

		/// <summary>
		/// Called by the UltraToolbarsManager to determine if the ImageHighlight Appearance
		/// property should be persisted.
		/// </summary>
		protected bool ShouldSerializeImageHighlightAppearance()
		{
			return this.HasImageHighlightAppearance &&
				this.imageHighlightAppearanceHolder.ShouldSerialize();
		}

		// All subobject's should have this method. It allows clients to easily reset all the properties to their 
		// default values.
		/// <summary>
		/// Resets the image highlight Appearance to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetImageHighlightAppearance()
		{
            if ( this.HasImageHighlightAppearance )
            {
                imageHighlightAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.ImageHighlightAppearance );
            }
		}
		#endregion ImageHighlightAppearance

		#region ImagePadding

		/// <summary>
		/// Returns or sets the spacing around the image area of each item in a gallery.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [LocalizedDescription("LD_GalleryToolItemSettings_P_ImagePadding")]
        public Margins ImagePadding
		{
			get
			{
				if ( this.imagePadding == null )
				{
					this.imagePadding = new Margins(0, 0, 0, 0, false );
					this.imagePadding.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
				
				return this.imagePadding;
			}
		}

		/// <summary>
		/// Called by the UltraToolbarsManager to determine if the ImagePadding
		/// property should be persisted.
		/// </summary>
		protected bool ShouldSerializeImagePadding()
		{
			return this.imagePadding != null &&
				this.imagePadding.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ImagePadding to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetImagePadding()
		{
			if ( this.imagePadding != null )
				this.imagePadding.Reset( );
		}
		#endregion ImagePadding
		  
		#region PressedAppearance

		/// <summary>
		/// Returns or sets an Appearance object that defines the properties to be applied
		/// to the panels of a gallery when the user is clicking down on it.
		/// </summary>
		/// <remarks>
		///	<p class="body">When this property is set the UltraToolbarsManager adds the appearance to its Appearances collection
        /// and sets this property to a reference to the newly added entry. This step provides you with more control over editing the
        /// appearance and an appearance that is consistent with the property editing features provided by the Win Forms Designer (WFD).</p>
        /// <p class="body">
        /// If you set this property to a null reference the UltraToolbarsManager resets the property to its default. To keep
        /// the appearance you set in the Appearances collection and prevent the UltraToolbarsManager from setting its value to 
        /// a new appearance created for you, set the AppearancesSmallReset.XPAppearance property to false. 
        /// </p>
        /// <p class="body">
        /// To remove control of the appearance of gallery from this settings, set <see cref="HasPressedAppearance"/> to false.
        /// This removes the appearance of &quot;this&quot; settings from the UltraToolbarsManager's Appearances collection.
        /// </p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance") ]
        [LocalizedDescription("LD_GalleryToolItemSettings_P_PressedAppearance")]
        public AppearanceBase PressedAppearance
		{
			get
			{
				if ( null == this.pressedAppearanceHolder )
				{
					this.pressedAppearanceHolder = new AppearanceHolder();
					this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(
					this.pressedAppearanceHolder, this.ToolbarsManager );

				return this.pressedAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.pressedAppearanceHolder == null ||
					 !this.pressedAppearanceHolder.HasAppearance ||
					 value != this.pressedAppearanceHolder.Appearance )
				{
					// create the appearance holder if it doesn't exist
					if ( this.pressedAppearanceHolder == null )
					{
						this.pressedAppearanceHolder = new AppearanceHolder();
						this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(
						this.pressedAppearanceHolder, this.ToolbarsManager );

					this.pressedAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.PressedAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether this settings have any pressed appearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns true if the settings  have been allocated. If the settings do not already
        /// exist this method will return false.
		/// </p>
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasPressedAppearance
		{ 
			get
			{
				return ( null != this.pressedAppearanceHolder &&
					this.pressedAppearanceHolder.HasAppearance );
			}
		}

		/// <summary>
		/// Called by the UltraToolbarsManager to determine if the Pressed Appearance
		/// property should be persisted.
		/// </summary>
		protected bool ShouldSerializePressedAppearance()
		{
			return this.HasPressedAppearance &&
				this.pressedAppearanceHolder.ShouldSerialize();
		}

		// All subobject's should have this method. It allows clients to easily reset all the properties to their 
		// default values.
		/// <summary>
		/// Resets the pressed appearance to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetPressedAppearance()
		{
            if ( this.HasPressedAppearance )
            {
                pressedAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.PressedAppearance );
            }
		}
		#endregion PressedAppearance

		#region SelectedAppearance

		/// <summary>
		/// Returns or sets an Appearance object that defines the properties to be applied
		/// to the panel of a selected gallery item.
		/// </summary>
		/// <remarks>
		///	<p class="body">When this property is set the UltraToolbarsManager adds the appearance to its Appearances collection
        /// and sets this property to a reference to the newly added entry. This step provides you with more control over editing the
        /// appearance and an appearance that is consistent with the property editing features provided by the Win Forms Designer (WFD).</p>
        /// <p class="body">
        /// If you set this property to a null reference the UltraToolbarsManager resets the property to its default. To keep
        /// the appearance you set in the Appearances collection and prevent the UltraToolbarsManager from setting its value to 
        /// a new appearance created for you, set the AppearancesSmallReset.XPAppearance property to false. 
        /// </p>
        /// <p class="body">
        /// To remove control of the appearance of gallery from this settings, set <see cref="HasSelectedAppearance"/> to false.
        /// This removes the appearance of &quot;this&quot; settings from the UltraToolbarsManager's Appearances collection.
        /// </p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance") ]
        [LocalizedDescription("LD_GalleryToolItemSettings_P_SelectedAppearance")]
        public AppearanceBase SelectedAppearance
		{
			get
			{
				if ( null == this.selectedAppearanceHolder )
				{
					this.selectedAppearanceHolder = new AppearanceHolder();
					this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(
					this.selectedAppearanceHolder, this.ToolbarsManager );

				return this.selectedAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.selectedAppearanceHolder == null ||
					 !this.selectedAppearanceHolder.HasAppearance ||
					 value != this.selectedAppearanceHolder.Appearance )
				{
					// create the appearance holder if it doesn't exist
					if ( this.selectedAppearanceHolder == null )
					{
						this.selectedAppearanceHolder = new AppearanceHolder();
						this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(
						this.selectedAppearanceHolder, this.ToolbarsManager );

					this.selectedAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.SelectedAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether this settings have any selected appearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns true if the settings  have been allocated. If the settings do not already
        /// exist this method will return false.
		/// </p>
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasSelectedAppearance
		{ 
			get
			{
				return ( null != this.selectedAppearanceHolder &&
					this.selectedAppearanceHolder.HasAppearance );
			}
		}

		/// <summary>
		/// Called by the UltraToolbarsManager to determine if the Selected Appearance
		/// property should be persisted.
		/// </summary>
		protected bool ShouldSerializeSelectedAppearance()
		{
			return this.HasSelectedAppearance &&
				this.selectedAppearanceHolder.ShouldSerialize();
		}

		// All subobject's should have this method. It allows clients to easily reset all the properties to their 
		// default values.
		/// <summary>
		/// Resets the selected appearance to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSelectedAppearance()
		{
            if ( this.HasSelectedAppearance )
            {
                selectedAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.SelectedAppearance );
            }
		}
		#endregion SelectedAppearance
		  
		#region SelectionDisplayStyle

		/// <summary>
		/// Returns or sets a value specifying how the selected gallery item shall be displayed.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
        [LocalizedDescription("LD_GalleryToolItemSettings_P_SelectionDisplayStyle")]
        public SelectionDisplayStyle SelectionDisplayStyle
		{
			get
			{
				return this.selectionDisplayStyle;
			}

			set
			{
				if ( this.selectionDisplayStyle != value )
				{
					this.selectionDisplayStyle = value;
					this.NotifyPropChange( PropertyIds.SelectionDisplayStyle );
				}
			}
		}

		/// <summary>
		/// Called by the UltraToolbarsManager to determine if the SelectionDisplayStyle
		/// property should be persisted.
		/// </summary>
		protected internal bool ShouldSerializeSelectionDisplayStyle()
		{
			return this.SelectionDisplayStyle != Infragistics.Win.UltraWinToolbars.SelectionDisplayStyle.Default; 
		}

		/// <summary>
		/// Resets the SelectionDisplayStyle to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSelectionDisplayStyle()
		{
			this.SelectionDisplayStyle = Infragistics.Win.UltraWinToolbars.SelectionDisplayStyle.Default;
		}
		#endregion SelectionDisplayStyle

		#region TextPlacement

		/// <summary>
		/// Returns or sets a TextPlacement value indicating the location of the item's text.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
        [LocalizedDescription("LD_GalleryToolItemSettings_P_TextPlacement")]
        public TextPlacement TextPlacement
		{
			get
			{
				return this.textPlacement;
			}

			set
			{
				if ( this.textPlacement != value )
				{
					this.textPlacement = value;
					this.NotifyPropChange( PropertyIds.TextPlacement );
				}
			}
		}

		/// <summary>
		/// Called by the UltraToolbarsManager to determine if the TextPlacement
		/// property should be persisted.
		/// </summary>
		protected bool ShouldSerializeTextPlacement()
		{
			return this.TextPlacement != TextPlacement.Default; 
		}

		/// <summary>
		/// Resets the TextPlacement to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTextPlacement()
		{
			this.TextPlacement = TextPlacement.Default;
		}
		#endregion TextPlacement

		#endregion Properties (Public)

		#region Properties (Private)

		private UltraToolbarsManager ToolbarsManager
		{
			get 
			{
				if ( this.owner == null )
					return null;

				PopupGalleryTool gallery = this.owner as PopupGalleryTool;
				if ( gallery != null )
					return gallery.ToolbarsManager;

				GalleryToolItemGroup itemGroup = this.owner as GalleryToolItemGroup;
				if ( itemGroup != null )
				{
					gallery = itemGroup.GalleryTool;
					if ( gallery != null )
						return gallery.ToolbarsManager;

					return null;
				}

				GalleryToolItem item = this.owner as GalleryToolItem;
				if ( item != null )
				{
					GalleryToolItemCollection parentCollection = item.ParentCollection;
					if ( parentCollection != null )
						return parentCollection.ToolbarsManager;

					return null;
				}

				return null;
			}
		}

		#endregion Properties (Private)

		#region Constants

		private static readonly Size DEFAULT_IMAGEAREASIZE = new Size( -1, -1 );

		#endregion Constants

		#region Constants (Private)

		private const SelectionDisplayStyle RESOLVED_SELECTIONDISPLAYSTYLE = SelectionDisplayStyle.HighlightEntireItem;
		private const TextPlacement RESOLVED_TEXTPLACEMENT = TextPlacement.LeftOfImage;

		#endregion Constants (Private)
	}

	#endregion GalleryToolItemSettings
}
