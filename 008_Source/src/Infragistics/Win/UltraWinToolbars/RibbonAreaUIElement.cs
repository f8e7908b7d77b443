using System;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// UIElement for the ribbon area.
    /// </summary>
    public class RibbonAreaUIElement : UIElement
    {
		#region Member Variables

		private UltraToolbarsDockArea dockArea;
		private RibbonTabAreaUIElement tabAreaElement;
		private RibbonCaptionAreaUIElement captionAreaElement;
		private ApplicationMenuButtonUIElement fileMenuElement;
        private QatBottomAreaUIElement qatAreaElement;

		#endregion //Member Variables

		#region Constructor

        internal RibbonAreaUIElement(UltraToolbarsDockAreaUIElement parent)
			: base(parent)
        {
			this.dockArea = parent.Control as UltraToolbarsDockArea;
        }

		#endregion Constructor

		#region Properties
        private RibbonCaptionAreaUIElement CaptionAreaElement
        {
            get
            {
                if (this.captionAreaElement == null)
                    this.captionAreaElement = new RibbonCaptionAreaUIElement(this);

                return this.captionAreaElement;
            }
        }

		private ApplicationMenuButtonUIElement ApplicationMenuElement
		{
			get
			{
				if (this.fileMenuElement == null)
					this.fileMenuElement = new ApplicationMenuButtonUIElement(this);

				return this.fileMenuElement;
			}
		}

		internal Ribbon Ribbon
		{
			get 
			{
				if (this.dockArea.ToolbarsManager == null)
					return null;

				return this.dockArea.ToolbarsManager.Ribbon;
			}
		}

        private QatBottomAreaUIElement QatAreaElement
        {
            get
            {
                if (this.qatAreaElement == null)
                    this.qatAreaElement = new QatBottomAreaUIElement(this);
                
                return this.qatAreaElement;
            }
        }

		private RibbonTabAreaUIElement TabAreaElement
		{
			get
			{
				if (this.tabAreaElement == null)
					this.tabAreaElement = new RibbonTabAreaUIElement(this, this.Ribbon);

				return this.tabAreaElement;
			}
		}
		#endregion //Properties

		#region Base Class Overrides

		#region DrawBackColor

		/// <summary>
        /// Draws the background for the element using an <see cref="Appearance"/> object.
		/// </summary>
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
            if (!ToolbarsManagerUtilities.DrawRegionedAreaForGlass(this.dockArea, this, ref drawParams))
            {
                base.DrawBackColor(ref drawParams);
            }
        }

		#endregion // DrawBackColor

		#region GetContext

		/// <summary>
		/// Returns the context
		/// </summary>
		/// <param name="type">The type of context</param>
		/// <param name="checkParentElementContexts"><b>True</b> to include parent element contexts in the search</param>
		/// <returns>The specified context</returns>
		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			if (type != null && type.IsAssignableFrom(typeof(Ribbon)))
				return this.Ribbon;

			return base.GetContext(type, checkParentElementContexts);
		}
		#endregion //GetContext

        #region  InitAppearance

        /// <summary>
        /// Initializes the appearance for this element
        /// </summary>
        /// <param name="appearance">The appearance that will be applied</param>
        /// <param name="requestedProps">The properties that are to be resolved</param>
        protected override void InitAppearance(
            ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps)
        {
			Ribbon ribbon = this.Ribbon;
			if (ribbon != null)
				ribbon.ResolveRibbonAreaAppearance(ref appearance, ref requestedProps);

            base.InitAppearance(ref appearance, ref requestedProps);

            requestedProps &= ~(AppearancePropFlags.BackColor |
                AppearancePropFlags.BackColorAlpha |
                AppearancePropFlags.BackColorDisabled |
                AppearancePropFlags.BackColorDisabledAlpha |
                AppearancePropFlags.BorderColor |
                AppearancePropFlags.ForeColor |
                AppearancePropFlags.ForeColorDisabled );
        }
        #endregion	//InitAppearance

        #region OnMouseDown

        /// <summary>
        /// Method called when a the left mouse button is pressed on the element.
        /// </summary>
        /// <param name="e"><see cref="System.Windows.Forms.MouseEventArgs"/></param>
        /// <param name="adjustableArea">An enum value indicating if the mouse button was pressed on an element that is next 
        /// to a resize bar so as to act as its extension</param>
        /// <param name="captureMouseForElement">Optionally returns a reference to a <see cref="Infragistics.Win.UIElement"/> that should
        /// receive all mouse messages until the capture is released.</param>
        protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
        {
            if ((e.Button & MouseButtons.Left ) == MouseButtons.Left &&
                this.dockArea != null &&
                this.dockArea.ToolbarsManager != null)
            {
                this.dockArea.ToolbarsManager.ExitEditMode();
            }


	        return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
        }
        #endregion //OnMouseDown

		#region PositionChildElements
		/// <summary>
        /// Called when this element needs to position its child elements.
		/// </summary>
        protected override void PositionChildElements()
        {
            Rectangle rectangle = this.RectInsideBorders;

            this.ChildElements.Clear();

            if ( rectangle.Height <= 0 && rectangle.Width <= 0 )
                return;

			Ribbon ribbon = this.Ribbon;

			if (ribbon == null)
				return;

			Rectangle titleRect = Rectangle.Empty;

			if (ribbon.IsFluentApplicationMenuVisible)
			{
				titleRect = new Rectangle(rectangle.Location, Ribbon.RibbonMetrics.ApplicationMenuButtonSize);
				titleRect.Y += ribbon.Metrics.CaptionAreaPaddingTopResolved;
			}

			Rectangle captionAreaRect = rectangle;
			captionAreaRect.Height = ribbon.Metrics.CaptionAreaHeight;
			captionAreaRect.X = this.Rect.Left;
			captionAreaRect.Width = this.Rect.Width;
			this.CaptionAreaElement.Rect = captionAreaRect;

			Rectangle tabAreaRect;

			rectangle.Y += captionAreaRect.Height;
			rectangle.Height -= captionAreaRect.Height;

			if (ribbon.IsTabAreaVisible)
			{
				tabAreaRect = rectangle;
				tabAreaRect.Height = ribbon.Metrics.TabAreaHeight;

				this.TabAreaElement.Rect = tabAreaRect;
				this.TabAreaElement.Initialize(ribbon);
				this.ChildElements.Add(this.TabAreaElement);

				rectangle.Height -= tabAreaRect.Height;
				rectangle.Y += tabAreaRect.Height;
			}

			this.ChildElements.Add(CaptionAreaElement);

			if (titleRect != Rectangle.Empty)
			{
				ApplicationMenuElement.Rect = titleRect;
				this.ChildElements.Add(ApplicationMenuElement);
			}


            if (ribbon.IsQatBelowRibbon)
            {
                rectangle.Y++;
                rectangle.Height -= 1;
                QatAreaElement.Rect = rectangle;
                this.ChildElements.Add(QatAreaElement);
            }
        }
        #endregion //PositionChildElements

        #region RectInsideBorders

        /// <summary>
        /// Returns the rectangle inside the borders. If a derived class overrides this property, they can specify the rectangle inside of the borders.
        /// </summary>
        public override System.Drawing.Rectangle RectInsideBorders
        {
            get
            {
                Rectangle rect = this.Rect;
                if (this.dockArea != null)
                    this.dockArea.AdjustClientRect(ref rect);

                return rect;
            }
        }
        #endregion //RectInsideBorders

        #region UIRole
        /// <summary>
        /// Gets the <see cref="UIRole"/> object that this element represents if the role has already been exposed; returns null if the property hasn't been invoked. 
        /// </summary>
        /// <remarks>
        /// <para class="body">The UIRole for an element is obtained via the <see cref="ControlUIRole.GetUIRoleFromControl(Control)"/> method. This method also sets the element's <see cref="UIElement.UIRole"/> property before returning.</para>
        /// <para class="body">This property will be the same object that is returned if you call the UIElement.GetUIRole method and specify false for exposeIfNeeded.</para>
        /// </remarks>
        /// <seealso cref="UIElement.UIRole"/>
        /// <seealso cref="UIElement.GetUIRole"/>
        /// <seealso cref="ControlUIRole"/>
        /// <seealso cref="ControlUIRole.GetUIRoleFromControl(Control)"/>
        public override UIRole UIRole
        {
            get 
            {
                Ribbon ribbon = this.Ribbon;
                if (ribbon == null)
                    return null;

                return this.Ribbon.UIRole;
            }
        }
        #endregion //UIRole

        #region WantsInputNotification

        /// <summary>
        /// Determines whether the element can receive notification of an input event.
        /// </summary>
        /// <param name="inputType"><see cref="UIElementInputType"/> that describes the input event, such as a mouse down.</param>
        /// <param name="point">Control relative location of the event.</param>
        /// <returns><b>True</b> if the element can receive notification of the input event.</returns>
        /// <remarks>This method is called during mouse enters, mouse leaves, mouse down, mouse move and mouse up events in order to determine whether the element can receive notification of the event in question.</remarks>
        protected override bool WantsInputNotification(UIElementInputType inputType, Point point)
		{
			return this.Ribbon != null && !this.Ribbon.PreventMouseInputNotification(inputType);
        }
        #endregion WantsInputNotification

        #endregion //Base Class Overrides

    }
}
