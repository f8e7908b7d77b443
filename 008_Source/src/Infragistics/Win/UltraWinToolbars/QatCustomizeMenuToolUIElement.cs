using System.Drawing;
using System.Drawing.Imaging;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Serves as the UIElement for popup tools that need to be drawn as tools on user interface element. An excample of this is the 
    /// <see cref="FontAdvancedToolCtrl"/> tool.
    /// </summary>
    /// <remarks>
    /// <p>When you implement the necessary classes to elevate a formatting tool to the ribbon interface, you must implement one of
    /// these classes in order to provide customization with regard to shading, borders, and additional desired behavior.</p>
    /// 
    /// <p class="body">In addition to this class, you must also implement a corresponding <see cref="StateButtonTool"/> class.</p>
    /// </remarks>
    public class QatCustomizeMenuToolUIElement : SpecialPopupToolUIElement
    {
        internal QatCustomizeMenuToolUIElement( UIElement parent, QatCustomizeMenuTool tool )
            : base( parent, tool )
        {
        }

        internal override bool ActiveBorders
        {
            get
            {
                UltraToolbarsManager mgr = this.ToolbarsManager;

                // Only show the borders around this element for Office 2007 if we are the tool
                // with focus or, if we are currently within the popupelement with the
                // control area mouse in or on the popup. This will cause all of our child
                // elements to be drawn with the highlight color background.
                //
                return ( null != mgr && null == mgr.ToolBeingEdited &&
                    ( ( mgr.ToolOwnerWithCapture is QuickAccessToolbar && null == mgr.ActiveTool ) || null == mgr.ToolbarWithCapture ) );
            }
        }


        #region DrawImage

        protected override void DrawImage( ref UIElementDrawParams drawParams )
        {
            UltraToolbarsManager mgr = this.ToolbarsManager;

            if ( null != mgr )
            {

                Image img = mgr.GetCustomize2007Bitmap( ((QatCustomizeMenuTool)this.Tool).Toolbar );

                if ( null != img )
                {
                    // Prepare to change colors
                    using ( ImageAttributes attr = new ImageAttributes() )
                    {
                        ColorMap map0 = new ColorMap();
                        map0.OldColor = Color.Black;
                        map0.NewColor = Office2007ColorTable.Colors.RibbonQATGlyphLight;

                        ColorMap map1 = new ColorMap();
                        map1.OldColor = Color.White;
                        map1.NewColor = Office2007ColorTable.Colors.RibbonQATGlyphDark;

                        attr.SetRemapTable( new ColorMap[] { map0, map1 } );

                        // Calculate destination rectangle
                        Rectangle destRect = this.Rect;
                        Size imgSize = img.Size;

                        destRect = new Rectangle(
                            destRect.X + ( destRect.Width - imgSize.Width ) / 2,
                            destRect.Y + ( destRect.Height - imgSize.Height ) / 2,
                            imgSize.Width,
                            imgSize.Height );

                        drawParams.DrawImage( img, destRect, true, attr );
                    }
                }
            }

            base.DrawImage( ref drawParams );
        }

        #endregion //DrawImage
    }
}
