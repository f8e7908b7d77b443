#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win;
using System.Security.Permissions;
using Infragistics.Shared;
using System.Windows.Forms.VisualStyles;

#endregion //Using directives
namespace Infragistics.Win
{
	/// <summary>
	/// MicrosoftColorTable for VisualStudio2005
	/// </summary>
	public abstract class VisualStudioBaseColorTable : MicrosoftColorTable
	{
		#region Colors

		// Color will be indexed by fooColor[MicrosoftColorTable.currentThemeIndex]; 
		// [0] == NORMAL_THEME, [1] == BLUE_THEME, [2] == SILVER_THEME, [3] == system colors

		// NOTE: Don't forget to change wrapper property to use the VisualStudioBaseColorTable
		// version as it will return our subclassed VisualStudioBaseColorTable.
		// Also don't forget to set these members in OnRefreshNonThemeColors, as
		// they are user preference sensitive.

		private static Color[] toolbarGradientLight = new Color[] 
			{
				Color.FromArgb(251, 250, 247),
				Color.FromArgb(250, 250, 246),
				Color.FromArgb(243, 244, 250),
				Color.Empty
			};

		private static Color[] toolbarGradientDark = new Color[] 
			{
				Color.FromArgb(181, 181, 154),
				Color.FromArgb(236, 233, 217),
				Color.FromArgb(153, 151, 181),
				Color.Empty
			};

		private static Color[] mainMenuBarGradientLight = new Color[] 
			{
				Color.FromArgb(244, 244, 237),
				Color.FromArgb(250, 249, 246),
				Color.FromArgb(243, 243, 247),
				Color.Empty
			};

		private static Color[] mainMenuBarGradientDark = new Color[] 
			{
				Color.FromArgb(229, 229, 215),
				Color.FromArgb(236, 233, 216),
				Color.FromArgb(215, 215, 229),
				Color.Empty
			};

		private static Color[] dockAreaGradientLight = new Color[] 
			{
				Color.FromArgb(244, 244, 237),
				Color.FromArgb(250, 249, 246),
				Color.FromArgb(243, 243, 247),
				Color.Empty
			};

		private static Color[] dockAreaGradientDark = new Color[] 
			{
				Color.FromArgb(229, 229, 215),
				Color.FromArgb(236, 233, 216),
				Color.FromArgb(215, 215, 229),
				Color.Empty
			};

		private static Color[] quickCustomizeGradientLight = new Color[] 
			{
				Color.FromArgb(239, 238, 245),
				Color.FromArgb(239, 238, 235),
				Color.FromArgb(179, 178, 200),
				Color.Empty
			};

		private static Color[] quickCustomizeGradientDark = new Color[] 
			{
				Color.FromArgb(152, 152, 126),
				Color.FromArgb(172, 168, 153),
				Color.FromArgb(118, 116, 146),
				Color.Empty
			};

		private static Color[] popupMenuToolOpenGradientLight = new Color[] 
			{
				Color.FromArgb(251, 251, 249),
				Color.FromArgb(251, 251, 249),
				Color.FromArgb(232, 233, 241),
				Color.Empty
			};

		private static Color[] popupMenuToolOpenGradientDark = new Color[] 
			{
				Color.FromArgb(247, 245, 239),
				Color.FromArgb(247, 245, 239),
				Color.FromArgb(186, 185, 205),
				Color.Empty
			};

		private static Color[] menuIconAreaExpandedGradientLight = new Color[] 
			{
				Color.FromArgb(252, 252, 249),
				Color.FromArgb(252, 252, 249),
				Color.FromArgb(215, 215, 226),
				Color.Empty
			};

		private static Color[] menuIconAreaExpandedGradientDark = new Color[] 
			{
				Color.FromArgb(186, 186, 160),
				Color.FromArgb(237, 234, 219),
				Color.FromArgb(128, 126, 158),
				Color.Empty
			};

		private static Color[] menuIconAreaGradientLight = new Color[] 
			{
				Color.FromArgb(252, 252, 249),
				Color.FromArgb(252, 252, 249),
				Color.FromArgb(249, 249, 255),
				Color.Empty
			};

		private static Color[] menuIconAreaGradientDark = new Color[] 
			{
				Color.FromArgb(186, 186, 160),
				Color.FromArgb(237, 234, 219),
				Color.FromArgb(159, 157, 185),
				Color.Empty
			};

		private static Color[] menuExpandButtonGradientLight = new Color[] 
			{
				Color.FromArgb(252, 252, 249),
				Color.FromArgb(252, 252, 249),
				Color.FromArgb(232, 232, 241),
				Color.Empty
			};

		private static Color[] menuExpandButtonGradientDark = new Color[] 
			{
				Color.FromArgb(186, 186, 160),
				Color.FromArgb(237, 234, 219),
				Color.FromArgb(176, 174, 197),
				Color.Empty
			};

		private static Color[] menuDroppedBackColor = new Color[] 
			{
				Color.FromArgb(252, 252, 249),
				Color.FromArgb(252, 252, 249),
				Color.FromArgb(253, 250, 255),
				Color.Empty
			};

		private static Color[] highlightPressedGradientLight = new Color[] 
			{
				Color.FromArgb(225, 230, 232),
				Color.FromArgb(147, 160, 112),
				Color.FromArgb(255, 211, 142),
				Color.Empty
			};

		private static Color[] highlightPressedGradientDark = new Color[] 
			{
				Color.FromArgb(225, 230, 232),
				Color.FromArgb(147, 160, 112),
				Color.FromArgb(254, 145, 78),
				Color.Empty
			};

		private static Color[] highlightMouseDownGradientLight = new Color[] 
			{
				Color.FromArgb(152, 181, 226),
				Color.FromArgb(147, 160, 112),
				Color.FromArgb(255, 211, 142),
				Color.Empty
			};

		private static Color[] highlightMouseDownGradientDark = new Color[] 
			{
				Color.FromArgb(152, 181, 226),
				Color.FromArgb(147, 160, 112),
				Color.FromArgb(254, 145, 78),
				Color.Empty
			};

		private static Color[] highlightNotPressedGradientLight = new Color[] 
			{
				Color.FromArgb(193, 210, 238),
				Color.FromArgb(182, 198, 141),
				Color.FromArgb(255, 244, 204),
				Color.Empty
			};

		private static Color[] highlightNotPressedGradientDark = new Color[] 
			{
				Color.FromArgb(193, 210, 238),
				Color.FromArgb(182, 198, 141),
				Color.FromArgb(255, 208, 145),
				Color.Empty
			};

		private static Color[] highlightQuickCustomizeGradientLight = new Color[] 
			{
				Color.FromArgb(193, 210, 238),
				Color.FromArgb(239, 238, 235),
				Color.FromArgb(255, 248, 211),
				Color.Empty
			};

		private static Color[] highlightQuickCustomizeGradientDark = new Color[] 
			{
				Color.FromArgb(193, 210, 238),
				Color.FromArgb(172, 168, 153),
				Color.FromArgb(255, 193, 118),
				Color.Empty
			};

		private static Color[] highlightQuickCustomizeFloating = new Color[] 
			{
				Color.FromArgb(193, 210, 238),
				Color.FromArgb(182, 198, 141),
				Color.FromArgb(255, 238, 194),
				Color.Empty
			};

		private static Color[] highlightPopupMenuItem = new Color[] 
			{
				Color.FromArgb(193, 210, 238),
				Color.FromArgb(182, 198, 141),
				Color.FromArgb(255, 238, 194),
				Color.Empty
			};



		private static Color[] pressedGradientLight = new Color[] 
			{
				Color.FromArgb(225, 230, 232),
				Color.FromArgb(182, 198, 141),
				Color.FromArgb(255, 213, 140),
				Color.Empty
			};

		private static Color[] pressedGradientDark = new Color[] 
			{
				Color.FromArgb(225, 230, 232),
				Color.FromArgb(182, 198, 141),
				Color.FromArgb(255, 173, 85),
				Color.Empty
			};

		private static Color[] addRemoveHighlight = new Color[] 
			{
				Color.FromArgb(49, 106, 197),
				Color.FromArgb(147, 160, 112),
				Color.FromArgb(254, 128, 62),
				Color.Empty
			};

		private static Color[] addRemoveOpenHighlight = new Color[] 
			{
				Color.FromArgb(239, 237, 222),
				Color.FromArgb(239, 237, 222),
				Color.FromArgb(214, 211, 231),
				Color.Empty
			};

		private static Color[] toolbarUnderline = new Color[] 
			{
				Color.FromArgb(146, 146, 118),
				Color.FromArgb(239, 237, 222),
				Color.FromArgb(124, 124, 148),
				Color.Empty
			};

		private static Color[] floatingToolbarCaption = new Color[] 
			{
				Color.FromArgb(172, 168, 153),
				Color.FromArgb(172, 168, 153),
				Color.FromArgb(122, 121, 153),
				Color.Empty
			};

		private static Color[] floatingToolbarCaptionText = new Color[] 
			{
				Color.FromArgb(255, 255, 255),
				Color.FromArgb(255, 255, 255),
				Color.FromArgb(255, 255, 255),
				Color.Empty
			};

		private static Color[] toolBorder = new Color[] 
			{
				Color.FromArgb(49, 106, 197),
				Color.FromArgb(147, 160, 112),
				Color.FromArgb(75, 75, 111),
				Color.Empty
			};

		private static Color[] toolBorderMouseDown = new Color[] 
			{
				Color.FromArgb(75, 75, 111),
				Color.FromArgb(147, 160, 112),
				Color.FromArgb(75, 75, 111),
				Color.Empty
			};

		private static Color[] popupMenuBorder = new Color[] 
			{
				Color.FromArgb(138, 134, 122),
				Color.FromArgb(138, 134, 122),
				Color.FromArgb(124, 124, 148),
				Color.Empty
			};

		private static Color[] grabHandleDarkSquare = new Color[] 
			{
				Color.FromArgb(193, 190, 179),
				Color.FromArgb(193, 190, 179),
				Color.FromArgb(84, 84, 117),
				Color.Empty
			};

		private static Color[] grabHandleLightSquare = new Color[] 
			{
				Color.FromArgb(255, 255, 255),
				Color.FromArgb(255, 255, 255),
				Color.FromArgb(255, 255, 255),
				Color.Empty
			};

		private static Color[] separatorLight = new Color[] 
			{
				Color.Transparent,
				Color.Transparent,
				Color.FromArgb(255, 255, 255),
				Color.Empty
			};

		private static Color[] separatorDark = new Color[] 
			{
				Color.FromArgb(197, 194, 184),
				Color.FromArgb(197, 194, 184),
				Color.FromArgb(110, 109, 143),
				Color.Empty
			};

		private static Color[] toolbarCornerShadowLight = new Color[] 
			{
				Color.FromArgb(240, 239, 230),
				Color.FromArgb(243, 241, 231),
				Color.FromArgb(229, 229, 239),
				Color.Empty
			};

		private static Color[] toolbarCornerShadowMedium = new Color[] 
			{
				Color.FromArgb(246, 245, 242),
				Color.FromArgb(246, 245, 242),
				Color.FromArgb(215, 214, 227),
				Color.Empty
			};

		private static Color[] toolbarCornerShadowDark = new Color[] 
			{
				Color.FromArgb(197, 197, 181),
				Color.FromArgb(197, 197, 181),
				Color.FromArgb(181, 180, 197),
				Color.Empty
			};

		private static Color[] quickCustomizeOpenGradientLight = new Color[] 
			{
				Color.FromArgb(225, 230, 232),
				Color.FromArgb(194, 207, 158),
				Color.FromArgb(255, 217, 149),
				Color.Empty
			};

		private static Color[] quickCustomizeOpenGradientDark = new Color[] 
			{
				Color.FromArgb(225, 230, 232),
				Color.FromArgb(194, 207, 158),
				Color.FromArgb(254, 149, 82),
				Color.Empty
			};

		private static Color[] quickCustomizeOpenFloating = new Color[] 
			{
				Color.FromArgb(239, 237, 222),
				Color.FromArgb(239, 237, 222),
				Color.FromArgb(214, 211, 231),
				Color.Empty
			};

