using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>
    /// Parameter class used in UIElement.DrawElement
    /// </summary>
    public struct UIElementDrawParams
    {
        private ControlUIElementBase controlElement;
        private UIElement element;
        internal DrawCache draw;
        private System.Drawing.Rectangle invalidRect;
        private DrawPhase drawPhase;
        private bool textNeedsClipping;
        private bool usesThemes;
        private bool forceDrawAsFocused;
        internal System.Drawing.Region themedElementRegion;
        private TextRenderingMode textRenderingMode;
        private bool cachedElementEnabled;
        private bool drawingTransition;

        /// <summary>
        /// The appearance data used when drawing the element.
        /// </summary>
        public AppearanceData AppearanceData;

        /// <summary>
        /// Public constructor for UIElementDrawParams.
        /// </summary>
        /// <param name="element">the UIElement associated with the drawing params</param>
        /// <param name="drawCache">the DrawCache object associated with the drawing params</param>
        /// <param name="invalidRect">the invalid rect associated with the drawing params</param>
        /// <param name="appearanceData">the AppearanceData object associated with the drawing params</param>
        /// <param name="textNeedsClipping">
        /// Flag indicating whether the text being drawn by the UIElement requires specific clipping calculations.
        /// </param>
        /// <param name="usesThemes">Flag indicating whether the current environment and operating system support themes</param>
        /// <param name="forceDrawAsFocused">A flag indicating whether the element should be drawn as if it is focused</param>
        public UIElementDrawParams(UIElement element, DrawCache drawCache, System.Drawing.Rectangle invalidRect,
            ref AppearanceData appearanceData, bool textNeedsClipping, bool usesThemes,
            bool forceDrawAsFocused)
        {
            if (element == null)
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_16"));

            if (drawCache == null)
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_17"));

            this.controlElement = element.ControlElement;
            this.element = element;
            this.draw = drawCache;
            this.AppearanceData = appearanceData;
            this.drawPhase = Infragistics.Win.DrawPhase.BeforeDrawElement;
            this.textNeedsClipping = textNeedsClipping;
            this.usesThemes = usesThemes;
            this.forceDrawAsFocused = forceDrawAsFocused;
            this.themedElementRegion = null;
            this.textRenderingMode = this.controlElement.TextRenderingMode;
            this.cachedElementEnabled = this.element.Enabled;
            this.drawingTransition = false;

            Rectangle elementRect = this.element.Rect;
            this.invalidRect = System.Drawing.Rectangle.Intersect(elementRect, invalidRect);
            this.embeddableElementBase = null;
            this.draw.InitAreas(elementRect, this.invalidRect);
            this.shouldDrawWithGlow = false;
        }

        /// <summary>
        /// Returns the TextRenderingMode to use when drawing text. This value
        /// initially defaults to the <see cref="UltraControlBase.TextRenderingMode"/>
        /// property of the <see cref="ControlUIElementBase"/>, but if a TextRenderingMode is
        /// set on an embedded editor, the TextRenderingMode on the editor will be used before
        /// the TextRenderingMode on the parent <see cref="UltraControlBase"/>.
        /// </summary>
        public TextRenderingMode TextRenderingMode
        {
            get { return this.textRenderingMode; }
        }

        /// <summary>
        /// Used to initialize the corresponding UIElement for a particular drawParams when calling PositionChildElements.
        /// This ensures that we use a single discription for each UIElement.
        /// </summary>
        /// <param name="element">The UIElement to reinit the draw params with.</param>
        /// <param name="invalidRect">The invalid rect for the element.</param>
        public void InitUIElement(UIElement element, Rectangle invalidRect)
        {
            this.element = element;
            this.invalidRect = invalidRect;
            this.cachedElementEnabled = this.element.Enabled;

            EmbeddableUIElementBase embeddableUIElementBase = this.element as EmbeddableUIElementBase;
            if ( !(embeddableUIElementBase is null) && embeddableUIElementBase.Owner != null)
            {
                TextRenderingMode mode = embeddableUIElementBase.Owner.GetTextRenderingMode(embeddableUIElementBase.OwnerContext);

                if ( !(mode == Infragistics.Win.TextRenderingMode.Default))
                    this.textRenderingMode = mode;
            }

            Infragistics.Win.IElementSupportsGlass elementSupportsGlass = this.element as Infragistics.Win.IElementSupportsGlass;
            if (elementSupportsGlass != null)
                this.shouldDrawWithGlow = elementSupportsGlass.ShouldDrawTextWithGlow;

            Region themedElementRegion = this.element.ThemedElementRegion;
            if (themedElementRegion != null)
            {
                if (this.themedElementRegion != null)
                    themedElementRegion.Intersect(this.themedElementRegion);

                this.themedElementRegion = themedElementRegion;
            }

            // Cache the first embeddable element.
            // 
            if (this.embeddableElementBase == null && this.element is EmbeddableUIElementBase)
                this.embeddableElementBase = (EmbeddableUIElementBase)this.element;
        }

        internal void ReInitParams(UIElement element, ref AppearanceData appearanceData)
        {
            this.element = element;
            this.AppearanceData = appearanceData;
            this.drawPhase = Infragistics.Win.DrawPhase.BeforeDrawElement;
            this.cachedElementEnabled = this.element.Enabled;
        }



        /// <summary>
        /// Returns the drawing phase for the current drawing
        /// </summary>
        public DrawPhase DrawPhase { get { return this.drawPhase; } }

        internal void SetDrawPhase(DrawPhase phase) { this.drawPhase = phase; }

        /// <summary>
        /// Returns the font to use when drawing strings
        /// </summary>
        public System.Drawing.Font Font { get { return this.draw.GetFont(ref this); } }

        internal bool IsPrint { get { return this.draw.IsPrint; } }
        internal bool IsElementEnabled { get { return this.cachedElementEnabled; } }
        internal bool TextNeedsClipping { get { return this.textNeedsClipping; } }

        /// <summary>
        /// Returns a value indicating if per pixel alpha blending is supported.
        /// </summary>
        /// <see cref="DrawCache.IsAlphaBlendingSupported"/>
        public bool IsAlphaBlendingSupported { get { return this.draw.IsAlphaBlendingSupported; } }

        /// <summary>
        /// Returns true if the current environment and operating system support themes.
        /// </summary>
        public bool UsesThemes { get { return this.usesThemes; } }


        /// <summary>
        /// Returns true if the element should be drawn as if it is focused. This is used when
        /// a subclass of UIElement contains other UIElements renders the focus indicator.
        /// </summary>
        public bool ForceDrawAsFocused { get { return this.forceDrawAsFocused; } }



        internal IntPtr NativeDC
        {
            get
            {
                return this.draw.GetNativeDC(ref this);
            }
        }

        /// <summary>
        /// Returns the corresponding graphics object.
        /// </summary>
        public System.Drawing.Graphics Graphics
        {
            get 
            { 
                return this.draw.GetGraphics(ref this);
            }
        }

        /// <summary>
        /// Return the alpha level based on the current drawing phase setting.
        /// The alpha level is based on the alpha setting on the element's
        /// appearance for the specific phase, provided that the alpha 
        /// is not set to null.  If it is null then we use the alpha
        /// level setting instead.  In that case, if it is 0 (the default) then 
        /// we will use 255 to simulate the classic scenario of drawing
        /// fully opaque.  If it is greater than zero we use that value.
        /// </summary>
        public short DrawPhaseAlphaLevel
        {
            get
            {
                short alphaLevel = 255;

                Alpha alpha = Alpha.Opaque;

                switch (this.drawPhase)
                {
                    case Infragistics.Win.DrawPhase.BeforeDrawTheme:
                        alpha = this.AppearanceData.ThemedElementAlpha;
                        break;

                    case Infragistics.Win.DrawPhase.BeforeDrawBackColor:
                    case Infragistics.Win.DrawPhase.AfterDrawBackColor:
                        alpha = this.AppearanceData.BackColorAlpha;
                        break;

                    case Infragistics.Win.DrawPhase.BeforeDrawImageBackground:
                    case Infragistics.Win.DrawPhase.AfterDrawImageBackground:

                        if (this.draw.PreventBackgroundRendering)
                            return 0;

                        alpha = this.AppearanceData.ImageBackgroundAlpha;
                        break;

                    case Infragistics.Win.DrawPhase.BeforeDrawBorders:
                    case Infragistics.Win.DrawPhase.AfterDrawBorders:
                        alpha = this.AppearanceData.BorderAlpha;
                        break;

                    case Infragistics.Win.DrawPhase.BeforeDrawImage:
                    case Infragistics.Win.DrawPhase.AfterDrawImage:
                        alpha = this.AppearanceData.ImageAlpha;
                        break;

                    case Infragistics.Win.DrawPhase.BeforeDrawForeground:
                    case Infragistics.Win.DrawPhase.AfterDrawForeground:
                        alpha = this.AppearanceData.ForegroundAlpha;
                        break;
                }

                switch (alpha)
                {
                    case Alpha.Opaque:
                        alphaLevel = 255;
                        break;

                    case Alpha.Transparent:
                        alphaLevel = 0;
                        break;

                    default:
                        if (this.AppearanceData.AlphaLevel > 0)
                            alphaLevel = this.AppearanceData.AlphaLevel;
                        else
                            alphaLevel = 255;
                        break;
                }

                return alphaLevel;
            }
        }

        

        /// <summary>
        /// Returns a solid brush for drawing background colors.
        /// </summary>
        public System.Drawing.Brush BackBrush
        {
            get 
            { 
                Color color = this.AppearanceData.GetBackColor(this.cachedElementEnabled);
                color = this.GetAlphaBlendColor(color);
                return this.draw.GetBackBrush(color); 
            }
        }

        /// <summary>
        /// Returns a pen to use in drawing.
        /// </summary>
        /// <param name="penType">Determines how the pen is to be modified from the 
        /// color specified.
        /// </param>
        /// <param name="color">Specifies the color 
        /// with which to create the pen or brush.</param>
        public System.Drawing.Pen GetPen(DrawCache.PenType penType, System.Drawing.Color color)
        {
            return this.draw.GetPen(penType, this.GetAlphaBlendColor(Utilities.GetNonSystemColor(color)));
        }

        /// <summary>
        /// Returns a solid brush for drawing text.
        /// </summary>
        public System.Drawing.Brush TextBrush
        {
            get 
            { 
                Color color = this.AppearanceData.GetForeColor(this.cachedElementEnabled);
                color = this.GetAlphaBlendColor(color);
                return this.draw.GetTextBrush(color); 
            }
        }

        /// <summary>
        /// Draws the borders of a 3D style button.
        /// </summary>
        /// <param name="buttonStyle">The button style setting</param>
        /// <param name="buttonState">The button current state setting</param>
        public void DrawButtonBorders(UIElementButtonStyle buttonStyle, UIElementButtonState buttonState)
        {
            this.DrawButtonBorders(buttonStyle, buttonState, this.element.BorderSides, this.element.Rect, this.InvalidRect);
        }

        /// <summary>
        /// Draws the borders of a 3D style button.
        /// </summary>
        /// <param name="buttonStyle">The button style setting</param>
        /// <param name="buttonState">The button current state setting</param>
		/// <param name="sides">The sides of the button to draw</param>
        public void DrawButtonBorders(UIElementButtonStyle buttonStyle, UIElementButtonState buttonState, Border3DSide sides)
        {
            this.DrawButtonBorders(buttonStyle, buttonState, sides, this.element.Rect, this.InvalidRect);
        }

        /// <summary>
        /// Draws the borders of a 3D style button.
        /// </summary>
		/// <param name="buttonStyle">The button style setting</param>
		/// <param name="buttonState">The button current state setting</param>
		/// <param name="sides">The sides of the button to draw</param>
        /// <param name="rect">The rectangle to draw the button in</param>
        /// <param name="clipRect">The area to clip the button drawing inside of.</param>
        public void DrawButtonBorders(UIElementButtonStyle buttonStyle, UIElementButtonState buttonState, Border3DSide sides, Rectangle rect, Rectangle clipRect)
        {
            this.DrawButtonBorders(buttonStyle, buttonState, sides, rect, clipRect, false);
        }

        /// <summary>
        /// Draws the borders of a 3D style button.
        /// </summary>
        /// <param name="buttonStyle">The button style setting</param>
        /// <param name="buttonState">The button current state setting</param>
        /// <param name="sides">The sides of the button to draw</param>
        /// <param name="rect">The rectangle to draw the button in</param>
        /// <param name="clipRect">The area to clip the button drawing inside of.</param>
        /// <param name="isDefault">is this button the control's default button</param>
        public void DrawButtonBorders(UIElementButtonStyle buttonStyle, UIElementButtonState buttonState, Border3DSide sides, Rectangle rect, Rectangle clipRect, bool isDefault)
        {
            Color borderColor3DBase = this.AppearanceData.BorderColor3DBase;
            if (borderColor3DBase.IsEmpty)
            {
                // cycle through the appearances to see if given appearance contains a BackcolorDisabled
                borderColor3DBase = this.AppearanceData.GetBackColor(this.cachedElementEnabled);
                if (borderColor3DBase.IsEmpty || borderColor3DBase ==  Color.Transparent)
                    borderColor3DBase = SystemColors.Control;
            }

            Color borderColor = this.AppearanceData.BorderColor;

            if (borderColor.IsEmpty)
            {
                borderColor = SystemColors.WindowFrame;
            }

            borderColor = this.GetAlphaBlendColor(borderColor);
            borderColor3DBase = this.GetAlphaBlendColor(borderColor3DBase);
            DrawUtility.DrawButtonBorders(this.Graphics, buttonStyle, buttonState, sides, borderColor3DBase, borderColor, rect, this.invalidRect,
                                          this.ControlElement.UltraControl.IsFlatMode, null, isDefault, this.draw, this.draw.IsPrint, this.AppearanceData.BorderColor2);
        }

        /// <summary>
        /// Draws the borders specified by the associated Element.
        /// </summary>
        public void DrawBorders()
        {
            this.DrawBorders(this.element.BorderStyle, this.element.BorderSides, this.element.Rect);
        }

        /// <summary>
        /// Draws the borders using an alternate border style.
        /// </summary>
        /// <param name="style">The border style to use to draw the borders</param>
        /// <param name="sides">The sides to draw</param>
        public void DrawBorders(UIElementBorderStyle style, Border3DSide sides)
        {
            this.DrawBorders(style, sides, this.element.Rect);
        }

        /// <summary>
        /// Draws the borders using an alternate rect.
        /// </summary>
        /// <param name="style">The border style to use to draw the borders</param>
        /// <param name="sides">The sides to draw</param>
        /// <param name="rect">The alternate rect to draw the borders</param>
        public void DrawBorders(UIElementBorderStyle style, Border3DSide sides, Rectangle rect)
        {
            if ((sides == (Border3DSide)0) ||
                (style == UIElementBorderStyle.None) ||
                (style == UIElementBorderStyle.Default))
            {
                return;
            }

            Color borderColor = this.AppearanceData.BorderColor;
            Color borderColor2 = this.AppearanceData.BorderColor2;
            Color borderColor3DBase = this.AppearanceData.BorderColor3DBase;

            bool elementEnabled = this.cachedElementEnabled;
			
			if (borderColor.IsEmpty)
                borderColor = this.AppearanceData.GetForeColor(elementEnabled);

            if (borderColor2.IsEmpty)
                borderColor2 = this.AppearanceData.GetForeColor(elementEnabled);

            this.DrawBorders(style, sides, borderColor, borderColor2, borderColor3DBase, rect, this.InvalidRect);
        }

        /// <summary>
        /// Draws the borders using an alternate color and rect.
        /// </summary>
        /// <param name="style">The border style to use to draw the borders</param>
        /// <param name="sides">The sides to draw</param>
        /// <param name="borderColor">The alternate border color to use in drawing the borders</param>
        /// <param name="rect">The alternate rect to draw the borders</param>
        /// <param name="clipRect">The clipRect to draw the borders inside</param>
        public void DrawBorders(UIElementBorderStyle style, Border3DSide sides, Color borderColor, Rectangle rect, Rectangle clipRect)
        {
            if ((sides == (Border3DSide)0) ||
                (style == UIElementBorderStyle.None) ||
                (style == UIElementBorderStyle.Default))
            {
                return;
            }

            Color borderColor3DBase = this.AppearanceData.BorderColor3DBase;
            this.DrawBorders(style, sides, borderColor, borderColor3DBase, rect, clipRect);
        }

        /// <summary>
        /// Draws the borders using a color and rect.
        /// </summary>
        /// <param name="style">The border style to use to draw the borders</param>
        /// <param name="sides">The sides to draw</param>
        /// <param name="borderColor">The alternate border color to use in drawing the borders</param>
        /// <param name="borderColor3DBase">The alternate 3DBase color to use in drawing the 3D borders</param>
        /// <param name="rect">The alternate rect to draw the borders</param>
        /// <param name="clipRect">The clipRect to draw the borders inside</param>
        public void DrawBorders(UIElementBorderStyle style, Border3DSide sides, Color borderColor, Color borderColor3DBase, Rectangle rect, Rectangle clipRect)
        {
            DrawBorders(style, sides, Corners.All, borderColor, borderColor3DBase, rect, clipRect);
        }

        /// <summary>
        /// Draws the borders using a color and rect.
        /// </summary>
        /// <param name="style">The border style to use to draw the borders</param>
        /// <param name="sides">The sides to draw</param>
        /// <param name="roundedCorners">The rounded corners</param>
        /// <param name="borderColor">The alternate border color to use in drawing the borders</param>
        /// <param name="borderColor3DBase">The alternate 3DBase color to use in drawing the 3D borders</param>
        /// <param name="rect">The alternate rect to draw the borders</param>
        /// <param name="clipRect">The clipRect to draw the borders inside</param>
        public void DrawBorders(UIElementBorderStyle style, Border3DSide sides, Corners roundedCorners, Color borderColor, Color borderColor3DBase, Rectangle rect, Rectangle clipRect)
        {
            DrawBorders(style, sides, roundedCorners, borderColor, borderColor, borderColor3DBase, rect, clipRect);
        }

        /// <summary>
        /// Draws the borders using a color and rect.
        /// </summary>
        /// <param name="style">The border style to use to draw the borders</param>
        /// <param name="sides">The sides to draw</param>
        /// <param name="borderColor">The alternate border color to use in drawing the borders</param>
        /// <param name="borderColor2">The alternate outer border color to use in drawing the borders</param>
        /// <param name="borderColor3DBase">The alternate 3DBase color to use in drawing the 3D borders</param>
        /// <param name="rect">The alternate rect to draw the borders</param>
        /// <param name="clipRect">The clipRect to draw the borders inside</param>
        public void DrawBorders(UIElementBorderStyle style, Border3DSide sides, Color borderColor, Color borderColor2, Color borderColor3DBase, Rectangle rect, Rectangle clipRect)
        {
            DrawBorders(style, sides, Corners.All, borderColor, borderColor2, borderColor3DBase, rect, clipRect);
        }

        /// <summary>
        /// Draws the borders using a color and rect.
        /// </summary>
        /// <param name="style">The border style to use to draw the borders</param>
        /// <param name="sides">The sides to draw</param>
        /// <param name="roundedCorners">The rounded corners</param>
        /// <param name="borderColor">The alternate border color to use in drawing the borders</param>
        /// <param name="borderColor2">The alternate outer border color to use in drawing the borders</param>
        /// <param name="borderColor3DBase">The alternate 3DBase color to use in drawing the 3D borders</param>
        /// <param name="rect">The alternate rect to draw the borders</param>
        /// <param name="clipRect">The clipRect to draw the borders inside</param>
        public void DrawBorders(UIElementBorderStyle style, Border3DSide sides, Corners roundedCorners, Color borderColor, Color borderColor2, Color borderColor3DBase, Rectangle rect, Rectangle clipRect)
        {
            if (borderColor3DBase.IsEmpty)
            {
                // cycle through the appearances to see if given appearance contains a BackcolorDisabled
                borderColor3DBase = this.AppearanceData.GetBackColor(this.cachedElementEnabled);
                if (borderColor3DBase.IsEmpty || borderColor3DBase ==  Color.Transparent)
                    borderColor3DBase = SystemColors.Control;
            }

            borderColor = GetAlphaBlendColor(borderColor);
            borderColor3DBase = GetAlphaBlendColor(borderColor3DBase);
            
            DrawUtility.DrawBorders(this.Graphics, style, sides, roundedCorners,
                borderColor, borderColor2,
                borderColor3DBase, rect, clipRect, this.ControlElement.UltraControl.IsFlatMode, this.draw, this.draw.IsPrint);
        }

        /// <summary>
        /// Draws the borders using a precreated pen set.
        /// </summary>
        /// <param name="style">The border style to use to draw the borders</param>
        /// <param name="sides">The sides to draw</param>
        /// <param name="roundedCorners">The rounded corners</param>
        /// <param name="outerLeftTopPen">The pen for the outer left and top borders</param>
        /// <param name="outerRightBottomPen">The pen for the outer right and bottom borders</param>
        /// <param name="innerLeftTopPen">The pen for the inner left and top borders</param>
        /// <param name="innerRightBottomPen">The pen for the inner right and bottom borders</param>
        /// <param name="rect">The alternate rect to draw the borders</param>
        /// <param name="clipRect">The clipRect to draw the borders inside</param>
        public void DrawBorders(UIElementBorderStyle style, Border3DSide sides, Corners roundedCorners, Pen outerLeftTopPen, Pen outerRightBottomPen, Pen innerLeftTopPen, Pen innerRightBottomPen, Rectangle rect, Rectangle clipRect)
        {
            DrawUtility.DrawBorders(this.Graphics, style, sides, roundedCorners,
                outerLeftTopPen, outerRightBottomPen,
                innerLeftTopPen, innerRightBottomPen, rect, clipRect, this.ControlElement.UltraControl.IsFlatMode, this.draw, this.draw.IsPrint);
        }


        /// <summary>
        /// Draws the region with the background color 
        /// </summary>
        /// <param name="rect">The rectangle to draw the background color onto</param>
        public void DrawBackColor(Rectangle rect)
        {
            this.draw.DrawBackColor(this.ControlElement != null ? this.ControlElement.Control : null, 
                this.Graphics, ref this.AppearanceData, this.element.Rect, 
                rect, this.cachedElementEnabled, this.AlphaBlendMode);
        }

        /// <summary>
        /// Draws the region with the background color 
        /// </summary>
        /// <param name="appearance">The appearance data used to draw the background</param>
        /// <param name="rect">The rectangle to draw the background color onto</param>
        /// <param name="invalidRect">the invalid rectangle</param>
        /// <param name="enabled">the enabled state of the element</param>
        public void DrawBackColor(ref AppearanceData appearance, Rectangle rect, Rectangle invalidRect, bool enabled)
        {
            Control tempControl = this.ControlElement != null ? this.ControlElement.Control : null;

            this.draw.DrawBackColor(tempControl, this.Graphics, ref appearance, rect, invalidRect, enabled, this.AlphaBlendMode);
        }

        /// <summary>
        /// Draws the region with the background color using the specified blend.
        /// </summary>
        /// <param name="appearance">The appearance data used to draw the background</param>
        /// <param name="rect">The rectangle to draw the background color onto</param>
        /// <param name="invalidRect">the invalid rectangle</param>
        /// <param name="enabled">the enabled state of the element</param>
        /// <param name="blend">The blend used for gradients</param>
        public void DrawBackColor(ref AppearanceData appearance, Rectangle rect, Rectangle invalidRect, bool enabled, Blend blend)
        {
            Control tempControl = this.ControlElement != null ? this.ControlElement.Control : null;

            DrawUtility.DrawBackColor(tempControl, this.Graphics, ref appearance, rect, invalidRect, enabled, this.draw, this.AlphaBlendMode, blend);
        }

        /// <summary>
        /// Returns the corresponding ControlUIElementBase this parameter object was created with.
        /// </summary>
        public ControlUIElementBase ControlElement { get { return this.controlElement; } }
        
        /// <summary>
        /// Returns the corresponding UIElement this parameter object was created with.
        /// </summary> 
        public UIElement Element { get { return this.element; } }
        
        /// <summary>
        /// Returns the part of the element that is drawn.
        /// </summary> 
        public System.Drawing.Rectangle InvalidRect { get { return this.invalidRect; } }

        /// <summary>
        /// Draws an arrow indicator with the given orientation onto the canvas within the specified
        /// cell and button state.
        /// </summary>
        /// <param name="direction">The orientation of the indicator to be drawn</param>
        /// <param name="rect">The cell the indicator will be drawn in</param>
        /// <param name="buttonState">The button state of the cell in which the indicator will be drawn</param>
        public void DrawArrowIndicator(ScrollButton direction, Rectangle rect, UIElementButtonState buttonState)
        {
            this.DrawArrowIndicator(direction, rect, rect.Size, buttonState, true);
        }

        /// <summary>
        /// Draws an arrow indicator with the given orientation onto the canvas within the specified cell and offset.
        /// </summary>
        /// <param name="direction">The orientation of the indicator to be drawn</param>
        /// <param name="rect">The cell the indicator will be drawn in</param>
        /// <param name="offsetSize">An offset to adjust the drawing of the indicator</param>
        /// <param name="baseOnSystemSize">Flag indicating whether the indicator should be scaled to the system scroll bar size</param>
        /// <param name="isMinMax">Flag indicating if the sizing is for min/max buttons</param>
        public void DrawArrowIndicator(ScrollButton direction, Rectangle rect, Size offsetSize, bool baseOnSystemSize, bool isMinMax)
        {
            this.DrawArrowIndicator(direction, rect, rect.Size, offsetSize, baseOnSystemSize, isMinMax);
        }

        /// <summary>
        /// Draws an arrow indicator with the given orientation onto the canvas within the specified
        /// cell and button state.
        /// </summary>
        /// <param name="direction">The orientation of the indicator to be drawn</param>
        /// <param name="rect">The cell the indicator will be drawn in</param>
        /// <param name="maxSize">The max size of the indicator</param>
        /// <param name="buttonState">The button state of the cell in which the indicator will be drawn</param>
        /// <param name="baseOnSystemScrollBarSize">Flag indicating whether the indicator should be scaled to the system scroll bar size</param>
        public void DrawArrowIndicator(ScrollButton direction, Rectangle rect, Size maxSize, UIElementButtonState buttonState, bool baseOnSystemScrollBarSize)
        {
            Size offsetSize = DrawCache.GetButtonImageOffset(buttonState, DrawUtility.AdjustedButtonStyle(UIElementButtonStyle.Button, this.element), UIElementButtonType.PushButton);
            this.DrawArrowIndicator(direction, rect, maxSize, offsetSize, baseOnSystemScrollBarSize, false);
        }

        /// <summary>
        /// Draws an arrow indicator with the given orientation onto the canvas within the specified
        /// cell and button state.
        /// </summary>
        /// <param name="direction">The orientation of the indicator to be drawn</param>
        /// <param name="rect">The cell the indicator will be drawn in</param>
        /// <param name="maxSize">The max size of the indicator</param>
        /// <param name="buttonState">The button state of the cell in which the indicator will be drawn</param>
        /// <param name="buttonStyle">The button style of the cell in which the indicator will be drawn</param>
        /// <param name="buttonType">The button type of the cell in which the indicator will be drawn</param>
        /// <param name="baseOnSystemScrollBarSize">Flag indicating whether the indicator should be scaled to the system scroll bar size</param>
        /// <param name="isMinMax">Flag indicating if the sizing is for min/max buttons</param>
        public void DrawArrowIndicator(ScrollButton direction, Rectangle rect, Size maxSize, UIElementButtonState buttonState, UIElementButtonStyle buttonStyle, UIElementButtonType buttonType, bool baseOnSystemScrollBarSize, bool isMinMax)
        {
            Size offsetSize = DrawCache.GetButtonImageOffset(buttonState, DrawUtility.AdjustedButtonStyle(buttonStyle, this.element), buttonType);
            this.DrawArrowIndicator(direction, rect, maxSize, offsetSize, baseOnSystemScrollBarSize, isMinMax);
        }

        
        /// <summary>
        /// Draws an arrow indicator with the given orientation onto the canvas within the specified
        /// cell and button state.
        /// </summary>
        /// <param name="direction">The orientation of the indicator to be drawn</param>
        /// <param name="rect">The cell the indicator will be drawn in</param>
        /// <param name="maxSize">The max size of the indicator</param>
        /// <param name="buttonState">The button state of the cell in which the indicator will be drawn</param>
        /// <param name="buttonStyle">The button style of the cell in which the indicator will be drawn</param>
        /// <param name="buttonType">The button type of the cell in which the indicator will be drawn</param>
        /// <param name="baseOnSystemScrollBarSize">Flag indicating whether the indicator should be scaled to the system scroll bar size</param>
        /// <param name="isMinMax">Flag indicating if the sizing is for min/max buttons</param>
        /// <param name="outlineOnly">Flag indicating only the outline of the arrow should be drawn</param>
        public void DrawArrowIndicator(ScrollButton direction, Rectangle rect, Size maxSize, 
            UIElementButtonState buttonState, UIElementButtonStyle buttonStyle, 
            UIElementButtonType buttonType, bool baseOnSystemScrollBarSize, 
            bool isMinMax, bool outlineOnly)
        { 
            Size offsetSize = DrawCache.GetButtonImageOffset(
                buttonState, 
                DrawUtility.AdjustedButtonStyle(buttonStyle, this.element), 
                buttonType);

            this.DrawArrowIndicator(direction, rect, maxSize, offsetSize, baseOnSystemScrollBarSize, isMinMax, outlineOnly);
        }

        /// <summary>
        /// Draws an arrow indicator with the given orientation onto the canvas within the specified cell and offset.
        /// </summary>
        /// <param name="direction">The orientation of the indicator to be drawn</param>
        /// <param name="rect">The cell the indicator will be drawn in</param>
        /// <param name="maxSize">The max size of the indicator</param>
        /// <param name="offsetSize">An offset to adjust the drawing of the indicator</param>
        /// <param name="baseOnSystemScrollBarSize">Flag indicating whether the indicator should be scaled to the system scroll bar size</param>
        /// <param name="isMinMax">Flag indicating if the sizing is for min/max buttons</param>
        public void DrawArrowIndicator(ScrollButton direction, Rectangle rect, Size maxSize, Size offsetSize, bool baseOnSystemScrollBarSize, bool isMinMax)
        {
            this.DrawArrowIndicator(direction, rect, maxSize, offsetSize, baseOnSystemScrollBarSize, isMinMax, false);
        }

        /// <summary>
        /// Draws an arrow indicator with the given orientation onto the canvas within the specified cell and offset.
        /// </summary>
        /// <param name="direction">The orientation of the indicator to be drawn</param>
        /// <param name="rect">The cell the indicator will be drawn in</param>
        /// <param name="maxSize">The max size of the indicator</param>
        /// <param name="offsetSize">An offset to adjust the drawing of the indicator</param>
        /// <param name="baseOnSystemScrollBarSize">Flag indicating whether the indicator should be scaled to the system scroll bar size</param>
        /// <param name="isMinMax">Flag indicating if the sizing is for min/max buttons</param>
        /// <param name="outlineOnly">Flag indicating only the outline of the arrow should be drawn</param>
        public void DrawArrowIndicator(ScrollButton direction, Rectangle rect, Size maxSize, Size offsetSize, bool baseOnSystemScrollBarSize, bool isMinMax, bool outlineOnly)
        {
            Color foreColor = this.AppearanceData.GetForeColor(this.cachedElementEnabled);

            Color backColor = outlineOnly == true ? Color.Transparent : foreColor;

            foreColor = this.GetAlphaBlendColor(foreColor);
            backColor = this.GetAlphaBlendColor(backColor);

            if (baseOnSystemScrollBarSize == true)
            {
                maxSize.Width = Math.Min(maxSize.Width, SystemInformation.VerticalScrollBarWidth);
                maxSize.Height = Math.Min(maxSize.Height, SystemInformation.HorizontalScrollBarHeight);
            }
            this.draw.DrawArrowIndicator(this.Graphics, rect, maxSize, direction, offsetSize, foreColor, backColor, isMinMax);
        }

        internal void DrawXPStyleArrowIndicator(ScrollButton direction, UIElementButtonState buttonState, Rectangle rect)
        {
            Color foreColor = this.AppearanceData.GetForeColor(this.cachedElementEnabled);
            foreColor = this.GetAlphaBlendColor(foreColor);
            Size offsetSize = new Size(0, 0);

            if (buttonState == UIElementButtonState.MouseDownAndOver)
                offsetSize = new Size(1, 1);

            this.draw.DrawXPStyleArrowIndicator(this.Graphics, rect, direction, offsetSize, foreColor);
        }

        /// <summary>
        /// Draws an image onto the canvas in the specified cell at the element level opacity setting.
        /// </summary>
        /// <param name="image">The Image to be drawn</param>
        /// <param name="rect">The cell the image will be drawn in</param>
        /// <param name="scaled">Flag indicating whether the image will be scaled to the size specified by the width/height parameters</param>
        /// <param name="imgAttributes">The image attributes to be used when drawing the image</param>
        /// <param name="maintainAspectRatio">Flag indicating whether the image's aspect ratio should be maintained while scaling to the width/height specified by the width/hieght parameters</param>
        /// <param name="drawBorderShadow">Flag indicating whether a shadow should be drawn around the image. This is a typically used to draw around thumbnails.</param>
        /// <param name="shadowColor">The starting color used when drawing the shadow outline around the specified rect.</param>
        /// <param name="startAlpha">Initial alpha level for the shadow.</param>
        /// <param name="endAlpha">Final alpha level for the shadow.</param>
        /// <param name="shadowDepth">Gets or sets the width of the shadow to draw around the image.</param>
        public void DrawImage(Image image, Rectangle rect, bool scaled, System.Drawing.Imaging.ImageAttributes imgAttributes, 
            bool maintainAspectRatio, bool drawBorderShadow, Color shadowColor, byte startAlpha, byte endAlpha, byte shadowDepth)
        {
            if (image == null && this.AppearanceData.Image == null)
                return;

            DrawUtility.DrawImage(this.Graphics, image, ref this.AppearanceData, this.draw.AlphaBlendMode, scaled, 
                rect, this.InvalidRect, imgAttributes, maintainAspectRatio, drawBorderShadow, 
                shadowColor, startAlpha, endAlpha, shadowDepth, this.draw.ColorRenderMode);
        }

		/// <summary>
		/// Draws an image onto the canvas in the specified cell at the element level opacity setting.
		/// </summary>
		/// <param name="image">The Image to be drawn</param>
		/// <param name="rect">The cell the image will be drawn in</param>
		/// <param name="scaled">Flag indicating whether the image will be scaled to the size specified by the width/height parameters</param>
		/// <param name="imgAttributes">The image attributes to be used when drawing the image</param>
		/// <param name="maintainAspectRatio">Flag indicating whether the image's aspect ratio should be maintained while scaling to the width/height specified by the width/hieght parameters</param>
		public void DrawImage(Image image, Rectangle rect, bool scaled, System.Drawing.Imaging.ImageAttributes imgAttributes, bool maintainAspectRatio)
		{
			if (image == null && this.AppearanceData.Image == null)
				return;
			
			DrawUtility.DrawImage(this.Graphics, image, ref this.AppearanceData, this.draw.AlphaBlendMode, scaled, rect, this.InvalidRect, imgAttributes, maintainAspectRatio, false, System.Drawing.Color.Empty, 0, 0, 0, this.draw.ColorRenderMode);
		}

        /// <summary>
        /// Draws an image onto the canvas in the specified cell at the element level opacity setting.
        /// </summary>
        /// <param name="image">The Image to be drawn</param>
        /// <param name="rect">The cell the image will be drawn in</param>
        /// <param name="scaled">Flag indicating whether the image will be scaled to the size specified by the width/height parameters</param>
        /// <param name="imgAttributes">The image attributes to be used when drawing the image</param>
        public void DrawImage(Image image, Rectangle rect, bool scaled, System.Drawing.Imaging.ImageAttributes imgAttributes)
        {
            if (image == null && this.AppearanceData.Image == null)
                return;
			
			DrawUtility.DrawImage(this.Graphics, image, ref this.AppearanceData, this.draw.AlphaBlendMode, scaled, rect, this.InvalidRect, imgAttributes, false, false, System.Drawing.Color.Empty, 0, 0, 0, this.draw.ColorRenderMode);
        }

        /// <summary>
        /// Draws an image onto the canvas in the specified cell at the element level opacity setting.
        /// </summary>
        /// <param name="image">The Image to be drawn</param>
        /// <param name="destRect">The location on the canvas to draw the image</param>
        /// <param name="srcRect">The location within the image to capture and draw to the canvas</param>
        /// <param name="imgAttributes">The image attributes to be used when drawing the image</param>
        public void DrawImage(Image image, Rectangle destRect, Rectangle srcRect, System.Drawing.Imaging.ImageAttributes imgAttributes)
        {
            short alpha = DrawUtility.GetAlphaLevel(this.AlphaBlendMode, this.AppearanceData.ImageAlpha, this.DrawPhaseAlphaLevel);
			
			DrawUtility.DrawImage(this.Graphics, image, alpha, destRect, srcRect, this.InvalidRect, imgAttributes, false, this.draw.ColorRenderMode);
        }

		/// <summary>
		/// Draws an image background with support for alpha level blending and image background alignment at the element level opacity setting.
		/// </summary>
		public void DrawImageBackground()
		{
			Rectangle rect;
			
			if (this.AppearanceData.BorderAlpha == Infragistics.Win.Alpha.Transparent)
				rect = Element.Rect;
			else
				rect = Element.RectInsideBorders;

			this.DrawImageBackground(ref this.AppearanceData, rect, this.InvalidRect, this.cachedElementEnabled);
		}

		/// <summary>
		/// Draws an image background with support for alpha level blending and image background alignment at the element level opacity setting.
		/// </summary>
		/// <param name="appearance">The appearance data that provides the background image</param>
		/// <param name="rect">The rectangle to draw the image background into</param>
		/// <param name="invalidRect">the invalid rectangle</param>
		/// <param name="enabled">the enabled state of the element</param>
		public void DrawImageBackground(ref AppearanceData appearance, Rectangle rect, Rectangle invalidRect, bool enabled)
		{
            if (appearance.ImageBackground == null && appearance.ImageBackgroundDisabled == null)
                return;

			if (this.draw.PreventBackgroundRendering)
				return;

			DrawUtility.DrawImageBackground(this.Graphics, ref appearance, this.AlphaBlendMode, 
				invalidRect, this.ControlElement.Control, 
				rect, (System.Drawing.Imaging.ImageAttributes)null, this.draw.ColorRenderMode, enabled );
		}

        /// <summary>
        /// Returns a color that reflects the current alpha level of the element.
        /// </summary>
        /// <param name="color">The color to adjust</param>
        /// <returns>The color with the alpha level of the current drawing phase applied.</returns>
        public Color GetAlphaBlendColor(Color color)
        {
            if (!IsAlphaBlendingSupported)
                return color;

            if (this.draw.AlphaBlendMode == AlphaBlendMode.Standard)
                return color;

            return DrawUtility.GetAlphaBlendColor(color, (byte)this.DrawPhaseAlphaLevel);
        }     

        /// <summary>
        /// Returns the alpha blend mode that will be use when drawing the current element based on the value of Draw.AlphaBlendMode and the AlphaLevel property.
        /// </summary>
        public AlphaBlendMode AlphaBlendMode
        {
            get
            {
                return this.draw.AlphaBlendMode;
            }
        }

		/// <summary>
		/// Draws a focus rectangle on the canvas within the specified cell rectangle using the element level colors.
		/// </summary>
		public void DrawFocusRectangle()
		{
			this.DrawFocusRectangle(Element.RectInsideBorders);
		}
        
        /// <summary>
        /// Draws a focus rectangle on the canvas within the specified cell rectangle
        /// </summary>
        /// <param name="rect">The rectangle to draw the focus rectangle around</param>
        public void DrawFocusRectangle(Rectangle rect)
        {
            this.DrawFocusRectangle(rect, 
                this.AppearanceData.GetForeColor(this.cachedElementEnabled), this.AppearanceData.GetBackColor(this.cachedElementEnabled));
        }

		/// <summary>
		/// Draws a focus rectangle on the canvas within the specified cell rectangle
		/// </summary>
		/// <param name="rect">The rectangle to draw the focus rectangle around</param>
		/// <param name="foreColor">The foreground color of the focus rectangle</param>
		/// <param name="backColor">The background color of the focus rectangle</param>
        public void DrawFocusRectangle(Rectangle rect, Color foreColor, Color backColor)
		{
			// A rectangle of size 0 causes div by 0 errors
			if ( 0 == rect.Width ||
				 0 == rect.Height )
				return;

			foreColor = this.GetAlphaBlendColor(foreColor);
			backColor = this.GetAlphaBlendColor(backColor);

            // Apply a graphics translation to draw the rectangle at the correct location.
            // 
            Graphics graphics = this.Graphics;
            GraphicsTransform gt = GraphicsTransform.CacheGraphicsTransform( graphics, true );
            try 
            {
                GraphicsTransform.TranslateGraphics( graphics, rect.X, rect.Y, System.Drawing.Drawing2D.MatrixOrder.Append );
                rect.Location = Point.Empty;

                ControlPaint.DrawFocusRectangle( graphics, rect, foreColor, backColor );
            } 
            finally 
            {
                if ( null != gt )
                    gt.Dispose( );
            }
		}

		/// <summary>
		/// Creates a SolidBrush from a Color that's appropriate for the current EnabledState
		/// </summary>
		/// <param name="color">The Color that we're generating the SolidBrush from</param>
		/// <returns>A SolidBrush</returns>
		public SolidBrush CreateSolidBrush(Color color)
		{
			color = this.draw.AdjustBackColor(color);

			Color alphaColor = this.GetAlphaBlendColor(color);
            return Utilities.CreateSolidBrush(alphaColor);
		}

        /// <summary>
        /// Creates a HatchBrush from colors that are appropriate for the current EnabledState
        /// </summary>
        /// <param name="hatchStyle">The hatch style of the brush</param>
        /// <param name="foreColor">The foreground color of the brush</param>
        /// <param name="backColor">The background color of the brush</param>
        /// <returns>A HatchBrush</returns>
		public HatchBrush CreateHatchBrush(HatchStyle hatchStyle, Color foreColor, Color backColor)
        {
			foreColor = this.draw.AdjustForeColor(foreColor);
			backColor = this.draw.AdjustBackColor(backColor);

			Color alphaBackColor = this.GetAlphaBlendColor(backColor);
			Color alphaForeColor = this.GetAlphaBlendColor(foreColor);

            return new HatchBrush(hatchStyle, Utilities.GetNonSystemColor(alphaForeColor), Utilities.GetNonSystemColor(alphaBackColor));
        }

		/// <summary>
		/// Draws a Windows-style check box onto the canvas within the specified cell, with the specified button state
		/// </summary>
		/// <param name="rect">The cell the check box will be drawn in</param>
		/// <param name="buttonState">The button state of the checkbox</param>
		public void DrawCheckBox(Rectangle rect, ButtonState buttonState)
		{
			DrawControlPaintGlyph(this.Graphics, ControlPaintGlyph.CheckBox, rect, buttonState, this.DrawPhaseAlphaLevel, this.AlphaBlendMode, this.InvalidRect, this.draw.ColorRenderMode, this.cachedElementEnabled);
		}

		/// <summary>
		/// Draws a Windows-style mixed check box onto the canvas within the specified cell, with the specified button state
		/// </summary>
		/// <param name="rect">The cell the mixed check box will be drawn in</param>
		/// <param name="buttonState">The button state of the mixed checkbox</param>
		public void DrawMixedCheckBox(Rectangle rect, ButtonState buttonState)
		{
			DrawControlPaintGlyph(this.Graphics, ControlPaintGlyph.MixedCheckBox, rect, buttonState, this.DrawPhaseAlphaLevel, this.AlphaBlendMode, this.InvalidRect, this.draw.ColorRenderMode, this.cachedElementEnabled);
		}

		/// <summary>
		/// Draws a Windows-style radio button onto the canvas within the specified cell, with the specified button state
		/// </summary>
		/// <param name="rect">The cell the radio button will be drawn in</param>
		/// <param name="buttonState">The button state of the radio button</param>
		public void DrawRadioButton(Rectangle rect, ButtonState buttonState)
		{
			DrawControlPaintGlyph(this.Graphics, ControlPaintGlyph.RadioButton, rect, buttonState, this.DrawPhaseAlphaLevel, this.AlphaBlendMode, this.InvalidRect, this.draw.ColorRenderMode, this.cachedElementEnabled);
		}

		internal enum ControlPaintGlyph
		{
			CheckBox,
			MixedCheckBox,
			RadioButton,
			CheckBoxChecked,
			CheckBoxUnchecked,
		}

		internal static void DrawControlPaintGlyph(Graphics graphics, ControlPaintGlyph glyph,
			Rectangle rect, ButtonState buttonState, short alphaLevel, AlphaBlendMode alphaBlendMode,
			Rectangle invalidRect, ColorRenderMode colorRenderMode, bool flatMode)
		{
			bool enabled = (buttonState & ButtonState.Inactive) != ButtonState.Inactive;

			// A check box glyph of a given check state is a check box drawn checked or unchecked.
			if (glyph == ControlPaintGlyph.CheckBoxChecked || glyph == ControlPaintGlyph.CheckBoxUnchecked)
			{
				buttonState = glyph == ControlPaintGlyph.CheckBoxChecked
					? buttonState | ButtonState.Checked
					: buttonState & ~ButtonState.Checked;
				glyph = ControlPaintGlyph.CheckBox;
			}

			if (alphaLevel <= 0)
				return;

			if (alphaBlendMode != AlphaBlendMode.Optimized || alphaLevel >= 255)
			{
	            switch(glyph)
	            {
	                case ControlPaintGlyph.CheckBox:
	                    ControlPaint.DrawCheckBox(graphics, rect, buttonState);
	                    return;
	                case ControlPaintGlyph.MixedCheckBox:
	                    DrawMixedCheckBoxHelper(graphics, rect, buttonState);
	                    return;
	                case ControlPaintGlyph.RadioButton:
	                    DrawRadioButtonHelper(graphics, rect, buttonState, enabled);
	                    return;
	            }

				return;
			}

			// Render the glyph into an offscreen bitmap so it can be drawn at the requested alpha level.
			//
			Bitmap bitmap = null;
			Graphics bitmapGraphics = null;

			try
			{
				Rectangle bitmapRect = new Rectangle(Point.Empty, rect.Size);
				bitmap = new Bitmap(rect.Width, rect.Height);
				bitmapGraphics = Graphics.FromImage(bitmap);
				bitmapGraphics.Clear(Color.Magenta);

				switch (glyph)
				{
					case ControlPaintGlyph.CheckBox:
						ControlPaint.DrawCheckBox(bitmapGraphics, bitmapRect, buttonState);
						break;
					case ControlPaintGlyph.MixedCheckBox:
						DrawMixedCheckBoxHelper(bitmapGraphics, bitmapRect, buttonState);
						break;
					case ControlPaintGlyph.RadioButton:
						DrawRadioButtonHelper(bitmapGraphics, bitmapRect, buttonState, enabled);
						break;
				}

				bitmap.MakeTransparent(Color.Magenta);

				DrawUtility.DrawImage(graphics, bitmap, alphaLevel, rect, bitmapRect, invalidRect, (System.Drawing.Imaging.ImageAttributes)null, false, colorRenderMode);
			}
			catch
			{
			}
			finally
			{
				if (bitmapGraphics != null)
					bitmapGraphics.Dispose();

				if (bitmap != null)
					bitmap.Dispose();
			}
		}
		

		/// <summary>
		/// Draws a string on the canvas in the specified cell
		/// </summary>
		/// <param name="destRect">The cell the string will be drawn in</param>
		/// <param name="textToRender">The string to be drawn</param>
		/// <param name="multiline">A flag indicating whether to allow multi-lining of the string</param>
        /// <param name="wrapText">A flag indicating whether text should be allowed to wrap</param>
		public void DrawString(Rectangle destRect, string textToRender, bool multiline, bool wrapText)
		{
			Size textSize;
			Rectangle textArea;
			int charactersRendered;

			this.DrawStringHelper(destRect, textToRender, multiline, wrapText, null, 
				out textSize, out textArea, 
				out charactersRendered);
        }

		private static void GetStringFormatAlignment(HAlign hAlign,
			VAlign vAlign, bool vertical, bool rotated, out StringAlignment alignment,
			out StringAlignment lineAlignment)
		{
			// initialize the alignment values
			//
			alignment			= StringAlignment.Near;
			lineAlignment		= StringAlignment.Near;

			// set the horizontal alignment values
			//
			if (hAlign == HAlign.Left || hAlign == HAlign.Default)
			{
				if (vertical)
				{
					if (rotated)
						lineAlignment = StringAlignment.Near;
					else
                        lineAlignment = StringAlignment.Far;
				}
				else
				{
					if (rotated)
						alignment = StringAlignment.Far;
					else
						alignment = StringAlignment.Near;
				}
			}
			else if (hAlign == HAlign.Center)
			{
				if (vertical)
					lineAlignment = StringAlignment.Center;
				else
					alignment = StringAlignment.Center;
			}
			else if (hAlign == HAlign.Right)
			{
				if (vertical)
				{
					if (rotated)
                        lineAlignment = StringAlignment.Far;
					else
						lineAlignment = StringAlignment.Near;
				}
				else
				{
					if (rotated)
						alignment = StringAlignment.Near;
					else
						alignment = StringAlignment.Far;
				}
			}

			// set the vertical alignment values
			//
			if (vAlign == VAlign.Top || vAlign == VAlign.Default)
			{
				if (vertical)
				{
					if (rotated)
						alignment = StringAlignment.Far;
					else
						alignment = StringAlignment.Near;
				}
				else
				{
					if (rotated)
						lineAlignment = StringAlignment.Far;
					else
						lineAlignment = StringAlignment.Near;
				}
			}

			else if (vAlign == VAlign.Middle)
			{
				if (vertical)
					alignment = StringAlignment.Center;
				else
					lineAlignment = StringAlignment.Center;
			}

			else if (vAlign == VAlign.Bottom)
			{
				if (vertical)
				{
					if (rotated)
						alignment = StringAlignment.Near;
					else
						alignment = StringAlignment.Far;
				}
				else
				{
					if (rotated)
						lineAlignment = StringAlignment.Near;
					else
						lineAlignment = StringAlignment.Far;
				}
			}
		}


		/// <summary>
		/// Draws a string on the canvas in the specified cell
		/// </summary>
		/// <param name="rectInsidePadding">The cell the string will be drawn in</param>
		/// <param name="textToRender">The string to be drawn</param>
		/// <param name="multiline">A flag indicating whether to allow multi-lining of the string</param>
		/// <param name="wrapText">A flag indicating whether text should be allowed to wrap</param>
		/// <param name="textElement">The text element being drawn, if any</param>
		/// <param name="textSize">The text size drawn (width: the widest line; height: sum of all lines)</param>
		/// <param name="textArea">The actual area the text was drawn in</param>
		/// <param name="charactersRendered">Determines how many characters were rendered by this method.</param>
		internal void DrawStringHelper(
			Rectangle rectInsidePadding,
			string textToRender, bool multiline, bool wrapText, 
			TextUIElementBase textElement,
			out Size textSize, out Rectangle textArea,
			out int charactersRendered)
		{
			// initialize the outgoing parameters 
			//
			textSize				 = Size.Empty;					
			textArea				 = Rectangle.Empty;
			charactersRendered		 = 0;
			Graphics  graphics		 = this.Graphics;
			
			if (!multiline && textToRender != null)
			{
				int pos = textToRender.IndexOf('\n');

				if (pos >= 0)
				{
					// If there is a CR/LF, remove it too.
					//
					if (pos > 0 && textToRender[pos-1] == '\r')
						--pos;

					textToRender = textToRender.Substring(0, pos);
				}
			}

			if (textToRender == null || textToRender.Length < 1)
				return;


			// validate that the String fits in the width provided
			//
			Rectangle textDisplayRect = rectInsidePadding;


			// when printing, clip the text to the clip rect of the element
			if (textElement != null
				&& IsPrint
				&& TextNeedsClipping)
				textDisplayRect.Intersect(textElement.ClipRect);

			bool vertical	= false;
			bool rotated	= false;
			bool trackArea		= false;
			bool trackCharactersRendered = false;

			HotkeyPrefix hotkeyPrefix = HotkeyPrefix.None;

			if ( textElement != null )
			{
				vertical				= textElement.VerticalResolved;
				rotated					= textElement.RotatedResolved;
				trackArea				= textElement.TrackTextArea;
				trackCharactersRendered = textElement.TrackCharactersRendered;

				if ( textElement.ToolTipEnabled )
				{
					trackArea = trackCharactersRendered = true;
				}									

				hotkeyPrefix = textElement.HotkeyPrefix;
			}

			if ( controlElement.Control.Site != null &&
				controlElement.Control.Site.DesignMode )
				trackArea = true;

			// set up the string format object
			//
			StringFormat sf = null;
			StringFormatFlags flags = (StringFormatFlags)0;

			StringTrimming trimming = StringTrimming.Character;

			// When printing we don't want to use a StringFormat to trim the
			// string because it seems to mess up the gdi printing.
			//
			bool useDefaultStringFormat = !trackArea
				&& !trackCharactersRendered
				&& !IsPrint;
				
			bool isTabbed = false;
			if (useDefaultStringFormat)
			{
				if (textElement == null || textElement.FirstTabOffset >= 0f)
				{
					if (textToRender.Contains("\t"))
					{
						useDefaultStringFormat = false;
						isTabbed = true;
					}
				}
			}

			if (!wrapText)
				flags |= StringFormatFlags.NoWrap;

			// set up the StringTrimming
			//
            TextTrimming textTrimming = this.AppearanceData.TextTrimming;

			Utilities.TextToStringTrimming(textTrimming, ref trimming);

			bool isLineLimit = Utilities.IsLineLimit(textTrimming);
			if (isLineLimit)
				flags |= StringFormatFlags.LineLimit;

			// create the string format object using the specified settings
			//
			if (!useDefaultStringFormat)
			{
				sf = new StringFormat(flags);

				if (isTabbed && textElement != null)
					sf.SetTabStops(textElement.FirstTabOffset, textElement.TabStops);

				sf.Trimming = trimming;
                sf.HotkeyPrefix = hotkeyPrefix;
			}

			if (textElement != null)
				textElement.InternalAdjustTextDisplayRect(ref textDisplayRect);

			GdiDrawStringFlags gdiFlags = DrawUtility.GetGdiDrawStringFlags(this.IsPrint, this.TextRenderingMode);
			if (rotated || vertical)
				gdiFlags |= GdiDrawStringFlags.DirectionVertical;

			if (textElement != null && textElement.NoPadding)
				gdiFlags |= GdiDrawStringFlags.NoPadding;

			IntPtr hFont = IntPtr.Zero;
			IntPtr hPrevFont = IntPtr.Zero;

			if (this.shouldDrawWithGlow)
			{
				gdiFlags |= GdiDrawStringFlags.ThemedWithGlow;
				hFont = this.Font.ToHfont();
				hPrevFont = NativeWindowMethods.SelectObject(this.NativeDC, hFont);
			}

			// draw the text
			//
			Brush brush = this.TextBrush;

			if (brush != null &&
				textDisplayRect.Width > 0 && textDisplayRect.Height > 0)
			{
				Font font = this.Font;

				if (font != null)
				{
					// some characters might not have drawn. this will
					// ensure that we draw as much text
					// as we can within the alloted space.
					//
					if (this.IsPrint && TextNeedsClipping)
					{
						Size attainableSize;
						Size textDisplaySize = new Size(textDisplayRect.Width, textDisplayRect.Height);
						int charsFitted;
						int linesFilled;

						DrawStringParameters dsp = new DrawStringParameters( graphics, 
						textToRender, font, null,
						new RectangleF( PointF.Empty, textDisplaySize ), 
						sf, gdiFlags, textElement != null ? textElement.TextOrientation : null );

						attainableSize = Size.Ceiling( DrawUtility.MeasureString( ref dsp, out charsFitted, out linesFilled ) );

						textToRender = textToRender.Substring( 0, charsFitted );
					}

					// Limit the length of the string that is passed to GDI+
					//
					if (textToRender.Length > 65535)										
						textToRender = textToRender.Substring(0, 65535);																		
					Rectangle actualRect = textDisplayRect;
					GraphicsTransform gt 	= null;

					try
					{
						// if we are rotating we need to determine the center
						// as well as the angle of rotation
						//
						if (vertical || rotated)
						{
							PointF center;

							// determine the center of rotation
							//
							center = new PointF((textDisplayRect.Width / 2f) + textDisplayRect.X, 
								(textDisplayRect.Height / 2f) + textDisplayRect.Y);

							// determine the angle of rotation
							//
							float rotationAngle;
							if (vertical)
							{
								if (rotated)
									rotationAngle = 270;
								else
								{
									rotationAngle = 90;
								}
							}
							else
							{
								rotationAngle = 180;
							}										

							gt = GraphicsTransform.CacheGraphicsTransform(graphics, true);
							GraphicsTransform.RotateGraphicsAt(graphics, rotationAngle, center);

							// flip the rect back to normal
							//
							if (vertical)
							{
								// Just switch the width and height
								//
								Point p = Point.Ceiling(center);

								actualRect.Width = textDisplayRect.Height;
								actualRect.Height = textDisplayRect.Width;
								actualRect.Y = p.Y - textDisplayRect.Width/2;
								actualRect.X = p.X - textDisplayRect.Height/2;

							}
						}										

						SolidBrush solidBrush	= brush as SolidBrush;
						DrawStringParameters dsParams = new DrawStringParameters( graphics, textToRender, font, solidBrush,
							actualRect, sf, gdiFlags, textElement != null ? textElement.TextOrientation : null );
                        
						
						// if the text needs to be traced, compute the information that is needed from gdi
						//
						if (trackCharactersRendered || trackArea )
						{
							Size measuredSize;
							int linesFilled;

							if ( trackCharactersRendered )
							{
								// use character trimming while measuring so that the
								// number of characters that fit is returned.
                                if ( sf != null )
                                {
                                    StringTrimming origTrimming = sf.Trimming;
                                    sf.Trimming = StringTrimming.Character;
                                    measuredSize = Size.Ceiling( DrawUtility.MeasureString( ref dsParams, out charactersRendered, out linesFilled ) );
                                    sf.Trimming = origTrimming;
                                }
								else
								{
									measuredSize = Size.Ceiling( DrawUtility.MeasureString( ref dsParams, out charactersRendered, out linesFilled ) );
								}
							}
							else
							{
								measuredSize = Size.Ceiling(DrawUtility.MeasureString(ref dsParams));
							}

							// if the text is vertical the width is the
							// height and the height is the width.
							//
							int width, height;
							
							if (!vertical)
							{
								height = measuredSize.Height;
								width = measuredSize.Width;
							}
							else
							{
								height = measuredSize.Width;
								width = measuredSize.Height;
							}
                            
							textSize = new Size(width, height);

							// if we are tracking the area of the string
							// then calculate the area it should have taken.
							//
							textArea = textDisplayRect;

							if ( height < rectInsidePadding.Height )
							{
								textArea.Height = height;
								DrawUtility.AdjustVAlign( this.AppearanceData.TextVAlign, 
									ref textArea, textDisplayRect );
							}

							if ( width < rectInsidePadding.Width )
							{
								textArea.Width = width;
								DrawUtility.AdjustHAlign( this.AppearanceData.TextHAlign, 
									ref textArea, textDisplayRect );
							}
						}


						// determine the alignment values
						//
						StringAlignment stringAlignment;
						StringAlignment lineAlignment;

						GetStringFormatAlignment(
							this.AppearanceData.TextHAlign,
							this.AppearanceData.TextVAlign,
							vertical, rotated, out stringAlignment, out lineAlignment );

						if ( useDefaultStringFormat )
						{
							if (sf != null)
								sf.Dispose();

							sf = null;

                            sf = this.draw.GetCachedStringFormat( flags, stringAlignment, lineAlignment, trimming, hotkeyPrefix );
						}
						else
						{
							// apply the alignment affects
							//
							sf.Alignment = stringAlignment;
							sf.LineAlignment = lineAlignment;
						}

						if (dsParams.Format == null)
							dsParams.Format = sf;

						DrawUtility.DrawString( ref dsParams );
					}
					finally
					{
						if (gt != null)
							gt.Dispose();
					}
				}
			}

			if (!useDefaultStringFormat && sf != null)
				sf.Dispose();

			if (hFont != IntPtr.Zero)
			{
				NativeWindowMethods.SelectObject(this.NativeDC, hPrevFont);
				NativeWindowMethods.DeleteObject(hFont);
			}
		}

        /// <summary>
        /// Draws a button on the screen using an image region to define the button border.
        /// </summary>
        /// <param name="imageRegion">An ImageRegion instance that defines the button border</param>
        /// <param name="buttonStyle">The button's style</param>
        /// <param name="buttonState">The button state</param>
        /// <param name="isDefault">A flag indicating whether the button is the default button on it's container.</param>
        public void DrawButtonRegion(ImageRegion imageRegion, UIElementButtonStyle buttonStyle, UIElementButtonState buttonState, bool isDefault)
        {
            if(imageRegion == null || imageRegion.Region == null)
                return;

            Color borderColor3DBase = this.AppearanceData.BorderColor3DBase;

            if(borderColor3DBase.IsEmpty)
            {
                borderColor3DBase = this.AppearanceData.GetBackColor(this.cachedElementEnabled);
                if(borderColor3DBase.IsEmpty || borderColor3DBase.A == 0)
                    borderColor3DBase = SystemColors.Control;
            }

            Color borderColor = this.AppearanceData.BorderColor;
            if(borderColor.IsEmpty)
                borderColor = SystemColors.WindowFrame;
            
            borderColor = this.GetAlphaBlendColor(borderColor);
            borderColor3DBase = this.GetAlphaBlendColor(borderColor3DBase);
            DrawUtility.DrawButtonBorders(this.Graphics, buttonStyle, buttonState, Border3DSide.All, borderColor3DBase, borderColor, this.element.Rect, 
                this.invalidRect, this.ControlElement.UltraControl.IsFlatMode, imageRegion, isDefault, this.draw, this.draw.IsPrint, this.AppearanceData.BorderColor2);
        }

        internal void DrawImageResource(string resourceName, Type resourceType, System.Drawing.Rectangle srcRect, System.Drawing.Rectangle destRect, System.Drawing.Imaging.ImageAttributes ia)
		{
			Image img = this.draw.GetImageResource(resourceName, resourceType);
			if (img == null)
				return;

			this.DrawImage(img, destRect, srcRect, ia);
		}
		
		/// <summary>
		/// Used to help draw the radiobutton using unsmoothed assets.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="rect"></param>
		/// <param name="buttonState"></param>
		/// <param name="enabled"></param>
		private static void DrawRadioButtonHelper(Graphics graphics, Rectangle rect, ButtonState buttonState, bool enabled)
		{
			if ((buttonState & ButtonState.Flat) == 0)
			{
				ControlPaint.DrawRadioButton(graphics, rect, buttonState);
				return;
			}

			Color backColor = SystemColors.Window;
			Color foreColor = SystemColors.WindowFrame;

			if (!enabled)
				backColor = SystemColors.Control;
			
			Pen pen = new Pen(foreColor);
			Brush brush = new SolidBrush(backColor);
			rect.Inflate(-1, -1);
			graphics.FillEllipse(brush, rect);
			graphics.DrawEllipse(pen, rect);
			pen.Dispose();
			brush.Dispose();
			if ((buttonState & ButtonState.Checked) != 0)
			{
				// The checked marker is a small dot at the center of the radio button
				brush = new SolidBrush(foreColor);
				try
				{
					int offset = 5;
					Rectangle normalPart = new Rectangle(rect.X + offset, rect.Y + offset - 1, 2, 4);
					graphics.FillRectangle(brush, normalPart);
					Rectangle rotatedPart = new Rectangle(rect.X + offset - 1, rect.Y + offset, 4, 2);
					graphics.FillRectangle(brush, rotatedPart);
				}
				finally
				{
					if (brush != null)
						brush.Dispose();
				}
			}
		}
        #region Move From DrawCache

        internal bool DrawingTransition
        {
            get { return this.drawingTransition; }
            set { this.drawingTransition = value; }
        }

        /// <summary>
        /// Indicates whether a transition is being drawn.
        /// </summary>
        public bool IsDrawingTransition { get { return this.drawingTransition; } }
        
        #endregion // Move From DrawCache

        [ThreadStatic()]
        private static CheckBoxImageGlyphInfo office2007CheckBoxGlyphInfo;
        [ThreadStatic()]
        private static RadioButtonImageGlyphInfo office2007RadioButtonGlyphInfo;

        private EmbeddableUIElementBase embeddableElementBase;


        private static void DrawMixedCheckBoxHelper(Graphics graphics, System.Drawing.Rectangle rect, ButtonState buttonState)
        {
            if ((buttonState & ButtonState.Flat) == 0)
            {
                ControlPaint.DrawMixedCheckBox(graphics, rect, buttonState);
                return;
            }

            Rectangle offsetRect = new Rectangle(rect.Location, rect.Size);
            offsetRect.Inflate(-1, -1);

            Region clip = graphics.Clip;
            try
            {
                graphics.IntersectClip(offsetRect);
                ControlPaint.DrawMixedCheckBox(graphics, rect, buttonState);
            }
            finally
            {
                graphics.Clip = clip;

                if (clip != null)
                    clip.Dispose();
            }
        }

        #region NotAppSpecific


        /// <summary>
        /// Returns the check box glyph info for the <see cref="GlyphStyle.Office2007"/> style.
        /// </summary>
        public static CheckBoxImageGlyphInfo Office2007CheckBoxGlyphInfo
        {
            get
            {
                if (UIElementDrawParams.office2007CheckBoxGlyphInfo == null)
                {
                    if (off2007CbStream == null)
                        off2007CbStream = typeof(UIElementDrawParams).Assembly.GetManifestResourceStream("Infragistics.Win.Graphics.Glyphs.CheckBox.Office2007CheckBoxGlyphs.png");

                    Bitmap bmp = (Bitmap)Image.FromStream(off2007CbStream);

                    UIElementDrawParams.office2007CheckBoxGlyphInfo = new CheckBoxImageGlyphInfo(bmp, "Office2007 check box glyphs");
                }

                return UIElementDrawParams.office2007CheckBoxGlyphInfo;
            }
        }

		/// <summary>
		/// Returns the radio button glyph info for the <see cref="GlyphStyle.Office2007"/> style.
		/// </summary>
		public static RadioButtonImageGlyphInfo Office2007RadioButtonGlyphInfo
		{
			get
			{
				if (UIElementDrawParams.office2007RadioButtonGlyphInfo == null)
				{
					if (off2007RbStream == null)
						off2007RbStream = typeof(UIElementDrawParams).Assembly.GetManifestResourceStream("Infragistics.Win.Graphics.Glyphs.RadioButton.Office2007RadioButtonGlyphs.png");

					Bitmap bmp = (Bitmap)Image.FromStream(off2007RbStream);

					UIElementDrawParams.office2007RadioButtonGlyphInfo = new RadioButtonImageGlyphInfo(bmp, "Office2007 radio button glyphs");
				}

				return UIElementDrawParams.office2007RadioButtonGlyphInfo;
			}
		}

		[ThreadStatic()]
        private static Stream off2007CbStream;
        [ThreadStatic()]
        private static Stream off2007RbStream;


        #endregion // NotAppSpecific
    
        #region GlyphRetrieval

		private static GlyphStyle glyphStyle;
		private static StandardGlyphInfo standardCheckBoxGlyphInfo = null;
		private static StandardGlyphInfo standardRadioButtonGlyphInfo = null;
		private static GlyphInfoBase checkBoxGlyphInfo = null;
		private static GlyphInfoBase radioButtonGlyphInfo = null;

        private bool shouldDrawWithGlow;

        private GlyphInfoBase GetGlyphInfo(GlyphType glyphType)
        {
            return GetGlyphInfo(glyphType, this.embeddableElementBase, this.controlElement);
        }

        private void DrawGlyph(GlyphInfoBase glyphInfo, Rectangle destRect, UIElementButtonState uiElementButtonState, bool flatMode)
        {
            GlyphDrawingInfo glyphDrawingInfo = new GlyphDrawingInfo(
                Graphics,
                destRect,
                uiElementButtonState,
                this.DrawPhaseAlphaLevel,
                this.AlphaBlendMode,
                this.draw.ColorRenderMode,
                this.InvalidRect,
                flatMode);
            glyphInfo.DrawGlyph(glyphDrawingInfo);
        }

        /// <summary>
        /// Draws a check box that uses the glyph's defined in the <see cref="CheckBoxGlyphInfo"/> property. If no glyphs are defined then a standard checkbox will be drawn.
        /// </summary>
        /// <param name="rect">The cell the check box will be drawn in</param>
        /// <param name="buttonDrawStateSource">A source of the button's state and appearance that is being drawn.</param>
        public void DrawCheckBox(Rectangle rect, IButtonDrawStateSource buttonDrawStateSource)
        {
            DrawGlyph(ref rect, buttonDrawStateSource, ControlPaintGlyph.CheckBox);
        }

		/// <summary>
		/// Draws a mixed check box that uses the glyph's defined in the <see cref="CheckBoxGlyphInfo"/> property. If no glyphs are defined then a standard checkbox will be drawn.
		/// </summary>
		/// <param name="rect">The cell the mixed check box will be drawn in</param>
		/// <param name="buttonDrawStateSource">A source of the button's state and appearance that is being drawn.</param>
        public void DrawMixedCheckBox(Rectangle rect, IButtonDrawStateSource buttonDrawStateSource)
        {
            DrawGlyph(ref rect, buttonDrawStateSource, ControlPaintGlyph.MixedCheckBox);
        }

        /// <summary>
        /// Draws a Windows-style radio button that uses the glyphs defined by the <see cref="RadioButtonGlyphInfo"/> property. If no glyphs are defined then a standard radio button will be drawn.
        /// </summary>
        /// <param name="rect">The cell the radio button will be drawn in</param>
		/// <param name="buttonDrawStateSource">A source of the button's state and appearance that is being drawn.</param>
		public void DrawRadioButton(Rectangle rect, IButtonDrawStateSource buttonDrawStateSource)
		{
			DrawGlyph(ref rect, buttonDrawStateSource, ControlPaintGlyph.RadioButton);
		}

        private void DrawGlyph(ref Rectangle rect, IButtonDrawStateSource buttonDrawStateSource, ControlPaintGlyph controlPaintGlyph)
        {
            bool flatMode = ButtonState.Flat == (buttonDrawStateSource.ButtonDrawState & ButtonState.Flat);

            GlyphType glyphType;

            switch (controlPaintGlyph)
            {
                case ControlPaintGlyph.CheckBox:
                case ControlPaintGlyph.MixedCheckBox:
                    glyphType = GlyphType.CheckBox;
                    break;
                case ControlPaintGlyph.RadioButton:
                    glyphType = GlyphType.RadioButton;
                    break;
                default:
                    glyphType = GlyphType.CheckBox;
                    break;
            }

            GlyphInfoBase glyphInfoBase = this.GetGlyphInfo(glyphType);

            if (glyphInfoBase == null)
            {
                DrawControlPaintGlyph(Graphics, controlPaintGlyph, rect, buttonDrawStateSource.ButtonDrawState, this.DrawPhaseAlphaLevel, this.AlphaBlendMode, this.InvalidRect, this.draw.ColorRenderMode, flatMode);
            }
            else
            {
                this.DrawGlyph(glyphInfoBase, rect, buttonDrawStateSource.ElementButtonState, flatMode);
            }
        }

        /// <summary>
        /// Gets/Sets a value indicating the type of glyphs that are drawn when the <see cref="DrawCheckBox(Rectangle, IButtonDrawStateSource)"/> and <see cref="DrawRadioButton(Rectangle, IButtonDrawStateSource)"/>, <see cref="DrawMixedCheckBox(Rectangle, IButtonDrawStateSource)"/> method are used. The default value is <b>Standard</b></summary> 
        [Obsolete( "The GlyphStyle property has been replaced by the CheckBoxGlyphInfo and RadioButtonGlyphInfo properties.", false )]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static GlyphStyle GlyphStyle
        {
            get
            {
                return UIElementDrawParams.glyphStyle;
            }
            set
            {
                if (UIElementDrawParams.glyphStyle != value)
                {
                    UIElementDrawParams.glyphStyle = value;

                    switch(UIElementDrawParams.glyphStyle)
                    {
                        case GlyphStyle.Default:
                        case GlyphStyle.Standard:
                            CheckBoxGlyphInfo = UIElementDrawParams.StandardCheckBoxGlyphInfo;
                            RadioButtonGlyphInfo = UIElementDrawParams.StandardRadioButtonGlyphInfo;
                            break;
                        case GlyphStyle.Office2007:
							CheckBoxGlyphInfo = UIElementDrawParams.Office2007CheckBoxGlyphInfo;
							RadioButtonGlyphInfo = UIElementDrawParams.Office2007RadioButtonGlyphInfo;

							break;
                        case GlyphStyle.ScenicRibbon:
                            CheckBoxGlyphInfo = UIElementDrawParams.ScenicRibbonCheckBoxGlyphInfo;
                            RadioButtonGlyphInfo = UIElementDrawParams.ScenicRibbonRadioButtonGlyphInfo;
                            break;
                    }
                }
            }
        }

		private static GlyphInfoBase GetGlyphInfo(GlyphType glyphType, EmbeddableUIElementBase embeddableUIElementBase, ControlUIElementBase controlUIelementBase)
		{
			EmbeddableEditorOwnerBase embeddableEditorOwnerBase;
			object ownerContext;

			if (embeddableUIElementBase != null)
			{
				embeddableEditorOwnerBase = embeddableUIElementBase.Owner;
				ownerContext = embeddableUIElementBase.OwnerContext;
			}
			else
			{
				embeddableEditorOwnerBase = null;
				ownerContext = null;
			}

			return GetGlyphInfo(glyphType, embeddableEditorOwnerBase, ownerContext, controlUIelementBase);
		}

		private static GlyphInfoBase GetGlyphInfo(GlyphType glyphType, EmbeddableEditorOwnerBase embeddableEditorOwnerBase, object ownerContext, ControlUIElementBase controlUIelementBase)
		{
			bool retrievedGlyphs = false;

			GlyphInfoBase glyphInfoBase = null;
			if (Utilities.IsHighContrast)
			{
				switch (glyphType)
				{
					case GlyphType.CheckBox:
						glyphInfoBase = StandardCheckBoxGlyphInfo;
						break;
					case GlyphType.RadioButton:
						glyphInfoBase = StandardRadioButtonGlyphInfo;
						break;
				}
				return glyphInfoBase;
			}

			// If the embeddableEditorOwnerBase is not null, get the glyphs from there
			//
			if (embeddableEditorOwnerBase != null)
				retrievedGlyphs = embeddableEditorOwnerBase.GetGlyphInfo(glyphType, ownerContext, out glyphInfoBase);

			if (retrievedGlyphs)
				return glyphInfoBase;
			
			// If the glyphs weren't retrieved from the embeddableEditorOwnerBase, then get
			// them from the controlUIelementBase if the control is not null
			//
			if (retrievedGlyphs == false && controlUIelementBase != null)
			{
				retrievedGlyphs = controlUIelementBase.GetGlyphInfo(glyphType, out glyphInfoBase);
				if (retrievedGlyphs)
					return glyphInfoBase;
			}

			switch (glyphType)
			{
				case GlyphType.CheckBox:
					glyphInfoBase = CheckBoxGlyphInfo;
					break;
				case GlyphType.RadioButton:
					glyphInfoBase = RadioButtonGlyphInfo;
					break;
			}

			return glyphInfoBase;
		}

		/// <summary>
		/// Returns the glyph size based on the specified element.
		/// </summary>
		/// <param name="glyphType">Type of the glyph.</param>
		/// <param name="element">Element for which to determine the size.</param>
		/// <returns></returns>
		public static Size GetGlyphSize(GlyphType glyphType, UIElement element)
		{
			GlyphInfoBase glyphInfo = GetGlyphInfo(glyphType, element);
			return glyphInfo != null ? glyphInfo.GlyphSize : GlyphInfoBase.DefaultGlyphSize;
		}

		internal static GlyphInfoBase GetGlyphInfo(GlyphType glyphType, UIElement element)
		{
			EmbeddableUIElementBase embeddableUIElementBase = null;
			ControlUIElementBase controlUIelementBase = null;
			UIElement tmpUIElement = element;
			while (tmpUIElement != null && controlUIelementBase == null)
			{
				if (tmpUIElement is EmbeddableUIElementBase)
					embeddableUIElementBase = (EmbeddableUIElementBase)tmpUIElement;
				if (tmpUIElement is ControlUIElementBase)
					controlUIelementBase = (ControlUIElementBase)tmpUIElement;
				tmpUIElement = tmpUIElement.Parent;
			}

			return GetGlyphInfo(glyphType, embeddableUIElementBase, controlUIelementBase);
		}

		/// <summary>
		/// Returns the glyph size based on the specified owner context and the ControlUIElementBase.
		/// </summary>
		/// <param name="glyphType">Type of the glyph.</param>
		/// <param name="embeddableEditorOwnerBase">The embeddable editor owner base.</param>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="controlUIelementBase">The control UI element base.</param>
		/// <returns></returns>
		public static Size GetGlyphSize(GlyphType glyphType, EmbeddableEditorOwnerBase embeddableEditorOwnerBase, object ownerContext, ControlUIElementBase controlUIelementBase)
		{
			GlyphInfoBase glyphInfo = GetGlyphInfo(glyphType, embeddableEditorOwnerBase, ownerContext, controlUIelementBase);
			return glyphInfo != null ? glyphInfo.GlyphSize : GlyphInfoBase.DefaultGlyphSize;
		}

        /// <summary>
        /// Returns the standard check glyph info.
        /// </summary>
        public static StandardGlyphInfo StandardCheckBoxGlyphInfo
        {
            get
            {
                if (standardCheckBoxGlyphInfo == null)
                    standardCheckBoxGlyphInfo = new StandardGlyphInfo(GlyphType.CheckBox);

                return standardCheckBoxGlyphInfo;
            }
        }

		/// <summary>
		/// Returns the standard radio button glyph info.
		/// </summary>
		public static StandardGlyphInfo StandardRadioButtonGlyphInfo
		{
			get
			{
				if (standardRadioButtonGlyphInfo == null)
					standardRadioButtonGlyphInfo = new StandardGlyphInfo(GlyphType.RadioButton);

				return standardRadioButtonGlyphInfo;
			}
		}

		/// <summary>
		/// Gets/sets the <see cref="GlyphInfoBase"/> that defines the glyphs used when the <see cref="UIElementDrawParams.DrawCheckBox(Rectangle, IButtonDrawStateSource)"/> and <see cref="UIElementDrawParams.DrawMixedCheckBox(Rectangle, IButtonDrawStateSource)"/> methods are called. 
		/// </summary>
		public static GlyphInfoBase CheckBoxGlyphInfo
		{
			get
			{
				if (checkBoxGlyphInfo == null)
				{
					switch(UIElementDrawParams.glyphStyle)
                    {
                        case GlyphStyle.Default:
                        case GlyphStyle.Standard:
							return UIElementDrawParams.StandardCheckBoxGlyphInfo;
                        case GlyphStyle.Office2007:
							return UIElementDrawParams.Office2007CheckBoxGlyphInfo;
                        case GlyphStyle.ScenicRibbon:
							return UIElementDrawParams.ScenicRibbonCheckBoxGlyphInfo;

						default:
							return UIElementDrawParams.StandardCheckBoxGlyphInfo;
					}
				}
				else
					return checkBoxGlyphInfo;
			}
			set
			{
				checkBoxGlyphInfo = value;
			}
		}

		/// <summary>
		/// Gets/sets the <see cref="GlyphInfoBase"/> that defines the glyphs used when the <see cref="UIElementDrawParams.DrawRadioButton(Rectangle, IButtonDrawStateSource)"/> method is called.  
		/// </summary>
		public static GlyphInfoBase RadioButtonGlyphInfo
		{
			get
			{
				if (radioButtonGlyphInfo == null)
				{
					switch (UIElementDrawParams.glyphStyle)
					{
						case GlyphStyle.Default:
						case GlyphStyle.Standard:
							return UIElementDrawParams.StandardRadioButtonGlyphInfo;
						case GlyphStyle.Office2007:
							return UIElementDrawParams.Office2007RadioButtonGlyphInfo;
						case GlyphStyle.ScenicRibbon:
							return UIElementDrawParams.ScenicRibbonRadioButtonGlyphInfo;

						default:
							return UIElementDrawParams.StandardRadioButtonGlyphInfo;
					}
				}
				else
					return radioButtonGlyphInfo;
			}
			set
			{
				radioButtonGlyphInfo = value;
			}
		}
        #endregion GlyphRetrieval

        #region ScenicRibbonGlyphs

        [ThreadStatic()]
        private static CheckBoxImageGlyphInfo scenicRibbonCheckBoxGlyphInfo;
        [ThreadStatic()]
        private static RadioButtonImageGlyphInfo scenicRibbonRadioButtonGlyphInfo;
        [ThreadStatic()]
        private static Stream scenicRibbonCheckBoxGlyphInfoStream;
        [ThreadStatic()]
        private static Stream scenicRibbonRadioButtonGlyphInfoStream;


        /// <summary>
        /// Returns the check box glyph info for the <see cref="GlyphStyle.ScenicRibbon"/> style.
        /// </summary>
        public static CheckBoxImageGlyphInfo ScenicRibbonCheckBoxGlyphInfo
        {
            get
            {
                if (scenicRibbonCheckBoxGlyphInfo == null)
                {
                    if (scenicRibbonCheckBoxGlyphInfoStream == null)
                        scenicRibbonCheckBoxGlyphInfoStream = typeof(UIElementDrawParams).Assembly.GetManifestResourceStream("Infragistics.Win.Graphics.Glyphs.CheckBox.ScenicRibbonCheckBoxGlyphs.png");

                    Bitmap bmp = (Bitmap)Image.FromStream(scenicRibbonCheckBoxGlyphInfoStream);

                    scenicRibbonCheckBoxGlyphInfo = new CheckBoxImageGlyphInfo(bmp, "ScenicRibbon check box glyphs");
                }

                return scenicRibbonCheckBoxGlyphInfo;
            }
        }

		/// <summary>
		/// Returns the radio button glyph info for the <see cref="GlyphStyle.ScenicRibbon"/> style.
		/// </summary>
		public static RadioButtonImageGlyphInfo ScenicRibbonRadioButtonGlyphInfo
		{
			get
			{
				if (scenicRibbonRadioButtonGlyphInfo == null)
				{
					if (scenicRibbonRadioButtonGlyphInfoStream == null)
						scenicRibbonRadioButtonGlyphInfoStream = typeof(UIElementDrawParams).Assembly.GetManifestResourceStream("Infragistics.Win.Graphics.Glyphs.RadioButton.ScenicRibbonRadioButtonGlyphs.png");

					Bitmap bmp = (Bitmap)Image.FromStream(scenicRibbonRadioButtonGlyphInfoStream);

					scenicRibbonRadioButtonGlyphInfo = new RadioButtonImageGlyphInfo(bmp, "ScenicRibbon radio button glyphs");
				}

				return scenicRibbonRadioButtonGlyphInfo;
			}
		}

		#endregion //ScenicRibbonGlyphs
    }
}
