using System;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// ColorTable class specific to the Office2003 look.
	/// </summary>
    public sealed class Office2003ColorTable :
        MicrosoftColorTable
	{
		#region Private Instance Variable Members

		#region Colors Intialization

		private static readonly int BLUE_THEME = 0;

        #region Office2003 Colors

		#region toolbarGradientLight
		private static Color[] toolbarGradientLight =
			new Color[]
		{
			Color.FromArgb(220, 235, 254),	// These come from the ToolbarGradientBeginAS300Aero value
			Color.FromArgb(244, 247, 222),	// These come from the ToolbarGradientBeginAS300Beige value
			Color.FromArgb(243, 244, 250),	// These come from the ToolbarGradientBeginAS300Gray value
			Color.Empty						// This comes from the ToolbarGradientBeginAS300System value
		};

		#endregion toolbarGradientLight

		#region toolbarGradientDark
		private static Color[] toolbarGradientDark =
			new Color[]
		{
			Color.FromArgb(129, 169, 226),	// These come from the ToolbarGradientEndAS300Aero value
			Color.FromArgb(183, 198, 145),	// These come from the ToolbarGradientEndAS300Beige value
			Color.FromArgb(153, 151, 181),	// These come from the ToolbarGradientEndAS300Gray value
			Color.Empty						// This comes from the ToolbarGradientEndAS300System value
		};
		#endregion toolbarGradientDark

		#region mainMenuBarGradientLight
		private static Color[] mainMenuBarGradientLight =
			new Color[]
		{
			Color.FromArgb(195, 218, 249),	// These come from the MenuBarGradientBeginAS300Aero value
			Color.FromArgb(242, 240, 228),	// These come from the MenuBarGradientBeginAS300Beige value
			Color.FromArgb(243, 243, 247),	// These come from the MenuBarGradientBeginAS300Gray value
			Color.Empty						// This comes from the MenuBarGradientBeginAS300System value
		};

		#endregion mainMenuBarGradientLight

		#region mainMenuBarGradientDark
		private static Color[] mainMenuBarGradientDark =
			new Color[]
		{
			Color.FromArgb(158, 190, 245),	// These come from the MenuBarGradientEndAS300Aero value
			Color.FromArgb(217, 217, 167),	// These come from the MenuBarGradientEndAS300Beige value
			Color.FromArgb(215, 215, 229),	// These come from the MenuBarGradientEndAS300Gray value
			Color.Empty						// This comes from the MenuBarGradientEndAS300System value
		};

		#endregion mainMenuBarGradientDark

		#region dockAreaGradientLight
		private static Color[] dockAreaGradientLight =
			new Color[]
		{
			Color.FromArgb(195, 218, 249),	// These come from the DockAreaGradientBeginAS300Aero value
			Color.FromArgb(242, 240, 228),	// These come from the DockAreaGradientBeginAS300Beige value
			Color.FromArgb(243, 243, 247),	// These come from the DockAreaGradientBeginAS300Gray value
			Color.Empty						// This comes from the DockAreaGradientBeginAS300System value
		};

		#endregion dockAreaGradientLight

		#region dockAreaGradientDark
		private static Color[] dockAreaGradientDark =
			new Color[]
		{
			Color.FromArgb(158, 190, 245),	// These come from the DockAreaGradientEndAS300Aero value
			Color.FromArgb(217, 217, 167),	// These come from the DockAreaGradientEndAS300Beige value
			Color.FromArgb(215, 215, 229),	// These come from the DockAreaGradientEndAS300Gray value
			Color.Empty						// This comes from the DockAreaGradientEndAS300System value
		};
		#endregion dockAreaGradientDark

		#region quickCustomizeGradientLight
		private static Color[] quickCustomizeGradientLight =
			new Color[]
		{
			Color.FromArgb(117, 166, 241),	// These come from the QuickCustomizeGradientBeginAS300Aero value
			Color.FromArgb(176, 194, 140),	// These come from the QuickCustomizeGradientBeginAS300Beige value
			Color.FromArgb(179, 178, 200),	// These come from the QuickCustomizeGradientBeginAS300Gray value
			Color.Empty						// This comes from the QuickCustomizeGradientBeginAS300System value
		};

		#endregion quickCustomizeGradientLight

		#region quickCustomizeGradientDark
		private static Color[] quickCustomizeGradientDark =
			new Color[]
		{
			Color.FromArgb(6, 59, 150),	// These come from the QuickCustomizeGradientEndAS300Aero value
			Color.FromArgb(96, 119, 107),	// These come from the QuickCustomizeGradientEndAS300Beige value
			Color.FromArgb(118, 116, 146),	// These come from the QuickCustomizeGradientEndAS300Gray value
			Color.Empty						// This comes from the QuickCustomizeGradientEndAS300System value
		};

		#endregion quickCustomizeGradientDark

		#region popupMenuToolOpenGradientLight
		private static Color[] popupMenuToolOpenGradientLight =
			new Color[]
		{
			Color.FromArgb(227, 239, 255),	// These come from the PopupMenuToolOpenGradientBeginAS300Aero value
			Color.FromArgb(236, 240, 213),	// These come from the PopupMenuToolOpenGradientBeginAS300Beige value
			Color.FromArgb(232, 233, 241),	// These come from the PopupMenuToolOpenGradientBeginAS300Gray value
			Color.Empty						// This comes from the PopupMenuToolOpenGradientBeginAS300System value
		};
		#endregion popupMenuToolOpenGradientLight

		#region popupMenuToolOpenGradientDark
		private static Color[] popupMenuToolOpenGradientDark =
			new Color[]
		{
			Color.FromArgb(147, 181, 231),	// These come from the PopupMenuToolOpenGradientEndAS300Aero value
			Color.FromArgb(194, 206, 159),	// These come from the PopupMenuToolOpenGradientEndAS300Beige value
			Color.FromArgb(186, 185, 205),	// These come from the PopupMenuToolOpenGradientEndAS300Gray value
			Color.Empty						// This comes from the PopupMenuToolOpenGradientEndAS300System value
		};
		#endregion popupMenuToolOpenGradientDark

		#region menuIconAreaExpandedGradientLight
		private static Color[] menuIconAreaExpandedGradientLight =
			new Color[]
		{
			Color.FromArgb(203, 221, 246),	// These come from the MenuTrackIconAreaExpandedGradientBeginAS300Aero value
			Color.FromArgb(230, 230, 209),	// These come from the MenuTrackIconAreaExpandedGradientBeginAS300Beige value
			Color.FromArgb(215, 215, 226),	// These come from the MenuTrackIconAreaExpandedGradientBeginAS300Gray value
			Color.Empty						// This comes from the MenuTrackIconAreaExpandedGradientBeginAS300System value
		};
		#endregion menuIconAreaExpandedGradientLight

		#region menuIconAreaExpandedGradientDark
		private static Color[] menuIconAreaExpandedGradientDark =
			new Color[]
		{
			Color.FromArgb(121, 161, 220),	// These come from the MenuTrackIconAreaExpandedGradientEndAS300Aero value
			Color.FromArgb(164, 180, 120),	// These come from the MenuTrackIconAreaExpandedGradientEndAS300Beige value
			Color.FromArgb(128, 126, 158),	// These come from the MenuTrackIconAreaExpandedGradientEndAS300Gray value
			Color.Empty						// This comes from the MenuTrackIconAreaExpandedGradientEndAS300System value
		};
		#endregion menuIconAreaExpandedGradientDark

		#region menuIconAreaGradientLight
		private static Color[] menuIconAreaGradientLight =
			new Color[]
		{
			Color.FromArgb(227, 239, 255),	// These come from the MenuTrackIconAreaGradientBeginAS300Aero value
			Color.FromArgb(255, 255, 237),	// These come from the MenuTrackIconAreaGradientBeginAS300Beige value
			Color.FromArgb(249, 249, 255),	// These come from the MenuTrackIconAreaGradientBeginAS300Gray value
			Color.Empty						// This comes from the MenuTrackIconAreaGradientBeginAS300System value
		};

		#endregion menuIconAreaGradientLight

		#region menuIconAreaGradientDark
		private static Color[] menuIconAreaGradientDark =
			new Color[]
		{
			Color.FromArgb(135, 173, 228),	// These come from the MenuTrackIconAreaGradientEndAS300Aero value
			Color.FromArgb(184, 199, 146),	// These come from the MenuTrackIconAreaGradientEndAS300Beige value
			Color.FromArgb(159, 157, 185),	// These come from the MenuTrackIconAreaGradientEndAS300Gray value
			Color.Empty						// This comes from the MenuTrackIconAreaGradientEndAS300System value
		};

		#endregion menuIconAreaGradientDark

		#region menuExpandButtonGradientLight
		private static Color[] menuExpandButtonGradientLight =
			new Color[]
		{
			Color.FromArgb(227, 239, 254),	// These come from the MenuTrackExpandButtonGradientBeginAS300Aero value
			Color.FromArgb(233, 237, 209),	// These come from the MenuTrackExpandButtonGradientBeginAS300Beige value
			Color.FromArgb(232, 232, 241),	// These come from the MenuTrackExpandButtonGradientBeginAS300Gray value
			Color.Empty						// This comes from the MenuTrackExpandButtonGradientBeginAS300System value
		};

		#endregion menuExpandButtonGradientLight

		#region menuExpandButtonGradientDark
		private static Color[] menuExpandButtonGradientDark =
			new Color[]
		{
			Color.FromArgb(129, 169, 226),	// These come from the MenuTrackExpandButtonGradientEndAS300Aero value
			Color.FromArgb(184, 198, 147),	// These come from the MenuTrackExpandButtonGradientEndAS300Beige value
			Color.FromArgb(176, 174, 197),	// These come from the MenuTrackExpandButtonGradientEndAS300Gray value
			Color.Empty						// This comes from the MenuTrackExpandButtonGradientEndAS300System value
		};
		#endregion menuExpandButtonGradientDark

		#region menuDroppedBackColor
		private static Color[] menuDroppedBackColor =
			new Color[]
		{
			Color.FromArgb(246, 246, 246),	// These come from the MenuTrackBackColorAS300Aero value
			Color.FromArgb(244, 244, 238),	// These come from the MenuTrackBackColorAS300Beige value
			Color.FromArgb(253, 250, 255),	// These come from the MenuTrackBackColorAS300Gray value
			Color.Empty						// This comes from the MenuTrackBackColorAS300System value
		};
		#endregion menuDroppedBackColor

		#region highlightPressedGradientLight
		private static Color[] highlightPressedGradientLight =
			new Color[]
		{
			Color.FromArgb(255, 211, 142),	// These come from the HighlightStateToolPressedAS300 value
			Color.FromArgb(255, 211, 142),	// These come from the HighlightStateToolPressedAS300 value
			Color.FromArgb(255, 211, 142),	// These come from the HighlightStateToolPressedAS300 value
			Color.Empty						// This comes from the HighlightStateToolPressedAS300 value
		};

		#endregion highlightPressedGradientLight

		#region highlightPressedGradientDark
		private static Color[] highlightPressedGradientDark =
			new Color[]
		{
			Color.FromArgb(254, 145, 78),	// These come from the HighlightStateToolPressedAS300 value
			Color.FromArgb(254, 145, 78),	// These come from the HighlightStateToolPressedAS300 value
			Color.FromArgb(254, 145, 78),	// These come from the HighlightStateToolPressedAS300 value
			Color.Empty						// This comes from the HighlightStateToolPressedAS300 value
		};
		#endregion highlightPressedGradientDark
		
		#region highlightMouseDownGradientLight
		private static Color[] highlightMouseDownGradientLight =
			new Color[]
		{
			Color.FromArgb(255, 211, 142),	// These come from the HighlightMouseDownAS300 value
			Color.FromArgb(255, 211, 142),	// These come from the HighlightMouseDownAS300 value
			Color.FromArgb(255, 211, 142),	// These come from the HighlightMouseDownAS300 value
			Color.Empty						// This comes from the HighlightMouseDownAS300 value
		};
		#endregion highlightMouseDownGradientLight

		#region highlightMouseDownGradientDark
		private static Color[] highlightMouseDownGradientDark =
			new Color[]
		{
			Color.FromArgb(254, 145, 78),	// These come from the HighlightMouseDownAS300 value
			Color.FromArgb(254, 145, 78),	// These come from the HighlightMouseDownAS300 value
			Color.FromArgb(254, 145, 78),	// These come from the HighlightMouseDownAS300 value
			Color.Empty						// This comes from the HighlightMouseDownAS300 value
		};

		#endregion highlightMouseDownGradientDark

		#region highlightNotPressedGradientLight
		private static Color[] highlightNotPressedGradientLight =
			new Color[]
		{
			Color.FromArgb(255, 244, 204),	// These come from the HighlightMouseOverAS300 value
			Color.FromArgb(255, 244, 204),	// These come from the HighlightMouseOverAS300 value
			Color.FromArgb(255, 244, 204),	// These come from the HighlightMouseOverAS300 value
			Color.Empty						// This comes from the HighlightMouseOverAS300 value
		};

		#endregion highlightNotPressedGradientLight

		#region highlightNotPressedGradientDark
		private static Color[] highlightNotPressedGradientDark =
			new Color[]
		{
			Color.FromArgb(255, 208, 145),	// These come from the HighlightMouseOverAS300 value
			Color.FromArgb(255, 208, 145),	// These come from the HighlightMouseOverAS300 value
			Color.FromArgb(255, 208, 145),	// These come from the HighlightMouseOverAS300 value
			Color.Empty						// This comes from the HighlightMouseOverAS300 value
		};

		#endregion highlightNotPressedGradientDark

		#region highlightQuickCustomizeGradientLight
		private static Color[] highlightQuickCustomizeGradientLight =
			new Color[]
		{
			Color.FromArgb(255, 248, 211),	// These come from the HighlightQuickCustomizeAS300 value
			Color.FromArgb(255, 248, 211),	// These come from the HighlightQuickCustomizeAS300 value
			Color.FromArgb(255, 248, 211),	// These come from the HighlightQuickCustomizeAS300 value
			Color.Empty						// This comes from the HighlightQuickCustomizeAS300 value
		};

		#endregion highlightQuickCustomizeGradientLight

		#region highlightQuickCustomizeGradientDark
		private static Color[] highlightQuickCustomizeGradientDark =
			new Color[]
		{
			Color.FromArgb(255, 193, 118),	// These come from the HighlightQuickCustomizeAS300 value
			Color.FromArgb(255, 193, 118),	// These come from the HighlightQuickCustomizeAS300 value
			Color.FromArgb(255, 193, 118),	// These come from the HighlightQuickCustomizeAS300 value
			Color.Empty						// This comes from the HighlightQuickCustomizeAS300 value
		};

		#endregion highlightQuickCustomizeGradientDark

		#region highlightQuickCustomizeFloating
		private static Color[] highlightQuickCustomizeFloating =
			new Color[]
		{
			Color.FromArgb(255, 238, 194),	// These come from the HighlightQuickCustomizeAndFloatingToolbarCaptionAS300 value
			Color.FromArgb(255, 238, 194),	// These come from the HighlightQuickCustomizeAndFloatingToolbarCaptionAS300 value
			Color.FromArgb(255, 238, 194),	// These come from the HighlightQuickCustomizeAndFloatingToolbarCaptionAS300 value
			Color.Empty						// This comes from the HighlightQuickCustomizeAndFloatingToolbarCaptionAS300 value
		};	
		#endregion highlightQuickCustomizeFloating

		#region highlightPopupMenuItem
		private static Color[] highlightPopupMenuItem =
			new Color[]
		{
			Color.FromArgb(255, 238, 194),	// These come from the HighlightPopupMenuItemAS300 value
			Color.FromArgb(255, 238, 194),	// These come from the HighlightPopupMenuItemAS300 value
			Color.FromArgb(255, 238, 194),	// These come from the HighlightPopupMenuItemAS300 value
			Color.Empty						// This comes from the HighlightPopupMenuItemAS300 value
		};

		#endregion highlightPopupMenuItem

		#region pressedGradientLight
		private static Color[] pressedGradientLight = 
			new Color[]
		{
			Color.FromArgb(255, 213, 140),	// These come from the HighlightMouseCheckedAS300 value
			Color.FromArgb(255, 213, 140),	// These come from the HighlightMouseCheckedAS300 value
			Color.FromArgb(255, 213, 140),	// These come from the HighlightMouseCheckedAS300 value
			Color.Empty						// This comes from the HighlightMouseCheckedAS300 value
		};

		#endregion pressedGradientLight

		#region pressedGradientDark
		private static Color[] pressedGradientDark =
			new Color[]
		{
			Color.FromArgb(255, 173, 85),	// These come from the HighlightMouseCheckedAS300 value
			Color.FromArgb(255, 173, 85),	// These come from the HighlightMouseCheckedAS300 value
			Color.FromArgb(255, 173, 85),	// These come from the HighlightMouseCheckedAS300 value
			Color.Empty						// This comes from the HighlightMouseCheckedAS300 value
		};

		#endregion pressedGradientDark
		
		#region addRemoveHighlight
		private static Color[] addRemoveHighlight =
			new Color[]
		{
			Color.FromArgb(254, 128, 62),	// These come from the HighlightMouseOverAS300 value
			Color.FromArgb(254, 128, 62),	// These come from the HighlightMouseOverAS300 value
			Color.FromArgb(254, 128, 62),	// These come from the HighlightMouseOverAS300 value
			Color.Empty						// This comes from the HighlightMouseOverAS300 value
		};

		#endregion addRemoveHighlight

		#region addRemoveOpenHighlight
		private static Color[] addRemoveOpenHighlight =
			new Color[]
		{
			Color.FromArgb(203, 225, 252),	// These come from the HighlightMouseDownPopupDividerAS300 value
			Color.FromArgb(216, 227, 182),	// These come from the HighlightMouseDownPopupDividerAS300 value
			Color.FromArgb(214, 211, 231),	// These come from the HighlightMouseDownPopupDividerAS300 value
			Color.Empty						// This comes from the HighlightMouseDownPopupDividerAS300 value
		};

		#endregion addRemoveOpenHighlight

		#region toolbarUnderline
		private static Color[] toolbarUnderline =
			new Color[]
		{
			Color.FromArgb(59, 97, 156),	// These come from the SeparatorDarkAS300Aero value
			Color.FromArgb(96, 128, 88),	// These come from the SeparatorDarkAS300Beige value
			Color.FromArgb(124, 124, 148),	// These come from the SeparatorDarkAS300Gray value
			Color.Empty						// This comes from the SeparatorDarkAS300System value
		};
		#endregion toolbarUnderline

		#region floatingToolbarCaption
		private static Color[] floatingToolbarCaption =
			new Color[]
		{
			Color.FromArgb(42, 102, 201),	// These come from the FloatingToolbarCaptionAS300Aero value
			Color.FromArgb(116, 134, 94),	// These come from the FloatingToolbarCaptionAS300Beige value
			Color.FromArgb(122, 121, 153),	// These come from the FloatingToolbarCaptionAS300Gray value
			Color.Empty						// This comes from the FloatingToolbarCaptionAS300System value
		};

		#endregion floatingToolbarCaption

		#region floatingToolbarCaptionText
		private static Color[] floatingToolbarCaptionText =
			new Color[]
		{
			Color.FromArgb(255, 255, 255),	// These come from the FloatingToolbarCaptionTextAS300Aero value
			Color.FromArgb(255, 255, 255),	// These come from the FloatingToolbarCaptionTextAS300Beige value
			Color.FromArgb(255, 255, 255),	// These come from the FloatingToolbarCaptionTextAS300Gray value
			Color.Empty						// This comes from the FloatingToolbarCaptionTextAS300System value
		};

		#endregion floatingToolbarCaptionText

		#region toolBorder
		private static Color[] toolBorder =
			new Color[]
		{
			Color.FromArgb(0, 0, 128),	// These come from the HighlightBorderAS300Aero value
			Color.FromArgb(63, 93, 56),	// These come from the HighlightBorderAS300Beige value
			Color.FromArgb(75, 75, 111),	// These come from the HighlightBorderAS300Gray value
			Color.Empty						// This comes from the HighlightBorderAS300System value
		};
		#endregion toolBorder

		#region popupMenuBorder
		private static Color[] popupMenuBorder =
			new Color[]
		{
			Color.FromArgb(0, 45, 150),	// These come from the MenuBorderAS300Aero value
			Color.FromArgb(117, 141, 94),	// These come from the MenuBorderAS300Beige value
			Color.FromArgb(124, 124, 148),	// These come from the MenuBorderAS300Gray value
			Color.Empty						// This comes from the MenuBorderAS300System value
		};

		#endregion popupMenuBorder

        #region grabHandleDarkSquare
		private static Color[] grabHandleDarkSquare =
			new Color[]
		{
			Color.FromArgb(39, 65, 118),	// These come from the SplitterShadowAS300Aero value
			Color.FromArgb(81, 94, 51),	// These come from the SplitterShadowAS300Beige value
			Color.FromArgb(84, 84, 117),	// These come from the SplitterShadowAS300Gray value
			Color.Empty						// This comes from the SplitterShadowAS300System value
		};

		#endregion grabHandleDarkSquare

		#region grabHandleLightSquare
		private static Color[] grabHandleLightSquare =
			new Color[]
		{
			Color.FromArgb(255, 255, 255),	// These come from the SplitterLightAS300Aero value
			Color.FromArgb(255, 255, 255),	// These come from the SplitterLightAS300Beige value
			Color.FromArgb(255, 255, 255),	// These come from the SplitterLightAS300Gray value
			Color.Empty						// This comes from the SplitterLightAS300System value
		};

		#endregion grabHandleLightSquare
	
		#region separatorLight
		private static Color[] separatorLight =
			new Color[]
		{
			Color.FromArgb(241, 249, 255),	// These come from the SeparatorLightAS300Aero value
			Color.FromArgb(244, 247, 222),	// These come from the SeparatorLightAS300Beige value
			Color.FromArgb(255, 255, 255),	// These come from the SeparatorLightAS300Gray value
			Color.Empty						// This comes from the SeparatorLightAS300System value
		};

		#endregion separatorLight

		#region separatorDark
		private static Color[] separatorDark =
			new Color[]
		{
			Color.FromArgb(106, 140, 203),	// These come from the SeparatorDarkAS300Aero value
			Color.FromArgb(96, 128, 88),	// These come from the SeparatorDarkAS300Beige value
			Color.FromArgb(110, 109, 143),	// These come from the SeparatorDarkAS300Gray value
			Color.Empty						// This comes from the SeparatorDarkAS300System value
		};
		#endregion separatorDark

		#region toolbarCornerShadowLight
		private static Color[] toolbarCornerShadowLight =
			new Color[]
		{
			Color.FromArgb(189, 213, 250),	// These come from the ToolbarDragHandleShadowAS300Aero value
			Color.FromArgb(229, 231, 192),	// These come from the ToolbarDragHandleShadowAS300Beige value
			Color.FromArgb(229, 229, 239),	// These come from the ToolbarDragHandleShadowAS300Gray value
			Color.Empty						// This comes from the ToolbarDragHandleShadowAS300System value
		};
		#endregion toolbarCornerShadowLight

		#region toolbarCornerShadowMedium
		private static Color[] toolbarCornerShadowMedium =
			new Color[]
		{
			Color.FromArgb(155, 190, 244),	// These come from the ToolbarDragHandleShadowMediumAS300Aero value
			Color.FromArgb(214, 225, 184),	// These come from the ToolbarDragHandleShadowMediumAS300Beige value
			Color.FromArgb(215, 214, 227),	// These come from the ToolbarDragHandleShadowMediumAS300Gray value
			Color.Empty						// This comes from the ToolbarDragHandleShadowMediumAS300System value
		};
		#endregion toolbarCornerShadowMedium

		#region toolbarCornerShadowDark
		private static Color[] toolbarCornerShadowDark =
			new Color[]
		{
			Color.FromArgb(62, 109, 185),	// These come from the ToolbarDragHandleShadowDarkAS300Aero value
			Color.FromArgb(169, 180, 168),	// These come from the ToolbarDragHandleShadowDarkAS300Beige value
			Color.FromArgb(181, 180, 197),	// These come from the ToolbarDragHandleShadowDarkAS300Gray value
			Color.Empty						// This comes from the ToolbarDragHandleShadowDarkAS300System value
		};
		#endregion toolbarCornerShadowDark

		#region quickCustomizeOpenGradientLight
		private static Color[] quickCustomizeOpenGradientLight =
			new Color[]
		{
			Color.FromArgb(255, 217, 149),	// These come from the QuickCustomizeMouseDownAS300 value
			Color.FromArgb(255, 217, 149),	// These come from the QuickCustomizeMouseDownAS300 value
			Color.FromArgb(255, 217, 149),	// These come from the QuickCustomizeMouseDownAS300 value
			Color.Empty						// This comes from the QuickCustomizeMouseDownAS300 value
		};
		#endregion quickCustomizeOpenGradientLight

		#region quickCustomizeOpenGradientDark
		private static Color[] quickCustomizeOpenGradientDark =
			new Color[]
		{
			Color.FromArgb(254, 149, 82),	// These come from the QuickCustomizeMouseDownAS300 value
			Color.FromArgb(254, 149, 82),	// These come from the QuickCustomizeMouseDownAS300 value
			Color.FromArgb(254, 149, 82),	// These come from the QuickCustomizeMouseDownAS300 value
			Color.Empty						// This comes from the QuickCustomizeMouseDownAS300 value
		};
		#endregion quickCustomizeOpenGradientDark
		
		#region quickCustomizeOpenFloating
		private static Color[] quickCustomizeOpenFloating =
			new Color[]
		{
			Color.FromArgb(203, 225, 252),	// These come from the QuickCustomizeOpenAS300 value
			Color.FromArgb(216, 227, 182),	// These come from the QuickCustomizeOpenAS300 value
			Color.FromArgb(214, 211, 231),	// These come from the QuickCustomizeOpenAS300 value
			Color.Empty						// This comes from the QuickCustomizeOpenAS300 value
		};
		#endregion quickCustomizeOpenFloating

		#region menuItemCheckmark
		private static Color[] menuItemCheckmark =
			new Color[]
		{
			Color.FromArgb(255, 192, 111),	// These come from the PopupMenuToolChecked value
			Color.FromArgb(255, 192, 111),	// These come from the PopupMenuToolChecked value
			Color.FromArgb(255, 192, 111),	// These come from the PopupMenuToolChecked value
			Color.Empty						// This comes from the PopupMenuToolChecked value
		};

		#endregion menuItemCheckmark

		#region menuItemCheckmarkHighlight
		private static Color[] menuItemCheckmarkHighlight =
			new Color[]
		{
			Color.FromArgb(254, 128, 62),	// These come from the HighlightMouseOverAS300 value
			Color.FromArgb(254, 128, 62),	// These come from the HighlightMouseOverAS300 value
			Color.FromArgb(254, 128, 62),	// These come from the HighlightMouseOverAS300 value
			Color.Empty						// This comes from the HighlightMouseOverAS300 value
		};

		#endregion menuItemCheckmarkHighlight

		#region tearawayStrip
		private static Color[] tearawayStrip =
			new Color[]
		{
			Color.FromArgb(169, 199, 240),	// These come from the MenuTearOffStripAS300Aero value
			Color.FromArgb(197, 212, 159),	// These come from the MenuTearOffStripAS300Beige value
			Color.FromArgb(192, 192, 211),	// These come from the MenuTearOffStripAS300Gray value
			Color.Empty						// This comes from the MenuTearOffStripAS300System value
		};
		#endregion tearawayStrip

		#region floatingControlContainerToolbar
		private static Color[] floatingControlContainerToolbar =
			new Color[]
		{
			Color.FromArgb(196, 219, 249),	// These come from the FloatingToolbarBackgroundAS300Aero value
			Color.FromArgb(209, 222, 173),	// These come from the FloatingToolbarBackgroundAS300Beige value
			Color.FromArgb(219, 218, 228),	// These come from the FloatingToolbarBackgroundAS300Gray value
			Color.Empty						// This comes from the FloatingToolbarBackgroundAS300System value
		};

		#endregion floatingControlContainerToolbar

		#region outlookNavPaneBorder
		private static Color[] outlookNavPaneBorder =
			new Color[]
		{
			Color.FromArgb(0, 45, 150),	// These come from the OutlookNavPaneNonWindowsAero value
			Color.FromArgb(96, 128, 88),	// These come from the OutlookNavPaneNonWindowsBeige value
			Color.FromArgb(124, 124, 148),	// These come from the OutlookNavPaneNonWindowsGray value
			SystemColors.ControlDark	// This comes from the OutlookNavPaneNonWindowsSystem value
		};
		#endregion outlookNavPaneBorder

		#region outlookNavPaneCurrentGroupHeaderGradientLight
		private static Color[] outlookNavPaneCurrentGroupHeaderGradientLight =
			new Color[]
		{
			Color.FromArgb(89, 135, 214),	// These come from the OutlookNavPaneCurrentGroupHeaderBeginAS300Aero value
			Color.FromArgb(175, 192, 130),	// These come from the OutlookNavPaneCurrentGroupHeaderBeginAS300Beige value
			Color.FromArgb(168, 167, 191),	// These come from the OutlookNavPaneCurrentGroupHeaderBeginAS300Gray value
			SystemColors.ControlDark	// This comes from the OutlookNavPaneCurrentGroupHeaderBeginAS300System value
		};

		#endregion outlookNavPaneCurrentGroupHeaderGradientLight

		#region outlookNavPaneCurrentGroupHeaderGradientDark
		private static Color[] outlookNavPaneCurrentGroupHeaderGradientDark =
			new Color[]
		{
			Color.FromArgb(7, 59, 150),	// These come from the OutlookNavPaneCurrentGroupHeaderEndAS300Aero value
			Color.FromArgb(99, 122, 68),	// These come from the OutlookNavPaneCurrentGroupHeaderEndAS300Beige value
			Color.FromArgb(112, 111, 145),	// These come from the OutlookNavPaneCurrentGroupHeaderEndAS300Gray value
			SystemColors.ControlDark	// This comes from the OutlookNavPaneCurrentGroupHeaderEndAS300System value
		};
		#endregion outlookNavPaneCurrentGroupHeaderGradientDark

		#region outlookNavPaneCurrentGroupHeaderForecolor
		private static Color[] outlookNavPaneCurrentGroupHeaderForecolor =
			new Color[]
		{
			Color.FromArgb(255, 255, 255),	// These come from the OutlookNavPaneButtonTextAero value
			Color.FromArgb(255, 255, 255),	// These come from the OutlookNavPaneButtonTextBeige value
			Color.FromArgb(255, 255, 255),	// These come from the OutlookNavPaneButtonTextGray value
            Color.White	// This comes from the OutlookNavPaneButtonTextSystem value
		};

		#endregion outlookNavPaneCurrentGroupHeaderForecolor

		#region outlookNavPaneSelectedGroupHeaderGradientLight
		private static Color[] outlookNavPaneSelectedGroupHeaderGradientLight =
			new Color[]
		{
			Color.FromArgb(251, 230, 148),	// These come from the OutlookNavPaneButtonPressStartColorAero value
			Color.FromArgb(251, 230, 148),	// These come from the OutlookNavPaneButtonPressStartColorBeige value
			Color.FromArgb(251, 230, 148),	// These come from the OutlookNavPaneButtonPressStartColorGray value
			Color.Empty						// This comes from the OutlookNavPaneButtonPressStartColorSystem value
		};

		#endregion outlookNavPaneSelectedGroupHeaderGradientLight

		#region outlookNavPaneSelectedGroupHeaderGradientDark
		private static Color[] outlookNavPaneSelectedGroupHeaderGradientDark =
			new Color[]
		{
			Color.FromArgb(238, 149, 21),	// These come from the OutlookNavPaneButtonPressStopColorAero value
			Color.FromArgb(238, 149, 21),	// These come from the OutlookNavPaneButtonPressStopColorBeige value
			Color.FromArgb(238, 149, 21),	// These come from the OutlookNavPaneButtonPressStopColorGray value
			Color.Empty						// This comes from the OutlookNavPaneButtonPressStopColorSystem value
		};

		#endregion outlookNavPaneSelectedGroupHeaderGradientDark

		#region outlookNavPaneSelectedGroupHeaderForecolor
		private static Color[] outlookNavPaneSelectedGroupHeaderForecolor =
			new Color[]
		{
			Color.FromArgb(0, 0, 0),
			Color.FromArgb(0, 0, 0),
			Color.FromArgb(0, 0, 0),
			Color.Black
		};

		#endregion outlookNavPaneSelectedGroupHeaderForecolor

		#region outlookNavPaneHotGroupHeaderGradientLight
		private static Color[] outlookNavPaneHotGroupHeaderGradientLight =
			new Color[]
		{
			Color.FromArgb(255, 255, 220),
			Color.FromArgb(255, 255, 220),
			Color.FromArgb(255, 255, 220),
			Color.Empty
		};

		#endregion outlookNavPaneHotGroupHeaderGradientLight

		#region outlookNavPaneHotGroupHeaderGradientDark
		private static Color[] outlookNavPaneHotGroupHeaderGradientDark =
			new Color[]
		{
			Color.FromArgb(247, 192, 91),
			Color.FromArgb(247, 192, 91),
			Color.FromArgb(247, 192, 91),
			Color.Empty
		};

		#endregion outlookNavPaneHotGroupHeaderGradientDark

		#region outlookNavPaneHotGroupHeaderForecolor
		private static Color[] outlookNavPaneHotGroupHeaderForecolor =
			new Color[]
		{
			Color.FromArgb(0, 0, 0),
			Color.FromArgb(0, 0, 0),
			Color.FromArgb(0, 0, 0),
			Color.Black
		};

		#endregion outlookNavPaneHotGroupHeaderForecolor

		#region outlookNavPanePressedGroupHeaderGradientLight
		private static Color[] outlookNavPanePressedGroupHeaderGradientLight =
			new Color[]
		{
			Color.FromArgb(247, 218, 124),
			Color.FromArgb(247, 218, 124),
			Color.FromArgb(247, 218, 124),
			Color.Empty
		};

		#endregion outlookNavPanePressedGroupHeaderGradientLight

		#region outlookNavPanePressedGroupHeaderGradientDark
		private static Color[] outlookNavPanePressedGroupHeaderGradientDark =
			new Color[]
		{
			Color.FromArgb(232, 127, 8),
			Color.FromArgb(232, 127, 8),
			Color.FromArgb(232, 127, 8),
			Color.Empty
		};

		#endregion outlookNavPanePressedGroupHeaderGradientDark

		#region outlookNavPanePressedGroupHeaderForecolor
		private static Color[] outlookNavPanePressedGroupHeaderForecolor =
			new Color[]
		{
			Color.FromArgb(0, 0, 0),	// These come from the OutlookNavPaneButtonPressTextAero value
			Color.FromArgb(0, 0, 0),	// These come from the OutlookNavPaneButtonPressTextBeige value
			Color.FromArgb(0, 0, 0),	// These come from the OutlookNavPaneButtonPressTextGray value
			SystemColors.HighlightText	// This comes from the OutlookNavPaneButtonPressTextSystem value
		};

		#endregion outlookNavPanePressedGroupHeaderForecolor

		#region outlookNavPaneGroupHeaderGradientLight
		private static Color[] outlookNavPaneGroupHeaderGradientLight =
			new Color[]
		{
			Color.FromArgb(203, 225, 252),	// These come from the OutlookNavPaneButtonButtonGradientStartColorAero value
			Color.FromArgb(234, 240, 207),	// These come from the OutlookNavPaneButtonButtonGradientStartColorBeige value
			Color.FromArgb(225, 226, 236),	// These come from the OutlookNavPaneButtonButtonGradientStartColorGray value
			SystemColors.ControlLightLight	// This comes from the OutlookNavPaneButtonButtonGradientStartColorSystem value
		};

		#endregion outlookNavPaneGroupHeaderGradientLight

		#region outlookNavPaneGroupHeaderGradientDark
		private static Color[] outlookNavPaneGroupHeaderGradientDark =
			new Color[]
		{
			Color.FromArgb(125, 165, 224),	// These come from the OutlookNavPaneButtonButtonGradientEndColorAero value
			Color.FromArgb(177, 192, 140),	// These come from the OutlookNavPaneButtonButtonGradientEndColorBeige value
			Color.FromArgb(149, 147, 177),	// These come from the OutlookNavPaneButtonButtonGradientEndColorGray value
			SystemColors.Control	// This comes from the OutlookNavPaneButtonButtonGradientEndColorSystem value
		};

		#endregion outlookNavPaneGroupHeaderGradientDark

		#region outlookNavPaneGroupHeaderForecolor
		private static Color[] outlookNavPaneGroupHeaderForecolor =
			new Color[]
		{
			Color.FromArgb(0, 0, 0),	// These come from the OutlookNavPaneButtonButtonTextAero value
			Color.FromArgb(0, 0, 0),	// These come from the OutlookNavPaneButtonButtonTextBeige value
			Color.FromArgb(0, 0, 0),	// These come from the OutlookNavPaneButtonButtonTextGray value
			SystemColors.ControlText	// This comes from the OutlookNavPaneButtonButtonTextSystem value
		};

		#endregion outlookNavPaneGroupHeaderForecolor

		#region outlookNavPaneSplitterGradientLight
		private static Color[] outlookNavPaneSplitterGradientLight =
			new Color[]
		{
			Color.FromArgb(89, 135, 214),	// These come from the OutlookNavPaneResizeBarBeginAS300Aero value
			Color.FromArgb(120, 142, 111),	// These come from the OutlookNavPaneResizeBarBeginAS300Beige value
			Color.FromArgb(168, 167, 191),	// These come from the OutlookNavPaneResizeBarBeginAS300Gray value
			SystemColors.Control	// This comes from the OutlookNavPaneResizeBarBeginAS300System value
		};

		#endregion outlookNavPaneSplitterGradientLight

		#region outlookNavPaneSplitterGradientDark
		private static Color[] outlookNavPaneSplitterGradientDark =
			new Color[]
		{
			Color.FromArgb(14, 66, 156),	// These come from the OutlookNavPaneResizeBarEndAS300Aero value
			Color.FromArgb(73, 91, 67),	// These come from the OutlookNavPaneResizeBarEndAS300Beige value
			Color.FromArgb(119, 118, 151),	// These come from the OutlookNavPaneResizeBarEndAS300Gray value
			SystemColors.ControlDark	// This comes from the OutlookNavPaneResizeBarEndAS300System value
		};

		#endregion outlookNavPaneSplitterGradientDark

		#region outlookNavPaneSplitterDarkSquare
		private static Color[] outlookNavPaneSplitterDarkSquare =
			new Color[]
		{
			Color.FromArgb(40, 50, 71),	// These come from the OutlookNavPaneResizeBarDarkAS300Aero value
			Color.FromArgb(40, 50, 71),	// These come from the OutlookNavPaneResizeBarDarkAS300Beige value
			Color.FromArgb(40, 50, 71),	// These come from the OutlookNavPaneResizeBarDarkAS300Gray value
			Color.FromArgb(40, 50, 71)	// This comes from the OutlookNavPaneResizeBarDarkAS300System value
		};
		#endregion outlookNavPaneSplitterDarkSquare

		#region outlookNavPaneSplitterLightSquare
		private static Color[] outlookNavPaneSplitterLightSquare =
			new Color[]
		{
			Color.FromArgb(249, 249, 251),	// These come from the OutlookNavPaneResizeBarLightAS300Aero value
			Color.FromArgb(249, 249, 251),	// These come from the OutlookNavPaneResizeBarLightAS300Beige value
			Color.FromArgb(249, 249, 251),	// These come from the OutlookNavPaneResizeBarLightAS300Gray value
			Color.FromArgb(249, 249, 251)	// This comes from the OutlookNavPaneResizeBarLightAS300System value
		};
		#endregion outlookNavPaneSplitterLightSquare

		#region outlookNavPaneSplitterMiddleSquare
		private static Color[] outlookNavPaneSplitterMiddleSquare =
			new Color[]
		{
			Color.FromArgb(97, 116, 152),	// These come from the OutlookNavPaneResizeBarNormalAS300Aero value
			Color.FromArgb(97, 116, 152),	// These come from the OutlookNavPaneResizeBarNormalAS300Beige value
			Color.FromArgb(97, 116, 152),	// These come from the OutlookNavPaneResizeBarNormalAS300Gray value
			Color.FromArgb(97, 116, 152)	// This comes from the OutlookNavPaneResizeBarNormalAS300System value
		};
		#endregion outlookNavPaneSplitterMiddleSquare

		#region outlookNavPaneItemAreaBackcolor
		private static Color[] outlookNavPaneItemAreaBackcolor =
			new Color[]
		{
			Color.FromArgb(255, 255, 255),	// These come from the OutlookNavPaneItemsAreaAero value
			Color.FromArgb(255, 255, 255),	// These come from the OutlookNavPaneItemsAreaBeige value
			Color.FromArgb(255, 255, 255),	// These come from the OutlookNavPaneItemsAreaGray value
			Color.FromArgb(255, 255, 255)	// This comes from the OutlookNavPaneItemsAreaSystem value
		};
		#endregion outlookNavPaneItemAreaBackcolor

		#region outlookNavPaneSelectedOverflowButtonGradientLight
		private static Color[] outlookNavPaneSelectedOverflowButtonGradientLight =
			new Color[]
		{
			Color.FromArgb(251, 230, 148),	// These come from the OutlookNavPaneButtonPressStartColorAero value
			Color.FromArgb(251, 230, 148),	// These come from the OutlookNavPaneButtonPressStartColorBeige value
			Color.FromArgb(251, 230, 148),	// These come from the OutlookNavPaneButtonPressStartColorGray value
			Color.Empty						// This comes from the OutlookNavPaneButtonPressStartColorSystem value
		};

		#endregion outlookNavPaneSelectedOverflowButtonGradientLight

		#region outlookNavPaneSelectedOverflowButtonGradientDark
		private static Color[] outlookNavPaneSelectedOverflowButtonGradientDark =
			new Color[]
		{
			Color.FromArgb(238, 149, 21),	// These come from the OutlookNavPaneButtonPressStopColorAero value
			Color.FromArgb(238, 149, 21),	// These come from the OutlookNavPaneButtonPressStopColorBeige value
			Color.FromArgb(238, 149, 21),	// These come from the OutlookNavPaneButtonPressStopColorGray value
			Color.Empty						// This comes from the OutlookNavPaneButtonPressStopColorSystem value
		};

		#endregion outlookNavPaneSelectedOverflowButtonGradientDark

		#region outlookNavPaneHotOverflowButtonGradientLight
		private static Color[] outlookNavPaneHotOverflowButtonGradientLight =
			new Color[]
		{
			Color.FromArgb(255, 255, 220),	// These come from the OutlookNavPaneButtonMouseOverStartColorAero value
			Color.FromArgb(255, 255, 220),	// These come from the OutlookNavPaneButtonMouseOverStartColorBeige value
			Color.FromArgb(255, 255, 220),	// These come from the OutlookNavPaneButtonMouseOverStartColorGray value
			Color.Empty						// This comes from the OutlookNavPaneButtonMouseOverStartColorSystem value
		};

		#endregion outlookNavPaneHotOverflowButtonGradientLight

		#region outlookNavPaneHotOverflowButtonGradientDark
		private static Color[] outlookNavPaneHotOverflowButtonGradientDark =
			new Color[]
		{
			Color.FromArgb(247, 192, 91),	// These come from the OutlookNavPaneButtonMouseOverStopColorAero value
			Color.FromArgb(247, 192, 91),	// These come from the OutlookNavPaneButtonMouseOverStopColorBeige value
			Color.FromArgb(247, 192, 91),	// These come from the OutlookNavPaneButtonMouseOverStopColorGray value
			Color.Empty						// This comes from the OutlookNavPaneButtonMouseOverStopColorSystem value
		};

		#endregion outlookNavPaneHotOverflowButtonGradientDark

		#region outlookNavPanePressedOverflowButtonGradientLight
		private static Color[] outlookNavPanePressedOverflowButtonGradientLight =
			new Color[]
		{
			Color.FromArgb(247, 218, 124),	// These come from the OutlookNavPaneButtonMouseDownStartColorAero value
			Color.FromArgb(247, 218, 124),	// These come from the OutlookNavPaneButtonMouseDownStartColorBeige value
			Color.FromArgb(247, 218, 124),	// These come from the OutlookNavPaneButtonMouseDownStartColorGray value
			Color.Empty						// This comes from the OutlookNavPaneButtonMouseDownStartColorSystem value
		};

		#endregion outlookNavPanePressedOverflowButtonGradientLight

		#region outlookNavPanePressedOverflowButtonGradientDark
		private static Color[] outlookNavPanePressedOverflowButtonGradientDark =
			new Color[]
		{
			Color.FromArgb(232, 127, 8),	// These come from the OutlookNavPaneButtonMouseDownStopColorAero value
			Color.FromArgb(232, 127, 8),	// These come from the OutlookNavPaneButtonMouseDownStopColorBeige value
			Color.FromArgb(232, 127, 8),	// These come from the OutlookNavPaneButtonMouseDownStopColorGray value
			Color.Empty						// This comes from the OutlookNavPaneButtonMouseDownStopColorSystem value
		};

		#endregion outlookNavPanePressedOverflowButtonGradientDark

		#region outlookNavPaneOverflowButtonBackcolor
		private static Color[] outlookNavPaneOverflowButtonBackcolor =
			new Color[]
		{
			Color.Transparent,	// These come from the OutlookNavPaneOverflowButtonRegionAero value
			Color.Transparent,	// These come from the OutlookNavPaneOverflowButtonRegionBeige value
			Color.Transparent,	// These come from the OutlookNavPaneOverflowButtonRegionGray value
			Color.Transparent	// This comes from the OutlookNavPaneOverflowButtonRegionSystem value
		};
		#endregion outlookNavPaneOverflowButtonBackcolor

		#region outlookNavPaneLabelItemGradientLight
		private static Color[] outlookNavPaneLabelItemGradientLight =
			new Color[]
		{
			Color.FromArgb(196, 218, 250),	// These come from the OutlookNavPaneButtonAreaStartColorAero value
			Color.FromArgb(242, 241, 228),	// These come from the OutlookNavPaneButtonAreaStartColorBeige value
			Color.FromArgb(243, 243, 247),	// These come from the OutlookNavPaneButtonAreaStartColorGray value
			Color.Empty						// This comes from the OutlookNavPaneButtonAreaStartColorSystem value
		};

		#endregion outlookNavPaneLabelItemGradientLight

		#region outlookNavPaneLabelItemGradientDark
		private static Color[] outlookNavPaneLabelItemGradientDark =
			new Color[]
		{
			Color.FromArgb(160, 191, 245),	// These come from the OutlookNavPaneButtonAreaStopColorAero value
			Color.FromArgb(218, 218, 170),	// These come from the OutlookNavPaneButtonAreaStopColorBeige value
			Color.FromArgb(216, 216, 230),	// These come from the OutlookNavPaneButtonAreaStopColorGray value
			SystemColors.Control	// This comes from the OutlookNavPaneButtonAreaStopColorSystem value
		};

		#endregion outlookNavPaneLabelItemGradientDark

		#region outlookNavPaneItemWithNoImageForeColor
		private static Color[] outlookNavPaneItemWithNoImageForeColor =
			new Color[]
		{
			Color.FromArgb(0, 61, 178),	// These come from the OutlookNavPaneItemNoImageTextAero value
			Color.FromArgb(0, 61, 178),	// These come from the OutlookNavPaneItemNoImageTextBeige value
			Color.FromArgb(0, 61, 178),	// These come from the OutlookNavPaneItemNoImageTextGray value
			Color.FromArgb(0, 0, 255)	// This comes from the OutlookNavPaneItemNoImageTextSystem value
		};

		#endregion outlookNavPaneItemWithNoImageForeColor

		#region taskPaneScrollButton
		private static Color[] taskPaneScrollButton =
			new Color[]
		{
			Color.FromArgb(169, 199, 240),	// These come from the TaskPaneButtonAero value
			Color.FromArgb(197, 212, 159),	// These come from the TaskPaneButtonBeige value
			Color.FromArgb(192, 192, 211),	// These come from the TaskPaneButtonGray value
			Color.Empty						// This comes from the TaskPaneButtonSystem value
		};
		#endregion taskPaneScrollButton

		#region taskPaneScrollButtonBorder
		private static Color[] taskPaneScrollButtonBorder =
			new Color[]
		{
			Color.FromArgb(127, 157, 185),	// These come from the TaskPaneButtonBorderAero value
			Color.FromArgb(164, 185, 127),	// These come from the TaskPaneButtonBorderBeige value
			Color.FromArgb(165, 172, 178),	// These come from the TaskPaneButtonBorderGray value
			Color.Empty						// This comes from the TaskPaneButtonBorderSystem value
		};
		#endregion taskPaneScrollButtonBorder

		#region highlightTaskPaneScrollButton


		
		private static Color[] highlightTaskPaneScrollButton =
			new Color[]
		{
			Color.FromArgb(255, 238, 194),	// These come from the HighlightPopupMenuItemAS300 value
			Color.FromArgb(255, 238, 194),	// These come from the HighlightPopupMenuItemAS300 value
			Color.FromArgb(255, 238, 194),	// These come from the HighlightPopupMenuItemAS300 value
			Color.Empty						// This comes from the HighlightPopupMenuItemAS300 value
		};

		#endregion highlightTaskPaneScrollButton

		#region highlightTaskPaneScrollButtonBorder
		private static Color[] highlightTaskPaneScrollButtonBorder =
			new Color[]
		{
			Color.FromArgb(0, 0, 128),	// These come from the HighlightBorderAS300Aero value
			Color.FromArgb(63, 96, 56),	// These come from the HighlightBorderAS300Beige value
			Color.FromArgb(75, 75, 111),	// These come from the HighlightBorderAS300Gray value
			Color.Empty						// This comes from the HighlightBorderAS300System value
		};

		#endregion highlightTaskPaneScrollButtonBorder

		#region taskPaneBorder
		private static Color[] taskPaneBorder =
			new Color[]
		{
			Color.FromArgb(185, 212, 249),	// These come from the TaskPaneBorderAero value
			Color.FromArgb(255, 255, 255),	// These come from the TaskPaneBorderBeige value
			Color.FromArgb(255, 255, 255),	// These come from the TaskPaneBorderGray value
			Color.Empty						// This comes from the TaskPaneBorderSystem value
		};
		#endregion taskPaneBorder

		#region taskPaneContentArea
		private static Color[] taskPaneContentArea =
			new Color[]
		{
			Color.FromArgb(221, 236, 254),	// These come from the TaskPaneAero value
			Color.FromArgb(243, 242, 231),	// These come from the TaskPaneBeige value
			Color.FromArgb(238, 238, 244),	// These come from the TaskPaneGray value
			Color.Empty						// This comes from the TaskPaneSystem value
		};
		#endregion taskPaneContentArea

		#region taskPaneNavigationArea
		private static Color[] taskPaneNavigationArea =
			new Color[]
		{
			Color.FromArgb(74, 122, 201),	// These come from the TaskPaneNavigationBackgroundAero value
			Color.FromArgb(116, 134, 94),	// These come from the TaskPaneNavigationBackgroundBeige value
			Color.FromArgb(122, 121, 153),	// These come from the TaskPaneNavigationBackgroundGray value
			Color.Empty						// This comes from the TaskPaneNavigationBackgroundSystem value
		};
		#endregion taskPaneNavigationArea

		#region taskPaneNavigationToolSeparatorDark
		private static Color[] taskPaneNavigationToolSeparatorDark =
			new Color[]
		{
			Color.FromArgb(123, 164, 224),	// These come from the TaskPaneNavigationToolSeparatorDarkAero value
			Color.FromArgb(181, 196, 143),	// These come from the TaskPaneNavigationToolSeparatorDarkBeige value
			Color.FromArgb(147, 145, 176),	// These come from the TaskPaneNavigationToolSeparatorDarkGray value
			Color.Empty						// This comes from the TaskPaneNavigationToolSeparatorDarkSystem value
		};
		#endregion taskPaneNavigationToolSeparatorDark

		#region taskPaneNavigationToolSeparatorLight
		private static Color[] taskPaneNavigationToolSeparatorLight =
			new Color[]
		{
			Color.FromArgb(203, 225, 252),	// These come from the TaskPaneNavigationToolSeparatorLightAero value
			Color.FromArgb(206, 220, 167),	// These come from the TaskPaneNavigationToolSeparatorLightBeige value
			Color.FromArgb(225, 226, 236),	// These come from the TaskPaneNavigationToolSeparatorLightGray value
			Color.Empty						// This comes from the TaskPaneNavigationToolSeparatorLightSystem value
		};
		#endregion taskPaneNavigationToolSeparatorLight

		#region taskPaneActiveCaptionLight
		private static Color[] taskPaneActiveCaptionLight =
			new Color[]
		{
			Color.FromArgb(255, 213, 140),	// These come from the TaskPaneGroupCaptionStartColorAero value
			Color.FromArgb(255, 213, 140),	// These come from the TaskPaneGroupCaptionStartColorBeige value
			Color.FromArgb(255, 213, 140),	// These come from the TaskPaneGroupCaptionStartColorGray value
			Color.Empty						// This comes from the TaskPaneGroupCaptionStartColorSystem value
		};
		#endregion taskPaneActiveCaptionLight

		#region taskPaneActiveCaptionDark
		private static Color[] taskPaneActiveCaptionDark =
			new Color[]
		{
			Color.FromArgb(255, 166, 76),	// These come from the TaskPaneGroupCaptionStopColorAero value
			Color.FromArgb(255, 166, 76),	// These come from the TaskPaneGroupCaptionStopColorBeige value
			Color.FromArgb(255, 166, 76),	// These come from the TaskPaneGroupCaptionStopColorGray value
			Color.Empty						// This comes from the TaskPaneGroupCaptionStopColorSystem value
		};
		#endregion taskPaneActiveCaptionDark

		#region highlightPressedTaskPaneNavigationAreaButton
		private static Color[] highlightPressedTaskPaneNavigationAreaButton =
			new Color[]
		{
			Color.FromArgb(255, 203, 136),	// These come from the TaskPaneMouseDownAero value
			Color.FromArgb(255, 203, 136),	// These come from the TaskPaneMouseDownBeige value
			Color.FromArgb(255, 203, 136),	// These come from the TaskPaneMouseDownGray value
			Color.Empty						// This comes from the TaskPaneMouseDownSystem value
		};
		#endregion highlightPressedTaskPaneNavigationAreaButton

		#region highlightNotPressedTaskPaneNavigationAreaButton
		private static Color[] highlightNotPressedTaskPaneNavigationAreaButton =
			new Color[]
		{
			Color.FromArgb(255, 223, 154),	// These come from the TaskPaneMouseOverAero value
			Color.FromArgb(255, 223, 154),	// These come from the TaskPaneMouseOverBeige value
			Color.FromArgb(255, 223, 154),	// These come from the TaskPaneMouseOverGray value
			Color.Empty						// This comes from the TaskPaneMouseOverSystem value
		};
		#endregion highlightNotPressedTaskPaneNavigationAreaButton

		#region mainMenuToolDisabledForecolor
		private static Color[] mainMenuToolDisabledForecolor =
			new Color[]
		{
			Color.FromArgb(141, 141, 141),	// These come from the MainWindowToolDisabledTextAS300 value
			Color.FromArgb(141, 141, 141),	// These come from the MainWindowToolDisabledTextAS300 value
			Color.FromArgb(141, 141, 141),	// These come from the MainWindowToolDisabledTextAS300 value
			SystemColors.ControlDark	// This comes from the MainWindowToolDisabledTextAS300 value
		};

		#endregion mainMenuToolDisabledForecolor

		#region mainMenuToolForecolor
		private static Color[] mainMenuToolForecolor =
			new Color[]
		{
			Color.FromArgb(0, 0, 0),	// These come from the MainWindowTextAero value
			Color.FromArgb(0, 0, 0),	// These come from the MainWindowTextBeige value
			Color.FromArgb(0, 0, 0),	// These come from the MainWindowTextGray value
			SystemColors.ControlText	// This comes from the MainWindowTextSystem value
		};

		#endregion mainMenuToolForecolor

		#region mainMenuToolHighlightForecolor
		private static Color[] mainMenuToolHighlightForecolor =
			new Color[]
		{
			Color.FromArgb(0, 0, 0),	// These come from the MainWindowHighlightedTextAero value
			Color.FromArgb(0, 0, 0),	// These come from the MainWindowHighlightedTextBeige value
			Color.FromArgb(0, 0, 0),	// These come from the MainWindowHighlightedTextGray value
			SystemColors.MenuText	// This comes from the MainWindowHighlightedTextSystem value
		};

		#endregion mainMenuToolHighlightForecolor

		#region mainMenuToolHighlightPressedForecolor
		private static Color[] mainMenuToolHighlightPressedForecolor =
			new Color[]
		{
			Color.FromArgb(0, 0, 0),	// These come from the MainWindowHighlightedPressedTextAero value
			Color.FromArgb(0, 0, 0),	// These come from the MainWindowHighlightedPressedTextBeige value
			Color.FromArgb(0, 0, 0),	// These come from the MainWindowHighlightedPressedTextGray value
			SystemColors.HighlightText	// This comes from the MainWindowHighlightedPressedTextSystem value
		};

		#endregion mainMenuToolHighlightPressedForecolor

		#region popupMenuToolOpenForecolor
		private static Color[] popupMenuToolOpenForecolor =
			new Color[]
		{
			Color.FromArgb(0, 0, 0),	// These come from the MenuTrackPopupOpenTextAero value
			Color.FromArgb(0, 0, 0),	// These come from the MenuTrackPopupOpenTextBeige value
			Color.FromArgb(0, 0, 0),	// These come from the MenuTrackPopupOpenTextGray value
			SystemColors.ControlText	// This comes from the MenuTrackPopupOpenTextSystem value
		};

		#endregion popupMenuToolOpenForecolor

		#region toolDisabledForecolor
		private static Color[] toolDisabledForecolor =
			new Color[]
		{
			Color.FromArgb(141, 141, 141),	// These come from the ToolbarToolDisabledTextAS300 value
			Color.FromArgb(141, 141, 141),	// These come from the ToolbarToolDisabledTextAS300 value
			Color.FromArgb(141, 141, 141),	// These come from the ToolbarToolDisabledTextAS300 value
			SystemColors.ControlDark	// This comes from the ToolbarToolDisabledTextAS300 value
		};

		#endregion toolDisabledForecolor

		#region toolForecolor
		private static Color[] toolForecolor =
			new Color[]
		{
			Color.FromArgb(0, 0, 0),	// These come from the ToolbarToolTextAero value
			Color.FromArgb(0, 0, 0),	// These come from the ToolbarToolTextBeige value
			Color.FromArgb(0, 0, 0),	// These come from the ToolbarToolTextGray value
			SystemColors.ControlText	// This comes from the ToolbarToolTextSystem value
		};

		#endregion toolForecolor

		#region toolHighlightForecolor
		private static Color[] toolHighlightForecolor =
			new Color[]
		{
			Color.FromArgb(0, 0, 0),	// These come from the ToolbarToolHighlightedTextAero value
			Color.FromArgb(0, 0, 0),	// These come from the ToolbarToolHighlightedTextBeige value
			Color.FromArgb(0, 0, 0),	// These come from the ToolbarToolHighlightedTextGray value
			SystemColors.MenuText	// This comes from the ToolbarToolHighlightedTextSystem value
		};

		#endregion toolHighlightForecolor

		#region toolHighlightPressedForecolor
		private static Color[] toolHighlightPressedForecolor =
			new Color[]
		{
			Color.FromArgb(0, 0, 0),	// These come from the ToolbarToolHighlightedPressedTextAero value
			Color.FromArgb(0, 0, 0),	// These come from the ToolbarToolHighlightedPressedTextBeige value
			Color.FromArgb(0, 0, 0),	// These come from the ToolbarToolHighlightedPressedTextGray value
			SystemColors.HighlightText	// This comes from the ToolbarToolHighlightedPressedTextSystem value
		};

		#endregion toolHighlightPressedForecolor

		#region toolTipBorder
		private static Color[] toolTipBorder =
			new Color[]
		{
			SystemColors.WindowFrame,	// These come from the ToolTipBorderAero value
			SystemColors.WindowFrame,	// These come from the ToolTipBorderBeige value
			SystemColors.WindowFrame,	// These come from the ToolTipBorderGray value
			SystemColors.WindowFrame	// This comes from the ToolTipBorderSystem value
		};
		#endregion toolTipBorder

		#region toolTipGradientLight
		private static Color[] toolTipGradientLight =
			new Color[]
		{
			SystemColors.Info,	// These come from the ToolTipBackColorBeginAero value
			SystemColors.Info,	// These come from the ToolTipBackColorBeginBeige value
			SystemColors.Info,	// These come from the ToolTipBackColorBeginGray value
			SystemColors.Info	// This comes from the ToolTipBackColorBeginSystem value
		};
		#endregion toolTipGradientLight

		#region toolTipGradientDark
		private static Color[] toolTipGradientDark =
			new Color[]
		{
			SystemColors.Info,	// These come from the ToolTipBackColorEndAero value
			SystemColors.Info,	// These come from the ToolTipBackColorEndBeige value
			SystemColors.Info,	// These come from the ToolTipBackColorEndGray value
			SystemColors.Info	// This comes from the ToolTipBackColorEndSystem value
		};
		#endregion toolTipGradientDark

		#region toolTipForecolor
		private static Color[] toolTipForecolor =
			new Color[]
		{
			SystemColors.InfoText,	// These come from the ToolTipTextAero value
			SystemColors.InfoText,	// These come from the ToolTipTextBeige value
			SystemColors.InfoText,	// These come from the ToolTipTextGray value
			SystemColors.InfoText	// This comes from the ToolTipTextSystem value
		};
		#endregion toolTipForecolor
		#endregion Office2003 Colors
		#endregion Colors Intialization

		#endregion Private Instance Variable Members

		#region Constructor
		/// <summary>
		/// Initializes a new instance of Office2003ColorTable class.
		/// </summary>
		private Office2003ColorTable()
		{
            MicrosoftColorTable.NonThemeColorsRefreshNeeded += new EventHandler(OnRefreshNonThemeColors);

            // in .NET 2.0, add listener for user preference changed.
            // when this happens, user might have changed the theme to either classic or desktop bkgd_color or desktop bkgd_pattern, 
            // which should cause any colors that are are the theme 
            // (e.g. SystemColors.Control, Color.Empty, Color.Transparent) should be updated
            //
            try
            {
                InitUserPreferenceChanged();
            }
            catch { }
        }
		#endregion Constructor

		#region Internal Methods

        private static void InitUserPreferenceChanged()
        {
			Microsoft.Win32.SystemEvents.UserPreferenceChanged += new Microsoft.Win32.UserPreferenceChangedEventHandler( OnUserPreferenceChanged );
        }

        // Users preferences have changed. So set the flag to refresh the display colors.
        // 
        private static void OnUserPreferenceChanged( object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e )
        {
            switch ( e.Category )
            {
                case Microsoft.Win32.UserPreferenceCategory.Color:
                    // Update all system colors.
                    isNonThemeRefreshNeeded = true;
                    break;

                default:
                    break;
            }
        }

		#region OnRefreshNonThemeColors
		private static void OnRefreshNonThemeColors( object sender, EventArgs e )
		{
			if ( false == isNonThemeRefreshNeeded )
				return;

            isNonThemeRefreshNeeded = false;

			#region Update the colors

            // The entries at index 3 belong to the system theme and follow the current system colors.
            toolbarGradientLight[3] = CombineRgbColors(SystemColors.Window, 0.8M, SystemColors.Control, 0.2M);

            toolbarGradientDark[3] = CombineRgbColors(SystemColors.Window, 0.16M, SystemColors.Control, 0.84M);

            mainMenuBarGradientLight[3] = CombineRgbColors(SystemColors.Window, 0.8M, SystemColors.Control, 0.2M);

            mainMenuBarGradientDark[3] = SystemColors.Control;

            dockAreaGradientLight[3] = CombineRgbColors(SystemColors.Window, 0.8M, SystemColors.Control, 0.2M);

            dockAreaGradientDark[3] = SystemColors.Control;

			quickCustomizeGradientLight[3] = CombineRgbColors(SystemColors.Window, 0.27M, SystemColors.ControlDark, 0.73M);

            quickCustomizeGradientDark[3] = SystemColors.ControlDark;

            popupMenuToolOpenGradientLight[3] = CombineRgbColors(SystemColors.Window, 0.855M, SystemColors.Control, 0.145M);

            popupMenuToolOpenGradientDark[3] = CombineRgbColors(SystemColors.Window, 0.58M, SystemColors.Control, 0.42M);

            menuIconAreaExpandedGradientLight[3] = CombineRgbColors(SystemColors.Window, 0.40M, SystemColors.Control, 0.60M);

            menuIconAreaExpandedGradientDark[3] = CombineRgbColors(SystemColors.Window, 0.09M, SystemColors.Control, 0.91M);

            menuIconAreaGradientLight[3] = CombineRgbColors(SystemColors.Window, 0.855M, SystemColors.Control, 0.145M);

            menuIconAreaGradientDark[3] = CombineRgbColors(SystemColors.Window, 0.075M, SystemColors.Control, 0.925M);

            menuExpandButtonGradientLight[3] = CombineRgbColors(SystemColors.Window, 0.86M, SystemColors.Control, 0.14M);

            menuExpandButtonGradientDark[3] = CombineRgbColors(SystemColors.Window, 0.525M, SystemColors.Control, 0.475M);

            menuDroppedBackColor[3] = CombineRgbColors(SystemColors.Control, 0.145M, SystemColors.Window, 0.855M);

            highlightPressedGradientLight[3] = XPItemColor.HighlightMouseDown;

            highlightPressedGradientDark[3] = XPItemColor.HighlightMouseDown;

            highlightMouseDownGradientLight[3] = XPItemColor.HighlightMouseDown;

            highlightMouseDownGradientDark[3] = XPItemColor.HighlightMouseDown;

            highlightNotPressedGradientLight[3] = XPItemColor.HighlightMouseOver;

            highlightNotPressedGradientDark[3] = XPItemColor.HighlightMouseOver;

            Color tempColor = CombineRgbColors(SystemColors.Window, 0.7M, SystemColors.Highlight, 0.3M);

            highlightQuickCustomizeGradientLight[3] = tempColor;
            highlightQuickCustomizeGradientDark[3] = tempColor;

            highlightQuickCustomizeFloating[3] = XPItemColor.HighlightMouseOver;

            highlightPopupMenuItem[3] = XPItemColor.HighlightMouseOver;

            pressedGradientLight[3] = XPItemColor.HighlightStateToolPressed;

            pressedGradientDark[3] = XPItemColor.HighlightStateToolPressed;

            addRemoveHighlight[3] = XPItemColor.HighlightMouseOver;

            addRemoveOpenHighlight[3] = CombineRgbColors(SystemColors.Control, 0.86M, SystemColors.Window, 0.14M);

            toolbarUnderline[3] = CombineRgbColors(SystemColors.ControlDark, 0.7M, SystemColors.Window, 0.30M);

			floatingToolbarCaption[3] = SystemColors.ControlDark;
			floatingToolbarCaptionText[3] = SystemColors.ControlLightLight;

            toolBorder[3] = XPItemColor.HighlightBorder;

            popupMenuBorder[3] = CombineRgbColors(SystemColors.ControlDark, 0.8M, SystemColors.ControlText, 0.2M);

            grabHandleDarkSquare[3] = CombineRgbColors(SystemColors.ControlDark, 0.75M, SystemColors.Window, 0.25M);

			separatorLight[3] = Color.White;
			separatorDark[3] = CombineRgbColors(SystemColors.ControlDark, 0.7M, SystemColors.Window, 0.3M);

            toolbarCornerShadowLight[3] = CombineRgbColors(SystemColors.Control, 0.6M, SystemColors.Window, 0.4M);

			toolbarCornerShadowMedium[3] =	CombineRgbColors(	SystemColors.Control, 0.1M, 
																SystemColors.Window, 0.40M,
																SystemColors.ControlDark, 0.50M);
			toolbarCornerShadowDark[3] =		CombineRgbColors(	SystemColors.Control, 0.1M,
																SystemColors.Window, 0.55M,
																SystemColors.ControlDark, 0.35M);

            quickCustomizeOpenGradientLight[3] = CombineRgbColors(SystemColors.Control, 0.42M, SystemColors.Window, 0.48M, SystemColors.Highlight, 0.1M);

            quickCustomizeOpenGradientDark[3] = quickCustomizeOpenGradientLight[3];

            quickCustomizeOpenFloating[3] = CombineRgbColors(SystemColors.Control, 0.84M, SystemColors.Window, 0.16M);

            menuItemCheckmark[3] = XPItemColor.HighlightStateToolPressed;

            menuItemCheckmarkHighlight[3] = XPItemColor.HighlightMouseOver;

            tearawayStrip[3] = CombineRgbColors(SystemColors.Control, 0.84M, SystemColors.Window, 0.16M);

            floatingControlContainerToolbar[3] = CombineRgbColors(SystemColors.Control, 0.86M, SystemColors.Window, 0.14M);

            outlookNavPaneSelectedGroupHeaderGradientLight[3] = XPItemColor.HighlightStateToolPressed;

            outlookNavPaneSelectedGroupHeaderGradientDark[3] = XPItemColor.HighlightStateToolPressed;

            outlookNavPaneHotGroupHeaderGradientLight[3] = XPItemColor.HighlightMouseOver;

            outlookNavPaneHotGroupHeaderGradientDark[3] = XPItemColor.HighlightMouseOver;

            outlookNavPanePressedGroupHeaderGradientLight[3] = XPItemColor.HighlightMouseDown;

            outlookNavPanePressedGroupHeaderGradientDark[3] = XPItemColor.HighlightMouseDown;

            outlookNavPanePressedOverflowButtonGradientLight[3] = XPItemColor.HighlightMouseDown;

            outlookNavPanePressedOverflowButtonGradientDark[3] = XPItemColor.HighlightMouseDown;

            outlookNavPaneHotOverflowButtonGradientLight[3] = XPItemColor.HighlightMouseOver;

            outlookNavPaneHotOverflowButtonGradientDark[3] = XPItemColor.HighlightMouseOver;

            outlookNavPaneSelectedOverflowButtonGradientLight[3] = XPItemColor.HighlightStateToolPressed;

            outlookNavPaneSelectedOverflowButtonGradientDark[3] = XPItemColor.HighlightStateToolPressed;

            outlookNavPaneLabelItemGradientLight[3] = toolbarGradientLight[3];

            taskPaneScrollButton[3] = SystemColors.Control;

			taskPaneScrollButtonBorder[3] = SystemColors.ControlDark;

            highlightTaskPaneScrollButton[3] = XPItemColor.HighlightMouseOver;

            highlightTaskPaneScrollButtonBorder[3] = XPItemColor.HighlightBorder;

            taskPaneBorder[3] = CombineRgbColors(SystemColors.Control, 0.5M, SystemColors.Window, 0.5M);

            taskPaneContentArea[3] = CombineRgbColors(SystemColors.Control, 0.5M, SystemColors.Window, 0.5M);

            taskPaneNavigationArea[3] = CombineRgbColors(SystemColors.ControlDark, 0.7M, SystemColors.Window, 0.3M);

            taskPaneNavigationToolSeparatorDark[3] = SystemColors.Control;

            taskPaneNavigationToolSeparatorLight[3] = CombineRgbColors(SystemColors.Control, 0.5M, SystemColors.Window, 0.5M);

			taskPaneActiveCaptionLight[3] = pressedGradientLight[3];

            taskPaneActiveCaptionDark[3] = pressedGradientDark[3];

            highlightPressedTaskPaneNavigationAreaButton[3] = CombineRgbColors(SystemColors.Window, 0.7M, SystemColors.Highlight, 0.3M);

            highlightNotPressedTaskPaneNavigationAreaButton[3] = CombineRgbColors(SystemColors.Window, 0.6M, SystemColors.Highlight, 0.4M);

		#endregion // Update the colors
        }
		#endregion // OnRefreshNonThemeColors

        #region CombineRgbColors

        private static Color CombineRgbColors( Color color1, decimal percent1, Color color2, decimal percent2 )
        {
            return DrawUtility.CombineRgbColors( color1, percent1, color2, percent2 );
        }

        private static Color CombineRgbColors( Color color1, decimal percent1, Color color2, decimal percent2,
            Color color3, decimal percent3 )
        {
            return DrawUtility.CombineRgbColors( color1, percent1, color2, percent2, color3, percent3 );
        }

        #endregion // CombineRgbColors

        #region GetThemeIndex
        internal override int GetThemeIndex(MsTheme theme)
		{
			if (theme == MsTheme.Aero)
				return BLUE_THEME;
			return base.GetThemeIndex (theme);
		}
		#endregion GetThemeIndex
		#endregion Internal Methods

		#region Public Properties

		#region Colors

			#region Color.Colors
		/// <summary>
		/// Gets an instance of the ColorTable.
		/// </summary>
		public static Office2003ColorTable Colors
		{
			get
			{
				if ( null == colors )
					colors = new Office2003ColorTable( );

				return colors;
			}
		}
		#endregion Colors

			#region Color.AddRemoveHighlight
		/// <summary>
		/// Gets the color for the add/reset checkbox background color for the current visual style
		/// </summary>
        public override Color AddRemoveHighlight
		{
			get
			{
				return addRemoveHighlight[CurrentThemeIndex];
			}
		}
		#endregion Color.AddRemoveHighlight
			
			#region Color.AddRemoveOpenHighlight
		/// <summary>
		/// Gets the color for the add/reset checkbox background color for the current visual style
		/// while the popup is open.
		/// </summary>
        public override Color AddRemoveOpenHighlight
		{
			get
			{
				return addRemoveOpenHighlight[CurrentThemeIndex];
			}
		}
		#endregion Color.AddRemoveOpenHighlight

            #region QuickCustomizeForecolor

        /// <summary>
        /// Gets the System.Drawing.Color for the color to be used for the forecolor of the
        /// quick customize button for the current visual style.
        /// </summary>
        public override Color QuickCustomizeForecolor
        {
            get { return this.ToolForecolor; }
        }

            #endregion // QuickCustomizeForecolor

			#region Color.ToolbarGradientLight
		/// <summary>
		/// Gets the System.Drawing.Color for the light version of the
		/// toolbar gradient color for the current visual style.
		/// </summary>
		public override Color ToolbarGradientLight
		{
			get
			{
				return toolbarGradientLight[CurrentThemeIndex];
			}
		}
		#endregion Color.ToolbarGradientLight

            #region GrabHandleDarkSquare

        /// <summary>
        /// Gets the System.Drawing.Color for the dark square to be used inside ToolbarGrabHandles.
        /// </summary>
        public override Color GrabHandleDarkSquare
        {
            get { return grabHandleDarkSquare[this.CurrentThemeIndex]; }
        }

            #endregion // GrabHandleDarkSquare

            #region GrabHandleLightSquare

        /// <summary>
        /// Gets the System.Drawing.Color for the light square to be used inside ToolbarGrabHandles.
        /// </summary>
        public override Color GrabHandleLightSquare
        {
            get { return grabHandleLightSquare[this.CurrentThemeIndex]; }
        }

            #endregion // GrabHandleLightSquare

            #region Color.ToolbarUnderline
		/// <summary>
		/// Gets the System.Drawing.Color for the color to be used for
		/// underlining the toolbars for the current visual style.
		/// </summary>
		public override Color ToolbarUnderline
		{
			get
			{
				return toolbarUnderline[CurrentThemeIndex];
			}
		}
		#endregion Color.ToolbarUnderline

			#region Color.ToolbarGradientDark
		/// <summary>
		/// Gets the System.Drawing.Color for the dark version of the
		/// toolbar gradient color for the current visual style.
		/// </summary>
		public override Color ToolbarGradientDark
		{
			get
			{
				return toolbarGradientDark[CurrentThemeIndex];
			}
		}
		#endregion Color.ToolbarGradientDark
			#region Color.MainMenuBarGradientLight
		/// <summary>
		/// Gets the System.Drawing.Color for the light version of the
		/// main window menu bar gradient color for the current visual style.
		/// </summary>
		public override Color MainMenuBarGradientLight
		{
			get
			{
				return mainMenuBarGradientLight[CurrentThemeIndex];
			}
		}
		#endregion Color.MainMenuBarGradientLight

			#region Color.MainMenuBarGradientDark
		/// <summary>
		/// Gets the System.Drawing.Color for the dark version of the
		/// main window menu bar gradient color for the current visual style.
		/// </summary>
		public override Color MainMenuBarGradientDark
		{
			get
			{
				return mainMenuBarGradientDark[CurrentThemeIndex];
			}
		}
		#endregion Color.MainMenuBarGradientDark

			#region Color.DockAreaGradientLight
		/// <summary>
		/// Gets the System.Drawing.Color for the light version of the
		/// dock area gradient color for the current visual style.
		/// </summary>
		public override Color DockAreaGradientLight
		{
			get
			{
				return dockAreaGradientLight[CurrentThemeIndex];
			}
		}
		#endregion Color.DockAreaGradientLight

			#region Color.DockAreaGradientDark
		/// <summary>
		/// Gets the System.Drawing.Color for the dark version of the
		/// dock area system color for the current visual style.
		/// </summary>
		public override Color DockAreaGradientDark
		{
			get
			{
				return dockAreaGradientDark[CurrentThemeIndex];
			}
		}
		#endregion Color.DockAreaGradientDark

			#region Color.MainMenuToolForecolor
		/// <summary>
		/// Gets the System.Drawing.Color for the color to be used for
		/// the main menu bar tool text for the current visual style.
		/// </summary>
		public override Color MainMenuToolForecolor
		{
			get
			{
				return mainMenuToolForecolor[CurrentThemeIndex];
			}
		}
		#endregion Color.MainMenuToolForecolor

			#region Color.MainMenuToolDisabledForecolor
		/// <summary>
		/// Gets the System.Drawing.Color for the color to be used for
		/// the text of a disabled main window menu bar tool for the
		/// current visual style.
		/// </summary>
		public override Color MainMenuToolDisabledForecolor
		{
			get
			{
				return mainMenuToolDisabledForecolor[CurrentThemeIndex];
			}
		}
		#endregion Color.MainMenuToolDisabledForecolor

			#region Color.MainMenuToolHighlightForecolor
		/// <summary>
		/// Gets the System.Drawing.Color for the color to be used for
		/// the text of a highlighted main window menu bar tool for the
		/// current visual style.
		/// </summary>
		public override Color MainMenuToolHighlightForecolor
		{
			get
			{
				return mainMenuToolHighlightForecolor[CurrentThemeIndex];
			}
		}
		#endregion Color.MainMenuToolHighlightForecolor

			#region Color.MainMenuToolHighlightPressedForecolor
		/// <summary>
		/// Gets the System.Drawing.Color for the color to be used for
		/// the text of a pressed, highlighted main window menu bar tool for the
		/// current visual style.
		/// </summary>
		public override Color MainMenuToolHighlightPressedForecolor
		{
			get
			{
				return mainMenuToolHighlightPressedForecolor[CurrentThemeIndex];
			}
		}
		#endregion Color.MainMenuToolHighlightPressedForecolor

			#region Color.ToolForecolor
		/// <summary>
		/// Gets the System.Drawing.Color for the color to be used for
		/// the toolbar tool text for the current visual style.
		/// </summary>
		public override Color ToolForecolor
		{
			get
			{
				return toolForecolor[CurrentThemeIndex];
			}
		}
		#endregion Color.ToolForecolor

			#region Color.ToolDisabledForecolor
		/// <summary>
		/// Gets the System.Drawing.Color for the color to be used for
		/// the text of a disabled toolbar tool for the current visual style.
		/// </summary>
		public override Color ToolDisabledForecolor
		{
			get
			{
				return toolDisabledForecolor[CurrentThemeIndex];
			}
		}
		#endregion Color.ToolDisabledForecolor

			#region Color.ToolHighlightForecolor
		/// <summary>
		/// Gets the System.Drawing.Color for the color to be used for
		/// the text of a highlighted toolbar tool for the current visual style.
		/// </summary>
		public override Color ToolHighlightForecolor
		{
			get
			{
				return toolHighlightForecolor[CurrentThemeIndex];
			}
		}
		#endregion Color.ToolHighlightForecolor

			#region Color.ToolHighlightPressedForecolor
		/// <summary>
		/// Gets the System.Drawing.Color for the color to be used for
		/// the text of a pressed, highlighted toolbar tool for the current
		/// visual style.
		/// </summary>
		public override Color ToolHighlightPressedForecolor
		{
			get
			{
				return toolHighlightPressedForecolor[CurrentThemeIndex];
			}
		}
		#endregion Color.ToolHighlightPressedForecolor
	
			#region Color.ToolBorder
		/// <summary>
		/// Gets the System.Drawing.Color for the checked border color
		/// for the current visual style.
		/// </summary>
		public override Color ToolBorder
		{
			get
			{
				return toolBorder[CurrentThemeIndex];
			}
		}
		#endregion Color.ToolBorder

            #region ToolBorderHighlight

        /// <summary>
        /// Gets the System.Drawing.Color for the border to be used for a highlighted toolbar tool
        /// </summary>
        public override Color ToolBorderHighlight
        {
            get { return this.ToolBorder; }
        }

            #endregion // ToolBorderHighlight
            
            #region ToolBorderMouseDown

        /// <summary>
        /// Gets the System.Drawing.Color for the border to be used for a pressed toolbar tool
        /// </summary>
        public override Color ToolBorderMouseDown
        {
            get { return this.ToolBorder; }
        }

            #endregion // ToolBorderMouseDown
            
			#region Color.OverflowIndicatorHighlightGradientLight
		/// <summary>
		///  Gets the color for the light section of the highlight when on to an overflow indicator.
		/// </summary>
        public override Color HighlightMouseDownGradientLight
		{
			get
			{
				return highlightMouseDownGradientLight[CurrentThemeIndex];
			}
		}
		#endregion Color.OverflowIndicatorHighlightGradientLight

        #region HighlightMouseDownGradientDark

        /// <summary>
        /// Gets the color for the dark section of the highlight when on to an overflow indicator.
        /// </summary>
        public override Color HighlightMouseDownGradientDark
        {
            get { return highlightMouseDownGradientDark[this.CurrentThemeIndex]; }
        }

        #endregion // HighlightMouseDownGradientDark

        #region HighlightPopupMenuItem

        /// <summary>
        /// Gets the color to highlight a popup menu item.
        /// </summary>
        public override Color HighlightPopupMenuItem
        {
            get { return highlightPopupMenuItem[this.CurrentThemeIndex]; }
        }
            
        #endregion // HighlightPopupMenuItem

		#region Color.HighlightPressedGradientLight
		/// <summary>
		/// Gets the light color for the highlighted item that is also checked.
		/// </summary>
        public override Color HighlightPressedGradientLight
		{
			get
			{
				return highlightPressedGradientLight[CurrentThemeIndex];
			}
		}
		#endregion Color.HighlightPressedGradientLight

        #region HighlightPressedGradientDark

        /// <summary>
        /// Gets the dark color for the highlighted item that is also checked.
        /// </summary>
        public override Color HighlightPressedGradientDark
        {
            get { return highlightPressedGradientDark[this.CurrentThemeIndex]; }
        }
            
        #endregion // HighlightPressedGradientDark

        #region HighlightPressedTaskPaneNavigationAreaButton

        /// <summary>
        /// Gets the highlight color for pressed taskpane navigation area buttons.
        /// </summary>
        public override Color HighlightPressedTaskPaneNavigationAreaButton
        {
            get { return highlightPressedTaskPaneNavigationAreaButton[this.CurrentThemeIndex]; }
        }

        #endregion // HighlightPressedTaskPaneNavigationAreaButton
            
		#region Color.HighlightNotPressedGradientLight
		/// <summary>
		/// Gets the light color for the highlighted item that is not pressed.
		/// </summary>
        public override Color HighlightNotPressedGradientLight
		{
			get
			{
				return highlightNotPressedGradientLight[CurrentThemeIndex];
			}
		}
		#endregion Color.HighlightNotPressedGradientLight

        #region HighlightNotPressedGradientDark

        /// <summary>
        /// Gets the dark color for the highlighted item that is not pressed.
        /// </summary>
        public override Color HighlightNotPressedGradientDark
        {
            get { return highlightNotPressedGradientDark[this.CurrentThemeIndex]; }
        }

        #endregion // HighlightNotPressedGradientDark

        #region HighlightNotPressedTaskPaneNavigationAreaButton

        /// <summary>
        /// Gets the highlight color for not pressed taskpane navigation area buttons.
        /// </summary>
        public override Color HighlightNotPressedTaskPaneNavigationAreaButton
        {
            get { return highlightNotPressedTaskPaneNavigationAreaButton[this.CurrentThemeIndex]; }
        }

        #endregion // HighlightNotPressedTaskPaneNavigationAreaButton
			
			#region Color.HighlightQuickCustomizeGradientLight
		/// <summary>
		/// Gets the light color for the highlighted item when hovering and the
		/// tool is checked.
		/// </summary>
        public override Color HighlightQuickCustomizeGradientLight
		{
			get
			{
				return highlightQuickCustomizeGradientLight[CurrentThemeIndex];
			}
		}
		#endregion Color.HighlightQuickCustomizeGradientLight

        #region HighlightQuickCustomizeGradientDark

        /// <summary>
        /// Gets the dark color for the highlighted item when hovering and the
        /// tool is checked.
        /// </summary>
        public override Color HighlightQuickCustomizeGradientDark
        {
            get { return highlightQuickCustomizeGradientDark[this.CurrentThemeIndex]; }
        }

            #endregion // HighlightQuickCustomizeGradientDark

        #region HighlightQuickCustomizeFloating

        /// <summary>
        /// Gets the color for the highlighted item when hovering and on a floating toolbar. 
        /// </summary>
        public override Color HighlightQuickCustomizeFloating
        {
            get { return highlightQuickCustomizeFloating[this.CurrentThemeIndex]; }
        }

        #endregion // HighlightQuickCustomizeFloating
        
			#region Color.PressedGradientLight
		/// <summary>
		/// Gets the light color for the toolbar tools and tool boxes pressed gradient.
		/// </summary>
        public override Color PressedGradientLight
		{
			get
			{
				return pressedGradientLight[CurrentThemeIndex];
			}
		}
		#endregion Color.PressedGradientLight

        #region PressedGradientDark

        /// <summary>
        /// Gets the dark color for the toolbar tools and tool boxes pressed gradient.
        /// </summary>
        public override Color PressedGradientDark
        {
            get { return pressedGradientDark[this.CurrentThemeIndex]; }
        }
            
        #endregion // PressedGradientDark

			#region Color.QuickCustomizeGradientLight
		/// <summary>
		/// Gets the light color for quick customize and add/remove backgrounds.
		/// </summary>
        public override Color QuickCustomizeGradientLight
		{
			get
			{
				return quickCustomizeGradientLight[CurrentThemeIndex];
			}
		}
		#endregion Color.QuickCustomizeGradientLight

            #region QuickCustomizeGradientDark

		/// <summary>
		/// Gets the dark color for quick customize and add/remove backgrounds.
		/// </summary>
        public override Color QuickCustomizeGradientDark
		{
			get
			{
                return quickCustomizeGradientDark[this.CurrentThemeIndex];
			}
		}

            #endregion // QuickCustomizeGradientDark

        #region QuickCustomizeOpenGradientLight

        /// <summary>
        /// Gets the light color for the quick customize and add/remove backgrounds
        /// while the popup is opened.
        /// </summary>
        public override Color QuickCustomizeOpenGradientLight
        {
            get { return quickCustomizeOpenGradientLight[this.CurrentThemeIndex]; }
        }

        #endregion // QuickCustomizeOpenGradientLight

        #region QuickCustomizeOpenGradientDark

		/// <summary>
        /// Gets the dark color for the quick customize and add/remove backgrounds
        /// while the popup is opened.
		/// </summary>
        public override Color QuickCustomizeOpenGradientDark
		{
			get
			{
				return quickCustomizeOpenGradientDark[CurrentThemeIndex];
			}
		}

            #endregion // QuickCustomizeOpenGradientDark

		    #region Color.QuickCustomizeOpenFloating
		/// <summary>
        /// Gets the color for the quick customize and add/remove backgrounds
        /// while the popup is opened when floating.
		/// </summary>
        public override Color QuickCustomizeOpenFloating
		{
			get
			{
				return quickCustomizeOpenFloating[CurrentThemeIndex];
			}
		}
		#endregion Color.QuickCustomizeOpenFloating

			#region Color.PopupMenuBorder
		/// <summary>
		/// Gets the System.Drawing.Color for the color to be used for drawing
		/// popup menu borders for the current visual style.
		/// </summary>
		public override Color PopupMenuBorder
		{
			get
			{
				return popupMenuBorder[CurrentThemeIndex];
			}
		}
		#endregion Color.PopupMenuBorder

			#region Color.PopupMenuToolOpenGradientLight
		/// <summary>
		/// Gets the light color for an open popup menu tool open gradient for the current visual style.
		/// </summary>
        public override Color PopupMenuToolOpenGradientLight
		{
			get
			{
				return popupMenuToolOpenGradientLight[CurrentThemeIndex];
			}
		}
		#endregion Color.PopupMenuToolOpenGradientLight

			#region Ole PopupMenuToolOpenGradientDark
		/// <summary>
		/// Gets the dark color for an open popup menu tool open gradient for the current visual style.
		/// </summary>
        public override Color PopupMenuToolOpenGradientDark
		{
			get
			{
				return popupMenuToolOpenGradientDark[CurrentThemeIndex];
			}
		}
		#endregion Ole PopupMenuToolOpenGradientDark

			#region Color.PopupMenuToolOpenForecolor
		/// <summary>
		/// Gets the color to be used for the text of an open popup menu tool for the current visual style.
		/// </summary>
        public override Color PopupMenuToolOpenForecolor
		{
			get
			{
				return popupMenuToolOpenForecolor[CurrentThemeIndex];
			}
		}
		#endregion Color.PopupMenuToolOpenForecolor

			#region Color.MenuIconAreaExpandedGradientLight
		/// <summary>
		/// Gets the light color for the menu icon/check area of an expanded popup menu region for the current visual style.
		/// </summary>
        public override Color MenuIconAreaExpandedGradientLight
		{
			get
			{
				return menuIconAreaExpandedGradientLight[CurrentThemeIndex];
			}
		}
		#endregion Color.MenuIconAreaExpandedGradientLight

			#region Color.MenuIconAreaExpandedGradientDark
		/// <summary>
		/// Gets the dark color for the menu icon/check area of an expanded popup menu
		/// region for the current visual style.
		/// </summary>
        public override Color MenuIconAreaExpandedGradientDark
		{
			get
			{
				return menuIconAreaExpandedGradientDark[CurrentThemeIndex];
			}
		}
		#endregion Color.MenuIconAreaExpandedGradientDark

			#region Color.MenuIconAreaGradientLight
		/// <summary>
		/// Gets the light color for the menu icon/check area for the current visual style.
		/// </summary>
        public override Color MenuIconAreaGradientLight
		{
			get
			{
				return menuIconAreaGradientLight[CurrentThemeIndex];
			}
		}
		#endregion Color.MenuIconAreaGradientLight

			#region Color.MenuIconAreaGradientDark
		/// <summary>
		/// Gets the dark color for the menu icon/check area for the current visual style.
		/// </summary>
        public override Color MenuIconAreaGradientDark
		{
			get
			{
				return menuIconAreaGradientDark[CurrentThemeIndex];
			}
		}
		#endregion Color.MenuIconAreaGradientDark

			#region Color.MenuExpandButtonGradientLight
		/// <summary>
		/// Gets the light color for the menu expand button for the current visual style.
		/// </summary>
        public override Color MenuExpandButtonGradientLight
		{
			get
			{
				return menuExpandButtonGradientLight[CurrentThemeIndex];
			}
		}
		#endregion Color.MenuExpandButtonGradientLight

			#region Color.MenuExpandButtonGradientDark
		/// <summary>
		/// Gets the dark color for the menu expand button for the current visual style.
		/// </summary>
        public override Color MenuExpandButtonGradientDark
		{
			get
			{
				return menuExpandButtonGradientDark[CurrentThemeIndex];
			}
		}
		#endregion Color.MenuExpandButtonGradientDark

			#region Color.MenuItemCheckmark
		/// <summary>
		/// Gets the color for the background of a check box
		/// for the current visual style.
		/// </summary>
        public override Color MenuItemCheckmark
		{
			get
			{
				return menuItemCheckmark[CurrentThemeIndex];
			}
		}
		#endregion Color.MenuItemCheckmark

			#region Color.MenuItemCheckmarkHighlight
		/// <summary>
		/// Gets the color for the background of a highlighted checkbox
		/// for the current visual style.
		/// </summary>
        public override Color MenuItemCheckmarkHighlight
		{
			get
			{
				return menuItemCheckmarkHighlight[CurrentThemeIndex];
			}
		}
		#endregion Color.MenuItemCheckmarkHighlight

			#region Color.MenuDroppedBackColor
		/// <summary>
		/// Gets the color for the background of the toolbar row next to a
		/// dropped popup menu for the current visual style.
		/// </summary>
		public override Color MenuDroppedBackColor
		{
			get
			{
				return menuDroppedBackColor[CurrentThemeIndex];
			}
		}
		#endregion Color.MenuDroppedBackColor

			#region Color.FloatingToolbarCaption
		/// <summary>
		/// Gets the color for the floating toolbar caption and footer 
		/// for the current visual style.
		/// </summary>
		public override Color FloatingToolbarCaption
		{
			get
			{
				return floatingToolbarCaption[CurrentThemeIndex];
			}
		}
		#endregion Color.FloatingToolbarCaption

			#region Color.FloatingToolbarCaptionText
		/// <summary>
		/// Gets the color for the floating toolbar caption and footer text
		/// for the current visual style.
		/// </summary>
		public override Color FloatingToolbarCaptionText
		{
			get
			{
				return floatingToolbarCaptionText[CurrentThemeIndex];
			}
		}
		#endregion Color.FloatingToolbarCaptionText

			#region Color.SeparatorLight
		/// <summary>
		/// Gets the color used to draw the light portion of a separator
		/// for the current visual style.
		/// </summary>
		public override Color SeparatorLight
		{
			get
			{
				return separatorLight[CurrentThemeIndex];
			}
		}
		#endregion Color.SeparatorLight

			#region Color.SeparatorDark
		/// <summary>
		/// Gets the color used to draw the dark portion of a separator
		/// for the current visual style.
		/// </summary>
		public override Color SeparatorDark
		{
			get
			{
				return separatorDark[CurrentThemeIndex];
			}
		}
		#endregion Color.SeparatorDark

			#region Color.ToolbarCornerShadowLight
		/// <summary>
		/// Gets the light color to draw the corner shadow of a toolbar
		/// bar for the current visual style. 
		/// </summary>
		public override Color ToolbarCornerShadowLight
		{
			get
			{
				return toolbarCornerShadowLight[CurrentThemeIndex];
			}
		}
		#endregion Color.ToolbarCornerShadowLight

			#region Color.ToolbarCornerShadowMedium
		/// <summary>
		/// Gets the medium color to draw the corner shadow of a toolbar
		/// bar for the current visual style. 
		/// </summary>
		public override Color ToolbarCornerShadowMedium
		{
			get
			{
				return toolbarCornerShadowMedium[CurrentThemeIndex];
			}
		}
		#endregion Color.ToolbarCornerShadowMedium

			#region Color.ToolbarCornerShadowDark
		/// <summary>
		/// Gets the dark color to draw the corner shadow of a toolbar
		/// bar for the current visual style. 
		/// </summary>
		public override Color ToolbarCornerShadowDark
		{
			get
			{
				return toolbarCornerShadowDark[CurrentThemeIndex];
			}
		}
		#endregion Color.ToolbarCornerShadowDark

        #region FloatingControlContainerToolbar

        /// <summary>
        /// Gets the color used to paint floating control container toolbar.
        /// </summary>
        public override Color FloatingControlContainerToolbar
        {
            get { return floatingControlContainerToolbar[this.CurrentThemeIndex]; }
        }

        #endregion // FloatingControlContainerToolbar

			#region Color.OutlookNavPaneBorder
		/// <summary>
		/// Gets the color for the bar that divides the UpBand and 
		/// DownBand ribbons and parts of selected group header.
		/// </summary>
		public override Color OutlookNavPaneBorder
		{
			get
			{
				return outlookNavPaneBorder[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPaneBorder

			#region Color.OutlookNavPaneCurrentGroupHeaderForecolor
		/// <summary>
		/// Gets the color for the text of an OutlooknavPane group header 
		/// for the current visual style.
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderForecolor
		{
			get
			{
				return outlookNavPaneCurrentGroupHeaderForecolor[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPaneCurrentGroupHeaderForecolor

			#region Color.OutlookNavPaneCurrentGroupHeaderGradientLight
		/// <summary>
		/// Gets the light color for an OutlookNavPane group header
		/// for the current visual style.
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderGradientLight
		{
			get
			{
				return outlookNavPaneCurrentGroupHeaderGradientLight[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPaneCurrentGroupHeaderGradientLight

			#region Color.OutlookNavPaneCurrentGroupHeaderGradientDark
		/// <summary>
		/// Gets the dark color for an OutlookNavPane group header
		/// for the current visual style.
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderGradientDark
		{
			get
			{
				return outlookNavPaneCurrentGroupHeaderGradientDark[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPaneCurrentGroupHeaderGradientDark

			#region Color.OutlookNavPaneSelectedGroupHeaderForecolor
		/// <summary>
		/// Gets the color for the text of a selected OutlookNavPane group header
		/// for the current visual style.
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderForecolor
		{
			get
			{
				return outlookNavPaneSelectedGroupHeaderForecolor[CurrentThemeIndex];
			}
        }
        #endregion Color.OutlookNavPaneSelectedGroupHeaderForecolor

			#region Color.OutlookNavPaneSelectedGroupHeaderGradientLight
		/// <summary>
		/// Gets the light color for a selected OutlookNavPane group header
		/// for the current visual style.
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderGradientLight
		{
			get
			{
				return outlookNavPaneSelectedGroupHeaderGradientLight[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPaneSelectedGroupHeaderGradientLight

			#region Color.OutlookNavPaneSelectedGroupHeaderGradientDark
		/// <summary>
		/// Gets the dark color for a selected OutlookNavPane group header
		/// for the current visual style.
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderGradientDark
		{
			get
			{
				return outlookNavPaneSelectedGroupHeaderGradientDark[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPaneSelectedGroupHeaderGradientDark

			#region Office2003ColorTable.OutlookNavPaneHotGroupHeaderForecolor
		/// <summary>
		/// Gets the color for the text of a hot OutlookNavPane group header
		/// for the current visual style.
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderForecolor
		{
			get
			{
				return outlookNavPaneHotGroupHeaderForecolor[CurrentThemeIndex];
			}
		}
		#endregion Office2003ColorTable.OutlookNavPaneHotGroupHeaderForecolor

			#region Color.OutlookNavPaneHotGroupHeaderGradientLight
		/// <summary>
		/// Gets the light color for a hot OutlookNavPane group header
		/// for the current visual style.
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderGradientLight
		{
			get
			{
				return outlookNavPaneHotGroupHeaderGradientLight[CurrentThemeIndex];

			}
		}
		#endregion Color.OutlookNavPaneHotGroupHeaderGradientLight

			#region Color.OutlookNavPaneHotGroupHeaderGradientDark
		/// <summary>
		/// Gets the dark color for a hot OutlookNavPane group header
		/// for the current visual style.
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderGradientDark
		{
			get
			{
				return outlookNavPaneHotGroupHeaderGradientDark[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPaneHotGroupHeaderGradientDark

			#region Color.OutlookNavPanePressedGroupHeaderForecolor
		/// <summary>
		/// Gets the color for the text of a pressed OutlookNavPane 
		/// group header for the current visual style.
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderForecolor
		{
			get
			{
				return outlookNavPanePressedGroupHeaderForecolor[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPanePressedGroupHeaderForecolor

			#region Color.OutlookNavPanePressedGroupHeaderGradientLight
		/// <summary>
		/// Gets the light color for an OutlookNavPanePressedGroupHeader 
		/// for the current visual style.
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderGradientLight
		{
			get
			{
				return outlookNavPanePressedGroupHeaderGradientLight[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPanePressedGroupHeaderGradientLight

			#region Color.OutlookNavPanePressedGroupHeaderGradientDark
		/// <summary>
		/// Gets the dark color for an OutlookNavPane pressed group header
		/// for the current visual style.
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderGradientDark
		{
			get
			{
				return outlookNavPanePressedGroupHeaderGradientDark[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPanePressedGroupHeaderGradientDark

			#region Color.OutlookNavPaneGroupHeaderForecolor
		/// <summary>
		/// Gets the color for the text of an OutlookNavPane tool.
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderForecolor
		{
			get
			{
				return outlookNavPaneGroupHeaderForecolor[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPaneGroupHeaderForecolor

			#region Color.OutlookNavPaneGroupHeaderGradientLight
		/// <summary>
		/// Gets the light color for an OutlookNavPane group header
		/// for the current visual style.
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderGradientLight
		{
			get
			{
				return outlookNavPaneGroupHeaderGradientLight[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPaneGroupHeaderGradientLight
			
			#region Color.OutlookNavPaneGroupHeaderGradientDark
		/// <summary>
		/// Gets the dark color for an OutlookNavPane group header
		/// for the current visual style.
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderGradientDark
		{
			get
			{
				return outlookNavPaneGroupHeaderGradientDark[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPaneGroupHeaderGradientDark

			#region Color.OutlookNavPaneSplitterGradientLight
		/// <summary>
		/// Gets the OutlookNavPane splitter's gradient light color.
		/// </summary>
		public override Color OutlookNavPaneSplitterGradientLight
		{
			get
			{
				return outlookNavPaneSplitterGradientLight[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPaneSplitterGradientLight

            #region OutlookNavPaneSplitterGradientDark

        /// <summary>
        /// Gets the OutlookNavPane splitter's gradient dark color.
        /// </summary>
        public override Color OutlookNavPaneSplitterGradientDark
        {
            get { return outlookNavPaneSplitterGradientDark[this.CurrentThemeIndex]; }
        }

            #endregion // OutlookNavPaneSplitterGradientDark

			#region Color.OutlookNavPaneSplitterDarkSquare
		/// <summary>
		/// Gets the color for the dark squares used inside the OutlookNavPane splitter.
		/// </summary>
		public override Color OutlookNavPaneSplitterDarkSquare
		{
			get
			{
				return outlookNavPaneSplitterDarkSquare[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPaneSplitterDarkSquare

			#region Color.OutlookNavPaneSplitterLightSquare
		/// <summary>
		/// Gets the color for the light squares used inside the OutlookNavPane splitter.
		/// </summary>
		public override Color OutlookNavPaneSplitterLightSquare
		{
			get
			{
				return outlookNavPaneSplitterLightSquare[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPaneSplitterLightSquare

			#region Color.OutlookNavPaneSplitterMiddleSquare
		/// <summary>
		/// Gets the color for the middle squares used inside the OutlookNavPane splitter.
		/// </summary>
		public override Color OutlookNavPaneSplitterMiddleSquare
		{
			get
			{
				return outlookNavPaneSplitterMiddleSquare[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPaneSplitterMiddleSquare

			#region Color.OutlookNavPaneItemAreaBackcolor
		/// <summary>
		/// Gets the item area background color.
		/// </summary>
		public override Color OutlookNavPaneItemAreaBackcolor
		{
			get
			{
				return outlookNavPaneItemAreaBackcolor[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPaneItemAreaBackcolor

			#region Color.OutlookNavPaneSelectedOverflowButtonGradientLight
		/// <summary>
		/// Gets the OutlookNavPane overflow gradient light.
		/// </summary>
		public override Color OutlookNavPaneSelectedOverflowButtonGradientLight
		{
			get
			{
				return outlookNavPaneSelectedOverflowButtonGradientLight[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPaneSelectedOverflowButtonGradientLight

			#region Color.OutlookNavPaneSelectedOverflowButtonGradientDark
		/// <summary>
		///  Gets the OutlookNavPane overflow gradient dark.
		/// </summary>
		public override Color OutlookNavPaneSelectedOverflowButtonGradientDark
		{
			get
			{
				return outlookNavPaneSelectedOverflowButtonGradientDark[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPaneSelectedOverflowButtonGradientDark

			#region Color.OutlookNavPaneHotOverflowButtonGradientLight
		/// <summary>
		///  Gets the OutlookNavPane overflow gradient light when the mouse hovers over it.
		/// </summary>
		public override Color OutlookNavPaneHotOverflowButtonGradientLight
		{
			get
			{
				return outlookNavPaneHotOverflowButtonGradientLight[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPaneHotOverflowButtonGradientLight

			#region Color.OutlookNavPaneHotOverflowButtonGradientDark
		/// <summary>
		/// Gets the OutlookNavPane overflow gradient dark when the mouse hovers over it.
		/// </summary>
		public override Color OutlookNavPaneHotOverflowButtonGradientDark
		{
			get
			{
				return outlookNavPaneHotOverflowButtonGradientDark[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPaneHotOverflowButtonGradientDark

			#region Color.OutlookNavPanePressedOverflowButtonGradientLight
		/// <summary>
		/// Gets the OutlookNavPane pressed overflow gradient light.
		/// </summary>
		public override Color OutlookNavPanePressedOverflowButtonGradientLight
		{
			get
			{
				return outlookNavPanePressedOverflowButtonGradientLight[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPanePressedOverflowButtonGradientLight

			#region Color.OutlookNavPanePressedOverflowButtonGradientDark
		/// <summary>
		///  Gets the OutlookNavPane pressed overflow gradient dark.
		/// </summary>
		public override Color OutlookNavPanePressedOverflowButtonGradientDark
		{
			get
			{
				return outlookNavPanePressedOverflowButtonGradientDark[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPanePressedOverflowButtonGradientDark

			#region Color.OutlookNavPaneOverflowButtonBackcolor
		/// <summary>
		///  Gets the OutlookNavPane overflow button background color.
		/// </summary>
		public override Color OutlookNavPaneOverflowButtonBackcolor
		{
			get
			{
				return outlookNavPaneOverflowButtonBackcolor[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPaneOverflowButtonBackcolor

			#region Color.OutlookNavPaneLabelItemGradientLight
		/// <summary>
		/// Gets the OutlookNavPane label item light color.
		/// </summary>
		public override Color OutlookNavPaneLabelItemGradientLight
		{
			get
			{
				return outlookNavPaneLabelItemGradientLight[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPaneLabelItemGradientLight
			
			#region Color.OutlookNavPaneLabelItemGradientDark
		/// <summary>
		/// Gets the OutlookNavPane label color.
		/// </summary>
		public override Color OutlookNavPaneLabelItemGradientDark
		{
			get
			{
				return outlookNavPaneLabelItemGradientDark[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPaneLabelItemGradientDark

		#region Color.OutlookNavPaneItemWithNoImageForeColor
		/// <summary>
		/// Gets the color for OutlookNavPane items with no images.
		/// </summary>
		public override Color OutlookNavPaneItemWithNoImageForeColor
		{
			get
			{
				return outlookNavPaneItemWithNoImageForeColor[CurrentThemeIndex];
			}
		}
		#endregion Color.OutlookNavPaneItemWithNoImageForeColor

            #region OutlookNavPaneHotLabelItemGradientLight
        
        /// <summary>
        /// Gets the OutlookNavPane label item light color.
        /// </summary>
        public override Color OutlookNavPaneHotLabelItemGradientLight
        {
            get { return outlookNavPaneLabelItemGradientLight[this.CurrentThemeIndex]; }
        }

            #endregion // OutlookNavPaneHotLabelItemGradientLight

            #region OutlookNavPaneHotLabelItemGradientDark

        /// <summary>
        ///  Gets the OutlookNavPane label color.
        /// </summary>
        public override Color OutlookNavPaneHotLabelItemGradientDark
        {
            get { return outlookNavPaneLabelItemGradientDark[this.CurrentThemeIndex]; }
        }

            #endregion // OutlookNavPaneHotLabelItemGradientDark

        #region OutlookNavPaneHotSelectedGroupHeaderGradientLight

        /// <summary>
        /// Gets the light gradient color for a selected upper region button when the mouse is hovering on it.
        /// </summary>
        public override Color OutlookNavPaneHotSelectedGroupHeaderGradientLight
        {
            get { return outlookNavPaneSelectedOverflowButtonGradientLight[this.CurrentThemeIndex]; }
        }

            #endregion // OutlookNavPaneHotSelectedGroupHeaderGradientLight

        #region OutlookNavPaneHotSelectedGroupHeaderGradientDark

        /// <summary>
        /// Gets the dark gradient color for a selected upper region button when the mouse is hovering on it.
        /// </summary>
        public override Color OutlookNavPaneHotSelectedGroupHeaderGradientDark
        {
            get { return outlookNavPaneSelectedOverflowButtonGradientDark[this.CurrentThemeIndex]; }
        }

            #endregion // OutlookNavPaneHotSelectedGroupHeaderGradientDark

        #region OutlookNavPaneHotSelectedGroupHeaderForecolor

        /// <summary>
        /// Gets the text color for a selected and hot upper area button.
        /// </summary>
        public override Color OutlookNavPaneHotSelectedGroupHeaderForecolor
        {
            get { return outlookNavPaneSelectedGroupHeaderForecolor[this.CurrentThemeIndex]; }
        }

            #endregion // OutlookNavPaneHotSelectedGroupHeaderForecolor
				
			#region TaskPaneActiveCaptionLight
		/// <summary>
		/// Gets the color for the light end of an active task pane caption.
		/// </summary>
		public override Color TaskPaneActiveCaptionLight
		{
			get
			{
				return taskPaneActiveCaptionLight[CurrentThemeIndex];
			}
		}
        #endregion TaskPaneActiveCaptionLight

			#region TaskPaneActiveCaptionDark
		/// <summary>
		/// Gets the color for the dark end of an active task pane caption.
		/// </summary>
		public override Color TaskPaneActiveCaptionDark
		{
			get
			{
				return taskPaneActiveCaptionDark[CurrentThemeIndex];
			}
		}
		#endregion TaskPaneActiveCaptionDark

			#region TaskPaneBorder
		/// <summary>
		/// Gets the color for the border used to draw around the task pane
		/// for the current visual style.
		/// </summary>
		public override Color TaskPaneBorder
		{
			get
			{
				return taskPaneBorder[CurrentThemeIndex];
			}
		}
		#endregion TaskPaneBorder

			#region TaskPaneContentArea
		/// <summary>
		/// Gets the color for the content area of a task pane
		/// for the current visual style.
		/// </summary>
		public override Color TaskPaneContentArea
		{
			get
			{
				return taskPaneContentArea[CurrentThemeIndex];
			}
		}
		#endregion TaskPaneContentArea

			#region TaskPaneNavigationArea
		/// <summary>
		/// Gets the color for the navigation area (where buttons are)
		/// of a task pane for the current visual style.
		/// </summary>
		public override Color TaskPaneNavigationArea
		{
			get
			{
				return taskPaneNavigationArea[CurrentThemeIndex];
			}
		}
		#endregion TaskPaneNavigationArea

			#region TaskPaneNavigationToolSeparatorDark
		/// <summary>
		/// Gets the color for the dark color for the separator portion
		/// of the task pane navigation bar for the current visual style.
		/// </summary>
		public override Color TaskPaneNavigationToolSeparatorDark
		{
			get
			{
				return taskPaneNavigationToolSeparatorDark[CurrentThemeIndex];
			}
		}
		#endregion TaskPaneNavigationToolSeparatorDark

			#region TaskPaneNavigationToolSeparatorLight
		/// <summary>
		/// Gets the color for the light color for the separator portion
		/// of the task pane navigation bar for the current visual style.
		/// </summary>
		public override Color TaskPaneNavigationToolSeparatorLight
		{
			get
			{
				return taskPaneNavigationToolSeparatorLight[CurrentThemeIndex];
			}
		}
		#endregion TaskPaneNavigationToolSeparatorLight

            #region TaskPaneScrollButton

        /// <summary>
        /// Gets the color to be used for scroll buttons.
        /// </summary>
        public override Color TaskPaneScrollButton
        {
            get { return taskPaneScrollButton[this.CurrentThemeIndex]; }
        }

            #endregion // TaskPaneScrollButton

            #region TaskPaneScrollButtonBorder

        /// <summary>
        /// Gets the color to be used for scroll buttons' borders.
        /// </summary>
        public override Color TaskPaneScrollButtonBorder
        {
            get { return taskPaneScrollButtonBorder[this.CurrentThemeIndex]; }
        }

            #endregion // TaskPaneScrollButtonBorder

            #region HighlightTaskPaneScrollButton

        /// <summary>
        /// Gets the color to highlight task pane scroll button.
        /// </summary>
        public override Color HighlightTaskPaneScrollButton
        {
            get { return highlightTaskPaneScrollButton[this.CurrentThemeIndex]; }
        }

            #endregion // HighlightTaskPaneScrollButton

            #region HighlightTaskPaneScrollButtonBorder

        /// <summary>
        ///  Gets the color to highlight task pane scroll button's border with.
        /// </summary>
        public override Color HighlightTaskPaneScrollButtonBorder
        {
            get { return highlightTaskPaneScrollButtonBorder[this.CurrentThemeIndex]; }
        }

            #endregion // HighlightTaskPaneScrollButtonBorder
            
            #region Color.TearawayStrip
		/// <summary>
		/// Gets the color for the tearaway strip bar on tearable menus.
		/// </summary>
		public override Color TearawayStrip
		{
			get
			{
				return tearawayStrip[CurrentThemeIndex];
			}
		}
		#endregion Color.TearawayStrip

            #region ToolTipBorder

        /// <summary>
        /// Gets the color for the border of a tooltip.
        /// </summary>
        public override Color ToolTipBorder
        {
            get { return toolTipBorder[this.CurrentThemeIndex]; }
        }

            #endregion // ToolTipBorder

            #region ToolTipForecolor

        /// <summary>
        /// Gets the color for the text of a tooltip.
        /// </summary>
        public override Color ToolTipForecolor
        {
            get { return toolTipForecolor[this.CurrentThemeIndex]; }
        }

            #endregion // ToolTipForecolor

            #region ToolTipGradientDark

        /// <summary>
        /// Gets the dark color for the background gradient of a tooltip.
        /// </summary>
        public override Color ToolTipGradientDark
        {
            get { return toolTipGradientDark[this.CurrentThemeIndex]; }
        }

            #endregion // ToolTipGradientDark

            #region ToolTipGradientLight

        /// <summary>
        /// Gets the light color for the background gradient of a tooltip.
        /// </summary>
        public override Color ToolTipGradientLight
        {
            get { return toolTipGradientLight[this.CurrentThemeIndex]; }
        }

            #endregion // ToolTipGradientLight

            #region OutlookNavPaneExpansionButtonHotGradientLight

        /// <summary>
        /// Gets the light color for the expansion button when the mouse is over it.
        /// </summary>
        public override Color OutlookNavPaneExpansionButtonHotGradientLight
        {
            get { return Colors.OutlookNavPaneHotGroupHeaderGradientLight; }
        }

            #endregion // OutlookNavPaneExpansionButtonHotGradientLight

            #region OutlookNavPaneExpansionButtonHotGradientDark

        /// <summary>
        /// Gets the dark color for the expansion button when the mouse is over it.
        /// </summary>
        public override Color OutlookNavPaneExpansionButtonHotGradientDark
        {
            get { return Colors.OutlookNavPaneHotGroupHeaderGradientDark; }
        }

            #endregion // OutlookNavPaneExpansionButtonHotGradientDark

            #region OutlookNavPaneExpansionButtonPressedGradientLight

        /// <summary>
        /// Gets the light color for the pressed expansion button.
        /// </summary>
        public override Color OutlookNavPaneExpansionButtonPressedGradientLight
        {
            get { return Colors.OutlookNavPaneSelectedGroupHeaderGradientLight; }
        }

            #endregion // OutlookNavPaneExpansionButtonPressedGradientLight

            #region OutlookNavPaneExpansionButtonPressedGradientDark

        /// <summary>
        /// Gets the dark color for the pressed expansion button.
        /// </summary>
        public override Color OutlookNavPaneExpansionButtonPressedGradientDark
        {
            get { return Colors.OutlookNavPaneSelectedGroupHeaderGradientDark; }
        }

            #endregion // OutlookNavPaneExpansionButtonPressedGradientDark

            #region OutlookNavPaneExpansionButtonForeColor

        /// <summary>
        /// Gets the color for the foreground of the expansion button.
        /// </summary>
        public override Color OutlookNavPaneExpansionButtonForeColor
        {
            get { return Colors.OutlookNavPaneBorder; }
        }

            #endregion // OutlookNavPaneExpansionButtonForeColor

            #region OutlookNavPaneCollapsedGroupAreaBackColor

        /// <summary>
        /// Gets the background color of the collapsed group area.
        /// </summary>
        public override Color OutlookNavPaneCollapsedGroupAreaBackColor
        {
            get { return Colors.OutlookNavPaneGroupHeaderGradientLight; }
        }

            #endregion // OutlookNavPaneCollapsedGroupAreaBackColor

            #region OutlookNavPaneCollapsedGroupAreaPressedBackColor

        /// <summary>
        /// Gets the background color of the pressed collapsed group area.
        /// </summary>
        public override Color OutlookNavPaneCollapsedGroupAreaPressedBackColor
        {
            get { return Colors.OutlookNavPaneExpansionButtonPressedGradientDark; }
        }

            #endregion // OutlookNavPaneCollapsedGroupAreaPressedBackColor

            #region OutlookNavPaneCollapsedGroupAreaSelectedBackColor

        /// <summary>
        /// Gets the background color of the selected collapsed group area.
        /// </summary>
        public override Color OutlookNavPaneCollapsedGroupAreaSelectedBackColor
        {
            get { return Colors.OutlookNavPaneExpansionButtonHotGradientDark; }
        }

            #endregion // OutlookNavPaneCollapsedGroupAreaSelectedBackColor

		#endregion Colors

		#endregion Public Properties

		#region Private Instance Variables

		private static Office2003ColorTable colors;

		// This flag is set when non-theme colors need to be refreshed.
		// 
		private static bool isNonThemeRefreshNeeded = true; 

		#endregion Private Instance Variables
	}
}
