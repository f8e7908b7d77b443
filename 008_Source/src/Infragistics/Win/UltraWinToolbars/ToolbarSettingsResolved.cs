using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Contains properties that can be set on a <see cref="UltraToolbar"/> object and that resolve to property settings inherited or otherwise determined by the <see cref="UltraToolbarsManager"/>.
	/// </summary>
	/// <remarks>
	/// <para class="body">The <b>ToolbarSettingsResolved</b> class provides properties that are very similar to properties found on the <see cref="ToolSettingsResolved"/> class but apply to a <see cref="UltraToolbar"/> rather than a <see cref="UltraTool"/>. Generally, the <b>ToolbarSettings</b> object provides the top-level (<see cref="UltraToolbarsManager"/> level) settings for the toolbars. Then the settings on a <b>ToolbarSettings</b> instance of a <see cref="UltraToolbar"/> allow the developer to change behavior for a specific toolbar. The <b>ToolbarSettingsResolved</b> class is used to resolve the <see cref="ToolbarSettings"/> properties of the control and toolbar.</para>
	/// <para class="body">In general, retrieving a property value from this class means checking the setting of the toolbar first, then the setting of the <see cref="UltraToolbarsManager"/>, and substituting default values when neither provides one.</para>
	/// </remarks>
	/// <seealso cref="ToolbarSettingsResolved"/>
	/// <seealso cref="ToolSettings"/>
	/// <seealso cref="ToolSettingsResolved"/>
	/// <seealso cref="UltraToolbar"/>
	/// <seealso cref="UltraTool"/>
	/// <seealso cref="UltraToolbarsManager"/>
	public class ToolbarSettingsResolved
	{
		private UltraToolbar toolbar;

		/// <summary>
		/// Constructor.
		/// </summary>
		internal ToolbarSettingsResolved( UltraToolbar toolbar )
		{
			this.toolbar = toolbar;
		}
		
		/// <summary>
		/// Indicates whether all tools will allow the end user to invoke the customization dialog using the context menu when right-clicking on the toolbar.
		/// </summary>
		/// <remarks>
		/// <p class="body">Determines whether context menu will be available to all tools even if specific tools on a particular toolbar do not allow access to the customization dialog.</p>
		/// <p class="body">If set to default, then the setting will be determined by the <see cref="UltraToolbarsManager"/>. A value of False (or <b>false</b> in VBScript) indicates the customization dialog will not be available to end users. Setting this to True (or <b>true</b> in VBScript) allows the end users to access the customization dialog.</p>
		/// </remarks>
		public bool AllowCustomizeResolved
		{
			get
			{
				// If we are in design mode and the toolbar is inherited, return false if 
				// we are not customizing.
				//
				if ( this.toolbar.ToolbarsManager.IsDesignMode )
				{
					if ( this.toolbar.Inherited )
						return false;

					// If we are in customize mode, the Customize menu needs to be available.
					//
					if ( this.toolbar.ToolbarsManager.Customizing )
						return true;
				}
				

				// Default now attempts to show the Toolbar customize items
				// in the context menu, so we should return false if the toolbar is a TaskPaneToolbar
				bool defaultAllowCustomize = true;
				if ( this.toolbar is UltraTaskPaneToolbar || 
					 this.toolbar.OwningTaskPaneToolbar != null )
					defaultAllowCustomize = false;

				return ResolveDefaultableBoolean( 
					this.toolbar.Settings.AllowCustomize,
					this.toolbar.ToolbarsManager.ToolbarSettings.AllowCustomize,
					defaultAllowCustomize
				);
			}
		}
		
		/// <summary>
		/// Indicates whether the UltraToolbar can be docked at the top of the form if the <see cref="UltraToolbarsManager"/>.<see cref="UltraToolbarsManager.DockWithinContainer"/> property points to a control within the form or if the <see cref="UltraToolbarsManager.DockWithinContainerBaseResolved"/> indicates the form.
		/// </summary>
		/// <remarks>
		/// <p class="body">If set to Default, the <b>UltraToolbarsManager</b> will determine the setting. A value of False (or <b>false</b> in VBScript) indicates that the toolbar cannot be docked to the top of the form. If this is set to True (or <b>true</b> in VBScript), the UltraToolbar can be docked to the top of the form.</p>
		/// </remarks>
		public bool AllowDockTopResolved
		{
			get
			{
				if ( this.toolbar.TearawayToolOwnerInternal is PopupControlContainerToolBase )
					return false;

				return ResolveDefaultableBoolean( 
					this.toolbar.Settings.AllowDockTop,
					this.toolbar.ToolbarsManager.ToolbarSettings.AllowDockTop,
					// True default.
					//
					true
				);
			}
		}
		

		/// <summary>
		/// Indicates whether the UltraToolbar can be docked at the bottom of the form if the <see cref="UltraToolbarsManager"/>.<see cref="UltraToolbarsManager.DockWithinContainer"/> property points to a control within the form or if the <see cref="UltraToolbarsManager.DockWithinContainerBaseResolved"/> indicates the form.
		/// </summary>
		/// <remarks>
		/// <p class="body">If set to Default, the <b>UltraToolbarsManager</b> will determine the setting. A value of False (or <b>false</b> in VBScript) indicates that the toolbar cannot be docked to the bottom of the form. If this is set to True (or <b>true</b> in VBScript), the UltraToolbar can be docked to the bottom of the form.</p>
		/// </remarks>
		public bool AllowDockBottomResolved
		{
			get
			{
				if ( this.toolbar.TearawayToolOwnerInternal is PopupControlContainerToolBase )
					return false;

				return ResolveDefaultableBoolean( 
					this.toolbar.Settings.AllowDockBottom,
					this.toolbar.ToolbarsManager.ToolbarSettings.AllowDockBottom,
					// True default.
					//
					true
				);
			}
		}
		
		/// <summary>
		/// Indicates whether the UltraToolbar can be docked to the left side of the form if the <see cref="UltraToolbarsManager"/>.<see cref="UltraToolbarsManager.DockWithinContainer"/> property points to a control within the form or if the <see cref="UltraToolbarsManager.DockWithinContainerBaseResolved"/> indicates the form.
		/// </summary>
		/// <remarks>
		/// <p class="body">If set to Default, the <see cref="UltraToolbarsManager"/> will determine the setting. A value of False (or <b>false</b> in VBScript) indicates that the toolbar cannot be docked to the left of the form. If this is set to True (or <b>true</b> in VBScript), the UltraToolbar can be docked to the left of the form.</p>
		/// </remarks>
		public bool AllowDockLeftResolved
		{
			get
			{
				// Default for allow docking to left and right should be False when the
				// tool is torn off as a popup tool.
				//
				if ( this.toolbar.TearawayToolOwnerInternal is PopupControlContainerToolBase )
					return false;

				return ResolveDefaultableBoolean( 
					this.toolbar.Settings.AllowDockLeft,
					this.toolbar.ToolbarsManager.ToolbarSettings.AllowDockLeft,
					// True default.
					//
					true
				);
			}
		}
		
		/// <summary>
		/// Indicates whether the UltraToolbar can be docked on the right side of the form if the <see cref="UltraToolbarsManager"/>.<see cref="UltraToolbarsManager.DockWithinContainer"/> property points to a control within the form or if the <see cref="UltraToolbarsManager.DockWithinContainerBaseResolved"/> indicates the form.
		/// </summary>
		/// <remarks>
		/// <p class="body">If set to Default, the <b>UltraToolbarsManager</b> will determine the setting. A value of False (or <b>false</b> in VBScript) indicates that the toolbar cannot be docked to the right of the form. If this is set to True (or <b>true</b> in VBScript), the UltraToolbar can be docked to the right of the form.</p>
		/// </remarks>
		public bool AllowDockRightResolved
		{
			get
			{
				// Default for allow docking to left and right should be False when the
				// tool is torn off as a popup tool.
				//
				if ( this.toolbar.TearawayToolOwnerInternal is PopupControlContainerToolBase )
					return false;

				return ResolveDefaultableBoolean( 
					this.toolbar.Settings.AllowDockRight,
					this.toolbar.ToolbarsManager.ToolbarSettings.AllowDockRight,
					// True default.
					//
					true
				);
			}
		}

		/// <summary>
		/// Indicates whether the UltraToolbar can be reassigned to a TearawayTool and displayed as a floating window on the form.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the value is set to Default, the <b>UltraToolbarsManager</b> will determine the setting. If this is set to False (or <b>false</b> in VBScript), the UltraToolbar cannot be displayed as a floating window because the end-user will not be able to drag it away from its current location. A value of True (or <b>true</b> in VBScript) indicates that the toolbar can be torn off and displayed in a floating window.</p>
		/// </remarks>
		public bool AllowFloatingResolved
		{
			get
			{
				// Default for allow floating should be false when we are designing
				// and the toolbar is inherited from the parent form.
				//
				if ( this.toolbar.ToolbarsManager.IsDesignMode && this.toolbar.Inherited )
					return false;

				return ResolveDefaultableBoolean( 
					this.toolbar.Settings.AllowFloating,
					this.toolbar.ToolbarsManager.ToolbarSettings.AllowFloating,
					// True default.
					//
					true
				);
			}
		}
			
		/// <summary>
		/// Indicates whether the toolbar can be hidden.
		/// </summary>
		/// <remarks>
		/// <para class="body">If this is set to Default, the <b>UltraToolbarsManager</b> will determine the setting. A value of False (or <b>false</b> in VBScript) indicates that the toolbar will not be hidden, even if the user hides all the tools on the toolbar. As a result, the default behavior is to hide the tools on the 
		/// toolbar and force the toolbars to hide.</para>
		/// <para class="body">If this is set to True (or <b>true</b> in VBScript), you must take action to resolve this setting. If all tools are hidden on the toolbar, the toolbar will not be visible. However, this will cause the remaining visible toolbars on the docking line to shift toward the middle of the line.</para>
		/// <p class="body"><b>Note: </b>If a toolbar is set to hidden during the form's load event, no display will occur. This is because the display process occurs after the form completes the load code. After the form completes loading and all toolbars are hidden, the show method occurs. This prevents ShowToolbar from being called before the form is completely loaded.</p>
		/// <p class="body"><b>Note: </b>This setting also determines whether the end-user will be able to hide this toolbar via the context menu.</p>
		/// </remarks>
		public bool AllowHidingResolved
		{
			get
			{
				// When we are designing, hiding is allowed only if the toolbar 
				// is not inherited from the parent form.
				//
				if ( this.toolbar.ToolbarsManager.IsDesignMode )
					return !this.toolbar.Inherited;

				return ResolveDefaultableBoolean( 
					this.toolbar.Settings.AllowHiding,
					this.toolbar.ToolbarsManager.ToolbarSettings.AllowHiding,
					// True default.
					//
					true
				);
			}
		}
		/// <summary>
		/// Returns a value indicating the border style to use when the toolbar is docked.
		/// </summary>
		/// <remarks>
		/// <p class="body">This value is resolved by checking the following hierarchy until a non-Default value is found:<br/>
		/// 1) Toolbar.Settings<br/>
		/// 2) ToolbarsManager.ToolbarSettings</p>
		/// </remarks>
		public UIElementBorderStyle BorderStyleDockedResolved
		{
			get
			{
				if (this.toolbar.Settings.BorderStyleDocked != UIElementBorderStyle.Default) 
					return this.toolbar.Settings.BorderStyleDocked;

				if (this.toolbar.ToolbarsManager.ToolbarSettings.BorderStyleDocked != UIElementBorderStyle.Default) 
					return this.toolbar.ToolbarsManager.ToolbarSettings.BorderStyleDocked;

				if (this.toolbar.ToolbarsManager.IsNonOffice2000Style)
					return UIElementBorderStyle.None;
												
				return UIElementBorderStyle.RaisedSoft;
			}
		}

        /// <summary>
        /// Indicates whether the tools will automatically be moved over to fill an 
        /// entire row depending on their minimum size. If set to <b>true</b>, then 
        /// all possible tools on a row will grow so that the entire row is utilized.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note</b> This will not cause any tools to appear in a docking area for 
        /// which they cannot resize to fit. This property merely allows for more 
        /// efficient utilization of the available space on the toolbar by allowing tools 
        /// to grow to fill entire rows. The last tool on a row may not be able to take up 
        /// the remainder of a particular row, for example, if the available space is 
        /// less than that tool's minimum size, but there is no way for the toolbars 
        /// manager to detect this and either move the tool to the next row or 
        /// artificially fill the space remaining in the row with an invisible spacer (it 
        /// is, in fact, possible to create a custom tool to do just that, but the tools 
        /// manager does not provide such a tool out-of-the-box).</para>
        /// <para class="body">You can accomplish
        /// this for specific tools by setting their fixed size to 0 (zero). The most 
        /// efficient way to accomplish this for all tools of a particular type 
        /// throughout the entire toolbars manager is by setting the <see cref="T:Infragistics.Win.UltraWinToolbars.ToolSettings.FixedSize"/> 
        /// property on the <see cref="T:Infragistics.Win.UltraWinToolbars.UltraToolbar.ToolbarsManager"/>.<see cref="T:Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.ToolbarSettings"/>.<see cref="T:Infragistics.Win.UltraWinToolbars.ToolbarSettings.ToolSettings"/> for that type of 
        /// tool.</para>
        /// </remarks>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.UltraTool"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.ButtonTool"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.LabelTool"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.StateButtonTool"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.StateEditorTool"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.PopupMenuTool"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.PopupColorPickerTool"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.PopupControlContainerTool"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.ComboBoxTool"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.ControlContainerTool"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.ListTool"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.EditTool"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.MdiWindowListTool"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.MdiButtonGroupTool"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.MdiCaptionAreaTool"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.MdiRestoreTool"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.MdiMinimizeTool"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.MdiCloseTool"/>
        public bool FillEntireRowResolved 
        {
            get
            {
                // If we are resolving this for the main menu then always return true because
                // its sole purpose is stretch-to-fit.
                //
                if ( this.toolbar.IsMainMenuBarInternal )
                    return true;

                // always resolve true for the toolbar if its a TaskPaneToolbar or we are within 
                // one since there is only ever one row and we probaly want the buttons
                // to fill that row.
                if ( this.toolbar is UltraTaskPaneToolbar || 
                    this.toolbar.OwningTaskPaneToolbar != null )
                    return true;
				
                return ResolveDefaultableBoolean( 
                    this.toolbar.Settings.FillEntireRow,
                    this.toolbar.ToolbarsManager.ToolbarSettings.FillEntireRow,
                    // False default.
                    //
                    false
                );
            }
        }
        
        /// <summary>
		/// Returns a value indcating whether the left grab handle (vertical drag bar) is displayed on a floating toolbar and optionally how it should be displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">This value is resolved by checking the following hierarchy until a non-Default value is found:<br/>
		/// 1) Toolbar.Settings<br/>
		/// 2) ToolbarsManager.ToolbarSettings<br/>
		/// If there is still a Default value, then UltraToolbarsManager.StyleResolved dictates how the property is resolved.</p>
		/// </remarks>
		public GrabHandleStyle GrabHandleStyleResolved
		{
			get 
			{
				UltraToolbarsManager manager = this.toolbar.ToolbarsManager;

				if ( manager == null )
					return GrabHandleStyle.None;
				
				GrabHandleStyle styleVal = (GrabHandleStyle)StyleUtils.GetCachedPropertyVal (manager, StyleUtils.CustomProperty.GrabHandleStyle, GrabHandleStyle.Default, GrabHandleStyle.Default, GrabHandleStyle.Default);
				ResolutionOrderInfo order = StyleUtils.GetResolutionOrder (manager);
				if ( order.UseStyleBefore && styleVal != GrabHandleStyle.Default )
					return styleVal;
					
				if ( order.UseControlInfo )
				{
					if ( this.toolbar.Settings.GrabHandleStyle != GrabHandleStyle.Default  )
						return this.toolbar.Settings.GrabHandleStyle;

					if ( manager.ToolbarSettings.GrabHandleStyle != GrabHandleStyle.Default  )
						return manager.ToolbarSettings.GrabHandleStyle;
				}

				// ok, were left with a Default value in the GrabHandleStyle we climb through the style ordering
				if ( order.UseStyleAfter && styleVal != GrabHandleStyle.Default )
					return styleVal;

				// for task pane toolbars, if the manager doesn't have an MSColors object 
				// we just ignore the style.
				if ( this.toolbar.OwningTaskPaneToolbar != null && manager.MSColors == null )
					return GrabHandleStyle.None;

				if ( manager.StyleResolved == ToolbarStyle.OfficeXP )
					return GrabHandleStyle.OfficeXP;
				else if ( manager.MSColors != null )
				{	
					if ( manager.StyleResolved == ToolbarStyle.Office2003 ||
						 manager.StyleResolved == ToolbarStyle.Office2007 ||
						 manager.StyleResolved == ToolbarStyle.ScenicRibbon ||
						 !this.toolbar.IsMainMenuBarInternal )
						return GrabHandleStyle.Office2003;
					else
						return GrabHandleStyle.None;
				}
				else
					return GrabHandleStyle.Office2000;
			}
		}
								
		/// <summary>
		/// Specifies the padding on the bottom of the toolbar.
		/// </summary>
		/// <remarks>
		/// <para class="body">Padding between the bottom border of the toolbar and the bottom row of tools. Padding influences both the docked and floating toolbars. This value is resolved by checking the <see cref="UltraToolbarsManager"/>.<see cref="UltraToolbarsManager.ToolbarSettings">ToolbarSettings</see> until a value other than -1 is found.</para>
		/// <para class="note"><b>Note: </b>When tools are aligned on the bottom of the toolbar, the bottom padding is used to offset the position of the tools from the bottom of the toolbar's non-client area. Lengthening the bottom padding will have no effect on the size of the toolbar.</para>
		/// </remarks>
		public int PaddingBottomResolved
		{
			get
			{
				if ( this.toolbar.Settings.PaddingBottom != -1 )
					return this.toolbar.Settings.PaddingBottom;
				else if ( this.toolbar.ToolbarsManager.ToolbarSettings.PaddingBottom != -1 )
					return this.toolbar.ToolbarsManager.ToolbarSettings.PaddingBottom;
				else 
				{
					if ( this.toolbar.IsFloating )
						return 0;
						
					if ( this.toolbar.ToolbarsManager.MSColors != null && this.toolbar.IsMainMenuBarInternal )
						return 0;

					if ( this.toolbar.ToolbarsManager.MSColors != null && !this.toolbar.IsFloating )
					{
						if ( this.toolbar.IsVertical )
							return this.toolbar.ToolbarsManager.DefaultToolBarPadding + 2;
						else
							return this.toolbar.ToolbarsManager.DefaultToolBarPadding + 1;
					}

					return this.toolbar.ToolbarsManager.DefaultToolBarPadding;
				}
			}
		}

		/// <summary>
		/// Specifies the padding on the top of the toolbar.
		/// </summary>
		/// <remarks>
		/// <para class="body">Padding between the top border of the toolbar and the top row of tools. Padding influences both the docked and floating toolbars. This value is resolved by checking the <see cref="UltraToolbarsManager"/>.<see cref="UltraToolbarsManager.ToolbarSettings">ToolbarSettings</see> until a value other than -1 is found.</para>
		/// <para class="note"><b>Note: </b>When tools are aligned on the top of the toolbar, the top padding is used to offset the position of the tools from the top of the toolbar's non-client area. Lengthening the top padding will have no effect on the size of the toolbar.</para>
		/// </remarks>
		public int PaddingTopResolved
		{
			get
			{
				if ( this.toolbar.Settings.PaddingTop != -1 )
					return this.toolbar.Settings.PaddingTop;
				else if ( this.toolbar.ToolbarsManager.ToolbarSettings.PaddingTop != -1 )
					return this.toolbar.ToolbarsManager.ToolbarSettings.PaddingTop;
				else
				{
					if ( this.toolbar.IsFloating )
						return 0;

					// The main menu bar needs no padding in the WindowsVista style.
					if ( this.toolbar.IsMainMenuBar && this.toolbar.ToolbarsManager.StyleResolved == ToolbarStyle.WindowsVista )
						return 0;

					return this.toolbar.ToolbarsManager.DefaultToolBarPadding;
				}
			}
		}

		/// <summary>
		/// Specifies the padding on the left of the toolbar
		/// </summary>
		/// <remarks>
		/// <para class="body">Padding between the left border of the toolbar and the first tool in the toolbar. Padding influences only docked toolbars. This value is resolved by checking the <see cref="UltraToolbarsManager"/>.<see cref="UltraToolbarsManager.ToolbarSettings">ToolbarSettings</see> until a value other than -1 is found.</para>
		/// <para class="note"><b>Note: </b>To suppress the padding between the left edge of the main docking window and any undocked toolbars, you can set this property to 0. This will cause the leftmost toolbar to begin immediately adjacent to the dock area's left toolbar.</para>
		/// </remarks>
		public int  PaddingLeftResolved
		{
			get
			{
				if ( this.toolbar.Settings.PaddingLeft != -1 )
					return this.toolbar.Settings.PaddingLeft;
				else if ( this.toolbar.ToolbarsManager.ToolbarSettings.PaddingLeft != -1 )
					return this.toolbar.ToolbarsManager.ToolbarSettings.PaddingLeft;
				else
				{
					if ( this.toolbar.IsFloating )
						return 0;
					
					if ( this.toolbar.ToolbarsManager.MSColors != null )
					{
						if ( ! this.toolbar.IsMainMenuBarInternal && !this.toolbar.IsFloating && this.toolbar.OwningTaskPaneToolbar == null && this.toolbar.GrabHandleWidth == 0 )
							return 2;
						else
							return this.toolbar.ToolbarsManager.DefaultToolBarPadding - 1;
					}
					
					return this.toolbar.ToolbarsManager.DefaultToolBarPadding;
				}
			}
		}

		/// <summary>
		/// Specifies the padding on the right side of the toolbar
		/// </summary>
		/// <remarks>
		/// <para class="body">Padding between the right border of the toolbar and the last tool in the toolbar. Padding influences only docked toolbars. This value is resolved by checking the value of the <see cref="UltraToolbarsManager"/>.<see cref="UltraToolbarsManager.ToolbarSettings">ToolbarSettings</see> until a value other than -1 is found.</para>
		/// <para class="note"><b>Note: </b>To suppress the padding between the right edge of the main docking window and any undocked toolbars, you can set this property to 0. This will cause the rightmost toolbar to begin immediately adjacent to the dock area's right toolbar.</para>
		/// </remarks>
		public int  PaddingRightResolved
		{
			get
			{
				if ( this.toolbar.Settings.PaddingRight != -1 )
					return this.toolbar.Settings.PaddingRight;
				else if ( this.toolbar.ToolbarsManager.ToolbarSettings.PaddingRight != -1 )
					return this.toolbar.ToolbarsManager.ToolbarSettings.PaddingRight;
				else
				{
					if ( this.toolbar.IsFloating )
						return 0;

					if ( this.toolbar.ToolbarsManager.MSColors != null )
						return this.toolbar.ToolbarsManager.DefaultToolBarPadding - 1;
					
					return this.toolbar.ToolbarsManager.DefaultToolBarPadding;
				}
			}
		}
		/// <summary>
		/// Returns a value indicating where a caption should appear 
		/// relative to a tool's image
		/// </summary>
		/// <remarks>
		/// <p class="body">This value is resolved by checking the following 
		/// hierarchy until a non-Default value is found:<br/>
		/// 1) Toolbar.Settings<br/>
		/// 2) ToolbarsManager.ToolbarSettings<br/></p>
		/// </remarks>
		public TextPlacement CaptionPlacementResolved
		{
			get
			{
				if ( this.toolbar.Settings.CaptionPlacement != TextPlacement.Default ) 
					return this.toolbar.Settings.CaptionPlacement;

				// use the toolbar manager's settings 
				if ( this.toolbar.ToolbarsManager.ToolbarSettings.CaptionPlacement != TextPlacement.Default )
					return this.toolbar.ToolbarsManager.ToolbarSettings.CaptionPlacement;

				return TextPlacement.RightOfImage;
			}
		}
		
		/// <include file='Doc/UltraWinToolbars/ToolbarSettingsResolved.xml' path='/Infragistics/ToolbarSettingsResolved/ShowToolTipsResolved/*' />
		public bool ShowToolTipsResolved
		{
			get
			{
				if ( this.toolbar.Settings.ShowToolTips != DefaultableBoolean.Default ) 
					return this.toolbar.Settings.ShowToolTips == DefaultableBoolean.True;

				// use the toolbar manager ToolbarSettings setting if available
				if ( this.toolbar.ToolbarsManager.ToolbarSettings.ShowToolTips != DefaultableBoolean.Default )
					return this.toolbar.ToolbarsManager.ToolbarSettings.ShowToolTips == DefaultableBoolean.True;

				// otherwise use the toolbar manager setting
				if ( this.toolbar.ToolbarsManager != null && ! this.toolbar.ToolbarsManager.ShowToolTips )
					return false;

				return true;
			}
		}

		/// <summary>
		/// Indicates the display mode for tools on the toolbar.
		/// </summary>
		public ToolDisplayStyle ToolDisplayStyleResolved
		{
			get
			{
				if ( this.toolbar.Settings.ToolDisplayStyle != ToolDisplayStyle.Default ) 
					return this.toolbar.Settings.ToolDisplayStyle;

				// use the toolbar manager's settings 
				if ( this.toolbar.ToolbarsManager.ToolbarSettings.ToolDisplayStyle != ToolDisplayStyle.Default  )
					return this.toolbar.ToolbarsManager.ToolbarSettings.ToolDisplayStyle;

				return ToolDisplayStyle.DefaultForToolType;
			}
		}

		/// <summary>
		/// Determines the number of pixels representing the borders between tools on a toolbar.
		/// </summary>
		public int ToolSpacingResolved
		{
			get
			{
				if ( this.toolbar.Settings.ToolSpacing != -1 )
					return this.toolbar.Settings.ToolSpacing;

				// use the toolbar manager's settings 
				if ( this.toolbar.ToolbarsManager.ToolbarSettings.ToolSpacing != -1  )
					return this.toolbar.ToolbarsManager.ToolbarSettings.ToolSpacing;

				return 0;
			}
		}

		/// <summary>
		///  Indicates the orientation of all tools on the toolbar
		/// </summary>
		public ToolOrientation ToolOrientationResolved
		{
			get
			{
				if ( this.toolbar.Settings.ToolOrientation != ToolOrientation.Default ) 
					return this.toolbar.Settings.ToolOrientation;

				// use the toolbar manager's settings 
				if ( this.toolbar.ToolbarsManager.ToolbarSettings.ToolOrientation !=  ToolOrientation.Default )
					return this.toolbar.ToolbarsManager.ToolbarSettings.ToolOrientation;
				
				return ToolOrientation.BaseOnToolbarOrientation;
			}
		}

		/// <include file='Doc/UltraWinToolbars/ToolbarSettingsResolved.xml' path='/Infragistics/ToolbarSettingsResolved/UseLargeImagesResolved/*' />
		public bool UseLargeImagesResolved
		{
			get
			{
				if ( this.toolbar.Settings.UseLargeImages != DefaultableBoolean.Default ) 
					return this.toolbar.Settings.UseLargeImages == DefaultableBoolean.True;

				// use the toolbar manager ToolbarSettings setting if available
				if ( this.toolbar.ToolbarsManager.ToolbarSettings.UseLargeImages != DefaultableBoolean.Default )
					return this.toolbar.ToolbarsManager.ToolbarSettings.UseLargeImages == DefaultableBoolean.True;

				// otherwise use the toolbar manager setting
				return this.toolbar.ToolbarsManager != null && this.toolbar.ToolbarsManager.UseLargeImagesOnToolbarResolved;
			}
		}

        private static bool ResolveDefaultableBoolean( DefaultableBoolean primaryBool,
            DefaultableBoolean secondaryBool, bool defaultBool )
        {
            switch ( primaryBool )
            {
                case DefaultableBoolean.True:
                    {
                        return true;
                    }
                    
                case DefaultableBoolean.Default:
                    {
                        switch ( secondaryBool )
                        {
                            case DefaultableBoolean.True:
                                {
                                    return true;
                                }
                                
                            case DefaultableBoolean.Default:
                                {
                                    return defaultBool;
                                }
                        }

                        return false;
                    }
            }

            return false;
        }
	}
}
