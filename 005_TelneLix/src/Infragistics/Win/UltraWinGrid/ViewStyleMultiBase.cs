/*
 * Provides the shared base for view styles that show several bands at once. Child rows and rows in
 * sibling bands count when deciding which row is last.
 */
namespace Infragistics.Win.UltraWinGrid
{
    using Infragistics.Win.Design;
    using Infragistics.Win.Misc;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal abstract class ViewStyleMultiBase : ViewStyleBase
    {
        internal ViewStyleMultiBase(UltraGridLayout layout) : base(layout)
        {
        }

        /// <summary>
        /// A row is last only if it has no next sibling, no expanded child and no row in a next
        /// sibling band. No ancestor may have a next sibling or a row in a next sibling band
        /// either.
        /// </summary>
        internal override bool IsLastRow(UltraGridRow row)
        {
            if ((row.HasNextSibling(false, true, IncludeRowTypes.SpecialRows) || (row.Expanded && row.HasChild(true, IncludeRowTypes.SpecialRows))) || row.HasSiblingInNextSiblingBand(true))
            {
                return false;
            }
            for (UltraGridRow row2 = row.ParentRow; row2 != null; row2 = row2.ParentRow)
            {
                if (row2.HasNextSibling(false, true, IncludeRowTypes.SpecialRows) || row2.HasSiblingInNextSiblingBand(true))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Starts from the base class's last row and follows GetNextVisibleRow to the end. It
        /// returns null when the base returns null.
        /// </summary>
        internal override UltraGridRow LastRow
        {
            get
            {
                UltraGridRow row = null;
                UltraGridRow lastRow = base.LastRow;
                while (lastRow != null)
                {
                    row = lastRow;
                    lastRow = lastRow.GetNextVisibleRow();
                }
                return row;
            }
        }

        internal override bool IsMultiBandDisplay
        {
            get
            {
                return true;
            }
        }
    }
}
