using System;

using System.ComponentModel;
using System.Drawing.Design;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A collection of gauge effects.
	/// </summary>
	[Editor("Infragistics.UltraGauge.Resources.Editor.GaugeEffectCollectionEditor, Pelvalio.Win.UltraGauge.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
	public class GaugeEffectCollection : GaugeCollectionBase
	{
		#region Constructors

		/// <summary>
		/// Creates a new GaugeEffectCollection instance.
		/// </summary>
		public GaugeEffectCollection( ) : this( null )
		{
		}

		/// <summary>
		/// Creates a new GaugeEffectCollection instance.
		/// </summary>
		/// <param name="gaugeComponent">The IGaugeComponent instance this collection belongs to.</param>
		protected internal GaugeEffectCollection( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion Constructors

		#region Public Methods

		/// <summary>
		/// Gets/sets the effect at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the effect.</param>
		public virtual GaugeEffect this[int index]
		{
			get
			{
				return this.GetItem( index ) as GaugeEffect;
			}
			set
			{
				this.SetItem( index, value );
			}
		}

		/// <summary>
		/// Adds an effect to the collection.
		/// </summary>
		/// <param name="effect">The effect to add.</param>
		/// <returns>The index at which the effect was added.</returns>
		public virtual int Add( GaugeEffect effect )
		{
			return this.AddItem( effect );
		}

		/// <summary>
		/// Returns the effect with the specified key.
		/// </summary>
		/// <param name="key">The key of the effect.</param>
		/// <returns>The effect with the given key, or null.</returns>
		public new virtual GaugeEffect FromKey( string key )
		{
			return base.FromKey( key ) as GaugeEffect;
		}

		#endregion Public Methods
	}
}
