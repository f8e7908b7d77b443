/*
 * Supplies static helpers for the desktop alert: shrinking a rectangle by margins, aligning a
 * rectangle inside a container, clamping a size to a minimum, removing and restoring appearance
 * property flags, formatting a time as minutes, seconds and tenths, and wrapping plain text in an
 * anchor tag. The methods keep no state and share only the anchor constant.
 */
using System.Drawing;
using System;
using System.Windows.Forms;
using Infragistics.Win.Misc.UltraWinDesktopAlert;
using Infragistics.Shared;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
	/// <summary>
	/// Helper methods used by the desktop alert.
	/// </summary>
	internal class DesktopAlertUtilities
	{
        /// <summary>
        /// Substring that TextToLink looks for; finding it anywhere in the text counts as existing
        /// anchor markup.
        /// </summary>
        const string anchorSubString = "<a";

        internal static void DeflateRect( ref Rectangle rect, Margins margins )
        {
            DeflateRect( ref rect, margins, Border3DSide.All );
        }

        /// <summary>
        /// Null margins leave the rect unchanged, and only the chosen sides are applied; for
        /// example, (0, 0, 100, 50) with margins 5 and 3 on Left|Top becomes (5, 3, 95, 47). The
        /// result is not clamped, so large margins can make the width or height negative.
        /// </summary>
        internal static void DeflateRect( ref Rectangle rect, Margins margins, Border3DSide sides )
        {
            if ( margins != null )
            {
                bool top = ( sides & Border3DSide.Top ) == Border3DSide.Top;
                bool left = ( sides & Border3DSide.Left ) == Border3DSide.Left;
                bool right = ( sides & Border3DSide.Right ) == Border3DSide.Right;
                bool bottom = ( sides & Border3DSide.Bottom ) == Border3DSide.Bottom;

                // Compute the total horizontal and vertical adjustment we want to make.
                //
                int horizontalAdjustment = 0;
                int verticalAdjustment = 0;
                if ( top )
                    verticalAdjustment += margins.Top;
                if ( bottom )
                    verticalAdjustment += margins.Bottom;
                if ( left )
                    horizontalAdjustment += margins.Left;
                if ( right )
                    horizontalAdjustment += margins.Right;

                // Adjust the rectangle.
                //
                rect.X = rect.X + ( left ? margins.Left : 0 );
                rect.Y = rect.Y + ( top ? margins.Top : 0 );
                rect.Width -= horizontalAdjustment;
                rect.Height -= verticalAdjustment;
            }
        }

        /// <summary>
        /// The rect keeps its size and starts at the container's origin, so any alignment other
        /// than Right/Center or Bottom/Middle leaves it at the left or top. For example, centering
        /// a 30-wide rect in a 100-wide container at X 0 gives X = 0 + 50 - 15 = 35.
        /// </summary>
        internal static void AdjustRect( ref Rectangle rectToAdjust, Rectangle containingRect, HAlign hAlign, VAlign vAlign )
        {
            rectToAdjust.Location = containingRect.Location;

            switch ( hAlign )
            {
                case HAlign.Right:
                    {
                        rectToAdjust.X = containingRect.Right - rectToAdjust.Width;
                        break;
                    }
                case HAlign.Center:
                    {
                        rectToAdjust.X += containingRect.Width / 2 - rectToAdjust.Width / 2;
                        break;
                    }
            }

            switch ( vAlign )
            {
                case VAlign.Bottom:
                    {
                        rectToAdjust.Y = containingRect.Bottom - rectToAdjust.Height;
                        break;
                    }
                case VAlign.Middle:
                    {
                        rectToAdjust.Y += containingRect.Height / 2 - rectToAdjust.Height / 2;
                        break;
                    }
            }

            // Adjust the rect to ensure that it's within the boundaries of the containing rect, just in case
            rectToAdjust.X = Math.Max( rectToAdjust.X, containingRect.X );
            rectToAdjust.Width = Math.Min( rectToAdjust.Width, containingRect.Width );
            rectToAdjust.Y = Math.Max( rectToAdjust.Y, containingRect.Y );
            rectToAdjust.Height = Math.Min( rectToAdjust.Height, containingRect.Height );
        }

        /// <summary>
        /// Only flags actually present in the source are removed and returned, so passing the
        /// result to RestoreAppearancePropFlags puts back exactly those; for example, a source of
        /// A|B with B|C to remove returns B and leaves A.
        /// </summary>
        internal static AppearancePropFlags RemoveAppearancePropFlags( ref AppearancePropFlags sourcePropFlags, AppearancePropFlags propsToRemove )
        {
            propsToRemove &= sourcePropFlags;
            sourcePropFlags &= ~propsToRemove;

            return propsToRemove;
        }

        internal static void RestoreAppearancePropFlags( ref AppearancePropFlags sourcePropFlags, AppearancePropFlags propsToRestore )
        {
            sourcePropFlags |= propsToRestore;
        }

        internal static string FormatTime( DateTime time )
        {
            // Hours are dropped and nothing is zero-padded; for example, 5 minutes, 7 seconds and
            // 250 ms give "5:7.2".
            return string.Format( "{0}:{1}.{2}", time.Minute, time.Second, time.Millisecond / 100 );
        }

        internal static Size GetResolvedSize( Size actualValue, Size minSize )
        {
            // Size.Empty is returned as is rather than raised to the minimum; any other size has
            // each dimension raised separately, so (50, 0) with a minimum of (80, 20) gives (80,
            // 20).
            if ( actualValue == Size.Empty )
                return actualValue;

            int width = Math.Max( actualValue.Width, minSize.Width );
            int height = Math.Max( actualValue.Height, minSize.Height );

            return new Size( width, height );
        }

		#region TextToLink

		/// <summary>
		/// Null or empty text is returned unchanged; text with no "&lt;a" anywhere is wrapped as
		/// "&lt;a&gt;text&lt;/a&gt;", for example "Click" becomes "&lt;a&gt;Click&lt;/a&gt;", and
		/// text that already contains it is returned as is.
		/// </summary>
		internal static string TextToLink(string text)
		{
			if (text == null || text.Length == 0)
				return text;

            bool hasTags = text.Contains(anchorSubString);
            
            if (hasTags == false)
                return string.Format("<a>{0}</a>", text );
            
            return text;
		}

		#endregion TextToLink
	}
}
