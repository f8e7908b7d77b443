/*
 * Draws a bar marker on a linear gauge: a rectangle from a start position to the coordinate Map
 * gives for the marker's Value, over a background strip that covers the scale's whole length.
 * FillSceneGraph gets the scale bounds and has GetBounds turn the percentage extents into the bar
 * rectangle. It then takes one of two paths. Normally it passes the rectangle to Box.Segment and
 * adds the returned boxes. When BulbSpan exceeds the bar's thickness in percent, it has
 * GetBulbPath build a round bulb joined to the bar. Every property setter stores its value and
 * calls Invalidate, and the background object shares the marker's gauge component through the
 * constructor and SetComponent.
 */
using System;

using System.Text;

using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Infragistics.UltraGauge.Resources;
using Infragistics.Win;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Represents a linear gauge bar marker.
    /// </summary>
    public class LinearGaugeBarMarker : LinearGaugeMarker, IHaveAxis
    {

        /// <summary>
        /// Percentage used for segmenting; the vertical path rescales it before Box.Segment, while
        /// the horizontal path passes it unchanged.
        /// </summary>
        private double _SegmentSpan = 100;
        /// <summary>
        /// Outer and inner extents are percentages of the scale bounds across the bar; their
        /// difference is the bar's thickness, so the defaults 55 and 45 give a strip 10 percent
        /// thick between 45 and 55 percent.
        /// </summary>
        private double _OuterExtent = 55;
        private double _InnerExtent = 45;
        /// <summary>
        /// Percentage where the fixed end of the bar sits: in from the left edge when vertical, up
        /// from the bottom edge when horizontal.
        /// </summary>
        private double _StartExtent = 0;
        /// <summary>
        /// Zero means no bulb, because FillSceneGraph only builds bulb paths when this exceeds the
        /// absolute difference of OuterExtent and InnerExtent.
        /// </summary>
        private double _BulbSpan = 0;
        /// <summary>
        /// Created in the constructor and only replaced on a copy made by Clone, since Background
        /// has no setter.
        /// </summary>
        private LinearGaugeBarMarkerBackground _Background;


        /// <summary>
        /// Creates a new instance of the LinearGaugeBarMarker object.
        /// </summary>
        public LinearGaugeBarMarker()
            : this(null)
        { }

        /// <summary>
        /// Hidden. Creates a new instance of the LinearGaugeBarMarker object.
        /// </summary>
        protected internal LinearGaugeBarMarker(IGaugeComponent gaugeComponent)
            : base(gaugeComponent)
        {
            // The parameterless constructor passes null here; SetComponent later pushes the real
            // component to both this marker and the background.
            _Background = new LinearGaugeBarMarkerBackground(gaugeComponent);
        }


        /// <summary>
        /// Reads the axis through Scale, so the marker must already belong to a scale when this is
        /// called.
        /// </summary>
        Axis IHaveAxis.GetAxis() { return Scale.Axis; }



        /// <summary>
        /// Returns null when the bulb circle has no size. Otherwise the outline is the circle
        /// joined to the bar rectangle, or the part of the circle the bar reaches when its end
        /// stops inside it. The variable named diameter is used as the radius, since the arc box is
        /// twice its size.
        /// </summary>
        private Path GetBulbPath(int top, int bottom, int left, int right, Rectangle gaugeBounds, LinearOrientation orientation)
        {
            Path path = new Path();
            path.GraphicsPath = new System.Drawing.Drawing2D.GraphicsPath();

            if (orientation == LinearOrientation.Vertical)
            {
                //Calculate arc data
                double diameter = (BulbSpan / 100) * gaugeBounds.Height / 2;
                // The circle touches the bar's left edge and is centred on the bar's vertical
                // middle. Example: gauge height 200, BulbSpan 20 gives radius 20; with left 10,
                // top 90, bottom 100 the centre is (30, 95) and the arc box is 40 by 40 at (10,
                // 75).
                PointF center = new PointF((float)(left + diameter), (float)(top + (bottom - top) / 2f));
                Point loc = new Point((int)(center.X - diameter), (int)(center.Y - diameter));
                Rectangle arcBounds = new Rectangle(loc, new Size((int)(2 * diameter), (int)(2 * diameter)));

                if (arcBounds.Height > 0 && arcBounds.Width > 0)
                {
                    //Calculate line points
                    if (right >= (arcBounds.Right))
                    {
                        // Bar reaches past the circle. Half the bar thickness and the radius give,
                        // by Pythagoras, the horizontal offset where the bar's edges cross the
                        // circle. In the example, thickness 10 gives sqrt(400 - 25), about 19.36,
                        // so p1 is (49, 90) and p2 is (49, 100) after truncation.
                        int x = (bottom - top);
                        double xAxisDistanceToCenter = Math.Sqrt(Math.Pow(diameter, 2) - (Math.Pow(x, 2) / 4));

                        PointF p2 = new PointF((int)(center.X + xAxisDistanceToCenter), center.Y + x / 2f);
                        PointF p1 = new PointF((int)(center.X + xAxisDistanceToCenter), center.Y - x / 2f);

                        float angle1 = (float)Geometry.RadianToDegree(Geometry.AngularToCartesianReverse(p1, center, diameter, false));
                        float angle2 = (float)Geometry.RadianToDegree(Geometry.AngularToCartesianReverse(p2, center, diameter, false));

                        // Sweeps backwards from the upper crossing round the left of the circle to
                        // the lower one, then the three lines trace the bar's bottom, right end
                        // and top back to p1.
                        path.GraphicsPath.AddArc(arcBounds, angle1, -(360 - (angle2 - angle1)));
                        path.GraphicsPath.AddLine(p2, new Point(right, bottom));
                        path.GraphicsPath.AddLine(new Point(right, bottom), new Point(right, top));
                        path.GraphicsPath.AddLine(new Point(right, top), p1);
                    }
                    else
                    {
                        //push the left boundary covered by the pie slice
                        double requiredFillYAxisDistaceFromCenter = center.X - right;

                        double requiredFillXAxisDistanceToCenter = Math.Sqrt(Math.Pow(diameter, 2) - Math.Pow(requiredFillYAxisDistaceFromCenter, 2));

                        PointF p2 = new PointF((float)(center.X - requiredFillYAxisDistaceFromCenter), (float)(center.Y + requiredFillXAxisDistanceToCenter));
                        PointF p1 = new PointF((float)(center.X - requiredFillYAxisDistaceFromCenter), (float)(center.Y - requiredFillXAxisDistanceToCenter));
                        float angle1 = (float)Geometry.RadianToDegree(Geometry.AngularToCartesianReverse(p2, center, diameter, false));
                        float angle2 = (float)Geometry.RadianToDegree(Geometry.AngularToCartesianReverse(p1, center, diameter, false));

                        float newEquationAngle;
                        // When the chord lies left of the centre the angles are shifted by 180
                        // degrees so the sweep covers only the slice left of the chord; otherwise
                        // the sweep goes the long way round.
                        if (requiredFillYAxisDistaceFromCenter > 0)
                        {
                            angle1 += 180;
                            angle2 += 180;

                            newEquationAngle = angle2 - angle1;
                        }
                        else
                        {
                            newEquationAngle = 360 - (angle1 - angle2);
                        }
                        path.GraphicsPath.AddArc(arcBounds, angle1, newEquationAngle);
                        // Closing the arc with the chord makes a filled segment cut off at the
                        // bar's value end.
                        path.GraphicsPath.AddLine(p1, p2);
                    }
                }
                else
                {
                    return null;
                }
            }
            else
            {
                //Bulb is being drawn horizontally
                double diameter = (BulbSpan / 100) * gaugeBounds.Width / 2;
                // Horizontal bulb: centred on the bar's horizontal middle and resting on its
                // bottom edge, with the radius taken from the gauge width instead of its height.
                PointF center = new PointF((float)(left + (right - left) / 2f), (float)(bottom - diameter));
                Point loc = new Point((int)(center.X - diameter), (int)(center.Y - diameter));
                Rectangle arcBounds = new Rectangle(loc, new Size((int)(2 * diameter), (int)(2 * diameter)));

                if (arcBounds.Height > 0 && arcBounds.Width > 0)
                {
                    //Calculate line points
                    if (top <= loc.Y)
                    {
                        //This means the arc is a major arc
                        int x = (right - left);
                        double yAxisDistanceToCenter = Math.Sqrt(Math.Pow(diameter, 2) - (Math.Pow(x, 2) / 4));

                        PointF p2 = new PointF(center.X + x / 2f, (float)(center.Y - yAxisDistanceToCenter));
                        PointF p1 = new PointF(center.X - x / 2f, (float)(center.Y - yAxisDistanceToCenter));

                        float angle1 = (float)Geometry.RadianToDegree(Geometry.AngularToCartesianReverse(p1, center, diameter, true)) - 90;
                        float angle2 = (float)Geometry.RadianToDegree(Geometry.AngularToCartesianReverse(p2, center, diameter, true)) - 90;

                        // Arc from the left crossing round the bottom to the right one, then lines
                        // up the left edge, across the top and down to p2 close the outline.
                        path.GraphicsPath.AddArc(arcBounds, angle1, 360 - (angle1 - angle2));
                        path.GraphicsPath.AddLine(p1, new Point(left, top));
                        path.GraphicsPath.AddLine(new Point(left, top), new Point(right, top));
                        path.GraphicsPath.AddLine(new Point(right, top), p2);
                    }
                    else
                    {
                        //This means the arc is a minor arc being drawn below the horizontal line
                        double requiredFillOnXAxisDistaceFromCenter = top - center.Y;

                        double requiredFillOnYAxisDistanceToCenter = Math.Sqrt(Math.Pow(diameter, 2) - Math.Pow(requiredFillOnXAxisDistaceFromCenter, 2));

                        PointF p1 = new PointF((float)(center.X + requiredFillOnYAxisDistanceToCenter), (float)(center.Y + requiredFillOnXAxisDistaceFromCenter));
                        PointF p2 = new PointF((float)(center.X - requiredFillOnYAxisDistanceToCenter), (float)(center.Y + requiredFillOnXAxisDistaceFromCenter));
                        float angle1 = (float)Geometry.RadianToDegree(Geometry.AngularToCartesianReverse(p1, center, diameter, false));
                        float angle2 = (float)Geometry.RadianToDegree(Geometry.AngularToCartesianReverse(p2, center, diameter, false));

                        path.GraphicsPath.AddArc(arcBounds, angle1, 180 - (angle1 - angle2));
                        path.GraphicsPath.AddLine(p2, p1);
                    }
                }
                else
                {
                    return null;
                }
            }

            return path;
        }

        /// <summary>
        /// Converts the percentage extents into pixels within the given bounds. The moving edge is
        /// the coordinate Map returns for Value: the right edge when vertical, the top edge when
        /// horizontal. Example, vertical, bounds (0, 0, 400, 100) with defaults: left 0, top 45,
        /// bottom 55, so the bar is 10 pixels thick.
        /// </summary>
        private Rectangle GetBounds(Rectangle gaugeBounds, LinearOrientation orientation)
        {
            int left;
            int top;
            int right;
            int bottom;


            if (orientation == LinearOrientation.Vertical)
            {
                left = (int)(gaugeBounds.Left + gaugeBounds.Width * (StartExtent / 100));
                top = (int)(gaugeBounds.Bottom - gaugeBounds.Height * (OuterExtent / 100));
                right = (int)Map(Value);
                bottom = (int)(gaugeBounds.Bottom - gaugeBounds.Height * (InnerExtent / 100));
            }
            else
            {
                // Horizontal bars measure the inner and outer extents from the left edge and
                // StartExtent up from the bottom.
                left = (int)(gaugeBounds.Left + gaugeBounds.Width * (InnerExtent / 100));
                top = (int)Map(Value);
                right = (int)(gaugeBounds.Left + gaugeBounds.Width * (OuterExtent / 100));
                bottom = (int)(gaugeBounds.Bottom - gaugeBounds.Height * (StartExtent / 100));
            }
            return new Rectangle(left, top, right - left, bottom - top);
        }



        /// <summary>
        /// Updates the specified container with GaugePrimitive objects used to display this element.
        /// </summary>
        /// <param name="scene">The collection container for the rendered elements.</param>
        /// <param name="gaugeBounds">The bounds of the gauge.</param>
        public override void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds)
        {
            // Nothing is drawn until the marker belongs to a scale on a LinearGauge.
            if (Scale == null)
                return;

            LinearGauge gauge = Scale.Gauge as LinearGauge;

            if (gauge == null)
                return;


            Rectangle scaleBounds = Scale.GetScaleBounds(gaugeBounds);
            // The bar is sized from the scale bounds, while the bulb radius and the vertical
            // segment ratio use the whole gauge bounds.
            Rectangle markerBounds = GetBounds(scaleBounds, gauge.Orientation);

            // Both sides are percentages, but they are measured against different bounds.
            if (BulbSpan > Math.Abs(OuterExtent - InnerExtent))
            {
                Path tMarker = GetBulbPath(markerBounds.Top, markerBounds.Bottom, markerBounds.Left, markerBounds.Right, gaugeBounds, gauge.Orientation);
                Path bMarker;
                if (gauge.Orientation == LinearOrientation.Vertical)
                {
                    // The background bulb stretches the bar to the scale's far edge (right when
                    // vertical, top when horizontal), giving the full-length track behind the
                    // value bulb.
                    bMarker = GetBulbPath(markerBounds.Top, markerBounds.Bottom, markerBounds.Left, scaleBounds.Right, gaugeBounds, gauge.Orientation);
                }
                else
                {
                    bMarker = GetBulbPath(scaleBounds.Top, markerBounds.Bottom, markerBounds.Left, markerBounds.Right, gaugeBounds, gauge.Orientation);
                }

                //Draw a bulb below the current marker path with the remainder filled off with the background brush.
                if (bMarker != null)
                {
                    // Element ties hit-testing of this shape to the background object, and its
                    // brush and stroke come from the background.
                    bMarker.Element = Background; //Fill on mouseover with the background color
                    bMarker.BrushElement = Background.BrushElement;
                    bMarker.StrokeElement = Background.StrokeElement;
                    scene.Add(bMarker);
                }


                if (bMarker != null)
                {
                    bMarker.BrushElement = Background.BrushElement;
                    bMarker.StrokeElement = Background.StrokeElement;
                    scene.Add(bMarker);
                }

                if (tMarker != null)
                {
                    // Added after the background shape so it draws above it, and it uses the
                    // marker's own brush and stroke.
                    tMarker.Element = this;
                    tMarker.BrushElement = BrushElement;
                    tMarker.StrokeElement = StrokeElement;
                    scene.Add(tMarker);
                }
            }
            else
            {
                //This is the standard way of constructing a marker
                Box marker = new Box();
                // Plain bar: one box covering the computed bounds, later cut into segments.
                marker.Element = this;
                marker.Bounds = markerBounds;
                marker.BrushElement = BrushElement;
                marker.StrokeElement = StrokeElement;

                // background element drawn below the marker
                Box background = new Box();
                // The background box crosses the full scale length at the bar's thickness, so the
                // unfilled part of the track stays visible.
                background.Element = Background;
                background.BrushElement = Background.BrushElement;
                background.StrokeElement = Background.StrokeElement;
                Box[] boxes;



                if (gauge.Orientation == LinearOrientation.Vertical)
                {
                    // Converts the segment percentage into a ratio against the marker's share of
                    // the gauge width. Example: SegmentSpan 100, marker width 200, gauge width 400
                    // gives 1 / 0.5 = 2.
                    double spanHeightInGauge = (((SegmentSpan / 100) / ((double)marker.Bounds.Width / (double)gaugeBounds.Width)));
                    boxes = marker.Segment(spanHeightInGauge, Direction.Right);
                    background.Bounds = new Rectangle(scaleBounds.X, marker.Bounds.Y, scaleBounds.Width, marker.Bounds.Height);
                    scene.Add(background);
                }
                else
                {
                    boxes = marker.Segment(SegmentSpan, Direction.Upward);
                    background.Bounds = new Rectangle(marker.Bounds.X, scaleBounds.Y, marker.Bounds.Width, scaleBounds.Height);
                    scene.Add(background);
                }

                if (boxes != null)
                {
                    foreach (Box b in boxes)
                    {
                        // Each segment points back to this marker so all pieces act as one
                        // element.
                        b.Element = this;
                        scene.Add(b);
                    }
                }


            }
        }

        /// <summary>
        /// Returns or sets the portion of the cell occupied by a single bar segment.
        /// </summary>
        [DefaultValue(100.0)]
        [LocalizedDescription("SR_LinearGaugeBarMarker_SegmentSpan")]
        public virtual double SegmentSpan
        {
            get { return _SegmentSpan; }
            set
            {
                // No range check: any double is stored and takes effect on the next redraw after
                // Invalidate.
                _SegmentSpan = value;

                Invalidate();
            }
        }

        /// <summary>
        /// Returns or sets the starting distance of the marker along the cross axis as a percentage.
        /// </summary>
        [DefaultValue(0.0)]
        [LocalizedDescription("SR_LinearGaugeBarMarker_StartExtent")]
        public virtual double StartExtent
        {
            get { return _StartExtent; }
            set
            {
                _StartExtent = value;

                Invalidate();
            }
        }

        /// <summary>
        /// Returns or sets the outer distance as measured from the edge of the cell.
        /// </summary>
        [DefaultValue(55.0)]
        [LocalizedDescription("SR_LinearGaugeBarMarker_OuterExtent")]
        public virtual double OuterExtent
        {
            get { return _OuterExtent; }
            set
            {
                _OuterExtent = value;

                Invalidate();
            }
        }

        /// <summary>
        /// Returns or sets the distance of the inner edge of the marker as measured from the edge of the
        /// </summary>
        [DefaultValue(45.0)]
        [LocalizedDescription("SR_LinearGaugeBarMarker_InnerExtent")]
        public virtual double InnerExtent
        {
            get { return _InnerExtent; }
            set
            {
                _InnerExtent = value;

                Invalidate();
            }
        }

        /// <summary>
        /// Returns the span of the bulb at the end of a vertical bar marker.
        /// </summary>
        [DefaultValue(0.0)]
        [LocalizedDescription("SR_LinearGaugeBarMarker_BulbSpan")]
        public virtual double BulbSpan
        {
            get { return _BulbSpan; }
            set
            {
                _BulbSpan = value;

                Invalidate();
            }
        }

        /// <summary>
        /// Returns an object representing the fill appearance of the marker when it is covered
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("SR_LinearGaugeBarMarker_Background")]
        public virtual LinearGaugeBarMarkerBackground Background
        {
            get { return _Background; }
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeBackground()
        {
            // Designer serialization writes the background only when it exists and reports its own
            // state as worth saving.
            return ((_Background != null) && _Background.ShouldSerialize());
        }

        /// <summary>
        /// Creates a deep copy of the LinearGaugeBarMarker object.
        /// </summary>
        /// <returns>A LinearGaugeBarMarker object.</returns>
        public virtual LinearGaugeBarMarker Clone()
        {
            // The copy starts without a gauge component; SetComponent supplies one later.
            LinearGaugeBarMarker marker = new LinearGaugeBarMarker();

            marker.InnerExtent = InnerExtent;
            marker.OuterExtent = OuterExtent;

            if (BrushElement != null)
                marker.BrushElement = BrushElement.OnClone() as BrushElement;

            if (StrokeElement != null)
                marker.StrokeElement = StrokeElement.Clone();

            marker.SegmentSpan = SegmentSpan;
            marker.StartExtent = StartExtent;
            // Assigned to the field because Background has no setter; the copy gets its own
            // background clone.
            marker._Background = Background.Clone();
            marker.Value = Value;
            marker.BulbSpan = BulbSpan;

            return marker;
        }

        /// <summary>
        /// Hidden.
        /// </summary>
        protected internal override GaugeCollectionObject OnClone()
        {
            return Clone();
        }


        /// <summary>
        /// Hidden.
        /// </summary>
        protected internal override void SetComponent(IGaugeComponent gaugeComponent)
        {
            base.SetComponent(gaugeComponent);

            // Keeps the background on the same component as the marker, which the parameterless
            // constructor left unset.
            Background.SetComponent(gaugeComponent);
        }


        /// <summary>
        /// Returns the string representation of this instance of the LinearGaugeBarMarker class.
        /// </summary>
        public override string ToString()
        {
            // A non-empty Key takes precedence; otherwise the localized name is shown, followed by
            // the value when one is set.
            if (Key != null && Key.Length > 0)
                return Key;

            string text = SR.GetString("SR_Linear_Gauge_Bar_Marker");

            if (Value != null)
                text = text + ": " + Value.ToString();

            return text;
        }
    }
}
