using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// Displays a NodeImage element
    /// </summary>
    public class ImageSectionUIElement : SectionUIElement
    {
        #region Private Members

        private ImageUIElement	imgElem = null;
        
        #endregion //Private Members

        #region Constructor

        /// <summary>
        /// Initializes a new ImageSectionUIElement
        /// </summary>
        /// <param name="parent">The parent UIElement</param>
        public ImageSectionUIElement(UIElement parent)
            : base(parent)
        {
        }
        #endregion //Constructor

        #region Overrides

        #region PositionChildElements

        /// <summary>
        /// Called when the element's child elements need to be created and positioned.
        /// </summary>
        protected override void PositionChildElements()
        {
            // set up image child element, creating one if it doesn't already exist
            //
            NodeImage nodeImage = (NodeImage)this.Node;
            Image image = nodeImage.Image;
            StyleInfo styleInfo = nodeImage.StyleIfAllocated;

            if (null == imgElem)
                imgElem = new ImageUIElement(this, image);

            imgElem.Image = image;
            imgElem.Shadowed = DefaultableBoolean.True == nodeImage.Shadow;
            imgElem.Scaled = true;

            Rectangle r = this.RectInsideBorders;
            StyleInfo.MarginsInfo padding = styleInfo != null ? styleInfo.PaddingNonAlloc : null;
            StyleInfo.MarginsInfo.Deflate(ref r, padding);
            imgElem.Rect = r;

            this.ChildElements.Clear();
            this.ChildElements.Add(imgElem);

            base.PositionChildElements();
        }
        #endregion //PositionChildElements

        #region OnAfterDraw

        /// <summary>
        /// Used to draw over the children. Gets called after DrawChildren, but before draw filter hook and DrawHotTrackingOverlay
        /// </summary>
        /// <param name="drawParams">The context in which to draw.</param>
        protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
        {
            // draw selected overlay
            //
            this.DrawSelectedRectHelper(ref drawParams, true);
        }
        #endregion //OnAfterDraw

        #endregion //Overrides

        #region Internal Properties

        internal override bool ShouldDrawSelectedBackColor { get { return false; } }

        #endregion //Internal Properties
    }
}
