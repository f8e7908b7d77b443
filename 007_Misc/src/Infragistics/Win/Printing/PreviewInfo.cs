/*
 * Holds the small data types and helpers used to lay out print preview pages, track scrolling and
 * back/forward navigation, and draw rulers. Layout results live in small value records
 * (PreviewRow, FixedPreviewRow, PageRect, ScrollRange), and SnapshotInfo bundles page rectangles,
 * a scroll range and a fixed row into one object. PageHistoryItem captures scroll, zoom and grid
 * state, and HistoryList keeps such objects in a bounded doubly linked list with a current
 * position. RulerInfo turns a unit, zoom, DPI and extent into tick spacing (RulerLineMarker) and
 * measured labels (RulerTextMarker). Its label arrays are cleared whenever the unit, extent or DPI
 * changes, so CalculateTextSizes has to run again before TextMarkersHorz or TextMarkersVert are
 * read.
 */
using System;
using System.Drawing;

namespace Infragistics.Win.Printing
{
	#region PreviewRow
	/// <summary>
	/// Read-only value holding a page span from FirstPage to LastPage with its pixel size and a
	/// vertical origin; every field is set only by the constructor, so a changed row means building
	/// a new value.
	/// </summary>
	internal struct PreviewRow
	{
		private int fixedRowOriginY;
		private int pixelHeight;
		private int pixelWidth;
		private int firstPage;
		private int lastPage;

		internal PreviewRow(int firstPage,
							int lastPage,
							int pixelWidth,
							int pixelHeight,
							int fixedRowOriginY)
		{
			this.firstPage = firstPage;
			this.lastPage = lastPage;
			this.fixedRowOriginY = fixedRowOriginY;
			this.pixelHeight = pixelHeight;
			this.pixelWidth = pixelWidth;
		}

		public int FirstPage
		{
			get { return this.firstPage; }
		}

		public int LastPage
		{
			get { return this.lastPage; }
		}

		public int PixelWidth
		{
			get { return this.pixelWidth; }
		}

		public int PixelHeight
		{
			get { return this.pixelHeight; }
		}

		public int FixedRowOriginY
		{
			get { return this.fixedRowOriginY; }
		}
	}
	#endregion

	#region FixedPreviewRow
	/// <summary>
	/// Value for a fixed span of preview rows at a given zoom and pixel size; only the two vertical
	/// scroll fields can change after construction.
	/// </summary>
	internal struct FixedPreviewRow
	{
		private int firstRow;
		private int lastRow;
		private double zoom;
		private int pixelWidth;
		private int pixelHeight;
		private int vertScrollOrigin;
		private int vertScrollExtent;

		internal FixedPreviewRow(int firstRow,
								 int lastRow,
								 double zoom,
								 int pixelWidth,
								 int pixelHeight)
		{
			this.firstRow = firstRow;
			this.lastRow = lastRow;
			this.zoom = zoom;
			this.pixelWidth = pixelWidth;
			this.pixelHeight = pixelHeight;
			// Scroll origin and extent start at zero, so VerticalScrollBottom reads -1 until a
			// caller assigns them.
			this.vertScrollExtent = this.vertScrollOrigin = 0;
		}

		public int FirstPreviewRow
		{
			get { return this.firstRow; }
		}

		public int LastPreviewRow
		{
			get { return this.lastRow; }
		}

		public double Zoom
		{
			get { return this.zoom; }
		}

		public int PixelWidth
		{
			get { return this.pixelWidth; }
		}

		public int PixelHeight
		{
			get { return this.pixelHeight; }
		}

		/// <summary>
		/// Because this is a struct, setting these on a copy returned by a property or method
		/// changes only that copy, not the stored value.
		/// </summary>
		public int VerticalScrollOrigin
		{
			get { return this.vertScrollOrigin; }
			set { this.vertScrollOrigin = value; }
		}

		public int VerticalScrollExtent
		{
			get { return this.vertScrollExtent; }
			set { this.vertScrollExtent = value; }
		}

