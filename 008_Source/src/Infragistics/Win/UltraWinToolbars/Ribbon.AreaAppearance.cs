/*
 * Resolves the final appearance of several ribbon regions: a tab's client area, the top and bottom
 * quick access toolbar areas, the whole ribbon area and the tab item area. Each resolver takes an
 * AppearanceData and a set of requested property flags by reference and fills them in layers. The
 * first layer is an application-style role, applied before and/or after the control's own
 * appearance objects as the resolution order directs. Hard-coded defaults come next, keyed on the
 * resolved toolbar style, glass state, high contrast and form state. These defaults are applied
 * only while a property's bit is still in requestedProps, and most also check HasPropertyBeenSet,
 * so earlier layers win and each default clears the bit it supplies. The top QAT and tab area
 * resolvers also call ResolveCaptionAreaAppearance to blend or borrow caption colors.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    #region Using Directives

    using System;
    using Infragistics.Shared;
    using Drawing = System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms.Design;
    #endregion //Using Directives

    #region Ribbon Class

    /// <summary>
    /// The ribbon object that provides the ribbon display on a form.
    /// </summary>
    /// <seealso cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager"/>
	public partial class Ribbon : Infragistics.Shared.SubObjectBase, System.Runtime.Serialization.ISerializable, System.Runtime.Serialization.IDeserializationCallback, IKeyTipContainer
    {
        #region Internal Methods

        #region ResolveTabClientAreaAppearance

        /// <summary>
        /// Resolves a ribbon tab's client area, layering selected-state values over normal-state
        /// values. tab may be null; then no tab-level or group-level settings are found and only
        /// ribbon-level settings take part. For a selected tab, the role's Selected state and the
        /// SelectedAppearance objects are resolved first, so they take precedence over the
        /// Normal-state pass that follows for every tab.
        /// </summary>
        internal void ResolveTabClientAreaAppearance(RibbonTab tab, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			// Settings at three levels, from most to least specific: the tab, its contextual tab
			// group, the ribbon. Each is null when that level has none, and the merges below
			// follow this order, so a property set on the tab wins over the same property on the
			// group or the ribbon.
			RibbonTabSettings tabSettingsFromTab = tab != null && tab.HasSettings ? tab.Settings : null;
			RibbonTabSettings tabSettingsFromContext = tab != null && tab.ContextualTabGroup != null && tab.ContextualTabGroup.HasTabSettings ? tab.ContextualTabGroup.TabSettings : null;
			RibbonTabSettings tabSettingsFromRibbon = this.HasTabSettings ? this.TabSettings : null;
            // Selection is read from the tab provider's state flags; only the Selected bit matters
            // here.
            bool isTabSelected = (this.TabProvider.GetTabItemState(tab) & Infragistics.Win.UltraWinTabs.TabState.Selected) == Infragistics.Win.UltraWinTabs.TabState.Selected;

            // Cache the ResolutionOrderInfo
            Infragistics.Win.AppStyling.ResolutionOrderInfo orderInfo = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
            Infragistics.Win.AppStyling.UIRole role = null;

            // Both branches pass orderInfo as out, so GetRole replaces the cached resolution order
            // with the one that belongs to the chosen role. A minimized ribbon shows its tab page
            // as a dropdown, which has a role of its own.
            if (this.IsMinimized)
            {
                role = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.RibbonTabPageDropDown, out orderInfo);
            }
            else
            {
                role = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.RibbonTabPage, out orderInfo);
            }

            // Selected-state pass. It runs before the Normal pass so its values take precedence
            // over anything the Normal pass would supply for the same properties.
            if (isTabSelected) 
            {
                // The style role is applied ahead of the control's settings when UseStyleBefore is
                // set and after them when UseStyleAfter is set; a null role skips both.
                if (orderInfo.UseStyleBefore && role != null)
                    role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Selected);

                // SelectedAppearance from tab, contextual group and ribbon, in that order of
                // precedence.
                if (orderInfo.UseControlInfo)
                {
                    if (tabSettingsFromTab != null && tabSettingsFromTab.HasSelectedAppearance)
                        tabSettingsFromTab.SelectedAppearance.MergeData(ref appearance, ref requestedProps);

                    if (tabSettingsFromContext != null && tabSettingsFromContext.HasSelectedAppearance)
                        tabSettingsFromContext.SelectedAppearance.MergeData(ref appearance, ref requestedProps);

                    // Ribbon-level SelectedAppearance is the last fallback for the selected state.
                    if (tabSettingsFromRibbon != null && tabSettingsFromRibbon.HasSelectedAppearance)
                        tabSettingsFromRibbon.SelectedAppearance.MergeData(ref appearance, ref requestedProps);
                }

                if (orderInfo.UseStyleAfter && role != null)
                    role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Selected);
            }
			
            // Normal-state pass, run for selected and unselected tabs alike.
            if (orderInfo.UseStyleBefore && role != null)
                role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

			// All three ClientAreaAppearance objects are merged before any general Appearance
			// object, so even a ribbon-level client area setting wins over a tab-level general
			// Appearance.
			if ( orderInfo.UseControlInfo )
			{
                if (tabSettingsFromTab != null && tabSettingsFromTab.HasClientAreaAppearance)
                    tabSettingsFromTab.ClientAreaAppearance.MergeData(ref appearance, ref requestedProps);

                if (tabSettingsFromContext != null && tabSettingsFromContext.HasClientAreaAppearance)
                    tabSettingsFromContext.ClientAreaAppearance.MergeData(ref appearance, ref requestedProps);

                if (tabSettingsFromRibbon != null && tabSettingsFromRibbon.HasClientAreaAppearance)
                    tabSettingsFromRibbon.ClientAreaAppearance.MergeData(ref appearance, ref requestedProps);
                
                // General Appearance at the three levels is the fallback after every client-area
                // setting.
                if (tabSettingsFromTab != null && tabSettingsFromTab.HasAppearance)
                    tabSettingsFromTab.Appearance.MergeData(ref appearance, ref requestedProps);

                if (tabSettingsFromContext != null && tabSettingsFromContext.HasAppearance)
                    tabSettingsFromContext.Appearance.MergeData(ref appearance, ref requestedProps);

                if (tabSettingsFromRibbon != null && tabSettingsFromRibbon.HasAppearance)
                    tabSettingsFromRibbon.Appearance.MergeData(ref appearance, ref requestedProps);
            }

            if ( orderInfo.UseStyleAfter && role != null )
                role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
			
            // Set this after we resolve the UI role in case any appearance set on a subobject really
            // want to override a ThemedElementAlpha setting on this object
            //
            if ((requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
            {
                // Only the requested bit decides here; there is no HasPropertyBeenSet check, so
                // the value is supplied whenever no earlier layer has cleared the bit.
                appearance.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;

                // XOR clears the bit only because the enclosing test guarantees it is set; outside
                // that test XOR would turn the bit on.
                requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
            }

			// Are we resolving the area around the dropdown button of a contextual tab group. We need
			// to make sure the dropdown button doesn't look "disabled".
			//
			bool inContextualTabGroup = tab != null && tab.ContextualTabGroup != null && isTabSelected;

            // Style-specific defaults for whatever is still requested and unset. Styles without a
            // case here, such as WindowsVista, Office2000 and OfficeXP, leave the remaining
            // properties to the caller.
            switch (this.ToolbarsManager.StyleResolved)
            {
                // ScenicRibbon: a vertical gradient from the light tab area color to the dark one;
                // the contextual group state is not used in this style.
                case ToolbarStyle.ScenicRibbon:
                    {
                        if (0 < (requestedProps & AppearancePropFlags.BackColor) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor))
                        {
                            appearance.BackColor = ScenicRibbonColorTable.Colors.RibbonTabAreaBackColorGradientLight;
                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }

                        if (0 < (requestedProps & AppearancePropFlags.BackColor2) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor2))
                        {
                            appearance.BackColor2 = ScenicRibbonColorTable.Colors.RibbonTabAreaBackColorGradientDark;
                            requestedProps &= ~AppearancePropFlags.BackColor2;
                        }
                        if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackGradientStyle))
                        {
                            appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
                            requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                        }

                        // This test compares the masked value to the flag itself, so it requires
                        // every bit of the flag to be requested, while the other tests accept any
                        // nonzero overlap.
                        if ((AppearancePropFlags.BorderColor == (requestedProps & AppearancePropFlags.BorderColor))
                            && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BorderColor))
                        {
                            appearance.BorderColor = ScenicRibbonColorTable.Colors.TabBorderColor;
                            requestedProps &= ~AppearancePropFlags.BorderColor;
                        }
                        break;
                    }
				// Office2007: the gradient runs from the dark color to the light one along a
				// backward diagonal. A selected tab in a contextual group takes the contextual
				// client area colors instead of the normal tab area colors.
				case ToolbarStyle.Office2007:
					{
						// Added support for gradients
						if (0 < (requestedProps & AppearancePropFlags.BackColor) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor))
						{
							if ( inContextualTabGroup )
								appearance.BackColor = Office2007ColorTable.Colors.ContextualTabClientAreaGradientDark;
							else
								appearance.BackColor = Office2007ColorTable.Colors.RibbonTabAreaBackColorGradientDark;

							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if (0 < (requestedProps & AppearancePropFlags.BackColor2) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor2))
						{
							if ( inContextualTabGroup )
								appearance.BackColor2 = Office2007ColorTable.Colors.ContextualTabClientAreaGradientLight;
							else
								appearance.BackColor2 = Office2007ColorTable.Colors.RibbonTabAreaBackColorGradientLight;

							requestedProps &= ~AppearancePropFlags.BackColor2;
						}

						if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackGradientStyle))
						{
							appearance.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}

						if ( AppearancePropFlags.BorderColor == ( requestedProps & AppearancePropFlags.BorderColor )
							&& !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor ) )
						{
                            // Border priority: high contrast uses the system ControlDark color,
                            // then a selected contextual tab uses the contextual selected border,
                            // and otherwise the ordinary tab border is used.
                            if (Infragistics.Win.Utilities.IsHighContrast)
                                appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
                            else if (inContextualTabGroup)
								appearance.BorderColor = Office2007ColorTable.Colors.ContextualTabSelectedBorderColor;
							else 
								appearance.BorderColor = Office2007ColorTable.Colors.TabBorderColor;

							requestedProps &= ~AppearancePropFlags.BorderColor;
						}
					}
					break;
				// Office2003 and VisualStudio2005: the background colors come from the MS color
				// table and are handed to RibbonTab.AdjustAppearancePropertiesForTabOrientation
				// with the resolved tab orientation; that helper receives the appearance and the
				// requested flags by reference, and only the border is decided here.
				case ToolbarStyle.Office2003:
				case ToolbarStyle.VisualStudio2005:
					{
						// Light and dark toolbar gradient colors feed the orientation helper
						// below.
						Drawing.Color toolbarGradientLight = this.MSColors.ToolbarGradientLight;
						Drawing.Color toolbarGradientDark = this.MSColors.ToolbarGradientDark;

						RibbonTab.AdjustAppearancePropertiesForTabOrientation(this.TabManager.TabOrientationResolved, toolbarGradientLight, toolbarGradientDark, ref appearance, ref requestedProps); 
					
						if ( AppearancePropFlags.BorderColor == ( requestedProps & AppearancePropFlags.BorderColor )
							&& !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor ) )
						{
							// VisualStudio2005 takes the popup menu border color; Office2003 takes
							// the tool border color.
							if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.VisualStudio2005 )
								appearance.BorderColor = this.MSColors.PopupMenuBorder;
							else
								appearance.BorderColor = this.MSColors.ToolBorder;

							requestedProps &= ~AppearancePropFlags.BorderColor;
						}
						break;
					}
            }
		}

        #endregion //ResolveTabClientAreaAppearance

        #region ResolveQatTopAreaAppearance

        /// <summary>
        /// Resolves the top quick access toolbar area. Glass-area defaults are applied after the
        /// role and the QAT TopArea settings but before the style defaults, so on glass they take
        /// precedence over the style. When the caption is drawn as inactive and the ribbon is in
        /// Office2K7 style and not on glass, the result is then blended with the caption area
        /// colors.
        /// </summary>
        internal void ResolveQatTopAreaAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
        {
            // Cache the ResolutionOrderInfo
            Infragistics.Win.AppStyling.ResolutionOrderInfo orderInfo = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
            // This GetRole overload has no out parameter, so orderInfo keeps the value from
            // GetResolutionOrder.
            Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.QuickAccessToolbarTop);

            if (orderInfo.UseStyleBefore && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

            // Control-level values come from the QAT settings under the TopArea appearance id.
            if (orderInfo.UseControlInfo)
				this.QuickAccessToolbar.Settings.MergeAppearance( QuickAccessToolbarSettings.AppearanceIds.TopArea, ref appearance, ref requestedProps );

            if (orderInfo.UseStyleAfter && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

            if (this.IsOnGlassArea)
            {
                // The form is the container the toolbars manager docks within. When the manager is
                // null or that container isn't a Form, the form counts as not maximized.
                System.Windows.Forms.Form mainForm = this.ToolbarsManager != null ? this.ToolbarsManager.DockWithinContainer as System.Windows.Forms.Form : null;
                bool isMaximized = mainForm != null && mainForm.WindowState == System.Windows.Forms.FormWindowState.Maximized;
                // Whether the form is maximized changes the glass defaults below: a maximized form
                // on an older OS gets an opaque solid fill, and every other case gets partial
                // transparency.
                if (isMaximized)
                {
                    // On Win7 we can handle the background being completely transparent when the main form is maximized.
                    System.Version version = System.Environment.OSVersion.Version;
                    // Major version 7 or higher, or 6 with minor 1 or higher, passes. For 6.0 the
                    // check fails and a maximized form stays flagged as maximized; for 6.1
                    // isMaximized is reset. From here on, isMaximized means maximized on an older
                    // version.
                    bool supportsTransparencyWhenMaximized = version.Major > 6 || (version.Major == 6 && version.Minor >= 1);
                    if (supportsTransparencyWhenMaximized)
                        isMaximized = false;
                }

                // BackColorAlpha is Opaque only in the maximized-on-older-version case, otherwise
                // UseAlphaLevel.
                if (0 < (requestedProps & AppearancePropFlags.BackColorAlpha) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColorAlpha))
                {
                    // When in Win7, we can handle a transparent backcolor, so don't use Opaque when maximized
                    appearance.BackColorAlpha = isMaximized ? Alpha.Opaque : Alpha.UseAlphaLevel;
                    requestedProps &= ~AppearancePropFlags.BackColorAlpha;
                }

                // When in win7, there's no need to draw any color when the form is maximized.  Draw a darker color when
                // not maximized though since we are drawing the frame manually when not maximized.
                if (isMaximized)
                {
                    if (0 < (requestedProps & AppearancePropFlags.BackColor) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor))
                    {
                        // A solid color paired with GradientStyle None just below; this branch is
                        // reached only in the maximized-on-older-version case.
                        appearance.BackColor = Drawing.Color.FromArgb(104, 119, 133);
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if (0 < (requestedProps & AppearancePropFlags.BackGradientStyle) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackGradientStyle))
                    {
                        appearance.BackGradientStyle = GradientStyle.None;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }

                    // AlphaLevel is supplied only when BackColorAlpha ended up Opaque, whether it
                    // was set just above or by an earlier layer.
                    if (0 < (requestedProps & AppearancePropFlags.AlphaLevel) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.AlphaLevel) && appearance.BackColorAlpha == Alpha.Opaque)
                    {
                        appearance.AlphaLevel = 200;
                        requestedProps &= ~AppearancePropFlags.AlphaLevel;
                    }

                    // Placed outside the if block above intentionally
                    if (0 < (requestedProps & AppearancePropFlags.BorderColor) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BorderColor))
                    {
                        // Don't use pure black - MS recommends following color for off state
                        appearance.BorderColor = Drawing.Color.FromArgb(78, 83, 93);
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }

                    // Placed outside the if block above intentionally
                    if (0 < (requestedProps & AppearancePropFlags.BorderColor2) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BorderColor2))
                    {
                        // This color makes a better divider between the top and bottom
                        appearance.BorderColor2 = Drawing.Color.FromArgb(105, 113, 130);
                        requestedProps &= ~AppearancePropFlags.BorderColor2;
                    }
                }
                else
                {
                    if (0 < (requestedProps & AppearancePropFlags.BorderColor) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BorderColor))
                    {
                        // This is to match the InactiveCaption color, which is the border around the form
                        appearance.BorderColor = Drawing.Color.FromArgb(157, 165, 177);
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }

                    // Copies BorderColor as resolved so far, including a value set just above;
                    // BorderColor's requested bit is not consulted.
                    if (0 < (requestedProps & AppearancePropFlags.BorderColor2) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BorderColor2))
                    {
                        // We don't resolve a border color for the 2nd border, because we're drawing a line between each
                        // tab, as well in Win7 below the Qat, but below that we want to draw a plain line.  So we'll 
                        // just use the same border color for both borders.
                        appearance.BorderColor2 = appearance.BorderColor;
                        requestedProps &= ~AppearancePropFlags.BorderColor2;
                    }
                }
            }

			// Style defaults fill only what the glass block and earlier layers left open; styles
			// without a case leave the rest to the caller.
			switch( this.ToolbarsManager.StyleResolved )
			{
				// ScenicRibbon: the same color at both gradient ends and gradient style None, so
				// the area is a flat fill.
				case ToolbarStyle.ScenicRibbon:
					{
                        if (0 < (requestedProps & AppearancePropFlags.BackColor) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor))
                        {
                            appearance.BackColor = ScenicRibbonColorTable.Colors.RibbonQATTopBackColor;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

                        if (0 < (requestedProps & AppearancePropFlags.BackColor2) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor2))
                        {
                            appearance.BackColor2 = ScenicRibbonColorTable.Colors.RibbonQATTopBackColor;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
                        if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackGradientStyle))
						{
							appearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
						break;
					}
				// Office2007: a dark-to-light backward-diagonal gradient. In high contrast the
				// gradient style is None, while both colors are still supplied.
				case ToolbarStyle.Office2007:
					{
						// Added support for gradients
						if (0 < (requestedProps & AppearancePropFlags.BackColor) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor))
						{
							appearance.BackColor = Office2007ColorTable.Colors.RibbonQATTopBackColorGradientDark;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if (0 < (requestedProps & AppearancePropFlags.BackColor2) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor2))
						{
							appearance.BackColor2 = Office2007ColorTable.Colors.RibbonQATTopBackColorGradientLight;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
						
						if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackGradientStyle))
						{
                            if (Infragistics.Win.Utilities.IsHighContrast)
                            {
                                appearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                            }
                            else
                            {
                                appearance.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
                            }
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}

						if (AppearancePropFlags.BorderColor == (requestedProps & AppearancePropFlags.BorderColor) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BorderColor))
						{
							appearance.BorderColor = Office2007ColorTable.Colors.RibbonQATBorderColor;
							requestedProps &= ~AppearancePropFlags.BorderColor;
						}

						// The second border takes the lower border color, distinct from the main
						// QAT border color.
						if (AppearancePropFlags.BorderColor2 == (requestedProps & AppearancePropFlags.BorderColor2) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BorderColor2))
						{
							appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonQATLowerBorderColor;
							requestedProps &= ~AppearancePropFlags.BorderColor2;
						}
						break;
					}
				// Office2003, VisualStudio2005 and WindowsVista share the MS toolbar gradient
				// colors. For the border, Office2003 uses the dark gradient color and the other
				// two use the popup menu border.
				case ToolbarStyle.Office2003:
				case ToolbarStyle.VisualStudio2005:
                case ToolbarStyle.WindowsVista:
					{
						if ( 0 < ( requestedProps & AppearancePropFlags.BackColor ) && !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor ) )
						{
							appearance.BackColor = this.MSColors.ToolbarGradientLight;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( 0 < ( requestedProps & AppearancePropFlags.BackColor2 ) && !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor2 ) )
						{
							appearance.BackColor2 = this.MSColors.ToolbarGradientDark;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
                        if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackGradientStyle))
						{
							appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
						
						if ( 0 < ( requestedProps & AppearancePropFlags.BorderColor ) && !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor ) )
						{
							Drawing.Color toBeUsed;
							if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2003 )
								toBeUsed = this.MSColors.ToolbarGradientDark;
							else
								toBeUsed = this.MSColors.PopupMenuBorder;

							appearance.BorderColor = toBeUsed;
							requestedProps &= ~AppearancePropFlags.BorderColor;
						}
						break;
					}
				// Office2000 and OfficeXP use one color for both background and border. OfficeXP
				// lightens the manager's DefaultBackColor and Office2000 uses it unchanged; no
				// BackColor2 or gradient style is supplied.
				case ToolbarStyle.Office2000:
				case ToolbarStyle.OfficeXP:
                    {
                        Drawing.Color color = this.ToolbarsManager.StyleResolved == ToolbarStyle.OfficeXP ? 
                            UltraToolbarsManager.LightenColor( this.ToolbarsManager.DefaultBackColor ) : 
                            this.ToolbarsManager.DefaultBackColor;

                        if ( 0 < ( requestedProps & AppearancePropFlags.BackColor ) && !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor ) )
						{
							appearance.BackColor = color;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( 0 < ( requestedProps & AppearancePropFlags.BorderColor ) && !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor ) )
						{
							appearance.BorderColor = color;
							requestedProps &= ~AppearancePropFlags.BorderColor;
						}
						break;
					}			
			}

            // Only fallback to the drawn colors we would draw if there was no glass if the form is inactive.
            if (!this.DrawCaptionAsActive && this.Style == RibbonStyle.Office2K7 && !this.IsOnGlassArea)
            {
                // Caption colors are resolved into a separate appearance with their own requested
                // flags, so the caller's requestedProps are neither read nor changed by this step.
                Infragistics.Win.AppearanceData captionAreaAppearance = new Infragistics.Win.AppearanceData();
                Infragistics.Win.AppearancePropFlags captionAreaRequestedProps = ( 
                    AppearancePropFlags.BackColor
                    | AppearancePropFlags.BackColor2
                    | AppearancePropFlags.BorderColor
                    | AppearancePropFlags.BorderColor2
                );
                // Each color the caption resolver actually set is blended into the matching QAT
                // color, weighted 0.6 for the QAT value and 0.4 for the caption value. The blend
                // overwrites the QAT color even when a user setting or style supplied it, and
                // colors the caption resolver did not set are left untouched.
                this.ResolveCaptionAreaAppearance( ref captionAreaAppearance, ref captionAreaRequestedProps );

                // Combine the two colors
                //
                if (captionAreaAppearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor))
                    appearance.BackColor = Infragistics.Win.DrawUtility.CombineRgbColors(appearance.BackColor, (decimal).6, captionAreaAppearance.BackColor, (decimal).4);

                if (captionAreaAppearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor2))
                    appearance.BackColor2 = Infragistics.Win.DrawUtility.CombineRgbColors(appearance.BackColor2, (decimal).6, captionAreaAppearance.BackColor2, (decimal).4);
                
                if (captionAreaAppearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BorderColor))
                    appearance.BorderColor = Infragistics.Win.DrawUtility.CombineRgbColors(appearance.BorderColor, (decimal).6, captionAreaAppearance.BorderColor, (decimal).4);

                if (captionAreaAppearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BorderColor2))
                    appearance.BorderColor2 = Infragistics.Win.DrawUtility.CombineRgbColors(appearance.BorderColor2, (decimal).6, captionAreaAppearance.BorderColor2, (decimal).4);

            }
        }

        #endregion //ResolveQatTopAreaAppearance

        #region ResolveQatBottomAreaAppearance

        /// <summary>
        /// Resolves the bottom quick access toolbar area with the same role, settings and style
        /// layering as the top area, but without glass handling or caption blending. WindowsVista
        /// has no case here, unlike the top area.
        /// </summary>
        internal void ResolveQatBottomAreaAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
        {
            // Cache the ResolutionOrderInfo
            Infragistics.Win.AppStyling.ResolutionOrderInfo orderInfo = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
            Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.QuickAccessToolbarBottom);

            if (orderInfo.UseStyleBefore && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

            // Control-level values come from the QAT settings under the BottomArea appearance id.
            if (orderInfo.UseControlInfo)
				this.QuickAccessToolbar.Settings.MergeAppearance( QuickAccessToolbarSettings.AppearanceIds.BottomArea, ref appearance, ref requestedProps );

            if (orderInfo.UseStyleAfter && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

            switch (this.ToolbarsManager.StyleResolved)
            {
                // ScenicRibbon: a flat fill, since only BackColor, a None gradient style and the
                // border are supplied.
                case ToolbarStyle.ScenicRibbon:
                    {
                        if (0 < (requestedProps & AppearancePropFlags.BackColor) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor))
                        {
                            appearance.BackColor = ScenicRibbonColorTable.Colors.RibbonQATBottomBackColor;
                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }
                        if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackGradientStyle))
                        {
                            appearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                            requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                        }
                        if ((AppearancePropFlags.BorderColor == (requestedProps & AppearancePropFlags.BorderColor))
                            && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BorderColor))
                        {
                            appearance.BorderColor = ScenicRibbonColorTable.Colors.RibbonQATBottomBorderColor;
                            requestedProps &= ~AppearancePropFlags.BorderColor;
                        }
                        break;
                    }
				// Office2007: a vertical dark-to-light gradient, and both borders share the bottom
				// border color.
				case ToolbarStyle.Office2007:
					{
						if (0 < (requestedProps & AppearancePropFlags.BackColor) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor))
						{
							appearance.BackColor = Office2007ColorTable.Colors.RibbonQATBottomBackColorGradientDark;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if (0 < (requestedProps & AppearancePropFlags.BackColor2) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor2))
						{
							appearance.BackColor2 = Office2007ColorTable.Colors.RibbonQATBottomBackColorGradientLight;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
						if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackGradientStyle))
						{
							appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
						if (AppearancePropFlags.BorderColor == (requestedProps & AppearancePropFlags.BorderColor) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BorderColor))
						{
							appearance.BorderColor = Office2007ColorTable.Colors.RibbonQATBottomBorderColor;
							requestedProps &= ~AppearancePropFlags.BorderColor;
						}
						if (AppearancePropFlags.BorderColor2 == (requestedProps & AppearancePropFlags.BorderColor2) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BorderColor2))
						{
							appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonQATBottomBorderColor;
							requestedProps &= ~AppearancePropFlags.BorderColor2;
						}

						break;
					}
				// Office2003 and VisualStudio2005: a vertical MS toolbar gradient. The border is
				// the dark gradient color for Office2003 and the popup menu border otherwise.
				case ToolbarStyle.Office2003:
				case ToolbarStyle.VisualStudio2005:
					{
						if ( 0 < ( requestedProps & AppearancePropFlags.BackColor ) && !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor ) )
						{
							appearance.BackColor = this.MSColors.ToolbarGradientLight;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( 0 < ( requestedProps & AppearancePropFlags.BackColor2 ) && !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor2 ) )
						{
							appearance.BackColor2 = this.MSColors.ToolbarGradientDark;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
                        if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle) && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackGradientStyle))
						{
							appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
						
						if ( 0 < ( requestedProps & AppearancePropFlags.BorderColor ) && !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor ) )
						{
							Drawing.Color toBeUsed;
							if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2003 )
								toBeUsed = this.MSColors.ToolbarGradientDark;
							else
								toBeUsed = this.MSColors.PopupMenuBorder;

							appearance.BorderColor = toBeUsed;
							requestedProps &= ~AppearancePropFlags.BorderColor;
						}
						break;
					}
				// Office2000 and OfficeXP follow the same single-color rule as the top area.
				case ToolbarStyle.Office2000:
				case ToolbarStyle.OfficeXP:
                    {
                        Drawing.Color color = this.ToolbarsManager.StyleResolved == ToolbarStyle.OfficeXP ? 
                            UltraToolbarsManager.LightenColor( this.ToolbarsManager.DefaultBackColor ) : 
                            this.ToolbarsManager.DefaultBackColor;

                        if ( 0 < ( requestedProps & AppearancePropFlags.BackColor ) && !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor ) )
						{
							appearance.BackColor = color;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( 0 < ( requestedProps & AppearancePropFlags.BorderColor ) && !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor ) )
						{
							appearance.BorderColor = color;
							requestedProps &= ~AppearancePropFlags.BorderColor;
						}
						break;
					}			
			}
        }

        #endregion //ResolveQatBottomAreaAppearance

        #region ResolveRibbonAreaAppearance

        /// <summary>
        /// Resolves the ribbon area in three steps: the role, then the ribbon's
        /// RibbonAreaAppearance, then a transparent background for BackColor if it is still
        /// requested. No style-specific defaults are applied.
        /// </summary>
        internal void ResolveRibbonAreaAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
        {
            Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrderInfo = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
            // The out parameter replaces the resolution order fetched just above with the one for
            // the Ribbon role.
            Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.Ribbon, out resolutionOrderInfo);

            if (resolutionOrderInfo.UseStyleBefore && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

            if (resolutionOrderInfo.UseControlInfo && this.HasRibbonAreaAppearance)
                this.RibbonAreaAppearance.MergeData(ref appearance, ref requestedProps);

            if (resolutionOrderInfo.UseStyleAfter && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);
			
            // Transparent fills BackColor whenever its bit survives the earlier layers, without a
            // HasPropertyBeenSet check. The XOR clears the bit because the test guarantees it is
            // set.
            if ((requestedProps & AppearancePropFlags.BackColor) != 0)
            {
				appearance.BackColor = System.Drawing.Color.Transparent;

                requestedProps ^= AppearancePropFlags.BackColor;
            }
		}

        #endregion //ResolveRibbonAreaAppearance

        #region ResolveTabAreaAppearance

        /// <summary>
        /// Resolves the tab item area in three steps: the role, then TabAreaAppearance, then a
        /// BackColor default that depends on whether the ribbon is on the glass area.
        /// </summary>
        internal void ResolveTabAreaAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
        {
            // Cache the ResolutionOrderInfo
            Infragistics.Win.AppStyling.ResolutionOrderInfo orderInfo = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
            // The out parameter replaces the cached resolution order with the one for the tab item
            // area role.
            Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.RibbonTabItemArea, out orderInfo);

            if (orderInfo.UseStyleBefore && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

            if (orderInfo.UseControlInfo && this.HasTabAreaAppearance)
                this.TabAreaAppearance.MergeData(ref appearance, ref requestedProps);

            if (orderInfo.UseStyleAfter && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);
			
            // The default is considered only while BackColor is requested and not yet set.
            if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor))
            {
                if (this.IsOnGlassArea)
                {
                    // On glass the background is borrowed from the caption area, active or
                    // inactive to match DrawCaptionAsActive. A local flags variable is passed, so
                    // the caption resolver changes only that variable and the caller's
                    // requestedProps keeps its BackColor bit in this branch.
                    AppearancePropFlags propsToResolve = AppearancePropFlags.BackColor;
                    this.ResolveCaptionAreaAppearance(this.DrawCaptionAsActive, false, ref appearance, ref propsToResolve);
                }
                else
                {
                    // Off glass the tab area is transparent, and the BackColor bit is cleared.
                    appearance.BackColor = System.Drawing.Color.Transparent;

                    requestedProps &= ~AppearancePropFlags.BackColor;
                }
            }
        }

        #endregion //ResolveTabAreaAppearance

        #endregion //Internal Methods
    }

    #endregion // Ribbon Class
}
