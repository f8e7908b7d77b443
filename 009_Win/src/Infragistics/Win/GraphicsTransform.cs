/*
 * Saves a Graphics object's transform matrix and rendering origin so they can be put back later,
 * and offers static helpers that translate or rotate a Graphics and map points or rectangles
 * through its transform. Instances come from the factory methods. Calling Dispose restores the
 * saved state only when that was requested, and then disposes the saved matrix. The static helpers
 * read the transform, change it, assign it back and dispose the matrix they read.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace Infragistics.Win
{
	/// <summary>
	/// Caches the transform and rendering origin of a Graphics object.
	/// </summary>
	internal class GraphicsTransform : IDisposable
	{
		private	Graphics	graphics;
		private	Point		renderingOrigin;
		private	bool		restoreTransformInfoOnDispose;
		private Matrix		transform;

		private GraphicsTransform(Graphics graphics, bool restoreTransformInfoOnDispose)
		{
			this.graphics = graphics;
			// Captured once at construction, so later changes to the Graphics do not alter what
			// gets restored.
			this.renderingOrigin = graphics.RenderingOrigin;
			this.restoreTransformInfoOnDispose = restoreTransformInfoOnDispose;
			this.transform = graphics.Transform;
		}

		~GraphicsTransform()
		{
			this.Dispose(false);
		}


		public static GraphicsTransform CacheGraphicsTransform(Graphics graphics)
		{
			return CacheGraphicsTransform(graphics, false);
		}

		public static GraphicsTransform CacheGraphicsTransform(Graphics graphics, bool restoreTransformInfoOnDispose)
		{
			return new GraphicsTransform(graphics, restoreTransformInfoOnDispose);
		}

		private void Dispose(bool disposing)
		{
			// The finalizer path skips touching the Graphics and only releases the saved matrix.
			if (disposing && this.restoreTransformInfoOnDispose)
			{
				this.RestoreGraphicsTransform();
			}

			// After this the saved matrix is gone, so the instance TransformRectangle must not be
			// called.
			this.transform.Dispose();
		}
		
		public static void TranslateGraphics(Graphics grfx, int xOffset, int yOffset)
		{
			TranslateGraphics(grfx, xOffset, yOffset, MatrixOrder.Prepend);
		}

		public static void TranslateGraphics(Graphics grfx, int xOffset, int yOffset, MatrixOrder order)
		{
			Matrix trans = grfx.Transform;
			// Prepend applies the offset in local coordinates before the existing transform.
			trans.Translate(xOffset, yOffset, order);
			grfx.Transform = trans;
			trans.Dispose();

			Point origOrigin = grfx.RenderingOrigin;
			// The rendering origin moves by the same offset, which keeps hatch and dither patterns
			// aligned with the translated drawing.
			origOrigin.Offset(xOffset, yOffset);
			grfx.RenderingOrigin = origOrigin;
		}

		private void RestoreGraphicsTransform()
		{
			this.graphics.RenderingOrigin = this.renderingOrigin;
			this.graphics.Transform = this.transform;
		}

        #region RotateGraphicsAt

		public static void RotateGraphicsAt(Graphics grfx, float angle, PointF point)
		{
			Matrix trans = grfx.Transform;
			trans.RotateAt(angle, point, MatrixOrder.Prepend);
			grfx.Transform = trans;
			trans.Dispose();
		}

        #endregion RotateGraphicsAt

        #region TransformPoint

        public static void TransformPoint(Graphics graphics, ref Point location)
        {
            // A zero-size rectangle makes both mapped corners the same point, so its location is
            // the mapped point.
            Rectangle tempRect = new Rectangle(location, Size.Empty);
            TransformRectangle(graphics, ref tempRect);

            location = tempRect.Location;
        }

        #endregion TransformPoint

        #region TransformRectangle
        public static void TransformRectangle(Graphics graphics, ref Rectangle rect)
        {
            Matrix transform = graphics.Transform;

            try
            {
                TransformRectangleHelper(transform, ref rect);
            }
            finally
            {
                // Disposed in finally so the matrix is released even if mapping throws.
                transform.Dispose();
            }
        }

		public void TransformRectangle(ref Rectangle rect)
		{
			TransformRectangleHelper(this.transform, ref rect);
		}

		private static void TransformRectangleHelper(Matrix transform, ref Rectangle rect)
		{
			// Only two corners are mapped. For example, a translation of (10,5) maps rectangle
			// (0,0,20,20) to (10,5,20,20).
			Point[] points = new Point[] { rect.Location, new Point(rect.Right, rect.Bottom) };

			transform.TransformPoints(points);

			rect = Rectangle.FromLTRB(points[0].X, points[0].Y, points[1].X, points[1].Y);
		}
        #endregion TransformRectangle

        #region IDisposable Members

        public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

	}
}
