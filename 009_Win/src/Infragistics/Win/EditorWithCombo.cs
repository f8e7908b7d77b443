using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// EditorWithCombo is an editor with associated valuelist.  It supports 
	/// 2 modes of operation (determined by the owner):
	/// 1. DropDown: Allows selection from a list of pre-defined 
	/// values as well as free-form data entry in the associated text box.
	/// 2. DropDownList: Allows selection from a list of predefined values 
	/// only.
	/// </summary>
	public class EditorWithCombo : EditorWithText, IValueListOwner, IMRUListProvider, IEmbeddableTextBoxListener, ICloneable
	{
		#region Private members

		// The idealized width of the combo
		private const int idealComboWidth = 121;

		private ButtonAlignment buttonAlignment;
		private ButtonDisplayStyle buttonDisplayStyle = ButtonDisplayStyle.Always;
		private bool hasMRUList = false;
		private int maxMRUItems = 10;
		private System.Collections.ArrayList mruList = null;
		private DrawMode drawMode = DrawMode.OwnerDrawVariable;
		private int lastSelectedItemIndex = -1;
		private bool isDroppingDown = false;
		private bool suppressEventFiring = false;
		private bool setFocusToEditControlOnCloseUp = true;

		private const int KEYBOARD_SEARCH_INTERVAL = 1000;

		private Keys lastKeyDown = Keys.None;
		private string keyboardSearchString = string.Empty;
		private bool mruListChanged = false;
		private bool dontProcessIValueListOwnerCloseUp = false;
		private int lastKeystrokeTimeStamp = 0;
		private ScrollBarLook scrollBarLook = null;

		private AutoCompleteInfo autoCompleteModeInfo = null;
		#endregion //Private members

		#region Events

		/// <summary>
		/// Occurs when selection in the combo box is committed.
		/// </summary>
		[LocalizedDescription("LD_EditorWithCombo_E_SelectionChangeCommitted")]
		public event System.EventHandler SelectionChangeCommitted;

		#endregion //Events

		#region Constructor

		/// <summary>
		/// Default parameterless constructor.
		/// </summary>
		public EditorWithCombo() : this( null )
		{
			
		}

		/// <summary>
		/// Constructor that takes an owner.
		/// </summary>
		/// <param name="defaultOwner">Specifies the owner of this instance.</param>
		public EditorWithCombo( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
		{			
			this.EditorSharedObjectName = "EditorWithCombo";
		}

		#endregion //Constructor

		#region Base class overrides

		/// <summary>
		/// Gets the text currently in the edit field -- in context of being in Edit mode (IsInEditMode must be true)
		/// </summary>
		public override string CurrentEditText
		{
			get
			{
				if ( !this.IsInEditMode )
					throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_138" ) );

				if ( this.DropDownStyle == DropDownStyle.DropDown )
					return this.TextBox.Text;
				
				string displayText = string.Empty;

				if ( null == this.ValueList )
					return displayText;

				if ( this.ValueList.SelectedItemIndex == -1 )
					return displayText;

				int selectedItemIndex = this.ValueList.SelectedItemIndex;

				return this.ValueList.GetText( this.EditorValue, ref selectedItemIndex );
			}
		}

		/// <summary>
		/// Returns true because we support value lists.
		/// </summary>
		public override bool SupportsValueList
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Indicates whether all text should be selected when the editor receives focus.
		/// </summary>
		protected internal override bool ShouldSelectAllTextOnFocus
		{
			get
			{
				// Don't select all text when a custom text box is used and the user clicked 
				// on the editor to put it into edit mode.
				if (this.TextBox != null
					&& this.TextBox.GetType() != typeof(EmbeddableTextBox)
					&& this.EnteringEditFromMouseClick)
					return false;

				return true;
			}
		}

		/// <summary>
		/// Indicates whether this editor provides support for auto-size edit
		/// </summary>
		public override bool SupportsAutoSizeEdit
		{
			get
			{
				return false;
			}
		}

		#endregion //Base class overrides

		#region Embeddable text box listener

		void IEmbeddableTextBoxListener.OnTextChanged()
		{
			bool validValue = true;
			bool selectionChangedByAutoEdit = false;
			bool useFilteredValue = false;
			object filteredValue = null;

			// Apply the DataFilter
			if (this.DataFilter != null)			
				filteredValue = this.GetDataFilteredDestinationValue(ConversionDirection.DisplayToEditor, out useFilteredValue, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext);
			
			if ( this.DataFilter != null &&												 //If a filter has been applied
				 this.dfCache.CanHandle[ ( int ) ConversionDirection.DisplayToEditor ] == DefaultableBoolean.True ) // and it handles the change
			{
				if ( useFilteredValue )											//If the filter returned a filtered value
					this.EditorValue = filteredValue;							//Use it
				else															//Otherwise
					this.EditorValue = this.TextBox.Text;						//Use the textbox text
			}
			else
			{
				// Otherwise, we need to determine the closest value and/or selected index
				// and set it up.
				validValue = this.ProcessTextBoxTextChanged( out selectionChangedByAutoEdit );
			}
			if (validValue && !this.suppressEventFiring)
				this.RaiseValueChangedEvent();

			if (selectionChangedByAutoEdit)
				this.OnSelectionChangeCommitted(EventArgs.Empty);
		}

		void IEmbeddableTextBoxListener.OnLeave()
		{
			if ( this.IsDroppedDown )
				this.CloseUp();
		}

		void IEmbeddableTextBoxListener.OnKeyDown(KeyEventArgs e)
		{
			this.lastKeyDown = e.KeyCode;
			//call this internal method to overcome the 'protected' accessibility of OnKeyDown
			this.InternalOnEmbeddableTextBoxListenerKeyDown( e );
		}

		void IEmbeddableTextBoxListener.OnKeyPress(KeyPressEventArgs e)
		{
			if ( this.IsValueProvidedByCheckedItems() &&
				 !this.AllowKeyboardInputForMultiSelect )
			{
				// Ignore the keystrokes when the value is provided by the checked items
				e.Handled = true;
			}
		}

		void IEmbeddableTextBoxListener.OnKeyUp(KeyEventArgs e)
		{
		}

		/// <summary>
		/// Handles the OnMouseWheel event of the textbox
		/// </summary>
		/// <param name="e"></param>
		void IEmbeddableTextBoxListener.OnMouseWheel(MouseEventArgs e)
		{
			this.OnTextBoxMouseWheel(e);
		}

		#endregion Embeddable text box listener

		#region OnAfter|BeforeEnterEditMode

		/// <summary>
		/// Called when the editor has entered edit mode.
		/// </summary>
		protected override void OnAfterEnterEditMode() 
		{
			if (null != this.ValueList)
			{
				this.ValueList.Activate( this );

				ValueList vl = this.ValueList as ValueList;
				if (null != vl)
				{
					if ( this.HasMRUList &&
						null == vl.MRUListProvider )
						vl.MRUListProvider = this;
				}

				try
				{
					this.suppressEventFiring = true;
					this.SetInitialSelectedIndex();
				}
				finally
				{
					this.suppressEventFiring = false;
				}

				// Hook up the checked item list events
				this.InitializeCheckedItemList(true);
			}

			if ( this.mruListChanged )
			{
				this.ValidateMRUListContents();
				this.mruListChanged = false;
			}

			if ( this.DropDownStyle == DropDownStyle.DropDownList )
				this.HookOwningControlOnMouseWheel(false);

			this.ElementBeingEdited.DirtyChildElements(true);

			this.keyboardSearchString = string.Empty;

			base.OnAfterEnterEditMode();
		}

		/// <summary>
		/// Called before the editor is about to exit edit mode.
		/// </summary>
		/// <param name="cancel">Set to true to cancel the exit operation.</param>
		/// <param name="forceExit">Indicates if the exit should be forced without validation of the value.</param>
		/// <param name="applyChanges">Indicates if the input in the text box should be committed to the edit element.</param>
		protected override void OnBeforeExitEditMode( ref bool cancel, bool forceExit, bool applyChanges )
		{
			base.OnBeforeExitEditMode( ref cancel, forceExit, applyChanges );

			if ( !cancel )
			{
				this.HookOwningControlOnMouseWheel(true);

				if ( this.ValueList != null  )
				{
					// Save in the context
					// 
					if ( this.ElementBeingEdited != null && applyChanges )
						this.ElementBeingEdited.Owner.SetEditorContext( this.ElementBeingEdited.OwnerContext, this.ValueList.SelectedItemIndex );

					if ( this.ResetValueListOnExitEditMode )
					{
						this.suppressEventFiring = true;
						this.ValueList.SelectedItemIndex = -1;
						this.suppressEventFiring = false;
					}

					// Remove the checked item list events again
					this.InitializeCheckedItemList(false);

					this.ValueList.DeActivate(this);
				}
			}
		}

		/// <summary>
		/// Called after the editor has exited edit mode.
		/// </summary>
		protected override void OnAfterExitEditMode()
		{
			base.OnAfterExitEditMode();
		}

		#endregion // On(Before|After)EnterEditMode

		#region Internal / private helper methods

		internal string InternalDataValueToText( object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext ) 
			{ return base.DataValueToText( valueToConvert, owner, ownerContext ); }

		/// <summary>
		/// Gets a value indicating whether the two items being compared should be compared by value.
		/// </summary>
		/// <returns>Returns the value of the <see cref="IValueList.SortByValue"/> property if the owner provided
		/// a value list instance; otherwise the base implementation is called.</returns>
		/// <param name="owner">The <see cref="EmbeddableEditorOwnerBase"/> object that owns the embeddable editor</param>
		/// <param name="ownerContext">The specific object within the owner that is associated with the editor</param>
		public override bool ComparesByValue( EmbeddableEditorOwnerBase owner,
			object ownerContext)
		{
			IValueList valueList = owner.GetValueList( ownerContext );
			if( valueList == null )
				return base.ComparesByValue( owner, ownerContext );
			return valueList.SortByValue;
		}

		/// <summary>
		/// Applies text appearance based on the value
		/// </summary>
		/// <param name="appData">AppearanceData structure that represents the appearance being applied</param>
		/// <param name="resolveFlags">Flags indicating which property needs to be resolved</param>
		/// <param name="dataVal">Value underlying the text being displayed in the editor text box</param>
		/// <param name="owner">EmbeddableEditorOwnerBase reference</param>
		/// <param name="ownerContext">Specific context (object) within the owner associated with the editor</param>
		public override void ApplyValueAppearance(ref AppearanceData appData,
			ref AppearancePropFlags resolveFlags,
			object dataVal,
			EmbeddableEditorOwnerBase owner,
			object ownerContext)
		{
			if ( owner == null )
				return;

			IValueList valueList = owner.GetValueList( ownerContext );

			if ( valueList == null )
				return;

			int item = -1;

			object ownerEditorContext = owner.GetEditorContext(  ownerContext );

			if ( ownerEditorContext is int )
				item = (int)ownerEditorContext;

			// this will return the item's text associated with the value and set the 
			// item index appropriately
			valueList.GetText( dataVal, ref item );
			if ( item == -1 )
				return;

			if ( item > -1 )
				owner.SetEditorContext( ownerContext, item );

			valueList.ResolveItemAppearance( item, ref appData, ref resolveFlags, StyleUtilities.GetComponentRole( owner, ownerContext ) );

			return;
		}

		/// <summary>
		/// Determines whether we should attempt to show the embedded text box when the
		/// edit element is drawn and IsInEditMode is true.
		/// </summary>
		/// <param name="element">The edit element that is in edit mode</param>
		protected internal override bool DisplaysTextBoxWhenInEditMode(EmbeddableUIElementBase element)
		{
			if (element == null)
				return false;

			// If the editor is in a dropdown list style, we won't show the textbox.
			return ! this.IsDropDownList(element.Owner, element.OwnerContext);
		}

		/// <summary>
		/// Gets the <see cref="IValueList"/> object associated with the edit element.
		/// </summary>
		public virtual IValueList ValueList
		{
			get
			{
				IValueList valueList = null;
				EmbeddableUIElementBase element = this.ElementBeingEdited;

				if (element != null)
				{
					valueList = element.Owner.GetValueList( element.OwnerContext );
				}

				return valueList;
			}
		}

		/// <summary>
		/// Determines when the button in the valuelist is displayed.
		/// </summary>
		public ButtonDisplayStyle ButtonDisplayStyle
		{
			get
			{
				return this.buttonDisplayStyle;
			}
			set
			{
				if ( this.buttonDisplayStyle != value )
				{
					this.buttonDisplayStyle = value;

					// re-draw any existing instance
					EmbeddableUIElementBase existingElement = this.ElementBeingEdited;

					if (existingElement != null)
						existingElement.DirtyChildElements(true);
				}
			}
		}

		/// <summary>
		/// Gets or sets the alignment of the valuelist button.
		/// </summary>
		public ButtonAlignment ButtonAlignment
		{
			get
			{
				return this.buttonAlignment;
			}
			set
			{
				if (this.buttonAlignment != value)
				{
					this.buttonAlignment = value;

					// re-draw any existing instance
					EmbeddableUIElementBase existingElement = this.ElementBeingEdited;

					if (existingElement != null)
						existingElement.DirtyChildElements(true);
				}
			}
		}

		/// <summary>
		/// Returns the drop down style of the element being edited.
		/// </summary>
		public DropDownStyle DropDownStyle
		{
			get
			{
				EmbeddableUIElementBase editElement = this.ElementBeingEdited;
				if (editElement != null)
				{
					if (this.IsDropDownList( editElement.Owner, editElement.OwnerContext ))
						return Infragistics.Win.DropDownStyle.DropDownList;
					else
						return Infragistics.Win.DropDownStyle.DropDown;
				}
				else
				{
					return Infragistics.Win.DropDownStyle.DropDown;
				}
			}
		}

		/// <summary>
		/// Gets or sets the index specifying the currently selected item in the associated value list.
		/// </summary>
		public int SelectedIndex
		{
			get
			{
				if ( !this.IsInEditMode )
                    throw new InvalidOperationException( SR.GetString( "LE_EditorWithCombo_CantAccessSelectedIndexWhenNotInEditMode" ) );

				return this.GetSelectedIndex( true );
			}
			set
			{
				if ( !this.IsInEditMode )
					throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_23" ) );

				this.ValueList.SelectedItemIndex = value;
			}
		}

		private int GetSelectedIndex(bool syncWithValueList)
		{
			IValueList valueList = this.ValueList;

			if ( null == valueList )
				return -1;

			int selectedItem = valueList.SelectedItemIndex;

			EmbeddableUIElementBase element = this.ElementBeingEdited;
			EditorCheckedListSettings checkedListSettings = this.GetCheckedListSettings(element);
	
			// If the editor value is provided by the checked items, the selected index
			// does not depend on the EditorValue.
			// 
			if ( null == checkedListSettings ||
				checkedListSettings.EditorValueSource != EditorWithComboValueSource.CheckedItems )
			{
				bool visible = this.AutoCompleteModeInfo.IsFilteredDropDownVisible;

				if (!visible && this.DropDownStyle == DropDownStyle.DropDown)
				{
					object destValue = this.EditorValue;
				
					// Ensure the index corresponds with the current editor value.
					// 
					int selectedItemIndex = selectedItem;

					valueList.GetText( destValue, ref selectedItemIndex );

					if ( syncWithValueList && selectedItemIndex != selectedItem )
						this.SetSelectedIndex( selectedItemIndex );

					if ( selectedItemIndex == -1 )
						this.EditorValue = this.CurrentEditText;
				}
			}
			return valueList.SelectedItemIndex;
		}

		internal void ClearSelectedIndex()
		{
			this.SetSelectedIndex( -1 );
		}

		internal void SetSelectedIndex( int value )
		{
			// We need to prevent events from firing as a result of a changed selection in the
			// dropdown.
			// 
			try
			{
				this.suppressEventFiring = true;

				IValueList valueList = this.ValueList;

				ValueList valueList2 = valueList as ValueList;
				if ( null != valueList2 )
					valueList2.SetSelectedIndex( value );
				else
				{
					// Keep the text and the selection of the text box when the selection changes.
					string oldText = this.CurrentEditText;
					EmbeddableTextBox tb = this.TextBox;
					int selStart = tb.SelectionStart;
					int selLength = tb.SelectionLength;

					valueList.SelectedItemIndex = value;

					tb.SetTextWithoutFiringValueChangedEvent( oldText );
					tb.SelectionStart = selStart;
					tb.SelectionLength = selLength;
				}
			}
			finally
			{
				this.suppressEventFiring = false;
			}
		}

		/// <summary>
		/// Determines whether the drop down list has an MRU list
		/// </summary>
		public bool HasMRUList
		{
			get
			{
				return this.hasMRUList;
			}
			set
			{
				if ( this.hasMRUList != value )
				{
					this.hasMRUList = value;	
					ValueList vl = this.ValueList as ValueList;
					if (null != vl)
						vl.forceLoadCombo = true;
				}
			}
		}

		/// <summary>
		/// Returns the MRU list as ArrayList.
		/// </summary>
		public System.Collections.ArrayList InternalMRUList
		{
			get
			{
				if ( null == this.mruList )
					this.mruList = new System.Collections.ArrayList();

				return this.mruList;
			}

		}

		/// <summary>
		/// MRU list that should appear at the top of the combo drop down list.
		/// </summary>
		public object[] MRUList
		{
			get
			{
				object[] copyOfMruList = new object[ this.InternalMRUList.Count ];
				for ( int i=0; i < this.InternalMRUList.Count; i ++ )
					copyOfMruList[ i ] = this.InternalMRUList[ i ];

				return copyOfMruList;
			}

			set
			{
				if ( value == null ) 
				{
					this.mruList = null;
					return;
				}

				if ( value.Rank > 1 )
					throw new ArgumentException( SR.GetString( "LE_ArgumentException_180" ) );


				// Clear the MRU list first because this is a public method
				// and may be called by the user.
				// 
				this.InternalMRUList.Clear();

				int mruItemsCount = value.Length;

				// Loop through the MRU items and add them.
				// 
				for ( int i = 0; i < mruItemsCount; i++ )
				{
					if ( ! this.MRUItemExists( value[ i ] ) )
						this.InternalMRUList.Add( value[ i ] );
				}

				if ( this.IsInEditMode )
					this.ValidateMRUListContents();
				else
					this.mruListChanged = true;
			}
		}

		private bool MRUItemExists( object val )
		{
			if ( null == this.mruList )
				return false;
			
			if ( this.mruList.Count == 0 )
				return false;

			foreach ( object item in this.mruList )
			{
				if ( null != item && item.Equals( val ) )
					return true;
			}

			return false;
		}
		
		/// <summary>
		/// Max number of items that can appear in the MRU list.
		/// </summary>
		public int MaxMRUItems
		{
			get
			{
				return this.maxMRUItems;
			}
			set
			{
				if ( this.maxMRUItems != value )
				{
					this.maxMRUItems = value;

					if ( this.InternalMRUList.Count > this.maxMRUItems )
					{
						for ( int i = this.InternalMRUList.Count - 1; i >= this.maxMRUItems && i >= 0; i-- )
							this.InternalMRUList.RemoveAt( i );
					}						
				}
			}
		}

		/// <summary>
		/// Indicates whether the valuelist is to be owner drawn.
		/// </summary>
		[ LocalizedDescription("LD_EditorWithCombo_P_DrawMode") ]
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DrawMode DrawMode
		{
			get
			{
				return this.drawMode;
			}
			set
			{
				if ( this.drawMode != value )
				{
					if ( value == DrawMode.Normal ) 
						throw new ArgumentException( SR.GetString( "LE_ArgumentException_139" ) );

					this.drawMode = value;
				}
			}
		}


		/// <summary>
		/// Determines whether to set the input focus to the editor control when the dropdown is closed. 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public bool SetFocusToEditControlOnCloseUp
		{
			get
			{
				return this.setFocusToEditControlOnCloseUp;
			}
			set
			{
				if ( this.setFocusToEditControlOnCloseUp != value )
				{
					this.setFocusToEditControlOnCloseUp = value;
				}
			}
		}

		/// <summary>
		/// Returns or sets the look of the scrollbars.
		/// </summary>
		public Infragistics.Win.UltraWinScrollBar.ScrollBarLook ScrollBarLook
		{
			get
			{
				if (this.IsInEditMode)
				{
					EmbeddableUIElementBase element = this.ElementBeingEdited;
					
					if (element != null)
					{
						ScrollBarLook look = null;
						look = element.Owner.GetScrollBarLook(element.OwnerContext);

						if ( look != null )
							return look;
					}
				}
				return this.scrollBarLook; 
			}
			set
			{
				if ( value != this.scrollBarLook )
				{
					this.scrollBarLook = value;
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the editor should fire its value changed event.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false),
		]
		protected bool SuppressEventFiring
		{
			get
			{
				return this.suppressEventFiring;
			}
		}

		/// <summary>
		/// Causes the MRU list to be re-initialized.
		/// </summary>
		public void ResetMRUList()
		{
			this.InternalMRUList.Clear();
		}

		#endregion Internal / private helper methods

		#region Overrides

		#region GetAutoConvertedDestinationValue / IsDestinationValueValid

		/// <summary>
		/// Gets the converted instance
		/// </summary>
		/// <param name="direction">The <see cref="Infragistics.Win.ConversionDirection"/> that should be used</param>
		/// <param name="sourceVal">Instance from which to base the conversion</param>
		/// <param name="destinationType">Desired type of the converted object.</param>
		/// <param name="isValidConversion">Out parameter which reports whether the conversion is valid or not.</param>
		/// <param name="owner">Owner for whom to get the converted value</param>
		/// <param name="ownerContext">Owner context for whom to get the converted value</param>
		/// <returns>
		/// Returns the converted instance. Conversions between the display text and the 
		/// data value are made through the associated value list.
		/// </returns>
		protected override object GetAutoConvertedDestinationValue( 
			ConversionDirection direction,
			object sourceVal, 
			Type destinationType, 
			out bool isValidConversion,
			EmbeddableEditorOwnerBase owner,
			object ownerContext )
		{
			if (direction == ConversionDirection.EditorToDisplay || direction == ConversionDirection.DisplayToEditor)
			{
				isValidConversion = true;

				IValueList valueList1 = this.ValueList;
				if ( null == valueList1 )
					valueList1 = owner.GetValueList( ownerContext );

				if ( valueList1 != null )
				{
					int item = -1;

					object ownerEditorContext = null;
					
					if ( null != owner )
						ownerEditorContext = owner.GetEditorContext( ownerContext );

					if ( ownerEditorContext is int && (int)ownerEditorContext >= 0 )
					{
						item = (int)ownerEditorContext;
					}
					else
					{
						EmbeddableUIElementBase existingElement = this.ElementBeingEdited;
						
						if ( null != existingElement && 
							object.Equals( existingElement.Owner, owner ) && 
							object.Equals( existingElement.OwnerContext, ownerContext ) )
						{
							item = this.SelectedIndex;
						}
					}

					if ( direction == ConversionDirection.EditorToDisplay )
					{
						sourceVal = valueList1.GetText( sourceVal, ref item );
					} 
					else
					{
						// Find the value of the item matching the text.
						// 
						object originalValue = sourceVal;
						string text = null == sourceVal ? string.Empty : sourceVal.ToString( );

						sourceVal = valueList1.GetValue( text, ref item );

						// If no item found in the value list and the editor doesn't require 
						// selection from the list, then convert using auto conversion.
						//
						if ( null != originalValue && null == sourceVal && null != owner && ! owner.MustSelectFromList( ownerContext ) )
						{
							return base.GetAutoConvertedDestinationValue( 
								direction, originalValue, destinationType, out isValidConversion, 
								owner, ownerContext );
						}
					}
				}

				return sourceVal;
			}

			if ( null != owner && this.IsValueProvidedByCheckedItems( owner, ownerContext ) )
			{
				EditorCheckedListSettings checkedListSettings = owner.GetCheckedListSettings( ownerContext );
				ICheckedItemList checkedItemList = owner.GetValueList( ownerContext ) as ICheckedItemList;

				// Pass the value through the owner's checked list settings' converter.
				// 
				object parseValue = checkedListSettings.ConvertValue( checkedItemList, sourceVal, destinationType, out isValidConversion );
				if ( isValidConversion )
					return parseValue;
			}

			// If the item in the value list associated with the context has a null value,
			// null is a valid value for the owner.
			//
			if ( direction == ConversionDirection.EditorToOwner && null == sourceVal && null != destinationType )
			{
				IValueList valueList1 = this.ValueList;
				if ( null == valueList1 )
					valueList1 = owner.GetValueList( ownerContext );

				if ( null != valueList1 )
				{
					int item;

					object ownerEditorContext = null;
					
					if ( null != owner )
						ownerEditorContext = owner.GetEditorContext( ownerContext );

					if ( ownerEditorContext is int )					
						item = (int)ownerEditorContext;
					else
						item = -1;

					if ( item >= 0 && item < valueList1.ItemCount && null == valueList1.GetValue( item ) )
					{
						isValidConversion = true;
                        return ValueConstraint.ValueToDataValue( null, destinationType, null, null );
					}
				}
			}

			return base.GetAutoConvertedDestinationValue( direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext );
		}



		/// <summary>
		/// Determines whether the assumed destination value is within the acceptable range of destination values
		/// </summary>
		/// <param name="direction">The ConversionDirection that should be used</param>
		/// <param name="destinationVal">Reference to the object to check</param>
		/// <param name="owner">Owner to consider when determining validity of destination value</param>
		/// <param name="ownerContext">OwnerContext to consider when determining validity of destination value</param>
		/// <param name="message">Message indicating why the destination value is not valid</param>
		protected override bool IsDestinationValueValid( 
			ConversionDirection direction,
			object destinationVal, 
			EmbeddableEditorOwnerBase owner,
			object ownerContext,
			out string message )
		{
			IValueList valueList = this.ValueList;

			message = string.Empty;

			if ( direction == ConversionDirection.EditorToOwner )
			{
				if ( null == destinationVal || destinationVal is DBNull )
				{
					if ( owner.IsNullable( ownerContext ) )
						return true;
				}

				// We support non-value lists since the value list property can become null.
				// In that case we should pass this for validation on to the base class.
				if ( null == valueList )
					return base.IsDestinationValueValid( direction, destinationVal, owner, ownerContext, out message );

				int selectedItem = valueList.SelectedItemIndex;

				if ( this.IsValueProvidedByCheckedItems() && 
					 valueList is ICheckedItemList && 
					 null != destinationVal &&
					 ! ( destinationVal is System.Collections.IList ) &&
					 ! ( destinationVal is string ) )
				{
					return false;
				}

				if ( owner.MustSelectFromList( ownerContext ) )
				{
					// The value is valid only if it corresponds with a list item
					string text = valueList.GetText( destinationVal, ref selectedItem );
					return text != null;
				}
				else if ( owner.EnsureValueIsInList( ownerContext ) )
				{
					object newValue = this.ValueList.GetValue( this.GetDisplayValue(), ref selectedItem );

					if ( newValue == null )
					{
						// an empty value is valid if the owner allows null values
						//
						if ( destinationVal == null || ! destinationVal.ToString().Equals( string.Empty ) || ! owner.IsNullable( ownerContext ) )
							return false;
					}
				}

				return base.IsDestinationValueValid( direction, destinationVal, owner, ownerContext, out message );
			}

			return base.IsDestinationValueValid( direction, destinationVal, owner, ownerContext, out message );
		}

		#endregion GetAutoConvertedDestinationValue / IsDestinationValueValid

		#region WantsOwnerKeyEvents

		/// <summary>
		/// Determines if editor wants owner key events forwarded to it.
		/// </summary>
		protected override bool WantsOwnerKeyEvents
		{
			get
			{
				return this.DropDownStyle == DropDownStyle.DropDownList;
			}
		}

		#endregion // WantsOwnerKeyEvents

		#region SupportsDropDown

		/// <summary>
		/// Indicates whether the editor supports a drop down style.
		/// </summary>
		public override bool SupportsDropDown
		{
			get { return true; }
		}

		#endregion // SupportsDropDown

		#region SupportsSelectableText

		/// <summary>
		/// Indicates whether the editor supports selecting its text.
		/// </summary>
		public override bool SupportsSelectableText
		{
			get { return this.DropDownStyle == DropDownStyle.DropDown; }
		}

		#endregion // SupportsSelectableText

		#region GetEmbeddableElementType

		/// <summary>
		/// Returns type of the edit element
		/// </summary>
		public override Type GetEmbeddableElementType()
		{
			return typeof(EditorWithComboUIElement);
		}

		#endregion GetEmbeddableElementType

		#region EditorWithTextUIElement

		internal protected override EditorWithTextUIElement EditorWithTextUIElement
		{ 
			get
			{
				return this.ElementBeingEdited.GetDescendant(typeof(EditorWithTextUIElement)) as EditorWithTextUIElement;
			}
		}

		#endregion // EditorWithTextUIElement

		#region GetEmbeddableElement

		/// <summary>
		/// Returns the EmbeddableUIElementBase object for this editor.
		/// </summary>
		/// <param name="parentElement">The element that would be the desired element's parent</param>
		/// <param name="owner">The EmbeddableEditorOwnerBase object causing the object to be created</param>
		/// <param name="ownerContext">An object from the owner's collection of edit objects</param>
		/// <param name="includeEditElements">If true, include inner edit element for the editor (i.e. For combos, include the text box)</param>
		/// <param name="reserveSpaceForEditElements">If false, no space is reserved for embedded edit elements</param>
		/// <param name="drawOuterBorders">bool indicating whether or not the element should draw its borders.</param>
		/// <param name="isToolTip">Indicates whether elements are being created for a ToolTip.</param>
		/// <param name="previousElement">If owner is maintaining a list of elements and one of them may be
		/// available for reuse, it is provided as a hint but the editor may or may not reuse this element for
		/// the result element.</param>
		public override EmbeddableUIElementBase GetEmbeddableElement(
			UIElement parentElement,
			EmbeddableEditorOwnerBase owner,
			object ownerContext,
			bool includeEditElements,
			bool reserveSpaceForEditElements,
			bool drawOuterBorders,
			bool isToolTip,
			EmbeddableUIElementBase previousElement)
		{
			EditorWithComboUIElement previous = null;
			if( previousElement != null && previousElement.GetType() == typeof(EditorWithComboUIElement) )
				previous = previousElement as EditorWithComboUIElement;

			// if the previous element that is being provided is the element
			// being edited, reuse it.
			//
			if ( null != previousElement && this.ElementBeingEdited == previousElement )
			{
				previousElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
				return previousElement;
			}

			// we cannot reuse the element if its parent doesn't match
			if (previous != null && previous.Parent == parentElement && previousElement is EditorWithComboUIElement)
			{
				previousElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
				return previousElement;
			}

			return new EditorWithComboUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
		}

		#endregion GetEmbeddableElement

		#region GetSize

		/// <summary>
		/// Gets the size of the Editor.
		/// </summary>
		protected override Size GetSize(ref EmbeddableEditorBase.EditorSizeInfo sizeInfo)
		{
			// Must have an owner to query.
			// 
			if ( null == sizeInfo.Owner )
				return Size.Empty;

			EmbeddableEditorOwnerBase owner = sizeInfo.Owner;
			object ownerContext = sizeInfo.OwnerContext;

			Size size = this.InternalGetSize( owner, ownerContext, 
				sizeInfo.ValueOnly,
				sizeInfo.Full,
				sizeInfo.IncludeBorders,
				sizeInfo.MaxTextWidth,
				true,	// include button
				false, sizeInfo.IsToolTip );

			if ( !sizeInfo.Full )
				size.Width = idealComboWidth;

			Size padding = Size.Empty;
			owner.GetPadding( ownerContext, out padding );
			size.Width += padding.Width * 2;
			size.Height += padding.Height * 2;

			if ( sizeInfo.IncludeBorders )
				this.AdjustSizeForOwnerBorders( owner, ownerContext, ref size );

			// Includes the size of the vertical drop-down button
			//
			if ( !sizeInfo.ValueOnly )
				size.Width += SystemInformation.VerticalScrollBarWidth;

			// Add additional width and height for the display styles.
			// 
			EmbeddableElementDisplayStyle displayStyle = owner.GetDisplayStyle( ownerContext );

			if ( ! sizeInfo.IncludeBorders )
			{
				if ( EmbeddableElementDisplayStyle.Office2000 == displayStyle )
				{
					size.Height += 4;
					size.Width += 4;
				}
				else if ( 
					   EmbeddableElementDisplayStyle.OfficeXP			== displayStyle 
					|| EmbeddableElementDisplayStyle.Office2003			== displayStyle 
					|| EmbeddableElementDisplayStyle.VisualStudio2005	== displayStyle
					|| EmbeddableElementDisplayStyle.Office2007			== displayStyle 
					|| EmbeddableElementDisplayStyle.WindowsVista		== displayStyle 
					|| EmbeddableElementDisplayStyle.ScenicRibbon		== displayStyle )
				{
					size.Height += 2;
					size.Width += 2; 
				}
			}

			size.Width += 2;

			return size;
		}

		#endregion // GetSize

		#region DropDown / CloseUp

		/// <summary>
		/// Drops down the value list.
		/// </summary>
		/// <returns>True if the value list was dropped down.</returns>
		protected override bool DoDropDown()
		{
			try
			{
				this.isDroppingDown = true;

				EmbeddableUIElementBase element = this.ElementBeingEdited;
				if ( null == element )
					return false;

				EmbeddableEditorOwnerBase owner = element.Owner;
				object ownerContext = element.OwnerContext;

				if ( ! owner.IsEnabled( ownerContext ) || owner.IsReadOnly( ownerContext ) )
					return false;

				IValueList valueList = this.ValueList;
				if ( null == valueList )
					return false;

				EditorWithComboDropDownButtonUIElement buttonElement = element.GetDescendant( typeof( EditorWithComboDropDownButtonUIElement ) ) as EditorWithComboDropDownButtonUIElement;
				if ( null != buttonElement )
				{
					buttonElement.Pushed = true;
					buttonElement.ButtonState = UIElementButtonState.MouseDownAndOver;
				}

				if ( ! this.IsInEditMode )
				{
					if ( null != buttonElement )
						buttonElement.ButtonState = UIElementButtonState.MouseOver;

					return false;
				}

				this.TextBox.DisableOwnerOnLeaveNotification = true;

				Point origin = this.GetDropDownOriginInScreenCoords( );
				Rectangle elementRect = element.Rect;
				Rectangle dropDownRect = new Rectangle( origin, elementRect.Size );

				Size offset = owner.GetDropDownListOffset( ownerContext );
				dropDownRect.Offset( offset.Width, offset.Height );

				int additionalWidth = owner.GetDropDownListAdditionalWidth( ownerContext );
				dropDownRect = new Rectangle( dropDownRect.Left, dropDownRect.Top, dropDownRect.Width + additionalWidth, dropDownRect.Height );

				string editText = string.Empty;
				string selectedText = string.Empty;
				bool droppedDown = false;
				int selectedIndex = valueList.SelectedItemIndex;

				if ( valueList.ShouldDisplayText )
				{
					editText = this.GetElementText( element, false );

					if ( null != this.EditorValue )
					{
						if ( ! this.IsValueProvidedByCheckedItems( element ) )
							selectedText = valueList.GetText( this.EditorValue, ref selectedIndex );
						else
							selectedText = valueList.GetText( selectedIndex );
					}
				}
				else
				{
					if ( null != this.EditorValue )
						selectedText = valueList.GetText( this.EditorValue, ref selectedIndex );

					editText = (string)this.GetDataFilteredDestinationValue( ConversionDirection.EditorToDisplay, owner, ownerContext );
					if ( null == editText )
						editText = string.Empty;
				}

				DropDownStyle dropDownStyle = this.DropDownStyle;
				AutoCompleteInfo aciInfo = this.AutoCompleteModeInfo;

				if ( ! aciInfo.IsFilteredDropDownVisible && dropDownStyle == DropDownStyle.DropDown )
					this.TextBox.SetTextWithoutFiringValueChangedEvent( editText );

				ValueList vl = valueList as ValueList;
				if ( null != vl && null == vl.Owner )
					valueList.Activate( this );

				if ( aciInfo.IsFilteredDropDownVisible )
					droppedDown = valueList.DropDown( dropDownRect, -1, null );
				else
					droppedDown = valueList.DropDown( dropDownRect, selectedIndex, selectedText );

				if ( ! valueList.ShouldDisplayText )
					valueList.SelectedItemIndex = selectedIndex;

				if ( droppedDown )
				{
					if ( ! aciInfo.IsFilteredDropDownVisible )
						this.SelectAllTextBoxText( );

					if ( null != buttonElement )
						buttonElement.ButtonState = default( UIElementButtonState );

					if ( dropDownStyle == DropDownStyle.DropDownList )
						element.DirtyChildElements( true );
				}

				return droppedDown;
			}
			finally
			{
				this.isDroppingDown = false;
			}
		}

		/// <summary>
		/// Closes up the value list.
		/// </summary>
		protected override void DoCloseUp()
		{
			try
			{
				this.dontProcessIValueListOwnerCloseUp = true;
				IValueList valueList = this.ValueList;
				valueList.CloseUp( );
			}
			finally
			{
				this.dontProcessIValueListOwnerCloseUp = false;
			}

			if ( null == this.ElementBeingEdited )
				return;

			if ( this.DropDownStyle != DropDownStyle.DropDownList )
			{
				bool isOnActiveForm = true;
				try
				{
					isOnActiveForm = Utilities.IsControlOnActiveForm( this.ElementBeingEdited.Owner.GetControl( this.ElementBeingEdited.OwnerContext ) );
				}
				catch
				{
				}

				if ( isOnActiveForm )
				{
					if ( this.SetFocusToEditControlOnCloseUp )
					{
						ValueList vl = this.ValueList as ValueList;
						if ( null == vl || ( null != vl.DropDown && vl.DropDown.Focused ) )
						{
							this.TextBox.SetFocusWithValidation( );
						}
						else
						{
							try
							{
								Form form = UltraControlBase.GetParentForm( this.TextBox );
								if ( null != form && object.ReferenceEquals( Utilities.ActiveForm, form ) &&
									null != vl.DropDown && object.ReferenceEquals( form.ActiveControl, vl.DropDown ) )
								{
									this.TextBox.SetFocusWithValidation( );
								}
							}
							catch
							{
							}
						}
					}

					this.SelectAllTextBoxText( );
				}
			}
			else
			{
				ValueList vl = this.ValueList as ValueList;
				if ( null == vl || ( null != vl.DropDown && vl.DropDown.Focused ) )
				{
					Control control = this.ElementBeingEdited.Owner.GetControl( this.ElementBeingEdited.OwnerContext );
					Utilities.SetFocusToOwnerIfActive( control, control );
				}
			}

			this.TextBox.DisableOwnerOnLeaveNotification = false;

			if ( null != this.ElementBeingEdited )
			{
				EditorWithComboDropDownButtonUIElement buttonElement = this.ElementBeingEdited.GetDescendant( typeof( EditorWithComboDropDownButtonUIElement ) ) as EditorWithComboDropDownButtonUIElement;
				if ( null != buttonElement )
				{
					buttonElement.Pushed = false;
					buttonElement.Invalidate( );
				}
			}

			this.TextBox.ApplyAppearance( );

			if ( ! this.ValueList.ShouldDisplayText )
				this.ElementBeingEdited.DirtyChildElements( );
		}

		/// <summary>
		/// Called before the value list is dropped down.
		/// </summary>
		/// <param name="cancel">Set to true to cancel the drop down.</param>
		protected override void OnBeforeDropDown( ref bool cancel )
		{
			base.OnBeforeDropDown( ref cancel );
		}

		/// <summary>
		/// Called after the value list has been dropped down.
		/// </summary>
		protected override void OnAfterDropDown()
		{
			if ( null == Cursor.Current )
				Cursor.Current = Cursors.Default;

			base.OnAfterDropDown( );
		}

		/// <summary>
		/// Called after the value list has been closed up.
		/// </summary>
		protected override void OnAfterCloseUp()
		{
			base.OnAfterCloseUp( );

			if ( null != this.ElementBeingEdited )
				this.ElementBeingEdited.DirtyChildElements( );
		}

		/// <summary>
		/// Called when the editor is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose( );
		}

		private Point GetDropDownOriginInScreenCoords()
		{
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			Control control = element.Control;
			Rectangle rect = element.Rect;
			return control.PointToScreen( rect.Location );
		}

		#endregion // DropDown / CloseUp

		#region Necessary focus / mouse overrides

		/// <summary>
		/// Determines whether the editor can receive focus.
		/// </summary>
		public override bool CanFocus
		{
			get
			{
				if ( this.DropDownStyle == DropDownStyle.DropDownList )
					return false;
				
				return true;
			}
		}

		/// <summary>
		/// When true the editor currently has focus. The focus can reside in the text box portion, or value list portion.
		/// This property is applicable only if the editor is in edit mode.
		/// </summary>
		public override bool Focused
		{
			get
			{
				if (!this.IsInEditMode)
					return false;

				// Editors with DropDownList UI style do not have a text box
				if (this.DropDownStyle == DropDownStyle.DropDownList)
					return false;

				ValueList vl = this.ValueList as ValueList;

				if (null != vl &&
					vl.Owner == this &&
					vl.IsDropDownComboFocused)
					return true;

				return this.TextBox.Focused;
			}
		}

		/// <summary>
		/// Sets focus to the editor. This method only applies when the editor is in edit mode.
		/// </summary>
		public override bool Focus()
		{
			if (!this.IsInEditMode)
				return false;

			// Editors with DropDownList UI style do not have a text box
			if (this.DropDownStyle == DropDownStyle.DropDownList)
				return false;

			return this.TextBox.SetFocusWithValidation();
		}

		#endregion Necessary focus / mouse overrides

		#region OnOwnerKeyDown/Up/Press

		/// <summary>
		/// Called when an owner key down event occurs.
		/// </summary>
		protected override void OnOwnerKeyDown( KeyEventArgs e )
		{
			if (!this.IsInEditMode)
				return;

			IEmbeddableTextBoxListener listener = this;
			listener.OnKeyDown( e );
		}

		/// <summary>
		/// Called when an owner KeyPress event occurs.
		/// </summary>
		protected override void OnOwnerKeyPress( KeyPressEventArgs e )
		{
			if (!this.IsInEditMode)
				return;

			// Let the data filter indicate whether it handles the conversion.
			if (this.DataFilter != null)
			{
				bool useFilteredValue;
				this.GetDataFilteredDestinationValue( ConversionDirection.DisplayToEditor, out useFilteredValue, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext );
			}

			// If the data filter handles the editor value, then don't process.
			// 
			if ( null == this.DataFilter || 
				this.dfCache.CanHandle[(int)ConversionDirection.DisplayToEditor] != DefaultableBoolean.True )
			{
				if ( this.DropDownStyle == DropDownStyle.DropDownList && null != this.ElementBeingEdited )
				{
					EmbeddableUIElementBase element = this.ElementBeingEdited;

					bool readonlyOwner = element.Owner.IsReadOnly(element.OwnerContext);

					if ( !readonlyOwner )
					{
						bool changed = false;

						if ( this.ElementBeingEdited.Owner.GetAutoEdit( this.ElementBeingEdited.OwnerContext ) )
							changed = this.PerformKeyboardSearch(e.KeyChar);
						else
							changed = this.ProcessAlphaNumericChar(e.KeyChar);

						if ( changed )
						{
							this.OnSelectionChangeCommitted(EventArgs.Empty);
						}
					}
				}
			}

			return;				
		}

		/// <summary>
		/// Called when an owner key up event occurs.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnOwnerKeyUp( KeyEventArgs e )
		{
		}

		#endregion // OnOwnerKeyDown/Up/Press

		#region IsInputKey

		/// <summary>
		/// Determines whether the editor processes input key
		/// </summary>
		public override bool IsInputKey( Keys keyData )
		{
			if (!this.IsInEditMode)
				return false;

			switch ( keyData )
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.F4:
					return true;
			}			

			if ( keyData == ( Keys.Alt | Keys.Up ) || keyData == ( Keys.Alt | Keys.Down ) )
				return true;

			if ( keyData == Keys.Prior || keyData == Keys.Next )
				return true;

			if ( this.DropDownStyle == DropDownStyle.DropDownList )
			{
				if ( keyData == Keys.Home || keyData == Keys.End )
					return true;
			}
			
			if ( keyData == Keys.Enter || keyData == Keys.Return || keyData == Keys.Home || keyData == Keys.End || keyData == Keys.Escape )
			{
				if ( this.IsDroppedDown )
					return true;
			}

			if ( this.DropDownStyle == DropDownStyle.DropDownList && this.IsDroppedDown )
			{
				if ( keyData == Keys.Right || keyData == Keys.Left )
					return true;

				// Space toggles the check state of the item
				if ( this.IsValueProvidedByCheckedItems() && keyData == Keys.Space )
					return true;
			}

			if ( this.DropDownStyle == DropDownStyle.DropDownList )
			{
				if ( keyData == Keys.Right || keyData == Keys.Left )
					return true;

				return false;
			}

			return base.IsInputKey( keyData );
		}
		#endregion IsInputKey

		#region GetElementText

		// Applies the DataFilter to the value that gets converted to the displayed text.
		//
		private bool ApplyDataFilter(
			EmbeddableUIElementBase element,
			string ownerNullText,
			bool isInEditMode, bool allowInvalidConversion,
			object elementValue,
			out string text )
		{
			text = null;
			bool useFilteredValue = false;
			object filteredValue = null;

			// Apply the DataFilter
			if ( this.DataFilter != null )
				filteredValue = this.GetDataFilteredDestinationValue( elementValue, ConversionDirection.EditorToDisplay, out useFilteredValue, element.Owner, element.OwnerContext );

			if ( DataFilter != null &&												  //If a filter has been applied
				 dfCache.CanHandle[ ( int ) ConversionDirection.EditorToDisplay ] == DefaultableBoolean.True )  //that does the transformation
			{
				if ( useFilteredValue )												  //If the filter returned a filtered value
					text = filteredValue as string;									  //Use it
				else if ( allowInvalidConversion )									  //Otherwise, if we allow an invalid conversion
				{
					if ( isInEditMode )												  //If the element is in edit mode
						text = this.CurrentEditText;								  //Use the current edit text
					else															  //Otherwise
						text = ownerNullText;										  //Just use the NullText
				}
				else																  //Otherwise
					text = null;													  //No text

				return true;														  //Filter handled the conversion
			}

			return false;															  //Indicate the filter didn't handle the conversion
		}

		private object GetElementValue( EmbeddableUIElementBase element )
		{
			if ( null == element )
				return null;

			if ( element.IsInEditMode )
				return this.EditorValue;

			return element.Editor.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, element.Owner, element.OwnerContext );
		}
       
		/// <summary>
		/// Returns a string value for the element's value.
		/// </summary>
		/// <param name="element">The UIElementBase ( with our Owner, OwnerContext )</param>
		/// <param name="ignorePasswordChar">True to ignore the password char.</param>
		/// <returns>String value of the ValueList item that corresponds with the data</returns>
		protected internal override string GetElementText(EmbeddableUIElementBase element, bool ignorePasswordChar)
		{
			if ( null == element )
				return string.Empty;

			EditorWithCombo editor = element.Editor as EditorWithCombo;
			if ( null == editor )
				return string.Empty;

			if ( null == this.GetValueList(element) )
				return base.GetElementText( element, ignorePasswordChar );
			
			string returnValue = null;

			EditorCheckedListSettings checkedListSettings;
			ICheckedItemList checkedItemList; 
	
			if ( this.IsValueProvidedByCheckedItems( element ) )
			{
				checkedListSettings = this.GetCheckedListSettings(element);
				checkedItemList = this.GetValueList( element ) as ICheckedItemList;
				if ( null != checkedItemList )
				{
					EmbeddableEditorOwnerBase owner = element.Owner;
					object ownerContext = element.OwnerContext;

					System.Collections.IList checkedItemValues = this.GetCheckedItemListValues( 
						checkedItemList, checkedListSettings, element );

					string filteredText = null;
					if ( this.ApplyDataFilter( element, null, false, false,
						this.GetElementValue( element ), out filteredText ) )
					{
						return filteredText;
					}

                    string text = null;

					// Use the NullText when no items are checked.
					// 
					if ( null != owner && ( null == checkedItemValues || 0 == checkedItemValues.Count ) )
					{
						owner.GetNullText( ownerContext, out text );
                        text = string.IsNullOrEmpty( text ) ? string.Empty : text;
					}

					if (string.IsNullOrEmpty(text))
						return checkedItemList.GetText( 
							checkedItemValues, checkedListSettings.ListSeparatorResolved );
					else
						return text;
				}
			}

			DropDownStyle editStyle = DropDownStyle.DropDown;

			if( this.IsDropDownList( element.Owner, element.OwnerContext ) )
				editStyle = DropDownStyle.DropDownList;

			bool isCurrentEditor = element != null && element == this.ElementBeingEdited;

			object dataVal = this.GetElementValue( element );

			string nullText = string.Empty;

			element.Owner.GetNullText( element.OwnerContext, out nullText );
			
			string s;

			IValueList vl = this.GetValueList( element );

			if ( null == vl )
				return string.Empty;

			int itemIndex = -1;
			bool useEditorContextItemIndex = false;

			// If we are entering edit mode, only pull from the editor context.
			//
			if ( this.IsInEditMode && element == this.ElementBeingEdited && ( ! this.IsEnteringEditMode ) )
			{
				itemIndex = vl.SelectedItemIndex;
			}
			else
			{
				object ownerEditorContext = element.Owner.GetEditorContext( element.OwnerContext );

				if ( ownerEditorContext is int )
				{
					itemIndex = (int)ownerEditorContext;
					
					useEditorContextItemIndex = true;
				}
			}

			if ( itemIndex > -1 && itemIndex < vl.ItemCount )
			{
				object itemValue = vl.GetValue( itemIndex );

				// If the item associated with the itemIndex has the same data value then
				// use that item's text.
				//
				if ( null != dataVal && dataVal.Equals( itemValue ) )
				{
					s = vl.GetText( itemIndex );
				}
				else
				{
					s = vl.GetText( dataVal, ref itemIndex );
				}
			}
			else
			{
				if ( itemIndex > vl.ItemCount - 1 )
					itemIndex = -1;

				s = vl.GetText( dataVal, ref itemIndex );
			}

			if ( itemIndex > -1 || useEditorContextItemIndex )
				element.Owner.SetEditorContext( element.OwnerContext, itemIndex );

			if ( this.ApplyDataFilter( element, nullText, isCurrentEditor, true,
				dataVal, out returnValue ) )
			{
				return returnValue;
			}

			if ( s == null && editStyle == DropDownStyle.DropDown ) 
			{
				bool applyFormatString = isCurrentEditor ? 
					this.AppliesFormatStringWhenInEditMode :
					true;

				s = this.DataValueToText( dataVal, element.Owner, element.OwnerContext, applyFormatString );
			}

			if ( s != null )
			{
				// Make sure we should see the actual data (not the pass char due to password char render)
				if ( !ignorePasswordChar && EditorWithText.ApplyPasswordChar( element, ref s ) )
					return s;

				EditorWithText.ApplyCharacterCasing( element, ref s );
				return s;
			}

			if ( element.Owner.MustDisplayFromList( element.OwnerContext ) )
				return nullText;

			return this.DataValueToText( dataVal, element.Owner, element.OwnerContext );
		}
		#endregion GetElementText

		#region DisplayTextBox

		/// <summary>
		/// Displays the text box unless the style does not allow text editing.
		/// </summary>
		protected internal override void DisplayTextBox()
		{
			// No need to display the textbox if the style does not allow text editing
			if ( this.DropDownStyle == DropDownStyle.DropDownList )
				return;

			base.DisplayTextBox();
		}

		#endregion DisplayTextBox

		#region ApplyDefaultButtonAppearance [static]

		internal static void ApplyDefaultButtonAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( (requestedProps & AppearancePropFlags.BackColor) != 0 && 
				!appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appData.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( (requestedProps & AppearancePropFlags.ForeColor) != 0 && 
				!appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = SystemColors.WindowText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( (requestedProps & AppearancePropFlags.BackColorDisabled) != 0 && 
				!appData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appData.BackColorDisabled = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColorDisabled;
			}

			if ( (requestedProps & AppearancePropFlags.ForeColorDisabled) != 0 && 
				!appData.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
			{
				appData.ForeColorDisabled = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
			}			
		}

		#endregion // ApplyDefaultButtonAppearance

		#region ICloneable.Clone

		/// <summary>
		/// Creates a clone of this instance.
		/// </summary>
		/// <returns></returns>
		object ICloneable.Clone()
		{			
			EditorWithCombo clone = new EditorWithCombo();

			clone.InitializeFrom( this );

			return clone;
		}

		#endregion // ICloneable.Clone

		#region InitializeFrom

		/// <summary>
		/// Copies the editor settings from another editor.
		/// </summary>
		/// <param name="source">The source editor from which to copy.</param>
		protected override void InitializeFrom( EmbeddableEditorBase source )
		{
			base.InitializeFrom( source );

			EditorWithCombo combo = source as EditorWithCombo;

			if ( null != combo )
			{
				this.buttonAlignment	= combo.buttonAlignment;
				this.buttonDisplayStyle = combo.buttonDisplayStyle;
				this.drawMode			= combo.drawMode;
				this.hasMRUList			= combo.hasMRUList;
				this.maxMRUItems		= combo.maxMRUItems;

				// NOTE instead of copying the existing MRU list into another
				// list, we copy the reference - this causes the MRU lists to be shared 
				// between the instances.
				//
				this.mruList = combo.mruList;
			}
		}

		#endregion // InitializeFrom

		#endregion // Overrides

		#region Helper methods

		internal static string GetValueListItemDisplayTextFromDataValue(
			object valueToConvert,
			EmbeddableEditorOwnerBase owner,
			object ownerContext,
			bool isInEditMode)
		{
			if ( null == owner )
				return null;

			IValueList valueList = owner.GetValueList( ownerContext );
			if ( null == valueList )
				return null;

			EditorCheckedListSettings checkedListSettings = owner.GetCheckedListSettings( ownerContext );

			ICheckedItemList checkedItemList;
			 
			if ( null != checkedListSettings &&
				 EditorWithComboValueSource.CheckedItems == checkedListSettings.EditorValueSource )
			{
				checkedItemList = valueList as ICheckedItemList;
				if ( null != checkedItemList )
				{
					return EditorWithCombo.GetCheckedItemListText( checkedListSettings, checkedItemList, valueToConvert, 
						checkedListSettings.ListSeparatorResolved );
				}
			}

			if ( ! valueList.ShouldDisplayText )
				return string.Empty;

			int itemIndex = -1;

			// If we are in edit mode, use the SelectedItemIndex; otherwise use the editor context.
			// 
			if (isInEditMode)
			{
				itemIndex = valueList.SelectedItemIndex;
			}
			else
			{
				object index = owner.GetEditorContext( ownerContext );

				if ( index is int )
					itemIndex = (int)index;
			}
		
			string valueText = valueList.GetText( valueToConvert, ref itemIndex );
			if ( itemIndex > -1 )
				owner.SetEditorContext( ownerContext, itemIndex );

			if ( null != valueText )
				return valueText;
			
			if ( owner.MustSelectFromList( ownerContext ) && owner.MustDisplayFromList( ownerContext ) )
				return string.Empty;

			return null;
		}

		#endregion // Helper methods

		#region GetClone

		/// <summary>
		/// Returns a clone of this editor.
		/// </summary>
		/// <param name="defaultOwner">Owner to associate with the clone.</param>
		/// <returns></returns>
		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			EditorWithCombo clone = new EditorWithCombo( defaultOwner );
			clone.InitializeFrom( this );
			return clone;
		}

		#endregion // GetClone

		#region ResetValueListOnExitEditMode

		/// <summary>
		/// Indicates whether the selection of the value list is cleared when the editor exits edit mode.
		/// </summary>
		protected virtual bool ResetValueListOnExitEditMode
		{
			get
			{
				return true;
			}
		}

		#endregion // ResetValueListOnExitEditMode

		#region OnTextBoxMouseWheel
		/// <summary>
		/// Called when the mouse wheel event of the embeddable textbox occurs.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnTextBoxMouseWheel(MouseEventArgs e)
		{
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			EmbeddableEditorOwnerBase owner = element.Owner;
			object ownerContext = element.OwnerContext;

			bool readOnly = owner.IsReadOnly( ownerContext );
			bool disabled = ! owner.IsEnabled( ownerContext );

			if ( this.IsInEditMode && null != this.ValueList && ! readOnly && ! disabled )
			{
				if ( this.IsDroppedDown )
				{
					ValueList valueList = this.ValueList as ValueList;
					if ( null != valueList )
						valueList.ProcessOnMouseWheel( e );
				}
				else
				{
					// When Handled is set to true, don't process the event.
					//
					HandledMouseEventArgs handledEventArgs;
					if ( null != ( handledEventArgs = e as HandledMouseEventArgs ) )
					{
						if ( handledEventArgs.Handled )
							return;
						handledEventArgs.Handled = true;
					}
					
					this.ValueList.MoveNextItemPreviousItem( e.Delta > 0 );
				}
			}
		}
		#endregion // OnTextBoxMouseWheel

		#region ValueList Property Related

		/// <summary>
		/// Returns the value list instance used by the accessibility object.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual ValueList InternalValueList
		{
			get
			{
				return null;
			}
		}

		#endregion // ValueList Property Related

		#region IValueListOwner Properties/Methods

		System.Windows.Forms.Control IValueListOwner.Control
		{
			get
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;

				if (element != null)
					return element.Owner.GetControl( element.OwnerContext );
				
				return null;			
			}
		}

		IUltraControl IValueListOwner.UltraControl
		{
			get 
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;

				ControlUIElementBase controlElement = element != null ? element.ControlElement : null;

				if ( null == controlElement )
					return null;

				return controlElement.UltraControl;
			}
		}


		System.Windows.Forms.Control IValueListOwner.EditControl
		{
			get
			{
				return this.TextBox;
			}
		}


		System.Windows.Forms.ImageList IValueListOwner.ImageList
		{
			get
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;

				if (element != null)
					return element.Owner.GetImageList( element.OwnerContext );				

				return null;
			}
		}


		bool IValueListOwner.IsDropDownList
		{
			get
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;

				if (element != null)
					return this.IsDropDownList( element.Owner, element.OwnerContext );

				return false;
			}
		}


		void IValueListOwner.OnCloseUp()
		{
			if ( ! this.dontProcessIValueListOwnerCloseUp )
				this.CloseUp();

			AutoCompleteInfo aciInfo = this.AutoCompleteModeInfo;

			// Remove the filter of the filterable value list and select the item
			// matching the edit text.
			//
			if ( aciInfo.IsFilteredDropDownVisible )
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;
				EmbeddableEditorOwnerBase owner = element == null ? null : element.Owner;
				object ownerContext = element == null ? null : element.OwnerContext;
				IFilterableValueList filterableValueList = null == owner
					? null : owner.GetValueList( ownerContext ) as IFilterableValueList;

				if ( null != filterableValueList )
				{
					int suggestIndex = -1;
					try
					{
						filterableValueList.RemoveFilter( );
						string editText = this.CurrentEditText;
						int itemIndex = -1;

						if ( this.IsValid )
						{
							int selectedIndex = this.SelectedIndex;
							string valueText = ((IValueList) filterableValueList).GetText( this.Value, ref itemIndex );

							// If the value's text matches the edit text, nothing needs to be done.
							if ( string.Equals( valueText, editText, StringComparison.InvariantCultureIgnoreCase )
								&& itemIndex == selectedIndex )
							{
								return;
							}

							itemIndex = -1;
							if ( selectedIndex >= 0 
								&& ! aciInfo.IsDropDownClosingByExactMatch
								&& ! aciInfo.IsDropDownClosingByNoFilteredItems )
							{
								string selectedText = ((IValueList) filterableValueList).GetText( selectedIndex );
								if ( ! string.IsNullOrEmpty( selectedText ) && string.Equals( editText, selectedText, StringComparison.InvariantCultureIgnoreCase ) )
									return;
							}
						}

						// Find the item exactly matching the edit text.
						//
						itemIndex = Infragistics.Win.ValueList.GetIndexOfExactMatch( 
							filterableValueList, editText );

						suggestIndex = itemIndex;
					}
					finally
					{
						aciInfo.IsFilteredDropDownVisible = false;
					}

					this.OnSuggestModeCloseUp( filterableValueList, suggestIndex );
				}
			}
		}


		void IValueListOwner.OnSelectedItemChanged()
		{
			if ( this.isDroppingDown )
				return;

			if (!this.IsInEditMode)
				return;

			bool valueProvidedByCheckedItems = this.IsValueProvidedByCheckedItems();

			AutoCompleteInfo aciInfo = this.AutoCompleteModeInfo;

			if ( ! valueProvidedByCheckedItems )
			{
				if ( this.ValueList.SelectedItemIndex == -1 )
					this.EditorValue = null;
				else
					this.EditorValue = this.ValueList.GetValue( this.ValueList.SelectedItemIndex );
			}

			this.lastSelectedItemIndex = this.ValueList.SelectedItemIndex;

			if ( null != this.ElementBeingEdited &&
				this.lastSelectedItemIndex != -1 )
			{
				this.ElementBeingEdited.Owner.SetEditorContext( this.ElementBeingEdited.OwnerContext, this.lastSelectedItemIndex );
			}
			
			if (null != this.ElementBeingEdited)
				this.ElementBeingEdited.Owner.AccessibilityNotifyClients( this.ElementBeingEdited.OwnerContext, AccessibleEvents.Selection);

			if ( this.DropDownStyle == DropDownStyle.DropDown  )
			{
				if ( ! valueProvidedByCheckedItems )
					this.UpdateTextBoxContents();

				this.TextBox.ApplyAppearance();

				if ( ! valueProvidedByCheckedItems )
					this.SelectAllTextBoxText();
			}

			// Dirty the ui elements when the value list selection changes.
			//
			if ( null != this.ElementBeingEdited )
				this.ElementBeingEdited.DirtyChildElements( );

			if (!this.suppressEventFiring)
			{
				if ( ! valueProvidedByCheckedItems )
					this.RaiseValueChangedEvent();

				if (!this.IsInEditMode)
					return;

				// While processing text changes raise the selection changed event
				// only when the drop down is closing due to an exact match.
				//
				if ( ! aciInfo.IsProcessingTextChanged || aciInfo.IsDropDownClosingByExactMatch )
					this.RaiseSelectionChangedEvent();
			}
		}


		void IValueListOwner.OnSelectionChangeCommitted()
		{
			bool valueProvidedByCheckedItems = this.IsValueProvidedByCheckedItems();

			if ( ! valueProvidedByCheckedItems )
			{
				if ( this.ValueList.SelectedItemIndex == -1 )
					this.EditorValue = null;
				else
					this.EditorValue = this.ValueList.GetValue( this.ValueList.SelectedItemIndex );
			}

			if ( null != this.ElementBeingEdited &&
				this.ValueList.SelectedItemIndex != -1 )
			{
				this.ElementBeingEdited.Owner.SetEditorContext( this.ElementBeingEdited.OwnerContext, this.ValueList.SelectedItemIndex );
			}

			if ( this.DropDownStyle == DropDownStyle.DropDown )
			{
				// Update the text box contents before raising the selection committed event.
				if (!this.IsValueProvidedByCheckedItems())
					this.UpdateTextBoxContents();

				this.SelectAllTextBoxText();
			}

			// When clearing the selection while suggesting don't raise the event.
			//
			if ( null == this.autoCompleteModeInfo || ! this.autoCompleteModeInfo.IsClearingSelectedIndexToBeginSuggestMode )
				this.OnSelectionChangeCommitted( new EventArgs( ) );

			if ( null != this.ElementBeingEdited )
				this.ElementBeingEdited.DirtyChildElements( );
		}

		System.Drawing.Size IValueListOwner.SizeOfImages
		{
			get
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;

				if (element != null)
				{
					Size imageSize;

					if ( element.Owner.GetSizeOfImages( element.OwnerContext, out imageSize ) )
						return imageSize;

					return new Size( 16, 16 );
				}

				return new Size( 16, 16 );
			}
		}


		void IValueListOwner.ResolveValueListAppearance( 
			ref AppearanceData appData, 
			AppearancePropFlags requestedProps)
		{
			EmbeddableUIElementBase element = this.ElementBeingEdited;

			if (null == element)
				return;

			EmbeddableEditorOwnerBase owner = element.Owner;
			object ownerContext = element.OwnerContext;

			// Use the styles to get the appearance.
			//
			ResolutionOrderInfo resOrderInfo;
			UIRole role = StyleUtilities.GetRole( owner, ownerContext, "ComboValueListDropDown", out resOrderInfo );
			StyleUtilities.ResolveAppearance( true, resOrderInfo, role, ref appData, ref requestedProps, RoleState.Normal );
			bool returnValue = resOrderInfo.UseControlInfo && 
				element.Owner.ResolveAppearance(
				element.OwnerContext,
				ref appData,
				ref requestedProps,
				EmbeddableEditorArea.DropDown,
				element.IsHotTracking);
			StyleUtilities.ResolveAppearance( false, resOrderInfo, role, ref appData, ref requestedProps, RoleState.Normal );

			if (!returnValue)
			{
				this.ResolveRemainingDefaults( ref appData, requestedProps );
			}

			this.ResolveAppearanceUltimateDefaults( ref appData, ref requestedProps );
		}

		internal protected virtual void ResolveAppearanceUltimateDefaults(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
		}

		internal protected virtual void InternalResolveValueListAppearance(
			ref AppearanceData appData, 
			AppearancePropFlags requestedProps)
		{
		}



		ValueListsCollection IValueListOwner.ValueLists
		{
			get
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;

				if (null != element)
					return element.Owner.GetValueListsCollection(element.OwnerContext);
					
				return null;
			}
		}

		void IValueListOwner.OnListGotFocus()
		{
			if ( this.DropDownStyle == DropDownStyle.DropDown )
				this.TextBox.DisableOwnerOnLeaveNotification = false;
		}

		Infragistics.Win.UltraWinScrollBar.ScrollBarLook IValueListOwner.ScrollBarLook
		{
			get
			{
				return this.ScrollBarLook;
			}
		}

		Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle IValueListOwner.ScrollBarViewStyle
		{
			get
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;
				
				if (element != null)
				{
					return element.Owner.GetScrollBarViewStyle(element.OwnerContext);
				}

				return Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Default;
			}
		}

		EmbeddableElementDisplayStyle IValueListOwner.DisplayStyle
		{
			get
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;
				
				if (element != null)
				{
					return element.Owner.GetDisplayStyle(element.OwnerContext);
				}
				
				return EmbeddableElementDisplayStyle.Default;
			}
		}

		#endregion // IValueListOwner Properties/Methods

		#region OnSelectionChangeCommitted

		/// <summary>
		/// Fires the <see cref="SelectionChangeCommitted"/> event
		/// </summary>
		protected internal virtual void OnSelectionChangeCommitted( EventArgs e )
		{
			if (this.SelectionChangeCommitted != null)
				this.SelectionChangeCommitted(this, e);
		}

		#endregion OnSelectionChangeCommitted

		#region IMRUListProvider Members

		bool IMRUListProvider.SupportsMRUList
		{
			get
			{
				// The MRU list is not supported in the suggest modes.
				// 
				if ( this.IsInEditMode )
				{
					EmbeddableUIElementBase element = this.ElementBeingEdited;
					EmbeddableEditorOwnerBase owner = null != element ? element.Owner : null;
					object ownerContext = null != element ? element.OwnerContext : null;
					AutoCompleteMode autoCompleteMode = null != owner ? owner.GetAutoCompleteMode( ownerContext )
						: AutoCompleteMode.Default;
					if ( autoCompleteMode == AutoCompleteMode.Suggest 
						|| autoCompleteMode == AutoCompleteMode.SuggestAppend )
						return false;
				}

				return this.HasMRUList;
			}
		}


		System.Collections.ArrayList IMRUListProvider.MRUList
		{
			get
			{
				return this.InternalMRUList;
			}
		}

		int IMRUListProvider.MaxItems
		{
			get
			{
				return this.MaxMRUItems;
			}
		}

		void IMRUListProvider.OnSelectionChangeCommitted( ValueListItem item )
		{
			// The newly selected item should always go first in the MRU list.
			// 
			if ( this.InternalMRUList.Contains( item.DataValue ) )
				this.InternalMRUList.Remove( item.DataValue );
			
			this.InternalMRUList.Insert( 0, item.DataValue );

			if ( this.InternalMRUList.Count > this.MaxMRUItems )
				this.InternalMRUList.RemoveAt( this.InternalMRUList.Count - 1 );

			ValueList vl = this.ValueList as ValueList;
			if (null != vl)
				vl.forceLoadCombo = true;
		}

		#endregion IMRUListProvider Members

		#region ResolveRemainingDefaults

		internal void ResolveRemainingDefaults(ref AppearanceData appearance, AppearancePropFlags requestedProps)
		{
			if ( (requestedProps & AppearancePropFlags.BackColor) != 0 && 
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ))
			{
				appearance.BackColor = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( (requestedProps & AppearancePropFlags.BackColor2) != 0 && 
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ))
			{
				appearance.BackColor2 = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			if ( (requestedProps & AppearancePropFlags.BackColorDisabled) != 0 && 
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ))
			{
				appearance.BackColorDisabled = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColorDisabled;
			}

			if ( (requestedProps & AppearancePropFlags.BackColorDisabled2) != 0 && 
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled2 ))
			{
				appearance.BackColorDisabled2 = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColorDisabled2;
			}

			if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && 
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor))
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ((requestedProps & AppearancePropFlags.ForeColorDisabled) != 0 && 
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled))
			{
				appearance.ForeColorDisabled = SystemColors.InactiveCaptionText;
				requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor) != 0 && 
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor))
			{
				EmbeddableElementDisplayStyle displayStyle = ((IValueListOwner)this).DisplayStyle;

				if ( EmbeddableElementDisplayStyle.Office2007 == displayStyle )
				{
					appearance.BorderColor = Office2007ColorTable.Colors.PopupMenuBorder;
				}
				else if (EmbeddableElementDisplayStyle.ScenicRibbon == displayStyle)
				{
					appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupMenuBorder;
				}
				else
				{
					appearance.BorderColor = SystemColors.WindowText;
				}
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( (requestedProps & AppearancePropFlags.TextHAlign) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ))
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}
			if ( (requestedProps & AppearancePropFlags.TextVAlign) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ))
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}
			if ( (requestedProps & AppearancePropFlags.ImageHAlign) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ))
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}
			if ( (requestedProps & AppearancePropFlags.ImageVAlign) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ))
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}
		}

		#endregion ResolveRemainingDefaults

		#region PerformKeyboardSearch

		#region NonprivateMembers

		internal bool ProcessAlphaNumericChar(char keyChar)
		{
			if ( this.DropDownStyle != DropDownStyle.DropDownList )
				return false;

			if ( this.ValueList == null )
				return false;

			if (this.ElementBeingEdited != null)
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;

				bool readonlyOwner = element.Owner.IsReadOnly(element.OwnerContext);

				// if the editor/owner are read only, don't allow the change
				if ( readonlyOwner )
					return false;
			}

			int actualIndex = this.ValueList.SelectedItemIndex;
			int startIndex = actualIndex;

			// search through the items one after another; when at the end of the list, 
			// start searching at the top
			if (startIndex < (this.ValueList.ItemCount - 1))
			{
				startIndex ++;
			}
			else if (startIndex == (this.ValueList.ItemCount - 1))
			{
				actualIndex = 0;
				startIndex = 0;
			}
			
			bool alreadySelected = actualIndex >= 0;
			string val = keyChar.ToString();

			// search for the next item in the list starting at the start index
			object dataValue = this.ValueList.GetValue( val, ref actualIndex, startIndex, true );
			
			// if we found a match, select the item
			if (dataValue != null)
			{
				this.ValueList.SelectedItemIndex = actualIndex;
				return true;
			}
			else if (alreadySelected)
			{
				// if the item wasn't found, search through the entire list
				actualIndex = -1;
				dataValue = this.ValueList.GetValue( val, ref actualIndex, actualIndex, true );

				if (dataValue != null)
				{
					this.ValueList.SelectedItemIndex = actualIndex;
					return true;
				}
			}

			return false;
		}

		internal bool PerformKeyboardSearch(char keyChar)
		{
			bool searchSuccessful = false;
			IValueList valueList = this.ValueList;
			if ( !this.IsInEditMode || this.DropDownStyle != DropDownStyle.DropDownList ||
				valueList == null || valueList.ItemCount == 0 ||
				null == this.ElementBeingEdited || !this.ElementBeingEdited.Owner.GetAutoEdit( this.ElementBeingEdited.OwnerContext ) )
				return false;

			// reset the string if the interval has been exceeded or some overflow condition occurs
			int interval = Environment.TickCount - this.lastKeystrokeTimeStamp;

			if (interval < 0 || interval > KEYBOARD_SEARCH_INTERVAL)
				this.keyboardSearchString = string.Empty;

			// Reset the string if it only holds the carriage return character
			if (this.keyboardSearchString == "\r")
				this.keyboardSearchString = string.Empty;
			
			bool isEmptyString = this.keyboardSearchString.Length == 0;

			this.lastKeystrokeTimeStamp = Environment.TickCount;
			this.keyboardSearchString += keyChar.ToString().ToLower();

			// Start searching at index 0 if no item is selected.
			int currentIndex = valueList.SelectedItemIndex != -1 ? valueList.SelectedItemIndex : 0;

			if ( isEmptyString && valueList.SelectedItemIndex > -1 )
				currentIndex++;

			int startingPosition = IndexOfItem( valueList, this.keyboardSearchString, currentIndex, valueList.ItemCount );

			if (startingPosition == -1)
				startingPosition = IndexOfItem( valueList, this.keyboardSearchString, 0, currentIndex );

			if ( startingPosition >= 0 && startingPosition != valueList.SelectedItemIndex )
			{
				if ( !this.SetSelectionByKeyboard( startingPosition, this.HasMRUList ? this.MRUList : null ) )
				valueList.SelectedItemIndex = startingPosition;

				searchSuccessful = true;
			}

			return searchSuccessful;
		}

		#endregion NonprivateMembers

		#region Private members

		private bool SetSelectionByKeyboard( int newSelectedIndex, object[] mruList )
		{
			bool hasMRUList = mruList != null && mruList.Length > 0;
			IValueList valueList = this.ValueList;
			ValueList vl = valueList as ValueList;

			// let outsiders handle the functionality for other valuelists
			if (!hasMRUList || vl == null)
				return false;

			object newValue = valueList.GetValue( newSelectedIndex );

			for ( int i = 0; i < mruList.Length; i ++ )
			{
				if ( object.Equals( newValue, mruList[i] ) )
				{
					valueList.SelectedItemIndex = newSelectedIndex;
					return true;
				}
			}

			// The MRU items are displayed before the list items in the drop down, so
			// offset the index by the count of MRU items.
			//
			ValueListDropDown dropDown = vl.DropDown;
			int itemIndexToMove = newSelectedIndex + mruList.Length;

			dropDown.SelectItemByKeyboard( itemIndexToMove, ValueListDropDownAction.SelectPreviousItem, true );

			UIElement elem = dropDown.UIElement;
			if (null != elem)
				elem.DirtyChildElements(true);

			return true;
		}

		private static int IndexOfItem( IValueList valueList, string searchString, int startIndex, int endIndex)
		{
			if ( valueList == null )
				return -1;

			IFilterableValueList filterableList = valueList as IFilterableValueList;

			int retVal = -1;

			// Start search from the specified item index
			//
			for ( int i = startIndex; i < endIndex; i++ )
			{
				string str = valueList.GetText( i );

				if ( null == str )
					continue;

				str = str.ToLower( );

				if ( str.StartsWith( searchString ) )
				{
					// Skip items that are not visible.
					//
					if ( null == filterableList || filterableList.IsItemVisible( i ) )
					{
						retVal = i;
						break;
					}
				}
			}

			return retVal;
		}

		#endregion Private members

		#endregion // PerformKeyboardSearch

		#region ProcessAutoComplete/Suggest

		private bool ProcessAutoComplete(Keys lastKeyDown)
		{
			if ( this.AutoCompleteModeInfo.IsProcessingTextChanged )
				return false;

			#region Setup

			EmbeddableTextBox edit = this.TextBox;
			IValueList valueList = this.ValueList;
			IFilterableValueList filterableList = valueList as IFilterableValueList;
			string editText = edit.Text;

			EmbeddableUIElementBase element = this.ElementBeingEdited;
 
			EmbeddableEditorOwnerBase owner = element.Owner;
			object ownerContext = element.OwnerContext;

			AutoCompleteInfo aciInfo = this.AutoCompleteModeInfo;

			// Don't allow autocomplete if there are no items in the list.
			if ( DropDownStyle == DropDownStyle.DropDownList ||
				valueList == null || valueList.ItemCount == 0 ||
				null == element || !this.IsInEditMode )
				return false;

			AutoCompleteMode autoCompleteMode = null != owner
				? owner.GetAutoCompleteMode( ownerContext )
				: AutoCompleteMode.None;

			// If AutoEdit is true and AutoCompleteMode is default, then the default will be Append.
			// 
			if ( autoCompleteMode == AutoCompleteMode.Default )
			{
				bool autoEdit = owner.GetAutoEdit( ownerContext );
				autoCompleteMode = autoEdit ? AutoCompleteMode.Append : AutoCompleteMode.None;
			}

			AutoSuggestFilterMode filterMode = null != owner
				? owner.GetAutoSuggestFilterMode(ownerContext)
				: AutoSuggestFilterMode.Default;

			if ( filterMode == AutoSuggestFilterMode.Default )
				filterMode = AutoSuggestFilterMode.StartsWith;

			this.AdjustAutoCompleteMode(ref autoCompleteMode);

			if ( autoCompleteMode == AutoCompleteMode.None )
				return false;

			bool suggestMode = autoCompleteMode == AutoCompleteMode.Suggest
				|| autoCompleteMode == AutoCompleteMode.SuggestAppend;
			bool appendMode = autoCompleteMode == AutoCompleteMode.Append
				|| autoCompleteMode == AutoCompleteMode.SuggestAppend;

			// If the text box is in IME composition mode, then
			// don't do the auto-append functionality.
			// 
			if ( this.TextBox.IsInIMEComposition )
				appendMode = false;

			if ( filterMode == AutoSuggestFilterMode.Contains )
			{
				if ( suggestMode )
					appendMode = false;
				else if ( appendMode )
					filterMode = AutoSuggestFilterMode.StartsWith;
			}

			aciInfo.IsAppendMode = appendMode;
			aciInfo.IsSuggestMode = suggestMode;

			#endregion // Setup

			try
			{
				aciInfo.IsProcessingTextChanged = true;

				int itemCount = valueList.ItemCount;

				if ( suggestMode && null != filterableList )
				{
					itemCount = filterableList.ApplyFilter( editText, filterMode );
					suggestMode = itemCount >= 0;

					// If the filter removed all matching items, make sure to reset the
					// filter so the auto editing works with the original item list
					//
					if ( itemCount == 0 )
						filterableList.RemoveFilter( );
				}

				bool filtersApplied = 
					suggestMode && null != filterableList && 
					itemCount > 0;

				if ( filtersApplied && this.IsDroppedDown )
					aciInfo.IsFilteredDropDownVisible = true;

				// If deleting, clear out the current selection
				bool isDeletionKey = lastKeyDown == Keys.Back || lastKeyDown == Keys.Delete;

				if ( isDeletionKey )
				{
					try
					{
						aciInfo.IsClearingSelectedIndexToBeginSuggestMode = true;
						this.ClearSelectedIndex( ); 
					}
					finally
					{
						aciInfo.IsClearingSelectedIndexToBeginSuggestMode = false;
					}
				}

				bool hasEditText = ! string.IsNullOrEmpty( editText );
				int originalSelIndex = valueList.SelectedItemIndex;

				// Search for an item matching the edit text, starting with the selected
				// item if its text matches the edit text.
				//
				int matchIndex = -1;
				int searchStartIndex = originalSelIndex;
				object matchingDataValue = null;

				if ( hasEditText )
				{
					if ( originalSelIndex >= 0 )
					{
						string selectedText = valueList.GetText( originalSelIndex );
						if ( ! string.Equals( selectedText, editText, StringComparison.InvariantCultureIgnoreCase ) )
							searchStartIndex = 0;
					}

					matchingDataValue = valueList.GetValue( editText, ref matchIndex, searchStartIndex, true );

					if ( null == matchingDataValue && searchStartIndex > 0 )
					{
						searchStartIndex = 0;
						matchingDataValue = valueList.GetValue( editText, ref matchIndex, searchStartIndex, true );
					}
				}

				string matchText = null == matchingDataValue 
					? null 
					: valueList.GetText( matchIndex );

				if ( null != matchingDataValue && null == matchText )
					return false;

				bool isExactMatch = string.Compare( editText, matchText, StringComparison.InvariantCultureIgnoreCase ) == 0;

				if ( suggestMode )
				{
					bool isSingleExactMatch = isExactMatch && itemCount == 1;

					if ( this.IsDroppedDown )
					{
						// Close up the filtered drop down if there is nothing more to suggest.
						if ( ! ( hasEditText && filtersApplied && ! isSingleExactMatch ) )
						{
							try
							{
								if ( isSingleExactMatch )
									aciInfo.IsDropDownClosingByExactMatch = true;
								else
									aciInfo.IsDropDownClosingByNoFilteredItems = true;

								this.CloseUp( );
							}
							finally
							{
								aciInfo.IsDropDownClosingByExactMatch = false;
								aciInfo.IsDropDownClosingByNoFilteredItems = false;
							}
						}
					}
					else
					{
						// Drop down the filtered list.
						if ( hasEditText && filtersApplied && ! isSingleExactMatch )
						{
							try
							{
								aciInfo.IsClearingSelectedIndexToBeginSuggestMode = true;
								valueList.SelectedItemIndex = -1;
							}
							finally
							{
								aciInfo.IsClearingSelectedIndexToBeginSuggestMode = false;
							}

							aciInfo.IsFilteredDropDownVisible = true;
							suggestMode = this.DropDown( );

							if ( ! suggestMode )
							{
								aciInfo.IsFilteredDropDownVisible = false;
								if ( null != filterableList )
									filterableList.RemoveFilter( );
							}
						}

						// Select the single exactly matching item.
						if ( isExactMatch && hasEditText && filtersApplied && isSingleExactMatch && matchIndex >= 0 )
						{
							try
							{
								aciInfo.IsDropDownClosingByExactMatch = true;
								this.SelectedIndex = matchIndex;
							}
							finally
							{
								aciInfo.IsDropDownClosingByExactMatch = false;
								filterableList.RemoveFilter( );
							}
						}
					}
				}

				if ( string.IsNullOrEmpty( matchText ) )
					return false;

				if ( appendMode )
				{
					if ( null != matchText && ! isDeletionKey )
						edit.SetTextWithoutFiringValueChangedEvent( matchText );

					if ( ! suggestMode && hasEditText && ! isDeletionKey && null != matchingDataValue )
					{
						object[] mruList = this.HasMRUList ? this.MRUList : null;
						if ( ! this.SetSelectionByKeyboard( matchIndex, mruList ) )
							this.ValueList.SelectedItemIndex = matchIndex;

						if ( ! this.IsInEditMode )
							return true;
					}

					// Select the appended part of the text
					if ( null != matchText && ! isDeletionKey )
					{
						this.SelectionStart = editText.Length;
						this.SelectionLength = matchText.Length - editText.Length;
					}
				}

				#region Fire Editor Value and Selection Changed Event

				// If the text box text and the edit value are out of sync then fire the event(s) to bring
				// them in sync.
				// 
				object destValue;
                if ( null == matchingDataValue )
                    destValue = editText;
                else
                    destValue = matchingDataValue;

                bool mustSetEditorValue = ( ! appendMode || ! isDeletionKey )
					? ! Object.Equals( this.EditorValue, destValue )
					: true;

                if ( ! mustSetEditorValue && suggestMode && ! isExactMatch )
					mustSetEditorValue = true;

                if ( mustSetEditorValue )
				{
					this.EditorValue = isExactMatch ? matchingDataValue : editText;
					this.RaiseValueChangedEvent();
				}

				bool selectionChanged = ! suggestMode && originalSelIndex != valueList.SelectedItemIndex;

				if ( selectionChanged && ! isDeletionKey )
					this.RaiseSelectionChangedEvent( );

				#endregion // Fire Editor Value and Selection Changed Event

				return true;
			}
			finally
			{
                aciInfo.IsProcessingTextChanged = false;
			}
		}

		#region AutoCompleteModeInfo

		/// <summary>
		/// Object that captures state information while editor is in edit mode.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public class AutoCompleteInfo
		{
			/// <summary>
			/// Indicates whether we are in append mode.
			/// </summary>
			public bool IsAppendMode;

			/// <summary>
			/// Indicates whether we are in suggest mode.
			/// </summary>
			public bool IsSuggestMode;

			/// <summary>
			/// Indicates whether the filtered drop down is currently visible. This means there is a
			/// filter applied and there is a filtered drop down visible too.
			/// </summary>
			public bool IsFilteredDropDownVisible;

			/// <summary>
			/// Indicates that we are still processing the text changed event.
			/// </summary>
			public bool IsProcessingTextChanged;

			/// <summary>
			/// Indicates whether the drop down is closing due to an exact match.
			/// </summary>
			public bool IsDropDownClosingByExactMatch;

			/// <summary>
			/// Indicates whether the drop down is closing due to there being no filtered items.
			/// </summary>
			public bool IsDropDownClosingByNoFilteredItems;

			/// <summary>
			/// Indicates whether the selected index is being cleared to begin the suggest mode.
			/// </summary>
			public bool IsClearingSelectedIndexToBeginSuggestMode;

			/// <summary>
			/// Resets the variables in this object.
			/// </summary>
			public void Reset()
			{
				this.IsAppendMode = false;
				this.IsAppendMode = false;
				this.IsClearingSelectedIndexToBeginSuggestMode = false;
				this.IsDropDownClosingByExactMatch = false;
				this.IsDropDownClosingByNoFilteredItems = false;
				this.IsFilteredDropDownVisible = false;
				this.IsProcessingTextChanged = false;
				this.IsSuggestMode = false;
            }
        }

        #endregion // AutoCompleteModeInfo

		#endregion // ProcessAutoComplete/Suggest

		#region AutoCompleteModeInfo Property

		/// <summary>
		/// This is used to store state information while the editor is in edit mode.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public AutoCompleteInfo AutoCompleteModeInfo
		{
			get
			{
				if ( null == this.autoCompleteModeInfo ) 
					this.autoCompleteModeInfo = new AutoCompleteInfo( );

				return this.autoCompleteModeInfo;
			}
		}

		#endregion // AutoCompleteModeInfo Property

		#region ValidateMRUListContents

		internal void ValidateMRUListContents()
		{
			ValueList vl = this.ValueList as ValueList;
			if (null != vl && HasMRUList)
				vl.forceLoadCombo = true;

			if ( !this.IsInEditMode )
				return;

			if ( null == this.InternalMRUList || InternalMRUList.Count == 0 )
				return;

			System.Collections.ArrayList updatedList = new System.Collections.ArrayList();
			
			foreach ( object mruDataValue in this.InternalMRUList )
			{
				if ( updatedList.Count == this.MaxMRUItems )
					break;

				int index = -1;

				// first try to convert the value to the text of an item
				string result = this.ValueList.GetText( mruDataValue, ref index );

				// if we found the item then add the value to the list - otherwise 
				// take the result of the conversion from the text to the data value
				if (result != null)
				{
					updatedList.Add( mruDataValue );
				}
				else
				{
					if (mruDataValue is string)	// strings may need to be validated against the list
					{
						object val = this.ValueList.GetValue( mruDataValue.ToString(), ref index );
						
						// only add items that were resolved
						if (null != val)
							updatedList.Add(val);
					}
				}

			}

			this.mruList = updatedList;
		}
		#endregion ValidateMRUListContents

		#region SetInitialSelectedIndex

		internal void SetInitialSelectedIndex()
		{
			if (!this.IsInEditMode)
				return;
			
			object selIndexRaw = this.ElementBeingEdited.Owner.GetEditorContext( this.ElementBeingEdited.OwnerContext );
			if (selIndexRaw is int)
			{
				int selIndex = (int)selIndexRaw;
				if (null != this.ValueList && selIndex < this.ValueList.ItemCount)
					this.ValueList.SelectedItemIndex = selIndex;
			}
		}

		#endregion //SetInitialSelectedIndex	

		#region HookOwningControlOnMouseWheel

		internal void HookOwningControlOnMouseWheel(bool unhook)
		{
			if (!this.IsInEditMode)
				return;

			System.Windows.Forms.Control owningControl = this.ElementBeingEdited.Owner.GetControl( this.ElementBeingEdited.OwnerContext );

			if (owningControl == null)
				return;

			if (!unhook)
			{
				owningControl.MouseWheel += new MouseEventHandler(this.OnOwningControlMouseWheel);
				return;
			}

			owningControl.MouseWheel -= new MouseEventHandler(this.OnOwningControlMouseWheel);
		}

		private void OnOwningControlMouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( null != this.ElementBeingEdited )
			{
				EmbeddableEditorOwnerBase owner = this.ElementBeingEdited.Owner;
				object ownerContext = this.ElementBeingEdited.OwnerContext;

				bool disabled = !owner.IsEnabled( ownerContext );
				bool readOnly = owner.IsReadOnly( ownerContext );

				if ( disabled || readOnly )
					return;

				// Only process wheel events if allowed.
				//
				if ( ! owner.CanProcessMouseWheel( ownerContext ) )
					return;
			}

			this.ProcessOnMouseWheel(e);
		}

		/// <summary>
		/// Handles the MouseWheel event for the associated control
		/// </summary>
		/// <param name="e"></param>
		protected virtual void ProcessOnMouseWheel(MouseEventArgs e)
		{
			HandledMouseEventArgs handledEventArgs = e as HandledMouseEventArgs;
			if ( null != handledEventArgs && handledEventArgs.Handled )
				return;

			if (!this.IsDroppedDown)
			{
				if (e.Delta != 0)
				{
					bool up = e.Delta > 0;

					IValueList valueList = this.ValueList;
					if ( null != valueList )
						valueList.MoveNextItemPreviousItem(up);
					
					// Since we handled the event, set the Handled property to true.
					//
					if ( null != handledEventArgs )
						handledEventArgs.Handled = true;
				}
			}
			else
			{
				ValueList vl = this.ValueList as ValueList;
				if ( null != vl )
					vl.ProcessOnMouseWheel( e );
			}
		}
		#endregion // HookOwningControlOnMouseWheel

		#region AdjustAutoCompleteMode

		private void AdjustAutoCompleteMode( ref AutoCompleteMode autoCompleteMode )
		{
			// Don't autocomplete/suggest when the value is provided by the checked items.
			//
			if ( autoCompleteMode != AutoCompleteMode.None )
			{
				ICheckedItemList checkedItemList = this.ValueList as ICheckedItemList;
				EditorCheckedListSettings checkedListSettings = null != checkedItemList
					? this.GetCheckedListSettings( this.ElementBeingEdited ) : null;

				if ( null != checkedListSettings )
				{
					if ( checkedListSettings.EditorValueSource == EditorWithComboValueSource.CheckedItems )
					{
						autoCompleteMode = AutoCompleteMode.None;
					}
					else 
					{
						if ( default( CheckStyle ) != checkedItemList.CheckBoxStyle )
						{
							if ( AutoCompleteMode.Suggest == autoCompleteMode )
								autoCompleteMode = AutoCompleteMode.None;
							else if ( AutoCompleteMode.SuggestAppend == autoCompleteMode )
								autoCompleteMode = AutoCompleteMode.Append;
						}
					}
				}
			}
		}
		#endregion // AdjustAutoCompleteMode

		#region RaiseValueChangedWhenCheckStateChanged

		/// <summary>
		/// Determines whether we should raise the value changed event when an item's check state changes.
		/// </summary>
		protected virtual bool RaiseValueChangedWhenCheckStateChanged
		{
			get
			{
				return true;
			}
		}
		#endregion // RaiseValueChangedWhenCheckStateChanged

		/// <summary>
		/// Determines whether to allow keyboard input when values are provided by checked items.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected virtual bool AllowKeyboardInputForMultiSelect
		{
			get
			{
				return false;
			}
		}

		#region OnSuggestModeCloseUp
		/// <summary>
		/// Selects the item in the value list.
		/// </summary>
		/// <param name="valueList"></param>
		/// <param name="selectedIndex"></param>
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected virtual void OnSuggestModeCloseUp( IFilterableValueList valueList, int selectedIndex )
		{
			valueList.SelectedItemIndex = selectedIndex;
		}
		#endregion // OnSuggestModeCloseUp

		#region AccessibilityObject

		#region EditorWithComboAccessibleObject

		/// <summary>
		/// Accessibility object.
		/// </summary>
		protected class EditorWithComboAccessibleObject : EditorWithText.EditorWithTextAccessibleObject
		{
			#region Private members

			private EmbeddableEditorBase.EmbeddableEditorAccessibleObject.DropDownButtonAccessibleObject dropdownButton;
			private EmbeddableEditorBase.EmbeddableEditorAccessibleObject.ValueListAccessibleObject valueListObject;

			#endregion // Private members

			#region Constructor

			/// <summary>
			/// Initializes a new instance of <see cref="EditorWithComboAccessibleObject"/>.
			/// </summary>
			/// <param name="parent">Parent accessibility object.</param>
			/// <param name="editor">Editor with combo instance.</param>
			/// <param name="owner">Editor owner.</param>
			/// <param name="ownerContext">Editor owner context.</param>
			public EditorWithComboAccessibleObject( AccessibleObject parent, EditorWithCombo editor, EmbeddableEditorOwnerBase owner, object ownerContext ) : base( parent, editor, owner, ownerContext )
			{
			}

			#endregion // Constructor

			#region Data members / properties

			/// <summary>
			/// Returns the accessibility role.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.ComboBox;
				}
			}

			private AccessibleObject DropDownButton
			{
				get
				{
					if ( null == this.dropdownButton )
						this.dropdownButton = new EmbeddableEditorBase.EmbeddableEditorAccessibleObject.DropDownButtonAccessibleObject( this );

					return this.dropdownButton.AccessibleObject;
				}
			}

			private AccessibleObject ValueListObject
			{
				get
				{
					if ( null == this.valueListObject )
						this.valueListObject = new EmbeddableEditorBase.EmbeddableEditorAccessibleObject.ValueListAccessibleObject( this );

					return this.valueListObject.AccessibleObject;
				}
			}

			#endregion // Data members / properties

			#region GetChild

			/// <summary>
			/// Returns the child accessibility object given by the index specified.
			/// </summary>
			/// <param name="index">Index of the child.</param>
			/// <returns>Child accessibility object.</returns>
			public override AccessibleObject GetChild( int index )
			{
				bool isButtonOnLeft = ((EditorWithCombo)this.Editor).ButtonAlignment == ButtonAlignment.Left;
				if ( isButtonOnLeft && 0 == index )
					return this.DropDownButton;
				else if ( isButtonOnLeft )
					index--;
				
				int childCount = base.GetChildCount( );

				if ( index == childCount && ! isButtonOnLeft )
					return this.DropDownButton;

				if ( index == childCount + 1 )
					return this.ValueListObject;

				return base.GetChild( index );
			}
	
			#endregion // GetChild

			#region GetChildCount

			/// <summary>
			/// Returns child count.
			/// </summary>
			/// <returns></returns>
			public override int GetChildCount( )
			{
				return base.GetChildCount( ) + 2;
			}
	
			#endregion // GetChildCount

			#region GetChildUIElement

			/// <summary>
			/// Retrieves the UI element associated with a particular accessibility object. If there is 
			/// no UI element associated, then null is returned.
			/// </summary>
			/// <param name="child">Child accessibility object.</param>
			/// <returns>The UI element associated with a particular accessibility object.</returns>
			protected internal override UIElement GetChildUIElement( AccessibleObjectWrapper child )
			{
				if ( null != this.dropdownButton && (object)this.dropdownButton == (object)child )
				{
					UIElement thisElement = this.UIElement;

					return null != thisElement 
						? thisElement.GetDescendant( typeof( EditorWithComboDropDownButtonUIElement ) ) : null;
				}

				return base.GetChildUIElement( child );
			}
	
			#endregion // GetChildUIElement

			#region ValueList

			/// <summary>
			/// Returns valuelist.
			/// </summary>
			protected override IValueList ValueList
			{
				get
				{	
					IValueList ret = ((EditorWithCombo)this.Editor).InternalValueList;
					
					if ( null == ret )
						ret = this.Owner.GetValueList( this.OwnerContext );

					return ret;
				}
			}
	
			#endregion // ValueList

			#region GetSelected

			/// <summary>
			/// Returns selected child.
			/// </summary>
			/// <returns></returns>
			public override AccessibleObject GetSelected( )
			{
				return this.IsInEditMode 
					? this.ValueListObject.GetSelected( ) : null;
			}
	
			#endregion // GetSelected
		}

		#endregion // EditorWithComboAccessibleObject

		#region CreateAccessibilityInstance

		/// <summary>
		/// Creates accessibility object for this editor.
		/// </summary>
		/// <param name="parent">Parent accessibility object.</param>
		/// <param name="owner">The embeddable editor owner.</param>
		/// <param name="ownerContext">Owner context.</param>
		/// <returns>Accessibility object.</returns>
		public override AccessibleObject CreateAccessibilityInstance( AccessibleObject parent,
			EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return new EditorWithComboAccessibleObject( parent, this, owner, ownerContext ).AccessibleObject;
		}

		#endregion // CreateAccessibilityInstance

		#endregion // AccessibilityObject

		#region ShouldDisplayTextElement

		/// <summary>
		/// Determines whether we should show the appropriate textual element (text box or textelement)
		/// for this instance.
		/// </summary>
		/// <param name="owner">The embeddable editor owner to consider</param>
		/// <param name="ownerContext">The owner context to consider</param>
		protected internal override bool ShouldDisplayTextElement( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			IValueList valueList = null;

			if (this.IsInEditMode)
				valueList = this.ValueList;
			else
				valueList = null == owner ? null : owner.GetValueList( ownerContext );

			if ( null == valueList )
				return true;

			return valueList.ShouldDisplayText;
		}

		#endregion ShouldDisplayTextElement

		#region IsDropDownList

		/// <summary>
		/// Indicates whether the editor displays a list from which users must select an item.
		/// </summary>
		/// <param name="owner">The associated owner</param>
		/// <param name="ownerContext">The associated owner's context</param>
		protected internal override bool IsDropDownList( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return (null != owner) ? owner.MustSelectFromList( ownerContext ) : false;
		}

		#endregion IsDropDownList

		#region ProcessTextBoxTextChanged

		/// <summary>
		/// Invoked when the underlying text box's text changes.
		/// </summary>
		/// <returns>True if the value has been verified and the <see cref="CurrentEditText"/> property is valid.</returns>
		protected virtual bool ProcessTextBoxTextChanged()
		{
			bool selectionChangedByAutoEdit = false;

			return this.ProcessTextBoxTextChanged(out selectionChangedByAutoEdit);
		}

		/// <summary>
		/// Invoked when the underlying text box's text changes.
		/// </summary>
		/// <returns>True if the value has been verified and the <see cref="CurrentEditText"/> property is valid.</returns>
		protected virtual bool ProcessTextBoxTextChanged(out bool selectionChangedByAutoEdit)
		{
			selectionChangedByAutoEdit = false;

			int prevIndex = this.GetSelectedIndex( true );

			bool validValue = true;

			string text = this.TextBox.Text;
			
			// Check for autocompletion.
			if ( this.ProcessAutoComplete( this.lastKeyDown ) )
			{
				if ( ! this.IsInEditMode )
				{
					selectionChangedByAutoEdit = true;
					return false;
				}

				selectionChangedByAutoEdit = 
					!this.AutoCompleteModeInfo.IsFilteredDropDownVisible &&
					this.SelectedIndex != prevIndex;

				return false;
			}

			// if edit mode was exited, shut us down here
			//
			if (!this.IsInEditMode)
			    return false;

			if ( null == text || text.Length == 0 )
            {
                if (null != this.ValueList && this.ValueList.SelectedItemIndex >= 0)
                {
                	this.ValueList.SelectedItemIndex = -1;

					if ( this.ValueList is ValueList )
						validValue = false;
                }
            }
		
			// Also scroll the item in the valuelist that matches the value into view.
			//
			object dataVal = text;
			if ( null != this.ValueList )
			{
				int curIndex = this.ValueList.SelectedItemIndex;
				dataVal = this.ValueList.GetValue( text, ref curIndex );
				if ( null == dataVal )
					dataVal = text;
				if ( curIndex >= 0 )
				{
					ValueList vl = this.ValueList as ValueList;
					if ( null != vl )
					{
						ValueListDropDown vldd = vl.HasDropDownControlBeenCreated ? vl.DropDown : null;
						if ( null != vldd && vldd.IsDroppedDown && curIndex < vl.ValueListItems.Count )
						{
							ValueListItem activeItem = vl.ValueListItems[ curIndex ];
							int itemIndex = vldd.Items.IndexOf( activeItem );
							if ( itemIndex >= 0 )
							{
								vldd.BringItemIntoView( itemIndex, ValueListDropDownAction.SelectPreviousItem );
								vldd.HighlightItemIndex = itemIndex - 1;
							}
						}
					}
				}
			}

			this.EditorValue = dataVal;

            if (null != this.ValueList)
            {
                this.ElementBeingEdited.DirtyChildElements(false);
				this.ElementBeingEdited.VerifyChildElements( true );
				this.ElementBeingEdited.Invalidate( true );
            }			

			return validValue;
		}
		#endregion // ProcessTextBoxTextChanged

		#region FilteredItems

		internal List<ValueListItem> FilteredItems
		{
			get
			{
				if ( ! this.IsInEditMode )
					return null;

				if ( null == this.autoCompleteModeInfo || ! this.autoCompleteModeInfo.IsFilteredDropDownVisible )
					return null;

				ValueList vl = this.ValueList as ValueList;
				if ( null == vl )
					return null;

				ValueListDropDown dropDown = vl.DropDown;
				if ( null != dropDown )
				{
					FilteredValueListDropDownItemsCollection filteredItems = dropDown.FilteredItems;
					filteredItems.VerifyCollection( );
					return filteredItems.Items;
				}

				return null;
			}
		}

		#endregion // FilteredItems

		#region OnKeyDownImpl
		/// <summary>
		/// Called when key down occurs in the text box or the owner. Processes the keyboard 
		/// navigation of the value list.
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> associated with the event.</param>
		internal protected virtual void InternalOnEmbeddableTextBoxListenerKeyDown( KeyEventArgs e )
		{
			EmbeddableUIElementBase uiElement = this.ElementBeingEdited;

			if (uiElement == null)
				return;

			bool isSelectedItemValueProvidedByCheckedItems = this.IsValueProvidedByCheckedItems( );

			// Alt+Up/Down and F4 toggle the drop down state
			if ( ( e.KeyData & Keys.Alt ) == Keys.Alt )
			{
				if ( e.KeyCode == Keys.Down || e.KeyCode == Keys.Up )
				{
					this.ToggleDropDownStateByKeyboard( );
					e.Handled = true;
				}
			}
			else if ( e.KeyData == Keys.F4 )
			{
				this.ToggleDropDownStateByKeyboard( );
				e.Handled = true;
			}

			bool wasDroppedDownBeforeKeyDown = this.IsDroppedDown;

            bool readOnly = uiElement.Owner.IsReadOnly(uiElement.OwnerContext);

			Keys keyData = e.KeyData;

			bool isNavigationKey = keyData == Keys.Up || keyData == Keys.Down
				|| keyData == Keys.Left || keyData == Keys.Right
				|| keyData == Keys.Prior || keyData == Keys.Next
				|| keyData == Keys.Home || keyData == Keys.End;
			bool isEnterOrEscapeKey = keyData == Keys.Return || keyData == Keys.Escape;
			bool isSpaceKey = keyData == Keys.Space;

			if ( this.IsInEditMode )
			{
				// When the value is provided by the checked items only the navigation
				// keys are processed while the list is dropped down.
				if ( isSelectedItemValueProvidedByCheckedItems && ! this.AllowKeyboardInputForMultiSelect )
				{
					bool ignoreKey = false;

					if ( wasDroppedDownBeforeKeyDown )
					{
						if ( ! isNavigationKey && ! isEnterOrEscapeKey && ! isSpaceKey )
							ignoreKey = true;
					}
					else
					{
						ignoreKey = true;
					}

					if ( ignoreKey )
					{
						e.Handled = true;
						return;
					}
				}

				// Don't allow navigation when read only
				if ( readOnly )
				{
					switch ( e.KeyData )
					{
						case Keys.Return:
						case Keys.Prior:
						case Keys.Next:
						case Keys.End:
						case Keys.Home:
						case Keys.Left:
						case Keys.Up:
						case Keys.Right:
						case Keys.Down:
							return;
					}
				}
			}

			switch (e.KeyData)
			{
				case Keys.Return:
					if ( this.IsDroppedDown )
					{
						this.CloseUp( );

						bool handled = true;

						if ( this.lastSelectedItemIndex >= 0 )
						{
							if ( null != this.ValueList )
							{
								try
								{
									this.suppressEventFiring = true;
									this.ValueList.SelectedItemIndex = this.lastSelectedItemIndex;
								}
								finally
								{
									this.suppressEventFiring = false;
								}
							}

							IValueListOwner valueListOwner = this;
							valueListOwner.OnSelectionChangeCommitted( );

							ValueList vl = this.ValueList as ValueList;
							if ( null != vl )
							{
								IMRUListProvider provider = this;
								if ( provider.SupportsMRUList )
								{
									// Put the selected item at the head of the MRU list.
									ValueListItem selItem = vl.DropDown.SelectedItem;

									if ( null != selItem )
									{
										provider.OnSelectionChangeCommitted( selItem );
										vl.BumpContentsVersion( );
									}
								}
								else
								{
									handled = false;
								}
							}
						}

						if ( handled )
							e.Handled = true;
					}
					break;
				case Keys.Escape:
					if ( this.IsDroppedDown && null != this.ValueList )
					{
						this.ValueList.CloseUp( );
						e.Handled = true;
					}
					break;
				case Keys.Space:
					// Toggle the check state of the selected item
					if ( this.IsDroppedDown )
					{
						EditorCheckedListSettings checkedListSettings = this.GetCheckedListSettings( this.ElementBeingEdited );
						if ( null != checkedListSettings && checkedListSettings.EditorValueSource == EditorWithComboValueSource.CheckedItems )
						{
							int selectedIndex = this.SelectedIndex;
							if ( selectedIndex >= 0 )
							{
								ICheckedItemList checkedItemList = this.ValueList as ICheckedItemList;
								if ( null != checkedItemList )
								{
									CheckState checkState = checkedItemList.GetCheckState( selectedIndex );
									CheckState newCheckState = CheckEditor.CalculateNextState( checkState, checkedItemList.CheckBoxStyle == CheckStyle.TriState );
									checkedItemList.SetCheckState( selectedIndex, newCheckState );
									e.Handled = true;
								}
							}
						}
					}
					break;
				case Keys.Prior:
					this.ValueList.ScrollPageUpPageDown( true );
					e.Handled = true;
					break;
				case Keys.Next:
					this.ValueList.ScrollPageUpPageDown( false ); 
					e.Handled = true;
					break;
				case Keys.End:
					if ( this.DropDownStyle == DropDownStyle.DropDownList )
						this.ValueList.MoveFirstItemLastItem( true );
					break;
				case Keys.Home: 
					if ( this.DropDownStyle == DropDownStyle.DropDownList )
						this.ValueList.MoveFirstItemLastItem( false );
					break;
				case Keys.Left:
					if ( this.DropDownStyle == DropDownStyle.DropDownList )
					{
						this.ValueList.MoveNextItemPreviousItem( true );
						this.SelectAllTextBoxText();
						e.Handled = true;
					}
					break;
				case Keys.Up:
					this.ValueList.MoveNextItemPreviousItem( true );
					this.SelectAllTextBoxText();
					e.Handled = true;
					break;
				case Keys.Right:
					if ( this.DropDownStyle == DropDownStyle.DropDownList )
					{
						this.ValueList.MoveNextItemPreviousItem( false );
						this.SelectAllTextBoxText();
						e.Handled = true;
					}
					break;
				case Keys.Down:
					this.ValueList.MoveNextItemPreviousItem( false );
					this.SelectAllTextBoxText();
					e.Handled = true;
					break;
			}

			if ( this.DropDownStyle == DropDownStyle.DropDownList )
				this.ElementBeingEdited.DirtyChildElements( true );			
		}
		#endregion
        
		#region ToggleDropDownStateByKeyboard

		private void ToggleDropDownStateByKeyboard( )
		{
			if ( this.IsDroppedDown )
			{
				this.CloseUp( );

				// Since we are closing up the drop down by keyboard, raise
				// the selection committed event.
				//
				this.OnSelectionChangeCommitted( new EventArgs() );

				return;
			}

			// Otherwise drop down the item list
			if ( null != this.ElementBeingEdited )
				this.DropDown( );
		}

		#endregion // ToggleDropDownStateByKeyboard

		#region SelectAllTextBoxText

		private void UpdateTextBoxContents( )
		{
			// Don't do any of this while processing the text change.
			EditorWithCombo.AutoCompleteInfo aciInfo = this.AutoCompleteModeInfo;
            if (aciInfo.IsProcessingTextChanged)
                return;

			if (!this.IsInEditMode)
				return;

			// After changing the value list selection, update the text box.
			if ( null == this.ValueList )
				return;

			object val = this.ValueList.GetValue( this.ValueList.SelectedItemIndex );

			EmbeddableEditorOwnerBase owner = this.ElementBeingEdited.Owner;
			object ownerContext = this.ElementBeingEdited.OwnerContext;
			string textVal = (string)this.GetDataFilteredDestinationValue( val, ConversionDirection.EditorToDisplay, owner, ownerContext );
			if ( null == textVal )
			{
				if ( this.ElementBeingEdited.IsInEditMode )
					textVal = String.Empty;
				else
					this.ElementBeingEdited.Owner.GetNullText( this.ElementBeingEdited.OwnerContext, out textVal );
			}

			this.TextBox.SetTextWithoutFiringValueChangedEvent( textVal );
		}

		private void SelectAllTextBoxText( )
		{
			// Don't select all the text when autocompleting or suggesting. 
			// 
			AutoCompleteInfo aciInfo = this.AutoCompleteModeInfo;
			if ( aciInfo.IsFilteredDropDownVisible || aciInfo.IsClearingSelectedIndexToBeginSuggestMode 
				|| aciInfo.IsDropDownClosingByExactMatch || aciInfo.IsDropDownClosingByNoFilteredItems )
			{
				if ( ! aciInfo.IsAppendMode || ! aciInfo.IsProcessingTextChanged )
				{
					TextBox textBox = this.TextBox;
					int len = null != textBox ? textBox.Text.Length : 0;
					if ( len > 0 )
					{
						textBox.SelectionStart = len;
						textBox.SelectionLength = 0;
					}
				}

				return;
			}

			// Only for DropDown style
			if ( this.DropDownStyle == DropDownStyle.DropDown ) 
				this.TextBox.SelectAll( );
		}

		#endregion // SelectAllTextBoxText

		#region SetCheckedListSettings

		#region GetCheckedListSettings

		/// <summary>
		/// Convenience method to get the checked list settings from the referenced embeddable element.
		/// </summary>
		/// <param name="embeddableElement"></param>
		/// <returns></returns>
		protected EditorCheckedListSettings GetCheckedListSettings( EmbeddableUIElementBase embeddableElement )
		{
			EmbeddableUIElementBase uiElement = embeddableElement;
			EmbeddableEditorOwnerBase owner = null != uiElement ? uiElement.Owner : null;
			object ownerContext = null != uiElement ? uiElement.OwnerContext : null;
			return this.GetCheckedListSettings( owner, ownerContext );
		}

		/// <summary>
		/// Returns the checklist settings from the owner.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		protected EditorCheckedListSettings GetCheckedListSettings( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return null != owner ? owner.GetCheckedListSettings( ownerContext ) : null;
		}

		#endregion // GetCheckedListSettings

		// Called when the check state of any of the items in the value list changes.
		private void OnCheckedItemListCheckStateChanged( object sender, EditorCheckedListSettings.CheckStateChangedEventArgs e )
		{
			EditorCheckedListSettings checkedListSettings = this.GetCheckedListSettings(this.ElementBeingEdited);
			if ( null != checkedListSettings && 
				checkedListSettings.EditorValueSource == EditorWithComboValueSource.CheckedItems )
			{
				ICheckedItemList checkedItemList = sender as ICheckedItemList;
				object value = null != checkedItemList ? checkedItemList.Value 
					: this.EditorValue;
				this.EditorValue = value;

				string text = null != checkedItemList ? checkedItemList.GetText( 
					value as System.Collections.IList, checkedListSettings.ListSeparatorResolved ) : this.CurrentEditText;
				this.SetTextBoxText( text, true );

				if ( Infragistics.Win.DropDownStyle.DropDownList == this.DropDownStyle )
				{
					EmbeddableUIElementBase uiElem = this.ElementBeingEdited;
					if ( null != uiElem )
						uiElem.DirtyChildElements( true );
				}

				if ( ! this.suppressEventFiring && this.RaiseValueChangedWhenCheckStateChanged )
					this.RaiseValueChangedEvent();
			}
		}
		
		/// <summary>
		/// Initializes the editor for the checked list settings.
		/// </summary>
		/// <param name="enteringEditMode"></param>
		protected virtual void InitializeCheckedItemList( bool enteringEditMode )
		{
			EmbeddableUIElementBase element = this.IsInEditMode ? this.ElementBeingEdited : null;
			if ( null != element )
			{
				EditorCheckedListSettings checkedListSettings = this.GetCheckedListSettings( element );
				ICheckedItemList checkedItemList = null != checkedListSettings ? this.ValueList as ICheckedItemList : null;

				if ( null != checkedItemList )
				{
					if ( enteringEditMode )
					{
						if ( checkedListSettings.EditorValueSource == EditorWithComboValueSource.CheckedItems )
						{
							checkedItemList.Value = this.GetCheckedItemListValues( checkedItemList, checkedListSettings, element );
						}

						checkedItemList.CheckStateChanged +=
							new EditorCheckedListSettings.CheckStateChangedHandler( this.OnCheckedItemListCheckStateChanged );
					}
					else
					{
						checkedItemList.CheckStateChanged -= 
							new EditorCheckedListSettings.CheckStateChangedHandler( this.OnCheckedItemListCheckStateChanged );
					}
				}
			}
		}

		private System.Collections.IList GetCheckedItemListValues(
			ICheckedItemList checkedItemList, EditorCheckedListSettings checkedListSettings,
			EmbeddableUIElementBase embeddableElement )
		{
			if ( null == embeddableElement )
                return null;

			EmbeddableEditorOwnerBase owner = embeddableElement.Owner;
			object ownerContext = embeddableElement.OwnerContext;

            // Use the owner's value when the element is not in edit mode.
            // 
			object val = !embeddableElement.IsInEditMode ? owner.GetValue( ownerContext ) : this.EditorValue;
			return checkedListSettings.GetValues( checkedItemList, val );
		}

		private static string GetCheckedItemListText( EditorCheckedListSettings checkedListSettings, ICheckedItemList checkedItemList,
			object value, string listSeparator )
		{
			if ( null == checkedItemList || null == value )
				return string.Empty;

			int itemIndex = -1;

			StringBuilder sb = new StringBuilder( );

			System.Collections.IList list = value as System.Collections.IList;
			if ( null == list && null != checkedListSettings && null != checkedItemList )
				list = checkedListSettings.GetValues( checkedItemList, value );

			if ( null == list )
                return string.Empty;
			
			IValueList vl = checkedItemList as IValueList;

			int count = list.Count;
			for ( int i = 0; i < count; i++ )
			{
				object dataVal = list[i];					
				string displayText = vl.GetText( dataVal, ref itemIndex );

				sb.Append( displayText );
				if ( i < count - 1 )
					sb.Append( listSeparator );					
			}
				
			return sb.ToString( );
		}

		internal bool IsValueProvidedByCheckedItems( )
		{
			EmbeddableUIElementBase uiElement = this.ElementBeingEdited;
			return this.IsValueProvidedByCheckedItems( uiElement );
		}

		internal bool IsValueProvidedByCheckedItems( EmbeddableUIElementBase embeddableElement )
		{
			EmbeddableUIElementBase uiElement = embeddableElement;
			EmbeddableEditorOwnerBase owner = null != uiElement ? uiElement.Owner : null;
			object ownerContext = null != uiElement ? uiElement.OwnerContext : null;
			return this.IsValueProvidedByCheckedItems( owner, ownerContext );
		}

		/// <summary>
		/// Indicates whether checked item list setting's EditorValueSource is set to EditorWithComboValueSource.CheckedItems.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		protected virtual bool IsValueProvidedByCheckedItems( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			EditorCheckedListSettings checkedListSettings = null != owner 
				? this.GetCheckedListSettings( owner, ownerContext ) : null;
			return null != checkedListSettings 
				? checkedListSettings.EditorValueSource == EditorWithComboValueSource.CheckedItems : false;
		}
			
		#endregion // SetCheckedListSettings
	}
}
