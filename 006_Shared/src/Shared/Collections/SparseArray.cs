using System.Collections;

namespace Infragistics.Shared
{
	#region ICreateItemCallback Interface

	/// <summary>
	/// Interface for custom SparseArray class item creation.
	/// </summary>
	public interface ICreateItemCallback
	{
		object CreateItem( SparseArray array, int relativeIndex );
	}

	#endregion ICreateItemCallback Interface

	#region ISparseArrayItem Interface

	/// <summary>
	/// Items that are to be stored in the SparseArray must obey this interface.
	/// By having the item control its owner, we are able to minimize the memory
	/// usage.
	/// </summary>
	public interface ISparseArrayItem
	{
		object GetOwnerData( SparseArray context );

		void SetOwnerData( object ownerData, SparseArray context );
	}

	#endregion ISparseArrayItem Interface

	#region ISparseArrayMultiItem

	/// <summary>
	/// An item that when contained in a SparseArray or re-sizable CollectionBase will make 
	/// the item and all of its child items appear to CollectionManagerBase as individual items.
	/// </summary>
	public interface ISparseArrayMultiItem : ISparseArrayItem
	{
		/// <summary>
		/// Gets the count of all visible scroll rows controlled by this instance.
		/// This count will be one if the object is not expanded and equal the number
		/// of child objects that are visible when it is expanded.
		/// </summary>
		int ScrollCount { get;}

		/// <summary>
		/// Gets the item within this instance at the specified index.
		/// </summary>
		/// <param name="scrollIndex">A zero-based integer representing the relative index of the 
		/// item to retrieve. The index must be greater than or equal to zero and less than 
		/// ScrollCount. If value is 0 then this object should be returned.</param>
		object GetItemAtScrollIndex( int scrollIndex );
	}

	#endregion ISparseArrayMultiItem

	/// <summary>
	/// Interface for items that expose selection, dragging and tab stop state.
	/// </summary>
	public interface ISelectableItem
	{
		bool IsSelected
		{
			get;
		}

		bool IsSelectable
		{
			get;
		}

		bool IsDraggable
		{
			get;
		}

		bool IsTabStop
		{
			get;
		}
	}


}
