/*
 * Draws and drives the preview buttons of a popup gallery: an abstract outer button element plus
 * an inner element that holds two arrow children. The outer element turns the toolbars manager's
 * resolved style into a button style. That style then picks border sides, border drawing and
 * gradient colors for the disabled, pressed, hot-tracked and normal states. On layout, the outer
 * element creates or reuses one inner element inset by 2 pixels, and the inner element lays out a
 * medium and a small arrow whose orientation comes from the abstract ArrowOrientation. Mouse hover
 * turns on the manager's immediate tooltip mode and shows a row-range tooltip; mouse down and
 * mouse leave hide it and reset that mode, and both paths share the toolTipDisplayed flag.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{	
	#region GalleryPreviewButtonUIElement Class
	/// <summary>
	/// The main container ui element used by the <see cref="PopupGalleryTool"/>'s preview buttons.
	/// </summary>
	public abstract class GalleryPreviewButtonUIElement : ButtonUIElementBase
	{
		
		#region Member Variables

		/// <summary>
		/// Set only after DisplayToolTip actually hands text to the manager, and cleared by
		/// HideToolTip. It stops a later hover from showing the tooltip again while it is up, and
		/// keeps HideToolTip from hiding a tooltip this element never showed.
		/// </summary>
		private bool    toolTipDisplayed;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <b>GalleryPreviewButtonUIElement</b>.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		protected GalleryPreviewButtonUIElement( Infragistics.Win.UIElement parent )
			: base( parent )
		{
		}
		#endregion Constructor

		#region ArrowOrientation

		/// <summary>
		/// Gets the orientation of the arrows drawn on the button.
		/// </summary>
		protected internal abstract ArrowUIElement.ArrowOrientation ArrowOrientation
		{
			// Each derived button supplies this. The inner element passes it to both arrow
			// children when it creates them, and moves the small arrow down 1 pixel when it is Up.
			get;
		}

		#endregion ArrowOrientation

		// Border3DSide is calculated only when some conditions are met
		#region BorderSides

		/// <summary>
		/// Gets the <see cref="Border3DSide"/> for the element.
		/// </summary>
		public override Border3DSide BorderSides
		{
			// Checks run in order and the Scenic ribbon case comes first, so a pressed button in
			// an inactive Scenic gallery still gets no borders at all.
			get
			{
				// Returning 0 means no border side is drawn. This matches InitAppearance, which
				// for an inactive Scenic gallery sets a flat back color and no border colors.
				if (  ButtonStyle == UIElementButtonStyle.ScenicRibbonButton &&
					( this.Enabled == false || this.GalleryTool.IsActiveTool == false ) )
					return 0;

				// A pressed, enabled button keeps only its left and right borders;
				// RectInsideBorders matches this by shrinking only horizontally while pressed.
				if ( this.Enabled && this.IsPressed )
				{
					return Border3DSide.Left | Border3DSide.Right;
				}
				else
					return base.BorderSides;
			}
		}

		#endregion BorderSides

		#region BorderStyle

		/// <summary>
		/// Gets the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			// Fixed for every style; Region and the Office 2007 branch of DrawBorders use the same
			// Rounded1 shape.
			get { return UIElementBorderStyle.Rounded1; }
		}
		
		#endregion BorderStyle					

		#region ButtonStyle

		/// <summary>
		/// Gets the button style.
		/// </summary>
		public override Infragistics.Win.UIElementButtonStyle ButtonStyle
		{
            get
            {
                // With no gallery tool, or a tool with no manager, there is no style to map, so
                // the base class value is used.
                if (this.ToolbarsManager != null)
                {
                    // Each toolbar style maps to one button style; styles not listed here, such as
                    // Office2000, fall to PopupBorderless.
                    switch (this.ToolbarsManager.StyleResolved)
                    {
                        case ToolbarStyle.OfficeXP:
                            return UIElementButtonStyle.OfficeXPToolbarButton;
                        case ToolbarStyle.Office2003:
                            return UIElementButtonStyle.Office2003ToolbarButton;
                        case ToolbarStyle.VisualStudio2005:
                            return UIElementButtonStyle.VisualStudio2005Button;
                        case ToolbarStyle.Office2007:
                            return UIElementButtonStyle.Office2007RibbonButton;
                        case ToolbarStyle.WindowsVista:
                            return UIElementButtonStyle.WindowsVistaButton;
                        case ToolbarStyle.ScenicRibbon:
                            return UIElementButtonStyle.ScenicRibbonButton;
                        default:
                            return UIElementButtonStyle.PopupBorderless;
                    }
                }

                return base.ButtonStyle;
            }
		}

		#endregion ButtonStyle

		// The ClipSelf property was added here 
		// since we need to exclude the area covered by the element and not
		// to cover the arrow children elements which don't intersect with our area.
		#region ClipSelf

		/// <summary>
		/// Gets a value indicating whether the area occupied by this element is excluded from the <see cref="UIElement.DrawStylized"/> and <see cref="UIElement.DrawStylized"/> methods of the element's ancestors.
		/// </summary>
		protected override bool ClipSelf
		{
			get { return true; }
		}

		#endregion ClipSelf

		#region DrawBorders
		
		/// <summary>
		/// Draws element's borders.
		/// </summary>
		/// <param name="drawParams">The draw params.</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			// Read once because the ButtonStyle getter walks GalleryTool and ToolbarsManager on
			// every access.
			UIElementButtonStyle buttonStyle = this.ButtonStyle;

			// Only the Office 2007 style draws its own border here; every other style uses the
			// base drawing.
			if ( UIElementButtonStyle.Office2007RibbonButton == buttonStyle )  			
			{
				// The gradient brush spans the rectangle grown by 1 pixel on each side, so Rect
				// (10,10,20,30) gives (9,9,22,32). The border itself is drawn on the unchanged
				// Rect, shading vertically from the BorderColor to the BorderColor2 that
				// InitAppearance resolved.
				Rectangle rect = System.Drawing.Rectangle.Inflate( this.Rect, 1, 1 );
				using ( LinearGradientBrush brush = new LinearGradientBrush( rect, drawParams.AppearanceData.BorderColor, drawParams.AppearanceData.BorderColor2, LinearGradientMode.Vertical ) )
				{
					// The brush and the pen are both disposed by their using blocks once the
					// border is drawn; BorderSides and RoundedCorners decide which edges and
					// corners appear.
					using ( Pen pen = new Pen( brush ) )		
						DrawUtility.DrawRounded1Border( drawParams.Graphics, this.BorderSides, pen, this.Rect, drawParams.InvalidRect, this.RoundedCorners, true );
				}
			}				
			else
				base.DrawBorders( ref drawParams );
		}
		#endregion DrawBorders

		#region DrawTheme

		/// <summary>
		/// Draws the themed appeareance.
		/// </summary>
		/// <param name="drawParams">The draw params.</param>
		/// <returns></returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// Returns false without drawing, in every button style, so nothing is rendered here
			// through a visual theme.
			return false;
		}

		#endregion DrawTheme
		
		#region InitAppearance

		/// <summary>
		/// Initializes appearance properties.
		/// </summary>
		/// <param name="appearance">An <see cref="AppearanceData"/> to populate.</param>
		/// <param name="requestedProps">The flags identifying the requested properties.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Each branch fills only the properties still flagged in requestedProps and clears
			// each flag it satisfies. Because of this, later code in the same call, including the
			// shared gradient fallback below, never overwrites a value set earlier.
			switch ( this.ButtonStyle )
			{
				case UIElementButtonStyle.Office2007RibbonButton:
				{
					// States are tested in a fixed priority: disabled, then pressed, then
					// hot-tracked, then normal. A disabled button therefore shows disabled colors
					// even while pressed.
					if ( this.Enabled == false )
					{
						if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
						{
							appearance.BackColor = Office2007ColorTable.Colors.GalleryPreviewButtonDisabledGradientDark;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
						{
							appearance.BackColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonDisabledGradientLight;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
					
						if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
						{
							appearance.BorderColor = Office2007ColorTable.Colors.GalleryPreviewButtonDisabledBorderColor;
							requestedProps &= ~AppearancePropFlags.BorderColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) != 0 )
						{
							appearance.BorderColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonDisabledBorderColor2;
							requestedProps &= ~AppearancePropFlags.BorderColor2;
						}
					}
					else if ( this.IsPressed )
					{
						if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
						{
							appearance.BackColor = Office2007ColorTable.Colors.GalleryPreviewButtonPressedGradientDark;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
						{
							appearance.BackColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonPressedGradientLight;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
					
						if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
						{
							appearance.BorderColor = Office2007ColorTable.Colors.GalleryPreviewButtonPressedBorderColor;
							requestedProps &= ~AppearancePropFlags.BorderColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) != 0 )
						{
							appearance.BorderColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonPressedBorderColor2;
							requestedProps &= ~AppearancePropFlags.BorderColor2;
						}

						// Pressed is the only Office 2007 state that sets its own gradient style.
						// Because its flag is cleared here, the Vertical fallback after the
						// branches does not apply to it.
						if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
						{
							appearance.BackGradientStyle = GradientStyle.GlassTop50;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
					}
					else if ( this.IsHotTracked && this.ToolbarsManager.Ribbon.CanHotTrack( this.GalleryTool.OwningRibbonGroup ) ) 
					{
						if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
						{
							appearance.BackColor = Office2007ColorTable.Colors.GalleryPreviewButtonHotTrackedGradientDark;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
						{
							appearance.BackColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonHotTrackedGradientLight;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
					
						if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
						{
							appearance.BorderColor = Office2007ColorTable.Colors.GalleryPreviewButtonHotTrackedBorderColor;
							requestedProps &= ~AppearancePropFlags.BorderColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) != 0 )
						{
							appearance.BorderColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonHotTrackedBorderColor2;
							requestedProps &= ~AppearancePropFlags.BorderColor2;
						}
					}
					else
					{
						if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
						{
							appearance.BackColor = Office2007ColorTable.Colors.GalleryPreviewButtonGradientDark;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
						{
							appearance.BackColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonGradientLight;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
					
						if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
						{
							appearance.BorderColor = Office2007ColorTable.Colors.GalleryPreviewButtonBorderColor;
							requestedProps &= ~AppearancePropFlags.BorderColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) != 0 )
						{
							appearance.BorderColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonBorderColor2;
							requestedProps &= ~AppearancePropFlags.BorderColor2;
						}
					}

					// Gradient fallback reached with the flag still set by the disabled,
					// hot-tracked and normal Office 2007 states.
					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}
				}
				break;

				#region ScenicRibbon

				case UIElementButtonStyle.ScenicRibbonButton:
				{
					// An inactive Scenic gallery gets a flat back color with no gradient and no
					// border colors, whatever its enabled, pressed or hot-tracked state;
					// BorderSides returns no sides in the same case.
					if ( GalleryTool.IsActiveTool == false )
					{
						if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
						{
							appearance.BackColor = ScenicRibbonColorTable.Colors.GalleryPreviewButtonToolInactive;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}
						
						if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
						{
							appearance.BackGradientStyle = GradientStyle.None;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
					}
					else
					{
						// Disabled Scenic buttons are flat, with no gradient, so the GlassTop37
						// fallback below finds the flag already cleared.
						if ( this.Enabled == false )
						{
							if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
							{
								appearance.BackColor = ScenicRibbonColorTable.Colors.GalleryPreviewButtonDisabled;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}
					
							if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
							{
								appearance.BorderColor = ScenicRibbonColorTable.Colors.GalleryPreviewButtonDisabledBorderColor;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}

							if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
							{
								appearance.BackGradientStyle = GradientStyle.None;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}
						}
						else if ( this.IsPressed )
						{
							if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
							{
								appearance.BackColor = ScenicRibbonColorTable.Colors.GalleryPreviewButtonPressedGradientDark;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
							{
								appearance.BackColor2 = ScenicRibbonColorTable.Colors.GalleryPreviewButtonPressedGradientLight;
								requestedProps &= ~AppearancePropFlags.BackColor2;
							}
					
							if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
							{
								appearance.BorderColor = ScenicRibbonColorTable.Colors.GalleryPreviewButtonPressedBorderColor;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}
						}
						else if ( this.IsHotTracked && 
								  this.ToolbarsManager.Ribbon.CanHotTrack( this.GalleryTool.OwningRibbonGroup ) ) 
						{
							if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
							{
								appearance.BackColor = ScenicRibbonColorTable.Colors.GalleryPreviewButtonHotTrackedGradientDark;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
							{
								appearance.BackColor2 = ScenicRibbonColorTable.Colors.GalleryPreviewButtonHotTrackedGradientLight;
								requestedProps &= ~AppearancePropFlags.BackColor2;
							}
					
							if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
							{
								appearance.BorderColor = ScenicRibbonColorTable.Colors.GalleryPreviewButtonHotTrackedBorderColor;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}
						}
						else
						{
							if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
							{
								appearance.BackColor = ScenicRibbonColorTable.Colors.GalleryPreviewButtonGradientDark;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
							{
								appearance.BackColor2 = ScenicRibbonColorTable.Colors.GalleryPreviewButtonGradientLight;
								requestedProps &= ~AppearancePropFlags.BackColor2;
							}
					
							if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
							{
								appearance.BorderColor = ScenicRibbonColorTable.Colors.GalleryPreviewButtonBorderColor;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}
						}

						// Reached with the flag still set by every active Scenic state except
						// disabled.
						if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
						{
							appearance.BackGradientStyle = GradientStyle.GlassTop37;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
					}
				}
				break;
				
				#endregion ScenicRibbon

				// Styles other than the two ribbon button styles take their appearance entirely
				// from the base class.
				default:
					base.InitAppearance( ref appearance, ref requestedProps );
					break;
			}
		}

		#endregion InitAppearance

		#region HandleMouseDown

		/// <summary>
		/// Handles mouse down messages.
		/// </summary>
		/// <param name="e"><see cref="MouseEventArgs"/> containing the event data.</param>
		/// <param name="adjustableArea">Indicates whether the mouse is over an adjustable area of an ancestor ui element.</param>
		/// <param name="captureMouseForElement">Out parameter. Indicates whether to capture the mouse messages for the ui element over which the mouse event occurred.</param>
		/// <returns><see langword="True"/> if handling the event should be aborted; otherwise <see langword="false"/>.</returns>
		protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			( (UltraToolbarsDockArea)this.Control ).IgnoreNextMouseClick = true;

			// After flagging the dock area to ignore the next click, the gallery tool is made the
			// active tool through the manager; with no manager this step is skipped.
			if ( this.ToolbarsManager != null )
				this.ToolbarsManager.InternalSetActiveTool( this.GalleryTool, true, true );

			// Pressing hides any tooltip shown on hover and, through HideToolTip, turns immediate
			// display mode back off.
			this.HideToolTip();

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}
		#endregion HandleMouseDown

		#region HandleMouseHover

		/// <summary>
		/// Handles mouse hover notification.
		/// </summary>
		protected override void OnMouseHover()
		{
			// DisplayToolTip shows nothing unless immediate display mode is on, so the mode must
			// be set first; HideToolTip turns it off again on mouse down or leave.
			this.ToolbarsManager.ImmediateToolTipDisplayMode = true;
			this.DisplayToolTip();

			//Let base do its thing (fire events)
			base.OnMouseHover();
		}
		#endregion HandleMouseHover

		#region HandleMouseLeave

		/// <summary>
		/// Handles mouse leave messages.
		/// </summary>
		protected override void OnMouseLeave()
		{
			// Hides this element's tooltip, if it showed one, and resets immediate display mode
			// before the base handling runs.
			this.HideToolTip();

			base.OnMouseLeave();
		}
		#endregion HandleMouseLeave

		#region RectInsideBorders

		/// <summary>
		/// Gets a <see cref="Rectangle"/> that describes the area of the element that is within its borders.
		/// </summary>
		/// <returns>The element area inside the borders.</returns>
		public override System.Drawing.Rectangle RectInsideBorders
		{
			get
			{
				// Pressed buttons have only left and right borders (see BorderSides), so only the
				// width shrinks. For example, Rect (10,10,20,30) becomes (11,10,18,30) when
				// pressed and (11,11,18,28) otherwise.
				if( this.IsPressed )
				{
					return System.Drawing.Rectangle.Inflate( this.Rect, -1, 0 );
				}
				else
				{
					return System.Drawing.Rectangle.Inflate( this.Rect, -1, -1 );
				}
			}
		}
		#endregion RectInsideBorders

		#region Region

		/// <summary>
		/// Gets the <see cref="Region"/>.
		/// </summary>
		public override Region Region
		{
			get
			{
				// The region follows the Rounded1 border. RoundedCorners, which is None unless a
				// derived class overrides it, chooses which corners are rounded.
				return DrawUtility.CreateBorderRegion( this.Rect, UIElementBorderStyle.Rounded1, this.RoundedCorners );
			}
		}

		#endregion Region

		#region WantsMouseHoverNotification

		/// <summary>
		/// Gets a value indicating whether this element wants to receive mouse hover messages.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			// Hover notifications drive the tooltip through OnMouseHover.
			get { return true; }
		}

		#endregion WantsMouseHoverNotification

		#region Other

		#region PositionChildElements

		/// <summary>
		/// Called when position of the child elements of this element should be set.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The current children are kept in this local before the collection field is cleared.
			// This lets an existing inner element be pulled out and reused rather than created
			// again on every layout.
			UIElementsCollection elements = this.ChildElements;

			this.childElementsCollection = null;

			// ExtractExistingElement searches the old children for an element of the inner type;
			// null means none exists yet, as on the first layout.
			GalleryPreviewButtonInnerUIElement innerElement = (GalleryPreviewButtonInnerUIElement)UIElement.ExtractExistingElement( elements, typeof( GalleryPreviewButtonInnerUIElement ), true );

			if ( innerElement == null )
				innerElement = new GalleryPreviewButtonInnerUIElement( this );

			// The inner element is inset 2 pixels on every side, so Rect (0,0,20,30) gives
			// (2,2,16,26).
			innerElement.Rect = Rectangle.Inflate( this.Rect, -2, -2 );
			this.ChildElements.Add( innerElement );
		}
		#endregion PositionChildElements

		#region GetArrowColorLight

		/// <summary>
		/// Gives the second, lighter arrow color for the current state. States are checked as
		/// disabled, pressed, hot-tracked (only when the ribbon permits hot tracking for the owning
		/// group), then normal. Styles other than Scenic ribbon and Office 2007 get Transparent.
		/// </summary>
		internal Color GetArrowColorLight()
		{
			switch ( this.ToolbarsManager.StyleResolved )
			{
				case ToolbarStyle.ScenicRibbon:
				{
					if ( this.Enabled == false )
						return ScenicRibbonColorTable.Colors.GalleryPreviewButtonDisabledForeColor2;

					if ( this.IsPressed )
						return ScenicRibbonColorTable.Colors.GalleryPreviewButtonPressedForeColor2;

					if ( this.IsHotTracked && this.ToolbarsManager.Ribbon.CanHotTrack( this.GalleryTool.OwningRibbonGroup ) )
						return ScenicRibbonColorTable.Colors.GalleryPreviewButtonHotTrackedForeColor2;

					return ScenicRibbonColorTable.Colors.GalleryPreviewButtonForeColor2;
				}
				
				case ToolbarStyle.Office2007:
				{
					if ( this.Enabled == false )
						return Office2007ColorTable.Colors.GalleryPreviewButtonDisabledForeColor2;

					if ( this.IsPressed )
						return Office2007ColorTable.Colors.GalleryPreviewButtonPressedForeColor2;

					if ( this.IsHotTracked && this.ToolbarsManager.Ribbon.CanHotTrack( this.GalleryTool.OwningRibbonGroup ) )
						return Office2007ColorTable.Colors.GalleryPreviewButtonHotTrackedForeColor2;

					return Office2007ColorTable.Colors.GalleryPreviewButtonForeColor2;
				}

				case ToolbarStyle.Office2003:
				case ToolbarStyle.VisualStudio2005:
				default:
					// There are no upper colors on this element
					return Color.Transparent;
			}
		}

		#endregion GetArrowColorLight

		#region GetArrowColorDark

		/// <summary>
		/// Gives the main arrow color. Scenic ribbon separates only disabled from normal, and
		/// Office 2007 uses all four states. Office 2003, Visual Studio 2005 and Windows Vista take
		/// manager colors with no pressed case, Office 2000 and Office XP use system colors, and
		/// any other style gets ControlDark.
		/// </summary>
		internal Color GetArrowColorDark()
		{
			switch ( this.ToolbarsManager.StyleResolved )
			{
				case ToolbarStyle.ScenicRibbon:
				{
					if ( this.Enabled == false )
						return ScenicRibbonColorTable.Colors.GalleryPreviewButtonDisabledForeColor;

					return ScenicRibbonColorTable.Colors.GalleryPreviewButtonForeColor;
				}
				
				case ToolbarStyle.Office2007:
				{
					if ( this.Enabled == false )
						return Office2007ColorTable.Colors.GalleryPreviewButtonDisabledForeColor;

					if ( this.IsPressed )
						return Office2007ColorTable.Colors.GalleryPreviewButtonPressedForeColor;

					if ( this.IsHotTracked && this.ToolbarsManager.Ribbon.CanHotTrack( this.GalleryTool.OwningRibbonGroup ) )
						return Office2007ColorTable.Colors.GalleryPreviewButtonHotTrackedForeColor;

					return Office2007ColorTable.Colors.GalleryPreviewButtonForeColor;
				}
				
				case ToolbarStyle.Office2003:
				case ToolbarStyle.VisualStudio2005:
				case ToolbarStyle.WindowsVista:
				{
					// Hot tracking here does not consult the ribbon's CanHotTrack check used by
					// the ribbon styles.
					if ( this.Enabled == false )
						return this.ToolbarsManager.MSColors.ToolDisabledForecolor;

					if ( this.IsHotTracked )
						return this.ToolbarsManager.MSColors.ToolHighlightForecolor;

					return this.ToolbarsManager.MSColors.ToolForecolor;
				}

				case ToolbarStyle.Office2000:
				case ToolbarStyle.OfficeXP:
				{
					// Disabled uses the lighter ControlDark; enabled uses the darker
					// ControlDarkDark.
					if ( this.Enabled == false )
						return SystemColors.ControlDark;
					else
						return SystemColors.ControlDarkDark;
				}

				default:
					return SystemColors.ControlDark;
			}
		}

		#endregion GetArrowColorDark

		#region GalleryTool

		/// <summary>
		/// The element's context is expected to be the gallery tool. The as cast yields null when
		/// the context is missing or of another type, and ToolbarsManager then passes that on as
		/// null.
		/// </summary>
		internal PopupGalleryTool GalleryTool
		{
			get { return this.GetContext() as PopupGalleryTool; }
		}

		#endregion GalleryTool

		#region ToolbarsManager

		internal Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager
		{
			get
			{
				PopupGalleryTool button = this.GalleryTool;

				return button != null ? button.ToolbarsManager : null;
			}
		}

		#endregion ToolbarsManager

		#region GetDisplayedRowsString

		/// <summary>
		/// Builds the tooltip title from the gallery's preview info, shifting CurrentRow by one for
		/// display. With CurrentRow 0, FullyVisibleRows 3 and TotalRows 10, the range format gets
		/// 1, 3 and 10. With a single visible row, the single-row format gets 1 and 10.
		/// </summary>
		internal string GetDisplayedRowsString()
		{
			GalleryPreviewInfo info = this.GalleryTool.PreviewInfo;

			// Zero or one fully visible rows both take the single-row format.
			if ( info.FullyVisibleRows > 1 )
			{
				return string.Format( SR.GetString( "GalleryPreviewButton_RowRange" ), info.CurrentRow + 1, info.CurrentRow + info.FullyVisibleRows, info.TotalRows );
			}
			else
			{
				return string.Format( SR.GetString( "GalleryPreviewButton_Row" ), info.CurrentRow + 1, info.TotalRows );
			}
		}

		#endregion GetDisplayedRowsString

		#region DisplayToolTip

		/// <summary>
		/// Shows the tooltip once per hover. It does nothing while the manager is missing or
		/// customizing, while this element's tooltip is already up, or when immediate display mode
		/// is off.
		/// </summary>
		private void DisplayToolTip()
		{
			if ( this.ToolbarsManager == null ||
				 this.ToolbarsManager.Customizing )
			{
				return;
			}

			if ( !toolTipDisplayed &&
				this.ToolbarsManager.ImmediateToolTipDisplayMode == true )
			{
				//Display the tooltip
				string toolTip = this.GalleryTool.ToolTipTextResolved;
				string title = this.ToolTipTitle;
				string footer = this.GalleryTool.ToolTipTextFormattedResolved;
				
				// Default placement is 20 pixels below the cursor, with no excluded area.
				Rectangle excludedRect = Rectangle.Empty;
				Point location = Cursor.Position;
				location.Offset( 0, 20 );

				// The nearest enclosing ribbon area is preferred, then the tab page, then the
				// group; whichever is found becomes the area the tooltip must not cover.
				UIElement parentUIElement = this.GetAncestor( typeof( RibbonAreaUIElement ) );
				if ( null == parentUIElement )
				{
					parentUIElement = this.GetAncestor( typeof( RibbonTabPageUIElement ) );
				}
				if ( null == parentUIElement )
				{
					parentUIElement = this.GetAncestor( typeof( RibbonGroupUIElement ) );
				}

				Control control = this.Control;
				if ( control != null &&
					parentUIElement != null )
				{
					// The ancestor's rectangle is converted to screen coordinates, and the tooltip
					// is placed at this element's left edge, 5 pixels below the ancestor's bottom.
					// For example, Left 40 and ancestor Bottom 100 give client point (40,105)
					// before conversion.
					excludedRect = control.RectangleToScreen( parentUIElement.Rect );
					location = control.PointToScreen( new Point( this.Rect.Left, parentUIElement.Rect.Bottom + 5 ) );
				}

				// The tooltip is shown only if the body, title or footer has text. Otherwise
				// toolTipDisplayed stays false, so the next hover tries again.
				if ( (toolTip != null && toolTip.Length > 0) ||
					 (title != null && title.Length > 0) ||
					 (footer != null && footer.Length > 0) )
				{
					this.ToolbarsManager.DisplayToolTipHelper( toolTip,
						title, footer, null, true,
						excludedRect,
						location );

					this.toolTipDisplayed = true;
				}
			}
		}
		#endregion DisplayToolTip

		#region HideToolTip

		/// <summary>
		/// Uses the same early exit as DisplayToolTip for a missing or customizing manager; in that
		/// case immediate display mode is left unchanged.
		/// </summary>
		private void HideToolTip()
		{
			if ( this.ToolbarsManager == null ||
				 this.ToolbarsManager.Customizing )
			{
				return;
			}

			// The manager's HideToolTip is called only for a tooltip this element showed, while
			// the mode reset below runs either way.
			if ( toolTipDisplayed )
			{
				//Hide the tooltip
				this.ToolbarsManager.HideToolTip();
				this.toolTipDisplayed = false;
			}

			//Reset the immediate display on hover tooltip member back to false
			this.ToolbarsManager.ImmediateToolTipDisplayMode = false;
		}
		#endregion HideToolTip

		#region RoundedCorners

		/// <summary>
		/// Gets the corners that should be rounded.
		/// </summary>
		protected virtual Corners RoundedCorners
		{
			// Default of no rounded corners; derived buttons can override this to shape Region and
			// the Office 2007 border.
			get { return Corners.None; }
		}

		#endregion RoundedCorners

		#region ToolTipTitle

		/// <summary>
		/// Gets the title of the tooltip
		/// </summary>
		protected virtual string ToolTipTitle
		{
			get
			{
				// Derived buttons can override the title; by default it is the row text from
				// GetDisplayedRowsString.
				return this.GetDisplayedRowsString();
			}
		}

		#endregion ToolTipTitle
		
		#endregion Other

	}
	
	#endregion GalleryPreviewButtonUIElement Class
	
	#region GalleryPreviewButtonInnerUIElement Class

	/// <summary>
	/// The inner ui element used by the <see cref="PopupGalleryTool"/>'s preview buttons.
	/// </summary>
	public class GalleryPreviewButtonInnerUIElement : UIElement
	{
		#region Private Variables

		/// <summary>
		/// Kept with its concrete type so the inner element can read the outer button's state,
		/// gallery tool, arrow orientation and toolbars manager.
		/// </summary>
		private GalleryPreviewButtonUIElement parent;

		#endregion Private Variables
	
		#region Constructor

		/// <summary>
		/// Initializes a new <b>GalleryPreviewButtonInnerUIElement</b>.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public GalleryPreviewButtonInnerUIElement( GalleryPreviewButtonUIElement parent )
			: base( parent )
		{
			this.parent = parent;
		}
		#endregion Constructor
	
		#region InitAppearance

		/// <summary>
		/// Initializes appearance properties.
		/// </summary>
		/// <param name="appearance">An <see cref="AppearanceData"/> to populate.</param>
		/// <param name="requestedProps">The flags identifying the requested properties.</param>
		protected override void InitAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			// App styling is resolved through the outer button's role, and the states passed to it
			// come from the outer button's pressed and hot-tracked flags.
			Infragistics.Win.AppStyling.UIRole role = this.parent.UIRole;

			if ( role != null )
			{
				Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder( this.parent.GalleryTool.ToolbarsManager );

				// Role appearances are applied only when the resolution order uses styles before
				// or after. States go from Pressed through HotTracked to Normal, and each call
				// receives the same requestedProps.
				if ( resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter )
				{
					if ( this.parent.IsPressed == true )
					{
						role.ResolveAppearance(
							ref appearance,
							ref requestedProps,
							RoleState.Pressed );
					}

					if ( this.parent.IsHotTracked == true &&
						this.ToolbarsManager.Ribbon.CanHotTrack( this.parent.GalleryTool.OwningRibbonGroup ) )
					{
						role.ResolveAppearance(
							ref appearance,
							ref requestedProps, 
							RoleState.HotTracked );
					}

					role.ResolveAppearance(
						ref appearance,
						ref requestedProps, 
						RoleState.Normal );
				}
			}

			// Unlike the outer element, this switch uses the manager's resolved style directly.
			// Only Office 2007 gets inner gradient colors here, filling whatever the role left
			// requested.
			switch ( this.ToolbarsManager.StyleResolved )
			{
				case ToolbarStyle.Office2007:
				{
					if ( this.parent.Enabled == false )
					{
						if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
						{
							appearance.BackColor = Office2007ColorTable.Colors.GalleryPreviewButtonDisabledInnerGradientDark;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
						{
							appearance.BackColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonDisabledInnerGradientLight;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
					}
					else if ( this.parent.IsPressed )
					{
						if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
						{
							appearance.BackColor = Office2007ColorTable.Colors.GalleryPreviewButtonPressedInnerGradientDark;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
						{
							appearance.BackColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonPressedInnerGradientLight;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
					}
					else if ( this.parent.IsHotTracked &&
						this.ToolbarsManager.Ribbon.CanHotTrack( this.parent.GalleryTool.OwningRibbonGroup ) ) 
					{
						if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
						{
							appearance.BackColor = Office2007ColorTable.Colors.GalleryPreviewButtonHotTrackedInnerGradientLight;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
						{
							appearance.BackColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonHotTrackedInnerGradientDark;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
					}
					else
					{
						if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
						{
							appearance.BackColor = Office2007ColorTable.Colors.GalleryPreviewButtonInnerGradientDark;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
						{
							appearance.BackColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonInnerGradientLight;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
					}

					// Every Office 2007 inner state shares the GlassTop50 gradient, which the
					// outer element uses only when pressed.
					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
					{
						appearance.BackGradientStyle = GradientStyle.GlassTop50;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}
				}
				break;

				default:
				{
					// This code used to be at the top of the method, before the switch
					// but with the new UIRole object, appearances in the UIRole object are set before 
					// the appearance entitlements are set.  If a normal Style.BackColor value were to
					// be overwritten here, it would require that the BackColor be set twice, once before
					// this call and once after this call, so this property was moved to the location below.
					if ( (((long)requestedProps) & ((long)AppearancePropFlags.BackColor) ) == 1)
					{
						appearance.BackColor = Color.Transparent;
						requestedProps ^= AppearancePropFlags.BackColor;
					}
				}
				break;
			}
		}
		#endregion InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Called when position of the child elements of this element should be set.
		/// </summary>
		protected override void PositionChildElements()
		{
			// As in the outer element, the previous children are kept so both arrow elements can
			// be reused.
			UIElementsCollection elements = this.ChildElements;

			this.childElementsCollection = null;

			GalleryPreviewMediumArrowUIElement mediumArrowElement = (GalleryPreviewMediumArrowUIElement)UIElement.ExtractExistingElement( elements, typeof( GalleryPreviewMediumArrowUIElement ), true );

			if ( mediumArrowElement == null )
				mediumArrowElement = new GalleryPreviewMediumArrowUIElement( this, this.parent.ArrowOrientation );

            // The medium arrow covers the whole inner rectangle.
            mediumArrowElement.Rect = this.Rect;
			this.ChildElements.Add( mediumArrowElement );

			GalleryPreviewSmallArrowUIElement smallArrowElement = (GalleryPreviewSmallArrowUIElement)UIElement.ExtractExistingElement( elements, typeof( GalleryPreviewSmallArrowUIElement ), true );

			if ( smallArrowElement == null )
				smallArrowElement = new GalleryPreviewSmallArrowUIElement( this, this.parent.ArrowOrientation );


			//This additional logic is here to correctly position the element (paint artifacts otherwise) 
			Rectangle rect = this.Rect;

			// Only Up orientation moves the small arrow: Y goes down 1 pixel while the height
			// stays the same, so inner Rect (2,2,16,26) gives (2,3,16,26).
			if (this.parent.ArrowOrientation == ArrowUIElement.ArrowOrientation.Up)
			{
				rect.Y += 1;
			}

			smallArrowElement.Rect = rect;


			// The medium arrow is added first, so the small arrow follows it in the child order.
			this.ChildElements.Add( smallArrowElement );
		}
		#endregion PositionChildElements
	
		#region ToolbarsManager

		internal Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager
		{
			// Delegates to the outer button's manager, which comes from its gallery tool.
			get { return this.parent.ToolbarsManager; }
		}

		#endregion ToolbarsManager

	}
	
	#endregion GalleryPreviewButtonInnerUIElement Class
}
