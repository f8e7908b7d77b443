using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// A collection of TabItem objects. Accessed via the UltraWinTabs.SelectedTab.TabItems, UltraWinTabs.HoverTab.TabItems, UltraWinTabs.Tabs.TabItems 
	/// properties. To add a TabItem, use the UltraWinTabs.Tabs.TabItems.Add method
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[ListBindable(false)]
	public class TabItemsCollection: DisposableObjectCollectionBase, IList, ICollection, IEnumerable
	{
		#region Private Members

		private TabInfo tabInfo;
		private int initialCapacity = 5;
		#endregion //private Members

		#region Constructor
		
		/// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="tabInfo">The object that owns the TabItem's collection.</param>
		public TabItemsCollection(TabInfo tabInfo)
		{
			if ( tabInfo == null )
			{
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_158"));
			}

			this.tabInfo = tabInfo;
		}

		/// <summary>
		/// Constructor. Initializes a new instance of the <see cref="TabItemsCollection"/> class
		/// </summary>
		/// <param name="tabInfo">The <see cref="TabInfo"/> used to initialize the collection</param>
		/// <param name="initialCapacity">An integer denoting the initial capacity of the collection.</param>
		public TabItemsCollection(TabInfo tabInfo, int initialCapacity)
			: this(tabInfo)
		{
			this.initialCapacity = initialCapacity;
		}

		#endregion //Constructor

		#region IList Implementation

		#region System.Collections.IList.Add
		int IList.Add( object value )
		{
			return this.Add(value as ITabItem);
		}
		#endregion //System.Collections.IList.Add

		#region System.Collections.IList.Insert
		void IList.Insert( int index, object value )
		{
			this.Insert(value as ITabItem, index);
		}
		#endregion //System.Collections.IList.Insert

		#region System.Collections.IList.Remove
		void IList.Remove( object value )
		{
			this.Remove(value as ITabItem);
		}
		#endregion //System.Collections.IList.Remove

		#region System.Collections.IList.IsFixedSize
		bool IList.IsFixedSize
		{
			get
			{
				return false;
			}
		}
		#endregion //System.Collections.IList.IsFixedSize

		#region System.Collections.IList.Item
		object IList.this[ int index ]
		{
			get
			{
				return this.List[index];
			}
			set
			{
				this.List[index] = value;
			}
		}
		#endregion //System.Collections.IList.Item

		#region System.Collections.IList.Contains
		bool IList.Contains(object value)
		{
			return base.Contains(value);
		} 
		#endregion //System.Collections.IList.Contains

		#endregion //IList Implementation

		#region Base class overrides

		#region TabInfo

		/// <summary>
		/// The object that owns this collection.
		/// </summary>
		[Browsable( false )]
		public TabInfo TabInfo { get { return this.tabInfo; } }

		#endregion //TabInfo

		#region IList CollectionBase overrides

		#region IsReadOnly

		/// <summary>
		/// Returns true if the collection is read-only. Since the collection is never read-only this method always returns false.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		#endregion //IsReadOnly

		#region InitialCapacity

		/// <summary>
		/// Returns the initial capacity for the TabItemsCollection. 
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}

		#endregion //InitialCapacity

		#endregion //IList CollectionBase overrides

		#endregion //Base class overrides

		#region Properties

		#region Item [ int ]

		/// <summary>
		/// Returns a TabItem based on a specified index in the collection.
		/// </summary>
		public ITabItem this[ int index ]
		{
			get	
			{ 
                return this.GetItem(index) as ITabItem; 
			}
		}

		#endregion //Item [ int ]

		#region VisibleItemsCount

		/// <summary>
		/// Returns the number of items who have their Visible property set to True.
		/// </summary>
		[Browsable( false )]
		public int VisibleItemsCount
		{
			get
			{
				int returnValue = 0;

				foreach ( ITabItem item in this )
				{
					if ( item.Visible ) returnValue ++;
				}

				return returnValue;
			}
		}

		#endregion //VisibleItemsCount

		#endregion //Properties

		#region Methods

		#region TabItem collection management members

		// ------------------------------------------------------------------------
		// TabItem collection management members

		#region Clear

		/// <summary>
		/// Clears the items collection. 
		/// </summary>
		public void Clear()
		{
			this.List.Clear();
			this.NotifyPropChange((Enum)TabPropertyIds.TabItem);
		}

		#endregion //Clear

		#region IndexOf

		/// <summary>
		/// Returns the index of the item . If not found, returns -1;
		/// </summary>
		public int IndexOf( ITabItem item )
		{
			return base.IndexOf( item as object );
		}

		#endregion //IndexOf

		#region Contains

		/// <summary>
		/// Returns true if the item is found in the collection. 
		/// </summary>
		public bool Contains(ITabItem item)
		{
			return base.Contains(item as object);
		}

		#endregion //Contains

		#region CopyTo

		/// <summary>
		/// Copies the tab items in this collection to an array.
		/// </summary>
		/// <param name="itemArray"></param>
		/// <param name="arrayIndex"></param>
		public void CopyTo(ITabItem[] itemArray, int arrayIndex)
		{
			base.CopyTo(itemArray, arrayIndex);
		}
		#endregion //CopyTo

		#region Add

		/// <summary>
		/// Adds a new tab item 
		/// </summary>
		public int Add( ITabItem tab )
		{
			int newIndex = InternalInsertTab( tab, this.Count );

			this.NotifyPropChange((Enum)TabPropertyIds.TabItem);

			return newIndex;
		}

		#endregion //Add

		#region AddRange

		/// <summary>
        /// Adds the specified range of tab items to the collection
		/// </summary>
		/// <param name="tabs"><see cref="ITabItem"/> objects to be added to the collection</param>
		public void AddRange( ITabItem[] tabs )
		{
			foreach ( ITabItem tab in tabs )
			{
				InternalInsertTab( tab, this.Count );
			}
			this.NotifyPropChange((Enum)TabPropertyIds.TabItem);
		}

		#endregion //AddRange

		#region Remove

		/// <summary>
		/// Removes the specified tab item.
		/// </summary>
		public void Remove( ITabItem tab )
		{
			// NOTE: in the group's collection we call our base class' Remove method which does a 
			// naive validation check before removing the item. In this case, we talked about having 
			// Contain and Remove business methods go to the base class to avoid the call to the base's
			// OnValidate which crushes performance.
			//
			this.List.Remove( tab );
			this.NotifyPropChange((Enum)TabPropertyIds.TabItem);
		}

		#endregion //Remove

		#region RemoveAt
		
		/// <summary>
		/// Removes a <see cref="ITabItem"/> based on a specified index in the collection. 
		/// </summary>
		/// <param name="index">An Integer which denotes the index of the tab item in collection that needs to be removed.</param>
		public void RemoveAt(int index)
		{
			this.Remove(this[index]);
		}

		#endregion RemoveAt

		#region Insert

		/// <summary>
        /// Inserts a TabItem into the TabItemsCollection at a specified index.
		/// </summary>
		/// <param name="tab"><see cref="ITabItem"/> to be inserted at the specified index.</param>
		/// <param name="index">An Integer which denotes the index at which to insert the <see cref="ITabItem"/> in the collection.</param>
		public void Insert(ITabItem tab, int index)
		{
			this.InternalInsertTab( tab, index );
			this.NotifyPropChange((Enum)TabPropertyIds.TabItem);
		}

		#endregion //Insert
    
		#region InternalInsertTab
		
		private int InternalInsertTab( ITabItem tab, int index )
		{
			if ( tab == null ) 
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_159")); 

			if( this.Contains( tab ) )
				return this.IndexOf( tab ); 

			if ( index > this.Count )
				index = this.Count;
			else if ( index < 0 )
				index = 0;

			this.List.Insert( index, tab );

			return index;
		}

		#endregion //InternalInsertTab 

		// ------------------------------------------------------------------------
		// end TabItem collection management members
		#endregion // TabItem collection management members

		#region OnSubObjectPropChanged
        /// <summary>
        /// Called when a sub-object owned tracked by parent owner has a property change.
        /// </summary>
        /// NOTE: This method has been mucked with in UltraWinTabs to fire the TabPropertyIds.TabItem property change instead of 
        /// the standard SubObjectPropChanged property change ID. This is required because SubObjectPropChanged cannot be fired to
        /// the view, only to the view's 'owners', which in this case is the layout itself, and doesn't get it's parents notification queue 
        /// synchronized to the view types.
        /// <param name="propChange">Object that contains the property change information.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (propChange.Source is ITabItem)
				this.NotifyPropChange((Enum)TabPropertyIds.TabItem, propChange);

			base.OnSubObjectPropChanged( propChange );
		}
		#endregion OnSubObjectPropChanged

		#region Sort
		internal void Sort(IComparer sortComparer)
		{
			this.List.Sort( sortComparer );
		}
		#endregion //Sort

		#endregion //Methods
	}
}
