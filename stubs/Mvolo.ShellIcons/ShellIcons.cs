// Stand-in for Mvolo.ShellIcons (outside code, not on NuGet): the icon the system associates with a file,
// which IScanner shows as the thumbnail of a document that is not a picture. Only the members IScanner calls.
using System.Drawing;

namespace Mvolo.ShellIcons
{
    public static class ShellIcons
    {
        /// <summary>
        /// The file's associated icon, 32x32 when largeIcon, else 16x16. With useFileAttributes the file is
        /// not read and the generic document icon is given.
        /// </summary>
        public static IconContainer GetIconForFile(string fileName, bool useFileAttributes, bool largeIcon)
        {
            Icon icon = useFileAttributes ? SystemIcons.WinLogo : Icon.ExtractAssociatedIcon(fileName);
            int size = largeIcon ? 32 : 16;
            return new IconContainer(new Icon(icon, size, size));
        }
    }

    /// <summary>
    /// An icon got from GetIconForFile.
    /// </summary>
    public class IconContainer
    {
        private readonly Icon mIcon;

        public IconContainer(Icon icon)
        {
            mIcon = icon;
        }

        public Icon Icon
        {
            get { return mIcon; }
        }
    }
}