		private static Color[] menuItemCheckmark = new Color[] 
			{
				Color.FromArgb(225, 230, 232),
				Color.FromArgb(194, 207, 158),
				Color.FromArgb(255, 192, 111),
				Color.Empty
			};

		private static Color[] menuItemCheckmarkHighlight = new Color[] 
			{
				Color.FromArgb(49, 106, 197),
				Color.FromArgb(147, 160, 112),
				Color.FromArgb(254, 128, 62),
				Color.Empty
			};


		private static Color[] tearawayStrip = new Color[] 
			{
				Color.FromArgb(186, 186, 160),
				Color.FromArgb(237, 234, 219),
				Color.FromArgb(192, 192, 211),
				Color.Empty
			};

		private static Color[] floatingControlContainerToolbar = new Color[] 
			{
				Color.FromArgb(244, 244, 237),
				Color.FromArgb(250, 249, 246),
				Color.FromArgb(219, 218, 228),
				Color.Empty
			};

		// outlookNavPaneBorder
		private static Color[] outlookNavPaneBorder = new Color[] 
			{
				Color.FromArgb(0, 45, 150),
				Color.FromArgb(96, 128, 88),
				Color.FromArgb(124, 124, 148),
				SystemColors.ControlDark
			};

		// outlookNavPaneCurrentGroupHeaderGradientLight
		private static Color[] outlookNavPaneCurrentGroupHeaderGradientLight = new Color[] 
			{
				Color.FromArgb(89, 135, 214),
				Color.FromArgb(175, 192, 130),
				Color.FromArgb(168, 167, 191),
				SystemColors.ControlDark
			};

		// outlookNavPaneCurrentGroupHeaderGradientDark
		private static Color[] outlookNavPaneCurrentGroupHeaderGradientDark = new Color[] 
			{
				Color.FromArgb(7, 59, 150),
				Color.FromArgb(99, 122, 68),
				Color.FromArgb(112, 111, 145),
				SystemColors.ControlDark
			};

		// outlookNavPaneCurrentGroupHeaderText
		private static Color[] outlookNavPaneCurrentGroupHeaderForecolor = new Color[] 
			{
				Color.FromArgb(255, 255, 255),
				Color.FromArgb(255, 255, 255),
				Color.FromArgb(255, 255, 255),
				Color.White
			};

		// outlookNavPaneSelectedGroupHeaderGradientLight 
		private static Color[] outlookNavPaneSelectedGroupHeaderGradientLight = new Color[] 
			{
				Color.FromArgb(251, 230, 148),
				Color.FromArgb(251, 230, 148),
				Color.FromArgb(251, 230, 148),
				Color.Empty
			};

		// outlookNavPaneSelectedGroupHeaderGradientDark 
		private static Color[] outlookNavPaneSelectedGroupHeaderGradientDark = new Color[] 
			{
				Color.FromArgb(238, 149, 21),
				Color.FromArgb(238, 149, 21),
				Color.FromArgb(238, 149, 21),
				Color.Empty
			};

		// outlookNavPaneSelectedGroupHeaderForeColor
		private static Color[] outlookNavPaneSelectedGroupHeaderForecolor = new Color[]
			{
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				Color.Black
			};

		// outlookNavPaneHotGroupHeaderGradientLight 
		private static Color[] outlookNavPaneHotGroupHeaderGradientLight = new Color[] 
			{
				Color.FromArgb(255, 255, 220),
				Color.FromArgb(255, 255, 220),
				Color.FromArgb(255, 255, 220),
				Color.Empty
			};

		// outlookNavPaneHotGroupHeaderGradientDark
		private static Color[] outlookNavPaneHotGroupHeaderGradientDark = new Color[] 
			{
				Color.FromArgb(247, 192, 91),
				Color.FromArgb(247, 192, 91),
				Color.FromArgb(247, 192, 91),
				Color.Empty
			};

		// outlookNavPaneHotGroupHeaderForeColor
		private static Color[] outlookNavPaneHotGroupHeaderForecolor = new Color[]
			{
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				Color.Black
			};

		// outlookNavPanePressedGroupHeaderGradientLight 
		private static Color[] outlookNavPanePressedGroupHeaderGradientLight = new Color[] 
			{
				Color.FromArgb(247, 218, 124),
				Color.FromArgb(247, 218, 124),
				Color.FromArgb(247, 218, 124),
				Color.Empty
			};

		// outlookNavPanePressedGroupHeaderGradientDark 
		private static Color[] outlookNavPanePressedGroupHeaderGradientDark = new Color[] 
			{
				Color.FromArgb(232, 127, 8),
				Color.FromArgb(232, 127, 8),
				Color.FromArgb(232, 127, 8),
				Color.Empty
			};

		// outlookNavPanePressedGroupHeaderForecolor
		private static Color[] outlookNavPanePressedGroupHeaderForecolor = new Color[]
			{
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				SystemColors.HighlightText
			};


		// outlookNavPaneGroupHeaderGradientLight
		private static Color[] outlookNavPaneGroupHeaderGradientLight = new Color[] 
			{
				Color.FromArgb(203, 225, 252),
				Color.FromArgb(234, 240, 207),
				Color.FromArgb(225, 226, 236),
				SystemColors.ControlLightLight
			};

		// outlookNavPaneGroupHeaderGradientDark
		private static Color[] outlookNavPaneGroupHeaderGradientDark = new Color[] 
			{
				Color.FromArgb(125, 165, 224),
				Color.FromArgb(177, 192, 140),
				Color.FromArgb(149, 147, 177),
				SystemColors.Control
			};

		// outlookNavPaneGroupHeaderForecolor
		private static Color[] outlookNavPaneGroupHeaderForecolor = new Color[]
			{
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				SystemColors.ControlText
			};

		// outlookNavPaneSplitterGradientLight
		private static Color[] outlookNavPaneSplitterGradientLight = new Color[] 
			{
				Color.FromArgb(89, 135, 214),
				Color.FromArgb(120, 142, 111),
				Color.FromArgb(168, 167, 191),
				SystemColors.Control
			};
 
		// outlookNavPaneSplitterGradientDark
		private static Color[] outlookNavPaneSplitterGradientDark = new Color[] 
			{
				Color.FromArgb(14, 66, 156),
				Color.FromArgb(73, 91, 67),
				Color.FromArgb(119, 118, 151),
				SystemColors.ControlDark
			};
	
		// outlookNavPaneSplitterDarkSquare
		private static Color[] outlookNavPaneSplitterDarkSquare = new Color[] 
			{
				Color.FromArgb(40, 50, 71),
				Color.FromArgb(40, 50, 71),
				Color.FromArgb(40, 50, 71),
				Color.FromArgb(40, 50, 71)
			};

		// outlookNavPaneSplitterLightSquare
		private static Color[] outlookNavPaneSplitterLightSquare = new Color[] 
			{
				Color.FromArgb(249, 249, 251),
				Color.FromArgb(249, 249, 251),
				Color.FromArgb(249, 249, 251),
				Color.FromArgb(249, 249, 251)
			};
	
		// outlookNavPaneSplitterMiddleSquare
		private static Color[] outlookNavPaneSplitterMiddleSquare = new Color[] 
			{
				Color.FromArgb(97, 116, 152),
				Color.FromArgb(97, 116, 152),
				Color.FromArgb(97, 116, 152),
				Color.FromArgb(97, 116, 152)
			};

		// outlookNavPaneItemAreaBackcolor
		private static Color[] outlookNavPaneItemAreaBackcolor = new Color[] 
			{
				Color.FromArgb(255, 255, 255),
				Color.FromArgb(255, 255, 255),
				Color.FromArgb(255, 255, 255),
				Color.FromArgb(255, 255, 255)
			};

		// outlookNavPaneSelectedOverflowButtonGradientLight 
		private static Color[] outlookNavPaneSelectedOverflowButtonGradientLight = new Color[] 
			{
				Color.FromArgb(251, 230, 148),
				Color.FromArgb(251, 230, 148),
				Color.FromArgb(251, 230, 148),
				Color.Empty
			};

		// outlookNavPaneSelectedOverflowButtonGradientDark 
		private static Color[] outlookNavPaneSelectedOverflowButtonGradientDark = new Color[] 
			{
				Color.FromArgb(238, 149, 21),
				Color.FromArgb(238, 149, 21),
				Color.FromArgb(238, 149, 21),
				Color.Empty
			};

		// outlookNavPaneHotOverflowButtonGradientLight 
		private static Color[] outlookNavPaneHotOverflowButtonGradientLight = new Color[] 
			{
				Color.FromArgb(255, 255, 220),
				Color.FromArgb(255, 255, 220),
				Color.FromArgb(255, 255, 220),
				Color.Empty
			};

		// outlookNavPaneHotOverflowButtonGradientDark
		private static Color[] outlookNavPaneHotOverflowButtonGradientDark = new Color[] 
			{
				Color.FromArgb(247, 192, 91),
				Color.FromArgb(247, 192, 91),
				Color.FromArgb(247, 192, 91),
				Color.Empty
			};

		// outlookNavPanePressedOverflowButtonGradientLight 
		private static Color[] outlookNavPanePressedOverflowButtonGradientLight = new Color[] 
			{
				Color.FromArgb(247, 218, 124),
				Color.FromArgb(247, 218, 124),
				Color.FromArgb(247, 218, 124),
				Color.Empty
			};

		// outlookNavPanePressedOverflowButtonGradientDark 
		private static Color[] outlookNavPanePressedOverflowButtonGradientDark = new Color[] 
			{
				Color.FromArgb(232, 127, 8),
				Color.FromArgb(232, 127, 8),
				Color.FromArgb(232, 127, 8),
				Color.Empty
			};

		// outlookNavPaneOverflowButtonBackcolor
		private static Color[] outlookNavPaneOverflowButtonBackcolor = new Color[] 
			{
				Color.Transparent,
				Color.Transparent,
				Color.Transparent,
				Color.Transparent
			};
				
		private static Color[] outlookNavPaneLabelItemGradientLight = new Color[]
			{
				Color.FromArgb(196, 218, 250),
				Color.FromArgb(242, 241, 228),
				Color.FromArgb(243, 243, 247),
				Color.Empty
			};

		private static Color[] outlookNavPaneLabelItemGradientDark = new Color[]
			{
				Color.FromArgb(160, 191, 245),
				Color.FromArgb(218, 218, 170),
				Color.FromArgb(216, 216, 230),
				SystemColors.Control
			};


		private static Color[] outlookNavPaneItemWithNoImageForeColor = new Color[]
			{
				Color.FromArgb(0, 61, 178),
				Color.FromArgb(0, 61, 178),
				Color.FromArgb(0, 61, 178),
				Color.FromArgb(0, 0, 255)
			};


		private static Color[] toolboxGroupHeaderBackColor = new Color[]
			{
				Color.FromArgb(196, 193, 176),
				Color.FromArgb(222, 227, 206),
				Color.FromArgb(223, 224, 227),
				Color.Empty
			};

		private static Color[] toolboxGroupHeaderGradientLight = new Color[]
			{
				Color.FromArgb(219, 217, 200),
				Color.FromArgb(223, 228, 209),
				Color.FromArgb(235, 236, 234),
				Color.Empty
			};

		private static Color[] toolboxItemAreaGradientDark = new Color[]
			{
				Color.FromArgb(228, 225, 208),
				Color.FromArgb(228, 225, 207),
				Color.FromArgb(216, 213, 218),
				Color.Empty
			};

		private static Color[] toolboxItemAreaGradientLight = new Color[]
			{
				Color.FromArgb(243, 241, 230),
				Color.FromArgb(243, 241, 230),
				Color.FromArgb(233, 232, 237),
				Color.Empty
			};

		private static Color[] toolboxItemCheckedBackColor = new Color[]
			{
				Color.FromArgb(225, 230, 232),
				Color.FromArgb(194, 207, 158),
				Color.FromArgb(255, 192, 111),
				Color.Empty
			};

