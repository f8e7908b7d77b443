#region Using directives

using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Microsoft.Win32;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.UltraWinTabs;

#endregion //Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class Ribbon : Infragistics.Shared.SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer
	{
		#region RibbonMetrics class

		internal partial class RibbonMetrics
		{
			#region App Menu Button Constants

			// Private Constants
			//
			private const int	MinVisibleTabWidth = 20;

			/// <summary>
			/// The number of pixels from the top edge of tab area to the top edge of the app menu button.
			/// </summary>
			internal const int CaptionAreaPaddingTop = 4;

			/// <summary>
			/// The number of pixels from the bottom edge of the app menu button to the top edge of the tab area.
			/// </summary>
			internal const int ApplicationMenuButtonBottomPadding = 4;

			/// <summary>
			/// The amount of overlap from the contextual tab to the caption area.
			/// </summary>
			internal const int ContextualTabCaptionBorderOverlap = 1;

			/// <summary>
			/// The number of pixels from the bottom of the tab area to the top edge of a ribbon group.
			/// </summary>
			internal const int CaptionAreaPaddingBottom = 2;

			/// <summary>
			///  The number of pixels from the top of the tab area to the top edge of the tab items.
			/// </summary>
			internal const int TabItemAreaPaddingTop = 1;

			/// <summary>
			/// The vertical gap between the bottom edge of top QAT area and the top edge of the bottom QAT area.
			/// </summary>
			internal const int PreQatBottomAreaSpacing = 1;

			private const int MinimumCaptionWidth = 5;

			/// <summary>
			/// The the width of the right curved part of the QAT in the scenic ribbon.
			/// </summary>
			internal const int QatCurveWidthExtent = 12; // this is a fixed size on the QAT's corners, specific to the scenic ribbon

			/// <summary>
			/// The space between the curved edge of the top QAT on the left edge of 
			/// the caption area.
			/// </summary>
			internal const int QatSpaceAfterMenuCircle = 5;

			// This is the width of the part of the top QAT that is not actually usable - not part of tool region.
			//
			internal const int QatRightRegionWidth = 9; 

			// The left edge padding for the QAT
			//
			internal const int QatLeftEdgePadding = 2;

			/// <summary>
			/// The amount of overlap from the QAT to the caption area.
			/// </summary>
			internal const int QatCaptionAreaOverlap = 0;

			/// <summary>
			/// The extra space added to the QAT height so the qat bottom border 
			/// doesn't cut the tools off.
			/// </summary>
			internal const int QatTopEdgePadding = 2;

			// Extra space added at the bottom of the qat, above the border
			//
			internal const int QatBottomEdgePadding = 1;

			// Extra space around the customize tool.
			// Note that the customize button is actually larger than other tool instances.
			// 
			internal const int QatTopPreCustomizeToolSpace = 1;
			internal const int QatTopPostCustomizeToolSpace = 2;

			internal const int ThemedButtonSpacing = 2;
			internal const int UnthemedSpaceBeforeCloseButton = 2;

			#endregion App Menu Button Constants

			#region Caption Constants

			internal const int TabAreaShadowHeight = 1;
			internal const int TabAreaInsetHorizontal = 1;

			#endregion //Caption Constants

			#region RibbonGroup Constants

			private const int MinimumPagerButtonExtent = 10;
			private const int DefaultPagerButtonExtent = 12;

			#endregion //RibbonGroup Constants

			#region Quick Access Toolbar Constants

			/// <summary>
			/// The width of the curved QAT separator tool.
			/// </summary>
			internal const int QatSeparatorWidth = 10;

			#endregion //Quick Access Toolbar Constants

			#region Fields

			private Ribbon ribbon;

			// Button Style fields
			//
			private UIElementButtonStyle advancedButtonStyle;
			private UIElementButtonStyle collapsedRibbonGroupButtonStyle;
			private UIElementButtonStyle formCaptionButtonStyle;

			// Style fields
			//
			private TabStyle tabStyle;
			private UIElementBorderStyle tabPageBorderStyle;

			// Preferences fields
			//
			private DefaultableBoolean showContextualTabGroupCaptions;

			// Sizing fields
			//
			private int tabItemAreaHorizontalInsetExpanded = -1;
			private Size advancedButtonSize = Size.Empty;
			private int tabPageVerticalOverlap = -1;
			private int groupToolAreaHeight = -1;
			private int captionAreaHeight = -1;
			private int tabPageHeight = -1;
			private Size maxAvailableTabAreaSize = Size.Empty;
			private int minAvailableTabAreaWidth = -1;
			private int defaultGroupCaptionHeight = -1;
			private int smallGroupToolHeight = -1;
			private int largeGroupToolHeight = -1;
			private int minTabWidth = -1;
			private int defaultGroupCaptionHeightWithBorders = -1;

			private int qatHeightForAllTools = -1;
			private int qatWidthActual = -1;
			private int qatWidthPreferred = -1;
			private int qatBottomAreaHeight = -1;
			private int qatBottomToolWidthAvailable = -1;
			private int qatTopAreaToolWidthAvailable = -1;
			private bool shouldAdjustQatToolbarWidth = true;
			private int qatCustomizeButtonWidth = -1;

			private int minimumTabItemExtent = -1;
			private int minimumCaptionAreaWidth = -1;
			private int pagerButtonExtent = DefaultPagerButtonExtent;

			// Internal stuff
			//
			private bool isCalculatingCaptionHeight;
			private int toolsLayoutVersion = int.MinValue;

			private DefaultableBoolean hideRibbonArea;

			// Fields for scenic ribbon specific sizing
			private int cachedScenicApplicationMenuButtonWidth = -1;
			#endregion Fields

			#region Constructor

			/// <summary>
			/// Initializes a new <see cref="RibbonMetrics"/>
			/// </summary>
			/// <param name="ribbon"></param>
			internal RibbonMetrics(Ribbon ribbon)
			{
				this.ribbon = ribbon;
				try
				{
					// If we have sufficient code access permissions, subscribe
					// so we can detect the case where the user changed a system metric.
					SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler(SystemEvents_UserPreferenceChanged);
				}
				catch (System.Security.SecurityException)
				{
				}
			}

			#endregion // Constructor

			#region Properties

			#region Button Style Properties

			internal Size DialogBoxLauncherSize
			{
				get
				{
					if (this.advancedButtonSize.IsEmpty)
					{
						Image advancedIcon = this.ribbon.ToolbarsManager.GetDialogBoxLauncherGlyph();

						this.advancedButtonSize = advancedIcon.Size;
						this.advancedButtonSize.Width += 4;
						this.advancedButtonSize.Height += 4;

						UIElementBorderWidths borderWidths = DrawUtility.CalculateButtonBorderWidths(this.DialogBoxLauncherStyle, UIElementButtonState.Normal, Border3DSide.All, null, true);
						this.advancedButtonSize.Width += borderWidths.Left + borderWidths.Right;
						this.advancedButtonSize.Height += borderWidths.Bottom + borderWidths.Top;
					}

					return this.advancedButtonSize;
				}
			}

			internal UIElementButtonStyle DialogBoxLauncherStyle
			{
				get
				{
					if (this.advancedButtonStyle == UIElementButtonStyle.Default)
					{
						switch (this.ribbon.ToolbarsManager.StyleResolved)
						{
							case ToolbarStyle.Office2000:
								this.advancedButtonStyle = UIElementButtonStyle.Popup;
								break;
							case ToolbarStyle.Office2003:
							case ToolbarStyle.WindowsVista:
								this.advancedButtonStyle = UIElementButtonStyle.Office2003ToolbarButton;
								break;
							case ToolbarStyle.OfficeXP:
								this.advancedButtonStyle = UIElementButtonStyle.OfficeXPToolbarButton;
								break;
							case ToolbarStyle.VisualStudio2005:
								this.advancedButtonStyle = UIElementButtonStyle.VisualStudio2005Button;
								break;
							case ToolbarStyle.Office2007:
								this.advancedButtonStyle = UIElementButtonStyle.Office2007RibbonButton;
								break;
							case ToolbarStyle.ScenicRibbon:
								this.advancedButtonStyle = UIElementButtonStyle.ScenicRibbonButton;
								break;
						}
					}

					return this.advancedButtonStyle;
				}
			}

			internal UIElementButtonStyle CollapsedRibbonGroupButtonStyle
			{
				get
				{
					if (this.collapsedRibbonGroupButtonStyle == UIElementButtonStyle.Default)
						this.collapsedRibbonGroupButtonStyle
							= this.DialogBoxLauncherStyle;

					return this.collapsedRibbonGroupButtonStyle;
				}
			}

			internal UIElementButtonStyle FormCaptionButtonStyle
			{
				get
				{
					if (this.formCaptionButtonStyle == UIElementButtonStyle.Default)
					{
						UltraToolbarsManager tbm = this.ribbon.toolbarsManager;
						if (tbm == null)
							this.formCaptionButtonStyle = UIElementButtonStyle.Office2007RibbonButton;
						else
						{
							if (tbm.FormDisplayStyleResolved == FormDisplayStyle.StandardToolWindow)
							{
								this.formCaptionButtonStyle = UIElementButtonStyle.Borderless;
							}
							else
							{
								switch (tbm.StyleResolved)
								{
									case ToolbarStyle.WindowsVista:
										this.formCaptionButtonStyle = UIElementButtonStyle.WindowsVistaButton;
										break;
									case ToolbarStyle.Office2007:
										this.formCaptionButtonStyle = Utilities.IsHighContrast ? UIElementButtonStyle.WindowsXPCommandButton : UIElementButtonStyle.Office2007RibbonButton;
										break;
									default:
										this.formCaptionButtonStyle = UIElementButtonStyle.Borderless;
										break;
								}
							}
						}
					}

					return this.formCaptionButtonStyle;
				}
			}

			#endregion //Button Style Properties

			#region Measurement Properties

			internal int CaptionAreaPaddingTopResolved
			{
				get
				{
					return SystemInformation.FrameBorderSize.Width;
				}
			}


			/// <summary>
			/// Gets the number of pixel of padding beneath the caption area.
			/// </summary>
			internal int CaptionAreaPaddingBottomResolved
			{
				get
				{
					if (this.ribbon.Style == RibbonStyle.Scenic)
						return 0;

					return CaptionAreaPaddingBottom;
				}
			}


			/// <summary>
			/// Gets the font used for the caption.
			/// </summary>
			internal Font CaptionFont
			{
				get
				{
					if (this.captionFont == null)
						this.captionFont = SystemFonts.CaptionFont;

					return this.captionFont;
				}
			}

			private Font captionFont = null;

			internal int GroupToolAreaHeight
			{
				get
				{
					if (this.groupToolAreaHeight < 0)
						this.groupToolAreaHeight = Math.Max(this.LargeGroupToolHeight, this.SmallGroupToolHeight * 3);

					return this.groupToolAreaHeight;
				}
			}

			internal int LargeGroupToolHeight
			{
				get
				{
					if (this.largeGroupToolHeight < 0)
						this.largeGroupToolHeight = this.CalculateGroupToolHeight(true);

					return this.largeGroupToolHeight;
				}
			}

			internal int RibbonHeight
			{
				get
				{
					int ribbonHeight = 0;

					ribbonHeight += this.CaptionAreaHeight;

					if (this.ribbon.IsTabAreaVisible)
						ribbonHeight += this.TabAreaHeight;

					if (this.ribbon.IsQatBelowRibbon)
						ribbonHeight += this.QatBottomAreaHeight;

					return ribbonHeight;
				}
			}

			internal int CaptionAreaHeight
			{
				get
				{
					if (this.captionAreaHeight < 0)
					{
						bool wasCalculatingCaption = this.isCalculatingCaptionHeight;
						this.isCalculatingCaptionHeight = true;

						this.captionAreaHeight = this.CalculateCaptionAreaHeight();

						this.isCalculatingCaptionHeight = wasCalculatingCaption;
					}

					return this.captionAreaHeight;
				}
			}

			#endregion //Measurement Properties

			#region MaxAvailableTabAreaSize

			internal Size MaxAvailableTabAreaSize
			{
				get
				{
					if (this.maxAvailableTabAreaSize.IsEmpty)
					{
						Size availableSize = Size.Empty;

						Control control = this.ribbon.RibbonContainer;
						if (control != null)
						{
							availableSize.Width = this.ribbon.RibbonContainerExtent;
							availableSize.Width -= this.ribbon.TabItemElementHorizontalInsetLeft;
							availableSize.Width -= this.ribbon.TabItemElementHorizontalInsetRight;

							UltraToolbarsManager tbm = this.ribbon.ToolbarsManager;
							if (tbm != null)
							{
								Control dockContainer = tbm.DockWithinContainer;

								if (dockContainer != null)
									availableSize.Height = dockContainer.ClientSize.Height;
							}
						}

						this.maxAvailableTabAreaSize = availableSize;
					}

					Size maxSize = this.maxAvailableTabAreaSize;
					if (maxSize.Width < this.MinimumTabItemExtent)
						maxSize.Width = this.MinimumTabItemExtent;

					return maxSize;
				}
			}


			/// <summary>
			/// Gets the minimum width of the tab area, which holds both pager buttons and 
			/// a minimally visible tab.
			/// </summary>
			internal int MinAvailableTabAreaWidth
			{
				get
				{
					if (this.minAvailableTabAreaWidth < 0)
						this.minAvailableTabAreaWidth
							= this.PagerButtonExtentResolved * 2 + MinVisibleTabWidth;

					return this.minAvailableTabAreaWidth;
				}
			}

			/// <summary>
			/// The default size / min size of the pager buttons in 
			/// the group area.
			/// </summary>
			internal int PagerButtonExtentResolved
			{
				get
				{
					return Math.Max(this.pagerButtonExtent, MinimumPagerButtonExtent);
				}
			}

			internal UIElementButtonStyle PagerButtonStyle
			{
				get
				{
					return this.DialogBoxLauncherStyle;
				}
			}

			#endregion

			#region MinimumCaptionAreaWidth

			/// <summary>
			/// Gets the minimum width required by the caption area.
			/// </summary>
			internal int MinimumCaptionAreaWidth
			{
				get
				{
					if (this.minimumCaptionAreaWidth < 0)
					{
						int minimumWidth = 0;

						if (this.ribbon.IsFluentApplicationMenuVisible)
							minimumWidth += RibbonMetrics.ApplicationMenuButtonSize.Width;
						else if (this.ribbon.IsSystemMenuVisibleInCaption(false))
							minimumWidth += RibbonMetrics.SystemMenuIconSize.Width;

						if (this.ribbon.Style == RibbonStyle.Scenic &&
							this.ribbon.QuickAccessToolbar.Location == QuickAccessToolbarLocation.AboveRibbon &&
							this.ribbon.QuickAccessToolbar.VisibleResolved)
						{
							minimumWidth += 20;
						}

						minimumWidth += this.GetCaptionButtonsSize(false).Width;
						minimumWidth += RibbonMetrics.MinimumCaptionWidth;

						this.minimumCaptionAreaWidth = minimumWidth;
					}

					return this.minimumCaptionAreaWidth;
				}
			}

			#endregion //MinimumCaptionAreaWidth

			#region MinimumTabItemExtent


			/// <summary>
			/// Gets the minimum amount of space along the X axis required to display the tab item area. 
			/// </summary>
			internal int MinimumTabItemExtent
			{
				get
				{
					if (this.minimumTabItemExtent < 0)
					{
						int minimumTabItemExtent = 0;
						int visibleTabsCount = this.ribbon.TabProvider.VisibleTabsCount;

						minimumTabItemExtent = visibleTabsCount
							* this.ribbon.TabProvider.MinTabWidth;

						TabManager manager = this.ribbon.TabManager;
						if ( visibleTabsCount > 0 )
							minimumTabItemExtent += manager.InterTabSpacingResolved * (visibleTabsCount - 1);
				
						minimumTabItemExtent += manager.SpaceAfterTabsResolved + manager.SpaceBeforeTabsResolved;

						this.minimumTabItemExtent = minimumTabItemExtent;
					}

					return this.minimumTabItemExtent;
				}
			}

			#endregion
			#region Caption Properties

			/// <summary>
			/// Gets the height needed to display the ribbon group caption.
			/// </summary>
			internal int DefaultGroupCaptionHeight
			{
				get
				{
					if (this.defaultGroupCaptionHeight < 0)
						this.defaultGroupCaptionHeight = this.ribbon.CalculateGroupCaptionSize(null).Height;

					return this.defaultGroupCaptionHeight;
				}
			}
			internal int DefaultGroupCaptionHeightWithBorders
			{
				get
				{
					if (this.defaultGroupCaptionHeightWithBorders < 0)
						this.defaultGroupCaptionHeightWithBorders = this.DefaultGroupCaptionHeight + this.ribbon.GetGroupBorderWidths().Bottom;

					return this.defaultGroupCaptionHeightWithBorders;
				}
			}

			#endregion //Caption Properties

			#region QAT Properties

			/// <summary>
			/// Gets the width available for tools in the quick access toolbar below the ribbon.
			/// </summary>
			internal int QatBottomToolWidthAvailable
			{
				get
				{
					if (this.qatBottomToolWidthAvailable < 0)
					{
						int totalAvailableWidth = this.ribbon.RibbonContainerExtent;

						UIElementBorderWidths borderWidths = this.ribbon.CalculateBorderWidths(this.QatBottomAreaBorderStyle, this.QatBottomAreaBorderSides);
						totalAvailableWidth -= borderWidths.Left + borderWidths.Right;

						this.qatBottomToolWidthAvailable = totalAvailableWidth;
					}

					return this.qatBottomToolWidthAvailable;
				}
			}

			/// <summary>
			/// Gets the height of the quick access toolbar.
			/// </summary>
			internal int QatHeight
			{
				get
				{
					if (this.qatHeightForAllTools < 0)
						this.qatHeightForAllTools = this.ribbon.QuickAccessToolbar.CalcHeight(false);

					return this.qatHeightForAllTools;
				}
			}

			/// <summary>
			/// Gets the width of the quick access toolbar.
			/// </summary>
			internal int QatWidthActual
			{
				get
				{
					if (this.qatWidthActual < 0)
					{
						this.AdjustQatWidthIfNecessary();

						this.qatWidthActual = this.ribbon.QuickAccessToolbar.Width;

						UltraToolbarsManager tbm = this.ribbon.ToolbarsManager;
						if (tbm != null)
							this.toolsLayoutVersion = tbm.ToolLayoutVersion;
					}

					return this.qatWidthActual;
				}
			}

			/// <summary>
			/// Gets the width of the quick customize button of the quick access toolbar.
			/// </summary>
			internal int QatCustomizeButtonWidth
			{
				get
				{
					if (this.qatCustomizeButtonWidth < 0)
						this.qatCustomizeButtonWidth = this.ribbon.QuickAccessToolbar.QuickCustomizeTool.CalculateLogicalSizeOfToolInstance().Width;

					return this.qatCustomizeButtonWidth;
				}
			}


			/// <summary>
			/// Gets the width available for tools in the quick access toolbar above the ribbon.
			/// </summary>
			internal int QatTopAreaToolWidthAvailable
			{
				get
				{
					if (this.qatTopAreaToolWidthAvailable < 0)
					{
						int totalAvailableWidth = this.ribbon.RibbonContainerExtent;
						int availableToolWidth		= totalAvailableWidth;

						// Need to reserve enough space for the app menu or system menu.
						//
						#region Subtract App Menu Width and System Menu Width
						if (this.ribbon.IsFluentApplicationMenuVisible)
							availableToolWidth -= RibbonMetrics.ApplicationMenuButtonSize.Width;

						if (this.ribbon.IsSystemMenuVisibleInCaption(true))
							availableToolWidth -= RibbonMetrics.SystemMenuIconSize.Width;
						#endregion //Subtract App Menu Width and System Menu Width

						// The text of the contextual tabs can take up to the 
						// entire caption.
						//
						int tabs2Width = 0;
						int occupiedVisibleWidthPrev = int.MaxValue;
						Size captionButtonsSize = this.GetCaptionButtonsSize(true);
						if (this.ShowContextualTabGroupCaptions)
						{
							TabManager tabManager		= this.ribbon.TabManager;
							IList tabs					= this.ribbon.Tabs.VisibleTabs;
							int tabSpacing				= tabManager.InterTabSpacingResolved;

							#region Compute the width of contextual tabs and contextual tab group captions
							int contextualTabs = 0;
							for (int i = tabs.Count - 1; i >= 0; i--)
							{
								ITabItem tab = (ITabItem)tabs[i];
								if (!tab.Visible)
									continue;

								RibbonTab rt = tab as RibbonTab;
								if (tab != this.ribbon.DesignerAddTab && (rt == null || rt.ContextualTabGroup == null))
									break;

								Size tabSize = tabManager.GetTabItemSize(tab);
								tabs2Width += tabSize.Width;

								if (contextualTabs > 0)
									tabs2Width += tabSpacing;

								contextualTabs++;
							}
							#endregion //Compute the width of contextual tabs and contextual tab group captions

							#region Compute x coordinate of the first non contextual tab
							if (contextualTabs > 0)
							{
								int tabs1Width = 0;
								occupiedVisibleWidthPrev = this.ribbon.TabManager.SpaceBeforeTabsResolved;
								if (this.ribbon.IsFluentApplicationMenuVisible)
									occupiedVisibleWidthPrev += RibbonMetrics.ApplicationMenuButtonSize.Width;

								for (int i = 0, n = tabs.Count - 1; i < n; i++)
								{
									ITabItem tab = (ITabItem)tabs[i];
									if (!tab.Visible)
										continue;

									RibbonTab rt = tab as RibbonTab;
									if (tab == this.ribbon.DesignerAddTab || rt != null && rt.ContextualTabGroup != null) 
										break;

									Size tabSize = tabManager.GetTabItemSize(tab);
									occupiedVisibleWidthPrev += tabSize.Width;

									if (tabSpacing > 0 || tabs1Width > 0)
										occupiedVisibleWidthPrev += tabSpacing;

									tabs1Width++;
								}
							}
							#endregion //Compute x coordinate of the first non contextual tab

							tabs2Width += captionButtonsSize.Width;
						}

						int minimumCaptionAreaWidth = captionButtonsSize.Width + RibbonMetrics.MinimumCaptionWidth;

						if (ribbon.Style == RibbonStyle.Traditional)
						{
							availableToolWidth -= RibbonMetrics.QatRightRegionWidth;

							if (this.ribbon.IsFluentApplicationMenuVisible)
								availableToolWidth -= RibbonMetrics.QatSpaceAfterMenuCircle;

							availableToolWidth -= RibbonMetrics.QatLeftEdgePadding;
							availableToolWidth -= this.QatCustomizeButtonWidth + RibbonMetrics.QatTopPreCustomizeToolSpace + RibbonMetrics.QatLeftEdgePadding;
						}

						int reservedWidth = totalAvailableWidth - availableToolWidth;

						availableToolWidth -= Math.Max( minimumCaptionAreaWidth, tabs2Width );
						availableToolWidth = Math.Min(availableToolWidth, occupiedVisibleWidthPrev - reservedWidth);

						this.qatTopAreaToolWidthAvailable = availableToolWidth;
					}

					return this.qatTopAreaToolWidthAvailable;
				}
			}


			/// <summary>
			/// Gets the height of the quick access toolbar area below the ribbon.
			/// </summary>
			internal int QatBottomAreaHeight
			{
				get
				{
					if (this.qatBottomAreaHeight < 0)
					{
						int height = this.QatHeight;
						UIElementBorderWidths borderWidths = this.ribbon.CalculateBorderWidths(this.QatBottomAreaBorderStyle);
						height += borderWidths.Top + borderWidths.Bottom;

						// Extra space above the bottom area.
						height += PreQatBottomAreaSpacing;

						this.qatBottomAreaHeight = height;
					}

					return this.qatBottomAreaHeight;
				}
			}

			/// <summary>
			/// Gets the horizontal extent occupied by the quick access toolbar in the caption area.
			/// </summary>
			internal int QatExtentOnTop
			{
				get
				{
					int extent = 0;

					if (this.ribbon.QuickAccessToolbar.Tools.ContainsVisibleTools(false))
					{
						extent = this.QatWidthActual;

						if (this.ribbon.Style == RibbonStyle.Traditional)
						{
							extent += RibbonMetrics.QatRightRegionWidth;

							// Outside padding on the QAT - traditional appearance.
							extent += RibbonMetrics.QatLeftEdgePadding;
						}

						if (this.ribbon.IsFluentApplicationMenuVisible)
							extent += RibbonMetrics.QatCurveWidthExtent;
					}

					return extent;
				}
			}

			#endregion //QAT Properties

			#region Tab Item Properties



			internal int MinTabWidth
			{
				get
				{
					if (this.minTabWidth < 0)
					{
						int minTabWidth = 19;
						UIElementBorderWidths borderWidths = ((RibbonTabManager)this.ribbon.TabManager).TabItemBorderWidths;
						minTabWidth += borderWidths.Left + borderWidths.Right;
						this.minTabWidth = minTabWidth;
					}

					return this.minTabWidth;
				}
			}

			#endregion //Tab Item Properties

			#region Tab Area Element

			private UIElementBorderStyle qatBottomAreaBorder;

			internal UIElementBorderStyle QatBottomAreaBorderStyle
			{
				get
				{
					if ( this.qatBottomAreaBorder == UIElementBorderStyle.Default )
					{
						switch (ribbon.ToolbarsManager.StyleResolved)
						{
							case ToolbarStyle.Office2000:
								qatBottomAreaBorder = UIElementBorderStyle.RaisedSoft;
								break;
							case ToolbarStyle.Office2003:
							case ToolbarStyle.VisualStudio2005:
								qatBottomAreaBorder = UIElementBorderStyle.Rounded1Etched;
								break;
							case ToolbarStyle.Office2007:
								qatBottomAreaBorder = UIElementBorderStyle.Rounded3;
								break;
							case ToolbarStyle.OfficeXP:
								qatBottomAreaBorder = UIElementBorderStyle.Rounded1;
								break;
							case ToolbarStyle.ScenicRibbon:
								qatBottomAreaBorder = UIElementBorderStyle.Solid;
								break;
							default:
								qatBottomAreaBorder = UIElementBorderStyle.Rounded1Etched;
								break;
						}
					}

					return this.qatBottomAreaBorder;
				}
			}

			internal Border3DSide QatBottomAreaBorderSides
			{
				get
				{
					if (this.ribbon.Style == RibbonStyle.Scenic)
						return Border3DSide.Top | Border3DSide.Bottom;

					return Border3DSide.All;
				}
			}

			#endregion // Tab Area Element

			#region Overlap Support

			/// <summary>
			/// Gets the amount of overlap that the Qat should have with the caption area, depending on
			/// the style.
			/// </summary>
			internal int QatCaptionAreaOverlapResolved
			{
				get
				{
					if (this.ribbon.Style == RibbonStyle.Scenic && !this.ribbon.ToolbarsManager.ThemesActive)
						return 2;

					return RibbonMetrics.QatCaptionAreaOverlap;
				}
			}

			#endregion //Overlap Support

			#region Appearance Properties

			private ParsedFormattedTextValue parsedCaption, parsedCaptionInactive;

			/// <summary>
			/// Gets the parsed form of the active caption of the ribbon.
			/// </summary>
			internal ParsedFormattedTextValue ParsedRibbonCaption
			{
				get
				{
					if (this.parsedCaption == null)
					{
						Exception error;
						string caption = this.ribbon.CaptionActiveResolved;
						this.parsedCaption = ParsedFormattedTextValue.Parse(caption, ParsedFormattedTextValue.ValueType.FormattedText, out error);

						// Fall back to plain text when the caption can't be parsed as formatted text.
						if (error != null)
							this.parsedCaption = ParsedFormattedTextValue.Parse(caption, ParsedFormattedTextValue.ValueType.Raw, out error);
					}

					return this.parsedCaption;
				}
			}

			/// <summary>
			/// Gets the parsed form of the inactive caption of the ribbon.
			/// </summary>
			internal ParsedFormattedTextValue ParsedRibbonCaptionInactive
			{
				get
				{
					if (this.parsedCaptionInactive == null)
					{
						Exception error;
						string caption = this.ribbon.CaptionInactiveResolved;
						this.parsedCaptionInactive = ParsedFormattedTextValue.Parse(caption, ParsedFormattedTextValue.ValueType.FormattedText, out error);

						// Fall back to plain text when the caption can't be parsed as formatted text.
						if (error != null)
							this.parsedCaptionInactive = ParsedFormattedTextValue.Parse(caption, ParsedFormattedTextValue.ValueType.Raw, out error);
					}

					return this.parsedCaptionInactive;
				}
			}

			#endregion //Appearance Properties

			#region Scenic Properties

			/// <summary>
			/// Gets the width of the application menu button in the scenic ribbon.
			/// </summary>
			internal int ScenicApplicationMenuButtonWidth
			{
				get
				{
					if (this.cachedScenicApplicationMenuButtonWidth < 0)
					{
						using (Font font = this.ribbon.CreateTabMetricsFont())
						{
							AppearanceData appearance = new AppearanceData();
							this.cachedScenicApplicationMenuButtonWidth = this.ribbon.ToolbarsManager.MeasureString(ref appearance, font, "WWWW").Width;
						}
					}

					return this.cachedScenicApplicationMenuButtonWidth;
				}
			}

			#endregion //Scenic Properties

			#endregion //Properties
		}

		#endregion //RibbonMetrics class
		
		#region RibbonTabManager
		
		private partial class RibbonTabManager : TabManager
		{
			#region DrawVS2005Tab

			/// <summary>
			/// Draws a ribbon tab in the Visual Studio 2005 tab style.
			/// </summary>
			/// <param name="drawParams">The UIElementDrawParams object</param>
			/// <param name="baseColor">Color to blend with</param>
			/// <param name="tab">The ribbontab to draw</param>
			internal void DrawVS2005Tab( ref UIElementDrawParams drawParams, Color baseColor, ITabItem tab )
			{
				this.DrawVisualStudio2005Tab(this.TabOrientationResolved, drawParams.Element.Rect, ref drawParams, baseColor, tab);
			}

			#endregion
		}
		
		#endregion //RibbonTabManager
		
		#region RibbonTabProvider

		private class RibbonTabProvider : ITabProvider
		{
			#region Private Variables

			private Ribbon ribbon;

			#endregion Private Variables

			#region Constructor

			/// <summary>
			/// Initializes a new <see cref="RibbonTabProvider"/>
			/// </summary>
			/// <param name="ribbon"></param>
			internal RibbonTabProvider( Ribbon ribbon )
			{
				this.ribbon = ribbon;
			}

			#endregion // Constructor

			#region ITabProvider Members

			bool ITabProvider.AllowTabMoving
			{
				get 
				{
					if ( ribbon.ToolbarsManager.IsDesignMode )
					{
						return true;
					}
					return false;
				}
			}

			bool ITabProvider.AutoSelect
			{
				get 
				{ 
					return false;
				}
			}

			public int AutoSelectDelay
			{
				get { return 1000; }
			}

			
			Font ITabProvider.CreateMetricsFont()
			{
				return this.ribbon.CreateTabMetricsFont();
			}

			Control ITabProvider.GetMarshallingControl()
			{
				UltraToolbarsManager tbm = this.ribbon.ToolbarsManager;
				return tbm == null
					? null
					: tbm.DockWithinContainer;
			}


			TabState ITabProvider.GetTabItemState( ITabItem tab )
			{
				TabState tabState = TabState.Normal;

				if (tab != null && 
					this.ribbon.CanHotTrack(null) && 
					this.ribbon.TabManager.HotTrackTabItem == tab )
				{
					tabState |= TabState.Hot;
				}
				
				if (tab != null && 
					this.ribbon.TabManager.SelectedTabItem == tab )
				{
					tabState |= TabState.Selected;
				}

				if (tab != null &&
					this.ribbon.itemWithFocus != null &&
					this.ribbon.itemWithFocus.ItemType == RibbonItemType.TabItem &&
					this.ribbon.itemWithFocus.Context == tab &&
					this.ribbon.IsTabPopupOpen == false)
				{
					tabState |= TabState.Focused;
				}

				return tabState;
			}

			
			AccessibleObject ITabProvider.GetTabParentAccessibleObject()
			{
				return this.ribbon.RibbonTabItemAreaAccessibilityObject;
			}

			bool ITabProvider.HotTrack
			{
				get
				{
					if (this.ribbon.Style == RibbonStyle.Scenic && 
						this.ribbon.IsMinimized && 
						this.ribbon.IsTabPopupOpen)
						return false;

					return true;
				}
			}

			HotkeyPrefix ITabProvider.HotkeyPrefix
			{
				get
				{
					return HotkeyPrefix.Show;
				}
			}

			ImageList ITabProvider.ImageList
			{
				get { return this.ribbon.ImageList; }
			}

			Size ITabProvider.ImageSize
			{
				get { return this.ribbon.ImageSize; }
			}

			Color ITabProvider.ImageTransparentColor
			{
				get { return this.ribbon.ToolbarsManager.ImageTransparentColorResolved; }
			}

			DefaultableInteger ITabProvider.InterRowSpacing
			{
				get { return DefaultableInteger.Default; }
			}

			DefaultableInteger ITabProvider.InterTabSpacing
			{
				get { return DefaultableInteger.Default; }
			}

			Size ITabProvider.MaxAvailableTabAreaSize
			{
				get { return this.ribbon.Metrics.MaxAvailableTabAreaSize; }
			}

			public int MaxTabWidth
			{
				get { return 0; }
			}

			int ITabProvider.MaxVisibleTabRows
			{
				get { return 1; }
			}

			int ITabProvider.MinTabWidth
			{
				get{ return this.ribbon.Metrics.MinTabWidth; }
			}

			MultiRowSelectionStyle ITabProvider.MultiRowSelectionStyle
			{
				get{ return MultiRowSelectionStyle.DefaultForStyle; }
			}

			void ITabProvider.ResolveClientAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
				this.ribbon.ResolveTabClientAreaAppearance(ref appearance, ref requestedProps);
			}

			void ITabProvider.ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
				Ribbon.ResolveTabHeaderAreaAppearance( ref appearance, ref requestedProps );
			}

			void ITabProvider.ResolveScrollButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{ 
			}

			void ITabProvider.ResolveScrollTrackAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
			}

			ScaleImage ITabProvider.ScaleImages
			{
				get
				{
					return ScaleImage.Always;
				}
			}

			ScrollArrowStyle ITabProvider.ScrollArrowStyle
			{
				get { return ScrollArrowStyle.Default; }
			}

			UIElementButtonStyle ITabProvider.ScrollButtonStyle
			{
				get { return UIElementButtonStyle.Default; }
			}

			ScrollButtonTypes ITabProvider.ScrollButtonTypes
			{
				get { return ScrollButtonTypes.Default; }
			}

			TabScrollButtons ITabProvider.ScrollButtons
			{
				get { return TabScrollButtons.Default; }
			}

			int ITabProvider.ScrollTrackExtent
			{
				get{ return 0; }
			}

			bool ITabProvider.ShowButtonSeparators
			{
				get{ return false; }
			}

			bool ITabProvider.ShowCloseButton
			{
				get { return false; }
			}

			bool ITabProvider.ShowFocus
			{
				get { return false; }
			}

			bool ITabProvider.ShowToolTips
			{
				get 
				{ 
					return this.ribbon.ToolbarsManager.ToolTipDisplayStyle != ToolTipDisplayStyle.None;
				}
			}

			TabStyle ITabProvider.Style
			{
				get 
				{ 
					return this.ribbon.Metrics.TabStyle; 
				}
			}

			UIElementButtonStyle ITabProvider.TabButtonStyle
			{
				get
				{ 
					return this.ribbon.Metrics.DialogBoxLauncherStyle; 
				}
			}

			TabLayoutStyle ITabProvider.TabLayoutStyle
			{
				get { return TabLayoutStyle.SingleRowSizeToFit; }
			}

			TabOrientation ITabProvider.TabOrientation
			{
				get { return TabOrientation.TopLeft; }
			}

			Size ITabProvider.TabPadding
			{
				get 
				{
					return new Size(0, 1);
				}
			}

			Size ITabProvider.TabSize
			{
				get { return Size.Empty; }
			}

			IList ITabProvider.Tabs
			{
				get { return this.ribbon.Tabs.VisibleTabs; }
			}

			int ITabProvider.TabsPerRow
			{
				get { return 3; }
			}

			TextOrientation ITabProvider.TextOrientation
			{
				get { return TextOrientation.Default; }
			}

			int ITabProvider.VisibleTabsCount
			{
				get { return this.ribbon.Tabs.VisibleTabsCount; }
			}
			#endregion ITabProvider Members
		}
		#endregion //RibbonTabProvider
	}
}
