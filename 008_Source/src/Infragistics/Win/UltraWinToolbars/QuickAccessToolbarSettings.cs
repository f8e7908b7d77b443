using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Permissions;
using System.Windows.Forms.Layout;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	#region QuickAccessToolbarSettings Class

	/// <summary>
	/// An object which exposes the settings for a toolbar.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
    [Serializable]
	public class QuickAccessToolbarSettings : ToolbarSettingsBase, ISerializable, IDeserializationCallback
	{
		#region Enum AppearanceIds

		internal enum AppearanceIds
		{
			TopArea = 0,
			BottomArea = 1
		}

		#endregion // Enum AppearanceIds

		#region Private Vars

		private AppearancesManager appearances;

		#endregion // Private Vars

		#region Constructor

        internal QuickAccessToolbarSettings(QuickAccessToolbar toolbar )
			: base( toolbar )
		{
		}

		#endregion // Constructor

		#region Constructor (Deserialization)

		/// <summary>
		/// Constructor used when serializing/deserializing.
		/// </summary>
		/// <param name="info">SerializationInfo instance that has the settings state.</param>
		/// <param name="context">Streaming context.</param>
        protected QuickAccessToolbarSettings(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Appearances":
						appearances = (AppearancesManager)Utils.DeserializeProperty( entry, typeof(AppearancesManager), appearances );
						break;
				}
			}
		}

		#endregion // Constructor (Deserialization)
		
		#region AppearanceManager

		private AppearancesManager AppearanceManager
		{
			get
			{
				if ( null == this.appearances )
					this.CreateAppearancesManager( );

				return this.appearances;
			}
		}

		#endregion // AppearanceManager

		#region AppearanceManagerPropIds

		private static System.Enum[] AppearanceManagerPropIds
		{
			get
			{
				return new System.Enum[]
				{
					PropertyIds.TopAreaAppearance,
					PropertyIds.BottomAreaAppearance,
				};
			}
		}

		#endregion // AppearanceManagerPropIds

		#region BottomAreaAppearance

		/// <summary>
		/// Returns or sets an AppearanceBase object that determines the settings used to display toolbar in quick access toolbar area.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_QuickAccessToolbarSettings_P_BottomAreaAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase BottomAreaAppearance
		{
			get	{ return this.AppearanceManager.GetAppearance( (int)AppearanceIds.BottomArea ); }
			set	{ this.AppearanceManager.SetAppearance( (int)AppearanceIds.BottomArea, value ); }
		}

		/// <summary>
		/// Returns true if BottomAreaAppearance is set. Returns false otherwise.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasBottomAreaAppearance
		{
			get	{ return this.AppearanceManager.HasAppearance( (int)AppearanceIds.BottomArea ); }
		}

		/// <summary>
		/// Returns true if BottomArea aAppearance should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeBottomAreaAppearance( )
		{
			return this.AppearanceManager.ShouldSerializeAppearance( (int)AppearanceIds.BottomArea );
		}

		/// <summary>
		/// Resets the tab appearance to its default state. This methods resets the BottomAreaAppearance property to its default state.
		/// </summary>
		public void ResetBottomAreaAppearance( )
		{
			this.AppearanceManager.ResetAppearance( (int)AppearanceIds.BottomArea );
		}

		#endregion // BottomAreaAppearance

		#region TopAreaAppearance

		/// <summary>
		/// Returns or sets an AppearanceBase object that determines the settings used to display toolbar in quick access toolbar area.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_QuickAccessToolbarSettings_P_TopAreaAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase TopAreaAppearance
		{
			get { return this.AppearanceManager.GetAppearance( (int)AppearanceIds.TopArea ); }
			set { this.AppearanceManager.SetAppearance( (int)AppearanceIds.TopArea, value ); }
		}

		/// <summary>
		/// Returns true if TopAreaAppearance is set. Returns false otherwise.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasTopAreaAppearance
		{
			get { return this.AppearanceManager.HasAppearance( (int)AppearanceIds.TopArea ); }
		}

		/// <summary>
		/// Resets the tab appearance to its default state. This methods resets the TopAreaAppearance property to its default state.
		/// </summary>
		public void ResetTopAreaAppearance( )
		{
			this.AppearanceManager.ResetAppearance( (int)AppearanceIds.TopArea );
		}

		/// <summary>
		/// Returns true if TopAreaAppearance should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTopAreaAppearance( )
		{
			return this.AppearanceManager.ShouldSerializeAppearance( (int)AppearanceIds.TopArea );
		}

		#endregion // TopAreaAppearance
  
		#region CreateAppearancesManager

		private void CreateAppearancesManager( )
		{
			Debug.Assert( null == this.appearances, "Trying to recreate an existing instance !" );

			System.Enum[] propIds = AppearanceManagerPropIds;
            this.appearances = new AppearancesManager( propIds  );

			// Hookup the prop change notifications.
			//
			this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.ToolbarsManager )
				this.appearances.Appearances = this.ToolbarsManager.Appearances;
		}

		#endregion // CreateAppearancesManager

		#region MergeAppearance

		internal void MergeAppearance( AppearanceIds appearanceId, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.AppearanceManager.MergeAppearance( (int)appearanceId, ref appearance, ref requestedProps );
		}

		#endregion // MergeAppearance


		#region OnDeserialization

		/// <summary>
		/// Called after OnDeserialization is called on the ToolbarsManager.
		/// </summary>
		/// <param name="sender"></param>
		protected virtual void OnDeserialization( object sender )
		{
		}

		#endregion // OnDeserialization

		#region GetObjectData

		/// <summary>
		/// Serializes ToolbarSettingsBase.
		/// </summary>
		/// <param name="info">SerializationInfo instance into which to serialize.</param>
		/// <param name="context">Streaming context.</param>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Don't serialize the collection if it's empty.
			//
			if ( null != this.appearances && this.appearances.ShouldSerialize( ) )
				Utils.SerializeProperty( info, "Appearances", this.appearances );

			base.GetObjectData( info, context );
		}

		#endregion // GetObjectData	

		#region Initialize

		/// <summary>
		/// Called from UltraToolbarsManager after deserialization is complete and
		/// from Toolbar when the settings object is assigned to it. This method 
		/// hooks up prop change notifications and any other initialization.
		/// </summary>
		/// <param name="owner">Owner of the settings object.</param>
		protected internal override void Initialize( object owner )
		{
			base.Initialize( owner );


			// Initialize appearance notifications.
			//
			if ( null != this.appearances && null != this.ToolbarsManager )
				this.appearances.Appearances = this.ToolbarsManager.Appearances;
		}

		#endregion // Initialize

		#region OnDispose

		/// <summary>
		/// Implements custom dispose.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != this.appearances )
				this.appearances.Dispose( );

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
				// Propagate the property change upwards to notify the layout manager
				// of the prop change. This is so the layout manager can re-calculate
				// the layout.
				//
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
		public override void Reset( )
		{
			base.Reset( );

			// Reset appearance prop collections. It's in a sense like resetting
			// individual items which we do when base.Reset is called because
			// the Appearances property of the ToolbarSettingsBase gets reset
			// to default.
			//
			if ( null != this.appearances )
				this.appearances.Reset();
		}

		#endregion // Reset

		#region ShouldSerialize

		/// <summary>
		/// Determines if the settings needs to be serialized.
		/// </summary>
		/// <returns></returns>
		protected internal override bool ShouldSerialize( )
		{
			return base.ShouldSerialize( ) ||
				null != this.appearances && this.appearances.ShouldSerialize( );
		}

		#endregion // ShouldSerialize

		#region ISerializable.GetObjectData

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData( info, context );
		}
		#endregion // ISerializable.GetObjectData

		#region IDeserializationCallback.OnDeserialization

		void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(object sender)
		{
			// When the settings object is deserialized its schema must be initialized.
			//
			if ( null != this.appearances )
			{
                this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                this.appearances.Initialize(null, AppearanceManagerPropIds);
			}

			// Call OnDeserialization so derived classes can also do their stuff.
			//
			this.OnDeserialization( sender );
		}
		#endregion // IDeserializationCallback.OnDeserialization
	}

	#endregion // QuickAccessToolbarSettings Class

	#region QuickAccessToolbarSettingsResolved class

	/// <summary>
	/// Exposes resolved versions of QuickAccessToolbarSettings that return the inherited value
	/// if the QuickAccessToolbar doesn't specifically specify the value.
	/// </summary>
	public class QuickAccessToolbarSettingsResolved
	{
		#region Private Vars

		QuickAccessToolbar toolbar;

		#endregion // Private Vars

		#region Constructor

		internal QuickAccessToolbarSettingsResolved( QuickAccessToolbar toolbar )
		{
			this.toolbar = toolbar;
		}

		#endregion // Constructor

		#region UseLargeImagesResolved

		/// <summary>
		/// Allows you to specify or determine whether the toolbar uses large images for tools that display a picture.
		/// </summary>
		public bool UseLargeImagesResolved
		{
			get
			{
				DefaultableBoolean useLargeImages = this.toolbar.Settings.UseLargeImages;

				if ( DefaultableBoolean.Default != useLargeImages )
					return DefaultableBoolean.True == useLargeImages;

				UltraToolbarsManager tbMgr = this.toolbar.ToolbarsManager;

				return null == tbMgr ? false : tbMgr.UseLargeImagesOnToolbarResolved;
			}
		}

		#endregion //UseLargeImagesResolved

		#region ShowToolTipsResolved

		/// <summary>
		/// Returns a value that determines if tooltips are shown.
		/// </summary>
		public bool ShowToolTipsResolved
		{
			get
			{
				DefaultableBoolean showToolTips = this.toolbar.Settings.ShowToolTips;

				if ( DefaultableBoolean.Default != showToolTips )
					return DefaultableBoolean.True == showToolTips;

				UltraToolbarsManager tbMgr = this.toolbar.ToolbarsManager;

				if ( null != tbMgr && !tbMgr.ShowToolTips )
					return false;

				return true;
			}
		}

		#endregion //ShowToolTipsResolved

		#region ToolDisplayStyleResolved

		/// <summary>
		/// Determines whether the toolbar displays images, text or both for tools.
		/// </summary>
		public ToolDisplayStyle ToolDisplayStyleResolved
		{
			get
			{
				return ToolDisplayStyle.DefaultForToolType != this.toolbar.Settings.ToolDisplayStyle
					? this.toolbar.Settings.ToolDisplayStyle
					: ToolDisplayStyle.DefaultForToolType;
			}
		}

		#endregion // ToolDisplayStyleResolved

		#region PaddingTopResolved

		/// <summary>
		/// Sets or gets the top padding for the toolbar. If the PaddingTop property is set to -1, the resolved property returns 0.
		/// </summary>
		public int PaddingTopResolved
		{
			get
			{ 
				if ( -1 != this.toolbar.Settings.PaddingTop )
					return this.toolbar.Settings.PaddingTop;

				return 0;
			}

		}

		#endregion // PaddingTopResolved

		#region PaddingLeftResolved

		/// <summary>
		/// Sets or gets the left padding for the toolbar. If the PaddingLeft property is set to -1, the resolved property returns 0.
		/// </summary>
		public int PaddingLeftResolved
		{
			get
			{ 
				if ( -1 != this.toolbar.Settings.PaddingLeft )
					return this.toolbar.Settings.PaddingLeft;

				return 0;
			}

		}

		#endregion // PaddingLeftResolved 

		#region PaddingRightResolved

		/// <summary>
		/// Sets or gets the right padding for the toolbar. If the PaddingRight property is set to -1, the resolved property returns 0.
		/// </summary>
		public int PaddingRightResolved
		{
			get
			{ 
				if ( -1 != this.toolbar.Settings.PaddingRight )
					return this.toolbar.Settings.PaddingRight;

				return 0;
			}

		}

		#endregion // PaddingRightResolved

		#region PaddingBottomResolved

		/// <summary>
		/// Sets or gets the bottom padding for the toolbar. If the PaddingBottom property is set to -1, the resolved property returns 0.
		/// </summary>
		public int PaddingBottomResolved
		{
			get
			{ 
				if ( -1 != this.toolbar.Settings.PaddingBottom )
					return this.toolbar.Settings.PaddingBottom;

				return 0;
			}

		}

		#endregion // PaddingBottomResolved

		#region ToolSpacingResolved

		/// <summary>
		/// Gets the spacing for the tools contained within the toolbar. If the ToolSpacing property is set to -1, the resolved property returns 0.
		/// </summary>
		public int ToolSpacingResolved
		{
			get
			{ 
				if ( -1 != this.toolbar.Settings.ToolSpacing )
					return this.toolbar.Settings.ToolSpacing;

				return 0;
			}

		}

		#endregion // ToolSpacingResolved
	}

	#endregion // QuickAccessToolbarSettingsResolved class

}
