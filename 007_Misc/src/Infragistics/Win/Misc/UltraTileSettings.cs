using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Contains settings for <see cref="UltraTileSettings"/>.
	/// </summary>
	[Serializable]
	[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
	public sealed class UltraTileSettings : SubObjectBase, ISerializable
	{
		
		#region Private Members		
		
		private AppearancesManager appearancesManager = null;

		UIElementBorderStyle borderStyle;
		int headerExtent;
		TileHeaderPosition headerPosition;
		System.Drawing.Size maximumSize = DefaultMaximumSize;
		DefaultableBoolean showCloseButton;
		DefaultableBoolean showStateChangeButton;
		DefaultableBoolean showTileShadow;
		object owner;

		#endregion Private Members

		#region Constants

		private const UIElementBorderStyle	DefaultBorderStyle = UIElementBorderStyle.Default;
		private const int					DefaultHeaderExtent = 0;
		private static readonly Size		DefaultMaximumSize = Size.Empty;
		private const TileHeaderPosition	DefaultHeaderPosition = TileHeaderPosition.Default;
		private const DefaultableBoolean	DefaultShowCloseButton = DefaultableBoolean.Default;
		private const DefaultableBoolean	DefaultShowStateChangeButton	= DefaultableBoolean.Default;
		private const DefaultableBoolean	DefaultShowTileShadow			= DefaultableBoolean.Default;

		#endregion Constants

		#region Constructor

		internal UltraTileSettings(object owner)
		{
			this.Initialize(owner);
		}
		#endregion Constructor

		#region Serialization Constructor

		private UltraTileSettings(SerializationInfo info, StreamingContext context)
		{
			SerializationEntry e;
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while(enumerator.MoveNext())
			{
				e = enumerator.Current;

				switch (e.Name)
				{
					case "AppearancesManager":
						this.appearancesManager = (AppearancesManager)Utils.DeserializeProperty(e, typeof(AppearancesManager), this.appearancesManager);
						if (this.appearancesManager != null)
							this.appearancesManager.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;
					case "BorderStyle":
						this.borderStyle = (UIElementBorderStyle)Utils.DeserializeProperty(e, typeof(UIElementBorderStyle), this.borderStyle);
						break;
					case "HeaderExtent":
						this.headerExtent = (int)Utils.DeserializeProperty(e, typeof(int), this.headerExtent);
						break;
					case "HeaderPosition":
						this.headerPosition = (TileHeaderPosition)Utils.DeserializeProperty(e, typeof(TileHeaderPosition), this.headerPosition);
						break;
					case "MaximumSize":
						this.maximumSize = (Size)Utils.DeserializeProperty(e, typeof(Size), this.maximumSize);
						break;
					case "ShowCloseButton":
						this.showCloseButton = (DefaultableBoolean)Utils.DeserializeProperty(e, typeof(DefaultableBoolean), this.showCloseButton);
						break;
					case "ShowStateChangeButton":
						this.showStateChangeButton = (DefaultableBoolean)Utils.DeserializeProperty(e, typeof(DefaultableBoolean), this.showStateChangeButton);
						break;
					case "ShowTileShadow":
						this.showTileShadow = (DefaultableBoolean)Utils.DeserializeProperty(e, typeof(DefaultableBoolean), this.showTileShadow);
						break;
					case "Tag":
						base.DeserializeTag(e);
						break;
				}
			}
		}

		#endregion Serialization Constructor

		#region Base Class Overrides
		/// <summary>
		/// Disposes this instance.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();

			if (this.appearancesManager != null)
				this.appearancesManager.Dispose();
		}

		#region OnSubObjectPropChanged
		/// <summary>
		/// Invoked whenever a property of a sub object changes.
		/// </summary>
		/// <param name="propChange">Object containing information describing the property change.</param>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{

            if (this.Disposed)
                return;

			if (propChange.Source == this.appearancesManager)
			{
				// just bubble it up
				base.NotifyPropChange((TilePanelPropertyIds)propChange.PropId, propChange.Trigger);
			}
		}
		#endregion //OnSubObjectPropChanged

		#region ISerializable.GetObjectData

		/// <summary>
		/// Populates the specified serialization info with the data needed to serialize the target object
		/// </summary>
		/// <param name="info"><see cref="SerializationInfo"/> where the data needed to serialize the object will be placed</param>
		/// <param name="context"><see cref="StreamingContext"/> containing details about where the data from the object will be loaded</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.appearancesManager != null && this.appearancesManager.ShouldSerialize())
				Utils.SerializeProperty(info, "AppearancesManager", this.appearancesManager);

			if (this.borderStyle != DefaultBorderStyle)
				Utils.SerializeProperty(info, "BorderStyle", this.borderStyle);

			if (this.headerExtent != DefaultHeaderExtent)
				Utils.SerializeProperty(info, "HeaderExtent", this.headerExtent);

			if (this.headerPosition != DefaultHeaderPosition)
				Utils.SerializeProperty(info, "HeaderPosition", this.headerPosition);

			if (this.maximumSize != DefaultMaximumSize)
				Utils.SerializeProperty(info, "MaximumSize", this.maximumSize);

			if (this.showCloseButton != DefaultShowCloseButton)
				Utils.SerializeProperty(info, "ShowCloseButton", this.showCloseButton);

			if (this.showStateChangeButton != DefaultShowStateChangeButton)
				Utils.SerializeProperty(info, "ShowStateChangeButton", this.showStateChangeButton);

			if (this.showTileShadow != DefaultShowTileShadow)
				Utils.SerializeProperty(info, "ShowTileShadow", this.showTileShadow);

			if (this.ShouldSerializeTag())
				this.SerializeTag(info);
		}

		#endregion //ISerializable.GetObjectData
		#endregion Base Class Overrides

		#region Private Methods

		#region Appearances

		// Instead of an AppearanceHolder we need to use an AppearancesManager. 
		// Note this is just holding the appearances since this is obtained directly from 
		// the UltraTilePanel. Since we need to keep the UltraTileSettings serializable 
		// we need to be able to store them.
		//
		private void CreateAppearancesManager()
		{
			Enum[] propIds = AppearancesManagerPropIds;

			this.appearancesManager = new AppearancesManager(propIds);
			this.appearancesManager.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}
		
		#endregion //Appearances
		#endregion Private Methods

		#region Internal Methods

		internal void Initialize(object owner)
		{
			this.owner = owner;
		}

		internal void Reset()
		{
			if (this.appearancesManager != null)
				this.appearancesManager.Reset();

			this.borderStyle = DefaultBorderStyle;
			this.headerExtent = DefaultHeaderExtent;
			this.headerPosition = DefaultHeaderPosition;
			this.maximumSize = DefaultMaximumSize;
			this.showCloseButton = DefaultShowCloseButton;
			this.showStateChangeButton = DefaultShowStateChangeButton;
			this.showTileShadow = DefaultShowTileShadow;
		}

		internal bool ShouldSerialize()
		{
			if (this.appearancesManager != null && this.appearancesManager.ShouldSerialize())
				return true;

			return 
				this.borderStyle != DefaultBorderStyle ||
				this.headerExtent != DefaultHeaderExtent ||
				this.headerPosition != DefaultHeaderPosition ||
				this.maximumSize != DefaultMaximumSize ||
				this.showCloseButton != DefaultShowCloseButton ||
				this.showStateChangeButton != DefaultShowStateChangeButton ||
				this.showTileShadow != DefaultShowTileShadow ||
				this.ShouldSerializeTag();
		}
		
		#endregion Internal Methods

		#region Public Properties

		#region Appearances

		#region Appearance

		/// <summary>
		/// Determines the object's appearance. Use style to specify what properties are needed.
		/// </summary>
		/// <seealso cref="HasAppearance"/>
		/// <seealso cref="ResetAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTileSettings_P_Appearance")]
		public AppearanceBase Appearance
		{
			get { return this.AppearancesManager.GetAppearance((int)AppearanceIds.Appearance); }
			set { this.AppearancesManager.SetAppearance((int)AppearanceIds.Appearance, value); }
		}

		/// <summary>
		/// Returns a value indicating if the Appearance has been set.
		/// </summary>
		/// <seealso cref="Appearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get { return this.AppearancesManager.HasAppearance((int)AppearanceIds.Appearance); }
		}

		private bool ShouldSerializeAppearance()
		{
			return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.Appearance);
		}

		/// <summary>
		/// Resets the <see cref="Appearance"/> property
		/// </summary>
		/// <seealso cref="Appearance"/>
		public void ResetAppearance()
		{
			this.AppearancesManager.ResetAppearance((int)AppearanceIds.Appearance);
		}

		#endregion //Appearance

		#region CloseButtonAppearance

		/// <summary>
		/// Determines the object's appearance. Use style to specify what properties are needed.
		/// </summary>
		/// <seealso cref="HasCloseButtonAppearance"/>
		/// <seealso cref="ResetCloseButtonAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTileSettings_P_CloseButtonAppearance")]
		public AppearanceBase CloseButtonAppearance
		{
			get { return this.AppearancesManager.GetAppearance((int)AppearanceIds.CloseButtonAppearance); }
			set { this.AppearancesManager.SetAppearance((int)AppearanceIds.CloseButtonAppearance, value); }
		}

		/// <summary>
		/// Returns a value indicating if the CloseButtonAppearance has been set.
		/// </summary>
		/// <seealso cref="CloseButtonAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCloseButtonAppearance
		{
			get { return this.AppearancesManager.HasAppearance((int)AppearanceIds.CloseButtonAppearance); }
		}

		private bool ShouldSerializeCloseButtonAppearance()
		{
			return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.CloseButtonAppearance);
		}

		/// <summary>
		/// Resets the <see cref="CloseButtonAppearance"/> property
		/// </summary>
		/// <seealso cref="CloseButtonAppearance"/>
		public void ResetCloseButtonAppearance()
		{
			this.AppearancesManager.ResetAppearance((int)AppearanceIds.CloseButtonAppearance);
		}

		#endregion //CloseButtonAppearance

		#region CloseButtonHotTrackAppearance

		/// <summary>
		/// Determines the object's appearance. Use style to specify what properties are needed.
		/// </summary>
		/// <seealso cref="HasCloseButtonHotTrackAppearance"/>
		/// <seealso cref="ResetCloseButtonHotTrackAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTileSettings_P_CloseButtonHotTrackAppearance")]
		public AppearanceBase CloseButtonHotTrackAppearance
		{
			get { return this.AppearancesManager.GetAppearance((int)AppearanceIds.CloseButtonHotTrackAppearance); }
			set { this.AppearancesManager.SetAppearance((int)AppearanceIds.CloseButtonHotTrackAppearance, value); }
		}

		/// <summary>
		/// Returns a value indicating if the CloseButtonHotTrackAppearance has been set.
		/// </summary>
		/// <seealso cref="CloseButtonHotTrackAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCloseButtonHotTrackAppearance
		{
			get { return this.AppearancesManager.HasAppearance((int)AppearanceIds.CloseButtonHotTrackAppearance); }
		}

		private bool ShouldSerializeCloseButtonHotTrackAppearance()
		{
			return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.CloseButtonHotTrackAppearance);
		}

		/// <summary>
		/// Resets the <see cref="CloseButtonHotTrackAppearance"/> property
		/// </summary>
		/// <seealso cref="CloseButtonHotTrackAppearance"/>
		public void ResetCloseButtonHotTrackAppearance()
		{
			this.AppearancesManager.ResetAppearance((int)AppearanceIds.CloseButtonHotTrackAppearance);
		}

		#endregion //CloseButtonHotTrackAppearance

		#region HeaderAppearance

		/// <summary>
		/// Determines the object's appearance. Use style to specify what properties are needed.
		/// </summary>
		/// <seealso cref="HasHeaderAppearance"/>
		/// <seealso cref="ResetHeaderAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTileSettings_P_HeaderAppearance")]
		public AppearanceBase HeaderAppearance
		{
			get { return this.AppearancesManager.GetAppearance((int)AppearanceIds.HeaderAppearance); }
			set { this.AppearancesManager.SetAppearance((int)AppearanceIds.HeaderAppearance, value); }
		}

		/// <summary>
		/// Returns a value indicating if the HeaderAppearance has been set.
		/// </summary>
		/// <seealso cref="HeaderAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHeaderAppearance
		{
			get { return this.AppearancesManager.HasAppearance((int)AppearanceIds.HeaderAppearance); }
		}

		private bool ShouldSerializeHeaderAppearance()
		{
			return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.HeaderAppearance);
		}

		/// <summary>
		/// Resets the <see cref="HeaderAppearance"/> property
		/// </summary>
		/// <seealso cref="HeaderAppearance"/>
		public void ResetHeaderAppearance()
		{
			this.AppearancesManager.ResetAppearance((int)AppearanceIds.HeaderAppearance);
		}

		#endregion //HeaderAppearance

		#region StateChangeButtonLargeAppearance

		/// <summary>
		/// Determines the object's appearance. Use style to specify what properties are needed.
		/// </summary>
		/// <seealso cref="HasStateChangeButtonLargeAppearance"/>
		/// <seealso cref="ResetStateChangeButtonLargeAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTileSettings_P_StateChangeButtonLargeAppearance")]
		public AppearanceBase StateChangeButtonLargeAppearance
		{
			get { return this.AppearancesManager.GetAppearance((int)AppearanceIds.StateChangeButtonLargeAppearance); }
			set { this.AppearancesManager.SetAppearance((int)AppearanceIds.StateChangeButtonLargeAppearance, value); }
		}

		/// <summary>
		/// Returns a value indicating if the StateChangeButtonLargeAppearance has been set.
		/// </summary>
		/// <seealso cref="StateChangeButtonLargeAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasStateChangeButtonLargeAppearance
		{
			get { return this.AppearancesManager.HasAppearance((int)AppearanceIds.StateChangeButtonLargeAppearance); }
		}

		private bool ShouldSerializeStateChangeButtonLargeAppearance()
		{
			return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.StateChangeButtonLargeAppearance);
		}

		/// <summary>
		/// Resets the <see cref="StateChangeButtonLargeAppearance"/> property
		/// </summary>
		/// <seealso cref="StateChangeButtonLargeAppearance"/>
		public void ResetStateChangeButtonLargeAppearance()
		{
			this.AppearancesManager.ResetAppearance((int)AppearanceIds.StateChangeButtonLargeAppearance);
		}

		#endregion //StateChangeButtonLargeAppearance

		#region StateChangeButtonLargeHotTrackAppearance

		/// <summary>
		/// Determines the object's appearance. Use style to specify what properties are needed.
		/// </summary>
		/// <seealso cref="HasStateChangeButtonLargeHotTrackAppearance"/>
		/// <seealso cref="ResetStateChangeButtonLargeHotTrackAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTileSettings_P_StateChangeButtonLargeHotTrackAppearance")]
		public AppearanceBase StateChangeButtonLargeHotTrackAppearance
		{
			get { return this.AppearancesManager.GetAppearance((int)AppearanceIds.StateChangeButtonLargeHotTrackAppearance); }
			set { this.AppearancesManager.SetAppearance((int)AppearanceIds.StateChangeButtonLargeHotTrackAppearance, value); }
		}

		/// <summary>
		/// Returns a value indicating if the StateChangeButtonLargeHotTrackAppearance has been set.
		/// </summary>
		/// <seealso cref="StateChangeButtonLargeHotTrackAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasStateChangeButtonLargeHotTrackAppearance
		{
			get { return this.AppearancesManager.HasAppearance((int)AppearanceIds.StateChangeButtonLargeHotTrackAppearance); }
		}

		private bool ShouldSerializeStateChangeButtonLargeHotTrackAppearance()
		{
			return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.StateChangeButtonLargeHotTrackAppearance);
		}

		/// <summary>
		/// Resets the <see cref="StateChangeButtonLargeHotTrackAppearance"/> property
		/// </summary>
		/// <seealso cref="StateChangeButtonLargeHotTrackAppearance"/>
		public void ResetStateChangeButtonLargeHotTrackAppearance()
		{
			this.AppearancesManager.ResetAppearance((int)AppearanceIds.StateChangeButtonLargeHotTrackAppearance);
		}

		#endregion //StateChangeButtonLargeHotTrackAppearance

		#region StateChangeButtonNormalAppearance

		/// <summary>
		/// Determines the object's appearance. Use style to specify what properties are needed.
		/// </summary>
		/// <seealso cref="HasStateChangeButtonNormalAppearance"/>
		/// <seealso cref="ResetStateChangeButtonNormalAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTileSettings_P_StateChangeButtonNormalAppearance")]
		public AppearanceBase StateChangeButtonNormalAppearance
		{
			get { return this.AppearancesManager.GetAppearance((int)AppearanceIds.StateChangeButtonNormalAppearance); }
			set { this.AppearancesManager.SetAppearance((int)AppearanceIds.StateChangeButtonNormalAppearance, value); }
		}

		/// <summary>
		/// Returns a value indicating if the StateChangeButtonNormalAppearance has been set.
		/// </summary>
		/// <seealso cref="StateChangeButtonNormalAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasStateChangeButtonNormalAppearance
		{
			get { return this.AppearancesManager.HasAppearance((int)AppearanceIds.StateChangeButtonNormalAppearance); }
		}

		private bool ShouldSerializeStateChangeButtonNormalAppearance()
		{
			return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.StateChangeButtonNormalAppearance);
		}

		/// <summary>
		/// Resets the <see cref="StateChangeButtonNormalAppearance"/> property
		/// </summary>
		/// <seealso cref="StateChangeButtonNormalAppearance"/>
		public void ResetStateChangeButtonNormalAppearance()
		{
			this.AppearancesManager.ResetAppearance((int)AppearanceIds.StateChangeButtonNormalAppearance);
		}

		#endregion //StateChangeButtonNormalAppearance

		#region StateChangeButtonNormalHotTrackAppearance

		/// <summary>
		/// Determines the object's appearance. Use style to specify what properties are needed.
		/// </summary>
		/// <seealso cref="HasStateChangeButtonNormalHotTrackAppearance"/>
		/// <seealso cref="ResetStateChangeButtonNormalHotTrackAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTileSettings_P_StateChangeButtonNormalHotTrackAppearance")]
		public AppearanceBase StateChangeButtonNormalHotTrackAppearance
		{
			get { return this.AppearancesManager.GetAppearance((int)AppearanceIds.StateChangeButtonNormalHotTrackAppearance); }
			set { this.AppearancesManager.SetAppearance((int)AppearanceIds.StateChangeButtonNormalHotTrackAppearance, value); }
		}

		/// <summary>
		/// Returns a value indicating if the StateChangeButtonNormalHotTrackAppearance has been set.
		/// </summary>
		/// <seealso cref="StateChangeButtonNormalHotTrackAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasStateChangeButtonNormalHotTrackAppearance
		{
			get { return this.AppearancesManager.HasAppearance((int)AppearanceIds.StateChangeButtonNormalHotTrackAppearance); }
		}

		private bool ShouldSerializeStateChangeButtonNormalHotTrackAppearance()
		{
			return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.StateChangeButtonNormalHotTrackAppearance);
		}

		/// <summary>
		/// Resets the <see cref="StateChangeButtonNormalHotTrackAppearance"/> property
		/// </summary>
		/// <seealso cref="StateChangeButtonNormalHotTrackAppearance"/>
		public void ResetStateChangeButtonNormalHotTrackAppearance()
		{
			this.AppearancesManager.ResetAppearance((int)AppearanceIds.StateChangeButtonNormalHotTrackAppearance);
		}

		#endregion //StateChangeButtonNormalHotTrackAppearance

		#region AppearancesManager

		private AppearancesManager AppearancesManager
		{
			get 
			{ 
				if (this.appearancesManager == null)
					this.CreateAppearancesManager();

				UltraTilePanel tilePanel = this.TilePanel;

				if (tilePanel != null)
					this.appearancesManager.Appearances = tilePanel.Appearances;

				return this.appearancesManager; 
			}
		}

		/// <summary>
		/// Contains the TilePanelPropertyIds associated with the appearances
		/// to be managed within the AppearancesManager
		/// </summary>
		private static Enum[] AppearancesManagerPropIds
		{
			get
			{
				return new Enum[]
				{
					TilePanelPropertyIds.Appearance,
					TilePanelPropertyIds.CloseButtonAppearance,
					TilePanelPropertyIds.CloseButtonHotTrackAppearance,
					TilePanelPropertyIds.HeaderAppearance,
					TilePanelPropertyIds.StateChangeButtonLargeAppearance,
					TilePanelPropertyIds.StateChangeButtonLargeHotTrackAppearance,
					TilePanelPropertyIds.StateChangeButtonNormalAppearance,
					TilePanelPropertyIds.StateChangeButtonNormalHotTrackAppearance,
				};
			}
		}

		private enum AppearanceIds
		{
			Appearance,
			CloseButtonAppearance,
			CloseButtonHotTrackAppearance,
			HeaderAppearance,
			StateChangeButtonLargeAppearance,
			StateChangeButtonLargeHotTrackAppearance,
			StateChangeButtonNormalAppearance,
			StateChangeButtonNormalHotTrackAppearance,
		}

		#endregion //AppearancesManager
		#endregion //Appearances

		#region BorderStyle

		/// <summary>
		/// Returns or sets the <see cref="UIElementBorderStyle"/> for the tile.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTileSettings_P_BorderStyle")]
        [DefaultValue(DefaultBorderStyle)]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set 
			{ 
				if ( this.borderStyle == value )
					return;

				if (!System.Enum.IsDefined(typeof(UIElementBorderStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementBorderStyle));

				this.borderStyle = value;

				this.NotifyPropChange(TilePanelPropertyIds.BorderStyle);
			}
		}

		#endregion //BorderStyle		

		#region HeaderExtent

		/// <summary>
		/// Returns or sets the height or width of the tile header, depending on its position.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the tile header is positioned on the <b>Top</b> or <b>Bottom</b>, then this value represents the height of the tile header.
		/// Otherwise, it represents the width of the tile header.</p>
		/// <p class="body">By default, the value of the <see cref="HeaderExtent"/> property is zero (0). This tells the
		/// <see cref="UltraTilePanel"/> to use the preferred header extent, which is based on the font
		/// of the header.</p>
		/// </remarks>
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_UltraTileSettings_P_HeaderExtent")]
        [DefaultValue(DefaultHeaderExtent)]
		public int HeaderExtent
		{
			get { return this.headerExtent; }
			set 
			{
				if ( this.headerExtent == value )
					return;

				if (value < 0)
					throw new ArgumentOutOfRangeException("value", value, Shared.SR.GetString("UltraTileSettings_ArgumentOutOfRangeException_HeaderExtentOutOfRange"));				

				this.headerExtent = value;

				this.NotifyPropChange(TilePanelPropertyIds.HeaderExtent);
			}
		}

		#endregion //HeaderExtent	

		#region HeaderPosition

		/// <summary>
		/// Returns or sets the position of the header.
		/// </summary>
		[LocalizedCategory("LC_Layout"), 
		 LocalizedDescription("LD_UltraTileSettings_P_HeaderPosition")]
		[DefaultValue(DefaultHeaderPosition)]
		public TileHeaderPosition HeaderPosition
		{
			get { return this.headerPosition; }
			set
			{
				if (this.headerPosition == value)
					return;

				if (!System.Enum.IsDefined(typeof(TileHeaderPosition), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(TileHeaderPosition));

				this.headerPosition = value;

				this.NotifyPropChange(TilePanelPropertyIds.HeaderPosition);
			}
		}		

		#endregion //HeaderPosition

		#region MaximumSize

		/// <summary>
		/// Returns or sets the maximum size in pixels of a visible <see cref="UltraTile"/>.
		/// </summary>
		[DefaultValue(typeof(Size), "0,0"), LocalizedCategory("LC_Layout"), 
		LocalizedDescription("LD_UltraTileSettings_P_MaximumSize")]
		public Size MaximumSize
		{
			get { return this.maximumSize; }
			set 
			{
				
				// If the value hasn't changed, then return.
				if ( this.maximumSize == value )
					return;

				// verify the values for parameters
				if ( value.Width < 0 || value.Height < 0 )
					throw new ArgumentException( Shared.SR.GetString("UltraTileSettings_ArgumentOutOfRangeException_MaximumSizeOutOfRange"), "value" );

				this.maximumSize = value;

				this.NotifyPropChange(TilePanelPropertyIds.MaximumSize);
			}
		}

		#endregion //MaximumSize	

		#region ShowCloseButton

		/// <summary>
		/// Returns or sets a value that determines whether the tile has a close button.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property can be overridden by the <see cref="UltraTile.ShowCloseButton"/> property.</p>
		/// </remarks>
		/// <seealso cref="UltraTile.ShowCloseButton"/>
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_UltraTileSettings_P_ShowCloseButton")]
        [DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean ShowCloseButton
		{
			get { return this.showCloseButton; }
			set
			{
				if (this.showCloseButton == value)
					return;

				if (!System.Enum.IsDefined(typeof(DefaultableBoolean), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				this.showCloseButton = value;

				this.NotifyPropChange(TilePanelPropertyIds.ShowCloseButton);
			}
		}		


		#endregion //ShowCloseButton	
	
		#region ShowStateChangeButton

		/// <summary>
		/// Determines whether the tile has a state-change button. Use <see cref="StateChangeButtonLargeAppearance"/>
		/// or <see cref="StateChangeButtonNormalAppearance"/> to specify the tile's state-change button.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property can be overridden by the <see cref="UltraTile.ShowStateChangeButton"/> property.</p>
		/// </remarks>
		/// <seealso cref="UltraTile.ShowStateChangeButton"/>
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_UltraTileSettings_P_ShowStateChangeButton")]
        [DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean ShowStateChangeButton
		{
			get { return this.showStateChangeButton; }
			set
			{
				if (this.showStateChangeButton == value)
					return;

				if (!System.Enum.IsDefined(typeof(DefaultableBoolean), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				this.showStateChangeButton = value;

				this.NotifyPropChange(TilePanelPropertyIds.ShowStateChangeButton);
			}
		}

		#endregion //ShowStateChangeButton	

		#region ShowTileShadow

		/// <summary>
		/// Returns or sets a value that determines whether the tile shadow is shown.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property can be overridden by the <see cref="UltraTile.ShowTileShadow"/> property.</p>
		/// </remarks>
		/// <seealso cref="UltraTile.ShowTileShadow"/>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraTileSettings_P_ShowTileShadow")]
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean ShowTileShadow
		{
			get { return this.showTileShadow; }
			set
			{
				if (this.showTileShadow == value)
					return;

				if (!System.Enum.IsDefined(typeof(DefaultableBoolean), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				this.showTileShadow = value;

				this.NotifyPropChange(TilePanelPropertyIds.ShowTileShadow);
			}
		}		

		#endregion //ShowTileShadow	

        #region TilePanel

        private UltraTilePanel TilePanel
        {
            get
            {
                UltraTilePanel tilePanel = this.owner as UltraTilePanel;

                if (tilePanel != null)
                    return tilePanel;

                UltraTile tile = this.owner as UltraTile;

                if (tile != null)
                    return tile.Owner;

                return null;
            }
        }

        #endregion //TilePanel	
        #endregion //Public Properties
	}
}
