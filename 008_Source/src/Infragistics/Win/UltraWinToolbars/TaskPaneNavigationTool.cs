#region Using Directives

using UIElementButtonStyle = Infragistics.Win.UIElementButtonStyle;

using Infragistics.Win.UltraWinTabs;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;




#endregion // Using Directives			

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// ButtonTool subclass used to implement the navigation tools for each of the taskpanes on a task pane toolbar
	/// </summary> 
	internal class TaskPaneNavigationTool : ButtonTool
	{  
        #region Member Variables

		private UltraTaskPaneToolbar owner;
		private TaskPaneNavigationToolType toolType;

		#endregion //Member Variables

        #region Constructor
        /// <summary>
		/// Creates an instance of an TaskPaneNavigationTool.
		/// </summary>
		/// <param name="owner">The task pane toolbar that owns the tool.</param>
		/// <param name="toolType">The type of TaskPaneNavigationTool to create.</param>
		internal TaskPaneNavigationTool( UltraTaskPaneToolbar owner, TaskPaneNavigationToolType toolType ) : base( null )
		{
			this.owner = owner;
            this.toolType = toolType;

			// We need to initialize the shortcuts for this tool.
			this.OnAddedToCollection( owner.Tools );

            this.SharedProps.InternalSetRootTool(this);
        }
        #endregion // Constructor

        #region Properties

        #region ButtonStyle
        internal override UIElementButtonStyle ButtonStyle
		{
			get
			{
				// Use OfficeXP for that style and Borderless for everything 
				// else so we don't get 3D effects.
				UltraToolbarsManager manager = this.ToolbarsManager;
				if ( manager != null )
				{
					ToolbarStyle style = manager.StyleResolved;
					if ( style == ToolbarStyle.OfficeXP )
						return UIElementButtonStyle.OfficeXPToolbarButton;
					else if ( style == ToolbarStyle.Office2003 )
						return UIElementButtonStyle.Office2003ToolbarButton;
					else if (style == ToolbarStyle.VisualStudio2005)
						return UIElementButtonStyle.VisualStudio2005Button;
					else if (style == ToolbarStyle.Office2007)
						return UIElementButtonStyle.Office2007RibbonButton;
					else if (style == ToolbarStyle.ScenicRibbon)
						return UIElementButtonStyle.ScenicRibbonButton;

                    // We don't want our icons to be drawn with Borders
					return UIElementButtonStyle.FlatBorderless;
				}
				else
					return base.ButtonStyle; 
			}
        }

        #endregion //ButtonStyle        
    
		#region OwningTaskPaneToolbar

		internal UltraTaskPaneToolbar OwningTaskPaneToolbar
		{
			get
			{
				return this.owner;
			}
		}

		#endregion // OwningTaskPaneToolbar

		#region ToolType
		/// <summary>
		/// Gets the type of this tool.
		/// </summary>
		public TaskPaneNavigationToolType ToolType
		{
			get
			{
				return this.toolType;
			}
		}
		#endregion //ToolType

		#region ToolTipText

		internal string ToolTipText
		{
			get
			{
				bool isBackAndForward = this.OwningTaskPaneToolbar == null ||
					this.OwningTaskPaneToolbar.NavigationButtonStyle != NavigationButtonStyle.Linear;

				switch ( this.toolType )
				{
					case TaskPaneNavigationToolType.Home:
						return SR.GetString("TaskPaneHomeButtonToolTip");

					case TaskPaneNavigationToolType.Back:
						return isBackAndForward
							? SR.GetString("TaskPaneBackButtonToolTip")
							: SR.GetString("TaskPanePreviousButtonToolTip");

					case TaskPaneNavigationToolType.Forward:
						return isBackAndForward
							? SR.GetString("TaskPaneForwardButtonToolTip")
							: SR.GetString("TaskPaneNextButtonToolTip");
				}

				return string.Empty;
			}
		}

		#endregion //ToolTipText

        #endregion // Properties

        #region Methods  

		#region CalculateLogicalSizeOfToolInstance

		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			if (OwnerIsMenuInternal || this.OwnerIsApplicationMenuArea)
				return base.CalculateLogicalSizeOfToolInstance();

			return this.MinimumSize;
		}
		#endregion //CalculateLogicalSizeOfToolInstance

        #region Clone
        /// <summary>
        /// Clones the tool
        /// </summary>
        /// <param name="cloneNewInstance">If the tool is a singleton, the framework will call this method and 
        /// specify cloneNewInstance as true to try to get a new instance of the tool</param>
        /// <returns>A ToolBase</returns>
        protected internal override ToolBase Clone(bool cloneNewInstance)
        {
            ToolBase toolBase = new TaskPaneNavigationTool( owner, this.toolType );
            toolBase.InitializeFrom(this, cloneNewInstance); 
            return toolBase;
        }
		#endregion // Clone

		#region DefaultToolTipText

		/// <summary>
		/// Gets the tooltip to use if one isn't specified
		/// </summary>
		internal override string DefaultToolTipText
		{
			get
			{
				return this.ToolTipText;
			}
		}
		#endregion //DefaultToolTipText	
    
		#region GetColorRemapTable

		/// <summary>
		/// Returns a color table for the image
		/// </summary>
		/// <param name="image">An image</param>
		/// <param name="isOnToolbar">Flag to indicate location of the image, if it is 'true' then the
		/// image is on a toolbar, if 'false' then the image is on a menu</param>
		/// <param name="isHotTracked">Flag that indicates if the mouse is on the image, 'true' if
		/// if is on the image, otherwise 'false'</param>
		/// <returns>An array of ColorMaps</returns>
		protected internal override System.Drawing.Imaging.ColorMap[] GetColorRemapTable(object  image, bool isOnToolbar, bool isHotTracked)
		{
			if ( this.ToolbarsManager.MSColors == null )
			{
				System.Drawing.Imaging.ColorMap [] colors = new System.Drawing.Imaging.ColorMap[2];
				colors[0] = new System.Drawing.Imaging.ColorMap();
				colors[0].NewColor = this.GetImageMappingColor(isOnToolbar,true,isHotTracked,SystemColors.ControlText);
				colors[0].OldColor = System.Drawing.Color.Cyan;
				colors[1] = new System.Drawing.Imaging.ColorMap();
				colors[1].NewColor = this.GetImageMappingColor(isOnToolbar,false,isHotTracked,System.Drawing.Color.FromArgb(128,128,128));
				colors[1].OldColor = System.Drawing.Color.Magenta;
				return colors;
			}
			return base.GetColorRemapTable(image,isOnToolbar,isHotTracked);
		}
		#endregion //GetColorRemapTable

		#region IsVisibleOnToolbar

		internal override bool IsVisibleOnToolbar(UltraToolbarBase toolbar)
		{
			// This tool should only be visible on a TaskPaneToolbar.
			//
			return toolbar != null && toolbar.OwningTaskPaneToolbar != null;
		}
		#endregion //IsVisibleOnToolbar

		#region MinimumSize

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Drawing.Size MinimumSize
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				if (manager != null && manager.MSColors == null )
				{
					return new Size( 17, 17 );
				}
				return new Size( 19, 19 );
			}
        }
		#endregion //MinimumSize	
    
		#region OnShortcutKeyPressed

		/// <summary>
		/// Called when the shortcut key for the tool is pressed.
		/// </summary>
		protected internal override void OnShortcutKeyPressed()
		{
			this.OnToolClick();
		}
		#endregion //OnShortcutKeyPressed

		#region OnToolClick

		/// <summary>
		/// Called when the tool is clicked.
		/// </summary>
		protected internal override void OnToolClick()
		{
			this.owner.ProcessNavigationButton( this.toolType );
			return;
		}
		#endregion //OnToolClick

		#region ResolveAppearancePhase

		/// <summary>
		/// Method called so the tool can resolve its appearance.
		/// </summary>
		/// <param name="phaseInfo">Provides information about the phase being resolved.</param>
		/// <param name="appearance">The appearance being built.</param>
		/// <param name="requestedProps">Bit flags identifying the neede properties.</param>
		protected override void ResolveAppearancePhase(ref ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (phaseInfo.Phase == AppearanceResolutionPhase.ToolOwner)
			{
				if (phaseInfo.ResolutionOrder.UseStyleBefore)
				{
					phaseInfo.UIRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal, 
						AppearancePropFlags.Image);
				}

				if ((requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image)
				{
					appearance.Image = phaseInfo.Manager.GetTaskPaneNavigationBitmap(this.ToolType);
					requestedProps &= ~AppearancePropFlags.Image;
				}
			}

			base.ResolveAppearancePhase(ref phaseInfo, ref appearance, ref requestedProps);
		}

		#endregion //ResolveAppearancePhase

		#region UIRoleOnMenus

		/// <summary>
		/// Returns the current UI Role that is applied to the tool when in a menu.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>UIRoleOnMenus</b> indicates the UIRoleObject object that
		/// defines the role that the element uses when displayed an a popup menu.</p>
		/// </remarks>
		/// <seealso cref="StyleUtils.GetRole(Infragistics.Win.UltraWinToolbars.IUIRoleService)"/>
		/// <seealso cref="AppStyling.UIRole"/>
		/// <seealso cref="UIElementButtonStyle"/>
		/// <seealso cref="ToolbarBase.SetUIRole"/>
		public override UIRole UIRoleOnMenus
		{
			get { return null; }
		}
		#endregion //UIRoleOnMenus

		#region UIRoleOnToolbars

		/// <summary>
		/// Returns the current UI Role that is applied to the tool when in a toolbar .
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>UIRoleOnToolbars</b> indicates the UIRoleObject object that
		/// defines the role that the element uses when displayed an a toolbar. Once set it does not
		/// change but you can modify the settings of the object.</p>
		/// </remarks>
		/// <seealso cref="AppStyling.UIRole"/>
		/// <seealso cref="StyleUtils.GetRole(Infragistics.Win.UltraWinToolbars.IUIRoleService)"/>
		/// <seealso cref="UIElementButtonStyle"/>
		/// <seealso cref="ToolbarBase.SetUIRole"/>
		public override UIRole UIRoleOnToolbars
		{
			get 
			{
				StyleUtils.Role role;
				switch (this.ToolType)
				{
					case TaskPaneNavigationToolType.Forward:
						role = StyleUtils.Role.ToolbarItemTaskPaneNavigationForward;
						break;
					case TaskPaneNavigationToolType.Back:
						role = StyleUtils.Role.ToolbarItemTaskPaneNavigationBack;
						break;
					case TaskPaneNavigationToolType.Home:
						role = StyleUtils.Role.ToolbarItemTaskPaneNavigationHome;
						break;
					default:
						role = StyleUtils.Role.ToolbarItemTaskPaneNavigation;
						break;
				}
				
				return StyleUtils.GetRole(this.ToolbarsManagerInControl, role);
			}
		}

		#endregion //UIRoleOnToolbars

        #endregion // Methods  
	}
}
