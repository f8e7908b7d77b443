namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// This class represents the UIElement that draws the little connector box between the horizontal
	/// and vertical scrolling bars.
	/// </summary>
	public class ButtonConnectorUIElement : Infragistics.Win.UIElement
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="ButtonConnectorUIElement"/> class.
        /// </summary>
        /// <param name="parent">The parent element</param>
        public ButtonConnectorUIElement(Infragistics.Win.UIElement parent) : base(parent)
        {
        }

        /// <summary>
        /// Returns the <see cref="SpecialBoxBase"/> the connector belongs to.
        /// </summary>
        internal SpecialBoxBase SpecialBox
		{
			get
			{
				return (SpecialBoxBase)this.Parent.GetContext( typeof(SpecialBoxBase), true);
				
			}
		}

		#region BorderSides

		/// <summary>
		/// Returns the setting of the BorderSides (ButtonConnector)
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				return ( System.Windows.Forms.Border3DSide.Bottom | 
						 System.Windows.Forms.Border3DSide.Left );
			}
		}

		#endregion  // BorderSides

		#region BorderStyle
		/// <summary>
		/// Returns the border style
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			get
			{
				return this.SpecialBox.ButtonConnectorStyleResolved;
			}
		}
		#endregion  // BorderStyle

        #region DrawBackColor
        /// <summary>
        /// Does not fill the background.
        /// </summary>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // don't fill the background with the control color
        }
        #endregion DrawBackColor

        #region InitAppearance
        /// <summary>
        /// Initializes the appearance with the connector's border color.
        /// </summary>
        protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance,
                                               ref Infragistics.Win.AppearancePropFlags requestedProps)
        {
            // we want the border color of the button connector but otherwise want to use the colors
            // from the parent
            //
            appearance.BorderColor = this.SpecialBox.ButtonConnectorColorResolved;          
        }
		#endregion  // InitAppearance
	}
}
