using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Text;
using Infragistics.Win.UltraWinEditors;
using System.Security.Permissions;
using System.Windows.Forms.Design;
using System.Globalization;

namespace Infragistics.Win
{
	/// <summary>
	/// Represents a control that can display a <see cref="System.TimeSpan"/>. 
	/// </summary>
	public class TimeSpanEditor : EditorWithText
	{
        #region Private Members

        // Use this value to address whole numbers with decimals.
        private const int DecimalPlaces = 2;

        // Holds the information related to the TimeSpanFormats.
        private TimeSpanFormatInfo formatInfo;

        // Holds the spin button that is displayed when the SpinButtonVisible property is true, on the side given by SpinButtonAlignment.
        private TimeSpanEditorSpinButton spinButton;

        // Coordinates of monitoring of the editor button collections
        private TimeSpanEditorButtons buttonsRightInternal;
        private TimeSpanEditorButtons buttonsLeftInternal;

        // Backing fields for SpinButtonVisible and SpinButtonAlignment. 
        private bool spinButtonVisible;
        private ButtonAlignment spinButtonAlignment;

        // Used for keeping track of buttons - see TimeSpanEditorButtons class and TimeSpanEditorButtons.List property.
        internal int editorButtonsVersion;

        // Used for keeping track of the last value when the text is changed - used to determine whether or not the value has actually changed, to raise the ValueChanged event.
        private FormattedTimeSpan lastValue = FormattedTimeSpan.Empty;
        #endregion

        #region Public Constants and Static Fields
        /// <summary>
        /// The minimum time span supported by the TimeSpanEditor.
        /// </summary>
        public static readonly TimeSpan MinValue = TimeSpan.Zero;

        /// <summary>
        /// The maximum time span supported by the TimeSpanEditor.
        /// </summary>
        public static readonly TimeSpan MaxValue = DateTime.MaxValue.Subtract(DateTime.MinValue);
        #endregion

        #region Public Constructors
        /// <summary>
        /// Initializes a new instance of TimeSpanEditor. 
        /// </summary>
        public TimeSpanEditor()
        {
            this.OnCreated();
        }