		/// <summary>
		/// Inclusive last scrolled position: an origin of 10 with an extent of 5 covers 10 through
		/// 14, so this returns 14.
		/// </summary>
		public int VerticalScrollBottom
		{
			get { return this.vertScrollOrigin + this.vertScrollExtent - 1; }
		}
	}
	#endregion

	#region ScrollRange
	internal struct ScrollRange
	{
		private int minX;
		private int maxX;
		private int minY;
		private int maxY;

		/// <summary>
		/// The parameters come as both minimums and then both maximums, which is not the field
		/// order; callers must pass horizontal min, vertical min, horizontal max, vertical max.
		/// </summary>
		internal ScrollRange(int minHorizontalValue,
							 int minVerticalValue,
							 int maxHorizontalValue,
							 int maxVerticalValue)
		{
			this.minX = minHorizontalValue;
			this.maxX = maxHorizontalValue;
			this.minY = minVerticalValue;
			this.maxY = maxVerticalValue;
		}

		/// <summary>
		/// True only when all four bounds are zero, which is exactly the value Empty produces; a
		/// range with equal but nonzero bounds is not empty.
		/// </summary>
		internal bool IsEmpty
		{
			get
			{
				return
					this.minX == 0 &&
					this.minY == 0 &&
					this.maxX == 0 &&
					this.maxY == 0;
			}
		}

		internal int MinimumHorizontalValue
		{
			get { return this.minX; }
		}

		internal int MaximumHorizontalValue
		{
			get { return this.maxX; }
		}

		internal int MinimumVerticalValue
		{
			get { return this.minY; }
		}

		internal int MaximumVerticalValue
		{
			get { return this.maxY; }
		}

		/// <summary>
		/// Builds a new all-zero range on each read; since this is a struct, the result compares by
		/// field values rather than by identity.
		/// </summary>
		internal static ScrollRange Empty
		{
			get { return new ScrollRange(0, 0, 0, 0); }
		}
	}
	#endregion

	#region PageRect
	internal struct PageRect
	{
		private Rectangle rect;
		private int pageNumber;

		internal PageRect(int pageNumber, Rectangle rect)
		{
			this.pageNumber = pageNumber;
			this.rect = rect;
		}

		internal int PageNumber
		{
			get { return this.pageNumber; }
		}

		internal Rectangle Rect
		{
			get { return this.rect; }
		}
	}
	#endregion

	#region SnapshotInfo
	/// <summary>
	/// Bundles the page rectangles, the scroll range and the fixed row into one object. The array
	/// is stored and returned by reference, so later changes a caller makes to its elements show
	/// through PageRects.
	/// </summary>
	internal class SnapshotInfo
	{
		private PageRect[] pageRects;
		private ScrollRange scrollRange;
		private int fixedRow;

		internal SnapshotInfo(PageRect[] pageRects,
							  ScrollRange scrollRange,
							  int fixedRow)
		{
			this.pageRects = pageRects;
			this.scrollRange = scrollRange;
			this.fixedRow = fixedRow;
		}

		internal PageRect[] PageRects
		{
			get { return this.pageRects; }
		}

		internal ScrollRange ScrollRange
		{
			get { return this.scrollRange; }
		}

		internal int FixedRow
		{
			get { return this.fixedRow; }
		}
	}
	#endregion

	#region PageOffsetInfo
	/// <summary>
	/// Immutable record of a page number, two point offsets and the zoom they were recorded at.
	/// </summary>
	internal class PageOffsetInfo
	{
		private int pageNumber;
		private Point scaleableOffset;
		private Point nonscalableOffset;
		private double oldZoom;

		internal PageOffsetInfo(int pageNumber,
								Point scaleableOffset,
								Point nonscalableOffset,
								double oldZoom)
		{
			this.pageNumber = pageNumber;
			this.scaleableOffset = scaleableOffset;
			this.nonscalableOffset = nonscalableOffset;
			this.oldZoom = oldZoom;
		}
		
