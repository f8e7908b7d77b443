#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.Layout;
using Infragistics.Shared.Serialization;

#endregion Using directives

namespace Infragistics.Win.Misc
{
	#region DesktopAlertButtonsCollectionBase

	/// <summary>
	/// Base class for all collections
	/// </summary>
	/// <remarks>
	/// Hierarchy:
	/// 
	/// DesktopAlertButtonsCollection : DesktopAlertButtonsModifiableCollectionBase : DesktopAlertButtonsCollectionBase : DisposableObjectCollectionBase : CollectionBase
	/// DesktopAlertVisibleButtonsCollection : DesktopAlertButtonsModifiableCollectionBase : DesktopAlertButtonsCollectionBase : DisposableObjectCollectionBase : CollectionBase
	/// DesktopAlertVisibleButtonsNonModifiableCollection : DesktopAlertButtonsCollectionBase : DisposableObjectCollectionBase : CollectionBase		
	/// </remarks>
	[Serializable]
	public class DesktopAlertButtonsCollectionBase : KeyedSubObjectsCollectionBase
	{
		#region Private/Internal members

		internal static int dirtyVersionNumber = 0;

		private UltraDesktopAlert owningDesktopAlert = null;
		protected bool isMainCollection = false;
		
		//Following properties should be type-safe so that de-serialization code treats them 
		//correctly based upon the derived class type.
		//

		// Initial capacity of the collection
		//
		protected int capacity = 3;
	
		// Consumers can use it to determine wheither the collection is modified or not.
		// Declared it as signed so that the version number can wrap around safely.
		//
		protected int collectionVersion = int.MinValue;

		#endregion Private/Internal members

		internal DesktopAlertButtonsCollectionBase(UltraDesktopAlert owningDesktopAlert, bool isMainCollection)
		{
			this.owningDesktopAlert = owningDesktopAlert;
			this.isMainCollection = isMainCollection;

			if (this.isMainCollection && this.owningDesktopAlert == null)
				throw new ArgumentNullException("owningDesktopAlert");
		}

		/// <summary>
		/// Returns the corresponding UltraDesktopAlert instance
		/// </summary>
		public virtual UltraDesktopAlert DesktopAlert { get { return this.owningDesktopAlert; } }

		/// <summary>
		/// Returns true if the collection size cannot be changed
		/// </summary>
		public bool IsFixedSize		{ get { return false; } }

		/// <summary>
		/// Initial capacity of the collection
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int InitialCapacity { get { return this.capacity; } }

		/// <summary>
		/// Returns true if the collection is readonly.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IsReadOnly { get { return true; } }

		internal int CollectionVersion { get { return this.collectionVersion; } }

		/// <summary>
		/// Returns the UltraDesktopAlertButton at with the given key.
		/// </summary>
		public UltraDesktopAlertButton this[string key]
		{
			get
			{
				return this.GetItem(key) as UltraDesktopAlertButton;
			}
		}

		/// <summary>
		/// Returns the UltraDesktopAlertButton at the specified index.
		/// </summary>
		public UltraDesktopAlertButton this[int index]
		{
			get
			{
				return this.GetItem(index) as UltraDesktopAlertButton;
			}
		}

		internal void BumpCollectionVersion()
		{
			// int wrapping, etc.
			//
			this.collectionVersion++;
			if (this.collectionVersion >= 0)
				this.collectionVersion = int.MinValue;
		}

		#region UltraDesktopAlertButtonEnumerator class

		/// <summary>
		/// Strongly typed typed enumerator of UltraDesktopAlertButton collection.
		/// </summary>
		public class UltraDesktopAlertButtonEnumerator : DisposableObjectEnumeratorBase
		{
			#region Constructor

			internal UltraDesktopAlertButtonEnumerator(DesktopAlertButtonsCollectionBase buttons)
				: base((DisposableObjectCollectionBase)buttons)
			{
			}

			#endregion Constructor

			/// <summary>
			/// Current button.
			/// </summary>
			public UltraDesktopAlertButton Current { get { return (UltraDesktopAlertButton)((IEnumerator)this).Current; } }
		} 

		#endregion // UltraDesktopAlertButtonEnumerator class

		/// <summary>
		/// Returns a enumerator that can iterator through the collection.
		/// </summary>
		/// <returns>An IEnumerator for the entire collection</returns>
		public new UltraDesktopAlertButtonEnumerator GetEnumerator()
		{
			return new UltraDesktopAlertButtonEnumerator(this);
		}
	}
	#endregion DesktopAlertButtonsCollectionBase