        /// <summary>
        /// Initializes a new instance of TimeSpanEditor, using the EmbeddableEditorOwnerBase as the default owner.
        /// </summary>
        /// <param name="defaultOwner">An IEmbeddableEditorOwner.</param>
		public TimeSpanEditor(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
		{
            this.OnCreated();
        }

        /// <summary>
        /// Initializes a new instance of TimeSpanEditor, using a default owner that supplies the specified format information.
        /// </summary>
        /// <param name="formatInfo">The TimeSpanFormatInfo used by the default owner.</param>
        public TimeSpanEditor(TimeSpanFormatInfo formatInfo) : this(new TimeSpanEditorDefaultOwner(formatInfo))
        {
        }
        #endregion

        #region OnCreated
        private void OnCreated()
        {
            this.SpinButtonVisible = true;
        }
        #endregion //OnCreated

        #region Private Static Methods

        private static bool ConvertToTimeSpan(object value, out TimeSpan timeSpan)
        {
            TimeSpanFormat? format = null;
            return ConvertToTimeSpan(value, out timeSpan, out format);
        }

        /// <summary>
        /// Takes a value that is presumed to be one set via <see cref="ISupportDataBinding.Value">ISupportDataBinding.Value</see>,
        /// e.g. it may be a System.TimeSpan or a FormattedTimespan and outputs
        /// a System.TimeSpan that can be displayed by the editor.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="timeSpan"></param>
        /// <returns>True if the value was sucessfully converted</returns>
        private static bool ConvertToTimeSpan(object value, out TimeSpan timeSpan, out TimeSpanFormat? format)
        {
            format = null;
            timeSpan = TimeSpan.MinValue;

            if (value is TimeSpan)
            {
                timeSpan = (TimeSpan)value;
                return true;
            }
            if (value is FormattedTimeSpan)
            {
                FormattedTimeSpan formattedTimeSpan = (FormattedTimeSpan)value;

                timeSpan = formattedTimeSpan.TimeSpan;
                format = formattedTimeSpan.Format;
                return true;
            }

            return false;
        }
        #endregion

        #region Private Methods

        private TimeSpanFormatInfo GetFormatInfo(EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            TimeSpanFormatInfo formatInfo = this.CreateFormatInfo();
            object editorInfo = formatInfo;

            if (owner.GetExtendedInfo(ownerContext, ref editorInfo) && editorInfo is TimeSpanFormatInfo)
                formatInfo = editorInfo as TimeSpanFormatInfo;
            else
            {
                EmbeddableEditorOwnerBase defaultOwner = this.DefaultOwner;

                if (defaultOwner != null
                    && !object.ReferenceEquals(defaultOwner, owner) &&
                    defaultOwner.GetExtendedInfo(ownerContext, ref editorInfo)
                    && editorInfo is TimeSpanFormatInfo)
                {
                    formatInfo = editorInfo as TimeSpanFormatInfo;
                }
            }

            return formatInfo ?? this.CreateFormatInfo();
        }

        private TimeSpanFormat GetFormat( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			TimeSpanFormat format = TimeSpanFormat.Days;

			object editorInfo = format;

			if ( owner.GetExtendedInfo( ownerContext, ref editorInfo ) && editorInfo is TimeSpanFormat )
				format = (TimeSpanFormat) editorInfo;
			else
			{
				// Since the TimeSpanEditorDefaultOwner returns TimeSpanFormat without any checking, we're checking 
				// for the owner first since it will also give the right result. Otherwise, if the client code
				// moved the date to an non-TimeSpan field we would have returned the result of the 
				// TimeSpanEditorDefaultOwner.
				//
				EmbeddableEditorOwnerBase defaultOwner = this.DefaultOwner;

				if ( defaultOwner != null && 
					!object.ReferenceEquals( defaultOwner, owner ) && 
					defaultOwner.GetExtendedInfo(ownerContext, ref editorInfo)
					&& editorInfo is TimeSpanFormat )
				{
					format = (TimeSpanFormat)editorInfo;
				}
			}

			return format;
		}

        internal static bool VerifyMinMax(ref TimeSpan value, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            TimeSpan min, max;
            GetMinMax(owner, ownerContext, out min, out max);
            return VerifyMinMax(ref value, min, max);
        }

        internal static bool VerifyMinMax(ref TimeSpan value, TimeSpan min, TimeSpan max)
        {
            bool returnValue = true;

            if (value < min)
            {
                value = min;
                returnValue = false;
            }

            if (value > max)
            {
                value = max;
                returnValue = false;
            }

            return returnValue;
        }
        #endregion

        #region DataValueToText
        /// <summary>
        /// Converts a TimeSpan or FormattedTimeSpan value into its display text.
        /// </summary>
        /// <param name="valueToConvert">The value to convert.</param>
        /// <param name="owner">The owner of the editor.</param>
        /// <param name="ownerContext">The owner context.</param>
        /// <param name="applyFormatString">Whether the format string is applied.</param>
        /// <returns>The display text for the value.</returns>
        public override string DataValueToText(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext, bool applyFormatString)
        {
            if (valueToConvert is TimeSpan)
            {
                TimeSpanFormatInfo formatInfo = this.GetFormatInfo(owner, ownerContext);
                TimeSpanFormat format;

                object editorContext = owner.GetEditorContext(ownerContext);

                if (editorContext is TimeSpanFormat)
                    format = (TimeSpanFormat)editorContext;
                else
                    format = this.GetFormat(owner, ownerContext);

                return Format((TimeSpan)valueToConvert, format, formatInfo);
            }

            if (valueToConvert is FormattedTimeSpan)
            {
                TimeSpanFormatInfo formatInfo = this.GetFormatInfo(owner, ownerContext);
                FormattedTimeSpan formattedTimeSpan = (FormattedTimeSpan)valueToConvert;

                return Format(formattedTimeSpan.TimeSpan, formattedTimeSpan.Format, formatInfo);
            }

            return base.DataValueToText(valueToConvert, owner, ownerContext, applyFormatString);
        }
        #endregion //DataValueToText

        #region GetAutoConvertedDestinationValue
        /// <summary>
        /// Converts between display text and TimeSpan or FormattedTimeSpan values when no data filter is set.
        /// </summary>
        protected override object GetAutoConvertedDestinationValue(ConversionDirection direction, object sourceVal, Type destinationType, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            if (this.DataFilter == null)
            {
                bool isNullable = owner.IsNullable(ownerContext);

                if (sourceVal == null)
                {
                    isValidConversion = isNullable;
                    return sourceVal;
                }

                Type sourceType = sourceVal.GetType();

                if (destinationType == typeof(string) &&
                    (sourceType == typeof(TimeSpan) || sourceType == typeof(FormattedTimeSpan)))
                {
                    isValidConversion = true;
                    return this.DataValueToText(sourceVal, owner, ownerContext);
                }

                if (sourceType == typeof(string))
                {
                    string text = sourceVal as string;
                    TimeSpanFormatInfo formatInfo = this.GetFormatInfo(owner, ownerContext);
                    TimeSpanFormat format = TimeSpanFormat.Days;
                    TimeSpan timeSpan = TimeSpan.Zero;
                    bool isEmpty = string.IsNullOrEmpty(text);

                    if (isEmpty)
                        isValidConversion = isNullable;
                    else
                    {
                        timeSpan = Parse(text, formatInfo, out format);
                        isValidConversion = timeSpan != TimeSpan.MinValue;
                    }

                    if (!isValidConversion || isEmpty)
                        return null;

                    isValidConversion = VerifyMinMax(ref timeSpan, owner, ownerContext);

                    if (destinationType == typeof(TimeSpan) || destinationType == typeof(TimeSpan?))
                        return timeSpan;

                    if (destinationType == typeof(FormattedTimeSpan))
                        return new FormattedTimeSpan(timeSpan, format);
                }
            }

            return base.GetAutoConvertedDestinationValue(direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext);
        }
        #endregion //GetAutoConvertedDestinationValue

        #region IsDestinationValueValid
        /// <summary>
        /// Determines whether a converted value is valid for the owner.
        /// </summary>
        protected override bool IsDestinationValueValid(ConversionDirection direction, object destinationVal, EmbeddableEditorOwnerBase owner, object ownerContext, out string message)
        {
            message = string.Empty;

            if (direction == ConversionDirection.EditorToOwner)
            {
                if (destinationVal == null || destinationVal == DBNull.Value)
                    return owner.IsNullable(ownerContext);

                Type dataType = owner.GetDataType(ownerContext);

                if (!this.CanEditType(dataType))
                    return false;

                TimeSpan timeSpan = MinValue;
                ConvertToTimeSpan(destinationVal, out timeSpan);

                return VerifyMinMax(ref timeSpan, owner, ownerContext);
            }

            return base.IsDestinationValueValid(direction, destinationVal, owner, ownerContext, out message);
        }
        #endregion //IsDestinationValueValid

        #region CanEditType / CanRenderType
        /// <summary>
        /// Determines whether the editor can edit the specified type.
        /// </summary>
        /// <param name="type">The type to check.</param>
        /// <returns>True if the type can be edited.</returns>
        public override bool CanEditType(Type type)
        {
            if (this.DataFilter == null && type != typeof(TimeSpan) && type != typeof(TimeSpan?))
                return type == typeof(FormattedTimeSpan);

            return true;
        }

        /// <summary>
        /// Determines whether the editor can render the specified type.
        /// </summary>
        /// <param name="type">The type to check.</param>
        /// <returns>True if the type can be rendered.</returns>
        public override bool CanRenderType(Type type)
        {
            return this.CanEditType(type);
        }
        #endregion //CanEditType / CanRenderType

        #region Public Properties
        /// <summary>
        /// Gets/sets whether the spin button is displayed
        /// </summary>
        /// <remarks>
        /// <para class="body"><see cref="UltraWinEditors.PropertyID.SpinButtonVisible"/>/><see cref="UltraWinEditors.PropertyID.SpinButtonAlignment"/></para>
        /// </remarks>
        public bool SpinButtonVisible
        {
            get
            {
                return this.spinButtonVisible;
            }

            set
            {
                if (this.spinButtonVisible == value)
                    return;

                if (value && this.spinButton == null)
                {
                    this.spinButton = new TimeSpanEditorSpinButton(this);
                }

                this.spinButtonVisible = value;

                this.BumpEditorButtonsVersion();

                NotifyPropChange(UltraWinEditors.PropertyID.SpinButtonVisible);
                NotifyPropChange(UltraWinEditors.EditorButtonPropertyId.EditorButton);
            }
        }

        /// <summary>
        /// Returns or sets the alignment of the spin button.
        /// </summary>
        public ButtonAlignment SpinButtonAlignment
        {
            get
            {
                return this.spinButtonAlignment;
            }

            set
            {
                if (this.spinButtonAlignment == value)
                    return;

                this.spinButtonAlignment = value;

                if (this.SpinButtonVisible)
                    this.BumpEditorButtonsVersion();

                NotifyPropChange(UltraWinEditors.PropertyID.SpinButtonAlignment);
                NotifyPropChange(UltraWinEditors.EditorButtonPropertyId.EditorButton);
            }
        }
        #endregion

        #region TextChanged
        /// <summary>
		/// Occurs when the text in the editor changes while it is in edit mode.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new event EventHandler TextChanged;

        internal override void OnTextBoxTextChanged(bool fireValueChanged)
        {
            base.OnTextBoxTextChanged(false);

            if (!this.IsInEditMode)
                return;

            if (this.TextChanged != null)
                this.TextChanged(this, EventArgs.Empty);

            EmbeddableUIElementBase element = this.ElementBeingEdited;
            var owner = element == null ? null : element.Owner;
            var ownerContext = element == null || owner == null ? null : element.OwnerContext;

            if (owner == null)
                return;

            string textResult = this.CurrentEditText;

            TimeSpanFormatInfo formatInfo = this.GetFormatInfo(owner, ownerContext);

            TimeSpanFormat format = FormattedTimeSpan.Empty.Format;

            TimeSpan timeSpan = FormattedTimeSpan.Empty.TimeSpan;

            if (!string.IsNullOrEmpty(textResult))
            {
                timeSpan = Parse(textResult, formatInfo, out format);
            }

            // If we always return the same formattedtimespan when the
            // text is cleared we'd never have the value change event
            // fired so we'll track the timespan.minvalue.
            //
            bool isValueChanged = false;

            if (timeSpan != TimeSpan.MinValue)
            {
                FormattedTimeSpan newValue = new FormattedTimeSpan(timeSpan, format);

                if (!newValue.Equals(this.lastValue))
                {
                    isValueChanged = true;

                    Type dataType = owner.GetDataType(ownerContext);

                    if (dataType != typeof(FormattedTimeSpan))
                        owner.SetEditorContext(ownerContext, format);

                    this.lastValue = newValue;
                }
            }
            else
            {
                isValueChanged = this.lastValue.TimeSpan != TimeSpan.MinValue;

                this.lastValue = new FormattedTimeSpan(TimeSpan.MinValue, format);
            }

            if (fireValueChanged && isValueChanged)
                this.RaiseValueChangedEvent();
        }
        #endregion

        #region OnAfterEnterEditMode
        /// <summary>
		/// Called when after the editor enters edit mode. 
		/// </summary>
        protected override void OnAfterEnterEditMode()
        {
            this.lastValue = FormattedTimeSpan.Empty;

            EmbeddableUIElementBase element = this.ElementBeingEdited;
            var owner = element == null ? null : element.Owner;
            var ownerContext = element == null ? null : element.OwnerContext;

            // We're going to save off the last value of the edit session so we can determine
            // whether the value has changed. 
            //
            if (owner != null)
            {
                TimeSpan ts = FormattedTimeSpan.Empty.TimeSpan;

                object val = owner.GetValue(ownerContext);
                TimeSpanFormat? format = null;

                if (ConvertToTimeSpan(val, out ts, out format))
                {
                    TimeSpanFormat displayFormat = FormattedTimeSpan.Empty.Format;

                    if (format == null)
                    {
                        object editorContext = owner.GetEditorContext(ownerContext);

                        if (editorContext is TimeSpanFormat)
                            displayFormat = (TimeSpanFormat)editorContext;
                    }
                    else
                        displayFormat = format.Value;

                    this.lastValue = new FormattedTimeSpan(ts, displayFormat);
                }
            }

            base.OnAfterEnterEditMode();
        }
        #endregion // OnAfterEnterEditMode

        internal static void GetMinMax(EmbeddableEditorOwnerBase owner, object ownerContext, out TimeSpan min, out TimeSpan max)
        {
            object minVal = owner.GetMinValue(ownerContext);
            object maxVal = owner.GetMaxValue(ownerContext);

            if (minVal is TimeSpan)
                min = (TimeSpan)minVal;
            else if (minVal is FormattedTimeSpan)
            {
                FormattedTimeSpan formattedTimeSpan = (FormattedTimeSpan)minVal;
                min = formattedTimeSpan.TimeSpan;
            }
            else if (minVal is TimeSpan?)
            {
                TimeSpan? t = (TimeSpan?)minVal;
                min = t.Value;
            }
            else
                min = TimeSpanEditor.MinValue;

            if (maxVal is TimeSpan)
                max = (TimeSpan)maxVal;
            else if (maxVal is FormattedTimeSpan)
            {
                FormattedTimeSpan formattedTimeSpan = (FormattedTimeSpan)maxVal;
                max = formattedTimeSpan.TimeSpan;
            }
            else if (maxVal is TimeSpan?)
            {
                TimeSpan? t = (TimeSpan?)maxVal;
                max = t.Value;
            }
            else
                max = TimeSpanEditor.MaxValue;
        }

        #region CreateFormatInfo
        internal TimeSpanFormatInfo CreateFormatInfo()
        {
            if (this.formatInfo == null)
                this.formatInfo = new TimeSpanFormatInfo();
            else
                this.formatInfo.Reset();

            return this.formatInfo;
        }
        #endregion //CreateFormatInfo

        #region Validate

        /// <summary>
        /// Test if a string is parseable by the TimeSpanEditor using the formatting within a TimeSpanFormatInfo object.
        /// </summary>
        /// <param name="text">The string to validate.</param>
        /// <param name="formatInfo">The TimeSpanFormatInfo containing all the information required to parse the supplied string.</param>
        /// <param name="minValue">The lowest acceptable value for the input text.</param>
        /// <param name="maxValue">The highest acceptable value for the input text.</param>
        /// <param name="allowNull">Whether the editor allows null values - i.e. the editor's IsNullASupportedValue property.</param>
        /// <param name="errorMessage">Populated with a descriptive error message in cases where Validate returns 
        /// an element other than TimeSpanEditorInvalidValueReason.None.</param>
        /// <returns>Returns a TimeSpanEditorInvalidValueReason indicating if the supplied text was parseable by the TimeSpanEditor or not. In cases where 
        /// the return value is not TimeSpanEditorInvalidValueReason.None, the errorMessage param is populated with a descriptive error message.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public static TimeSpanEditorInvalidValueReason Validate(string text, TimeSpanFormatInfo formatInfo, TimeSpan minValue, TimeSpan maxValue, bool allowNull, out string errorMessage)
        {
            errorMessage = null;

            // Assume it's fine unless we find out otherwise.
            TimeSpanEditorInvalidValueReason returnValue = TimeSpanEditorInvalidValueReason.None;

            if (string.IsNullOrEmpty(text))
            {
                if (allowNull)
                {
                    return returnValue;
                }
                else
                {
                    errorMessage = SR.GetString("TimeSpanEditor_InvalidValue_ValueIsNull");
                    return TimeSpanEditorInvalidValueReason.ValueIsNull;
                }
            }

            TimeSpanFormat format = TimeSpanFormat.Standard;
            TimeSpan parsedValue = (string.IsNullOrEmpty(text)) ? TimeSpan.Zero : TimeSpanEditor.Parse(text, formatInfo, out format);

            // Parse returned TimeSpan.MinValue, which means the value could not be parsed.
            if (parsedValue == TimeSpan.MinValue)
            {
                returnValue = TimeSpanEditorInvalidValueReason.CouldNotParse;
                errorMessage = SR.GetString("TimeSpanEditor_InvalidValue_CouldNotParse", text);
                return returnValue;
            }

            TimeSpan fixedValue = parsedValue;

            string formattedMaxValue = null, formattedMinValue = null;

            if (!VerifyMinMax(ref fixedValue, minValue, maxValue))
            {
                formattedMinValue = TimeSpanEditor.Format(fixedValue, format, formatInfo);
                formattedMaxValue = TimeSpanEditor.Format(parsedValue, format, formatInfo);

                if (parsedValue < minValue)
                {
                    returnValue = TimeSpanEditorInvalidValueReason.LessThanMin;
                    errorMessage = SR.GetString("TimeSpanEditor_InvalidValue_LessThanMin", formattedMaxValue, formattedMinValue);
                }
                else
                {
                    returnValue = TimeSpanEditorInvalidValueReason.GreaterThanMax;
                    errorMessage = SR.GetString("TimeSpanEditor_InvalidValue_GreaterThanMax", formattedMaxValue, formattedMinValue);
                }
            }

            return returnValue;
        }
        #endregion //Validate

        #region SetValue
        internal void SetValue(EmbeddableEditorOwnerBase owner, object ownerContext, TimeSpan timeSpan, TimeSpanFormat format, bool setEditorContext)
        {
            FormattedTimeSpan formattedValue = new FormattedTimeSpan(timeSpan, format);

            if (setEditorContext)
            {
                owner.SetEditorContext(ownerContext, formattedValue.Format);
                this.Value = formattedValue.TimeSpan;
            }
            else
                this.Value = formattedValue;

            this.lastValue = formattedValue;
        }
        #endregion //SetValue

        #region OnSubObjectPropChanged
        /// <summary>
        /// Called when a sub property changes
        /// </summary>
        /// <param name="propChange">Propchange info</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            if (propChange.Source == this.ButtonsRight || propChange.Source == this.ButtonsLeft)
                this.BumpEditorButtonsVersion();

            base.OnSubObjectPropChanged(propChange);
        }
        #endregion // OnSubObjectPropChanged