		private static Color[] toolboxItemHotTrackingBackColor = new Color[]
			{
				Color.FromArgb(193, 210, 238),
				Color.FromArgb(182, 198, 141),
				Color.FromArgb(255, 238, 194),
				Color.Empty
			};

		private static Color[] toolboxItemHotTrackingAndCheckedBackColor = new Color[]
			{
				Color.FromArgb(152, 181, 226),
				Color.FromArgb(147, 160, 112),
				Color.FromArgb(254, 128, 62),
				Color.Empty
			};
		
		private static Color[] toolboxItemBorderColor = new Color[]
			{
				Color.FromArgb(49, 106, 197),
				Color.FromArgb(147, 160, 112),
				Color.FromArgb(75, 75, 111),
				Color.Empty
			};
	
		// dockManagerCaptionInactiveGradientDark
		private static Color[] dockManagerCaptionInactiveGradientDark = new Color[] 
			{
				Color.FromArgb(204, 199, 186),
				Color.FromArgb(204, 199, 186),
				Color.FromArgb(240, 240, 245),
				SystemColors.InactiveCaption
			};

		// dockManagerCaptionInactiveGradientLight
		private static Color[] dockManagerCaptionInactiveGradientLight = new Color[] 
			{
				Color.FromArgb(204, 199, 186),
				Color.FromArgb(204, 199, 186),
				Color.FromArgb(240, 240, 245),
				Color.Transparent
			};


		// dockManagerCaptionTextActive
		private static Color[] dockManagerCaptionTextActive = new Color[] 
			{
				Color.FromArgb(255, 255, 255),
				Color.FromArgb(255, 255, 255),
				Color.FromArgb(0, 0, 0),
				SystemColors.ActiveCaptionText
			};

		// dockManagerCaptionTextInactive
		private static Color[] dockManagerCaptionTextInactive = new Color[] 
			{
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				SystemColors.InactiveCaptionText
			};


		// dockManagerTabGradientDark
		private static Color[] dockManagerTabGradientDark = new Color[] 
			{
				Color.FromArgb(236, 233, 215),
				Color.FromArgb(236, 233, 215),
				Color.FromArgb(242, 242, 247),
				SystemColors.Control
			};

		// dockManagerTabGradientLight
		private static Color[] dockManagerTabGradientLight = new Color[] 
			{
				Color.FromArgb(254, 253, 253),
				Color.FromArgb(254, 253, 253),
				Color.FromArgb(254, 254, 254),
				SystemColors.Control
			};

		// dockManagerCaptionActiveGradientDark
		private static Color[] dockManagerCaptionActiveGradientDark = new Color[] 
			{
				Color.FromArgb(49, 106, 197),
				Color.FromArgb(145, 160, 117),
				Color.FromArgb(166, 165, 191),
				SystemColors.ActiveCaption
			};

		// dockManagerCaptionActiveGradientLight
		private static Color[] dockManagerCaptionActiveGradientLight = new Color[] 
			{
				Color.FromArgb(59, 128, 237),
				Color.FromArgb(182, 195, 146),
				Color.FromArgb(211, 212, 221),
				Color.Transparent
			};

		// dockManagerTabAreaGradientDark
		private static Color[] dockManagerTabAreaGradientDark = new Color[] 
			{
				Color.FromArgb(234, 234, 223),
				Color.FromArgb(239, 237, 224),
				Color.FromArgb(222, 222, 223),
				SystemColors.Control
			};

		// dockManagerTabAreaGradientLight
		private static Color[] dockManagerTabAreaGradientLight = new Color[] 
			{
				Color.FromArgb(246, 246, 241),
				Color.FromArgb(248, 246, 241),
				Color.FromArgb(239, 239, 244),
				Color.Empty
			};

		// dockManagerTabBorder
		private static Color[] dockManagerTabBorder = new Color[] 
			{
				Color.FromArgb(172, 172, 153),
				Color.FromArgb(172, 172, 153),
				Color.FromArgb(157, 157, 161),
				SystemColors.ControlDark
			};

		// tabGradientLight
		private static Color[] tabGradientLight = new Color[] 
			{
				Color.FromArgb(254, 253, 253),
				Color.FromArgb(254, 253, 253),
				Color.FromArgb(254, 254, 254),
				SystemColors.Control
			};

		// tabGradientDark
		private static Color[] tabGradientDark = new Color[] 
			{
				Color.FromArgb(240, 238, 225),
				Color.FromArgb(240, 238, 225),
				Color.FromArgb(245, 245, 248),
				SystemColors.Control
			};

		// tabBorderColor
		private static Color[] tabBorderColor = new Color[] 
			{
				Color.FromArgb(172, 168, 153),
				Color.FromArgb(172, 168, 153),
				Color.FromArgb(157, 157, 161),
				SystemColors.ControlDark
			};

		// tabSelectedBorderColor
		private static Color[] tabSelectedBorderColor = new Color[] 
			{
				Color.FromArgb(127, 157, 185),
				Color.FromArgb(127, 157, 185),
				Color.FromArgb(127, 157, 185),
				SystemColors.ControlDark
			};

		// dropdownButtonGradientLight
		private static Color[] dropdownButtonGradientLight = new Color[] 
			{
				Color.FromArgb(248, 248, 242),
				Color.FromArgb(248, 248, 242),
				Color.FromArgb(237, 237, 245),
				SystemColors.Control
			};

		// dropdownButtonGradientDark
		private static Color[] dropdownButtonGradientDark = new Color[] 
			{
				Color.FromArgb(205, 204, 184),
				Color.FromArgb(240, 237, 224),
				Color.FromArgb(179, 178, 201),
				SystemColors.Control
			};

		// taskPaneScrollButton
		private static Color[] taskPaneScrollButton = new Color[] 
			{
				Color.FromArgb(229, 229, 215),
				Color.FromArgb(236, 233, 216),
				Color.FromArgb(192, 192, 211),
				Color.Empty
			};

		// taskPaneScrollButtonBorder
		private static Color[] taskPaneScrollButtonBorder = new Color[] 
			{
				Color.FromArgb(172, 168, 153),
				Color.FromArgb(172, 168, 153),
				Color.FromArgb(165, 172, 178),
				Color.Empty
			};

		// highlightTaskPaneScrollButton
		private static Color[] highlightTaskPaneScrollButton = new Color[] 
			{
				Color.FromArgb(152, 181, 226),
				Color.FromArgb(182, 198, 141),
				Color.FromArgb(255, 238, 194),
				Color.Empty
			};

		// highlightTaskPaneScrollButtonBorder
		private static Color[] highlightTaskPaneScrollButtonBorder = new Color[] 
			{
				Color.FromArgb(49, 106, 197),
				Color.FromArgb(147, 160, 112),
				Color.FromArgb(75, 75, 111),
				Color.Empty
			};


		// taskPaneBorder
		private static Color[] taskPaneBorder = new Color[] 
			{
				Color.FromArgb(244, 244, 237),
				Color.FromArgb(250, 249, 246),
				Color.FromArgb(255, 255, 255),
				Color.Empty
			};

		// taskPaneContentArea
		private static Color[] taskPaneContentArea = new Color[] 
			{
				Color.FromArgb(244, 244, 237),
				Color.FromArgb(250, 249, 246),
				Color.FromArgb(238, 238, 244),
				Color.Empty
			};

		// taskPaneNavigationArea
		private static Color[] taskPaneNavigationArea = new Color[] 
			{
				Color.FromArgb(152, 152, 130),
				Color.FromArgb(172, 168, 153),
				Color.FromArgb(122, 121, 153),
				Color.Empty
			};

		// taskPaneNavigationToolSeparatorDark
		private static Color[] taskPaneNavigationToolSeparatorDark = new Color[] 
			{
				Color.FromArgb(197, 194, 185),
				Color.FromArgb(197, 194, 184),
				Color.FromArgb(147, 145, 176),
				Color.Empty
			};

		// taskPaneNavigationToolSeparatorLight
		private static Color[] taskPaneNavigationToolSeparatorLight = new Color[] 
			{
				Color.FromArgb(255, 255, 255),
				Color.FromArgb(255, 255, 255),
				Color.FromArgb(225, 226, 236),
				Color.Empty
			};

		// taskPaneActiveCaptionLight
		private static Color[] taskPaneActiveCaptionLight = new Color[] 
			{
				Color.FromArgb(152, 181, 226),
				Color.FromArgb(182, 198, 141),
				Color.FromArgb(255, 213, 140),
				Color.Empty
			};

		// taskPaneActiveCaptionDark
		private static Color[] taskPaneActiveCaptionDark = new Color[] 
			{
				Color.FromArgb(152, 181, 226),
				Color.FromArgb(182, 198, 141),
				Color.FromArgb(255, 213, 140),
				Color.Empty
			};

		// highlightNotPressedTaskPaneNavigationAreaButton
		private static Color[] highlightNotPressedTaskPaneNavigationAreaButton = new Color[]
			{
				Color.FromArgb(255, 203, 136),
				Color.FromArgb(255, 203, 136),
				Color.FromArgb(255, 203, 136),
				Color.Empty
			};

		// highlightPressedTaskPaneNavigationAreaButton
		private static Color[] highlightPressedTaskPaneNavigationAreaButton = new Color[]
			{
				Color.FromArgb(255, 223, 154),
				Color.FromArgb(255, 223, 154),
				Color.FromArgb(255, 223, 154),
				Color.Empty
			};

		
		// mainMenuToolDisabledForecolor
		private static Color[] mainMenuToolDisabledForecolor = new Color[] 
			{
				Color.FromArgb(180, 177, 163),
				Color.FromArgb(180, 177, 163),
				Color.FromArgb(141, 141, 141),
				SystemColors.ControlDark
			};

		// mainMenuToolForeColor
		private static Color[] mainMenuToolForecolor = new Color[] 
			{
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				SystemColors.ControlText
			};

		// mainMenuToolHighlightForecolor
		private static Color[] mainMenuToolHighlightForecolor = new Color[] 
			{
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				SystemColors.MenuText
			};


		// mainMenuToolHighlightPressedForecolor
		private static Color[] mainMenuToolHighlightPressedForecolor = new Color[] 
			{
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(255, 255, 255),
				Color.FromArgb(0, 0, 0),
				SystemColors.HighlightText
			};



		// popupMenuToolOpenForecolor
		private static Color[] popupMenuToolOpenForecolor = new Color[] 
			{
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				SystemColors.ControlText
			};


		// toolDisabledForecolor
		private static Color[] toolDisabledForecolor = new Color[] 
			{
				Color.FromArgb(180, 177, 163),
				Color.FromArgb(180, 177, 163),
				Color.FromArgb(141, 141, 141),
				SystemColors.ControlDark
			};

		// toolForecolor
		private static Color[] toolForecolor = new Color[] 
			{
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				SystemColors.ControlText
			};

		// toolHighlightForecolor
		private static Color[] toolHighlightForecolor = new Color[] 
			{
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(0, 0, 0),
				SystemColors.MenuText
			};

		// toolHighlightPressedForecolor
		private static Color[] toolHighlightPressedForecolor = new Color[] 
			{
				Color.FromArgb(0, 0, 0),
				Color.FromArgb(255, 255, 255),
				Color.FromArgb(0, 0, 0),
				SystemColors.HighlightText
			};



		// toolTipBorder
		private static Color[] toolTipBorder = new Color[] 
			{
				SystemColors.WindowFrame,
				SystemColors.WindowFrame,
				SystemColors.WindowFrame,
				SystemColors.WindowFrame
			};

		// toolTipGradientLight
		private static Color[] toolTipGradientLight = new Color[] 
			{
				SystemColors.Info,
				SystemColors.Info,
				SystemColors.Info,
				SystemColors.Info
			};

		// toolTipGradientDark
		private static Color[] toolTipGradientDark = new Color[] 
			{
				SystemColors.Info,
				SystemColors.Info,
				SystemColors.Info,
				SystemColors.Info
			};

		// toolTipForecolor
		private static Color[] toolTipForecolor = new Color[] 
			{
				SystemColors.InfoText,
				SystemColors.InfoText,
				SystemColors.InfoText,
				SystemColors.InfoText
			};

		#endregion Colors

		#region Member variables

