#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Runtime.CompilerServices;

#endregion // Using directives

namespace Infragistics.Win
{
    /// <summary>
    /// Represents a <see cref="ValueList"/>that uses a <see cref="ValueListItem"/> indirectly by binding to an underlying data source that contains the items.
    /// </summary>
    [Serializable()]
    public class BindableValueList : ValueList
    {

        #region Private Members

        // AS 10/16/07 BR27231
        // Used to indicate when the UseListObjectAsValueMember should be 
        // used. We should not add another property to indicate that as 
        // it could break serialization for current customers but we want 
        // a way to allow them to declare that the valuemember represented
        // the actual list object.
        //
        // This replaces the ValueMember.
        //
        /// <summary>
        /// Value indicating that the list object should be used as the value member
        /// </summary>
        public const string USE_LISTOBJECT_AS_VALUEMEMBER = "//";

        private bool											boundItemsAreDirty				= false;

		private CurrencyManager							currencyManager					= null;
		private Control                                 bindingContextControl           = null;
		private string									dataMember						= string.Empty;
		private object									dataSource						= null;
		private string									displayMember					= string.Empty;
		private bool									isInBindMethod					= false;
		private PropertyDescriptorCollection			propertyDescriptors				= null;
		private string									valueMember						= string.Empty;
		private BindingContext bindingContextExternal;
		private BindingContext bindingContextFromControl;
        #endregion // Private Members

        // SSP 12/14/02 BR06356
        // Added a boolean variable that indicates whether we are in the event handler processing
        // OnDataSourceDisposed event.
        //
        private bool isInOnDataSourceDisposed = false;

        #region Constructors

        /// <summary>
		/// Constructor
		/// </summary>
		public BindableValueList()
		{
			// No code required in here.
		}

		#endregion

		#region (Constructors)

		/// <summary>
		/// Initializes a new <see cref="BindableValueList"/> using the specified values.
		/// </summary>
		/// <param name="dataSource">The data source that is used to construct the items of the list.</param>
		/// <param name="bindingContextControl">
		/// The control to be used to determine what the <see cref="BindingContext"/> for this 
		/// instance when it is bound is.
		/// </param>
		public BindableValueList(
			object dataSource,
			Control bindingContextControl) : this(dataSource, string.Empty, string.Empty, string.Empty, bindingContextControl)
		{
		}

		/// <summary>
		/// Initializes a new <see cref="BindableValueList"/> using the specified values.
		/// </summary>
		/// <param name="dataSource">The data source that is used to construct the items of the list.</param>
		/// <param name="dataMember">The data member that is used to construct the items of the list.</param>
		/// <param name="bindingContextControl">
		/// The control to be used to determine what the <see cref="BindingContext"/> for this 
		/// instance when it is bound is.
		/// </param>
		public BindableValueList(
			object dataSource,
			string dataMember,
			Control bindingContextControl) : this(dataSource, dataMember, string.Empty, string.Empty, bindingContextControl)
		{
		}
		
		/// <summary>
		/// Initializes a new <see cref="BindableValueList"/> using the specified values.
		/// </summary>
		/// <param name="dataSource">The data source that is used to construct the items of the list.</param>
		/// <param name="dataMember">The data member that is used to construct the items of the list.</param>
		/// <param name="displayMember">The property that specifies what the <see cref="ValueListItem.DisplayText"/> property of each <see cref="ValueListItem"/> is set to.</param>
		/// <param name="valueMember">The property that specifies what the <see cref="ValueListItem.DataValue"/> property of each <see cref="ValueListItem"/> is set to.</param>
		/// <param name="bindingContextControl">
		/// The control to be used to determine what the <see cref="BindingContext"/> for this 
		/// instance when it is bound is.
		/// </param>
		public BindableValueList(
			object dataSource,
			string dataMember,
			string displayMember,
			string valueMember,
			Control bindingContextControl)
		{
			BindableValueList.ThrowIfNull(dataSource, "dataSource");
			BindableValueList.ThrowIfNull(dataMember, "dataMember");
			BindableValueList.ThrowIfNull(displayMember, "displayMember");
			BindableValueList.ThrowIfNull(valueMember, "valueMember");
			BindableValueList.ThrowIfNull(bindingContextControl, "bindingContextControl");

			this.displayMember = displayMember;
			this.valueMember = valueMember;
            this.bindingContextControl = bindingContextControl;
			this.SetDataBinding(dataSource, dataMember);
		}

		/// <summary>
		/// Initializes a new <see cref="BindableValueList"/> using the specified values.
		/// </summary>
		/// <param name="id"></param>
		[EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false)]
		public BindableValueList( int id ) : base( id )
		{
		}

