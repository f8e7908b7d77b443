using System;
using System.Collections;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using Infragistics.Shared.Serialization;
using System.Collections.Generic;

namespace Infragistics.Win
{
	/// <summary>
	/// Strongly typed is ordered collection of <see cref="ValueListItem"/> objects. Intended for use by the for use the ValueList class.
	/// </summary>
	[System.ComponentModel.ListBindable( false )]
    [Serializable()]
    public class ValueListItemsCollection : Infragistics.Shared.SubObjectsCollectionBase, System.Runtime.Serialization.ISerializable, System.Collections.IList 
	{
		private int					initialCapacity	= 10;
		private bool				alreadySorted;
		ValueList					valueList;				// pointer to our user-creatable ValueList object
		bool						internalReadOnly;
		int							nullDataValueItemCount;
		int							nullDataValueItemCountVersion = Int32.MinValue + 1;
		int							lastNullDataValueItemCountVersion = Int32.MinValue;

		private List<ValueListItem>	unsortedItems;				// holds unsorted items while databound list is enumerated

		//  Used to avoid searching thru the items repeatedly when
		//  the users enter large amounts of text into the combo that
		//  doesn't match anything.
		//  
		private string				lastFailedPartialMatch;
		private int					lastFailedPartialMatchVersion = int.MinValue;
		private string				lastFailedFullMatch;
		private int					lastFailedFullMatchVersion = int.MinValue;

		// CheckedValueListItems is a read-only subset collection
		// it is lazy created when needed
		//
		private CheckedValueListItemsCollection checkedItems;

		/// <summary>
		/// Initializes a new <see cref="ValueListItemsCollection"/> class.
		/// </summary>
		/// <param name="valueList">The valuelist owner of this collection.</param>
		internal ValueListItemsCollection( ValueList valueList ) : base()
		{
			this.valueList = valueList;
		}

		internal void DirtySortFlag()
		{
			this.alreadySorted = false; 
		}

		#region ICollection implementation

		[EditorBrowsable(EditorBrowsableState.Never)]
		int IList.Add( object value )
		{
            return this.AddValueListItemHelper( value, true );
        }

        private int AddValueListItemHelper( object value, bool notify )
        {
			if ( this.valueList != null && this.valueList.IsBound ) 
			{
				throw new InvalidOperationException( SR.GetString( "LD_ValueListItemsCollection_Add_NotWhenBound" ) ); // cant modify list datasource
			}

			// Verify that value is not Null.
			//
			if ( value == null )
			{
				throw new ArgumentException(SR.GetString("LE_ArgumentException_122"));
			}

			ValueListItem li = value as ValueListItem;
			
			// Verify that item is a ValueListItem.
			//
			if ( li == null ) 
			{
				throw new ArgumentException(SR.GetString("LER_ArgumentException_135",value.GetType().Name));
			}

			// check if the item belongs to another items collection
			//

			ValueListItemsCollection vlic = li.ValueListItemsCollection;
			if ( vlic != null && vlic != this )
				throw new Exception( SR.GetString("ValueListItemsCollection_Exception_CannotAddItemFromDifferentCollection") );

			this.DirtySortFlag();

			//
			li.InitValueList( this.valueList );

			if ( li.DataValue == null || li.DataValue == DBNull.Value )
				this.BumpNullDataValueItemCount();

			li.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			// we can bypass The collectionbase add validation bec
			// we have already verified that the item is a ValueListItem
			//
			int retValue = base.InternalAdd( li );

			// make up a unique key if has none.
			
			// set the key to the current number of item if neither
			// data value or display text have been set

			
			if ( li.DataValue == null && li.DisplayText == null )
				li.DataValue =  "ValueListItem" + retValue.ToString();
            
			if ( notify )
			{
				this.NotifyPropChange( ValueListPropIds.Add );				// let collection owner know that this changed

				ValueListChangedEventArgs e = new ValueListChangedEventArgs( ValueListChangeType.ItemAdded, li );
				valueList.OnListChanged(e);
			}

			return retValue;
		}

		#endregion
		
		/// <summary>
		/// Deserialization constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected ValueListItemsCollection( SerializationInfo info, StreamingContext context ) : base()
		{

			foreach( SerializationEntry entry in info )
			{		
				Type objType = entry.ObjectType;

				if ( objType == typeof( ValueListItem ) ||
					objType.IsSubclassOf( typeof( ValueListItem ) ) )
				{
					ValueListItem vli = (ValueListItem)Utils.DeserializeProperty( entry, typeof( ValueListItem ), null );

					if ( vli != null )
						this.InternalAdd( vli );
				}
				else
				{
					switch ( entry.Name )
					{
						case "Count":
						{
							this.initialCapacity = Math.Max( this.initialCapacity, (int)Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity ) );
						
							break;
						}
						case "Tag":
						{
							this.DeserializeTag( entry );
							break;
						}
					}
				}

			}
		}

		/// <summary>
		/// ISerializable interface method 
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			Utils.SerializeProperty( info, "Count", this.Count );

			for ( int i = 0; i < this.Count; i++)
			{
				Utils.SerializeProperty( info, i.ToString(), this[i] );
			}

			this.SerializeTag( info );