		// Index of the system color based entries in the color arrays
		private const int SystemThemeIndex = 3;

		private const int MetallicThemeIndex = 4;

		private const int ManagedThemeIndex = 5;

		internal bool isNonThemeRefreshNeeded;

		#endregion Member variables

		#region Constructor
		internal VisualStudioBaseColorTable()
		{
			// Flag the user preference sensitive colors so that they
			// are calculated on the next refresh
			// 
			this.isNonThemeRefreshNeeded = true;
			MicrosoftColorTable.NonThemeColorsRefreshNeeded += new System.EventHandler(OnRefreshNonThemeColors);

			// Attach to the system user preference change event to be notified
			// when the system colors have been changed
			//
			try
			{
				this.InitUserPreferenceChanged();
			}
			catch 
			{
			}
		}
		#endregion Constructor 

		#region Helper methods

		internal Color GetColorAtIndex( Color[] colors, int currentThemeIndex )
		{
			if (colors.Length == 4)
			{
				// Map the theme indexes that have no entry of their own
				// onto the ones the arrays hold
				if (currentThemeIndex == MetallicThemeIndex)
					currentThemeIndex = VisualStudio2005ColorTable.BLUE_THEME;

				if (currentThemeIndex == ManagedThemeIndex)
					currentThemeIndex = SystemThemeIndex;
			}

			return colors[currentThemeIndex];
		}


		#endregion Helper methods

		#region Inits

		private void InitUserPreferenceChanged( )
		{
			// Attach to the static event ...
			Microsoft.Win32.SystemEvents.UserPreferenceChanged += new Microsoft.Win32.UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
		}
		#endregion Inits

		#region On Spy Event Handlers

		private void OnUserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
		{
			if (e.Category != Microsoft.Win32.UserPreferenceCategory.Color)
				return;

			// Flag the user preference sensitive colors so that they
			// are recalculated on the next refresh
			// 
			this.isNonThemeRefreshNeeded = true;
		}

