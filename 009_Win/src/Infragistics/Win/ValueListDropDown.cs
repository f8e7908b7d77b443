using Infragistics.Shared;
using Infragistics.Win;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.Layout;
using Infragistics.Shared.Serialization;
namespace Infragistics.Win
{
	#region ValueListDropDown Class

	/// <summary>
	/// A class that forms the UI for a ValueList and that 
	/// is normally displayed in a dropdown window.
	/// </summary>
	/// <remarks>
	/// <p>This class forms the UI for a <see cref="ValueList"/>
	/// and by default is displayed in a dropdown
	/// window. This user interface class is tied to
	/// a specific <see cref="ValueList"/> instance
	/// (via the <see cref="ValueList"/> property).</p>
	/// </remarks>
	/// <seealso cref="ValueList"/>
	/// <seealso cref="ValueListDropDownStates"/>
	/// <seealso cref="ValueListDropDownAction"/>
	[ToolboxItem(false)]
	internal class ValueListDropDown : Infragistics.Win.UltraControlBase
	{
		#region Constants

		private const string BoldTagOpen = "<b>";
		private const string BoldTagClose = "</b>";

		#endregion Constants

		#region Member Variables

		private ValueList valueList;
		private ValueListDropDownUIElement mainElement;

		// Member variables to store our container elements
		private ValueListDropDownScrollManager scrollManager;
		private int selectedIndex;

		// Delegate for CloseUp event the dropdown manager will fire.
		//
		private EventHandler dropDownManagerCloseUpEventHandler;

		// Appearance class for additional appearance properties.
		//
		private ValueListDropDownAppearanceManager appearanceManager;

		// Member variables to store state flags
		private int highlightItemIndex;			// If this is -1, NO item is highlighted
		private ValueListItemUIElement lastMouseDownItemElement;
		private bool mouseHasEnteredControl;	// User Movement is captured

		// Most recently used (MRU) items
		//
		private System.Collections.Generic.List<ValueListItem> mruItems;

		// List of the items that are owned by this drop down
		// It consists of MRU items and the ValueList's items.
		//
		private ValueListDropDownItemsCollection allItems;

		private bool isInOnCloseUp;

		// Flag indicating whether we are in the process of showing the
		// dropdown for the first time. This affects the appearance of
		// the checkmark on the rows.
		//
		private bool isDroppingDown;

		// Transparent color to use for images
		//
		private Color imageTransparentColor = Color.Transparent;

		// Timer member variable
		//
		private System.Windows.Forms.Timer autoCloseUpTimer;

		// FilteredValueListDropDownItemsCollection member variable.
		// 
		private FilteredValueListDropDownItemsCollection filteredItems;

		// When the dropdown's overflow list is closed, we need to know the edit rect 
		// so we can position it right when it's reopened.
		// 
		private Rectangle lastEditRectLocation = Rectangle.Empty;

		// Keeps track of the mouse down state. This is necessary in cases when the 
		// dropdown is frozen. While frozen, the mouse_up doesn't get called and therefore
		// we don't know the state of the mouse down, we need that to decide whether or not we
		// need to close up on mouse up or whether the mouse down was on the checkbox and we shouldn't
		// auto close the dropdown on mouse up.
		// 
		private bool lastMouseDownWasOnCheckBox;

		// Cached selection information of the items used to format the filtered item text.
		// 
		private Dictionary<ValueListItem, AutoSuggestFilterModeInfo> cachedTextSelections;

		// The tool strip overflow whose Closing event is being handled.
		// 
		private ToolStripOverflow toolStripOverflow;

		#endregion Member Variables

		#region Nested Types

		// Delegate type for the Invoke used to delay the dropping down of the drop down.
		// 
		private delegate bool DelayedDoDropDownHandler( Rectangle editRect, int index );

		/// <summary>
		/// CheckBox information class created per each drop down control.
		/// </summary>
		internal class CheckBoxInfo
		{
			internal CheckStyle Style;
			internal ItemCheckArea ItemCheckArea;
			internal Size Size = Size.Empty;
			internal ContentAlignment Alignment = ContentAlignment.MiddleLeft;

			private Margins padding;

			internal CheckBoxInfo( Size size, ValueList valueList, ItemCheckArea itemCheckArea )
			{
				this.Size = size;
				this.Style = valueList.CheckBoxStyle;
				this.Alignment = valueList.CheckBoxAlignment;

				this.ItemCheckArea = itemCheckArea;
			}

			#region Padding

			public Margins Padding
			{
				get
				{
					if ( null == this.padding )
					{
						this.padding = new Margins( 1, 1, 1, 1, false );

						switch ( this.Alignment )
						{
							case ContentAlignment.TopLeft:
							case ContentAlignment.MiddleLeft:
							case ContentAlignment.BottomLeft:
							case ContentAlignment.MiddleCenter:
								padding.Right = 2;
								break;
							case ContentAlignment.TopCenter:
							case ContentAlignment.BottomCenter:
								break;
							case ContentAlignment.TopRight:
							case ContentAlignment.MiddleRight:
							case ContentAlignment.BottomRight:
								padding.Left = 2;
								break;
						}
					}

					return this.padding;
				}
			}

			#endregion // Padding
		}

		#endregion Nested Types

		#region Constructor

		/// <summary>
		/// Initializes a new instance of a ValueListDropDown object instance.
		/// </summary>
		/// <param name="valueList">The <see cref="ValueList"/> to associate the ValueListDropDown with</param>
		public ValueListDropDown( ValueList valueList )
		{
			// Initialize variables
			//
			this.selectedIndex = -1;
			this.highlightItemIndex = -1;
			this.lastEditRectLocation = Rectangle.Empty;

			if ( valueList == null )
				throw new ArgumentNullException("valueList");

			// Set member variables
			this.valueList = valueList;
			this.valueList.ListChanged += new ValueListChangedEventHandler( this.ValueList_ListChanged );

			// Get the notification whenever the appearance on the ValueList changes so we can 
			// dirty the UI.
			// 
			this.valueList.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.ValueList_SubObjectPropChanged );
		}

		#endregion // Constructor

		#region Properties

		#region Public Properties

		#region AppearanceManager

		/// <summary>
		/// Internal appearance manager.
		/// </summary>
		internal ValueListDropDownAppearanceManager AppearanceManager
		{
			get
			{
				if ( null == this.appearanceManager )
					this.appearanceManager = new ValueListDropDownAppearanceManager( this );
				return this.appearanceManager;
			}
		}

		#endregion AppearanceManager

		#region ControlUIElement

