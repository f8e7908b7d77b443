/*
 * Declares the drawing operations a concrete renderer must supply for each gauge primitive. It
 * also holds static checks that points, sizes and rectangles fit inside a fixed coordinate range.
 * The checks nest: a rectangle is tested as a point plus a size, integer types are converted to
 * float and passed to the float overloads, and an array passes only when each element passes.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using Infragistics.UltraGauge.Resources;
namespace Infragistics.UltraGauge.Resources.Render
{
	/// <summary>
	/// Base Renderer for all gauge elements
	/// </summary>
	internal abstract class RendererBase
	{
		#region Rendering
		protected abstract void Draw(Box box);
		protected abstract void Draw(Ellipse ellipse);
		protected abstract void Draw(Wedge wedge);
		protected abstract void Draw(Line line);
		protected abstract void Draw(Polygon polygon);
		protected abstract void Draw(Text text);
		protected abstract void Draw(Arc arc);
		protected abstract void Draw(Path path);
		protected abstract void Apply(GraphicsContext graphicsContext);
		#endregion //Rendering

		#region Validation
		internal static bool Validate(Point point)
		{
			// Both coordinates must lie strictly between MIN_UNIT and MAX_UNIT, so a value equal
			// to either limit fails.
			return (point.X > MIN_UNIT && point.X < MAX_UNIT && point.Y > MIN_UNIT && point.Y < MAX_UNIT);
		}

		internal static bool Validate(PointF point)
		{
			return (point.X > (float)MIN_UNIT && point.X < (float)MAX_UNIT && point.Y > (float)MIN_UNIT && point.Y < (float)MAX_UNIT);
		}

		internal static bool Validate(Size size)
		{
			return Validate(new SizeF((float)size.Width, (float)size.Height));
		}

		internal static bool Validate(SizeF size)
		{
			// Width and height must be strictly positive and below MAX_UNIT, so a zero-sized or
			// negative-sized area fails.
			return size.Height > 0 && size.Height < MAX_UNIT && size.Width > 0 && size.Width < MAX_UNIT;
		}

		internal static bool Validate(Point[] points)
		{
			// A null array fails, while an empty array passes because retVal starts true. The loop
			// does not stop early, so every element is visited even after a failure.
			if (points == null)
				return false;
			bool retVal = true;
			foreach (Point point in points)
				retVal &= Validate(point);
			return retVal;
		}

		internal static bool Validate(PointF[] points)
		{
			if (points == null)
				return false;
			bool retVal = true;
			foreach (PointF point in points)
				retVal &= Validate(point);
			return retVal;
		}

		internal static bool Validate(Rectangle bounds)
		{
			return Validate(new RectangleF(bounds.Left, bounds.Top, bounds.Width, bounds.Height));
		}

		internal static bool Validate(RectangleF bounds)
		{
			return Validate(bounds.Location) && Validate(bounds.Size);
		}
		#endregion //Validation

		#region Constants
		private const int MAX_UNIT = 1073741951;
		private const int MIN_UNIT = -MAX_UNIT;
		#endregion //Constants
	}
}
