namespace Infragistics.Win.UltraWinEditors
{
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using System.ComponentModel;
	using Infragistics.Shared;

	/// <summary>
	/// Collection of <see cref="EditorButton"/> or <see cref="Infragistics.Win.PopupControlContainer"/> objects.
	/// </summary>
	[ Editor ( "Infragistics.Win.UltraWinEditors.EditorButtonsCollectionEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor) ),
	ListBindable(false) ]
	public class EditorButtonsCollection : KeyedSubObjectsCollectionBase, ICloneable, IList
	{
		#region Inner Classes

		/// <summary>
		/// Strongly-typed enumerator for <see cref="EditorButtonsCollection"/>
		/// </summary>
		public class EditorButtonBaseEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes a new <see cref="EditorButtonBaseEnumerator"/>
			/// </summary>
			/// <param name="buttons"></param>
			public EditorButtonBaseEnumerator ( EditorButtonsCollection buttons ) : base ( buttons )	{ }

			/// <summary>
			/// Strongly typed current.
			/// </summary>
			public EditorButtonBase Current { get { return (EditorButtonBase) base.Current; } }
		}


		#endregion //Inner Classes

		#region Constructors & Initialization

		/// <summary>
		/// Constructor
		/// </summary>
		public EditorButtonsCollection() : base() {}

		/// <summary>
		/// Initializes a new <see cref="EditorButtonsCollection"/>
		/// </summary>
		/// <param name="initialCapacity">The initial capacity of the collection.</param>
		public EditorButtonsCollection( int initialCapacity) { this.initialCapacity = initialCapacity; }

		#endregion // Constructors & Initialization

		#region Properties

		#region All
		/// <summary>
		/// Returns an array containing all of the buttons in the collection. (Read-Only) 
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override object[] All
		{
			get { return base.All; }
			set { throw new NotSupportedException (); } // this readonly
		}
		#endregion //All

		#region Indexers
		/// <summary>
		/// Returns the button at the specified index.
		/// </summary>
		/// <param name="index">The index of the button.</param>
		public EditorButtonBase this[int index]
		{
			get { return this.GetItem(index) as EditorButtonBase; }
		}

		/// <summary>
		/// Returns the button with the specified key.
		/// </summary>
		/// <param name="key">The key of the button.</param>
		public EditorButtonBase this[string key]
		{
			get { return this.GetItem(key) as EditorButtonBase; }
		}
		#endregion //Indexers
		#endregion //Properties

		#region Methods

			#region CreateArray
		/// <summary>
		/// Called to create the array used internally to maintain the collection
		/// </summary>
		/// <returns>A new array to which object in the collection will ultimately be assigned.</returns>
		protected override object[] CreateArray()
		{
			return new EditorButtonBase[ this.Count ];
		}

			#endregion //CreateArray

			#region IsReadOnly
		/// <summary>
		/// Returns a flag indicating whether the collection is read-only.
		/// </summary>
		public override bool IsReadOnly 
		{
			get { return false; }
		}
			#endregion //IsReadOnly

			#region InitialCapacity
		/// <summary>
		/// Defines the initial capacity of the collection. 
		/// </summary>
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}

			#endregion //InitialCapacity

