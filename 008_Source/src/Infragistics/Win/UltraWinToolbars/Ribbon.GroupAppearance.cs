/*
 * Works out how ribbon groups, the buttons of collapsed groups and group captions look, and keeps
 * the ribbon's caption, auto-collapse state, disposal and change notices in step. Each Resolve
 * method picks parallel arrays of appearance ids and role states from the current visual state
 * (normal, hot-tracked or pressed). It hands them to ResolveGroupAppearanceHelper, which layers
 * app-style roles and group, tab, contextual tab group and ribbon settings in the order the
 * resolution order gives. Whatever is still requested afterwards is filled from the Office2007 or
 * ScenicRibbon color tables or from system colors. All steps share one convention: requestedProps
 * holds the properties still unresolved, and each step clears a bit once it assigns that property,
 * so earlier layers win over later ones.
 */
namespace Infragistics.Win.UltraWinToolbars {
    using System;
    using System.Security.Permissions;
    using System.Runtime.Serialization;
    using System.Windows.Forms.Design;
	using System.ComponentModel.Design.Serialization;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Imaging;
	using System.Windows.Forms;
	using Infragistics.Win;
	using Infragistics.Win.AppStyling;
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;

    public partial class Ribbon : SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer
	{
        #region Methods

        #region Instance methods

        #region ResolveGroupAppearance

        /// <summary>
        /// Resolves the body of a ribbon group. group may be null, and then the app-style role for
        /// a ribbon group is used and hot tracking is treated as off. Settings, role and appearance
        /// layers run first; the style-specific defaults below only fill properties those layers
        /// left requested and unset.
        /// </summary>
        internal void ResolveGroupAppearance(RibbonGroup group, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The group's own role is preferred so that per-group role settings apply; the
            // manager-level role stands in when no group is given.
            UIRole role = group != null ? group.UIRole : StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.RibbonGroup);

            // Because this is false for a null group, every later isHotTrack test also implies a
            // non-null group.
            bool isHotTrack = group != null ? group.IsHotTrackResolved : false;

            RibbonGroupSettings.AppearanceIds[] ids;
            RoleState[] states;

            // Only the hot-tracked state has a state-specific appearance id; ids and states stay
            // parallel, and the helper indexes both with the same i.
            if (isHotTrack)
            {
                ids = new RibbonGroupSettings.AppearanceIds[] {
                    RibbonGroupSettings.AppearanceIds.HotTrackGroup,
                };

                states = new RoleState[] {
                    RoleState.HotTracked,
                };
            }
            else
            {
                // Empty arrays make the helper's per-id loop do nothing, so a non-hot-tracked
                // group gets only the role and Appearance merges that follow the loop.
                ids = new RibbonGroupSettings.AppearanceIds[0];
                states = new RoleState[0];
            }

            // Passing true for includeAppearance is what merges the settings' Appearance objects
            // and resolves the role in its Normal state. The caption and button resolvers pass
            // false and merge only the manager's Appearance themselves.
            this.ResolveGroupAppearanceHelper(group, ids, states, role, ref appearance, ref requestedProps, true);

