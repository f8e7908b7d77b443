/*
 * Works out how each part of a scroll bar element should look. It combines app-style roles, a
 * computed view style, built-in colors for each view style and the element's ScrollBarLook. Single
 * settings such as view style, button style, arrow style and minimum thumb size are computed once
 * and kept in a StylePropertyCache. UIRole lookups are kept in an array indexed by scroll bar
 * part. VerifyCache clears both caches when the component role's style manager or its Version
 * changes. ResolveAppearance applies pressed and hot-tracked values first, then view-style extras,
 * then the look; each step fills only properties still requested and unset, so earlier steps win.
 */
using System;
using System.Drawing;


using System.Windows.Forms;


using Infragistics.Shared;

using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;


namespace Infragistics.Win.UltraWinScrollBar
{
    /// <summary>
    /// Holds no appearance data of its own. Orientation, ScrollInfo, ScrollLook, Enabled and the
    /// mouse-over flag are read from the owning element on every call, so the property cache and
    /// the role cache are the only state kept between calls.
    /// </summary>
    internal class ScrollBarStyleInfo
    {
        #region Private Vars

        /// <summary>
        /// Slot indices into propertyCache, one for each cached resolved value. Each getter reads
        /// and writes only its own slot, so the slots must stay distinct and below PropertyCount.
        /// </summary>
        private const int ButtonStyleProperty = 0;

        private const int ArrowStyleProperty = 1;

        private const int MinMaxVisibleProperty = 2;

        private const int MinThumbWidthProperty = 3;

        private const int MinThumbHeightProperty = 4;

        private const int ViewStyleProperty = 5;

        /// <summary>
        /// Slot count taken from the last index: 5 + 1 gives 6 slots. A new cached property placed
        /// after ViewStyleProperty needs this expression moved to the new last index, or its slot
        /// falls outside the cache.
        /// </summary>
        private const int PropertyCount = ViewStyleProperty + 1;

        /// <summary>
        /// Owning element, supplied by the constructor. Orientation, ScrollInfo, ScrollLook,
        /// Enabled and IsMouseOverElement are all read from it live and never copied into this
        /// object.
        /// </summary>
        private ScrollBarUIElement scrollBarElement;

        /// <summary>
        /// Captured once in the constructor and never replaced. When it is null, no app-style roles
        /// are looked up, IsCacheDirty never reports a change, and GetResolutionOrder gives
        /// ControlOnly.
        /// </summary>
        private ComponentRole componentRole;

        /// <summary>
        /// Style manager in use when the caches were last reset. IsCacheDirty compares it by
        /// reference with the component role's current manager; a change to or from null also
        /// counts.
        /// </summary>
        private StyleManager styleManager;

        /// <summary>
        /// Version of the recorded style manager at the last reset. It is set to int.MinValue when
        /// there is no manager, and it is only compared while styleManager is non-null.
        /// </summary>
        private int styleManagerVersion;

        /// <summary>
        /// Roles for each scroll bar part, indexed by the numeric ScrollBarItem value. GetRole
        /// allocates it on demand, and VerifyCache sets it back to null whenever the style manager
        /// changes.
        /// </summary>
        private UIRole[] roleCache;

        /// <summary>
        /// Holds the boxed results of the *Resolved getters, one slot per constant above.
        /// ClearCachedValues empties it but leaves the slot layout as it is.
        /// </summary>
        private StylePropertyCache propertyCache;

        #endregion // Private Vars

        #region Constructor

        internal ScrollBarStyleInfo(ScrollBarUIElement scrollBarElement)
        {
            this.scrollBarElement = scrollBarElement;

            // Read once here, so the component role stays the one the element reported at
            // construction for the life of this object.
            this.componentRole = scrollBarElement.GetComponentRole();

            this.propertyCache = new StylePropertyCache(PropertyCount);
        }
        #endregion // Constructor

        #region Properties

        #region IsCacheDirty
        /// <summary>
        /// True when the component role now points at a different style manager, or when the same
        /// manager reports a different Version. Example: on the first use with a role whose
        /// StyleManager is M, the recorded field is still null and M differs from null, so the
        /// cache is dirty and VerifyCache records M. Without a component role this is always false.
        /// </summary>
        private bool IsCacheDirty
        {
            get
            {
                if (this.componentRole != null)
                {
                    if (this.componentRole.StyleManager != this.styleManager)
                        return true;

                    // The version check is skipped when no manager is recorded, so the
                    // int.MinValue marker is never compared against anything.
                    if (this.styleManager != null && this.styleManagerVersion != this.styleManager.Version)
                        return true;
                }

                return false;
            }
        }
        #endregion // IsCacheDirty

        #region Orientation

        /// <summary>
        /// Passed on from the element each time it is read, so role names and the colors chosen for
        /// each orientation follow the element's current orientation.
        /// </summary>
        internal Orientation Orientation
        {
            get
            {
                return this.scrollBarElement.Orientation;
            }
        }

        #endregion // Orientation

        #region IsVertical

        /// <summary>
        /// Only Vertical counts as vertical. GetRoleName uses this to decide whether role names
        /// keep their Vertical suffix.
        /// </summary>
        private bool IsVertical
        {
            get
            {
                return this.scrollBarElement.Orientation == Orientation.Vertical;
            }
        }
        #endregion // IsVertical

        #region ButtonStyleResolved

        /// <summary>
        /// ScrollBarInfo.GetButtonStyleResolved computes the value from the ScrollInfo, the
        /// component role, the shared ScrollBarButton role and the resolved view style. The result
        /// is then kept in the ButtonStyleProperty slot until the next reset.
        /// </summary>
        public UIElementButtonStyle ButtonStyleResolved
        {
            get
            {
                // Runs before the slot is read, so a changed style manager clears stale values
                // before any of them can be returned.
                this.VerifyCache();

                object tmp;

                if (false == this.propertyCache.GetCachedProperty(ButtonStyleProperty, out tmp))
                {
                    // The button role is looked up only when a component role exists; otherwise
                    // null is passed and only the control-side settings take part.
                    UIRole buttonRole = this.componentRole != null ? this.GetRole(ScrollBarItem.ScrollBarButton) : null;

                    // Reading ViewStyleResolved here may fill the ViewStyleProperty slot as a side
                    // effect. Both slots are cleared together, so a cached button style never
                    // outlives the view style it was computed from.
                    tmp = ScrollBarInfo.GetButtonStyleResolved(this.scrollBarElement.ScrollInfo, this.componentRole, buttonRole, this.ViewStyleResolved);
                    this.propertyCache.CachePropertyValue(ButtonStyleProperty, tmp);
                }

                // The unboxing cast depends on this slot holding a UIElementButtonStyle, which
                // only this getter ever writes.
                return (UIElementButtonStyle)tmp;
            }
        }

        #endregion ButtonStyleResolved

        #region ScrollBarArrowStyleResolved

        /// <summary>
        /// Follows the same check, compute and store pattern as the other cached getters, with
        /// ScrollBarLook working out the value from the look and the component role.
        /// </summary>
        public ScrollBarArrowStyle ScrollBarArrowStyleResolved
        {
            get
            {
                this.VerifyCache();

                object tmp;

                if (false == this.propertyCache.GetCachedProperty(ArrowStyleProperty, out tmp))
                {
                    // The look may be null; both the look and the component role are passed as
                    // they are, and ScrollBarLook resolves between them.
                    tmp = ScrollBarLook.GetScrollBarArrowStyleResolved(this.scrollBarElement.ScrollLook, this.componentRole);
                    this.propertyCache.CachePropertyValue(ArrowStyleProperty, tmp);
                }

                return (ScrollBarArrowStyle)tmp;
            }
        }

        #endregion ScrollBarArrowStyleResolved		

        #region ShowMinMaxButtonsResolved