		/// <summary>
		/// Gets the control's main UIElement that was set during Control.OnCreateControl. The element is also passed back as the single visible element in the VisibleElements collection. 
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get 
			{
				if (this.mainElement == null)
				{
					IUltraControl owningControl = 
						null == this.ValueListOwner ? null : this.ValueListOwner.UltraControl;

					this.mainElement = new ValueListDropDownUIElement( this, 
						new ValueListDropDownUltraControl( this, owningControl ) );
				}

				return this.mainElement; 
			}
		}

		#endregion // ControlUIElement

		#region CurrentState

		/// <summary>
		/// Indicates the drop down's current state.
		/// </summary>
		public ValueListDropDownStates CurrentState
		{
			get
			{
				ValueListDropDownStates state = ValueListDropDownStates.None;

				int selectedIndex = this.SelectedIndex;
				int count = this.ValueListItems.Count;

				if ( selectedIndex != -1 )
					state |= ValueListDropDownStates.HasSelectedItem;

				if ( selectedIndex == 0 )
					state |= ValueListDropDownStates.FirstItemIsSelected;

				if ( selectedIndex == count - 1 )
					state |= ValueListDropDownStates.LastItemIsSelected;

				if ( this.IsDroppedDown )
				{
					state |= ValueListDropDownStates.IsDroppedDown;

					if ( null != this.valueList && null != this.valueList.CheckBoxInfo
						&& CheckStyle.None != this.valueList.CheckBoxInfo.Style
						&& !this.valueList.CheckBoxInfo.Size.IsEmpty )
						state |= ValueListDropDownStates.HasCheckBoxes;
				}

				return state;
			}
		}

		#endregion // CurrentState

		#region DropDownManagerCloseUpEventHandler

		/// <summary>
		/// Handler for UltraPopupControlContainer closeup.
		/// </summary>
		private EventHandler DropDownManagerCloseUpEventHandler
		{
			get
			{
				if ( null == this.dropDownManagerCloseUpEventHandler )
					this.dropDownManagerCloseUpEventHandler = new EventHandler( this.OnDropDownManagerCloseUp );
				return this.dropDownManagerCloseUpEventHandler;
			}
		}

		#endregion // DropDownManagerCloseUpEventHandler

		#region HasMRUItems

		/// <summary>
		/// Returns true if there is at least one MRU item.
		/// </summary>
		public bool HasMRUItems
		{
			get
			{
				return this.MRUItems.Count > 0;
			}
		}

		#endregion // HasMRUItems

		#region HighlightItemIndex

		internal int HighlightItemIndex
		{
			get
			{
				return highlightItemIndex;
			}
			set
			{
				highlightItemIndex = value;

				// Notify assistive objects.
				//
				int index = highlightItemIndex - this.ScrollManager.ScrollPosition;
				this.AccessibilityNotifyClients( AccessibleEvents.Focus, index );
				this.AccessibilityNotifyClients( AccessibleEvents.Selection, index );
			}
		}
		
		#endregion // HighlightItemIndex

		#region InitialHighlightItemIndex

		internal int InitialHighlightItemIndex
		{
			get
			{
				int selIndex = this.SelectedIndex;

				if ( selIndex < 0 || ! this.HasMRUItems )
					return selIndex;

				ValueListItem selItem = this.ValueListItems[ selIndex ];
				System.Collections.Generic.List<ValueListItem> mru = this.MRUItems;

				int newHighlightedItemIndex = -1;
				bool mruItemNotAvailable = ! this.IsMRUItemVisible( selItem, 0, out newHighlightedItemIndex );

				return mruItemNotAvailable ? selIndex + mru.Count: newHighlightedItemIndex;
			}
		}

		#endregion // InitialHighlightItemIndex

		#region IsDroppedDown

		/// <summary>
		/// True if the dropdown (aka popup) is visible.
		/// </summary>
		public bool IsDroppedDown
		{
			get
			{
				IValueListOwner owner = this.ValueListOwner;
				Control ctrl = null == owner ? null : owner.Control;
				if ( this.isInOnCloseUp )
					return false;
				if ( this != DropDownManager.GetCurrentDropDownControl( ctrl ) )
					return false;
				if ( null != ctrl )
					return DropDownManager.IsDroppedDown(ctrl);
				else return false;
			}
		}

		#endregion // IsDroppedDown

		#region Items

		/// <summary>
		/// Returns a collection of all valuelist items. The collection can consist
		/// of MRU items and ValueList's items.
		/// </summary>
		internal ValueListDropDownItemsCollection Items
		{
			get
			{
				FilteredValueListDropDownItemsCollection filteredItemsColl = this.FilteredItems;
				if ( filteredItemsColl.IsFiltered )
					return this.filteredItems;

				if ( null == this.allItems )
					this.allItems = new ValueListDropDownItemsCollection( this );
				return this.allItems;
			}
		}

		#endregion // Items

		#region LastMouseDownItemElement

		internal ValueListItemUIElement LastMouseDownItemElement
		{
			get
			{
				return lastMouseDownItemElement;
			}
			set
			{
				lastMouseDownItemElement = value;
			}
		}

		#endregion // LastMouseDownItemElement

		#region LastMouseDownWasOnCheckBox

		internal bool LastMouseDownWasOnCheckBox
		{
			get
			{
				return this.lastMouseDownWasOnCheckBox;
			}
			set
			{
				this.lastMouseDownWasOnCheckBox = value;
			}
		}

		#endregion // LastMouseDownWasOnCheckBox

		#region MaxDropDownItems

		public int MaxDropDownItems
		{
			get
			{
				return this.valueList.MaxDropDownItems;
			}
		}

		#endregion // MaxDropDownItems

		#region MouseHasEnteredControl

		internal bool MouseHasEnteredControl
		{
			get
			{
				return this.mouseHasEnteredControl;
			}
		}

		#endregion // MouseHasEnteredControl

		#region MRUItems

		/// <summary>
		/// List of MRU items in the same order as that of the MRU list. Items in
		/// the MRU list that don't exist in the ValueListItems are not added to
		/// this list.
		/// </summary>
		internal System.Collections.Generic.List<ValueListItem> MRUItems
		{
			get
			{
				if ( null == this.mruItems )
					this.mruItems = new List<ValueListItem>(0);

				IMRUListProvider mruListProvider = this.valueList.MRUListProvider;

				if ( this.mruItems.Count == 0 )
				{
					if ( null == mruListProvider ||
						! mruListProvider.SupportsMRUList ||
						0 == mruListProvider.MaxItems )
						return this.mruItems;

					System.Collections.ArrayList mruList = mruListProvider.MRUList;

					for ( int i = 0; i < mruList.Count; i++ )
					{
						object dataValue = mruList[i];
						int tmpIndex = -1;
						ValueListItem item = this.ValueListItems.GetItemFromDataValue( 
							ref tmpIndex, dataValue );

						if ( null != item )
							this.mruItems.Add( item );
					}
				}

				return this.mruItems;
			}
		}

		#endregion // MRUItems

		#region ScrollManager

		internal ValueListDropDownScrollManager ScrollManager
		{
			get
			{
				if (this.scrollManager == null)
				{
					this.scrollManager = new ValueListDropDownScrollManager(this);
				}

				return this.scrollManager;
			}
		}

		#endregion // ScrollManager

		#region SelectedIndex

		/// <summary>
		/// Returns/sets the selected index. -1 is returned if nothing is selected.
		/// </summary>
		public int SelectedIndex
		{
			get
			{
				this.VerifySelectedIndex( ref this.selectedIndex );
				return this.selectedIndex;
			}
			set
			{
				this.SetSelectedIndexHelper( value, true );
			}
		}

		private void SetSelectedIndexHelper( int value, bool bringIntoView )
		{
			if ( value != this.selectedIndex )
			{
				int itemCount = this.ValueListItems.Count;

				if ( value != -1 && value >= itemCount )
					throw new IndexOutOfRangeException( );

				this.selectedIndex = value;

				if ( bringIntoView )
				{
					this.ScrollManager.SetScrollPosition( this.selectedIndex );
					this.Refresh( );
				}

				this.OnSelectedIndexChanged( );
			}
		}

		internal void InitializeSelectedIndex( int value )
		{
			this.selectedIndex = value;
		}

		#endregion // SelectedIndex

		#region SelectedItem

		public ValueListItem SelectedItem
		{
			get
			{
				int index = this.SelectedIndex;

				if ( -1 == index )
					return null;
				return this.ValueListItems[ index ];
			}
			set
			{
				int index = this.ValueListItems.IndexOf( value );
				if ( index >= 0 )
					this.SelectedIndex = index;
			}
		}

		#endregion // SelectedItem
		
		#region Text

		public override string Text
		{
			get
			{
				int index = this.SelectedIndex;
				
				if ( index < 0 )
					return string.Empty;

				return this.ValueListItems[index].DisplayString;
			}
			set
			{
				IValueList valueList = this.ValueList;
				int index = this.SelectedIndex;

				object val = valueList.GetValue( value,	ref index );

				if ( null == val )
					index = -1;

				this.SelectedIndex = index;
			}
		}

		#endregion Text

		#region UIElement

		/// <summary>
		/// Gets the object's UIElement that was set during Control.OnCreateControl. 
		/// </summary>
		public ValueListDropDownUIElement UIElement { get { return this.ControlUIElement as ValueListDropDownUIElement; } }

		#endregion UIElement

		#region Value

		public object Value
		{
			get
			{
				int index = this.SelectedIndex;
				
				if ( index < 0 )
					return null;

				return this.ValueListItems[index].DataValue;
			}
			set
			{
				IValueList valueList = this.ValueList;
				int index = this.SelectedIndex;

				string text = valueList.GetText( value,	ref index );

				if ( null == text )
					index = -1;

				this.SelectedIndex = index;
			}
		}

		#endregion // Value

		#region ValueList

		public ValueList ValueList
		{
			get
			{
				return this.valueList;
			}
		}

		#endregion // ValueList

		#region ValueListItems

		/// <summary>
		/// Returns the item collection of the ValueList.
		/// </summary>
		public ValueListItemsCollection ValueListItems
		{
			get
			{
				return this.ValueList.ValueListItems;
			}
		}

		#endregion ValueListItems

		#endregion // Public Properties

		#region Friendly Properties

		#region ValueListOwner

		internal IValueListOwner ValueListOwner
		{
			get
			{
				return this.ValueList.Owner;
			}
		}

		#endregion // ValueListOwner

		#region ImageTransparentColor

		internal Color ImageTransparentColor
		{
			get
			{
				return this.imageTransparentColor;
			}
		}

		#endregion // ImageTransparentColor

		#endregion // Friendly Properties

		#endregion // Properties
		
		#region Methods

		#region Public Methods

		#region BringItemIntoView

		/// <summary>
		/// Brings the item at the specified index
		/// into view. If the item is already in view,
		/// no scrolling is performed.
		/// </summary>
		/// <param name="index">The index of the item in the combined list.</param>
		/// <param name="keyAction">Value that ensures the item is not obscured</param>
		/// <remarks>
		/// <p>Brings the item at the specified item <paramref name="index"/>
		/// into view, scrolling the drop down list to 
		/// do so if needed. If the item is already within
		/// the viewable area of the drop down list, no
		/// scrolling is performed. <br></br>
		/// The <paramref name="keyAction"/> parameter 
		/// prevents the item from being obscured 
		/// by the bottom of the list.
		/// </p>
		/// </remarks>
		public void BringItemIntoView( int index, ValueListDropDownAction keyAction )
		{
			if ( this.IsItemInView( index ) )
				return;

			int scrollToItemIndex = index;

			// Ensure that the item is not obscured by the bottom of the list
			//
			if ( keyAction == ValueListDropDownAction.SelectNextItem ||
				 keyAction == ValueListDropDownAction.PageDown )
			{
				int totalHeight = 0;

				ValueListDropDownItemsCollection items = this.Items;
				ValueListItemMetrics itemMetrics = this.valueList.ItemMetrics;

				// Scan backwards from the item to find the first item that needs to be
				// scrolled to the top so the item is fully visible.
				//
				int viewAreaHeight = this.UIElement.RectInsideBorders.Height ;
				Size itemAreaSize = ValueListItemMetrics.GetItemAreaSize( this );

				for ( ; scrollToItemIndex >= 0; scrollToItemIndex-- )
				{
					ValueListItem item = items[scrollToItemIndex];
					Size itemSize = itemMetrics.GetItemSize( item, scrollToItemIndex );
					
					// Limit the item height to the item area height so that in case of too large
					// an item height, it doesn't throw off the total height calculated.
					// 
					itemSize.Height = System.Math.Min( itemSize.Height,  itemAreaSize.Height );
					totalHeight += itemSize.Height;

					if ( totalHeight >= viewAreaHeight )
					{
						if ( totalHeight > viewAreaHeight )
							scrollToItemIndex++;
						
						break;
					}
				}
			}

			this.ScrollManager.SetScrollPosition(  scrollToItemIndex );
			this.UIElement.DirtyChildElements();
		}

		#endregion // BringItemIntoView

		#region DoCloseUp

		/// <summary>
		/// Closes up the drop down.
		/// </summary>
		public void DoCloseUp( )
		{
			this.DoCloseUp( false );
		}

		/// <summary>
		/// Closes up the drop down.
		/// </summary>
		/// <param name="closeDropDownManager">
		/// Indicates whether or not close down the drop down manager popup.
		/// </param>
		public void DoCloseUp( bool closeDropDownManager )
		{
			this.OnCloseUp( closeDropDownManager );
		}

		#endregion // DoCloseUp

		#region DoDropDown

		/// <summary>
		/// Drops down the drop down below the specified edit rectangle.
		/// </summary>
		/// <param name="editRect">The rectangle of the edit portion.</param>
		/// <param name="index">The index of the item to select.</param>
		/// <returns>True if the drop down is visible.</returns>
		public bool DoDropDown( Rectangle editRect, int index )
		{
			// Close the overflow control if it's up.
			// 
			if ( null != this.toolStripOverflow )
				this.AttachToolStripOverflow( this.toolStripOverflow, false );

			// Check if the parent control is within the overflow control. We need to handle the ToolStripOverflow
			// Closing event to prevent the overflow from closing when the user clicks inside of the drop down.
			// 
			Control parentControl = null == this.ValueListOwner ? null : this.ValueListOwner.Control;
			if ( null != parentControl )
			{
				ToolStripOverflow parentControlOverflow = Utilities.GetParent( parentControl ) as ToolStripOverflow;
				if ( null != parentControlOverflow )
					this.AttachToolStripOverflow( parentControlOverflow, true );
			}

			this.lastEditRectLocation = editRect;

			return this.ShowHelper( editRect, index, true );
		}

		private void AttachToolStripOverflow( ToolStripOverflow overflow, bool attach )
		{
			if ( null == overflow )
				return;

			if ( attach )
				this.toolStripOverflow = overflow;

			if ( null != this.toolStripOverflow )
			{
				this.toolStripOverflow.Closing -= new ToolStripDropDownClosingEventHandler( this.ToolStripOverflow_Closing );
			
				if ( attach )
					this.toolStripOverflow.Closing += new ToolStripDropDownClosingEventHandler( this.ToolStripOverflow_Closing );
			} 
			
			if ( ! attach )
				this.toolStripOverflow = null;
		}

		// Prevent the ToolStripOverflow from closing in the event that the focused control is within it.
		// When the user presses down arrow key the drop down gets dropped down and when up and down 
		// keys are used to go through items, the drop down gets closed up and the next item is 
		// immediately selected to provide for combo box like behavior. We then need to reopen the 
		// drop down so user can see the list.
		// 
		private void ToolStripOverflow_Closing( object sender, ToolStripDropDownClosingEventArgs e )
		{
			if ( this.IsDisposed )
			{
				if ( null != this.toolStripOverflow )
					this.AttachToolStripOverflow( this.toolStripOverflow, false );
				return;
			}

			if ( null != this.toolStripOverflow && this.toolStripOverflow != sender )
				this.AttachToolStripOverflow( this.toolStripOverflow, false );

			if ( null != this.toolStripOverflow && sender == this.toolStripOverflow
				&& null != this.ValueListOwner && null != this.ValueListOwner.Control
				&& Utilities.GetParent( this.ValueListOwner.Control ) == this.toolStripOverflow
				// Only prevent closing it if it's being done because the user clicked outside 
				// of the overflow. Otherwise we want to let it close because of other reasons
				// such as tabbing out etc...
				// 
				&& e.CloseReason == ToolStripDropDownCloseReason.AppClicked
				&& this.ValueListOwner.Control.ContainsFocus )
				e.Cancel = true;
		}

		private bool ShowHelper( Rectangle editRect, int index, bool isDroppingDown )
		{
			if ( isDroppingDown && this.IsDroppedDown )
				return true;

			if ( this.isInOnCloseUp )
			{
				// Delay opening the drop down until the closing up has been processed.
				// 
				this.DelayedDoDropDown( editRect, index );
				return true;
			}

			IValueListOwner owner = this.ValueListOwner;
			if ( null == owner )
			{
				Debug.Assert( false, "No owner !" );
				return false;
			}

			this.selectedIndex	= index;
			this.VerifySelectedIndex( ref this.selectedIndex	);

			if ( isDroppingDown )
				this.Initialize();
			
			Control ownerControl = owner.Control;

			Size szOnEntry		= GetDropDownSize( editRect, true, true );
			Point locOnEntry	= GetDropDownLocation( editRect, szOnEntry );

			EventHandler closeUpHandler = this.DropDownManagerCloseUpEventHandler;

			Corners roundedCorners = Corners.None;
			if ( owner.DisplayStyle == EmbeddableElementDisplayStyle.Office2007
				|| owner.DisplayStyle == EmbeddableElementDisplayStyle.ScenicRibbon )
				roundedCorners = Corners.All;

			bool dropDownIsVisible = false;
			if ( isDroppingDown )
			{
				try
				{
					// The flag is true only during the time ValueListDropDown is actually
					// dropping down. 
					this.isDroppingDown = true;

					DropDownManagerParameters dropDownParams = new DropDownManagerParameters(
						ownerControl, this, null, closeUpHandler, editRect, 
						szOnEntry, locOnEntry, false );

					dropDownParams.RoundedCorners = roundedCorners;

					// Pass in ValueList as the DropDownResizeHandleOwner to track the resizing.
					// 
					dropDownParams.DropDownResizeHandleOwner = this.ValueList;

					DropDownManager.DropDown( dropDownParams );
				}
				finally
				{
					// DropDown flag should be true ONLY when the dropdown is actually dropping down
					// and not when its being resized or anything else. 
					this.isDroppingDown = false;
				}
				
				dropDownIsVisible = DropDownManager.IsDroppedDown( ownerControl );

				// Request for capture when dropped down so we know the mouse down outside
				// the combo in which case we need to close up the combo.
				//
				if ( dropDownIsVisible && ! this.Capture && 
                    Control.MouseButtons == MouseButtons.Left  )
					Utilities.SetControlCapture(this, true );
			}
			else
			{
				Rectangle finalBounds = new Rectangle( locOnEntry, szOnEntry );
				DropDownManager.ResetDropDownPositionAndSize( ownerControl, finalBounds, editRect );
			}

			if ( this.Height < szOnEntry.Height )
				this.ScrollManager.IsDirty = true;

			// Create the timer only in case of dropping down.
			// 
			if ( isDroppingDown )
				this.CreateAutoCloseUpTimer( true );

			return isDroppingDown ? dropDownIsVisible : true;
		}

		// Helper method for delaying the dropping down.
		// 
		private void DelayedDoDropDown( Rectangle editRect, int index )
		{
			try
			{
				this.mouseHasEnteredControl = true;

				DelayedDoDropDownHandler handler = new DelayedDoDropDownHandler( this.DoDropDown );
				this.BeginInvoke( handler, new object[] { editRect, index } );
			}
			catch
			{
				// ignore
			}
		}

		#endregion // DoDropDown

		#region GetDropDownLocation

		internal Point GetDropDownLocation(Rectangle editRect, Size dropdownSize)
		{
			DropDownListAlignment alignment = this.valueList.DropDownListAlignment;	
			int left			 = editRect.Left;
			int editWidth		 = editRect.Width; // UltraCombo width or partial UltraGrid column width (regardless of dropdown height)
			int dropDownWidth	 = dropdownSize.Width;

			switch(alignment)
			{
				case DropDownListAlignment.Right:
					left = editRect.Right - dropdownSize.Width;
					break;

				case DropDownListAlignment.Center:
					int halfDif = 0, sign = 0;
					if(dropDownWidth > editWidth)
					{
						halfDif = (( dropDownWidth - editWidth ) / 2);
						sign	= -1;
					}
					else if(dropDownWidth < editWidth )
					{
						halfDif = (( editWidth - dropDownWidth ) / 2);
						sign	=  1;
					}
					left = editRect.Left + halfDif * sign;

					break;
			}
			
			return new Point(left, editRect.Bottom );
		}

		#endregion // GetDropDownLocation
	
		#region GetDropDownSize

		internal Size GetDropDownSize(Rectangle editRect, bool includeBorderWidth, bool includeBorderHeight)
		{
			int width  = 0;
			int height = 0;            

			// Start with the size of the borders
			//
			Size borderSize = ValueListItemMetrics.GetBorderSize( this );
			int borderWidth = borderSize.Width;
			int borderHeight = borderSize.Height;

			// Get item height
			//
			int itemHeight = this.GetItemHeight();
			
			int maxLinesVisible = this.valueList.MaxDropDownItems;
			int actualItems = this.Items.Count;

			// set the number of items that we will show (based on total items and MaxDropDownItems)
			// 
			actualItems	= Math.Min( actualItems, maxLinesVisible );

			// increment the height based on the height of the text and the number of items
			//
			height = actualItems * itemHeight;

			if ( includeBorderHeight )
				height += borderHeight;

			// Add the mru divider height.
			//
			int mruDividerHeight = ValueListItemMetrics.GetMruDividerHeight( this );
			height += mruDividerHeight;

			// Determine the width of the drop down list based on:
			// 1. DropDownListWidth: overrides everything; if it is a positive number, that
			//      is assumed to be the width
			// 2. DropDownListWidth equal to 0: use width of the editRect
			// 3. DropDownListWidth is less than zero: default, auto-expand

			int ddListWidth = valueList.DropDownListWidth;
			int ddListMinWidth = valueList.DropDownListMinWidth;

			if ( ddListWidth > 0 ) 
			{
				width = ddListWidth;
			}
			else if ( ddListWidth == 0 ) 
			{
				width = editRect.Width;
			} 
			else if ( ddListWidth < 0 ) 
			{
				Size itemExtent = ScrollManager.ScrollExtent;
				width = itemExtent.Width;

				if (ScrollManager.NeedsVerticalScrollbar(height)) 
				{
					width += System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
				}

				// make our width at least the width of the editRect
				//
				width = Math.Max( editRect.Width, width );
			}


			if ( ddListMinWidth > 0 ) 
			{
				width = Math.Max( width, ddListMinWidth );
			}

			// Finally, add the width of the borders of the dropdown
			// 
			if ( includeBorderWidth )
				width += borderWidth;

			return new Size( width, height );
		}

		#endregion // GetDropDownSize

		#region GetItemHeight

		internal int GetItemHeight()
		{
			// Let our "owner" override the height calculation
			//
			if ( this.valueList.DrawMode == System.Windows.Forms.DrawMode.OwnerDrawVariable )
			{
				bool isOwnerDrawn;
				int ownerDrawItemHeight;
				this.valueList.ItemMetrics.GetItemHeightInfo( out isOwnerDrawn, out ownerDrawItemHeight );

				if ( isOwnerDrawn )
					return ownerDrawItemHeight;
			}

			// Calculate the item height based on the text size and buffering:
			//
			int minHeight	= this.Font.Height;
			Size size;
			
			// Wrap the graphics around a try catch statement because CreateGraphics
			// may fail.
			// 
			try
			{
				using ( Graphics g = this.CreateGraphics() )
				{
					// Use the MeasureString methods in DrawUtility that use flags according to
					// whether user has overridden the default draw filter of the owner.
					//
					size = Size.Ceiling( DrawUtility.MeasureString( g,
						"Wj",
						this.Font, DrawUtility.GetGdiDrawStringFlags( this.valueList.Owner ) ) );

					minHeight = size.Height;
				}
			}
			catch
			{
				// ignore
			}
			

			int itemHeight = this.valueList.ItemHeight;			
			if ( 0 >= itemHeight )
				return minHeight;

			return itemHeight;
		}

		#endregion // GetItemHeight

		#region Initialize
		
		private void Initialize()
		{
			if (null != this.mruItems)
				this.mruItems.Clear();

			// Clear the lastMouseDown variable.
			//
			this.lastMouseDownItemElement = null;

			this.highlightItemIndex = this.InitialHighlightItemIndex;

			// Scroll the highlighted item into view.
			//
			this.ScrollManager.SetScrollPosition( highlightItemIndex );

			// mouse movement is not captured
			//
			this.mouseHasEnteredControl	= false;

			this.lastMouseDownWasOnCheckBox = false;
			
			// force this flag to be true because we'll be drawing the DD differently
			//
			this.ScrollManager.IsDirty	= true;
			
			// This should alway be true
			//
			IValueListOwner owner = this.ValueListOwner;

            if (null != owner)
            {
                // Set the parent as the control that dropped it down
                // Other effects: needed to compare colors, etc. 
                // This must happen before we attempt to reference WindowsRoot, etc.
                //
                Parent = owner.Control;
            }

			if ( null != owner )
			{
				// Set the font. Needed to calculate the preferred height etc..
				//
				AppearanceData appData = new AppearanceData();

				AppearancePropFlags flags = AppearancePropFlags.FontData;
				owner.ResolveValueListAppearance(ref appData, flags);
				
				
				SetFont( ref appData );

				this.ScrollManager.ScrollBarLook = owner.ScrollBarLook;

				// Also set the view style on the scrollbar.
				// 
				this.ScrollManager.ViewStyle = owner.ScrollBarViewStyle;
				
				// Both, combo and dropdown should be using the color key defined
				// on AP appearance.
				// 
				EmbeddableEditorBase editor = owner as EmbeddableEditorBase;
				if ( null != editor )
				{
					EmbeddableUIElementBase ui = editor.ElementBeingEdited;
					EmbeddableEditorOwnerBase uiOwner = ui == null ? null : ui.Owner;
					object ownerContext = ui == null ? null : ui.OwnerContext;

					// Use the owner of the element being edited to get the image color key
					this.imageTransparentColor = uiOwner != null ? uiOwner.GetImageTransparentColor( ownerContext ) : this.imageTransparentColor;					
				}
			}			
		}
		#endregion // Initialize

		#region InternalOnMouseWheel

		internal void InternalOnMouseWheel( System.Windows.Forms.MouseEventArgs args )
		{
			this.OnMouseWheel( args );
		}

		#endregion // InternalOnMouseWheel

		#region IsItemInView

		/// <summary>
		/// Determines whether the item at the specified index is completely
		/// visible or whether the item is obscured by the bottom of the
		/// drop down list or hidden behind the scroll bar.
		/// </summary>
		/// <param name="index">The index of the item in the combined list.</param>
		/// <returns>true if the item is completely visible</returns>
		public bool IsItemInView( int index )
		{
			int scrollPosition = this.ScrollManager.ScrollPosition;

			// if our index is less than our scroll position, ofcourse its not in view
			//
			if ( index < scrollPosition ) 
				return false;

			// cumulative height of the items as they appear in the drop down list
			// 
			int totalHeight				= 0;

			ValueListDropDownItemsCollection items	= this.Items;
			int itemCount			= items.Count;

			ValueListItemMetrics itemMetrics		= this.valueList.ItemMetrics;
			
			int viewAreaHeight				= this.UIElement.RectInsideBorders.Height;

			// update the offsets
			for ( int i = scrollPosition; i < itemCount; i++ )
			{
				ValueListItem item	   = items[i];
				Size size              = itemMetrics.GetItemSize( item, i );
				totalHeight			  += size.Height;

				// stop searching if we reached the visible bottom of our list
				//
				if ( totalHeight >= viewAreaHeight ) 
					return false;

				// if this is our index, return true
				//
				if ( i == index )
					return true;
			}

			// we shouldn't get here, so return false
			//
			return false;
		}

		#endregion // IsItemInView

		#region IsMRUItemVisible

		/// <summary>
		/// Returns true if the item is an mru item and is currently
		/// visible.
		/// </summary>
		/// <param name="valueListItem">The item to check.</param>
		/// <param name="startIndex">The index in the combined list to start searching at.</param>
		/// <param name="listIndex">Receives the index of the item in the combined list, or -1.</param>
		/// <returns>True if the item is an mru item and is visible in the dropdown.</returns>
		internal bool IsMRUItemVisible( ValueListItem valueListItem, int startIndex, out int listIndex )
		{
			listIndex = -1;
			
			if ( null == valueListItem || ! this.HasMRUItems )
				return false;

			System.Collections.Generic.List<ValueListItem> mru = this.MRUItems;
					
			// Do the ordinal position check also so we don't get index out of range exceptions
			//
			int mruCount = mru.Count;
			if ( startIndex >= mruCount )
				return false;
					
			// Determine if the item is an mru item
			//
			int mruIdx = mru.IndexOf( valueListItem );
			if ( mruIdx < 0 )
				return false;

			ValueListDropDownItemsCollection items	= this.Items;
			ValueListItemMetrics itemMetrics		= this.valueList.ItemMetrics;
			int height = 0;
			Rectangle viewAreaRect = this.UIElement.RectInsideBorders;
			ValueListItem item;
			Size size = new Size( 0, 0 );
	
			// Get the view area size once here instead of getting it inside
			// the for loop further below at each iteration.
			// 
			Size viewAreaSize = viewAreaRect.Size;
			
			for ( int i = startIndex; i < mruCount; i++ )
			{
				item = items[i];
				if ( (object)item == (object)valueListItem )
				{
					listIndex = i;
					return true;
				}

				size		= itemMetrics.GetItemSize( item );
				height		+= size.Height;

				if ( height > viewAreaSize.Height )
					return false;
			}
			
			return false;
		}

		#endregion //IsMRUItemVisible

		#region OnCloseUp

		/// <summary>
		/// Called when the drop down is closed.
		/// </summary>
		protected virtual void OnCloseUp( bool closeDropDownManager )
		{
			// Close the overflow control if it's up.
			// 
			if ( null != this.toolStripOverflow )
				this.AttachToolStripOverflow( this.toolStripOverflow, false );
			
			if ( this.isInOnCloseUp )
				return;
			try
			{
				this.isInOnCloseUp = true;
				IValueListOwner owner = this.ValueListOwner;
				
				if ( null != owner )
				{
					if ( closeDropDownManager )
						DropDownManager.CloseDropDown( owner.Control );

					owner.OnCloseUp();
					
					// Only do the capture release if the drop down is not visible.
					//
					if ( this.IsDroppedDown )
						return;
				}

				// Release the capture
				//
				if ( this.Capture )
					this.UIElement.TerminateCapture( );

				Utilities.SetControlCapture( this, false );

				this.ScrollManager.KillDragScrollTimer( false );
			}
			finally
			{
				// Kill the timer
				//
				this.CreateAutoCloseUpTimer( false );
				this.isInOnCloseUp = false;
			}
		}

		#endregion // OnCloseUp
		
		#region OnDropDownManagerCloseUp

		private void OnDropDownManagerCloseUp( object sender, EventArgs e )
		{
			this.OnCloseUp( false );
		}

		#endregion // OnDropDownManagerCloseUp

		#region EditorTextChangedHelper

		internal void EditorTextChangedHelper(int index)
		{
		}
		
		#endregion // EditorTextChangedHelper


		#region OnMouseEnterElement

		protected override void OnMouseEnterElement( UIElementEventArgs e )
		{
			// mouseHasEnteredControl variable affects the mouse down and mouse moved handling
			// logic. It's set when the drop down drops down, so entering the element while
			// dropping down doesn't set it.
			//
			if ( ! this.isDroppingDown )
				this.mouseHasEnteredControl = true;

			base.OnMouseEnterElement( e );
		}

		#endregion // OnMouseEnterElement

		#region OnMouseDown

		protected override void OnMouseDown( System.Windows.Forms.MouseEventArgs e )
		{
			base.OnMouseDown( e );

			// Close up if the mouse down is outside of the dropdown.
			// 
			UIElement ctrlElement = this.UIElement;
			Rectangle bounds = ctrlElement == null ? new Rectangle(0, 0, this.Size.Width, this.Size.Height) : ctrlElement.Rect;
			if ( !bounds.Contains( e.Location ) )
			{
				IValueList valueList = this.valueList;
				if ( valueList != null )
					valueList.CloseUp();
			}
		}
		
		#endregion // OnMouseDown

		#region OnMouseMove

		protected override void OnMouseMove( System.Windows.Forms.MouseEventArgs e )
		{
			base.OnMouseMove( e );

			if ( this.mouseHasEnteredControl && e.Button == MouseButtons.Left )
			{
				if ( null != this.mainElement )
				{
					UIElement elem = this.mainElement.ElementWithMouseCapture;
				
					if ( null != elem && null != elem.GetAncestor( typeof(ScrollBarUIElement) ) )
					{
						this.ScrollManager.KillDragScrollTimer( false );
						return;
					}
				}

				Point mousePosition = new Point( e.X, e.Y );
				Rectangle uiElemRect = this.UIElement.Rect;

				if ( mousePosition.Y < 0 || mousePosition.Y > uiElemRect.Bottom )
				{
					int mouseDirection   = ( mousePosition.Y >= 0 ) ? 1 : -1;
					int distanceFromDrag = ( mousePosition.Y >= 0 ) ? 
						mousePosition.Y - uiElemRect.Bottom :
						System.Math.Abs( mousePosition.Y );

					this.ScrollManager.OnDragScrollPositionChanged( distanceFromDrag, mouseDirection );
				}
				else
					this.ScrollManager.OnDragScrollPositionChanged( 0, 0 );
			}
			else
				this.ScrollManager.KillDragScrollTimer( false );
		}
		#endregion // OnMouseMove

		#region OnMouseUp

		protected override void OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			// We don't want to process mouse up if there is an active capture in the 
			// dropdown's element tree otherwise the capture will be terminated. The 
			// mouse up needs to be processed by that element.
			// 
			UIElement captureElem = null;
			ControlUIElementBase uiElem = this.ControlUIElement;
			if ( null != uiElem )
				captureElem = uiElem.ElementWithMouseCapture;

			base.OnMouseUp(e);
			
			// Skip processing mouse up if the element is a ScrollThumb. The 
			// UltraCombo->OnMouseUp needs to handle the mouse up so that it
			// can transfer the capture back to the editor
			if (captureElem is ScrollThumbUIElement)
				return;

			if (e.Button == MouseButtons.Left)
			{
				bool closeUp = this.mouseHasEnteredControl ? this.Capture : false;

				// CheckBox implementation for multi select
				if ( null != this.valueList.CheckBoxInfo
					&& ( ItemCheckArea.Item == this.valueList.CheckBoxInfo.ItemCheckArea ||
						ItemCheckArea.Default == this.valueList.CheckBoxInfo.ItemCheckArea && this.LastMouseDownWasOnCheckBox ) )
				{
					closeUp = false;
				}

				Point pt				= new Point(e.X, e.Y);

				ValueListItem selectedValueListItem = this.SelectedItem;

				// Use lastMouseDownItemElement if the item at the point is null.
				//
				ValueListItem valueListItem = null;
				ValueListItemUIElement lastMouseDownItemElement = this.LastMouseDownItemElement;
				ValueListItem pointTestValueListItem = this.ValueListItemFromPoint( pt );
				if ( null != pointTestValueListItem )					
					valueListItem = pointTestValueListItem;					
				else
					valueListItem = null == lastMouseDownItemElement  ? null : lastMouseDownItemElement.ValueListItem;
				

				if ( null != valueListItem && valueListItem != selectedValueListItem )
				{
					// CheckBox implementation for multi select
					// The selected item must be stored
					this.SelectItemByMouse( valueListItem );
				}

				// CheckBox implementation for multi select
				// Close up only if Button, and not after clicking the CheckBox
				if ( closeUp )
					this.OnCloseUp( true );
			}
		}

		#endregion // OnMouseUp

		#region OnMouseWheel

		protected override void OnMouseWheel( System.Windows.Forms.MouseEventArgs e ) 
		{
			base.OnMouseWheel( e );

			// The below code also needs to execute if the event is not handled.
			//
			System.Windows.Forms.HandledMouseEventArgs newArgs = e as System.Windows.Forms.HandledMouseEventArgs;
			if ( null != newArgs )
			{
				if ( newArgs.Handled )
					return;
				
				newArgs.Handled = true;
			}

			this.ScrollManager.DoDragScroll( e );
		}

		#endregion // OnMouseWheel

		#region OnSelectedIndexChanged

		protected virtual void OnSelectedIndexChanged( )
		{
			this.valueList.ProcessSelectedIndexChanged( this.selectedIndex, false );
		}

		#endregion // OnSelectedIndexChanged

		#region OnSelectionChangeCommitted

		protected virtual void OnSelectionChangeCommitted( )
		{
			this.valueList.ProcessSelectionChangeCommitted( );
		}

		#endregion // OnSelectionChangeCommitted		

		#region OnResize

		protected override void OnResize( EventArgs e )
		{
			// Pass through
			//
			base.OnResize( e );

			// force this flag to be true because we'll be drawing the DD differently
			//
			this.ScrollManager.IsDirty	= true;
			
			// recalculate the metrics
			this.ScrollManager.RecalculateMetrics();
		}

		#endregion // OnResize

		#region PerformAction
		/// <summary>
		/// Performs certain drop down actions programmaticly.
		/// </summary>
		/// <param name="actionCode">Member of the <see cref="ValueListDropDownAction"/> enum.</param>
		/// <returns>True if an action has been performed, otherwise false.</returns>
		/// <remarks>
		/// <p>This method provides a programmatic means of carrying
		/// out the same actions that are <b>also</b> triggered by
		/// pressing a key. The desired action is specified in
		/// the <paramref name="actionCode"/> parameter. The method returns true
		/// if an action has been performed.
		/// </p>
		/// </remarks>
		public bool PerformAction( ValueListDropDownAction actionCode )
		{
			return this.PerformAction( actionCode, false, false );
		}


		/// <summary>
		/// Performs certain drop down actions programmaticly.
		/// </summary>
		/// <param name="actionCode">Member of the <see cref="ValueListDropDownAction"/> enum.</param>
		/// <param name="shift">Boolean value indicating where Shift key was pressed.</param>
		/// <param name="control">Boolean value indicating where CTRL key was pressed.</param>
		/// <returns>True if an action has been performed, otherwise false.</returns>
		/// <remarks>
		/// <p>This method provides a programmatic means of carrying
		/// out the same actions that are <b>also</b> triggered by
		/// pressing a key. The desired action is specified in
		/// the <paramref name="actionCode"/> parameter. The method returns true
		/// if an action has been performed.
		/// </p>
		/// </remarks>
		public bool PerformAction( ValueListDropDownAction actionCode, bool shift, bool control )
		{
			int newIndex = this.HighlightItemIndex;			
			int maxItems = this.MaxDropDownItems;
			int startIndex = this.ScrollManager.ScrollPosition;
			int lastItem = this.Items.Count - 1;

			bool retVal = false;

			switch ( actionCode )
			{
				case ValueListDropDownAction.SelectFirstItem:
				case ValueListDropDownAction.SelectLastItem:
				case ValueListDropDownAction.SelectNextItem:
				case ValueListDropDownAction.SelectPreviousItem:
				case ValueListDropDownAction.PageUp:
				case ValueListDropDownAction.PageDown:
				{
					int tempIndex = newIndex;
					switch ( actionCode )
					{
						case ValueListDropDownAction.SelectFirstItem:
						case ValueListDropDownAction.SelectLastItem:
							bool toFirst = actionCode == ValueListDropDownAction.SelectFirstItem;
							tempIndex = toFirst ? 0 : lastItem;
							break;
						case ValueListDropDownAction.SelectNextItem:
							tempIndex ++;
							break;
						case ValueListDropDownAction.SelectPreviousItem:
							tempIndex --;
							break;
						case ValueListDropDownAction.PageUp:
							tempIndex -= maxItems;
							break;
						case ValueListDropDownAction.PageDown:
							tempIndex += maxItems;
							break;
					}

					if (tempIndex != newIndex)
					{
						tempIndex = Math.Min( tempIndex, lastItem );
						tempIndex = Math.Max( tempIndex, 0 );

						this.HighlightItemIndex = tempIndex;

						// call down to the valuelist to perform its action
						this.SelectItemByKeyboard( this.highlightItemIndex, actionCode );

						retVal = true;
					}

					break;
				}
				case ValueListDropDownAction.CommitSelection:
				{
					this.OnSelectionChangeCommitted();
					retVal = true;
					break;
				}
				case ValueListDropDownAction.CloseDropDown:
				{
					this.OnCloseUp( true );
					retVal = true;
					break;
				}
			}
			
			// Only invalidate if needed.
			//
			if ( retVal )
				this.UIElement.DirtyChildElements( );

			return retVal;
		}

		#endregion // PerformAction

		#region SelectItemByKeyboard

		internal void SelectItemByKeyboard( int index, ValueListDropDownAction keyAction )
		{
			this.SelectItemByKeyboard( index, keyAction, false );
		}

		internal void SelectItemByKeyboard( int index, ValueListDropDownAction keyAction,
			bool setHighlightItemIndex )
		{
			ValueListDropDownItemsCollection itemsToUse = this.Items;

			if ( index < 0 || index >= itemsToUse.Count )
				return;

			ValueListItem item = itemsToUse[ index ];

			// Get the index based on the standard list
			//
			int newIndex = this.ValueListItems.IndexOf( item );
				
			// if the item isn't null
			//
			if ( newIndex >= 0 ) 
			{
				if ( setHighlightItemIndex )
					this.HighlightItemIndex = index;

				// set the selected index
				//
				this.SetSelectedIndexHelper( newIndex, false );

				// Scroll the item into view. This has effect of ensuring that the item 
				// that the user wants brought into view is completly visible and not 
				// obscured by the bottom of the list
				//
				this.BringItemIntoView( index, keyAction );
			}
		}

		#endregion // SelectItemByKeyboard

		#region SelectItemByMouse

		internal void SelectItemByMouse( ValueListItem valueListItem )
		{
			int newIndex = ValueListItems.IndexOf(valueListItem);

			if ( newIndex >= 0 )
			{
				ItemCheckArea itemCheckArea = null == this.valueList.CheckBoxInfo ? 
					ItemCheckArea.Default : this.valueList.CheckBoxInfo.ItemCheckArea;
				bool lastMouseDownWasOnCheckBox = this.LastMouseDownWasOnCheckBox;

				bool commit = true;
				switch( itemCheckArea )
				{
					case ItemCheckArea.CheckBox:
						if ( lastMouseDownWasOnCheckBox )
							commit = false;

						break;
					case ItemCheckArea.Item:
						commit = false;
						break;
					default:
						break;
				}

				this.SetSelectedIndexHelper( newIndex, false );

				if ( commit )
					this.OnSelectionChangeCommitted( );				
			}			
		}

		#endregion // SelectItemByMouse

		#region ValueListItemFromPoint

		public ValueListItem ValueListItemFromPoint( int X, int Y )
		{
			return this.ValueListItemFromPoint( new Point( X, Y ) );
		}
		public ValueListItem ValueListItemFromPoint( Point point )
		{
			if ( ! this.IsDroppedDown )
				return null;

			ValueListDropDownUIElement mainUIElement = this.UIElement;

			UIElement element = mainUIElement.ElementFromPoint( point );

			while ( null != element )
			{
				if ( element is ValueListItemUIElement )
					return ( ( ValueListItemUIElement )element ).ValueListItem;
				
				element = element.Parent;
			}

			return null;
		}

		#endregion //  ValueListItemFromPoint

		#region VerifySelectedIndex
		
		/// <summary>
		/// Ensures that the selected index is less than
		/// the item count. If it is >= ValueListItems.Count
		/// it is set to -1.
		/// </summary>
		private void VerifySelectedIndex( ref int selectedIndex )
		{
			if ( selectedIndex >= 0 )
			{
				ValueListItemsCollection items = this.ValueListItems;

				if ( selectedIndex >= items.Count )
					selectedIndex = -1;				
			}
		}

		#endregion // VerifySelectedIndex
		#region SetFont
		internal void SetFont( ref AppearanceData appData )
		{			
			IValueListOwner owner = this.ValueListOwner;

			if ( owner == null || owner.Control == null )
				return;

			this.Font	  = owner.Control.Font;

			if ( appData.HasFontData )
			{
				Font font = appData.CreateFont( this.Font );	// don't dispose this font
				
				if ( null != font )
					this.Font = font;
			}
		}
		#endregion SetFont
		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( this.scrollManager != null )
					this.scrollManager.Dispose();

				this.CreateAutoCloseUpTimer( false );

				this.valueList.ListChanged -= new ValueListChangedEventHandler( this.ValueList_ListChanged );
				
				// Unhook from the Closing event of the overflow control.
				// 
				if ( null != this.toolStripOverflow )
					this.AttachToolStripOverflow( this.toolStripOverflow, false );
			}

			base.Dispose( disposing );
		}


		#endregion // Dispose

		#region CreateAutoCloseUpTimer

		private void CreateAutoCloseUpTimer( bool create )
		{
			if ( ! create )
			{
				if ( null != this.autoCloseUpTimer )
				{
					this.autoCloseUpTimer.Tick -= new EventHandler( this.OnAutoCloseUpTimerTick );
					this.autoCloseUpTimer.Dispose( );
					this.autoCloseUpTimer = null;
				}
			}
			else
			{
				if ( null == autoCloseUpTimer )
				{
                    this.autoCloseUpTimer = Utilities.CreateTimer();
                    this.autoCloseUpTimer.Interval = 100;
					this.autoCloseUpTimer.Tick += new EventHandler( this.OnAutoCloseUpTimerTick );
					this.autoCloseUpTimer.Enabled = true;
				}
			}
		}

		private void OnAutoCloseUpTimerTick( object sender, EventArgs e )
		{	
			// Get the owner control and make sure that it is on the active form.
			// If not then, close up. There is no other way to know if the user
			// switched away from the control to some other control on a different
			// form using the keyboard, besides the fact that mouse might not be
			// captured, we wont' get key down events because the window loses focus
			//
			IValueListOwner owner = this.ValueListOwner;
			Control ownerControl = null == owner ? null : owner.Control;
			Control parent = Utilities.GetParent( ownerControl );

			// If the parent is the tool strip overflow and it's the ToolStripOverflow that
			// we previously attached, then we don't want to close up because of this.
			// 
			bool underLastAttachedOverflow = parent is ToolStripOverflow && this.toolStripOverflow == parent;

			if ( null != ownerControl && ! Utilities.IsControlOnActiveForm( ownerControl, true )
				// Check to see if the control is on a dropdown form that's being used by
				// some drop down manager. 
				//
				&& ! ValueListDropDown.IsControlOnActiveDropDownForm( ownerControl )
				// If the control is parented to a form that's hosted within an MDI container,
				// don't close up.
				&& !ValueListDropDown.IsControlParentedInMdiContainer( ownerControl )
				&& ! underLastAttachedOverflow
				)
			{
				this.DoCloseUp( true );
				return;
			}
		}

		#endregion // CreateAutoCloseUpTimer

		#region IsControlOnActiveDropDownForm

		private static bool IsControlOnActiveDropDownForm( Control control )
		{
			try
			{
				// To work around security exceptions, call Assert.
				//
				UIPermission perm = new UIPermission( UIPermissionWindow.AllWindows );
				perm.Assert();

				if ( null != control )
				{
					Form activeForm = Form.ActiveForm;
					if ( null == activeForm )
						return false;

					for ( Control parent = control.Parent; null != parent; parent = parent.Parent )
					{
						if ( parent is Infragistics.Win.DropDownManager.DropDownFormBase )
						{
							if ( parent == activeForm )
								return true;

							Form activeFormParent = ((Form)parent).Owner;
							while ( null != activeFormParent )
							{
								if ( activeForm == activeFormParent )
									return true;

								if ( activeFormParent.IsMdiChild )
								{
									Form possibleActiveForm = activeFormParent.MdiParent;
									if ( null == possibleActiveForm || possibleActiveForm.ActiveMdiChild != activeFormParent )
										return false;

									activeFormParent = possibleActiveForm;
								}
								else if ( activeFormParent.TopLevel )
									activeFormParent = activeFormParent.Owner;
								else
									activeFormParent = activeFormParent.ParentForm;
							}

							break;
						}
					}
				}
			}
			catch ( Exception )
			{
			}

			return false;
		}

		#endregion // IsControlOnActiveDropDownForm

        #region IsControlParentedInMdiContainer

        private static bool IsControlParentedInMdiContainer(Control control)
        {
            Form form = Utilities.FindForm(control);
            if (form == null || form.IsMdiChild)
                return false;

            Control parent = Utilities.GetParent(form);
            if (parent == null)
                return false;

            Control parentControl;
            do
            {
                parentControl = Utilities.GetParent(parent);
                if (parentControl == null)
                    break;
                parent = parentControl;
            } while (!(parentControl is Form) || !((Form)parentControl).IsMdiContainer);

            if (parent != null && (parent is Form) && ((Form)parent).IsMdiContainer)
                return true;

            return false;
        }
        #endregion //IsControlParentedInMdiContainer

		#region ValueList_ListChanged

		private void ValueList_ListChanged( object sender, ValueListChangedEventArgs e )
		{
			if ( this.FilteredItems.IsFiltered )
				this.RefreshFilter( );
		}


		#endregion // ValueList_ListChanged

		#region NAS 5.2 Filter Row Code

		#region GetCheckBoxInfo

		internal static ValueListDropDown.CheckBoxInfo GetCheckBoxInfo( ValueList valueList, EmbeddableEditorOwnerBase owner, object ownerContext, Control owningControl )
		{
			if ( null == valueList || null == owner || null == owningControl )
				return null;

			IUltraControlElement ctrlElem = owningControl as IUltraControlElement;
			ControlUIElementBase cCtrlElem = null == ctrlElem ? null : ctrlElem.MainUIElement;
			
			Size checkBoxSize = UIElementDrawParams.GetGlyphSize( GlyphType.CheckBox, owner, ownerContext, cCtrlElem );

			EditorCheckedListSettings checkedListSettings = owner.GetCheckedListSettings( ownerContext );
			ItemCheckArea itemCheckArea = null == checkedListSettings ? 
				ItemCheckArea.Default : checkedListSettings.ItemCheckArea;

			return new ValueListDropDown.CheckBoxInfo( checkBoxSize, valueList, itemCheckArea );
		}

		#endregion // GetCheckBoxInfo

		#region OnKeyDown

		protected override void OnKeyDown( System.Windows.Forms.KeyEventArgs e )
		{
			// Let the owning editor process the key first.
			// 
			EditorWithCombo editor = this.ValueListOwner as EditorWithCombo;
			if ( null != editor )
				editor.InternalOnEmbeddableTextBoxListenerKeyDown( e );

			if (!e.Handled)
				base.OnKeyDown( e );
		}

		#endregion // OnKeyDown

		#region IsInputKey

		protected override bool IsInputKey( Keys keyData )
		{
			// Let the owning editor decide whether the key is an input key.
			// 
			EditorWithCombo editor = this.ValueListOwner as EditorWithCombo;
			if ( null != editor && editor.IsInputKey( keyData ) )
				return true;

			return base.IsInputKey( keyData );
		}

		#endregion // IsInputKey

		#region ValueList_SubObjectPropChanged

		private void ValueList_SubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( this.IsDroppedDown )
				this.UIElement.DirtyChildElements( true );
		}

		#endregion // ValueList_SubObjectPropChanged
		
		#endregion NAS 5.2 Filter Row Code

		#region ValueListDropDownControlAccessibleObject Class

		/// <summary>
		/// Ultra control's accessible object.
		/// </summary>
		protected class ValueListDropDownControlAccessibleObject : Control.ControlAccessibleObject
		{
			
			public ValueListDropDownControlAccessibleObject( ValueListDropDown valueListDropDown )
				: base( valueListDropDown )
			{
			}

			private ValueListDropDown ValueListDropDown
			{
				get
				{
					return this.Owner as ValueListDropDown;
				}
			}

			/// <summary>
			/// Role
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.List;
				}
			}

			/// <summary>
			/// Gets the child element at the specified index.
			/// </summary>
			/// <param name="index">The index of the child.</param>
			/// <returns>The accessible object of the child, or null.</returns>
			public override AccessibleObject GetChild( int index )
			{
				ValueListItemUIElement[] childElements = this.GetValueListItemUIElements( );
				if ( null == childElements )
					return null;

				if ( index >= 0 && index < childElements.Length )
				{
					return childElements[ index ].AccessibilityInstance;
				}

				return null;
			}


			/// <summary>
			/// Child count.
			/// </summary>
			/// <returns>The number of children.</returns>
			public override int GetChildCount( )
			{
				ValueListItemUIElement[] childElements = this.GetValueListItemUIElements( );
				return null == childElements ? 0 : childElements.Length;
			}

			private ValueListItemUIElement[] GetValueListItemUIElements( )
			{
				ValueListDropDown dropDown = this.ValueListDropDown;
				ValueListDropDownUIElement dropDownUIElem = dropDown.UIElement;

				if ( null == dropDownUIElem )
					return null;

				ValueListItemContainerUIElement itemContainer = dropDownUIElem.GetDescendant( typeof( ValueListItemContainerUIElement ) ) as ValueListItemContainerUIElement;
				if ( null == itemContainer )
					return null;

				ArrayList arr = new ArrayList( );
				foreach ( UIElement childElem in itemContainer.ChildElements )
				{
					if ( childElem is ValueListItemUIElement )
						arr.Add( childElem );
				}

				return arr.ToArray( typeof( ValueListItemUIElement ) ) as ValueListItemUIElement[];
			}
		}

		#endregion // ValueListDropDownControlAccessibleObject Class

		#region CreateAccessibilityInstance
		
		protected override AccessibleObject CreateAccessibilityInstance() 
		{			
			return new ValueListDropDownControlAccessibleObject( this );                                    
		}


		#endregion // CreateAccessibilityInstance

		// Added InternalNotifyAccessibleClients method so can be called from the drop down's
		// UI elements.
		//
		#region InternalNotifyAccessibleClients

		internal void InternalNotifyAccessibleClients( AccessibleEvents accessibleEvents, int index )
		{
			this.AccessibilityNotifyClients( accessibleEvents, index );
		}

		#endregion //InternalNotifyAccessibleClients

        #region ApplyFilter

        internal int ApplyFilter( string text, AutoSuggestFilterMode filterMode, bool apply )
        {
            int index = this.FilteredItems.Reset( text, filterMode );

            this.OnFilterApplied( apply );

            return !apply ? -1 : index;
        }

        #endregion // ApplyFilter

        #region RefreshFilter

        internal void RefreshFilter( )
        {
            this.FilteredItems.Reset( );
            this.OnFilterApplied( true );
        }

        #endregion // RefreshFilter

        #region OnFilterApplied

        private void OnFilterApplied( bool apply )
        {
            if ( apply && this.IsDroppedDown )
                this.ShowHelper( this.lastEditRectLocation, -1, false );

            this.UIElement.DirtyChildElements( true );
        }

        #endregion // OnFilterApplied

        #region FilteredItems

        internal FilteredValueListDropDownItemsCollection FilteredItems
        {
            get
            {
                if ( null == this.filteredItems )
                    this.filteredItems = new FilteredValueListDropDownItemsCollection( this );

                return this.filteredItems;
            }
        }

        #endregion // FilteredItems

        #region HasFilteredItemsCollectionBeenCreated

        internal bool HasFilteredItemsCollectionBeenCreated
        {
            get
            {
                return null != this.filteredItems;
            }
        }

        #endregion // HasFilteredItemsCollectionBeenCreated

        #region CachedTextSelections

        internal Dictionary<ValueListItem, AutoSuggestFilterModeInfo> CachedTextSelections
        {
            get
            {
                if (this.cachedTextSelections == null)
                    this.cachedTextSelections = new Dictionary<ValueListItem, AutoSuggestFilterModeInfo>();

                return this.cachedTextSelections;
            }
        }

        #endregion //CachedTextSelections

        #region ShouldItemsUseFormattedTextElement

        internal bool ShouldItemsUseFormattedTextElement(out string itemFilter)
        {
            itemFilter = string.Empty;

            if (this.filteredItems == null)
                return false;

            AutoSuggestFilterMode appliedFilterMode = this.filteredItems.FilterMode;
            if (this.ValueList.ShouldFormatFilteredItems(appliedFilterMode) == false)
                return false;

            itemFilter = this.filteredItems.ItemFilter;

            return !string.IsNullOrEmpty(itemFilter);
        }

        #endregion //ShouldItemsUseFormattedTextElement

        #region FormatTextForSelection

        internal string FormatTextForSelection(ValueListItem item, string itemFilter)
        {
            if (item == null)
                return string.Empty;

            string itemText = item.DisplayString;

            if (string.IsNullOrEmpty(itemText))
                return string.Empty;

            AutoSuggestFilterModeInfo selectionInfo = null;

            // No cached information
            if (!this.CachedTextSelections.TryGetValue(item, out selectionInfo))
                return itemText;

            // We want to format the display text differently if it contains xml markup
            if (selectionInfo.DisplayTextHasXml)
                itemText = selectionInfo.DisplayTextEsc;

            // Locate the indices of the selection span and the length of the selection
            int selectionIndex = selectionInfo.SelectionStart;
            int selectionLength = selectionInfo.SelectionLength;

            // Make sure the indices are within range
            if ((selectionIndex + selectionLength) > itemText.Length)
                return itemText;

            StringBuilder boldString = new StringBuilder(itemText.Length + 7);

            // Item doesn't start with the text entered
            if (selectionIndex > 0)
                boldString.Append(itemText.Substring(0, selectionIndex));

            boldString.Append(BoldTagOpen);	// "<b>"
            boldString.Append(itemText.Substring(selectionIndex, selectionLength));
            boldString.Append(BoldTagClose);// "</b>"

            // Item doesn't end with the text entered
            if ((selectionIndex + selectionLength) < itemText.Length)
                boldString.Append(itemText.Substring(selectionIndex + selectionLength));

            return boldString.ToString();
        }

        #endregion //FormatTextForSelection

		#endregion // Public Methods

		#endregion // Methods
    }

	#endregion ValueListDropDown Class
}
