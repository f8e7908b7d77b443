/*
 * Lazily computes and caches the ribbon's layout metrics: tab style and tab page border style, the
 * heights of the tab page, tab area and caption area, group tool heights, and the rectangles for
 * the quick access toolbar, tab pages and tab items. Most cached values start at a sentinel (-1,
 * Size.Empty or a Default enum value) and are computed on first read. Dirty puts chosen sentinels
 * back according to a flags bitmask, so the next read recomputes them. Values chain together:
 * TabStyle feeds TabPageBorderStyle, which feeds TabPageHeight, TabPageVerticalOverlap and the
 * horizontal inset, and those feed TabAreaHeight and the rectangle methods. Caption sizing
 * combines system caption button metrics, the quick access toolbar height and the measured caption
 * text.
 */
using System;
using System.Collections;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Layout;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Security;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters;
using System.Drawing.Text;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Object which represents a ribbon within an <see cref="UltraToolbarsManager"/>.
	/// </summary>
	public partial class Ribbon : SubObjectBase, System.Runtime.Serialization.ISerializable, System.Runtime.Serialization.IDeserializationCallback, IKeyTipContainer
	{

		#region RibbonMetrics Class

		internal partial class RibbonMetrics
		{
			#region Properties

			#region ShowContextualTabGroupCaptions

			/// <summary>
			/// Determines if the the caption of the contextual tabgrouip should be displayed.
			/// </summary>
			internal bool ShowContextualTabGroupCaptions
			{
				get
				{
					// With no visible contextual tab groups the result is false and the cache is
					// left untouched, so the width test below only runs once at least one group is
					// visible.
					if ( ribbon.ContextualTabGroups.VisibleTabGroupsCount == 0 )
						return false;

					// The decision is cached as True or False, and only Dirty with
					// MaxAvailableTabAreaSize resets it to Default. Example: with
					// MinimumTabItemExtent 400 and an available tab area width of 350, captions
					// stay hidden until that flag is dirtied and the area is wider.
					if ( this.showContextualTabGroupCaptions == DefaultableBoolean.Default )
					{
						// Don't display the contextual tab captions if the Ribbon area height is too 
						// small. The Ribbon area could be hidden when HideRibbonWhenAppFormIsSmall 
						// is set to true.
						// 
						if ( this.MinimumTabItemExtent <= this.MaxAvailableTabAreaSize.Width && ! this.HideRibbonArea )
							this.showContextualTabGroupCaptions = DefaultableBoolean.True;
						else
							this.showContextualTabGroupCaptions = DefaultableBoolean.False;
					}

					return this.showContextualTabGroupCaptions == DefaultableBoolean.True;
				}
			}

			#endregion // ShowContextualTabGroupCaptions

			#region HideRibbonArea

			/// <summary>
			/// Determines if we should not show the ribbon area.
			/// </summary>
			internal bool HideRibbonArea
			{
				get
				{
					// Default means not yet decided. Dirty resets it only for
					// RibbonContainerResized, so the containing form size is tested again after
					// each container resize.
					if ( DefaultableBoolean.Default == this.hideRibbonArea )
					{
						if ( this.ShouldHideRibbonArea( this.ribbon.ContainingFormSize ) )
							this.hideRibbonArea = DefaultableBoolean.True;
						else
							this.hideRibbonArea = DefaultableBoolean.False;
					}

					return DefaultableBoolean.True == this.hideRibbonArea;
				}
			}

			#endregion // HideRibbonArea

			#region SmallGroupToolHeight

			internal int SmallGroupToolHeight
			{
				get 
				{ 
					// A negative value means the cache is empty. Dirty with GroupToolAreaHeight
					// resets it, together with the large tool height and the group tool area
					// height.
					if ( this.smallGroupToolHeight < 0 )
						this.smallGroupToolHeight = CalculateGroupToolHeight( false );

					return this.smallGroupToolHeight; 
				}
			}

			#endregion // SmallGroupToolHeight

			#region SystemMenuIconSize

			/// <summary>
			/// Not cached; it is read from system metrics on every call. Example: a 16x16 small
			/// icon gives 20x20.
			/// </summary>
			internal static Size SystemMenuIconSize
			{
				get
				{
					Size size = SystemInformation.SmallIconSize;

					// Compensate for the padding we add to draw the icon.
					size.Width += 4;
					size.Height += 4;

					return size;
				}
			}

			#endregion // SystemMenuIconSize

			#region TabAreaHeight

			internal int TabAreaHeight
			{
				get
				{
					// Not cached; it is summed from other metrics on every call.
					int height = this.TabItemAreaElementHeight;

					if ( this.ribbon.IsTabPageVisibleInTabArea )
					{
						// When the tab page shows in the tab area, its height is added, less the
						// overlap where the page's top border lies under the tab items, plus one
						// pixel. Example: item area 24, page 94 and overlap 1 give 24 + 94 - 1 + 1
						// = 118.
						height += this.TabPageHeight;
						height -= this.TabPageVerticalOverlap;

						// Add 1 for border?
						height += 1;
					}

					return height;
				}
			}

			#endregion // TabAreaHeight                

			#region TabItemAreaHorizontalInsetExpanded

			internal int TabItemAreaHorizontalInsetExpanded
			{
				get
				{
					// -1 means empty. Dirty with TabStyleChanged clears it along with the border
					// style it is derived from.
					if ( this.tabItemAreaHorizontalInsetExpanded < 0 )
					{
						UIElementBorderStyle ribbonTabPageBorderStyle = this.TabPageBorderStyle;

						switch ( ribbonTabPageBorderStyle )
						{
							// For the two rounded styles the inset is the left plus top border
							// widths from the ribbon's border calculation. Every other style,
							// Rounded1Etched included, starts at 0.
							case UIElementBorderStyle.Rounded1:
							case UIElementBorderStyle.Rounded4:
								{
									UIElementBorderWidths borderWidths = this.ribbon.CalculateBorderWidths( ribbonTabPageBorderStyle );
									this.tabItemAreaHorizontalInsetExpanded = borderWidths.Left + borderWidths.Top;
								}
								break;
							case UIElementBorderStyle.Rounded1Etched:
							default:
								this.tabItemAreaHorizontalInsetExpanded = 0;
								break;
						}

						// One pixel is added in every case, so non-rounded styles give 1. Example:
						// Rounded4 with left and top widths of 2 each gives 2 + 2 + 1 = 5.
						this.tabItemAreaHorizontalInsetExpanded++;
					}

					return this.tabItemAreaHorizontalInsetExpanded;
				}
			}

			#endregion // TabItemAreaHorizontalInsetExpanded                

			#region TabItemAreaElementHeight

			/// <summary>
			/// Don't include the tab page area.
			/// </summary>
			internal int TabItemAreaElementHeight
			{
				get
				{
					// Not cached. It starts from the tab manager's tab area height and grows to
					// fit the tab item toolbar when that toolbar is visible.
					Size tabAreaSize = this.ribbon.TabManager.TabAreaSize;
					int height = tabAreaSize.Height;
					
					// The fluent menu step below raises the height only when height plus
					// CaptionAreaHeight is less than the button height plus top padding plus 4,
					// and then sets exactly the height that closes the gap. Example: button 40,
					// padding 3, caption 22, height 20: 42 < 47, so height becomes 40 - (22 - 7) =
					// 25, and 25 + 22 = 47.
					if ( this.ribbon.IsTabItemToolbarVisible )
						height = Math.Max( height, this.TabItemToolbarHeight );

					// Caption height.
					int qatPaddingTop = this.CaptionAreaPaddingTopResolved;

					// Add extra height for the application menu.
					if ( this.ribbon.IsFluentApplicationMenuVisible )
					{
						// Fudge the height to make sure the button doesn't intersect the caption area and
						// the bottom of the button isn't cut off.
						if ( height + this.CaptionAreaHeight < ApplicationMenuButtonSize.Height + qatPaddingTop + 4 )
						{
							// Office 2007.
							height = ApplicationMenuButtonSize.Height - ( this.CaptionAreaHeight - ( qatPaddingTop + 4 ) );
						}
					}
					// Both menu checks can apply in turn. The scenic menu only sets a floor of 23
					// pixels, applied last.
					if ( this.ribbon.IsScenicApplicationMenuVisible )
					{
						height = Math.Max( height, 23 );
					}

					return height;
				}
			}

			#endregion // TabItemAreaElementHeight

			#region TabItemToolbarWidth

			/// <summary>
			/// This and the height below are read from the tab item toolbar on each call and are
			/// not cached.
			/// </summary>
			internal int TabItemToolbarWidth
			{
				get { return this.ribbon.TabItemToolbar.Width; }
			}

			#endregion // TabItemToolbarWidth

			#region TabItemToolbarHeight

			internal int TabItemToolbarHeight
			{
				get { return this.ribbon.TabItemToolbar.Height; }
			}

			#endregion // TabItemToolbarHeight

			#region TabPageBorderStyle

			/// <summary>
			/// Determines the tab page border style to use for the ribbon.
			/// </summary>
			internal UIElementBorderStyle TabPageBorderStyle
			{
				get
				{
					// Select the appropriate border style depending upon the style of the ribbon.
					// 
					if ( UIElementBorderStyle.Default == this.tabPageBorderStyle )
					{
						switch ( this.TabStyle )
						{
							// The Office2007Ribbon tab style uses Solid under the ScenicRibbon
							// toolbar style or in high contrast, and Rounded4 otherwise.
							case TabStyle.Office2007Ribbon:
								// For Scenic Ribbon, even when themes are active the regions have a 3D effect
								if ( this.ribbon.ToolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon )
									this.tabPageBorderStyle = UIElementBorderStyle.Solid;
								else if ( Infragistics.Win.Utilities.IsHighContrast )
									this.tabPageBorderStyle = UIElementBorderStyle.Solid;
								else
									this.tabPageBorderStyle = UIElementBorderStyle.Rounded4;
								break;
							// Office2003 uses Rounded1 only when the toolbar style is also
							// Office2003. Otherwise, and for any unlisted tab style, the tab
							// manager's own border style is used.
							case TabStyle.Office2003:
								if ( this.ribbon.ToolbarsManager.StyleResolved == ToolbarStyle.Office2003 )
									this.tabPageBorderStyle = UIElementBorderStyle.Rounded1;
								else
									this.tabPageBorderStyle = this.ribbon.TabManager.TabPageBorderStyle;
								break;
							case TabStyle.VisualStudio2005:
								this.tabPageBorderStyle = UIElementBorderStyle.Rounded1;
								break;
							default:
								this.tabPageBorderStyle = this.ribbon.TabManager.TabPageBorderStyle;
								break;
						}
					}

					return this.tabPageBorderStyle;
				}
			}

			#endregion // TabPageBorderStyle                

			#region TabPageHeight

			/// <summary>
			/// Height of the ribbon tab page area which displays the group tool toolbars.
			/// </summary>
			internal int TabPageHeight
			{
				get
				{
					// -1 means empty, and only Dirty with the TabPageHeight flag resets it. The
					// height stacks the tool area, group caption, group borders, inner padding and
					// tab page borders.
					if ( this.tabPageHeight < 0 )
					{
						// Add the height of the tool area.
						//
						int height = this.GroupToolAreaHeight;

						// Add the caption height.
						// 
						height += this.DefaultGroupCaptionHeight;

						// Add the group border.
						//
						UIElementBorderWidths borderWidths = this.ribbon.GetGroupBorderWidths( );
						height += borderWidths.Top + borderWidths.Bottom;

						// Add the padding which are around the toolbars inside a group.
						height += 2;
						// Add the tab page border.
						//
						UIElementBorderWidths tabPageBorderWidths = this.ribbon.CalculateBorderWidths( this.TabPageBorderStyle );
						height += tabPageBorderWidths.Top + tabPageBorderWidths.Bottom;

						// Example: tool area 66, caption 17, group borders 1 + 1, padding 2 and
						// tab page borders 1 + 1 give 66 + 17 + 2 + 2 + 2 = 89.
						this.tabPageHeight = height;
					}

					return this.tabPageHeight;
				}
			}

			#endregion // TabPageHeight

			#region TabPageVerticalOverlap

            /// <summary>
            /// Returns the bottom border.
            /// </summary>
			internal int TabPageVerticalOverlap
			{
				get
				{
					if ( this.tabPageVerticalOverlap < 0 )
					{
						// Solid, RaisedSoft and both rounded styles overlap by one pixel and
						// Raised by two. Any other style uses the top width of its border,
						// computed for the top side only.
						switch ( this.TabPageBorderStyle )
						{
							case UIElementBorderStyle.Solid:
							case UIElementBorderStyle.RaisedSoft:
							case UIElementBorderStyle.Rounded1:
							case UIElementBorderStyle.Rounded4:
								this.tabPageVerticalOverlap = 1;
								break;
							case UIElementBorderStyle.Raised:
								this.tabPageVerticalOverlap = 2;
								break;
							default:
								UIElementBorderWidths borderWidths = this.ribbon.CalculateBorderWidths( this.TabPageBorderStyle, Border3DSide.Top );
								this.tabPageVerticalOverlap = borderWidths.Top;
								break;
						}
					}

					return this.tabPageVerticalOverlap;
				}
			}

			#endregion // TabPageVerticalOverlap

			#region TabStyle

			internal TabStyle TabStyle
			{
				get
				{
					// Default means unresolved, and Dirty with StyleChanged resets it. Each
					// unlisted toolbar style, like the newer listed ones, maps to
					// Office2007Ribbon.
					if ( this.tabStyle == TabStyle.Default )
					{
						switch ( this.ribbon.ToolbarsManager.StyleResolved )
						{
							case ToolbarStyle.Office2000:
								this.tabStyle = TabStyle.Standard;
								break;
							case ToolbarStyle.Office2003:
								this.tabStyle = TabStyle.Office2003;
								break;
							case ToolbarStyle.OfficeXP:
								this.tabStyle = TabStyle.Flat;
								break;
							case ToolbarStyle.VisualStudio2005:
								this.tabStyle = TabStyle.VisualStudio2005;
								break;
							case ToolbarStyle.Office2007:
							case ToolbarStyle.WindowsVista:
							case ToolbarStyle.ScenicRibbon:
							default:
								this.tabStyle = TabStyle.Office2007Ribbon;
								break;
						}
					}
					return this.tabStyle;
				}
			}
			#endregion // TabStyle

			#endregion // Properties

			#region Methods

			#region AdjustQatWidthIfNecessary

			internal void AdjustQatWidthIfNecessary( )
			{
				// This runs only when Dirty has set the flag: when the QAT moved, when the top
				// width was dirtied while the QAT is above, or when the bottom width changed while
				// it is below.
				if ( this.shouldAdjustQatToolbarWidth )
				{
					QuickAccessToolbar qat = this.ribbon.QuickAccessToolbar;

					// The flag is cleared before any work, so later layout passes skip the resize
					// until the next Dirty sets it again.
					this.shouldAdjustQatToolbarWidth = false;

					// Calculate the ideal width.
					int targetWidth = this.ribbon.IsQatAboveRibbon ? this.QatTopAreaToolWidthAvailable : this.QatBottomToolWidthAvailable;

					// Make sure the qat's width is not smaller than its minimum width.
					int minWidth = qat.MinimumWidth;

					// Include the drag handle in the QAT width.
					if ( this.ribbon.Style == RibbonStyle.Fluent )
					{
						// Fluent ribbons add 9 here and 2 more below, so their minimum is
						// MinimumWidth + 11, plus 5 more when the fluent application menu is
						// visible.
						minWidth += 9;
					}

					if ( this.ribbon.IsFluentApplicationMenuVisible )
					{
						minWidth += 5;
					}

					RibbonStyle ribbonStyle = this.ribbon.Style;

					if(ribbonStyle == RibbonStyle.Fluent)
						minWidth += 2;

					// Scenic ribbons take 10 pixels off the target before the clamp. Example:
					// fluent with the menu shown, MinimumWidth 60 and available width 70: the
					// minimum is 76, so the tools are sized to 76.
					if ( ribbonStyle == RibbonStyle.Scenic )
						targetWidth -= 10;

					targetWidth = Math.Max( targetWidth, minWidth );
					
					// Make to adjust the width of the qat tools.
					qat.AdjustToolWidths( targetWidth );
				}
			}

			#endregion // AdjustQatWidthIfNecessary

			#region Dirty

			/// <summary>
			/// Dirties the specified flags and discards pretty much all metrics.
			/// </summary>
			/// <param name="flags"></param>
			internal void Dirty( Ribbon.RibbonMetricsFlags flags )
			{
				// Each flag bit resets only the caches tied to it. The checks are independent, so
				// a combined mask clears every matching cache in one call.
				if ( ( flags & RibbonMetricsFlags.TabStyleChanged ) != 0 )
					this.tabItemAreaHorizontalInsetExpanded = -1;

				if ( 0 != ( flags & RibbonMetricsFlags.StyleChanged ) )
					this.advancedButtonSize = System.Drawing.Size.Empty;
				
				if ( 0 != ( flags & RibbonMetricsFlags.StyleChanged ) )
				{
					this.advancedButtonStyle = UIElementButtonStyle.Default;
				}

				if ( 0 != ( flags & RibbonMetricsFlags.TabStyleChanged ) )
					this.tabPageVerticalOverlap = -1;

				if ( 0 != ( flags & RibbonMetricsFlags.GroupToolAreaHeight ) )
				{
					this.groupToolAreaHeight = -1;
					this.smallGroupToolHeight = -1;
					this.largeGroupToolHeight = -1;
				}

				if ( 0 != ( flags & RibbonMetricsFlags.CaptionAreaHeight ) )
					this.captionAreaHeight = -1;

				if ( 0 != ( flags & RibbonMetricsFlags.TabPageHeight ) )
					this.tabPageHeight = -1;

				if ( 0 != ( flags & RibbonMetricsFlags.MaxAvailableTabAreaSize ) )
					this.maxAvailableTabAreaSize = System.Drawing.Size.Empty;

				if ( 0 != ( flags & RibbonMetricsFlags.DefaultGroupCaptionSize ) )
					this.defaultGroupCaptionHeight = -1;

				if ( 0 != ( flags & RibbonMetricsFlags.DefaultGroupCaptionHeightWithBorders ) )
					this.defaultGroupCaptionHeightWithBorders = -1;

				if ( 0 != ( flags & RibbonMetricsFlags.StyleChanged ) )
					this.tabStyle = TabStyle.Default;

				if ( 0 != ( flags & RibbonMetricsFlags.TabStyleChanged ) )
					this.tabPageBorderStyle = UIElementBorderStyle.Default;

				if ( 0 != ( flags & RibbonMetricsFlags.StyleChanged ) )
					this.minTabWidth = -1;

				// Button style depends on the style.
				if ( 0 != ( flags & RibbonMetricsFlags.StyleChanged ) )
					this.formCaptionButtonStyle = UIElementButtonStyle.Default;

				// Depends on style.
				if ( 0 != ( flags & RibbonMetricsFlags.StyleChanged ) )
					this.collapsedRibbonGroupButtonStyle = UIElementButtonStyle.Default;

				// Caption depends on the Caption.
				if ( 0 != ( flags & RibbonMetricsFlags.RibbonCaptionChanged ) )
					this.parsedCaption = this.parsedCaptionInactive = null;

				// QAT size has changed.
				if ( 0 != ( flags & RibbonMetricsFlags.QatSizeChanged ) )
				{
					// This runs before the bottom-area check, so passing QatSizeChanged together
					// with QatBottomAreaWidthAvailable always requests an adjustment when the QAT
					// is below, because qatWidthActual is then negative.
					this.qatHeightForAllTools = -1;

					this.qatWidthActual = -1;
					this.qatWidthPreferred = -1;
				}

				if (0 != (flags & RibbonMetricsFlags.StyleChanged))
				{
					this.qatBottomAreaBorder = UIElementBorderStyle.Default;
				}

				if ( 0 != ( flags & RibbonMetricsFlags.QatBottomAreaHeight ) )
					this.qatBottomAreaHeight = -1;

				if ( ( flags & RibbonMetricsFlags.QatLocationChanged ) != 0 )
				{
					this.shouldAdjustQatToolbarWidth = true;
				}

				if ( 0 != ( flags & RibbonMetricsFlags.QatBottomAreaWidthAvailable ) )
				{
					this.qatBottomToolWidthAvailable = -1;

					if ( this.ribbon.IsQatBelowRibbon )
					{
						// For flags equal to RibbonContainerResized alone, the adjustment is
						// skipped only when the actual, preferred and available widths are all
						// equal, because skipping needs preferred >= available >= actual >=
						// preferred. Example: 120/120/120 skips; 120/120/130 adjusts.
						if ( RibbonMetricsFlags.RibbonContainerResized != flags ||
							this.qatWidthActual < 0 || this.qatWidthPreferred < 0 ||
							this.qatWidthActual < this.qatWidthPreferred || this.qatWidthPreferred < this.QatBottomToolWidthAvailable ||
							this.qatWidthActual > this.QatBottomToolWidthAvailable )
						{
							this.shouldAdjustQatToolbarWidth = true;
						}
					}
				}

				if ( 0 != ( flags & RibbonMetricsFlags.QatTopAreaWidthAvailable ) )
				{
					// A top-area width change also clears the minimum caption area width. When the
					// QAT is above, its actual width is cleared and an adjustment is always
					// requested.
					this.minimumCaptionAreaWidth = -1;
					this.qatTopAreaToolWidthAvailable = -1;
					if ( this.ribbon.IsQatAboveRibbon )
					{
						this.shouldAdjustQatToolbarWidth = true;
						this.qatWidthActual = -1;
					}
				}

				// Contextual caption visibility is decided again whenever the maximum tab area
				// size is dirtied, which keeps it in step with the width test in
				// ShowContextualTabGroupCaptions.
				if ( 0 != ( flags & RibbonMetricsFlags.MaxAvailableTabAreaSize ) )
					this.showContextualTabGroupCaptions = DefaultableBoolean.Default;

				if ( 0 != ( flags & RibbonMetricsFlags.StyleChanged ) )
					this.qatCustomizeButtonWidth = -1;

				if ( 0 != ( flags & RibbonMetricsFlags.MinimumTabItemExtent ) )
					this.minimumTabItemExtent = -1;

				// Don't display the contextual tab captions if the Ribbon area height is too 
				// small. The Ribbon area could be hidden when HideRibbonWhenAppFormIsSmall 
				// is set to true.
				// 
				if ( 0 != ( flags & RibbonMetricsFlags.RibbonContainerResized ) )
				{
					this.hideRibbonArea = DefaultableBoolean.Default;
				}

				if ( 0 != ( flags & RibbonMetricsFlags.TabItemToolbarAvailableWidth ) )
				{
					// The field is read rather than the property and checked for null before its
					// layout is dirtied.
					if ( null != this.ribbon.tabItemToolbar )
						this.ribbon.tabItemToolbar.DirtyLayout( );
				}

				// Dirty the tab manager.
				// 
				if ( 0 != ( flags & RibbonMetricsFlags.MaxAvailableTabAreaSize ) )
					this.ribbon.DirtyTabManager( Ribbon.TabManagerChangeType.AllMetrics );

				// This runs for any flags. Whenever the caption height cache is empty, whether
				// just cleared or never computed, glass is refreshed on the toolbars manager. The
				// refresh is skipped while isCalculatingCaptionHeight is set.
				if ( this.captionAreaHeight < 0 && null != this.ribbon 
					&& null != this.ribbon.toolbarsManager && !this.isCalculatingCaptionHeight )
				{
					this.ribbon.toolbarsManager.RefreshGlass( );
                }

                // A tab font change clears the cached scenic application menu button width.
                if ( 0 != ( flags & RibbonMetricsFlags.TabFontChanged ) )
                    this.cachedScenicApplicationMenuButtonWidth = -1;
			}

			#endregion // Dirty

			#region Dispose

			internal void Dispose( )
			{
				// This only unhooks the user preference handler; the cached metrics are left as
				// they are.
				this.UnhookUserPreferenceChanged( );
			}

			#endregion // Dispose

			#region CalculateCaptionAreaHeight

			private int CalculateCaptionAreaHeight( )
			{
				// A hidden caption area gives 0, and nothing is measured.
				if ( !this.ribbon.IsCaptionAreaVisible )
					return 0;

				int height;

				// The height starts from the tallest caption button. On glass the top and bottom
				// padding are removed first, because both are added back at the end; off glass the
				// padding is simply added to the maximum.
				Size captionButtonsSize = this.GetCaptionButtonsSize( false );
                
				height = captionButtonsSize.Height;

				// Deflate for on glass.
				if ( this.ribbon.IsOnGlassArea )
					height -= this.CaptionAreaPaddingTopResolved + this.CaptionAreaPaddingBottomResolved;

				// Consider the capitons of the ribbon.
				if ( this.ribbon.QuickAccessToolbar.VisibleResolved )
				{
					int qatHeight = this.QatHeight;

					// Fluent adds 3 and subtracts the overlap. Other styles subtract the overlap,
					// and one more pixel when themes are off. Example: QAT 22 and overlap 2 give
					// 23 for fluent, and 20 or 19 otherwise.
					if ( this.ribbon.Style == RibbonStyle.Fluent )
						qatHeight += 3 - this.QatCaptionAreaOverlapResolved;
					else
					{
						qatHeight -= this.QatCaptionAreaOverlapResolved;
						if ( !this.ribbon.ToolbarsManager.ThemesActive )
							qatHeight--;
					}

					height = Math.Max( height, qatHeight );
				}

				// The caption text is measured for both the active and the inactive appearance,
				// and the taller of the two counts.
				AppearanceData appearanceData = new AppearanceData( );
				AppearancePropFlags flags = AppearancePropFlags.AllRender;
				this.ribbon.ResolveCaptionAreaAppearance( true, ref appearanceData, ref flags );
				Control ribbonContainer = this.ribbon.RibbonContainer;

				// Also take into account the font height.
				Graphics graphics = DrawUtility.GetCachedGraphics( ribbonContainer );
				// The cached Graphics is released in finally, even if a measurement throws.
				try
				{
					GdiDrawStringFlags gdiDrawStringFlags = DrawUtility.GetGdiDrawStringFlags( (UltraControlBase)ribbonContainer );
					GdiDrawStringFlags drawFlags = this.ribbon.GetGdiDrawStringFlagsForCaption( gdiDrawStringFlags );

					// Without a ribbon container both text heights are 0, so only the buttons and
					// the QAT set the height.
					int activeFontHeight = null != ribbonContainer ? this.ParsedRibbonCaption.CalcSize( graphics, ribbonContainer.Font, ref appearanceData, 0, DefaultableBoolean.False, drawFlags ).Height : 0;

					appearanceData = new AppearanceData( );
					flags = AppearancePropFlags.AllRender;
					this.ribbon.ResolveCaptionAreaAppearance( false, ref appearanceData, ref flags );

					int inactiveFontHeight = null != ribbonContainer ? this.ParsedRibbonCaptionInactive.CalcSize( graphics, ribbonContainer.Font, ref appearanceData, 0, DefaultableBoolean.False, drawFlags ).Height : 0;
					height = Math.Max( height, Math.Max( activeFontHeight, inactiveFontHeight ) );
				}
				finally
				{
					DrawUtility.ReleaseCachedGraphics( graphics );
				}                

				// Add padding to the caption area.
				height += this.CaptionAreaPaddingTopResolved + this.CaptionAreaPaddingBottomResolved;

				// Never return value smaller than the system caption button.
				height = Math.Max( height, SystemInformation.CaptionHeight + SystemInformation.FrameBorderSize.Height );

				// Example off glass: buttons 20, QAT 23, text 15 and padding 2 + 2 give 23 + 4 =
				// 27, which is then raised to the system caption height plus the frame border
				// height if that is larger.
				return height;
			}

			#endregion // CalculateCaptionAreaHeight

			#region CalculateGroupToolHeight

			private int CalculateGroupToolHeight( bool largeTools )
			{
				UltraToolbarsManager toolbarsManager = this.ribbon.ToolbarsManager;
				// A fixed 16x16 padding is passed to the tool size helper for both sizes.
				Size toolInfraPaddingSize = new Size( 16, 16 );

				AppearanceData appData = new AppearanceData( );
				AppearancePropFlags flags = AppearancePropFlags.BackColor |
					AppearancePropFlags.BorderColor | AppearancePropFlags.BorderColor | AppearancePropFlags.BorderColor3DBase |
					AppearancePropFlags.FontData | AppearancePropFlags.ForeColor | AppearancePropFlags.ImageBackgroundAlpha |
					AppearancePropFlags.ImageAlpha | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign | AppearancePropFlags.TextHAlign;

				this.ribbon.ResolveDefaultToolAppearance( ref appData, ref flags );

				int retValue;
				if ( largeTools )
				{
					// Large tools measure a two-line sample placed below the large image. Small
					// tools measure one line placed right of the small image. Both use Button3D
					// and the resolved default tool appearance.
					Size labelSize = toolbarsManager.MeasureString( ref appData, null, "Wj\r\nWj", false, HotkeyPrefix.None );
					Size preferredSize = ButtonTool.CalculateLogicalSizeOfToolInstanceHelper(
						toolbarsManager.ImageSizeLarge, labelSize, TextPlacement.BelowImage, toolInfraPaddingSize, UIElementButtonStyle.Button3D, toolbarsManager.ShouldToolImagesReserveShadowSpace );

					retValue = preferredSize.Height;
				}
				else
				{
					Size labelSize = toolbarsManager.MeasureString( ref appData, null, "Wj", false, HotkeyPrefix.None );
					Size preferredSize = ButtonTool.CalculateLogicalSizeOfToolInstanceHelper( toolbarsManager.ImageSizeSmall, labelSize,
						TextPlacement.RightOfImage, toolInfraPaddingSize, UIElementButtonStyle.Button3D, toolbarsManager.ShouldToolImagesReserveShadowSpace );

					retValue = preferredSize.Height;
				}

				return retValue;
			}

			#endregion // CalculateGroupToolHeight

			#region CalculateQatRect

			internal Rectangle CalculateQatRect( )
			{
				// The rectangle starts as the dock area's client rectangle, or as an empty one at
				// the origin when there is no container. If the QAT is neither above nor below the
				// ribbon, it is returned unchanged.
				Rectangle qatRect = new Rectangle();

				UltraToolbarsDockArea dockArea = this.ribbon.RibbonContainer;
				
				if ( null != dockArea )
					qatRect = dockArea.ClientAreaRect;

				if ( this.ribbon.IsQatAboveRibbon )
				{
					// Make room for applicationmenu.
					if ( this.ribbon.IsFluentApplicationMenuVisible )
					{
						// The QAT is moved right past the fluent menu button plus a 5 pixel gap,
						// or past the system menu icon when that shows in the caption.
						qatRect.X += ApplicationMenuButtonSize.Width;
						qatRect.X += 5; // Space between the button and the qat.
					}
					else if ( this.ribbon.IsSystemMenuVisibleInCaption( true ) )
					{
						qatRect.X += Ribbon.RibbonMetrics.SystemMenuIconSize.Width;
					}

					qatRect.Y += this.CaptionAreaPaddingTopResolved;

					if ( this.ribbon.Style == RibbonStyle.Fluent )
					{
						qatRect.X += 2; // Padding within the qat.
						qatRect.Y += 2;
						qatRect.Y -= this.QatCaptionAreaOverlapResolved;
					}
					else
					{
					    // Non-fluent styles indent by 10. On glass, for a normal window state, the
					    // QAT also moves 3 pixels up.
					    qatRect.X += 10;

						qatRect.Y -= this.QatCaptionAreaOverlapResolved;

						// When on glass area we need to offset little up to back into the caption area which
						// is deflated. Do this only when the app is not maximized or fixed sized window.
						//
						if ( this.ribbon.IsOnGlassArea && FormWindowState.Normal == this.ribbon.ToolbarsManager.FormWindowState )
						{
							qatRect.Y -= 3;
						}
					}

					// Set the width which is the toolbars min width.
					qatRect.Width = this.QatWidthActual;

					// Take into account the area between the control box and the menu/icon/qat etc... 
					switch ( this.ribbon.Style )
					{
						case RibbonStyle.Fluent:
						default:
						{
							// The height is at least QatHeight, or else the caption height less
							// the top padding minus overlap, plus 3 and the bottom padding.
							// Example: caption 30, paddings 3 and 2, overlap 1: 30 - (3 - 1 + 3 +
							// 2) = 23. Scenic leaves out the 3 and gives 26.
							qatRect.Height = Math.Max( this.QatHeight,
								this.CaptionAreaHeight - ( this.CaptionAreaPaddingTopResolved - this.QatCaptionAreaOverlapResolved +
									1 + 2 + this.CaptionAreaPaddingBottomResolved ) );
							break;
						}
						case RibbonStyle.Scenic:
						{
							qatRect.Height = Math.Max( this.QatHeight, 
								this.CaptionAreaHeight - ( this.CaptionAreaPaddingTopResolved  - this.QatCaptionAreaOverlapResolved +
									this.CaptionAreaPaddingBottomResolved ) );
							break;
						}
					}
				}
				else if ( this.ribbon.IsQatBelowRibbon )
				{
					// Take into account the tab page and the tab item area.
					UIElementBorderWidths borderWidths = this.ribbon.CalculateBorderWidths(
						this.QatBottomAreaBorderStyle,	this.QatBottomAreaBorderSides );

					qatRect.X += borderWidths.Left;
					// Below the ribbon the QAT sits under the caption area, the full tab area and
					// one more pixel, inset by the left and top widths of the bottom area border.
					qatRect.Y += this.CaptionAreaHeight + this.TabAreaHeight + 1 + borderWidths.Top;

					qatRect.Width = this.QatBottomToolWidthAvailable;
					qatRect.Height = this.QatHeight;
				}

				return qatRect;
			}

			#endregion // CalculateQatRect

			#region CalculateTabPageLayoutRect

			internal Rectangle CalculateTabPageLayoutRect( RibbonTabPageLayoutItem tabLayout )
			{
				// The layout should be the same no matter which sides of the border are visible,
				// so the specified sides are not used here.
				// 
				UIElementBorderWidths borderWidths = null != tabLayout.GroupMenuAgent ?
					new UIElementBorderWidths( ) : this.ribbon.CalculateBorderWidths( this.TabPageBorderStyle );

				UltraToolbarsDockArea ribDockArea = this.ribbon.RibbonContainer;
				Rectangle baseRect = Rectangle.Empty;
				
				// Take into account the ribbon's dock area.
				// 
				if ( null != ribDockArea )
					baseRect = ribDockArea.ClientAreaRect;

				Rectangle rect = new Rectangle( 
					borderWidths.Left + baseRect.X, 
					borderWidths.Top + baseRect.Y,
					( (ILayoutItem)tabLayout ).MinimumSize.Width, 
					this.TabPageHeight - ( borderWidths.Top + borderWidths.Bottom ) );

				// With a group menu agent the width is the layout's preferred width, and the
				// height loses the tab page top and bottom borders plus 2 more pixels.
				if ( null != tabLayout.GroupMenuAgent )
				{
					Size prefSize = ( (ILayoutItem)tabLayout ).PreferredSize;
					rect.Width = prefSize.Width;

					borderWidths = this.ribbon.CalculateBorderWidths( this.TabPageBorderStyle );
					rect.Height -= borderWidths.Top + borderWidths.Bottom;

					rect.Height -= 2;
				}

				// In the normal non-minimized case the width is capped at the container extent
				// inside the borders. The rectangle moves below the caption and tab item area,
				// backed up by the vertical overlap. Example: extent 800, borders 1 + 1, preferred
				// 900 gives width 798.
				if ( null == tabLayout.GroupMenuAgent && !this.ribbon.IsMinimized )
				{
					int ribbonWidth = this.ribbon.RibbonContainerExtent;
					ribbonWidth -= borderWidths.Left + borderWidths.Right;
					rect.Width = Math.Min( ribbonWidth, ( (ILayoutItem)tabLayout ).PreferredSize.Width );
					
					// Don't offset for minimized ribbons when displaying the caption area.
					rect.Y += this.CaptionAreaHeight + this.TabItemAreaElementHeight - this.TabPageVerticalOverlap;
				}

				return rect;
			}

			#endregion // CalculateTabPageLayoutRect

			#region CalculateTabItemRect

			internal Rectangle CalculateTabItemRect( RibbonTab tab )
			{
				// NOTE: This method neeed to reflect the same tab rect even if the
				// tab is not visible.
				//
				UltraToolbarsDockArea dockArea = this.ribbon.RibbonContainer;
				int x = 0;

				if ( null != dockArea )
					x = dockArea.ClientAreaRect.X;

				// The tabs start after the fluent menu button or the scenic menu button, whichever
				// is shown, and then after the tab manager's leading space.
				if ( this.ribbon.IsFluentApplicationMenuVisible )
					x += ApplicationMenuButtonSize.Width;

				else if (  this.ribbon.IsScenicApplicationMenuVisible ) 
					x += this.ScenicApplicationMenuButtonWidth;

				
				IList visibleTabs = this.ribbon.Tabs.VisibleTabs;
				TabManager tabManager = this.ribbon.TabManager;
				int interTabSpacing = tabManager.InterTabSpacingResolved;
				x += tabManager.SpaceBeforeTabsResolved;

				// Widths plus spacing of the preceding tabs are summed, and tabs that are not
				// VisibleResolved are skipped. A tab that is not in the list sums all of them.
				// Example: client x 0, leading space 4, spacing 2, earlier tabs 50 and 60: x = 4 +
				// 52 + 62 = 118.
				for ( int i = 0, count = visibleTabs.Count; i < count; i++ )
				{
					RibbonTab tmp = (RibbonTab)visibleTabs[i];

					if ( tmp == tab )
						break;

					if ( tmp.VisibleResolved )
					{
						x += tabManager.GetTabItemSize( tmp ).Width;
						x += interTabSpacing;
					}
				}

				// y is one pixel below the caption area, whatever the tab's visibility.
				int y = this.CaptionAreaHeight;
				y++; // border

				Size size = tabManager.GetTabItemSize( tab );

				// Take into account the tab item area horizontal scroll position.
				// 
				x -= this.ribbon.tabItemAreaScrollPos;

				// The scroll position was subtracted above, so tabs scrolled out to the left get a
				// negative x.
				return new Rectangle( x, y, size.Width, size.Height );
			}

			#endregion // CalculateTabItemRect

			#region DoesApplicationMenuIntersectTabItemArea

			internal bool DoesApplicationMenuIntersectTabItemArea( )
			{
				// When the ScenicApplicationMenuButton is visible, that takes up the whole
				// ribbon width.
				// 
				if ( this.ribbon.IsScenicApplicationMenuVisible )
					return true;

				// The fluent button intersects when it reaches below the caption area. Example:
				// button 40, padding 3, caption 30: 30 < 43 gives true.
				return this.CaptionAreaHeight < ApplicationMenuButtonSize.Height + this.CaptionAreaPaddingTopResolved;
			}

			#endregion // DoesApplicationMenuIntersectTabItemArea

			#region GetBorderStyleRegion

			/// <summary>
			/// Used apply flat borders.
			/// </summary>
			/// <param name="buttonStyle"></param>
			/// <returns></returns>
			internal static UIElementBorderStyle GetBorderStyleRegion( UIElementButtonStyle buttonStyle )
			{
				// Only the two listed button styles map to Rounded1; every other style, Default
				// included, maps to Solid.
				switch ( buttonStyle )
				{
					case UIElementButtonStyle.VisualStudio2005Button:
					case UIElementButtonStyle.WindowsXPCommandButton:
						return UIElementBorderStyle.Rounded1;
					default:
						return UIElementBorderStyle.Solid;
				}
			}

			#endregion // GetBorderStyleRegion

			#region GetButtonCount

			internal static int GetButtonCount( FormCaptionButtons buttons )
			{
				// Counts which of the five caption button flags are set, ignoring any other bits.
				// Example: Close, Minimize and Maximize give 3.
				int retVal = 0;

				if ( ( buttons & FormCaptionButtons.Close ) != 0 )
					retVal++;

				if ( ( buttons & FormCaptionButtons.Maximize ) != 0 )
					retVal++;

				if ( ( buttons & FormCaptionButtons.Minimize ) != 0 )
					retVal++;

				if ( ( buttons & FormCaptionButtons.Restore ) != 0 )
					retVal++;

				if ( ( buttons & FormCaptionButtons.ContextHelp ) != 0 )
					retVal++;

				return retVal;
			}

			#endregion // GetButtonCount

			#region GetCaptionButtonSize

			internal System.Drawing.Size GetCaptionButtonSize( SystemButtonId id )
			{
				UltraToolbarsManager tbManager = this.ribbon.toolbarsManager;

				// Without a toolbars manager the result is Size.Empty.
				if ( null == tbManager )
					return System.Drawing.Size.Empty;

				// For the Office2007 style outside MDI child display the button is square, with
				// each side equal to the system caption button height.
				if ( tbManager.StyleResolved == ToolbarStyle.Office2007 && tbManager.FormDisplayStyleResolved != FormDisplayStyle.MdiChildWindow )
				{
					System.Drawing.Size size = SystemInformation.CaptionButtonSize;
					return new System.Drawing.Size( size.Height, SystemInformation.CaptionButtonSize.Height );
				}

				if ( tbManager.ThemesActive )
				{

					// With themes the width and height are 4 pixels smaller. For OS major version
					// 5 or below the width comes from the system height, otherwise from the system
					// width.
					if ( System.Environment.OSVersion.Version.Major <= 5 )
					{
						// Operating systems before Vista.
						System.Drawing.Size size = SystemInformation.CaptionButtonSize;
						return new System.Drawing.Size( size.Height - 4, SystemInformation.CaptionButtonSize.Height - 4 );
					}
					else
					{
						// Vista and later.
						System.Drawing.Size size = SystemInformation.CaptionButtonSize;
						return new System.Drawing.Size( size.Width - 4, SystemInformation.CaptionButtonSize.Height - 4 );

					}


				}

				// Subtract 2 pixels from the width. Otherwise Microsoft's dwmapi.dll's DwmDefWindowProc
				// returns a rect for the minimize button that sits on top of the maximize button which
				// also means the glass doesn't appear under it. The minimize button is the furthest right
				// most button.
				System.Drawing.Size captionButtonSize = SystemInformation.CaptionButtonSize;
				// Example: a 36x22 system caption button without themes gives 20x18.
				return new System.Drawing.Size( captionButtonSize.Height - 2, SystemInformation.CaptionButtonSize.Height - 4 );
			}

			#endregion // GetCaptionButtonSize

			#region GetCaptionButtonsSize

			internal Size GetCaptionButtonsSize( bool honorMdiChildActivation )
			{
				int height = 0;
				int width = 0;

				// buttonCount decides whether the window manager is asked for the bounds, and it
				// also sizes the gaps added below.
				FormCaptionButtons buttons = this.ribbon.GetCaptionAreaButtons( honorMdiChildActivation );
				int buttonCount = GetButtonCount( buttons );

				// Get the rect from from the dwm api code if appropriate.
				if ( 0 == buttonCount && this.ribbon.IsOnGlassArea && null != this.ribbon.toolbarsManager )
				{
					Form formWindow = this.ribbon.toolbarsManager.DockWithinContainer as Form;
					if ( null != formWindow && formWindow.IsHandleCreated )
					{
						NativeWindowMethods.RECT result = new NativeWindowMethods.RECT( );
						int ret = NativeWindowMethods.DwmGetWindowAttributeApi( formWindow.Handle, (uint)NativeWindowMethods.DWMWINDOWATTRIBUTE.DWMWA_CAPTION_BUTTON_BOUNDS,
						   ref result, (uint)System.Runtime.InteropServices.Marshal.SizeOf( result ) );

						// 0 == S_OK.
						if ( 0 == ret )
						{
							return new Size( result.right - result.left, result.bottom - result.top );
						}
					}
				}

				// Otherwise the width of each present button is summed, and the height is the
				// tallest of them.
				if ( ( buttons & FormCaptionButtons.Close ) != 0 )
				{
					Size closeSize = this.GetCaptionButtonSize( SystemButtonId.Close );
					height = Math.Max( height, closeSize.Height );
					width += closeSize.Width;
				}

				if ( ( buttons & FormCaptionButtons.Maximize ) != FormCaptionButtons.None )
				{
					Size maxSize = this.GetCaptionButtonSize( SystemButtonId.Maximize );
					height = Math.Max( height, maxSize.Height );
					width += maxSize.Width;
				}

				if ( ( buttons & FormCaptionButtons.Minimize ) != 0 )
				{
					Size minSize = this.GetCaptionButtonSize( SystemButtonId.Minimize );
					height = Math.Max( height, minSize.Height );
					width += minSize.Width;
				}

				if ( ( buttons & FormCaptionButtons.Restore ) != FormCaptionButtons.None )
				{
					Size restoreSize = this.GetCaptionButtonSize( SystemButtonId.Restore );
					height = Math.Max( height, restoreSize.Height );
					width += restoreSize.Width;
				}

				if ( ( buttons & FormCaptionButtons.ContextHelp ) != FormCaptionButtons.None )
				{
					Size helpSize = this.GetCaptionButtonSize( SystemButtonId.ContextHelp );
					height = Math.Max( height, helpSize.Height );
					width += helpSize.Width;
				}

				UltraToolbarsManager tbManager = this.ribbon.toolbarsManager;
				// Styles other than Office2007 add spacing: 2 pixels per gap between buttons with
				// themes, or a flat 2 without. Example: three themed buttons 24 wide give 72 + 4 =
				// 76.
				if ( tbManager.StyleResolved != ToolbarStyle.Office2007 )
				{
					if ( tbManager.ThemesActive )
					{
						width += ( buttonCount - 1 ) * 2;
					}
					else
					{
						width += 2;
					}
				}

				return new Size( width, height );
			}
			#endregion // GetCaptionButtonsSize
			#endregion // Methods
		}

		#endregion // RibbonMetrics Class
	}
}
