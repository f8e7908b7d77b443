/*
 * Exercises the Infragistics UltraGauge behavior that the account window's space gauge depends on,
 * using xUnit facts. AddSpaceGauge builds the radial gauge, scale and needle, and NeedleTipAngle
 * measures where the needle is drawn by rendering it into a primitive list and taking the
 * direction of its polygon's centre. The other facts check that Clone keeps needle and path
 * settings and that a preset round trip through a string restores the angles and the marker value.
 */
using System;
using System.Drawing;
using System.IO;
using Infragistics.UltraGauge.Resources;
using Infragistics.Win.UltraWinGauge;
using Xunit;

namespace IScanner.Tests
{
    // Rules of 001_Resources (the gauge) the account window rests on: the space-used gauge is a
    // radial gauge whose needle is placed by its value, and gauges keep their setup through a preset.
    public class Gauge001Tests
    {
        // The space-usage gauge of the account window: 0 - 100 % over 135 - 405 degrees.
        private static RadialGaugeNeedle AddSpaceGauge(UltraGauge ultraGauge)
        {
            RadialGauge gauge = new RadialGauge();
            RadialGaugeScale scale = new RadialGaugeScale();
            NumericAxis axis = new NumericAxis();
            axis.EndValue = 100D;
            scale.Axes.Add(axis);
            // The scale sweeps 270 degrees, so a value v on the 0-100 axis lands at 135 + v * 2.7
            // degrees. Example: 50 gives 270 and 100 gives 405, which is 45.
            scale.StartAngle = 135D;
            scale.EndAngle = 405D;
            RadialGaugeNeedle needle = new RadialGaugeNeedle();
            needle.EndExtent = 65D;
            needle.StartWidth = 3D;
            needle.MidWidth = 3D;
            needle.WidthMeasure = Measure.Percent;
            scale.Markers.Add(needle);
            gauge.Scales.Add(scale);
            ultraGauge.Gauges.Add(gauge);
            return needle;
        }

        private static double NeedleTipAngle(RadialGaugeNeedle needle)
        {
            // The needle is drawn into a 200 x 200 box, so the gauge centre used in the angle
            // below is (100, 100).
            Rectangle bounds = new Rectangle(0, 0, 200, 200);
            PrimitiveCollection scene = new PrimitiveCollection();
            needle.FillSceneGraph(scene, bounds);

            // the needle is drawn last, after its shadow; it is symmetric about its axis, so the
            // centre of its corners lies on the axis
            Polygon needlePolygon = null;
            foreach (Primitive primitive in scene)
            {
                if (primitive is Polygon)
                    needlePolygon = (Polygon)primitive;
            }

            Assert.True(needlePolygon != null && needlePolygon.Points != null, "the needle drew no polygon");
            System.Collections.Generic.List<PointF> corners = new System.Collections.Generic.List<PointF>();
            foreach (PointF p in needlePolygon.Points)
            {
                // The polygon may repeat a point (for example, its closing point), and a repeated
                // point would pull the average off the needle's axis.
                if (!corners.Contains(p))
                    corners.Add(p);
            }
            double sumX = 0, sumY = 0;
            foreach (PointF p in corners)
            {
                sumX += p.X;
                sumY += p.Y;
            }
            int count = corners.Count;
            // Screen y grows downward, so angles run clockwise like the gauge's. Example: a centre
            // straight above (100, 100) gives atan2(-d, 0) = -90.
            double angle = Math.Atan2(sumY / count - 100, sumX / count - 100) * 180 / Math.PI;
            // Shifts the result into 0-360, so -90 becomes 270 and 18 stays 18.
            return (angle + 360) % 360;
        }

        [Fact]
        public void SpaceUsedPlacesTheNeedleAlongTheScale()
        {
            using (UltraGauge ultraGauge = new UltraGauge())
            {
                RadialGaugeNeedle needle = AddSpaceGauge(ultraGauge);

                // what the account window does with the space used
                GaugeMarker activeMarker = ((RadialGauge)ultraGauge.Gauges[0]).Scales[0].Markers[0];
                // 25 of 50 gives 50 %, and 135 + 0.5 * 270 = 270 degrees; the precision of 0
                // compares the values after rounding to whole degrees.
                activeMarker.Value = Math.Round(25.0 / 50.0 * 100, 2);
                Assert.Equal(270, NeedleTipAngle(needle), 0);

                activeMarker.Value = 90.0;
                // 135 + 0.9 * 270 = 378, which passes 360, so the expected angle is taken modulo
                // 360 as 18 degrees.
                Assert.Equal((135 + 0.9 * 270) % 360, NeedleTipAngle(needle), 0);
            }
        }

        [Fact]
        public void NeedleCloneKeepsItsShadowAndDragging()
        {
            RadialGaugeNeedle needle = new RadialGaugeNeedle();
            needle.Shadow.Depth = 9;
            needle.AllowDrag = true;

            RadialGaugeNeedle clone = needle.Clone();

            Assert.Equal(9, clone.Shadow.Depth);
            Assert.True(clone.AllowDrag);
        }

        [Fact]
        public void PathCloneKeepsEveryBrushLayer()
        {
            Infragistics.UltraGauge.Resources.Path path = new Infragistics.UltraGauge.Resources.Path();
            path.BrushElements.Add(new SolidFillBrushElement(Color.Red));
            path.BrushElements.Add(new SolidFillBrushElement(Color.Blue));

            Infragistics.UltraGauge.Resources.Path clone = path.Clone();

            Assert.Equal(2, clone.BrushElements.Count);
            Assert.Equal(Color.Blue, ((SolidFillBrushElement)clone.BrushElements[1]).Color);
        }

        [Fact]
        public void PresetSaveAndLoadKeepsTheGaugeSetup()
        {
            StringWriter writer = new StringWriter();
            using (UltraGauge source = new UltraGauge())
            {
                RadialGaugeNeedle needle = AddSpaceGauge(source);
                needle.Value = 42.5;
                // The source gauge is disposed before the load, so only the preset text carries
                // the setup over to the target.
                Serializer.SavePreset(source, writer, "Space", "Space usage", PresetType.All);
            }

            using (UltraGauge target = new UltraGauge())
            {
                Serializer.LoadPreset(target, new StringReader(writer.ToString()), true);

                RadialGauge gauge = Assert.IsType<RadialGauge>(target.Gauges[0]);
                RadialGaugeScale scale = gauge.Scales[0];
                Assert.Equal(135D, scale.StartAngle);
                Assert.Equal(405D, scale.EndAngle);
                Assert.Equal(42.5, Convert.ToDouble(scale.Markers[0].Value));
            }
        }
    }
}
