using System;
using System.ComponentModel;

namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Encapsulates a collection of RadialGaugeScale objects.
    /// </summary>
	[Editor( "Infragistics.UltraGauge.Resources.Editor.RadialGaugeScaleCollectionEditor, Pelvalio.Win.UltraGauge.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
    public class RadialGaugeScaleCollection : GaugeCollectionBase
    {
		private RadialGauge _Gauge;

		/// <summary>
        /// Creates a new instance of a RadialGaugeScaleCollection.
		/// </summary>
        public RadialGaugeScaleCollection() : this( null )
		{
		}

		/// <summary>
        /// Creates a new instance of a RadialGaugeScaleCollection.
		/// </summary>
		/// <param name="gaugeComponent">The IGaugeComponent that is the owner of this RadialGaugeScaleCollection.</param>
        protected internal RadialGaugeScaleCollection( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
        }

        /// <summary>
        /// Adds the specified RadialGaugeScale to end of the collection.
        /// </summary>
        /// <param name="scale">The RadialGaugeScale to be added.</param>
		public virtual int Add(RadialGaugeScale scale)
		{
			return this.AddItem( scale );
		}

		/// <summary>
		/// Prepares the object to be added into this collection before performing the add. Concrete types should use this as an opportunity to set up this object appropriately, such as giving it a reference to the parent component.
		/// </summary>
		/// <param name="obj">The object that is about to be added to the collection.</param>
		/// <returns>The index of the object in the collection.</returns>
		protected override int AddItem( GaugeCollectionObject obj )
		{
			RadialGaugeScale scale = obj as RadialGaugeScale;

			if ( scale != null )
			{
				scale.SetGauge( this.Gauge );
			}

			return base.AddItem( obj );
		}

        /// <summary>
        /// Indexer and accessor for the RadialGaugeScales in this collection.
        /// </summary>
        public RadialGaugeScale this[int index]
		{
			get
			{ 
				return this.GetItem(index) as RadialGaugeScale;
			}
			set
			{ 
				this.SetItem(index, value);
			}
		}

		/// <summary>
		/// Gets the parent RadialGauge.
		/// </summary>
		[ Browsable( false ) ]
		public virtual RadialGauge Gauge
		{
			get
			{
				return this._Gauge;
			}
		}

		internal void SetGauge( RadialGauge gauge )
		{
			this._Gauge = gauge;

			foreach( RadialGaugeScale scale in this )
			{
				scale.SetGauge( gauge );
			}
		}

		/// <summary>
		/// Locates the first RadialGaugeScale in the collection with the specified key string.
		/// </summary>
		/// <param name="key">The key to search for</param>
		/// <returns>The matching RadialGaugeScale, or null if none exists.</returns>		
		public virtual RadialGaugeScale FromKey(string key)
		{
			GaugeCollectionObject go = base.FromKey(key);
			return go as RadialGaugeScale;
		}
	}
}
