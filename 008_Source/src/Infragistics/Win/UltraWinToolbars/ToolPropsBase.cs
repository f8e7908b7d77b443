using System;
using System.Text;
using System.Runtime.InteropServices;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolPropsBase (abstract class)
	/// <summary>
	/// Base class for tool-type-specific classes that contain the UI-related properties that apply to a <see cref="ToolInstanceProps"/> object.
	/// </summary>
	public abstract class ToolPropsBase : SubObjectBase
	{
		#region Private Vars

		private ToolAppearances				appearancesSmall;
		private ToolAppearances				appearancesLarge;
		private int							width							= -1;
		private int							minWidth						= -1;
		private int							maxWidth						= -1;
		private string						caption							= string.Empty;
		private ToolDisplayStyle			displayStyle;
		private string						keyTip;

		#endregion Private Vars

		#region Constructor

		/// <summary>
		/// Creates an instance of the object.
		/// </summary>
		internal ToolPropsBase() : base()
		{
		}

		#endregion Constructor

		#region De-Serialization Constructor

		/// <summary>
		/// Deserialization constructor
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		protected ToolPropsBase(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "AppearancesSmall":
						this.appearancesSmall = (ToolAppearances)Utils.DeserializeProperty(entry, typeof(ToolAppearances), this.appearancesSmall);
						break;
					case "AppearancesLarge":
						this.appearancesLarge = (ToolAppearances)Utils.DeserializeProperty(entry, typeof(ToolAppearances), this.appearancesLarge);
						break;
					case "Caption":
						this.caption = (string)Utils.DeserializeProperty(entry, typeof(string), this.caption);
						break;
					case "DisplayStyle":
						this.displayStyle = (ToolDisplayStyle)Utils.DeserializeProperty(entry, typeof(ToolDisplayStyle), this.displayStyle);
						break;
					case "MaxWidth":
						this.maxWidth = (int)Utils.DeserializeProperty(entry, typeof(int), this.maxWidth);
						break;
					case "MinWidth":
						this.minWidth = (int)Utils.DeserializeProperty(entry, typeof(int), this.minWidth);
						break;
					case "Tag":
						this.DeserializeTag(entry);
						break;
					case "Width":
						this.width = (int)Utils.DeserializeProperty(entry, typeof(int), this.width);
						break;
					case "KeyTip":
						this.keyTip = (string)Utils.DeserializeProperty(entry, typeof(string), this.keyTip);
						break;
				}
			}
		}

		/// <summary>
		/// Serialization.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeAppearancesSmall())
				Utils.SerializeProperty(info, "AppearancesSmall", this.appearancesSmall);

			if (this.ShouldSerializeAppearancesLarge())
				Utils.SerializeProperty(info, "AppearancesLarge", this.appearancesLarge);

			if (this.ShouldSerializeCaption())
				Utils.SerializeProperty(info, "Caption", this.caption);

			if (this.ShouldSerializeDisplayStyle())
				Utils.SerializeProperty(info, "DisplayStyle", this.displayStyle);

			if (this.ShouldSerializeMaxWidth())
				Utils.SerializeProperty(info, "MaxWidth", this.maxWidth);

			if (this.ShouldSerializeMinWidth())
				Utils.SerializeProperty(info, "MinWidth", this.minWidth);

			if (this.ShouldSerializeWidth())
				Utils.SerializeProperty(info, "Width", this.width);

			this.SerializeTag(info);

			if (this.ShouldSerializeKeyTip())
				Utils.SerializeProperty(info, "KeyTip", this.keyTip);
		}

		#endregion De-Serialization Constructor

		#region OnSubObjectPropChanged

		/// <summary>
		/// Notification that a sub object has been modified.
		/// </summary>
		/// <param name="propChange">Indicates what notification is coming from the subobject and may contain information about the object that triggered the notification</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (this.appearancesSmall == propChange.Source)
			{
				this.DirtyMetricsIfNeeded(propChange);
				this.NotifyPropChange(PropertyIds.AppearancesSmall, propChange);
			}
			else if (this.appearancesLarge == propChange.Source)
			{
				this.DirtyMetricsIfNeeded(propChange);
				this.NotifyPropChange(PropertyIds.AppearancesLarge, propChange);
			}
		}

		#endregion OnSubObjectPropChanged

		#region ToString

		/// <summary>
		/// Returns an empty string.
		/// </summary>
		/// <returns>An empty string.</returns>
		public override string ToString()
		{
			return string.Empty;
		}

		#endregion ToString

		#region Properties

		#region Tool

		/// <summary>
		/// Returns the tool that the properties apply to.
		/// </summary>
		protected internal abstract ToolBase Tool
		{
			get;
		}

		#endregion Tool

		#region ToolbarsManager

		/// <summary>
		/// Returns the toolbars manager that the properties belong to.
		/// </summary>
		protected internal abstract UltraToolbarsManager ToolbarsManager
		{
			get;
		}

		#endregion ToolbarsManager

		#region Appearance

		/// <summary>
		/// Returns or sets the appearance for an element of a ToolbarsManger user interface. Read/Write.
		/// </summary>
		/// <remarks><p class="body">All items on Infragistics menus, toolbars, shortcut menus &amp; status bar <i>panels</i> have an Appearance object, which allows you to directly customize the appearance of items in your user interface. The Appearance objects allow you to specify settings such as a backcolor, image, and border styles.</p></remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolPropsBase_P_AppearancesSmall")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ToolAppearances AppearancesSmall
		{
			get
			{
				if (this.appearancesSmall == null)
				{
					this.appearancesSmall = new ToolAppearances(this);

					// hook up event handling chain
					this.appearancesSmall.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearancesSmall;
			}
		}

		/// <summary>
		/// Returns true if an Appearances object has been cretaed.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearancesSmall
		{
			get
			{
				return null != this.appearancesSmall;
			}
		}

		/// <summary>
		/// Indicates whether the Appearance property should be persisted.
		/// </summary>
		/// <returns>True if the Appearance property should be persisted.</returns>
		protected bool ShouldSerializeAppearancesSmall()
		{
			return this.appearancesSmall != null && this.appearancesSmall.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance to its default value(s).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearancesSmall()
		{
			if (this.appearancesSmall != null)
			{
				this.appearancesSmall.Reset();
				this.NotifyPropChange(PropertyIds.AppearancesSmall);
			}
		}

		/// <summary>
		/// The appearances the tool is drawn with on menus and toolbars, where it shows its small image.
		/// </summary>
		internal ToolAppearances Appearances
		{
			get { return this.AppearancesSmall; }
		}

		/// <summary>
		/// Returns or sets the appearance for an element of a ToolbarsManger user interface. Read/Write.
		/// </summary>
		/// <remarks><p class="body">All items on Infragistics menus, toolbars, shortcut menus &amp; status bar <i>panels</i> have an Appearance object, which allows you to directly customize the appearance of items in your user interface. The Appearance objects allow you to specify settings such as a backcolor, image, and border styles.</p></remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolPropsBase_P_AppearancesLarge")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ToolAppearances AppearancesLarge
		{
			get
			{
				if (this.appearancesLarge == null)
				{
					this.appearancesLarge = new ToolAppearances(this);

					// hook up event handling chain
					this.appearancesLarge.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearancesLarge;
			}
		}

		/// <summary>
		/// Returns true if an Appearances object has been cretaed.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearancesLarge
		{
			get
			{
				return null != this.appearancesLarge;
			}
		}

		/// <summary>
		/// Indicates whether the Appearance property should be persisted.
		/// </summary>
		/// <returns>True if the Appearance property should be persisted.</returns>
		protected bool ShouldSerializeAppearancesLarge()
		{
			return this.appearancesLarge != null && this.appearancesLarge.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance to its default value(s).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearancesLarge()
		{
			if (this.appearancesLarge != null)
			{
				this.appearancesLarge.Reset();
				this.NotifyPropChange(PropertyIds.AppearancesLarge);
			}
		}

		#endregion Appearance

		#region Caption

		/// <summary>
		/// Returns or sets the caption or text displayed on UI element.
		/// </summary>
		[LocalizedDescription("LD_ToolPropsBase_P_Caption")]
		[LocalizedCategory("LC_Data")]
		[Localizable(true)]
		public string Caption
		{
			get
			{
				return this.caption;
			}
			set
			{
				if (this.caption != value)
				{
					this.VerifyCanBeModified();
					this.caption = value;
					this.NotifyPropChange(PropertyIds.Caption);
				}
			}
		}

		/// <summary>
		/// Internal use.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected internal bool ShouldSerializeCaption()
		{
			// We only want to persist the caption if it's not empty.
			//
			return !ToolbarsManagerUtilities.IsNullOrEmpty( this.caption );
		}

		/// <summary>
		/// Resets the value of the caption to none.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetCaption()
		{
			this.Caption = String.Empty;
		}

		#endregion Caption

		#region DisplayStyle

		/// <summary>
		/// Returns or sets the display style for the tool.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolPropsBase_P_DisplayStyle")]
		public ToolDisplayStyle DisplayStyle
		{
			get => this.displayStyle;
            set
			{
				if (value != this.displayStyle)
				{
					this.VerifyCanBeModified();

					if ( ! Enum.IsDefined( typeof( ToolDisplayStyle ), value ) )
					{
						throw new System.ComponentModel.InvalidEnumArgumentException(Shared.SR.GetString("LE_V2_Exception_45"));
					}

					this.displayStyle = value;
					this.NotifyPropChange(PropertyIds.DisplayStyle);
				}
			}
		}

		/// <summary>
		/// Indicates whether the DisplayStyle property should be persisted.
		/// </summary>
		/// <returns>True if the DisplayStyle property should be persisted.</returns>
		protected internal bool ShouldSerializeDisplayStyle()
		{
			return this.displayStyle != ToolDisplayStyle.Default;
		}

		/// <summary>
		/// Resets the display style to default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetDisplayStyle()
		{
			this.DisplayStyle = ToolDisplayStyle.Default;
		}

		#endregion DisplayStyle
		
		#region KeyTip

		/// <summary>
		/// Returns or sets the key that can be pressed while the user presses the alt key to activate the item. Read/Write
		/// </summary>
		/// <remarks>
		/// <p class="body">The KeyTip can be up to 2 characters in length. They can be 0-9, A-Z, and some characters like whitespace or punctuation.</p>
		/// <p class="note"><b>Note</b>: MenuTools will automatically prepend an ampersand before the underlined character in most cases. This applies to the OriginalText property also. You would see something like: "&amp;Tools" where the "&amp;" char tells the system to underline the character following it. This insertion of the ampersand takes place both while serializing the data and while setting the Text property.</p>
		/// </remarks>
		/// <example>
		///	<code>
		///		private void SetMenuKeyTips()
		///		{
		///			// Adding keytips to items on the main menu
		///			
		///			foreach (ToolBase tool in this.ultraToolbarsManager1.Tools)
		///			{
		///				ButtonTool buttonTool = tool as ButtonTool;
		///
		///				// Iterate over the tools checking to find MenuTools
		///				if (null != buttonTool && buttonTool is MenuTool)
		///				{
		///					// specify that underlines should always be shown for menu keytips
		///					this.ultraToolbarsManager1.KeyboardHandlingStyles.MenuToolKeyTip	= KeyTipUnderlineHandlingStyle.AltDown;
		///
		///					// The instance props specifies the sharedprops.keyTip which is used by default. If the keytip is
		///					// specified by the instanceprops it will be removed when the sharedprops is serialized. In order to 
		///					// have a persistent keytip the best approach is to specify it on the sharedprops rather than the 
		///					// instanceprops.
		///					//
		///					this.ultraToolbarsManager1.Tools["File"].SharedProps.Caption="&File";
		///					this.ultraToolbarsManager1.Tools["File"].SharedProps.KeyTip="F";
		///
		///					this.ultraToolbarsManager1.Tools["Tools"].SharedProps.Caption="&Tools";
		///					this.ultraToolbarsManager1.Tools["Tools"].SharedProps.KeyTip="T";
		///
		///					this.ultraToolbarsManager1.Tools["Save"].SharedProps.Caption="&Save";
		///					this.ultraToolbarsManager1.Tools["Save"].SharedProps.KeyTip="S";
		///
		///					this.ultraToolbarsManager1.Tools["Show Keytips"].SharedProps.Caption="&Show Keytips";
		///					this.ultraToolbarsManager1.Tools["Show Keytips"].SharedProps.KeyTip="K";
		///				}
		///			}
		///		}
		///	</code>
		/// </example>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_ToolPropsBase_P_KeyTip")]
		[Localizable(true)]
		public string KeyTip
		{
			get
			{
				return this.keyTip;
			}
			set
			{
				ToolbarsManagerUtilities.ValidateKeyTip(ref value);

				if (value != this.keyTip)
				{
					this.VerifyCanBeModified();
					this.keyTip = value;

					this.NotifyPropChange(PropertyIds.KeyTip);
				}
			}
		}

		/// <summary>
		/// Indicates if the property value should be serialized.
		/// </summary>
		/// <returns>True if the the property value should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeKeyTip()
		{
			return null != this.keyTip;
		}

		/// <summary>
		/// Resets property value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetKeyTip()
		{
			this.KeyTip = null;
		}
		#endregion //KeyTip
		
		#region MaxWidth

		/// <summary>
		/// Indicates the maximum width of the UI element. Read/Write
		/// </summary>
		/// <remarks>
		/// <p class="body">The MaxWidth property specifies the maximum width (in pixels) for the display UI element for which these properties apply.</p>
		/// <P class="body">MaxWidth and MinWidth properties specify the upper and lower bound for the width values that the Width property can contain. Note that for these values to apply the <see cref="ToolInstanceProps.PreferredSizeOnToolbar"/>, <see cref="ToolInstanceProps.PreferredSizeOnMenu"/> or <see cref="ToolInstanceProps.PreferredSizeOnRibbonGroup"/> must be set to WidthResolved.</P>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolPropsBase_P_MaxWidth")]
		public int MaxWidth
		{
			get
			{
				if (this.Tool != null && this.Tool.ShouldSerializeWidthProperties == false)
					return this.Tool.WidthResolved;

				return this.maxWidth;
			}
			set
			{
				if (this.Tool != null && this.Tool.ShouldSerializeWidthProperties == false)
					throw new InvalidOperationException(Shared.SR.GetString("LER_Exception_7", this.Tool.GetType().ToString()));

				if (this.maxWidth != value)
				{
					this.VerifyCanBeModified();

					this.maxWidth = value;

					this.NotifyPropChange(PropertyIds.MaxWidth);
				}
			}
		}

		/// <summary>
		/// Internal use.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected internal bool ShouldSerializeMaxWidth()
		{
			return this.Tool != null && 
				this.Tool.ShouldSerializeWidthProperties &&
				this.maxWidth != -1;			
		}

		/// <summary>
		/// Resets the maximum width to -1.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetMaxWidth()
		{
			if (this.Tool.ShouldSerializeWidthProperties)
				this.MaxWidth = -1;			
		}

		#endregion MaxWidth

		#region MinWidth

		/// <summary>
		/// Indicates the minimum width of the UI element. Read/Write
		/// </summary>
		/// <remarks>
		/// <p class="body">The MinWidth property specifies the minimum width (in pixels) for the display UI element for which these properties apply.</p>
		/// <P class="body">MaxWidth and MinWidth properties specify the upper and lower bound for the width values that the Width property can contain. Note that for these values to apply the <see cref="ToolInstanceProps.PreferredSizeOnToolbar"/>, <see cref="ToolInstanceProps.PreferredSizeOnMenu"/> or <see cref="ToolInstanceProps.PreferredSizeOnRibbonGroup"/> must be set to WidthResolved.</P>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolPropsBase_P_MinWidth")]
		public int MinWidth
		{
			get
			{
				if (this.Tool != null && this.Tool.ShouldSerializeWidthProperties == false)
					return this.Tool.WidthResolved;

				return this.minWidth;
			}
			set
			{
				if (this.Tool != null && this.Tool.ShouldSerializeWidthProperties == false)
					throw new InvalidOperationException(Shared.SR.GetString("LER_Exception_8", this.Tool.GetType().ToString()));

				if (this.minWidth != value)
				{
					this.VerifyCanBeModified();

					this.minWidth = value;

					this.NotifyPropChange(PropertyIds.MinWidth);
				}
			}
		}

		/// <summary>
		/// Internal use.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected internal bool ShouldSerializeMinWidth()
		{
			return this.Tool != null &&
				   this.minWidth != -1;
		}

		/// <summary>
		/// Resets the minimum width to -1.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetMinWidth()
		{
			// Only reset when the width properties are serialized
			if (this.Tool.ShouldSerializeWidthProperties)
				this.MinWidth = -1;
		}

		#endregion MinWidth

		#region Width

		/// <summary>
		/// Indicates the preferred width of the UI element. Read/Write
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note</b>: This property cannot be set on ComboBoxTool or EditTool decendent instances. Use PreferredSizeOnToolbar/PreferredSizeOnMenu/PreferredSizeOnRibbonGroup instead.</p>
		/// <p class="body">The MaxWidth and MinWidth properties can be used to specify the upper and lower bound for the values of this property. Also note that in order for these properties to apply, the associated PreferredSize property (i.e. <see cref="ToolInstanceProps.PreferredSizeOnToolbar"/>, <see cref="ToolInstanceProps.PreferredSizeOnMenu"/> or <see cref="ToolInstanceProps.PreferredSizeOnRibbonGroup"/>) must be set to WidthResolved.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolPropsBase_P_Width")]
		public int Width
		{
			get
			{
				if (this.Tool != null && this.Tool.ShouldSerializeWidthProperties == false)
					return this.Tool.WidthResolved;

				return this.width;
			}
			set
			{
				if (this.Tool != null && this.Tool.ShouldSerializeWidthProperties == false)
					throw new InvalidOperationException(Shared.SR.GetString("LER_Exception_9", this.Tool.GetType().ToString()));
				
				if(this.width != value)
				{
					this.VerifyCanBeModified();

					this.width = value;
					
					this.NotifyPropChange( PropertyIds.Width );
				}
			}
		}

		/// <summary>
		/// Internal use.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected internal bool ShouldSerializeWidth()
		{
			return this.Tool != null && Tool.ShouldSerializeWidthProperties && this.width >= 0;
		}

		/// <summary>
		/// Resets the Width to -1.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetWidth()
		{
			// Only reset when the width properties are serialized
			if (Tool.ShouldSerializeWidthProperties)
				this.Width = -1;
		}

		#endregion Width

		#endregion Properties

		#region Methods

		#region Reset Method

		/// <summary>
		/// Resets all properties to default values.
		/// </summary>
		public virtual void Reset()
		{
			this.ResetAppearancesSmall();
			this.ResetAppearancesLarge();
			this.ResetCaption();
			this.ResetDisplayStyle();
			this.ResetMaxWidth();
			this.ResetMinWidth();
			this.ResetTag();
			this.ResetWidth();
			this.ResetKeyTip();
		}

		#endregion Reset Method

		#region ShouldSerialize Method

		/// <summary>
		/// Indicates whether or not any properties differ from their default values.
		/// </summary>
		/// <returns>True, if any properties differ from their default values.</returns>
		protected internal virtual bool ShouldSerialize()
		{
			return this.ShouldSerializeAppearancesSmall() ||
				   this.ShouldSerializeAppearancesLarge() ||
				   this.ShouldSerializeCaption() ||
				   this.ShouldSerializeDisplayStyle() ||
				   this.ShouldSerializeMaxWidth() ||
				   this.ShouldSerializeMinWidth() ||
				   this.ShouldSerializeTag() ||
				   this.ShouldSerializeKeyTip() ||
				   this.ShouldSerializeWidth()
				   ;
		}

		#endregion ShouldSerialize Method

		#region BumpToolMetricsVersion
		
		internal void BumpToolMetricsVersion()
		{
			if (this is SharedProps)
				((SharedProps)this).BumpMetricsVersion();
			else if (this.Tool != null)
				this.Tool.SharedProps.BumpMetricsVersion();
		}

		#endregion BumpToolMetricsVersion

		#region Initialize
		internal virtual void Initialize(ToolBase tool)
		{
			if (null != this.appearancesSmall)
				this.appearancesSmall.Initialize(this);

			if(null != this.appearancesLarge)
				this.appearancesLarge.Initialize(this);
		}
		#endregion Initialize

		#region InitializeFrom
		internal void InitializeFrom(ToolPropsBase sourceProps)
		{
			if ( sourceProps.HasAppearancesSmall )
				this.AppearancesSmall.InitializeFrom(sourceProps.AppearancesSmall);
			if ( sourceProps.HasAppearancesLarge )
				this.AppearancesLarge.InitializeFrom(sourceProps.AppearancesLarge);

			this.displayStyle = sourceProps.DisplayStyle;

			if (sourceProps.Tool == null || sourceProps.Tool.ShouldSerializeWidthProperties)
			{
				this.maxWidth		= sourceProps.MaxWidth;
				this.minWidth		= sourceProps.MinWidth;
				this.width			= sourceProps.Width;
			}
			
			this.caption		= sourceProps.Caption;

			// copy the tag property
			this.InitializeTag(sourceProps.Tag);
		}
		#endregion InitializeFrom

		#region MergeAppearance
		internal void MergeAppearance(ToolBase.AppearanceResolutionPhase phase, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool largeImages, bool onMenu, bool onToolbar, bool onRibbonGroup)
		{
			ToolAppearances toolApps = largeImages ?
				this.HasAppearancesLarge ? this.AppearancesLarge : null :
				this.HasAppearancesSmall ? this.AppearancesSmall : null;

			switch (phase)
			{
				case ToolBase.AppearanceResolutionPhase.Tool:
					// if the tool is not on the menu, then it may be on the toolbar
					//
					if (onMenu)
					{
						// Since it is on the menu, we should try the appearancesOnMenu.
						//
						if (null != toolApps && toolApps.HasAppearanceOnMenu)
							toolApps.AppearanceOnMenu.MergeData(ref appearance, ref requestedProps);
					}
					// Only check for appearancesOnToolbar if its visible on the toolbar.
					//
					else if (onToolbar)
					{
						if (null != toolApps && toolApps.HasAppearanceOnToolbar)
							toolApps.AppearanceOnToolbar.MergeData(ref appearance, ref requestedProps);
					}
					// And we also need to check if its on the ribbon group.
					//
					else if (onRibbonGroup)
					{
						if (null != toolApps && toolApps.HasAppearanceOnRibbonGroup)
							toolApps.AppearanceOnRibbonGroup.MergeData(ref appearance, ref requestedProps);
					}
					// Otherwise check the appearances for the tool.
					//
					else if (null != toolApps && toolApps.HasAppearance)
						toolApps.Appearance.MergeData(ref appearance, ref requestedProps);
					break;

				case ToolBase.AppearanceResolutionPhase.HotTrack:
					// See comment above in Tool phase.
					//
					if (onMenu)
					{
						if (null != toolApps && toolApps.HasHotTrackAppearanceOnMenu)
							toolApps.HotTrackAppearanceOnMenu.MergeData(ref appearance, ref requestedProps);
					}
					else if (onToolbar)
					{
						if (null != toolApps && toolApps.HasHotTrackAppearanceOnToolbar)
							toolApps.HotTrackAppearanceOnToolbar.MergeData(ref appearance, ref requestedProps);
					}
					// And we also need to check if its on the ribbon group.
					//
					else if (onRibbonGroup)
					{
						if (null != toolApps && toolApps.HasHotTrackAppearanceOnRibbonGroup)
							toolApps.HotTrackAppearanceOnRibbonGroup.MergeData(ref appearance, ref requestedProps);
					}
					// Otherwise check the appearances for the tool.
					//
					else if (null != toolApps && toolApps.HasHotTrackAppearance)
						toolApps.HotTrackAppearance.MergeData(ref appearance, ref requestedProps);
					break;

				case ToolBase.AppearanceResolutionPhase.Pressed:
					// See comment above in Tool phase.
					//
					if (onMenu)
					{
						if (null != toolApps && toolApps.HasPressedAppearanceOnMenu)
							toolApps.PressedAppearanceOnMenu.MergeData(ref appearance, ref requestedProps);
					}
					else if (onToolbar)
					{
						if (null != toolApps && toolApps.HasPressedAppearanceOnToolbar)
							toolApps.PressedAppearanceOnToolbar.MergeData(ref appearance, ref requestedProps);
					}
					// And we also need to check if its on the ribbon group.
					//
					else if (onRibbonGroup)
					{
						if (null != toolApps && toolApps.HasPressedAppearanceOnRibbonGroup)
							toolApps.PressedAppearanceOnRibbonGroup.MergeData(ref appearance, ref requestedProps);
					}
					// Otherwise check the appearances for the tool.
					//
					else if (null != toolApps && toolApps.HasPressedAppearance)
						toolApps.PressedAppearance.MergeData(ref appearance, ref requestedProps);
					break;
			}
		}
		#endregion MergeAppearance

		#region VerifyCanBeModified
		internal void VerifyCanBeModified()
		{
			if (this.Tool != null)
				this.Tool.VerifyCanBeModified();
		}
		#endregion VerifyCanBeModified

		#region DirtyMetricsIfNeeded

		// If there are tools with lots and lots of items/tools (say an editor combo with 
		// over 1000 items), then it becomes necessary to do certain things in an
		// efficient manner, like caching metrics.
		//
		private void DirtyMetricsIfNeeded( PropChangeInfo change )
		{
			PropChangeInfo causeOfChange = change.FindTrigger( null );

			if ( causeOfChange.PropId is AppearancePropIds 
				&& (AppearancePropIds.FontData == (AppearancePropIds)causeOfChange.PropId 
				|| AppearancePropIds.Image == (AppearancePropIds)causeOfChange.PropId ) )
			{
				this.BumpToolMetricsVersion( );
			}
		} 

		#endregion // DirtyMetricsIfNeeded
		
		#endregion Methods
	}
	#endregion ToolPropsBase (abstract class)
}
