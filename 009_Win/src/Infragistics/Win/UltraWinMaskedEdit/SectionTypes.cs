/*
 * Provides the editable sections for the year, hour, minute, second, AM/PM and fractional parts of
 * masked date, time and number input. The year, hour, minute and second sections are two- or
 * four-digit number sections. Each one pads the text it is given, checks typed values against its
 * range, and spins between limits taken from the owner's minimum and maximum DateTime. The AM/PM
 * section builds one character slot per letter of the longer designator and accepts only
 * characters found at the same position in either designator. FractionPart keeps its digits
 * left-aligned, refuses input that would push a non-zero digit off the end, and converts between
 * its digits and a double in the range 0 to 1. Each section clones itself in the same order:
 * construct, copy state, then attach to the new sections collection.
 */
#region Using directives

using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
 
using System.Globalization;


#endregion // Using directives

namespace Infragistics.Win.UltraWinMaskedEdit
{
	#region YearSection

	/// <summary>
	/// An instance of this type of section is used for the year display in the <see cref="DateMask"/>.
	/// </summary>
	public sealed partial class YearSection : NumberSection
	{
		/// <summary>
		/// Selects how GetYear expands the typed value and whether ValidateSection rewrites the
		/// text as a full four-digit year; InternalClone passes it to the new section's constructor
		/// so the copy keeps the same width.
		/// </summary>
		private bool isFourDigits;  // indicates if the year section is an 2 digit year or 4 digit year

		/// <summary>
		/// For a two-digit section the value always goes through EditorWithMask.ConvertToFourYear.
		/// For a four-digit section it is converted only when the first two slots are empty, so a
		/// full "1999" is returned as 1999, while "24" typed into the last two slots gives ToInt 24
		/// before conversion.
		/// </summary>
		internal int GetYear()
		{
			int year = this.ToInt();
			if ( this.isFourDigits )
			{
				// If the first two chars of a 4 digit year are empty then convert
				// the year portion since EditorWithMask.ConvertToFourYear may
				// return a year that does not exist
				if (this.DisplayChars[0].Char == '\0' && this.DisplayChars[1].Char == '\0')
				{
					year = EditorWithMask.ConvertToFourYear(year);
				}
			}
			else
				year = EditorWithMask.ConvertToFourYear(year);
			
			return year;
		}

        #region ValidateSection

        /// <summary>
		/// Checks if the section is valid.
		/// </summary>
		/// <param name="contentModificationsAllowed">Indicates if the section's content can be modified.</param>
		/// <returns>True if the section passed validation, false if the section failed validation.</returns>
		public override bool ValidateSection(bool contentModificationsAllowed)
		{
			// The base check is always run with modifications disabled, so only the four-digit
			// rewrite below can change the content here.
			if (! base.ValidateSection(false))
				return false;
			if (contentModificationsAllowed)
			{
				// Any failure in GetYear or SetText is swallowed, so the section still counts as
				// valid and keeps its text unchanged.
				try
				{
					if ( isFourDigits )
					{
						int yr = this.GetYear();
						// Writes the expanded year back zero-padded to four digits, so a year
						// entered as two digits is shown in full once validated.
						this.SetText(NumberSection.PadNumber(yr, 4) );
					}
				}
				catch (System.Exception ) 
				{
				}
			}
			return true;
		}

        #endregion ValidateSection

        #region Spin

		/// <summary>
		/// Empty or non-numeric text is replaced by the current year and counts as a successful
		/// spin, with no step. Otherwise the limits start at MinValue and MaxValue and are narrowed
		/// to the years of the owner's minimum and maximum when those are DateTime values. A limit
		/// spin jumps straight to a bound; a normal spin steps GetYear by one. The five-argument
		/// base Spin overload then applies the new value within those limits.
		/// </summary>
		internal override bool Spin( bool up, bool setLimit )
		{
			string strValue = this.GetText(MaskMode.Raw);

			if (   strValue == null
				|| strValue.Length == 0
				|| ! IsInt(strValue)
				 )
			{
				// If setting the current year throws, control falls through to the normal spin
				// path below.
				try
				{
					SetText(DateTime.Now.Year.ToString());
					return true;
				}
				catch (System.Exception ) 
				{
				}
			}

			decimal minVal = MinValue;
			decimal maxVal = MaxValue;

			// Only an owner value that is already a DateTime narrows the range; it is not passed
			// through ValueToDataValue here as it is in the time sections.
			object val = this.MaskInfo.Owner.GetMinValue(this.MaskInfo.OwnerContext);

			if (val != null)
			{
				try
				{
					if (val is System.DateTime)
					{
						DateTime dt = (DateTime)val;
						minVal = dt.Year;
					}
				}
				catch (System.Exception ) { }
			}
			
			val = this.MaskInfo.Owner.GetMaxValue(this.MaskInfo.OwnerContext);
			
			if (val != null)
			{
				try
				{
					if (val is System.DateTime)
					{
						DateTime dt = (DateTime)val;
						maxVal = dt.Year;
					}
				}
				catch (System.Exception ) { }
			}
			
			decimal newVal;
			
			if ( setLimit )
			{
				if ( up )
					newVal = maxVal;
				else
					newVal = minVal;
			}
			else
			{
				// If GetYear throws, the spin falls back to the bound in the spin direction
				// instead of stepping.
				try
				{
					newVal = GetYear();
					
					if ( up )
						newVal ++;
					else
						newVal --;
				}
				catch
				{
					if ( up )
						newVal = maxVal;
					else
						newVal = minVal;
				}

			}

            return Spin(up, setLimit, newVal, minVal, maxVal);
		}

        #endregion Spin
		
        #region SetText

        /// <summary>
		/// Sets the text for this object.
		/// </summary>
		/// <param name="text"></param>
		public override void SetText(string text)
		{
			// Left-pads non-empty text with '0' up to NumberOfDigits, so "7" becomes "0007" in a
			// four-digit section; null or empty text is passed to the base unchanged.
			base.SetText(string.IsNullOrEmpty(text) ? text : text.PadLeft(this.NumberOfDigits, '0'));
		}

        #endregion SetText

        #region InternalClone

        /// <summary>
        /// The new section is constructed with the same isFourDigits value, receives this section's
        /// state, and only then is attached to the target collection.
        /// </summary>
        internal override SectionBase InternalClone(SectionsCollection sections)
		{
			YearSection section = new YearSection(this.isFourDigits);
			
			InternalCopy( section );
			
			section.InitSectionsCollection(sections);
			return section;
		}

