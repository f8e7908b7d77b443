// RibbonTabCollection, ContextualTabsCollection and RibbonGroupCollection: the tabs of a ribbon, the tabs of a
// contextual tab group and the groups of a tab; written from their callers.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	#region RibbonTabCollection

	/// <summary>
	/// The tabs of a ribbon.
	/// </summary>
	[Serializable()]
	public class RibbonTabCollection : RibbonTabCollectionBase
	{
		private List<RibbonTab> visibleTabs;

		internal RibbonTabCollection( Ribbon ribbon ) : base( ribbon )
		{
		}

		/// <summary>
		/// Creates a collection from its serialized form.
		/// </summary>
		protected RibbonTabCollection( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		/// <summary>
		/// The ribbon owning the tabs.
		/// </summary>
		public Ribbon Ribbon
		{
			get { return this.Owner as Ribbon; }
		}

		/// <summary>
		/// Adds a new tab with the specified key.
		/// </summary>
		public RibbonTab Add( string key )
		{
			RibbonTab tab = new RibbonTab( key );
			this.Add( tab );
			return tab;
		}

		/// <summary>
		/// The tabs that are shown, in order.
		/// </summary>
		internal List<RibbonTab> VisibleTabs
		{
			get
			{
				if ( null == this.visibleTabs )
				{
					List<RibbonTab> tabs = new List<RibbonTab>();

					foreach ( RibbonTab tab in this )
					{
						if ( tab.VisibleResolved )
							tabs.Add( tab );
					}

					this.visibleTabs = tabs;
				}

				return this.visibleTabs;
			}
		}

		internal int VisibleTabsCount
		{
			get { return this.VisibleTabs.Count; }
		}

		/// <summary>
		/// Makes the visible tabs be worked out again (after a tab was shown, hidden, added or moved).
		/// </summary>
		internal void DirtyVisibleTabs()
		{
			this.visibleTabs = null;
		}

		/// <summary>
		/// Moves the tab before or after the relative tab.
		/// </summary>
		internal void RepositionTab( RibbonTab tab, RibbonTab relativeTab, RelativePosition relativePosition )
		{
			if ( null == tab || null == relativeTab || tab == relativeTab )
				return;

			this.VerifyNotReadOnly();

			this.List.Remove( tab );

			int index = this.List.IndexOf( relativeTab );

			if ( relativePosition == RelativePosition.After )
				index++;

			this.List.Insert( Math.Max( 0, Math.Min( index, this.List.Count ) ), tab );

			this.DirtyVisibleTabs();
			this.NotifyPropChange( PropertyIds.RibbonTab );
		}

		/// <summary>
		/// Sorts the tabs with the comparer (the merge order comparer when MDI children merge their tabs).
		/// </summary>
		internal void Sort( IComparer comparer )
		{
			this.List.Sort( comparer );
			this.DirtyVisibleTabs();
		}

		internal override void Initialize( object owner )
		{
			base.Initialize( owner );

			foreach ( RibbonTab tab in this )
				( (IKeyedSubObject)tab ).OnAddedToCollection( this );

			this.DirtyVisibleTabs();
		}

		internal override void OnInserted( RibbonTab tab )
		{
			( (IKeyedSubObject)tab ).OnAddedToCollection( this );
			this.DirtyVisibleTabs();
		}

		internal override void OnRemoved( RibbonTab tab )
		{
			this.DirtyVisibleTabs();
		}

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.DirtyVisibleTabs();
			base.OnSubObjectPropChanged( propChange );
		}
	}

	#endregion // RibbonTabCollection

	#region ContextualTabsCollection

	/// <summary>
	/// The tabs of a contextual tab group.
	/// </summary>
	[Serializable()]
	public class ContextualTabsCollection : RibbonTabCollectionBase
	{
		internal ContextualTabsCollection( ContextualTabGroup group ) : base( group )
		{
		}

		/// <summary>
		/// Creates a collection from its serialized form.
		/// </summary>
		protected ContextualTabsCollection( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}
	}

	#endregion // ContextualTabsCollection

	#region RibbonGroupCollection

	/// <summary>
	/// The groups of a ribbon tab.
	/// </summary>
	[Serializable()]
	public class RibbonGroupCollection : KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback
	{
		private RibbonTab	tab;
		private int			initialCapacity = 3;

		internal RibbonGroupCollection( RibbonTab tab )
		{
			this.tab = tab;
		}

		/// <summary>
		/// Creates a collection from its serialized form.
		/// </summary>
		protected RibbonGroupCollection( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				SerializationEntry entry = enumerator.Current;

				if ( entry.Value is RibbonGroup )
				{
					RibbonGroup group = (RibbonGroup)Utils.DeserializeProperty( entry, typeof( RibbonGroup ), null );

					if ( null != group )
						this.List.Add( group );
				}
				else if ( entry.Name == "Count" )
					this.initialCapacity = Math.Max( this.initialCapacity, (int)Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity ) );
			}
		}

		/// <summary>
		/// The tab owning the groups.
		/// </summary>
		public RibbonTab Tab
		{
			get { return this.tab; }
		}

		public RibbonGroup this[int index]
		{
			get { return (RibbonGroup)this.GetItem( index ); }
		}

		public RibbonGroup this[string key]
		{
			get { return (RibbonGroup)this.GetItem( key ); }
		}

		public override bool IsReadOnly
		{
			get { return false; }
		}

		public override bool AllowEmptyKeys
		{
			get { return false; }
		}

		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}

		protected override object[] CreateArray()
		{
			return new RibbonGroup[this.Count];
		}

		/// <summary>
		/// Adds the group.
		/// </summary>
		public int Add( RibbonGroup group )
		{
			if ( null == group )
				throw new ArgumentNullException( "group" );

			int index = this.InternalAdd( group );
			group.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.NotifyPropChange( PropertyIds.Groups );
			return index;
		}

		/// <summary>
		/// Removes the group at the index.
		/// </summary>
		public void RemoveAt( int index )
		{
			RibbonGroup group = this[index];

			group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemoveAt( index );
			this.NotifyPropChange( PropertyIds.Groups );
		}

		/// <summary>
		/// Removes every group.
		/// </summary>
		public void Clear()
		{
			if ( this.Count == 0 )
				return;

			foreach ( RibbonGroup group in this )
				group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.InternalClear();
			this.NotifyPropChange( PropertyIds.Groups );
		}

		/// <summary>
		/// Sorts the groups with the comparer (the merge order comparer when MDI children merge their groups).
		/// </summary>
		internal void Sort( IComparer comparer )
		{
			this.List.Sort( comparer );
		}

		/// <summary>
		/// Gives the collection (and its deserialized groups) its tab.
		/// </summary>
		internal void Initialize( RibbonTab tab )
		{
			this.tab = tab;

			foreach ( RibbonGroup group in this )
				( (IKeyedSubObject)group ).OnAddedToCollection( this );
		}

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( propChange.Source is RibbonGroup )
				this.NotifyPropChange( PropertyIds.Groups, propChange );
			else
				base.OnSubObjectPropChanged( propChange );
		}

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			Utils.SerializeProperty( info, "Count", this.Count );

			for ( int i = 0; i < this.Count; i++ )
				Utils.SerializeProperty( info, i.ToString(), this[i] );
		}

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			foreach ( RibbonGroup group in this )
				group.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}
	}

	#endregion // RibbonGroupCollection
}
