using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Globalization;


namespace Infragistics.Win
{
    /// <summary>Defines a condition that will always result in a true value.</summary>
    [Serializable()]
	[TypeConverter( typeof( TrueConditionTypeConverter ) )]
    public class TrueCondition : ICondition, ICloneable, ISerializable
    {
        #region Constructor

        /// <summary>Initializes a new <see cref="TrueCondition"/> instance.</summary>
        public TrueCondition()
        {
        }

        #endregion Constructor

        #region ICondition Members

        /// <summary>Returns a boolean indicating if the specified value matches the condition.</summary>
        /// <param name="value">The value being compared to the condition.</param>
        /// <param name="contextProvider"></param>
        /// <returns><tt>true</tt> or <tt>false</tt>.</returns>
        public bool Matches( object value, IConditionContextProvider contextProvider )
        {
            return true;
        }

        #endregion ICondition Members

        #region ICloneable Members

        /// <summary>Returns a cloned copy of the object</summary>
        /// <returns>A cloned copy of the object</returns>
        public object Clone()
        {
            return new TrueCondition();
        }
		#region Infragistics Source Cleanup (Region)

		// Added PropertyChanged events to the ICondition and ICondition implementing classes.
		//
		/// <summary>Indicates a property value has been changed.</summary>
		/// <remarks>Required by ICondition interface.</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public event System.EventHandler PropertyChanged;

		#endregion // Infragistics Source Cleanup (Region)

		#endregion

		#region ISerializable Members

		/// <summary>
		/// Required by the ISerializable interface
		/// </summary>
		/// <param name="info">SerializationInfo.</param>
		/// <param name="context">StreamingContext.</param>
		[SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, SerializationFormatter = true )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// no additional properties need to be serialized
		}

		/// <summary>
		/// Required by the ISerializable interface
		/// </summary>
		/// <param name="info">SerializationInfo.</param>
		/// <param name="context">StreamingContext.</param>
		protected TrueCondition( SerializationInfo info, StreamingContext context )
		{

		}
		#endregion // ISerializable Members

		// Added TrueConditionTypeConverter type converter class.
		// 
		#region TrueConditionTypeConverter Class

		/// <summary>
		/// Type converter for TrueCondition.
		/// </summary>
		public class TrueConditionTypeConverter : TypeConverter
		{
			#region TrueConditionTypeConverter.CanConvertTo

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

			#endregion // TrueConditionTypeConverter.CanConvertTo

			#region TrueConditionTypeConverter.ConvertTo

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

				if ( destinationType == typeof( InstanceDescriptor ) && value is TrueCondition )
				{
					ConstructorInfo constructor = typeof( TrueCondition ).GetConstructor( Type.EmptyTypes );

					if ( constructor != null )
						return new InstanceDescriptor( constructor, null );
				}

				// Always call the base to let it convert to a string
				return base.ConvertTo( context, culture, value, destinationType );
			}

			#endregion // TrueConditionTypeConverter.ConvertTo
		}

		#endregion // TrueConditionTypeConverter Class
	}
}
