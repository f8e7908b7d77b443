namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A collection of <see cref="GaugeRange"/> objects.
	/// </summary>
	public abstract class GaugeRangeCollection : GaugeCollectionBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="GaugeRangeCollection"/>.
		/// </summary>
		protected GaugeRangeCollection(IGaugeComponent gaugeComponent) : base(gaugeComponent) { }
		#endregion // Constructor

		#region GetRange

		/// <summary>
		/// Returns the range at the specified index.
		/// </summary>
		/// <param name="index">The index of the range to return</param>
		/// <returns>The range at the specified index, or null if the item is not a range.</returns>
		public virtual GaugeRange GetRange(int index)
		{
			return this.GetItem(index) as GaugeRange;
		}
		#endregion // GetRange
	}
}
