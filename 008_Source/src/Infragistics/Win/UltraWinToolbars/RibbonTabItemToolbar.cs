using System;
using System.Text;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	#region RibbonTabItemToolbar Class

	/// <summary>
	/// Toolbar is to be placed on the tabbar of the ribbon.
	/// </summary>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.RibbonTabItemToolbar.Settings"/>
	[Serializable,
	System.ComponentModel.TypeConverter( typeof( ExpandableObjectConverter ) )]
    public class RibbonTabItemToolbar : UltraToolbarBase, IDeserializationCallback
	{
		#region Private Vars

		// System command ids used for the MDI child buttons.
		private const int SC_MINIMIZE = 0xF020;
		private const int SC_CLOSE = 0xF060;
		private const int SC_RESTORE = 0xF120;

		private Ribbon ribbon;

		private RibbonTabItemToolbarSettings settings; 
		private RibbonTabItemToolbarSettingsResolved settingsResolved;

		private SystemActionTool closeWindowTool = null; 
		private SystemActionTool restoreWindowTool = null; 
		private SystemActionTool minimizeWindowTool = null;

		private Size cachedSize;
		private bool layingOutToolbar = false; // To avoid recursing from within Size property.
		private int toolLayoutVersion = -1;
		#endregion Private Vars

		#region Constructor/Destructor

		/// <summary>
		/// Called by the runtime to create a new instance of the RibbonTabItemToolbar object.
		/// 
		/// </summary>
		internal RibbonTabItemToolbar( Ribbon ribbon )
		{
			this.ribbon = ribbon;
		}


		/// <summary>
		/// RibbonTabItemToolbar constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected RibbonTabItemToolbar( SerializationInfo info, StreamingContext context ) :
			base (info, context)
		{
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();

			while (infoEnum.MoveNext())
			{
				SerializationEntry entry = infoEnum.Current;

				switch (entry.Name)
				{
					case "Settings":
						this.settings = (RibbonTabItemToolbarSettings)Utils.DeserializeProperty( entry, typeof( RibbonTabItemToolbarSettings ), this.settings );
						break;
				}
			}
		}
		#endregion Constructor/Destructor

		#region Base Class Overrides

		/// <summary>
		/// AccessibilityNotifyClients method override.
		/// </summary>
		internal override void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
		{
            UltraToolbarsDockArea area = this.Ribbon.RibbonContainer;

            if ((area != null))
                area.AccessibilityNotifyClientsInternal(accEvent, childID);
		}

		/// <summary>
		/// AccessibilityObject.Parent override.
		/// </summary>
		internal override AccessibleObject AccessibleParent
		{
			get
			{
                return ribbon.AccessibilityObject;
			}
		}
		
		#region AllowCustomizeResolved
		internal override bool AllowCustomizeResolved
		{
			get
			{
				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
				if ( toolbarsManager == null )
					return false;

				// The RibbonTabItemToolbar is not made customizable by the value of AllowCustomizeResolved,
				// since users of applications should only be able to modify toolbars that they explicitly
				// have access to. Instead we feed off the CanCustomizerAffectRibbon property of the
				// ToolbarsManager.
				return toolbarsManager.CanCustomizerAffectRibbon;
			}
		}

		#endregion //AllowCustomizeResolved

		#region AreTransitionsEnabled
		internal override bool AreTransitionsEnabled	
		{
			get
			{
				return null != this.ToolbarsManager && ( 0 != ( (int)this.ToolbarsManager.TransitionAreasResolved & (int)TransitionAreas.Toolbars ));
			}
		}

		#endregion //AreTransitionsEnabled

		#region CanBeDragged

		internal override bool CanBeDragged
		{
			get
			{
				// MD 4/28/08 - Toolbars Refactor
				// We should still not be able to drag this toolbar right now either.
				return false;
			}
		}
		
		#endregion CanBeDragged
	
		#region Clone

		internal override UltraToolbarBase Clone()
		{
			throw new NotSupportedException( SR.GetString("RibbonTabItemToolbarCantBeCloned") );
		}
		#endregion Clone

		#region CloseWindowTool

		internal override SystemActionTool CloseWindowTool
		{
			get
			{
				if ( null == this.ToolbarsManager )
					return null;

				if ( null == this.ToolbarsManager.SystemMenu )
					return null;

				if ( null == closeWindowTool )
					closeWindowTool = new SystemActionTool( "", this, SC_CLOSE, false, null );
				
				return this.closeWindowTool;
			}
		}

		#endregion //CloseWindowTool

		#region ExtraTools
		/// <summary>
		/// Returns a collection of tools that are stored at the toolbar owner level.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note: </b>For toolbars whose conditionally show tools do not have a reference to an actual tool, these tools are stored at the toolbar owner collection.</p>
		/// </remarks>
		internal override ToolBase[] ExtraTools
		{
			get
			{
				int count = 0;

				ToolBase newToolPlaceHolder = Tools.NewToolPlaceHolder;

				if (newToolPlaceHolder != null)
					count++;

				ToolBase[] toolArray = new ToolBase[count];
				int i = 0;

				if (newToolPlaceHolder != null)
					toolArray[i++] = newToolPlaceHolder;

				return toolArray;
			}
		}
		#endregion ExtraTools

		#region Height
		/// <summary>
		/// Returns or sets the height of the toolbar (only applies to vertical toolbars). Default is an empty Size.
		/// </summary>
		/// <remarks>
		/// <p class="body">The size-related properties associated with the toolbar do not reflect the actual size of the 
		/// toolbar. For vertical toolbars the <b>Width</b> may be less than or greater than the setting of the <see cref="Width"/> 
		/// property depending on where the toolbar is positioned. For example, if a vertical toolbar is docked it is made as wide 
		/// as the dock area. 
		/// In all cases the <b>Size</b> property of the toolbar will reflect the actual 
		/// size of the toolbar.</p>
		/// </remarks>
		[
		Browsable(false),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public override int Height
		{
			get
			{
				if (this.layingOutToolbar)
					return base.Height;

				LayoutToolbar();

				// Return the height as computed by the method which determines
				// the size of each tool according to the AutoFit settings.
				// 
				return this.cachedSize.Height;
			}
		}
		#endregion Height

		#region Key

		/// <summary>
		/// Returns or sets a value identifying the object.
		/// </summary>
		[
		Browsable(false), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		]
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
		#endregion Key

		#region GetObjectData

		/// <summary>
		/// Initializes destination with a serialized representation of the object.
		/// </summary>
		/// <param name="info">A System.Runtime.Serialization.SerializationInfo object containing the data necessary to deserialize the object.</param>
		/// <param name="context">A System.Runtime.Serialization.StreamingContext containing the source of the serialized stream associated with the object.</param>
		[SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeSettings())
				Utils.SerializeProperty( info, "Settings", this.settings );

			base.GetObjectData( info, context );
		}

		#endregion //GetObjectData

		#region Initialize

		/// <summary>
		/// Initializes the collections and reference to the control or manager. This method is meant for internal use only.
		/// </summary>
		internal override void Initialize(object owner)
		{
			Ribbon ownerToolbactions = owner as Ribbon;

            this.ribbon = ownerToolbactions;

			base.Initialize (owner);

            if (this.settings != null)
                this.settings.Initialize(this);
		}

		#endregion Initialize

		#region MinimizeWindowTool

		internal override SystemActionTool MinimizeWindowTool
		{
			get
			{
				if ( null == this.ToolbarsManager )
					return null;

				if ( null == this.ToolbarsManager.SystemMenu )
					return null;

				// check for conditions which would end in the tool being invisible
				// This would be the case if nothing is active, or if the active form
				// was not MDI, or if the active MDI child does not maximize or minimize
				// correctly
				if ( null == this.ToolbarsManager.ActiveMdiChildForm ||
					this.ToolbarsManager.ActiveMdiChildForm.WindowState != FormWindowState.Maximized ||
					( !this.ToolbarsManager.ActiveMdiChildForm.MinimizeBox && !this.ToolbarsManager.ActiveMdiChildForm.MaximizeBox ) )
				{
					// dont discard the tool, since we will be using the same instance to conveniently
					// determine when user wants to show or hide this tool. Discarding the tool is
					// counterproductive.
					return null;
				}

				if ( null == this.minimizeWindowTool )
					this.minimizeWindowTool = new SystemActionTool( "", this, SC_MINIMIZE, false, null );
				
				return this.minimizeWindowTool;
			}
		}

		#endregion //MinimizeWindowTool

		#region Navigate

		internal override AccessibleObject Navigate(AccessibleNavigation navdir)
		{
			switch (navdir) 
			{
				case AccessibleNavigation.FirstChild:
				case AccessibleNavigation.LastChild:               
					return null;       
				case AccessibleNavigation.Up:
				case AccessibleNavigation.Down:
				case AccessibleNavigation.Left:
				case AccessibleNavigation.Right:
				case AccessibleNavigation.Next:
				case AccessibleNavigation.Previous:                   
					return ribbon.Navigate(RibbonAccessibleChildItem.TabItemToolbar, navdir);

				default:
					break;
			}

			return null;
		}

		#endregion //Navigate

		#region OnCustomizeMode Methods

		internal override void OnCustomizeModeBegin()
		{
			// Invalidate layout.
			this.DirtyLayout();

			base.OnCustomizeModeBegin();
		}

		internal override void OnCustomizeModeEnd()
		{
			// Invalidate layout.
			this.DirtyLayout();

			base.OnCustomizeModeEnd();
		}

		#endregion OnCustomizeMode Methods

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when the subobject within this object has has a Property value changed.
		/// </summary>
		/// <param name="propChange">A data structure with information about the property change being reported.</param>
		override protected void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Invalidate layout.
			this.DirtyLayout();

			// if it came from the settings, then notify this property.
			if ( propChange.Source == this.settings )
			{
				// propchange notification must come in a specific way.
				this.NotifyPropChange( PropertyIds.Settings, propChange );
				return;
			}
			// otherwise, pass it off.
			base.OnSubObjectPropChanged(propChange);
		}

		#endregion // OnSubObjectPropChanged

		#region PaddingTopResolved
		internal override int PaddingTopResolved
		{
			get
			{
				return this.SettingsResolved.PaddingTopResolved;
			}
		}
		#endregion PaddingTopResolved

		#region PaddingBottomResolved
		internal override int PaddingBottomResolved
		{
			get
			{
				return this.SettingsResolved.PaddingBottomResolved;
			}
		}
	
		#endregion PaddingBottomResolved

		#region PaddingLeftResolved
		internal override int PaddingLeftResolved
		{
			get
			{
				return this.SettingsResolved.PaddingLeftResolved;
			}
		}
		#endregion PaddingLeftResolved

		#region PaddingRightResolved
		internal override int PaddingRightResolved
		{
			get
			{
				return this.SettingsResolved.PaddingRightResolved;
			}
		}
		#endregion PaddingRightResolved

		#region Reset

		/// <summary>
		/// Resets the appearance of the element to the default initial value
		/// </summary>
		public override void Reset()
		{
			if (this.settings != null )
				this.Settings.Reset();

			base.Reset ();
		}
		#endregion Reset

		#region ResolveDefaultAppearance

		/// <summary>
		/// Allows an object to override and resolve specific appearance properties.
		/// </summary>
		/// <param name="appearance">An AppearanceData structure with properties initialized with the default values.</param>
		/// <param name="requestedProps">An bitwise flag value which specifies which properties from the <paramref name="appearance"/> oject are initialized with default values.</param>
		/// <remarks>This method is called whenever an element is getting it's appearance data. Objects can override the values of the Appearance object to provide custom resolution of an object appearances.</remarks>        
		internal override void ResolveDefaultAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// SSP 8/7/03
			// Just like ribbon and system menu buttons, we don't want this toolbar to have a default backcolor
			// or orientation settings.
			// 
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = Color.Transparent;
				requestedProps ^= AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) )
			{
				appearance.BackColor2 = Color.Transparent;
				requestedProps ^= AppearancePropFlags.BackColor2;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) )
			{
				appearance.BackGradientStyle = GradientStyle.None;
				requestedProps ^= AppearancePropFlags.BackGradientStyle;
			}
		}
		#endregion //ResolveDefaultAppearance

		#region RestoreWindowTool

		internal override SystemActionTool RestoreWindowTool
		{
			get
			{
				if ( null == this.ToolbarsManager )
					return null;

				if ( null == this.ToolbarsManager.SystemMenu )
					return null;

				// check for conditions which would end in the tool being invisible
				// This would be the case if nothing is active, or if the active class
				// was not MDI, or if the active MDI child does not maximize or minimize
				// correctly
				if ( null == this.ToolbarsManager.ActiveMdiChildForm ||
					this.ToolbarsManager.ActiveMdiChildForm.WindowState != FormWindowState.Maximized ||
					( !this.ToolbarsManager.ActiveMdiChildForm.MinimizeBox && !this.ToolbarsManager.ActiveMdiChildForm.MaximizeBox ) )
				{
					// dont discard the tool, since we will be using the same instance to conveniently
					// determine when user wants to show or hide this tool. Discarding the tool is
					// counterproductive.
					return null;
				}

				if ( null == this.restoreWindowTool )
					this.restoreWindowTool = new SystemActionTool( "", this, SC_RESTORE, false, null );
				
				return this.restoreWindowTool;
			}
		}

		#endregion //RestoreWindowTool

		#region RestrictToolToToolbarWidth

		internal override bool RestrictToolToToolbarWidth
		{
			get
			{
				return true;
			}
		}
		#endregion RestrictToolToToolbarWidth
     
		#region Settings_Internal
		internal override ToolbarSettingsBase SettingsInternal
		{
			get
			{
				return this.Settings;
			}
		
		}
		#endregion Settings_Internal

		#region ShouldReparentContainedControlsOnMerge
		// CDS 4/7/08
		internal override bool ShouldReparentContainedControlsOnMerge
		{
			get
			{
				if (base.ShouldReparentContainedControlsOnMerge)
					return true;

				// if the ribbonTabItemToolbar owns any other types of tools we need to descend
				foreach ( ToolBase tool in this.Tools )
				{
					if ( tool is ControlContainerTool )
						return true;	// we need to search for these afterwards
				}

				return false;
			}
		}
		#endregion ShouldReparentContainedControlsOnMerge

		#region ShouldSerialize

		/// <summary>
		/// Determines if any property has been modified from its default value.
		/// </summary>
		/// <returns>
		/// True if any property has been modified from its default value, otherwise false.
		/// </returns>
		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize() ||
				this.ShouldSerializeSettings();
		}
		#endregion ShouldSerialize

        //RobA UWT proprty perf 3/14/02
        #region ShowToolTipsResolved

		internal override bool ShowToolTipsResolved
		{
			get
			{
                return this.SettingsResolved.ShowToolTipsResolved;
			}
		}
		#endregion ShowToolTipsResolved 

		#region ToolbarsManager

		/// <summary>
		/// Returns the ToolbarsManager to which the toolbar is associated with.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note: </b>If the toolbar is not associated it will return a null (Nothing in vb) reference.</p>
		/// </remarks>
		public override UltraToolbarsManager ToolbarsManager
		{
			get
			{
				UltraToolbarsManager mgr = this.ribbon.ToolbarsManager;

				return mgr != null && !mgr.Initializing ? mgr : null;
			}
		}

		#endregion //ToolbarsManager

        //RobA UWT proprty perf 3/14/02
        #region ToolDisplayStyleResolved

		internal override ToolDisplayStyle ToolDisplayStyleResolved
		{
			get
			{

                return this.SettingsResolved.ToolDisplayStyleResolved;
			}
		}
		#endregion ToolDisplayStyleResolved
        
		#region ToolbarType
		/// <summary>
		/// Returns the type of the toolbar.
		/// </summary>
		/// <remarks>
		/// <p class="body">This is used internally to determine special cases for working with the specific toolbar.</p>
		/// </remarks>
		/// <seealso cref="ToolbarUIElementBase.ToolbarType"/>
		internal override ToolbarType ToolbarType
		{
			get
			{
				return ToolbarType.TabItemAreaToolbar;
			}
		}
		#endregion ToolbarType

        #region ToolSpacingResolved

		internal override int ToolSpacingResolved
		{
			get
			{
                return this.SettingsResolved.ToolSpacingResolved;
			}
		}
		#endregion ToolSpacingResolved

        #region UIElementType

		internal override Type UIElementType
		{
			get
			{
                return typeof(ToolbarUIElement);
			}
		}
		#endregion UIElementType

		#region UIRole
		/// <summary>
		/// UIRole override
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				return manager != null ? StyleUtils.GetRole( manager, StyleUtils.Role.RibbonTabItemToolbar ) : null;
			}
		}
		#endregion //UIRole

		#region UseLargeImagesResolved
		// SSP 2/26/03
		// Allow large images on instance level.
		//
		internal override bool UseLargeImagesResolved
		{
			get
			{
                return this.SettingsResolved.UseLargeImagesResolved;
			}
		}
		#endregion UseLargeImagesResolved

		#region Visible
		/// <summary>
		/// Returns true if the toolbar or any of its tools can be displayed to the user.
		/// </summary>
		/// <remarks>
		/// <p class="note">This member is not intended for public use.</p>
		/// </remarks>
		internal override bool VisibleResolvedInternal
		{
			get
			{
				// first check the toolbar object
				if (this.IsVisible == false)
					return false;

				// now, check the ribbon
				if (!this.ribbon.VisibleResolved)
					return false;

				// SSP 9/23/03 UWT361
				// Added the ability to show system menu toolbar buttons on the ribbon's right when the QAT
				// is maximized or shown below the ribbon and the ribbon is in the New Excel style.
				// 
				if ( this.ribbon.TabItemAreaButtons != FormCaptionButtons.None )
					return true;

				// do the same for all its tools
				// SSP 3/2/05 - Optimizations
				//
				if ( this.HasTools )
				{
					ToolsCollection tools = this.Tools;
					int count = tools.Count;
					for ( int i = 0; i < count; i++ )
					{
						ToolBase tool = tools[ i ];

						if ( tool.VisibleResolved )
							return true;
					}
				}

				// else we are not visible
				return false;
			}
		}
		#endregion Visible

		#region Width
		/// <summary>
		/// Returns or sets the width of the toolbar (only applies to horizontal toolbars). Default is an empty Size.
		/// </summary>
		/// <remarks>
		/// <p class="body">The size-related properties associated with the toolbar do not reflect the actual size of the 
		/// toolbar. For horizontal toolbars the <b>Height</b> may be less than or greater than the setting of the <see cref="Height"/> 
		/// property depending on where the toolbar is positioned. For example, if the <see cref="UltraToolbarBase.DockedRow"/> 
		/// has more than one Toolbar and they cannot all fit within the row then it had to be made larger. 
		/// In all cases the <b>Size</b> property of the toolbar will reflect the actual 
		/// size of the toolbar.</p>
		/// </remarks>
		[
		Browsable(false),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public override int Width
		{
			get
			{

				if (this.layingOutToolbar)
					return base.Width;

				LayoutToolbar();

				// Return the width as computed by the method which determines
				// the size of each tool according to the AutoFit settings.
				// 
				return this.cachedSize.Width;
			}
		}
		#endregion Width

		#region Ribbon
		// AS 4/10/06
		/// <summary>
		/// Returns the <see cref="UltraWinToolbars.Ribbon"/> to which the toolbar is associated with.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note: </b>If the toolbar is not associated it will return a null (Nothing in vb) reference.</p>
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Ribbon Ribbon
		{
			get
			{
				return this.ribbon;
			}
		}
		#endregion // Ribbon

		#region Settings

		// MBS 8/7/07 Implementing RibbonTabItemToolbar.Settings per Excel's behavior
		/// <summary>
		/// Returns an object that defines the settings associated with this toolbar.
		/// </summary>
		[LocalizedDescription("LD_RibbonTabItemToolbar_P_Settings")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public RibbonTabItemToolbarSettings Settings
		{
			get
			{
                if (this.settings == null)
                {
                    this.settings = new RibbonTabItemToolbarSettings(this);
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

				return this.settings;
			}
		}

	    /// <summary>
	    /// Used by the ObjectEditor to determine if the <see cref="Settings"/> property value has been modified and therefore should be serialized.
	    /// </summary>
		protected bool ShouldSerializeSettings()
		{
	        return null != this.settings && this.settings.ShouldSerialize();
	    }

	    /// <summary>
	    /// Restores the <see cref="Settings"/> property to its default value.
	    /// </summary>
        /// <remarks><b>Note: </b>This method is intended mainly for design time property grid support and code generation. When programmatically changing property settings, it is recommended that you set it directly.</remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
	    public void ResetSettings( )
	    {
            if (null != this.settings)
	            this.settings.Reset( );
	    }
		#endregion Settings

		#region SettingsResolved
		// MBS 8/8/07
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public RibbonTabItemToolbarSettingsResolved SettingsResolved
		{
			get
			{
				if ( this.settingsResolved == null )
					this.settingsResolved = new RibbonTabItemToolbarSettingsResolved( this );

				return this.settingsResolved;
			}
        }
		#endregion //SettingsResolved

		#endregion Base Class Overrides

		#region Methods

		#region DirtyLayout

        internal void DirtyLayout()
        {
            this.toolLayoutVersion = -1;
        }

		#endregion DirtyLayout

		#region GetMdiTools
		private ToolBase[] GetMdiTools()
		{
			int buttonCount = 0;

			bool hasMinimizeTool = null != this.MinimizeWindowTool;
			bool hasRestoreTool = null != this.RestoreWindowTool;
			bool hasCloseTool = null != this.CloseWindowTool;

			int j = 0;

			if ( hasMinimizeTool )
				buttonCount++;

			if ( hasRestoreTool )
				buttonCount++;

			if ( hasCloseTool )
				buttonCount++;

			ToolBase[] tools = new ToolBase[ buttonCount ];

			if ( hasMinimizeTool )
				tools[ j++ ] = MinimizeWindowTool;

			if ( hasRestoreTool )
				tools[ j++ ] = RestoreWindowTool;

			if ( hasCloseTool )
				tools[ j++ ] = CloseWindowTool;

			return tools;
		}

		#endregion GetMdiTools

		#region GetNextTool

		internal ToolBase GetNextTool(ToolBase startAtTool, bool visibleToolsOnly, bool selectableToolsOnly)
		{
			ToolBase tool = null;

			if ( this.Tools.Count > 0 )
				tool =  this.Tools.GetNextTool(startAtTool, visibleToolsOnly, selectableToolsOnly, false, false );

			if ( tool == null )
			{
				ToolBase[] mdiTools = this.GetMdiTools();
				for( int i = 0; i < mdiTools.Length; i++ )
				{
					if ( startAtTool == mdiTools[ i ] )
						startAtTool = null;
					else if ( startAtTool == null || startAtTool.Index >= 0 )
					{
						ToolBase t = mdiTools[ i ];
						
						if ( visibleToolsOnly && !t.VisibleResolved )
							continue;

						if ( selectableToolsOnly && ( !t.CanActivate || !t.EnabledResolved ) )
							continue;

						tool = t;
						break;
					}
				}
			}

			return tool;
		}
    
		#endregion GetNextTool

		#region GetPreviousTool

		internal ToolBase GetPreviousTool(ToolBase startAtTool, bool visibleToolsOnly, bool selectableToolsOnly)
		{
			ToolBase tool = null;

			if ( startAtTool == null || startAtTool.Index < 0 )
			{
				ToolBase[] mdiTools = this.GetMdiTools();
				for( int i = mdiTools.Length - 1; i >= 0; i-- )
				{
					if ( startAtTool == mdiTools[ i ] )
						startAtTool = null;
					else if ( startAtTool == null )
					{
						ToolBase t = mdiTools[ i ];

						if ( visibleToolsOnly && !t.VisibleResolved )
							continue;

						if ( selectableToolsOnly && ( !t.CanActivate || !t.EnabledResolved ) )
							continue;

						tool = t;
						break;
					}
				}
			}

			if ( tool == null && this.Tools.Count > 0 )
				tool = this.Tools.GetPreviousTool( startAtTool, visibleToolsOnly, selectableToolsOnly, false, false );

			return tool;
		}
	
		#endregion GetPreviousTool

		#region LayoutToolbar

		private void LayoutToolbar()
		{
            // To prevent recursion.
			this.layingOutToolbar = true;

			int toolLayoutVersion = this.ToolbarsManager != null ? this.ToolbarsManager.ToolLayoutVersion : this.toolLayoutVersion;
			
			if (this.toolLayoutVersion != toolLayoutVersion)
			{
				this.toolLayoutVersion = toolLayoutVersion;

				int maxToolbarWidth = int.MaxValue;	// Infinity

				Control toolbarsContainer = this.ribbon.RibbonContainer;

				if ( null != toolbarsContainer )
				{
					int availableWidth = ribbon.RibbonContainerExtent - ribbon.TabItemElementHorizontalInsetLeft; // For now that's how much we are going to use up by the tab item area.
					int minSpaceToAllocateFroTabItemArea = ribbon.Metrics.MinAvailableTabAreaWidth;
					// Now adjust the size of the tools based on AutoFit setting. The tool's sizes
					// will be adjusted to fit the available width
					maxToolbarWidth = System.Math.Min( maxToolbarWidth, availableWidth - minSpaceToAllocateFroTabItemArea );
				}

				AdjustToolWidths( maxToolbarWidth );

				// Now that the tool's sizes have been adjusted based on the autofit setting,
				// get the DockedWidth to get the true width.
				// 
				System.Drawing.Rectangle maximumRectOverride = new Rectangle( 0, 0, maxToolbarWidth, int.MaxValue );

				UltraToolbarBase.ToolAreaInformation toolAreaInfo = UltraToolbarBase.ToolAreaInformation.FromToolbar( this, maximumRectOverride );
				Size size = toolAreaInfo.ToolbarMetrics.Size;
				
				if ( this.cachedSize != size )
				{
					this.ribbon.Metrics.Dirty( Ribbon.RibbonMetricsFlags.MaxAvailableTabAreaSize );

                    this.cachedSize = size;
                }
			}

			this.layingOutToolbar = false;
				
			return;
		}

		#endregion LayoutToolbar
    
		#endregion Methods

		#region OnDeserialization

		/// <summary>
		/// Invoked after deserialization and after OnDeserialization methods
		/// have been called for all objects in the original object graph.
		/// </summary>
		/// <param name="sender">The sender parameter can contain an object 
		/// that holds information about the serialized stream. OnDeserialization 
		/// methods should ignore the sender parameter.</param>
		protected virtual void OnDeserialization( object sender )
		{
		}
		#endregion OnDeserialization

		/// <summary>
		/// Implements the OnDeserialization method of the System.Runtime.Serialization.IDeserializationCallback interface to receive deserialization events.
		/// </summary>
		/// <param name="sender">The source of the deserialization event.</param>
		void IDeserializationCallback.OnDeserialization(object sender)
		{
            if (this.settings != null)
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.OnDeserialization( sender );
		}

		#region RibbonTabItemToolbarAccessibleObject class
		/// <summary>
		/// Class for RibbonTabItemToolbar's AccessibleObject implementation.
		/// </summary>
		public class RibbonTabItemToolbarAccessibleObject : UltraToolbarBase.ToolbarAccessibleObject
		{
			#region Private Variables

            private RibbonTabItemToolbar ribbonTabItemToolbar;

			#endregion Private Variables

			#region Constructor

			///<summary>
			///Initializes a new instance of the RibbonTabItemToolbarAccessibleObject class.
			///</summary>
			///<param name="ribbonTabItemToolbar">The Ribbon tabitemtoolbar instance to create the AccessibleObject for.</param>
			public RibbonTabItemToolbarAccessibleObject( RibbonTabItemToolbar ribbonTabItemToolbar )
				: base( ribbonTabItemToolbar )
			{
				this.ribbonTabItemToolbar = ribbonTabItemToolbar;
			}

			#endregion Constructor

			#region Base Class Overrides

			#region Name

			/// <summary>
			/// Gets or sets the object name.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = this.ribbonTabItemToolbar.AccessibleName;

					if ( null != name && 0 < name.Length )
						return name;

					return SR.GetString( "AccessibleName_RibbonTabItemToolbar" );
				}
				set
				{
					this.ribbonTabItemToolbar.AccessibleName = value;
				}
			}

			#endregion // Name

			#region Parent

			///<summary>
			///Gets the parent of the RibbonTabItemToolbarAccessibleObject.
			///</summary>
			public override AccessibleObject Parent
			{
				get
				{
                    return this.RibbonTabItemToolbar.Ribbon.AccessibilityObject;
				}
			}

			#endregion // Parent

			#endregion // Base Class Overrides

			#region Properties

                #region RibbonTabItemToolbar

			/// <summary>
			/// Returns the RibbonTabItemToolbar instance to for which the AccessibleObject is created for.
			/// </summary>
			public RibbonTabItemToolbar RibbonTabItemToolbar
			{
				get
				{
					return this.ribbonTabItemToolbar;
				}
			}

                #endregion // RibbonTabItemToolbar

			#endregion // Properties
		}
		#endregion RibbonTabItemToolbarAccessibleObject class
    }
	#endregion RibbonTabItemToolbar Class

	#region RibbonTabItemToolbarSettings Class
	
	/// <summary>
	/// Provides settings that defines the characteristics of the RibbonTabItemToolbar.
	/// </summary>
	/// <remarks>
	/// <p class="body">This object encapsulates the various properties which can be used to format the RibbonTabItemToolbar.</p>
	/// <p class="body">The <see cref="Infragistics.Win.UltraWinToolbars.ToolbarSettingsBase.ToolDisplayStyle"/> property can be used
	/// to specify what will be displayed in the tool.</p>
	/// </remarks>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.RibbonTabItemToolbar.Settings"/>
	[ Serializable(), 
	System.ComponentModel.TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class RibbonTabItemToolbarSettings : ToolbarSettingsBase, ISerializable
	{
		#region Constructor
		/// <summary>
		/// RibbonTabItemToolbarSettings constructor.
		/// </summary>
		internal RibbonTabItemToolbarSettings( RibbonTabItemToolbar toolbar ) : base( toolbar )
		{
		}
		#endregion Constructor

		#region Base Overrides

		#region GetObjectData

		/// <summary>
		/// Returns serialization information with the data needed to serialize the object.
		/// </summary>
		/// <param name="info">A SerializationInfo containing the information required to serialize the target object</param>
		/// <param name="context">A StreamingContext containing the source and destination of the serialized stream</param>
		[SecurityPermission( SecurityAction.LinkDemand,Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}
		#endregion GetObjectData

		#endregion Base Overrides

		#region Constructor
		/// <summary>
		/// RibbonTabItemToolbarSettings constructor.
		/// </summary>
		protected RibbonTabItemToolbarSettings( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}
		#endregion Constructor
	}
	#endregion RibbonTabItemToolbarSettings Class

	#region RibbonTabItemToolbarSettingsResolved Class

	/// <summary>
    /// Object that provides resolved properties of the <see cref="RibbonTabItemToolbarSettings"/> object.
	/// </summary>
    public class RibbonTabItemToolbarSettingsResolved
	{
        #region Member variables

		private RibbonTabItemToolbar toolbar;

        #endregion Member variables

        #region Constructor

        internal RibbonTabItemToolbarSettingsResolved( RibbonTabItemToolbar toolbar )
        {
            this.toolbar = toolbar;
        }
        #endregion Constructor

		#region Properties

		#region Public

		#region PaddingBottomResolved
		

		/// <summary>
        ///  Returns the resolved <see cref="RibbonTabItemToolbarSettings.PaddingBottom"/> for inside the controls bounds.
		/// </summary>
        /// <remarks>
        ///   <para class="body">If <see cref="RibbonTabItemToolbarSettings.PaddingBottom"/> is not set the resolved value will 
        /// be 0.</para>
        /// </remarks>

		public  int PaddingBottomResolved
		{
			get
			{
				return this.toolbar.Settings.PaddingBottom != -1 ? this.toolbar.Settings.PaddingBottom : 0;
			}
		}
		#endregion PaddingBottomResolved
		
		#region PaddingTopResolved
		

		/// <summary>
        ///  Returns the resolved <see cref="RibbonTabItemToolbarSettings.PaddingTop"/> for inside the controls bounds.
		/// </summary>
        /// <remarks>
        ///   <para class="body">If <see cref="RibbonTabItemToolbarSettings.PaddingTop"/> is not set the resolved value will 
        /// be 0.</para>
        /// </remarks>

		public int PaddingTopResolved
		{
			get
			{
				return this.toolbar.Settings.PaddingTop != -1 ? this.toolbar.Settings.PaddingTop : 0;
			}
		}
		#endregion PaddingTopResolved
		
		#region PaddingLeftResolved
		

		/// <summary>
        ///  Returns the resolved <see cref="RibbonTabItemToolbarSettings.PaddingLeft"/> for inside the controls bounds.
		/// </summary>
        /// <remarks>
        ///   <para class="body">If <see cref="RibbonTabItemToolbarSettings.PaddingLeft"/> is not set the resolved value will 
        /// be 0.</para>
        /// </remarks>

		public int PaddingLeftResolved
		{
			get
			{
				return this.toolbar.Settings.PaddingLeft != -1 ? this.toolbar.Settings.PaddingLeft : 0;
			}
		}
		#endregion PaddingLeftResolved
		
		#region PaddingRightResolved
		

		/// <summary>
		///  Returns the resolved <see cref="RibbonTabItemToolbarSettings.PaddingRight"/> for inside the control's bounds.
		/// </summary>
		/// <remarks>
        ///   <para class="body">If <see cref="RibbonTabItemToolbarSettings.PaddingRight"/> is not set the resolved value will 
        /// be 0.</para>
        /// </remarks>

		public int PaddingRightResolved
		{
			get
			{
				return this.toolbar.Settings.PaddingRight != -1 ? this.toolbar.Settings.PaddingRight : 0;
			}
		}
		#endregion PaddingRightResolved
        
		#region ShowToolTipsResolved
		/// <summary>
        /// Returns whether tool tips are displayed for the tools on the toolbar.
		/// </summary>
        /// <remarks>
        /// <para class="body">If <see cref="RibbonTabItemToolbarSettings.ShowToolTips"/> is not set, the setting of the <see cref="ToolbarsManager"/> is used.</para>
        /// </remarks>
		public bool ShowToolTipsResolved 
		{
			get
			{
                if (this.toolbar.Settings.ShowToolTips != DefaultableBoolean.Default)
                    return DefaultableBoolean.True == this.toolbar.Settings.ShowToolTips;

                if (null == this.toolbar.ToolbarsManager || this.toolbar.ToolbarsManager.ShowToolTips)
                    return true;
                
                return false;
			}
		}
		#endregion ShowToolTipsResolved		

		#region ToolDisplayStyleResolved

		/// <summary>
        ///  Returns the resolved <see cref="RibbonTabItemToolbarSettings.ToolDisplayStyle"/> for the tool.
		/// </summary>
        /// <remarks>
        ///   <para class="body">If <see cref="RibbonTabItemToolbarSettings.ToolDisplayStyle"/> is not set the resolved value will 
        /// be set to use the default value of <see cref="Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars"/>.</para>
        /// </remarks>

		public  ToolDisplayStyle ToolDisplayStyleResolved
		{
			get
			{
                return ToolDisplayStyle.Default != this.toolbar.Settings.ToolDisplayStyle ? this.toolbar.Settings.ToolDisplayStyle : ToolDisplayStyle.ImageOnlyOnToolbars;
			}
		}
		#endregion ToolDisplayStyleResolved

		#region ToolSpacingResolved
		

		/// <summary>
        /// Returns the resolved <see cref="RibbonTabItemToolbarSettings.ToolSpacing"/> on the toolbar.
		/// </summary>
        /// <remarks>
        /// <para class="body">Returns the resolved <see cref="RibbonTabItemToolbarSettings.ToolSpacing"/> on the toolbar.</para>
        /// </remarks>

		public int ToolSpacingResolved
		{
			get
			{
				return this.toolbar.Settings.ToolSpacing != -1 ? this.toolbar.Settings.ToolSpacing : 0;
			}
		}
		#endregion ToolSpacingResolved
		
		#region UseLargeImagesResolved
		

		/// <summary>
		/// Returns whether large or small images are displayed for a tool.
		/// </summary>
        /// <remarks>
        /// <para class="body">Returns if this tool will use the setting of <see cref="ToolbarsManager"/> to determine 
        /// if large images are paired with this tool. If it is not set it will return the 
        /// resolved value for the <see cref="ToolbarsManager"/>.</para>
        /// </remarks>
		public  bool UseLargeImagesResolved
		{
			get
			{
				if ( this.toolbar.Settings.UseLargeImages != DefaultableBoolean.Default )
					return this.toolbar.Settings.UseLargeImages == DefaultableBoolean.True;
				else
					return null != this.toolbar.ToolbarsManager && this.toolbar.ToolbarsManager.UseLargeImagesOnToolbarResolved;
			}
		}
		#endregion UseLargeImagesResolved


		#endregion Public

		#endregion Properties
	}
	#endregion RibbonTabItemToolbarSettingsResolved Class
}
