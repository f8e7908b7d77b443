/*
 * Draws the drop-down button of a desktop alert window: it reports its button type and tooltip,
 * resolves its stock appearance through the alert's appearance manager, and lays out one image
 * child centered inside the button borders. When the resolved appearance carries no image, a stock
 * bitmap is used instead and recolored so that its white turns transparent and its black takes the
 * resolved fore color. With neither an image nor a visible fore color, no image child is added and
 * the button shows no glyph.
 */
using System;
using Infragistics.Win;
using Infragistics.Shared;
using System.Drawing;
using System.Drawing.Imaging;
using Infragistics.Win.Misc;
using System.Collections;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// UI element representing the drop-down button.
    /// </summary>
	public class DropDownButtonUIElement : DesktopAlertButtonUIElementBase
	{ 
		#region Constructor

                /// <summary>
                /// Initializes a new instance of the <see cref="DropDownButtonUIElement"/> class.
                /// </summary>
                /// <param name="parentElement">The parent element.</param>
        public DropDownButtonUIElement(UIElement parentElement)
			: base( parentElement )
		{
		}

		#endregion

		#region Base Class Overrides

                /// <summary>
                /// Gets the <see cref="DesktopAlertButtonType"/>.
                /// </summary>
        internal override DesktopAlertButtonType DesktopAlertButtonType 
        { 
            get
            {
                return DesktopAlertButtonType.DropDownButton;
            }
        }

                /// <summary>
                /// Gets the <see cref="ToolTipText"/>.
                /// </summary>
        internal override string ToolTipText 
        { 
            get
            {
                return SR.GetString("DesktopAlertDropDownButtonUIElement_ToolTipText");
            }
        }

                /// <summary/>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
            // Initialize default appearance
            UltraDesktopAlert desktopAlert = this.DesktopAlert;
            // Appearance is resolved only when both the alert and a window of this type are
            // present; otherwise the passed data and flags are left as they came in.
            UltraDesktopAlertWindow w = this.DesktopAlertControl as UltraDesktopAlertWindow;
            if (desktopAlert != null && w != null)
                desktopAlert.AppearanceManager.ResolveStockButtonAppearance(ref appearance, ref requestedProps, this.State, DesktopAlertButtonType.DropDownButton);
		}

                /// <summary/>
        protected override void PositionChildElements()
        {
            // Returning here happens before the child collection is cleared, so the existing
            // children stay as they were.
            UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
            if (null == windowInfo)
                return;

            UltraDesktopAlert desktopAlert = this.DesktopAlert;

            // The old collection is kept so that its image element can be taken out and reused
            // after the collection is dropped.
            UIElementsCollection oldChildElementCollection = this.ChildElements;

            // Ensure all the child elements are disposed.
            this.childElementsCollection = null;
	
            // Position DesktopAlertImageUIElement child element carrying image.
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.Image |
                                                 AppearancePropFlags.ForeColor;
            this.InitAppearance( ref appearance, ref requestedProps );
            // True both when Image is null and when it holds a value that is not an Image.
            bool imageNotProvided = !( appearance.Image is Image );
            Color imageColor = appearance.ForeColor;

            // If there is no image and/or image color is not provided, there is no need to position image.
            // (This can happen e.g. in the case of the drop-down button if it shouldn't be displayed since
            // there are no drop-down items).
            if ( imageNotProvided && imageColor.A == 0 )
                return;            

            // The stock bitmap is chosen only when the appearance supplies no image; only that
            // bitmap is recolored further down.
            Image bmp = imageNotProvided ? 
                            desktopAlert.ImageManager.GetBitmap(UltraWinDesktopAlert.ImageName.DropDownButton) : 
                            appearance.Image as Image;

            DesktopAlertImageUIElementBase uiImage = null;

            // Each dimension is clamped to the configured size on its own: a 16x16 bitmap with a
            // configured 12x20 size gives 12x16.
            Size imageSize = bmp.Size;
            Size configuredSize = desktopAlert.ButtonImageSizeResolved;
            imageSize.Width = Math.Min(imageSize.Width, configuredSize.Width);
            imageSize.Height = Math.Min(imageSize.Height, configuredSize.Height);

                Type imageType = typeof(DesktopAlertImageUIElementBase);

                bool createNewElement = true;

                // An image element of this type from the previous layout is reused and
                // re-initialized with the current bitmap and size; a new one is created only when
                // none is found.
                uiImage = UIElement.ExtractExistingElement(oldChildElementCollection as System.Collections.ArrayList, imageType, true) as
                    DesktopAlertImageUIElementBase;
                    
                if (uiImage != null)
                {
                    uiImage.Initialize(bmp, imageSize);
                    createNewElement = false;
                }

            if (createNewElement)
                {
                    uiImage = new DesktopAlertImageUIElementBase(this, bmp, imageSize);
                }

            // The color maps apply to the stock bitmap only, so a glyph the caller supplied is
            // drawn with its own colors.
            if ( imageNotProvided )
                {
                    ColorMap[] colorMaps = new ColorMap[2];
                    colorMaps[0] = new ColorMap();
                    colorMaps[1] = new ColorMap();
                    colorMaps[0].OldColor = Color.White;
                    colorMaps[0].NewColor = Color.Transparent;
                    colorMaps[1].OldColor = Color.Black;
                    colorMaps[1].NewColor = imageColor;

                    uiImage.ColorMaps = colorMaps;
                }

                Rectangle uiButtonRect = this.RectInsideButtonBorders;

                Rectangle imageRect = uiButtonRect;
                // Centers the image with integer division: an interior at Left 2 and Width 20 with
                // a 12-wide image gives X = 2 + 10 - 6 = 6, and odd differences round toward the
                // left or top.
                imageRect.X = uiButtonRect.Left + uiButtonRect.Width / 2 - imageSize.Width / 2;
                imageRect.Y = uiButtonRect.Top + uiButtonRect.Height / 2 - imageSize.Height / 2;
                imageRect.Size = imageSize;
                uiImage.Rect = imageRect;

                this.ChildElements.Add(uiImage);

            return;
        }

		#endregion
	}
}
