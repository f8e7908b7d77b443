/*
 * Attaches a tooltip item to a UI element and supplies, at display time, the resolved title of the
 * text node found under that element. SetToolTipItem decides from the element's embeddable
 * ancestor whether any item is attached. GetToolTipInfo then looks up the node through
 * FormattedTextUIStateInfo.GetNode each time, so the text follows the node's current title.
 */
using Infragistics.Win;

namespace Infragistics.Win.FormattedLinkLabel
{
    internal class NodeToolTipItem : IToolTipItem
    {

        #region Constructor (Private)

        private NodeToolTipItem() { }

        #endregion //Constructor (Private)

        #region SetToolTipItem (static)

        internal static void SetToolTipItem(UIElement elem)
        {
            // An item already on the element is kept and reattached rather than replaced by a new
            // one.
            NodeToolTipItem nodeToolTipItem = elem.ToolTipItem as NodeToolTipItem;

            // Clearing first means each early return below leaves the element without a tooltip
            // item.
            elem.ToolTipItem = null;
            // Don't display the tooltip if the owning editor says to hide it
            //
            EmbeddableUIElementBase embeddableElem =
                (EmbeddableUIElementBase)elem.GetAncestor(typeof(EmbeddableUIElementBase));

            if (embeddableElem != null && embeddableElem.IsToolTip)
                return;

            FormattedLinkEditor formattedLinkEditor =
                embeddableElem != null ? embeddableElem.Editor as FormattedLinkEditor : null;

            // Only an explicit False hides title tooltips; other values fall through and attach
            // the item.
            if (formattedLinkEditor != null &&
                DefaultableBoolean.False == formattedLinkEditor.ShowTitleToolTips)
                return;

            if (nodeToolTipItem == null)
                nodeToolTipItem = new NodeToolTipItem();

            elem.ToolTipItem = nodeToolTipItem;
        }
        #endregion //SetToolTipItem (static)

        #region GetToolTip (private static)

        private static string GetToolTip(UIElement elem)
        {
            NodeBase node = elem == null ? null : FormattedTextUIStateInfo.GetNode(elem);

            return node == null ? null : node.TitleResolved;
        }
        #endregion //GetToolTip

        #region HasToolTip

        internal static bool HasToolTip(UIElement elem)
        {
            string s = GetToolTip(elem);

            // Both a null and an empty title count as no tooltip.
            return s != null && s.Length > 0;
        }
        #endregion //HasToolTip

        #region IToolTipItem Implementation

        ToolTipInfo IToolTipItem.GetToolTipInfo(System.Drawing.Point mousePosition, 
            UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault)
        {
            string s = GetToolTip(element);

            // With no title the default info is returned unchanged; otherwise the title becomes
            // its text and showing it waits for mouse hover.
            if (s != null && s.Length > 0)
            {
                toolTipInfoDefault.ToolTipText = s;
                toolTipInfoDefault.DelayUntilMouseHover = true;
            }

            return toolTipInfoDefault;

        }

        #endregion //IToolTipItem Implementation
    }
}
