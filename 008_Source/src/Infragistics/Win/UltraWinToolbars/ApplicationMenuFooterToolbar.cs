using System;
using Infragistics.Win.AppStyling;
using System.Text;
using Infragistics.Shared.Serialization;
using System.ComponentModel;
using Infragistics.Shared;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    #region ApplicationMenuFooterToolbar

    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class ApplicationMenuFooterToolbar : UltraToolbarBase, IDeserializationCallback
    {
        #region Constants

        internal const int DEFAULT_TOOL_SPACING = 6;
        internal const int DEFAULT_PADDING_LEFT = 3;
        internal const int DEFAULT_PADDING_TOP = 2;
        internal const int DEFAULT_PADDING_RIGHT = 3;
        internal const int DEFAULT_PADDING_BOTTOM = 1;

        #endregion // Constants

        #region Member Variables

        private ApplicationMenu fileMenu;
		private ApplicationMenuFooterToolbarSettings settings;
        private UltraToolbarsManager manager;

		private ApplicationMenuFooterToolbarSettingsResolved settingsResolved;

		#endregion Member Variables

		#region Constructor

        internal ApplicationMenuFooterToolbar(ApplicationMenu fileMenu) 
        {
            this.fileMenu = fileMenu;
            this.manager  = fileMenu.Ribbon.ToolbarsManager;
        }

		#endregion Constructor

		#region Protected methods

			#region Deserialization


		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="streamingContext"></param>
		protected ApplicationMenuFooterToolbar(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			SerializationInfoEnumerator e = info.GetEnumerator();

			while (e.MoveNext())
			{
				SerializationEntry entry = e.Current;

				switch (entry.Name)
				{
					case "Settings":
						this.settings = (ApplicationMenuFooterToolbarSettings)Utils.DeserializeProperty(entry, typeof(ApplicationMenuFooterToolbarSettings), this.settings);
						break;
				}
			}
		}
		
			#endregion //Deserialization

		#region GetObjectData

		/// <summary>
		/// Called during serialization. Adds any additional information in this object that needs to be serialized.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeSettings())
				Utils.SerializeProperty(info, "Settings", this.settings);

			base.GetObjectData(info, context);
		}
		#endregion GetObjectData

        #endregion Protected methods

        #region Private/Internal methods

	    #region AccessibilityNotifyClientsInternal

        internal override void AccessibilityNotifyClientsInternal(System.Windows.Forms.AccessibleEvents accEvent, int childID)
		{
            UltraToolbarsDockArea area = this.ApplicationMenu.FooterDockArea;

			if (area == null || area.IsDisposed || area.Disposing)
				return;

            area.AccessibilityNotifyClientsInternal(accEvent, childID);
        }

		#endregion //AccessibilityNotifyClientsInternal

        #region AccessibleParent

        internal override System.Windows.Forms.AccessibleObject AccessibleParent
        {
            get
            {
                if (this.ApplicationMenu != null && this.ApplicationMenu.MenuAgent != null)
                {
                    ApplicationMenuControl control = this.ApplicationMenu.MenuAgent.PopupControl as ApplicationMenuControl;

                    if (control != null)
                        return control.AccessibilityObject;
                }
                return null;
            }
        }

		#endregion //AccessibleParent

		#region AreTransitionsEnabled

		internal override bool AreTransitionsEnabled
		{
			get { return this.ToolbarsManager != null && TransitionAreas.None != (this.ToolbarsManager.TransitionAreasResolved & TransitionAreas.ApplicationMenuFooterArea); }
		}

		#endregion AreTransitionsEnabled

		#region CanBeDragged

		internal override bool CanBeDragged
		{
			get { return false; }
		}

		#endregion //CanBeDragged

		#region Clone

		internal override UltraToolbarBase Clone()
        {
			throw new NotSupportedException("The File Menu Footer Toolbar can not be cloned.");
        }

		#endregion //Clone

		#region ExtraTools

		internal override ToolBase[] ExtraTools
		{
			get
			{
				int count = 0;
				if (this.Tools.NewToolPlaceHolder != null)
					++count;
				
				ToolBase[] extraTools = new ToolBase[count];

				int index = 0;
				if (this.Tools.NewToolPlaceHolder != null)
					extraTools[index++] = this.Tools.NewToolPlaceHolder;

				return extraTools;
			}
		}

		#endregion //ExtraTools

		#region Initialize

		internal override void Initialize(object owner)
		{
			this.fileMenu = owner as ApplicationMenu;

            if (this.fileMenu != null)
                this.manager = fileMenu.Ribbon.ToolbarsManager;

			base.Initialize (owner);

			if (this.settings != null)
				this.settings.Initialize(this);
		}

		#endregion //Initialize

		#region Key

		/// <summary>
        /// Returns or sets the key for this item (overridden).
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
        public new string Key
		{
			get { return base.Key; }
			set { base.Key = value; }
		}

		#endregion // Key

		#region Navigate

		internal override AccessibleObject Navigate(AccessibleNavigation navdir)
		{
			switch (navdir)
			{
				case AccessibleNavigation.Up:
				case AccessibleNavigation.Previous:
					return this.ApplicationMenu.ToolAreaRight.AccessibilityObject;

				case AccessibleNavigation.FirstChild:
				case AccessibleNavigation.LastChild:
				{
					UltraToolbarsDockArea area = this.ApplicationMenu.FooterDockArea;
					if (area != null)
						return area.NavigateToolbar(this, navdir);

					break;
				}
			}

			return null;
		}

		#endregion //Navigate

		#region OnSubObjectPropChanged

		/// <summary>
		/// Used to invalidate cached information
		/// </summary>
		/// <param name="propChange">Change notification.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (propChange.Source == this.Tools &&
				null != this.ToolbarsManager)
			{
				UIElement mainElement = this.UIElement;

				if (null != mainElement)
					mainElement.DirtyChildElements();
			}
 
			if ( propChange.Source == this.settings )
			{
				this.NotifyPropChange( PropertyIds.Settings, propChange );
				return;
			}

			base.OnSubObjectPropChanged(propChange);
		}

		#endregion //OnSubObjectPropChanged

        #region OnToolActivated

        internal override void OnToolActivated(ToolBase tool)
        {
            base.OnToolActivated(tool);

            if (!this.ApplicationMenu.IsOpen)
                return;

            ApplicationMenuAgent menuAgent = this.ApplicationMenu.MenuAgent;

            if (menuAgent.ActiveMenuItem != null)
                menuAgent.ActiveMenuItem.Deactivate();
        }
        #endregion //OnToolActivated

        #region PaddingTopResolved

        internal override int PaddingTopResolved
		{
			get { return this.SettingsResolved.PaddingTopResolved; }
		}

		#endregion //PaddingTopResolved

		#region PaddingBottomResolved

		internal override int PaddingBottomResolved
		{
			get { return this.SettingsResolved.PaddingBottomResolved; }
		}

		#endregion //PaddingBottomResolved

		#region PaddingLeftResolved

		internal override int PaddingLeftResolved
		{
			get { return this.SettingsResolved.PaddingLeftResolved; }
		}

		#endregion //PaddingLeftResolved

		#region PaddingRightResolved

		internal override int PaddingRightResolved
		{
			get { return this.SettingsResolved.PaddingRightResolved; }
		}

		#endregion //PaddingRightResolved

		#region Reset

		/// <summary>
		/// Resets the values to their default.
		/// </summary>
		public override void Reset()
		{
			this.ResetSettings();

			base.Reset();
		}

		#endregion //Reset

		#region ResolveDefaultAppearance

        internal override void ResolveDefaultAppearance( ref Infragistics.Win.AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
            switch (RibbonStyle)
            {
                case RibbonStyle.Fluent:
                default:
                    if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) )
                    {
                        appearance.BackColor = Office2007ColorTable.Colors.ApplicationMenuFooterGradientDark;
                        requestedProps ^= AppearancePropFlags.BackColor;
                    }

                    if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor2 ) )
                    {
                        appearance.BackColor2 = Office2007ColorTable.Colors.ApplicationMenuFooterGradientLight;
                        requestedProps ^= AppearancePropFlags.BackColor2;
                    }

                    if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackGradientStyle ) )
                    { 
                        appearance.BackGradientStyle = GradientStyle.ForwardDiagonal;
                        requestedProps ^= AppearancePropFlags.BackGradientStyle;
                    }
                    break;
                case RibbonStyle.Scenic:
                    if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) )
                    {
                        appearance.BackColor = ScenicRibbonColorTable.Colors.ApplicationMenuFooterGradientLight;
                        requestedProps ^= AppearancePropFlags.BackColor;
                    }

                    if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor2 ) )
                    {
                        appearance.BackColor2 = ScenicRibbonColorTable.Colors.ApplicationMenuFooterGradientDark;
                        requestedProps ^= AppearancePropFlags.BackColor2;
                    }

                    if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackGradientStyle ) )
                    { 
                        appearance.BackGradientStyle = GradientStyle.Vertical;
                        requestedProps ^= AppearancePropFlags.BackGradientStyle;
                    }

                    if (0 != ((long)requestedProps & (long)AppearancePropFlags.BorderColor))
                    {
                        appearance.BorderColor = ScenicRibbonColorTable.Colors.ApplicationMenuFooterBorderTop;
                        requestedProps ^= AppearancePropFlags.BorderColor;
                    }
                    break;
            }

			base.ResolveDefaultAppearance( ref appearance, ref requestedProps );
		}

		#endregion // ResolveDefaultAppearance

		#region SettingsInternal

		internal override ToolbarSettingsBase SettingsInternal
		{
			get { return this.Settings; }
		}

		#endregion //SettingsInternal

		#region ShouldSerialize

		/// <summary>
		/// Returns true if any properties that need to be serialized were changed.
		/// </summary>
		/// <returns></returns>
		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize() || this.ShouldSerializeSettings();
		}

		#endregion //ShouldSerialize

		#region ShowToolTipResolved

		internal override bool ShowToolTipsResolved
		{
			get { return this.SettingsResolved.ShowToolTipsResolved; }
		}

		#endregion //ShowToolTipResolved

		#region ToolbarsManager

		/// <summary>
		/// Returns an instance on UltraToolbarsManager if one is associated with this toolbar.
		/// </summary>
		public override UltraToolbarsManager ToolbarsManager
		{
			get 
			{
                if (this.manager == null || manager.Initializing)
                    return null;

                return this.manager;
			}
		}

		#endregion //ToolbarsManager

		#region ToolbarType

		/// <summary>
		///  This overriden method returns component type.
		/// </summary>
		internal override ToolbarType ToolbarType
		{
			get { return ToolbarType.ApplicationMenuFooterToolbar; }
		}
		#endregion

		#region ToolDisplayStyleResolved

		internal override ToolDisplayStyle ToolDisplayStyleResolved
		{
			get { return this.SettingsResolved.ToolDisplayStyleResolved; }
		}

		#endregion //ToolDisplayStyleResolved

		#region ToolSpacingResolved

		internal override int ToolSpacingResolved
		{
			get { return this.SettingsResolved.ToolSpacingResolved; }
		}

		#endregion //ToolSpacingResolved

		#region UIElementType

		internal override Type UIElementType
		{
			get { return typeof(ToolbarUIElement); }
		}

		#endregion //UIElementType

        #region UIRole

        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                if (manager == null)
                    return null;

                return StyleUtils.GetRole(manager,
                    StyleUtils.Role.ApplicationMenuFooterToolbar);
            }
        }

        #endregion //UIRole

		#region UseLargeImagesResolved

		internal override bool UseLargeImagesResolved
		{
			get { return this.SettingsResolved.UseLargeImagesResolved; }
		}

		#endregion //UseLargeImagesResolved

		#region WrapTools

		internal override bool WrapTools
		{
			get { return true; }
		}

		#endregion WrapTools

		#endregion Private/Internal methods

		#region Interface implementations


			#region IDeserializationCallback Members

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			if ( null != this.settings )
			{
				this.settings.SubObjectPropChanged += base.SubObjectPropChangeHandler;
			}
		}
		#endregion

		#endregion // Interface implementations
            
        #region Public methods

		#region ResetSettings

		/// <summary>
		/// Resets the settings object to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSettings()
		{
			if ( null != this.settings )
				this.settings.Reset();
		}
		#endregion //ResetSettings

		#endregion // Public methods

        #region Properties
			
            #region Public properties

		#region ApplicationMenu

		/// <summary>
        /// Returns a reference to the ApplicationMenu which owns this tooblar.
		/// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ApplicationMenu ApplicationMenu
		{
			get { return this.fileMenu; }
		}

		#endregion // ApplicationMenu

		#region Settings

		/// <summary>
		/// Returns the 'Settings' instance that provides the ability to modify tool padding, spacing and default tool display style.
		/// </summary>
		[
		LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_ApplicationMenuFooterToolbar_P_Settings"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public ApplicationMenuFooterToolbarSettings Settings
		{
			get
			{
				if ( null == this.settings )
				{
					this.settings = new ApplicationMenuFooterToolbarSettings(this);
					this.settings.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		#endregion // Settings

		#region ShouldSerializeSettings

		/// <summary>
		/// Returns true if ApplicationMenuSettings has been modified..
		/// </summary>
		protected bool ShouldSerializeSettings()
		{
			return this.settings != null && this.settings.ShouldSerialize();
		}

		#endregion // ShouldSerializeSettings            

        #region SettingsResolved

		/// <summary>
		/// Read-only. Returns the resolved settings.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ApplicationMenuFooterToolbarSettingsResolved SettingsResolved
		{
			get
			{
				if ( null == this.settingsResolved )
					this.settingsResolved = new ApplicationMenuFooterToolbarSettingsResolved(this);

				return this.settingsResolved;
			}
		}
		#endregion //SettingsResolved

            #endregion //Public properties

            #region Private properties

        internal RibbonStyle RibbonStyle
        {
            get 
            {
                ApplicationMenu applicationMenu = this.ApplicationMenu;

                if (applicationMenu == null)
                    return RibbonStyle.Fluent;

                return applicationMenu.Ribbon.Style;
            }
        }
            #endregion //Private properties

        #endregion //Properties

        #region Accessibility

        #region ApplicationMenuFooterToolbarAccessibleObject

        /// <summary>
        /// Class which represents an accessible implementation for the ApplicationMenuFooterToolbar.
        /// </summary>
        public class ApplicationMenuFooterToolbarAccessibleObject : ToolbarAccessibleObject
        {
            #region Member Variables

            private ApplicationMenuFooterToolbar applicationMenuFooterToolbar;

            #endregion //Member Variables

            #region Constructor

            /// <summary>
            /// Creates a new instance of the ApplicationMenuFooterToolbarAccessibleObject.
            /// </summary>
            /// <param name="applicationMenuFooterToolbar">The ApplicationMenuFooterToolbar.</param>
            public ApplicationMenuFooterToolbarAccessibleObject( ApplicationMenuFooterToolbar applicationMenuFooterToolbar )
                : base(applicationMenuFooterToolbar)
            {
                this.applicationMenuFooterToolbar = applicationMenuFooterToolbar;
            }

            #endregion //Constructor

            #region Base Class Overrides
            #region Name

            /// <summary>
            /// Gets or sets value that indicates the name of the ApplicationMenuFooterToolbar.
            /// </summary>
            public override string Name
            {
                get
                {
                    string name = this.applicationMenuFooterToolbar.AccessibleName;
                    return null != name && name.Length > 0 ? name : SR.GetString("AccessibleName_ApplicationMenuFooterToolbar");
                }
                set
                {
                    this.applicationMenuFooterToolbar.AccessibleName = value;
                }
            }
            #endregion //Name

            #region Parent

            /// <summary>
            /// Returns the parent object.
            /// </summary>
            public override System.Windows.Forms.AccessibleObject Parent
            {
                get
                {
                    return this.applicationMenuFooterToolbar.AccessibleParent;
                }
            }
            #endregion //Parent
            #endregion //Base Class Overrides

            #region Properties

            #region ApplicationMenuFooterToolbar

            /// <summary>
            /// Returns the reference to the ApplicationMenuFooterToolbar.
            /// </summary>
            public ApplicationMenuFooterToolbar ApplicationMenuFooterToolbar
            {
                get { return this.applicationMenuFooterToolbar; }
            }
            #endregion //ApplicationMenuFooterToolbar

            #endregion //Properties

        }

		#endregion //ApplicationMenuFooterToolbarAccessibleObject

        #endregion //Accessibility
    }

	#endregion // ApplicationMenuFooterToolbar







	#region ToolbarSettingsBase

	/// <summary>
	/// Define settings associated with an individual UltraToolbar object.
	/// </summary>
	public abstract class ToolbarSettingsBase : SettingsBase
	{
		#region Member Variables

		private int paddingTop = -1;

		/// <summary>
		///  stores the specific spacing for client area, related with base Toolbar
		/// </summary>
		private int paddingBottom = -1;

		/// <summary>
		///  stores the specific spacing for client area, related with base Toolbar
		/// </summary>
		private int paddingLeft = -1;

		/// <summary>
		///  stores the specific spacing for client area, related with base Toolbar
		/// </summary>
		private int paddingRight = -1;

		/// <summary>
		///  Specifies space ( vertical or horizontal) between buttons.
		/// </summary>
		private int toolSpacing = -1;
		#endregion Member Variables

		#region Constructor

		internal ToolbarSettingsBase(object owner)
			: base(owner)
		{
		}

		#endregion // Constructor

		#region Protected

			#region Deserialization



		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="streamingContext"></param>
		protected ToolbarSettingsBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			SerializationInfoEnumerator e = info.GetEnumerator();

			while (e.MoveNext())
			{
				SerializationEntry entry = e.Current;

				switch (entry.Name)
				{
					case "PaddingTop":
						this.paddingTop = (int)Utils.DeserializeProperty(entry, typeof(int), this.paddingTop);
						break;
					case "PaddingBottom":
						this.paddingBottom = (int)Utils.DeserializeProperty(entry, typeof(int), this.paddingBottom);
						break;
					case "PaddingLeft":
						this.paddingLeft = (int)Utils.DeserializeProperty(entry, typeof(int), this.paddingLeft);
						break;
					case "PaddingRight":
						this.paddingRight = (int)Utils.DeserializeProperty(entry, typeof(int), this.paddingRight);
						break;
					case "ToolSpacing":
						this.toolSpacing = (int)Utils.DeserializeProperty(entry, typeof(int), this.toolSpacing);
						break;
				}
			}
		}

			#endregion //Deserialization

		#region GetObjectData

		/// <summary>
		/// Called during serialization. Adds any additional information in this object that needs to be serialized.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Call the base class' GetObjectData
			base.GetObjectData(info, context);

			if (this.ShouldSerializePaddingTop())
				Utils.SerializeProperty(info, "PaddingTop", this.paddingTop);

			if (this.ShouldSerializePaddingBottom())
				Utils.SerializeProperty(info, "PaddingBottom", this.paddingBottom);

			if (this.ShouldSerializePaddingLeft())
				Utils.SerializeProperty(info, "PaddingLeft", this.paddingLeft);

			if (this.ShouldSerializePaddingRight())
				Utils.SerializeProperty(info, "PaddingRight", this.paddingRight);

			if (this.ShouldSerializeToolSpacing())
				Utils.SerializeProperty(info, "ToolSpacing", this.toolSpacing);
		}

		#endregion GetObjectData

		#endregion // Protected

		#region Public

		#region PaddingTop

		/// <summary>
		/// Returns or sets the padding on the top. Value of -1 means that the default value is used.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolbarSettings_P_PaddingTop")]
		public int PaddingTop
		{
			get { return this.paddingTop; }

			set
			{
				if (this.paddingTop != value)
				{
					this.VerifyCanBeModified();

					this.paddingTop = value;

					this.NotifyPropChange(PropertyIds.PaddingTop);
				}
			}
		}

		#endregion PaddingTop

		#region ShouldSerializePaddingTop

		/// <summary>
		/// Returns true if the property was modified.
		/// </summary>
		protected internal bool ShouldSerializePaddingTop()
		{
			return this.paddingTop != -1;
		}

		#endregion // ShouldSerializePaddingTop

		#region ResetPadding

		/// <summary>
		/// Resets PaddingTop to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPaddingTop()
		{
			this.PaddingTop = -1;
		}

		#endregion // ResetPadding

		#region PaddingBottom

		/// <summary>
		/// Returns or sets the padding on the bottom. Value of -1 means that the default value is used.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolbarSettings_P_PaddingBottom")]
		public int PaddingBottom
		{
			get { return this.paddingBottom; }

			set
			{
				if (this.paddingBottom != value)
				{
					this.VerifyCanBeModified();

					this.paddingBottom = value;

					this.NotifyPropChange(PropertyIds.PaddingBottom);
				}
			}
		}

		#endregion PaddingBottom

		#region ShouldSerializePaddingBottom

		/// <summary>
		/// Returns true if the property was modified.
		/// </summary>
		protected internal bool ShouldSerializePaddingBottom()
		{
			return this.paddingBottom != -1;
		}

		#endregion ShouldSerializePaddingBottom

		#region ResetPadding

		/// <summary>
		/// Resets PaddingBottom to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPaddingBottom()
		{
			this.PaddingBottom = -1;
		}

		#endregion // ResetPadding

		#region PaddingLeft

		/// <summary>
		/// Returns or sets the padding on the left. Value of -1 means that the default value is used.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolbarSettings_P_PaddingLeft")]
		public int PaddingLeft
		{
			get { return this.paddingLeft; }

			set
			{
				if (this.paddingLeft != value)
				{
					this.VerifyCanBeModified();

					this.paddingLeft = value;

					this.NotifyPropChange(PropertyIds.PaddingLeft);
				}
			}
		}

		#endregion PaddingLeft

		#region ShouldSerializePaddingLeft

		/// <summary>
		/// Returns true if the property was modified.
		/// </summary>
		protected internal bool ShouldSerializePaddingLeft()
		{
			return this.paddingLeft != -1;
		}

		#endregion // ShouldSerializePaddingLeft

		#region ResetPadding

		/// <summary>
		/// Resets PaddingLeft to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPaddingLeft()
		{
			this.PaddingLeft = -1;
		}

		#endregion // ResetPadding

		#region PaddingRight

		/// <summary>
		/// Returns or sets the padding on the right. Value of -1 means that the default value is used.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolbarSettings_P_PaddingRight")]
		public int PaddingRight
		{
			get { return this.paddingRight; }

			set
			{
				if (this.paddingRight != value)
				{
					this.VerifyCanBeModified();

					this.paddingRight = value;

					this.NotifyPropChange(PropertyIds.PaddingRight);
				}
			}
		}

		#endregion PaddingRight

		#region ShouldSerializePaddingRight

		/// <summary>
		/// Returns true if the property was modified.
		/// </summary>
		protected internal bool ShouldSerializePaddingRight()
		{
			return this.paddingRight != -1;
		}

		#endregion // ShouldSerializePaddingRight

		#region ResetPadding

		/// <summary>
		/// Resets PaddingRight to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPaddingRight()
		{
			this.PaddingRight = -1;
		}

		#endregion // ResetPadding

		#region ToolSpacing

		/// <summary>
		/// Returns or sets the ToolSpacing. Value of -1 means that the default value is used.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolbarSettings_P_ToolSpacing")]
		public int ToolSpacing
		{
			get { return this.toolSpacing; }

			set
			{
				if (this.toolSpacing != value)
				{
					this.VerifyCanBeModified();

					this.toolSpacing = value;

					this.NotifyPropChange(PropertyIds.ToolSpacing);
				}
			}
		}

		#endregion ToolSpacing
            
		#region ShouldSerializeToolSpacing

		/// <summary>
		/// Returns true if the property was modified.
		/// </summary>
		protected internal bool ShouldSerializeToolSpacing()
		{
			return this.toolSpacing != -1;
		}

		#endregion // ShouldSerializeToolSpacing

		#region ResetToolSpacing

		/// <summary>
		/// Resets ToolSpacing to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetToolSpacing()
		{
			this.ToolSpacing = -1;
		}

		#endregion // ResetToolSpacing

		#region Reset
		/// <summary>
		/// Resets the values to their default.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			this.ResetPaddingBottom();
			this.ResetPaddingLeft();
			this.ResetPaddingRight();
			this.ResetPaddingTop();
			this.ResetToolSpacing();
		}
		#endregion //Reset

		#endregion // Public

		#region Internal

		#region ShouldSerialize

		/// <summary>
		/// Returns true if any of the properties were changed from the default values.
		/// </summary>
		protected internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize() ||
				this.ShouldSerializePaddingBottom() ||
				this.ShouldSerializePaddingLeft() ||
				this.ShouldSerializePaddingRight() ||
				this.ShouldSerializePaddingTop() ||
				this.ShouldSerializeToolSpacing();
		}

		#endregion // ShouldSerialize

		#endregion // Internal
	}

	#endregion // ToolbarSettingsBase

	#region ApplicationMenuFooterToolbarSettings

	/// <summary>
	/// Define settings associated with an individual UltraToolbar object.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Serializable]
	public class ApplicationMenuFooterToolbarSettings : ToolbarSettingsBase, ISerializable
	{
		#region Constructor

		internal ApplicationMenuFooterToolbarSettings(object owner)
			: base(owner)
		{
		}

		#endregion // Constructor

		#region Deserialization



		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="streamingContext"></param>
		protected ApplicationMenuFooterToolbarSettings(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		#endregion //Deserialization

		#region GetObjectData

		/// <summary>
		/// Called during serialization. Adds any additional information in this object that needs to be serialized.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		#endregion //GetObjectData
	}

	#endregion // ApplicationMenuFooterToolbarSettings

	#region ApplicationMenuFooterToolbarSettingsResolved

	/// <summary>
	/// Define resolved settings associated with an individual UltraToolbar object.
	/// </summary>
	public class ApplicationMenuFooterToolbarSettingsResolved
	{
		#region Member Variables

		private ApplicationMenuFooterToolbar toolbar;
		#endregion Member Variables

		#region ToolbarSettingsResolved

		internal ApplicationMenuFooterToolbarSettingsResolved(ApplicationMenuFooterToolbar toolbar)
		{
			this.toolbar = toolbar;
		}

		#endregion //ToolbarSettingsResolved

		#region Public Methods

		#region PaddingBottomResolved

		/// <summary>
		/// Read-only. Returns the resolved padding at the bottom.
		/// </summary>
		public int PaddingBottomResolved
		{
			get
			{
				if (this.toolbar.Settings.PaddingBottom != -1)
					return this.toolbar.Settings.PaddingBottom;

				return ApplicationMenuFooterToolbar.DEFAULT_PADDING_BOTTOM;
			}
		}
		#endregion //PaddingBottomResolved

		#region PaddingTopResolved

		/// <summary>
		/// Read-only. Returns the resolved padding at the top.
		/// </summary>
		public int PaddingTopResolved
		{
			get
			{
				if (this.toolbar.Settings.PaddingTop != -1)
					return this.toolbar.Settings.PaddingTop;

				return ApplicationMenuFooterToolbar.DEFAULT_PADDING_TOP;
			}
		}
		#endregion //PaddingTopResolved

		#region PaddingLeftResolved

		/// <summary>
		/// Read-only. Returns the resolved padding on the left.
		/// </summary>
		public int PaddingLeftResolved
		{
			get
			{
				if (this.toolbar.Settings.PaddingLeft != -1)
					return this.toolbar.Settings.PaddingLeft;

				return ApplicationMenuFooterToolbar.DEFAULT_PADDING_LEFT;
			}
		}
		#endregion //PaddingLeftResolved

		#region PaddingRightResolved

		/// <summary>
		/// Read-only. Returns the resolved padding on the right.
		/// </summary>
		public int PaddingRightResolved
		{
			get
			{
				if (this.toolbar.Settings.PaddingRight != -1)
					return this.toolbar.Settings.PaddingRight;

				return ApplicationMenuFooterToolbar.DEFAULT_PADDING_RIGHT;
			}
		}
		#endregion //PaddingRightResolved

		#region ShowToolTipsResolved

		/// <summary>
		/// Read-only. Returns the resolved value indicating if tool tips should be displayed.
		/// </summary>
		public bool ShowToolTipsResolved
		{
			get
			{
				if (this.toolbar.Settings.ShowToolTips != DefaultableBoolean.Default)
					return this.toolbar.Settings.ShowToolTips == DefaultableBoolean.True;

				if (this.toolbar.ToolbarsManager != null && !this.toolbar.ToolbarsManager.ShowToolTips)
					return false;

				return true;
			}
		}
		#endregion //ShowToolTipsResolved

		#region ToolDisplayStyleResolved

		/// <summary>
		/// Read-only. Returns the resolved value that indicates how buttons should be displayed on the associated toolbar.
		/// </summary>
		public ToolDisplayStyle ToolDisplayStyleResolved
		{
			get
			{
				if (this.toolbar.Settings.ToolDisplayStyle != ToolDisplayStyle.UseDefault)
					return this.toolbar.Settings.ToolDisplayStyle;

				return ToolDisplayStyle.DefaultForToolType;
			}
		}
		#endregion //ToolDisplayStyleResolved

		#region ToolSpacingResolved

		/// <summary>
		/// Read-only. Returns the resolved spacing between the tools.
		/// </summary>
		public int ToolSpacingResolved
		{
			get
			{
				if (this.toolbar.Settings.ToolSpacing != -1)
					return this.toolbar.Settings.ToolSpacing;

				return ApplicationMenuFooterToolbar.DEFAULT_TOOL_SPACING;
			}
		}
		#endregion //ToolSpacingResolved

		#region UseLargeImagesResolved

		/// <summary>
		/// Read-only. Returns the resolved value that indicates if large images are to be used when drawing the tools.
		/// </summary>
		public bool UseLargeImagesResolved
		{
			get
			{
				if (this.toolbar.Settings.UseLargeImages != DefaultableBoolean.Default)
					return this.toolbar.Settings.UseLargeImages == DefaultableBoolean.True;

				return this.toolbar.ToolbarsManager != null && this.toolbar.ToolbarsManager.UseLargeImagesOnToolbarResolved;
			}
		}
		#endregion //UseLargeImagesResolved

		#endregion //Public Methods
	} 
	#endregion // ApplicationMenuFooterToolbarSettingsResolved
}
