using System;
using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>
    /// VisualStudio color table
    /// </summary>
    public sealed class VisualStudio2008ColorTable : VisualStudioBaseColorTable
    {
        #region Indexes

        private const int LunaBlueTheme = 0;
        private const int LunaGreenTheme = 1;
        private const int LunaSilverTheme = 2;
        private const int RoyaleTheme = 3;
        internal const int AeroTheme = 4;
        internal const int NO_THEME = 5;

        #endregion //Indexes

        #region Colors

        private static Color[] contextMenuForeColor =
        {
            Color.FromArgb(0x00, 0x00, 0x00),
            Color.FromArgb(0x00, 0x00, 0x00),
            Color.FromArgb(0x00, 0x00, 0x00),
            Color.FromArgb(0x00, 0x00, 0x00),
            Color.FromArgb(0x00, 0x00, 0x00),
            SystemColors.WindowText
        };

        private static Color[] contextMenuHighlightForeColor =
        {
            Color.FromArgb(0x00, 0x00, 0x00),
            Color.FromArgb(0x00, 0x00, 0x00),
            Color.FromArgb(0x00, 0x00, 0x00),
            Color.FromArgb(0x00, 0x00, 0x00),
            Color.FromArgb(0x00, 0x00, 0x00),
            SystemColors.HighlightText
        };

        private static Color[] dockManagerActiveCaptionButtonActive =
        {
            Color.FromArgb(0x9c, 0xb6, 0xe7), //Luna Blue
			Color.FromArgb(0xb5, 0xc7, 0x8c), //Luna Green
			Color.FromArgb(0xff, 0xe3, 0xad), //Luna Silver
			Color.FromArgb(0x90, 0xc3, 0xe6), //Royale
			Color.FromArgb(0xb6, 0xe4, 0xf7), //Aero
			Color.Transparent //dynamic
		};

        private static Color[] dockManagerActiveCaptionButtonActiveBorder =
        {
            Color.FromArgb(0x3c, 0x5a, 0xaa), //Luna Blue
			Color.FromArgb(0x76, 0x80, 0x5f), //Luna Green
			Color.FromArgb(0x4a, 0x49, 0x6b), //Luna Silver
			Color.FromArgb(0x25, 0x43, 0x94), //Royale
			Color.FromArgb(0x33, 0x99, 0xff), //Aero
			SystemColors.ControlLightLight //dynamic
		};

        private static Color[] dockManagerActiveCaptionButtonPressed =
        {
            Color.FromArgb(0x78, 0x96, 0xd2), //Luna Blue
			Color.FromArgb(0x94, 0xa2, 0x73), //Luna Green
			Color.FromArgb(0xff, 0xb6, 0x73), //Luna Silver
			Color.FromArgb(0x59, 0x8e, 0xcb), //Royale
			Color.FromArgb(0xce, 0xed, 0xfa), //Aero
			Color.Empty //dynamic
		};

        private static Color[] dockManagerActiveCaptionButtonPressedBorder =
        {
            Color.FromArgb(0x3c, 0x5a, 0xaa), //Luna Blue
			Color.FromArgb(0x76, 0x80, 0x5f), //Luna Green
			Color.FromArgb(0x4a, 0x49, 0x6b), //Luna Silver
			Color.FromArgb(0x25, 0x43, 0x94), //Royale
			Color.FromArgb(0x3c, 0x7f, 0xb1), //Aero
			SystemColors.ControlLightLight //dynamic
		};

        private static Color[] dockManagerCaptionActiveGradientLight =
        {
            Color.FromArgb(0x3b, 0x80, 0xed), //Luna Blue
			Color.FromArgb(0xb6, 0xc3, 0x92), //Luna Green
			Color.FromArgb(0xd3, 0xd4, 0xdd), //Luna Silver
			Color.FromArgb(0x33, 0x5f, 0xa9), //Royale
			Color.FromArgb(0x8f, 0xad, 0xce), //Aero
			SystemColors.ActiveCaption //dynamic
		};

        private static Color[] dockManagerCaptionActiveGradientDark =
        {
            Color.FromArgb(0x31, 0x6a, 0xc5), //Luna Blue
			Color.FromArgb(0x91, 0xa0, 0x75), //Luna Green
			Color.FromArgb(0xa6, 0xa5, 0xbf), //Luna Silver
			Color.FromArgb(0x42, 0x73, 0xb9), //Royale
			Color.FromArgb(0xbd, 0xd3, 0xef), //Aero
			SystemColors.ActiveCaption //dynamic
		};

        private static Color[] dockManagerCaptionButtonActive =
        {
            Color.FromArgb(0xec, 0xe9, 0xd8), //Luna Blue
			Color.FromArgb(0xec, 0xe9, 0xd8), //Luna Green
			Color.FromArgb(0xd6, 0xd7, 0xde), //Luna Silver
			Color.FromArgb(0x5b, 0x92, 0xcf), //Royale
			Color.FromArgb(0xb6, 0xe4, 0xf7), //Aero
			Color.Transparent //dynamic
		};

        private static Color[] dockManagerCaptionButtonActiveBorder =
        {
            Color.FromArgb(0x8c, 0x86, 0x7b), //Luna Blue
			Color.FromArgb(0x8c, 0x86, 0x7b), //Luna Green
			Color.FromArgb(0x7b, 0x7d, 0x94), //Luna Silver
			Color.FromArgb(0x25, 0x43, 0x94), //Royale
			Color.FromArgb(0x33, 0x99, 0xff), //Aero
			SystemColors.ControlLightLight //dynamic
		};

        private static Color[] dockManagerCaptionInactiveGradientLight =
        {
            Color.FromArgb(0xcc, 0xc7, 0xba), //Luna Blue
			Color.FromArgb(0xcc, 0xc7, 0xba), //Luna Green
			Color.FromArgb(0xf0, 0xf0, 0xf5), //Luna Silver
			Color.FromArgb(0x6f, 0xa1, 0xd9), //Royale
			Color.FromArgb(0xe8, 0xf0, 0xff), //Aero
			SystemColors.InactiveCaption //dynamic
		};

        private static Color[] dockManagerCaptionInactiveGradientDark =
        {
            Color.FromArgb(0xcc, 0xc7, 0xba), //Luna Blue
			Color.FromArgb(0xcc, 0xc7, 0xba), //Luna Green
			Color.FromArgb(0xf0, 0xf0, 0xf5), //Luna Silver
			Color.FromArgb(0x6f, 0xa1, 0xd9), //Royale
			Color.FromArgb(0xb7, 0xca, 0xe0), //Aero
			SystemColors.InactiveCaption //dynamic
		};

        private static Color[] dockManagerCaptionTextActive =
        {
            Color.FromArgb(0xff, 0xff, 0xff), //Luna Blue
			Color.FromArgb(0xff, 0xff, 0xff), //Luna Green
			Color.FromArgb(0x00, 0x00, 0x00), //Luna Silver
			Color.FromArgb(0xff, 0xff, 0xff), //Royale
			Color.FromArgb(0x00, 0x00, 0x00), //Aero
			SystemColors.ActiveCaptionText //dynamic
		};

        private static Color[] dockManagerCaptionTextInactive =
        {
            Color.FromArgb(0x00, 0x00, 0x00), //Luna Blue
			Color.FromArgb(0x00, 0x00, 0x00), //Luna Green
			Color.FromArgb(0x00, 0x00, 0x00), //Luna Silver
			Color.FromArgb(0xff, 0xff, 0xff), //Royale
			Color.FromArgb(0x43, 0x4e, 0x54), //Aero
			SystemColors.InactiveCaptionText //dynamic
		};

        private static Color[] dockManagerTabAreaGradientLight =
        {
            Color.FromArgb(0xe5, 0xe5, 0xd7), //Luna Blue
			Color.FromArgb(0xe5, 0xe5, 0xd7), //Luna Green
			Color.FromArgb(0xd7, 0xd7, 0xe5), //Luna Silver
			Color.FromArgb(0xeb, 0xe9, 0xed), //Royale
			Color.FromArgb(0xe9, 0xec, 0xfa), //Aero
			SystemColors.Control //dynamic
		};

        private static Color[] dockManagerTabAreaGradientDark =
        {
            Color.FromArgb(0xf4, 0xf2, 0xe8), //Luna Blue
			Color.FromArgb(0xf4, 0xf2, 0xe8), //Luna Green
			Color.FromArgb(0xf3, 0xf3, 0xf7), //Luna Silver
			Color.FromArgb(0xfb, 0xfa, 0xfb), //Royale
			Color.FromArgb(0xf4, 0xf7, 0xfc), //Aero
			Color.Empty //dynamic
		};

        private static Color[] menuIconAreaGradientLight =
        {
            Color.FromArgb(0xf1, 0xf1, 0xf1), //Luna Blue
			Color.FromArgb(0xf7, 0xf6, 0xef), //Luna Green
			Color.FromArgb(0xe8, 0xe9, 0xf2), //Luna Silver
			Color.FromArgb(0xf7, 0xf6, 0xf8), //Royale
			Color.FromArgb(0xf4, 0xf7, 0xfc), //Aero
			Color.Empty //dynamic
		};

        private static Color[] menuIconAreaGradientDark =
        {
            Color.FromArgb(0xf1, 0xf1, 0xf1), //Luna Blue
			Color.FromArgb(0xe9, 0xe6, 0xd6), //Luna Green
			Color.FromArgb(0xc1, 0xc1, 0xd3), //Luna Silver
			Color.FromArgb(0xe7, 0xe5, 0xe9), //Royale
			Color.FromArgb(0xd4, 0xd8, 0xe6), //Aero
			Color.Empty //dynamic
		};

        private static Color[] menuIconAreaSeparator =
        {
            Color.FromArgb(0xc5, 0xc2, 0xb8), //Luna Blue
			Color.FromArgb(0xc5, 0xc2, 0xb8), //Luna Green
			Color.FromArgb(0x6e, 0x6d, 0x8f), //Luna Silver
			Color.FromArgb(0xc1, 0xc1, 0xc4), //Royale
			Color.FromArgb(0xa0, 0xa0, 0xb4), //Aero
			Color.Empty //dynamic
		};

        private static Color[] menuItemHighlightGradientLight =
        {
            Color.FromArgb(0xef, 0xf3, 0xfa), //Luna Blue
			Color.FromArgb(0xef, 0xf2, 0xe3), //Luna Green
			Color.FromArgb(0xff, 0xf6, 0xcc), //Luna Silver
			Color.FromArgb(0xef, 0xf3, 0xf8), //Royale
			Color.FromArgb(0xf1, 0xf8, 0xfb), //Aero
			SystemColors.Highlight //dynamic
		};

        private static Color[] menuItemHighlightGradientDark =
        {
            Color.FromArgb(0xc1, 0xd2, 0xee), //Luna Blue
			Color.FromArgb(0xc2, 0xcf, 0x9e), //Luna Green
			Color.FromArgb(0xff, 0xc2, 0x73), //Luna Silver
			Color.FromArgb(0x9d, 0xb2, 0xd5), //Royale
			Color.FromArgb(0xba, 0xe4, 0xf6), //Aero
			SystemColors.Highlight //dynamic
		};

        private static Color[] menuItemHighlightBorder =
        {
            Color.FromArgb(0x98, 0xb5, 0xe2), //Luna Blue
			Color.FromArgb(0x93, 0xa0, 0x70), //Luna Green
			Color.FromArgb(0xff, 0xc0, 0x6f), //Luna Silver
			Color.FromArgb(0x99, 0xaf, 0xd4), //Royale
			Color.FromArgb(0x96, 0xd9, 0xf9), //Aero
			SystemColors.Highlight //dynamic
		};

        private static Color[] menuItemCheckmark =
        {
            Color.FromArgb(0xe1, 0xe6, 0xe8), //Luna Blue
			Color.FromArgb(0xc2, 0xcf, 0x9e), //Luna Green
			Color.FromArgb(0xff, 0xc0, 0x6f), //Luna Silver
			Color.FromArgb(0xe2, 0xe5, 0xee), //Royale
			Color.FromArgb(0xce, 0xed, 0xfa), //Aero
			Color.Empty //dynamic
		};

        private static Color[] menuItemCheckmarkBorder =
        {
            Color.FromArgb(0x31, 0x6a, 0xc5), //Luna Blue
			Color.FromArgb(0x93, 0xa0, 0x70), //Luna Green
			Color.FromArgb(0x4b, 0x4b, 0x6f), //Luna Silver
			Color.FromArgb(0x33, 0x5e, 0xa8), //Royale
			Color.FromArgb(0x30, 0x7f, 0xb1), //Aero
			SystemColors.Highlight //dynamic
		};

        private static Color[] menuItemCheckmarkHighlight =
        {
            Color.FromArgb(0x31, 0x6a, 0xc5),//Luna Blue
			Color.FromArgb(0x93, 0xa0, 0x70),//Luna Green
			Color.FromArgb(0xfe, 0x80, 0x3e),//Luna Silver
			Color.FromArgb(0x33, 0x5e, 0xa8),//Royale
			Color.FromArgb(0xce, 0xed, 0xfa),//Aero
			Color.Empty //dynamic
		};

        private static Color[] menuItemCheckmarkHighlightBorder =
        {
            Color.FromArgb(0x4b, 0x4b, 0x6f), //Luna Blue
			Color.FromArgb(0x93, 0xa0, 0x70), //Luna Green
			Color.FromArgb(0x4b, 0x4b, 0x6f), //Luna Silver
			Color.FromArgb(0x33, 0x5e, 0xa8), //Royale
			Color.FromArgb(0x29, 0x99, 0xff), //Aero
			SystemColors.Highlight //dynamic
		};

        private static VisualStudio2008ColorTable colors;

        #endregion //Colors

        #region Constructor
        private VisualStudio2008ColorTable()
        {
        }
        #endregion //Constructor

        #region OnRefreshNonThemeColors
        internal override void OnRefreshNonThemeColors(object sender, EventArgs e)
        {
            // if the theme refresh is not required, it means not one of our non theme colors changed
            // so we can bypass this method.
            if (!this.isNonThemeRefreshNeeded)
                return;

            // call the base class implementation
            base.OnRefreshNonThemeColors(sender, e);

            // refresh all the dynamic colors

            dockManagerActiveCaptionButtonPressed[NO_THEME] = DrawUtility.CombineRgbColors(SystemColors.ActiveCaption, .749M, SystemColors.ControlLightLight, .251M);
            dockManagerTabAreaGradientDark[NO_THEME] = DrawUtility.CombineRgbColors(SystemColors.Control, .203M, SystemColors.Window, .797M);
            menuIconAreaGradientLight[NO_THEME] = DrawUtility.CombineRgbColors(SystemColors.Window, .624M, SystemColors.Control, .376M);
            menuIconAreaGradientDark[NO_THEME] = DrawUtility.CombineRgbColors(SystemColors.Window, .1M, SystemColors.Control, .8M, SystemColors.ControlDark, .1M);
            menuIconAreaSeparator[NO_THEME] = DrawUtility.CombineRgbColors(SystemColors.ControlDark, .705M, SystemColors.Window, .295M);
            menuItemCheckmark[NO_THEME] = AdjustColor(DrawUtility.CombineRgbColors(SystemColors.Highlight, .1M, SystemColors.Control, .41M, SystemColors.Window, .49M));
            menuItemCheckmarkHighlight[NO_THEME] = DrawUtility.CombineRgbColors(SystemColors.Highlight, .5M, SystemColors.Window, .5M);
        }
        #endregion //OnRefreshNonThemeColors

        #region Colors

        /// <summary>
        /// Returns singleton instance
        /// </summary>
        public static VisualStudio2008ColorTable Colors
        {
            get
            {
                if (colors == null)
                {
                    colors = new VisualStudio2008ColorTable();
                }

                return colors;
            }
        }

        #endregion //Colors

        #region GetThemeIndex

        /// <summary>
        /// Returns index in the color arrays according to current theme
        /// </summary>
        /// <param name="theme">Current theme</param>
        /// <returns>Index in the color arrays</returns>
        internal override int GetThemeIndex(MsTheme theme)
        {
            switch (theme)
            {
                case MsTheme.Aero:
                    return AeroTheme;
                case MsTheme.LunaBlue:
                    return LunaBlueTheme;
                case MsTheme.LunaGreen:
                    return LunaGreenTheme;
                case MsTheme.LunaSilver:
                    return LunaSilverTheme;
                case MsTheme.Royale:
                    return RoyaleTheme;
                default:
                    return NO_THEME;
            }
        }

        #endregion //GetThemeIndex

        #region Color properties

        /// <summary>
        /// Gets the starting color of the gradient used when the DockableControlPane or document is active
        /// </summary>
        public override Color DockManagerCaptionActiveGradientLight
        {
            get
            {
                return dockManagerCaptionActiveGradientLight[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the end color of the gradient used when the DockableControlPane or document is active
        /// </summary>
        public override Color DockManagerCaptionActiveGradientDark
        {
            get
            {
                return dockManagerCaptionActiveGradientDark[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the starting color of the gradient used when the DockableControlPane or document is inactive.
        /// </summary>
        public override Color DockManagerCaptionInactiveGradientLight
        {
            get
            {
                return dockManagerCaptionInactiveGradientLight[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the end color of the gradient used when the DockableControlPane or document is inactive.
        /// </summary>
        public override Color DockManagerCaptionInactiveGradientDark
        {
            get
            {
                return dockManagerCaptionInactiveGradientDark[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the color of the text in a active caption.
        /// </summary>
        public override Color DockManagerCaptionTextActive
        {
            get
            {
                return dockManagerCaptionTextActive[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the color of the text in a inactive caption.
        /// </summary>
        public override Color DockManagerCaptionTextInactive
        {
            get
            {
                return dockManagerCaptionTextInactive[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the starting color of the gradient used in the DockableWindow tab areas. 
        /// </summary>
        /// <remarks>
        /// DockableWindow controls are docked into TabGroupPanes which contain a tab area that allows the user to select the active tab. The background of this area will be filled will a gradient created from the value specified by this property.
        /// </remarks>
        public override Color DockManagerTabAreaGradientLight
        {
            get
            {
                return dockManagerTabAreaGradientLight[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the end color of the gradient used in the DockableWindow tab areas.
        /// </summary>
        /// <remarks>
        /// DockableWindow controls are docked into TabGroupPanes which contain a tab area that allows the user to select the active tab. The background of this area will be filled will a gradient created from the value specified by this property.
        /// </remarks>
        public override Color DockManagerTabAreaGradientDark
        {
            get
            {
                return dockManagerTabAreaGradientDark[CurrentThemeIndex];
            }
        }


        /// <summary>
        /// Gets the dark (right) color of the gradient used in the icon area.
        /// </summary>
        public override Color MenuIconAreaGradientDark
        {
            get
            {
                return menuIconAreaGradientDark[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the light (left) color of the gradient used in the icon area.
        /// </summary>
        public override Color MenuIconAreaGradientLight
        {
            get
            {
                return menuIconAreaGradientLight[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the background color used when a menu item is checked.
        /// </summary>
        public override Color MenuItemCheckmark
        {
            get
            {
                return menuItemCheckmark[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the background color used when a checked menu item is highlighted.
        /// </summary>
        public override Color MenuItemCheckmarkHighlight
        {
            get
            {
                return menuItemCheckmarkHighlight[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the foreground color used in menus.
        /// </summary>
        public Color ContextMenuForeColor
        {
            get
            {
                return contextMenuForeColor[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the foreground color used for menu items when they are highlighted.
        /// </summary>
        public Color ContextMenuHighlightForeColor
        {
            get
            {
                return contextMenuHighlightForeColor[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the active tabitem's button area background color.
        /// </summary>
        public Color DockManagerActiveCaptionButtonActive
        {
            get
            {
                return dockManagerActiveCaptionButtonActive[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the active tabitem's button area border color.
        /// </summary>
        public Color DockManagerActiveCaptionButtonActiveBorder
        {
            get
            {
                return dockManagerActiveCaptionButtonActiveBorder[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the background color when the mouse button is pressed while pointing at a depressed button in the caption area of an active DockableControlPane or document window.
        /// </summary>
        public Color DockManagerActiveCaptionButtonPressed
        {
            get
            {
                return dockManagerActiveCaptionButtonPressed[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the border color when the mouse button is pressed while pointing at a depressed button in the caption area of an active DockableControlPane or document window.
        /// </summary>
        public Color DockManagerActiveCaptionButtonPressedBorder
        {
            get
            {
                return dockManagerActiveCaptionButtonPressedBorder[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the background color of the caption buttons in an active DockableControlPane or inactive document
        /// </summary>
        /// <remarks>
        /// These are the buttons that are in the upper right corner of a DockableControlPane or document window that hte user can click to close or pin the DockableControlPane or document.
        /// </remarks>
        public Color DockManagerCaptionButtonActive
        { 
            get
            {
                return dockManagerCaptionButtonActive[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the color of the border of the caption buttons in an active DockableControlPane or inactive document.
        /// </summary>
        /// <remarks>
        /// These are the buttons that are in the upper right corner of a DockableControlPane or document window that hte user can click to close or pin the DockableControlPane or document.
        /// </remarks>
        public Color DockManagerCaptionButtonActiveBorder
        {
            get
            {
                return dockManagerCaptionButtonActiveBorder[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the separator color in the icon area (left) part of the menu.
        /// </summary>
        public Color MenuIconAreaSeparator
        {
            get
            {
                return menuIconAreaSeparator[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the light (left) color of the gradient used when a menu item is highlighted.
        /// </summary>
        public Color MenuItemHighlightGradientLight
        {
            get
            {
                return menuItemHighlightGradientLight[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the dark (right) color of the gradient used when a menu item is highlighted.
        /// </summary>
        public Color MenuItemHighlightGradientDark
        {
            get
            {
                return menuItemHighlightGradientDark[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the border color of a highlighted menu item.
        /// </summary>
        public Color MenuItemHighlightBorder
        {
            get
            {
                return menuItemHighlightBorder[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the border color used when a menu item is checked.
        /// </summary>
        public Color MenuItemCheckmarkBorder
        {
            get
            {
                return menuItemCheckmarkBorder[CurrentThemeIndex];
            }
        }

        /// <summary>
        /// Gets the border color of a checked menu item that is highlighted.
        /// </summary>
        public Color MenuItemCheckmarkHighlightBorder
        {
            get
            {
                return menuItemCheckmarkHighlightBorder[CurrentThemeIndex];
            }
        }

        #endregion //Color properties

        #region AdjustColor
        private static Color AdjustColor(Color color)
        {
            decimal a = 8.7M / 100 + (104.0M / 1000) * ((decimal)color.R / 255);
            decimal b = 0.986494902M - a;
            decimal c = a + b * ((decimal)color.G / 255);
            return Color.FromArgb((int)Math.Round((decimal)color.R * c, 0), (int)Math.Round((decimal)color.G * c, 0), (int)Math.Round((decimal)color.B * c, 0));
        }
        #endregion //AdjustColor
    }
}
