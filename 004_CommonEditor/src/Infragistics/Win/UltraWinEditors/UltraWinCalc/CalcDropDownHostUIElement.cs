/*
 * Root UI element of the calculator drop-down host: it lays out optional OK and Cancel buttons
 * below the hosted calculator and supplies the host's role, border style and appearance.
 * PositionChildElements rebuilds the child list on every layout pass, placing Cancel at the
 * calculator's bottom-right and OK to its left, and falls back to splitting the inner width when
 * OK would start left of the borders. Both button elements are created on first use and then
 * cached, with their clicks routed to the host's OKButtonPressed and CancelButtonPressed handlers.
 * Host access goes through the CalcDropDownHost property, a cast of the control passed to the
 * constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// The main UIElement of a CalcDropDownHost.
	/// <seealso cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculatorDropDown"/>
	/// <seealso cref="Infragistics.Win.ControlUIElementBase"/>
	/// </summary>
	public class CalcDropDownHostUIElement : ControlUIElementBase
	{
        /// <summary>
        /// Created on first access to CancelButtonElement and reused on every later layout pass.
        /// </summary>
        private CalcDropDownHostButtonUIElement cancelButtonElement = null;
        private CalcDropDownHostButtonUIElement okButtonElement = null;

        #region Constructor
        /// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="calcDropDownHost">CalcDropDownHost for which the UIElement is being created.</param>
		public CalcDropDownHostUIElement( CalcDropDownHost calcDropDownHost ) : base( calcDropDownHost, calcDropDownHost)
		{
		}
		#endregion Constructor

		/// <summary>
		/// Called to position the child elements of the UIElement.
		/// </summary>
		protected override void PositionChildElements()
		{
            // Clearing first means no button survives a layout in which ShowOKCancel is false; the
            // cached button objects themselves are kept.
            this.ChildElements.Clear();			

            if (this.CalcDropDownHost.ShowOKCancel)
            {                
                Rectangle rct;

                Point parentPoint = this.CalcDropDownHost.UltraCalculator.Location;
               
                // Cancel's right edge lines up with the calculator's right edge, one vertical pad
                // below it; e.g. calculator at (0,0) sized 200x150, button 75x23, pad 5 gives
                // (125,155,75,23).
                rct = new Rectangle(new Point(parentPoint.X + this.CalcDropDownHost.UltraCalculator.Size.Width - this.CalcDropDownHost.DefaultButtonSize.Width,
                    this.CalcDropDownHost.UltraCalculator.Location.Y + this.CalcDropDownHost.UltraCalculator.Size.Height + this.CalcDropDownHost.DefaultButtonVPad),
                    this.CalcDropDownHost.DefaultButtonSize);

                this.CancelButtonElement.Rect = rct;
                // Shifts left by one button width plus the horizontal pad; with a pad of 6 the
                // example above moves by -81 to x=44 for OK.
                rct.Offset(-(rct.Width + this.CalcDropDownHost.DefaultButtonHPad), 0);
                        
                this.OKButtonElement.Rect = rct;

                //Change of plans: i can't have a negative location, exception;
                //it was possible to resize to a negative width, which was subsequently being fixed.
                //dont want to let the user break it.
                if (rct.Left < this.RectInsideBorders.Left)
                {
                    Rectangle inneRect = this.RectInsideBorders;
                    rct.X = inneRect.Left + this.CalcDropDownHost.DefaultButtonHPad;
                    // Each button gets half the inner width less two pads, using integer division;
                    // an inner width of 100 with pad 6 gives 50-12=38.
                    rct.Width = this.RectInsideBorders.Width / 2 - this.CalcDropDownHost.DefaultButtonHPad * 2;

                    this.OKButtonElement.Rect = rct;
                    // Cancel starts one pad after OK ends, so in this fallback OK sits on the left
                    // and Cancel on the right.
                    rct.Offset(rct.Width + this.CalcDropDownHost.DefaultButtonHPad, 0);
                    this.CancelButtonElement.Rect = rct;
                }
             
                // OK is added before Cancel, so the child order is the same in both layouts.
                this.ChildElements.Add(this.OKButtonElement);
                this.ChildElements.Add(this.CancelButtonElement);
            }
		}

		public override UIRole UIRole
		{
			get
			{
                return StyleUtils.GetRole( this.GetComponentRole(), StyleUtils.Role.UltraCalculatorDropDownHost );
			}
		}		

        #region CalcDropDownHost
        internal CalcDropDownHost CalcDropDownHost
        {
            get
            {
                return this.Control as CalcDropDownHost;
            }
        }
        #endregion CalcDropDownHost

        #region OKButtonElement

        private ButtonUIElement OKButtonElement
        {
            get
            {
                // The click handler is attached only here, when the element is created, so
                // repeated layouts do not attach it again.
                if (this.okButtonElement == null)
                {
					this.okButtonElement = new CalcDropDownHostButtonUIElement( this, CalcDropDownHostButtonType.OK);
                    this.okButtonElement.ElementClick += new UIElementEventHandler(this.CalcDropDownHost.OKButtonPressed);
                    this.okButtonElement.Text = SR.GetString("DropDownHostOK");
                }

                return this.okButtonElement;
            }
        }
        #endregion // OKButtonElement

        #region CancelButtonElement
        private ButtonUIElement CancelButtonElement
        {
            get
            {
                if (this.cancelButtonElement == null)
                {
					// Built with the Cancel type, which makes the button element use the host's
					// Cancel appearance and role.
					this.cancelButtonElement = new CalcDropDownHostButtonUIElement( this, CalcDropDownHostButtonType.Cancel);
                    this.cancelButtonElement.ElementClick += new UIElementEventHandler(this.CalcDropDownHost.CancelButtonPressed);
                    this.cancelButtonElement.Text = SR.GetString("DropDownHostCancel");
                }

                return this.cancelButtonElement;
            }
        }
        #endregion // CancelButtonElement
        
        #region BorderStyle
        /// <summary>
        /// Returns the border style the editor row should
        /// use.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // The border style is taken from the host's resolved setting rather than from this
                // element.
                return this.CalcDropDownHost.BorderStyleResolved;                
            }
        }
        #endregion // BorderStyle

        #region InitAppearance
        /// <summary>
        /// Overridden. Called to initialize the element's appearance.
        /// </summary>
        /// <param name="appearance">AppearanceData structure to be populated.</param>
        ///<param name="requestedProps">Flags indicating which properties need to resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            CalcDropDownHost ctl = this.CalcDropDownHost;
            // The host's appearance is resolved before the calculator's, so the calculator's
            // settings only fill in properties the host leaves unresolved.
            ctl.ResolveAppearance(ref appearance, ref requestedProps);
            ctl.UltraCalculator.ResolveAppearance(ref appearance, ref requestedProps);
           

			// The base call runs last and resolves whatever properties are still requested after
			// the host and the calculator.
			base.InitAppearance(ref appearance, ref requestedProps);
        }
        #endregion InitAppearance
	}
}
