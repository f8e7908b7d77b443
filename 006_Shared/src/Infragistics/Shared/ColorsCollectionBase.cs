using System;
using System.Collections;
using System.Drawing;


namespace Infragistics.Shared
{
	/// <summary>
	/// Provides simple IList implementation to store a named colors.
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
	public abstract class ColorsCollectionBase : CollectionBase
	{
        /// <summary>
		/// Fills in the color list with colors.
		/// </summary>
		protected abstract void FillColors( );
		
		
		/// <summary>
		/// Initializes an instance of a ColorsCollectionBase.
		/// </summary>
		protected ColorsCollectionBase( )
		{
			this.FillColors( );
		}
		
		/// <summary>
		/// The item at the given index.
		/// </summary>
		public Color this[ int index ] 
		{
			get 
			{
				return (Color)this.InnerList[ index ];
			}
		}
		
		/// <summary>
		/// Provides overload to appending a Color instance.
		/// </summary>
		/// <param name="color">Value to add to the list.</param>
		protected void Add( Color color ) 
		{
			this.InnerList.Add( color );
		}
		
		/// <summary>
		/// Provides overload to inserting an item.
		/// </summary>
		/// <param name="index">Where to insert the item.</param>
		/// <param name="color">Value to insert.</param>
		protected void Insert( int index, Color color ) 
		{
			this.InnerList.Insert( index, color );
		}
		
		/// <summary>
		/// Provides overload to removing an item.
		/// </summary>
		/// <param name="color">Value to remove.</param>
		protected void Remove( Color color ) 
		{
			this.InnerList.Remove( color );
		}
		
		/// <summary>
		/// Determines whether a given item is included in the list.
		/// </summary>
		/// <param name="color">Value to look for.</param>
		/// <returns>True if the item exists, false otherwise.</returns>
		public bool Contains( Color color ) 
		{
			return this.InnerList.Contains( color );
		}
		
		/// <summary>
		/// Copies the the colors into a separate array.
		/// </summary>
		/// <param name="array">The destination array.</param>
		/// <param name="index">The location to copy the items.</param>
		public void CopyTo( Color[] array, int index ) 
		{
			this.InnerList.CopyTo( array, index );
		}
		
		/// <summary>
		/// Determines where a given item resides.
		/// </summary>
		/// <param name="color">The item to find.</param>
		/// <returns>The index of the item.</returns>
		public int IndexOf( Color color ) 
		{
			return this.InnerList.IndexOf( color );
		}
		
	}
}
