using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources {
    /// <summary>
    /// Arc class.
    /// </summary>
    public class Arc : PrimitiveShape {
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="Arc"/> 
        /// </summary>
        public Arc() {
        }

        /// <summary>
        /// Gets or sets a value defining the bounds of the <b>Arc</b>.</summary>
        /// <remarks>
        /// <para class="body">This property returns or sets a value that defines the bounds of the <b>Arc</b>.</para>
        /// <seealso cref="StartAngle"/>
        /// <seealso cref="EndAngle"/>
        /// <seealso cref="InnerExtentStart"/>
        /// <seealso cref="InnerExtentEnd"/>
        /// </remarks>        
        [LocalizedDescription("SR_Arc_Bounds")]
        public virtual Rectangle Bounds {
            get { return this._Bounds; }
            set { this._Bounds = value; }
        }
        private Rectangle _Bounds;

        /// <summary>
        /// Gets or sets a value defining the start angle of the <b>Arc</b>.</summary>
        /// <remarks>
        /// <para class="body">This property returns or sets a value that defines the angle at which the arc is started. </para>
        /// <seealso cref="Bounds"/>
        /// <seealso cref="EndAngle"/>
        /// <seealso cref="InnerExtentStart"/>
        /// <seealso cref="InnerExtentEnd"/>
        /// </remarks>        
        [LocalizedDescription("SR_Arc_StartAngle")]
        public virtual double StartAngle {
            get { return this._StartAngle; }
            set { this._StartAngle = value; }
        }
        private double _StartAngle;

        /// <summary>
        /// Gets or sets a value defining the end angle of the <b>Arc</b>.</summary>
        /// <remarks>
        /// <para class="body">This property returns or sets a value that defines the angle at which the arc is ended.</para>
        /// <seealso cref="Bounds"/>
        /// <seealso cref="StartAngle"/>
        /// <seealso cref="InnerExtentStart"/>
        /// <seealso cref="InnerExtentEnd"/>
        /// </remarks>        
        [LocalizedDescription("SR_Arc_EndAngle")]
        public virtual double EndAngle {
            get { return this._EndAngle; }
            set { this._EndAngle = value; }
        }
        private double _EndAngle;

        /// <summary>
        /// Gets or sets a value defining the start radius, with distance measured from the center of the ellipse, of the <b>Arc's</b> <see cref="PrimitiveShape.StrokeElement.Pen"/>.</summary>
        /// <remarks>
        /// <para class="body">This property defines the "inner" radius of the arc. The radius is defined as a distance (in pixels) from the center of the arc. </para>
        /// <seealso cref="Bounds"/>
        /// <seealso cref="StartAngle"/>
        /// <seealso cref="EndAngle"/>
        /// <seealso cref="InnerExtentEnd"/>
        /// </remarks>        
        [LocalizedDescription("SR_Arc_InnerExtentStart")]
        public virtual double InnerExtentStart {
            get { return this._InnerExtentStart; }
            set { this._InnerExtentStart = value; }
        }
        private double _InnerExtentStart;

        /// <summary>
        /// Gets or sets a value defining the end radius, with distance measured from the center of the ellipse, of the <b>Arc's</b> <see cref="PrimitiveShape.StrokeElement.Pen"/>.</summary>
        /// <remarks>
        /// <para class="body">This property defines the "inner" radius of the arc. The radius is defined as a distance (in pixels) from the center of the arc. </para>
        /// <seealso cref="Bounds"/>
        /// <seealso cref="StartAngle"/>
        /// <seealso cref="EndAngle"/>
        /// <seealso cref="InnerExtentStart"/>
        /// </remarks>        
        [LocalizedDescription("SR_Arc_InnerExtentEnd")]
        public virtual double InnerExtentEnd {
            get { return this._InnerExtentEnd; }
            set { this._InnerExtentEnd = value; }
        }
        private double _InnerExtentEnd;
        /// <summary>
        /// Returns a copy of the current Arc.</summary>
        /// <returns></returns>
        /// <remarks>
        /// <para class="body">The <b>Arc</b> returned will have all the properties defined in the original object.</para>
        /// </remarks>
        public virtual Arc Clone() {
            Arc clone = new Arc();

            clone.Bounds = this.Bounds;
            if (this.BrushElement != null) {
                clone.BrushElement = this.BrushElement.OnClone() as BrushElement;
            }
            clone.Element = this.Element;
            clone.EndAngle = this.EndAngle;
            clone.SetComponent(this.GaugeComponent);
            clone.InnerExtentEnd = this.InnerExtentEnd;
            clone.InnerExtentStart = this.InnerExtentStart;
            clone.Key = this.Key;
            clone.StartAngle = this.StartAngle;
            if (this.StrokeElement != null) {
                clone.StrokeElement = this.StrokeElement.Clone();
            }

            return clone;
        }

        protected internal override GaugeCollectionObject OnClone() {
            return this.Clone();
        }

        internal GraphicsPath GetGraphicsPath() {
            if (this.Bounds.Height == 0 || this.Bounds.Width == 0) {
                return null;
            }
            PointF center = Geometry.CenterOf(this.Bounds);

            double startAngle = Geometry.DegreeToRadian(this.StartAngle);
            double endAngle = Geometry.DegreeToRadian(this.EndAngle);
            double workingRadius = this.Bounds.Height / 2d;
            double eccentricity = Geometry.Eccentricity(this.Bounds);

            PointF startOuter = Geometry.EllipsePointAlternate(startAngle, eccentricity, center, workingRadius, this.InnerExtentStart);
            PointF endOuter = Geometry.EllipsePointAlternate(endAngle, eccentricity, center, workingRadius, this.InnerExtentEnd);

            int pointCount = Math.Min(5000, (int)Math.Floor(Math.Abs(endAngle - startAngle) / 0.017453292519943295));
            if (pointCount < 2) { return null; }

            PointF[] paths = new PointF[pointCount];

            paths[0] = startOuter;
            paths[paths.Length - 1] = endOuter;

            double extent = this.InnerExtentEnd - this.InnerExtentStart;
            double frag = extent / pointCount;


            for (int i = 1; i < paths.Length - 1; i++) {
                double a = startAngle + Math.Sign(endAngle - startAngle) * 0.017453292519943295 * i;
                double e = this.InnerExtentStart + frag * i;
                paths[i] = Geometry.EllipsePointAlternate(a, eccentricity, center, workingRadius, e);
            }

            GraphicsPath result = new GraphicsPath();

            result.AddArc(this.Bounds, (float)this.EndAngle, -(float)(this.EndAngle - this.StartAngle));
            result.AddCurve(paths);
            result.CloseFigure();

            return result;
        }

        public override bool HitTest(Point point) {
            using (GraphicsPath path = this.GetGraphicsPath()) {
                return path != null ? path.IsVisible(point) : false;
            }
        }
    }
}
