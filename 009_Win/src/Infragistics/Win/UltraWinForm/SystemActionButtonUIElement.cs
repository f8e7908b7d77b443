using System;
using System.Drawing;
using System.Drawing.Imaging;

using System.Windows.Forms;


using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win;
using Infragistics.Win.Design;


namespace Infragistics.Win.UltraWinForm
{
	#region SystemActionButtonUIElement

	/// <summary>
	/// UI element for validate action button.
	/// </summary>
	public class SystemActionButtonUIElement : ImageAndTextButtonUIElement
	{
		// Window message and system command values
		private const int WM_SETREDRAW		= 0x000B;
		private const int WM_SYSCOMMAND		= 0x0112;
		private const int SC_MINIMIZE		= 0xF020;
		private const int SC_MAXIMIZE		= 0xF030;
		private const int SC_CLOSE			= 0xF060;
		private const int SC_RESTORE		= 0xF120;
		private const int SC_CONTEXTHELP	= 0xF180;

		// RedrawWindow flags
		private const uint RDW_INVALIDATE		= 0x0001;
		private const uint RDW_INTERNALPAINT	= 0x0002;
		private const uint RDW_ERASE			= 0x0004;
		private const uint RDW_ALLCHILDREN		= 0x0080;
		private const uint RDW_ERASENOW			= 0x0200;
		private const uint RDW_FRAME			= 0x0400;

		// The state of the system button tool
		private bool		isActiveTool;

		// Reference to the UltraFormManager component that owns this tool
		private UltraFormManager	manager;

		// The system command represented by this element
		private	int				menuID;

		/// <summary>
		/// Constructor for SystemActionButtonUIElement element.
		/// </summary>
		/// <param name="parent">The parent ui element.</param>
		/// <param name="manager">The parent form manager.</param>
		/// <param name="menuID">The menu ID associated with the element.</param>
		public SystemActionButtonUIElement(
			UIElement			parent,
			UltraFormManager	manager,
			int					menuID) : base(parent)
		{
			this.manager = manager;
			this.menuID	 = menuID;
		}

		/// <summary>
		/// The active mdi child of the form represented by the UltraFormManager.
		/// </summary>
		private Form Form
		{
			get 
			{
				return this.manager.Form == null ? null : this.manager.Form.ActiveMdiChild;
			}
		}

		/// <summary>
		/// Returns UIElementBorderStyle.Raised.
		/// </summary>
		public override UIElementBorderStyle  BorderStyle
		{
			get { return UIElementBorderStyle.Raised;  }
		}

		/// <summary>
		/// Called to handle the click action for this button.
		/// </summary>
		/// <returns>True if the click was handled by the element.</returns>
		protected override bool ButtonClick()
		{	
			System.Windows.Forms.Form form = this.manager.Form;

			// early return if the form is null, since we can't do anything with a null
			// form.  just call the base and return.
			// 
			if (null == form)
				return base.ButtonClick();

			// use the BeginInvoke method to allow the form to get back into message loop
			// so that when we perform the command all the messages in our input queue 
			// will be caught up - this works to force the paint message that closing the
			// drop-down menu so that it doesn't stay on when the app container is closed
			// 
			form.BeginInvoke( new DeferredToolClickHandler( this.OnClickPosted ) );

			// we handled the event so we need to return true...we want to return true here because the
			// MdiChild doesn't activate un-til the DeferredToolClickHandler delegate is invoked...and
			// this happens after this method completes.
			//
			return true;
		}


