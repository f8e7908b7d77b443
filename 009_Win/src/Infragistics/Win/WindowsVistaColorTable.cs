namespace Infragistics.Win
{
	using System;
	using System.Drawing;

	/// <summary>
	/// Color palette provider based on Microsoft Windows Vista.
	/// </summary>
	public sealed class WindowsVistaColorTable : MicrosoftColorTable
	{
		#region Static Variables

		private static Color[] toolbarGradientLight = new Color[] { Color.FromArgb(  4,  72, 117), 
																	  Color.FromArgb( 24,  61, 118) };
		private static Color[] toolbarGradientDark = new Color[] { Color.FromArgb( 25, 108, 119), 
																	 Color.FromArgb( 24,  61, 118) };
		private static Color[] mainMenuBarGradientLight = new Color[] { Color.FromArgb(225, 230, 246), 
																		  Color.FromArgb(225, 230, 246) };
		private static Color[] mainMenuBarGradientDark = new Color[] { Color.FromArgb(212, 219, 237), 
																		 Color.FromArgb(212, 219, 237) };
		private static Color[] dockAreaGradientLight = new Color[] { Color.FromArgb(225, 230, 246), 
																	   Color.FromArgb(225, 230, 246) };
		private static Color[] dockAreaGradientDark = new Color[] { Color.FromArgb(225, 230, 246), 
																	  Color.FromArgb(225, 230, 246) };
		private static Color[] quickCustomizeGradientLight = new Color[] { Color.Transparent, Color.Transparent };
		private static Color[] quickCustomizeGradientDark = new Color[] { Color.Transparent, Color.Transparent };
		private static Color[] quickCustomizeForecolor = new Color[] { Color.White, Color.White };
		private static Color[] popupMenuToolOpenGradientLight = new Color[] { Color.FromArgb(51, 153, 255), 
																				Color.FromArgb(51, 153, 255) };
		private static Color[] popupMenuToolOpenGradientDark = new Color[] { Color.FromArgb(51, 153, 255), 
																			   Color.FromArgb(51, 153, 255) };
		private static Color[] menuIconAreaExpandedGradientLight = new Color[] { Color.FromArgb(227, 227, 227), 
																				   Color.FromArgb(227, 227, 227) };
		private static Color[] menuIconAreaExpandedGradientDark = new Color[] { Color.FromArgb(227, 227, 227), 
																				  Color.FromArgb(227, 227, 227) };
		private static Color[] menuIconAreaGradientLight = new Color[] { Color.Transparent, Color.Transparent };
		private static Color[] menuIconAreaGradientDark = new Color[] { Color.Transparent, Color.Transparent };
		private static Color[] menuExpandButtonGradientLight = new Color[] { Color.FromArgb(228, 228, 238), 
																			   Color.FromArgb(228, 228, 238) };
		private static Color[] menuExpandButtonGradientDark = new Color[] { Color.FromArgb(176, 174, 197), 
																			  Color.FromArgb(176, 174, 197) };
		private static Color[] menuDroppedBackColor = new Color[] { Color.FromArgb(240, 240, 240), 
																	  Color.FromArgb(240, 240, 240) };
		private static Color[] highlightPressedGradientLight = new Color[] { Color.Transparent, Color.Transparent };
		private static Color[] highlightPressedGradientDark = new Color[] { Color.Transparent, Color.Transparent };
		private static Color[] highlightMouseDownGradientLight = new Color[] { Color.Empty, Color.Empty };
		private static Color[] highlightMouseDownGradientDark = new Color[] { Color.Empty, Color.Empty };
		private static Color[] highlightNotPressedGradientLight = new Color[] { Color.Transparent, Color.Transparent };
		private static Color[] highlightNotPressedGradientDark = new Color[] { Color.Transparent, Color.Transparent };
		private static Color[] highlightQuickCustomizeGradientLight = new Color[] { Color.Transparent, Color.Transparent };
		private static Color[] highlightQuickCustomizeGradientDark = new Color[] { Color.Transparent, Color.Transparent };
		private static Color[] highlightQuickCustomizeFloating = new Color[] { Color.FromArgb(23, Color.White), 
																				 Color.FromArgb(23, Color.White) };
		private static Color[] highlightPopupMenuItem = new Color[] { Color.Transparent, Color.Transparent };
		private static Color[] pressedGradientLight = new Color[] { Color.Transparent, Color.Transparent };
		private static Color[] pressedGradientDark = new Color[] { Color.Transparent, Color.Transparent };
		private static Color[] addRemoveOpenHighlight = new Color[] { Color.Transparent, Color.Transparent };
		private static Color[] toolbarUnderline = new Color[] { Color.Empty, Color.Empty };
		private static Color[] floatingToolbarCaption = new Color[] { Color.Magenta, Color.Magenta };
		private static Color[] floatingToolbarCaptionText = new Color[] { Color.Magenta, Color.Magenta };
		private static Color[] toolBorder = new Color[] { Color.Transparent, Color.Transparent };
		private static Color[] toolBorderMouseDown = new Color[] { Color.FromArgb(159, Color.Black), 
																	 Color.FromArgb(159, Color.Black) };
		private static Color[] toolBorderMouseDown2 = new Color[] { Color.FromArgb(12, Color.Black), 
																	  Color.FromArgb(12, Color.Black) };
		private static Color[] toolBorderHighlight = new Color[] { Color.FromArgb(104, Color.Black), 
																	 Color.FromArgb(104, Color.Black) };
		private static Color[] toolBorderHighlight2 = new Color[] { Color.FromArgb(112, Color.White), 
																	  Color.FromArgb(112, Color.White) };
		private static Color[] popupMenuBorder = new Color[] { Color.FromArgb(151, 151, 151), 
																 Color.FromArgb(151, 151, 151) };
		private static Color[] grabHandleDarkSquare = new Color[] { Color.FromArgb(178, Color.White), 
																	  Color.FromArgb(178, Color.White) };
		private static Color[] grabHandleLightSquare = new Color[] { Color.FromArgb(60, Color.Black), 
																	   Color.FromArgb(60, Color.Black) };
		private static Color[] separatorLight = new Color[] { Color.FromArgb(77, 255, 255, 255), 
																Color.FromArgb(77, 255, 255, 255) };
		private static Color[] separatorDark = new Color[] { Color.FromArgb(115, 0, 0, 0), 
															   Color.FromArgb(115, 0, 0, 0) };
		private static Color[] toolbarCornerShadowLight = new Color[] { Color.Empty, Color.Empty };
		private static Color[] toolbarCornerShadowMedium = new Color[] { Color.Empty, Color.Empty };
		private static Color[] toolbarCornerShadowDark = new Color[] { Color.Empty, Color.Empty };
		private static Color[] quickCustomizeOpenGradientLight = new Color[] { Color.Transparent, Color.Transparent };
		private static Color[] quickCustomizeOpenGradientDark = new Color[] { Color.Transparent, Color.Transparent };
		private static Color[] quickCustomizeOpenFloating = new Color[] { Color.FromArgb(178, Color.White), 
																			Color.FromArgb(178, Color.White) };
		private static Color[] menuItemCheckmark = new Color[] { Color.FromArgb(230, 239, 244), 
																   Color.FromArgb(230, 239, 244) };
		private static Color[] menuItemCheckmarkHighlight = new Color[] { Color.FromArgb(230, 239, 244), 
																			Color.FromArgb(230, 239, 244) };
		private static Color[] menuItemCheckmarkBorder = new Color[] { Color.FromArgb(205, 211, 230), 
																		 Color.FromArgb(205, 211, 230) };
		private static Color[] tearawayStrip = new Color[] { Color.FromArgb(190, 190, 190), 
															   Color.FromArgb(190, 190, 190) };
		private static Color[] floatingControlContainerToolbar = new Color[] { Color.FromArgb(225, 230, 246), 
																				 Color.FromArgb(225, 230, 246) };
		private static Color[] outlookNavPaneBorder = new Color[] { Color.Empty, Color.Empty };

		private static Color[] outlookNavPaneCurrentGroupHeaderGradientLight = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneCurrentGroupHeaderGradientDark = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneCurrentGroupHeaderForecolor = new Color[] { Color.Empty, Color.Empty };

		private static Color[] outlookNavPaneSelectedGroupHeaderGradientLight = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneSelectedGroupHeaderGradientDark = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneSelectedGroupHeaderForecolor = new Color[] { Color.Empty, Color.Empty };

		private static Color[] outlookNavPaneHotSelectedGroupHeaderGradientLight = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneHotSelectedGroupHeaderGradientDark = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneHotSelectedGroupHeaderForecolor = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneHotGroupHeaderGradientLight = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneHotGroupHeaderGradientDark = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneHotGroupHeaderForecolor = new Color[] { Color.Empty, Color.Empty };

		private static Color[] outlookNavPanePressedGroupHeaderGradientLight = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPanePressedGroupHeaderGradientDark = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPanePressedGroupHeaderForecolor = new Color[] { Color.Empty, Color.Empty };

		private static Color[] outlookNavPaneGroupHeaderGradientLight = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneGroupHeaderGradientDark = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneGroupHeaderForecolor = new Color[] { Color.Empty, Color.Empty };

		private static Color[] outlookNavPaneSplitterGradientLight = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneSplitterGradientDark = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneSplitterDarkSquare = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneSplitterLightSquare = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneSplitterMiddleSquare = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneItemAreaBackcolor = new Color[] { Color.Empty, Color.Empty };

		private static Color[] outlookNavPaneSelectedOverflowButtonGradientLight = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneSelectedOverflowButtonGradientDark = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneHotOverflowButtonGradientLight = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneHotOverflowButtonGradientDark = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPanePressedOverflowButtonGradientLight = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPanePressedOverflowButtonGradientDark = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneOverflowButtonBackcolor = new Color[] { Color.Empty, Color.Empty };

		private static Color[] outlookNavPaneLabelItemGradientLight = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneLabelItemGradientDark = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneItemWithNoImageForeColor = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneHotLabelItemGradientLight = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneHotLabelItemGradientDark = new Color[] { Color.Empty, Color.Empty };

		private static Color[] taskPaneScrollButton = new Color[] { Color.FromArgb(207, 207, 207), 
																	  Color.FromArgb(207, 207, 207) };
		private static Color[] taskPaneScrollButtonBorder = new Color[] { Color.FromArgb(112, 112, 112), 
																		    Color.FromArgb(112, 112, 112) };
		private static Color[] highlightTaskPaneScrollButton = new Color[] { Color.FromArgb(167, 217, 245), 
																			   Color.FromArgb(167, 217, 245) };
		private static Color[] highlightTaskPaneScrollButtonBorder = new Color[] { Color.FromArgb(60, 127, 177), 
																					 Color.FromArgb(60, 127, 177) };
		private static Color[] taskPaneBorder = new Color[] { Color.FromArgb(225, 230, 246), 
																Color.FromArgb(225, 230, 246) };
		private static Color[] taskPaneContentArea = new Color[] { Color.FromArgb(225, 230, 246), 
																	 Color.FromArgb(225, 230, 246) };
		private static Color[] taskPaneNavigationToolSeparatorDark = new Color[] { Color.FromArgb(60, Color.Black), 
																					 Color.FromArgb(60, Color.Black) };
		private static Color[] taskPaneNavigationToolSeparatorLight = new Color[] { Color.FromArgb(178, Color.White), 
																					  Color.FromArgb(178, Color.White) };
		private static Color[] highlightPressedTaskPaneNavigationAreaButton = new Color[] { Color.FromArgb(18, Color.Black), 
																								Color.FromArgb(18, Color.Black) };
		private static Color[] highlightNotPressedTaskPaneNavigationAreaButton = new Color[] { Color.FromArgb(23, Color.White), 
																								 Color.FromArgb(23, Color.White) };
		private static Color[] mainMenuToolDisabledForecolor = new Color[] { Color.FromArgb(128, 128, 128), 
																			   Color.FromArgb(128, 128, 128) };
		private static Color[] mainMenuToolForecolor = new Color[] { Color.Black, Color.Black };
		private static Color[] mainMenuToolHighlightForecolor = new Color[] { Color.Black, Color.Black };
		private static Color[] mainMenuToolHighlightPressedForecolor = new Color[] { Color.Black, Color.Black };
		private static Color[] popupMenuToolOpenForecolor = new Color[] { Color.Black, Color.Black };
		private static Color[] toolDisabledForecolor = new Color[] { Color.FromArgb(128, 128, 128), 
																	   Color.FromArgb(128, 128, 128) };
		private static Color[] toolForecolor = new Color[] { Color.White, Color.White };
		private static Color[] toolHighlightForecolor = new Color[] { Color.White, Color.White };
		private static Color[] toolHighlightPressedForecolor = new Color[] { Color.White, Color.White };
		private static Color[] toolHightlightOverlayColor = new Color[] { Color.FromArgb(23, Color.White), 
																			Color.FromArgb(23, Color.White) };
		private static Color[] toolPressedOverlayColor = new Color[] { Color.FromArgb(18, Color.Black), 
																		 Color.FromArgb(18, Color.Black) };
		private static Color[] toolTipBorder = new Color[] { Color.FromArgb(216, 240, 250), 
															   Color.FromArgb(216, 240, 250) };
		private static Color[] toolTipGradientLight = new Color[] { Color.FromArgb(245, 250, 253), 
																	  Color.FromArgb(245, 250, 253) };
		private static Color[] toolTipGradientDark = new Color[] { Color.FromArgb(232, 245, 253), 
																	 Color.FromArgb(232, 245, 253) };
		private static Color[] toolTipForecolor = new Color[] { Color.Black, Color.Black };

		private static Color[] outlookNavPaneExpansionButtonHotGradientLight = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneExpansionButtonHotGradientDark = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneExpansionButtonPressedGradientLight = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneExpansionButtonPressedGradientDark = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneExpansionButtonForeColor = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneCollapsedGroupAreaBackColor = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneCollapsedGroupAreaPressedBackColor = new Color[] { Color.Empty, Color.Empty };
		private static Color[] outlookNavPaneCollapsedGroupAreaSelectedBackColor = new Color[] { Color.Empty, Color.Empty };

		// Additional colors not virtualized by the base class
		private static Color[] buttonBackColor = new Color[] { Color.FromArgb(207, 207, 207), 
																Color.FromArgb(207, 207, 207) };
		private static Color[] buttonDisabledBackColor = new Color[] { Color.FromArgb(244, 244, 244), 
																		Color.FromArgb(244, 244, 244) };
		private static Color[] buttonHighlightBackColor = new Color[] { Color.FromArgb(167, 217, 245), 
																		 Color.FromArgb(167, 217, 245) };
		private static Color[] buttonPressedBackColor = new Color[] { Color.FromArgb(104, 178, 218), 
																	   Color.FromArgb(104, 178, 218) };
		private static Color[] buttonForeColor = new Color[] { Color.Black, Color.Black };
		private static Color[] buttonForeColorDisabled = new Color[] { Color.FromArgb(160, 160, 160), 
																		Color.FromArgb(160, 160, 160) };
		private static Color[] buttonBorderColor = new Color[] { Color.FromArgb(112, 112, 112), 
																  Color.FromArgb(112, 112, 112) };
		private static Color[] buttonBorderColorInner = new Color[] { Color.FromArgb(190, Color.White), 
																	   Color.FromArgb(190, Color.White) };
		private static Color[] buttonDisabledBorderColor = new Color[] { Color.FromArgb(173, 178, 181), 
																			Color.FromArgb(173, 178, 181) };
		private static Color[] buttonDisabledBorderInner = new Color[] { Color.FromArgb(252, 252, 252), 
																		  Color.FromArgb(252, 252, 252) };
		private static Color[] buttonPressedBorderColor = new Color[] { Color.FromArgb( 44, 98, 139), 
																		Color.FromArgb(44, 98, 139) };
		private static Color[] buttonPressedBorderInner = new Color[] { Color.FromArgb(48, Color.Black), 
																		  Color.FromArgb(48, Color.Black) };
		private static Color[] buttonHighlightBorderColor = new Color[] { Color.FromArgb(60, 127, 177), 
																		   Color.FromArgb(60, 127, 177) };
		private static Color[] buttonHighlightBorderInner = new Color[] { Color.FromArgb(191, Color.White), 
																			Color.FromArgb(191, Color.White) };
		private static Color[] splitButtonExtraHightlightOverlayColor = new Color[] { Color.FromArgb(30, Color.White), 
																						Color.FromArgb(30, Color.White) };
		private static Color[] menuItemHighlightOverlayColor = new Color[] { Color.FromArgb(47, 190, 234, 255), 
																			 Color.FromArgb(47, 190, 234, 255) };

		private static Color[] menuItemHighlightOverlayColor2 = new Color[] { Color.FromArgb(47, 120, 212, 255), 
																			  Color.FromArgb(47, 120, 212, 255) };

		private static Color[] menuItemBorderHighlight = new Color[] { Color.FromArgb(168, 216, 235), 
																	   Color.FromArgb(168, 216, 235) };
		private static Color[] menuItemBorderHighlight2 = new Color[] { Color.FromArgb(75, 243, 251, 255), 
																		  Color.FromArgb(75, 243, 251, 255) };
		private static Color[] menuIconAreaBorderLight = new Color[] { Color.White, Color.White };
		private static Color[] menuIconAreaBorderDark = new Color[] { Color.FromArgb(226, 227, 227), 
																	  Color.FromArgb(226, 227, 227) };
		private static Color[] editorActiveBorderColor = new Color[] { Color.FromArgb(61, 123, 173), 
																		 Color.FromArgb(61, 123, 173) };
		private static Color[] scrollbarBorderColor = new Color[] { Color.FromArgb(248, 248, 248), 
																	  Color.FromArgb(248, 248, 248) };
		private static Color[] scrollBarTrackBackColor = new Color[] { Color.FromArgb(237, 237, 237), 
																		 Color.FromArgb(237, 237, 237) };
		private static Color[] scrollbarTrackPressedBackColor = new Color[] { Color.FromArgb(214, 214, 214), 
																				Color.FromArgb(214, 214, 214) };

		private static Color[] treeNodeHotTrackBackColorLight = new Color[] { Color.FromArgb(248, 252, 254), 
																				Color.FromArgb(248, 252, 254) };
		private static Color[] treeNodeHotTrackBackColorDark = new Color[] { Color.FromArgb(232, 245, 253), 
																				Color.FromArgb(232, 245, 253) };
		private static Color[] treeNodeHotTrackBorderColorOuter = new Color[] { Color.FromArgb(216, 240, 250), 
																				  Color.FromArgb(216, 240, 250) };
		private static Color[] treeNodeHotTrackBorderColorInner = new Color[] { Color.FromArgb(82, Color.White), 
																				  Color.FromArgb(82, Color.White) };

		private static Color[] treeNodeSelectedBackColorLight = new Color[] { Color.FromArgb(241, 248, 253), 
																				Color.FromArgb(241, 248, 253) };
		private static Color[] treeNodeSelectedBackColorDark = new Color[] { Color.FromArgb(213, 239, 252), 
																				Color.FromArgb(213, 239, 252) };
		private static Color[] treeNodeSelectedBorderColorOuter = new Color[] { Color.FromArgb(153, 222, 253), 
																				  Color.FromArgb(153, 222, 253) };
		private static Color[] treeNodeSelectedBorderColorInner = new Color[] { Color.FromArgb(109, Color.White), 
																				  Color.FromArgb(109, Color.White) };

		private static Color[] treeNodeHotTrackSelectedBackColorLight = new Color[] { Color.FromArgb(232, 246, 253), 
																					    Color.FromArgb(232, 246, 253) };
		private static Color[] treeNodeHotTrackSelectedBackColorDark = new Color[] { Color.FromArgb(196, 232, 250), 
																					   Color.FromArgb(196, 232, 250) };
		private static Color[] treeNodeHotTrackSelectedBorderColorOuter = new Color[] { Color.FromArgb(182, 230, 251), 
		                                                                                Color.FromArgb(182, 230, 251) };
		private static Color[] treeNodeHotTrackSelectedBorderColorInner = new Color[] { Color.FromArgb(110, Color.White), 
																					       Color.FromArgb(110, Color.White) };

		private static Color[] treeNodeSelectedNoFocusBackColorLight = new Color[] { Color.FromArgb(248, 248, 248), 
																						Color.FromArgb(248, 248, 248) };
		private static Color[] treeNodeSelectedNoFocusBackColorDark = new Color[] { Color.FromArgb(229, 229, 229), 
																						Color.FromArgb(229, 229, 229) };
		private static Color[] treeNodeSelectedNoFocusBorderColorOuter = new Color[] { Color.FromArgb(217, 217, 217), 
																						  Color.FromArgb(217, 217, 217) };
		private static Color[] treeNodeSelectedNoFocusBorderColorInner = new Color[] { Color.FromArgb(108, Color.White), 
																						  Color.FromArgb(108, Color.White) };

		private static WindowsVistaColorTable colors = null;

		// Which set of colors to use - can be adjusted through the ColorScheme property.
		private static WindowsVistaColorScheme colorScheme = WindowsVistaColorScheme.Default;
		private static int colorSchemeIndex = 0;
		private static WeakReferenceMulticastDelegate<EventArgs> colorSchemeChanged = new WeakReferenceMulticastDelegate<EventArgs>(typeof(EventHandler));

		#endregion Static Variables

		#region Constructor

		private WindowsVistaColorTable( )
		{
		}
		#endregion Constructor

		#region Event
		/// <summary>
		/// Occurs when the <see cref="ColorScheme"/> used by the singleton instance of the <see cref="WindowsVistaColorTable"/> class changes.
		/// </summary>
		public static event EventHandler ColorSchemeChanged 
		{
			add { colorSchemeChanged.AddHandler( value ); }
			remove { colorSchemeChanged.RemoveHandler( value ); }
		}

		private static void OnColorSchemeChanged() 
		{
			colorSchemeChanged.Invoke( null, EventArgs.Empty);
		}
		#endregion Event

		#region ColorScheme
		/// <summary>
		/// Gets/sets the color scheme used by the singleton instance of the <see cref="WindowsVistaColorTable"/> class.
		/// </summary>
		public static WindowsVistaColorScheme ColorScheme 
		{
			get { return WindowsVistaColorTable.colorScheme; }
			set 
			{ 
				if (WindowsVistaColorTable.colorScheme != value)
				{
					WindowsVistaColorScheme realValue = value == WindowsVistaColorScheme.Default ? WindowsVistaColorScheme.BlueGreen : value;

					WindowsVistaColorTable.colorScheme = value;
					WindowsVistaColorTable.colorSchemeIndex = ((int)realValue) - 1;

					// Fire the change event
					WindowsVistaColorTable.OnColorSchemeChanged();
				}
			}
		}
		#endregion ColorScheme

		#region Colors
		/// <summary>
		/// Gets the singleton instance of the <see cref="WindowsVistaColorTable"/>.
		/// </summary>
		public static WindowsVistaColorTable Colors
		{
			get
			{
				if (colors == null)
					colors = new WindowsVistaColorTable();

				return colors;
			}
		}
		#endregion Colors

		#region AddRemoveHighlight
		/// <summary>
		/// Gets the background color used to highlight the dropdown item in the OutlookBar 'Add or Remove Buttons' popup.
		/// </summary>
		public override Color AddRemoveHighlight => menuItemHighlightOverlayColor[colorSchemeIndex];
		#endregion AddRemoveHighlight

		#region AddRemoveOpenHighlight
		/// <summary>
		/// Gets the background color for displaying a popup menu portion of a <see cref="Infragistics.Win.UltraWinToolbars.HeaderListPopup"/> that gets displayed when the splitbutton is clicked or pressed.
		/// </summary>
		public override Color AddRemoveOpenHighlight => addRemoveOpenHighlight[colorSchemeIndex];
		#endregion AddRemoveOpenHighlight

		#region DockAreaGradientLight
		/// <summary>
		/// Gets the dock area gradient light color. 
		/// </summary>
		public override Color DockAreaGradientLight => dockAreaGradientLight[colorSchemeIndex];
		#endregion DockAreaGradientLight

		#region DockAreaGradientDark
		/// <summary>
		/// Gets the dock area gradient dark color.
		/// </summary>
		public override Color DockAreaGradientDark => dockAreaGradientDark[colorSchemeIndex];
		#endregion DockAreaGradientDark

		#region FloatingControlContainerToolbar
		/// <summary>
		/// Gets the background color used to fill a <see cref="UltraFloatingControlContainer"/> that implements the theme but which doesn't contain any child elements.
		/// </summary>
		public override Color FloatingControlContainerToolbar => floatingControlContainerToolbar[colorSchemeIndex];
		#endregion FloatingControlContainerToolbar

		#region FloatingToolbarCaption
		/// <summary>
		/// Gets the caption bar background color.
		/// </summary>
		public override Color FloatingToolbarCaption => toolbarGradientDark[colorSchemeIndex];
		#endregion FloatingToolbarCaption

		#region FloatingToolbarCaptionText
		/// <summary>
		/// Gets the caption bar text color.
		/// </summary>
		public override Color FloatingToolbarCaptionText => toolForecolor[colorSchemeIndex];
		#endregion FloatingToolbarCaptionText

		#region GrabHandleDarkSquare
		/// <summary>
		/// Gets the color of the dark square in the grab handle.
		/// </summary>
		public override Color GrabHandleDarkSquare => grabHandleDarkSquare[colorSchemeIndex];
		#endregion GrabHandleDarkSquare

		#region GrabHandleLightSquare
		/// <summary>
		/// Gets the color of the light square in the grab handle.
		/// </summary>
		public override Color GrabHandleLightSquare => grabHandleLightSquare[colorSchemeIndex];
		#endregion GrabHandleLightSquare

		#region HighlightMouseDownGradientLight
		/// <summary>
		/// Gets the light color used to mouse depress toolbar item buttons.
		/// </summary>
		public override Color HighlightMouseDownGradientLight => highlightMouseDownGradientLight[colorSchemeIndex];
		#endregion HighlightMouseDownGradientLight

		#region HighlightMouseDownGradientDark
		/// <summary>
		/// Gets the dark color used to mouse depress toolbar item buttons.
		/// </summary>
		public override Color HighlightMouseDownGradientDark => highlightMouseDownGradientDark[colorSchemeIndex];
		#endregion HighlightMouseDownGradientDark

		#region HighlightNotPressedGradientLight
		/// <summary>
		/// Gets the light background color used when a tool is hightlighted but not pressed.
		/// </summary>
		public override Color HighlightNotPressedGradientLight => highlightNotPressedGradientLight[colorSchemeIndex];
		#endregion HighlightNotPressedGradientLight

		#region HighlightNotPressedGradientDark
		/// <summary>
		/// Gets the dark background color used when a tool is hightlighted but not pressed.
		/// </summary>
		public override Color HighlightNotPressedGradientDark => highlightNotPressedGradientDark[colorSchemeIndex];
		#endregion HighlightNotPressedGradientDark

		#region HighlightNotPressedTaskPaneNavigationAreaButton
		/// <summary>
		/// Gets the background color for the highlighted but not pressed <see cref="Infragistics.Win.UltraWinToolbars.PopupTaskPaneNavigationAreaDisplay"/> tools.
		/// </summary>
		public override Color HighlightNotPressedTaskPaneNavigationAreaButton => highlightNotPressedTaskPaneNavigationAreaButton[colorSchemeIndex];
		#endregion HighlightNotPressedTaskPaneNavigationAreaButton

		#region HighlightPopupMenuItem
		/// <summary>
		/// Gets the background color used when a tool is hightlighted as it is displayed on a <see cref="Infragistics.Win.UltraWinToolbars.PopupMenuTool"/>.
		/// </summary>
		public override Color HighlightPopupMenuItem => highlightPopupMenuItem[colorSchemeIndex];
		#endregion HighlightPopupMenuItem

		#region HighlightPressedGradientLight
		/// <summary>
		/// Gets the light background color used when a tool is hightlighted and pressed.
		/// </summary>
		public override Color HighlightPressedGradientLight => highlightPressedGradientLight[colorSchemeIndex];
		#endregion HighlightPressedGradientLight

		#region HighlightPressedGradientDark
		/// <summary>
		/// Gets the dark background color used when a tool is hightlighted and pressed.
		/// </summary>
		public override Color HighlightPressedGradientDark => highlightPressedGradientDark[colorSchemeIndex];
		#endregion HighlightPressedGradientDark

		#region HighlightPressedTaskPaneNavigationAreaButton
		/// <summary>
		/// Gets the background color for the highlighted and pressed <see cref="Infragistics.Win.UltraWinToolbars.PopupTaskPaneNavigationAreaDisplay"/> tools.
		/// </summary>
		public override Color HighlightPressedTaskPaneNavigationAreaButton => highlightPressedTaskPaneNavigationAreaButton[colorSchemeIndex];
		#endregion HighlightPressedTaskPaneNavigationAreaButton

		#region HighlightQuickCustomizeFloating
		/// <summary>
		/// Gets the highlight background color for the tool strip grip tool part when its <see cref="Infragistics.Win.UltraWinToolbars.ToolbarSettings.AllowHiding"/> property is True.
		/// </summary>
		public override Color HighlightQuickCustomizeFloating => highlightQuickCustomizeFloating[colorSchemeIndex];
		#endregion HighlightQuickCustomizeFloating

		#region HighlightQuickCustomizeGradientLight
		/// <summary>
		/// Gets the highlight background light color for the tool strip grip tool part when its <see cref="Infragistics.Win.UltraWinToolbars.ToolbarSettings.AllowHiding"/> property is True.
		/// </summary>
		public override Color HighlightQuickCustomizeGradientLight => highlightQuickCustomizeGradientLight[colorSchemeIndex];
		#endregion HighlightQuickCustomizeGradientLight

		#region HighlightQuickCustomizeGradientDark
		/// <summary>
		/// Gets the highlight background dark color for the tool strip grip tool part when its <see cref="Infragistics.Win.UltraWinToolbars.ToolbarSettings.AllowHiding"/> property is True.
		/// </summary>
		public override Color HighlightQuickCustomizeGradientDark => highlightQuickCustomizeGradientDark[colorSchemeIndex];
		#endregion HighlightQuickCustomizeGradientDark

		#region HighlightTaskPaneScrollButton
		/// <summary>
		/// Gets the highlight background color for the <see cref="Infragistics.Win.UltraWinToolbars.PopupTaskPaneScrollDisplay"/> scroll up and down tools.
		/// </summary>
		public override Color HighlightTaskPaneScrollButton => highlightTaskPaneScrollButton[colorSchemeIndex];
		#endregion HighlightTaskPaneScrollButton

		#region HighlightTaskPaneScrollButtonBorder
		/// <summary>
		/// Gets the highlight border color for the <see cref="Infragistics.Win.UltraWinToolbars.PopupTaskPaneScrollDisplay"/> scroll up and down tools.
		/// </summary>
		public override Color HighlightTaskPaneScrollButtonBorder => highlightTaskPaneScrollButtonBorder[colorSchemeIndex];
		#endregion HighlightTaskPaneScrollButtonBorder

		#region MainMenuBarGradientLight
		/// <summary>
		/// Gets the main menu bar background gradient light color.
		/// </summary>
		public override Color MainMenuBarGradientLight => mainMenuBarGradientLight[colorSchemeIndex];
		#endregion MainMenuBarGradientLight

		#region MainMenuBarGradientDark
		/// <summary>
		/// Gets the main menu bar background gradient dark color.
		/// </summary>
		public override Color MainMenuBarGradientDark => mainMenuBarGradientDark[colorSchemeIndex];
		#endregion MainMenuBarGradientDark

		#region MainMenuToolDisabledForecolor
		/// <summary>
		/// Gets the disabled forecolor for items displayed in a <see cref="Infragistics.Win.UltraWinToolbars.MainMenuBarTool"/>.
		/// </summary>
		public override Color MainMenuToolDisabledForecolor => mainMenuToolDisabledForecolor[colorSchemeIndex];
		#endregion MainMenuToolDisabledForecolor

		#region MainMenuToolForecolor
		/// <summary>
		/// Gets the forecolor for items displayed in a <see cref="Infragistics.Win.UltraWinToolbars.MainMenuBarTool"/>.
		/// </summary>
		public override Color MainMenuToolForecolor => mainMenuToolForecolor[colorSchemeIndex];
		#endregion MainMenuToolForecolor

		#region MainMenuToolHighlightForecolor
		/// <summary>
		/// Gets the highlight forecolor for items displayed in a <see cref="Infragistics.Win.UltraWinToolbars.MainMenuBarTool"/>.
		/// </summary>
		public override Color MainMenuToolHighlightForecolor => mainMenuToolHighlightForecolor[colorSchemeIndex];
		#endregion MainMenuToolHighlightForecolor

		#region MainMenuToolHighlightPressedForecolor
		/// <summary>
		/// Gets the highlight, pressed forecolor for items displayed in a <see cref="Infragistics.Win.UltraWinToolbars.MainMenuBarTool"/>.
		/// </summary>
		public override Color MainMenuToolHighlightPressedForecolor => mainMenuToolHighlightPressedForecolor[colorSchemeIndex];
		#endregion MainMenuToolHighlightPressedForecolor

		#region MenuExpandButtonGradientLight
		/// <summary>
		/// Gets the light color of the expand button used in a <see cref="Infragistics.Win.UltraWinToolbars.HeaderListPopup"/> popup menus.
		/// </summary>
		public override Color MenuExpandButtonGradientLight => menuExpandButtonGradientLight[colorSchemeIndex];
		#endregion MenuExpandButtonGradientLight

		#region MenuExpandButtonGradientDark
		/// <summary>
		/// Gets the dark color of the expand button used in a <see cref="Infragistics.Win.UltraWinToolbars.HeaderListPopup"/> popup menus.
		/// </summary>
		public override Color MenuExpandButtonGradientDark => menuExpandButtonGradientDark[colorSchemeIndex];
		#endregion MenuExpandButtonGradientDark

		#region MenuIconAreaGradientLight
		/// <summary>
		/// Gets the light MenuIconArea color of the left MenuIconArea column on popup menu tools in a menu. 
		/// </summary>
		public override Color MenuIconAreaGradientLight => menuIconAreaGradientLight[colorSchemeIndex];
		#endregion MenuIconAreaGradientLight

		#region MenuIconAreaGradientDark
		/// <summary>
		/// Gets the dark MenuIconArea color of the left MenuIconArea column on popup menu tools in a menu. 
		/// </summary>
		public override Color MenuIconAreaGradientDark => menuIconAreaGradientDark[colorSchemeIndex];
		#endregion MenuIconAreaGradientDark

		#region MenuIconAreaExpandedGradientLight
		/// <summary>
		/// Gets the light color of the left column on popup menu's when the menu is expanded to display all items in a menu.
		/// </summary>
		public override Color MenuIconAreaExpandedGradientLight => menuIconAreaExpandedGradientLight[colorSchemeIndex];
		#endregion MenuIconAreaExpandedGradientLight

		#region MenuIconAreaExpandedGradientDark
		/// <summary>
		/// Gets the dark color of the left column on popup menu's when the menu is expanded to display all items in a menu.
		/// </summary>
		public override Color MenuIconAreaExpandedGradientDark => menuIconAreaExpandedGradientDark[colorSchemeIndex];
		#endregion MenuIconAreaExpandedGradientDark

		#region MenuItemCheckmark
		/// <summary>
		/// Gets the checkmark color for popup menu items tools.
		/// </summary>
		public override Color MenuItemCheckmark => menuItemCheckmark[colorSchemeIndex];
		#endregion MenuItemCheckmark

		#region MenuItemCheckmarkHighlight
		/// <summary>
		/// Gets the checkmark color for PopupMenu menu items when highlighted.
		/// </summary>
		public override Color MenuItemCheckmarkHighlight => menuItemCheckmarkHighlight[colorSchemeIndex];
		#endregion MenuItemCheckmarkHighlight

		#region MenuDroppedBackColor
		/// <summary>
		/// Gets the dropped menu background color after a menu is dropped in a <see cref="Infragistics.Win.UltraWinToolbars.HeaderListPopup"/> popup menu.
		/// </summary>
		public override Color MenuDroppedBackColor => menuDroppedBackColor[colorSchemeIndex];
		#endregion MenuDroppedBackColor

		#region OutlookNavPaneBorder
		/// <summary>
		/// Gets the border color of a <see cref="Infragistics.Win.UltraWinToolbars.GroupsDisplay"/> object.
		/// </summary>
		public override Color OutlookNavPaneBorder => outlookNavPaneBorder[colorSchemeIndex];
		#endregion OutlookNavPaneBorder

		#region OutlookNavPaneCurrentGroupHeaderForecolor
		/// <summary>
		/// Gets the current group header fore color used when displaying a <see cref="Infragistics.Win.UltraWinToolbars.GroupsDisplay"/> object.
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderForecolor => outlookNavPaneCurrentGroupHeaderForecolor[colorSchemeIndex];
		#endregion OutlookNavPaneCurrentGroupHeaderForecolor

		#region OutlookNavPaneCurrentGroupHeaderGradientLight
		/// <summary>
		/// Gets the current group header light color used when displaying a <see cref="Infragistics.Win.UltraWinToolbars.GroupsDisplay"/> object.
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderGradientLight => outlookNavPaneCurrentGroupHeaderGradientLight[colorSchemeIndex];
		#endregion OutlookNavPaneCurrentGroupHeaderGradientLight

		#region OutlookNavPaneCurrentGroupHeaderGradientDark
		/// <summary>
		/// Gets the current group header dark color used when displaying a <see cref="Infragistics.Win.UltraWinToolbars.GroupsDisplay"/> object.
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderGradientDark => outlookNavPaneCurrentGroupHeaderGradientDark[colorSchemeIndex];
		#endregion OutlookNavPaneCurrentGroupHeaderGradientDark

		#region OutlookNavPaneGroupHeaderGradientLight
		/// <summary>
		/// Gets the regular state header gradient light color for <see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/> group tools.
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderGradientLight => outlookNavPaneGroupHeaderGradientLight[colorSchemeIndex];
		#endregion OutlookNavPaneGroupHeaderGradientLight

		#region OutlookNavPaneGroupHeaderGradientDark
		/// <summary>
		/// Gets the regular state header gradient dark color for <see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/> group tools.
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderGradientDark => outlookNavPaneGroupHeaderGradientDark[colorSchemeIndex];
		#endregion OutlookNavPaneGroupHeaderGradientDark

		#region OutlookNavPaneGroupHeaderForecolor
		/// <summary>
		/// Gets the regular state header fore color for <see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/> group tools.
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderForecolor => outlookNavPaneGroupHeaderForecolor[colorSchemeIndex];
		#endregion OutlookNavPaneGroupHeaderForecolor

		#region OutlookNavPaneHotGroupHeaderGradientLight
		/// <summary>
		/// Gets the hot state header gradient light color for <see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/> group tools.
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderGradientLight => outlookNavPaneHotGroupHeaderGradientLight[colorSchemeIndex];
		#endregion OutlookNavPaneHotGroupHeaderGradientLight

		#region OutlookNavPaneHotGroupHeaderGradientDark
		/// <summary>
		/// Gets the hot state header gradient dark color for <see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/> group tools.
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderGradientDark => outlookNavPaneHotGroupHeaderGradientDark[colorSchemeIndex];
		#endregion OutlookNavPaneHotGroupHeaderGradientDark

		#region OutlookNavPaneHotGroupHeaderForecolor
		/// <summary>
		/// Gets the hot/hightlighted state header fore color for <see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/> group tools.
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderForecolor => outlookNavPaneHotGroupHeaderForecolor[colorSchemeIndex];
		#endregion OutlookNavPaneHotGroupHeaderForecolor

		#region OutlookNavPaneHotLabelItemGradientLight
		/// <summary>
		/// Gets hot state gradient light color for Infragistics.Win.UltraWinToolbars.LabelTool (header) portions of GroupAreas on a shortcut bar when they have Infragistics.Win.ToolElementSettings.ContainingElementStyle set to 'ContainingElementStyle.GroupArea' or 'ContainingElementStyle.RootItemsArea'. 
		/// </summary>
		public override Color OutlookNavPaneHotLabelItemGradientLight => outlookNavPaneHotLabelItemGradientLight[colorSchemeIndex];
		#endregion OutlookNavPaneHotLabelItemGradientLight

		#region OutlookNavPaneHotLabelItemGradientDark
		/// <summary>
		/// Gets hot state gradient dark color for Infragistics.Win.UltraWinToolbars.LabelTool (header) portions of GroupAreas on a shortcut bar when they have Infragistics.Win.ToolElementSettings.ContainingElementStyle set to 'ContainingElementStyle.GroupArea' or 'ContainingElementStyle.RootItemsArea'.
		/// </summary>
		public override Color OutlookNavPaneHotLabelItemGradientDark => outlookNavPaneHotLabelItemGradientDark[colorSchemeIndex];
		#endregion OutlookNavPaneHotLabelItemGradientDark

		#region OutlookNavPaneHotOverflowButtonGradientLight
		/// <summary>
		/// Gets hot state gradient light color for Infragistics.Win.UltraWinToolbars.<see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/> overflow buttons on <see cref="GroupsDisplay"/> objects.
		/// </summary>
		public override Color OutlookNavPaneHotOverflowButtonGradientLight => outlookNavPaneHotOverflowButtonGradientLight[colorSchemeIndex];
		#endregion OutlookNavPaneHotOverflowButtonGradientLight

		#region OutlookNavPaneHotOverflowButtonGradientDark
		/// <summary>
		/// Gets hot state gradient dark color for Infragistics.Win.UltraWinToolbars.<see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/> overflow buttons on <see cref="GroupsDisplay"/> objects.
		/// </summary>
		public override Color OutlookNavPaneHotOverflowButtonGradientDark => outlookNavPaneHotOverflowButtonGradientDark[colorSchemeIndex];
		#endregion OutlookNavPaneHotOverflowButtonGradientDark

		#region OutlookNavPaneHotSelectedGroupHeaderGradientLight
		/// <summary>
		/// Gets the hot selected state header gradient light color for <see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/> group tools.
		/// </summary>
		public override Color OutlookNavPaneHotSelectedGroupHeaderGradientLight => outlookNavPaneHotSelectedGroupHeaderGradientLight[colorSchemeIndex];
		#endregion OutlookNavPaneHotSelectedGroupHeaderGradientLight

		#region OutlookNavPaneHotSelectedGroupHeaderGradientDark
		/// <summary>
		/// Gets the hot selected state header gradient dark color for <see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/> group tools.
		/// </summary>
		public override Color OutlookNavPaneHotSelectedGroupHeaderGradientDark => outlookNavPaneHotSelectedGroupHeaderGradientDark[colorSchemeIndex];
		#endregion OutlookNavPaneHotSelectedGroupHeaderGradientDark

		#region OutlookNavPaneHotSelectedGroupHeaderForecolor
		/// <summary>
		/// Gets the hot selected state header fore color for <see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/> group tools.
		/// </summary>
		public override Color OutlookNavPaneHotSelectedGroupHeaderForecolor => outlookNavPaneHotSelectedGroupHeaderForecolor[colorSchemeIndex];
		#endregion OutlookNavPaneHotSelectedGroupHeaderForecolor

		#region OutlookNavPaneItemAreaBackcolor
		/// <summary>
		/// Gets the background color of <see cref="Infragistics.Win.UltraWinToolbars.GroupsDisplay"/> group items areas.
		/// </summary>
		public override Color OutlookNavPaneItemAreaBackcolor => outlookNavPaneItemAreaBackcolor[colorSchemeIndex];
		#endregion OutlookNavPaneItemAreaBackcolor

		#region OutlookNavPaneOverflowButtonBackcolor
		/// <summary>
		/// Gets regular state gradient background color for Infragistics.Win.UltraWinToolbars.<see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/> overflow buttons on <see cref="GroupsDisplay"/> objects.
		/// </summary>
		public override Color OutlookNavPaneOverflowButtonBackcolor => outlookNavPaneOverflowButtonBackcolor[colorSchemeIndex];
		#endregion OutlookNavPaneOverflowButtonBackcolor

		#region OutlookNavPanePressedGroupHeaderGradientLight
		/// <summary>
		/// Gets the pressed state gradient light color for Infragistics.Win.UltraWinToolbars.OutlookBarTool group tools. 
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderGradientLight => outlookNavPanePressedGroupHeaderGradientLight[colorSchemeIndex];
		#endregion OutlookNavPanePressedGroupHeaderGradientLight

		#region OutlookNavPanePressedGroupHeaderGradientDark
		/// <summary>
		/// Gets the pressed state gradient dark color for Infragistics.Win.UltraWinToolbars.OutlookBarTool group tools. 
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderGradientDark => outlookNavPanePressedGroupHeaderGradientDark[colorSchemeIndex];
		#endregion OutlookNavPanePressedGroupHeaderGradientDark

		#region OutlookNavPanePressedGroupHeaderForecolor
		/// <summary>
		/// Gets the pressed state header fore color for <see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/> group tools.
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderForecolor => outlookNavPanePressedGroupHeaderForecolor[colorSchemeIndex];
		#endregion OutlookNavPanePressedGroupHeaderForecolor

		#region OutlookNavPanePressedOverflowButtonGradientLight
		/// <summary>
		/// Gets the pressed state gradient light color for Infragistics.Win.UltraWinToolbars.<see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/> overflow buttons on <see cref="GroupsDisplay"/> objects.
		/// </summary>
		public override Color OutlookNavPanePressedOverflowButtonGradientLight => outlookNavPanePressedOverflowButtonGradientLight[colorSchemeIndex];
		#endregion OutlookNavPanePressedOverflowButtonGradientLight
	
		#region OutlookNavPanePressedOverflowButtonGradientDark
		/// <summary>
		/// Gets the pressed state gradient dark color for Infragistics.Win.UltraWinToolbars.<see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/> overflow buttons on <see cref="GroupsDisplay"/> objects.
		/// </summary>
		public override Color OutlookNavPanePressedOverflowButtonGradientDark => outlookNavPanePressedOverflowButtonGradientDark[colorSchemeIndex];
		#endregion OutlookNavPanePressedOverflowButtonGradientDark

		#region OutlookNavPaneSelectedGroupHeaderGradientLight
		/// <summary>
		/// Gets the selected state header gradient light color for <see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/> group tools.
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderGradientLight => outlookNavPaneSelectedGroupHeaderGradientLight[colorSchemeIndex];
		#endregion OutlookNavPaneSelectedGroupHeaderGradientLight

		#region OutlookNavPaneSelectedGroupHeaderGradientDark
		/// <summary>
		/// Gets the selected state header gradient dark color for <see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/> group tools.
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderGradientDark => outlookNavPaneSelectedGroupHeaderGradientDark[colorSchemeIndex];
		#endregion OutlookNavPaneSelectedGroupHeaderGradientDark

		#region OutlookNavPaneSelectedGroupHeaderForecolor
		/// <summary>
		/// Gets the selected state header fore color for <see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/> group tools.
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderForecolor => outlookNavPaneSelectedGroupHeaderForecolor[colorSchemeIndex];
		#endregion OutlookNavPaneSelectedGroupHeaderForecolor

		#region OutlookNavPaneSelectedOverflowButtonGradientLight
		/// <summary>
		/// Gets the selected state gradient light color for Infragistics.Win.UltraWinToolbars.<see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/> overflow buttons on <see cref="GroupsDisplay"/> objects.
		/// </summary>
		public override Color OutlookNavPaneSelectedOverflowButtonGradientLight => outlookNavPaneSelectedOverflowButtonGradientLight[colorSchemeIndex];
		#endregion OutlookNavPaneSelectedOverflowButtonGradientLight

		#region OutlookNavPaneSelectedOverflowButtonGradientDark
		/// <summary>
		/// Gets the selected state gradient dark color for Infragistics.Win.UltraWinToolbars.<see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/> overflow buttons on <see cref="GroupsDisplay"/> objects.
		/// </summary>
		public override Color OutlookNavPaneSelectedOverflowButtonGradientDark => outlookNavPaneSelectedOverflowButtonGradientDark[colorSchemeIndex];
		#endregion OutlookNavPaneSelectedOverflowButtonGradientDark

		#region OutlookNavPaneSplitterGradientLight
		/// <summary>
		/// Gets the splitter gradient light color of <see cref="Infragistics.Win.UltraWinToolbars.GroupsDisplay"/> object.
		/// </summary>
		public override Color OutlookNavPaneSplitterGradientLight => outlookNavPaneSplitterGradientLight[colorSchemeIndex];
		#endregion OutlookNavPaneSplitterGradientLight

		#region OutlookNavPaneSplitterGradientDark
		/// <summary>
		/// Gets the splitter gradient dark color of <see cref="Infragistics.Win.UltraWinToolbars.GroupsDisplay"/> object.
		/// </summary>
		public override Color OutlookNavPaneSplitterGradientDark => outlookNavPaneSplitterGradientDark[colorSchemeIndex];
		#endregion OutlookNavPaneSplitterGradientDark

		#region OutlookNavPaneSplitterDarkSquare
		/// <summary>
		/// Gets the color of the dark square in the splitter of <see cref="Infragistics.Win.UltraWinToolbars.GroupsDisplay"/> object.
		/// </summary>
		public override Color OutlookNavPaneSplitterDarkSquare => outlookNavPaneSplitterDarkSquare[colorSchemeIndex];
		#endregion OutlookNavPaneSplitterDarkSquare

		#region OutlookNavPaneSplitterLightSquare
		/// <summary>
		/// Gets the color of the light square in the splitter of <see cref="Infragistics.Win.UltraWinToolbars.GroupsDisplay"/> object.
		/// </summary>
		public override Color OutlookNavPaneSplitterLightSquare => outlookNavPaneSplitterLightSquare[colorSchemeIndex];
		#endregion OutlookNavPaneSplitterLightSquare

		#region OutlookNavPaneSplitterMiddleSquare
		/// <summary>
		/// Gets the color of the middle squares in the splitter of <see cref="Infragistics.Win.UltraWinToolbars.GroupsDisplay"/> object.
		/// </summary>
		public override Color OutlookNavPaneSplitterMiddleSquare => outlookNavPaneSplitterMiddleSquare[colorSchemeIndex];
		#endregion OutlookNavPaneSplitterMiddleSquare

		#region OutlookNavPaneLabelItemGradientLight
		/// <summary>
		/// Gets regular state gradient light color for Infragistics.Win.UltraWinToolbars.LabelTool (header) portions of GroupAreas on a shortcut bar when they have Infragistics.Win.ToolElementSettings.ContainingElementStyle set to 'ContainingElementStyle.GroupArea' or 'ContainingElementStyle.RootItemsArea'. 
		/// </summary>
		public override Color OutlookNavPaneLabelItemGradientLight => outlookNavPaneLabelItemGradientLight[colorSchemeIndex];
		#endregion OutlookNavPaneLabelItemGradientLight

		#region OutlookNavPaneLabelItemGradientDark
		/// <summary>
		/// Gets regular state gradient dark color for Infragistics.Win.UltraWinToolbars.LabelTool (header) portions of GroupAreas on a shortcut bar when they have Infragistics.Win.ToolElementSettings.ContainingElementStyle set to 'ContainingElementStyle.GroupArea' or 'ContainingElementStyle.RootItemsArea'.
		/// </summary>
		public override Color OutlookNavPaneLabelItemGradientDark => outlookNavPaneLabelItemGradientDark[colorSchemeIndex];
		#endregion OutlookNavPaneLabelItemGradientDark

		#region OutlookNavPaneItemWithNoImageForeColor
		/// <summary>
		/// Gets the forecolor of text being displayed on <see cref="Infragistics.Win.UltraWinToolbars.GroupsDisplay"/> object for items that have no image set.
		/// </summary>
		public override Color OutlookNavPaneItemWithNoImageForeColor => outlookNavPaneItemWithNoImageForeColor[colorSchemeIndex];
		#endregion OutlookNavPaneItemWithNoImageForeColor

		#region PopupMenuBorder
		/// <summary>
		/// Gets the menu border color for <see cref="Infragistics.Win.UltraWinToolbars.HeaderListPopup"/> popup menu tools. 
		/// </summary>
		public override Color PopupMenuBorder => popupMenuBorder[colorSchemeIndex];
		#endregion PopupMenuBorder

		#region PopupMenuToolOpenGradientLight
		/// <summary>
		/// Gets the light color of a Infragistics.Win.UltraWinToolbars.<see cref="Infragistics.Win.UltraWinToolbars.HeaderListPopup"/> popup menu tool when it is in an 'open' state where the popup menu's for the tool are open and being displayed.
		/// </summary>
		public override Color PopupMenuToolOpenGradientLight => popupMenuToolOpenGradientLight[colorSchemeIndex];
		#endregion PopupMenuToolOpenGradientLight

		#region PopupMenuToolOpenGradientDark
		/// <summary>
		/// Gets the dark color of a Infragistics.Win.UltraWinToolbars.<see cref="Infragistics.Win.UltraWinToolbars.HeaderListPopup"/> popup menu tool when it is in an 'open' state where the popup menu's for the tool are open and being displayed.
		/// </summary>
		public override Color PopupMenuToolOpenGradientDark => popupMenuToolOpenGradientDark[colorSchemeIndex];
		#endregion PopupMenuToolOpenGradientDark

		#region PopupMenuToolOpenForecolor
		/// <summary>
		/// Gets the forecolor of a Infragistics.Win.UltraWinToolbars.<see cref="Infragistics.Win.UltraWinToolbars.HeaderListPopup"/> popup menu tool when it is in an 'open' state where the popup menu's for the tool are open and being displayed.
		/// </summary>
		public override Color PopupMenuToolOpenForecolor => popupMenuToolOpenForecolor[colorSchemeIndex];
		#endregion PopupMenuToolOpenForecolor

		#region PressedGradientLight
		/// <summary>
		/// Gets the light color for when a tool is pressed.
		/// </summary>
		public override Color PressedGradientLight => pressedGradientLight[colorSchemeIndex];
		#endregion PressedGradientLight

		#region PressedGradientDark
		/// <summary>
		/// Gets the dark color for when a tool is pressed.
		/// </summary>
		public override Color PressedGradientDark => pressedGradientDark[colorSchemeIndex];
		#endregion PressedGradientDark

		#region QuickCustomizeForecolor
		/// <summary>
		/// Gets the forecolor of the tool strip grip tool part when its <see cref="Infragistics.Win.UltraWinToolbars.ToolbarSettings.AllowHiding"/> property is True.
		/// </summary>

		public override Color QuickCustomizeForecolor => quickCustomizeForecolor[colorSchemeIndex];
		#endregion QuickCustomizeForecolor

		#region QuickCustomizeGradientLight
		/// <summary>
		/// Gets the light color of a <see cref="Infragistics.Win.UltraWinToolbars.ControlContainerTool"/> used to allow the user to close a control contained in a floating <see cref="Infragistics.Win.UltraWinToolbars.DockableWindow"/>.
		/// </summary>
		public override Color QuickCustomizeGradientLight => quickCustomizeGradientLight[colorSchemeIndex];
		#endregion QuickCustomizeGradientLight

		#region QuickCustomizeGradientDark
		/// <summary>
		/// Gets the dark color of a <see cref="Infragistics.Win.UltraWinToolbars.ControlContainerTool"/> used to allow the user to close a control contained in a floating <see cref="Infragistics.Win.UltraWinToolbars.DockableWindow"/>.
		/// </summary>
		public override Color QuickCustomizeGradientDark => quickCustomizeGradientDark[colorSchemeIndex];
		#endregion QuickCustomizeGradientDark

		#region QuickCustomizeOpenGradientLight
		/// <summary>
		/// Gets the light color for the tool strip grip tool part when its <see cref="Infragistics.Win.UltraWinToolbars.ToolbarSettings.AllowHiding"/> property is True and the popup menu is being displayed.
		/// </summary>
		public override Color QuickCustomizeOpenGradientLight => quickCustomizeOpenGradientLight[colorSchemeIndex];
		#endregion QuickCustomizeOpenGradientLight

		#region QuickCustomizeOpenGradientDark
		/// <summary>
		/// Gets the dark color for the tool strip grip tool part when its <see cref="Infragistics.Win.UltraWinToolbars.ToolbarSettings.AllowHiding"/> property is True and the popup menu is being displayed.
		/// </summary>
		public override Color QuickCustomizeOpenGradientDark => quickCustomizeOpenGradientDark[colorSchemeIndex];
		#endregion QuickCustomizeOpenGradientDark

		#region QuickCustomizeOpenFloating
		/// <summary>
		/// Gets the highlight background color for the tool strip grip tool part when its <see cref="Infragistics.Win.UltraWinToolbars.ToolbarSettings.AllowHiding"/> property is True and the popup menu is being displayed.
		/// </summary>
		public override Color QuickCustomizeOpenFloating => quickCustomizeOpenFloating[colorSchemeIndex];
		#endregion QuickCustomizeOpenFloating

		#region SeparatorLight
		/// <summary>
		/// Gets the light color of separator tools. As a separator is essentially a line with a top and bottom this property returns the top color.
		/// </summary>
		public override Color SeparatorLight => separatorLight[colorSchemeIndex];
		#endregion SeparatorLight

		#region SeparatorDark
		/// <summary>
		/// Gets the dark color of separator tools. As a separator is essentially a line with a top and bottom this property returns the bottom color.
		/// </summary>
		public override Color SeparatorDark => separatorDark[colorSchemeIndex];
		#endregion SeparatorDark

		#region TaskPaneActiveCaptionLight
		/// <summary>
		/// Gets the active caption light color used when displaying the active <see cref="Infragistics.Win.UltraWinToolbars.PopupTaskPaneDisplay"/> of a <see cref="Infragistics.Win.UltraWinToolbars.PopupTaskPaneNavigationAreaDisplay"/> object.
		/// </summary>
		public override Color TaskPaneActiveCaptionLight => toolbarGradientLight[colorSchemeIndex];
		#endregion TaskPaneActiveCaptionLight

		#region TaskPaneActiveCaptionDark
		/// <summary>
		/// Gets the active caption dark color used when displaying the active <see cref="Infragistics.Win.UltraWinToolbars.PopupTaskPaneDisplay"/> of a <see cref="Infragistics.Win.UltraWinToolbars.PopupTaskPaneNavigationAreaDisplay"/> object.
		/// </summary>
		public override Color TaskPaneActiveCaptionDark => toolbarGradientDark[colorSchemeIndex];
		#endregion TaskPaneActiveCaptionDark

		#region TaskPaneBorder
		/// <summary>
		/// Gets the border color of a <see cref="Infragistics.Win.UltraWinToolbars.PopupTaskPaneDisplay"/> object.
		/// </summary>
		public override Color TaskPaneBorder => taskPaneBorder[colorSchemeIndex];
		#endregion TaskPaneBorder

		#region TaskPaneContentArea
		/// <summary>
		/// Gets the task pane content area color of <see cref="Infragistics.Win.UltraWinToolbars.PopupTaskPaneDisplay"/> objects.
		/// </summary>
		public override Color TaskPaneContentArea => taskPaneContentArea[colorSchemeIndex];
		#endregion TaskPaneContentArea

		#region TaskPaneNavigationArea
		/// <summary>
		/// Gets the color of the <see cref="Infragistics.Win.UltraWinToolbars.PopupTaskPaneNavigationAreaDisplay"/> object's background area.
		/// </summary>
		public override Color TaskPaneNavigationArea => toolbarGradientDark[colorSchemeIndex];
		#endregion TaskPaneNavigationArea

		#region TaskPaneNavigationToolSeparatorDark
		/// <summary>
		/// Gets the dark seperator color for <see cref="Infragistics.Win.UltraWinToolbars.PopupTaskPaneNavigationAreaDisplay"/> tools.
		/// </summary>
		public override Color TaskPaneNavigationToolSeparatorDark => taskPaneNavigationToolSeparatorDark[colorSchemeIndex];
		#endregion TaskPaneNavigationToolSeparatorDark

		#region TaskPaneNavigationToolSeparatorLight
		/// <summary>
		/// Gets the light seperator color for <see cref="Infragistics.Win.UltraWinToolbars.PopupTaskPaneNavigationAreaDisplay"/> tools.
		/// </summary>
		public override Color TaskPaneNavigationToolSeparatorLight => taskPaneNavigationToolSeparatorLight[colorSchemeIndex];
		#endregion TaskPaneNavigationToolSeparatorLight

		#region TaskPaneScrollButton
		/// <summary>
		/// Gets the regular state background color for the <see cref="Infragistics.Win.UltraWinToolbars.PopupTaskPaneScrollDisplay"/> scroll up and down tools.
		/// </summary>
		public override Color TaskPaneScrollButton => taskPaneScrollButton[colorSchemeIndex];
		#endregion TaskPaneScrollButton

		#region TaskPaneScrollButtonBorder
		/// <summary>
		/// Gets the regular state border color for the <see cref="Infragistics.Win.UltraWinToolbars.PopupTaskPaneScrollDisplay"/> scroll up and down tools.
		/// </summary>
		public override Color TaskPaneScrollButtonBorder => taskPaneScrollButtonBorder[colorSchemeIndex];
		#endregion TaskPaneScrollButtonBorder

		#region TearawayStrip
		/// <summary>
		/// Gets the tear strip color of 'Tearoff Handle' on behalf of a Tool of <see cref="Infragistics.Win.UltraWinToolbars.HeaderListPopup"/> popup menus.
		/// </summary>
		public override Color TearawayStrip => tearawayStrip[colorSchemeIndex];
		#endregion TearawayStrip

		#region ToolbarCornerShadowDark
		/// <summary>
		/// Gets the corner shadow dark color of <see cref="UltraDockableWindow"/> objects.
		/// </summary>
		public override Color ToolbarCornerShadowDark => toolbarCornerShadowDark[colorSchemeIndex];
		#endregion ToolbarCornerShadowDark

		#region ToolbarCornerShadowLight
		/// <summary>
		/// Gets the corner shadow light color of <see cref="UltraDockableWindow"/> objects.
		/// </summary>
		public override Color ToolbarCornerShadowLight => toolbarCornerShadowLight[colorSchemeIndex];
		#endregion ToolbarCornerShadowLight

		#region ToolbarCornerShadowMedium
		/// <summary>
		/// Gets the corner shadow medium color of <see cref="UltraDockableWindow"/> objects.
		/// </summary>
		public override Color ToolbarCornerShadowMedium => toolbarCornerShadowMedium[colorSchemeIndex];
		#endregion ToolbarCornerShadowMedium

		#region ToolbarGradientLight
		/// <summary>
		/// Gets the light color used when drawing the background of a toolbar.
		/// </summary>
		public override Color ToolbarGradientLight => toolbarGradientLight[colorSchemeIndex];
		#endregion ToolbarGradientLight

		#region ToolbarGradientDark
		/// <summary>
		/// Gets the dark color used when drawing the background of a toolbar. 
		/// </summary>
		public override Color ToolbarGradientDark => toolbarGradientDark[colorSchemeIndex];
		#endregion ToolbarGradientDark

		#region ToolbarUnderline
		/// <summary>
		/// Gets the legacy menu stripe color.
		/// </summary>
		public override Color ToolbarUnderline => toolbarUnderline[colorSchemeIndex];
		#endregion ToolbarUnderline

		#region ToolBorder
		/// <summary>
		/// Gets the border color of a toolbar item button.
		/// </summary>
		public override Color ToolBorder => toolBorder[colorSchemeIndex];
		#endregion ToolBorder

		#region ToolBorderHighlight
		/// <summary>
		/// Gets the border highlight color for toolbar items when the tool is highlighted because the user moves the mouse over it or the tool has its Selected property set to True.
		/// </summary>
		public override Color ToolBorderHighlight => toolBorderHighlight[colorSchemeIndex];
		#endregion ToolBorderHighlight

		#region ToolBorderMouseDown
		/// <summary>
		/// Gets the border color of Tools when the tool is clicked on.
		/// </summary>
		public override Color ToolBorderMouseDown => toolBorderMouseDown[colorSchemeIndex];
		#endregion ToolBorderMouseDown

		#region ToolDisabledForecolor
		/// <summary>
		/// Gets the forecolor for a disabled tool.
		/// </summary>
		public override Color ToolDisabledForecolor => toolDisabledForecolor[colorSchemeIndex];
		#endregion ToolDisabledForecolor

		#region ToolForecolor
		/// <summary>
		/// Gets the regular state text forecolor for tools.
		/// </summary>
		public override Color ToolForecolor => toolForecolor[colorSchemeIndex];
		#endregion ToolForecolor

		#region ToolHighlightForecolor
		/// <summary>
		/// Gets the highlight forecolor for tools. 
		/// </summary>
		public override Color ToolHighlightForecolor => toolHighlightForecolor[colorSchemeIndex];
		#endregion ToolHighlightForecolor

		#region ToolHighlightPressedForecolor
		/// <summary>
		/// Gets the highlight forecolor of tools in  a pressed state.
		/// </summary>
		public override Color ToolHighlightPressedForecolor => toolHighlightPressedForecolor[colorSchemeIndex];
		#endregion ToolHighlightPressedForecolor

		#region ToolTipBorder
		/// <summary>
		/// Gets the border color for a tooltip.
		/// </summary>
		public override Color ToolTipBorder => toolTipBorder[colorSchemeIndex];
		#endregion ToolTipBorder

		#region ToolTipGradientLight
		/// <summary>
		/// Gets the light color for a tooltip.
		/// </summary>
		public override Color ToolTipGradientLight => toolTipGradientLight[colorSchemeIndex];
		#endregion ToolTipGradientLight

		#region ToolTipGradientDark
		/// <summary>
		/// Gets the dark color for a tooltip.
		/// </summary>
		public override Color ToolTipGradientDark => toolTipGradientDark[colorSchemeIndex];
		#endregion ToolTipGradientDark

		#region ToolTipForecolor
		/// <summary>
		/// Gets the forecolor for a tooltip.
		/// </summary>
		public override Color ToolTipForecolor => toolTipForecolor[colorSchemeIndex];
		#endregion ToolTipForecolor

		#region OutlookNavPaneExpansionButtonHotGradientLight
		/// <summary>
		/// Gets hot state gradient light color of the expansion button of <br/> Infragistics.Win.UltraWinToolbars.<see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/>'s group area.
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonHotGradientLight => outlookNavPaneExpansionButtonHotGradientLight[colorSchemeIndex];
        #endregion OutlookNavPaneExpansionButtonHotGradientLight

        #region OutlookNavPaneExpansionButtonHotGradientDark
        /// <summary>
        /// Gets hot state gradient dark color of the expansion button of <br/> Infragistics.Win.UltraWinToolbars.<see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/>'s group area.
        /// </summary>
        public override Color OutlookNavPaneExpansionButtonHotGradientDark => outlookNavPaneExpansionButtonHotGradientDark[colorSchemeIndex];
		#endregion OutlookNavPaneExpansionButtonHotGradientDark

		#region OutlookNavPaneExpansionButtonPressedGradientLight
		/// <summary>
		/// Gets pressed state gradient light color of the expansion button of Infragistics.Win.UltraWinToolbars.<see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/>'s group area.
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonPressedGradientLight => outlookNavPaneExpansionButtonPressedGradientLight[colorSchemeIndex];
        #endregion OutlookNavPaneExpansionButtonPressedGradientLight

        #region OutlookNavPaneExpansionButtonPressedGradientDark
        /// <summary>
        /// Gets pressed state gradient dark color of the expansion button of Infragistics.Win.UltraWinToolbars.<see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/>'s group area.
        /// </summary>
        public override Color OutlookNavPaneExpansionButtonPressedGradientDark => outlookNavPaneExpansionButtonPressedGradientDark[colorSchemeIndex];
		#endregion OutlookNavPaneExpansionButtonPressedGradientDark

		#region OutlookNavPaneExpansionButtonForeColor
		/// <summary>
		/// Gets the forecolor of Infragistics.Win.UltraWinToolbars.<see cref="Infragistics.Win.UltraWinToolbars.OutlookBarTool"/>'s group area expansion button.
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonForeColor => outlookNavPaneExpansionButtonForeColor[colorSchemeIndex];
		#endregion OutlookNavPaneExpansionButtonForeColor

		#region OutlookNavPaneCollapsedGroupAreaBackColor
		/// <summary>
		/// Gets the background color of the collapsed <see cref="Infragistics.Win.UltraWinToolbars.PopupGroupAreaDisplay"/>'s group area.
		/// </summary>
		public override Color OutlookNavPaneCollapsedGroupAreaBackColor => outlookNavPaneCollapsedGroupAreaBackColor[colorSchemeIndex];
		#endregion OutlookNavPaneCollapsedGroupAreaBackColor

		#region OutlookNavPaneCollapsedGroupAreaPressedBackColor
		/// <summary>
		/// Gets the pressed background color of the collapsed <see cref="Infragistics.Win.UltraWinToolbars.PopupGroupAreaDisplay"/>'s group area.
		/// </summary>
		public override Color OutlookNavPaneCollapsedGroupAreaPressedBackColor => outlookNavPaneCollapsedGroupAreaPressedBackColor[colorSchemeIndex];
		#endregion OutlookNavPaneCollapsedGroupAreaPressedBackColor

		#region OutlookNavPaneCollapsedGroupAreaSelectedBackColor
		/// <summary>
		/// Gets the selected background color of the collapsed <see cref="Infragistics.Win.UltraWinToolbars.PopupGroupAreaDisplay"/>'s group area.
		/// </summary>
		public override Color OutlookNavPaneCollapsedGroupAreaSelectedBackColor => outlookNavPaneCollapsedGroupAreaSelectedBackColor[colorSchemeIndex];
		#endregion OutlookNavPaneCollapsedGroupAreaSelectedBackColor

		// Additional tool colors that are not virtualized

		#region AddRemoveHighlight2
		/// <summary>
		/// Gets the background color (2) used to highlight the dropdown item in the OutlookBar 'Add or Remove Buttons' popup.
		/// </summary>
		public Color AddRemoveHighlight2 => menuItemHighlightOverlayColor2[colorSchemeIndex];
		#endregion AddRemoveHighlight2

		#region ButtonBackColor
		/// <summary>
		/// Gets the button background color.
		/// </summary>
		public Color ButtonBackColor => buttonBackColor[colorSchemeIndex];
		#endregion ButtonBackColor

		#region ButtonHighlightBackColor
		/// <summary>
		/// Gets the highlight button background color.
		/// </summary>
		public Color ButtonHighlightBackColor => buttonHighlightBackColor[colorSchemeIndex];
		#endregion ButtonHighlightBackColor

		#region ButtonPressedBackColor
		/// <summary>
		/// Gets the pressed button background color.
		/// </summary>
		public Color ButtonPressedBackColor => buttonPressedBackColor[colorSchemeIndex];
		#endregion ButtonPressedBackColor

		#region ButtonDisabledBackColor
		/// <summary>
		/// Gets the disabled button background color.
		/// </summary>
		public Color ButtonDisabledBackColor => buttonDisabledBackColor[colorSchemeIndex];
		#endregion ButtonDisabledBackColor

		#region ButtonBorderColor
		/// <summary>
		/// Gets the button border color.
		/// </summary>
		public Color ButtonBorderColor => buttonBorderColor[colorSchemeIndex];
		#endregion ButtonBorderColor

		#region ButtonBorderColorInner
		/// <summary>
		/// Gets the button border inner color.
		/// </summary>
		public Color ButtonBorderColorInner => buttonBorderColorInner[colorSchemeIndex];
		#endregion ButtonBorderColorInner

		#region ButtonForeColor
		/// <summary>
		/// Gets the forecolor of a regular state button.
		/// </summary>
		public Color ButtonForeColor => buttonForeColor[colorSchemeIndex];
		#endregion ButtonForeColor

		#region ButtonForeColorDisabled
		/// <summary>
		/// Gets the forecolor of a disabled button.
		/// </summary>
		public Color ButtonForeColorDisabled => buttonForeColorDisabled[colorSchemeIndex];
		#endregion ButtonForeColorDisabled

		#region ButtonDisabledBorderColor
		/// <summary>
		/// Gets the disabled button border color.
		/// </summary>
		public Color ButtonDisabledBorderColor => buttonDisabledBorderColor[colorSchemeIndex];
		#endregion ButtonDisabledBorderColor

		#region ButtonDisabledBorderColorInner
		/// <summary>
		/// Gets the disabled button border inner color.
		/// </summary>
		public Color ButtonDisabledBorderColorInner => buttonDisabledBorderInner[colorSchemeIndex];
		#endregion ButtonDisabledBorderColorInner

		#region ButtonPressedBorderColor
		/// <summary>
		/// Gets the pressed button border color.
		/// </summary>
		public Color ButtonPressedBorderColor => buttonPressedBorderColor[colorSchemeIndex];
		#endregion ButtonPressedBorderColor

		#region ButtonPressedBorderColorInner
		/// <summary>
		/// Gets the button border inner color of a pressed state button.
		/// </summary>
		public Color ButtonPressedBorderColorInner => buttonPressedBorderInner[colorSchemeIndex];
		#endregion ButtonPressedBorderColorInner

		#region ButtonHighlightBorderColor
		/// <summary>
		/// Gets the highlight button border color.
		/// </summary>
		public Color ButtonHighlightBorderColor => buttonHighlightBorderColor[colorSchemeIndex];
		#endregion ButtonHighlightBorderColor

		#region ButtonHighlightBorderColorInner
		/// <summary>
		/// Gets the highlight button border inner color.
		/// </summary>
		public Color ButtonHighlightBorderColorInner => buttonHighlightBorderInner[colorSchemeIndex];
		#endregion ButtonHighlightBorderColorInner

		#region ToolHightlightOverlayColor
		/// <summary>
		/// Gets the tool highlight overlay color.
		/// </summary>
		public Color ToolHightlightOverlayColor => toolHightlightOverlayColor[colorSchemeIndex];
		#endregion ToolHightlightOverlayColor

		#region ToolPressedOverlayColor
		/// <summary>
		/// Gets the tool pressed overlay color.
		/// </summary>
		public Color ToolPressedOverlayColor => toolPressedOverlayColor[colorSchemeIndex];
		#endregion ToolPressedOverlayColor

		#region EditorActiveBorderColor
		/// <summary>
		/// Gets the active editor border color.
		/// </summary>
		public Color EditorActiveBorderColor => editorActiveBorderColor[colorSchemeIndex];
		#endregion EditorActiveBorderColor

		#region MenuItemHighlightOverlayColor
		/// <summary>
		/// Gets the lightest menu item highlight overlay color.
		/// </summary>
		public Color MenuItemHighlightOverlayColor => menuItemHighlightOverlayColor[colorSchemeIndex];
		#endregion MenuItemHighlightOverlayColor

		#region MenuItemHighlightOverlayColor2
		/// <summary>
		/// Gets the darkest menu item highlight overlay color.
		/// </summary>
		public Color MenuItemHighlightOverlayColor2 => menuItemHighlightOverlayColor2[colorSchemeIndex];
		#endregion MenuItemHighlightOverlayColor

		#region MenuItemBorderHighlight 
		/// <summary>
		/// Gets the darkest outer border color of highlighted menu items.
		/// </summary>
		public Color MenuItemBorderHighlight => menuItemBorderHighlight[colorSchemeIndex];
		#endregion MenuItemBorderHighlight 

		#region MenuItemBorderHighlight2 
		/// <summary>
		/// Gets the lightest outer border color of highlighted menu items.
		/// </summary>
		public Color MenuItemBorderHighlight2 => menuItemBorderHighlight2[colorSchemeIndex];
		#endregion MenuItemBorderHighlight2

		#region MenuIconAreaBorderLight
		/// <summary>
		/// Gets the border color of left column on popup menu tools (outer lighter color -- lighter).
		/// </summary>
		public Color MenuIconAreaBorderLight => menuIconAreaBorderLight[colorSchemeIndex];
		#endregion MenuIconAreaBorderLight

		#region MenuIconAreaBorderDark
		/// <summary>
		/// Gets the border color of left column on popup menu tools (outer darker color -- darker).
		/// </summary>
		public Color MenuIconAreaBorderDark => menuIconAreaBorderDark[colorSchemeIndex];
		#endregion MenuIconAreaBorderDark

		#region ScrollbarBorderColor
		/// <summary>
		/// Gets the border color of the thumb in scroollbars that have perpendicular arrow buttons.
		/// </summary>
		public Color ScrollbarBorderColor => scrollbarBorderColor[colorSchemeIndex];
		#endregion ScrollbarBorderColor

		#region ScrollbarTrackBackColor
		/// <summary>
		/// Gets scrollbar track background of unpressed scrollbars.
		/// </summary>
		public Color ScrollBarTrackBackColor => scrollBarTrackBackColor[colorSchemeIndex];
		#endregion ScrollBarTrackBackColor

		#region ScrollbarTrackPressedBackColor
		/// <summary>
		/// Gets scrollbar track background of mouse depressed scrollbars.
		/// </summary>
		public Color ScrollbarTrackPressedBackColor => scrollbarTrackPressedBackColor[colorSchemeIndex];
		#endregion ScrollbarTrackPressedBackColor

		#region ToolBorderHighlight2
		/// <summary>
		/// Gets the second highlight border color for toolbar items when the tool is highlighted because the user moves the mouse over it or the tool has its Selected property set to True.
		/// </summary>
		public Color ToolBorderHighlight2 => toolBorderHighlight2[colorSchemeIndex];
		#endregion ToolBorderHighlight2

		#region ToolBorderMouseDown2
		/// <summary>
		/// Gets the second light border color of Tools when the tool is clicked on.
		/// </summary>
		public Color ToolBorderMouseDown2 => toolBorderMouseDown2[colorSchemeIndex];
		#endregion ToolBorderMouseDown2

		#region MenuItemCheckmarkBorder
		/// <summary>
		/// Gets the checkmark border color for popup menu items tools.
		/// </summary>
		public Color MenuItemCheckmarkBorder => menuItemCheckmarkBorder[colorSchemeIndex];
		#endregion MenuItemCheckmarkBorder

		#region SplitButtonExtraHightlightOverlayColor
		/// <summary>
		/// Gets the lightest overlay color for popup menu when a non-button part of a split button is highlighted.
		/// </summary>
		public Color SplitButtonExtraHightlightOverlayColor => splitButtonExtraHightlightOverlayColor[colorSchemeIndex];
		#endregion SplitButtonExtraHightlightOverlayColor

		// Additional UltraTree colors

		#region TreeNodeHotTrackBackColorLight
		/// <summary>
		/// Gets Tree element HotTrack light background color.
		/// </summary>
		public Color TreeNodeHotTrackBackColorLight => treeNodeHotTrackBackColorLight[colorSchemeIndex];
		#endregion TreeNodeHotTrackBackColorLight

		#region TreeNodeHotTrackBackColorDark
		/// <summary>
		/// Gets Tree element HotTrack dark background color.
		/// </summary>
		public Color TreeNodeHotTrackBackColorDark => treeNodeHotTrackBackColorDark[colorSchemeIndex];
		#endregion TreeNodeHotTrackBackColorDark

		#region TreeNodeHotTrackBorderColorOuter
		/// <summary>
		/// Gets Tree element HotTrack border color.
		/// </summary>
		public Color TreeNodeHotTrackBorderColorOuter => treeNodeHotTrackBorderColorOuter[colorSchemeIndex];
		#endregion TreeNodeHotTrackBorderColorOuter

		#region TreeNodeHotTrackBorderColorInner
		/// <summary>
		/// Gets Tree element HotTrack (inner) border color.
		/// </summary>
		public Color TreeNodeHotTrackBorderColorInner => treeNodeHotTrackBorderColorInner[colorSchemeIndex];
		#endregion TreeNodeHotTrackBorderColorInner

		#region TreeNodeSelectedBackColorLight
		/// <summary>
		/// Gets Tree element Selected light color. 
		/// </summary>
		public Color TreeNodeSelectedBackColorLight => treeNodeSelectedBackColorLight[colorSchemeIndex];
		#endregion TreeNodeSelectedBackColorLight

		#region TreeNodeSelectedBackColorDark
		/// <summary>
		/// Gets Tree element Selected dark color.
		/// </summary>
		public Color TreeNodeSelectedBackColorDark => treeNodeSelectedBackColorDark[colorSchemeIndex];
		#endregion TreeNodeSelectedBackColorDark

		#region TreeNodeSelectedBorderColorOuter
		/// <summary>
		/// Gets Tree element Selected border color.
		/// </summary>
		public Color TreeNodeSelectedBorderColorOuter => treeNodeSelectedBorderColorOuter[colorSchemeIndex];
		#endregion TreeNodeSelectedBorderColorOuter

		#region TreeNodeSelectedBorderColorInner
		/// <summary>
		/// Gets Tree element Selected (inner) border color.
		/// </summary>
		public Color TreeNodeSelectedBorderColorInner => treeNodeSelectedBorderColorInner[colorSchemeIndex];
		#endregion TreeNodeSelectedBorderColorInner

		#region TreeNodeHotTrackSelectedBackColorLight
		/// <summary>
		/// Gets Tree element HotTrackSelected light color.
		/// </summary>
		public Color TreeNodeHotTrackSelectedBackColorLight => treeNodeHotTrackSelectedBackColorLight[colorSchemeIndex];
		#endregion TreeNodeHotTrackSelectedBackColorLight

		#region TreeNodeHotTrackSelectedBackColorDark
		/// <summary>
		/// Gets Tree element HotTrackSelected dark color.
		/// </summary>
		public Color TreeNodeHotTrackSelectedBackColorDark => treeNodeHotTrackSelectedBackColorDark[colorSchemeIndex];
		#endregion TreeNodeHotTrackSelectedBackColorDark

		#region TreeNodeHotTrackSelectedBorderColorOuter
		/// <summary>
		/// Gets Tree element HotTrackSelected border color.
		/// </summary>
		public Color TreeNodeHotTrackSelectedBorderColorOuter => treeNodeHotTrackSelectedBorderColorOuter[colorSchemeIndex];
		#endregion TreeNodeHotTrackSelectedBorderColorOuter

		#region TreeNodeHotTrackSelectedBorderColorInner
		/// <summary>
		/// Gets Tree element HotTrackSelected (inner) border color.
		/// </summary>
		public Color TreeNodeHotTrackSelectedBorderColorInner => treeNodeHotTrackSelectedBorderColorInner[colorSchemeIndex];
		#endregion TreeNodeHotTrackSelectedBorderColorInner

		#region TreeNodeSelectedNoFocusBackColorLight
		/// <summary>
		/// Gets Tree element SelectedNoFocus light color.
		/// </summary>
		public Color TreeNodeSelectedNoFocusBackColorLight => treeNodeSelectedNoFocusBackColorLight[colorSchemeIndex];
		#endregion TreeNodeSelectedNoFocusBackColorLight

		#region TreeNodeSelectedNoFocusBackColorDark
		/// <summary>
		/// Gets Tree element SelectedNoFocus dark color.
		/// </summary>
		public Color TreeNodeSelectedNoFocusBackColorDark => treeNodeSelectedNoFocusBackColorDark[colorSchemeIndex];
		#endregion TreeNodeSelectedNoFocusBackColorDark

		#region TreeNodeSelectedNoFocusBorderColorOuter
		/// <summary>
		/// Gets Tree element SelectedNoFocus border color.
		/// </summary>
		public Color TreeNodeSelectedNoFocusBorderColorOuter => treeNodeSelectedNoFocusBorderColorOuter[colorSchemeIndex];
		#endregion TreeNodeSelectedNoFocusBorderColorOuter

		#region TreeNodeSelectedNoFocusBorderColorInner
		/// <summary>
		/// Gets Tree element SelectedNoFocus (inner) border color.
		/// </summary>
		public Color TreeNodeSelectedNoFocusBorderColorInner => treeNodeSelectedNoFocusBorderColorInner[colorSchemeIndex];
		#endregion TreeNodeSelectedNoFocusBorderColorInner
	}
}
