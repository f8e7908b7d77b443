/*
 * Keeps the state behind a tab strip: the selected, hot-tracked and first-displayed tabs, a drag
 * manager, a scroll bar, a tab-list context menu and a block of cached layout metrics. Tabs and
 * settings come from the ITabProvider handed to the constructor, or from the manager itself when a
 * subclass implements that interface. The many Resolved properties turn a provider setting of
 * Default into a concrete value, mostly by looking at StyleResolved, TabOrientationResolved or the
 * layout style. Every metric getter calls VerifyMetrics before returning its cached field.
 * Changing the selection raises a cancelable Changing event, adjusts compressed extents, dirties
 * the tab group element and then raises Changed.
 */
namespace Infragistics.Win.UltraWinTabs {
    using System;
    using System.Runtime.InteropServices;
    using System.IO;
    using System.Security.Cryptography;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    using System.Drawing.Drawing2D;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using Microsoft.Win32;
    using System.Runtime.Serialization.Formatters;
    using System.Runtime.Serialization.Formatters.Soap;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Runtime.Versioning;
    using Infragistics.Win;
    using Infragistics.Win.Layout;
    using Infragistics.Win.UltraWinTabs;
    using Infragistics.Win.WelviLia;
    using System.Security.Permissions;
    [ComVisible(false)]
public partial class TabManager : Infragistics.Shared.SubObjectBase, IToolTipItem {
        
        
            internal const int CloseButtonPadding = 2;
        
            public const int TabWidthDefault = -1;
        
            public const int TabHeightDefault = -1;
        
            public const int MaxTabWidthDefault = 0;
        
            public const int MinTabWidthDefault = 0;
        
            public const int ScrollTrackExtentDefault = 0;
        
            public const ScrollArrowStyle ScrollArrowStyleDefault = ScrollArrowStyle.VisualStudio;
        
            private const int MinTabExtent = 6;
        
            private const int DefaultSingleRowScrollTrackExtent = 32;
        
            private const TabCloseButtonAlignment DefaultTabCloseButtonAlignment = TabCloseButtonAlignment.AfterContent;
        
            private const TabCloseButtonVisibility DefaultTabCloseButtonVisibility = TabCloseButtonVisibility.Always;

            /// <summary>
            /// Source of the tab list and of every provider-level setting read here; the
            /// constructor never leaves it null.
            /// </summary>
            private ITabProvider tabProvider;

            /// <summary>
            /// Backing field for SelectedTabItem. The getter clears it when the tab is hidden or is
            /// no longer the object stored at its own Index in the provider's list.
            /// </summary>
            private ITabItem selectedTabItem;

            private ITabItem hotTrackTabItem;

            /// <summary>
            /// Chosen lazily by the FirstDisplayedTabItem getter; firstDisplayedTabItemIndex below
            /// records that tab's Index at the moment it was picked.
            /// </summary>
            private ITabItem firstDisplayedTabItem;

            private int firstDisplayedTabItemIndex;

            /// <summary>
            /// Created on first use by MetricsFont through the provider. The manager owns it and
            /// disposes it in OnDispose.
            /// </summary>
            private System.Drawing.Font metricsFont;

            /// <summary>
            /// Set by CreateTabAreaUIElement. Selection changes and CancelDrag use it to dirty
            /// child elements and to end mouse capture.
            /// </summary>
            private UIElement tabGroupUIElement;

            private uint tabAreaSizeVersion;

            private bool inVerifyMetrics;

            private System.Collections.Generic.List<ITabItem> firstVisibleTabsOnRowArray;

            private System.Drawing.Image cachedTabButtonImage;

            /// <summary>
            /// Released in OnDispose, right after cachedTabButtonImage has been disposed.
            /// </summary>
            private System.IO.Stream cachedTabButtonImageStream;

            private bool isDragPending;

            /// <summary>
            /// Created on demand by the DragManager property and created again there if it has been
            /// disposed.
            /// </summary>
            private TabDragManager dragManager;

            private bool skipCaptureNotification;

            /// <summary>
            /// Built on first access to ScrollBarInfo, which wires the appearance callbacks and the
            /// Scroll handler before InitializeScrollBar runs.
            /// </summary>
            private Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollBarInfo;

            /// <summary>
            /// The three callback fields are each created once by their matching property, so the
            /// scroll bar look keeps getting the same delegate instance.
            /// </summary>
            private Infragistics.Win.ResolveAppearanceCallback scrollTrackAppearanceCallback;

            private Infragistics.Win.ResolveAppearanceCallback scrollThumbAppearanceCallback;

            private Infragistics.Win.ResolveAppearanceCallback scrollBarAppearanceCallback;

            private bool inInitializeScrollBar;

            private bool isStartingDrag;

            private Infragistics.Win.WelviLia.IGContextMenu tabListContextMenu;

            /// <summary>
            /// Created once by TabListContextMenuClickEventHandler and reused after that.
            /// </summary>
            private System.EventHandler tabListContextMenuClickEventHandler;

            private System.Collections.Hashtable tabListMenuItemImages;

            /// <summary>
            /// Drives ScrollButtonAreaSize and ScrollButtonCount: while false, they report
            /// Size.Empty and 0 whatever the provider's button settings are.
            /// </summary>
            private bool cachedScrollButtonsRequired;

            /// <summary>
            /// The cached* fields below are read back by getters that call VerifyMetrics first. A
            /// few spots, such as InterTabSpacingResolved and AreScrollButtonsRequired, read them
            /// directly.
            /// </summary>
            private System.Drawing.Size cachedTabAreaSize;

            private System.Drawing.Size cachedMaxAvailableSize;

            private int cachedVisibleTabCount;

            private int cachedTabRowHeight;

            private int cachedTabRowsVisible;

            private int cachedTabRowsTotal;

            private int cachedTabsPerRow;

            private int cachedTabCount;

            private bool cachedIsFixedSize;

            private System.Drawing.Size cachedFixedSize;

            private System.Drawing.Size cachedScrollButtonAreaSize;

            private System.Drawing.Size cachedRequiredTabAreaSize;

            private System.Drawing.Size cachedAvailableTabAreaSize;

            private int cachedCompressedImageExtent;

            private int cachedCompressedSelectedExtent;

            private ITabItem cachedLastMetricsRowFirstTab;

