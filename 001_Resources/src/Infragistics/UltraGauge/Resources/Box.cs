/*
 * Box stores an integer rectangle and a corner-rounding percentage, and builds drawing geometry
 * from them. GetGraphicsPath reads Bounds and CornerExtent to produce a square-cornered or rounded
 * outline. Segment cuts the box into evenly spaced stripes along one direction. Clone makes a copy
 * of the box, and HitTest checks whether a point lies inside it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.UltraGauge.Resources.Render;
namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// This type of primitive draws a rectangle shape.
	/// </summary>
	public class Box : PrimitiveShape
	{
		#region Constructor
		/// <summary>
		/// Creates an instance of Box.
		/// </summary>
		/// <param name="bounds"></param>
		public Box(Rectangle bounds)
		{
			this.Bounds = bounds;
		}

		/// <summary>
		/// Creates an instance of Box.
		/// </summary>
		public Box() : this(Rectangle.Empty) { }
		#endregion //Constructor

		#region Properties
		/// <summary>
		/// Both 100 and 0 give square corners in GetGraphicsPath, and so does any negative value;
		/// the values in between round the corners.
		/// </summary>
		private double _CornerExtent = 100;
		/// <summary>
		/// Sets or gets the Extent of the rectangle corners to be rounded.
		/// </summary>
		[DefaultValue(100d)]
		[LocalizedDescription("SR_Box_CornerExtent")]
		public virtual double CornerExtent { get { return this._CornerExtent; } set { this._CornerExtent = value; } }


		/// <summary>
		/// The setter stores the rectangle as given; GetGraphicsPath, Segment and HitTest all read
		/// it directly.
		/// </summary>
		private Rectangle _Bounds;
		/// <summary>
		/// This property sets or gets the bounds of the rectangle from which to use
		/// </summary>
		/// <remarks>
		/// <p class="body">The Bounds property cannot be set to an invalid 
		/// rectangle.  For example: Bounds.Width and Bounds.Height must both 
		/// be a value greater than 0.</p>
		/// </remarks>
		[LocalizedDescription("SR_Box_Bounds")]
		public virtual Rectangle Bounds { get { return this._Bounds; } set { this._Bounds = value; } }
		#endregion //Properties

		#region Methods

		#region GetGraphicsPath
		internal GraphicsPath GetGraphicsPath()
		{
			GraphicsPath gpath = new GraphicsPath();
			// The two ends of the range both fall through to a plain rectangle, so only values
			// strictly between 0 and 100 are rounded.
			if (this.CornerExtent == 100 || this.CornerExtent == 0)
				gpath.AddRectangle(this.Bounds);
			else if (this.CornerExtent > 0)
			{
				// This reduces to Width * CornerExtent / 100. For example, with 200x100 bounds and
				// CornerExtent 20, w is 40 and h is 20.
				float w = (float)(this.Bounds.Width - this.Bounds.Width * (100 - this.CornerExtent) / 100);
				float h = (float)(this.Bounds.Height - this.Bounds.Height * (100 - this.CornerExtent) / 100);
				// Taking the smaller value keeps the corners circular; in the 200x100 example both
				// become 20.
				w = h = Math.Min(w,h);

				// The arc rectangles are twice the radius, because GDI+ arcs are drawn inside a
				// bounding ellipse rectangle.
				float d1 = 2 * w;
				float d2 = 2 * h;

				// These are the end points of the four straight edges, going clockwise from the
				// top edge; each pair sits one radius in from the corners.
				PointF p10 = new PointF(this.Bounds.Left + w, this.Bounds.Top);
				PointF p11 = new PointF(this.Bounds.Right - w, this.Bounds.Top);
				PointF p20 = new PointF(this.Bounds.Right, this.Bounds.Top + h);
				PointF p21 = new PointF(this.Bounds.Right, this.Bounds.Bottom - h);
				PointF p30 = new PointF(this.Bounds.Right - w, this.Bounds.Bottom );
				PointF p31 = new PointF(this.Bounds.Left + w, this.Bounds.Bottom );
				PointF p40 = new PointF(this.Bounds.Left, this.Bounds.Bottom - h);
				PointF p41 = new PointF(this.Bounds.Left, this.Bounds.Top + h);

				// The arc boxes go clockwise: r1 is top-right, r2 is bottom-right, r3 is
				// bottom-left and r4 is top-left.
				RectangleF r1 = new RectangleF(this.Bounds.Right - d1, this.Bounds.Top, d1, d2);
				RectangleF r2 = new RectangleF(this.Bounds.Right - d1, this.Bounds.Bottom - d2, d1, d2);
				RectangleF r3 = new RectangleF(this.Bounds.Left, this.Bounds.Bottom - d2, d1, d2);
				RectangleF r4 = new RectangleF(this.Bounds.Left, this.Bounds.Top , d1, d2);

				// If any arc box fails validation, the method returns null instead of a path, so
				// callers must handle null.
				if (!(RendererBase.Validate(r1) && RendererBase.Validate(r2) && RendererBase.Validate(r3) && RendererBase.Validate(r4)))
					return null;

				// Lines and 90-degree arcs alternate clockwise; the start angles are measured
				// clockwise from the positive x-axis, as GDI+ does.
				gpath.AddLine(p10, p11);
				gpath.AddArc(r1, -90, 90);
				gpath.AddLine(p20, p21);
				gpath.AddArc(r2, 0, 90);
				gpath.AddLine(p30, p31);
				gpath.AddArc(r3, 90, 90);
				gpath.AddLine(p40, p41);
				gpath.AddArc(r4, 180, 90);
				gpath.CloseFigure();
			}
			else
			{
				gpath.AddRectangle(this.Bounds);
			}
			return gpath;
		}
		#endregion //GetGraphicsPath

		#region Segment
		/// <summary>
		/// segmentSpan is a fraction of the full length. Each stripe is span*segmentSpan long and
		/// is followed by an equal gap. For example, a width of 100 with segmentSpan 0.1 gives
		/// stripes at 0, 20, 40, 60 and 80, each 10 wide.
		/// </summary>
		internal Box[] Segment(double segmentSpan, Direction direction)
		{
			double first, span, last;

			if (segmentSpan >= 1)
			{
				return new Box[] { this.Clone() };
			}
			else if (segmentSpan <= 0)
			{
				return null;
			}

			// span is signed. It is negative for Upward and Left, so the stripes start from the
			// bottom or right edge and walk back toward Top or Left.
			switch (direction)
			{
				case Direction.Upward:
					span = this.Bounds.Top - this.Bounds.Bottom;
					first = this.Bounds.Bottom;
					last = this.Bounds.Top;
					break;
				case Direction.Downward:
					span = this.Bounds.Bottom - this.Bounds.Top;
					first = this.Bounds.Top;
					last = this.Bounds.Bottom;
					break;
				case Direction.Left:
					span = this.Bounds.Left - this.Bounds.Right;
					first = this.Bounds.Right;
					last = this.Bounds.Left;
					break;
				default:
					span = this.Bounds.Right - this.Bounds.Left;
					first = this.Bounds.Left;
					last = this.Bounds.Right;
					break;
			}

			ArrayList arrayList = new ArrayList();

			// The comparison used depends on the sign of span. A zero-length side matches neither
			// case, so it yields an empty array.
			for (double intervalBegin = first; span > 0 && intervalBegin < last || span < 0 && intervalBegin > last; intervalBegin += span * segmentSpan * 2)
			{
				Box box = new Box();

				switch (direction)
				{
					case Direction.Upward:
						// Adding the negative step moves y up to the top of the stripe, and
						// negating it gives a positive height. For example, Bottom 100, Top 0 and
						// segmentSpan 0.1 give y=90 and height 10 for the first stripe.
						box.Bounds = new Rectangle(this.Bounds.Left, (int)(intervalBegin + span * segmentSpan), this.Bounds.Width, (int)(-(span * segmentSpan)));
						break;
					case Direction.Downward:
						box.Bounds = new Rectangle(this.Bounds.Left, (int)(intervalBegin), this.Bounds.Width, (int)(span * segmentSpan));
						break;
					case Direction.Left:
						box.Bounds = new Rectangle((int)(intervalBegin + span * segmentSpan), this.Bounds.Top, (int)(-(span * segmentSpan)), this.Bounds.Height);
						break;
					default:
						box.Bounds = new Rectangle((int)(intervalBegin), this.Bounds.Top, (int)(span * segmentSpan), this.Bounds.Height);
						break;
				}

				// The stripes share the brush and stroke references rather than copying them. They
				// keep the default CornerExtent of 100.
				box.BrushElement = this.BrushElement;
				box.StrokeElement = this.StrokeElement;
				box.Key = this.Key;

				arrayList.Add(box);
			}

			return (Box[])arrayList.ToArray(typeof(Box));
		}
		#endregion //Segment

		#region Clone
		/// <summary>
		/// Creates a copy of the current instance
		/// </summary>
		/// <returns></returns>
		public virtual Box Clone()
		{
			// Unlike Segment, Clone duplicates the brush and stroke and carries over the gauge
			// component.
			Box box = new Box();
			box.Bounds = this.Bounds;
			box.CornerExtent = this.CornerExtent;
			box.Key = this.Key;
			if (this.BrushElement != null)
				box.BrushElement = this.BrushElement.OnClone() as BrushElement;
			if (this.StrokeElement != null)
				box.StrokeElement = this.StrokeElement.Clone();
			box.SetComponent(this.GaugeComponent);
			return box;
		}

		/// <summary>
		/// Returns a copy of the current instance
		/// </summary>
		/// <returns></returns>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}
		#endregion //Clone

		#region HitTest

		public override bool HitTest(Point point)
		{
			// All four edges are inclusive, so a point on Right or Bottom counts as a hit, unlike
			// Rectangle.Contains.
			if (point.X >= this.Bounds.Left)
				if (point.X <= this.Bounds.Right)
					if (point.Y >= this.Bounds.Top)
						if (point.Y <= this.Bounds.Bottom)
						{
							return true;
						}
			return false;
		}
		#endregion //HitTest

		#endregion //Methods
	}
}
