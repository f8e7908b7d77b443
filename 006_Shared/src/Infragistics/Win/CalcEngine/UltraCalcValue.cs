using System;
using System.Globalization;
using System.ComponentModel;
using Infragistics.Win.CalcEngine.Functions;
using System.Resources;
using Infragistics.Shared;
using System.Windows.Forms;

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// Value control object, that can be stored in cells of grid or in defined constants.
    /// </summary>
	public class UltraCalcValue : IConvertible, IComparable
	{
		#region Member variables

		private const double OffsetFor1904DateSystem = 1462d;

		private object value;

		private static bool useExcelFormulaCompatibility = false;

		#endregion Member variables

		#region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="UltraCalcValue"/> class.
        /// </summary>
        /// <param name="value">Value.</param>
		public UltraCalcValue(object value)
		{
            if(value is Exception)
            {
                this.ExceptionHandler ((Exception) value);
                return;
            }

			this.value = value;
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraCalcValue"/> class.
        /// </summary>
        public UltraCalcValue() : this(null)
		{
		}
		#endregion Constructor

		#region ToInt

		/// <summary>
        /// Returns the 32-bit signed integer value of the current instance using invariant culture.
		/// </summary>
		/// <returns>A 32-bit signed integer.</returns>
		public int ToInt()
        {
			return this.ToInt(CultureInfo.InvariantCulture);
        }

		#region ToInt

		/// <summary>
        /// Returns the 32-bit signed integer value of the current instance using specified culture.
		/// </summary>
		/// <param name="provider">An object that supplies culture-specific formatting information.</param>
		/// <returns>A 32-bit signed integer.</returns>
		public int ToInt(IFormatProvider provider)
        {
			return (int)this.ToDecimal(provider);
        }

		#endregion //ToInt
		#endregion //ToInt

		#region Private methods

		private void ExceptionHandler (Exception e)
		{
			if (e is UltraCalcErrorException)
			{
				this.value = ((UltraCalcErrorException)e).Value;
				return;
			}

			if (e is System.DivideByZeroException)
			{
				this.value = new UltraCalcErrorValue(UltraCalcErrorCode.Div, e.Message, e);
				return;
			}

			if (e is System.ArithmeticException)
			{
				this.value = new UltraCalcErrorValue(UltraCalcErrorCode.Num, e.Message, e);
				return;
			}

			if (e is System.InvalidCastException)
			{
				this.value = new UltraCalcErrorValue(UltraCalcErrorCode.Num, e.Message, e);
				return;
			}

			if (e is System.FormatException)
			{
				this.value = new UltraCalcErrorValue(UltraCalcErrorCode.Value, e.Message, e);
				return;
			}

			if (e is UltraCalcValueException)
			{
				this.value = new UltraCalcErrorValue(UltraCalcErrorCode.Value, e.Message, e);
				return;
			}

			if (e is UltraCalcNumberException)
			{
				this.value = new UltraCalcErrorValue(UltraCalcErrorCode.Num, e.Message, e);
				return;
			}

			this.value = new UltraCalcErrorValue(UltraCalcErrorCode.Value, e.Message, e);
		}
 
		#endregion Private methods

		#region ToReference 

		/// <summary>
		/// Returns reference if it is.
		/// </summary>
		/// <returns>Reference is conversion is possible.</returns>
		public IUltraCalcReference ToReference()
		{
            UltraCalcErrorValue errorValue;
			IUltraCalcReference reference = this.ToReference(true, out errorValue);

			if (reference != null)
				return reference;

			return new UltraCalcReferenceError(SR.GetString("Value_UCErrorCode_Reference"), SR.GetString("Error_InvalidReference"));
        }

        /// <summary>
        /// Convert UltraCalcValue to <see cref="IUltraCalcReference"/>.
        /// </summary>
        /// <param name="addDynamicReferences">Whether dynamic references should be added.</param>
        /// <param name="errorValue">Error code for value.</param>
        /// <returns>Nearest <see cref="IUltraCalcReference"/> for current value</returns>
		private IUltraCalcReference ToReference (bool addDynamicReferences, out UltraCalcErrorValue errorValue)
        {
			errorValue = null;

			return this.ToReferenceHelper ();
		}

        /// <summary>
        /// Convert UltraCalcValue to <see cref="IUltraCalcReference"/>.
        /// </summary>
        /// <returns>Nearest <see cref="IUltraCalcReference"/> for current value</returns>
		private IUltraCalcReference ToReferenceHelper ()
		{
			if (this.value is UCReference)
			{
				return ((UCReference)this.value).Reference;
			}

			if (this.value is IUltraCalcReference)
			{
				return (IUltraCalcReference)this.value;
			}

			if (this.value is UltraCalcErrorValue)
			{
				((UltraCalcErrorValue)this.value).RaiseException();
			}
			else
			{
				return new UltraCalcReferenceError(SR.GetString("Value_UCErrorCode_Reference"), SR.GetString("Error_InvalidReference"));
			}

			return null;
		}

		#endregion // ToReference

		#region ToErrorValue

		/// <summary>
		/// Casts value to error value.
		/// </summary>
		public UltraCalcErrorValue ToErrorValue ()
		{
			object result = this.GetResolvedValue();

			return result as UltraCalcErrorValue;
		}
        #endregion // ToErrorValue
        /// <summary>
        /// Converts the numeric value of this instance to its equivalent string using the invariant culture.
        /// </summary>
        /// <returns>String corresponding to this instance in invariant culture.</returns>
        public override string ToString()
        {
            return this.ToString(CultureInfo.InvariantCulture);
        }

		#region Properties
		#region Public properties

		#region IsReference

		/// <summary>
		/// Gets a value indicating whether this value hold reference.
		/// </summary>
        public bool IsReference
		{
			get 
			{
				if (!(this.value is IUltraCalcReference))
					return false;

                UltraCalcErrorValue errorValue;
                return this.ToReference(false, out errorValue) != null;
            }
		}
      
		#endregion // IsReference
  
		#region IsError

		/// <summary>
		/// Gets a value indicating whether hold value is error code.
		/// </summary>
        public bool IsError
		{
			get
			{ 
                object resolvedValue = this.GetResolvedValue(false);

                return resolvedValue is UltraCalcErrorValue;
			}
		}
		#endregion // IsError

				#region IsNull

		/// <summary>
		/// Gets a value indicating whether hold value is Null.
		/// </summary>
        public bool IsNull
		{
			get 
			{
                object resolvedValue = this.GetResolvedValue(false);

				return IsNullHelper(resolvedValue);
			}
		}
		#endregion // IsNull

        private static bool IsNullHelper(object resolvedValue) 
        {
            return resolvedValue == null || 
				resolvedValue is System.DBNull || 
                (false == UltraCalcValue.UseExcelFormulaCompatibility && (resolvedValue as string)?.Length == 0);
        }

		#region IsDBNull

		/// <summary>
		/// Gets a value indicating whether hold value is is DBNull.
		/// </summary>
		/// <value></value>
        public bool IsDBNull
		{
			get
			{
                object resolvedValue = this.GetResolvedValue(false);

				return (resolvedValue == System.DBNull.Value);
			}
		}
		#endregion // IsDBNull

		#region IsString

		/// <summary>
		/// Gets a value indicating whether hold value is String.
		/// </summary>
        public bool IsString
		{
			get
			{
                object resolvedValue = this.GetResolvedValue(false);

				return resolvedValue is IConvertible && System.TypeCode.String == ((IConvertible)resolvedValue).GetTypeCode();
			}
		}
		#endregion // IsString

		#region IsBoolean

		/// <summary>
		/// Gets a value indicating whether hold value is Boolean.
		/// </summary>
        public bool IsBoolean
		{
			get
			{
                object resolvedValue = this.GetResolvedValue(false);

				return resolvedValue is IConvertible && TypeCode.Boolean == ((IConvertible)resolvedValue).GetTypeCode();
			}
		}
		#endregion // IsBoolean

		#region IsDateTime

		/// <summary>
		/// Gets a value indicating whether hold value is DateTime.
		/// </summary>
        public bool IsDateTime
		{
			get
			{
                object resolvedValue = this.GetResolvedValue(false);

				return resolvedValue is IConvertible && TypeCode.DateTime == ((IConvertible)resolvedValue).GetTypeCode();
			}
		}
		#endregion // IsDateTime

		#region Value

		/// <summary>
		/// Gets value.
		/// </summary>
		/// <value></value>
		public object Value
		{
			get { return this.value; }
		}
		#endregion // Value

		#region UseExcelFormulaCompatibility

		/// <summary>
		/// Gets or sets a value indicating whether values are converted and compared in an Excel compatible manner.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static bool UseExcelFormulaCompatibility
		{
			get { return useExcelFormulaCompatibility; }
			set { useExcelFormulaCompatibility = value; }
		}
		#endregion // UseExcelFormulaCompatibility

		#endregion Public properties
		#endregion // Properties

		#region Other methods

		#region AreValuesEqual

		/// <summary>
		/// Compare specifies values.
		/// </summary>
		/// <param name="x">First value to compare.</param>
		/// <param name="y">Second value to compare.</param>
		/// <returns>True - if values are equal in Excel.</returns>
		public static bool AreValuesEqual (UltraCalcValue x, UltraCalcValue y)
		{
			if (x == null)
				return null == y;

			if (y == null)
				return false;

			object xValue = x.GetResolvedValue();
			object yValue = y.GetResolvedValue();

            if (xValue is IComparable && yValue is IComparable)
            {
                if (xValue.GetType() == yValue.GetType())
				    return 0 == ((IComparable)xValue).CompareTo(yValue);
            }

			if (UseExcelFormulaCompatibility)
			{
				// Two values are equal if and only if they have the same type and value.
				if (x.IsBoolean != y.IsBoolean)
					return false;

				if (x.IsString != y.IsString)
					return false;
			}

            double xDouble;
            double yDouble;
			if (x.ToDouble(out xDouble) && y.ToDouble(out yDouble))
				return xDouble == yDouble;

			return string.Equals(x.ToString(), y.ToString());
		}
		#endregion //AreValuesEqual

		#region IComparable.CompareTo

		/// <summary>
		/// Compares this instance with a specified object and indicates whether this instance precedes, follows, or appears in the same position in the sort order as the specified object.
		/// </summary>
		/// <param name="value">A System.Object or null.</param>
		/// <returns>A signed number indicating the relative values of this instance and the value parameter.</returns>
		int IComparable.CompareTo(object value)
		{
			return this.CompareTo((UltraCalcValue)value);
		}
        #endregion //IComparable.CompareTo

        #region CompareTo

        /// <summary>
        /// Compares this instance with a specified <see cref=" UltraCalcValue"/>.
        /// </summary>
        /// <param name="value">A <see cref=" UltraCalcValue"/>.</param>
        /// <returns>A signed number indicating the relative values of this instance and the value parameter.</returns>
        public int CompareTo(UltraCalcValue value)
        {
            return UltraCalcValue.CompareTo(this, value);
        }
        #endregion //CompareTo

        #region GetUnderlyingValue

        private object GetUnderlyingValue()
        {
            return this.GetResolvedValue();
        }
        #endregion //GetUnderlyingValue

        #region CompareTo

        /// <summary>
		/// Compare values.
		/// </summary>
		/// <param name="x">First value to compare.</param>
		/// <param name="y">Second value to compare.</param>
		/// <returns>Value less than zero if first value less than second.Value equal zero if first value equal second value. Value more than zero if third value more than second.</returns>
		public static int CompareTo(UltraCalcValue x, UltraCalcValue y)
		{
			if (x == y)
				return 0;

			if (x == null)
				return -1;

			if (y == null)
				return 1;

			if ( UseExcelFormulaCompatibility )
			{
				// (0-4) Numbers < Text < Boolean < Errors < Empty
				if ( x.IsBoolean &&
					! y.IsBoolean )
					return 1;
			
				if ( y.IsBoolean &&
					! x.IsBoolean )
					return -1;
			
				if ( x.IsString &&
					! y.IsString )
					return 1;

				if ( y.IsString &&
					! x.IsString )
					return -1;

				if ( x.IsString &&
					y.IsString )
				{
					string xString = x.ToString();
					string yString = y.ToString();

					return string.Compare( xString, yString );
				}
			}

			// Try to convert this values to double.
            double xDouble;
            double yDouble;
			if (x.ToDouble(out xDouble) && y.ToDouble(out yDouble))
			{
				if (xDouble < yDouble)
					return -1;
				else if (xDouble > yDouble)
					return 1;
				else
					return 0;
			}

			// Solution bug NET-7873.
			object xUnderlyingValue = x.GetUnderlyingValue();
			object yUnderlyingValue = y.GetUnderlyingValue();

			if (null != xUnderlyingValue && 
				null != yUnderlyingValue && 
				xUnderlyingValue.GetType() == yUnderlyingValue.GetType())
			{
				IComparable comparable = xUnderlyingValue as IComparable;
				if (comparable != null)
					return comparable.CompareTo(yUnderlyingValue);
			}

			// If in time we can't convert this values to double, convert it to string.
			string xStr = x.ToString();
			string yStr = y.ToString();

			return String.Compare(xStr, yStr);
		}
        #endregion //CompareTo

        #region IsSameValue

		/// <summary>
		/// Obsolete. Use static AreValuesEqual method instead.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool IsSameValue (UltraCalcValue value)
		{
			return UltraCalcValue.AreValuesEqual (this, value);
		}
        #endregion //IsSameValue

        #region GetResolvedValue

        /// <summary>
        /// Returns underlying (resolved) value
        /// </summary>
        /// <returns></returns>
        public object GetResolvedValue()
        {
            return this.GetResolvedValue(/* addDynamicReferences = */true, false );
        }

        internal object GetResolvedValue(bool addDynamicReferences)
        {
            return this.GetResolvedValue(addDynamicReferences, false);
        }

        internal object GetResolvedValue(bool addDynamicReferences, bool raiseExceptionOnError)
        {
            bool ensureArraysCreated = false;
            return this.GetResolvedValue(addDynamicReferences, raiseExceptionOnError, ensureArraysCreated);
        }

        internal object GetResolvedValue(bool addDynamicReferences, bool raiseExceptionOnError, bool ensureArraysCreated)
        {
            return this.GetResolvedValue(this, addDynamicReferences, raiseExceptionOnError, ensureArraysCreated);
        }

        private object GetResolvedValue(UltraCalcValue originalValue, bool addDynamicReferences, bool raiseExceptionOnError, bool ensureArraysCreated)
        {
            if (this.value is IUltraCalcReference)
            {
                UltraCalcErrorValue errorValue;
                IUltraCalcReference reference = this.ToReference(addDynamicReferences, out errorValue);
                if (reference == null)
                    return errorValue;

                UltraCalcValue referenceValue = reference.Value;
                if (referenceValue == null)
                    return null;

                return referenceValue.GetResolvedValue(originalValue, addDynamicReferences, raiseExceptionOnError, ensureArraysCreated);
            }

            object result = this.value;

            if (raiseExceptionOnError)
            {
                UltraCalcErrorValue resultError = result as UltraCalcErrorValue;
                if (resultError != null)
                    resultError.RaiseException();
            }

            return result;
        }
        #endregion //GetResolvedValue

        #endregion Other methods
        #region ToUInt64

        /// <summary>
        /// Returns the 64-bit unsigned integer value of the current instance.
        /// </summary>
        /// <param name="provider"></param>
        /// <returns>A 64-bit unsigned integer.</returns>
        ulong IConvertible.ToUInt64(IFormatProvider provider)
        {
            return (ulong)this.ToDecimal(provider);
        }
        #endregion //ToUInt64

        #region ToSByte

        /// <summary>
        /// Returns the 8-bit signed integer value of the current instance.
        /// </summary>
        /// <param name="provider"></param>
        /// <returns>An 8-bit signed integer.</returns>
        sbyte IConvertible.ToSByte(IFormatProvider provider)
        {
            return (sbyte)this.ToDecimal(provider);
        }

        #endregion //ToSByte
        #region ToDouble

        #region ToDouble()

        /// <summary>
        /// Returns the double-precision value of the current instance using the invariant culture.
        /// </summary>
        /// <returns>A double-precision value.</returns>
        public double ToDouble()
        {
            return this.ToDouble(CultureInfo.InvariantCulture);
        }
        #endregion //ToDouble()

        #region ToDouble (IFormatProvider provider)

        /// <summary>
        /// Returns the double-precision value of the current instance using the specified culture.
        /// <br />Note if current value was a <see cref="DateTime"/> and ExcelFormulaCompatibility is set to true 
        /// this will result in a value compatible with ExcelDate - see <see cref="DateTimeToExcelDate(DateTime, bool)"/>.
        /// </summary>
        /// <param name="provider">An object that supplies culture-specific formatting information.</param>
        /// <returns>A double-precision value.</returns>
        public double ToDouble(IFormatProvider provider)
        {
            double result;
            Exception exception;

            bool success = this.ToDouble(out result, provider, out exception);

            if (success)
                return result;

            if (exception == null)
                throw new InvalidCastException();

            throw exception;
        }
        #endregion //ToDouble (IFormatProvider provider)

        #region ToDouble (IFormatProvider provider, out Exception exception)

        /// <summary>
        /// Returns the double-precision value of the current instance using the invariant culture.
        /// <br />Note if current value was a <see cref="DateTime"/> and ExcelFormulaCompatibility is set to true 
        /// this will result in a value compatible with ExcelDate - see <see cref="DateTimeToExcelDate(DateTime, bool)"/>.
        /// </summary>
        /// <param name="result">A double-precision value.</param>
        /// <returns>True if operation is successfull.</returns>
        public bool ToDouble(out double result)
        {
            Exception exception;
            return this.ToDouble(out result, CultureInfo.InvariantCulture, out exception);
        }

		private bool ToDouble(out double result, IFormatProvider provider, out Exception exception)
		{
			exception = null;

            object resolvedValue = this.GetResolvedValue();

            // If current value is DBNull, null or empty string, assume it's 0.0.
            if (UltraCalcValue.IsNullHelper(resolvedValue))
            {
                result = 0.0d;
                return true;
            }

            var valueString = resolvedValue as string;
			if (valueString != null)
            {
                var numberStyle = NumberStyles.AllowLeadingWhite |
								NumberStyles.AllowTrailingWhite |
								NumberStyles.AllowLeadingSign |
								NumberStyles.AllowDecimalPoint |
								NumberStyles.AllowThousands |
								NumberStyles.AllowExponent;
                if (double.TryParse(valueString, numberStyle, provider, out result))
                    return true;

                exception = new FormatException();
				return false;
            }
			else if (UltraCalcValue.UseExcelFormulaCompatibility && resolvedValue is DateTime dateTime)
			{
				double? excelDate = UltraCalcValue.DateTimeToExcelDate(dateTime); 
				if (excelDate == null)
				{
					// The value is out of range for excel this can not be represented
					exception = new ArgumentOutOfRangeException();
					result = 0;
					return false;					
				}

				result = excelDate.Value;
				return true;
            }
			else
            {
                try
                {
                    if (resolvedValue is IConvertible)
                    {
                        result =((IConvertible)resolvedValue).ToDouble(provider);
                        return true;
                    }

					result = 0;
					return false;
                }
                catch (Exception ex)
                {
                    exception = ex;
                    result = 0;
                    return false;
                }
            }
        }
        #endregion //ToDouble (IFormatProvider provider, out Exception exception)

        #endregion //ToDouble

        #region ToDateTime

        #region ToDateTime()

        /// <summary>
        /// Returns the DateTime equivalent of the current instance using the invariant culture.
        /// </summary>
        /// <returns>A DateTime equivalent of the current instance.</returns>
        public DateTime ToDateTime()
        {
            return this.ToDateTime(CultureInfo.InvariantCulture);
        }
        #endregion //ToDateTime()

        #region ToDateTime(IFormatProvider provider)

        /// <summary>
        /// Returns the DateTime equivalent of the current instance using the specified culture.
        /// </summary>
        /// <param name="provider">An object that supplies culture-specific formatting information.</param>
        /// <returns>A DateTime equivalent of the current instance.</returns>
        public DateTime ToDateTime(IFormatProvider provider)
        {
            object resolvedValue = this.GetResolvedValue(true, true);
            if (resolvedValue is DateTime)
                return (DateTime)resolvedValue;

            // If ExcelFormulaCompatibility is turned on then an API notion of DataTime has to be
            // converted to the excel style. For that we first need to convert the value to double to treat it as an Excel date
            double result;
            Exception exception;
            DateTime? conversionResult;
            if ( UseExcelFormulaCompatibility && ToDouble(out result, provider, out exception) )
            {
                conversionResult = UltraCalcValue.ExcelDateToDateTime(result);

                if ( conversionResult == null )
                    throw new InvalidCastException();

                return conversionResult.Value;
            }

            if (resolvedValue is long)
            {
                try
                {
                    return new DateTime((long)resolvedValue);
                }
                catch (ArgumentOutOfRangeException)
                {
                    throw new InvalidCastException();
                }
            }

            if (resolvedValue is IConvertible)
                return ((IConvertible)resolvedValue).ToDateTime(provider);

            throw new InvalidCastException();
        }
        #endregion //ToDateTime(IFormatProvider provider)

        #endregion //ToDateTime

        #region ToSingle

        #region ToSingle()

        /// <summary>
        /// Returns the single-precision floating point number nearest to the current instance.
        /// </summary>
        /// <returns>A single-precision floating point number.</returns>
        public float ToSingle()
        {
            return this.ToSingle(CultureInfo.InvariantCulture);
        }
        #endregion //ToSingle()

        #region ToSingle(IFormatProvider provider)
        /// <summary>
        /// Returns the single-precision floating point number nearest to the current instance using the specified culture.
        /// </summary>
        /// <param name="provider">An object that supplies culture-specific formatting information.</param>
        /// <returns>A single-precision floating point number.</returns>
        public float ToSingle(IFormatProvider provider)
        {
            return (float)this.ToDouble(provider);
        }
        #endregion //ToSingle(IFormatProvider provider)

        #endregion //ToSingle

        #region ToBoolean

        #region ToBoolean()
        /// <summary>
        /// Returns the Boolean value of the current instance using the invariant culture.
        /// </summary>
        /// <returns>A Boolean value.</returns>
        public bool ToBoolean()
        {
            return this.ToBoolean(CultureInfo.InvariantCulture);
        }
        #endregion //ToBoolean()
        #region ToBoolean(IFormatProvider provider)
        /// <summary>
        /// Returns the Boolean value of the current instance using the specified culture.
        /// </summary>
        /// <param name="provider" type="System.IFormatProvider">An object that supplies culture-specific formatting information.</param>
        /// <returns>A Boolean value.</returns>
        public bool ToBoolean(IFormatProvider provider)
        {
            var resolvedValue = this.GetResolvedValue(true, true);

            if (resolvedValue is bool boolResolvedValue)
                return boolResolvedValue;

            if (UltraCalcValue.IsNullHelper(resolvedValue))
                return false;

            if (resolvedValue is string stringValue &&
                bool.TryParse(stringValue, out bool result))
                return result;

            if (resolvedValue is string && UseExcelFormulaCompatibility)
                throw new FormatException();

            return this.ToDouble(provider) != 0.0;
        }
        #endregion #region ToBoolean(IFormatProvider provider)

        #endregion //ToBoolean

        #region ToInt32

        #region ToInt32()

        /// <summary>
        /// Returns the 32-bit signed integer value of the current instance using invariant culture.
        /// </summary>
        /// <returns>A 32-bit signed integer value.</returns>
        public int ToInt32()
        {
            return this.ToInt32(CultureInfo.InvariantCulture);
        }
        #endregion #region ToInt32()

        #region ToInt32(IFormatProvider provider)

        /// <summary>
        /// Returns the 32-bit signed integer value of the current instance using specified culture.
        /// </summary>
        /// <param name="provider">An object that supplies culture-specific formatting information.</param>
        /// <returns>A 32-bit signed integer value.</returns>
        public int ToInt32(IFormatProvider provider)
        {
            return (int)this.ToDecimal(provider);
        }
        #endregion //ToInt32(IFormatProvider provider)

        #endregion //ToInt32

        #region ToUInt16

        /// <summary>
        /// Returns the 16-bit unsigned integer value of the current instance.
        /// </summary>
        /// <param name="provider"></param>
        /// <returns>A 16-bit unsigned integer.</returns>
        ushort IConvertible.ToUInt16(IFormatProvider provider)
        {
            return (ushort)this.ToDecimal(provider);
        }
        #endregion //ToUInt16

        #region ToInt16

        #region ToInt16()

        /// <summary>
        /// Returns the 16-bit signed integer value of the current instance using the invariant culture.
        /// </summary>
        /// <returns>A 16-bit signed integer.</returns>
        public short ToInt16()
        {
            return this.ToInt16(CultureInfo.InvariantCulture);
        }
        #endregion #region ToInt16()

        #region ToInt16(IFormatProvider provider)
        /// <summary>
        /// Returns the 16-bit signed integer value of the current instance using the specified culture.
        /// </summary>
        /// <param name="provider">An object that supplies culture-specific formatting information.</param>
        /// <returns>A 16-bit signed integer.</returns>
        public short ToInt16(IFormatProvider provider)
        {
            return (short)this.ToDecimal(provider);
        }
        #endregion #region ToInt16(IFormatProvider provider)

        #endregion //ToInt16

        #region ToString(IFormatProvider provider)

        /// <summary>
        /// Returns the string equivalent of the current instance using the specified culture.
        /// </summary>
        /// <param name="provider">An object that supplies culture-specific formatting information.</param>
        /// <returns>A string equivalent of the current instance.</returns>
        public string ToString(IFormatProvider provider)
        {
            object resolvedValue = this.GetResolvedValue();

            if ( UseExcelFormulaCompatibility )
            {
                if ( resolvedValue is bool )
                    return ( ( bool )resolvedValue ).ToString( provider ).ToUpper();

                if ( resolvedValue is DateTime )
                    return ToDecimal( provider ).ToString( provider );
            }

            if (resolvedValue is IConvertible)
                return ((IConvertible)resolvedValue).ToString(provider);

            if (resolvedValue is UltraCalcErrorValue)
                return ((UltraCalcErrorValue)resolvedValue).ToString();

            if (resolvedValue is UltraCalcErrorException)
                return ((UltraCalcErrorException)resolvedValue).ToString();

            if (resolvedValue == null)
                return "";
            else
                return resolvedValue.ToString(); // not IConvertible types (arrays for instance)
        }
        #endregion //ToString(IFormatProvider provider)

        #region ToByte

        #region ToByte()

        /// <summary>
        /// Returns the 8-bit unsigned integer value of the current instance using the invariant culture.
        /// </summary>
        /// <returns>An 8-bit unsigned integer value.</returns>
        public byte ToByte()
        {
            return this.ToByte(CultureInfo.InvariantCulture);
        }
        #endregion #region ToByte()

        #region ToByte(IFormatProvider provider)

        /// <summary>
        /// Returns the 8-bit unsigned integer value of the current instance using the specified culture.
        /// </summary>
        /// <param name="provider">An object that supplies culture-specific formatting information.</param>
        /// <returns>An 8-bit unsigned integer value.</returns>
        public byte ToByte(IFormatProvider provider)
        {
            return (byte)this.ToDecimal(provider);
        }
        #endregion //ToByte(IFormatProvider provider)

        #endregion //ToByte

        #region ToChar

        #region ToChar()
        /// <summary>
        /// Returns the Unicode character value of the current instance using the invariant culture.
        /// </summary>
        /// <returns>A Unicode character.</returns>
        public char ToChar()
        {
            return this.ToChar(CultureInfo.InvariantCulture);
        }
        #endregion //ToChar()

        #region ToChar(IFormatProvider provider)

        /// <summary>
        /// Returns the Unicode character value of the current instance using the specified culture.
        /// </summary>
        /// <param name="provider">An object that supplies culture-specific formatting information.</param>
        /// <returns>A Unicode character.</returns>
        public char ToChar(IFormatProvider provider)
        {
            object resolvedValue = this.GetResolvedValue(true, true);
            if (resolvedValue is IConvertible)
                return ((IConvertible)resolvedValue).ToChar(provider);

            throw new InvalidCastException();
        }
        #endregion //ToChar(IFormatProvider provider)

        #endregion //ToChar

        #region ToInt64

        #region ToInt64()
        /// <summary>
        /// Returns the 64-bit signed integer value of the current instance using the invariant culture.
        /// </summary>
        /// <returns>A 64-bit signed integer.</returns>
        public long ToInt64()
        {
            return this.ToInt64(CultureInfo.InvariantCulture);
        }
        #endregion //ToInt64()

        #region ToInt64(IFormatProvider provider)
        /// <summary>
        /// Returns the 64-bit signed integer value of the current instance using the specified culture.
        /// </summary>
        /// <param name="provider">An object that supplies culture-specific formatting information.</param>
        /// <returns>A 64-bit signed integer.</returns>
        public long ToInt64(IFormatProvider provider)
        {
            // If ExcelFormulaCompatibility is turned on then an API notion of DataTime has to be
            // converted to the excel style. We do this by treating it as a double first.
            // 
            if ( false == UseExcelFormulaCompatibility )
            {
                object resolvedValue = this.GetResolvedValue(true, true);
                if (resolvedValue is DateTime)
                    return ((DateTime)resolvedValue).Ticks;
            }

            return (long)this.ToDecimal(provider);
        }
        #endregion //ToInt64(IFormatProvider provider)

        #endregion //ToInt64

        #region GetTypeCode()
        /// <summary>
        /// Returns the System.TypeCode for this instance.
        /// </summary>
        /// <returns>The enumerated constant that is the System.TypeCode of the class or value type that implements this interface.</returns>
        public TypeCode GetTypeCode()
        {
            object resolvedValue = this.GetResolvedValue(false);

            if ( resolvedValue == null || ! ( resolvedValue is IConvertible ) )
                return TypeCode.Empty;

            return ( ( IConvertible )resolvedValue ).GetTypeCode();
        }
        #endregion GetTypeCode()

        #region ToDecimal

        #region ToDecimal()
        /// <summary>
        /// Returns the decimal value of the current instance using the invariant culture.
        /// </summary>
        /// <returns>A decimal-precision floating-point value.</returns>
        public decimal ToDecimal()
        {
            return this.ToDecimal(CultureInfo.InvariantCulture);
        }
        #endregion //ToDecimal()

        #region ToDecimal(IFormatProvider provider)
        /// <summary>
        /// Returns the decimal-precision floating point value of the current instance using the specified culture.
        /// </summary>
        /// <param name="provider">An object that supplies culture-specific formatting information.</param>
        /// <returns>A decimal-precision floating-point value.</returns>
        public decimal ToDecimal(IFormatProvider provider)
        {
            // If current value is DBNull, null or empty string, assume it's 0.0.
            object resolvedValue = this.GetResolvedValue(true, true);
            if (UltraCalcValue.IsNullHelper(resolvedValue))
                return 0.0m;

            // If ExcelFormulaCompatibility is turned on then an API notion of DataTime has to be
            // converted to the excel style. For that we first need to convert the value to double to treat it as an Excel date
            if ( UseExcelFormulaCompatibility && resolvedValue is DateTime )
                return ( decimal )UltraCalcValue.DateTimeToExcelDate( ( DateTime )resolvedValue ).Value;

            decimal returnValue;
            if (resolvedValue is IConvertible)
            {
                try
                {
                    returnValue = ((IConvertible)resolvedValue).ToDecimal(provider);
                }
                catch (FormatException)
                {
                    if (UseExcelFormulaCompatibility)
                    {
                        // fall-through to double conversion
                        if (resolvedValue is string stringValue
                            && double.TryParse(stringValue, NumberStyles.AllowLeadingWhite
                                                            | NumberStyles.AllowTrailingWhite
                                                            | NumberStyles.AllowLeadingSign
                                                            | NumberStyles.AllowDecimalPoint
                                                            | NumberStyles.AllowThousands
                                                            | NumberStyles.AllowExponent, provider, out double doubleValue))
                        {
                            returnValue = (decimal)doubleValue;
                        }
                        else
                            throw;
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            else
            {
                throw new InvalidCastException();
            }

            return returnValue;
        }
        #endregion //ToDecimal(IFormatProvider provider)

        #endregion //ToDecimal

        #region ToType(Type conversionType, IFormatProvider provider)
        /// <summary>
        /// Converts the current value to conversion type.
        /// </summary>
        /// <param name="conversionType">The target type.</param>
        /// <param name="provider">An object that supplies culture-specific formatting information.</param>
        /// <returns>An object instance of the specified type.</returns>
        public object ToType(Type conversionType, IFormatProvider provider)
        {
            object resolvedValue = this.GetResolvedValue(true, true);

            if (resolvedValue is IConvertible)
                return ((IConvertible)resolvedValue).ToType(conversionType, provider);

            throw new InvalidCastException();
        }
        #endregion //ToType(Type conversionType, IFormatProvider provider)

        #region ToUInt32

        /// <summary>
        /// Returns the 32-bit unsigned integer value of the current instance.
        /// </summary>
        /// <param name="provider"></param>
        /// <returns>A 32-bit unsigned integer.</returns>
        uint IConvertible.ToUInt32(IFormatProvider provider)
        {
            return (uint)this.ToDecimal(provider);
        }
        #endregion //ToUInt32

        #region Public static methods
        /// <summary>
        /// Returns an excel date that is compatible with UltraCalcValue
        /// </summary>
        /// <param name="dateValue">The value of the DateTime to be converted to excel date double.</param>
        /// <returns>the excel date value that corresponds to the datetime passed in or null if it can not be converted</returns>
        public static double? DateTimeToExcelDate( DateTime dateValue )
        {
            return DateTimeToExcelDate( dateValue, true );
        }

        /// <summary>
        /// Returns an excel date serial number to represent this date (see Remarks). The date value representations are different 
        /// depending on the <paramref name="shouldCorrect1900Dates"/> because excel has a bug that it treats 1900 year as a leap year
        /// instead of 1900. Note that if <paramref name="shouldCorrect1900Dates"/> the Excel date returned maybe invalid such as 
        /// Excel dates that correspond to February 29, 1900.
        /// </summary>
        /// <param name="dateValue">Value to be converted to the excel date.</param>
        /// <param name="shouldCorrect1900Dates">
        /// Flag to indicate whether to account for the fact that excel will tread 1900 as a leap year where excel says 2/29/1900 to be valid date.
        /// This should be used if the intention is to convert to one of the excel dates who generate about an error code
        /// </param>
        /// <returns>the excel date value that corresponds tothe datetime passed in or null if it can not be converted</returns>
        public static double? DateTimeToExcelDate(DateTime dateValue, bool shouldCorrect1900Dates)
        {
            if (0 == dateValue.Ticks)
                return 0;

            double aDate = dateValue.ToOADate();

            bool correct1900Date = shouldCorrect1900Dates;
			bool used1904DateSystem = false;
            if (correct1900Date && dateValue < new DateTime(1900, 3, 1))            
                aDate--;

            if (used1904DateSystem == false && aDate == 0.0d)
                return null;

            if (aDate < 0.0d)
                return null;

            return aDate;
        }

        /// <summary>
        /// Returns the DateTime corresponding to the excel date
        /// </summary>
        /// <param name="excelDate">The excel date to convert to <see cref="DateTime"/> instance</param>
        /// <returns>The DateTime instance corresponding to the excel date passed in or null if it can not be converted.</returns>
        public static DateTime? ExcelDateToDateTime(double excelDate)
        {
            return ExcelDateToDateTime(excelDate, true);
        }

        /// <summary>
        /// Returns the DateTime corresponding to the excel date
        /// </summary>
        /// <param name="excelDate">The excel date to convert to <see cref="DateTime"/> instance</param>
        /// <param name="shouldCorrect1900Dates">Flag to indicate whether to account for the fact that excel will treat 1900 as a leap year 
        /// where excel says 2/29/1900 to be valid date. This should be used the intention is to convert to a date less than 1900/03/01</param>
        /// <returns>The DateTime instance corresponding to the excel date passed in or null if it can not be converted.</returns>
        public static DateTime? ExcelDateToDateTime(double excelDate, bool shouldCorrect1900Dates)
        {
            // 1900 is a leap year, and excel thinks the date 2/29/1900 is valid date whereas .net's DateTime(1900,2,29) is invalid date and will throw
            // so we need to add 1 day in to account for this.
            bool correct1900Date = shouldCorrect1900Dates;

			var date = DateTime.FromOADate(excelDate);

            if (correct1900Date && date < new DateTime(1900, 3, 1) )            
                date = date.AddDays(1);
            
            // while .net technically can create dates before 1/1/1900 since 64 bit values are used 
            // but excel iteslf replies on some overflow tehcnique where effecively the smallest valid date 
            // that excel recognizes is 1/1/1900. 
            if (date < new DateTime(1900,1,1))
                return null;

            return date;
		}
        #endregion Public static methods
    }
}
