using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Drawing;
using System.Collections;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Security;
using System.Drawing.Design;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms.Design;
using Infragistics.Win.AppStyling;
using System.Globalization;

namespace Infragistics.Win
{
	#region ValueList Class

	/// <summary>
	///  ValueList class provides a list of values that is usable with for entering and 
	///	displaying the data. Editors support the ValueList class if HasValueList Property
	///	returns true. Editors supporting the ValueList class drop-down the associated 
	///	value list, when the drop-down button is pressed. The ValueList may contain 
	///	a list of string or images or a combination of strings and images.
	///</summary>
	[Serializable()]
	[TypeConverter(typeof(ValueList.ValueListTypeConverter))]
	public class ValueList : KeyedSubObjectBase, ISerializable, Infragistics.Win.IFilterableValueList, IValueList, System.Runtime.Serialization.IDeserializationCallback, ICheckedItemList, IProvideItemImageSize, IDropDownResizeHandleOwner
	{
		#region Private Statics and Constants

		private const int defaultDropDownListWidth	= -1;
		private const DropDownListAlignment defaultDropDownListAlignment = DropDownListAlignment.Right;

		private const int defaultMaxDropDownItems = 8;

		private const CheckStyle defaultCheckBoxStyle	= CheckStyle.None;
		private const ContentAlignment defaultCheckBoxAlignment = System.Drawing.ContentAlignment.MiddleLeft;
		internal const ValueListItemMatchingMode defaultItemMatchingMode = ValueListItemMatchingMode.AllowConvertDataValueToString;

		private const ScaleImage ScaleItemImageDefault = ScaleImage.OnlyWhenNeeded;
		#endregion // Private Statics and Constants

		#region Private Members

		// private data members holding values for public properties
		private	AppearanceHolder			appearanceHolder;
		private	int							contentsVersion;
		private ValueListSortStyle			sortStyle;
		private ValueListDisplayStyle		displayStyle;
		private	ValueListItemsCollection	valueListItems;

		private int							dropdownListWidth		= defaultDropDownListWidth;
		private DropDownListAlignment		dropdownListAlignment	= defaultDropDownListAlignment;
		private IValueListOwner				owner;


		
		private int							maxDropDownItems		= defaultMaxDropDownItems;
		private ValueListDropDown			dropDown;
		private System.Windows.Forms.DrawMode drawMode				= System.Windows.Forms.DrawMode.OwnerDrawVariable;
		private AppearancesCollection		appearances;
		private int							internalID;

		internal bool						forceLoadCombo			= true;
		private int							dropdownListMinWidth;
		

		private System.IntPtr				lastOwnerHandle			= System.IntPtr.Zero;
		private Infragistics.Win.IMRUListProvider	mruListProvider;
		private string				formatString;
		private IFormatProvider		formatProvider;

		private ScaleImage					scaleItemImage			= ScaleItemImageDefault;

		private int							selectedIndex			= -1;

		// boolean to flag the need to recalc the global hasImage property
		//
		private bool						itemHasImages;

		// font that is used if specified by the person, need to dispose it on 
		// destructor, do not dispose whatever font is given though!
		//
		private System.Drawing.Font			customFont;

		// boolean to flag the need to recalc the global hasImage property
		//
		internal bool						recalcItemHasImages;

		// this flag is used to prevent recursive calls by ClearSelectedItem()
		//
		internal bool						isClearingSelectedItem;

		private ContentAlignment checkBoxAlignment = defaultCheckBoxAlignment;

		private System.Windows.Forms.Control lastOwner;

		// determines the height of each item in the dropdown
		private int itemHeight;

		// manages metrics for dropdown items
		private ValueListItemMetrics itemMetrics;

		// indicates if the dropdown should be disposed when the editor deactivates it
		private bool shouldDisposeDropDown;

		// stores information about the rect area where checkboxes are drawn for items in the ValueList
		private ValueListDropDown.CheckBoxInfo checkBoxInfo;

		#region CheckBoxStyle

		private CheckStyle checkBoxStyle = defaultCheckBoxStyle;


		#endregion

		#region FormatFilteredItems

		private DefaultableBoolean formatFilteredItems = DefaultableBoolean.Default;

		#endregion // FormatFilteredItems

		#region ItemMatchingMode

		private ValueListItemMatchingMode textMatchingMode = defaultItemMatchingMode;

		#endregion // ItemMatchingMode

		#region DropDownResizeHandle

		private DropDownResizeHandleStyle	dropDownResizeHandleStyle;
		private AppearanceHolder			dropdownResizeHandleAppearanceHolder;

		#endregion // DropDownResizeHandle

		#region PreferredDropDownSize

		private Size preferredDropDownSize = Size.Empty;

		#endregion // PreferredDropDownSize

		#region ItemImageSize

		private int itemImageSizeVersion = int.MinValue;
		private int lastVerifiedItemImageSizeVersion = int.MaxValue;
		private Size itemImageSize = Size.Empty;

		#endregion // ItemImageSize

		#endregion //Private Members

		#region Events

		#region DrawValueListItem

		/// <summary>
		/// DrawValueListItem allows custom rendering of ValueList items.
		/// </summary>
		[LocalizedDescription("LD_ValueList_E_DrawValueListItem")]
		public event DrawValueListItemEventHandler DrawValueListItem;
		internal void FireDrawValueListItem(DrawValueListItemEventArgs args)
		{
			if (this.DrawValueListItem != null)
				this.DrawValueListItem(this, args);
		}

		#endregion // DrawValueListItem

		#region ListChanged

		/// <summary>
		/// Event which gets triggered when the contents of the ValueList change.
		/// </summary>
		/// <seealso cref="MeasureValueListItem"/>
		/// <seealso cref="DrawValueListItem"/>
		/// <seealso cref="ValueListChangedEventHandler"/>
		/// <seealso cref="ValueListChangedEventArgs"/>
		[LocalizedDescription("LD_ValueList_E_ListChanged")]
		public event ValueListChangedEventHandler ListChanged;
		internal void FireListChanged(ValueListChangedEventArgs args)
		{
			// clear the selected index if the selected item
			// is not in the value list
			//
			if (this.SelectedItem is ValueListItem &&
				!this.ValueListItems.Contains((ValueListItem)this.SelectedItem))
			{
				this.selectedIndex = -1;
			}

			this.ItemMetrics.OnValueListItemsCollectionContentsChanged( this, args );

			if (this.ListChanged != null)
				this.ListChanged(this, args);
		}

		internal void OnListChanged(ValueListChangedEventArgs args)
		{
			this.BumpContentsVersion();

			this.FireListChanged(args);
		}

		#endregion // ListChanged

		#region MeasureValueListItem

		/// <summary>
		/// Lets users specify their own measurements when painting ValueListItems.
		/// </summary>
		[LocalizedDescription("LD_ValueList_E_MeasureValueListItem")]
		public event MeasureValueListItemEventHandler MeasureValueListItem;
		internal void FireMeasureValueListItem(MeasureValueListItemEventArgs args)
		{
			if (this.MeasureValueListItem != null)
				this.MeasureValueListItem(this, args);
		}

		#endregion // MeasureValueListItem

		#region InitializeValueListItems

		internal event EventHandler InitializeValueListItems;

		#endregion // InitializeValueListItems

		#region BeforeDropDownResizeStart

		/// <summary>
		/// Fired before drop-down resize operation begins.
		/// </summary>
		[LocalizedDescription("LD_ValueList_E_BeforeDropDownResizeStart")]
		public event EventHandler BeforeDropDownResizeStart;

		void IDropDownResizeHandleOwner.FireBeforeDropDownResizeStart()
		{
			this.OnBeforeDropDownResizeStart( EventArgs.Empty );
		}

		/// <summary>
		/// Called before drop-down resize operation begins.
		/// </summary>
		/// <param name="e"><see cref="EventArgs"/> instance containing the event data.</param>
		protected virtual void OnBeforeDropDownResizeStart( EventArgs e )
		{
			if ( null != this.BeforeDropDownResizeStart )
				this.BeforeDropDownResizeStart( this, e );
		}

		#endregion // BeforeDropDownResizeStart

		#region AfterDropDownResize

		/// <summary>
		/// Fired after end of drop-down resize operation.
		/// </summary>
		[LocalizedDescription("LD_ValueList_E_AfterDropDownResize")]
		public event EventHandler AfterDropDownResize;

		void IDropDownResizeHandleOwner.FireAfterDropDownResize()
		{
			this.OnAfterDropDownResize( EventArgs.Empty );
		}

		/// <summary>
		/// Called after end of drop-down resize operation. That is after the drop-down window gets resized.
		/// </summary>
		/// <param name="e"><see cref="EventArgs"/> instance containing the event data.</param>
		protected virtual void OnAfterDropDownResize( EventArgs e )
		{
			if ( null != this.AfterDropDownResize )
				this.AfterDropDownResize( this, e );
		}

		#endregion // AfterDropDownResize

		#endregion // Events

		#region Constructor

		internal ValueList(AppearancesCollection appearances, string key) : base(key)
		{
			this.appearances = appearances;
			this.Reset();
		}		
		

		/// <summary>
		///  ValueList Constructor. New value lists must be created with appropriate 
		///	appearances collection.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public ValueList()
		{
			this.Reset();
			this.appearances = null;
		}
		
		/// <summary>
		/// Constructor that takes an id and assigns it to the internal id.
		/// Note: The internal id uniquely identfies an object even though the user may
		///  change the <see cref="ValueList.Key"/> and make two ValueLists have the
		/// same key. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public ValueList(int id)
		{
			this.Reset();
			this.internalID = id;
			this.appearances = null;
		}

		#endregion //Constructor

