/*
 * Lays out and paints the area where one row scroll region crosses one column scroll region.
 * PositionChildElements regenerates the regions' visible headers and rows, then rebuilds the
 * children from the old ones: row elements, band headers, group-by and sibling row connectors, an
 * empty-rows area, fixed headers and merged cells. Leftover old elements are disposed at the end.
 * Children keep a set order: rows first, fixed headers after them, connectors inserted before
 * bottom-fixed rows, and merged cells last, which is why the next pass can strip merged cells off
 * the end. After drawing, OnAfterDraw paints a selection overlay and a thick active-cell border
 * with cached GDI objects that OnDispose releases. Mouse panning becomes line scrolls, and a
 * nested accessible object exposes the intersection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Element that represents the intersection of a row scroll region and a column scroll region.
	/// </summary>
	public class RowColRegionIntersectionUIElement : UIElement
	{
		/// <summary>
		/// Row scroll region this element belongs to, set by Initialize; it supplies the layout,
		/// the visible rows and the PrimaryContext.
		/// </summary>
		private RowScrollRegion rsr;
		/// <summary>
		/// Column scroll region this element belongs to; it supplies band origins, extents and the
		/// visible headers used for horizontal placement.
		/// </summary>
		private ColScrollRegion csr;
		/// <summary>
		/// Created on first request by AccessibilityInstance and then kept for the element's
		/// lifetime.
		/// </summary>
		private AccessibleObject accessibilityObject;
		/// <summary>
		/// Thickness of the active-cell border last drawn by OnAfterDraw, read back through
		/// LastActiveCellBorderThickness.
		/// </summary>
		private int lastActiveCellBorderThickness;
		/// <summary>
		/// Pen reused between paints while the active-cell border thickness and color stay the
		/// same; disposed on replacement and in OnDispose.
		/// </summary>
		private Pen cachedActiveCellBorderPen;
		/// <summary>
		/// Brush for the selection fill, replaced only when the selection overlay color changes.
		/// </summary>
		private SolidBrush cachedSelectionOverlayBrush;
		/// <summary>
		/// Pen for the selection outline, replaced when its width or color changes.
		/// </summary>
		private Pen cachedSelectionBorderPen;
		/// <summary>
		/// Layout's RowChildElementsCacheVersion captured at the end of each PositionChildElements
		/// pass. When it still equals the layout's version, AddRowHelper may shift reused row
		/// elements instead of reinitializing them; the initial -1 marks that no pass has run yet.
		/// </summary>
		private int verifiedRowChildElementsCacheVersion = -1;

		public RowColRegionIntersectionUIElement(UIElement parent) : base(parent)
		{
		}

		/// <summary>
		/// Must run before the element is positioned. Only the row scroll region becomes the
		/// primary context, so the override of GetContext answers the column scroll region itself.
		/// </summary>
		protected internal void Initialize(RowScrollRegion rsr, ColScrollRegion csr)
		{
			this.rsr = rsr;
			this.csr = csr;
			this.PrimaryContext = rsr;
		}

		/// <summary>
		/// Stops a descendant search when the requested contexts name a scroll region other than
		/// this element's own. For example, a search with contexts {regionA, colRegionB} returns
		/// false on the element for (regionA, colRegionC), so only the matching intersection is
		/// searched. The checks use exact type equality, so a context whose type derives from a
		/// scroll region type is ignored, and null contexts are skipped.
		/// </summary>
		protected override bool ContinueDescendantSearch(Type type, object[] contexts)
		{
			if (null != contexts)
			{
				for (int i = 0; i < contexts.Length; i++)
				{
					object context = contexts[i];
					if (null == context)
						continue;

					Type contextType = context.GetType();

					if (typeof(RowScrollRegion) == contextType && (object)this.rsr != context)
						return false;

					if (typeof(ColScrollRegion) == contextType && (object)this.csr != context)
						return false;
				}
			}

			return true;
		}

		public RowScrollRegion RowScrollRegion
		{
			get
			{
				return this.rsr;
			}
		}

		public ColScrollRegion ColScrollRegion
		{
			get
			{
				return this.csr;
			}
		}

		/// <summary>
		/// The column scroll region is not the primary context, so it is returned here directly;
		/// every other type, including RowScrollRegion, is resolved by the base class.
		/// </summary>
		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			if (typeof(ColScrollRegion) == type)
				return this.csr;

			return base.GetContext(type, checkParentElementContexts);
		}

		/// <summary>
		/// Children are drawn clipped to this element, so rows and headers that extend past the
		/// intersection are cut at its edges.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Counts the ParentVisibleRow hops up to a root visible row. A root row gives 0; a data
		/// row under a group-by row under a root row gives 2. This level indexes the group-by
		/// arrays and the row connector ceilings.
		/// </summary>
		private static int CalcVisibleRowLevel(VisibleRow vr)
		{
			int level = 0;
			for (vr = vr.ParentVisibleRow; null != vr; vr = vr.ParentVisibleRow)
				level++;

			return level;
		}

		/// <summary>
		/// Walks the chain of AttachedHeadersRow links from the given row. For each linked row it
		/// adds a band header element, then pushes open group-by connectors and connector ceilings
		/// below that header through AddAttachedHeaderHelper.
		/// </summary>
		private void AddAttachedHeaders(VisibleRow vr, UIElementsCollection oldElements, Rectangle[] levelRects, bool[] levelFlags, int[] rowConnectorCeilings)
		{
			for (VisibleRow attachedVr = vr.AttachedHeadersRow; null != attachedVr; attachedVr = attachedVr.AttachedHeadersRow)
			{
				BandHeadersUIElement bandHeadersElem = this.AddBandHeaderHelper(oldElements, attachedVr.Band, attachedVr, 0, false);
				if (null != bandHeadersElem)
				{
					int rowLevel = CalcVisibleRowLevel(attachedVr);
					this.AddAttachedHeaderHelper(bandHeadersElem, levelRects, levelFlags, rowConnectorCeilings, rowLevel);
				}
			}
		}

		/// <summary>
		/// Depth of a band counting its group-by levels: the band's group-by sort column count,
		/// plus 1 and the parent band's depth for every parent. A band with two group-by columns
		/// under a root band with one gives 2 + 1 + 1 = 4.
		/// </summary>
		private int CalcRowLevel(UltraGridBand band)
		{
			int level = band.HasSortedColumns ? band.SortedColumns.GroupBySortColumnsCount : 0;

			if (null != band.ParentBand)
				level += 1 + this.CalcRowLevel(band.ParentBand);

			return level;
		}

		/// <summary>
		/// A negative rowLevel makes the level come from the band through CalcRowLevel;
		/// PositionFixedHeaders passes -1 because it has no visible row. Open group-by rects that
		/// start at or to the right of the header get their top moved below it, so a group-by
		/// connector does not run through the header.
		/// </summary>
		private void AddAttachedHeaderHelper(BandHeadersUIElement bandHeadersElem, Rectangle[] levelRects, bool[] levelFlags, int[] rowConnectorCeilings, int rowLevel)
		{
			if (null == bandHeadersElem)
				return;

			if (rowLevel < 0)
				rowLevel = this.CalcRowLevel(bandHeadersElem.Band);

			Rectangle rcHeaders = bandHeadersElem.Rect;

			if (null != levelRects && null != levelFlags)
			{
				// Only active levels with a non-empty rect are moved, and a top is only ever
				// lowered, never raised.
				for (int i = levelRects.Length - 1; i >= 0; i--)
				{
					if (levelFlags[i] && !levelRects[i].IsEmpty && levelRects[i].X >= rcHeaders.X)
						levelRects[i].Y = Math.Max(levelRects[i].Y, rcHeaders.Bottom);
				}
			}

			// Levels deeper than the header's row level must not draw connectors above the
			// header's bottom.
			SetRowConnectorCeilings(rowConnectorCeilings, rcHeaders.Bottom, rowLevel);
		}

		/// <summary>
		/// Raises the ceiling of every level deeper than rowLevel (index rowLevel + 1 onward) to at
		/// least the given value, and never lowers one. With ceilings [0, 0, 0], ceiling 40 and
		/// rowLevel 0, the result is [0, 40, 40]. A null array is ignored, which is how callers
		/// with no connector data opt out.
		/// </summary>
		private static void SetRowConnectorCeilings(int[] rowConnectorCeilings, int ceiling, int rowLevel)
		{
			if (null == rowConnectorCeilings)
				return;

			for (int i = 1 + rowLevel; i < rowConnectorCeilings.Length; i++)
				rowConnectorCeilings[i] = Math.Max(rowConnectorCeilings[i], ceiling);
		}

		/// <summary>
		/// True only when a previous visible sibling exists, special rows included, and it belongs
		/// to a group-by rows collection. No sibling gives false.
		/// </summary>
		private static bool IsPrevSiblingRowFromGroupByRowsCollection(UltraGridRow row)
		{
			UltraGridRow prevRow = row.GetVisibleSiblingRow(false, true, IncludeRowTypes.SpecialRows);
			if (null != prevRow)
				return prevRow.IsFromGroupByRowsParentCollection;

			return false;
		}

		/// <summary>
		/// Mirror of the previous-sibling check, looking at the next visible sibling instead.
		/// </summary>
		private static bool IsNextSiblingRowFromGroupByRowsCollection(UltraGridRow row)
		{
			UltraGridRow nextRow = row.GetVisibleSiblingRow(true, true, IncludeRowTypes.SpecialRows);
			if (null != nextRow)
				return nextRow.IsFromGroupByRowsParentCollection;

			return false;
		}

		/// <summary>
		/// Rebuilds every child of the intersection from the current visible rows and headers. Old
		/// elements are recycled through extraction helpers that null or remove the entries they
		/// take, and whatever remains in oldElements is disposed at the end.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Exceptions from regenerating headers or rows are caught and dropped, so positioning
			// goes on with whatever the regions currently hold.
			try
			{
				this.csr.RegenerateVisibleHeaders();
			}
			catch (Exception)
			{
			}

			try
			{
				this.rsr.RegenerateVisibleRows();
			}
			catch (Exception)
			{
			}

			int i;
			// The old children stay reachable through oldElements for reuse. The field is cleared
			// so that elements added from here on build up a new child collection.
			UIElementsCollection oldElements = this.ChildElements;
			UIElementsCollection newConnectors = null;
			this.childElementsCollection = null;

			// Pull the merged cell elements off the end of the old elements so they can be reused.
			UIElementsCollection oldMergedCellElems = null;
			// Scans backwards and stops at the first element that is not a merged cell. For 5
			// children whose last two are merged cells, the loop breaks at i = 2. The i++ after it
			// gives 3, and RemoveRange(3, 2) detaches that run from oldElements.
			for (i = oldElements.Count - 1; i >= 0; i--)
			{
				MergedCellUIElement mergedCellElem = oldElements[i] as MergedCellUIElement;
				if (null == mergedCellElem)
					break;

				if (null == oldMergedCellElems)
					oldMergedCellElems = new UIElementsCollection(i);

				oldMergedCellElems.Add(mergedCellElem);
			}

			// After the loop, i is the index of the first merged cell in the tail run. When no
			// merged cell was found, i equals Count and nothing is removed; when every child is a
			// merged cell, i is 0.
			i++;
			if (null != oldMergedCellElems)
				oldElements.RemoveRange(i, oldElements.Count - i);

			UltraGridLayout layout = this.rsr.Layout;
			VisibleRowsCollection visibleRows = this.rsr.VisibleRows;
			int visibleRowCount = visibleRows.Count;
			ViewStyleBase viewStyle = layout.ViewStyleImpl;
			VisibleRow parentVisibleRow = null;
			UltraGridRow lastRow = null;
			Rectangle rcConnector;
			Rectangle rcThis = this.rectValue;
			Rectangle rcLastRow = new Rectangle(0, 0, 0, 0);
			Rectangle rcRowConnector = new Rectangle(0, 0, 0, 0);
			SiblingRowConnectorUIElement[] lastConnectors = null;
			SiblingRowConnectorUIElement connector = null;
			int level = 0;
			int bandLevel = 0;
			int lastBandLevel = 0;
			// Connectors are wanted for multi-band displays, or when band zero always shows
			// expansion indicators. They are never shown when the layout's grid is of another type
			// than UltraGrid.
			bool showRowConnectors = viewStyle.IsMultiBandDisplay;
			bool rowsAdded = false;

			if (!showRowConnectors)
			{
				UltraGridBand bandZero = layout.BandZero;
				if (null != bandZero && bandZero.ExpansionIndicatorResolved == ShowExpansionIndicator.Always)
					showRowConnectors = true;
			}

			if (!(layout.Grid is UltraGrid))
				showRowConnectors = false;

			// Even when connectors are wanted, a RowConnectorStyle of None suppresses every
			// connector element.
			bool connectorsEnabled = layout.RowConnectorStyleResolved != RowConnectorStyle.None;

			if (showRowConnectors && connectorsEnabled)
			{
				// One slot per band hierarchical level holding that level's open connector, so a
				// later sibling row can stretch it down to itself. New connectors are gathered in
				// their own collection and inserted into the children after the loop.
				lastConnectors = new SiblingRowConnectorUIElement[layout.MaxBandDepthEnforced];
				newConnectors = new UIElementsCollection(Math.Max(10, visibleRowCount + 5));
			}

			Rectangle[] groupByRects = null;
			bool[] groupByFlags = null;
			VisibleRow[] groupByVisibleRows = null;

			// maxLevel ends as the deepest visible row nesting, found by checking every visible
			// row; with no visible rows it stays 0.
			VisibleRow firstVisibleRow = visibleRowCount > 0 ? visibleRows[0] : null;
			int maxLevel = null != firstVisibleRow ? CalcVisibleRowLevel(firstVisibleRow) : 0;

			for (i = visibleRowCount - 1; i >= 0; i--)
			{
				int rowLevel = CalcVisibleRowLevel(visibleRows[i]);
				if (rowLevel > maxLevel)
					maxLevel = rowLevel;
			}

			// One ceiling per level 0..maxLevel, starting at this element's top. Fixed headers,
			// attached headers and top-fixed rows raise them, and a connector that reaches upward
			// starts at its level's ceiling.
			int[] rowConnectorCeilings = new int[1 + maxLevel];
			GridUtils.InitializeArray(rowConnectorCeilings, rcThis.Top);

			// Group-by tracking exists only when some row is nested. Levels 0..maxLevel-1 get a
			// slot, since only they can hold a parent of another visible row.
			if (maxLevel > 0)
			{
				groupByRects = new Rectangle[maxLevel];
				groupByFlags = new bool[maxLevel];
				groupByVisibleRows = new VisibleRow[maxLevel];

				// Seeds each level with the first row met there while walking up from each visible
				// row. The walk stops at an already seeded level, and rows at the deepest level
				// are skipped. A group-by row gets an active rect at its X, as wide as the band's
				// group-by indentation and starting at the inner top. That connector starts at the
				// top until the main loop moves it.
				for (i = 0; i < visibleRowCount; i++)
				{
					for (VisibleRow vr = visibleRows[i]; null != vr; vr = vr.ParentVisibleRow)
					{
						int vrLevel = CalcVisibleRowLevel(vr);
						if (vrLevel >= groupByVisibleRows.Length)
							continue;

						if (null != groupByVisibleRows[vrLevel])
							break;

						Rectangle rcVr = vr.GetDimensions(this.ColScrollRegion, VisibleRowDimensions.OutsideRow, DimOriginBase.OnScreen);
						groupByVisibleRows[vrLevel] = vr;

						if (vr.Row is UltraGridGroupByRow)
						{
							groupByRects[vrLevel] = Rectangle.Empty;
							groupByRects[vrLevel].X = rcVr.X;
							groupByRects[vrLevel].Width = vr.Band.IndentationGroupByRowResolved;
							groupByRects[vrLevel].Y = this.RectInsideBorders.Top;
							groupByFlags[vrLevel] = true;
						}
						else
						{
							groupByRects[vrLevel] = Rectangle.Empty;
							groupByFlags[vrLevel] = false;
						}
					}
				}
			}

			// Fixed-row bounds frame the scrolling area: topFixedRowsBottom grows past top-fixed
			// rows and bottomFixedRowsTop shrinks to the top of bottom-fixed rows.
			bool hasGroupByLevels = maxLevel > 0;
			VisibleRow prevVisibleRow = null;
			VisibleRow lastConnectedVisibleRow = null;
			int prevLevel = -1;
			int lastConnectedLevel = -1;
			bool isPrintLayout = layout.IsPrintLayout;
			int topFixedRowsBottom = rcThis.Top;
			int bottomFixedRowsTop = rcThis.Bottom;

			// Position the fixed headers into their own collection so they end up after the rows.
			UIElementsCollection savedChildElements = this.childElementsCollection;
			this.childElementsCollection = null;
			// True when the first visible row is not fixed at the bottom. In that case
			// PositionFixedHeaders skips the band zero header it would otherwise place at the top.
			bool rowsHaveBeenAdded = null != firstVisibleRow && FixedRowStyle.Bottom != firstVisibleRow.Row.FixedResolvedLocation;
			int headersBottom;
			// Fixed headers also push open group-by rects and connector ceilings below themselves.
			// headersBottom returns the lowest fixed header bottom and seeds where empty rows may
			// start.
			this.PositionFixedHeaders(oldElements, rowsHaveBeenAdded, groupByRects, groupByFlags, rowConnectorCeilings, out headersBottom);
			UIElementsCollection fixedHeaderElements = this.childElementsCollection;
			this.childElementsCollection = savedChildElements;

			// emptyRowsTop starts below the headers and is moved below each row that is not
			// bottom-fixed, so the empty-rows area begins after the last scrolling row.
			bool showEmptyRows = layout.HasEmptyRowSettings && layout.EmptyRowSettings.ShowEmptyRowsResolved;
			int emptyRowsTop = Math.Max(rcThis.Top, headersBottom);

			for (int index = 0; index < visibleRowCount; index++)
			{
				if (index > 0)
					prevVisibleRow = visibleRows[index - 1];

				VisibleRow visibleRow = visibleRows[index];
				// Attached headers are added before the row, so their element precedes the row's
				// element among the children.
				this.AddAttachedHeaders(visibleRow, oldElements, groupByRects, groupByFlags, rowConnectorCeilings);
				Rectangle rcVisibleRow = visibleRow.GetDimensions(this.ColScrollRegion, VisibleRowDimensions.OutsideRow, DimOriginBase.OnScreen);

				// In a print layout the pass stops at the first row after the first whose bottom
				// runs past this element. The first row is always laid out, even if it does not
				// fit.
				if (isPrintLayout && index > 0 && visibleRow.BottomInClientOverall > rcThis.Bottom)
					break;

				// prevLevel and lastConnectedLevel are recomputed each row from the previous
				// visible row and from the last row that went through the connector code.
				if (null != prevVisibleRow)
					prevLevel = CalcVisibleRowLevel(prevVisibleRow);

				if (null != lastConnectedVisibleRow)
					lastConnectedLevel = CalcVisibleRowLevel(lastConnectedVisibleRow);

				UltraGridBand band = visibleRow.Row.Band;
				int visibleRowLevel = CalcVisibleRowLevel(visibleRow);
				bool isGroupByRow = visibleRow.Row is UltraGridGroupByRow;
				bool isFromGroupByCollection = visibleRow.Row.IsFromGroupByRowsParentCollection;
				UIElement rowElement = null;
				BandHeadersUIElement headersElement = null;

				// Group-by rows and card-view bands never overlap their top border with a header.
				// A group-by row that has a header also gets its band header.
				if (isGroupByRow || visibleRow.Band.CardView)
				{
					rowElement = this.AddRowHelper(oldElements, ref rcVisibleRow, visibleRow, false);

					if (isGroupByRow && visibleRow.HasHeader)
						headersElement = this.AddBandHeaderHelper(oldElements, visibleRow.Band, visibleRow, 0, false);
				}
				else
				{
					// The row's top border normally overlaps the border above when double top
					// borders are skipped. The overlap is turned off when the row has a
					// non-zero-height header whose header and row selector borders can merge. The
					// row element is then told its top border overlaps the headers, at the
					// InitializeTopBorderOverlappedWithHeaders call.
					bool skipDblTopBorder = visibleRow.SkipDblTopBorderDisplay();
					bool overlapTopBorder = skipDblTopBorder;

					if (overlapTopBorder && visibleRow.HasHeader
						&& layout.CanMergeAdjacentBorders(visibleRow.Band.BorderStyleHeaderResolved)
						&& layout.CanMergeAdjacentBorders(visibleRow.Band.BorderStyleRowSelectorResolved)
						&& visibleRow.Band.GetTotalHeaderHeight() > 0)
						overlapTopBorder = false;

					// Hidden rows get no element but can still show their band header.
					if (!visibleRow.Row.HiddenResolved)
					{
						rowElement = this.AddRowHelper(oldElements, ref rcVisibleRow, visibleRow, overlapTopBorder);
						rowsAdded = true;
					}

					if (visibleRow.HasHeader)
					{
						headersElement = this.AddBandHeaderHelper(oldElements, visibleRow.Band, visibleRow, 0, false);

						RowUIElementBase rowElementBase = rowElement as RowUIElementBase;
						if (null != rowElementBase && rowElementBase.Row == visibleRow.Row && skipDblTopBorder)
							rowElementBase.InitializeTopBorderOverlappedWithHeaders(true);
					}
				}

				rowsAdded = rowsAdded || null != rowElement;

				// A top-fixed row raises topFixedRowsBottom and the ceilings of deeper levels, so
				// connectors below it do not climb behind fixed rows.
				FixedRowStyle fixedLocation = visibleRow.Row.FixedResolvedLocation;
				if (FixedRowStyle.Top == fixedLocation)
				{
					topFixedRowsBottom = Math.Max(topFixedRowsBottom, rcVisibleRow.Bottom);
					SetRowConnectorCeilings(rowConnectorCeilings, topFixedRowsBottom, visibleRowLevel);
				}
				else if (FixedRowStyle.Bottom == fixedLocation)
				{
					bottomFixedRowsTop = Math.Min(bottomFixedRowsTop, rcVisibleRow.Top);
				}

				// The next empty row area starts after this row and its trailing spacing. For a
				// hidden row both are taken back off: a row at Y 100 with height 20 and spacing 2
				// gives 122, and 122 - 22 = 100.
				if (showEmptyRows && FixedRowStyle.Bottom != fixedLocation)
				{
					emptyRowsTop = rcVisibleRow.Bottom + visibleRow.Row.RowSpacingAfterResolved;

					if (visibleRow.Row.HiddenResolved)
						emptyRowsTop -= rcVisibleRow.Height + visibleRow.Row.RowSpacingAfterResolved;
				}

				if (hasGroupByLevels)
				{
					int groupByLevel = CalcVisibleRowLevel(visibleRow);

					// Closes the group-by levels this row has moved out of: levels from this row's
					// level up to prevLevel - 1. With prevLevel 2 and a row at level 0, levels 0
					// and 1 are closed. Each active one becomes a connector element, and its flag
					// is cleared so the end-of-pass loop does not emit it again.
					if (null != prevVisibleRow)
					{
						for (i = groupByLevel; i < groupByRects.Length; i++)
						{
							if (prevLevel <= i)
								break;

							if (!groupByRects[i].IsEmpty && groupByFlags[i])
							{
								GroupByRowConnectorUIElement groupByConnector = (GroupByRowConnectorUIElement)UIElement.ExtractExistingElement(oldElements, typeof(GroupByRowConnectorUIElement), true);
								if (null == groupByConnector)
									groupByConnector = new GroupByRowConnectorUIElement(this);

								groupByConnector.Initialize(groupByVisibleRows[i].Row as UltraGridGroupByRow);

								// The connector starts no higher than the bottom of the top-fixed
								// rows. It ends at this row's top, or at the top of its header
								// when the row has one.
								Rectangle rcGroupBy = groupByRects[i];
								rcGroupBy.Y = Math.Max(rcGroupBy.Y, topFixedRowsBottom);

								int groupByBottom = rcVisibleRow.Top;
								if (visibleRow.HasHeader && null != headersElement)
									groupByBottom = headersElement.Rect.Top;

								rcGroupBy.Height = groupByBottom - rcGroupBy.Top;
								groupByConnector.Rect = rcGroupBy;
								this.ChildElements.Add(groupByConnector);
								groupByFlags[i] = false;
							}
						}
					}

					// A group-by row opens its own level. When expanded, the connector starts at
					// the row's bottom; when collapsed, the flag is off and Y is set to -1.
					if (groupByLevel < groupByRects.Length)
					{
						UltraGridGroupByRow groupByRow = visibleRow.Row as UltraGridGroupByRow;
						if (null != groupByRow)
						{
							groupByFlags[groupByLevel] = groupByRow.Expanded;
							groupByRects[groupByLevel].Y = groupByFlags[groupByLevel] ? rcVisibleRow.Bottom : -1;
							groupByVisibleRows[groupByLevel] = visibleRow;
						}
					}

					// Every open level above this row's level is stretched down to this row's
					// bottom.
					for (i = 0; i < groupByLevel; i++)
					{
						if (!groupByRects[i].IsEmpty && groupByFlags[i])
							groupByRects[i].Height = rcVisibleRow.Bottom - groupByRects[i].Top;
					}
				}

				// Row connector logic applies only to rows outside card view; rcLastRow is updated
				// for those rows after the connector code.
				if (!visibleRow.Band.CardView)
				{
					Rectangle rcRow = rcVisibleRow;

					// If the first connected row belongs to a root band without child bands and
					// its expansion indicator is Never or Default, connectors are turned off for
					// the rest of the pass.
					if (null == lastRow && showRowConnectors && null == band.ParentBand && !band.HasChildBands())
					{
						if (band.ExpansionIndicatorResolved == ShowExpansionIndicator.Never || band.ExpansionIndicatorResolved == ShowExpansionIndicator.Default)
							showRowConnectors = false;
					}

					if (showRowConnectors && connectorsEnabled)
					{
						bool addSiblingConnector = false;
						bool hasExpansionIndicator = visibleRow.Row.HasExpansionIndicator;

						// Ends the pass right away if the visible rows collection no longer holds
						// the count read at the start.
						if (visibleRowCount != visibleRows.Count)
							return;

						bandLevel = band.HierarchicalLevel;

						Rectangle rcRowElement = null != rowElement ? rowElement.Rect : rcRow;
						// Vertical anchor for this row's connector: the element's top plus 1 plus
						// half its height. A row at top 100 with height 20 gives 111.
						int rowMiddle = rcRowElement.Top + 1 + rcRowElement.Height / 2;
						UltraGridRow parentRow = visibleRow.Row.ParentRow;
						bool parentIsGroupByRow = null != parentRow && parentRow is UltraGridGroupByRow;

						// The connector starts at the row's middle, with nothing above, after an
						// earlier connected row, since connectors opened by earlier rows are
						// stretched down to here. It does the same for a first child of a group-by
						// parent, after a group-by sibling, or for a row with no previous sibling
						// when rows are multi-tier or the band is the root. Otherwise it starts at
						// the level's ceiling and reaches up to the top.
						if ((parentIsGroupByRow && !visibleRow.Row.HasPrevSibling(false, true, IncludeRowTypes.SpecialRows))
							|| null != lastRow
							|| IsPrevSiblingRowFromGroupByRowsCollection(visibleRow.Row)
							|| ((viewStyle.HasMultiRowTiers || bandLevel <= 0)
								&& !visibleRow.Row.HasPrevSibling(false, true, IncludeRowTypes.SpecialRows)
								&& !visibleRow.Row.HasSiblingInPrevSiblingBand(true, true)))
							rcRowConnector.Y = rowMiddle - 1;
						else
							rcRowConnector.Y = rowConnectorCeilings[visibleRowLevel];

						// A 5-pixel-wide strip centered on the band's connector line offset,
						// covering X - 2 through X + 2.
						rcRowConnector.Height = rowMiddle - rcRowConnector.Top;
						rcRowConnector.X = rcRow.Left + band.RowConnectorLineOffset - 2;
						rcRowConnector.Width = 5;

						// With an expansion indicator, a connector that starts below the ceiling
						// is shifted down 5 pixels.
						if (hasExpansionIndicator && rcRowConnector.Top > rowConnectorCeilings[visibleRowLevel])
							rcRowConnector.Offset(0, 5);

						// The first connected row has nothing above it in this pass, so lines
						// continuing from above are drawn here. That covers ancestors with later
						// siblings, a link to the previous relative, or a link to the parent.
						if (null == lastRow)
						{
							bool connectorAdded = false;

							// Each non-group-by ancestor that has a later sibling, not from a
							// group-by collection, gets a vertical line at its own band's X. The
							// line is stored as that band level's open connector, so the next
							// sibling of the ancestor stretches it down.
							for (parentVisibleRow = visibleRow.ParentVisibleRow; null != parentVisibleRow; parentVisibleRow = parentVisibleRow.ParentVisibleRow)
							{
								if (!(parentVisibleRow.Row is UltraGridGroupByRow)
									&& (parentVisibleRow.Row.HasNextSibling(false, true, IncludeRowTypes.SpecialRows) || parentVisibleRow.Row.HasSiblingInNextSiblingBand(true, true))
									&& !IsNextSiblingRowFromGroupByRowsCollection(parentVisibleRow.Row))
								{
									rcConnector = rcRowConnector;

									// Horizontal shift from this band to the ancestor's band. With
									// origins 0 and 20 the shift is -20, moving the line left.
									// With multi-row tiers and fixed headers, the fixed-header
									// origin deltas are included.
									int offset;
									if (layout.ViewStyleImpl.HasMultiRowTiers && band.UseFixedHeadersResolved(this.csr))
									{
										int parentOrigin = this.csr.GetBandOrigin(parentVisibleRow.Band) + parentVisibleRow.Band.GetFixedHeaders_OriginDelta(this.csr);
										int bandOrigin = this.csr.GetBandOrigin(band) + band.GetFixedHeaders_OriginDelta(this.csr);
										offset = parentOrigin - bandOrigin;
									}
									else
									{
										offset = parentVisibleRow.Band.GetOrigin() - band.GetOrigin();
									}

									if (visibleRow.Row is UltraGridGroupByRow)
										offset -= band.CalcGroupByRowIndent((UltraGridGroupByRow)visibleRow.Row);

									rcConnector.Offset(offset, 0);

									int parentLevel = CalcVisibleRowLevel(parentVisibleRow);
									if (null != lastRow
										|| IsPrevSiblingRowFromGroupByRowsCollection(parentVisibleRow.Row)
										|| ((viewStyle.HasMultiRowTiers || bandLevel <= 0)
											&& !parentVisibleRow.Row.HasPrevSibling(false, true, IncludeRowTypes.SpecialRows)
											&& !parentVisibleRow.Row.HasSiblingInPrevSiblingBand(true, true)))
										rcConnector.Y = rowMiddle - 1;
									else
										rcConnector.Y = rowConnectorCeilings[parentLevel];

									connector = this.AddRowConnectorHelper(newConnectors, oldElements, rcConnector, parentVisibleRow.Band, parentVisibleRow.Row, false);
									if (null != connector)
									{
										connector.SetRowAboveTipEnabled(true);
										lastConnectors[parentVisibleRow.Band.HierarchicalLevel] = connector;
									}
								}
							}

							// Link upward from this row to its previous visible relative, drawn
							// when the row follows a sibling and neither is from a group-by
							// collection. The line is shortened 4 pixels above an expansion
							// indicator.
							rcConnector = rcRowConnector;

							if (null == lastRow || !lastRow.IsFromGroupByRowsParentCollection)
							{
								if (!isFromGroupByCollection)
								{
									if (hasExpansionIndicator)
										rcConnector.Height -= 4;

									if ((!parentIsGroupByRow || visibleRow.Row.Band.GetChildBandCount(true) > 0)
										&& (visibleRow.Row.HasPrevSibling(false, true, IncludeRowTypes.SpecialRows) || (!parentIsGroupByRow && visibleRow.Row.HasSiblingInPrevSiblingBand(true, true)))
										&& !IsPrevSiblingRowFromGroupByRowsCollection(visibleRow.Row))
									{
										UltraGridRow prevRelative = visibleRow.Row.GetPrevVisibleRelative(true, true, false);
										if (null != prevRelative && !(prevRelative is UltraGridGroupByRow))
										{
											connector = this.AddRowConnectorHelper(newConnectors, oldElements, rcConnector, prevRelative.Band, prevRelative, false);
											if (null != connector)
												connector.SetRowAboveTipEnabled(true);

											connectorAdded = true;
										}
									}
								}
							}

							// Without multi-row tiers, a child row that got no link above is tied
							// to its parent with a first-child connector instead.
							if (!viewStyle.HasMultiRowTiers)
							{
								parentVisibleRow = visibleRow.ParentVisibleRow;
								if (null != parentVisibleRow && !(parentVisibleRow.Row is UltraGridGroupByRow) && !(visibleRow.Row is UltraGridGroupByRow) && !connectorAdded)
								{
									connector = this.AddRowConnectorHelper(newConnectors, oldElements, rcConnector, parentVisibleRow.Band, parentVisibleRow.Row, true);
									if (null != connector)
										connector.SetRowAboveTipEnabled(true);

									connectorAdded = true;
								}
							}

							// After a link above, the row's own connector becomes a 1-pixel stub
							// at that link's bottom, 9 pixels lower under an expansion indicator.
							// Later rows stretch it downward.
							if (connectorAdded)
							{
								rcRowConnector.Y = rcConnector.Bottom - 1;
								if (hasExpansionIndicator)
									rcRowConnector.Y += 9;

								rcRowConnector.Height = 1;
							}

							// The row keeps an open sibling connector only when a visible sibling
							// follows it, or a row in the next sibling band that is not from a
							// group-by collection.
							if (visibleRow.Row.HasNextSibling(false, true, IncludeRowTypes.SpecialRows)
								|| (visibleRow.Row.HasSiblingInNextSiblingBand(true, true) && !IsNextSiblingRowFromGroupByRowsCollection(visibleRow.Row)))
								addSiblingConnector = true;
						}
						else if (lastRow.ParentCollection != visibleRow.Row.ParentCollection)
						{
							// Handles moving up a level, or any group change without multi-row
							// tiers; moving deeper with multi-row tiers simply opens a sibling
							// connector.
							if (visibleRowLevel < lastConnectedLevel || !viewStyle.HasMultiRowTiers)
							{
								bool parentConnectorAdded = false;

								// With no open connector at this band level, a line is drawn from
								// the level's ceiling down to this row's connector top, 9 pixels
								// shorter under an indicator. This happens when the parent row, or
								// the previous sibling, is not among the visible rows and is
								// neither a group-by nor a card row, so the line reaches in from
								// above.
								if (null == lastConnectors[bandLevel])
								{
									UltraGridRow prevSibling = visibleRow.Row.GetVisibleSiblingRow(false, true, IncludeRowTypes.SpecialRows);
									if (null != visibleRow.ParentVisibleRow)
									{
										if ((!visibleRows.HasAssociatedVisibleRow(visibleRow.ParentVisibleRow.Row) && !visibleRow.ParentVisibleRow.Row.IsFromGroupByRowsParentCollection && null == prevSibling)
											|| (null != prevSibling && !visibleRows.HasAssociatedVisibleRow(prevSibling) && !prevSibling.IsFromGroupByRowsParentCollection && !prevSibling.IsCard))
										{
											rcConnector = rcRowConnector;
											rcConnector.Y = rowConnectorCeilings[CalcVisibleRowLevel(visibleRow)];

											int indicatorOffset = hasExpansionIndicator ? 9 : 0;
											int connectorBottom = rcRowConnector.Y - indicatorOffset;
											rcConnector.Height = connectorBottom - rcConnector.Y;

											// The row's own band can differ from the visible row's
											// band; the line is then moved by the difference of
											// their origins.
											if (band != visibleRow.Band)
											{
												int bandOffset = visibleRow.Band.GetOrigin() - band.GetOrigin();
												rcConnector.Offset(bandOffset, 0);
											}

											this.AddRowConnectorHelper(newConnectors, oldElements, rcConnector, band, visibleRow.Row, false);
											parentConnectorAdded = true;
										}
									}
								}

								// The level's open connector is ended at this row's connector top,
								// 8 pixels shorter under an indicator. rcLastRow's height is reset
								// to match, and that value is read below when bridging from the
								// last row.
								if (null != lastConnectors[bandLevel])
								{
									rcConnector = lastConnectors[bandLevel].Rect;
									rcConnector.Height = rcRowConnector.Top - rcConnector.Top;
									rcLastRow.Height = rcRowConnector.Top - rcLastRow.Top;

									if (hasExpansionIndicator)
										rcConnector.Height -= 8;

									lastConnectors[bandLevel].Rect = rcConnector;
								}

								// Connectors open at this level or any deeper level used by the
								// last connected row belong to the previous group and are dropped
								// from tracking.
								for (level = bandLevel; level <= lastBandLevel; level++)
									lastConnectors[level] = null;

								// Bridges from the last row's bottom down to this row's connector
								// top, with a height of at least 1. A row deeper than the last
								// connected row also gets a first-child connector to its parent,
								// after which its own connector shrinks to a stub.
								if (!visibleRow.Row.HiddenResolved
									&& !isFromGroupByCollection
									&& !viewStyle.HasMultiRowTiers
									&& !lastRow.IsFromGroupByRowsParentCollection
									&& !parentConnectorAdded
									&& !IsPrevSiblingRowFromGroupByRowsCollection(visibleRow.Row))
								{
									int connectorTop = rcRowConnector.Top;
									rcRowConnector.Y = rcLastRow.Bottom;
									rcRowConnector.Height = connectorTop - rcLastRow.Bottom;

									if (hasExpansionIndicator)
										rcRowConnector.Height -= 9;

									rcRowConnector.Height = Math.Max(1, rcRowConnector.Height);

									if (visibleRowLevel > lastConnectedLevel)
									{
										parentVisibleRow = visibleRow.ParentVisibleRow;
										if (null != parentVisibleRow)
										{
											rcConnector = rcRowConnector;
											this.AddRowConnectorHelper(newConnectors, oldElements, rcConnector, parentVisibleRow.Band, parentVisibleRow.Row, true);

											rcRowConnector.Y = rcConnector.Bottom;
											if (hasExpansionIndicator)
												rcRowConnector.Y += 9;

											rcRowConnector.Height = 1;
										}
									}

									addSiblingConnector = true;
								}
								else if (visibleRow.Row.HasNextSibling(false, true, IncludeRowTypes.SpecialRows)
									|| (visibleRow.Row.HasSiblingInNextSiblingBand(true, true) && !IsNextSiblingRowFromGroupByRowsCollection(visibleRow.Row)))
								{
									addSiblingConnector = true;
								}
							}
							else
							{
								addSiblingConnector = true;
							}
						}
						else if (visibleRow.Row.HasPrevSibling(false, true, IncludeRowTypes.SpecialRows)
							|| visibleRow.Row.HasNextSibling(false, true, IncludeRowTypes.SpecialRows)
							|| (visibleRow.Row.HasSiblingInNextSiblingBand(true, true) && !IsNextSiblingRowFromGroupByRowsCollection(visibleRow.Row))
							|| (visibleRow.Row.HasSiblingInPrevSiblingBand(true, true) && !IsPrevSiblingRowFromGroupByRowsCollection(visibleRow.Row)))
						{
							addSiblingConnector = true;
						}
						else
						{
							lastConnectors[level] = null;
						}

						// The level's open connector is stretched to this row's connector top. It
						// ends 9 pixels short above an expansion indicator, and otherwise 1 pixel
						// longer so consecutive segments meet.
						if (addSiblingConnector)
						{
							if (null != lastConnectors[bandLevel])
							{
								rcConnector = lastConnectors[bandLevel].Rect;
								rcConnector.Height = rcRowConnector.Top - rcConnector.Top;

								if (hasExpansionIndicator)
									rcConnector.Height -= 9;
								else
									rcConnector.Height += 1;

								lastConnectors[bandLevel].Rect = rcConnector;
							}

							// A new open connector is started only when a sibling follows, and not
							// for rows in group-by collections or under group-by parents without
							// child bands. A connector that runs past this element's bottom shows
							// the tip pointing to a row below.
							if (!isFromGroupByCollection
								&& (!parentIsGroupByRow || visibleRow.Row.Band.GetChildBandCount(true) > 0)
								&& (visibleRow.Row.HasNextSibling(false, true, IncludeRowTypes.SpecialRows)
									|| (visibleRow.Row.HasSiblingInNextSiblingBand(true, true) && !IsNextSiblingRowFromGroupByRowsCollection(visibleRow.Row))))
							{
								if (null != lastConnectors[bandLevel] && rcRowConnector.Bottom > rcThis.Bottom)
									lastConnectors[bandLevel].SetRowBelowTipEnabled(true);

								lastConnectors[bandLevel] = this.AddRowConnectorHelper(newConnectors, oldElements, rcRowConnector, band, visibleRow.Row, false);

								if (null != lastConnectors[bandLevel] && rcRowConnector.Bottom > rcThis.Bottom)
									lastConnectors[bandLevel].SetRowBelowTipEnabled(true);
							}
							else
							{
								lastConnectors[bandLevel] = null;
							}

							// Connectors kept open by ancestors with later siblings are stretched
							// down to this row too. They are shortened 8 pixels under an
							// indicator, but only when taller than 8.
							for (parentVisibleRow = visibleRow.ParentVisibleRow; null != parentVisibleRow; parentVisibleRow = parentVisibleRow.ParentVisibleRow)
							{
								if (!(parentVisibleRow.Row is UltraGridGroupByRow)
									&& (parentVisibleRow.Row.HasNextSibling(false, true, IncludeRowTypes.SpecialRows) || parentVisibleRow.Row.HasSiblingInNextSiblingBand(true, true)))
								{
									level = parentVisibleRow.Band.HierarchicalLevel;
									if (null != lastConnectors[level])
									{
										rcConnector = lastConnectors[level].Rect;
										rcConnector.Height = rcRowConnector.Top - rcConnector.Top;

										if (hasExpansionIndicator && rcConnector.Height > 8)
											rcConnector.Height -= 8;

										lastConnectors[level].Rect = rcConnector;
									}
								}
							}
						}

						// This row becomes the reference that later rows connect back to.
						lastRow = visibleRow.Row;
						lastBandLevel = bandLevel;
						lastConnectedVisibleRow = visibleRow;
					}

					rcLastRow = rcRow;
				}
			}

			// The empty-rows area fills from below the last scrolling row to the top of the
			// bottom-fixed rows. It is added only when that height is positive: emptyRowsTop 300
			// and bottomFixedRowsTop 400 give 100.
			bool emptyRowsAdded = false;
			if (showEmptyRows)
			{
				int emptyRowsBottom = bottomFixedRowsTop;
				Rectangle rcEmptyRows = rcThis;
				rcEmptyRows.Y = emptyRowsTop;
				rcEmptyRows.Height = emptyRowsBottom - rcEmptyRows.Y;

				if (rcEmptyRows.Height > 0)
				{
					this.AddEmptyRowsUIElement(oldElements, rcEmptyRows);
					emptyRowsAdded = true;
				}
			}

			// Group-by levels still open after the last row run down to the bottom-fixed rows, or
			// to the empty-rows area when it was added, whichever is higher.
			for (i = 0; null != groupByRects && i < groupByRects.Length; i++)
			{
				if (!groupByRects[i].IsEmpty && groupByFlags[i])
				{
					GroupByRowConnectorUIElement groupByConnector = (GroupByRowConnectorUIElement)UIElement.ExtractExistingElement(oldElements, typeof(GroupByRowConnectorUIElement), true);
					if (null == groupByConnector)
						groupByConnector = new GroupByRowConnectorUIElement(this);

					groupByConnector.Initialize(groupByVisibleRows[i].Row as UltraGridGroupByRow);

					Rectangle rcGroupBy = groupByRects[i];
					rcGroupBy.Y = Math.Max(rcGroupBy.Y, topFixedRowsBottom);

					int groupByBottom = bottomFixedRowsTop;
					if (emptyRowsAdded)
						groupByBottom = Math.Min(groupByBottom, emptyRowsTop);

					rcGroupBy.Height = groupByBottom - rcGroupBy.Top;
					groupByConnector.Rect = rcGroupBy;
					this.ChildElements.Add(groupByConnector);
				}
			}

			// Starting at the last connected row and walking up its parents, every open connector
			// whose row has a later sibling is stretched to this element's bottom and shows the
			// tip for rows below.
			if (showRowConnectors && null != lastRow && connectorsEnabled)
			{
				for (UltraGridRow row = lastRow; null != row; row = row.ParentRow)
				{
					if (!(row is UltraGridGroupByRow)
						&& (row.HasNextSibling(false, true, IncludeRowTypes.SpecialRows) || row.HasSiblingInNextSiblingBand(true, true)))
					{
						level = row.Band.HierarchicalLevel;
						if (null != lastConnectors[level])
						{
							rcConnector = lastConnectors[level].Rect;
							rcConnector.Height = rcThis.Bottom - rcConnector.Top;
							lastConnectors[level].Rect = rcConnector;
							lastConnectors[level].SetRowBelowTipEnabled(true);
						}
					}
				}
			}

			// Fixed headers built earlier are appended after the rows. With none built and no rows
			// added, the method runs again with rowsHaveBeenAdded false, so the band zero header
			// can be placed straight into the children.
			if (null != fixedHeaderElements)
				this.ChildElements.AddRange(fixedHeaderElements);
			else if (!rowsAdded)
				this.PositionFixedHeaders(oldElements, false, null, null, null, out headersBottom);

			if (connectorsEnabled && null != newConnectors)
			{
				// Insert the connectors before any rows fixed at the bottom.
				int insertIndex = int.MaxValue;
				// Finds the first child whose row context is fixed at the bottom. int.MaxValue
				// means none was found, and the clamp to Count then appends the connectors at the
				// end.
				int count = this.ChildElements.Count;

				for (int k = 0; k < count; k++)
				{
					UIElement element = this.ChildElements[k];
					UltraGridRow elementRow = element.GetContext(typeof(UltraGridRow)) as UltraGridRow;
					if (null != elementRow && elementRow.FixedResolvedLocation == FixedRowStyle.Bottom)
					{
						insertIndex = k;
						break;
					}
				}

				insertIndex = Math.Min(this.ChildElements.Count, insertIndex);
				this.ChildElements.InsertRange(insertIndex, newConnectors);
			}

			// Merged cells go last, reusing the elements stripped off the old tail. Unused ones
			// and any old element that was never extracted are disposed.
			this.PositionMergedCellElements(oldMergedCellElems);

			if (null != oldMergedCellElems)
				oldMergedCellElems.DisposeElements();

			oldElements.DisposeElements();

			// Recording the version allows AddRowHelper to offset reused row elements on the next
			// pass if nothing has changed since.
			this.verifiedRowChildElementsCacheVersion = layout.RowChildElementsCacheVersion;
		}

		/// <summary>
		/// Returns null without adding anything when the strip misses this element or the row comes
		/// from a group-by rows collection. Otherwise it reuses an old connector element or creates
		/// one. The element is added to newConnectors, not to the children; PositionChildElements
		/// inserts that batch later.
		/// </summary>
		private SiblingRowConnectorUIElement AddRowConnectorHelper(UIElementsCollection newConnectors, UIElementsCollection oldElements, Rectangle rcRowConnector, UltraGridBand parentBand, UltraGridRow parentRow, bool firstChildConnector)
		{
			if (!rcRowConnector.IntersectsWith(this.rectValue))
				return null;

			if (null != parentRow && parentRow.IsFromGroupByRowsParentCollection)
				return null;

			SiblingRowConnectorUIElement connectorElem = (SiblingRowConnectorUIElement)UIElement.ExtractExistingElement(oldElements, typeof(SiblingRowConnectorUIElement), true);
			if (null == connectorElem)
				connectorElem = new SiblingRowConnectorUIElement(this);

			connectorElem.Initialize(parentBand, parentRow, firstChildConnector);
			connectorElem.Rect = rcRowConnector;
			newConnectors.Add(connectorElem);

			return connectorElem;
		}

		/// <summary>
		/// headersBottom starts at this element's top. Without fixed headers in the view style and
		/// before any row, the band zero header is placed at the top, with a summary footer
		/// allowed.
		/// </summary>
		private void PositionFixedHeaders(UIElementsCollection oldElements, bool rowsHaveBeenAdded, Rectangle[] levelRects, bool[] levelFlags, int[] rowConnectorCeilings, out int headersBottom)
		{
			headersBottom = this.Rect.Top;

			ViewStyleBase viewStyle = this.rsr.Layout.ViewStyleImpl;

			if (!viewStyle.HasFixedHeaders && !rowsHaveBeenAdded && this.ColScrollRegion.Layout.SortedBands.Count > 0)
			{
				BandHeadersUIElement headersElem = this.AddBandHeaderHelper(oldElements, this.rsr.Layout.SortedBands[0], null, 0, false, true);
				if (null != headersElem)
					headersBottom = headersElem.Rect.Bottom;
			}

			// The view style fills bands with the bands that need fixed headers for the visible
			// rows, and bandCount with how many it wrote.
			int bandCount = 0;
			UltraGridBand[] bands = new UltraGridBand[this.RowScrollRegion.Layout.MaxBandDepthEnforced];
			int fixedHeaderHeight = viewStyle.GetFixedHeaderHeight();
			bool forceAlignLeft = !viewStyle.IsMultiBandDisplay;

			viewStyle.GetFixedHeaderBands(this.RowScrollRegion.VisibleRows, bands, ref bandCount);

			int bottom = -1;
			int offsetFromTop = 0;

			// Without multi-row tiers each fixed header is stacked below the previous one through
			// offsetFromTop. With multi-row tiers all start at the top and are bottom-aligned to
			// fixedHeaderHeight by AddBandHeaderHelper.
			for (int i = 0; i < bandCount; i++)
			{
				UltraGridBand band = bands[i];
				if (null == band)
					continue;

				Rectangle rcHeader;
				BandHeadersUIElement bandHeadersElem = this.AddBandHeaderHelper(oldElements, band, null, fixedHeaderHeight, forceAlignLeft, false, offsetFromTop, out rcHeader);

				// bottom tracks the lowest header bottom, using rects that are reported even when
				// no element was created; it stays -1 when no header has area.
				if (!rcHeader.IsEmpty)
					bottom = Math.Max(bottom, rcHeader.Bottom);

				if (null != bandHeadersElem)
					this.AddAttachedHeaderHelper(bandHeadersElem, levelRects, levelFlags, rowConnectorCeilings, -1);

				if (!viewStyle.HasMultiRowTiers)
					offsetFromTop = bottom - this.Rect.Top;
			}

			headersBottom = Math.Max(bottom, headersBottom);

			// Keep the first row from drawing over the fixed headers.
			RowUIElementBase rowElem = (RowUIElementBase)this.GetDescendant(typeof(RowUIElementBase));
			// The first row element found has its self clip region moved down to one pixel above
			// the headers' bottom. With bottom 50 (49 after the decrement) and a row from 30 to
			// 70, the delta is 19, so the clip covers 49 to 70.
			if (null != rowElem)
			{
				bottom--;
				Rectangle rcRow = rowElem.Rect;
				if (rcRow.Y < bottom)
				{
					int delta = Math.Min(bottom, rcRow.Bottom) - rcRow.Y;
					rcRow.Y += delta;
					rcRow.Height -= delta;
					rowElem.InternalSetClipSelfRegion(rcRow);
				}
			}
		}

		/// <summary>
		/// Looks first for an element already bound to the row, and nulls its slot. If none is
		/// bound, it takes the nearest compatible element scanning back from the last non-null
		/// slot, skipping any element of the row whose cell is in edit mode so that editor keeps
		/// its element. The taken slot is filled with the last non-null element and that slot is
		/// nulled. Returns null when the collection is null or nothing fits.
		/// </summary>
		internal static UIElement ExtractRowElement(UIElement parent, UIElementsCollection elements, UltraGridRow row)
		{
			if (null != elements)
			{
				UIElement element = null;
				int lastNonNullIndex = -1;
				int count = elements.Count;

				for (int i = 0; i < count; i++)
				{
					element = elements[i];
					if (null == element)
						continue;

					if (row.HasSameContext(parent, element))
					{
						elements[i] = null;
						return element;
					}

					lastNonNullIndex = i;
				}

				UltraGridCell cellInEditMode = row.Layout.CellInEditMode;
				UltraGridRow editRow = null != cellInEditMode && cellInEditMode.Row != row ? cellInEditMode.Row : null;

				for (int i = lastNonNullIndex; i >= 0; i--)
				{
					element = elements[i];
					if (null != element && row.IsUIElementCompatible(parent, element)
						&& (null == editRow || !editRow.HasSameContext(parent, element)))
					{
						if (i != lastNonNullIndex)
							elements[i] = elements[lastNonNullIndex];

						elements[lastNonNullIndex] = null;
						return element;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// A rect with negative width or height adds nothing; otherwise an old empty-rows element
		/// is reused when one exists.
		/// </summary>
		private void AddEmptyRowsUIElement(UIElementsCollection oldElements, Rectangle rect)
		{
			if (rect.Height < 0 || rect.Width < 0)
				return;

			EmptyRowsAreaUIElement emptyRowsElem = (EmptyRowsAreaUIElement)UIElement.ExtractExistingElement(oldElements, typeof(EmptyRowsAreaUIElement), true);
			if (null == emptyRowsElem)
				emptyRowsElem = new EmptyRowsAreaUIElement(this);

			emptyRowsElem.Rect = rect;
			this.ChildElements.Add(emptyRowsElem);
		}

		/// <summary>
		/// Offsetting reused row elements is allowed only when the layout's row child element cache
		/// version has not changed since the last pass.
		/// </summary>
		private UIElement AddRowHelper(UIElementsCollection oldElements, ref Rectangle rcElement, VisibleRow visibleRow, bool overlapTopBorder)
		{
			return this.AddRowHelper(this, oldElements, ref rcElement, visibleRow, overlapTopBorder,
				this.verifiedRowChildElementsCacheVersion == this.rsr.Layout.RowChildElementsCacheVersion);
		}

		/// <summary>
		/// The row first adjusts the rect, and a rect outside the parent gives null with nothing
		/// added. rcElement is passed by reference, so the caller sees the row's adjustments.
		/// </summary>
		internal UIElement AddRowHelper(UIElement parentElement, UIElementsCollection oldElements, ref Rectangle rcElement, VisibleRow visibleRow, bool overlapTopBorder, bool offsetElementIfPossible)
		{
			UIElement element = null;
			UltraGridRow row = visibleRow.Row;

			row.AdjustUIElementRect(ref rcElement);

			if (!rcElement.IntersectsWith(parentElement.Rect))
				return null;

			element = ExtractRowElement(this, oldElements, row);

			Rectangle rcClip = Rectangle.Intersect(parentElement.ClipRect, rcElement);

			// A reused element bound to the same row can simply be moved when its left edge and
			// size are unchanged, a right-fixed last header is not fixed in this column region,
			// its last clip shifted by the same delta equals the new clip, and its overlap setting
			// is unchanged. Old (0,100,200,20) to new (0,120,200,20) is a delta of (0,20), so the
			// last clip must equal the new clip after a 20-pixel shift.
			if (null != element && offsetElementIfPossible && row.HasSameContext(this, element))
			{
				Rectangle rcOld = element.Rect;
				bool canOffset = rcOld.Left == rcElement.Left && rcOld.Size == rcElement.Size;

				HeaderBase lastHeader = row.Band.OrderedHeaders.LastVisibleHeader;
				if (null != lastHeader && lastHeader.FixOnRightResolved && row.Band.IsHeaderFixed(this.ColScrollRegion, lastHeader))
					canOffset = false;

				int deltaX = rcElement.Left - rcOld.Left;
				int deltaY = rcElement.Top - rcOld.Top;

				if (canOffset)
				{
					Rectangle rcLastClip = row.GetElementLastClipRect(element);
					if (!rcLastClip.IsEmpty)
					{
						rcLastClip.Offset(deltaX, deltaY);
						canOffset = rcClip == rcLastClip;
					}
					else
					{
						canOffset = false;
					}

					RowUIElementBase oldRowElem = element as RowUIElementBase;
					if (null != oldRowElem && oldRowElem.OverlapTopBorder != overlapTopBorder)
						canOffset = false;
				}

				if (canOffset)
				{
					element.Offset(deltaX, deltaY, true);
				}
				else
				{
					// When it cannot be moved, the element is reinitialized by the row and given
					// the new rect.
					row.InitializeUIElement(element);
					element.Rect = rcElement;
				}
			}
			else
			{
				if (null == element)
					element = row.CreateRowUIElement(parentElement);

				row.InitializeUIElement(element);
				element.Rect = rcElement;
			}

			RowUIElementBase rowElem = element as RowUIElementBase;
			if (null != rowElem)
				rowElem.InitializeOverlapTopBorder(overlapTopBorder);

			// Card areas are resized before being added. Their band header is added afterwards, so
			// it follows the card area among the children.
			if (visibleRow.IsCardArea)
				this.CardRowSizingHelper(element as CardAreaUIElement);

			parentElement.ChildElements.Add(element);

			if (visibleRow.IsCardArea)
				this.AddCardAreaBandHeaderHelper(oldElements, element, visibleRow);

			row.AfterElementAdded(element, oldElements, ref rcElement);

			// A non-negative ClipBottomTo cuts the element at the row's client top plus that
			// amount. A row at top 200 with ClipBottomTo 15 and an element from 200 to 230 gets a
			// self clip 15 high; otherwise the empty rect clears any earlier clip.
			Rectangle rcClipSelf = Rectangle.Empty;
			if (visibleRow.ClipBottomTo >= 0)
			{
				int clipBottom = visibleRow.GetTopInClient() + visibleRow.ClipBottomTo;
				Rectangle rcRow = element.Rect;
				if (clipBottom < rcRow.Bottom)
				{
					rcRow.Height = clipBottom - rcRow.Y;
					rcClipSelf = rcRow;
				}
			}

			row.SetElementClipSelfRect(element, rcClipSelf);
			// The clip stored here is what the offset test compares against on the next pass.
			row.SetElementLastClipRect(element, rcClip);

			return element;
		}

		/// <summary>
		/// The header sits at the card row's client top with the band's total header height, across
		/// the card area's width.
		/// </summary>
		private void AddCardAreaBandHeaderHelper(UIElementsCollection oldElements, UIElement cardAreaElement, VisibleRow visibleRow)
		{
			if (visibleRow.IsCardArea && visibleRow.HasHeader)
			{
				Rectangle rcHeader = cardAreaElement.Rect;
				rcHeader.Y = visibleRow.GetTopInClient();
				rcHeader.Height = visibleRow.Band.GetTotalHeaderHeight();
				this.AddBandHeaderHelper(oldElements, visibleRow.Band, rcHeader, false, visibleRow);
			}
		}

		/// <summary>
		/// A band zero card area with no group-by in effect fills the inside of this element from
		/// its own top to the bottom. Any other card area is clipped to the inside and narrowed to
		/// the width it needs; a negative requirement means all available width. With 500 available
		/// and 320 required, the width is 320.
		/// </summary>
		private void CardRowSizingHelper(CardAreaUIElement cardRowElement)
		{
			if (cardRowElement.Rows.Band.Index == 0)
			{
				if (!cardRowElement.Rows.Band.HasGroupBySortColumns || !cardRowElement.Rows.Band.Layout.ViewStyleImpl.SupportsGroupByRows)
				{
					Rectangle rcCardArea = this.RectInsideBorders;
					rcCardArea.Y = cardRowElement.Rect.Top;
					rcCardArea.Height = this.RectInsideBorders.Bottom - rcCardArea.Top;
					cardRowElement.Rect = rcCardArea;
					return;
				}
			}

			Rectangle rcInsideBorders = this.RectInsideBorders;
			Rectangle rcCardRow = cardRowElement.Rect;
			cardRowElement.Rect = Rectangle.Intersect(rcInsideBorders, rcCardRow);

			int availableWidth = rcInsideBorders.Right - cardRowElement.Rect.Left;
			int requiredWidth = cardRowElement.CalculateRequiredCardAreaWidth(availableWidth);
			int width;

			if (requiredWidth < 0)
				width = availableWidth;
			else
				width = Math.Min(availableWidth, requiredWidth);

			rcCardRow.Width = width;
			cardRowElement.Rect = Rectangle.Intersect(this.RectInsideBorders, rcCardRow);
		}

		private BandHeadersUIElement AddBandHeaderHelper(UIElementsCollection oldElements, UltraGridBand band, VisibleRow vr, int fixedHeaderHeight, bool forceAlignLeft)
		{
			return this.AddBandHeaderHelper(oldElements, band, vr, fixedHeaderHeight, forceAlignLeft, false);
		}

		private BandHeadersUIElement AddBandHeaderHelper(UIElementsCollection oldElements, UltraGridBand band, VisibleRow vr, int fixedHeaderHeight, bool forceAlignLeft, bool addSummaryFooter)
		{
			Rectangle headerElemRect;
			return this.AddBandHeaderHelper(oldElements, band, vr, fixedHeaderHeight, forceAlignLeft, addSummaryFooter, 0, out headerElemRect);
		}

		/// <summary>
		/// Computes the header rect in screen terms and returns it through headerElemRect even when
		/// no element is made. A zero or negative width or height returns null.
		/// </summary>
		private BandHeadersUIElement AddBandHeaderHelper(UIElementsCollection oldElements, UltraGridBand band, VisibleRow vr, int fixedHeaderHeight, bool forceAlignLeft, bool addSummaryFooter, int offsetFromRsrTop, out Rectangle headerElemRect)
		{
			int bandOrigin = this.csr.GetBandOrigin(band);
			int bandExtent = this.csr.GetBandExtent(band);
			UltraGridLayout layout = band.Layout;
			ViewStyleBase viewStyle = layout.ViewStyleImpl;

			// Group-by connector space is added to the left only when not forced left. It needs
			// once-per-grouped-island header placement, or outlook group-by with fixed headers on
			// that band.
			int groupByConnectorsExtent;
			if (forceAlignLeft
				|| (HeaderPlacement.OncePerGroupedRowIsland != band.HeaderPlacementResolved
					&& (!viewStyle.IsOutlookGroupBy || !viewStyle.BandHasFixedHeaders(band))))
				groupByConnectorsExtent = 0;
			else
				groupByConnectorsExtent = viewStyle.CalcGroupByConnectorsExtent(band);

			int preRowAreaExtent = band.PreRowAreaExtent;

			// Forcing left folds the band origin into the extent, so the header starts at 0. With
			// group-by rows at the root, the pre-row area is also dropped.
			if (forceAlignLeft)
			{
				bandExtent += bandOrigin;
				bandOrigin = 0;

				if (this.ColScrollRegion.Layout.Rows.IsGroupByRows)
					preRowAreaExtent = 0;
			}

			int maxWidth;
			// Without a row layout style, the width is capped at the region's extent right of the
			// header's left. When the last header is fixed on the right, the cap becomes that
			// header's right edge, minus 1.
			if (RowLayoutStyle.None == band.RowLayoutStyle)
			{
				int left = bandOrigin - this.ColScrollRegion.Position + band.GetFixedHeaders_OriginDelta(this.ColScrollRegion);
				maxWidth = this.ColScrollRegion.Extent - left;

				HeaderBase lastHeader = band.OrderedHeaders.LastVisibleHeader;
				if (null != lastHeader && lastHeader.FixOnRightResolved && band.IsHeaderFixed(this.ColScrollRegion, lastHeader))
					maxWidth = Math.Min(maxWidth, lastHeader.GetOnScreenOrigin(this.ColScrollRegion, band.HasRowSelectors) + lastHeader.Extent - left - this.ColScrollRegion.Origin) - 1;
			}
			else
			{
				maxWidth = int.MaxValue;
			}

			int headerLeft = bandOrigin + preRowAreaExtent + this.csr.Origin - this.csr.Position + band.GetFixedHeaders_OriginDelta(this.csr) - groupByConnectorsExtent;

			// Headers with no visible row sit at this element's top plus the given offset;
			// otherwise they sit at the row's top in region terms.
			int headerTop;
			if (null == vr)
				headerTop = this.Rect.Top + offsetFromRsrTop;
			else
				headerTop = vr.GetTop() + this.rsr.Origin;

			Rectangle rcHeader = new Rectangle(headerLeft, headerTop,
				Math.Min(maxWidth, bandExtent - band.GetFixedHeaders_ExtentDelta(this.csr)) - preRowAreaExtent + band.GetFixedHeaders_BandHeader_SummaryFooter_RightDelta(this.csr) + groupByConnectorsExtent,
				band.GetTotalHeaderHeight());

			// With multi-row tiers, a header shorter than the fixed header height is moved down so
			// its bottom lines up: 40 minus 25 shifts it 15.
			if (viewStyle.HasMultiRowTiers && fixedHeaderHeight > 0 && fixedHeaderHeight > rcHeader.Height)
				rcHeader.Offset(0, fixedHeaderHeight - rcHeader.Height);

			headerElemRect = rcHeader;

			if (rcHeader.Width <= 0 || rcHeader.Height <= 0)
				return null;

			BandHeadersUIElement bandHeadersElem = this.AddBandHeaderHelper(oldElements, band, rcHeader, forceAlignLeft, vr);

			// The summary footer goes directly below a root band header placed without a row, and
			// only when the root rows collection is empty and has summaries with a positive footer
			// height.
			if (addSummaryFooter && null != band && null == band.ParentBand && null != layout && null != layout.Rows && layout.Rows.Count == 0 && null == vr)
			{
				RowsCollection rows = layout.Rows;
				if (rows.HasSummaryValues)
				{
					SummaryDisplayAreaContext context = SummaryDisplayAreaContext.BottomScrollingSummariesContext;
					int footerHeight = rows.SummaryValues.GetSummaryFooterHeight(context);
					if (footerHeight > 0)
					{
						Rectangle rcFooter = rcHeader;
						rcFooter.Y = rcFooter.Bottom;
						rcFooter.Height = footerHeight;

						SummaryFooterUIElement footerElem = (SummaryFooterUIElement)UIElement.ExtractExistingElement(oldElements, typeof(SummaryFooterUIElement), true);
						if (null == footerElem)
							footerElem = new SummaryFooterUIElement(this, rows);

						footerElem.Initialize(rows, context);
						footerElem.Rect = rcFooter;
						this.ChildElements.Add(footerElem);
					}
				}
			}

			return bandHeadersElem;
		}

		/// <summary>
		/// Returns null for a header outside this element. The rows passed to the header come from
		/// the row's parent collection, or from the layout's root rows for band zero. A row is
		/// passed only when it is not a card area.
		/// </summary>
		private BandHeadersUIElement AddBandHeaderHelper(UIElementsCollection oldElements, UltraGridBand band, Rectangle headerRect, bool forceAlignLeft, VisibleRow visibleRow)
		{
			if (!headerRect.IntersectsWith(this.rectValue))
				return null;

			BandHeadersUIElement bandHeadersElem = (BandHeadersUIElement)UIElement.ExtractExistingElement(oldElements, typeof(BandHeadersUIElement), true);
			if (null == bandHeadersElem)
				bandHeadersElem = new BandHeadersUIElement(this);

			RowsCollection rows = null != visibleRow ? visibleRow.Row.ParentCollection : null;
			if (null == rows && band.Index == 0)
				rows = band.Layout.Rows;

			UltraGridRow row = null == visibleRow || visibleRow.IsCardArea ? null : visibleRow.Row;
			bandHeadersElem.InitializeBand(band, forceAlignLeft, rows, row);
			bandHeadersElem.Rect = headerRect;

			Rectangle rcClipSelf = Rectangle.Empty;
			// The header is clipped at the row's clip bottom only when that bottom falls inside
			// the header's vertical span.
			if (null != visibleRow && visibleRow.ClipBottomTo >= 0)
			{
				int clipBottom = visibleRow.GetTopInClient() + visibleRow.ClipBottomTo;
				if (clipBottom < headerRect.Bottom && clipBottom >= headerRect.Y)
				{
					headerRect.Height = clipBottom - headerRect.Y;
					rcClipSelf = headerRect;
				}
			}

			this.ChildElements.Add(bandHeadersElem);
			bandHeadersElem.InternalSetClipSelfRegion(rcClipSelf);

			return bandHeadersElem;
		}

		/// <summary>
		/// Left empty so this element paints no back color; the children draw the visible content.
		/// </summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Left empty so no background image is drawn for the intersection.
		/// </summary>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}

		protected override void VerifyChildElements(ControlUIElementBase controlElement, bool recursive)
		{
			// Recursion is forced whatever the caller asked for, so the compaction below always
			// runs after base verification.
			recursive = true;
			base.VerifyChildElements(controlElement, recursive);

			// Remove any child elements that were disposed during verification.
			if (recursive && null != this.childElementsCollection)
			{
				// Compacts non-disposed children toward the front in order and trims the tail: [A,
				// B disposed, C] becomes [A, C].
				UIElementsCollection elements = this.childElementsCollection;
				int count = elements.Count;
				int newCount = 0;

				for (int i = 0; i < count; i++)
				{
					UIElement element = elements[i];
					if (!((DisposableObject)element).Disposed)
					{
						if (i != newCount)
							elements[newCount] = elements[i];

						newCount++;
					}
				}

				if (newCount < count)
					elements.RemoveRange(newCount, count - newCount);
			}
		}

		/// <summary>
		/// Adds a merge-enabled column to the list for its band index, creating the list on first
		/// use. Returns false for columns without merging or with a band index outside the array.
		/// </summary>
		private static bool AddColumnForMerging(List<UltraGridColumn>[] mergedCols, UltraGridColumn column)
		{
			if (column.MergedCellEnabledResolved)
			{
				int bandIndex = column.Band.Index;
				if (bandIndex >= 0 && bandIndex < mergedCols.Length)
				{
					if (null == mergedCols[bandIndex])
						mergedCols[bandIndex] = new List<UltraGridColumn>();

					mergedCols[bandIndex].Add(column);
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Gathers merge-enabled columns from the column region's visible headers, expanding group
		/// headers into their columns, and returns early when there are none. Only RowUIElement
		/// children are examined. count is read before merged elements are added, so they are not
		/// visited.
		/// </summary>
		private void PositionMergedCellElements(UIElementsCollection oldMergedCellElems)
		{
			ColScrollRegion colScrollRegion = this.ColScrollRegion;
			UltraGridLayout layout = colScrollRegion.Layout;
			List<UltraGridColumn>[] mergedCols = new List<UltraGridColumn>[layout.SortedBands.Count];
			bool hasMergedColumns = false;

			foreach (VisibleHeader visibleHeader in colScrollRegion.VisibleHeaders)
			{
				HeaderBase header = visibleHeader.Header;
				UltraGridColumn column = header.Column;

				if (null != column)
				{
					hasMergedColumns = AddColumnForMerging(mergedCols, column) || hasMergedColumns;
				}
				else
				{
					UltraGridGroup group = header.Group;
					if (null != group)
					{
						foreach (UltraGridColumn groupColumn in group.ColumnsResolved)
							hasMergedColumns = AddColumnForMerging(mergedCols, groupColumn) || hasMergedColumns;
					}
				}
			}

			if (!hasMergedColumns)
				return;

			Hashtable mergedCellElements = new Hashtable();
			UIElementsCollection childElements = this.ChildElements;
			int count = childElements.Count;

			for (int i = 0; i < count; i++)
			{
				RowUIElement rowElem = childElements[i] as RowUIElement;
				UltraGridRow row = null != rowElem ? rowElem.Row : null;

				if (null == row || null == row.BandInternal)
					continue;

				rowElem.hasMergedCells = false;

				int bandIndex = row.BandInternal.Index;
				List<UltraGridColumn> columns = bandIndex < 0 || bandIndex >= mergedCols.Length ? null : mergedCols[bandIndex];
				if (null == columns)
					continue;

				for (int j = 0, columnCount = columns.Count; j < columnCount; j++)
				{
					MergedCell mergedCell = columns[j].GetMergedCell(row);
					if (null == mergedCell)
						continue;

					rowElem.hasMergedCells = true;

					// One element per merged cell is shared by all row elements it spans; the
					// hashtable maps each merged cell to its element.
					MergedCellUIElement mergedCellElem = (MergedCellUIElement)mergedCellElements[mergedCell];
					if (null != mergedCellElem)
					{
						mergedCellElem.RowElements.Add(rowElem);
					}
					else
					{
						int relativeTop = mergedCell.GetTopRelativeTo(row);
						int height = mergedCell.Height;

						// The element is created from the first row showing the merged cell, at
						// that row's top plus the cell's offset. The cell is skipped if it has no
						// height or lies entirely above the row. An offset of -30 with height 60
						// passes because 30 < 60, so the element starts 30 pixels above the row.
						if (height > 0 && -relativeTop < height)
						{
							int top = rowElem.Rect.Y + relativeTop;
							mergedCellElem = this.AddMergedCellElement(mergedCell, top, height, oldMergedCellElems);
							if (null != mergedCellElem)
							{
								mergedCellElem.RowElements.Add(rowElem);
								mergedCellElements.Add(mergedCell, mergedCellElem);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Prefers an old merged cell element bound to the same merged cell, then initializes it
		/// with the given top and height and appends it.
		/// </summary>
		private MergedCellUIElement AddMergedCellElement(MergedCell mergedCell, int mergedCellTop, int mergedCellHeight, UIElementsCollection oldMergedCellElems)
		{
			MergedCellUIElement mergedCellElem = null != oldMergedCellElems
				? (MergedCellUIElement)UIElement.ExtractExistingElement(oldMergedCellElems, typeof(MergedCellUIElement), true, mergedCell)
				: null;

			if (null == mergedCellElem)
				mergedCellElem = new MergedCellUIElement(this);

			mergedCellElem.Initialize(mergedCell, mergedCellTop, mergedCellHeight);
			this.ChildElements.Add(mergedCellElem);

			return mergedCellElem;
		}

		/// <summary>
		/// An external answer from the grid wins. Otherwise vertical panning is supported only when
		/// the active row scroll region will show a scrollbar, and never when the data area's grid
		/// is not an UltraGrid.
		/// </summary>
		protected override bool SupportsVerticalMousePanning
		{
			get
			{
				UltraGridBase grid;
				DataAreaUIElement dataAreaElem = this.GetAncestor(typeof(DataAreaUIElement)) as DataAreaUIElement;

				if (null != dataAreaElem)
					grid = dataAreaElem.Layout.Grid as UltraGrid;
				else
					grid = null;

				if (null != grid)
				{
					bool? supportsPanning = grid.GetExternalSupportsVerticalMousePanning(grid.ActiveColScrollRegion);
					if (supportsPanning.HasValue)
						return supportsPanning.Value;

					if (grid.ActiveRowScrollRegion.WillScrollbarBeShown())
						return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Horizontal panning needs a grid whose active column scroll region will show a scrollbar.
		/// </summary>
		protected override bool SupportsHorizontalMousePanning
		{
			get
			{
				UltraGridBase grid = this.Grid;
				if (null != grid && grid.ActiveColScrollRegion.WillScrollbarBeShown())
					return true;

				return false;
			}
		}

		/// <summary>
		/// Resolved through the ancestor data area element; null when this element is not under
		/// one.
		/// </summary>
		private UltraGridBase Grid
		{
			get
			{
				DataAreaUIElement dataAreaElem = this.GetAncestor(typeof(DataAreaUIElement)) as DataAreaUIElement;
				UltraGridLayout layout = null != dataAreaElem ? dataAreaElem.Layout : null;

				if (null == layout)
					return null;

				return layout.Grid;
			}
		}

		/// <summary>
		/// An external handler can consume the pan. Otherwise distances below 200 scroll one line,
		/// and larger ones scroll distance / 100 lines: a delta of -350 scrolls 3 lines up.
		/// </summary>
		protected override void OnMousePanVertical(int delta)
		{
			UltraGridBase grid = this.Grid;
			if (null != grid && grid.ExternalOnMousePanVertical(delta))
				return;

			int distance = Math.Abs(delta);
			int scrollCount = 1;
			if (distance >= 200)
				scrollCount = distance / 100;

			RowScrollAction action = RowScrollAction.LineDown;
			if (delta < 0)
				action = RowScrollAction.LineUp;

			for (int i = 1; i <= scrollCount; i++)
				this.rsr.Scroll(action);
		}

		/// <summary>
		/// Distances below 100 scroll one column line, and larger ones scroll distance / 50 lines:
		/// a delta of 260 scrolls 5 lines right.
		/// </summary>
		protected override void OnMousePanHorizontal(int delta)
		{
			int distance = Math.Abs(delta);
			int scrollCount = 1;
			if (distance >= 100)
				scrollCount = distance / 50;

			ColScrollAction action = ColScrollAction.LineRight;
			if (delta < 0)
				action = ColScrollAction.LineLeft;

			for (int i = 1; i <= scrollCount; i++)
				this.csr.Scroll(action);
		}

		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Asked of the grid on first use; if no grid is available it stays null and is asked again
		/// on the next call.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				if (null == this.accessibilityObject)
				{
					UltraGridBase grid = this.RowScrollRegion.Layout.Grid;
					if (null != grid)
						this.accessibilityObject = grid.CreateAccessibilityInstance(this);
				}

				return this.accessibilityObject;
			}
		}

		protected override void OnAfterDraw(ref UIElementDrawParams defaultDrawParams)
		{
			base.OnAfterDraw(ref defaultDrawParams);

			// The grid is taken from the hosting control, or from the data area ancestor's layout
			// when the control is of another type.
			UltraGrid grid = this.Control as UltraGrid;
			if (null == grid)
			{
				DataAreaUIElement dataAreaElem = this.GetAncestor(typeof(DataAreaUIElement)) as DataAreaUIElement;
				if (null != dataAreaElem)
					grid = dataAreaElem.Layout.Grid as UltraGrid;
			}

			if (null == grid)
				return;

			Selected selected = grid.SelectedIfAllocated;
			if (null != selected)
			{
				Color selectionColor = grid.DisplayLayout.SelectionOverlayColorResolved;
				Color selectionBorderColor = grid.DisplayLayout.SelectionOverlayBorderColorResolved;

				// The overlay runs if either the fill or the border color is set. Its band comes
				// from the first selected row, else the first selected cell, else the first
				// selected column, and rows are treated as row selection.
				if (selectionColor != Color.Empty || selectionBorderColor != Color.Empty)
				{
					if (selected.HasRows)
						this.DrawSelectionOverlay(ref defaultDrawParams, grid.Selected.Rows[0].Band, true, selectionColor, selectionBorderColor);
					else if (selected.HasCells)
						this.DrawSelectionOverlay(ref defaultDrawParams, grid.Selected.Cells[0].Band, false, selectionColor, selectionBorderColor);
					else if (selected.HasColumns)
						this.DrawSelectionOverlay(ref defaultDrawParams, grid.Selected.Columns[0].Band, false, selectionColor, selectionBorderColor);
				}
			}

			UltraGridCell activeCell = grid.ActiveCellInternal;
			if (null == activeCell)
				return;

			// A thickness of 1 draws only when the cell's resolved active appearance has a border
			// color. A greater thickness always draws, taking the color from the cell element's
			// appearance if none was resolved.
			int borderThickness = activeCell.Band.ActiveCellBorderThicknessResolved;
			Color borderColor = Color.Empty;

			if (borderThickness == 1)
			{
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.BorderColor;
				activeCell.Row.ResolveCellAppearance(activeCell.Column, ref appData, ref flags, true, false, ForceActive.Cell, false, false, false, false);
				borderColor = appData.BorderColor;
			}

			if (borderThickness > 1 || borderColor != Color.Empty)
			{
				CellUIElementBase cellElem = activeCell.GetUIElement(this.RowScrollRegion, this.ColScrollRegion) as CellUIElementBase;
				if (null == cellElem)
					return;

				if (borderColor == Color.Empty)
				{
					AppearanceData cellAppData = new AppearanceData();
					AppearancePropFlags cellFlags = AppearancePropFlags.BorderColor;
					cellElem.InternalInitAppearance(ref cellAppData, ref cellFlags);
					borderColor = cellAppData.BorderColor;
				}

				Pen pen = this.GetCachedActiveCellBorderPen(borderThickness, borderColor);
				// The border is drawn with its own rect, while the overlay rect is clipped by the
				// cell element. If clipping changed it, drawing is limited to the clipped rect,
				// and the old clip is restored and the region disposed in every case.
				Rectangle rcBorder = UltraGridCell.CalculateCellOverlayRect(cellElem, borderThickness, false);
				Rectangle rcOverlay = UltraGridCell.CalculateCellOverlayRect(cellElem, borderThickness, true);
				Rectangle rcClipped = cellElem.AdjustRectForClipping(rcOverlay);
				bool isClipped = rcOverlay != rcClipped;

				Region oldClip = defaultDrawParams.Graphics.Clip;
				Region clipRegion = null;

				try
				{
					if (isClipped)
					{
						clipRegion = new Region(rcClipped);
						defaultDrawParams.Graphics.Clip = clipRegion;
					}

					defaultDrawParams.Graphics.DrawRectangle(pen, rcBorder);
					this.lastActiveCellBorderThickness = borderThickness;
				}
				finally
				{
					if (isClipped)
						defaultDrawParams.Graphics.Clip = oldClip;

					if (null != clipRegion)
						clipRegion.Dispose();
				}
			}
		}

		internal int LastActiveCellBorderThickness
		{
			get
			{
				return this.lastActiveCellBorderThickness;
			}
		}

		/// <summary>
		/// The cached pen is returned when its width, truncated to an int, and its color match;
		/// otherwise it is disposed and replaced.
		/// </summary>
		private Pen GetCachedActiveCellBorderPen(int borderThickeness, Color color)
		{
			if (null != this.cachedActiveCellBorderPen && (int)this.cachedActiveCellBorderPen.Width == borderThickeness && this.cachedActiveCellBorderPen.Color == color)
				return this.cachedActiveCellBorderPen;

			if (null != this.cachedActiveCellBorderPen)
				this.cachedActiveCellBorderPen.Dispose();

			this.cachedActiveCellBorderPen = new Pen(color, borderThickeness);
			return this.cachedActiveCellBorderPen;
		}

		/// <summary>
		/// Releases all three cached GDI objects before base disposal; each is nulled so a later
		/// call does not dispose it twice.
		/// </summary>
		protected override void OnDispose()
		{
			if (null != this.cachedActiveCellBorderPen)
			{
				this.cachedActiveCellBorderPen.Dispose();
				this.cachedActiveCellBorderPen = null;
			}

			if (null != this.cachedSelectionBorderPen)
			{
				this.cachedSelectionBorderPen.Dispose();
				this.cachedSelectionBorderPen = null;
			}

			if (null != this.cachedSelectionOverlayBrush)
			{
				this.cachedSelectionOverlayBrush.Dispose();
				this.cachedSelectionOverlayBrush = null;
			}

			base.OnDispose();
		}

		/// <summary>
		/// The helper collects the fill area in cellRegion and the outline in borderRegion, clears
		/// outline sides where the selection continues, and cuts clipped parts from clippingRegion.
		/// borders starts as All, so the last argument is true on this call.
		/// </summary>
		private void DrawSelectionOverlay(ref UIElementDrawParams drawParams, UltraGridBand band, bool isRowSelection, Color selectionColor, Color borderColor)
		{
			using (Region cellRegion = new Region(Rectangle.Empty))
			using (Region borderRegion = new Region(Rectangle.Empty))
			using (Region clippingRegion = new Region(this.Rect))
			{
				Border3DSide borders = Border3DSide.All;
				bool hasFoundSelection = false;
				int borderThickness = band.Layout.SelectionOverlayBorderThicknessResolved;

				this.DrawSelectionOverlayHelper(this, cellRegion, borderRegion, borderThickness, isRowSelection, ref borders, ref hasFoundSelection, clippingRegion, (borders & Border3DSide.Right) != 0);

				Region oldClip = drawParams.Graphics.Clip;

				// The fill is skipped for an empty or fully transparent color and is limited to
				// the clipping region.
				if (selectionColor != Color.Empty && selectionColor.A > 0)
				{
					SolidBrush brush = this.GetCachedSelectionOverlayBrush(selectionColor);
					try
					{
						drawParams.Graphics.Clip = clippingRegion;
						drawParams.Graphics.FillRegion(brush, cellRegion);
					}
					finally
					{
						drawParams.Graphics.Clip = oldClip;
					}
				}

				if (borderColor == Color.Empty || borderColor.A == 0 || borderThickness <= 0)
					return;

				// The outline is drawn only when the border region forms exactly one rectangle.
				// Two adjacent selected rows of equal width merge into one scan, but two separate
				// rows give two scans, and no outline is drawn.
				RectangleF[] scans = borderRegion.GetRegionScans(new Matrix());
				if (null == scans || scans.Length != 1)
					return;

				Pen pen = this.GetCachedSelectionBorderPen(borderThickness, borderColor);
				Rectangle rcBorder = Rectangle.Truncate(scans[0]);

				// Cell overlay rects were inflated by the cell spacing while being collected, so
				// the outline is pulled back in by that much.
				if (!isRowSelection)
				{
					int cellSpacing = band.CellSpacingResolved;
					rcBorder.Inflate(-cellSpacing, -cellSpacing);
				}

				drawParams.Graphics.Clip = clippingRegion;
				try
				{
					// With all four sides the outline is one rectangle. Otherwise only the
					// remaining sides are drawn, and vertical lines are extended by half the
					// thickness to meet the horizontal ones.
					if (borders == Border3DSide.All)
					{
						drawParams.Graphics.DrawRectangle(pen, rcBorder);
					}
					else
					{
						Point bottomLeft = new Point(rcBorder.X, rcBorder.Bottom);
						Point bottomRight = new Point(bottomLeft.X + rcBorder.Width, bottomLeft.Y);
						Point topRight = new Point(rcBorder.Right, rcBorder.Top);

						if ((borders & Border3DSide.Left) != 0)
							drawParams.Graphics.DrawLine(pen, new Point(rcBorder.Location.X, rcBorder.Location.Y - borderThickness / 2), new Point(bottomLeft.X, bottomLeft.Y + borderThickness / 2));

						if ((borders & Border3DSide.Bottom) != 0)
							drawParams.Graphics.DrawLine(pen, bottomLeft, bottomRight);

						if ((borders & Border3DSide.Right) != 0)
							drawParams.Graphics.DrawLine(pen, new Point(bottomRight.X, bottomRight.Y + borderThickness / 2), new Point(topRight.X, topRight.Y - borderThickness / 2));

						if ((borders & Border3DSide.Top) != 0)
							drawParams.Graphics.DrawLine(pen, topRight, rcBorder.Location);
					}
				}
				finally
				{
					drawParams.Graphics.Clip = oldClip;
				}
			}
		}

		/// <summary>
		/// Walks the children recursively down to row cell areas. In row mode it takes selected
		/// rows' cell areas; in cell mode it takes selected cells or cells of selected column
		/// headers. hasFoundSelection and borders are shared through the whole walk.
		/// </summary>
		private void DrawSelectionOverlayHelper(UIElement parent, Region cellRegion, Region borderRegion, int borderThickness, bool isRowSelection, ref Border3DSide borders, ref bool hasFoundSelection, Region clippingRegion, bool hadInitialRightBorder)
		{
			foreach (UIElement element in parent.ChildElements)
			{
				RowCellAreaUIElement rowCellAreaElem = element as RowCellAreaUIElement;

				if (null == rowCellAreaElem)
				{
					if (element.HasChildElements)
						this.DrawSelectionOverlayHelper(element, cellRegion, borderRegion, borderThickness, isRowSelection, ref borders, ref hasFoundSelection, clippingRegion, hadInitialRightBorder);
				}
				else if (isRowSelection)
				{
					UltraGridRow row = rowCellAreaElem.Row;
					if (!row.Selected)
						continue;

					Rectangle rcRowCellArea = rowCellAreaElem.Rect;
					cellRegion.Union(rcRowCellArea);

					// The outline rect is inflated by half the thickness, less 1 for even values,
					// and shrunk by 1 in width and height for odd values. A thickness of 3
					// inflates by 1 and then trims 1; a thickness of 4 inflates by 1.
					int inflate = borderThickness / 2;
					if (borderThickness % 2 == 0)
						inflate--;

					rcRowCellArea.Inflate(inflate, inflate);

					if (borderThickness % 2 != 0)
					{
						rcRowCellArea.Width--;
						rcRowCellArea.Height--;
					}

					borderRegion.Union(rcRowCellArea);

					RowUIElementBase rowElem = rowCellAreaElem.GetAncestor(typeof(RowUIElementBase)) as RowUIElementBase;
					if (null != rowElem)
					{
						// Where the row element is clipped at the top or bottom, the matching band
						// across this element is excluded, so the overlay stops where the row
						// does.
						Rectangle rcClipSelf = rowElem.GetResolvedClipSelfRect();

						if (rcClipSelf.Bottom != rowElem.Rect.Bottom)
							clippingRegion.Exclude(new Rectangle(this.Rect.X, rcClipSelf.Bottom, this.Rect.Width, this.Rect.Height));

						if (rcClipSelf.Top != rowElem.Rect.Top)
							clippingRegion.Exclude(new Rectangle(this.Rect.X, this.Rect.Y, this.Rect.Width, rcClipSelf.Top - this.Rect.Top));
					}

					// For the first selected row found, the top edge is dropped when the previous
					// visible row in the same collection is also selected, since the selection
					// continues above.
					if (!hasFoundSelection && (borders & Border3DSide.Top) != 0)
					{
						UltraGridRow prevRow = row.GetPrevVisibleRow();
						if (null != prevRow && prevRow.ParentCollection == row.ParentCollection && prevRow.Selected
							&& (prevRow.VisibleIndex == -1 || !hasFoundSelection))
							borders ^= Border3DSide.Top;
					}

					hasFoundSelection = true;
				}
				else
				{
					bool foundFirstCell = false;
					CellUIElement lastSelectedCellElem = null;
					Rectangle rcPendingBorder = Rectangle.Empty;

					// Cells are visited top to bottom, then left to right, so the first and last
					// cells in each row cell area are the outermost ones.
					List<UIElement> cellElements = new List<UIElement>(rowCellAreaElem.ChildElements);
					cellElements.Sort(new Comparison<UIElement>(this.UIElementLocationComparison));

					foreach (UIElement childElement in cellElements)
					{
						CellUIElement cellElem = childElement as CellUIElement;
						if (null == cellElem)
							continue;

						if (!cellElem.Cell.Selected && !cellElem.Column.Header.Selected)
							continue;

						Rectangle rcOverlay = UltraGridCell.CalculateCellOverlayRect(cellElem, 0, false);
						cellRegion.Union(rcOverlay);

						Rectangle rcCell = cellElem.Rect;
						Rectangle rcParent = null != cellElem.Parent ? cellElem.Parent.Rect : rcCell;

						// A cell that starts one pixel above its parent is treated as starting one
						// pixel lower, to avoid an overlapping border.
						if (rcParent.Top - 1 == rcCell.Top)
						{
							rcCell.Y++;
							rcCell.Height--;
						}

						// Each side where the cell is clipped excludes the area beyond it from the
						// clipping region. The left side keeps one extra pixel when the cell can
						// merge its left border.
						Rectangle rcClipSelf = cellElem.GetResolvedClipSelfRect();
						if (!rcClipSelf.IsEmpty)
						{
							if (rcClipSelf.Left != rcCell.Left)
							{
								int mergedBorderWidth = cellElem.CanMergeBorderSide(Border3DSide.Left) ? 1 : 0;
								clippingRegion.Exclude(new Rectangle(this.Rect.X, this.Rect.Y, rcClipSelf.Left - mergedBorderWidth, this.Rect.Height));
							}

							if (rcClipSelf.Top != rcCell.Top)
								clippingRegion.Exclude(new Rectangle(this.Rect.X, this.Rect.Y, this.Rect.Width, rcClipSelf.Top - this.Rect.Top));

							if (rcClipSelf.Right != rcCell.Right)
								clippingRegion.Exclude(new Rectangle(rcClipSelf.Right, this.Rect.Top, this.Rect.Width, this.Rect.Height));

							if (rcClipSelf.Bottom != rcCell.Bottom)
								clippingRegion.Exclude(new Rectangle(this.Rect.X, rcClipSelf.Bottom, this.Rect.Width, this.Rect.Height));
						}

						rcOverlay = UltraGridCell.CalculateCellOverlayRect(cellElem, borderThickness, false);

						// For the first selected cell, the left edge is dropped when the cell is
						// clipped on the left and is alone at its position. With several cells at
						// that position, it is dropped when any cell before the last in that list
						// is selected.
						if (!foundFirstCell)
						{
							foundFirstCell = true;

							if ((borders & Border3DSide.Left) != 0)
							{
								UltraGridCell[] cellsAtPosition = cellElem.GetAllCellsFromPosition(false);
								if (cellsAtPosition.Length == 1)
								{
									if (cellElem.ClipRect.X > rcCell.X)
										borders ^= Border3DSide.Left;
								}
								else
								{
									for (int i = cellsAtPosition.Length - 2; i >= 0; i--)
									{
										if (cellsAtPosition[i].Selected)
										{
											borders ^= Border3DSide.Left;
											break;
										}
									}
								}
							}
						}

						rcOverlay.Inflate(cellElem.Cell.Band.CellSpacingResolved, cellElem.Cell.Band.CellSpacingResolved);

						// Each cell's outline rect is held back one step, so the final one can
						// still be widened before joining the border region.
						if (rcPendingBorder != Rectangle.Empty)
							borderRegion.Union(rcPendingBorder);

						rcPendingBorder = rcOverlay;

						if (!hasFoundSelection && (borders & Border3DSide.Top) != 0)
						{
							UltraGridRow prevRow = cellElem.Row.GetPrevVisibleRow();
							if (null != prevRow && prevRow.ParentCollection == cellElem.Row.ParentCollection
								&& (cellElem.Column.Header.Selected || prevRow.Cells[cellElem.Cell.Column].Selected)
								&& (prevRow.VisibleIndex == -1 || !hasFoundSelection))
								borders ^= Border3DSide.Top;
						}

						hasFoundSelection = true;
						lastSelectedCellElem = cellElem;
					}

					// If any later cell at the last selected cell's position is selected, the
					// right edge is dropped and the last outline rect is widened to this element's
					// right edge.
					if (rcPendingBorder != Rectangle.Empty)
					{
						if (null != lastSelectedCellElem && hadInitialRightBorder)
						{
							UltraGridCell[] cellsAtPosition = lastSelectedCellElem.GetAllCellsFromPosition(true);
							for (int i = 1; i < cellsAtPosition.Length; i++)
							{
								if (cellsAtPosition[i].Selected)
								{
									borders ^= Border3DSide.Right;

									if (this.Rect.Right > rcPendingBorder.Right)
										rcPendingBorder.Width += this.Rect.Right - rcPendingBorder.Right;

									break;
								}
							}
						}

						borderRegion.Union(rcPendingBorder);
					}
				}
			}
		}

		private SolidBrush GetCachedSelectionOverlayBrush(Color color)
		{
			if (null != this.cachedSelectionOverlayBrush && this.cachedSelectionOverlayBrush.Color == color)
				return this.cachedSelectionOverlayBrush;

			if (null != this.cachedSelectionOverlayBrush)
				this.cachedSelectionOverlayBrush.Dispose();

			this.cachedSelectionOverlayBrush = new SolidBrush(color);
			return this.cachedSelectionOverlayBrush;
		}

		private Pen GetCachedSelectionBorderPen(int borderThickeness, Color color)
		{
			if (null != this.cachedSelectionBorderPen && (int)this.cachedSelectionBorderPen.Width == borderThickeness && this.cachedSelectionBorderPen.Color == color)
				return this.cachedSelectionBorderPen;

			if (null != this.cachedSelectionBorderPen)
				this.cachedSelectionBorderPen.Dispose();

			this.cachedSelectionBorderPen = new Pen(color, borderThickeness);
			return this.cachedSelectionBorderPen;
		}

		/// <summary>
		/// Orders elements by top and then by left, for the cell scan in the selection overlay
		/// helper.
		/// </summary>
		private int UIElementLocationComparison(UIElement elementX, UIElement elementY)
		{
			int result = elementX.Rect.Top.CompareTo(elementY.Rect.Top);
			if (result != 0)
				return result;

			return elementX.Rect.Left.CompareTo(elementY.Rect.Left);
		}

		#region RowColRegionAccessibleObject

		/// <summary>
		/// Accessible object representing a row/column scroll region intersection.
		/// </summary>
		public class RowColRegionAccessibleObject : UIElementAccessibleObject
		{
			/// <summary>
			/// The intersection element this accessible object represents and queries for regions,
			/// enabled state and the grid.
			/// </summary>
			private RowColRegionIntersectionUIElement rowColElement;

			/// <summary>
			/// Exposed with the Grouping role and a localized name.
			/// </summary>
			public RowColRegionAccessibleObject(RowColRegionIntersectionUIElement rowColElement)
				: base(rowColElement, AccessibleRole.Grouping, Infragistics.Shared.SR.GetString("AccessibleName_RowColRegion"))
			{
				this.rowColElement = rowColElement;
			}

			public override string DefaultAction
			{
				get
				{
					return Infragistics.Shared.SR.GetString("DefaultAction_RowColRegion");
				}
			}

			/// <summary>
			/// Does nothing while the element is disabled; otherwise it makes this element's row
			/// and column scroll regions the grid's active ones.
			/// </summary>
			public override void DoDefaultAction()
			{
				if (!this.rowColElement.Enabled)
					return;

				RowScrollRegion rowScrollRegion = this.rowColElement.RowScrollRegion;
				ColScrollRegion colScrollRegion = this.rowColElement.ColScrollRegion;

				if (null != rowScrollRegion && null != colScrollRegion)
				{
					rowScrollRegion.Layout.Grid.ActiveRowScrollRegion = rowScrollRegion;
					colScrollRegion.Layout.Grid.ActiveColScrollRegion = colScrollRegion;
				}
			}

			/// <summary>
			/// Always reports no children and no focused or selected child; reaching rows goes
			/// through HitTest and Navigate instead.
			/// </summary>
			public override AccessibleObject GetChild(int index)
			{
				return null;
			}

			public override int GetChildCount()
			{
				return 0;
			}

			public override AccessibleObject GetFocused()
			{
				return null;
			}

			public override AccessibleObject GetSelected()
			{
				return null;
			}

			/// <summary>
			/// Without a grid it returns the base accessible object, and outside these bounds it
			/// returns null. Only the active row and column region pair searches deeper: row
			/// accessible objects first, then the header, card label or card area under the point,
			/// converted to the editor container's client coordinates. Everything else falls back
			/// to the base hit test.
			/// </summary>
			public override AccessibleObject HitTest(int x, int y)
			{
				UltraGridBase grid = this.Grid;
				if (null == grid)
					return base.AccessibleObject;

				Point pt = new Point(x, y);

				if (!this.Bounds.Contains(pt))
					return null;

				RowScrollRegion activeRowScrollRegion = grid.DisplayLayout.ActiveRowScrollRegion;
				ColScrollRegion activeColScrollRegion = grid.DisplayLayout.ActiveColScrollRegion;

				if (this.rowColElement.RowScrollRegion == activeRowScrollRegion && this.rowColElement.ColScrollRegion == activeColScrollRegion)
				{
					foreach (VisibleRow visibleRow in activeRowScrollRegion.VisibleRows)
					{
						if (visibleRow.Row.AccessibilityObject.Bounds.Contains(pt))
							return visibleRow.Row.AccessibilityObject.HitTest(x, y);
					}

					UIElement element = this.UIElement.ElementFromPoint(grid.EditorContainerControl.PointToClient(new Point(x, y)));
					if (null != element)
					{
						AccessibleObject accessibleObject;

						BandHeadersUIElement bandHeadersElem = element.GetAncestor(typeof(BandHeadersUIElement)) as BandHeadersUIElement;
						if (null != bandHeadersElem)
						{
							UltraGridRow row = bandHeadersElem.GetContext(typeof(UltraGridRow), false) as UltraGridRow;
							if (null != row)
								accessibleObject = row.ColHeadersAccessibilityObject;
							else
								accessibleObject = bandHeadersElem.Band.ColHeadersAccessibilityObject;

							if (null != accessibleObject && accessibleObject.Bounds.Contains(pt))
								return accessibleObject.HitTest(x, y);

							return base.HitTest(x, y);
						}

						CardLabelAreaUIElement cardLabelAreaElem = element.GetAncestor(typeof(CardLabelAreaUIElement)) as CardLabelAreaUIElement;
						if (null != cardLabelAreaElem)
						{
							if (null != cardLabelAreaElem.CardAreaElement && null != cardLabelAreaElem.CardAreaElement.Rows && null != cardLabelAreaElem.CardAreaElement.Rows.ParentRow)
							{
								UltraGridRow parentRow = cardLabelAreaElem.CardAreaElement.Rows.ParentRow;
								accessibleObject = parentRow.ChildBands[cardLabelAreaElem.Band].CardLabelsAccessibilityObject;
							}
							else
							{
								UltraGridRow row = cardLabelAreaElem.GetContext(typeof(UltraGridRow), false) as UltraGridRow;
								if (null != row)
									accessibleObject = row.ColHeadersAccessibilityObject;
								else
									accessibleObject = cardLabelAreaElem.Band.ColHeadersAccessibilityObject;
							}

							if (null != accessibleObject && accessibleObject.Bounds.Contains(pt))
								return accessibleObject.HitTest(x, y);

							return base.HitTest(x, y);
						}

						CardAreaUIElement cardAreaElem = element.GetAncestor(typeof(CardAreaUIElement)) as CardAreaUIElement;
						if (null != cardAreaElem)
						{
							accessibleObject = cardAreaElem.Band.CardScrollbarAccessibilityObject;
							if (null != accessibleObject && accessibleObject.Bounds.Contains(pt))
								return accessibleObject.HitTest(x, y);
						}
					}
				}

				return base.HitTest(x, y);
			}

			/// <summary>
			/// Returns null without a data area ancestor or a grid. First and last child resolve
			/// only for the active region pair; other directions use the base behaviour.
			/// </summary>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				DataAreaUIElement dataAreaElem = this.DataAreaElement;
				if (null == dataAreaElem)
					return null;

				UltraGridBase grid = this.Grid;
				if (null == grid)
					return null;

				RowScrollRegion rowScrollRegion = this.rowColElement.RowScrollRegion;
				ColScrollRegion colScrollRegion = this.rowColElement.ColScrollRegion;

				switch (navdir)
				{
					case AccessibleNavigation.FirstChild:
						if (grid.ActiveColScrollRegion == colScrollRegion && grid.ActiveRowScrollRegion == rowScrollRegion)
						{
							// First child order: the template add row when it sits at the top,
							// then the first root row, then band zero's card scrollbar.
							if (grid.Rows.TemplateRowLocationDefault == TemplateAddRowLocation.Top)
								return grid.Rows.TemplateAddRow.AccessibilityObject;

							if (grid.Rows.Count > 0)
								return grid.Rows[0].AccessibilityObject;

							if (null != grid.DisplayLayout.SortedBands[0].CardScrollbarAccessibilityObject)
								return grid.DisplayLayout.SortedBands[0].CardScrollbarAccessibilityObject;
						}
						return null;

					case AccessibleNavigation.LastChild:
						if (grid.ActiveColScrollRegion == colScrollRegion && grid.ActiveRowScrollRegion == rowScrollRegion)
						{
							// Last child order is reversed: the card scrollbar, then a bottom
							// template add row, then the last root row.
							if (null != grid.DisplayLayout.SortedBands[0].CardScrollbarAccessibilityObject)
								return grid.DisplayLayout.SortedBands[0].CardScrollbarAccessibilityObject;

							if (grid.Rows.TemplateRowLocationDefault == TemplateAddRowLocation.Bottom)
								return grid.Rows.TemplateAddRow.AccessibilityObject;

							if (grid.Rows.Count > 0)
								return grid.Rows[grid.Rows.Count - 1].AccessibilityObject;
						}
						return null;

					default:
						return base.Navigate(navdir);
				}
			}

			/// <summary>
			/// Any focus or selection request activates this element's region pair through
			/// DoDefaultAction.
			/// </summary>
			public override void Select(AccessibleSelection flags)
			{
				if ((flags & (AccessibleSelection.TakeFocus | AccessibleSelection.TakeSelection | AccessibleSelection.ExtendSelection | AccessibleSelection.AddSelection)) != 0)
					this.DoDefaultAction();
			}

			public override AccessibleStates State
			{
				get
				{
					if (this.rowColElement.Enabled)
						return AccessibleStates.Selectable;

					return AccessibleStates.Unavailable;
				}
			}

			/// <summary>
			/// Found through the grid element ancestor; null when this element is not under one.
			/// </summary>
			public UltraGridBase Grid
			{
				get
				{
					UltraGridUIElement gridElem = this.rowColElement.GetAncestor(typeof(UltraGridUIElement)) as UltraGridUIElement;
					if (null != gridElem)
						return gridElem.Grid;

					return null;
				}
			}

			internal DataAreaUIElement DataAreaElement
			{
				get
				{
					return this.rowColElement.GetAncestor(typeof(DataAreaUIElement)) as DataAreaUIElement;
				}
			}
		}

		#endregion // RowColRegionAccessibleObject
	}
}