		#region Parse
		/// <summary>
		/// Converts a time span string into a System.TimeSpan.
		/// </summary>
		/// <param name="value">Input value.</param>
		/// <returns>System.TimeSpan.</returns>
		public static TimeSpan Parse(string value)
		{
            TimeSpanFormat format = TimeSpanFormat.Standard;
			return Parse(value, TimeSpanDaysPerWeek.Seven, SR.GetString("TimeSpanEditor_WeekDisplayStringSingular"), SR.GetString("TimeSpanEditor_DayDisplayStringSingular"), SR.GetString("TimeSpanEditor_HourDisplayStringSingular"), SR.GetString("TimeSpanEditor_MinuteDisplayStringSingular"), out format);
		}

		/// <summary>
		/// Converts a time span string into a System.TimeSpan.
		/// </summary>
		/// <param name="value">Input value.</param>
		/// <param name="formatInfo">Format information not specific to a single value.</param>
		/// <returns>System.TimeSpan.</returns>
        public static TimeSpan Parse(string value, TimeSpanFormatInfo formatInfo)
		{
            TimeSpanFormat format = TimeSpanFormat.Standard;
            return Parse(value, formatInfo, out format);
		}

        /// <summary>
        /// Converts a time span string into a System.TimeSpan.
        /// </summary>
        /// <param name="value">Input value.</param>
        /// <param name="formatInfo">Format information not specific to a single value.</param>
        /// <param name="format">The Format that the TimeSpan was parsed into.</param>
        /// <returns>System.TimeSpan.</returns>
        public static TimeSpan Parse(string value, TimeSpanFormatInfo formatInfo, out TimeSpanFormat format)
        {
            // NullReferenceException checks
            if (formatInfo == null)
                throw new ArgumentNullException("formatInfo");

            return TimeSpanEditor.Parse(value, formatInfo.DaysPerWeek, formatInfo.WeekDisplayStringSingular, formatInfo.DayDisplayStringSingular, formatInfo.HourDisplayStringSingular, formatInfo.MinuteDisplayStringSingular, out format);
        }