		/// <summary>
		/// Returns the button style that corresponds to the resolved style of the form manager.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				switch (this.manager.StyleResolved)
				{
					case UltraFormStyle.Office2000:
					case UltraFormStyle.Office2003:
						return UIElementButtonStyle.FlatBorderless;
					case UltraFormStyle.VisualStudio2005:
						return UIElementButtonStyle.VisualStudio2005Button;
					case UltraFormStyle.Office2007:
						return UIElementButtonStyle.Office2007RibbonButton;
					case UltraFormStyle.WindowsVista:
						return UIElementButtonStyle.WindowsVistaButton;
					case UltraFormStyle.ScenicRibbon:
						return UIElementButtonStyle.ScenicRibbonButton;
					default:
						return UIElementButtonStyle.Button3DOldStyle;
				}
			}
		}

		internal System.Drawing.Color GetImageMappingColor()
		{
			Color color = SystemColors.ControlText;
			ResolutionOrderInfo resolutionOrderInfo = this.manager.ComponentRole.GetResolutionOrderInfo();

			if (!resolutionOrderInfo.UseStyleBefore && !resolutionOrderInfo.UseStyleAfter)
				return color;

			UIRole tempRole = this.UIRole;
			if (null == tempRole)
				return color;

			AppearanceData colorsTemp = new AppearanceData();
			AppearancePropFlags requested = AppearancePropFlags.ForeColor;

			if (isActiveTool)
				tempRole.ResolveAppearance(ref colorsTemp, ref requested, RoleState.HotTracked);

			tempRole.ResolveAppearance(ref colorsTemp, ref requested, RoleState.Normal);

			if (requested != 0)
				return color;

			return colorsTemp.ForeColor;
		}
		internal void VerifyImage()
		{
			// check for an image Appearance prop
			AppearanceData colorsTemp = new AppearanceData();
			AppearancePropFlags requested = AppearancePropFlags.Image;

			this.InitAppearance(ref colorsTemp, ref requested);
			if (!colorsTemp.HasPropertyBeenSet(AppearancePropFlags.Image))
			{
				colorsTemp.Image = this.manager.GetCaptionButtonImage((SystemButtonId)this.menuID, true);
				// for back compat, only increase when the usrer hasn't chagnes the bitmaps
				//
				this.ImagePadding = new Size(2, 2);
			}

			this.Image = colorsTemp.Image as Image;
			this.ReserveShadowSpace = this.manager.ShouldToolImagesReserveShadowSpace;
			this.ScaleImage = ScaleImage.Never;

			this.VerifyColorMaps();
		}

		private void VerifyColorMaps()
		{
			this.ImageAndTextElement.ImageElement.ColorMaps = new ColorMap[] {	new ColorMap() { NewColor = GetImageMappingColor(), OldColor = Color.Magenta } 	};
		}

		/// <summary>
		/// Overridable method called to perform background colors drawing.
		/// </summary>
		/// <param name="drawParams">Ref UIElementDrawParams structure.</param>
		/// <remarks>
		/// <p class="body">
		/// ImageAndTextButtonUIElement deriving classes can override the default 
		/// background colors drawing done by this class' DrawBackColor and the 
		/// other drawing method to perform additional drawing before the operation 
		/// is performed by the base class.
		/// </p>
		/// </remarks>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
            bool drawFormStyledButtons = true;

			Rectangle rect = this.Rect;

			if (drawFormStyledButtons)
				base.DrawBackColor(ref drawParams);

            if(drawFormStyledButtons)
            { 

                UIElementButtonStyle buttonStyle = this.ButtonStyle;
                Color color;
                Color backColor = drawParams.AppearanceData.BackColor;

                // If there is a backcolor, skip the Office2007 drawing.
                if (backColor.A == 255 &&
                    buttonStyle == UIElementButtonStyle.Office2007RibbonButton &&
                    !Utilities.IsHighContrast)
                {
                    color = Color.Empty;

                    if (this.IsMouseDownAndOver)
                        color = Office2007ColorTable.Colors.ButtonPressedGlow;
                    else if (!this.IsPressed)
                    {
                        if (this.isActiveTool || IsMouseOver || this.IsMouseDown)
                            color = Office2007ColorTable.Colors.ButtonHighlightGlow;
                    }
                    else if (this.IsPressed)
                    {
                        if (IsMouseOver)
                            color = Office2007ColorTable.Colors.ButtonHighlightCheckedGlow;
                        else
                            color = Office2007ColorTable.Colors.ButtonCheckedGlow;
                    }
                    if (color.IsEmpty == false)
                        DrawUtility.DrawGlowGradient(rect, GlowOrientation.Bottom, drawParams.Graphics, color, Color.Transparent, 50, 0, 100);

                }
            }
		}

		internal bool ShouldDrawRoundedBorders
		{
			get
			{
				switch (this.ButtonStyle)
				{
					case UIElementButtonStyle.Office2007RibbonButton:
					case UIElementButtonStyle.WindowsVistaButton:
					case UIElementButtonStyle.ScenicRibbonButton:
						if (Utilities.IsHighContrast)
							return false;

						return this.isActiveTool || this.IsStateButtonDown;
					default:
						return false;
				}
			}
		}

		private Corners CalculateRoundCorners()
		{
			if (!ShouldDrawRoundedBorders)
				return Corners.None;

			return Corners.All;
		}

		protected override bool ClipSelf
		{
			get
			{
				if ( Corners.None != this.CalculateRoundCorners( ) )
					return true;

				return base.ClipSelf;
			}
		}

		/// <summary>
		/// Overridable method called to perform the cell theme drawing.
		/// </summary>
		/// <param name="drawParams">Ref UIElementDrawParams structure.</param>
		/// <returns>True to indicate area filled with theme.</returns>
		/// <remarks>
		/// <p class="body">
		/// UIElement deriving classes can override the default theme drawing 
		/// done by this class' DrawTheme and the other drawing method to perform
		/// additional drawing before the drawing is done by the base class.
		/// </p>
		/// </remarks>

		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			return false;
		}

		/// <summary>
		/// Overridden. Draws borders for the caption buttons. </summary>
		/// <param name="drawParams">Ref UIElementDrawParams structure.</param>		
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			UIElementButtonStyle uiButtonStyle = this.ButtonStyle;
			
			if ( UIElementButtonStyle.Office2007RibbonButton == uiButtonStyle || ( UIElementButtonStyle.ScenicRibbonButton == uiButtonStyle
				
				// This will turn off the special xp-style highlight button effects when the
				// system utilizes high contrast
				// 
				&&	!Utilities.IsHighContrast )
				)
			{
				if ( this.ShouldDrawRoundedBorders )
				{
					UIElementButtonState buttonState = this.ButtonState;
					Corners corners = this.CalculateRoundCorners( );

					if ( UIElementButtonStyle.ScenicRibbonButton == this.ButtonStyle )
						DrawUtility.DrawScenicRibbonButtonBorders( ref drawParams, buttonState, corners );
					else
						DrawUtility.DrawOffice2007RibbonButtonBorders( ref drawParams, buttonState, true, corners );
				}
			}
			else if ( ( UIElementButtonStyle.WindowsVistaButton == uiButtonStyle )
				)
			{
				if ( this.ShouldDrawRoundedBorders )
				{
					Corners corners = this.CalculateRoundCorners( );
					DrawUtility.DrawWindowsVistaToolbarButtonBorders( ref drawParams, corners );
				}
			}
			else
			{
				base.DrawBorders( ref drawParams );
			}
		}

		/// <summary>
		/// Overridable method called to draw the image background.
		/// </summary>
		/// <param name="drawParams">Ref UIElementDrawParams structure.</param>
		/// <remarks>
		/// <p class="body">
		/// UIElement deriving classes can override the default image background 
		/// drawing done by this class' DrawImageBackground and the other drawing
		/// methods to perform additional drawing before the drawing is done by 
		/// the base class.
		/// </p>
		/// </remarks>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{ 
			// do nothing - we don't want the standard functionality.
		}

		/// <summary>
		/// Used if a UIRole is defined for the element to update  the  appearance.
		/// </summary>
		/// <param name="appearance">The appearance being prepared.</param>
		/// <param name="requestedProps">The prop(s) being resolved.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Now for default office2000, if the toggle button is down and the elements is not hot tracked and 
			// the mouse is not over it, remove any non-office2000 formatting and use white as the back color 
			// and gray 50 as the hatch style.
			// 
			if ( this.manager.StyleResolved == UltraFormStyle.Office2000 && this.IsStateButtonDown &&
				!this.IsMouseOver && !this.IsMouseOver )
			{
				appearance.BackHatchStyle = BackHatchStyle.Percent50;
				appearance.BackColor2 = Color.White;
				appearance.BackGradientStyle = GradientStyle.None;
				requestedProps = requestedProps &= (~AppearancePropFlags.BackHatchStyle &
					~AppearancePropFlags.BackColor2 & ~AppearancePropFlags.BackGradientStyle );
			}

			UIElementButtonState buttonState = this.ButtonState;

			bool isActiveButton = this.isActiveTool;

			object resolveAppearanceInfo = null;

			if ( UIElementButtonStyle.Office2007RibbonButton == this.ButtonStyle || UIElementButtonStyle.ScenicRibbonButton == this.ButtonStyle )
			{
				if ( isActiveButton && this.IsMouseDown && ! this.IsMouseOver )
					isActiveButton = false;
			}

			if ( resolveAppearanceInfo == null )
			{
				if (!isActiveButton)
					buttonState &= ~UIElementButtonState.MouseOver;

				resolveAppearanceInfo = new UltraFormManager.ResolveAppearanceRibbonButtonInfo( this.ButtonType, 
					buttonState );
			}

			bool isMouseDownAndOver = this.IsMouseDownAndOver;

			if (Utilities.IsHighContrast)
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
				{
					if ( isMouseDownAndOver )
					{
						appearance.BorderColor = SystemColors.ControlDark;
						requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
					}
					else if ( IsHotTracked )
					{
						appearance.BorderColor = SystemColors.HighlightText;
						requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
					}
				}
				if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor2 ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
				{
					if ( isMouseDownAndOver )
					{
						appearance.BorderColor2 = SystemColors.ControlDark;
						requestedProps = requestedProps ^ AppearancePropFlags.BorderColor2;
					}
				}
			}


			manager.ResolveCaptionButtonAppearance( ref appearance, ref requestedProps, this.UIRole, isActiveButton, isMouseDownAndOver, this.isActiveTool, true, this.ButtonStyle, this.menuID, resolveAppearanceInfo );

			// Added a workaround for XPFlat color issue with the back color of control boxes.
			// DarkenColor method will darken the given color by the given alpha if the color is not equal to
			// SystemColors.Control in which case it returns the color as is.
			//
			bool isD2005ButtonStyle;
			switch ( this.ButtonStyle )
			{
				case UIElementButtonStyle.Office2007RibbonButton:
				case UIElementButtonStyle.WindowsVistaButton:
				case UIElementButtonStyle.ScenicRibbonButton:
					isD2005ButtonStyle = false;
					break;
				default:
					isD2005ButtonStyle = true;
					break;
			}
			if ( isActiveButton && manager.IsNonOffice2000Style && isD2005ButtonStyle && isMouseDownAndOver )
			{
				if ( XPItemColor.HighlightMouseOver == appearance.BackColor
					|| XPItemColor.HighlightStateToolPressed == appearance.BackColor )
				{
					appearance.BackColor = XPItemColor.HighlightMouseDown;
				}
				else if ( manager.StyleResolved == UltraFormStyle.VisualStudio2005 )
				{
					appearance.BackColor = UltraFormManager.DarkenColor( appearance.BackColor, 30 );
				}
				else
				{
					appearance.BackColor = UltraFormManager.DarkenColor( appearance.BackColor, 25 );
				}
            }
        }
		
		/// <summary>
		/// Provides notificaiton that the mouse has moved over the element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			// store the state for when we want to unhilite the appearance
			this.isActiveTool = true;
			this.VerifyColorMaps();

			base.OnMouseEnter();
		}

		/// <summary>
		/// Provides notificaiton that the mouse is hovering over the element.
		/// </summary>
		protected internal override void OnMouseHover()
		{
			this.manager.FormStyleSettings.DisplayFormCaptionToolTip((SystemButtonId)this.menuID);

			base.OnMouseHover();
		}

		/// <summary>
		/// Provides notificaiton that the mouse has moved off of the element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			// hide the tooltip
			this.manager.HideToolTip();
		 
			// store the state for when we want to unhilite the appearance
			this.isActiveTool = false;
			this.VerifyColorMaps();

			base.OnMouseLeave();
		}

		private void OnClickPosted()
		{
			Form form = this.Form;

			if ( null == form )
				return;

			Form manager_form = this.manager.Form;

			// early return if teh form is null...if we have gotten this far then something
			// wierd has happened to the form but there is nothing we can do at this point
			// 
			if ( null == manager_form )
				return;

			// grab a flag that indicates if this is an MdiChild so that we can use this
			// in our exception code below.  We grab this value now becuase if an exception
			// occurs, we may no longer have a hold of an MDI child.
			// 
			bool	isMdiChild	= form.IsMdiChild;

			try
			{	
				if ( SC_CLOSE != this.menuID )
				{
					// send the command directly to the form that initiated the command.
					//
					NativeWindowMethods.SendMessageApi(form.Handle, WM_SYSCOMMAND, new IntPtr(menuID), IntPtr.Zero);
					return;
				}
				else
				{
					NativeWindowMethods.SendMessageApi(form.Handle, WM_SYSCOMMAND, new IntPtr(menuID), IntPtr.Zero);

					// when we close an MDI child, we need to update the active mdi child
					// because the sys command could be handled outside of our manager.
					// 
					if (isMdiChild)
					{
						this.manager.VerifyActiveMdiChildHasChanged(form);

						// re-enable drawing of the parent and repaint it
						NativeWindowMethods.SendMessageApi(manager_form.Handle,	WM_SETREDRAW, NativeWindowMethods.TRUE, IntPtr.Zero);
						NativeWindowMethods.RedrawWindowApi(manager_form.Handle, IntPtr.Zero, IntPtr.Zero, 
							RDW_INVALIDATE | RDW_INTERNALPAINT | RDW_ERASE | RDW_ALLCHILDREN | 
							RDW_ERASENOW | RDW_FRAME);
					}
				}
			}
			catch ( Exception )
			{
				switch ( this.menuID )
				{
					case SC_MINIMIZE :
						form.WindowState = FormWindowState.Minimized;
						break;
					case SC_MAXIMIZE :
						form.WindowState = FormWindowState.Maximized;
						break;
					case SC_CLOSE :
                    
						// manually restore menus and close form because the 
						// form didn't let us do it properly...but if this is an MDI
						// child, signal the manager to synchronized the menus                        
						// 
						if ( isMdiChild )
						{
                            this.manager.RestoreMenus();
							form.Close();

							this.manager.VerifyActiveMdiChildHasChanged(form);
						}
						else
							form.Close();

						break;
					case SC_RESTORE :
						form.WindowState = FormWindowState.Normal;
						break;
				}
			}

            this.manager.ProcessingSysCommand = false;
		}

		/// <summary>
		/// Returns a Region for clipping
		/// </summary>
		///<remarks>Returns a clipping region with rounded corners when rounded borders are drawn.</remarks>
		public override Region Region
		{
			get		
			{ 

				Corners corners = this.CalculateRoundCorners();
				if (corners != Corners.None)
				    return DrawUtility.CreateBorderRegion(this.Rect, UIElementBorderStyle.Rounded1, corners);
 

				return base.Region;
			}

		}

		/// <summary>
		/// The UIRole for the element
		/// </summary>
		public override UIRole UIRole
		{
			get 
			{ 
				UltraFormStyleUtils.Role role;

				switch (this.menuID)
				{
					case SC_MINIMIZE:
						role = UltraFormStyleUtils.Role.UltraFormMaximizedMdiChildCaptionMinimizeButton;
						break;

					case SC_MAXIMIZE:
						role = UltraFormStyleUtils.Role.UltraFormMaximizedMdiChildCaptionMaximizeButton;
						break;

					case SC_CLOSE:
						role = UltraFormStyleUtils.Role.UltraFormMaximizedMdiChildCaptionCloseButton;
						break;

					case SC_RESTORE:
						role = UltraFormStyleUtils.Role.UltraFormMaximizedMdiChildCaptionRestoreButton;
						break;

					case SC_CONTEXTHELP:
						role = UltraFormStyleUtils.Role.UltraFormMaximizedMdiChildCaptionContextHelpButton;
						break;	

					default:
						return null;
				}

				return UltraFormStyleUtils.GetRole(this.manager, role);
			}
		}

		/// <summary>
		/// Returns true
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get { return true; }
		}

		#region UIElementButtonState ButtonState
		
		/// <summary>
		/// Sets a flag indicating if the tool is the active tool. Toolbars must
		/// always add the MouseOver state to tools that are active so that popup
		/// menus will hilite correctly.
		/// </summary>
		public override UIElementButtonState ButtonState
		{
			get
			{
				if ( UIElementButtonStyle.Button3DOldStyle == ButtonStyle )
					return base.ButtonState;

				if (this.isActiveTool)
				{
					if ( ( UIElementButtonStyle.Office2007RibbonButton == this.ButtonStyle ||
						UIElementButtonStyle.ScenicRibbonButton == this.ButtonStyle ) &&
						(base.ButtonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown )
						return base.ButtonState;

					return base.ButtonState | UIElementButtonState.MouseOver;
				}
				else
					return base.ButtonState & ~UIElementButtonState.MouseOver;
			}
			set
			{
				base.ButtonState = value;
			}
		}

		#endregion UIElementButtonState ButtonState

		private delegate void DeferredToolClickHandler();
	}

	#endregion SystemActionButtonUIElement

}
