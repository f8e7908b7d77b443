using System;
using System.Text;
using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing;
using System.Drawing.Imaging;

namespace Infragistics.Win.UltraWinToolbars
{
	#region QuickCustomize2003UIElement
	
	/// <summary>
	/// A UIElement associated with a <see cref="QuickCustomizeTool"/> on an <see cref="UltraToolbarsManager"/> which draws the popup ui.
	/// </summary>
	public class QuickCustomize2003UIElement : ImageUIElementBase
	{
		private UltraToolbarBase toolbar;

		internal QuickCustomize2003UIElement(UIElement parentElement, UltraToolbarBase toolbar ) : 
			base(parentElement)
		{
			this.toolbar = toolbar;
		}

		/// <summary>
		/// Initializes the appearance to be used for drawing the ui element.
		/// </summary>
		/// <param name="appearance">Provides the AppearanceData to be used.</param>
		/// <param name="requestedProps">Indicates which properties should be resolved as needed.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// first call into our parent so we get a chance to resolve the appearance.
			((QuickCustomizeToolUIElement)this.Parent).InitAppearanceInternal(ref appearance, ref requestedProps);

			if ( (requestedProps & AppearancePropFlags.ForeColor) != 0 )
			{
				appearance.ForeColor = Color.Black;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			// then the base so it can resolve anything the parent didn't.
			base.InitAppearance(ref appearance, ref requestedProps);
		}


		/// <summary>
		/// Gets the image representing the tool's image.
		/// </summary>
		public override System.Drawing.Image Image
		{
			get
			{
				return this.toolbar.ToolbarsManager.GetQuickCustomize2003Bitmap( this.toolbar );
			}
			set
			{
				throw new NotSupportedException( SR.GetString( "LE_V2_Exception_0" ) );
			}
		}


		#region GetImageAttributes

		/// <summary>
		/// Returns the attributes to use when drawing an image.
		/// </summary>
		/// <param name="drawParams">Provides information about the image to be drawn and the associated uielement.</param>
		/// <returns></returns>
		protected override ImageAttributes GetImageAttributes(ref UIElementDrawParams drawParams)
		{
			// Prepare the image attributes
			ImageAttributes imageAttribute = base.GetImageAttributes(ref drawParams);

			// create a colormap table to replace the magenta color with the resolved forecolor
			ColorMap[] colorMap = new ColorMap[2];
			colorMap[0] = new ColorMap();
			colorMap[0].NewColor = drawParams.AppearanceData.ForeColor;
			colorMap[0].OldColor = Color.Magenta;

			colorMap[1] = new ColorMap();
			colorMap[1].NewColor = Color.White;
			colorMap[1].OldColor = Color.Cyan;


			imageAttribute.SetRemapTable( colorMap );
 
			return imageAttribute;
		}

		#endregion //GetImageAttributes

		#region Initialize

		internal protected void Initialize(UltraToolbarBase toolbar)
		{
			this.toolbar = toolbar;
		}

		#endregion Initialize
	}

	#endregion //QuickCustomize2003UIElement
}
