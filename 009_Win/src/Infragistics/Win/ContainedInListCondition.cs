using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Infragistics.Shared;


namespace Infragistics.Win
{
	using System.Drawing.Design;
	using Utils = Infragistics.Shared.Serialization.Utils;
	using System.Globalization;



    /// <summary>Defines a condition that will evaluate against a list of values.</summary>
    /// <remarks>
    /// <para>The values can be provided either as an <see cref="System.Collections.IList"/> or as a <see cref="ValueList"/>; the <see cref="ContainedInListCondition.ListItemMatchMode"/> property determines whether items are compared by their display text or by their data value.</para>
    /// </remarks>
    [Serializable()]
	[TypeConverter( typeof( ContainedInListConditionTypeConverter ) )]
	[LocalizedDescription("LD_ContainedInListCondition_ClassDescription")]
	public class ContainedInListCondition : ICondition, ICloneable, ISerializable
    {
        #region Constructors

        /// <summary>Initializes a new <see cref="ContainedInListCondition"/> instance.</summary>
        public ContainedInListCondition()
        {
        }

        /// <summary>Initializes a new <see cref="ContainedInListCondition"/> instance.</summary>
        /// <param name="list">List to evaluate when condition is compared.</param>
        /// <param name="listItemMatchMode">Specifies the field to use for comparing items.</param>
        public ContainedInListCondition( IList list, ListItemMatchMode listItemMatchMode )
        {
            this.list = list;
            this.listItemMatchMode = listItemMatchMode;
        }

        /// <summary>Initializes a new <see cref="ContainedInListCondition"/> instance.</summary>
        /// <param name="valueList">Value list to evaluate when condition is compared.</param>
        /// <param name="listItemMatchMode">Specifies the field to use for comparing items.</param>
        public ContainedInListCondition( ValueList valueList, ListItemMatchMode listItemMatchMode )
        {
            this.valueList = valueList;
            this.listItemMatchMode = listItemMatchMode;
        }

        /// <summary>Initializes a new <see cref="ContainedInListCondition"/> instance.</summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ContainedInListCondition( SerializationInfo info, StreamingContext context )
        {
            foreach ( SerializationEntry serializationEntry in info )
            {
                switch ( serializationEntry.Name )
                {
                    case "List":
                        {
                            this.list = ( IList )Utils.DeserializeProperty( serializationEntry, typeof( IList ), this.list );
                            break;
                        }

                    case "ValueList":
                        {
                            this.valueList = ( ValueList )Utils.DeserializeProperty( serializationEntry, typeof( ValueList ), this.valueList );
                            break;
                        }

                    case "ListItemMatchMode":
                        {
                            this.listItemMatchMode = ( ListItemMatchMode )Utils.DeserializeProperty( serializationEntry, 
								typeof( ListItemMatchMode ), this.listItemMatchMode );
                            break;
                        }
                }
            }

        }
        #endregion Constructors

        #region Private Members

        private const ListItemMatchMode defaultListItemMatchMode = ListItemMatchMode.DisplayText;
        private System.Collections.IList list;
        private ListItemMatchMode listItemMatchMode;
        private ValueList valueList;

        /// <summary>Indicates a property value has been changed.</summary>
        public event EventHandler PropertyChanged;

        #endregion Private Members

        #region Public Interface

        #region List

