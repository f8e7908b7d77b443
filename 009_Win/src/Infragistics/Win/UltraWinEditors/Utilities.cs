/*
 * Static helpers that the editor button elements use to place a button inside an editor's area,
 * resolve the display style and active state it draws with, draw its borders in that style, and
 * decide whether an ink button shows. GetButtonDisplayStyle replaces the owner's Standard display
 * style with one mapped from the button style. DrawAsActive and DrawButtonBorders both call it, so
 * a button's border and its active look follow the same resolved style. CalculateButtonRect
 * changes the caller's work rectangle in place, so repeated calls stack buttons inward from an
 * edge.
 */
namespace Infragistics.Win.UltraWinEditors
{
	using System.Drawing;
    using System.Windows.Forms;

	using Infragistics.Shared;
	using Infragistics.Win;





#pragma warning disable 612, 618



	/// <summary>
	/// Helper methods used to lay out and draw the buttons of the editors.
	/// </summary>
	internal class Utilities
	{
		#region CTor
		private Utilities() {} // static methods should not be instantiated
		#endregion //CTor


		#region CalculateButtonRect
		/// <summary>
		/// Cuts a full-height strip buttonWidth wide off the left or right edge of workRect and
		/// returns it, while workRect, passed by ref, shrinks by that width. For example, with
		/// workRect (10, 0, 100, 20) and a width of 16, left alignment returns (10, 0, 16, 20) and
		/// leaves (26, 0, 84, 20), and right alignment returns (94, 0, 16, 20) and leaves (10, 0,
		/// 84, 20). No clamping is done, so a width larger than workRect.Width leaves a negative
		/// width.
		/// </summary>
		internal static Rectangle CalculateButtonRect(ref Rectangle workRect, bool alignLeft, int buttonWidth)
		{
			Rectangle buttonRect = Rectangle.Empty;
			int buttonWidthDiff = buttonWidth;

			int myLeft;

			if (alignLeft)
				myLeft = workRect.Left;
			else
				myLeft = workRect.Right - buttonWidthDiff;

			buttonRect = new Rectangle(myLeft, workRect.Top, buttonWidth, workRect.Height);

			// The remaining area narrows for both alignments, but only a left-aligned button also
			// moves its start past the button.
			workRect.Width -= buttonWidth;

			if (alignLeft)
				workRect.X += buttonWidth;

			return buttonRect;
		}
		#endregion // CalculateButtonRect

		#region GetButtonDisplayStyle
		/// <summary>
		/// Overload in which the owner's button style decides the mapping.
		/// </summary>
		internal static EmbeddableElementDisplayStyle GetButtonDisplayStyle(EmbeddableUIElementBase editorElement)
		{
			return GetButtonDisplayStyle(editorElement, UIElementButtonStyle.Default);
		}

		/// <summary>
		/// Starts from the owner's display style and replaces it only when that style is Standard.
		/// The replacement is mapped from the button style, which is taken from the owner when
		/// buttonStyle is Default and used as given otherwise. Button styles outside the listed
		/// cases keep Standard. For example, Standard with VisualStudio2005Button gives
		/// VisualStudio2005, while an owner style of Office2000 comes back unchanged whatever the
		/// button style.
		/// </summary>
		internal static EmbeddableElementDisplayStyle GetButtonDisplayStyle(EmbeddableUIElementBase editorElement, UIElementButtonStyle buttonStyle)
		{
			EmbeddableElementDisplayStyle displayStyle = editorElement.Owner.GetDisplayStyle(editorElement.OwnerContext);

			if (displayStyle == EmbeddableElementDisplayStyle.Standard)
			{
				UIElementButtonStyle actualButtonStyle;

				if (UIElementButtonStyle.Default == buttonStyle)
					editorElement.Owner.GetButtonStyle(editorElement.OwnerContext, out actualButtonStyle);
				else
					actualButtonStyle = buttonStyle;

				switch (actualButtonStyle)
				{
					default:
						break;

					case UIElementButtonStyle.Office2003ToolbarButton:
						displayStyle = EmbeddableElementDisplayStyle.Office2003;
						break;
					case UIElementButtonStyle.VisualStudio2005Button:
						displayStyle = EmbeddableElementDisplayStyle.VisualStudio2005;
						break;
                    case UIElementButtonStyle.Office2007RibbonButton:
                    case UIElementButtonStyle.Office2007ScrollbarButton:
						displayStyle = EmbeddableElementDisplayStyle.Office2007;
						break;
                    case UIElementButtonStyle.WindowsVistaButton:
                    case UIElementButtonStyle.WindowsVistaToolbarButton:
						displayStyle = EmbeddableElementDisplayStyle.WindowsVista;
						break;
                    case UIElementButtonStyle.ScenicRibbonButton:
                    case UIElementButtonStyle.ScenicRibbonScrollbarButton:
						displayStyle = EmbeddableElementDisplayStyle.ScenicRibbon;
						break;
				}
			}

			return displayStyle;
		}
		#endregion //GetButtonDisplayStyle

