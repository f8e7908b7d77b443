using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A class representing a button on the caption area of a <see cref="Ribbon"/>
    /// </summary>
    public class RibbonCaptionButtonUIElement : ButtonUIElementBase
    {
        private SystemButtonId	id;
		private Ribbon			ribbon;

		internal RibbonCaptionButtonUIElement( RibbonCaptionAreaUIElement parent,
			Ribbon ribbon, SystemButtonId id ) : base( parent )
		{
			this.ribbon	= ribbon;
			this.id		= id;

			this.PrimaryContext	= id;
		}

		private UIElementBorderStyle BorderStyleRegion
		{
			get { return Ribbon.RibbonMetrics.GetBorderStyleRegion( this.ButtonStyle ); }
		}

		/// <summary>
		/// Performs the button click for a ribbon associated with a <see cref="UltraToolbarsManager"/>
		/// </summary>
		/// <returns></returns>
		protected override bool ButtonClick()
		{
			if ( this.ribbon != null )
				this.ribbon.OnFormCaptionButtonClicked( this.id );

			return true;
		}

		/// <summary>
		/// Gets the intended button style.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get 
			{
				if ( this.ribbon == null )
					return base.ButtonStyle;
			
				return this.ribbon.Metrics.FormCaptionButtonStyle;
			}
		}

		/// <summary>
		/// Returns a boolean indicating if this element wants to be used to clip child elements similar
		/// to if it's Region property returned non-null.
		/// </summary>
		protected override bool ClipSelf
		{
			get { return DrawUtility.IsRoundedBorderStyle(this.BorderStyleRegion); }
		}

		/// <summary>
		/// Draws a back color
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			base.DrawBackColor( ref drawParams );

			if ( Utilities.IsHighContrast)
				return;

			Color c = Color.Empty;

			if ( this.IsMouseDown )
				c = Office2007ColorTable.Colors.ButtonPressedGlow;
			else if ( this.IsMouseOver )
				c = Office2007ColorTable.Colors.ButtonHighlightGlow;

			if ( c.IsEmpty )
				return;

			DrawUtility.DrawGlowGradient( this.Rect, GlowOrientation.Top, drawParams.Graphics, c, ToolBase.OuterGlowColor, 50, 0, 100 );
		}

		/// <summary>
		/// Draws the image in a button or menu
		/// </summary>
		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			
			UltraToolbarsManager manager = drawParams.ControlElement.UltraControl as UltraToolbarsManager;

			if ( manager != null )
			{
				Image image = manager.GetCaptionButtonImage(this.id, false);

				if ( image != null )
				{
					using ( ImageAttributes attrs = new ImageAttributes() )
					{
						ColorMap[] map = new ColorMap[] { new ColorMap() };
						map[0].OldColor = Color.Magenta;

						if (this.ribbon != null && this.ribbon.Style == RibbonStyle.Scenic && Utilities.IsHighContrast)
						{
							map[0].NewColor = drawParams.AppearanceData.ForeColor;
						}
						else
						{
							map[0].NewColor = Color.Black;
						}

						attrs.SetRemapTable( map );  
						
						Rectangle thisButtonRect = this.RectInsideButtonBorders;

						System.Drawing.Size imageSize = image.Size;
						Rectangle drawImageRect = new Rectangle( 
							thisButtonRect.X + ( thisButtonRect.Width - imageSize.Width ) / 2,
							thisButtonRect.Y + ( thisButtonRect.Height - imageSize.Height ) / 2,
							imageSize.Width,
							imageSize.Height );

						if ( (ButtonState & UIElementButtonState.Disabled) == 0 )
						
							
							drawParams.DrawImage( image, drawImageRect, true, attrs );
						
						else
						{
							using( Image disabledImage = DrawUtility.CreateDisabledImage( image, Color.Transparent, attrs ) )
								drawParams.DrawImage( disabledImage, drawImageRect, true, attrs );
						}

					}
				}
			}
		}

		/// <summary>
		/// Draws the caption area using a themed renderer.
		/// </summary>
		/// <param name="drawParams">The draw params to use when drawing.</param>
		/// <seealso cref="ThemedAreaUIElement"/>
		/// <seealso cref="DrawBorders"/>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			Ribbon ribbon = this.ribbon;
			UltraToolbarsManager manager = ribbon.ToolbarsManager;
			if (null == manager)
				return base.DrawTheme(ref drawParams);

			if (manager.CurrentToolbarFormBorderStyle != ToolbarFormBorderStyle.Office2007)
				return base.DrawTheme(ref drawParams);


			ThemedWindow.SystemButtonType systemButtonType = Ribbon.RibbonMetrics.GetThemedWindowSystemButtonType(this.id);
			Rectangle rect = this.Rect;
			bool isButtonHighlighted = false;

			XPThemes.Window.DrawButton(systemButtonType, 
									   this.ButtonState, 
									   isButtonHighlighted, 
									   ref drawParams, 
									   rect,
									   drawParams.InvalidRect,
									   ribbon.DrawCaptionAsActive);

			
			return true;
		}

		/// <summary>
		/// True if the button should respond to user input. Automatically checks the state of
		/// certain system buttons.
		/// </summary>
		public override bool Enabled 
		{
			get
			{
				if ( this.ribbon != null && 
					!this.ribbon.IsFormCaptionButtonEnabled( this.id ) )
				{
					return false;
				}

				return base.Enabled;
			}

			set
			{
				base.Enabled = value;
			}
		}

		/// <summary>
		/// Returns the element's primary context or the context corresponding to the specified type.
		/// For example, if this element represents row data and an element is requesting the cell data,
		/// a derived rows element class might override this method and return the cell object corresponding
		/// to the element's row and the requested column.
		/// </summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( type != null && type.IsAssignableFrom( typeof(int) ) )
				return (int)this.id;

			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>
		/// Initializes the ObjectAppearance object with the current
		/// attributes. Only attributes that are requested in the
		/// "requestedProps" parameter need to be initialized.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			// Get the resolution order info in case we need to resolve appearances.
			ResolutionOrderInfo wix = StyleUtils.GetResolutionOrder( this.ribbon.ToolbarsManager );
			
			UIRole role = this.UIRole;

			UltraToolbarsManager manager = ribbon == null ? null : ribbon.ToolbarsManager;
			if (manager != null && manager.CurrentFormDisplayStyle == FormDisplayStyle.StandardWithRibbon)
				requestedProps = requestedProps ^ AppearancePropFlags.ThemedElementAlpha;
	
			// Resolve the appearance for states.
			bool mouseDown	= this.IsMouseDown;
			bool mouseOver	= this.IsMouseOver;
			if ( role != null )
			{
				if ( mouseDown )
				{
					if ( wix.UseStyleBefore || wix.UseStyleAfter )
						role.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Pressed );
				}
				else if ( mouseOver )
				{
					if ( wix.UseStyleBefore || wix.UseStyleAfter )
						role.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.HotTracked );
				}
				if ( wix.UseStyleBefore || wix.UseStyleAfter )
					role.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Normal );
			}

			if ( this.ButtonStyle == UIElementButtonStyle.Office2007ButtonSquare )
			{
                if ( (requestedProps & AppearancePropFlags.BackColor) != 0 &&
					!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					if ( mouseDown )
						appearanceData.BackColor = Office2007ColorTable.Colors.RibbonCaptionButtonPressedGradientDark;
					else if ( mouseOver )
						appearanceData.BackColor = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientDark;
					else
						appearanceData.BackColor = Color.Transparent;

                    requestedProps &= ~AppearancePropFlags.BackColor;
				}

                if ( (requestedProps & AppearancePropFlags.BackColor2) != 0 &&
					!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
				{
					if ( mouseDown )
						appearanceData.BackColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonPressedGradientLight;
					else if ( mouseOver )
						appearanceData.BackColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientLight;
					else
						appearanceData.BackColor2 = Color.Transparent;

                    requestedProps &= ~AppearancePropFlags.BackColor2;
				}

                if ( (requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
					!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
				{
					if ( mouseDown || mouseOver )
						appearanceData.BackGradientStyle = GradientStyle.GlassLight50;
					else
						appearanceData.BackGradientStyle = GradientStyle.VerticalBump;

                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

                if ( (requestedProps & AppearancePropFlags.BorderColor) > 0 &&
					!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
				{
					if ( mouseDown )
						appearanceData.BorderColor = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderColor;
					else if ( mouseOver )
						appearanceData.BorderColor = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor;
					else
						appearanceData.BorderColor = Color.Transparent;

                    requestedProps &= ~AppearancePropFlags.BorderColor;
				}

                if ( (requestedProps & AppearancePropFlags.BorderColor2) > 0 &&
					!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
				{
					if ( this.IsMouseDown )
						appearanceData.BorderColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderColor2;
					else if ( mouseOver )
						appearanceData.BorderColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor2;
					else
						appearanceData.BorderColor2 = Color.Transparent;

					requestedProps &= ~AppearancePropFlags.BorderColor2;
				}

				if ( (requestedProps & AppearancePropFlags.BorderColor3DBase) > 0 &&
					!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
				{
					if ( this.IsMouseDown )
						appearanceData.BorderColor3DBase = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderInner;
					else if ( mouseOver )
						appearanceData.BorderColor3DBase = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderInner;
					else
						appearanceData.BorderColor3DBase = Color.Transparent;

					requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
				}

				// Set the ThemedElementAlpha to transparent so themes will not be drawn over our drawn ribbon buttons.
				if ( ( (ulong)AppearancePropFlags.ThemedElementAlpha & (ulong)requestedProps ) != 0 )
				{
					appearanceData.ThemedElementAlpha = Alpha.Transparent;
					requestedProps = requestedProps ^ AppearancePropFlags.ThemedElementAlpha;
				}
			}

			base.InitAppearance( ref appearanceData, ref requestedProps );
		}

		/// <summary>
		/// Invoked to determine whether or the mouse cursor is over a particular part of a non-client element.
		/// An application can use this to customize the standard UI element pseudehittest in situations where the control
		/// embedding the element has a non-standard UI. For example, the <see cref="UltraStatusBar"/> can embed elements
		/// such as <see cref="SizingGripUIElement"/> and normally these return <see cref="PseudoHittest.Sizing"/> when the mouse
		/// is over the grip. If an application has a non-standard customized UI embedded in the <see cref="UltraStatusBar"/> and
		/// wants to make the sizing grip appear in the middle of the non-client area of the control such that sizing would not otherwise
		/// take place, it can handle this event and return <see cref="PseudoHittest.None"/>.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override int GetNonClientHitTestCode( System.Drawing.Point point )
		{
			return (int)NonClientArea.Client;
		}

		/// <summary>
		/// Called when the mouse hovers over the control. Shows the tooltip for this element.
		/// </summary>
		protected override void OnMouseHover()
		{
			if ( this.ribbon != null )
				this.ribbon.DisplayFormCaptionToolTip( this.id );

			base.OnMouseHover();
		}

		/// <summary>
		/// Called when the mouse leaves the control. Hides the tooltip for this element.
		/// </summary>
		protected override void OnMouseLeave()
		{
			if ( this.ribbon != null )
			{
				if ( this.ribbon.ToolbarsManager != null )
					this.ribbon.ToolbarsManager.HideToolTip();
			}

			base.OnMouseLeave();
		}

		/// <summary>
		/// Returns an area representing the whole element. This is used to speed up HitTest calculations. 
		/// </summary>
		public override Region Region
		{
			get
			{
				return DrawUtility.CreateBorderRegion( this.Rect, 
													   this.BorderStyleRegion, 
													   Corners.All );
			}
		}

		/// <summary>
		/// The role describing the appearance of this element.
		/// </summary>
		public override UIRole UIRole
		{
			get 
			{
				switch (this.id)
				{
					case SystemButtonId.Minimize:
						return StyleUtils.GetRole( this.ribbon.ToolbarsManager, StyleUtils.Role.RibbonCaptionMinimizeButton );
					case SystemButtonId.Restore:
						return StyleUtils.GetRole( this.ribbon.ToolbarsManager, StyleUtils.Role.RibbonCaptionRestoreButton );
					case SystemButtonId.Maximize:
						return StyleUtils.GetRole( this.ribbon.ToolbarsManager, StyleUtils.Role.RibbonCaptionMaximizeButton );
					case SystemButtonId.ContextHelp:
						return StyleUtils.GetRole( this.ribbon.ToolbarsManager, StyleUtils.Role.RibbonCaptionContextHelpButton );
					default:
						return StyleUtils.GetRole( this.ribbon.ToolbarsManager, StyleUtils.Role.RibbonCaptionCloseButton );
				}
			}
		}

		/// <summary>
		/// Indicates whether the element should receive mouse hover notifications.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get { return true; }
		}
	}
}
