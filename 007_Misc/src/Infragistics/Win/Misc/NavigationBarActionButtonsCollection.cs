#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Shared;

#endregion	// Using directives

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The <see cref="UltraNavigationBarActionButton"/> objects shown at the right of an <see cref="UltraNavigationBar"/>.
	/// </summary>
	public class NavigationBarActionButtonsCollection : KeyedSubObjectsCollectionBase
	{
		#region Member Variables

		private UltraNavigationBar navigationBar;
		private VisibleActionButtonsCollection visibleMembers;

		#endregion // Member Variables

		#region Constructor

		internal NavigationBarActionButtonsCollection( UltraNavigationBar navigationBar )
		{
			this.navigationBar = navigationBar;
		}

		#endregion // Constructor

		#region Base Class Overrides

		/// <summary>
		/// The number of items the collection is created for.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 3; }
		}

		/// <summary>
		/// Returns false; buttons can be added and removed.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		#endregion // Base Class Overrides

		#region Properties

		/// <summary>
		/// The navigation bar the buttons belong to.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraNavigationBar NavigationBar
		{
			get { return this.navigationBar; }
		}

		/// <summary>
		/// Returns the button at the given index.
		/// </summary>
		public UltraNavigationBarActionButton this[ int index ]
		{
			get { return (UltraNavigationBarActionButton)this.GetItem( index ); }
		}

		/// <summary>
		/// The buttons whose <see cref="UltraNavigationBarActionButton.Visible"/> is true, in order.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public VisibleActionButtonsCollection VisibleMembers
		{
			get
			{
				if ( this.visibleMembers == null )
					this.visibleMembers = new VisibleActionButtonsCollection( this );

				return this.visibleMembers;
			}
		}

		/// <summary>
		/// The number of visible buttons.
		/// </summary>
		internal int VisibleCount
		{
			get { return this.Count == 0 ? 0 : this.VisibleMembers.Count; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Adds the button at the end of the collection.
		/// </summary>
		public int Add( UltraNavigationBarActionButton button )
		{
			if ( button == null )
				throw new ArgumentNullException( "button" );

			// A button belongs to one collection at a time.
			if ( button.ParentCollection != null )
				button.ParentCollection.Remove( button );

			int index = this.InternalAdd( button );

			button.InitParentCollection( this );
			button.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.OnCollectionChanged( NavigationBarPropertyIds.ItemAdded );

			return index;
		}

		/// <summary>
		/// Removes the button from the collection.
		/// </summary>
		public void Remove( UltraNavigationBarActionButton button )
		{
			if ( button == null || button.ParentCollection != this )
				return;

			button.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemove( button );
			button.OnRemovedFromCollection( );

			this.OnCollectionChanged( NavigationBarPropertyIds.ItemRemoved );
		}

		/// <summary>
		/// Forgets the visible buttons; they are gathered again when next used.
		/// </summary>
		internal void ResetVisibleMembers()
		{
			if ( this.visibleMembers != null )
				this.visibleMembers.Reset( );
		}

		private void OnCollectionChanged( NavigationBarPropertyIds propId )
		{
			this.ResetVisibleMembers( );
			this.NotifyPropChange( propId );
		}

		/// <summary>
		/// Passes on the change of a button.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( NavigationBarPropertyIds.ActionButtons, propChange );
		}

		/// <summary>
		/// Disposes the buttons.
		/// </summary>
		protected override void OnDispose()
		{
			for ( int i = this.Count - 1; i >= 0; i-- )
			{
				UltraNavigationBarActionButton button = this[ i ];

				button.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				button.OnRemovedFromCollection( );
				button.Dispose( );
			}

			this.InternalClear( );
			base.OnDispose( );
		}

		#endregion // Methods

		#region VisibleActionButtonsCollection Class

		/// <summary>
		/// The visible buttons of a <see cref="NavigationBarActionButtonsCollection"/>.
		/// </summary>
		public class VisibleActionButtonsCollection
		{
			private NavigationBarActionButtonsCollection buttons;
			private List<UltraNavigationBarActionButton> visibleButtons;

			internal VisibleActionButtonsCollection( NavigationBarActionButtonsCollection buttons )
			{
				this.buttons = buttons;
			}

			/// <summary>
			/// The number of visible buttons.
			/// </summary>
			public int Count
			{
				get { return this.VisibleButtons.Count; }
			}

			/// <summary>
			/// Returns the visible button at the given index.
			/// </summary>
			public UltraNavigationBarActionButton this[ int index ]
			{
				get { return this.VisibleButtons[ index ]; }
			}

			/// <summary>
			/// Returns the index of the button among the visible ones, -1 when it is not visible.
			/// </summary>
			public int IndexOf( UltraNavigationBarActionButton button )
			{
				return this.VisibleButtons.IndexOf( button );
			}

			internal void Reset()
			{
				this.visibleButtons = null;
			}

			private List<UltraNavigationBarActionButton> VisibleButtons
			{
				get
				{
					if ( this.visibleButtons == null )
					{
						int count = this.buttons.Count;
						List<UltraNavigationBarActionButton> list = new List<UltraNavigationBarActionButton>( count );

						for ( int i = 0; i < count; i++ )
						{
							UltraNavigationBarActionButton button = this.buttons[ i ];

							if ( button.Visible )
								list.Add( button );
						}

						this.visibleButtons = list;
					}

					return this.visibleButtons;
				}
			}
		}

		#endregion // VisibleActionButtonsCollection Class
	}
}