            // Resolve Office2007 properties
            if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2007)
            {
                #region BackColor

                // Example: Office2007, not hot-tracked, requestedProps = BackColor | BorderColor,
                // neither set. BackColor becomes Transparent and BorderColor becomes
                // RibbonGroupBorderColor; both bits are cleared, so the fallback at the end finds
                // nothing left to do.
                if ((requestedProps & AppearancePropFlags.BackColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {
                    // The hot-tracked gradient is skipped for groups on a tab that belongs to a
                    // contextual tab group, which keep a transparent back color even when hot
                    // tracked.
                    if (isHotTrack && !(group != null && group.Tab.ContextualTabGroup != null))
                        appearance.BackColor = Office2007ColorTable.Colors.RibbonGroupHotTrackedContentAreaGradientDark;
                    else
                        appearance.BackColor = Color.Transparent;

                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                #endregion
                #region BackColor2

                // Unlike BackColor, this bit is only cleared in the hot-tracked, non-contextual
                // case. Otherwise BackColor2 stays requested for the caller.
                if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                {
                    if (isHotTrack && !(group != null && group.Tab.ContextualTabGroup != null))
                    {
                        appearance.BackColor2 = Office2007ColorTable.Colors.RibbonGroupHotTrackedContentAreaGradientLight;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }
                }

                #endregion
                #region BackGradient

                // The glass gradient is set only together with the hot-tracked colors above, under
                // the same condition.
                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    if (isHotTrack && !(group != null && group.Tab.ContextualTabGroup != null))
                    {
                        appearance.BackGradientStyle = GradientStyle.GlassTop37;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }
                }

                #endregion
                #region BorderColor

                // Border colors follow hot tracking alone; the contextual tab group test used for
                // the back colors does not apply here.
                if ((requestedProps & AppearancePropFlags.BorderColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                {
                    if (isHotTrack)
                        appearance.BorderColor = Office2007ColorTable.Colors.RibbonGroupHotTrackedBorderColor;
                    else
                        appearance.BorderColor = Office2007ColorTable.Colors.RibbonGroupBorderColor;

                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }

                #endregion
                #region BorderColor2

                if ((requestedProps & AppearancePropFlags.BorderColor2) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
                {
                    if (isHotTrack)
                        appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonGroupHotTrackedBorderColor2;
                    else
                        appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonGroupBorderColor2;

                    requestedProps &= ~AppearancePropFlags.BorderColor2;
                }

                #endregion
            }

            // Resolve ScenicRibbon properties
            else if (this.ToolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon && Utilities.IsHighContrast)
            {
                #region BorderColor

                // In high contrast mode the ScenicRibbon style resolves only the group border,
                // using the system ControlDark color. Other properties fall through to the
                // transparent back color below.
                if ((requestedProps & AppearancePropFlags.BorderColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                {
                    appearance.BorderColor = SystemColors.ControlDark;
                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }
                
                #endregion
            }

            #region BackColor

            // Final fallback. In the Office2007 style, BackColor is always cleared above once it
            // is requested and unset, so in practice this fills BackColor for the other styles.
            if ((requestedProps & AppearancePropFlags.BackColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = Color.Transparent;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
            #endregion  
        }

        #endregion ResolveGroupAppearance

        #region ResolveGroupButtonsAppearance

        /// <summary>
        /// Resolves the button shown for a collapsed ribbon group. Pressed wins over hot-tracked,
        /// and each non-normal state lists its own appearance id before the Collapsed id, so
        /// state-specific settings are tried first and Normal-state settings then fill the rest.
        /// </summary>
        internal void ResolveGroupButtonAppearance(RibbonGroup group, UIElementButtonState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Uses the collapsed-group role rather than the group role, so app styling can target
            // collapsed group buttons separately.
            UIRole role = group != null ? group.UIRoleCollapsed : StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.RibbonGroupCollapsed);

            bool isPressed = Utilities.IsPressed(state);
            // A group whose popup is open or opening draws its button as pressed even when the
            // element state says otherwise.
            if (!isPressed && group != null)
                isPressed = group.IsGroupPopupOpen || group.IsGroupPopupOpening;

            // Cache off control's properties
            bool isControlPressed = isPressed;
            // Hot tracking also needs CanHotTrack(null) to be true, so a hot-tracked element state
            // alone is not enough.
            bool isHotTrack = Utilities.IsHotTracked(state) && CanHotTrack(null);

            RibbonGroupSettings.AppearanceIds[] ids;
            RoleState[] states;

            if (isPressed)
            {
                ids = new RibbonGroupSettings.AppearanceIds[] {
                    RibbonGroupSettings.AppearanceIds.PressedCollapsed,
                    RibbonGroupSettings.AppearanceIds.Collapsed,
                };

                states = new RoleState[] {
                    RoleState.Pressed,
                    RoleState.Normal,
                };
            }
            else if (isHotTrack)
            {
                ids = new RibbonGroupSettings.AppearanceIds[] {
                    RibbonGroupSettings.AppearanceIds.HotTrackCollapsed,
                    RibbonGroupSettings.AppearanceIds.Collapsed,
                };

                states = new RoleState[] {
                    RoleState.HotTracked,
                    RoleState.Normal,
                };
            }
            else
            {
                // With neither pressed nor hot tracking, only the Collapsed id is merged, at the
                // Normal role state.
                ids = new RibbonGroupSettings.AppearanceIds[] {
                    RibbonGroupSettings.AppearanceIds.Collapsed
                };

                states = new RoleState[] {
                    RoleState.Normal
                };
            }

            // includeAppearance is false here, so settings Appearance objects and the role's
            // Normal-state pass are not applied by the helper; only the manager's Appearance is
            // merged below.
            this.ResolveGroupAppearanceHelper(group, ids, states, role, ref appearance, ref requestedProps, false);
            // The resolution order is read again here because the merge below is gated on the same
            // UseControlInfo flag the helper used.
            ResolutionOrderInfo roi = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
            if (roi.UseControlInfo && this.ToolbarsManager.HasAppearance)
            {
                // We need to merge appearance at the same levels as is 
                // done in ResolveGroupAppearanceHelper. Therefore 
                // we need to preserve the settings brush properties 
                // and then restore them after the merge.
                //
                AppearancePropFlags settingsBrushFlags = requestedProps & AppearancePropFlags.AllColors2;
                // The brush bits are masked out during the merge and put back right after it. The
                // manager's Appearance therefore cannot supply those colors here, and they remain
                // requested for the style defaults below.
                requestedProps &= ~settingsBrushFlags;

                // Only the toolbars manager's own Appearance is merged at this point, after all
                // group, tab and ribbon settings have had their turn.
                this.toolbarsManager.Appearance.MergeData(ref appearance, ref requestedProps);

                requestedProps |= settingsBrushFlags;
            }


            // Resolve Office2k7 properties
            if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2007)
            {
                #region BackColor

                // Office2007 collapsed-button back colors: pressed, then hot-tracked, then normal.
                // isControlPressed includes an open or opening popup, so the button stays in the
                // pressed colors while its popup shows.
                if (((long)requestedProps & (long)AppearancePropFlags.BackColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {
                    if (isControlPressed)
                        appearance.BackColor = Office2007ColorTable.Colors.RibbonGroupButtonPressedGradientDark;
                    else if (isHotTrack)
                        appearance.BackColor = Office2007ColorTable.Colors.RibbonGroupButtonHotTrackedGradientDark;
                    else
                        appearance.BackColor = Office2007ColorTable.Colors.RibbonGroupButtonGradientDark;

                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                #endregion
                #region BackColor2

                if (((long)requestedProps & (long)AppearancePropFlags.BackColor2) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                {
                    if (isControlPressed)
                        appearance.BackColor2 = Office2007ColorTable.Colors.RibbonGroupButtonPressedGradientLight;
                    else if (isHotTrack)
                        appearance.BackColor2 = Office2007ColorTable.Colors.RibbonGroupButtonHotTrackedGradientLight;
                    else
                        appearance.BackColor2 = Office2007ColorTable.Colors.RibbonGroupButtonGradientLight;

                    requestedProps &= ~AppearancePropFlags.BackColor2;
                }

                #endregion
                #region BackGradient

                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    appearance.BackGradientStyle = GradientStyle.GlassTop37;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }

                #endregion
                #region BorderColor
                // The Office2007 border here checks hot tracking only, so a pressed button that is
                // not hot tracked gets the normal group border color.
                if (((long)requestedProps & (long)AppearancePropFlags.BorderColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                {

                    if (isHotTrack)
                        appearance.BorderColor = Office2007ColorTable.Colors.RibbonGroupHotTrackedBorderColor;
                    else
                        appearance.BorderColor = Office2007ColorTable.Colors.RibbonGroupBorderColor;

                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }

                #endregion
                #region BorderColor2

                if (((long)requestedProps & (long)AppearancePropFlags.BorderColor2) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
                {
                    if (isHotTrack)
                        appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonGroupHotTrackedBorderColor2;
                    else
                        appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonGroupBorderColor2;

                    requestedProps &= ~AppearancePropFlags.BorderColor2;
                }

                #endregion
                #region ForeColor

                // The fore color is the same color-table button fore color whatever the state.
                if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                {
                    appearance.ForeColor = Office2007ColorTable.Colors.ButtonForeColor;
                    requestedProps &= ~AppearancePropFlags.ForeColor;
                }

                #endregion
            }

            // Resolve ScenicRibbon properties
            else if (this.ToolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon)
            {
                #region BackColor

                // Unlike the group body, the ScenicRibbon collapsed button gets full state-based
                // colors whether or not high contrast is on.
                if (((long)requestedProps & (long)AppearancePropFlags.BackColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {
                    if (isControlPressed)
                        appearance.BackColor = ScenicRibbonColorTable.Colors.RibbonGroupButtonPressedGradientDark;
                    else if (isHotTrack)
                        appearance.BackColor = ScenicRibbonColorTable.Colors.RibbonGroupButtonHotTrackedGradientDark;
                    else
                        appearance.BackColor = ScenicRibbonColorTable.Colors.RibbonGroupButtonGradientDark;

                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                #endregion
                #region BackColor2

                if (((long)requestedProps & (long)AppearancePropFlags.BackColor2) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                {
                    if (isControlPressed)
                        appearance.BackColor2 = ScenicRibbonColorTable.Colors.RibbonGroupButtonPressedGradientLight;
                    else if (isHotTrack)
                        appearance.BackColor2 = ScenicRibbonColorTable.Colors.RibbonGroupButtonHotTrackedGradientLight;
                    else
                        appearance.BackColor2 = ScenicRibbonColorTable.Colors.RibbonGroupButtonGradientLight;

                    requestedProps &= ~AppearancePropFlags.BackColor2;
                }
                #endregion
                #region BackGradient

                // ScenicRibbon uses GlassTop50 where Office2007 uses GlassTop37; neither depends
                // on state.
                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    appearance.BackGradientStyle = GradientStyle.GlassTop50;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }
                #endregion
                #region BorderColor

                // ScenicRibbon borders, unlike Office2007, have their own pressed colors, picked
                // in the same pressed, hot-tracked, normal order as the back colors.
                if (((long)requestedProps & (long)AppearancePropFlags.BorderColor) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                {

                    if (isControlPressed)
                        appearance.BorderColor = ScenicRibbonColorTable.Colors.RibbonGroupButtonPressedBorderColor;
                    else if (isHotTrack)
                        appearance.BorderColor = ScenicRibbonColorTable.Colors.RibbonGroupButtonHotTrackedBorderColor;
                    else
                        appearance.BorderColor = ScenicRibbonColorTable.Colors.RibbonGroupButtonBorderColor;

                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }

                #endregion
                #region BorderColor2

                if (((long)requestedProps & (long)AppearancePropFlags.BorderColor2) > 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
                {
                    if (isControlPressed)
                        appearance.BorderColor2 = ScenicRibbonColorTable.Colors.RibbonGroupButtonPressedBorderColor2;
                    else if (isHotTrack)
                        appearance.BorderColor2 = ScenicRibbonColorTable.Colors.RibbonGroupButtonHotTrackedBorderColor2;
                    else
                        appearance.BorderColor2 = ScenicRibbonColorTable.Colors.RibbonGroupButtonBorderColor2;

                    requestedProps &= ~AppearancePropFlags.BorderColor2;
                }

                #endregion
                #region ForeColor

                // Set for every state, as in Office2007, but from the ScenicRibbon table.
                if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                {
                    appearance.ForeColor = ScenicRibbonColorTable.Colors.RibbonGroupButtonForeColor;
                    requestedProps &= ~AppearancePropFlags.ForeColor;
                }

                #endregion
            }

            // Background image properties are removed from the request for every style, whether or
            // not any layer set them. Any step that works from requestedProps after this no longer
            // sees them as pending.
            requestedProps &= ~(AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundStyle | AppearancePropFlags.ImageBackgroundAlpha);
        }

        #endregion ResolveGroupButtonsAppearance

        #region ResolveGroupCaptionAppearance

        /// <summary>
        /// Resolves a group caption. It layers settings and roles in the same way as the collapsed
        /// button, then forces centered, ellipsis-trimmed text and a centered image, and picks a
        /// back color pair for each style.
        /// </summary>
        internal void ResolveGroupCaptionAppearance(RibbonGroup group, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Uses the caption role, or the manager-level caption role when no group is given.
            UIRole role = group != null ? group.UIRoleCaption : StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.RibbonGroupCaption);

            bool isHotTrack = group != null ? group.IsHotTrackResolved : false;

            RibbonGroupSettings.AppearanceIds[] ids;
            RoleState[] states;

            // The hot-tracked caption id comes first, and Caption at the Normal state fills what
            // the hot-tracked settings did not supply.
            if (isHotTrack)
            {
                ids = new RibbonGroupSettings.AppearanceIds[] {
                    RibbonGroupSettings.AppearanceIds.HotTrackCaption,
                    RibbonGroupSettings.AppearanceIds.Caption,
                };

                states = new RoleState[] {
                    RoleState.HotTracked,
                    RoleState.Normal
                };
            }
            else
            {
                ids = new RibbonGroupSettings.AppearanceIds[] {
                    RibbonGroupSettings.AppearanceIds.Caption,
                };

                states = new RoleState[] {
                    RoleState.Normal,
                };
            }

            // As for the collapsed button, includeAppearance is false and only the manager's
            // Appearance is merged below, with the brush bits held back.
            this.ResolveGroupAppearanceHelper(group, ids, states, role, ref appearance, ref requestedProps, false);
            ResolutionOrderInfo roi = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
            if (roi.UseControlInfo && this.ToolbarsManager.HasAppearance)
            {
                // We need to merge appearance at the same levels as is 
                // done in ResolveGroupAppearanceHelper. Therefore 
                // we need to preserve the settings brush properties 
                // and then restore them after the merge.
                //
                AppearancePropFlags settingsBrushFlags = requestedProps & AppearancePropFlags.AllColors2;
                requestedProps &= ~settingsBrushFlags;

                toolbarsManager.Appearance.MergeData(ref appearance, ref requestedProps);

                requestedProps |= settingsBrushFlags;
            }

            // These layout properties are checked only against requestedProps, not
            // HasPropertyBeenSet, so any of them still requested after the merges above is forced
            // to the caption's fixed value.
            if (((long)requestedProps & (long)AppearancePropFlags.TextTrimming) != 0)
            {
                // RibbonGroupCaption appearance role only.
                appearance.TextTrimming = TextTrimming.EllipsisCharacter;
                // The bit is known to be set because of the test above, so XOR clears it here just
                // as &= ~ does elsewhere.
                requestedProps = requestedProps ^ AppearancePropFlags.TextTrimming;
            }

            // Example: requestedProps = TextHAlign | ForeColor. TextHAlign becomes Center and its
            // bit is cleared, leaving only ForeColor for the style switch below.
            if (((long)requestedProps & (long)AppearancePropFlags.TextHAlign) != 0)
            {
                // Center align the text in a ribbon group caption regardless of the role.
                appearance.TextHAlign = HAlign.Center;
                requestedProps = requestedProps ^ AppearancePropFlags.TextHAlign;
            }

            if (((long)requestedProps & (long)AppearancePropFlags.TextVAlign) != 0)
            {
                // Center align the text in a ribbon group caption regardless of the role.
                appearance.TextVAlign = VAlign.Middle;
                requestedProps = requestedProps ^ AppearancePropFlags.TextVAlign;
            }

            if (((long)requestedProps & (long)AppearancePropFlags.ImageHAlign) != 0)
            {
                // Center align the image in a ribbon group caption regardless of the role.
                appearance.ImageHAlign = HAlign.Center;
                requestedProps = requestedProps ^ AppearancePropFlags.ImageHAlign;
            }

            if (((long)requestedProps & (long)AppearancePropFlags.ImageVAlign) != 0)
            {
                // Center align the image in a ribbon group caption regardless of the role.
                appearance.ImageVAlign = VAlign.Middle;
                requestedProps = requestedProps ^ AppearancePropFlags.ImageVAlign;
            }

            // Defaults used by any style the switch below does not list.
            Color backColor = SystemColors.ControlDark;
            Color backColor2 = SystemColors.Control;

            // Resolve Office2k7 properties
            switch (this.ToolbarsManager.StyleResolved)
            {
                // ScenicRibbon captions get a transparent back color pair and their fore color
                // from the ScenicRibbon table.
                case ToolbarStyle.ScenicRibbon:
                    // Always transparent, since this style doesn't support a caption back style per role
                    backColor = Color.Transparent;
                    backColor2 = Color.Transparent;

                    if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                    {
                        appearance.ForeColor = ScenicRibbonColorTable.Colors.GroupCaptionForeColor;
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }
                    
                    break;
                // Office2007 picks its caption gradient from hot tracking, the contextual tab
                // group and the color scheme; the Black scheme swaps the light and dark ends.
                case ToolbarStyle.Office2007:
                    #region Colors

                    // These colors are always required to draw the outer borders of the caption area so they 
                    // will always need to be a derivative of the appearance role.
                    if ((group != null && group.Tab.ContextualTabGroup != null))
                    {
                        if (isHotTrack)
                        {
                            if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black)
                            {
                                backColor = Office2007ColorTable.Colors.ContextualTabGroupCaptionHotTrackGradientLight;
                                backColor2 = Office2007ColorTable.Colors.ContextualTabGroupCaptionHotTrackGradientDark;
                            }
                            else
                            {
                                backColor = Office2007ColorTable.Colors.ContextualTabGroupCaptionHotTrackGradientDark;
                                backColor2 = Office2007ColorTable.Colors.ContextualTabGroupCaptionHotTrackGradientLight;
                            }
                        }
                        else
                        {
                            if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black)
                            {
                                backColor = Office2007ColorTable.Colors.ContextualTabGroupCaptionGradientLight;
                                backColor2 = Office2007ColorTable.Colors.ContextualTabGroupCaptionGradientDark;
                            }
                            else
                            {
                                backColor = Office2007ColorTable.Colors.ContextualTabGroupCaptionGradientDark;
                                backColor2 = Office2007ColorTable.Colors.ContextualTabGroupCaptionGradientLight;
                            }
                        }
                    }
                    // Backcolors are always defined as they are needed for drawing borders
                    {
						// This unlabeled block runs for every Office2007 caption after the
						// contextual branch and assigns both back colors again from the group box
						// header colors. Note that the light and dark ends are in opposite order
						// for the hot-tracked and normal cases.
						if (isHotTrack)
						{
							backColor = Office2007ColorTable.Colors.GroupBoxHotTrackedHeaderAreaGradientDark;
							backColor2 = Office2007ColorTable.Colors.GroupBoxHotTrackedHeaderAreaGradientLight;
						}
						else
						{
							backColor = Office2007ColorTable.Colors.GroupBoxHeaderAreaGradientLight;
							backColor2 = Office2007ColorTable.Colors.GroupBoxHeaderAreaGradientDark;
						}
                    }
                    #endregion
                    #region ForeColor
                    // Office2007 captions use the color table's non-selected tab fore color.
                    if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                    {
                        appearance.ForeColor = Office2007ColorTable.Colors.TabNonSelectedForeColor;
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }

                    #endregion
                    break;
                // Office2003 and VisualStudio2005 share the toolbar gradient; they set no fore
                // color here.
                case ToolbarStyle.Office2003:
                case ToolbarStyle.VisualStudio2005:
                    {
                        // Use the standard toolbar gradient, since the separator between the groups 
                        // does not gradient.
                        backColor  = MSColors.ToolbarGradientDark;
                        backColor2 = MSColors.ToolbarGradientLight;
                        break;
                    }
            }

            // The back colors chosen above are applied only if no earlier layer set them.
            // Settings, roles and the manager's Appearance therefore override the style defaults.
            if ((requestedProps & AppearancePropFlags.BackColor) != 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = backColor;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            // Filled independently of BackColor, so a caller that set only BackColor still gets
            // the style's second gradient color.
            if ((requestedProps & AppearancePropFlags.BackColor2) != 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
            {
                appearance.BackColor2 = backColor2;
                requestedProps &= ~AppearancePropFlags.BackColor2;
            }

            // Every style gets a vertical gradient unless something earlier set one; the
            // single-bit test with == gives the same result as != 0.
            if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
            {
				appearance.BackGradientStyle = GradientStyle.Vertical;
                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
            }

            // Only in high contrast mode is a default border color supplied; otherwise BorderColor
            // stays requested for the caller.
            if ((requestedProps & AppearancePropFlags.BorderColor) != 0 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && Infragistics.Win.Utilities.IsHighContrast)
            {
                // The ControlDark color is used in high contrast mode, so just modify this to use the system color directly
                appearance.BorderColor = SystemColors.ControlDark;

                requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
            }

            // As with the collapsed button, the caption never resolves background images here and
            // drops those bits from the request.
            requestedProps &= ~(AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundStyle | AppearancePropFlags.ImageBackgroundAlpha);
        }

        #endregion ResolveGroupCaptionAppearance

        #region ResolveGroupAppearanceHelper

        /// <summary>
        /// Gathers the RibbonGroupSettings at the group, tab, contextual tab group and ribbon
        /// levels, runs the per-id merge for each id and state pair, and, when includeAppearance is
        /// true, then merges the settings' Appearance objects between the Normal-state role passes.
        /// ids and states must be the same length, since both are indexed by i.
        /// </summary>
        private void ResolveGroupAppearanceHelper(RibbonGroup group, RibbonGroupSettings.AppearanceIds[] ids, RoleState[] states, UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool includeAppearance)
        {
            // Get all the settings
            RibbonTab tab = group != null ? group.Tab : null;
            ContextualTabGroup ctg = tab != null ? tab.ContextualTabGroup : null;
            
            // Each level is null when the object is missing or its Has* flag is false, and null
            // levels are skipped by both helpers.
            RibbonGroupSettings groupSettings_ = group != null && group.HasSettings ? group.Settings : null;
            RibbonGroupSettings tabSettings_ = tab != null && tab.HasGroupSettings ? tab.GroupSettings : null;
            RibbonGroupSettings ctabSettings = ctg != null && ctg.HasGroupSettings ? ctg.GroupSettings : null;
            RibbonGroupSettings ribbonSettings = this.HasGroupSettings ? this.GroupSettings : null;

            // The resolution order decides whether the app-style role is applied before or after
            // control-level information, and whether control information is used at all.
            ResolutionOrderInfo roi = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

            // Earlier pairs run first, so state-specific ids such as HotTrackCaption claim
            // properties before the Normal-state ids after them.
            for (int i = 0; i < ids.Length; i++)
            {
                ResolveGroupAppearanceHelper(ref appearance, ref requestedProps, groupSettings_, tabSettings_, ctabSettings, ribbonSettings, ids[i], role, states[i], roi);
            }

            if (includeAppearance)
            {
                // Roles are resolved in their Normal state here, whatever the ids and states
                // passed in.
                if (roi.UseStyleBefore && role != null)
                {
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
                }

                // Merge order is group, tab, contextual tab group, ribbon; a value set by a
                // narrower level is already marked and is not replaced by a wider one.
                if (roi.UseControlInfo)
                {
                    // We need to merge appearance at the same levels as is 
                    // done in ResolveGroupAppearanceHelper. Therefore 
                    // we need to preserve the settings brush properties 
                    // and then restore them after the merge.
                    //
                    AppearancePropFlags settingsBrushFlags = requestedProps & AppearancePropFlags.AllColors2;
                    // With the brush bits removed, the group, tab and contextual tab group
                    // Appearances cannot set them. Only the ribbon-level Appearance, merged after
                    // they are restored, can.
                    requestedProps &= ~settingsBrushFlags;

                    if (groupSettings_ != null && groupSettings_.HasAppearance)
                        groupSettings_.Appearance.MergeData(ref appearance, ref requestedProps);

                    if (tabSettings_!=null && tabSettings_.HasAppearance)
                        tabSettings_.Appearance.MergeData(ref appearance, ref requestedProps);

                    if (ctabSettings != null && ctabSettings.HasAppearance)
                        ctabSettings.Appearance.MergeData(ref appearance, ref requestedProps);

                    requestedProps |= settingsBrushFlags;

                    // Ribbon-level Appearance runs after the brush bits are back, so it may supply
                    // the colors the narrower levels were kept from setting.
                    if (ribbonSettings != null && ribbonSettings.HasAppearance)
                        ribbonSettings.Appearance.MergeData(ref appearance, ref requestedProps);
                }

                // The role gets a second chance after control information only when the resolution
                // order asks for it; UseStyleBefore and UseStyleAfter are tested independently.
                if (roi.UseStyleAfter && role != null)
                {
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
                }
            }
        }

        /// <summary>
        /// Merges one appearance id at one role state across all settings levels. For any state
        /// other than Normal, the brush bits are withheld for the whole call and restored at the
        /// end, so only a later Normal-state pass can resolve them. Example: ids {HotTrackCaption,
        /// Caption} with states {HotTracked, Normal}: the first call leaves brush colors requested,
        /// and the second fills them.
        /// </summary>
        private static void ResolveGroupAppearanceHelper(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RibbonGroupSettings groupSettings, RibbonGroupSettings tabSettings, RibbonGroupSettings tabGroupSettings, RibbonGroupSettings ribbonSettings, RibbonGroupSettings.AppearanceIds appearanceId, UIRole role, RoleState state, ResolutionOrderInfo order)
        {
            // Only the Normal state may resolve brush colors through this helper.
            bool shouldUseStyle = (state == RoleState.Normal);

            // Remove the settings part here because we are either going to apply it here and now
            // or we have an even stronger settings color to apply later on. So in either case,
            // we should temporarily clear it.
            //
            AppearancePropFlags settingsBrushFlags = shouldUseStyle ? 0 : requestedProps & AppearancePropFlags.AllColors2;
            // When shouldUseStyle is true, settingsBrushFlags is 0 and this line and the restore
            // at the end change nothing.
            requestedProps &= ~settingsBrushFlags;

            // The role is resolved at the given state, unlike the instance helper, which always
            // passes Normal.
            if (order.UseStyleBefore && role != null)
            {
                role.ResolveAppearance(ref appearance, ref requestedProps, state);
            }

            // Within control information, brush bits are held back from the group, tab and
            // contextual tab group settings and allowed again only for the ribbon-level settings.
            if (order.UseControlInfo)
            {
                // We need to merge appearance at the Appearances level and then restore the settings brush
                // properties because then the group settings colors will override the colors currently
                // set via appearances.
                //
                AppearancePropFlags settingsBrushFlags_ = requestedProps & AppearancePropFlags.AllColors2;
                requestedProps &= ~settingsBrushFlags_;

                if (groupSettings != null)
                    groupSettings.MergeAppearance(appearanceId, ref appearance, ref requestedProps);

                if (tabSettings != null)
                    tabSettings.MergeAppearance(appearanceId, ref appearance, ref requestedProps);

                if (tabGroupSettings != null)
                    tabGroupSettings.MergeAppearance(appearanceId, ref appearance, ref requestedProps);

                // Restoring here lets ribbon-level settings set brush colors that the narrower
                // levels could not.
                requestedProps |= settingsBrushFlags_;

                if (ribbonSettings != null)
                    ribbonSettings.MergeAppearance(appearanceId, ref appearance, ref requestedProps);
            }

            // Runs after settings, so settings take priority over the role when UseStyleAfter is
            // chosen.
            if (order.UseStyleAfter && role != null)
            {
                role.ResolveAppearance(ref appearance, ref requestedProps, state);
            }

            // Finally set the settings brush properties.
            //
            requestedProps |= settingsBrushFlags;
        }

        #endregion ResolveGroupAppearanceHelper

        #region VerifyAutoCollapseState

		/// <summary>
		/// Re-runs the resize logic with the container's current size so that groups collapse or
		/// expand to fit. It is skipped while the ribbon is initializing or when the manager has no
		/// DockWithinContainer.
		/// </summary>
		private void VerifyAutoCollapseState()
		{
			if (!this.Initializing && this.toolbarsManager.DockWithinContainer != null)
			{
				// Explictly call the code that resolves whether we need to autocollapse or not.
				// This will also raise CollapsingRibbonGroups or ExpandingRibbonGroups as
				// appropriate
				//
				this.OnDockWithinContainerResized(this.toolbarsManager.DockWithinContainer.Size);
			}
		}

        #endregion // VerifyAutoCollapseState

        #region VerifyFormCaption

		/// <summary>
		/// Reacts to a change in the container's caption text. A change that alters the caption
		/// area height resizes the dock area; otherwise only the caption element is redrawn.
		/// </summary>
		private void VerifyFormCaption()
		{
			string oldFormText = this.lastDockWithinContainerText;

			// Height is captured before the metrics are dirtied so it can be compared with the
			// value read afterwards.
			int oldHeight = this.Metrics.CaptionAreaHeight;

			// Nothing happens when the text is unchanged, so repeated calls with the same caption
			// are cheap.
			if (oldFormText != this.DockWithinContainerCaption)
			{
				// Make the metrics dirty.
				//
				this.Metrics.Dirty(RibbonMetricsFlags.RibbonCaptionChanged);

				// If the dirty affected the caption 
				//
				if (oldHeight != this.Metrics.CaptionAreaHeight)
				{
					// A new caption height changes the ribbon's overall height, so the dock area
					// must be resized and not merely repainted.
					this.RefreshDockAreaSize();
				}
				else
				{
					// Same height: only the caption element needs to be marked for redraw.
					this.DirtyRibbonCaptionElement();
				}
			}
		}

		#endregion // VerifyFormCaption 

		#endregion Instance methods
		
        #region ISerializable Implementation

		/// <summary>
		/// LinkDemand requires the immediate caller to hold serialization formatter permission. The
		/// method writes nothing into info.
		/// </summary>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

        #endregion

        #region IDeserializationCallback Implementation

		protected virtual void OnDeserialization(object sender)
		{
		}

        #endregion // IDeserializationCallback Implementation

        #region OnDispose
        /// <summary>
        /// Releases the sub-objects the ribbon holds, skipping any that were never created, then
        /// calls the base class last so its cleanup runs after the ribbon's own objects are gone.
        /// </summary>
        protected override void OnDispose()
        {
			if (this.appearances != null)
				this.appearances.Dispose();

            if (this.HasTabSettings)
				this.TabSettings.Dispose();

            if (this.HasGroupSettings)
                this.GroupSettings.Dispose();

			if (this.tabs!=null)
				this.tabs.Dispose();

			if (this.contextualTabGroups!=null)
				this.contextualTabGroups.Dispose();

			if (this.applicationMenu!=null)
				this.applicationMenu.Dispose();

			if (this.quickAccessToolbar!=null)
				this.quickAccessToolbar.Dispose();

			if ( null != this.metrics )
				this.metrics.Dispose( );
			
			base.OnDispose();
        }
        #endregion OnDispose
        
        #region OnSubObjectPropChanged

        /// <summary>
        /// Forwards sub-object changes as ribbon changes. It first lets ProcessPropChange handle
        /// the change, then maps the sending sub-object to the matching ribbon property id and
        /// raises NotifyPropChange with that id.
        /// </summary>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // After disposal no processing or notification happens at all.
            if ( this.Disposed )
                return;

            // first let the manager deal with it
            this.ProcessPropChange( propChange );

            PropertyIds propId;

			if ( propChange.Source == this.tabs)
				propId = Infragistics.Win.UltraWinToolbars.PropertyIds.Tabs;
			else if ( propChange.Source == this.applicationMenu)
			{
				// A Visible change on the application menu redraws the form region, but only once
				// the manager is initialized and the container's window handle exists.
				if ( null != this.toolbarsManager && this.toolbarsManager.Initialized
					&& null != toolbarsManager.DockWithinContainer 
					&& this.toolbarsManager.DockWithinContainer.IsHandleCreated
					&& PropertyIds.Visible == (PropertyIds)propChange.PropId )
				{
					this.toolbarsManager.UpdateFormRegion( );
				}

				propId = Infragistics.Win.UltraWinToolbars.PropertyIds.ApplicationMenu;
			}
			else if ( propChange.Source == this.quickAccessToolbar)
				propId = Infragistics.Win.UltraWinToolbars.PropertyIds.QuickAccessToolbar;
			else if ( propChange.Source == this.tabSettings )
				propId = Infragistics.Win.UltraWinToolbars.PropertyIds.TabSettings;
            else if (propChange.Source == this.groupSettings)
                propId = Infragistics.Win.UltraWinToolbars.PropertyIds.GroupSettings;
			else if ( propChange.Source == this.contextualTabGroups)
				propId = Infragistics.Win.UltraWinToolbars.PropertyIds.ContextualTabGroups;
			else if (object.ReferenceEquals(propChange.Source, this.tabItemToolbar))
				propId = Infragistics.Win.UltraWinToolbars.PropertyIds.TabItemToolbar;
			else if ( propChange.Source == this.appearances )
			{
				// For the appearances collection, the changed property id is forwarded as-is and
				// the inner trigger is sent on, so listeners see the underlying appearance change
				// rather than the collection wrapper.
				propId = (PropertyIds)propChange.PropId;
				propChange = propChange.Trigger;
			}
			else
				propId = Infragistics.Win.UltraWinToolbars.PropertyIds.Unknown;

			// Notify of property change
			this.NotifyPropChange((Enum)propId, propChange);
		}

        #endregion

        #region ToString

        /// <summary>
        /// Returns an empty string, so the ribbon shows no text wherever ToString is used to
        /// display it.
        /// </summary>
        public override string ToString()
        {
            return string.Empty;
        }

        #endregion

		#endregion Methods
	}
}