		/// <summary>
		/// Converts a time span string into a System.TimeSpan.
		/// </summary>
		/// <param name="value">Input value.</param>
		/// <param name="daysPerWeek">Enum value indicating how many days should be considered a 'week'.</param>
		/// <param name="weekDisplayString">String used to represent a week in the input value.</param>
		/// <param name="dayDisplayString">String used to represent a day in the input value.</param>
		/// <param name="hourDisplayString">String used to represent an hour in the input value.</param>
		/// <param name="minuteDisplayString">String used to represent a minute in the input value.</param>
        /// <param name="format"></param>
		/// <returns>System.TimeSpan.</returns>
        private static TimeSpan Parse(string value, TimeSpanDaysPerWeek daysPerWeek, string weekDisplayString, string dayDisplayString, string hourDisplayString, string minuteDisplayString, out TimeSpanFormat format)
        {
            format = TimeSpanFormat.Standard;

            TimeSpan returnValue = TimeSpan.Zero;

            if (string.IsNullOrEmpty(value))
                return TimeSpan.MinValue;

            // If the value's a negative value whose NumberFormat.NegativeSign is different from the value's culture
            // bad things happen later on.  For now, we'll just return TimeSpan.MinValue until a more elegant
            // solution comes along.
            if (value.Contains(CultureInfo.CurrentCulture.NumberFormat.NegativeSign))
                return TimeSpan.MinValue;

            if (daysPerWeek == TimeSpanDaysPerWeek._Undefined)
                daysPerWeek = TimeSpanDaysPerWeek.Seven;

            double d = 0;

            // If a double can be parsed out, that means the value is specifically in Days (the only time this would happen
            // is in Days, since Weeks has a 'w' in it as well).
            if (Double.TryParse(value, out d))
            {
                if (d < 0 || Double.IsNaN(d))
                    return TimeSpan.MinValue;
                if (d > TimeSpanEditor.MaxValue.Days)
                    return TimeSpan.MinValue;

                d = Math.Round(d, DecimalPlaces);

                format = TimeSpanFormat.Days;

                if (d != 0d)
                    return TimeSpan.FromDays(d);
                else
                    return TimeSpan.Zero;
            }

            // If a TimeSpan can be parsed straight out, it means the value is in the standard format.
            TimeSpan standard;
            if (TimeSpan.TryParse(value, out standard))
            {
                return standard;
            }

            // We're about to use RegEx to see if we can determine the value.  If something craps out,
            // let's just return a TimeSpan.MinValue
            try
            {
                string regExTimeSpanSelector = @"[0-9]*\.?[0-9]+";
                string regExWeek = string.Format("{0}({1}| {1})", regExTimeSpanSelector, weekDisplayString.Substring(0, 1));
                string regExDay = string.Format("{0}({1}| {1})", regExTimeSpanSelector, dayDisplayString.Substring(0, 1));
                string regExHour = string.Format("{0}({1}| {1})", regExTimeSpanSelector, hourDisplayString.Substring(0, 1));
                string regExMinute = string.Format("{0}({1}| {1})", regExTimeSpanSelector, minuteDisplayString.Substring(0, 1));

                Match dayMatch = null, hourMatch = null, weekMatch = null, minuteMatch = null;

                // We're searching this way.. we don't want to just do one search on the input string because 0.07305555e4 could just
                // as easily be searching for 0.07305555 FOURs, or 0.07305555 DAYS.  Instead, we're searching by pieces. 
                // Try to locate a day  - "0.07305555e4 Days".  
                dayMatch = Regex.Match(value, regExDay, RegexOptions.IgnoreCase);

                // If the day isn't found, try to locate an hour - "0.07305555e4 Hours".
                if (dayMatch == null || !dayMatch.Success)
                    hourMatch = Regex.Match(value, regExHour, RegexOptions.IgnoreCase);

                // If the hour isn't found, try to locate a week - "0.07305555e4 Weeks".
                if (dayMatch == null || !dayMatch.Success)
                    if (hourMatch == null || !hourMatch.Success)
                        weekMatch = Regex.Match(value, regExWeek, RegexOptions.IgnoreCase);

                // If the week isn't found, try to locate a minute - "0.07305555e4 Minutes".
                if (dayMatch == null || !dayMatch.Success)
                    if (hourMatch == null || !hourMatch.Success)
                        if (weekMatch == null || !weekMatch.Success)
                            minuteMatch = Regex.Match(value, regExMinute, RegexOptions.IgnoreCase);

                // If we still don't have a winner (couldn't locate any of the TimeSpan drill-offs), just return minimum value.
                if ((dayMatch == null || !dayMatch.Success) &&
                    (hourMatch == null || !hourMatch.Success) &&
                    (weekMatch == null || !weekMatch.Success) &&
                    (minuteMatch == null || !minuteMatch.Success))
                    return TimeSpan.MinValue;

                // At this point, we've got some kind of value - 9999Days, 8888Hours, etc - and we have to parse the value out
                // so we can do some calculating.
                string dayValue = (dayMatch != null && dayMatch.Success) ? Regex.Match(dayMatch.Value, regExTimeSpanSelector).Value : string.Empty;
                string hourValue = (hourMatch != null && hourMatch.Success) ? Regex.Match(hourMatch.Value, regExTimeSpanSelector).Value : string.Empty;
                string weekValue = (weekMatch != null && weekMatch.Success) ? Regex.Match(weekMatch.Value, regExTimeSpanSelector).Value : string.Empty;
                string minuteValue = (minuteMatch != null && minuteMatch.Success) ? Regex.Match(minuteMatch.Value, regExTimeSpanSelector).Value : string.Empty;

                double result = 0;

                // Try to parse the value into a double. By now, it must be parsable but just to be safe we'll check.
                if (!string.IsNullOrEmpty(dayValue))
                {
                    if (!Double.TryParse(dayValue, out result))
                        return TimeSpan.MinValue;

                    format = TimeSpanFormat.Days;
                }
                else if (!string.IsNullOrEmpty(hourValue))
                {
                    if (!Double.TryParse(hourValue, out result))
                        return TimeSpan.MinValue;

                    format = TimeSpanFormat.Hours;
                }
                else if (!string.IsNullOrEmpty(weekValue))
                {
                    if (!Double.TryParse(weekValue, out result))
                        return TimeSpan.MinValue;

                    format = TimeSpanFormat.Weeks;
                }
                else if (!string.IsNullOrEmpty(minuteValue))
                {
                    if (!Double.TryParse(minuteValue, out result))
                        return TimeSpan.MinValue;

                    format = TimeSpanFormat.Minutes;
                }
                else
                {
                    return TimeSpan.MinValue;
                }

                // If the time passed in was like, '0 Days 0 Hours 0 Minutes'.. we can just return Zero now and perform no other calculations.
                if (result == 0)
                    return TimeSpan.Zero;

                switch (format)
                {
                    // We should truncate the minutes. Doesn't make sense to me that if
                    // you were typing "45.9 min" we would give you a result of "46 minutes".
                    // Instead we should truncate it.
                    //
                    case TimeSpanFormat.Minutes:
                        returnValue = TimeSpan.FromMinutes(Math.Floor(result));
                        break;

                    case TimeSpanFormat.Hours:
                        returnValue = TimeSpan.FromHours(result);
                        break;

                    case TimeSpanFormat.Days:
                    case TimeSpanFormat.Weeks:
                        {
                            if (format == TimeSpanFormat.Weeks)
                                result = result * (int)daysPerWeek;

                            returnValue = TimeSpan.FromDays(result);

                            break;
                        }
                }

                // If we exceed this, we'll get a DateTime overflow when calling ConvertToXXX.
                if (returnValue > DateTime.MaxValue.Subtract(System.DateTime.MinValue))
                    return TimeSpan.MinValue;
            }
            catch
            {
                return TimeSpan.MinValue;
            }

            return returnValue;
        }
        #endregion Parse

