using System;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement class corresponding to the navigation buttons displayed in the 
	///TaskPaneToolbarUIElement element navigation button area.
	/// </summary>
	public class NavigationButtonUIElement : ImageAndTextButtonUIElement
	{
		private TaskPaneNavigationTool tool;

		internal NavigationButtonUIElement (NavigationButtonAreaUIElement parent, TaskPaneNavigationTool tool) : base (parent)
		{
			this.Initialize(tool);
		}

		#region Tool		
	
		/// <summary>
		/// Gets the TaskPaneNavigationTool that this element represents.
		/// </summary>
		internal TaskPaneNavigationTool Tool
		{
			get { return this.tool; }
		}

        #region ToolbarsManager

        private UltraToolbarsManager ToolbarsManager
        {
            get
            {
                if (this.tool != null)
                    return this.Tool.ToolbarsManager;

                return null;
            }
        }

        #endregion ToolbarsManager

        internal void Initialize(TaskPaneNavigationTool tool)
		{
			this.tool = tool;
			this.PrimaryContext = tool;
		}
		#endregion Tool

		#region OnButtonClick

		/// <summary>
		/// Called when the user clicks on a button
		/// </summary>
		/// <returns>True if the button click should be rejected.</returns>
		protected override bool ButtonClick()
		{
			ToolBase tool = this.Tool;
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

			// Don't do anything when design time clicked or customizing
			if (tool != null && toolbarsManager != null && !toolbarsManager.Customizing)
			{				
				if (!tool.EnabledResolved)
					return base.ButtonClick();

				// make the clicked tool the active tool				
				if (toolbarsManager.ActiveTool != tool)
					this.ToolbarsManager.InternalSetActiveTool(tool, true, true, true);
				
				// Close all popups.
				//
				toolbarsManager.PopupManager.CloseAllPopups(true);

				this.DirtyChildElements();							

				if (this.tool != null)
					this.tool.OnToolClick();

				this.ResetButtonState();

				// force the button state of non-stateful buttons to just mouse
				// over
				if (this.tool != null && !this.tool.EnabledResolved)
				{
					this.buttonStateValue &= ~(UIElementButtonState.MouseDown | UIElementButtonState.HotTracked);

					// Must call DirtyChildElement here too since the element may not 
					// otherwise refresh itself.
					//
					if (this.parentElement != null)
						this.parentElement.DirtyChildElements(false);
				}
			}			

			return base.ButtonClick ();
		}

		#endregion OnButtonClick

		#region ButtonState

		/// <summary>
		/// Gets or sets the state of the element and indicates changes to the state.
		/// </summary>
		public override UIElementButtonState ButtonState
		{
			get
			{
				// If the style is WinCommonDialog (which is the only style that supports RadioButtons), 
				// then we should just delegate to the base that way the check states will work.
				// 
				if ( this.ButtonStyle == UIElementButtonStyle.WindowsCommonDialog )
					return base.ButtonState;

				if (this.ToolbarsManager != null && this.ToolbarsManager.ToolBeingEdited != null)
					return base.ButtonState & ~ UIElementButtonState.HotTracked;

				// if its in drawAsActive state then we want to show the button as if
				// its hot tracked		
				if (this.Tool.DrawAsActive)
					return base.ButtonState | UIElementButtonState.HotTracked;

				else
					return base.ButtonState; 
			}
			set
			{
				base.ButtonState = value;
			}
		}

		#endregion ButtonState

		#region ButtonStyle

		/// <summary>
		/// Specifies the phyiscal apperance of the UI elment.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;

				if (mgr == null)
					return Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;

				// hot tracked while another tool is active
				if ( this.Tool != mgr.ActiveTool && ( base.ButtonState & UIElementButtonState.HotTracked ) != 0 )
					return Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;

				return this.Tool.ButtonStyle;
			}
		}

		#endregion ButtonStyle

		#region DrawTheme

		// We don't render themes currently.
		// 
		/// <summary>
		/// Attempts to draw this element using themes, if appropriate.
		/// </summary>
		/// <remarks>
		/// <p class="note">
		/// <b>Note: </b> This method will only be called if the control containing this element
		/// has <b>ShouldThemesBeUsed</b> set to true and <see cref="UIElement.XPThemeName"/>
		/// is not null or empty.
		/// </p>
		/// </remarks>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/> which describes how to draw the element.</param>
		/// <returns>True if the element was drawn successfully; false otherwise.</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams) 
		{
			return false;
		}
		#endregion DrawTheme

		#region Enabled

		/// <summary>
		/// Gets or sets whether the element is enabled.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				if (this.tool == null || !this.tool.EnabledResolved)
					return false;

					return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		#endregion Enabled   

		#region InitAppearance

		/// <summary>
		/// Gets the appearance data used to draw this element.
		/// </summary>
		/// <param name="appearance">Appearance object that will be used to resolve the appearance of the element. </param>
		/// <param name="requestedProps">Flags indicating which properties to resolve.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraToolbarsManager mgr = this.ToolbarsManager;

			// if there is no manager this must be a designer
			if ( mgr == null || this.tool == null )
				return;

			object resolveAppearanceContext = null;
			UIElementButtonStyle buttonStyle = this.ButtonStyle;			
			if ( buttonStyle == UIElementButtonStyle.RibbonButtonToolbarTop ||
				buttonStyle == UIElementButtonStyle.RibbonButtonToolbarBottom )
			{
				// pass along the button type and state to indicate this is a drop button
                resolveAppearanceContext = new ToolBase.ResolveAppearanceRibbonButtonInfo(this.ButtonType, this.ButtonState);
			}

			// We need to pass in the flag indicating if tool is in drawAsActive state or not.
			// Otherwise ResolveAppearance will compute whether tool is in drawAsActive or not
			// internally and that will result in infinite loop for the dropdown tools. 
			//
			bool drawAsActive = this.tool.DrawAsActive;

			// When this is being pushed in, use the hot tracked state
			// to resolve the appearance
			tool.ResolveAppearance( false, ref appearance, ref requestedProps, drawAsActive, this.tool.IsPressed || this.IsMouseDownAndOver, resolveAppearanceContext );

			// If this is a visible navigation button on a task pane toolbar, we don't
			// want to modify the back color based on whether the button is active, mousedown, etc.
			// Those styles look better when a button in the style sheet is used.
			//
			if (this.tool.OwningTaskPaneToolbar.IsToolDisplayedInNavigationArea(this.tool) && 
				null != mgr.MSColors)
				return;

			// if its in drawAsActive state then we want to show the button as if
			// its hot tracked		
			if (drawAsActive && mgr.IsNonOffice2000Style)
			{
				if (this.IsMouseDownAndOver ||
					(this.IsMouseOver && this.tool.IsPressed && this.tool.PopupTool == null))
				{
					if (appearance.BackColor == XPItemColor.HighlightMouseOver ||
						appearance.BackColor == XPItemColor.HighlightStateToolPressed)
						appearance.BackColor = XPItemColor.HighlightMouseDown;

					// use a color similar to the highlight mouse down
					// In VS2005 style, use a stronger color.
					//
					else
					{
						if (mgr.StyleResolved != ToolbarStyle.VisualStudio2005)
							appearance.BackColor = UltraToolbarsManager.DarkenColor(appearance.BackColor, 25);
						else
							appearance.BackColor = UltraToolbarsManager.DarkenColor(appearance.BackColor, 30);
					}
				}
			}
		}

		#endregion InitAppearance		

		#region OnButtonStateChange
		
		/// <summary>
		/// Called when the button's state is changed
		/// </summary>
		protected override void OnButtonStateChange()
		{
			base.OnButtonStateChange ();			

			// If the underlying tool isn't a state button then we need
			// to dirty the child elements since the appearance could have
			// changed due to the deactivate.
			//
			if (!(this.Tool.UnderlyingTool is Infragistics.Win.UltraWinToolbars.StateButtonTool)
				&& this.IsDrawing == false)
			{
				this.Parent.DirtyChildElements();
			}
		}

		#endregion OnButtonStateChange

		#region OnDoubleClick

		/// <summary>
		/// Called when the button is double clicked.
		/// </summary>
		/// <param name="adjustableArea">true if the mouse is in an area that allows for resizing or moving of the element.</param>
		protected override void OnDoubleClick (bool adjustableArea)
		{
			if (this.Tool != null && !this.Tool.EnabledResolved)
				return;

			base.OnDoubleClick (adjustableArea);
		}
		#endregion OnDoubleClick

		#region OnMouseDown
		
		/// <summary>
		/// Called when the mouse is pressed over the element
		/// </summary>
		/// <param name="e">Information about the event</param>
		/// <param name="adjustableArea">true if the mouse is in an area that allows for resizing or moving of the element</param>
		/// <param name="captureMouseForElement">If this element could be clicked on if the mouse were up then this element can be returned in this parameter to capture the mouse</param>
		/// <returns>Returns true to stop other elements from being able to process the mousedown event</returns>
		protected override bool OnMouseDown(
			MouseEventArgs e, 
			bool adjustableArea,
			ref UIElement captureMouseForElement ) 
		{
			if (this.ToolbarsManager == null || this.ToolbarsManager.Customizing)
				return true;

			// Don't respond to mouse messages if the tool is disabled
			if (!this.Tool.EnabledResolved)
				return true;

			if (this.ToolbarsManager.ActiveTool != this.Tool)
				this.ToolbarsManager.InternalSetActiveTool (this.Tool, true, true, true);

			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}

		#endregion OnMouseDown

		#region OnMouseEnter

		/// <summary>
		/// Overridden. Called when the mouse enters the element.
		/// </summary>
		protected override void OnMouseEnter()
		{					
			UltraToolbarsManager mgr = this.ToolbarsManager;

			if (mgr == null || mgr.Customizing)
				return;

			// Show the tooltip				
			this.Tool.DisplayToolTip();

			if (this.Tool.EnabledResolved)
			{
				// If the active tool is a popup tool and we enter a button
				// while the popup tool is dropped down, that tool will close.
				//
				ToolbarsManager.InternalSetActiveTool(Tool, true, false);

				if (mgr.ActiveTool == null ||
					mgr.ActiveTool.Equals(this.Tool) == false)
				{
					return;
				}

				// Disallow the auto closing of the toolbar capture while
				// open submenus are being closed.
				mgr.AllowToolbarCaptureRelease = false;

				try
				{
					// The quick customize tool is dropped down within the context of
					// the ToolbarsManager, so we need to check its MenuAgent.
					//
					if (this.Tool.OwningToolbarInternal.QuickCustomizeTool != null &&
						this.Tool.OwningToolbarInternal.QuickCustomizeTool.IsOpen)
					{
						this.Tool.OwningToolbarInternal.QuickCustomizeTool.MenuAgent.CloseDropDown(true);
					}
					else
					{
						this.Tool.OwningToolbarInternal.CloseOpenSubmenuTools(this.Tool, true);
					}
				}
				finally
				{
					mgr.AllowToolbarCaptureRelease = true;
				}
			}
			else
				return;

			base.OnMouseEnter();
		}

		#endregion OnMouseEnter

		#region OnMouseHover
		/// <summary>
		/// Overridden. Called when we receive a mouse hover message
		/// </summary>
		protected override void OnMouseHover()
		{
			UltraToolbarsManager mgr = this.ToolbarsManager;

			if (mgr == null)
				return;

			mgr.ImmediateToolTipDisplayMode = true;

			// Show the tooltip				
			if (mgr.ActiveTool == null)
				Tool.DisplayToolTip();
		}
		#endregion OnMouseHover

		#region OnMouseLeave
		
		/// <summary>
		/// Called when the mouse leaves the element
		/// </summary>
		protected override void OnMouseLeave()
		{
			// Check for null otherwise a null reference exception
			// is generated when the mouse leaves the form
			UltraToolbarsManager mgr = this.ToolbarsManager;	

			if (mgr != null && !mgr.Customizing)
			{
				this.Tool.HideToolTip ();
				mgr.ImmediateToolTipDisplayMode = false;

				if ( !this.Tool.EnabledResolved)
					return;

				base.OnMouseLeave ();

				if (this.Tool.EnabledResolved && 
					(mgr.ActiveTool == this.Tool  || mgr.ActiveTool == this.Tool.UnderlyingTool))
				{
					this.Tool.DeactivateToolUnlessOwnerHasCapture();
				}
			}	
		}

		#endregion OnMouseLeave
		
		#region OnMouseMove
		
		/// <summary>
		/// Called when the mouse moves within the element
		/// </summary>
		/// <param name="e">Information about the event</param>
		protected override void OnMouseMove (MouseEventArgs e) 
		{		
			UltraToolbarsManager mgr = this.ToolbarsManager;
			if (mgr == null || mgr.Customizing)
				return;

			if (mgr.ActiveTool == null)
			{
				this.Tool.DisplayToolTip ();
				return;
			}

			// Only process the move when this button's tool is the active tool.
			//
			if (mgr.ActiveTool.Equals(this.Tool))
			{				
				this.Tool.DisplayToolTip();		
		
				// call the base class implementation
				base.OnMouseMove (e);
			}
		}

		#endregion OnMouseMove         

		#region UIRole

		/// <summary>
		/// The UIRole that the Element will have
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{ 
			get 
			{
				TaskPaneNavigationTool tool = this.Tool;
				return (tool != null)
					? tool.UIRoleOnToolbars
					: null;
			}
		}

		#endregion	//UIRole

        #region WantsMouseHoverNotification

        /// <summary>
        /// Gets a value indicating if the element wants to be notified of mouse hover events.
        /// </summary>
        protected override bool WantsMouseHoverNotification
        {
            get
            {
                UltraToolbarsManager mgr = this.ToolbarsManager;

                if (mgr == null || mgr.Customizing)
                    return false;

                return this.Tool != null;
            }
        }

        #endregion WantsMouseHoverNotification		
	}
}
