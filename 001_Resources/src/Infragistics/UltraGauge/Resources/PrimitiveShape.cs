using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources {
    /// <summary>
    /// Primitive shape class.
    /// </summary>
    public abstract class PrimitiveShape : Primitive {
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="PrimitiveShape"/> 
        /// </summary>
        protected PrimitiveShape() {
        }

        /// <summary>
        /// Returns a reference to the ShapePrimitive object's indexed brush.</summary>
        /// <remarks>
        /// <para class="body">Using the <b>BrushElement</b> property is the same as using the <see cref="BrushElements"/> "Item" property with an index of zero.</para>
        /// <para class="note"><b>Note</b>
        /// The Infragistics.UltraGauge.Resources, which this object resides in, contain both Primitives and Brushes. Primitives are composited of brushes. Read more on the nature of what brushes contain in <see cref="BrushElements"/> and see <see cref="BrushElement"/> for more information on what a brush does.</para>
        /// </remarks>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual BrushElement BrushElement {
            get {
                return this.BrushElements != null && this.BrushElements.Count > 0 ? this.BrushElements[0] : null;
            }
            set {
                this.BrushElements.Clear();
                this.BrushElements.Add(value);
            }
        }

        /// <summary>
        /// Returns a reference to the ShapePrimitive object's Brush Elements.</summary>
        /// <remarks>
        /// <para class="body">The <b>BrushElements</b> collection provides a hierarchical listing of all of the brushes currently assigned to the ShapePrimitive. You can think of each brush as a layer in the object's composition.</para>
        /// <para class="note"><b>Note</b>
        /// The Infragistics.UltraGauge.Resources, which this object resides in, contain both Primitives and Brushes. Primitives are composited of brushes. Read more on the nature of what brushes contain and see <see cref="BrushElements"/> and see <see cref="BrushElement"/> for more information on what a brush is."</para>
        /// </remarks>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public BrushElementCollection BrushElements {
            get { return this._BrushElements; }
        }
        private BrushElementCollection _BrushElements = new BrushElementCollection();

        /// <summary>
        /// Returns or sets a reference to the ShapePrimitive's StrokeElement.</summary>
        /// <remarks>
        /// <para class="body">The <b>StrokeElement</b> provides access to the <see cref="Pen"/> used to outline the shape.</para>
        /// </remarks>
        public virtual StrokeElement StrokeElement {
            get { return this._StrokeElement; }
            set { this._StrokeElement = value; }
        }
        private StrokeElement _StrokeElement;
    }
}
