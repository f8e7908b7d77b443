using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinGrid;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic.CompilerServices;
using System.Globalization;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// An object used to specify a comparison operator and value to use when building, generating, and evaluating RowFilters.
    /// </summary>
    /// <remarks>
    /// <para class="body">FilterCondition objects determine how row data is displayed.&nbsp; They are usually contained in <see cref="FilterConditionsCollection"/> objects which in turn are accessed via the <see cref="ColumnFilter"/>.</para>
    /// </remarks>
    [Serializable]
    public class FilterCondition : Infragistics.Shared.SubObjectBase,
                                   ISerializable,
                                   ICloneable
    {
        #region Private Variables

        private FilterConditionsCollection parentCollection = null;

        private FilterComparisionOperator comparisionOperator;
        private object compareValue;

        private System.Text.RegularExpressions.Regex cachedRegex = null;
        private string cachedRegexPattern = null;
        private System.Text.RegularExpressions.RegexOptions cachedRegexOptions  = System.Text.RegularExpressions.RegexOptions.None;

        private bool lastConversionSuccessfull = false;
        private object lastAttemptedValueForConversion = null;
        private object lastConvertedValue = null;
        private Type lastConversionDataType = null;

        internal FilterCondition(FilterConditionsCollection parentCollection,
            FilterComparisionOperator comparisionOperator, object compareValue)
        {
            if (parentCollection == null)
            {
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_43"), SR.GetString("LE_ArgumentNullException_328"));
            }

            if (!Enum.IsDefined(typeof(FilterComparisionOperator), comparisionOperator))
            {
                throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LE_ArgumentException_129"),
                    (int)comparisionOperator, typeof(FilterComparisionOperator));
            }

            FilterCondition.ValidateSearchPattern( comparisionOperator, compareValue );

            this.comparisionOperator = comparisionOperator;
            this.compareValue = compareValue;

            this.Initialize(parentCollection);
        }

        private UltraGridColumn column = null;
        #endregion Private Variables

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="FilterCondition"/> class for a specific column.
        /// </summary>
        /// <param name="column">The column for which the condition is being applied.</param>
        /// <param name="comparisionOperator">The comparison operator to use when evaluating the filter condition.</param>
        /// <param name="compareValue">The data value to consider as the right operand of the specified <paramref name="comparisionOperator"/></param>
        public FilterCondition( UltraGridColumn column, FilterComparisionOperator comparisionOperator, object compareValue)
        {
            if (!Enum.IsDefined(typeof(FilterComparisionOperator), comparisionOperator))
            {
                throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LE_ArgumentException_129"), (int)comparisionOperator, typeof(FilterComparisionOperator));
            }
            if (column == null)
            {
                throw new ArgumentNullException("column");
            }
            FilterCondition.ValidateSearchPattern(comparisionOperator, compareValue);
            this.comparisionOperator = comparisionOperator;
            this.compareValue = compareValue;
            this.column = column;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterCondition"/> class without an associated column.
        /// </summary>
        /// <param name="comparisionOperator">The comparison operator to use when evaluating the filter condition.</param>
        /// <param name="compareValue">The data value to consider as the right operand of the specified <paramref name="comparisionOperator"/></param>
        /// <remarks>
        /// <para class="body">Use <see cref="FilterConditionsCollection.Add(FilterCondition)"/> to add the condition to a particular filter. When using this constructor the condition will be associated with the column filter when it is added to the conditions collection.</para>
        /// </remarks>
        public FilterCondition( FilterComparisionOperator comparisionOperator, object compareValue)
        {
            this.comparisionOperator = comparisionOperator;
            this.compareValue = compareValue;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterCondition"/> class without an associated column.
        /// </summary>
        /// <param name="comparisonOperator">The comparison operator to use when evaluating the filter condition.</param>
        /// <param name="specialOperand">The data value to consider as the right operand of the specified <paramref name="comparisonOperator"/></param>
        /// <remarks>
        /// <para class="body">Use <see cref="FilterConditionsCollection.Add(FilterCondition)"/> to add the condition to a particular filter. When using this constructor the condition will be associated with the column filter when it is added to the conditions collection.</para>
        /// </remarks>
        public FilterCondition(FilterComparisionOperator comparisonOperator, SpecialFilterOperand specialOperand)
            : this(comparisonOperator, specialOperand as object)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterCondition"/> class.
        /// </summary>
        public FilterCondition()
        {
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected FilterCondition(SerializationInfo info, StreamingContext context)
        {
            foreach (SerializationEntry serializationEntry in info)
            {
                string entryName = serializationEntry.Name;

                switch (entryName)
                {
                    case "CompareValue":
                        // Deserialize the object as a subobject so that special operands
                        // can be substituted during deserialization.
                        //
                        this.compareValue = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty( serializationEntry );

                        // If the deserialized compare value is a string that names a registered
                        // special operand, use the special operand as the compare value.
                        //
                        if ( null != this.compareValue && ( this.compareValue is string ) )
                        {
                            SpecialFilterOperand operand = SpecialFilterOperands.GetRegisteredOperand( (string)this.compareValue );
                            if ( null != operand )
                                this.compareValue = operand;
                        }

                        break;
                    case "ComparisionOperator":
                        this.comparisionOperator = (FilterComparisionOperator)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry, typeof(FilterComparisionOperator), this.comparisionOperator );
                        break;
                    case "Tag":
                        this.DeserializeTag(serializationEntry);
                        break;
                }
            }
        }


        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Determines whether a row meets the criteria specified by the filter condition.
        /// </summary>
        /// <param name="row">The row being evaluated against the current condition.</param>
        /// <returns>A boolean indicating if the row meets the criteria.</returns>
        /// <remarks>
        /// <para class="body">This method is used to determine whether a row should be visible based on the filter conditions in the grid. It evaluates the row against the condition specified in this object and determines if the row should be displayed.</para>
        /// </remarks>
        public virtual bool MeetsCriteria(UltraGridRow row)
        {
            return this.MeetsCriteriaHelper(row, false);
        }

        private bool MeetsCriteriaHelper(UltraGridRow row, bool performDisplayTextComparision)
        {
            // If the condition type is custom then just leave the row alone and let
            // it display as it otherwise would.
            if (FilterComparisionOperator.Custom == this.ComparisionOperator)
                return true;

            UltraGridColumn column = this.Column;

            if (column == null)
            {
                Debug.Assert(false, "No Column");
                return true;
            }

            // The condition only applies to rows of the column's band.
            if ( column.Band != row.Band )
                return true;

            bool isEqualityComparison            = false;
            switch ( this.ComparisionOperator )
            {
                // The operands of these operators are compared as values, so they
                // are converted to a common data type below if their types differ.
                case FilterComparisionOperator.Equals:
                case FilterComparisionOperator.NotEquals:
                case FilterComparisionOperator.LessThan:
                case FilterComparisionOperator.LessThanOrEqualTo:                    
                case FilterComparisionOperator.GreaterThan:
                case FilterComparisionOperator.GreaterThanOrEqualTo:
                case FilterComparisionOperator.Custom:
                    isEqualityComparison = true;
                    break;
            }

            object val1 = UltraGridBand.GetValueForFilterComparision( row, column, ref performDisplayTextComparision );
            object val2 = this.CompareValue;

            SpecialFilterOperand specialOperand = val2 as SpecialFilterOperand;

            // The compare value can be another column. In that case the value of that
            // column in the same row is compared against.
            //
            UltraGridColumn columnValue = val2 as UltraGridColumn;
            if ( null != columnValue )
                val2 = UltraGridBand.GetValueForFilterComparision( row, columnValue, ref performDisplayTextComparision );

            if ( isEqualityComparison && !( val2 is BlanksClass || val2 is NonBlanksClass ) && null == column.RowFilterComparer )
            {
                bool convertValues = true;

                // If the editor does not compare by value, compare the display texts instead.
                Infragistics.Win.EmbeddableEditorBase editor = column.GetEditor( row );
                if ( null != editor && ! editor.ComparesByValue( column.EditorOwnerInfo, null ) )
                {
                    if ( null != val2 && !(val2 is DBNull) ) 
                        val2 = val2.ToString( );
                    if ( null != val1 && !(val1 is DBNull) ) 
                        val1 = val1.ToString( );

                    convertValues = false;
                    performDisplayTextComparision = true;
                }

                // Only values of different types need to be converted.
                if ( convertValues 
                    && ( null == val1 || null == val2 || val1 is DBNull || val2 is DBNull || val1.GetType() == val2.GetType() ) )
                {
                    convertValues = false;
                }

                if ( convertValues )
                {
                    // Convert the compare value to the data type of the column. The last conversion
                    // is remembered so that it can be skipped if possible.
                    if (specialOperand == null &&
                        val2.GetType() != column.DataType)
                    {
                        if (lastConversionDataType == column.DataType &&
                            lastAttemptedValueForConversion == val2)
                        {
                            if (lastConversionSuccessfull && 
                                lastConvertedValue != null)
                            {
                                val2 = lastConvertedValue;
                            }
                        }
                        else
                        {
                            object val2c = column.ConvertValueToDataType(val2);

                            lastAttemptedValueForConversion = val2;
                            lastConversionDataType = column.DataType;
                            lastConversionSuccessfull = null != val2c;

                            if (val2c != null)
                                val2 = val2c;

                            lastConvertedValue = val2;
                        }
                    }

                    //convert the cell value to the data type of the column
                    if (val1.GetType() != column.DataType)
                    {
                        object val1c = column.ConvertValueToDataType(val1);

                        if (val1c != null)
                            val1 = val1c;
                    }
                    
                    if (specialOperand == null && val2.GetType() != val1.GetType() )
                    {
                        // If the column's data type is object and the cell value is numeric,
                        // try converting both operands to decimals.
                        //
                        if ( typeof( object ) == column.DataType &&
                            Utilities.IsNumericType( val1.GetType( ) ) )
                        {
                            try
                            {
                                object temp = ValueConstraint.ValueToDataValue( val2, typeof( decimal ), column.FormatInfo, column.Format );
                                object temp2 = null;
                                if ( null != temp )
                                    temp2 = ValueConstraint.ValueToDataValue( val1, typeof( decimal ), column.FormatInfo, column.Format );

                                if ( null != temp && null != temp2 )
                                {
                                    val2 = temp;
                                    val1 = temp2;
                                    convertValues = false;
                                }
                            }
                            catch {}
                        }

                        // Otherwise compare both operands as strings.
                        if ( convertValues )
                        {
                            val2 = val2.ToString( );
                            val1 = val1.ToString( );
                        }
                    }
                }
            }

            if ( null != specialOperand )
            {
                if ( null != val1 && !specialOperand.SupportsDataType( val1.GetType( ) ) )
                    return false;

                return specialOperand.Match( this.ComparisionOperator, val1 );
            }

            bool result = this.Evaluate( val1, val2 );

            // If a row filter condition evaluates to false when comparing the actual cell values, then
            // make a second attempt by comparing the display texts instead.
            // ------------------------------------------------------------------------------------------------
            if ( ! result && ! performDisplayTextComparision 
                && FilterComparisonStyle.ValueOrDisplayText == Column.FilterComparisonStyleResolved
                && typeof( string ) != Column.DataType 
                && ! isEqualityComparison
                )
            {
                result = this.MeetsCriteriaHelper( row, true );
            }
            // ------------------------------------------------------------------------------------------------

            return result;
        }

        /// <summary>
        /// Creates a copy of the filter condition.
        /// </summary>
        /// <returns>A new <see cref="FilterCondition"/> with the same operator and compare value.</returns>
        public virtual object Clone()
        {
            FilterCondition clone = (FilterCondition)this.MemberwiseClone();
            clone.cachedRegex = null;
            clone.cachedRegexPattern = null;
            return clone;
        }
        #endregion Public Methods

        #region Public Properties

		/// <summary>
		/// Returns or sets the comparison operator to use when evaluating the filter condition.
		/// </summary>
        /// <remarks>
        /// <para class="body">This comparison operator is a relational operator that is used to compare the filtered value to the values in rows. If the comparison evaluates to true then the row will be visible.</para>
		/// <seealso cref="FilterLogicalOperator"/>
        /// </remarks>
        public FilterComparisionOperator ComparisionOperator
        {
            get
            {
                return this.comparisionOperator;
            }
            set
            {
                if (value != this.comparisionOperator)
                {
                    if (!Enum.IsDefined(typeof(FilterComparisionOperator), value))
                    {
                        throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LE_ArgumentException_104"),
                            (int)value, typeof(FilterComparisionOperator));
                    }

                    this.comparisionOperator = value;
                    NotifyPropChange( PropertyIds.ComparisionOperator );
                }
            }
        }

        /// <summary>
        /// Returns or sets the comparison value to use when applying the filter condition.
        /// </summary>
        /// <remarks>
        /// <para class="body">This value will be compared against one of the following:</para>
        /// <list type="bullet">
		/// <item><description>a data value in a column</description></item>
        /// <item><description>the value of another column in the same row (when the compare value is a column)</description></item>
        /// </list>
        /// </remarks>
        public object CompareValue
        {
            get
            {
                return this.compareValue;
            }
            set
            {
                if (value != this.compareValue)
                {
                    this.compareValue = value;
                    NotifyPropChange( PropertyIds.CompareValue );
                }
            }
        }

        /// <summary>
        /// Returns or sets a predefined value that can be used instead of the <see cref="FilterCondition.CompareValue"/>.
        /// </summary>
        /// <remarks>
        /// <para class="body">Special operands are intended to allow you to create filter conditions that allow you to filter on such things as cells that are blank or have errors.  When a special operand is set, it will replace the compare value in the filter condition.&nbsp; So, if you set the <b>SpecialOperand</b> property for one filter condition and then go back to the <b>CompareValue</b> property, you should set the value to <b>null</b>.&nbsp; This will reset the <b>SpecialOperand</b> property to <b>(None)</b>.</para> 
        /// <para></para>
        /// <para class="note"><b>Note: </b></para>
        /// <p class="note">You cannot set this property to an instance of a class that is not a <see cref="SpecialFilterOperand"/>.&nbsp; This is to ensure type safety and will prevent you from setting the property to <b>DateTime.Now</b>.</p>
        /// </remarks>
        public SpecialFilterOperand SpecialOperand
        {
            get 
            {
                return this.CompareValue as SpecialFilterOperand;
            }
            set 
            {
                this.CompareValue = value;
            }
        }

        /// <summary>
        /// Returns the column that will be filtered with this condition.
        /// </summary>
        public UltraGridColumn Column
        {
            get
            {
                if ( null == this.column )
                {
                    if ( null == this.ParentCollection )
                        return null;
                    return this.ParentCollection.Column;
                }
                return this.column;
            }
        }


        /// <summary>
        /// Value to be used in <see cref="ComparisionOperator"/>, <see cref="CompareValue"/> 
        /// and <see cref="FilterConditionsCollection.MatchingRule"/> properties to match blank cell values.
        /// </summary>
        /// <seealso cref="ComparisionOperator"/>
        /// <seealso cref="CompareValue"/>
        /// <seealso cref="FilterConditionsCollection.MatchingRule"/>
        public static object BlankCellValue
        {
            get { return BlanksClass.Value; }
        }

        /// <summary>
        /// Value to be used in <see cref="ComparisionOperator"/>, <see cref="CompareValue"/> 
        /// and <see cref="FilterConditionsCollection.MatchingRule"/> properties to match not-blank cell values.
        /// </summary>
        /// <seealso cref="ComparisionOperator"/>
        /// <seealso cref="CompareValue"/>
        /// <seealso cref="FilterConditionsCollection.MatchingRule"/>
        public static object NonBlankCellValue
        {
            get { return NonBlanksClass.Value; }
        }

        /// <summary>
        /// Value to be used in <see cref="ComparisionOperator"/>, <see cref="CompareValue"/> 
        /// and <see cref="FilterConditionsCollection.MatchingRule"/> properties to match cell values with errors.
        /// </summary>
        /// <seealso cref="ComparisionOperator"/>
        /// <seealso cref="CompareValue"/>
        /// <seealso cref="FilterConditionsCollection.MatchingRule"/>
        public static object ErrorCellValue
        {
            get { return ErrorsClass.Value; }
        }

        /// <summary>
        /// Value to be used in <see cref="ComparisionOperator"/>, <see cref="CompareValue"/> 
        /// and <see cref="FilterConditionsCollection.MatchingRule"/> properties to match cell values without errors.
        /// </summary>
        /// <seealso cref="ComparisionOperator"/>
        /// <seealso cref="CompareValue"/>
        /// <seealso cref="FilterConditionsCollection.MatchingRule"/>
        public static object NonErrorCellValue
        {
            get { return NonErrorsClass.Value; }
        }

        #endregion Public Properties

        #region Internal Methods

        internal static FilterComparisionOperator GetFilterComparisonOperator(object operatorValue)
        {
            return operatorValue is FilterComparisionOperator 
                ? (FilterComparisionOperator)operatorValue 
                : FilterComparisionOperator.Custom;
        }


        internal void ToString(StringBuilder sb, bool includeColumnName)
        {
            ToString(this.Column, sb, includeColumnName, this.ComparisionOperator, this.CompareValue);
        }


        internal static void ToString(UltraGridColumn column, StringBuilder sb, 
            bool includeColumnName, object comparisonOperator, object compareValue )
        {
            includeColumnName = includeColumnName && null != column;

            string strValue = null != compareValue && !(System.DBNull.Value == compareValue)  && !(compareValue is DBNullClass )
                ? compareValue is EmptyStringClass 
                ? string.Empty
                : compareValue.ToString( ) 
                : DBNullClass.Value.ToString( );
            
            string operatorName = GetOperatorName( column, GetFilterComparisonOperator( comparisonOperator ) );

            if ( includeColumnName )
                sb.Append( ColumnValueListDataValue.ToString( column ) ).Append( ' ' );

            sb.Append( operatorName ).Append( ' ' );
            sb.Append( '\'' ).Append( strValue ).Append( '\'' );
        }


        /// <summary>
        /// Returns a string representation of the FilterCondition.
        /// </summary>
        /// <returns>Localized string representing the FIlterCondition.</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            this.ToString(sb, true);
            return sb.ToString();
        }

        #endregion Internal Methods

        #region ISerializable Members

        /// <summary>
        /// Implements Serialization for <see cref="FilterCondition"/> objects.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, StreamingContext context) 
        {
            this.SerializeTag( info );

            Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ComparisionOperator", this.ComparisionOperator );

            // Column and special operand compare values are serialized by reference.
            //
            object serializedCompareValue = this.CompareValue;
            if ( serializedCompareValue is UltraGridColumn )
            {
                UltraGridColumn col = (UltraGridColumn)serializedCompareValue;
                if ( null != col.Band )
                    serializedCompareValue = col.Band.GetSerializedColumnId( col );
            }
            else if ( serializedCompareValue is SpecialFilterOperand )
            {
                serializedCompareValue = ((SpecialFilterOperand)serializedCompareValue).Name;
            }

            Infragistics.Shared.Serialization.Utils.SerializeObjectProperty( info, "CompareValue", serializedCompareValue );
		}

        #endregion ISerializable Members

        #region InternalXXXX Methods

        private FilterConditionsCollection ParentCollection
        {
            get { return this.parentCollection; }
        }

        internal void InitializeFrom(FilterCondition source)
        {


            if ( source.ShouldSerializeTag() )
            {
                this.tagValue = source.tagValue;
            }



            this.comparisionOperator = source.comparisionOperator;
            this.compareValue= source.compareValue;
            this.cachedRegex = null;
            this.cachedRegexPattern = null;
        }


        #endregion InternalXXXX Methods

        #region Private Methods

        private int CompareValues(object val1, object val2)
        {
            if ( null != this.column && null != this.column.RowFilterComparer )
                return this.column.RowFilterComparer.Compare( val1, val2 );

            return RowsCollection.RowsSortComparer.DefaultCompare( val1, val2, false, IsCaseInsensitive );
        }

		private bool IsCaseInsensitive
		{
			get
			{
                UltraGridColumn column = this.Column;
                return null != column 
                    ? FilterComparisonType.CaseInsensitive == column.FilterComparisonTypeResolved
                    : true;
			}
		}

        private static string ConvertToString( object val )
        {
            return ConvertToString( val, false );
        }

        private static string ConvertToString(object val, bool convertToLower)
        {
            string strVal = null != val ? val.ToString() : null;
            if (convertToLower && null != strVal)
                strVal = strVal.ToLower(CultureInfo.CurrentCulture);

            return strVal;
        }

        private bool Evaluate(object val1, object val2)
        {
            return this.Evaluate(this.ComparisionOperator, val1, val2);
        }

        private bool Evaluate(FilterComparisionOperator comparisonOperator, object val1, object val2)
        {
            bool retVal = true;

            switch (comparisonOperator)
            {
                case FilterComparisionOperator.Equals:
                {
                    bool compValIsBlank = val2 is BlanksClass;
                    if (compValIsBlank || val2 is NonBlanksClass)
                    {
                        bool cellValIsEmpty = (null == val1 || (DBNull.Value == val1) || (val1 is string && 0 == (val1 as string).Length));

                        retVal = compValIsBlank ? cellValIsEmpty : !cellValIsEmpty;
                    }
                    else
                    {
                        retVal = (null == val1 && null == val2) || 0 == this.CompareValues(val1, val2);
                    }
                    break;
                }

                case FilterComparisionOperator.NotEquals:
                {
                    retVal = !this.Evaluate(FilterComparisionOperator.Equals, val1, val2);
                    break;
                }

                case FilterComparisionOperator.LessThan:
                {
                    retVal = this.CompareValues(val1, val2) < 0;
                    break;
                }

                case FilterComparisionOperator.LessThanOrEqualTo:
                {
                    retVal = this.CompareValues(val1, val2) <= 0;
                    break;
                }

                case FilterComparisionOperator.GreaterThan:
                {
                    retVal = this.CompareValues(val1, val2) > 0;
                    break;
                }

                case FilterComparisionOperator.GreaterThanOrEqualTo:
                {
                    retVal = this.CompareValues(val1, val2) >= 0;
                    break;
                }

                case FilterComparisionOperator.Like:
                {
                    bool isCaseInsensistive = this.IsCaseInsensitive;

                    string val1Str = FilterCondition.ConvertToString(val1);
                    string val2Str = FilterCondition.ConvertToString(val2);

                    try
                    {
                        retVal = WildcardToRegexConverter.Convert(val2Str, isCaseInsensistive).IsMatch(val1Str);
                    }
                    catch
                    {
                        retVal = false;
                    }
                    break;
                }

                case FilterComparisionOperator.Match:
                {
                    retVal = false;
                    if (null != val1 && null != val2)
                    {
                        // If the operand is already a Regex then don't convert it to a regex.
                        //
                        Regex regex = val2 as Regex;
                        if (null == regex)
                        {
                            string patternStr = FilterCondition.ConvertToString(val2);
                            if (null != patternStr)
                            {
                                RegexOptions options = System.Text.RegularExpressions.RegexOptions.ExplicitCapture;

                                if (this.IsCaseInsensitive)
                                    options |= System.Text.RegularExpressions.RegexOptions.IgnoreCase;

                                if (this.cachedRegex != null && 
                                    cachedRegexPattern == patternStr && 
                                    cachedRegexOptions == options)
                                    regex = this.cachedRegex;
                                else
                                {
                                    regex = new Regex(patternStr, options);
                                    this.cachedRegex = regex;
                                    this.cachedRegexPattern = patternStr;
                                    this.cachedRegexOptions = options;
                                }
                            }
                        }

                        if (null != regex)
                        {
                            string val1Str = FilterCondition.ConvertToString(val1);
                            retVal = null != val1Str ? regex.IsMatch(val1Str) : false;
                        }
                        else
                        {
                            Debug.Assert(false, "Invalid pattern for comparison");
                        }
                    }
                    break;
                }

                case FilterComparisionOperator.NotLike:
                {
                    retVal = !this.Evaluate(FilterComparisionOperator.Like, val1, val2);
                    break;
                }

                case FilterComparisionOperator.DoesNotMatch:
                {
                    retVal = !this.Evaluate(FilterComparisionOperator.Match, val1, val2);
                    break;
                }

                case FilterComparisionOperator.StartsWith:
                {
                    retVal = false;

                    string val1Str = FilterCondition.ConvertToString(val1);
                    string val2Str = FilterCondition.ConvertToString(val2);

                    if (null != val1Str && null != val2Str && val1Str.Length >= val2Str.Length)
                        retVal = 0 == string.Compare(val1Str, 0, val2Str, 0, val2Str.Length, 
                            this.IsCaseInsensitive, CultureInfo.CurrentCulture);

                    break;
                }

                case FilterComparisionOperator.DoesNotStartWith:
                {
                    retVal = !this.Evaluate(FilterComparisionOperator.StartsWith, val1, val2);
                    break;
                }

                case FilterComparisionOperator.EndsWith:
                {
                    bool isCaseInsensistive = this.IsCaseInsensitive;
                    string val1Str = FilterCondition.ConvertToString(val1, isCaseInsensistive);
                    string val2Str = FilterCondition.ConvertToString(val2, isCaseInsensistive);

                    retVal = null != val1Str && null != val2Str && val1Str.EndsWith(val2Str);
                    break;
                }

                case FilterComparisionOperator.DoesNotEndWith:
                {
                    retVal = !this.Evaluate(FilterComparisionOperator.EndsWith, val1, val2);
                    break;
                }

                case FilterComparisionOperator.Contains:
                {
                    bool isCaseInsensistive = this.IsCaseInsensitive;
                    string val1Str = FilterCondition.ConvertToString(val1, isCaseInsensistive);
                    string val2Str = FilterCondition.ConvertToString(val2, isCaseInsensistive);

                    retVal = null != val1Str && null != val2Str && val1Str.IndexOf(val2Str, StringComparison.Ordinal) >= 0;
                    break;
                }

                case FilterComparisionOperator.DoesNotContain:
                {
                    retVal = !this.Evaluate(FilterComparisionOperator.Contains, val1, val2);
                    break;
                }
            }

            return retVal;
        }

        internal void Initialize(FilterConditionsCollection parentCollection)
        {
            this.parentCollection = parentCollection;

            // Get the column from the parent collection.
            //
            this.column = null != this.parentCollection 
                ? this.parentCollection.Column : null;

            // Resolve serialized column references to the matching column.
            //
            if ( this.compareValue is SerializedColumnID && null != this.column && null != this.column.Band )
            {
            	this.compareValue = this.column.Band.GetMatchingColumn( (SerializedColumnID)this.compareValue );
            }
        }

        internal static void ValidateSearchPattern( FilterComparisionOperator comparisonOperator, object compareValue )
        {
            switch ( comparisonOperator )
            {
                case FilterComparisionOperator.Like:
                case FilterComparisionOperator.NotLike:
                    {
                        try
                        {
                            Microsoft.VisualBasic.CompilerServices.StringType.StrLike("testString", compareValue.ToString(), Microsoft.VisualBasic.CompareMethod.Text);
                        }
                        catch
                        {
                            throw new ArgumentException( SR.GetString("RowFilterPatternException", compareValue.ToString() ) );
                        }
                        break;
                    }
                case FilterComparisionOperator.Match:
                case FilterComparisionOperator.DoesNotMatch:
                    {
                        try
                        {
                            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(compareValue.ToString());
                        }
                        catch
                        {
                            throw new ArgumentException( SR.GetString( "RowFilterRegexException", compareValue.ToString() ) );
                        }
                        break;
                    }
            }
        }

        internal bool InternalEquals( FilterCondition fc )
        {
            if ( fc.GetType( ) != this.GetType( ) )
                return false;

            if ( null != fc.CompareValue && null != this.CompareValue
                && fc.CompareValue.GetType( )  != this.CompareValue.GetType( ) )
            {
                return false;
            }

            if ( this.ComparisionOperator != fc.ComparisionOperator )
                return false;

            if ( 0 != this.CompareValues( this.CompareValue, fc.CompareValue ) )
                return false;

            return true;
        }

        private static string GetOperatorName(UltraGridColumn column, FilterComparisionOperator filterOperator)
        {
            switch (filterOperator)
            {
                case FilterComparisionOperator.Equals:
                    return SR.GetString("RowFilterDropDown_Operator_Equals");
                case FilterComparisionOperator.NotEquals:
                    return SR.GetString("RowFilterDropDown_Operator_NotEquals");
                case FilterComparisionOperator.LessThan:
                    return SR.GetString("RowFilterDropDown_Operator_LessThan");
                case FilterComparisionOperator.LessThanOrEqualTo:
                    return SR.GetString("RowFilterDropDown_Operator_LessThanOrEqualTo");
                case FilterComparisionOperator.GreaterThan:
                    return SR.GetString("RowFilterDropDown_Operator_GreaterThan");
                case FilterComparisionOperator.GreaterThanOrEqualTo:
                    return SR.GetString("RowFilterDropDown_Operator_GreaterThanOrEqualTo");
                case FilterComparisionOperator.Like:
                    return SR.GetString("RowFilterDropDown_Operator_Like");
                case FilterComparisionOperator.Match:
                    return SR.GetString("RowFilterDropDown_Operator_Match");

                // The names of the other operators come from the layout when the
                // column is associated with one.
                //
                default:
                    return null == column || null == column.Layout
                        ? filterOperator.ToString( ) : column.Layout.GetFilterComparisonOperatorName( filterOperator );
            }
        }
        #endregion Private Methods
    }

    /// <summary>
    /// Specifies a <see cref="FilterCondition"/> that filters whether a is has errors or not.
    /// </summary>
    [Serializable]
    public class DataErrorFilterCondition : FilterCondition
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataErrorFilterCondition"/> class.
        /// </summary>
        /// <param name="shouldMatchError">
        /// Indicates whether the condition should match rows that have an error or ones that don't have an error.
        /// </param>
       public DataErrorFilterCondition(bool shouldMatchError)
       {
            ComparisionOperator = FilterComparisionOperator.Equals;
            if (shouldMatchError)
                CompareValue = ErrorsClass.Value;
            else
                CompareValue = NonErrorsClass.Value;
       }

        protected DataErrorFilterCondition(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
        }

        /// <summary>
        /// Gets or sets the comparison operator to use when evaluating the filter condition.
        /// </summary>
        /// <exception cref="System.ArgumentException">Thrown when an operator other than <see cref="FilterComparisionOperator.Equals"/> or <see cref="FilterComparisionOperator.NotEquals"/> is specified.</exception>
        /// <remarks>
        /// <para class="note">The comparison operator of a <b>DataErrorFilterCondition</b> can only be set to <b>Equals</b> or <b>NotEquals</b>.</para>
        /// </remarks>
        public new FilterComparisionOperator ComparisionOperator
        {
            get { return base.ComparisionOperator; }
            set
            {
                switch (value)
                {
                    case FilterComparisionOperator.Equals:
                    case FilterComparisionOperator.NotEquals:
                        base.ComparisionOperator = value;
                        break;
					default:
						throw new ArgumentException( SR.GetString("LE_DataErrorFilterCondition_InvalidComparisionOperator") );
                }
            }
        }

        /// <summary>
        /// Returns true if this condition is met by the specified row.
        /// </summary>
        /// <param name="row">The row being tested</param>
        /// <returns>Whether the condition is considered met by the specified row.</returns>
        public override bool MeetsCriteria(UltraGridRow row)
        {
            IDataErrorInfo dei = row.GetDataErrorInfo();

            if (dei == null || Column == null)
                return CompareValue is NonErrorsClass;

            string error = row.GetDataError(Column);

            switch (ComparisionOperator)
            {
                case FilterComparisionOperator.Equals:
                    return ((CompareValue is ErrorsClass) && !String.IsNullOrEmpty(error)) ||
                                (CompareValue is NonErrorsClass && String.IsNullOrEmpty(error));
                case FilterComparisionOperator.NotEquals:
                    return !(((CompareValue is ErrorsClass) && !String.IsNullOrEmpty(error)) ||
                               (CompareValue is NonErrorsClass && String.IsNullOrEmpty(error)));
                default:
                    return false;
            }
        }

    }

}
