using System;

namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// A typed GaugeCollectionBase class for containing LinearGaugeRange objects.
    /// </summary>
    [System.ComponentModel.EditorAttribute("Infragistics.UltraGauge.Resources.Editor.LinearGaugeRangeCollectionEditor, Pelvalio.Win.UltraGauge.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	public class LinearGaugeRangeCollection : GaugeRangeCollection
	{
		private LinearGaugeScale _Scale;

		/// <summary>
		/// Constructor for <see cref="LinearGaugeRangeCollection"/> class.
		/// </summary>
        public LinearGaugeRangeCollection() 
			: this(null) 
		{
		}

		/// <summary>
		/// Constructor for <see cref="LinearGaugeRangeCollection"/> class.
		/// </summary>
		/// <param name="gaugeComponent">Containing component.</param>
        protected internal LinearGaugeRangeCollection(IGaugeComponent gaugeComponent) 
			: base(gaugeComponent) 
		{
		}

		/// <summary>
		/// Adds a LinearGaugeRange to the collection object.
		/// </summary>
		/// <param name="range">The <see cref="LinearGaugeRange"/> object to add.</param>
		/// <returns>The index of the newly added <see cref="LinearGaugeRange"/> object.</returns>
		public virtual int Add(LinearGaugeRange range)
		{
			return this.AddItem(range);
		}

		protected override int AddItem(GaugeCollectionObject obj)
		{
			LinearGaugeRange r = obj as LinearGaugeRange;

			if (r != null)
			{
				r.SetScale(this.Scale);
			}

			return base.AddItem(obj);
		}

		/// <summary>
		/// Indexer for LinearGaugeRange collection.
		/// </summary>
		public new LinearGaugeRange this[int index]
		{
			get { return this.GetItem(index) as LinearGaugeRange; }
			set { this.SetItem(index, value); }
		}
		/// <summary>
		/// Returns parent <see cref="LinearGaugeScale"/> object (Read-only).
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual LinearGaugeScale Scale
		{
			get { return _Scale; }
		}

		internal void SetScale(LinearGaugeScale scale)
		{
			_Scale = scale;

			foreach (LinearGaugeRange r in this)
			{
				r.SetScale(scale);
			}
		}

		/// <summary>
		/// Returns the LinearGaugeRange object of the specified key.
		/// If there is no exisitng object, null is returned.
		/// </summary>
		/// <param name="key">The key</param>
		/// <returns></returns>
		public virtual LinearGaugeRange FromKey(string key)
		{
			return base.FromKey(key) as LinearGaugeRange;
		}
    }
}
