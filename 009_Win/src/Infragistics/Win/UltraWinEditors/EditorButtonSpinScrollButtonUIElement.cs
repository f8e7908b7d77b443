using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// A UIElementBase-derived class used to draw spin scroll buttons.
    /// </summary>
    public class EditorButtonSpinScrollButtonUIElement :
        EditorButtonSpinScrollButtonUIElementBase
    {
        /// <summary>
        /// Initializes a new instance of the EditorButtonSpinScrollButtonUIElement class.
        /// </summary>
        /// <param name="parent">The parent</param>
        /// <param name="direction">The ScrollButton Direction</param> 
        /// <param name="autoRepeatDelay">Auto-repeat delay.</param>
        /// <param name="initialDelay">Initial delay.</param>
        /// <param name="buttonType">The button type</param>
        public EditorButtonSpinScrollButtonUIElement( EditorButtonSpinButtonUIElement parent, System.Windows.Forms.ScrollButton direction, int autoRepeatDelay, int initialDelay, SpinButtonTypes buttonType )
            : base( parent, direction, autoRepeatDelay, initialDelay, buttonType )
        {
        }

        /// <summary>
        /// Initializes a new instance of the EditorButtonSpinScrollButtonUIElement class.
        /// </summary>
        /// <param name="parent">The parent</param>
        /// <param name="direction">The ScrollButton Direction</param>
        /// <param name="autoRepeatDelay">Auto-repeat delay.</param>
        /// <param name="initialDelay">Initial delay.</param>
        public EditorButtonSpinScrollButtonUIElement( EditorButtonSpinButtonUIElement parent, System.Windows.Forms.ScrollButton direction, int autoRepeatDelay, int initialDelay )
            : base( parent, direction, autoRepeatDelay, initialDelay )
        {
        }

		/// <summary>
		/// Specifies the AppearanceData which is to be used for drawing.
		/// </summary>
		/// <param name="appearance">Appearance to use for drawing. To customize the appearance of this UIElement, the incoming data argument should be modified.</param>
		/// <param name="requestedPropFlags">Flags for properties on the AppearanceData which are required. To request the contribution of a property's current value, set the corresponding flag when modifying the AppearanceData argument.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags )
		{
			EditorButtonSpinButtonUIElement parentSpinButton = this.parentElement as EditorButtonSpinButtonUIElement;
			if ( parentSpinButton != null && parentSpinButton.ButtonResolved != null )
                parentSpinButton.ButtonResolved.ResolveAppearance( this.ButtonState, ref appearance, ref requestedPropFlags, this.UIRole, this.GetComponentRole() );

			base.InitAppearance(ref appearance, ref requestedPropFlags);
		}

        /// <summary>
        /// Gets the resolved button style of the element.
        /// </summary>
        protected override UIElementButtonStyle GetButtonStyle()
        {
            EditorButtonSpinButtonUIElement spinButtonElement = this.parentElement as EditorButtonSpinButtonUIElement;
            return spinButtonElement.Button.GetButtonStyleHelper( spinButtonElement );
        }
    }
}
