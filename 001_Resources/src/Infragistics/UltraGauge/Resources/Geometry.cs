using System;
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Handles calculations relevent to geometry and creates values
	/// that can be used for other calculations or drawing.
	/// </summary>
	public class Geometry
	{
		/// <summary>
		/// This value can be used to multiply a value in degrees by to convert it to radians.
		/// </summary>
		public const double DegreeAsRadian = 0.017453292519943295;

		/// <summary>
		/// This value can be used to multiply a value in radians by to convert it to degrees.
		/// </summary>
		public const double RadianAsDegree = 57.29577951308232;

		private Geometry() {}

		/// <summary>
		/// Converts localized coordinates within a bounding rectangle to screen coordinates based on offset
		/// within a bound rectangle.
		/// </summary>
		/// <param name="sourceBounds">Bounds of the container that holds the element requesting localized coodinates</param>
		/// <param name="percentBounds">The localized bounds</param>
		/// <returns>Resolved screen coordinates</returns>
		public static Rectangle ResolvePixelBounds(Rectangle sourceBounds, Rectangle percentBounds)
		{
			return Rectangle.Round(ResolvePixelBounds(
				new RectangleF(sourceBounds.Left,sourceBounds.Top,sourceBounds.Width,sourceBounds.Height),
				new RectangleF(percentBounds.Left,percentBounds.Top,percentBounds.Width,percentBounds.Height)));
		}

		/// <summary>
		/// Converts localized coordinates within a bounding rectangle to screen coordinates based on offset
		/// within a bound rectangle.
		/// </summary>
		/// <param name="sourceBounds">Bounds of the container that holds the element requesting localized coodinates</param>
		/// <param name="percentBounds">The localized bounds</param>
		/// <returns>Resolved screen coordinates</returns>
		public static RectangleF ResolvePixelBounds(RectangleF sourceBounds, RectangleF percentBounds)
		{
			return new RectangleF(sourceBounds.Left + sourceBounds.Width  * (percentBounds.Left * 0.01f),
				sourceBounds.Top + sourceBounds.Height * (percentBounds.Top * 0.01f),
				sourceBounds.Width  * (percentBounds.Width * 0.01f),
				sourceBounds.Height * (percentBounds.Height * 0.01f));
		}

		/// <summary>
		/// Converts angular coordinstes in 6ixel Space to cartesian coordinates in Pixel Space
		/// </summary>
		/// <param name="center">Center of the circle to calculate coords for</param>
		/// <param name="radius">Radius of the circle to calculate coords for</param>
		/// <param name="theta">Radians coorponding to angular position in 6ixel Space</param>
		/// <returns>Cartesian coordinates of given angular coordinate</returns>
		public static PointF AngularToCartesian(PointF center, double radius, double theta)
		{
			float x = (float)(center.X + (radius * Math.Cos(theta)));
			float y = (float)(center.Y + (radius * Math.Sin(theta)));
			return new PointF(x,y);
		}

		/// <summary>
		/// Converts angular coordinstes in 6ixel Space to cartesian coordinates in Pixel Space
		/// </summary>
		/// <param name="center">Center of the circle to calculate coords for</param>
		/// <param name="radius">Radius of the circle to calculate coords for</param>
		/// <param name="theta">Radians coorponding to angular position in 6ixel Space</param>
		/// <returns>Cartesian coordinates of given angular coordinate</returns>
		public static Point AngularToCartesian(Point center, double radius, double theta)
		{
			return Point.Round(AngularToCartesian(new PointF(center.X, center.Y), radius, theta));
		}

		/// <summary>
		/// Converts degree measurement to a theta in radians
		/// </summary>
		/// <param name="degree">Degree measure</param>
		/// <returns>Radians coorsponding to given degree value</returns>
		public static double DegreeToRadian(double degree)
		{
			return degree * DegreeAsRadian;
		}

		/// <summary>
		/// Converts theta in radians to degree measure
		/// </summary>
		/// <param name="theta">Radian theta</param>
		/// <returns>Degree measure that corresponds to given theta</returns>
		public static double RadianToDegree(double theta)
		{
			return theta * RadianAsDegree;
		}

		/// <summary>
		/// Returns average of two 6ixel pointers
		/// </summary>
		/// <param name="p1">First point</param>
		/// <param name="p2">Second point</param>
		/// <returns>Average of given points</returns>
		public static PointF Average(PointF p1, PointF p2)
		{
			return new PointF((p1.X + p2.X) / 2, (p1.Y + p2.Y ) / 2);
		}

		/// <summary>
		/// Returns average of two 6ixel pointers
		/// </summary>
		/// <param name="p1">First point</param>
		/// <param name="p2">Second point</param>
		/// <returns>Average of given points</returns>
		public static Point Average(Point p1, Point p2)
		{
			return Point.Round(Average(new PointF(p1.X, p1.Y), new PointF(p2.X, p2.Y)));
		}
		
		/// <summary>
		/// Returns a rectangle that has the same center as the given rectangle, 
		/// but its size is reduced (positive extent) or increased (negative extent)
		/// by given percent.
		/// </summary>
		public static Rectangle PercentOfBounds(Rectangle bounds, double extent)
		{
			return Rectangle.Round(PercentOfBounds(new RectangleF(bounds.Left, bounds.Top, bounds.Width, bounds.Height), extent));
		}

		/// <summary>
		/// Returns a rectangle that has the same center as the given rectangle, 
		/// but its size is reduced (positive extent) or increased (negative extent)
		/// by given percent.
		/// </summary>
		public static RectangleF PercentOfBounds(RectangleF bounds, double extent)
		{
			float xCenter = bounds.Left + bounds.Width / 2;
			float yCenter = bounds.Top  + bounds.Height / 2;

			float percent = (float)extent / 100;
			float width = bounds.Width  * percent;
			float height = bounds.Height * percent;

			float left = xCenter - width / 2;
			float top  = yCenter - height / 2;

			return new RectangleF(left,top,width,height);
		}

		/// <summary>
		/// Gets cartesian center point of given rectangle
		/// </summary>
		/// <param name="bounds">Rectangle to find center of</param>
		/// <returns>Cartesian center of given rectangle</returns>
		public static PointF CenterOf(RectangleF bounds)
		{
			return new PointF(bounds.Left + bounds.Width / 2,
				bounds.Top + bounds.Height / 2);
		}

		/// <summary>
		/// Gets cartesian center point of given rectangle
		/// </summary>
		/// <param name="bounds">Rectangle to find center of</param>
		/// <returns>Cartesian center of given rectangle</returns>
		public static Point CenterOf(Rectangle bounds)
		{
			return Point.Round(CenterOf(new RectangleF(bounds.Left, bounds.Top, bounds.Width, bounds.Height)));
		}

		/// <summary>
		/// Returns Point on Ellipse based on its defined bounds and angular position.
		/// </summary>
		/// <param name="theta">Angular position on ellipse</param>
		/// <param name="ellipseBounds">Bounds of ellipse</param>
		/// <returns>Cartesian point on defiend ellipse</returns>
		public static PointF PointOnEllipse(double theta, RectangleF ellipseBounds)
		{
			PointF center = Geometry.CenterOf(ellipseBounds);

			return new PointF(
				center.X + (ellipseBounds.Width  / 2) * (float)Math.Cos(theta),
				center.Y + (ellipseBounds.Height / 2) * (float)Math.Sin(theta));
		}

		/// <summary>
		/// Returns Point on Ellipse based on its defined bounds and angular position.
		/// </summary>
		/// <param name="theta">Angular position on ellipse</param>
		/// <param name="ellipseBounds">Bounds of ellipse</param>
		/// <returns>Cartesian point on defiend ellipse</returns>
		public static Point PointOnEllipse(double theta, Rectangle ellipseBounds)
		{
			return Point.Round(PointOnEllipse(theta, new RectangleF(ellipseBounds.Left, ellipseBounds.Top, ellipseBounds.Width, ellipseBounds.Height)));
		}

		/// <summary>
		/// Gets slope from line defined with 2 points
		/// </summary>
		/// <param name="p1">First point</param>
		/// <param name="p2">Second point</param>
		/// <returns>Slope of that line</returns>
		public static double Slope(PointF p1, PointF p2)
		{
			return (p2.Y - p1.Y)/(p2.X-p1.X);
		}

		/// <summary>
		/// Gets slope from line defined with 2 points
		/// </summary>
		/// <param name="p1">First point</param>
		/// <param name="p2">Second point</param>
		/// <returns>Slope of that line</returns>
		public static double Slope(Point p1, Point p2)
		{
			return Slope(new PointF(p1.X, p1.Y), new PointF(p2.X, p2.Y));
		}

		/// <summary>
		/// Resolve angular theta from Pixel point given center point on cartesian plane in context of the dial
		/// </summary>
		/// <remarks>
		///	As you can see, based on the slope and the arctan calculation, 
		///	a tacent line is found on the graph based on the slope and 
		///	arc tangens. The code then accounts for position based on 90
		///	degree breaks and also accounts for perpendicular lineshapes 
		///	by inverted their arctan reverse calculation.
		/// </remarks>
		/// <param name="point">Point to calculate angle from</param>
		/// <param name="center">Cartesian cneter point of circle created by dial</param>
		/// <param name="radius">Radius of dial that holds the point and dial</param>
		/// <param name="invertPerpendicular">Inverts the cacluation if the point is at 90, 180, 270 or 360</param>
		/// <returns>Angular position of point in radians</returns>
		public static double AngularToCartesianReverse(PointF point, PointF center, double radius, bool invertPerpendicular)
		{
			if(invertPerpendicular)
				return Math.Atan((point.X - center.X)/(point.Y - center.Y));
			else
				return Math.Atan((point.Y - center.Y)/(point.X - center.X));
		}

		/// <summary>
		/// Resolve angular theta from Pixel point given center point on cartesian plane in context of the dial
		/// </summary>
		/// <remarks>
		///	As you can see, based on the slope and the arctan calculation, 
		///	a tacent line is found on the graph based on the slope and 
		///	arc tangens. The code then accounts for position based on 90
		///	degree breaks and also accounts for perpendicular lineshapes 
		///	by inverted their arctan reverse calculation.
		/// </remarks>
		/// <param name="point">Point to calculate angle from</param>
		/// <param name="center">Cartesian cneter point of circle created by dial</param>
		/// <param name="radius">Radius of dial that holds the point and dial</param>
		/// <param name="invertPerpendicular">Inverts the cacluation if the point is at 90, 180, 270 or 360</param>
		/// <returns>Angular position of point in radians</returns>
		public static double AngularToCartesianReverse(Point point, Point center, double radius, bool invertPerpendicular)
		{
			return AngularToCartesianReverse(new PointF(point.X, point.Y), new PointF(center.X, center.Y), radius, invertPerpendicular);
		}

		/// <summary>
		/// Returns angle from given slope
		/// </summary>
		public static double AngleFromSlope(double slope)
		{
			return Math.Atan(slope);
		}
		
		/// <summary>
		/// Returns point on ellipse for alternate coordinate system
		/// </summary>
		public static Point EllipsePointAlternate(double theta, double eccentricity, Point center, double halfHeight, double extent)
		{
			return Point.Round(EllipsePointAlternate(theta, eccentricity, new PointF(center.X, center.Y), halfHeight, extent));
		}

		/// <summary>
		/// Returns point on ellipse for alternate coordinate system
		/// </summary>
		public static PointF EllipsePointAlternate(double theta, double eccentricity, PointF center, double halfHeight, double extent)
		{
			double k = Math.Cos(theta),
				l = Math.Sin(theta),
				r = Math.Sqrt(halfHeight * halfHeight / (1 - eccentricity * Math.Pow(k, 2)));

			r *= extent / 100;

			return new PointF((float)(r * k + center.X),(float)(r * l + center.Y));
		}

        /// <summary>
        /// Adjusts the measured angle to be between 0 and 360.
        /// </summary>
		/// <param name="angle">Angle measured in degrees</param>
		/// <returns>Adjusted angle</returns>
        public static double SimplifyAngle( double angle )
        {
            if (double.IsInfinity(angle) || double.IsNaN(angle))
                return angle;

            while (angle >= 360) 
                angle -= 360;

            while (angle < 0) 
                angle += 360;

            return angle;
        }

		/// <summary>
		/// Calculates eccentricity of ellipse
		/// </summary>
		public static double Eccentricity(RectangleF bounds)
		{
			return 1 - Math.Pow(bounds.Height / 2, 2) / Math.Pow(bounds.Width  /2, 2);
		}

		/// <summary>
		/// Calculates eccentricity of ellipse
		/// </summary>
		public static double Eccentricity(Rectangle bounds)
		{
			return Eccentricity(new RectangleF(bounds.Left, bounds.Top, bounds.Width, bounds.Height));
		}

		/// <summary>
		/// Calculates the scale of width and height of given size object
		/// </summary>
		/// <param name="size">Size object to be scaled</param>
		/// <param name="multiple">Value to multiply bounds height and width by</param>
		/// <returns>Original size inflated</returns>
		public static SizeF Inflate(SizeF size, float multiple)
		{
			return new SizeF(size.Width * multiple, size.Height * multiple);
		}

		/// <summary>
		/// Finds a point on the line given by starting and beginning point witht hte given
		/// extent.Precedence is given to openingPoint, then to closingPoint. Based upon the line
		/// defined by start and end points, later used to find the ancgular point when
		/// given new top and bottom of container.
		/// </summary>
		/// <param name="start">Cartesian starting point of line</param>
		/// <param name="end">Cartesian ending point of line</param>
		/// <param name="extent">Distance from startingpoint</param>
		/// <returns>Cartesian point where given extent ends</returns>
		public static PointF PointOnLine(PointF start, PointF end, double extent)
		{
			double xDist = end.X - start.X, yDist = end.Y - start.Y;
			return new PointF((float)(start.X + (xDist * (extent / 100))), (float)(start.Y + (yDist * (extent / 100))));
		}

		/// <summary>
		/// Gets the length of the line segment
		/// </summary>
		/// <param name="p1">First point</param>
		/// <param name="p2">Second point</param>
		/// <returns>Length of line</returns>
		public static double Distance(PointF p1, PointF p2)
		{
			return Math.Sqrt(Math.Pow(p2.X - p1.X, 2) + Math.Pow(p2.Y - p1.Y, 2));
		}

		/// <summary>
		/// Returns bounds fit for cartesian plane with same top, bottom bounds as source if width = height or top = right = bottom = left of source bounds
		/// reduced by a half of the width or height difference. Caller should FIT individual objects onto the cartesian space in order to get an
		/// accurate simmulation because bounds differences are always preserved!
		/// </summary>
		public static Rectangle ConstrainToSquareBounds(Rectangle sourceRect)
		{
			int widthDiff = sourceRect.Width - sourceRect.Height;

			if(widthDiff > 0) // width is greater than height, center horizontally
				return new Rectangle(sourceRect.Left + widthDiff / 2, sourceRect.Top, sourceRect.Width - widthDiff, sourceRect.Height);
			else
				return new Rectangle(sourceRect.Left, sourceRect.Top - widthDiff / 2, sourceRect.Width, sourceRect.Height + widthDiff);
		}
	}

	internal class MathUtil
	{
		private MathUtil() {}
		/// <summary>
		/// Returns whichever value is smaller
		/// </summary>
		/// <param name="val1">value 1</param>
		/// <param name="val2">value 2</param>
		/// <returns>value 1 or value 2</returns>
		public static System.DateTime Min(System.DateTime val1, System.DateTime val2)
		{
			return val1 < val2 ? val1 : val2;
		}

		/// <summary>
		/// Returns whichever value is larger
		/// </summary>
		/// <param name="val1">value 1</param>
		/// <param name="val2">value 2</param>
		/// <returns>value 1 or value 2</returns>
		public static System.DateTime Max(System.DateTime val1, System.DateTime val2)
		{
			return val1 > val2 ? val1 : val2;
		}

		/// <summary>
		/// Trims value of integer to within a range of given minimum and maximum values
		/// </summary>
		/// <param name="value">Value to be trimmed</param>
		/// <param name="minValue">Minimum value to trim value to</param>
		/// <param name="maxValue">Maximum value to trim value to</param>
		/// <returns>Trimmed value</returns>
		public static int Trim(int value, int minValue, int maxValue)
		{
			return Math.Min(Math.Max(value, minValue), maxValue);
		}

		/// <summary>
		/// Calculates the percent of value based on its min and max values
		/// </summary>
		/// <param name="value">Actual value</param>
		/// <param name="minValue">minimum value</param>
		/// <param name="maxValue">Maximum value</param>
		/// <returns>A value between 0 and 1</returns>
		public static double AsFraction(double value, double minValue, double maxValue)
		{
			return (value - minValue) / (maxValue - minValue);
		}

		/// <summary>
		/// Rounds a value to the nearest incriment of precision
		/// </summary>
		/// <example>
		///	Now, for example, when you have an interval set on the scale between major ticks
		///	e.g. 50 - 100 (50 interval), sometimes a value that is in between the 50 - 100
		///	marker would still be displayed as though it's at that mark. On the pointer,
		///	the pointer's value is set as the mouse moves along the ticks. The ComputeValue
		///	function rounds up to the nearest "closest" tick mark, mainly because it
		///	was calculating the remainder and that was keeping the pointer from being
		///	shifted. So, if you have a scale between 0 - 200 with intervals of 50,
		///	a value of 76 in the pointer, for example, would still represent the mark at 50,
		///	because when computing the value at 76, the code rounds to the nearest value
		///	by multiple of the Interval. To visually see this, you can pad the ticks by something 
		///	like: this.ulGauge.Elements.FullName["Vertical Scale 1.Indicator 1" + "max"].Padding = new System.Drawing.Size(-30,-30); 
		/// </example>
		/// <param name="value">Value to round</param>
		/// <param name="precision">Amount the value represents</param>
		/// <returns>Value rounded to the nearest interval</returns>
		public static double Round(double value, double precision)
		{
			return value == 0  ? 0 : precision * Math.Round(value / precision);
		}

		/// <summary>
		/// Based on the type of object which may be double but marshalled as object, we need to return the value to client as
		/// double unless it is a date or an invalid value
		/// </summary>
		public static double GetDouble(object value)
		{
			if (value == null ||
				value is DateTime)
				return double.NaN;

			double result;
			string str = value as string;
			if (str != null)
			{
				Double.TryParse(str, System.Globalization.NumberStyles.Any, null, out result);
				return result;
			}

			if (value is System.IConvertible)
			{
				try
				{
					return Convert.ToDouble(value);
				}
				catch (InvalidCastException)
				{
				}
				catch (FormatException)
				{
				}
			}

			// Give the ToString a shot
			result = double.NaN;
			Double.TryParse(value.ToString(), System.Globalization.NumberStyles.Any, null, out result);
			return result;
		}

		/// <summary>
		/// Determines if a value is between given uppper and lower bounds
		/// </summary>
		/// <param name="value">Value to test</param>
		/// <param name="lowerBound">Lower bounds for value</param>
		/// <param name="upperBound">Upper bounds for value</param>
		/// <returns>True if value is inside given bounds</returns>
		public static bool Between(double value, double lowerBound, double upperBound)
		{
			return value > lowerBound && value < upperBound ||
				value < lowerBound && value > upperBound;
		}

		/// <summary>
		/// Determines if a value is between given uppper and lower bounds exclusing bounds
		/// </summary>
		/// <param name="value">Value to test</param>
		/// <param name="lowerBound">Lower bounds for value</param>
		/// <param name="upperBound">Upper bounds for value</param>
		/// <returns>True if value is inside given bounds</returns>
		public static bool BetweenOrEqualTo(double value, double lowerBound, double upperBound)
		{
			return Between(value, lowerBound, upperBound) || value == lowerBound || value == upperBound;
		}

		internal static bool ScalarValueCompare(object valueA, object valueB)
		{
			return valueA == valueB || MathUtil.GetDouble(valueA) == MathUtil.GetDouble(valueB);
		}
	}
}