        /// <summary>
        /// Cached flag deciding whether min/max buttons are shown, resolved from the look and the
        /// component role.
        /// </summary>
        public bool ShowMinMaxButtonsResolved
        {
            get
            {
                this.VerifyCache();

                object tmp;

                // A bool is boxed into the slot, so the cast below must stay (bool) to unbox it.
                if (false == this.propertyCache.GetCachedProperty(MinMaxVisibleProperty, out tmp))
                {
                    tmp = ScrollBarLook.GetShowMinMaxButtonsResolved(this.scrollBarElement.ScrollLook, this.componentRole);
                    this.propertyCache.CachePropertyValue(MinMaxVisibleProperty, tmp);
                }

                return (bool)tmp;
            }
        }

        #endregion // ShowMinMaxButtonsResolved

        #region MinThumbWidthResolved

        /// <summary>
        /// Minimum thumb width, resolved once and then kept in its own slot until the next reset.
        /// </summary>
        public int MinThumbWidthResolved
        {
            get
            {
                this.VerifyCache();

                object tmp;

                if (false == this.propertyCache.GetCachedProperty(MinThumbWidthProperty, out tmp))
                {
                    tmp = ScrollBarLook.GetMinThumbWidthResolved(this.scrollBarElement.ScrollLook, this.componentRole);
                    this.propertyCache.CachePropertyValue(MinThumbWidthProperty, tmp);
                }

                return (int)tmp;
            }
        }
        #endregion MinThumbWidthResolved

        #region MinThumbHeightResolved

        /// <summary>
        /// Minimum thumb height, resolved once and then kept in its own slot until the next reset.
        /// </summary>
        public int MinThumbHeightResolved
        {
            get
            {
                this.VerifyCache();

                object tmp;

                if (false == this.propertyCache.GetCachedProperty(MinThumbHeightProperty, out tmp))
                {
                    tmp = ScrollBarLook.GetMinThumbHeightResolved(this.scrollBarElement.ScrollLook, this.componentRole);
                    this.propertyCache.CachePropertyValue(MinThumbHeightProperty, tmp);
                }

                return (int)tmp;
            }
        }
        #endregion MinThumbHeightResolved

        #region MinThumbExtentResolved

        /// <summary>
        /// Picks the minimum thumb length along the scroll direction. Anything other than
        /// Horizontal uses the height, so a vertical bar returns MinThumbHeightResolved and a
        /// horizontal bar MinThumbWidthResolved. This getter caches nothing itself; both values it
        /// reads are cached.
        /// </summary>
        public int MinThumbExtentResolved
        {
            get
            {
                if (this.Orientation != Orientation.Horizontal)
                    return this.MinThumbHeightResolved;
                else
                    return this.MinThumbWidthResolved;
            }
        }

        #endregion MinThumbExtentResolved

        #region ViewStyle

        /// <summary>
        /// Chooses the view style that drives every built-in color and image in this class. It
        /// draws on three sources: the app-style value, the look's ViewStyle, and the ScrollInfo's
        /// ViewStyle with Default mapped to Standard. StyleUtilities.CalculateResolvedValue
        /// combines them under the role's resolution order, and the result is cached in the
        /// ViewStyleProperty slot.
        /// </summary>
        public ScrollBarViewStyle ViewStyleResolved
        {
            get
            {
                this.VerifyCache();

                object tmp;

                if (false == this.propertyCache.GetCachedProperty(ViewStyleProperty, out tmp))
                {
                    ScrollBarLook look = this.scrollBarElement.ScrollLook;
                    ScrollBarInfo info = this.scrollBarElement.ScrollInfo;

                    // First source: an explicit ViewStyle property set for ScrollBar on the
                    // component role; null when there is no role or no such property.
                    object viewStyleCore = this.componentRole != null ? this.componentRole.GetProperty("ScrollBar", "ViewStyle") : null;

                    // When the role has no explicit value, the component-wide ViewStyle decides.
                    // Office2010 maps to Outlook2007 and Windows7 to ScenicRibbon, each becoming
                    // Standard when high contrast is on; any other view style gives Default. After
                    // this block viewStyleCore is non-null whenever a component role exists.
                    if (viewStyleCore == null && this.componentRole != null)
                    {
                        switch (this.componentRole.ViewStyle)
                        {
                            case ViewStyle.Office2010:
                                {
                                    // High contrast gives Standard, so the color-table styles with
                                    // their fixed colors are not chosen for this view style.
                                    if (Utilities.IsHighContrast)
                                        viewStyleCore = ScrollBarViewStyle.Standard;
                                    else
                                        viewStyleCore = ScrollBarViewStyle.Outlook2007;
                                    break;
                                }
                            case ViewStyle.Windows7:
                                {
                                    if (Utilities.IsHighContrast)
                                        viewStyleCore = ScrollBarViewStyle.Standard;
                                    else
                                        viewStyleCore = ScrollBarViewStyle.ScenicRibbon;
                                    break;
                                }
                            default:
                                {
                                    viewStyleCore = ScrollBarViewStyle.Default;
                                    break;
                                }
                        }
                    }

                    // With no component role the order is ControlOnly and viewStyleCore stays
                    // null.
                    ResolutionOrder resolutionOrder = this.componentRole == null ? ResolutionOrder.ControlOnly : this.componentRole.ResolutionOrder;
                    // viewStyleInner is never Default: a missing ScrollInfo, or one whose
                    // ViewStyle is Default, becomes Standard. Example: an info ViewStyle of
                    // Office2007 passes through unchanged, while a null info gives Standard.
                    ScrollBarViewStyle viewStyleInner = info == null || info.ViewStyle == ScrollBarViewStyle.Default ? ScrollBarViewStyle.Standard : info.ViewStyle;
                    // The look's enum value is boxed so that null can stand for a missing look.
                    object viewStyle = look == null ? null : (object)look.ViewStyle;

                    // Arguments in order: resolution order, app-style value, look value, Default,
                    // and viewStyleInner last. The result is cast back to ScrollBarViewStyle when
                    // returned, so every source must supply that type.
                    tmp = StyleUtilities.CalculateResolvedValue(resolutionOrder, viewStyleCore, viewStyle, ScrollBarViewStyle.Default, viewStyleInner);

                    this.propertyCache.CachePropertyValue(ViewStyleProperty, tmp);
                }

                return (ScrollBarViewStyle)tmp;
            }
        }

        #endregion // ViewStyle
        #endregion // Properties

        #region Methods

        #region ClearCachedValues
        /// <summary>
        /// Empties only the scalar slots. roleCache and the recorded style manager are left as they
        /// are, so only VerifyCache resets the roles.
        /// </summary>
        public void ClearCachedValues()
        {
            this.propertyCache.ClearCachedPropertyValues();
        }
        #endregion ClearCachedValues

        #region GetResolutionOrder

        /// <summary>
        /// Gives ControlOnly when there is no component role; otherwise the role's own info.
        /// ResolveAppearance reads its UseStyleBefore and UseStyleAfter flags to decide whether to
        /// fetch a role at all.
        /// </summary>
        private ResolutionOrderInfo GetResolutionOrder()
        {
            if (this.componentRole == null)
                return new ResolutionOrderInfo(ResolutionOrder.ControlOnly);

            return this.componentRole.GetResolutionOrderInfo();
        }
        #endregion // GetResolutionOrder

        #region VerifyCache
        /// <summary>
        /// Runs at the start of every cached getter and of GetRole. When the style manager or its
        /// Version has changed, it drops the roles and the scalar values and then records the
        /// current manager and version. Until the next change, later calls see a clean cache and do
        /// nothing.
        /// </summary>
        private void VerifyCache()
        {
            if (this.IsCacheDirty)
            {
                // Roles come from the style manager, so they are dropped together with the scalar
                // values; otherwise roles from the old manager would stay in use.
                this.roleCache = null;
                this.ClearCachedValues();

                // Recording the current manager and version makes IsCacheDirty false until either
                // changes again, so the cache is not cleared on every call.
                this.styleManager = this.componentRole != null ? this.componentRole.StyleManager : null;
                this.styleManagerVersion = this.styleManager != null ? this.styleManager.Version : int.MinValue;
            }
        }
        #endregion // VerifyCache

