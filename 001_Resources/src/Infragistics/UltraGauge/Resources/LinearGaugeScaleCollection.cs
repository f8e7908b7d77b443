using System;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.UltraGauge.Resources;

namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Collection of LinearGaugeScale objects.
    /// </summary>
    [Editor("Infragistics.UltraGauge.Resources.Editor.LinearGaugeScaleCollectionEditor, Pelvalio.Win.UltraGauge.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
    public class LinearGaugeScaleCollection : GaugeCollectionBase
    {
        private LinearGauge _Gauge;


        /// <summary>
        /// Creates a new instance of the LinearGaugeScaleCollection object.
        /// </summary>
        public LinearGaugeScaleCollection()
            : this(null)
        { }

        /// <summary>
        /// Hidden. Creates a new instance of the LinearGaugeScaleCollection object.
        /// </summary>
        protected internal LinearGaugeScaleCollection(IGaugeComponent gaugeComponent)
            : base(gaugeComponent)
        { }


        /// <summary>
        /// Adds the specified LinearGaugeScale to the collection.
        /// </summary>
        /// <param name="scale">A LinearGauageScale object.</param>
        /// <returns>The index of the added object within the collection.</returns>
        public virtual int Add(LinearGaugeScale scale)
        {
            return AddItem(scale);
        }

        /// <summary>
        /// Adds the object to the collection.
        /// </summary>
        /// <param name="obj">The object to add.</param>
        /// <returns>The index of the added object within the collection.</returns>
        protected override int AddItem(GaugeCollectionObject obj)
        {
            LinearGaugeScale scale = obj as LinearGaugeScale;

            if (scale != null)
                scale.SetGauge(this.Gauge);

            return base.AddItem(obj);
        }

        /// <summary>
        /// Returns or sets the LinearGaugeScale object at the specified position in the collection.
        /// </summary>
        public new LinearGaugeScale this[int index]
        {
            get { return GetItem(index) as LinearGaugeScale; }
            set { SetItem(index, value); }
        }

        /// <summary>
        /// Hidden.
        /// </summary>
        [Browsable(false)]
        public virtual LinearGauge Gauge
        {
            get { return _Gauge; }
        }

        /// <summary>
        /// Hidden.
        /// </summary>
        internal void SetGauge(LinearGauge gauge)
        {
            _Gauge = gauge;

            foreach (LinearGaugeScale scale in this)
                scale.SetGauge(gauge);
        }

        /// <summary>
        /// Returns a linear gauge scale based on its key.
        /// </summary>
        /// <param name="key">The key of the scale to retrieve.</param>
        /// <returns></returns>
        public virtual LinearGaugeScale FromKey(System.String key)
        {
            return base.FromKey(key) as LinearGaugeScale;
        }
    }

}
