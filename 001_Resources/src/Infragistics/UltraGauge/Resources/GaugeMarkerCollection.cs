namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A collection of <see cref="GaugeMarker"/> objects.
	/// </summary>
	public abstract class GaugeMarkerCollection : GaugeCollectionBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="GaugeMarkerCollection"/>.
		/// </summary>
		protected GaugeMarkerCollection(IGaugeComponent gaugeComponent) : base(gaugeComponent) { }
		#endregion // Constructor

		#region AddItem

		/// <summary>
		/// Used internally to add a <see cref="GaugeCollectionObject"/> to the collection.
		/// Updates the ranges that an added marker lies in afterward.
		/// </summary>
		/// <param name="obj">The object to add</param>
		/// <returns>The index of the added object.</returns>
		protected override int AddItem(GaugeCollectionObject obj)
		{
			int index = base.AddItem(obj);

			GaugeMarker marker = obj as GaugeMarker;
			if (marker != null)
				marker.UpdateRangesInside();

			return index;
		}
		#endregion //AddItem
	}
}
