using System.Drawing;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.Misc.UltraWinDesktopAlert;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Class used to position the elements used to display the drop down, pin button, and close button for the alert.
    /// </summary>
    public class ButtonBoxAreaUIElement : DesktopAlertUIElementBase
    {
        #region Constructor
        /// <summary>
        /// Initializes a <see cref="ButtonBoxAreaUIElement"/>
        /// </summary>
        /// <param name="parentElement">The parent element of the <see cref="ButtonBoxAreaUIElement"/></param>
        public ButtonBoxAreaUIElement(UIElement parentElement)
            : base(parentElement)
        {
        }
        #endregion //Constructor

        #region Base Overrides

        #region InitAppearance
        /// <summary>
        /// Initalizes the <see cref="AppearanceData"/> associated with the element.
        /// </summary>
        /// <param name="appearance">Reference to the <see cref="AppearanceData"/></param>
        /// <param name="requestedProps">Reference to the <see cref="AppearancePropFlags"/></param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (0 != (requestedProps & AppearancePropFlags.BackColor))
            {
                appearance.BackColor = System.Drawing.Color.Transparent;
                appearance.BackGradientStyle = GradientStyle.None;
                    
                requestedProps &= ~AppearancePropFlags.BackColor;
                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
            }
        }
        #endregion //InitAppearance

        #region PositionChildElements

        // The instances of child elements of this type are cached so we should repopulate the
        // ChildElements collection and check the elements instead of just clearing and recreating.
        //
        /// <summary>
        /// This method is called on elements to create and position their child elements.
        /// </summary>
        /// <remarks>
        /// <para class="body">This method is called just before having the child elements drawn.</para>
        /// </remarks>
        protected override void PositionChildElements()
        {
            UltraDesktopAlertWindowInfo owner = this.WindowInfo;

            if (owner == null)
                return;

            UltraDesktopAlert parent = this.DesktopAlert;
            UltraDesktopAlertResolvedPropertyCache cache = owner.DesktopAlertPropertyCache;
            UIElementsCollection oldElementCollection = this.ChildElements;
            this.childElementsCollection = null;

            DesktopAlertMetricsBase metrics = owner.Metrics;
            Rectangle ctrlBoxRect = this.RectInsideBorders;
            Rectangle buttonRect = ctrlBoxRect;

            bool dropDownButtonVisible = cache.DropDownButtonVisibleResolved;
            bool pinButtonVisible = owner.PinButtonVisible;
            bool closeButtonVisible = cache.CloseButtonVisibleResolved;
            Size buttonSize = metrics.ButtonSize;
            int interButtonSpacing = metrics.InterButtonSpacing;

            if (dropDownButtonVisible)
            {
                Rectangle dropDownRect = buttonRect;

                dropDownRect.Width = buttonSize.Width;
                dropDownRect.Height = buttonSize.Height;

                DropDownButtonUIElement element = null;
                element = UIElement.ExtractExistingElement(oldElementCollection, typeof(DropDownButtonUIElement), true) as DropDownButtonUIElement;

                if (null == element)
                {
                    element = new DropDownButtonUIElement(this);
                }

                element.Rect = dropDownRect;

                this.ChildElements.Add(element);

                // setup the rectangle for the next button
                buttonRect.X += buttonSize.Width + interButtonSpacing;
            }

            if (pinButtonVisible)
            {
                Rectangle pinRect = buttonRect;

                pinRect.Width = buttonSize.Width;
                pinRect.Height = buttonSize.Height;

                PinButtonUIElement element = null;
                element = UIElement.ExtractExistingElement(oldElementCollection, typeof(PinButtonUIElement), true) as PinButtonUIElement;

                if (null == element)
                {
                    element = new PinButtonUIElement(this);
                }

                element.Rect = pinRect;

                this.ChildElements.Add(element);

                // setup the rectangle for the next button
                buttonRect.X += buttonSize.Width + interButtonSpacing;
            }

            if(closeButtonVisible)
            {
                Rectangle closeRect = buttonRect;

                closeRect.Width = buttonSize.Width;
                closeRect.Height = buttonSize.Height;

                CloseButtonUIElement element = null;
                element = UIElement.ExtractExistingElement(oldElementCollection, typeof(CloseButtonUIElement), true) as CloseButtonUIElement;

                if (null == element)
                {
                    element = new CloseButtonUIElement(this);
                }

                element.Rect = closeRect;

                this.ChildElements.Add(element);

                // setup the rectangle for the next button
                buttonRect.X += buttonSize.Width + interButtonSpacing;
            }
        }
        #endregion //PositionChildElements
        #endregion //Base Overrides
    }
}
