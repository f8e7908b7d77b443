/*
 * Resolves appearance and draws one arrow (up or down) of the spin-button area inside a masked
 * editor, choosing colors, gradients and borders from the display style of the enclosing
 * EditorWithMaskEmbeddableUIElement. InitAppearance layers the appearance in order: role states,
 * then the owner's button-area appearance, then colors for each style, then base resolution. The
 * pushed field is set on mouse down and cleared on mouse up. InitAppearance, DrawBorders and
 * DrawForeground read it to draw the pressed look. OnMouseDown also replays the press on the
 * highest-level embeddable element, and can enter edit mode and focus the host control instead of
 * running base handling. Most members look up the editor ancestor or the parent spin area on each
 * call rather than caching it.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win
{
	/// <summary>
	/// Element representing the spin buttons (up and down) portion of
	/// a masked edit. Necessary because of the different behavior of Office2003
	/// and VS2005 in this area of the masked edit.
	/// </summary>
	internal class EditorWithMaskSpinScrollButtonUIElement : ScrollButtonUIElement
	{
		/// <summary>
		/// The arrow this element shows, fixed at construction. It picks the role name, the Office
		/// 2007 gradient colors and which horizontal edge gets a border.
		/// </summary>
		private ScrollButton direction;
		/// <summary>
		/// True from this element's OnMouseDown until OnMouseUp, or when set through Pushed. It
		/// selects the pressed colors for Office XP, 2003 and VS2005, and the sunken border and
		/// arrow for Office 2000.
		/// </summary>
		private bool pushed = false;
		/// <summary>
		/// Filled lazily by UIRole. While IsEmpty, no role has been created yet.
		/// </summary>
		private UIRoleCache roleCache;

		/// <summary>
		/// The parent is typed as the spin-button area element. ButtonStyle later casts Parent back
		/// to that type.
		/// </summary>
		internal EditorWithMaskSpinScrollButtonUIElement(
			EditorWithMaskSpinButtonUIElement parent,
			ScrollButton direction,
			int autoRepeatDelay,
			int initialDelay)
			: base(parent, direction, autoRepeatDelay, initialDelay)
		{
			this.direction = direction;
		}

		#region InitAppearance
		/// <summary>
		/// Each step that sets a property clears its bit in flags, so the final base call leaves
		/// that property alone. The Office 2007 and ScenicRibbon branches only fill properties
		/// whose bits are still set. The Office XP, 2003 and VS2005 branch writes its colors
		/// whatever bits arrive.
		/// </summary>
		protected override void InitAppearance(
			ref AppearanceData appData, 
			ref AppearancePropFlags flags)
		{
			// DO USER STYLE - BEFORE STATE
			EditorWithMaskEmbeddableUIElement emb = (EditorWithMaskEmbeddableUIElement)this.GetAncestor(typeof(EditorWithMaskEmbeddableUIElement));

			// Role and owner resolution run only inside an EditorWithMaskEmbeddableUIElement.
			// Without one, only base resolution applies.
			if (null != emb)
			{
				UIRole role = this.UIRole;
				// The order info tells whether role styling goes before the control's appearance,
				// after it, or not at all, and whether the control's own appearance is used.
				ResolutionOrderInfo orderInfo = StyleUtilities.GetResolutionOrder(emb.Owner, emb.OwnerContext);

				// STATE OVERRIDES USER ROLE - RESOLVE ONLY IF USER ROLE GOES BEFORE CONTROL
				// SIMULATE PRESSED CONDITION
				bool mouseDownAndOver = this.IsMouseDownAndOver;

				// Pressed and hot-tracked role states are resolved before the Normal role state
				// and the owner appearance, so their values win. They apply whenever role styling
				// is used in either position.
				if (mouseDownAndOver)
				{
					// ONLY USE ROLE IF ITS ORDER OVERRIDES CONTROL
					if (orderInfo.UseStyleBefore || orderInfo.UseStyleAfter)
					{
						if (role != null)
							role.ResolveAppearance(ref appData, ref flags, RoleState.Pressed);
					}
				}

				// SIMULATE HOT TRACKING
				bool hotTracked = emb.IsHotTracking;

				// Hot tracking is read from the whole embeddable element. Hovering anywhere over
				// the editor therefore applies the HotTracked role state to this button.
				if (hotTracked)
				{
					// ONLY USE ROLE IF ITS ORDER OVERRIDES CONTROL
					if (orderInfo.UseStyleBefore || orderInfo.UseStyleAfter)
					{
						if (role != null)
							role.ResolveAppearance(ref appData, ref flags, RoleState.HotTracked);
					}
				}

				// DO USER STYLE - BEFORE NORMAL STATE
				if (orderInfo.UseStyleBefore && null != role)
					 role.ResolveAppearance(ref appData, ref flags, RoleState.Normal);

				// CALL CONTROL'S APPEARANCE RESOLUTION - EDITOR BUTTON AREA
				// NOTE THAT BUTTON STATE IS HANDLED BY OUR RESOLVE ROLE CODE ABOVE
				if (orderInfo.UseControlInfo)
				{
					// EmbeddableEditorArea.Button asks the owner for its button-area appearance.
					// hotTracked lets the owner return hot-tracked values for it.
					emb.Owner.ResolveAppearance(emb.OwnerContext, ref appData, ref flags, EmbeddableEditorArea.Button, hotTracked);
				}

				// DO USER STYLE - AFTER NORMAL STATE
				if (orderInfo.UseStyleAfter && null != role)
					 role.ResolveAppearance(ref appData, ref flags, RoleState.Normal);
			}

			// DO MASKEDEDIT WITH SPIN BUTTONS SPECIFIC COMPONENT APPEARANCE RESOLUTION
			//
			if (null != emb)
			{
				// The style combines the editor's display style with this button's ButtonStyle,
				// which comes from the parent spin area.
				EmbeddableElementDisplayStyle displayStyle = UltraWinEditors.Utilities.GetButtonDisplayStyle(emb, this.ButtonStyle);
				// enabled means the editor is drawn as active by either check. It is not the
				// element's Enabled property, and it chooses highlight colors over resting colors
				// below.
				bool enabled = emb.DrawAsActive	|| UltraWinEditors.Utilities.DrawAsActive(emb);

				if (EmbeddableElementDisplayStyle.Standard != displayStyle)
				{
					// For any non-standard style, a ThemedElementAlpha that is still requested but
					// was never set explicitly becomes Transparent. Its bit is then cleared so
					// later resolution keeps that value.
					if ((flags & AppearancePropFlags.ThemedElementAlpha) != 0 && appData.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) == false)
					{
						appData.ThemedElementAlpha = Alpha.Transparent;
						flags = flags & ~AppearancePropFlags.ThemedElementAlpha;
					}
				}

				if (EmbeddableElementDisplayStyle.OfficeXP == displayStyle ||
					EmbeddableElementDisplayStyle.Office2003 == displayStyle ||
					// Added support for VS2005
					EmbeddableElementDisplayStyle.VisualStudio2005 == displayStyle)
				{
					// Office XP gets a flat fill. Office 2003 and VS2005 get a vertical gradient
					// from BackColor to BackColor2.
					if (EmbeddableElementDisplayStyle.OfficeXP == displayStyle)
					{
						appData.BackGradientStyle = GradientStyle.None;
					}
					else
					{
						appData.BackGradientStyle = GradientStyle.Vertical;
					}

					flags &= ~AppearancePropFlags.BackGradientStyle;

					// With an active editor, highlight colors are used, and pushed chooses between
					// the mouse-down and mouse-over variants.
					if (enabled)
					{
						if (EmbeddableElementDisplayStyle.OfficeXP == displayStyle)
						{
							if (this.pushed)
								appData.BackColor = XPItemColor.HighlightMouseDown;
							else
								appData.BackColor = XPItemColor.HighlightMouseOver;
						}
						else
						{
							// The unpressed fill runs light to dark and the pressed fill runs dark
							// to light. The same vertical gradient therefore appears flipped while
							// the button is held.
							if (!pushed)
							{
								if (EmbeddableElementDisplayStyle.Office2003 == displayStyle)
								{
									// Use Office2003Colors for background color
									appData.BackColor = Office2003Colors.HighlightNotPressedGradientLight;
									appData.BackColor2 = Office2003Colors.HighlightNotPressedGradientDark;
								}
								// Added support for VS2005 color table
								else if (EmbeddableElementDisplayStyle.VisualStudio2005 == displayStyle)
								{
									// Use VisualStudio2005Colors for background color
									appData.BackColor = VisualStudio2005ColorTable.Colors.HighlightNotPressedGradientLight;
									appData.BackColor2 = VisualStudio2005ColorTable.Colors.HighlightNotPressedGradientDark;
								}
							}
							else
							{
								if (EmbeddableElementDisplayStyle.Office2003 == displayStyle)
								{
									// Use Office2003Colors for background color
									appData.BackColor = Office2003Colors.HighlightMouseDownGradientDark;
									appData.BackColor2 = Office2003Colors.HighlightMouseDownGradientLight;
								}
								else if (EmbeddableElementDisplayStyle.VisualStudio2005 == displayStyle)
								{
									appData.BackColor = VisualStudio2005ColorTable.Colors.HighlightMouseDownGradientDark;
									appData.BackColor2 = VisualStudio2005ColorTable.Colors.HighlightMouseDownGradientLight;
								}
							}

							// BackColor2 is claimed only by the gradient styles. Office XP leaves
							// it to later resolution.
							flags &= ~AppearancePropFlags.BackColor2;
						}

						flags &= ~AppearancePropFlags.BackColor;

						if (this.pushed)
						{
							// Use HighlightText from the system only
							UltraControlBase ctrl = this.Control as UltraControlBase;
							bool useHighlightText;
							// Office XP hosted by an UltraControlBase with OS themes resolved off
							// always uses HighlightText. Every other case uses it only when XP
							// themes are unsupported. For example, Office 2003 on a system that
							// supports themes keeps the resolved foreground.
							if (EmbeddableElementDisplayStyle.Office2003 != displayStyle &&
								EmbeddableElementDisplayStyle.VisualStudio2005 != displayStyle &&
								ctrl != null && ctrl.UseOsThemesResolved == false)
								useHighlightText = true;
							else
								useHighlightText = false == XPThemes.ThemesSupported;

							if (useHighlightText)
							{
								appData.ForeColor = SystemColors.HighlightText;
								flags &= ~AppearancePropFlags.ForeColor;
							}
						}
					}
					else
					{
						// With an inactive editor, resting toolbar or drop-down colors fill the
						// button.
						if (EmbeddableElementDisplayStyle.Office2003 == displayStyle)
						{
							// Set the colors used for the border around
							// the not-yet-dropped-down button
							//
							appData.BackColor = Office2003Colors.ToolbarGradientLight;
							appData.BackColor2 = Office2003Colors.ToolbarGradientDark;
							flags &= ~AppearancePropFlags.BackColor;
							flags &= ~AppearancePropFlags.BackColor2;
						}
						else if (EmbeddableElementDisplayStyle.VisualStudio2005 == displayStyle)
						{
							// Set the colors used for the border around
							// the not-yet-dropped-down button
							//
							appData.BackColor = VisualStudio2005ColorTable.Colors.DropDownButtonGradientLight;
							appData.BackColor2 = VisualStudio2005ColorTable.Colors.DropDownButtonGradientDark;
							flags &= ~AppearancePropFlags.BackColor;
							flags &= ~AppearancePropFlags.BackColor2;
						}
						else if (EmbeddableElementDisplayStyle.OfficeXP == displayStyle)
						{
							appData.BackColor = SystemColors.Control;
							flags &= ~AppearancePropFlags.BackColor;
						}
					}

					// When inactive, the border takes the back color so it blends into the fill.
					// When active, Office XP uses its highlight border, while Office 2003 and
					// VS2005 both use the Office 2003 ToolBorder.
					if (EmbeddableElementDisplayStyle.OfficeXP == displayStyle)
					{
						if (enabled == false)
							appData.BorderColor = appData.BackColor;
						else
							appData.BorderColor = XPItemColor.HighlightBorder;
					}
					else
					{
						if (enabled == false)
							appData.BorderColor = appData.BackColor;
						else
							appData.BorderColor = Office2003Colors.ToolBorder;
					}
					flags &= ~AppearancePropFlags.BorderColor;
				}
				else if(EmbeddableElementDisplayStyle.Office2007 == displayStyle)
				{
					// The button counts as pressed when its state is button-down or the mouse is
					// down over it.
					bool isPressed = this.IsStateButtonDown ? true : IsMouseDownAndOver;

					//check for full edit mode
					Control ctrl = emb.Owner.GetControl(emb.OwnerContext);
					// Full edit mode needs the top-level embeddable element to be in edit mode and
					// the host control to contain focus. It gets the same active colors as
					// mouse-over.
					bool isFullEditMode = emb.HighestLevelEmbeddableElement.IsInEditMode && ctrl != null && ctrl.ContainsFocus;

					bool isMouseOver = this.IsMouseOver;

					// Precedence is pressed, then hover or full edit, then active editor by
					// direction, then the disabled editor back color.
					if ((flags & AppearancePropFlags.BackColor) != 0)
					{
						if (isPressed)
							appData.BackColor = Office2007ColorTable.Colors.EditorButtonPressedGradientDark;
						else if (isMouseOver || isFullEditMode)
							appData.BackColor = Office2007ColorTable.Colors.EditorButtonActiveGradientDark;
						else
						{
							// The up arrow takes the light color as BackColor and the down arrow
							// the dark one. Their BackColor2 values are reversed below, so the two
							// halves mirror each other. Any other direction leaves BackColor as it
							// is but still clears the bit.
							if (enabled)
								switch (this.Direction)
								{
									case ScrollButton.Up:
										{
											appData.BackColor = Office2007ColorTable.Colors.EditorSpinUpButtonGradientLight;
											break;
										}
									case ScrollButton.Down:
										{
											appData.BackColor = Office2007ColorTable.Colors.EditorSpinDownButtonGradientDark;
											break;
										}
								}
							else
								appData.BackColor = Office2007ColorTable.Colors.EditorBackColor;

						}

						flags &= ~AppearancePropFlags.BackColor;
					}
					if ((flags & AppearancePropFlags.BackColor2) != 0)
					{
						// Color.Empty means no choice was made, and the bit stays set for later
						// resolution. This is the case for an idle button on an inactive editor.
						Color backColor2 = Color.Empty;
						if (isPressed)
							backColor2 = Office2007ColorTable.Colors.EditorButtonPressedGradientLight;
						else if (isMouseOver || isFullEditMode)
							backColor2 = Office2007ColorTable.Colors.EditorButtonActiveGradientLight;
						else if (enabled)
						{
							switch (this.Direction)
							{
								case ScrollButton.Up:
									{
										backColor2 = Office2007ColorTable.Colors.EditorSpinUpButtonGradientDark;
										break;
									}
								case ScrollButton.Down:
									{
										backColor2 = Office2007ColorTable.Colors.EditorSpinDownButtonGradientLight;
										break;
									}
							}
						}
						if (!backColor2.IsEmpty)
						{
							appData.BackColor2 = backColor2;
							flags &= ~AppearancePropFlags.BackColor2;
						}
					}
					if ((flags & AppearancePropFlags.BackGradientStyle) != 0)
					{
						// Examples: an idle button on an active editor gives Vertical, and a
						// hovered button gives GlassTop50Bright. An idle button on an inactive
						// editor stays Default, so the bit is left for base.
						GradientStyle gsResult = GradientStyle.Default;
						if (isPressed || isMouseOver || isFullEditMode)
							gsResult = GradientStyle.GlassTop50Bright;
						else if (enabled)
						{
							gsResult = GradientStyle.Vertical;
						}
						if (gsResult != GradientStyle.Default)
						{
							appData.BackGradientStyle = gsResult;
							flags &= ~AppearancePropFlags.BackGradientStyle;
						}
					}
					if ((flags & AppearancePropFlags.BackColorDisabled) != 0)
					{
						appData.BackColorDisabled = Office2007ColorTable.Colors.EditorBackColorDisabled;
						flags &= ~AppearancePropFlags.BackColorDisabled;
					}
					if ((flags & AppearancePropFlags.ForeColor) != 0)
					{
						// The active arrow color applies in any interactive state or whenever the
						// editor is active. Only an idle button on an inactive editor gets the
						// plain arrow color.
						if (isPressed || isMouseOver || isFullEditMode || enabled)
							appData.ForeColor = Office2007ColorTable.Colors.EditorSpinButtonActiveArrow;
						else
							appData.ForeColor = Office2007ColorTable.Colors.EditorSpinButtonArrow;
						flags &= ~AppearancePropFlags.ForeColor;
					}
					if ((flags & AppearancePropFlags.ForeColorDisabled) != 0)
					{
						appData.ForeColorDisabled = Office2007ColorTable.Colors.EditorForeColorDisabled;
						flags &= ~AppearancePropFlags.ForeColorDisabled;
					}
					if ((flags & AppearancePropFlags.BorderColor) != 0)
					{
						// An idle button on an inactive editor gets Transparent, which DrawBorders
						// treats as no border at all.
						Color bdResult = Color.Empty;
						if (isPressed)
							bdResult = Office2007ColorTable.Colors.EditorButtonPressedBorder;
						else if (isMouseOver || isFullEditMode)
							bdResult = Office2007ColorTable.Colors.EditorButtonActiveBorder;
						else if (enabled)
							bdResult = Office2007ColorTable.Colors.EditorBorder;
						else
							bdResult = Color.Transparent;

						appData.BorderColor = bdResult;
						flags &= ~AppearancePropFlags.BorderColor;
					}
					if ((flags & AppearancePropFlags.BorderColor2) != 0)
					{
						// The inner border shows only while pressed, hovered or in full edit mode,
						// and is transparent otherwise.
						Color bd2Result = Color.Empty;
						if (isPressed)
							bd2Result = Office2007ColorTable.Colors.EditorButtonPressedBorderInner;
						else if (isMouseOver || isFullEditMode)
							bd2Result = Office2007ColorTable.Colors.EditorButtonActiveBorderInner;
						else
							bd2Result = Color.Transparent;

						appData.BorderColor2 = bd2Result;
						flags &= ~AppearancePropFlags.BorderColor2;
					}
				}
				else if(EmbeddableElementDisplayStyle.ScenicRibbon == displayStyle)
				{
					// Pressed and full-edit state are computed the same way as in the Office 2007
					// branch.
					bool isPressed = this.IsStateButtonDown ? true : IsMouseDownAndOver;

					//check for full edit mode
					Control ctrl = emb.Owner.GetControl(emb.OwnerContext);
					bool isFullEditMode = emb.HighestLevelEmbeddableElement.IsInEditMode && ctrl != null && ctrl.ContainsFocus;

					bool isMouseOver = this.IsMouseOver;

					if ((flags & AppearancePropFlags.BackColor) != 0)
					{
						if (isPressed)
							appData.BackColor = ScenicRibbonColorTable.Colors.EditorButtonPressedGradientDark;
						else if (isMouseOver || isFullEditMode)
							appData.BackColor = ScenicRibbonColorTable.Colors.EditorButtonActiveGradientDark;
						else
						{
							// ScenicRibbon does not vary by direction. Both arrows use the
							// hot-track editor gradient when the editor is active.
							if (enabled)
								appData.BackColor = ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorGradientDark;
							else
								appData.BackColor = ScenicRibbonColorTable.Colors.EditorBackColor;
						}
						flags &= ~AppearancePropFlags.BackColor;
					}
					if ((flags & AppearancePropFlags.BackColor2) != 0)
					{
						Color backColor2 = Color.Empty;
						if (isPressed)
							backColor2 = ScenicRibbonColorTable.Colors.EditorButtonPressedGradientLight;
						else if (isMouseOver || isFullEditMode)
							backColor2 = ScenicRibbonColorTable.Colors.EditorButtonActiveGradientLight;
						else if (enabled)
								backColor2 = ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorGradientLight;

						if (!backColor2.IsEmpty)
						{
							appData.BackColor2 = backColor2;
							flags &= ~AppearancePropFlags.BackColor2;
						}
					}
					if ((flags & AppearancePropFlags.BackGradientStyle) != 0)
					{
						GradientStyle gsResult = GradientStyle.Default;
						// Every state except an idle button on an inactive editor gets
						// GlassBottom50Bright.
						if (isPressed || enabled || isMouseOver || isFullEditMode)
							gsResult = GradientStyle.GlassBottom50Bright;

						if (gsResult != GradientStyle.Default)
						{
							appData.BackGradientStyle = gsResult;
							flags &= ~AppearancePropFlags.BackGradientStyle;
						}
					}
					if ((flags & AppearancePropFlags.BackColorDisabled) != 0)
					{
						appData.BackColorDisabled = ScenicRibbonColorTable.Colors.EditorBackColorDisabled;
						flags &= ~AppearancePropFlags.BackColorDisabled;
					}
					if ((flags & AppearancePropFlags.ForeColor) != 0)
					{
						appData.ForeColor = ScenicRibbonColorTable.Colors.EditorForeColor;
						flags &= ~AppearancePropFlags.ForeColor;
					}
					if ((flags & AppearancePropFlags.ForeColorDisabled) != 0)
					{
						appData.ForeColorDisabled = Office2007ColorTable.Colors.EditorForeColorDisabled;
						flags &= ~AppearancePropFlags.ForeColorDisabled;
					}
					if ((flags & AppearancePropFlags.BorderColor) != 0)
					{
						Color bdResult = Color.Empty;
						// The element's own Enabled is checked first. A disabled element gets a
						// transparent border even while pressed or hovered.
						if (!this.Enabled)
							bdResult = Color.Transparent;
						else if (isPressed)
							bdResult = ScenicRibbonColorTable.Colors.EditorButtonPressedBorder;
						else if (isMouseOver || isFullEditMode)
							bdResult = ScenicRibbonColorTable.Colors.EditorButtonActiveBorder;
						else if (enabled)
							bdResult = ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorBorder;
						else
							bdResult = Color.Transparent;

						appData.BorderColor = bdResult;
						flags &= ~AppearancePropFlags.BorderColor;
					}
				}
			}

			// call default resolution app data
			base.InitAppearance( ref appData, ref flags );
		}
		#endregion InitAppearance
		
		#region OnMouseDown event (protected)

		/// <summary>
		/// Marks the button pushed, replays the mouse down on the highest-level embeddable element,
		/// and handles a left click on an editor not yet editing this element. It returns true when
		/// edit mode was entered and focus set, and false when entering failed; both skip base
		/// handling. All other paths go to base.
		/// </summary>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// pushed is set before any early return, so every path shows the pressed look until
			// OnMouseUp.
			this.pushed = true;

			EditorWithMaskSpinButtonUIElement parent = this.Parent as EditorWithMaskSpinButtonUIElement;
			if (null == parent)
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			// The highest-level embeddable element is used so the mouse event and edit mode apply
			// to the element the owner tracks.
			EmbeddableUIElementBase emb = parent.MaskedEditEmbeddableElement.HighestLevelEmbeddableElement;
			if (null == emb)
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			// The mouse down event may not have been raised on the embeddable element
			// callback, so raise it now adjusting the parameters as necessary so the
			// event looks like the one for the MaskedEdit element itself.
			//
			if (emb != null)
				emb.RaiseMouseDownEvent(emb, e, e.Button == MouseButtons.Left);

            // If the owner is disabled for this context, base handles the press and no edit mode
            // is attempted.
            if ( !emb.Owner.IsEnabled( emb.OwnerContext ) )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
				
			// Click to select support
			if ( e.Button == MouseButtons.Left )
			{
				// Handles clicking on the spin buttons while the masked edit is not yet in
				// edit mode.
				//
				EditorWithMask me = emb.Editor as EditorWithMask;
				if ( null == me )
					return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

				// The IsInEditMode could already be true if the value was invalid. So don't enter the
				// edit mode again in that case.
				// 
				bool isInEditMode = me.IsInEditMode && me.ElementBeingEdited == emb;
				// Edit mode is entered only when this element is not already being edited and the
				// owner allows entering on click.
				if ( !isInEditMode && emb.Owner.EnterEditModeOnClick( emb.OwnerContext ) )				
				{
					emb.Editor.EnterEditMode( emb );				

					// Edit mode is read again after the attempt rather than assumed from the call.
					isInEditMode = me.IsInEditMode && me.ElementBeingEdited == emb;
					if ( isInEditMode )
					{
						Control ctl = emb.Owner.GetControl( emb.OwnerContext );
						if ( null != ctl )
							ctl.Focus( );

						// Returning true here skips base mouse-down handling for the click that
						// entered edit mode.
						return true;
					}

					// A failed attempt also skips base handling for this click.
					return false;
				}
			}

			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}

		#endregion //OnMouseDown event (protected)

		#region OnMouseUp event (protected)

		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			// Clearing pushed returns every visual that depends on it to the resting look.
			this.pushed = false;
			return base.OnMouseUp(e);
		}

		#endregion //OnMouseUp event (protected)


		#region OnControlFocus (protected)

		// Overrode OnControlFocus to take out the button focus cue.
		// 
		protected override void OnControlFocus( ref ControlUIElementBase controlElement )
		{
		}

		#endregion // OnControlFocus (protected)

		#region Pushed
		/// <summary>
		/// Shares the field with the mouse handlers, so the pressed look can also be set from
		/// outside the element.
		/// </summary>
		internal bool Pushed
		{
			get
			{
				return this.pushed;
			}
			set
			{
				if (this.pushed != value)
					this.pushed = value;
			}
		} 
		#endregion
		#region ButtonStyle
		// Returns the ButtonStyle of the SpinButton itself.
		//
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				// This direct cast requires the parent to be an EditorWithMaskSpinButtonUIElement.
				// Any other parent throws InvalidCastException.
				return ((EditorWithMaskSpinButtonUIElement) this.Parent).ButtonStyle;
			}
		}
		#endregion
		#region DrawBorders
		/// <summary>
		/// Draws borders only on the button's inner edges for flat styles, draws a beveled edge for
		/// Office 2000, and uses base drawing for other styles or when no editor ancestor exists.
		/// </summary>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			EditorWithMaskEmbeddableUIElement emb = (EditorWithMaskEmbeddableUIElement)this.GetAncestor(typeof(EditorWithMaskEmbeddableUIElement));
			
			if (null != emb)
			{
				EmbeddableElementDisplayStyle displayStyle = UltraWinEditors.Utilities.GetButtonDisplayStyle(emb, this.ButtonStyle);
				bool enabled = emb.DrawAsActive || UltraWinEditors.Utilities.DrawAsActive(emb); 

				if (EmbeddableElementDisplayStyle.OfficeXP == displayStyle ||
					EmbeddableElementDisplayStyle.Office2003 == displayStyle ||
					// Added support for VS 2005
					EmbeddableElementDisplayStyle.VisualStudio2005 == displayStyle)
				{
					// In these styles, an inactive editor falls back to base borders.
					if (!enabled)
					{
						base.DrawBorders(ref drawParams);
						return;
					}

					// The vertical edge facing the text and the edge between the two buttons are
					// drawn. Example: spin buttons not on the left and the up arrow give Left |
					// Bottom; on the left, the down arrow gives Right | Top.
					Border3DSide borderEdges = emb.MaskedEdit.SpinButtonDisplayStyle != SpinButtonDisplayStyle.OnLeft ?
						Border3DSide.Left :	Border3DSide.Right;
					borderEdges |= this.Direction == ScrollButton.Up ? 
						Border3DSide.Bottom : Border3DSide.Top;
					drawParams.DrawBorders(UIElementBorderStyle.Solid, borderEdges);
				}
				else if (EmbeddableElementDisplayStyle.Office2000 == displayStyle)
				{
					// In Office 2000 an inactive editor draws no border at all.
					if (!enabled)
						return;

					System.Drawing.Pen controlLightLight = drawParams.GetPen(DrawCache.PenType.ControlLightLight,
						SystemColors.ControlLightLight);
					System.Drawing.Pen control = drawParams.GetPen(DrawCache.PenType.Control, SystemColors.Control);
					System.Drawing.Pen controlDark = drawParams.GetPen(DrawCache.PenType.ControlDark, SystemColors.ControlDark);

					Graphics g = drawParams.Graphics;

					Rectangle rect = this.Rect;

					// Pushed draws a dark top and a light bottom and right for a sunken edge.
					// Otherwise the colors are swapped for a raised edge. The left side uses two
					// lines, the second inset by one pixel.
					if (pushed)
					{
						g.DrawLine(controlDark, rect.Left, rect.Top, rect.Right - 1, rect.Top);
						g.DrawLine(controlLightLight, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
                        
						g.DrawLine(control, rect.Left, rect.Top, rect.Left, rect.Bottom - 1);
						g.DrawLine(controlDark, rect.Left + 1, rect.Top, rect.Left + 1, rect.Bottom - 2);

						g.DrawLine(controlLightLight, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
					}
					else
					{
						g.DrawLine(controlLightLight, rect.Left, rect.Top, rect.Right - 1, rect.Top);
						g.DrawLine(controlDark, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
                        
						g.DrawLine(control, rect.Left, rect.Top, rect.Left, rect.Bottom - 1);
						g.DrawLine(controlLightLight, rect.Left + 1, rect.Top, rect.Left + 1, rect.Bottom - 2);

						g.DrawLine(controlDark, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
					}
				}
                else if (EmbeddableElementDisplayStyle.Office2007 == displayStyle ||
                        EmbeddableElementDisplayStyle.WindowsVista == displayStyle ||
                        EmbeddableElementDisplayStyle.ScenicRibbon == displayStyle)
                {
                    Color bdColor = drawParams.AppearanceData.BorderColor;

                    // An empty or transparent border color means nothing is drawn. InitAppearance
                    // assigns Transparent to idle buttons on inactive editors.
                    if (bdColor.IsEmpty || bdColor == Color.Transparent)
                        return;

                    Border3DSide borderEdges = emb.MaskedEdit.SpinButtonDisplayStyle != SpinButtonDisplayStyle.OnLeft ?
						Border3DSide.Left :	Border3DSide.Right;
                    borderEdges |= this.Direction == ScrollButton.Up ?
                        Border3DSide.Bottom : Border3DSide.Top;

                    drawParams.DrawBorders(UIElementBorderStyle.Solid, borderEdges);
                }
				else
					base.DrawBorders(ref drawParams);
			}
			else
				base.DrawBorders(ref drawParams);
		}
		#endregion
		#region DrawForeground
		// Supported Office 2000 style.
		//
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			// The display style here comes straight from the owner rather than from
			// GetButtonDisplayStyle, so ButtonStyle does not affect it.
			EditorWithMaskEmbeddableUIElement emb = (EditorWithMaskEmbeddableUIElement)this.GetAncestor(typeof(EditorWithMaskEmbeddableUIElement));
			EmbeddableElementDisplayStyle displayStyle = emb.Owner.GetDisplayStyle(emb.OwnerContext);

			// Office 2000 draws the arrow with the mouse-down state while pushed and the
			// mouse-over state otherwise.
			if (displayStyle == EmbeddableElementDisplayStyle.Office2000)
			{
				Rectangle r = this.Rect;
				if (pushed)
					drawParams.DrawArrowIndicator(Direction, r, r.Size,
						UIElementButtonState.MouseDownAndOver, UIElementButtonStyle.Button,
						this.ButtonType, true, false);
				else
					drawParams.DrawArrowIndicator(Direction, r, r.Size,
						UIElementButtonState.MouseOver, UIElementButtonStyle.Button,
						this.ButtonType, true, false);
			} 
			else
				base.DrawForeground (ref drawParams);
			
		}
		#endregion	


		public ScrollButton Direction
		{
			get
			{
				return this.direction;
			}
		}

		protected override bool BaseArrowSizeOnSystemSize
		{
			get
			{
				// false keeps the arrow size from being based on system metrics.
				return false;
			}

		}

		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			// Themed drawing is handed to the XP themes spin-button part for this direction and
			// ButtonState. Its result is returned unchanged.
			return Infragistics.Win.XPThemes.SpinButton.DrawSpinButton(this.direction, ref drawParams,
				this.Rect, drawParams.InvalidRect, this.ButtonState);
		}

		public override UIRole UIRole
		{
			get
			{
				// The role name depends on Direction. Since direction never changes after
				// construction, the cache is built only once.
				if (this.roleCache.IsEmpty)
					this.roleCache = new UIRoleCache(this, this.Direction == ScrollButton.Up ? "SpinButtonUp" : "SpinButtonDown");

				return roleCache.Role;
			}
		}

		#region IsButtonStyleMouseActive

		// If we don't override this, then using the ControlHiliteUIRole in a Control UI Role doesn't
		// work because the ButtonStyle isn't Over when mouse is over the button
		/// <summary>
		/// Gets a value indicating whether the mouse is over an active button
		/// element based on the ButtonStyle.
		/// <seealso cref="UIElement.IsStateMouseOver"/>
		/// <seealso cref="IsMouseDownAndOver"/>
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			get
			{
				EditorWithMaskEmbeddableUIElement emb = (EditorWithMaskEmbeddableUIElement)this.GetAncestor(typeof(EditorWithMaskEmbeddableUIElement));
				if (emb != null)
				{
					EmbeddableElementDisplayStyle displayStyle = UltraWinEditors.Utilities.GetButtonDisplayStyle(emb, this.ButtonStyle);

					// These three styles report the button as mouse-active unconditionally. Other
					// styles, or a missing editor ancestor, defer to base.
					switch (displayStyle)
					{
						case EmbeddableElementDisplayStyle.WindowsVista:
						case EmbeddableElementDisplayStyle.Office2007:
						case EmbeddableElementDisplayStyle.ScenicRibbon:
							return true;
						default:
							break;
					}
				}

				return base.IsButtonStyleMouseActive;
			}
		}

		#endregion //IsButtonStyleMouseActive
	}
}
