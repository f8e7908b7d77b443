using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Used to display a Ribbon group in a popup.
	/// </summary>
	[Serializable]
	[System.ComponentModel.TypeConverter(typeof(Infragistics.Win.UltraWinToolbars.PopupRibbonGroupTool.PopupRibbonGroupToolConverter))]
	public class PopupRibbonGroupTool : PopupToolBase, ISerializable, IKeyTipContainer
	{
		#region Private Class PopupRibbonGroupToolExtraSharedProps

		private class PopupRibbonGroupToolExtraSharedProps : Infragistics.Shared.SubObjectBase
		{
			internal RibbonGroup underlyingGroup;

			internal PopupRibbonGroupToolExtraSharedProps() { }

			internal RibbonGroup UnderlyingGroup { get { return this.underlyingGroup; } }
		}

		#endregion Private Class PopupRibbonGroupToolExtraSharedProps

		#region Private Variables

		private RibbonGroup group;

		#endregion Private Variables

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="key">Key of the control</param>
		public PopupRibbonGroupTool(string key)
			: base(key)
		{
		}

		/// <summary>
		/// Constructor used during serialization.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected PopupRibbonGroupTool(SerializationInfo info,
			StreamingContext context)
			: base(info,
			context)
		{
		}

		#endregion Constructor

		#region Base Class overrides

		#region DefaultImage

		/// <summary>
		/// Gets a value indicating the default image to be associated with the tool
		/// </summary>
		protected internal override System.Drawing.Image DefaultImage
		{
			get
			{
				Image image = null;

				if (null != this.UnderlyingGroup)
				{
					AppearanceData appearanceData = new AppearanceData();
					AppearancePropFlags requestedProps = AppearancePropFlags.Image;

					this.UnderlyingGroup.ResolveButtonAppearance(UIElementButtonState.Normal, ref appearanceData, ref requestedProps);

					image = appearanceData.GetImage(this.UnderlyingGroup.ImageList);
				}

				if (image == null)
					image = base.DefaultImage;

				return image;
			}
		}

		#endregion //DefaultImage

		#region DefaultShowInCustomizer

		/// <summary>
		/// Returns false. Determines whether the tool will be visible in a 
		/// QatCustomizer dialog.
		/// </summary>
		/// <seealso cref="ToolbarSettings.AllowCustomizeMenu"/>
		/// <seealso cref="ShowInCustomizer"/>
		protected internal override bool DefaultShowInCustomizer
		{
			get
			{
				return false;
			}
		}

		#endregion //DefaultShowInCustomizer

		#region DisplayDropDownArrow

		internal override bool DisplayDropDownArrow
		{
			get
			{
				return false;
			}
		}

		#endregion //DisplayDropDownArrow

		#region GetObjectData
		/// <summary>
		/// Called when the object is serialized.
		/// </summary>
		/// <param name="info">Serialization data.</param>
		/// <param name="context">Context of the streamed data.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info,
			StreamingContext context)
		{
			base.GetObjectData(info,
				context);
		}		
		#endregion //GetObjectData

		#region GetTools

		internal override ToolsCollectionBase GetTools()
		{
			return this.Group.Tools;
		}

		#endregion //GetTools

		#region IsToolsContainer

		internal override bool IsToolsContainer
		{
			get
			{
				return true;
			}
		}

		#endregion //IsToolsContainer

		#region IsVisibleOnMenus

		/// <summary>
		/// Returns false. Determines whether the tool will be visible when
		/// its <see cref="ToolsCollection"/> is displayed in a <see cref="MenuTool"/>.
		/// </summary>
		/// <seealso cref="PopupMenuTool.ItemVisibility"/>
		/// <seealso cref="PopupMenuTool.PopupMenuItemVisibility"/>
		/// <seealso cref="ToolbarSettings.MenuVisibility"/>
		protected internal override bool IsVisibleOnMenus
		{
			get
			{
				return false;
			}
		}

		#endregion //IsVisibleOnMenus

		#region IsVisibleOnRibbonGroup

		/// <summary>
		/// Returns false. Determines whether the tool will be visible when
		/// its <see cref="ToolsCollection"/> is displayed in a <see cref="RibbonGroup"/>.
		/// </summary>
		protected internal override bool IsVisibleOnRibbonGroup
		{
			get
			{
				return false;
			}
		}

		#endregion //IsVisibleOnRibbonGroup

		#region IsVisibleOnVerticalToolbars

		/// <summary>
		/// Returns false. Determines when the tool is visible on vertical toolbars.
		/// </summary>
		protected internal override bool IsVisibleOnVerticalToolbars
		{
			get { return false; }
		}

		#endregion //IsVisibleOnVerticalToolbars

		#region IsVisibleOnToolbar

		internal override bool IsVisibleOnToolbar(UltraToolbarBase toolbar)
		{
			return toolbar is QuickAccessToolbar;
		}

		#endregion //IsVisibleOnToolbar

		#region IsVisibleOnToolbars

		/// <summary>
		/// Determines when the tool is visible on non-vertical toolbars.
		/// </summary>
		protected internal override bool IsVisibleOnToolbars
		{
			get { return UnderlyingGroup.VisibleResolved; }
		}

		#endregion //IsVisibleOnToolbars

		#region MergeWithChildRootTool

		// Only use an MdiMergeTool for a Replace operation. Otherwise
		// use the standard merge.
		internal override void MergeWithChildRootTool( MenuMergeType mergeType, ToolBase childRootTool, out bool isMergeToolRequired )
		{
			if (mergeType == MenuMergeType.Replace)
			{
				isMergeToolRequired = false;
				return;
			}

			base.MergeWithChildRootTool( mergeType, childRootTool, out isMergeToolRequired );
		}

		#endregion //MergeWithChildRootTool

		#region OnKeyTipActivate

		internal override bool OnKeyTipActivate()
		{
			ToolBase tool = this.ToolBeingDisplayed;
			KeyTipManager manager = tool.ToolbarsManager.Ribbon.KeyTipManager;
			bool pending = manager.ProviderPendingActivation == tool;

			if (tool.OwnerIsToolbarInternal 
				&& tool.BumpedFromToolbar
				&& null != tool.OwningToolbarInternal.QuickCustomizeTool)
			{
				manager.ActivateKeyTipProvider(tool.OwningToolbarInternal.QuickCustomizeTool);
			}

			// If we originally had a pending activation and the key tip activation 
			// has changed the pending activation, we won't be activated as part of
			// the key tip activation.
			//
			if (pending && manager.ProviderPendingActivation != tool)
				return false;

			return base.OnKeyTipActivate();
		}

		#endregion //OnKeyTipActivate

		#region OnMergeDisconnect

		internal override void OnMergeDisconnect()
		{
			if (this.IsMdiMergeTool)
				base.OnMergeDisconnect();
		}

		#endregion //OnMergeDisconnect

		#region OverlapMenuBorders

		internal override bool OverlapMenuBorders
		{
			get { return false; }
		}

		#endregion //OverlapMenuBorders

		#region RefreshDropDownContents

		protected internal override void RefreshDropDownContents()
		{
			base.RefreshDropDownContents();
		}

		#endregion //RefreshDropDownContents

		#region Reset

		/// <summary>
		/// Resets the tool's properties to their default values.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
		}

		#endregion //Reset

		#region ResolveAppearancePhaseDefaults

		internal override void ResolveAppearancePhaseDefaults(ref ToolBase.ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.ToolbarsManagerInControl.StyleResolved == ToolbarStyle.Office2007)
			{
				switch (phaseInfo.Phase)
				{
					case ToolBase.AppearanceResolutionPhase.HotTrack:
						if ((requestedProps & AppearancePropFlags.BackColor) != 0)
						{
							appearance.BackColor = Office2007ColorTable.Colors.PopupRibbonGroupButtonHotTrackedGradientLight;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
						{
							appearance.BackColor2 = Office2007ColorTable.Colors.PopupRibbonGroupButtonHotTrackedGradientDark;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}

						if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
						{
							appearance.BackGradientStyle = GradientStyle.Rectangular;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}

						if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
						{
							appearance.BorderColor = Office2007ColorTable.Colors.PopupRibbonGroupButtonHotTrackedBorderColor;
							requestedProps &= ~AppearancePropFlags.BorderColor;
						}

						if ((requestedProps & AppearancePropFlags.BorderColor2) != 0)
						{
							appearance.BorderColor2 = Office2007ColorTable.Colors.PopupRibbonGroupButtonHotTrackedBorderColor2;
							requestedProps &= ~AppearancePropFlags.BorderColor2;
						}

						if ((requestedProps & AppearancePropFlags.BorderColor3DBase) != 0)
						{
							appearance.BorderColor3DBase = Color.Transparent;
							requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
						}
						break;

					case ToolBase.AppearanceResolutionPhase.ToolOwner:
						if ((requestedProps & AppearancePropFlags.BackColor) != 0)
						{
							if (this.IsOpen)
								appearance.BackColor = Office2007ColorTable.Colors.PopupRibbonGroupButtonPressedGradientDark;
							else
								appearance.BackColor = Office2007ColorTable.Colors.PopupRibbonGroupButtonGradientLight;
							
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
						{
							appearance.BackColor2 = Office2007ColorTable.Colors.PopupRibbonGroupButtonPressedGradientLight;
							appearance.BackColor2 = Office2007ColorTable.Colors.PopupRibbonGroupButtonGradientDark;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}

						if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
						{
							if (Utilities.IsHighContrast)
								appearance.BackGradientStyle = GradientStyle.None;
							else if (this.IsOpen)
								appearance.BackGradientStyle = GradientStyle.Rectangular;
							else
								appearance.BackGradientStyle = GradientStyle.Vertical;

							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}

						if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
						{
							if (this.IsOpen)
								appearance.BorderColor = Office2007ColorTable.Colors.PopupRibbonGroupButtonPressedBorderColor;
							else
								appearance.BorderColor = Office2007ColorTable.Colors.PopupRibbonGroupButtonBorderColor;

							requestedProps &= ~AppearancePropFlags.BorderColor;
						}

						if ((requestedProps & AppearancePropFlags.BorderColor2) != 0)
						{
							if (this.IsOpen)
								appearance.BorderColor2 = Office2007ColorTable.Colors.PopupRibbonGroupButtonPressedBorderColor2;
							else
								appearance.BorderColor2 = Office2007ColorTable.Colors.PopupRibbonGroupButtonBorderColor2;

							requestedProps &= ~AppearancePropFlags.BorderColor2;
						}

						if ((requestedProps & AppearancePropFlags.BorderColor3DBase) != 0)
						{
							appearance.BorderColor3DBase = Color.Transparent;
							requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
						}
						break;
				}
			}

			base.ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
		}

		#endregion //ResolveAppearancePhaseDefaults

		#region UIRoleOnMenus

		/// <summary>
		/// Returns null. The tool is not displayed on menus.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
		{
			get { return null; }
		}

		#endregion //UIRoleOnMenus

		#region UIRoleOnRibbonGroups

		/// <summary>
		/// Returns null. The tool is not displayed on ribbon groups.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnRibbonGroups
		{
			get { return null; }
		}

		#endregion //UIRoleOnRibbonGroups

		#region UIRoleOnToolbars

		/// <summary>
		/// Returns the role used when the tool is displayed on a toolbar.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
		{
			get { return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.ToolbarItemPopupRibbonGroup); }
		}

		#endregion //UIRoleOnToolbars

		#endregion Base Class Overrides

		#region ISerializable Members

		/// <summary>
		/// Called when the object is serialized.
		/// </summary>
		/// <param name="info">Serialization data.</param>
		/// <param name="context">Context of the streamed data.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
		#endregion ISerializable Members

		#region Properties

		#region Public

		#region Group

		/// <summary>
		/// Gets the group associated with the tool.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public RibbonGroup Group
		{
			get
			{
				if (this.group == null)
					this.group = new RibbonGroup(this, this.ExtraSharedProps.UnderlyingGroup);

				return this.group;
			}
		}

		#endregion Group

		#endregion Public

		#region Friend

		#region UnderlyingGroup

		internal RibbonGroup UnderlyingGroup
		{
			get
			{
				return this.ExtraSharedProps.UnderlyingGroup;

			}
		}

		#endregion //UnderlyingGroup

		#endregion Friend

		#region Private

		#region ExtraSharedProps

		private PopupRibbonGroupTool.PopupRibbonGroupToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				PopupRibbonGroupTool.PopupRibbonGroupToolExtraSharedProps extraTexts =
					(PopupRibbonGroupTool.PopupRibbonGroupToolExtraSharedProps)
					this.GetExtraSharedProps(base.ExtraSharedPropsCount);

				if (extraTexts == null)
				{
					extraTexts = new PopupRibbonGroupTool.PopupRibbonGroupToolExtraSharedProps();
					this.SetExtraSharedProps(extraTexts, base.ExtraSharedPropsCount);
				}

				return extraTexts;
			}
		}
		#endregion ExtraSharedProps

		#region ExtraSharedPropsCount

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		protected override int ExtraSharedPropsCount
        { 
            get
            {
                return base.ExtraSharedPropsCount + 1;
            }
        }

		#endregion ExtraSharedPropsCount

		#endregion Private

		#endregion Properties

		#region Methods

		#region Friend

		#region Initialize

		internal void Initialize(RibbonGroup group)
		{
			this.ExtraSharedProps.underlyingGroup = group;
		}

		#endregion Initialize

		#region CanAddToCollection

		internal override bool CanAddToCollection(ToolsCollectionBase tools)
		{
			if (base.CanAddToCollection(tools))
			{
				// We can only add to the collection if its the quat or the bumped tools toolbar
				// within the quat
				if (tools != null)
				{
					if (tools.Owner is QuickAccessToolbar)
						return true;
					else if (tools.OwnerIsToolbar && 
						((UltraToolbarBase)tools.Owner).IsBumpedToolsToolbar &&
						((UltraToolbarBase)tools.Owner).MainRootToolbar is QuickAccessToolbar)
					{
						return true;
					}
				}
			}

			// This tool can't be added anywhere else - not even in its own SubTools collection.
			return false;
		}
		#endregion CanAddToCollection

		#region CanAddToQuickAccessToolbar

		protected internal override bool CanAddToQuickAccessToolbar
		{
			get
			{
				// It can only be added in the QAT
				return true;
			}
		}

		#endregion CanAddToQuickAccessToolbar

		#region CanSetDisplayStyle

		protected internal override bool CanSetDisplayStyle
		{
			get
			{
				return false;
			}
		}

		#endregion //CanSetDisplayStyle

		#region Clone

		/// <summary>
		/// Called when the tool will be cloned, before copying of the properties. Should
		/// return a new instance of the tool. 
		/// </summary>
		/// <remarks>
		/// <para class="body">Be sure to handle the cloneNewInstance parameter. This indicates
		/// whether you need to create a new instance of the tool being cloned. If false, you must
		/// return the current instance of the tool being cloned. If true, you must return a NEW
		/// instance of this tool and then call the InitializeFrom method on the new instance.</para>
		/// </remarks>
		/// <param name="cloneNewInstance">Indicates whether a new instance must be created during
		/// the cloning process.</param>
		/// <returns>Either a new instance of the tool or the current instance of the tool being cloned</returns>
		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			PopupRibbonGroupTool newTool = new PopupRibbonGroupTool( this.Key );
			newTool.InitializeFrom( this, cloneNewInstance );
			return newTool; 
		}

		#endregion //Clone

		#region CreateMenuAgent

		[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1")]
		internal override MenuAgentBase CreateMenuAgent()
		{
			return new RibbonGroupMenuAgent(this.Group);
		}

		#endregion //CreateMenuAgent

		#region CreateMergeToolHelper

		internal override ToolBase CreateMergeToolHelper(UltraToolbarsManager parentManager, bool createRootTool)
		{
			return null;
		}

		#endregion //CreateMergeToolHelper

		#region RequiresOffice2007Support

		internal override bool RequiresOffice2007Support
		{
			get
			{
				return true;
			}
		}

		#endregion //RequiresOffice2007Support

		#endregion Friend

		#region Protected

		#region DefaultAccessibleRole

		protected override AccessibleRole DefaultAccessibleRole
		{
			get { return AccessibleRole.MenuItem; }
		}

		#endregion //DefaultAccessibleRole

		#region DefaultAllowMultipleInstances

		protected internal override bool DefaultAllowMultipleInstances
		{
			get { return false; }
		}

		#endregion //DefaultAllowMultipleInstances

		#region DefaultCaption

		protected internal override string DefaultCaption
		{
			get 
			{ 
				if (null == this.UnderlyingGroup)
					return base.DefaultCaption;

				return this.UnderlyingGroup.Caption; 
			}
		}

		#endregion //DefaultCaption

		#region DefaultDropDownArrowStyle

		protected override DropDownArrowStyle DefaultDropDownArrowStyle
		{
			get
			{
				return DropDownArrowStyle.Standard;
			}
		}

		#endregion // DefaultDropDownArrowStyle

		#endregion Protected

		#endregion Methods

		#region IKeyTipContainer Members

		void IKeyTipContainer.Deactivate()
		{
			this.MenuAgent.CloseDropDown(false, false);
		}

		IKeyTipProvider[] IKeyTipContainer.GetKeyTipProviders()
		{
			return this.Group.GetKeyTipProviders();
		}

		bool IKeyTipContainer.ReuseParentKeyTips
		{
			get { return false; }
		}

		#endregion

		#region PopupRibbonGroupToolConverter Class

		internal class PopupRibbonGroupToolConverter : ExpandableObjectConverter
		{
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
					return true;
				}
				return base.CanConvertTo(context, destinationType);
			}

			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
					ConstructorInfo ci = typeof(PopupRibbonGroupTool).GetConstructor(new Type[] { typeof(string) });

					PopupRibbonGroupTool tool = (PopupRibbonGroupTool)value;
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] { tool.Key }, false);
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		#endregion PopupRibbonGroupToolConverter Class
	}
}