		private PageOffsetInfo()
		{
		}

		internal int PageNumber
		{
			get { return this.pageNumber; }
		}

		internal Point ScaleableOffset
		{
			get { return this.scaleableOffset; }
		}

		internal Point NonScalableOffset
		{
			get { return this.nonscalableOffset; }
		}

		internal double OriginalZoom
		{
			get { return this.oldZoom; }
		}

		/// <summary>
		/// Shared instance built by the private constructor, so every field keeps its default: page
		/// 0, both offsets (0,0) and a zoom of 0.
		/// </summary>
		internal static readonly PageOffsetInfo UpperLeftOrigin = 
			new PageOffsetInfo();
	}
	#endregion

	#region HistoryList
	/// <summary>
	/// Back/forward history kept as a doubly linked list of HistoryItem nodes. The list holds at
	/// most MaxDepth entries, and adding while stepped back drops the entries ahead of the current
	/// one.
	/// </summary>
	internal class HistoryList
	{
		#region HistoryItem
		/// <summary>
		/// List node holding the stored object and links to its neighbours; headItem, tailItem and
		/// currentItem all point at these nodes.
		/// </summary>
		private class HistoryItem
		{
			internal object		Item		= null;
			internal HistoryItem NextItem		= null;
			internal HistoryItem PreviousItem	= null;

			internal HistoryItem(object item, HistoryItem previousItem)
			{
				this.Item = item;
				this.PreviousItem = previousItem;
				this.NextItem = null;
			}
		}
		#endregion

		private HistoryItem headItem		= null;
		private HistoryItem tailItem		= null;
		private HistoryItem currentItem		= null;
		/// <summary>
		/// Index of currentItem counted from headItem; -1 means the list is empty, and count is the
		/// number of linked nodes.
		/// </summary>
		private int		position			= -1;
		private int		maxDepth			= 0;
		private int		count				= 0;

		internal HistoryList(int maxDepth)
		{
			this.MaxDepth = maxDepth;
		}

		/// <summary>
		/// With an empty list, position is -1 and count is 0, so both CanMoveBack and
		/// CanMoveForward are false.
		/// </summary>
		public bool CanMoveBack
		{
			get { return position > 0; }
		}

		public bool CanMoveForward
		{
			get { return position < ( this.count - 1 ); }
		}

		public object Current
		{
			get 
			{ 
				if ( this.currentItem != null ) 
					return this.currentItem.Item; 
				else
					return null;
			}
		}

		internal int MaxDepth
		{
			get { return this.maxDepth; }
			// Depths below 1 throw. Otherwise the surplus (count minus the new depth) is trimmed
			// first from the head and then from the tail; a positive surplus reaches each remove
			// call.
			set 
			{
				if ( value < 1 )
					throw new ArgumentOutOfRangeException();

				this.maxDepth = value; 
				this.RemoveHeadItems( this.count - this.maxDepth );
				this.RemoveTailItems( this.count - this.maxDepth );
			}
		}

		public int Count
		{
			get { return this.count; }
		}

		/// <summary>
		/// Drops up to count nodes from the head, but never more than position, so the current node
		/// stays in the list. Example: depth 3 with A,B,C at position 2, removing 1 makes B the
		/// head, sets count to 2 and position to 1.
		/// </summary>
		private void RemoveHeadItems( int count )
		{
			count = Math.Min( count, this.position );

			if ( count <= 0 )
				return;

			HistoryItem item = this.headItem;

			for ( int i = 0; i < count; i++ )
				item = item.NextItem;

			if ( item != null )
				item.PreviousItem = null;

			this.headItem = item;	
			this.count -= count;

			// When the current node ends up at or next to the new head, the position is reset to 0
			// and the current node to the head.
			if ( ( this.position - count ) < 1 )
			{
				this.currentItem = this.headItem;
				this.position = 0;
			}
			else
				this.position -= count;
		}