	#region DesktopAlertButtonsModifiableCollectionBase

	/// <summary>
	/// Base class for modifiable collections
	/// </summary>
	[Serializable]
	public class DesktopAlertButtonsModifiableCollectionBase : DesktopAlertButtonsCollectionBase,
								IList, ICollection, IEnumerable
	{
		#region Constructor

		internal DesktopAlertButtonsModifiableCollectionBase(UltraDesktopAlert owningDesktopAlert, bool isMainCollection)
			: base(owningDesktopAlert, isMainCollection)
		{
		}

		#endregion Constructor

		/// <summary>
		/// Returns true if the collection is readonly.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		#region Public Methods

		/// <summary>
		/// Adds a new UltraDesktopAlertButton object to the collection.
		/// </summary>
		/// <param name="button">UltraDesktopAlertButton object to be added.</param>
		/// <returns>Index of the newly added object.</returns>
		public int Add(UltraDesktopAlertButton button)
		{
			// Add the button to the end of the collection
			// 
			this.InsertHelper(this.Count, button, /*notify*/true);

			// return button index
			// 
			return this.Count - 1;
		}

		/// <summary>
		/// Adds new UltraDesktopAlertButton objects to the collection.
		/// </summary>
		/// <param name="buttons">UltraDesktopAlertButton objects to be added.</param>
		public void AddRange(UltraDesktopAlertButton[] buttons)
		{
			// Parameter validation
			// 
			if (buttons == null)
				throw new ArgumentNullException("buttons");

			// Cache internal collection count
			//
			int baseCount = this.Count;

			// Add buttons to the internal list
			// 
			for (int i = 0; i < buttons.Length; i++)
			{
				UltraDesktopAlertButton button = buttons[i];

				// Insert button to the collecton.
				// 
				this.InsertHelper(baseCount + i, button, /*notify*/false);
			}

			// Notify parent alert of property change
			// 
			this.NotifyPropChange(DesktopAlertPropertyIds.AlertButtonAdded);

		}

		/// <summary>
		/// Inserts the button into the collcketion at the given index.
		/// </summary>
		/// <param name="index">Index of the new button.</param>
		/// <param name="button">UltraDesktopAlertButton instance</param>
		public void Insert(int index, UltraDesktopAlertButton button)
		{
			this.InsertHelper(index, button, /*notify*/true);
		}

		/// <summary>
		/// Removes the button form the collection.
		/// </summary>
		/// <param name="button">UltraDesktopAlertButton instance</param>
		public void Remove(UltraDesktopAlertButton button)
		{
			this.RemoveHelper(button, /*notify*/true);
		}

		/// <summary>
		/// Removes the button at the given index from the collection.
		/// </summary>
		/// <param name="index"></param>
		public void RemoveAt(int index)
		{
			this.RemoveHelper(this[index], /*notify*/true);
		}

		/// <summary>
		/// Removes all the buttons in the collection.
		/// </summary>
		public virtual void Clear()
		{
			// Remove all the elements in the list.
			// 
			for (int i = this.Count - 1; i >= 0; i--)
			{
				this.RemoveHelper(this[i], /*notify*/false);
			}

			// In case this is the main button collection then fire notification with AlertButtonsCleared
			// notification.
			if (this.isMainCollection)
				this.NotifyPropChange(DesktopAlertPropertyIds.AlertButtonsCleared);
		}

		internal void InsertHelper(int index, UltraDesktopAlertButton button, bool notify)
		{
			// Check the button if it already belong to some collection
			//
			DesktopAlertButtonsCollection existingCollection = button.Collection;

			// Verify given button instance is not added already in the same collection
			//
			if (this.isMainCollection)
			{
				bool implicitClone = existingCollection == this;

                if (implicitClone)
                    throw new Exception(SR.GetString("DesktopAlertButtonsModifiableCollectionBase_Exception_CannotAddButtonToSameCollection"));				

				if (existingCollection != null)
					throw new Exception(SR.GetString("DesktopAlertButtonsModifiableCollectionBase_Exception_CannotAddButtonToDifferentCollection"));
				
			}
			else
			{
				if (existingCollection == null)
					throw new Exception(SR.GetString("DesktopAlertVisibleButtonsCollection_Exception_ButtonDoesNotBelongToCollection"));

				if (this.Contains( button ))
					throw new Exception(SR.GetString("DesktopAlertButtonsModifiableCollectionBase_Exception_CannotAddButtonToSameCollection"));
			}

			// Insert the button into the collection.
			//
			base.InternalInsert(index, button);

			// Call overridden OnCollectionModified method
			// 
			this.OnCollectionModified();

			// If this is the main button collection then subsribe to the property change notification
			// 
			if (this.isMainCollection)
			{
				button.SubObjectPropChanged += base.SubObjectPropChangeHandler;

				// Intialize button's parent collection
				button.InitCollection(this as DesktopAlertButtonsCollection);

				// Only callers can control whether notifications should be sent.
				//
				if (notify)
					NotifyPropChange(DesktopAlertPropertyIds.AlertButtonAdded);
			}
		}

		internal void RemoveHelper(UltraDesktopAlertButton button, bool notify)
		{
			// If this is the main button collection then unsubscribe the property change notification
			// 
			if (this.isMainCollection)
			{
				button.SubObjectPropChanged -= base.SubObjectPropChangeHandler;
			}

			// Remove the button from the collection
			// 
			base.InternalRemove(button);

			// Reset the parent collection of the button
			// 
			button.InitCollection(null);

			// Call overridden OnCollectionModified method
			// 
			this.OnCollectionModified();

			// If this is the main button collection then send notification only if specified
			// 
			if (notify)
				if (this.isMainCollection)
					this.NotifyPropChange(DesktopAlertPropertyIds.AlertButtonRemoved);

		}

		/// <summary>
		/// Called after the collection is modified
		/// </summary>
		protected virtual void OnCollectionModified()
		{
			// Bump the collection version number
			// 
			this.BumpCollectionVersion();
		}

		#endregion Public Methods

		#region IList Implemetaion

		int IList.Add(object value)
		{
			UltraDesktopAlertButton button = value as UltraDesktopAlertButton;

			if (button == null)
				throw new ArgumentNullException("value");

			return this.Add(button);
		}

		void IList.Insert(int index, object value)
		{
			UltraDesktopAlertButton button = value as UltraDesktopAlertButton;

			if (button == null)
				throw new ArgumentNullException("value");

			this.Insert(index, button);
		}

		void IList.Remove(object value)
		{
			UltraDesktopAlertButton button = value as UltraDesktopAlertButton;

			if (button == null)
				throw new ArgumentNullException("value");

			this.Remove(button);
		}

		object IList.this[int index]
		{
			get { return this.GetItem(index); }
			set
			{
				UltraDesktopAlertButton button = value as UltraDesktopAlertButton;

				if (button == null)
					throw new ArgumentNullException("value");

				this.RemoveHelper(this[index], /*notify*/false);
				this.InsertHelper(index, button, /*notify*/true);
			}
		}

		void IList.Clear()
		{
			this.Clear();
		}


		void IList.RemoveAt(int index)
		{
			this.RemoveAt(index);
		}

		bool IList.Contains(object value)
		{
			return base.Contains(value);
		}
		#endregion IList Implemetaion
	}
	#endregion DesktopAlertButtonsModifiableCollectionBase

