/*
 * Lays out the alert window's visible buttons as child elements in one horizontal row, starting at
 * the left edge of the area inside its borders. PositionChildElements reads the button size,
 * spacing and visible button list from the window info. It gives each button an element of the
 * metric button size, reusing an element taken from the previous children when one is returned,
 * and moves right by width plus spacing. Layout stops once the next button would pass the right
 * edge.
 */
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc.UltraWinDesktopAlert;

namespace Infragistics.Win.Misc
{
    public class AlertButtonAreaUIElement : DesktopAlertUIElementBase
    {
        public AlertButtonAreaUIElement( UIElement parentElement )
            : base( parentElement )
        {
        }

        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            // nop
        }

        protected override void PositionChildElements()
        {
            UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
            // Returning here leaves the previous children untouched, because the collection is
            // only reset after this check.
            if ( windowInfo == null )            
                return;

            // The old children are kept so their button elements can be handed back by
            // ExtractExistingElement below.
            UIElementsCollection oldElements = this.ChildElements;
            this.childElementsCollection = null;

            DesktopAlertMetricsBase metrics = windowInfo.Metrics;

            Rectangle rect = this.RectInsideBorders;
            Rectangle buttonRect = rect;

            Size buttonSize = metrics.ButtonSize;
            int spacing = metrics.InterButtonSpacing;

            DesktopAlertButtonsCollectionBase visibleButtons = windowInfo.VisibleAlertButtons;
            for ( int i = 0; i < visibleButtons.Count; i++ )
            {
                UltraDesktopAlertButton button = visibleButtons[ i ];

                Rectangle buttonItemRect = buttonRect;
                buttonItemRect.Size = buttonSize;

                // An element that comes back from the old set is rebound to the current button
                // through Initialize instead of being created again.
                AlertButtonUIElement element = ExtractExistingElement( oldElements, typeof( AlertButtonUIElement ), true ) as AlertButtonUIElement;
                if ( null == element )
                {
                    element = new AlertButtonUIElement( this, button );
                }
                else
                {
                    element.Initialize( button );
                }

                element.Rect = buttonItemRect;

                this.ChildElements.Add( element );

                // advance to the next button position
                buttonRect.X += buttonSize.Width + spacing;

                // The check runs after the add, so the first button is always placed. With Right
                // 200, width 50 and spacing 10, X goes 60, 120, 180; 180+50 exceeds 200, so three
                // buttons are placed.
                if ( buttonRect.X + buttonSize.Width > rect.Right )
                    return;
            }
        }
    }
}
