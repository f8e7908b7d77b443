/*
 * Draws and handles one form caption button (minimize, maximize, restore, close or context help),
 * identified by its SystemButtonId. Button style, enabled state, clicks and tooltips are delegated
 * to FormStyleSettings, and appearance comes from the form manager's
 * ResolveCaptionButtonAppearance. Painting adds a glow gradient when the button is pressed or
 * hovered, draws either the appearance image or a built-in glyph centered in the button, and
 * switches to themed window drawing when the manager uses a themed border style. isActiveTool is
 * set on mouse enter and cleared on leave, and it feeds appearance resolution.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Infragistics.Win.AppStyling;



namespace Infragistics.Win.UltraWinForm
{
    /// <summary>
    /// ButtonUIElement for a form button.
    /// </summary>
    public class UltraFormCaptionButtonUIElement : ButtonUIElementBase
    {
        #region Private Members
        /// <summary>
        /// Selects the role, the built-in glyph, the themed part and the id reported in clicks,
        /// tooltips and GetContext.
        /// </summary>
        private SystemButtonId          id;
        private FormStyleSettings       formStyleSettings;
        /// <summary>
        /// True while the mouse is inside the element; written only by OnMouseEnter and
        /// OnMouseLeave.
        /// </summary>
        private bool isActiveTool;
		
	    #endregion Private Members

        #region Constructor

        internal UltraFormCaptionButtonUIElement( UltraFormCaptionAreaUIElement parent, FormStyleSettings formStyleSettings, SystemButtonId id ) : base( parent )
        {
            this.formStyleSettings = formStyleSettings;
            this.id = id;

            // The button id becomes the element's primary context.
            this.PrimaryContext = id;
        }

        #endregion Constructor

        #region Properties

        #region BorderStyleRegion

        private UIElementBorderStyle BorderStyleRegion
        {
            // Derived from ButtonStyle; ClipSelf and Region both depend on it, so rounded styles
            // clip to rounded corners.
            get { return FormStyleSettings.UltraFormMetrics.GetBorderStyleRegion(this.ButtonStyle); }
	    }

	    #endregion BorderStyleRegion	
        
        #region ButtonStyle

        /// <summary>
        /// Specifies the <see cref="UIElementButtonStyle"/> to use to draw this button.
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                // Without settings the base style is used.
                if (null == this.formStyleSettings)
                    return base.ButtonStyle;

                // All caption buttons of a form share one style taken from the form's metrics.
                return this.formStyleSettings.Metrics.FormCaptionButtonStyle;
            }
        }	
        #endregion ButtonStyle

        #region ClipSelf

        protected override bool ClipSelf
        {
            get { return DrawUtility.IsRoundedBorderStyle(this.BorderStyleRegion); }
        }
        #endregion ClipSelf

        #region Enabled

        public override bool Enabled
        {
            get
            {
                // Settings can disable a button regardless of base.Enabled, but never enable one
                // that the base reports as disabled.
                if ( null != this.formStyleSettings && false == this.formStyleSettings.IsFormCaptionButtonEnabled( this.id ) )
                    return false;

                return base.Enabled;
            }
            set { base.Enabled = value; }
        }
        #endregion Enabled

        #region IsButtonStyleMouseActive

        protected override bool IsButtonStyleMouseActive
        {
            get { return true; }
        }
        #endregion IsButtonStyleMouseActive

        #region Region

        public override Region Region
        {
            // A new Region is built from the current Rect on every read.
            get { return DrawUtility.CreateBorderRegion(this.Rect, this.BorderStyleRegion, Corners.All); }
        }
	    #endregion Region	
        
        #region UIRole

        /// <summary>
        /// Gets the role of the <see cref="UIElement"/>.
        /// </summary>
        /// <value>The <see cref="UIRole"/> for this <see cref="UIElement"/>.</value>
        /// <exception cref="InvalidOperationException">An attempt is made to set the property when the element is no longer scoped under its owning UI container.</exception>
        public override UIRole UIRole
        {
            get
            {
                // Each id maps to its own role; Close and any unlisted id share the close-button
                // role.
                switch (this.id)
                {
                    case SystemButtonId.Maximize:
                        return UltraFormStyleUtils.GetRole(this.formStyleSettings.FormManager, UltraFormStyleUtils.Role.UltraFormCaptionMaximizeButton);

                    case SystemButtonId.Minimize:
                        return UltraFormStyleUtils.GetRole(this.formStyleSettings.FormManager, UltraFormStyleUtils.Role.UltraFormCaptionMinimizeButton);

                    case SystemButtonId.Restore:
                        return UltraFormStyleUtils.GetRole(this.formStyleSettings.FormManager, UltraFormStyleUtils.Role.UltraFormCaptionRestoreButton);

                    case SystemButtonId.ContextHelp:
                        return UltraFormStyleUtils.GetRole(this.formStyleSettings.FormManager, UltraFormStyleUtils.Role.UltraFormCaptionContextHelpButton);

                    case SystemButtonId.Close:
                    default:
                        return UltraFormStyleUtils.GetRole(this.formStyleSettings.FormManager, UltraFormStyleUtils.Role.UltraFormCaptionCloseButton);
                }
            }
        }
        #endregion UIRole

        #region WantsMouseHoverNotification

        protected override bool WantsMouseHoverNotification
        {
            get { return true; }
        }
        #endregion WantsMouseHoverNotification

        #endregion Properties

        #region Methods

        #region ButtonClick

        protected override bool ButtonClick()
        {
            // Always reports the click as handled, even when there are no settings to notify.
            if (null != this.formStyleSettings)
                this.formStyleSettings.OnFormCaptionButtonClicked(this.id);

            return true;
        }
        #endregion ButtonClick

        #region DrawBackColor

        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // The base back color is painted first, and the glow is drawn over it.
            base.DrawBackColor(ref drawParams);

            // In high contrast mode, don't draw any of the Glow
            if (Utilities.IsHighContrast)
                return;
            
            Color glowColor = Color.Empty;

            // Pressed takes precedence over hover; with neither, glowColor stays empty and no glow
            // is drawn.
            if (this.IsMouseDown)
                glowColor = Office2007ColorTable.Colors.ButtonPressedGlow;
            else if (this.IsMouseOver)
                glowColor = Office2007ColorTable.Colors.ButtonHighlightGlow;

            if (glowColor.IsEmpty)
                return;

            // The glow fades from glowColor at the bottom edge toward the transparent
            // OuterGlowColor.
            DrawUtility.DrawGlowGradient(this.Rect, GlowOrientation.Bottom, drawParams.Graphics, glowColor, OuterGlowColor, 50, 0, 100);
        }
        #endregion DrawBackColor

        #region DrawImage

        protected override void DrawImage(ref UIElementDrawParams drawParams)
        {
            UltraFormManager ultraFormManager = drawParams.ControlElement.UltraControl as UltraFormManager;

            if (ultraFormManager != null)
            {
                Image imageToDraw;
                // When the resolved appearance sets no Image, the manager's built-in glyph is used
                // and recolored; an image set in the appearance is drawn with its own colors.
                bool retainOriginalImageColorsForBuiltInButton = false == drawParams.AppearanceData.HasPropertyBeenSet(AppearancePropFlags.Image);

                if (!retainOriginalImageColorsForBuiltInButton)
                    imageToDraw = drawParams.AppearanceData.Image as Image;
                else
                    imageToDraw = ultraFormManager.GetCaptionButtonImage(this.id, false);

                if (null != imageToDraw)
                {

                    using (ImageAttributes imageAttributes = new ImageAttributes())
                    {
                        // For the built-in button images, remap the magenta color so the
                        // glyph is drawn in the caption button color.
                        // 
                        if (retainOriginalImageColorsForBuiltInButton)
                        {
                            ColorMap[] colorMap = new ColorMap[1];
                            colorMap[0] = new ColorMap();
                            // Magenta pixels in the built-in glyph become black, or become the
                            // appearance ForeColor in the Scenic ribbon style under high contrast.
                            colorMap[0].OldColor = Color.Magenta;

							if (this.formStyleSettings != null && this.formStyleSettings.RibbonStyle == RibbonStyle.Scenic && Utilities.IsHighContrast)
								colorMap[0].NewColor = drawParams.AppearanceData.ForeColor;
							else
								colorMap[0].NewColor = Color.Black;
                            imageAttributes.SetRemapTable(colorMap);
                        }


                        Rectangle region = this.RectInsideButtonBorders;
                        Size imageSize = imageToDraw.Size;

                        // Centers the image with integer division; for example, a region at X 2
                        // and Width 21 with a 10-pixel image gives X = 2 + 11 / 2 = 7.
                        Rectangle imageRegion = new Rectangle(
                              region.X + (region.Width - imageSize.Width) / 2,
                              region.Y + (region.Height - imageSize.Height) / 2,
                              imageSize.Width, imageSize.Height);

                        // When the Inactive state bit is set, a disabled copy of the image is
                        // drawn and disposed right after drawing; the remap table still applies.
                        if ((this.ButtonState & UIElementButtonState.Inactive) == 0)
                        {
                            drawParams.DrawImage(imageToDraw, imageRegion, retainOriginalImageColorsForBuiltInButton, imageAttributes);
                        }
                        else
                        {
                            using (Image disabledImage = DrawUtility.CreateDisabledImage(imageToDraw, Color.Transparent, imageAttributes))
                            {
                                drawParams.DrawImage(disabledImage, imageRegion, retainOriginalImageColorsForBuiltInButton, imageAttributes);
                            }
                        }
                    }

                    return;
                }
            }
        }
        #endregion DrawImage

        #region DrawTheme

        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            FormStyleSettings settings = this.formStyleSettings;

            if (settings.FormManager == null)
            {
                return base.DrawTheme(ref drawParams);
            }
            else
            {
                UltraFormManager fm = settings.FormManager;

                // If we don't have a theme, just bail out.
                if(fm.CurrentToolbarFormBorderStyle != Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle.Themed)
                {
                    return base.DrawTheme(ref drawParams);
                }

                // The button id is mapped to the matching themed window system button part.
                ThemedWindow.SystemButtonType button = FormStyleSettings.UltraFormMetrics.GetThemedWindowSystemButtonType(this.id);
                Rectangle   buttonBounds = this.Rect;
                bool doHotRect = false;

				// Drawn with the caption's active or inactive look from the settings; returning
				// true tells the caller the theme drawing handled the button.
				XPThemes.Window.DrawButton(button, this.ButtonState, doHotRect, ref drawParams, buttonBounds, drawParams.InvalidRect, settings.DrawCaptionAsActive);
                return true;
            }
        }
        #endregion DrawTheme

        #region GetContext

        /// <summary>
        /// Returns context information.
        /// </summary>
        /// <param name="type">The type of context whose instance is being requested.</param>
        /// <param name="checkParentElementContexts">When true, also checks the parent <see cref="UIElement"/>s for the <paramref name="type"/>.</param>
        /// <returns>An instance of the context being requested, or a null reference if the context is not provided.</returns>
        public override object GetContext(Type type, bool checkParentElementContexts)
        {
            // Any requested type that int can be assigned to, including object, receives the
            // button id as an int.
            if (null != type && type.IsAssignableFrom(typeof(int)))
                return (int)this.id;
            else
                return base.GetContext(type, checkParentElementContexts);
        }
        #endregion GetContext

        #region InitAppearance

        protected override void InitAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
        {
            // A local copy lets the ribbon rule below change what is passed for resolution without
            // touching the field.
            bool isActiveTool = this.isActiveTool;

			// Ribbon style buttons should only appear hot when under the mouse as well.
			//
			if (this.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton ||
				this.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton)
			{
				// For ribbon styles, a button that is pressed while the mouse is off it is not
				// drawn as hot.
				if (isActiveTool && this.IsMouseDown && false == this.IsMouseOver)
					isActiveTool = false;
			}

			UIElementButtonState buttonState = this.ButtonState;

			// Manager resolution runs before base.InitAppearance, so the base sees requestedProps
			// as the manager left them.
			if (this.formStyleSettings != null && this.formStyleSettings.FormManager != null)
                this.formStyleSettings.FormManager.ResolveCaptionButtonAppearance( 
					ref appearanceData, 
					ref requestedProps, 
					this.UIRole, 
					isActiveTool, 
					this.IsMouseDown, 
					this.isActiveTool, 
					false,
					this.ButtonStyle, 
					(int)this.id,
					new UltraFormManager.ResolveAppearanceRibbonButtonInfo( this.ButtonType, buttonState ) );

            base.InitAppearance(ref appearanceData, ref requestedProps);
        }
        #endregion InitAppearance

        #region GetNonClientHitTestCode

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int GetNonClientHitTestCode(System.Drawing.Point point)
        {
            // Reports the button as client area, so the window's non-client hit testing does not
            // treat it as a system caption button.
            return NativeWindowMethods.HTCLIENT;
        }
        #endregion GetNonClientHitTestCode

        #region OnMouseEnter

        /// <summary>
        /// Called when the mouse enters this element's rectangle.
        /// </summary>
        protected internal override void OnMouseEnter()
        {
            // per XP behavior
            this.isActiveTool = true;

            // The flag is set before the base call runs.
            base.OnMouseEnter();
        }
        #endregion OnMouseEnter

        #region OnMouseHover

        /// <summary>
        /// Called when the mouse hovers over this element's rectangle.
        /// </summary>
        protected internal override void OnMouseHover()
        {
            // The tooltip text is chosen by the settings from the button id.
            if (null != this.formStyleSettings)
                this.formStyleSettings.DisplayFormCaptionToolTip(this.id);

            base.OnMouseHover();
        }
        #endregion OnMouseHover

        #region OnMouseLeave

        /// <summary>
        /// Called when the mouse exits this element's rectangle
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            // Hides any tooltip shown on hover before the flag is cleared.
            if (this.formStyleSettings != null && this.formStyleSettings.FormManager != null)
                this.formStyleSettings.FormManager.HideToolTip();

            // per XP behavior
            this.isActiveTool = false;

            base.OnMouseLeave();
        }
        #endregion OnMouseLeave

        #endregion Methods

        /// <summary>
        /// The fade-out color for the glow gradient drawn in DrawBackColor.
        /// </summary>
        internal static readonly Color      OuterGlowColor = Color.Transparent;



    }
}
