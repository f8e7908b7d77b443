// Written for the build: the base of GridBagLayoutManager (and the grid's, tile panel's and ribbon's
// layouts), holding the items with their constraints.
using System;
using System.Collections;
using System.Drawing;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// Base class of the layout managers: holds the items and their constraints and positions
	/// them within an <see cref="ILayoutContainer"/>.
	/// </summary>
	public abstract class LayoutManagerBase
	{
		#region Member Variables

		private LayoutItemsCollection layoutItems;

		#endregion // Member Variables

		#region LayoutItems

		/// <summary>
		/// The items this layout manager positions, with their constraints.
		/// </summary>
		public LayoutItemsCollection LayoutItems
		{
			get
			{
				if ( null == this.layoutItems )
					this.layoutItems = new LayoutItemsCollection( this );

				return this.layoutItems;
			}
		}

		#endregion // LayoutItems

		#region Abstract methods

		/// <summary>
		/// Returns the size the items need at their preferred sizes.
		/// </summary>
		public abstract Size CalculatePreferredSize( ILayoutContainer container, object containerContext );

		/// <summary>
		/// Returns the size the items need at their minimum sizes.
		/// </summary>
		public abstract Size CalculateMinimumSize( ILayoutContainer container, object containerContext );

		/// <summary>
		/// Positions the items within the bounds of the container.
		/// </summary>
		public abstract void LayoutContainer( ILayoutContainer container, object containerContext );

		#endregion // Abstract methods

		#region InvalidateLayout

		/// <summary>
		/// Clears any cached layout information. Called when the items change.
		/// </summary>
		public abstract void InvalidateLayout( );

		#endregion // InvalidateLayout

		#region ValidateConstraintObject

		/// <summary>
		/// Throws an exception if the constraint can not be used by this layout manager.
		/// </summary>
		protected abstract void ValidateConstraintObject( object constraint );

		internal void ValidateConstraint( object constraint )
		{
			this.ValidateConstraintObject( constraint );
		}

		#endregion // ValidateConstraintObject
	}

	/// <summary>
	/// The items of a <see cref="LayoutManagerBase"/> in the order they were added, each with its constraint.
	/// </summary>
	public class LayoutItemsCollection : IEnumerable
	{
		#region Member Variables

		private LayoutManagerBase manager;
		private ArrayList items = new ArrayList( );
		private Hashtable constraints = new Hashtable( );

		#endregion // Member Variables

		#region Constructor

		internal LayoutItemsCollection( LayoutManagerBase manager )
		{
			this.manager = manager;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The number of items.
		/// </summary>
		public int Count
		{
			get { return this.items.Count; }
		}

		/// <summary>
		/// The item at the specified index.
		/// </summary>
		public ILayoutItem this[ int index ]
		{
			get { return (ILayoutItem)this.items[ index ]; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Adds an item with its constraint, or replaces the constraint of an item already added.
		/// </summary>
		public void Add( ILayoutItem item, object constraint )
		{
			if ( null == item )
				throw new ArgumentNullException( "item" );

			this.manager.ValidateConstraint( constraint );

			if ( ! this.constraints.ContainsKey( item ) )
				this.items.Add( item );

			this.constraints[ item ] = constraint;
			this.manager.InvalidateLayout( );
		}

		/// <summary>
		/// Removes the item at the specified index with its constraint.
		/// </summary>
		public void RemoveAt( int index )
		{
			this.constraints.Remove( this.items[ index ] );
			this.items.RemoveAt( index );
			this.manager.InvalidateLayout( );
		}

		/// <summary>
		/// Removes all the items.
		/// </summary>
		public void Clear( )
		{
			this.items.Clear( );
			this.constraints.Clear( );
			this.manager.InvalidateLayout( );
		}

		/// <summary>
		/// Returns the constraint the item was added with, or null if it was not added.
		/// </summary>
		public object GetConstraint( ILayoutItem item )
		{
			return null == item ? null : this.constraints[ item ];
		}

		/// <summary>
		/// Returns the index of the item, or -1 if it was not added.
		/// </summary>
		public int IndexOf( ILayoutItem item )
		{
			return this.items.IndexOf( item );
		}

		/// <summary>
		/// Returns an enumerator over the items.
		/// </summary>
		public IEnumerator GetEnumerator( )
		{
			return this.items.GetEnumerator( );
		}

		#endregion // Methods
	}
}
