using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
    internal class DesktopAlertAppearanceManager
    {
        private UltraDesktopAlert desktopAlert;
        private AppStylingInfo appStylingInfo;

        internal DesktopAlertAppearanceManager(UltraDesktopAlert desktopAlert)
        {
            this.desktopAlert = desktopAlert;
            appStylingInfo = new AppStylingInfo(this.desktopAlert.ComponentRole as UltraDesktopAlertRole);
        }

        public bool ShouldDrawSplitClientArea
        {
            get
            {
                if (desktopAlert.StyleResolved == DesktopAlertStyle.Office2007)
                    return false;
                AppearancePropFlags appearancePropFlags = (AppearancePropFlags)4563406848L;
                AppearanceData appData = new AppearanceData();
                var requestedProps = appearancePropFlags;
                ResolveWindowAppearance(ResolveWindowAppearanceContext.ClientArea, ref appData, ref requestedProps, false);
                return requestedProps == appearancePropFlags;
            }
        }

        public void ResolveFormattedTextAppearance(DesktopAlertLinkType linkType, ref AppearanceData appData, ref AppearancePropFlags requestedProps, FormattedTextUIState state)
        {
            ResolveFormattedTextAppearance(linkType, FormattedTextLinkStatus.IsLink, ref appData, ref requestedProps, state);
        }

        public void ResolveFormattedTextAppearance(DesktopAlertLinkType linkType, FormattedTextLinkStatus linkStatus, ref AppearanceData appData, 
            ref AppearancePropFlags requestedProps, FormattedTextUIState state)
        {
            ResolveFormattedTextAppearance(linkType, linkStatus, ref appData, ref requestedProps, state, true, true, false);
        }

        public void ResolveFormattedTextAppearance(DesktopAlertLinkType linkType, ref AppearanceData appData, ref AppearancePropFlags requestedProps, 
            FormattedTextUIState state, bool provideUltimateDefaults, bool verifyFontSize, bool resolveForMeasurement)
        {
            ResolveFormattedTextAppearance(linkType, FormattedTextLinkStatus.IsLink, ref appData, ref requestedProps, state, provideUltimateDefaults, verifyFontSize, resolveForMeasurement);
        }

        public void ResolveFormattedTextAppearance(DesktopAlertLinkType linkType, FormattedTextLinkStatus linkStatus, ref AppearanceData appData, 
            ref AppearancePropFlags requestedProps, FormattedTextUIState state, bool provideUltimateDefaults, bool verifyFontSize, bool resolveForMeasurement)
        {
            this.appStylingInfo.Initialize(UltraDesktopAlertRole.ToRoleId(linkType));
            AppearanceResolutionPhase appearanceResolutionPhase = AppearanceResolutionPhase.None;
            int num = 1;
            int last = 4;
            while (num <= last && requestedProps != (AppearancePropFlags)0L)
            {
                appearanceResolutionPhase = (AppearanceResolutionPhase)num;
                if (appearanceResolutionPhase != AppearanceResolutionPhase.Pressed && (provideUltimateDefaults || appearanceResolutionPhase != AppearanceResolutionPhase.Final))
                    ResolveFormattedTextAppearancePhase(linkType, linkStatus, appearanceResolutionPhase, appStylingInfo, ref appData, ref requestedProps, state, provideUltimateDefaults);
                ++num;
            }
            if (verifyFontSize)
                VerifyLinkAppearanceForFontSize(ref appData, linkType);
            if (!resolveForMeasurement)
                return;
            appData.FontData.Bold = DefaultableBoolean.True;
            appData.FontData.Underline = DefaultableBoolean.True;
        }

        private void ResolveFormattedTextAppearancePhase(DesktopAlertLinkType linkType,
                                                         FormattedTextLinkStatus linkStatus,
                                                         AppearanceResolutionPhase phase,
                                                         AppStylingInfo appStylingInfo,
                                                         ref AppearanceData appData,
                                                         ref AppearancePropFlags requestedProps,
                                                         FormattedTextUIState state,
                                                         bool provideUltimateDefaults)
        {
            bool flag1 = linkType == DesktopAlertLinkType.Caption;
            bool flag2 = linkType == DesktopAlertLinkType.Text;
            bool flag3 = linkType == DesktopAlertLinkType.Footer;
            var flag4 = desktopAlert.IsOffice2007Style;
            bool flag5 = (state & FormattedTextUIState.HotTracked) == FormattedTextUIState.HotTracked;
            RoleState roleState = UltraDesktopAlertRole.ToRoleState(state);
            bool useControlInfo = appStylingInfo.UseControlInfo;
            bool appStylingBefore = appStylingInfo.AppStylingBefore;
            bool appStylingAfter = appStylingInfo.AppStylingAfter;
            UIRole uiRole = appStylingInfo.UIRole;
            AppearanceData contextAppearance = new AppearanceData();
            AppearanceBase appearanceBase = null;
            switch (phase)
            {
                case AppearanceResolutionPhase.HotTracked:
                    if (!flag5)
                        break;
                    if (appStylingBefore)
                        ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
                    if (useControlInfo)
                    {
                        if (flag1 && desktopAlert.HasCaptionHotTrackAppearance)
                            appearanceBase = desktopAlert.CaptionHotTrackAppearance;
                        else if (flag2 && desktopAlert.HasTextHotTrackAppearance)
                            appearanceBase = desktopAlert.TextHotTrackAppearance;
                        else if (flag3 && desktopAlert.HasFooterTextHotTrackAppearance)
                            appearanceBase = desktopAlert.FooterTextHotTrackAppearance;
                        if (appearanceBase != null)
                            appearanceBase.MergeData(ref appData, ref requestedProps);
                    }
                    if (appStylingAfter)
                        ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
                    if (provideUltimateDefaults)
                    {
                        ProvideStateSpecificLinkAppearanceUltimateDefaults(linkType, linkStatus, FormattedTextUIState.HotTracked, ref appData, ref requestedProps);
                        break;
                    }
                    break;
                case AppearanceResolutionPhase.Pressed:
                    break;
                case AppearanceResolutionPhase.Normal:
                    if (appStylingBefore)
                        ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
                    if (useControlInfo)
                    {
                        if (flag1 && desktopAlert.HasCaptionAppearance)
                            appearanceBase = desktopAlert.CaptionAppearance;
                        else if (flag2 && desktopAlert.HasTextAppearance)
                            appearanceBase = desktopAlert.TextAppearance;
                        else if (flag3 && desktopAlert.HasFooterTextAppearance)
                            appearanceBase = desktopAlert.FooterTextAppearance;
                        if (appearanceBase != null)
                            appearanceBase.MergeData(ref appData, ref requestedProps);
                    }
                    if (!appStylingAfter)
                        break;
                    ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
                    break;
                case AppearanceResolutionPhase.Final:
                    if (!provideUltimateDefaults)
                        return;

                    bool isLink = linkStatus == FormattedTextLinkStatus.HasLink;

                    contextAppearance.BackColor = Color.Transparent;
                    contextAppearance.BackColor2 = Color.Transparent;

                    if (!isLink)
                        contextAppearance.ForeColor = flag4 || !flag3 ? SystemColors.WindowText : WindowsLiveMessengerColors.FooterTextForeColor;

                    if (flag1)
                    {
                        contextAppearance.FontData.Bold = DefaultableBoolean.True;
                        contextAppearance.TextHAlign = HAlign.Left;
                        contextAppearance.TextVAlign = flag4 ? VAlign.Bottom : VAlign.Middle;
                    }
                    else if (flag2)
                    {
                        contextAppearance.FontData.Bold = DefaultableBoolean.False;
                        contextAppearance.TextHAlign = flag4 ? HAlign.Left : HAlign.Center;
                        contextAppearance.TextVAlign = flag4 ? VAlign.Top : VAlign.Middle;
                    }
                    else if (flag3)
                    {
                        contextAppearance.FontData.Bold = DefaultableBoolean.False;
                        contextAppearance.TextHAlign = HAlign.Right;
                        contextAppearance.TextVAlign = VAlign.Bottom;
                    }

                    if (!isLink)
                    {
                        if (flag5 && (flag4 || flag3))
                            contextAppearance.FontData.Underline = DefaultableBoolean.True;
                        else
                            contextAppearance.FontData.Underline = DefaultableBoolean.False;
                    }

                    contextAppearance.TextTrimming = TextTrimming.EllipsisCharacter;

                    AppearanceData.Merge(ref appData, ref contextAppearance, ref requestedProps);
                    break;
            }
        }

        private void ProvideStateSpecificLinkAppearanceUltimateDefaults(DesktopAlertLinkType linkType, FormattedTextLinkStatus linkStatus, FormattedTextUIState state, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            if (requestedProps == (AppearancePropFlags)0L || state == FormattedTextUIState.Normal)
                return;

            var flag1 = desktopAlert.IsOffice2007Style;
            bool flag2 = linkType == DesktopAlertLinkType.Caption;
            bool flag3 = linkType == DesktopAlertLinkType.Footer;
            bool flag4 = (FormattedTextUIState.HotTracked & state) == FormattedTextUIState.HotTracked;

            bool isLink = linkStatus == FormattedTextLinkStatus.IsLink;
            bool noLink = linkStatus == FormattedTextLinkStatus.NoLink;

            if (flag4)
            {
                AppearancePropFlags requestedProps1 = AppearancePropFlags.ForeColor;
                if ((requestedProps & requestedProps1) == requestedProps1 && flag1 && isLink)
                {
                    appData.ForeColor = Color.Blue;
                    requestedProps = requestedProps & ~requestedProps1;
                }
                AppearancePropFlags requestedProps2 = AppearancePropFlags.FontBold;
                if ((requestedProps & requestedProps2) == requestedProps2)
                {
                    appData.FontData.Bold = flag2 ? DefaultableBoolean.True : DefaultableBoolean.False;
                    requestedProps = requestedProps & ~requestedProps2;
                }
                AppearancePropFlags requestedProps4 = AppearancePropFlags.FontUnderline;
                if ((requestedProps & requestedProps4) == requestedProps4)
                {
                    if (noLink)
                    {
                        appData.FontData.Underline = DefaultableBoolean.False;
                        requestedProps = requestedProps & ~requestedProps4;
                    }
                    else if (isLink && (flag1 || flag3))
                    {
                        appData.FontData.Underline = DefaultableBoolean.True;
                        requestedProps = requestedProps & ~requestedProps4;
                    }
                }
                AppearancePropFlags requestedProps5 = AppearancePropFlags.Cursor;
                if ((requestedProps & requestedProps5) == requestedProps5)
                {
                    appData.Cursor = !(isLink && (flag1 || flag3)) ? Cursors.Default : Cursors.Hand;
                    requestedProps = requestedProps & ~requestedProps5;
                }
            }
        }

        public void ResolveAlertButtonAppearance(UltraDesktopAlertButton button, ref AppearanceData appData, ref AppearancePropFlags requestedProps, ButtonUIState state)
        {
            ResolveAlertButtonAppearance(button,ref appData, ref requestedProps, state, true);
        }

        public void ResolveAlertButtonAppearance(UltraDesktopAlertButton button, ref AppearanceData appData, ref AppearancePropFlags requestedProps, ButtonUIState state, bool provideUltimateDefaults)
        {
            this.appStylingInfo.Initialize(UltraDesktopAlertRole.ToRoleId(DesktopAlertButtonType.AlertButton));
            AppearanceResolutionPhase appearanceResolutionPhase = AppearanceResolutionPhase.None;
            int num = 1;
            int last = 4;
            while (num <= last && requestedProps != (AppearancePropFlags)0L)
            {
                appearanceResolutionPhase = (AppearanceResolutionPhase)num;
                if (provideUltimateDefaults || appearanceResolutionPhase != AppearanceResolutionPhase.Final)
                    ResolveButtonAppearancePhase(button, appStylingInfo, appearanceResolutionPhase, ref appData, ref requestedProps, state, DesktopAlertButtonType.AlertButton, provideUltimateDefaults);
                ++num;
            }
        }

        public void ResolveStockButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, ButtonUIState state, DesktopAlertButtonType buttonType)
        {
            this.appStylingInfo.Initialize(UltraDesktopAlertRole.ToRoleId(buttonType));
            AppearanceResolutionPhase appearanceResolutionPhase = AppearanceResolutionPhase.None;
            int num = 1;
            int last = 4;
            while (num <= last && requestedProps != (AppearancePropFlags)0L)
            {
                appearanceResolutionPhase = (AppearanceResolutionPhase)num;
                ResolveButtonAppearancePhase(null, this.appStylingInfo, appearanceResolutionPhase, ref appData, ref requestedProps, state, buttonType, true);
                ++num;
            }
        }

        private void ResolveButtonAppearancePhase(UltraDesktopAlertButton button, AppStylingInfo appStylingInfo, AppearanceResolutionPhase phase, 
            ref AppearanceData appData, ref AppearancePropFlags requestedProps, ButtonUIState state, DesktopAlertButtonType buttonType, bool provideUltimateDefaults)
        {
            var isHotTracked = (state & ButtonUIState.HotTracked) == ButtonUIState.HotTracked;
            var isPressed = (state & ButtonUIState.Pressed) == ButtonUIState.Pressed;
            var flag3 = desktopAlert.IsOffice2007Style;
            var flag4 = ! (buttonType == DesktopAlertButtonType.AlertButton);
            AppearancePropFlags appearancePropFlags1 = AppearancePropFlags.ImageBackground;
            AppearancePropFlags appearancePropFlags2 = (AppearancePropFlags)0L;
            RoleState info = UltraDesktopAlertRole.ToRoleState(state);
            bool useControlInfo = appStylingInfo.UseControlInfo;
            bool appStylingBefore = appStylingInfo.AppStylingBefore;
            bool appStylingAfter = appStylingInfo.AppStylingAfter;
            UIRole uiRole = appStylingInfo.UIRole;
            AppearanceData appearance = new AppearanceData();
            AppearanceBase appearanceBase = null;
            switch (phase)
            {
                case AppearanceResolutionPhase.Pressed:
                    if (!isPressed)
                        break;
                    if (appStylingBefore)
                        ApplicationStylingUtilities.ResolveAppearance(uiRole, info, ref appData, ref requestedProps);
                    if (flag4)
                        appearancePropFlags2 = DesktopAlertUtilities.RemoveAppearancePropFlags(ref requestedProps, appearancePropFlags1);
                    if (useControlInfo)
                    {
                        appearanceBase = desktopAlert.HasButtonPressedAppearance ? desktopAlert.ButtonPressedAppearance : null;
                        if (appearanceBase != null)
                            appearanceBase.MergeData(ref appData, ref requestedProps);
                    }
                    if (flag4 && appearancePropFlags2 != (AppearancePropFlags)0L)
                        DesktopAlertUtilities.RestoreAppearancePropFlags(ref requestedProps, appearancePropFlags2);
                    if (appStylingAfter)
                        ApplicationStylingUtilities.ResolveAppearance(uiRole, info, ref appData, ref requestedProps);
                    if (provideUltimateDefaults)
                    {
                        ButtonUIState buttonUiState = buttonType != DesktopAlertButtonType.PinButton ? ButtonUIState.Pressed : state;
                        ProvideStateSpecificButtonAppearanceUltimateDefaults(buttonType, buttonUiState, ref appData, ref requestedProps);
                        break;
                    }
                    break;
                case AppearanceResolutionPhase.HotTracked:
                    if (!isHotTracked)
                        break;
                    if (flag4)
                        appearancePropFlags2 = DesktopAlertUtilities.RemoveAppearancePropFlags(ref requestedProps, appearancePropFlags1);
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
                    if (flag4 && appearancePropFlags2 != (AppearancePropFlags)0L)
                        DesktopAlertUtilities.RestoreAppearancePropFlags(ref requestedProps, appearancePropFlags2);
                    if (provideUltimateDefaults)
                    {
                        ProvideStateSpecificButtonAppearanceUltimateDefaults(buttonType, ButtonUIState.HotTracked, ref appData, ref requestedProps);
                        break;
                    }
                    break;
                case AppearanceResolutionPhase.Normal:
                    if (useControlInfo)
                    {
                        appearanceBase = button != null && button.HasAppearance ? button.Appearance : null;
                        if (appearanceBase != null)
                            appearanceBase.MergeData(ref appData, ref requestedProps);
                    }
                    if (appStylingBefore)
                        ApplicationStylingUtilities.ResolveAppearance(uiRole, info, ref appData, ref requestedProps);
                    if (flag4)
                        appearancePropFlags2 = DesktopAlertUtilities.RemoveAppearancePropFlags(ref requestedProps, appearancePropFlags1);
                    if (useControlInfo && desktopAlert.HasButtonAppearance)
                    {
                        appearanceBase = desktopAlert.HasButtonAppearance ? desktopAlert.ButtonAppearance : null;
                        if (appearanceBase != null)
                            appearanceBase.MergeData(ref appData, ref requestedProps);
                    }
                    if (flag4 && appearancePropFlags2 != (AppearancePropFlags)0L)
                        DesktopAlertUtilities.RestoreAppearancePropFlags(ref requestedProps, appearancePropFlags2);
                    if (!appStylingAfter)
                        break;
                    ApplicationStylingUtilities.ResolveAppearance(uiRole, info, ref appData, ref requestedProps);
                    break;
                case AppearanceResolutionPhase.Final:
                    if (!provideUltimateDefaults)
                        return;
                    var colors = Office2007ColorTable.Colors;
                    appearance.BackColor = Color.Transparent;
                    appearance.BackColor2 = Color.Transparent;
                    appearance.ForeColor = flag3 ? SystemColors.ControlText : WindowsLiveMessengerColors.CloseButtonForeColor;
                    appearance.BackGradientStyle = GradientStyle.None;
                    appearance.ThemedElementAlpha = Alpha.Transparent;
                    appearance.BorderColor = Color.Transparent;

                    if (buttonType == DesktopAlertButtonType.AlertButton)
                        appearance.Image = desktopAlert.ImageManager.GetBitmap(ImageName.Default_Button_16);

                    AppearanceData.Merge(ref appData, ref appearance, ref requestedProps);
                    break;
            }
        }

        private void ProvideStateSpecificButtonAppearanceUltimateDefaults(DesktopAlertButtonType buttonType, ButtonUIState state, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            if (requestedProps == (AppearancePropFlags)0L || state == ButtonUIState.Normal)
                return;

            var flag1 = desktopAlert.IsOffice2007Style;
            var isHotTracked = (state & ButtonUIState.HotTracked) == ButtonUIState.HotTracked;
            var isPressed = (state & ButtonUIState.Pressed) == ButtonUIState.Pressed;
            Office2007ColorTable colors = Office2007ColorTable.Colors;

            AppearancePropFlags appearancePropFlags = (AppearancePropFlags)0L;

            if (isPressed)
            {
                appearancePropFlags = AppearancePropFlags.ForeColor;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags && !flag1)
                {
                    appData.ForeColor = !(buttonType == DesktopAlertButtonType.PinButton) || isHotTracked ? WindowsLiveMessengerColors.CloseButtonForeColorHotTracked : WindowsLiveMessengerColors.CloseButtonForeColor;
                    requestedProps = requestedProps & ~appearancePropFlags;
                }

                appearancePropFlags = AppearancePropFlags.BackColor;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags)
                {
                    appData.BackColor = !flag1 ? Color.Transparent : colors.HighlightPressedGradientDark;
                    requestedProps = requestedProps & ~appearancePropFlags;
                }

                appearancePropFlags = AppearancePropFlags.BackColor2;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags)
                {
                    if (flag1)
                    {
                        appData.BackColor2 = colors.HighlightPressedGradientLight;
                        requestedProps = requestedProps & ~appearancePropFlags;
                    }
                }

                appearancePropFlags = AppearancePropFlags.BorderColor;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags)
                {
                    appData.BorderColor = !flag1 ? Color.Transparent : colors.OutlookNavPaneCollapsedGroupAreaSelectedBackColor;
                    requestedProps = requestedProps & ~appearancePropFlags;
                }
            }
            
            if (isHotTracked)
            {
                appearancePropFlags = AppearancePropFlags.ForeColor;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags && !flag1)
                {
                    appData.ForeColor = WindowsLiveMessengerColors.CloseButtonForeColorHotTracked;
                    requestedProps = requestedProps & ~appearancePropFlags;
                }

                appearancePropFlags = AppearancePropFlags.BackColor;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags)
                {
                    appData.BackColor = !flag1 ? Color.Transparent : colors.HighlightNotPressedGradientLight;
                    requestedProps = requestedProps & ~appearancePropFlags;
                }
                
                appearancePropFlags = AppearancePropFlags.BackColor2;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags)
                {
                    if (flag1)
                    {
                        appData.BackColor2 = colors.HighlightNotPressedGradientDark;
                        requestedProps = requestedProps & ~appearancePropFlags;
                    }
                }

                appearancePropFlags = AppearancePropFlags.BorderColor;
                if ((requestedProps & appearancePropFlags) == appearancePropFlags)
                {
                    appData.BorderColor = !flag1 ? Color.Transparent : colors.OutlookNavPaneCollapsedGroupAreaSelectedBackColor;
                    requestedProps = requestedProps & ~appearancePropFlags;
                }
            }

            if (!flag1 || !(isHotTracked || isPressed))
                return;
            
            appearancePropFlags = AppearancePropFlags.BackGradientStyle;
            if ((requestedProps & appearancePropFlags) == appearancePropFlags)
            {
                appData.BackGradientStyle = GradientStyle.Vertical;
                requestedProps = requestedProps & ~appearancePropFlags;
            }

            if (buttonType != DesktopAlertButtonType.CloseButton && buttonType != DesktopAlertButtonType.DropDownButton)
                return;

            appearancePropFlags = AppearancePropFlags.Cursor;
            if ((requestedProps & appearancePropFlags) != appearancePropFlags)
                return;

            appData.Cursor = Cursors.Hand;
            requestedProps = requestedProps & ~appearancePropFlags;
        }

        public void ResolveGripAreaAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            appStylingInfo.Initialize(UltraDesktopAlertApplicationStylingRole.DesktopAlertGripArea);
            var roleState = RoleState.Normal;
            bool useControlInfo = appStylingInfo.UseControlInfo;
            bool appStylingBefore = appStylingInfo.AppStylingBefore;
            bool appStylingAfter = appStylingInfo.AppStylingAfter;
            UIRole uiRole = appStylingInfo.UIRole;

            if (appStylingBefore)
            {
                ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
            }

            if (useControlInfo && desktopAlert.HasGripAreaAppearance)
            {
                desktopAlert.GripAreaAppearance.MergeData(ref appData, ref requestedProps);
            }

            if (appStylingAfter)
            {
                ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
            }

            if (requestedProps == (AppearancePropFlags)0L)
                return;

            var colors = Office2007ColorTable.Colors;
            AppearanceData contextAppearance = new AppearanceData();
            contextAppearance.BackColor = colors.OutlookDesktopAlertGripAreaGradientLight;
            contextAppearance.BackColor2 = colors.OutlookDesktopAlertGripAreaGradientDark;
            contextAppearance.BackGradientStyle = GradientStyle.Vertical;

            AppearanceData.Merge(ref appData, ref contextAppearance, ref requestedProps);
        }

        public void ResolveCaptionAreaAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            appStylingInfo.Initialize(UltraDesktopAlertApplicationStylingRole.DesktopAlertCaptionArea);
            var appearanceResolutionPhase = AppearanceResolutionPhase.None;
            int num = 3;
            int last = 4;
            while (num <= last && requestedProps != (AppearancePropFlags)0L)
            {
                appearanceResolutionPhase = (AppearanceResolutionPhase)num;
                if (appearanceResolutionPhase == AppearanceResolutionPhase.Normal || appearanceResolutionPhase == AppearanceResolutionPhase.Final)
                    ResolveCaptionAreaAppearancePhase(appearanceResolutionPhase, appStylingInfo, ref appData, ref requestedProps);
                ++num;
            }
        }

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
                case AppearanceResolutionPhase.Final:
                    var resolvedStyle = desktopAlert.StyleResolved;
                    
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

        public void ResolveWindowAppearance(ResolveWindowAppearanceContext context, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            this.ResolveWindowAppearance(context, ref appData, ref requestedProps, true);
        }

        public void ResolveWindowAppearance(ResolveWindowAppearanceContext context, ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool provideUltimateDefaults)
        {
            appStylingInfo.Initialize(UltraDesktopAlertApplicationStylingRole.DesktopAlertControlArea);
            AppearanceResolutionPhase appearanceResolutionPhase = AppearanceResolutionPhase.None;
            int num = 3;
            int last = 4;
            while (num <= last && requestedProps != (AppearancePropFlags)0L)
            {
                appearanceResolutionPhase = (AppearanceResolutionPhase)num;
                if (appearanceResolutionPhase == AppearanceResolutionPhase.Normal || appearanceResolutionPhase == AppearanceResolutionPhase.Final)
                {
                    if (provideUltimateDefaults || appearanceResolutionPhase != AppearanceResolutionPhase.Final)
                        ResolveWindowAppearancePhase(context, appearanceResolutionPhase, ref appData, ref requestedProps);
                }
                ++num;
            }
        }

        private void ResolveWindowAppearancePhase(ResolveWindowAppearanceContext context, 
            AppearanceResolutionPhase phase, ref AppearanceData appData,
            ref AppearancePropFlags requestedProps)
        {
            var flag1 = context == ResolveWindowAppearanceContext.ControlBorders;
            bool flag2 = context == ResolveWindowAppearanceContext.ClientArea;
            if (flag1)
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
                case AppearanceResolutionPhase.Normal:
                    if (appStylingBefore)
                        ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
                    if (useControlInfo)
                    {
                        if (desktopAlert.HasAppearance)
                            appearanceBase = desktopAlert.Appearance;
                        if (appearanceBase != null)
                            appearanceBase.MergeData(ref appData, ref requestedProps);
                    }
                    if (!appStylingAfter)
                        break;
                    ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
                    break;
                case AppearanceResolutionPhase.Final:
                    var resolvedStyle = desktopAlert.StyleResolved;

                    switch (resolvedStyle)
                    {
                        case DesktopAlertStyle.Office2007:
                            var office2007 = Office2007ColorTable.Colors;
                            appearance.BackColor = flag1 ? Color.Transparent : office2007.OutlookDesktopAlertWindowGradientLight;
                            appearance.BackColor2 = office2007.OutlookDesktopAlertWindowGradientDark;
                            appearance.BackGradientStyle = GradientStyle.Vertical;
                            appearance.BorderAlpha = Alpha.Opaque;
                            appearance.BorderColor = office2007.OutlookDesktopAlertWindowBorder;
                            break;
                        case DesktopAlertStyle.WindowsLiveMessenger:
                            appearance.BorderColor = WindowsLiveMessengerColors.ControlOuterBorderColor;
                            appearance.BorderColor2 = WindowsLiveMessengerColors.ControlInnerBorderColor;                            
                            appearance.BackColor = flag1 ? Color.Transparent : WindowsLiveMessengerColors.ClientAreaGradientDark;
                            appearance.BackColor2 = WindowsLiveMessengerColors.ClientAreaGradientLight;
                            appearance.BackGradientStyle = GradientStyle.Rectangular;
                            break;
                    }

                    appearance.Image = desktopAlert.ImageManager.GetBitmap(ImageName.Default_Image_32);
                    appearance.ForeColor = SystemColors.WindowText;

                    AppearanceData.Merge(ref appData, ref appearance, ref requestedProps);
                    break;
            }

            if (flag2)
                appData.BorderColor = appData.BorderColor2;
        }

        public void VerifyLinkAppearanceForFontSize(ref AppearanceData appearanceData, DesktopAlertLinkType linkType)
        {
            float num = 0.0f;

            appStylingInfo.Initialize(UltraDesktopAlertRole.ToRoleId(linkType));
                
            AppearanceData appearance = new AppearanceData();

            AppearancePropFlags appearancePropFlags = AppearancePropFlags.FontSize;

            ResolveFormattedTextAppearancePhase(linkType, FormattedTextLinkStatus.IsLink, AppearanceResolutionPhase.HotTracked, appStylingInfo, ref appearance, ref appearancePropFlags, FormattedTextUIState.HotTracked, false);

            num = Math.Max(appearance.FontData.SizeInPoints, num);

            appearance = new AppearanceData();
            
            appearancePropFlags = AppearancePropFlags.FontSize;

            ResolveFormattedTextAppearancePhase(linkType, FormattedTextLinkStatus.IsLink, AppearanceResolutionPhase.Normal, appStylingInfo, ref appearance, ref appearancePropFlags, FormattedTextUIState.Normal, false);

            num = Math.Max(appearance.FontData.SizeInPoints, num);
                
            appearanceData.FontData.SizeInPoints = num;
        }

        public class WindowsLiveMessengerColors
        {
            public WindowsLiveMessengerColors()
            {
            }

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

            public void Initialize(UltraDesktopAlertApplicationStylingRole roleID)
            {
                this.roleID = roleID;

                ResolutionOrderInfo resolutionOrderInfo = componentRole.GetResolutionOrderInfo();
                appStylingBefore = resolutionOrderInfo.UseStyleBefore;
                useControlInfo = resolutionOrderInfo.UseControlInfo;
                appStylingAfter = resolutionOrderInfo.UseStyleAfter;
            }

            public bool AppStylingBefore { get { return appStylingBefore; } }
            public bool UseControlInfo { get { return useControlInfo; } }
            public bool AppStylingAfter { get { return appStylingAfter; } }
            public UltraDesktopAlertRole ComponentRole { get { return componentRole; } }
            public UIRole UIRole { get { return componentRole.GetRole(UltraDesktopAlertRoleInfo.ToInteger(roleID)); } }
        }

        internal enum AppearanceResolutionPhase
        {
            None = 0,
            Pressed = 1,

            First = 1,

            HotTracked = 2,
            Normal = 3,
            Final = 4,

            Last = 4
        }

        internal enum ResolveWindowAppearanceContext
        {
            ClientArea = 0,
            ControlBorders = 1,
            All = 2
        }
    }
}
