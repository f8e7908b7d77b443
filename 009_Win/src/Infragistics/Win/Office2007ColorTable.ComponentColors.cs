using System;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Win.AppStyling;
namespace Infragistics.Win
{
	/// <summary>
	/// Office 2007 color scheme.
	/// </summary>
	public sealed partial class Office2007ColorTable : Infragistics.Win.MicrosoftColorTable
	{
		private static void OnColorInfoChanged()
		{
			UpdateResolvedValues( true, true );
		}

		private static void OnColorSchemeChanged( System.EventArgs e )
		{
			colorSchemeChanged.Invoke( null, e );
			
			Office2007ColorSchemeChangedNotifier.RaiseColorSchemeChanged();
		}

		internal static void RaiseColorSchemeChanged()
		{
			OnColorSchemeChanged( System.EventArgs.Empty );
		}

		internal static bool UpdateResolvedValues( bool notifyStyleManager, bool raiseColorSchemeChanged )
		{
			Office2007ColorScheme oldResolved = Office2007ColorTable.colorSchemeResolved;

			System.Drawing.Color oldBlendColor = Office2007ColorTable.customBlendColorResolved;

			Office2007ColorScheme newResolved = StyleManager.Office2007ColorScheme;
			System.Drawing.Color newBlendColor = StyleManager.Office2007CustomBlendColor;


			// resolve the color scheme - defaulting to the enumeration value
			// resolve the custom blend color - defaulting to the property value
			if ( Office2007ColorScheme.Default == newResolved )
				newResolved = Office2007ColorTable.colorScheme;

			// if Office2007ColorScheme is still Default then default to Blue
			if ( Office2007ColorScheme.Default == newResolved )
				newResolved = Office2007ColorScheme.Blue;

			if ( System.Drawing.Color.Empty == newBlendColor )
				newBlendColor = Office2007ColorTable.customBlendColor;

			if ( newBlendColor != oldBlendColor ||
				newResolved != oldResolved ||
				 Office2007ColorTable.isNonThemeRefreshNeeded )
			{
				Office2007ColorTable.customBlendColorResolved = newBlendColor;
				Office2007ColorTable.colorSchemeResolved = newResolved;

				Office2007ColorTable.isNonThemeRefreshNeeded = false;

				if ( Utilities.IsHighContrast )
				{
					// high contrast is always 4
					Office2007ColorTable.colorSchemeIndex = 4;
				}
				else if ( newBlendColor.IsEmpty ||
						  newBlendColor == System.Drawing.Color.Transparent )
				{
					// default to applying a standard palette
					Office2007ColorTable.colorSchemeIndex = (int)newResolved - 1;
				}
				else
				{
					// flag that blends are needed
					Office2007ColorTable.isCustomRefreshNeeded = true;
					
					InitializeCustomColors();

					Office2007ColorTable.colorSchemeIndex = 3;
				}

				// if the stylemanager should be notified then do so
				if ( notifyStyleManager )
					StyleManager.NotifyThemeChanged();

				// if we are to fire the notification then do so
				if ( raiseColorSchemeChanged )
					Office2007ColorTable.OnColorSchemeChanged( EventArgs.Empty );

				return true;
			}

			return false;
		}



		/// <summary>
		/// A static instance of the color table.
		/// </summary>
		public static Office2007ColorTable Colors
		{
			get
			{
				if (colors == null)
					colors = new Office2007ColorTable();
				return colors;
			}
		}

		/// <summary>
		/// Gets/sets the color scheme.
		/// </summary>
		public static Office2007ColorScheme ColorScheme
		{
			get
			{
				return colorScheme;
			}
			set
			{
				if ( value != Office2007ColorTable.colorScheme )
				{
					Office2007ColorTable.colorScheme = value;

					OnColorInfoChanged();
				}
			}
		}

		/// <summary>
		/// Returns the resolved color scheme. This can be used to determine the actual color
		/// scheme when the color scheme is specified as Default, allowing the StyleManager
		/// to resolve the color scheme.
		/// </summary>
		public static Office2007ColorScheme ColorSchemeResolved
		{
			get
			{
				return colorSchemeResolved;
			}
		}

