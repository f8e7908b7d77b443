/*
 * Resolves the display appearance of a desktop alert's parts: formatted caption, text and footer,
 * buttons, grip area, caption area and window. Each public Resolve method first points the shared
 * AppStylingInfo at the part's styling role. It then walks the AppearanceResolutionPhase values in
 * ascending order, handing the same AppearanceData and AppearancePropFlags to a per-phase method.
 * Each phase fills only flags still requested, so state-specific phases override Normal and the
 * Final phase supplies built-in defaults last. Inside a phase, app styling may be applied before
 * and/or after the control's own appearances, as ResolutionOrderInfo dictates. The loops stop
 * early once requestedProps reaches None.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
    /// <summary>
    /// Holds one alert and one reusable AppStylingInfo; every public resolve call reinitializes
    /// that shared instance, so calls must not interleave on the same manager.
    /// </summary>
    internal class DesktopAlertAppearanceManager
    {
        /// <summary>
        /// The alert whose appearances, style and image manager feed every phase.
        /// </summary>
        private UltraDesktopAlert desktopAlert;
        /// <summary>
        /// Created once and reused; its role is reset by Initialize at the start of each resolve
        /// method, and the per-phase methods read whatever role was set last.
        /// </summary>
        private AppStylingInfo appStylingInfo;

        /// <summary>
        /// Builds the styling info from the alert's component role, cast with as to
        /// UltraDesktopAlertRole.
        /// </summary>
        internal DesktopAlertAppearanceManager(UltraDesktopAlert desktopAlert)
        {
            this.desktopAlert = desktopAlert;
            appStylingInfo = new AppStylingInfo(this.desktopAlert.ComponentRole as UltraDesktopAlertRole);
        }

        /// <summary>
        /// True when the window's client area should be drawn split, decided by whether anything
        /// explicitly styles a fixed set of appearance properties.
        /// </summary>
        public bool ShouldDrawSplitClientArea
        {
            get
            {
                // The Office2007 style never uses the split client area, whatever appearances are
                // set.
                if (desktopAlert.StyleResolved == DesktopAlertStyle.Office2007)
                    return false;
                // A fixed combination of flags is probed; the same value is kept to compare
                // against after resolution.
                AppearancePropFlags appearancePropFlags = (AppearancePropFlags)4563406848L;
                AppearanceData appData = new AppearanceData();
                var requestedProps = appearancePropFlags;
                // provideUltimateDefaults is false, so only the Normal phase runs and built-in
                // defaults cannot clear any flag; appData is local and is discarded.
                ResolveWindowAppearance(ResolveWindowAppearanceContext.ClientArea, ref appData, ref requestedProps, false);
                // Returns true only when no flag was cleared, meaning neither app styling nor the
                // alert's Appearance supplied any of the probed properties; one supplied property
                // makes it false.
                return requestedProps == appearancePropFlags;
            }
        }

        /// <summary>
        /// Convenience overload: treats the element as a link (IsLink) and applies defaults,
        /// font-size verification and no measurement overrides.
        /// </summary>
        public void ResolveFormattedTextAppearance(DesktopAlertLinkType linkType, ref AppearanceData appData, ref AppearancePropFlags requestedProps, FormattedTextUIState state)
        {
            ResolveFormattedTextAppearance(linkType, FormattedTextLinkStatus.IsLink, ref appData, ref requestedProps, state);
        }

        /// <summary>
        /// Overload taking an explicit link status; always provides ultimate defaults, verifies
        /// font size and does not force measurement styling.
        /// </summary>
        public void ResolveFormattedTextAppearance(DesktopAlertLinkType linkType, FormattedTextLinkStatus linkStatus, ref AppearanceData appData, 
            ref AppearancePropFlags requestedProps, FormattedTextUIState state)
        {
            ResolveFormattedTextAppearance(linkType, linkStatus, ref appData, ref requestedProps, state, true, true, false);
        }

        /// <summary>
        /// Overload that fixes linkStatus to IsLink but lets the caller choose defaults, font
        /// verification and measurement mode.
        /// </summary>
        public void ResolveFormattedTextAppearance(DesktopAlertLinkType linkType, ref AppearanceData appData, ref AppearancePropFlags requestedProps, 
            FormattedTextUIState state, bool provideUltimateDefaults, bool verifyFontSize, bool resolveForMeasurement)
        {
            ResolveFormattedTextAppearance(linkType, FormattedTextLinkStatus.IsLink, ref appData, ref requestedProps, state, provideUltimateDefaults, verifyFontSize, resolveForMeasurement);
        }

        /// <summary>
        /// Core formatted-text resolver: runs the phases for the link type, then optionally
        /// equalizes font size and forces bold and underline for measuring.
        /// </summary>
        public void ResolveFormattedTextAppearance(DesktopAlertLinkType linkType, FormattedTextLinkStatus linkStatus, ref AppearanceData appData, 
            ref AppearancePropFlags requestedProps, FormattedTextUIState state, bool provideUltimateDefaults, bool verifyFontSize, bool resolveForMeasurement)
        {
            // Points the shared styling info at the role for this link type before any phase reads
            // UIRole or the resolution order.
            this.appStylingInfo.Initialize(UltraDesktopAlertRole.ToRoleId(linkType));
            AppearanceResolutionPhase appearanceResolutionPhase = AppearanceResolutionPhase.None;
            int phaseNumber = (int)AppearanceResolutionPhase.First;
            int last = (int)AppearanceResolutionPhase.Last;
            // Phases run 1 through 4 (Pressed, HotTracked, Normal, Final); the loop ends early
            // once every requested flag is resolved.
            while (phaseNumber <= last && requestedProps != AppearancePropFlags.None)
            {
                appearanceResolutionPhase = (AppearanceResolutionPhase)phaseNumber;
                // Pressed is always skipped for text, and Final is skipped when ultimate defaults
                // are not wanted. Example: provideUltimateDefaults false runs only HotTracked and
                // Normal.
                if (appearanceResolutionPhase != AppearanceResolutionPhase.Pressed && (provideUltimateDefaults || appearanceResolutionPhase != AppearanceResolutionPhase.Final))
                    ResolveFormattedTextAppearancePhase(linkType, linkStatus, appearanceResolutionPhase, appStylingInfo, ref appData, ref requestedProps, state, provideUltimateDefaults);
                ++phaseNumber;
            }
            // Runs after the loop and reinitializes the shared styling info to the same role, then
            // overwrites the font size with the larger of the hot-tracked and normal sizes.
            if (verifyFontSize)
                VerifyLinkAppearanceForFontSize(ref appData, linkType);
            // In measurement mode the font is forced to bold and underlined, overriding whatever
            // the phases resolved.
            if (!resolveForMeasurement)
                return;
            // Set after verification, so these values survive regardless of what earlier steps
            // produced.
            appData.FontData.Bold = DefaultableBoolean.True;
            appData.FontData.Underline = DefaultableBoolean.True;
        }

        /// <summary>
        /// Applies one resolution phase to a caption, text or footer element, reading control
        /// appearances from the alert and app styling from the given styling info.
        /// </summary>
        private void ResolveFormattedTextAppearancePhase(DesktopAlertLinkType linkType,
                                                         FormattedTextLinkStatus linkStatus,
                                                         AppearanceResolutionPhase phase,
                                                         AppStylingInfo appStylingInfo,
                                                         ref AppearanceData appData,
                                                         ref AppearancePropFlags requestedProps,
                                                         FormattedTextUIState state,
                                                         bool provideUltimateDefaults)
        {
            bool isCaption = linkType == DesktopAlertLinkType.Caption;
            bool isText = linkType == DesktopAlertLinkType.Text;
            bool isFooter = linkType == DesktopAlertLinkType.Footer;
            var isOffice2007Style = desktopAlert.IsOffice2007Style;
            // Hot-tracked is tested as a bit, so a state combining HotTracked with other bits
            // still counts.
            bool isHotTracked = (state & FormattedTextUIState.HotTracked) == FormattedTextUIState.HotTracked;
            // The UI state is converted to a role state so app styling can pick state-specific
            // values.
            RoleState roleState = UltraDesktopAlertRole.ToRoleState(state);
            bool useControlInfo = appStylingInfo.UseControlInfo;
            bool appStylingBefore = appStylingInfo.AppStylingBefore;
            bool appStylingAfter = appStylingInfo.AppStylingAfter;
            UIRole uiRole = appStylingInfo.UIRole;
            AppearanceData contextAppearance = new AppearanceData();
            AppearanceBase appearanceBase = null;
            switch (phase)
            {
                // Runs only for hot-tracked elements: app styling before, then the matching
                // hot-track appearance, then app styling after, then hot-track defaults.
                case AppearanceResolutionPhase.HotTracked:
                    if (!isHotTracked)
                        break;
                    // When app styling takes precedence, it fills flags first and the control
                    // appearances below can only supply what remains.
                    if (appStylingBefore)
                        ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
                    // Only one hot-track appearance is chosen, matching the link type, and only
                    // when the alert reports that appearance as set.
                    if (useControlInfo)
                    {
                        if (isCaption && desktopAlert.HasCaptionHotTrackAppearance)
                            appearanceBase = desktopAlert.CaptionHotTrackAppearance;
                        else if (isText && desktopAlert.HasTextHotTrackAppearance)
                            appearanceBase = desktopAlert.TextHotTrackAppearance;
                        else if (isFooter && desktopAlert.HasFooterTextHotTrackAppearance)
                            appearanceBase = desktopAlert.FooterTextHotTrackAppearance;
                        if (appearanceBase != null)
                            appearanceBase.MergeData(ref appData, ref requestedProps);
                    }
                    // Styling applied after control info only fills flags that the control
                    // appearance left requested.
                    if (appStylingAfter)
                        ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
                    // State-specific defaults are added in this phase so they win over the
                    // Normal-phase appearances that run later.
                    if (provideUltimateDefaults)
                    {
                        ProvideStateSpecificLinkAppearanceUltimateDefaults(linkType, linkStatus, FormattedTextUIState.HotTracked, ref appData, ref requestedProps);
                        break;
                    }
                    break;
                // Formatted text has no pressed styling; the caller's loop also skips this phase.
                case AppearanceResolutionPhase.Pressed:
                    break;
                // Same before/control/after order as the hot-tracked phase, using the
                // non-hot-track caption, text or footer appearance.
                case AppearanceResolutionPhase.Normal:
                    if (appStylingBefore)
                        ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
                    if (useControlInfo)
                    {
                        if (isCaption && desktopAlert.HasCaptionAppearance)
                            appearanceBase = desktopAlert.CaptionAppearance;
                        else if (isText && desktopAlert.HasTextAppearance)
                            appearanceBase = desktopAlert.TextAppearance;
                        else if (isFooter && desktopAlert.HasFooterTextAppearance)
                            appearanceBase = desktopAlert.FooterTextAppearance;
                        if (appearanceBase != null)
                            appearanceBase.MergeData(ref appData, ref requestedProps);
                    }
                    if (!appStylingAfter)
                        break;
                    ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
                    break;
                // Built-in defaults; when provideUltimateDefaults is false the method returns
                // without touching appData.
                case AppearanceResolutionPhase.Final:
                    if (!provideUltimateDefaults)
                        return;

                    // HasLink is tested here, while the hot-track defaults test IsLink; ForeColor
                    // and Underline defaults below apply only when the status is not HasLink.
                    bool isLink = linkStatus == FormattedTextLinkStatus.HasLink;

                    // Both back colors default to transparent so text is drawn over the window's
                    // background.
                    contextAppearance.BackColor = Color.Transparent;
                    contextAppearance.BackColor2 = Color.Transparent;

                    // Footer text outside the Office2007 style uses FooterTextForeColor; every
                    // other case uses SystemColors.WindowText.
                    if (!isLink)
                        contextAppearance.ForeColor = isOffice2007Style || !isFooter ? SystemColors.WindowText : WindowsLiveMessengerColors.FooterTextForeColor;

                    // Alignment and weight depend on the element. Example: Text in the
                    // non-Office2007 style is not bold and centered both ways; in Office2007 it is
                    // left and top aligned.
                    if (isCaption)
                    {
                        contextAppearance.FontData.Bold = DefaultableBoolean.True;
                        contextAppearance.TextHAlign = HAlign.Left;
                        contextAppearance.TextVAlign = isOffice2007Style ? VAlign.Bottom : VAlign.Middle;
                    }
                    else if (isText)
                    {
                        contextAppearance.FontData.Bold = DefaultableBoolean.False;
                        contextAppearance.TextHAlign = isOffice2007Style ? HAlign.Left : HAlign.Center;
                        contextAppearance.TextVAlign = isOffice2007Style ? VAlign.Top : VAlign.Middle;
                    }
                    else if (isFooter)
                    {
                        contextAppearance.FontData.Bold = DefaultableBoolean.False;
                        contextAppearance.TextHAlign = HAlign.Right;
                        contextAppearance.TextVAlign = VAlign.Bottom;
                    }

                    // Underline defaults to true only when hot-tracked and either Office2007 style
                    // or a footer; otherwise false.
                    if (!isLink)
                    {
                        if (isHotTracked && (isOffice2007Style || isFooter))
                            contextAppearance.FontData.Underline = DefaultableBoolean.True;
                        else
                            contextAppearance.FontData.Underline = DefaultableBoolean.False;
                    }

                    // Long text is trimmed with an ellipsis by default.
                    contextAppearance.TextTrimming = TextTrimming.EllipsisCharacter;

                    // Merges the defaults into appData for the flags still requested.
                    AppearanceData.Merge(ref appData, ref contextAppearance, ref requestedProps);
                    break;
            }
        }

        /// <summary>
        /// Fills hot-tracked defaults for a text element; returns at once for the Normal state or
        /// when nothing is requested.
        /// </summary>
        private void ProvideStateSpecificLinkAppearanceUltimateDefaults(DesktopAlertLinkType linkType, FormattedTextLinkStatus linkStatus, FormattedTextUIState state, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            // Only the hot-tracked state has defaults here; other states pass through unchanged.
            if (requestedProps == AppearancePropFlags.None || state == FormattedTextUIState.Normal)
                return;

            var isOffice2007Style = desktopAlert.IsOffice2007Style;
            bool isCaption = linkType == DesktopAlertLinkType.Caption;
            bool isFooter = linkType == DesktopAlertLinkType.Footer;
            bool isHotTracked = (FormattedTextUIState.HotTracked & state) == FormattedTextUIState.HotTracked;

            // IsLink and NoLink are checked separately, so a status that is neither leaves
            // underline requested for the Final phase.
            bool isLink = linkStatus == FormattedTextLinkStatus.IsLink;
            bool noLink = linkStatus == FormattedTextLinkStatus.NoLink;

            if (isHotTracked)
            {
                AppearancePropFlags foreColorProp = AppearancePropFlags.ForeColor;
                // A blue fore color is supplied only in Office2007 style for links; otherwise
                // ForeColor stays requested.
                if ((requestedProps & foreColorProp) == foreColorProp && isOffice2007Style && isLink)
                {
                    appData.ForeColor = Color.Blue;
                    requestedProps = requestedProps & ~foreColorProp;
                }
                AppearancePropFlags fontBoldProp = AppearancePropFlags.FontBold;
                // Hot-tracked captions stay bold; text and footer are not bold.
                if ((requestedProps & fontBoldProp) == fontBoldProp)
                {
                    appData.FontData.Bold = isCaption ? DefaultableBoolean.True : DefaultableBoolean.False;
                    requestedProps = requestedProps & ~fontBoldProp;
                }
                AppearancePropFlags fontUnderlineProp = AppearancePropFlags.FontUnderline;
                // Underline is settled here only for NoLink (off) or for links in Office2007 style
                // or footers (on); other cases are left for the Final phase.
                if ((requestedProps & fontUnderlineProp) == fontUnderlineProp)
                {
                    if (noLink)
                    {
                        appData.FontData.Underline = DefaultableBoolean.False;
                        requestedProps = requestedProps & ~fontUnderlineProp;
                    }
                    else if (isLink && (isOffice2007Style || isFooter))
                    {
                        appData.FontData.Underline = DefaultableBoolean.True;
                        requestedProps = requestedProps & ~fontUnderlineProp;
                    }
                }
                AppearancePropFlags cursorProp = AppearancePropFlags.Cursor;
                // Hand cursor appears only over links in Office2007 style or footers; every other
                // case gets the default cursor.
                if ((requestedProps & cursorProp) == cursorProp)
                {
                    appData.Cursor = !(isLink && (isOffice2007Style || isFooter)) ? Cursors.Default : Cursors.Hand;
                    requestedProps = requestedProps & ~cursorProp;
                }
            }
        }

        /// <summary>
        /// Convenience overload that always provides ultimate defaults.
        /// </summary>
        public void ResolveAlertButtonAppearance(UltraDesktopAlertButton button, ref AppearanceData appData, ref AppearancePropFlags requestedProps, ButtonUIState state)
        {
            ResolveAlertButtonAppearance(button,ref appData, ref requestedProps, state, true);
        }

        /// <summary>
        /// Resolves a user-defined alert button, walking all four phases; Final is skipped when
        /// provideUltimateDefaults is false.
        /// </summary>
        public void ResolveAlertButtonAppearance(UltraDesktopAlertButton button, ref AppearanceData appData, ref AppearancePropFlags requestedProps, ButtonUIState state, bool provideUltimateDefaults)
        {
            // All alert buttons share the AlertButton role; the specific button's own Appearance
            // is merged in the Normal phase.
            this.appStylingInfo.Initialize(UltraDesktopAlertRole.ToRoleId(DesktopAlertButtonType.AlertButton));
            AppearanceResolutionPhase appearanceResolutionPhase = AppearanceResolutionPhase.None;
            int phaseNumber = (int)AppearanceResolutionPhase.First;
            int last = (int)AppearanceResolutionPhase.Last;
            while (phaseNumber <= last && requestedProps != AppearancePropFlags.None)
            {
                appearanceResolutionPhase = (AppearanceResolutionPhase)phaseNumber;
                if (provideUltimateDefaults || appearanceResolutionPhase != AppearanceResolutionPhase.Final)
                    ResolveButtonAppearancePhase(button, appStylingInfo, appearanceResolutionPhase, ref appData, ref requestedProps, state, DesktopAlertButtonType.AlertButton, provideUltimateDefaults);
                ++phaseNumber;
            }
        }

        /// <summary>
        /// Resolves a built-in button such as close, pin or drop-down; there is no button object
        /// and defaults are always provided.
        /// </summary>
        public void ResolveStockButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, ButtonUIState state, DesktopAlertButtonType buttonType)
        {
            this.appStylingInfo.Initialize(UltraDesktopAlertRole.ToRoleId(buttonType));
            AppearanceResolutionPhase appearanceResolutionPhase = AppearanceResolutionPhase.None;
            int phaseNumber = (int)AppearanceResolutionPhase.First;
            int last = (int)AppearanceResolutionPhase.Last;
            while (phaseNumber <= last && requestedProps != AppearancePropFlags.None)
            {
                appearanceResolutionPhase = (AppearanceResolutionPhase)phaseNumber;
                // Passes null for the button, so the Normal phase's per-button appearance is
                // skipped.
                ResolveButtonAppearancePhase(null, this.appStylingInfo, appearanceResolutionPhase, ref appData, ref requestedProps, state, buttonType, true);
                ++phaseNumber;
            }
        }

        /// <summary>
        /// Applies one phase to an alert or stock button, with extra handling so control-wide
        /// button appearances cannot supply ImageBackground to stock buttons.
        /// </summary>
        private void ResolveButtonAppearancePhase(UltraDesktopAlertButton button, AppStylingInfo appStylingInfo, AppearanceResolutionPhase phase, 
            ref AppearanceData appData, ref AppearancePropFlags requestedProps, ButtonUIState state, DesktopAlertButtonType buttonType, bool provideUltimateDefaults)
        {
            var isHotTracked = (state & ButtonUIState.HotTracked) == ButtonUIState.HotTracked;
            var isPressed = (state & ButtonUIState.Pressed) == ButtonUIState.Pressed;
            var isOffice2007Style = desktopAlert.IsOffice2007Style;
            // Any button type other than AlertButton counts as stock.
            var isStockButton = ! (buttonType == DesktopAlertButtonType.AlertButton);
            AppearancePropFlags imageBackgroundProp = AppearancePropFlags.ImageBackground;
            AppearancePropFlags removedProps = AppearancePropFlags.None;
            // The button state is converted to a role state for app styling lookups.
            RoleState info = UltraDesktopAlertRole.ToRoleState(state);
            bool useControlInfo = appStylingInfo.UseControlInfo;
            bool appStylingBefore = appStylingInfo.AppStylingBefore;
            bool appStylingAfter = appStylingInfo.AppStylingAfter;
            UIRole uiRole = appStylingInfo.UIRole;
            AppearanceData appearance = new AppearanceData();
            AppearanceBase appearanceBase = null;
            switch (phase)
            {
                // Pressed state: app styling before, then ButtonPressedAppearance, then app
                // styling after, then pressed defaults.
                case AppearanceResolutionPhase.Pressed:
                    if (!isPressed)
                        break;
                    if (appStylingBefore)
                        ApplicationStylingUtilities.ResolveAppearance(uiRole, info, ref appData, ref requestedProps);
                    // Removed after app styling before and put back before app styling after, so
                    // here only ButtonPressedAppearance is barred from setting ImageBackground on
                    // stock buttons.
                    if (isStockButton)
                        removedProps = DesktopAlertUtilities.RemoveAppearancePropFlags(ref requestedProps, imageBackgroundProp);
                    if (useControlInfo)
                    {
                        appearanceBase = desktopAlert.HasButtonPressedAppearance ? desktopAlert.ButtonPressedAppearance : null;
                        if (appearanceBase != null)
                            appearanceBase.MergeData(ref appData, ref requestedProps);
                    }
                    // Restores only the flags the removal actually took out.
                    if (isStockButton && removedProps != AppearancePropFlags.None)
                        DesktopAlertUtilities.RestoreAppearancePropFlags(ref requestedProps, removedProps);
                    if (appStylingAfter)
                        ApplicationStylingUtilities.ResolveAppearance(uiRole, info, ref appData, ref requestedProps);
                    if (provideUltimateDefaults)
                    {
                        // Non-pin buttons get pressed-only defaults; the pin button keeps its full
                        // state, so a pressed and hot-tracked pin gets both sets of defaults.
                        ButtonUIState buttonUiState = buttonType != DesktopAlertButtonType.PinButton ? ButtonUIState.Pressed : state;
                        ProvideStateSpecificButtonAppearanceUltimateDefaults(buttonType, buttonUiState, ref appData, ref requestedProps);
                        break;
                    }
                    break;
                // Hot-tracked state: ImageBackground is withheld from stock buttons before app
                // styling before and restored only after app styling after.
                case AppearanceResolutionPhase.HotTracked:
                    if (!isHotTracked)
                        break;
                    if (isStockButton)
                        removedProps = DesktopAlertUtilities.RemoveAppearancePropFlags(ref requestedProps, imageBackgroundProp);
                    if (appStylingBefore)
                        ApplicationStylingUtilities.ResolveAppearance(uiRole, info, ref appData, ref requestedProps);
                    if (useControlInfo)
                    {
                        appearanceBase = desktopAlert.HasButtonHotTrackAppearance ? desktopAlert.ButtonHotTrackAppearance : null;
                        if (appearanceBase != null)
                            appearanceBase.MergeData(ref appData, ref requestedProps);
                    }
                    if (appStylingAfter)
                        ApplicationStylingUtilities.ResolveAppearance(uiRole, info, ref appData, ref requestedProps);
                    // Restored after both styling passes, so in this phase neither app styling nor
                    // ButtonHotTrackAppearance can supply ImageBackground for stock buttons.
                    if (isStockButton && removedProps != AppearancePropFlags.None)
                        DesktopAlertUtilities.RestoreAppearancePropFlags(ref requestedProps, removedProps);
                    if (provideUltimateDefaults)
                    {
                        ProvideStateSpecificButtonAppearanceUltimateDefaults(buttonType, ButtonUIState.HotTracked, ref appData, ref requestedProps);
                        break;
                    }
                    break;
                // Normal state resolution order: the button's own Appearance, app styling before,
                // the alert's ButtonAppearance, app styling after.
                case AppearanceResolutionPhase.Normal:
                    if (useControlInfo)
                    {
                        // The per-button appearance is merged ahead of app styling before, so it
                        // wins even when app styling is set to take precedence.
                        appearanceBase = button != null && button.HasAppearance ? button.Appearance : null;
                        if (appearanceBase != null)
                            appearanceBase.MergeData(ref appData, ref requestedProps);
                    }
                    if (appStylingBefore)
                        ApplicationStylingUtilities.ResolveAppearance(uiRole, info, ref appData, ref requestedProps);
                    // ImageBackground is withheld only around the alert-wide ButtonAppearance.
                    if (isStockButton)
                        removedProps = DesktopAlertUtilities.RemoveAppearancePropFlags(ref requestedProps, imageBackgroundProp);
                    if (useControlInfo && desktopAlert.HasButtonAppearance)
                    {
                        appearanceBase = desktopAlert.HasButtonAppearance ? desktopAlert.ButtonAppearance : null;
                        if (appearanceBase != null)
                            appearanceBase.MergeData(ref appData, ref requestedProps);
                    }
                    if (isStockButton && removedProps != AppearancePropFlags.None)
                        DesktopAlertUtilities.RestoreAppearancePropFlags(ref requestedProps, removedProps);
                    // When app styling is not applied after, flags left here fall to the Final
                    // phase.
                    if (!appStylingAfter)
                        break;
                    ApplicationStylingUtilities.ResolveAppearance(uiRole, info, ref appData, ref requestedProps);
                    break;
                // Built-in button defaults; nothing happens when provideUltimateDefaults is false.
                case AppearanceResolutionPhase.Final:
                    if (!provideUltimateDefaults)
                        return;
                    var colors = Office2007ColorTable.Colors;
                    appearance.BackColor = Color.Transparent;
                    appearance.BackColor2 = Color.Transparent;
                    // The fore color is SystemColors.ControlText in Office2007 style and
                    // CloseButtonForeColor otherwise.
                    appearance.ForeColor = isOffice2007Style ? SystemColors.ControlText : WindowsLiveMessengerColors.CloseButtonForeColor;
                    appearance.BackGradientStyle = GradientStyle.None;
                    appearance.ThemedElementAlpha = Alpha.Transparent;
                    appearance.BorderColor = Color.Transparent;

                    // Only alert buttons get a default image; stock buttons get none from here.
                    if (buttonType == DesktopAlertButtonType.AlertButton)
                        appearance.Image = desktopAlert.ImageManager.GetBitmap(ImageName.Default_Button_16);

                    // Merges these defaults into appData for whatever flags are still requested.
                    AppearanceData.Merge(ref appData, ref appearance, ref requestedProps);
                    break;
            }
        }

        /// <summary>
        /// Supplies pressed and hot-tracked defaults for buttons; returns at once for Normal state
        /// or when nothing is requested.
        /// </summary>
        private void ProvideStateSpecificButtonAppearanceUltimateDefaults(DesktopAlertButtonType buttonType, ButtonUIState state, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            if (requestedProps == AppearancePropFlags.None || state == ButtonUIState.Normal)
                return;

            var isOffice2007Style = desktopAlert.IsOffice2007Style;
            var isHotTracked = (state & ButtonUIState.HotTracked) == ButtonUIState.HotTracked;
            var isPressed = (state & ButtonUIState.Pressed) == ButtonUIState.Pressed;
            Office2007ColorTable colors = Office2007ColorTable.Colors;

            AppearancePropFlags appearancePropFlags = AppearancePropFlags.None;

            // The pressed block runs first, so when both bits are set, pressed values take each
            // flag before the hot-tracked block sees it.
            if (isPressed)
            {
                appearancePropFlags = AppearancePropFlags.ForeColor;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags && !isOffice2007Style)
                {
                    // Only outside Office2007 style. Example: a pin button pressed but not
                    // hot-tracked gets CloseButtonForeColor; every other button gets the
                    // hot-tracked color.
                    appData.ForeColor = !(buttonType == DesktopAlertButtonType.PinButton) || isHotTracked ? WindowsLiveMessengerColors.CloseButtonForeColorHotTracked : WindowsLiveMessengerColors.CloseButtonForeColor;
                    requestedProps = requestedProps & ~appearancePropFlags;
                }

                // Office2007 uses the pressed gradient's dark end for BackColor; other styles are
                // transparent.
                appearancePropFlags = AppearancePropFlags.BackColor;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags)
                {
                    appData.BackColor = !isOffice2007Style ? Color.Transparent : colors.HighlightPressedGradientDark;
                    requestedProps = requestedProps & ~appearancePropFlags;
                }

                // Only Office2007 fills BackColor2; otherwise the flag stays requested and the
                // Final phase makes it transparent.
                appearancePropFlags = AppearancePropFlags.BackColor2;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags)
                {
                    if (isOffice2007Style)
                    {
                        appData.BackColor2 = colors.HighlightPressedGradientLight;
                        requestedProps = requestedProps & ~appearancePropFlags;
                    }
                }

                appearancePropFlags = AppearancePropFlags.BorderColor;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags)
                {
                    appData.BorderColor = !isOffice2007Style ? Color.Transparent : colors.OutlookNavPaneCollapsedGroupAreaSelectedBackColor;
                    requestedProps = requestedProps & ~appearancePropFlags;
                }
            }
            
            // The hot-tracked defaults mirror the pressed ones, with the gradient ends swapped and
            // the hot-tracked fore color.
            if (isHotTracked)
            {
                appearancePropFlags = AppearancePropFlags.ForeColor;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags && !isOffice2007Style)
                {
                    appData.ForeColor = WindowsLiveMessengerColors.CloseButtonForeColorHotTracked;
                    requestedProps = requestedProps & ~appearancePropFlags;
                }

                appearancePropFlags = AppearancePropFlags.BackColor;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags)
                {
                    appData.BackColor = !isOffice2007Style ? Color.Transparent : colors.HighlightNotPressedGradientLight;
                    requestedProps = requestedProps & ~appearancePropFlags;
                }
                
                appearancePropFlags = AppearancePropFlags.BackColor2;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags)
                {
                    if (isOffice2007Style)
                    {
                        appData.BackColor2 = colors.HighlightNotPressedGradientDark;
                        requestedProps = requestedProps & ~appearancePropFlags;
                    }
                }

                appearancePropFlags = AppearancePropFlags.BorderColor;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags)
                {
                    appData.BorderColor = !isOffice2007Style ? Color.Transparent : colors.OutlookNavPaneCollapsedGroupAreaSelectedBackColor;
                    requestedProps = requestedProps & ~appearancePropFlags;
                }
            }

            // The remaining defaults apply only in Office2007 style for hot-tracked or pressed
            // buttons.
            if (!isOffice2007Style || !(isHotTracked || isPressed))
                return;
            
            appearancePropFlags = AppearancePropFlags.BackGradientStyle;
            if ((requestedProps & appearancePropFlags) == appearancePropFlags)
            {
                appData.BackGradientStyle = GradientStyle.Vertical;
                requestedProps = requestedProps & ~appearancePropFlags;
            }

            // Among stock buttons, only close and drop-down buttons get a hand cursor.
            if (buttonType != DesktopAlertButtonType.CloseButton && buttonType != DesktopAlertButtonType.DropDownButton)
                return;

            // The method returns without setting the cursor when Cursor is not requested.
            appearancePropFlags = AppearancePropFlags.Cursor;
            if ((requestedProps & appearancePropFlags) != appearancePropFlags)
                return;

            appData.Cursor = Cursors.Hand;
            requestedProps = requestedProps & ~appearancePropFlags;
        }

        /// <summary>
        /// Resolves the grip area in a single pass: app styling before, the alert's
        /// GripAreaAppearance, app styling after, then fixed defaults.
        /// </summary>
        public void ResolveGripAreaAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            // The grip area has its own styling role and no hover or pressed states.
            appStylingInfo.Initialize(UltraDesktopAlertApplicationStylingRole.DesktopAlertGripArea);
            // Role state is always Normal for the grip area.
            var roleState = RoleState.Normal;
            bool useControlInfo = appStylingInfo.UseControlInfo;
            bool appStylingBefore = appStylingInfo.AppStylingBefore;
            bool appStylingAfter = appStylingInfo.AppStylingAfter;
            UIRole uiRole = appStylingInfo.UIRole;

            if (appStylingBefore)
            {
                ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
            }

            // GripAreaAppearance is read only when the alert reports it as set.
            if (useControlInfo && desktopAlert.HasGripAreaAppearance)
            {
                desktopAlert.GripAreaAppearance.MergeData(ref appData, ref requestedProps);
            }

            if (appStylingAfter)
            {
                ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
            }

            // Skips building the defaults when every flag is already resolved.
            if (requestedProps == AppearancePropFlags.None)
                return;

            // The default vertical gradient comes from the Office2007 color table whatever style
            // the alert uses.
            var colors = Office2007ColorTable.Colors;
            AppearanceData contextAppearance = new AppearanceData();
            contextAppearance.BackColor = colors.OutlookDesktopAlertGripAreaGradientLight;
            contextAppearance.BackColor2 = colors.OutlookDesktopAlertGripAreaGradientDark;
            contextAppearance.BackGradientStyle = GradientStyle.Vertical;

            AppearanceData.Merge(ref appData, ref contextAppearance, ref requestedProps);
        }

        /// <summary>
        /// Resolves the caption area; the loop starts at Normal, so only the Normal and Final
        /// phases run.
        /// </summary>
        public void ResolveCaptionAreaAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            appStylingInfo.Initialize(UltraDesktopAlertApplicationStylingRole.DesktopAlertCaptionArea);
            var appearanceResolutionPhase = AppearanceResolutionPhase.None;
            // Starting at Normal skips Pressed and HotTracked, since the caption area has no
            // state-specific styling.
            int phaseNumber = (int)AppearanceResolutionPhase.Normal;
            int last = (int)AppearanceResolutionPhase.Last;
            while (phaseNumber <= last && requestedProps != AppearancePropFlags.None)
            {
                appearanceResolutionPhase = (AppearanceResolutionPhase)phaseNumber;
                // Normal and Final are the only values from Normal to Last, so this test passes on
                // every iteration.
                if (appearanceResolutionPhase == AppearanceResolutionPhase.Normal || appearanceResolutionPhase == AppearanceResolutionPhase.Final)
                    ResolveCaptionAreaAppearancePhase(appearanceResolutionPhase, appStylingInfo, ref appData, ref requestedProps);
                ++phaseNumber;
            }
        }

        /// <summary>
        /// Applies the Normal or Final phase to the caption area.
        /// </summary>
        private void ResolveCaptionAreaAppearancePhase(AppearanceResolutionPhase phase, AppStylingInfo appStylingInfo, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            var roleState = RoleState.Normal;
            bool useControlInfo = appStylingInfo.UseControlInfo;
            bool appStylingBefore = appStylingInfo.AppStylingBefore;
            bool appStylingAfter = appStylingInfo.AppStylingAfter;
            UIRole uiRole = appStylingInfo.UIRole;
            AppearanceData appearance = new AppearanceData();
            AppearanceBase appearanceBase = null;
            switch (phase)
            {
                case AppearanceResolutionPhase.Normal:
                    if (appStylingBefore)
                        ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
                    if (useControlInfo && desktopAlert.HasCaptionAreaAppearance)
                    {
                        appearanceBase = desktopAlert.HasCaptionAreaAppearance ? desktopAlert.CaptionAreaAppearance : null;
                        if (appearanceBase != null)
                            appearanceBase.MergeData(ref appData, ref requestedProps);
                    }
                    if (!appStylingAfter)
                        break;
                    ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
                    break;
                // Unlike the other Final phases, this one runs without a provideUltimateDefaults
                // check.
                case AppearanceResolutionPhase.Final:
                    var resolvedStyle = desktopAlert.StyleResolved;
                    
                    // Defaults use the WindowsLiveMessengerColors palette and the default caption
                    // image, whatever style is resolved.
                    appearance.BorderColor = WindowsLiveMessengerColors.CaptionAreaBorderColor;                  
                    appearance.BackColor = WindowsLiveMessengerColors.CaptionAreaGradientDark;
                    appearance.BackColor2 = WindowsLiveMessengerColors.CaptionAreaGradientLight;
                    appearance.BackGradientStyle = GradientStyle.Vertical;
                    appearance.ImageHAlign = HAlign.Left;
                    appearance.ImageVAlign = VAlign.Middle;
                    appearance.Image = desktopAlert.ImageManager.GetBitmap(ImageName.Default_Caption_16);
                    appearance.ForeColor = SystemColors.WindowText;

                    AppearanceData.Merge(ref appData, ref appearance, ref requestedProps);
                    break;
            }
        }

        /// <summary>
        /// Convenience overload that provides ultimate defaults.
        /// </summary>
        public void ResolveWindowAppearance(ResolveWindowAppearanceContext context, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            this.ResolveWindowAppearance(context, ref appData, ref requestedProps, true);
        }

        /// <summary>
        /// Resolves the window's appearance for a context; only Normal and Final run, and Final
        /// only with ultimate defaults.
        /// </summary>
        public void ResolveWindowAppearance(ResolveWindowAppearanceContext context, ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool provideUltimateDefaults)
        {
            appStylingInfo.Initialize(UltraDesktopAlertApplicationStylingRole.DesktopAlertControlArea);
            AppearanceResolutionPhase appearanceResolutionPhase = AppearanceResolutionPhase.None;
            // Starts at Normal, so the pressed and hot-tracked phases are never visited for the
            // window.
            int phaseNumber = (int)AppearanceResolutionPhase.Normal;
            int last = (int)AppearanceResolutionPhase.Last;
            while (phaseNumber <= last && requestedProps != AppearancePropFlags.None)
            {
                appearanceResolutionPhase = (AppearanceResolutionPhase)phaseNumber;
                if (appearanceResolutionPhase == AppearanceResolutionPhase.Normal || appearanceResolutionPhase == AppearanceResolutionPhase.Final)
                {
                    // With provideUltimateDefaults false only the Normal phase runs, which is how
                    // ShouldDrawSplitClientArea probes explicit settings.
                    if (provideUltimateDefaults || appearanceResolutionPhase != AppearanceResolutionPhase.Final)
                        ResolveWindowAppearancePhase(context, appearanceResolutionPhase, ref appData, ref requestedProps);
                }
                ++phaseNumber;
            }
        }

        /// <summary>
        /// Applies one phase to the window. The context narrows the requested flags for borders and
        /// adjusts the border color for the client area.
        /// </summary>
        private void ResolveWindowAppearancePhase(ResolveWindowAppearanceContext context, 
            AppearanceResolutionPhase phase, ref AppearanceData appData,
            ref AppearancePropFlags requestedProps)
        {
            var isControlBorders = context == ResolveWindowAppearanceContext.ControlBorders;
            bool isClientArea = context == ResolveWindowAppearanceContext.ClientArea;
            // For ControlBorders the requested flags are masked to a fixed subset before each
            // phase, so other properties are never resolved in that context.
            if (isControlBorders)
                requestedProps = requestedProps & (AppearancePropFlags)68719476741L;
            var roleState = RoleState.Normal;
            bool useControlInfo = appStylingInfo.UseControlInfo;
            bool appStylingBefore = appStylingInfo.AppStylingBefore;
            bool appStylingAfter = appStylingInfo.AppStylingAfter;
            UIRole uiRole = appStylingInfo.UIRole;
            AppearanceData appearance = new AppearanceData();
            AppearanceBase appearanceBase = null;
            switch (phase)
            {
                // The alert's own Appearance is the control-level source for the window, placed
                // between the optional app styling passes.
                case AppearanceResolutionPhase.Normal:
                    if (appStylingBefore)
                        ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
                    if (useControlInfo)
                    {
                        // The appearance is read only when the alert reports it as set; otherwise
                        // appearanceBase stays null and nothing merges.
                        if (desktopAlert.HasAppearance)
                            appearanceBase = desktopAlert.Appearance;
                        if (appearanceBase != null)
                            appearanceBase.MergeData(ref appData, ref requestedProps);
                    }
                    if (!appStylingAfter)
                        break;
                    ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
                    break;
                // Style-specific defaults. A style matching neither case gets no back or border
                // defaults here, only the image and fore color below.
                case AppearanceResolutionPhase.Final:
                    var resolvedStyle = desktopAlert.StyleResolved;

                    switch (resolvedStyle)
                    {
                        case DesktopAlertStyle.Office2007:
                            var office2007 = Office2007ColorTable.Colors;
                            // In the ControlBorders context the back color is transparent, so only
                            // the border and gradient end are supplied.
                            appearance.BackColor = isControlBorders ? Color.Transparent : office2007.OutlookDesktopAlertWindowGradientLight;
                            appearance.BackColor2 = office2007.OutlookDesktopAlertWindowGradientDark;
                            appearance.BackGradientStyle = GradientStyle.Vertical;
                            appearance.BorderAlpha = Alpha.Opaque;
                            appearance.BorderColor = office2007.OutlookDesktopAlertWindowBorder;
                            break;
                        case DesktopAlertStyle.WindowsLiveMessenger:
                            appearance.BorderColor = WindowsLiveMessengerColors.ControlOuterBorderColor;
                            appearance.BorderColor2 = WindowsLiveMessengerColors.ControlInnerBorderColor;                            
                            // Inner and outer borders use two colors, with a rectangular gradient
                            // filling the client area.
                            appearance.BackColor = isControlBorders ? Color.Transparent : WindowsLiveMessengerColors.ClientAreaGradientDark;
                            appearance.BackColor2 = WindowsLiveMessengerColors.ClientAreaGradientLight;
                            appearance.BackGradientStyle = GradientStyle.Rectangular;
                            break;
                    }

                    // Image and fore color defaults apply for every style.
                    appearance.Image = desktopAlert.ImageManager.GetBitmap(ImageName.Default_Image_32);
                    appearance.ForeColor = SystemColors.WindowText;

                    AppearanceData.Merge(ref appData, ref appearance, ref requestedProps);
                    break;
            }

            // Runs after each phase for the ClientArea context, copying BorderColor2 into
            // BorderColor. With the WindowsLiveMessenger defaults this draws the client area with
            // ControlInnerBorderColor.
            if (isClientArea)
                appData.BorderColor = appData.BorderColor2;
        }

        /// <summary>
        /// Sets the font size to the larger of the sizes resolved for the hot-tracked and normal
        /// phases, so the size stays the same when hover changes.
        /// </summary>
        public void VerifyLinkAppearanceForFontSize(ref AppearanceData appearanceData, DesktopAlertLinkType linkType)
        {
            float fontSize = 0.0f;

            // Reinitializes the shared styling info, because this method is public and may be
            // called without a prior resolve.
            appStylingInfo.Initialize(UltraDesktopAlertRole.ToRoleId(linkType));
                
            AppearanceData appearance = new AppearanceData();

            AppearancePropFlags appearancePropFlags = AppearancePropFlags.FontSize;

            // Resolves only FontSize for the hot-tracked phase, without ultimate defaults, into a
            // fresh AppearanceData.
            ResolveFormattedTextAppearancePhase(linkType, FormattedTextLinkStatus.IsLink, AppearanceResolutionPhase.HotTracked, appStylingInfo, ref appearance, ref appearancePropFlags, FormattedTextUIState.HotTracked, false);

            // Starts from zero, so the result is never below zero.
            fontSize = Math.Max(appearance.FontData.SizeInPoints, fontSize);

            appearance = new AppearanceData();
            
            appearancePropFlags = AppearancePropFlags.FontSize;

            // A fresh AppearanceData and flag set keep the normal result from being blocked by the
            // hot-tracked one.
            ResolveFormattedTextAppearancePhase(linkType, FormattedTextLinkStatus.IsLink, AppearanceResolutionPhase.Normal, appStylingInfo, ref appearance, ref appearancePropFlags, FormattedTextUIState.Normal, false);

            fontSize = Math.Max(appearance.FontData.SizeInPoints, fontSize);
                
            // Example: hot-tracked resolves 12 points and normal 9 points, so 12 is written to the
            // caller's appearance.
            appearanceData.FontData.SizeInPoints = fontSize;
        }

        /// <summary>
        /// Fixed palette used by the non-Office2007 defaults for buttons, footer text, caption area
        /// and window.
        /// </summary>
        public class WindowsLiveMessengerColors
        {
            /// <summary>
            /// All members are static, so instances carry no state.
            /// </summary>
            public WindowsLiveMessengerColors()
            {
            }

            /// <summary>
            /// The plain and hot-tracked fore colors are chosen between by the button defaults
            /// above.
            /// </summary>
            public static readonly Color CloseButtonForeColor = Color.FromArgb(168, 168, 168);
            public static readonly Color CloseButtonForeColorHotTracked = Color.FromArgb(0, 136, 224);
            public static readonly Color FooterTextForeColor = Color.FromArgb(0, 136, 228);

            
            public static readonly Color CaptionAreaBorderColor = Color.FromArgb(190, 214, 224);
            public static readonly Color CaptionAreaGradientLight = Color.FromArgb(237, 245, 246);
            public static readonly Color CaptionAreaGradientDark = Color.FromArgb(201, 223, 229);


            public static readonly Color ControlInnerBorderColor = Color.White;
            public static readonly Color ControlOuterBorderColor = Color.FromArgb(101, 136, 186);

            public static readonly Color ClientAreaGradientDark = Color.FromArgb(236, 243, 246);
            public static readonly Color ClientAreaGradientLight = Color.FromArgb(250, 252, 253);
        }

        /// <summary>
        /// Carries the current styling role and the resolution order read from the component role,
        /// as used by the phase methods.
        /// </summary>
        public class AppStylingInfo
        {
            private UltraDesktopAlertRole componentRole;
            private UltraDesktopAlertApplicationStylingRole roleID;
            private bool appStylingBefore;
            private bool useControlInfo;
            private bool appStylingAfter;

            public AppStylingInfo(UltraDesktopAlertRole componentRole)
            {
                this.componentRole = componentRole;
            }

            /// <summary>
            /// Must run before UIRole or the order flags are read; it records the role and
            /// refreshes the three order flags.
            /// </summary>
            public void Initialize(UltraDesktopAlertApplicationStylingRole roleID)
            {
                this.roleID = roleID;

                // The order flags come from the component role and do not depend on roleID, so
                // they are the same for every part.
                ResolutionOrderInfo resolutionOrderInfo = componentRole.GetResolutionOrderInfo();
                appStylingBefore = resolutionOrderInfo.UseStyleBefore;
                useControlInfo = resolutionOrderInfo.UseControlInfo;
                appStylingAfter = resolutionOrderInfo.UseStyleAfter;
            }

            public bool AppStylingBefore { get { return appStylingBefore; } }
            public bool UseControlInfo { get { return useControlInfo; } }
            public bool AppStylingAfter { get { return appStylingAfter; } }
            public UltraDesktopAlertRole ComponentRole { get { return componentRole; } }
            /// <summary>
            /// Recomputed on each read from the component role and the role ID last passed to
            /// Initialize.
            /// </summary>
            public UIRole UIRole { get { return componentRole.GetRole(UltraDesktopAlertRoleInfo.ToInteger(roleID)); } }
        }

        /// <summary>
        /// Phase order for appearance resolution: lower values run first, so state-specific phases
        /// precede Normal and Final.
        /// </summary>
        internal enum AppearanceResolutionPhase
        {
            None = 0,
            Pressed = 1,

            /// <summary>
            /// First aliases Pressed, so loops from First begin with the pressed phase.
            /// </summary>
            First = 1,

            HotTracked = 2,
            Normal = 3,
            Final = 4,

            /// <summary>
            /// Last aliases Final, so the defaults phase is always the final step of a loop.
            /// </summary>
            Last = 4
        }

        /// <summary>
        /// Selects which window region is resolved: ClientArea copies the inner border color,
        /// ControlBorders masks the requested flags, and All does neither.
        /// </summary>
        internal enum ResolveWindowAppearanceContext
        {
            ClientArea = 0,
            ControlBorders = 1,
            All = 2
        }
    }
}
