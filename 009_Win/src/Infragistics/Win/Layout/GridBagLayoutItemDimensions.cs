using System.Drawing;
using System.Collections;
using System;

namespace Infragistics.Win.Layout
{
	#region GridBagLayoutItemDimensions class

	/// <summary>
	/// Implements data structure that will represent dimensions of items in grid bag.
	/// </summary>
	public class GridBagLayoutItemDimensions 
	{
		#region Member Variables

		private Rectangle bounds = Rectangle.Empty;

		private int originX;
		private int originY;
		private int spanX;
		private int spanY;

		#endregion // Member Variables
		
		#region Constructor
		
		internal GridBagLayoutItemDimensions( int originX, int originY, int spanX, int spanY, Rectangle bounds )
		{
			this.originX = originX;
			this.originY = originY;
			this.spanX   = spanX;
			this.spanY   = spanY;

			this.bounds = bounds;
		}

		#endregion // Constructor

		#region Properties
		
		/// <summary>
		/// Returns the origin x.
		/// </summary>
		public int OriginX
		{
			get { return this.originX; }
		}

		/// <summary>
		/// Returns the origin y.
		/// </summary>
		public int OriginY
		{
			get { return this.originY; }
		}

		/// <summary>
		/// Returns the spanX.
		/// </summary>
		public int SpanX
		{
			get { return this.spanX; }
		}

		/// <summary>
		/// Returns the spanY.
		/// </summary>
		public int SpanY
		{
			get { return this.spanY; }
		}

		/// <summary>
		/// Returns the bounding box of the item.
		/// </summary>
		public Rectangle Bounds
		{
			get
			{
				return this.bounds;
			}
		}

		#endregion // Properties
	}

	#endregion // GridBagLayoutItemDimensions class 

	#region GridBagLayoutItemDimensionsCollection class

	/// <summary>
	/// A collection of items and their associated dimensions.
	/// </summary>
	public class GridBagLayoutItemDimensionsCollection : ICollection
	{
		#region Member variables

		private Hashtable hashtable;
		
		private int[ ] columnDims;
		private int[ ] rowDims;

		#endregion // Member variables
		
		#region Constructor

		internal GridBagLayoutItemDimensionsCollection( int[ ] columnDims, int[ ] rowDims )
		{
			if ( columnDims == null )
				throw new ArgumentNullException("columnDims");

			if ( rowDims == null )
				throw new ArgumentNullException("rowDims ");

			this.columnDims = columnDims;
			this.rowDims = rowDims;
		}

		#endregion // Constructor

		#region Properties

		private Hashtable Mappings
		{
			get
			{
				if ( this.hashtable == null )
					this.hashtable = new Hashtable( );

				return this.hashtable;
			}
		}

		internal void Clear()
		{
			if ( null != this.hashtable )
				this.hashtable.Clear();
		}

		internal void Add(ILayoutItem key, GridBagLayoutItemDimensions itemDimensions)
		{
			this.Mappings[ key ] = itemDimensions;
		}

		internal Rectangle CalculateLogicalCellRect( int originX, int originY
			, int spanX, int spanY )
		{
			int x2 = System.Math.Min( originX + spanX, this.ColumnDims.Length - 1 );
			int y2 = System.Math.Min( originY + spanY, this.RowDims.Length - 1 );            
			return Rectangle.FromLTRB( this.ColumnDims[ originX ]
				, this.RowDims[ originY ]
				, this.ColumnDims[ x2 ]
				, this.RowDims[ y2 ] );
		}

		/// <summary>
		/// Returns an array of column dimensions.
		/// </summary>
		public int[] ColumnDims { get { return this.columnDims; } }

		/// <summary>
		/// Returns an array of row dimensions.
		/// </summary>
		public int[] RowDims { get { return this.rowDims; } }

		/// <summary>
		/// Returns true if the key exists.
		/// </summary>
		public bool Exists( ILayoutItem key )
		{
			return null == this.hashtable ? false : this.hashtable.ContainsKey( key );
		}

		/// <summary>
		/// Returns the GridBagLayoutItemDimensions associated with the specified key.
		/// </summary>
		public GridBagLayoutItemDimensions this[ ILayoutItem key ]
		{
			get
			{
				return (GridBagLayoutItemDimensions)this.Mappings[ key ];
			}
		}

		#endregion // Properties

		#region ICollection implementation

		void ICollection.CopyTo( Array array, int index )
		{
			throw new NotSupportedException();
		}

		bool ICollection.IsSynchronized { get { return this.Mappings.IsSynchronized; } }

		int ICollection.Count { get { return this.Mappings.Count; } }

		object ICollection.SyncRoot { get { return this.Mappings.SyncRoot; } }

		#endregion // ICollection implementation

		#region IEnumerable implementation

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.Mappings.Keys.GetEnumerator();
		}

		#endregion // IEnumerable implementation
	}

	#endregion // GridBagLayoutItemDimensionsCollection class
}
