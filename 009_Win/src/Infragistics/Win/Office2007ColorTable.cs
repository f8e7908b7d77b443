/*
 * Picks Office 2007 colors for the resolved color scheme, can blend them toward a custom color,
 * and reacts to Windows color changes. AdjustColor picks the entry for colorSchemeResolved from a
 * per-scheme array and blends each RGB channel with customBlendColorResolved. When a color
 * preference change flips the high-contrast state, the handler records it, flags a non-theme
 * refresh and calls UpdateResolvedValues.
 */
using System;
using System.Drawing;
using Win32 = Microsoft.Win32;

namespace Infragistics.Win
{
    /// <summary>
    /// Implemenataion of the <see cref="MicrosoftColorTable"/> class for Office 2007, supporting
    /// three color schemes Black, Blue and Silver.
    /// </summary>
    public sealed partial class Office2007ColorTable : MicrosoftColorTable
    {
        #region Constructor

        /// <summary>
        /// Private, so no instance can be created outside this class.
        /// </summary>
        private Office2007ColorTable()
        { }
        #endregion //Constructor	

        #region ColorSchemeChanged

        /// <summary>
        /// Raised when the <see cref="Office2007Settings.ColorScheme"/> property has been changed.
        /// </summary>
        public static event EventHandler ColorSchemeChanged
        {
            add { colorSchemeChanged.AddHandler(value); }
            remove { colorSchemeChanged.RemoveHandler(value); }
        }

        #endregion // ColorSchemeChanged

        #region OnUserPreferenceChanged

        private static void OnUserPreferenceChanged(object sender, Win32.UserPreferenceChangedEventArgs e)
        {
            if (Win32.UserPreferenceCategory.Color == e.Category)
            {
                Utilities.NeedRefreshHighContrast = true;

                // Only a real flip of the high-contrast state triggers a refresh; other color
                // changes stop here.
                if (Utilities.IsHighContrast != lastIsHighContrast)
                {
                    lastIsHighContrast = Utilities.IsHighContrast;

                    // Only display themes update percolate the theme change, and not the
                    // SysColor themes.
                    // 
                    isNonThemeRefreshNeeded = true;

                    Office2007ColorTable.UpdateResolvedValues(true, true);
                }
            }
        }

        #endregion // OnUserPreferenceChanged

        #region AdjustColor

        private static Color AdjustColor(Color[] colorArray)
        {
            // The scheme value minus one is the index, so scheme value 1 reads element 0.
            Color color = colorArray[(int)colorSchemeResolved - 1];
            Color baseColor = customBlendColorResolved;

            // With no blend color, the scheme color is returned unchanged.
            if (baseColor.IsEmpty)
                return color;

            int red = AdjustColor(color.R, baseColor.R);
            int green = AdjustColor(color.G, baseColor.G);
            int blue = AdjustColor(color.B, baseColor.B);


            // Alpha is kept from the scheme color, and each channel is masked to its low 8 bits.
            return Color.FromArgb(color.A, red & 255, green & 255, blue & 255);
        }

        private static int AdjustColor(int startValue, int baseValue)
        {
            int first = startValue * baseValue;
            first = first / 255;

            // Example: start 128, base 255 gives first 128, second 128*(255-128)/255 = 63, result
            // 191.
            int second = startValue * (255 - (((255 - startValue) * (255 - baseValue)) / 255) - first);
            second = second / 255;

            return first + second;
        }
        #endregion // AdjustColor

    }
}