        #endregion InternalClone
	}

    #endregion YearSection

    #region HourSection

    /// <summary>
	/// An instance of this type of section is used for the hour portion of the <see cref="TimeMask"/>.
	/// </summary>
	public sealed class HourSection : NumberSection
	{
        #region Constructor

        /// <summary>
		/// Constructor.
		/// </summary>
		public HourSection() : base(2)
		{
			// A MaxValue above 12 makes CanInsertCharAt use 24-hour digit rules; a MaxValue of 12
			// or less switches it to 12-hour rules.
			this.MinValue = 0;
			this.MaxValue = 23;
		}

        #endregion Constructor

        #region ValidateString

        /// <summary>
		/// Determines if the string in the specified section is valid.
		/// </summary>
		/// <param name="str">The string to validate.</param>
		/// <returns>True if the string is valid, false in invalid.</returns>
		public override bool ValidateString(ref string str)
		{
			// Removes pad and prompt characters first. NumberStyles.None then rejects signs,
			// whitespace and separators, and an empty string makes int.Parse throw, which returns
			// false.
			str = NumberSection.StripOutPadPromptCharacters(str, this);

			int val = -1;
			
			try
			{
				val = int.Parse(str, NumberStyles.None);
			}
			catch 
			{
				return false;
			}

			// On success the reference is rewritten without padding, so "07" comes back as "7".
			if ( val >= this.MinValue && val <= this.MaxValue )
			{
				str = val.ToString();
				return true;
			}

			return false;
		}

        #endregion ValidateString

        #region SetText

        /// <summary>
		/// Sets the text for this object.
		/// </summary>
		/// <param name="text"></param>
		public override void SetText(string text)
		{
			base.SetText(string.IsNullOrEmpty(text) ? text : text.PadLeft(this.NumberOfDigits, '0'));
		}

        #endregion SetText

        #region ValidateSection

        /// <summary>
		/// Checks if the section is valid.
		/// </summary>
		/// <param name="contentModificationsAllowed">Indicates if the section's content can be modified.</param>
		/// <returns>True if the section passed validation, false if the section failed validation.</returns>
		public override bool ValidateSection(bool contentModificationsAllowed)
		{
			// Unlike YearSection, this passes the caller's flag to the base. The digits must then
			// parse and fall inside MinValue..MaxValue.
			if (! base.ValidateSection(contentModificationsAllowed))
				return false;
			decimal val;
			if ( ! this.ParseToInt(out val) )
				return false;
			if ( val < this.MinValue || val > this.MaxValue )
				return false;
			
			return true;
		}

        #endregion ValidateSection

        #region CanInsertCharAt

        /// <summary>
        /// Checks the digit typed at either position against the digit already in position 1, so
        /// impossible hours are refused while typing instead of at validation.
        /// </summary>
        internal override bool CanInsertCharAt(int pos, char c)
		{
			if (! base.CanInsertCharAt(pos, c))
				return false;

			char secondChar = this.DisplayChars[1].Char;

            if (this.MaxValue > 12)  // a clock or time span
            {
                // In 24-hour mode, a second digit above '3' limits the first digit to '0' or '1':
                // "15" is allowed, "25" is not. Any non-empty second digit limits the first digit
                // to at most '2'.
                if (pos == 0)
                {
                    if ( secondChar > '3' && c > '1' )
                        return false;
                    
                    if ( secondChar != '\0' && c > '2' )
                        return false;
                }
                if (1 == pos)
                {
                    if ( secondChar > '2' )
                        return false;
                    if ( '2' == secondChar && c > '3' )
                        return false;
                }
            }
            else
            {
                if (pos == 0)
                {
                    // In 12-hour mode, a second digit above '2' forces the first digit to '0', so
                    // "05" is allowed and "15" is not. Any non-empty second digit limits the first
                    // digit to at most '1'.
                    if ( secondChar > '2' && c > '0' )
                        return false;
                    
                    if ( secondChar != '\0' && c > '1' )
                        return false;
                }
                if (1 == pos)
                {
                    if ( secondChar > '1' )
                        return false;
                    if ( '1' == secondChar && c > '2' )
                        return false;
                }
            }

            return true;
		}

        #endregion CanInsertCharAt

        #region InternalClone

        /// <summary>
        /// Creates a fresh section, copies state into it, then attaches it to the target
        /// collection.
        /// </summary>
        internal override SectionBase InternalClone(SectionsCollection sections)
		{
			HourSection section = new HourSection();

			InternalCopy( section );
			
			section.InitSectionsCollection(sections);
			return section;
		}

        #endregion InternalClone

        #region Spin

		/// <summary>
		/// Empty or non-numeric text is set to MinValue (0 pads to "00") and counts as a spin.
		/// Otherwise, the owner's minimum and maximum are converted with ValueToDataValue. Their
		/// hours become the limits only when both fall on the same calendar day. For example,
		/// bounds of 08:30 and 17:00 on one day restrict spinning to 8..17, while bounds on
		/// different days leave 0..23.
		/// </summary>
		internal override bool Spin( bool up, bool setLimit )
		{
			string strValue = this.GetText(MaskMode.Raw);

			if (   strValue == null
				|| strValue.Length == 0
				|| ! IsInt(strValue)
				 )
			{
				try
				{
					SetText(this.MinValue.ToString());
					return true;
				}
				catch (System.Exception ) 
				{
				}
			}
			decimal minVal = this.MinValue;
			decimal maxVal = this.MaxValue;
			decimal newMin = minVal;
			decimal newMax = maxVal;

			// These defaults differ between minimum and maximum, so the same-day test below fails
			// and the full range is used unless both owner bounds are DateTime values.
			int minMonth	= 1;
			int maxMonth	= 12;
			int minYear		= 0;
			int maxYear		= 9999;
			int minDay		= 1;
			int maxDay		= 31;

			object val = this.MaskInfo.Owner.GetMinValue(this.MaskInfo.OwnerContext);
				
			// The owner's value is converted to its data form before testing for DateTime.
			val = this.MaskInfo.MaskEditor.ValueToDataValue(val, this.MaskInfo.Owner, this.MaskInfo.OwnerContext );

			if (val != null && val is DateTime)
			{
				DateTime dt = (DateTime)val;
				newMin = dt.Hour;
				minDay = dt.Day;
				minMonth= dt.Month;
				minYear = dt.Year;
			}

            val = this.MaskInfo.Owner.GetMaxValue(this.MaskInfo.OwnerContext);
            val = this.MaskInfo.MaskEditor.ValueToDataValue(val, this.MaskInfo.Owner, this.MaskInfo.OwnerContext);

            if (val != null && val is DateTime)
            {
                DateTime dt = (DateTime)val;
                newMax = dt.Hour;
                maxDay = dt.Day;
                maxMonth= dt.Month;
                maxYear = dt.Year;
            }

			// The four-argument base Spin overload is used here, with the chosen pair of limits.
			if (    minMonth == maxMonth
				 && minYear == maxYear
				 && minDay == maxDay
				)
				return Spin(up, setLimit, newMin, newMax);
			else
				return Spin(up, setLimit, minVal, maxVal);
		}

