using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources {
    /// <summary>
    /// Path class.
    /// </summary>
    public class Path : PrimitiveShape {
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="Path"/> 
        /// </summary>
        public Path()
            : this((GraphicsPath)null) {
        }
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="Path"/> 
        /// </summary>
        public Path(GraphicsPath graphicsPath) {
            this.GraphicsPath = graphicsPath;
        }

        public virtual GraphicsPath GraphicsPath {
            get { return this._GraphicsPath; }
            set { this._GraphicsPath = value; }
        }
        private GraphicsPath _GraphicsPath;

        /// <summary>
        /// Devuelve una copia exacta ("Clone") del objeto Path.
        /// </summary>
        /// <returns>Copia del objeto Path</returns>
        /// <remarks>
        /// <para class="body">El objeto Path devuelto tendrá todas las propiedades de el objeto original.
        /// </para>
        /// </remarks>
        public virtual Path Clone() {
            Path pathClone = new Path();

            foreach (BrushElement brushElement in this.BrushElements) {
                pathClone.BrushElements.Add(brushElement.OnClone() as BrushElement);
            }
            pathClone.Element = this.Element;
            pathClone.SetComponent(this.GaugeComponent);
            if (this.GraphicsPath != null) {
                pathClone.GraphicsPath = this.GraphicsPath.Clone() as GraphicsPath;
            }
            pathClone.Key = this.Key;
            if (this.StrokeElement != null) {
                pathClone.StrokeElement = this.StrokeElement.Clone();
            }

            return pathClone;
        }

        protected internal override GaugeCollectionObject OnClone() {
            return this.Clone();
        }

        public override bool HitTest(Point point) {
            return (this.GraphicsPath != null && this.GraphicsPath.IsVisible(point));
        }


    }
}
