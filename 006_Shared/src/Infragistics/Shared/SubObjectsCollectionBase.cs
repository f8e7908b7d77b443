using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Shared
{
	#region SubObjectsCollectionBase

	/// <summary>
	/// Collection class that provides a host of commonly used collection members,
	/// to all collections that inherit from it.
	/// </summary>
	public abstract class SubObjectsCollectionBase : DisposableObjectCollectionBase
	{
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		protected SubObjectsCollectionBase( ) : base( )
		{
		}
		#endregion //Constructor

		#region Methods

		#region Internal methods

		#region All
		/// <summary>
		/// Copies references to all items in the collection into an array.
		/// </summary>
		/// <value>Returns a new array. Enables you to set all elements of the collection at once.</value>
		[ Browsable( false )]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public virtual object[] All
		{
			get
			{
				object[] items = this.CreateArray( );

				if ( this.Count > 0 )
					this.List.CopyTo( items, 0 );

				return items;
			}
			set
			{
				if ( this.IsReadOnly ) 
					throw new NotSupportedException( );	

                this.List.Clear();

				if ( value != null && value.Length > 0 )
				{
					if ( this.List.Capacity < value.Length )
						this.List.Capacity = value.Length;

					for ( int i = 0; i < value.Length ; i++ )
					{
						this.InternalAdd( (SubObjectBase)value[ i ] );
					}
				}
			}
		}
		#endregion //All

		#region CreateArray

		/// <summary>
		/// Creates an array used to return a snapshot of the collection.
		/// </summary>
		/// <returns>An array of objects.</returns>
		protected virtual object[] CreateArray( )
		{
			return new object[ this.Count ];
		}
		#endregion //CreateArray

		#region InternalAdd
		/// <summary>
		/// Method provided to enable derived classes to add items to the collection without using the 
		/// public Add which will result in a NonSupportedException.
		/// </summary>
		/// <param name="obj">The SubObject to add.</param>
		/// <returns>The position into which the new element was inserted.</returns>
		protected int InternalAdd( SubObjectBase obj )
		{
			if ( obj == null )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_16") );

			return this.List.Add( obj );
		}


		/// <summary>
		/// Method provided to enable derived classes to add items to the collection without using the 
		/// public Add which will result in a NonSupportedException.
		/// </summary>
		/// <param name="index">Index of the item in the list</param>
		/// <param name="obj">The SubObject to add.</param>
		protected void InternalInsert( int index, SubObjectBase obj )
		{
			if ( obj == null )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_16") );

			this.List.Insert( index, obj );
		}
		#endregion //InternalAdd

		#region InternalClear

		/// <summary>
		/// Method provided to enable derived classes to clear the collection without using the 
		/// public method which will result in a NonSupportedException.
		/// </summary>
		protected void InternalClear( )
		{
			this.List.Clear( );
		}
		#endregion //InternalClear

		#region InternalRemove
		/// <summary>
		/// Method provided to enable derived classes to remove items from the collection without using the 
		/// public RemoveAt which will result in a NonSupportedException.
		/// </summary>
		/// <param name="value">The SubObject to remove.</param>
		protected void InternalRemove( SubObjectBase value ) 
		{
			this.List.Remove( value );
		}


		/// <summary>
		/// Method provided to enable derived classes to remove items from the collection without using the 
		/// public RemoveAt which will result in a NonSupportedException.
		/// </summary>
		/// <param name="index">Index of the item to remove in the list</param>
		protected void InternalRemove( int index ) 
		{
			this.List.RemoveAt( index );
		}
		#endregion //InternalRemove

		#region Sort
		/// <summary>
		/// Method provided to enable derived classes to sort the items of the collection.
		/// </summary>
		/// <param name="sortComparer">Object with a Compare method.</param>
		protected void Sort( System.Collections.IComparer sortComparer )
		{
			this.List.Sort( sortComparer );
		}
		#endregion //Sort

		#endregion //Internal methods

		#endregion //Methods




	}

	#endregion //SubObjectsCollectionBase
}
