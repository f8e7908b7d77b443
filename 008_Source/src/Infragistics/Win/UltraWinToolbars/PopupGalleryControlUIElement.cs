/*
 * Draws the main area of a popup gallery and supplies its border color. After the base draws the
 * children, a light inner border is painted when the element uses the Office2007Ribbon border
 * style and the toolbars manager enforces Office 2007 resolution. InitAppearance takes the border
 * color from the Scenic Ribbon or Office 2007 color table, based on the manager's resolved style.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Element that represents the main element of the image selection window
	/// </summary>
	public class PopupGalleryControlUIElement : PopupMenuControlUIElement
	{
        internal PopupGalleryControlUIElement( PopupControlBase popupControl )
            : base( popupControl )
        {
        }

        protected override void DrawChildElements( ref UIElementDrawParams drawParams )
        {
            base.DrawChildElements( ref drawParams );

            if ( this.BorderStyle == UIElementBorderStyle.Office2007Ribbon && this.ToolbarsManager != null && this.ToolbarsManager.EnforceOffice2007Resolution )
            {
                AppearanceData appearance = new AppearanceData();
                appearance.BorderColor = Color.FromArgb( 245, 245, 245 );

                // Inflating by -1 moves the border one pixel in on each side: a 100x50 rect at
                // (0,0) becomes 98x48 at (1,1).
                DrawUtility.DrawBorders( drawParams.Graphics, UIElementBorderStyle.Office2007Ribbon,
                    Border3DSide.All, ref appearance, drawParams.AlphaBlendMode,
                    Rectangle.Inflate( this.Rect, -1, -1 ), drawParams.InvalidRect, ColorRenderMode.Color );
            }
        }

        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
			if((requestedProps & AppearancePropFlags.BorderColor) != 0)
			{
                // Without a toolbars manager the Office 2007 colors are used.
                ToolbarStyle style = ToolbarStyle.Office2007;
                if ( this.ToolbarsManager != null )
                    style = this.ToolbarsManager.StyleResolved;

                switch ( style )
                {
                    case ToolbarStyle.ScenicRibbon:

                        appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupGalleryControlBorderColor;
                        break;

                    default:
                        appearance.BorderColor = Office2007ColorTable.Colors.PopupGalleryControlBorderColor;
                        break;
                }

				// BorderColor is removed from the requested flags before the base call, so the
				// base receives a request without it.
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

            base.InitAppearance( ref appearance, ref requestedProps );
        }
    }
}
