/*
 * Subclass of ItemBase that adds nothing and passes its node, size, item info and by-reference
 * positioning info to the base constructor.
 */
#region Using directives

using Infragistics.Shared;
#endregion //Using directives

namespace Infragistics.Win.FormattedLinkLabel
{
    internal class BlockItem : ItemBase
    {
        internal BlockItem(NodeBase node, System.Drawing.Size size, object itemInfo, ref PositionElementsInfo info)
            : base(node, size, itemInfo, ref info)
        {
        }
    }
}
