/*
 * Draws the pin button of a desktop alert window and toggles whether that window stays open.
 * Pinned is read from the window info, Pressed mirrors it, and State folds it together with hot
 * tracking, so a pinned button is drawn in its pressed appearance. The layout picks the unpin
 * bitmap while pinned and the pin bitmap otherwise. It recolors that bitmap with a four-entry
 * color map whose alpha levels depend on the Office 2007 style flag. A click flips the pinned flag
 * on the window info and dirties the children, so the glyph and the tooltip follow the new state.
 */
using System;
using System.Text;
using Infragistics.Win;
using Infragistics.Shared;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Imaging;
using Infragistics.Win.Misc;
using System.Collections;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// UI element representing the pin button.
    /// </summary>
    public class PinButtonUIElement : DesktopAlertButtonUIElementBase
	{ 
                #region UIRole

        /// <summary>
        /// The role is looked up only when the alert's component role is an UltraDesktopAlertRole;
        /// with no alert or another role type the element has no styling role.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraDesktopAlert desktopAlert = this.DesktopAlert;
                UltraWinDesktopAlert.UltraDesktopAlertRole role = desktopAlert != null ? desktopAlert.ComponentRole as UltraWinDesktopAlert.UltraDesktopAlertRole : null;

                if (role == null)
                    return null;

                // The enum member is converted to its integer form before GetRole looks it up.
                return role.GetRole(UltraWinDesktopAlert.UltraDesktopAlertRoleInfo.ToInteger(UltraWinDesktopAlert.UltraDesktopAlertApplicationStylingRole.DesktopAlertPinButton));
            }
        }

        #endregion //UIRole

        #region Constructor

                /// <summary>
                /// Initializes a new instance of the <see cref="PinButtonUIElement"/> class.
                /// </summary>
                /// <param name="parentElement">The parent element.</param>
        public PinButtonUIElement(UIElement parentElement)
			: base( parentElement ) {}

		#endregion

		#region Base Class Overrides

                /// <summary>
                /// Gets the <see cref="UIState"/>.
                /// </summary>
        public override ButtonUIState State 
        { 
            get
            {
                 // Flags start at Normal and are OR-ed together: a hovered, pinned button yields
                 // HotTracked | Pressed.
                 UIElementButtonState state = this.ButtonState;

                 ButtonUIState newState = ButtonUIState.Normal;

                if ((state & UIElementButtonState.Hot) == UIElementButtonState.Hot)
                    newState |= ButtonUIState.HotTracked;

                // Pressed comes from Pinned alone, so holding the mouse down does not add the
                // Pressed flag here.
                if ( this.Pressed )
                    newState |= ButtonUIState.Pressed;

                return newState;
            }
        }

                /// <summary>
                /// Gets the <see cref="DesktopAlertButtonType"/>.
                /// </summary>
        internal override DesktopAlertButtonType DesktopAlertButtonType 
        { 
            get
            {
                return DesktopAlertButtonType.PinButton;
            }
        }

                /// <summary>
                /// Gets the <see cref="ToolTipText"/>.
                /// </summary>
                internal override string ToolTipText 
        { 
            get
            {
                // Chosen on each read, so after a click has toggled Pinned the other string is
                // returned.
                return this.Pinned ? 
                    SR.GetString("DesktopAlertPinButtonUIElement_ToolTipText_Pinned") :
                    SR.GetString("DesktopAlertPinButtonUIElement_ToolTipText_Unpinned");
            }
        }

        /// <summary>
        /// Returns flag determining whether the associated window is pinned and remains open.
        /// </summary>
        public bool Pinned
        {
            get
            {
                // With no window info the button counts as unpinned.
                UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;

                if (null == windowInfo)
                    return false;

                return windowInfo.Pinned;
            }
        }

        /// <summary>
        /// Returns flag determining whether the element is pressed.
        /// </summary>
        public bool Pressed
        {
            get
            {
                return this.Pinned;
            }
        }

                /// <summary/>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
            // Initialize default appearance
            UltraDesktopAlert desktopAlert = this.DesktopAlert;
            // Appearance is resolved with this.State, so the pinned state selects the pressed
            // stock appearance.
            UltraDesktopAlertWindow w = this.DesktopAlertControl as UltraDesktopAlertWindow;
            if (desktopAlert != null && w != null)
                desktopAlert.AppearanceManager.ResolveStockButtonAppearance(ref appearance, ref requestedProps, this.State, DesktopAlertButtonType.PinButton);
		}

                /// <summary/>
        protected override void PositionChildElements()
        {
            // Returning before the children are cleared keeps the previous image element in place.
            if (null == WindowInfo)
                return;

            // Synchronize PinButton_UIElement image to button state.
            UltraDesktopAlert desktopAlert = this.DesktopAlert;
            // The style flag decides below whether the two marker colors get reduced alpha.
            bool isOffice2007 = WindowInfo.DesktopAlertPropertyCache.IsOffice2007Style;
                bool pinned = Pinned;

            UIElementsCollection oldChildElementCollection = this.ChildElements;

            // Ensure all the child elements are disposed.
            this.childElementsCollection = null;

            // Position eventual DesktopAlertImageUIElement child element carrying image.
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.Image |
                                                 AppearancePropFlags.ForeColor;
            this.InitAppearance( ref appearance, ref requestedProps );
            bool imageNotProvided = !( appearance.Image is Image );
            Color imageColor = appearance.ForeColor;

            // If there is no image and/or image color is not provided, there is no need to position image.
            if ( imageNotProvided && imageColor.A == 0 )
                return;            

            // While pinned the unpin bitmap is used, and while unpinned the pin bitmap; an image
            // from the appearance overrides both and is never recolored.
            Image bmp = imageNotProvided ?
                            ( pinned ? 
                                desktopAlert.ImageManager.GetBitmap(UltraWinDesktopAlert.ImageName.UnpinButton) :
                                desktopAlert.ImageManager.GetBitmap(UltraWinDesktopAlert.ImageName.PinButton)) :
                                  
                            appearance.Image as Image;
            
            DesktopAlertImageUIElementBase uiImage = null;

            // Clamped per dimension: a 20x14 bitmap with a configured 16x16 size becomes 16x14.
            Size imageSize = bmp.Size;
            Size configuredSize = desktopAlert.ButtonImageSizeResolved;
            imageSize.Width = Math.Min(imageSize.Width, configuredSize.Width);
            imageSize.Height = Math.Min(imageSize.Height, configuredSize.Height);

            Type imageType = typeof(DesktopAlertImageUIElementBase);

            bool createNewElement = true;

            // An existing image element of this type is reused and re-initialized; a new one is
            // built only when none is found.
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

            if ( imageNotProvided )
            {
            ColorMap[] colorMaps = null;
            Color[] colorKeys = null;   
            // Each key color found in the stock bitmap is replaced by the substitute color at the
            // same index.
            colorKeys = new Color[] {   Color.Black,			// Original bmp image color
                                        Color.White,			// Background
                                        Color.Red,              // Rectangles
                                        Color.FromArgb(0,255,0)	// Greenish
                                    };
            
            // The alpha values line up with colorKeys, but the loop reads only the entries for the
            // red and green keys, because black and white are handled before the style check.
            int[] colorAlphaValues = new int[] { 255, 0, 32, 64 };

            Color[] substituteColors = new Color[ colorKeys.Length ];

            colorMaps = new ColorMap[ colorKeys.Length ];
            // Black becomes the fore color and white becomes transparent. Red and green become the
            // fore color at alpha 32 and 64 in Office 2007 style, and the opaque fore color
            // otherwise. With a blue fore color in that style, red pixels become ARGB(32, 0, 0,
            // 255).
            for ( int i = 0; i < substituteColors.Length; i++ )
                {
                if ( 0 == i )
                    substituteColors[i] = imageColor;
                else if ( 1 == i )
                    substituteColors[i] = Color.Transparent;
                else if ( isOffice2007 )
                    substituteColors[i] = Color.FromArgb( colorAlphaValues[i], imageColor );
                else
                    substituteColors[i] = imageColor;

                colorMaps[i] = new ColorMap();
            
                colorMaps[i].OldColor = colorKeys[i];
                colorMaps[i].NewColor = substituteColors[i];
                }

                uiImage.ColorMaps = colorMaps;
            }

                Rectangle uiButtonRect = this.RectInsideButtonBorders;

                Rectangle imageRect = uiButtonRect;
                // Same integer centering as the vertical step: an interior at Left 3 and Width 18
                // with a 16-wide image gives X = 3 + 9 - 8 = 4.
                imageRect.X = uiButtonRect.Left + uiButtonRect.Width / 2 - imageSize.Width / 2;
                imageRect.Y = uiButtonRect.Top + uiButtonRect.Height / 2 - imageSize.Height / 2;
                imageRect.Size = imageSize;
                uiImage.Rect = imageRect;

                this.ChildElements.Add(uiImage);

            return;
        }

                /// <summary/>
        protected override void OnClick()
        {
            UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;

            if (null != windowInfo)
            {
                // Toggle the Pinned property on the WindowInfo object.
                windowInfo.SetPinnedHelper(!windowInfo.Pinned, false, false);

                // The children are dirtied so the next layout runs PositionChildElements again and
                // swaps between the pin and unpin bitmaps.
                this.DirtyChildElements(true);
            }

            // The base click handling runs even when there is no window info and nothing was
            // toggled.
            base.OnClick();
        }

		#endregion
	}
}
