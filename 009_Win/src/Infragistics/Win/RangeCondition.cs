using System;
using System.Text;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Reflection;
using Infragistics.Shared;


namespace Infragistics.Win
{
	using Infragistics.Shared.Serialization;
	using System.Drawing.Design;
	using System.ComponentModel.Design;
	using Utils = Infragistics.Shared.Serialization.Utils;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Globalization;



    /// <summary>Defines a condition that will evaluate a range of values.</summary>
    /// <remarks>
    /// <para>When a <see cref="RangeCondition.DataType"/> is specified, the value and the range limits are converted to that type before they are compared; otherwise they are compared as they were provided.</para>
    /// </remarks>
    /// <seealso cref="RangeCondition.MinimumValue"/>
    /// <seealso cref="RangeCondition.MaximumValue"/>
    /// <seealso cref="RangeCondition.DataType"/>
    [Serializable()]
    [LocalizedDescription("LD_RangeCondition_ClassDescription")]
    [TypeConverter( typeof( RangeConditionTypeConverter ) )]
    public class RangeCondition : ICondition, ICloneable, ISerializable
    {
        #region Constructors

        /// <summary>Initializes a new <see cref="RangeCondition"/> instance.</summary>
        public RangeCondition()
        {
        }

        /// <summary>Initializes a new <see cref="RangeCondition"/> instance.</summary>
        /// <param name="minimumValue">The start of the valid range.</param>
        /// <param name="maximumValue">The end of the valid range.</param>
        /// <exception cref="System.Exception">The specified <paramref name="maximumValue"/> and <paramref name="minimumValue"/> indicate an invalid range.</exception>
        public RangeCondition( object minimumValue, object maximumValue )
            : this( minimumValue, maximumValue, null )
        {
        }

        /// <summary>Initializes a new <see cref="RangeCondition"/> instance.</summary>
        /// <param name="minimumValue">The start of the valid range.</param>
        /// <param name="maximumValue">The end of the valid range.</param>
        /// <param name="dataType">Data type specified for the values provided in the range.</param>
        /// <exception cref="System.Exception">The specified <paramref name="maximumValue"/> and <paramref name="minimumValue"/> indicate an invalid range.</exception>
        public RangeCondition( object minimumValue, object maximumValue, Type dataType )
        {
            if ( minimumValue != null && maximumValue != null &&
                minimumValue.GetType() == maximumValue.GetType() )
            {
                bool result = OperatorCondition.EvaluateMatchHelper( ConditionOperator.GreaterThan, minimumValue, maximumValue, false );
                if ( result == true )
                    throw new Exception( SR.GetString( "RangeCondition_Exception_MinGreaterThanMax" ) );

                result = OperatorCondition.EvaluateMatchHelper( ConditionOperator.LessThan, maximumValue, minimumValue, false );
                if ( result == true )
                    throw new Exception( SR.GetString( "RangeCondition_Exception_MaxLessThanMin" ) );
            }

            this.minimumValue = minimumValue;
            this.maximumValue = maximumValue;
            this.dataType = dataType;
        }

        /// <summary>Initializes a new <see cref="RangeCondition"/> instance.</summary>
		/// <param name="info">SerializationInfo.</param>
		/// <param name="context">StreamingContext.</param>
        protected RangeCondition( SerializationInfo info, StreamingContext context )
        {
            foreach ( SerializationEntry serializationEntry in info )
            {
                switch ( serializationEntry.Name )
                {
                    case "MinimumValue":
                        {
                            minimumValue = Utils.DeserializeObjectProperty( serializationEntry );
                            break;
                        }

                    case "MaximumValue":
                        {
                            maximumValue = Utils.DeserializeObjectProperty( serializationEntry );
                            break;
                        }

                    case "DataType":
                        {
                            dataType = ( Type )Utils.DeserializeObjectProperty( serializationEntry );
                            break;
                        }
                }
            }

        }
        #endregion Constructors

        #region Private Members

        private Type dataType;
        private object minimumValue;
        private object maximumValue;

        /// <summary>Indicates a property value has been changed.</summary>
        public event EventHandler PropertyChanged;

        #endregion Private Members

        #region Public Interface

        #region MinimumValue