        #region Format

        /// <summary>
		/// Converts a System.TimeSpan into the human-readable string representation for it, using the specified TimeSpanFormat for string conversion.
		/// </summary>
		/// <param name="value">The time span being formatted.</param>
		/// <param name="format">The format being applied to the string.</param>
		/// <returns></returns>
		public static string Format(TimeSpan value, TimeSpanFormat format)
		{
            return Format(value, format, TimeSpanDaysPerWeek.Seven, SR.GetString("TimeSpanEditor_WeekDisplayStringSingular"), SR.GetString("TimeSpanEditor_WeekDisplayStringPlural"),
																SR.GetString("TimeSpanEditor_DayDisplayStringSingular"), SR.GetString("TimeSpanEditor_DayDisplayStringPlural"),
																SR.GetString("TimeSpanEditor_HourDisplayStringSingular"), SR.GetString("TimeSpanEditor_HourDisplayStringPlural"),
																SR.GetString("TimeSpanEditor_MinuteDisplayStringSingular"), SR.GetString("TimeSpanEditor_MinuteDisplayStringPlural"));
		}
		
        /// <summary>
		/// Converts a System.TimeSpan into the human-readable string representation for it, using the specified TimeSpanFormat for string conversion, and TimeSpanFormatInfo for extra fromatting data.
		/// </summary>
		/// <param name="value">The time span being formatted.</param>
		/// <param name="format">The format being applied to the string.</param>
		/// <param name="formatInfo">The additional format information applied to the string.</param>
		/// <returns></returns>
        public static string Format(TimeSpan value, TimeSpanFormat format, TimeSpanFormatInfo formatInfo)
		{
            // NullReferenceException checks
			if (formatInfo == null)
				throw new ArgumentNullException("formatInfo");

			return Format(value, format, formatInfo.DaysPerWeek, formatInfo.WeekDisplayStringSingular, formatInfo.WeekDisplayStringPlural, formatInfo.DayDisplayStringSingular, formatInfo.DayDisplayStringPlural,
																	formatInfo.HourDisplayStringSingular, formatInfo.HourDisplayStringPlural, formatInfo.MinuteDisplayStringSingular, formatInfo.MinuteDisplayStringPlural);
		}