		internal BindableValueList(AppearancesCollection appearances, string key) : base(appearances, key)
		{
		}

		#endregion

		#region (Serialization Support)

		/// <summary>
		/// Initializes a new <see cref="BindableValueList"/> from the specified serialization info
		/// </summary>
		protected BindableValueList( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			//JAS 10/02/02 Added extraction for the new data-bound items properties.

			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "ValueMember":
						this.valueMember = (string)Utils.DeserializeProperty( entry, typeof( string ), this.valueMember );
						break; 

					case "DisplayMember":
						this.displayMember = (string)Utils.DeserializeProperty( entry, typeof( string ), this.displayMember );
						break;

					case "DataMember":
						this.dataMember = (string)Utils.DeserializeProperty( entry, typeof( string ), this.dataMember );
						break; 	
				}
			}
		}

		#endregion

		#region Events

		// SSP 8/25/06 BR15110
		// Added InitializeDataItem event. 
		// 
		/// <summary>
		/// Event fired when a ValueListItem is created due to the data source getting data. Used to initialize the items.
		/// </summary>
		public event InitializeDataItemHandler InitializeDataItem;

		#endregion // Events

		#region Base Overrides
		
		#region GetObjectData

		/// <summary>
		/// ISerializable interface procedure
		/// </summary>
		/// <param name="info">Buffer to populate with serialization info.</param>
		/// <param name="context">Serialization context.</param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			// JAS 10/02/02 Added serialization for the new data-bound items properties.
			if ( this.ShouldSerializeDisplayMember() )
				Utils.SerializeProperty( info, "DisplayMember", this.DisplayMember );

			if ( this.ShouldSerializeValueMember() )
				Utils.SerializeProperty( info, "ValueMember", this.ValueMember );

			// Be sure to insert data provider's members last
			//
			if ( this.ShouldSerializeDataMember() )
				Utils.SerializeProperty( info, "DataMember", this.DataMember );
		}
		#endregion // GetObjectData
		
		#endregion

        #region Clone

        /// <summary>
		/// Returns an independent copy of the specified <see cref="BindableValueList"/> that has the same settings.
		/// </summary>
		/// <returns>An independent copy of this <see cref="BindableValueList"/> .</returns>
		public override ValueList Clone()
		{
			BindableValueList newList = new BindableValueList();
			newList.InitializeFrom( this );
			newList.DataSource = this.DataSource;
			newList.DataMember = this.DataMember;
			newList.BindingContextControl = this.BindingContextControl;
			newList.BindingContext = this.BindingContext;
			// SSP 6/28/07
			// To ValueMember, DisplayMember and DataMember types have been changed from
			// internal to public.
			//
			newList.ValueMember = this.ValueMember;
			newList.DisplayMember = this.DisplayMember;

			return newList;
		}

        #endregion Clone

        #region GetItemWithListIndex

        /// <summary>
		/// Returns the <see cref="ValueListItem"/> that represents the object at the specified index in the list object's child collection. It will return <b>null</b> in the event that the list index is greater than the number of items present, or if the list is not currently bound.
		/// </summary>
		/// <param name="listIndex">The index of the item in the list. </param>
		/// <returns>The <see cref="ValueListItem"/> that represents the object at the list index.</returns>		
		public ValueListItem GetItemWithListIndex(int listIndex)
		{
			// AS 12/19/07 BR29339
			this.RefreshDataItems();

			//request 3165: Don't index out of bounds, just return null
			//
			if (listIndex < 0 || listIndex >= this.ValueListItems.UnsortedItems.Count)
				return null;

			return this.ValueListItems.UnsortedItems[listIndex];
		}

        #endregion GetItemWithListIndex
		
		#region GetItemIndexFromListIndex
		/// <summary>
		/// Returns the index of the <see cref="ValueListItem"/> that represents the object at the specified index in the list object's child collection. It will return -1 in the event that the list index is greater than the number of items present, or if the list is not currently bound.
		/// </summary>
		/// <param name="listIndex">The index of the item in the list.</param>
		/// <returns>The value list item index of the item.</returns>
		public int GetItemIndexFromListIndex(int listIndex)
		{
			// AS 12/19/07 BR29339
			this.RefreshDataItems();

			ValueListItem item = this.GetItemWithListIndex(listIndex);
			if (item == null)
				return -1;

			if ( false == this.IsSorted && this.ValueListItems[listIndex] == item )
				return listIndex;

			return this.ValueListItems.IndexOf(item);
		}

        #endregion GetItemIndexFromListIndex

        #region Rebind

        /// <summary>
		/// Rebinds the child <see cref="ValueListItem"/> objects to data derived from the values in <see cref="BindableValueList.DataSource"/>, <see cref="BindableValueList.DataMember"/> using the previously set <see cref="BindingContext"/>. If the <see cref="BindableValueList"/> is not bound, this method does nothing.
		/// </summary>		
		public void RefreshDataItems()
		{
			if (null == this.BindingContextResolved)
                throw new InvalidOperationException(Shared.SR.GetString("LE_BindableValueList_SetDataBinding_NoBindingContext"));

			if (false == this.IsBound)
                throw new InvalidOperationException(Shared.SR.GetString("LE_BindableValueList_RefreshDataItems_NotBound"));

			this.BoundItemsAreDirty = true;
			
			this.Bind();
		}

        #endregion Rebind

        #region SetDataBinding

        /// <summary>
		/// Sets and binds the specified <see cref="BindableValueList.DataSource"/> to this BindableValueList using the existing <see cref="BindingContext"/>.
		/// </summary>
		/// <param name="dataSource">The data source that is bound to this <see cref="BindableValueList"/>.</param>		
        /// <param name="dataMember">The data member that is bound to this <see cref="BindableValueList"/>.</param>        
		public void SetDataBinding(object dataSource, string dataMember)
		{
			if (null == this.BindingContextResolved)
				throw new InvalidOperationException(Shared.SR.GetString("LE_BindableValueList_SetDataBinding_NoBindingContext"));

			
			this.DataMember = dataMember;
			this.DataSource = dataSource;

			this.Bind();
		}

		/// <summary>
		/// Sets and binds the specified <see cref="BindableValueList.DataSource"/> to this BindableValueList and sets the specified <see cref="BindingContext"/>.
		/// </summary>
		/// <param name="dataSource">The data source that is bound to this <see cref="BindableValueList"/>.</param>
		/// <param name="dataMember">The meber of the data source that is bound to this <see cref="BindableValueList"/>.</param>
		/// <param name="bindingContext">The <see cref="BindingContext"/> that is used to resolve the binding for this <see cref="BindableValueList"/>.</param>
		public void SetDataBinding(object dataSource, string dataMember, BindingContext bindingContext)
		{
            this.BindingContext = bindingContext;
			
			this.SetDataBinding(dataSource, dataMember);
		}
		
		/// <summary>
		/// Sets and binds the specified <see cref="BindableValueList.DataSource"/> to this <see cref="BindableValueList"/> and sets the specified <see cref="Control"/> for the <see cref="BindableValueList.BindingContext"/> for this object to use for resolving the binding.
		/// </summary>
		/// <param name="dataSource">The data source that is bound to this <see cref="BindableValueList"/>.</param>
		/// <param name="dataMember">The meber of the data source that is bound to this <see cref="BindableValueList"/>.</param>
		/// <param name="bindingContextControl">The control that is used to obtain the <see cref="BindingContext"/> for this object to use for resolving the binding.</param>
		public void SetDataBinding(object dataSource, string dataMember, Control bindingContextControl)
		{
			this.BindingContextControl = bindingContextControl;

			this.SetDataBinding(dataSource, dataMember);
		}
		
        #endregion SetDataBinding

		#region Private/Internal Methods/Properties

		#region GetBoundDataValue

		/// <summary>
		/// Returns the data-bound value for a ValueListItem.
		/// </summary>
		/// <param name="item">the ValueListItem whose bound data value is to be returned.</param>
		/// <returns>the data-bound value for the <see cref="ValueListItem"/> based on the <see cref="ValueMember"/> property of this instance.</returns>
		internal object GetBoundDataValue(ValueListItem item)
		{
			return GetBoundValueHelper(item, this.ValueMember);
		}

		#endregion //GetBoundDataValue

		#region GetBoundDisplayText

		/// <summary>
		/// Returns the data-bound display text for a ValueListItem.
		/// </summary>
		/// <param name="item">the ValueListItem whose bound data value is to be returned.</param>
		/// <returns>the data-bound value for the <see cref="ValueListItem"/> based on the <see cref="DisplayMember"/> property of this instance.</returns>
		internal string GetBoundDisplayText(ValueListItem item)
		{
			object dmValue;

			//If DisplayMember is empty and ValueMember is not, we default to ValueMember.  This behavior is per design.
			if (string.IsNullOrEmpty(this.DisplayMember) && !string.IsNullOrEmpty(this.ValueMember))
				dmValue = this.GetBoundValueHelper(item, this.ValueMember);
			else
				dmValue = this.GetBoundValueHelper(item, this.DisplayMember);

			return ValueConstraint.ValueToDataValue( dmValue, typeof( string ), null, null) as string;
		}

        #endregion //GetBoundDisplayText

		// AS - 1/8/03 - fxcop
		#region OnDispose

		/// <summary>
		/// Invoked when the object is being disposed
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();

			// SSP 10/10/03 UWG2370
			// If the data source is a component, release it so that we unhook from
			// its Disposed event.
			// 
			if ( this.DataSource is IComponent )
				this.SetDataSource( null, false );

			this.HookDataSourceEvents( false );
		}

		#endregion //OnDispose

		// SSP 8/25/06 BR15110
		// Added InitializeDataItem event. 
		// 
		#region OnInitializeDataItem

		/// <summary>
		/// Invokes the InitializeDataItem event.
		/// </summary>
		/// <param name="e">Event argument.</param>
		protected virtual void OnInitializeDataItem( InitializeDataItemEventArgs e )
		{
			InitializeDataItemHandler eventHandler = this.InitializeDataItem;

			if ( null != eventHandler )
				eventHandler( this, e );
		}

		#endregion // OnInitializeDataItem

		#region VerifyItems

		///<summary>
		///Method allows deriving classes to refresh the valuelist items.
		///</summary>
		protected override void VerifyItems()
		{
            if (this.BoundItemsAreDirty)
                this.Bind();
		}

		#endregion //VerifyItems 

		#endregion // Private/Internal Methods/Properties
				
        #region Methods

        #region Private Methods
		
        #region Bind

        private void Bind()
        {
			// If we're at design time, we're outta here!
			//
			if ( this.isInBindMethod || this.Disposed || this.IsDesignTime )
				return;

			try
			{
				this.isInBindMethod = true;

				// Don't respond to changes while we're explicitly synching up the list
				//
				this.HookDataSourceEvents(false);

				if (null != this.DataSource)
				{
					CurrencyManager currencyManager = this.CurrencyManager;

					if ( null != currencyManager )
					{
						List<ValueListItem> newUnsortedItems = this.ValueListItems.UnsortedItems;

						// Newly added items that need to have InitializeDataItem event fired on them.
						//
						List<ValueListItem> newlyAddedItems = new List<ValueListItem>();


						ValueListItem prevSelItem = this.SelectedItem as ValueListItem;

						IList dmList = currencyManager.List;

						if ( null != dmList )
						{
							// Store a dictionary that maps list object to
							// its corresponding ValueListItem for quicker lookup below.
							// 
							Dictionary<object, ValueListItem> listObjToValueListItem =
								new Dictionary<object, ValueListItem>( dmList.Count );
							foreach ( ValueListItem item in this.ValueListItems )
							{
								object listObj = item.ListObject;

								if ( listObj is DataRowView )
									listObj = ( (DataRowView)listObj ).Row;

								if ( null != listObj && DBNull.Value != listObj && ! listObjToValueListItem.ContainsKey( listObj ) )
									listObjToValueListItem.Add( listObj, item );
							}

							newUnsortedItems.Clear( );

							foreach ( object listObj in dmList )
							{
								object listObjToUse = listObj is DataRowView ? ( (DataRowView)listObj ).Row : listObj;
								ValueListItem item = null;

								// SSP 12/2/03 UWG2590
								// If there are entries in the list with null list object, the 
								// mushing that we are doing below freaks out, because it sees
								// multiple items with a null list object. To fix added entries
								// only if listObjToUse is not null.
								//
								if ( null != listObjToUse )
								{
									listObjToValueListItem.TryGetValue( listObjToUse, out item );
								}

								if ( null == item )
								{
									item					= new ValueListItem( this );
									
									// SSP 8/25/06 BR15110
									// Added InitializeDataItem event.
									// 
									newlyAddedItems.Add( item );
								}

								item.SetListObject( listObj );
								
								newUnsortedItems.Add( item );

								// Remove it from the list because we are adding all items to the UnsortedItems afterwards.
								//
								this.ValueListItems.RemoveInternal( item );
							}

							// Since we are adding new items to the unsorted items list manually, destroy
							// all the items in the old list. This is so if we have hooked into events
							// of ValueListItems in the previous items they would get unhooked.
							// 
							foreach ( ValueListItem item in this.ValueListItems )
							{
								if ( null != item && ! item.Disposed )
									item.Dispose( );
							}
						}

						this.ValueListItems.ClearInternal( );
						this.ValueListItems.AddRangeInternal( newUnsortedItems );

						this.ValueListItems.SortItems( );

						if ( null != prevSelItem )
							this.SelectedIndex = this.ValueListItems.IndexOf( prevSelItem );

						this.forceLoadCombo = true;
						this.ReSyncContents();

						// Fire InitializeDataItem event for the new items.
						// 
						foreach ( ValueListItem newItem in newlyAddedItems )
						{
							this.OnInitializeDataItem( new InitializeDataItemEventArgs( newItem ) );
						}

						this.HookDataSourceEvents(true);

						// AS 2/12/02 WID #23233 
						this.OnListChanged(new ValueListChangedEventArgs(ValueListChangeType.DataBound, null));
					}
				}
				else
					this.ValueListItems.Clear();
			}
			finally
			{
				this.isInBindMethod = false;
				//
				this.BoundItemsAreDirty = false;
			}
        }
        
        #endregion Bind

        #region currencyManager_ItemChanged

        private void currencyManager_ItemChanged(object sender, ItemChangedEventArgs e)
        {
			// this is indicated by the args
			//
			if ( e.Index == -1 )
			{
				this.BoundItemsAreDirty = true;

                // AS 2/12/02 WID #23233 
                this.FireListChanged(new ValueListChangedEventArgs(ValueListChangeType.ListCleared, null));
            }
        }

		#endregion // currencyManager_ItemChanged
		
		#region GetBoundValueHelper

		/// <summary>
		/// Helper returns the bound data value for a given value list item.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="propertyName"></param>
		/// <returns></returns>
		private object GetBoundValueHelper(ValueListItem item, string propertyName)
		{
			if (item == null)
				return null;

			// ensure we're up-to-date 
			this.VerifyItems();
            
			if (item.Disposed || item.ValueList == null)
				return null;
            
			// Use the property descriptors that we are keeping track of
			// since we're going against the item.
			//
			if ( propertyName == BindableValueList.USE_LISTOBJECT_AS_VALUEMEMBER)
				return item.ListObject;

			if (propertyName == null)
				propertyName = string.Empty;

			PropertyDescriptor property = this.PropertyDescriptors.Find(propertyName, true);
                
			if (property == null && this.PropertyDescriptors.Count > 0)
				property = this.PropertyDescriptors[0];

			if (property == null || item.ListObject == null)
				return null;

			return property.GetValue(item.ListObject);

		}

		#endregion //GetBoundValueHelper

		#region HookDataSourceEvents

		/// <summary>
		/// Adds or removes event handlers to the data source's notification methods.
		/// </summary>
		/// <param name="attach">true to add handlers, false to remove handlers</param>
		private void HookDataSourceEvents(bool attach)
		{
			CurrencyManager cmgr = this.CurrencyManager;
			
			if (null == cmgr)
				return;

			if (attach)
				this.currencyManager.ItemChanged += new ItemChangedEventHandler(currencyManager_ItemChanged);
			else
				this.currencyManager.ItemChanged -= new ItemChangedEventHandler(currencyManager_ItemChanged);
		 
			// Hook into the BindingList event so we get notifications of additions/deletions.
			// 
                IBindingList iBindingList = cmgr.List as IBindingList;

			if (iBindingList == null)
				return;

			if (attach)
                    iBindingList.ListChanged += new ListChangedEventHandler(this.OnBindingListChanged);
			else
                    iBindingList.ListChanged -= new ListChangedEventHandler(this.OnBindingListChanged);
		}

		#endregion //HookDataSourceEvents

		#region ItemPropertyDescriptorCreator

		private PropertyDescriptor ItemPropertyDescriptorCreator(Type type, string name)
		{
			return new ValuePropertyDescriptor(type, name);
		}

		#endregion //ItemPropertyDescriptorCreator

		#region OnBindingLIstChanged

		/// <summary>
		/// Called by the data source's BindingList when the list changes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnBindingListChanged(object sender, ListChangedEventArgs e)
		{
			// Request 952: This should be the most general way to handle checked item
			// events. We just mark out checked item cache dirty for all notifications
			// from BindingList (i.e. items added, removed, changed etc...).
			// 
			
			// Dirty unconditionally for now, since we need to rebind on all notifications.
			//
			if ( this.CheckedItemsCreated )
				this.CheckedItems.DirtyAll( );
			
			switch(e.ListChangedType )
			{
				case ListChangedType.Reset:
					this.BoundItemsAreDirty = true;

					// AS 2/12/02 WID #23233 
					this.FireListChanged(new ValueListChangedEventArgs(ValueListChangeType.ListCleared, null));
					break;
				case ListChangedType.ItemAdded:
					this.BoundItemsAreDirty = true;

					// AS 2/12/02 WID #23233 
					this.FireListChanged(new ValueListChangedEventArgs(ValueListChangeType.ItemAdded, this.ValueListItems[e.NewIndex]));
					break;
				case ListChangedType.ItemDeleted:
					this.BoundItemsAreDirty = true;

					// AS 2/12/02 WID #23233 
					this.FireListChanged(new ValueListChangedEventArgs(ValueListChangeType.ItemRemoved, null));
					break;
				case ListChangedType.ItemMoved:
					this.BoundItemsAreDirty = true;
                    
					// AS 2/12/02 WID #23233 
					// For ItemMoved, we need to fire off the ItemChanged notification using the new view index.
					this.FireListChanged(new ValueListChangedEventArgs(ValueListChangeType.ItemChanged, this.ValueListItems[e.NewIndex]));
					break;
				case ListChangedType.ItemChanged:

					// AS 2/12/02 WID #23005
					// Only need to refresh if the list is sorted - check against the
					// unsorted default value so that any sorted style causes a refresh.
					//
					if (this.SortStyle != 0)
						this.BoundItemsAreDirty = true;

					// AS 2/21/02 WID #23346
					this.FireListChanged(new ValueListChangedEventArgs(ValueListChangeType.ItemChanged, this.ValueListItems[e.NewIndex]));
					break;

				// AS 2/12/02 WID #23227
				// At the moment we're going to handle all of these like a Reset.
				//
				case ListChangedType.PropertyDescriptorAdded:
				case ListChangedType.PropertyDescriptorDeleted:
				case ListChangedType.PropertyDescriptorChanged:
					// This indicates the list is no longer valid
					this.BoundItemsAreDirty = true;
					break;
			}
		}

		#endregion OnBindingLIstChanged

		// SSP 12/14/02 BR06356
		// Added OnDataSourceDisposed event handler in which we unbind from the data source binding
		// list.
		// 
		#region OnDataSourceDisposed

		private void OnDataSourceDisposed( object sender, EventArgs e )
		{
			bool tmp = this.isInOnDataSourceDisposed;
			this.isInOnDataSourceDisposed = true;
			try
			{
				this.SetDataBinding( null, null );
			}
			finally
			{
				this.isInOnDataSourceDisposed = tmp;
			}
		}

		#endregion // OnDataSourceDisposed

		#region SetDataSource

		private void SetDataSource( object value, bool notify )
		{
			if ( this.dataSource == value )
				return;

			bool checkedItemsCreated = false;
			ValueListItemsCollection vlic = this.GetValueListItems( false );
			if ( null != vlic )
				checkedItemsCreated = vlic.CheckedItemsCreated;

			// SSP 12/14/02 BR06356
			// Make sure to unbind from the data source when it gets disposed of.
			// 
			if ( null != this.dataSource && this.dataSource is IComponent )
				( (IComponent)(this.dataSource) ).Disposed -= new EventHandler( this.OnDataSourceDisposed );
			
			// SSP 8/20/03 UWG2541
			// If the new data source is not an IList, we should clear the existing items. Otherwise,
			// if it is an IList, Bind will preserve the existing items.
			// 
			if ( null != this.dataSource
				&& ( null == value || ! ( value is System.Collections.IList ) ) )
			{
				// SSP 8/25/06 BR15110
				// If we are changing the data source, we need to dispose of any hanging around
				// items (detached items that are created to store InitializeDataItem event's initialization).
				// 
				this.ValueListItems.ClearInternal();
				this.ValueListItems.UnsortedItems.Clear();
				this.forceLoadCombo = true;
				this.ReSyncContents();
				this.SelectedIndex = -1;
			}

			this.dataSource = value;

			if ( Utilities.IsDataMemberChangeRequired( this.bindingContextControl, this.dataSource, this.dataMember ) )
				this.dataMember = string.Empty;

			this.BoundItemsAreDirty = true;

			if ( checkedItemsCreated )
				this.CheckedItems.DirtyAll( );

			if ( null != vlic && vlic.CheckedItemsCreated )
				vlic.CheckedItems.DirtyAll( );

			// SSP 12/14/02 BR06356
			// Make sure to unbind from the data source when it gets disposed of.
			// 
			if ( null != this.dataSource && this.dataSource is IComponent )
				( (IComponent)(this.dataSource) ).Disposed += new EventHandler( this.OnDataSourceDisposed );

			if ( notify )
				this.NotifyPropChange( BindableValueListPropertyID.DataSource  );
		}

        #endregion SetDataSource

		#region ThrowIfNull

		private static void ThrowIfNull(object argument, string argName)
		{
			if (argument == null)
				throw new ArgumentNullException(argName);
		}

		#endregion // ThrowIfNull

		#region DereferenceCurrencyManager

		private void DereferenceCurrencyManager()
		{
			// AS 2/12/02 WID #23005 - We need to unhook the events 
			//
			if (this.currencyManager != null)
			{
				this.HookDataSourceEvents(false);
				this.currencyManager = null;
			}
		}
		#endregion //DereferenceCurrencyManager

		#endregion //Private Methods
        
        #endregion Methods

		#region Properties

		#region BindingContext
                public BindingContext BindingContext
                {
			get
			{
				return this.bindingContextExternal;
			}
			set
			{
				if (ReferenceEquals(this.bindingContextExternal, value))
					return;

                bindingContextExternal = value;
                BoundItemsAreDirty = true;

				this.NotifyPropChange( BindableValueListPropertyID.BindingContext );
			}
		}
        #endregion // BindingContext

		#region BindingContextControl
		/// <summary>
		/// Gets/sets the control being used to determine what the BindingContext is for this
		/// grid when it is bound.
		/// </summary>
		public Control BindingContextControl
		{
			get 
			{ 
				return this.bindingContextControl; 
			}
			set 
			{
				if ( this.bindingContextControl == value )
					return;

				this.bindingContextControl = value;

                if ( BindingContext == null)
                    this.BoundItemsAreDirty = true;


                // Notify any listeners that the BindingContextControl has been changed.
                this.NotifyPropChange( BindableValueListPropertyID.BindingContextControl );
			}
		}
		#endregion //BindingContextControl

		#region DataMember
		/// <summary>
		/// Gets/sets the string that specifies the name of the sub-list in the data source for this BindableValueList.
		/// </summary>
		public string DataMember
		{
			get { return this.dataMember; }
			set
			{
				if ( this.dataMember == value )
					return;

				this.dataMember = value;

				// Force a rebind on the data source.
				//
				this.BoundItemsAreDirty = true; 

				this.NotifyPropChange( BindableValueListPropertyID.DataMember );
			}
		}

		/// <summary>
		/// Returns true if the <see cref="BindableValueList.DataMember"/> needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeDataMember()
		{
			return this.dataMember != null && this.dataMember.Length > 0;
		}

		/// <summary>
		/// Clears the value of the <see cref="BindableValueList.DataMember"/> by setting it to its default value.
		/// </summary>
		public void ResetDataMember() { this.DataMember = null; }
		#endregion // DataMember

		#region DataSource
		/// <summary>
		/// Gets/sets the data source for this BindableValueList.
		/// </summary>
		public object DataSource
		{
			get { return this.dataSource; }
			set
			{
				// SSP 12/14/02 BR06356
				// Changed this to set the value the SetDataSource method so that we can handle
				// cleanup if we are changing the data sources.
				// 
				this.SetDataSource( value, true );
			}
		}
		#endregion // DataSource

		#region DisplayMember
		/// <summary>
		/// Gets/sets the property that specifies what the <see cref="ValueListItem.DisplayText"/> property of each <see cref="ValueListItem"/> is set to.
		/// </summary>
		public string DisplayMember
		{
			get { return this.displayMember; }
			set
			{
				if ( displayMember == value )
					return;

				displayMember = value;

				this.NotifyPropChange( BindableValueListPropertyID.DisplayMember );
			}
		}

		/// <summary>
		/// Returns true if the <see cref="BindableValueList.DisplayMember"/> needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeDisplayMember()
		{
			return this.displayMember != null && this.displayMember.Length > 0;
		}

		/// <summary>
		/// Clears the value of the <see cref="BindableValueList.DisplayMember"/> by setting it to its default value.
		/// </summary>
		public void ResetDisplayMember() { this.DisplayMember = null; }
		#endregion // DisplayMember

		#region IsBound
		/// <summary>
		/// Indicates whether or not this ValueList is currently bound.
		/// </summary>
		public override bool IsBound
		{
			get
			{
				return this.DataSource != null &&
					this.BindingContextResolved != null;
			}
		}
		#endregion //IsBound

		#region ValueMember
		/// <summary>
		/// Gets/sets the property that specifies what the <see cref="ValueListItem.DataValue"/> property of each <see cref="ValueListItem"/> is set to.
		/// </summary>
		public string ValueMember
		{
			get { return this.valueMember; }
			set
			{
				if ( valueMember == value )
					return;

				valueMember = value;

				this.NotifyPropChange( BindableValueListPropertyID.ValueMember );
			}
		}

		/// <summary>
		/// Returns true if the <see cref="BindableValueList.ValueMember"/> needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeValueMember()
		{
			return this.valueMember != null && this.valueMember.Length > 0;
		}

		/// <summary>
		/// Clears the value of the <see cref="BindableValueList.ValueMember"/> by setting it to its default value.
		/// </summary>
		public void ResetValueMember() { this.ValueMember = null; }

		#endregion // ValueMember

		#region private BindingContextResolved

		/// <summary>
		/// Returns the BindingContext based on the BindingContextControl or the one set
		/// explicitly in the property.
		/// </summary>
		private BindingContext BindingContextResolved
		{
			get
			{
                if (bindingContextExternal != null)
                    return bindingContextExternal;

				if ( this.bindingContextFromControl == null && this.BindingContextControl != null)
				{
					this.bindingContextFromControl = this.bindingContextControl.BindingContext;
					this.DereferenceCurrencyManager();
				}

				return this.bindingContextFromControl;
			}
		}
		#endregion //BindingContextResolved
		
		#region private BoundItemsAreDirty

		/// <summary>
		/// Indicates whether the items the were generated based on a previous binding 
		/// scenario are out of sync with the current values. In such a case, we must
		/// resynchronize when requested.
		/// </summary>
		private bool BoundItemsAreDirty
		{
			get { return this.boundItemsAreDirty; }
			set
			{
				this.boundItemsAreDirty = value;

				if (this.boundItemsAreDirty)
				{
					// AS 2/12/02 WID #23005 
					this.DereferenceCurrencyManager();

					// AS 2/12/02 WID #23221
					// Need to reinit the binding context
					this.bindingContextFromControl = null;

					// clear the propertydescriptors too
					this.propertyDescriptors = null;
				}
			}
		}

		#endregion //BoundItemsAreDirty

		#region private CurrencyManager

		private CurrencyManager CurrencyManager
		{
			get
			{
				if ( null == this.currencyManager )
				{
                    // SSP 12/14/02 BR06356
					// Added below is a flag that indicates whether we are in the event
					// handler responding to the OnDataSourceDisposed event. If we are 
					// in that event handler, then don't try to resolve the currency
					// manager for the data source.
					//
					if ( ! this.isInOnDataSourceDisposed )
					{
					BindingContext bc = this.BindingContextResolved;
					if ( null != bc && this.DataSource != null )
							this.currencyManager = (bc[ this.DataSource, this.DataMember ] as CurrencyManager);
					}
				
				}


				return this.currencyManager;
			}
		}

		#endregion private CurrencyManager

		#region private IsDesignTime

		private bool IsDesignTime
		{
			get
			{
				return this.BindingContextControl != null &&
					this.BindingContextControl.Site != null &&
					this.BindingContextControl.Site.DesignMode;
			}
		}

		#endregion private IsDesignTime
		
		#region private PropertyDescriptors

		private PropertyDescriptorCollection PropertyDescriptors
		{
			get
			{
				if (this.propertyDescriptors == null)
				{
					this.propertyDescriptors = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
				}

				// Try to pull out the property descriptors from the currency manager itself
				// rather than the list object in general.
				//
				if (this.propertyDescriptors.Count == 0 && this.CurrencyManager != null)
				{
					PropertyDescriptorCollection tempProperties = DataBindingUtils.GetItemProperties(this.CurrencyManager, new DataBindingUtils.ValuePropertyDescriptorCreator(ItemPropertyDescriptorCreator));

					foreach ( PropertyDescriptor pd in tempProperties )
					{
						// AS 2/12/02 WID #22994
						// Skip properties that are lists, but keep array properties.
						//
						if (!typeof (IList).IsAssignableFrom(pd.PropertyType) || typeof (Array).IsAssignableFrom(pd.PropertyType))
							this.propertyDescriptors.Add(pd);
					}
				}
			

				return this.propertyDescriptors;
			}
		}

		#endregion //PropertyDescriptors
		#endregion

        #region ValuePropertyDescriptor class

        private class ValuePropertyDescriptor : ValuePropertyDescriptorBase
        {
            internal ValuePropertyDescriptor(Type type, string name) : base(type, name)
            {
            }

            public override bool IsReadOnly
            {
                get
                {
                    return false;
                } 
            }

            public override void SetValue(object component, object value)
            {
            } 
        } 
        #endregion  // ValuePropertyDescriptor class
    }

	/// <summary>
    /// Represents a <see cref="BindableValueList"/>'s <see cref="ValueListItem"/> that is being initialized.
	/// </summary>
    public class InitializeDataItemEventArgs : System.EventArgs
    {

		#region Constructor

		// SSP 8/25/06 BR15110
		//
		/// <summary>
		/// Initializes a new <see cref="InitializeDataItemEventArgs"/>.
		/// </summary>
		/// <param name="item"><see cref="ValueListItem"/> that's being initialized.</param>
        public InitializeDataItemEventArgs( ValueListItem item )
		{
			this.valueListItem = item;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Gets the <see cref="ValueListItem"/> being initialized.
		/// </summary>
		public ValueListItem ValueListItem
		{
			get
			{
				return this.valueListItem;
			}
		}
		private ValueListItem valueListItem;

		#endregion // Properties
    }
}