		/// <summary>
		/// Walks back from tailItem over up to count nodes, clamped to count minus position,
		/// unlinks the remainder and lowers count and position to match.
		/// </summary>
		private void RemoveTailItems( int count )
		{
			count = Math.Min( this.count - this.position, count );

			if ( count <= 0 )
				return;

			HistoryItem item = this.tailItem;

			for ( int i = 0; i < count; i++ )
				item = item.PreviousItem;

			if ( item != null )
				item.NextItem = null;
			
			this.tailItem = item;
			this.count -= count;

			if ( ( this.position - count ) < 1 )
			{
				this.currentItem = this.tailItem;
				this.position = 0;
			}
			else
				this.position -= count;
		}

		/// <summary>
		/// At full depth the oldest node is dropped first. The new node links after the current
		/// one, discarding any forward entries. Example: depth 3 holding A,B,C at position 2,
		/// adding D leaves B,C,D at position 2; after one MoveBack, adding D leaves A,B,D.
		/// </summary>
		public void AddItem( object item )
		{
			if ( this.position + 1 == this.maxDepth )
				this.RemoveHeadItems( 1 );

			HistoryItem newItem = new HistoryItem( item, this.currentItem );

			// With no current node the list is empty, so the new node also becomes the head.
			if ( this.currentItem != null )
				this.currentItem.NextItem = newItem;
			else if ( this.headItem == this.currentItem )
				this.headItem = newItem;
			
			this.currentItem = newItem;
			this.position++;
			// Count is reset from position rather than incremented, because any nodes past the old
			// current one are no longer reachable.
			this.count = this.position + 1;
			this.tailItem = newItem;
		}

		/// <summary>
		/// Resets the head, current node, position and count to the empty state that AddItem checks
		/// for.
		/// </summary>
		public void Clear()
		{
			this.currentItem = this.headItem = null;
			this.position = -1;
			this.count = 0;
		}

		/// <summary>
		/// Both moves throw InvalidOperationException at the ends; callers should check CanMoveBack
		/// or CanMoveForward first.
		/// </summary>
		public void MoveBack()
		{
			if ( this.CanMoveBack == false )
				throw new InvalidOperationException();

			this.currentItem = this.currentItem.PreviousItem;
			this.position--;
		}

		public void MoveForward()
		{
			if ( this.CanMoveForward == false )
				throw new InvalidOperationException();

			this.currentItem = this.currentItem.NextItem;
			this.position++;
		}
	}
	#endregion

	#region PageHistoryItem
	/// <summary>
	/// Immutable snapshot of scroll positions, zoom, zoom mode, fixed row and the row and column
	/// counts, stored as an object in HistoryList.
	/// </summary>
	internal class PageHistoryItem
	{
		private double zoom;
		private ZoomMode zoomMode;
		private int horzScrollPos;
		private int vertScrollPos;
		private int fixedRow;
		private int rows;
		private int columns;

		public PageHistoryItem(int horzScrollPos,
							   int vertScrollPos,
							   double zoom,
							   ZoomMode zoomMode,
							   int fixedRow,
							   int rows,
							   int columns)
		{
			this.horzScrollPos = horzScrollPos;
			this.vertScrollPos = vertScrollPos;
			this.zoom = zoom;
			this.zoomMode = zoomMode;
			this.fixedRow = fixedRow;
			this.rows = rows;
			this.columns = columns;
		}

		public int HorizontalScrollPos
		{
			get { return this.horzScrollPos; }
		}

		public int VerticalScrollPos
		{
			get { return this.vertScrollPos; }
		}

		public double Zoom
		{
			get { return this.zoom; }
		}

		public ZoomMode ZoomMode
		{
			get { return this.zoomMode; }
		}

		public int FixedRow
		{
			get { return this.fixedRow; }
		}

		public int Rows
		{
			get { return this.rows; }
		}

		public int Columns
		{
			get { return this.columns; }
		}
	}
	#endregion

