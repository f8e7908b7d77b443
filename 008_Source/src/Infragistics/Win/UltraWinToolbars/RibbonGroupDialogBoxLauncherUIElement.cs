using System;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Security.Permissions;
using System.Drawing.Imaging;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
	/// UIElement for displaying the RibbonGroup advanced button.
	/// </summary>
	public class RibbonGroupDialogBoxLauncherUIElement : ButtonUIElementBase
	{
        
        #region Private Members


		private ButtonTool tool;
        private bool forceMouseOver = false;

        #endregion //Private Members

        #region Constructor


        // The constructor takes the caption area element so the role can be properly resolved.
        // 
		internal RibbonGroupDialogBoxLauncherUIElement( RibbonGroupCaptionAreaUIElement parent ) : base( parent )
		{
		}


        #endregion //Constructor

        #region Properties

		#region DialogBoxLauncherTool


		internal ButtonTool DialogBoxLauncherTool
		{
			get
			{

				RibbonGroup group = this.Group;
				return null != group ? group.DialogBoxLauncherTool : null;
			}
		}


		#endregion //DialogBoxLauncherTool

        #region BorderStyleRegion


        private UIElementBorderStyle BorderStyleRegion
		{
			get
			{
				return Ribbon.RibbonMetrics.GetBorderStyleRegion( this.ButtonStyle );
			}
		}
		#endregion //BorderStyleRegion

		// Added ForceMouseOver property. This is necessary for items in quick access toolbar.
		// 
		#region ForceMouseOver

		internal bool ForceMouseOver
		{
			get
			{
				return this.forceMouseOver;
			}
			set
			{
				this.forceMouseOver = value;

				if ( value )
				{
					this.buttonStateValue |= UIElementButtonState.MouseOver;
					this.OnButtonStateChange( );
				}
				else
				{
					// (If we are not in the mouse over region) call VerifyMouseOverButton
					// to take off the mouse over state.
					// 
					if ( 0 != ( this.buttonStateValue & UIElementButtonState.MouseOver ) )
						this.VerifyMouseOverButton( );
				}
			}
		}

		#endregion // ForceMouseOver

        #region Group


        internal RibbonGroup Group
		{
			get
			{
				return this.GetContext(typeof(RibbonGroup)) as RibbonGroup; 
			}
		}


        #endregion //Group
        #endregion //Properties

        #region Methods


        #region Initialize


        // Initializes the tool, button type, etc... based on the tool param.
		// 
        
        #endregion //Initialize

		internal void Initialize( ButtonTool tool )
		{
			if ( tool is StateButtonTool )
			{
				this.ButtonType = UIElementButtonType.Toggle;
				this.InitializeCheckState( ( (StateButtonTool)tool ).Checked );
			}
			else
			{
				this.ButtonType = UIElementButtonType.PushButton;
				this.InitializeCheckState( false );
			}

			this.tool = tool;
		}


        #endregion //Methods

        #region ButtonClick


        /// <summary>
		/// Called when the button is clicked.
		/// </summary>
		/// <returns>Boolean indicating whether the button handled the click.</returns>
		protected override bool ButtonClick()
		{
			ButtonTool theTool = this.DialogBoxLauncherTool;

			if ( null != theTool )
			{
				// Close all open popups before clicking the tool.
				//
				UltraToolbarsManager toolbarsManager = theTool.ToolbarsManagerInControl;

				if ( null != toolbarsManager )
				{
					toolbarsManager.PopupManager.CloseAllPopups( );
				}

				theTool.OnToolClick();
			}
				
			return true;
		}


		#endregion //ButtonClick

		#region ButtonState


		/// <summary>
		/// Returns the UIElementButtonState of the button.
		/// </summary>
		public override UIElementButtonState ButtonState
		{
			get
			{
				UIElementButtonState buttonState = base.ButtonState;

				if ( null != this.tool && ! this.tool.EnabledResolved )
					buttonState |= UIElementButtonState.Disabled; 

				return buttonState;
			}
			set
			{
				base.ButtonState = value;
			}
		}


		#endregion //ButtonState
		
        #region ButtonStyle


        /// <summary>
        /// Read/write. Indicates the ButtonStyle of the button.
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                RibbonGroup group = this.Group;
                Ribbon ribbon = null != group ? group.Ribbon : null;
                
                if (null == ribbon)
                    return base.ButtonStyle;

                return ribbon.Metrics.DialogBoxLauncherStyle;
            }
        }


		#endregion //ButtonStyle

        #region ClipSelf

        /// <summary>
        /// Indicates if a UIElement is obstructed by its parent.
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                return DrawUtility.IsRoundedBorderStyle( this.BorderStyleRegion );
            }
        }
        #endregion //ClipSelf       
        

        #region DrawImage


        /// <summary>
        /// Draws the image.
        /// </summary>
        /// <param name="drawParams">UIElementDrawParams that you can use to get the current drawing cache, if any.</param>
        /// <seealso cref="UIElement.DrawImage"/>
        protected override void DrawImage(ref UIElementDrawParams drawParams)
        {
            UltraToolbarsManager tbmgr = drawParams.ControlElement.UltraControl as UltraToolbarsManager;

            Image image = tbmgr != null ? tbmgr.GetDialogBoxLauncherGlyph() : null;
            
            if (null != image)
            {
                Color imageColor = drawParams.AppearanceData.ForeColor;
                Color secondaryImageColor = SystemColors.ControlLightLight;
                ToolbarStyle toolbarStyle = this.tool.ToolbarsManager.StyleResolved;

                if (toolbarStyle == ToolbarStyle.Office2007)
                    secondaryImageColor = Office2007ColorTable.Colors.RibbonGroupDialogBoxLauncherInnerBorderColor;

                using (System.Drawing.Imaging.ImageAttributes imageAttr = new System.Drawing.Imaging.ImageAttributes())
                {
                    System.Drawing.Imaging.ColorMap[] colorMapArray = new System.Drawing.Imaging.ColorMap[2];

					// Since the image is monochrome, we only need to remap two colors. 
					// When using (and caching the results of) the ImageAttributes.SetRemapTable,
					// more colors will impact other images we remap. 
					//
                    colorMapArray[0] = new System.Drawing.Imaging.ColorMap();
                    colorMapArray[0].OldColor = Color.Black;
                    colorMapArray[0].NewColor = imageColor;

                    colorMapArray[1] = new System.Drawing.Imaging.ColorMap();
                    colorMapArray[1].OldColor = Color.White;
                    colorMapArray[1].NewColor = secondaryImageColor;

                    imageAttr.SetRemapTable(colorMapArray);
                    
                    Rectangle rect = this.RectInsideButtonBorders;

                    Size imageSize = image.Size;
                    rect = new Rectangle(
                        rect.X + (rect.Width - imageSize.Width) / 2,
                        rect.Y + (rect.Height - imageSize.Height) / 2,
                        imageSize.Width,
                        imageSize.Height);
                    drawParams.DrawImage(image, rect, true, imageAttr);
                }
            }           
        }
		
		#endregion //DrawImage

		#region GetContext

		/// <summary>
		/// Returns the object associated with the specified type. If not found and checkParentElementContexts is true and this element has a parent element then the parent element's GetContext method is invoked.
		/// </summary>
		/// <param name="type">The expected type of context object.</param>
		/// <param name="checkParentElementContexts">True to check any parent element's contexts if not found on this element.</param>
		/// <returns>The context object of the specified type.</returns>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type && type.IsAssignableFrom( typeof(ToolBase) ) )
			{
				ButtonTool tool = this.DialogBoxLauncherTool;
				if ( null != tool && type.IsAssignableFrom( tool.GetType( ) ) )
					return tool;
			}

			return base.GetContext( type, checkParentElementContexts );
		}

		#endregion // GetContext

        #region InitAppearance

		/// <summary>
		/// Invoked to allow the element to init the appearance used to draw the element.
		/// </summary>
		/// <param name="appearanceData"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
		{
			RibbonGroup group = this.Group;
            UltraToolbarsManager tbmgr = group != null ? group.ToolbarsManager : null;
            ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(tbmgr);
            UIRole role = this.UIRole;

            if (null != role)
            {
                if (this.IsMouseDown)
                {
                    if (order.UseStyleBefore || order.UseStyleAfter)
                        role.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Pressed);
                }

                if (this.IsMouseOver)
                {
                    if (order.UseStyleBefore || order.UseStyleAfter)
                        role.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.HotTracked);
                }

                // -------------------------------------------------------------------------------
                // process style component, if it exists
                if (order.UseStyleBefore || order.UseStyleAfter)
                    role.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Normal);
            }

			// Always set the forecolor if it is not set. This way we can take advantage of
			// third party themes.
			//
			if ( AppearancePropFlags.ForeColor == ( AppearancePropFlags.ForeColor & requestedProps ) )
			{
				ToolbarStyle toolbarStyle = this.tool.ToolbarsManager.StyleResolved;

				if (toolbarStyle == ToolbarStyle.Office2007)
					appearanceData.ForeColor = Office2007ColorTable.Colors.RibbonGroupDialogBoxLauncherOuterBorderColor;
				else
					appearanceData.ForeColor = SystemColors.ControlDarkDark;

				// Reset the forecolor so the base class InitAppearance doesn't consider it requested.
				// 
				requestedProps = requestedProps ^  AppearancePropFlags.ForeColor;
			}

			
			base.InitAppearance( ref appearanceData, ref requestedProps );

			// Added ability for third party theme to draw the advanced button.
			// Set the ThemedElementAlpha property to Transparent.
			//
			if ( AppearancePropFlags.EmbeddableElementAppearance == ( AppearancePropFlags.EmbeddableElementAppearance & requestedProps ) )
			{
				appearanceData.ThemedElementAlpha = Alpha.Transparent;
				requestedProps = requestedProps ^ AppearancePropFlags.EmbeddableElementAppearance;
			}
		}

		#endregion //InitAppearance

        #region OnButtonStateChange

		/// <summary>
		/// Called after the button state has changed but before the control has been notified.
		/// </summary>
		protected override void OnButtonStateChange()
		{
			// Added ForceMouseOver property. This is necessary for items in quick access toolbar.
			// 
			if ( this.forceMouseOver && 0 == ( this.buttonStateValue & ( UIElementButtonState.MouseDown | UIElementButtonState.MouseOver ) ) )
				this.buttonStateValue |= UIElementButtonState.MouseOver;

			base.OnButtonStateChange( );
		}

		#endregion //OnButtonStateChange
		
		#region OnCheckStateChange

		/// <summary>
		/// Called after the check state has changed but before the control has been notified.
		/// </summary>
		protected override void OnCheckStateChange()
		{
			if ( this.tool is StateButtonTool )
				((StateButtonTool)this.tool).Checked = CheckState.Checked == this.CheckState;

			base.OnCheckStateChange();
		}


		#endregion //OnCheckStateChange

		#region OnMouseHover
        
        
		
		
		/// <summary>
		/// Displays the ToolTip.
		/// </summary>
		protected override void OnMouseHover()
		{
			if ( null != this.tool && null != this.tool.ToolbarsManagerInControl
                && this.Group.SettingsResolved.ShowToolTips)
				this.tool.ToolbarsManagerInControl.DisplayToolTip( this.tool );
			
			base.OnMouseHover();
		}


		#endregion //OnMouseHover

		#region OnMouseLeave


		/// <summary>
		/// Hides the ToolTip.
		/// </summary>
		protected override void OnMouseLeave()
		{
			if ( null != this.tool && null != this.tool.ToolbarsManagerInControl )
				this.tool.ToolbarsManagerInControl.HideToolTip( this.tool );

			// Transition the advanced button item's appearance when mouse leaves.
			// 
            RibbonGroup group = this.Group;
            if (group != null && group.AreToolTransitionsEnabled)
			{
				// allow other elements to fade up/down as the mouse leaves
				base.InitiateTransition(UltraToolbarsManager.DefaultTransitionSettings, UIElementTransitionType.BackgroundColor);                						
			}

			base.OnMouseLeave();
		}


		#endregion //OnMouseLeave

		#region Region

		/// <summary>
		/// Returns the 3D Region from the UIElement.
		/// </summary>
		/// <remarks><para>This property is used internally to determine the clip region when items are contained within another as well as for mouse hit testing on the elements within the ui.</para></remarks>
		public override Region Region 
		{
			get
			{
				return DrawUtility.CreateBorderRegion( this.Rect, BorderStyleRegion, Corners.All );
			}
		}


		#endregion //Region

        #region UIRole


        /// <summary>
        /// Associated role whose colors are used when drawing the element in the UIElement. Default are ribbon and ribbon group related roles.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
				// Protect against a null group which can happen if someone uses this class in
				// a separate control's hierarchy.
				//
                RibbonGroup group = this.Group;
				UltraToolbarsManager tbmgr = null != group ? group.ToolbarsManager : null;
				return null != tbmgr ? StyleUtils.GetRole(tbmgr, StyleUtils.Role.RibbonGroupDialogBoxLauncher) : null;
            }
        }


        #endregion //UIRole

		// Overrode WantsMouseHoverNotification so elements that don't expose an OnMouseHover do
		// not need to receive WM_MOUSEHOVER notification which can improve performance of tooltips.
		//
		#region WantsMouseHoverNotification

		/// <summary>
		/// This property returns true by default. To improve performance of tooltips, it will return false for elements that 
		/// do not implement OnMouseHover.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				return true;
			}
		}

		#endregion // WantsMouseHoverNotification
	}
}
