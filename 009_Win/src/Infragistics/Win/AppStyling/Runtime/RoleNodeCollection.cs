using System;
using System.Collections.Generic;

using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Collection that holds roles in a hierarchical tree structure.
	/// </summary>
	public class RoleNodeCollection : DisposableObjectCollectionBase
	{
		#region Constructor
		internal RoleNodeCollection()
		{}
		#endregion // Constructor

		#region Base Overrides
		/// <summary>
		/// The initial capacity for this collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 2; }
		}

		/// <summary>
		/// Gets a value that indicates if this collection is read-only.
		/// Note: for this collection we return true since nodes are
		/// added through internal methods only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}
		#endregion // Base Overrides

		#region Public Properties

		/// <summary>
		/// Retrieves the item at the specified location.
		/// </summary>
		public RoleNode this[int index]
		{
			get
			{
				return this.GetItem(index) as RoleNode;
			}
		}

		/// <summary>
		/// Retrieves the item based on the role name.
		/// </summary>
		public RoleNode this[ string name ]
		{
			get
			{
				for ( int i = 0; i < this.Count; i++ )
				{
					if ( StyleUtilities.AreEqual(this[i].Name, name) )
						return this[i];
				}

				return null;
			}
		}
	
		#endregion //Public Properties 

		#region Internal Methods / Properties

		internal int Add( RoleNode node )
		{
			return this.List.Add( node );
		}

		#endregion // Internal Methods / Properties

		#region Base Class Overrides
		internal void Sort()
		{
			List.Sort( new ItemComparer() );

			// Sort the child collection if any
			for ( int i = 0; i < this.Count; i++ )
				this[i].Nodes.Sort();

		}
		#endregion // Base Class Overrides

		#region Private Class ItemComparer

		private class ItemComparer : System.Collections.IComparer
		{
			#region IComparer Members

			int System.Collections.IComparer.Compare(object x, object y)
			{
				RoleNode a = x as RoleNode;
				RoleNode b = y as RoleNode;
				
				return string.Compare( a.Name, b.Name );
			}

			#endregion
		}
		#endregion // ItemComparer
	}
}
