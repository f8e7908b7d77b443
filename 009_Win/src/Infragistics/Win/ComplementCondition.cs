using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Serialization;


namespace Infragistics.Win
{
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Globalization;
    using Infragistics.Shared.Serialization;
    using Utils = Infragistics.Shared.Serialization.Utils;

    /// <summary>Defines a condition that complements (inverts) the result of another condition.</summary>
    [Serializable()]
    [TypeConverter( typeof( ComplementConditionTypeConverter ) )]
    public class ComplementCondition : ICondition, ICloneable, ISerializable
    {
        #region Private Members

        private ICondition conditionToComplement;

        #endregion Private Members

        #region Constructor

        /// <summary>Initializes a new <see cref="ComplementCondition"/> instance.</summary>
        public ComplementCondition()
        {
        }

        /// <summary>Initializes a new <see cref="ComplementCondition"/> instance.</summary>
        /// <param name="condition">The condition who's result the current instance will invert.</param>
        public ComplementCondition( ICondition condition )
            : this()
        {
            this.conditionToComplement = condition;
        }

        /// <summary>Initializes a new <see cref="ComplementCondition"/> instance.</summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ComplementCondition( SerializationInfo info, StreamingContext context )
        {
            foreach ( SerializationEntry serializationEntry in info )
            {
                switch ( serializationEntry.Name )
                {
                    case "Condition":
                        {
                            ICondition condition = Utils.DeserializeObjectProperty( serializationEntry ) as ICondition;
                            this.conditionToComplement = condition;
                            break;
                        }
                }
            }

        }
        #endregion Constructor

        #region Public Interface

        /// <summary>The condition who's result the current instance will invert.</summary>
        public ICondition Condition
        {
            get
            {
                return this.conditionToComplement;
            }
            set
            {
                if ( this.conditionToComplement != value )
                {
                    this.conditionToComplement = value;
                    if ( this.PropertyChanged != null )
                        this.PropertyChanged( this, EventArgs.Empty );
                }
            }
        }

        /// <summary>
        /// Returns a boolean indicating whether the <see cref="Condition"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeCondition()
        {
            return (null != this.conditionToComplement);
        }

        /// <summary>Indicates that a property value has been changed.</summary>
        public event EventHandler PropertyChanged;

        #endregion Public Interface

        #region Implementation

        #region Clone

        /// <summary>Creates a clone of the current instance.</summary>
        /// <returns></returns>
        public object Clone()
        {
            return this.Condition != null ?
                new ComplementCondition( this.Condition.Clone() as ICondition ) :
                new ComplementCondition();
        }

        #endregion Clone

        #region Matches

        /// <summary>Returns a boolean indicating if the specified value matches the condition.</summary>
        /// <param name="value">The value being compared to the condition.</param>
        /// <param name="contextProvider"></param>
        /// <returns><tt>true</tt> or <tt>false</tt>.</returns>
        public bool Matches( object value, IConditionContextProvider contextProvider )
        {
            if ( this.conditionToComplement == null )
                return false;

            return !this.conditionToComplement.Matches( value, contextProvider );
        }

        #endregion Matches

        #endregion Implementation

        #region Nested Classes

        #region ComplementConditionTypeConverter

        /// <summary>Type converter for <see cref="ComplementCondition"/>.</summary>
		public class ComplementConditionTypeConverter : TypeConverter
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

                if ( destinationType == typeof( InstanceDescriptor ) && value is ComplementCondition )
                {
                    ComplementCondition condition = value as ComplementCondition;
                    ConstructorInfo constructor = typeof( ComplementCondition ).GetConstructor( new Type[] { typeof( ICondition ) } );

                    if ( constructor != null )
                        return new InstanceDescriptor( constructor, new object[] { condition.Condition } );
                }

                // Always call the base to let it convert to a string
                return base.ConvertTo( context, culture, value, destinationType );
            }
        }

        #endregion ComplementConditionTypeConverter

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
            if ( this.ShouldSerializeCondition() )
                Utils.SerializeObjectProperty( info, "Condition", Condition );
        }

        #endregion End of ISerializable members
    }
}
