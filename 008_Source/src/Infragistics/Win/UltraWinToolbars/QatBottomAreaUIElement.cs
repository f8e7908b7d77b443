/*
 * Hosts the ribbon's quick access toolbar in a bottom area and draws that area's frame. The border
 * style, border sides and appearance come from the Ribbon found in the element's context. When no
 * Ribbon is found they fall back to the base element's values, and the UI role is null. On each
 * layout pass the element keeps a single toolbar child for the ribbon's QuickAccessToolbar,
 * reusing the previous one when present, and sizes it to fill the area inside the borders.
 */
#region Using directives

using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// For internal use only.
    /// </summary>
    public class QatBottomAreaUIElement : UIElement
    {
        #region Constructor

        internal QatBottomAreaUIElement(RibbonAreaUIElement parent)
            : base(parent)
        {
        }

        #endregion Constructor

        #region Private Properties

        /// <summary>
        /// The Ribbon is looked up from the element's context on every access and may be null, so
        /// each member below checks it before use.
        /// </summary>
        private Ribbon Ribbon
        {
            get
            {
                return this.GetContext(typeof(Ribbon)) as Ribbon;
            }
        }

        #endregion Private Properties

        #region Public Properties

        #region BorderStyle

        /// <summary>
        /// For internal use only.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                Ribbon ribbon = this.Ribbon;
                if (ribbon != null)
                    return ribbon.Metrics.QatBottomAreaBorderStyle;

                return base.BorderStyle;
            }
            set
            {
                // The border style is dictated by the ribbon metrics, so any attempt to set it
                // throws.
                throw new NotSupportedException();
            }
        }

        #endregion BorderStyle

        #region BorderSides

        /// <summary>
        /// For internal use only.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
                Ribbon ribbon = this.Ribbon;
                if (ribbon != null)
                    return ribbon.Metrics.QatBottomAreaBorderSides;

                return base.BorderSides;
            }
        }

        #endregion BorderSides

        #region UIRole

        /// <summary>
        /// For internal use only.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                Ribbon ribbon = this.Ribbon;

                // Unlike the border properties, this does not fall back to the base value; without
                // a Ribbon no role is supplied at all.
                if (ribbon == null)
                    return null;

                return StyleUtils.GetRole(ribbon.ToolbarsManager, StyleUtils.Role.QuickAccessToolbarBottom);
            }
        }

        #endregion // UIRole

        #endregion Public Properties

        #region Public Methods

        #region InitAppearance

        /// <summary>
        /// For internal use only.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            Ribbon ribbon = this.Ribbon;

            // The ribbon resolves the requested properties before the base call, so it gets the
            // first chance to supply them.
            if (ribbon != null)
                ribbon.ResolveQatBottomAreaAppearance(ref appearance, ref requestedProps);

            base.InitAppearance(ref appearance, ref requestedProps);
        }

        #endregion InitAppearance

        #region PositionChildElements

        /// <summary>
        /// For internal use only.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The old toolbar child is pulled out before the collection is cleared, so it can be
            // reinitialized instead of recreated on every layout.
            ToolbarUIElement toolbarUIElement = UIElement.ExtractExistingElement(this.childElementsCollection,
                typeof(ToolbarUIElement), true) as ToolbarUIElement;

            // If the Ribbon or its container is null, the area is left with no children.
            this.ChildElements.Clear();

            Ribbon ribbon = this.Ribbon;
            if (ribbon != null && ribbon.RibbonContainer != null)
            {
                if (toolbarUIElement == null)
                    toolbarUIElement = new ToolbarUIElement(this, ribbon.QuickAccessToolbar, ribbon.RibbonContainer);
                else
                    toolbarUIElement.InitializeElement(ribbon.QuickAccessToolbar);

                // Metrics are adjusted first, and only then is the child sized and added.
                ribbon.Metrics.AdjustQatWidthIfNecessary();
                toolbarUIElement.Rect = this.RectInsideBorders;
                this.ChildElements.Add(toolbarUIElement as UIElement);
            }
        }

        #endregion PositionChildElements

        #endregion Public Methods
    }
}