	#region DesktopAlertButtonsCollection

	/// <summary>
	/// Strongly typed collection of UltraDesktopAlertButton objects.
	/// </summary>
	[Serializable]
	public class DesktopAlertButtonsCollection : DesktopAlertButtonsModifiableCollectionBase
	{
		#region Constructor
		internal DesktopAlertButtonsCollection(UltraDesktopAlert owningDesktopAlert)
			: base(owningDesktopAlert, true)
		{
		}
		#endregion Constructor

		#region Public Methods

		/// <summary>
		/// Adds a new button to the collection based on the given string key.
		/// </summary>
		/// <param name="key"></param>
		/// <returns>Newly added button.</returns>
		public UltraDesktopAlertButton Add(string key)
		{
			// Add a new button
			// 
			UltraDesktopAlertButton newButton = new UltraDesktopAlertButton();

			// Set the key
			// 
			newButton.Key = key;

			// Add the button to the end of the collection
			// 
			this.InsertHelper(this.Count, newButton, /*notify*/true);

			// return new button
			// 
			return newButton;
		}

		#endregion Public Methods

		#region Overrides

		#region OnSubObjectPropChanged
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			this.NotifyPropChange(DesktopAlertPropertyIds.AlertButtons, propChangeInfo);
		}
		#endregion OnSubObjectPropChanged

		#region ToString

		/// <summary>
		/// Returns an empty string
		/// </summary>
		/// <returns>empty string</returns>
		public override string ToString()
		{
			return string.Empty;
		}
		#endregion ToString

		#region OnDispose

