/*
 * Holds where dragged grid items would land: the target grid item, level, drop position, group-by
 * band and an insert index into the group-by sorted columns. The kind of target comes from the
 * item's SelectChangeType, and the ColumnHeader, GroupHeader and Header accessors build on those
 * checks. Card label detection compares the bounds passed to SetDropTargetItemBounds with the
 * group-by box, so those bounds should be set before it is read.
 */
using System.Drawing;

using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	// Describes where dragged items are to be dropped.
	//
	internal class DropLocationInfo
	{
		protected GridItemBase gridItem;
		protected GroupHeader groupHeader;
		protected int level;
		protected DropLocation dropLocation;
		protected UltraGridBand groupByBand;
		/// <summary>
		/// -1 means no insert position in the group-by sorted columns has been set.
		/// </summary>
		protected int groupBySortedColsInsertIndex = -1;

		/// <summary>
		/// Until SetDropTargetItemBounds is called, the card label check compares the group-by box
		/// with an empty rectangle.
		/// </summary>
		private Rectangle dropTargetItemBounds = Rectangle.Empty;

		internal DropLocationInfo( )
		{
			this.gridItem = null;
			this.groupHeader = null;
			// -1 means no level has been chosen yet.
			this.level = -1;
			this.groupByBand = null;
		}

		internal GridItemBase GridItem
		{
			get
			{
				return this.gridItem;
			}
			set
			{
				this.gridItem = value;
			}
		}

		internal int Level
		{
			get
			{
				return this.level;
			}
			set
			{
				this.level = value;
			}
		}

		internal UltraGridBand GroupByBand
		{
			get
			{
				return this.groupByBand;
			}
			set
			{
				this.groupByBand = value;
			}
		}

		internal int GroupBySortedColsInsertIndex
		{
			get
			{
				return this.groupBySortedColsInsertIndex;
			}
			set
			{
				this.groupBySortedColsInsertIndex = value;
			}
		}

		internal ColumnHeader ColumnHeader
		{
			get
			{
				if ( this.IsDropTargetColumn )
					return (ColumnHeader)this.gridItem;

				return null;
			}
		}

		internal GroupHeader GroupHeader
		{
			get
			{
				// A stored groupHeader is only used when the target item is not itself a group.
				if ( this.IsDropTargetGroup )
					return (GroupHeader)this.gridItem;

				if ( null != this.groupHeader )
					return this.groupHeader;

				// When dropping on a column, use the header of the group the column belongs to.
				//
				if ( this.IsDropTargetColumn )
				{
					// The cast in ColumnHeader succeeds here because IsDropTargetColumn has just
					// been checked.
					UltraGridGroup group = this.ColumnHeader.Column.GroupResolved;
					if ( null != group )
						return group.Header;
				}

				return null;
			}
			set
			{
				this.groupHeader = value;
			}
		}

		internal HeaderBase Header
		{
			get
			{
				HeaderBase header = this.ColumnHeader;
				// A column header takes precedence; otherwise the group header is used, which for
				// a column target is the column's own group.
				if ( null == header )
					header = this.GroupHeader;

				return header;
			}
		}

		internal DropLocation DropLocation
		{
			get
			{
				return this.dropLocation;
			}
			set
			{
				this.dropLocation = value;
			}
		}

		internal void SetDropTargetItemBounds( Rectangle rect )
		{
			this.dropTargetItemBounds = rect;
		}

		internal bool IsDropTargetCardLabel
		{
			get
			{
				if ( ! this.IsDropTargetColumn || null == this.ColumnHeader )
					return false;

				UltraGridColumn column = this.ColumnHeader.Column;

				// In card view a column target counts as a card label unless its bounds overlap
				// the group-by box.
				if ( column.Band.CardView )
				{
					// A drop target within the group by box is not a card label.
					//
					GroupByBox groupByBox = column.Band.Layout.HasGroupByBox ? column.Band.Layout.GroupByBox : null;
					if ( null != groupByBox )
					{
						UIElement groupByBoxElem = groupByBox.UIElement;
						if ( null != groupByBoxElem )
						{
							Rectangle groupByBoxRect = groupByBoxElem.Rect;
							if ( groupByBoxRect.IntersectsWith( this.dropTargetItemBounds ) )
								return false;
						}
					}

					return true;
				}

				return false;
			}
		}

		internal bool IsDropTargetColumn
		{
			get
			{
				return null != this.gridItem && this.gridItem.SelectChangeType == SelectChange.Col;
			}
		}

		internal bool IsDropTargetGroup
		{
			get
			{
				return null != this.gridItem && SelectChange.Group == this.gridItem.SelectChangeType;
			}
		}

		internal bool IsDropTargetEmptyLevel
		{
			get
			{
				// With no item, both IsDropTargetColumn and IsDropTargetGroup are false, so this
				// is the only one of the three that holds.
				return null == this.gridItem;
			}
		}
	}
}