            private ITabItem cachedLastMetricsRowLastTab;

            private int cachedScrollTrackExtent;

            private GdiDrawStringFlags cachedDrawStringFlags;

            private bool cachedCanFitAllTabsInView;

            private ITabItem tabPendingMiddleClickClose;
        
            private uint metricsVersion = 1u;
        
            private bool tabListDirty = true;
        
            private System.Drawing.Rectangle dragBounds = System.Drawing.Rectangle.Empty;
        
            private System.Drawing.Point dragTabOffset = System.Drawing.Point.Empty;
        
            /// <summary>
            /// Returned by TabBorderWidths after VerifyMetrics has run.
            /// </summary>
            private UIElementBorderWidths cachedBorderWidths = default(UIElementBorderWidths);

    /// <summary>
    /// A null provider is allowed only when the object itself implements ITabProvider, so a
    /// subclass can act as its own provider. Otherwise ArgumentNullException is thrown. A non-null
    /// argument is stored as given.
    /// </summary>
    public TabManager(Infragistics.Win.UltraWinTabs.ITabProvider tabProvider) {
        if ((tabProvider == null)) {
            this.tabProvider = (this as ITabProvider);
            if ((this.tabProvider == null)) {
                throw new System.ArgumentNullException("tabProvider");
            }
        }
        else {
            this.tabProvider = tabProvider;
        }
    }

        /// <summary>
        /// Raised by the SelectedTabItem setter before anything changes. When a handler sets
        /// Cancel, the setter returns with the old selection, extents and elements left untouched.
        /// </summary>
        public event SelectedTabItemChangingEventHandler SelectedTabItemChanging;

        /// <summary>
        /// Raised last in the SelectedTabItem setter, carrying the new tab and the one it replaced.
        /// </summary>
        public event SelectedTabItemChangedEventHandler SelectedTabItemChanged;

        public event TabItemMovingEventHandler TabItemMoving;

        public event TabItemMovedEventHandler TabItemMoved;

        public event TabScrollingEventHandler TabScrolling;

        public event TabScrolledEventHandler TabScrolled;

    /// <summary>
    /// Each resource is released and its field set to null, so a second call finds nothing left to
    /// release. The menu's items are disposed and its Popup handler is detached before the menu
    /// itself is disposed.
    /// </summary>
    protected override void OnDispose() {
        if ((this.metricsFont != null)) {
            this.metricsFont.Dispose();
            this.metricsFont = null;
        }

        if ((this.cachedTabButtonImage != null)) {
            this.cachedTabButtonImage.Dispose();
            this.cachedTabButtonImage = null;
        }

        if ((this.cachedTabButtonImageStream != null)) {
            this.cachedTabButtonImageStream.Close();
            this.cachedTabButtonImageStream = null;
        }

        if ((this.dragManager != null)) {
            this.dragManager.Dispose();
            this.dragManager = null;
        }

        if ((this.tabListContextMenu != null)) {
            this.DisposeTabListMenuItems(false);
            this.tabListContextMenu.Popup -= new EventHandler(this.OnTabListContextMenuPopup);
            this.tabListContextMenu.Dispose();
            this.tabListContextMenu = null;
        }
    }

    /// <summary>
    /// The getter falls back to the first visible tab when nothing is chosen, recording that tab's
    /// Index. With no visible tab the field stays null, and the next read tries again. An existing
    /// choice goes through VerifyFirstDisplayedTabItem instead. The setter sends the new value
    /// through InitializeFirstDisplayedTabItem as a ScrollType.Other change.
    /// </summary>
    public ITabItem FirstDisplayedTabItem {
        get {
            if ((this.firstDisplayedTabItem == null)) {
                // No First Displayed Item? Go with the first visible
                this.firstDisplayedTabItem = this.FirstVisibleTabItem;
                if ((this.firstDisplayedTabItem != null)) {
                    this.firstDisplayedTabItemIndex = this.firstDisplayedTabItem.Index;
                }
            }
            else {
                this.VerifyFirstDisplayedTabItem();
            }
            
            return this.firstDisplayedTabItem;
        }
        set {
            this.InitializeFirstDisplayedTabItem(value, Infragistics.Win.UltraWinTabs.ScrollType.Other, 0, false);
        }
    }

    /// <summary>
    /// Scans from the front and returns the first tab that is both Visible and Enabled. If no
    /// visible tab is enabled, it returns the first visible disabled tab; with no visible tabs at
    /// all it returns null. Example: hidden A, visible disabled B, visible enabled C gives C; with
    /// C disabled too it gives B.
    /// </summary>
    public ITabItem FirstSelectableTabItem {
        get {
            ITabItem firstEnabled = null;
            int count = this.tabProvider.Tabs.Count;
            System.Collections.IList tabs = this.tabProvider.Tabs;
            for (int i = 0; (i < count); i = (i + 1)) {
                ITabItem tab = (tabs[i] as ITabItem);
                if (tab.Visible) {
                    if (tab.Enabled) {
                        return tab;
                    }
                    else {
                        // firstEnabled ends up holding the first visible but disabled tab, which
                        // is the fallback result.
                        if ((firstEnabled == null)) {
                            firstEnabled = tab;
                        }
                    }
                }
            }

            return firstEnabled;
        }
    }

    /// <summary>
    /// Returns the first Visible tab whether or not it is Enabled, or null when none is visible.
    /// </summary>
    public ITabItem FirstVisibleTabItem {
        get {
            int count = this.tabProvider.Tabs.Count;
            System.Collections.IList tabs = this.tabProvider.Tabs;
            for (int i = 0; (i < count); i = (i + 1)) {
                ITabItem tab = (tabs[i] as ITabItem);
                if (tab.Visible) {
                    return tab;
                }
            }

            return null;
        }
    }

    public ITabItem HotTrackTabItem {
        get {
            return this.hotTrackTabItem;
        }
    }

    public bool IsDragging {
        get {
            if ((this.dragManager != null)) {
                return this.dragManager.IsDragging;
            }
            else {
                return false;
            }
        }
    }