		#region CalculateClientRect

		/// <summary>
		/// Returns the area inside the element's border. Office2000 insets two pixels per side, the
		/// flat styles one, and every other style, Standard included, uses the element's
		/// RectInsideBorders. For example, a rect of (0, 0, 100, 20) becomes (2, 2, 96, 16) for
		/// Office2000 and (1, 1, 98, 18) for OfficeXP.
		/// </summary>
		internal static Rectangle CalculateClientRect( EmbeddableElementDisplayStyle displayStyle, UIElement element )
		{
			switch ( displayStyle )
			{
				case EmbeddableElementDisplayStyle.Office2000:
					return Rectangle.Inflate( element.Rect, -2, -2 );
				case EmbeddableElementDisplayStyle.OfficeXP:
				case EmbeddableElementDisplayStyle.Office2003:
				case EmbeddableElementDisplayStyle.VisualStudio2005:
                case EmbeddableElementDisplayStyle.Office2007:
				case EmbeddableElementDisplayStyle.WindowsVista:
				case EmbeddableElementDisplayStyle.ScenicRibbon:
					return Rectangle.Inflate( element.Rect, -1, -1 );
			}

			return element.RectInsideBorders;
		}

		#endregion // CalculateClientRect

		#region DrawAsActive

		/// <summary>
		/// Overload in which the owner's button style is used when resolving the display style.
		/// </summary>
		internal static bool DrawAsActive( EmbeddableUIElementBase highestEditorElement )
		{
			return DrawAsActive( highestEditorElement, UIElementButtonStyle.Default );
		}

		/// <summary>
		/// A null element is never active. Under a non-Standard resolved style, an owner answer of
		/// True or False decides directly. When the owner answers Default, or the style is
		/// Standard, the element is active while in edit mode on a focusable editor, and otherwise
		/// only while hot tracked.
		/// </summary>
		internal static bool DrawAsActive(EmbeddableUIElementBase highestEditorElement, UIElementButtonStyle buttonStyle)
		{
			if ( null == highestEditorElement )
				return false;


			// When a non-standard display style is used, the owner may decide
			// whether the element draws as active.
			//
			EmbeddableElementDisplayStyle displayStyle = Infragistics.Win.UltraWinEditors.Utilities.GetButtonDisplayStyle( highestEditorElement, buttonStyle );

			if ( displayStyle != EmbeddableElementDisplayStyle.Standard )
			{
				DefaultableBoolean drawAsActive = highestEditorElement.Owner.DrawAsActive( highestEditorElement.OwnerContext );

				if ( DefaultableBoolean.True == drawAsActive )
					return true;
				else if ( DefaultableBoolean.False == drawAsActive )
					return false;
			}

			if ( highestEditorElement.Editor.CanFocus && highestEditorElement.IsInEditMode )
				return true;

			return highestEditorElement.IsHotTracking;
		}

		#endregion // DrawAsActive

		#region DrawButtonBorders