		internal static string Format(TimeSpan value, TimeSpanFormat format, TimeSpanDaysPerWeek daysPerWeek, string weekDisplayStringSingular, string weekDisplayStringPlural,
																			string dayDisplayStringSingular, string dayDisplayStringPlural,
																			string hourDisplayStringSingular, string hourDisplayStringPlural, 
																			string minuteDisplayStringSingular, string minuteDisplayStringPlural)
        {
            if (value < TimeSpan.Zero)
                value = TimeSpan.Zero;

            if (daysPerWeek == TimeSpanDaysPerWeek._Undefined)
                daysPerWeek = TimeSpanDaysPerWeek.Seven;

            double d = 0;

            string weekString = string.Empty;
            switch (format)
			{
				case TimeSpanFormat.Standard:
					return value.ToString();

                case TimeSpanFormat.Minutes:
                    d = (int)value.TotalMinutes;
                    weekString = (d == 1) ? minuteDisplayStringSingular : minuteDisplayStringPlural;
				    break;
                
				case TimeSpanFormat.Hours:
                    d = value.TotalHours;
                    weekString = (d == 1) ? hourDisplayStringSingular : hourDisplayStringPlural;
				    break;
                
				case TimeSpanFormat.Weeks:
                    d = value.TotalDays / (int)daysPerWeek;
                    weekString = (d == 1) ? weekDisplayStringSingular : weekDisplayStringPlural;
					break;

                default:
                    d = value.TotalDays;
                    weekString = (d == 1) ? dayDisplayStringSingular : dayDisplayStringPlural;
                    break;
			}

            string ret = string.Format("{0} {1}", d.ToString(FractionalFormat), weekString);
            return ret.Trim();
		}

