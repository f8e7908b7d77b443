using System;

namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// An event args object that provides information when a new item is added to a gauge collection object.
    /// </summary>
    internal class GaugeCollectionItemAddedEventArgs : EventArgs
    {
        GaugeCollectionObject _Item;

         /// <summary>
        /// Initializes a new <see cref="GaugeCollectionItemAddedEventArgs"/>.
        /// </summary>
        /// <param name="item">The collection object that has been added.</param>
        internal GaugeCollectionItemAddedEventArgs(GaugeCollectionObject item)
        {
            this._Item = item;
        }

         /// <summary>
        /// A read-only property that returns the collection object that has been added.
        /// </summary>
        // Made the Item type virtual for consistency with other argument classes
        // (this allows us to override the type if we need to at some point)
        public virtual GaugeCollectionObject Item { get { return this._Item; } }
    }
}
