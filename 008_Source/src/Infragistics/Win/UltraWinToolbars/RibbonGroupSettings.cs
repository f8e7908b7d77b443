// RibbonGroupSettings: written from its callers (Ribbon, RibbonTab, RibbonGroup, ContextualTabGroup and the
// ribbon group ui elements); the settings a ribbon group takes from itself, its tab, its contextual tab group
// and the ribbon, in that order.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	#region RibbonGroupSettings Class

	/// <summary>
	/// An object which exposes the settings of a <see cref="RibbonGroup"/>.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Serializable]
	public class RibbonGroupSettings : SettingsBase, ISerializable, IDeserializationCallback
	{
		#region Enum AppearanceIds

		internal enum AppearanceIds
		{
			HotTrackGroup = 0,
			Collapsed = 1,
			HotTrackCollapsed = 2,
			PressedCollapsed = 3,
			Caption = 4,
			HotTrackCaption = 5
		}

		#endregion // Enum AppearanceIds

		#region Private Vars

		private AppearancesManager appearances;
		private DefaultableBoolean canCollapse = DefaultableBoolean.Default;

		#endregion // Private Vars

		#region Constructor

		internal RibbonGroupSettings( object owner ) : base( owner )
		{
		}

		#endregion // Constructor

		#region Constructor (Deserialization)

		/// <summary>
		/// Constructor used when serializing/deserializing.
		/// </summary>
		/// <param name="info">SerializationInfo instance that has the settings state.</param>
		/// <param name="context">Streaming context.</param>
		protected RibbonGroupSettings( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Appearances":
						this.appearances = (AppearancesManager)Utils.DeserializeProperty( entry, typeof(AppearancesManager), this.appearances );
						break;
					case "CanCollapse":
						this.canCollapse = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.canCollapse );
						break;
				}
			}
		}

		#endregion // Constructor (Deserialization)

		#region CanCollapse

		/// <summary>
		/// Returns or sets whether the ribbon group may collapse to a single button when the ribbon is too narrow for its tools.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_RibbonGroupSettings_P_CanCollapse")]
		public DefaultableBoolean CanCollapse
		{
			get { return this.canCollapse; }
			set
			{
				if ( value != this.canCollapse )
				{
					if ( !Enum.IsDefined( typeof(DefaultableBoolean), value ) )
						throw new InvalidEnumArgumentException( SR.GetString( "InvalidDefaultableBooleanValue" ) );

					this.canCollapse = value;
					this.NotifyPropChange( PropertyIds.CanCollapse );
				}
			}
		}

		#endregion // CanCollapse

		#region AppearanceManager

		private AppearancesManager AppearanceManager
		{
			get
			{
				if ( null == this.appearances )
					this.CreateAppearancesManager();

				return this.appearances;
			}
		}

		private static Enum[] AppearanceManagerPropIds
		{
			get
			{
				return new Enum[]
				{
					AppearanceIds.HotTrackGroup,
					AppearanceIds.Collapsed,
					AppearanceIds.HotTrackCollapsed,
					AppearanceIds.PressedCollapsed,
					AppearanceIds.Caption,
					AppearanceIds.HotTrackCaption,
				};
			}
		}

		private void CreateAppearancesManager()
		{
			Debug.Assert( null == this.appearances, "Trying to recreate an existing instance !" );

			this.appearances = new AppearancesManager( AppearanceManagerPropIds );
			this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.ToolbarsManager )
				this.appearances.Appearances = this.ToolbarsManager.Appearances;
		}

		#endregion // AppearanceManager

		#region MergeAppearance

		internal void MergeAppearance( AppearanceIds appearanceId, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.appearances )
				this.appearances.MergeAppearance( (int)appearanceId, ref appearance, ref requestedProps );
		}

		#endregion // MergeAppearance

		#region GetObjectData

		/// <summary>
		/// Serializes the settings.
		/// </summary>
		/// <param name="info">SerializationInfo instance into which to serialize.</param>
		/// <param name="context">Streaming context.</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( null != this.appearances && this.appearances.ShouldSerialize() )
				Utils.SerializeProperty( info, "Appearances", this.appearances );

			if ( this.canCollapse != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "CanCollapse", this.canCollapse );

			base.GetObjectData( info, context );
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#endregion // GetObjectData

		#region Initialize

		/// <summary>
		/// Hooks the settings up to the appearances of the owner's toolbars manager.
		/// </summary>
		/// <param name="owner">Owner of the settings object.</param>
		protected internal override void Initialize( object owner )
		{
			base.Initialize( owner );

			if ( null != this.appearances && null != this.ToolbarsManager )
				this.appearances.Appearances = this.ToolbarsManager.Appearances;
		}

		#endregion // Initialize

		#region OnDispose

		/// <summary>
		/// Releases the appearances.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != this.appearances )
			{
				this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearances.Dispose();
			}

			base.OnDispose();
		}

		#endregion // OnDispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// Invoked when a property of a sub object is changed.
		/// </summary>
		/// <param name="propChange">PropChangeInfo identifying the property that was changed.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( propChange.Source == this.appearances )
			{
				this.NotifyPropChange( propChange.PropId, propChange.Trigger );
				return;
			}

			base.OnSubObjectPropChanged( propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region Reset

		/// <summary>
		/// Resets all the properties to their default values.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			if ( null != this.appearances )
				this.appearances.Reset();

			this.CanCollapse = DefaultableBoolean.Default;
		}

		#endregion // Reset

		#region ShouldSerialize

		/// <summary>
		/// Determines if the settings needs to be serialized.
		/// </summary>
		/// <returns>True if any property is set.</returns>
		protected internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize() ||
				this.canCollapse != DefaultableBoolean.Default ||
				( null != this.appearances && this.appearances.ShouldSerialize() );
		}

		#endregion // ShouldSerialize

		#region IDeserializationCallback.OnDeserialization

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			if ( null != this.appearances )
			{
				this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.appearances.Initialize( null, AppearanceManagerPropIds );
			}
		}

		#endregion // IDeserializationCallback.OnDeserialization
	}

	#endregion // RibbonGroupSettings Class
}
