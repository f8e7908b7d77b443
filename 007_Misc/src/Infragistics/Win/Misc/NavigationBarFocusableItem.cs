using System;



namespace Infragistics.Win.Misc
{
	#region NavigationBarFocusableItem Enum

	/// <summary>
	/// Used to represent the valid items in the NavigationBar that may receive input focus.
	/// </summary>
    internal enum NavigationBarFocusableItem
	{
        /// <summary>
        /// No items has been explicitly and manually given focus yet since the NavigationBar was opened.
        /// </summary>
        None,

        /// <summary>
        /// Currently focused button is the <see cref="LocationUIElement.TextButtonUIElement"/>
        /// </summary>
        LocationTextButton, 

        /// <summary>
        /// Currently focused button is the <see cref="LocationUIElement.DropDownButtonUIElement"/>
        /// </summary>
        LocationDropDownButton,

        /// <summary>
        /// Currently focused button is the <see cref="NavigationBarUIElement.PreviousLocationsDropDown"/>
        /// </summary>
        PreviousLocationsDropDownButton,

        /// <summary>
        /// Currently focused button is the <see cref="ActionButtonUIElement"/>
        /// </summary>
        ActionButton,
	}

	#endregion NavigationBarFocusableItem Enum
}