		// Draws the borders of a button taking into account the button style
		// and the display style resolved for the editor element.
		//
		internal static void DrawButtonBorders(ref UIElementDrawParams drawParams, EmbeddableUIElementBase editorElement, bool alignLeft)
		{
			// Elements that are not buttons get no border from this method.
			ButtonUIElementBase element = drawParams.Element as ButtonUIElementBase;

			if ( null == element )
				return;

			UIElementButtonStyle buttonStyle = element.ButtonStyle;

			// Without an editor element no display style can be resolved, so the code falls
			// through to the plain button borders at the end.
			if ( null != editorElement )
			{
				EmbeddableElementDisplayStyle displayStyle = Utilities.GetButtonDisplayStyle( editorElement, buttonStyle );
				bool drawAsActive = Utilities.DrawAsActive( editorElement, buttonStyle );

				if ( displayStyle != EmbeddableElementDisplayStyle.Standard )
				{
					Rectangle rect = drawParams.Element.Rect;
					Graphics g = drawParams.Graphics;

					switch ( displayStyle )
					{
						// Office2000 draws a sunken frame while the mouse is down over the button
						// (dark top, light bottom) and a raised frame while active (light top,
						// dark bottom). Otherwise it draws a rectangle in the back color so no
						// border shows. The double inner line goes on the edge facing the text
						// area: the right edge for a left-aligned button and the left edge
						// otherwise.
						case EmbeddableElementDisplayStyle.Office2000:
							Pen pen1 = drawParams.GetPen( DrawCache.PenType.ControlLightLight, SystemColors.ControlLightLight );
                            Pen penControl = drawParams.GetPen( DrawCache.PenType.Control, SystemColors.Control );
							Pen pen2 = drawParams.GetPen( DrawCache.PenType.ControlDark, SystemColors.ControlDark );

							if ((element.ButtonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
							{
								g.DrawLine(pen2, rect.Left, rect.Top, rect.Right - 1, rect.Top );
								g.DrawLine(pen1, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1 );

								if (alignLeft)
								{
									g.DrawLine(penControl, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1 );
									g.DrawLine(pen2, rect.Right - 2, rect.Top, rect.Right - 2, rect.Bottom - 2 );
								}
								else
								{
									g.DrawLine(penControl, rect.Left, rect.Top, rect.Left, rect.Bottom - 1 );
									g.DrawLine(pen2, rect.Left + 1, rect.Top, rect.Left + 1, rect.Bottom - 2 );
								}

								g.DrawLine(pen1, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1 );
							}
							else if (drawAsActive)
							{
								g.DrawLine(pen1, rect.Left, rect.Top, rect.Right - 1, rect.Top );
								g.DrawLine(pen2, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1 );

								if (alignLeft)
								{
									g.DrawLine(penControl, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1 );
									g.DrawLine(pen1, rect.Right - 2, rect.Top, rect.Right - 2, rect.Bottom - 2 );
								}
								else
								{
									g.DrawLine(penControl, rect.Left, rect.Top, rect.Left, rect.Bottom - 1 );
									g.DrawLine(pen1, rect.Left + 1, rect.Top, rect.Left + 1, rect.Bottom - 2 );
								}

								g.DrawLine(pen2, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1 );
							}
							else
							{
								Pen pen = drawParams.GetPen( DrawCache.PenType.Solid, drawParams.AppearanceData.BackColor );
								// DrawRectangle with a one-pixel pen covers width + 1 by height +
								// 1 pixels, so shrinking by one keeps the outline inside the
								// element.
								rect.Width -= 1;
								rect.Height -= 1;

								g.DrawRectangle( pen, rect );
							}

							return;

						case EmbeddableElementDisplayStyle.OfficeXP:
						case EmbeddableElementDisplayStyle.Office2003:
						case EmbeddableElementDisplayStyle.VisualStudio2005:
							// These flat styles show no visible border unless the button is
							// active. When active, only the single edge facing the text area is
							// drawn, in a per-style color; OfficeXP falls to the XPItemColor
							// highlight.
							if (!drawAsActive)
							{
								Pen pen = drawParams.GetPen( DrawCache.PenType.Solid, drawParams.AppearanceData.BackColor );
								rect.Width -= 1;
								rect.Height -= 1;

								g.DrawRectangle( pen, rect );
							}
							else
							{
                                Color borderColor;
                                switch (displayStyle)
                                {
                                    case EmbeddableElementDisplayStyle.Office2003:
                                        borderColor = Office2003Colors.ToolBorder;
                                        break;
                                    case EmbeddableElementDisplayStyle.VisualStudio2005:
                                        borderColor = VisualStudio2005ColorTable.Colors.ToolBorder;
                                        break;
                                    default:
                                        borderColor = XPItemColor.HighlightBorder;
                                        break;
                                }
                                Pen pen = drawParams.GetPen(DrawCache.PenType.Solid, borderColor );

								if (alignLeft)
									g.DrawLine(pen, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
								else
									g.DrawLine(pen, rect.Left, rect.Top, rect.Left, rect.Bottom - 1);
							}

							return;

						case EmbeddableElementDisplayStyle.Office2007:
						case EmbeddableElementDisplayStyle.WindowsVista:
						case EmbeddableElementDisplayStyle.ScenicRibbon:
							// These styles draw only from the appearance's border colors. An empty
							// or transparent BorderColor leaves the button with no border at all,
							// and BorderColor2 adds an inner frame only after BorderColor has been
							// drawn.
							Color borderColor1 = drawParams.AppearanceData.BorderColor;

							if ( borderColor1.IsEmpty || borderColor1 == Color.Transparent )
								return;

							drawParams.DrawBorders( UIElementBorderStyle.Solid, false == alignLeft ? Border3DSide.Left : Border3DSide.Right );
							
							Color borderColor2 = drawParams.AppearanceData.BorderColor2;

							if ( borderColor2.IsEmpty || borderColor2 == Color.Transparent )
								return;

							Rectangle border2Rect = drawParams.Element.Rect;
							// The inner frame starts one pixel down, and one pixel right for a
							// right-aligned button, and is one pixel narrower and shorter. For
							// example, a right-aligned element at (50, 0, 16, 20) gives (51, 1,
							// 15, 19).
							border2Rect = new Rectangle(
								false == alignLeft ? border2Rect.X + 1 : border2Rect.X,
								border2Rect.Y + 1, border2Rect.Width - 1, border2Rect.Height - 1 );
							
							drawParams.DrawBorders( UIElementBorderStyle.Solid, Border3DSide.All, borderColor2, border2Rect, drawParams.Element.ClipRect );
							return;
					}
				}
			}

			// Reached for the Standard style, for a null editor element, or for a display style
			// with no case above; the button's own style and state then choose the border.
			drawParams.DrawButtonBorders( buttonStyle, element.ButtonState );
		}

		#endregion // DrawButtonBorders

		#region GetBorderOffset

		/// <summary>
		/// Returns the border thickness in pixels for a display style: 2 for Office2000, 1 for the
		/// flat styles, and 0 for ScenicRibbon and for any style not listed, Standard included.
		/// </summary>
		internal static int GetBorderOffset( EmbeddableElementDisplayStyle displayStyle )
		{
			int offset = 0;

			switch ( displayStyle )
			{
				case EmbeddableElementDisplayStyle.Office2000:
					offset = 2;
					break;

				case EmbeddableElementDisplayStyle.OfficeXP:
				case EmbeddableElementDisplayStyle.Office2003:
				case EmbeddableElementDisplayStyle.VisualStudio2005:
                case EmbeddableElementDisplayStyle.Office2007:
				case EmbeddableElementDisplayStyle.WindowsVista:
					offset = 1;
					break;

				case EmbeddableElementDisplayStyle.ScenicRibbon:
					offset = 0;
					break;
			}

			return offset;
		}

		#endregion // GetBorderOffset

		#region ResolveShowInkButton
		
		/// <summary>
		/// Returns false when there is no ink provider or the provider is not visible. A Default
		/// setting is resolved first from the owner, then from the provider, and a value still
		/// Default after both counts as Always. WhenInkAvailable shows the button only while the
		/// provider reports that ink recognition is available.
		/// </summary>
		internal static bool ResolveShowInkButton(ShowInkButton showInkButton, IInkProvider inkProvider, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			if (inkProvider == null || !inkProvider.IsVisible)
				return false;

			if (showInkButton == ShowInkButton.Default)
				showInkButton = owner.GetShowInkButton(ownerContext);

			if (showInkButton == ShowInkButton.Default)
				showInkButton = inkProvider.ShowInkButton;

			bool hasInk = false;

			switch (showInkButton)
			{
				case ShowInkButton.Default:
				case ShowInkButton.Always:
					hasInk = true;
					break;
				case ShowInkButton.WhenInkAvailable:
					hasInk = inkProvider.IsInkRecognitionAvailable;
					break;
				case ShowInkButton.Never:
					hasInk = false;
					break;
			}

			return hasInk;
		}
		#endregion ResolveShowInkButton
	}





#pragma warning restore 612, 618

}
