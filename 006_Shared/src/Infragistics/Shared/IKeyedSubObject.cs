using System;


namespace Infragistics.Shared
{
	#region IKeyedSubObject
	/// <summary>
	/// Interface for objects that can be stored in a keyed sub object collection.
	/// <para class="body">
	/// Exposes the "Key" property which is a string property, and receives
	/// notifications when the object is added to or removed from a collection.
	/// </para>
	/// </summary>
	public interface IKeyedSubObject
	{
		#region IKeyedSubObject Interface
		/// <summary> 
		/// String based property used to key the collection.
		/// </summary>
		string Key
		{ get; set; }

		/// <summary>
		/// Invoked when the object has been removed from a collection.
		/// </summary>
		/// <param name="primaryCollection"></param>
		void OnRemovedFromCollection(KeyedSubObjectsCollectionBase primaryCollection);

		/// <summary>
		/// Invoked when the object has been added to a collection.
		/// </summary>
		/// <param name="primaryCollection"></param>
		void OnAddedToCollection(KeyedSubObjectsCollectionBase primaryCollection);
		#endregion IKeyedSubObject Interface
	}
	#endregion IKeyedSubObject

	#region IKeyedSubObjectEx

	/// <summary>
	/// Interface for exposing information about KeyedSubObject. For performance reasons
	/// you can use this derived interface to avoid internal string normalizations which
	/// can greatly improve performance when everything is propertly using string.Intern
	/// </summary>
	public interface IKeyedSubObjectEx : IKeyedSubObject
	{
		/// <summary>
		/// Returns the key of the item converted to lower case and interned. This avoids
		/// the cost of performing comparisons which ignore case (which can be more costly
		/// than ordinal comparisons) and the cost of normalizing the key's case.
		/// </summary>
		string KeyLowercaseInterned { get;  }
	}

	#endregion //IKeyedSubObjectEx
}