		/// <summary>
		/// The format string used to present fractional values.
		/// </summary>
		public const string FractionalFormat = "0.##";
        #endregion //Format

        #region TimeSpanEditorDefaultOwner internal class

        internal class TimeSpanEditorDefaultOwner : DefaultEditorOwner
        {
            private TimeSpanFormatInfo timeSpanFormatInfo = null;
            private Dictionary<object, TimeSpanFormat> editorContextDictionary = null;

            internal TimeSpanEditorDefaultOwner(TimeSpanFormatInfo timeSpanFormatInfo)
            {
                if (timeSpanFormatInfo == null)
                    throw new ArgumentNullException("timeSpanFormatInfo");

                this.timeSpanFormatInfo = timeSpanFormatInfo;
            }

            public override bool GetExtendedInfo(object ownerContext, ref object info)
            {
                if (info is TimeSpanFormatInfo)
                {
                    TimeSpanFormatInfo formatInfo = info as TimeSpanFormatInfo;

                    formatInfo.InitializeFrom(this.timeSpanFormatInfo);
                    return true;
                }

                return base.GetExtendedInfo(ownerContext, ref info);
            }

            public override object GetEditorContext(object ownerContext)
            {
                // Returns the last format stored for the owner context. Since we're returning the
                // format used for displaying the value, we need to make sure to return a valid value.
                //
                TimeSpanFormat format = TimeSpanFormat.Days;

                if (ownerContext != null && this.editorContextDictionary != null)
                    this.editorContextDictionary.TryGetValue(ownerContext, out format);

                return format;
            }

