namespace Infragistics.UltraGauge.Resources
{
	using System;
	/// <summary>
	/// Represents a collection of gauge annotations.
	/// </summary>
	[System.ComponentModel.Editor("Infragistics.UltraGauge.Resources.Editor.GaugeAnnotationCollectionEditor, Pelvalio.Win.UltraGauge.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	public class GaugeAnnotationCollection : GaugeCollectionBase
	{
		/// <summary>
		/// Creates a GaugeAnnotationCollection for use by the <see cref="UltraWinGauge.UltraGauge"/>.
		/// </summary>
		public GaugeAnnotationCollection()
			:this(null)
		{}

		/// <summary>
		/// Creates a GaugeAnnotationCollection for use by the <see cref="UltraWinGauge.UltraGauge"/>.
		/// </summary>
		/// <param name="gaugeComponent">The <see cref="IGaugeComponent"/> that is associated with the object.</param>
		protected internal GaugeAnnotationCollection(IGaugeComponent gaugeComponent)
			:base(gaugeComponent)
        {}

		#region Properties
			#region public/static
			/// <summary>
			/// Gets or sets a GaugeAnnotation that is contained within the collection.
			/// </summary>
			public virtual GaugeAnnotation this[int index]
			{
				get { return this.GetItem(index) as GaugeAnnotation; }
				set { this.SetItem(index, value);}
			}
			#endregion public/static

			#region protected/private
			#endregion
		#endregion Properties

		#region Methods
			#region public/static
				/// <summary>
				/// Adds a gauge annotation to the collection.
				/// </summary>
				public virtual int Add( GaugeAnnotation annotation )
				{
					return this.AddItem(annotation);
				}
				/// <summary>
				/// Returns the gauge annotation with the associated key.
				/// </summary>
				public virtual GaugeAnnotation FromKey(string key)
				{
					return base.FromKey(key) as GaugeAnnotation;
				}
			#endregion // public/static

			#region protected/private
			#endregion // protected/private
		#endregion // Methods
	}
}