		#region Deserialization Constructor
		// constructor for deserialization

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/>.</param>
		/// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
		protected ValueList(SerializationInfo info, StreamingContext context) 
		{
			this.Reset();
			this.appearances = null;

			foreach( SerializationEntry entry in info )
			{
				switch (entry.Name)
				{
					case "Appearance":
					{
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), this.appearanceHolder );
						break;
					}
					case "DisplayStyle":
					{
						this.displayStyle = (ValueListDisplayStyle)Utils.DeserializeProperty( entry, typeof(ValueListDisplayStyle), this.displayStyle);
						break;
					}
					case "Key":
					{
						this.Key = (string)Utils.DeserializeProperty( entry, typeof(string), this.Key);
						break;
					}
					case "Tag":
					{
						this.DeserializeTag( entry );
						break;
					}
					case "SortStyle":
					{
						this.sortStyle = (ValueListSortStyle)Utils.DeserializeProperty( entry, typeof(ValueListSortStyle), this.sortStyle);
						break;
					}
					case "Items":
					{
						this.valueListItems = (ValueListItemsCollection)Utils.DeserializeProperty( entry, typeof(ValueListItemsCollection), this.valueListItems);
						break;
					}

					case "Id":
					{
						this.internalID = (int)Utils.DeserializeProperty( entry, typeof(int), this.internalID);
						break;
					}

					case "DropDownListAlignment":
					{
						this.dropdownListAlignment = (DropDownListAlignment)Utils.DeserializeProperty( entry, typeof(DropDownListAlignment), this.dropdownListAlignment);
						break;
					}

					case "DropDownListWidth":
					{
						this.dropdownListWidth = (int)Utils.DeserializeProperty( entry, typeof(int), this.dropdownListWidth);
						break;
					}

					case "MaxDropDownItems":
					{
						this.maxDropDownItems = (int)Utils.DeserializeProperty( entry, typeof(int), this.maxDropDownItems);
						break;
					}

					case "DropDownListMinWidth":
					{
						this.dropdownListMinWidth = (int)Utils.DeserializeProperty( entry, typeof(int), this.dropdownListMinWidth);
						break;
					}
					case "FormatFilteredItems":
					{
						this.formatFilteredItems = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.formatFilteredItems);
						break;
					}
				}
			}
		}

		#endregion // Deserialization Constructor
		
		#region ToString

		/// <summary>
		/// override ToString to return Key, OR index of this object in parent collection
		/// </summary>
		public override string ToString()
		{
			if ( this.Key != null && this.Key.Length > 0 )
				return this.Key;

			if( this.PrimaryCollection != null )
			{
				string rtn = SR.GetString("LE_ArgumentNullException_128");
				int index = this.PrimaryCollection.IndexOf(this);
				return rtn + index;
			}

			return base.GetType().Name;
		}

		#endregion
		
		#region OnSubObjectPropChanged

		/// <summary>
		/// Raised when a sub object is modified
		/// </summary>
		/// <param name="propChange">The change information</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if( null != this.dropDown &&
				propChange.PropId is AppearancePropIds &&
				(AppearancePropIds)propChange.PropId == AppearancePropIds.FontData )
			{
				Appearance appearance = propChange.Source as Appearance;

				if ( null != appearance )
				{
					// Get New font for dropdown
					AppearanceData appData = appearance.Data;
					
					// Update drop down font
					this.SetDropDownFont( ref appData );					
				}
			}

			if (this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source) 
			{
				this.NotifyPropChange( ValueListPropIds.Appearance, propChange );
				this.BumpContentsVersion();

				return;
			}

			if (this.valueListItems != null && this.valueListItems == propChange.Source) 
			{
				if (propChange.PropId is ValueListPropIds) 
				{
					ValueListPropIds vlid = (ValueListPropIds) propChange.PropId;
					switch( vlid ) 
					{
						case ValueListPropIds.ValueListItems:
						case ValueListPropIds.ValueListItemAppearance:
						case ValueListPropIds.SortedValueListItems:
						case ValueListPropIds.SubItemsAppearance:
						case ValueListPropIds.ValueListItem:
						case ValueListPropIds.Add:
						case ValueListPropIds.AddRange:
						case ValueListPropIds.Remove:
						case ValueListPropIds.Clear:
							this.BumpContentsVersion();
							break;
					}
				}
				this.NotifyPropChange( ValueListPropIds.ValueListItems, propChange );
			}
		}

		#endregion //OnSubObjectPropChanged 
    
		#region GetObjectData

		///<summary>
		///Returns serialization data
		///</summary>
		///<param name="info">Serialization Data</param>
		///<param name="context">Streaming Context</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			if (this.ShouldSerializeAppearance())
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if (this.ShouldSerializeDisplayStyle())
				Utils.SerializeProperty( info, "DisplayStyle", this.DisplayStyle );
            
			if (this.ShouldSerializeKey())
				Utils.SerializeProperty( info, "Key", this.Key);

			if (this.ShouldSerializeSortStyle())
				Utils.SerializeProperty( info, "SortStyle", this.SortStyle );

			
			this.SerializeTag( info );
			

			if (this.ShouldSerializeValueListItems())
				Utils.SerializeProperty( info, "Items", this.ValueListItems);

			Utils.SerializeProperty( info, "Id", this.internalID);

			if ( this.ShouldSerializeDropDownListAlignment() )
				Utils.SerializeProperty(info, "DropDownListAlignment", this.DropDownListAlignment);

			if ( this.ShouldSerializeDropDownListWidth() )
				Utils.SerializeProperty(info, "DropDownListWidth", this.DropDownListWidth);

			if ( this.ShouldSerializeMaxDropDownItems() )
				Utils.SerializeProperty(info, "MaxDropDownItems", this.MaxDropDownItems);

			if ( this.ShouldSerializeDropDownListMinWidth() )
				Utils.SerializeProperty(info, "DropDownListMinWidth", this.DropDownListMinWidth);

			if ( this.ShouldSerializeFormatFilteredItems() )
				Utils.SerializeProperty(info, "FormatFilteredItems", this.FormatFilteredItems);
			
			this.GetObjectData( info, context );
		}

        #endregion

		#region OnDeserialization
		/// <summary>
		/// Called when deserialization of this object has initiated.
		/// </summary>
		/// <param name="sender">Object that initiated the deserialization.</param>
		void IDeserializationCallback.OnDeserialization(object sender)
		{			
			if (this.valueListItems != null) 
			{
				this.valueListItems.InitValueList(this);
				this.valueListItems.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}
			if (this.appearanceHolder != null) {				
				this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}

			this.OnDeserialization( sender );			
		}

		#endregion //OnDeserialization

		#region InitializeFrom

		internal void InitializeFrom( ValueList source) 
		{
			this.SortStyle		    = source.sortStyle;
			this.DisplayStyle		= source.displayStyle;
			this.Key				= source.Key;

			if ( null != this.ValueListItems && null != source.ValueListItems )
			{
				this.valueListItems.InitializeFrom(source.valueListItems);
			}
			
			if (source.ShouldSerializeTag()) 
				this.tagValue = source.Tag;  
			

			if (source.HasAppearance) 
				this.appearanceHolder = source.appearanceHolder.Clone() as AppearanceHolder;

			this.internalID				= source.internalID;
			this.dropdownListAlignment	= source.dropdownListAlignment;
			this.dropdownListWidth		= source.dropdownListWidth;
			this.maxDropDownItems		= source.maxDropDownItems;

			this.formatFilteredItems	= source.formatFilteredItems;
		}

		#endregion //InitializeFrom
    
		#region Clone

		///<summary>
		/// Returns a copy of this ValueList
		///</summary>
		public virtual ValueList Clone() 
		{
			ValueList item = new ValueList();
			item.InitializeFrom(this);
			return item;
		}

		#endregion

		#region GetValueListItems

		internal ValueListItemsCollection GetValueListItems( bool allocateIfNecessary )
		{
			if ( allocateIfNecessary && this.valueListItems == null ) 
			{
				this.valueListItems = new ValueListItemsCollection(this);

                if (this.valueListItems != null)
                    this.valueListItems.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

				if ( null != this.InitializeValueListItems )
					this.InitializeValueListItems( this, EventArgs.Empty );
			}

			if ( null != this.valueListItems && this.IsBound ) 
				this.VerifyItems();

			return this.valueListItems;
		}

		#endregion // GetValueListItems
		
		#region SortStyle

		/// <summary>
		/// Returns or sets the value which indicate whether no sorting or sorting will occur in ascending/descending order 
		/// based on display or data value of the ValueList Items.
		/// </summary>
		[ LocalizedDescription("LD_ValueList_P_SortStyle") ]
		[ LocalizedCategory("LC_Behavior") ]
		public virtual ValueListSortStyle SortStyle
		{
			get
			{
				return this.sortStyle;
			}

			set
			{
				if  ( this.sortStyle != value ) 
				{
					this.sortStyle = value;

					ValueListItem selectedItem = this.SelectedItem as ValueListItem;

					if ( null != this.valueListItems )
					{
						valueListItems.DirtySortFlag();
						this.EnsureSortOrder( );
					}

					// Bump the version after the items collection has had its sort flag dirtied
					// so the change is reflected.
					//
					this.BumpContentsVersion();

					ValueListItemsCollection items = this.ValueListItems;
					this.selectedIndex = null == selectedItem ? -1 : items.IndexOf( selectedItem );
					
					this.NotifyPropChange( ValueListPropIds.SortStyle );

				}
			}
		}
		#endregion // SortStyle

		#region BumpContentsVersion
	
		/// <summary>Bumps the contents version.</summary>
		/// <remarks>
		/// <para class="body">This method should be called in a situation where changes to a <see cref="Infragistics.Win.ValueList"/>'s <see cref="Infragistics.Win.ValueList.ValueListItems"/> collection occur that don't bump the version number automatically.</para>
		/// <para class="body"><see cref="Infragistics.Win.ValueList"/> instances exposed as individual properties off of the control directly do not generally need this method called since changes made directly off of the instance automatically bump the version number. 
		/// However, for <see cref="Infragistics.Win.ValueList"/> instances stored an an individual item in the <see cref="Infragistics.Win.ValueListsCollection"/> collection this method should be called whenever the instance is changed or whenever the <see cref="Infragistics.Win.ValueList.ValueListItems"/> collection is changed.</para>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void BumpContentsVersion()
		{
			this.contentsVersion++;
		}

		/// <summary>
		/// For internal use
		/// </summary>
		internal int ContentsVersion
		{
			get
			{
				return this.contentsVersion;
			}
		}
		#endregion //BumpContentsVersion

		#region DisplayStyle

		/// <summary>
		/// Returns or sets a value indicating how value list item is displayed.
		/// </summary>
		[ LocalizedDescription("LD_ValueList_P_DisplayStyle") ]
		[ LocalizedCategory("LC_Behavior") ]
		public virtual ValueListDisplayStyle DisplayStyle
		{
			get
			{
				return this.displayStyle;
			}

			set
			{
				if ( (int)value < (int)ValueListDisplayStyle.Default || 
					(int)value > (int)ValueListDisplayStyle.DisplayFullFormattedText )
					throw new System.ComponentModel.InvalidEnumArgumentException();
				

				if( this.displayStyle != value)
				{
					this.SetDisplayStyle( value );

					this.BumpContentsVersion();
					this.NotifyPropChange( ValueListPropIds.DisplayStyle );
				}
			}
		}

		// This method doesn't bump the contents version.
		// 
		internal void SetDisplayStyle( ValueListDisplayStyle value )
		{
			this.displayStyle = value;
		}

		#endregion //DisplayStyle
        
		#region ScaleItemImage

		/// <summary>
		/// Specifies whether item images get scaled in the dropdown list.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This property specifies whether item images get scaled if if the images being 
		/// displayed are larger than preferred item image size. If set to <b>OnlyWhenNeeded</b> 
		/// then images will be scaled only when they are larger than preferred item image size.
		/// If the value of this property was set to <b>Always</b>, then all item images will be 
		/// scaled to the preferred item image size. By default, this property is set to 
		/// <b>OnlyWhenNeeded</b>.
		/// </para>
		/// <para class="body">
		/// An item in a value list can specify their own image using <see cref="Infragistics.Win.ValueListItem.Appearance"/> 
		/// object's <see cref="Infragistics.Win.AppearanceBase.Image"/> property.
		/// </para>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.AppearanceBase.Image"/>
		/// <seealso cref="Infragistics.Win.AppearanceBase.ImageAlpha"/>
		/// <seealso cref="Infragistics.Win.EditorWithCombo.ItemImageSize"/>
		/// <seealso cref="Infragistics.Win.EditorWithText.ImageList"/>
		public ScaleImage ScaleItemImage 
		{
			get
			{
				return this.scaleItemImage;
			}
			set
			{
				if ( this.scaleItemImage != value )
				{
					if (!Enum.IsDefined(typeof(ScaleImage), value))
						throw new InvalidEnumArgumentException("ScaleItemImage", (int)value, typeof(ScaleImage));

					this.scaleItemImage = value;
				}
			}
		}

		/// <summary>
		/// Returns true if this object is not the default value.
		/// </summary>
		protected bool ShouldSerializeScaleItemImage()
		{
			return ScaleImage.OnlyWhenNeeded != this.scaleItemImage;
		}

		/// <summary>
		/// Resets the ScaleItemImage settings to default
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetScaleItemImage()
		{
			this.scaleItemImage = ScaleItemImageDefault;
		}

		#endregion // ScaleItemImage
		
		#region Appearance

		/// <summary>
		/// Returns or sets the default appearance attributes for the ValueList.
		/// </summary>
		/// <value><see cref="Infragistics.Win.Appearance" /> object</value>
		/// <seealso cref="HasAppearance"/>
		/// <seealso cref="ShouldSerializeAppearance"/>
		/// <seealso cref="ResetAppearance"/>
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[ LocalizedDescription("LD_ValueList_P_Appearance") ]
		public AppearanceBase Appearance
		{
			get 
			{
				if (null == this.appearanceHolder)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
				
				if (null != this.appearances)
					this.appearanceHolder.Collection = this.appearances;

				return this.appearanceHolder.Appearance;

			}
			set 
			{
				if (null == this.appearanceHolder || 
					!this.appearanceHolder.HasAppearance || 
					this.appearanceHolder.Appearance != value)
				{
					if (null == this.appearanceHolder)
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					if (null != this.appearances)
						this.appearanceHolder.Collection = this.appearances;

					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( ValueListPropIds.Appearance, null );
				}
			}
		}
		#endregion //Appearance

		#region IsSorted
		internal bool IsSorted
		{
			get { return this.sortStyle != ValueListSortStyle.None;}
		}
		#endregion 

		#region Appearances
		
		/// <summary>
		/// Reference to the list of appearance objects that are shared by the value lists
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public AppearancesCollection Appearances
		{
			get{return this.appearances;}
		}

		#endregion
		
		#region CreateValueListDropDown
		private ValueListDropDown CreateValueListDropDown()
		{
			SecurityPermission sp = null;
			ValueListDropDown ret = null;
			try 
			{
				sp = new SecurityPermission( System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode );
				if (Utilities.CanAssert)
					sp.Assert( );

				ret = this.CreateValueListDropDownUnsafe();
			}
			catch( System.Security.SecurityException )
			{
				ret = new ValueListDropDown( this );
			}

			return ret;
		}

		private ValueListDropDown CreateValueListDropDownUnsafe()
		{
			return new ValueListDropDownUnsafe( this );
		}
		#endregion //CreateValueListDropDown

		#region EnsureSortOrder

		private void EnsureSortOrder( )
		{
			if ( null != valueListItems )
				this.valueListItems.SortItems();
		}

		#endregion // EnsureSortOrder

		#region FindByTextPartial

		internal ValueListItem FindByTextPartial( string displayTextPrefix, ref int lastValueListIndex, 
			int beginAtIndex )
		{
			ValueListItemsCollection vlItems = this.GetValueListItems( true );
			
			this.EnsureSortOrder();

			return vlItems.GetItemFromDisplayText( ref lastValueListIndex, displayTextPrefix, beginAtIndex, true );
		}

		#endregion // FindByTextPartial

		#region FindByTextExact

		internal ValueListItem FindByTextExact( string displayText, ref int beginAtIndex )
		{
			ValueListItemsCollection vlItems = this.GetValueListItems( true );
			
			this.EnsureSortOrder();

			int lastValueListIndex = -1;
			return vlItems.GetItemFromDisplayText( ref lastValueListIndex, displayText, beginAtIndex, false );
		}

		#endregion // FindByTextExact

		#region FindByDisplayText

		internal ValueListItem FindByDisplayText( string displayText )
		{
			int lastValueListIndex = -1;
			return this.FindByDisplayText( ref lastValueListIndex, displayText );
		}

		#endregion // FindByDisplayText

		#region FindByDataValue

		internal ValueListItem FindByDataValue( ref int lastValueListIndex, object dataValue )
		{
			ValueListItemsCollection vlItems = this.GetValueListItems( true );
			
			this.EnsureSortOrder();

			return vlItems.GetItemFromDataValue( ref lastValueListIndex, dataValue );
		}

		#endregion // FindByDataValue

		#region FindByDisplayText [Internal]

		internal ValueListItem FindByDisplayText( ref int lastValueListIndex, string displayText )
		{			
			ValueListItemsCollection vlItems = this.GetValueListItems( true );
			
			this.EnsureSortOrder();

			ValueListDisplayStyle displayStyle = ValueList.GetItemDisplayStyle( this.DisplayStyle );

			if ( ValueListDisplayStyle.DataValue == displayStyle ||
				ValueListDisplayStyle.DataValueAndPicture == displayStyle )
			{
				return vlItems.GetItemFromDataValue( ref lastValueListIndex, displayText );
			}
			else if ( ValueListDisplayStyle.DisplayText == displayStyle ||
				ValueListDisplayStyle.DisplayTextAndPicture == displayStyle )
			{
				return vlItems.GetItemFromDisplayText( ref lastValueListIndex, displayText, -1, false );			
			}
			else if ( ValueListDisplayStyle.Default == displayStyle )
			{
				return vlItems.GetItemFromDisplayTextOnly( ref lastValueListIndex, displayText );
			}

			return null;
		}

		#endregion // FindByDisplayText [Internal]

		#region GetItemDisplayStyle [Internal]

		// The display style the items are shown and found in: a drop down list and the full formatted
		// text show their display texts, the data value as text shows the (formatted) data values.
		internal static ValueListDisplayStyle GetItemDisplayStyle( ValueListDisplayStyle displayStyle )
		{
			switch ( displayStyle )
			{
				case ValueListDisplayStyle.DropDownList:
				case ValueListDisplayStyle.DisplayFullFormattedText:
					return ValueListDisplayStyle.DisplayText;
				case ValueListDisplayStyle.DataValueAsText:
					return ValueListDisplayStyle.DataValue;
			}

			return displayStyle;
		}

		#endregion // GetItemDisplayStyle [Internal]

		#region FindFirstPicture

		internal ValueListItem FindFirstPicture( )
		{
			return this.GetValueListItems( true ).FindFirstPicture( );
		}

		#endregion // FindFirstPicture

		#region FindByTextExact [Internal]

		internal ValueListItem FindByTextExact( string criteria, int beginAtIndex )
		{
			return this.FindByTextExact( criteria, ref beginAtIndex );
		}
		#endregion // FindByTextExact [Internal]
		
		#region InitAppearanceHolders

		internal void InitAppearanceHolders()
		{
			if (null != this.appearances) 
			{
				if(null != this.appearanceHolder)
				{
					this.appearanceHolder.Collection = this.appearances;
				}
				if( null != this.valueListItems )
					this.valueListItems.InitAppearanceHolders();
			}
		}

		
		#endregion //InitAppearanceHolders

		#region HasAppearance
		/// <summary>
		///  Returns true if the ValueList has its own Appearance
		/// </summary>
		[Browsable(false)]
		public bool HasAppearance 
		{
			get 
			{
				if (null != this.appearanceHolder) 
					return this.appearanceHolder.HasAppearance;
				else
					return false;
			}
		}
		#endregion //HasAppearance

		#region ShouldSerializeAppearance

		/// <summary>
		/// Returns true if the ValueList should serialize its appearance
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAppearance() 
		{
			if (this.HasAppearance)
				return this.appearanceHolder.ShouldSerialize();
			else
				return false;
		}
		#endregion //SerializeAppearance

		#region ResetAppearance
		/// <summary>
		/// Resets the appearance of the ValueList
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance() 
		{			
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( ValueListPropIds.Appearance );
			}
		}
		#endregion //ResetAppearance

		#region ShouldSerialize

		/// <summary>
		/// Returns true if this object should be serialized. This method is called by an object container.
		/// </summary>
		protected internal bool ShouldSerialize()
		{
			// We need to save this object always since it contains an ID which is referenced by
			// editors.
			//
			return true;
		}
		#endregion //ShouldSerialize

		#region DisplayPicture
		internal bool DisplayPicture 
		{
			get 
			{
				ValueListDisplayStyle displayStyle = this.DisplayStyle;
				return( displayStyle == ValueListDisplayStyle.Default ||
						displayStyle == ValueListDisplayStyle.DataValueAndPicture ||
						displayStyle == ValueListDisplayStyle.DisplayTextAndPicture ||
						displayStyle == ValueListDisplayStyle.Picture );
				

			}
		}
		#endregion //DisplayPicture
		
		#region OnDispose

		/// <summary>
		/// Disposes of the object.
		/// </summary>
		protected override void OnDispose()
		{
			
			this.displayStyle = ValueListDisplayStyle.Default;


			this.sortStyle = ValueListSortStyle.None;

			if (null != this.appearanceHolder) 
			{
				this.appearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.appearanceHolder.Reset();
				this.appearanceHolder = null;
			}

			if ( dropdownResizeHandleAppearanceHolder != null )
			{
				this.dropdownResizeHandleAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.dropdownResizeHandleAppearanceHolder = null;
			}

			this.ValueListItems.Dispose( );

			if ( this.dropDown != null )
				this.dropDown.Dispose( );

			if( null != this.customFont )
			{
				this.customFont.Dispose();
				this.customFont = null;
			}

			base.OnDispose();
		}

		#endregion //OnDispose
		
		#region Reset

		#region ResetDisplayStyle
		/// <summary>
		/// Resets the DisplayStyle to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDisplayStyle() 
		{
			this.DisplayStyle = ValueListDisplayStyle.Default;
		}
		#endregion //ResetDisplayStyle

		#region ResetSortStyle
		/// <summary>
		/// Resets the SortStyle to the default of None
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSortStyle() 
		{
			this.sortStyle = ValueListSortStyle.None;
		}
		#endregion //ResetSortStyle

		#region ShouldSerializeDisplayStyle
		/// <summary>
		/// Returns true if the type of DisplayStyle should be serialized, ie. if it is
		/// not the default value
		/// </summary>
		protected bool ShouldSerializeDisplayStyle() 
		{
			return this.displayStyle != ValueListDisplayStyle.Default;		
		}
		#endregion //SerializeDisplayStyle

		#region ShouldSerializeSortStyle
		/// <summary>
		/// Returns true if the type of SortStyle should be serialized, ie. if it is
		/// not the default value
		/// </summary>
		protected bool ShouldSerializeSortStyle() 
		{
			return this.sortStyle != ValueListSortStyle.None;		
		}
		#endregion //SerializeSortStyle

		#region ResetContentsVersion
	
		internal void ResetContentsVersion()
		{
			this.contentsVersion = 0;
		}

		#endregion //ResetContentsVersion

		#region Reset

		/// <summary>
		/// Reset the properties of this object to the default values
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void Reset() 
		{
			this.ResetAppearance();
			this.ResetContentsVersion();
			this.ResetDisplayStyle();
			this.ResetSortStyle();
			this.ResetValueListItems();
			this.ResetDropDownListAlignment();
			this.ResetDropDownListWidth();
			this.ResetMaxDropDownItems();
			this.ResetDrawMode();
			this.ResetFormatString();
			this.ResetFormatProvider();
			this.ResetDropDownListMinWidth();
			this.ResetScaleItemImage();
			this.ResetCheckBoxStyle();
			this.ResetCheckBoxAlignment();

			this.ResetFormatFilteredItems();
		}

		#endregion //Reset

		#endregion //Reset
	
		#region InitAppearances

		/// <summary>
		/// For internal use
		/// </summary>
		/// <param name="appearances"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void InitAppearances(AppearancesCollection appearances) 
		{
			this.appearances = appearances;
			if (this.HasAppearance && this.appearances != null) 
				this.appearanceHolder.Collection = this.appearances;

			if (this.valueListItems != null)
				valueListItems.InitValueList( this );
		}
		#endregion //InitAppearances

		#region CloseUp

		void IValueList.CloseUp()
		{
			ValueListDropDown dropDown = this.DropDown;

			if ( null != dropDown )
                dropDown.DoCloseUp( true );
		}

		#endregion //CloseUp

		#region DropDown

		internal ValueListDropDown DropDown
		{
			get
			{ 
				if( this.dropDown == null && this.owner != null )
					this.dropDown = this.CreateValueListDropDown();

				return this.dropDown;
			}
		}


		internal bool IsDropDownComboFocused
		{
			get
			{
				if ( null != this.dropDown && ! this.dropDown.IsDisposed )
					return this.dropDown.Focused;

				return false;
			}
		}

		#endregion	// DropDown

		#region SortByValue

		bool IValueList.SortByValue
		{
			get
			{
				ValueListSortStyle sortStyle = this.SortStyle;

				if ( ValueListSortStyle.AscendingByValue == sortStyle 
					|| ValueListSortStyle.DescendingByValue == sortStyle )
				{
					return true;
				}

				ValueListDisplayStyle displayStyle = this.DisplayStyle;
				if ( ValueListDisplayStyle.DataValue == displayStyle
					|| ValueListDisplayStyle.DataValueAndPicture == displayStyle
					|| ValueListDisplayStyle.Picture == displayStyle )
					return true;

				return false;
			}
		}
		#endregion //SortByValue

		#region Activate

		void IValueList.Activate(IValueListOwner owner)
		{
			if ( this.owner == null )
				this.owner = owner;

			if( owner != null )
			{
				// Dispose the drop down if our owner has changed since the last time
				// we instantiated the drop down. We preserve the drop down between 
				// editor activations by deactivating the drop down (we unparent it 
				// from its parent but don't dispose it). But if the owner can change
				// (for example the handle of the owner can change) then we need to
				// dispose the drop down and instantiate a new one so it gets created
				// under the new owner.
				//
				bool disposeDropDown = false;
				if ( null != this.dropDown )
				{
					System.Windows.Forms.Control curOwner = owner.Control;

					// First compare the control as the owner might create a new control on
					// which it would create the value list dropdown.
					//
					if ( curOwner != this.lastOwner )
						disposeDropDown = true;
					else if ( null == curOwner || ! curOwner.IsHandleCreated )
						disposeDropDown = System.IntPtr.Zero != this.lastOwnerHandle;
					else
					{
						System.IntPtr handle = curOwner.Handle;
						if ( handle != this.lastOwnerHandle )
							disposeDropDown = true;
					}
				}

				if ( null != this.dropDown && disposeDropDown )
				{
					this.dropDown.Dispose( );
					this.dropDown = null;
				}

				if ( null != this.dropDown || null != owner.Control )
				{
					this.lastOwner = owner.Control;
					this.lastOwnerHandle = null != owner.Control ? owner.Control.Handle : System.IntPtr.Zero;

					// Update the check box info from the element being edited so the
					// check boxes get properly initialized.
					//
					// -----------------------------------------------------------------------
					EditorWithCombo editorWithCombo = owner as EditorWithCombo;
					if ( null != editorWithCombo )
					{
						EmbeddableUIElementBase elemEdited = editorWithCombo.IsInEditMode ? editorWithCombo.ElementBeingEdited : null;
						
						EmbeddableEditorOwnerBase editorOwner = null == elemEdited ? null : elemEdited.Owner;
						Object ownerContext = null == elemEdited ? null : elemEdited.OwnerContext;

						this.checkBoxInfo = ValueListDropDown.GetCheckBoxInfo( this, editorOwner, ownerContext, owner.Control );
					}
					// -----------------------------------------------------------------------
				}
			}

			if ( this.owner == owner )
				return;

			if ( this.owner != null && ((IValueList)this).IsDroppedDown )
				((IValueList)this).CloseUp();

			this.owner = owner;
		}

		#endregion //Activate

		#region Owner

		/// <summary>
		/// Returns the object that owns this ValueList instance. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public IValueListOwner Owner
		{
			get { return this.owner; }
		}
		#endregion //Owner

		#region DeActivate

		void IValueList.DeActivate(IValueListOwner owner)
		{
			if ( this.owner == owner )
			{
				// Close up the dropdown when deactivating.
				//
				if ( ((IValueList)this).IsDroppedDown )
					((IValueList)this).CloseUp();

				this.owner = null;

				if (this.dropDown != null && this.CanUnparentDropdown)
				{
					// We queue a invocation delegate to remove the dropdown from its parent because when the 
					// parent is UltraComboEditor, it has entered its "Exited" state after a certain event and
					// does not want this change to happens because it conflicts with the actions the UltraComboEditor
					// was taking.
					if ( this.dropDown.IsHandleCreated && ! this.dropDown.Disposing )
					{
						// We need to invoke the method on the dropdown since its the dropdown who 
						// has access to the parent among other things.
						this.dropDown.BeginInvoke( new MethodInvoker( this.UnparentDropdown ) );
					}
					else if ( null != this.lastOwner && this.lastOwner.IsHandleCreated && ! this.dropDown.Disposing )
					{
						this.lastOwner.BeginInvoke( new MethodInvoker( this.UnparentDropdown ) );
					}
					else
					{
						this.dropDown.Parent = null;
					}
				}

				if ( this.HasDropDownControlBeenCreated )
				{
					if ( this.shouldDisposeDropDown )
					{
						this.dropDown.Dispose();
						this.dropDown = null;
						this.shouldDisposeDropDown = false;
					}
					else
					{
						this.DropDown.InitializeSelectedIndex( -1 );
					}
				}
			}

			// Reset the info so we don't hold onto editor owner any longer.
			// -------------------------------------------------------------------
			this.checkBoxInfo = null;
			// -------------------------------------------------------------------
		}

		private void UnparentDropdown( )
		{
			if ( null != this.dropDown && null == this.owner && ! this.dropDown.IsDisposed && ! this.dropDown.Disposing && this.CanUnparentDropdown )
			{
				try
				{
					// If we remove the dropdown while it is the ActiveControl of its container then
					// on restoring focus, .Net will set focus to the previous ActiveControl which 
					// could be null which will result in an exception. In that case let's set our 
					// parent as the active control.
					// ------------------------------------------------------------------------------------------
					System.Windows.Forms.IContainerControl containerControl = Utilities.GetContainerControl( this.dropDown );
					if ( null != containerControl && containerControl.ActiveControl == this.dropDown )
						containerControl.ActiveControl = Utilities.GetParent( this.dropDown );
					// ------------------------------------------------------------------------------------------
				}
				catch ( System.Security.SecurityException ) { }

				this.dropDown.Parent = null;
			}
		}

		#endregion //DeActivate

		#region DropDown

		bool IValueList.DropDown(
			Rectangle cellAreaInScreenCoords,
			int index,
			string text)
		{
			if ( text == null || text.Length == 0 )
			{
				index = -1;
				this.selectedIndex = index;
			}

			return this.DropDown.DoDropDown( cellAreaInScreenCoords, index );
		}

		#endregion //DropDown

		#region GetText


		string IValueList.GetText(object dataValue, ref int index)
		{
			ValueListItem vlItem = this.FindByDataValue( ref index, dataValue );

			// if it is not found, return null
			if (vlItem == null)
				return null;

			return vlItem.DisplayString;
		}

		int IValueList.ItemCount
		{
			get 
			{ 
				int count = this.ValueListItems.Count;
				

				if (this.MRUListProvider != null)
				{
					count += this.MRUListProvider.MRUList.Count;
				}

				return count;
			}
		}

		string IValueList.GetText(int index)
		{
			if (0 <= index && index < this.ValueListItems.Count )
				return this.ValueListItems[index].DisplayString;
			else return string.Empty;
		}

		#endregion //GetText

		#region GetValue

		object IValueList.GetValue(string text, ref int index)
		{
			ValueListItem vlItem = this.FindByDisplayText( ref index, text );

			// if it is not found, return null
			if (vlItem == null)
				return null;

			return vlItem.DataValue;
		}

		object IValueList.GetValue( string text, ref int index, int beginAtIndex, bool partial )
		{
			object ret = null;
			if ( ! partial )
				ret = this.FindByDisplayText( ref index, text );
			else ret = this.FindByTextPartial( text, ref index, beginAtIndex );

			if ( null == ret )
				return ret;

			return ret is ValueListItem ? ((ValueListItem)ret).DataValue : ret;
		}

		object IValueList.GetValue(int index)
		{
			if ( -1 != index )
			{
				return this.ValueListItems[index].DataValue;
			}
			return null;
		}

		#endregion //GetValue

		#region ResolveItemAppearance

		void IValueList.ResolveItemAppearance(int itemIndex, ref AppearanceData appData, ref AppearancePropFlags flags, ComponentRole componentRole)
		{
			// return if index out of range
			if (itemIndex < 0 || itemIndex >= this.ValueListItems.Count)
				return;

			ValueListItem vlItem = this.ValueListItems[itemIndex];

			ResolutionOrderInfo order;
			UIRole role = StyleUtilities.GetRole(componentRole, "ValueListItem", out order);

			if (order.UseStyleBefore && role != null)
			{
				role.ResolveAppearance(ref appData, ref flags, AppStyling.RoleState.Normal);
			}

			if ( vlItem.HasAppearance && order.UseControlInfo)
			{
				vlItem.Appearance.MergeData( ref appData, ref flags );
			}

			if (order.UseStyleAfter && role != null)
			{
				role.ResolveAppearance(ref appData, ref flags, AppStyling.RoleState.Normal);
			}
		}

		#endregion //ResolveItemAppearance

		#region IsDroppedDown

		bool IValueList.IsDroppedDown 
		{
			get
			{
				return null != this.dropDown ? this.DropDown.IsDroppedDown : false;
			}
		}

		#endregion //IsDroppedDown

		#region SelectedItemIndex

		int IValueList.SelectedItemIndex
		{
			get { return this.SelectedIndex; }
			set { this.SelectedIndex = value; }
		}

		#endregion //SelectedItemIndex

		#region ShouldDisplayText

		bool IValueList.ShouldDisplayText
		{
			get 
			{ 
				return this.DisplayStyle != ValueListDisplayStyle.Picture;
			}
		}

		#endregion //ShouldDisplayText

		#region ShouldDisplayImage

		bool IValueList.ShouldDisplayImage
		{
			get 
			{
				ValueListDisplayStyle displayStyle = this.DisplayStyle;

				return( displayStyle == ValueListDisplayStyle.DataValueAndPicture ||
					displayStyle == ValueListDisplayStyle.DisplayTextAndPicture ||
					displayStyle == ValueListDisplayStyle.Picture ||
					displayStyle == ValueListDisplayStyle.Default );
			}
		}

		#endregion //ShouldDisplayImage

		#region MoveNextItemPreviousItem

		void IValueList.MoveNextItemPreviousItem(bool previous)
		{
			// If the drop-down is displayed then scroll the selection in the drop-down,
			// otherwise scroll the embeddable editor selection (ie without bothering
			// the dropdown).
			//
			// -----------------------------------------------------------------------------
			if ( this.HasDropDownControlBeenCreated && this.DropDown.IsDroppedDown )
			{
				ValueListDropDownAction action = previous ? ValueListDropDownAction.SelectPreviousItem : ValueListDropDownAction.SelectNextItem;

				// If there is no selection, then select the first item
				//
				int selIndex = this.DropDown.SelectedIndex;
				if ( -1 == selIndex )
					action = ValueListDropDownAction.SelectFirstItem;

				this.DropDown.PerformAction( action );
			}
			else
			{
				this.SelectItemByKeyboard( previous ? System.Windows.Forms.Keys.Up : System.Windows.Forms.Keys.Down );
			}
			// -----------------------------------------------------------------------------
		}

		#endregion //MoveNextItemPreviousItem

		#region MoveFirstItemLastItem

		void IValueList.MoveFirstItemLastItem(bool last)
		{
			// If the drop-down is displayed then scroll the selection in the drop-down,
			// otherwise scroll the embeddable editor selection (ie without bothering
			// the dropdown).
			//
			// -----------------------------------------------------------------------------
			if ( this.HasDropDownControlBeenCreated && this.DropDown.IsDroppedDown )
			{
				ValueListDropDownAction action = last ? ValueListDropDownAction.SelectLastItem : ValueListDropDownAction.SelectFirstItem;
				this.DropDown.PerformAction( action );
			}
			else
			{
				this.SelectItemByKeyboard( last ? System.Windows.Forms.Keys.End : System.Windows.Forms.Keys.Home );
			}
			// -----------------------------------------------------------------------------
		}

		#endregion //MoveFirstItemLastItem

		#region ScrollPageUpPageDown
		
		void IValueList.ScrollPageUpPageDown(bool pageUp)
		{
			// If the drop-down is displayed then scroll the selection in the drop-down,
			// otherwise scroll the embeddable editor selection (ie without bothering
			// the dropdown).
			//
			// -----------------------------------------------------------------------------
			if ( this.HasDropDownControlBeenCreated && this.DropDown.IsDroppedDown )
			{
				ValueListDropDownAction action = pageUp ? ValueListDropDownAction.PageUp : ValueListDropDownAction.PageDown;
				this.DropDown.PerformAction( action );
			}
			else
			{
				this.SelectItemByKeyboard( pageUp ? Keys.PageUp : Keys.PageDown );
			}
			// -----------------------------------------------------------------------------
		}

		#endregion //ScrollPageUpPageDown

		#region IFilterableValueList

		bool IFilterableValueList.IsItemVisible( int index )
		{
			// We don't do any filtering on our end for the dropdown. So just return true.
			//
			return true;
		}

		int IFilterableValueList.ApplyFilter( object value, AutoSuggestFilterMode filterMode )
		{
			return this.DropDown.ApplyFilter( value as string, filterMode, true );
		}

		void IFilterableValueList.RemoveFilter()
		{
			this.DropDown.ApplyFilter( string.Empty, AutoSuggestFilterMode.Default, false );
		}

		#endregion // IFilterableValueList

		#region Collection
		internal ValueListsCollection Collection 
		{
			get { return this.PrimaryCollection as ValueListsCollection; }
			set
			{
				this.PrimaryCollection = value;
				if (null != value && this.internalID == 0)
				{
					this.internalID = value.GetUniqueID();
				}
			}
		}

		#endregion //Collection

		#region InternalID
		/// <summary>
		/// Should not be used by user code. This property uniquely identifies this valuelist and
		///  should not be changed by the user under any circumstances.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public int InternalID
		{
			get { return this.internalID; }
		}

		#endregion //InternalID

		#region CanUnparentDropdown

		internal bool CanUnparentDropdown
		{
			get
			{
				if ( null == this.dropDown )
					return false;

				try
				{
					UIPermission p = new UIPermission( UIPermissionWindow.AllWindows );
					if ( Utilities.CanAssert )
						p.Assert( );

					System.Windows.Forms.Control c = this.dropDown.Parent;
					if ( null == c )
						return false;
					while ( null != c )
					{
						if ( c.Disposing || c.IsDisposed )
							return false;

						c = c.Parent;
					}
					return true;
				}
				catch ( System.Security.SecurityException )
				{
					return false;
				}
			}
		}

		#endregion // CanUnparentDropdown

		#region MaxDropDownItems

		/// <summary>
		/// Returns or sets the maximum number of visible items in the drop-down list.
		/// </summary>
		[LocalizedDescription("LD_ValueListBindableAttribute_P_MaxDropDownItems")]
		public int MaxDropDownItems
		{
			get
			{
				return this.maxDropDownItems;
			}
			set
			{
				if ( this.maxDropDownItems != value )
				{
					this.maxDropDownItems = value;
				}
			}
		}

		/// <summary>
		/// Returns true if this object is not the default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMaxDropDownItems()
		{
			return this.maxDropDownItems != defaultMaxDropDownItems;
		}

		/// <summary>
		/// Resets the MaxDropDownItems settings to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxDropDownItems()
		{
			this.maxDropDownItems = defaultMaxDropDownItems;
		}

		#endregion //MaxDropDownItems

		#region DropDownListWidth


		/// <summary>
		/// Returns or sets the width of the drop-down window.
		/// </summary>
		/// <value>
		///  When set to a value >= 0, this property returns whatever
		///	 the user has set.
		///	 When set to a value less than 0, it returns the width
		///	 of the textbox area of the control.
		/// </value>
		[LocalizedDescription("LD_ValueListBindableAttribute_P_DropDownListWidth")]
		public int DropDownListWidth
		{
			get
			{
				return this.dropdownListWidth;
			}
			set
			{
				if ( this.dropdownListWidth != value )
				{
					this.dropdownListWidth = value;
				}
			}
		}

		/// <summary>
		/// Resets the DropDownListWidth settings to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownListWidth()
		{
			this.dropdownListWidth = defaultDropDownListWidth;
		}

		/// <summary>
		/// Returns true if this object is not the default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownListWidth()
		{
			return this.dropdownListWidth != defaultDropDownListWidth;
		}

		#endregion //DropDownListWidth

		#region DropDownListMinWidth

		/// <summary>
		/// Returns or sets the minimum width of the drop down list window.
		/// </summary>
		[LocalizedDescription("LD_ValueListBindableAttribute_P_DropDownListMinWidth")]
		public int DropDownListMinWidth
		{
			get
			{
				return this.dropdownListMinWidth;
			}
			set
			{
				if ( this.dropdownListMinWidth != value )
				{
					// Set it to 0 is value specified is less than 0.
					//
					if ( value < 0 )
						value = 0;

					this.dropdownListMinWidth = value;
				}
			}
		}

		/// <summary>
		/// Resets the DropDownListMinWidth settings to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownListMinWidth()
		{
			this.dropdownListMinWidth = 0;
		}

		/// <summary>
		/// Returns true if this object is not the default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownListMinWidth()
		{
			return this.dropdownListMinWidth != 0;
		}

		#endregion //DropDownListMinWidth

		#region DropDownListAlignment

		/// <summary>
		/// Returns or sets the horizontal alignment of the editor's drop-down list.
		/// </summary>
		[LocalizedDescription("LD_ValueListBindableAttribute_P_DropDownListAlignment")]
		public DropDownListAlignment DropDownListAlignment
		{
			get
			{
				return this.dropdownListAlignment;
			}
			set
			{
				if ( this.dropdownListAlignment != value )
				{
					this.dropdownListAlignment = value;
				}
			}
		}

		/// <summary>
		/// Returns true if this object is not the default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownListAlignment()
		{
			return this.dropdownListAlignment != defaultDropDownListAlignment;
		}

		/// <summary>
		/// Resets the DropDownListAlignment settings to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownListAlignment()
		{
			this.dropdownListAlignment = defaultDropDownListAlignment;
		}
		#endregion //DropDownListAlignment

		#region SelectedItem

		/// <summary>
		/// Returns or sets the item that corresponds to the value that is displayed in the text portion of a normal editor.
		/// </summary>
		/// <value>
		/// <para class="body">Setting this property to an object that is not an item of the list clears the selection.</para>
		/// </value>
		/// <remarks>
		/// <p class="body">The SelectedItem is not the value that will be stored in the underlying data source. The item's DataValue is the value that is stored, while its display text is the value shown by the editor.</p>
		/// </remarks>
		[LocalizedDescription("LD_ValueListBindableAttribute_P_SelectedItem")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public object SelectedItem
		{
			set
			{
				int i = this.ValueListItems.IndexOf( value );
				this.SelectedIndex = i;
			}
			get
			{
				if ( this.selectedIndex < 0 || this.selectedIndex >= this.ValueListItems.Count )
					return null;
				else
					return this.ValueListItems[ this.selectedIndex ]; 
			}
		}

		#endregion //SelectedItem

		#region SelectedIndex

		/// <summary>
		/// Returns or sets the zero-based index of the currently selected item.
		/// </summary>
		/// <value>
		/// <p class="body">
		/// A zero-based index of the currently selected item. A value of negative one (-1) is returned if no item is selected.
		/// </p>
		/// </value>
		[LocalizedDescription("LD_ValueListBindableAttribute_P_SelectedIndex"), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), 
		Browsable( false )]
		public int SelectedIndex
		{
			get
			{				
				if ( this.selectedIndex >= this.ValueListItems.Count )
					this.selectedIndex = -1;

				return this.selectedIndex;
			}
			set
			{
				int cnt = this.ValueListItems.Count;
				if ( value < cnt )
				{
					// Use HighlightItemIndex as well as SelectedIndex if the drop-down is
					// displayed because setting the highlight item index is much faster
					// than the SelectedIndex.
					//
					if ( this.HasDropDownControlBeenCreated && this.DropDown.IsDroppedDown )
					{
						this.DropDown.HighlightItemIndex = value;
						
						this.DropDown.SelectedIndex = value;
					}
					else
					{
						this.ProcessSelectedIndexChanged( value, false );
					}
				}
			}
		}

		internal void SetSelectedIndex( int value )
		{
			int cnt = this.ValueListItems.Count;
			if ( value >= cnt || value < -1 )
				return;

			this.selectedIndex = value;
		}

		#endregion //SelectedIndex

		#region DrawMode

		/// <summary>
		/// Returns or sets a value indicating whether the dropdown of the editor is
		/// drawn by the control's logic or whether the owner should draw the drop-down.
		/// </summary>
		[LocalizedDescription("LD_ValueListBindableAttribute_P_DrawMode")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public System.Windows.Forms.DrawMode DrawMode
		{
			get
			{
				return this.drawMode;
			}
			set
			{
				if( this.drawMode != value )
				{
					// A normal combo box does not draw it's own items.
					//
					if ( value == System.Windows.Forms.DrawMode.Normal )
						throw new System.ArgumentException( SR.GetString( "LE_ArgumentException_173" ) );

					this.drawMode = value;
				}
			}
		}

		/// <summary>
		/// Resets the DrawMode settings to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDrawMode()
		{
			this.drawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
		}

		#endregion //DrawMode

		#region FormatString

		/// <summary>
		/// Specifies the format string that will be passed as an argument to IFormattable.ToString method when the object that is being formatted implements IFormattable interface.
		/// </summary>
		/// <remarks>
		/// <para class="body">"C", "N", and "P" are some of the options that can be used when displaying currency, numbers, and percentages respectively.  For more information please see the ".NET Framework General Reference" for "Formatting Types".</para>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public string FormatString
		{		
			get		{ return this.formatString; }
			set 
			{
				if (value != this.formatString)
				{
					this.formatString = value;
				}
			}
		}

		/// <summary>
		/// Resets the FormatString settings to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFormatString()
		{
			this.formatString = null;
		}

		#endregion //FormatString

		#region FormatProvider

		/// <summary>
		/// Returns or sets an object that supplies culture specific information used during display of the object in the control.
		/// </summary>
		/// <remarks>
		/// When creating custom providers, please see the ICustomFormatter documentation within the .NET Framework reference.
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public IFormatProvider FormatProvider
		{
			get { return this.formatProvider; }
			set 
			{
				if ( this.formatProvider != value )
				{
					this.formatProvider = value;
				}
			}
		}

		/// <summary>
		/// Resets the FormatProvider settings to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFormatProvider()
		{
			this.formatProvider = null;
		}

		#endregion //FormatProvider

		#region MRUListProvider

		// Most Recently Used List Provider	

		/// <summary>
		/// Returns or sets an optional provider for Most Recently Used (MRU) items.
		/// </summary>
		/// <value>Object in charge of defining and storing the most recently used items used by drop down list editors</value>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public Infragistics.Win.IMRUListProvider MRUListProvider
		{
			get 
			{
				return this.mruListProvider;
			}
			set
			{
				this.mruListProvider = value;
			}
		}
		#endregion //MRUListProvider

		#region ValueListItems

		/// <summary>
		/// Returns the collection of Infragistics.Win.ValueListItem objects.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ValueListItemsCollection ValueListItems 
		{
			get { return this.GetValueListItems( true ); }
		}

		/// <summary>
		/// Returns true if the ValueListItems collection should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeValueListItems() 
		{
			if ( this.IsBound )
				return false;

			if (this.valueListItems != null)
				return(this.valueListItems.Count > 0);
			else
				return false;
		}

		/// <summary>
		/// Resets the ValueListItems settings to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValueListItems() 
		{
			if (valueListItems != null) 
				this.valueListItems.Clear();
		}
		#endregion //ValueListItems

		#region IsBound

		/// <summary>
		/// Returns true is this valuelist instance is bound to data.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual bool IsBound
		{
			get{ return false; }
		}

		#endregion // IsBound

		#region ItemHeight

		/// <summary>
		/// Specifies the height of the item in pixels.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ LocalizedDescription("LD_ValueList_P_ItemHeight") ]
		public int ItemHeight
		{
			get
			{
				return this.itemHeight;
			}
			set
			{
				if ( this.itemHeight != value )
				{
					this.itemHeight = value;
				}
			}
		}

		/// <summary>
		/// Resets the ItemHeight settings to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemHeight()
		{
			this.itemHeight = 0;
		}

		#endregion //ItemHeight

		#region HasDropDown

		internal bool HasDropDown
		{
			get
			{
				return null != this.dropDown;
			}
		}

		#endregion // HasDropDown

		#region CheckBoxInfo

		internal ValueListDropDown.CheckBoxInfo CheckBoxInfo
		{
			get
			{
				return this.checkBoxInfo;
			}
		}

		#endregion // CheckBoxInfo

		#region CheckBoxStyle
		
		#region CheckedItems
		/// <summary>
		/// Returns the collection of the checked Infragistics.Win.ValueListItem objects.
		/// </summary>
		/// <value>Collection of ValueListItems</value>
		public CheckedValueListItemsCollection CheckedItems 
		{
			get { return this.ValueListItems.CheckedItems; }
		}

		internal bool CheckedItemsCreated
		{
			get
			{
				return this.ValueListItems.CheckedItemsCreated;
			}
		}
		#endregion

		/// <summary>
		/// Returns or sets a value that indicates the manner in which checkboxes are displayed for a normal editors drop down list.
		/// </summary>
		/// <value><see cref="Infragistics.Win.CheckStyle" /></value>
		/// <seealso cref="Infragistics.Win.ValueList.CheckedItems"/>
		public CheckStyle CheckBoxStyle 
		{
			get { return this.checkBoxStyle; }
			set 
			{
				if ( value != this.checkBoxStyle ) 
				{
					this.checkBoxStyle = value;

					this.ItemMetrics.InitializeValueListItemsSizeCache( true );

					this.NotifyPropChange( ValueListPropIds.CheckBoxStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if the CheckBoxStyle should be serialized.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeCheckBoxStyle() 
		{
			return (CheckStyle.None != this.checkBoxStyle);
		}

		/// <summary>
		/// Resets the CheckBoxStyle to its default value.
		/// </summary>
		public void ResetCheckBoxStyle() 
		{
			this.CheckBoxStyle = CheckStyle.None; 
		}
		#endregion //CheckBoxStyle

		#region CheckBoxAlignment
		/// <summary>
		/// Specifies the position of the CheckBox within the ValueList item.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// If this property is set to <i>MiddleLeft</i> (default) then the
		/// checkbox is drawn to the right of the item's image and to the
		/// left of the item's text. If this property is set to <i>MiddleRight</i>
		/// then the checkbox is drawn to the right of the item's text.
		/// </para>
		/// </remarks>
		public ContentAlignment CheckBoxAlignment
		{
			get { return this.checkBoxAlignment; }

			set
			{
				if (value != this.checkBoxAlignment)
				{
					this.checkBoxAlignment = value;
					this.NotifyPropChange(ValueListPropIds.CheckBoxAlignment);
				}
			}
		}

		/// <summary>
		/// Determines whether the ValueList property 'CheckBoxAlignment' should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeCheckBoxAlignment()
		{
			return this.checkBoxAlignment != defaultCheckBoxAlignment;
		}

		/// <summary>
		/// Resets the 'CheckBoxAlignment' property to its default value.
		/// </summary>
		public void ResetCheckBoxAlignment()
		{
			this.CheckBoxAlignment = defaultCheckBoxAlignment;
		}
		#endregion //CheckBoxAlignment

		#region ItemMatchingMode

		/// <summary>
		/// Specifies how item is found and selected when editing the items text.
		/// </summary>
		/// <remarks>
		/// Specifies how an item is found and selected when editing the items text.
		///	This is primarily used to resolve what should happen when you begin
		///	editing and type in a value that matches the data value of the item.
		///	If set to DisplayText then it will only match the items whose DisplayText
		///	matches the edited text. If set to ConvertDataValueToString then
		/// typed in data values that match the ValueListItem's DataValue
		///	after it has been converted to string will be matched with that item.
		/// </remarks>
		public ValueListItemMatchingMode ItemMatchingMode
		{
			get
			{
				return this.textMatchingMode;
			}
			set
			{
				this.textMatchingMode = value;
			}
		}

		/// <summary>
		/// Returns true if the value is not the default.
		/// </summary>
		/// <returns>True if not the default</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeItemMatchingMode()
		{
			return this.textMatchingMode != defaultItemMatchingMode;
		}

		/// <summary>
		/// Resets the ItemMatchingMode to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemMatchingMode()
		{
			this.ItemMatchingMode = defaultItemMatchingMode;
		}
		#endregion // ItemMatchingMode

		#region FindString

		/// <summary>
		/// Returns the index of the first item that starts with the specified string.
		/// </summary>
		/// <param name="s">String to match</param>
		/// <returns>Index, -1 if not found</returns>
		public int FindString(string s) 
		{			
			return FindString(s, -1);
		}

		/// <summary>
		/// Returns the index of the first item starting from the
		/// startIndex that starts with the specified string.
		/// </summary>
		/// <param name="s">String to match</param>
		/// <param name="startIndex">Index of the item at which to start matching</param>
		/// <returns>Index, -1 if not found</returns>
		public int FindString(string s, int startIndex)
		{
			return InternalFindString(s, startIndex, false);
		}

		#endregion //FindString
		
		#region FindByDataValue

		/// <summary>
		/// Finds the valuelist item against a data value.
		/// </summary>
		/// <param name="dataValue"></param>
		/// <returns></returns>
		public ValueListItem FindByDataValue( object dataValue )
		{
			int index = -1;
			return FindByDataValue( ref index, dataValue );
		}

		#endregion // FindByDataValue

		#region FindStringExact

		/// <summary>
		/// Finds the first item matching the string exactly from the beginning.
		/// </summary>
		/// <param name="s">
		/// String to match from the beginning of the items.
		/// </param>
		/// <returns>Index of the item in the list</returns>
		public int FindStringExact(string s) 
		{
			return FindStringExact(s, -1);
		}

		/// <summary>
		/// Finds the first item after given index, matching
		/// the string exactly from the beginning.
		/// </summary>
		/// <param name="s">
		/// String to match from the beginning of the items.
		/// </param>
		/// <param name="startIndex">
		/// Index to begin searching at.
		/// </param>
		/// <returns>index of the item in the list</returns>
		public int FindStringExact(string s, int startIndex) 
		{
			return InternalFindString(s, startIndex, true);
		}

		#endregion //FindStringExact

		#region GetItemHeight

		/// <summary>
		/// Returns item height of the item at the given index
		/// </summary>
		/// <param name="index">Index of the item to get the height of</param>
		/// <returns>Height of the item</returns>
		public int GetItemHeight(int index) 
		{
			ValueListItemsCollection items = this.ValueListItems;
			ValueListItem item = index < 0 || index >= items.Count ? null : items[ index ];
			if ( null == item )
				return 0;

			Size itemSize = this.ItemMetrics.GetItemSize( item, index );
			return itemSize.Height;
		}

		#endregion //GetItemHeight

		#region GetItemText

		/// <summary>
		/// Returns the item text of the passed in object.
		/// </summary>
		/// <param name="item">Item whose text to return</param>
		/// <returns>Text of the given item</returns>
		public string GetItemText(object item)
		{
			ValueListItem vlItem = item as ValueListItem;
			if ( null != vlItem )
				return vlItem.DisplayString;
			else
                return string.Empty;
		}

		#endregion //GetItemText

		#region ReSyncContents

		/// <summary>
		/// Refreshes the ValueListItem collection.
		/// </summary>
		public void ReSyncContents()
		{
			this.ValueListItems.SortItems();
		}

		#endregion //ReSyncContents

		#region ProcessOnMouseWheel

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ProcessOnMouseWheel( MouseEventArgs args )
		{
			if ( this.HasDropDownControlBeenCreated )
				this.DropDown.InternalOnMouseWheel( args );
		}

		#endregion // ProcessOnMouseWheel

		#region VerifyItems

		/// <summary>
		/// For internal use. Virtual so can be overridden by derived classes.
		/// </summary>
		protected virtual void VerifyItems()
		{

		}

		#endregion // VerifyItems

		#region ReleaseResources
		
		/// <summary>
		/// Releases the ValueList's resources.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ReleaseResources()
		{
			if ( null != this.dropDown )
			{
				if ( null != this.owner )
				{
					this.shouldDisposeDropDown = true;
				}
				else
				{
					this.dropDown.Dispose();
					this.dropDown = null;
				}
			}
		}

		#endregion // ReleaseResources

		#region SetCheckState

		/// <summary>
		/// Sets the check state for all the items.
		/// </summary>
		/// <param name="value">Value of the check state to set on all the items</param>
		public void SetCheckState( CheckState value )
		{
			this.ValueListItems.SetCheckStateHelper( this.ValueListItems, value, true, true );
		}		

		/// <summary>
		/// Sets the check state for the specified items.
		/// </summary>
		/// <param name="items">Generic list of items to set the check state of.</param>
		/// <param name="value">Value of the check state to set on the specified items</param>
		public void SetCheckState( List<ValueListItem> items, CheckState value )
		{
			this.ValueListItems.SetCheckStateHelper( items, value, true, true );
		}

		/// <summary>
		/// Sets the check state for the specified items.
		/// </summary>
		/// <param name="items">Array of items to set the check state of.</param>
		/// <param name="value">Value of the check state to set on the specified items</param>
		public void SetCheckState( ValueListItem[] items, CheckState value )
		{
			this.ValueListItems.SetCheckStateHelper( items, value, true, true );
		}

		#endregion // SetCheckState

		#region MRU List Helper Methods

		internal bool IsLastMRUItem(int index)
		{
			if (true == this.HasMRUItems)
			{
				return(index == MRUListProvider.MRUList.Count - 1);
			}

			return false;
		}

		internal bool IsFirstNonMRUItem(int index)
		{
			if (true == this.HasMRUItems)
			{
				return(index == MRUListProvider.MRUList.Count);
			}

			return false;
		}

		internal bool HasMRUItems
		{
			get
			{
				if (null != this.MRUListProvider && true == this.MRUListProvider.SupportsMRUList)
				{
					return this.MRUListProvider.MRUList.Count > 0;
				}

				return false;
			}
		}

		internal bool IsMRUItem(int index)
		{
			if (true == this.HasMRUItems && index > -1)
			{
				return (index < MRUListProvider.MRUList.Count);
			}

			return false;
		}

		internal int GetLastMRUItemIndex()
		{
			if (0 == this.ValueListItems.Count)
				return -1;

			if (false == this.HasMRUItems)
				return 0;

			return MRUListProvider.MRUList.Count - 1;
		}

		internal int GetValueListItemIndexFromText(string text)
		{
			int index = 0;
			int count = this.ValueListItems.Count;

			for ( ; index < count; index++)
			{
				if (this.ValueListItems[index].DisplayString.Equals(text))
				{
					return index;
				}
			}

			return -1;
		}

		#endregion //MRU List Helper Methods

		#region Private/Internal Messages

		#region OnInitForceLoadCombo
		internal void ForceLoadCombo()
		{
			this.forceLoadCombo = true;
		}
		#endregion

		#region ItemHasImages
		internal bool ItemHasImages 
		{
			get 
			{
				if ( !this.recalcItemHasImages )
					return this.itemHasImages;

				this.recalcItemHasImages = false;
				this.itemHasImages = false;
				for (int i = 0; i < this.ValueListItems.Count; i++ )
				{
					if ( this.ValueListItems[ i ].Appearance.Image != null )
					{
						this.itemHasImages = true;					
						break;
					}
				}

				return this.itemHasImages;
			}			
		}
		#endregion //ItemHasImages

		#region SetDropDownFont
		internal void SetDropDownFont( ref AppearanceData appData )
		{
			if ( !this.HasDropDownControlBeenCreated )
				return;

			this.DropDown.SetFont( ref appData );
		}
		#endregion //SetDropDownFont

		#region InternalFind

		private int InternalFindString(string s, int startIndex, bool exact) 
		{			
			if (this.ValueListItems.Count == 0)
				return -1;

			if (s == null || s.Length == 0)
				return -1;
			

			int index = -1;
			int start = startIndex+1;

			if ( start >= this.ValueListItems.Count)
				return -1;

			ValueListItem vlItem;
			for (int i = start; i < this.ValueListItems.Count; i++) 
			{
				vlItem = this.ValueListItems[i];
				string displayString = vlItem.DisplayString;

                if (s.Length <= displayString.Length)
				{
					int compareLength;					
					if (exact == false)
						compareLength = Math.Min(s.Length,displayString.Length);
					else
						compareLength = displayString.Length;

					int result = String.Compare(displayString, 0, s, 0, compareLength, true, CultureInfo.CurrentCulture);
					
					if (0 == result) 
					{
						index = i;
						break;
					}
				}
			}
			return index;
		}

		#endregion //InternalFind

		#region GetObjectData
		///<summary>
		///Classes can override this method to get serialization information
		///</summary>
		///<param name="info">Serialization object</param>
		///<param name="context">Streaming Context</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		#endregion //GetObjectData

		#region OnDeserialization
		/// <summary>
		/// Classes can override this method to perform any post deserialization
		/// tasks
		/// </summary>
		/// <param name="sender">Object that initiated the deserialization.</param>
		protected virtual void OnDeserialization(object sender)
		{
		}
		#endregion //OnDeserialization

		#region GetResolvedAppearance
		
		internal static AppearanceData GetResolvedAppearance( ValueListItem valueListItem, ValueList valueList, 
			AppearancePropFlags requestedProps )
		{
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags unmergedPropFlags = (AppearancePropFlags)0;

			IValueListOwner owner = null != valueList ? valueList.Owner : null;

			if ( null != valueListItem )
			{
				ResolutionOrderInfo order;
				UIRole role = StyleUtilities.GetRole( owner, "ValueListItem", out order );

				if ( order.UseStyleBefore && null != role )
					role.ResolveAppearance( ref appData, ref requestedProps, AppStyling.RoleState.Normal );

				if ( valueListItem.HasAppearance && order.UseControlInfo )
					valueListItem.Appearance.MergeData( ref appData, ref requestedProps );

				if ( order.UseStyleAfter && null != role )
					role.ResolveAppearance( ref appData, ref requestedProps, AppStyling.RoleState.Normal );

				// By default set the backcolor of the drop down item appearance to transparent if
				// nothing is specified. This is so we could clip the item appearance out of the
				// region for better performance.
				// 
				if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) &&
					! appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					appData.BackColor = System.Drawing.Color.Transparent;
					
					// Remove the backcolor request from the required flags.
					//
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				// Remember unmerged properties passed in. We are reserving these flags
				// for the background, backcolor and image background flags.
				//
				unmergedPropFlags = requestedProps & 
					( ValueListDropDownAppearanceManager.BackgroundPropFlags | 
						ValueListDropDownAppearanceManager.ImageBackgroundPropFlags );
			}

			// Clear background, backcolor and imagebackground flags.
			//
			requestedProps = requestedProps & ~unmergedPropFlags;

			if ( null != valueList )
			{
				ResolutionOrderInfo order;
				UIRole role = StyleUtilities.GetRole( owner, "ValueList", out order );

				if ( order.UseStyleBefore && null != role )
					role.ResolveAppearance( ref appData, ref requestedProps, AppStyling.RoleState.Normal );

				if ( valueList.HasAppearance && order.UseControlInfo )
					valueList.Appearance.MergeData( ref appData, ref requestedProps );

				if ( order.UseStyleAfter && null != role )
					role.ResolveAppearance( ref appData, ref requestedProps, AppStyling.RoleState.Normal );
			}

			IValueListOwner valueListOwner = null != valueList ? valueList.Owner : null;
			if ( null != valueListOwner )
				valueListOwner.ResolveValueListAppearance( ref appData, requestedProps );

			// Now restore the unmerged the background, backcolor and imagebackground flags.
			//
			requestedProps = requestedProps | unmergedPropFlags;

			return appData;
		}

		#endregion // GetResolvedAppearance

		#region ItemMetrics

		internal ValueListItemMetrics ItemMetrics
		{
			get
			{
				if ( null == this.itemMetrics )
					this.itemMetrics = new ValueListItemMetrics( this );

				return this.itemMetrics;
			}
		}

		#endregion // ItemMetrics

		#region HasDropDownControlBeenCreated
		//Utility to return if the drop down combo has been loaded
		internal bool HasDropDownControlBeenCreated
		{
			get
			{
				return ( null != this.dropDown );
			}
		}
		#endregion

		#region SelectItemByNavigationKey
		
		private void SelectItemByKeyboard( System.Windows.Forms.Keys keyAction )
		{
			int cnt = this.ValueListItems.Count;
			if ( cnt == 0 ) 
				return;

			int itemsPerPage = this.MaxDropDownItems;
			// We need to select
			// the item and also highlight it
			int selIndex = this.SelectedIndex;

			switch ( keyAction ) 
			{
				case System.Windows.Forms.Keys.PageUp :
					selIndex -= itemsPerPage;
					break;
				
				case System.Windows.Forms.Keys.PageDown :
					selIndex += itemsPerPage;
					break;

				case System.Windows.Forms.Keys.End :
					selIndex = cnt - 1;
					break;

				case System.Windows.Forms.Keys.Home :
					selIndex = 0;
					break;

				case System.Windows.Forms.Keys.Up :
					selIndex--;
					break;

				case System.Windows.Forms.Keys.Down :
					selIndex++;
					break;

			}

			selIndex = Math.Max( selIndex, 0 );
			selIndex = Math.Min( selIndex, cnt - 1 );

			if ( selIndex != this.SelectedIndex )
			{
				this.ProcessSelectedIndexChanged( selIndex, true );
			}
		}

		#endregion // SelectItemByNavigationKey

		#region ProcessSelectedIndexChanged

		internal void ProcessSelectedIndexChanged( int selectedIndex, bool commit )
		{
			if ( selectedIndex != this.selectedIndex )
			{
				this.selectedIndex = selectedIndex;

				IValueListOwner owner = this.Owner;
				if ( null != owner )
				{
					owner.OnSelectedItemChanged( );

					// When the selection is changed by using keys or using the drop-down, then we go
					// to the selected state.
					//
					if ( commit )
						this.ProcessSelectionChangeCommitted( );
				}
			}
		}

		#endregion // ProcessSelectedIndexChanged

		#region ProcessSelectionChangeCommitted
		
		internal void ProcessSelectionChangeCommitted( )
		{
			IValueListOwner valueListOwner = this.Owner;
			if ( null != valueListOwner )
				valueListOwner.OnSelectionChangeCommitted( );

			IMRUListProvider mruListProvider = this.MRUListProvider;

			if ( null != mruListProvider && mruListProvider.SupportsMRUList )
			{
				// Cast to ValueListItem because that's the only class that uses the MRU List functionality.
				ValueListItem vlItem = this.SelectedItem as ValueListItem;

				if ( vlItem != null )
					mruListProvider.OnSelectionChangeCommitted( vlItem );
			}
		}

		#endregion // ProcessSelectionChangeCommitted

		#endregion //Private/Internal Messages

		#region ICheckedItemList Interface Implementation

		#region Value

		System.Collections.IList ICheckedItemList.Value
		{
			get
			{
				// Return null if no items are checked.
				//
				CheckedValueListItemsCollection valueListItems = this.CheckedItems;

				int count = valueListItems.Count;

				if ( count == 0 )
					return null;

				List<object> checkedItemList = new List<object>( count );
					
				foreach ( ValueListItem item in valueListItems )
				{
					checkedItemList.Add( item.DataValue );
				}

				return checkedItemList;
			}
			set
			 {
				CheckedValueListItemsCollection valueListItems = this.CheckedItems; 

				// Allow for setting of null to remove the checks on all the items.
				//
				if ( null == value )
					value = new List<object>( 0 );

				// check for trivial case
				
				if ( valueListItems.Count == 0 && value.Count == 0 )
					return;

				// Convert the data value list into a dictionary so it becomes faster to 
				// search.
				//
				Dictionary<object, object> dataValues = new Dictionary<object, object>( value.Count );
				for ( int i = 0, count = value.Count; i < count; i++ )
				{
					object dataValue = value[i];
					if ( ! object.Equals( dataValue, null ) && ! dataValues.ContainsKey( dataValue ) )
						dataValues.Add( dataValue, null );
				}

				// Go thru the list of currently checked item and get check state of the data value
				// in the passed in data value list.
				//
				List<ValueListItem> uncheckedItems = new List<ValueListItem>( valueListItems.Count );
				bool allPreviousItemsCheckedInNewState = true;
				foreach ( ValueListItem item in valueListItems )
				{
					// If an item is checked in the current state but isn't checked in the 
					// new state, then we need to uncheck it.
					//
					bool containsDataValue = ! object.Equals( item.DataValue, null ) && dataValues.ContainsKey( item.DataValue );
					if ( ! containsDataValue )
					{
						allPreviousItemsCheckedInNewState = false;

						uncheckedItems.Add( item );
					}
				}

				// If the currently checked items are exactly the passed in ones, there's nothing to do.
				//
				if ( allPreviousItemsCheckedInNewState && valueListItems.Count == dataValues.Count )
					return;

				// Now go through the item collection and find all the items whose data values
				// are in the passed in list.
				// ---------------------------------------------------------------------------
				List<ValueListItem> checkedItems = new List<ValueListItem>( dataValues.Count );

				ValueListItemsCollection items = this.ValueListItems;
				for ( int i = 0, count = items.Count; i < count; i++ )
				{
					ValueListItem item = items[i];
					if ( null != item )
					{
						object itemDataValue = item.DataValue;

						if ( ! object.Equals( itemDataValue, null ) &&
							dataValues.ContainsKey( itemDataValue ) )
						{
							checkedItems.Add( item );
						}

						// If we've found all the items we are looking for, then break.
						//
						if ( checkedItems.Count == dataValues.Count )
							break;
					}
				}
				// ---------------------------------------------------------------------------

				if ( checkedItems.Count == 0 && uncheckedItems.Count == 0 )
					return;

				items.SetCheckStateHelper( uncheckedItems, CheckState.Unchecked, false, false );
				items.SetCheckStateHelper( checkedItems, CheckState.Checked, false, true );

				// Notify that the check state has changed only if there are no items added because
				// set helper notifies for the added items.
				//
				if ( checkedItems.Count == 0 && uncheckedItems.Count > 0 )
					this.FireCheckStateChanged( );
				
				this.NotifyPropChange( ValueListPropIds.CheckState );
			}
		}


		#endregion // Value
		#region GetText

		string ICheckedItemList.GetText( System.Collections.IList values, string listSeparator )
		{
			return this.CheckedItems.ToString( values, listSeparator );
		}

		#endregion // GetText

		#region GetCheckState

		System.Windows.Forms.CheckState ICheckedItemList.GetCheckState( int index )
		{
			ValueListItemsCollection valueListItems = this.ValueListItems; 

			ValueListItem item = index < 0 || index >= valueListItems.Count ? null : valueListItems[ index ];
			
			return null == item	? System.Windows.Forms.CheckState.Indeterminate : item.CheckState;
		}
	
		#endregion // GetCheckState

		#region SetCheckState

		void ICheckedItemList.SetCheckState( int index, System.Windows.Forms.CheckState checkState )
		{
			ValueListItemsCollection valueListItems = this.ValueListItems; 

			ValueListItem item = index < 0 || index >= valueListItems.Count ? null : valueListItems[ index ];
			
			if ( null != item )
			{
				item.CheckState = checkState;

				// Drop-down might have been disposed of because update will end up calculating
				// the metrics which may dispose of the drop down.
				//
				ValueListDropDownUIElement ddUI = null == this.dropDown || this.dropDown.IsDisposed ? null : this.dropDown.UIElement;

				// Refresh the checkbox
				//
				if ( null != ddUI )
				{
					ddUI.DirtyChildElements( true );
					this.dropDown.Update( );
				}
			}
		}

		#endregion // SetCheckState		

		#region CheckStateChanged

		event EditorCheckedListSettings.CheckStateChangedHandler ICheckedItemList.CheckStateChanged
		{
			add
			{
				this.CheckStateChanged += value;
			}
			remove
			{
				this.CheckStateChanged -= value;
			}
		}

		internal event EditorCheckedListSettings.CheckStateChangedHandler CheckStateChanged;

		internal void FireCheckStateChanged( )
		{
			this.FireCheckStateChanged( null, false );
		}

		internal void FireCheckStateChanged( object item, bool dirtyCheckedItems )
		{
			if ( dirtyCheckedItems )
			{
				if ( this.CheckedItemsCreated )
					this.CheckedItems.DirtyCheckedItems( );
			}

			if ( null != this.CheckStateChanged )
			{
				this.CheckStateChanged( this, new EditorCheckedListSettings.CheckStateChangedEventArgs( item ) );
			}
		}

		#endregion //  CheckStateChanged

		#endregion // ICheckedItemList Interface Implementation

		#region IProvideItemImageSize Members

		Size IProvideItemImageSize.GetItemImageSize( ComponentRole componentRole, ImageList imageList )
		{
			this.VerifyItemImageSize( componentRole, imageList );

			return this.itemImageSize;
		}

		private void VerifyItemImageSize( ComponentRole componentRole, ImageList imageList )
		{
			if ( this.lastVerifiedItemImageSizeVersion == this.itemImageSizeVersion + this.ContentsVersion )
				return;

			this.lastVerifiedItemImageSizeVersion = this.itemImageSizeVersion + this.ContentsVersion;

			IValueList valueList = this;
			int itemsCount = valueList.ItemCount;

			Image image = null;
			Size itemImageSize = Size.Empty;

			for ( int i = 0; i < itemsCount; i++ )
			{
				AppearanceData appData = new AppearanceData( );
				AppearancePropFlags mergedFlags = AppearancePropFlags.Image;

				valueList.ResolveItemAppearance( i, ref appData, ref mergedFlags, componentRole );

				image = appData.GetImage( imageList );
				if ( null == image )
					continue;

				itemImageSize.Width = Math.Max( itemImageSize.Width, image.Size.Width );
				itemImageSize.Height = Math.Max( itemImageSize.Height, image.Size.Height );
			}

			this.itemImageSize = itemImageSize;
		}

		internal void BumpItemImageSizeVersion( )
		{
			if ( int.MaxValue == this.itemImageSizeVersion )
				this.itemImageSizeVersion = int.MinValue;
			else
				this.itemImageSizeVersion++;
		}

		#endregion

		#region FormatFilteredItems

		/// <summary>
		/// Specifies whether to format filtered items in the drop-down.
		/// </summary>
		/// <remarks>
		/// <p class="body">The matched portion of the filtered items is formatted in the drop-down, for example
		/// by bolding it. When this property is left at Default, the filtered items are formatted only when
		/// the auto-suggest filter mode is Contains.</p>
		/// </remarks>
		public DefaultableBoolean FormatFilteredItems
		{
			get
			{
				return this.formatFilteredItems;
			}
			set
			{
				if ( value != this.formatFilteredItems )
				{
					this.formatFilteredItems = value;
					this.NotifyPropChange( ValueListPropIds.FormatFilteredItems );
				}
			}
		}

		/// <summary>
		/// Returns true if value is not default.
		/// </summary>
		/// <returns>True if value is not default</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeFormatFilteredItems()
		{
			return this.formatFilteredItems != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the FormatFilteredItems property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetFormatFilteredItems()
		{
			this.FormatFilteredItems = DefaultableBoolean.Default;
		}

		internal bool ShouldFormatFilteredItems( AutoSuggestFilterMode filterMode )
		{
			DefaultableBoolean formatFilteredItems = this.FormatFilteredItems;
			if ( DefaultableBoolean.Default != formatFilteredItems )
				return DefaultableBoolean.True == formatFilteredItems;

			return AutoSuggestFilterMode.Contains == filterMode;
		}

		#endregion // FormatFilteredItems

		#region DoesTextMatch

		internal static bool DoesTextMatch( string text, string format, 
			IFormatProvider formatProvider, ValueListItem item, 
			ValueListItemMatchingMode itemMatchingMode )
		{
			if ( null == item )
				return false;

			// First do a match on the text as is.
			//
			string itemText = item.DisplayText;
			if ( itemText == text )
				return true;

			if ( ValueListItemMatchingMode.AllowConvertDataValueToString == itemMatchingMode )
			{
				object itemDataValue = item.DataValue;

				// Try matching after converting the item data values to string.
				//
				string itemDataValueString = Utils.ConvertToString( itemDataValue, format, formatProvider );
				if ( itemDataValueString == text )
					return true;
			}

			return false;
		}

		#endregion // DoesTextMatch

		#region IDropDownResizeHandleOwner Members

		#region DropDownResize
		/// <summary>
		/// Returns or sets the <see cref="DropDownResizeHandleStyle"/> to use when drawing the resize handle.
		/// </summary>
		[LocalizedDescription("LD_ValueList_P_DropDownResizeHandleStyle")]
		[LocalizedCategory("LC_Behavior")]
		public DropDownResizeHandleStyle DropDownResizeHandleStyle
		{
			get
			{
				return this.dropDownResizeHandleStyle;
			}
			set
			{
				if ( this.dropDownResizeHandleStyle != value )
				{
					if ( !Enum.IsDefined( typeof( DropDownResizeHandleStyle ), value ) )
						throw new InvalidEnumArgumentException( "DropDownResizeHandleStyle", (int)value, typeof( DropDownResizeHandleStyle ) );

					this.dropDownResizeHandleStyle = value;

					this.NotifyPropChange( ValueListPropIds.DropDownResizeHandleStyle );
				}
			}
		}

		/// <summary>
		/// Resets the <see cref="DropDownResizeHandleStyle"/> to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDropDownResizeHandleStyle()
		{
			this.DropDownResizeHandleStyle = DropDownResizeHandleStyle.Default;
		}

		/// <summary>
		/// Returns true if this property is different than its default value
		/// </summary>
		protected bool ShouldSerializeDropDownResizeHandleStyle()
		{
			return DropDownResizeHandleStyle.Default != this.dropDownResizeHandleStyle;
		}

		/// <summary>
		/// Gets the <see cref="DropDownResizeHandleStyle"/> used to draw the drop-down  resize handle after resolving any 'Default' values.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <i>DropDownResizeHandleStyleResolved</i> gets the drop-down  resize handle style after resolving any 'Default' values.
		/// For example if the DropDownResizeHandleStyle is set to 'Default' then this property will return the default drop-down  resize handle style.
		/// </para>
		/// </remarks>
		/// <seealso cref="DropDownResizeHandleStyle"/>
		[LocalizedDescription("LD_ValueList_P_DropDownResizeHandleStyleResolved")]
		[LocalizedCategory("LC_Behavior")]
		public DropDownResizeHandleStyle DropDownResizeHandleStyleResolved
		{
			get
			{
				return DropDownManager.GetResolvedDropDownHandleStyle( this.DropDownResizeHandleStyle );
			}
		}
		#endregion //DropDownResize

		#region DropDownResizeHandleAppearance

		/// <summary>
		/// Returns or sets the default appearance attributes for the drop-down  resize handle.
		/// </summary>
		/// <value><see cref="Appearance"/> object</value>
		/// <see cref="HasDropdownResizeHandleAppearance"/>
		/// <see cref="ShouldSerializeDropDownResizeHandleAppearance"/>
		/// <see cref="ResetDropDownResizeHandleAppearance"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescription( "LD_ValueList_P_DropDownResizeHandleAppearance" )]
		[LocalizedCategory( "LC_DropDownResizeHandleAppearance" )]
		public AppearanceBase DropDownResizeHandleAppearance
		{
			get
			{
				if ( null == this.dropdownResizeHandleAppearanceHolder )
				{
					this.dropdownResizeHandleAppearanceHolder = new AppearanceHolder( );
					this.dropdownResizeHandleAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.dropdownResizeHandleAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.dropdownResizeHandleAppearanceHolder )
				{
					this.dropdownResizeHandleAppearanceHolder = new AppearanceHolder( );
					this.dropdownResizeHandleAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				this.dropdownResizeHandleAppearanceHolder.Appearance = value;
				this.NotifyPropChange( ValueListPropIds.DropDownResizeHandleAppearance, null );
			}
		}

		/// <summary>
		/// Resets the appearance of the drop-down  resize handle.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDropDownResizeHandleAppearance()
		{
			if ( this.HasDropdownResizeHandleAppearance )
			{
				this.dropdownResizeHandleAppearanceHolder.Reset( );
				this.NotifyPropChange( ValueListPropIds.DropDownResizeHandleAppearance );
			}
		}

		/// <summary>
		/// Returns true if this property is different than its default value
		/// </summary>
		protected bool ShouldSerializeDropDownResizeHandleAppearance()
		{
			if ( this.HasDropdownResizeHandleAppearance )
				return this.dropdownResizeHandleAppearanceHolder.ShouldSerialize( );
			else
				return false;
		}

		/// <summary>
		/// Returns true if the drop-down  resize handle has its own Appearance
		/// </summary>
		[Browsable( false )]
		public bool HasDropdownResizeHandleAppearance
		{
			get
			{
				if ( null != this.dropdownResizeHandleAppearanceHolder )
					return this.dropdownResizeHandleAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}

		void IDropDownResizeHandleOwner.ResolveDropDownResizeHandleAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags appearancePropFlags )
		{
			ResolutionOrderInfo order;
			UIRole role = StyleUtilities.GetRole( this.owner, "ValueListDropDownResizeHandle", out order );

			if ( order.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appearanceData, ref appearancePropFlags, AppStyling.RoleState.Normal );

			if ( this.HasDropdownResizeHandleAppearance && order.UseControlInfo )
				this.DropDownResizeHandleAppearance.MergeData( ref appearanceData, ref appearancePropFlags );

			if ( order.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appearanceData, ref appearancePropFlags, AppStyling.RoleState.Normal );
		}

		#endregion // DropDownResizeHandleAppearance

		#endregion // IDropDownResizeHandleOwner Members

		#region PreferredDropDownSize

		/// <summary>
		/// Returns or sets the preferred size of the drop-down.
		/// </summary>
		public System.Drawing.Size PreferredDropDownSize
		{
			get
			{
				return this.preferredDropDownSize;
			}
			set
			{
				if ( this.preferredDropDownSize != value )
				{
					this.preferredDropDownSize = value;

					this.NotifyPropChange( ValueListPropIds.PreferredDropDownSize );
				}
			}
		}

		/// <summary>
		/// Resets the PreferredDropDownSize property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPreferredDropDownSize()
		{
			this.PreferredDropDownSize = System.Drawing.Size.Empty;
		}

		/// <summary>
		/// Returns true if the <see cref="PreferredDropDownSize"/> should be serialized.
		/// </summary>
		protected bool ShouldSerializePreferredDropDownSize()
		{
			return this.preferredDropDownSize != System.Drawing.Size.Empty;
		}

		#endregion PreferredDropDownSize

		#region GetIndexOfExactMatch

		internal static int GetIndexOfExactMatch( IFilterableValueList valueList, string text )
		{
			if ( null == valueList )
				return -1;

			int retVal = -1;
			int beginAtIndex = 0;
			bool allItemsExamined = false;
			bool foundExact = false;
			while ( ! allItemsExamined )
			{
				int idx = -1;
				((IValueList)valueList).GetValue( text, ref idx, beginAtIndex, true );
				if ( idx >= 0 )
				{
					string itemText = ((IValueList)valueList).GetText( idx );
					foundExact = string.Equals( text, itemText, StringComparison.InvariantCultureIgnoreCase );
					if ( foundExact )
					{
						retVal = idx;
						break;
					}
					else
						beginAtIndex = idx + 1;
				}
				else
					allItemsExamined = true;

				// Also break out of the loop if we have reached the end of the item collection.
				// 
				if ( beginAtIndex >= valueList.ItemCount )
					break;
			}

			return retVal;
		}

		#endregion // GetIndexOfExactMatch

		#region ValueListTypeConverter Class

		/// <summary>
		/// Custom type converter for ValueList objects.
		/// </summary>
		public sealed class ValueListTypeConverter : ExpandableObjectConverter 
		{
			/// <summary>
			/// Determines if this converter can convert an object to the specified type.
			/// </summary>
			/// <param name="context">The context object</param>
			/// <param name="destinationType">The type into which the object should be converted</param>
			/// <returns></returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Converts an object to the specified instance type
			/// </summary>
			/// <param name="context">Context of the object</param>
			/// <param name="culture">The cultureInfo</param>
			/// <param name="value">The object whose value to convert</param>
			/// <param name="destinationType">The type into which the object should be converted</param>
			/// <returns></returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
			{
				if (destinationType == null) 
				{
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_173"));		
				}
						
				if ( destinationType == typeof( InstanceDescriptor ) && value is ValueList ) 
				{
					ValueList temp = (ValueList)value;

					// Use the constructor that takes a valuelist id.
					//
					Type type = value.GetType();

					ConstructorInfo ci = type.GetConstructor(new Type[] { typeof(int) });

					if (ci != null)
					{
						ConstructorInfo ctor = ci;
						object[] args = new object[] { temp.internalID };
						return new InstanceDescriptor(ctor, args, false);
					}
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion //ValueListTypeConverter Class

		#region ValueListBindableAttribute class

		/// <summary>
		/// Indicates whether the editor allows an embedded UltraDropDown to be bound in the value list.
		/// This is a custom attribute applied to editors which support UltraDropDown.ValueMember and UltraDropDown.DisplayMember.
		/// It works in a similar fashion to 'BrowsableAttribute'. By default, all editors which support it are Value List Bindable.
		/// Setting ValueListBindable to false will cause the editor to no longer support embedded binding.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This is a custom attribute applied to editors which support UltraDropDown.ValueMember and UltraDropDown.DisplayMember.
		/// It is similar in function and operation to 'BrowsableAttribute'. By default, all editors which support it are
		/// ValueListBindable = true. By changing this property to 'false' in the custom editor class, embedded UltraDropDown
		/// features will not be provided for objects derived from that class. ie. UltraDropDown.ValueMember and 
		/// UltraDropDown.DisplayMember will no longer be exposed.
		/// </p>
		/// </remarks>
		[AttributeUsage(AttributeTargets.Class)]
		public class ValueListBindableAttribute : System.Attribute
		{
			private bool bindable;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="bindable">Indicates whether the custom editor supports the objects property being bound to 'ValueList.ValueMember'</param>
			public ValueListBindableAttribute(bool bindable)
			{
				this.bindable = bindable;
			}	

			/// <summary>
			/// Indicates whether the custom editor supports the objects property being bound to 'ValueList.ValueMember'
			/// </summary>
			public bool Bindable
			{
				get
				{
					return this.bindable;
				}
			}		
		}
		#endregion //ValueListBindableAttribute
	}
	#endregion //ValueList Class
}
