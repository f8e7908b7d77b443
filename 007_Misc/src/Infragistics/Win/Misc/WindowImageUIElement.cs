using Infragistics.Win.Misc.UltraWinDesktopAlert;
using Infragistics.Win.Misc;
using System.Drawing;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// An element used to display an image representation of a <see cref="UltraDesktopAlertWindow"/> during animations. See <see cref="ControlImageUIElementBase"/> for more information.
    /// </summary>
    public class WindowImageUIElement : DesktopAlertImageUIElementBase
    {
        internal WindowImageUIElement( UltraDesktopAlertWindowUIElement controlElement, Bitmap windowImage, Size imageSize )
            : base( controlElement, windowImage, imageSize )
        {
        }
    }
}
