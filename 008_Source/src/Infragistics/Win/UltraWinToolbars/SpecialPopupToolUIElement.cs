using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
	/// Serves as the UIElement for popup tools that need to be drawn as tools on user interface element. An excample of this is the 
	/// <see cref="FontAdvancedToolCtrl"/> tool.
	/// </summary>
	/// <remarks>
	/// <p>When you implement the necessary classes to elevate a formatting tool to the ribbon interface, you must implement one of
	/// these classes in order to provide customization with regard to shading, borders, and additional desired behavior.</p>
	/// 
	/// <p class="body">In addition to this class, you must also implement a corresponding <see cref="StateButtonTool"/> class.</p>
	/// </remarks>
    public abstract class SpecialPopupToolUIElement : UIElement
    {
		#region Member Variables

		private PopupToolBase tool = null;
		#endregion Member Variables

		#region Constructor
		internal SpecialPopupToolUIElement(UIElement parent, PopupToolBase tool)
			: base(parent)
		{
			this.Initialize(tool);
        }


		internal virtual bool ActiveBorders
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;
				return mgr != null && mgr.ToolBeingEdited == null &&
					( mgr.ToolOwnerWithCapture == null || this.tool != null && this.tool.IsWithinOwner( mgr.ToolOwnerWithCapture ) );
			}
		}

		#endregion Constructor

		#region Base Class Overrides

		#region BorderStyle

		/// <summary>
        /// Indicates the border style for the user interface element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                UltraToolbarsManager mgr = this.ToolbarsManager;

                if (mgr != null && mgr.StyleResolved == ToolbarStyle.ScenicRibbon && Utilities.IsHighContrast)
                    return UIElementBorderStyle.Solid;

                return base.BorderStyle;
            }
        }

        #endregion // BorderStyle

		#region ButtonState

		private UIElementButtonState ButtonState
		{
			get
			{
				UIElementButtonState buttonState = UIElementButtonState.Normal;

				if ( this.tool != null)
				{
					if ( this.tool.IsOpen || this.tool.IsOpening )
						buttonState |= ( UIElementButtonState.Checked | UIElementButtonState.Hot );
					else if ( this.tool.DrawAsActive )
						buttonState |= UIElementButtonState.Hot;
				}

				return buttonState;
			}
		}

		#endregion ButtonState

		#region ButtonStyle

		private UIElementButtonStyle ButtonStyle
		{
			get { return this.Tool.ButtonStyle; }
		}

		#endregion ButtonStyle


        #region ButtonType

        private UIElementButtonType ButtonType
        {
            get
            {
                return UIElementButtonType.PushButton;
            }
        }

        #endregion // ButtonType

		#region ShouldDrawRoundedBorders

		private bool ShouldDrawRoundedBorders
		{
			get
			{
				ToolBase tool = this.Tool;

				if ( tool == null )
					return false;

				UIElementButtonStyle buttonStyle = this.Tool.ButtonStyle;

				switch ( buttonStyle )
				{
					case UIElementButtonStyle.Office2007RibbonButton:
					case UIElementButtonStyle.ScenicRibbonButtonEmbossed:
					case UIElementButtonStyle.ScenicRibbonButtonFlat:
					{
						if ( Utilities.IsHighContrast )
							return false;
						break;
					}
					default:
						return false;
				}

				UIElementButtonState buttonState = this.ButtonState;

				if ( ( this.tool.DrawAsActive && ( UIElementButtonState.Checked & buttonState ) == UIElementButtonState.Checked )
					|| ( UIElementButtonState.Hot & buttonState ) == UIElementButtonState.Hot
					|| Utilities.IsHighContrast )
				{
					return true;
				}

				return false;
			}
		}

		#endregion ShouldDrawRoundedBorders

		#region Tool

		internal PopupToolBase Tool
		{
			get { return this.tool; }
		}

		#endregion Tool

		#region ToolbarsManager

		/// <summary>
		/// Returns the toolbars manager instance the element is related to.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if ( this.tool == null )
					return null;

				return this.tool.ToolbarsManager;
			}
		}

		#endregion ToolbarsManager

        #region Initialize

        internal void Initialize(PopupToolBase tool)
		{
            this.tool = tool;
			this.PrimaryContext = tool;
		}

		#endregion // Initialize

		#region ClipSelf

		/// <summary>
		/// Returns true if the element should be clipped to its rectangle.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				return this.ShouldDrawRoundedBorders;
			}
		}

		#endregion // ClipSelf

		#region Not Used