    /// <summary>
    /// Mirror of FirstSelectableTabItem scanning from the back. The fallback is the last visible
    /// disabled tab in list order, since that is the first one met going backwards.
    /// </summary>
    public ITabItem LastSelectableTabItem {
        get {
            ITabItem firstEnabled = null;
            int count = this.tabProvider.Tabs.Count;
            System.Collections.IList tabs = this.tabProvider.Tabs;
            for (int i = (count - 1); (i >= 0); i = (i - 1)) {
                ITabItem tab = (tabs[i] as ITabItem);
                if (tab.Visible) {
                    if (tab.Enabled) {
                        return tab;
                    }
                    else {
                        if ((firstEnabled == null)) {
                            firstEnabled = tab;
                        }
                    }
                }
            }

            return firstEnabled;
        }
    }

    /// <summary>
    /// Scans backwards and returns the last Visible tab, or null when none is visible.
    /// </summary>
    public ITabItem LastVisibleTabItem {
        get {
            int count = this.tabProvider.Tabs.Count;
            System.Collections.IList tabs = this.tabProvider.Tabs;
            for (int i = (count - 1); (i >= 0); i = (i - 1)) {
                ITabItem tab = (tabs[i] as ITabItem);
                if (tab.Visible) {
                    return tab;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// DefaultForStyle becomes SwapRow for PropertyPage and HighlightTab for every other style.
    /// Because StyleResolved turns a Default style into PropertyPage, a provider with both settings
    /// at Default gets SwapRow.
    /// </summary>
    public MultiRowSelectionStyle MultiRowSelectionStyleResolved {
        get {
            MultiRowSelectionStyle style = this.tabProvider.MultiRowSelectionStyle;
            if ((style == MultiRowSelectionStyle.DefaultForStyle)) {
                if ((this.StyleResolved == Infragistics.Win.UltraWinTabs.TabStyle.PropertyPage)) {
                    style = MultiRowSelectionStyle.SwapRow;
                }
                else {
                    style = MultiRowSelectionStyle.HighlightTab;
                }
            }
            
            return style;
        }
    }

    /// <summary>
    /// An explicit provider value is returned unchanged. Default maps to the VisualStudio arrows
    /// only when the resolved tab style is VisualStudio, and to Standard otherwise.
    /// </summary>
    public Infragistics.Win.UltraWinTabs.ScrollArrowStyle ScrollArrowStyleResolved {
        get {
            Infragistics.Win.UltraWinTabs.ScrollArrowStyle style = this.TabProvider.ScrollArrowStyle;
            if ((style != Infragistics.Win.UltraWinTabs.ScrollArrowStyle.Default)) {
                return style;
            }
            else {
                if ((this.StyleResolved == Infragistics.Win.UltraWinTabs.TabStyle.VisualStudio)) {
                    return Infragistics.Win.UltraWinTabs.ScrollArrowStyle.VisualStudio;
                }
                else {
                    return Infragistics.Win.UltraWinTabs.ScrollArrowStyle.Standard;
                }
            }
        }
    }

    /// <summary>
    /// Refreshes metrics first, then reports Size.Empty whenever the last layout decided no scroll
    /// buttons are needed.
    /// </summary>
    public virtual System.Drawing.Size ScrollButtonAreaSize {
        get {
            this.VerifyMetrics();
            if ((this.cachedScrollButtonsRequired == false)) {
                return System.Drawing.Size.Empty;
            }
            return this.cachedScrollButtonAreaSize;
        }
    }

    /// <summary>
    /// Default resolves to NextPrevious. Any explicit combination of flags, including one the
    /// provider sets to nothing, is returned unchanged.
    /// </summary>
    public Infragistics.Win.UltraWinTabs.ScrollButtonTypes ScrollButtonTypesResolved {
        get {
            Infragistics.Win.UltraWinTabs.ScrollButtonTypes types = this.TabProvider.ScrollButtonTypes;
            if ((types != Infragistics.Win.UltraWinTabs.ScrollButtonTypes.Default)) {
                return types;
            }
            else {
                return Infragistics.Win.UltraWinTabs.ScrollButtonTypes.NextPrevious;
            }
        }
    }

    /// <summary>
    /// A Default button style depends on the resolved button types: ButtonSoft when the Thumb flag
    /// is present, PopupSoftBorderless otherwise.
    /// </summary>
    public virtual Infragistics.Win.UIElementButtonStyle ScrollButtonStyleResolved {
        get {
            Infragistics.Win.UIElementButtonStyle style = this.tabProvider.ScrollButtonStyle;
            if ((style == Infragistics.Win.UIElementButtonStyle.Default)) {
                if (((this.ScrollButtonTypesResolved & ScrollButtonTypes.Thumb) 
                            != 0)) {
                    style = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
                }
                else {
                    style = Infragistics.Win.UIElementButtonStyle.PopupSoftBorderless;
                }
            }
            
            return style;
        }
    }

    /// <summary>
    /// The getter first checks that the stored tab is still valid: Visible, with an Index inside
    /// the provider's list, and the very object stored at that Index. A removed or reordered tab
    /// fails the last check and is dropped.
    /// </summary>
    public ITabItem SelectedTabItem {
        get {
            if ((this.selectedTabItem != null)) {
                int newIndex = this.selectedTabItem.Index;
                if (((this.selectedTabItem.Visible == false) 
                            || (((newIndex < 0) 
                            || ((newIndex >= this.TabProvider.Tabs.Count) 
                            || (this.TabProvider.Tabs[newIndex] != this.selectedTabItem)))))) {
                    this.selectedTabItem = null;
                }
            }
            
            // The replacement goes through the setter, so events fire. In this class
            // DefaultSelectedTabItem is null, and assigning null over a null field does nothing,
            // so the getter returns null unless a subclass supplies a default.
            if ((this.selectedTabItem == null)) {
                this.SelectedTabItem = this.DefaultSelectedTabItem;
            }
            
            return this.selectedTabItem;
        }
        set {
            // Only a different value does any work, so assigning the current tab raises no events.
            if ((value != this.selectedTabItem)) {
                this.VerifyMetrics();
                if ((this.SelectedTabItemChanging != null)) {
                    Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChangingEventArgs saa = new TabManager.SelectedTabItemChangingEventArgs(value);
                    this.SelectedTabItemChanging(this, saa);
                    if (saa.Cancel) {
                        return;
                    }
                }
                
                ITabItem current = this.selectedTabItem;
                this.selectedTabItem = value;
                // In SingleRowCompressed layout, only the selected tab gets the wider selected
                // extent. The outgoing tab shrinks back to the compressed image extent, and the
                // incoming one grows.
                if ((this.TabProvider.TabLayoutStyle 
                            == Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowCompressed)) {
                    this.ResetTabItemExtent(current, this.cachedCompressedImageExtent);
                    this.ResetTabItemExtent(value, this.cachedCompressedSelectedExtent);
                }
                
                if ((this.tabGroupUIElement != null)) {
                    // Passes true only when the element is not in the middle of drawing.
                    this.tabGroupUIElement.DirtyChildElements((this.tabGroupUIElement.IsDrawing == false));
                }
                
                // Runs after the field and the elements are updated and before
                // SelectedTabItemChanged, so handlers see the tab already repositioned.
                this.RepositionTabAfterSelection();
                if ((this.SelectedTabItemChanged != null)) {
                    this.SelectedTabItemChanged(this, new TabManager.SelectedTabItemChangedEventArgs(value, current));
                }
            }
        }
    }

    /// <summary>
    /// Refreshes metrics, then returns the cached tab area size.
    /// </summary>
    public virtual System.Drawing.Size TabAreaSize {
        get {
            this.VerifyMetrics();
            return this.cachedTabAreaSize;
        }
    }

    /// <summary>
    /// Default becomes Button3D; any explicit style is returned unchanged.
    /// </summary>
    public virtual Infragistics.Win.UIElementButtonStyle TabButtonStyleResolved {
        get {
            Infragistics.Win.UIElementButtonStyle style = this.tabProvider.TabButtonStyle;
            if ((style == Infragistics.Win.UIElementButtonStyle.Default)) {
                style = Infragistics.Win.UIElementButtonStyle.Button3D;
            }
            
            return style;
        }
    }

    /// <summary>
    /// Default becomes TopLeft; any explicit orientation is returned unchanged.
    /// </summary>
    public Infragistics.Win.UltraWinTabs.TabOrientation TabOrientationResolved {
        get {
            Infragistics.Win.UltraWinTabs.TabOrientation orientation = this.TabProvider.TabOrientation;
            if ((orientation != Infragistics.Win.UltraWinTabs.TabOrientation.Default)) {
                return orientation;
            }
            else {
                return Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft;
            }
        }
    }

    /// <summary>
    /// Raised for PropertyPage and PropertyPageSelected, RaisedSoft for PropertyPageFlat, no border
    /// for StateButtons, XPButtons and Excel, and Solid for every other resolved style.
    /// </summary>
    public Infragistics.Win.UIElementBorderStyle TabPageBorderStyle {
        get {
            switch (this.StyleResolved) {
                case Infragistics.Win.UltraWinTabs.TabStyle.PropertyPage:
                case Infragistics.Win.UltraWinTabs.TabStyle.PropertyPageSelected:
                    return Infragistics.Win.UIElementBorderStyle.Raised;
                case Infragistics.Win.UltraWinTabs.TabStyle.PropertyPageFlat:
                    return Infragistics.Win.UIElementBorderStyle.RaisedSoft;
                case Infragistics.Win.UltraWinTabs.TabStyle.StateButtons:
                case Infragistics.Win.UltraWinTabs.TabStyle.XPButtons:
                case Infragistics.Win.UltraWinTabs.TabStyle.Excel:
                    return Infragistics.Win.UIElementBorderStyle.None;
            }

            return Infragistics.Win.UIElementBorderStyle.Solid;
        }
    }

    /// <summary>
    /// Explicit Horizontal values pass through. The Default family is relative to the tab edge:
    /// tabs on the top or bottom start at Horizontal, left tabs at Plus270 and right tabs at
    /// Plus90, and DefaultPlusN adds N degrees modulo 360. Example: DefaultPlus180 on LeftTop gives
    /// 270 + 180 = 450, which is 90, so HorizontalPlus90.
    /// </summary>
    public Infragistics.Win.UltraWinTabs.TextOrientation TextOrientationResolved {
        get {
            Infragistics.Win.UltraWinTabs.TextOrientation textOrientation = this.tabProvider.TextOrientation;
            switch (textOrientation) {
                case Infragistics.Win.UltraWinTabs.TextOrientation.Default:
                    switch (this.TabOrientationResolved) {
                        case Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft:
                        case Infragistics.Win.UltraWinTabs.TabOrientation.TopRight:
                        case Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft:
                        case Infragistics.Win.UltraWinTabs.TabOrientation.BottomRight:
                            return Infragistics.Win.UltraWinTabs.TextOrientation.Horizontal;
                        case Infragistics.Win.UltraWinTabs.TabOrientation.LeftTop:
                        case Infragistics.Win.UltraWinTabs.TabOrientation.LeftBottom:
                            return Infragistics.Win.UltraWinTabs.TextOrientation.HorizontalPlus270;
                        case Infragistics.Win.UltraWinTabs.TabOrientation.RightTop:
                        case Infragistics.Win.UltraWinTabs.TabOrientation.RightBottom:
                            return Infragistics.Win.UltraWinTabs.TextOrientation.HorizontalPlus90;
                    }
                    break;
                case Infragistics.Win.UltraWinTabs.TextOrientation.Horizontal:
                case Infragistics.Win.UltraWinTabs.TextOrientation.HorizontalPlus90:
                case Infragistics.Win.UltraWinTabs.TextOrientation.HorizontalPlus180:
                case Infragistics.Win.UltraWinTabs.TextOrientation.HorizontalPlus270:
                    return textOrientation;
                case Infragistics.Win.UltraWinTabs.TextOrientation.DefaultPlus90:
                    switch (this.TabOrientationResolved) {
                        case Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft:
                        case Infragistics.Win.UltraWinTabs.TabOrientation.TopRight:
                        case Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft:
                        case Infragistics.Win.UltraWinTabs.TabOrientation.BottomRight:
                            return Infragistics.Win.UltraWinTabs.TextOrientation.HorizontalPlus90;
                        case Infragistics.Win.UltraWinTabs.TabOrientation.LeftTop:
                        case Infragistics.Win.UltraWinTabs.TabOrientation.LeftBottom:
                            return Infragistics.Win.UltraWinTabs.TextOrientation.Horizontal;
                        case Infragistics.Win.UltraWinTabs.TabOrientation.RightTop:
                        case Infragistics.Win.UltraWinTabs.TabOrientation.RightBottom:
                            return Infragistics.Win.UltraWinTabs.TextOrientation.HorizontalPlus180;
                    }
                    break;
                case Infragistics.Win.UltraWinTabs.TextOrientation.DefaultPlus180:
                    switch (this.TabOrientationResolved) {
                        case Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft:
                        case Infragistics.Win.UltraWinTabs.TabOrientation.TopRight:
                        case Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft:
                        case Infragistics.Win.UltraWinTabs.TabOrientation.BottomRight:
                            return Infragistics.Win.UltraWinTabs.TextOrientation.HorizontalPlus180;
                        case Infragistics.Win.UltraWinTabs.TabOrientation.LeftTop:
                        case Infragistics.Win.UltraWinTabs.TabOrientation.LeftBottom:
                            return Infragistics.Win.UltraWinTabs.TextOrientation.HorizontalPlus90;
                        case Infragistics.Win.UltraWinTabs.TabOrientation.RightTop:
                        case Infragistics.Win.UltraWinTabs.TabOrientation.RightBottom:
                            return Infragistics.Win.UltraWinTabs.TextOrientation.HorizontalPlus270;
                    }
                    break;
                case Infragistics.Win.UltraWinTabs.TextOrientation.DefaultPlus270:
                    switch (this.TabOrientationResolved) {
                        case Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft:
                        case Infragistics.Win.UltraWinTabs.TabOrientation.TopRight:
                        case Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft:
                        case Infragistics.Win.UltraWinTabs.TabOrientation.BottomRight:
                            return Infragistics.Win.UltraWinTabs.TextOrientation.HorizontalPlus270;
                        case Infragistics.Win.UltraWinTabs.TabOrientation.LeftTop:
                        case Infragistics.Win.UltraWinTabs.TabOrientation.LeftBottom:
                            return Infragistics.Win.UltraWinTabs.TextOrientation.HorizontalPlus180;
                        case Infragistics.Win.UltraWinTabs.TabOrientation.RightTop:
                        case Infragistics.Win.UltraWinTabs.TabOrientation.RightBottom:
                            return Infragistics.Win.UltraWinTabs.TextOrientation.Horizontal;
                    }
                    break;
            }

            // Reached by any orientation or text value not matched above.
            return Infragistics.Win.UltraWinTabs.TextOrientation.Horizontal;
        }
    }

    /// <summary>
    /// Total rows, including rows scrolled out of view; VisibleTabRowCount below gives only the
    /// rows shown.
    /// </summary>
    public int TabRowCount {
        get {
            this.VerifyMetrics();
            return this.cachedTabRowsTotal;
        }
    }

    public virtual int TabRowHeight {
        get {
            this.VerifyMetrics();
            return this.cachedTabRowHeight;
        }
    }

    public int VisibleTabRowCount {
        get {
            this.VerifyMetrics();
            return this.cachedTabRowsVisible;
        }
    }

    /// <summary>
    /// Default becomes None. Because the base CloseButtonLocation returns HeaderArea, the result is
    /// HeaderArea unless a subclass overrides it.
    /// </summary>
    internal Infragistics.Win.UltraWinTabs.TabCloseButtonLocation CloseButtonLocationResolved {
        get {
            Infragistics.Win.UltraWinTabs.TabCloseButtonLocation loc = this.CloseButtonLocation;
            if ((loc == Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.Default)) {
                loc = Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.None;
            }
            
            return loc;
        }
    }

    /// <summary>
    /// Single-row layouts get 0 even when the provider sets an explicit value, since that check
    /// comes first. Multi-row layouts use the explicit value, or 6 for StateButtons and 0 for other
    /// styles.
    /// </summary>
    internal int InterRowSpacingResolved {
        get {
            if ((this.IsMultiRowTabStyle == false)) {
                return 0;
            }
            
            Infragistics.Win.DefaultableInteger spacing = this.TabProvider.InterRowSpacing;
            if ((spacing.IsDefault == false)) {
                return spacing.Value;
            }
            
            int result;
            if ((this.StyleResolved == Infragistics.Win.UltraWinTabs.TabStyle.StateButtons)) {
                result = 6;
            }
            else {
                result = 0;
            }
            
            return result;
        }
    }

    /// <summary>
    /// An explicit provider value always wins. Otherwise the resolved style picks the gap, and
    /// several styles get negative values.
    /// </summary>
    public int InterTabSpacingResolved {
        get {
            Infragistics.Win.DefaultableInteger spacing = this.TabProvider.InterTabSpacing;
            if ((spacing.IsDefault == false)) {
                return spacing.Value;
            }
            
            int result;
            switch (this.StyleResolved) {
                case Infragistics.Win.UltraWinTabs.TabStyle.StateButtons:
                case Infragistics.Win.UltraWinTabs.TabStyle.XPButtons:
                    result = 6;
                    break;
                case Infragistics.Win.UltraWinTabs.TabStyle.Wizard:
                    result = -1;
                    break;
                case Infragistics.Win.UltraWinTabs.TabStyle.VisualStudio:
                    result = -8;
                    break;
                case Infragistics.Win.UltraWinTabs.TabStyle.Flat:
                    result = -1;
                    break;
                case Infragistics.Win.UltraWinTabs.TabStyle.PropertyPage2003:
                    // PropertyPage2003 uses minus 85% of a width derived from cachedTabRowHeight,
                    // truncated by the int cast. Example: a width of 15 gives 12.75, so -12. The
                    // row height is read without VerifyMetrics, so it is whatever the last layout
                    // stored.
                    result = -((int)(Infragistics.Win.UltraWinTabs.TabUtilities.CalculatePropertyPage2003TabWidth(this.cachedTabRowHeight) 
                                * 0.85));
                    break;
                case Infragistics.Win.UltraWinTabs.TabStyle.Office2007Ribbon:
                    result = -1;
                    break;
                case Infragistics.Win.UltraWinTabs.TabStyle.ExcelWorkbook:
                    result = 5;
                    break;
                default:
                    result = 0;
                    break;
            }
            return result;
        }
    }

    internal bool IsInitiatingDrag {
        get {
            return this.isStartingDrag;
        }
    }

    /// <summary>
    /// Created on first request by the provider and kept until OnDispose disposes it.
    /// </summary>
    internal System.Drawing.Font MetricsFont {
        get {
            if ((this.metricsFont == null)) {
                this.metricsFont = this.tabProvider.CreateMetricsFont();
            }
            
            return this.metricsFont;
        }
    }

    /// <summary>
    /// If CreateScrollBarInfo returns null, nothing is configured and the next access tries again.
    /// Otherwise the look, the callbacks, the Scroll handler and the flags are all set before
    /// InitializeScrollBar runs.
    /// </summary>
    internal Infragistics.Win.UltraWinScrollBar.ScrollBarInfo ScrollBarInfo {
        get {
            if ((this.scrollBarInfo == null)) {
                this.scrollBarInfo = this.CreateScrollBarInfo();
                if ((this.scrollBarInfo != null)) {
                    this.scrollBarInfo.ScrollBarLook.ScrollBarArrowStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarArrowStyle.None;
                    this.scrollBarInfo.ScrollBarLook.ThumbAppearanceCallback = this.ScrollThumbAppearanceCallback;
                    this.scrollBarInfo.ScrollBarLook.TrackAppearanceCallback = this.ScrollTrackAppearanceCallback;
                    this.scrollBarInfo.ScrollBarLook.AppearanceCallback = this.ScrollBarAppearanceCallback;
                    this.scrollBarInfo.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnScrollBarScroll);
                    this.scrollBarInfo.AutoDisable = true;
                    this.scrollBarInfo.ForceMouseOverBorders = true;
                    this.InitializeScrollBar();
                }
            }
            
            return this.scrollBarInfo;
        }
    }

    /// <summary>
    /// Returns 0 when the last layout needs no scroll buttons. Each pair of FirstLast, NextPrevious
    /// and NextPagePreviousPage adds 2 only when all of its bits are set; Thumb adds nothing.
    /// Example: FirstLast | NextPrevious gives 4.
    /// </summary>
    internal int ScrollButtonCount {
        get {
            this.VerifyMetrics();
            if ((this.cachedScrollButtonsRequired == false)) {
                return 0;
            }
            
            Infragistics.Win.UltraWinTabs.ScrollButtonTypes types = this.ScrollButtonTypesResolved;
            int numButtons = 0;
            if (((types & Infragistics.Win.UltraWinTabs.ScrollButtonTypes.FirstLast) 
                        == Infragistics.Win.UltraWinTabs.ScrollButtonTypes.FirstLast)) {
                numButtons = (numButtons + 2);
            }
            
            if (((types & Infragistics.Win.UltraWinTabs.ScrollButtonTypes.NextPrevious) 
                        == Infragistics.Win.UltraWinTabs.ScrollButtonTypes.NextPrevious)) {
                numButtons = (numButtons + 2);
            }
            
            if (((types & Infragistics.Win.UltraWinTabs.ScrollButtonTypes.NextPagePreviousPage) 
                        == Infragistics.Win.UltraWinTabs.ScrollButtonTypes.NextPagePreviousPage)) {
                numButtons = (numButtons + 2);
            }
            
            return numButtons;
        }
    }

    internal Infragistics.Win.UIElementButtonStyle ScrollThumbButtonStyle {
        get {
            return this.ScrollButtonStyleResolved;
        }
    }

    /// <summary>
    /// Default is resolved to PropertyPage first. Office2007Ribbon is then swapped for Flat when
    /// the system is in high-contrast mode.
    /// </summary>
    protected internal Infragistics.Win.UltraWinTabs.TabStyle StyleResolved {
        get {
            Infragistics.Win.UltraWinTabs.TabStyle style = this.tabProvider.Style;
            if ((style == Infragistics.Win.UltraWinTabs.TabStyle.Default)) {
                style = Infragistics.Win.UltraWinTabs.TabStyle.PropertyPage;
            }
            
            if (((style == Infragistics.Win.UltraWinTabs.TabStyle.Office2007Ribbon) 
                        && Utilities.IsHighContrast)) {
                style = Infragistics.Win.UltraWinTabs.TabStyle.Flat;
            }
            
            return style;
        }
    }

    internal UIElement TabGroupElement {
        get {
            return this.tabGroupUIElement;
        }
    }

    /// <summary>
    /// The menu and its Popup subscription are created once. Style is reassigned on every access so
    /// the menu follows the current TabListContextMenuStyle.
    /// </summary>
    private Infragistics.Win.WelviLia.IGContextMenu TabListContextMenu {
        get {
            if ((this.tabListContextMenu == null)) {
                this.tabListContextMenu = new Infragistics.Win.WelviLia.IGContextMenu();
                this.tabListContextMenu.Popup += new System.EventHandler(this.OnTabListContextMenuPopup);
            }
            
            this.tabListContextMenu.Style = this.TabListContextMenuStyle;
            return this.tabListContextMenu;
        }
    }

    /// <summary>
    /// Follows StyleResolved, so this is false under high contrast, where Office2007Ribbon has been
    /// turned into Flat.
    /// </summary>
    internal bool UsesTabHighlightElement {
        get {
            return (this.StyleResolved == Infragistics.Win.UltraWinTabs.TabStyle.Office2007Ribbon);
        }
    }

    protected internal virtual bool AdjustSelectedTabItemZOrder {
        get {
            return true;
        }
    }

    /// <summary>
    /// Simply mirrors the provider's ShowCloseButton.
    /// </summary>
    [Obsolete("The AllowClose property has been deprecated. You should use or override the CanCloseTab method.",false)]
    protected internal bool AllowClose {
        get {
            return this.tabProvider.ShowCloseButton;
        }
    }

    protected virtual Infragistics.Win.UltraWinTabs.TabCloseButtonLocation CloseButtonLocation {
        get {
            return Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.HeaderArea;
        }
    }

    /// <summary>
    /// Null in this class, which leaves SelectedTabItem null until something is assigned or a
    /// subclass overrides this.
    /// </summary>
    protected virtual ITabItem DefaultSelectedTabItem {
        get {
            return null;
        }
    }

    /// <summary>
    /// A drag manager that has been disposed is replaced with a new one from CreateDragManager
    /// instead of being returned.
    /// </summary>
    protected internal TabDragManager DragManager {
        get {
            if (((this.dragManager == null) 
                        || this.dragManager.Disposed)) {
                this.dragManager = this.CreateDragManager();
            }
            
            return this.dragManager;
        }
    }

    protected internal virtual Infragistics.Win.VAlign ButtonAlignment {
        get {
            return Infragistics.Win.VAlign.Default;
        }
    }

    protected virtual int MaximumSizeToFitAdjustment {
        get {
            return 0;
        }
    }

    /// <summary>
    /// Refreshes metrics, then returns the cached scroll track extent.
    /// </summary>
    protected internal int ScrollTrackExtentResolved {
        get {
            this.VerifyMetrics();
            return this.cachedScrollTrackExtent;
        }
    }

    protected internal virtual bool ShowPartialTabs {
        get {
            return true;
        }
    }

    /// <summary>
    /// Compares the provider's raw Style, not StyleResolved, and needs ShowButtonSeparators as
    /// well.
    /// </summary>
    protected internal virtual bool ShowTabSeparators {
        get {
            TabStyle style = TabProvider.Style;
            return TabProvider.ShowButtonSeparators && style == TabStyle.StateButtons;
        }
    }

    /// <summary>
    /// Separators are suppressed unless the resolved inter-tab spacing is positive. Example:
    /// StateButtons with default spacing gets 6, so ShowTabSeparators decides.
    /// </summary>
    protected internal bool ShowTabSeparatorsResolved {
        get {
            if (this.InterTabSpacingResolved <= 0)
                return false;

            return this.ShowTabSeparators;
        }
    }

    protected internal virtual bool ShowTabListButton {
        get {
            return false;
        }
    }

    /// <summary>
    /// Wizard gets no sides and the button-like styles get all four. Other styles drop the side
    /// facing the page: top tabs drop Bottom, bottom tabs drop Top, left tabs drop Right and right
    /// tabs drop Left.
    /// </summary>
    protected internal virtual System.Windows.Forms.Border3DSide TabBorderSides {
        get {
            switch (this.StyleResolved) {
                case Infragistics.Win.UltraWinTabs.TabStyle.Wizard:
                    return 0;
                case Infragistics.Win.UltraWinTabs.TabStyle.StateButtons:
                case Infragistics.Win.UltraWinTabs.TabStyle.XPButtons:
                    return System.Windows.Forms.Border3DSide.All;
            }

            switch (this.TabOrientationResolved) {
                case Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft:
                case Infragistics.Win.UltraWinTabs.TabOrientation.TopRight:
                    return (System.Windows.Forms.Border3DSide.Left | (System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Right));
                case Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft:
                case Infragistics.Win.UltraWinTabs.TabOrientation.BottomRight:
                    return (System.Windows.Forms.Border3DSide.Left | (System.Windows.Forms.Border3DSide.Right | System.Windows.Forms.Border3DSide.Bottom));
                case Infragistics.Win.UltraWinTabs.TabOrientation.LeftTop:
                case Infragistics.Win.UltraWinTabs.TabOrientation.LeftBottom:
                    return (System.Windows.Forms.Border3DSide.Left | (System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Bottom));
                case Infragistics.Win.UltraWinTabs.TabOrientation.RightTop:
                case Infragistics.Win.UltraWinTabs.TabOrientation.RightBottom:
                    return (Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom);
                default:
                    return System.Windows.Forms.Border3DSide.All;
            }
        }
    }

    /// <summary>
    /// Refreshes metrics, then returns the cached border widths.
    /// </summary>
    protected internal virtual UIElementBorderWidths TabBorderWidths {
        get {
            this.VerifyMetrics();
            return this.cachedBorderWidths;
        }
    }

    protected virtual System.Drawing.Color TabItemSeparatorColor {
        get {
            return System.Drawing.SystemColors.WindowFrame;
        }
    }

    protected virtual System.Drawing.Color TabItemSeparatorColor2 {
        get {
            return System.Drawing.SystemColors.WindowFrame;
        }
    }

    protected internal Infragistics.Win.UltraWinTabs.ITabProvider TabProvider {
        get {
            return this.tabProvider;
        }
    }

    protected virtual TextRenderingMode TextRenderingMode {
        get {
            return Infragistics.Win.TextRenderingMode.Default;
        }
    }

    /// <summary>
    /// Returns the manager itself, which implements IToolTipItem.
    /// </summary>
    protected internal virtual IToolTipItem ToolTipProvider {
        get {
            return this;
        }
    }

    protected virtual bool UsesTabGroups {
        get {
            return false;
        }
    }

    /// <summary>
    /// Created empty on first access and kept afterwards.
    /// </summary>
    private System.Collections.Generic.List<ITabItem> FirstVisibleTabsOnRowArray {
        get {
            if ((this.firstVisibleTabsOnRowArray == null)) {
                this.firstVisibleTabsOnRowArray = new System.Collections.Generic.List<ITabItem>();
            }
            
            return this.firstVisibleTabsOnRowArray;
        }
    }

    /// <summary>
    /// TopRight and LeftBottom always invert, while BottomLeft and RightTop never do. BottomRight
    /// and RightBottom invert only for single-row layouts. LeftTop, TopLeft and any other
    /// orientation invert only for multi-row layouts.
    /// </summary>
    private bool InvertScrollBarValues {
        get {
            bool multiRowTabStyle = this.IsMultiRowTabStyle;
            switch (this.TabOrientationResolved) {
                case Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft:
                    break;
                case Infragistics.Win.UltraWinTabs.TabOrientation.TopRight:
                    return true;
                case Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft:
                    return false;
                case Infragistics.Win.UltraWinTabs.TabOrientation.BottomRight:
                    return (multiRowTabStyle == false);
                case Infragistics.Win.UltraWinTabs.TabOrientation.LeftTop:
                    return multiRowTabStyle;
                case Infragistics.Win.UltraWinTabs.TabOrientation.LeftBottom:
                    return true;
                case Infragistics.Win.UltraWinTabs.TabOrientation.RightTop:
                    return false;
                case Infragistics.Win.UltraWinTabs.TabOrientation.RightBottom:
                    return (multiRowTabStyle == false);
                default:
                    break;
            }

            return multiRowTabStyle;
        }
    }

    /// <summary>
    /// True only for the two Fixed layouts, SingleRowFixed and MultiRowFixed.
    /// </summary>
    internal bool IsFixedSize {
        get {
            TabLayoutStyle layoutStyle = this.tabProvider.TabLayoutStyle;
            if (layoutStyle == TabLayoutStyle.SingleRowFixed || layoutStyle == TabLayoutStyle.MultiRowFixed) {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// True only for the four MultiRow layouts; every other layout counts as single-row.
    /// </summary>
    internal bool IsMultiRowTabStyle {
        get {
            Infragistics.Win.UltraWinTabs.TabLayoutStyle layoutStyle = this.tabProvider.TabLayoutStyle;
            switch (layoutStyle) {
                case Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowAutoSize:
                case Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowTabsPerRow:
                case Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowSizeToFit:
                case Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowFixed:
                    return true;
                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// None gives False, Always gives True, and any other non-Automatic value also gives True.
    /// Automatic gives False when no button types resolve. The tabs-per-row layouts compare
    /// cachedVisibleTabCount with their capacity, and other layouts return Default so this property
    /// does not decide.
    /// </summary>
    private Infragistics.Win.DefaultableBoolean AreScrollButtonsRequired {
        get {
            Infragistics.Win.UltraWinTabs.TabScrollButtons scrollButtons = this.tabProvider.ScrollButtons;
            switch (scrollButtons) {
                case Infragistics.Win.UltraWinTabs.TabScrollButtons.None:
                    return Infragistics.Win.DefaultableBoolean.False;
                case Infragistics.Win.UltraWinTabs.TabScrollButtons.Always:
                    return Infragistics.Win.DefaultableBoolean.True;
                case Infragistics.Win.UltraWinTabs.TabScrollButtons.Automatic:
                    break;
                default:
                    return Infragistics.Win.DefaultableBoolean.True;
            }
            
            if ((this.ScrollButtonTypesResolved == 0)) {
                return Infragistics.Win.DefaultableBoolean.False;
            }
            
            Infragistics.Win.UltraWinTabs.TabLayoutStyle layoutStyle = this.tabProvider.TabLayoutStyle;
            switch (layoutStyle) {
                case Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowTabsPerRow:
                    if ((this.cachedVisibleTabCount > this.tabProvider.TabsPerRow)) {
                        return Infragistics.Win.DefaultableBoolean.True;
                    }
                    return Infragistics.Win.DefaultableBoolean.False;

                case Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowTabsPerRow:
                    // Capacity is tabs per row times maximum visible rows. Example: 4 per row and
                    // 2 rows hold 8 tabs, so 9 visible tabs give True.
                    if ((this.cachedVisibleTabCount > (this.tabProvider.TabsPerRow 
                                * this.tabProvider.MaxVisibleTabRows))) {
                        return Infragistics.Win.DefaultableBoolean.True;
                    }

                    return Infragistics.Win.DefaultableBoolean.False;
                default:
                    return Infragistics.Win.DefaultableBoolean.Default;
            }
        }
    }

    /// <summary>
    /// The appearance callbacks are built once and reused, so ScrollBarInfo always attaches the
    /// same delegate.
    /// </summary>
    private Infragistics.Win.ResolveAppearanceCallback ScrollTrackAppearanceCallback {
        get {
            if ((this.scrollTrackAppearanceCallback == null)) {
                this.scrollTrackAppearanceCallback = new Infragistics.Win.ResolveAppearanceCallback(this.ResolveScrollTrackAppearance);
            }
            
            return this.scrollTrackAppearanceCallback;
        }
    }

    private Infragistics.Win.ResolveAppearanceCallback ScrollThumbAppearanceCallback {
        get {
            if ((this.scrollThumbAppearanceCallback == null)) {
                this.scrollThumbAppearanceCallback = new Infragistics.Win.ResolveAppearanceCallback(this.ResolveScrollThumbAppearance);
            }
            
            return this.scrollThumbAppearanceCallback;
        }
    }

    private Infragistics.Win.ResolveAppearanceCallback ScrollBarAppearanceCallback {
        get {
            if ((this.scrollBarAppearanceCallback == null)) {
                this.scrollBarAppearanceCallback = new Infragistics.Win.ResolveAppearanceCallback(this.ResolveScrollBarAppearance);
            }
            
            return this.scrollBarAppearanceCallback;
        }
    }

    private System.EventHandler TabListContextMenuClickEventHandler {
        get {
            if ((this.tabListContextMenuClickEventHandler == null)) {
                this.tabListContextMenuClickEventHandler = new System.EventHandler(this.OnTabListContextMenuClick);
            }
            
            return this.tabListContextMenuClickEventHandler;
        }
    }

    /// <summary>
    /// Created with an initial capacity of 10 on first access.
    /// </summary>
    private System.Collections.Hashtable TabListMenuItemImageTable {
        get {
            if ((this.tabListMenuItemImages == null)) {
                this.tabListMenuItemImages = new System.Collections.Hashtable(10);
            }
            
            return this.tabListMenuItemImages;
        }
    }

    /// <summary>
    /// Clears any pending drag before asking the drag manager to cancel. Going through IsDragging,
    /// rather than DragManager, avoids creating a drag manager just to find there is no drag.
    /// </summary>
    public void CancelDrag() {

        this.isDragPending = false;
        if ((this.IsDragging == true)) {
            this.DragManager.CancelDrag();
        }
        
        // Mouse capture is ended only when the live tab group element itself holds it, so capture
        // held by another element is left alone.
        if (((this.tabGroupUIElement != null) 
                    && ((this.tabGroupUIElement.Disposed == false) 
                    && (this.tabGroupUIElement.ControlElement.ElementWithMouseCapture == this.tabGroupUIElement)))) {
            this.tabGroupUIElement.ControlElement.TerminateCapture();
        }
        
        // Runs whether or not a drag or capture was active, so the tabs repaint in their resting
        // state.
        if ((this.tabGroupUIElement != null)) {
            this.tabGroupUIElement.DirtyChildElements(true);
        }
    }

    /// <summary>
    /// The element comes from the virtual CreateNewTabAreaElement and replaces any earlier one as
    /// tabGroupUIElement, which selection changes and CancelDrag then act on.
    /// </summary>
    public UIElement CreateTabAreaUIElement(UIElement parentElement) {

        this.tabGroupUIElement = this.CreateNewTabAreaElement(parentElement);
        return this.tabGroupUIElement;
    }
}
}
