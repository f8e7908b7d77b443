/*
 * Exposes the popup-related colors of the Office 2007 look as read-only Color properties, each of
 * which returns the entry at Office2007ColorTable.colorSchemeIndex from one static per-scheme
 * table. Because both the index and the tables are static, every instance of the class answers
 * with the same scheme, and a change to colorSchemeIndex switches all of these properties together
 * on their next read. No getter caches, computes, blends or validates anything, so each result
 * depends only on the index and the table contents at the moment of the call. Three getters
 * override members of MicrosoftColorTable, and the rest are plain non-virtual properties of this
 * sealed class.
 */
#region Using directives

using System.Drawing;

#endregion

namespace Infragistics.Win
{
    #region Office2007 Color Table Class

    public sealed partial class Office2007ColorTable : MicrosoftColorTable
    {
        #region Properties

        #region OutlookNavPane

        /// <summary>
        /// Declared as an override, so code that holds only a MicrosoftColorTable reference gets
        /// the Office 2007 table entry through virtual dispatch; the getter never calls the base
        /// implementation and has no fallback to it.
        /// </summary>
        public override Color OutlookNavPaneCollapsedGroupAreaBackColor
        {
            // The static colorSchemeIndex selects the scheme. With an index of 2, for example,
            // this returns element 2 of the table, and every instance returns that same element
            // because neither the table nor the index belongs to an instance.
            get { return Office2007ColorTable.outlookNavPaneCollapsedGroupAreaBackColor[Office2007ColorTable.colorSchemeIndex]; }
        }

        /// <summary>
        /// The pressed state has its own table rather than being derived from the plain back color,
        /// so its entry for each scheme can differ freely from the unpressed one.
        /// </summary>
        public override Color OutlookNavPaneCollapsedGroupAreaPressedBackColor
        {
            get { return Office2007ColorTable.outlookNavPaneCollapsedGroupAreaPressedBackColor[Office2007ColorTable.colorSchemeIndex]; }
        }

        /// <summary>
        /// Selected state of the collapsed group area, also an override, and read by the same index
        /// as the two members above, so all three stay in the same scheme during one read.
        /// </summary>
        public override Color OutlookNavPaneCollapsedGroupAreaSelectedBackColor
        {
            get { return Office2007ColorTable.outlookNavPaneCollapsedGroupAreaSelectedBackColor[Office2007ColorTable.colorSchemeIndex]; }
        }

        #endregion //OutlookNavPane

        #region MenuHeader

        /// <summary>
        /// Not marked override, so a caller has to hold an Office2007ColorTable reference to reach
        /// it; a MicrosoftColorTable reference will not resolve to this member.
        /// </summary>
        public Color MenuHeaderBackColor
        {
            get { return Office2007ColorTable.menuHeaderBackColor[Office2007ColorTable.colorSchemeIndex]; }
        }

        #endregion //MenuHeader

        #region MenuItem

        /// <summary>
        /// Read fresh on each call with nothing cached, so reading it after colorSchemeIndex
        /// changes gives the color of the new scheme at once.
        /// </summary>
        public Color MenuItemForeColor
        {
            get { return Office2007ColorTable.menuItemForeColor[Office2007ColorTable.colorSchemeIndex]; }
        }       

        #endregion //MenuItem

        #region PopupGalleryItem

