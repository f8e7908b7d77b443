namespace Infragistics.UltraGauge.Resources
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// Represents a visual object associated with an <see cref="UltraWinGauge.UltraGauge"/>.
	/// </summary>
	public abstract class GaugeCollectionObject : GaugeAppearanceObject, System.ICloneable
	{
		#region private vars
		/// <summary>
		/// Specify the key to use when adding to collections.
		/// </summary>
		private string _Key = null;
		#endregion

		#region Constructors
		/// <summary>
		/// Creates a GaugeCollectionObject.
		/// </summary>
		/// <param name="gaugeComponent">The <see cref="IGaugeComponent"/> that is associated with the object.</param>
		protected GaugeCollectionObject(IGaugeComponent gaugeComponent)
			:base(gaugeComponent)
        {}
        #endregion

		#region Public Properties
			#region Key

		/// <summary>
		/// Key value used when adding to collections.  Buy navigation in the collection through Key will be supported.
		/// </summary>
		[LocalizedDescription("SR_GaugeCollectionObject_Key")]
		[DefaultValue(null)]
		public virtual string Key
		{
			get { return _Key; }
			set 
			{ 
				_Key = value;
			}
		}

			#endregion //Key
		#endregion // Public Properties
		#region Implementation of ICloneable
		object ICloneable.Clone()
		{
			return this.OnClone();
		}
		#endregion // Implementation of ICloneable

		#region Private/Protected

		#region OnClone
		/// <summary>
		/// Called to clone the item.
		/// </summary>
		/// <returns>The cloned object</returns>
		protected internal abstract GaugeCollectionObject OnClone();

		#endregion // OnClone
			#region ShouldSerialize
		internal override bool ShouldSerialize( )
		{
			return null != this.Key;
		}

			#endregion // ShouldSerialize
		#endregion // Private/Protected
    }
}