		/// <summary>
		/// Returns/sets the color to customize colors with. This color applies to most, but not
		/// all, visual elements. If <see cref="CustomBlendColor"/> is set then the selected
		/// <see cref="ColorScheme"/> will be ignored and the color will be determined by the applying
		/// an alpha-blend operation using the <see cref="CustomBlendColor"/> with the base standard
		/// colors.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> This feature uses working set memory and may negatively affect
		/// performance based on the amount of memory in the system and the controls using the functinoality.</p>
		/// </remarks>
		[System.ComponentModel.Category( "Appearance" )]
		[System.ComponentModel.Description( "Returns/sets the color to alpha blend with that will over-ride any other color settings." )]
		[System.ComponentModel.DefaultValue( typeof( System.Drawing.Color ), "Empty" )]
		public static Color CustomBlendColor
		{
			get
			{
				return Office2007ColorTable.customBlendColor;
			}
			set
			{
				if ( value != Office2007ColorTable.customBlendColor )
				{
					Office2007ColorTable.customBlendColor = value;

					Office2007ColorTable.OnColorInfoChanged();
				}
			}
		}

		/// <summary>
		/// Returns the resolved custom blend color.
		/// </summary>
		public static Color CustomBlendColorResolved
		{
			get
			{
				return Office2007ColorTable.customBlendColorResolved;
			}
		}