#pragma warning disable 1591
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override int GetNonClientHitTestCode(Point point)
		{
			return (int)NonClientArea.Client;
		}


		#endregion Not Used


		#region OnMouseDown
		/// <summary>
		/// Called when the mouse left button down event occurs over this element.
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
		/// <param name="adjustableArea">Indicates whether we are mouse down over the element is part of a splitter that allows resizing.</param>
		/// <param name="captureMouseForElement">Reference to the element that wants to capture mouse and receive subsequent mouse move and mouse up messages.</param>
		/// <returns>True if the message was handled and needs to be eaten by the element.</returns>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if ( e.Button == MouseButtons.Left && this.Tool != null && this.Tool.EnabledResolved )
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;

				if ( mgr != null && !mgr.Customizing )
				{
					if ( this.Tool.IsOpen )
					{
						this.Tool.CloseDropDown( );
					}
					else
					{
						Control control = this.ControlElement != null ? this.ControlElement.Control : null;

						if ( control != null && control.IsHandleCreated )
						{
							Rectangle rectScreen = control.RectangleToScreen( this.Rect );

							Point dropdPoint = this.Tool.GetDropDownPoint( rectScreen );
							
							this.Tool.DropDown( control, dropdPoint, rectScreen,
                                default( Infragistics.Win.DropDownPosition ), false, true, this.Tool.ToolbarsManager.RightAlignedMenusResolved, true, null );

							this.Invalidate( ); // To switch to pressed state
						}
					}

					return true;
				}
			}

			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}

        #endregion // OnMouseDown

		#region OnMouseHover

		/// <summary>
		/// Notifies the element to update tooltip if text has changed.
		/// </summary>
		protected override void OnMouseHover()
		{
			if ( this.Tool != null && this.Tool.ShouldDisplayToolTip)
			{
				// If the tooltip is being displayed because the Control's tooltip
				// is being delayed (which is the Immediate tooltip display mode) 
				// then we must turn off the delay. This allows us to set up
				// both a Control tooltip and a tool tooltip and still get it to
				// show if the tool tip is larger. 
				// In Immediate mode, we would normally want the Control tooltip
				// to be displayed for a short duration only, hence turning that
				// off.
				bool immediateMode = this.ToolbarsManager.ImmediateToolTipDisplayMode;

				if ( !immediateMode )
					this.ToolbarsManager.ImmediateToolTipDisplayMode = true;

				this.Tool.DisplayToolTip();

				// Restore to the old setting if neccessary
				if ( !immediateMode )
					this.ToolbarsManager.ImmediateToolTipDisplayMode = false;
			}
		}

		#endregion // OnMouseHover

		#region OnMouseLeave
		/// <summary>
		/// Notifies the UIElement when the mouse is leaving the element.
        /// </summary>
        protected override void OnMouseLeave()
        {
			// Clear the flag that ensures that the tool is disaplyed as active during
			// paint
			//
			this.Tool.ForceDrawAsActive = false;

			UltraToolbarsManager mgr = this.ToolbarsManager;

			if ( mgr != null && !mgr.Customizing )
			{
				// Hide any ToolTips showing with respect to the tool.
				//
				this.Tool.HideToolTip();

				if ( this.ActiveBorders )
				{
					// If the active tool is that of mine, clear it - otherwise leave it set.
					// This prevents us from clearing it if the active tool belongs to another
					// tool and yet is still positioned over us e.g. An expanding tab group.
					//
					if ( mgr.ActiveTool == this.tool )
						mgr.InternalSetActiveTool( this.tool, false, false );

					this.Invalidate();
				}
			}

            base.OnMouseLeave();
        }

		#endregion // OnMouseLeave
 
		#region OnMouseEnter

		/// <summary>
        /// Notifies the UIElement when the mouse is hovering over the element.
        /// </summary>
        protected override void OnMouseEnter()
        {
			UltraToolbarsManager mgr = this.ToolbarsManager;

			if ( mgr != null && !mgr.Customizing )
			{
				if ( mgr.IsInEditMode )
				{
					// If we're in editing mode, then set the active tool to this
					// tool. This needs to happen before the OnToolMouseEnter is
					// invoked for the base because that can cause the control area
					// elements to get recreated (through a call to DirtyChildElements)
					// which may call GetControlElementsRect on this tool. And that method
					// checks to see if the active tool is the same tool as this tool and
					// only adds a corresponding chopped rect if this is the active tool.
					//
					mgr.InternalSetActiveTool( this.tool, true, false );
				}
				else if ( this.ActiveBorders )
				{
					mgr.InternalSetActiveTool( this.tool, true, true );
					this.Invalidate();

					// If activeTool is null that mens that DirtyToolbars got deferred to all the toolbars.
					// Also DirtyToolbars would have updated the active tool to be this tool because of
					// deferring dirty toolbars to all the toolbars in DirtyToolbars. Don't collapse the
					// expanding tab here because it would be closing the toolabr that the tool is in
					// while the tool is being entered.
					//
					if ( null == mgr.ActiveTool || mgr.ActiveTool == tool )
					{
						// Prevent the call to share tool mouse leave
						// from clearing the active tool (set above) since we want
						// it to remain set.
						//
						this.ToolbarsManager.AllowToolbarCaptureRelease = false;

						try
						{
							// Now check to see if we need to close up the expanding ribbon sides
							// or close the opened submenu, if any.
							//
							if ( this.Tool.OwnerIsToolbarInternal )
							{
								if ( null != this.Tool.OwningToolbarInternal.QuickCustomizeTool && this.Tool.OwningToolbarInternal.QuickCustomizeTool.IsOpen )
								{
									if ( this.Tool != this.Tool.OwningToolbarInternal.QuickCustomizeTool )
										this.Tool.OwningToolbarInternal.QuickCustomizeTool.MenuAgent.CloseDropDown( true );
								}
								else
								{
									this.Tool.OwningToolbarInternal.CloseOpenSubmenuTools( this.Tool, true );
								}
							}
						}
						finally
						{
							this.ToolbarsManager.AllowToolbarCaptureRelease = true;
						}
					}
				}
			}

			base.OnMouseEnter();
		}

		#endregion // OnMouseEnter

		#region OnMouseMove

		/// <summary>
		/// Notifies the UIElement when the mouse is moved over the element.
        /// </summary>
		/// <remarks>
		/// <p class="note">
		/// The mouse move event is only called if the element has returned true to the <see cref="WantsMouseMoveNotification"/>.
        /// </p>
		/// </remarks>
        /// <param name="e">MouseEventArgs structure.</param>		
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
			UltraToolbarsManager mgr = this.ToolbarsManager;

			if ( mgr != null && !mgr.Customizing )
				this.Tool.DisplayToolTip();

			base.OnMouseMove(e);
		}
			
		#endregion // OnMouseMove

        #region WantsMouseHoverNotification

        protected override bool WantsMouseHoverNotification
        {
            get
            {
                UltraToolbarsManager mgr = this.ToolbarsManager;

                return mgr != null && !mgr.Customizing;
            }
        }

        #endregion // WantsMouseHoverNotification

        #region DrawBorders

        protected override void DrawBorders( ref UIElementDrawParams drawParams )
        {
            UIElementButtonStyle buttonStyle = this.ButtonStyle;

            switch ( buttonStyle )
            {
                case UIElementButtonStyle.Office2007RibbonButton:
                {
                    if ( this.ShouldDrawRoundedBorders )
                    {
                        DrawUtility.DrawOffice2007RibbonButtonBorders( ref drawParams, this.ButtonState, this.Tool.EnabledResolved, Corners.All );
                        return;
                    }

                    break;
                }
                case UIElementButtonStyle.ScenicRibbonButtonFlat:
                {
                    if ( !Utilities.IsHighContrast )
                    {
                        if ( this.ShouldDrawRoundedBorders )
                        {
                            DrawUtility.DrawScenicRibbonButtonBorders( ref drawParams, this.ButtonState, ( Corners.All ) );
                            return;
                        }
                    }

                    break;
                }
            }

            base.DrawBorders( ref drawParams );
        }

        #endregion //DrawBorders

        #region InitAppearance

        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            UltraToolbarsManager mgr = this.ToolbarsManager;

            if ( null != mgr )
            {
                object buttonInfo = null;

                switch ( this.ToolbarsManager.StyleResolved )
                {
                    case ToolbarStyle.Office2007:
                    case ToolbarStyle.ScenicRibbon:
                        buttonInfo = new ToolBase.ResolveAppearanceRibbonButtonInfo( this.ButtonType, this.ButtonState );
                        break;

                }

                this.Tool.ResolveAppearance( false, ref appearance, ref requestedProps,
                    this.Tool.DrawAsActive, this.Tool.IsPressed, buttonInfo );
            }

            base.InitAppearance( ref appearance, ref requestedProps );
        }


        #endregion //InitAppearance

        #region Region

        /// <summary>
		/// Indicates the region of the element.
		/// </summary>
		public override Region Region
		{
			get
			{
				if ( this.ShouldDrawRoundedBorders )
				{
					return DrawUtility.CreateBorderRegion( this.Rect, UIElementBorderStyle.Rounded1, Corners.All );
				}
				else
					return base.Region;
			}
		}

		#endregion // Region

		#region UIRole

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> to be assigned to the user interface element. May return null if a UIRole hasn't been assigned.
		/// </summary>
		public override AppStyling.UIRole UIRole
		{
			get
			{
				ToolBase tool = this.Tool;

				if ( tool != null )
				{
					if ( tool.OwnerIsRibbonGroup )
						return tool.UIRoleOnRibbonGroups;
					else
						return tool.UIRoleOnToolbars;
				}

				return null;
			}
		}

		#endregion //UIRole

		#endregion //Base Class Overrides
	}
}
