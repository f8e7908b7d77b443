using System.Drawing.Design;

namespace Infragistics.Win.Misc
{
	#region ButtonPropertyIds
	/// <summary>
	/// An enumeration of button element properties.
	/// </summary>
	public enum ButtonPropertyIds
	{
		#region Base

		/// <summary>
		/// Used internally by the UltraButton control to obtain the 
		/// button element's DialogResult property.
		/// </summary>
		DialogResult,
#endregion Base

		/// <summary>
		/// Gets/Sets whether the UI element will raise repeated <see cref="ButtonUIElement.Click"/>
		/// events while it is pressed [Appearance]
		/// </summary>
		/// <remarks>
		/// <p class="body">When button has <b>AutoRepeat</b> set to true, it will perform certain types of activity
		/// repeatedly with time intervals in between, in the case like the user pressing and holding
		/// the mouse button on it.</p>
		/// </remarks>
		/// <seealso cref="ButtonUIElement.Click"/>
		/// <seealso cref="ButtonUIElement.AutoRepeatDelay"/>
		/// <seealso cref="ButtonUIElement.AutoRepeatInterval"/>
		AutoRepeat,

		/// <summary>
		/// Gets/sets the delay before repeated <see cref="ButtonUIElement.Click"/>
		/// events will be raised when the element is pressed.
		/// </summary>
		/// <seealso cref="ButtonUIElement.Click"/>
		/// <seealso cref="ButtonUIElement.AutoRepeat"/>
		/// <seealso cref="ButtonUIElement.AutoRepeatInterval"/>
		AutoRepeatDelay,

		/// <summary>
		/// Gets/sets the delay before repeated <see cref="ButtonUIElement.Click"/>
		/// events will be raised while the element is pressed.
		/// </summary>
		/// <seealso cref="ButtonUIElement.Click"/>
		/// <seealso cref="ButtonUIElement.AutoRepeat"/>
		/// <seealso cref="ButtonUIElement.AutoRepeatDelay"/>
		AutoRepeatInterval,

		/// <summary>
		/// Gets/sets button style property
		/// </summary>
		ButtonStyle,

		/// <summary>
		/// Gets/sets the appearance used for the pressed state
		/// </summary>
		/// <seealso cref="ButtonUIElement.PressedAppearance"/>
		PressedAppearance,

        /// <summary>
        /// Indicates whether the button can receive the input focus.
        /// </summary>
        /// <seealso cref="ButtonUIElement.AcceptsFocus"/>
        AcceptsFocus,

        /// <summary>
        /// Get/set whether the dotted rectangle is displayed when the button receives focus.
        /// Only valid when the control is a pushbutton <see cref="ButtonUIElement.ButtonStyle">Style</see> of <see cref="UIElementButtonStyle.Button"/>
        /// </summary>
        ShowFocusRect,

        /// <summary>
        /// Determines whether the button's outline is shown when the control is disabled or not hot-tracked.
        /// </summary>
        ShowOutline,

        /// <summary>
        /// Gets/sets the image used in non-rectangular buttons.
        /// </summary>
        ShapeImage,
    }
	#endregion ButtonPropertyIds
}