        #region GetRole
        /// <summary>
        /// Returns the app-style role for one scroll bar part, fetching it by name from the
        /// component role on first use. Without a component role every slot stays null and null is
        /// returned. If the component role yields null for a name, nothing is stored, so that name
        /// is looked up again on each later call.
        /// </summary>
        internal UIRole GetRole(ScrollBarItem item)
        {
            this.VerifyCache();

            // Allocated on demand with 16 slots, one for each entry of the role-name table.
            if (this.roleCache == null)
                this.roleCache = new UIRole[16];

            // The enum value is used directly as the index into both this cache and the role-name
            // table, so it must fall in 0..15.
            int index = (int)item;

            if (this.roleCache[index] == null && this.componentRole != null)
            {
                string roleName = this.GetRoleName(item);

                // The name is built for the orientation current at the time of the lookup. Entries
                // stay until VerifyCache sees a style manager change.
                this.roleCache[index] = this.componentRole.GetRole(roleName);
            }

            return this.roleCache[index];
        }
        #endregion GetRole

        #region GetRoleName
        /// <summary>
        /// Takes the name for item from the table and, on any bar that is not vertical, swaps
        /// Vertical for Horizontal. Example: ScrollBarThumbVertical becomes
        /// ScrollBarThumbHorizontal; ScrollBarArrowUp has no Vertical and stays the same. On a
        /// horizontal bar, ScrollBarMinButtonVertical therefore becomes the same name as the
        /// ScrollBarMinButtonHorizontal entry.
        /// </summary>
        private string GetRoleName(ScrollBarItem item)
        {
            string roleName = ScrollBarStyleInfo.GetRoleNames()[(int)item];
            // Replace changes every occurrence, but each name in the table holds Vertical at most
            // once.
            if (!this.IsVertical)
                roleName = roleName.Replace("Vertical", "Horizontal");

            return roleName;
        }
        #endregion // GetRoleName

        #region GetRoleNames

        /// <summary>
        /// Builds a new 16-entry table on every call. Each position matches the ScrollBarItem value
        /// used as its index, so entries must stay in that order. Names ending in Vertical serve
        /// both orientations through GetRoleName.
        /// </summary>
        private static string[] GetRoleNames()
        {
            string[] roleNames = new string[16]
			{
				"ScrollBarVertical", // ScrollBar
					"ScrollBarThumbVertical",
					"ScrollBarTrackVertical",
					"ScrollBarTrackSectionTop",
					"ScrollBarTrackSectionBottom",
					"ScrollBarTrackSectionLeft",
					"ScrollBarTrackSectionRight",
					"ScrollBarArrowUp",
					"ScrollBarArrowDown",
					"ScrollBarArrowLeft",
					"ScrollBarArrowRight",
					"ScrollBarMinButtonVertical",
					"ScrollBarMaxButtonVertical",
					"ScrollBarMinButtonHorizontal",
					"ScrollBarMaxButtonHorizontal",
					"ScrollBarButton",
			};

            return roleNames;
        }

        #endregion // GetRoleNames
        #endregion // Methods

        #region ResolveAppearance
        /// <summary>
        /// Fills appearance for one part in a fixed order of priority. The order is: role and
        /// built-in values for pressed or hot-tracked state, then view-style extras such as thumb
        /// images and button looks while the pointer is over the bar, then the ScrollBarLook. Each
        /// step writes only properties that are requested and not yet set, and clears their request
        /// bits, so whatever is applied first wins. Changing the order changes which colors appear.
        /// </summary>
        public void ResolveAppearance(ScrollBarItem item, UIElementButtonState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Worked out first because it controls both whether a role is fetched and how the look
            // combines the role with its own settings.
            ResolutionOrderInfo orderInfo = this.GetResolutionOrder();

            // A role is fetched only when the resolution order uses app styles before or after the
            // control's own settings; otherwise role stays null and all role steps are skipped.
            UIRole role = orderInfo.UseStyleAfter || orderInfo.UseStyleBefore ? this.GetRole(item) : null;

            ScrollBarLook look = this.scrollBarElement.ScrollLook;

            // Pressed is when masking with MouseDownAndOver leaves all of its bits. Role values
            // are applied before the built-in view-style colors, so an app-style pressed color
            // takes precedence over the built-in one.
            if (role != null && (state & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Pressed);

            // Built-in pressed colors run even without a role; they fill only what the role left
            // unset.
            if ((state & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
                this.ResolveViewStyleAppearance(item, ref appearance, ref requestedProps, RoleState.Pressed, this.Orientation);

            // Hot-tracked is when the masked state is exactly MouseOver, meaning the pointer is
            // over the part with no mouse button down. The pressed and hot-tracked blocks
            // therefore never both run.
            if (role != null && (state & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseOver)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);

            // Built-in hot-tracked colors come after the role's hot-tracked values and fill only
            // what those left unset.
            if ((state & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseOver)
                this.ResolveViewStyleAppearance(item, ref appearance, ref requestedProps, RoleState.HotTracked, this.Orientation);

            // View-style extras that do not depend on the part's own pressed or hot state: thumb
            // images, and the looks buttons get while the pointer is over the bar as a whole.
            switch (this.ViewStyleResolved)
            {
                case ScrollBarViewStyle.Office2007:
                case ScrollBarViewStyle.Outlook2007:
                // These three styles share one branch; ResolveOffice2007ScrollThumbImage picks the
                // ScenicRibbon or Office2007 image set by checking the view style again.
                case ScrollBarViewStyle.ScenicRibbon:
                    {
                        if (item == ScrollBarItem.Thumb)
                            this.ResolveOffice2007ScrollThumbImage(ref appearance, ref requestedProps, this.Orientation);

                        // Applies only while the pointer is over the whole scroll bar, not just
                        // over this part.
                        if (this.scrollBarElement.IsMouseOverElement)
                        {
                            switch (item)
                            {
                                // Mouse Over the whole Scroll Bar and the item is one of the arrows or
                                // one of the Min/Max buttons, the hot track style must be resolved
                                // in order to give the element a look of glowing		
                                case ScrollBarItem.ArrowUp:
                                case ScrollBarItem.ArrowDown:
                                case ScrollBarItem.ArrowLeft:
                                case ScrollBarItem.ArrowRight:
                                case ScrollBarItem.MinMaxUp:
                                case ScrollBarItem.MinMaxDown:
                                case ScrollBarItem.MinMaxLeft:
                                case ScrollBarItem.MinMaxRight:
                                    {
                                        // The role's hot-tracked appearance is given to buttons
                                        // that are not hovered themselves; a hovered button
                                        // already got it above. A pressed button also passes this
                                        // test, but its pressed values were applied earlier and
                                        // keep priority.
                                        if (role != null && (state & UIElementButtonState.MouseDownAndOver) != UIElementButtonState.MouseOver)
                                            role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);

                                        // RoleState.Normal with the over-scroll-bar flag selects
                                        // the button colors used while the pointer is over the
                                        // bar. For a hovered button the hot-tracked colors set
                                        // earlier win. Example: with Outlook2007 and a hovered
                                        // button, BackColor was already set to
                                        // OutlookScrollbarButtonHighlightGradientDark, so the
                                        // semi-highlight color here is skipped.
                                        this.ResolveScrollButtonViewStyleAppearance(ref appearance, ref requestedProps, RoleState.Normal, this.Orientation, true);
                                        break;
                                    }
                            }
                        }
                        break;
                    }
                case ScrollBarViewStyle.WindowsVista:
                    {
                        // WindowsVista thumbs take one of three images according to pressed,
                        // hovered or normal state.
                        if (item == ScrollBarItem.Thumb)
                            this.ResolveWindowsVistaScrollThumbImage(ref appearance, ref requestedProps, this.Orientation, state);

                        // Arrows and min/max buttons are made transparent only while the pointer
                        // is away from the whole bar.
                        if (this.scrollBarElement.IsMouseOverElement == false)
                        {
                            switch (item)
                            {
                                case ScrollBarItem.ArrowUp:
                                case ScrollBarItem.ArrowDown:
                                case ScrollBarItem.ArrowLeft:
                                case ScrollBarItem.ArrowRight:
                                case ScrollBarItem.MinMaxUp:
                                case ScrollBarItem.MinMaxDown:
                                case ScrollBarItem.MinMaxLeft:
                                case ScrollBarItem.MinMaxRight:
                                    {
                                        // The Windows scrollbar does not have any background, so we need to make 
                                        // the buttons transparent when the mouse is not over the scrollbar.

                                        // The net effect of this is that we are clearing some properties that were 
                                        // already set, so we only want to do this if the propcombo hasn't been locked.
                                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorAlpha) == false &&
                                            (requestedProps & AppearancePropFlags.BackColorAlpha) > 0)
                                        {
                                            // Transparent back color alpha is applied only when
                                            // nothing earlier has set it and it is still
                                            // requested.
                                            appearance.BackColorAlpha = Alpha.Transparent;
                                            // Clearing the bit stops the look, applied later, from
                                            // setting its own back color alpha for this button.
                                            requestedProps &= ~AppearancePropFlags.BackColorAlpha;
                                        }

                                        // The net effect of this is that we are clearing some properties that were 
                                        // already set, so we only want to do this if the propcombo hasn't been locked.
                                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderAlpha) == false &&
                                            (requestedProps & AppearancePropFlags.BorderAlpha) > 0)
                                        {
                                            // Border alpha is handled the same way as the back
                                            // color alpha above, and independently of it.
                                            appearance.BorderAlpha = Alpha.Transparent;
                                            requestedProps &= ~AppearancePropFlags.BorderAlpha;
                                            break;
                                        }

                                        break;
                                    }
                            }
                        }
                        break;
                    }
            }

