/*
 * Lays out the vertical side strip of a popup menu. It resolves the strip's appearance through the
 * popup control's menu agent, then reuses or creates a rotated text element and, if the appearance
 * yields an image, an image element. The image is clamped to the area inside the borders and
 * aligned by the appearance's image alignment, using the agent's padding. When text and image
 * share the top or bottom edge, the text rectangle is shortened. ToolbarsManager, MenuAgent and
 * PopupControl all go through the hosting control, which is cast to PopupControlBase.
 */
using System;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Popup menu elements are UIElement representing a popup menus
	/// </summary>
	public class PopupMenuSideStripUIElement : UIElement
	{
		public PopupMenuSideStripUIElement( UIElement parent ) : base( parent )
		{
		}

		#region Role
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraToolbarsManager tm = this.ToolbarsManager;
				
				// The role can be requested before the resolution order has been
				// established, so the toolbars manager may be null at this point.
				if ( null != tm )
					return StyleUtils.GetRole( tm, StyleUtils.Role.MenuSideStrip );
				else
					return null;
			}
		}
		#endregion //Role

		#region DrawBorders

		/// <summary>
		/// Left empty so no border is drawn around the strip.
		/// </summary>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{			
		}
		#endregion //DrawBorders

		#region InitAppearance
		protected override void InitAppearance( ref Infragistics.Win.AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.MenuAgent.ResolveSideStripAppearance( ref appearance, ref requestedProps );
		}
		#endregion // InitAppearance

		#region MenuAgent
		internal MenuAgentBase MenuAgent
		{
			get 
			{
				return this.PopupControl.MenuAgent;
			}
		}
		#endregion // MenuAgent

		#region PopupControl
		internal PopupControlBase PopupControl
		{
			get { return (PopupControlBase)this.Control; }
		}
		#endregion // PopupControl
		#region ToolbarsManager
		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.PopupControl.ToolbarsManager;
			}
		}
		#endregion // ToolbarsManager

		protected override void PositionChildElements()
		{
			Rectangle r = new Rectangle(0, 0, 0, 0);
			Rectangle imageRect = new Rectangle(0, 0, 0, 0);
			int imagePadding = this.MenuAgent.SideStripImagePadding;

			UIElementsCollection elements = this.ChildElements;
			// Existing children stay in elements so ExtractExistingElement below can pull out and
			// reuse matching ones instead of building new elements.
			this.childElementsCollection = null;

			TextUIElement textElem = null;
			ImageUIElement imageElem = null;
			
			AppearanceData appearance;
			appearance = new AppearanceData();
			AppearancePropFlags flags = (AppearancePropFlags)0x3E001F8;
			
			// Resolve appearance
			this.InitAppearance( ref appearance, ref flags );


			
			// TEXT ELEMENT - Get the label element and bind it to the label
			textElem = (TextUIElement)UIElement.ExtractExistingElement(elements, typeof(TextUIElement), true);                                   
			if (null == textElem)
			{
                textElem = new TextUIElement(this, this.MenuAgent.SideStripText );
			}
			else
			{
                textElem.Text = this.MenuAgent.SideStripText;
			}
			// Vertical and Rotated together make the text run along the length of the strip.
			textElem.Vertical = true;
			textElem.Rotated = true;

			
			// IMAGE ELEMENT - Get image element and bind it to the image
			Image image = null;

			// An image is looked up only when the resolved appearance names one, and GetImage is
			// given the agent's image list for this element.
			if ( appearance.Image != null )
				image = appearance.GetImage( this.MenuAgent.GetImageList( this ) );

			if ( image != null )
			{
				imageElem = (ImageUIElement)UIElement.ExtractExistingElement(elements, typeof(ImageUIElement), true);
				if (null == imageElem)
				{
					imageElem = new ImageUIElement(this, image );
				}
				else
				{
					imageElem.Image = image;
				}
				imageElem.ColorMaps = this.ToolbarsManager.GetTransparentColorMapTable( appearance.Image, false );
			}


			r = this.RectInsideBorders;



			if ( image != null )
			{
				imageRect = this.RectInsideBorders;
				// The image rectangle is capped at the inner area's size, so it never extends past
				// the strip.
				imageRect.Width = Math.Min( image.Width, this.RectInsideBorders.Width );
				imageRect.Height = Math.Min( image.Height, this.RectInsideBorders.Height );

				int difference = 0;

				// Align vertically
				switch ( appearance.ImageVAlign )
				{
					case VAlign.Top:
						imageRect.Offset( 0, imagePadding );

                        if (appearance.TextVAlign == VAlign.Top)
                        {
                            // Text below a top image starts one padding past it. For example, with
                            // inner Y 0, height 200, an image 16 high and padding 2, the image
                            // sits at Y 2 with bottom 18, so difference is 20 and the text gets Y
                            // 20 and height 180.
                            difference = imageRect.Bottom + imagePadding - r.Top;
                            r.Y += difference;
                            r.Height -= difference;
                        }

						break;
					case VAlign.Middle:
						if ( image.Height < this.RectInsideBorders.Height )
							imageRect.Y = imageRect.Y + ((this.RectInsideBorders.Height - image.Height) / 2);
						break;
					// Default image alignment is treated as Bottom.
					case VAlign.Default:
					case VAlign.Bottom:
						Rectangle outerMenuRect = this.RectInsideBorders;

						imageRect.Y = outerMenuRect.Bottom - imageRect.Height - imagePadding;

						if ( appearance.TextVAlign == VAlign.Bottom )
						{
							// With inner height 200, an image 16 high and padding 2, the image Y
							// is 182 and difference is 200 - 182 + 2 = 20, leaving the text height
							// 180 above the image.
							difference = r.Bottom - imageRect.Top + imagePadding;
							r.Height -= difference;
						}
						break;
				}

				// Align horizonatally
				switch ( appearance.ImageHAlign )
				{
					case HAlign.Left:
						imageRect.Offset( imagePadding, 0 );
						break;
					case HAlign.Center:
					// Default is treated as Center: an inner width of 24 with a 16-wide image
					// shifts X by 4.
					case HAlign.Default:
						if ( image.Width < this.RectInsideBorders.Width )
							imageRect.X = imageRect.X + ((this.RectInsideBorders.Width - image.Width) / 2);
						break;
					case HAlign.Right:
						imageRect.X = this.RectInsideBorders.Right - (imageRect.Width + imagePadding);
						break;
				}
			}

			
			// Position and add our child elements
			textElem.Rect = r;

			if ( imageElem != null )
				imageElem.Rect = imageRect;

			// The text element is always added, and the image element only when an image was
			// resolved.
			this.ChildElements.Add( textElem );
			if ( imageElem != null )
				this.ChildElements.Add( imageElem );
		}
	}
}
