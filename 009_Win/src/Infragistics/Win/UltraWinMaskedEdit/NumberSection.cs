#region Using directives

using System;
using System.Globalization;
using System.Text;

using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinMaskedEdit
{
	#region NumberSection

	/// <summary>
	/// A section of digits holding a whole number between <see cref="MinValue"/> and <see cref="MaxValue"/>. 
	/// The plain number sections of a mask ("nnn") are edited from right to left; the date and time sections 
	/// derived from it (<see cref="YearSection"/>, <see cref="MonthSection"/>, ...) from left to right.
	/// </summary>
	/// <remarks>
	/// <p class="body">When negative values are allowed (a '-' or '+' in front of the n's of the mask) the section 
	/// has one display char more than digits: the sign is held in the display char left of the first digit.</p>
	/// </remarks>
	public class NumberSection : EditSectionBase
	{
		#region Member Variables

		private int numberOfDigits;
		private decimal minValue;
		private decimal maxValue;
		private SignDisplayType signType = SignDisplayType.None;
		private bool ignoreStrictSignChecking;

		// The minimum value of the number together with the fraction part that follows it (for "-nnn.nn"
		// -999.99); set by the mask parser.
		internal decimal lastConvertedMinValWithFractionPart;

		#endregion // Member Variables

		#region Constructor

		internal NumberSection( int numberOfDigits )
		{
			this.numberOfDigits = numberOfDigits;
			this.minValue = 0;
			this.maxValue = NumberSection.GetLargestValue( numberOfDigits );
		}

		#endregion // Constructor

		#region Properties

		internal int NumberOfDigits
		{
			get { return this.numberOfDigits; }
		}

		internal decimal MinValue
		{
			get { return this.minValue; }
			set { this.minValue = value; }
		}

		internal decimal MaxValue
		{
			get { return this.maxValue; }
			set { this.maxValue = value; }
		}

		internal SignDisplayType SignType
		{
			get { return this.signType; }
			set { this.signType = value; }
		}

		// While the section sets its own chars the digit chars accept digits and signs in any order.
		internal bool IgnoreStrictSignChecking
		{
			get { return this.ignoreStrictSignChecking; }
		}

		internal bool IsNegative
		{
			get
			{
				char minusChar = this.MinusSignChar;

				for ( int i = 0, count = this.DisplayChars.Count; i < count; i++ )
				{
					if ( minusChar == this.DisplayChars[i].Char )
						return true;
				}

				return false;
			}
		}

		private bool AllowsSign
		{
			get { return this.minValue < 0 || this.lastConvertedMinValWithFractionPart < 0; }
		}

		/// <summary>
		/// Plain number sections are edited from right to left, date and time sections from left to right.
		/// </summary>
		public override Orientation Orientation
		{
			get
			{
				return typeof( NumberSection ) == this.GetType( )
					? Orientation.RightToLeft
					: Orientation.LeftToRight;
			}
		}

		internal override bool SupportsSpinning
		{
			get { return true; }
		}

		#endregion // Properties

		#region Static Methods

		private static decimal GetLargestValue( int numberOfDigits )
		{
			decimal value = 0;

			for ( int i = 0; i < numberOfDigits && i < 28; i++ )
				value = value * 10 + 9;

			return value;
		}

		internal static string PadNumber( long number, int digits )
		{
			if ( number < 0 )
				return "-" + ( -number ).ToString( CultureInfo.InvariantCulture ).PadLeft( digits, '0' );

			return number.ToString( CultureInfo.InvariantCulture ).PadLeft( digits, '0' );
		}

		// Removes the pad and prompt characters (and empty chars) the text of a section may hold.
		internal static string StripOutPadPromptCharacters( string str, SectionBase section )
		{
			if ( null == str )
				return string.Empty;

			MaskInfo maskInfo = null != section && null != section.Sections ? section.MaskInfo : null;
			char padChar = null == maskInfo ? EditorWithMask.DEFAULT_PAD_CHAR : maskInfo.PadChar;
			char promptChar = null == maskInfo ? EditorWithMask.DEFAULT_PROMPT_CHAR : maskInfo.PromptChar;

			StringBuilder sb = new StringBuilder( str.Length );

			foreach ( char c in str )
			{
				if ( c != padChar && c != promptChar && c != '\0' )
					sb.Append( c );
			}

			return sb.ToString( );
		}

		#endregion // Static Methods

		#region Parsing

		// Parses the text of the section (a sign and digits) into a whole number.
		internal bool ParseToInt( out decimal value )
		{
			return this.TryParseNumber( this.GetText( MaskMode.Raw ), out value );
		}

		internal int ToInt( )
		{
			decimal value;

			if ( this.ParseToInt( out value ) && value >= int.MinValue && value <= int.MaxValue )
				return (int)value;

			return 0;
		}

		private bool TryParseNumber( string text, out decimal value )
		{
			value = 0;
			text = NumberSection.StripOutPadPromptCharacters( text, this );

			bool negative = false;
			bool hasDigits = false;
			char minusChar = this.MinusSignChar;
			char plusChar = this.PlusSignChar;

			for ( int i = 0; i < text.Length; i++ )
			{
				char c = text[i];

				if ( c >= '0' && c <= '9' )
				{
					if ( value > ( decimal.MaxValue - 9 ) / 10 )
						return false;

					value = value * 10 + ( c - '0' );
					hasDigits = true;
				}
				else if ( ( c == minusChar || c == '-' ) && !hasDigits && !negative )
					negative = true;
				else if ( ( c == plusChar || c == '+' ) && !hasDigits )
					continue;
				else
					return false;
			}

			if ( negative )
				value = -value;

			return hasDigits;
		}

		#endregion // Parsing

		#region SetText

		/// <summary>
		/// Sets the number of the section from a text holding digits and an optional minus sign. Plain number
		/// sections align the digits to the right, date and time sections to the left; when there are more
		/// digits than chars the rightmost digits are kept.
		/// </summary>
		public override void SetText( string text )
		{
			if ( null == text )
				text = string.Empty;

			StringBuilder digits = new StringBuilder( text.Length );
			bool negative = false;

			foreach ( char c in text )
			{
				if ( c >= '0' && c <= '9' )
					digits.Append( c );
				else if ( c == '-' || c == this.MinusSignChar )
					negative = true;
			}

			negative = negative && this.AllowsSign;

			this.ignoreStrictSignChecking = true;

			try
			{
				this.EraseAllChars( );

				int count = this.DisplayChars.Count;
				int available = negative ? count - 1 : count;
				int skip = Math.Max( 0, digits.Length - available );
				int used = digits.Length - skip;

				int first = Orientation.RightToLeft == this.Orientation ? count - used : ( negative ? 1 : 0 );

				for ( int i = 0; i < used; i++ )
					this.DisplayChars[ first + i ].Char = digits[ skip + i ];

				if ( negative && first > 0 )
					this.DisplayChars[ first - 1 ].Char = this.MinusSignChar;
			}
			finally
			{
				this.ignoreStrictSignChecking = false;
			}
		}

		#endregion // SetText

		#region SetNumberSign

		// Makes the number negative or positive; returns false if the section does not take a sign.
		internal bool SetNumberSign( bool negative )
		{
			if ( !this.AllowsSign )
				return false;

			decimal value;
			bool hasNumber = this.ParseToInt( out value );

			if ( !hasNumber )
			{
				// No digits yet: the sign is put where the first digit will be typed in front of.
				this.ignoreStrictSignChecking = true;

				try
				{
					this.EraseAllChars( );

					if ( negative && this.DisplayChars.Count > 0 )
						this.DisplayChars[ this.DisplayChars.Count - 1 ].Char = this.MinusSignChar;
				}
				finally
				{
					this.ignoreStrictSignChecking = false;
				}

				return true;
			}

			value = Math.Abs( value );

			if ( negative && -value < this.minValue && -value < this.lastConvertedMinValWithFractionPart )
				return false;

			this.SetText( ( negative ? "-" : string.Empty ) + value.ToString( CultureInfo.InvariantCulture ) );
			return true;
		}

		#endregion // SetNumberSign

		#region ValidateString

		/// <summary>
		/// Returns true if the string holds a number between MinValue and MaxValue; the string is normalized.
		/// </summary>
		public override bool ValidateString( ref string str )
		{
			str = NumberSection.StripOutPadPromptCharacters( str, this );

			if ( 0 == str.Length )
				return true;

			decimal value;
			if ( !this.TryParseNumber( str, out value ) || value < this.minValue || value > this.maxValue )
				return false;

			str = value.ToString( CultureInfo.InvariantCulture );
			return true;
		}

		#endregion // ValidateString

		#region ValidateSection

		/// <summary>
		/// Returns true if the section is empty or holds a number between MinValue and MaxValue. When content
		/// modifications are allowed a plain number section is compacted (blanks between digits removed) and
		/// a lone sign is erased.
		/// </summary>
		public override bool ValidateSection( bool contentModificationsAllowed )
		{
			string text = NumberSection.StripOutPadPromptCharacters( this.GetText( MaskMode.Raw ), this );

			if ( 0 == text.Length )
				return true;

			decimal value;
			if ( !this.TryParseNumber( text, out value ) )
			{
				bool onlySign = text.Trim( this.MinusSignChar, this.PlusSignChar, '-', '+' ).Length == 0;

				if ( onlySign && contentModificationsAllowed )
				{
					this.EraseAllChars( );
					return true;
				}

				return false;
			}

			if ( value < this.minValue || value > this.maxValue )
				return false;

			if ( contentModificationsAllowed && Orientation.RightToLeft == this.Orientation )
				this.SetText( ( text.IndexOf( this.MinusSignChar ) >= 0 || text.IndexOf( '-' ) >= 0 ? "-" : string.Empty ) +
					Math.Abs( value ).ToString( CultureInfo.InvariantCulture ) );

			return true;
		}

		#endregion // ValidateSection

		#region Spinning

		internal override bool CanSpin( bool up )
		{
			if ( null != this.MaskedEdit && this.MaskedEdit.SpinWrap )
				return true;

			decimal value;
			if ( !this.ParseToInt( out value ) )
				return true;

			return up ? value < this.maxValue : value > this.minValue;
		}

		internal override bool Spin( bool up, bool setLimit )
		{
			return this.Spin( up, setLimit, this.minValue, this.maxValue );
		}

		// Moves the number one up or down within the limits (or to a limit).
		internal bool Spin( bool up, bool setLimit, decimal minVal, decimal maxVal )
		{
			decimal value;
			decimal newVal;

			if ( setLimit )
				newVal = up ? maxVal : minVal;
			else if ( this.ParseToInt( out value ) )
				newVal = up ? value + 1 : value - 1;
			else
				newVal = up ? minVal : maxVal;

			return this.Spin( up, setLimit, newVal, minVal, maxVal );
		}

		// Sets the number to newVal, wrapping around (SpinWrap) or stopping at the limits.
		internal bool Spin( bool up, bool setLimit, decimal newVal, decimal minVal, decimal maxVal )
		{
			bool wrap = !setLimit && null != this.MaskedEdit && this.MaskedEdit.SpinWrap;

			if ( newVal > maxVal )
				newVal = wrap ? minVal : maxVal;
			else if ( newVal < minVal )
				newVal = wrap ? maxVal : minVal;

			string oldText = this.GetText( MaskMode.Raw );

			this.SetText( newVal.ToString( CultureInfo.InvariantCulture ) );

			return oldText != this.GetText( MaskMode.Raw );
		}

		#endregion // Spinning

		#region InternalClone / InternalCopy

		internal override SectionBase InternalClone( SectionsCollection sections )
		{
			NumberSection clone = new NumberSection( this.numberOfDigits );
			this.InternalCopy( clone );
			clone.InitSectionsCollection( sections );
			return clone;
		}

		internal override void InternalCopy( SectionBase dest )
		{
			base.InternalCopy( dest );

			NumberSection destSection = (NumberSection)dest;
			destSection.minValue = this.minValue;
			destSection.maxValue = this.maxValue;
			destSection.signType = this.signType;
			destSection.lastConvertedMinValWithFractionPart = this.lastConvertedMinValWithFractionPart;
		}

		#endregion // InternalClone / InternalCopy
	}

	#endregion // NumberSection

	#region YearSection

	public sealed partial class YearSection
	{
		/// <summary>
		/// Creates a year section of four ("yyyy") or two ("yy") digits.
		/// </summary>
		public YearSection( bool isFourDigits )
			: base( isFourDigits ? 4 : 2 )
		{
			this.isFourDigits = isFourDigits;
			this.MinValue = isFourDigits ? 1 : 0;
			this.MaxValue = isFourDigits ? 9999 : 99;
		}
	}

	#endregion // YearSection

	#region MonthSection

	/// <summary>
	/// The month ("mm") of a date mask.
	/// </summary>
	public sealed class MonthSection : NumberSection
	{
		/// <summary>
		/// Creates a two digit month section.
		/// </summary>
		public MonthSection( ) : base( 2 )
		{
			this.MinValue = 1;
			this.MaxValue = 12;
		}

		/// <summary>
		/// Pads the month to two digits.
		/// </summary>
		public override void SetText( string text )
		{
			base.SetText( string.IsNullOrEmpty( text ) ? text : text.PadLeft( this.NumberOfDigits, '0' ) );
		}

		internal override bool CanInsertCharAt( int pos, char c )
		{
			if ( !base.CanInsertCharAt( pos, c ) )
				return false;

			// the first digit of a month is 0 or 1, and 1 only goes with 0 to 2
			if ( 0 == pos )
				return c <= '1' && ( c != '1' || this.DisplayChars[1].Char == '\0' || this.DisplayChars[1].Char <= '2' );

			return this.DisplayChars[0].Char != '1' || c <= '2';
		}

		internal override SectionBase InternalClone( SectionsCollection sections )
		{
			MonthSection section = new MonthSection( );
			this.InternalCopy( section );
			section.InitSectionsCollection( sections );
			return section;
		}
	}

	#endregion // MonthSection

	#region DaySection

	/// <summary>
	/// The day of the month ("dd") of a date mask.
	/// </summary>
	public sealed class DaySection : NumberSection
	{
		/// <summary>
		/// Creates a two digit day section.
		/// </summary>
		public DaySection( ) : base( 2 )
		{
			this.MinValue = 1;
			this.MaxValue = 31;
		}

		/// <summary>
		/// Pads the day to two digits.
		/// </summary>
		public override void SetText( string text )
		{
			base.SetText( string.IsNullOrEmpty( text ) ? text : text.PadLeft( this.NumberOfDigits, '0' ) );
		}

		internal override bool CanInsertCharAt( int pos, char c )
		{
			if ( !base.CanInsertCharAt( pos, c ) )
				return false;

			// the first digit of a day is 0 to 3, and 3 only goes with 0 or 1
			if ( 0 == pos )
				return c <= '3' && ( c != '3' || this.DisplayChars[1].Char == '\0' || this.DisplayChars[1].Char <= '1' );

			return this.DisplayChars[0].Char != '3' || c <= '1';
		}

		// The last day spun to is the last day of the month (and year) of the mask, if they are set.
		internal override bool Spin( bool up, bool setLimit )
		{
			int lastDay = 31;

			if ( null != this.Sections )
			{
				MonthSection month = EditorWithMask.GetSection( this.Sections, typeof( MonthSection ) ) as MonthSection;
				YearSection year = EditorWithMask.GetSection( this.Sections, typeof( YearSection ) ) as YearSection;

				decimal monthValue;
				if ( null != month && month.ParseToInt( out monthValue ) && monthValue >= 1 && monthValue <= 12 )
				{
					int yearValue = 2000;
					decimal parsedYear;

					if ( null != year && year.ParseToInt( out parsedYear ) )
						yearValue = year.GetYear( );

					if ( yearValue >= 1 && yearValue <= 9999 )
						lastDay = DateTime.DaysInMonth( yearValue, (int)monthValue );
				}
			}

			return this.Spin( up, setLimit, this.MinValue, lastDay );
		}

		internal override SectionBase InternalClone( SectionsCollection sections )
		{
			DaySection section = new DaySection( );
			this.InternalCopy( section );
			section.InitSectionsCollection( sections );
			return section;
		}
	}

	#endregion // DaySection

	#region FractionPartContinuous

	/// <summary>
	/// A fraction part edited together with the number section in front of it, as on a calculator: its empty 
	/// chars count as zeros. A mask gets it with a ":c" after the digits of a {double:...} or {currency:...} token.
	/// </summary>
	public class FractionPartContinuous : FractionPart
	{
		internal FractionPartContinuous( int digits ) : base( digits )
		{
		}

		internal override bool ContinuousEditing
		{
			get { return true; }
		}

		internal override SectionBase InternalClone( SectionsCollection sections )
		{
			FractionPartContinuous section = new FractionPartContinuous( this.NumberOfDigits );
			this.InternalCopy( section );
			section.InitSectionsCollection( sections );
			return section;
		}
	}

	#endregion // FractionPartContinuous
}
