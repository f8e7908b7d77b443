using System;	
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

using Infragistics.Shared;


namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Collection of <see cref="UltraStatusPanel"/> objects.
	/// </summary>
	[System.ComponentModel.EditorAttribute("Infragistics.Win.UltraWinStatusBar.Design.PanelsCollectionEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	public class UltraStatusPanelsCollection : KeyedSubObjectsCollectionBase, IList, ICollection, IEnumerable
	{
		private UltraStatusBar owningControl;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="owningControl">The owning control.</param>
		public UltraStatusPanelsCollection( UltraStatusBar owningControl )
		{			
			// If the orginating control passed in is null
			// throw an exception.
			//
			if ( null == owningControl )
				throw new ArgumentNullException();

			// Set the reference for the owner control
			//
			this.owningControl = owningControl;
		}

		#region Overrides

		#region All

		/// <summary>
		/// Sets/Returns an array of all the objects contained in this collection.
        /// <para class="body">Note: This property is disabled in designtime and runtime mode.</para>
        /// </summary>
        /// 
        /// <exception cref="System.NotSupportedException">Property is set by user in designtime and runtime mode.</exception>
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]        
        [Browsable( false )]
		public override object[] All
		{
			get
			{
				return base.All;
			}
			set
			{	
				// this value should only be set during design time and the serialization
				// process. so we will throw an exception because it is readonly.
				//
				throw new NotSupportedException();
			}
		}

		#endregion //All
		
		#region InitialCapacity

		/// <summary>
		/// Returns the minimum number of objects that the collection will initially be able to hold.  
		/// </summary>				
		protected override int InitialCapacity
		{
			get
            {
                return 3;
            }
		}
		
		#endregion //IntialCapacity

		#region IsReadOnly

		/// <summary>
		/// Determines whether the collection is read-only. Read-only collection don't allow addition, removal, modification of elements.  
		/// </summary>		
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		#endregion
		#endregion //Overrides
		
		#region Internal/Private Properties

		#region OwningControl

		/// <summary>
		/// Returns the owning control.
		/// </summary>
		internal UltraStatusBar OwningControl
		{
			get
			{
				return this.owningControl;
			}
		}

		#endregion //OwningControl
	
		#endregion //Internal/Private Functions
		
		#region IList Implementation		
		bool IList.IsFixedSize
		{
			get
			{
				return false;
			}
		}
		object System.Collections.IList.this[int index]
		{
			get
			{
				return this.GetItem( index );
			}
			set
			{
				// Verify that we don't have a null value
				//
				if ( null == value )
					throw new ArgumentNullException();

				// Verify the index
				//
				if ( index < 0 || index > this.Count - 1 )
					throw new ArgumentOutOfRangeException();

				// Verify that the value is a UltraStatusPanel
				//
				if ( value is UltraStatusPanel == false )
					throw new ArgumentException ( SR.GetString("LE_V2_Exception_17") );

				// Cast the value to a UltraStatusPanel
				//
				UltraStatusPanel newPanel = (UltraStatusPanel)value;
				
				// Check to see if the new panel is in the list
				//
				if ( this.Contains( newPanel ) )
				{
					// If it is make sure that the new index is different
					// if so then just return
					//
					if ( this.IndexOf( newPanel ) == index )
						return;
					// If not remove it
					//
					else
						this.Remove( newPanel );
				}
				
				// Add the new panel to the list at the specified index
				//
				this.AddHelper( newPanel, true, index );
			}
		}
		#endregion //IList Implementation

		#region Index

		/// <summary>
		/// Returns the <see cref="UltraStatusPanel"/> at the specified index.
		/// </summary>
		/// <param name="index">A zero-based index from which to get the <see cref="UltraStatusPanel"/>.</param>
		/// <returns>The <see cref="UltraStatusPanel"/> at the specified index.</returns>		
		public UltraStatusPanel this[ int index ]
		{
			get
			{
				return this.GetItem ( index ) as UltraStatusPanel;
			}
		}
		#endregion	// Index

		#region Indexer Overload (by Key)

		/// <summary>
		/// Returns the <see cref="UltraStatusPanel"/> with the specified key.
		/// </summary>
		/// <param name="key">The unique key of the <see cref="UltraStatusPanel"/>.</param>
		/// <returns>The <see cref="UltraStatusPanel"/> with the specified key.</returns>
		public UltraStatusPanel this[ string key ]
		{
			get
			{
				return	this.GetItem( key ) as UltraStatusPanel;
			}
		}

		#endregion	// Indexer Overload (by Key)

		#region OnSubObjectPropChanged

		/// <summary>
		///  Processes PropChange notifications from its child objects that are caused by a property change in one of them.
		/// </summary>
		/// <param name="propChangeInfo">Object containing information about the change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			base.NotifyPropChange( StatusBarPropertyIds.Panel, propChangeInfo );
		}

        #endregion OnSubObjectPropChanged

        #region CreateArray
        /// <summary>
        /// Creates an array of panel objects.
        /// </summary>
        /// <returns>An array of panel objects.</returns>
        protected override object[] CreateArray()
        {
            // Return the correct type of array so that clients calling the
            // All property can obtain an array of valid objects
            // 
            return new UltraStatusPanel[this.Count];
        }
        #endregion CreateArray

        #region Add

        #region overload 1
        /// <summary>
		/// Adds a control to the end of the collection.
		/// </summary>
		/// <returns>The control.</returns>
		public UltraStatusPanel Add()
		{
			return this.Add( string.Empty, string.Empty, PanelStyle.Text );
		}

		#endregion overload 1

		#region overload 2

		/// <summary>
		/// Adds a panel to the end of the collection
		/// </summary>
		/// <param name="key">The key of the new panel.</param>
		/// <returns>A reference to the added control.</returns>
		public UltraStatusPanel Add( string key )
		{
			return this.Add( key, string.Empty, PanelStyle.Text );
		}

		#endregion overload 2

		#region overload 3

		/// <summary>
		/// Adds a panel to the end of the collection
		/// </summary>
		/// <param name="style">The style of the panel being added..</param>
		/// <returns>A reference to the added control.</returns>
		public UltraStatusPanel Add(PanelStyle style)
		{
			return this.Add( string.Empty, string.Empty, style );
		}
		#endregion overload 3

		#region overload 4

		/// <summary>
		/// Adds a panel to the end of the collection
		/// </summary>
		/// <param name="key">The key off the new panel.</param>
		/// <param name="text">The text to show in the new panel.</param>
		/// <returns>A reference to the added control.</returns>
		public UltraStatusPanel Add( string key, string text )
		{
			return this.Add( key, text, PanelStyle.Text );
		}

		#endregion overload 4

		#region overload 5

		/// <summary>
		/// Adds a panel to the end of the collection
		/// </summary>
		/// <param name="key">The key off the new panel.</param>
		/// <param name="style">The style of the panel being added.</param>
		/// <returns>A reference to the added control.</returns>
		public UltraStatusPanel Add( string key, PanelStyle style )
		{
			return this.Add( key, string.Empty, style );
		}

		#endregion overload 5

		#region overload 6

		/// <summary>
		/// Adds a panel to the end of the collection
		/// </summary>
		/// <param name="key">The key off the new panel.</param>
		/// <param name="text">The text to show in the new panel.</param>
		/// <param name="style">The style of the panel being added.</param>
		/// <returns>A reference to the added control.</returns>
		public UltraStatusPanel Add( string key, string text, PanelStyle style )
		{
			// Make sure the key is valid
			//
			this.ValidateKeyDoesNotExist( key );

			// Create a new panel setting its key, text and style
			//
			UltraStatusPanel statusPanel = new UltraStatusPanel( key, text, style, this );
								
			// Finall add the panel to the collection
			//
			this.AddHelper( statusPanel, true );			
			
			return statusPanel;
		}

		#endregion overload 6
		
		#region overload 7
		/// <summary>
		/// Adds a control to the end of the collection.
		/// </summary>
		/// <param name="value">The control to add.</param>
		/// <returns>The zero-based index of the added control.</returns>
		public int Add( object value )
		{
			// Cast the value to a UltraStatusPanel
			//
			return this.AddHelper( value as UltraStatusPanel, true );
		}
		#endregion overload 7

		#region AddHelper overload 1
		
		/// <summary>
		/// Adds a control to the end of the collection.
		/// </summary>
		/// <param name="panel">The control to add.</param>
		/// <param name="notify">True if the PropChange event should be fired.</param>
		/// <returns>The zero-based index of the added control.</returns>
		protected int AddHelper( UltraStatusPanel panel, bool notify )
		{
			// Set the new index to the end of the list
			//
			int newIndex = this.Count;

			// Call the overloaded AddHelper method.
			//
			return this.AddHelper( panel, notify, newIndex );
		}

		#endregion //AddHelper overload 1

		#region AddHelper overload 2
		/// <summary>
		/// Adds a control to the collection at the specified index.
		/// </summary>
		/// <param name="panel">The control to add.</param>
		/// <param name="notify">True if the PropChange event should be fired.</param>
		/// <param name="newIndex">The zero-based index where the new item will be added.</param>
		/// <returns>The zero-based index of the added control.</returns>
		protected int AddHelper( UltraStatusPanel panel, bool notify, int newIndex )
		{
			// Is the control null
			//
			if ( null == panel )
				throw new ArgumentNullException( SR.GetString("LE_V2_Exception_18") );

			// Is the new index within the bounds of the list
			//
			if ( newIndex < 0 || newIndex > this.Count )
				throw new ArgumentOutOfRangeException();

			// Check to see if the item is already in the list and we have a unique key 
			//
			if ( this.Contains( panel ) )
				return this.IndexOf( panel );			

			// Special case for when the UltraStatusBar is initializing
			//
			string panelKey = panel != null ? panel.Key : null;
			if(!String.IsNullOrEmpty(panelKey) && this.owningControl != null && this.owningControl.Initializing)
			{
				int index = this.IndexOf(panel.Key);
				bool inherit = index >= 0 && this[index].Inherited;
				if (inherit)
				{
					// return the index.
					return index;
				}
			}
			
			// Check to see if the panel is already associated with another StatusBar 
			//
			if ( panel.UltraStatusBar != null && 
				 panel.UltraStatusBar != this.owningControl )
				throw new NotSupportedException( SR.GetString( "LE_V2_Exception_19") );

			// Check for existance of a key as well
			//
            this.ValidateKeyDoesNotExist( panel.Key );
			
			// Add the panel to the collection
			//
			base.InternalInsert( newIndex, panel );
			panel.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// Pass the UltraStatusBar as the parent so it can clear the cache
			// off it as the list of cotrols has changed.
			//
			panel.InitControl( this.owningControl );

			// if notify is true then fire the accessibility notifications
			//
			if ( notify )
			{
				this.owningControl.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder );			
				this.NotifyPropChange( StatusBarPropertyIds.Panel );
			}

			return newIndex;
		}

		#endregion //AddHelper overload 2

		#endregion //Add

		#region Insert

		/// <summary>
		/// Inserts an element into the collection at the specified index
		/// </summary>
		/// <param name="index">The zero-based index at which to insert the item.</param>
		/// <param name="panel"><see cref="UltraStatusPanel"/> to be inserted.</param>		
		public void Insert(int index, UltraStatusPanel panel)
		{
			this.AddHelper( panel, true, index );
		}
				
		#endregion //Insert

		#region Clear
		
		/// <summary>
		/// Clears the collection.
		/// </summary>
		public void Clear()
		{
			// iterate over all the panels in the collection to remove the control from their parent if they have one
			//
			foreach (UltraStatusPanel panel in this)
			{
				panel.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				panel.UnparentCustomControl();
			}

			base.InternalClear();
			this.owningControl.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder );			
			this.NotifyPropChange( StatusBarPropertyIds.Panel );
		}

		#endregion //Clear

		#region Remove overload 1

		/// <summary>
		/// Removes a control from the collection.
		/// </summary>
		/// <param name="obj">The control to be removed.</param>
		public void Remove( object obj )
		{
			this.Remove ( obj as UltraStatusPanel );			
		}
		#endregion //Remove overload 1

		#region Remove overload 2
		/// <summary>
		/// Removes a panel from the collection.
		/// </summary>
		/// <param name="panel">The panel to be removed.</param>
		public void Remove ( UltraStatusPanel panel ) 
		{
			// Check to make sure the item to be removed is in the list
			//
			if ( !this.Contains( panel ) )
				return;
			
			// Check to see if we have a value passed in.
			//
			if ( null == panel )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_20" ) );
			
			// Unhook the PropChangeHandler
			//
			panel.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			panel.UnparentCustomControl();

			base.InternalRemove( panel );
			
			// Fire notification that the control has been removed
			//
			this.owningControl.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder );			
			this.NotifyPropChange( StatusBarPropertyIds.Panel );
		}
		#endregion //Remove overload 2

		#region RemoveAt

		/// <summary>
		/// Removes an element from the collection at the specified index
		/// </summary>
		/// <param name="index">The zero-based index from which to remove the item.</param>
		public void RemoveAt( int index )
		{
			// Grab the panel based on the specified index
			//
			UltraStatusPanel statusPanel = this[ index ];

			// Check to see if we have a value passed in
			//
			if ( null == statusPanel )
				throw new ArgumentOutOfRangeException();

			// Unhook the PropChangeHandler
			//
			statusPanel.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			statusPanel.UnparentCustomControl();

			// Remove the panel
			//
			base.InternalRemoveAt( index );

			// Fire notification that the control has been removed
			//
			this.owningControl.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder );			
			this.NotifyPropChange( StatusBarPropertyIds.Panel );
		}
		
		#endregion //RemoveAt

		#region IList.Insert implementation
		void IList.Insert(int index, object obj)
		{			
			this.AddHelper( obj as UltraStatusPanel, true, index );
		}
		#endregion // IList.Insert implementation
		
		#region AddRange

		/// <summary>
		/// Adds the panels in the specified array to the collection.
		/// </summary>
		/// <param name="panels">The panels to add.</param>
		public void AddRange( UltraStatusPanel[] panels )
		{
            if (panels == null)
                throw new ArgumentNullException();

            // Iterate over the array of new items add each of them
            // to ourselves
            // 
            for (int i = 0; i < panels.Length; i++)
			{
				UltraStatusPanel panel = panels[i];

				if (panel != null && panel.Disposed == false)
					this.AddHelper( panel, false );
			}
		
			this.owningControl.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder );			
			this.NotifyPropChange( StatusBarPropertyIds.Panel );
		}

		#endregion //AddRange

		#region GetEnumerator

		public new PanelsEnumerator GetEnumerator()
		{
			return new PanelsEnumerator ( this );
		}
		#endregion //GetEnumerator
	
		#region IList.Contains Implementation
		bool IList.Contains(object e)
		{
			return Contains (e);
		}
		#endregion // IList.Contains Implementation

	}

	/// <summary>
	/// An enumerator that can be used to iterate through a <see cref="UltraStatusPanelsCollection"/>. 
	/// </summary>
	public class PanelsEnumerator : DisposableObjectEnumeratorBase
	{  
		#region Constructor

		internal PanelsEnumerator ( UltraStatusPanelsCollection panels ) : base ( panels ) 
		{			
		}		
		#endregion //Constructor
		#region Current

		/// <summary>
		/// Gets the current element in the collection.
		/// </summary>
		public UltraStatusPanel Current
		{
			get
			{
				return (UltraStatusPanel) ((System.Collections.IEnumerator)this).Current;
			}
		}
		#endregion
	}

}
