using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using System.Runtime.InteropServices;

namespace Infragistics.Win
{
	#region CustomColorBoxChildElement Class
	public abstract class CustomColorBoxChildElement : ButtonUIElement
	{
		private CustomColor	customColor;
		private bool isCustomizable;

		// Last mouse position seen by OnMouseMove.
		//
		private System.Drawing.Point lastMouseOverPt = new System.Drawing.Point( int.MinValue, int.MinValue );

		// Tool tip shown when the mouse hovers over the element.
		// 
		internal abstract string ToolTipText { get; }

		protected CustomColorBoxChildElement( UIElement parent, CustomColor customColor, bool isCustomizable ) : base( parent )
		{
			this.ButtonType = UIElementButtonType.Toggle;
			// Common code shared with the Initialize method.
			//
			this.Initialize( customColor, isCustomizable );
		}

		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				// Return appropriate button style depending on the display style.
				//
				CustomColorBoxDisplayStyle style = this.CustomColorBoxUIElement.CustomColorBox.DisplayStyle;

				switch ( style )
				{
					case CustomColorBoxDisplayStyle.OfficeXP:
						return UIElementButtonStyle.OfficeXPToolbarButton;
					case CustomColorBoxDisplayStyle.Window2000:
					{
						// PopupSoftBorderless offers hot border color properties to allow
						// adjusting the color and shows the border in the down and selected states.
						//
						return UIElementButtonStyle.PopupSoftBorderless;
					}
					case CustomColorBoxDisplayStyle.Office2003:
						return UIElementButtonStyle.Office2003ToolbarButton;
					case CustomColorBoxDisplayStyle.VisualStudio:
						return UIElementButtonStyle.VisualStudio2005Button;
					case CustomColorBoxDisplayStyle.Office2007:
						return UIElementButtonStyle.Office2007RibbonButton;
					default:
						return UIElementButtonStyle.Borderless;
				}
			}
		}

		// If we don't do this then when the mouse is over a color box and user presses
		// mouse down then the color box will get captured by the color box child element
		// and the user won't be able to interact with the other color boxes even if
		// if he releases the mouse above a different color box. With this,
		// the color box child element element will not be able to grab capture
		// because of a click on it.
		//
		protected internal override bool CanClickButton
		{
			get
			{
				return false;
			}
		}

		
		protected internal override void OnMouseLeave()
		{
			this.CustomColorBox.HideToolTip( );
			
			if ( CustomColorBoxDisplayStyle.Office != this.CustomColorBox.DisplayStyle )
			{
				// Set focus back to the control.
				//
				this.CustomColorBoxUIElement.FocusElement( null );
			}

			base.OnMouseLeave();
		}

		
		protected internal override void OnMouseEnter()
		{
			if ( CustomColorBoxDisplayStyle.Office != this.CustomColorBox.DisplayStyle )
			{
				// Set focus to element. Not to the whole control.
				//
				this.CustomColorBoxUIElement.FocusElement( this );
			}
			
			// Show or update the tooltip on the color box.
			//
			this.CustomColorBox.ShowToolTip( this.CustomColor, this.ToolTipText );
			
			base.OnMouseEnter ();
		}


		
		protected internal Color Color
		{
			get
			{
				return null == this.customColor ? Color.Empty : this.customColor.Color;
			}
			set
			{
				if ( null != this.customColor )
					this.customColor.Color = value;
			}
		}


		internal CustomColorBox CustomColorBox
		{
			get
			{
				return (CustomColorBox)this.Control;
			}
		}

		// We need this so we can keep track of the tooltips.
		//
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				// Don't show tooltips in visual studio style.
				// 
				return CustomColorBoxDisplayStyle.VisualStudio != this.CustomColorBox.DisplayStyle;
			}
		}

		protected override void InitializeDefaultAppearance( ref AppearanceData appearanceData, 
			ref AppearancePropFlags requestedProps)
		{
			// Make the default color be transparent so it shows up the state instead of
			// showing the color itself.
			//
			if ( !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && 
				0 != ( AppearancePropFlags.BackColor & requestedProps ) )
			{
				appearanceData.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			return false;
		}


		internal CustomColorBoxUIElement CustomColorBoxUIElement
		{
			get
			{
				return this.parentElement as CustomColorBoxUIElement;
			}
		}

		internal bool IsCustomizable
		{
			get
			{
				return this.isCustomizable;
			}
		}

		// Shows the color picker dialog from a single location.
		//
		internal Color ShowColorPicker( Color colorInit )
		{
			// Don't display the more colors dialog if the BeforeShowMoreColorsDialog
			// event has been cancelled or a custom more colors dialog has been displayed.
			//
			if ( ! this.CustomColorBoxUIElement.CustomColorBox.FireBeforeShowMoreColorsDialog( ) )
			{
				ColorDialog colorPicker = new ColorDialog( );
				DialogResult result = DialogResult.Cancel;

				try
				{
					colorPicker.Color = colorInit;

					// Always open the full dialog so the user can see and define more colors.
					colorPicker.FullOpen = true;

					CustomColorBox customColorBox = this.CustomColorBoxUIElement.CustomColorBox;
					colorPicker.CustomColors = new int[] { 
															 ColorTranslator.ToWin32( customColorBox.CustomColors[ 0 ].Color ),
															 ColorTranslator.ToWin32( customColorBox.CustomColors[ 1 ].Color ),
															 ColorTranslator.ToWin32( customColorBox.CustomColors[ 2 ].Color ),
															 ColorTranslator.ToWin32( customColorBox.CustomColors[ 3 ].Color ),
															 ColorTranslator.ToWin32( customColorBox.CustomColors[ 4 ].Color ),
															 ColorTranslator.ToWin32( customColorBox.CustomColors[ 5 ].Color ),
															 ColorTranslator.ToWin32( customColorBox.CustomColors[ 6 ].Color ),
															 ColorTranslator.ToWin32( customColorBox.CustomColors[ 7 ].Color ),
															 ColorTranslator.ToWin32( customColorBox.CustomColors[ 8 ].Color ),
															 ColorTranslator.ToWin32( customColorBox.CustomColors[ 9 ].Color ),
															 ColorTranslator.ToWin32( customColorBox.CustomColors[ 10 ].Color ),
															 ColorTranslator.ToWin32( customColorBox.CustomColors[ 11 ].Color ),
															 ColorTranslator.ToWin32( customColorBox.CustomColors[ 12 ].Color ),
															 ColorTranslator.ToWin32( customColorBox.CustomColors[ 13 ].Color ),
															 ColorTranslator.ToWin32( customColorBox.CustomColors[ 14 ].Color ),
															 ColorTranslator.ToWin32( customColorBox.CustomColors[ 15 ].Color )
														 };


					// Make sure the close on deactivate is suspended while the dialog is
					// displayed.
					//
					try
					{
						DropDownManager.SuspendCloseOnDeactivate( );
						
						// Get the owner form from the element being edited by the
						// ColorPickerEditor, if any.
						//
						Form owner = null;
						ColorPickerEditor cpe = this.Control is CustomColorBox ? ((CustomColorBox)this.Control).ColorPickerEditor : null;

						if (cpe != null && cpe.ElementBeingEdited != null)
						{
							Control control = cpe.ElementBeingEdited.Owner.GetControl(cpe.ElementBeingEdited.OwnerContext);

							if (control != null)
								owner = control.FindForm();
						}

						result = colorPicker.ShowDialog( owner );

						// Dirty the UI element tree so it takes into account the new custom colors.
						// 
						if ( null != this.CustomColorBoxUIElement )
							this.CustomColorBoxUIElement.DirtyChildElements( true );
					}
					catch 
					{
						result = colorPicker.ShowDialog( );
					}
					finally
					{
						DropDownManager.ResumeCloseOnDeactivate( );
					}

					if ( DialogResult.OK != result )
						return colorInit;

					// Fill the new custom colors into the custom colors array.
					//
					customColorBox.CustomColors[ 0 ].Color = ColorTranslator.FromWin32( colorPicker.CustomColors[ 0 ] );
					customColorBox.CustomColors[ 1 ].Color = ColorTranslator.FromWin32( colorPicker.CustomColors[ 1 ] );
					customColorBox.CustomColors[ 2 ].Color = ColorTranslator.FromWin32( colorPicker.CustomColors[ 2 ] );
					customColorBox.CustomColors[ 3 ].Color = ColorTranslator.FromWin32( colorPicker.CustomColors[ 3 ] );
					customColorBox.CustomColors[ 4 ].Color = ColorTranslator.FromWin32( colorPicker.CustomColors[ 4 ] );
					customColorBox.CustomColors[ 5 ].Color = ColorTranslator.FromWin32( colorPicker.CustomColors[ 5 ] );
					customColorBox.CustomColors[ 6 ].Color = ColorTranslator.FromWin32( colorPicker.CustomColors[ 6 ] );
					customColorBox.CustomColors[ 7 ].Color = ColorTranslator.FromWin32( colorPicker.CustomColors[ 7 ] );
					customColorBox.CustomColors[ 8 ].Color = ColorTranslator.FromWin32( colorPicker.CustomColors[ 8 ] );
					customColorBox.CustomColors[ 9 ].Color = ColorTranslator.FromWin32( colorPicker.CustomColors[ 9 ] );
					customColorBox.CustomColors[ 10 ].Color = ColorTranslator.FromWin32( colorPicker.CustomColors[ 10 ] );
					customColorBox.CustomColors[ 11 ].Color = ColorTranslator.FromWin32( colorPicker.CustomColors[ 11 ] );
					customColorBox.CustomColors[ 12 ].Color = ColorTranslator.FromWin32( colorPicker.CustomColors[ 12 ] );
					customColorBox.CustomColors[ 13 ].Color = ColorTranslator.FromWin32( colorPicker.CustomColors[ 13 ] );
					customColorBox.CustomColors[ 14 ].Color = ColorTranslator.FromWin32( colorPicker.CustomColors[ 14 ] );
					customColorBox.CustomColors[ 15 ].Color = ColorTranslator.FromWin32( colorPicker.CustomColors[ 15 ] );

					
					// If there is a color associated with the color box then assign the
					// picked color to it so that we preserve the value of the color box.
					// Don't assign the color if it's the same as the selected color.
					//
					if ( HasColor && Color != colorPicker.Color )
						Color = colorPicker.Color;

					return colorPicker.Color;
				}
				finally
				{
					if ( null != colorPicker )
						colorPicker.Dispose( );

					this.CustomColorBoxUIElement.CustomColorBox.FireAfterShowMoreColorsDialog( );
				}
			}

			return colorInit;
		}

		// Sets the custom color and is customizable without having to recreate the
		// child elements.
		//
		internal void Initialize( CustomColor customColor, bool isCustomizable )
		{
			this.customColor = customColor;
			this.isCustomizable = isCustomizable;

			// Use the PrimaryContext so that the color converters work on it.
			//
			this.PrimaryContext = this.customColor;
		}

		internal CustomColor CustomColor
		{
			get
			{
				return this.customColor;
			}
		}

		private bool HasColor
		{
			get
			{
				return null != this.CustomColor && ! this.CustomColor.Color.IsEmpty;
			}
		}

		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			this.CustomColorBoxUIElement.FocusElement( this );
			
			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
		/// Gets or sets the button state of the element. These are usually set internally.
		/// </summary>
		public override Infragistics.Win.UIElementButtonState ButtonState
		{
			get
			{
				UIElementButtonState state = base.ButtonState;

				// If this element is not the selected element and not the focused element, then
				// make sure it doesn't have Hot or Hot and Selected states. We are doing this
				// here instead of OnButtonStateChange so the HotTrackAppearance get resolved
				// from the appearance of the custom color box as opposed to the child color
				// box element.
				//
				if ( this.CustomColor != this.CustomColorBoxUIElement.FocusedColorBox 
					&& this.CustomColorBoxUIElement.SelectedColorBox != this.CustomColor )
					state &= ~( UIElementButtonState.Hot |
						UIElementButtonState.HotTracking );

				return state;
			}
			set
			{
				base.ButtonState = value;
			}
		}

		// Make sure we don't set the hot or hot & selected states unless the child
		// color box element is either this.CustomColorBoxUIElement.FocusedElement
		// or this.CustomColorBoxUIElement.SelectedElement or this.CustomColor is the
		// this.CustomColorBoxUIElement.FocusedColorBox or this.CustomColorBoxUIElement.SelectedColorBox.
		//
		protected override void OnButtonStateChange( )
		{
			// Do this only for the tracking states.
			//
			if ( this.IsMouseDown || this.IsMouseOver )
			{
				if ( this != this.CustomColorBoxUIElement.FocusedElement 
					&& this != this.CustomColorBoxUIElement.SelectedElement 
					&& this.CustomColor != this.CustomColorBoxUIElement.FocusedColorBox 
					&& this.CustomColorBoxUIElement.SelectedColorBox != this.CustomColor )
					this.buttonStateValue &= ~( UIElementButtonState.Hot |
						UIElementButtonState.HotTracking );
			}

			base.OnButtonStateChange( );
		}

		// When the user moves the mouse over a custom color box child element, focus
		// that element unless the display style is Office.
		//
		protected internal override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			System.Drawing.Point pt = new Point( e.X, e.Y );

			if ( this.CustomColorBox.DisplayStyle != CustomColorBoxDisplayStyle.Office
				&& this.lastMouseOverPt != pt )
				this.CustomColorBoxUIElement.FocusElement( this );

			this.lastMouseOverPt = pt;
			
			base.OnMouseMove( e );
		}
	}
	#endregion // CustomColorBoxChildElement Class

	#region CustomColorBoxSpecialButtonUIElement
	// The normal colors in the color box are all transparent since we want to allow
	// the user to change the color via the color swatches. The Transparent and the
	// Automatic buttons however have specific and predefined colors associated with
	// them and do not change when you look at the custom colors. They simply appear
	// in the extreme left of the color box.
	//
	/// <summary>
	/// Element that displays the color swatch for the special Transparent and Automatic buttons.
	/// </summary>
	public class CustomColorBoxSpecialButtonUIElement : CustomColorBoxChildElement
	{
		private ColorBoxUIElement colorBox;

		private string toolTipText;

		public CustomColorBoxSpecialButtonUIElement( UIElement parent, Color color ) 
			: this( parent, new CustomColor( color ), false )
		{
		}
		
		public CustomColorBoxSpecialButtonUIElement( UIElement parent, CustomColor color, bool isCustomizable ) 
			: base( parent, color, isCustomizable )
		{
		}

		protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			this.CustomColorBoxUIElement.FocusElement( this );

			this.CustomColorBoxUIElement.CustomColorBox.FireColorChanged( this.Color );
			
			base.OnMouseUp( e );
				
			return true;
		}

		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			base.PositionChildElements();

			// Create the swatch (colorbox).
			//
			if ( null == this.colorBox )
			{
				this.colorBox = new ColorBoxUIElement(this);
				this.colorBox.AppearanceResolutionCallback = new ResolveAppearanceCallback( this.OnResolveColorBoxAppearance );
			}

			// Assign the value to the color box.
			//
			this.colorBox.Color = this.Color;

			// Size the color box smaller so it doesn't take up all the space.
			//
			Rectangle rect = this.Rect;
			this.colorBox.Rect = new Rectangle( 
				rect.Left + 6,
				rect.Top + 5,
				12,
				12 );

			// Add the new color box to the child element list.
			//
			this.ChildElements.Add(colorBox);
		}

		internal override string ToolTipText
		{
			get
			{
				return null == this.toolTipText ? this.Text : this.toolTipText;
			}
		}

		// Resolves the appearance of the swatch (colorBox) element.
		//
		private void OnResolveColorBoxAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.Color == Color.Transparent )
			{
				// A custom back color because the color is set to transparent.
				appearance.BackColor = Color.Green;
				requestedProps &= ~AppearancePropFlags.BackColor;

				appearance.BackColor2 = Color.White;
				requestedProps &= ~AppearancePropFlags.BackColor2;

				appearance.BackHatchStyle	 = BackHatchStyle.BackwardDiagonal;
				requestedProps &= ~AppearancePropFlags.BackHatchStyle;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) &&
				! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

		/// <summary>
		/// Tooltip for this button.
		/// </summary>
		public string ToolTip
		{
			get
			{
				return this.toolTipText;
			}

			set
			{
				this.toolTipText = value;
			}
		}
	}
	#endregion // CustomColorBoxSpecialButtonUIElement

	#region CustomColorBoxAutomaticTrackingButtonUIElement
	/// <summary>
	/// Element that displays the color swatch for the special Transparent and Automatic buttons.
	/// </summary>
	public class CustomColorBoxAutomaticTrackingButtonUIElement : CustomColorBoxSpecialButtonUIElement
	{
		public CustomColorBoxAutomaticTrackingButtonUIElement( UIElement parent, Color color ) 
			: this( parent, new CustomColor( color ) )
		{
		}

		public CustomColorBoxAutomaticTrackingButtonUIElement( UIElement parent, CustomColor color ) 
			: base( parent, color, false )
		{
			this.ToolTip = Shared.SR.GetString("CustomColorToolTipAutomaticColor");
		}
	}
	#endregion // CustomColorBoxAutomaticTrackingButtonUIElement

	#region CustomColorBoxHotTrackingButtonUIElement
	
	/// <summary>
	/// Display element that displays the hot tracking buttons.
	/// </summary>
	public class CustomColorBoxHotTrackingButtonUIElement : CustomColorBoxChildElement
	{
		#region Constructor

		public CustomColorBoxHotTrackingButtonUIElement( CustomColorBoxUIElement parent ) : this( parent, null )
		{
		}

		public CustomColorBoxHotTrackingButtonUIElement( CustomColorBoxUIElement parent, CustomColor color, bool customizable ) : base( parent, color, customizable )
		{
		}

		public CustomColorBoxHotTrackingButtonUIElement( CustomColorBoxUIElement parent, CustomColor color ) 
			: this( parent, color, false )
		{
		}

		#endregion


		#region DrawFocus & DrawForeground

		protected override void DrawFocus(ref UIElementDrawParams drawParams)
		{
			// Only draw the focus rect in the Office style.
			//
			if (this.CustomColorBoxUIElement.CustomColorBox.DisplayStyle == CustomColorBoxDisplayStyle.Office)
				drawParams.DrawFocusRectangle(System.Drawing.Rectangle.Inflate(this.Rect, 1, 1));
		}


		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			base.DrawForeground( ref drawParams );

			// Only paint the border and the foreground is the color is not null.
			//
			if ( this.HasColor )
			{
				SolidBrush brush = drawParams.CreateSolidBrush( this.Color );

				Rectangle rect = this.Rect;

				if ( CustomColorBoxDisplayStyle.Office == 
					this.CustomColorBoxUIElement.CustomColorBox.DisplayStyle )
				{
					rect.Inflate( -1, -1 );
					if ( this.CustomColorBoxUIElement.SelectedElement == this )
						drawParams.DrawBorders( UIElementBorderStyle.Solid, Border3DSide.All, SystemColors.WindowFrame, 
							rect, drawParams.InvalidRect );
					
					rect.Inflate( -1, -1 );
					drawParams.DrawBorders( UIElementBorderStyle.Inset, Border3DSide.All, SystemColors.Control, 
						rect, drawParams.InvalidRect );
					
					rect.Inflate( -2, -2 );
					drawParams.Graphics.FillRectangle( brush, rect );
				}
				else
				{
					// Draw the actual color in the middle and fit the border to it. That way
					// the border is around the color of the color box.
					//
					rect.Inflate( -3, -3 );

					drawParams.Graphics.FillRectangle( brush, rect );

					rect.Width -= 1;
					rect.Height -= 1;
					
					if ( CustomColorBoxDisplayStyle.Office2007 !=
						this.CustomColorBoxUIElement.CustomColorBox.DisplayStyle )
						drawParams.Graphics.DrawRectangle( drawParams.GetPen( DrawCache.PenType.ControlDark, SystemColors.ControlDark ), rect );
					else if ( this.IsMouseOver || this.IsSelectedElement )
					{
						Rectangle r = this.Rect;
						r.Inflate( -2, -2 );
						drawParams.DrawBorders( UIElementBorderStyle.TwoColor, Border3DSide.All, r );
					}
					else
						drawParams.Graphics.DrawRectangle( drawParams.GetPen( DrawCache.PenType.Solid, 
							Office2007ColorTable.Colors.ColorBoxBorder ),
							rect );
				}
				
				brush.Dispose( );
			}

			if ( this.DrawsFocusRect )
				this.DrawFocus( ref drawParams );
		}

		#endregion DrawFocus & DrawForeground

		protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			this.CustomColorBoxUIElement.FocusElement( this );

			if ( this.HasColor )
			{
				
				if ( e.Button == MouseButtons.Right &&
					this.IsCustomizable )
				{
						this.ShowColorPicker( this.Color );
						this.CustomColorBoxUIElement.CustomColorBox.FireColorChanged( this.Color );
				}
				else
					this.CustomColorBoxUIElement.CustomColorBox.FireColorChanged( this.Color, e );
			}
			else
				this.CustomColorBoxUIElement.CustomColorBox.FireColorChanged( this.ShowColorPicker( this.CustomColorBoxUIElement.CustomColorBox.Color ) );

			base.OnMouseUp( e );
				
			return true;
		}

		
		protected override bool DrawsFocusRect
		{
			get
			{
				return this == this.CustomColorBoxUIElement.FocusedElement;
			}
		}

		// Returns the tooltip text to show when the user hovers the mouse over the
		// color box. If the color for the color box is set then it is the name of the
		// color and if not then it is "More Colors...".
		//
		private string GetToolTipText( )
		{
			// We don't display tooltips in the Office style.
			//
			if ( CustomColorBoxDisplayStyle.Office == this.CustomColorBoxUIElement.CustomColorBox.DisplayStyle )
				return "";

			if ( ! this.HasColor )
				return Shared.SR.GetString( "CustomColorToolTipMoreColors" );
			
			// Retrieve index of the custom color bucket object this color box is for.
			//
			int colorIndex = this.CustomColorBoxUIElement.GetIndexOfColorBucket( this );

			if ( colorIndex < 0 || colorIndex > 39 )
				return "";

			// The resource name is built from a prefix and the color index.
			//
			string str = Shared.SR.GetString( "LDR_CustomColorBoxHotTrackElement_Tip" );
			str += colorIndex;
			return Shared.SR.GetString( str );
		}
		
		private bool HasColor
		{
			get
			{
				return null != this.CustomColor && ! this.CustomColor.Color.IsEmpty;
			}
		}

		public override void Invalidate(bool update)
		{
			if ( CustomColorBoxDisplayStyle.Office != this.CustomColorBoxUIElement.CustomColorBox.DisplayStyle )
			{
				base.Invalidate( update );
				return;
			}
			
			System.Windows.Forms.Control control = this.Control;

			// Don't Invalidate when the control is updating.
			// 
			UltraControlBase ultraControl = control as UltraControlBase;
			if ( null != ultraControl && ultraControl.IsUpdating )
				return;
			
			if ( null != control )
			{
				Rectangle rect = this.Rect;

				if ( ! rect.Size.IsEmpty )
				{
					// In office style give it an inflated rect.
					//
					control.Invalidate( Rectangle.Inflate( rect, 1, 1 ) );

					if ( update )
						control.Update( );
				}
			}			

		}


		internal override string ToolTipText
		{
			get
			{
				return this.GetToolTipText( );
			}
		}

		// In the Office2007 style use the color box border colors for the hot tracked
		// and selected swatches.
		// 
		protected override void InitAppearance(ref AppearanceData appearanceData,
					ref AppearancePropFlags requestedProps )				
		{
			UIElementButtonStyle style = this.ButtonStyle;
			if ( style == UIElementButtonStyle.Office2007RibbonButton
				&& this.HasColor )
			{
				Color borderColor = Color.Empty;
				Color borderColor2 = Color.Empty;

				if ( IsMouseOver )
				{
					borderColor = Office2007ColorTable.Colors.ColorBoxHotTrackedBorder1;
					borderColor2 = Office2007ColorTable.Colors.ColorBoxHotTrackedBorder2;
				}
				else if ( IsSelectedElement )
				{
					borderColor = Office2007ColorTable.Colors.ColorBoxSelectedBorder1;
					borderColor2 = Office2007ColorTable.Colors.ColorBoxSelectedBorder2;
				}

				if ( !borderColor.IsEmpty && 0 != (requestedProps & AppearancePropFlags.BorderColor) && 
					! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
				{
					appearanceData.BorderColor = borderColor;
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}

				if ( !borderColor2.IsEmpty && 0 != (requestedProps & AppearancePropFlags.BorderColor2) && 
					! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
				{
					appearanceData.BorderColor2 = borderColor2;
					requestedProps &= ~AppearancePropFlags.BorderColor2;
				}
			}

			base.InitAppearance( ref appearanceData, ref requestedProps );
		}

		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// In the Office2007 style a swatch with a color draws itself in DrawForeground.
			// 
			UIElementButtonStyle style = this.ButtonStyle;
			if ( style == UIElementButtonStyle.Office2007RibbonButton
				&& this.HasColor )
				return;

			base.DrawBackColor(ref drawParams);
		}

		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			// In the Office2007 style a swatch with a color draws its borders in DrawForeground.
			// 
			UIElementButtonStyle style = this.ButtonStyle;
			if ( style == UIElementButtonStyle.Office2007RibbonButton
				&& this.HasColor )
				return;			
			
			base.DrawBorders(ref drawParams);
		}


		private bool IsSelectedElement
		{
			get
			{
				return HasColor && this.CustomColorBoxUIElement.SelectedElement == this;
			}
		}
	}
	#endregion // CustomColorBoxHotTrackingButtonUIElement
}
