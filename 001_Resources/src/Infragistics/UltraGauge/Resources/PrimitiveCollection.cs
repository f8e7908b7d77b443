using System;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// This class is used to provide read/write access to a bulk collection of <b><see cref="Primitive"/></b> instances.
	/// </summary>
	public class PrimitiveCollection : GaugeCollectionBase
	{
		/// <summary>
		/// Creates an instance of <b><see cref="PrimitiveCollection"/></b>
		/// </summary>
		public PrimitiveCollection() : this(null) { }

		/// <summary>
		/// Creates an instance of <b><see cref="PrimitiveCollection"/></b>
		/// </summary>
		/// <param name="gaugeComponent"></param>
		protected internal PrimitiveCollection(IGaugeComponent gaugeComponent) : base(gaugeComponent) { }

		#region Add
		/// <summary>
		/// Adds primitive to the collection
		/// </summary>
		/// <param name="primitive"></param>
		/// <returns></returns>
		public virtual int Add(Primitive primitive) { return this.AddItem(primitive); }
		#endregion //Add 

		#region InsertBefore
		/// <summary>
		/// This method inserts a given primitive before another primitive in the collection.
		/// </summary>
		/// <param name="primitiveToInsert"></param>
		/// <param name="beforePrimitive"></param>
		public virtual void InsertBefore(Primitive primitiveToInsert, Primitive beforePrimitive)
		{
			int index = this.IndexOf(beforePrimitive);
			this.Insert(index, primitiveToInsert);
		}
		#endregion //InsertBefore

		#region Insert
		/// <summary>
		/// Inserts a primitive into the primitive collection at a particular index.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="primitive"></param>
		public virtual void Insert(int index, Primitive primitive) { this.InsertItem(index, primitive); }
		#endregion //Insert

		#region this[int]
		/// <summary>
		/// Returns or sets primitives from the PrimitiveCollection.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public virtual Primitive this[int index]
		{
			get { return this.GetItem(index) as Primitive; }
			set { this.SetItem(index, value); }
		}
		#endregion //this[int]

		#region AddRange
		/// <summary>
		/// Adds a range of primitives to the collection.
		/// </summary>
		/// <param name="primitives"></param>
		public virtual void AddRange(Primitive[] primitives)
		{
			this.AddItems( primitives );
		}
		#endregion //AddRange 

		#region Invalidate
		protected override void Invalidate()
		{
			//not used in this class
		}
		#endregion //Invalidate

		#region FromKey
		/// <summary>
		/// Searches the collection for a specific primitive given a key
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public virtual new Primitive FromKey(string key)
		{
			return base.FromKey(key) as Primitive;
		}
		#endregion //FromKey

		#region Reverse
		/// <summary>
		/// Creates a clone of the collection that has the primitives are reversed.
		/// </summary>
		/// <returns></returns>
		public static PrimitiveCollection Reverse(PrimitiveCollection original)
		{
			PrimitiveCollection retVal = new PrimitiveCollection();
			for (int i = original.Count - 1; i >= 0; i--)
				retVal.Add(original[i]);
			return retVal;
		}
		#endregion //Reverse
	}
}
