namespace Infragistics.UltraGauge.Resources
{
	using System;
	using System.Collections;
	using System.ComponentModel;

	/// <summary>
	/// Represents a collection of GaugeAppearanceObjects that represents the body of the gauge object.
	/// </summary>
	[TypeConverter(typeof(System.ComponentModel.TypeConverter))]
	public abstract class GaugeCollectionBase : GaugeAppearanceObject, IList, ICloneable
	{
		ArrayList _List = new ArrayList( );

		#region Constructors
		/// <summary>
		/// Creates a GaugeCollection for use by the <see cref="UltraWinGauge.UltraGauge"/>.
		/// </summary>
		/// <param name="gaugeComponent">The <see cref="IGaugeComponent"/> that is associated with the object.</param>
		protected GaugeCollectionBase(IGaugeComponent gaugeComponent)
			:base(gaugeComponent)
        {}
        #endregion

		#region methods
			#region public/static
				/// <summary>
				/// Returns a gauge object with the associated key from a GaugeCollection.
				/// </summary>
				/// <param name="key">The key to search for in the collection.</param>
				protected virtual GaugeCollectionObject FromKey(string key)
				{
					foreach(GaugeCollectionObject theItem in this)
						if(theItem.Key == key)
							return theItem;

					return null;
				}
				/// <summary>
				/// Reverses the GaugeObjects in the collection.
				/// </summary>
				public virtual void Reverse()
				{
					this.List.Reverse();
				}

				/// <summary>
				///  Copies the elements of the collection to a new array of the specified <see cref="T:System.Type"/>.
				/// </summary>
				/// <param name="type">The element type of the new array.</param>
				public virtual object ToArray(Type type)
				{
					return this.List.ToArray( type );
				}
			#endregion
			#region protected/private
				/// <summary>
				/// Gets the index of the specified object.
				/// </summary>
				/// <param name="obj">The GaugeCollectionItem to search for.</param>
				/// <returns>The index in the GaugeCollectionItemCollection, of the item or -1 if it is not in the collection.</returns>
				public int IndexOf( GaugeCollectionObject obj )
				{
					return this.List.IndexOf(obj);
				}

				/// <summary>
				/// Removes the specified object from the collection.
				/// </summary>
				/// <param name="obj">The object to remove from the collection.</param>
				protected void Remove ( GaugeCollectionObject obj ) 
				{
					List.Remove(obj);
					this.Invalidate();
				}
				/// <summary>
				/// Adds the GaugeObject to the collection
				/// </summary>
				protected virtual int AddItem(GaugeCollectionObject obj)
				{
					if(obj != null)
					{
						int nIndex = this.List.Add(obj);

						//	Raise the AddItem event
						this.OnItemAdded(obj);

						if (null != this.GaugeComponent)
							obj.SetComponent(this.GaugeComponent);

						this.Invalidate();
						return nIndex;
					}

                    return -1;
				}

				/// <summary>
				/// Adds all the elements of an ICollection to the end of this collection
				/// </summary>
				/// <param name="objs">A GaugeObjectCollection to add to the collection.</param>
				protected virtual void AddItems(GaugeCollectionObject[] objs)
				{
					if(objs == null) return;

                    foreach (GaugeCollectionObject theItem in  objs)
					{
						this.AddItem(theItem);
					}
				}
			#endregion // protected/private
		#endregion

		#region Properties
			#region public/static

			/// <summary>
			/// Returns the collection of <see cref="GaugeAppearanceObject"/> contained within the collection colection.
			/// </summary>
			protected virtual ArrayList List
			{
				get { return this._List; }
			}

			/// <summary>
			/// Gets the number of elements actually contained in the collection
			/// </summary>
			[Browsable(false)]
			public virtual int Count
			{ 
				get
				{
					return List.Count;
				}
			}
			#endregion // public/static
			#region protected/private
			#endregion protected/private
		#endregion //Properties

		#region Implementation of ICollection

				bool ICollection.IsSynchronized
				{
					get { return List.IsSynchronized; }
				}

				object ICollection.SyncRoot
				{
					get { return List.SyncRoot; }
				}

		#endregion // Implementation of ICollection

		#region Implementation of IList