            // The look is applied last and fills only what is still requested. It receives the
            // part's role, the resolution order and, for most parts, the resolved view style.
            // Parts not listed in this switch get nothing from the look.
            if (look != null)
            {
                switch (item)
                {
                    case ScrollBarItem.ScrollBar:
                        // The whole bar is resolved with its own role, which GetRole fetched for
                        // item ScrollBar.
                        look.ResolveAppearance(ref appearance, ref requestedProps, this.Orientation, role, orderInfo, false, this.ViewStyleResolved, true);
                        break;
                    case ScrollBarItem.ArrowUp:
                    case ScrollBarItem.ArrowDown:
                    case ScrollBarItem.ArrowLeft:
                    case ScrollBarItem.ArrowRight:
                    case ScrollBarItem.MinMaxUp:
                    case ScrollBarItem.MinMaxDown:
                    case ScrollBarItem.MinMaxLeft:
                    case ScrollBarItem.MinMaxRight:
                        {
                            // Buttons also receive the whole-bar role through GetRole(ScrollBar),
                            // along with their own button role.
                            look.ResolveButtonAppearance(ref appearance, ref requestedProps, this.Orientation, role, this.GetRole(ScrollBarItem.ScrollBar), orderInfo, false, this.ViewStyleResolved);
                            break;
                        }
                    case ScrollBarItem.Thumb:
                        {
                            // The thumb also receives the whole-bar role, in addition to its own
                            // role.
                            UIRole scrollbarRole = this.GetRole(ScrollBarItem.ScrollBar);
                            look.ResolveScrollThumbAppearance(ref appearance, ref requestedProps, this.Orientation, role, scrollbarRole, orderInfo, this.ViewStyleResolved);
                            break;
                        }
                    case ScrollBarItem.Track:
                        // The track also receives the whole-bar role and the resolved view style.
                        look.ResolveScrollTrackAppearance(ref appearance, ref requestedProps, this.Orientation, role, this.GetRole(ScrollBarItem.ScrollBar), orderInfo, this.ViewStyleResolved);
                        break;
                    case ScrollBarItem.SubTrackUp:
                    case ScrollBarItem.SubTrackDown:
                    case ScrollBarItem.SubTrackLeft:
                    case ScrollBarItem.SubTrackRight:
                        {
                            // Track sections receive the raw button state instead of the view
                            // style, so the look itself can tell pressed sections apart.
                            look.ResolveScrollTrackSectionAppearance(ref appearance, ref requestedProps, this.Orientation, role, this.GetRole(ScrollBarItem.ScrollBar), orderInfo, state);
                            break;
                        }
                }
            }
        }
        #endregion // ResolveAppearance

        #region ResolveViewStyleAppearance
        /// <summary>
        /// Sends each part to its built-in state colors. The whole bar and the Track are not listed
        /// and get none here. Buttons go through with the over-scroll-bar flag off, so only their
        /// pressed or hot-tracked colors apply.
        /// </summary>
        internal void ResolveViewStyleAppearance(ScrollBarItem item, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state, Orientation orientation)
        {
            switch (item)
            {
                case ScrollBarItem.Thumb:
                    // Thumbs get state colors chosen by view style and orientation.
                    this.ResolveScrollThumbViewStyleAppearance(item, ref appearance, ref requestedProps, state, orientation);
                    break;
                case ScrollBarItem.ArrowUp:
                case ScrollBarItem.ArrowDown:
                case ScrollBarItem.ArrowLeft:
                case ScrollBarItem.ArrowRight:
                case ScrollBarItem.MinMaxUp:
                case ScrollBarItem.MinMaxDown:
                case ScrollBarItem.MinMaxLeft:
                case ScrollBarItem.MinMaxRight:
                    // Arrows and min/max buttons share one set of colors; false means the pass is
                    // not the one made while the pointer is over the whole bar.
                    this.ResolveScrollButtonViewStyleAppearance(ref appearance, ref requestedProps, state, orientation, false);
                    break;
                case ScrollBarItem.SubTrackDown:
                case ScrollBarItem.SubTrackUp:
                case ScrollBarItem.SubTrackLeft:
                case ScrollBarItem.SubTrackRight:
                    // Track sections get colors only when pressed; the called method returns early
                    // for any other state.
                    this.ResolveScrollTrackSectionViewStyleAppearance(ref appearance, ref requestedProps, state, orientation);
                    break;
            }
        }
        #endregion // ResolveViewStyleAppearance

