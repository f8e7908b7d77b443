using Infragistics.Shared;
using System;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{

	/// <summary>
	/// Element that displays an arrow image.
	/// </summary>
	public class ArrowUIElement : Infragistics.Win.ImageUIElementBase
	{
		private UltraToolbarsManager toolbarsManager;
		private ArrowOrientation orientation;
		private ArrowSize size;


		/// <summary>
		/// Creates a new arrow element.
		/// </summary>
		public ArrowUIElement( Infragistics.Win.UIElement parentElement,
								UltraToolbarsManager toolbarsManager,
								ArrowOrientation orientation,
								ArrowSize size )
				   : base( parentElement )
		{
			
			this.toolbarsManager = toolbarsManager;
			this.orientation  = orientation;
			this.size			=	size;
		}

		/// <summary>
		/// Returns the arrow image. The image cannot be set.
		/// </summary>
		public override Image Image
		{
			get
			{
				return this.toolbarsManager.GetArrowBitmap( this.orientation, this.size ) ;
			}

			set
			{
				throw new NotSupportedException( SR.GetString("LE_V2_Exception_0" ) );
			}
		}

		/// <summary>
		/// Returns the image attributes, remapping magenta to the fore color.
		/// </summary>
		protected override System.Drawing.Imaging.ImageAttributes GetImageAttributes(	ref UIElementDrawParams drawParams )
		{
			System.Drawing.Imaging.ImageAttributes image_attributes = base.GetImageAttributes(  ref drawParams );

			Color foreColor = drawParams.AppearanceData.ForeColor;

			if ( foreColor != Color.Magenta )
			{
				System.Drawing.Imaging.ColorMap[] colorMaps = new System.Drawing.Imaging.ColorMap[1];

				colorMaps[0] = new System.Drawing.Imaging.ColorMap();

				colorMaps[0].NewColor = foreColor;
				colorMaps[0].OldColor = Color.Magenta;

				image_attributes.SetRemapTable( colorMaps );
			}

			return image_attributes;
		}

		/// <summary>
		/// Method that is called to reset this element instance.
		/// </summary>
		protected internal void Initialize( ArrowOrientation orientation, ArrowSize  size )
		{
			// Even though we are reusing the element, we need to update
			// the drawing params so the correct arrow gets painted.
			//
			this.orientation  = orientation;
			this.size			=	size;
		}
		

		#region ArrowOrientation enum
	
		/// <summary>
		/// Arrow orientation
		/// </summary>
		public enum  ArrowOrientation 
		{
			/// <summary>
			/// Down
			/// </summary>
			Down = 0,  
			/// <summary>
			/// Up
			/// </summary>
			Up = 1,
			/// <summary>
			/// Right
			/// </summary>
			Right = 2,
			/// <summary>
			/// Left
			/// </summary>
			Left = 3
		}

		#endregion // ArrowOrientation enum
	
		#region ArrowSize enum
	
		/// <summary>
		/// Arrow sizes
		/// </summary>
		public enum  ArrowSize 
		{
			/// <summary>
			/// Small arrow.
			/// </summary>
			Small = 0,

			/// <summary>
			/// Medium size arrow.
			/// </summary>
			Medium = 1,

			/// <summary>
			/// Extra large size arrow.
			/// </summary>
			ExtraLarge = 2,

			/// <summary>
			/// Large size arrow.
			/// </summary>
			Large = 3
		}

		#endregion // ArrowSize enum
    }
}
