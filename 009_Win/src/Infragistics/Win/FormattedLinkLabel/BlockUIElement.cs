using Infragistics.Shared;

namespace Infragistics.Win.FormattedLinkLabel
{
    #region BlockUIElement Class

    /// <summary>
    /// UIElement used to draw a <see cref="NodeBlock"/> or <see cref="NodeLine"/>.
    /// </summary>
    public class BlockUIElement : SectionUIElement
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">Parent of this element.</param>
        public BlockUIElement(UIElement parent) : base(parent)
        {
        }

        #endregion Constructor

        #region InternalSetParent

        internal void InternalSetParent(UIElement parent)
        {
            this.parentElement = parent;
        }

        #endregion //InternalSetParent

        #region ClipChildren

        // Clip child elements. If child elements overlap other blocks
        // (for example line breaks can do that), then we must clip the
        // child elements otherwise they overlay on parts of other block
        // elements which they lie on.
        //
        protected override bool ClipChildren
        {
            get
            {
                return true;
            }
        }

        #endregion // ClipChildren
    }

    #endregion // BlockUIElement Class

}
