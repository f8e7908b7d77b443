using System;
using System.ComponentModel;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Encapsulates a collection of RadialGaugeRange objects.
	/// </summary>
	[Editor( "Infragistics.UltraGauge.Resources.Editor.RadialGaugeRangeCollectionEditor, Pelvalio.Win.UltraGauge.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
	public class RadialGaugeRangeCollection : GaugeRangeCollection
	{
		private RadialGaugeScale _Scale;

		/// <summary>
		/// Creates a new instance of a RadialGaugeRangeCollection.
		/// </summary>
		public RadialGaugeRangeCollection() : this( null )
		{
		}

		/// <summary>
		/// Creates a new instance of a RadialGaugeRangeCollection.
		/// </summary>
		/// <param name="gaugeComponent">The IGaugeComponent that is the owner of this RadialGaugeRangeCollection.</param>
		protected internal RadialGaugeRangeCollection(IGaugeComponent gaugeComponent) : base( gaugeComponent )
		{
		}
		
		/// <summary>
		/// Adds the specified RadialGaugeRange to the end of the collection.
		/// </summary>
		/// <param name="range">The RadialGaugeRange to be added.</param>
		public virtual int Add(RadialGaugeRange range)
		{
			return this.AddItem(range);
		}

		/// <summary>
		/// Prepares the object to be added into this collection before performing the add. Concrete types should use this as an opportunity to set up this object appropriately, such as giving it a reference to the parent component.
		/// </summary>
		/// <param name="obj">The object that is about to be added to the collection.</param>
		/// <returns>The index of the object in the collection.</returns>
		protected override int AddItem( GaugeCollectionObject obj )
		{
			RadialGaugeRange range = obj as RadialGaugeRange;

			if ( range != null )
			{
				range.SetScale( this.Scale );
			}

			return base.AddItem( obj );
		}
	
		/// <summary>
		/// Indexer and accessor for the RadialGaugeRanges in this collection.
		/// </summary>
        public RadialGaugeRange this[int index]
		{
			get
			{
				return this.GetItem( index ) as RadialGaugeRange;
			}
			set
			{ 
				this.SetItem( index, value );
			}
		}

		/// <summary>
		/// Gets the RadialGaugeScale that owns this collection.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ Browsable( false ) ]
		public virtual RadialGaugeScale Scale
		{
			get
			{
				return this._Scale;
			}
		}

		/// <summary>
		/// Returns false; the Scale property is never serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeScale( )
		{
			return false;
		}

		internal void SetScale( RadialGaugeScale scale )
		{
			this._Scale = scale;

			foreach( RadialGaugeRange range in this )
			{
				range.SetScale( scale );
			}
		}

		/// <summary>
		/// Locates the first RadialGaugeRange in the collection with the specified key string
		/// </summary>
		/// <param name="key">The key to search for</param>
		/// <returns>The matching GaugeRange, or null if none exists</returns>
		public virtual RadialGaugeRange FromKey(string key)
		{
			GaugeCollectionObject go = base.FromKey(key);
			return go as RadialGaugeRange;
		}
		
		/// <summary>
		/// Determines whether the contents of this collection should be serialized.
		/// </summary>
		/// <returns></returns>
		internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize();
		}
		
	}
}