			#region public/static
				/// <summary>
				/// Returns an object that can be used to enumerate the collection
				/// </summary>
				/// <returns>An enumerator for the collection.</returns>
				IEnumerator IEnumerable.GetEnumerator()
				{
					return ((IList)List).GetEnumerator();
				}
				#region Add
				/// <summary>
				/// Adds an object to the list
				/// </summary>
				/// <param name="item">An object to add to the collection.</param>
				/// <returns>The position into which the new element was inserted.</returns>
				int IList.Add(object item)
				{
					return AddItem(item as GaugeCollectionObject);
				}
				#endregion Add

				#region Remove
				/// <summary>
				/// Removes all elements of the list
				/// </summary>
				public virtual void Clear()
				{
					List.Clear();
					this.Invalidate();
				}
				#endregion //Remove
				#region Contains

				/// <summary>
				/// Determines whether a list contains a specific value.
				/// </summary>
				/// <param name="obj">An object to locate in the collection.</param>
				/// <returns>True if value is found in the collection; otherwise, false</returns>
				public bool Contains ( GaugeCollectionObject obj )
				{
					return List.Contains(obj);
				}

				bool IList.Contains ( object item ) 
				{
					return Contains(item as GaugeCollectionObject);
				}
				#endregion Contains

				#region IndexOf
				/// <summary>
				/// Determines the index of a specific item in the list.
				/// </summary>
				/// <param name="item">An object to locate in the collection.</param>
				/// <returns>The index of value if found in the list; otherwise, -1</returns>
				int IList.IndexOf(object item)
				{
					return IndexOf(item as GaugeCollectionObject);
				}

				#endregion IndexOf

				#region Item

				/// <summary>
				/// Gets or sets the element at the specified index.
				/// </summary>
				object IList.this[int index]
				{
					get	{ return this.List[index]; }

					set
					{
						List[index] = value;
					}
				}
				#endregion Item

				#region IsFixedSize
				/// <summary>
				/// Gets a value indicating whether list has a fixed size.
				/// </summary>
				bool IList.IsFixedSize
				{
					get { return List.IsFixedSize; }
				}
				#endregion //IsFixedSize
				#region IsReadOnly
				/// <summary>
				/// Gets a value indicating whether the IList is read-only.
				/// </summary>
				bool IList.IsReadOnly
				{
					get { return List.IsReadOnly; }
				}
				#endregion //IsReadOnly
				#region CopyTo
				/// <summary>
				/// Copies the elements of the ICollection to an Array, 
				/// starting at a particular Array index.
				/// </summary>
				/// <param name="array">The array to copy into</param>
				/// <param name="index">The index to start at</param>
				/// <exception cref="ArgumentNullException"><b>array</b> is a null reference (<b>Nothing</b> in Visual Basic). </exception>
				/// <exception cref="ArgumentOutOfRangeException"><b>index</b> is less than 0 </exception>
				/// <exception cref="ArgumentException"> multidimensional array is passed in. </exception>
				/// <exception cref="ArgumentException"><b>index</b> is equal to or greater than the length of <b>array</b>. -or-The number of elements from <b>index</b> to the end of the source collection is greater than 
				/// the available space from <b>index</b> to the end of the destination <b>array</b>.</exception>
				/// <exception cref="InvalidCastException"><b>destinationArray</b> is of a type incompatible with the source ICollection. </exception>
				public virtual void CopyTo(System.Array array, int index)
				{
					List.CopyTo(array, index);
				}
				#endregion //CopyTo
				#region Insert
				/// <summary>
				/// Inserts an element into the collection at the specified index
				/// </summary>
				/// <param name="index">The index at which the Object is to be inserted.</param>
				/// <param name="value">A element of the collection.</param>
				void IList.Insert(int index, Object value)
				{
					this.InsertItem(index, value as GaugeCollectionObject);
				}

				#endregion //Insert
				#region Remove

				/// <summary>
				/// Removes the first occurrence of a specific object from the IList.
				/// </summary>
				/// <param name="item">The GaugeCollectionItem to remove.</param>
				void IList.Remove(Object item)
				{
					Remove(item as GaugeCollectionObject);
				}
				#endregion //Remove
				#region RemoveAt

				/// <summary>
				/// Removes the item at the specified index.
				/// </summary>
				/// <param name="index">The zero-based index of the item to remove.</param>
				public virtual void RemoveAt(int index)
				{
					List.RemoveAt(index);
					this.Invalidate();
				}
				#endregion //RemoveAt

