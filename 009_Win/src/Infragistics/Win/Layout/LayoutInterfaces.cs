// Written for the build: the layout contracts GridBagLayoutManager, GridBagConstraint and the
// grid, tile panel and ribbon layouts of the other parts program against.
using System;
using System.Drawing;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// An item positioned by a <see cref="LayoutManagerBase"/>.
	/// </summary>
	public interface ILayoutItem
	{
		/// <summary>
		/// The smallest size the item can be given.
		/// </summary>
		Size MinimumSize { get; }

		/// <summary>
		/// The size the item would like to be given.
		/// </summary>
		Size PreferredSize { get; }

		/// <summary>
		/// Hidden items take no space in the layout.
		/// </summary>
		bool IsVisible { get; }
	}

	/// <summary>
	/// The object whose area a <see cref="LayoutManagerBase"/> lays its items out in.
	/// </summary>
	public interface ILayoutContainer
	{
		/// <summary>
		/// Returns the area available to the items.
		/// </summary>
		Rectangle GetBounds( object containerContext );

		/// <summary>
		/// Called with the rectangle calculated for an item.
		/// </summary>
		void PositionItem( ILayoutItem item, Rectangle itemBounds, object containerContext );
	}

	/// <summary>
	/// The constraint a <see cref="GridBagLayoutManager"/> positions an item by.
	/// </summary>
	public interface IGridBagConstraint
	{
		/// <summary>
		/// Where the item sits within its cell when it does not fill it.
		/// </summary>
		AnchorType Anchor { get; }

		/// <summary>
		/// Whether the item is stretched to its cell.
		/// </summary>
		FillType Fill { get; }

		/// <summary>
		/// Space kept free around the item within its cell.
		/// </summary>
		Insets Insets { get; }

		/// <summary>
		/// The column the item starts in.
		/// </summary>
		int OriginX { get; }

		/// <summary>
		/// The row the item starts in.
		/// </summary>
		int OriginY { get; }

		/// <summary>
		/// The number of columns the item spans.
		/// </summary>
		int SpanX { get; }

		/// <summary>
		/// The number of rows the item spans.
		/// </summary>
		int SpanY { get; }

		/// <summary>
		/// The share of the extra width the item's columns get.
		/// </summary>
		float WeightX { get; }

		/// <summary>
		/// The share of the extra height the item's rows get.
		/// </summary>
		float WeightY { get; }
	}

	/// <summary>
	/// Where an item is placed within its cell when it does not fill it.
	/// </summary>
	public enum AnchorType
	{
		/// <summary>Centred in the cell.</summary>
		Center,
		/// <summary>Top edge, centred horizontally.</summary>
		Top,
		/// <summary>Top right corner.</summary>
		TopRight,
		/// <summary>Right edge, centred vertically.</summary>
		Right,
		/// <summary>Bottom right corner.</summary>
		BottomRight,
		/// <summary>Bottom edge, centred horizontally.</summary>
		Bottom,
		/// <summary>Bottom left corner.</summary>
		BottomLeft,
		/// <summary>Left edge, centred vertically.</summary>
		Left,
		/// <summary>Top left corner.</summary>
		TopLeft
	}

	/// <summary>
	/// How an item is stretched to its cell.
	/// </summary>
	public enum FillType
	{
		/// <summary>The item keeps its own size.</summary>
		None,
		/// <summary>The item fills the cell's width and height.</summary>
		Both,
		/// <summary>The item fills the cell's width.</summary>
		Horizontal,
		/// <summary>The item fills the cell's height.</summary>
		Vertical
	}

	/// <summary>
	/// The properties of GridBagConstraint and Insets whose changes are notified.
	/// </summary>
	public enum LayoutPropertyIds
	{
		/// <summary>Anchor</summary>
		Anchor,
		/// <summary>Fill</summary>
		Fill,
		/// <summary>Insets</summary>
		Insets,
		/// <summary>OriginX</summary>
		OriginX,
		/// <summary>OriginY</summary>
		OriginY,
		/// <summary>SpanX</summary>
		SpanX,
		/// <summary>SpanY</summary>
		SpanY,
		/// <summary>WeightX</summary>
		WeightX,
		/// <summary>WeightY</summary>
		WeightY,
		/// <summary>Left</summary>
		Left,
		/// <summary>Top</summary>
		Top,
		/// <summary>Right</summary>
		Right,
		/// <summary>Bottom</summary>
		Bottom
	}
}