        /// <summary>The start of the valid range.</summary>
		[LocalizedCategory("LC_Behavior")]
        [EditorAttribute( typeof( PrimitiveTypeUITypeEditor ), typeof( UITypeEditor ) )]
		[LocalizedDescription("LD_RangeCondition_P_MinimumValue")]
		[TypeConverter( typeof( PrimitiveTypeConverter ) )]
        public object MinimumValue
        {
            get
            {
                return minimumValue;
            }
            set
            {
                if ( minimumValue != value )
                {
                    if ( maximumValue != null && value != null
                        && maximumValue.GetType() == value.GetType()
                        )
                    {
                        bool result = OperatorCondition.EvaluateMatchHelper( ConditionOperator.GreaterThan, value, maximumValue, false );

                        if ( result == true )
							throw new Exception( (SR.GetString("RangeCondition_Exception_MinGreaterThanMax")) );
                    }

                    minimumValue = value;
                    this.FirePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Returns a boolean indicating whether the <see cref="MinimumValue"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeMinimumValue()
        {
            return ( null != this.MinimumValue );
        }

        #endregion MinimumValue

        #region MaximumValue

        /// <summary>The end of the valid range.</summary>
        [EditorAttribute( typeof( PrimitiveTypeUITypeEditor ), typeof( UITypeEditor ) )]
		[LocalizedDescription("LD_RangeCondition_P_MaximumValue")]
		[TypeConverter( typeof( PrimitiveTypeConverter ) )]
		[LocalizedCategory("LC_Behavior")]
        public object MaximumValue
        {
            get
            {
                return maximumValue;
            }
            set
            {
                if ( maximumValue != value )
                {
                    if ( minimumValue != null && value != null
                        && minimumValue.GetType() == value.GetType()
                        )
                    {
                        bool result = OperatorCondition.EvaluateMatchHelper( ConditionOperator.LessThan, value, minimumValue, false );

                        if ( result == true )
							throw new Exception( (SR.GetString("RangeCondition_Exception_MaxLessThanMin")) );
                    }

                    maximumValue = value;
                    this.FirePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Returns a boolean indicating whether the <see cref="MaximumValue"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeMaximumValue()
        {
            return ( null != this.MaximumValue );
        }

        #endregion MaximumValue

        #region DataType

        /// <summary>Data type specified for the values provided in the range.</summary>
        [LocalizedCategory("LC_Behavior")]
        [EditorAttribute( typeof( Design.DataTypeUITypeEditor ), typeof( UITypeEditor ) )]
		[LocalizedDescription("LD_RangeCondition_P_DataType")]
		public Type DataType
        {
            get
            {
                return dataType;
            }
            set
            {
                if ( dataType != value )
                {
                    dataType = value;
                    this.FirePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Returns a boolean indicating whether the <see cref="DataType"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeDataType()
        {
            return ( null != this.DataType );
        }

        #endregion DataType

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
        public RangeCondition Clone()
        {
            return new RangeCondition(
                this.MinimumValue is ICloneable ? ( ( ICloneable )this.MinimumValue ).Clone() : this.MinimumValue,
                this.MaximumValue is ICloneable ? ( ( ICloneable )this.MaximumValue ).Clone() : this.MaximumValue,
                this.DataType );
        }

        #endregion Clone

        #region Matches

        /// <summary>Returns a boolean indicating if the specified value matches the condition.</summary>
        /// <param name="value">The value being compared to the condition.</param>
        /// <returns><tt>true</tt> or <tt>false</tt>.</returns>
        public bool Matches( object value )
        {
            Type dataType = this.DataType;
            object valueToCompare = dataType != null
                ? ValueConstraint.ValueToDataValue( value, dataType, null, null )
                : value;

            object minimumValueToCompare = dataType != null
                ? ValueConstraint.ValueToDataValue( this.minimumValue, dataType, null, null )
                : this.minimumValue;

            object maximumValueToCompare = dataType != null
                ? ValueConstraint.ValueToDataValue( this.maximumValue, dataType, null, null )
                : this.maximumValue;

            if ( minimumValueToCompare == null || maximumValueToCompare == null )
                return false;

            return OperatorCondition.EvaluateMatchHelper( ConditionOperator.GreaterThanOrEqualTo, valueToCompare, minimumValueToCompare, false ) &&
                   OperatorCondition.EvaluateMatchHelper( ConditionOperator.LessThanOrEqualTo, valueToCompare, maximumValueToCompare, false );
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

        #region RangeConditionTypeConverter

        /// <summary>Type converter for <see cref="RangeCondition"/>.</summary>
		public class RangeConditionTypeConverter : TypeConverter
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

                if ( destinationType == typeof( InstanceDescriptor ) && value is RangeCondition )
                {
                    RangeCondition condition = value as RangeCondition;
                    ConstructorInfo constructor = typeof( RangeCondition ).GetConstructor( new Type[] { typeof( object ), typeof( object ), typeof( Type ) } );

                    if ( constructor != null )
                        return new InstanceDescriptor( constructor, new object[] { condition.MinimumValue, condition.MaximumValue, condition.DataType }, true );
                }

                // Always call the base to let it convert to a string
                return base.ConvertTo( context, culture, value, destinationType );
            }
        }

        #endregion RangeConditionTypeConverter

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
            if ( this.ShouldSerializeMinimumValue() )
                Utils.SerializeObjectProperty( info, "MinimumValue", this.MinimumValue );

            if ( this.ShouldSerializeMaximumValue() )
                Utils.SerializeObjectProperty( info, "MaximumValue", this.MaximumValue );

            if ( this.ShouldSerializeDataType() )
                Utils.SerializeProperty( info, "DataType", this.DataType );
        }

        #endregion End of ISerializable members
    }
}