		/// <summary>
		/// Disposes all objects in the collection.
		/// </summary>
		protected override void OnDispose()
		{
			int count = this.Count;
			for (int i = count - 1; i >= 0; i--)
			{
				UltraDesktopAlertButton tabItem = this[i];

				// Remove the button from the collection
				// 
				this.Remove(tabItem);

				// Now dispose it
				// 
				tabItem.Dispose();
			}

			base.OnDispose();
		}
		#endregion OnDispose
		#endregion Overrides
	}
	#endregion DesktopAlertButtonsCollection

	#region DesktopAlertVisibleButtonsCollection

	/// <summary>
	/// A collection containing only the visible buttons of the UltraDesktopAlert associated with a show window info.
	/// </summary>
	/// <remarks>
	/// The collection is initialized from the visible buttons of the UltraDesktopAlert the first time it is accessed
	/// and keeps in sync with the main buttons collection afterwards. Once initialized it cannot be modified.
	/// </remarks>
	[Serializable]
	public class DesktopAlertVisibleButtonsCollection : DesktopAlertButtonsModifiableCollectionBase
	{
		#region Private/Internal members

		private const int DefaultCollectionVersion = 0;

		// The showWindowInfo for which this collection is being generated.
        private UltraDesktopAlertShowWindowInfo showWindowInfo = null;

		// The UltraDesktopAlert instance that will return the buttons
		private UltraDesktopAlert desktopAlert = null;

		#endregion Private/Internal members

		internal DesktopAlertVisibleButtonsCollection(UltraDesktopAlertShowWindowInfo showWindowInfo)
			: base(null, false)
		{
			if (showWindowInfo == null)
				throw new ArgumentNullException("showWindowInfo");

			this.showWindowInfo = showWindowInfo;

			// Initialize collection version to default
			// 
			this.collectionVersion = DesktopAlertVisibleButtonsCollection.DefaultCollectionVersion;
		}

		#region Overrides

		/// <summary>
		/// Removes all the buttons in the collection in case its IsReadOnly property is false.
		/// </summary>
		public override void Clear()
		{
			base.Clear();

			this.OnCollectionModified();
		}

		/// <summary>
		/// Overridden. Throws an exception indicating to programmer that
		/// this collection is readonly once it has been initialized.
		/// </summary>
		protected override void OnCollectionModified()
		{
			base.OnCollectionModified();

			if (this.desktopAlert != null)
				throw new Exception(SR.GetString("DesktopAlertVisibleButtonsCollection_Exception_CannotModifyCollection"));
		}

		#endregion Overrides

        /// <summary>
        /// Ensures that the reference to the collection on the UltraDesktopAlertShowWindowInfo gets initialized. It is called from the count and various other acessors like indexer, etc...
        /// </summary>
        internal void VerifyCollection()
        {
            if (this.desktopAlert == null)
                this.desktopAlert = this.showWindowInfo.DesktopAlert;

            if (this.desktopAlert == null)
                return;

            // Initialize if the collection version is still the default one.
            // 
            if (this.desktopAlert != null && this.collectionVersion == DesktopAlertVisibleButtonsCollection.DefaultCollectionVersion)
            {
                this.InitializeFrom(this.desktopAlert, /*validate*/false);
                return;
            }

            // Keep in sync with the main collection, but only when the main collection
            // has been modified since the last verification.
            //
            if (this.desktopAlert != null)
            {
                DesktopAlertButtonsCollection mainCollection = this.desktopAlert.AlertButtons;

                // Go through the listed buttons and remove the ones that are no longer
                // in the main collection and got hidden.
                //
                if (this.collectionVersion != mainCollection.CollectionVersion)
                {
                    ArrayList visibleList = this.List;

                    int count = visibleList.Count;

                    for (int i = count - 1; i >= 0; i--)
                    {
                        UltraDesktopAlertButton button = visibleList[i] as UltraDesktopAlertButton;
                        
                        if ( ! mainCollection.Contains( button ) && ! button.Visible )
                            visibleList.Remove( button );
                    }

                    // Set the collection version to that of the main buttons collection
                    //
                    this.collectionVersion = mainCollection.CollectionVersion;
                }
            }
        }

        #region InitializeFrom

        /// <summary>
        /// Initializes the collection with visible buttons from the passed in UltraDesktopAlert instance.
        /// </summary>
        /// <param name="desktopAlert"></param>
        public void InitializeFrom(UltraDesktopAlert desktopAlert)
        {
            this.InitializeFrom(desktopAlert, /*validate*/true);
        }

        private void InitializeFrom(UltraDesktopAlert desktopAlert, bool validate)
        {
            // Validate
            if (desktopAlert == null)
                throw new ArgumentNullException("desktopAlert");

            if (validate && this.desktopAlert != null)
                throw new Exception(SR.GetString("DesktopAlertVisibleButtonsCollection_Exception_CannotModifyCollection"));

            // Clear the old visible buttons list
            this.List.Clear();

            // Get the visible buttons from the UltraDesktopAlert instance
            DesktopAlertVisibleButtonsNonModifiableCollection tabs = desktopAlert.VisibleAlertButtons;

            // Add buttons to the list
            for (int i = 0; i < tabs.Count; i++)
            {
                UltraDesktopAlertButton button = tabs[i];

                // NOTE that we are bypassing the OnCollectionModified method by directly adding the button
                // to the underlying list as opposed to calling the InsertHelper method.
                // 
                this.List.Add(button);
            }

            // Synch the collection version number with that of the UltraDesktopAlert AlertButtons collection
            // 
            this.collectionVersion = tabs.CollectionVersion;
        }
        #endregion // InitializeFrom

        #region Count

        /// <summary>
        /// Gets the number of elements actually contained in the <see cref="CollectionBase"></see> instance. Read-only.
        /// </summary>
        /// <returns>
        /// The number of elements actually contained in the <see cref="CollectionBase"></see> instance.
        /// </returns>
        public override int Count
        {
            get
            {
                this.VerifyCollection();

                return base.Count;
            }
        }
        #endregion Count

        public override UltraDesktopAlert DesktopAlert
        {
            get { return this.showWindowInfo.DesktopAlert; }
        }

        public UltraDesktopAlertShowWindowInfo ShowWindowInfo
        {
            get { return this.showWindowInfo; }
        }

		#region Indexers

        public UltraDesktopAlertButton this[string key]
        {
            get
            {
                this.VerifyCollection();
                return this.GetItem(key) as UltraDesktopAlertButton;
            }
        }

        public UltraDesktopAlertButton this[int index]
        {
            get
            {
                this.VerifyCollection();
                return this.GetItem(index) as UltraDesktopAlertButton;
            }
        }

		#endregion Indexers
	}
	#endregion DesktopAlertVisibleButtonsCollection

	#region DesktopAlertVisibleButtonsNonModifiableCollection

	internal class DesktopAlertVisibleButtonsNonModifiableCollection : DesktopAlertButtonsCollectionBase
	{
		#region Constructor
		internal DesktopAlertVisibleButtonsNonModifiableCollection(UltraDesktopAlert desktopAlert)
			: base(desktopAlert, false)
		{
			this.collectionVersion = 0;
		}
		#endregion Constructor

		#region VerifyCollection

        internal void VerifyCollection()
        {
            UltraDesktopAlert alert = this.DesktopAlert;
            DesktopAlertButtonsCollection mainTabs = alert.AlertButtons;

            if (this.collectionVersion != mainTabs.CollectionVersion)
            {
                ArrayList visibleButtonsList = this.List;

                visibleButtonsList.Clear();

                int count = mainTabs.Count;

                for (int i = 0; i < count; i++)
                {
                    UltraDesktopAlertButton button = mainTabs[i];

                    if (button.Visible)
                        visibleButtonsList.Add(button);
                }

                this.collectionVersion = mainTabs.CollectionVersion;
            }
        }
		#endregion VerifyCollection

		#region Count

		/// <summary>
		/// Gets the number of elements actually contained in the <see cref="CollectionBase"></see> instance. Read-only.
		/// </summary>
		/// <returns>
		/// The number of elements actually contained in the <see cref="CollectionBase"></see> instance.
		/// </returns>		
		public override int Count
		{
			get
			{
                this.VerifyCollection();
				return base.Count;
			}
		}
		#endregion Count

		#region Indexers

		/// <summary>
		/// Returns the UltraDesktopAlertButton with specified key.
		/// </summary>
		public UltraDesktopAlertButton this[string key]
		{
			get
			{
                this.VerifyCollection();
				return this.GetItem(key) as UltraDesktopAlertButton;
			}
		}

		/// <summary>
		/// Returns the UltraDesktopAlertButton specified index.
		/// </summary>
		public UltraDesktopAlertButton this[int index]
		{
			get
			{
                this.VerifyCollection();
				return this.GetItem(index) as UltraDesktopAlertButton;
			}
		}

		#endregion Indexers
	}
	#endregion DesktopAlertVisibleButtonsNonModifiableCollection

}
