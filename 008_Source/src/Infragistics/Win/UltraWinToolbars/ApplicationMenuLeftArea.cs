/*
 * Supplies the left column of the application menu: an ApplicationMenuArea that takes its menu
 * items and first item index from the owning menu's agent, draws a two-color border on its right
 * edge only, uses large images, and has a default minimum width of 115 pixels. Width limits,
 * settings and tools come from the base class; this class only fixes those defaults, builds and
 * caches one UI element, and resolves colors. Appearance goes through the style role and
 * Settings.Appearance in the order the toolbars manager gives, and then any back or border color
 * still requested is taken from the Office 2007 color table. A nested accessible object gives the
 * area a default name and sends right/next navigation to the right area.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win;
using Infragistics.Shared;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
    [Serializable]
    internal class ApplicationMenuLeftArea : ApplicationMenuArea
    {
        /// <summary>
        /// Returned by DefaultMinWidth, so MinWidthResolved is 115 while MinWidth is 0, and
        /// CalculateRequiredSize widens a 90-pixel content width to 115 before it adds the border
        /// widths.
        /// </summary>
        internal const int MINLEFTMENUITEMWIDTH = 115;        

        /// <summary>
        /// Set by the first GetUIElement call and read back through UIElement, so DisplayRect stays
        /// empty and ContainsElement returns false until the area has been laid out once.
        /// </summary>
        private ApplicationMenuLeftAreaUIElement uiElement = null;

        #region Constructor

        internal ApplicationMenuLeftArea(ApplicationMenu fileMenu)
            : base(fileMenu)
        {
        }        
        #endregion // Constructor

        #region Deserialization Constructor

        /// <summary>
        /// Constructor used when deserializing.
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        protected ApplicationMenuLeftArea(SerializationInfo info, StreamingContext context)
            : base ( info, context )
        {
        }
        #endregion // Deserialization Constructor

        #region Base Overrides

        /// <summary>
        /// This side and the TwoColor style below feed CalculateBorderWidths in
        /// CalculateRequiredSize, so the width grows by the right border width and the height by no
        /// border at all.
        /// </summary>
        internal override Border3DSide BorderSides
        {
            get { return Border3DSide.Right; }
        }

        internal override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.TwoColor; }
        }

        internal override int DefaultMinWidth
        {
            get { return ApplicationMenuLeftArea.MINLEFTMENUITEMWIDTH; }
        }

        internal override bool DefaultUseLargeImages
        {
            get { return true; }
        }

        internal override int FirstItemIndex
        {
            get { return this.ApplicationMenu.MenuAgent.FirstItemIndexLeft; }
        }

        /// <summary>
        /// Keeps one element for the life of the area: it is created on the first call and moved
        /// under a new parent when a different one is passed, instead of being rebuilt.
        /// </summary>
        protected internal override UIElement GetUIElement(UIElement parent)
        {
            if (uiElement == null)
                uiElement = new ApplicationMenuLeftAreaUIElement(parent, this);

            if (uiElement.Parent != parent)
                uiElement.SetParentInternal(parent);

            return uiElement;
        }

        internal override MenuItemsCollection MenuItems
        {
            get { return this.ApplicationMenu.MenuAgent.MenuItemsLeft; }
        }

        /// <summary>
        /// The element is disposed before the base releases settings and tools; nulling the field
        /// makes DisplayRect empty and lets a later GetUIElement call build a new element.
        /// </summary>
        protected override void OnDispose()
        {
            if (uiElement != null)
            {
                uiElement.Dispose();
                uiElement = null;
            }

            base.OnDispose();
        }

        internal override void ResolveAppearance(UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Resolve according to resolution order.
            ResolutionOrderInfo orderInfo = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

            // A null role skips the style steps, so only Settings.Appearance and the hard-coded
            // fallbacks below can supply values.
            if (orderInfo.UseStyleBefore)
                if (role != null)
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            if (orderInfo.UseControlInfo)
                if (this.Settings.HasAppearance)
                    this.Settings.Appearance.MergeData(ref appearance, ref requestedProps);

            if (orderInfo.UseStyleAfter)
                if (role != null)
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            // Make sure we resolve all appropriate appearance props, else fallback to hard-coded defaults.
            if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
            {
                appearance.BackColor = Office2007ColorTable.Colors.ApplicationMenuMainAreaLeftBackColor;
                // Clearing the flag marks BackColor as resolved for the caller; the two border
                // colors below follow the same check-assign-clear pattern.
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            

            if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
            {
                appearance.BorderColor = Office2007ColorTable.Colors.ApplicationMenuMainAreaBorderColor;
                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
            }

            if ((requestedProps & AppearancePropFlags.BorderColor2) == AppearancePropFlags.BorderColor2)
            {
                appearance.BorderColor2 = Office2007ColorTable.Colors.ApplicationMenuMainAreaBorderColor2;
                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
            }
            
        }

        protected override UIElement UIElement
        {
            get { return this.uiElement; }
        }
        
        #endregion // Base Overrides

        #region UIRole

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override UIRole UIRole
        {
            get
            {
                // ToolbarsManager is null while the manager is still initializing, and no role is
                // returned then.
                UltraToolbarsManager manager = ToolbarsManager;
                return manager == null ? null : StyleUtils.GetRole(manager, StyleUtils.Role.ApplicationMenuLeft); 
            }
        }
        #endregion //UIRole

        #region Accessebility Support

        /// <summary>
        /// Accessible Object for the <see cref="ApplicationMenuLeftArea"/>.
        /// </summary>
        public class ApplicationMenuLeftAreaAccessibleObject : ApplicationMenuArea.ApplicationMenuAreaAccessibleObject
        {
            public ApplicationMenuLeftAreaAccessibleObject(ApplicationMenuLeftArea applicationMenuLeftArea)
                : base(applicationMenuLeftArea)
            {
            }

            #region Base Overrides

            public override string Name
            {
                get
                {
                    // A name set on the wrapper wins; a null or empty one falls back to the
                    // localized default below.
                    string name = base.Name;
                    if (name != null && name.Length > 0)
                        return name;
                    return SR.GetString("AccessibleName_ApplicationMenuLeftArea");
                }
                set
                {
                    base.Name = value;
                }
            }

            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                switch (navdir)
                {
                    // Right and Next move to the right area; every other direction, including
                    // FirstChild, LastChild and Down, is left to the base implementation.
                    case AccessibleNavigation.Right:
                    case AccessibleNavigation.Next:
                        return this.ApplicationMenuArea.ApplicationMenu.ToolAreaRight.AccessibilityObject;
                }

                return base.Navigate(navdir);
            }
            #endregion // Base Overrides
        }
        #endregion //Accesability Support  
    }
}
