using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources {
    public abstract class Primitive : GaugeCollectionObject {
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="Primitive"/> 
        /// </summary>
        protected Primitive() : base(null) {
        }

        /// <summary>
        /// Gets a value that indicates whether the shape is currently beneath the mouse cursor.</summary>
        /// <remarks>
        /// <para class="body">Client applications can poll the <b>IsMouseOver</b> property to determine if a shape reacted to the mouse moving over it. Note that client applications do not need to determine if the shape is moused over in order to produce mouse over behavior. The gauge performs that check when the operating system provides a mouse move notification. Client applications can determine if a particular shape is at the mouse cursor position by calling the shape's <see cref = "HitTest(Point)" /> method and whether a mouse move event has been raised for the shape by checking the value of the shape's <see cref = "IsMouseOver" /> property.</para>
        /// <seealso cref="ShapePrimitive.HitTest(Point)" />
        /// <seealso cref="ShapePrimitive.IsMouseDown" />
        /// </remarks>
        public virtual bool IsMouseOver {
            get { return this._IsMouseOver; }
        }
        private bool _IsMouseOver;

        /// <summary>
        /// Devuelve True si el punto especificado impacta con la forma y False
        /// en caso contrario. La implementación base siempre devuelve False.
        /// </summary>
        /// <param name="point">Posición del puntero</param>
        /// <returns>True si el punto impacta con la forma</returns>
        public virtual bool HitTest(Point point) {
            return false;
        }


        internal void SetMouseOver(bool mouseOver) {
            this._IsMouseOver = mouseOver;
        }

        /// <summary>
        /// Gets a value that indicates whether the left mouse button and the shape are both down.</summary>
        /// <remarks>
        /// 	<para class="body">Client applications can poll the <b>IsMouseDown</b> property to determine if a shape and left mouse button are both down. Note that client applications do not need to determine if the shape is down in order to produce specific shape behavior. The gauge performs that check when the operating system provides a mouse down notification. Client applications can determine if a particular shape has the mouse cursor over top of it when the left mouse button is down by calling the shape's 
        /// <see cref = "HitTest(Point)" />
        /// method and checking the value of the <see cref = "IsMouseDown" /> property.</para>
        /// 	<seealso cref = "ShapePrimitive.HitTest(Point)" />
        /// 	<seealso cref = "ShapePrimitive.IsMouseOver" />
        /// </remarks>
        public virtual bool IsMouseDown {
            get { return this._IsMouseDown; }
        }
        private bool _IsMouseDown;

        internal void SetMouseDown(bool mouseDown) {
            this._IsMouseDown = mouseDown;
        }
        /// <summary>
        /// Gets/Sets a reference to the uniquely capable <see cref="GaugeAppearanceObject"/> that defines the appearance of the <i>Primitive</i> object.</summary>
        /// <remarks>
        /// 	<para class="body">When providing a <see cref = "GaugeAppearanceObject" /> object to the <b>Element</b> property, it can be thought of as creating a “style” from that object.  That style will only be applied to this <i>Primitive</i> object unless a shallow copy of that object is assigned to other <i>Primitive</i> objects.
        /// 	</para>
        ///  <para class="note"><b>Note: </b> The Primitive Object can have several appearance components. They must be of the type <b>GaugeAppearanceObject</b>. By default all primitive objects can have a <seealso cref=" Infragistics.UltraGauge.Resources.Shadow"/> component. Several gauges using the Primitive Object have Appearance properties which may have their own inheriting classes. To know which particular appearance properties are available, please refer to the derived classes which use the Primitive object as a base. A list of these inheriting classes is available below.
        ///  </para>
        ///  <seealso cref="CircularGaugeFrameAppearance"/>
        /// <seealso cref="RangeIndicatorAppearance"/>
        /// <seealso cref="NeedleAppearance"/>
        /// <seealso cref="CircularGaugeScaleAppearance"/>
        /// <seealso cref="CircularGaugeScaleLabelsAppearance"/>
        /// <seealso cref="TickmarkAppearance"/>
        /// <seealso cref="LinearGaugeFrameAppearance"/>
        /// <seealso cref="LinearGaugeScaleAppearance"/>
        /// <seealso cref="LinearGaugeScaleLabelsAppearance"/>
        /// <seealso cref="RadialGaugeScaleLabelsAppearance"/> 
        /// </remarks>
        public virtual GaugeAppearanceObject Element {
            get { return this._Element; }
            set { this._Element = value; }
        }
        private GaugeAppearanceObject _Element;
    }
}
