using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A gauge effect that applies a shadow to any primitive (Primitive class) with a brush element (BrushElements property).
	/// </summary>
	public class ShadowGaugeEffect : GaugeEffect
    {
		#region Constructor

		/// <summary>
		/// Creates a new shadow effect.
		/// </summary>
		public ShadowGaugeEffect( ) : this( null ) 
		{
		}

		#endregion Constructor
		
		#region Protected Constructors

		/// <summary>
		/// Creates a new shadow effect.
		/// </summary>
		/// <param name="gaugeComponent">The IGaugeComponent instance.</param>
		protected internal ShadowGaugeEffect( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
			this._Shadow = new Shadow( gaugeComponent );
		}

		#endregion Protected Constructors

		#region Member Variables

		private Shadow _Shadow;

		#endregion Member Variables

		#region Public Methods

		/// <summary>
		/// Applies the effect to a list of primitives.
		/// </summary>
		/// <param name="scene">The list of primitives.</param>
		public override void Apply(PrimitiveCollection scene)
		{
			if ( null == scene )
				return;

			for ( int i = 0; i < scene.Count; ++i )
			{
				PrimitiveShape ps = scene[i] as PrimitiveShape;
				if ( ps != null && ps.BrushElement != null )
				{
					Primitive p = this.Shadow.GetShadowPrimitive( ps );
					if ( p != null )
					{
						scene.InsertBefore( p, ps  );
						i++; // skip past the shadow primitived
					}
				}
			}
		}

		#endregion Public Methods

		#region Properties
		
		#region Shadow

		/// <summary>
		/// Gets/sets a Shadow instance.
		/// </summary>
		[LocalizedDescription("SR_ShadowGaugeEffect_Shadow")]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public virtual Shadow Shadow
		{
			get
			{
				return this._Shadow;
			}
			set
			{
				this._Shadow = value;

				this.Invalidate();
			}
		}

		/// <summary>
		/// Returns true if the Shadow property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeShadow( )
		{
            return null != this._Shadow ? this._Shadow.ShouldSerialize() : false;
		}
		#endregion Shadow

		#endregion Properties

		#region Public Methods

		/// <summary>
		/// Creates a new copy of this GaugeEffect.
		/// </summary>
		/// <remarks>
		/// <p class="body">The returned value will be a copy of this instance, and can be added to the Effects collection of a different Gauge 
		/// instance for example.</p>
		/// </remarks>
		/// <returns>A copy of this ShaddowGaugeEffect.</returns>
		public virtual ShadowGaugeEffect Clone( )
		{
			ShadowGaugeEffect newInstance = new ShadowGaugeEffect();

			newInstance.Enabled = this.Enabled;
			newInstance.Key = this.Key;
			
			newInstance.Shadow = this.Shadow.Clone();

			newInstance.SetComponent( this.GaugeComponent );

			return newInstance;
		}

		#endregion //Public Methods 

		#region Overrides

		/// <summary>
		/// Creates a copy of this <see cref="GaugeCollectionObject"/> instance.
		/// </summary>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}
				
		/// <summary>
		/// Returns true if the object should be serialized.
		/// </summary>
		internal override bool ShouldSerialize()
		{
            return base.ShouldSerialize() || this.ShouldSerializeShadow();
		}

		#endregion Overrides
	}
}
