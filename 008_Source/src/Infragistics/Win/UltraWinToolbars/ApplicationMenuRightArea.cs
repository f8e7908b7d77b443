/*
 * Supplies the right column of the application menu. It works like the left area but has a
 * 299-pixel default minimum width, no border, no icon area, large images that follow the toolbars
 * manager's menu setting, and a hard-coded fallback for the back color only. When the manager
 * enforces Office 2007 resolution, its default maximum width shrinks to the resolved minimum, so
 * leaving MaxWidth unset fixes the width at that value. Items and the first item index come from
 * the menu agent's right-side collections, and one UI element is created when first needed and
 * then reused. Its accessible object moves left or previous to the left area and next to the
 * footer toolbar.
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
    internal class ApplicationMenuRightArea : ApplicationMenuArea
    {        
        /// <summary>
        /// Returned by DefaultMinWidth, so an unset MinWidth resolves to 299 and narrower content
        /// is widened to 299 in CalculateRequiredSize.
        /// </summary>
        internal const int MINRIGHTMENUITEMWIDTH = 299;

        private ApplicationMenuRightAreaUIElement uiElement = null;

        #region Constructor

        internal ApplicationMenuRightArea(ApplicationMenu fileMenu) : base (fileMenu)
        {
        }        
        #endregion // Constructor

        #region Deserialization Constructor

        /// <summary>
        /// Constructor used when deserializing.
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        protected ApplicationMenuRightArea( SerializationInfo info, StreamingContext context )
            : base ( info, context )
        {
        }
        #endregion // Deserialization Constructor

        #region Base Overrides

        /// <summary>
        /// With enforcement on and MaxWidth and MinWidth both 0, MaxWidthResolved and
        /// MinWidthResolved are both 299, so CalculateRequiredSize clamps every content width to
        /// exactly 299. While the manager is initializing, or the flag is off, the working area
        /// width is used.
        /// </summary>
        internal override int DefaultMaxWidth
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;
                if (manager != null && manager.EnforceOffice2007Resolution)
                    return this.MinWidthResolved;

                return base.DefaultMaxWidth;
            }
        }

        internal override int DefaultMinWidth
        {
            get { return ApplicationMenuRightArea.MINRIGHTMENUITEMWIDTH; }
        }

        /// <summary>
        /// Overrides the base default of true.
        /// </summary>
        internal override bool DefaultShowIconArea
        {
            get { return false; }
        }

        internal override bool DefaultUseLargeImages
        {
            // Reads the manager from the Ribbon directly, not through ToolbarsManager, so the
            // setting applies even while the manager is initializing; with no manager it is false.
            get { return this.ApplicationMenu.Ribbon.ToolbarsManager != null ? this.ApplicationMenu.Ribbon.ToolbarsManager.UseLargeImagesOnMenuResolved : false; }
        }

        internal override int FirstItemIndex
        {
            get { return this.ApplicationMenu.MenuAgent.FirstItemIndexRight; }
        }

        /// <summary>
        /// Same lazy create-or-reparent pattern as the left area: one element for each area, moved
        /// under a new parent when the caller passes a different one.
        /// </summary>
        protected internal override UIElement GetUIElement(UIElement parent)
        {
            if (uiElement == null)
                uiElement = new ApplicationMenuRightAreaUIElement(parent, this);

            if (uiElement.Parent != parent)
                uiElement.SetParentInternal(parent);

            return uiElement;
        }

        internal override MenuItemsCollection MenuItems
        {
            get { return this.ApplicationMenu.MenuAgent.MenuItemsRight; }
        }

        /// <summary>
        /// Disposes the element before the base releases settings and tools, and nulls it so
        /// DisplayRect goes back to empty.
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
                appearance.BackColor = Office2007ColorTable.Colors.ApplicationMenuMainAreaRightBackColor;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

        }

        protected override UIElement UIElement
        {
            get { return this.uiElement; }
        }

        #endregion // Base Overrides

        #region UIRole

        [Browsable(false)]
        public override UIRole UIRole
        {
            get 
            {
                // Null while the manager is initializing, so no role is returned and the style
                // steps in ResolveAppearance are skipped for a null role.
                UltraToolbarsManager manager = ToolbarsManager;
                return manager == null ? null : StyleUtils.GetRole(manager, StyleUtils.Role.ApplicationMenuRight); ; 
            }
        }
        #endregion //UIRole

        #region Accessebility Support

        /// <summary>
        /// Accessible Object for the <see cref="ApplicationMenuRightArea"/>.
        /// </summary>
        public class ApplicationMenuRightAreaAccessibleObject : ApplicationMenuArea.ApplicationMenuAreaAccessibleObject
        {
            public ApplicationMenuRightAreaAccessibleObject(ApplicationMenuRightArea applicationMenuRightArea)
                : base(applicationMenuRightArea)
            {
            }

            #region Base Overrides

            public override string Name
            {
                get
                {
                    string name = base.Name;
                    if (name != null && name.Length > 0)
                        return name;
                    return SR.GetString("AccessibleName_ApplicationMenuRightArea");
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
                    // Left and Previous go back to the left area, and Next goes to the footer
                    // toolbar; Right and the other directions are left to the base, whose Down
                    // also reaches the footer toolbar.
                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.Previous:
                        return this.ApplicationMenuArea.ApplicationMenu.ToolAreaLeft.AccessibilityObject;
                    case AccessibleNavigation.Next:                        
                        return this.ApplicationMenuArea.ApplicationMenu.FooterToolbar.AccessibilityObject;
                }
        
                return base.Navigate(navdir);
            }
            #endregion // Base Overrides
        }
        #endregion //Accesability Support
    }
}
