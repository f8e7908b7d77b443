using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Infragistics.Win;

using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// An object that represents a command button element.
	/// </summary>
	public abstract class ButtonUIElementBase : UIElement
	{
		private bool	isDefaultButton = false;
		private bool	reserveDefaultOutlineSpace = false;
		private ImageRegion	imageRegion = null;

		private Infragistics.Win.AppStyling.UIRoleCache roleCache;

		private UIElementButtonType type;
		private bool threeState;
		private CheckState checkState;

		/// <summary>
		/// The current state flags of the button.
		/// </summary>
		protected UIElementButtonState buttonStateValue;

		/// <summary>
		/// True if the left mouse button was pressed on the element.
		/// </summary>
		protected bool leftButtonDown;

		private AppearanceBase appearance;
		private UIElementEventHandler elementClickDelegate;

		/// <summary>
		/// Returns or sets the ButtonType on the UI for this element.  Also used to control how embedded 
		/// button controls behave at runtime.
		/// </summary>
		public virtual UIElementButtonType ButtonType
		{
			get { return this.type; }
			set	{ this.type = value; }
		}

		/// <summary>
		/// Returns or sets whether a toggle button cycles through the indeterminate state.
		/// </summary>
		public virtual bool ThreeState
		{
			get { return this.threeState; }
			set	{ this.threeState = value; }
		}

		/// <summary>
		/// Returns or sets whether the button is checked.
		/// </summary>
		public bool IsChecked
		{
			get
			{
				return this.checkState != CheckState.Unchecked;
			}
			set
			{
				if ( ( value && this.checkState == CheckState.Checked ) ||
					( !value && this.checkState == CheckState.Unchecked ) )
					return;

				if ( !this.CanClickButton )
					throw new NotSupportedException( SR.GetString( "LE_NotSupportedException_39" ) );

				this.internalSetCheckState( value );
				this.OnCheckStateChange();
			}
		}

		/// <summary>
		/// Returns or sets the check state of the button.
		/// </summary>
		public virtual CheckState CheckState
		{
			get
			{
				return this.checkState;
			}
			set
			{
				if ( this.checkState == value )
					return;

				if ( !this.CanClickButton )
					throw new NotSupportedException( SR.GetString( "LE_NotSupportedException_39" ) );

				this.internalSetCheckState( value );
				this.OnCheckStateChange();
			}
		}

		private void internalSetCheckState( bool isChecked )
		{
			this.internalSetCheckState( isChecked ? CheckState.Checked : CheckState.Unchecked );
		}

		private void internalSetCheckState( CheckState checkState )
		{
			UIElementButtonState oldState = this.buttonStateValue;

			this.checkState = checkState;

			switch ( checkState )
			{
				case CheckState.Unchecked:
					this.buttonStateValue &= ~UIElementButtonState.StateButtonDown;
					this.buttonStateValue &= ~UIElementButtonState.Indeterminate;
					break;
				case CheckState.Checked:
					this.buttonStateValue |= UIElementButtonState.StateButtonDown;
					this.buttonStateValue &= ~UIElementButtonState.Indeterminate;
					break;
				case CheckState.Indeterminate:
					this.buttonStateValue &= ~UIElementButtonState.StateButtonDown;
					this.buttonStateValue |= UIElementButtonState.Indeterminate;
					break;
			}

			if ( oldState != this.buttonStateValue )
			{
				if ( !this.IsDrawing )
					this.InvalidateBtnStateArea();

				this.OnButtonStateChange();
			}
		}

		/// <summary>
		/// Initializes the check state without raising any notifications.
		/// </summary>
		/// <param name="isChecked">True to check the button</param>
		public void InitializeCheckState( bool isChecked )
		{
			this.internalSetCheckState( isChecked );
		}

		/// <summary>
		/// Initializes the check state without raising any notifications.
		/// </summary>
		/// <param name="checkState">The new check state</param>
		public void InitializeCheckState( CheckState checkState )
		{
			this.internalSetCheckState( checkState );
		}

		/// <summary>
		/// Moves the button to its next check state.
		/// </summary>
		public void ToggleCheckState()
		{
			this.CheckState = this.NextCheckState;
		}

		/// <summary>
		/// Returns the check state the button will have after the next toggle.
		/// </summary>
		public CheckState NextCheckState
		{
			get
			{
				return CheckEditor.CalculateNextState( this.checkState, this.ThreeState );
			}
		}

		/// <summary>
		/// Performs a click on the button.
		/// </summary>
		public void PerformClick()
		{
			if ( !this.CanClickButton )
				return;

			if ( this.ButtonType == UIElementButtonType.Toggle )
				this.ToggleCheckState();

			this.ButtonClick();
			if ( this.ButtonType != UIElementButtonType.Toggle )
				this.FireClickEvent();
		}

		/// <summary>
		/// Called when the element is clicked.
		/// </summary>
		protected internal override void OnClick()
		{
			bool wasLeftButtonDown = this.leftButtonDown;
			ControlUIElementBase captureControlElement = ControlUIElementBase.ControlElementWithMouseCapture;

			if ( ( Control.MouseButtons & MouseButtons.Left ) != MouseButtons.Left )
			{
				if ( captureControlElement == null || captureControlElement.ElementWithMouseCapture != this )
					this.leftButtonDown = false;
			}

			bool inDesignMode = false;

			if ( !wasLeftButtonDown )
			{
				ControlUIElementBase controlElement = this.ControlElement;

				if ( controlElement != null && controlElement.Control != null &&
					controlElement.Control.Site != null && controlElement.Control.Site.DesignMode )
					inDesignMode = true;
			}

			if ( ( wasLeftButtonDown || inDesignMode ) && this.CanClickButton )
			{
				if ( this.ButtonType == UIElementButtonType.Toggle )
				{
					if ( !this.ThreeState )
					{
						this.internalSetCheckState( !this.IsChecked );
					}
					else
					{
						switch ( this.checkState )
						{
							case CheckState.Unchecked:
								this.internalSetCheckState( CheckState.Checked );
								break;
							case CheckState.Checked:
								this.internalSetCheckState( CheckState.Indeterminate );
								break;
							case CheckState.Indeterminate:
								this.internalSetCheckState( CheckState.Unchecked );
								break;
						}
					}

					this.OnCheckStateChange();
				}

				if ( this.ButtonClick() )
					return;
			}

			base.OnClick();
		}

		/// <summary>
		/// Called when the button is clicked.
		/// </summary>
		/// <returns>True if the click has been handled.</returns>
		protected virtual bool ButtonClick()
		{
			return this.ButtonType == UIElementButtonType.Toggle;
		}

		/// <summary>
		/// Draws the element using the operating system theme.
		/// </summary>
		/// <param name="drawParams">Structure containing requested appearance properties, clipping rectangle and Graphics object.</param>
		/// <returns>True if the element was drawn by the theme.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			if ( this.ButtonStyle == UIElementButtonStyle.Borderless )
				return false;

			if ( this.ImageRegion != null && null != this.ImageRegion.Region )
				return false;

			bool isDefault = this.ButtonType == UIElementButtonType.Toggle || this.DrawsAsDefaultButton;

			return XPThemes.Button.DrawPushButton( ref drawParams, this.Rect, drawParams.InvalidRect, this.ButtonState, isDefault );
		}

		/// <summary>
		/// Called when the check state has changed.
		/// </summary>
		protected virtual void OnCheckStateChange()
		{
			this.FireClickEvent();
		}

		/// <summary>
		/// Called when the button state has changed.
		/// </summary>
		protected virtual void OnButtonStateChange()
		{
		}

		/// <summary>
		/// Draws the back color of the element.
		/// </summary>
		/// <param name="drawParams">Structure containing requested appearance properties, clipping rectangle and Graphics object.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			base.DrawBackColor( ref drawParams );

			if ( this.ButtonStyle == UIElementButtonStyle.WindowsVistaToolbarButton )
			{
				DrawUtility.DrawWindowsVistaToolbarButtonOverlay( ref drawParams, this.Enabled, this.IsMouseDown,
					this.ButtonType != UIElementButtonType.PushButton, this.IsStateButtonDown, this.IsMouseOver );
			}
			else if ( this.ButtonStyle == UIElementButtonStyle.WindowsVistaButton )
			{
				DrawUtility.DrawWindowsVistaButtonOverlay( ref drawParams, this.Enabled, this.IsMouseDown,
					this.ButtonType != UIElementButtonType.PushButton, this.IsStateButtonDown, this.IsMouseOver );
			}

			// shade an indeterminate toggle button
			if ( this.ButtonType == UIElementButtonType.Toggle && this.CheckState == CheckState.Indeterminate )
			{
				HatchBrush brush = drawParams.CreateHatchBrush( HatchStyle.Percent50, Color.White, Color.Transparent );
				drawParams.Graphics.FillRectangle( brush, drawParams.InvalidRect );
				brush.Dispose();
			}
		}

		/// <summary>
		/// Occurs when the element is clicked.
		/// </summary>
		public event UIElementEventHandler ElementClick
		{
			add
			{
				this.elementClickDelegate += value;
			}
			remove
			{
				if ( this.elementClickDelegate != null )
					this.elementClickDelegate -= value;
			}
		}

		/// <summary>
		/// Creates a new UIElement object
		/// </summary>
		/// <param name="parent">The parent element of a particular button instance</param>
		protected ButtonUIElementBase(UIElement parent) : base(parent)
		{
			if (parent == null)
				throw new System.ArgumentNullException();
		}	

		/// <summary>
		/// Returns the element's merged appearance, taking into account 
		/// inherited attributes. This is an optimized method that only 
		/// resolves the specified properties.
		/// </summary>
		/// <param name="appearanceData">[in,out]Structure to be initialized</param>
		/// <param name="requestedProps">[in,out]Flags indicating which properties to initialize</param>
		protected internal virtual void ResolveStyleAndControlAppearance( ref AppearanceData appearanceData, 
																		ref AppearancePropFlags requestedProps )
		{
			UIRole role = this.UIRole;

			ResolutionOrderInfo order = ComponentRole.GetResolutionOrderInfo( this.GetComponentRole( ) );

			if ( order.UseStyleBefore || order.UseStyleAfter )
			{
				if ( role != null )
				{
					if ( this.IsPressed )
						role.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Pressed );

					if ( this.IsHotTracked )
						role.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.HotTracked );

					if ( UIElementButtonType.Toggle == this.ButtonType )
					{
						RoleState toggleState = StyleUtilities.GetRoleStateFromCheckState( this.CheckState );
						role.ResolveAppearance( ref appearanceData, ref requestedProps, toggleState );            
					}
				}
			}

			if ( order.UseStyleBefore && role != null )
				role.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Normal );

			if ( order.UseControlInfo )
				this.InitControlAppearance( ref appearanceData, ref requestedProps );

			if ( order.UseStyleAfter && role != null )
				role.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Normal );
		}

		/// <summary>
		/// Returns the element's merged appearance, taking into account 
		/// inherited attributes. This is an optimized method that only 
		/// resolves the specified properties.
		/// </summary>
		/// <param name="appearanceData">[in,out]Structure to be initialized</param>
		/// <param name="requestedProps">[in,out]Flags indicating which properties to initialize</param>
		protected override void InitAppearance( ref AppearanceData appearanceData, 
												ref AppearancePropFlags requestedProps )
		{
			UIElementButtonStyle buttonStyle = this.ButtonStyle;

			this.ResolveStyleAndControlAppearance( ref appearanceData, ref requestedProps );

            switch (buttonStyle)
            {
                case UIElementButtonStyle.OfficeXPToolbarButton:
                case UIElementButtonStyle.ImageBackgroundBorderFill:
				{
					if ( this.IsMouseDown || this.IsMouseOver || this.IsStateButtonDown )
					{
						if ( this.Enabled )
						{
							if ( (requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor )
							{
								if ( ButtonType == UIElementButtonType.PushButton )
								{
									if ( this.IsMouseDownAndOver )
										appearanceData.BackColor = XPItemColor.HighlightMouseDown;
									else
										appearanceData.BackColor = XPItemColor.HighlightMouseOver;
								}
								else
								{
									if ( this.IsMouseDown )
									{
										if ( this.IsMouseOver )
											appearanceData.BackColor = XPItemColor.HighlightMouseDown;
										else if ( this.IsStateButtonDown )
											appearanceData.BackColor = XPItemColor.HighlightMouseDown;
										else // must be mouse just down
											appearanceData.BackColor = XPItemColor.HighlightMouseOver;
									}
									else if ( this.IsStateButtonDown && !this.IsMouseOver)
										appearanceData.BackColor = XPItemColor.HighlightStateToolPressed;
									else if ( this.IsMouseOver )
									{
										if ( this.IsStateButtonDown)
											appearanceData.BackColor = XPItemColor.HighlightMouseDown;
										else
											appearanceData.BackColor = XPItemColor.HighlightMouseOver;
									}
										
								}

								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ))
							{
								appearanceData.BorderColor = XPItemColor.HighlightBorder;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}
						}
					}
				}			
					break;
				case UIElementButtonStyle.WindowsXPCommandButton:
				{
					UIElementButtonState state = UIElementButtonState.Normal;

					if ( this.IsMouseDown )
						state |= UIElementButtonState.MouseDown;

					if ( this.IsMouseOver )
						state |= UIElementButtonState.MouseOver;

					if ( this.IsStateButtonDown )
						state |= UIElementButtonState.StateButtonDown;

					ResolveWindowsXPCommandButtonAppearance( ref appearanceData, ref requestedProps, state );
				}
					break;
				case UIElementButtonStyle.Office2003ToolbarButton:
				{
					if ( this.IsMouseDown || this.IsMouseOver || this.IsStateButtonDown )
					{
						if ( this.Enabled )
						{
							Color 	backColor1 = Color.Empty;
							Color 	backColor2 = Color.Empty;
							GradientStyle fillStyle = GradientStyle.Default;

							if ( ButtonType == UIElementButtonType.PushButton || !this.IsStateButtonDown )
							{
								if ( this.IsMouseDownAndOver )
								{
									backColor1 = Office2003Colors.HighlightPressedGradientLight;
									backColor2 = Office2003Colors.HighlightPressedGradientDark;
									fillStyle  = GradientStyle.Vertical;
								}
								else
								{
									backColor1 = Office2003Colors.HighlightNotPressedGradientLight;
									backColor2 = Office2003Colors.HighlightNotPressedGradientDark;
									fillStyle  = GradientStyle.Vertical;
								}
							}
							else 
							{
								if ( this.IsMouseOver )
								{
									backColor1 = Office2003Colors.HighlightPressedGradientLight;
									backColor2 = Office2003Colors.HighlightPressedGradientDark;
									fillStyle  = GradientStyle.Vertical;
								}
								else if ( this.IsMouseDown )
								{
									backColor1 = Office2003Colors.HighlightMouseDownGradientLight;
									backColor2 = Office2003Colors.HighlightMouseDownGradientDark;
									fillStyle  = GradientStyle.Vertical;
								}
								else
								{
									backColor1 = Office2003Colors.PressedGradientLight;
									backColor2 = Office2003Colors.PressedGradientDark;
									fillStyle  = GradientStyle.Vertical;
								}										
							}

							if ( (requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && 
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ))
							{
								appearanceData.BackColor = backColor1;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}
							
							if ( (requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle 
								&& !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ))
							{
								appearanceData.BackGradientStyle = fillStyle;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}

							if ( (requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2 
								&& !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ))
							{
								appearanceData.BackColor2 = backColor2;
								requestedProps &= ~AppearancePropFlags.BackColor2;
							}

							if ( (requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ))
							{
								appearanceData.BorderColor = Office2003Colors.ToolBorder;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}
						}
					}
				}			
					break;
				case UIElementButtonStyle.VisualStudio2005Button:
				{
					if ( this.IsMouseDown || this.IsMouseOver || this.IsStateButtonDown )
					{
						if ( this.Enabled )
						{
							Color 	borderColor = Color.Empty;
							Color 	backColor1 = Color.Empty;
							Color 	backColor2 = Color.Empty;
							GradientStyle fillStyle  = GradientStyle.Default;								

							if ( ButtonType == UIElementButtonType.PushButton || !this.IsStateButtonDown )
							{
								if ( this.IsMouseDownAndOver )
								{
									borderColor = VisualStudio2005ColorTable.Colors.ToolBorderMouseDown;
									backColor1  = VisualStudio2005ColorTable.Colors.HighlightPressedGradientLight;
									backColor2  = VisualStudio2005ColorTable.Colors.HighlightPressedGradientDark;
									fillStyle   = GradientStyle.Vertical;
								}
								else
								{
									borderColor = VisualStudio2005ColorTable.Colors.ToolBorder;
									backColor1  = VisualStudio2005ColorTable.Colors.HighlightNotPressedGradientLight;
									backColor2  = VisualStudio2005ColorTable.Colors.HighlightNotPressedGradientDark;
									fillStyle   = GradientStyle.Vertical;
								}
							}
							else 
							{
								if ( this.IsMouseOver )
								{
									borderColor = VisualStudio2005ColorTable.Colors.ToolBorder;
									backColor1  = VisualStudio2005ColorTable.Colors.HighlightPressedGradientLight;
									backColor2  = VisualStudio2005ColorTable.Colors.HighlightPressedGradientDark;
									fillStyle   = GradientStyle.Vertical;
								}
								else if ( this.IsMouseDown )
								{
									borderColor = VisualStudio2005ColorTable.Colors.ToolBorderMouseDown;
									backColor1  = VisualStudio2005ColorTable.Colors.HighlightMouseDownGradientLight;
									backColor2  = VisualStudio2005ColorTable.Colors.HighlightMouseDownGradientDark;
									fillStyle   = GradientStyle.Vertical;
								}
								else
								{
									borderColor = VisualStudio2005ColorTable.Colors.ToolBorder;
									backColor1  = VisualStudio2005ColorTable.Colors.PressedGradientLight;
									backColor2  = VisualStudio2005ColorTable.Colors.PressedGradientDark;
									fillStyle   = GradientStyle.Vertical;
								}										
							}

							if ( (requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ))
							{
								appearanceData.BorderColor = borderColor;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}

							if ( (requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && 
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ))
							{
								appearanceData.BackColor = backColor1;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}
							
							if ((requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2 && 
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ))
							{
								appearanceData.BackColor2 = backColor2;
								requestedProps &= ~AppearancePropFlags.BackColor2;
							}

							if ( (requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle &&
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ))
							{
								appearanceData.BackGradientStyle = fillStyle;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}
							
						}
					}
				}			
					break;
				case UIElementButtonStyle.Office2007RibbonButton:
					ResolveOffice2007RibbonButtonAppearance( ref appearanceData, ref requestedProps, 
						Enabled,
						IsMouseDown, 
						ButtonType != UIElementButtonType.PushButton, 
						IsStateButtonDown, 
						IsMouseOver );
					break;
				case UIElementButtonStyle.Office2007ScrollbarButton:
				{

					// SCROLLBAR COLORS - OFFICE 2007
					Color backColor1 		 = Color.Transparent;
					Color backColor2 		 = Color.Transparent;
					Color arrowForeColor 	 = Office2007ColorTable.Colors.ScrollBarButtonForeColor;
					Color buttonBorderColor  = Color.Transparent;
					Color buttonBorderColor2 = Color.Transparent;
					GradientStyle fillStyle  = GradientStyle.Default;

					if (!this.Enabled)
					{
						arrowForeColor = Office2007ColorTable.Colors.ButtonForeColorDisabled;
					}
					else if ( this.IsMouseDownAndOver || (this.IsStateButtonDown && this.IsMouseOver) )
					{
						buttonBorderColor 	= Office2007ColorTable.Colors.ScrollBarButtonPressedBorderColor;
						buttonBorderColor2  = Office2007ColorTable.Colors.ButtonPressedBorderInner;

						backColor1			= Office2007ColorTable.Colors.ScrollBarThumbHorizontalPressedBackColor;
						backColor2			= Office2007ColorTable.Colors.ScrollBarThumbHorizontalPressedBackColor2;
						fillStyle			= GradientStyle.GlassTop50;
					}
					else if ( this.IsMouseOver || this.IsStateButtonDown )
					{
						buttonBorderColor 	= Office2007ColorTable.Colors.ScrollBarButtonHighlightBorderColor;
						buttonBorderColor2  = Office2007ColorTable.Colors.ButtonHighlightBorderInner;

						backColor1			= Office2007ColorTable.Colors.ScrollBarThumbHorizontalHighlightBackColor;
						backColor2			= Office2007ColorTable.Colors.ScrollBarThumbHorizontalHighlightBackColor2;
						fillStyle			= GradientStyle.GlassTop50;
					}
					else
					{
						backColor1			= Office2007ColorTable.Colors.ScrollBarTrackHorizontalBackColor;
						backColor2			= Office2007ColorTable.Colors.ScrollBarTrackHorizontalBackColor2;
						
						if ( Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black )
							fillStyle 			= GradientStyle.GlassBottom20;
						else
							fillStyle			= GradientStyle.None;
					}

					if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && 
						!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ))
					{
						appearanceData.BackColor = backColor1;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2 && 
						!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ))
					{
						appearanceData.BackColor2 = backColor2;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle && 
						!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ))
					{
						appearanceData.BackGradientStyle = fillStyle;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
						!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ))
					{
						appearanceData.BorderColor = buttonBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor2) == AppearancePropFlags.BorderColor2 &&
						!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ))
					{
						appearanceData.BorderColor2 = buttonBorderColor2;
						requestedProps &= ~AppearancePropFlags.BorderColor2;
					}

					if ( ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor &&
						!appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						appearanceData.ForeColor = arrowForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					
				}
					break;
				case UIElementButtonStyle.WindowsVistaToolbarButton:
				case UIElementButtonStyle.WindowsVistaButton:
                    ResolveWindowsVistaButtonAppearance(ref appearanceData, ref requestedProps,
                        this.Enabled,
                        this.IsMouseDown,
                        this.ButtonType != UIElementButtonType.PushButton,
                        this.IsStateButtonDown,
                        this.IsMouseOver);
					break;
				case UIElementButtonStyle.ScenicRibbonButton:
					ResolveScenicRibbonButtonAppearance( ref appearanceData, ref requestedProps, 
						Enabled,
						IsMouseDown, 
						ButtonType != UIElementButtonType.PushButton, 
						IsStateButtonDown, 
						IsMouseOver );
					break;
				case UIElementButtonStyle.ScenicRibbonScrollbarButton:
				{
					//	COLORS - SCENIC RIBBON
					Color backColor 	= Color.Transparent;
					Color backColor2 		 = Color.Transparent;
					Color arrowForeColor 	 = ScenicRibbonColorTable.Colors.ScrollbarButtonForeColor;
					Color buttonBorderColor  = Color.Transparent;
					GradientStyle fillStyle  = GradientStyle.Default;

					if (!this.Enabled)
					{
						arrowForeColor 		 = ScenicRibbonColorTable.Colors.ScrollbarButtonForeColorDisabled;
					}
					else if ( this.IsMouseDownAndOver || (this.IsStateButtonDown && this.IsMouseOver) )
					{
						buttonBorderColor 	= ScenicRibbonColorTable.Colors.ScrollbarButtonPressedBorderColor;
						backColor			= ScenicRibbonColorTable.Colors.ScrollbarButtonPressedGradientDark;
						backColor2	 		= ScenicRibbonColorTable.Colors.ScrollbarButtonPressedGradientLight;
						fillStyle			= GradientStyle.GlassTop50;
					}
					else if ( this.IsMouseOver || this.IsStateButtonDown )
					{
						buttonBorderColor 	= ScenicRibbonColorTable.Colors.ScrollbarButtonHotTrackedBorderColor;
						backColor			= ScenicRibbonColorTable.Colors.ScrollbarButtonHotTrackedGradientDark;
						backColor2	 		= ScenicRibbonColorTable.Colors.ScrollbarButtonHotTrackedGradientLight;
						fillStyle			= GradientStyle.GlassTop50;
					}
					else
					{
						backColor			= ScenicRibbonColorTable.Colors.ScrollBarTrackBackColor;
						fillStyle			= GradientStyle.None;
					}					

					if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && 
						!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ))
					{
						appearanceData.BackColor = backColor;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2 && 
						!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ))
					{
						appearanceData.BackColor2 = backColor2;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle && 
						!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ))
					{
						appearanceData.BackGradientStyle = fillStyle;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
						!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ))
					{
						appearanceData.BorderColor = buttonBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if ( ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor &&
						!appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						appearanceData.ForeColor = arrowForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					break;
				}
			}

			if ( requestedProps != 0)
				this.InitializeDefaultAppearance( ref appearanceData, ref requestedProps );
		}

		/// <summary>
		/// Returns the element's merged appearance, taking into account 
		/// inherited attributes. This is an optimized method that only 
		/// resolves the specified properties.
		/// </summary>
		/// <param name="appData">[in,out]Structure to be initialized</param>
		/// <param name="flags">[in,out]Flags indicating which properties to initialize</param>
		protected virtual void InitControlAppearance( ref AppearanceData appData, 
													ref AppearancePropFlags  flags )
		{
			if ( this.appearance != null )
				this.appearance.MergeData( ref appData, ref flags );			
		}

		/// <summary>
		/// Resolves appearance for the Windows XP command button style.
		/// </summary>
		/// <param name="appearanceData">[in,out]Structure to be initialized</param>
		/// <param name="requestedProps">[in,out]Flags indicating which properties to initialize</param>
		/// <param name="buttonState">The state of the button</param>
		public static void ResolveWindowsXPCommandButtonAppearance( ref AppearanceData appearanceData, 
													ref AppearancePropFlags requestedProps, UIElementButtonState buttonState )
		{
			bool down = (buttonState & UIElementButtonState.MouseDown)!=0;
			bool over = (buttonState & UIElementButtonState.MouseOver)!=0;
			bool pushed = (buttonState & UIElementButtonState.StateButtonDown)!=0;

			if ( (requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && 
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ))
			{
				if ( !down && !pushed )
					appearanceData.BackColor = SystemColors.ControlLightLight;
				else
					appearanceData.BackColor = SystemColors.Control;

				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( (requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2 && 
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ))
			{
				if ( !down && !pushed )
					appearanceData.BackColor2 = SystemColors.Control;
				else
					appearanceData.BackColor2 = SystemColors.ControlLightLight;


				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			if ( (requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle && 
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ))
			{
				appearanceData.BackGradientStyle = GradientStyle.Vertical;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}

			if ( (requestedProps & AppearancePropFlags.BorderColor3DBase) == AppearancePropFlags.BorderColor3DBase && 
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ))
			{
				if ( appearanceData.BackGradientStyle != GradientStyle.None
						&& appearanceData.BackGradientStyle != GradientStyle.Default )
				{
						appearanceData.BorderColor3DBase = appearanceData.BackColor2;
				}
				else
				{
						appearanceData.BorderColor3DBase = appearanceData.BackColor;
				}
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}

			if ( over )
			{				
				if ( XPThemes.IsThemeActive )
					appearanceData.BorderColor = XPThemes.Button.ButtonAccentColor;
				else
					appearanceData.BorderColor = Color.FromArgb( 248, 178, 48 );

				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

		/// <summary>
		/// Initializes the resolved appearance data properties based on the default appearance.
		/// </summary>
		/// <param name="appearanceData">[in,out]Structure to be initialized</param>
		/// <param name="requestedProps">[in,out]Flags indicating which properties to initialize</param>
		protected virtual void InitializeDefaultAppearance
			( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			UIElementButtonStyle buttonStyle = this.ButtonStyle;			

			if ( buttonStyle == UIElementButtonStyle.Office2003ToolbarButton )
			{
				if ( (requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && 
					!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor )  )
				{
					appearanceData.BackColor = Office2003Colors.ToolbarGradientLight;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( (requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle 
					&& !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
				{
					appearanceData.BackGradientStyle = GradientStyle.Vertical;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				if ( (requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2 
					&& !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ))
				{
					appearanceData.BackColor2 = Office2003Colors.ToolbarGradientDark;
					requestedProps &= ~AppearancePropFlags.BackColor2;
				}
			}

			if ( buttonStyle == UIElementButtonStyle.VisualStudio2005Button )
			{
				// One-off support for when the style is VS2005
				if ( (requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && 
					!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					appearanceData.BackColor = VisualStudio2005ColorTable.Colors.ToolbarGradientLight;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( (requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2 
					&& !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
				{
					appearanceData.BackColor2 = VisualStudio2005ColorTable.Colors.ToolbarGradientDark;
					requestedProps &= ~AppearancePropFlags.BackColor2;
				}

				if ( (requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle 
					&& !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
				{
					appearanceData.BackGradientStyle = GradientStyle.Vertical;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}
			}

			// One-off support for when the style is Office2007RibbonButton
			if ( buttonStyle == UIElementButtonStyle.Office2007RibbonButton )
			{
				if ( (requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && 
					!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					appearanceData.BackColor = Office2007ColorTable.Colors.ToolbarGradientLight;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( (requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle &&
					!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
				{
					appearanceData.BackGradientStyle = GradientStyle.Vertical;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				if ( (requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2 &&
					!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
				{
					appearanceData.BackColor2 = Office2007ColorTable.Colors.ToolbarGradientDark;
					requestedProps &= ~AppearancePropFlags.BackColor2;
				}
			}

			// One-off support for the style is Office2007ScrollbarButton
			if ( buttonStyle == UIElementButtonStyle.Office2007ScrollbarButton )
			{
				if ( (requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && 
					!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					appearanceData.BackColor = Office2007ColorTable.Colors.ScrollBarTrackHorizontalBackColor;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( (requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle &&
					!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
				{
					if ( Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black )
						appearanceData.BackGradientStyle = GradientStyle.GlassBottom20;
					else 
						appearanceData.BackGradientStyle = GradientStyle.None;

					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				if ( (requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2 &&
					!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
				{
					appearanceData.BackColor2 = Office2007ColorTable.Colors.ScrollBarTrackHorizontalBackColor2;
					requestedProps &= ~AppearancePropFlags.BackColor2;
				}
			}	

			// One-off support for the style is ScenicRibbonScrollbarButton
			if ( buttonStyle == UIElementButtonStyle.ScenicRibbonScrollbarButton )
			{
				if ( (requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && 
					!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					appearanceData.BackColor = ScenicRibbonColorTable.Colors.ScrollBarTrackBackColor;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( (requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle &&
					!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
				{
					appearanceData.BackGradientStyle = GradientStyle.None;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}
			}

			if ( (requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor &&
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearanceData.BackColor = this.DefaultBackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( (requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor &&
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearanceData.ForeColor = this.DefaultForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		/// <summary>
		/// Returns the back color.
		/// </summary>
		protected virtual System.Drawing.Color DefaultBackColor
		{
			get
			{
				return System.Drawing.SystemColors.Control;
			}
		}

		/// <summary>
		/// Returns the fore color.
		/// </summary>
		protected virtual System.Drawing.Color DefaultForeColor
		{
			get
			{
				return System.Drawing.SystemColors.ControlText;
			}
		}

		/// <summary>
		/// Called to draw the element borders.
		/// </summary>
		/// <param name="drawParams">Structure containing requested appearance properties, clipping rectangle and Graphics object.</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams )
		{
			if (this.ImageRegion != null && null != this.ImageRegion.Region)
			{
				drawParams.DrawButtonRegion( this.ImageRegion, this.ButtonStyle, this.ButtonState, this.DrawsAsDefaultButton );
				return;
			}

			drawParams.DrawButtonBorders( this.ButtonStyle, this.ButtonState, this.BorderSides, 
				this.Rect, drawParams.InvalidRect, this.DrawsAsDefaultButton );
		}

		/// <summary>
		/// When the mouse is moved over an element and it is able to receive hot tracking, 
		/// this method is called to process the hot tracking over the element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
            ControlUIElementBase controlElement = this.ControlElement;

            if (controlElement != null)
            {
                UIElement elementWithMouseCapture = controlElement.ElementWithMouseCapture;

                // if an element is captured, only process mouse events
                // for the element with the captures.
                //
                if (elementWithMouseCapture == this ||
                    elementWithMouseCapture == null)
                {
                    this.buttonStateValue |= UIElementButtonState.MouseOver;

                    // Only dirty the child elements if the button displays differently
                    // when the mouse is over it.
                    if ( this.IsButtonStyleMouseActive )
                        this.DirtyChildElements( );

                    this.OnButtonStateChange();
                }
            }

            base.OnMouseEnter();
		}

		/// <summary>
		/// When an element previously capable of receiving hot tracking has the 
		/// mouse move off of it, this method is called to process the ending of 
		/// the hot tracking.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			// remove the MouseOver     
			this.buttonStateValue &= ~UIElementButtonState.MouseOver;
			
			this.DirtyChildElements( );
			if ( this.IsButtonStyleMouseActive )
				this.OnButtonStateChange();

			base.OnMouseLeave();
		}

		/// <summary>
		/// Determines if the button is a style that gets mouse highlighting.
		/// </summary>
		protected virtual bool IsButtonStyleMouseActive
		{
			get
			{
				if ( ButtonType == UIElementButtonType.Toggle )
					return true;

				ControlUIElementBase controlElement = this.ControlElement;
				if ( XPThemes.ThemesSupported && XPThemes.IsAppThemed && controlElement.UltraControl.SupportThemes )
					return true;

                if (controlElement.ComponentRole != null 
                    && controlElement.ComponentRole.ResolutionOrder != ResolutionOrder.ControlOnly )
				{
					UIRole uiRole = this.UIRole;

					if ( uiRole != null )
					{
						if ( uiRole.HasAppearance( RoleState.HotTracked ) || uiRole.HasAppearance( RoleState.Pressed ) )
							return true;
					}
				}

				UIElementButtonStyle adjStyle = Infragistics.Win.DrawUtility.AdjustedButtonStyle( 
					this.ButtonStyle, controlElement );
				switch ( adjStyle )
				{
					case Infragistics.Win.UIElementButtonStyle.Default:
					case Infragistics.Win.UIElementButtonStyle.Button:
					case Infragistics.Win.UIElementButtonStyle.ButtonSoft:
					case Infragistics.Win.UIElementButtonStyle.Flat:
					case Infragistics.Win.UIElementButtonStyle.ButtonFlatOverlap:
					case Infragistics.Win.UIElementButtonStyle.Borderless:
					case Infragistics.Win.UIElementButtonStyle.Button3D:
					case Infragistics.Win.UIElementButtonStyle.Button3DOldStyle:
						return false;

					case Infragistics.Win.UIElementButtonStyle.FlatBorderless:
					case Infragistics.Win.UIElementButtonStyle.PopupSoft:
					case Infragistics.Win.UIElementButtonStyle.PopupSoftBorderless:
					case Infragistics.Win.UIElementButtonStyle.Popup:
					case Infragistics.Win.UIElementButtonStyle.PopupBorderless:					
					case Infragistics.Win.UIElementButtonStyle.ButtonSoftExtended:
					case Infragistics.Win.UIElementButtonStyle.OfficeXPToolbarButton:
					case Infragistics.Win.UIElementButtonStyle.ImageBackgroundBorderFill:
					case Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton:
					case Infragistics.Win.UIElementButtonStyle.Office2003ToolbarButton:
					case Infragistics.Win.UIElementButtonStyle.VisualStudio2005Button:
					case UIElementButtonStyle.Office2007RibbonButton:
					case UIElementButtonStyle.Office2007ScrollbarButton:
					case UIElementButtonStyle.WindowsVistaToolbarButton:
					case UIElementButtonStyle.WindowsVistaButton:
					case UIElementButtonStyle.ScenicRibbonButton:
					case UIElementButtonStyle.ScenicRibbonScrollbarButton:
						return true;

					default:
						return false;
				}
			}
		}

		/// <summary>
		/// Invoked when the mouse moved over this element while the control was active or 
		/// the mouse was captured by the element.
		/// </summary>
		protected internal override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			if ( (this.ButtonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown ||
				this.IsButtonStyleMouseActive )
			{
				this.VerifyMouseOverButton();
			}

			base.OnMouseMove( e );
		}

		/// <summary>
		/// Invoked from the ControlUIElement.OnMouseDown method when the mouse is clicked while in the control.
		/// </summary>
		/// <param name="e">Reference to the mouse event args structure.</param>
		/// <param name="adjustableArea">Indicaes whether the mouse click is in an area that can be used for positioning.</param>
		/// <param name="captureMouseForElement">Returns the element that should have its mouse capture method called by the ControlUIElement.OnMouseDown method.</param>
		/// <returns>True if no further processing should take place.</returns>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			this.leftButtonDown = e.Button == MouseButtons.Left;
	
			if ( ! this.Enabled || ! this.Contains( new Point( e.X, e.Y ) ) || 
				e.Button != MouseButtons.Left )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			ControlUIElementBase controlElement = this.ControlElement;

			if ( controlElement == null || controlElement.Control == null )
				return false;

			if ( controlElement.Control.CanSelect && 
				!controlElement.Control.Focused && 
				!controlElement.Control.ContainsFocus )
			{
				this.OnControlFocus( ref controlElement );
			}
			
            // Without the focus assigned to the control the MouseButtons property
            // can be set to Left even though the mouse button is not pressed down, so
            // check to see if the mouse button is actually pressed down.
            //
            if ( 0 != ( Control.MouseButtons & MouseButtons.Left ) && this.CanClickButton )
			{
				captureMouseForElement = this;

				this.buttonStateValue |= UIElementButtonState.MouseDownAndOver;
				this.DirtyChildElements();
				this.OnButtonStateChange();
				return true;
			}

            // If we got here, then reset leftButtonDown back to false since
            // mouse up will not fire.
            //
            this.leftButtonDown = false;

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}


		/// <summary>
		/// Determines what regions of the button need invalidation when the state changes. 
		/// Default implementation is to simply call Invalidate
		/// on the deriving class.
		/// </summary>
		protected virtual void InvalidateBtnStateArea()
		{
			this.Invalidate();
		}

		/// <summary>
		/// Determines what the control should focus on when mouse down is clicked.
		/// </summary>
		/// <param name="controlElement"></param>
		protected virtual void OnControlFocus( ref ControlUIElementBase controlElement )
		{
			try
			{	
				// Exceptions are ignored since some controls may not be focusable. 
				//
				if ( DisposableObject.HasSamePublicKey(controlElement.Control.GetType()) )
					Utilities.FocusControl( controlElement.Control );
				else
					try
					{
						controlElement.Control.Focus();
					}
					catch
					{
					}
			}
			catch
			{}
		}

		/// <summary>
		/// Indicates whether a button element can be clicked.
		/// Button elements for certain elements (like calendar button on db edit)
		/// should be able to define their own rules.
		/// </summary>
		protected internal virtual bool CanClickButton
		{
			get { return this.Enabled; }
		}

		/// <summary>
		/// Invoked when the mouse up is received over the element.
		/// </summary>
		/// <param name="e">MouseEventArgs structure</param>
		protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// Signal the end of the capture for middle clicks
			if ((e.Button & MouseButtons.Middle) != 0)
				base.OnMouseUp(e);

			bool retVal = (ButtonState & UIElementButtonState.MouseDownAndOver) != UIElementButtonState.MouseDownAndOver;

			if ( retVal )
				this.leftButtonDown = false;

			this.ResetCaptureFlags();

			return retVal;
		}

		/// <summary>
		/// Called to reset the reset the Mouse capture flags.
		/// </summary>
		protected void ResetCaptureFlags()
		{
			this.ResetButtonState();
		}

		/// <summary>
		/// Called when the mouse has been captured, and then the mouse capture has been 
		/// aborted by the framework.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			this.ResetCaptureFlags();
			this.leftButtonDown = false;
		}

		/// <summary>
		/// Fires the UltraButton's Click event
		/// </summary>
		public void FireClickEvent()
		{
			if (null != elementClickDelegate)
			{
				Control control = this.Control;

				if ( control != null )
					elementClickDelegate( control, new UIElementEventArgs( this ) );			
			}
		}

		/// <summary>
		/// Returns or sets the Appearance object associated with this element.
		/// </summary>
		public AppearanceBase Appearance
		{
			get
			{
				return this.appearance;
			}

			set
			{
				if ( value != this.appearance )
				{
					this.appearance = value;

					if (!this.Parent.IsDrawing)
						this.Invalidate(false);
				}
			}
		}

		/// <summary>
		/// Returns or sets the ButtonStyle on the UI for this element.
		/// </summary>
		public virtual UIElementButtonStyle ButtonStyle
		{
			get 
			{
				return Infragistics.Win.AppStyling.StyleUtilities.GetResolvedButtonStyle( 
						this, 
						UIElementButtonStyle.Default, 
						UIElementButtonStyle.Button );
			}
		}

		private bool hotTracking = true;

		/// <summary>
		/// Returns or sets whether or not the element should support hot tracking.
		/// </summary>
		public bool HotTracking
		{
			get
			{
				return this.hotTracking;
			}

			set
			{				
				this.hotTracking = value;			
			}
		}

		/// <summary>
		/// Sets and returns the state of the button.
		/// </summary>
		public virtual UIElementButtonState ButtonState 
		{
			set 
			{
				if ( value != this.buttonStateValue )
				{
					value &= ~UIElementButtonState.Inactive;
					this.buttonStateValue = value;
					if ( !this.IsDrawing )
						this.Invalidate( true );
					this.OnButtonStateChange();
				}
			}

			get
			{
				UIElementButtonState state = this.buttonStateValue;

				//	If the control is not currently enabled, then add the
				//	inactive flag in the returned flags
				//
				if ( !this.Enabled )
					state |= UIElementButtonState.Inactive;

				// This allows us to account for buttons that
				// should not support hot tracking
				if ( !this.hotTracking && (state & UIElementButtonState.MouseDown) == 0)
					state &= ~UIElementButtonState.MouseOver;

				return state;
			}
		}

		/// <summary>
		/// Resets the ButtonState value
		/// </summary>
		protected virtual void ResetButtonState()
		{
			this.buttonStateValue &= ~(UIElementButtonState.MouseDown | UIElementButtonState.MouseDownAndOver);
			this.VerifyMouseOverButton();
        }

		/// <summary>
		/// Verify the that value of the mouse over.
		/// </summary>
		protected void VerifyMouseOverButton()
		{
			ControlUIElementBase controlElement = this.ControlElement;
			System.Windows.Forms.Control control = null;
			if ( controlElement != null )
				control = controlElement.Control;

			UIElementButtonState currentButtonState = this.buttonStateValue;

			if ( control == null || control.IsDisposed || control.Disposing || !control.IsHandleCreated )
			{
				this.buttonStateValue = UIElementButtonState.Normal;
			}
			else if ( !control.Visible )
			{
				this.buttonStateValue &= ~( UIElementButtonState.MouseDown | UIElementButtonState.MouseDownAndOver );
			}
			else if ( !control.Enabled || !this.Enabled )
			{
				this.buttonStateValue &= ~( UIElementButtonState.MouseDown | UIElementButtonState.MouseDownAndOver );
			}
			else
			{
				Point mousePos = controlElement.CurrentMousePosition;

				if ( this.Contains( mousePos ) )
					this.buttonStateValue |= UIElementButtonState.MouseOver;
				else
					// We need to get rid of the mouseover state when mouse is not over the element.
					//
					this.buttonStateValue &= ~UIElementButtonState.MouseOver;
			}

			if ( this.buttonStateValue != currentButtonState )
			{
				this.Invalidate();

				this.OnButtonStateChange();

			}
		}

		/// <summary>
		/// Returns the rectangle adjusted to be inside the button's borders
		/// </summary>
		public virtual Rectangle RectInsideButtonBorders
		{
			get
			{
				Rectangle r = DrawUtility.CalculateSmallestButtonClientRect(this.ButtonStyle, this.Rect, this);
                
				if ( reserveDefaultOutlineSpace )
					r.Inflate(-1, -1);

				return r;
			}
		}

		/// <summary>
		/// Returns a UIElementBorderWidths object that describes the widths of different parts of the element border 
		/// when drawn with specified style and parameters.
		/// </summary>
		public override UIElementBorderWidths GetBorderWidths( UIElementBorderStyle style, System.Windows.Forms.Border3DSide sides )
		{
			UIElementButtonStyle buttonStyle	= this.ButtonStyle;

			return DrawUtility.CalculateButtonBorderWidths( buttonStyle, 
				this.ButtonState, 
				sides, 
				this, false );	
		}

		/// <summary>
		/// Indicates whether pressing ESC should abort element capture or not. 
		/// </summary>
		public override bool CancelCaptureOnEscape
		{
			get { return false; }
		}

		/// <summary>
		/// Called when a control is double clicked
		/// </summary>
		/// <param name="adjustableArea">Returns whether the mouse was on an adjustable area</param>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{	
			// if this is button is pressed process as normal
			// 
			if (this.leftButtonDown)
			{
				this.OnClick();

				// raise the double-click event on the embeddable element that owns the button
				EmbeddableUIElementBase embeddableUIElement = this.GetAncestor( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
				if ( null != embeddableUIElement )
					embeddableUIElement.RaiseDoubleClickEvent( this, true );
			}
			else
			{
				base.OnDoubleClick( adjustableArea );
			}
		}

		/// <summary>
		/// Returns true if the mouse is currently over this element. 
		/// </summary>
		public bool IsMouseOver
		{
			get
			{
				if( !this.hotTracking && !this.IsMouseDown )
					return false;
				
				return (this.buttonStateValue & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver;
			}
		}

		/// <summary>
		/// Returns true if the mouse is currently down on this element. 
		/// </summary>
		public bool IsMouseDown
		{
			get
			{
				return (this.buttonStateValue & UIElementButtonState.MouseDown ) == UIElementButtonState.MouseDown;
			}
		}

		/// <summary>
		/// Returns true if the mouse is currently down and over this element. 
		/// </summary>
		public bool IsMouseDownAndOver
		{
			get
			{
				if( !this.hotTracking )
				{
					// There are cases when IsMouseDown is true but IsMouseOver is false,
					// so we do the opposite too.
					if( this.IsMouseDown )
						return this.IsMouseOver;
					return false;
				}

				return (this.buttonStateValue & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver;
			}
		}

		/// <summary>
		/// Returns true if the StateButton flag is set in the ButtonState (only relevant for certain button styles). 
		/// </summary>
		public bool IsStateButtonDown
		{
			get
			{
				return (this.buttonStateValue & UIElementButtonState.StateButtonDown ) == UIElementButtonState.StateButtonDown;
			}
		}

		/// <summary>
		/// Gets/Sets a value that determines whether the UIElement can process input
		/// </summary>
		public override bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;

				if ( value == false )
				{
					ControlUIElementBase controlElement = this.ControlElement;

					// If the item is disabled and won't be able to receive 
					// MouseUp then the pressed status can't be cleared
					// since it can only set when it gets a MouseUp event.
					// In that case, abort the capture so the MouseUp event
					// gets fired (OnCaptureAborted) and gets cleared.
					//
					if ( controlElement != null && controlElement.ElementWithMouseCapture == this )
						controlElement.TerminateCapture();
				}
			}
		}

		/// <summary>
		/// Returns or sets whether or not the element should display the default button
		/// </summary>
		public bool IsDefaultButton
		{
			get
			{
				return this.isDefaultButton;
			}

			set
			{
				this.isDefaultButton = value;
			}
		}


		// The default button look: the button is the default button, or it is preselected.
		private bool DrawsAsDefaultButton
		{
			get { return this.isDefaultButton || 0 != ( this.buttonStateValue & UIElementButtonState.Preselected ); }
		}

		/// <summary>
		/// Returns whether or not the default outline area is reserved for display.  This affects whether
		/// or not the elements client rect is sized to account for the outline
		/// </summary>
		public bool ReserveDefaultButtonArea
		{
			get { return this.reserveDefaultOutlineSpace; }
			set	{ this.reserveDefaultOutlineSpace = value; }
		}

		/// <summary>
		/// Returns or sets the image region constraining the UIElement
		/// </summary>
		public ImageRegion ImageRegion
		{
			get { return this.imageRegion; }
			set
			{
				if (this.imageRegion == value)
					return;

				this.imageRegion = value;

				bool wasDrawing = this.IsDrawing;

				this.DirtyChildElements(!wasDrawing);
			}
		}

		/// <summary>
		/// Returns a clone of the elements.Region
		/// </summary>
		public override Region Region
		{
			get
			{
				Region r = null;

				if (this.ImageRegion != null && null != this.ImageRegion.Region)
				{
					r = this.ImageRegion.Region.Clone();

					// transform the clone
					Rectangle rect = this.Rect;
					r.Translate( rect.X, rect.Y);
					r.Intersect( rect );
				}
				else
				{
					r = base.Region;
				}

				return r;
			}
		}

		/// <summary>
		/// Determines whether the element contains the specified point
		/// </summary>
		/// <param name="point">The point to compare</param>
		/// <param name="ignoreClipping">True to ignore the element's clipping property.</param>
		/// <returns>True if the element contains the specified point</returns>
		public override bool Contains( Point point, bool ignoreClipping )
		{
			bool inBounds = base.Contains( point, ignoreClipping );

			if (!inBounds)
				return inBounds;

			if (this.ImageRegion == null || null == this.ImageRegion.Region)
				return inBounds;

			Rectangle rect = this.Rect;
			point.Offset( -rect.X, -rect.Y );
			return this.ImageRegion.Region.IsVisible(point);			
		}

		/// <summary>
		/// Clips the element to the rectangle
		/// </summary>
		protected override bool ClipSelf
		{
			// new button types constrain the element's region
			get
			{
				if (this.ImageRegion != null)									
					return true;				

				return base.ClipSelf;
			}
		}


		/// <summary>
		/// Returns the UIRole for the element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				if ( this.roleCache.IsEmpty )
					this.roleCache = new Infragistics.Win.AppStyling.UIRoleCache( this, "Button" );

				return this.roleCache.Role;
			}
		}

		/// <summary>
		/// Determines if the button is "pressed".
		/// </summary>
		public virtual bool IsPressed
		{
			get
			{
				UIElementButtonState state = this.buttonStateValue;

				if( !this.hotTracking && (state & UIElementButtonState.MouseDown) == 0)
					state &= ~UIElementButtonState.MouseOver;

				return Infragistics.Win.Utilities.IsPressed( state );
			}
		}

		/// <summary>
		/// Determines if the button is hot tracked.
		/// </summary>
		public bool IsHotTracked
		{
			get
			{
				UIElementButtonState state = this.buttonStateValue;

				// This allows us to account for buttons that
				// should not support hot tracking
				if ( !this.hotTracking && (state & UIElementButtonState.MouseDown) == 0)
					state &= ~UIElementButtonState.MouseOver;

				return Infragistics.Win.Utilities.IsHotTracked( state );
			}
		}

		/// <summary>
		/// Resolve appearance for Office 2007 Ribbon button style
		/// </summary>
		/// <param name="appearanceData"></param>
		/// <param name="requestedProps"></param>
		/// <param name="enabled"></param>
		/// <param name="isMouseDown"></param>
		/// <param name="isStateButton"></param>
		/// <param name="isStateButtonDown"></param>
		/// <param name="isMouseOver"></param>
		public static void ResolveOffice2007RibbonButtonAppearance( ref AppearanceData appearanceData,
			ref AppearancePropFlags requestedProps,
			bool enabled,			
			bool isMouseDown,
			bool isStateButton,
			bool isStateButtonDown,
			bool isMouseOver )
		{
			ResolveOffice2007RibbonButtonAppearance( ref appearanceData,
				ref requestedProps,
				enabled,			
				isMouseDown,
				isStateButton,
				isStateButtonDown,
				isMouseOver,
				GradientStyle.GlassTop50Bright );
		}

		/// <summary>
		/// Resolve appearance for Office 2007 Ribbon button style
		/// </summary>
		/// <param name="appearanceData">AppearanceData</param>
		/// <param name="requestedProps">AppearancePropFlags</param>
		/// <param name="enabled">Enabled state of the button</param>
		/// <param name="isMouseDown">Mouse is currently down</param>
		/// <param name="isStateButton">If the button is a state button</param>
		/// <param name="isStateButtonDown">Is the state button down</param>
		/// <param name="isMouseOver">Is mouse currently over the button</param>
		/// <param name="activeGradientStyle">Active Gradient style for highlight state</param>
		public static void ResolveOffice2007RibbonButtonAppearance( ref AppearanceData appearanceData,
			ref AppearancePropFlags requestedProps,
			bool enabled,			
			bool isMouseDown,
			bool isStateButton,
			bool isStateButtonDown,
			bool isMouseOver,
			GradientStyle activeGradientStyle )
		{
			// Color scheme
			// ------------

			// Normal
			Color	backColor		= Office2007ColorTable.Colors.ButtonBackColor;
			Color   backColor2		= Color.Empty;
			Color	foreColor		= Office2007ColorTable.Colors.ButtonForeColor;
			Color	highlightBorderColor	  = Color.Transparent;
			Color	highlightBorderColorLight = Color.Transparent;
			Color	highlightBorderInnerColor = Color.Transparent;
			GradientStyle gradientStyle	  = GradientStyle.Default;
			// MouseDownAndOver or StateButtonDownAndOver
			if( !enabled )
			{
				foreColor		= Office2007ColorTable.Colors.ButtonForeColorDisabled;
			}
			else if ( isMouseDown && isMouseOver )
			{
				foreColor 		= Office2007ColorTable.Colors.ButtonForeColorHighlight;
				backColor		= Office2007ColorTable.Colors.ButtonPressedGradientDark;
				backColor2		= Office2007ColorTable.Colors.ButtonPressedGradientLight;
				gradientStyle	= activeGradientStyle;

				highlightBorderColor	 = Office2007ColorTable.Colors.ButtonPressedBorderGradientDark;
				highlightBorderColorLight= Office2007ColorTable.Colors.ButtonPressedBorderGradientLight;
				highlightBorderInnerColor= Office2007ColorTable.Colors.ButtonPressedBorderInner;
			}
			else if ( isStateButton && isStateButtonDown )
			{
				if ( isMouseOver )
				{
					foreColor 		= Office2007ColorTable.Colors.ButtonForeColorHighlight;
					backColor		= Office2007ColorTable.Colors.ButtonHighlightCheckedGradientDark;
					backColor2		= Office2007ColorTable.Colors.ButtonHighlightCheckedGradientLight;
					gradientStyle	= activeGradientStyle;

					highlightBorderColor	  = Office2007ColorTable.Colors.ButtonHighlightCheckedBorderGradientDark;
					highlightBorderColorLight = Office2007ColorTable.Colors.ButtonHighlightCheckedBorderGradientLight;
					highlightBorderInnerColor = Office2007ColorTable.Colors.ButtonHighlightCheckedBorderInner;
				}
				else
				{
					foreColor 		= Office2007ColorTable.Colors.ButtonForeColorHighlight;
					backColor		= Office2007ColorTable.Colors.ButtonCheckedGradientDark;
					backColor2		= Office2007ColorTable.Colors.ButtonCheckedGradientLight;
					gradientStyle	= activeGradientStyle;

					highlightBorderColor	  = Office2007ColorTable.Colors.ButtonCheckedBorderGradientDark;
					highlightBorderColorLight = Office2007ColorTable.Colors.ButtonCheckedBorderGradientDark;
					highlightBorderInnerColor = Office2007ColorTable.Colors.ButtonCheckedBorderInner;
				}				
			}
			else if ( isMouseOver )
				{				
					foreColor 		= Office2007ColorTable.Colors.ButtonForeColorHighlight;
					backColor		= Office2007ColorTable.Colors.ButtonHighlightGradientDark;
					backColor2		= Office2007ColorTable.Colors.ButtonHighlightGradientLight;
					gradientStyle	= activeGradientStyle;

					highlightBorderColor	  = Office2007ColorTable.Colors.ButtonHighlightBorderGradientDark;
					highlightBorderColorLight = Office2007ColorTable.Colors.ButtonHighlightBorderGradientLight;
					highlightBorderInnerColor = Office2007ColorTable.Colors.ButtonHighlightBorderInner;
				}		

			if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && 
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ))
			{
				appearanceData.BackColor = backColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2 && 
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ))
			{
				appearanceData.BackColor2 = backColor2;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle && 
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ))
			{
				appearanceData.BackGradientStyle = gradientStyle;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ))
			{                
				appearanceData.BorderColor = highlightBorderColor;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}				

			if ((requestedProps & AppearancePropFlags.BorderColor2) == AppearancePropFlags.BorderColor2 &&
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ))
			{
				appearanceData.BorderColor2 = highlightBorderColorLight;
				requestedProps &= ~AppearancePropFlags.BorderColor2;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor3DBase) == AppearancePropFlags.BorderColor3DBase &&
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ))
			{
				appearanceData.BorderColor3DBase = highlightBorderInnerColor;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor &&
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearanceData.ForeColor = foreColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		/// <summary>
		/// Resolve appearance for Scenic Ribbon forms themed button style
		/// </summary>
		/// <param name="appearanceData"></param>
		/// <param name="requestedProps"></param>
		/// <param name="enabled"></param>
		/// <param name="isMouseDown"></param>
		/// <param name="isStateButton"></param>
		/// <param name="isStateButtonDown"></param>
		/// <param name="isMouseOver"></param>
		public static void ResolveScenicRibbonButtonAppearance( ref AppearanceData appearanceData,
			ref AppearancePropFlags requestedProps,
			bool enabled,			
			bool isMouseDown,
			bool isStateButton,
			bool isStateButtonDown,
			bool isMouseOver )
		{
			ResolveScenicRibbonButtonAppearance( ref appearanceData,
				ref requestedProps,
				enabled,			
				isMouseDown,
				isStateButton,
				isStateButtonDown,
				isMouseOver,
				GradientStyle.GlassTop50Bright );
		}

		/// <summary>
		/// Resolve appearance for Scenic Ribbon forms themed button style
		/// </summary>
		/// <param name="appearanceData">AppearanceData</param>
		/// <param name="requestedProps">AppearancePropFlags</param>
		/// <param name="enabled">Enabled state of the button</param>
		/// <param name="isMouseDown">Mouse is currently down</param>
		/// <param name="isStateButton">If the button is a state button</param>
		/// <param name="isStateButtonDown">Is the state button down</param>
		/// <param name="isMouseOver">Is mouse currently over the button</param>
		/// <param name="activeGradientStyle">Active Gradient style for highlight state</param>
		public static void ResolveScenicRibbonButtonAppearance( ref AppearanceData appearanceData,
			ref AppearancePropFlags requestedProps,
			bool enabled,			
			bool isMouseDown,
			bool isStateButton,
			bool isStateButtonDown,
			bool isMouseOver,
			GradientStyle activeGradientStyle )
		{
			// Color scheme
			// ------------

			// Normal
			Color	backColor					= ScenicRibbonColorTable.Colors.ButtonBackColor;
			Color   backColor2                  = Color.Empty;
			Color   foreColor                   = ScenicRibbonColorTable.Colors.ToolForecolor;
			GradientStyle gradientStyle	        = GradientStyle.Default;
			Color	highlightBorderColor	    = Color.Transparent;

			// MouseDownAndOver or StateButtonDownAndOver
			if( !enabled )
			{
				foreColor = ScenicRibbonColorTable.Colors.ButtonForeColorDisabled;
			}
			else if ( isMouseDown && isMouseOver )
			{
				backColor		    = ScenicRibbonColorTable.Colors.ButtonPressedGradientDark;
				backColor2		    = ScenicRibbonColorTable.Colors.ButtonPressedGradientLight;
				gradientStyle	    = activeGradientStyle;
				highlightBorderColor= ScenicRibbonColorTable.Colors.ButtonPressedBorderColor;
			}
			else if ( isStateButton && isStateButtonDown )
			{
				if ( isMouseOver )
				{
					backColor		    = ScenicRibbonColorTable.Colors.ButtonHighlightCheckedGradientDark;
					backColor2		    = ScenicRibbonColorTable.Colors.ButtonHighlightCheckedGradientLight;
					gradientStyle	    = activeGradientStyle;
					highlightBorderColor= ScenicRibbonColorTable.Colors.ButtonHighlightCheckedBorderColor;
				}
				else
				{
					backColor		    = ScenicRibbonColorTable.Colors.ButtonCheckedGradientDark;
					backColor2		    = ScenicRibbonColorTable.Colors.ButtonCheckedGradientLight;
					gradientStyle	    = activeGradientStyle;
					highlightBorderColor= ScenicRibbonColorTable.Colors.ButtonCheckedBorderColor;
				}				
			}
			else if ( isMouseOver )
			{				
				backColor		    = ScenicRibbonColorTable.Colors.ButtonHighlightGradientDark;
				backColor2		    = ScenicRibbonColorTable.Colors.ButtonHighlightGradientLight;
				gradientStyle	    = activeGradientStyle;
				highlightBorderColor= ScenicRibbonColorTable.Colors.ButtonHighlightBorderColor;
			}		

			if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && 
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ))
			{
				appearanceData.BackColor = backColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2 && 
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ))
			{
				appearanceData.BackColor2 = backColor2;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle && 
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ))
			{
				appearanceData.BackGradientStyle = gradientStyle;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ))
			{                
				appearanceData.BorderColor = highlightBorderColor;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor &&
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearanceData.ForeColor = foreColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		/// <summary>
		/// Resolves appearance for WindowsVista button style
		/// </summary>
		/// <param name="appearanceData"></param>
		/// <param name="requestedProps"></param>
		/// <param name="enabled"></param>
		/// <param name="isMouseDown"></param>
		/// <param name="isStateButton"></param>
		/// <param name="isStateButtonDown"></param>
		/// <param name="isMouseOver"></param>
		public static void ResolveWindowsVistaButtonAppearance( ref AppearanceData appearanceData,
			ref AppearancePropFlags requestedProps,
			bool enabled,			
			bool isMouseDown,
			bool isStateButton,
			bool isStateButtonDown,
			bool isMouseOver )
		{
			WindowsVistaColorTable wvTable = WindowsVistaColorTable.Colors;

			if ( !enabled )
			{
				if ( ( requestedProps & AppearancePropFlags.BackColorDisabled ) == AppearancePropFlags.BackColorDisabled &&
					!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
				{
					appearanceData.BackColorDisabled = wvTable.ButtonDisabledBackColor;
					requestedProps &= ~AppearancePropFlags.BackColorDisabled;
				}

				if ( ( requestedProps & AppearancePropFlags.ForeColorDisabled ) == AppearancePropFlags.ForeColorDisabled &&
					!appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
				{
					appearanceData.ForeColorDisabled = wvTable.ButtonForeColorDisabled;
					requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
				}

				return;
			}


			Color	backColor		  = wvTable.ButtonBackColor;
			Color   foreColor         = wvTable.ButtonForeColor;
			Color   borderColor       = wvTable.ButtonBorderColor;
			Color	borderColorInner  = wvTable.ButtonBorderColorInner;

			if( isMouseDown && isMouseOver )
			{				
				backColor		  = wvTable.ButtonPressedBackColor;
				borderColor       = wvTable.ButtonPressedBorderColor;
				borderColorInner  = wvTable.ButtonPressedBorderColorInner;
			}
			else if ( isStateButton && isStateButtonDown )
			{
				backColor		  = wvTable.ButtonPressedBackColor;
				borderColor       = wvTable.ButtonPressedBorderColor;
				borderColorInner  = wvTable.ButtonPressedBorderColorInner;
			}
			else if ( isMouseOver )
			{				
				backColor		  = wvTable.ButtonHighlightBackColor;
				borderColor       = wvTable.ButtonHighlightBorderColor;
				borderColorInner  = wvTable.ButtonHighlightBorderColorInner;
			}		

			if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && 
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ))
			{
				appearanceData.BackColor = backColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ))
			{
				appearanceData.BorderColor = borderColor;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor2) == AppearancePropFlags.BorderColor2 &&
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ))
			{
				appearanceData.BorderColor2 = borderColorInner;
				requestedProps &= ~AppearancePropFlags.BorderColor2;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor &&
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearanceData.ForeColor = foreColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}
	
		internal void DrawScrollArrowImageHelper( ref UIElementDrawParams drawParams )
		{
			// draw only the image portion
			AppearanceData appData = drawParams.AppearanceData;
			Image image = appData.GetImage( null );

			if ( null != image )
			{
				Rectangle r = this.RectInsideButtonBorders;

				bool stretchImage = ( image.Width > r.Width || image.Height > r.Height );

				Image imageToUse;
				if ( !this.Enabled )
					imageToUse = DrawUtility.CreateDisabledImage( image, appData.GetBackColor( false ) );
				else
					imageToUse = image;

				drawParams.DrawImage( imageToUse,
					r,
					// If the image is larger then the container rect
					// set the horizontal and vertical alignments to stretch.					
					stretchImage,
					null,
					true );

				if ( imageToUse != image )
					imageToUse.Dispose( );
			}
		}

		internal virtual Orientation OverlayOrientation
		{
			get
			{
				return Orientation.Horizontal;
			}
		}



				#region ButtonElementAccessibleObject Class

		/// <summary>
		/// AccessibleObject implementation for the button element.
		/// </summary>
		public class ButtonElementAccessibleObject : UIElementAccessibleObject
		{
			/// <summary>
			/// Initializes a new <see cref="ButtonElementAccessibleObject"/>
			/// </summary>
			/// <param name="element">The associated element</param>
			/// <param name="defaultName">The default name of the element</param>
			/// <param name="defaultDescription">The default description of the element</param>
			public ButtonElementAccessibleObject( ButtonUIElementBase element, string defaultName, string defaultDescription ) : base( element, defaultName, null )
			{
			}

			/// <summary>
			/// Initializes a new <see cref="ButtonElementAccessibleObject"/>
			/// </summary>
			/// <param name="element">The associated element</param>
			/// <param name="defaultName">The default name of the element</param>
			public ButtonElementAccessibleObject( ButtonUIElementBase element, string defaultName ) : this( element, defaultName, null )
			{
			}

			/// <summary>
			/// Initializes a new <see cref="ButtonElementAccessibleObject"/>
			/// </summary>
			/// <param name="element">The associated element</param>
			public ButtonElementAccessibleObject(  ButtonUIElementBase element ) : this( element, null, null )
			{
			}

			/// <summary>
			/// Returns the role of the UIElement as defined by the AccessibleRole enumeration
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					ButtonUIElementBase button = (ButtonUIElementBase)this.UIElement;

					// return the button type-specific roles
					if ( button.ButtonType == UIElementButtonType.Toggle )
						return AccessibleRole.CheckButton;
					else
						return AccessibleRole.PushButton;
				}
			}

			/// <summary>
			/// Returns a description of the current state of the UIElement
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates states = base.State;
					ButtonUIElementBase button = this.UIElement as ButtonUIElementBase;

					// return the button type-specific states
					if ( button.ButtonType == UIElementButtonType.Toggle )
					{
						if ( button.CheckState == CheckState.Indeterminate )
							states |= AccessibleStates.Mixed;

						else if ( button.CheckState == CheckState.Checked )
							states |= AccessibleStates.Checked;
					}

					// return type-independent states
					if ( button.IsMouseDownAndOver )
						states |= AccessibleStates.Pressed;

					else if ( button.IsMouseOver )
						states |= AccessibleStates.HotTracked;

					return states;
				}
			}

			/// <summary>
			/// Returns a string description of the default action of the UIElement
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					ButtonUIElementBase button = this.UIElement as ButtonUIElementBase;

					// if the button is disabled, then this element will have no default action, 
					// because the state of the button will not change on mouse clicks
					if ( !button.CanClickButton )
						return null;

					// return the button type-specific actions
					if ( button.ButtonType == UIElementButtonType.Toggle )
					{
						switch ( button.NextCheckState )
						{
							case CheckState.Unchecked:
								return SR.GetString("AccessibleActionUncheck");

							case CheckState.Indeterminate:
								return SR.GetString("AccessibleActionSetIndeterminate");

							default:
								return SR.GetString("AccessibleActionCheck");
						}
					}

					return SR.GetString("AccessibleActionPush");
				}
			}

			/// <summary>
			/// Invoked to cause default action of the element to occur 
			/// </summary>
			public override void DoDefaultAction()
			{
				ButtonUIElementBase button = this.UIElement as ButtonUIElementBase;

				if ( button == null )
					return;

				button.PerformClick();
			}


			/// <summary>
			/// Returns whether or not we can perform the default action on the UIElement
			/// </summary>
			protected override bool CanPerformDefaultAction
			{
				get
				{
					ButtonUIElementBase button = this.UIElement as ButtonUIElementBase;

					// Cannot perform if button cannot be clicked
					if ( !button.CanClickButton )
						return false;

					return base.CanPerformDefaultAction;
				}
			}
		}
		#endregion ButtonElementAccessibleObject Class
	}
} // namespace Infragistics.Win
