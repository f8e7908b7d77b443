/*
 * Draws the drop-down arrow part of a popup tool and routes its mouse input. The element gets its
 * tool from PrimaryContext, and almost every property reads state from that tool's PopupTool
 * (open, opening, checked, active, segmented arrow style) and from the owning toolbars manager's
 * resolved style. CalculateRoundCorners and ShouldDrawRoundedBorders feed ClipSelf, Region and
 * DrawBorders, so the clip shape and the painted border share the same corners. InitAppearance
 * decides whether a segmented back color is resolved or the back color is made transparent, and
 * DrawBackColor then paints with that result. PositionChildElements rebuilds the child list on
 * each layout: the arrow glyph alone, or, for a large ribbon tool with text, one or two text lines
 * plus the arrow.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Represents the drop down button UI element on a popup tool.
    /// </summary>
    public class PopupToolDropDownButtonUIElement : UIElement
    {
        /// <summary>
        /// Created on first read of ArrowElement and then reinitialized on every later read, so the
        /// arrow orientation and size always follow the tool's current settings.
        /// </summary>
        private ArrowUIElement arrowElement;
        /// <summary>
        /// Tracks whether the mouse is over this element rather than over the whole popup tool;
        /// InitAppearance compares it with the parent's own flag to tell the two cases apart.
        /// </summary>
        private bool isMouseOver = false;
        /// <summary>
        /// Created lazily by TextElementLine1 and reused across layouts; it is only added as a
        /// child when large ribbon text is shown.
        /// </summary>
        private TextUIElement textElementLine1;
        private TextUIElement textElementLine2;

        /// <summary>
        /// Stores the tool as PrimaryContext, which is where the Tool property reads it back;
        /// InitializeElement can later swap in a different tool for the same element.
        /// </summary>
        internal PopupToolDropDownButtonUIElement(UIElement parent, ToolBase tool)
            : base(parent)
        {
            this.PrimaryContext = tool;
        }



        /// <summary>
        /// Returns the borders that should be drawn.
        /// </summary>
        override public System.Windows.Forms.Border3DSide BorderSides
        {
            get
            {
                // Without a tool, or without a manager, no trimming is done; base sides are used
                // or the default value is returned.
                if (null != this.Tool)
                {
                    if (null == this.ToolbarsManager)
                        return default(Border3DSide);

                    PopupToolBase tool = this.Tool.PopupTool;

                    // Don't draw left side of the button top/bottom/right always sides
                    //
                    if (null != tool && (tool.IsOpen || !tool.DisplayDropDownArrowSegmented))
                    {
                        // In styles other than Office2000, an open or non-segmented popup drops
                        // the Left side and keeps only the parent's top, right and bottom sides,
                        // so no divider line is drawn between the button and its arrow.
                        if (this.Tool.ToolbarsManager.IsNonOffice2000Style)
                            return this.Parent.BorderSides & (Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom);
                    }
                }

                return base.BorderSides;
            }
        }

        /// <summary>
        /// Returns the borders that should be drawn.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                if (null == this.ToolbarsManager)
                    return UIElementBorderStyle.Default;

                // High-contrast scenic ribbon is checked first so that a solid border is used
                // whatever the popup state is.
                if (this.ToolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon
                    && Utilities.IsHighContrast)
                {
                    return UIElementBorderStyle.Solid;
                }

                PopupToolBase popupTool = this.Tool.PopupTool;
                // While the popup is open, the arrow follows the parent's border style, except in
                // Office2000, which shows a raised border.
                if (null != popupTool && popupTool.IsOpen)
                {
                    if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
                        return UIElementBorderStyle.Raised;

                    return this.Parent.BorderStyle;
                }

                if (this.Tool != null)
                {
                    // In Office2000 with the popup closed, the arrow shows a soft raised border
                    // only while the tool is the active tool, and no border otherwise.
                    if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
                    {
                        if (this.Tool.IsActiveTool)
                            return UIElementBorderStyle.RaisedSoft;

                        else
                            return UIElementBorderStyle.None;
                    }
                }

                return this.Parent.BorderStyle;
            }
        }

        /// <summary>
        /// Indicates if the aread should be clipped.
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                // Rounded corners force clipping so that painting stays inside the rounded shape
                // that the Region property returns.
                Corners roundCorners = this.CalculateRoundCorners();
                if (roundCorners != Corners.None)
                    return true;

                return base.ClipSelf;
            }
        }

        /// <summary>
        /// Used to make various adjustments to the appearance.
        /// </summary>
        /// <param name="drawParams">The drawing parameter structure that contains various information needed to draw the element.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            ToolBase tool = this.Tool;

            // A background is painted only for Office2007 or scenic ribbon buttons whose resolved
            // alpha is not transparent; InitAppearance sets alpha to transparent whenever no
            // segmented back color should show, so in other cases nothing is filled here.
            PopupToolBase popupTool = tool.PopupTool;
            PopupToolUIElement popupToolUIElem = this.parentElement as PopupToolUIElement;
            if (null != popupTool && null != popupToolUIElem)
            {
                if ((popupTool.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton || popupTool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton)
                    && drawParams.AppearanceData.BackColorAlpha != Alpha.Transparent)
                {
                    Rectangle bounds;
                    // For a large ribbon tool, the fill covers the whole parent popup tool
                    // rectangle, not only the arrow area, which is why the draw-params method is
                    // called with explicit bounds.
                    if (popupTool.IsLargeRibbonTool)
                    {
                        bounds = popupToolUIElem.Rect;

                        // Call DrawBackColor directly because base.DrawBackColor does not support
                        // the custom bounds.
                        drawParams.DrawBackColor(ref drawParams.AppearanceData, bounds, drawParams.InvalidRect, this.Enabled);
                    }
                    else
                    {
                        base.DrawBackColor(ref drawParams);
                    }
                }
            }

            // The pressed shadow is drawn on top of any fill, over this element's own rectangle.
            if (tool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton)
            {
                bool drawPressedShadow = false;

                // A state button shows the shadow only when it is checked and shown as a button;
                // other popups show it when checked or open, but never for a large ribbon tool.
                StateButtonTool stateButtonTool = tool as StateButtonTool;
                if (null != stateButtonTool)
                    drawPressedShadow = stateButtonTool.Checked && stateButtonTool.ToolbarDisplayStyle == Infragistics.Win.UltraWinToolbars.StateButtonToolbarDisplayStyle.Button;
                else if (null != popupTool && !popupTool.IsLargeRibbonTool)
                    drawPressedShadow = popupTool.Checked || popupTool.IsOpen;

                if (drawPressedShadow)
                {
                    ButtonToolUIElement.DrawScenicRibbonPressedShadow(ref drawParams, this.Rect);
                }
            }
        }

        /// <summary>
        /// Draws the border.
        /// </summary>
        /// <param name="drawParams">The structure holding all the relevant draw parameters.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            UIElementButtonStyle buttonStyle = this.Tool.ButtonStyle;
            bool shouldDrawOffice2007Borders = buttonStyle == UIElementButtonStyle.Office2007RibbonButton;
            bool shouldDrawWindowsVistaBorders = buttonStyle == UIElementButtonStyle.WindowsVistaButton;
            bool shouldDrawScenicRibbonBorders = buttonStyle == UIElementButtonStyle.ScenicRibbonButton;

            // For the three rounded button styles, borders are drawn only when
            // ShouldDrawRoundedBorders is true, so an idle segmented arrow shows no border at all;
            // other styles fall back to the base borders.
            if (shouldDrawOffice2007Borders || shouldDrawWindowsVistaBorders || shouldDrawScenicRibbonBorders)
            {
                if (this.ShouldDrawRoundedBorders)
                {
                    UIElementButtonState state = this.ButtonState;
                    // The same corner set is used by Region, so the painted outline matches the
                    // clip shape.
                    Corners corners = this.CalculateRoundCorners();

                    if (shouldDrawOffice2007Borders)
                    {
                        DrawUtility.DrawOffice2007RibbonButtonBorders(ref drawParams, state, Tool.EnabledResolved, corners);
                    }
                    else if (shouldDrawScenicRibbonBorders)
                    {
                        // In high contrast the scenic style uses the plain base border instead of
                        // the themed one.
                        if (Utilities.IsHighContrast)
                        {
                            base.DrawBorders(ref drawParams);
                        }
                        else
                        {
                            DrawUtility.DrawScenicRibbonButtonBorders(ref drawParams, state, corners);
                        }
                    }
                    else
                    {
                        DrawUtility.DrawWindowsVistaToolbarButtonBorders(ref drawParams, corners);
                    }
                }
            }
            else
            {
                base.DrawBorders(ref drawParams);
            }
        }

        /// <summary>
        /// Draws the image background.
        /// </summary>
        /// <param name="drawParams">Structure containing parameters that are useful to drawing the element.</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
        }



        /// <summary>
        /// Initializes the ToolButtonUIElement to resolve the structure containing the appearance information for this object and determine which properties the
        /// caller needs to resolve.
        /// </summary>
        /// <param name="appearance">An AppearanceData structure whose members contain the Appearance properties for this object</param>
        /// <param name="requestedProps">An AppearancePropFlags enumeration that when passed in specify which properties are being requested, and 
        /// when returned specify the properties that are still unresolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Three flags drive the choice below. drawSegmentedBackColor means a visible back
            // color should be used, isDropDownButtonHighlighted picks the fixed highlight color
            // instead of the tool's resolved appearance, and isDropDownButtonOpen removes the
            // highlight state.
            PopupToolBase popupTool = this.Tool != null ? this.Tool.PopupTool : null;
            Infragistics.Win.UltraWinToolbars.PopupToolUIElement popupToolUIElement = this.parentElement as Infragistics.Win.UltraWinToolbars.PopupToolUIElement;
            bool drawSegmentedBackColor = false;
            bool isDropDownButtonHighlighted = false;
            bool isDropDownButtonOpen = false;

            if (null != popupTool)
            {
                if (popupTool.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton || popupTool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton)
                {
                    // Segmented back colors apply only when the arrow is a separate segment and
                    // the parent is a PopupToolUIElement; otherwise both flags stay false and the
                    // back color is made transparent below.
                    if (popupTool.IsSegmentedDropDownArrowStyle && popupToolUIElement != null)
                    {
                        // Opening counts as open, so the back color is already in place while the
                        // popup is appearing.
                        isDropDownButtonOpen = popupTool.IsOpen || popupTool.IsOpening;

                        if (isDropDownButtonOpen)
                        {
                            // Always return non-transparent back color when the dropdown is open
                            //
                            drawSegmentedBackColor = true;
                        }
                        else if (popupTool.DrawAsActive && popupToolUIElement.IsMouseOver)
                        {
                            // When the mouse is over the tool but on its main part, the arrow gets
                            // the fixed highlight color (both flags true). When the mouse is on
                            // the arrow itself, drawSegmentedBackColor stays false, so the
                            // transparent branch runs below.
                            isDropDownButtonHighlighted = this.IsMouseOver;
                            if (isDropDownButtonHighlighted)
                            {
                                drawSegmentedBackColor = false;
                            }
                            else
                            {
                                // Use the color table's inner highlight border color as the
                                // dropdown button back color
                                //
                                drawSegmentedBackColor = true;
                                isDropDownButtonHighlighted = true;
                            }
                        }
                        else if (popupTool.DropDownArrowStyleResolved == Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.SegmentedStateButton && popupTool.Checked)
                        {
                            drawSegmentedBackColor = true;
                        }
                    }
                }
            }

            if (drawSegmentedBackColor)
            {
                // This branch is reached when the popup is open or the tool is a checked segmented
                // state button; the back color then comes from the popup tool's ribbon button
                // resolution, using this element's button state.
                if (!isDropDownButtonHighlighted)
                {
                    UIElementButtonState state = ButtonState;

                    // The Highlighted flag is cleared so that an open drop-down resolves as
                    // checked and not as hovered.
                    if (isDropDownButtonOpen)
                        state &= ~UIElementButtonState.Highlighted;

                    object context = new ToolBase.ResolveAppearanceRibbonButtonInfo(UIElementButtonType.PushButton, state);

                    popupTool.ResolveAppearance(false, ref appearance, ref requestedProps, popupTool.DrawAsActive, popupTool.IsPressed, context);
                }
                else
                {
                    // if requestedProps still has a back color resolve it
                    //
                    if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor &&
                        !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        if (popupTool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton)
                        {
                            // The fixed highlight color comes from the color table that matches
                            // the button style: scenic or Office2007.
                            appearance.BackColor = ScenicRibbonColorTable.Colors.ButtonHighlightLightenColor;
                        }
                        else
                        {
                            appearance.BackColor = Office2007ColorTable.Colors.ButtonHighlightBorderInner;
                        }
                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                    }
                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle &&
                        !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                    {
                        // Gradient and hatch are turned off so that the fixed color is painted as
                        // a flat fill.
                        appearance.BackGradientStyle = GradientStyle.None;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                    }
        
                    if ((requestedProps & AppearancePropFlags.BackHatchStyle) == AppearancePropFlags.BackHatchStyle &&
                        !appearance.HasPropertyBeenSet(AppearancePropFlags.BackHatchStyle))
                    {
                        appearance.BackHatchStyle = BackHatchStyle.None;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackHatchStyle;
                    }
                }
            }
            else
            {
                // Set the back color alpha to Alpha.Transparent so that
                // no back color is drawn when the button is not highlighted
                if ((requestedProps & AppearancePropFlags.BackColorAlpha) == AppearancePropFlags.BackColorAlpha &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorAlpha))
                {
                    appearance.BackColorAlpha = Alpha.Transparent;
                    requestedProps = requestedProps & ~AppearancePropFlags.BackColorAlpha;
                }
            }

            // Runs last so that any property not set above is resolved by the base chain.
            base.InitAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Called to handle the MouseDown event.
        /// </summary>
        /// <param name="e">Mouse arguments.</param>
        /// <param name="adjustableArea">Indicates whether the mouse down is in the adjustable area of the element.</param>
        /// <param name="captureMouseForElement">Element that should be given mouse capture.</param>
        /// <returns>Returns a boolean indicating whether or not to give the element mouse capture. False will cancel mouse capture. True will set capture to the returned element.</returns>
        protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // A press on the arrow is handed to the parent popup tool element, so the parent
            // decides what the click does and which element gets capture.
            PopupToolUIElement parent = this.Parent as PopupToolUIElement;

            if (parent != null)
                return parent.ForwardOnMouseDown(e, adjustableArea, ref captureMouseForElement);
            else
                return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        /// <summary>
        /// Called when the mouse enters the UIElement.
        /// </summary>
        protected override void OnMouseEnter()
        {
            // The flag is set before calling base so that any redraw triggered there already sees
            // the new hover state.
            this.isMouseOver = true;
            base.OnMouseEnter();
        }

        /// <summary>
        /// Called when the mouse leaves the UIElement.
        /// </summary>
        protected override void OnMouseLeave()
        {
            this.isMouseOver = false;
            base.OnMouseLeave();
        }

        /// <summary>
        /// Returns the region for this UIElement. The region is often non-rectangular due to borders or rounded corners.
        /// </summary>
        public override Region Region
        {
            get
            {
                // With rounded corners the region uses the Rounded1 border shape; without them the
                // base rectangle region is used.
                Corners roundCorners = this.CalculateRoundCorners();
                if (roundCorners != Corners.None)
                {
                    return DrawUtility.CreateBorderRegion(this.Rect, UIElementBorderStyle.Rounded1, roundCorners);
                }

                return base.Region;
            }
        }

        /// <summary>
        /// Allows elements to layout their children/siblings of child
        /// elements.  Typically this is done in response to an InitializeLayout
        /// notification.
        /// </summary>
        protected override void PositionChildElements()
        {
            Rectangle rect = this.Rect;
            Rectangle glyphRect = new Rectangle(0, 0, 0, 0);
            // The child list is rebuilt from scratch on each layout; the arrow and text elements
            // are cached objects that are repositioned and added again.
            this.ChildElements.Clear();

            // Reading ArrowElement here also reinitializes the arrow's size, so the glyph size
            // reflects the current arrow size.
            glyphRect.Size = this.ArrowElement.Image.Size;

            ToolBase tool = this.Tool;
            bool isLarge = tool != null && tool.IsLargeRibbonTool;
            ToolBase.LargeRibbonButtonTextInfoCache textInfo = tool.LargeRibbonButtonTextInfo;

            // Without large ribbon text the glyph is centered with integer division: a 30x40
            // rectangle at (10,20) and a 7x4 glyph give the glyph an origin of (10+11, 20+18) =
            // (21,38).
            if ((isLarge == false) ||
                (textInfo == null) ||
                (textInfo.LineCount == 0))
            {
                // This implementation is backwards compatible with previous versions
                glyphRect.Offset(rect.Left + (rect.Width - glyphRect.Width) / 2,
                    rect.Top + (rect.Height - glyphRect.Height) / 2);
            }
            else
            {
                Rectangle textCompassRect = new Rectangle(Point.Empty, textInfo.TotalTextSize);
                DrawUtility.AdjustHAlign(HAlign.Center, ref textCompassRect, rect);
                DrawUtility.AdjustVAlign(VAlign.Middle, ref textCompassRect, rect);

                // Determine the position of the text rectangle
                Rectangle topTextRect = new Rectangle(Point.Empty, textInfo.Line1Size);
                DrawUtility.AdjustHAlign(HAlign.Center, ref topTextRect, textCompassRect);
                DrawUtility.AdjustVAlign(VAlign.Top, ref topTextRect, textCompassRect);

                Rectangle bottomTextRect = new Rectangle(Point.Empty, textInfo.Line2Size);
                DrawUtility.AdjustHAlign(HAlign.Center, ref bottomTextRect, textCompassRect);
                DrawUtility.AdjustVAlign(VAlign.Bottom, ref bottomTextRect, textCompassRect);

                // With one line, the glyph is centered in the bottom line's area; with two lines,
                // it sits at the right end of the second line, beside that text.
                if (textInfo.LineCount < 2)
                {
                    DrawUtility.AdjustHAlign(HAlign.Center, ref glyphRect, bottomTextRect);
                    DrawUtility.AdjustVAlign(VAlign.Middle, ref glyphRect, bottomTextRect);
                }
                else
                {
                    DrawUtility.AdjustHAlign(HAlign.Right, ref glyphRect, bottomTextRect);
                    DrawUtility.AdjustVAlign(VAlign.Middle, ref glyphRect, bottomTextRect);
                }

                this.TextElementLine1.Text = textInfo.Line1;
                this.TextElementLine1.Rect = topTextRect;
                this.ChildElements.Add(this.TextElementLine1);

                if (textInfo.LineCount == 2)
                {
                    this.TextElementLine2.Text = textInfo.Line2;
                    this.TextElementLine2.Rect = bottomTextRect;
                    this.ChildElements.Add(this.TextElementLine2);
                }
            }

            // The arrow is always added, and added last.
            this.ArrowElement.Rect = glyphRect;
            this.ChildElements.Add(this.ArrowElement);
        }

        /// <summary>
        /// Returns the tool.
        /// </summary>
        public ToolBase Tool
        {
            get
            {
                return this.PrimaryContext as ToolBase;
            }
        }

        /// <summary>
        /// Returns the toolbars manager to which we belong.
        /// </summary>
        public UltraToolbarsManager ToolbarsManager
        {
            // Goes through Tool, so reading this without a tool fails; callers in this class check
            // Tool where needed.
            get { return this.Tool.ToolbarsManager; }
        }

        internal ArrowUIElement ArrowElement
        {
            get
            {
                ArrowUIElement.ArrowSize arrowsize;
                // Arrow size comes from the popup tool; without one, it is ExtraLarge when the
                // tool resolves to large toolbar images and Small otherwise.
                if (this.Tool.PopupTool != null)
                    arrowsize = this.Tool.PopupTool.ArrowSize;
                else
                    if (this.Tool.UseLargeImagesOnToolbarResolved)
                        arrowsize = ArrowUIElement.ArrowSize.ExtraLarge;
                    else
                        arrowsize = ArrowUIElement.ArrowSize.Small;

                if (this.arrowElement == null)
                    this.arrowElement = new ArrowUIElement(this, this.Tool.ToolbarsManager, ArrowUIElement.ArrowOrientation.Down, arrowsize);
                else
                    this.arrowElement.Initialize(ArrowUIElement.ArrowOrientation.Down, arrowsize);

                return this.arrowElement;
            }
        }

        private UIElementButtonState ButtonState
        {
            get
            {
                // Only one flag is set: open, opening or checked give Checked, which wins over the
                // Highlighted flag given by an active popup. A tool without a popup gives an empty
                // state.
                UIElementButtonState state = 0;

                PopupToolBase popupTool = this.Tool.PopupTool;

                if (popupTool != null)
                {
                    if (popupTool.IsOpen || popupTool.IsOpening || popupTool.Checked)
                    {
                        state |= UIElementButtonState.Checked;
                    }
                    else if (popupTool.DrawAsActive)
                    {
                        state |= UIElementButtonState.Highlighted;
                    }
                }

                return state;
            }
        }

        private bool IsInButtonGroup
        {
            get
            {
                // Only the direct parent and the grandparent are checked for a ribbon button
                // group.
                RibbonButtonGroupUIElement ribbonButtonGroupElement = this.GetRibbonButtonGroupUIElement();
                return ribbonButtonGroupElement != null;
            }
        }

        internal bool IsMouseOver
        {
            get
            {
                return this.isMouseOver;
            }
        }

        internal bool ShouldDrawRoundedBorders
        {
            get
            {
                ToolBase tool = this.Tool;
                if (tool == null)
                    return false;

                // Rounded borders apply only to Office2007 ribbon, Windows Vista and scenic ribbon
                // styles.
                switch (tool.ButtonStyle)
                {
                    case UIElementButtonStyle.Office2007RibbonButton:
                    case UIElementButtonStyle.WindowsVistaButton:
                    case UIElementButtonStyle.ScenicRibbonButton:
                        break;
                    default:
                        return false;
                }

                PopupToolBase popup = this.Tool.PopupTool;
                if (popup == null)
                    return false;

                // The arrow must be its own segment, and the tool must be active, checked, open or
                // opening, before rounded borders are drawn.
                if (!popup.IsSegmentedDropDownArrowStyle)
                    return false;

                if (tool.DrawAsActive ||
                    popup.Checked ||
                    popup.IsOpen ||
                    popup.IsOpening)
                {
                    return true;
                }

                return false;
            }
        }

        private TextUIElement TextElementLine1
        {
            get
			{
                if (this.textElementLine1 == null)
				{
                    // The hotkey prefix is copied from the tool once, when the element is created.
                    this.textElementLine1 = new TextUIElement(this, null) { HotkeyPrefix = this.Tool.HotkeyPrefix, MultiLine = true };
                }
                return this.textElementLine1;
            }
		}

        private TextUIElement TextElementLine2
        {
            get
            {
                if (this.textElementLine2 == null)
                {
                    this.textElementLine2 = new TextUIElement(this, null) { TextHAlign = HAlign.Left, HotkeyPrefix = this.Tool.HotkeyPrefix, MultiLine = true };
                }
                return this.textElementLine2;
            }
        }

        private RibbonButtonGroupUIElement GetRibbonButtonGroupUIElement()
        {
            // Checks at most two levels up: the parent, then the grandparent. Null is returned if
            // neither is a ribbon button group.
            UIElement parent = this.Parent;

            if (parent is RibbonButtonGroupUIElement)
                return (RibbonButtonGroupUIElement)parent;

            if (parent == null)
                return null;

            parent = parent.Parent;

            return parent as RibbonButtonGroupUIElement;
        }

        internal void InitializeElement(ToolBase tool)
        {
            // Rebinds the element to another tool; every property that reads Tool picks it up on
            // its next use.
            this.PrimaryContext = tool;
        }

        private Corners CalculateRoundCorners()
        {
            // No rounding when rounded borders are not drawn, which also keeps ClipSelf and Region
            // at their base behavior.
            if (!this.ShouldDrawRoundedBorders)
                return Corners.None;

            PopupToolBase popupTool = this.Tool.PopupTool;

            Corners roundCorners = Corners.None;
            bool isRightEdge = false;

            // This uses the general ancestor lookup, unlike GetRibbonButtonGroupUIElement, which
            // checks only two levels.
            RibbonButtonGroupUIElement parentButtonGroupUIElement = this.GetAncestor(typeof(RibbonButtonGroupUIElement)) as RibbonButtonGroupUIElement;
            if (parentButtonGroupUIElement == null)
            {
                // Outside a button group, a large ribbon tool rounds the bottom corners because
                // its arrow sits under the button, scenic style stays square, and other styles
                // round the right side.
                if (this.Tool.PopupTool.IsLargeRibbonTool)
                    return Corners.BottomLeft | Corners.BottomRight;
                else if (this.Tool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton)
                    // Use squared drop down for the scenic style.
                    return Corners.None;

                return Corners.TopRight | Corners.BottomRight;
            }

            roundCorners = Corners.None;
            Rectangle myRect = this.Rect;
            // The right edge is detected by comparing right coordinates: an element spanning 80 to
            // 100 inside a group spanning 0 to 100 gives 100 == 100, so isRightEdge is true.
            isRightEdge = myRect.Right == parentButtonGroupUIElement.Rect.Right;

            if (isRightEdge && popupTool == null)
            {
                roundCorners |= Corners.TopRight | Corners.BottomRight;
            }

            return roundCorners;
        }
    }
}
