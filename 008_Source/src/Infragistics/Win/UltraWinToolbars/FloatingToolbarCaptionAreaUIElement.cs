using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	#region FloatingToolbarCaptionAreaUIElement Class

	/// <summary>
	/// UIElement for the caption area of a floating toolbar window.
	/// </summary>
	public class FloatingToolbarCaptionAreaUIElement : UIElement
	{
		private FloatingToolbarWindowBase floatingToolbarWindow;
		private FloatingToolbarCloseButtonUIElement closeBtn;
		private QuickCustomizeToolUIElement quickCustomizeElement;

		// The mouse button of the last mouse down or mouse up.
		System.Windows.Forms.MouseButtons lastMouseUpOrDownButton;

		internal FloatingToolbarCaptionAreaUIElement( UIElement parent, FloatingToolbarWindowBase floatingToolbarWindow )
			: base( parent )
		{
			this.floatingToolbarWindow = floatingToolbarWindow;
		}		

		protected override int ChildElementArrayCapacity { get { return 3; } }

		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				if ( this.ControlElement.ElementWithMouseCapture == this )
					return System.Windows.Forms.Cursors.SizeAll;

				return base.Cursor;
			}
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraToolbarsManager manager = this.ToolbarsManager;

			// Check if we should be resolving anything from the style role.
			//
			if ( manager == null )
				return;

			Infragistics.Win.AppStyling.ResolutionOrderInfo roleResolutionOrder = StyleUtils.GetResolutionOrder( manager );
			bool resolveFont = true, resolveFontSize = true, resolveFontBold = true;

			if ( roleResolutionOrder.UseStyleBefore || roleResolutionOrder.UseStyleAfter )
			{
				Infragistics.Win.AppStyling.UIRole role = this.UIRole;

				role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

				if ( ( requestedProps & AppearancePropFlags.FontData ) == 0 && appearance.HasPropertyBeenSet( AppearancePropFlags.FontData ) )
					resolveFont = false;

				if ( ( requestedProps & AppearancePropFlags.FontSize ) == 0 && appearance.HasPropertyBeenSet( AppearancePropFlags.FontSize ) )
					resolveFontSize = false;

				if ( ( requestedProps & AppearancePropFlags.FontBold ) == 0 && appearance.HasPropertyBeenSet( AppearancePropFlags.FontBold ) )
					resolveFontBold = false;
			}

			bool supportsThemes = !this.ControlElement.IsPrint && this.ControlElement.UltraControl.SupportThemes && XPThemes.ThemesSupported && XPThemes.AppControlsThemeThemed; ;
				
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && 
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ))
			{
				if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
					appearance.BackColor = SystemColors.ActiveCaption;
				else if ( this.ToolbarsManager.MSColors != null )
					appearance.BackColor = this.ToolbarsManager.MSColors.FloatingToolbarCaption;
				else if( supportsThemes )
					appearance.BackColor = System.Drawing.SystemColors.ControlDark;
				else
					appearance.BackColor = System.Drawing.SystemColors.ControlDark;

				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ))
			{
				if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
					appearance.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
				else if ( this.ToolbarsManager.MSColors != null )
					appearance.ForeColor = this.ToolbarsManager.MSColors.FloatingToolbarCaptionText;
				else if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.OfficeXP)
					appearance.ForeColor = System.Drawing.SystemColors.ControlLightLight;
				else if( supportsThemes )
					appearance.ForeColor = System.Windows.Forms.ControlPaint.Light(System.Drawing.SystemColors.ControlText);
				else
					appearance.ForeColor = System.Windows.Forms.ControlPaint.Light(System.Drawing.SystemColors.ControlText);
				
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ))
			{
				appearance.TextVAlign = Infragistics.Win.VAlign.Default;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if ( (requestedProps & AppearancePropFlags.TextHAlign ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = Infragistics.Win.HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( resolveFontBold )
				appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;

			if ( resolveFont )
				appearance.FontData.Name = "Tahoma";

			if ( resolveFontSize )
				appearance.FontData.SizeInPoints = 8.25f;
		}

		protected override void OnCaptureAborted( ) 
		{
			if ( this.ToolbarsManager.IsToolbarBeingDragged( this.floatingToolbarWindow.Toolbar ) )
				this.ToolbarsManager.OnDragToolbarEnd( );

			base.OnCaptureAborted( );
		}

		protected override void OnDispose( )
		{
			if ( this.closeBtn != null )
				this.closeBtn.ElementClick -= new UIElementEventHandler( OnClose );

			base.OnDispose( );
		}

		protected override void OnDoubleClick( bool adjustableArea )
		{
			// Toggle the docked if it was the left button that was pressed.
			if ( (this.lastMouseUpOrDownButton & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left)
				this.ProcessDoubleClick();

			return;
		}

		protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Save the mouse button that was down when last the mouse was pressed.
			this.SaveMouseButton(e.Button);

			// Only left button and there is a docked toolbar - drag mode.
			if ( ( e.Button & System.Windows.Forms.MouseButtons.Left ) == System.Windows.Forms.MouseButtons.Left )
			{
				captureMouseForElement = this;
				Point loc = System.Windows.Forms.Control.MousePosition;
				loc = this.floatingToolbarWindow.DockArea.PointToClient( loc );
				this.floatingToolbarWindow.Toolbar.ToolbarsManager.OnDragToolbarBegin( this.floatingToolbarWindow.Toolbar, loc );
				return true;
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		protected override void OnMouseMove( System.Windows.Forms.MouseEventArgs e )
		{
			if ( this.ToolbarsManager.IsToolbarBeingDragged( this.floatingToolbarWindow.Toolbar ) )
			{
				if ( this.ControlElement.ElementWithMouseCapture == this )
					this.ToolbarsManager.OnDragToolbarMove( );
				else
					this.ToolbarsManager.OnDragToolbarEnd( );
			}
		}

		protected override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			// Save the mouse button that was down when last the mouse was pressed.
			this.SaveMouseButton(e.Button);

			if ( this.ToolbarsManager.IsToolbarBeingDragged( this.floatingToolbarWindow.Toolbar ) )
				this.ToolbarsManager.OnDragToolbarEnd( );

			return base.OnMouseUp( e );
		}

		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				if ( manager != null )
					return StyleUtils.GetRole( manager, StyleUtils.Role.ToolbarFloatingCaption);

				return null;
			}
		}

		protected override void PositionChildElements( )
		{
			Rectangle rect = this.Rect;

			UIElementsCollection oldEmbeddableElements = this.ChildElements;

			this.childElementsCollection = null;
			

			if ( this.floatingToolbarWindow.Toolbar.IsMainMenuBar == false &&
				this.floatingToolbarWindow.Toolbar.SettingsResolved.AllowHidingResolved )
			{
				Rectangle closeRect = rect;
				closeRect.Height = rect.Height - 1;

				if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
					closeRect.Height -= 1;
			

				closeRect.Width = closeRect.Height;

				closeRect.X = rect.Right - closeRect.Width;

				if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
					closeRect.X -= 1;

				// If the close button's height is less than the capion height, center it vertically.
				//
				if ( closeRect.Height < rect.Height )
					closeRect.Y += ( rect.Height - closeRect.Height ) / 2;

				this.CloseBtn.Rect = closeRect;

				// Pass the manager to the close button so it can get the bitmap from it.
				//
				this.CloseBtn.Initialize( this.ToolbarsManager );

				this.ChildElements.Add(this.CloseBtn);

				rect.Width = closeRect.Left - rect.Left;
			}

			if ( this.floatingToolbarWindow.Toolbar.ShowQuickCustomizeTool )
			{
				Rectangle quickCustomizeRect = rect;
				quickCustomizeRect.Height = rect.Height - 1;

				if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
					quickCustomizeRect.Height -=  1;


				quickCustomizeRect.Width = quickCustomizeRect.Height;

				// If the close button's height is less than the capion height, center it vertically.
				//
				if ( quickCustomizeRect.Height < rect.Height )
					quickCustomizeRect.Y += ( rect.Height - quickCustomizeRect.Height ) / 2;

				if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
				{
					quickCustomizeRect.X = rect.Left + 1;

					rect.X += quickCustomizeRect.Width + 2;
					rect.Width -= quickCustomizeRect.Width + 2;
				}
				else
				{
					quickCustomizeRect.X = rect.Right - quickCustomizeRect.Width;

					if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
						quickCustomizeRect.X -= 1;

					rect.Width = quickCustomizeRect.Left - rect.Left;
				}

				// Pass the toolbar's quick customize tool UIElement so it can get the bitmap from it.
				//
				this.QuickCustomizeElement.Rect = quickCustomizeRect;

				this.ChildElements.Add(this.QuickCustomizeElement);
			}

			TextUIElement textElement;

			// Use a shared method to get an existing element.
			//
			textElement = (TextUIElement)UIElement.ExtractExistingElement(oldEmbeddableElements, typeof(TextUIElement), true);

			if ( textElement == null )
				textElement = new TextUIElement( this, this.floatingToolbarWindow.Toolbar.Text );
			else
			{
				textElement.Text = this.floatingToolbarWindow.Toolbar.Text;
			}

			textElement.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;

			if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
				rect.Offset(0,1);
			else
				rect.Offset( 0, -1 );

			textElement.Rect = rect;

			this.ChildElements.Add( textElement );
		}

		/// <summary>
		/// Returns the UltraToolbarsManager component that this element is associated with.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get{ return this.floatingToolbarWindow.Toolbar.ToolbarsManager; }
		}

		private FloatingToolbarCloseButtonUIElement CloseBtn
		{
			get
			{
				if ( this.closeBtn == null )
				{
					this.closeBtn = new FloatingToolbarCloseButtonUIElement( this );

					// Hook into the ElementClick event of the close button to close the window.
					this.closeBtn.ElementClick += new UIElementEventHandler( OnClose );
				}

				return this.closeBtn;
			}
		}

		private QuickCustomizeToolUIElement QuickCustomizeElement
		{
			get
			{
				if ( this.quickCustomizeElement == null )
				{
					ToolBase tool = this.floatingToolbarWindow.Toolbar.QuickCustomizeTool;

					this.quickCustomizeElement = tool.GetToolbarUIElement( this, null, tool.DrawAsActive, false ) as QuickCustomizeToolUIElement;
					
				}

				return this.quickCustomizeElement;
			}
		}

		private void OnClose( object sender, UIElementEventArgs e )
		{
			// make sure this toolbar isn't visible anymore.
			//
			this.floatingToolbarWindow.Toolbar.Visible = false;

			// Hide and destory this floating toolbar window.
			//
			this.floatingToolbarWindow.Close( );
			this.floatingToolbarWindow.Dispose( );

			// Check if this toolbar once was a tearaway toolbar - in which case we raise its tool's ToolbarClosed
			// event so the Tool knows when it's window is hidden.
			//
			if ( this.floatingToolbarWindow.Toolbar.ToolbarType == ToolbarType.Tearaway )
			{
				TearawayToolBase tool = this.floatingToolbarWindow.Toolbar.TearawayToolOwner.UnderlyingTool as TearawayToolBase;
				if ( tool != null )
					tool.OnTearawayToolbarClosed();
			}
		}

		private void SaveMouseButton(System.Windows.Forms.MouseButtons mouseButtons)
		{
			// Covert the buttons down to a single value.
			this.lastMouseUpOrDownButton = System.Windows.Forms.MouseButtons.None;
			if ((mouseButtons & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left)
				this.lastMouseUpOrDownButton |= System.Windows.Forms.MouseButtons.Left;
			
			if ((mouseButtons & System.Windows.Forms.MouseButtons.Right) == System.Windows.Forms.MouseButtons.Right)
				this.lastMouseUpOrDownButton |= System.Windows.Forms.MouseButtons.Right;
			
		}

		internal void ProcessDoubleClick()
		{
			UltraToolbar toolbar = this.floatingToolbarWindow.Toolbar;
			if ( toolbar != null )
			{
				// Check for design mode - seems like we need to raise events for in-place editing to work.
				if (this.ToolbarsManager.IsDesignMode == false)
				{
					if (this.ToolbarsManager.Enabled == false || this.ToolbarsManager.LockToolbars == true)
						return;

					if ( toolbar.DockedPosition != DockedPosition.Floating && toolbar.SettingsResolved.AllowFloatingResolved == false )
						return;
				}

				// Try to restore it's last docked position, and if that fails set a default position. If a new
				// position is set - fire the ToolbarModified event with a ToolbarChangeType of Docked.
				//
				if ( toolbar.RestoreLastDockedPosition() || toolbar.SetNewDockedPosition() )
				{
					// Fire the ToolbarModified event.
					//
					ToolbarModifiedEventArgs modifiedArgs = new ToolbarModifiedEventArgs( toolbar, ToolbarChangeType.Docked );
					this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolbarModified, modifiedArgs );
				}
			}
		}
	}

	#endregion // FloatingToolbarCaptionAreaUIElement Class

	#region FloatingToolbarCloseButtonUIElement Class

	/// <summary>
	/// UIElement for drawing the close box in the floating caption window area.
	/// </summary>
	public class FloatingToolbarCloseButtonUIElement : ButtonUIElement	
	{
		UltraToolbarsManager manager;
		bool toolTipDisplayed;
		System.Windows.Forms.AccessibleObject accessibilityObject;

		internal FloatingToolbarCloseButtonUIElement( UIElement parent )
			: base( parent )
		{						
		}

		protected internal void Initialize( UltraToolbarsManager manager )
		{
			this.manager = manager;
		}

		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				Infragistics.Win.AppStyling.ResolutionOrderInfo roleResolutionOrder = StyleUtils.GetResolutionOrder( manager );

				// Check if we can resolve the style from the style manager.
				//
				if ( roleResolutionOrder.UseStyleBefore || roleResolutionOrder.UseStyleAfter )
				{
					Infragistics.Win.AppStyling.UIRole role = this.UIRole;
					UIElementButtonStyle buttonStyleToUse = role.GetButtonStyle(null );

					if ( buttonStyleToUse != UIElementButtonStyle.Default )
						return buttonStyleToUse;
				}

				if ( this.manager.StyleResolved == ToolbarStyle.WindowsVista )
					return Infragistics.Win.UIElementButtonStyle.WindowsVistaToolbarButton;

				if ( this.manager.IsNonOffice2000Style )
					return UIElementButtonStyle.OfficeXPToolbarButton;
				
				return UIElementButtonStyle.PopupSoft;
			}
		}

		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			if (this.ShouldDrawRoundedBorders == true && this.ButtonStyle == UIElementButtonStyle.WindowsVistaToolbarButton)
			{
				Corners corners = ( Corners.BottomLeft | Corners.BottomRight | Corners.TopLeft | Corners.TopRight );
				DrawUtility.DrawWindowsVistaToolbarButtonBorders(ref drawParams, corners );
			}	
			else
				base.DrawBorders(ref drawParams);
		}
		
		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			// Get the image from the manager.
			//
			System.Drawing.Image image = manager.FloatingToolbarCloseButtonBitmap;

			if ( image != null )
			{
				// Use Rect inside borders for drawing area.
				//
				Rectangle shiftedBitmapRect = this.RectInsideButtonBorders;

				if ( manager.IsNonOffice2000Style )
					shiftedBitmapRect.Offset( 1, 1 );
				else
				{
					shiftedBitmapRect.Offset( -1, 0 );
					if ( ( this.ButtonState & (UIElementButtonState.Selected | UIElementButtonState.MouseDownButton) ) == (UIElementButtonState.Selected | UIElementButtonState.MouseDownButton) )
						shiftedBitmapRect.Offset( 1, 1 );
				}

				System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes();
				
				Color drawColor = drawParams.AppearanceData.ForeColor;

				if ( drawColor != System.Drawing.Color.Magenta )
				{
					System.Drawing.Imaging.ColorMap[] colorMap = new System.Drawing.Imaging.ColorMap[1];
					colorMap[0] = new System.Drawing.Imaging.ColorMap();
					colorMap[0].NewColor = drawColor;
					colorMap[0].OldColor = System.Drawing.Color.Magenta;

					imageAttributes.SetRemapTable(colorMap);
				}

				Rectangle imageRect = new Rectangle( new Point( 0, 0 ), image.Size );
				
				Rectangle displayRect = imageRect;
				displayRect.Offset( 
					new Point(
						shiftedBitmapRect.Left + ( shiftedBitmapRect.Width - imageRect.Width ) / 2 , 
						shiftedBitmapRect.Top + ( shiftedBitmapRect.Height - imageRect.Height ) / 2 ) );

				drawParams.DrawImage( image, displayRect, new Rectangle( imageRect.Location, displayRect.Size ), imageAttributes );
			}
		}

		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			// Don't use the themes bitmap here.
			return false;
		}
	

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Infragistics.Win.AppStyling.ResolutionOrderInfo roleResolutionOrder = StyleUtils.GetResolutionOrder( manager );
			Infragistics.Win.AppStyling.UIRole role = this.UIRole;
			ToolbarStyle resolvedStyle = this.manager.StyleResolved;

			// Check if we should be resolving anything from the style role
			//
			// Update the appearance if the mouse is over for non-office 2000 themes
			//
			if ( this.IsMouseOver )
			{
				if (roleResolutionOrder.UseStyleBefore || roleResolutionOrder.UseStyleAfter )
					role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked);
			}

			// Set the appearance differently depending on the button state for non-office 2000 styles.
			//
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				if ( this.manager.IsNonOffice2000Style )
					if ( ( this.ButtonState & (UIElementButtonState.MouseDownButton | UIElementButtonState.Selected) ) == (UIElementButtonState.MouseDownButton | UIElementButtonState.Selected) )
				{
					if ( resolvedStyle == ToolbarStyle.OfficeXP)
						appearance.BackColor = XPItemColor.HighlightMouseDown;
					else
						appearance.BackColor = this.ToolbarsManager.MSColors.AddRemoveHighlight;

					requestedProps &= ~AppearancePropFlags.BackColor;
				}
				else if ( ( this.ButtonState & (UIElementButtonState.Selected | UIElementButtonState.MouseDownButton ) ) != 0 )
				{
					if ( resolvedStyle == ToolbarStyle.OfficeXP)
						appearance.BackColor = XPItemColor.HighlightMouseOver;
					else
						appearance.BackColor = this.ToolbarsManager.MSColors.HighlightQuickCustomizeFloating;

					requestedProps &= ~AppearancePropFlags.BackColor;
				}
			}

			if ( roleResolutionOrder.UseStyleBefore || roleResolutionOrder.UseStyleAfter )
				role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

			if ( !this.manager.IsNonOffice2000Style && ( requestedProps & AppearancePropFlags.BackColor ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			
			if (resolvedStyle == ToolbarStyle.Office2000)
			{
				if ( (requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ))
				{
					appearance.ForeColor = System.Drawing.SystemColors.ControlText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}
			else if ( this.manager.IsNonOffice2000Style && 
				resolvedStyle != ToolbarStyle.ScenicRibbon &&
				resolvedStyle != ToolbarStyle.WindowsVista )
			{
				if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor )  && ( this.IsMouseOver ^ this.IsMouseDown ))
				{
					appearance.ForeColor = SystemColors.MenuText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}

			

			if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) && this.manager.IsNonOffice2000Style )
			{
				if (resolvedStyle == ToolbarStyle.WindowsVista || resolvedStyle == Infragistics.Win.UltraWinToolbars.ToolbarStyle.ScenicRibbon )
				{
					if (this.IsMouseOver || this.IsMouseDown)
						appearance.BorderColor = this.ToolbarsManager.MSColors.ToolBorderHighlight;
					else
						appearance.BorderColor = this.ToolbarsManager.MSColors.ToolBorder;
				}
				else if (resolvedStyle == ToolbarStyle.OfficeXP)
					appearance.BorderColor = XPItemColor.HighlightBorder;
				else
					appearance.BorderColor = this.ToolbarsManager.MSColors.PopupMenuBorder;

				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor2) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2) &&
				resolvedStyle == ToolbarStyle.WindowsVista )
			{
				if ( this.IsMouseOver || this.IsMouseDown )
					appearance.BorderColor2 = WindowsVistaColorTable.Colors.ToolBorderHighlight2;

			
				requestedProps &= ~AppearancePropFlags.BorderColor2;
			}
		}

		protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			//  Hide the tooltip.
			//
			this.HideToolTip();

			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement );
		}

		protected override void OnMouseHover()
		{
			// Set 'ImmediateToolTipDisplayMode' to true.
			//
			this.ToolbarsManager.ImmediateToolTipDisplayMode = true;

			this.DisplayToolTip();
		}

		protected override void OnMouseLeave()
		{
			base.OnMouseLeave ();

			// Hide the tooltip.
			//
			this.HideToolTip();

			this.DirtyChildElements();
		}

		protected override void OnMouseMove( System.Windows.Forms.MouseEventArgs e )
		{
			this.DisplayToolTip();

			base.OnMouseMove( e );
		}

		/// <summary>
		/// Returns the UI Role for this element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				if ( this.manager != null )
					return StyleUtils.GetRole( this.manager, StyleUtils.Role.ToolbarCloseButton );

				return null;
			}
		}


		/// <summary>
		/// Overriden. Returns a boolean indicating whether this element wants MouseHover messages.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get {return true;}
		}

		#region Base Overrides -- Accessibility Related
		/// <summary>
		/// Indicates if the element is accessible. By default, the property is false.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{ 
				return true;
			}
		}

		/// <summary>
		/// Returns the AccessibilityObject associated with this UI element. Elements provide their own
		/// Accessibility implementations by creating a class derived from AccessibleObject and
		/// returning it in this property.
		/// </summary>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get 
			{
				// Cache our accessibility object for performance
				if ( this.accessibilityObject == null )
				{
					this.accessibilityObject = new ButtonUIElementBase.ButtonElementAccessibleObject( this, this.ToolbarsManager.CloseWindowTooltip ).AccessibleObject;			
				}

				return this.accessibilityObject;
			}
		}
		#endregion

		/// <summary>
		/// Returns the UltraToolbarsManager component that this element is associated with.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get{ return this.manager; }
		}

		private void DisplayToolTip()
		{
			// Display the ToolTip if it has not already been displayed.
			//
			if ( !this.toolTipDisplayed && this.ToolbarsManager.ImmediateToolTipDisplayMode )
			{
				string toolTip = this.ToolbarsManager.CloseWindowTooltip;

				// only display if the tooltip is defined.
				//
				if ( toolTip != null && toolTip.Length > 0 )
				{
					this.ToolbarsManager.DisplayToolTip( toolTip );

					this.toolTipDisplayed = true;
				}
			}
		}

		private void HideToolTip()
		{
			// Hide any ToolTips currently being displayed, but only if ToolTips were displayed already.
			if ( this.toolTipDisplayed )
			{
				this.ToolbarsManager.HideToolTip();
				this.toolTipDisplayed = false;
			}

			this.ToolbarsManager.ImmediateToolTipDisplayMode = false;
		}		

		internal bool ShouldDrawRoundedBorders
		{
			get
			{
				if (this.ButtonStyle != UIElementButtonStyle.WindowsVistaToolbarButton)
					return false;

				if (Utilities.IsHighContrast)
					return false;

				if (this.IsMouseOver || this.IsMouseDown)
					return true;

				return false;
			}
		}
	}

	#endregion // FloatingToolbarCloseButtonUIElement Class
}
