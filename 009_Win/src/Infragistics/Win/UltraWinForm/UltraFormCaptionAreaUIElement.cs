/*
 * Lays out and paints the caption strip of a custom-drawn form. The caption-area element splits
 * its padded rectangle into three parts: a system-menu icon slot on the left, a block of caption
 * buttons on the right, and a caption text element that takes the space left between them. All
 * metrics, button flags and appearance come from the FormStyleSettings found through GetContext,
 * and without those settings layout adds no children. A second element lays out the strip shown
 * for a maximized MDI child: a control box icon on the left and square system action buttons
 * packed from the right. Both PositionChildElements overrides set the old child collection aside
 * first and pull reusable elements back out of it.
 */
#region Using directives

using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.Win;
using Infragistics.Win.UltraWinForm;
using Infragistics.Win.UltraWinToolbars;

#endregion // Using directives

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// The UIElement for the Ultraform caption area.
	/// </summary>
    public class UltraFormCaptionAreaUIElement : UIElement, IElementSupportsGlass
    {
        /// <summary>
        /// Win32 non-client hit-test code for the title bar; reporting it lets the window treat a
        /// press here as a caption press, such as a drag that moves the window.
        /// </summary>
        private const int HTCAPTION = 2;

        /// <summary>
        /// Created on first use by CaptionElement and kept for the life of this element, so each
        /// layout pass re-adds the same text element with a new Rect.
        /// </summary>
        private UltraFormCaptionUIElement captionElement;
        
        internal UltraFormCaptionAreaUIElement( UltraFormAreaUIElement parent )
            : base( parent )
        {
        }

        private UltraFormCaptionUIElement CaptionElement
        {
            get
            {
                if ( this.captionElement == null )
                {
                    this.captionElement = new UltraFormCaptionUIElement( this );
                }

                return this.captionElement;
            }
        }

        /// <summary>
        /// Looked up from the element context on every read and may be null; the layout and
        /// appearance code checks for null before using it.
        /// </summary>
        private FormStyleSettings FormStyleSettings
        {
            get
            {
                return this.GetContext(typeof(FormStyleSettings)) as FormStyleSettings;
            }
        }

        /// <summary>
        /// Returns the non-client hit test code for the caption area.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int GetNonClientHitTestCode(Point point)
        {
            // Every point inside this element gets the caption code, whatever its position.
            return HTCAPTION;
        }

        /// <summary>
        /// Resolves the appearance of the caption area.
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            // Style settings get the first chance at the requested properties; the base call runs
            // after them.
            FormStyleSettings formStyleSettings = this.FormStyleSettings;

            if (formStyleSettings != null)
            {
                formStyleSettings.ResolveCaptionAreaAppearance(ref appearance, ref requestedProps);
            }

            base.InitAppearance( ref appearance, ref requestedProps );
        }

        protected override void PositionChildElements()
        {
            // Starts from the rectangle with the top and bottom caption padding removed (see
            // RectInsideBorders).
            System.Drawing.Rectangle workRect = RectInsideBorders;

            // Old children are kept aside so the caption buttons and the control box can be reused
            // from them. Any old element that is not extracted is dropped. The early returns below
            // leave this element with no children.
            System.Collections.ArrayList oldChildElements = this.childElementsCollection;
            this.childElementsCollection = null;

            // Returns only when both sides are zero or negative; a rectangle 0 wide and 10 high
            // still goes on to layout.
            if (workRect.Height <= 0 && workRect.Width <= 0)
            	return;

            FormStyleSettings formStyleSettings = this.FormStyleSettings;

            if (formStyleSettings == null)
                return;

            Rectangle rect			= System.Drawing.Rectangle.Empty;
            Rectangle rectCaptionText = Rectangle.Empty;
            // A top padding above 4 shifts the icon and the caption text 3 pixels up when the
            // window is in the Normal state.
            int nPaddingTop = formStyleSettings.Metrics.CaptionAreaPaddingTopResolved;
            ControlBoxUIElement ctrlBoxElement;
            Rectangle systemButtonsRect = Rectangle.Empty;

            // SystemMenu/Control Box
            if ( formStyleSettings.IsSystemMenuVisibleInCaption(true) )
            {
                // The icon slot takes the full work height and the fixed system-menu icon width at
                // the left edge. With workRect X=0, width 300 and an icon 16 wide, the slot is
                // 0..16 and workRect becomes X=16, width 284.
                rect = workRect;
                rect.Width = Infragistics.Win.UltraWinForm.FormStyleSettings.UltraFormMetrics.SystemMenuIconSize.Width;

                // With a large top padding, the icon moves 3 pixels left, and also 3 up only when
                // the window is neither maximized nor minimized.
                if ( nPaddingTop > 4 )
                {
                    rect.X -= 3;

                    if ( FormWindowState.Normal == formStyleSettings.FormManager.FormWindowState )
                        rect.Y -= 3;
                }
                
                workRect.X      += rect.Width;
                workRect.Width  -= rect.Width;
            }
            
            // Flags for the buttons that will be shown; each set flag is placed by
            // PositionCaptionButton further down.
            FormCaptionButtons captionButtons = formStyleSettings.GetCaptionAreaButtons(true, false);

            // Caption Buttons
            if (captionButtons != FormCaptionButtons.None || this.FormStyleSettings.HasGlassArea)
            {
                // Space for the button block is reserved even when no buttons are shown, as long
                // as a glass area is present.
                Size captionButtonsSize = formStyleSettings.Metrics.GetCaptionButtonsSize(true);
                int captionButtonsWidth = captionButtonsSize.Width;
                int captionButtonsHeight = captionButtonsSize.Height;

                // The block sits flush with the right edge and is then centred vertically in
                // workRect. With workRect X=16, width 284 and buttons 90 wide, the block starts at
                // X=210 and the text region shrinks to width 194.
                systemButtonsRect = new Rectangle(workRect.Right - captionButtonsWidth, workRect.Y, captionButtonsWidth, captionButtonsHeight);
                DrawUtility.AdjustVAlign(VAlign.Middle, ref systemButtonsRect, workRect);
                workRect.Width -= captionButtonsWidth;
            }

            // Caption Text
            // Caption Text will always fill the remaining space of the caption area ( or, at least 
            // a single letter ).  To do this, we need to see which takes up more space, the 
            // left icon or the buttons.
            Rectangle buttonsLeftIconRect = workRect;
            // The candidate text rectangles all start as copies of the remaining work rectangle.
            Rectangle leftIconAndTextRect = workRect;
            Rectangle buttonsTextRect = workRect;

            // The Scenic ribbon style starts from the region between the icon and the buttons, and
            // falls back to another region only after the text has been measured.
            if ( formStyleSettings.RibbonStyle == RibbonStyle.Scenic )			
            {
                // For scenic mode, we will check if the text will fit in the control
                // and if it is one letter.  Doing so will a call to the graphics.
                rectCaptionText = buttonsTextRect;

                if ( buttonsTextRect.Width < leftIconAndTextRect.Width )
                {
                    // The buttons won't fit.  So the constraining rectangle should really
                    // just be the left icon and text.
                    //
                    AppearanceData appearanceData = new AppearanceData( );
                    AppearancePropFlags flags = AppearancePropFlags.FontData;

                    formStyleSettings.ResolveCaptionAreaAppearance(ref appearanceData, ref flags);

                    // Create a font.  If the font data is empty, then 
                    // use the control's font ( this.Font not appearance data ).
                    Font font = null;
                    // Tracks ownership, so the finally block disposes a font only if it was
                    // created here and not borrowed from the control.
                    bool fontCreated = true;

                    try
                    {
                        // Builds a font from the resolved font data, using the control's font as
                        // the base.
                        font = appearanceData.CreateFont( this.Control.Font );

                        if ( null == font )
                        {
                            font = this.Control.Font;
                            fontCreated = false; // This font came from the control, so don't dispose of it. The control owns it.
                        }

                        // A Graphics object is created only for measuring and is disposed when the
                        // using block ends.
                        using ( Graphics g = this.Control.CreateGraphics() )
                        {
                            // Eight wide letters are measured as a sample of short text; when the
                            // region is narrower than this sample, the other rectangle is used.
                            SizeF letterFWSize = DrawUtility.MeasureString( g, "WWWWWWWW", font );

                            // Compare a small portion of text to see if really
                            // small text will fit in the section between the icon and 
                            // the caption buttons.
                            //
                            float targetWidth = letterFWSize.Width;

                            if ( buttonsTextRect.Width < targetWidth )
                            {

                                rectCaptionText = buttonsLeftIconRect;
                            }
                        }
                    }
                    finally
                    {
                        if ( fontCreated && font != null )
                            font.Dispose( );
                    }
                }
            }
            else
            {
                // Outside Scenic, the wider of the two candidate rectangles holds the caption
                // text.
                if ( buttonsTextRect.Width > leftIconAndTextRect.Width )
                    rectCaptionText = buttonsTextRect;
                else
                    rectCaptionText = leftIconAndTextRect;
            }

            // When the text region has no width, the caption element is left out entirely for this
            // pass.
            if (rectCaptionText.Width > 0)
            {
                // The same 3-pixel lift as the icon, so text and icon stay level when the top
                // padding is large and the window is Normal.
                if (nPaddingTop > 4 && FormWindowState.Normal == formStyleSettings.FormManager.FormWindowState )
                    rectCaptionText.Y -= 3;

                this.CaptionElement.Rect = rectCaptionText;
                this.ChildElements.Add( CaptionElement );
            }

            // Buttons are placed from right to left in the order Close, Maximize, Restore,
            // Minimize, ContextHelp. Each call returns the rectangle narrowed past the button it
            // just placed, so the next button lands to its left.
            if ( captionButtons != FormCaptionButtons.None )
            {
                #region Positioning Buttons

                if ( (captionButtons & FormCaptionButtons.Close) != 0 )
                {
                    systemButtonsRect = PositionCaptionButton( formStyleSettings, systemButtonsRect, SystemButtonId.Close, oldChildElements );
                }

                if ( (captionButtons & FormCaptionButtons.Maximize) != 0 )
                {
                    systemButtonsRect = PositionCaptionButton( formStyleSettings, systemButtonsRect, SystemButtonId.Maximize, oldChildElements );
                }

                if ( (captionButtons & FormCaptionButtons.Restore) != 0 )
                {
                    systemButtonsRect = PositionCaptionButton( formStyleSettings, systemButtonsRect, SystemButtonId.Restore, oldChildElements );
                }

                if ( (captionButtons & FormCaptionButtons.Minimize) != 0 )
                {
                    systemButtonsRect = PositionCaptionButton( formStyleSettings, systemButtonsRect, SystemButtonId.Minimize, oldChildElements );
                }

                if ( (captionButtons & FormCaptionButtons.ContextHelp) != 0 )
                {
                    systemButtonsRect = PositionCaptionButton( formStyleSettings, systemButtonsRect, SystemButtonId.ContextHelp, oldChildElements );
                }
                #endregion
            }

            // The rect is non-empty only when the system-menu branch above set it.
            if ( rect.IsEmpty == false )
            {
                // When the control is not an UltraFormDockArea, the manager, image and form are
                // all null, and the control box is built or initialized with nulls.
                UltraFormDockArea area = this.Control as UltraFormDockArea;
                UltraFormManager manager = area?.FormManager;
                
                Image image = manager?.ControlBoxImage;
                Form form = manager?.Form;

                // An existing control box is reused from the old children and rebound by
                // Initialize; a new one is created only when none was found.
                ctrlBoxElement = UIElement.ExtractExistingElement( oldChildElements, typeof( ControlBoxUIElement ),true ) as ControlBoxUIElement; 
                if( ctrlBoxElement == null )
                    ctrlBoxElement = new ControlBoxUIElement( this,image,form );
                else
                    ctrlBoxElement.Initialize( this, image, form );

                ctrlBoxElement.CenterImage = true;
                ctrlBoxElement.Rect = rect;

                this.ChildElements.Add( ctrlBoxElement );
            }
        }

        /// <summary>
        /// Places one caption button flush with the right edge of workRect, at workRect.Y with the
        /// size from the metrics for that id. Returns workRect narrowed by the button width, plus
        /// any gap. Example: workRect Right=210 and a Close button 30 wide give a button at X=180;
        /// the returned width drops by 30, or by 32 with the gap.
        /// </summary>
        private Rectangle PositionCaptionButton(   FormStyleSettings formStyleSettings,
                                                   Rectangle workRect,
                                                   SystemButtonId id,
                                                   ArrayList oldElements )
        {
            Size			    buttonSize			= formStyleSettings.Metrics.GetCaptionButtonSize( id );
            Rectangle		    captionButtonRect	= new Rectangle(   workRect.Right - buttonSize.Width,
                workRect.Y,
                buttonSize.Width,
                buttonSize.Height );

            workRect.Width -= buttonSize.Width;
            UltraFormManager manager = formStyleSettings.FormManager;

            // The 2-pixel gap applies only when a manager exists and the style is not Office2007
            // or the display style is StandardWithRibbon. With themes active, every button gets
            // the gap; without themes, only Close does.
            if ( manager!= null    && 
                ( formStyleSettings.StyleResolved != UltraFormStyle.Office2007 || 
                  formStyleSettings.FormDisplayStyleResolved == FormDisplayStyle.StandardWithRibbon ))
            {
                if ( manager.ThemesActive == true )
                {
                    workRect.Width -= 2;
                }
                else
                {
                    if (id == SystemButtonId.Close)
                    {
                        workRect.Width -= 2;
                    }
                }
            }

            // The old element is matched by type and by button id, so each button reuses its own
            // element from the previous pass. A reused element is not reinitialized here; only its
            // Rect changes.
            UltraFormCaptionButtonUIElement ctrlBoxElement = UIElement.ExtractExistingElement( oldElements, typeof( UltraFormCaptionButtonUIElement ), true, id ) as UltraFormCaptionButtonUIElement; 
            if( ctrlBoxElement == null )
                ctrlBoxElement = new UltraFormCaptionButtonUIElement( this, formStyleSettings, id );
            ctrlBoxElement.Rect = captionButtonRect;
            this.ChildElements.Add( ctrlBoxElement );

            return workRect;
        }

        #region RectInsideBorders
        /// <summary>
        /// Gets the area available for child elements.
        /// </summary>
        /// <value>Area within padding for child elements.</value>
        public override Rectangle RectInsideBorders
        {
            get
            {
                // The top padding moves Y down, and the top plus bottom padding reduce the height.
                // With Rect Y=0, H=30, top 5 and bottom 3, the result is Y=5, H=22.
                Rectangle workRect = this.Rect;
                FormStyleSettings formStyleSettings = this.FormStyleSettings;

                if ( formStyleSettings != null )
                {
                    int nPaddingTop = formStyleSettings.Metrics.CaptionAreaPaddingTopResolved;

                    workRect.Height -= ( nPaddingTop + formStyleSettings.Metrics.CaptionAreaPaddingBottomResolved );
                    workRect.Y += nPaddingTop;
                }
                else
                {
                    // Without style settings, a fixed 4 pixels are taken at the top and 2 at the
                    // bottom.
                    int captionAreaToolSize = 4;

                    workRect.Height -= (captionAreaToolSize + 2);
                    workRect.Y += captionAreaToolSize;

                }

                if ( null != this.parentElement )
                {
                    // The result is clipped to the parent's inner area, so padding can never push
                    // children outside the parent.
                    workRect.Intersect( this.parentElement.RectInsideBorders );
                }

                return workRect;
            }
        } 
        #endregion

        #region UIRole
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // Returns no role without style settings; otherwise it returns the manager's
                // caption-area role.
                FormStyleSettings fss = this.FormStyleSettings;
                if (fss == null)
                    return null;
                return UltraFormStyleUtils.GetRole( fss.FormManager, UltraFormStyleUtils.Role.UltraFormCaptionArea );
            }
        }
        #endregion //UIRole

        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            FormStyleSettings formStyleSettings = this.FormStyleSettings;
            UltraFormManager manager = formStyleSettings.FormManager;

            if ( manager == null )
                return base.DrawTheme(ref drawParams);

            // Draws with the system theme only when the manager's border style is Themed; any
            // other style falls back to the base drawing.
            if ( manager.CurrentToolbarFormBorderStyle != Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle.Themed )
                return base.DrawTheme(ref drawParams);

            // Disabled takes precedence; otherwise the manager's active-caption flag chooses
            // between Active and Inactive.
            bool formIsFocused = manager.DrawCaptionAsActive;

            Rectangle rect = this.Rect;

            ThemedWindow.WindowEnabledState state;
            if (this.Enabled == false)
                state = ThemedWindow.WindowEnabledState.Disabled;
            else if (formIsFocused)
                state = ThemedWindow.WindowEnabledState.Active;
            else
                state = ThemedWindow.WindowEnabledState.Inactive;

            // Paints the theme caption over the whole element Rect, always in the Normal window
            // state, limited to the invalidated region.
            XPThemes.Window.DrawWindowCaption(false, ThemedWindow.WindowState.Normal, state,
                ref drawParams, rect, drawParams.InvalidRect);

            return true;
        }
        #region IElementSupportsGlass Members

        /// <summary>
        /// Caption text on glass is drawn without a glow.
        /// </summary>
        bool IElementSupportsGlass.ShouldDrawTextWithGlow
        {
            get { return false; }
        }

        #endregion
    }

    /// <summary>
    /// The UIElement for the caption within the caption area.
    /// </summary>
    public class UltraFormCaptionUIElement : Infragistics.Win.FormattedLinkLabel.FormattedTextUIElement
    {
        internal UltraFormCaptionUIElement( UltraFormCaptionAreaUIElement parent )
            : base(parent)
        {
            // Keeps the caption on a single line.
            this.WrapText = DefaultableBoolean.False;
        }

        private FormStyleSettings FormStyleSettings
        {
            get
            {
                return this.GetContext(typeof(FormStyleSettings)) as FormStyleSettings;
            }
        }

        /// <summary>
        /// Render properties outside the ignore set are taken out of the request before the style
        /// settings run, then put back for the base call. As a result, the settings resolve only
        /// the ignored font, alignment, image and trimming flags plus the non-render flags.
        /// </summary>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            FormStyleSettings formStyleSettings = this.FormStyleSettings;

            if (formStyleSettings != null)
            {
                AppearancePropFlags	ignoreFlags =	AppearancePropFlags.FontName |
                    AppearancePropFlags.TextHAlign |
                    AppearancePropFlags.TextVAlign |
                    AppearancePropFlags.ImageHAlign |
                    AppearancePropFlags.ImageVAlign |
                    AppearancePropFlags.Image |
                    AppearancePropFlags.FontBold |
                    AppearancePropFlags.FontItalic |
                    AppearancePropFlags.FontUnderline |
                    AppearancePropFlags.FontStrikeout |
                    AppearancePropFlags.FontSize |
                    AppearancePropFlags.TextTrimming;

                // XOR removes the ignore flags from AllRender; a flag outside AllRender would be
                // added instead.
                AppearancePropFlags render =	AppearancePropFlags.AllRender ^ ignoreFlags;
                AppearancePropFlags render2 = requestedProps & render;

                // render2 records exactly which flags were hidden, so only those are restored
                // after the settings call.
                requestedProps &= ~render2;

                formStyleSettings.ResolveCaptionAreaAppearance( ref appearance, ref requestedProps );

                requestedProps |= render2;
            }

            base.InitAppearance( ref appearance, ref requestedProps );

            // Mask off unsupported properties.
            requestedProps &= ~(AppearancePropFlags.FontBold |
                AppearancePropFlags.FontItalic |
                AppearancePropFlags.FontName |
                AppearancePropFlags.FontSize |
                AppearancePropFlags.FontStrikeout |
                AppearancePropFlags.FontUnderline |
                AppearancePropFlags.ImageBackground |
                AppearancePropFlags.ImageBackgroundAlpha |
                AppearancePropFlags.ImageBackgroundOrigin |
                AppearancePropFlags.ImageBackgroundStyle |
                AppearancePropFlags.ImageHAlign |
                AppearancePropFlags.ImageVAlign |
                AppearancePropFlags.TextHAlign |
                AppearancePropFlags.TextTrimming | 
                AppearancePropFlags.TextVAlign );
        }

        protected override void PositionChildElements()
        {
            FormStyleSettings formStyleSettings = this.FormStyleSettings;

            if (formStyleSettings != null)
            {
                // The caption value is refreshed from the settings on every layout, before the
                // base class lays out the formatted text.
                this.Value = formStyleSettings.CurrentCaptionValue;
            }

            base.PositionChildElements();
        }

        #region GdiDrawStringFlags
        protected internal override GdiDrawStringFlags GdiDrawStringFlags
        {
            get
            {
                // The style settings adjust the base flags for the caption.
                return this.FormStyleSettings.GetGdiDrawStringFlagsForCaption(base.GdiDrawStringFlags);
            }
        }
        #endregion
    }

    /// <summary>
    /// Element for the bar shown for a maximized MDI child. It has a control box icon on the left
    /// and square system buttons on the right, and its context is the dock area that supplies the
    /// form manager.
    /// </summary>
    public class MaximizedMdiChildFormCaptionAreaUIElement : UIElement
    {
        UltraFormDockArea ultraFormDockArea = null;

        /// <summary>
        /// Holds only the Left and Right bits of the last mouse buttons, as written by
        /// SaveMouseButton.
        /// </summary>
        System.Windows.Forms.MouseButtons lastMouseUpOrDownButton = System.Windows.Forms.MouseButtons.None;

        internal MaximizedMdiChildFormCaptionAreaUIElement(UIElement parent, UltraFormDockArea ultraFormDockArea)
            : base(parent)
        {
            this.ultraFormDockArea = ultraFormDockArea;

            // DockArea and FormManager read this context back, so the element must have a dock
            // area before those properties are used.
            this.PrimaryContext = ultraFormDockArea;
        }

        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.None; }
        }

        /// <summary>
        /// Nothing is drawn without a manager. The VisualStudio2005 style fills the whole Rect with
        /// the manager's gradient blend; other styles use the base fill.
        /// </summary>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            if (this.FormManager == null)
                return;

            if (this.FormManager.StyleResolved == UltraFormStyle.VisualStudio2005)
            {
                drawParams.DrawBackColor(ref drawParams.AppearanceData, this.Rect, this.Rect, this.Enabled, this.FormManager.GradientBlend);
            }
            else
            {
                base.DrawBackColor(ref drawParams);
            }
        }

        /// <summary>
        /// All appearance comes from the manager's MDI parent main menu bar appearance; the base
        /// resolution is not called.
        /// </summary>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            this.FormManager.ResolveMdiParentMainMenuBarAppearance(ref appearance, ref requestedProps);
        }

        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraFormManager manager = this.FormManager;

                if (manager != null)
                    return UltraFormStyleUtils.GetRole(manager, UltraFormStyleUtils.Role.UltraFormMdiParentMenuBar);
                
                return null;
            }
        }

        protected override void PositionChildElements()
        {
            
            // Old children are captured before the field is cleared, so the control box can be
            // reused; everything else is rebuilt.
            Rectangle workRect = this.RectInsideBorders;
            UIElementsCollection oldElements = this.ChildElements;
            this.childElementsCollection = null;

            UltraFormDockArea area = this.Control as UltraFormDockArea;
            UltraFormManager manager = area?.FormManager;

            if (manager == null)
                return;

            Image image = manager.MdiChildControlBoxImage;
            // The control box belongs to the active MDI child. It is shown only when that child
            // has a control box and an image exists, as a square of the menu bar height at the
            // top-left.
            Form form = manager.Form.ActiveMdiChild;
            ControlBoxUIElement ctrlBoxElement;

            if (form != null && form.ControlBox && (image != null))
            {
                ctrlBoxElement = UIElement.ExtractExistingElement(oldElements, typeof(ControlBoxUIElement), true) as ControlBoxUIElement;
                if (ctrlBoxElement == null)
                    ctrlBoxElement = new ControlBoxUIElement(this, image, form);
                else
                    ctrlBoxElement.Initialize(this, image, form);
                ctrlBoxElement.Rect = new Rectangle(
                    workRect.X,
                    workRect.Y,
                    area.MdiChildMenuBarHeight,
                    area.MdiChildMenuBarHeight);
                this.ChildElements.Add(ctrlBoxElement);
            }

            // The second argument is true here, while the caption area passes false, so the button
            // set can differ for the MDI child bar.
            FormCaptionButtons captionButtons = manager.FormStyleSettings.GetCaptionAreaButtons(true, true);

            if (captionButtons != FormCaptionButtons.None)
            {
                // Each button is a square with the height of the inner rect, placed right to left.
                // With an inner rect of width 400 and height 20, Close sits at X=380 and the next
                // button at X=360. Buttons are created anew on every pass and are not reused.
                Rectangle rect = this.RectInsideBorders;

                SystemActionButtonUIElement button = null;

                if ((captionButtons & FormCaptionButtons.Close) != 0)
                {
                    button = new SystemActionButtonUIElement(this, manager, SafeNativeMethods.SC_CLOSE);
                    button.Rect =
                        new Rectangle(rect.Right - rect.Height, rect.Y, rect.Height, rect.Height);

                    this.ChildElements.Add(button);
                    // The image is checked only after the button has been added to the children.
                    button.VerifyImage();

                    rect.Width -= rect.Height;
                }

                if ((captionButtons & FormCaptionButtons.Maximize) != 0)
                {
                    button = new SystemActionButtonUIElement(this, manager, SafeNativeMethods.SC_MAXIMIZE);
                    button.Rect =
                        new Rectangle(rect.Right - rect.Height, rect.Y, rect.Height, rect.Height);

                    this.ChildElements.Add(button);
                    button.VerifyImage();

                    rect.Width -= rect.Height;
                }

                if ((captionButtons & FormCaptionButtons.Restore) != 0)
                {
                    button = new SystemActionButtonUIElement(this, manager, SafeNativeMethods.SC_RESTORE);
                    button.Rect =
                        new Rectangle(rect.Right - rect.Height, rect.Y, rect.Height, rect.Height);

                    this.ChildElements.Add(button);
                    button.VerifyImage();

                    rect.Width -= rect.Height;
                }

                if ((captionButtons & FormCaptionButtons.Minimize) != 0)
                {
                    button = new SystemActionButtonUIElement(this, manager, SafeNativeMethods.SC_MINIMIZE);
                    button.Rect =
                        new Rectangle(rect.Right - rect.Height, rect.Y, rect.Height, rect.Height);

                    this.ChildElements.Add(button);
                    button.VerifyImage();

                    rect.Width -= rect.Height;
                }

                if ((captionButtons & FormCaptionButtons.ContextHelp) != 0)
                {
                    button = new SystemActionButtonUIElement(this, manager, SafeNativeMethods.SC_CONTEXTHELP);
                    button.Rect =
                        new Rectangle(rect.Right - rect.Height, rect.Y, rect.Height, rect.Height);

                    this.ChildElements.Add(button);
                    button.VerifyImage();

                    rect.Width -= rect.Height;
                }
            }
        
        }

        public UltraFormDockArea DockArea
        {
            get { return this.PrimaryContext as UltraFormDockArea; }
        }

        public UltraFormManager FormManager
        {
            // Goes through DockArea, so PrimaryContext must be an UltraFormDockArea when this is
            // read.
            get { return this.DockArea.FormManager; }
        }

        internal bool ShouldShowControlBox
        {
            // True only when a manager exists and has an active MDI child form.
            get
            {
                UltraFormManager manager = this.FormManager;

                if (this.FormManager == null ||
                    manager.ActiveMdiChildForm == null)
                    return false;

                return true;
            }
        }

        internal Size ControlBoxToolSize
        {
            get
            {
                // Returns an empty size when no control box is shown; otherwise it returns the
                // fixed size from UltraFormManager.
                if (!this.ShouldShowControlBox)
                    return Size.Empty;

                return UltraFormManager.MdiParentMainMenuBarControlBoxToolSize;
            }
        }
        #region Private Methods

        /// <summary>
        /// Rebinds the element to another dock area; DockArea and FormManager follow the new
        /// context.
        /// </summary>
        internal void InitializeElement(UltraFormDockArea dockArea)
        {
            this.PrimaryContext = dockArea;
        }

        /// <summary>
        /// Stores only the Left and Right bits; Left|Middle is saved as Left, and Middle alone as
        /// None.
        /// </summary>
        private void SaveMouseButton(MouseButtons mouseButtons)
        {
            this.lastMouseUpOrDownButton = MouseButtons.None;

            if ((mouseButtons & MouseButtons.Left) == MouseButtons.Left)
                this.lastMouseUpOrDownButton |= MouseButtons.Left;

            if ((mouseButtons & MouseButtons.Right) == MouseButtons.Right)
                this.lastMouseUpOrDownButton |= MouseButtons.Right;
        }
        #endregion //Private Methods
    }
}