	#region RulerInfo
	/// <summary>
	/// Works out ruler tick spacing and label text from the unit, zoom, DPI and maximum extent. The
	/// label arrays are computed on demand and cleared by the setters that affect them.
	/// </summary>
	internal class RulerInfo
	{
		private double zoom = 1.0;
		private RulerUnit units;
		private int maxExtentInHundredthsOfInch;

		private PointF dpi;
		private PointF rulerUnitDpi;

		private RulerTextMarker[] textMarkersHorz;
		private RulerTextMarker[] textMarkersVert;
		
		private PreviewMetrics previewMetrics;

		/// <summary>
		/// Units per inch for each ruler unit, returned by UnitsPerInch.
		/// </summary>
		private const double PicasPerInch = 6.000472478147885;
		private const double MillimetersPerInch = 25.4;
		private const double CentimetersPerInch = 2.54;
		private const double PointsPerInch = 72.2699595971092;

		public RulerInfo(PreviewMetrics previewMetrics)
		{
			this.previewMetrics = previewMetrics;
		}

		public double Zoom
		{
			get { return this.zoom; }
			set
			{
				// Rejects zero and negative values. Zoom does not clear the label arrays, because
				// the labels depend on the extent and unit, not on scale.
				if (zoom == value)
					return;

				if (value <= 0)
					throw new ArgumentOutOfRangeException("Zoom", value, string.Format("The '{0}' must be at least 0.", "Zoom"));

				zoom = value;
			}
		}

		public RulerUnit Unit
		{
			get { return this.units; }
			// Unit, extent and DPI changes each clear both label arrays, and only when the value
			// actually differs.
			set
			{
				if (this.units == value)
					return;

				units = value;
				DirtyTextSizeInfo();
			}
		}

		public int MaxExtentInHundredthsOfInch
		{
			get { return this.maxExtentInHundredthsOfInch; }
			set
			{
				if (this.maxExtentInHundredthsOfInch == value)
					return;

				this.maxExtentInHundredthsOfInch = value;
				DirtyTextSizeInfo();
			}
		}

		public PointF Dpi
		{
			get { return this.dpi; }
			set
			{
				if (value == this.dpi)
					return;

				this.dpi = value;
				DirtyTextSizeInfo();
			}
		}

		public bool IsTextSizeCalculated
		{
			get { return this.textMarkersHorz == null || this.textMarkersVert == null; }
		}

		public RulerTextMarker[] TextMarkersHorz
		{
			get { return this.textMarkersHorz; }
		}

		public RulerTextMarker[] TextMarkersVert
		{
			get { return this.textMarkersVert; }
		}

		public PointF RulerUnitDpi
		{
			get { return this.rulerUnitDpi; }
			set { this.rulerUnitDpi = value; }
		}

		/// <summary>
		/// Default resolves to centimeters when the current region uses the metric system and to
		/// inches otherwise; every unit calculation goes through this.
		/// </summary>
		public RulerUnit UnitsResolved
		{
			get
			{
				if (this.units != RulerUnit.Default)
					return this.units;

				if (System.Globalization.RegionInfo.CurrentRegion.IsMetric)
					return RulerUnit.Centimeters;

				return RulerUnit.Inches;
			}
		}

		public void DirtyTextSizeInfo()
		{
			this.textMarkersHorz = null;
			this.textMarkersVert = null;
		}

		/// <summary>
		/// Builds the horizontal and vertical label arrays from CalculateTextMarkers, turning each
		/// marker value into text and measuring it with the given font and graphics.
		/// </summary>
		public void CalculateTextSizes(Font font, Graphics g)
		{
			#region Horizontal Translation

			int[] markerOffsetHorz = CalculateTextMarkers(true);
			this.textMarkersHorz = new RulerTextMarker[markerOffsetHorz.Length];

			for (int i = 0; i < markerOffsetHorz.Length; i++)
			{
				string text = markerOffsetHorz[i].ToString();
				this.textMarkersHorz[i] = new RulerTextMarker(text,
					DrawUtility.MeasureString(g, text, font, DrawUtility.GetGdiDrawStringFlags((UltraControlBase)this.previewMetrics.Control)));
			}
			#endregion
			#region Vertical Translation

			int[] markerOffsetVert = CalculateTextMarkers(false);
			this.textMarkersVert = new RulerTextMarker[markerOffsetVert.Length];

			for (int i = 0; i < markerOffsetVert.Length; i++)
			{
				string text = markerOffsetVert[i].ToString();
				this.textMarkersVert[i] = new RulerTextMarker(text,
					DrawUtility.MeasureString(g, text, font, DrawUtility.GetGdiDrawStringFlags((UltraControlBase)this.previewMetrics.Control)));
			}
			#endregion
		}

