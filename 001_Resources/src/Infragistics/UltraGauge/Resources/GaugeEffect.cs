using System.ComponentModel;

using Infragistics.Shared;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Base class for gauge effects.
	/// </summary>
	public abstract class GaugeEffect : GaugeCollectionObject
	{
		#region Protected Constructors

		/// <summary>
		/// Initializes a new instance of a gauge effect.
		/// </summary>
		/// <param name="gaugeComponent">The gauge component that contains this effect.</param>
		protected GaugeEffect( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion Protected Constructors

		#region Member Variables

		private bool _Enabled = true;

		#endregion Member Variables

		#region Public Methods

		/// <summary>
		/// Applies the effect to a list of primitives.
		/// </summary>
		/// <param name="scene">The list of primitives.</param>
		public abstract void Apply(PrimitiveCollection scene);

		#endregion Public Methods

		#region Properties

		#region Enabled

		[LocalizedDescription("SR_GaugeEffect_Enabled")]
		[DefaultValue(true)]
		/// <summary>
		/// Gets/sets a flag indicating whether this effect is enabled. 
		/// </summary>
		public virtual bool Enabled
		{
			get
			{
				return this._Enabled;
			}
			set
			{
				this._Enabled = value;

				this.Invalidate();
			}
		}

		#endregion Enabled

		#endregion Properties

		#region Internal Methods

		internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize() || !this._Enabled;
		}

		#endregion Internal Methods
	}
}