        /// <summary>List to evaluate when condition is compared.</summary>
		[EditorAttribute( "Infragistics.Win.Design.ValueListItemsUITypeEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", 
			typeof( UITypeEditor ) )]
		[LocalizedDescription("LD_ContainedInListCondition_P_List")]
		[TypeConverter(typeof(ValueListTypeConverter))]
		[LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public System.Collections.IList List
        {
            get
            {
                if ( this.valueList == null )
                    return this.list;
                return this.valueList.ValueListItems;
            }
            set
            {
                bool fireChangedEvents = false;

                if ( value is ValueListItemsCollection )
                {
                    ValueListItemsCollection items = value as ValueListItemsCollection;
                    ValueList valueList = items.ValueList;
                    fireChangedEvents = this.valueList != valueList;
                    this.valueList = valueList;
                    this.list = null;
                }
                else
                {
                    if ( this.list != value || this.valueList != null )
                    {
                        fireChangedEvents = true;
                        this.list = value;
                        this.valueList = null;
                    }
                }

                if ( fireChangedEvents )
                    this.FirePropertyChanged();
            }
        }

        /// <summary>
        /// Returns a boolean indicating whether the <see cref="List"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeList()
        {
            return ( null != this.List );
        }

        #endregion List

        #region ListItemMatchMode

		/// <summary>Specifies the field to use for comparing items.</summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_ContainedInListItemMatchModeCondition_P_ListItemMatchMode")]
		public ListItemMatchMode ListItemMatchMode
        {
			get
			{
				return this.listItemMatchMode;
			}
			set
			{
                if ( this.listItemMatchMode != value )
                {
                    this.listItemMatchMode = value;
                    this.FirePropertyChanged();
                }
			}
		}

        /// <summary>
        /// Returns a boolean indicating whether the <see cref="ListItemMatchMode"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeListItemMatchMode()
        {
            return this.ListItemMatchMode != defaultListItemMatchMode;
        }

        #endregion ListItemMatchMode

        #endregion Public Interface

        #region Implementation

        /// <summary>Helper method for raising the <see cref="PropertyChanged"/> event.</summary>
        protected void FirePropertyChanged()
        {
            if ( this.PropertyChanged != null )
                this.PropertyChanged( this, EventArgs.Empty );
        }

        #region Clone

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>Creates a clone of the current instance.</summary>
        /// <returns></returns>
        public ContainedInListCondition Clone()
        {
            if ( this.valueList != null )
                return new ContainedInListCondition( this.valueList, listItemMatchMode );
            return new ContainedInListCondition( this.List, listItemMatchMode );
        }

        #endregion Clone

        #region Matches

        /// <summary>Returns a boolean indicating if the specified value matches the condition.</summary>
        /// <param name="value">The value being compared to the condition.</param>
        /// <returns><tt>true</tt> or <tt>false</tt>.</returns>
        public bool Matches( object value )
        {
            if ( value == null )
                throw new ArgumentNullException( "value" );

            if ( this.valueList == null && this.list == null )
                return false;

            ValueListItem item = value as ValueListItem;
            
            object dataValue = item == null ? value : item.DataValue;
			string text = item == null ? value.ToString( ) : item.DisplayString;

			bool returnValue = false;
			bool useDisplayText = this.listItemMatchMode == Win.ListItemMatchMode.DisplayText;

			if ( null != this.valueList )
			{
				ValueListDisplayStyle currDStyle = this.valueList.DisplayStyle;
				try
				{
					this.valueList.SetDisplayStyle( useDisplayText ? ValueListDisplayStyle.DisplayText : ValueListDisplayStyle.DataValue );
					IValueList iValueList = this.valueList as IValueList;
					int index = -1;
					if ( useDisplayText )
						iValueList.GetValue( text, ref index );
					else
						iValueList.GetText( dataValue, ref index );

					returnValue = index >= 0;
				}
				finally
				{
					this.valueList.SetDisplayStyle( currDStyle );
				}
			}
			else if ( null != this.list )
			{
				if ( useDisplayText )
				{
					for ( int i = 0; i < this.list.Count; i++ )
					{
						object item2 = this.list[ i ];
						if ( null != item2 && String.Compare( text, item2.ToString( ), true, CultureInfo.InvariantCulture ) == 0 )
						{
							returnValue = true;
							break;
						}
					}
				}
				else
				{
					returnValue = dataValue != null && this.list.Contains( dataValue );
				}
			}

			return returnValue;
        }

        /// <summary>Returns a boolean indicating if the specified value matches the condition.</summary>
        /// <param name="value">The value being compared to the condition.</param>
        /// <param name="contextProvider"></param>
        /// <returns><tt>true</tt> or <tt>false</tt>.</returns>
        bool ICondition.Matches( object value, IConditionContextProvider contextProvider )
        {
            return this.Matches( value );
        }

        #endregion Matches

        #endregion Implementation

        #region Nested Classes

        #region ContainedInListConditionTypeConverter

        /// <summary>Type converter for <see cref="ContainedInListCondition"/>.</summary>
		public class ContainedInListConditionTypeConverter : TypeConverter
        {
            // Overrode CanConvertTo and ConvertTo methods.
            // 
            /// <summary>
            /// Returns whether this converter can convert the object to the specified type, using the specified context.
            /// </summary>
            /// <param name="context">Context.</param>
            /// <param name="destinationType">Destination Type.</param>
            /// <returns>A value indicating whether the converter can convert the object to the specified type.</returns>
            public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
            {
                if ( destinationType == typeof( InstanceDescriptor ) )
                    return true;

                return base.CanConvertTo( context, destinationType );
            }

            /// <summary>
            /// Converts the specified value to the specified type.
            /// </summary>
            /// <param name="context">Context.</param>
            /// <param name="culture">Culture.</param>
            /// <param name="value">Value to convert.</param>
            /// <param name="destinationType">Destination Type.</param>
            /// <returns>Converted object.</returns>
            public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
            {
                if ( null == destinationType )
                    throw new ArgumentNullException( "destinationType" );

                if ( destinationType == typeof( InstanceDescriptor ) && value is ContainedInListCondition )
                {
                    ContainedInListCondition condition = value as ContainedInListCondition;
                    ValueList valueList = condition.List as ValueListItemsCollection == null ? null
                        : ( condition.List as ValueListItemsCollection ).ValueList;

                    if ( valueList != null )
                    {
                        ConstructorInfo constructor = typeof( ContainedInListCondition ).GetConstructor( new Type[] { typeof( ValueList ), typeof( ListItemMatchMode ) } );

                        if ( constructor != null )
                            return new InstanceDescriptor( constructor, new object[] { valueList, condition.ListItemMatchMode }, true );
                    }
                    else
                    {
                        ConstructorInfo constructor = typeof( ContainedInListCondition ).GetConstructor( new Type[] { typeof( IList ), typeof( ListItemMatchMode ) } );

                        if ( constructor != null )
                            return new InstanceDescriptor( constructor, new object[] { condition.List, condition.ListItemMatchMode }, true );
                    }
                }

				// Always call the base to let it convert to a string
                return base.ConvertTo( context, culture, value, destinationType );
            }
        }

        #endregion ContainedInListConditionTypeConverter

        #endregion Nested Classes

        #region ISerializable members

        /// --------------------------------------------------------------------------------
        /// <summary>
        /// Required by the ISerializable interface
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext.</param>
        [System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true )]
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
            // Process any custom serialization here
            if ( null != this.list )
                Utils.SerializeObjectProperty( info, "List", this.list );

            if ( null != this.valueList )
                Utils.SerializeObjectProperty( info, "ValueList", this.valueList );

            if ( this.ShouldSerializeListItemMatchMode() )
                Utils.SerializeObjectProperty( info, "ListItemMatchMode", this.listItemMatchMode );
        }

        #endregion End of ISerializable members
    }
}
