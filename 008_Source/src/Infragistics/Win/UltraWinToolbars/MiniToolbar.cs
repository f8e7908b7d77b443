namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    
    using System.ComponentModel;
    using Infragistics.Win;
    using Infragistics.Shared;
    using Infragistics.Win.AppStyling;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinToolbars.Design;
    using System.Drawing;
    using System.Drawing.Design;
    
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

	/// <summary>
	/// Object that represents a mini toolbar.
	/// </summary>
    [Serializable()]
    public class MiniToolbar : UltraToolbarBase
    {
        #region Private Variables

        private const MiniToolbarAutoShow DEFAULT_AutoShow = MiniToolbarAutoShow.OnContextMenuClick;
		private const int	DEFAULT_ToolRowCount	= 2;

        private const int CURSOR_OFFSET_X = -1;
        private const int CURSOR_OFFSET_Y = -14;
        private const int CONTEXT_MENU_OFFSET = 15;

        internal const int DEFAULT_TOOL_SPACING				= 0;

        internal const int DEFAULT_PADDING_LEFT				= 0;
        internal const int DEFAULT_PADDING_TOP				= 0;
        internal const int DEFAULT_PADDING_RIGHT			= 0;
        internal const int DEFAULT_PADDING_BOTTOM			= 0;
        internal const int DEFAULT_DPI                      = 96;

        private UltraToolbarsManager		toolbarsManager;
		private MiniToolbarAutoShow			autoShow				= MiniToolbarAutoShow.OnContextMenuClick;
		private MiniToolbarSettings			settings;
		private MiniToolbarSettingsResolved	settingsResolved;
		private int							toolRowCount			= 2;

        // Reference to the MiniToolbarWindow created by the mini toolbar
        // if it is shown. Otherwise there isn't a hint that the mini toolbar is being shown,
        // since MiniToolbarWindow is internal.
        private bool isShowing;
        private MiniToolbarWindow window;

        private static int cachedDpi = -1;

        #endregion // Private Variables

        #region Constructor

        internal MiniToolbar(UltraToolbarsManager toolbarsManager)
        {
            this.toolbarsManager = toolbarsManager;
        }

        #endregion    // Constructor

        #region Protected Constructor

        /// <summary>
        /// Deserializes/initializes a new instance of the MiniToolbar class that is serializable.
        /// </summary>
        /// <param name="info">The SerializationInfo.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        /// <remarks>
        /// <para class="body">This constructor is called during deserialization to reconstitute the object graph from a serialization stream.</para>
        /// <para class="body">This constructor, along with <see cref="GetObjectData"/>, also provide the infrastructure for cloning, 
        /// or creating new instances, by using a serializable graph of objects as a template for the new objects.</para>
        /// </remarks>
        /// <seealso cref="ToolBase.GetObjectData"/>
        protected MiniToolbar(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base (info, context)
        {
            // loop through all the entries deserializing any properties that were serialized
            //
            foreach (SerializationEntry entry in info)
            {
				switch (entry.Name)
            	{
					case "AutoShow":
						this.autoShow = (MiniToolbarAutoShow)Shared.Serialization.Utils.DeserializeProperty(entry, typeof(MiniToolbarAutoShow), this.autoShow);
						break;
					case "Settings":
						this.settings = (MiniToolbarSettings)Shared.Serialization.Utils.DeserializeProperty(entry, typeof(MiniToolbarSettings), this.settings);
						break;
					case "ToolRowCount":
						this.toolRowCount = (int)Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.toolRowCount);
						break;
            	}
            }
        }
        #endregion    // Protected Constructor

        #region Protected Method

        /// <summary>Called by the System.Runtime.Serialization.ISerializable implementation to populate the SerializationInfo with the data needed to serialize the target object.</summary>
        /// <param name="info">The SerializationInfo to be populated with data</param>
        /// <param name="context">The destination for the serialization</param>
        /// <remarks>
        /// <para class="body">This constructor, along with the ToolbarsManager constructor, also provide the infrastructure for cloning, by serializing and then deserializing.</para>
        /// <para class="body">You can create new versions of this object by using a serializable object graph as a template for them - 
        /// making a copy of the object graph and then modifying it.</para>
        /// </remarks>
        [SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // serialize any properties
            //
			if (this.autoShow != MiniToolbarAutoShow.OnContextMenuClick) Shared.Serialization.Utils.SerializeProperty(info, "AutoShow", this.autoShow);
            if (this.ShouldSerializeSettings()) Shared.Serialization.Utils.SerializeProperty(info, "Settings", this.settings );
			if ( this.toolRowCount != DEFAULT_ToolRowCount) Shared.Serialization.Utils.SerializeProperty(info, "ToolRowCount", this.toolRowCount );

        }
        #endregion    // Protected Method

        #region Base Class Overrides

        #region AccessibleParent

        internal override AccessibleObject AccessibleParent
        {
            get
            {
                UltraToolbarsDockArea dockArea = this.DockArea;

                if ( null != dockArea )
                    return dockArea.AccessibilityObject;

                return null;
            }
        }

        #endregion //AccessibleParent

        #region AccessibilityNotifyClientsInternal

        internal override void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
        {
            UltraToolbarsDockArea dockArea = this.DockArea;

            if ( null != dockArea)
                dockArea.AccessibilityNotifyClientsInternal(accEvent, childID);
        }

        #endregion //AccessibilityNotifyClientsInternal

        #region CanBeDragged

        internal override bool CanBeDragged
        {
            get
            {
                return false;
            }
        }
        #endregion //CanBeDragged

        #region Clone

		internal override UltraToolbarBase Clone()
        {
			MiniToolbar newInstance = new MiniToolbar(this.toolbarsManager);
			newInstance.InitializeFrom(this);
			return newInstance;
		}

		#endregion //Clone

        #region ExtraTools

        internal override ToolBase[] ExtraTools
        {
            get
            {
                // Return the new tool palceholder tool instance if new tool placeholder is visible.
                //
                ToolBase newToolPlaceholderTool = this.Tools.NewToolPlaceHolder;
                if ( null != newToolPlaceholderTool )
                    return new ToolBase[] { newToolPlaceholderTool };

                return base.ExtraTools;
            }
        }
        #endregion //ExtraTools

        #region Initialize

        internal override void Initialize( object owner )
        {
            UltraToolbarsManager ultraToolbarsManager = owner as UltraToolbarsManager;
          
            if (ultraToolbarsManager != null)
                this.toolbarsManager = ultraToolbarsManager;
 
            base.Initialize(owner);

            if (this.settings != null)
                this.settings.Initialize(this);
        }

        #endregion Initialize

        #region IsFloating

        internal override bool IsFloating
        {
            get
            {
                return true;
            }
        }

        #endregion //IsFloating

        #region Key

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Browsable(false)]
        public override string Key
        {
            get
            {
                return base.Key;
            }
            set
            {
                base.Key = value;
            }
        }

        /// <summary>
        /// Determines whether or not the <see cref="Key"/> property is persisted
        /// </summary>
        /// <returns>False</returns>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override bool ShouldSerializeKey()
        {
            return false;
        }

        #endregion //Key

        #region Navigate

        internal override AccessibleObject Navigate(AccessibleNavigation navdir)
        {
            return this.DockArea != null ? this.DockArea.NavigateToolbar(this, navdir) : null;
        }
		
		#endregion //Navigate

        #region OnSubObjectPropChanged


        /// <summary>
        /// Called when when a the toolbars collection fires a PropChange notification.
        /// </summary>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            // Check to see which sub-object we received a notification from
            if (propChangeInfo.Source == this.Tools)
            {
                this.NotifyPropChange(PropertyIds.Tools, propChangeInfo);
            }
			else if ( propChangeInfo.Source == this.settings )
				this.NotifyPropChange( PropertyIds.Settings, propChangeInfo );
        }
        #endregion //OnSubObjectPropChanged

        #region PaddingTopResolved
        internal override int PaddingTopResolved
        {
            get
            {
                return this.SettingsResolved.PaddingTopResolved;
            }
        }
        #endregion //PaddingTopResolved

        #region PaddingBottomResolved
        internal override int PaddingBottomResolved
        {
            get
            {
                return this.SettingsResolved.PaddingBottomResolved;
            }
        }
        #endregion //PaddingBottomResolved

        #region PaddingLeftResolved
        internal override int PaddingLeftResolved
        {
            get
            {
                return this.SettingsResolved.PaddingLeftResolved;
            }
        }
        #endregion // PaddingLeftResolved

        #region PaddingRightResolved

        internal override int PaddingRightResolved
        {
            get
            {
                return this.SettingsResolved.PaddingRightResolved;
            }
        }
        #endregion //PaddingRightResolved

		#region Reset
		/// <summary>
		/// Returns to initial values of all of the properties, causing persistence to serialize all of the values
		/// </summary>
        public override void Reset()
        {
			
        	base.Reset();

			this.AutoShow = DEFAULT_AutoShow;
            this.ResetSettings( );
			this.ToolRowCount = DEFAULT_ToolRowCount;
		}
		#endregion //Reset

		#region ResolveDefaultAppearance

        internal override void ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            UltraToolbarsManager manager = this.ToolbarsManager;

			if ( (requestedProps & AppearancePropFlags.BackColor) != 0 &&
				 !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
                if (manager != null && manager.MSColors != null)
                {
                    if (manager.StyleResolved == ToolbarStyle.Office2007)
                    {
                        appearance.BackColor = Office2007ColorTable.Colors.MiniToolbarBackColor;
                    }
                    else
                    {
                        appearance.BackColor = manager.MSColors.MenuDroppedBackColor;
                    }
                }
                else if (manager != null && manager.StyleResolved == ToolbarStyle.OfficeXP)
                    appearance.BackColor = Shared.XPItemColor.MenuDroppedBackColor;
				else
					appearance.BackColor = SystemColors.Control;

				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BackGradientAlignment ) != 0 &&
				 !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientAlignment ) )
			{
				appearance.BackGradientAlignment = GradientAlignment.Element;
				requestedProps &= ~AppearancePropFlags.BackGradientAlignment;
			}

            if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
                 !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
            {
                appearance.BackGradientStyle = GradientStyle.None;
                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
            }

			if ( (requestedProps & AppearancePropFlags.BorderColor) != 0 &&
				 !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
                if (manager != null && manager.MSColors != null)
                {
                    if (manager.StyleResolved == ToolbarStyle.Office2007)
                    {
                        appearance.BorderColor = Office2007ColorTable.Colors.MiniToolbarBorderColor;
                    }
                    else
                    {
                        appearance.BorderColor = manager.MSColors.PopupMenuBorder;
                    }
                }
                else if (manager != null && manager.StyleResolved == ToolbarStyle.OfficeXP)
                    appearance.BorderColor = Shared.XPItemColor.MenuDroppedBorder;
				else if ( null != manager )
					appearance.BorderColor = manager.DefaultForeColor;
				else
					appearance.BorderColor = SystemColors.ControlText;
					
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( (requestedProps & AppearancePropFlags.ImageBackgroundOrigin) != 0 &&
				 !appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackgroundOrigin) )
			{
				appearance.ImageBackgroundOrigin = ImageBackgroundOrigin.Relative;
				requestedProps &= ~AppearancePropFlags.ImageBackgroundOrigin;
			}

			// base resolution after ours
			//
			base.ResolveDefaultAppearance( ref appearance, ref requestedProps );
		}
		#endregion //ResolveDefaultAppearance

		#region SettingsInternal
		internal override ToolbarSettingsBase SettingsInternal
		{
			get
			{
				return this.Settings;
			}
		}
		#endregion //SettingsInternal

		#region ShouldSerialize

        /// <summary>
        /// Indicates whether any of the properties have been set to non-default values and therefore need to be persisted
        /// </summary>
        public override bool ShouldSerialize()
        {
			return base.ShouldSerialize() ||
					this.AutoShow != DEFAULT_AutoShow ||
					this.ShouldSerializeSettings() ||
					this.ToolRowCount != DEFAULT_ToolRowCount;
        }
		#endregion //ShouldSerialize
	  
        #region ShowToolTips

        internal override bool ShowToolTipsResolved
        {
            get
            {
                return this.SettingsResolved.ShowToolTipsResolved;
            }
        }
        #endregion //ShowToolTips

        #region ToolbarsManager

        /// <summary>
        /// Provides access to the UltraToolbarsManager associated with this MiniToolbar. Returns null if there is no manager.
        /// </summary>
        public override UltraToolbarsManager ToolbarsManager
        {
            get
            {
                if (this.toolbarsManager == null || this.toolbarsManager.Initializing == true)
                    return null;
                else
                    return this.toolbarsManager;
            }
        }
        #endregion //ToolbarsManager

        #region ToolbarType

        internal override ToolbarType ToolbarType
        {
            get
            {
                return ToolbarType.MiniToolbar;
            }
        }

        #endregion ToolbarType

		#region ToolDisplayStyle
		internal override ToolDisplayStyle ToolDisplayStyleResolved
		{
			get
			{
				return this.SettingsResolved.ToolDisplayStyleResolved;
			}
		}
		#endregion //ToolDisplayStyle

		#region ToolSpacingResolved
		internal override int ToolSpacingResolved
		{
			get
			{
				return this.SettingsResolved.ToolSpacingResolved;
			}
		}
		#endregion //ToolSpacingResolved

		#region UIElementType
        internal override System.Type UIElementType
        {
            get
            {
                return typeof(ToolbarUIElement);
            }
        }
        #endregion //UIElementType

		#region UIRole

        /// <summary>
        /// Specifies the role which this element plays in the UI.
        /// </summary>
         [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
        public override UIRole UIRole
        {
            get
            {
				UltraToolbarsManager manager = this.ToolbarsManager;

				if ( manager == null )
					return null;

				return StyleUtils.GetRole(manager, StyleUtils.Role.MiniToolbar);
            }
        }
		#endregion // UIRole

		#region UseLargeImagesResolved
		internal override bool UseLargeImagesResolved
		{
			get
			{
				return this.SettingsResolved.UseLargeImagesResolved ;
			}
		}
		#endregion //UseLargeImagesResolved

		#region WrapTools
		internal override bool WrapTools
		{
			get
			{
				return true;
			}
		}
		#endregion //WrapTools

        #endregion // Base Class Overrides

        #region Show

        /// <summary>
        /// Displays the MiniToolbar at the location of the mouse cursor.
        /// </summary>
        public void Show()
        {
            // If this mini toolbar's manager has an MdiParentManager, then show the MdiParentManager's MiniToolbar
            // otherwise you will have two mini toolbars, one from this manager, and one from the parent manager.
            Infragistics.Win.UltraWinToolbars.UltraToolbarsManager manager = this.ToolbarsManager;
            if (null != manager)
            {
                Infragistics.Win.UltraWinToolbars.UltraToolbarsManager mdiParentManager = manager.MdiParentManagerInternal;
                if (null != mdiParentManager)
                {
                    mdiParentManager.MiniToolbar.Show();
                    return;
                }
            }

            // If the MiniToolbar is already showing then return, this will prevent the mini toolbar
            // from being shown multiple times.
			if (this.isShowing)
				return;

            ShowMiniToolbarWindow( this.CreateMiniToolbarWindow( System.Windows.Forms.Cursor.Position, true ), false );
        }

        /// <summary>
        /// Displays the MiniToolbar at the specified location.
        /// </summary>
        public void Show(System.Drawing.Point screenLocation)
        {
            // If this mini toolbar's manager has an MdiParentManager, then show the MdiParentManager's MiniToolbar
            // otherwise you will have two mini toolbars, one from this manager, and one from the parent manager.
            Infragistics.Win.UltraWinToolbars.UltraToolbarsManager manager = this.ToolbarsManager;
            if (null != manager)
            {
                Infragistics.Win.UltraWinToolbars.UltraToolbarsManager mdiParentManager = manager.MdiParentManagerInternal;
                if (null != mdiParentManager)
                {
                    mdiParentManager.MiniToolbar.Show(screenLocation);
                    return;
                }
            }
			
            if (this.isShowing)
				return;

            ShowMiniToolbarWindow( this.CreateMiniToolbarWindow(screenLocation, false), true );
		}

        #endregion Show
		
		#region Internal Members

		#region AutoShow
		/// <summary>
		/// Indicates when the MiniToolbar should be automatically displayed. 
		/// </summary>
		[DefaultValue(DEFAULT_AutoShow)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_MiniToolbar_P_AutoShow")]
		public MiniToolbarAutoShow AutoShow
		{
			get
			{
				return this.autoShow;
			}

			set
			{
				if( value != this.autoShow )
				{
					this.autoShow = value;
					this.NotifyPropChange( PropertyIds.AutoShow );
				}
			}
		}

		#endregion //AutoShow
	
        #region Settings

        [LocalizedDescription("LD_MiniToolbar_P_Settings")]
        [LocalizedCategory("LC_Data")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public MiniToolbarSettings Settings
		{
			get
			{
				if (this.settings == null)
				{
					this.settings = new MiniToolbarSettings(this);
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		protected bool ShouldSerializeSettings( )
		{
			return null != this.settings && this.settings.ShouldSerialize( );
		}

        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void ResetSettings( )
		{
			if ( null != this.settings )
				this.settings.Reset( );
		}
		
		#endregion //Settings
  
        #region SettingsResolved

		/// <summary>
		/// Returns an instance of <see cref="MiniToolbarSettingsResolved"/> containing the resolved settings
		/// of the current instance and settings reference by its 'SharedSettings' property
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public MiniToolbarSettingsResolved SettingsResolved
		{
			get
			{
				if (this.settingsResolved == null)
					this.settingsResolved = new MiniToolbarSettingsResolved(this);

				return this.settingsResolved;
			}
		}
        #endregion //SettingsResolved

		#region ToolRowCount
		/// <summary>
		/// Gets/sets the number of tool rows for this menu.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_MiniToolbar_P_ToolRowCount")]
		[DefaultValue(DEFAULT_ToolRowCount)]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "Per RCC New Compat Rule")]
		public int ToolRowCount
		{
			get
			{
				return this.toolRowCount;
			}

			set
			{
				if ( value != this.toolRowCount )
				{
					if ( value < 1 )
						throw new System.ArgumentOutOfRangeException("value", value, Shared.SR.GetString("InvalidToolRowCount"));

					this.toolRowCount = value;

					this.NotifyPropChange( PropertyIds.ToolRowCount );
				}
			}
		}
		#endregion //ToolRowCount
	
		#region Tools

		/// <summary>
		/// Returns a collection of the tools in this MiniToolbar
		/// </summary>
		[Editor(typeof(MiniToolbarToolsUITypeEditor), typeof(UITypeEditor))]
		public new ToolsCollection Tools
		{
			get
			{
				return base.Tools;
			}
		}   
		#endregion // Tools

		#region BorderStyle

		internal UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;  
				
				if (manager.StyleResolved == ToolbarStyle.Office2007)
				{
					return UIElementBorderStyle.Rounded4;
				}

				if( manager.IsNonOffice2000Style )
					return UIElementBorderStyle.Solid;

				return UIElementBorderStyle.Raised;				
			}
		}

		#endregion // BorderStyle

		#region DockArea

		internal UltraToolbarsDockArea DockArea
		{
			get
			{
				return this.window != null ? this.window.DockArea : null;
            }
        }

        #endregion DockArea

        #region CreateMiniToolbarWindow

        internal MiniToolbarWindow CreateMiniToolbarWindow( System.Drawing.Point screenLocation, bool offset )
        {
            return CreateMiniToolbarWindow(screenLocation, offset, true);
        }

        internal MiniToolbarWindow CreateMiniToolbarWindow(System.Drawing.Point screenLocation, bool offset, bool isTopLevel)
        {
            return CreateMiniToolbarWindow(screenLocation, offset, isTopLevel, null, null);
        }

        internal MiniToolbarWindow CreateMiniToolbarWindow(System.Drawing.Point screenLocation, bool offset, bool isTopLevel, PopupToolBase popupTool, Control sourceControl)
        {
            UltraToolbarsManager manager = this.ToolbarsManager;
            if (null != manager)
            {
                BeforeMiniToolbarShownEventArgs args = new BeforeMiniToolbarShownEventArgs(popupTool, sourceControl);
                manager.FireEvent(ToolbarEventIds.BeforeMiniToolbarShown, args);

                if (args.Cancel == true)
                    return null;
            }

            Size contentAreaSize = this.GetSizeNeededForItemArea();
            if (contentAreaSize == Size.Empty)
                return null;

            if (manager != null)
            {
                UIElementBorderWidths borderWidths = manager.CalculateBorderWidths(this.BorderStyle);
                contentAreaSize.Width += borderWidths.Left + borderWidths.Right;
                contentAreaSize.Height += borderWidths.Top + borderWidths.Bottom;
            }

            contentAreaSize.Width += this.PaddingLeftResolved + this.PaddingRightResolved;
            contentAreaSize.Height += this.PaddingTopResolved + this.PaddingBottomResolved;

            if (offset)
            {
                Point offsetPt = this.CursorOffset;
                screenLocation.Offset(offsetPt.X, offsetPt.Y);
                // Regardless of whether is a popup or context menu, we want the bottom of the mini
                // toolbar to be near the click location. So we only move it up by the mini toolbar's
                // height.
                // 
                screenLocation.Offset(0, -contentAreaSize.Height);
            }

            MiniToolbarWindow window;
            if (isTopLevel)
            {
                // Use the factory method so they are consistent on whether the mini toolbar should be topmost or not.
                // 
                window = MiniToolbarWindow.Create(this);
            }
            else
                window = new MiniToolbarWindow(this, isTopLevel);

            window.Location = screenLocation;
            window.Size = contentAreaSize;

            return window;
        }

        #endregion // CreateMiniToolbarWindow

        #region ShowDesigner

        internal void ShowDesigner()
        {
            // Try to find the design time tool bar manager...
            //
            UltraToolbarsManager manager = this.ToolbarsManager;
            if (null != manager)
            {
                bool designerChangeNotificationsEnabled = ((Shared.IUltraComponent)manager).DesignerChangeNotificationsEnabled;

                // It is important to disable notifications so that changes made via the 
                // editor don't get serialized
                //
                ((Shared.IUltraComponent)manager).DesignerChangeNotificationsEnabled = false;

                IUltraToolbarsManagerDesigner designer = null;
                MiniToolbarCustomizer customizer = null;

				// Don't enter the customize mode if already in the customize mode.
				//
				bool alreadyCustomizing = manager.Customizing;

                try
                {
                    // Get the designer service
                    //
                    designer = manager.DesignerHost.GetDesigner(manager) as IUltraToolbarsManagerDesigner;

					if ( ! alreadyCustomizing )
					{
						// Enter the customize mode so the new tool place holders show up
						//
						customizer = new MiniToolbarCustomizer( designer );
						customizer.EnterCustomizeMode();
					}

                    MiniToolbarDesigner editor = new MiniToolbarDesigner(this);
					manager.MiniToolbarDesigner = editor;

                    designer.ShowDialogInternal(editor, null);
                }
                catch (Exception ex)
                {
                    Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(ex.Message, Shared.SR.GetString("ErrorMessageCaption") );
                }
                finally
                {
					manager.MiniToolbarDesigner = null;

                    // Reset the flag to what it was before
                    //
                    ((Shared.IUltraComponent)manager).DesignerChangeNotificationsEnabled = designerChangeNotificationsEnabled;

					if (!alreadyCustomizing && null != customizer)
						customizer.ExitCustomizeMode();
                }
            }
            
        }

        #endregion //ShowDesigner

        #region ShowMiniToolbarWindow

        // This logic is kept in its own method instead of being a part of the Show method 
        // so it can be called by the gesture processing.
        internal void ShowMiniToolbarWindow( MiniToolbarWindow window, bool setZeroDistanceToBeCurrentDistance )
        {
            if (this.window != null)
            {
                if (this.window != null)
                    this.window.Close();
            }

            if (window == null)
                return;

            UltraToolbarsManager manager = this.ToolbarsManager;
            IntPtr hWndParent = System.IntPtr.Zero;

            if ( null != manager )
            {
                Control container = manager.DockWithinContainer;

                if ( null != container )
                {
                    Form form = UltraToolbarsManager.FindFormHelper( container );

                    if ( null != form )
                        hWndParent = form.Handle;
                    else
                        hWndParent = container.Handle;
                }
            }
            
            // Remember the mini toolbar window.
            this.window = window;
            this.window.Closed += this.OnWindowClosed;

            // make sure the toolbar is offscreen
            //
            DropDownRepositionInfo repositionInfo = new DropDownRepositionInfo();
            repositionInfo.LeaveRoomForShadows = true;

            window.Bounds = DropDownManager.CalculateDropRect(Rectangle.Empty, window.Bounds, null, false, DropDownPosition.LeftOfExclusionRect, repositionInfo);

            if (setZeroDistanceToBeCurrentDistance)
                this.window.ZeroDistance = ToolbarsManagerUtilities.CalculateDistanceFromRect(this.window.Bounds, Cursor.Position);

            try
            {
                NativeWindowMethods.SetWindowPosApi(this.window.Handle, hWndParent, 0, 0, 0, 0, NativeWindowMethods.SWP_NOSIZE | NativeWindowMethods.SWP_NOMOVE | NativeWindowMethods.SWP_NOACTIVATE | NativeWindowMethods.SWP_NOOWNERZORDER | NativeWindowMethods.SWP_NOSENDCHANGING);

                NativeWindowMethods.ShowWindowApi(this.window.Handle, NativeWindowMethods.SW_SHOWNA);
                this.window.Visible = true;
            }
            catch (System.Security.SecurityException)
            {
                this.window.Show();
            }

            this.isShowing = true;

            if (null != manager)
            {
                AfterMiniToolbarShownEventArgs args = new AfterMiniToolbarShownEventArgs();
                manager.FireEvent(ToolbarEventIds.AfterMiniToolbarShown, args);
            }
        }

        #endregion ShowMiniToolbarWindow

        #region GetSizeNeededForItemArea

        private Size GetSizeNeededForItemArea()
        {
            ToolBase[] tools = this.GetTools();
            int toolsLen = tools.Length;

            // If no tools, then there is not enough info to calculate size
            //
            if (tools.Length == 0)
                return Size.Empty;

            int toolSpacing = this.ToolSpacingResolved;
            int visibleToolCount = 0;

            List<MiniToolbarLayoutItem> layoutItems = new List<MiniToolbarLayoutItem>();
            int totalWidth = 0;
            int maxToolHeight = 0;
            int maxToolWidth = 0;
            int i;

            // estimate the width based on the number of tools and the number of rows
            // worst case is that they all appear in a single row
            // the greater the number of rows, the more space we can devote to each
            // habe to check the width required since we can wrap tools so its possible
            // to end up with a width of less than 16 (toolbar default).
            //
            for (i = 0; i < toolsLen; ++i)
            {
                ToolBase tool = tools[i];
                if (tool.VisibleResolved)
                {
                    // add in the spacing between tools
                    //
                    if (layoutItems.Count > 0)
                        totalWidth += toolSpacing;

                    if (tool.IsFirstInGroupResolved && layoutItems.Count > 0)
                    {
                        MiniToolbarSeparatorLayoutItem separatorItem = new MiniToolbarSeparatorLayoutItem();
                        separatorItem.Size.Width = 6;
                        layoutItems.Add(separatorItem);
                        totalWidth += separatorItem.Size.Width;
                    }

                    // get the size required for the tool
                    //
                    MiniToolbarLayoutItem layoutItem = new MiniToolbarLayoutItem();
                    layoutItem.Size = tool.CalculateLogicalSizeOfToolInstance();
                    layoutItems.Add(layoutItem);
                    totalWidth += layoutItem.Size.Width;

                    // max all the height needed
                    //
                    maxToolHeight = Math.Max(maxToolHeight, layoutItem.Size.Height);
                    maxToolWidth = Math.Max(maxToolWidth, layoutItem.Size.Width);
                    ++visibleToolCount;
                }
            }

            // if no visible tools exist, then return empty
            //
            if (visibleToolCount == 0)
                return Size.Empty;
            else if (this.ToolRowCount == 1)
                return new Size(totalWidth, maxToolHeight);

            int rowCount = Math.Min(visibleToolCount, this.ToolRowCount);
            int minWidthPerRow = Math.Max(maxToolWidth, totalWidth / rowCount);
            int minNeededWidth = Int32.MaxValue;
            int minNeededHeight = 0;

            int toolIndex = 0;
            int totalWidthNeeded = 0;
            int totalHeightNeeded = 0;

            for (int row = 0; row < rowCount; row++)
            {
                int currentRowWidth = 0;
                int numItemsInRow = 0;
                int maxItemHeight = 0;

                while (toolIndex < layoutItems.Count)
                {
                    MiniToolbarLayoutItem layoutItem = layoutItems[toolIndex];

                    bool isSeparatorItem = layoutItem is MiniToolbarSeparatorLayoutItem;

                    if (isSeparatorItem == true && numItemsInRow == 0)
                    {
                        toolIndex++;
                        continue;
                    }

                    //first icon always added without checking width
                    bool lastRow = (row == rowCount - 1);
                    if (!lastRow && numItemsInRow > 0 && currentRowWidth + layoutItem.Size.Width > minWidthPerRow)
                        break;	//move to next row

                    // if icon is wider than available width, must still add it
                    //
                    if (isSeparatorItem == false)
                    {
                        ++numItemsInRow;
                        maxItemHeight = Math.Max(maxItemHeight, layoutItem.Size.Height);

                        currentRowWidth += toolSpacing;
                    }

                    currentRowWidth += layoutItem.Size.Width;
                    toolIndex++;
                }

                if (numItemsInRow > 0)
                    currentRowWidth -= toolSpacing;

                MiniToolbarLayoutItem lastItemInRow = layoutItems[toolIndex - 1];
                if (lastItemInRow is MiniToolbarSeparatorLayoutItem)
                    currentRowWidth -= lastItemInRow.Size.Width;

                // We should make sure that the width of the row does not exceed the width
                // available per row. Otherwise widen the rows and start the layout over.
                //
                if (currentRowWidth > minWidthPerRow)
                {
                    minWidthPerRow += 1;
                    totalHeightNeeded = 0;
                    toolIndex = 0;
                    totalWidthNeeded = 0;
                    row = -1;
                    continue;
                }

                totalWidthNeeded = Math.Max(totalWidthNeeded, currentRowWidth);
                totalHeightNeeded += maxItemHeight;
            }

            if (totalWidthNeeded < minNeededWidth || (totalWidthNeeded == minNeededWidth && totalHeightNeeded < minNeededHeight))
            {
                minNeededWidth = totalWidthNeeded;
                minNeededHeight = totalHeightNeeded;
            }

            return new Size(minNeededWidth, minNeededHeight);
        }

        #endregion //GetSizeNeededForItemArea

		#region GetTools

        private ToolBase[] GetTools()
        {
            int toolCount = this.Tools.Count;
            toolCount += this.ExtraTools.Length;
            ToolBase[] retTools = new ToolBase[toolCount];

            this.Tools.CopyTo(retTools, 0);

            Array.Copy(this.ExtraTools, 0, retTools, this.Tools.Count, this.ExtraTools.Length);
            
            return retTools;
        }

		#endregion //GetTools

        #endregion // Internal Members

        #region Private Members

        #region MiniToolbarToolsUITypeEditor

        private class MiniToolbarToolsUITypeEditor : UITypeEditor
        {
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                MiniToolbar miniToolbar = context.Instance as MiniToolbar;

                if (miniToolbar == null)
                    return base.EditValue(context, provider, value);

                // Bring up the designer
                //
                miniToolbar.ShowDesigner();

                return value;
            }

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                MiniToolbar miniToolbar = context.Instance as MiniToolbar;

                if (miniToolbar == null)
                    return base.GetEditStyle(context);

                return UITypeEditorEditStyle.Modal;
            }
        }

        #endregion //MiniToolbarToolsUITypeEditor
        #region CursorOffset

        private Point CursorOffset
        {
            get
            {
                int x = ToolbarsManagerUtilities.InterpolateValue(
                    0, MiniToolbar.DEFAULT_DPI,
                    this.SystemDpi,
                    0, CURSOR_OFFSET_X, false);

                // Offset the menu below the item so that there is no wierd highlight area between the
                // menu item and the menu itself as the mouse moves from the menu item to the menu.
                //
                int y = ToolbarsManagerUtilities.InterpolateValue(
                    0, MiniToolbar.DEFAULT_DPI,
                    this.SystemDpi,
                    0, CURSOR_OFFSET_Y, false);

                return new Point(x, y);
            }
        }

        #endregion //CursorOffset

        #region OffsetFromContextMenu

        internal int OffsetFromContextMenu
        {
            get
            {
                return ToolbarsManagerUtilities.InterpolateValue(
                    0, MiniToolbar.DEFAULT_DPI,
                    this.SystemDpi,
                    0, CONTEXT_MENU_OFFSET, false);
            }
        }

        #endregion //OffsetFromContextMenu
		
        #region SystemDpi

        internal int SystemDpi
        {
            get
            {
                if (cachedDpi == -1)
                {
                    cachedDpi = MiniToolbar.DEFAULT_DPI;

                    UltraToolbarsManager manager = this.ToolbarsManager;
                    if (null != manager && null != manager.DockWithinContainer)
                    {
                        try
                        {
                            System.Security.Permissions.UIPermission uiPermission =
                                new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.SafeSubWindows);

                            if (Infragistics.Win.Utilities.CanAssert)
                                uiPermission.Assert();

                            using (Graphics graphics = manager.DockWithinContainer.CreateGraphics())
                            {
                                // use the round so it's consistent with the c++ code
                                cachedDpi = (int)Math.Round(graphics.DpiY);
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                return cachedDpi;
            }
        }
        #endregion //SystemDpi

		#region Window
		internal MiniToolbarWindow Window
		{
			get
			{
				return this.window;
			}
		}
		#endregion //Window

        #region OnWindowClosed
		private void OnWindowClosed(object sender, EventArgs e)
		{
            this.CloseOpenSubmenuTools(null);


            this.window.Closed -= this.OnWindowClosed;
			this.window.Dispose();
			this.window = null;
            this.isShowing = false;
		}
        #endregion //OnWindowClosed

        #region MiniToolbarLayoutItem

        private class MiniToolbarLayoutItem
        {
            public Size Size;

            public MiniToolbarLayoutItem()
            {
            }
        }

        #endregion //MiniToolbarLayoutItem
        #region MiniToolbarSeparatorLayoutItem

        private class MiniToolbarSeparatorLayoutItem : MiniToolbarLayoutItem
        {
            public MiniToolbarSeparatorLayoutItem()
                : base()
            {
            }
        } 

        #endregion //MiniToolbarSeparatorLayoutItem
        #endregion // Private Members

        #region MiniToolbarAccessibleObject

        /// <summary>
        /// MiniToolbar AccessibleObject class.
        /// </summary>
        public class MiniToolbarAccessibleObject : UltraToolbarBase.ToolbarAccessibleObject
        {
            private MiniToolbar miniToolbar;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="miniToolbar"></param>
            public MiniToolbarAccessibleObject(MiniToolbar miniToolbar) : base(miniToolbar)
            {
                this.miniToolbar = miniToolbar;
            }

            /// <summary>
            /// Name
            /// </summary>
            public override string Name
            {
                get
                {
                    string name = null != this.miniToolbar.AccessibleName ? this.miniToolbar.AccessibleName : string.Empty;

                    if (name != null && name.Length > 0)
                        return name;

                    return Infragistics.Shared.SR.GetString("AccessibleName_MiniToolbar");
                }

                set
                {
                    this.miniToolbar.AccessibleName = value;
                }
            }

            /// <summary>
            /// Provides access to the underlying toolbar.
            /// </summary>
            public MiniToolbar MiniToolbar
            {
                get
                {
                    return this.miniToolbar;
                }
            }
        }
        #endregion //MiniToolbarAccessibleObject
    }
}
