/*
 * Supplies one shared comparer that orders tools by Index, largest first. Identical references
 * compare equal, and a null tool sorts ahead of any non-null one.
 */
using System;

using System.Collections;

namespace Infragistics.Win.UltraWinToolbars
{
    public abstract partial class ToolBase : Infragistics.Shared.KeyedSubObjectBase, IComparable, IKeyTipProvider, IProcessMnemonic
    {
        #region ToolIndexComparer Class

        internal class ToolIndexComparer : System.Collections.Generic.IComparer<ToolBase>
        {
            #region Member Vars

            /// <summary>
            /// Created once when the type is initialized. The private constructor leaves Instance
            /// as the only way to get a comparer.
            /// </summary>
            private static System.Collections.Generic.IComparer<ToolBase> instance = new ToolIndexComparer();

            #endregion // Member Vars

            #region Constructor

            private ToolIndexComparer()
            {
            }

            #endregion // Constructor

            #region Properties

            internal static System.Collections.Generic.IComparer<ToolBase> Instance
            {
                get { return ToolBase.ToolIndexComparer.instance; }
            }

            #endregion // Properties

            #region IComparer<ToolBase>Members

            int System.Collections.Generic.IComparer<ToolBase>.Compare(ToolBase toolx, ToolBase tooly)
            {
                if (object.ReferenceEquals(toolx, tooly))
                    return 0;
                if (toolx == null)
                    return -1;
                if (tooly == null)
                    return 1;

                // Returns -1, putting toolx first, whenever its Index is at least tooly's. With
                // toolx.Index 5 and tooly.Index 2, toolx sorts before tooly, which gives
                // descending order.
                if (tooly.Index <= toolx.Index)
                    return -1;
                return 1;
            }
            #endregion
        }

        #endregion // ToolIndexComparer Class
    }
}
