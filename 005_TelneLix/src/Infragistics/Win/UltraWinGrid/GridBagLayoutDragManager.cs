/*
 * Gives a grid bag layout drag engine the grid data it needs while a column or group header is
 * moved, or a header or cell span is resized. Each manager wraps one column or group and a drag
 * type. The drag type decides whether headers or content layout items stand for columns and
 * groups, and which container element type the drag takes place in. Read members snapshot the
 * band's resolved origins and spans and find the UI elements under the cursor. Write members
 * (SetResolvedGCs, SetSpanGC) copy constraints back into each RowLayoutColumnInfo, raise the
 * grid's Before/After events and dirty the band's cached layout. SetSpanGC snapshots every info
 * first so that a cancelled event can restore it.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Encapsulates the IGridBagLayoutDragManager implementation required to support drag/drop in a grid bag layout.
    /// </summary>
    public class GridBagLayoutDragManager : IGridBagLayoutDragManager
    {
        /// <summary>
        /// The kind of drag operation.
        /// </summary>
        public enum GridBagLayoutDragType
        {
            /// <summary>A header is being repositioned.</summary>
            HeaderReposition,
            /// <summary>The span of a header is being resized.</summary>
            HeaderSpanResize,
            /// <summary>The span of a cell is being resized.</summary>
            CellSpanResize
        }

        /// <summary>
        /// The column or group the manager was built for. It is set once in the constructor, which
        /// rejects null. Band, Grid, UIElement and every layout item lookup are derived from it on
        /// each access.
        /// </summary>
        private IProvideRowLayoutColumnInfo itemBeingDragged = null;
        /// <summary>
        /// Picks header layout items or content layout items (see GetLayoutItem). It also picks
        /// between the header area and the cell area as the container element type.
        /// </summary>
        private GridBagLayoutDragManager.GridBagLayoutDragType dragType;

        internal bool isGroupByButtonBeingDragged = false;

        /// <summary>
        /// Holds a copy of every group's and column's RowLayoutColumnInfo, keyed by the group or
        /// column object. CacheRowLayoutInfo fills it inside SetSpanGC, and it is set back to null
        /// once the BeforeRowLayoutItemResized event has been handled.
        /// </summary>
        private Hashtable cachedRowLayoutInfo = null;

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="columnBeingDragged">instance of UltraGridColumn that is being dragged; if user later tries to drag an instance of a group,
        /// programmer will need to author a different IDragManager</param>
		public GridBagLayoutDragManager( UltraGridColumn columnBeingDragged )
			: this( columnBeingDragged, GridBagLayoutDragType.HeaderReposition )
		{
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="columnBeingDragged">instance of UltraGridColumn that is being dragged; if user later tries to drag an instance of a group,
        /// programmer will need to author a different IDragManager</param>
        /// <param name="dragType">type of drag</param>
		public GridBagLayoutDragManager( UltraGridColumn columnBeingDragged, GridBagLayoutDragManager.GridBagLayoutDragType dragType )
            : this( (IProvideRowLayoutColumnInfo)columnBeingDragged, dragType )
        {
        }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="groupBeingDragged">instance of UltraGridGroup that is being dragged</param>
		public GridBagLayoutDragManager(UltraGridGroup groupBeingDragged)
			: this(groupBeingDragged, GridBagLayoutDragType.HeaderReposition)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="groupBeingDragged">instance of UltraGridGroup that is being dragged</param>
		/// <param name="dragType">type of drag</param>
		public GridBagLayoutDragManager(UltraGridGroup groupBeingDragged, GridBagLayoutDragManager.GridBagLayoutDragType dragType)
			: this((IProvideRowLayoutColumnInfo)groupBeingDragged, dragType)
		{
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="itemBeingDragged">instance of UltraGridColumn or UltraGridGroup that is being dragged</param>
        /// <param name="dragType">type of drag</param>
        internal GridBagLayoutDragManager( IProvideRowLayoutColumnInfo itemBeingDragged, GridBagLayoutDragManager.GridBagLayoutDragType dragType )
        {
            // The public constructors all funnel into this one, so a null column or group is
            // rejected here before any member dereferences the field.
            if ( itemBeingDragged == null )
            {
                throw new ArgumentNullException( "itemBeingDragged" );
            }

            this.itemBeingDragged = itemBeingDragged;
            this.dragType = dragType;
        }

        #endregion Constructors

        #region IDragManger Implementation

        #region IDragManger.Control

        /// <summary>
        /// Drag coordinates are relative to the grid's editor container control; GetDragElements
        /// converts the mouse position into this control's client coordinates.
        /// </summary>
        System.Windows.Forms.Control IGridBagLayoutDragManager.Control
        {
			get { return this.Grid.EditorContainerControl; }
		}
		
		#endregion // IDragManger.Control

		#region object IDragManger.GetContainerElementContext

		/// <summary>
		/// The dragged item's band is the context that IsPointInValidLayoutArea looks for on a
		/// container element, so only this band's layout area counts as a valid target.
		/// </summary>
		object IGridBagLayoutDragManager.GetContainerElementContext()
        {
            return this.Band;
        }
        
		#endregion // IDragManger.GetContainerElementContext

		#region System.Type IDragManger.GetContainerElementType

		System.Type IGridBagLayoutDragManager.GetContainerElementType()
		{
			return this.GetContainerElementType();
		}

		#region GetContainerElementType

		/// <summary>
        /// Returns the type of the container element.
		/// </summary>
		/// <returns></returns>
		protected virtual System.Type GetContainerElementType()
		{
			return GetContainerElementType( this.itemBeingDragged, this.dragType );
		}

		#endregion // GetContainerElementType
		#endregion // IDragManager.GetContainerElementType

		#region UIElement[] IDragManger.GetLayoutItemElementsFromPoint

		/// <summary>
		/// The point is in control coordinates and is resolved by the protected GetDragElements
		/// overload.
		/// </summary>
		UIElement[] IGridBagLayoutDragManager.GetLayoutItemElementsFromPoint(System.Drawing.Point point)
        {
            return this.GetDragElements(point);
        }
		
		#endregion // IDragManager.GetLayoutItemElementsFromPoint

		#region ILayoutItem IDragManger.GetLayoutItemFromElement

		/// <summary>
		/// Maps an element under the cursor back to the column or group it displays, then to the
		/// layout item that matches the drag type. A column header resolves to its column and a
		/// group header to its group. A cell resolves to its column, and any other element returns
		/// null.
		/// </summary>
		ILayoutItem IGridBagLayoutDragManager.GetLayoutItemFromElement(UIElement element)
		{
			IProvideRowLayoutColumnInfo iProvideRowLayoutColumnInfo = null;

			HeaderUIElement headerElement = element as HeaderUIElement;
			if (headerElement != null)
			{
				ColumnHeader header = headerElement.GetContext() as ColumnHeader;
				if (header != null)
				{
					iProvideRowLayoutColumnInfo = header.GetColumn();
				}
				else
				{
					// A header element whose context is not a ColumnHeader is checked for a
					// GroupHeader context, looked up by type.
					GroupHeader groupHeader = headerElement.GetContext(typeof(GroupHeader)) as GroupHeader;
					if (groupHeader != null)
					{
						iProvideRowLayoutColumnInfo = groupHeader.Group;
					}
				}
			}
			else
			{
				CellUIElementBase cellElement = element as CellUIElementBase;
				if (cellElement != null)
				{
					iProvideRowLayoutColumnInfo = cellElement.GetContext(typeof(UltraGridColumn)) as UltraGridColumn;
				}
			}

			if (iProvideRowLayoutColumnInfo == null)
			{
				return null;
			}

			return this.GetLayoutItem(iProvideRowLayoutColumnInfo);
		}
		
		#endregion // IDragManger.GetLayoutItemFromElement

		#region ILayoutItem IGridBagLayoutDragManager.ItemBeingDragged

		ILayoutItem IGridBagLayoutDragManager.ItemBeingDragged
        {
            get
            {
                // The item is converted on every read. Reposition and header span resize give the
                // header item; cell span resize gives the content item.
                return this.GetLayoutItem(this.itemBeingDragged);
            }
        }
		#endregion // IDragManger.ItemBeingDraged

		#region Hashtable IDragManger.GetResolvedGCs

		Hashtable IGridBagLayoutDragManager.GetResolvedGCs()
		{
			return this.GetResolvedGCs();
		}

		#region GetResolvedGCs

		/// <summary>
        ///  Returns the a <see cref="Hashtable"/> of GridBagConstraints keyed to the ILayoutItems involed in the Grid Bag Layout
        /// including the <see cref="ILayoutItem"/> being dragged.  Note - the <see cref="ILayoutItem"/> is indexed to the grid bag and
        /// cells in a <see cref="GridBagLayoutManager"/>, it is not indexed to location within certain groups.
		/// </summary>
		/// <returns></returns>
		protected virtual Hashtable GetResolvedGCs()
        {
            // The band comes from the dragged item. Without one there is nothing to resolve, and
            // callers get null.
            if (this.Band == null)
                return null;

            object hashKey = null;

			RowLayoutColumnInfo rowLayoutColumnInfo = null;
			UltraGridColumn[] visibleColumns = this.GetVisibleColumns();
            // The initial capacity is the visible column count, with load factor 1. Groups added
            // in group layout simply make the table grow.
            Hashtable returnVal = new Hashtable( visibleColumns.Length, 1 );

            // In group layout, groups occupy grid bag cells as well, so their resolved constraints
            // are added too, keyed by each group's layout item.
            if ( this.Band.RowLayoutStyle == RowLayoutStyle.GroupLayout )
            {
                UltraGridGroup[] visibleGroups = this.GetVisibleGroups();

                for ( int i = 0; i < visibleGroups.Length; i++ )
                {
                    UltraGridGroup group = visibleGroups[i];
                    hashKey = this.GetLayoutItem( group );
                    rowLayoutColumnInfo = group.RowLayoutGroupInfo;    
                    returnVal[ hashKey ] = new GridBagConstraint( rowLayoutColumnInfo.OriginXResolved
                        , rowLayoutColumnInfo.OriginYResolved
                        , rowLayoutColumnInfo.SpanXResolved
                        , rowLayoutColumnInfo.SpanYResolved
                        );
                }
            }

            for ( int i = 0; i < visibleColumns.Length; i++ )
            {
                UltraGridColumn column = visibleColumns[ i ];
                // Keys come from GetLayoutItem: content items under CellSpanResize, header items
                // otherwise. SetSpanGC and SetResolvedGCs index the table with items of the same
                // kind.
                hashKey = this.GetLayoutItem( column );
                rowLayoutColumnInfo = column.RowLayoutColumnInfo;

                returnVal[ hashKey ] = new GridBagConstraint( rowLayoutColumnInfo.OriginXResolved
                    , rowLayoutColumnInfo.OriginYResolved
                    , rowLayoutColumnInfo.SpanXResolved
                    , rowLayoutColumnInfo.SpanYResolved
                    );
            }

            //	If the item being dragged didn't come through in the visible items
            //	(for example, group-by row), make sure it gets into hash. Otherwise,
            //	the 'setSpanGC' method below will fail.
            hashKey = this.GetLayoutItem( this.itemBeingDragged );
            if ( returnVal.ContainsKey( hashKey ) == false )
            {
                // The dragged item's own info supplies its entry when it was not among the visible
                // groups or columns.
                rowLayoutColumnInfo = this.itemBeingDragged.RowLayoutColumnInfo;
                returnVal[hashKey] = new GridBagConstraint( rowLayoutColumnInfo.OriginXResolved,
                    rowLayoutColumnInfo.OriginYResolved,
                    rowLayoutColumnInfo.SpanXResolved,
                    rowLayoutColumnInfo.SpanYResolved );
            }

            return returnVal;
        }

		#endregion // GetResolvedGCs
		#endregion // IDragManger.GetResolvedGCs

		#region SetResolvedGCs

		/// <summary>
		/// Commits the constraints a reposition drag produced. It copies the dragged item's current
		/// info, applies its new constraint and raises Before*PosChanged. On cancel it restores the
		/// copy and returns without touching other items. Otherwise it writes the whole table back
		/// and raises After*PosChanged.
		/// </summary>
		void IGridBagLayoutDragManager.SetResolvedGCs( Hashtable hash, ILayoutGroup newGroup )
        {
            UltraGrid grid = this.Grid as UltraGrid;
            UltraGridColumn column = this.itemBeingDragged as UltraGridColumn;
            UltraGridGroup group = this.itemBeingDragged as UltraGridGroup;

            // If the dragged item is neither a column nor a group but is a layout child item, its
            // associated group is used, so the group events can still be raised for it.
            if ( column == null && group == null )
            {
                ILayoutChildItem child = ( this.itemBeingDragged as ILayoutChildItem );
                group = child == null ? null : child.AssociatedGroup as UltraGridGroup;
            }

            UltraGridGroup newGroupForGroup = null;
            bool setGroup = false;	//	Only set layout group dirty if we are really changing groups.

            // If the band's grid is not an UltraGrid, no events are raised and the table is
            // applied directly by SetResolvedGCsInternal.
            if ( this.itemBeingDragged != null && grid != null )
            {
                RowLayoutColumnInfo oldRowLayoutColumnInfo;

                // A fresh info bound to the same column or group takes a copy of the current
                // values; it is what a cancelled event restores.
                if (column != null)
                    oldRowLayoutColumnInfo = new RowLayoutColumnInfo(column);
                else
                {
                    Debug.Assert(group != null, "group is null!");
                    oldRowLayoutColumnInfo = new RowLayoutColumnInfo(group);
                }

                oldRowLayoutColumnInfo.InitializeFrom ( this.itemBeingDragged.RowLayoutColumnInfo );

                ILayoutItem itemBeingDragged = this.GetLayoutItem( this.itemBeingDragged );
                GridBagConstraint constraint = (GridBagConstraint)hash[ itemBeingDragged ];

                // The dragged item's new constraint is written before the Before event is raised,
                // so handlers reading its info see the proposed position.
                this.itemBeingDragged.RowLayoutColumnInfo.Initialize( constraint.OriginX, constraint.OriginY, constraint.SpanX, constraint.SpanY );

                // The parent group changes only when the engine passes a group other than the
                // dragged item's current ParentGroup. If that group is not an UltraGridGroup
                // (GetGroupFromPoint can return the band), newGroupForGroup stays null.
                // SetResolvedGCsInternal then sets the parent group to null.
                if ( newGroup != null )
                {
                    ILayoutChildItem draggedItemAsChild = ( ( IGridBagLayoutDragManager ) this ).ItemBeingDragged as ILayoutChildItem;
                    if ( draggedItemAsChild != null && draggedItemAsChild.ParentGroup != newGroup )
                    {
                        newGroupForGroup = newGroup as UltraGridGroup;
                        setGroup = true;    //	Only set layout group dirty if we are really changing groups.
                    }
                }
                
                if (column != null)
                {
					// Column drags raise the column position events with the column's header as
					// the only affected header.
					BeforeColPosChangedEventArgs e = new BeforeColPosChangedEventArgs( PosChanged.Moved, new ColumnHeader[] { column.Header } );
					grid.FireBeforeColPosChanged(e);

					if ( e.Cancel )
					{
						this.itemBeingDragged.RowLayoutColumnInfo.InitializeFrom ( oldRowLayoutColumnInfo );
						return; // this will prevent reset in EndDrag
					}
                }
				else
				{
					// Any drag that is not a column drag raises the group position events for the
					// group's header.
					BeforeGroupPosChangedEventArgs e = new BeforeGroupPosChangedEventArgs( PosChanged.Moved, new GroupHeader[] { group.Header } );
					grid.FireBeforeGroupPosChanged( e );

					if ( e.Cancel )
					{
						this.itemBeingDragged.RowLayoutColumnInfo.InitializeFrom ( oldRowLayoutColumnInfo );
						return; // this will prevent reset in EndDrag
					}
				}
            }

            // This point is reached only when no Before event was cancelled. Every entry in the
            // table, not just the dragged item's, is written back here.
            this.SetResolvedGCsInternal( hash, newGroupForGroup, setGroup );

            if ( this.itemBeingDragged != null && grid != null )
            {
                // The After event is raised only after all constraints and the band's cached
                // layout have been updated.
                if (column != null)
				{
					AfterColPosChangedEventArgs e = new AfterColPosChangedEventArgs( PosChanged.Moved, new ColumnHeader[] { column.Header } );
					grid.FireAfterColPosChanged( e );
				}
				else
				{
					AfterGroupPosChangedEventArgs e = new AfterGroupPosChangedEventArgs( PosChanged.Moved, new GroupHeader[] { group.Header } );
					grid.FireAfterGroupPosChanged( e );
				}
            }
        }

		#endregion // SetResolvedGCs

		#region ILayoutItem[] IGridBagLayoutDragManager.GetVisibleLayoutItems()
		
		ILayoutItem[] IGridBagLayoutDragManager.GetVisibleLayoutItems()
        {
            // Groups (in group layout only) come before columns. Each is converted to the layout
            // item that matches the drag type.
            List< ILayoutItem > returnVal = new List< ILayoutItem >( this.Band.Columns.Count );
            if ( this.Band.RowLayoutStyle == RowLayoutStyle.GroupLayout )
            {
                for ( int i = 0; i < this.Band.Groups.Count; i++ )
                {
                    UltraGridGroup group = this.Band.Groups[ i ];
                    // The dragged item is compared by reference and included even when it is
                    // hidden, so the engine always finds it among the items it rearranges.
                    if ( itemBeingDragged == group
                        || group.IsVisibleInLayout )
                    {
						returnVal.Add( this.GetLayoutItem( group ) );
                    }
                }
            }

            for ( int i = 0; i < this.Band.Columns.Count; i++ )
            {
                UltraGridColumn column = this.Band.Columns[ i ];
                if ( itemBeingDragged == column || column.IsVisibleInLayout )
                {
                    returnVal.Add( this.GetLayoutItem( column ) );
                }
            }

            return returnVal.ToArray();
        }

        #endregion // IGridBagLayoutDragManager.GetVisibleLayoutItems

		#region void  IGridBagLayoutDragManager.GetDragItemSpans( out int spanX, out int spanY )

		void IGridBagLayoutDragManager.GetDragItemSpans( out int spanX, out int spanY )
        {
            // Reports the resolved spans computed by the layout, not the explicit SpanX/SpanY that
            // SetConstraintsOfDragItem writes.
            RowLayoutColumnInfo rowLayoutColumnInfo = this.GetDragItemRowLayoutColumnInfo();
            spanX = rowLayoutColumnInfo.SpanXResolved;
            spanY = rowLayoutColumnInfo.SpanYResolved;
        }

        #endregion // IGridBagLayoutDragManager.GetDragItemSpans

		#region IGridBagLayoutDragManager.GetLayoutItemDimensions

		Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection IGridBagLayoutDragManager.GetLayoutItemDimensions( Infragistics.Win.Layout.ILayoutContainer layoutContainer, object containerContext )
        {
			return this.GetLayoutItemDimensions( layoutContainer, containerContext );
        }


		#region GetLayoutItemDimensions

		/// <summary>
        /// Returns the collection of <see cref="GridBagLayoutItemDimensionsCollection"/> for the associated <see cref="UltraGridBand"/>.
		/// </summary>
		/// <param name="layoutContainer"></param>
		/// <param name="containerContext"></param>
		/// <returns></returns>
		protected virtual GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions( Infragistics.Win.Layout.ILayoutContainer layoutContainer, object containerContext )
		{
			if ( this.Band == null )
				return null;

			GridBagLayoutManager layoutManager = null;

			//if there are two areas of headers and cells
			if ( this.AreColumnHeadersInSeparateArea &&
				this.dragType != GridBagLayoutDragManager.GridBagLayoutDragType.CellSpanResize )
			{
				layoutManager = this.Band.HeaderLayoutManager as GridBagLayoutManager;
			}
			else
			{
				layoutManager = this.CellAreaLayoutManager;
			}

			return layoutManager.GetLayoutItemDimensions( layoutContainer, null );
		}

        #endregion // GetLayoutItemDimensions

		#endregion // IGridBagLayoutDragManager.GetLayoutItemDimensions

		#region System.Drawing.Rectangle IDragManger.GetLayoutContainerRect

		System.Drawing.Rectangle IGridBagLayoutDragManager.GetLayoutContainerRect( UIElement layoutContainerElement)
        {
            // Each container kind supplies its own row layout rectangle, while a card label area
            // uses its whole Rect. Any other element gives Rectangle.Empty.
            if ( layoutContainerElement is RowCellAreaUIElement )
                return ((RowCellAreaUIElement)layoutContainerElement).GetRowLayoutAreaRect();

            if ( layoutContainerElement is BandHeadersUIElement )
                return ((BandHeadersUIElement)layoutContainerElement).GetRowLayoutAreaRect();
            
            if (layoutContainerElement is CardLabelAreaUIElement)
                return layoutContainerElement.Rect;
            
            return Rectangle.Empty;
        }
		
		#endregion // IDragManger.GetLayoutContainerRect

		#region System.Drawing.Size IDragManger.GetPreferredSize

		System.Drawing.Size IGridBagLayoutDragManager.GetPreferredSize( ILayoutItem layoutItem )
        {
            Size preferredSize = layoutItem.PreferredSize;

            // When labels share the cell area, the item's preferred size grows to include its
            // label. Side labels add width and take the larger height; top and bottom labels add
            // height and take the larger width. Example: item 100x20 with a Left label of 60x25
            // gives 160x25. Other label positions leave the size as it is.
            if ( ! this.AreColumnHeadersInSeparateArea )
            {
				IProvideRowLayoutColumnInfo iProvideRowLayoutColumnInfo = layoutItem as IProvideRowLayoutColumnInfo;

				LabelPosition posResolved = iProvideRowLayoutColumnInfo.RowLayoutColumnInfo.LabelPositionResolved;

				// Columns and group layout items take their header size as the label size; other
				// items, such as headers, use their own preferred size.
				Size preferredLabelSize = layoutItem is UltraGridColumn || layoutItem is GroupLayoutItemBase
					? iProvideRowLayoutColumnInfo.PreferredHeaderSize
					: iProvideRowLayoutColumnInfo.PreferredSize;

                if ( LabelPosition.Left == posResolved || LabelPosition.Right == posResolved )
                {
                    preferredSize.Width += preferredLabelSize.Width;					
                    preferredSize.Height = Math.Max( preferredSize.Height, preferredLabelSize.Height );
                }
                else if ( LabelPosition.Top == posResolved || LabelPosition.Bottom == posResolved )
                {
                    preferredSize.Height += preferredLabelSize.Height;					
                    preferredSize.Width = Math.Max( preferredSize.Width, preferredLabelSize.Width );					
                }
            }

            return preferredSize;
        }

		#endregion // IDragManger.GetPreferredSize

		#region void IDragManger.SetConstraintsOfDragItem

		void IGridBagLayoutDragManager.SetConstraintsOfDragItem( GridBagConstraint newConstraint )
        {
            // Writes explicit origin and span to the dragged item's info, leaving label span and
            // preferred sizes alone. If no info is found, nothing changes.
            RowLayoutColumnInfo rowLayoutColumnInfo = this.GetDragItemRowLayoutColumnInfo();
            if ( rowLayoutColumnInfo == null )
                return;

            rowLayoutColumnInfo.OriginX = newConstraint.OriginX;
            rowLayoutColumnInfo.OriginY = newConstraint.OriginY;
            rowLayoutColumnInfo.SpanX = newConstraint.SpanX;
            rowLayoutColumnInfo.SpanY = newConstraint.SpanY;
        }
		
		#endregion // IDragManger.SetConstraintsOfDragItem

		#region bool IDragManager.SetSpanGC

		/// <summary>
		/// Applies one span resize to the dragged item. Only the first positive value among
		/// labelSpanX, labelSpanY, spanX and spanY, in that order, is honoured. Negative preferred
		/// size arguments leave that size unchanged. Returns false if nothing changes or the Before
		/// event is cancelled; otherwise it moves overlapping items, writes every constraint back
		/// and returns true.
		/// </summary>
		bool IGridBagLayoutDragManager.SetSpanGC(ILayoutItem itemBeingDragged, int spanX, int spanY, int labelSpanX, int labelSpanY, int preferredLabelWidth, int preferredLabelHeight, int preferredCellWidth, int preferredCellHeight )
        {
			ILayoutItem[] layoutItems = ((IGridBagLayoutDragManager)this).GetVisibleLayoutItems();
            Hashtable resolvedGBCs = ((IGridBagLayoutDragManager)this).GetResolvedGCs();
            // The itemBeingDragged parameter must be a key in the table, that is, the layout item
            // GetLayoutItem gives for this drag type. GetResolvedGCs makes sure the manager's own
            // dragged item is present.
            GridBagConstraint gbc = (GridBagConstraint )resolvedGBCs[ itemBeingDragged ];
            RowLayoutColumnInfo rowLayoutColumnInfo = GetRowLayoutColumnInfo( itemBeingDragged );

            // Every group and column info is copied before any change, so that a cancelled
            // BeforeRowLayoutItemResized can undo label span, preferred size and span changes
            // together.
            this.CacheRowLayoutInfo();
            
            // this is important b/c this forces us to move over to the next cell when autosizing
            bool lastColSpanSizedHorizontally = false;

            int oldSpanX = gbc.SpanX;
            int oldSpanY = gbc.SpanY;
			// An item has a single label span, so horizontal and vertical label resizes both
			// compare against this one value.
			int oldLabelSpanX = rowLayoutColumnInfo.LabelSpan;

            Size newSize = Size.Empty;
            if ( itemBeingDragged is UltraGridColumn )
                newSize = ( (UltraGridColumn) itemBeingDragged ).CellSizeResolved;
            else if ( itemBeingDragged is HeaderBase )
                newSize = ( (HeaderBase) itemBeingDragged ).SizeResolved;

            //	NOTE: The preferred sizes are handled here so that the resize
            //	event is raised only once per change.

            if ( labelSpanX > 0 )
            {	//resizing label span horizontally
                // A label span change adds the same difference to the item's whole span, because
                // the label shares the item's cells. Example: SpanX 4 and LabelSpan 2 with
                // labelSpanX 3 gives SpanX 5 and LabelSpan 3.
                gbc.SpanX += ( labelSpanX - rowLayoutColumnInfo.LabelSpan );
                rowLayoutColumnInfo.LabelSpan = labelSpanX;
                lastColSpanSizedHorizontally = true;
            }
            else if ( labelSpanY > 0 )
            {	//resizing label span vertically
                gbc.SpanY += ( labelSpanY - rowLayoutColumnInfo.LabelSpan );
                rowLayoutColumnInfo.LabelSpan = labelSpanY;
            }
            else if ( spanX > 0 )
            {	//resizing cell span horizontally
                gbc.SpanX = spanX;
                lastColSpanSizedHorizontally = true;
            }
            else if ( spanY > 0 )
            {	//resizing cell span vertically
                gbc.SpanY = spanY;
            }
			// If the spans and label span are unchanged, the method returns false before preferred
			// sizes are touched or any event is raised.
			if ( oldSpanX == gbc.SpanX && oldSpanY == gbc.SpanY && oldLabelSpanX == rowLayoutColumnInfo.LabelSpan )
				return false;

			// Preferred sizes are written before the event, so the event is raised once per change
			// with the final values.
			if ( preferredLabelWidth >= 0 )
				rowLayoutColumnInfo.PreferredLabelSize = new Size( preferredLabelWidth, rowLayoutColumnInfo.PreferredLabelSize.Height );
				
			if ( preferredLabelHeight >= 0 )
				rowLayoutColumnInfo.PreferredLabelSize = new Size( rowLayoutColumnInfo.PreferredLabelSize.Width, preferredLabelHeight );

			if ( preferredCellWidth >= 0 )
				rowLayoutColumnInfo.PreferredCellSize = new Size( preferredCellWidth, rowLayoutColumnInfo.PreferredCellSize.Height );

			if ( preferredCellHeight >= 0 )
				rowLayoutColumnInfo.PreferredCellSize = new Size( rowLayoutColumnInfo.PreferredCellSize.Width, preferredCellHeight );

			// The other items' entries in resolvedGBCs are adjusted around the resized item;
			// lastColSpanSizedHorizontally tells the strategy the resize was horizontal.
			GridBagLayoutDragStrategy.EnsureItemDoesntOverlap( itemBeingDragged, layoutItems, resolvedGBCs, lastColSpanSizedHorizontally, null );
            
            UltraGrid grid = this.Grid as UltraGrid;

            RowLayoutItemResizeType rowLayoutItemResizeType = RowLayoutItemResizeType.SizeChange;
            

			if ( grid != null )
			{
				// posIsVert is true when the label sits to the left or right of the cell.
				bool posIsVert = LabelPosition.Left == rowLayoutColumnInfo.LabelPositionResolved || LabelPosition.Right == rowLayoutColumnInfo.LabelPositionResolved;
				Size newPrefSize;
				// A cell resize proposes the cell's preferred size. A header resize uses the whole
				// label size when the label sits beside the cell and the resize is horizontal, or
				// above or below and the resize is vertical. Otherwise it mixes: a horizontal
				// resize with a top label proposes cell width with label height.
				if ( this.DragType == GridBagLayoutDragType.CellSpanResize )
					newPrefSize = rowLayoutColumnInfo.PreferredCellSize;
				else
					newPrefSize = posIsVert == lastColSpanSizedHorizontally ? rowLayoutColumnInfo.PreferredLabelSize : lastColSpanSizedHorizontally ? new Size( rowLayoutColumnInfo.PreferredCellSize.Width, rowLayoutColumnInfo.PreferredLabelSize.Height ) : new Size( rowLayoutColumnInfo.PreferredLabelSize.Width, rowLayoutColumnInfo.PreferredCellSize.Height );

				// A zero component means there is no explicit preference, so the current resolved
				// size is proposed instead. Example: preferred 0x30 with resolved 80x20 proposes
				// 80x30.
				int pW = newPrefSize.Width == 0 ? newSize.Width : newPrefSize.Width;
				int pH = newPrefSize.Height == 0 ? newSize.Height : newPrefSize.Height;
				Size newPrefSizeProposed = new Size( pW, pH );

				// The event reports one change: SpanX if it moved, otherwise SpanY. A label-only
				// change is reported as SpanYChange, carrying the old and new label span.
				int oldVal, newVal;
				if ( oldSpanX != gbc.SpanX )
				{
					rowLayoutItemResizeType = RowLayoutItemResizeType.SpanXChange;
					oldVal = oldSpanX;
					newVal = gbc.SpanX;
				}
				else if ( oldSpanY != gbc.SpanY )
				{
					rowLayoutItemResizeType = RowLayoutItemResizeType.SpanYChange;
					oldVal = oldSpanY;
					newVal = gbc.SpanY;
				}
				else
				{
					rowLayoutItemResizeType = RowLayoutItemResizeType.SpanYChange;
					oldVal = oldLabelSpanX;
					newVal = rowLayoutColumnInfo.LabelSpan;
				}

				//old - means current
				BeforeRowLayoutItemResizedEventArgs e = new BeforeRowLayoutItemResizedEventArgs( itemBeingDragged, newSize, newPrefSizeProposed, rowLayoutItemResizeType, oldVal, newVal );
				grid.FireEvent( GridEventIds.BeforeRowLayoutItemResized, e );

				try
				{
					// On cancel, every group and column is restored from the copy. The finally
					// block drops the copy whether or not the event was cancelled.
					if (e.Cancel)
					{
						this.RestoreRowLayoutInfo();
						return false;
					}
				}
				finally
				{
					this.cachedRowLayoutInfo = null;
				}

				// A handler may replace NewSpan. The replacement goes to the span named by the
				// resize type, and overlaps are resolved again against the new value.
				if ( e.NewSpan != newVal )
				{
					switch ( rowLayoutItemResizeType )
					{
						case ( RowLayoutItemResizeType.SpanXChange ):
						{
							gbc.SpanX = e.NewSpan;
							break;
						}
						case ( RowLayoutItemResizeType.SpanYChange ):
						{
							gbc.SpanY = e.NewSpan;
							break;
						}
						default:
						{
							rowLayoutColumnInfo.LabelSpan = e.NewSpan;
							break;
						}
					}

					GridBagLayoutDragStrategy.EnsureItemDoesntOverlap( itemBeingDragged, layoutItems, resolvedGBCs, lastColSpanSizedHorizontally, null );
				}
            }

            // All constraints, including those moved aside, are written back without a parent
            // group change, and the band's cached layout is then dirtied.
            this.SetResolvedGCsInternal( resolvedGBCs, null, false );

			if ( grid != null )
			{
				AfterRowLayoutItemResizedEventArgs afterResizedEventArgs = new AfterRowLayoutItemResizedEventArgs( itemBeingDragged, rowLayoutItemResizeType );
				grid.FireEvent(GridEventIds.AfterRowLayoutItemResized, afterResizedEventArgs);
			}

			return true;
        }

		#endregion // IDragManager.SetSpanGC

		#region IDragManger.GetAllowMovingResolved

		Infragistics.Win.Layout.GridBagLayoutAllowMoving IGridBagLayoutDragManager.GetAllowMovingResolved(Infragistics.Win.Layout.ILayoutItem layoutItem)
        {
			// Whether moving is allowed depends on whether this manager's dragged item holds a
			// group context; group and column moving have separate band settings.
			if (this.itemBeingDragged.RowLayoutColumnInfo.ContextType == RowLayoutColumnInfoContext.Group)
				return this.Band.AllowRowLayoutGroupMovingResolved;
			else
				return this.Band.AllowRowLayoutColMovingResolved;
        }

        #endregion // IDragManger.GetAllowMovingResolved

		#region Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing IGridBagLayoutDragManager.GetAllowSpanSizingResolved( GridBagConstraint gridBagConstraint )

		GridBagLayoutAllowSpanSizing IGridBagLayoutDragManager.GetAllowSpanSizingResolved( ILayoutItem layoutItem )
        {
			// Header items follow the band's label span sizing setting, and column or group items
			// its cell span sizing setting. Anything else allows all span sizing.
			HeaderBase headerBase = layoutItem as HeaderBase;
			if ( headerBase != null )
			{
				return headerBase.Band.AllowRowLayoutLabelSpanSizingResolved;
			}

			IProvideRowLayoutColumnInfo iProvideRowLayoutColumnInfo = layoutItem as IProvideRowLayoutColumnInfo;
			if ( iProvideRowLayoutColumnInfo != null )
			{
				return iProvideRowLayoutColumnInfo.Band.AllowRowLayoutCellSpanSizingResolved;
			}
			return GridBagLayoutAllowSpanSizing.AllowAll;
		}

		#endregion // GridBagLayoutAllowSpanSizing.GridBagLayoutAllowSpanSizing

		#region IGridBagLayoutDragManager.IsDropAreaValid

		bool IGridBagLayoutDragManager.IsDropAreaValid(Point point)
		{

            // A drop over the column chooser is rejected; any other point is accepted.
            UltraGridBase grid = this.Grid;
            if ( grid != null )
            {
                //point should not be over a column chooser or else perform a fasttrack drag
                if ( grid.IsOverColumnChooser(point, false) )
                    return false;
            }

			return true;
		}

		#endregion IGridBagLayoutDragManager.IsDropAreaValid

		#region IGridBagLayoutDragManager.GetGroupFromPoint

		ILayoutGroup IGridBagLayoutDragManager.GetGroupFromPoint(Point point)
		{
			UltraGridBand bandBeingDragged = this.Band;

			// Only bands in group layout have groups to drop into.
			if ( bandBeingDragged.RowLayoutStyle != RowLayoutStyle.GroupLayout )
				return null;

			UltraGridBase grid = bandBeingDragged.Layout.Grid;
			UIElement startElement = this.UIElement;

			// check for geometric group match
			ILayoutGroup group = grid.GetLayoutGroupFromPointInternal(point, startElement);
			if (group != null)
				return group;

			// If no group matches the point geometrically, a layout group container element whose
			// band context is the dragged band yields the band itself as the target, which is the
			// top level.
			UIElement element = grid.GetLayoutGroupContainerElement(point, startElement);

			if (element != null)
			{
				// check if within a group header anywhere within band
				UltraGridBand bandContext = element.GetContext(typeof(UltraGridBand)) as UltraGridBand;

				if ( bandContext != null && bandContext == bandBeingDragged )
					return bandContext;
			}
			
			return null;
		}
		#endregion // IGridBagLayoutDragManager.GetGroupFromPoint

		#region IGridBagLayoutDragManager.ShouldAllowParentGroupChange

		bool IGridBagLayoutDragManager.ShouldAllowParentGroupChange( ILayoutChildItem item )
		{
			return this.ShouldAllowParentGroupChange( item );
		}


		/// <summary>
		/// Returns true if the specified item's parent group should be allowed to change.
		/// </summary>
		/// <param name="item">The child item to be evaluated.</param>
		/// <returns>True if the parent group can be changed; False otherwise.</returns>
		/// <remarks>This method can be overridden to implement some other behavior.</remarks>
		protected virtual bool ShouldAllowParentGroupChange( ILayoutChildItem item )
		{

			UltraGridGroup group = null;
			UltraGridColumn column = null;
			// A header resolves to its group or column, and a group layout item to its group.
			// Anything else is tried as a column.
			HeaderBase header = item as HeaderBase;

			if ( null != header )
			{
				group = header.Group;
				column = header.Column;
			}
			else
			{
				GroupLayoutItemBase groupLayoutItemBase = item as GroupLayoutItemBase;

				if ( null != groupLayoutItemBase )
				{
					group = groupLayoutItemBase.Group;
				}
				else
				{
					column = item as UltraGridColumn;
				}
			}

			if ( column != null )
			{
				// A column may change parent group only when column moving is WithinBand. Default,
				// NotAllowed and WithinGroup all end in false.
				switch ( column.Band.AllowColMovingResolved )
				{
					case AllowColMoving.Default:
						break;
					case AllowColMoving.NotAllowed:
						return false;
					case AllowColMoving.WithinGroup:
						return false;
					case AllowColMoving.WithinBand:
						return true;
				}

				return false;
			}
			else if (group != null)
			{
				return group.AllowParentGroupChangeResolved;
			}

			// if the cursor doesn't change it won't look like it will work dragging something to
			// this location
			return false;
		}

		#endregion IGridBagLayoutDragManager.ShouldAllowParentGroupChange

		#endregion // IDragManager Implementation

		#region public properties

		#region Column Headers and Content in Separate Areas

		internal bool AreColumnHeadersInSeparateArea
        {
            get
            {
                // This is recomputed on every read from the dragged item's band. An item with no
                // band counts as having headers in a separate area.
                return GetAreColumnHeadersInSeparateArea( this.itemBeingDragged );
            }
        }
		#endregion // Column Headers and Content in Separate Areas

		#endregion // IDragManager public properties

		#region Static Methods


		/// <summary>
        /// Returns the offset of dragIndicator based on the location of the cell relative to the mouse position
		/// </summary>
		/// <param name="dragElements"></param>
		/// <returns></returns>
		public static System.Drawing.Point GetMouseOffSet(UIElement[] dragElements )
		{
            // A null or empty set of elements gives a zero offset.
            if (dragElements == null || dragElements.Length == 0)
                return new Point(0, 0);

            return Infragistics.Win.UltraWinGrid.GridUtils.GetDragIndicatorOffset(dragElements);
        }
		#endregion // GetMouseOffSet

		#region GetDragElements

		/// <summary>
        /// Returns the collection of <see cref="UIElement"/>s associated with the <see cref="UltraGridColumn"/> taking into account how it would be rendererd
		/// for the type of layout.
		/// </summary>
		/// <param name="itemBeingDragged"></param>
		/// <param name="isGroupByButton"></param>
		/// <returns></returns>
		public virtual Infragistics.Win.UIElement[] GetDragElements( IProvideRowLayoutColumnInfo itemBeingDragged, bool isGroupByButton )
		{
			// Finds the elements that represent the dragged item. A header in a column chooser
			// being dragged from is checked first, then a group-by button. Otherwise the item's
			// header is looked up in the container under the mouse, together with its cell or its
			// group's contents as the layout requires.
			UltraGridBase gridBase = this.Grid;
			UIElement uiElement = this.UIElement;

			// We now should get the column header chooser and exit when
			// dragging columns if we are over a column chooser
			//
			UltraGridColumnChooser colChooser = gridBase.GetDraggingColumnChooser();

			if ( null != colChooser )
			{
				UIElement element = colChooser.GetHeaderUIElement( (UltraGridColumn)itemBeingDragged );

				if ( null != element )
					return new UIElement[] { element };
			}

			if ( isGroupByButton )
			{
				// A group-by button drag returns only that button's element, matched by the item's
				// header, or null if it is not shown.
				UIElement groupByButtonUIEmement = uiElement.GetDescendant( typeof(GroupByButtonUIElement), itemBeingDragged.Header );
				if ( groupByButtonUIEmement == null )
					return null;

				return new UIElement[] { groupByButtonUIEmement };
			}
			else
			{
				Point mousePosition = ((IGridBagLayoutDragManager)this).Control.PointToClient( Control.MousePosition );

				Type type = ((IGridBagLayoutDragManager)this).GetContainerElementType();

				UIElement pointUIElement = uiElement.ElementFromPoint( mousePosition );

				UIElement containerUIElement = null;
				// The container of the drag type is taken from the ancestors of the element under
				// the mouse. If nothing is under the mouse, the first descendant of that type is
				// used, and failing that the whole main element.
				if ( pointUIElement != null )
					containerUIElement= pointUIElement.GetAncestor( type ) as UIElement;
				else
					containerUIElement= uiElement.GetDescendant( type ) as UIElement;

				UIElement containerElement = null;
				if ( containerUIElement != null )
					containerElement = containerUIElement;
				else
					containerElement = uiElement;

				if ( containerElement != null )
				{
					UIElement headerElement = containerElement.GetDescendant( typeof(HeaderUIElement), itemBeingDragged.Header );

					if ( headerElement != null  )
					{
						// A group header returns its group's header and everything inside the
						// group. With separate header areas only the header is returned; otherwise
						// the header and, when found, the matching cell.
						bool areColumnHeadersInSeparateArea = GetAreColumnHeadersInSeparateArea( itemBeingDragged );

						GroupHeader groupHeader = headerElement.GetContext( typeof(GroupHeader) ) as GroupHeader;
						UltraGridGroup group = groupHeader == null? null : groupHeader.Group;

						if ( null != group )
							return GetDragElements( group, containerElement, areColumnHeadersInSeparateArea, null );

						else if ( areColumnHeadersInSeparateArea )
							return new UIElement[] { headerElement };
						else 
						{
							UIElement cellElement = containerElement.GetDescendant( typeof(CellUIElementBase), itemBeingDragged );

							if ( cellElement != null  )
								return new UIElement[] { headerElement, cellElement };
							else
								return new UIElement[] { headerElement };
						}
					}
				}
			}

			return null;
        }

		/// <summary>
        /// Returns an array of UIElements involved in the reposition/resize of a column
		/// </summary>
		/// <param name="pointInControlCoords"></param>
		/// <returns></returns>
		protected virtual UIElement[] GetDragElements( Point pointInControlCoords )
        {
            UIElement uiElement = this.UIElement;

            // The hit element is resolved upward, so a point over any child of a header, cell or
            // group-by button still finds that element.
            uiElement = uiElement.ElementFromPoint( pointInControlCoords );

            if (uiElement == null)
                return null;

            GroupByButtonUIElement groupByButton = uiElement.GetAncestor(typeof(GroupByButtonUIElement)) as GroupByButtonUIElement;

            if (groupByButton != null)
                return new UIElement[] { groupByButton };

            UIElement headerElement = uiElement.GetAncestor(typeof(HeaderUIElement));

            if (headerElement != null)
            {
                GroupHeader hc = headerElement.GetContext(typeof(GroupHeader)) as GroupHeader;

                if (hc != null)
                {
                    // Where the point falls in the group header rectangle picks the drop target
                    // group. If the target is the header's own group, only the header moves;
                    // otherwise the group and all its contents are returned.
                    GridBagLayoutDragStrategy.DropLocation dropLocation = GridBagLayoutDragStrategy.GetDropLocation(pointInControlCoords, headerElement.Rect);

                    // We also need to be sure that the group is not the
                    // same as the one in the current context.
                    //
                    UltraGridGroup targetGroup = ((ILayoutChildItem)hc).GetDropGroup(dropLocation) as UltraGridGroup;

                    if (targetGroup == hc.Group)
                        return new UIElement[] { headerElement };
                    else
                        return GetDragElements(hc.Group, this.GetLayoutContainingElement(uiElement), this.AreColumnHeadersInSeparateArea, null);
                }
            }

            // With headers in their own area only a header can be dragged, so a hit on a cell
            // alone returns null.
            if (this.AreColumnHeadersInSeparateArea)
            {
                if ( null == headerElement )
                    return null;

                return new UIElement[] { headerElement };
            }

            UIElement cellArea = uiElement.GetAncestor(typeof(CellUIElementBase));

            if (headerElement == null && cellArea == null)
                return null;

            UIElement layoutContainerUIElement = this.GetLayoutContainingElement(uiElement);

            if (layoutContainerUIElement == null)
                return null;


            // Both halves are required. A header hit looks up its column's cell in the same
            // container, and a cell hit looks up its column's header; if either is missing the
            // result is null.
            if ( headerElement != null )
            {
                ColumnHeader header = headerElement.GetContext( typeof( ColumnHeader ) ) as ColumnHeader;
                UltraGridColumn column = header == null ? null : header.Column;
                
                if ( null == column )
                    return null;

                cellArea = layoutContainerUIElement.GetDescendant( typeof( CellUIElementBase ), column );		
                if ( null == cellArea )
                    return null;
            }
            else
            {
                UltraGridCell cell = cellArea.GetContext( typeof( UltraGridCell ) ) as UltraGridCell;

                if ( null == cell || null == cell.Column || null == cell.Column.Header )
                    return null;

                headerElement = layoutContainerUIElement.GetDescendant( typeof( HeaderUIElement ), cell.Column.Header );
            
                if ( null == headerElement )
                    return null;
            }

          	return new UIElement[] { headerElement, cellArea };
        }

		/// <summary>
        /// Returns the UIElement that contains the specified <see cref="UIElement"/>;
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		private UIElement GetLayoutContainingElement( UIElement element )
        {
            if ( element == null )
                return null;

            // The ancestor of the type chosen by GetContainerElementType is the element that hosts
            // the grid bag layout for this drag.
            return element.GetAncestor( ((IGridBagLayoutDragManager)this).GetContainerElementType() );
        }

		/// <summary>
        /// Returns a value indicating whether the pointInControlCoords is within the a valid layout area.
		/// </summary>
		/// <param name="pointInControlCoords"></param>
		/// <returns></returns>
		internal bool IsPointInValidLayoutArea( Point pointInControlCoords )
		{
			// A point is valid only on an UltraGrid, inside an element of the container type, and
			// where that container carries the dragged item's band as its context.
			if ( this.Band == null || this.Band.Layout == null )
				return false;

            UltraGrid grid = this.Band.Layout.Grid as UltraGrid;

			if ( grid == null )
				return false;

			UIElement element = this.UIElement.ElementFromPoint( pointInControlCoords );

			if ( element == null )
				return false;

			Type layoutElementType = ((IGridBagLayoutDragManager)this).GetContainerElementType();

			element = element.GetAncestor( layoutElementType );
			if ( element == null )
				return false;

			object context = ((IGridBagLayoutDragManager)this).GetContainerElementContext();

			if ( element.HasContext( context, true ) )
				return true;

			return false;
		}

		#endregion // GetDragElements

		#region Private Methods

        /// <summary>
        /// Each copy is a new info bound to the same group or column, so later edits to the live
        /// infos do not change the copy.
        /// </summary>
        private void CacheRowLayoutInfo()
        {
            this.cachedRowLayoutInfo = new Hashtable();

            foreach (UltraGridGroup group in this.Band.Groups)
            {
                RowLayoutColumnInfo rowLayoutColumnInfo1 = new RowLayoutColumnInfo(group);
                rowLayoutColumnInfo1.InitializeFrom(group.RowLayoutGroupInfo);
                this.cachedRowLayoutInfo[group] = rowLayoutColumnInfo1;
			}


			foreach (UltraGridColumn column in this.Band.columns )
			{
				RowLayoutColumnInfo rowLayoutColumnInfo1 = new RowLayoutColumnInfo(column);
				rowLayoutColumnInfo1.InitializeFrom(column.RowLayoutColumnInfo);
				this.cachedRowLayoutInfo[column] = rowLayoutColumnInfo1;
			}
        }

        /// <summary>
        /// Reads back the copies made by CacheRowLayoutInfo, so it must run while
        /// cachedRowLayoutInfo is still set.
        /// </summary>
        private void RestoreRowLayoutInfo()
        {
            foreach (UltraGridGroup group in this.Band.Groups)
            {
                RowLayoutColumnInfo rowLayoutColumnInfo = this.cachedRowLayoutInfo[group] as RowLayoutColumnInfo;
                group.RowLayoutGroupInfo.InitializeFrom(rowLayoutColumnInfo);
			}

			foreach (UltraGridColumn column in this.Band.columns)
			{
				RowLayoutColumnInfo rowLayoutColumnInfo = this.cachedRowLayoutInfo[column] as RowLayoutColumnInfo;
				column.RowLayoutColumnInfo.InitializeFrom(rowLayoutColumnInfo);
            }
        }

		/// <summary>
		/// Writes each key's constraint as origin and span into that item's info. Only the dragged
		/// item's info, identified by reference, receives the new parent group. The band's cached
		/// layout is dirtied once after all items are written.
		/// </summary>
		private void SetResolvedGCsInternal( Hashtable hash, UltraGridGroup newGroup, bool setGroup )
        {
			RowLayoutColumnInfo tempRowLayoutColumnInfo ;
			

			foreach ( object key in hash.Keys )
            {
                GridBagConstraint constraint = (GridBagConstraint)hash[ key ];
                tempRowLayoutColumnInfo = GetRowLayoutColumnInfo( key as ILayoutItem );

                tempRowLayoutColumnInfo.Initialize( constraint.OriginX, constraint.OriginY, constraint.SpanX, constraint.SpanY );

                if ( setGroup && this.itemBeingDragged.RowLayoutColumnInfo == tempRowLayoutColumnInfo )
                    tempRowLayoutColumnInfo.ParentGroup = newGroup;
            }

            this.Band.DirtyRowLayoutCachedInfo();
        }
		#endregion //Private Methods

		#region Static Methods

		internal static bool GetAreColumnHeadersInSeparateArea( IProvideRowLayoutColumnInfo iProvideRowLayoutColumnInfo )
        {
            if ( iProvideRowLayoutColumnInfo.Band == null )
                return true;

            return iProvideRowLayoutColumnInfo.Band.AreColumnHeadersInSeparateLayoutArea;
		}

		/// <summary>
        /// Returns the container element for the <paramref name="element"/>; otherwise, null.
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		internal static UIElement GetContainerElement( UIElement element )
        {
            // Ancestors are searched first, in the order header area, card label area, row cell
            // area. The element itself is then tried in the same order.
            UIElement returnVal = element.GetAncestor( typeof( BandHeadersUIElement ) ) as BandHeadersUIElement;

            if ( returnVal != null )
                return returnVal;

            returnVal = element.GetAncestor( typeof( CardLabelAreaUIElement ) ) as CardLabelAreaUIElement;

            if ( returnVal != null )
                return returnVal;

            returnVal = element.GetAncestor( typeof( RowCellAreaUIElement ) ) as RowCellAreaUIElement;

            if ( returnVal != null )
                return returnVal;

            returnVal = element as BandHeadersUIElement;

            if ( returnVal != null )
                return returnVal;

            returnVal = element as CardLabelAreaUIElement;

            if ( returnVal != null )
                return returnVal;

            returnVal = element as RowCellAreaUIElement;

            if ( returnVal != null )
                return returnVal;

            return null;
        }

		internal static Type GetContainerElementType( IProvideRowLayoutColumnInfo iProvideRowLayoutColumnInfo, GridBagLayoutDragManager.GridBagLayoutDragType dragType )
        {
            // With headers in a separate area, a cell resize uses the row cell area; other drags
            // use the card label area in card view and the band headers area otherwise. When
            // headers share the cell area, every drag type uses the row cell area.
            bool dragTypeIsCellResize = dragType == GridBagLayoutDragManager.GridBagLayoutDragType.CellSpanResize;

            if ( GetAreColumnHeadersInSeparateArea( iProvideRowLayoutColumnInfo ) )
            {
                UltraGridBand band = iProvideRowLayoutColumnInfo.Band;
                if ( band != null && band.CardView )
                {
                    if ( false == dragTypeIsCellResize )
                        return typeof( CardLabelAreaUIElement );
                    else
                        return typeof( RowCellAreaUIElement );
                }
                else
                {
                    if ( false == dragTypeIsCellResize )
                        return typeof( BandHeadersUIElement );
                    else
                        return typeof( RowCellAreaUIElement );
                }
            }
            else
            {
                return typeof(RowCellAreaUIElement);
            }
		}

		#endregion // Static Methods
		#region Private Properties

		private UltraGridBand Band
        {
            get
            {
                return this.itemBeingDragged.Band;
            }
        }

		/// <summary>
        /// The associated UltraGrid used by the drag manager. 
		/// </summary>
		protected internal virtual UltraGridBase Grid
		{
			get
			{
				// The result is null when the item has no band or the band has no layout, so
				// callers test for null.
				if ( this.Band != null && this.Band.Layout != null )
					return this.Band.Layout.Grid;
				return null;
			}
        }

        /// <summary>
        /// Returns the columns that are visible in layout, in band column order.
        /// </summary>
        private UltraGridColumn[] GetVisibleColumns()
        {
            List<UltraGridColumn> returnVal = new List<UltraGridColumn>( this.Band.Columns.Count);
            
            for ( int i = 0; i < this.Band.Columns.Count; i++ )
            {
                UltraGridColumn column = this.Band.Columns[ i ];
                if ( column.IsVisibleInLayout )
                {
                    returnVal.Add( column );
                }
            }
            return returnVal.ToArray();
        }

		private GridBagLayoutManager CellAreaLayoutManager
		{
			get
			{
				// The cell area grid bag manager comes from the grid through IGridDesignInfo, per
				// band.
				if ( this.Band != null )
					return ((IGridDesignInfo)this.Band.Layout.Grid).GetCellAreaGridBagLayoutManager( this.Band ) as GridBagLayoutManager;

				return null;
			}
		}

        /// <summary>
        /// Returns the row layout column info.
        /// </summary>
		/// <param name="layoutItem"></param>
        /// <returns></returns>
        internal static RowLayoutColumnInfo GetRowLayoutColumnInfo( ILayoutItem layoutItem )
        {
            return UltraGridBand.GetRowLayoutColumnInfo( layoutItem );
        }
        
        /// <summary>
        /// Returns the row layout column info for the <see cref="ILayoutItem"/> being dragged.
        /// </summary>
        protected internal RowLayoutColumnInfo GetDragItemRowLayoutColumnInfo()
        {
            return GetRowLayoutColumnInfo( ((IGridBagLayoutDragManager)this).ItemBeingDragged );
		}

		/// <summary>
        /// Returns the <see cref="ILayoutItem"/> based on the dragType.  <see cref="GridBagLayoutDragType.CellSpanResize"/> returns the <see cref="UltraGridColumn"/>;
		/// otherwise, the <see cref="HeaderBase"/>.
		/// </summary>
        /// <param name="rowLayoutColumnInfoProvider"></param>
        /// <returns></returns>
        protected internal virtual ILayoutItem GetLayoutItem( IProvideRowLayoutColumnInfo rowLayoutColumnInfoProvider )
        {
            return GetLayoutItem( rowLayoutColumnInfoProvider, this.dragType );
        }

		/// <summary>
        /// Returns the <see cref="ILayoutItem"/> based on the dragType.  <see cref="GridBagLayoutDragType.CellSpanResize"/> returns the <see cref="UltraGridColumn"/>;
		/// otherwise, the <see cref="HeaderBase"/>.
		/// </summary>
        /// <param name="rowLayoutColumnInfoProvider"></param>
        /// <param name="dragType"></param>
        /// <returns></returns>
        internal static ILayoutItem GetLayoutItem( IProvideRowLayoutColumnInfo rowLayoutColumnInfoProvider, GridBagLayoutDragManager.GridBagLayoutDragType dragType )
        {
            // A cell span resize works on the content item; reposition and header span resize work
            // on the header item.
            if ( dragType == GridBagLayoutDragManager.GridBagLayoutDragType.CellSpanResize )
            {
                return rowLayoutColumnInfoProvider.ContentLayoutItem;
            }

            return rowLayoutColumnInfoProvider.HeaderLayoutItem;
        }

		/// <summary>
        /// Returns the specified <paramref name="layoutItem"/> associated with the <see cref="UltraGridColumn"/>.
		/// </summary>
		/// <param name="layoutItem"></param>
		/// <returns></returns>
		private static UltraGridColumn GetColumn(ILayoutItem layoutItem)
		{
			// Accepts a column, a column header or a RowLayoutColumnInfo and returns the column
			// behind it; any other item returns null.
			UltraGridColumn gridColumn = layoutItem as UltraGridColumn;

			if (gridColumn != null)
				return gridColumn;

            ColumnHeader columnHeader = layoutItem as ColumnHeader;

            if ( null != columnHeader )
                return columnHeader.Column;

            RowLayoutColumnInfo rowLayoutColumnInfo = layoutItem as RowLayoutColumnInfo;

            if ( null != rowLayoutColumnInfo )
                return rowLayoutColumnInfo.Column;

            return null;
		}

		/// <summary>
        /// Returns the <see cref="GridBagLayoutDragType"/> associated with the drag manager.
		/// </summary>
		protected GridBagLayoutDragType DragType
		{
			get { return this.dragType; }
		}

		/// <summary>
		/// Returns the elements for the specified <paramref name="group"/>
		/// </summary>
		/// <param name="group">The group instance.</param>
		/// <param name="containerElement">The layout container element.</param>
		/// <param name="areColumnHeadersInSeparateArea">True if column headers are in a separate area.</param>
		/// <param name="dragElements">The collection of UIElements.</param>
		/// <returns></returns>
		private static UIElement[] GetDragElements( UltraGridGroup group, UIElement containerElement, bool areColumnHeadersInSeparateArea, List<UIElement> dragElements )
		{
			// Collects the group's header, each visible column's header and, when headers share
			// the cell area, each column's cell, then recurses into visible child groups. One list
			// is passed down through the recursion, and Contains checks keep each element only
			// once.
			if ( dragElements == null )
				dragElements = new List<UIElement>();

			UIElement headerElement = containerElement.GetDescendant( typeof(HeaderUIElement), group.Header );
			if ( headerElement != null && !dragElements.Contains( headerElement ) )
            {
                dragElements.Add( headerElement );
            }

			UltraGridColumn[] visibleColumns = group.GetLayoutVisibleColumns();

			foreach ( UltraGridColumn column in visibleColumns )
			{
				headerElement = containerElement.GetDescendant( typeof(HeaderUIElement), column.Header );
				if ( headerElement != null && !dragElements.Contains( headerElement ) )
                {
                    dragElements.Add( headerElement );
                }

				if ( !areColumnHeadersInSeparateArea )
				{
					headerElement = containerElement.GetDescendant( typeof(CellUIElementBase), column );
					if ( headerElement != null && !dragElements.Contains( headerElement ) )
					{
						dragElements.Add( headerElement );
					}
				}
			}

			UltraGridGroup[] visibleGroups = group.GetLayoutVisibleGroups();

            foreach ( UltraGridGroup childGroup in visibleGroups )
            {
                if ( !areColumnHeadersInSeparateArea )
                {
                    headerElement = containerElement.GetDescendant( typeof(HeaderUIElement), childGroup.Header );
                    if ( headerElement != null && !dragElements.Contains(headerElement) )
                    {
                        dragElements.Add( headerElement );
                    }
                }

                GetDragElements( childGroup, containerElement, areColumnHeadersInSeparateArea, dragElements );
            }

			return dragElements.ToArray();
		}

		/// <summary>
		/// Returns the groups that are visible in layout, in band group order.
		/// </summary>
		private UltraGridGroup[] GetVisibleGroups()
		{
            List<UltraGridGroup> returnVal = new List<UltraGridGroup>( this.Band.Groups.Count);
            
            for ( int i = 0; i < this.Band.Groups.Count; i++ )
            {
                UltraGridGroup group = this.Band.Groups[ i ];
                if ( group.IsVisibleInLayout )
                {
                    returnVal.Add( group );
                }
            }
            return returnVal.ToArray();
		}

		/// <summary>
        /// Returns the main element of the control that displays the grid; if that control
        /// provides none, the main element of the grid's display layout.
		/// </summary>
		protected virtual UIElement UIElement
		{
			get
			{
				// The main element comes from the control the grid displays in when that control
				// provides one; otherwise the display layout's own element is used.
				UltraGridBase grid = this.Grid;

				IUltraControlElement control = grid.ControlForGridDisplay as IUltraControlElement;

				if ( null != control )
					return control.MainUIElement;

                return grid.DisplayLayout.UIElementInternal;
            }
        }

		#endregion // Private Properties
	}
}