            public override void SetEditorContext(object ownerContext, object editorContext)
            {
                if (editorContext is TimeSpanFormat)
                {
                    if (this.editorContextDictionary == null)
                        this.editorContextDictionary = new Dictionary<object, TimeSpanFormat>();

                    if (this.editorContextDictionary.ContainsKey(ownerContext))
                        this.editorContextDictionary.Remove(ownerContext);

                    this.editorContextDictionary.Add(ownerContext, (TimeSpanFormat)editorContext);
                }
            }
        }
        #endregion // TimeSpanEditorDefaultOwner class

        #region TimeSpanEditorButtons Class

        private class TimeSpanEditorButtons : EditorButtonsCollection
        {
            private TimeSpanEditor timeSpanEditor;
            private ArrayList list;
            private int buttonsVersion = int.MinValue;
            private ButtonAlignment buttonAlignment;

            #region Constructor

            /// <summary>
            /// Initializes a new instance of TimeSpanEditor.TimeSpanEditorButtons
            /// </summary>
            /// <param name="timeSpanEditor"></param>
            internal TimeSpanEditorButtons(TimeSpanEditor timeSpanEditor, ButtonAlignment buttonAlignment)
            {
                this.timeSpanEditor = timeSpanEditor;
                this.buttonAlignment = buttonAlignment;
            }
            #endregion // Constructor

            #region List

            /// <summary>
            /// Returns the ArrayList used to implement the associated <see cref="ObjectCollectionBase"/>
            /// </summary>
            protected override ArrayList List
            {
                get
                {
                    this.VerifyList();
                    return this.list;
                }
            }

            #endregion // List

            private bool IsDirty
            {
                get
                {
                    return this.buttonsVersion != this.timeSpanEditor.editorButtonsVersion;
                }
            }

            #region VerifyList

            private void VerifyList()
            {
                if (!this.IsDirty)
                    return;

                EditorButtonsCollection buttons;

                if (this.buttonAlignment == ButtonAlignment.Left)
                    buttons = this.timeSpanEditor.ButtonsLeft;
                else
                    buttons = this.timeSpanEditor.ButtonsRight;

                // Get the Regular Buttons collection
                if (null == this.list)
                    this.list = new ArrayList(buttons.Count);

                this.list.Clear();
                this.list.AddRange(buttons);

                // SPIN BUTTON
                // If the SpinButton is visible, and this SpinButtonAlignment set to this controls' Left or Right,
                // insert into the regular buttons.
                if (this.timeSpanEditor.SpinButtonVisible && this.buttonAlignment == this.timeSpanEditor.SpinButtonAlignment)
                {
                    this.timeSpanEditor.spinButton.InitializeEditor(this.timeSpanEditor);

                    if (this.buttonAlignment == Infragistics.Win.ButtonAlignment.Right)
                        this.list.Add(this.timeSpanEditor.spinButton);
                    else
                        this.list.Insert(0, this.timeSpanEditor.spinButton);
                }

                this.buttonsVersion = this.timeSpanEditor.editorButtonsVersion;
            }
            #endregion // VerifyList
        }
        #endregion // TimeSpanEditorButtons Class

        #region BumpEditorButtonsVersion

        private void BumpEditorButtonsVersion()
        {
            unchecked
            {
                this.editorButtonsVersion++;
            }
        }
        #endregion // BumpEditorButtonsVersion

        #region ButtonsRightInternal
        internal override EditorButtonsCollection ButtonsRightInternal
        {
            get
            {
                if (null == this.buttonsRightInternal)
                    this.buttonsRightInternal = new TimeSpanEditorButtons(this, ButtonAlignment.Right);

                return this.buttonsRightInternal;
            }
        }
        #endregion // ButtonsRightInternal

        #region ButtonsLeftInternal
        internal override EditorButtonsCollection ButtonsLeftInternal
        {
            get
            {
                if (null == this.buttonsLeftInternal)
                    this.buttonsLeftInternal = new TimeSpanEditorButtons(this, ButtonAlignment.Left);

                return this.buttonsLeftInternal;
            }
        }
        #endregion // ButtonsLeftInternal
    }
}
