// GalleryToolItemGroupSettings: written from its callers (GalleryToolItemGroup and PopupGalleryTool.GroupSettings);
// the header and item area appearances and the header visibility of the item groups of a gallery tool.
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	#region GalleryToolItemGroupSettings

	/// <summary>
	/// Represents the settings of the item groups of a <see cref="PopupGalleryTool"/>.
	/// </summary>
	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	[Serializable]
	public class GalleryToolItemGroupSettings : SubObjectBase, ISerializable, IDeserializationCallback
	{
		#region SettingsPropertyIds

		// The ids these settings report their own changes under.
		internal enum SettingsPropertyIds
		{
			HeaderAppearance = 0,
			ItemAreaAppearance = 1,
			ShowHeader = 2
		}

		#endregion SettingsPropertyIds

		#region Private Variables

		private object owner;
		private AppearanceHolder headerAppearanceHolder;
		private AppearanceHolder itemAreaAppearanceHolder;
		private DefaultableBoolean showHeader = DefaultableBoolean.Default;

		#endregion Private Variables

		#region Constructors

		/// <summary>
		/// Creates an instance of <see cref="GalleryToolItemGroupSettings"/>
		/// </summary>
		/// <param name="owner">The object to which the settings belong.</param>
		public GalleryToolItemGroupSettings( object owner )
		{
			this.Initialize( owner );
		}

		/// <summary>
		/// Initializes a new instance of <see cref="GalleryToolItemGroupSettings"/> with serialized data.
		/// </summary>
		/// <param name="info">SerializationInfo object holding the settings</param>
		/// <param name="context">StreamingContext for streaming operations</param>
		protected GalleryToolItemGroupSettings( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "HeaderAppearance":
						this.headerAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "ItemAreaAppearance":
						this.itemAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "ShowHeader":
						this.showHeader = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.showHeader );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		#endregion Constructors

		#region ISerializable Methods

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeHeaderAppearance() )
				Utils.SerializeProperty( info, "HeaderAppearance", this.headerAppearanceHolder );
			if ( this.ShouldSerializeItemAreaAppearance() )
				Utils.SerializeProperty( info, "ItemAreaAppearance", this.itemAreaAppearanceHolder );
			if ( this.ShouldSerializeShowHeader() )
				Utils.SerializeProperty( info, "ShowHeader", this.showHeader );
			if ( this.ShouldSerializeTag() )
				this.SerializeTag( info );
		}

		#endregion ISerializable Methods

		#region IDeserializationCallback Methods

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			this.HookAppearanceHolder( this.headerAppearanceHolder );
			this.HookAppearanceHolder( this.itemAreaAppearanceHolder );
		}

		#endregion IDeserializationCallback Methods

		#region Base Class Overrides

		/// <summary>
		/// Invoked when the object is about to be disposed of.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != this.headerAppearanceHolder )
			{
				this.headerAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.headerAppearanceHolder = null;
			}
			if ( null != this.itemAreaAppearanceHolder )
			{
				this.itemAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.itemAreaAppearanceHolder = null;
			}

			base.OnDispose();
		}

		/// <summary>
		/// Passes the change of an appearance on to the owner.
		/// </summary>
		/// <param name="propChange">A <see cref="Infragistics.Shared.PropChangeInfo"/> describing the change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( this.HasHeaderAppearance && this.headerAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( SettingsPropertyIds.HeaderAppearance, propChange );
			else if ( this.HasItemAreaAppearance && this.itemAreaAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( SettingsPropertyIds.ItemAreaAppearance, propChange );
		}

		#endregion Base Class Overrides

		#region Methods

		internal void Initialize( object owner )
		{
			this.owner = owner;
		}

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public void Reset()
		{
			if ( null != this.headerAppearanceHolder )
				this.headerAppearanceHolder.Reset();
			if ( null != this.itemAreaAppearanceHolder )
				this.itemAreaAppearanceHolder.Reset();

			this.ShowHeader = DefaultableBoolean.Default;
			this.ResetTag();
		}

		/// <summary>
		/// Returns whether any of the contained properties should be serialized.
		/// </summary>
		/// <returns>True if any contained property should be serialized.</returns>
		public bool ShouldSerialize()
		{
			return this.ShouldSerializeHeaderAppearance() ||
				this.ShouldSerializeItemAreaAppearance() ||
				this.ShouldSerializeShowHeader() ||
				this.ShouldSerializeTag();
		}

		/// <summary>
		/// Creates a copy of the settings for another owner.
		/// </summary>
		/// <param name="newOwner">object that will own the cloned settings.</param>
		/// <returns>The copy.</returns>
		protected internal virtual GalleryToolItemGroupSettings Clone( object newOwner )
		{
			GalleryToolItemGroupSettings clone = new GalleryToolItemGroupSettings( newOwner );

			if ( this.HasHeaderAppearance )
				clone.SetAppearance( ref clone.headerAppearanceHolder, (AppearanceBase)this.HeaderAppearance.Clone() );
			if ( this.HasItemAreaAppearance )
				clone.SetAppearance( ref clone.itemAreaAppearanceHolder, (AppearanceBase)this.ItemAreaAppearance.Clone() );

			clone.showHeader = this.showHeader;

			return clone;
		}

		private AppearanceBase GetAppearance( ref AppearanceHolder holder )
		{
			if ( null == holder )
			{
				holder = new AppearanceHolder();
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			ToolbarsManagerUtilities.SetAppearanceHolderCollection( holder, this.ToolbarsManager );

			return holder.Appearance;
		}

		private void SetAppearance( ref AppearanceHolder holder, AppearanceBase value )
		{
			this.GetAppearance( ref holder );
			holder.Appearance = value;
		}

		private void HookAppearanceHolder( AppearanceHolder holder )
		{
			if ( null == holder )
				return;

			holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			ToolbarsManagerUtilities.SetAppearanceHolderCollection( holder, this.ToolbarsManager );
		}

		#endregion Methods

		#region Properties

		/// <summary>
		/// Returns the appearance of the headers of the item groups.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_GalleryToolItemGroupSettings_P_HeaderAppearance")]
		public AppearanceBase HeaderAppearance
		{
			get { return this.GetAppearance( ref this.headerAppearanceHolder ); }
		}

		/// <summary>
		/// Returns true if the header appearance has been created.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHeaderAppearance
		{
			get { return null != this.headerAppearanceHolder && this.headerAppearanceHolder.HasAppearance; }
		}

		private bool ShouldSerializeHeaderAppearance()
		{
			return this.HasHeaderAppearance && this.headerAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Returns the appearance of the areas holding the items of the item groups.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_GalleryToolItemGroupSettings_P_ItemAreaAppearance")]
		public AppearanceBase ItemAreaAppearance
		{
			get { return this.GetAppearance( ref this.itemAreaAppearanceHolder ); }
		}

		/// <summary>
		/// Returns true if the item area appearance has been created.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasItemAreaAppearance
		{
			get { return null != this.itemAreaAppearanceHolder && this.itemAreaAppearanceHolder.HasAppearance; }
		}

		private bool ShouldSerializeItemAreaAppearance()
		{
			return this.HasItemAreaAppearance && this.itemAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Returns or sets whether the headers of the item groups are shown.
		/// </summary>
		[LocalizedCategory("LC_Display")]
		[LocalizedDescription("LD_GalleryToolItemGroupSettings_P_ShowHeader")]
		public DefaultableBoolean ShowHeader
		{
			get { return this.showHeader; }
			set
			{
				if ( value != this.showHeader )
				{
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( SR.GetString( "InvalidDefaultableBooleanValue" ) );

					this.showHeader = value;
					this.NotifyPropChange( SettingsPropertyIds.ShowHeader );
				}
			}
		}

		/// <summary>
		/// Returns true if <see cref="ShowHeader"/> is set.
		/// </summary>
		/// <returns>True if the value is not the default.</returns>
		protected internal bool ShouldSerializeShowHeader()
		{
			return this.showHeader != DefaultableBoolean.Default;
		}

		private UltraToolbarsManager ToolbarsManager
		{
			get
			{
				PopupGalleryTool gallery = this.owner as PopupGalleryTool;

				if ( null == gallery && this.owner is GalleryToolItemGroup )
					gallery = ((GalleryToolItemGroup)this.owner).GalleryTool;

				return null == gallery ? null : gallery.ToolbarsManager;
			}
		}

		#endregion Properties
	}

	#endregion GalleryToolItemGroupSettings
}