				#region InsertItem
				/// <summary>
				/// Inserts an element into the collection at the specified index.
				/// </summary>
				/// <param name="index">The zero-based index at which the GaugeCollectionItem is to be inserted.</param>
				/// <param name="obj">The GaugeCollectionItem to insert.</param>
				protected virtual void InsertItem(int index, GaugeCollectionObject obj)
				{
					if(null != obj)
					{
						this.List.Insert(index, obj);
						obj.SetComponent(this.GaugeComponent);
						this.Invalidate();
					}
				}

				#endregion //InsertItem
				#region GetItem
				/// <summary>
				/// Gets the GaugeCollectionItem at the specified index
				/// </summary>
				/// <param name="index">The index of the item to get.</param>
				protected virtual GaugeCollectionObject GetItem(int index)
				{
					if(index < this.List.Count)
						return List[index] as GaugeCollectionObject;
					else
						return null;
				}
				#endregion GetItem

				#region SetItem
				/// <summary>
				/// Sets the GaugeCollectionItem at a specified index.
				/// </summary>
				/// <param name="index">The index of the item to set.</param>
				/// <param name="obj">The new value for the element at the specified index.</param>
				protected virtual void SetItem(int index, GaugeCollectionObject obj)
				{
					if(null != obj)
					{
						List[index] = obj;
						obj.SetComponent(this.GaugeComponent);
						this.Invalidate();
					}
				}
				#endregion SetItem
				#region SetComponent

				/// <summary>
				/// Sets the <see cref="GaugeComponent"/> property
				/// </summary>
				/// <param name="gaugeComponent">The <see cref="IGaugeComponent"/> that is associated with the object.</param>
				[EditorBrowsable(EditorBrowsableState.Never)]
				protected internal override void SetComponent(IGaugeComponent gaugeComponent)
				{
					base.SetComponent(gaugeComponent);
					foreach(object item in this)
					{
						if(item is GaugeAppearanceObject)
							(item as GaugeAppearanceObject).SetComponent(gaugeComponent);
					}
				}

				#endregion //SetComponent
			#endregion // public/static
		#endregion // Implementation of IList

		#region Implementation of ICloneable
			#region public/static
				#region Clone

				/// <summary>
				/// Returns a copy of this collection.
				/// </summary>
				/// <returns>The object that is the copy of the instance.</returns>
				public virtual GaugeCollectionBase Clone()
				{
					System.Type objType = this.GetType();
					System.Reflection.ConstructorInfo ci = objType.GetConstructor(new Type[] {typeof(IGaugeComponent)});

					GaugeCollectionBase clone;
					if (ci != null)
						clone = ci.Invoke(new object[] { this.GaugeComponent }) as GaugeCollectionBase;
					else
					{
						ci = this.GetType().GetConstructor(new Type[] { });

						if (ci != null)
							clone = ci.Invoke(new object[] {}) as GaugeCollectionBase;
						else
							clone = null;
					}

					if(clone != null)
					{
						for(int i=0; i<this.Count; i++)
						{
							GaugeCollectionObject obj = this.GetItem(i);
							if (null != obj)
								clone.AddItem(obj.OnClone());
						}

						return clone;
					}

					return null;
				}

				#endregion //Clone

				#region Clone (implicit)
				object ICloneable.Clone()
				{
					return this.Clone();
				}
				#endregion //Clone (implicit)

			#endregion // public/static
		#endregion //Implementation of ICloneable

		#region Object overides

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			if(Count == 1)
				return Count + " Item";
			else
				return Count + " Items";
		}
		#endregion

		internal override bool ShouldSerialize()
		{
			return null != this._List && 0 < this._List.Count;
		}

		/// <summary>
		/// Removes all items from the collection.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Reset()
		{
			this.Clear();
		}

        #region ItemAdded Event

		internal event GaugeCollectionItemAddedEventHandler ItemAdded;

		/// <summary>
		/// Called when an item is added to the collection.
		/// </summary>
		/// <param name="item">The item that has been added.</param>
		protected virtual void OnItemAdded(GaugeCollectionObject item)
		{
			if (null != this.ItemAdded)
				this.ItemAdded(this, new GaugeCollectionItemAddedEventArgs(item));
		}

		#endregion ItemAdded Event

	}
}
