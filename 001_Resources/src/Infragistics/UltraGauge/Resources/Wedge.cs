/*
 * Describes a pie wedge or ring sector by its bounds, start and end angles in degrees, and inner
 * and outer extents, and builds a GraphicsPath from them that hit testing uses. GetGraphicsPath
 * picks one outline. A sweep of 360 degrees or more gives an ellipse or a pair of full arcs, and a
 * zero InnerExtent gives a plain pie. A radial bar marker gives a simple band. Otherwise the
 * band's ends are widened by Expansion and shaped by corner curves, and ArcToCurve builds the
 * inner edge from one-degree points. Segment and Clone make new Wedge instances from the current
 * settings.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.Win.UltraWinGauge;
namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// This primitive type is used to draw pie wedge shapes onto the graphics surface.
	/// </summary>
	public class Wedge : PrimitiveShape
	{
		#region Constructor
		/// <summary>
		/// Creates an instance of Wedge.
		/// </summary>
		public Wedge(){}
		#endregion //Constructor

		#region Properties

		private double _StartAngle;
		/// <summary>
		/// This property sets or gets the start angle of the wedge, in other words the angle of the very first ray which begins the wedge.
		/// </summary>
		public virtual double StartAngle { get { return this._StartAngle; } set { this._StartAngle = value; } }
		private double _EndAngle;
		
		/// <summary>
		/// This property sets or gets the angle of the last ray that ends the wedge.
		/// </summary>
		public virtual double EndAngle { get { return this._EndAngle; } set { this._EndAngle = value; } }

		private Rectangle _Bounds;
		/// <summary>
		/// Sets or gets the bounds of the outerextent of the pie wedge.
		/// </summary>
		public virtual Rectangle Bounds { get { return this._Bounds; } set { this._Bounds = value; } }

		private double _InnerExtent;
		/// <summary>
		/// Sets or gets the Extent of the inner inside edge of the wedge.
		/// </summary>
		public virtual double InnerExtent { get { return this._InnerExtent; } set { this._InnerExtent = value; } }


		/// <summary>
		/// Defaults to 100. GetGraphicsPath passes it with Bounds to Geometry.PercentOfBounds to
		/// get the outer rectangle, and a result with no area produces no path.
		/// </summary>
		private double _OuterExtent = 100;
		/// <summary>
		/// Sets or gets the Extent of the outside outer edge of the wedge.
		/// </summary>
		public virtual double OuterExtent { get { return this._OuterExtent; } set { this._OuterExtent = value; } }
		
		/// <summary>
		/// Defaults to 100. Only the two corner points of the non-marker band use it, as the last
		/// argument to Geometry.EllipsePointAlternate.
		/// </summary>
		private double _CornerExtent = 100;
		/// <summary>
		/// Sets or gets the outer edge corner ends between 100% (square corners) and 0% (smoothed corners), or -100% and 0%.
		/// </summary>
		public virtual double CornerExtent { get {return this._CornerExtent; } set { this._CornerExtent = value; } }

		/// <summary>
		/// Only the band path reads this, which is reached when the sweep is under 360 and
		/// InnerExtent is nonzero. Full circles and plain pies ignore it.
		/// </summary>
		private double _Expansion;
		/// <summary>
		/// Sets or gets the Extent of the outer edge of the wedge either positive or negative.
		/// </summary>
		
		public virtual double Expansion { get {return this._Expansion; } set { this._Expansion = value; Invalidate(); } }
		#endregion //Properties

		#region Methods

		#region Segment
		/// <summary>
		/// This method is used to segment the wedge into multiple wedges and return an array of wedges.
		/// </summary>
		/// <param name="segmentSpan"></param>
		/// <returns></returns>
		public virtual Wedge[] Segment(double segmentSpan)
		{
			// A span of 1 or more returns a single clone, and a span of zero or less returns null
			// rather than an empty array.
			if (segmentSpan >= 1)
			{
				return new Wedge[] { this.Clone() };
			}
			else if (segmentSpan <= 0)
			{
				return null;
			}

			// segmentSpan is a fraction of the total sweep. Each wedge covers that fraction, and
			// the next wedge starts twice as far on, which leaves equal gaps. For 0 to 90 degrees
			// with 0.25, the wedges cover 0 to 22.5 and 45 to 67.5, and the loop stops at 90. If
			// EndAngle is below StartAngle the loop never runs and the array is empty.
			double span = this.EndAngle - this.StartAngle;
			ArrayList arrayList = new ArrayList();

			for ( double intervalBegin = this.StartAngle; intervalBegin < this.EndAngle; intervalBegin += span * segmentSpan * 2)
			{
				Wedge wedge = new Wedge();
				wedge.StartAngle = intervalBegin;
				wedge.EndAngle = intervalBegin + span * segmentSpan;
				wedge.Bounds = this.Bounds;
				wedge.InnerExtent = this.InnerExtent;
				wedge.OuterExtent = this.OuterExtent;
				wedge.BrushElement = this.BrushElement;

				wedge.StrokeElement = this.StrokeElement;
				wedge.Key = this.Key;

				arrayList.Add( wedge );
			}
			return (Wedge[])arrayList.ToArray(typeof(Wedge ));
		}
		#endregion //Segment

		#region Clone
		/// <summary>
		/// Creates a copy of the current instance
		/// </summary>
		/// <returns></returns>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Creates a new instance of the together with all its settings from the current instance
		/// </summary>
		/// <returns></returns>
		public virtual Wedge Clone()
		{
			// BrushElement is duplicated through its own OnClone, while StrokeElement is assigned
			// directly.
			Wedge arc = new Wedge();
			if (this.BrushElement != null)
				arc.BrushElement = this.BrushElement.OnClone() as BrushElement;
			if (this.StrokeElement != null)
				arc.StrokeElement = this.StrokeElement;
			arc.Bounds = this.Bounds;
			arc.StartAngle = StartAngle;
			arc.EndAngle = EndAngle;
			arc.InnerExtent = this.InnerExtent;
			arc.OuterExtent = this.OuterExtent;
			arc.Expansion = this.Expansion;
			return arc;
		}
		#endregion //Clone

		#region Hittest
		public override bool HitTest(Point point)
		{
			bool retVal;
			// A fresh path is built for each test and disposed by the using block. No path, from
			// empty bounds or extents, means no hit.
			using (GraphicsPath p = this.GetGraphicsPath())
			{
				if (p != null)
					retVal = p.IsVisible(point);
				else return false;
			}
			return retVal;
		}
		#endregion //Hittest

		#region CornerSplineTension
		/// <summary>
		/// Defaults to 0.5 and sets the tension of the two corner curves. A value of zero or less
		/// makes the corners straight lines.
		/// </summary>
		private double _CornerSplineTension = 0.5;
		/// <summary>
		/// Gets or sets the tension defining the curvature of the corners
		/// </summary>
		public virtual double CornerSplineTension { get { return this._CornerSplineTension; } set { this._CornerSplineTension = value;Invalidate(); } }
		#endregion //CornerSplineTension


		#region GetGraphicsPath
		internal GraphicsPath GetGraphicsPath()
		{
			// Returns null rather than an empty path when Bounds or the outer rectangle has no
			// area, so callers must check for null.
			if ( this.Bounds.Width <= 0 || this.Bounds.Height <= 0)
				return null;

			GraphicsPath gpath = new GraphicsPath();

			RectangleF outer = Geometry.PercentOfBounds(this.Bounds, this.OuterExtent);

			if (outer.Width <= 0 || outer.Height <= 0 )
				return null;

			float startAngle = (float) this.StartAngle;
			float endAngle = (float)this.EndAngle;
			float sweepAngle = endAngle - startAngle;

			// A sweep of 360 or more becomes a closed shape rather than a pie. With no positive
			// InnerExtent it is a single ellipse; otherwise the inner and outer ellipses are added
			// as full arcs.
			if (this.EndAngle - this.StartAngle >= 360)
			{
				if (this.InnerExtent <= 0)
					gpath.AddEllipse(outer);
				else
				{
					RectangleF inner = Geometry.PercentOfBounds(this.Bounds, Math.Abs (this.InnerExtent));
					gpath.AddArc(inner, 0, 360);
					gpath.AddArc(outer, 0, 360);
				}
			}
			else if (this.InnerExtent == 0)
			{
				// With no inner extent the wedge is an ordinary pie whose sides run to the centre
				// of the outer rectangle.
				gpath.AddPie(outer.Left, outer.Top, outer.Width, outer.Height, startAngle, sweepAngle);
			}
			else
			{
				RectangleF fullbounds = new RectangleF(this.Bounds.X, this.Bounds.Y, this.Bounds.Width , this.Bounds.Height  );
				// A negative InnerExtent sizes the inner rectangle by its absolute value, and its
				// sign only changes the inner edge's direction further down. The rectangle is
				// rounded to whole units.
				RectangleF innerBounds = Geometry.PercentOfBounds(fullbounds, Math.Abs(this.InnerExtent));
				innerBounds = Rectangle.Round(innerBounds);

				double origInnerStartAngle = Geometry.DegreeToRadian(this.StartAngle);
				double origInnerEndAngle = Geometry.DegreeToRadian(this.EndAngle);

				double origInnerEccentricity = Geometry.Eccentricity(outer);

				PointF origOuterCenter = Geometry.CenterOf(outer);

				double origOuterYRadius = outer.Height / 2;

				double origInnerYRadius = innerBounds.Height / 2;

				// The offset reduces to PI * Expansion / 100 radians. Expansion 10 moves the inner
				// start 18 degrees earlier and the inner end 18 degrees later, and Expansion 0
				// leaves both angles unchanged.
				double newInnerStartAngle = origInnerStartAngle - (Math.PI * (100 + this.Expansion) / 100 - Math.PI);
				double newInnerEndAngle =  origInnerEndAngle + (Math.PI * (100 + this.Expansion) / 100 - Math.PI);

				PointF newInnerStartPoint = Geometry.EllipsePointAlternate(newInnerStartAngle, origInnerEccentricity, origOuterCenter, origInnerYRadius, 100);
				PointF newInnerEndPoint = Geometry.EllipsePointAlternate(newInnerEndAngle, origInnerEccentricity, origOuterCenter, origInnerYRadius, 100);

				RectangleF outermostStartBounds = outer;
				// The outer rectangle is moved by the vector from the expanded inner start point
				// to the outer centre. It is then shrunk by that vector on each side, so its width
				// drops by twice the horizontal distance. Its eccentricity and vertical radius
				// place the start corner point, and the end corner repeats this for the end point.
				SizeF outermostStartConvergence = new SizeF(origOuterCenter.X - newInnerStartPoint.X, origOuterCenter.Y - newInnerStartPoint.Y);
				outermostStartBounds.Offset(outermostStartConvergence.Width, outermostStartConvergence.Height);
				outermostStartBounds.Inflate(-Math.Abs(outermostStartConvergence.Width), -Math.Abs(outermostStartConvergence.Height));

				double outermostStartEccentricity = Geometry.Eccentricity(outermostStartBounds);
				float outermostStartYRadius = outermostStartBounds.Height / 2;

				RectangleF outermostEndBounds = outer;
				SizeF outermostEndConvergence = new SizeF(origOuterCenter.X - newInnerEndPoint.X, origOuterCenter.Y - newInnerEndPoint.Y);
				outermostEndBounds.Offset(outermostEndConvergence.Width, outermostEndConvergence.Height);
				outermostEndBounds.Inflate(-Math.Abs(outermostEndConvergence.Width), -Math.Abs(outermostEndConvergence.Height));

				double outermostEndEccentricity = Geometry.Eccentricity(outermostEndBounds);
				double outermostEndYRadius = outermostEndBounds.Height / 2;

				PointF innerStartPoint = Geometry.EllipsePointAlternate(origInnerStartAngle, outermostStartEccentricity, newInnerStartPoint, outermostStartYRadius, this.CornerExtent);
				PointF innerEndPoint = Geometry.EllipsePointAlternate(origInnerEndAngle, outermostEndEccentricity, newInnerEndPoint, outermostEndYRadius, this.CornerExtent);

				PointF origCircularStartPoint = Geometry.EllipsePointAlternate(origInnerStartAngle, origInnerEccentricity, origOuterCenter, origOuterYRadius, 100);
				PointF origCircularEndPoint = Geometry.EllipsePointAlternate(origInnerEndAngle, origInnerEccentricity, origOuterCenter, origOuterYRadius, 100);

				float originalArcStart = (float)Geometry.RadianToDegree(newInnerStartAngle);
				float originalArcEnd = (float)Geometry.RadianToDegree(newInnerEndAngle);

				float originalSweepAngle = originalArcEnd - originalArcStart;

				// Radial bar markers skip the corners. The path is the outer arc, then the inner
				// rectangle traced backwards over the expanded angles, then closed.
				if (this.Element is RadialGaugeBarMarker)
				{
					gpath.AddArc(outer, startAngle, sweepAngle);

					gpath.AddArc(innerBounds, originalArcEnd, -originalSweepAngle);
					gpath.CloseFigure();
					return gpath;
				}

				// From here the outline runs from the inner start to the start corner, along the
				// outer arc, then to the end corner and the inner end, and back along the inner
				// edge. The order of these additions fixes the shape.
				gpath.AddLine(newInnerStartPoint, innerStartPoint);

				PointF innerOuterStartPoint = Geometry.EllipsePointAlternate(origInnerStartAngle, outermostStartEccentricity, newInnerStartPoint, outermostStartYRadius, 100);
				PointF innerOuterEndPoint = Geometry.EllipsePointAlternate(origInnerEndAngle, outermostEndEccentricity, newInnerEndPoint, outermostEndYRadius, 100);

				// When the corner point equals the outer arc's start point, nothing is added.
				// Otherwise a three-point curve passes through the average of the corner point,
				// its CornerExtent-100 counterpart and the arc start.
				if (innerStartPoint != origCircularStartPoint)
				{
					if (this.CornerSplineTension > 0)
					{
						gpath.AddCurve(
						new PointF[] { 
						innerStartPoint, 
						new PointF((innerStartPoint.X + innerOuterStartPoint.X + origCircularStartPoint.X) / 3, (innerStartPoint.Y + innerOuterStartPoint.Y + origCircularStartPoint.Y) / 3),
						origCircularStartPoint 
					}, (float)this.CornerSplineTension);
					}
					else
						gpath.AddLine(innerStartPoint, origCircularStartPoint);
				}

				gpath.AddArc(outer, startAngle, sweepAngle);

				if (innerEndPoint != origCircularEndPoint)
				{
					if (this.CornerSplineTension > 0)
					{
						gpath.AddCurve(
						new PointF[] { origCircularEndPoint,
						new PointF((innerEndPoint.X + innerOuterEndPoint.X + origCircularEndPoint.X) / 3, (innerEndPoint.Y + innerOuterEndPoint.Y + origCircularEndPoint.Y) / 3),
						innerEndPoint 
					}, (float)this.CornerSplineTension);
					}
					else
						gpath.AddLine(origCircularEndPoint, innerEndPoint);
				}
				gpath.AddLine(innerEndPoint, newInnerEndPoint);

				PointF[] innerArcCurve;
				// A positive InnerExtent traces the inner edge backwards against the sweep, and a
				// negative one goes the long way round with 360 minus the sweep. A null result,
				// for less than two degrees, leaves CloseFigure to join the ends with a straight
				// line.
				if (this.InnerExtent > 0)
				{
					innerArcCurve = ArcToCurve(newInnerEndPoint, newInnerStartPoint, innerBounds, originalArcEnd, -originalSweepAngle);
				}
				else
				{
					innerArcCurve = ArcToCurve(newInnerEndPoint, newInnerStartPoint, innerBounds, originalArcEnd, 360 - originalSweepAngle);
				}
				if (innerArcCurve != null)
					gpath.AddCurve(innerArcCurve, .5f);
				gpath.CloseFigure();
			}
			return gpath;
		}

		private PointF[] ArcToCurve(PointF startPoint, PointF endPoint, RectangleF bounds, float startAngle, float sweepAngle)
		{
			// The step is one degree, so the count is the whole number of degrees in the sweep. A
			// sweep of 90 gives 90 points: the given start and end, plus 88 computed one degree
			// apart in the direction of sweepAngle.
			int segments = (int)Math.Floor(Math.Abs(Geometry.DegreeToRadian(sweepAngle)) / (Math.PI / 180));

			if (segments <= 1)
				return null;

			PointF[] curveSegments = new PointF[segments];
			curveSegments[0] = startPoint;
			curveSegments[curveSegments.Length - 1] = endPoint;


			double theta = Geometry.DegreeToRadian(startAngle);
			double eccentricity = Geometry.Eccentricity(bounds);
			double yRadius = bounds.Height / 2d;
			PointF center = Geometry.CenterOf(bounds);

			for (int i = 1; i < curveSegments.Length - 1; i++)
			{
				double newTheta = theta + (Math.PI / 180) * (i * Math.Sign(sweepAngle));
				curveSegments[i] = Geometry.EllipsePointAlternate(newTheta, eccentricity, center, yRadius, 100);
			}

			return curveSegments;
		}
		#endregion //GetGraphicsPath
		#endregion //Methods
	}
}
