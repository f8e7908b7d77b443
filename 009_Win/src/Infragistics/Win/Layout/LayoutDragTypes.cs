// Written for the build: the contracts of grouped grid-bag layouts and of dragging their items
// (the grid part implements them: UltraGridBand, UltraGridGroup, UltraGridColumn, its
// GridBagLayoutDragManager), with the helpers of the drag strategy the grid calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Layout
{
	#region ILayoutGroup

	/// <summary>
	/// A group of layout items laid out with grid-bag constraints of their own.
	/// </summary>
	public interface ILayoutGroup
	{
		/// <summary>
		/// Returns the constraints of the group's visible items, resolved from the given constraints.
		/// </summary>
		Hashtable GetResolvedGCs( Hashtable allConstraints );

		/// <summary>
		/// Returns the visible items of the group.
		/// </summary>
		List<ILayoutItem> GetVisibleLayoutItems( );

		/// <summary>
		/// Returns the layout item that stands for the group in its parent's layout.
		/// </summary>
		ILayoutItem GetLayoutItem( );

		/// <summary>
		/// The span of the group's label.
		/// </summary>
		Size LabelSpanSize { get; }

		/// <summary>
		/// Converts an origin within the group to one within the whole layout.
		/// </summary>
		Point OriginToAbsolute( Point clientOrigin, UIElement containerElement );

		/// <summary>
		/// Converts an origin within the whole layout to one within the group.
		/// </summary>
		Point OriginToClient( Point absoluteOrigin, UIElement containerElement );
	}

	#endregion // ILayoutGroup

	#region ILayoutChildItem

	/// <summary>
	/// A layout item that belongs to a group.
	/// </summary>
	public interface ILayoutChildItem : ILayoutItem
	{
		/// <summary>
		/// The group the item stands for, if it is a group's header.
		/// </summary>
		ILayoutGroup AssociatedGroup { get; }

		/// <summary>
		/// The group the item is in.
		/// </summary>
		ILayoutGroup ParentGroup { get; }

		/// <summary>
		/// Returns the group an item dropped on this one at the given side ends up in.
		/// </summary>
		ILayoutGroup GetDropGroup( GridBagLayoutDragStrategy.DropLocation dropLocation );
	}

	#endregion // ILayoutChildItem

	#region IGridBagLayoutDragManager

	/// <summary>
	/// Implemented by the owner of a grid-bag layout whose items can be dragged and span-sized.
	/// </summary>
	public interface IGridBagLayoutDragManager
	{
		/// <summary>The control the layout is shown in.</summary>
		Control Control { get; }

		/// <summary>Returns the context of the element the layout is in.</summary>
		object GetContainerElementContext( );

		/// <summary>Returns the type of the element the layout is in.</summary>
		Type GetContainerElementType( );

		/// <summary>Returns the elements of the layout items at the point.</summary>
		UIElement[] GetLayoutItemElementsFromPoint( Point point );

		/// <summary>Returns the layout item an element shows.</summary>
		ILayoutItem GetLayoutItemFromElement( UIElement element );

		/// <summary>The item being dragged.</summary>
		ILayoutItem ItemBeingDragged { get; }

		/// <summary>Returns the resolved constraints of the visible items, keyed by item.</summary>
		Hashtable GetResolvedGCs( );

		/// <summary>Applies the constraints, moving the dragged item into the new group.</summary>
		void SetResolvedGCs( Hashtable hash, ILayoutGroup newGroup );

		/// <summary>Returns the visible items.</summary>
		ILayoutItem[] GetVisibleLayoutItems( );

		/// <summary>Returns the spans of the dragged item.</summary>
		void GetDragItemSpans( out int spanX, out int spanY );

		/// <summary>Returns the dimensions of the items as laid out in the container.</summary>
		GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions( ILayoutContainer layoutContainer, object containerContext );

		/// <summary>Returns the rectangle of the container element the items are laid out in.</summary>
		Rectangle GetLayoutContainerRect( UIElement layoutContainerElement );

		/// <summary>Returns the preferred size of an item.</summary>
		Size GetPreferredSize( ILayoutItem layoutItem );

		/// <summary>Gives the dragged item the constraint.</summary>
		void SetConstraintsOfDragItem( GridBagConstraint newConstraint );

		/// <summary>Changes the spans of an item; returns false if nothing changed.</summary>
		bool SetSpanGC( ILayoutItem itemBeingDragged, int spanX, int spanY, int labelSpanX, int labelSpanY, int preferredLabelWidth, int preferredLabelHeight, int preferredCellWidth, int preferredCellHeight );

		/// <summary>Returns whether the item may be moved.</summary>
		GridBagLayoutAllowMoving GetAllowMovingResolved( ILayoutItem layoutItem );

		/// <summary>Returns whether the item's spans may be changed.</summary>
		GridBagLayoutAllowSpanSizing GetAllowSpanSizingResolved( ILayoutItem layoutItem );

		/// <summary>Returns whether an item may be dropped at the point.</summary>
		bool IsDropAreaValid( Point point );

		/// <summary>Returns the group at the point.</summary>
		ILayoutGroup GetGroupFromPoint( Point point );

		/// <summary>Returns whether the item may be moved into another group.</summary>
		bool ShouldAllowParentGroupChange( ILayoutChildItem item );
	}

	#endregion // IGridBagLayoutDragManager

	#region GridBagLayoutDragStrategy

	/// <summary>
	/// Drags and span-sizes the items of a grid-bag layout through its <see cref="IGridBagLayoutDragManager"/>.
	/// </summary>
	public class GridBagLayoutDragStrategy
	{
		#region DropLocation

		/// <summary>
		/// The side of an item another item is dropped at.
		/// </summary>
		public enum DropLocation
		{
			/// <summary>Left of the item.</summary>
			Left,
			/// <summary>Right of the item.</summary>
			Right,
			/// <summary>Above the item.</summary>
			Top,
			/// <summary>Below the item.</summary>
			Bottom
		}

		#endregion // DropLocation

		#region Member Variables

		private IGridBagLayoutDragManager gridBagLayoutDragManager;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates a strategy working through the specified drag manager.
		/// </summary>
		public GridBagLayoutDragStrategy( IGridBagLayoutDragManager gridBagLayoutDragManager )
		{
			if ( null == gridBagLayoutDragManager )
				throw new ArgumentNullException( "gridBagLayoutDragManager" );

			this.gridBagLayoutDragManager = gridBagLayoutDragManager;
		}

		#endregion // Constructor

		#region GridBagLayoutDragManager

		/// <summary>
		/// The drag manager of the layout being edited.
		/// </summary>
		public IGridBagLayoutDragManager GridBagLayoutDragManager
		{
			get { return this.gridBagLayoutDragManager; }
		}

		#endregion // GridBagLayoutDragManager

		#region GetDropLocation

		/// <summary>
		/// Returns the side of the rectangle the point is closest to, relative to the rectangle's size.
		/// </summary>
		public static DropLocation GetDropLocation( Point point, Rectangle itemRect )
		{
			float width = Math.Max( 1, itemRect.Width );
			float height = Math.Max( 1, itemRect.Height );

			// Distances to each side as a fraction of the size in that direction.
			float left = ( point.X - itemRect.Left ) / width;
			float right = ( itemRect.Right - point.X ) / width;
			float top = ( point.Y - itemRect.Top ) / height;
			float bottom = ( itemRect.Bottom - point.Y ) / height;

			float horizontal = Math.Min( left, right );
			float vertical = Math.Min( top, bottom );

			if ( horizontal <= vertical )
				return left <= right ? DropLocation.Left : DropLocation.Right;

			return top <= bottom ? DropLocation.Top : DropLocation.Bottom;
		}

		#endregion // GetDropLocation

		#region EnsureItemDoesntOverlap

		/// <summary>
		/// Moves the items whose cells overlap the item's cells out of its way: to the right when the item
		/// was last sized horizontally, else down. Moved items push the items they then overlap in turn.
		/// </summary>
		/// <param name="item">The item that keeps its place.</param>
		/// <param name="layoutItems">The visible items.</param>
		/// <param name="resolvedGBCs">The <see cref="GridBagConstraint"/> of each item, keyed by item; changed in place.</param>
		/// <param name="moveHorizontally">True to move overlapping items right, false to move them down.</param>
		/// <param name="movedItems">The items already moved by this call, or null.</param>
		public static void EnsureItemDoesntOverlap( ILayoutItem item, ILayoutItem[] layoutItems, Hashtable resolvedGBCs, bool moveHorizontally, Hashtable movedItems )
		{
			GridBagConstraint gc = resolvedGBCs[ item ] as GridBagConstraint;

			if ( null == gc || null == layoutItems )
				return;

			if ( null == movedItems )
				movedItems = new Hashtable( );

			movedItems[ item ] = item;

			Rectangle itemCells = new Rectangle( gc.OriginX, gc.OriginY, gc.SpanX, gc.SpanY );

			foreach ( ILayoutItem other in layoutItems )
			{
				if ( other == item || movedItems.ContainsKey( other ) )
					continue;

				GridBagConstraint otherGC = resolvedGBCs[ other ] as GridBagConstraint;

				if ( null == otherGC )
					continue;

				Rectangle otherCells = new Rectangle( otherGC.OriginX, otherGC.OriginY, otherGC.SpanX, otherGC.SpanY );

				if ( ! itemCells.IntersectsWith( otherCells ) )
					continue;

				if ( moveHorizontally )
					otherGC.OriginX = itemCells.Right;
				else
					otherGC.OriginY = itemCells.Bottom;

				EnsureItemDoesntOverlap( other, layoutItems, resolvedGBCs, moveHorizontally, movedItems );
			}
		}

		#endregion // EnsureItemDoesntOverlap
	}

	#endregion // GridBagLayoutDragStrategy

	#region GridBagLayoutAllowMoving

	/// <summary>
	/// Whether the items of a grid-bag layout may be moved.
	/// </summary>
	public enum GridBagLayoutAllowMoving
	{
		/// <summary>Resolved from the owner.</summary>
		Default,
		/// <summary>The items may not be moved.</summary>
		None,
		/// <summary>The items may be moved anywhere.</summary>
		AllowAll
	}

	#endregion // GridBagLayoutAllowMoving

	#region GridBagLayoutAllowSpanSizing

	/// <summary>
	/// Whether the spans of the items of a grid-bag layout may be changed.
	/// </summary>
	public enum GridBagLayoutAllowSpanSizing
	{
		/// <summary>Resolved from the owner.</summary>
		Default,
		/// <summary>The spans may not be changed.</summary>
		None,
		/// <summary>Both spans may be changed.</summary>
		AllowAll,
		/// <summary>Only the horizontal span may be changed.</summary>
		AllowSpanXChange,
		/// <summary>Only the vertical span may be changed.</summary>
		AllowSpanYChange
	}

	#endregion // GridBagLayoutAllowSpanSizing
}
