/*
 * Keeps an ordered list of distinct, non-null strings in a growable array, with len counting the
 * used slots at its front. Each write path calls Validate before EnsureCapacity or any array
 * change, so null or a value that StyleUtilities.AreEqual matches to a stored entry throws and
 * leaves the collection as it was. Removal shifts later entries left, and insertion shifts them
 * right.
 */
using System;

namespace Infragistics.Win.AppStyling
{
	#region IGStringCollection Class
	internal class IGStringCollection : ICloneable
	{
		const int DefaultCapacity = 3;
		/// <summary>
		/// Backing store; only the first len slots hold entries, and any slots past them stay null.
		/// </summary>
		string[] list;
		int len;

		public IGStringCollection() : this( 0 ) { }

		public IGStringCollection( int capacity )
		{
			if( capacity < 0 )
				throw new ArgumentException();

			this.list = new string[capacity];
		}

		public int Count
		{
			get { return this.len; }
		}

		public string this[int index]
		{
			get 
			{
				if( index < 0 || index >= this.len )
					throw new ArgumentOutOfRangeException();

				return this.list[index];
			}
			set 
			{
				// Reading this[index] first range-checks the index. Assigning an equal value skips
				// Validate, which would otherwise see it in the list and throw.
				if( false == StyleUtilities.AreEqual( value, this[index] ) )
				{
					Validate( value );
					this.list[index] = value;
				}
			}
		}

		public int Add( string item )
		{
			this.Validate( item );
			this.EnsureCapacity( this.len + 1 );
			this.list[this.len++] = item;
			return this.len - 1;
		}

		public void AddRange( string[] items )
		{
			if( items == null )
				throw new ArgumentNullException();

			// All items are checked before anything is copied, so one null or already stored item
			// rejects the whole batch.
			for( int i = 0; i < items.Length; i++ )
				this.Validate( items[i] );

			this.EnsureCapacity( this.len + items.Length );

			System.Array.Copy( items, 0, this.list, this.len, items.Length );
			this.len += items.Length;
		}

		public void Clear()
		{
			// Only used slots are nulled; the array keeps its capacity.
			System.Array.Clear( this.list, 0, this.len );
			this.len = 0;
		}

		public bool Contains( string value )
		{
			for( int i = 0; i < this.len; i++ )
			{
				if( StyleUtilities.AreEqual( value, this.list[i] ) )
					return true;
			}

			return false;
		}

		private void EnsureCapacity( int count )
		{
			// See if we need to grow the array of keys...
			//
			if( this.list.Length < count )
			{
				// Capacity starts at 3, then doubles, but jumps straight to count when doubling is
				// too small: length 3 with 3 stored plus 5 added needs 8, and 6 is raised to 8.
				int newSize = this.list.Length == 0 ? DefaultCapacity : this.list.Length * 2;

				if( newSize < count )
					newSize = count;

				// Only the len used entries are worth copying; with none, a fresh array is enough.
				if( this.len > 0 )
				{
					string[] newArr = new string[newSize];
					System.Array.Copy( this.list, 0, newArr, 0, this.len );
					this.list = newArr;
				}
				else
				{
					this.list = new string[newSize];
				}
			}
		}

		public int IndexOf( string item )
		{
			for( int i = 0; i < this.len; i++ )
			{
				if( StyleUtilities.AreEqual( item, this.list[i] ) )
					return i;
			}

			return -1;
		}

		public void Insert( int index, string item )
		{
			this.Validate( item );

			this.EnsureCapacity( this.len + 1 );

			// Shift the elements down if this isn't the last element in the
			// array...
			//
			if( index < this.len)
				System.Array.Copy( this.list, index, this.list, index + 1, this.len - index );

			// Go ahead and place the item where openead up...
			//
			this.list[index] = item;
			this.len++;
		}

		public void InsertRange( int index, string[] items )
		{
			if( items == null )
				throw new ArgumentNullException();

			for( int i = 0; i < items.Length; i++ )
				this.Validate( items[i] );

			this.EnsureCapacity( this.len + items.Length );

			// Shift the elements down if this isn't the last element in the
			// array...
			//
			if( index < this.len)
				System.Array.Copy( this.list, index, this.list, index + items.Length, this.len - index );

			// Go ahead and place the items where openead up...
			//
			System.Array.Copy( items, 0, this.list, index, items.Length );
			this.len += items.Length;
		}

		internal void Replace( string oldValue, string newValue )
		{
			// An absent oldValue does nothing, while newValue goes through the indexer setter and
			// its Validate.
			int index = this.IndexOf( oldValue );
			if( index >= 0 )
				this[index] = newValue;
		}

		public void Remove( string item )
		{
			int index = this.IndexOf( item );
			if( index >= 0)
				this.RemoveAt( index );
		}

		public void RemoveAt( int index )
		{
			if( index < 0 || index >= this.len )
				throw new ArgumentOutOfRangeException();

			// len drops first, so len - index is the number of trailing entries: with 4 entries,
			// removing index 1 moves entries 2 and 3 down one slot, then nulls slot 3.
			this.len--;

			if( index < this.len )
				System.Array.Copy( this.list, index + 1, this.list, index, this.len - index );

			this.list[this.len] = null;
		}

		public string[] ToArray()
		{
			string[] arr = new string[this.len];
			System.Array.Copy( this.list, 0, arr, 0, this.len );
			return arr;
		}


		private void Validate( string value )
		{
			if( value == null )
				throw new ArgumentNullException();

			if( this.Contains( value ) )
				throw new InvalidOperationException();
		}

		#region ICloneable Members
		public object Clone()
		{
			IGStringCollection clone = new IGStringCollection();
			// The array copy keeps later changes to either collection from reaching the other.
			clone.list = (string[])this.list.Clone();
			clone.len = this.len;
			return clone;
		}
		#endregion ICloneable Members
	}
	#endregion // IGStringCollection Class
}