        #region ResolveScrollThumbViewStyleAppearance
        /// <summary>
        /// Fills thumb colors for Office2007, Outlook2007 and ScenicRibbon. Only HotTracked and
        /// Pressed set colors and a gradient, while ThemedElementAlpha becomes Transparent for any
        /// state in these three styles. WindowsVista, Standard and any other style get nothing from
        /// this method.
        /// </summary>
        internal void ResolveScrollThumbViewStyleAppearance(ScrollBarItem item, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state, Orientation orientation)
        {
            switch (this.ViewStyleResolved)
            {
                case ScrollBarViewStyle.Office2007:
                    {
                        // Every block here follows one rule: write a property only when it is
                        // requested and not yet set, then clear its request bit so that later
                        // steps leave it alone.
                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) == false &&
                            (requestedProps & AppearancePropFlags.BackColor) > 0)
                        {
                            if (state == RoleState.HotTracked)
                            {
                                // Highlight colors differ by orientation, so a horizontal and a
                                // vertical thumb can look different when hovered.
                                if (orientation == Orientation.Horizontal)
                                    appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbHorizontalHighlightBackColor;
                                else
                                    appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbVerticalHighlightBackColor;

                                requestedProps &= ~AppearancePropFlags.BackColor;
                            }
                            else if (state == RoleState.Pressed)
                            {
                                if (orientation == Orientation.Horizontal)
                                    appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbHorizontalPressedBackColor;
                                else
                                    appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbVerticalPressedBackColor;

                                requestedProps &= ~AppearancePropFlags.BackColor;
                            }
                        }

                        // BackColor2 pairs with BackColor and the gradient style below, and it
                        // also varies by state and orientation.
                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) == false &&
                            (requestedProps & AppearancePropFlags.BackColor2) > 0)
                        {
                            if (state == RoleState.HotTracked)
                            {
                                if (orientation == Orientation.Horizontal)
                                    appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbHorizontalHighlightBackColor2;
                                else
                                    appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbVerticalHighlightBackColor2;

                                requestedProps &= ~AppearancePropFlags.BackColor2;
                            }
                            else if (state == RoleState.Pressed)
                            {
                                if (orientation == Orientation.Horizontal)
                                    appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbHorizontalPressedBackColor2;
                                else
                                    appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbVerticalPressedBackColor2;

                                requestedProps &= ~AppearancePropFlags.BackColor2;
                            }
                        }

                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) == false &&
                            (requestedProps & AppearancePropFlags.BorderColor) > 0)
                        {
                            // One border color serves both hot-tracked and pressed thumbs in this
                            // style.
                            if (state == RoleState.HotTracked || state == RoleState.Pressed)
                            {
                                appearance.BorderColor = Office2007ColorTable.Colors.ScrollbarThumbHotTrackBorderColor;
                                requestedProps &= ~AppearancePropFlags.BorderColor;
                            }
                        }

                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) == false &&
                            (requestedProps & AppearancePropFlags.BackGradientStyle) > 0)
                        {
                            // Horizontal thumbs get GlassTop50 and vertical thumbs get
                            // GlassLeft50; a Normal state leaves the gradient unset.
                            if (state == RoleState.HotTracked || state == RoleState.Pressed)
                            {
                                switch (orientation)
                                {
                                    case Orientation.Horizontal:
                                        appearance.BackGradientStyle = GradientStyle.GlassTop50;
                                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                                        break;
                                    case Orientation.Vertical:
                                        appearance.BackGradientStyle = GradientStyle.GlassLeft50;
                                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                                        break;
                                }
                            }
                        }

                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) == false &&
                            (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
                        {
                            // Set for every state, including Normal, whenever it is requested and
                            // unset, so a themed element is drawn fully transparent under this
                            // style.
                            appearance.ThemedElementAlpha = Alpha.Transparent;
                            requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
                        }
                        break;
                    }
                // Same structure as Office2007, but using the Outlook color entries and the Bright
                // glass gradients.
                case ScrollBarViewStyle.Outlook2007:
                    {
                        // Hot-tracked and pressed thumbs each use their own Dark entry as
                        // BackColor, with the Light entry as BackColor2 below.
                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) == false &&
                            (requestedProps & AppearancePropFlags.BackColor) > 0)
                        {
                            if (state == RoleState.HotTracked)
                            {
                                if (orientation == Orientation.Horizontal)
                                    appearance.BackColor = Office2007ColorTable.Colors.OutlookScrollbarThumbHorizontalHotTrackGradientDark;
                                else
                                    appearance.BackColor = Office2007ColorTable.Colors.OutlookScrollbarThumbVerticalHotTrackGradientDark;

                                requestedProps &= ~AppearancePropFlags.BackColor;
                            }
                            else if (state == RoleState.Pressed)
                            {
                                if (orientation == Orientation.Horizontal)
                                    appearance.BackColor = Office2007ColorTable.Colors.OutlookScrollbarThumbHorizontalPressedGradientDark;
                                else
                                    appearance.BackColor = Office2007ColorTable.Colors.OutlookScrollbarThumbVerticalPressedGradientDark;

                                requestedProps &= ~AppearancePropFlags.BackColor;
                            }
                        }

                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) == false &&
                            (requestedProps & AppearancePropFlags.BackColor2) > 0)
                        {
                            if (state == RoleState.HotTracked)
                            {
                                if (orientation == Orientation.Horizontal)
                                    appearance.BackColor2 = Office2007ColorTable.Colors.OutlookScrollbarThumbHorizontalHotTrackGradientLight;
                                else
                                    appearance.BackColor2 = Office2007ColorTable.Colors.OutlookScrollbarThumbVerticalHotTrackGradientLight;

                                requestedProps &= ~AppearancePropFlags.BackColor2;
                            }
                            else if (state == RoleState.Pressed)
                            {
                                if (orientation == Orientation.Horizontal)
                                    appearance.BackColor2 = Office2007ColorTable.Colors.OutlookScrollbarThumbHorizontalPressedGradientLight;
                                else
                                    appearance.BackColor2 = Office2007ColorTable.Colors.OutlookScrollbarThumbVerticalPressedGradientLight;

                                requestedProps &= ~AppearancePropFlags.BackColor2;
                            }
                        }

                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) == false &&
                            (requestedProps & AppearancePropFlags.BorderColor) > 0)
                        {
                            if (state == RoleState.HotTracked || state == RoleState.Pressed)
                            {
                                // As in Office2007, one border color covers both hot-tracked and
                                // pressed thumbs.
                                appearance.BorderColor = Office2007ColorTable.Colors.OutlookScrollbarThumbHotTrackBorderColor;
                                requestedProps &= ~AppearancePropFlags.BorderColor;
                            }
                        }

                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) == false &&
                            (requestedProps & AppearancePropFlags.BackGradientStyle) > 0)
                        {
                            if (state == RoleState.HotTracked || state == RoleState.Pressed)
                            {
                                switch (orientation)
                                {
                                    case Orientation.Horizontal:
                                        // Horizontal thumbs get GlassTop50Bright and vertical
                                        // thumbs GlassLeft50Bright.
                                        appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
                                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                                        break;
                                    case Orientation.Vertical:
                                        appearance.BackGradientStyle = GradientStyle.GlassLeft50Bright;
                                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                                        break;
                                }
                            }
                        }

                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) == false &&
                            (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
                        {
                            appearance.ThemedElementAlpha = Alpha.Transparent;
                            requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
                        }
                        break;
                    }
                // Colors here are literal ARGB values instead of color-table entries. Pressed and
                // hot-tracked values are separate for BackColor, BackColor2 and BorderColor alike.
                case ScrollBarViewStyle.ScenicRibbon:
                    {
                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) == false &&
                            (requestedProps & AppearancePropFlags.BackColor) > 0)
                        {
                            if (state == RoleState.HotTracked)
                            {
                                appearance.BackColor = Color.FromArgb(0xA9, 0xDB, 0xF6);
                                requestedProps &= ~AppearancePropFlags.BackColor;
                            }
                            else if (state == RoleState.Pressed)
                            {
                                appearance.BackColor = Color.FromArgb(0x6F, 0xCA, 0xF0);
                                requestedProps &= ~AppearancePropFlags.BackColor;
                            }
                        }

                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) == false &&
                            (requestedProps & AppearancePropFlags.BackColor2) > 0)
                        {
                            if (state == RoleState.HotTracked)
                            {
                                appearance.BackColor2 = Color.FromArgb(0x9C, 0xCA, 0xE3);
                                requestedProps &= ~AppearancePropFlags.BackColor2;
                            }
                            else if (state == RoleState.Pressed)
                            {
                                appearance.BackColor2 = Color.FromArgb(0x66, 0xBA, 0xDD);
                                requestedProps &= ~AppearancePropFlags.BackColor2;
                            }
                        }

                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) == false &&
                            (requestedProps & AppearancePropFlags.BorderColor) > 0)
                        {
                            // Unlike the two Office styles, the border color here differs between
                            // hot-tracked and pressed.
                            if (state == RoleState.HotTracked)
                            {
                                appearance.BorderColor = Color.FromArgb(0x3C, 0x7F, 0xB1);
                                requestedProps &= ~AppearancePropFlags.BorderColor;
                            }
                            else if (state == RoleState.Pressed)
                            {
                                appearance.BorderColor = Color.FromArgb(0x18, 0x59, 0x8A);
                                requestedProps &= ~AppearancePropFlags.BorderColor;
                            }
                        }

                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) == false &&
                            (requestedProps & AppearancePropFlags.BackGradientStyle) > 0)
                        {
                            if (state == RoleState.HotTracked || state == RoleState.Pressed)
                            {
                                switch (orientation)
                                {
                                    case Orientation.Horizontal:
                                        appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
                                        break;
                                    case Orientation.Vertical:
                                        appearance.BackGradientStyle = GradientStyle.GlassLeft50Bright;
                                        break;
                                }
                                // The request bit is cleared after the switch. Since Orientation
                                // has only Horizontal and Vertical, this has the same effect as
                                // clearing it inside each case, as the other styles do.
                                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                            }
                        }

                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) == false &&
                            (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
                        {
                            appearance.ThemedElementAlpha = Alpha.Transparent;
                            requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
                        }
                        break;
                    }
            }
        }
        #endregion // ResolveScrollThumbViewStyleAppearance

        #region ResolveOffice2007ScrollThumbImage
        /// <summary>
        /// Sets the thumb image for the three color-table styles. ScenicRibbon uses its own pair of
        /// images; Office2007 and Outlook2007 share the Office2007 pair. Orientation chooses
        /// between the horizontal and vertical image in each pair.
        /// </summary>
        internal void ResolveOffice2007ScrollThumbImage(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Orientation orientation)
        {
            if (appearance.HasPropertyBeenSet(AppearancePropFlags.Image) == false &&
                (requestedProps & AppearancePropFlags.Image) > 0)
            {
                // The view style is checked again because ResolveAppearance sends all three styles
                // through this one method.
                if (this.ViewStyleResolved == ScrollBarViewStyle.ScenicRibbon)
                {
                    if (orientation == Orientation.Horizontal)
                        appearance.Image = this.scrollBarElement.ScrollInfo.ScenicRibbonHorizontalScrollThumbImage;
                    else
                        appearance.Image = this.scrollBarElement.ScrollInfo.ScenicRibbonVerticalScrollThumbImage;
                }
                else
                {
                    if (orientation == Orientation.Horizontal)
                        appearance.Image = this.scrollBarElement.ScrollInfo.Office2007HorizontalScrollThumbImage;
                    else
                        appearance.Image = this.scrollBarElement.ScrollInfo.Office2007VerticalScrollThumbImage;
                }

                // Cleared whether or not the chosen image is null, so the look does not supply a
                // thumb image once this branch has run.
                requestedProps &= ~AppearancePropFlags.Image;
            }
        }
        #endregion // ResolveOffice2007ScrollThumbImage

        #region ResolveWindowsVistaScrollThumbImage
        /// <summary>
        /// Chooses the WindowsVista thumb image for the pressed, hovered or normal state in the
        /// current orientation, and clears the Image request bit afterwards.
        /// </summary>
        private void ResolveWindowsVistaScrollThumbImage(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Orientation orientation, UIElementButtonState state)
        {
            if (appearance.HasPropertyBeenSet(AppearancePropFlags.Image) == false &&
                (requestedProps & AppearancePropFlags.Image) > 0)
            {
                // Pressed is tested first, so the hover test below only sees states that are not
                // fully pressed.
                if ((state & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
                {
                    if (orientation == Orientation.Horizontal)
                        appearance.Image = this.scrollBarElement.ScrollInfo.WindowsVistaHorizontalScrollThumbPressedImage;
                    else
                        appearance.Image = this.scrollBarElement.ScrollInfo.WindowsVistaVerticalScrollThumbPressedImage;
                }
                else
                {
                    // Any state containing the MouseOver bits and not caught above gets the
                    // hot-tracked image.
                    if ((state & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
                    {
                        if (orientation == Orientation.Horizontal)
                            appearance.Image = this.scrollBarElement.ScrollInfo.WindowsVistaHorizontalScrollThumbHotTrackedImage;
                        else
                            appearance.Image = this.scrollBarElement.ScrollInfo.WindowsVistaVerticalScrollThumbHotTrackedImage;
                    }
                    else
                    {
                        // Every other state gets the normal image, so a Vista thumb always
                        // receives some image when Image is requested and unset.
                        if (orientation == Orientation.Horizontal)
                            appearance.Image = this.scrollBarElement.ScrollInfo.WindowsVistaHorizontalScrollThumbNormalImage;
                        else
                            appearance.Image = this.scrollBarElement.ScrollInfo.WindowsVistaVerticalScrollThumbNormalImage;
                    }
                }

                requestedProps &= ~AppearancePropFlags.Image;
            }
        }
        #endregion // ResolveWindowsVistaScrollThumbImage

        #region ResolveScrollTrackSectionViewStyleAppearance
        internal void ResolveScrollTrackSectionViewStyleAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state, Orientation orientation)
        {
            // Only a pressed track section gets built-in colors; any other state returns at once,
            // leaving everything to the role and the look.
            if (state != RoleState.Pressed)
                return;

            switch (this.ViewStyleResolved)
            {
                // Office2007 puts the Light entry first as BackColor and the Dark entry second as
                // BackColor2, the opposite of Outlook2007 and ScenicRibbon below.
                case ScrollBarViewStyle.Office2007:
                    {
                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) == false &&
                            (requestedProps & AppearancePropFlags.BackColor) > 0)
                        {
                            appearance.BackColor = Office2007ColorTable.Colors.ScrollBarTrackSectionGradientLight;
                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }

                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) == false &&
                            (requestedProps & AppearancePropFlags.BackColor2) > 0)
                        {
                            appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarTrackSectionGradientDark;
                            requestedProps &= ~AppearancePropFlags.BackColor2;
                        }

                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) == false &&
                            (requestedProps & AppearancePropFlags.BackGradientStyle) > 0)
                        {
                            // Pressed sections use GlassTop50 on horizontal bars and GlassLeft50
                            // on vertical bars, the same gradients the thumb uses in this style.
                            switch (orientation)
                            {
                                case Orientation.Horizontal:
                                    appearance.BackGradientStyle = GradientStyle.GlassTop50;
                                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                                    break;
                                case Orientation.Vertical:
                                    appearance.BackGradientStyle = GradientStyle.GlassLeft50;
                                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                                    break;
                            }
                        }

                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) == false &&
                            (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
                        {
                            appearance.ThemedElementAlpha = Alpha.Transparent;
                            requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
                        }
                        break;
                    }
                case ScrollBarViewStyle.Outlook2007:
                    {
                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) == false &&
                            (requestedProps & AppearancePropFlags.BackColor) > 0)
                        {
                            appearance.BackColor = Office2007ColorTable.Colors.OutlookScrollbarTrackPressedGradientDark;
                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }

                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) == false &&
                            (requestedProps & AppearancePropFlags.BackColor2) > 0)
                        {
                            appearance.BackColor2 = Office2007ColorTable.Colors.OutlookScrollbarTrackPressedGradientLight;
                            requestedProps &= ~AppearancePropFlags.BackColor2;
                        }

                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) == false &&
                            (requestedProps & AppearancePropFlags.BackGradientStyle) > 0)
                        {
                            // The gradient runs across the bar: Vertical for a horizontal bar and
                            // Horizontal for a vertical one.
                            switch (orientation)
                            {
                                case Orientation.Horizontal:
                                    appearance.BackGradientStyle = GradientStyle.Vertical;
                                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                                    break;
                                case Orientation.Vertical:
                                    appearance.BackGradientStyle = GradientStyle.Horizontal;
                                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                                    break;
                            }
                        }
                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) == false &&
                            (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
                        {
                            appearance.ThemedElementAlpha = Alpha.Transparent;
                            requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
                        }
                        break;
                    }
                // WindowsVista sets only BackColor here, and it does not touch ThemedElementAlpha.
                case ScrollBarViewStyle.WindowsVista:
                    {
                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) == false &&
                            (requestedProps & AppearancePropFlags.BackColor) > 0)
                        {
                            appearance.BackColor = WindowsVistaColorTable.Colors.ScrollbarTrackPressedBackColor;
                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }

                        break;
                    }
                case ScrollBarViewStyle.ScenicRibbon:
                    {
                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) == false &&
                            (requestedProps & AppearancePropFlags.BackColor) > 0)
                        {
                            appearance.BackColor = ScenicRibbonColorTable.Colors.ScrollBarTrackPressedGradientDark;
                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }

                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) == false &&
                            (requestedProps & AppearancePropFlags.BackColor2) > 0)
                        {
                            appearance.BackColor2 = ScenicRibbonColorTable.Colors.ScrollBarTrackPressedGradientLight;
                            requestedProps &= ~AppearancePropFlags.BackColor2;
                        }

                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) == false &&
                            (requestedProps & AppearancePropFlags.BackGradientStyle) > 0)
                        {
                            // Same mapping as Outlook2007, but the request bit is cleared after
                            // the switch instead of in each case.
                            switch (orientation)
                            {
                                case Orientation.Horizontal:
                                    appearance.BackGradientStyle = GradientStyle.Vertical;
                                    break;
                                case Orientation.Vertical:
                                    appearance.BackGradientStyle = GradientStyle.Horizontal;
                                    break;
                            }
                            requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                        }

                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) == false &&
                            (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
                        {
                            appearance.ThemedElementAlpha = Alpha.Transparent;
                            requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
                        }
                        break;
                    }
            }
        }
        #endregion // ResolveScrollTrackSectionViewStyleAppearance

        #region ResolveScrollButtonViewStyleAppearance
        /// <summary>
        /// Built-in colors for arrows and min/max buttons. The flag marks the pass made while the
        /// pointer is over the whole scroll bar, and in the Office styles that pass applies only to
        /// an enabled element. ForeColor and ThemedElementAlpha are filled for any state in all
        /// three styles. WindowsVista and other styles get nothing here.
        /// </summary>
        internal void ResolveScrollButtonViewStyleAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state, Orientation orientation, bool shouldResolveAsMouseOverScrollbar)
        {
            // Read once and used below, so a disabled element skips the over-scroll-bar colors
            // and, in the Outlook2007 and ScenicRibbon styles, the gradient.
            bool isEnabled = this.scrollBarElement.Enabled;

            switch (this.ViewStyleResolved)
            {
                case ScrollBarViewStyle.Office2007:
                    {
                        // Enabled buttons in the over-scroll-bar pass take the thumb's normal back
                        // colors and border, with the Bright glass gradient, so they match the
                        // thumb while the bar is hovered.
                        if (shouldResolveAsMouseOverScrollbar && isEnabled)
                        {
                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) == false &&
                                (requestedProps & AppearancePropFlags.BackColor) > 0)
                            {
                                // Vertical bars use the vertical thumb colors; everything else
                                // uses the horizontal ones.
                                if (orientation == Orientation.Vertical)
                                {
                                    appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbVerticalBackColor;
                                    requestedProps &= ~AppearancePropFlags.BackColor;
                                }
                                else
                                {
                                    appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbHorizontalBackColor;
                                    requestedProps &= ~AppearancePropFlags.BackColor;
                                }
                            }

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) == false &&
                                (requestedProps & AppearancePropFlags.BackColor2) > 0)
                            {
                                if (orientation == Orientation.Vertical)
                                {
                                    appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbVerticalBackColor2;
                                    requestedProps &= ~AppearancePropFlags.BackColor2;
                                }
                                else
                                {
                                    appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbHorizontalBackColor2;
                                    requestedProps &= ~AppearancePropFlags.BackColor2;
                                }
                            }

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) == false &&
                                (requestedProps & AppearancePropFlags.BackGradientStyle) > 0)
                            {
                                switch (orientation)
                                {
                                    case Orientation.Horizontal:
                                        appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
                                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                                        break;
                                    case Orientation.Vertical:
                                        appearance.BackGradientStyle = GradientStyle.GlassLeft50Bright;
                                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                                        break;
                                }
                            }

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) == false &&
                                (requestedProps & AppearancePropFlags.BorderColor) > 0)
                            {
                                appearance.BorderColor = Office2007ColorTable.Colors.ScrollbarThumbBorderColor;
                                requestedProps &= ~AppearancePropFlags.BorderColor;
                            }
                        }
                        else
                        {
                            // Otherwise the state chooses the colors: the thumb's pressed or
                            // highlight entries, depending on orientation. A Normal state sets no
                            // color here.
                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) == false &&
                                (requestedProps & AppearancePropFlags.BackColor) > 0)
                            {
                                if (orientation == Orientation.Vertical)
                                {
                                    if (state == RoleState.Pressed)
                                    {
                                        appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbVerticalPressedBackColor;
                                        requestedProps &= ~AppearancePropFlags.BackColor;
                                    }
                                    else if (state == RoleState.HotTracked)
                                    {
                                        appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbVerticalHighlightBackColor;
                                        requestedProps &= ~AppearancePropFlags.BackColor;
                                    }
                                }
                                else
                                {
                                    if (state == RoleState.Pressed)
                                    {
                                        appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbHorizontalPressedBackColor;
                                        requestedProps &= ~AppearancePropFlags.BackColor;
                                    }
                                    else if (state == RoleState.HotTracked)
                                    {
                                        appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbHorizontalHighlightBackColor;
                                        requestedProps &= ~AppearancePropFlags.BackColor;
                                    }
                                }
                            }

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) == false &&
                                (requestedProps & AppearancePropFlags.BackColor2) > 0)
                            {
                                if (orientation == Orientation.Vertical)
                                {
                                    if (state == RoleState.Pressed)
                                    {
                                        appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbVerticalPressedBackColor2;
                                        requestedProps &= ~AppearancePropFlags.BackColor2;
                                    }
                                    else if (state == RoleState.HotTracked)
                                    {
                                        appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbVerticalHighlightBackColor2;
                                        requestedProps &= ~AppearancePropFlags.BackColor2;
                                    }
                                }
                                else
                                {
                                    if (state == RoleState.Pressed)
                                    {
                                        appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbHorizontalPressedBackColor2;
                                        requestedProps &= ~AppearancePropFlags.BackColor2;
                                    }
                                    else if (state == RoleState.HotTracked)
                                    {
                                        appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbHorizontalHighlightBackColor2;
                                        requestedProps &= ~AppearancePropFlags.BackColor2;
                                    }
                                }
                            }

                            // This gradient is written whatever the state, so even a Normal or
                            // disabled button that reaches this branch gets GlassTop50 or
                            // GlassLeft50 when no gradient was set.
                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) == false &&
                                (requestedProps & AppearancePropFlags.BackGradientStyle) > 0)
                            {
                                switch (orientation)
                                {
                                    case Orientation.Horizontal:
                                        appearance.BackGradientStyle = GradientStyle.GlassTop50;
                                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                                        break;
                                    case Orientation.Vertical:
                                        appearance.BackGradientStyle = GradientStyle.GlassLeft50;
                                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                                        break;
                                }
                            }
                        }

                        // ForeColor is applied in every state, enabled or not, once it is
                        // requested and unset.
                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) == false &&
                            (requestedProps & AppearancePropFlags.ForeColor) > 0)
                        {
                            appearance.ForeColor = Office2007ColorTable.Colors.ScrollBarButtonForeColor;
                            requestedProps &= ~AppearancePropFlags.ForeColor;
                        }


                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) == false &&
                            (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
                        {
                            appearance.ThemedElementAlpha = Alpha.Transparent;
                            requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
                        }
                        break;
                    }
                // Same split as Office2007 between the over-scroll-bar pass and a pass chosen by
                // state, but the gradient is handled once after both branches.
                case ScrollBarViewStyle.Outlook2007:
                    {
                        if (shouldResolveAsMouseOverScrollbar && isEnabled)
                        {
                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) == false &&
                                (requestedProps & AppearancePropFlags.BackColor) > 0)
                            {
                                // The over-scroll-bar pass uses the semi-highlight gradient pair
                                // and the thumb's border color, and does not depend on state.
                                appearance.BackColor = Office2007ColorTable.Colors.OutlookScrollbarButtonSemiHighlightGradientDark;
                                requestedProps &= ~AppearancePropFlags.BackColor;
                            }

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) == false &&
                                (requestedProps & AppearancePropFlags.BackColor2) > 0)
                            {
                                appearance.BackColor2 = Office2007ColorTable.Colors.OutlookScrollbarButtonSemiHighlightGradientLight;
                                requestedProps &= ~AppearancePropFlags.BackColor2;
                            }

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) == false &&
                                (requestedProps & AppearancePropFlags.BorderColor) > 0)
                            {
                                appearance.BorderColor = Office2007ColorTable.Colors.OutlookScrollbarThumbBorderColor;
                                requestedProps &= ~AppearancePropFlags.BorderColor;
                            }
                        }
                        else
                        {
                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) == false &&
                                (requestedProps & AppearancePropFlags.BackColor) > 0)
                            {
                                // Pressed and hot-tracked buttons use separate gradient pairs; a
                                // Normal state outside the over-scroll-bar pass sets no colors.
                                if (state == RoleState.Pressed)
                                {
                                    appearance.BackColor = Office2007ColorTable.Colors.OutlookScrollbarButtonPressedGradientDark;
                                    requestedProps &= ~AppearancePropFlags.BackColor;
                                }
                                else if (state == RoleState.HotTracked)
                                {
                                    appearance.BackColor = Office2007ColorTable.Colors.OutlookScrollbarButtonHighlightGradientDark;
                                    requestedProps &= ~AppearancePropFlags.BackColor;
                                }
                            }

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) == false &&
                                (requestedProps & AppearancePropFlags.BackColor2) > 0)
                            {
                                if (state == RoleState.Pressed)
                                {
                                    appearance.BackColor2 = Office2007ColorTable.Colors.OutlookScrollbarButtonPressedGradientLight;
                                    requestedProps &= ~AppearancePropFlags.BackColor2;
                                }
                                else if (state == RoleState.HotTracked)
                                {
                                    appearance.BackColor2 = Office2007ColorTable.Colors.OutlookScrollbarButtonHighlightGradientLight;
                                    requestedProps &= ~AppearancePropFlags.BackColor2;
                                }
                            }

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) == false &&
                                (requestedProps & AppearancePropFlags.BorderColor) > 0)
                            {
                                // One border color covers both pressed and hot-tracked buttons.
                                if (state == RoleState.Pressed || state == RoleState.HotTracked)
                                {
                                    appearance.BorderColor = Office2007ColorTable.Colors.OutlookScrollbarButtonHotTrackBorderColor;
                                    requestedProps &= ~AppearancePropFlags.BorderColor;
                                }
                            }
                        }

                        // The gradient needs the element to be enabled and the pass to be
                        // hot-tracked, pressed or over the scroll bar. With the Blue color scheme
                        // the direction is swapped: a horizontal bar gets GlassLeft50Bright and a
                        // vertical bar GlassTop50Bright; other schemes use the reverse.
                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) == false &&
                            (requestedProps & AppearancePropFlags.BackGradientStyle) > 0 && isEnabled)
                        {
                            if (state == RoleState.HotTracked || state == RoleState.Pressed || shouldResolveAsMouseOverScrollbar)
                            {
                                switch (orientation)
                                {
                                    case Orientation.Horizontal:
                                        if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue)
                                            appearance.BackGradientStyle = GradientStyle.GlassLeft50Bright;
                                        else
                                            appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
                                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                                        break;
                                    case Orientation.Vertical:
                                        if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue)
                                            appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
                                        else
                                            appearance.BackGradientStyle = GradientStyle.GlassLeft50Bright;
                                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                                        break;
                                }
                            }
                        }

                        // ForeColor is applied in every state, enabled or not.
                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) == false &&
                            (requestedProps & AppearancePropFlags.ForeColor) > 0)
                        {
                            appearance.ForeColor = Office2007ColorTable.Colors.OutlookScrollbarButtonForeColor;
                            requestedProps &= ~AppearancePropFlags.ForeColor;
                        }

                        // ThemedElementAlpha becomes Transparent for any state, as in the other
                        // color-table styles.
                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) == false &&
                            (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
                        {
                            appearance.ThemedElementAlpha = Alpha.Transparent;
                            requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
                        }
                        break;
                    }
                case ScrollBarViewStyle.ScenicRibbon:
                    {
                        // States are checked in order: pressed, hot-tracked, then the
                        // over-scroll-bar pass. A Normal state outside that pass sets no colors.
                        // Unlike the Office styles, the pressed and hot-tracked branches do not
                        // check isEnabled.
                        if (state == RoleState.Pressed)
                        {
                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) == false &&
                                (requestedProps & AppearancePropFlags.BackColor) > 0)
                            {
                                appearance.BackColor = ScenicRibbonColorTable.Colors.ScrollbarButtonPressedGradientDark;
                                requestedProps &= ~AppearancePropFlags.BackColor;
                            }

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) == false &&
                                (requestedProps & AppearancePropFlags.BackColor2) > 0)
                            {
                                appearance.BackColor2 = ScenicRibbonColorTable.Colors.ScrollbarButtonPressedGradientLight;
                                requestedProps &= ~AppearancePropFlags.BackColor2;
                            }

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) == false &&
                                (requestedProps & AppearancePropFlags.BorderColor) > 0)
                            {
                                appearance.BorderColor = ScenicRibbonColorTable.Colors.ScrollbarButtonPressedBorderColor;
                                requestedProps &= ~AppearancePropFlags.BorderColor;
                            }
                        }
                        else if (state == RoleState.HotTracked)
                        {
                            // Hot-tracked buttons get their own gradient pair and border color,
                            // separate from the pressed ones.
                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) == false &&
                                (requestedProps & AppearancePropFlags.BackColor) > 0)
                            {
                                appearance.BackColor = ScenicRibbonColorTable.Colors.ScrollbarButtonHotTrackedGradientDark;
                                requestedProps &= ~AppearancePropFlags.BackColor;
                            }

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) == false &&
                                (requestedProps & AppearancePropFlags.BackColor2) > 0)
                            {
                                appearance.BackColor2 = ScenicRibbonColorTable.Colors.ScrollbarButtonHotTrackedGradientLight;
                                requestedProps &= ~AppearancePropFlags.BackColor2;
                            }

                            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) == false &&
                                (requestedProps & AppearancePropFlags.BorderColor) > 0)
                            {
                                appearance.BorderColor = ScenicRibbonColorTable.Colors.ScrollbarButtonHotTrackedBorderColor;
                                requestedProps &= ~AppearancePropFlags.BorderColor;
                            }
                        }
                        else
                            if (isEnabled && shouldResolveAsMouseOverScrollbar)
                            {
                                // Reached only when the state is neither pressed nor hot-tracked,
                                // the element is enabled and this is the over-scroll-bar pass.
                                if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) == false &&
                                    (requestedProps & AppearancePropFlags.BackColor) > 0)
                                {
                                    appearance.BackColor = ScenicRibbonColorTable.Colors.ScrollbarButtonScrollbarHotTrackedGradientDark;
                                    requestedProps &= ~AppearancePropFlags.BackColor;
                                }

                                if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) == false &&
                                    (requestedProps & AppearancePropFlags.BackColor2) > 0)
                                {
                                    appearance.BackColor2 = ScenicRibbonColorTable.Colors.ScrollbarButtonScrollbarHotTrackedGradientLight;
                                    requestedProps &= ~AppearancePropFlags.BackColor2;
                                }

                                if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) == false &&
                                    (requestedProps & AppearancePropFlags.BorderColor) > 0)
                                {
                                    appearance.BorderColor = ScenicRibbonColorTable.Colors.ScrollbarButtonScrollbarHotTrackedBorderColor;
                                    requestedProps &= ~AppearancePropFlags.BorderColor;
                                }
                            }

                        // Horizontal bars get GlassLeft50Bright and vertical bars
                        // GlassTop50Bright, the same mapping Outlook2007 uses with the Blue
                        // scheme. The request bit is cleared after the switch.
                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) == false &&
                            (requestedProps & AppearancePropFlags.BackGradientStyle) > 0 && isEnabled)
                        {
                            if (state == RoleState.HotTracked || state == RoleState.Pressed || shouldResolveAsMouseOverScrollbar)
                            {
                                switch (orientation)
                                {
                                    case Orientation.Horizontal:
                                        appearance.BackGradientStyle = GradientStyle.GlassLeft50Bright;
                                        break;
                                    case Orientation.Vertical:
                                        appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
                                        break;
                                }
                                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                            }
                        }

                        // ForeColor comes from the ScenicRibbon color table and is applied in
                        // every state.
                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) == false &&
                            (requestedProps & AppearancePropFlags.ForeColor) > 0)
                        {
                            appearance.ForeColor = ScenicRibbonColorTable.Colors.ScrollbarButtonForeColor;
                            requestedProps &= ~AppearancePropFlags.ForeColor;
                        }

                        // As in the other styles, any state makes ThemedElementAlpha transparent
                        // once it is requested and unset.
                        if (appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) == false &&
                            (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
                        {
                            appearance.ThemedElementAlpha = Alpha.Transparent;
                            requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
                        }
                        break;
                    }
            }
        }
        #endregion // ResolveScrollButtonViewStyleAppearance
    }
}