        #endregion Spin
    }

    #endregion HourSection

    #region AMPMSection

    /// <summary>
	/// An instance of this type of section is used for the AM/PM display
	/// portion of the <see cref="TimeMask"/>.
	/// </summary>
	public sealed class AMPMSection : DisplayCharsEditSection
	{
		/// <summary>
		/// The designator strings; their character positions drive MatchChar, and the longer one
		/// fixes the number of slots.
		/// </summary>
		private string amValue;
		private string pmValue;

        #region Constructor

        /// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="amValue">The string that represents AM.</param>
		/// <param name="pmValue">The string that represents PM.</param>
		internal AMPMSection(string amValue, string pmValue)
			: base()
		{
			// Both designators must be non-null because CreateDisplayChars and MatchChar read
			// their lengths and characters.
			if (amValue == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_85"), SR.GetString("LE_ArgumentNullException_86"));
			if (pmValue == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_87"), SR.GetString("LE_ArgumentNullException_88"));

			this.amValue = amValue;
			this.pmValue = pmValue;

			// Builds the slots immediately so the section has its full width before any text is
			// set.
			CreateDisplayChars();
		}

        #endregion Constructor

        #region AMValue (Internal)

        internal string AMValue
		{
			get { return this.amValue; }
		}

        #endregion AMValue (Internal)

        #region PMValue (Internal)

        internal string PMValue
		{
			get { return this.pmValue; }
		}

        #endregion PMValue (Internal)	

        #region SupportsSpinning (Internal)

        internal override bool SupportsSpinning
        {
            get { return true; }
        }

        #endregion SupportsSpinning (Internal)

        #region CanSpin

        /// <summary>
        /// Spinning always succeeds because Spin only toggles between the two designators.
        /// </summary>
        internal override bool CanSpin(bool up)
		{
			return true;
		}

        #endregion CanSpin

        #region Spin

        internal override bool Spin( bool up, bool setLimit)
		{
			this.ToggleAMPM();
			return true;
		}

        #endregion Spin

        #region ToggleAMPM

        /// <summary>
        /// The comparison ignores case under the current culture. AM becomes PM and PM becomes AM;
        /// anything else, including empty or partial text, becomes AM.
        /// </summary>
        internal void ToggleAMPM()
		{
			string str= this.GetText(MaskMode.Raw);
			if ( string.Compare(str, this.amValue, true, CultureInfo.CurrentCulture) == 0 )
				this.SetText(this.pmValue);
			else if ( string.Compare(str, this.pmValue, true, CultureInfo.CurrentCulture) == 0 ) 
				this.SetText(this.amValue);
			else
				this.SetText(this.amValue);

		}

        #endregion ToggleAMPM

        #region IsInputFull

        /// <summary>
        /// Full only when the raw text equals one designator, ignoring case; a partial "A" is not
        /// full.
        /// </summary>
        internal override bool IsInputFull()
		{
			string str= this.GetText(MaskMode.Raw);
			if ( 
				string.Compare(this.amValue, str, true, CultureInfo.CurrentCulture) == 0 ||
				string.Compare(this.pmValue, str, true, CultureInfo.CurrentCulture) == 0 )
				return true;
			return false;
		}

        #endregion IsInputFull

        #region CreateDisplayChars

        /// <summary>
        /// Adds one slot per character of the longer designator, so "AM"/"PM" gives two slots and
        /// "a"/"p.m." gives four.
        /// </summary>
        private void CreateDisplayChars()
		{
			int count = Math.Max(this.amValue.Length, this.pmValue.Length);
			for (int i=0; i < count; i++ )
				this.DisplayChars.Add(new CustomDisplayChar(this));
		}

        #endregion CreateDisplayChars

        #region InternalClone

        internal override SectionBase InternalClone(SectionsCollection sections)
		{
			AMPMSection section = new AMPMSection(amValue, pmValue);

			InternalCopy( section );
			
			section.InitSectionsCollection(sections);
			return section;
		}

        #endregion InternalClone

        #region ValidateSection

        /// <summary>
		/// Checks if the section is valid.
		/// </summary>
		/// <param name="contentModificationsAllowed">Indicates if the section's content can be modified.</param>
		/// <returns>True if the section passed validation, false if the section failed validation.</returns>
		public override bool ValidateSection(bool contentModificationsAllowed)
		{
			// When modification is allowed, non-empty typed characters are joined and lowercased.
			// If they are a prefix of exactly one designator, that designator is written in full:
			// "a" with AM/PM becomes "AM". Text that matches both designators or neither is left
			// as it is. The method returns true whether or not anything changed.
			if (! base.ValidateSection(contentModificationsAllowed))
				return false;
			if ( contentModificationsAllowed )
			{
				StringBuilder value = new StringBuilder();
				for (int i = 0, count = DisplayChars.Count; i < count; i++)
				{
					DisplayCharBase dc = DisplayChars[ i ];
					if (null != dc)
					{
						char ch = dc.Char;
						if (false == DisplayCharBase.IsCharEmpty(ch))
							value.Append(ch);
					}
				}

				string text = value.ToString();

				if(text.Length > 0)
				{
					text = text.ToLower(CultureInfo.CurrentCulture);
					bool match1 = this.AMValue.ToLower(CultureInfo.CurrentCulture).StartsWith(text);
					bool match2 = this.PMValue.ToLower(CultureInfo.CurrentCulture).StartsWith(text);

					if(match1 && !match2)
						SetText(this.AMValue);
					else if(match2 && !match1)
						SetText(this.PMValue);
				}
			}
			
			return true;
		}

        #endregion ValidateSection

        #region CustomDisplayChar Class

        /// <summary>
        /// A slot that accepts only characters found at its own index in one of the owning
        /// section's designators.
        /// </summary>
        private sealed class CustomDisplayChar : DisplayCharBase
		{
			/// <summary>
			/// Holds the last accepted character; the Char getter re-checks it on every read.
			/// </summary>
			char inputChar;

            #region Constructor
            
            internal CustomDisplayChar(AMPMSection section)
				: base(section)
			{
				if (section == null)
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_90"), SR.GetString("LE_ArgumentNullException_89"));
				
				// The slot is always included in the section's text.
				this.IncludeMethod = DisplayCharIncludeMethod.Always;
			}

            #endregion Constructor
			
            #region IsEditable (Public)

            /// <summary>
			/// Indicates that the user can edit the display character.
			/// </summary>
			public override bool IsEditable
			{
				get { return true; }
			}

            #endregion IsEditable (Public)

            #region MatchChar (Public)

            /// <summary>
			/// Check if a character matches this display character.
			/// </summary>
			/// <param name="c"></param>
			/// <returns></returns>
			public override bool MatchChar(char c)
			{
				// A character matches when it equals, ignoring case, the character at this slot's
				// index in either designator. The length guards let a shorter designator drop out,
				// so with "a"/"p.m." only "p.m." can match at index 2. Past index 0, the
				// designator's preceding character is also tested against the previous slot.
				AMPMSection section = this.Section as AMPMSection;
				int index = this.Index;
				bool matchesAm = false;
				bool matchesPm = false;
				
				char ch = char.ToLower(c, CultureInfo.CurrentCulture);
				if ( (section.amValue.Length > index) &&
					 (char.ToLower(section.amValue[index], CultureInfo.CurrentCulture) == ch) )
					matchesAm = true;
				if ( (section.pmValue.Length > index) &&
					(char.ToLower(section.pmValue[index], CultureInfo.CurrentCulture) == ch) )
					matchesPm = true;
				if (!(matchesAm || matchesPm))
					return false;

				if (index == 0)
					return true;

				DisplayCharBase prev = this.PrevDisplayChar;
				if ( matchesAm && prev.MatchChar(section.amValue[index - 1]) )
					return true;
				if (matchesPm && prev.MatchChar(section.pmValue[index - 1]))
					return true;

				return false;
			}

            #endregion MatchChar (Public)

            #region Char (Public)

            /// <summary>
			/// Gets or sets the input character.
			/// </summary>
			public override char Char
			{
				get
				{
					// Returns '\0' when the stored character no longer matches, so a stale
					// character reads as empty.
					if (!this.MatchChar(this.inputChar))
						return '\0';
					return this.inputChar;
				}
				set
				{
					// A non-matching value is stored as '\0'. A matching one is passed through
					// Filter before it is stored.
					char c = value;
					if (value != '\0' && !this.MatchChar(value) )
						c = '\0';
					if ( c != '\0' )
						c = Filter(c);
					if (c != this.inputChar )
						this.inputChar = c;

				}
			}

            #endregion Char (Public)

            #region InternalCopy

            /// <summary>
            /// The destination must be a CustomDisplayChar, because the cast throws otherwise; the
            /// typed character is copied after the base state.
            /// </summary>
            internal override void InternalCopy(DisplayCharBase dest)
			{
				base.InternalCopy(dest);
				CustomDisplayChar theDest = (CustomDisplayChar)dest;
				theDest.inputChar = this.inputChar;
			}

            #endregion InternalCopy

            #region InternalClone

            internal override DisplayCharBase InternalClone(SectionBase section)
			{
				// The section must be an AMPMSection, because the cast and the constructor's null
				// check both throw otherwise.
				CustomDisplayChar dc = new CustomDisplayChar((AMPMSection)section);
				InternalCopy( dc );
				return dc;
			}

            #endregion InternalClone
		}

        #endregion CustomDisplayChar Class	
	}

    #endregion AMPMSection

    #region MinuteSection

    /// <summary>
	/// An instance of this type of section is used by the minute portion of the <see cref="TimeMask"/>.
	/// </summary>
	public sealed class MinuteSection : NumberSection
	{
        #region Constructor

        /// <summary>
		/// Constructor.
		/// </summary>
		public MinuteSection() : base(2) 
		{
			// These bounds only limit Spin; ValidateString and ValidateSection check the fixed
			// 0..59 range.
			this.MinValue = 0;
			this.MaxValue = 59;
		}

        #endregion Constructor

        #region ValidateString

        /// <summary>
		/// Determines if the string in the specified section is valid.
		/// </summary>
		/// <param name="str">The string to validate.</param>
		/// <returns>True if the string is valid, false in invalid.</returns>
		public override bool ValidateString(ref string str)
		{
			// Strips pad and prompt characters before parsing. Empty or signed input makes
			// int.Parse throw, which returns false; a valid value is returned unpadded, so "05"
			// becomes "5".
			str = NumberSection.StripOutPadPromptCharacters(str, this);

			int val = -1;
			
			try { val = int.Parse(str, NumberStyles.None); }
			catch { return false;}

			if ( val >= 0 && val <= 59 )
			{
				str = val.ToString();
				return true;
			}

			return false;
		}

        #endregion ValidateString

        #region ValidateSection

        /// <summary>
		/// Checks if the section is valid.
		/// </summary>
		/// <param name="contentModificationsAllowed">Indicates if the section's content can be modified.</param>
		/// <returns>True if the section passed validation, false if the section failed validation.</returns>
		public override bool ValidateSection(bool contentModificationsAllowed)
		{
			if (! base.ValidateSection(contentModificationsAllowed))
				return false;
			decimal val;
			// The digits must parse, and the value must fall in 0..59 regardless of MinValue and
			// MaxValue.
			if ( ! this.ParseToInt(out val) )
				return false;
			if ( val < 0 || val >= 60 )
				return false;
			return true;
		}

        #endregion ValidateSection

        #region SetText

        /// <summary>
		/// Sets the text for this object.
		/// </summary>
		/// <param name="text"></param>
		public override void SetText(string text)
		{
			// Left-pads to two digits, so "5" becomes "05"; null or empty text is passed through
			// unchanged.
			base.SetText(string.IsNullOrEmpty(text) ? text : text.PadLeft(this.NumberOfDigits, '0'));
		}

        #endregion SetText

        #region InternalClone

        /// <summary>
        /// Creates a fresh section, copies state into it, then attaches it to the target
        /// collection.
        /// </summary>
        internal override SectionBase InternalClone(SectionsCollection sections)
		{
			MinuteSection section = new MinuteSection();

			InternalCopy( section );
			
			section.InitSectionsCollection(sections);
			return section;
		}

        #endregion InternalClone

        #region Spin

        /// <summary>
        /// Empty or non-numeric text is set to MinValue and counts as a spin. The owner's minutes
        /// become the limits only when both bounds share the same year, month, day and hour. For
        /// example, 10:15 and 10:45 on one day restrict spinning to 15..45, while 10:15 and 11:45
        /// leave 0..59.
        /// </summary>
        internal override bool Spin( bool up, bool setLimit )
		{
			string strValue = this.GetText(MaskMode.Raw);

			if (   strValue == null
				|| strValue.Length == 0
				|| ! IsInt(strValue)
				 )
			{
				try
				{
					SetText(this.MinValue.ToString());
					return true;
				}
				catch (System.Exception ) 
				{
				}
			}
			decimal minVal = this.MinValue;
			decimal maxVal = this.MaxValue;
			decimal newMin = minVal;
			decimal newMax = maxVal;

			int minHour		= 0;
			int maxHour		= 23;
			int minMonth	= 1;
			int maxMonth	= 12;
			int minYear		= 0;
			int maxYear		= 9999;
			int minDay		= 1;
			int maxDay		= 31;

			object val = this.MaskInfo.Owner.GetMinValue(this.MaskInfo.OwnerContext);
				
			// The owner's value is converted to its data form before testing for DateTime.
			val = this.MaskInfo.MaskEditor.ValueToDataValue(val, this.MaskInfo.Owner, this.MaskInfo.OwnerContext );

			if (val != null && val is DateTime)
			{
				DateTime dt = (DateTime)val;
				newMin = dt.Minute;
				minHour = dt.Hour;
				minDay = dt.Day;
				minMonth= dt.Month;
				minYear = dt.Year;
			}

			val = this.MaskInfo.Owner.GetMaxValue(this.MaskInfo.OwnerContext);
			val = this.MaskInfo.MaskEditor.ValueToDataValue(val, this.MaskInfo.Owner, this.MaskInfo.OwnerContext );

			if (val != null && val is DateTime)
			{
				DateTime dt = (DateTime)val;
				newMax = dt.Minute;
				maxHour = dt.Hour;
				maxDay = dt.Day;
				maxMonth= dt.Month;
				maxYear = dt.Year;
			}

			if (    minMonth == maxMonth
				 && minYear == maxYear
				 && minHour == maxHour
				 && minDay == maxDay
				)
				return Spin(up, setLimit, newMin, newMax);
			else
				return Spin(up, setLimit, minVal, maxVal);
		}
        #endregion Spin
    }

    #endregion MinuteSection

    #region SecondSection

    /// <summary>
	/// An instance of this type of section is used by the second portion of the <see cref="TimeMask"/>.
	/// </summary>
	public sealed class SecondSection : NumberSection
	{
        #region Constructor

        /// <summary>
		/// Constructor.
		/// </summary>
		public SecondSection() : base(2) 
		{
			// These bounds only limit Spin; ValidateString and ValidateSection check the fixed
			// 0..59 range.
			this.MinValue = 0;
			this.MaxValue = 59;
		}

        #endregion Constructor

        #region ValidateString

        /// <summary>
		/// Determines if the string in the specified section is valid.
		/// </summary>
		/// <param name="str">The string to validate.</param>
		/// <returns>True if the string is valid, false in invalid.</returns>
		public override bool ValidateString(ref string str)
		{
			// Strips pad and prompt characters; non-numeric or empty input returns false, and
			// valid input is returned unpadded.
			str = NumberSection.StripOutPadPromptCharacters(str, this);

			int val = -1;
			
			try { val = int.Parse(str, NumberStyles.None); }
			catch { return false;}

			if ( val >= 0 && val <= 59 )
			{
				str = val.ToString();
				return true;
			}

			return false;
		}

        #endregion ValidateString

        #region SetText

        /// <summary>
		/// Sets the text for this object.
		/// </summary>
		/// <param name="text"></param>
		public override void SetText(string text)
		{
			// Left-pads to two digits; null or empty text is passed through unchanged.
			base.SetText(string.IsNullOrEmpty(text) ? text : text.PadLeft(this.NumberOfDigits, '0'));
		}

        #endregion SetText

        #region ValidateSection

        /// <summary>
		/// Checks if the section is valid.
		/// </summary>
		/// <param name="contentModificationsAllowed">Indicates if the section's content can be modified.</param>
		/// <returns>True if the section passed validation, false if the section failed validation.</returns>
		public override bool ValidateSection(bool contentModificationsAllowed)
		{
			if (! base.ValidateSection(contentModificationsAllowed))
				return false;
			decimal val;
			// The digits must parse, and the value must fall in 0..59.
			if ( ! this.ParseToInt(out val) )
				return false;
			if ( val < 0 || val >= 60 )
				return false;
			return true;
		}

        #endregion ValidateSection	
	
        #region InternalClone

        /// <summary>
        /// Creates a fresh section, copies state into it, then attaches it to the target
        /// collection.
        /// </summary>
        internal override SectionBase InternalClone(SectionsCollection sections)
		{
			SecondSection section = new SecondSection();

			InternalCopy( section );
			
			section.InitSectionsCollection(sections);
			return section;
		}

        #endregion InternalClone

        #region Spin

        /// <summary>
        /// Same approach as the minute spin, with one more condition: the owner's seconds become
        /// the limits only when both bounds also share the same minute. For example, 10:15:05 and
        /// 10:15:40 restrict spinning to 5..40.
        /// </summary>
        internal override bool Spin( bool up, bool setLimit )
		{
			string strValue = this.GetText(MaskMode.Raw);

			if (   strValue == null
				|| strValue.Length == 0
				|| ! IsInt(strValue)
				 )
			{
				try
				{
					SetText(this.MinValue.ToString());
					return true;
				}
				catch (System.Exception ) 
				{
				}

			}
			decimal minVal = this.MinValue;
			decimal maxVal = this.MaxValue;
			decimal newMin = minVal;
			decimal newMax = maxVal;

			int minHour		= 0;
			int maxHour		= 23;
			int minMonth	= 1;
			int maxMonth	= 12;
			int minYear		= 0;
			int maxYear		= 9999;
			int minMinute	= 0;
			int maxMinute	= 59;
			int minDay		= 1;
			int maxDay		= 31;

			object val = this.MaskInfo.Owner.GetMinValue(this.MaskInfo.OwnerContext);
			
			// The owner's value is converted to its data form before testing for DateTime.
			val = this.MaskInfo.MaskEditor.ValueToDataValue(val, this.MaskInfo.Owner, this.MaskInfo.OwnerContext );

			if (val != null && val is DateTime)
			{
				DateTime dt = (DateTime)val;
				newMin = dt.Second;
				minMinute = dt.Minute;
				minHour = dt.Hour;
				minDay = dt.Day;
				minMonth= dt.Month;
				minYear = dt.Year;
			}

			val = this.MaskInfo.Owner.GetMaxValue(this.MaskInfo.OwnerContext);
			val = this.MaskInfo.MaskEditor.ValueToDataValue(val, this.MaskInfo.Owner, this.MaskInfo.OwnerContext );

			if (val != null && val is DateTime)
			{
				DateTime dt = (DateTime)val;
				newMax = dt.Second;
				maxMinute = dt.Minute;
				maxHour = dt.Hour;
				maxDay = dt.Day;
				maxMonth= dt.Month;
				maxYear = dt.Year;
			}

			if (    minMonth == maxMonth
				 && minYear == maxYear
				 && minHour == maxHour
				 && minMinute == maxMinute
				 && minDay == maxDay
				)
				return Spin(up, setLimit, newMin, newMax);
			else
				return Spin(up, setLimit, minVal, maxVal);
		}
        #endregion Spin
    }

    #endregion SecondSection

    #region FractionPart

    /// <summary>
	/// A FractionPart editing section is used for the fractional portion 
	/// of an <see cref="EditorWithMask"/>.  It is used by the <see cref="TimeMask"/>,
	/// the <see cref="NumericMask"/>, and the <see cref="CurrencyMask"/>.
	/// </summary>
	public class FractionPart : EditSectionBase
	{
		/// <summary>
		/// The range of the fraction as a double, and the number of digit slots.
		/// </summary>
		private double minValue;
		private double maxValue;
		private int digits = 2;

        #region Constructor

        internal FractionPart(int digits)
			: base()
		{
			this.digits = digits;
			this.minValue = 0.0;
			// The largest value that fits the digit count: 2 digits gives 1 - 0.01 = 0.99, and 3
			// digits gives 0.999.
			this.maxValue = 1.0 - System.Math.Pow(10.0, -digits);

            CreateDisplayChars();
		}

        #endregion Constructor

        #region NumberOfDigits

        internal int NumberOfDigits
		{
			get { return digits; }
		}

        #endregion NumberOfDigits

        #region MinValue

        internal double MinValue
		{
			get
			{
				return this.minValue;
			}
			set
			{
				this.minValue = value;
			}
		}

        #endregion MinValue

        #region MaxValue

        internal double MaxValue
		{
			get
			{
				return this.maxValue;
			}
			set
			{
				this.maxValue = value;
			}
		}

        #endregion MaxValue

        #region DeltaValue

        /// <summary>
        /// One unit in the last digit, used as the spin step: 0.01 for 2 digits.
        /// </summary>
        internal double DeltaValue
		{
			get
			{
				double val = System.Math.Pow(10.0, -digits);
				return val;
			}
		}

        #endregion DeltaValue

        #region ContinuousEditing

        /// <summary>
        /// When true, GetFractionValue reads empty slots as '0' instead of skipping them.
        /// </summary>
        internal virtual bool ContinuousEditing
		{
			get
			{
                return false;
			}
		}

        #endregion ContinuousEditing

        #region CanInsertCharAt

        /// <summary>
        /// Besides the position, editability and character checks, an insert is refused while the
        /// last slot holds a non-zero digit. This is because InsertCharAt shifts right and would
        /// drop that digit. For example, "12" refuses input, while "10" accepts it and the trailing
        /// 0 is lost.
        /// </summary>
        internal override bool CanInsertCharAt(int pos, char c)
		{
			if (pos < 0 || pos >= DisplayChars.Count)
				return false;

			DisplayCharBase dispChar = DisplayChars[pos];

			if (dispChar == null)
				return false;

			if (!dispChar.IsEditable)
				return false;

			if (! dispChar.MatchChar(c))
				return false;

			char lastChar = LastDisplayChar.Char;
			if (! DisplayCharBase.IsCharEmpty(lastChar) && '0' != lastChar)
				return false;

            return true;
		}

        #endregion CanInsertCharAt

        #region InsertCharAt

        /// <summary>
        /// Shifts slots from the end down to pos, then writes c. For example, inserting '5' at 0
        /// into "10" gives "51".
        /// </summary>
        internal override bool InsertCharAt(int pos, char c)
		{
			if (c == '\0') 
				return false;

			if (CanInsertCharAt(pos,c))
			{
                int count = this.DisplayChars.Count;
                for (int i = count - 1; i > pos; i--)
                    DisplayChars[i].Char = DisplayChars[i - 1].Char;

				DisplayChars[pos].Char = c;
				return true;
			}
			return false;
		}

        #endregion InsertCharAt

        #region DeleteCharAndShift

        internal override bool DeleteCharAndShift(int pos)
		{
			return DeleteCharsAndShift(pos, 1);
		}

        #endregion DeleteCharAndShift

        #region DeleteCharsAndShift

        internal override bool DeleteCharsAndShift(int pos, int count)
		{
			// Pulls each character count places to the left and then clears the last count slots.
			// For example, deleting one character at 0 from "123" gives "23" plus an empty slot.
			int num = DisplayChars.Count;
			if (pos < 0 || pos >= num)
				return false;

			int i = pos;
			for (; i < num; i++)
			{
				char c = '\0';
				if (count + i < num)
					c = DisplayChars[count + i].Char;
				DisplayChars[i].Char = c;
			}

			for (int j = 0; j < count; j++)
			{
				DisplayChars[num - j - 1].Char = '\0';
			}

			return true;
		}
				
        #endregion DeleteCharsAndShift

        #region SetText

        /// <summary>
		/// Sets the text for this object.
		/// </summary>
		/// <param name="text"></param>
		public override void SetText(string text)
		{
            // Fills editable slots left to right from text and clears any that are left, so "5" in
            // three slots reads "5" followed by two empty slots, meaning 0.5.
            int j = 0;
            int count = this.DisplayChars.Count;
            for (int i=0; i<count; i++)
            {
                DisplayCharBase dispChar = this.DisplayChars[i];
                if (dispChar.IsEditable)
                {
			        char c = '\0';
			        if (j >= 0 && j < text.Length)
				        c = text[j++];
			        dispChar.Char = c;
                }
            }
		}

        #endregion SetText

        #region IsInputFull

        internal override bool IsInputFull()
		{
			if (base.IsInputFull())
				return true;

			// Matches CanInsertCharAt: the section counts as full once the last slot holds a
			// non-zero digit.
			char lastChar = LastDisplayChar.Char;
			if (DisplayCharBase.IsCharEmpty(lastChar) || '0' == lastChar)
				return false;

			return true;
		}

        #endregion IsInputFull

        #region EraseChars

        internal override void EraseChars(int startIndex, int endIndex)
		{
			// The range may be given in either order; after the swap it covers endIndex -
			// startIndex + 1 characters.
			if (startIndex > endIndex)
			{
				int tmp = startIndex;
				startIndex = endIndex;
				endIndex = tmp;
			}
			int count = 1 + endIndex - startIndex;

			// Later characters move left over the erased range, and only editable slots are
			// written. For example, erasing 1..2 in "1234" gives "14" plus two empty slots.
			for (int i = startIndex; i < DisplayChars.Count; i++)
			{
				if (i < DisplayChars.Count)
				{
					char c = '\0';
					if (i + count < DisplayChars.Count)
						c = DisplayChars[i + count].Char;
                    if (DisplayChars[i].IsEditable)
					    DisplayChars[i].Char = c;
				}
			}
		}

        #endregion EraseChars

        #region NumberDecimalSeparator

        /// <summary>
        /// The culture's decimal separator, used by Spin to parse the raw digits.
        /// </summary>
        private char NumberDecimalSeparator
		{
			get
			{
				return EditorWithMask.GetCultureChar('.', this.MaskInfo.FormatProvider, false);
			}
		}

        #endregion NumberDecimalSeparator

        #region GetFractionValue

        /// <summary>
        /// Builds "0", the separator, the digit characters in order and a final '0', then parses
        /// that with the mask's format provider. For example, "25" gives "0.250", which is 0.25.
        /// Non-digit and empty slots are skipped unless ContinuousEditing is true, and the trailing
        /// '0' means a digit always follows the separator, so an empty section parses as 0.
        /// </summary>
        internal double GetFractionValue()
		{
            StringBuilder sb = new StringBuilder("0" + this.DecimalSeperatorChar, 5 + DisplayChars.Count);
			int count = this.DisplayChars.Count;
			for (int i=0; i<count; i++)
			{
				char ch = this.DisplayChars[i].Char;

                if (ch == '\0' && this.ContinuousEditing)
				    ch = '0';

                if (ch != '\0')
				{
					bool isDigit = char.IsDigit(ch);
					if (isDigit)
						sb.Append(ch);
				}
			}
			sb.Append('0');
			string val = sb.ToString();
			return double.Parse(val, this.MaskInfo == null ? null : this.MaskInfo.FormatProvider);

		}

        #endregion GetFractionValue

        #region CanShiftRight

        /// <summary>
        /// Fraction digits are never shifted across sections; each shift request reports failure.
        /// </summary>
        internal override bool CanShiftRight(
			int from,
			int positionsToShift)
		{
			return false;
		}

        #endregion CanShiftRight

        #region CanShiftLeft

        internal override bool CanShiftLeft(
			int from,
			int positionsToShift)
		{
			return false;
		}

        #endregion CanShiftLeft

        #region ShiftLeft

        internal override bool ShiftLeft(int from, int positionsToShift)
		{
			return false;
		}

        #endregion ShiftLeft

        #region ShiftRight

        internal override bool ShiftRight(int from, int positionsToShift)
		{
			return false;
		}

        #endregion ShiftRight

        #region DeleteCharWithNoShift

        /// <summary>
        /// Deleting a single character in place is not supported; deletes go through the shifting
        /// methods.
        /// </summary>
        internal override bool DeleteCharWithNoShift(int pos)
		{
			return false;
		}

        #endregion DeleteCharWithNoShift

        #region ValidateSection

        /// <summary>
		/// Checks if the section is valid.
		/// </summary>
		/// <param name="contentModificationsAllowed">Indicates if the section's content can be modified.</param>
		/// <returns>True if the section passed validation, false if the section failed validation.</returns>
		public override bool ValidateSection(bool contentModificationsAllowed)
		{
			// Closes gaps by removing each empty slot that lies before the last filled slot. For
			// example, an empty slot followed by "5" becomes "5" then an empty slot. The loop
			// stops at the first empty slot that is at or after the last filled one. The method
			// always returns true and applies no range check.
			if ( contentModificationsAllowed )
			{
			    int count = this.DisplayChars.Count;

			    for (int i=0; i<count; i++)
			    {
			        DisplayCharBase dispChar = this.DisplayChars[i];

			        if ( dispChar.IsEmpty )
			        {
			            DisplayCharBase lastFilled = LastFilledChar;

			            if ( lastFilled == null || dispChar.Index >= lastFilled.Index )
			                break;

			            this.DeleteCharAndShift(i);

			            // Steps back so the character just shifted into position i is examined
			            // again.
			            i--;
			        }
			    }
			}

			return true;
		}

        #endregion ValidateSection

        #region PadWithZero

        /// <summary>
        /// Scans from the right and writes '0' into empty slots until it reaches a filled one: "5"
        /// plus two empty slots becomes "500", and an empty section becomes all zeros.
        /// </summary>
        internal virtual void PadWithZero()
		{
			int count = this.DisplayChars.Count;
			for (int i = count - 1; i >= 0; i--)
			{
				DisplayCharBase dispChar = this.DisplayChars[i];
				if (dispChar != null)
				{
					if (dispChar.IsEmpty == false)
						break;
					dispChar.Char = '0';
				}
			}
		}

        #endregion PadWithZero

        #region Orientation

        /// <summary>
        /// Returns the instance of the object that implements <see cref="Orientation"/>
        /// </summary>
        public override Orientation Orientation
        {
            // Digits fill from the left, matching the left-aligned storage used throughout.
            get { return Orientation.LeftToRight; }
        }

        #endregion Orientation

        #region ValidateString

        /// <summary>
		/// Determines if the string in the specified section is valid.
		/// </summary>
		/// <param name="str">The string to validate.</param>
		/// <returns>True if the string is valid, false in invalid.</returns>
		public override bool ValidateString(ref string str)
		{
			// After stripping pad and prompt characters, every character must be a digit; an empty
			// string passes. Extra digits are cut to the slot count, so "12345" in three slots
			// becomes "123".
			str = Infragistics.Win.UltraWinMaskedEdit.NumberSection.StripOutPadPromptCharacters( str, this );
			
			// Validate whether all the characters in the string are numeric.
			int i;
			for (i=0; i<str.Length; i++)
			{
				if ( !char.IsDigit(str, i) )
					return false;
			}

			if ( str.Length > this.DisplayChars.Count )
				str = str.Substring(0, this.DisplayChars.Count);
			return true;
		}

        #endregion ValidateString

        #region CreateDisplayChars

        /// <summary>
        /// One DigitChar slot per fraction digit.
        /// </summary>
        private void CreateDisplayChars()
		{
			this.DisplayChars.Clear();
			for (int i=0; i<this.digits; i++)
				this.DisplayChars.Add(new DigitChar(this));
		}

        #endregion CreateDisplayChars

        #region SupportsSpinning (internal)

        internal override bool SupportsSpinning
        {
            get { return true; }
        }

        #endregion SupportsSpinning (internal)

        #region CanSpin

        /// <summary>
        /// An empty section can always spin up, or either way when wrapping is on. A section whose
        /// value cannot be read cannot spin. With wrapping on, any readable value can spin.
        /// Otherwise the next step must stay inside MinValue..MaxValue.
        /// </summary>
        internal override bool CanSpin(bool up)
		{
			string strValue = this.GetText(MaskMode.Raw);
			
			if (up || this.MaskInfo.MaskEditor.SpinWrap)
			{
				if (strValue == null || strValue.Length == 0)
					return true;
			}

			double rVal;
			try
			{
				rVal = this.GetFractionValue();
			}
			catch (Exception)
			{
				return false;
			}
			if (MaskInfo.MaskEditor.SpinWrap)
				return true;

            if (up)
			{
			    if ( digits <= 15 )
			    {
				    // Rounding to the digit count removes binary drift, so 0.98 + 0.01 compares as
				    // 0.99 ≤ 0.99. Math.Round accepts at most 15 decimals, hence the unrounded
				    // comparison for wider sections.
				    double res = System.Math.Round((DeltaValue + rVal), digits);
				    return  ( res <= MaxValue );
			    }

				return (DeltaValue + rVal) <= MaxValue;
			}
			else
			{
				if ( digits <= 15 )
				{
					double res = System.Math.Round((rVal - DeltaValue), digits);
					return ( res >= MinValue );
				}
				
				return (rVal - DeltaValue) >= MinValue;
			}
		}

        #endregion CanSpin

        #region SetFractionValue

        /// <summary>
        /// Keeps only the part after the integer: 3.456 becomes 0.456, and -0.25 becomes 0.75. The
        /// fraction is then scaled to a whole number of digits and zero-padded: with 2 digits,
        /// 0.456 becomes 46 and "46", and 0.05 becomes "05". Math.Round here rounds halves to even.
        /// Any exception is swallowed and the text is left unchanged.
        /// </summary>
        internal void SetFractionValue(double fractionValue)
		{
			fractionValue = fractionValue - System.Math.Floor(fractionValue);
			try
			{
				long lowPart = (long)System.Math.Round(fractionValue * System.Math.Pow(10.0, digits), 0);
				this.SetText(NumberSection.PadNumber(lowPart, digits));
			}
			catch( Exception ) 
			{
			}
		}

        #endregion SetFractionValue

        #region NumberSection

        /// <summary>
        /// The preceding edit section when it is a NumberSection, otherwise null.
        /// </summary>
        internal NumberSection NumberSection
		{
			get { return this.PrevEditSection as NumberSection; }
		}

        #endregion NumberSection

        #region Spin

		/// <summary>
		/// A limit spin jumps to a bound, and spinning up from empty text starts at MinValue
		/// without stepping. Otherwise the raw digits are read as a fraction and stepped by
		/// DeltaValue. Non-numeric text starts one below MinValue when spinning up, or one above
		/// MaxValue when spinning down. With wrapping, stepping past one bound lands on the other:
		/// "99" up becomes "00". Without wrapping, an out-of-range result is refused, the text
		/// stays unchanged and the method returns false.
		/// </summary>
		internal override bool Spin( bool up, bool setLimit )
		{
			try
			{
				double val;

                if (setLimit)
					val = up ? MaxValue : MinValue;
				else
				{
					string strVal = GetText(MaskMode.Raw);
					
					if (   ( strVal == null || strVal.Length == 0 )
						&& up )
					{
						val = MinValue;
					}
					else
					{
						if (    strVal != null
							 && strVal.Length > 0
							 && IsInt(strVal) )
						{
							val = double.Parse("0" + this.NumberDecimalSeparator +  strVal, this.MaskInfo.FormatProvider);
						}
						else
							val = up ? (MinValue - 1) : (MaxValue + 1);

						if ( digits <= 15 )
						{
							// Rounds to the digit count so repeated steps do not accumulate
							// floating-point error; rounding is skipped above 15 digits, which
							// Math.Round does not accept.
							val = up ? System.Math.Round( (DeltaValue + val), digits) : System.Math.Round( (val - DeltaValue), digits) ;
						}
						else
							val = up ? (val + DeltaValue) : (val - DeltaValue);
					}
				}

				if (this.MaskedEdit.SpinWrap)
				{
					if (up && val > MaxValue)
						SetFractionValue(this.MinValue);
					else if (!up && val < MinValue)
						SetFractionValue(this.MaxValue);
					else
						SetFractionValue(val);
					return true;
				}
				else
				{
                    if (val >= this.MinValue && val <= this.MaxValue)
                    {
                        SetFractionValue(val);
                        return true;
                    }

                    return false;
                }
			}
			catch (Exception) {}
			
			return false;
		}

        #endregion Spin

        #region InternalClone

        internal override SectionBase InternalClone(SectionsCollection sections)
		{
			// Creates a section with the same digit count, copies state into it, then attaches it
			// to the target collection.
			FractionPart section = new FractionPart(this.digits);
			
			this.InternalCopy( section );
			
			section.InitSectionsCollection( sections );
			return section;
		}

        #endregion InternalClone

        #region InternalCopy

        /// <summary>
        /// No state beyond the base section's is copied.
        /// </summary>
        internal override void InternalCopy(SectionBase dest)
		{
			base.InternalCopy( dest );
		}

        #endregion InternalCopy
	}

    #endregion FractionPart
}
