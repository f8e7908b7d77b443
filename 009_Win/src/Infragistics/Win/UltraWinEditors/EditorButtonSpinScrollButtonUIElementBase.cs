/*
 * Spin-button arrow element for editor buttons: it routes mouse input through the highest-level
 * embeddable element that contains it and picks its colors and borders from that element's display
 * style. A mouse down first raises the embeddable element's own event, may put the editor into
 * edit mode on a left click, and lets the base scroll-button handling (spinning and capture) run
 * only while this element is being edited or when the owner asks for button events anyway. Every
 * override starts from HighestEditorElement and, when that is null, falls back to plain base
 * behaviour. InitAppearance and DrawBorders branch on the resolved display style, with subclasses
 * supplying the button style through GetButtonStyle.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using Infragistics.Shared;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary> 
	/// A UIElementBase-derived class used to draw spin buttons.
	/// </summary>
	public abstract class EditorButtonSpinScrollButtonUIElementBase
        : SpinScrollButtonUIElement
	{
        /// <summary>
        /// Gets the resolved button style of the element.
        /// </summary>
        protected abstract UIElementButtonStyle GetButtonStyle();

        /// <summary>
        /// Initializes a new instance of the EditorButtonSpinScrollButtonUIElementBase class.
        /// </summary>
        /// <param name="parent">The parent</param>
        /// <param name="direction">The ScrollButton Direction</param>
        /// <param name="autoRepeatDelay">Auto-repeat delay.</param>
        /// <param name="initialDelay">Initial delay.</param>
        /// <param name="buttonType">The button type</param>
		protected EditorButtonSpinScrollButtonUIElementBase( SpinButtonUIElement parent, System.Windows.Forms.ScrollButton direction, int autoRepeatDelay, int initialDelay, SpinButtonTypes buttonType )
            : base( parent, direction, autoRepeatDelay, initialDelay, buttonType )
		{
		}
        
        /// <summary>
        /// Initializes a new instance of the EditorButtonSpinScrollButtonUIElementBase class.
        /// </summary>
        /// <param name="parent">The parent</param>
        /// <param name="direction">The ScrollButton Direction</param>
        /// <param name="autoRepeatDelay">Auto-repeat delay.</param>
        /// <param name="initialDelay">Initial delay.</param>
        protected EditorButtonSpinScrollButtonUIElementBase( SpinButtonUIElement parent, System.Windows.Forms.ScrollButton direction, int autoRepeatDelay, int initialDelay )
            : base( parent, direction, autoRepeatDelay, initialDelay )
        {
        }

        /// <summary>
        /// Called when a mouse down occurs on the element
        /// </summary>
        /// <param name="e">Event arguments which includes the mouse location, button(s), and number of clicks.</param>
        /// <param name="adjustableArea">Boolean value indicating whether the adjustable area of the attached split border was clicked.</param>
        /// <param name="captureMouseForElement">A ref parameter to assign to the element for which to capture further mouse messages, or null to not capture any messages.</param>
        /// <returns>
        /// True to stop default processing which will occur after the method returns.
        /// False to perform default processing after returning from this method.
        /// </returns>
        protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // Holds the result of the raised MouseDown event; this is what gets returned whenever
            // the base handling is skipped.
            bool handled = false;
            // Looked up once per call; null when the element sits in no embeddable element, and
            // then only the base handling at the end runs.
            EmbeddableUIElementBase embeddableElement = this.HighestEditorElement;
            if (embeddableElement != null)
            {
                // The event is raised before the Enabled check, so it fires even for a disabled
                // button.
                handled = embeddableElement.RaiseMouseDownEvent(this, e, true);
                // A disabled button never enters edit mode; its result comes from the base
                // handling instead of the raised event.
                if (!this.Enabled)
                    return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

                // Only the left button can enter edit mode or start spinning; any other button
                // just returns the raised event's result.
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    EmbeddableEditorBase editor = embeddableElement.Editor;
                    // Both parts are needed: the editor can be in edit mode for a different
                    // element that shares it, and that counts as not editing here.
                    bool isInEdit = editor.IsInEditMode &&
                        (embeddableElement == editor.ElementBeingEdited);

                    // Edit mode is entered on click only when the owner allows it for this
                    // element's context.
                    if (!isInEdit && embeddableElement.Owner.EnterEditModeOnClick(embeddableElement.OwnerContext))
                    {
                        editor.EnterEditMode(embeddableElement);
                        // If the editor is still not in edit mode after the attempt, the spin does
                        // not start and the event's result is returned.
                        if (!editor.IsInEditMode)
                            return handled;
                    }

                    // The edit state is tested again because EnterEditMode above may have changed
                    // it; the base mouse down, which drives the spin, runs only while this element
                    // is the one being edited or when the owner always wants editor button events
                    // for this context.
                    if ((editor.IsInEditMode && embeddableElement == editor.ElementBeingEdited) ||
                        embeddableElement.Owner.AlwaysRaiseEditorButtonEvents(embeddableElement.OwnerContext))
                    {
                        return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
                    }
                }

                // Left click outside edit mode where the owner does not ask for button events: the
                // spin is suppressed.
                return handled;
            }
            // No embeddable ancestor, so this behaves as a plain scroll button.
            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        /// <summary>
        /// Called when the mouse is moved up in the element
        /// </summary>
        /// <param name="e"><see cref="MouseEventArgs"/></param>
        /// <returns>True if the event was handled.</returns>
        protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            // A bitwise test, so a release that reports the left button together with others still
            // raises the MouseUp event.
            if ((e.Button & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left)
            {
                EmbeddableUIElementBase embeddableElement = this.HighestEditorElement;
                if (embeddableElement != null)
                {
                    // The event is raised before the base handling; both branches return the base
                    // result, so the raised event never changes the return value.
                    embeddableElement.RaiseMouseUpEvent(this, e, true);
                    return base.OnMouseUp(e);
                }
            }
            return base.OnMouseUp(e);
        }

        #region Added
        /// <summary>
        /// Called when the mouse is double-clicked.
        /// </summary>
        /// <param name="adjustableArea">Specifies whether the element is adjustable.</param>
        protected internal override void OnDoubleClick(bool adjustableArea)
        {
            // The double-click event goes to the highest embeddable element first, and the base
            // handling always runs after it.
            EmbeddableUIElementBase embeddableElement = this.HighestEditorElement;
            if (embeddableElement != null)
                embeddableElement.RaiseDoubleClickEvent(this, true);

            base.OnDoubleClick(adjustableArea);
        }
        #endregion Added

        /// <summary>
        /// Called when focus occurs on the ultra control.
        /// </summary>
        /// <param name="controlElement">The ControlUIElementBase supervising this element.</param>
        protected override void OnControlFocus( ref ControlUIElementBase controlElement )
        {
        }

        /// <summary>
        /// Gets the element that is the highest level embeddable element.
        /// </summary>
        private EmbeddableUIElementBase HighestEditorElement
        {
            // Shared by every override here; callers treat null as "not hosted in an editor
            // element".
            get
            {
                // GetAncestor finds the nearest embeddable element above this one, which may
                // itself be nested inside another, so it is then replaced by the top of that
                // chain.
                EmbeddableUIElementBase embeddableElement = (EmbeddableUIElementBase)this.GetAncestor( typeof( EmbeddableUIElementBase ) );
                if ( embeddableElement != null )
                    embeddableElement = embeddableElement.HighestLevelEmbeddableElement;

                return embeddableElement;
            }
        }

        /// <summary>
        /// Standard when there is no embeddable ancestor; otherwise the owner's display style for
        /// that element's context. DrawTheme uses it to decide whether OS theming may draw.
        /// </summary>
        internal EmbeddableElementDisplayStyle DisplayStyle
        {
            get
            {
                EmbeddableUIElementBase embeddableElement = this.HighestEditorElement;
                return embeddableElement == null ? EmbeddableElementDisplayStyle.Standard : embeddableElement.Owner.GetDisplayStyle(embeddableElement.OwnerContext);
            }
        }

        /// <summary>
        /// Whether the active look applies is decided by Utilities.DrawAsActive for the highest
        /// editor element.
        /// </summary>
        internal bool ShouldDrawActiveBorders
        {
            get
            {
                return Utilities.DrawAsActive(this.HighestEditorElement);
            }
        }

        /// <summary>
        /// Prepares values for drawing background.
        /// </summary>
        /// <param name="drawParams">Params to use for drawing.</param>
        /// <returns>
        /// True to stop default processing.
        /// False to perform default processing.
        /// </returns>
        protected override bool DrawTheme( ref UIElementDrawParams drawParams )
        {
            // If we are using a non-standard style, don't allow the base class
            // to use a VisualStyle since that would conflict with the resolved style.
            //
            if (this.DisplayStyle != EmbeddableElementDisplayStyle.Standard)
                return false;

            // Only the Standard style reaches the base theme drawing.
            return base.DrawTheme( ref drawParams );
        }

		/// <summary>
		/// Specifies the AppearanceData which is to be used for drawing.
		/// </summary>
		/// <param name="appearance">Appearance to use for drawing. To customize the appearance of this UIElement, the incoming data argument should be modified.</param>
		/// <param name="requestedPropFlags">Flags for properties on the AppearanceData which are required. To request the contribution of a property's current value, set the corresponding flag when modifying the AppearanceData argument.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
		{
            // The appearance is resolved against the top embeddable element so that a nested
            // element gets the same look as its outer editor.
            EmbeddableUIElementBase embeddableElement = this.HighestEditorElement;

            // Outside an editor there is no display style to apply, so the base appearance is used
            // as is.
            if (embeddableElement == null)
            {
                base.InitAppearance( ref appearance, ref requestedPropFlags );
                return;
            }

            // Get the button style to use because the embeddable element may or may not use the theme, but
            // the ToolbarButtonTool could do this through custom themes.
            UIElementButtonStyle buttonStyle = this.GetButtonStyle();

            // The display style depends on both the element and the button style, so a button
            // style can override the element's style.
            EmbeddableElementDisplayStyle displayStyle = Utilities.GetButtonDisplayStyle(embeddableElement, buttonStyle);

            // For a non-standard style the themed element is made transparent, so an OS theme
            // image does not cover the colors set below; this happens only if alpha was requested
            // and not already set. Clearing a flag in requestedPropFlags marks that property as
            // supplied.
            if (displayStyle != EmbeddableElementDisplayStyle.Standard &&
                (requestedPropFlags & AppearancePropFlags.ThemedElementAlpha) != 0 &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha))
            {
                appearance.ThemedElementAlpha = Alpha.Transparent;
                requestedPropFlags &= ~AppearancePropFlags.ThemedElementAlpha;
            }
            
            // Every listed case returns, so the owner resolution and base InitAppearance at the
            // end run only for Standard and any style not listed, such as Office2000.
            switch (displayStyle)
            {
                // OfficeXP turns the gradient off without checking whether it was requested.
                case EmbeddableElementDisplayStyle.OfficeXP:
                    {
                        // turn off the gradient
                        appearance.BackGradientStyle = GradientStyle.None;
                        requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;

                        // "Down" means the state button is pressed or the mouse is held down over
                        // this arrow.
                        bool down = this.IsStateButtonDown || this.IsMouseDownAndOver;

                        // This case tests DrawAsActive without the button style. When not active,
                        // BackColor is left as it came in, because the case returns before the
                        // owner resolution below.
                        if (Utilities.DrawAsActive(embeddableElement))
                        {
                            if (down == false)
                                appearance.BackColor = XPItemColor.HighlightMouseOver;
                            else
                                appearance.BackColor = XPItemColor.HighlightMouseDown;

                            requestedPropFlags &= ~AppearancePropFlags.BackColor;

                            // When pressed, with no OS theme active and the control not using OS
                            // themes, the arrow is drawn in the system highlight text color on the
                            // mouse-down highlight.
                            if (down && !XPThemes.IsThemeActive)
                            {
                                if (this.Control is UltraControlBase &&
                                     !((UltraControlBase)this.Control).UseOsThemesResolved)
                                {
                                    appearance.ForeColor = SystemColors.HighlightText;
                                    requestedPropFlags &= ~AppearancePropFlags.ForeColor;
                                }
                            }
                        }
                    }
                    return;

                // Office2003 and VisualStudio2005 share one path; only the color table differs.
                case EmbeddableElementDisplayStyle.Office2003:
                case EmbeddableElementDisplayStyle.VisualStudio2005:
                {
                    MicrosoftColorTable colorTable;
                    if (displayStyle == EmbeddableElementDisplayStyle.Office2003)
                        colorTable = Office2003ColorTable.Colors;
                    else
                        colorTable = VisualStudio2005ColorTable.Colors;

                    // A vertical gradient runs from BackColor to BackColor2, so the order of the
                    // two colors sets which end is light.
                    appearance.BackGradientStyle = GradientStyle.Vertical;
                    requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;

                    bool down = this.IsStateButtonDown || this.IsMouseDownAndOver;

                    if (Utilities.DrawAsActive(embeddableElement, buttonStyle))
                    {
                        // Not pressed: light on top and dark below; pressed swaps them to dark on
                        // top and light below.
                        if (down == false)
                        {
                            appearance.BackColor = colorTable.HighlightNotPressedGradientLight;
                            appearance.BackColor2 = colorTable.HighlightNotPressedGradientDark;
                        }
                        else
                        {
                            appearance.BackColor = colorTable.HighlightMouseDownGradientDark;
                            appearance.BackColor2 = colorTable.HighlightMouseDownGradientLight;
                        }
                    }
                    else
                    {
                        // Inactive buttons blend in with the toolbar gradient.
                        appearance.BackColor = colorTable.ToolbarGradientLight;
                        appearance.BackColor2 = colorTable.ToolbarGradientDark;
                    }

                    // Every path in this case sets both back colors, so both flags are cleared
                    // here.
                    requestedPropFlags &= ~AppearancePropFlags.BackColor2;
                    requestedPropFlags &= ~AppearancePropFlags.BackColor;
                    return;
                }

                // Vista delegates to the shared button helper; the fourth argument is true for
                // every button type other than PushButton.
                case EmbeddableElementDisplayStyle.WindowsVista:
                {
                    // We don't need to check for custom themes here since they should already be accounted for when we have 
                    // resolved the button style.
                    bool isStateButtonDown = this.IsStateButtonDown;

                    ButtonUIElementBase.ResolveWindowsVistaButtonAppearance( ref appearance, ref requestedPropFlags,
                        this.Enabled, this.IsMouseDown, this.ButtonType != UIElementButtonType.PushButton, 
                        isStateButtonDown, this.IsMouseOver );
                    return;
                }

                // From here on each property is written only if it is still requested, so values
                // supplied earlier in the chain are kept.
                case EmbeddableElementDisplayStyle.Office2007:
                {
                    // We don't need to check for custom themes here since they should already be accounted for when we have 
                    // resolved the button style.
                    bool active = Utilities.DrawAsActive(embeddableElement, buttonStyle);
                    
                    bool down = this.IsStateButtonDown || this.IsMouseDownAndOver;
                    bool checkState;
                    bool mouseOver = this.IsMouseOver;
                    // && binds tighter than ||, so checkState is (in edit mode and the owner
                    // control exists and contains focus) OR mouse over. For example, the mouse
                    // over an element that is not being edited makes checkState true.
                    checkState = embeddableElement.IsInEditMode && embeddableElement.Owner.GetControl(embeddableElement.OwnerContext) != null &&
                                    embeddableElement.Owner.GetControl(embeddableElement.OwnerContext).ContainsFocus || mouseOver;
                    ScrollButton direction = this.Direction;

                    // Priority is pressed, then checkState, then active, then the plain editor
                    // back color.
                    if (0 != (requestedPropFlags & AppearancePropFlags.BackColor))
                    {
                        if (down)
                            appearance.BackColor = Office2007ColorTable.Colors.EditorButtonPressedGradientDark; // Press Color of Fixed Toolbar
                        else if (checkState)
                            appearance.BackColor = Office2007ColorTable.Colors.EditorButtonActiveGradientDark; // Hover Color of Fixed Toolbar (paired)
                        else if (active)
                        {
                            // An active arrow gets a direction-specific color; any direction other
                            // than Up or Down leaves BackColor unchanged, although the flag is
                            // still cleared below.
                            switch (direction)
                            {
                                case ScrollButton.Up:
                                    appearance.BackColor = Office2007ColorTable.Colors.EditorSpinUpButtonGradientLight;
                                    break;
                                case ScrollButton.Down:
                                    appearance.BackColor = Office2007ColorTable.Colors.EditorSpinDownButtonGradientDark;
                                    break;
                                default:
                                    break;
                            }

                        }
                        else
                            // Disabled
                            appearance.BackColor = Office2007ColorTable.Colors.EditorBackColor; // Back color of popup window
                        requestedPropFlags &= ~(AppearancePropFlags.BackColor);
                    }

                    // Example for an active, idle arrow: Up gets BackColor = SpinUpLight and
                    // BackColor2 = SpinUpDark, while Down gets SpinDownDark and SpinDownLight.
                    if (0 != (requestedPropFlags & AppearancePropFlags.BackColor2))
                    {
                        Color colorResult = Color.Empty;
                        if (down)
                            colorResult = Office2007ColorTable.Colors.EditorButtonPressedGradientLight;
                        else if (checkState)
                            colorResult = Office2007ColorTable.Colors.EditorButtonActiveGradientLight;
                        else if (active)
                        {
                            switch (direction)
                            {
                                case ScrollButton.Up:
                                    colorResult = Office2007ColorTable.Colors.EditorSpinUpButtonGradientDark;
                                    break;
                                case ScrollButton.Down:
                                    colorResult = Office2007ColorTable.Colors.EditorSpinDownButtonGradientLight;
                                    break;
                                default:
                                    break;
                            }
                        }
                        // In the inactive case colorResult stays empty, so BackColor2 is not
                        // written and its flag stays requested.
                        if (!colorResult.IsEmpty)
                        {
                            appearance.BackColor2 = colorResult;
                            requestedPropFlags &= ~AppearancePropFlags.BackColor2;
                        }
                    }

                    // GlassTop50Bright applies for pressed, checkState or hover, Vertical for
                    // merely active; otherwise Default leaves the flag requested.
                    if (0 != (requestedPropFlags & AppearancePropFlags.BackGradientStyle))
                    {
                        GradientStyle gradientResult = GradientStyle.Default;
                        if (down || checkState || mouseOver)
                            gradientResult = GradientStyle.GlassTop50Bright; // For top half of switch
                        else if (active)
                            gradientResult = GradientStyle.Vertical;
                        if (gradientResult != GradientStyle.Default)
                        {
                            appearance.BackGradientStyle = gradientResult;
                            requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;
                        }
                    }

                    if (0 != (requestedPropFlags & AppearancePropFlags.BackColorDisabled))
                    {
                        appearance.BackColorDisabled = Office2007ColorTable.Colors.EditorBackColorDisabled;
                        requestedPropFlags &= ~AppearancePropFlags.BackColorDisabled;
                    }

                    // The arrow glyph takes the active color in any pressed, active or checked
                    // state, and the inactive color otherwise.
                    if (0 != (requestedPropFlags & AppearancePropFlags.ForeColor))
                    {
                        if (down || active || checkState)
                            appearance.ForeColor = Office2007ColorTable.Colors.EditorSpinButtonActiveArrow; // Active Arrow
                        else
                            appearance.ForeColor = Office2007ColorTable.Colors.EditorSpinButtonArrow; // Inactive Arrow
                        requestedPropFlags &= ~AppearancePropFlags.ForeColor;
                    }

                    if (0 != (requestedPropFlags & AppearancePropFlags.ForeColorDisabled))
                    {
                        appearance.ForeColorDisabled = Office2007ColorTable.Colors.EditorForeColorDisabled;
                        requestedPropFlags &= ~AppearancePropFlags.ForeColorDisabled;
                    }

                    // Outer border: pressed, checked and active each have their own color; an idle
                    // button gets a transparent border.
                    if (0 != (requestedPropFlags & AppearancePropFlags.BorderColor))
                    {

                        Color colorResult = Color.Empty;
                        if (down)
                            colorResult = Office2007ColorTable.Colors.EditorButtonPressedBorder;
                        else if (checkState)
                            colorResult = Office2007ColorTable.Colors.EditorButtonActiveBorder;
                        else if (active)
                            colorResult = Office2007ColorTable.Colors.EditorBorder; // Outside border
                        else
                            colorResult = Color.Transparent;
                        appearance.BorderColor = colorResult;
                        requestedPropFlags &= ~AppearancePropFlags.BorderColor;
                    }

                    // The inner border is visible only when pressed or checked; every other state
                    // is transparent.
                    if (0 != (requestedPropFlags & AppearancePropFlags.BorderColor2))
                    {
                        Color colorResult = Color.Empty;
                        if (down)
                            colorResult = Office2007ColorTable.Colors.EditorButtonPressedBorderInner; // Directly inside the outside border on a pressed switch
                        else if (checkState)
                            colorResult = Office2007ColorTable.Colors.EditorButtonActiveBorderInner;
                        else
                            colorResult = Color.Transparent;
                        appearance.BorderColor2 = colorResult;
                        requestedPropFlags &= ~AppearancePropFlags.BorderColor2;
                    }
                    return;
                }

                // Same state logic as Office2007, but the color checks also test mouseOver
                // directly, even though checkState already includes it.
                case EmbeddableElementDisplayStyle.ScenicRibbon:
                    {
                    // We don't need to check for custom themes here since they should already be accounted for when we have 
                    // resolved the button style.
                    bool active = Utilities.DrawAsActive(embeddableElement, buttonStyle);
                    
                    bool down = this.IsStateButtonDown || this.IsMouseDownAndOver;
                    bool checkState;
                    bool mouseOver = this.IsMouseOver;
                    checkState = embeddableElement.IsInEditMode && embeddableElement.Owner.GetControl(embeddableElement.OwnerContext) != null &&
                                    embeddableElement.Owner.GetControl(embeddableElement.OwnerContext).ContainsFocus || mouseOver;
                    ScrollButton direction = this.Direction;

                    if (0 != (requestedPropFlags & AppearancePropFlags.BackColor))
                    {
                        if (down)
                            appearance.BackColor = ScenicRibbonColorTable.Colors.EditorButtonPressedGradientDark;
                        else if (mouseOver || checkState)
                            appearance.BackColor = ScenicRibbonColorTable.Colors.EditorButtonActiveGradientDark;
                        else if (active)
                            appearance.BackColor = ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorGradientDark;
                        else
                           appearance.BackColor = ScenicRibbonColorTable.Colors.EditorBackColor;
                        requestedPropFlags &= ~(AppearancePropFlags.BackColor);
                    }

                    if (0 != (requestedPropFlags & AppearancePropFlags.BackColor2))
                    {
                        Color colorResult = Color.Empty;
                        if (down)
                            colorResult = ScenicRibbonColorTable.Colors.EditorButtonPressedGradientLight;
                        else if (mouseOver || checkState)
                            colorResult = ScenicRibbonColorTable.Colors.EditorButtonActiveGradientLight;
                        else if (active)
                            colorResult = ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorGradientLight;
                       
                        if (!colorResult.IsEmpty)
                        {
                            appearance.BackColor2 = colorResult;
                            requestedPropFlags &= ~AppearancePropFlags.BackColor2;
                        }
                    }

                    if (0 != (requestedPropFlags & AppearancePropFlags.BackGradientStyle))
                    {
                        GradientStyle gradientResult = GradientStyle.Default;
                        // One glass gradient covers every interactive state; an idle button leaves
                        // the flag requested.
                        if (down ||  active || mouseOver || checkState)
                            gradientResult = GradientStyle.GlassBottom50Bright;
                        if (gradientResult != GradientStyle.Default)
                        {
                            appearance.BackGradientStyle = gradientResult;
                            requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;
                        }
                    }

                    if (0 != (requestedPropFlags & AppearancePropFlags.BackColorDisabled))
                    {
                        appearance.BackColorDisabled = ScenicRibbonColorTable.Colors.EditorBackColorDisabled;
                        requestedPropFlags &= ~AppearancePropFlags.BackColorDisabled;
                    }

                    if (0 != (requestedPropFlags & AppearancePropFlags.ForeColor))
                    {
                        appearance.ForeColor = ScenicRibbonColorTable.Colors.EditorForeColor;
                        requestedPropFlags &= ~AppearancePropFlags.ForeColor;
                    }

                    // The disabled fore color is taken from the Office2007 color table, not from
                    // the ScenicRibbon table.
                    if (0 != (requestedPropFlags & AppearancePropFlags.ForeColorDisabled))
                    {
                        appearance.ForeColorDisabled = Office2007ColorTable.Colors.EditorForeColorDisabled;
                        requestedPropFlags &= ~AppearancePropFlags.ForeColorDisabled;
                    }

                    if (0 != (requestedPropFlags & AppearancePropFlags.BorderColor))
                    {
                        
                        Color colorResult = Color.Empty;
                        // Enabled is checked first here, so a disabled button gets a transparent
                        // border even while pressed.
                        if (!this.Enabled)
                            colorResult = Color.Transparent;
                        else if (down)                                           
                            colorResult = ScenicRibbonColorTable.Colors.EditorButtonPressedBorder;
                        else if (mouseOver || checkState)
                            colorResult = ScenicRibbonColorTable.Colors.EditorButtonActiveBorder;
                        else if (active)
                            colorResult = ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorBorder;
                        else
                            colorResult = Color.Transparent;
                        appearance.BorderColor = colorResult;
                        requestedPropFlags &= ~AppearancePropFlags.BorderColor;
                    }
                    return;
                }
            }

            // Fallback path: the owner resolves its Button area appearance first, then the base
            // fills whatever is still requested.
            embeddableElement.Owner.ResolveAppearance(embeddableElement.OwnerContext, ref appearance, ref requestedPropFlags, EmbeddableEditorArea.Button, embeddableElement.IsHotTracking);
            base.InitAppearance( ref appearance, ref requestedPropFlags );
		}

		/// <summary>
		/// Prepares Pens for drawing borders.
		/// </summary>
		/// <param name="drawParams">Params to use for drawing.</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
            // Borders are drawn only under an editor spin button element; otherwise nothing is
            // drawn at all, not even the base borders.
            EditorButtonSpinButtonUIElement spinButtonUIElement = this.parentElement as EditorButtonSpinButtonUIElement;

            if (spinButtonUIElement == null)
                return;

            EmbeddableUIElementBase embeddableElement = this.HighestEditorElement;

            if (embeddableElement != null)
            {
                // Get values from the button rather than from
                // the element since the button values are resolved
                // and need to take custom themes into account.
                //
                SpinEditorButton spinButton = spinButtonUIElement.Button;
                // True when this spin button is among its editor's left-side buttons; it picks
                // which vertical edge gets the border.
                bool connectedOnLeft = false;

                if (spinButton != null && spinButton.Editor is EmbeddableEditorButtonBase)
                {
                    EmbeddableEditorButtonBase embeddableButton = (EmbeddableEditorButtonBase)spinButton.Editor;

                    if (embeddableButton.HasButtonsLeft && embeddableButton.ButtonsLeft.Contains(spinButton))
                        connectedOnLeft = true;
                }

                // The button style comes from the spin button, which takes custom themes into
                // account, rather than from this element's GetButtonStyle.
                UIElementButtonStyle buttonStyle =  spinButtonUIElement.Button.GetButtonStyleHelper( spinButtonUIElement );
                EmbeddableElementDisplayStyle displayStyle = Utilities.GetButtonDisplayStyle(embeddableElement, buttonStyle);
                
                // Vertically oriented spin buttons use the shared editor-button border drawing and
                // skip the per-arrow logic below.
                if (spinButtonUIElement.Orientation == System.Windows.Forms.Orientation.Vertical)
                {
                    Utilities.DrawButtonBorders(ref drawParams, embeddableElement, connectedOnLeft);
                    return;
                }

                // Standard style falls through to the base borders.
                if (displayStyle != EmbeddableElementDisplayStyle.Standard)
                {
                    bool active = Utilities.DrawAsActive(embeddableElement, buttonStyle);

                    // These styles draw a solid border only when active: the side edge away from
                    // the editor plus the edge shared with the other arrow. Example: a right-side
                    // button's Up arrow gets Left | Bottom, and a left-side button's Down arrow
                    // gets Right | Top.
                    if (EmbeddableElementDisplayStyle.OfficeXP == displayStyle || EmbeddableElementDisplayStyle.Office2003 == displayStyle || EmbeddableElementDisplayStyle.Office2007 == displayStyle || EmbeddableElementDisplayStyle.ScenicRibbon == displayStyle)
                    {
                        if (active)
                        {
                            Border3DSide edges = connectedOnLeft ? Border3DSide.Right : Border3DSide.Left;
                            edges |= this.Direction == ScrollButton.Up ? Border3DSide.Bottom : Border3DSide.Top;

                            drawParams.DrawBorders( UIElementBorderStyle.Solid, edges );
                        }

                        // Inactive means no border, and the base borders are skipped too.
                        return;
                    }
                    else if (EmbeddableElementDisplayStyle.Office2000 == displayStyle)
                    {
                        // Office2000 draws a hand-built 3D frame; a pressed arrow swaps the white
                        // and dark pens so it looks sunken.
                        if (active)
                        {
                            Pen penWhite = drawParams.GetPen(DrawCache.PenType.ControlLightLight, SystemColors.ControlLightLight);
                            Pen penGray = drawParams.GetPen(DrawCache.PenType.Control, SystemColors.Control);
                            Pen penBlack = drawParams.GetPen(DrawCache.PenType.ControlDark, SystemColors.ControlDark);
                            
                            Graphics g = drawParams.Graphics;
                            
                            Rectangle r = this.Rect;
                            // Right and Bottom lie just outside the rectangle, hence the -1 on
                            // every far edge.
                            if ((this.ButtonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
                            {
                                g.DrawLine(penBlack, r.Left, r.Top, r.Right - 1, r.Top);
                                g.DrawLine(penWhite, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
                                g.DrawLine(penGray, r.Left, r.Top, r.Left, r.Bottom - 1);
                                // A second inner line at Left + 1 deepens the left edge; it stops
                                // at Bottom - 2 so it does not cross the bottom line.
                                g.DrawLine(penBlack, r.Left + 1, r.Top, r.Left + 1, r.Bottom - 2);
                                g.DrawLine(penWhite, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
                            }
                            else
                            {
                                g.DrawLine(penWhite, r.Left, r.Top, r.Right - 1, r.Top);
                                g.DrawLine(penBlack, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
                                g.DrawLine(penGray, r.Left, r.Top, r.Left, r.Bottom - 1);
                                g.DrawLine(penWhite, r.Left + 1, r.Top, r.Left + 1, r.Bottom - 2);
                                g.DrawLine(penBlack, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
                            }
                        }

                        // borders have been drawn
                        return;
                    }
                }                    
            }
			
            // Reached for Standard, for styles such as VisualStudio2005 or WindowsVista that match
            // neither branch above, or when there is no embeddable element.
            base.DrawBorders(ref drawParams );
		}

        /// <summary>
        /// Returns whether the button style reacts to the mouse.
        /// </summary>
        protected override bool IsButtonStyleMouseActive
        {
            // Decides whether the arrow reacts to hover and press for the resolved style.
            get
            {
                EmbeddableUIElementBase embeddableElement = this.HighestEditorElement;

                if (null != embeddableElement)
                {
                    // Get the resolved button style from the embeddable element.
                    UIElementButtonStyle buttonStyle = this.GetButtonStyle();

                    // Resolved the same way InitAppearance does, so the mouse reaction matches the
                    // colors chosen there.
                    EmbeddableElementDisplayStyle displayStyle = Utilities.GetButtonDisplayStyle(embeddableElement, buttonStyle);

                    // These three styles have hover and pressed colors in InitAppearance, so they
                    // always react to the mouse.
                    switch(displayStyle)
                    {
                        case EmbeddableElementDisplayStyle.Office2007:
                        case EmbeddableElementDisplayStyle.WindowsVista:
                        case EmbeddableElementDisplayStyle.ScenicRibbon:
                            return true;
                    }
                }

                // Every other style, or no embeddable element, keeps the base behaviour.
                return base.IsButtonStyleMouseActive;
            }
        }
	}
}
