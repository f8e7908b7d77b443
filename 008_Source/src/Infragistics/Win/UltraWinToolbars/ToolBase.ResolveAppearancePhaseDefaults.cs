/*
 * Fills in built-in default appearance values for a tool during one phase of appearance
 * resolution. It writes into the caller's AppearanceData and clears the flag of each property it
 * fills from requestedProps. The OfficeScenic2007 and Office2007SlimRibbonButton styles are
 * handled first. When ribbon button context is present, they are handed to ButtonUIElementBase
 * helpers and the method returns. Otherwise, tools in a menu area get fore color defaults and a
 * helper pass, then fall through. The rest switches on phaseInfo.Phase, choosing colors from the
 * manager's MSColors table, XPItemColor or SystemColors by toolbar style, button style, owner and
 * tool type; being virtual, it can be overridden by derived tools.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using System.ComponentModel.Design.Serialization;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A base class for tools.
	/// </summary>
	public abstract partial class ToolBase : KeyedSubObjectBase, IComparable
		// SSP 12/3/01
		// Also implement IKeyTipProvider and IProcessMnemonic.
		// 
		, IKeyTipProvider, IProcessMnemonic
	{
		#region ResolveAppearancePhaseDefaults

		// SSP 12/12/06 BR18294
		// 
		internal virtual void ResolveAppearancePhaseDefaults( 
			ref ToolBase.ResolveAppearancePhaseInfo phaseInfo, 
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// True for a tool hosted by a menu (MenuSettings present) or by the application menu
			// area; many branches below choose between menu-style and toolbar-style defaults on
			// this value.
			bool isMenuOrToolbarArea = null != phaseInfo.MenuSettings || this.OwnerIsApplicationMenuArea;
			UltraToolbarsManager manager = phaseInfo.Manager;
			// Captured once, passed to the ribbon button helpers, and used by the ToolOwner phase
			// to pick disabled fore colors.
			bool enabled = this.EnabledResolved;

			// AS 9/18/08 BR36403
			bool isScenicToolOrPopupTool = UIElementButtonStyle.OfficeScenic2007 == this.ButtonStyle
				|| UIElementButtonStyle.Office2007SlimRibbonButton == this.ButtonStyle;
			// Only the OfficeScenic2007 and Office2007SlimRibbonButton styles enter this block;
			// every other style goes straight to the phase switch.
			if (isScenicToolOrPopupTool)
			{
				bool shouldDrawAsPressed = false;

				// Decides whether this phase takes the pressed-style path: ToolOwner always,
				// Pressed for any tool but ListTool, and HotTrack only while DrawAsActive.
				// Initial, Tool and Final leave it false, so those phases skip the block.
				switch (phaseInfo.Phase)
				{
					case ToolBase.AppearanceResolutionPhase.ToolOwner:
						shouldDrawAsPressed = true;
						break;
					case ToolBase.AppearanceResolutionPhase.Pressed:
						// JDN 4/6/09 - TFS16115 - Not List tool pressed
						shouldDrawAsPressed = !(this is ListTool);
						break;
					case ToolBase.AppearanceResolutionPhase.HotTrack:
						shouldDrawAsPressed = this.DrawAsActive;
						break;
				}
				
				if (shouldDrawAsPressed)
				{
					// With ribbon button context, the helpers resolve everything from the mouse
					// and state flags and the method returns, so the phase switch below is not
					// reached on this path.
					if (phaseInfo.Context is ResolveAppearanceRibbonButtonInfo)
					{
						ResolveAppearanceRibbonButtonInfo resolveAppearanceRibbonButtonInfo =
							(ResolveAppearanceRibbonButtonInfo)phaseInfo.Context;

						// Selects the Bright gradient variant. It stays true for the slim ribbon
						// style. For the scenic style it turns false when the mouse is both down
						// and over the button, or when a state button is checked down.
						bool isMouseDown = true;
						if (UIElementButtonStyle.OfficeScenic2007 == ButtonStyle)
						{
							// for sli rbbons, the gradient should only be the "bright style" if 
							// we are only over the button - otherwise we should darken it 
							// slightly
							// JDN 5/18/09 - TFS14598, TFS15782
							//
							// JDN 8/10/09 - TFS19721
							// Checking for state button pressed should only occur when 
							// the isMouseDown is true.
							if(resolveAppearanceRibbonButtonInfo.IsMouseDown 
								&& resolveAppearanceRibbonButtonInfo.IsMouseOver)
							{
								isMouseDown = false;
							}
							else if(resolveAppearanceRibbonButtonInfo.IsStateButton 
								&& resolveAppearanceRibbonButtonInfo.IsStateButtonDown)
							{
								isMouseDown = false;
							}
						}
						// Example: a large scenic ribbon tool with the mouse down and over it gets
						// GlassTop37. A small slim ribbon button gets GlassTop50Bright, since
						// isMouseDown is never cleared for that style.
						GradientStyle gradientStyle = IsLargeRibbonTool
							? (isMouseDown ? Infragistics.Win.GradientStyle.GlassTop37Bright : Infragistics.Win.GradientStyle.GlassTop37)
							: (isMouseDown ? Infragistics.Win.GradientStyle.GlassTop50Bright : Infragistics.Win.GradientStyle.GlassTop50);

						// A tool in its normal state gets the high contrast text color and, on the
						// application menu footer, the footer tool colors.
						if (!resolveAppearanceRibbonButtonInfo.IsMouseDown
							&& !resolveAppearanceRibbonButtonInfo.IsStateButton
							&& !resolveAppearanceRibbonButtonInfo.IsStateButtonDown
							&& !resolveAppearanceRibbonButtonInfo.IsMouseOver)
						{
							// Under high contrast, the normal-state fore color becomes
							// ControlText. This test looks only at whether the flag is still
							// requested, not at HasPropertyBeenSet.
							if (Utilities.IsHighContrast && 0 != (requestedProps & AppearancePropFlags.ForeColor))
							{
								appearance.ForeColor = SystemColors.ControlText;
								requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
							}

							// Footer tools in their normal state: the scenic style gets a
							// transparent background with no gradient, while the slim ribbon style
							// gets the footer gradient colors with GlassTop50Bright. Each property
							// is set only while its flag is still requested.
							if (this.OwnerIsToolbarInternal && this.OwningToolbarInternal is ApplicationMenuFooterToolbar)
							{
								if (UIElementButtonStyle.OfficeScenic2007 == this.ButtonStyle)
								{
									if (0 != (requestedProps & AppearancePropFlags.BackColor))
									{
										appearance.BackColor = Color.Transparent;
										requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
									}

									if (0 != (requestedProps & AppearancePropFlags.BackColor2))
									{
										appearance.BackColor2 = Color.Transparent;
										requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
									}

									if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle))
									{
										appearance.BackGradientStyle = GradientStyle.None;
										requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
									}
								}
								else
								{
									if (0 != (requestedProps & AppearancePropFlags.BackColor))
									{
										appearance.BackColor = Office2007ColorTable.Colors.ApplicationMenuFooterToolGradientDark;
										requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
									}

									if (0 != (requestedProps & AppearancePropFlags.BackColor2))
									{
										appearance.BackColor2 = Office2007ColorTable.Colors.ApplicationMenuFooterToolGradientLight;
										requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
									}

									if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle))
									{
										appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
										requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
									}
								}
							}
						}

						// Properties filled just above reach the helper already removed from
						// requestedProps, together with the gradient style chosen earlier.
						if (UIElementButtonStyle.OfficeScenic2007 == this.ButtonStyle)
						{
							ButtonUIElementBase.ResolveScenicRibbonButtonAppearance(ref appearance, ref requestedProps, enabled,
								resolveAppearanceRibbonButtonInfo.IsMouseDown, resolveAppearanceRibbonButtonInfo.IsStateButton,
								resolveAppearanceRibbonButtonInfo.IsStateButtonDown, resolveAppearanceRibbonButtonInfo.IsMouseOver,
								gradientStyle);
							return;
						}

						// Any style reaching here is Office2007SlimRibbonButton, since the scenic
						// style returned just above.
						ButtonUIElementBase.ResolveOffice2007RibbonButtonAppearance(ref appearance, ref requestedProps, enabled,
							resolveAppearanceRibbonButtonInfo.IsMouseDown, resolveAppearanceRibbonButtonInfo.IsStateButton,
							resolveAppearanceRibbonButtonInfo.IsStateButtonDown, resolveAppearanceRibbonButtonInfo.IsMouseOver,
							gradientStyle);
						// Returning here keeps slim ribbon buttons with ribbon context from
						// receiving the generic phase defaults below.
						return;
					} 
					else if ( isMenuOrToolbarArea )
					{
						// ensure that the text is forecolor is right for these scenic tools in general 
						// because they can appear on the menu, zero toolbar, etc.
						// JDN 5/14/09 - TFS15675 - Add check for Alpha.Transparent
						//
						if(((long)requestedProps & (long)AppearancePropFlags.ForeColor) != 0 &&
														!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
						{
							// Fore color precedence: high contrast while hot tracking uses
							// HighlightText; otherwise the scenic or Office 2007 menu item fore
							// color is used, depending on the button style. A fore color already
							// set on the appearance is kept.
							if (Utilities.IsHighContrast && ToolBase.AppearanceResolutionPhase.HotTrack == phaseInfo.Phase)
								appearance.ForeColor = SystemColors.HighlightText;
							else if(UIElementButtonStyle.OfficeScenic2007 == this.ButtonStyle)
								appearance.ForeColor = ScenicRibbonColorTable.Colors.MenuItemForeColor;
							else
								appearance.ForeColor = Office2007ColorTable.Colors.MenuItemForeColor;

							// remove the forecolor flag
							requestedProps &= ~AppearancePropFlags.ForeColor;
						}


						// Only the scenic style supplies a disabled fore color default here; the
						// slim style leaves ForeColorDisabled requested.
						if (UIElementButtonStyle.OfficeScenic2007 == this.ButtonStyle)
						{
							if(((long)requestedProps & (long)AppearancePropFlags.ForeColorDisabled) != 0 &&
														!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
							{
								
								appearance.ForeColorDisabled = ScenicRibbonColorTable.Colors.MenuItemForeColorDisabled;

								// remove the forecolor flag
								requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
							}
						}

						// ensure that the text is forecolor is right for these scenic tools in general 
						// because they can appear on the menu, zero toolbar, etc.
						bool highlighted = phaseInfo.Phase == AppearanceResolutionPhase.HotTrack;
						// The helpers get no mouse-down or state-button information, only whether
						// this is the HotTrack phase. This path does not return, so the phase
						// switch below still runs in the same call.
						if (UIElementButtonStyle.OfficeScenic2007 == this.ButtonStyle)
						{
							// JAS 2/7/08 BR30385
							ButtonUIElementBase.ResolveScenicRibbonButtonAppearance(ref appearance, ref requestedProps, enabled, false, false, false, highlighted);
						}
						else
						{
							// JAS 2/7/08 BR30385
							ButtonUIElementBase.ResolveOffice2007RibbonButtonAppearance( ref appearance, ref requestedProps, enabled, false, false, false, highlighted);
						}

					}
				}
			}


			// phaseInfo.Manager must be non-null here, since MSColors is read without a check. The
			// color table itself may be null, and every branch below that reads it tests for null
			// first.
			UltraToolbarsManager manager2 = phaseInfo.Manager;
			MicrosoftColorTable colorTable = manager2.MSColors;

			// Each case fills only properties that are still requested, mostly skipping any the
			// appearance already has, and clears their flags. Several cases return early, which
			// has the same effect as break because nothing follows the switch.
			switch ( phaseInfo.Phase )
			{
				#region Default Case - added since we are using a switch statement.
				default:

					break;
				#endregion // Default Case - added since we are using a switch statement.

					#region Initial Phase

				case AppearanceResolutionPhase.Initial:
				{
					// In a tool's edit area, text defaults to WindowText and left alignment. The
					// return after TextHAlign skips the menu background default below, but only
					// when TextHAlign was requested and unset.
					if ( phaseInfo.EditArea )
					{
						if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
						{
							appearance.ForeColor = SystemColors.WindowText;
							requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
						}

						if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
						{
							appearance.TextHAlign = Infragistics.Win.HAlign.Left;
							requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
							return;
						}
					}

					// The menu background default applies only when all of these hold: the tool is
					// not drawn active, menus are not always shown expanded, the tool has instance
					// properties or lives in the application menu area, and RecentlyUsedResolved
					// is false. It does not consult HasPropertyBeenSet. Office2000 uses
					// ControlLight and Vista buttons use the Vista menu icon-area color; other
					// styles leave BackColor requested.
					if ( isMenuOrToolbarArea
						// SSP 11/17/05 BR07586 BR07120
						// Changed the check a bit. When the menus are animating always apply the
						// background color.
						//
						&& ! phaseInfo.DrawAsActive
						&& ! manager.AlwaysShowMenusExpandedResolved
						&& ( null != this.InstanceProps || OwnerIsApplicationMenuArea )
						&& ! this.RecentlyUsedResolved
						&& 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
					{
						if ( ToolbarStyle.Office2000 == manager.StyleResolved )
						{
							appearance.BackColor = SystemColors.ControlLight;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}
						else if (UIElementButtonStyle.WindowsVistaToolbarButton == this.ButtonStyle)
						{
							appearance.BackColor = ((MicrosoftColorTable)(WindowsVistaColorTable.Colors)).MenuIconAreaExpandedGradientLight;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}
					}
				}
					break;
					#endregion // Initial Phase
					#region HotTrack Phase

				case AppearanceResolutionPhase.HotTrack:
				{
					// Menu hot tracking: Vista buttons are passed as a whole to the Vista menu
					// item defaults with the active state, and the method then returns.
					if ( isMenuOrToolbarArea )
					{
						// JDN 12/4/08 - NAS9.1 Popup Gallery on Ribbon
						// Instead of check whether the it's a menu item, check if the owner is a menu or toolbar area.
						if (UIElementButtonStyle.WindowsVistaToolbarButton == this.ButtonStyle)
						{
							ToolbarsManagerUtilities.ResolveVistaMenuItemAppearanceDefaults( ref appearance, ref requestedProps, PopupItemInfo.Active );
							return;
						}
						else
						{
							// Other styles only get the color table's popup menu highlight as
							// BackColor. The return skips the remaining HotTrack defaults, but
							// only when BackColor was requested and unset.
							if ( null != colorTable )
							{
								if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
								{
									appearance.BackColor = colorTable.HighlightPopupMenuItem;
									requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
									return;
								}
							}
						}
						//End NAS 9.1 - Popup Gallery on Ribbon
					}
					else if ( null != phaseInfo.ToolbarSettingsBase || phaseInfo.OwnerSettings is RibbonGroupSettings )
					{
						// Hot tracking on a toolbar or ribbon group builds a two-color gradient.
						// BackColor and BackColor2 are chosen in parallel by tool type, followed
						// by a gradient direction and, for open popups, an alpha.
						if ( null != colorTable )
						{
							if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
							{
								// Popup tools: a pressed segmented state-button arrow uses the
								// pressed highlight colors. A Vista popup on the main menu bar
								// drawn active uses the open colors. Otherwise the IsOpen state
								// picks the open colors or the plain hot colors.
								if ( this is PopupToolBase )
								{
									PopupToolBase pmt = this as PopupToolBase;
									bool open = pmt.IsOpen;

									if ( phaseInfo.DrawAsPressed && pmt.DropDownArrowStyleResolved == DropDownArrowStyle.SegmentedStateButton )
										appearance.BackColor = colorTable.HighlightPressedGradientDark;
									// SSP 7/1/09 TFS18843 - TFS18898
									// Added IsOnMainMenuBar check to correspond with the colors used on the main menu that
									// are slightly dimmer than what was being used before.
									// 
									else if ( phaseInfo.DrawAsActive && UIElementButtonStyle.WindowsVistaToolbarButton == this.ButtonStyle
										&& this.IsOnMainMenuBar )
										appearance.BackColor = colorTable.PopupMenuToolOpenGradientLight;
									else
										appearance.BackColor = open
											? colorTable.PopupMenuToolOpenGradientLight
											: colorTable.HighlightNotPressedGradientLight;
								}
								else if ( this is StateButtonTool )
								{
									// State buttons use the pressed highlight color when checked
									// and the plain hot highlight color otherwise.
									StateButtonTool sbt = this as StateButtonTool;
									appearance.BackColor = sbt.Checked
										? colorTable.HighlightPressedGradientLight
										: colorTable.HighlightNotPressedGradientLight;
								}
								else if ( this is TextEditorToolBase )
								{
									// Text editor tools get a transparent back color. BackColor2
									// below has no matching case, so they fall to the default dark
									// highlight there.
									appearance.BackColor = Color.Transparent;
								}
								else if( this is TaskPaneNavigationTool && this.OwnerIsToolbarInternal
									&& null != this.OwningToolbarInternal.OwningTaskPaneToolbar
									&& this.OwningToolbarInternal.OwningTaskPaneToolbar.IsToolDisplayedInNavigationArea( this ) )
								{
									// Navigation tools shown in a task pane's navigation area use
									// the dedicated navigation-area highlight, in its pressed or
									// unpressed form.
									if ( phaseInfo.DrawAsPressed )
										appearance.BackColor = colorTable.HighlightPressedTaskPaneNavigationAreaButton;
									else
										appearance.BackColor = colorTable.HighlightNotPressedTaskPaneNavigationAreaButton;
								}
								else
									appearance.BackColor = colorTable.HighlightNotPressedGradientLight;

								// Cleared once for whichever branch ran, since every branch above
								// assigns BackColor.
								requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
							}

							if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
							{
								if ( this is PopupToolBase )
								{
									PopupToolBase pmt = this as PopupToolBase;
									bool open = pmt.IsOpen;

									if ( phaseInfo.DrawAsPressed && pmt.DropDownArrowStyleResolved == DropDownArrowStyle.SegmentedStateButton )
										appearance.BackColor2 = colorTable.HighlightPressedGradientLight;
									// SSP 7/1/09 TFS18843 - TFS18898
									// Added IsOnMainMenuBar check to correspond with the colors used on the main menu that
									// are slightly dimmer than what was being used before.
									// 
									else if ( phaseInfo.DrawAsActive && UIElementButtonStyle.WindowsVistaToolbarButton == this.ButtonStyle
										&& this.IsOnMainMenuBar )
										appearance.BackColor2 = colorTable.PopupMenuToolOpenGradientDark;
									else
										appearance.BackColor2 = open
											? colorTable.PopupMenuToolOpenGradientDark
											: colorTable.HighlightNotPressedGradientDark;
								}
								else if ( this is StateButtonTool )
								{
									StateButtonTool sbt = this as StateButtonTool;
									appearance.BackColor2 = sbt.Checked
										? colorTable.HighlightPressedGradientDark
										: colorTable.HighlightNotPressedGradientDark;
								}
								else if( this is TaskPaneNavigationTool && this.OwnerIsToolbarInternal
									&& null != this.OwningToolbarInternal.OwningTaskPaneToolbar
									&& this.OwningToolbarInternal.OwningTaskPaneToolbar.IsToolDisplayedInNavigationArea( this ) )
								{
									if ( phaseInfo.DrawAsPressed )
										appearance.BackColor2 = colorTable.HighlightPressedTaskPaneNavigationAreaButton;
									else
										appearance.BackColor2 = colorTable.HighlightNotPressedTaskPaneNavigationAreaButton;
								}
								else
									appearance.BackColor2 = colorTable.HighlightNotPressedGradientDark;

								requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
							}

							// Direction example: a popup tool arranged vertically gets Vertical
							// when open and Horizontal when closed, and a horizontally arranged
							// popup gets Vertical. Every other non-editor tool maps vertical
							// arrangement to Horizontal and horizontal arrangement to Vertical.
							// Text editors get no gradient.
							if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
							{
								if ( this is TextEditorToolBase )
								{
									appearance.BackGradientStyle = GradientStyle.None;
								}
								else if ( this is PopupToolBase )
								{
									// JDN 6/9/09 TFS14598
									PopupToolBase popupTool = this as PopupToolBase;
									if( this.IsArrangedVertically )
									{
										if( popupTool.IsOpen)
											appearance.BackGradientStyle = GradientStyle.Vertical; 
										else
											appearance.BackGradientStyle = GradientStyle.Horizontal; 
									}else
									{
										appearance.BackGradientStyle = GradientStyle.Vertical;
									}
								}
								else
								{
									if ( this.IsArrangedVertically )
										appearance.BackGradientStyle = GradientStyle.Horizontal;
									else
										appearance.BackGradientStyle = GradientStyle.Vertical;
								}

								requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
							}

							// Default the background alpha so the tool appears transparent when the menu is open.
							//
							// JDN 7/24/09 - TFS19469
							// Added owning toolbar check too.
							if ( 0 != ( requestedProps & AppearancePropFlags.BackColorAlpha ) &&
								!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorAlpha ) &&
								this is PopupToolBase )
							{
								// An open popup in the Vista style, on a toolbar that is not the
								// main menu bar, becomes transparent. When any of these conditions
								// fails, the alpha flag stays in requestedProps.
								PopupToolBase popupTool = this as PopupToolBase;
								bool open = ((PopupToolBase)this).IsOpen;

								// SSP 6/14/10 TFS30570
								// 
								if ( open && phaseInfo.Manager.StyleResolved == ToolbarStyle.WindowsVista )
								{
									UltraToolbar toolbar = this.OwningToolbar;
									if ( null != toolbar && !toolbar.IsMainMenuBar )
									{
										appearance.BackColorAlpha = Alpha.Transparent;

										// Remove the alpha from the requested properties.
										//
										requestedProps &= ~AppearancePropFlags.BackColorAlpha;
									}
								}
							}
						}
					}
				}
					break;

					#endregion // HotTrack Phase
					#region Pressed Phase

				case AppearanceResolutionPhase.Pressed:
				{
					// Even when any parent menu based items are pressed we don't want the colors
					// that the customer has set to for the pressed appearance to be applied because we
					// the contrast between the pressed and highlighted colors may be too small. 
					//
					if ( isMenuOrToolbarArea && ! OwnerIsApplicationMenuArea )
						return;


					// Pressed defaults for toolbar and ribbon group tools follow the HotTrack
					// pattern but use the pressed colors, switching to the highlighted pressed
					// variant when DrawAsActive.
					if ( null != phaseInfo.ToolbarSettingsBase || phaseInfo.OwnerSettings is RibbonGroupSettings )
					{
						if ( null != colorTable )
						{
							if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
							{
								// State buttons and pressed popup tools choose between the
								// HighlightPressed and Pressed colors on DrawAsActive. A popup not
								// drawn as pressed falls through to the later branches instead.
								if ( this is StateButtonTool )
								{
									if (phaseInfo.DrawAsActive)
										appearance.BackColor = colorTable.HighlightPressedGradientLight;
									else
									    	appearance.BackColor = colorTable.PressedGradientLight;
								}
								// JDN 6/2/08 - Check drawAsActive / DrawAsPressed
								else if ( this is PopupToolBase && phaseInfo.DrawAsPressed )
								{
									if (phaseInfo.DrawAsActive)
										appearance.BackColor = colorTable.HighlightPressedGradientLight;
									else
										appearance.BackColor = colorTable.PressedGradientLight;
								}
								else if( this is TaskPaneNavigationTool && this.OwnerIsToolbarInternal
									&& null != this.OwningToolbarInternal.OwningTaskPaneToolbar
									&& this.OwningToolbarInternal.OwningTaskPaneToolbar.IsToolDisplayedInNavigationArea( this ) )
								{
									// Navigation-area tools always use the pressed navigation
									// color, whatever DrawAsActive is.
									appearance.BackColor = colorTable.HighlightPressedTaskPaneNavigationAreaButton;
								}
								else
								{
									if ( phaseInfo.DrawAsActive )
										appearance.BackColor = colorTable.HighlightPressedGradientLight;
									else
										appearance.BackColor = colorTable.PressedGradientLight;
								}

								requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
							}

							if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
							{
								if ( this is StateButtonTool )
								{
									if( phaseInfo.DrawAsActive)
										appearance.BackColor2 = colorTable.HighlightPressedGradientDark;
									else
										appearance.BackColor2 = colorTable.PressedGradientDark;
								}
								// JDN 6/2/09 - Check drawAsActive / DrawAsPressed
								else if ( this is PopupToolBase && phaseInfo.DrawAsPressed)
								{
									if (phaseInfo.DrawAsActive)
										appearance.BackColor2 = colorTable.HighlightPressedGradientDark;
									else
										appearance.BackColor2 = colorTable.PressedGradientDark;
								}
								else if( this is TaskPaneNavigationTool && this.OwnerIsToolbarInternal
									&& null != this.OwningToolbarInternal.OwningTaskPaneToolbar
									&& this.OwningToolbarInternal.OwningTaskPaneToolbar.IsToolDisplayedInNavigationArea( this ) )
								{
									appearance.BackColor2 = colorTable.HighlightPressedTaskPaneNavigationAreaButton;
								}
								else
								{
									if ( phaseInfo.DrawAsActive )
										appearance.BackColor2 = colorTable.HighlightPressedGradientDark;
									else
										appearance.BackColor2 = colorTable.PressedGradientDark;
								}

								requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
							}

							// Same direction mapping as the non-popup HotTrack case: vertical
							// arrangement gives a Horizontal gradient, horizontal arrangement a
							// Vertical one.
							if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
							{
								if ( this.IsArrangedVertically )
									appearance.BackGradientStyle = GradientStyle.Horizontal;
								else
									appearance.BackGradientStyle = GradientStyle.Vertical;

								requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
							}

							// SSP 10/30/05 BR07232
							// Since highlight and backcolor colors are lighter for the border colors, default Vista border colors.
							//
							if ( UIElementButtonStyle.WindowsVistaToolbarButton == this.ButtonStyle )
							{
								// Vista border colors come straight from
								// WindowsVistaColorTable.Colors rather than from the manager's
								// color table.
								if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
								{
									appearance.BorderColor = ((MicrosoftColorTable)( WindowsVistaColorTable.Colors ) ).ToolBorderMouseDown;
									requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
								}

								if (0 != (requestedProps & AppearancePropFlags.BorderColor2) && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
								{
									appearance.BorderColor2 = WindowsVistaColorTable.Colors.ToolBorderMouseDown2;
									requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
								}
							}
						}
					}

					// OfficeXP fallback: BackColor is still requested and unset here only when the
					// block above did not fill it, for example when the color table is null or the
					// tool is not on a toolbar or ribbon group. Active tools get the mouse-over
					// highlight, others the pressed state color.
					if ( ToolbarStyle.OfficeXP == manager.StyleResolved )
					{
						if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							appearance.BackColor = phaseInfo.DrawAsActive
								? XPItemColor.HighlightMouseOver
								: XPItemColor.HighlightStateToolPressed;

							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
							return;
						}
					}
					return;
				}
					#endregion // Pressed Phase
					#region Tool Phase

				case AppearanceResolutionPhase.Tool:
				{
					// Tool phase defaults apply only to tools drawn active; inactive tools leave
					// every flag requested.
					if ( phaseInfo.DrawAsActive )
					{
						// Styles other than Office2000 get a flat mouse-over highlight with no
						// gradient and a border color. These assignments ignore HasPropertyBeenSet
						// and apply whenever the flag is still requested.
						if( manager.IsNonOffice2000Style ) 
						{
								if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
								{
									appearance.BackColor = XPItemColor.HighlightMouseOver;
									requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
								}

								if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) )
								{
									appearance.BackGradientStyle = GradientStyle.None;
									requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
								}

								if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) )
								{
									// Border precedence with a color table: the Vista menu item
									// highlight for Vista-table menus, then the mouse-down border
									// when also pressed, then the highlight border. Without a
									// table, XPItemColor supplies the border.
									if ( null != colorTable )
									{
										// SSP 11/1/05
										// If it's a menu and the style is vista, set the border color seperately.
										//
										if ( isMenuOrToolbarArea && UIElementButtonStyle.WindowsVistaToolbarButton == this.ButtonStyle
											&& colorTable is WindowsVistaColorTable )
										{
											appearance.BorderColor = WindowsVistaColorTable.Colors.MenuItemBorderHighlight;
										}
										else if (phaseInfo.DrawAsActive && phaseInfo.DrawAsPressed)
											appearance.BorderColor = colorTable.ToolBorderMouseDown;
										else if (phaseInfo.DrawAsActive )
											appearance.BorderColor = colorTable.ToolBorderHighlight;
										else
											appearance.BorderColor = colorTable.ToolBorder;
									}
									else
									{
										appearance.BorderColor = XPItemColor.HighlightBorder;
									}

									requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
								}

								// SSP 11/1/05
								// If it's a menu and the style is vista, set the border color2 seperately.
								//
								if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor2 ) )
								{
									// BorderColor2 is given a value only for a Vista color table,
									// yet its flag is cleared in every case. Other tables
									// therefore leave BorderColor2 unset and no longer requested.
									if ( colorTable is WindowsVistaColorTable )
									{
										if ( isMenuOrToolbarArea && UIElementButtonStyle.WindowsVistaToolbarButton == this.ButtonStyle && phaseInfo.DrawAsActive )
											appearance.BorderColor2 = WindowsVistaColorTable.Colors.MenuItemBorderHighlight2;
										else if (phaseInfo.DrawAsActive && phaseInfo.DrawAsPressed)
											appearance.BorderColor2 = WindowsVistaColorTable.Colors.ToolBorderMouseDown2;
										else if (phaseInfo.DrawAsActive)
											appearance.BorderColor2 = WindowsVistaColorTable.Colors.ToolBorderHighlight2;
									}

									requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
								}

								return;
						}
						else if ( isMenuOrToolbarArea )
						{
							// Office2000-style menu items drawn active use the system highlight
							// colors on a flat background, again without checking
							// HasPropertyBeenSet.
							if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
							{
								appearance.BackColor = SystemColors.Highlight;
								requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
							}

							if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
							{
								appearance.ForeColor = SystemColors.HighlightText;
								requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
							}

							if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) )
							{
								appearance.BackGradientStyle = GradientStyle.None;
								requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
								return;
							}
						}
					}
				}
					break;
					#endregion // Tool Phase
					#region ToolOwner Phase
				case Infragistics.Win.UltraWinToolbars.ToolBase.AppearanceResolutionPhase.ToolOwner:
				{
					if ( null != colorTable )
					{
						// Fore color precedence: disabled first, then active and pressed, then
						// active (both skipped in the Vista style), then the main menu bar, then
						// quick customize, Vista menu or bumped tools, and finally ToolForecolor.
						// Example: an enabled tool in a non-Vista style on the main menu bar,
						// active and pressed, gets MainMenuToolHighlightPressedForecolor.
						if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
						{
							// The main menu variants are picked only when the tool sits on a
							// toolbar whose IsMainMenuBarInternal is true.
							bool isMainMenu = this.OwnerIsToolbarInternal && OwningToolbarInternal.IsMainMenuBarInternal;

							if ( ! enabled )
								appearance.ForeColor = isMainMenu
									? colorTable.MainMenuToolDisabledForecolor
									: colorTable.ToolDisabledForecolor;
							else if ( phaseInfo.DrawAsActive && phaseInfo.DrawAsPressed && manager2.StyleResolved != ToolbarStyle.WindowsVista )
								appearance.ForeColor = isMainMenu
									? colorTable.MainMenuToolHighlightPressedForecolor
									: colorTable.ToolHighlightPressedForecolor;
							else if ( phaseInfo.DrawAsActive && manager2.StyleResolved != ToolbarStyle.WindowsVista )
								appearance.ForeColor = isMainMenu
									? colorTable.MainMenuToolHighlightForecolor
									: colorTable.ToolHighlightForecolor;
							else if ( isMainMenu )
								appearance.ForeColor = colorTable.MainMenuToolForecolor;
							else
							{
								// SSP 11/9/05 BR07332
								// If a quick customize tool is on a bumped tools toolbar there are
								// cases where the 
								//
								if ( this.UnderlyingTool is QuickCustomizeTool )
									appearance.ForeColor = colorTable.QuickCustomizeForecolor;
								// SSP 11/17/05 BR07586
								else if ( manager.StyleResolved == ToolbarStyle.WindowsVista &&
									( isMenuOrToolbarArea
									|| ( null != this.OwningToolbar && this.OwningToolbar.IsBumpedToolsToolbar ) ) )
									appearance.ForeColor = colorTable.MainMenuToolForecolor;
								else
									appearance.ForeColor = colorTable.ToolForecolor;

							}

							requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
						}
					}

					// JAS BR25629
					if ( isMenuOrToolbarArea )
						return;
					// SSP 3/24/05 - NAS 5.2 Footer Toolbar
					// Check for ribbon group settings too. We want to make the tool transparent on
					// ribbon group toolbar as well.
					//
					if ( null != phaseInfo.ToolbarSettingsBase || phaseInfo.OwnerSettings is RibbonGroupSettings )
					{
						// On toolbars and ribbon groups, the tool owner background is emptied: a
						// transparent color with no gradient, hatch or background images.
						// Menu-area tools have already returned before this point.
						if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
						{
							appearance.BackColor = Color.Transparent;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) )
						{
							appearance.BackGradientStyle = GradientStyle.None;
							requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
						}

						if ( 0 != ( requestedProps & AppearancePropFlags.BackHatchStyle ) )
						{
							appearance.BackHatchStyle = BackHatchStyle.None;
							requestedProps = requestedProps & ~AppearancePropFlags.BackHatchStyle;
						}

						if ( 0 != ( requestedProps & AppearancePropFlags.ImageBackground ) )
						{
							appearance.ImageBackground = null;
							requestedProps = requestedProps & ~AppearancePropFlags.ImageBackground;
						}

						if ( 0 != ( requestedProps & AppearancePropFlags.ImageBackgroundDisabled ) )
						{
							appearance.ImageBackgroundDisabled = null;
							requestedProps = requestedProps & ~AppearancePropFlags.ImageBackgroundDisabled;
							return;
						}
					}
				}
					break;
					#endregion // ToolOwner Phase
					#region Final Phase
				// The final phase supplies the last fallbacks for properties still requested and
				// unset, then drops a fixed set of image and text layout flags.
				case AppearanceResolutionPhase.Final:
					if (0 != (requestedProps & AppearancePropFlags.BackColor) && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						// Menu background precedence: the OfficeXP dropped-menu color, then the
						// color table, then Highlight when active, else Control. Tools outside
						// menus use their DefaultBackColor.
						if (isMenuOrToolbarArea)
						{
							// JDN 12/4/08 - NAS9.1 Popup Gallery on Ribbon
							// Instead of check whether the it's a menu item, check if the owner is a menu or toolbar area.
							if (ToolbarStyle.OfficeXP == manager.StyleResolved)
								appearance.BackColor = XPItemColor.MenuDroppedBackColor;
							else if (null != colorTable)
								appearance.BackColor = colorTable.MenuDroppedBackColor;
							else if (phaseInfo.DrawAsActive)
								appearance.BackColor = SystemColors.Highlight;
							else
								appearance.BackColor = SystemColors.Control;
						}
						else
						{
							appearance.BackColor = this.DefaultBackColor;
						}

						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					// The fore color falls back to DefaultForeColor in every case except active
					// menu items in the Office2000 style, which get HighlightText.
					if (0 != (requestedProps & AppearancePropFlags.ForeColor) && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
					{
						if (isMenuOrToolbarArea)
						{
							if (manager.StyleResolved == ToolbarStyle.Office2000 && phaseInfo.DrawAsActive)
								appearance.ForeColor = SystemColors.HighlightText;
							else
								appearance.ForeColor = this.DefaultForeColor;
						}
						else
						{
							appearance.ForeColor = this.DefaultForeColor;
						}

						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}

					// Without a color table, the border falls back to the manager's
					// DefaultForeColor.
					if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					{
						if ( null != colorTable )
						{
							appearance.BorderColor = colorTable.ToolBorder;
						}
						else
						{
							appearance.BorderColor = manager.DefaultForeColor;
						}

						requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
					}

					// Images default to centered. Text defaults to middle vertically, and
					// horizontally to left in menus or to the tool's DefaultTextHAlign elsewhere.
					if ( 0 != ( requestedProps & AppearancePropFlags.ImageHAlign ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
					{
						appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
						requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
					}

					if ( 0 != ( requestedProps & AppearancePropFlags.ImageVAlign ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
					{
						appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
						requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
					}

					if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
					{
						if ( isMenuOrToolbarArea )
							appearance.TextHAlign = Infragistics.Win.HAlign.Left;
						else
							appearance.TextHAlign = this.DefaultTextHAlign;

						requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
					}

					if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
					{
						appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
						requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
					}

					// SSP 10/21/05 BR06811
					//
					if ( phaseInfo.EditArea && this.UnderlyingTool is ComboBoxTool
						&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha )
						&& 0 != ( requestedProps & AppearancePropFlags.ThemedElementAlpha ) )
					{
						// A combo box tool's edit area gets a fully transparent themed element
						// when ThemedElementAlpha is requested and unset.
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps = requestedProps & ~AppearancePropFlags.ThemedElementAlpha;
					}

					// SSP 6/5/08 - NAS 8.2 - Popup Gallery
					// Use bold font in menu mode if the formatted description is not null.
					// 
					if ( isMenuOrToolbarArea && null != this.FormattedDescriptionOnMenuResolved
						&& 0 != ( requestedProps & AppearancePropFlags.FontData ) )
					{
						// A menu tool with a formatted description gets bold text. Only Bold is
						// set on appearance.FontData, yet the whole FontData flag is cleared.
						appearance.FontData.Bold = DefaultableBoolean.True;
						requestedProps = requestedProps & ~AppearancePropFlags.FontData;
					}

					// Remove all the appearance properties that we don't care about from the requestedProps.
					//
					requestedProps = requestedProps
						& ~AppearancePropFlags.Image
						& ~AppearancePropFlags.ImageAlpha
						& ~AppearancePropFlags.ImageBackground
						& ~AppearancePropFlags.ImageBackgroundAlpha
						& ~AppearancePropFlags.ImageBackgroundScaleColors
						& ~AppearancePropFlags.ImageBackgroundScaleDownColors
						& ~AppearancePropFlags.ImageBackgroundScaleDownHue
						& ~AppearancePropFlags.ImageBackgroundScaleDownSaturation
						& ~AppearancePropFlags.ImageBackgroundScaleDownTint
						& ~AppearancePropFlags.ImageBackgroundScaleDownValue
						& ~AppearancePropFlags.ImageBackgroundScaleHue
						& ~AppearancePropFlags.ImageBackgroundScaleSaturation
						& ~AppearancePropFlags.ImageBackgroundScaleTint
						& ~AppearancePropFlags.ImageBackgroundScaleValue
						& ~AppearancePropFlags.ImageHAlign
						& ~AppearancePropFlags.ImageScaleColors
						& ~AppearancePropFlags.ImageScaleDownColors
						& ~AppearancePropFlags.ImageScaleDownHue
						& ~AppearancePropFlags.ImageScaleDownSaturation
						& ~AppearancePropFlags.ImageScaleDownTint
						& ~AppearancePropFlags.ImageScaleDownValue
						& ~AppearancePropFlags.ImageScaleHue
						& ~AppearancePropFlags.ImageScaleSaturation
						& ~AppearancePropFlags.ImageScaleTint
						& ~AppearancePropFlags.ImageScaleValue
						& ~AppearancePropFlags.ImageSize
						& ~AppearancePropFlags.ImageVAlign
						& ~AppearancePropFlags.TextHAlign
						& ~AppearancePropFlags.TextOrientation
						& ~AppearancePropFlags.TextTrimming
						& ~AppearancePropFlags.TextVAlign;
					// The listed image flags, together with the text alignment, orientation and
					// trimming flags, have just been cleared from requestedProps whether or not a
					// value was given, so they are no longer requested when the method returns.
					break;
					#endregion // Final Phase
			}
		}
		#endregion // ResolveAppearancePhaseDefaults
    }

}
