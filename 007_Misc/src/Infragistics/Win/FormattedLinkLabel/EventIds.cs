using System.ComponentModel;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// Specifies the identity of the events raised by the formatted text controls.
    /// </summary>
    public enum EventIds
    {
        /// <summary>
        /// Occurs when a link is clicked.
        /// </summary>
        LinkClicked = 0,

        /// <summary>
        /// Occurs when an error is encountered while parsing the value.
        /// </summary>
        ParseError = 1,

        /// <summary>
        /// Occurs when the value changes.
        /// </summary>
        ValueChanged = 2,

        /// <summary>
        /// Occurs when the edit state changes.
        /// </summary>
        EditStateChanged = 3,

        /// <summary>
        /// The last event id.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        LastEventId = 3,
    }
}
