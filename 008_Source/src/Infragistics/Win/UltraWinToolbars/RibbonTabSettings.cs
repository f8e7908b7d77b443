// RibbonTabSettings: written from its callers (Ribbon, RibbonTab, ContextualTabGroup); the appearances a ribbon
// tab and its tab item take from the tab, its contextual tab group and the ribbon.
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
	#region RibbonTabSettings Class

	/// <summary>
	/// An object which exposes the settings of a <see cref="RibbonTab"/>.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Serializable]
	public class RibbonTabSettings : SettingsBase, ISerializable, IDeserializationCallback
	{
		#region Enum AppearanceIds

		internal enum AppearanceIds
		{
			ActiveTabItem = 0,
			ClientArea = 1,
			HotTrackSelectedTabItem = 2,
			HotTrackTabItem = 3,
			Selected = 4,
			SelectedTabItem = 5,
			TabItem = 6
		}

		#endregion // Enum AppearanceIds

		#region Private Vars

		private AppearancesManager appearances;

		#endregion // Private Vars

		#region Constructor

		internal RibbonTabSettings( object owner ) : base( owner )
		{
		}

		#endregion // Constructor

		#region Constructor (Deserialization)

		/// <summary>
		/// Constructor used when serializing/deserializing.
		/// </summary>
		/// <param name="info">SerializationInfo instance that has the settings state.</param>
		/// <param name="context">Streaming context.</param>
		protected RibbonTabSettings( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Appearances":
						this.appearances = (AppearancesManager)Utils.DeserializeProperty( entry, typeof(AppearancesManager), this.appearances );
						break;
				}
			}
		}

		#endregion // Constructor (Deserialization)

		#region ActiveTabItemAppearance

		/// <summary>
		/// Returns the appearance used for the active tab item.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_RibbonTabSettings_P_ActiveTabItemAppearance")]
		public AppearanceBase ActiveTabItemAppearance
		{
			get { return this.AppearanceManager.GetAppearance( (int)AppearanceIds.ActiveTabItem ); }
		}

		/// <summary>
		/// Returns true if the ActiveTabItemAppearance has been created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasActiveTabItemAppearance
		{
			get { return null != this.appearances && this.appearances.HasAppearance( (int)AppearanceIds.ActiveTabItem ); }
		}

		#endregion // ActiveTabItemAppearance

		#region ClientAreaAppearance

		/// <summary>
		/// Returns the appearance used for the client area of the tab.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_RibbonTabSettings_P_ClientAreaAppearance")]
		public AppearanceBase ClientAreaAppearance
		{
			get { return this.AppearanceManager.GetAppearance( (int)AppearanceIds.ClientArea ); }
		}

		/// <summary>
		/// Returns true if the ClientAreaAppearance has been created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasClientAreaAppearance
		{
			get { return null != this.appearances && this.appearances.HasAppearance( (int)AppearanceIds.ClientArea ); }
		}

		#endregion // ClientAreaAppearance

		#region HotTrackSelectedTabItemAppearance

		/// <summary>
		/// Returns the appearance used for the selected tab item while the mouse is over it.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_RibbonTabSettings_P_HotTrackSelectedTabItemAppearance")]
		public AppearanceBase HotTrackSelectedTabItemAppearance
		{
			get { return this.AppearanceManager.GetAppearance( (int)AppearanceIds.HotTrackSelectedTabItem ); }
		}

		/// <summary>
		/// Returns true if the HotTrackSelectedTabItemAppearance has been created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackSelectedTabItemAppearance
		{
			get { return null != this.appearances && this.appearances.HasAppearance( (int)AppearanceIds.HotTrackSelectedTabItem ); }
		}

		#endregion // HotTrackSelectedTabItemAppearance

		#region HotTrackTabItemAppearance

		/// <summary>
		/// Returns the appearance used for a tab item while the mouse is over it.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_RibbonTabSettings_P_HotTrackTabItemAppearance")]
		public AppearanceBase HotTrackTabItemAppearance
		{
			get { return this.AppearanceManager.GetAppearance( (int)AppearanceIds.HotTrackTabItem ); }
		}

		/// <summary>
		/// Returns true if the HotTrackTabItemAppearance has been created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackTabItemAppearance
		{
			get { return null != this.appearances && this.appearances.HasAppearance( (int)AppearanceIds.HotTrackTabItem ); }
		}

		#endregion // HotTrackTabItemAppearance

		#region SelectedAppearance

		/// <summary>
		/// Returns the appearance used for the selected tab.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_RibbonTabSettings_P_SelectedAppearance")]
		public AppearanceBase SelectedAppearance
		{
			get { return this.AppearanceManager.GetAppearance( (int)AppearanceIds.Selected ); }
		}

		/// <summary>
		/// Returns true if the SelectedAppearance has been created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedAppearance
		{
			get { return null != this.appearances && this.appearances.HasAppearance( (int)AppearanceIds.Selected ); }
		}

		#endregion // SelectedAppearance

		#region SelectedTabItemAppearance

		/// <summary>
		/// Returns the appearance used for the selected tab item.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_RibbonTabSettings_P_SelectedTabItemAppearance")]
		public AppearanceBase SelectedTabItemAppearance
		{
			get { return this.AppearanceManager.GetAppearance( (int)AppearanceIds.SelectedTabItem ); }
		}

		/// <summary>
		/// Returns true if the SelectedTabItemAppearance has been created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedTabItemAppearance
		{
			get { return null != this.appearances && this.appearances.HasAppearance( (int)AppearanceIds.SelectedTabItem ); }
		}

		#endregion // SelectedTabItemAppearance

		#region TabItemAppearance

		/// <summary>
		/// Returns the appearance used for the tab items.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_RibbonTabSettings_P_TabItemAppearance")]
		public AppearanceBase TabItemAppearance
		{
			get { return this.AppearanceManager.GetAppearance( (int)AppearanceIds.TabItem ); }
		}

		/// <summary>
		/// Returns true if the TabItemAppearance has been created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasTabItemAppearance
		{
			get { return null != this.appearances && this.appearances.HasAppearance( (int)AppearanceIds.TabItem ); }
		}

		#endregion // TabItemAppearance

		#region Ribbon

		/// <summary>
		/// Returns the <see cref="Ribbon"/> the owner of the settings belongs to.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Ribbon Ribbon
		{
			get
			{
				if ( this.Owner is Ribbon )
					return (Ribbon)this.Owner;

				if ( this.Owner is RibbonTab )
					return ((RibbonTab)this.Owner).Ribbon;

				if ( this.Owner is ContextualTabGroup )
					return ((ContextualTabGroup)this.Owner).Ribbon;

				return null;
			}
		}

		#endregion // Ribbon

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
					AppearanceIds.ActiveTabItem,
					AppearanceIds.ClientArea,
					AppearanceIds.HotTrackSelectedTabItem,
					AppearanceIds.HotTrackTabItem,
					AppearanceIds.Selected,
					AppearanceIds.SelectedTabItem,
					AppearanceIds.TabItem,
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

	#endregion // RibbonTabSettings Class
}
