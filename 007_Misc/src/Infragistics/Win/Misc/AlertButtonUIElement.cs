/*
 * Represents one alert button, bound to its UltraDesktopAlertButton through PrimaryContext so a
 * reused element can be rebound by Initialize. Its tooltip and appearance come from that button.
 * Appearance is resolved by the alert's appearance manager using this element's current state.
 * PositionChildElements resolves only the image and, when there is one, adds a single image child
 * inside the button borders.
 */
using System;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.Misc.UltraWinDesktopAlert;

namespace Infragistics.Win.Misc
{
    public class AlertButtonUIElement : DesktopAlertButtonUIElementBase
    {
        public AlertButtonUIElement( AlertButtonAreaUIElement parentElement, UltraDesktopAlertButton button )
            : base( parentElement )
        {
            this.Initialize( button );
        }

        /// <summary>
        /// Gets the <see cref="UltraDesktopAlertButton"/> instance wrapped in this UIElement.
        /// </summary>
        public UltraDesktopAlertButton Button
        {
            // The as cast yields null when the context is not an UltraDesktopAlertButton, and the
            // members below handle that case.
            get { return this.PrimaryContext as UltraDesktopAlertButton; }
        }

        internal override string ToolTipText
        {
            get 
            { 
                UltraDesktopAlertButton button = this.Button;

                // With no bound button the tooltip is an empty string, not null.
                return button != null ? button.ToolTipText : String.Empty;
            }
        }

        internal override UltraDesktopAlertButton AlertButton
        {
            get { return this.Button; }
        }

        /// <summary>
        /// (Re-)Initializes the element with the specified button.
        /// </summary>
        public void Initialize( UltraDesktopAlertButton button )
        {
            // Button, AlertButton and ToolTipText all read PrimaryContext, so rebinding here
            // updates all three.
            this.PrimaryContext = button;
        }

        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            UltraDesktopAlert desktopAlert = this.DesktopAlert;
            UltraDesktopAlertWindow desktopAlertControl = this.DesktopAlertControl;
            // Both the alert and its window must exist. Otherwise the appearance is left as passed
            // in, and no image child gets added.
            if ( desktopAlert != null && desktopAlertControl != null )
                desktopAlert.AppearanceManager.ResolveAlertButtonAppearance( this.Button, ref appearance, ref requestedProps, this.State );
        }

        protected override void PositionChildElements()
        {
            UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
            if ( windowInfo == null )
                return;

            UltraDesktopAlert desktopAlert = this.DesktopAlert;

            UIElementsCollection oldElements = this.ChildElements;
            this.childElementsCollection = null;

            AppearanceData appearanceData = new AppearanceData();
            // Only the Image property is requested, because the layout needs nothing else from the
            // resolved appearance.
            AppearancePropFlags requestedProps = AppearancePropFlags.Image;

            this.InitAppearance( ref appearanceData, ref requestedProps );

            System.Drawing.Image image = appearanceData.Image as System.Drawing.Image;

            if ( image != null )
            {
                DesktopAlertImageUIElementBase element = null;

                // The image child is sized from the alert's resolved button image size, not from
                // the image's own size.
                Size imageSize = desktopAlert.ButtonImageSizeResolved;

                element = ExtractExistingElement( oldElements, typeof( DesktopAlertImageUIElementBase ), true ) as DesktopAlertImageUIElementBase;
                if ( null == element )
                {
                    element = new DesktopAlertImageUIElementBase( this, image, imageSize );
                }
                else
                {
                    element.Initialize( image, imageSize );
                }

                // The image child takes the whole area inside the button borders, while its image
                // size is passed separately.
                element.Rect = this.RectInsideButtonBorders;

                this.ChildElements.Add( element );
            }
        }
        /// <summary>
        /// Click handling is left to the base class, with no extra work here.
        /// </summary>
        protected override void OnClick()
        {
            base.OnClick();
        }
    }
}
