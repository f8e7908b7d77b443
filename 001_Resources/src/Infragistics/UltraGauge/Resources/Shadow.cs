using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources {
    /// <summary>
    /// Clase donde se define cómo será la sombra a nivel general.
    /// </summary>
    /// <remarks>
    /// <para class="body">Class donde se establece la profundidad de la sombra así como el ángulo que manterdrá y 
    /// un grupo de elementos para declarar tanto el pincel como la pluma.
    /// </para>
    /// </remarks>
    public class Shadow : GaugeAppearanceObject {
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="Shadow"/> 
        /// </summary>
        public Shadow()
            : this((IGaugeComponent)null) {
        }

        protected internal Shadow(IGaugeComponent gaugeComponent) : base(gaugeComponent) {
            this.StrokeElement = new StrokeElement(gaugeComponent);
        }

        /// <summary>
        /// Devuelve una variable tipo Primitive con las propiedades aplicadas a la sombra.
        /// </summary>
        /// <param name="sourcePrimitive">Objeto Primitive</param>
        /// <returns>Primitive object</returns>
        /// <remarks>
        /// <para class="body">Devuelve la sombra aplicándole a cada tipo de objeto o Primitive sus propiedades correspondientes.
        /// Como se puede observar en el código, su desarrollo recae en la asignación de cómo queremos que sea la sombra 
        /// persiguiendo unos parámetros calculados a través de los propiedades que posee el objeto como por ejemplo
        /// la profundidad y el ángulo, que son los parámetros principales para determinar esta acción.
        /// Por último, la devolución del Primitive para determinar cuales serían las propiedades definitivas aplicadas a
        /// ese objeto en concreto.
        /// </para>
        /// </remarks>
        public virtual Primitive GetShadowPrimitive(Primitive sourcePrimitive) {
            if (sourcePrimitive == null || sourcePrimitive.Element is Shadow) {
                return null;
            }

            float xO = (float)(this.Depth * System.Math.Cos((Math.PI * this.Angle) / 180.0));
            float yO = (float)(this.Depth * System.Math.Sin((Math.PI * this.Angle) / 180.0));

            Primitive result;

            if (sourcePrimitive is Box) {
                Box source = (Box)sourcePrimitive;
                Rectangle sbounds = source.Bounds;
                Rectangle bnew = Rectangle.Round(new RectangleF(sbounds.X + xO, source.Bounds.Y + yO, source.Bounds.Width, (float)source.Bounds.Height));
                Box destination = new Box(bnew);
                destination.BrushElement = this.BrushElement;
                destination.StrokeElement = this.StrokeElement;

                result = destination;
            } else if (sourcePrimitive is Ellipse) {
                Ellipse source = (Ellipse)sourcePrimitive;

                Ellipse ellipse = new Ellipse();
                ellipse.Bounds = Rectangle.Round(new RectangleF(source.Bounds.X + xO, source.Bounds.Y + yO, source.Bounds.Width, (float)source.Bounds.Height));
                ellipse.BrushElement = this.BrushElement;
                ellipse.StrokeElement = this.StrokeElement;

                result = ellipse;
            } else if (sourcePrimitive is Wedge) {
                Wedge source = (Wedge)sourcePrimitive;

                Wedge wedge = new Wedge();

                wedge.Bounds = Rectangle.Round(new RectangleF(source.Bounds.X + xO, source.Bounds.Y + yO, source.Bounds.Width, (float)source.Bounds.Height));
                wedge.StartAngle = source.StartAngle;
                wedge.EndAngle = source.EndAngle;
                wedge.InnerExtent = source.InnerExtent;
                wedge.OuterExtent = source.OuterExtent;
                wedge.BrushElement = this.BrushElement;
                wedge.StrokeElement = this.StrokeElement;

                result = wedge;
            } else if (sourcePrimitive is Polygon) {
                Polygon source = (Polygon)sourcePrimitive;

                Polygon destination = null;

                if (source.Points != null && source.Points.Length > 0) {
                    PointF[] points = new PointF[source.Points.Length];
                    for (int i = 0; i < source.Points.Length; i++) {
                        points[i] = new PointF(source.Points[i].X + xO, source.Points[i].Y + yO);
                    }

                    destination = new Polygon(points);
                }

                if (destination != null) {
                    destination.BrushElement = this.BrushElement;
                    destination.StrokeElement = this.StrokeElement;
                    result = destination;
                } else {
                    result = null;
                }
            } else if (sourcePrimitive is Arc) {
                Arc source = (Arc)sourcePrimitive;

                Arc newArc = new Arc();

                newArc.BrushElement = this.BrushElement;
                newArc.StrokeElement = this.StrokeElement;

                Rectangle r = source.Bounds;
                r.Offset((int)xO, (int)yO);
                newArc.Bounds = r;
                newArc.StartAngle = source.StartAngle;
                newArc.EndAngle = source.EndAngle;
                newArc.InnerExtentStart = source.InnerExtentStart;
                newArc.InnerExtentEnd = source.InnerExtentEnd;

                result = newArc;
            } else if (sourcePrimitive is Text) {
                Text source = (Text)sourcePrimitive;

                Text text = new Text();

                text.BrushElement = this.BrushElement;
                text.RotationAngle = source.RotationAngle;
                text.Font = source.Font;
                text.TextString = source.TextString;

                Rectangle r = source.Bounds;
                r.Offset((int)xO, (int)yO);
                text.Bounds = r;

                result = text;
            } else if (sourcePrimitive is Path) {
                Path source = sourcePrimitive as Path;

                if (source.GraphicsPath != null) {
                    GraphicsPath gp = source.GraphicsPath.Clone() as GraphicsPath;
                    if (gp != null) {
                        using (Matrix m = new Matrix()) {
                            m.Translate(xO, yO);
                            gp.Transform(m);
                        }

                        Path destination = new Path(gp);

                        destination.BrushElement = this.BrushElement;
                        destination.StrokeElement = this.StrokeElement;
                        result = destination;
                    } else {
                        result = null;
                    }
                } else {
                    result = null;
                }
            } else {
                result = null;
            }

            if (result != null) {
                result.Element = this;
            }
            return result;
        }
        /// <summary>
        /// Gets o sets un valor que define como será de profunda la sombra
        /// </summary>
        /// <remarks>
        /// <para class="body">Esta propiedad devuelve o establece el valor que indicará cuán de grande será la sombra respecto al objeto. 0 sería sin apenas sombra
        /// y cuanto mayor sea, mayor aumentará la cantidad de sombra.
        /// </para>
        /// </remarks>
        /// <seealso cref="Angle"/>
        [LocalizedDescription("SR_Shadow_Depth")]
        [DefaultValue(5)]
        public virtual int Depth {
            get {
                return this._Depth;
            }
            set {
                this._Depth = value;
                Invalidate();
            }
        }
        private int _Depth = 5;



        /// <summary>
        /// Gets or sets a reference to the Shadow object's indexed brush.</summary>
        /// <remarks>
        /// <para class="body">Using the <b>BrushElement</b> property is the same as using the <see cref="BrushElements"/> "Item" property with an index of zero.</para>
        /// </remarks>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("SR_Shadow_BrushElement")]
        public virtual BrushElement BrushElement {
            get {
                return this.BrushElements != null && this.BrushElements.Count > 0 ? this.BrushElements[0] : null;
            }
            set {
                this.BrushElements.Clear();
                this.BrushElements.Add(value);

                if (value != null) {
                    value.SetComponent(GaugeComponent);
                }

                this.Invalidate();
            }
        }


        /// <summary>
        /// Gets or sets a reference to the Shadow object's StrokeElement.
        /// </summary>
        /// <remarks>
        /// <para class="body">The <b>StrokeElement</b> provides access to the StrokeElement used to outline the shadow.</para>
        /// </remarks>
        [LocalizedDescription("SR_Shadow_StrokeElement")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public virtual StrokeElement StrokeElement {
            get {
                return this._StrokeElement;
            }
            set {
                this._StrokeElement = value;

                if (value != null) {
                    value.SetComponent(GaugeComponent);
                }

                this.Invalidate();
            }
        }
        private StrokeElement _StrokeElement;

        /// <summary>
        /// Gets or sets a reference to the ShapePrimitive object's Brush Elements.</summary>
        /// <remarks>
        /// <para class="body">The <b>BrushElements</b> collection provides a hierarchical listing of all of the brushes currently assigned to the ShapePrimitive. You can think of each brush as a layer in the object's composition.</para>
        /// </remarks>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public BrushElementCollection BrushElements {
            get {
                return this._BrushElements;
            }
        }
        private BrushElementCollection _BrushElements = new BrushElementCollection();

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeBrushElements() {
            return this._BrushElements != null && this._BrushElements.ShouldSerialize();
        }

        /// <summary>
        /// Gets or sets un valor que da la vuelta a la sombra.
        /// </summary>
        /// <remarks>
        /// <para class="body">Esta propiedad devuelve o establece el valor que indicará de qué direción es la sombra devuelta.
        /// Por defecto viene definida a 45 grados.
        /// </para>
        /// </remarks>
        /// <seealso cref="Depth"/>
        [LocalizedDescription("SR_Shadow_Angle")]
        [DefaultValue(45d)]
        public virtual double Angle {
            get {
                return this._Angle;
            }
            set {
                this._Angle = value;
                Invalidate();
            }
        }
        private double _Angle = 45d;

        /// <summary>
        /// Devuelve una copia exacta ("Clone") del objeto Shadow.
        /// </summary>
        /// <returns>Copia del objeto Shadow</returns>
        /// <remarks>
        /// <para class="body">El objeto Shadow devuelto tendrá todas las propiedades de el objeto original.
        /// </para>
        /// </remarks>
        public virtual Shadow Clone() {
            Shadow shadow = new Shadow();
            shadow.Angle = this.Angle;
            if (this.BrushElement != null) {
                shadow.BrushElement = this.BrushElement.OnClone() as BrushElement;
            }
            if (this.StrokeElement != null) {
                shadow.StrokeElement = this.StrokeElement.Clone();
            }
            shadow.Depth = this.Depth;
            shadow.SetComponent(this.GaugeComponent);

            return shadow;
        }

        internal override bool ShouldSerialize() {
            return base.ShouldSerialize() ||
                    this.ShouldSerializeBrushElements() ||
                    this.ShouldSerializeStrokeElement() ||
                    this._Angle != 45d ||
                    this._Depth != 5;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeStrokeElement() {
            return this._StrokeElement != null && this._StrokeElement.ShouldSerialize();
        }

        protected internal override void SetComponent(IGaugeComponent gaugeComponent) {
            base.SetComponent(gaugeComponent);
            if (this.BrushElement != null) {
                this.BrushElement.SetComponent(gaugeComponent);
            }
            if (this.StrokeElement != null) {
                this.StrokeElement.SetComponent(gaugeComponent);
            }
        }
    }
}
