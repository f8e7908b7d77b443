using System;
using System.Collections;
using Infragistics.Shared;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinProgressBar
{
	#region PercentSettingsCollection

	/// <summary>
	/// The PercentSettingsCollection is a collection object that contains various PercentSetting values.
	/// </summary>
    /// <seealso cref="Infragistics.Win.UltraWinProgressBar.PercentSetting"/>
	public class PercentSettingsCollection : SubObjectsCollectionBase, IList 
	{
		#region Member variables

		private AppearancesCollection appearances; 

		#endregion Member variables

		#region Indexers

		/// <summary>
		/// Gets a PercentSetting based on the numeric index position of the PercentSetting within the collection.
		/// </summary>
		public PercentSetting this[ int index ]
		{
			get
			{
				return this.GetItem( index ) as PercentSetting;
			}
		}

		object IList.this[ int index ]
		{
			get
			{
				return this[ index ];
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Gets a PercentSetting based on the percentage associated with the PercentSetting
		/// </summary>
		public PercentSetting this[ decimal percent ]
		{
			get
			{
				// find the PercentSetting closest to the indicated percentage
				// search from the top to the bottom of the collection so it tests
				// the objects in order form greatest percentage to lowest.
				for ( int i = Count - 1; i >= 0; i-- )
				{
					PercentSetting ps = this[ i ];
					if ( ps.Percent <= percent )
						return ps;
				}

				return null;				
			}

		}
		#endregion Indexers

		#region Properties

		#region ALL overriden virtual prop

		/// <summary>
		/// Retrieves an array of all items in the collection.
		/// </summary>
		public override object[] All
		{
			get
			{
				return base.All;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		#endregion

        #region Appearances

		/// <summary>
		/// Contains the collection of Appearances that the subObject can associate itself with..
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public AppearancesCollection Appearances
		{
			get { return this.appearances; }
			set
			{
				if ( value == this.appearances )
					return;

				this.appearances = value;
					
				// iterate through the collection's content and update the 
				// appearance collection for all the sub objects
				foreach ( PercentSetting ps in this )
					ps.Appearances = value;
			}
		}

        internal void CloneAndAppendContents(PercentSettingsCollection source)
        {
            this.Clear();

            for (int i = 0; i < source.Count; i++)
            {
                PercentSetting origPS = source[i];
                PercentSetting newPS = new PercentSetting(origPS.Percent);

                if (origPS.HasAppearance)
                    newPS.Appearance = origPS.Appearance.Clone() as AppearanceBase;

                if (origPS.HasFillAppearance)
                    newPS.FillAppearance = origPS.FillAppearance.Clone() as AppearanceBase;

                this.AddHelper(newPS, i, false, false);
            }
        }

		#endregion Appearances

		#endregion Properties

		#region Methods

		#region List Methods

		/// <summary>
		/// Adds a PercentSetting to the end of the collection.
		/// </summary>
		/// <param name="item"> The PercentSetting to add into the collection.</param>
		/// <returns>The index of the added PercentSetting within the collection.</returns>
		public int Add( PercentSetting item )
		{
			return this.AddHelper( item, this.Count, true, true );
		}

		/// <summary>
		/// Adds a new PercentSetting.
		/// </summary>
		/// <param name="percent">the percentage reference point for the added PercentSetting.</param>
		/// <returns>The new percentage object.</returns>
		public PercentSetting Add( decimal percent )
		{
			PercentSetting item = new PercentSetting( percent );
			this.Add( item );
			return item;
		}

		int IList.Add( object item )
		{
			return this.Add( item as PercentSetting );
		}

		/// <summary>
		/// Inserts a PercentSetting into the list.
		/// </summary>
		/// <param name="index">The 0-based index where the item has to be inserted.</param>
		/// <param name="item">The PercentSetting to insert into the collection.</param>
		public void Insert( int index, PercentSetting item )
		{
			this.AddHelper( item, index, true, true );
		}

		void IList.Insert( int index, object item )
		{
			this.Insert( index, item as PercentSetting );
		}

		/// <summary>
		/// Gets the numeric index position of the specified PercentSetting within the collection.
		/// </summary>
		public int IndexOf( PercentSetting item )
		{
			return base.IndexOf( item );
		}

		/// <summary>
		/// Returns a boolean indicating whether the specifed PercentSetting is within the collection.
		/// </summary>
		public bool Contains( PercentSetting item )
		{
			// force strong typing
			return base.Contains( item );
		}


		/// <summary>
		/// Copies the entire PercentSetting collection into the supplied array, beginning at the specified destination index.
		/// </summary>
		/// <param name="itemArray">An array of PercentSetting objects.</param>
		/// <param name="arrayIndex">The 0-based index in the supplied array that specifies the starting position for the copied PercentSetting values.</param>
		public void CopyTo( PercentSetting[ ] itemArray, int arrayIndex )
		{
			// force strong typing
			base.CopyTo( itemArray, arrayIndex );
		}

		/// <summary>
		/// Removes the specified PercentSetting from the collection.
		/// </summary>
		/// <param name="item"> The PercentSetting to remove.</param>
		public void Remove( PercentSetting item )
		{
			// unhook prop change handler
			if ( item != null )
				item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			// remove the item from collection
			base.InternalRemove( item );
		}

		void IList.Remove( object item )
		{
			this.Remove( item as PercentSetting );
		}

		bool IList.Contains( object item )
		{
			return base.Contains( item );
		}

		/// <summary>
		/// Removes an item from a given index in the list.
		/// </summary>
		/// <param name="index">The zero-based index of the PercentSetting to remove.</param>
		public void RemoveAt( int index )                
		{
			this.Remove( this[ index ] );
		}

		/// <summary>
		/// Clears the list.
		/// </summary>
		public void Clear( )
		{
			// remove all events
			foreach ( PercentSetting ps in this )
				ps.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					
			base.InternalClear();
		}

		private int AddHelper( PercentSetting item, int index, bool resort, bool notify )
		{
			if ( item == null )
				throw new ArgumentNullException( "item", Shared.SR.GetString( "LE_ArgumentNullException_182" ) );

			// an item is only held once
			if ( this.Contains( item ) )
				return this.IndexOf( item );

			if ( index < 0 || index > this.Count )
				throw new ArgumentOutOfRangeException( "index", index, Shared.SR.GetString( "LE_ArgumentOutOfRangeException_183", this.Count ) );

			// hook up prop change handler
			item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			item.Appearances = this.Appearances;

			base.InternalAdd( item );

			if ( resort )
				this.List.Sort();

			if ( notify )
				this.NotifyPropChange( ProgressBarPropertyIds.PercentSetting );

			return this.IndexOf( item );
		}


		#endregion // List Methods

		#endregion Methods

		#region Base Class Overrides

		#region Internal IListMethods
		#region CreateArray

		/// <summary>
		/// Constructs and returns a strongly-typed array of PercentSetting objects.
		/// </summary>
		/// <returns>A strongly-typed array of PercentSetting objects.</returns>
		protected override object[] CreateArray()
		{
			return new PercentSetting[this.Count];
		}
		#endregion CreateArray
		#endregion Internal IListMethods

		#region Events

		#region OnSubObjectPropChanged
		/// <summary>
		/// Invoked when a property of a sub object that is contained by the collection 
		/// object has changed. Notifies the owner of the change.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if (propChange.Source is PercentSetting)
			{
				// re-sort if the a percent value has been change
                if (propChange.PropId is ProgressBarPropertyIds &&
                    (ProgressBarPropertyIds)propChange.PropId == ProgressBarPropertyIds.Percent)
				{
					this.List.Sort();
				}

				// pass the propChange object on so the parent receives the whole chain
				this.NotifyPropChange( ProgressBarPropertyIds.PercentSetting, propChange );
	
			}
		}
		#endregion // OnSubObjectPropChanged

		#endregion Events

		#region Internal Properties

		#region InitialCapacity
		/// <summary>
		/// Returns the default capacity of the collection's internal array. (virtual)
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 4; }
		}
		#endregion InitialCapacity

		#region IsReadOnly
		/// <summary>
		/// Returns true if collection is readonly.
		/// </summary>
		public override bool IsReadOnly
		{
			get 
			{
				return false;
			}
		}


		bool IList.IsFixedSize
		{
			get
			{
				return false;
			}
		}
		#endregion // IsReadOnly


		#endregion Internal Properties
		
		#endregion Base Class Overrides
	}

	#endregion // PercentSettingsCollection
}
