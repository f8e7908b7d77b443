/*
 * Draws the button inside an ink editor and handles clicks on it; a left click opens the pen input
 * panel of an ink provider for the editor element that owns the button. Each override first finds
 * that editor element through GetEditorElement. It then asks the element's owner for the display
 * style, button style, enabled state and read-only state. InitAppearance maps each known display
 * style to fixed colors from a color table, and sends any other style through role, owner and base
 * resolution. Its finally block adds a centered image and a hand cursor whenever those are still
 * unresolved. Mouse down, mouse up and double click are raised on the editor element before the
 * button's own handling runs.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win
{
    /// <summary>
    /// PopupButtonUIElement derivative which is to be used with ink editors.
    /// </summary>
    public class InkEditorPopupButtonUIElement : ImageAndTextButtonUIElement
    {
        #region Private Members

            #region RoleResolution

        // We found that we were not catching some role resolution-
        // specific properties in our InitAppearance for the popup button element; thus,
        // the Role was not being respected.  With the popup button elements, we should
        // not be directing the developer as to how to resolve the ButtonUIElement, so
        // the same requestedProps can be used.

        private Infragistics.Win.AppStyling.UIRoleCache roleCache;

            #endregion // RoleResolution

        #endregion // Private Members

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="InkEditorPopupButtonUIElement"/>
        /// </summary>
        /// <param name="parentElement">The parent element.</param>
        /// <param name="image">Image for the button</param>
        /// <param name="buttonType">Button type</param>
        public InkEditorPopupButtonUIElement(UIElement parentElement, Image image, UIElementButtonType buttonType)
            : base(parentElement, buttonType)
        {
            // The image is stored here as given. Initialize can replace it later without building
            // a new element.
            this.Image = image;
            // Never keeps the image at its own size. A large image is not shrunk or stretched to
            // fit the button.
            this.ScaleImage = ScaleImage.Never;
            // Turning off text placement lets the image position come from ImageHAlign and
            // ImageVAlign, which the finally block of InitAppearance defaults to center and
            // middle.
            this.UseTextPlacement = false;
        }

        #endregion //Constructor

        #region Base Overrides

            #region InitAppearance

        /// <summary>
        /// Called when the element needs to initialize the appearance.
        /// </summary>
        /// <param name="appearance"><see cref="AppearanceData"/></param>
        /// <param name="requestedProps">Flag specifying requested properties</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The try/finally makes the image-alignment and cursor defaults at the bottom run
            // after every exit, including the early return for each display style.
            try
            {
                // When the button has no editor element above it, nothing here can read a display
                // style or an owner. The base resolution handles the button alone, and the finally
                // block still fills in the image and cursor defaults.
                EmbeddableUIElementBase elem = this.GetEditorElement();
                if (null == elem)
                {
                    base.InitAppearance(ref appearance, ref requestedProps);
                    return;
                }

                // The owner reports the display style for this context, and that style chooses the
                // branch below. buttonPressed is true while a state button is held down or while
                // the mouse is pressed over the button.
                EmbeddableElementDisplayStyle displayStyle = elem.Owner.GetDisplayStyle(elem.OwnerContext);
                bool buttonPressed = this.IsStateButtonDown || this.IsMouseDownAndOver;

                // A bit that is still set in requestedProps means that property is not resolved
                // yet. Each branch clears a bit once it assigns the value, so later resolvers
                // leave that value alone.
                switch (displayStyle)
                {
                    // OfficeXP paints a flat background with no gradient. The highlight colors
                    // apply only when the editor element is drawn as active.
                    case EmbeddableElementDisplayStyle.OfficeXP:

                        appearance.BackGradientStyle = GradientStyle.None;
                        // The bit is cleared here so no later resolution can bring back a gradient
                        // for this style.
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;

                        // For example, an active element with the mouse over it but not pressed
                        // gets HighlightMouseOver. If the same element is pressed, it gets
                        // HighlightMouseDown.
                        if (UltraWinEditors.Utilities.DrawAsActive(elem))
                        {
                            if ( buttonPressed == false )
                                appearance.BackColor = XPItemColor.HighlightMouseOver;
                            else
                                appearance.BackColor = XPItemColor.HighlightMouseDown;

                            requestedProps &= ~AppearancePropFlags.BackColor;

                            // The foreground is changed only when the button is pressed, no XP
                            // theme is active, and the owning control is an UltraControlBase that
                            // does not resolve OS themes.
                            if ( buttonPressed == true && !XPThemes.IsThemeActive)
                            {
                                // since our buttom paints background as the highlight color for active stated,
                                // we need to adjust the foreground to be readable as such.
                                UltraControlBase ucb = this.Control as UltraControlBase;
                                if (ucb != null && !ucb.UseOsThemesResolved)
                                {
                                    appearance.ForeColor = SystemColors.HighlightText;
                                    requestedProps &= ~AppearancePropFlags.ForeColor;
                                }
                            }
                        }

                        // SystemColors.Control is a fallback used only when BackColor is both
                        // unset and still requested. An active button has already cleared the bit,
                        // so the highlight color above is kept.
                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (AppearancePropFlags.BackColor == (requestedProps & AppearancePropFlags.BackColor)))
                        {
                            appearance.BackColor = SystemColors.Control;
                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }

                        // Works like the back color fallback. A pressed, unthemed button has
                        // already received HighlightText, so ControlText does not replace it.
                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) && (AppearancePropFlags.ForeColor == (requestedProps & AppearancePropFlags.ForeColor)))
                        {
                            appearance.ForeColor = SystemColors.ControlText;
                            requestedProps &= ~AppearancePropFlags.ForeColor;
                        }

                        // Returning here skips role and owner resolution completely. OfficeXP
                        // colors therefore come only from this branch and the defaults in the
                        // finally block.
                        return;

                    // Office2003 and VisualStudio2005 share one branch with a vertical gradient.
                    // Inside it, each check picks the matching color table.
                    case EmbeddableElementDisplayStyle.Office2003:
                    case EmbeddableElementDisplayStyle.VisualStudio2005:

                        appearance.BackGradientStyle = GradientStyle.Vertical;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;

                        if (UltraWinEditors.Utilities.DrawAsActive(elem))
                        {
                            // The not-pressed highlight runs from light to dark. The pressed
                            // highlight below gives the two colors in the opposite order (dark,
                            // then light), so the vertical gradient turns over while the mouse is
                            // held down.
                            if (false == buttonPressed)
                            {
                                if (displayStyle == EmbeddableElementDisplayStyle.Office2003)
                                {
                                    appearance.BackColor = Office2003Colors.HighlightNotPressedGradientLight;
                                    appearance.BackColor2 = Office2003Colors.HighlightNotPressedGradientDark;
                                }
                                else if (displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005)
                                {
                                    appearance.BackColor = VisualStudio2005ColorTable.Colors.HighlightNotPressedGradientLight;
                                    appearance.BackColor2 = VisualStudio2005ColorTable.Colors.HighlightNotPressedGradientDark;
                                }
                            }
                            else
                            {
                                if (displayStyle == EmbeddableElementDisplayStyle.Office2003)
                                {
                                    appearance.BackColor = Office2003Colors.HighlightMouseDownGradientDark;
                                    appearance.BackColor2 = Office2003Colors.HighlightMouseDownGradientLight;
                                }
                                else if (displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005)
                                {
                                    appearance.BackColor = VisualStudio2005ColorTable.Colors.HighlightMouseDownGradientDark;
                                    appearance.BackColor2 = VisualStudio2005ColorTable.Colors.HighlightMouseDownGradientLight;
                                }
                            }
                            // BackColor and BackColor2 are both marked resolved in the active
                            // case, so no later step can mix in colors from a role or the owner.
                            requestedProps &= ~AppearancePropFlags.BackColor2;
                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }
                        else
                        {
                            // An inactive button takes the toolbar gradient under Office2003 and
                            // the drop-down button gradient under VisualStudio2005.
                            if (displayStyle == EmbeddableElementDisplayStyle.Office2003)
                            {
                                appearance.BackColor = Office2003Colors.ToolbarGradientLight;
                                appearance.BackColor2 = Office2003Colors.ToolbarGradientDark;
                            }
                            else if (displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005)
                            {
                                appearance.BackColor = VisualStudio2005ColorTable.Colors.DropDownButtonGradientLight;
                                appearance.BackColor2 = VisualStudio2005ColorTable.Colors.DropDownButtonGradientDark;
                            }
                            requestedProps &= ~AppearancePropFlags.BackColor;
                            requestedProps &= ~AppearancePropFlags.BackColor2;
                        }
                        return;
                    // Office2007 sets each property only while its bit is still requested. Values
                    // already resolved by the caller therefore win over the color table.
                    case EmbeddableElementDisplayStyle.Office2007:

                        // active comes from DrawAsActive on the editor element. The two flags
                        // below add edit-mode focus and hot tracking.
                        bool active = UltraWinEditors.Utilities.DrawAsActive(elem);
                        
                        // The variable named drawingReadOnly ends up true only when the element is
                        // in edit mode and its control contains the focus. Outside edit mode the
                        // control is never looked up.
                        bool drawingReadOnly = elem.IsInEditMode;
                        if (drawingReadOnly)
                        {
                            Control ctrl = elem.Owner.GetControl(elem.OwnerContext);
                            drawingReadOnly = ctrl != null && ctrl.ContainsFocus;
                        }

                        bool hotTracked = IsMouseOver;

                        // drawingActive combines focus in edit mode with the mouse being over the
                        // button. Each color choice below checks pressed first, then
                        // drawingActive, then active.
                        bool drawingActive = drawingReadOnly || hotTracked;

                        // Set the BackColor
                        if (AppearancePropFlags.BackColor ==
                            (AppearancePropFlags.BackColor & requestedProps))
                        {
                            // For example, when the mouse is over a button that is not pressed,
                            // the ActiveGradientDark color is used. When none of the three flags
                            // is set, the button takes the plain editor back color.
                            if (buttonPressed)
                                appearance.BackColor =
                                    Office2007ColorTable.Colors.EditorButtonPressedGradientDark;
                            else if (drawingActive)
                                appearance.BackColor =
                                    Office2007ColorTable.Colors.EditorButtonActiveGradientDark;
                            else if (active)
                                appearance.BackColor =
                                    Office2007ColorTable.Colors.EditorButtonGradientDark;
                            else
                                appearance.BackColor =
                                    Office2007ColorTable.Colors.EditorBackColor;

                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }

                        // Set the BackColor2
                        if (AppearancePropFlags.BackColor2 ==
                            (AppearancePropFlags.BackColor2 & requestedProps))
                        {
                            // When no flag is set, BackColor2 stays Color.Empty, so its bit stays
                            // requested. A later resolver can then supply the second gradient
                            // color.
                            Color newColor = Color.Empty;

                            if (buttonPressed)
                                newColor =
                                    Office2007ColorTable.Colors.EditorButtonPressedGradientLight;
                            else if (drawingActive)
                                newColor =
                                    Office2007ColorTable.Colors.EditorButtonActiveGradientLight;
                            else if (active)
                                newColor =
                                    Office2007ColorTable.Colors.EditorButtonGradientLight;

                            if (!newColor.IsEmpty)
                            {
                                appearance.BackColor2 = newColor;
                                requestedProps &= ~AppearancePropFlags.BackColor2;
                            }
                        }

                        // Set the BackGradientStyle
                        if (AppearancePropFlags.BackGradientStyle ==
                            (AppearancePropFlags.BackGradientStyle & requestedProps))
                        {
                            // The glass gradient is used only in the pressed, active or hot
                            // states. Otherwise the style stays Default and remains unresolved.
                            GradientStyle newStyle = GradientStyle.Default;

                            if (buttonPressed || drawingActive || active)
                                newStyle = GradientStyle.GlassTop50Bright;

                            if (newStyle != GradientStyle.Default)
                            {
                                appearance.BackGradientStyle = newStyle;
                                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                            }
                        }

                        // Set the BackColorDisabled
                        if (AppearancePropFlags.BackColorDisabled ==
                            (AppearancePropFlags.BackColorDisabled & requestedProps))
                        {
                            // The disabled back and fore colors do not depend on state. They are
                            // always taken from the table while they are requested.
                            appearance.BackColorDisabled =
                                Office2007ColorTable.Colors.EditorBackColorDisabled;
                            requestedProps &= ~AppearancePropFlags.BackColorDisabled;
                        }

                        // Set the ForeColor
                        if (AppearancePropFlags.ForeColor ==
                            (AppearancePropFlags.ForeColor & requestedProps))
                        {
                            // ForeColor takes the drop-down arrow color of the table, not a text
                            // color, because this button shows an image rather than text.
                            appearance.ForeColor =
                                Office2007ColorTable.Colors.EditorDropDownButtonArrow;
                            requestedProps &= ~AppearancePropFlags.ForeColor;
                        }

                        // Set the ForeColorDisabled
                        if (AppearancePropFlags.ForeColorDisabled ==
                            (AppearancePropFlags.ForeColorDisabled & requestedProps))
                        {
                            appearance.ForeColorDisabled =
                                Office2007ColorTable.Colors.EditorForeColorDisabled;
                            requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
                        }

                        // Set the BorderColor
                        if (AppearancePropFlags.BorderColor ==
                            (AppearancePropFlags.BorderColor & requestedProps))
                        {
                            // The outer border has four levels. An idle button gets
                            // Color.Transparent instead of Empty, so the bit is always cleared and
                            // no later step draws a visible border.
                            Color newColor = Color.Empty;

                            if (buttonPressed)
                                newColor =
                                    Office2007ColorTable.Colors.EditorButtonPressedBorder;
                            else if (drawingActive)
                                newColor =
                                    Office2007ColorTable.Colors.EditorButtonActiveBorder;
                            else if (active)
                                newColor =
                                    Office2007ColorTable.Colors.EditorBorder;
                            else
                                newColor = Color.Transparent;

                            appearance.BorderColor = newColor;

                            requestedProps &= ~AppearancePropFlags.BorderColor;
                        }

                        // Set the BorderColor2
                        if (AppearancePropFlags.BorderColor2 ==
                            (AppearancePropFlags.BorderColor2 & requestedProps))
                        {
                            // The inner border has no separate active level. An element that is
                            // active but not hot-tracked or focused falls through to Transparent.
                            Color newColor = Color.Empty;

                            if (buttonPressed)
                                newColor =
                                    Office2007ColorTable.Colors.EditorButtonPressedBorderInner;
                            else if (drawingActive)
                                newColor =
                                    Office2007ColorTable.Colors.EditorButtonActiveBorderInner;
                            else
                                newColor = Color.Transparent;

                            appearance.BorderColor2 = newColor;

                            requestedProps &= ~AppearancePropFlags.BorderColor2;
                        }
                        // This return also skips role and owner resolution. Properties left
                        // requested, such as BackColor2 in the idle state, then reach only the
                        // finally block.
                        return;
                    case EmbeddableElementDisplayStyle.WindowsVista:
                        // Vista appearance is fully handled by the shared helper. The fifth
                        // argument is true for every button type other than PushButton.
                        ButtonUIElementBase.ResolveWindowsVistaButtonAppearance( ref appearance, ref requestedProps, this.Enabled, this.IsMouseDown, this.ButtonType != UIElementButtonType.PushButton, this.IsStateButtonDown, this.IsMouseOver );
                        return;
                    // ScenicRibbon does the same state evaluation as Office2007. The locals are
                    // declared in the Office2007 section and reused here, because all sections of
                    // a switch share one scope; they are assigned again before use.
                    case EmbeddableElementDisplayStyle.ScenicRibbon:

                        active = UltraWinEditors.Utilities.DrawAsActive(elem);
                        
                        drawingReadOnly = elem.IsInEditMode;
                        if (drawingReadOnly)
                        {
                            Control ctrl = elem.Owner.GetControl(elem.OwnerContext);
                            drawingReadOnly = ctrl != null && ctrl.ContainsFocus;
                        }

                        // Hot tracking is read again here, so this branch does not depend on any
                        // value from the Office2007 section.
                        hotTracked = IsMouseOver;

                        drawingActive = drawingReadOnly || hotTracked;

                        // Set the BackColor
                        if (AppearancePropFlags.BackColor ==
                            (AppearancePropFlags.BackColor & requestedProps))
                        {
                            // The choices are checked in the same order as in Office2007: pressed,
                            // then drawingActive, then active, then the plain editor back color.
                            // Only the color table differs.
                            if (buttonPressed)
                                appearance.BackColor = ScenicRibbonColorTable.Colors.EditorButtonPressedGradientDark;
                            else if (drawingActive)
                                appearance.BackColor = ScenicRibbonColorTable.Colors.EditorButtonActiveGradientDark;
                            else if (active)
                                appearance.BackColor = ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorGradientDark;
                            else
                                appearance.BackColor = ScenicRibbonColorTable.Colors.EditorBackColor;

                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }

                        // Set the BackColor2
                        if (AppearancePropFlags.BackColor2 == (AppearancePropFlags.BackColor2 & requestedProps))
                        {
                            // As in Office2007, BackColor2 stays requested when no state flag is
                            // set, so the idle button has a single back color.
                            Color newColor = Color.Empty;

                            if (buttonPressed)
                                newColor = ScenicRibbonColorTable.Colors.EditorButtonPressedGradientLight;
                            else if (drawingActive)
                                newColor = ScenicRibbonColorTable.Colors.EditorButtonActiveGradientLight;
                            else if (active)
                                newColor = ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorGradientLight;

                            if (!newColor.IsEmpty)
                            {
                                appearance.BackColor2 = newColor;
                                requestedProps &= ~AppearancePropFlags.BackColor2;
                            }
                        }

                        // Set the BackGradientStyle
                        if ( AppearancePropFlags.BackGradientStyle == (requestedProps & AppearancePropFlags.BackGradientStyle) )
                        {
                            // The glass gradient is set only for pressed, active or hot buttons.
                            // In the idle state the bit is left for later steps.
                            if (buttonPressed || drawingActive || active)
                            {
                                appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
                                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                            }
                        }

                        // Set the BackColorDisabled
                        if (AppearancePropFlags.BackColorDisabled ==
                            (AppearancePropFlags.BackColorDisabled & requestedProps))
                        {
                            appearance.BackColorDisabled = ScenicRibbonColorTable.Colors.EditorBackColorDisabled;
                            requestedProps &= ~AppearancePropFlags.BackColorDisabled;
                        }

                        // Set the ForeColor
                        if (AppearancePropFlags.ForeColor ==
                            (AppearancePropFlags.ForeColor & requestedProps))
                        {
                            appearance.ForeColor = ScenicRibbonColorTable.Colors.EditorDropDownButtonArrow;
                            requestedProps &= ~AppearancePropFlags.ForeColor;
                        }

                        // Set the ForeColorDisabled
                        if (AppearancePropFlags.ForeColorDisabled ==
                            (AppearancePropFlags.ForeColorDisabled & requestedProps))
                        {
                            appearance.ForeColorDisabled = ScenicRibbonColorTable.Colors.EditorForeColorDisabled;
                            requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
                        }

                        // Set the BorderColor
                        if (AppearancePropFlags.BorderColor ==
                            (AppearancePropFlags.BorderColor & requestedProps))
                        {
                            // The outer border follows the same four-level choice. ScenicRibbon
                            // sets no inner border color, so BorderColor2 stays requested.
                            Color newColor = Color.Empty;

                            if (buttonPressed)
                                newColor = ScenicRibbonColorTable.Colors.EditorButtonPressedBorder;
                            else if (drawingActive)
                                newColor = ScenicRibbonColorTable.Colors.EditorButtonActiveBorder;
                            else if (active)
                                newColor = ScenicRibbonColorTable.Colors.EditorBorder;
                            else
                                newColor = Color.Transparent;

                            appearance.BorderColor = newColor;

                            requestedProps &= ~AppearancePropFlags.BorderColor;
                        }
                        // Any display style without a case above goes on to role-based resolution
                        // below.
                        return;
                }

                // Other display styles respect the appearances from the reference editor element,
                // so they fall through to the standard appearance init here.

                // Apply the role if specified
                Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = Infragistics.Win.AppStyling.StyleUtilities.GetResolutionOrder(elem.Owner, elem.OwnerContext);
                // Reading UIRole builds the role cache the first time it is needed.
                Infragistics.Win.AppStyling.UIRole role = this.UIRole;
                if (role != null)
                {
                    // The pressed and hot-tracked states are resolved before the normal state.
                    // Whatever they set clears its bit first, so those values take priority.
                    if (resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter)
                    {
                        if (buttonPressed)
                            role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Pressed);

                        if (this.IsMouseOver)
                            role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked);
                    }
                }

                // The order matters. The role pass marked true runs first, then the owner's
                // Button-area appearance if the resolution order allows control info, then the
                // role pass marked false, and last the base element. Each step fills only bits
                // that are still set.
                Infragistics.Win.AppStyling.StyleUtilities.ResolveAppearance(true, resolutionOrder, role, ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

                if (resolutionOrder.UseControlInfo)
                    elem.Owner.ResolveAppearance(elem.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Button, elem.IsHotTracking);

                Infragistics.Win.AppStyling.StyleUtilities.ResolveAppearance(false, resolutionOrder, role, ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

                base.InitAppearance(ref appearance, ref requestedProps);
            }
            finally
            {
                // Center and Middle are set only when no earlier step has set or resolved the
                // alignment. Changing these lines changes where the image sits under every display
                // style.
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) &&
                    AppearancePropFlags.ImageHAlign == ( AppearancePropFlags.ImageHAlign & requestedProps ) )
                {
                    appearance.ImageHAlign = HAlign.Center;
                    requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
                }

                if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) &&
                    AppearancePropFlags.ImageVAlign == ( AppearancePropFlags.ImageVAlign & requestedProps ) )
                {
                    appearance.ImageVAlign = VAlign.Middle;
                    requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
                }
                
                // The hand cursor is used only when no role, owner or branch above has supplied a
                // cursor.
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.Cursor) &&
                    AppearancePropFlags.Cursor == (AppearancePropFlags.Cursor & requestedProps))
                {
                    appearance.Cursor = Cursors.Hand;
                    requestedProps &= (~AppearancePropFlags.Cursor);
                }
            }
        }

            #endregion //InitAppearance

            #region OnMouseDown
        
        /// <summary>
        /// This method is invoked when a mouse down occurs on the element.
        /// </summary>
        /// <param name="e">Event being raised</param>
        /// <param name="adjustableArea">Indicates this is a border area that can be adjusted.</param>
        /// <param name="captureMouseForElement">Return the element you want to
        /// capture mouse events, by default it should be the same instance as the
        /// parameter that is passed.
        /// </param>
        /// <returns>If the method returns true, no more processing occurs, if the
        /// method returns false, default logic to process the event will occur.
        /// </returns>
        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // The element, its ink provider and its editor must all be present for the button to
            // open the pen panel. If any is missing, the default button handling runs instead.
            EmbeddableUIElementBase editorElement = this.GetEditorElement();
            IInkProvider inkProvider = this.InkProvider;

            EmbeddableEditorBase editor = null != editorElement ? editorElement.Editor : null;

            if (null == editorElement || null == inkProvider ||
                null == editor)
                return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

            bool retVal = false;
            // The editor element raises its mouse down event before any enabled or read-only
            // check. A disabled or read-only owner still sees the event, and then gets the base
            // behavior.
            retVal = editorElement.RaiseMouseDownEvent(this, e, true);

            if (!editorElement.Owner.IsEnabled(editorElement.OwnerContext) || editorElement.Owner.IsReadOnly(editorElement.OwnerContext))
                return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

            // Only a left click on a clickable button can open the panel. Other buttons, or a
            // button that cannot be clicked, go to base handling.
            if ((e.Button == MouseButtons.Left) && this.CanClickButton)
            {
                // If the panel is already open, the method returns the event result without
                // calling base and without asking for the panel again.
                if (!inkProvider.IsUltraPenInputPanelPoppedUp)
                {
                    // Edit mode is entered only when this element is not already the one being
                    // edited and the owner allows entering edit mode on click.
                    bool inEditModeForEachMouseDN = editor.IsInEditMode && (editorElement == editor.ElementBeingEdited);
                    if (!inEditModeForEachMouseDN && (editorElement.Owner.EnterEditModeOnClick(editorElement.OwnerContext)))
                    {
                        editor.EnterEditMode(editorElement);
                        // If entering edit mode was refused, the panel is not opened and the event
                        // result is returned.
                        if (!editor.IsInEditMode)
                            return retVal;
                    }
                    // For example, a left click on an enabled, editable element that is not yet in
                    // edit mode enters edit mode. It then opens the panel and returns true, which
                    // ends further mouse down processing.
                    if (editor.IsInEditMode)
					{
						inkProvider.PopupUltraPenInputPanel(this);
						return true;
					}
					else
						return retVal;
                }
                else
                    return retVal;
            }
            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

            #endregion //OnMouseDown

            #region OnMouseUp

        /// <summary>
        /// This method is invoked when a mouse up occurs on the element.
        /// </summary>
        /// <param name="e">Event being raised</param>
        /// <returns>False when the mouse up was passed on to the editor element.</returns>
        protected internal override bool OnMouseUp(MouseEventArgs e)
        {
            // Left is tested as a bit, so a release that includes the left button together with
            // another button still counts.
            EmbeddableUIElementBase parentElem = this.GetEditorElement();

            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && null != parentElem)
            {
                // The mouse up is raised on the editor element, and the method returns false
                // without calling the base handler. For any other button, or when there is no
                // editor element, base handling runs.
                parentElem.RaiseMouseUpEvent(this, e, true);
                return false;
            }
            return base.OnMouseUp(e);
        }
            #endregion //OnMouseUp

            #region OnDoubleClick
        /// <summary>
        /// This method is invoked when a double click occurs on the element.
        /// </summary>
        /// <param name="adjustableArea">Indicates this is a border area that can be adjusted.</param>
        protected internal override void OnDoubleClick(bool adjustableArea)
        {
            // The editor element raises the double click event first. The base double-click
            // handling then always runs, whether or not an editor element was found.
            EmbeddableUIElementBase editorElement = this.GetEditorElement();
            if (null != editorElement )
                editorElement.RaiseDoubleClickEvent( this, true );

            base.OnDoubleClick(adjustableArea);
        }
            #endregion //OnDoubleClick

            #region ButtonStyle

        /// <summary>
        /// Property: Returns the button style based on the editors display style.
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                // With no editor element, the base button style is used.
                EmbeddableUIElementBase elem = this.GetEditorElement();
                if (elem != null)
                {
                    EmbeddableElementDisplayStyle displayStyle = elem.Owner.GetDisplayStyle(elem.OwnerContext);

                    // Every display style other than Standard draws flat, except WindowsVista,
                    // which uses its own button style.
                    if (displayStyle != EmbeddableElementDisplayStyle.Standard)
                    {
                        if (displayStyle == EmbeddableElementDisplayStyle.WindowsVista)
                            return UIElementButtonStyle.WindowsVistaButton;
                        
                        return UIElementButtonStyle.Flat;
                    }

                    // In the Standard style the owner may supply a button style. If it reports
                    // none, the method falls through to the base style rather than returning
                    // Button3D.
                    UIElementButtonStyle style = UIElementButtonStyle.Button3D;
                    if (elem.Owner.GetButtonStyle(elem.OwnerContext, out style))
                        return style;
                }
                return base.ButtonStyle;
            }
        }

            #endregion //ButtonStyle

            #region DrawBorders

        /// <summary>
        /// Draws the control element's borders, using the supplied <see cref="UIElementDrawParams"/> structure info.
        /// </summary>
        /// <param name="drawParams"><see cref="UIElementDrawParams"/></param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            // Border drawing is left to the shared editor utility, with the editor element passed
            // so the borders can match it. The false argument picks the current way of searching
            // for bevel bounds.
            bool useOldBevelBoundSearch = false;
            UltraWinEditors.Utilities.DrawButtonBorders(ref drawParams, this.GetEditorElement(), useOldBevelBoundSearch);
        }

            #endregion //DrawBorders

			#region UIRoleResolution
		
			#region UIRole
		
			/// <summary>
			/// Returns the UIRole object of the element using the current Accessibility setting.
			/// </summary>
			public override Infragistics.Win.AppStyling.UIRole UIRole
			{
				// The cache is created only when it reports IsEmpty. On the first read it gets
				// this element and the role name InkEditorPopupButton, and every later read
				// returns the cached role.
				get 
				{
					// We should use a UIRoleCache for our embeddable UIElements with a custom UIRole
					if (this.roleCache.IsEmpty)
						this.roleCache = new Infragistics.Win.AppStyling.UIRoleCache(this, "InkEditorPopupButton");

					return this.roleCache.Role;
				}
			}

			#endregion //UIRole

			#region IsButtonStyleMouseActive


		/// <summary>
		/// Returns true when it is a mouse active button style.
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			get
			{
				// With no editor element, the base decides whether the button style reacts to the
				// mouse.
				EmbeddableUIElementBase elem = this.GetEditorElement();
				if (elem != null)
				{
					// Office2007, WindowsVista and ScenicRibbon change appearance on hover,
					// matching the hot-tracking branches of InitAppearance, so these styles report
					// a mouse-active style.
					switch (elem.Owner.GetDisplayStyle(elem.OwnerContext))
					{
						case EmbeddableElementDisplayStyle.Office2007:
						case EmbeddableElementDisplayStyle.WindowsVista:
						case EmbeddableElementDisplayStyle.ScenicRibbon:
							return true;
					}
				}

				return base.IsButtonStyleMouseActive;
			}
		}


			#endregion //IsButtonStyleMouseActive

			#endregion //UIRoleResolution

        #endregion //Base Overrides	

        #region Methods

            #region Public Methods

                #region Initialize

                /// <summary>
                /// Initialize the instance with the specified image.
                /// </summary>
                /// <param name="image">Image for the button</param>
                public void Initialize(Image image)
                {
                    // Only the image is replaced; the scaling and text-placement settings from the
                    // constructor stay as they were.
                    this.Image = image;
                }

                #endregion //Initialize

            #endregion //Public Methods

            #region Private Methods

                #region GetEditorElement
                /// <summary>
                /// Finds the nearest EmbeddableUIElementBase ancestor. If the editor expects a
                /// different element type, it looks further up for that type and returns it when
                /// found. Otherwise it returns the nearest ancestor, or null when there is none.
                /// </summary>
                private EmbeddableUIElementBase GetEditorElement()
                {
                    // We need to see if we're not the embeddable element that can handle the editor by
                    // checking the Editor's GetEmbeddableElementType
                    EmbeddableUIElementBase referenceElement = this.GetAncestor(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
                    if (referenceElement != null)
                    {
                        Type seTypeValue = referenceElement.Editor.GetEmbeddableElementType();
                        // When the nearest ancestor already has the type the editor expects, it is
                        // returned as is and no second search is made.
                        if (seTypeValue != referenceElement.GetType())
                        {
                            EmbeddableUIElementBase seUIElement = referenceElement.GetAncestor(seTypeValue) as EmbeddableUIElementBase;

                            if (seUIElement != null)
                                return seUIElement;
                        }
                    }

                    return referenceElement;
                }
                #endregion //GetEditorElement
            #endregion //Private Methods
        #endregion //Methods
    }
}
