using System;
using System.ComponentModel;

namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// A typed GaugeCollectionBase class for containing RadialGaugeMarker objects.
    /// </summary>
    [System.ComponentModel.EditorAttribute("Infragistics.UltraGauge.Resources.Editor.RadialGaugeMarkerCollectionEditor, Pelvalio.Win.UltraGauge.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	public class RadialGaugeMarkerCollection : GaugeMarkerCollection
	{
		private RadialGaugeScale _Scale;

		/// <summary>
		/// Constructor for <see cref="RadialGaugeMarkerCollection"/> class.
		/// </summary>
        public RadialGaugeMarkerCollection() 
			: this(null) 
		{
		}

		/// <summary>
		/// Constructor for <see cref="RadialGaugeMarkerCollection"/> class.
		/// </summary>
		/// <param name="gaugeComponent">Containing component.</param>
        protected internal RadialGaugeMarkerCollection(IGaugeComponent gaugeComponent) 
			: base(gaugeComponent) 
		{
		}

		/// <summary>
		/// Adds a RadialGaugeMarker to the collection object.
		/// </summary>
		/// <param name="marker">The <see cref="RadialGaugeMarker"/> object to add.</param>
		/// <returns>The index of the newly added <see cref="RadialGaugeMarker"/> object.</returns>
		public virtual int Add(RadialGaugeMarker marker)
		{
			return this.AddItem( marker );
		}

        /// <summary>
        /// Creates a new <see cref="RadialGaugeNeedle"/>, adds it to the collection, and returns it.
        /// </summary>
        /// <returns>A new <see cref="RadialGaugeNeedle"/> object.</returns>
        public virtual RadialGaugeNeedle AddNeedle()
        {
            RadialGaugeNeedle needle = new RadialGaugeNeedle();
            this.Add( needle );
            return needle;
        }

        /// <summary>
        /// Creates a new <see cref="RadialGaugeBarMarker"/>, adds it to the collection, and returns it.
        /// </summary>
        /// <returns>A new <see cref="RadialGaugeBarMarker"/> object.</returns>
        public virtual RadialGaugeBarMarker AddBarMarker()
        {
            RadialGaugeBarMarker marker = new RadialGaugeBarMarker();
            this.Add( marker );
            return marker;
        }
		/// <summary>
		/// Returns the RadialGaugeMarker object of the specified key.
		/// If there is no exisitng object, null is returned.
		/// </summary>
		/// <param name="key">The key</param>
		/// <returns></returns>
		public virtual RadialGaugeMarker FromKey(string key)
		{
			return base.FromKey(key) as RadialGaugeMarker;
		}

		protected override int AddItem(GaugeCollectionObject obj)
		{
			RadialGaugeMarker m = obj as RadialGaugeMarker;

			if (m != null)
			{
				m.SetScale(this.Scale);
			}

			return base.AddItem(obj);
		}

		/// <summary>
		/// Indexer for RadialGaugeMarker collection.
		/// </summary>
		public new RadialGaugeMarker this[int index]
		{
			get { return this.GetItem(index) as RadialGaugeMarker; }
			set { this.SetItem(index, value); }
		}
		/// <summary>
		/// Returns parent <see cref="RadialGaugeScale"/> object (Read-only).
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual RadialGaugeScale Scale
		{
			get { return _Scale; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeScale()
		{
			return false;
		}

		internal void SetScale(RadialGaugeScale scale)
		{
			_Scale = scale;

			foreach (RadialGaugeMarker m in this)
			{
				m.SetScale(scale);
			}
		}


        internal override bool ShouldSerialize()
        {
            return base.ShouldSerialize();
        }        
    }
}
