/*
 * Draws a scene of gauge primitives onto a GDI+ Graphics surface. Render stores the surface in a
 * private property, locks it and walks the scene in order. Each shape goes to its own Draw
 * overload, and each GraphicsContext entry changes clip or smoothing for the primitives after it.
 * If the gauge's design interaction has selected one of the drawn elements, that primitive gets a
 * red dashed outline on top. Shapes fill and stroke through FillPath, which clips, scales, offsets
 * and rotates the path itself by the brush element's relative settings, then undoes these steps in
 * reverse order.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using Infragistics.Win.UltraWinGauge;
using Resources = Infragistics.UltraGauge.Resources;

namespace Infragistics.UltraGauge.Resources.Render
{
	internal sealed class GraphicsRenderer : RendererBase
	{
		#region Graphics

		/// <summary>
		/// Set only for the length of a Render call and cleared after it, so the Draw overloads and
		/// Apply are usable only while Render is running.
		/// </summary>
		private Graphics _Graphics = null;
        private Graphics Graphics
		{
			set { _Graphics = value; }
			get { return _Graphics; }
		}

		#endregion Graphics

		#region Render

		/// <summary>
		/// Primitives are drawn in collection order, so later ones paint over earlier ones, and a
		/// GraphicsContext entry affects only the primitives that follow it.
		/// </summary>
		public void Render(PrimitiveCollection scene, System.Drawing.Graphics graphics)
		{
			Graphics = graphics;

			// Locking the surface serializes renders that share the same Graphics object.
			lock (Graphics)
			{
				#region UltraGauge and SelectedPrimitive

				// The as-cast yields null when the component is not an UltraGauge, and in that
				// case no selection outline is drawn.
				Infragistics.Win.UltraWinGauge.UltraGauge ultraGauge = scene.GaugeComponent as Infragistics.Win.UltraWinGauge.UltraGauge;
				Primitive selectedPrimitive = null;

				#endregion UltraGauge and SelectedPrimitive

				#region Render Scene

				foreach (Primitive primitive in scene)
				{
					// Each match overwrites selectedPrimitive, so if several primitives belong to
					// the selected element, the last one in the scene is outlined.
					if (primitive.Element != null && ultraGauge != null)
						if (ultraGauge.DesignInteraction.SelectedObject != null && ultraGauge.DesignInteraction.SelectedObject == primitive.Element)
							selectedPrimitive = primitive;

					// Primitives of any type not tested here are skipped without drawing.
					if (primitive is Box)
						Draw((Box)primitive);
					else if (primitive is Ellipse)
						Draw((Ellipse)primitive);
					else if (primitive is Wedge)
						Draw((Wedge)primitive);
					else if (primitive is Line)
						Draw((Line)primitive);
					else if (primitive is Polygon)
						Draw((Polygon)primitive);
					else if (primitive is Text)
						Draw((Text)primitive);
					else if (primitive is Arc)
						Draw((Arc)primitive);
					else if (primitive is Path)
						Draw((Path)primitive);
					else if (primitive is GraphicsContext)
						Apply((GraphicsContext)primitive);
				}

				#endregion Render Scene

				#region Show Design-Time Selection

				// The outline is drawn after the whole scene, so it stays on top of every
				// primitive.
				if (selectedPrimitive != null)
				{
					// An OverflowException during outline drawing abandons only the outline; the
					// scene itself is already painted.
					try
					{
						SmoothingMode previousSmoothingMode = Graphics.SmoothingMode;

						// With smoothing off, the one-pixel dashed outline falls on whole pixels
						// instead of being anti-aliased.
						Graphics.SmoothingMode = SmoothingMode.None;

						using (Pen pen = new Pen(Color.Red))
						{
							pen.Alignment = PenAlignment.Inset;
							pen.DashStyle = DashStyle.Dash;

							if (selectedPrimitive is Box)
							{
								GraphicsPath graphicsPath = ((Box)selectedPrimitive).GetGraphicsPath();

								if (graphicsPath != null)
								{
									// A box outline is its path bounds intersected with the clip
									// shrunk by one pixel on each side, so it stays inside the
									// visible area. Example: clip 0,0,200,100 becomes 1,1,198,98;
									// box bounds -10,-10,50,50 give an outline of 1,1,39,39.
									Rectangle rectangle = Rectangle.Truncate(graphicsPath.GetBounds());

									rectangle.Intersect(Rectangle.Inflate(Rectangle.Truncate(Graphics.ClipBounds), -1, -1));

									Graphics.DrawRectangle(pen, rectangle);
								}
							}
							else if (selectedPrimitive is Ellipse)
							{
								Rectangle rectangle = ((Ellipse)selectedPrimitive).Bounds;

								if (Validate(rectangle))
									Graphics.DrawRectangle(pen, rectangle);
							}
							else if (selectedPrimitive is Wedge)
							{
								GraphicsPath path = ((Wedge)selectedPrimitive).GetGraphicsPath();

								if (path != null)
								{
									// For a wedge, only the top edge is clamped to the clip.
									// Example: bounds Y -5, height 40, clip top 0 gives height 40
									// - (0 - -5) = 35 at Y 0.
									Rectangle rect = Rectangle.Round(path.GetBounds());

									if (rect.Top < Graphics.ClipBounds.Top)
									{
										int height = rect.Height - ((int)Graphics.ClipBounds.Top - rect.Top);
										rect = new Rectangle(rect.X, (int)Graphics.ClipBounds.Top, rect.Width, height);
									}

									Graphics.DrawRectangle(pen, rect);
								}
							}
							else if (selectedPrimitive is Line)
							{

							}
							else if (selectedPrimitive is Polygon)
							{
								// A polygon outline is the bounds of a temporary path built from
								// its points.
								using (GraphicsPath path = new GraphicsPath())
								{
									path.AddPolygon(((Polygon)selectedPrimitive).Points);

									Graphics.DrawRectangle(pen, Rectangle.Round(path.GetBounds()));
								}
							}
							else if (selectedPrimitive is Text)
							{
								Graphics.DrawRectangle(pen, ((Text)selectedPrimitive).Bounds);
							}
							else if (selectedPrimitive is Arc)
							{
								GraphicsPath path = ((Arc)selectedPrimitive).GetGraphicsPath();

								if (path != null)
								{
									// The arc's bounds are cut to the clip. An edge lying exactly
									// on the clip's right or bottom is pulled in one pixel,
									// because DrawRectangle draws that edge at X+Width and
									// Y+Height. Example: clip 0,0,200,100 and arc 150,50,100,100
									// give 150,50,50,50, then 151,51,48,48.
									Rectangle rectangle = Rectangle.Truncate(RectangleF.Intersect(path.GetBounds(), Graphics.ClipBounds));

									if (rectangle.Right == (int)Graphics.ClipBounds.Right)
										rectangle.Inflate(-1, 0);

									if (rectangle.Bottom == (int)Graphics.ClipBounds.Bottom)
										rectangle.Inflate(0, -1);

									if (Validate(rectangle))
										Graphics.DrawRectangle(pen, rectangle);
								}
							}
							else if (selectedPrimitive is Path)
							{
								GraphicsPath path = ((Path)selectedPrimitive).GraphicsPath;

								if (path != null)
									Graphics.DrawRectangle(pen, Rectangle.Round(path.GetBounds()));
							}
						}
					}
					catch (System.OverflowException) { }
				}

				#endregion Show Design-Time Selection
			}

			Graphics = null;
		}

		#endregion Render

		#region Draw

		#region Box

		/// <summary>
		/// A box is skipped when its bounds fail Validate or it has no path. Otherwise it is filled
		/// by its brush, then stroked.
		/// </summary>
		protected override void Draw(Box box)
		{
			if (!Validate(box.Bounds))
				return;

			using (GraphicsPath path = box.GetGraphicsPath())
			{
				if (path == null)
					return;

				FillPath(box.BrushElement, box.Bounds, path);

				if (box.StrokeElement != null)
				{
					using (Pen pen = box.StrokeElement.GetPen(box.Bounds))
					{
						if (pen != null)
						{
							// A one-pixel dashed stroke is drawn with smoothing off, and the mode
							// is restored afterward. Thickness 1 with Dash switches it; a thicker
							// or solid stroke leaves it unchanged.
							bool updateSmoothingMode = (box.StrokeElement.Thickness == 1 && box.StrokeElement.DashStyle != DashStyle.Solid);
							SmoothingMode smoothingMode = Graphics.SmoothingMode;

							if (updateSmoothingMode)
								Graphics.SmoothingMode = SmoothingMode.None;

							// A stroke with its own brush goes through DrawPath, so that brush's
							// relative clip, scale and rotation apply; otherwise the pen draws the
							// path directly.
							if (box.StrokeElement.BrushElement != null)
								DrawPath(box.StrokeElement.BrushElement, box.Bounds, pen, path);
							else
								Graphics.DrawPath(pen, path);

							if (updateSmoothingMode)
								Graphics.SmoothingMode = smoothingMode;
						}
					}
				}
			}
		}

		#endregion Box

		#region Ellipse

		/// <summary>
		/// The ellipse's path exists only for filling and brush-driven stroking; a plain stroke is
		/// drawn straight from the bounds.
		/// </summary>
		protected override void Draw(Ellipse ellipse)
		{
			if (!Validate(ellipse.Bounds))
				return;

			using (GraphicsPath path = new GraphicsPath())
			{
				path.AddEllipse(ellipse.Bounds);

				FillPath(ellipse.BrushElement, ellipse.Bounds, path);

				if (ellipse.StrokeElement != null)
				{
					using (Pen pen = ellipse.StrokeElement.GetPen(ellipse.Bounds))
					{
						if (pen != null)
						{
							if (ellipse.StrokeElement.BrushElement != null)
								DrawPath(ellipse.StrokeElement.BrushElement, ellipse.Bounds, pen, path);
							else
								Graphics.DrawEllipse(pen, ellipse.Bounds);
						}
					}
				}
			}
		}

		#endregion Ellipse

		#region Wedge

		protected override void Draw(Wedge wedge)
		{
			// A wedge whose end angle equals its start angle has no sweep and draws nothing.
			if (!Validate(wedge.Bounds) || wedge.EndAngle - wedge.StartAngle == 0)
				return;

			using (GraphicsPath path = wedge.GetGraphicsPath())
			{
				if (path == null)
					return;

				FillPath(wedge.BrushElement, wedge.Bounds, path);

				if (wedge.StrokeElement != null)
				{
					using (Pen pen = wedge.StrokeElement.GetPen(wedge.Bounds))
					{
						if (pen != null)
						{
							if (wedge.StrokeElement.BrushElement != null)
								DrawPath(wedge.StrokeElement.BrushElement, wedge.Bounds, pen, path);
							else
								Graphics.DrawPath(pen, path);
						}
					}
				}
			}
		}

		#endregion Wedge

		#region Line

		/// <summary>
		/// Lines have no fill. They are stroked only when both end points pass Validate, with a pen
		/// created without bounds.
		/// </summary>
		protected override void Draw(Line line)
		{
			if (!Validate(line.P1) || !Validate(line.P2))
				return;

			if (line.StrokeElement != null)
			{
				using (Pen pen = line.StrokeElement.GetPen())
				{
					if (pen != null)
						Graphics.DrawLine(pen, line.P1, line.P2);
				}
			}
		}

		#endregion Line

		#region Polygon

		/// <summary>
		/// Polygons have no stored bounds, so the path's bounds size both the brush and the pen.
		/// </summary>
		protected override void Draw(Polygon polygon)
		{
			if (!Validate(polygon.Points))
				return;

			using (GraphicsPath path = new GraphicsPath())
			{
				path.AddPolygon(polygon.Points);

				RectangleF bounds = path.GetBounds();

				FillPath(polygon.BrushElement, bounds, path);

				if (polygon.StrokeElement != null)
				{
					using (Pen pen = polygon.StrokeElement.GetPen(bounds))
					{
						if (pen != null)
						{
							if (polygon.StrokeElement.BrushElement != null)
								DrawPath(polygon.StrokeElement.BrushElement, bounds, pen, path);
							else
								Graphics.DrawPath(pen, path);
						}
					}
				}
			}
		}

		#endregion Polygon

		#region Text

		/// <summary>
		/// Text needs a brush. When the bounds have a size, the text is centered in them. When the
		/// size is zero, the location is the center and the rectangle comes from the measured
		/// string. Example: location 100,50 with a 40x20 string gives 80,40,40,20.
		/// </summary>
		protected override void Draw(Text text)
		{
			if (text.BrushElement == null)
				return;

			Rectangle rectangle;
			PointF center;

			if (text.Bounds.Size != Size.Empty)
			{
				rectangle = text.Bounds;
				center = (PointF)Geometry.CenterOf(rectangle);
			}
			else
			{
				center = text.Bounds.Location;

				SizeF stringSize = Platform.GetStringSizePixels(text.TextString, text.Font);

				rectangle = Rectangle.Round(new RectangleF(center.X - stringSize.Width / 2, center.Y - stringSize.Height / 2, stringSize.Width, stringSize.Height));
			}

			// A left or top of int.MinValue, or a non-positive width or height, draws nothing.
			if (rectangle.Left == int.MinValue || rectangle.Top == int.MinValue || rectangle.Width <= 0 || rectangle.Height <= 0)
				return;

			float angle = (float)text.RotationAngle;
			// The state saved here is restored at the end, so the clip and rotation set below do
			// not leak into later primitives.
			GraphicsState graphicsState = Graphics.Save();

			// The relative clip is either a pixel offset and size from the rectangle's corner or
			// percentages of the rectangle; a zero width or height means the full extent. Example:
			// percent clip 0,0,50,0 on 80,40,40,20 clips to 80,40,20,20.
			if (text.BrushElement.RelativeClipBounds != Rectangle.Empty)
			{
				graphicsState = Graphics.Save();

				float width = text.BrushElement.RelativeClipBounds.Width;
				float height = text.BrushElement.RelativeClipBounds.Height;

				if (text.BrushElement.RelativeClipBoundsMeasure == Measure.Pixels)
				{
					if (width == 0)
						width = rectangle.Width;

					if (height == 0)
						height = rectangle.Height;

					Graphics.SetClip(new RectangleF(rectangle.Left + text.BrushElement.RelativeClipBounds.Left, rectangle.Top + text.BrushElement.RelativeClipBounds.Top, width, height));
				}
				else
				{
					if (width == 0)
						width = 100;

					if (height == 0)
						height = 100;

					Graphics.SetClip(new RectangleF(rectangle.Left + rectangle.Width * (text.BrushElement.RelativeClipBounds.Left / 100f), rectangle.Top + rectangle.Height * (text.BrushElement.RelativeClipBounds.Top / 100f), rectangle.Width * (width / 100), rectangle.Height * (height / 100)));
				}
			}

			RectangleF rf = rectangle;

			// Relative bounds move and scale the text rectangle about its top-left corner. The
			// rectangle is rebuilt from the transformed corners and the center is recomputed, so
			// the rotation below pivots on the new center.
			if (text.BrushElement.RelativeBounds != Rectangle.Empty)
			{
				// Assignment due to the warning - CLR.
				//
				int xScale = 100;
				int yScale = 100;

				using (Matrix transformation = new Matrix())
				{
					if (text.BrushElement.RelativeBounds.Width == 0)
						xScale = 100;
					else
						xScale = text.BrushElement.RelativeBounds.Width;

					if (text.BrushElement.RelativeBounds.Height == 0)
						yScale = 100;
					else
						yScale = text.BrushElement.RelativeBounds.Height;

					// Matrix calls prepend by default, so points are first moved to the corner
					// origin, then scaled, offset and moved back. Example: percent bounds
					// 10,0,50,0 on 80,40,40,20 map the corners to x 84 and 104, giving
					// 84,40,20,20.
					transformation.Translate(rectangle.Left, rectangle.Top);

					if (text.BrushElement.RelativeBoundsMeasure == Measure.Percent)
					{
						transformation.Translate(text.BrushElement.RelativeBounds.X * (rectangle.Width / 100.0f), text.BrushElement.RelativeBounds.Y * (rectangle.Height / 100.0f));
						transformation.Scale(xScale / 100.0f, yScale / 100.0f);
					}
					else
					{
						transformation.Translate(text.BrushElement.RelativeBounds.X, text.BrushElement.RelativeBounds.Y);
						// In pixel measure, width and height are target sizes, so the scale is
						// target over current. A zero there becomes 100, which here means 100
						// pixels.
						transformation.Scale((float)xScale / (float)rectangle.Width, (float)yScale / (float)rectangle.Height);
					}

					transformation.Translate(-rectangle.Left, -rectangle.Top);

					Matrix inverse;

					if (transformation.IsInvertible)
					{
						inverse = transformation.Clone();
						inverse.Invert();
					}
					else
						inverse = null;

					PointF[] points = new PointF[4];
					points[0] = new PointF(rectangle.Left, rectangle.Top);
					points[1] = new PointF(rectangle.Right, rectangle.Top);
					points[2] = new PointF(rectangle.Left, rectangle.Bottom);
					points[3] = new PointF(rectangle.Right, rectangle.Bottom);

					transformation.TransformPoints(points);

					rf = new RectangleF(points[0].X, points[0].Y, points[1].X - points[0].X, points[2].Y - points[0].Y);
					rectangle = new Rectangle((int)rf.X, (int)rf.Y, (int)rf.Width, (int)rf.Height);
					center = (PointF)Geometry.CenterOf(rectangle);
				}
			}

			// Translating to the center, rotating by the angle in degrees and translating back
			// turns the text about its center.
			Graphics.TranslateTransform(center.X, center.Y);
			Graphics.RotateTransform(angle);
			Graphics.TranslateTransform(-center.X, -center.Y);

			using (Brush brush = text.BrushElement.GetBrush(rectangle))
			{
				if (brush != null)
				{
					// NoWrap and NoClip keep the string on one line, centered on the rectangle,
					// and let it spill past the edges.
					StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);
					stringFormat.Alignment = StringAlignment.Center;
					stringFormat.LineAlignment = StringAlignment.Center;
					stringFormat.Trimming = StringTrimming.None;

					Graphics.DrawString(text.TextString, text.Font, brush, rectangle, stringFormat);
				}
			}

			Graphics.Restore(graphicsState);
		}

		#endregion Text

		#region Arc

		/// <summary>
		/// Arcs with a NaN start or end angle are skipped along with invalid bounds.
		/// </summary>
		protected override void Draw(Arc arc)
		{
			if (!Validate(arc.Bounds) || double.IsNaN(arc.StartAngle) || double.IsNaN(arc.EndAngle))
				return;

			using (GraphicsPath path = arc.GetGraphicsPath())
			{
				if (path == null)
					return;

				FillPath(arc.BrushElement, arc.Bounds, path);

				if (arc.StrokeElement != null)
				{
					using (Pen pen = arc.StrokeElement.GetPen(arc.Bounds))
					{
						if (pen != null)
						{
							if (arc.StrokeElement.BrushElement != null)
								DrawPath(arc.StrokeElement.BrushElement, arc.Bounds, pen, path);
							else
								Graphics.DrawPath(pen, path);
						}
					}
				}
			}
		}

		#endregion Arc

		#region Path

		/// <summary>
		/// The primitive's own GraphicsPath is handed to FillPath. Its temporary transforms
		/// therefore act on that object and are reversed before returning. An empty path draws
		/// nothing.
		/// </summary>
		protected override void Draw(Path path)
		{
			if (path.GraphicsPath == null || path.GraphicsPath.PointCount == 0 || !Validate(path.GraphicsPath.PathPoints))
				return;

			RectangleF bounds = path.GraphicsPath.GetBounds();

			FillPath(path.BrushElement, bounds, path.GraphicsPath);

			if (path.StrokeElement != null)
			{
				using (Pen pen = path.StrokeElement.GetPen(bounds))
				{
					if (pen != null)
					{
						if (path.StrokeElement.BrushElement != null)
							DrawPath(path.StrokeElement.BrushElement, bounds, pen, path.GraphicsPath);
						else
							Graphics.DrawPath(pen, path.GraphicsPath);
					}
				}
			}
		}

		#endregion Path

		#endregion Draw

		#region Apply

		/// <summary>
		/// Changes here persist on the surface for every later primitive. The reset runs first, so
		/// a following clip replaces the old one instead of combining with it.
		/// </summary>
		protected override void Apply(GraphicsContext graphicsContext)
		{
			if (graphicsContext.ResetClip)
				Graphics.ResetClip();

			if (graphicsContext.ClipBounds != Rectangle.Empty)
				Graphics.SetClip(graphicsContext.ClipBounds, graphicsContext.CombineMode);

			if (graphicsContext.ClipPath != null)
			{
				Graphics.SetClip(graphicsContext.ClipPath, graphicsContext.CombineMode);
				// The clip path is disposed once it is applied, so a GraphicsContext's clip path
				// is usable for only one Apply.
				graphicsContext.ClipPath.Dispose();
			}

			// A SmoothingMode of Invalid is treated as no change even when ChangeSmoothingMode is
			// set.
			if (graphicsContext.ChangeSmoothingMode && graphicsContext.SmoothingMode != SmoothingMode.Invalid)
				Graphics.SmoothingMode = graphicsContext.SmoothingMode;
		}

		#endregion Apply

		#region Helpers

		/// <summary>
		/// This is the stroke form of FillPath. It applies the brush's clip and transforms to the
		/// path, but the final call draws the outline with the pen.
		/// </summary>
		private void DrawPath(BrushElement brushEl, RectangleF bounds, Pen pen, GraphicsPath path)
		{
			FillPath(brushEl, bounds, path, pen);
		}

		private void FillPath(BrushElement brushEl, RectangleF bounds, GraphicsPath path)
		{
			FillPath(brushEl, bounds, path, null);
		}

		/// <summary>
		/// The path is changed in place in this order: optional clip, relative scale and offset,
		/// rotation about the original bounds' center, draw. The steps are then undone in reverse.
		/// A group recurses into each child with the same bounds and the path already transformed,
		/// so child settings compose on top of the group's. When a pen is passed, the brush only
		/// decides whether anything is drawn.
		/// </summary>
		private void FillPath(BrushElement brushEl, RectangleF bounds, GraphicsPath path, Pen pen)
		{
			if (brushEl == null)
				return;

			#region Variables

			// BrushElement
			GraphicsState graphicsState;
			float width;
			float height;
			RectangleF clipBounds;
			RectangleF rf;
			Matrix transformation;
			Matrix inverse;
			int xScale;
			int yScale;
			PointF[] points;
			Matrix rotation;

			#endregion Variables

			#region Clip Bounds

			{
				// Example: bounds 10,10,100,50 with pixel clip 5,5,0,0 clip to 15,15,100,50; with
				// percent clip 0,50,100,50 they clip to 10,35,100,25.
				if (brushEl.RelativeClipBounds != Rectangle.Empty)
				{
					graphicsState = Graphics.Save();

					width = brushEl.RelativeClipBounds.Width;
					height = brushEl.RelativeClipBounds.Height;

					if ((brushEl.RelativeClipBoundsMeasure == Measure.Pixels))
					{
						if (width == 0)
							width = bounds.Width;

						if (height == 0)
							height = bounds.Height;

						clipBounds = new RectangleF(bounds.Left + brushEl.RelativeClipBounds.Left, bounds.Top + brushEl.RelativeClipBounds.Top, width, height);
					}
					else
					{
						if (width == 0)
							width = 100;

						if (height == 0)
							height = 100;

						clipBounds = new RectangleF(bounds.Left + bounds.Width * (brushEl.RelativeClipBounds.Left / 100f), bounds.Top + bounds.Height * (brushEl.RelativeClipBounds.Top / 100f), bounds.Width * (width / 100), bounds.Height * (height / 100));
					}

					Graphics.SetClip(clipBounds);
				}
				else
					graphicsState = null;

				// rf is the rectangle the brush is sized to. It stays equal to bounds unless
				// relative bounds transform it.
				rf = bounds;

				if (brushEl.RelativeBounds != Rectangle.Empty)
				{
					using (transformation = new Matrix())
					{
						if (brushEl.RelativeBounds.Width == 0)
							xScale = 100;
						else
							xScale = brushEl.RelativeBounds.Width;

						if (brushEl.RelativeBounds.Height == 0)
							yScale = 100;
						else
							yScale = brushEl.RelativeBounds.Height;

						transformation.Translate(bounds.Left, bounds.Top);

						if (brushEl.RelativeBoundsMeasure == Measure.Percent)
						{
							transformation.Translate(brushEl.RelativeBounds.X * (bounds.Width / 100.0f), brushEl.RelativeBounds.Y * (bounds.Height / 100.0f));
							transformation.Scale(xScale / 100.0f, yScale / 100.0f);
						}
						else
						{
							transformation.Translate(brushEl.RelativeBounds.X, brushEl.RelativeBounds.Y);
							transformation.Scale((float)xScale / (float)bounds.Width, (float)yScale / (float)bounds.Height);
						}

						transformation.Translate(-bounds.Left, -bounds.Top);

						// The path itself is transformed. When the matrix is invertible, the
						// inverse kept below is applied at the end.
						path.Transform(transformation);

						if (transformation.IsInvertible)
						{
							inverse = transformation.Clone();
							inverse.Invert();
						}
						else
							inverse = null;

						points = new PointF[4];
						points[0] = new PointF(bounds.Left, bounds.Top);
						points[1] = new PointF(bounds.Right, bounds.Top);
						points[2] = new PointF(bounds.Left, bounds.Bottom);
						points[3] = new PointF(bounds.Right, bounds.Bottom);

						transformation.TransformPoints(points);

						// rf is built from the first three transformed corners; the fourth is
						// computed but not read.
						rf = new RectangleF(points[0].X, points[0].Y, points[1].X - points[0].X, points[2].Y - points[0].Y);
					}
				}
				else
					inverse = null;

				// Rotation is in degrees about the center of the untransformed bounds, and it
				// applies after the relative transform.
				if (brushEl.Rotation != 0)
				{
					using (rotation = new Matrix())
					{
						rotation.RotateAt(brushEl.Rotation, Geometry.CenterOf(bounds));
						path.Transform(rotation);
					}
				}

				#region Fill Path

				// A brush rectangle of zero or negative size skips drawing, but the clip and
				// transforms are still undone below.
				if (rf.Height > 0 && rf.Width > 0)
				{
					if (brushEl is BrushElementGroup)
					{
						foreach (BrushElement element in ((BrushElementGroup)brushEl).BrushElements)
						{
							if (pen != null)
								FillPath(element, bounds, path, pen);
							else
								FillPath(element, bounds, path, null);
						}
					}
					else
					{
						// The brush is created for rf, so it spans the transformed rectangle
						// rather than the original bounds.
						using (Brush brush = brushEl.GetBrush(rf))
						{
							if (brush != null)
							{
								if (pen != null)
									Graphics.DrawPath(pen, path);
								else
									Graphics.FillPath(brush, path);
							}
						}
					}
				}

				#endregion Fill Path
			}

			#endregion Clip Bounds

			#region Restore transformations

			// graphicsState is null when no relative clip was set, and then the clip is left as it
			// is.
			if (graphicsState != null)
				Graphics.Restore(graphicsState);

			// Undoing in reverse order, rotation first and then the inverse transform, returns the
			// path to its shape before the call.
			if (brushEl.Rotation != 0)
			{
				using (Matrix rotation2 = new Matrix())
				{
					rotation2.RotateAt(-brushEl.Rotation, Geometry.CenterOf(bounds));
					path.Transform(rotation2);
				}
			}

			if (inverse != null)
			{
				path.Transform(inverse);
				inverse.Dispose();
			}

			#endregion Restore transformations
		}

		#endregion Helpers
	}
}