			#region OnSubObjectPropChanged
		/// <summary>
		/// Called when the PropertyChanged event of a sub object in the collection occurs.
		/// </summary>
		/// <param name="propChange">A PropertyChangeInfo object containing data regarding the change</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (propChange.Source is EditorButtonBase)
			{
				NotifyPropChange((Enum)EditorButtonPropertyId.EditorButton, propChange);
				return;
			}
		}

			#endregion //OnSubObjectPropChanged

			#region ICloneable Members

		object ICloneable.Clone()
		{
			EditorButtonsCollection result = new EditorButtonsCollection(this.initialCapacity);
			result.InitializeFrom(this);

			return result;
		}

			#endregion

		#endregion //Methods

        #region Events

        /// <summary>
        /// Called after the collection has be cleared.
        /// </summary>
        public event EventHandler CollectionCleared
		{
			add { this.Events.AddHandler (EVENT_COLLECTIONCLEARED, value); }
			remove { this.Events.RemoveHandler (EVENT_COLLECTIONCLEARED, value); }
		}

		/// <summary>
		/// Called before the collection is cleared.
		/// </summary>
		public event EventHandler CollectionClearing
		{
			add { this.Events.AddHandler (EVENT_COLLECTIONCLEARING, value); }
			remove { this.Events.RemoveHandler (EVENT_COLLECTIONCLEARING, value); }
		}


		/// <summary>
		/// Called after an object has been added to the collection.
		/// </summary>
		public event EditorButtonEventHandler ItemAdded
		{
			add { this.Events.AddHandler (EVENT_ITEMADDED, value); }
			remove { this.Events.RemoveHandler (EVENT_ITEMADDED, value); }
		}

		/// <summary>
		/// Called before an object is added to the collection.
		/// </summary>
		public event EditorButtonEventHandler ItemAdding
		{
			add { this.Events.AddHandler (EVENT_ITEMADDING, value); }
			remove { this.Events.RemoveHandler (EVENT_ITEMADDING, value); }
		}


		/// <summary>
		/// Called after an object has been removed from the collection.
		/// </summary>
		public event EditorButtonEventHandler ItemRemoved
		{
			add { this.Events.AddHandler (EVENT_ITEMREMOVED, value); }
			remove { this.Events.RemoveHandler (EVENT_ITEMREMOVED, value); }
		}

		/// <summary>
		/// Called before an object is removed from the collection.
		/// </summary>
		public event EditorButtonEventHandler ItemRemoving
		{
			add { this.Events.AddHandler (EVENT_ITEMREMOVING, value); }
			remove { this.Events.RemoveHandler (EVENT_ITEMREMOVING, value); }
		}

		#endregion //Events

		#region Private Instance Data...

		int initialCapacity = 4;

		private Infragistics.Shared.EventHandlerDictionary events;

		private static readonly object EVENT_COLLECTIONCLEARED = new object();
		private static readonly object EVENT_COLLECTIONCLEARING = new object();
		private static readonly object EVENT_ITEMADDED = new object();
		private static readonly object EVENT_ITEMADDING = new object();
		private static readonly object EVENT_ITEMREMOVED = new object();
		private static readonly object EVENT_ITEMREMOVING = new object();

		#endregion //Private Instance Data...

		#region Private/Internal Methods


		private Infragistics.Shared.EventHandlerDictionary Events
		{
			get
			{
				if (null == this.events)
					this.events = new Infragistics.Shared.EventHandlerDictionary(6);
				return this.events;
			}
		}


		/// <summary>
		/// Removes all content of this collection
		/// </summary>
		public void Clear()
		{
			this.OnCollectionClearing(EventArgs.Empty);

			EditorButtonBase control;

			EditorButtonsCollection.EditorButtonBaseEnumerator enumerator = this.GetEnumerator();

			try
			{
				while (enumerator.MoveNext())
				{
					control = enumerator.Current;

					this.RemoveItemHelper(control);
				}
			}
			finally
			{
				System.IDisposable disposable = (object)enumerator as IDisposable;

				if (disposable != null)
					disposable.Dispose();
			}

			this.InternalClear();

			this.OnCollectionCleared(EventArgs.Empty);

			NotifyPropChange((Enum)EditorButtonPropertyId.EditorButton);
		}


		private void RemoveItemHelper(EditorButtonBase button)
		{
			if (button == null)
				return;

			button.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
		}


		private int AddItemHelper(int index, EditorButtonBase button, bool fireEvents)
		{
			if (button == null)
				throw new ArgumentNullException("button");

			EditorButtonEventArgs e = null;

			if (fireEvents)
			{
				e = new EditorButtonEventArgs(button, null);
				this.OnItemAdding(e);
			}

			this.InternalInsert(index, button);

			button.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if (fireEvents)
			{
				this.OnItemAdded(e);
			}

			if (fireEvents)
				this.NotifyPropChange((Enum)EditorButtonPropertyId.EditorButton);

			return index;
		}

		/// <summary>
		/// Remove at the given index
		/// </summary>
		/// <param name="index"></param>
		public void RemoveAt(int index)
		{
			EditorButtonBase button = this[index];

			EditorButtonEventArgs e = new EditorButtonEventArgs(button, null);
			this.OnItemRemoving(e);

			this.RemoveItemHelper(button);
			this.InternalRemoveAt(index);

			this.OnItemRemoved(e);

			NotifyPropChange((Enum)EditorButtonPropertyId.EditorButton);
		}

		/// <summary>
		/// Removes a button from the collection.
		/// </summary>
		/// <param name="button"></param>
		public void Remove(EditorButtonBase button)
		{
			this.RemoveAt(this.IndexOf(button));
		}

		/// <summary>
		/// Insert at the given index
		/// </summary>
		/// <param name="index"></param>
		/// <param name="button"></param>
		public void Insert(int index, EditorButtonBase button)
		{
			this.AddItemHelper(index, button, true);
		}

		/// <summary>
		/// Adds a <see cref="EditorButton"/> or <see cref="Infragistics.Win.PopupControlContainer"/> to the collection of buttons.
		/// </summary>
		/// <param name="button">The <see cref="EditorButton"/> or <see cref="Infragistics.Win.PopupControlContainer"/> to add.</param>
		/// <returns>The index at which the EditorButton was added</returns>
		public int Add(EditorButtonBase button)
		{
			return this.AddItemHelper(this.Count, button, true);
		}

		/// <summary>
		/// Returns the strongly-typed enumerator
		/// </summary>
		/// <returns></returns>
		public EditorButtonsCollection.EditorButtonBaseEnumerator GetEnumerator()
		{
			return new EditorButtonsCollection.EditorButtonBaseEnumerator(this);
		}

		/// <summary>
		/// Initializes this object from another collection of buttons.
		/// </summary>
		/// <param name="buttons">The collection of buttons from which to copy the buttons from.</param>
		public virtual void InitializeFrom(EditorButtonsCollection buttons)
		{
			if ( buttons == this )
				throw new InvalidOperationException("An object cannot be initialized from itself.");

			if ( buttons == null )
				throw new ArgumentNullException( "buttons", "A valid 'EditorButtonsCollection' must be specified." );

			this.Clear();

			EditorButtonBase from, to;
			EditorButtonsCollection.EditorButtonBaseEnumerator enumerator = buttons.GetEnumerator();

			try
			{
				while (enumerator.MoveNext())
				{
					from = enumerator.Current;

					to = from.Clone() as EditorButtonBase;

					if ( to != null )
						this.Add (to);
				}
			}
			finally
			{
				System.IDisposable disposable = (object)enumerator as IDisposable;

				if (disposable != null)
					disposable.Dispose();
			}
		}

		/// <summary>
		/// Raises the CollectionClearing event.
		/// </summary>
		/// <param name="e">A EventArgs that contains the event data.</param>
		protected virtual void OnCollectionClearing(EventArgs e)
		{
			EventHandler handler		= (EventHandler)Events[EVENT_COLLECTIONCLEARING];
			if (handler != null)
				handler( this, e );
		}

		/// <summary>
		/// Raises the CollectionCleared event.
		/// </summary>
		/// <param name="e">A EventArgs that contains the event data.</param>
		protected virtual void OnCollectionCleared(EventArgs e)
		{
			EventHandler handler		= (EventHandler)Events[EVENT_COLLECTIONCLEARED];
			if (handler != null)
				handler( this, e );
		}

		/// <summary>
		/// Raises the ItemAdded event.
		/// </summary>
		/// <param name="e">A EditorButtonEventArgs that contains the event data.</param>
		protected virtual void OnItemAdded(EditorButtonEventArgs e)
		{
			EditorButtonEventHandler handler		= (EditorButtonEventHandler )Events[EVENT_ITEMADDED];
			if (handler != null)
				handler(this, e);

		}

		/// <summary>
		/// Raises the ItemAdding event.
		/// </summary>
		/// <param name="e">A EditorButtonEventArgs that contains the event data.</param>
		protected virtual void OnItemAdding(EditorButtonEventArgs e)
		{
			EditorButtonEventHandler handler		= (EditorButtonEventHandler )Events[EVENT_ITEMADDING];
			if (handler != null)
				handler(this, e);

		}

		/// <summary>
		/// Raises the ItemRemoved event.
		/// </summary>
		/// <param name="e">A EditorButtonEventArgs that contains the event data.</param>
		protected virtual void OnItemRemoved(EditorButtonEventArgs e)
		{
			EditorButtonEventHandler handler		= (EditorButtonEventHandler )Events[EVENT_ITEMREMOVED];
			if (handler != null)
				handler(this, e);

		}

		/// <summary>
		/// Raises the ItemRemoving event.
		/// </summary>
		/// <param name="e">A EditorButtonEventArgs that contains the event data.</param>
		protected virtual void OnItemRemoving(EditorButtonEventArgs e)
		{
			EditorButtonEventHandler handler		= (EditorButtonEventHandler )Events[EVENT_ITEMREMOVING];
			if (handler != null)
				handler(this, e);

		}


		#endregion //Private/Internal Methods

		#region IList Members

		void IList.Insert(int index, object value)
		{
			this.Insert (index, value as EditorButtonBase);
		}

		void IList.Remove(object value)
		{
			this.Remove (value as EditorButtonBase);
		}

		int IList.Add(object value)
		{
			return this.Add (value as EditorButtonBase);
		}

		object IList.this[int index]
		{
			get
			{
				return this.GetItem(index);
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		bool IList.IsFixedSize
		{
			get
			{
				return false;
			}
		}

		bool IList.Contains( object a )
		{
			return this.Contains( a );
		}

		#endregion
	}
}