		/// <summary>
		/// Number of units between labeled markers, e.g. 20 for millimeters, so labels read 20, 40,
		/// 60.
		/// </summary>
		private int CalculateUnitsPerMarker()
		{
			switch (this.UnitsResolved)
			{
				case RulerUnit.Inches:
					return 1;
				case RulerUnit.Centimeters:
					return 1;
				case RulerUnit.Millimeters:
					return 20;
				case RulerUnit.Points:
					return 36;
				case RulerUnit.Picas:
					return 6;
				case RulerUnit.Pixels:
					return 100;
				default:
					return 0;
			}
		}

		/// <summary>
		/// Returns the appropriate conversion value for a span to inches.
		/// </summary>
		/// <param name="horizontal">If true, return the conversion
		/// for horizontal measurement, otherwise the vertical.</param>
		private double UnitsPerInch(bool horizontal)
		{
			switch (this.UnitsResolved)
			{
				case RulerUnit.Inches:
					return 1;
				case RulerUnit.Centimeters:
					return CentimetersPerInch;
				case RulerUnit.Millimeters:
					return MillimetersPerInch;
				case RulerUnit.Points:
					return PointsPerInch;
				case RulerUnit.Picas:
					return PicasPerInch;
				case RulerUnit.Pixels:
					// Pixel units use RulerUnitDpi truncated to an integer, not the display Dpi.
					return horizontal ? (int)this.rulerUnitDpi.X : (int)this.rulerUnitDpi.Y;
				default:
					return 0.0;
			}
		}

		/// <summary>
		/// Length of one unit in inches, e.g. 1/25.4, about 0.03937, for millimeters.
		/// </summary>
		private double CalculateUnitExtentInInches(bool horizontal)
		{
			return 1.0 / this.UnitsPerInch(horizontal);
		}

		/// <summary>
		/// Builds a new tick pattern array on each call for the resolved unit; the pattern goes
		/// into RulerLineMarker.Lines.
		/// </summary>
		private bool[] CalculateLinesPerMarker()
		{
			RulerUnit rulerUnit = this.UnitsResolved;
			switch (rulerUnit)
			{
				case RulerUnit.Inches:
					return new bool[] { 
						false, false, false, 
						true, false, false,
						false, true };
				case RulerUnit.Centimeters:
					return new bool[] {
						false, true,
						false, true,
						};
				case RulerUnit.Millimeters:
					return new bool[] {
						false, false, false, 
						true, false, false,
						false, true};
				case RulerUnit.Points:
					return new bool[] {
						false, false, false, 
						false, false,
						true};
				case RulerUnit.Picas:
					return new bool[] {
						false, false, false, 
						false, false,
						true};
				case RulerUnit.Pixels:
					return new bool[] {
						false, true,
						false, true};
				default:
					return null;
			}
		}

