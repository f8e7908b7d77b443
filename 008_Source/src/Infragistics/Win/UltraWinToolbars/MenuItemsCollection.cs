// MenuItemsCollection: the items a menu agent shows in its popup; written from its callers.

using System;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The menu items of a menu agent, in the order they are shown.
	/// </summary>
	internal sealed class MenuItemsCollection : KeyedSubObjectsCollectionBase
	{
		private readonly MenuAgentBase menuAgent;

		internal MenuItemsCollection( MenuAgentBase menuAgent )
		{
			this.menuAgent = menuAgent;
		}

		/// <summary>
		/// The agent whose popup shows the items.
		/// </summary>
		internal MenuAgentBase MenuAgent
		{
			get { return this.menuAgent; }
		}

		internal MenuItemBase this[int index]
		{
			get { return (MenuItemBase)this.GetItem( index ); }
		}

		public override bool IsReadOnly
		{
			get { return false; }
		}

		protected override int InitialCapacity
		{
			get { return 10; }
		}

		// Menu items are not keyed.
		public override bool AllowDuplicateKeys
		{
			get { return true; }
		}

		public override bool AllowEmptyKeys
		{
			get { return true; }
		}

		protected override bool AllowMultipleEmptyKeys
		{
			get { return true; }
		}

		internal int Add( MenuItemBase item )
		{
			return this.InternalAdd( item );
		}

		internal void Clear()
		{
			this.InternalClear();
		}

		internal MenuItemEnumerator GetEnumerator()
		{
			return new MenuItemEnumerator( this );
		}

		// An item the keyboard can move to: a selectable one if asked, and a recently used one while the menu
		// shows only those.
		private static bool IsCandidate( MenuItemBase item, bool selectableItemsOnly, bool hideNonRecentlyUsedItems )
		{
			if ( selectableItemsOnly && !item.CanActivate )
				return false;

			return !hideNonRecentlyUsedItems || item.RecentlyUsed;
		}

		/// <summary>
		/// Returns the first matching item after the start item (from the first item when it is null), or null.
		/// </summary>
		internal MenuItemBase GetNextMenuItem( MenuItemBase startItem, bool selectableItemsOnly, bool hideNonRecentlyUsedItems, bool wrapAround )
		{
			int count = this.Count;
			int start = null == startItem ? 0 : this.IndexOf( startItem ) + 1;

			for ( int i = 0; i < count; i++ )
			{
				int index = start + i;

				if ( index >= count )
				{
					if ( !wrapAround )
						break;

					index -= count;
				}

				MenuItemBase item = this[index];

				if ( item != startItem && MenuItemsCollection.IsCandidate( item, selectableItemsOnly, hideNonRecentlyUsedItems ) )
					return item;
			}

			return null;
		}

		/// <summary>
		/// Returns the first matching item before the start item (from the last item when it is null), or null.
		/// </summary>
		internal MenuItemBase GetPreviousMenuItem( MenuItemBase startItem, bool selectableItemsOnly, bool hideNonRecentlyUsedItems, bool wrapAround )
		{
			int count = this.Count;
			int start = null == startItem ? count - 1 : this.IndexOf( startItem ) - 1;

			for ( int i = 0; i < count; i++ )
			{
				int index = start - i;

				if ( index < 0 )
				{
					if ( !wrapAround )
						break;

					index += count;
				}

				MenuItemBase item = this[index];

				if ( item != startItem && MenuItemsCollection.IsCandidate( item, selectableItemsOnly, hideNonRecentlyUsedItems ) )
					return item;
			}

			return null;
		}

		internal MenuItemBase GetFirstMenuItem( bool selectableItemsOnly, bool hideNonRecentlyUsedItems )
		{
			return this.GetNextMenuItem( null, selectableItemsOnly, hideNonRecentlyUsedItems, false );
		}

		internal MenuItemBase GetLastMenuItem( bool selectableItemsOnly, bool hideNonRecentlyUsedItems )
		{
			return this.GetPreviousMenuItem( null, selectableItemsOnly, hideNonRecentlyUsedItems, false );
		}

		/// <summary>
		/// Enumerates the menu items.
		/// </summary>
		internal sealed class MenuItemEnumerator : DisposableObjectEnumeratorBase
		{
			internal MenuItemEnumerator( MenuItemsCollection items ) : base( items )
			{
			}

			public new MenuItemBase Current
			{
				get { return (MenuItemBase)( (System.Collections.IEnumerator)this ).Current; }
			}
		}
	}
}
