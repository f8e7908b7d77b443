using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// A collection of DisplayCharBase objects
	/// </summary>
	public class DisplayCharsCollection : SubObjectsCollectionBase
	{
		#region Member vars

		private DisplayCharBase [ ] cachedArray = null;
		private SectionBase section = null;

		#endregion // Member vars

		#region Constructor

		internal DisplayCharsCollection( ) : base( )
		{
		}

		internal DisplayCharsCollection( SectionBase section )
		{
			this.section = section;
		}
	

		#endregion // Constructor

		#region Base class overrides

		/// <summary>
		/// Returns the initial capacity of the subobject. Currently 5.
		/// </summary>
		protected override int InitialCapacity
		{
			get{ return 5; }
		}

		/// <summary>
		/// Returns true.
		/// </summary>
		public override bool IsReadOnly
		{
			get{ return true; }
		}

		#endregion // Base class overrides

		#region Add

		/// <summary>
		/// Adds the specified display char to the collection.
		/// </summary>
		/// <param name="displayChar">DisplayCharBase object</param>
		internal void Add( DisplayCharBase displayChar )
		{
			cachedArray = null;
			this.InternalAdd( displayChar );
			displayChar.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		#endregion // Add

		#region indexer

		/// <summary>
		/// Returns a specified DisplayCharBase element at the specified index.
		/// </summary>
		public DisplayCharBase this[ int index ]
		{
			get
			{
				if ( null == this.cachedArray )
					this.cachedArray = (DisplayCharBase[])this.List.ToArray( typeof(DisplayCharBase) );
				
				return this.cachedArray[ index ];
			}
		}

		#endregion // indexer

        #region OnSubObjectPropChanged

        /// <summary>
        /// Notifies the owning section's display chars of a change in a display char.
        /// </summary>
        /// <param name="info"></param>
        protected override void OnSubObjectPropChanged( PropChangeInfo info )
        {
            if ( info.Source is DisplayCharBase && null != this.section )
                this.section.DisplayChars.NotifyPropChange( PropertyIds.DisplayChar );
        }

        #endregion // OnSubObjectPropChanged
		
		#region Clear

		/// <summary>
		/// Clears the contents of the collection.
		/// </summary>
		internal void Clear( )
		{
			for ( int i = 0, count = this.Count; i < count; i++ )
				this[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			cachedArray = null;
			this.InternalClear( );
		}

		#endregion // Clear

		#region OnDispose

		/// <summary>
		/// Called when the object is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			this.Clear( );

			base.OnDispose();
		}

		#endregion // OnDispose

		#region InternalClone
		
		internal DisplayCharsCollection InternalClone( SectionBase section )
		{
			DisplayCharsCollection clone = new DisplayCharsCollection( section );
			
			for ( int i = 0, count = this.Count; i < count; i++ )
				clone.Add( this[i].InternalClone(section) );

			return clone;
		}
		#endregion // InternalClone
		
		#region CopyTo

		/// <summary>
		/// Copies the elements of the collection to an array.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="arrayIndex"></param>
		public void CopyTo( DisplayCharBase[] array, int arrayIndex )
		{
			base.CopyTo( (Array)array, arrayIndex );
		}
		#endregion // CopyTo
		
		#region Count
		// Overrode the Count property so we can query the array cached internally. This
		// is for performance reasons.
		//
		/// <summary>
		/// Returns the number of items in the collection
		/// </summary>
		public override int Count
		{
			get
			{
				if ( null != this.cachedArray )
					return this.cachedArray.Length;

				return base.Count;
			}
		}
		#endregion // Count
	}
}
