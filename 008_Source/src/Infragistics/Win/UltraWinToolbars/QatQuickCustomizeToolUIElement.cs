// QatQuickCustomizeToolUIElement: the element of the quick access toolbar's quick customize button, on the toolbar
// and in the ribbon's caption area; written from its callers (RibbonCaptionAreaUIElement, QatQuickCustomizeTool),
// after the pattern of QatCustomizeMenuToolUIElement: it draws the customize glyph in the Office 2007 colors.
using System.Drawing;
using System.Drawing.Imaging;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The UIElement of the quick customize button of the quick access toolbar.
	/// </summary>
	public class QatQuickCustomizeToolUIElement : SpecialPopupToolUIElement
	{
		internal QatQuickCustomizeToolUIElement( UIElement parent, QuickCustomizeToolBase tool ) : base( parent, tool )
		{
		}

		#region DrawImage

		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			UltraToolbarsManager mgr = this.ToolbarsManager;
			QuickCustomizeToolBase tool = this.Tool as QuickCustomizeToolBase;

			if ( null != mgr && null != tool )
			{
				Image img = mgr.GetCustomize2007Bitmap( tool.Toolbar );

				if ( null != img )
				{
					using ( ImageAttributes attr = new ImageAttributes() )
					{
						ColorMap map0 = new ColorMap();
						map0.OldColor = Color.Black;
						map0.NewColor = Office2007ColorTable.Colors.RibbonQATGlyphLight;

						ColorMap map1 = new ColorMap();
						map1.OldColor = Color.White;
						map1.NewColor = Office2007ColorTable.Colors.RibbonQATGlyphDark;

						attr.SetRemapTable( new ColorMap[] { map0, map1 } );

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
