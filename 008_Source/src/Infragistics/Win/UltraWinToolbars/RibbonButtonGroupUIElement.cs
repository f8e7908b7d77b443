namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Button group element used in ribbon.
    /// </summary>
    public class RibbonButtonGroupUIElement : Infragistics.Win.UIElement
    {
        private ButtonGroupLayoutItem layoutItem;

        internal RibbonButtonGroupUIElement(UIElement parent, ButtonGroupLayoutItem layoutItem)
            : base(parent)
        {
            this.Initialize(layoutItem);
        }

        #region Properties Instanced

        /// <summary>
        /// The ButtonGroup this element represents.
        /// </summary>
        public string ButtonGroup
        {
            get
            {
                return this.layoutItem.ButtonGroup;
            }
        }

        #endregion Properties Instanced

        #region Properties NonPublic

        private MicrosoftColorTable ColorTable
        {
            get
            {
                UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
                if (toolbarsManager == null)
                    return null;
                return toolbarsManager.MSColors;
            }
        }

        internal bool HasOnlyButtons
        {
            get
            {
                // IF there is no layout item then there are no buttons
                if (this.layoutItem == null)
                    return true;

                return this.layoutItem.HasOnlyButtons;
            }
        }

        internal bool IsOffice2007
        {
            get
            {
                UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
                if (toolbarsManager == null)
                    return false;

                return (toolbarsManager.StyleResolved == ToolbarStyle.Office2007);
            }
        }

        /// <summary>
        /// Returns true if the element should use rounded borders.
        /// </summary>
        private bool ShouldDrawRoundedBorders
        {
            get
            {
                if (Utilities.IsHighContrast)
                    return false;

                UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
                if (toolbarsManager == null)
                    return false;

                switch (toolbarsManager.StyleResolved)
                {
                    case ToolbarStyle.Office2007:
                    case ToolbarStyle.ScenicRibbon:
                        return true;

                    default:
                        return false;
                }
            }
        }

        private UltraToolbarsManager ToolbarsManager
        {
            get
            {
                if (this.ControlElement == null)
                    return null;

                return this.ControlElement.UltraControl as UltraToolbarsManager;
            }
        }

        #endregion Properties NonPublic

        #region Methods NonPublic

        internal void Initialize(ButtonGroupLayoutItem layoutItem)
        {
            this.layoutItem = layoutItem;
        }

        #endregion Methods NonPublic

        #region Properties Overridden

        /// <summary>
        /// Gets the border style for the element. Defaults to Solid.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                if (this.ShouldDrawRoundedBorders)
                    return UIElementBorderStyle.Rounded1;

                return UIElementBorderStyle.Solid;
            }
        }

        /// <summary>
        /// Returns true if the element is responsible for clipping itself out of its parent's region.
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                // We don't want the drawing to fail when we have standalone toolbars displayed inside button groups
                // so we will just clip off the drawing.
                // 
                if (this.ShouldDrawRoundedBorders)
                    return true;

                return base.ClipSelf;
            }
        }

        #endregion Properties Overridden

        #region Methods Overridden

        /// <summary>
        /// Determines if child element search should continue given the specified type.
        /// </summary>
        /// <param name="type">The type of element being searched for.</param>
        /// <param name="contexts">An array of context objects. This array gets passed down to child elements as needed.</param>
        protected override bool ContinueDescendantSearch(Type type, object[] contexts)
        {
            if (contexts != null)
            {
                for (int i = 0; i < contexts.Length; i++)
                {
                    if (contexts[i] is ToolBase)
                    {
                        ToolBase tool = (ToolBase)contexts[i];
                        if ( !tool.HasInstanceProps || tool.InstanceProps.ButtonGroup != this.ButtonGroup )
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Draws the element's borders.
        /// </summary>
        /// <param name="drawParams">The draw paramaters representing the current clipping region, callback objects etc.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            if ( this.IsOffice2007 && this.ShouldDrawRoundedBorders )
            {
                Color borderOuter = drawParams.AppearanceData.BorderColor, 
                    borderInner = drawParams.AppearanceData.BorderColor2,
                    borderNonActiveWindow = Office2007ColorTable.Colors.ButtonGroupBorderInner;

                DrawUtility.DrawOffice2007RibbonButtonBorders( ref drawParams
                    , Corners.All
                    , borderOuter, borderInner, borderNonActiveWindow );

                return;
            }

            drawParams.DrawBorders(
                this.BorderStyle,
                Border3DSide.All);

            UltraToolbarsManager tm = this.ToolbarsManager;
            if (tm == null)
                return;

            // For scenic ribbon draw an additional light line.
            // 
            if (ToolbarStyle.ScenicRibbon == tm.StyleResolved)
            {
                Rectangle rect = Rect;
                rect = new Rectangle(rect.X + 1, Rect.Y + 1, Rect.Width - 3, Rect.Height - 3);
                Pen pen = drawParams.GetPen(DrawCache.PenType.Solid, ScenicRibbonColorTable.Colors.ButtonGroupSeparatorLight);
                drawParams.Graphics.DrawRectangle(pen, rect);
            }
        }

        /// <summary>
        /// Retrieves the context for the specified object type, if it has one.
        /// </summary>
        /// <param name="type">Type of the context you are requesting.</param>
        /// <param name="checkParentElementContexts">True if the element should look up the tree for a context of the specified type.</param>
        public override object GetContext(Type type, bool checkParentElementContexts)
        {
            if (null != type && null != this.layoutItem && type.IsAssignableFrom(typeof(string)))
                return this.layoutItem.ButtonGroup;

            return base.GetContext(type, checkParentElementContexts);
        }

        /// <summary>
        /// Initializes the appearance properties for the element. The element
        /// sets the <paramref name="requestedProps"/> bitmask to indicate which properties still need
        /// resolution.
        /// </summary>
        /// <param name="appearance">Reference to a structure that contains the property values.</param>
        /// <param name="requestedProps">Reference to a bitmask indicating property values that still need resolution.</param>
        protected override void InitAppearance(
            ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps)
        {
            UltraToolbarsManager tm = this.ToolbarsManager;
            if (tm == null)
            {
                base.InitAppearance(ref appearance, ref requestedProps);
                return;
            }

            AppStyling.ResolutionOrderInfo roInfo = StyleUtils.GetResolutionOrder(tm);
            AppStyling.UIRole uiRole = this.UIRole;
            if (uiRole != null)
            {
                if (roInfo.UseStyleBefore || roInfo.UseStyleAfter)
                    uiRole.ResolveAppearance(ref appearance, ref requestedProps,
                        AppStyling.RoleState.Normal
                        // Pass in the context so we are able to retrieve the whole group
                        // item's context and determine if the whole group item is active or
                        // not via RibbonGroupItemIsActive.
                        //
                        , this.GetContext(typeof(RibbonGroupLayoutItem), true));
            }

            if (tm.StyleResolved == ToolbarStyle.Office2007)
            {
                // If BackColor is not specified on the ribbon group item button group,
                // then default it to the Office2007 colors.
                // 
                if ((requestedProps & AppearancePropFlags.BackColor) != 0 && 
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {
                    appearance.BackColor = Office2007ColorTable.Colors.ButtonGroupGradientDark;
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }
                if ((requestedProps & AppearancePropFlags.BackColor2) != 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                {
                    appearance.BackColor2 = Office2007ColorTable.Colors.ButtonGroupGradientLight;
                    requestedProps &= ~AppearancePropFlags.BackColor2;
                }
                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    appearance.BackGradientStyle = GradientStyle.Vertical3D;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }
                if ((requestedProps & AppearancePropFlags.BorderColor) != 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                {
                    appearance.BorderColor = Office2007ColorTable.Colors.ButtonGroupBorderColor;
                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }
                if ((requestedProps & AppearancePropFlags.BorderColor2) != 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
                {
					// There is no dedicated color for the top border in 2007. Don't default it
					// otherwise it'll be drawn black.
					// 
                    requestedProps &= ~AppearancePropFlags.BorderColor2;
                }
                return;
            } // if ( tm.StyleResolved == ToolbarStyle.Office2007
            else if (tm.StyleResolved == ToolbarStyle.ScenicRibbon)
            {
                // If BackColor is not specified on the ribbon group item button group,
                // then default it to the scenic ribbon colors.
                // 
                if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {
                    appearance.BackColor = ScenicRibbonColorTable.Colors.ButtonGroupGradientDark;
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }
                if ((requestedProps & AppearancePropFlags.BackColor2) != 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                {
					appearance.BackColor2 = ScenicRibbonColorTable.Colors.ButtonGroupGradientLight;
                    requestedProps &= ~AppearancePropFlags.BackColor2;
                }
                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    appearance.BackGradientStyle = GradientStyle.Vertical3D;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }
                if ((requestedProps & AppearancePropFlags.BorderColor) != 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                {
                    appearance.BorderColor = ScenicRibbonColorTable.Colors.ButtonGroupBorderColor;
                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }
            } // ( tm.StyleResolved == ToolbarStyle.ScenicRibbon ) 
            else
            {
                MicrosoftColorTable colorTable = this.ColorTable;

                if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0
                     && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
                {
                    appearance.BorderColor = null != colorTable ? colorTable.ToolBorder : Color.Black;
                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }
            }


            base.InitAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Positions the child elements. Element should call PositionChildElement
        /// for each of its child UIElements.
        /// </summary>
        protected override void PositionChildElements()
        {
            ArrayList oldElements = this.childElementsCollection;
            this.childElementsCollection = null; // This will force the creation of a new collection
            Rectangle r = this.Rect;

            this.layoutItem.LayoutContainer(r, this, oldElements);
        }

        /// <summary>
        /// Gets the overall clipping region for the element.
        /// </summary>
        public override Region Region
        {
            get
            {
                if ( this.ShouldDrawRoundedBorders )
                    return DrawUtility.CreateBorderRegion(this.Rect, this.BorderStyle);

                return base.Region;
            }
        }

        #endregion Methods Overridden

        #region UIRole Property

        /// <summary>
        /// Returns the associated UIRole object.
        /// </summary>
        public override AppStyling.UIRole UIRole
        {
            get
            {
                UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
                if (null == toolbarsManager)
                    return null;

                return StyleUtils.GetRole(toolbarsManager, StyleUtils.Role.RibbonGroupItemButtonGroup);
            }
        }

        #endregion UIRole Property
    }
}