            this.GetObjectData(info, context);
		}

		/// <summary>
		/// Determines whether the collection contains the specified ValueListItem
		/// </summary>
		/// <param name="item">The item to check.</param>
		/// <returns>Returns true if the specified item is contained in the collection.</returns>
		public bool Contains( ValueListItem item )
		{
			return base.Contains( item );
		}

		/// <summary>
		/// Adds a new ValueListItem to the collection.
		/// </summary>
		/// <param name="item">The item to add.</param>
		/// <returns>The index of the added item.</returns>
		public int Add( ValueListItem item )
		{
			return ((IList)(this)).Add( item );
		}

		/// <summary>
		/// Inserts a new <see cref="ValueListItem"/> in the specified location
		/// </summary>
		/// <param name="index">The index at which to insert the value list appearance.</param>
		/// <param name="item">The value list item to be inserted.</param>
		public void Insert( int index, ValueListItem item ) 
		{
			((IList)(this)).Insert( index, item );
		}

		/// <summary> 
		/// IList interface method. Inserts an item at the specified index.
		/// </summary>
		void IList.Insert( int index, object value )
		{
			if ( this.valueList != null && this.valueList.IsBound ) 
			{
				throw new InvalidOperationException( SR.GetString( "LD_ValueListItemsCollection_Insert_NotWhenBound" ) ); // cant modify list datasource
			}

			// Verify that value is not Null.
			//
			if ( value == null )
			{
				throw new ArgumentException(SR.GetString("LE_ArgumentException_173"));
			}

			ValueListItem li = value as ValueListItem ;
			
			// Verify that item is a ValueListItem.
			//
			if ( li == null ) 
			{
				throw new ArgumentException(SR.GetString("LER_ArgumentException_137",value.GetType().Name));
			}

			this.DirtySortFlag();

			//
			li.InitValueList( this.valueList );

			if ( li.DataValue == null || li.DataValue == DBNull.Value )
				this.BumpNullDataValueItemCount();

			li.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			// make up a unique key if has none.
			
			// set the key to the current number of item if
			// the data value has not been set

			
			if ( li.DataValue == null )
				li.DataValue =  "ValueListItem" + index.ToString();

			base.InternalInsert( index, li );
			this.NotifyPropChange( ValueListPropIds.Add );				// let collection owner know that this changed

			ValueListChangedEventArgs e = new ValueListChangedEventArgs( ValueListChangeType.ItemAdded, li );
			valueList.OnListChanged(e);
        
		}

		/// <summary> Used by the DesignerSnapin
		/// 
		/// </summary>
		/// <param name="itemsSource"></param>
		internal void InitializeFrom( ValueListItemsCollection itemsSource )
		{
			this.Clear();

			for ( int i = 0, count = itemsSource.Count; i < count; i++ )
			{
				ValueListItem newValue = new ValueListItem(this.valueList);
				newValue.InitializeFrom( itemsSource[i] );
				
				this.AddValueListItemHelper( newValue );
			}

			this.alreadySorted = itemsSource.alreadySorted;

			
			if (itemsSource.ShouldSerializeTag())
				this.tagValue = itemsSource.Tag;
		}

		/// <summary> DesignerSnap interface method. 
		/// 
		/// </summary>
		/// <param name="valueListItem"></param>
		private int AddValueListItemHelper( ValueListItem valueListItem )			
		{
			if ( this.valueList != null && this.valueList.IsBound ) 
			{
				throw new InvalidOperationException( SR.GetString( "LD_ValueListItemsCollection_Add_NotWhenBound" ) ); // cant modify list datasource
			}
			
			valueListItem.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			// we can bypass The collectionbase add validation, and we dont'
			// want the ItemPropChange event begenerated
			//
			int retValue = base.InternalAdd( valueListItem );

			return retValue;
		}

		/// <summary>
		/// Returns true if the items collection is fixed size
		/// </summary>
		public bool IsFixedSize { get									
		{
			return false;
		} }

		/// <summary> Removes the specified item from the collection.
		/// 
		/// </summary>
		/// <param name="value"></param>
		public void Remove( object value )
		{
			// Verify that value is not Null.
			//
			if ( value == null )
			{
				throw new ArgumentException(SR.GetString("LE_ArgumentException_124"));
			}

			ValueListItem li = value as ValueListItem ;
			
			// Verify that item is a ValueListItem.
			//
			if ( li == null ) 
			{
				throw new ArgumentException(SR.GetString("LE_ArgumentException_125",value.GetType().Name));
			}

			this.Remove( li );
		}

		/// <summary>
		/// Removes the ValueListItem at the specified index from the collection.
		/// </summary>
		/// <param name="index">The index of the item to remove.</param>
		public void RemoveAt( int index )
		{
			// Verify that item index is valid
			if ( index > this.Count || index < 0 ) 
				throw new ArgumentException(SR.GetString("LE_ArgumentException_126"));
			ValueListItem li = this[index];
			this.Remove( li );
		}

		/// <summary>
		/// Uset as an optimization by the ValueList to avoid repeatedly querying for the
		/// owning valuelist
		/// </summary>
		/// <param name="valuelist"></param>
		internal void InitValueList( ValueList valuelist )
		{
			bool notifyParent = ( this.valueList == null );

			this.valueList = valuelist;

			for ( int i = 0, count = this.Count; i < count; i++ )
			{
				this[i].InitValueList( this.valueList );

				if ( notifyParent )
					this[i].SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
            }
		}

		#region Object[] All

		/// <summary>
		/// IList interface method for accessing collection items by index.
		/// </summary>
		object IList.this[ int index ] 
		{
			get 
			{							
				return this.GetItem(index);
			}	
			// the set is not supported
			set
			{
				throw new NotSupportedException(SR.GetString("LE_NotSupportedException_127"));
			}
		}

		#endregion Object[] All

		/// <summary>
		/// Returns the first ValueListItem whose appearance has an image.
		/// </summary>
		/// <returns></returns>
		internal ValueListItem FindFirstPicture()
		{
			ValueListItem item = null;
			AppearanceBase ap;

			for ( int i = 0, count = this.Count; i < count; i++)
			{
				item = this[i];

				if ( item != null && item.HasAppearance )
				{
					ap = item.Appearance;

					if ( ap != null && ap.Image != null )
						return item;
				}
			}

			return null;
		}

		#region OnDispose

		/// <summary>
		/// Called when the object is about to be disposed of.
		/// </summary>
        protected override void OnDispose()
		{
#region Deep Model
			foreach (ValueListItem item in this)
			{
				item.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				item.Dispose();
			}
#endregion

			// call the coll.clear without any events
			base.InternalClear();

			base.OnDispose();

            // CheckedValueListItems is a subobject collection we created. We need to dispose it
            // as well.
            // 
            if (null != this.checkedItems)
            {
                this.checkedItems.Dispose();
                this.checkedItems = null;
            }
        }
		#endregion OnDispose

		#region SubObjectsCollectionBase overrides

			#region IsReadOnly

		/// <summary>
		/// Returns true if the collection is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				// Use the internalReadOnly member as the backing field for the internal read-only.
				//
				return this.internalReadOnly;
			}
		}

			#endregion IsReadOnly

			#region this[ int index ]
		// helper index proc to assure sorted items access
		/// <summary>Used to get or set a specific ValueListItem.
		/// </summary>
		public ValueListItem this[ int index ]
		{
			get
			{
				this.SortItems();

				return (ValueListItem)base.GetItem(index);
			}
		}

			#endregion this[ int index ]

			#region CopyTo

		/// <summary>
		/// Copies the elements of the ValueListItemsCollection to an array.
		/// </summary>
		/// <param name="array">Destination array.</param>
		/// <param name="arrayIndex">Index within the destination array.</param>
		public void CopyTo ( ValueListItem[] array, int arrayIndex )
		{
			base.CopyTo( array, arrayIndex );
		}

			#endregion CopyTo

			#region GetItemFromDisplayTextOnly

		/// <summary>
		/// Returns the value list item that matches the display text 'displaytext' starting the search from lastValueListIndex.
		/// </summary>
		/// <param name="lastValueListIndex"></param>
		/// <param name="displayText"></param>
		/// <returns></returns>
		internal ValueListItem GetItemFromDisplayTextOnly( ref int lastValueListIndex, string displayText  )
		{
			if (
				lastFailedFullMatch != null && this.lastFailedFullMatchVersion == this.ValueList.ContentsVersion 
				&&  displayText == lastFailedFullMatch)
			{
				lastValueListIndex = -1;
				return null;
			}
				
			lastFailedFullMatch = null;

			string formatString = this.valueList != null ? this.valueList.FormatString : null;
			IFormatProvider formatProvider = this.valueList != null ? this.valueList.FormatProvider : null;
			ValueListItemMatchingMode matchingMode = this.valueList != null ? this.valueList.ItemMatchingMode : ValueListItemMatchingMode.None;

			// first check if the item was the last one returned to help us get through large lists
			if ( lastValueListIndex > 0 && lastValueListIndex < this.Count )
			{
				ValueListItem item = this[ lastValueListIndex ];

				if (Infragistics.Win.ValueList.DoesTextMatch(displayText, formatString, formatProvider, item, matchingMode))
					return item;
			}

			// this is a tad slower than the datavalue equivalent since we dont
			// have the luxury of using the hashtable.
			//
			for ( int i = 0, count = this.Count; i < count; i++ )
			{
				ValueListItem item = this[ i ];		// does the SortItems

				if (Infragistics.Win.ValueList.DoesTextMatch(displayText, formatString, formatProvider, item, matchingMode))
				{
					lastValueListIndex = i;
					return item;
				}
			}

			if (displayText != null && displayText.Length == 0)
			{
				this.lastFailedFullMatch = null;
			}
			else
			{
				this.lastFailedFullMatch = displayText;
			}
			this.lastFailedFullMatchVersion = this.ValueList.ContentsVersion;
			
			lastValueListIndex = -1;
			return null;
		}

			#endregion GetItemFromDisplayTextOnly

			#region GetItemFromDataValue

		/// <summary>
		/// Returns the value list item that matches the datavalue 'dataValue' starting the search from lastValueListIndex.
		/// </summary>
		/// <param name="lastValueListIndex"></param>
		/// <param name="dataValue"></param>
		/// <returns></returns>
		internal ValueListItem GetItemFromDataValue( ref int lastValueListIndex, object dataValue )
		{
			// optimize our searching for dbnull and null
			if ( this.NullDataValueItemCount == 0 &&
					(
						dataValue == DBNull.Value ||
						dataValue == null
					)
			   )
			{
				lastValueListIndex = -1;
				return null;
			}

			// first check if the item was the last one returned to help us get through large lists
			if ( lastValueListIndex > 0 && lastValueListIndex < this.Count )
			{
				ValueListItem item = this[ lastValueListIndex ];
                        
				if ( item.DoesDataValueMatch( dataValue ) )
					return item;
			}

			for ( int i = 0, count = this.Count; i < count; i++ )
			{
				ValueListItem item = this[ i ];		// does the SortItems

				if ( item.DoesDataValueMatch( dataValue ) )
				{
					lastValueListIndex = i;
					return item;
				}
			}

			lastValueListIndex = -1;
			return null;
		}

        /// <summary>
        /// Returns the initial capacity of the collection.
        /// </summary>
        protected override int InitialCapacity { get { return initialCapacity; } }

        /// <summary>
        /// Returns the items of the collection. Setting is not supported.
        /// </summary>
		public override object[] All
		{
			get { return base.All; }
			set { throw new NotSupportedException(); }
		}

		#endregion GetItemFromDataValue

			#region OnSubObjectPropChanged

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( ValueListPropIds.ValueListItem, propChange );
		}

			#endregion OnSubObjectPropChanged

			#region OnRemoveItem

		/// <summary>
		/// Called when an item is removed from the collection.
		/// </summary>
		/// <param name="item">The item being removed.</param>
		/// <param name="isInternal">true if the item is being removed due to an internal operation</param>
		/// <param name="isInDestructor">true if this is being done in the destructor for the containing valuelist.</param>
		/// <param name="fInClear"></param>
		protected virtual void OnRemoveItem( ValueListItem item, bool isInternal, bool isInDestructor, bool fInClear )
		{
			if ( !isInDestructor )
			{
				
				if ( item != null && item.ValueList != null
					 && item.HasAppearance
					 && item.Appearance.Image != null  )
					item.ValueList.recalcItemHasImages = true;

				this.NotifyPropChange( ValueListPropIds.Remove );
			}

		}

			#endregion OnRemoveItem

		#endregion SubObjectsCollectionBase overrides

		/// <summary>
		/// Creates a new ValueListItem.
		/// </summary>
		/// <returns>The new item.</returns>
		private ValueListItem CreateItem()
		{
			return new ValueListItem(this.valueList);
		}

		/// <summary>
		/// Adds a new ValueListItem to the collection.
		/// </summary>
		/// <param name="dataValue">The data value of the new item.</param>
		/// <param name="displayText">The data text to associate with the item.</param>
		/// <returns>The new item.</returns>
		/// <exception cref="InvalidOperationException">
		/// Thrown when the ValueListItemCollection is read-only or the containing ValueList is bound since in that case the list is populated by its DataSource.
		/// </exception>
		public ValueListItem Add( object dataValue, string displayText )		
		{
			if ( this.IsReadOnly )
			{
				throw new ArgumentException(SR.GetString("LE_ArgumentException_173"));
			}

			return this.Insert( -1, dataValue, displayText );
		}

		/// <summary>
		/// Adds a new ValueListItem to the collection.
		/// </summary>
		/// <param name="dataValue">The data value of the new item.</param>
		/// <returns>The new item.</returns>
		/// <exception cref="InvalidOperationException">
		/// Thrown when the ValueListItemCollection is read-only or the containing ValueList is bound since in that case the list is populated by its DataSource.
		/// </exception>
		public ValueListItem Add( object dataValue )
		{
			if ( this.IsReadOnly )
			{
				throw new ArgumentException(SR.GetString("LE_ArgumentException_174"));
			}

			if ( dataValue != null && dataValue is ValueListItem )
			{	
				ValueListItem item = (ValueListItem) dataValue;
				((IList)this).Add( item );	//calls add(ValueListItem)
				return item;
			}

			string displayText = null;
			if ( this.valueList != null )
				displayText = Utils.ConvertToString( dataValue, valueList.FormatString, valueList.FormatProvider );
			else
				displayText = (string)Utils.ConvertValue( dataValue, typeof(string), true );

			return this.Insert( -1, dataValue, displayText );
		}

		/// <summary>
		/// Inserts a new ValueListItem into the collection.
		/// </summary>
		/// <param name="index">The index of the item.</param>
		/// <param name="dataValue">The data value of the new item.</param>
		/// <param name="displayText">The data text to associate with the item.</param>
		/// <returns>The new item.</returns>
		/// <exception cref="InvalidOperationException">
		/// Thrown when the ValueListItemCollection is read-only or the containing ValueList is bound since in that case the list is populated by its DataSource.
		/// </exception>
 		public ValueListItem Insert( int index, object dataValue, string displayText )		
		{
			if ( this.valueList != null && this.valueList.IsBound ) 
			{
				throw new InvalidOperationException( SR.GetString( "LD_ValueListItemsCollection_Insert_NotWhenBound" ) ); // cant modify list datasource
			}


			if ( this.IsReadOnly )
			{
				throw new ArgumentException(SR.GetString("LE_ArgumentException_123"));
			}

			if ( index < 0 )
				index = this.Count;

			if ( dataValue == null || dataValue == DBNull.Value )
				this.BumpNullDataValueItemCount();

			ValueListItem item = this.CreateItem();

			this.InternalInsert( index, item );
			item.DataValue = dataValue;
			
			if ( displayText != null )
				item.DisplayText = displayText;
        
			this.alreadySorted = false;

			this.NotifyPropChange( ValueListPropIds.Add );				// let collection owner know that this changed
						
			// Notify our valuelist list
			//
			ValueListChangedEventArgs e = new ValueListChangedEventArgs( ValueListChangeType.ItemAdded, item );
			valueList.OnListChanged(e);
		

			// hookup item's prop change notifications
			//
			item.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			return item;
		}

		/// <summary>
		/// Removes the specified ValueListItem at the specified index from the collection.
		/// </summary>
		/// <param name="index">The index of the item to remove.</param>
		/// <exception cref="InvalidOperationException">
		/// Thrown when the ValueListItemCollection is read-only  since in that case the list is populated by its DataSource.
		/// </exception>
		public void Remove( int index )		
		{
			if ( this.IsReadOnly )
			{
				throw new ArgumentException(SR.GetString("LE_ArgumentException_174"));
			}

			this.Remove( this[index] );
		}

		/// <summary>
		/// Removes the specified item from the collection.
		/// </summary>
		/// <param name="valueListItem">The item to remove.</param>
		/// <exception cref="InvalidOperationException">
		/// Thrown when the ValueListItemCollection is read-only or the containing ValueList is bound since in that case the list is populated by its DataSource.
		/// </exception>
		public void Remove( ValueListItem valueListItem )
		{
			if ( this.valueList != null && this.valueList.IsBound ) 
			{
				throw new InvalidOperationException( SR.GetString( "LD_ValueListItemsCollection_Remove_NotWhenBound" ) ); // cant modify list datasource
			}

			if ( this.IsReadOnly )
			{
				throw new ArgumentException(SR.GetString("LE_ArgumentException_175"));
			}

			if ( valueListItem == null ) 
			{
				throw new ArgumentNullException( "valueListItem" );
			}

			int newindex = -2;

			if ( this.valueList.SelectedItem is ValueListItem 
				 && (ValueListItem)this.valueList.SelectedItem == valueListItem )
			{
				this.valueList.SelectedIndex = -1;
			}
			else if ( this.IndexOf( valueListItem ) < this.valueList.SelectedIndex )
			{
				newindex = this.valueList.SelectedIndex - 1;
			}

			// make sure we remove the hookup when we remove it from the list
			//
			valueListItem.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			valueListItem.InitValueList( null );

			base.InternalRemove( valueListItem );

			if ( newindex != -2 )
				this.valueList.SelectedIndex = newindex;

			if ( this.Count == 0 && this.valueList is IValueList && ((IValueList)this.valueList).IsDroppedDown )
			{
				((IValueList)this.valueList).CloseUp();
			}

			if ( null != valueListItem 
				&& null != this.valueList 
				&& this.valueList.SelectedItem == valueListItem ) 
				this.valueList.SelectedIndex = -1;
            
			// Resync the contents when an item is removed so the contents and dropdown collections match.
			if ( this.valueList.DropDown != null )
			{
				this.valueList.forceLoadCombo = true;
				this.valueList.ReSyncContents();
			}

			if ( this.NullDataValueItemCount > 0 && valueListItem.DataValue == null)
				this.BumpNullDataValueItemCount();

			this.NotifyPropChange( ValueListPropIds.Remove );				// let collection owner know that this changed

			// Notify our valuelist list
			//
			ValueListChangedEventArgs e = new ValueListChangedEventArgs( ValueListChangeType.ItemRemoved, valueListItem );
			valueList.OnListChanged(e);
		}

		/// <summary>
		/// Clears all items from the collection.
		/// </summary>
		/// <exception cref="InvalidOperationException">
		/// Thrown when the ValueListItemCollection is read-only  since in that case the list is populated by its DataSource.
		/// </exception>
		public void Clear()
		{
			if ( this.IsReadOnly )
			{
				throw new ArgumentException(SR.GetString("LE_ArgumentException_175"));
			}
            
			foreach( ValueListItem li in this )
			{
				li.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				li.InitValueList( null );
			}

			base.InternalClear();															// clear all items w/out any events

			if ( this.valueList != null )
			{
				if ( this.valueList is IValueList && ((IValueList)this.valueList).IsDroppedDown )
				{
					((IValueList)this.valueList).CloseUp();
				}

				this.valueList.SelectedIndex = -1;																// remove the selection
			}
													
			if ( this.valueList != null && this.valueList.HasDropDown )
			{
				this.valueList.forceLoadCombo = true;
				this.valueList.ReSyncContents();
			}

			this.BumpNullDataValueItemCount();

			this.NotifyPropChange( ValueListPropIds.Clear );				// let collection owner know that this changed

			// Notify our valuelist
			//
			ValueListChangedEventArgs e = new ValueListChangedEventArgs( ValueListChangeType.ListCleared, null );
			if ( this.valueList != null )
				valueList.OnListChanged(e);
		}

		/// <summary>
		/// Called to initialize any subobjects containing IHasAppearance instances after deserialization
		/// </summary>
		internal void InitAppearanceHolders()
		{
			for ( int i = 0, count = this.Count; i < count; i++ )
			{
				this[i].InitAppearanceHolders();
			}
		}

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerable collection of all the item objects in the collection.
		/// </summary>
		/// <returns>An enumerator over the items in this collection.</returns>
		public ValueListItemEnumerator GetEnumerator()
		{
			return new ValueListItemEnumerator(this);
		}

		#endregion GetEnumerator

		#region IndexOf

		/// <summary>
		/// Returns the index of the specified ValueListItem.
		/// </summary>
		/// <param name="valueListItem">The item to locate.</param>
		/// <returns>The index of the item or -1 if the item was not in the collection.</returns>
		public int IndexOf( object valueListItem )
		{
			this.SortItems();

			if ( this.valueList.IsSorted )
			{
				// use binary search instead of iteration
				int index = this.List.BinarySearch( valueListItem, new ValueListComparer( this.valueList, false, false ) );

				// compare object rerefernce in case there is more than item
				// with the same value or display string and position
				if ( index >= 0 && this[index] == valueListItem )
					return index;
			}

			return base.IndexOf( valueListItem );
		}

		/// <summary>
		/// Returns the index of the specified ValueListItem.
		/// </summary>
		/// <param name="valueListItem">The item to locate.</param>
		/// <returns>The index of the item or -1 if the item was not in the collection.</returns>
		public int IndexOf( ValueListItem valueListItem )
		{
			this.SortItems();

			return base.IndexOf( valueListItem );
		}

		#endregion IndexOf

		#region OnAddItem

		internal void OnAddItem( ValueListItem item, int index, object context )
		{			
			if ( item != null && item.ValueList != null
				&& item.HasAppearance
				&& item.Appearance.Image != null  )
				item.ValueList.recalcItemHasImages = true;

			this.NotifyPropChange( ValueListPropIds.Add);
		}
		#endregion OnAddItem

		#region OnClear

		internal void OnClear( bool isInternal, bool isInDestructor )
		{
			if ( !isInDestructor )
			{
				if ( this.valueList != null )
					this.valueList.recalcItemHasImages = true;

				this.NotifyPropChange( ValueListPropIds.Clear );
			}
		}

		#endregion // OnClear

		#region GetItemFromDisplayText

		internal ValueListItem GetItemFromDisplayText( ref int lastValueListIndex, string displayText, int beginAtIndex, bool partial )
		{
			if ( beginAtIndex < 0 )
				beginAtIndex = 0;
			if ( beginAtIndex >= this.Count )
				return null;

			#region Version Save/Restore

			if (partial && displayText != null && this.lastFailedPartialMatch != null && this.lastFailedPartialMatchVersion == this.ValueList.ContentsVersion && displayText.StartsWith(this.lastFailedPartialMatch))
			{
				lastValueListIndex = -1;
				return null;
			}
			this.lastFailedPartialMatch = null;

			#endregion // Version Save/Restore

			// first check if the item was the last one returned to help us get through large lists
			if ( lastValueListIndex > 0 && lastValueListIndex >= beginAtIndex && lastValueListIndex < this.Count )
			{
				ValueListItem item = this[ lastValueListIndex ];

				if ( item.DoesTextMatch( displayText, partial ) )
					return item;
			}


			// this is a tad slower than the datavalue equivalent since we dont
			// have the luxury of using the hashtable.
			//
			for ( int i = beginAtIndex, count = this.Count; i < count; i++ )
			{
				ValueListItem item = this[ i ];

				if ( item.DoesTextMatch( displayText, partial ) )
				{
					lastValueListIndex = i;
					return item;
				}
			}

			if (beginAtIndex == 0 && partial)
			{
				if (displayText != null && displayText.Length == 0)
				{
					this.lastFailedPartialMatch = null;
				}
				else
				{
					this.lastFailedPartialMatch = displayText;
				}
				this.lastFailedPartialMatchVersion = this.ValueList.ContentsVersion;
			}
			
			lastValueListIndex = -1;
			return null;
		}

		#endregion GetItemFromDisplayText

		#region SortItems

		/// <summary>
		/// Sorts the items in the collection
		/// </summary>
		internal void SortItems()
		{
			if ( valueList == null )
				return;

			ValueListDisplayStyle style = this.valueList.DisplayStyle;

			// return if the items are already sorted, the list
			// is not sorted or the style is Picture (because
			// fixed-size picture items are not sortable)
			//
			if ( this.alreadySorted || !this.valueList.IsSorted || style == ValueListDisplayStyle.Picture || this.Count < 2 )
				return;


			if ( this.valueList != null && this.valueList.IsBound )
			{
				// when the list is databound, and we sort, we need to restore
				// the original items then re-sort them

				this.ClearInternal();

				this.AddRangeInternal( this.UnsortedItems );

			}



			this.List.Sort( new ValueListComparer( this.valueList, false, false ) );

			this.alreadySorted = true;

			// Bump the contents version number. We don't want to do this any other time
			// because it has performance impact. Only when we have sorted.
			//
			this.valueList.BumpContentsVersion( );
		}

		#endregion SortItems

		#region InternalReadOnly

		internal bool InternalReadOnly 
		{
			get
			{
				return this.internalReadOnly;
			}
			set
			{
				if ( value != this.internalReadOnly )
					this.internalReadOnly = value;
			}
		}

		#endregion // InternalReadOnly

		#region HasNullDataValues
		internal bool HasNullDataValues
		{
			get { return this.NullDataValueItemCount > 0; }
		}
		#endregion HasNullDataValues

		#region GetObjectData

		/// <summary>
		/// Returns serialization data to the caller.
		/// </summary>
		/// <param name="info">Serialization object.</param>
		/// <param name="context">Streamed data context.</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand,SerializationFormatter=true)]
		protected virtual void GetObjectData( SerializationInfo info , StreamingContext context )
		{
		}

		#endregion

		#region AddRangeInternal

		internal void AddRangeInternal( List<ValueListItem> items )
		{
			if ( items == null )
				return;

			this.List.AddRange( items );
			this.DirtySortFlag();

			// Hook-up event handlers and initialize the ValueListItems.
			for ( int i = 0; i < items.Count; i++ )
			{
				ValueListItem vli = items[i];

				if ( vli != null )
				{
					vli.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					vli.InitValueList( this.ValueList );

					object dataValue = vli.DataValue;

					if ( dataValue == null || dataValue == DBNull.Value )
						this.BumpNullDataValueItemCount();
				}
			}
		}

		#endregion // AddRangeInternal

		#region ClearInternal

		internal void ClearInternal()
		{
			for ( int i = 0; i < this.List.Count; i++ )
			{
				ValueListItem vli = this.List[i] as ValueListItem;
			
				if ( vli != null )
				{
					vli.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					vli.InitValueList( null );
				}
			}

			this.List.Clear( );

			this.DirtySortFlag();
			
			this.BumpNullDataValueItemCount();
		}

		#endregion // ClearInternal

		#region RemoveInternal

		internal void RemoveInternal( ValueListItem item )
		{
			if ( item != null && item.DataValue == null )
				this.BumpNullDataValueItemCount();

			this.List.Remove( item );
		}

		#endregion // RemoveInternal

		#region UnsortedItems

		internal List<ValueListItem> UnsortedItems
		{
			get
			{
				if ( this.unsortedItems == null )
					this.unsortedItems = new List<ValueListItem>( );

				return this.unsortedItems;
			}
		}

		#endregion // UnsortedItems

		#region VerifyNullDataValueItemCount

		private void VerifyNullDataValueItemCount( )
		{
			if ( this.lastNullDataValueItemCountVersion == this.nullDataValueItemCountVersion )
				return;

			this.nullDataValueItemCount = 0;
			foreach ( ValueListItem item in this )
			{
				object dataValue = item.DataValue;
				if ( dataValue == null || DBNull.Value == dataValue )
					this.nullDataValueItemCount++;
			}

			this.lastNullDataValueItemCountVersion = this.nullDataValueItemCountVersion;
		}

		#endregion // VerifyNullDataValueItemCount

		#region BumpNullDataValueItemCount
		private void BumpNullDataValueItemCount( )
		{
			if ( this.nullDataValueItemCountVersion < Int32.MaxValue )
				this.nullDataValueItemCountVersion++;
			else
				this.nullDataValueItemCountVersion = Int32.MinValue;
		}

		#endregion // BumpNullDataValueItemCount

		#region NullDataValueItemCount
		private int NullDataValueItemCount
		{
			get
			{
				this.VerifyNullDataValueItemCount( );
				return this.nullDataValueItemCount;
			}
		}
		#endregion //NullDataValueItemCount
		
		#region ValueList

		/// <summary>
		/// Returns the associated ValueList
		/// </summary>
		[ Browsable ( false ) ]
		[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
		public ValueList ValueList
		{
			get { return this.valueList; }
		}
		#endregion ValueList

		#region AddRange

		/// <summary>
		/// Adds a range of <see cref="ValueListItem"/> objects to the end of the collection. When used in the designer, invokes the Collection Editor for the value <see cref="ValueListItemsCollection" /> letting you specify the objects to put into the collection and their order.
		/// </summary>
		/// <param name="valueListItems">The array of value list items to add to the end of this collection.</param>
		/// <exception cref="InvalidOperationException">Thrown when the list is read-only.</exception>
		public void AddRange( ValueListItem[] valueListItems )
		{
			if ( valueListItems == null )
				throw new ArgumentNullException( "valueListItems" );

			int count = valueListItems.Length;
			for ( int i = 0; i < count; i++ )
			{
				ValueListItem item = valueListItems[i];
			
				this.AddValueListItemHelper( item, false );
			}

			this.NotifyPropChange( ValueListPropIds.AddRange );				// let collection owner know that this changed
			
			// Notify our valuelist list
			//
			ValueListChangedEventArgs e = new ValueListChangedEventArgs( ValueListChangeType.ItemsAdded, null );
			this.valueList.OnListChanged(e);
		}
		#endregion AddRange

		#region IndexOf( item, startIndex )
		internal int IndexOf( ValueListItem item, int startIndex )
		{
			ArrayList list = this.List;

			startIndex = Math.Min( startIndex, list.Count-1 );
			startIndex = Math.Max( startIndex, 0 );

			return this.List.IndexOf( item, startIndex );
		}

		#endregion IndexOf( item, startIndex )
		
		#region SetCheckStateHelper
		internal bool SetCheckStateHelper( ICollection items, System.Windows.Forms.CheckState value, bool notify, bool fireEvent )
		{
			if ( items == null )
				throw new ArgumentNullException();

			bool checkStateChanged = false;

			foreach ( ValueListItem valueListItem in items )
			{
				// Argument null check.
				//
				if ( valueListItem == null )
					throw new ArgumentNullException();

				// Validate the item.
				//
				ValueListItemsCollection vlic = valueListItem.ValueListItemsCollection;

				if ( vlic == null || vlic != this )
					throw new Exception( SR.GetString("LE_ValueListItemsCollection_ValueListItemNotAssociatedWithCollection") );

				if ( !checkStateChanged )
					checkStateChanged = value != valueListItem.CheckState;

				valueListItem.SetCheckState( value, false );
			}

			// Notify if state changed.
			
			if ( checkStateChanged )
			{
				// Force recalc of CheckedListItems property.
				//
				if ( null != this.checkedItems )
					this.checkedItems.DirtyCheckedItems();

				if ( fireEvent && this.valueList != null )
					this.valueList.FireCheckStateChanged( null, true );

				if ( notify )
					this.NotifyPropChange( ValueListPropIds.CheckState );
			}

			return checkStateChanged;
		}
		#endregion // SetCheckStateHelper

		#region CheckedItems

		internal CheckedValueListItemsCollection CheckedItems
		{
			get 
			{
				if ( null == this.checkedItems )
					this.checkedItems = new CheckedValueListItemsCollection( this );

				return this.checkedItems;
			}
		}

		// Returns true if checkedItems have already been created
		internal bool CheckedItemsCreated
		{
			get { return !(null == this.checkedItems); }
		}

		#endregion CheckedItems

		bool IList.Contains( object value )
		{
			return base.Contains( value );
		}

		#region ValueListComparer class

		private class ValueListComparer : IComparer
		{
			private bool partial;
			private bool caseSensitive;
			private ValueList valueList;

			internal ValueListComparer( ValueList valueList, bool caseSensitive, bool partial )
			{
				if ( valueList == null )
					throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_128"), SR.GetString("LE_ArgumentNullException_129") );

				this.valueList = valueList;
				this.partial = partial;
				this.caseSensitive = caseSensitive;
			}

			private static int Compare( object o1, object o2, bool caseSensitive, bool partial )
			{
				if ( o1 == o2 )
					return 0;

				if ( o1 == null )
					return -1;

				if ( o2 == null )
					return 1;

				if ( o1 is DBNull && o2 is DBNull )
					return 0;

				if ( o1 is DBNull )
					return -1;

				if ( o2 is DBNull )
					return 1;

				// optimize our comparison if the object types
				// are the same
				//
				if ( o1.GetType() == o2.GetType() &&
					 o1 is IComparable )
				{
					return ((IComparable)o1).CompareTo( o2 );
				}

				try
				{
					if ( o1 is IComparable )
					{				
						o2 = Convert.ChangeType( o2, o1.GetType() );
						return ((IComparable)o1).CompareTo( o2 );
					}
					else if ( o2 is IComparable )
					{				
						o1 = Convert.ChangeType( o1, o2.GetType() );
						return ((IComparable)o1).CompareTo( o2 );
					}
				}
				catch ( Exception )
				{
				}
				
				// Explicitly convert to strings before calling since 
				// both are sealed.
				return Compare( o1.ToString(), o2.ToString(), caseSensitive, partial );
			}

			private static int Compare( string s1, string s2, bool caseSensitive, bool partial )
			{
				int n = -1;
					if ( !partial )
						n = string.Compare( s1, s2, !caseSensitive, System.Globalization.CultureInfo.CurrentCulture );
					else
						if ( s1.Length == s2.Length )
							n = Compare( s1, s2, !caseSensitive, false );
						else
							// Use the installed UI culture
							//			
							n = string.Compare( s1, 0, s2, 0, Math.Min( s1.Length, s2.Length ), true, System.Globalization.CultureInfo.InstalledUICulture );

				return n;
			}

			public int Compare( object o1, object o2 )
			{
				ValueListItem item1 = (ValueListItem)o1;
				ValueListItem item2 = (ValueListItem)o2;

				ValueListSortStyle sortStyle = this.valueList != null ? this.valueList.SortStyle : ValueListSortStyle.Ascending;
				bool descending = ValueListSortStyle.Descending == sortStyle || 
					ValueListSortStyle.DescendingByValue == sortStyle;
				bool byValue = ValueListSortStyle.AscendingByValue == sortStyle || 
					ValueListSortStyle.DescendingByValue == sortStyle;

				int result = 0;

				if ( byValue )
				{
					object dataValue1 = item1.DataValue;
					object dataValue2 = item2.DataValue;
					result = Compare( dataValue1, dataValue2, this.caseSensitive, this.partial );
				}
				else
				{
					string displayText1 = item1.DisplayString;
					string displayText2 = item2.DisplayString;
					result = Compare( displayText1, displayText2, this.caseSensitive, this.partial );
				}

				if ( result != 0 && descending )
					result = - result;

				return result;
			}
		}

		#endregion 
	}
}
