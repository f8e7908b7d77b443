using System.Drawing;
using System.Xml.Serialization;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


namespace Infragistics.Win
{
    /// <summary>
    /// The color table for the Office2007 Ribbon color scheme.
    /// </summary>
	public sealed partial class Office2007ColorTable : MicrosoftColorTable
	{	
		#region Fields & Properties

		/// <summary>
		/// Color used for the buttongroup border.
		/// </summary>
		public System.Drawing.Color ButtonGroupBorderColor2 { get { return buttonGroupBorderColor2[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the inner buttongroup border.
		/// </summary>
		public System.Drawing.Color ButtonGroupBorderInner { get { return buttonGroupBorderInner[colorSchemeIndex]; } }

		/// <summary>
		/// Color of the dark ButtonGroup separator.
		/// </summary>
		public System.Drawing.Color ButtonGroupSeparatorDark { get { return buttonGroupSeparatorDark[colorSchemeIndex]; } }

		/// <summary>
		/// Color of the light ButtonGroup separator.
		/// </summary>
		public System.Drawing.Color ButtonGroupSeparatorLight { get { return buttonGroupSeparatorLight[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the dark part of hot-tracked caption buttons.
		/// </summary>
		public System.Drawing.Color RibbonCaptionButtonHotTrackedGradientDark { get { return ribbonCaptionButtonHotTrackedGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the light part of hot-tracked caption buttons.
		/// </summary>
		public System.Drawing.Color RibbonCaptionButtonHotTrackedGradientLight { get { return ribbonCaptionButtonHotTrackedGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for hot-tracked caption buttons.
		/// </summary>
		public System.Drawing.Color RibbonCaptionButtonHotTrackedBorderColor { get { return ribbonCaptionButtonHotTrackedBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for hot-tracked caption buttons.
		/// </summary>
		public System.Drawing.Color RibbonCaptionButtonHotTrackedBorderColor2 { get { return ribbonCaptionButtonHotTrackedBorderColor2[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for inner border of hot-tracked caption buttons.
		/// </summary>
		public System.Drawing.Color RibbonCaptionButtonHotTrackedBorderInner { get { return ribbonCaptionButtonHotTrackedBorderInner[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for mouse-pressed caption buttons.
		/// </summary>
		public System.Drawing.Color RibbonCaptionButtonPressedGradientDark { get { return ribbonCaptionButtonPressedGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for mouse-pressed caption buttons.
		/// </summary>
		public System.Drawing.Color RibbonCaptionButtonPressedGradientLight { get { return ribbonCaptionButtonPressedGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for mouse-pressed caption buttons.
		/// </summary>
		public System.Drawing.Color RibbonCaptionButtonPressedBorderColor { get { return ribbonCaptionButtonPressedBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for mouse-pressed caption buttons.
		/// </summary>
		public System.Drawing.Color RibbonCaptionButtonPressedBorderColor2 { get { return ribbonCaptionButtonPressedBorderColor2[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for mouse-pressed caption buttons.
		/// </summary>
		public System.Drawing.Color RibbonCaptionButtonPressedBorderInner { get { return ribbonCaptionButtonPressedBorderInner[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for pressed Pager buttons.
		/// </summary>
		public System.Drawing.Color PagerButtonPressedBorderColor2 { get { return pagerButtonPressedBorderColor2[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for pressed Pager buttons.
		/// </summary>
		public System.Drawing.Color PagerButtonPressedBorderColor { get { return pagerButtonPressedBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for pressed Pager buttons.
		/// </summary>
		public System.Drawing.Color PagerButtonPressedGradientLight { get { return pagerButtonPressedGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for pressed Pager buttons.
		/// </summary>
		public System.Drawing.Color PagerButtonPressedGradientDark { get { return pagerButtonPressedGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for mouse-hoovered Pager buttons.
		/// </summary>
		public System.Drawing.Color PagerButtonHotTrackedBorderColor2 { get { return pagerButtonHotTrackedBorderColor2[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for mouse-hoovered Pager buttons.
		/// </summary>
		public System.Drawing.Color PagerButtonHotTrackedBorderColor { get { return pagerButtonHotTrackedBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for mouse-hoovered Pager buttons.
		/// </summary>
		public System.Drawing.Color PagerButtonHotTrackedGradientLight { get { return pagerButtonHotTrackedGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for mouse-hoovered Pager buttons.
		/// </summary>
		public System.Drawing.Color PagerButtonHotTrackedGradientDark { get { return pagerButtonHotTrackedGradientDark[colorSchemeIndex]; } }
	
		/// <summary>
		/// Color used for Pager buttons.
		/// </summary>
		public System.Drawing.Color PagerButtonBorderColor2 { get { return pagerButtonBorderColor2[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for Pager buttons.
		/// </summary>
		public System.Drawing.Color PagerButtonBorderColor { get { return pagerButtonBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for Pager buttons.
		/// </summary>
		public System.Drawing.Color PagerButtonGradientLight { get { return pagerButtonGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for Pager buttons.
		/// </summary>
		public System.Drawing.Color PagerButtonGradientDark { get { return pagerButtonGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for pressed Pager buttons.
		/// </summary>
		public System.Drawing.Color PagerButtonPressedBorderInner { get { return pagerButtonPressedBorderInner[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for mouse-hoovered Pager buttons.
		/// </summary>
		public System.Drawing.Color PagerButtonHotTrackedBorderInner { get { return pagerButtonHotTrackedBorderInner[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for Pager buttons.
		/// </summary>
		public System.Drawing.Color PagerButtonBorderInner { get { return pagerButtonBorderInner[colorSchemeIndex]; } }

		/// <summary>
		/// Color for the border of ColorBox elements.
		/// </summary>
		public System.Drawing.Color ColorBoxBorder { get { return colorBoxBorder[colorSchemeIndex]; } }

		/// <summary>
		/// Color for the inner border of hot tracked ColorBox elements.
		/// </summary>
		public System.Drawing.Color ColorBoxHotTrackedBorder1 { get { return colorBoxHotTrackedBorder1[colorSchemeIndex]; } }

		/// <summary>
		/// Color for the outer border of hot tracked ColorBox elements.
		/// </summary>
		public System.Drawing.Color ColorBoxHotTrackedBorder2 { get { return colorBoxHotTrackedBorder2[colorSchemeIndex]; } }

		/// <summary>
		/// Color for the outer border of selected ColorBox elements.
		/// </summary>
		public System.Drawing.Color ColorBoxSelectedBorder1 { get { return colorBoxSelectedBorder1[colorSchemeIndex]; } }

		/// <summary>
		/// Color for the inner border of selected ColorBox elements.
		/// </summary>
		public System.Drawing.Color ColorBoxSelectedBorder2 { get { return colorBoxSelectedBorder2[colorSchemeIndex]; } }

		/// <summary>
		/// Dark color used for active ButtonTool or StateButtonTool with Checked == true.
		/// </summary>
		public System.Drawing.Color ButtonHighlightCheckedGradientDark { get { return buttonHighlightCheckedGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for active ButtonTool or StateButtonTool with Checked == true.
		/// </summary>
		public System.Drawing.Color ButtonHighlightCheckedGradientLight { get { return buttonHighlightCheckedGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Dark border color used for active ButtonTool or StateButtonTool with Checked == true.
		/// </summary>
		public System.Drawing.Color ButtonHighlightCheckedBorderGradientDark { get { return buttonHighlightCheckedBorderGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Light border color used for active ButtonTool or StateButtonTool with Checked == true.
		/// </summary>
		public System.Drawing.Color ButtonHighlightCheckedBorderGradientLight { get { return buttonHighlightCheckedBorderGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Inner border color used for active ButtonTool or StateButtonTool with Checked == true.
		/// </summary>
		public System.Drawing.Color ButtonHighlightCheckedBorderInner { get { return buttonHighlightCheckedBorderInner[colorSchemeIndex]; } }

		/// <summary>
		/// Glow border color used for active ButtonTool or StateButtonTool with Checked == true.
		/// </summary>
		public System.Drawing.Color ButtonHighlightCheckedGlow { get { return buttonHighlightCheckedGlow[colorSchemeIndex]; } }

		/// <summary>
		/// 1st color used for vertically oriented scrollbar thumbs
		/// </summary>
		public System.Drawing.Color ScrollBarThumbVerticalBackColor { get { return scrollbarThumbVerticalBackColor[colorSchemeIndex]; } }

		/// <summary>
		/// 2nd color used for vertically oriented scrollbar thumbs
		/// </summary>
		public System.Drawing.Color ScrollBarThumbVerticalBackColor2 { get { return scrollbarThumbVerticalBackColor2[colorSchemeIndex]; } }

		/// <summary>
		/// 1st color used for vertically oriented scrollbar thumbs
		/// </summary>
		public System.Drawing.Color ScrollBarThumbVerticalHighlightBackColor { get { return scrollbarThumbVerticalHighlightBackColor[colorSchemeIndex]; } }

		/// <summary>
		/// 2nd color used for vertically oriented scrollbar thumbs
		/// </summary>
		public System.Drawing.Color ScrollBarThumbVerticalHighlightBackColor2 { get { return scrollbarThumbVerticalHighlightBackColor2[colorSchemeIndex]; } }

		/// <summary>
		/// 1st color used for vertically oriented scrollbar thumbs
		/// </summary>
		public System.Drawing.Color ScrollBarThumbVerticalPressedBackColor { get { return scrollbarThumbVerticalPressedBackColor[colorSchemeIndex]; } }

		/// <summary>
		/// 2nd color used for vertically oriented scrollbar thumbs
		/// </summary>
		public System.Drawing.Color ScrollBarThumbVerticalPressedBackColor2 { get { return scrollbarThumbVerticalPressedBackColor2[colorSchemeIndex]; } }

		/// <summary>
		/// 1st color used for vertically oriented scrollbar track
		/// </summary>
		public System.Drawing.Color ScrollBarTrackVerticalBackColor { get { return scrollbarTrackVerticalBackColor[colorSchemeIndex]; } }

		/// <summary>
		/// 2nd color used for vertically oriented scrollbar track
		/// </summary>
		public System.Drawing.Color ScrollBarTrackVerticalBackColor2 { get { return scrollbarTrackVerticalBackColor2[colorSchemeIndex]; } }

		/// <summary>
		/// Border color used for scrollbar thumb
		/// </summary>
		public System.Drawing.Color ScrollbarThumbBorderColor { get { return scrollbarThumbBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Border color used for hot-tracked scrollbar thumb
		/// </summary>
		public System.Drawing.Color ScrollbarThumbHotTrackBorderColor { get { return scrollbarThumbHotTrackBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// 1st color used for horizontally oriented scrollbar thumbs
		/// </summary>
		public System.Drawing.Color ScrollBarThumbHorizontalBackColor { get { return scrollbarThumbHorizontalBackColor[colorSchemeIndex]; } }

		/// <summary>
		/// 2nd color used for horizontally oriented scrollbar thumbs
		/// </summary>
		public System.Drawing.Color ScrollBarThumbHorizontalBackColor2 { get { return scrollbarThumbHorizontalBackColor2[colorSchemeIndex]; } }

		/// <summary>
		/// 1st color used for horizontally oriented scrollbar thumbs
		/// </summary>
		public System.Drawing.Color ScrollBarThumbHorizontalHighlightBackColor { get { return scrollbarThumbHorizontalHighlightBackColor[colorSchemeIndex]; } }

		/// <summary>
		/// 2nd color used for horizontally oriented scrollbar thumbs
		/// </summary>
		public System.Drawing.Color ScrollBarThumbHorizontalHighlightBackColor2 { get { return scrollbarThumbHorizontalHighlightBackColor2[colorSchemeIndex]; } }

		/// <summary>
		/// 1st color used for horizontally oriented scrollbar thumbs
		/// </summary>
		public System.Drawing.Color ScrollBarThumbHorizontalPressedBackColor { get { return scrollbarThumbHorizontalPressedBackColor[colorSchemeIndex]; } }

		/// <summary>
		/// 2nd color used for horizontally oriented scrollbar thumbs
		/// </summary>
		public System.Drawing.Color ScrollBarThumbHorizontalPressedBackColor2 { get { return scrollbarThumbHorizontalPressedBackColor2[colorSchemeIndex]; } }

		/// <summary>
		/// 1st color used for horizontally oriented scrollbar track
		/// </summary>
		public System.Drawing.Color ScrollBarTrackHorizontalBackColor { get { return scrollbarTrackHorizontalBackColor[colorSchemeIndex]; } }

		/// <summary>
		/// 2nd color used for horizontally oriented scrollbar track
		/// </summary>
		public System.Drawing.Color ScrollBarTrackHorizontalBackColor2 { get { return scrollbarTrackHorizontalBackColor2[colorSchemeIndex]; } }

        /// <summary>
        /// Border color used when ScrollBar button is pressed.
        /// </summary>
        public System.Drawing.Color ScrollBarButtonPressedBorderColor { get { return scrollbarButtonPressedBorderColor[colorSchemeIndex]; } }

        /// <summary>
        /// Border color used when ScrollBar button is highlighted.
        /// </summary>
        public System.Drawing.Color ScrollBarButtonHighlightBorderColor { get { return scrollbarButtonHighlightBorderColor[colorSchemeIndex]; } }

        /// <summary>
        /// Border color used for ScrollBar buttons.
        /// </summary>
        public System.Drawing.Color ScrollBarButtonBorderColor { get { return scrollbarButtonBorderColor[colorSchemeIndex]; } }

        /// <summary>
        /// Dark part of gradient used for scrollbar track section.
        /// </summary>
        public System.Drawing.Color ScrollBarTrackSectionGradientDark { get { return scrollbarTrackSectionGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Light part of gradient used for scrollbar track section.
		/// </summary>
		public System.Drawing.Color ScrollBarTrackSectionGradientLight { get { return scrollbarTrackSectionGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Color of the scrollbar border.
		/// </summary>
		public System.Drawing.Color ScrollBarBorderColor { get { return scrollbarBorderColor[colorSchemeIndex]; } }

        /// <summary>
        /// ForeColor of buttons in the ScrollBar.
        /// </summary>
        public System.Drawing.Color ScrollBarButtonForeColor { get { return scrollbarButtonForeColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color of glyph in the ContextMenu.
		/// </summary>
		public System.Drawing.Color ContextMenuGlyphColor { get { return contextMenuGlyphColor[colorSchemeIndex]; } }

		/// <summary>
		/// Default ForeColor of ToolbarItemBase items inside ContextMenu.
		/// </summary>
		public System.Drawing.Color ContextMenuForeColor { get { return contextMenuForeColor[colorSchemeIndex]; } }

		/// <summary>
		/// Background color of the Context menu's image area.
		/// </summary>
		public System.Drawing.Color ContextMenuImageBackColor { get { return contextMenuImageAreaBackColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for dark part of StatusBar gradient.
		/// </summary>
		public System.Drawing.Color StatusBarGradientDark { get { return statusBarGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for light part of StatusBar gradient.
		/// </summary>
		public System.Drawing.Color StatusBarGradientLight { get { return statusBarGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// ForeColor of the StatusBarPanel items.
		/// </summary>
		public System.Drawing.Color StatusBarForeColor { get { return statusBarForeColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the StatusBar's border (both Form border and StatusBarPanel item border).
		/// </summary>
		public System.Drawing.Color StatusBarBorderColor { get { return statusBarBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color of the dark square of the grab handle.
		/// </summary>
		public System.Drawing.Color StatusBarGrabHandleDarkSquare { get { return statusBarGrabHandleDarkSquare[colorSchemeIndex]; } }

		/// <summary>
		/// Color of the light square of the grab handle.
		/// </summary>
		public System.Drawing.Color StatusBarGrabHandleLightSquare { get { return statusBarGrabHandleLightSquare[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for dark part of Tab header area gradient.
		/// </summary>
		public System.Drawing.Color TabSelectedGradientDark { get { return tabSelectedGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for light part of Tab header area gradient.
		/// </summary>
		public System.Drawing.Color TabSelectedGradientLight { get { return tabSelectedGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for inner border of the Tab header area.
		/// </summary>
		public System.Drawing.Color TabSelectedInnerBorderColor { get { return tabSelectedInnerBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used if  BorderStyle == BorderStyle.SolidFill.
		/// </summary>
		public System.Drawing.Color TabSelectedInnerBorderColorLight { get { return tabSelectedInnerBorderColorLight[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the Tab's inner border if not selected and mouse is hovering.
		/// </summary>
		public System.Drawing.Color TabNonSelectedHotTrackedBorderColor { get { return tabNonSelectedHotTrackedBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the Tab's border.
		/// </summary>
		public System.Drawing.Color TabBorderColor { get { return tabBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the Tab's glow border.
		/// </summary>
		public System.Drawing.Color TabGlowBorderColor { get { return tabGlowBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// ForeColor used for selected tab header text and in Client Area.
		/// </summary>
		public System.Drawing.Color TabSelectedForeColor { get { return tabSelectedForeColor[colorSchemeIndex]; } }

		/// <summary>
		/// ForeColor used for non-selected tabs.
		/// </summary>
		public System.Drawing.Color TabNonSelectedForeColor { get { return tabNonSelectedForeColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for hot-tracked non-selected tabs.
		/// </summary>
		public System.Drawing.Color TabNonSelectedHotTrackedBackColor { get { return tabNonSelectedHotTrackedBackColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for hot-tracked non-selected tabs.
		/// </summary>
		public System.Drawing.Color TabNonSelectedHotTrackedBackColor2 { get { return tabNonSelectedHotTrackedBackColor2[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the non-selected tab's glow effect.
		/// </summary>
		public System.Drawing.Color TabNonSelectedHotTrackedGlowColor { get { return tabNonSelectedHotTrackedGlowColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the Tab header area background (empty space area).
		/// </summary>
		public System.Drawing.Color TabHeaderAreaBackColor { get { return tabHeaderAreaBackColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the non-selected tab's inner glow effect.
		/// </summary>
		public System.Drawing.Color TabNonSelectedInnerGlowBorderColor { get { return tabNonSelectedInnerGlowBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the non-selected tab's outer glow effect start color.
		/// </summary>
		public System.Drawing.Color TabNonSelectedOuterGlowBorderColorStart { get { return tabNonSelectedOuterGlowBorderColorStart[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the non-selected tab's outer glow effect end color.
		/// </summary>
		public System.Drawing.Color TabNonSelectedOuterGlowBorderColorEnd { get { return tabNonSelectedOuterGlowBorderColorEnd[colorSchemeIndex]; } }


        /// <summary>
        /// Color of the active DockableControlPane caption area top.
        /// </summary>
        public System.Drawing.Color DockManagerCaptionActiveGradientLight { get { return dockManagerCaptionActiveGradientLight[colorSchemeIndex]; } }

        /// <summary>
        /// Color of the active DockableControlPane caption area bottom.
        /// </summary>
        public System.Drawing.Color DockManagerCaptionActiveGradientDark { get { return dockManagerCaptionActiveGradientDark[colorSchemeIndex]; } }

        /// <summary>
        /// Color of the non-active DockableControlPane caption area top.
        /// </summary>
        public System.Drawing.Color DockManagerCaptionInactiveGradientLight { get { return dockManagerCaptionInactiveGradientLight[colorSchemeIndex]; } }

        /// <summary>
        /// Color of the non-active DockableControlPane caption area bottom.
        /// </summary>
        public System.Drawing.Color DockManagerCaptionInactiveGradientDark { get { return dockManagerCaptionInactiveGradientDark[colorSchemeIndex]; } }

        /// <summary>
        /// Color used for the GroupBox border dark part.
        /// </summary>
        public System.Drawing.Color GroupBoxBorderColorDark { get { return groupBoxBorderColorDark[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the GroupBox border light part.
		/// </summary>
		public System.Drawing.Color GroupBoxBorderColorLight { get { return groupBoxBorderColorLight[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the dark part of the content area gradient area of the GroupBox.
		/// </summary>
		public System.Drawing.Color GroupBoxContentAreaGradientDark { get { return groupBoxContentAreaGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the light part of the content area gradient area of the GroupBox.
		/// </summary>
		public System.Drawing.Color GroupBoxContentAreaGradientLight { get { return groupBoxContentAreaGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the dark part of the header area gradient area of the GroupBox.
		/// </summary>
		public System.Drawing.Color GroupBoxHeaderAreaGradientDark { get { return groupBoxHeaderAreaGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the light part of the header area gradient area of the GroupBox.
		/// </summary>
		public System.Drawing.Color GroupBoxHeaderAreaGradientLight { get { return groupBoxHeaderAreaGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the dark part of the hot-tracked header area gradient area of the GroupBox.
		/// </summary>
		public System.Drawing.Color GroupBoxHotTrackedHeaderAreaGradientDark { get { return groupBoxHotTrackedHeaderAreaGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the light part of the hot-tracked header area gradient area of the GroupBox.
		/// </summary>
		public System.Drawing.Color GroupBoxHotTrackedHeaderAreaGradientLight { get { return groupBoxHotTrackedHeaderAreaGradientLight[colorSchemeIndex]; } }


		/// <summary>
		/// Color used for the border of the RibbonGroup.
		/// </summary>
		public System.Drawing.Color RibbonGroupBorderColor { get { return ribbonGroupBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the border of the RibbonGroup.
		/// </summary>
		public System.Drawing.Color RibbonGroupBorderColor2 { get { return ribbonGroupBorderColor2[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the border of the hot-tracked RibbonGroup.
		/// </summary>
		public System.Drawing.Color RibbonGroupHotTrackedBorderColor { get { return ribbonGroupHotTrackedBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the border of the hot-tracked RibbonGroup.
		/// </summary>
		public System.Drawing.Color RibbonGroupHotTrackedBorderColor2 { get { return ribbonGroupHotTrackedBorderColor2[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the dark part of the hot-tracked content area gradient area of the RibbonGroup.
		/// </summary>
		public System.Drawing.Color RibbonGroupHotTrackedContentAreaGradientDark { get { return ribbonGroupHotTrackedContentAreaGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the light part of the hot-tracked content area gradient area of the RibbonGroup.
		/// </summary>
		public System.Drawing.Color RibbonGroupHotTrackedContentAreaGradientLight { get { return ribbonGroupHotTrackedContentAreaGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the dark part of the gradient below all the RibbonTabItems.
		/// </summary>
		public System.Drawing.Color RibbonTabAreaBackColorGradientDark { get { return ribbonTabAreaBackColorGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the light part of the gradient below all the RibbonTabItems.
		/// </summary>
		public System.Drawing.Color RibbonTabAreaBackColorGradientLight { get { return ribbonTabAreaBackColorGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the light part of the RibbonTabItem separator.
		/// </summary>
		public System.Drawing.Color RibbonTabItemSeparatorLight { get { return ribbonTabItemSeparatorLight[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the dark part of the RibbonTabItem separator.
		/// </summary>
		public System.Drawing.Color RibbonTabItemSeparatorDark { get { return ribbonTabItemSeparatorDark[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the dark part of the background of the RibbonCaptionArea.
		/// </summary>
		public System.Drawing.Color RibbonCaptionAreaBackColorGradientDark { get { return ribbonCaptionAreaBackColorGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the light part of the background of the RibbonCaptionArea.
		/// </summary>
		public System.Drawing.Color RibbonCaptionAreaBackColorGradientLight { get { return ribbonCaptionAreaBackColorGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the ForeColor of the RibbonCaptionArea (document / form caption text).
		/// </summary>
		public System.Drawing.Color RibbonCaptionAreaForeColor { get { return ribbonCaptionAreaForeColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the inner border at the bottom at the RibbonCaptionArea if IsMaximized is true.
		/// </summary>
		public System.Drawing.Color RibbonCaptionAreaBottomInnerBorder { get { return ribbonCaptionAreaBottomInnerBorder[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the outer border at the bottom at the RibbonCaptionArea if IsMaximized is true.
		/// </summary>
		public System.Drawing.Color RibbonCaptionAreaBottomOuterBorder { get { return ribbonCaptionAreaBottomOuterBorder[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the inactive state of the RibbonCaptionArea (the gradient color at the right).
		/// </summary>
		public System.Drawing.Color RibbonCaptionAreaInactive { get { return ribbonCaptionAreaInactive[colorSchemeIndex]; } }


		/// <summary>
		/// Color used for the dark part of the gradient of the bottom of QuickAccessToolbar.
		/// </summary>
		public System.Drawing.Color RibbonQATBottomBackColorGradientDark { get { return ribbonQATBottomBackColorGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the light part of the gradient of the bottom of QuickAccessToolbar.
		/// </summary>
		public System.Drawing.Color RibbonQATBottomBackColorGradientLight { get { return ribbonQATBottomBackColorGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the dark part of the gradient of the top of QuickAccessToolbar.
		/// </summary>
		public System.Drawing.Color RibbonQATTopBackColorGradientDark { get { return ribbonQATTopBackColorGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the light part of the gradient of the top of QuickAccessToolbar.
		/// </summary>
		public System.Drawing.Color RibbonQATTopBackColorGradientLight { get { return ribbonQATTopBackColorGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the dark part of the glyph inside the QuickAccessToolbar.
		/// </summary>
		public System.Drawing.Color RibbonQATGlyphDark { get { return ribbonQATGlyphDark[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the light part of the glyph inside the QuickAccessToolbar.
		/// </summary>
		public System.Drawing.Color RibbonQATGlyphLight { get { return ribbonQATGlyphLight[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the common border of the QuickAccessToolbar.
		/// </summary>
		public System.Drawing.Color RibbonQATBorderColor { get { return ribbonQATBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the lower border of the QuickAccessToolbar.
		/// </summary>
		public System.Drawing.Color RibbonQATLowerBorderColor { get { return ribbonQATLowerBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the bottom border of the QuickAccessToolbar.
		/// </summary>
		public System.Drawing.Color RibbonQATBottomBorderColor { get { return ribbonQATBottomBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the outer border of the RibbonGroup dialog box launcher.
		/// </summary>
		public System.Drawing.Color RibbonGroupDialogBoxLauncherOuterBorderColor { get { return ribbonGroupDialogBoxLauncherOuterBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the inner border of the RibbonGroup dialog box launcher.
		/// </summary>
		public System.Drawing.Color RibbonGroupDialogBoxLauncherInnerBorderColor { get { return ribbonGroupDialogBoxLauncherInnerBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the border of ExplorerBar.
		/// </summary>
		public System.Drawing.Color ExplorerBarBorderColor { get { return explorerBarBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color of the dark square of the grab handle.
		/// </summary>
		public System.Drawing.Color DropdownResizeGrabHandleDarkSquare { get { return dropdownResizeGrabHandleDarkSquare[colorSchemeIndex]; } }

		/// <summary>
		/// Color of the light square of the grab handle.
		/// </summary>
		public System.Drawing.Color DropdownResizeGrabHandleLightSquare { get { return dropdownResizeGrabHandleLightSquare[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the most outer border of the Form when ControlBox.Style == Rounded.
		/// </summary>
		public System.Drawing.Color RoundedFormBorderOuter { get { return roundedFormBorderOuter[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the second border of the Form when ControlBox.Style == Rounded.
		/// </summary>
		public System.Drawing.Color RoundedFormBorderMiddle { get { return roundedFormBorderMiddle[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the third border of the Form when ControlBox.Style == Rounded.
		/// </summary>
		public System.Drawing.Color RoundedFormBorderInner { get { return roundedFormBorderInner[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the most inner border of the Form when ControlBox.Style == Rounded.
		/// </summary>
		public System.Drawing.Color RoundedFormBorderInnermost { get { return roundedFormBorderInnermost[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the most outer border of the Form when ControlBox.Style == Rounded and Form is not active.
		/// </summary>
		public System.Drawing.Color RoundedFormBorderOuterInactive { get { return roundedFormBorderOuterInactive[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the second border of the Form when ControlBox.Style == Rounded and Form is not active.
		/// </summary>
		public System.Drawing.Color RoundedFormBorderMiddleInactive { get { return roundedFormBorderMiddleInactive[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the third border of the Form when ControlBox.Style == Rounded and Form is not active.
		/// </summary>
		public System.Drawing.Color RoundedFormBorderInnerInactive { get { return roundedFormBorderInnerInactive[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the most inner border of the Form when ControlBox.Style == Rounded and Form is not active.
		/// </summary>
		public System.Drawing.Color RoundedFormBorderInnermostInactive { get { return roundedFormBorderInnermostInactive[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the back color of the ContextualTabGroup "Default" preset color no.1.
		/// </summary>
		public System.Drawing.Color ContextualTabGroupBackColorFirstDefault { get { return contextualTabGroupBackColorFirstDefault[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the back color of the ContextualTabGroup "Default" preset color no.2.
		/// </summary>
		public System.Drawing.Color ContextualTabGroupBackColorSecondDefault { get { return contextualTabGroupBackColorSecondDefault[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the back color of the ContextualTabGroup "Default" preset color no.3.
		/// </summary>
		public System.Drawing.Color ContextualTabGroupBackColorThirdDefault { get { return contextualTabGroupBackColorThirdDefault[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the back color of the ContextualTabGroup "Default" preset color no.4.
		/// </summary>
		public System.Drawing.Color ContextualTabGroupBackColorFourthDefault { get { return contextualTabGroupBackColorFourthDefault[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the back color of the ContextualTabGroup "Default" preset color no.5.
		/// </summary>
		public System.Drawing.Color ContextualTabGroupBackColorFifthDefault { get { return contextualTabGroupBackColorFifthDefault[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the back color of the ContextualTabGroup "Default" preset color no.6.
		/// </summary>
		public System.Drawing.Color ContextualTabGroupBackColorSixthDefault { get { return contextualTabGroupBackColorSixthDefault[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the border color of a selected ContextualTabGroup.
		/// </summary>
		public System.Drawing.Color ContextualTabSelectedBorderColor { get { return contextualTabSelectedBorderColor[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the dark client gradient area of a ContextualTabGroup.
		/// </summary>
		public System.Drawing.Color ContextualTabClientAreaGradientDark { get { return contextualTabClientAreaGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the light client gradient area of a ContextualTabGroup.
		/// </summary>
		public System.Drawing.Color ContextualTabClientAreaGradientLight { get { return contextualTabClientAreaGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the dark caption group background gradient area of a ContextualTabGroup.
		/// </summary>
		public System.Drawing.Color ContextualTabGroupCaptionGradientDark { get { return contextualTabGroupCaptionGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the light caption group background gradient area of a ContextualTabGroup.
		/// </summary>
		public System.Drawing.Color ContextualTabGroupCaptionGradientLight { get { return contextualTabGroupCaptionGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the dark caption group background gradient hot track area of a ContextualTabGroup if ContextualTabGroup is not selected.
		/// </summary>
		public System.Drawing.Color ContextualTabGroupCaptionHotTrackGradientDark { get { return contextualTabGroupCaptionHotTrackGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for the light caption group background gradient hot track area of a ContextualTabGroup if ContextualTabGroup is not selected.
		/// </summary>
		public System.Drawing.Color ContextualTabGroupCaptionHotTrackGradientLight { get { return contextualTabGroupCaptionHotTrackGradientLight[colorSchemeIndex]; } }


        public System.Drawing.Color OutlookScrollbarBorderColor { get { return outlookScrollbarBorderColor[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarButtonHighlightGradientDark { get { return outlookScrollbarButtonHighlightGradientDark[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarButtonHotTrackBorderColor { get { return outlookScrollbarButtonHotTrackBorderColor[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarButtonSemiHighlightGradientDark { get { return outlookScrollbarButtonSemiHighlightGradientDark[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarButtonSemiHighlightGradientLight { get { return outlookScrollbarButtonSemiHighlightGradientLight[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarButtonHighlightGradientLight { get { return outlookScrollbarButtonHighlightGradientLight[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarButtonPressedGradientDark { get { return outlookScrollbarButtonPressedGradientDark[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarButtonPressedGradientLight { get { return outlookScrollbarButtonPressedGradientLight[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarThumbBorderColor { get { return outlookScrollbarThumbBorderColor[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarThumbHotTrackBorderColor { get { return outlookScrollbarThumbHotTrackBorderColor[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarThumbHorizontalGradientDark { get { return outlookScrollbarThumbHorizontalGradientDark[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarThumbHorizontalGradientLight { get { return outlookScrollbarThumbHorizontalGradientLight[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarThumbHorizontalHotTrackGradientDark { get { return outlookScrollbarThumbHorizontalHotTrackGradientDark[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarThumbHorizontalHotTrackGradientLight { get { return outlookScrollbarThumbHorizontalHotTrackGradientLight[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarThumbHorizontalPressedGradientDark { get { return outlookScrollbarThumbHorizontalPressedGradientDark[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarThumbHorizontalPressedGradientLight { get { return outlookScrollbarThumbHorizontalPressedGradientLight[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarTrackGradientDark { get { return outlookScrollbarTrackGradientDark[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarTrackGradientLight { get { return outlookScrollbarTrackGradientLight[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarTrackPressedGradientDark { get { return outlookScrollbarTrackPressedGradientDark[colorSchemeIndex]; } }

		public System.Drawing.Color OutlookScrollbarTrackPressedGradientLight { get { return outlookScrollbarTrackPressedGradientLight[colorSchemeIndex]; } }


        public System.Drawing.Color OutlookScrollbarThumbVerticalGradientDark { get { return outlookScrollbarThumbVerticalGradientDark[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarThumbVerticalGradientLight { get { return outlookScrollbarThumbVerticalGradientLight[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarThumbVerticalHotTrackGradientDark { get { return outlookScrollbarThumbVerticalHotTrackGradientDark[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarThumbVerticalHotTrackGradientLight { get { return outlookScrollbarThumbVerticalHotTrackGradientLight[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarThumbVerticalPressedGradientDark { get { return outlookScrollbarThumbVerticalPressedGradientDark[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarThumbVerticalPressedGradientLight { get { return outlookScrollbarThumbVerticalPressedGradientLight[colorSchemeIndex]; } }

        public System.Drawing.Color OutlookScrollbarButtonForeColor { get { return outlookScrollbarButtonForeColor[colorSchemeIndex]; } }

		#endregion Fields & Properties


		#region Office2007 NavPane related colors

		/// <summary>
		/// Color used for top of vertical gradient inside NavPaneExpansionButton when mouse is over the button.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneExpansionButtonHotGradientLight { get { return outlookNavPaneExpansionButtonHotGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for bottom of vertical gradient inside NavPaneExpansionButton when mouse is over the button.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneExpansionButtonHotGradientDark { get { return outlookNavPaneExpansionButtonHotGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for top of vertical gradient inside NavPaneExpansionButton when the button is clicked.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneExpansionButtonPressedGradientLight { get { return outlookNavPaneExpansionButtonPressedGradientLight[colorSchemeIndex]; } }

		/// <summary>
		/// Color used for bottom of vertical gradient inside NavPaneExpansionButton when the button is clicked.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneExpansionButtonPressedGradientDark { get { return outlookNavPaneExpansionButtonPressedGradientDark[colorSchemeIndex]; } }

		/// <summary>
		/// ForeColor of the expansionbutton arrow.
		/// </summary>
		public override System.Drawing.Color OutlookNavPaneExpansionButtonForeColor { get { return outlookNavPaneExpansionButtonForeColor[colorSchemeIndex]; } } 

		#endregion Office2007 NavPane related colors


	}
}