        /// <summary>
        /// Gallery item colors come in Dark and Light pairs for the hot-tracked, hot-tracked
        /// selected, pressed and selected states. Each half of a pair is a separate lookup, so a
        /// caller drawing a gradient only gets a matching pair if colorSchemeIndex does not change
        /// between its two reads.
        /// </summary>
        public Color PopupGalleryItemHotTrackedGradientDark
        {
            get { return Office2007ColorTable.popupGalleryItemHotTrackedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Nothing here ties this value to the Dark entry beyond sharing the index; which end of a
        /// gradient each color goes to is decided by the caller.
        /// </summary>
        public Color PopupGalleryItemHotTrackedGradientLight
        {
            get { return Office2007ColorTable.popupGalleryItemHotTrackedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }
       
        /// <summary>
        /// Border for the hot-tracked item; the gallery item has no other per-state border
        /// property, so a caller drawing another state's border takes it from elsewhere.
        /// </summary>
        public Color PopupGalleryItemHotTrackedBorderColor
        {
            get { return Office2007ColorTable.popupGalleryItemHotTrackedBorderColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// The combined hot-tracked and selected state reads its own tables instead of mixing the
        /// hot-tracked and selected entries, so that combination can use colors of its own for each
        /// scheme.
        /// </summary>
        public Color PopupGalleryItemHotTrackedSelectedGradientDark
        {
            get { return Office2007ColorTable.popupGalleryItemHotTrackedSelectedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color PopupGalleryItemHotTrackedSelectedGradientLight
        {
            get { return Office2007ColorTable.popupGalleryItemHotTrackedSelectedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Pressed pair, looked up the same way as the hot-tracked pair above.
        /// </summary>
        public Color PopupGalleryItemPressedGradientDark
        {
            get { return Office2007ColorTable.popupGalleryItemPressedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color PopupGalleryItemPressedGradientLight
        {
            get { return Office2007ColorTable.popupGalleryItemPressedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Selected pair; it is separate from the hot-tracked selected pair, which covers an item
        /// that is both selected and under the pointer.
        /// </summary>
        public Color PopupGalleryItemSelectedGradientDark
        {
            get { return Office2007ColorTable.popupGalleryItemSelectedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color PopupGalleryItemSelectedGradientLight
        {
            get { return Office2007ColorTable.popupGalleryItemSelectedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Back and border colors for the image highlight are independent tables indexed by the
        /// same scheme, so they change together when colorSchemeIndex changes.
        /// </summary>
        public Color PopupGalleryItemImageHighlightBackColor
        {
            get { return Office2007ColorTable.popupGalleryItemImageHighlightBackColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color PopupGalleryItemImageHighlightBorderColor
        {
            get { return Office2007ColorTable.popupGalleryItemImageHighlightBorderColor[Office2007ColorTable.colorSchemeIndex]; }
        }

        #endregion //PopupGalleryItem

        #region PopupGalleryGroupHeader

        /// <summary>
        /// Header back color; the header also has two border tables and a fore color below, all
        /// read with the same index.
        /// </summary>
        public Color PopupGalleryGroupHeaderBackColor
        {
            get { return Office2007ColorTable.popupGalleryGroupHeaderBackColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color PopupGalleryGroupHeaderBorderColor
        {
            get { return Office2007ColorTable.popupGalleryGroupHeaderBorderColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// The trailing 2 only selects a second table; no computation links this value to
        /// PopupGalleryGroupHeaderBorderColor.
        /// </summary>
        public Color PopupGalleryGroupHeaderBorderColor2
        {
            get { return Office2007ColorTable.popupGalleryGroupHeaderBorderColor2[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Text color of the group header, kept apart from PopupGalleryItemForeColor so headers and
        /// items can be colored differently per scheme.
        /// </summary>
        public Color PopupGalleryGroupHeaderForeColor
        {
            get { return Office2007ColorTable.popupGalleryGroupHeaderForeColor[Office2007ColorTable.colorSchemeIndex]; }
        }

        #endregion //PopupGalleryGroupHeader

        #region PopupGalleryGroupArea

        /// <summary>
        /// A single back color for the group area, with no state variants in this class.
        /// </summary>
        public Color PopupGalleryGroupAreaBackColor
        {
            get { return Office2007ColorTable.popupGalleryGroupAreaBackColor[Office2007ColorTable.colorSchemeIndex]; }
        }

        #endregion //PopupGalleryGroupArea

        #region PopupGalleryPreviewBorder

        /// <summary>
        /// The preview border and the control border are separate tables, so the two outlines can
        /// differ within one scheme.
        /// </summary>
        public Color PopupGalleryPreviewBorderColor
        {
            get { return Office2007ColorTable.popupGalleryPreviewBorderColor[Office2007ColorTable.colorSchemeIndex]; }
        }

        #endregion //PopupGalleryPreviewBorder

        #region PopupGalleryControlBorder

        /// <summary>
        /// Border of the gallery control itself, looked up like every other member with no fallback
        /// when the index selects an entry.
        /// </summary>
        public Color PopupGalleryControlBorderColor
        {
            get { return Office2007ColorTable.popupGalleryControlBorderColor[Office2007ColorTable.colorSchemeIndex]; }
        }

        #endregion //PopupGalleryControlBorder

        #region PopupGalleryPreviewItemArea

        /// <summary>
        /// This region also holds the filter bar and resize handle colors; all of them follow the
        /// one shared scheme index.
        /// </summary>
        public Color PopupGalleryPreviewItemAreaBackColor
        {
            get { return Office2007ColorTable.popupGalleryPreviewItemAreaBackColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Filter bar back color; its border and two fore colors follow as separate lookups.
        /// </summary>
        public Color PopupGalleryFilterBarBackColor
        {
            get { return Office2007ColorTable.popupGalleryFilterBarBackColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color PopupGalleryFilterBarBorderColor
        {
            get { return Office2007ColorTable.popupGalleryFilterBarBorderColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Plain text color of the filter bar, used when it is not hot-tracked.
        /// </summary>
        public Color PopupGalleryFilterBarForeColor
        {
            get { return Office2007ColorTable.popupGalleryFilterBarForeColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// The hot-tracked fore color is its own table entry and is not derived from
        /// PopupGalleryFilterBarForeColor.
        /// </summary>
        public Color PopupGalleryFilterBarHotTrackedForeColor
        {
            get { return Office2007ColorTable.popupGalleryFilterBarHotTrackedForeColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Here the Light member is declared before the Dark one; declaration order has no effect,
        /// as each getter simply indexes its own table.
        /// </summary>
        public Color PopupGalleryResizeHandleGradientLight
        {
            get { return Office2007ColorTable.popupGalleryResizeHandleGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color PopupGalleryResizeHandleGradientDark
        {
            get { return Office2007ColorTable.popupGalleryResizeHandleGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Resize handle border, read independently of the gradient pair above it.
        /// </summary>
        public Color PopupGalleryResizeHandleBorderColor
        {
            get { return Office2007ColorTable.popupGalleryResizeHandleBorderColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Hot-tracked back color for the preview item area, paired by name with
        /// PopupGalleryPreviewItemAreaBackColor but read from a separate table.
        /// </summary>
        public Color PopupGalleryPreviewItemAreaHotTrackedBackColor
        {
            get { return Office2007ColorTable.popupGalleryPreviewItemAreaHotTrackedBackColor[Office2007ColorTable.colorSchemeIndex]; }
        }

        #endregion //PopupGalleryPreviewItemArea

        #region PopupGalleryItem

        /// <summary>
        /// Text color for gallery items, placed apart from the item gradients but read with the
        /// same scheme index as them.
        /// </summary>
        public Color PopupGalleryItemForeColor
        {
            get { return Office2007ColorTable.popupGalleryItemForeColor[Office2007ColorTable.colorSchemeIndex]; }
        }

        #endregion //PopupGalleryItem

        #region PreviewButton

        /// <summary>
        /// The preview button has the normal, disabled, hot-tracked and pressed states, each with
        /// BorderColor, BorderColor2, ForeColor, ForeColor2, an outer gradient pair and an inner
        /// gradient pair, which makes eight tables per state and thirty-two in all.
        /// </summary>
        public Color GalleryPreviewButtonBorderColor
        {
            get { return Office2007ColorTable.galleryPreviewButtonBorderColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Second border color of the normal state, a separate table from the first border color.
        /// </summary>
        public Color GalleryPreviewButtonBorderColor2
        {
            get { return Office2007ColorTable.galleryPreviewButtonBorderColor2[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Normal-state fore color; ForeColor2 below is a second, independent table for the same
        /// state.
        /// </summary>
        public Color GalleryPreviewButtonForeColor
        {
            get { return Office2007ColorTable.galleryPreviewButtonForeColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color GalleryPreviewButtonForeColor2
        {
            get { return Office2007ColorTable.galleryPreviewButtonForeColor2[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Outer gradient pair of the normal state; the inner pair further down is read from
        /// different tables, so the outer and inner fills can differ.
        /// </summary>
        public Color GalleryPreviewButtonGradientDark
        {
            get { return Office2007ColorTable.galleryPreviewButtonGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color GalleryPreviewButtonGradientLight
        {
            get { return Office2007ColorTable.galleryPreviewButtonGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Inner gradient pair of the normal state, read separately from the outer pair above.
        /// </summary>
        public Color GalleryPreviewButtonInnerGradientDark
        {
            get { return Office2007ColorTable.galleryPreviewButtonInnerGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color GalleryPreviewButtonInnerGradientLight
        {
            get { return Office2007ColorTable.galleryPreviewButtonInnerGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Disabled-state members mirror the normal set name for name, each with its own table, so
        /// a disabled button is colored by these lookups and not by dimming the normal colors.
        /// </summary>
        public Color GalleryPreviewButtonDisabledBorderColor
        {
            get { return Office2007ColorTable.galleryPreviewButtonDisabledBorderColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color GalleryPreviewButtonDisabledBorderColor2
        {
            get { return Office2007ColorTable.galleryPreviewButtonDisabledBorderColor2[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Disabled fore color, used in place of GalleryPreviewButtonForeColor for that state.
        /// </summary>
        public Color GalleryPreviewButtonDisabledForeColor
        {
            get { return Office2007ColorTable.galleryPreviewButtonDisabledForeColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color GalleryPreviewButtonDisabledForeColor2
        {
            get { return Office2007ColorTable.galleryPreviewButtonDisabledForeColor2[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color GalleryPreviewButtonDisabledGradientDark
        {
            get { return Office2007ColorTable.galleryPreviewButtonDisabledGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color GalleryPreviewButtonDisabledGradientLight
        {
            get { return Office2007ColorTable.galleryPreviewButtonDisabledGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Inner gradient of the disabled state, again a pair read by two separate lookups.
        /// </summary>
        public Color GalleryPreviewButtonDisabledInnerGradientDark
        {
            get { return Office2007ColorTable.galleryPreviewButtonDisabledInnerGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color GalleryPreviewButtonDisabledInnerGradientLight
        {
            get { return Office2007ColorTable.galleryPreviewButtonDisabledInnerGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Hot-tracked members follow the same eight-table layout as the normal state.
        /// </summary>
        public Color GalleryPreviewButtonHotTrackedBorderColor
        {
            get { return Office2007ColorTable.galleryPreviewButtonHotTrackedBorderColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color GalleryPreviewButtonHotTrackedBorderColor2
        {
            get { return Office2007ColorTable.galleryPreviewButtonHotTrackedBorderColor2[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color GalleryPreviewButtonHotTrackedForeColor
        {
            get { return Office2007ColorTable.galleryPreviewButtonHotTrackedForeColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color GalleryPreviewButtonHotTrackedForeColor2
        {
            get { return Office2007ColorTable.galleryPreviewButtonHotTrackedForeColor2[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Hot-tracked outer gradient; a caller painting hover feedback reads this pair together
        /// with the inner pair below.
        /// </summary>
        public Color GalleryPreviewButtonHotTrackedGradientDark
        {
            get { return Office2007ColorTable.galleryPreviewButtonHotTrackedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color GalleryPreviewButtonHotTrackedGradientLight
        {
            get { return Office2007ColorTable.galleryPreviewButtonHotTrackedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color GalleryPreviewButtonHotTrackedInnerGradientDark
        {
            get { return Office2007ColorTable.galleryPreviewButtonHotTrackedInnerGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color GalleryPreviewButtonHotTrackedInnerGradientLight
        {
            get { return Office2007ColorTable.galleryPreviewButtonHotTrackedInnerGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Pressed members complete the four states with the same eight-table layout.
        /// </summary>
        public Color GalleryPreviewButtonPressedBorderColor
        {
            get { return Office2007ColorTable.galleryPreviewButtonPressedBorderColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color GalleryPreviewButtonPressedBorderColor2
        {
            get { return Office2007ColorTable.galleryPreviewButtonPressedBorderColor2[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color GalleryPreviewButtonPressedForeColor
        {
            get { return Office2007ColorTable.galleryPreviewButtonPressedForeColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color GalleryPreviewButtonPressedForeColor2
        {
            get { return Office2007ColorTable.galleryPreviewButtonPressedForeColor2[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Pressed outer gradient pair, read one entry at a time like the others.
        /// </summary>
        public Color GalleryPreviewButtonPressedGradientDark
        {
            get { return Office2007ColorTable.galleryPreviewButtonPressedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color GalleryPreviewButtonPressedGradientLight
        {
            get { return Office2007ColorTable.galleryPreviewButtonPressedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Pressed inner gradient pair, the last of the thirty-two preview button lookups.
        /// </summary>
        public Color GalleryPreviewButtonPressedInnerGradientDark
        {
            get { return Office2007ColorTable.galleryPreviewButtonPressedInnerGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color GalleryPreviewButtonPressedInnerGradientLight
        {
            get { return Office2007ColorTable.galleryPreviewButtonPressedInnerGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }

        #endregion //PreviewButton

        #region ApplicationMenu

        /// <summary>
        /// The application menu has an outer border pair, a footer and footer tool gradient pair
        /// each, a header gradient pair, a main area border pair, left and right main area back
        /// colors and a side strip gradient pair.
        /// </summary>
        public Color ApplicationMenuBorderColor
        {
            get { return Office2007ColorTable.applicationMenuBorderColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color ApplicationMenuBorderColor2
        {
            get { return Office2007ColorTable.applicationMenuBorderColor2[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// The footer gradient and the footer tool gradient are separate pairs, so tools inside the
        /// footer can be filled differently from the footer itself.
        /// </summary>
        public Color ApplicationMenuFooterGradientDark
        {
            get { return Office2007ColorTable.applicationMenuFooterGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color ApplicationMenuFooterGradientLight
        {
            get { return Office2007ColorTable.applicationMenuFooterGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color ApplicationMenuFooterToolGradientDark
        {
            get { return Office2007ColorTable.applicationMenuFooterToolGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color ApplicationMenuFooterToolGradientLight
        {
            get { return Office2007ColorTable.applicationMenuFooterToolGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Header gradient pair, read like the footer pair by two separate lookups.
        /// </summary>
        public Color ApplicationMenuHeaderGradientDark
        {
            get { return Office2007ColorTable.applicationMenuHeaderGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color ApplicationMenuHeaderGradientLight
        {
            get { return Office2007ColorTable.applicationMenuHeaderGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// The main area has its own two borders, separate from ApplicationMenuBorderColor and
        /// ApplicationMenuBorderColor2 for the outer frame.
        /// </summary>
        public Color ApplicationMenuMainAreaBorderColor
        {
            get { return Office2007ColorTable.applicationMenuMainAreaBorderColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color ApplicationMenuMainAreaBorderColor2
        {
            get { return Office2007ColorTable.applicationMenuMainAreaBorderColor2[Office2007ColorTable.colorSchemeIndex]; }
        }

        /// <summary>
        /// The left and right halves of the main area read two different tables, so they can carry
        /// different back colors within one scheme.
        /// </summary>
        public Color ApplicationMenuMainAreaLeftBackColor
        {
            get { return Office2007ColorTable.applicationMenuMainAreaLeftBackColor[Office2007ColorTable.colorSchemeIndex]; }
        }

        public Color ApplicationMenuMainAreaRightBackColor
        {
            get { return Office2007ColorTable.applicationMenuMainAreaRightBackColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Side strip gradient pair, the last of the application menu colors.
        /// </summary>
        public Color ApplicationMenuSideStripGradientDark
        {
            get { return Office2007ColorTable.applicationMenuSideStripGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color ApplicationMenuSideStripGradientLight
        {
            get { return Office2007ColorTable.applicationMenuSideStripGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }

        #endregion //ApplicationMenu

        #region PopupRibbonGroupButton

        /// <summary>
        /// The popup ribbon group button has the normal, hot-tracked and pressed states, each with
        /// a gradient pair and two border colors, which makes twelve tables.
        /// </summary>
        public Color PopupRibbonGroupButtonGradientDark
        {
            get { return Office2007ColorTable.popupRibbonGroupButtonGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color PopupRibbonGroupButtonGradientLight
        {
            get { return Office2007ColorTable.popupRibbonGroupButtonGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// First of the two border colors for the normal state; BorderColor2 below is an
        /// independent table.
        /// </summary>
        public Color PopupRibbonGroupButtonBorderColor
        {
            get { return Office2007ColorTable.popupRibbonGroupButtonBorderColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color PopupRibbonGroupButtonBorderColor2
        {
            get { return Office2007ColorTable.popupRibbonGroupButtonBorderColor2[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Hot-tracked state, with the same four-table layout as the normal state.
        /// </summary>
        public Color PopupRibbonGroupButtonHotTrackedGradientDark
        {
            get { return Office2007ColorTable.popupRibbonGroupButtonHotTrackedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color PopupRibbonGroupButtonHotTrackedGradientLight
        {
            get { return Office2007ColorTable.popupRibbonGroupButtonHotTrackedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color PopupRibbonGroupButtonHotTrackedBorderColor
        {
            get { return Office2007ColorTable.popupRibbonGroupButtonHotTrackedBorderColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color PopupRibbonGroupButtonHotTrackedBorderColor2
        {
            get { return Office2007ColorTable.popupRibbonGroupButtonHotTrackedBorderColor2[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Pressed state, again a gradient pair followed by two border colors.
        /// </summary>
        public Color PopupRibbonGroupButtonPressedGradientDark
        {
            get { return Office2007ColorTable.popupRibbonGroupButtonPressedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color PopupRibbonGroupButtonPressedGradientLight
        {
            get { return Office2007ColorTable.popupRibbonGroupButtonPressedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color PopupRibbonGroupButtonPressedBorderColor
        {
            get { return Office2007ColorTable.popupRibbonGroupButtonPressedBorderColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color PopupRibbonGroupButtonPressedBorderColor2
        {
            get { return Office2007ColorTable.popupRibbonGroupButtonPressedBorderColor2[Office2007ColorTable.colorSchemeIndex]; }
        }

        #endregion //PopupRibbonGroupButton

        #region PopupMenuScrollItem

        /// <summary>
        /// Scroll items have a normal and a hot-tracked state, each with a gradient pair and one
        /// border, which makes six tables.
        /// </summary>
        public Color PopupMenuScrollItemGradientDark
        {
            get { return Office2007ColorTable.popupMenuScrollItemGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color PopupMenuScrollItemGradientLight
        {
            get { return Office2007ColorTable.popupMenuScrollItemGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Returns a Color even though the name lacks the Color suffix used by most members here.
        /// </summary>
        public Color PopupMenuScrollItemBorder
        {
            get { return Office2007ColorTable.popupMenuScrollItemBorder[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Hot-tracked gradient pair for scroll items, read independently of the normal pair.
        /// </summary>
        public Color PopupMenuScrollItemHotTrackedGradientDark
        {
            get { return Office2007ColorTable.popupMenuScrollItemHotTrackedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color PopupMenuScrollItemHotTrackedGradientLight
        {
            get { return Office2007ColorTable.popupMenuScrollItemHotTrackedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Hot-tracked border, the state counterpart of PopupMenuScrollItemBorder.
        /// </summary>
        public Color PopupMenuScrollItemHotTrackedBorder
        {
            get { return Office2007ColorTable.popupMenuScrollItemHotTrackedBorder[Office2007ColorTable.colorSchemeIndex]; }
        }

        #endregion //PopupMenuScrollItem

        #region MiniToolbar

        /// <summary>
        /// The mini toolbar has only a back color and a border color, with no state variants.
        /// </summary>
        public Color MiniToolbarBackColor
        {
            get { return Office2007ColorTable.miniToolbarBackColor[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color MiniToolbarBorderColor
        {
            get { return Office2007ColorTable.miniToolbarBorderColor[Office2007ColorTable.colorSchemeIndex]; }
        }

        #endregion //MiniToolbar

        #region PopupMenuSegmented

        /// <summary>
        /// Light and dark border colors for segmented popup menus are separate tables that share
        /// the scheme index.
        /// </summary>
        public Color PopupMenuSegmentedBorderLight
        {
            get { return Office2007ColorTable.popupMenuSegmentedBorderLight[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color PopupMenuSegmentedBorderDark
        {
            get { return Office2007ColorTable.popupMenuSegmentedBorderDark[Office2007ColorTable.colorSchemeIndex]; }
        }

        #endregion //PopupMenuSegmented

        #region OutlookDesktopAlert

        /// <summary>
        /// The desktop alert has a window border, a window gradient pair and a grip area gradient
        /// pair.
        /// </summary>
        public Color OutlookDesktopAlertWindowBorder
        {
            get { return Office2007ColorTable.outlookDesktopAlertWindowBorder[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Window gradient pair, read by two separate lookups like every other pair in this class.
        /// </summary>
        public Color OutlookDesktopAlertWindowGradientDark
        {
            get { return Office2007ColorTable.outlookDesktopAlertWindowGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color OutlookDesktopAlertWindowGradientLight
        {
            get { return Office2007ColorTable.outlookDesktopAlertWindowGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// The grip area gradient is kept apart from the window gradient, so the grip can be filled
        /// differently from the window body.
        /// </summary>
        public Color OutlookDesktopAlertGripAreaGradientDark
        {
            get { return Office2007ColorTable.outlookDesktopAlertGripAreaGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color OutlookDesktopAlertGripAreaGradientLight
        {
            get { return Office2007ColorTable.outlookDesktopAlertGripAreaGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }

        #endregion //OutlookDesktopAlert

        #region TrackBar

        /// <summary>
        /// The track gradient pair and the bar gradient pair below read different tables, so the
        /// track and the bar can be colored independently.
        /// </summary>
        public Color TrackBarTrackGradientDark
        {
            get { return Office2007ColorTable.trackBarTrackGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color TrackBarTrackGradientLight
        {
            get { return Office2007ColorTable.trackBarTrackGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// Bar gradient pair, separate from the track pair above.
        /// </summary>
        public Color TrackBarGradientDark
        {
            get { return Office2007ColorTable.trackBarGradientDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color TrackBarGradientLight
        {
            get { return Office2007ColorTable.trackBarGradientLight[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        /// <summary>
        /// The midpoint tickmark has its own light and dark colors, which makes six track bar
        /// tables in all.
        /// </summary>
        public Color TrackBarMidpointTickmarkDark
        {
            get { return Office2007ColorTable.trackBarMidpointTickmarkDark[Office2007ColorTable.colorSchemeIndex]; }
        }
        
        public Color TrackBarMidpointTickmarkLight
        {
            get { return Office2007ColorTable.trackBarMidpointTickmarkLight[Office2007ColorTable.colorSchemeIndex]; }
        }

        #endregion //TrackBar

        #endregion //Properties
    }

    #endregion //Office 2007 Color Table
}
