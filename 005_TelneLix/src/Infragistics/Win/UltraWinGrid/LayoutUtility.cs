/*
 * Finds the column header, group header or cell nearest a point by walking a UIElement tree
 * depth-first and handing each element to a callback object. Each callback keeps its own running
 * best match and minimum squared distance, and always returns true, so the whole tree is visited.
 * The remaining helpers support row-layout work: merging adjacent borders, checking the active
 * scroll region, mapping an element to its layout item or grid-bag constraint, testing range
 * overlap and finding the logical cell bounds. LayoutContainerCalcSize is a container that only
 * reports a fixed rectangle, so a layout pass can be run without positioning anything.
 */
using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	internal class LayoutUtility
	{
		/// <summary>
		/// Squared distance from p to the nearest point of rect, or 0 when p lies strictly inside.
		/// Squares avoid a square root, and comparisons between candidates still order correctly.
		/// </summary>
		private static int DistanceSquared( System.Drawing.Rectangle rect, System.Drawing.Point p )
		{

			// Rectangle is a struct, so this shifts only the local copy so that p becomes the
			// origin; the caller's rectangle is untouched.
			rect.Offset( -p.X, -p.Y );

			// Do easy cases first.
			//
			if ( rect.X < 0 && rect.Right > 0 )
			{
				// The point's X is strictly within the horizontal span, so only the vertical gap
				// matters.
				if ( rect.Y < 0 && rect.Bottom > 0 )
					return 0;

				// Example: rect (10,20,30,40) and p (15,5) shift to X=-5, Y=15, Bottom=55, giving
				// min(225, 3025) = 225, which is 15 squared.
				return Math.Min( rect.Y * rect.Y, rect.Bottom * rect.Bottom );
			}
			else if ( rect.Y < 0 && rect.Bottom > 0 )
			{
				// Mirror case: the point is within the vertical span, so only the horizontal gap
				// counts.
				return Math.Min( rect.X * rect.X, rect.Right * rect.Right );
			}

			// Outside both spans the nearest point is a corner, so the smallest of the four corner
			// distances is taken.
			return Math.Min(rect.X * rect.X + rect.Y * rect.Y,
				Math.Min(rect.Right * rect.Right + rect.Y * rect.Y,
				Math.Min(rect.X * rect.X + rect.Bottom * rect.Bottom,
				rect.Right * rect.Right + rect.Bottom * rect.Bottom)));
		}

		private interface IUIElementCallback
		{
			bool ProcessElement(UIElement element);
		}

		/// <summary>
		/// Keeps the nearest column header seen so far. minDistance starts at 0, which is why the
		/// null test on the result lets the first match set it.
		/// </summary>
		private class NearesetColumnHeaderCallback : IUIElementCallback
		{
			private UltraGridBand band;
			private int minDistance;
			internal ColumnHeader nearestColumnHeader;
			private System.Drawing.Point point = System.Drawing.Point.Empty;


			/// <summary>
			/// A null band accepts headers from any band.
			/// </summary>
			internal NearesetColumnHeaderCallback(UltraGridBand band, System.Drawing.Point point )
			{
				this.point = point;
				this.band = band;
			}

			bool IUIElementCallback.ProcessElement(UIElement element)
			{
				// Only the column header elements are of interest here.
				//
				HeaderUIElement headerElement = element as HeaderUIElement;

				if ( null != headerElement &&
					headerElement.Header is ColumnHeader )
				{
					if ( null == this.band ||
						this.band == headerElement.Header.Band )
					{
						int d = LayoutUtility.DistanceSquared( headerElement.Rect, this.point );

						// Using <= means that on equal distances the element visited later in
						// traversal order wins.
						if ( d <= this.minDistance || this.nearestColumnHeader == null )
						{
							this.nearestColumnHeader = (ColumnHeader)headerElement.Header;
							this.minDistance = d;
						}
					}
				}

				return true;
			}
		}
		
		// Return false from the callback to stop the traversal.
		//
		private static bool TraverseDescendants(UIElement parentElement, IUIElementCallback callback )
		{
			// Pre-order: a child is processed before its own descendants, then its next sibling.
			// Null children and their subtrees are skipped.
			for ( int i = 0; i < parentElement.ChildElements.Count; ++ i )
			{
				UIElement childElem = parentElement.ChildElements[ i ];

				if ( null != childElem )
				{						
					if ( false == callback.ProcessElement( childElem ) )
						return false;
					
					if ( false == TraverseDescendants( childElem, callback ) )
						return false;
				}

			}

			return true;
		}

		/// <summary>
		/// Returns null when no matching column header exists under parentElem.
		/// </summary>
		internal static ColumnHeader FindNearesetColumnHeader( UIElement parentElem, UltraGridBand band, System.Drawing.Point p )
		{			
			NearesetColumnHeaderCallback callback = new NearesetColumnHeaderCallback( band, p );
			TraverseDescendants( parentElem, callback );
			return callback.nearestColumnHeader;
		}

		
		
		/// <summary>
		/// Same nearest-match logic as the column header callback, but it accepts only group
		/// headers.
		/// </summary>
		private class NearesetGroupHeaderCallback : IUIElementCallback
		{
			private UltraGridBand band;
			private int minDistance;
			internal GroupHeader nearestGroupHeader;
			private System.Drawing.Point point = System.Drawing.Point.Empty;


			internal NearesetGroupHeaderCallback(UltraGridBand band, System.Drawing.Point point )
			{
				this.point = point;
				this.band = band;
			}

			bool IUIElementCallback.ProcessElement(UIElement element)
			{
				HeaderUIElement headerElement = element as HeaderUIElement; 

				if ( null != headerElement &&
					headerElement.Header is GroupHeader )
				{
					if ( null == this.band ||
						this.band == headerElement.Header.Band )
					{
						int d = LayoutUtility.DistanceSquared( headerElement.Rect, this.point );

						if ( d <= this.minDistance || this.nearestGroupHeader == null )
						{
							this.nearestGroupHeader = (GroupHeader)headerElement.Header;
							this.minDistance = d;
						}
					}
				}

				return true;
			}
		}

		internal static GroupHeader FindNearesetGroupHeader( UIElement parentElem, UltraGridBand band, System.Drawing.Point p )
		{					
			NearesetGroupHeaderCallback callback = new NearesetGroupHeaderCallback( band, p );

			TraverseDescendants( parentElem, callback );

			return callback.nearestGroupHeader;
		}


		private class NearesetCellCallback : IUIElementCallback
		{
			private UltraGridBand band;
			private int minDistance;
			internal UltraGridCell nearestCell;
			private System.Drawing.Point point = System.Drawing.Point.Empty;


			internal NearesetCellCallback(UltraGridBand band, System.Drawing.Point point )
			{
				this.point = point;
				this.band = band;
			}

			bool IUIElementCallback.ProcessElement(UIElement element)
			{
				// Both cell elements and header elements can resolve to a cell through their row
				// and column context.
				if (!(element is CellUIElement) && !(element is HeaderUIElement))
					return true;

				// Elements without a row context, or whose row is not selectable, are ignored.
				UltraGridRow row = element.GetContext( typeof( UltraGridRow ) ) as UltraGridRow;

				if ( row != null )
				{
					if ( null == this.band ||
						this.band == row.Band )
					{
						if ( row.Selectable )
						{
							// A candidate is dropped only when neither it nor its parent contains
							// the point. An element without a parent passes this test.
							if ( ! element.Contains( this.point ) &&
								null != element.Parent && ! element.Parent.Contains( this.point ) )
								return true;

							int d = DistanceSquared( element.Rect, this.point );

							if ( d <= minDistance || nearestCell == null )
							{
								// Prefers a cell context; otherwise the cell is looked up through
								// the column key in the row. If neither resolves, minDistance is
								// left unchanged and the element does not count.
								UltraGridCell tmpCell = element.GetContext( typeof( UltraGridCell ) ) as UltraGridCell;

								if ( null == tmpCell )
								{
									UltraGridColumn column = element.GetContext( typeof( UltraGridColumn ) ) as UltraGridColumn;

									if ( null != column )
										tmpCell = row.Cells[ column.Key ];
								}

								if ( null != tmpCell )
								{
									this.nearestCell = tmpCell;
									this.minDistance = d;
								}
							}
						}
					}
				}

				return true;
			}
		}

		internal static UltraGridCell FindNearesetCell( UIElement parentElem, 
			UltraGridBand band, System.Drawing.Point p )
		{					
			NearesetCellCallback callback = new NearesetCellCallback( band, p );

			TraverseDescendants( parentElem, callback );

			return callback.nearestCell;
		}

		/// <summary>
		/// Extends the rectangle by one pixel to the left and top where the item has no
		/// left or top inset and is not at the edge of the container, so adjacent borders merge.
		/// </summary>
		internal static void ItemMergeBorderHelper( ref Rectangle rect, ILayoutItem item, Rectangle containerRect )
		{
			// Example: rect (5,5,20,10) inside a container at X=0 with a left inset of 0 becomes
			// (4,5,21,10), so the right edge stays where it was.
			Insets insets = RowLayoutColumnInfo.GetItemInsetsHelper( item );

			if ( insets.Left == 0 && rect.X > containerRect.X )
			{
				rect.X--;
				rect.Width++;
			}

			if ( insets.Top == 0 && rect.Y > containerRect.Y )
			{
				rect.Y--;
				rect.Height++;
			}
		}

		/// <summary>
		/// Returns true if the specified element is in the active region.
		/// </summary>
		/// <param name="elem"></param>
		/// <returns></returns>
		internal static bool IsElementInActiveScrollRegion(Infragistics.Win.UIElement elem)
		{
			// Returns false when there is no intersection ancestor or either of its scroll regions
			// is null. Both regions must be active.
			RowColRegionIntersectionUIElement interElement = (RowColRegionIntersectionUIElement)elem.GetAncestor(typeof(RowColRegionIntersectionUIElement));

			if (interElement != null)
			{
				RowScrollRegion rsr = interElement.RowScrollRegion;
				ColScrollRegion csr = interElement.ColScrollRegion;

				if (rsr != null && csr != null)
					return rsr.IsActiveScrollRegion && csr.IsActiveScrollRegion;
			}

			return false;
		}

		/// <summary>
		/// Returns the associated layout item item based on the the specified element.
		/// </summary>
		/// <returns>The associated layout item or null if the associated item is not found.</returns>
		internal static Infragistics.Win.Layout.ILayoutItem GetAssociatedLayoutItem(LayoutManagerBase lm, UIElement elem, Infragistics.Win.Layout.ILayoutItem layoutItem)
		{
			// The first item in lm.LayoutItems order that matches wins. The element's type picks
			// the test, and layoutItem is consulted only when elem is none of the three handled
			// element types.
			foreach (Infragistics.Win.Layout.ILayoutItem item in lm.LayoutItems)
			{
				if (elem is CellUIElementBase )
				{
					UltraGridColumn column = ((CellUIElementBase)elem).Column;

					if (item == column)
						return item;

					// Consider RowAutoSizeLayoutManagerHolder.CellLayoutItem in addition to check for the column
					// layout item itself.
					//
					if (item is RowAutoSizeLayoutManagerHolder.CellLayoutItem)
					{
						if (column == ((RowAutoSizeLayoutManagerHolder.CellLayoutItem)item).Column)
							return item;
					}
				}
				else if (elem is HeaderUIElement)
				{
					HeaderBase header = ((HeaderUIElement)elem).Header;

					if (item == header )
						return item;
				}
				else if (elem is SummaryValueUIElement)
				{
					SummaryValue sv = ((SummaryValueUIElement)elem).SummaryValue;
					UltraGridColumn column = null != sv ? sv.SummarySettings.SummaryPositionColumnResolved : null;

					if (item is SummaryLayoutItem && column == ((SummaryLayoutItem)item).Column)
						return item;
				}
                else if (layoutItem is UltraGridColumn && item is RowAutoSizeLayoutManagerHolder.CellLayoutItem)
                {
                    RowAutoSizeLayoutManagerHolder.CellLayoutItem cellItem = (RowAutoSizeLayoutManagerHolder.CellLayoutItem)item;

                    if (layoutItem ==  cellItem.Column)
                        return cellItem;
                }
			}

			return null;
		}

		/// <summary>
		/// Attempts to resolves the associated layout item to a grid bag constraint.
		/// </summary>
		/// <param name="item">The layout item to resolve.</param>
		/// <returns>A grid bag constraint if the layout item is based on a constraint, null if it can't be resolved.</returns>
		internal static Infragistics.Win.Layout.IGridBagConstraint GetAssociatedGridBagConstraint(Infragistics.Win.Layout.ILayoutItem item)
		{
			// Order matters: an item that is itself a constraint is returned as is, before the
			// summary and cell wrappers are unwrapped to their column.
			if (item is Infragistics.Win.Layout.IGridBagConstraint)
				return (Infragistics.Win.Layout.IGridBagConstraint)item;
			if (item is SummaryLayoutItem)
				return ((SummaryLayoutItem)item).Column;
			if (item is RowAutoSizeLayoutManagerHolder.CellLayoutItem)
				return ((RowAutoSizeLayoutManagerHolder.CellLayoutItem)item).Column;

			return null;
		}

		/// <summary>
		/// Adjusts the default size based on the display of the lable, if column headers are in a separate layout area.
		/// </summary>
		/// <param name="band">The band that owns the header.</param>
		/// <param name="defaultSize">The default constraint size.</param>
		internal static Size AccountForLabelPosition(UltraGridBand band, Size defaultSize)
		{
			// Returns only the extra size, not the default plus an adjustment. It is zero unless
			// headers sit in a separate layout area. Example: defaultSize (100,20) outside card
			// view gives (100,0).
			Size extraSizeBeyondLabel = new Size(0, 0);

			if (band.AreColumnHeadersInSeparateLayoutArea)
			{
				if (band.CardView)
					extraSizeBeyondLabel.Height = defaultSize.Height;
				else
					extraSizeBeyondLabel.Width = defaultSize.Width;
			}

			return extraSizeBeyondLabel;
		}

		/// <summary>
		/// Returns true if the two ranges overlap.
		/// </summary>
		/// <param name="xx1"></param>
		/// <param name="ww1"></param>
		/// <param name="xx2"></param>
		/// <param name="ww2"></param>
		/// <returns></returns>
		internal static bool Intersects(int xx1, int ww1, int xx2, int ww2)
		{
			// The overlap length is the earlier end minus the later start. Ranges that only touch,
			// such as (0,10) and (10,5), give 10-10 = 0 and do not intersect. A zero width never
			// intersects.
			return (Math.Min(xx1 + ww1, xx2 + ww2) - Math.Max(xx1, xx2) > 0);
		}

		/// <summary>
		/// Calculates the logical bounds of the specified dims.
		/// </summary>
		/// <param name="dims"></param>
		/// <returns></returns>
		internal static Rectangle GetLogicalGridBagLayoutRect(Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection dims)
		{
			// x1 and y1 start at int.MaxValue so the first visible item sets them. If no item
			// qualifies, they stay there and the result is Rectangle.Empty.
			int x1 = int.MaxValue;
			int y1 = int.MaxValue;

			int x2 = 0;
			int y2 = 0;

			foreach (Infragistics.Win.Layout.ILayoutItem item in dims)
			{
				bool isVisible = item.IsVisible;
				RowLayoutColumnInfo ci = UltraGridBand.GetRowLayoutColumnInfo(item);

				// Items without row layout column info are left out of the bounds entirely.
				if (ci != null)
				{
					if (isVisible)
					{
						// LabelPosition.None hides header items, and LabelOnly hides column and
						// group items. Any other position keeps the item's own visibility.
						LabelPosition lp = ci.LabelPositionResolved;
						switch (lp)
						{
							case LabelPosition.None: 
								if (item is HeaderBase)
									isVisible = false;
								break;
								
							case LabelPosition.LabelOnly:
								if ((item is UltraGridColumn) || (item is GroupLayoutItemBase))
									isVisible = false;
								break;
						}
					}

					if (isVisible)
					{
						Infragistics.Win.Layout.GridBagLayoutItemDimensions cons = dims[item];

						x1 = Math.Min(x1, cons.OriginX);
						y1 = Math.Min(y1, cons.OriginY);
						x2 = Math.Max(x2, cons.OriginX + cons.SpanX);
						y2 = Math.Max(y2, cons.OriginY + cons.SpanY);
					}
				}
			}

			// Example: items at origin (0,0) span (2,1) and origin (2,0) span (1,2) give x1=0,
			// y1=0, x2=3, y2=2, so the result is Rectangle(0,0,3,2).
			return x1 < x2 && y1 < y2 ? new Rectangle(x1, y1, x2 - x1, y2 - y1) : Rectangle.Empty;
		}

    }

	/// <summary>
	/// Layout container used for measuring. Items are never placed, and the bounds are the stored
	/// rectangle whatever context is passed.
	/// </summary>
	internal class LayoutContainerCalcSize : ILayoutContainer
	{
		
		// A rectangle is used since items can have their Y coordinate
		// set to non-zero in the rows collection.
		//
		private System.Drawing.Rectangle containerRect = System.Drawing.Rectangle.Empty;

		/// <summary>
		/// Starts with an empty rectangle. Initialize can be called later to reuse the instance
		/// with new bounds.
		/// </summary>
		internal LayoutContainerCalcSize( )
		{
			Initialize( );
		}

		internal LayoutContainerCalcSize( System.Drawing.Size size )
		{
			Initialize( size );
		}

		internal void Initialize( )
		{
			this.Initialize( System.Drawing.Rectangle.Empty );
		}

		/// <summary>
		/// The size is anchored at the origin (0,0).
		/// </summary>
		internal void Initialize( Size size )
		{
			this.Initialize( new System.Drawing.Rectangle( new System.Drawing.Point(0,0), size ) );
		}

		internal void Initialize( Rectangle rect )
		{
			this.containerRect = rect;
		}
		#region ILayoutContainer Members

		/// <summary>
		/// Intentionally does nothing, so a layout calculation run against this container leaves
		/// every item where it is.
		/// </summary>
		void ILayoutContainer.PositionItem(ILayoutItem item,
			System.Drawing.Rectangle rect, object containerContext)
		{
		}

		/// <summary>
		/// The containerContext argument is ignored.
		/// </summary>
		System.Drawing.Rectangle ILayoutContainer.GetBounds(object containerContext)
		{
			return this.containerRect;
		}



		#endregion
	}
}
