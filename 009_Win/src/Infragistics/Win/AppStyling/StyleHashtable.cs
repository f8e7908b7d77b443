/*
 * A Dictionary whose keys, when no comparer is given, are matched through StyleUtilities.Equals:
 * Color keys use the Color equality operator and all other keys use object.Equals, while hashing
 * uses each key's own GetHashCode. Every public constructor ends in base(capacity, comparer ??
 * default). Clone goes through a private copy constructor that reuses this table's Comparer, so a
 * clone matches keys the same way as its source.
 */
using System.Collections.Generic;

namespace Infragistics.Win.AppStyling
{
	public partial class StyleUtilities
	{
		#region StyleHashtable class

		internal partial class StyleHashtable<TKey, TValue> : Dictionary<TKey, TValue>
		{
			private class DefaultKeyComparer : IEqualityComparer<TKey>
			{
				bool IEqualityComparer<TKey>.Equals( TKey x, TKey y )
				{
					return StyleUtilities.Equals( (object)x, (object)y );
				}

				int IEqualityComparer<TKey>.GetHashCode( TKey obj )
				{
					return obj.GetHashCode( );
				}

				public static readonly DefaultKeyComparer Instance = new DefaultKeyComparer( );
			}

			internal StyleHashtable( )
				: this( 0 )
			{
			}

			internal StyleHashtable( int capacity )
				: this( capacity, null )
			{
			}

			internal StyleHashtable( IEqualityComparer<TKey> comparer )
				: this( 0, comparer )
			{
			}

			internal StyleHashtable( int capacity, IEqualityComparer<TKey> comparer )
				: base( capacity, comparer ?? DefaultKeyComparer.Instance )
			{
			}

			private StyleHashtable( IDictionary<TKey, TValue> dictionary, IEqualityComparer<TKey> comparer )
				: base( dictionary, comparer )
			{
			}

			public virtual void Add( TKey key, TValue value )
			{
				base.Add( key, value );
			}

			public virtual object Clone( )
			{
				return new StyleHashtable<TKey, TValue>( this, this.Comparer );
			}
		}

		#endregion // StyleHashtable class
	}
}