		#region Internal Base Colors

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color Add/Remove highlight.
		/// </summary>
		public override System.Drawing.Color AddRemoveHighlight
		{
			get
			{
				return addRemoveHighlight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color open Add/Remove highlight.
		/// </summary>
		public override System.Drawing.Color AddRemoveOpenHighlight
		{
			get
			{
				return addRemoveOpenHighlight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the dock area gradient.
		/// </summary>
		public override System.Drawing.Color DockAreaGradientLight
		{
			get
			{
				return dockAreaGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the darker part of the dock area gradient.
		/// </summary>
		public override System.Drawing.Color DockAreaGradientDark
		{
			get
			{
				return dockAreaGradientDark[colorSchemeIndex];
			}
		}
		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color floating control container toolbar.
		/// </summary>
		public override System.Drawing.Color FloatingControlContainerToolbar
		{
			get
			{
				return floatingControlContainerToolbar[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color floating toolbar caption.
		/// </summary>
		public override System.Drawing.Color FloatingToolbarCaption
		{
			get
			{
				return floatingToolbarCaption[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color floating toolbar caption text.
		/// </summary>
		public override System.Drawing.Color FloatingToolbarCaptionText
		{
			get
			{
				return floatingToolbarCaptionText[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color grab handle dark square.
		/// </summary>
		public override Color GrabHandleDarkSquare
		{
			get
			{
				return grabHandleDarkSquare[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color grab handle light square.
		/// </summary>
		public override Color GrabHandleLightSquare
		{
			get
			{
				return grabHandleLightSquare[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the highlight when hovered on the mouse.
		/// </summary>
		public override System.Drawing.Color HighlightMouseDownGradientLight
		{
			get
			{
				return highlightMouseDownGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the darker part of the highlight when hovered on the mouse.
		/// </summary>
		public override System.Drawing.Color HighlightMouseDownGradientDark
		{
			get
			{
				return highlightMouseDownGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the highlight when highlight is not pressed.
		/// </summary>
		public override System.Drawing.Color HighlightNotPressedGradientLight
		{
			get
			{
				return highlightNotPressedGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the downer part of the highlight when highlight is not pressed.
		/// </summary>
		public override System.Drawing.Color HighlightNotPressedGradientDark
		{
			get
			{
				return highlightNotPressedGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color highlight not pressed task pane navigation area button.
		/// </summary>
		public override System.Drawing.Color HighlightNotPressedTaskPaneNavigationAreaButton
		{
			get
			{
				return highlightNotPressedTaskPaneNavigationAreaButton[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color popup menu item.
		/// </summary>
		public override System.Drawing.Color HighlightPopupMenuItem
		{
			get
			{
				return highlightPopupMenuItem[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the highlight when pressed.
		/// </summary>
		public override System.Drawing.Color HighlightPressedGradientLight
		{
			get
			{
				return highlightPressedGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the downer part of the highlight when pressed.
		/// </summary>
		public override System.Drawing.Color HighlightPressedGradientDark
		{
			get
			{
				return highlightPressedGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color highlight pressed task pane navigation area button.
		/// </summary>
		public override System.Drawing.Color HighlightPressedTaskPaneNavigationAreaButton
		{
			get
			{
				return highlightPressedTaskPaneNavigationAreaButton[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color highlight quick customize floating.
		/// </summary>
		public override System.Drawing.Color HighlightQuickCustomizeFloating
		{
			get
			{
				return highlightQuickCustomizeFloating[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the highlight quick customize gradient.
		/// </summary>
		public override System.Drawing.Color HighlightQuickCustomizeGradientLight
		{
			get
			{
				return highlightQuickCustomizeGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the downer part of the highlight quick customize gradient.
		/// </summary>
		public override System.Drawing.Color HighlightQuickCustomizeGradientDark
		{
			get
			{
				return highlightQuickCustomizeGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color highlight task pane scroll button.
		/// </summary>
		public override System.Drawing.Color HighlightTaskPaneScrollButton
		{
			get
			{
				return highlightTaskPaneScrollButton[colorSchemeIndex];
			}
		}
		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color highlight taskpane scroll button border.
		/// </summary>
		public override System.Drawing.Color HighlightTaskPaneScrollButtonBorder
		{
			get
			{
				return highlightTaskPaneScrollButtonBorder[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the main menu bar gradient.
		/// </summary>
		public override System.Drawing.Color MainMenuBarGradientLight
		{
			get
			{
				return mainMenuBarGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the darker part of the main menu bar gradient.
		/// </summary>
		public override System.Drawing.Color MainMenuBarGradientDark
		{
			get
			{
				return mainMenuBarGradientDark[colorSchemeIndex];
			}
		}
		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color main menu tool disabled forecolor.
		/// </summary>
		public override System.Drawing.Color MainMenuToolDisabledForecolor
		{
			get
			{
				return mainMenuToolDisabledForecolor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color main menu tool forecolor.
		/// </summary>
		public override System.Drawing.Color MainMenuToolForecolor
		{
			get
			{
				return mainMenuToolForecolor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color main menu tool highlight forecolor.
		/// </summary>
		public override System.Drawing.Color MainMenuToolHighlightForecolor
		{
			get
			{
				return mainMenuToolHighlightForecolor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color main menu tool highlight pressed forecolor.
		/// </summary>
		public override System.Drawing.Color MainMenuToolHighlightPressedForecolor
		{
			get
			{
				return mainMenuToolHighlightPressedForecolor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the menu expand button gradient.
		/// </summary>
		public override System.Drawing.Color MenuExpandButtonGradientLight
		{
			get
			{
				return menuExpandButtonGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the darker part of the menu expand button gradient.
		/// </summary>
		public override System.Drawing.Color MenuExpandButtonGradientDark
		{
			get
			{
				return menuExpandButtonGradientDark[colorSchemeIndex];
			}
		}
		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the menu icon area.
		/// </summary>
		public override System.Drawing.Color MenuIconAreaGradientLight
		{
			get
			{
				return menuIconAreaGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the darker part of the menu icon area.
		/// </summary>
		public override System.Drawing.Color MenuIconAreaGradientDark
		{
			get
			{
				return menuIconAreaGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the menu icon area expanded.
		/// </summary>
		public override System.Drawing.Color MenuIconAreaExpandedGradientLight
		{
			get
			{
				return menuIconAreaExpandedGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the darker part of the menu artea expanded.
		/// </summary>
		public override System.Drawing.Color MenuIconAreaExpandedGradientDark
		{
			get
			{
				return menuIconAreaExpandedGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color menu item checkmark.
		/// </summary>
		public override System.Drawing.Color MenuItemCheckmark
		{
			get
			{
				return menuItemCheckmark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color menu item checkmark hightlight.
		/// </summary>
		public override System.Drawing.Color MenuItemCheckmarkHighlight
		{
			get
			{
				return menuItemCheckmarkHighlight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color menu items dropped down back color
		/// </summary>
		public override Color MenuDroppedBackColor
		{
			get
			{
				return menuDroppedBackColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color outlook nav menu border.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneBorder
		{
			get
			{
				return outlookNavPaneBorder[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color outlook nav pane current group header forecolor.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneCurrentGroupHeaderForecolor
		{
			get
			{
				return outlookNavPaneCurrentGroupHeaderForecolor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the outlook nav pane current group header gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneCurrentGroupHeaderGradientLight
		{
			get
			{
				return outlookNavPaneCurrentGroupHeaderGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the darker part of the outlook nav pane current group header gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneCurrentGroupHeaderGradientDark
		{
			get
			{
				return outlookNavPaneCurrentGroupHeaderGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> lighter colour of an outlook nav pane group header gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneGroupHeaderGradientLight
		{
			get
			{
				return outlookNavPaneGroupHeaderGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> darker colour of an outlook nav pane group header gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneGroupHeaderGradientDark
		{
			get
			{
				return outlookNavPaneGroupHeaderGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color group header of an outlook nav pane group header.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneGroupHeaderForecolor
		{
			get
			{
				return outlookNavPaneGroupHeaderForecolor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the outlook nav hot pane group header gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneHotGroupHeaderGradientLight
		{
			get
			{
				return outlookNavPaneHotGroupHeaderGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the darker part of the outlook nav hot pane group header gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneHotGroupHeaderGradientDark
		{
			get
			{
				return outlookNavPaneHotGroupHeaderGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the hot outlook nav pane group header header.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneHotGroupHeaderForecolor
		{
			get
			{
				return outlookNavPaneHotGroupHeaderForecolor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the outlook nav pane hot label item gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneHotLabelItemGradientLight
		{
			get
			{
				return outlookNavPaneHotLabelItemGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the darker part of the outlook nav pane hot label item gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneHotLabelItemGradientDark
		{
			get
			{
				return outlookNavPaneHotLabelItemGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the hot outlook nav button gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneHotOverflowButtonGradientLight
		{
			get
			{
				return outlookNavPaneHotOverflowButtonGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the darker part of the hot outlook nav button gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneHotOverflowButtonGradientDark
		{
			get
			{
				return outlookNavPaneHotOverflowButtonGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the hot selected outlook nav pane group header gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneHotSelectedGroupHeaderGradientLight
		{
			get
			{
				return outlookNavPaneHotSelectedGroupHeaderGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the darker part of the hot selected outlook nav pane group header gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneHotSelectedGroupHeaderGradientDark
		{
			get
			{
				return outlookNavPaneHotSelectedGroupHeaderGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color group header of the hot selected outlook nav pane group header.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneHotSelectedGroupHeaderForecolor
		{
			get
			{
				return outlookNavPaneHotSelectedGroupHeaderForecolor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color outlook nav pane item area back color.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneItemAreaBackcolor
		{
			get
			{
				return outlookNavPaneItemAreaBackcolor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the overflow button back color.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneOverflowButtonBackcolor
		{
			get
			{
				return outlookNavPaneOverflowButtonBackcolor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the pressed outlook nav pane group header gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPanePressedGroupHeaderGradientLight
		{
			get
			{
				return outlookNavPanePressedGroupHeaderGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the darker part of the pressed outlook nav pane group header gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPanePressedGroupHeaderGradientDark
		{
			get
			{
				return outlookNavPanePressedGroupHeaderGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color group header of the pressed outlook nav pane group header.
		/// </summary>
		public override System.Drawing.Color OutlookNavPanePressedGroupHeaderForecolor
		{
			get
			{
				return outlookNavPanePressedGroupHeaderForecolor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the pressed outlook nav pane button gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPanePressedOverflowButtonGradientLight
		{
			get
			{
				return outlookNavPanePressedOverflowButtonGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the darker part of the pressed outlook nav pane button gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPanePressedOverflowButtonGradientDark
		{
			get
			{
				return outlookNavPanePressedOverflowButtonGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the selected outlook nav pane group header gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneSelectedGroupHeaderGradientLight
		{
			get
			{
				return outlookNavPaneSelectedGroupHeaderGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the darker part of the pressed outlook nav pane gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneSelectedGroupHeaderGradientDark
		{
			get
			{
				return outlookNavPaneSelectedGroupHeaderGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color group header of the selected outlook nav pane group header.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneSelectedGroupHeaderForecolor
		{
			get
			{
				return outlookNavPaneSelectedGroupHeaderForecolor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the hot outlook nav button gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneSelectedOverflowButtonGradientLight
		{
			get
			{
				return outlookNavPaneSelectedOverflowButtonGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the darker part of the hot outlook nav button gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneSelectedOverflowButtonGradientDark
		{
			get
			{
				return outlookNavPaneSelectedOverflowButtonGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the outlook nav pane splitter gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneSplitterGradientLight
		{
			get
			{
				return outlookNavPaneSplitterGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the darker part of the outlook nav pane splitter gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneSplitterGradientDark
		{
			get
			{
				return outlookNavPaneSplitterGradientDark[colorSchemeIndex];
			}
		}
		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color outlook nav pane splitter dark square.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneSplitterDarkSquare
		{
			get
			{
				return outlookNavPaneSplitterDarkSquare[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color outlook nav pane splitter light square.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneSplitterLightSquare
		{
			get
			{
				return outlookNavPaneSplitterLightSquare[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color outlook nav pane splitter middle square.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneSplitterMiddleSquare
		{
			get
			{
				return outlookNavPaneSplitterMiddleSquare[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the outlook nav pane lable item gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneLabelItemGradientLight
		{
			get
			{
				return outlookNavPaneLabelItemGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the darker part of the outlook nav pane lable item gradient.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneLabelItemGradientDark
		{
			get
			{
				return outlookNavPaneLabelItemGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the outlook nav pane item with no image forecolor.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneItemWithNoImageForeColor
		{
			get
			{
				return outlookNavPaneItemWithNoImageForeColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color popup menu border.
		/// </summary>
		public override System.Drawing.Color PopupMenuBorder
		{
			get
			{
				return popupMenuBorder[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the open popup menu tool gradient.
		/// </summary>
		public override System.Drawing.Color PopupMenuToolOpenGradientLight
		{
			get
			{
				return popupMenuToolOpenGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the darker part of the open popup menu tool gradient.
		/// </summary>
		public override System.Drawing.Color PopupMenuToolOpenGradientDark
		{
			get
			{
				return popupMenuToolOpenGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color open popup menu tool forecolor.
		/// </summary>
		public override System.Drawing.Color PopupMenuToolOpenForecolor
		{
			get
			{
				return popupMenuToolOpenForecolor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the pressed gradient.
		/// </summary>
		public override System.Drawing.Color PressedGradientLight
		{
			get
			{
				return pressedGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the darker part of the pressed gradient.
		/// </summary>
		public override System.Drawing.Color PressedGradientDark
		{
			get
			{
				return pressedGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the quick customization forecolor.
		/// </summary>
		public override System.Drawing.Color QuickCustomizeForecolor
		{
			get
			{
				return this.ToolForecolor;
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the quick customize gradient.
		/// </summary>
		public override System.Drawing.Color QuickCustomizeGradientLight
		{
			get
			{
				return quickCustomizeGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the darker part of the quick customize gradient.
		/// </summary>
		public override System.Drawing.Color QuickCustomizeGradientDark
		{
			get
			{
				return quickCustomizeGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the quick customize open gradient.
		/// </summary>
		public override System.Drawing.Color QuickCustomizeOpenGradientLight
		{
			get
			{
				return quickCustomizeOpenGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the darker part of the quick customize open gradient.
		/// </summary>
		public override System.Drawing.Color QuickCustomizeOpenGradientDark
		{
			get
			{
				return quickCustomizeOpenGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color quick customize open floating.
		/// </summary>
		public override System.Drawing.Color QuickCustomizeOpenFloating
		{
			get
			{
				return quickCustomizeOpenFloating[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color ligher part of the separator gradient.
		/// </summary>
		public override System.Drawing.Color SeparatorLight
		{
			get
			{
				return separatorLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color darker part of the separator gradient.
		/// </summary>
		public override System.Drawing.Color SeparatorDark
		{
			get
			{
				return separatorDark[colorSchemeIndex];
			}
		}
		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the task pane group header gradient.
		/// </summary>
		public override System.Drawing.Color TaskPaneActiveCaptionLight
		{
			get
			{
				return taskPaneActiveCaptionLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the darker part of the task pane group header gradient.
		/// </summary>
		public override System.Drawing.Color TaskPaneActiveCaptionDark
		{
			get
			{
				return taskPaneActiveCaptionDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorof the task pane border.
		/// </summary>
		public override System.Drawing.Color TaskPaneBorder
		{
			get
			{
				return taskPaneBorder[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the task pane content area.
		/// </summary>
		public override System.Drawing.Color TaskPaneContentArea
		{
			get
			{
				return taskPaneContentArea[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the task pane navigation area.
		/// </summary>
		public override System.Drawing.Color TaskPaneNavigationArea
		{
			get
			{
				return taskPaneNavigationArea[colorSchemeIndex];
			}
		}


		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the task pane navigation tool separator dark.
		/// </summary>
		public override System.Drawing.Color TaskPaneNavigationToolSeparatorDark
		{
			get
			{
				return taskPaneNavigationToolSeparatorDark[colorSchemeIndex];
			}
		}
		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the task pane navigation tool separator light.
		/// </summary>
		public override System.Drawing.Color TaskPaneNavigationToolSeparatorLight
		{
			get
			{
				return taskPaneNavigationToolSeparatorLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the task pane navigation area scroll button.
		/// </summary>
		public override System.Drawing.Color TaskPaneScrollButton
		{
			get
			{
				return taskPaneScrollButton[colorSchemeIndex];
			}
		}
		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the task pane navigation area scroll button border.
		/// </summary>
		public override System.Drawing.Color TaskPaneScrollButtonBorder
		{
			get
			{
				return taskPaneScrollButtonBorder[colorSchemeIndex];
			}
		}
		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the tearaway strip.
		/// </summary>
		public override System.Drawing.Color TearawayStrip
		{
			get
			{
				return tearawayStrip[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the toolbar corner shadow dark.
		/// </summary>
		public override System.Drawing.Color ToolbarCornerShadowDark
		{
			get
			{
				return toolbarCornerShadowDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the toolbar corner shadow light.
		/// </summary>
		public override System.Drawing.Color ToolbarCornerShadowLight
		{
			get
			{
				return toolbarCornerShadowLight[colorSchemeIndex];
			}
		}
		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the toolbar corner shadow medium.
		/// </summary>
		public override System.Drawing.Color ToolbarCornerShadowMedium
		{
			get
			{
				return toolbarCornerShadowMedium[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the lighter part of the toolbar gradient.
		/// </summary>
		public override System.Drawing.Color ToolbarGradientLight
		{
			get
			{
				return toolbarGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the the darker part of the toolbar gradient.
		/// </summary>
		public override System.Drawing.Color ToolbarGradientDark
		{
			get
			{
				return toolbarGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the toolbar under line.
		/// </summary>
		public override System.Drawing.Color ToolbarUnderline
		{
			get
			{
				return toolbarUnderline[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the tool border.
		/// </summary>
		public override System.Drawing.Color ToolBorder
		{
			get
			{
				return toolBorder[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the tool border highlight.
		/// </summary>
		public override System.Drawing.Color ToolBorderHighlight
		{
			get
			{
				return toolBorderHighlight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the tool border mouse down.
		/// </summary>
		public override System.Drawing.Color ToolBorderMouseDown
		{
			get
			{
				return toolBorderMouseDown[colorSchemeIndex];
			}
		}
		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the tool disabled forecolor.
		/// </summary>
		public override System.Drawing.Color ToolDisabledForecolor
		{
			get
			{
				return toolDisabledForecolor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the tool forecolor.
		/// </summary>
		public override System.Drawing.Color ToolForecolor
		{
			get
			{
				return toolForecolor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the tool highlight forecolor.
		/// </summary>
		public override System.Drawing.Color ToolHighlightForecolor
		{
			get
			{
				return toolHighlightForecolor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the tool highlight pressed forecolor.
		/// </summary>
		public override System.Drawing.Color ToolHighlightPressedForecolor
		{
			get
			{
				return toolHighlightPressedForecolor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the tool tip border.
		/// </summary>
		public override System.Drawing.Color ToolTipBorder
		{
			get
			{
				return toolTipBorder[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the lighter part of the tool tip gradient.
		/// </summary>
		public override System.Drawing.Color ToolTipGradientLight
		{
			get
			{
				return toolTipGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color for the darker part of the tool tip gradient.
		/// </summary>
		public override System.Drawing.Color ToolTipGradientDark
		{
			get
			{
				return toolTipGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color of the tool tip forecolor.
		/// </summary>
		public override System.Drawing.Color ToolTipForecolor
		{
			get
			{
				return toolTipForecolor[colorSchemeIndex];
			}
		}
		#endregion // Internal Base Colors

		#region Public Unique Component Colors

		#region Editors

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color editor border.
		/// </summary>
		public Color EditorBorder { get { return editorBorder[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color editor background.
		/// </summary>
		public Color EditorBackColor { get { return editorBackColor[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color editor background when disabled.
		/// </summary>
		public Color EditorBackColorDisabled { get { return editorBackColorDisabled[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color editor background when focused.
		/// </summary>
		public Color EditorActiveBackColor { get { return editorActiveBackColor[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color editor foreground. The alpha value is ignored.
		/// </summary>
		public Color EditorForeColor { get { return editorForeColor[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color editor foreground when disabled. The alpha value is ignored.
		/// </summary>
		public Color EditorForeColorDisabled { get { return editorForeColorDisabled[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color editor button active border.
		/// </summary>
		public Color EditorButtonActiveBorder { get { return editorButtonActiveBorder[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color editor button pressed border.
		/// </summary>
		public Color EditorButtonPressedBorder { get { return editorButtonPressedBorder[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color editor button active lighter gradient.
		/// </summary>
		public Color EditorButtonActiveGradientLight { get { return editorButtonActiveGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color editor button active darker gradient.
		/// </summary>
		public Color EditorButtonActiveGradientDark { get { return editorButtonActiveGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color editor button lighter gradient.
		/// </summary>
		public Color EditorButtonGradientLight { get { return editorButtonGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color editor button darker gradient.
		/// </summary>
		public Color EditorButtonGradientDark { get { return editorButtonGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color editor button lighter gradient pressed.
		/// </summary>
		public Color EditorButtonPressedGradientLight { get { return editorButtonPressedGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color editor button darker gradient pressed.
		/// </summary>
		public Color EditorButtonPressedGradientDark { get { return editorButtonPressedGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color editor spin up lighter gradient.
		/// </summary>
		public Color EditorSpinUpButtonGradientLight { get { return editorSpinUpButtonGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color editor spin up darker gradient.
		/// </summary>
		public Color EditorSpinUpButtonGradientDark { get { return editorSpinUpButtonGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color editor spin down lighter gradient.
		/// </summary>
		public Color EditorSpinDownButtonGradientLight { get { return editorSpinDownButtonGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color editor spin down darker gradient.
		/// </summary>
		public Color EditorSpinDownButtonGradientDark { get { return editorSpinDownButtonGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color editor dropdown button arrow.
		/// </summary>
		public Color EditorDropDownButtonArrow { get { return editorDropDownButtonArrow[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color editor spin button arrow.
		/// </summary>
		public Color EditorSpinButtonArrow { get { return editorSpinButtonArrow[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color editor spin button arrowwhen active.
		/// </summary>
		public Color EditorSpinButtonActiveArrow { get { return editorSpinButtonActiveArrow[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color editor button active border inner.
		/// </summary>
		public Color EditorButtonActiveBorderInner { get { return editorButtonActiveBorderInner[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> color editor button pressed border inner.
		/// </summary>
		public Color EditorButtonPressedBorderInner { get { return editorButtonPressedBorderInner[colorSchemeIndex]; } }

		#endregion // Editors

		#region Buttons

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton back color.
		/// </summary>
		public Color ButtonBackColor { get { return buttonBackColor[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton border color.
		/// </summary>
		public Color ButtonBorderColor { get { return buttonBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton forecolor.
		/// </summary>
		public Color ButtonForeColor { get { return buttonForeColor[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton forecolor disabled.
		/// </summary>
		public Color ButtonForeColorDisabled { get { return buttonForeColorDisabled[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton forecolor highlight.
		/// </summary>
		public Color ButtonForeColorHighlight { get { return buttonForeColorHighlight[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton highlight gradient dark.
		/// </summary>
		public Color ButtonHighlightGradientDark { get { return buttonHighlightGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton highlight gradient light.
		/// </summary>
		public Color ButtonHighlightGradientLight { get { return buttonHighlightGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton highlight border gradient dark.
		/// </summary>
		public Color ButtonHighlightBorderGradientDark { get { return buttonHighlightBorderGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton highlight border gradient light.
		/// </summary>
		public Color ButtonHighlightBorderGradientLight { get { return buttonHighlightBorderGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton highlight border inner.
		/// </summary>
		public Color ButtonHighlightBorderInner { get { return buttonHighlightBorderInner[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton highlight gradient.
		/// </summary>
		public Color ButtonHighlightGlow { get { return buttonHighlightGlow[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton pressed gralient dark.
		/// </summary>
		public Color ButtonPressedGradientDark { get { return buttonPressedGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton pressed gralient light.
		/// </summary>
		public Color ButtonPressedGradientLight { get { return buttonPressedGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton pressed border gradient dark.
		/// </summary>
		public Color ButtonPressedBorderGradientDark { get { return buttonPressedBorderGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton pressed border gradient light.
		/// </summary>
		public Color ButtonPressedBorderGradientLight { get { return buttonPressedBorderGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton pressed border inner.
		/// </summary>
		public Color ButtonPressedBorderInner { get { return buttonPressedBorderInner[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton pressed glow.
		/// </summary>
		public Color ButtonPressedGlow { get { return buttonPressedGlow[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton checked gradient dark.
		/// </summary>
		public Color ButtonCheckedGradientDark { get { return buttonCheckedGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton checked gradient light.
		/// </summary>
		public Color ButtonCheckedGradientLight { get { return buttonCheckedGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton checked border gradient dark.
		/// </summary>
		public Color ButtonCheckedBorderGradientDark { get { return buttonCheckedBorderGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton checked border gradient light.
		/// </summary>
		public Color ButtonCheckedBorderGradientLight { get { return buttonCheckedBorderGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton checked border inner.
		/// </summary>
		public Color ButtonCheckedBorderInner { get { return buttonCheckedBorderInner[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton checked glow.
		/// </summary>
		public Color ButtonCheckedGlow { get { return buttonCheckedGlow[colorSchemeIndex]; } }

		#endregion // Buttons

		#region ContextMenu

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorborder color context menu image region.
		/// </summary>
		public Color ContextMenuImageBorderColor { get { return contextMenuImageBorderColor[colorSchemeIndex]; } }

		#endregion // ContextMenu

		#region Ribbon

		#region Group

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton gradient dark.
		/// </summary>
		public Color RibbonGroupButtonGradientDark { get { return ribbonGroupButtonGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton gradient light.
		/// </summary>
		public Color RibbonGroupButtonGradientLight { get { return ribbonGroupButtonGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton border color.
		/// </summary>
		public Color RibbonGroupButtonBorderColor { get { return ribbonGroupButtonBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton border color 2.
		/// </summary>
		public Color RibbonGroupButtonBorderColor2 { get { return ribbonGroupButtonBorderColor2[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton border inner.
		/// </summary>
		public Color RibbonGroupButtonBorderInner { get { return ribbonGroupButtonBorderInner[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton hot tracked gradient dark.
		/// </summary>
		public Color RibbonGroupButtonHotTrackedGradientDark { get { return ribbonGroupButtonHotTrackedGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton hot tracked gradient light.
		/// </summary>
		public Color RibbonGroupButtonHotTrackedGradientLight { get { return ribbonGroupButtonHotTrackedGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton hot tracked border color.
		/// </summary>
		public Color RibbonGroupButtonHotTrackedBorderColor { get { return ribbonGroupButtonHotTrackedBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton hot tracked border color 2.
		/// </summary>
		public Color RibbonGroupButtonHotTrackedBorderColor2 { get { return ribbonGroupButtonHotTrackedBorderColor2[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton hot tracked border inner.
		/// </summary>
		public Color RibbonGroupButtonHotTrackedBorderInner { get { return ribbonGroupButtonHotTrackedBorderInner[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton pressed gradient dark.
		/// </summary>
		public Color RibbonGroupButtonPressedGradientDark { get { return ribbonGroupButtonPressedGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton pressed gradient light.
		/// </summary>
		public Color RibbonGroupButtonPressedGradientLight { get { return ribbonGroupButtonPressedGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton pressed border.
		/// </summary>
		public Color RibbonGroupButtonPressedBorderColor { get { return ribbonGroupButtonPressedBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton pressed border color 2.
		/// </summary>
		public Color RibbonGroupButtonPressedBorderColor2 { get { return ribbonGroupButtonPressedBorderColor2[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorbutton pressed border inner.
		/// </summary>
		public Color RibbonGroupButtonPressedBorderInner { get { return ribbonGroupButtonPressedBorderInner[colorSchemeIndex]; } }

		#endregion // Group

		#region ButtonGroup

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorgradient dark.
		/// </summary>
		public Color ButtonGroupGradientDark { get { return buttonGroupGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorgradient light.
		/// </summary>
		public Color ButtonGroupGradientLight { get { return buttonGroupGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Returns the <b>ARGB (Alpha, Red, Green, Blue)</b> colorborder color.
		/// </summary>
		public Color ButtonGroupBorderColor { get { return buttonGroupBorderColor[colorSchemeIndex]; } }

		#endregion // ButtonGroup

		#endregion // Ribbon

		#endregion // Public Unique Component Colors
	}
}
