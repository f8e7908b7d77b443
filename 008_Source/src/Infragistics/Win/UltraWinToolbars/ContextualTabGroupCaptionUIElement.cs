using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ContextualTabGroupCaptionUIElement class

	/// <summary>
	/// The caption area UIElement.
	/// </summary>
	public class ContextualTabGroupCaptionUIElement : ImageAndTextUIElementEx, IElementSupportsGlass
	{
		#region Private Vars

		private ContextualTabGroup tabGroup;
		private MouseButtons lastButtonDown;

		#endregion  // Private Vars

		#region Constructor

		internal ContextualTabGroupCaptionUIElement(RibbonCaptionAreaUIElement parent) : base(parent)
		{
			this.DrawsBackColor = true;
			this.DrawsImageBackground = true;

			this.TextElement.TrackCharactersRendered = true;
			this.TextElement.TrackTextArea = true;
		}

		#endregion Constructor

		#region IElementSupportsGlass
		
		bool IElementSupportsGlass.ShouldDrawTextWithGlow
		{
			get			
			{
				if (this.tabGroup == null || this.tabGroup.Ribbon == null)
					return false;
				
				if (this.tabGroup.Ribbon.Style == RibbonStyle.Scenic)
					return false;

				return tabGroup.Ribbon.DrawCaptionTextWithGlow;
			}
		}

		#endregion IElementSupportsGlass

		#region TabGroup

		/// <summary>
		/// The <b>ContextualTabGroup</b> this UIElement is associated with.
		/// </summary>
		public ContextualTabGroup TabGroup
		{
			get { return this.tabGroup; }
		}

		internal void Initialize(ContextualTabGroup tabGroup)
		{
			this.tabGroup = tabGroup;
			this.PrimaryContext = tabGroup;
		}

		#endregion // TabGroup

		#region Base Class Overrides

		#region AutoInvalidate

		protected override bool AutoInvalidate
		{
			get
			{
				return false;
			}
		}

		#endregion // AutoInvalidate

		#region BorderStyle

		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				if (this.tabGroup != null && 
						this.tabGroup.Ribbon != null && 
						this.tabGroup.Ribbon.Style == RibbonStyle.Scenic)
					return UIElementBorderStyle.Solid;

				return base.BorderStyle;
			}
		}

		#endregion // BorderStyle

		#region ClipSelf

		// We need to clip the children.
		//
		protected override bool ClipSelf
		{
			get
			{
				if (this.tabGroup != null &&
						this.tabGroup.Ribbon != null &&
						this.tabGroup.Ribbon.Style == RibbonStyle.Scenic)
					return true;

				return base.ClipSelf;
			}
		}

		#endregion // ClipSelf

		#region DrawBackColor

		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			if (drawParams.AppearanceData.BackGradientStyle == GradientStyle.Vertical &&
				this.tabGroup.ToolbarsManager.StyleResolved == ToolbarStyle.Office2007 &&
				false == Utilities.IsHighContrast)
			{
				// Get a rectangle that centers the UIElement rectangle.
				Rectangle borderRect = drawParams.Element.Rect;
				Color primaryColor = drawParams.AppearanceData.BackColor;
				Color secondaryColor;

				// Specify the secondaryColor to use for drawing the BackColor. If it is empty, then use the Transparent color as the secondaryColor.
				if (drawParams.AppearanceData.BackColor2.IsEmpty)
				{
					secondaryColor = Color.Transparent;
				}
				else
				{
					secondaryColor = drawParams.AppearanceData.BackColor2;
				}

				// Enlarge the borderRect to allow for drawing really light areal under the border and to maintain expected fractional pixel rendering for lines drawn at the border.
				borderRect.Inflate(1, 1);

				using(LinearGradientBrush outerGlowGradientBrush = new LinearGradientBrush(borderRect, secondaryColor, primaryColor, LinearGradientMode.Vertical))
				{
					// Shrink the borderRect.
					borderRect.Inflate(-1, -1);

					// Create Blend that specifies positions and intensity for a color gradient.
					Blend blend = new Blend(4);

					// Specify the intensity of the color gradient at positions along the gradient line. The first number in the factors array will be applied at a relative position of
					// 0 in linear gradient brush. The last number in the factors array will be applied at a relative position of 1 in the linear gradient brush. The numbers in between are
					// relative positions between 0 and 1 where the brush should do horizontal linear interpolation according to the values in the positions array.
					blend.Factors = new float[] {0.0F, 0.1F, 0.4F, 1.0F};

					// Specify positions along the gradient line. This controls the distance/direction the color gradient progresses in. The first number in the positions array must be 0 and
					// indicates the linear gradient brush (i.e. the LinearGradientBrush.Rectangle) always begins at the very top of the control. The last number must be 1 and indicates the
					// end of the linear gradient brush (i.e. the LinearGradientBrush.Rectangle) always goes to the very bottom of the control.
					blend.Positions = new float[] {0.0F, 0.4F, 0.8F, 1.0F};

					// Apply Blend.
					outerGlowGradientBrush.Blend = blend;

					// Fill the inner region of the UIElement rectangle with LinearGradientBrush resulting in a horizontal linear gradient, having the edges of the UIElement rectangle blend smoothly
					// into the control's backcolor.
					drawParams.Graphics.FillRectangle(outerGlowGradientBrush, borderRect);
				}
			}
			else
				base.DrawBackColor (ref drawParams);

			// Draw some glow on scenic ribbons.
			//
			if (this.tabGroup != null &&
				this.tabGroup.Ribbon != null &&
				this.tabGroup.Ribbon.Style == RibbonStyle.Scenic)
			{
				// make sure it is wide enough
				if (this.Rect.Width > 1)
				{
					DrawUtility.DrawGlowGradient(this.Rect, GlowOrientation.Top, drawParams.Graphics, 
						Color.White, Color.Transparent, 40, 20, 100);
				}
			}
		}

		#endregion // DrawBackColor

		#region DrawBorders

		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			if (this.tabGroup != null &&
				this.tabGroup.Ribbon != null &&
				this.tabGroup.Ribbon.Style == RibbonStyle.Scenic)
			{
				drawParams.DrawBorders(
					UIElementBorderStyle.Rounded1,
					this.BorderSides,
					Corners.Top,
					drawParams.AppearanceData.BorderColor,
					drawParams.AppearanceData.BorderColor3DBase,
					this.Rect,
					drawParams.InvalidRect);
			}
			else if (Infragistics.Win.Utilities.IsHighContrast 
						&& drawParams.AppearanceData.BackGradientStyle == GradientStyle.None)
			{
				Graphics g = drawParams.Graphics;
				Rectangle rect = drawParams.Element.Rect;
				Point top_left =		new Point(rect.Left + 1,	rect.Top);
				Point top_right =		new Point(rect.Right - 1,	rect.Top);
				Point bottom_left =		new Point(rect.Left + 1,	rect.Bottom);
				Point bottom_right =	new Point(rect.Right - 1,	rect.Bottom);
				Color borderColor = drawParams.AppearanceData.BorderColor;
				Pen borderPen = drawParams.GetPen(DrawCache.PenType.Solid,  borderColor);
				Pen edgePen = drawParams.GetPen(DrawCache.PenType.Dotted,  borderColor);
				g.DrawLine(edgePen, top_left, top_right);
				g.DrawLine(borderPen, new Point(top_left.X, top_left.Y + 2), new Point(top_right.X, top_right.Y + 2));
				g.DrawLine(borderPen, bottom_left, top_left);
				g.DrawLine(borderPen, top_right, bottom_right);
				g.DrawLine(borderPen, bottom_left, bottom_right);
			}
			else
				base.DrawBorders(ref drawParams);
		}

		#endregion // DrawBorders

		#region InitAppearance

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (null != this.tabGroup)
				tabGroup.ResolveCaptionAppearance(ref appearance, ref requestedProps);

			base.InitAppearance(ref appearance, ref requestedProps);
		}

		#endregion // InitAppearance

		#region NonClientHitTest
		/// <summary>
		/// Reports hit tests when this element or one of its descendants is the 
		/// value returned from a NonClientHitTest (WM_NCHITTEST) message. 
		/// </summary>
		/// <param name="point">Client point to test for nonclient area.</param>
		/// <returns>HT* constant.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override int GetNonClientHitTestCode(System.Drawing.Point point)
		{
			// HTCLIENT
			return (int)NonClientArea.Client;
		}
		#endregion // NonClientHitTest

		#region OnAfterDraw

		protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
		{
			ControlUIElementBase ctrlElem = drawParams.ControlElement;

			UltraToolbarsManager tm = ctrlElem != null ? ctrlElem.UltraControl as UltraToolbarsManager : null;

			if (null != tm &&
				tm.Customizing &&
				tm.CustomizeDialog != null &&
				tm.CustomizeDialog.SelectedObject == this.tabGroup)
			{
				tm.DrawToolSelectionRect(Rectangle.Inflate(this.Rect, -1, -1), ref drawParams);
			}

			base.OnAfterDraw (ref drawParams);
		}

		#endregion // OnAfterDraw

		#region OnDoubleClick

		protected override void OnDoubleClick(bool adjustableArea)
		{
			if (adjustableArea == false)
			{
				Ribbon ribbon = this.tabGroup.Ribbon;

				// toggle the window size if the mouse was double clicked in the header area
				// and the ribbon host supports this
				if (ribbon != null && ribbon.ToolbarsManager != null && ribbon.ToolbarsManager.IsFormRounded)
				{
					if (ribbon.ToolbarsManager.CurrentFormWindowState == System.Windows.Forms.FormWindowState.Maximized)
						ribbon.OnFormCaptionButtonClicked(SystemButtonId.Restore);
					else
						ribbon.OnFormCaptionButtonClicked(SystemButtonId.Maximize);
				}
			}

			base.OnDoubleClick(adjustableArea);
		}

		#endregion // OnDoubleClick

		#region OnMouseHover

		protected override void OnMouseHover()
		{
			// We should only show tooltips if the text is clipped.
			//
			if (!this.TextElement.IsTextFullyVisible && tabGroup?.ToolbarsManager is UltraToolbarsManager tm)
			{
				tm.DisplayToolTip(this.Text);
			}

			base.OnMouseHover();
		}

		#endregion // OnMouseHover

		#region OnMouseLeave

		protected override void OnMouseLeave()
		{
				UltraToolbarsManager tm = this.tabGroup?.ToolbarsManager;
				if (tm != null)
					tm.HideToolTip();
			base.OnMouseLeave();
		}

		#endregion // OnMouseLeave

		#region OnMouseDown
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			this.lastButtonDown = e.Button;

			if (this.lastButtonDown == MouseButtons.Left && !adjustableArea)
			{
				captureMouseForElement = this;
				return false;
			}

			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}
		#endregion // OnMouseDown

		#region OnMouseUp
		protected override bool OnMouseUp(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left &&
				this.lastButtonDown == MouseButtons.Left &&
				this.tabGroup != null)
			{
				if (this.Rect.Contains(e.X, e.Y))
				{
					Ribbon ribbon = this.tabGroup.Ribbon;
					if (null != ribbon)
					{
						if (null == ribbon.SelectedTab
                            || ribbon.SelectedTab.ContextualTabGroup != this.tabGroup)
						{
							RibbonTab firstTab = this.tabGroup.GetFirstTab(true);
							if (null != firstTab)
								ribbon.SelectedTab = firstTab;
						}
					}
				}
			}

			this.lastButtonDown = MouseButtons.None;
			return base.OnMouseUp (e);
		}
		#endregion OnMouseUp

		#region PositionChildElements

		protected override void PositionChildElements()
		{
			if (this.tabGroup != null)
			{
				Ribbon ribbon = this.tabGroup.Ribbon;

				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign | AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign;

				this.InitAppearance(ref appearance, ref flags);

				this.Text = this.tabGroup.Caption;

				// Since we are drawing the text ourselves rather than leaving it 
				// up the the text element's position logic we want to make sure 
				// this is always false so in design mode we can see the text of the 
				// caption.
				// 
					this.UseTextPlacement = false;

				this.TextHAlign = appearance.TextHAlign;
				this.TextVAlign = appearance.TextVAlign;
				this.ImageHAlign = appearance.ImageHAlign;
				this.ImageVAlign = appearance.ImageVAlign;

				if (null != ribbon)
				{
					this.Image = appearance.GetImage(ribbon.ImageList);
					this.ScaledImageSize = ribbon.ImageSize;
					this.ScaleImage = ScaleImage.Always;
				}
			}

			base.PositionChildElements();
		}
		#endregion // PositionChildElements

		#region Region
		public override Region Region
		{
			get
			{
				if (this.tabGroup != null &&
					this.tabGroup.Ribbon != null &&
					this.tabGroup.Ribbon.Style == RibbonStyle.Scenic)
				{
					return DrawUtility.CreateBorderRegion(
						this.Rect,
						UIElementBorderStyle.Rounded1,
						Corners.Top);
				}

				return base.Region;
			}
		}
		#endregion // Region

		#region UIRole 

		// Overrode the corresponding UIRole property so this can return the role from the tab group.
		//
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				if (this.tabGroup == null)
					return null;

				return this.tabGroup.UIRole;
			}
		}
		#endregion //UIRole 

		#region WantsMouseHoverNotification

		protected override bool WantsMouseHoverNotification
		{
			get 
			{ 
				return this.tabGroup != null;
			}
		}
		#endregion // WantsMouseHoverNotification
		
		#endregion Base Class Overrides
	}

	#endregion // ContextualTabGroupCaptionUIElement class
}