		internal virtual void OnRefreshNonThemeColors(object sender, System.EventArgs e)
		{
			// Always return if isNonThemeRefreshNeeded is false
			//
			if (this.isNonThemeRefreshNeeded == false)
				return;

			this.isNonThemeRefreshNeeded = false;

			toolbarGradientLight[SystemThemeIndex] = CombineRgbColors( SystemColors.Window, .8m, SystemColors.Control, .2m );
			toolbarGradientDark[SystemThemeIndex] = CombineRgbColors(SystemColors.Window, .16m, SystemColors.Control, .84m);

			mainMenuBarGradientLight[SystemThemeIndex] = CombineRgbColors( SystemColors.Window, .8m, SystemColors.Control, .2m );
			mainMenuBarGradientDark[SystemThemeIndex] = SystemColors.Control;

			dockAreaGradientLight[SystemThemeIndex] = CombineRgbColors( SystemColors.Window, .8m, SystemColors.Control, .2m );
			dockAreaGradientDark[SystemThemeIndex] = SystemColors.Control;

			quickCustomizeGradientLight[SystemThemeIndex] = CombineRgbColors( SystemColors.Window, .8m, SystemColors.ControlDark, .2m );
			quickCustomizeGradientDark[SystemThemeIndex] = SystemColors.ControlDark;

			popupMenuToolOpenGradientLight[SystemThemeIndex] = CombineRgbColors( SystemColors.Window, .855m, SystemColors.Control, .145m );
			popupMenuToolOpenGradientDark[SystemThemeIndex] = CombineRgbColors( SystemColors.Window, .58m, SystemColors.Control, .42m );

			menuIconAreaExpandedGradientLight[SystemThemeIndex] = CombineRgbColors( SystemColors.Window, .40m, SystemColors.Control, .60m );
			menuIconAreaExpandedGradientDark[SystemThemeIndex] = CombineRgbColors( SystemColors.Window, .09m, SystemColors.Control, .91m );

			menuIconAreaGradientLight[SystemThemeIndex] = CombineRgbColors( SystemColors.Window, .855m, SystemColors.Control, .145m );
			menuIconAreaGradientDark[SystemThemeIndex] = CombineRgbColors( SystemColors.Window, .075m, SystemColors.Control, .925m );

			menuExpandButtonGradientLight[SystemThemeIndex] = CombineRgbColors( SystemColors.Window, .86m, SystemColors.Control, .14m );
			menuExpandButtonGradientDark[SystemThemeIndex] = CombineRgbColors( SystemColors.Window, .525m, SystemColors.Control, .475m );

			menuDroppedBackColor[SystemThemeIndex] = CombineRgbColors( SystemColors.Control, .145m, SystemColors.Window, .855m );

			highlightPressedGradientLight[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightMouseDown;
			highlightPressedGradientDark[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightMouseDown;

			highlightMouseDownGradientLight[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightMouseDown;
			highlightMouseDownGradientDark[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightMouseDown;

			highlightNotPressedGradientLight[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightMouseOver;
			highlightNotPressedGradientDark[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightMouseOver;

			Color c = CombineRgbColors( SystemColors.Window, .7m, SystemColors.Highlight, .3m );
			highlightQuickCustomizeGradientLight[SystemThemeIndex] = c;
			highlightQuickCustomizeGradientDark[SystemThemeIndex] = c;

			highlightQuickCustomizeFloating[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightMouseOver;
			highlightPopupMenuItem[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightMouseOver;

			pressedGradientLight[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightStateToolPressed; 
			pressedGradientDark[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightStateToolPressed;

			addRemoveHighlight[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightMouseOver;

			addRemoveOpenHighlight[SystemThemeIndex] = CombineRgbColors( SystemColors.Control, .86m, SystemColors.Window, .14m );

			toolbarUnderline[SystemThemeIndex] = CombineRgbColors( SystemColors.ControlDark, .7m, SystemColors.Window, .30m );

			floatingToolbarCaption[SystemThemeIndex] = SystemColors.ControlDark;

			floatingToolbarCaptionText[SystemThemeIndex] = SystemColors.ControlLightLight;

			toolBorder[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightBorder;
			popupMenuBorder[SystemThemeIndex] = CombineRgbColors( SystemColors.ControlDark, .8m, SystemColors.ControlText, .2m );

			grabHandleDarkSquare[SystemThemeIndex] = CombineRgbColors( SystemColors.ControlDark, .75m, SystemColors.Window, .25m );

			separatorLight[SystemThemeIndex] = System.Drawing.Color.White;
			separatorDark[SystemThemeIndex] = CombineRgbColors( SystemColors.ControlDark, .7m, SystemColors.Window, .3m ); 

			toolbarCornerShadowLight[SystemThemeIndex] = CombineRgbColors( SystemColors.Control, .6m, SystemColors.Window, .4m );
			toolbarCornerShadowMedium[SystemThemeIndex] = CombineRgbColors( SystemColors.Control, .1m, SystemColors.Window, .40m, SystemColors.ControlDark, .50m );
			toolbarCornerShadowDark[SystemThemeIndex] = CombineRgbColors( SystemColors.Control, .1m, SystemColors.Window, .55m, SystemColors.ControlDark, .35m );

			c = CombineRgbColors( SystemColors.Control, .42m, SystemColors.Window, .48m, SystemColors.Highlight, .1m );
			quickCustomizeOpenGradientLight[SystemThemeIndex] = c;
			quickCustomizeOpenGradientDark[SystemThemeIndex] = c;
			quickCustomizeOpenFloating[SystemThemeIndex] = CombineRgbColors( SystemColors.Control, .84m, SystemColors.Window, .16m );
			
			menuItemCheckmark[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightStateToolPressed;
			menuItemCheckmarkHighlight[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightMouseOver;

			tearawayStrip[SystemThemeIndex] = CombineRgbColors( SystemColors.Control, .84m, SystemColors.Window, .16m );

			floatingControlContainerToolbar[SystemThemeIndex] = CombineRgbColors( SystemColors.Control, .86m, SystemColors.Window, .14m );

			// Outlook navigation pane colors
			outlookNavPaneSelectedGroupHeaderGradientLight[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightStateToolPressed;
			outlookNavPaneSelectedGroupHeaderGradientDark[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightStateToolPressed;

			outlookNavPaneHotGroupHeaderGradientLight[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightMouseOver;
			outlookNavPaneHotGroupHeaderGradientDark[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightMouseOver;

			outlookNavPanePressedGroupHeaderGradientLight[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightMouseDown;
			outlookNavPanePressedGroupHeaderGradientDark[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightMouseDown;

			outlookNavPanePressedOverflowButtonGradientLight[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightMouseDown;
			outlookNavPanePressedOverflowButtonGradientDark[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightMouseDown;

			outlookNavPaneHotOverflowButtonGradientLight[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightMouseOver;
			outlookNavPaneHotOverflowButtonGradientDark[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightMouseOver;

			outlookNavPaneSelectedOverflowButtonGradientLight[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightStateToolPressed;
			outlookNavPaneSelectedOverflowButtonGradientDark[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightStateToolPressed;

			outlookNavPaneLabelItemGradientLight[SystemThemeIndex] = toolbarGradientLight[SystemThemeIndex];

			// Toolbox specific colors
			toolboxGroupHeaderGradientLight[SystemThemeIndex] = SystemColors.ControlDark;
			toolboxGroupHeaderBackColor[SystemThemeIndex] = SystemColors.Control;
			
			toolboxItemAreaGradientDark[SystemThemeIndex] = SystemColors.ControlDark;
			toolboxItemAreaGradientLight[SystemThemeIndex] = SystemColors.ControlLightLight;

			toolboxItemCheckedBackColor[SystemThemeIndex] = CombineRgbColors(SystemColors.Control, 0.84m, SystemColors.Window, 0.16m);
			toolboxItemHotTrackingBackColor[SystemThemeIndex] = CombineRgbColors(SystemColors.Highlight, 0.29m, SystemColors.Window, 0.71m);
			toolboxItemHotTrackingAndCheckedBackColor[SystemThemeIndex] = CombineRgbColors(SystemColors.Highlight, 0.49m, SystemColors.Window, 0.51m);
			toolboxItemBorderColor[SystemThemeIndex] = SystemColors.Highlight;

			// Dock manager specific colors
			dockManagerTabAreaGradientLight[SystemThemeIndex] =
				CombineRgbColors(SystemColors.ControlLight, .2m, SystemColors.ControlLightLight, .8m);

			// TabControl specific colors
			dropdownButtonGradientLight[SystemThemeIndex] = CombineRgbColors(SystemColors.Window, .68m, SystemColors.Control, .32m);
			dropdownButtonGradientDark[SystemThemeIndex] = CombineRgbColors(SystemColors.Window, .21m, SystemColors.Control, .79m);

			// TaskPane specific colors
			taskPaneScrollButton[SystemThemeIndex] = SystemColors.Control;
			taskPaneScrollButtonBorder[SystemThemeIndex] = SystemColors.ControlDark;

			highlightTaskPaneScrollButton[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightMouseOver;
			highlightTaskPaneScrollButtonBorder[SystemThemeIndex] = Infragistics.Shared.XPItemColor.HighlightBorder;

			taskPaneBorder[SystemThemeIndex] = CombineRgbColors(SystemColors.Control, 0.5m, SystemColors.Window, 0.5m);
			taskPaneContentArea[SystemThemeIndex] = CombineRgbColors(SystemColors.Control, 0.5m, SystemColors.Window, 0.5m);
			taskPaneNavigationArea[SystemThemeIndex] = CombineRgbColors(SystemColors.ControlDark, .7m, SystemColors.Window, .3m); 
			taskPaneNavigationToolSeparatorDark[SystemThemeIndex] = SystemColors.Control;
			taskPaneNavigationToolSeparatorLight[SystemThemeIndex] = CombineRgbColors(SystemColors.Control, 0.5m, SystemColors.Window, 0.5m);

			taskPaneActiveCaptionLight[SystemThemeIndex] = pressedGradientLight[SystemThemeIndex];
			taskPaneActiveCaptionDark[SystemThemeIndex] = pressedGradientDark[SystemThemeIndex];

			// TaskPane navigation area colors
			highlightNotPressedTaskPaneNavigationAreaButton[SystemThemeIndex] = 
				CombineRgbColors(SystemColors.Window, 0.7m, SystemColors.Highlight, 0.3m);
			highlightPressedTaskPaneNavigationAreaButton[SystemThemeIndex] = 
				CombineRgbColors(SystemColors.Window, 0.6m, SystemColors.Highlight, 0.4m);
		}

		#endregion On Spy Event Handlers 

		#region Color combining related helpers

		private static Color CombineRgbColors( Color color1, decimal percent1, Color color2, decimal percent2 )
		{
			return DrawUtility.CombineRgbColors( color1, percent1, color2, percent2 );
		}

		private static Color CombineRgbColors( Color color1, decimal percent1, Color color2, decimal percent2, Color color3, decimal percent3 )
		{
			return DrawUtility.CombineRgbColors( color1, percent1, color2, percent2, color3, percent3 );
		}

		#endregion Color combining related helpers

		#region Color properties

		// AddRemoveHighlight
		/// <summary>
		/// Returns the Add Remove Highlight color of Visual Studio 2005.
		/// </summary>
		public override Color AddRemoveHighlight
		{
			get { return this.GetColorAtIndex( addRemoveHighlight, this.CurrentThemeIndex );	}
		}

		// AddRemoveOpenHighlight
		/// <summary>
		/// Returns the Add Remove Open Highlight color of Visual Studio 2005.
		/// </summary>
		public override Color AddRemoveOpenHighlight
		{
			get { return this.GetColorAtIndex( addRemoveOpenHighlight, this.CurrentThemeIndex ); }
		}

		// DockAreaGradientLight
		/// <summary>
		/// Returns the Dock Area Gradient Light color of Visual Studio 2005.
		/// </summary>
		public override Color DockAreaGradientLight
		{
			get { return this.GetColorAtIndex( dockAreaGradientLight, this.CurrentThemeIndex ); }
		}

		// DockAreaGradientDark
		/// <summary>
		/// Returns the Dock Area Gradient Dark color of Visual Studio 2005.
		/// </summary>
		public override Color DockAreaGradientDark
		{
			get { return this.GetColorAtIndex( dockAreaGradientDark, this.CurrentThemeIndex ); }
		}

		// FloatingControlContainerToolbar
		/// <summary>
		/// Returns the Floating Control Container Toolbar color of Visual Studio 2005.
		/// </summary>
		public override Color FloatingControlContainerToolbar
		{
			get { return this.GetColorAtIndex( floatingControlContainerToolbar, this.CurrentThemeIndex ); }
		}

		// FloatingToolbarCaption
		/// <summary>
		/// Returns the Floating Control Container Toolbar Caption color of Visual Studio 2005.
		/// </summary>
		public override Color FloatingToolbarCaption
		{
			get { return this.GetColorAtIndex( floatingToolbarCaption, this.CurrentThemeIndex ); }
		}

		// FloatingToolbarCaptionText
		/// <summary>
		/// Returns the Floating Control Container Toolbar Caption Text color of Visual Studio 2005.
		/// </summary>
		public override Color FloatingToolbarCaptionText
		{
			get { return this.GetColorAtIndex( floatingToolbarCaptionText, this.CurrentThemeIndex ); }
		}

		// GrabHandleDarkSquare
		/// <summary>
		/// Returns the Grab Handle Dark color of Visual Studio 2005.
		/// </summary>
		public override Color GrabHandleDarkSquare
		{
			get { return this.GetColorAtIndex( grabHandleDarkSquare, this.CurrentThemeIndex ); }
		}

		// GrabHandleLightSquare
		/// <summary>
		/// Returns the Grab Handle Light color of Visual Studio 2005.
		/// </summary>
		public override Color GrabHandleLightSquare
		{
			get { return this.GetColorAtIndex( grabHandleLightSquare, this.CurrentThemeIndex ); }
		}

		// HighlightMouseDownGradientLight
		/// <summary>
		/// Returns the HighlightMouseDownGradientLight color of Visual Studio 2005.
		/// </summary>
		public override Color HighlightMouseDownGradientLight
		{
			get { return this.GetColorAtIndex( highlightMouseDownGradientLight, this.CurrentThemeIndex ); }
		}

		// HighlightMouseDownGradientDark
		/// <summary>
		/// Returns the HighlightMouseDownGradientDark color of Visual Studio 2005.
		/// </summary>
		public override Color HighlightMouseDownGradientDark
		{
			get { return this.GetColorAtIndex( highlightMouseDownGradientDark, this.CurrentThemeIndex ); }
		}

		// HighlightNotPressedGradientLight
		/// <summary>
		/// Returns the highlight Not Pressed Gradient Light color of Visual Studio 2005.
		/// </summary>
		public override Color HighlightNotPressedGradientLight
		{
			get { return this.GetColorAtIndex( highlightNotPressedGradientLight, this.CurrentThemeIndex ); }
		}

		// HighlightNotPressedGradientDark
		/// <summary>
		/// Returns the highlight Not Pressed Gradient Dark color of Visual Studio 2005.
		/// </summary>
		public override Color HighlightNotPressedGradientDark
		{
			get { return this.GetColorAtIndex( highlightNotPressedGradientDark, this.CurrentThemeIndex ); }
		}

		// HighlightNotPressedTaskPaneNavigationAreaButton
		/// <summary>
		/// Returns the Highlight Not Pressed Task Pane Navigation Area Button color of Visual Studio 2005.
		/// </summary>
		public override Color HighlightNotPressedTaskPaneNavigationAreaButton
		{
			get { return this.GetColorAtIndex(highlightNotPressedTaskPaneNavigationAreaButton, this.CurrentThemeIndex); }
		}

		// HighlightPopupMenuItem
		/// <summary>
		/// Returns the Highlight Popup Menu Item color of Visual Studio 2005.
		/// </summary>
		public override Color HighlightPopupMenuItem
		{
			get { return this.GetColorAtIndex( highlightPopupMenuItem, this.CurrentThemeIndex ); }
		}

		// HighlightPressedGradientLight
		/// <summary>
		/// Returns the highlight Pressed Gradient Light color of Visual Studio 2005.
		/// </summary>
		public override Color HighlightPressedGradientLight
		{
			get { return this.GetColorAtIndex( highlightPressedGradientLight, this.CurrentThemeIndex ); }
		}

		// HighlightPressedGradientDark
		/// <summary>
		/// Returns the highlight Pressed Gradient Dark color of Visual Studio 2005.
		/// </summary>
		public override Color HighlightPressedGradientDark
		{
			get { return this.GetColorAtIndex( highlightPressedGradientDark, this.CurrentThemeIndex ); }
		}

		// HighlightPressedTaskPaneNavigationAreaButton
		/// <summary>
		/// Returns the Highlight Pressed Task Pane Navigation Area Button color of Visual Studio 2005.
		/// </summary>
		public override Color HighlightPressedTaskPaneNavigationAreaButton
		{
			get { return this.GetColorAtIndex(highlightPressedTaskPaneNavigationAreaButton, this.CurrentThemeIndex); }
		}

		// HighlightQuickCustomizeFloating
		/// <summary>
		/// Returns the highlight Quick Customize Highlight Floating color of Visual Studio 2005.
		/// </summary>
		public override Color HighlightQuickCustomizeFloating
		{
			get { return this.GetColorAtIndex( highlightQuickCustomizeFloating, this.CurrentThemeIndex ); }
		}

		// HighlightQuickCustomizeGradientLight
		/// <summary>
		/// Returns the highlight Quick Customize Gradient Light color of Visual Studio 2005.
		/// </summary>
		public override Color HighlightQuickCustomizeGradientLight
		{
			get { return this.GetColorAtIndex( highlightQuickCustomizeGradientLight, this.CurrentThemeIndex ); }
		}

		// HighlightQuickCustomizeGradientDark
		/// <summary>
		/// Returns the highlight Quick Customize Gradient Dark color of Visual Studio 2005.
		/// </summary>
		public override Color HighlightQuickCustomizeGradientDark
		{
			get { return this.GetColorAtIndex( highlightQuickCustomizeGradientDark, this.CurrentThemeIndex ); }
		}

		// HighlightTaskPaneScrollButton
		/// <summary>
		/// Returns the highlight Task Pane Scroll Button color of Visual Studio 2005.
		/// </summary>
		public override Color HighlightTaskPaneScrollButton
		{
			get { return this.GetColorAtIndex(highlightTaskPaneScrollButton, this.CurrentThemeIndex); }
		}

		// HighlightTaskPaneScrollButtonBorder
		/// <summary>
		/// Returns the highlight Task Pane Scroll Button Border color of Visual Studio 2005.
		/// </summary>
		public override Color HighlightTaskPaneScrollButtonBorder
		{
			get { return this.GetColorAtIndex(highlightTaskPaneScrollButtonBorder, this.CurrentThemeIndex); }
		}

		// MainMenuBarGradientLight
		/// <summary>
		/// Returns the Main Menu Bar Gradient Light color of Visual Studio 2005.
		/// </summary>
		public override Color MainMenuBarGradientLight
		{
			get { return this.GetColorAtIndex( mainMenuBarGradientLight, this.CurrentThemeIndex ); }
		}

		// MainMenuBarGradientDark
		/// <summary>
		/// Returns the Main Menu Bar Gradient Dark color of Visual Studio 2005.
		/// </summary>
		public override Color MainMenuBarGradientDark
		{
			get { return this.GetColorAtIndex( mainMenuBarGradientDark, this.CurrentThemeIndex ); }
		}

		// MainMenuToolDisabledForecolor
		/// <summary>
		/// Returns the Main Menu Tool Disabled Forecolor color of Visual Studio 2005.
		/// </summary>
		public override Color MainMenuToolDisabledForecolor
		{
			get { return this.GetColorAtIndex(mainMenuToolDisabledForecolor, this.CurrentThemeIndex); }
		}

		// MainMenuToolForecolor
		/// <summary>
		/// Returns the Main Menu Tool Forecolor color of Visual Studio 2005.
		/// </summary>
		public override Color MainMenuToolForecolor
		{
			get { return this.GetColorAtIndex(mainMenuToolForecolor, this.CurrentThemeIndex); }
		}

		// MainMenuToolHighlightForecolor
		/// <summary>
		/// Returns the Main Menu Tool Highlight Forecolor color of Visual Studio 2005.
		/// </summary>
		public override Color MainMenuToolHighlightForecolor
		{
			get { return this.GetColorAtIndex(mainMenuToolHighlightForecolor, this.CurrentThemeIndex); }
		}

		// MainMenuToolHighlightPressedForecolor
		/// <summary>
		/// Returns the Main Menu Tool Highlight Pressed Forecolor color of Visual Studio 2005.
		/// </summary>
		public override Color MainMenuToolHighlightPressedForecolor
		{
			get { return this.GetColorAtIndex(mainMenuToolHighlightPressedForecolor, this.CurrentThemeIndex); }
		}

		// MenuExpandButtonGradientLight
		/// <summary>
		/// Returns the Menu Expand Button Gradient Light color of Visual Studio 2005.
		/// </summary>
		public override Color MenuExpandButtonGradientLight
		{
			get { return this.GetColorAtIndex( menuExpandButtonGradientLight, this.CurrentThemeIndex ); }
		}

		// MenuExpandButtonGradientDark
		/// <summary>
		/// Returns the Menu Expand Button Gradient Dark color of Visual Studio 2005.
		/// </summary>
		public override Color MenuExpandButtonGradientDark
		{
			get { return this.GetColorAtIndex( menuExpandButtonGradientDark, this.CurrentThemeIndex ); }
		}

		// MenuIconAreaGradientLight
		/// <summary>
		/// Returns the Menu Icon Area Gradient Light color of Visual Studio 2005.
		/// </summary>
		public override Color MenuIconAreaGradientLight
		{
			get { return this.GetColorAtIndex( menuIconAreaGradientLight, this.CurrentThemeIndex );	}
		}

		// MenuIconAreaGradientDark
		/// <summary>
		/// Returns the Menu Icon Area Gradient Dark color of Visual Studio 2005.
		/// </summary>
		public override Color MenuIconAreaGradientDark
		{
			get { return this.GetColorAtIndex( menuIconAreaGradientDark, this.CurrentThemeIndex ); }
		}

		// MenuIconAreaExpandedGradientLight
		/// <summary>
		/// Returns the Menu Icon Area Expanded Gradient Light color of Visual Studio 2005.
		/// </summary>
		public override Color MenuIconAreaExpandedGradientLight
		{
			get { return this.GetColorAtIndex( menuIconAreaExpandedGradientLight, this.CurrentThemeIndex );	}
		}

		// MenuIconAreaExpandedGradientDark
		/// <summary>
		/// Returns the Menu Icon Area Expanded Gradient Dark color of Visual Studio 2005.
		/// </summary>
		public override Color MenuIconAreaExpandedGradientDark
		{
			get { return this.GetColorAtIndex( menuIconAreaExpandedGradientDark, this.CurrentThemeIndex ); }
		}

		// MenuItemCheckmark
		/// <summary>
		/// Returns the Menu Item Checkmark color of Visual Studio 2005.
		/// </summary>
		public override Color MenuItemCheckmark
		{
			get { return this.GetColorAtIndex( menuItemCheckmark, this.CurrentThemeIndex ); }
		}

		// MenuItemCheckmarkHighlight
		/// <summary>
		/// Returns the Menu Item Checkmark Highlight color of Visual Studio 2005.
		/// </summary>
		public override Color MenuItemCheckmarkHighlight
		{
			get { return this.GetColorAtIndex( menuItemCheckmarkHighlight, this.CurrentThemeIndex ); }
		}

		// MenuDroppedBackColor
		/// <summary>
		/// Returns the Menu Dropped Back color of Visual Studio 2005.
		/// </summary>
		public override Color MenuDroppedBackColor
		{
			get { return this.GetColorAtIndex( menuDroppedBackColor, this.CurrentThemeIndex );	}
		}

		// OutlookNavPaneBorder
		/// <summary>
		/// Returns the OutlookNavPaneBorder color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneBorder
		{
			get { return this.GetColorAtIndex(outlookNavPaneBorder, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneCurrentGroupHeaderForecolor
		/// <summary>
		/// Returns the OutlookNavPaneCurrentGroupHeaderForecolor color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderForecolor
		{
			get { return this.GetColorAtIndex(outlookNavPaneCurrentGroupHeaderForecolor, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneCurrentGroupHeaderGradientLight
		/// <summary>
		/// Returns the OutlookNavPaneCurrentGroupHeaderGradientLight color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderGradientLight
		{
			get { return this.GetColorAtIndex(outlookNavPaneCurrentGroupHeaderGradientLight, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneCurrentGroupHeaderGradientDark
		/// <summary>
		/// Returns the OutlookNavPaneCurrentGroupHeaderGradientDark color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderGradientDark
		{
			get { return this.GetColorAtIndex(outlookNavPaneCurrentGroupHeaderGradientDark, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneGroupHeaderGradientLight
		/// <summary>
		/// Returns the OutlookNavPaneGroupHeaderGradientLight color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderGradientLight
		{
			get { return this.GetColorAtIndex(outlookNavPaneGroupHeaderGradientLight, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneGroupHeaderGradientDark
		/// <summary>
		/// Returns the OutlookNavPaneGroupHeaderGradientDark color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderGradientDark
		{
			get { return this.GetColorAtIndex(outlookNavPaneGroupHeaderGradientDark, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneGroupHeaderForecolor
		/// <summary>
		/// Returns the OutlookNavPaneGroupHeaderForecolor color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderForecolor
		{
			get { return this.GetColorAtIndex(outlookNavPaneGroupHeaderForecolor, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneHotGroupHeaderGradientLight
		/// <summary>
		/// Returns the OutlookNavPaneHotGroupHeaderGradientLight color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderGradientLight
		{
			get { return this.GetColorAtIndex(outlookNavPaneHotGroupHeaderGradientLight, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneHotGroupHeaderGradientDark
		/// <summary>
		/// Returns the OutlookNavPaneHotGroupHeaderGradientDark color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderGradientDark
		{
			get { return this.GetColorAtIndex(outlookNavPaneHotGroupHeaderGradientDark, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneHotGroupHeaderForecolor
		/// <summary>
		/// Returns the OutlookNavPaneHotGroupHeaderForecolor color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderForecolor
		{
			get { return this.GetColorAtIndex(outlookNavPaneHotGroupHeaderForecolor, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneHotLabelItemGradientLight
		/// <summary>
		/// Returns the OutlookNavPaneHotLabelItemGradientLight color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneHotLabelItemGradientLight
		{
			get { return this.GetColorAtIndex(outlookNavPaneLabelItemGradientLight, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneHotLabelItemGradientDark
		/// <summary>
		/// Returns the OutlookNavPaneHotLabelItemGradientDark color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneHotLabelItemGradientDark
		{
			get { return this.GetColorAtIndex(outlookNavPaneLabelItemGradientDark, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneHotOverflowButtonGradientLight
		/// <summary>
		/// Returns the OutlookNavPaneHotOverflowButtonGradientLight color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneHotOverflowButtonGradientLight
		{
			get { return this.GetColorAtIndex(outlookNavPaneHotOverflowButtonGradientLight, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneHotOverflowButtonGradientDark
		/// <summary>
		/// Returns the OutlookNavPaneHotOverflowButtonGradientDark color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneHotOverflowButtonGradientDark
		{
			get { return this.GetColorAtIndex(outlookNavPaneHotOverflowButtonGradientDark, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneHotSelectedGroupHeaderGradientLight
		/// <summary>
		/// Returns the OutlookNavPaneHotSelectedGroupHeaderGradientLight color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneHotSelectedGroupHeaderGradientLight
		{
			get { return this.GetColorAtIndex(outlookNavPaneSelectedGroupHeaderGradientLight, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneHotSelectedGroupHeaderGradientDark
		/// <summary>
		/// Returns the OutlookNavPaneHotSelectedGroupHeaderGradientDark color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneHotSelectedGroupHeaderGradientDark
		{
			get { return this.GetColorAtIndex(outlookNavPaneSelectedGroupHeaderGradientDark, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneHotSelectedGroupHeaderForecolor
		/// <summary>
		/// Returns the OutlookNavPaneHotSelectedGroupHeaderForecolor color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneHotSelectedGroupHeaderForecolor
		{
			get { return this.GetColorAtIndex(outlookNavPaneSelectedGroupHeaderForecolor, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneItemAreaBackcolor
		/// <summary>
		/// Returns the OutlookNavPaneItemAreaBackcolor color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneItemAreaBackcolor
		{
			get { return this.GetColorAtIndex(outlookNavPaneItemAreaBackcolor, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneOverflowButtonBackcolor
		/// <summary>
		/// Returns the OutlookNavPaneOverflowButtonBackcolor color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneOverflowButtonBackcolor
		{
			get { return this.GetColorAtIndex(outlookNavPaneOverflowButtonBackcolor, this.CurrentThemeIndex); }
		}

		// OutlookNavPanePressedGroupHeaderGradientLight
		/// <summary>
		/// Returns the OutlookNavPanePressedGroupHeaderGradientLight color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderGradientLight
		{
			get { return this.GetColorAtIndex(outlookNavPanePressedGroupHeaderGradientLight, this.CurrentThemeIndex); }
		}

		// OutlookNavPanePressedGroupHeaderGradientDark
		/// <summary>
		/// Returns the OutlookNavPanePressedGroupHeaderGradientDark color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderGradientDark
		{
			get { return this.GetColorAtIndex(outlookNavPanePressedGroupHeaderGradientDark, this.CurrentThemeIndex); }
		}

		// OutlookNavPanePressedGroupHeaderForecolor
		/// <summary>
		/// Returns the OutlookNavPanePressedGroupHeaderForecolor color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderForecolor
		{
			get { return this.GetColorAtIndex(outlookNavPanePressedGroupHeaderForecolor, this.CurrentThemeIndex); }
		}

		// OutlookNavPanePressedOverflowButtonGradientLight
		/// <summary>
		/// Returns the OutlookNavPanePressedOverflowButtonGradientLight color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPanePressedOverflowButtonGradientLight
		{
			get { return this.GetColorAtIndex(outlookNavPanePressedOverflowButtonGradientLight, this.CurrentThemeIndex); }
		}

		// OutlookNavPanePressedOverflowButtonGradientDark
		/// <summary>
		/// Returns the OutlookNavPanePressedOverflowButtonGradientDark color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPanePressedOverflowButtonGradientDark
		{
			get { return this.GetColorAtIndex(outlookNavPanePressedOverflowButtonGradientDark, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneSelectedGroupHeaderGradientLight
		/// <summary>
		/// Returns the OutlookNavPaneSelectedGroupHeaderGradientLight color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderGradientLight
		{
			get { return this.GetColorAtIndex(outlookNavPaneSelectedGroupHeaderGradientLight, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneSelectedGroupHeaderGradientDark
		/// <summary>
		/// Returns the OutlookNavPaneSelectedGroupHeaderGradientDark color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderGradientDark
		{
			get { return this.GetColorAtIndex(outlookNavPaneSelectedGroupHeaderGradientDark, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneSelectedGroupHeaderForecolor
		/// <summary>
		/// Returns the OutlookNavPaneSelectedGroupHeaderForecolor color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderForecolor
		{
			get { return this.GetColorAtIndex(outlookNavPaneSelectedGroupHeaderForecolor, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneSelectedOverflowButtonGradientLight
		/// <summary>
		/// Returns the OutlookNavPaneSelectedOverflowButtonGradientLight color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneSelectedOverflowButtonGradientLight
		{
			get { return this.GetColorAtIndex(outlookNavPaneSelectedOverflowButtonGradientLight, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneSelectedOverflowButtonGradientDark
		/// <summary>
		/// Returns the OutlookNavPaneSelectedOverflowButtonGradientDark color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneSelectedOverflowButtonGradientDark
		{
			get { return this.GetColorAtIndex(outlookNavPaneSelectedOverflowButtonGradientDark, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneSplitterGradientLight
		/// <summary>
		/// Returns the OutlookNavPaneSplitterGradientLight color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneSplitterGradientLight
		{
			get { return this.GetColorAtIndex(outlookNavPaneSplitterGradientLight, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneSplitterGradientDark
		/// <summary>
		/// Returns the OutlookNavPaneSplitterGradientDark color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneSplitterGradientDark
		{
			get { return this.GetColorAtIndex(outlookNavPaneSplitterGradientDark, this.CurrentThemeIndex); }
		}

		// OutlookNavPaneSplitterDarkSquare
		/// <summary>
		/// Returns the Outlook navigation pane splitter dark square color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneSplitterDarkSquare
		{
			get { return this.GetColorAtIndex( outlookNavPaneSplitterDarkSquare, this.CurrentThemeIndex ); }
		}

		// OutlookNavPaneSplitterLightSquare
		/// <summary>
		/// Returns the Outlook navigation pane splitter light square color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneSplitterLightSquare
		{
			get { return this.GetColorAtIndex( outlookNavPaneSplitterLightSquare, this.CurrentThemeIndex ); }
		}

		// OutlookNavPaneSplitterMiddleSquare
		/// <summary>
		/// Returns the Outlook navigation pane splitter middle square color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneSplitterMiddleSquare
		{
			get { return this.GetColorAtIndex( outlookNavPaneSplitterMiddleSquare, this.CurrentThemeIndex ); }
		}

		// OutlookNavPaneLabelItemGradientLight
		/// <summary>
		/// Returns the Outlook navigation pane label item gradient light color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneLabelItemGradientLight
		{
			get { return this.GetColorAtIndex( outlookNavPaneLabelItemGradientLight, this.CurrentThemeIndex ); }
		}
		
		// OutlookNavPaneLabelItemGradientDark
		/// <summary>
		/// Returns the Outlook navigation pane label item gradient dark color of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneLabelItemGradientDark
		{
			get { return this.GetColorAtIndex( outlookNavPaneLabelItemGradientDark, this.CurrentThemeIndex ); }
		}

		// OutlookNavPaneItemWithNoImageForeColor
		/// <summary>
		/// Returns the Outlook navigation pane item text color to use when the image is empty of Visual Studio 2005.
		/// </summary>
		public override Color OutlookNavPaneItemWithNoImageForeColor
		{
			get { return this.GetColorAtIndex( outlookNavPaneItemWithNoImageForeColor, this.CurrentThemeIndex ); }
		}

		// PopupMenuBorder
		/// <summary>
		/// Returns the Popup Menu Border color of Visual Studio 2005.
		/// </summary>
		public override Color PopupMenuBorder
		{
			get { return this.GetColorAtIndex( popupMenuBorder, this.CurrentThemeIndex ); }
		}

		// PopupMenuToolOpenGradientLight
		/// <summary>
		/// Returns the popup Menu Tool Open Gradient Light color of Visual Studio 2005.
		/// </summary>
		public override Color PopupMenuToolOpenGradientLight
		{
			get { return this.GetColorAtIndex( popupMenuToolOpenGradientLight, this.CurrentThemeIndex ); }
		}

		// PopupMenuToolOpenGradientDark
		/// <summary>
		/// Returns the popup Menu Tool Open Gradient Dark color of Visual Studio 2005.
		/// </summary>
		public override Color PopupMenuToolOpenGradientDark
		{
			get { return this.GetColorAtIndex( popupMenuToolOpenGradientDark, this.CurrentThemeIndex ); }
		}

		// PopupMenuToolOpenForecolor
		/// <summary>
		/// Returns the popup Menu Tool Open Fore color of Visual Studio 2005.
		/// </summary>
		public override Color PopupMenuToolOpenForecolor
		{
			get { return this.GetColorAtIndex(popupMenuToolOpenForecolor, this.CurrentThemeIndex); }
		}

		// PressedGradientLight
		/// <summary>
		/// Returns the Pressed Gradient Light color of Visual Studio 2005.
		/// </summary>
		public override Color PressedGradientLight
		{
			get { return this.GetColorAtIndex( pressedGradientLight, this.CurrentThemeIndex ); }
		}

		// PressedGradientDark
		/// <summary>
		/// Returns the Pressed Gradient Dark color of Visual Studio 2005.
		/// </summary>
		public override Color PressedGradientDark
		{
			get { return this.GetColorAtIndex( pressedGradientDark, this.CurrentThemeIndex ); }
		}

		// QuickCustomizeForecolor
		/// <summary>
		/// Returns the Quick Customize Fore Color color of Visual Studio 2005.
		/// </summary>
		public override Color QuickCustomizeForecolor
		{
			get { return this.ToolForecolor; }
		}

		// QuickCustomizeGradientLight
		/// <summary>
		/// Returns the Quick Customize Gradient Light color of Visual Studio 2005.
		/// </summary>
		public override Color QuickCustomizeGradientLight
		{
			get { return this.GetColorAtIndex( quickCustomizeGradientLight, this.CurrentThemeIndex ); }
		}

		// QuickCustomizeGradientDark
		/// <summary>
		/// Returns the Quick Customize Gradient Dark color of Visual Studio 2005.
		/// </summary>
		public override Color QuickCustomizeGradientDark
		{
			get { return this.GetColorAtIndex( quickCustomizeGradientDark, this.CurrentThemeIndex ); }
		}

		// QuickCustomizeOpenGradientLight
		/// <summary>
		/// Returns the Quick Customize Open Gradient Light color of Visual Studio 2005.
		/// </summary>
		public override Color QuickCustomizeOpenGradientLight
		{
			get { return this.GetColorAtIndex( quickCustomizeOpenGradientLight, this.CurrentThemeIndex ); }
		}

		// QuickCustomizeOpenGradientDark
		/// <summary>
		/// Returns the Quick Customize Open Gradient Dark color of Visual Studio 2005.
		/// </summary>
		public override Color QuickCustomizeOpenGradientDark
		{
			get { return this.GetColorAtIndex( quickCustomizeOpenGradientDark, this.CurrentThemeIndex ); }
		}

		// QuickCustomizeOpenFloating
		/// <summary>
		/// Returns the Quick Customize Open Floating color of Visual Studio 2005.
		/// </summary>
		public override Color QuickCustomizeOpenFloating
		{
			get { return this.GetColorAtIndex( quickCustomizeOpenFloating, this.CurrentThemeIndex ); }
		}

		// SeparatorLight
		/// <summary>
		/// Returns the SeparatorLight color of Visual Studio 2005.
		/// </summary>
		public override Color SeparatorLight
		{
			get { return this.GetColorAtIndex( separatorLight, this.CurrentThemeIndex ); }
		}
		
		// SeparatorDark
		/// <summary>
		/// Returns the SeparatorDark color of Visual Studio 2005.
		/// </summary>
		public override Color SeparatorDark
		{
			get { return this.GetColorAtIndex( separatorDark, this.CurrentThemeIndex ); }
		}

		// TaskPaneActiveCaptionLight
		/// <summary>
		/// Returns the Task Pane Active Caption color of Visual Studio 2005.
		/// </summary>
		public override Color TaskPaneActiveCaptionLight
		{
			get { return this.GetColorAtIndex(taskPaneActiveCaptionLight, this.CurrentThemeIndex); }
		}

		// TaskPaneActiveCaptionDark
		/// <summary>
		/// Returns the TaskPaneActiveCaptionDark color of Visual Studio 2005.
		/// </summary>
		public override Color TaskPaneActiveCaptionDark
		{
			get { return this.GetColorAtIndex(taskPaneActiveCaptionDark, this.CurrentThemeIndex); }
		}

		// TaskPaneBorder
		/// <summary>
		/// Returns the Task Pane Border color of Visual Studio 2005.
		/// </summary>
		public override Color TaskPaneBorder
		{
			get { return this.GetColorAtIndex(taskPaneBorder, this.CurrentThemeIndex); }
		}

		// TaskPaneContentArea
		/// <summary>
		/// Returns the TaskPaneContentArea color of Visual Studio 2005.
		/// </summary>
		public override Color TaskPaneContentArea
		{
			get { return this.GetColorAtIndex(taskPaneContentArea, this.CurrentThemeIndex); }
		}

		// TaskPaneNavigationArea
		/// <summary>
		/// Returns the Task Pane Navigation Area color of Visual Studio 2005.
		/// </summary>
		public override Color TaskPaneNavigationArea
		{
			get { return this.GetColorAtIndex(taskPaneNavigationArea, this.CurrentThemeIndex); }
		}

		// TaskPaneNavigationToolSeparatorDark
		/// <summary>
		/// Returns the Task Pane Navigation Tool Separator Dark color of Visual Studio 2005.
		/// </summary>
		public override Color TaskPaneNavigationToolSeparatorDark
		{
			get { return this.GetColorAtIndex(taskPaneNavigationToolSeparatorDark, this.CurrentThemeIndex); }
		}

		// TaskPaneNavigationToolSeparatorLight
		/// <summary>
		/// Returns the Task Pane Navigation Tool Separator Light color of Visual Studio 2005.
		/// </summary>
		public override Color TaskPaneNavigationToolSeparatorLight
		{
			get { return this.GetColorAtIndex(taskPaneNavigationToolSeparatorLight, this.CurrentThemeIndex); }
		}

		// TaskPaneScrollButton
		/// <summary>
		/// Returns the Task Pane Scroll Button color of Visual Studio 2005.
		/// </summary>
		public override Color TaskPaneScrollButton
		{
			get { return this.GetColorAtIndex(taskPaneScrollButton, this.CurrentThemeIndex); }
		}

		// TaskPaneScrollButtonBorder
		/// <summary>
		/// Returns the Task Pane Scroll Button Border color of Visual Studio 2005.
		/// </summary>
		public override Color TaskPaneScrollButtonBorder
		{
			get { return this.GetColorAtIndex(taskPaneScrollButtonBorder, this.CurrentThemeIndex); }
		}

		// TearawayStrip
		/// <summary>
		/// Returns the TearawayStrip color of Visual Studio 2005.
		/// </summary>
		public override Color TearawayStrip
		{
			get { return this.GetColorAtIndex(tearawayStrip, this.CurrentThemeIndex); }
		}

		// ToolbarCornerShadowDark
		/// <summary>
		/// Returns the Toolbar Corner Shadow Dark color of Visual Studio 2005.
		/// </summary>
		public override Color ToolbarCornerShadowDark
		{
			get { return this.GetColorAtIndex( toolbarCornerShadowDark, this.CurrentThemeIndex ); }
		}

		// ToolbarCornerShadowLight
		/// <summary>
		/// Returns the Toolbar Corner Shadow Light color of Visual Studio 2005.
		/// </summary>
		public override Color ToolbarCornerShadowLight
		{
			get { return this.GetColorAtIndex( toolbarCornerShadowLight, this.CurrentThemeIndex ); }
		}

		// ToolbarCornerShadowMedium
		/// <summary>
		/// Returns the Toolbar Corner Shadow Medium color of Visual Studio 2005.
		/// </summary>
		public override Color ToolbarCornerShadowMedium
		{
			get { return this.GetColorAtIndex( toolbarCornerShadowMedium, this.CurrentThemeIndex ); }
		}

		// ToolbarGradientLight
		/// <summary>
		/// Returns the Toolbar Gradient Light color of Visual Studio 2005.
		/// </summary>
		public override Color ToolbarGradientLight
		{
			get { return this.GetColorAtIndex( toolbarGradientLight, this.CurrentThemeIndex ); }
		}
		
		// ToolbarGradientDark
		/// <summary>
		/// Returns the Toolbar Gradient Dark color of Visual Studio 2005.
		/// </summary>
		public override Color ToolbarGradientDark
		{
			get { return this.GetColorAtIndex( toolbarGradientDark, this.CurrentThemeIndex ); }
		}

		// ToolbarUnderline
		/// <summary>
		/// Returns the Toolbar Underline color of Visual Studio 2005.
		/// </summary>
		public override Color ToolbarUnderline
		{
			get { return this.GetColorAtIndex( toolbarUnderline, this.CurrentThemeIndex ); }
		}

		// ToolBorder
		/// <summary>
		/// Returns the ToolBorder color of Visual Studio 2005.
		/// </summary>
		public override Color ToolBorder
		{
			get { return this.GetColorAtIndex( toolBorder, this.CurrentThemeIndex ); }
		}

		// ToolBorderHighlight
		/// <summary>
		/// Returns the ToolBorderHighlight color of Visual Studio 2005.
		/// </summary>
		public override Color ToolBorderHighlight
		{
			get { return this.GetColorAtIndex( toolBorder, this.CurrentThemeIndex ); }
		}

		// ToolBorderMouseDown
		/// <summary>
		/// Returns the ToolBorderMouseDown color of Visual Studio 2005.
		/// </summary>
		public override Color ToolBorderMouseDown
		{
			get { return this.GetColorAtIndex(toolBorderMouseDown, this.CurrentThemeIndex); }
		}

		// ToolDisabledForecolor
		/// <summary>
		/// Returns the ToolDisabledForecolor color of Visual Studio 2005.
		/// </summary>
		public override Color ToolDisabledForecolor
		{
			get { return this.GetColorAtIndex(toolDisabledForecolor, this.CurrentThemeIndex); }
		}

		// ToolForecolor
		/// <summary>
		/// Returns the ToolForecolor color of Visual Studio 2005.
		/// </summary>
		public override Color ToolForecolor
		{
			get { return this.GetColorAtIndex(toolForecolor, this.CurrentThemeIndex); }
		}

		// ToolHighlightForecolor
		/// <summary>
		/// Returns the ToolHighlightForecolor color of Visual Studio 2005.
		/// </summary>
		public override Color ToolHighlightForecolor
		{
			get { return this.GetColorAtIndex(toolHighlightForecolor, this.CurrentThemeIndex); }
		}

		// ToolHighlightPressedForecolor
		/// <summary>
		/// Returns the ToolHighlightPressedForecolor color of Visual Studio 2005.
		/// </summary>
		public override Color ToolHighlightPressedForecolor
		{
			get { return this.GetColorAtIndex(toolHighlightPressedForecolor, this.CurrentThemeIndex); }
		}

		// ToolTipBorder
		/// <summary>
		/// Returns the tool tip border color of Visual Studio 2005.
		/// </summary>
		public override Color ToolTipBorder
		{
			get { return this.GetColorAtIndex(toolTipBorder, this.CurrentThemeIndex); }
		}

		// ToolTipForecolor
		/// <summary>
		/// Returns the ToolTipForecolor color of Visual Studio 2005.
		/// </summary>
		public override Color ToolTipForecolor
		{
			get { return this.GetColorAtIndex(toolTipForecolor, this.CurrentThemeIndex); }
		}

		// ToolTipGradientDark
		/// <summary>
		/// Returns the tool tip dark gradient color of Visual Studio 2005.
		/// </summary>
		public override Color ToolTipGradientDark
		{
			get { return this.GetColorAtIndex(toolTipGradientDark, this.CurrentThemeIndex); }
		}

		// ToolTipGradientLight
		/// <summary>
		/// Returns the tool tip light gradient color of Visual Studio 2005.
		/// </summary>
		public override Color ToolTipGradientLight
		{
			get { return this.GetColorAtIndex(toolTipGradientLight, this.CurrentThemeIndex); }
		}
		#endregion Color Properties

		#region Expansion Panel Colors

		// OutlookNavPaneExpansionButtonHotGradientLight
		/// <summary>
		/// Returns the gradient light color used for hot tracking expansion buttons
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonHotGradientLight
		{
			get { return ToolboxItemHotTrackingBackColor; }
		}

		// OutlookNavPaneExpansionButtonHotGradientDark
		/// <summary>
		/// Returns the gradient dark color used for hot tracking expansion buttons
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonHotGradientDark
		{
			get { return ToolboxItemHotTrackingBackColor; }
		}

		// OutlookNavPaneExpansionButtonPressedGradientLight
		/// <summary>
		/// Returns the gradient light color used for depressed expansion buttons
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonPressedGradientLight
		{
			get { return ToolboxItemHotTrackingAndCheckedBackColor; }
		}

		// OutlookNavPaneExpansionButtonPressedGradientDark
		/// <summary>
		/// Returns the gradient dark color used for depressed expansion buttons
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonPressedGradientDark
		{
			get { return ToolboxItemHotTrackingAndCheckedBackColor; }
		}

		// OutlookNavPaneExpansionButtonForeColor
		/// <summary>
		/// Returns the forecolor used for expansion buttons
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonForeColor
		{
			get { return SystemColors.ControlText; }
		}

		// OutlookNavPaneCollapsedGroupAreaBackColor
		/// <summary>
		/// Returns the back color of the collapsed group area
		/// </summary>
		public override Color OutlookNavPaneCollapsedGroupAreaBackColor
		{
			get { return ToolbarGradientLight; }
		}

		// OutlookNavPaneCollapsedGroupAreaPressedBackColor
		/// <summary>
		/// Returns the back color used to fill expansion buttons of groups that are pressed
		/// while the area is collapsed
		/// </summary>
		public override Color OutlookNavPaneCollapsedGroupAreaPressedBackColor
		{
			get { return OutlookNavPaneExpansionButtonPressedGradientDark; }
		}

		// OutlookNavPaneCollapsedGroupAreaSelectedBackColor
		/// <summary>
		/// Returns the back color used to fill expansion buttons of groups highlighted while the area is collapsed
		/// </summary>
		public override Color OutlookNavPaneCollapsedGroupAreaSelectedBackColor
		{
			get { return OutlookNavPaneExpansionButtonHotGradientDark; }
		}
		
		#endregion //Expansion Panel Colors

		#region Toolbox Pane Colors

		/// <summary>
		/// Returns the "Visual Studio 2005" Toolbox Group Header Interior Color.
		/// </summary>
		public System.Drawing.Color ToolboxGroupHeaderBackColor
		{
			get { return this.GetColorAtIndex(toolboxGroupHeaderBackColor, this.CurrentThemeIndex); }
		}

		/// <summary>
		/// Returns the "Visual Studio 2005" Toolbox Group Header Gradient Light.
		/// </summary>
		public System.Drawing.Color ToolboxGroupHeaderGradientLight
		{
			get { return this.GetColorAtIndex(toolboxGroupHeaderGradientLight, this.CurrentThemeIndex); }
		}

		/// <summary>
		/// Returns the "Visual Studio 2005" Toolbox Item Area Gradient Dark.
		/// </summary>
		public System.Drawing.Color ToolboxItemAreaGradientDark
		{
			get { return this.GetColorAtIndex(toolboxItemAreaGradientDark, this.CurrentThemeIndex); }
		}

		/// <summary>
		/// Returns the "Visual Studio 2005" Toolbox Item Area Gradient Light.
		/// </summary>
		public System.Drawing.Color ToolboxItemAreaGradientLight
		{
			get { return this.GetColorAtIndex(toolboxItemAreaGradientLight, this.CurrentThemeIndex); }
		}

		/// <summary>
		/// Returns the "Visual Studio 2005" Toolbox Item Checked Background Color.
		/// </summary>
		public System.Drawing.Color ToolboxItemCheckedBackColor
		{
			get { return this.GetColorAtIndex(toolboxItemCheckedBackColor, this.CurrentThemeIndex); }
		}

		/// <summary>
		/// Returns the "Visual Studio 2005" Toolbox Item Hot Tracking Background Color.
		/// </summary>
		public System.Drawing.Color ToolboxItemHotTrackingBackColor
		{
			get { return this.GetColorAtIndex(toolboxItemHotTrackingBackColor, this.CurrentThemeIndex); }
		}

		/// <summary>
		/// Returns the "Visual Studio 2005" Toolbox Item Hot Tracking And Checked Background Color.
		/// </summary>
		public System.Drawing.Color ToolboxItemHotTrackingAndCheckedBackColor
		{
			get { return this.GetColorAtIndex(toolboxItemHotTrackingAndCheckedBackColor, this.CurrentThemeIndex); }
		}

		/// <summary>
		/// Returns the "Visual Studio 2005" Toolbox Item Border Color.
		/// </summary>
		public System.Drawing.Color ToolboxItemBorderColor
		{
			get { return this.GetColorAtIndex(toolboxItemBorderColor, this.CurrentThemeIndex); }
		}

		#endregion Toolbox Pane Colors

		#region Dock Manager Colors

		/// <summary>
		/// Returns the "Visual Studio 2005" Dock Manager Active Caption Gradient Dark color.
		/// </summary>
		public virtual System.Drawing.Color DockManagerCaptionActiveGradientDark
		{
			get { return this.GetColorAtIndex(dockManagerCaptionActiveGradientDark, this.CurrentThemeIndex); }
		}
	
		/// <summary>
		/// Returns the "Visual Studio 2005" Dock Manager Active Caption Gradient Light color.
		/// </summary>
		public virtual System.Drawing.Color DockManagerCaptionActiveGradientLight
		{
			get { return this.GetColorAtIndex(dockManagerCaptionActiveGradientLight, this.CurrentThemeIndex); }
		}
	
		/// <summary>
		/// Returns the "Visual Studio 2005" Dock Manager Inactive Caption Gradient Dark color.
		/// </summary>
		public virtual System.Drawing.Color DockManagerCaptionInactiveGradientDark
		{
			get { return this.GetColorAtIndex(dockManagerCaptionInactiveGradientDark, this.CurrentThemeIndex); }
		}
	
		/// <summary>
		/// Returns the "Visual Studio 2005" Dock Manager Inactive Caption Gradient Light color.
		/// </summary>
		public virtual System.Drawing.Color DockManagerCaptionInactiveGradientLight
		{
			get { return this.GetColorAtIndex(dockManagerCaptionInactiveGradientLight, this.CurrentThemeIndex); }
		}
	
		/// <summary>
		/// Returns the "Visual Studio 2005" Dock Manager Active Caption Text Color.
		/// </summary>
		public virtual System.Drawing.Color DockManagerCaptionTextActive
		{
			get { return this.GetColorAtIndex(dockManagerCaptionTextActive, this.CurrentThemeIndex); }
		}
		
		/// <summary>
		/// Returns the "Visual Studio 2005" Dock Manager Inactive Caption Text Color.
		/// </summary>
		public virtual System.Drawing.Color DockManagerCaptionTextInactive
		{
			get { return this.GetColorAtIndex(dockManagerCaptionTextInactive, this.CurrentThemeIndex); }
		}
	
		/// <summary>
		/// Returns the "Visual Studio 2005" Dock Manager Tab Area Gradient Dark color.
		/// </summary>
		public virtual System.Drawing.Color DockManagerTabAreaGradientDark
		{
			get { return this.GetColorAtIndex(dockManagerTabAreaGradientDark, this.CurrentThemeIndex); }
		}
	
		/// <summary>
		/// Returns the "Visual Studio 2005" Dock Manager Tab Area Gradient Light color.
		/// </summary>
		public virtual System.Drawing.Color DockManagerTabAreaGradientLight
		{
			get { return this.GetColorAtIndex(dockManagerTabAreaGradientLight, this.CurrentThemeIndex); }
		}

		/// <summary>
		/// Returns the "Visual Studio 2005" Dock Manager Tab Border color.
		/// </summary>
		public System.Drawing.Color DockManagerTabBorder
		{
			get { return this.GetColorAtIndex(dockManagerTabBorder, this.CurrentThemeIndex); }
		}

		/// <summary>
		/// Returns the "Visual Studio 2005" Dock Manager Tab Gradient Dark color.
		/// </summary>
		public System.Drawing.Color DockManagerTabGradientDark
		{
			get { return this.GetColorAtIndex(dockManagerTabGradientDark, this.CurrentThemeIndex); }
		}

		/// <summary>
		/// Returns the "Visual Studio 2005" Dock Manager Tab Gradient Light color.
		/// </summary>
		public System.Drawing.Color DockManagerTabGradientLight
		{
			get { return this.GetColorAtIndex(dockManagerTabGradientLight, this.CurrentThemeIndex); }
		}

		#endregion //Dock Manager Colors

		#region TabControl Colors

		/// <summary>
		/// Returns the "Visual Studio 2005" Tab Control Tab Gradient Light color.
		/// </summary>
		public System.Drawing.Color TabGradientLight
		{
			get { return this.GetColorAtIndex(tabGradientLight, this.CurrentThemeIndex); }
		}

		/// <summary>
		/// Returns the "Visual Studio 2005" Tab Control Tab Gradient Dark color.
		/// </summary>
		public System.Drawing.Color TabGradientDark
		{
			get { return this.GetColorAtIndex(tabGradientDark, this.CurrentThemeIndex); }
		}

		/// <summary>
		/// Returns the "Visual Studio 2005" Tab Control Tab Border color.
		/// </summary>
		public System.Drawing.Color TabBorderColor
		{
			get { return this.GetColorAtIndex(tabBorderColor, this.CurrentThemeIndex); }
		}

		/// <summary>
		/// Returns the "Visual Studio 2005" Tab Control Tab Selected Border color.
		/// </summary>
		public System.Drawing.Color TabSelectedBorderColor
		{
			get { return this.GetColorAtIndex(tabSelectedBorderColor, this.CurrentThemeIndex); }
		}

		/// <summary>
		/// Returns the "Visual Studio 2005" Tab Control Dropdown Button Gradient Light color.
		/// </summary>
		public System.Drawing.Color DropDownButtonGradientLight
		{
			get { return this.GetColorAtIndex(dropdownButtonGradientLight, this.CurrentThemeIndex); }
		}

		/// <summary>
		/// Returns the "Visual Studio 2005" Tab Control Dropdown Button Gradient Dark color.
		/// </summary>
		public System.Drawing.Color DropDownButtonGradientDark
		{
			get { return this.GetColorAtIndex(dropdownButtonGradientDark, this.CurrentThemeIndex); }
		}
		#endregion //TabControl Colors
	}
}