		/// <summary>
		/// Returns label values spaced unitsPerMarker apart across the maximum extent in ruler
		/// units. Example: an 850 extent is 8.5 inches, and in millimeters that is 215.9, giving 10
		/// full steps of 20 plus 1 for the remainder, so labels 20 through 220.
		/// </summary>
		private int[] CalculateTextMarkers (bool horizontal)
		{
			double raw  = (maxExtentInHundredthsOfInch / 100.0);
			double rawInches =  raw * this.UnitsPerInch(horizontal);
			int unitsPerMarker = this.CalculateUnitsPerMarker();

			int count = (int)(rawInches / unitsPerMarker);

			// Adds one more marker when the leftover part is at least half a step; in inches 8.5
			// gives 8 plus 1, so labels 1 through 9.
			if ( ( rawInches % unitsPerMarker ) >= ( (double)unitsPerMarker / 2.0 ) )
				count++;

			int[] offset = new int[count];
			for (int i = 0; i < count; i++)
				offset[i] = (i + 1) * unitsPerMarker;
			return offset;
		}

		/// <summary>
		/// Turns one marker step into display pixels. Example: millimeters step 20 units =
		/// 20/25.4*100, about 78.74 hundredths of an inch, which at 96 DPI and zoom 1 is about 75.6
		/// pixels.
		/// </summary>
		public RulerLineMarker GetLineMarkerInfo(bool isHorizontal)
		{
			float unitAsHuns = (float)(this.CalculateUnitExtentInInches(isHorizontal) * 100.0 * CalculateUnitsPerMarker());
			float dpiUsed = isHorizontal ? this.dpi.X : this.dpi.Y;
			float result = ConvertToDisplaySize(unitAsHuns, (float)this.zoom, dpiUsed);
			bool[] lineParam = this.CalculateLinesPerMarker();
			return new RulerLineMarker(result, lineParam);
		}

		/// <summary>
		/// Ceiling of the extent divided by one marker step, both in display pixels. Example:
		/// inches, an extent of 850 at 96 DPI and zoom 1 is 816 pixels over 96-pixel steps, so 8
		/// plus 1 for the remainder, giving 9.
		/// </summary>
		public int GetMarkersCount(bool isHorizontal, int extentInHundredthsOfInch)
		{
			float unitAsHuns = (float)(this.CalculateUnitExtentInInches(isHorizontal) * 100.0 * CalculateUnitsPerMarker());
			float dpiUsed = isHorizontal ? this.dpi.X : this.dpi.Y;
			float markerExtent = ConvertToDisplaySize(unitAsHuns, (float)this.zoom, dpiUsed);
			float sizeToMark = ConvertToDisplaySize(extentInHundredthsOfInch, (float)this.zoom, dpiUsed);
			int count = (int)(sizeToMark / markerExtent);
			if (sizeToMark % markerExtent > 0)
				count++;
			return count;
		}

		/// <summary>
		/// Hundredths of an inch to display units: 100 at 96 DPI and zoom 1.5 gives 144.
		/// </summary>
		private static float ConvertToDisplaySize(float valueInHundredsOfAnInch, float zoom, float dpi)
		{
			return (valueInHundredsOfAnInch / 100.0f) * dpi * zoom;
		}
	}
	#endregion

	#region RulerTextMarker
	/// <summary>
	/// Label text paired with its measured size, produced by CalculateTextSizes.
	/// </summary>
	internal struct RulerTextMarker
	{
		private string text;
		private SizeF textSize;

		public RulerTextMarker(string text, SizeF textSize)
		{
			this.text = text;
			this.textSize = textSize;
		}

		public string Text
		{
			get { return text; }
		}

		public SizeF TextSize
		{
			get { return textSize; }
		}
	}
	#endregion

	#region RulerLineMarker
	/// <summary>
	/// Display length of one marker step paired with the tick pattern from CalculateLinesPerMarker;
	/// Lines is null for a unit that pattern method does not handle.
	/// </summary>
	internal struct RulerLineMarker
	{
		private float singleMarkerExtent;
		private bool[] lines;

		public RulerLineMarker(float singleMarkerExtent, bool[] lines)
		{
			this.singleMarkerExtent = singleMarkerExtent;
			this.lines = lines;
		}

		public float SingleMarkerExtent
		{
			get { return singleMarkerExtent; }
		}

		public bool[] Lines
		{
			get { return lines; }
		}
	}
	#endregion
}
