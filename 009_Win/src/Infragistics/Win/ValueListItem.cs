#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using System.ComponentModel.Design.Serialization;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using System.ComponentModel.Design;
using System.Reflection;

using Resources = Infragistics.Shared.SR;

#endregion // Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// An object that represents an item in a <see cref="ValueList"/>.
	/// </summary>
	[Serializable()]
    [DesignerSerializer("Infragistics.Win.Design.SubObjectCodeDomSerializer`1[Infragistics.Win.ValueListItem], Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [TypeConverter(typeof(ValueListItem.ValueListItemTypeConverter))]
	public class ValueListItem : SubObjectBase, System.Runtime.Serialization.ISerializable
	{
        internal const CheckState DefaultCheckState = CheckState.Unchecked;

		private ValueList valueList = null;

		private string displayText = null;
		private object dataValue = null;

		private AppearanceHolder appearanceHolder = null;
        private object listObject;

        private CheckState checkState = DefaultCheckState;

		internal ValueListItem( ValueList valueList ) 
		{            
			this.valueList = valueList;
		}

		/// <summary>
		/// Initializes a new <see cref="ValueListItem"/>
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public ValueListItem( ) {}
		
		/// <summary>
		/// Initializes a new <see cref="ValueListItem"/>
		/// </summary>
		/// <param name="dataValue">The object that will be stored in the actual <see cref="ValueList"/>.  Must be capable of being serialized.</param>
		public ValueListItem( object dataValue ) 
		{
			this.dataValue = dataValue;
		}

		/// <summary>
		/// Initializes a new <see cref="ValueListItem"/>
		/// </summary>
		/// <param name="dataValue">The object that will be stored in the actual <see cref="ValueList"/>.  Must be capable of being serialized.</param>
		/// <param name="displayText">The text displayed for this instance.</param>
		public ValueListItem( object dataValue, string displayText ) 
		{
			this.dataValue = dataValue;
			this.displayText	= displayText;
		}

		internal void InitValueList( ValueList valueList )
		{
			this.valueList = valueList;

			if ( this.HasAppearance )
			{
				if ( null != this.valueList )
				{
					this.appearanceHolder.Collection = this.valueList.Appearances;
					this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				} 
				else
					this.appearanceHolder.Collection = null;
			}
		}

		internal void InitAppearanceHolders()
		{
			if ( null != this.valueList && null != this.appearanceHolder )
			{
				this.appearanceHolder.Collection = this.valueList.Appearances;
			}
		}

		#region ValueList

		/// <summary>
		/// Returns the <see cref="ValueList"/> the item belongs to. 
		/// </summary>
		[Browsable(false)]
		public ValueList ValueList
		{
			get { return this.valueList; }
		}
		#endregion ValueList

		internal void InitializeFrom( ValueListItem source )
		{
			if ( source.HasAppearance )
				this.appearanceHolder = source.appearanceHolder.Clone( );

			this.DataValue = source.dataValue;
			this.DisplayText = source.displayText;

			if ( source.ShouldSerializeTag( ) )
				this.tagValue = source.Tag;
		}

		#region DisplayText
		/// <summary>
		/// Controls the text that is displayed into a cell's value area when the cell is in Edit mode. 
		/// </summary>
		/// <remarks>
		/// <p class="body">An item's DisplayText determines what is displayed in the cell when the value list is dropped down.  When the user clicks on the item, 
		/// the display text is stored in the referenced cell.  When it is deserialized, developers using the dependent values feature, must adjust the dependent
		/// child value lists before the display text is restored.</p>
		/// <seealso cref="ValueListItem.DataValue"/>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[Localizable(true)]
		[LocalizedDescription("LD_ValueListItem_P_DisplayText")]
		public string DisplayText
		{
			get	
            {
                if (this.IsBound)
                {
                    BindableValueList bindableValueList = this.ValueList as BindableValueList;

                    return bindableValueList.GetBoundDisplayText(this);
                }
                else
                    return this.displayText; 
            }
			set
			{ 
				if ( this.displayText != value ) 
				{
					this.displayText = value;

                    this.NotifyPropChange(ValueListPropIds.DisplayText);
				} 
			}
		}
		#endregion DisplayText


        #region ISerializable Members

        [SecurityPermissionAttribute( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        void System.Runtime.Serialization.ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
            if (this.ShouldSerializeAppearance())
                Utils.SerializeProperty( info, "AppearanceHolder", this.appearanceHolder );
			
			if (this.ShouldSerializeDataValue())
				Utils.SerializeObjectProperty( info, "DataValue", this.DataValue );

			if (this.ShouldSerializeDisplayText())
				Utils.SerializeProperty( info, "DisplayText", this.DisplayText );

			this.SerializeTag( info );

			if (this.ShouldSerializeCheckState())
				Utils.SerializeProperty( info, "CheckState", this.CheckState );

			// call virtual method to allow class to serialize
			this.GetObjectData( info, context );
		}

		/// <summary>
		/// Constructor for deserialization
		/// </summary>
		protected ValueListItem( SerializationInfo info, StreamingContext context )
		{
			this.valueList = null;
            
			// Iterate through the elements of the Serialization Info object
			// and initialize the value list object
			//
			foreach ( SerializationEntry entry in info )
			{
				string strName = entry.Name;

				switch ( strName )
				{
					case "AppearanceHolder":
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), this.appearanceHolder ); 
						break;
						
					case "DataValue":
						this.DataValue = Utils.DeserializeObjectProperty( entry );
						break;
					case "DisplayText":
						this.DisplayText = (string)Utils.DeserializeProperty( entry, typeof(string), this.displayText );
						break;

					case "Tag":
						this.DeserializeTag( entry );
						break;

					case "CheckState": 
						this.CheckState = (CheckState)Utils.DeserializeProperty( entry, typeof( CheckState ), this.checkState );
						break;
				}
			} 
		}
		#endregion ISerializable Members



		#region DataValue

		/// <summary>
		/// The DataValue is the object passed into <see cref="ValueList.SelectedItem"/>, <see cref="ValueList.SelectedItemIndex"/> and <see cref="ValueList.SelectedItemTag"/>.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ValueListItem_P_DataValue")]
		[ TypeConverter(typeof(PrimitiveTypeConverter)) ]
		[ Editor(typeof(PrimitiveTypeUITypeEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
		public object DataValue
		{
			get
            {
                if (this.IsBound)
                {
                    BindableValueList bindableValueList = this.ValueList as BindableValueList;

                    return bindableValueList.GetBoundDataValue(this);
                }
                else
                    return this.dataValue;
            }
			set
			{ 
				this.dataValue = value;

                this.NotifyPropChange(ValueListPropIds.DataValue);
			}
		}

		/// <summary>
		/// Indicates whether the DataValue for this <see cref="ValueListItem"/> needs to be serialized.
		/// </summary>
		/// <returns>True if the DataValue for the <see cref="ValueListItem"/> needs to be serialized.</returns>
		protected bool ShouldSerializeDataValue( )
		{
			// MRS 12/23/04 - UWG3905
			// Only serialize the DataValue if it is serializable so that the DataBindings grid does not lock up. 
			return Utils.IsSafelySerializable( this.dataValue );
		}

		/// <summary>
		/// Resets DataValue to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body"><b>ResetDataValue</b> resets the DataValue of the <see cref="ValueListItem"/> to its default value. Default value of the DataValue is null.
		/// Call ResetDataValue to reset DataValue to its default value.
		/// </p>
		/// </remarks>
		public void ResetDataValue( )
		{
			this.dataValue = null;
		}

		#endregion DataValue

		#region ShouldSerialize DisplayText

		/// <summary>
		/// Indicates whether the DisplayText for this <see cref="ValueListItem"/> needs to be serialized.
		/// </summary>
		/// <returns>True if the DisplayText for the <see cref="ValueListItem"/> needs to be serialized.</returns>
		protected bool ShouldSerializeDisplayText( )
		{
			return null != this.displayText;
		}
		#endregion ShouldSerialize DisplayText

		#region Reset DisplayText

		/// <summary>
		/// Resets DisplayText to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body"><b>ResetDisplayText</b> resets the DisplayText of the <see cref="ValueListItem"/> to its default value. Default value of the DisplayText is null.
		/// Call ResetDisplayText to reset DisplayText to its default value.
		/// </p>
		/// </remarks>
		public void ResetDisplayText( )
		{
			this.displayText = null;
		}
		#endregion Reset DisplayText

		#region DisplayString

		// SSP 1/21/04
		// Added a way for the value to be serialized instead of using the default
		// value list display style. ValueString is used to serialize the value
		// list item.
		//
		internal string DisplayString
		{
			get
			{
				string str = null;

				ValueListDisplayStyle relDisplayStyle;

				// SSP 1/21/04
				// Added a way for the value to be serialized instead of using the default
				// value list display style. ValueString is used to serialize the value
				// list item.
				//
				if ( null != this.valueList )
					relDisplayStyle = this.valueList.DisplayStyle;
				else
					relDisplayStyle = ValueListDisplayStyle.DisplayText; 

				relDisplayStyle = ValueList.GetItemDisplayStyle( relDisplayStyle );

				if ( relDisplayStyle == ValueListDisplayStyle.Default )
					if ( this.DisplayText == null || this.DisplayText.Length == 0 )
						relDisplayStyle = ValueListDisplayStyle.DataValue;
					else
						relDisplayStyle = ValueListDisplayStyle.DisplayText;

				if ( relDisplayStyle == ValueListDisplayStyle.DisplayText
					|| relDisplayStyle == ValueListDisplayStyle.DisplayTextAndPicture )
					str = this.DisplayText;
				else if ( relDisplayStyle == ValueListDisplayStyle.DataValue
					|| relDisplayStyle == ValueListDisplayStyle.DataValueAndPicture )
				{
					if ( null != this.DataValue )
					{
						// SSP 3/28/05 - NAS 5.2 Filter Row/Extension of UltraCombo/UltraDropDown
						//
						if ( null != this.ValueList )
							str = Utils.ConvertToString( this.DataValue, this.ValueList.FormatString, this.ValueList.FormatProvider );
						else
							// SSP 3/28/05 - NAS 5.2 Filter Row/Extension of UltraCombo/UltraDropDown
							// Passed in true to consider empty strings null.
							//
							str = (string)Utils.ConvertValue( this.DataValue, typeof(string), true );
					}
				}

				if ( null == str )
					str = string.Empty;

				return str;
			}

		}
		#endregion DisplayString

		#region DisplayPicture

		internal bool DisplayPicture
		{
			get
			{
				ValueListDisplayStyle relDisplayStyle = this.ValueList.DisplayStyle;

				return relDisplayStyle == ValueListDisplayStyle.DataValueAndPicture
					|| relDisplayStyle == ValueListDisplayStyle.DisplayTextAndPicture
					|| relDisplayStyle == ValueListDisplayStyle.Picture;
			}
		}
		#endregion DisplayPicture

		#region DoesTextMatch

		// SSP 3/27/05 - NAS 5.2 Filter Row/Extension of UltraCombo/UltraDropDown
		// Added DoesTextMatch method.
		//
		internal bool DoesTextMatch( string testString, bool partial )
		{
			if ( null == testString )
				return false;

			string displayText = this.DisplayText;
			if ( null == displayText )
			{
				// SSP 3/27/05 - NAS 5.2 Filter Row/Extension of UltraCombo/UltraDropDown
				// Added new ItemMatchingMode so data value can be converted using the format
				// string and format provider rather than a plain cast to string.
				//
				if ( null != this.ValueList )
				{
					ValueList valueList = this.ValueList;
					if ( valueList.ItemMatchingMode == ValueListItemMatchingMode.UseFormatString )
						displayText = Utils.ConvertToString( this.DataValue, valueList.FormatString, valueList.FormatProvider );
					else
						displayText = (string)Utils.ConvertValue( this.DataValue, typeof(string), true );
				}
				else
				{
					// SSP 3/28/05 - NAS 5.2 Filter Row/Extension of UltraCombo/UltraDropDown
					// Passed in true to consider empty strings null.
					//
					displayText = (string)Utils.ConvertValue( this.DataValue, typeof(string), true );
				}
			}
			if ( ! partial )
				return 0 == string.Compare( testString, displayText, true, System.Globalization.CultureInfo.CurrentCulture );
			else
			{
				int len = testString.Length;
				int displayTextLen = null != displayText ? displayText.Length : 0;
				if ( 0 == len && 0 != displayTextLen )
					return false; 

				if ( len == displayTextLen )
					return this.DoesTextMatch( testString, false );

				if ( len < displayTextLen )
					return 0 == string.Compare( displayText, 0, testString, 0,
						len, true, System.Globalization.CultureInfo.InstalledUICulture );

				return false;
			}
		}
		#endregion DoesTextMatch

		#region DoesDataValueMatch

		// SSP 3/27/05 - NAS 5.2 Filter Row/Extension of UltraCombo/UltraDropDown
		// Added DoesDataValueMatch method.
		//
		internal bool DoesDataValueMatch( object dataValue )
		{
			// SSP 3/29/05 - NAS 5.2 Filter Row/Extension of UltraCombo/UltraDropDown
			// Added HasNullDataValues property.
			//
			// ------------------------------------------------------------------------
			if ( ( null == dataValue || dataValue is DBNull ) && null != this.ValueList )
			{
				ValueListItemsCollection items = this.ValueList.ValueListItems;
				if ( null != items && ! items.HasNullDataValues )
					return false;
			}
			// ------------------------------------------------------------------------

			object thisDataValue = this.DataValue;

			if ( dataValue == thisDataValue )
				return true;

			if ( ( null == dataValue ) != ( null == thisDataValue ) )
				return false;

			if ( ( dataValue is DBNull ) != ( thisDataValue is DBNull ) )
				return false;

			Type thisDataValueType = thisDataValue.GetType( );
			if ( thisDataValueType == dataValue.GetType( ) )
				return thisDataValue.Equals( dataValue );

			// Support for the comparing enums in string form to their respective enum members.
			//
			// ------------------------------------------------------------------------------
			object convertedValue = null;
			Type convertToType = thisDataValueType;
			if ( typeof( Enum ).IsAssignableFrom( convertToType ) )
			{
				try
				{
					if ( Enum.IsDefined( convertToType, dataValue ) )
						convertedValue = Enum.ToObject( convertToType, dataValue );
				}
				catch ( Exception )
				{
				}
			}
			if ( null != convertedValue )
				return convertedValue.Equals( thisDataValue );
			// ------------------------------------------------------------------------------

			// SSP 4/27/05 - NAS 5.2 Filter Row / Summaries Enhancements, Phase 8
			// Added ItemMatchingMode of DoNotConvertDataValueToString 
			//
			if ( null != this.ValueList && this.ValueList.ItemMatchingMode == ValueListItemMatchingMode.DoNotConvertDataValueToString )
				return false;
			
			// Compare using the format string if applicable.
			//
			// --------------------------------------------------------------
			string thisDataValueStr = null;
			string dataValueStr = null;
			if ( null != this.ValueList )
			{
				thisDataValueStr = Utils.ConvertToString( thisDataValue, this.ValueList.FormatString, this.ValueList.FormatProvider );
				dataValueStr = Utils.ConvertToString( dataValue, this.ValueList.FormatString, this.ValueList.FormatProvider );
			}
			else
			{
				// SSP 3/28/05 - NAS 5.2 Filter Row/Extension of UltraCombo/UltraDropDown
				// Passed in true to consider empty strings null.
				//
				thisDataValueStr = (string)Utils.ConvertValue( thisDataValue, typeof(string), true );
				dataValueStr = (string)Utils.ConvertValue( dataValue, typeof(string), true );
			}
			return thisDataValueStr.Equals( dataValueStr );
			// --------------------------------------------------------------
		}
		#endregion DoesDataValueMatch


		#region Appearance

		/// <summary>
		/// An object that controls the appearance of a <see cref="ValueListItem"/>.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ValueListItem_P_Appearance")]
		public Infragistics.Win.AppearanceBase Appearance
		{
			get 
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );

					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.valueList && null != this.valueList.Appearances )
					this.appearanceHolder.Collection = this.valueList.Appearances;

				return this.appearanceHolder.Appearance; 
			}
			set
			{ 
				if ( null == this.appearanceHolder || !this.appearanceHolder.HasAppearance || this.appearanceHolder.Appearance != value )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder( );

						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.valueList && null != this.valueList.Appearances )
						this.appearanceHolder.Collection = this.valueList.Appearances;

					this.appearanceHolder.Appearance = value;

                    this.NotifyPropChange(ValueListPropIds.Appearance, null);
				} 
			}
		}

		/// <summary>
		/// Returns true if an appearance object has been created.
		/// </summary>
		/// <remarks>
		/// <p class="body"><b>HasAppearance</b> will return true when an appearance object has been created.  This property is read-only. Use <see cref="ValueListItem.Reset"/> to release the appearance object that is cached.</p>
		/// </remarks>
		[Browsable( false ) ]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden) ]
		public bool HasAppearance
		{
			get 
			{
				if ( null != this.appearanceHolder )
					return this.appearanceHolder.HasAppearance;
					 
				return false;
			}
		}

		/// <summary>
		/// Indicates whether the Appearance for this <see cref="ValueListItem"/> needs to be serialized.
		/// </summary>
		/// <returns>True if the Appearance for the <see cref="ValueListItem"/> needs to be serialized.</returns>
		protected bool ShouldSerializeAppearance()
		{
			if ( this.HasAppearance )
				return this.appearanceHolder.ShouldSerialize();
			
			return false;
		}
     
		/// <summary>
		/// Resets the Appearance to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body"><b>ResetAppearance</b> releases the appearance object that is cached. Call ResetAppearance to reset the appearance of the <see cref="ValueListItem"/> to its default value. 
		/// </p>
		/// </remarks>
		public void ResetAppearance() 
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset( );

                this.NotifyPropChange(ValueListPropIds.Appearance);
			}
		}
		#endregion Appearance

		#region Reset

		// SSP 3/29/05 - NAS 5.2 Filter Row/Extension of UltraCombo/UltraDropDown
		// 
		protected internal bool ShouldSerialize( )
		{
			return this.ShouldSerializeAppearance( ) || 
				this.ShouldSerializeDataValue( ) || this.ShouldSerializeDisplayText( );
		}

		/// <summary>
		/// Resets all properties to their default values, releases all cached objects and frees up memory.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method Resets the <see cref="ValueListItem"/> properties to their default values. Reset also releases any objects that are cached when an appearance is used. Reset will delete the appearance object instance and free any memory being used.
		/// After an appearance is reset it may be referenced again. A new appearance instance will automatically be created when accessed.</p>
		/// </remarks>
		public void Reset() 
		{
			this.ResetAppearance();
			this.ResetDataValue();
			this.ResetDisplayText();
		}
		#endregion Reset

		#region OnSubObjectPropChanged

		/// <summary>
		/// Invoked when a property of a <see cref="SubObjectBase"/> has changed.
		/// </summary>
		/// <param name="propChange">Object that contains information about the property whose value has changed and a reference to the sub object that has raised the notification.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// SSP 8/7/08 BR35159
			// Notify the value list during initialization that the item images have changed.
			// 
			if ( null != this.ValueList && (AppearancePropIds)propChange.PropId == AppearancePropIds.Image )
			{
				this.ValueList.recalcItemHasImages = true;
				this.ValueList.BumpItemImageSizeVersion( );
			}

			if ( this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source )
                this.NotifyPropChange(ValueListPropIds.Appearance, propChange);
		}

		#endregion OnSubObjectPropChanged

		#region OnDispose

		/// <summary>
		/// Releases the appearance held by this item.
		/// </summary>
		protected override void OnDispose( )
		{
			if ( null != this.appearanceHolder )
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder.Reset( );
				this.appearanceHolder = null;
			}

			base.OnDispose( );
		}
		#endregion OnDispose

		#region ToString

		/// <summary>
		/// Returns the DisplayString of the <see cref="ValueListItem"/>
		/// </summary>
		public override string ToString()
		{
			return this.DisplayString;
		}
		#endregion ToString
		
		#region GetObjectData

		// JJD 4/10/03 - FxCop Implement Serializable correctly
		/// <summary>
		/// Override
		/// </summary>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// the base class does not have anything to serialize
		}
		#endregion GetObjectData

		// SSP 3/21/03 - Annotations
		// Added BorderStyle and BorderSide properties that can then by annotations
		//
		#region BorderStyle & BorderStyle

		private bool IsBound
		{
			get
			{
				if ( null == this.ValueList )
					return false;

				return this.ValueList.IsBound;
			}
		}

		/// <summary>
		/// Returns the list object associated with this item, or null if none has been set.
		/// </summary>
		[Browsable(false)]
		public object ListObject
		{
			get
			{
				return this.listObject;
			}
		}

        internal void SetListObject(object listObj)
        {
            this.listObject = listObj;
        }

		internal ValueListItemsCollection ValueListItemsCollection
		{
			get
			{
				if ( null == this.valueList )
					return null;

				return this.valueList.ValueListItems;
			}
		}

		internal static Border3DSide BorderSides
		{
			get
			{
				return Border3DSide.All;
			}
		}
        internal UIElementBorderStyle BorderStyle
        {
            get
            {
                IValueListOwner owner = this.ValueList != null ? this.ValueList.Owner : null;

                if (owner != null)
                {
                    EmbeddableElementDisplayStyle displayStyle = owner.DisplayStyle;

                    if (displayStyle == EmbeddableElementDisplayStyle.Office2007
                        || displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon)
                        return UIElementBorderStyle.Rounded1;
                }

                return UIElementBorderStyle.None;
            }
        }
		#endregion BorderStyle & BorderStyle

		#region ListIndex

		/// <summary>
		/// Returns the data source item index if the value list is based on something like a data view. Otherwise returns -1.
		/// </summary>
		[Browsable( false )]
		public int ListIndex
		{
			get
			{
				BindableValueList bindableValueList = this.ValueList as BindableValueList;

				if ( null == bindableValueList )
					return -1;

				if ( !bindableValueList.IsBound )
					return -1;

				return bindableValueList.ValueListItems.UnsortedItems.IndexOf( this );
			}
		}

		#endregion // ListIndex

        #region CheckState

        /// <summary>
        /// Gets or sets the check state of the item.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_ValueListItem_P_CheckState")]
        public CheckState CheckState
        {
            get
            {
                return this.checkState;
            }
            set
            {
                this.SetCheckState( value, true );
            }
        }

        internal void SetCheckState( CheckState value, bool notify )
        {
            if ( value != this.checkState )
            {
                this.checkState = value;

                if ( notify )
                {
                    if ( null != this.valueList )
                        this.valueList.FireCheckStateChanged( this, true );

                    this.NotifyPropChange( ValueListPropIds.CheckState );
                }
            }
        }

        /// <summary>
        /// Indicates whether the CheckState for this <see cref="ValueListItem"/> needs to be serialized.
        /// </summary>
        /// <returns>True if the CheckState for the <see cref="ValueListItem"/> needs to be serialized.</returns>
        protected bool ShouldSerializeCheckState()
        {
            return this.checkState != CheckState.Unchecked;
        }

        /// <summary>
        /// Resets CheckState to its default value.
        /// </summary>
        /// <remarks>
        /// <p class="body"><b>ResetCheckState</b> resets the CheckState of the <see cref="ValueListItem"/> to its default value. Default value is CheckState.Unchecked.
        /// Call ResetCheckState to reset CheckState to its default value.
        /// </p>
        /// </remarks>
        public void ResetCheckState()
        {
            this.CheckState = CheckState.Unchecked;
        }
        #endregion // CheckState

        #region ValueListItemTypeConverter Class

        /// <summary>
        /// TypeConverter for the ValueListItem.  Returns an instance descriptor to allow the user to
        /// serialize a ValueListItem.
        /// </summary>
        public sealed class ValueListItemTypeConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Returns whether the ValueListItem can be converted to another type.
            /// </summary>
            /// <param name="context">The context from which the conversion is being made.</param>
            /// <param name="destinationType">The type to convert this instance to.</param>
            /// <returns>True if this instance can be converted, otherwise false.</returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Converts the given a ValueListItem to another type.
            /// </summary>
            /// <param name="context">The context from which the conversion is being made.</param>
            /// <param name="culture">The CultureInfo.</param>
            /// <param name="value">The object to convert.</param>
            /// <param name="destinationType">The type to convert this instance to. Specifically, InstanceDescriptor.</param>
            /// <returns>Returns an instance descriptor to serialize a ValueListItem.</returns>
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == null)
                {
                    throw new ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_173"));
                }
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is ValueListItem)
                {
                    ConstructorInfo ctor = value.GetType().GetConstructor(new Type[0]);
                    if (ctor != null)
                    {
                        return new InstanceDescriptor(ctor, new object[0], false);
                    }
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }
        }

        #endregion //ValueListItemTypeConverter Class
    }
}
