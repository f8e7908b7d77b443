/*
 * Handles dragging group headers to new places in a band's header order. BeginDrag decides whether
 * a drag may start, gathers the groups being dragged into the inherited dragItems list and records
 * the column scroll region under the cursor. IsDropValid and Drop both build a temporary copy of
 * the band's ordered group headers with the dragged groups moved beside the drop target.
 * IsDropValid uses that copy to reject moves that change no visible position. Drop turns it into
 * cloned groups carrying their new positions, raises the before and after events around applying
 * the order to the band, and CleanUp clears the temporary collections after each use.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Design;
using System.ComponentModel.Design;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;

using Infragistics.Shared;
using Infragistics.Win.Layout;
namespace Infragistics.Win.UltraWinGrid
{
    internal class DragStrategyGroup : DragStrategy
    {
        internal DragStrategyGroup(UltraGridBand band, UltraGrid grid)
            : base(band, grid)
        {
        }

        /// <summary>
        /// Returns whether dragging may proceed. The drag list is only built when moving is
        /// allowed, but the scroll region is recorded either way.
        /// </summary>
        internal override bool BeginDrag(HeaderBase headerItem)
        {
            // don't start the drag action.  handle the scenario where dragging is not enabled.
            bool allowDragDrop = true;

            AllowGroupMoving allowGroupMoving = band.AllowGroupMovingResolved;
            // In design mode groups can be moved even when AllowGroupMovingResolved is NotAllowed.
            if (AllowGroupMoving.NotAllowed == allowGroupMoving && band.Layout.Grid.DesignMode == false)
                allowDragDrop = false;

            if (allowDragDrop)
                this.CreateDragItemsList(headerItem);

            // Cursor.Position is in screen coordinates, so it is converted to the grid's client
            // space before the column scroll region is looked up by its X coordinate.
            Point gridLoc = grid.EditorContainerControl.PointToClient(Cursor.Position);
            ColScrollRegionsCollection scrollRegions = this.grid.DisplayLayout.GetColScrollRegions(false);
            this.csr = scrollRegions.GetRegionFromOrigin(gridLoc.X);
            // Drop refuses to do anything while this flag is false.
            this.sameCSR = true;

            return allowDragDrop;
        }

        /// <summary>
        /// A single dragged group is only a valid drop when the target resolves to a group header
        /// and the resulting order actually changes a visible position. For example, with groups A,
        /// B, C, dropping B before C leaves A, B, C unchanged, so the drop is rejected.
        /// </summary>
        internal override bool IsDropValid(Point mouseLoc, DropLocationInfo dropLocationInfo, Rectangle itemBounds )
        {
            // more than one item is valid
            if (this.GetItemCount() > 1)
                return true;

            GroupHeader dropGroupHeader = null;
            
            // A column target and a group target both resolve to the group header stored on
            // dropLocationInfo; any other target is invalid.
            if (dropLocationInfo.IsDropTargetColumn)
            {
                dropGroupHeader = dropLocationInfo.GroupHeader;
            }
            else if (dropLocationInfo.IsDropTargetGroup)
            {
                dropGroupHeader = dropLocationInfo.GroupHeader;
            }
            else
            {
                return false;
            }

            if (dropGroupHeader == null)
                return false;

            // Refreshes dropLocationInfo before its GroupHeader and DropLocation are read below.
            GetDropLocation(dropLocationInfo, mouseLoc, itemBounds);

            int newDropPos = -1;
            List<HeaderBase> groups = CreateNewOrderedGroupHeaders(dropLocationInfo.GroupHeader, dropLocationInfo.DropLocation, ref newDropPos);
            if (groups == null)
                return false;

            bool same = CompareVisiblePositions(groups, this.dragItems);
            // The ordered copy is only needed for the comparison, so it is cleared before
            // returning.
            CleanUp(groups, null);
            
            return !same;
        }


        internal override bool Drop(Point point, DropLocationInfo dropLocationInfo, Rectangle itemBounds)
        {
            if ( this.sameCSR == false )
                return false;

            // Only drop targets whose SelectChangeType is Group are processed; any other target
            // falls through and still returns true without reordering anything.
            GridItemBase dropItem = dropLocationInfo.GridItem as GridItemBase;
            if (dropItem != null)
            {
                SelectChange dropChangeType = dropItem.SelectChangeType;
                if (SelectChange.Group == dropChangeType)
                {
                    GroupHeader dropGroupHeader = dropItem as GroupHeader;
                    if (null != dropGroupHeader)
                    {
                        // This GetDropLocation is needed because when drop scrolling happens, DropPosition is nearly impossible to compute since
                        // at drop time, the window has already made a quantum jump. DropLocation computes the information the drag-drop window
                        // would have reported had the scroll not happened. This is not necessary for column dropping because DropPosition is never
                        // used.
                        this.GetDropLocation(dropLocationInfo, point, itemBounds);

                        int newDropPos = -1;
                        // The moved-groups clone is built before the null checks, which works
                        // because CreateMovedGroupsClone returns null when given a null ordered
                        // list. newDropPos stays -1 when no target position was found.
                        List<HeaderBase> orderedGroupsClone = this.CreateNewOrderedGroupHeaders(dropLocationInfo.GroupHeader, dropLocationInfo.DropLocation, ref newDropPos);
                        GroupsCollection movedGroupsClone = CreateMovedGroupsClone(orderedGroupsClone, dropGroupHeader);
                        if (orderedGroupsClone == null || movedGroupsClone == null || -1 == newDropPos)
                        {
                            CleanUp(orderedGroupsClone, movedGroupsClone);
                            return false;
                        }

                        // Listeners receive the cloned groups, which already carry their new
                        // visible positions and fixed state. Cancelling leaves the band untouched.
                        BeforeGroupPosChangedEventArgs beforeArgs = new BeforeGroupPosChangedEventArgs(PosChanged.Moved, DragStrategy.ToGroupHeaderArray(movedGroupsClone.All));
                        this.grid.FireBeforeGroupPosChanged(beforeArgs);
                        
                        if (beforeArgs.Cancel)
                        {
                            CleanUp(orderedGroupsClone, movedGroupsClone);
                            return false;
                        }

                        // This is the only step that changes the band's real group order.
                        this.band.SetOrderedGroups(orderedGroupsClone, DragStrategy.ToHeaderArray(movedGroupsClone));
                        GroupsCollection movedGroups = new GroupsCollection(this.band);

                        // Each clone is mapped back to the group it was cloned from so the
                        // after-event reports the real groups. Exceptions are swallowed, so
                        // movedGroups may be only partly filled.
                        try
                        {
                            for (int i = 0; i < movedGroupsClone.Count; i++)
                            {
                                movedGroups.Add(movedGroupsClone[i].GetClonedFromGroup());
                            }
                        }
                        catch (Exception)
                        {
                        }

                        // Falls back to the cloned groups when the real groups cannot be turned
                        // into a header array.
                        AfterGroupPosChangedEventArgs args = new AfterGroupPosChangedEventArgs(PosChanged.Moved,
                            DragStrategy.ToGroupHeaderArray(DragStrategy.ToGroupHeaderArray(movedGroups.All) == null ? movedGroupsClone.All : movedGroups.All));

                        this.grid.FireAfterGroupPosChanged(args);
                        // Clears the temporary collections after the after-event has fired, so
                        // listeners still see the groups while it runs.
                        CleanUp(orderedGroupsClone, movedGroupsClone);
                        if (movedGroups != null)
                            movedGroups.ClearClonedGroups();
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Drag items are the selected groups, taken in the band's header order. If no group is
        /// selected, the pressed header is dragged alone. The method returns false only when
        /// nothing is selected and the pressed header is not a group.
        /// </summary>
        internal override bool CreateDragItemsList(HeaderBase headerItem)
        {
            this.dragItems.Clear();

            HeadersCollection headers = this.band.OrderedHeaders;
            if (headers != null)
            {
                for (int i = 0; i < headers.Count; i++)
                {
                    HeaderBase header = headers[i];
                    if (header.IsGroup)
                    {
                        GroupHeader groupHeader = header as GroupHeader;
                        if (null != groupHeader && groupHeader.Selected)
                            this.dragItems.Add(groupHeader);
                    }
                }
            }

            if (this.dragItems.Count == 0)
            {
                GroupHeader groupHeader = headerItem as GroupHeader;
                if (null == groupHeader)
                    return false;
                
                this.dragItems.Add(groupHeader);
            }

            return true;
        }

        /// <summary>
        /// Restricts this strategy to group items; a null item is never valid.
        /// </summary>
        protected override bool IsGridItemValid(GridItemBase gridItem)
        {
            if (null != gridItem)
            {
                return SelectChange.Group == gridItem.SelectChangeType;
            }

            return false;
        }
 
        /// <summary>
        /// Works on a copy of the band's ordered group headers. The dragged headers are removed,
        /// the target's index is found, and the dragged headers are inserted there in their
        /// original order. For example, with order A, B, C, D, dragging B and D After A leaves A, C
        /// after removal; A is at index 0, After makes it 1, and inserting gives A, B, D, C with
        /// newDropPos set to 1.
        /// </summary>
        internal List<HeaderBase> CreateNewOrderedGroupHeaders(GroupHeader dropGroupHeader, DropLocation dropLocation, ref int newDropPos)
        {
            List<HeaderBase> orderedGroupHeadersClone = this.band.GetOrderedGroupHeadersClone();
            if (orderedGroupHeadersClone != null)
            {
                // remove the items from the clone collection
                for (int i = 0; i < this.dragItems.Count; i++)
                {
                    try
                    {
                        orderedGroupHeadersClone.Remove(dragItems[i]);
                    }
                    catch (Exception)
                    {
                    }
                }

                // determine the drop position
                int dropGroupHeaderPos = -1;
                // j always equals i here, so dropGroupHeaderPos is simply the target's index in
                // the reduced list.
                int j = 0;
                for (int i = 0; i < orderedGroupHeadersClone.Count; j++, i++)
                {
                    if (orderedGroupHeadersClone[i] == dropGroupHeader)
                    {
                        dropGroupHeaderPos = j;
                        break;
                    }
                }

                // The target is missing, for example when it is one of the dragged groups and was
                // removed above. The dragged items are appended back before the copy is cleared,
                // null is returned and newDropPos is left unchanged.
                if (-1 == dropGroupHeaderPos)
                {
                    for (int i = 0; i < this.dragItems.Count; i++)
                    {
                        orderedGroupHeadersClone.Add(this.dragItems[i]);
                    }

                    CleanUp(orderedGroupHeadersClone, null);
                    return null;
                }

                if (DropLocation.After == dropLocation)
                    dropGroupHeaderPos++;

                int dropPos = dropGroupHeaderPos;
                for (int i = 0; i < this.dragItems.Count; i++)
                {
                    orderedGroupHeadersClone.Insert(dropPos++, this.dragItems[i]);
                }

                // for now set this to the position taking the factoring the dragItems. this is the only value computed with
                // the base lookup. next we will iterate the collection and set the VP for each group
                newDropPos = dropGroupHeaderPos;
            }

            return orderedGroupHeadersClone;
        }

        /// <summary>
        /// For each dragged group header, builds a Moved clone of its group whose visible position
        /// is read from the new order. Each clone takes its fixed state from the drop group: fixed
        /// clones also copy the drop group's FixOnRight, and unfixed clones are set not fixed. When
        /// dropGroup is null, the clone keeps the fixed state it was cloned with.
        /// </summary>
        internal GroupsCollection CreateMovedGroupsClone(List<HeaderBase> orderedGroupHeadersClone, GroupHeader dropGroup)
        {
            if (orderedGroupHeadersClone == null)
                return null;

            GroupsCollection movedGroupHeaders = new GroupsCollection(this.band);
            if (movedGroupHeaders != null)
            {
                UltraGridGroup group = null;
                for (int i = 0; i < dragItems.Count; i++)
                {
                    PositionInfo vpInfo = new PositionInfo();
                    GroupHeader groupHeader = dragItems[i] as GroupHeader;
                    if (null != groupHeader)
                    {
                        UltraGridGroup ultraGroup = groupHeader.Group as UltraGridGroup;
                        group = ultraGroup.Clone(PosChanged.Moved, false);
                        // The new visible position is stored as a short.
                        vpInfo.VisiblePos = (short)DragStrategy.GetNewVisiblePos(groupHeader, orderedGroupHeadersClone);
                        group.SetPositionInfo(vpInfo);
                        if (group != null)
                        {
                            movedGroupHeaders.Add(group);

                            // apply the fixed location to the clone from the dropgroup
                            if (null != dropGroup && null != group.Header)
                            {
                                if (dropGroup.FixedResolved)
                                {
                                    group.Header.InternalSetFixed(true);
                                    group.Header.InternalSetFixOnRight(dropGroup.FixOnRight);
                                }
                                else
                                {
                                    group.Header.InternalSetFixed(false);
                                }
                            }
                        }
                   
                        // Reset so a header that is not a GroupHeader cannot reuse the previous
                        // clone.
                        group = null;
                    }
                }
            }

            return movedGroupHeaders;
        }

        /// <summary>
        /// Accepts null for either argument. Clearing the ordered list only empties the temporary
        /// copy, and the moved collection is released through ClearClonedGroups.
        /// </summary>
        internal static void CleanUp(List<HeaderBase> orderedGroupsClone, GroupsCollection movedGroups)
        {
            if (orderedGroupsClone != null)
            {
                orderedGroupsClone.Clear();
            }

            if (movedGroups != null)
            {
                movedGroups.ClearClonedGroups();
            }
        }
    }
}
