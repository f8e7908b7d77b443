using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Implementation of a UI Element which draws used as the base class for both headers and ribbon group captions.
	/// </summary>
	public class HeaderUIElementBase : AdjustableUIElement
	{
        private bool mouseEnteredElem;

		/// <summary>
		/// Initializes a new <see cref="HeaderUIElementBase"/>
		/// </summary>
		/// <param name="parent">Parent element.</param>
		/// <param name="supportsLeftRightAdjustments">Indicates if the element is adjustable left to right.</param>
		/// <param name="supportsUpDownAdjustments">Indicates if the element is adjustable up to down.</param>
		public HeaderUIElementBase( UIElement parent, bool supportsLeftRightAdjustments, bool supportsUpDownAdjustments ) 
			: base( parent, supportsLeftRightAdjustments, supportsUpDownAdjustments )
		{
		}

		#region OnMouseEnter, OnMouseLeave

		/// <summary>
        /// Called when the mouse enters the element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
            this.mouseEnteredElem = true;

            if ( this.ActiveThemeMouseTracking )
            {
                if (this.ControlElement.UltraControl.SupportThemes || HeaderStyle.WindowsXPCommand == this.HeaderStyle || HeaderStyle.WindowsVista == this.HeaderStyle)
                    this.Invalidate();
            }
		}

        /// <summary>
        /// Called when the mouse leaves the element.
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            this.mouseEnteredElem = false;

            if (this.ActiveThemeMouseTracking)
            {
                if (this.ControlElement.UltraControl.SupportThemes || HeaderStyle.WindowsXPCommand == this.HeaderStyle || HeaderStyle.WindowsVista == this.HeaderStyle )
                    this.Invalidate();
            }
        }

		#endregion OnMouseEnter, OnMouseLeave

		#region ActiveThemeMouseTracking

        /// <summary>
		/// Returns true if we are using a theme that tracks mouse behavior (XP and greater)
		/// </summary>
		protected virtual bool ActiveThemeMouseTracking
		{
			get { return false; }
		}

		#endregion ActiveThemeMouseTracking

        #region HeaderState

        /// <summary>
        /// Helper function. Returns the UIElementButtonState we should be using.
        /// </summary>
        protected virtual UIElementButtonState HeaderState
        {
            get
            {
                if (!this.ActiveThemeMouseTracking)
                    return UIElementButtonState.Normal;

                UIElementButtonState state = this.mouseEnteredElem ? UIElementButtonState.Hot : UIElementButtonState.Normal;

                ControlUIElementBase controlElement = this.ControlElement;
                UIElement captureElement = null;

                if (controlElement != null)
                {
                    captureElement = controlElement.ElementWithMouseCapture;

                    if (this == captureElement)
                        state = UIElementButtonState.MouseDownAndOver;
                }

                if (state != UIElementButtonState.Normal)
                {
                    System.Windows.Forms.Control controlParent = controlElement != null ? controlElement.Control : null;
                    if (controlParent != null)
                    {
                        if (controlParent.Capture && this != captureElement)
                            state = UIElementButtonState.Normal;

                        if (state != UIElementButtonState.Normal)
                        {
                            System.ComponentModel.ISite site = controlParent.Site;
                            if (site != null && site.DesignMode)
                                state = UIElementButtonState.Normal;
                        }
                    }
                }

                return state;
            }
        }

        #endregion HeaderState

        #region DrawTheme

        /// <summary>
		/// Called to draw the UIElement using the current theme.
		/// </summary>
		/// <param name="drawParams">Contains information and state related to the drawing operation</param>
		/// <returns>Returns true if the element was successfully drawn using a theme otherwise returns false.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// don't use the theme if the style is not set too.
			if ( this.HeaderStyle == Infragistics.Win.HeaderStyle.Standard ||
                 this.HeaderStyle == Infragistics.Win.HeaderStyle.WindowsXPCommand ||
                 this.HeaderStyle == Infragistics.Win.HeaderStyle.WindowsVista )
				return false;

			ThemedHeader.HeaderItemType newType = this.RequiresSeparator ? 
				ThemedHeader.HeaderItemType.Normal :
				ThemedHeader.HeaderItemType.SortedNoSeparators;

            return XPThemes.Header.DrawHeaderItem(newType, ref drawParams, this.Rect, drawParams.InvalidRect, this.HeaderState);
        }

		#endregion DrawTheme

		#region RequiresSeparator

		/// <summary>
		/// Returns true if the header contains a vertical line to the right of it.
		/// </summary>
		protected virtual bool RequiresSeparator 
		{ 
			get { return false; }
		}

		#endregion RequiresSeparator

		#region Adjustable

		/// <summary>
		/// Indicates if the element adjustable left to right.
		/// </summary>
		public override bool Adjustable
		{
			get{ return false; }
		}

        #endregion Adjustable

        #region HeaderStyle
        /// <summary>
        /// Indicates the style for this header.
        /// </summary>
        protected virtual Infragistics.Win.HeaderStyle HeaderStyle
        {
            get 
            {
                return Infragistics.Win.HeaderStyle.Default;
            }
        }
        #endregion HeaderStyle

        /// <summary>
        /// Resolve the appearance for the specified element
        /// </summary>
        /// <param name="appearance">The appearance structure to update.</param>
        /// <param name="requestedProps">The properties that are still to be resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (this.HeaderStyle == Infragistics.Win.HeaderStyle.WindowsXPCommand)
                ButtonUIElementBase.ResolveWindowsXPCommandButtonAppearance(ref appearance, ref requestedProps, this.HeaderState);
            else if (this.HeaderStyle == Infragistics.Win.HeaderStyle.WindowsVista)
            {
                bool enabled = (this.HeaderState & UIElementButtonState.Inactive) != UIElementButtonState.Inactive;
                bool mouseDown = (this.HeaderState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown;
                bool mouseOver = (this.HeaderState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver;

                ButtonUIElementBase.ResolveWindowsVistaButtonAppearance(ref appearance, ref requestedProps, enabled, mouseDown, false, false, mouseOver);
            }
        }

        #region DrawBorders

        /// <summary>
		/// Called to draw the borders of the UIElement
		/// </summary>
		/// <param name="drawParams">Contains information and state details related to the drawing operation.</param>
		/// <remarks>
		/// <para class="body">
		/// DrawBorders is only called if the UIElement contains borders. By default, the width of all 4 borders is 0, however individual border widths can be specified by setting the 
		/// <see cref="BorderWidths"/> of the UIElement.
		/// </para>
		/// <para class="body">
		/// When implementing this method, the either the DrawParams <see cref="Draw.Graphics"/> or the UIElement <see cref="UIElement.Rect"/> can be used to render the borders.
		/// </para>		
		/// <para class="body">
		/// It should be noted that the protected member m_RectIncludingBorders can be utilized to determine the dimensions of the UIElement including the borders.  This member is 
		/// calculated prior to rendering of the UIElement.
		/// </para>
		/// </remarks>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
        {
            switch( this.HeaderStyle )
            {
                case Infragistics.Win.HeaderStyle.WindowsXPCommand:
                    drawParams.DrawButtonBorders(UIElementButtonStyle.WindowsXPCommandButton, this.HeaderState);
                    break;

                case Infragistics.Win.HeaderStyle.WindowsVista:
                    drawParams.DrawButtonBorders(UIElementButtonStyle.WindowsVistaButton, this.HeaderState);
                    break;

                case Infragistics.Win.HeaderStyle.Default:
                case Infragistics.Win.HeaderStyle.Standard:
                case Infragistics.Win.HeaderStyle.XPThemed:
                    base.DrawBorders(ref drawParams);
                    break;
            }
        }

		#endregion DrawBorders

        #region RectInsideBorders

        /// <summary>
        /// Read Only. Determines the bounding rectangle based on the borders of the control. This value is re-calculated during the Position Child Elements phase of Layout. (UIElement.ReadOnly)
        /// </summary>
        /// <remarks>
        ///  <p class="body">
        ///  When UIElements are nested within each other, this value is usefull for deriving the size that child elements are constrained into.
        ///  </p>
        /// </remarks>
        public override Rectangle RectInsideBorders
        {
            get
            {
                if (HeaderStyle.WindowsXPCommand == this.HeaderStyle)
                {
                    // Account for any borders drawn by the command button.
                    UIElementBorderWidths borderWidths = DrawUtility.CalculateButtonBorderWidths(UIElementButtonStyle.WindowsXPCommandButton, UIElementButtonState.Normal, System.Windows.Forms.Border3DSide.All, this, true);
                    Rectangle rect = this.Rect;

                    return new Rectangle(rect.Left + borderWidths.Left, rect.Top + borderWidths.Top, rect.Width - borderWidths.Right - borderWidths.Left, rect.Height - borderWidths.Top - borderWidths.Bottom);
                }

                return base.RectInsideBorders;
            }
        }

        #endregion RectInsideBorders

        #region DrawBackColor

        /// <summary>
		/// Called to draw the backcolor of the UIElement.
		/// </summary>
		/// <param name="drawParams">Contains information and state related to the rendering of the UIElement.</param>
		/// <remarks>
		/// <p class="body">The DrawBackColor method by default renders a solid color area within the <see cref="UIElement.Rect"/>.  The colors and transparency used are taken from the <see cref="UIElement.ResolveAppearance()"/>
		/// method.  Depending on the state of the UIElement, different <b>Appearance</b> may be obtained from different sources.</p>
		/// <p class="note">
		/// If the state of the UIElement includes <see cref="UIElementButtonState.Selected"/> for instance, then the Appearance settings are
		/// first obtained from the container UIElement. Resulting resolved values of thie appearance are merged with the Appearance obtained
		/// from the <see cref="UIElement.ResolveAppearance()"/> method to resolve all values.
		/// </p>
		/// </remarks>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
            base.DrawBackColor(ref drawParams);

            if (this.HeaderStyle == Infragistics.Win.HeaderStyle.WindowsVista)
            {
                bool enabled = (this.HeaderState & UIElementButtonState.Inactive) != UIElementButtonState.Inactive;
                bool mouseDown = (this.HeaderState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown;
                bool mouseOver = (this.HeaderState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver;

                DrawUtility.DrawWindowsVistaButtonOverlay(ref drawParams, enabled, mouseDown, false, false, mouseOver);
            }
        }

        #endregion
	}
}
