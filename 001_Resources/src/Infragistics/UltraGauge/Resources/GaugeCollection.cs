using System;
using System.Drawing.Design;
using System.ComponentModel;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A collection class for <see cref="Gauge"/> objects.
	/// </summary>
	[Editor("Infragistics.UltraGauge.Resources.Editor.GaugeCollectionEditor, Pelvalio.Win.UltraGauge.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
	public class GaugeCollection : GaugeCollectionBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="GaugeCollection"/>.
		/// </summary>
		public GaugeCollection() : this(null) { }

		/// <summary>
		/// Initializes a new <b>GaugeCollection</b>
		/// </summary>
		/// <param name="gaugeComponent">The related <see cref="IGaugeComponent"/>.</param>
		protected internal GaugeCollection(IGaugeComponent gaugeComponent) : base(gaugeComponent) { }
		#endregion //Constructor

		#region Add

		/// <summary>
		/// Adds a <see cref="Gauge"/> to the collection.
		/// </summary>
		/// <param name="gauge">The gauge to add.</param>
		/// <returns>The index of the newly added gauge.</returns>
		public virtual int Add(Gauge gauge)
		{
			return this.AddItem(gauge);
		}

		/// <summary>
		/// Creates and adds a new <see cref="RadialGauge"/> to the collection.
		/// </summary>
		/// <returns>The new gauge.</returns>
		public virtual RadialGauge AddRadialGauge()
		{
			RadialGauge g = new RadialGauge();

			this.Add(g);

			return g;
		}

		/// <summary>
		/// Creates and adds a new <see cref="LinearGauge"/> to the collection.
		/// </summary>
		/// <returns>The new gauge.</returns>
		public virtual LinearGauge AddLinearGauge()
		{
			LinearGauge g = new LinearGauge();

			this.Add(g);

			return g;
		}

		/// <summary>
		/// Creates and adds a new <see cref="SegmentedDigitalGauge"/> to the collection.
		/// </summary>
		/// <returns>The new gauge.</returns>
		public virtual SegmentedDigitalGauge AddSegmentedDigitalGauge()
		{
			SegmentedDigitalGauge g = new SegmentedDigitalGauge();

			this.Add(g);

			return g;
		}
		#endregion //Add

		#region Indexer

		/// <summary>
		/// Indexer. Provides access to and the ability to modify gauges by index.
		/// </summary>
		public Gauge this[int index]
		{
			get
			{
				return this.GetItem(index) as Gauge;
			}
			set
			{
				this.SetItem(index, value);
			}
		}
		#endregion //Indexer

		#region FromKey

		/// <summary>
		/// Returns the <see cref="Gauge"/> with the specified key or null 
		/// if no such gauge is found in the collection.
		/// </summary>
		/// <param name="key">The key of the gauge to find.</param>
		/// <returns>The gauge with the given key or null if it could not be found.</returns>
		public virtual Gauge FromKey(string key)
		{
			return base.FromKey(key) as Gauge;
		}

		#endregion // FromKey
	}
}
