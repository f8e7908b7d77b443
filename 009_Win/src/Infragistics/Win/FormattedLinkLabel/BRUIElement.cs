using System;

namespace Infragistics.Win.FormattedLinkLabel
{
    #region BRUIElement Class

    /// <summary>
    /// UIElement used to draw a <see cref="NodeBreak"/>.
    /// </summary>
    public class BRUIElement : SectionUIElement
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">Parent of this element.</param>
        public BRUIElement(UIElement parent) : base(parent)
        {
        }

        #endregion Constructor

        #region DisallowCaretPositions

        internal override FormattedTextEditInfo.Range DisallowCaretPositions
        {
            get { return new FormattedTextEditInfo.Range(1, 1); }
        }

        #endregion //DisallowCaretPositions
    }

    #endregion BRUIElement Class
}
