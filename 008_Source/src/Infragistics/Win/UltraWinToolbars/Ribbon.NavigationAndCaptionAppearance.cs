/*
 * Handles keyboard navigation within the ribbon while one of its items has keyboard focus, and
 * resolves the look of the ribbon's caption area. ProcessNavigationKey sends Tab and arrow keys to
 * ProcessTabKey or ProcessArrowKey and acts on the focused item for Enter and Space. ProcessTabKey
 * walks the RibbonTabOperation values in a cycle, passing a shared context (the current tool or
 * group) from one operation to the next until one of them yields an item. Caption appearance goes
 * through three overloads: the first picks the active state, the second decides on glass, and the
 * third merges style and control appearances, then fills what is still requested from defaults for
 * the current form border style.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Win;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Object which defines a collection of tabs and accompanying caption area to be rendered in the toolbars manager.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <b>Ribbon</b> class provides the framework for the Office 2007 Ribbon User Interface. It provides for an area that can optionally contain tabbed pane areas similar to the Outlook 2007 navigation panel (also known as the NavigationBar). Each tab contains groups of command controls grouped by related functionality and task. The Ribbon UI functions can be completely controlled with a mouse as well as the keyboard, appropriate for two different user preferences. When the Ribbon UI is highlighting the available items on the Ribbon, each tab, command item and group displays a letter in the upper left corner that is associated with its respective tab, command and group. By typing a specific letter with the corresponding adjacent item, that command is executed without the tabbing or mouse click dance.</p>
	/// <p class="body">In addition, the Ribbon contains access to an Application Menu which provides a list of most recently used programs files, as well as an area that can hold commands such as Save, Save As, and a Print menu, that would be consistent across all programs.</p>
	/// <p class="body">The Ribbon area is also the start of the Visual Studio and Office applications into the Glass area of the window frame. When the form that hosts the toolbars manager is maximized, the frame border is removed and the content moves into the non-client area.</p>
	/// <p class="body"><b>NOTE:</b> To ensure a consistent appearance of the Ribbon UI, the UltraWinToolbars designer assembly sets the UltraToolbarsManger to <b>ToolbarKeyNavigationMode.None</b> and removes the <b>NavigateChildControlsWithArrowKeys</b> setting from <b>FormKeyNavigationManager</b>.<p>
	/// </remarks>
	/// <seealso cref="UltraToolbarsManager"/>
	/// <seealso cref="RibbonTab"/>
	/// <seealso cref="ApplicationMenu"/>
	/// <seealso cref="UltraToolbarsManager.DisplayStyle"/>
	public partial class Ribbon : SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer
	{
		/// <summary>
		/// Returns true when the key was consumed. With nothing focused it returns false at once,
		/// so the caller can handle the key itself.
		/// </summary>
		internal bool ProcessNavigationKey( Keys keyCode )
		{
			if ( this.itemWithFocus == null )
				return false;

			switch ( keyCode )
			{
				case Keys.Tab:
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
				{
					// Tab is routed through ProcessTabKey with the ribbon as the navigation
					// source, which is what lets the application menu, the QAT, the selected tab
					// and the tab item toolbar be reached from here.
					RibbonItem newItem = keyCode == Keys.Tab
						? this.ProcessTabKey( this.itemWithFocus, this )
						: this.ProcessArrowKey( keyCode, this.itemWithFocus );

					// A null result leaves focus where it is, but the key is still reported as
					// handled.
					if ( newItem != null )
						this.SetItemWithFocus( newItem );

					return true;
				}

				case Keys.Enter:
				case Keys.Space:
					switch ( this.itemWithFocus.ItemType )
					{
						case RibbonItemType.ApplicationMenu:
							this.ApplicationMenu.MenuAgent.DropDown();
							return true;

						case RibbonItemType.SystemMenu:
							this.ToolbarsManager.ShowSystemMenu( false, null );
							return true;

						// After the drop-down call, focus moves into the group popup only if the
						// popup actually opened, landing on the first activatable item of the
						// group layout.
						case RibbonItemType.RibbonGroupDropDownButton:
						{
							RibbonGroup group = this.itemWithFocus.Context as RibbonGroup;

							// Breaking out of the inner switch falls through to the final return
							// false, so the key is reported as unhandled.
							if ( group == null )
								break;

							group.DropDown();

							if ( group.IsGroupPopupOpen )
								group.GroupMenuAgent.ItemWithFocus = group.GroupMenuAgent.GroupLayout.GetFirstActivatableItem( true );

							return true;
						}

						case RibbonItemType.TabItemToolbarTool:
						case RibbonItemType.QatTool:
						case RibbonItemType.RibbonTool:
						case RibbonItemType.RibbonGroupDialogBoxLauncher:
						{
							ToolBase tool = this.itemWithFocus.Context as ToolBase;

							// A context that is not a tool, or a disabled tool, leaves the key
							// unhandled; otherwise the tool's own Enter handling decides the
							// result.
							if ( tool == null || !tool.EnabledResolved )
								break;

							return tool.OnEnterKeyPressed();
						}

						case RibbonItemType.TabItem:
						{
							RibbonTab tab = this.itemWithFocus.Context as RibbonTab;

							if ( tab == null )
								break;

							// When the ribbon is not minimized, Enter or Space on a tab only
							// clears keyboard focus.
							if ( !this.IsMinimized )
							{
								this.ClearItemWithFocus();
								return true;
							}

							this.SelectedTab = tab;

							// The popup is dropped down only if SelectedTab reads back as this tab
							// after the assignment. The first activatable item of the tab is
							// focused only when the popup opened and has no focused item yet.
							if ( this.IsMinimized && this.SelectedTab == tab )
							{
								this.DropDown();

								if ( this.IsTabPopupOpen && this.TabMenuAgent.ItemWithFocus == null )
									this.TabMenuAgent.ItemWithFocus = this.SelectedTab.GetFirstActivatableItem( true );
							}

							return true;
						}
					}
					// Item types not listed above, and cases that break out, end up returning
					// false.
					break;
			}

			return false;
		}

		/// <summary>
		/// Finds the item that Tab or Shift+Tab moves to, or null after the walk finds nothing.
		/// navigationSource decides what is reachable: a Ribbon allows every operation and uses the
		/// selected tab, a RibbonTab supplies the tab, and a RibbonGroup (a group popup) keeps
		/// navigation inside that group.
		/// </summary>
		internal RibbonItem ProcessTabKey( RibbonItem itemWithFocus, object navigationSource )
		{
			if ( itemWithFocus == null )
				return null;

			// Direction is taken from Control.ModifierKeys at the time of the call rather than
			// from the key code passed in.
			bool isShiftPressed = ( Control.ModifierKeys & Keys.Shift ) == Keys.Shift;

			// Enum.GetValues returns the operations sorted by their underlying values; for
			// Shift+Tab the list is reversed, so every operation index below refers to this
			// possibly reversed order.
			List<RibbonTabOperation> operations = new List<RibbonTabOperation>( (RibbonTabOperation[])Enum.GetValues( typeof( RibbonTabOperation ) ) );

			if ( isShiftPressed )
				operations.Reverse();

			RibbonTabOperation startOperation = this.GetStartingTabOperation( itemWithFocus.ItemType );
			int operationCount = operations.Count;
			// Starting at the operation that matches the focused item's type means that operation
			// is visited first, with the original context, before the walk moves on.
			int startIndex = operations.IndexOf( startOperation ) % operationCount;

			// context is rewritten as operations hand over to one another; originalContext lets
			// the group operations tell whether they are still looking at the focused item itself.
			object originalContext = itemWithFocus.Context;
			object context = originalContext;
			RibbonTab tab = navigationSource as RibbonTab;
			bool isFromRibbon = false;
			bool isFromGroup = false;

			// Only a Ribbon source sets isFromRibbon and uses the selected tab; a RibbonGroup
			// source sets isFromGroup and leaves tab null.
			if ( tab == null )
			{
				if ( navigationSource is Ribbon )
				{
					isFromRibbon = true;
					tab = this.SelectedTab;
				}
				else if ( navigationSource is RibbonGroup )
				{
					isFromGroup = true;
				}
			}

			// end is fixed, but the group cases can move i backwards. Example: with 7 operations
			// and startIndex 3, end is 10; a jump that sets i to 1 makes the next pass run at
			// index 2 and carry on until i reaches 10, so the walk can cover more than one cycle.
			for ( int i = startIndex, end = startIndex + operationCount; i < end; i++ )
			{
				RibbonTabOperation operation = operations[ i % operationCount ];

				switch ( operation )
				{
					// Skipped when it is the starting operation (focus is already on that menu) or
					// when not navigating from the ribbon. The application menu takes precedence
					// over the system menu.
					case RibbonTabOperation.FileOrSystemMenu:
						if ( i == startIndex || !isFromRibbon )
							continue;

						if ( this.IsApplicationMenuVisible )
							return new RibbonItem( RibbonItemType.ApplicationMenu, this );

						if ( this.IsSystemMenuVisibleInCaption( true ) )
							return new RibbonItem( RibbonItemType.SystemMenu, this );

						continue;

					case RibbonTabOperation.TopQatTool:
					case RibbonTabOperation.BottomQatTool:
					{
						// The top and bottom QAT operations apply only from the ribbon and only
						// when the QAT is shown in that position.
						if ( !isFromRibbon
							|| ( operation == RibbonTabOperation.TopQatTool && !this.IsQatAboveRibbon )
							|| ( operation == RibbonTabOperation.BottomQatTool && !this.IsQatBelowRibbon ) )
							continue;

						ToolBase qatTool = null;

						// If the focus context is a QAT tool, the next QAT item is found relative
						// to it; otherwise the search starts fresh in the current direction.
						if ( context is ToolBase && ( (ToolBase)context ).Owner is QuickAccessToolbar )
							qatTool = (ToolBase)context;

						RibbonItem qatItem = this.CreateQatItem( !isShiftPressed, qatTool, true, true );

						if ( qatItem != null )
							return qatItem;

						// Clearing context means the following operation starts at its own
						// beginning instead of reusing a QAT tool.
						context = null;
						continue;
					}

					case RibbonTabOperation.DialogBoxLauncherInGroup:
					{
						RibbonGroup group = context as RibbonGroup;

						// The launcher is offered only after the walk has moved on from the
						// original focus. At the starting operation with the original context, a
						// tool context is dropped so later operations do not treat it as a group
						// tool.
						if ( i != startIndex || context != originalContext )
						{
							if ( group == null && tab != null )
								context = group = tab.GetPreviousRibbonGroup( null, true );

							// A collapsed group shows no launcher of its own, so it is skipped
							// here; the group's drop-down button is offered by GroupOnSelectedTab
							// instead.
							if ( group != null && !group.Layout.IsCollapsed && group.IsDialogBoxLauncherActivatable )
								return new RibbonItem( RibbonItemType.RibbonGroupDialogBoxLauncher, group );
						}
						else if ( context is ToolBase )
						{
							context = null;
						}

						// Only forward navigation advances to another group here; with Shift the
						// walk just goes on to the next operation in the reversed list.
						if ( isShiftPressed || group == null )
							continue;

						// From a group popup the context stays on the same group, so Tab cycles
						// within that group rather than leaving it.
						if ( !isFromGroup )
							context = group.Tab.GetNextRibbonGroup( group, true );

						// When there is no next group and a tab is known, the walk wraps around to
						// the tab's first group.
						if ( context == null && tab != null )
							context = group.Tab.GetNextRibbonGroup( null, true );

						if ( context == null )
							continue;

						// Setting i one below the target lets the loop's i++ land on
						// GroupOnSelectedTab, so the newly chosen group is examined from its
						// start.
						i = operations.IndexOf( RibbonTabOperation.GroupOnSelectedTab ) - 1;
						continue;
					}

					case RibbonTabOperation.GroupOnSelectedTab:
					{
						RibbonGroup group = context as RibbonGroup;

						// This mirrors the launcher case. A collapsed group is offered as its
						// drop-down button, except from that group's own popup, where the group's
						// tools are visible.
						if ( i != startIndex || context != originalContext )
						{
							if ( group == null && tab != null )
								context = group = tab.GetNextRibbonGroup( null, true );

							if ( group != null && group.Layout.IsCollapsed && !isFromGroup )
								return new RibbonItem( RibbonItemType.RibbonGroupDropDownButton, group );
						}
						else if ( context is ToolBase )
						{
							context = null;
						}

						// Only Shift+Tab moves to another group here, stepping backwards and
						// wrapping to the tab's last group as GetPreviousRibbonGroup(null) returns
						// it.
						if ( !isShiftPressed || group == null )
							continue;

						if ( !isFromGroup )
							context = group.Tab.GetPreviousRibbonGroup( group, true );

						if ( context == null && tab != null )
							context = group.Tab.GetPreviousRibbonGroup( null, true );

						if ( context == null )
							continue;

						// In the reversed list, jumping just before DialogBoxLauncherInGroup makes
						// the previous group's launcher the next thing checked, then its tools.
						i = operations.IndexOf( RibbonTabOperation.DialogBoxLauncherInGroup ) - 1;
						continue;
					}

					case RibbonTabOperation.RibbonGroupTool:
					{
						ToolBase groupTool = null;
						RibbonGroup group;

						// A tool owned by a group continues the search after that tool; a group
						// context starts the search inside that group.
						if ( context is ToolBase && ( (ToolBase)context ).Owner is RibbonGroup )
						{
							groupTool = (ToolBase)context;
							group = groupTool.OwningRibbonGroup;
						}
						else
						{
							group = context as RibbonGroup;

							// A collapsed group's tools are reachable only from its popup.
							if ( group == null || ( group.Layout.IsCollapsed && !isFromGroup ) )
								continue;
						}

						RibbonToolLayoutItem currentItem = groupTool != null ? group.Layout.FindToolLayoutItem( groupTool ) : null;
						RibbonToolLayoutItem nextItem = isShiftPressed
							? group.Layout.GetPrevToolLayoutItem( currentItem, true, true )
							: group.Layout.GetNextToolLayoutItem( currentItem, true, true );

						if ( nextItem != null )
							return new RibbonItem( RibbonItemType.RibbonTool, nextItem.Tool );

						// When the group has no further tool, the context becomes the group so the
						// launcher and group operations that follow know which group was just
						// finished.
						context = group;
						continue;
					}

					case RibbonTabOperation.SelectedTab:
						// The selected tab is reachable only from the ribbon, and not when focus
						// is already on it at the starting operation.
						if ( i == startIndex || !isFromRibbon || tab == null )
							continue;

						return new RibbonItem( RibbonItemType.TabItem, tab );

					case RibbonTabOperation.TabItemTool:
						// This follows the same pattern as the QAT: the search continues after a
						// tab item toolbar tool that has focus, and the context is cleared when no
						// item is found.
						if ( isFromRibbon && this.IsTabItemToolbarVisible )
						{
							ToolBase tabItemTool = null;

							if ( context is ToolBase && ( (ToolBase)context ).Owner is RibbonTabItemToolbar )
								tabItemTool = (ToolBase)context;

							RibbonItem tabItem = this.CreateTabItemToolbarItem( !isShiftPressed, tabItemTool );

							if ( tabItem != null )
								return tabItem;

							context = null;
						}
						continue;
				}
			}

			// Reached when every operation visited yields nothing; ProcessNavigationKey then keeps
			// the current focus.
			return null;
		}

		/// <summary>
		/// Does nothing when the tab belongs to no contextual tab group; tab itself must not be
		/// null.
		/// </summary>
		internal static void RemoveTabFromContextualTabGroup( RibbonTab tab )
		{
			if ( tab.ContextualTabGroup != null )
				tab.ContextualTabGroup.Tabs.Remove( tab );
		}

		/// <summary>
		/// Uses DrawCaptionAsActive to choose between the active and normal caption look.
		/// </summary>
		internal void ResolveCaptionAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveCaptionAreaAppearance( this.DrawCaptionAsActive, ref appearance, ref requestedProps );
		}

		/// <summary>
		/// With a toolbars manager, glass is decided by the manager's HasGlassArea. Without one, it
		/// is decided by IsOnGlassArea.
		/// </summary>
		internal void ResolveCaptionAreaAppearance( bool isActive, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.toolbarsManager != null )
			{
				// In BorderlessMaximized the XOR flips the BackGradientAlpha bit in the request
				// before resolution.
				if ( this.toolbarsManager.CurrentFormDisplayStyle == FormDisplayStyle.BorderlessMaximized )
					requestedProps ^= AppearancePropFlags.BackGradientAlpha;

				this.ResolveCaptionAreaAppearance( isActive, this.toolbarsManager.HasGlassArea, ref appearance, ref requestedProps );
				return;
			}

			this.ResolveCaptionAreaAppearance( isActive, this.IsOnGlassArea, ref appearance, ref requestedProps );
		}

		internal void ResolveCaptionAreaAppearance( bool isActive, bool resolveAsGlass, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The resolution order from GetResolutionOrder is replaced by the one GetRole returns
			// through its out parameter whenever a toolbars manager exists; without one the role
			// stays null and only the control appearances apply.
			AppStyling.ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder( this.ToolbarsManager );
			AppStyling.UIRole role = this.ToolbarsManager != null ? StyleUtils.GetRole( this.ToolbarsManager, StyleUtils.Role.RibbonCaptionArea,out resolutionOrder) : null;

			const AppearancePropFlags glassProps = AppearancePropFlags.BackColor | AppearancePropFlags.BackGradientStyle;

			// Remove the glass props from the requested props, as a designer, these are the props we want to override.
			AppearancePropFlags appearancePropFlags = requestedProps & glassProps;
			// Only the glass bits that were requested are remembered in appearancePropFlags, and
			// those are restored after the merge steps so the glass defaults below can fill them.
			if ( resolveAsGlass )
				requestedProps = requestedProps ^ glassProps;

			// Active-state sources come before the normal-state ones. Within each state the order
			// is style-before, control appearance, then style-after, as the resolution order
			// allows.
			if (isActive)
			{
				if ( resolutionOrder.UseStyleBefore 
					&& role != null )
					role.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Highlighted );

				if ( resolutionOrder.UseControlInfo 
					&& this.HasCaptionAreaActiveAppearance )
				{
					this.CaptionAreaActiveAppearance.MergeData( ref appearance, ref requestedProps );
				}

				if ( resolutionOrder.UseStyleAfter 
					&& role != null )
					role.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Highlighted );
			}

			if ( resolutionOrder.UseStyleBefore
				&& role != null )
				role.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );

			if ( resolutionOrder.UseControlInfo
				&& this.HasCaptionAreaAppearance )
			{
				this.CaptionAreaAppearance.MergeData( ref appearance, ref requestedProps );
			}

			if ( resolutionOrder.UseStyleAfter
				&& role != null )
				role.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );

			// if we were to resolve as glass, we need to put 
			// the unrequested flags back in the requestedProps
			if ( resolveAsGlass )
				requestedProps = requestedProps | appearancePropFlags;

			// The alignment defaults do not check HasPropertyBeenSet; they apply whenever the bit
			// is still requested after the merges. The caption is centered only when the ribbon is
			// visible and not Scenic.
			if ( (requestedProps & AppearancePropFlags.TextHAlign) != 0 )
			{
				if ( this.VisibleResolved && this.Style != RibbonStyle.Scenic )
					appearance.TextHAlign = Infragistics.Win.HAlign.Center;
				else
					appearance.TextHAlign = Infragistics.Win.HAlign.Left;

				requestedProps ^= AppearancePropFlags.TextHAlign;
			}

			if ( (requestedProps & AppearancePropFlags.TextVAlign) != 0 )
			{
				appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
				requestedProps ^= AppearancePropFlags.TextVAlign;
			}

			if ( (requestedProps & AppearancePropFlags.TextTrimming) != 0 )
			{
				appearance.TextTrimming = Infragistics.Win.TextTrimming.Word;
				requestedProps ^= AppearancePropFlags.TextTrimming;
			}

			// Each font property still requested and not yet set is copied from the metrics
			// caption font. The flags are turned into explicit True or False so they never stay
			// Default.
			Font captionFont = this.Metrics.CaptionFont;
			if ( captionFont != null )
			{
				if ( (requestedProps & AppearancePropFlags.FontSize) > 0 &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.FontSize ) )
				{
					appearance.FontData.SizeInPoints = captionFont.SizeInPoints;
					requestedProps = requestedProps & ~AppearancePropFlags.FontSize;
				}

				if ( (requestedProps & AppearancePropFlags.FontName) > 0 &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.FontName ) )
				{
					appearance.FontData.Name = captionFont.Name;

					requestedProps = requestedProps & ~AppearancePropFlags.FontName;
				}

				if ( (requestedProps & AppearancePropFlags.FontBold) > 0 &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.FontBold ) )
				{
					if ( captionFont.Bold )
						appearance.FontData.Bold = DefaultableBoolean.True;
					else
						appearance.FontData.Bold = DefaultableBoolean.False;

					requestedProps = requestedProps & ~AppearancePropFlags.FontBold;
				}

				if ( (requestedProps & AppearancePropFlags.FontItalic) > 0 &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.FontItalic ) )
				{
					if ( captionFont.Italic )
						appearance.FontData.Italic = DefaultableBoolean.True;
					else
						appearance.FontData.Italic = DefaultableBoolean.False;

					requestedProps = requestedProps & ~AppearancePropFlags.FontItalic;
				}

				if ( ( requestedProps & AppearancePropFlags.FontUnderline ) > 0 &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.FontUnderline ) )
				{
					if ( captionFont.Underline )
						appearance.FontData.Underline = DefaultableBoolean.True;
					else
						appearance.FontData.Underline = DefaultableBoolean.False;

					requestedProps = requestedProps & ~AppearancePropFlags.FontUnderline;
				}

				if ( ( requestedProps & AppearancePropFlags.FontStrikeout ) > 0 &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.FontStrikeout ) )
				{
					if ( captionFont.Strikeout )
						appearance.FontData.Strikeout = DefaultableBoolean.True;
					else
						appearance.FontData.Strikeout = DefaultableBoolean.False;

					requestedProps = requestedProps & ~AppearancePropFlags.FontStrikeout;
				}
			}

			// Gradient Styles on Glass require BackColor of Transparent
			if ( resolveAsGlass )
			{
				// On glass the back color defaults to transparent. The gradient is switched off
				// only while DWM composition is on and the back color is transparent, which
				// includes the value just set.
				if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = Color.Transparent;
					requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
				}

				if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) > 0 &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) 
				  && NativeWindowMethods.IsDWMCompositionEnabled
				  && appearance.BackColor == Color.Transparent
				  )
				{
					appearance.BackGradientStyle = GradientStyle.None;
					requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
				}

				if ( (requestedProps & AppearancePropFlags.ForeColor) > 0 &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				{
					// On Vista and Windows 7, the caption area without DWM composition uses the 
					// caption colors, through the caption color scheme to determine if the color
					// should be perceived as light or dark and be displayed appropriately.

					// Since there isn't a DWM default disambiguation of Caption colors, we fall
					// back to those values
					System.Version winVer = Environment.OSVersion.Version;
					// The check is true for 6.1 and later: for example, 6.0 gives false, while 6.1
					// and 10.0 give true.
					bool isVistaOrLater = winVer.Major > 6 ||
						( winVer.Major == 6 && winVer.Minor >= 1 );

					#region Maximized forms with DWM composition disabled
					// The form comes from the manager's DockWithinContainer; a maximized form gets
					// a fixed black or white caption text depending on the version check.
					System.Windows.Forms.Form form = this.ToolbarsManager != null ? this.ToolbarsManager.DockWithinContainer as Form : null;
					if ( form != null && form.WindowState == FormWindowState.Maximized )
					{
						if ( isVistaOrLater )
						{
							// Windows 7 and above defaults to black.
							//
							appearance.ForeColor = Color.Black;
						}
						else
						{
							// XP defaults to white
							//
							appearance.ForeColor = Color.White;
						}
					}
					#endregion Maximized forms with DWM composition disabled
					else
					{
						Color captionForeColor;

						// Scenic uses the system active caption text color. Other styles use
						// black, blended 60 percent black and 40 percent inactive caption color
						// when inactive and the version check is false.
						if ( this.Style == RibbonStyle.Scenic )
						{
							captionForeColor = SystemColors.ActiveCaptionText;
						}
						else
						{
							Color captionForeColorOnGlass = Color.Black;

							// The Color.Black and Color.White values are what DWM defaults to, but it does do some size based
							// gradiants to disambiguate the high contrast text on a lighter value backgrounds. The percentages
							// change based on how far apart the background and text colors are, but I have estimates of these
							// for the Color.Black value itself as we don't use any other caption color (mostly obnoxiously bright
							// caption bar colors on Microsoft Office products)
							if ( !isActive && !isVistaOrLater )
							{
								captionForeColorOnGlass = DrawUtility.CombineRgbColors(
									captionForeColorOnGlass,
									0.6m, Office2007ColorTable.Colors.RibbonCaptionAreaInactive,
									0.4m );
							}

							captionForeColor = captionForeColorOnGlass;
						}

						appearance.ForeColor = captionForeColor;
					}

					requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
				}

				// Because we aren't looking for GlassInsets, we can put the border on the bottom.
				if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) > 0 &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 )
					&& this.IsOnGlassArea )
				{
					appearance.BorderColor2 = Color.FromArgb( 100, 112, 122 );
					requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
				}
			}

			// These border-style defaults fill only what is still requested and unset, so values
			// chosen by the merges or by the glass branch above are kept.
			if ( this.ToolbarsManager != null )
			switch ( this.ToolbarsManager.CurrentToolbarFormBorderStyle )
			{
				case ToolbarFormBorderStyle.ThreeD:

					if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.RibbonCaptionAreaBackColor;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) > 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.ForeColor ) > 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						appearance.ForeColor = ScenicRibbonColorTable.Colors.RibbonCaptionAreaForeColor;
						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}

					break;

				case ToolbarFormBorderStyle.Office2007:
#region Office2007 caption
					// When inactive, outside high contrast, each color is blended 60 percent base
					// and 40 percent inactive caption color. High contrast uses system inactive
					// colors for the back and fore colors and leaves the gradient style unset.
					if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						Color backColor = Office2007ColorTable.Colors.RibbonCaptionAreaBackColorGradientDark;

						if ( isActive == false )
						{
							if ( Utilities.IsHighContrast )
								backColor = SystemColors.InactiveCaption;
							else
							{
								backColor = DrawUtility.CombineRgbColors(
									backColor,
									0.6m, Office2007ColorTable.Colors.RibbonCaptionAreaInactive,
									0.4m );
							}
						}

						appearance.BackColor = backColor;

						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) > 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						Color backColor2 = Office2007ColorTable.Colors.RibbonCaptionAreaBackColorGradientLight;

						if ( isActive == false )
						{
							backColor2 = DrawUtility.CombineRgbColors(
								backColor2,
								0.6m, Office2007ColorTable.Colors.RibbonCaptionAreaInactive,
								0.4m );
						}

						appearance.BackColor2 = backColor2;

						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) > 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) 
						&& !Utilities.IsHighContrast )
					{
						appearance.BackGradientStyle = GradientStyle.GlassTop20;
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.ForeColor ) > 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						var foreColor = Office2007ColorTable.Colors.RibbonCaptionAreaForeColor;

						if ( isActive == false )
						{
							if ( Utilities.IsHighContrast )
								foreColor = SystemColors.InactiveCaptionText;
							else
							{
								foreColor = DrawUtility.CombineRgbColors(
									foreColor,
									0.6m, Office2007ColorTable.Colors.RibbonCaptionAreaInactive,
									0.4m );
							}
						}

						appearance.ForeColor = foreColor;

						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}

					break;
#endregion //Office2007 caption
				case ToolbarFormBorderStyle.XP_Squared:
					#region XP_Squared

					// XP_Squared takes theme colors for the text and system caption colors for
					// both back colors, and sets no gradient style.
					if ( ( requestedProps & AppearancePropFlags.ForeColor ) > 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						appearance.ForeColor = isActive 
							? Infragistics.Win.XPThemes.Window.GetThemeSystemColor( SystemColor.CaptionText )
							: Infragistics.Win.XPThemes.Window.GetThemeSystemColor( SystemColor.InactiveCaptionText );

						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}


					if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearance.BackColor = isActive ? SystemColors.ActiveCaption : SystemColors.InactiveCaption;

						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) > 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						appearance.BackColor2 = isActive 
							? SystemColors.GradientActiveCaption 
							: SystemColors.GradientInactiveCaption;

						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}

					break;

				#endregion//XP_Squared

				case ToolbarFormBorderStyle.XP:
					
					// XP draws a horizontal gradient from the system caption color to its gradient
					// counterpart, choosing the active or inactive pair by isActive.
					if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearance.BackColor = isActive ? SystemColors.ActiveCaption : SystemColors.InactiveCaption;

						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) > 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						appearance.BackColor2 = isActive 
							? SystemColors.GradientActiveCaption 
							: SystemColors.GradientInactiveCaption;

						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) > 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						appearance.BackGradientStyle = GradientStyle.Horizontal;
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.ForeColor ) > 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						appearance.ForeColor = isActive
							? SystemColors.ActiveCaptionText
							: SystemColors.InactiveCaptionText;

						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}
					break;
			}
		}

		/// <summary>
		/// Passes the selected tab only while a tab page is in view; otherwise null goes to the
		/// overload that does the resolving.
		/// </summary>
		internal void ResolveTabClientAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			RibbonTab paintingTab = this.IsTabPageInView ? this.SelectedTab : null;

			this.ResolveTabClientAreaAppearance( paintingTab, ref appearance, ref requestedProps );
		}
	}
}
