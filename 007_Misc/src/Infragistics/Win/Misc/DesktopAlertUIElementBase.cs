using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc.UltraWinDesktopAlert;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// A containment element for other <see cref="UIElement"/>s for DesktopAlert control.
    /// </summary>
    public abstract class DesktopAlertUIElementBase : UIElement
    {
        /// <summary>
        /// Constructs the new instance of <see cref="DesktopAlertUIElementBase"/> class.
        /// </summary>
        /// <param name="parentElement"></param>
        public DesktopAlertUIElementBase( UIElement parentElement )
            : base( parentElement )
        {
        }

        internal UltraDesktopAlertWindow DesktopAlertControl
        {
            get { return this.Control as UltraDesktopAlertWindow; }
        }

        /// <summary>
        /// Gets the <see cref="UltraDesktopAlert"/> instance.
        /// </summary>
        public UltraDesktopAlert DesktopAlert
        {
            get
            {
                UltraDesktopAlertWindow control = DesktopAlertControl;
                return control != null ? control.DesktopAlert : null;
            }
        }

        /// <summary>
        /// Gets the <see cref="UltraDesktopAlertWindowInfo"/> instance.
        /// </summary>
        public UltraDesktopAlertWindowInfo WindowInfo
        {
            get
            {
                UltraDesktopAlertWindow control = DesktopAlertControl;
                return control != null ? control.WindowInfo : null;
            }
        }

        internal UltraDesktopAlertResolvedPropertyCache DesktopAlertPropertyCache
        {
            get
            {
                UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
                return windowInfo != null ? windowInfo.DesktopAlertPropertyCache : null;
            }
        }

        internal bool IsOffice2007Style
        {
            get
            {
                UltraDesktopAlertResolvedPropertyCache cache = this.DesktopAlertPropertyCache;
                return cache == null ? true : cache.IsOffice2007Style;
            }
        }

        /// <summary>
        /// Postions the child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            UIElementsCollection oldElements = this.ChildElements;
            this.childElementsCollection = null;

            if ( this.WindowInfo != null )
            {
                if ( this.IsOffice2007Style )
                {
                    this.PositionChildElementsOffice2007( this.WindowInfo, oldElements );
                }
                else
                {
                    this.PositionChildElementsWindowsLiveMessenger( this.WindowInfo, oldElements );
                }
            }
        }

        /// <summary>
        /// Lays out the child elements using the Office2007 theme.
        /// </summary>
        /// <param name="windowInfo"></param>
        /// <param name="oldElements"></param>
        protected virtual void PositionChildElementsOffice2007( UltraDesktopAlertWindowInfo windowInfo, UIElementsCollection oldElements )
        {
        }

        /// <summary>
        /// Lays out the child elements using the Windows Live Messenger theme.
        /// </summary>
        /// <param name="windowInfo"></param>
        /// <param name="oldElements"></param>
        protected virtual void PositionChildElementsWindowsLiveMessenger( UltraDesktopAlertWindowInfo windowInfo, UIElementsCollection oldElements )
        {
        }
    }
}
