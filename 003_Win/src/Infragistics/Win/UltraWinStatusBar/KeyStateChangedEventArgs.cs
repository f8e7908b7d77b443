/*
 * Event data for a key-state change: the inherited key plus a flag that is set at construction and
 * exposed read-only.
 */
#region Using directives

using System.Windows.Forms;

#endregion

namespace Infragistics.Win.UltraWinStatusBar
{
    internal class KeyStateChangedEventArgs : System.Windows.Forms.KeyEventArgs
    {
        private bool isKeyDown = false;
        public KeyStateChangedEventArgs(Keys key, bool down)
            : base(key)
        {
            isKeyDown = down;
        }

        public bool IsKeyDown { get { return this.isKeyDown; } }
    }
}
