namespace Infragistics.Win.FormattedLinkLabel
{
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;

    /// <summary>
    /// Class that represents additional information about floating block.
    /// </summary>
    internal class FloatingObjectInfo
    {
        private BlockItem item;
        internal Rectangle rect = Rectangle.Empty;
        private FloatType floatType;

        /// <summary>
        /// Initializes new instance of the <see cref="FloatingObjectInfo"/> class.
        /// </summary>
        /// <param name="item"><see cref="BlockItem"/> that should be placed as a floating object.</param>
        internal FloatingObjectInfo(BlockItem item)
        {
            this.item = item;

            this.floatType = item.Node.HasStyle
                ? item.Node.Style.FloatType
                : FloatType.None;
        }

        /// <summary>
        /// Gets floating type of the <see cref="FloatingObjectInfo.Item"/>.
        /// </summary>
        internal FloatType FloatTyle
        {
            get
            {
                return this.floatType;
            }
        }

        /// <summary>
        /// Gets <see cref="BlockItem"/> that should be placed as a floating object.
        /// </summary>
        internal BlockItem Item
        {
            get
            {
                return this.item;
            }
        }

        /// <summary>
        /// Horizontally moves <see cref="FloatingObjectInfo.Item"/> and all its content.
        /// </summary>
        /// <param name="delta">Offset value.</param>
        internal void OffsetHorizontally(int delta)
        {
            this.rect.X += delta;

            if (this.item.Elem != null)
            {
                this.item.Elem.Offset(delta, 0, true);
            }
        }

        internal class FloatingObjectBottomComparer : System.Collections.Generic.IComparer<FloatingObjectInfo>
        {
            [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
            public int Compare(FloatingObjectInfo x, FloatingObjectInfo y)
            {
                return x.rect.Bottom.CompareTo(y.rect.Bottom);               
            }
        }
    }
}
