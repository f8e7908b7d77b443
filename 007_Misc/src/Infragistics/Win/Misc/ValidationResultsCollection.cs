/*
 * Holds validation results in a list created on first use, which outside code can count, index and
 * enumerate but only internal code can change. A collection built with modification disallowed
 * rejects every Add, so it stays empty and reports zero. Enumeration walks indexes against the
 * live Count.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.Misc
{
	public class ValidationResultsCollection : ReadOnlyCollectionBase
	{
		/// <summary>
		/// Left null until the List property first runs, so an untouched collection allocates
		/// nothing.
		/// </summary>
		List<ValidationResult> list;

        bool allowModification = true;

		internal ValidationResultsCollection():this( true )
		{
		}

        internal ValidationResultsCollection( bool allowModification)
		{
            this.allowModification = allowModification;
		}

		List<ValidationResult> List
		{
			get
			{
				if ( list == null )
				{
					list = new List<ValidationResult>();
				}

				return list;
			}
		}

		public override int Count
		{
			get
			{
                if ( !this.allowModification )
                    return 0;

				return this.List.Count;
			}
		}

		public ValidationResult this[int index]
		{
			get
			{
				if ( list == null )
				{
					// This happens only before anything was added, removed or cleared; once the
					// list exists, a bad index fails inside List<T> instead.
					throw new IndexOutOfRangeException();
				}

				return list[ index ]; 
			}
		}

		internal void Add( ValidationResult validationResult )
		{ 
            if ( !this.allowModification )
                throw new InvalidOperationException( "Cannot modify collection." );

			this.List.Add(validationResult);
		}

		internal void Remove( ValidationResult validationResult )
		{
			this.List.Remove( validationResult );
		}

		internal void Clear( )
		{ 
			this.List.Clear( );
		}

		public override IEnumerator GetEnumerator()
		{
			return new ValidationResultsEnumerator( this );
		}

		public class ValidationResultsEnumerator : IEnumerator
		{
			private ValidationResultsCollection collection;
			private int position = -1;

			public ValidationResultsEnumerator(ValidationResultsCollection collection)
			{
				this.collection = collection;
			}

			#region IEnumerator Members

			bool IEnumerator.MoveNext()
			{
				// Count is reread on each step. For example, with 2 items position moves from -1
				// to 0 to 1, and the third call returns false.
				if (position < collection.Count - 1)
				{
					position++;
					return true;
				}

				return false;
			}

			void IEnumerator.Reset()
			{
				position = -1;
			}

			object IEnumerator.Current
			{
				get
				{
					if (position < 0)
						return null;
					return collection[position];
				}
			}
			#endregion
		}
	}
}
