#region Using directives

using System;
using System.Globalization;
using System.Text;

#endregion // Using directives

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Parses an input mask into the <see cref="SectionsCollection"/> the masked editors edit.
	/// </summary>
	/// <remarks>
	/// <p class="body">The mask characters:</p>
	/// <ul class="body">
	/// <li><b>#</b> a digit (required), <b>9</b> a digit (optional);</li>
	/// <li><b>A</b> a letter or digit (required), <b>a</b> a letter or digit (optional);</li>
	/// <li><b>L</b> a letter (required), <b>?</b> a letter (optional);</li>
	/// <li><b>&amp;</b> any character (required), <b>C</b> any character (optional);</li>
	/// <li><b>n</b> a run of n's is a number edited from the right; a '-' (or '+', to always show the sign) in front of 
	/// it allows negative numbers, ',' between the n's shows the group separator and '.' followed by n's a fraction part;</li>
	/// <li><b>.</b> after digits the decimal separator of the culture;</li>
	/// <li><b>mm dd yy yyyy</b> month, day and year, <b>hh mm ss tt</b> hour, minute, second and AM/PM (mm after 
	/// hh is the minute);</li>
	/// <li><b>&gt;</b> and <b>&lt;</b> convert the characters that follow to upper and lower case;</li>
	/// <li><b>\</b> takes the next character literally;</li>
	/// <li><b>{date}</b>, <b>{time}</b>, <b>{longtime}</b> the date and time masks of the culture, 
	/// <b>{double:-i.f}</b> and <b>{currency:-i.f}</b> number masks of i integer and f fraction digits 
	/// (the sign and the digits are optional; ":c" after them makes the fraction part continuous);</li>
	/// <li>any other character is a literal.</li>
	/// </ul>
	/// </remarks>
	public class InputMaskParser
	{
		#region Constants

		// Characters that have a meaning in a mask and must be escaped to stand for themselves.
		private const string MaskCharacters = "#9AaL?&Cn.,\\<>{}-+mdyhst";

		#endregion // Constants

		#region Member Variables

		private IFormatProvider formatProvider;
		private SectionsCollection sections;
		private bool isDateOrTimeInMask;

		private State state;
		private FilterType filter;
		private SectionBase currentSection;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates a parser that takes the culture specific parts of the masks from the format provider.
		/// </summary>
		public InputMaskParser( IFormatProvider formatProvider )
		{
			this.formatProvider = formatProvider;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns the sections of the mask last analyzed.
		/// </summary>
		public SectionsCollection Sections
		{
			get { return this.sections; }
		}

		/// <summary>
		/// Returns true if the mask last analyzed has a date or time section.
		/// </summary>
		public bool IsDateOrTimeInMask
		{
			get { return this.isDateOrTimeInMask; }
		}

		#endregion // Properties

		#region Parse

		/// <summary>
		/// Parses the mask into sections.
		/// </summary>
		public static void Parse( string mask, out SectionsCollection sections, IFormatProvider formatProvider )
		{
			InputMaskParser parser = new InputMaskParser( formatProvider );
			parser.Analyze( mask );
			sections = parser.Sections;
		}

		#endregion // Parse

		#region EscapeLiteralsInString

		/// <summary>
		/// Escapes the characters of the text that have a meaning in a mask, so that the text can be put in a mask
		/// as literal text.
		/// </summary>
		public static void EscapeLiteralsInString( string text, out string escaped )
		{
			StringBuilder sb = new StringBuilder( null == text ? 0 : 2 * text.Length );

			if ( null != text )
			{
				foreach ( char c in text )
				{
					if ( MaskCharacters.IndexOf( c ) >= 0 )
						sb.Append( '\\' );

					sb.Append( c );
				}
			}

			escaped = sb.ToString( );
		}

		#endregion // EscapeLiteralsInString

		#region Analyze

		/// <summary>
		/// Parses the mask into <see cref="Sections"/>.
		/// </summary>
		public void Analyze( string mask )
		{
			this.sections = new SectionsCollection( );
			this.isDateOrTimeInMask = false;
			this.state = State.Initial;
			this.filter = FilterType.Unchanged;
			this.currentSection = null;

			this.ParseText( null == mask ? string.Empty : mask, false );

			HourSection hour = null;
			bool hasAMPM = false;

			for ( int i = 0, count = this.sections.Count; i < count; i++ )
			{
				SectionBase section = this.sections[i];

				if ( section is HourSection )
					hour = (HourSection)section;
				else if ( section is AMPMSection )
					hasAMPM = true;

				// literals between date and time parts are their separators
				if ( section is LiteralSection && i > 0 && i + 1 < count )
				{
					SectionBase prev = this.sections[ i - 1 ];
					SectionBase next = this.sections[ i + 1 ];

					if ( ( prev.IsDateSection || prev.IsTimeSection ) && ( next.IsDateSection || next.IsTimeSection ) )
						section.IsDateTimeSeperatorSection = true;
				}
			}

			// with AM/PM the hours go from 1 to 12
			if ( null != hour && hasAMPM )
			{
				hour.MinValue = 1;
				hour.MaxValue = 12;
			}
		}

		#endregion // Analyze

		#region ParseText

		private void ParseText( string text, bool continuousFraction )
		{
			int i = 0;

			while ( i < text.Length )
			{
				char c = text[i];

				if ( '\\' == c )
				{
					if ( i + 1 < text.Length )
						this.AddLiteral( text[ i + 1 ] );

					i += 2;
					continue;
				}

				if ( '{' == c )
				{
					int end = text.IndexOf( '}', i );

					if ( end > i && this.ParseToken( text.Substring( i + 1, end - i - 1 ) ) )
					{
						i = end + 1;
						continue;
					}
				}

				if ( '>' == c || '<' == c )
				{
					this.filter = '>' == c ? FilterType.UpperCase : FilterType.LowerCase;
					i++;
					continue;
				}

				int length = this.ParseDateTime( text, i );
				if ( length > 0 )
				{
					i += length;
					continue;
				}

				if ( 'n' == c || ( ( '-' == c || '+' == c ) && i + 1 < text.Length && 'n' == text[ i + 1 ] ) )
				{
					i = this.ParseNumber( text, i, continuousFraction );
					continue;
				}

				if ( '.' == c && this.FollowsDigits )
				{
					LiteralSection section = new LiteralSection( );
					DecimalSeperatorChar separator = new DecimalSeperatorChar( '.' );
					separator.Initialize( section );
					section.DisplayChars.Add( separator );
					this.AddSection( section );
					i++;
					continue;
				}

				if ( "#9AaL?&C".IndexOf( c ) >= 0 )
				{
					this.AddInputChar( c );
					i++;
					continue;
				}

				if ( ',' == c && this.FollowsDigits )
					c = EditorWithMask.GetCultureChar( ',', this.formatProvider );

				this.AddLiteral( c );
				i++;
			}
		}

		#endregion // ParseText

		#region ParseToken

		// Parses the {...} tokens; returns false for unknown tokens (which are taken literally).
		private bool ParseToken( string token )
		{
			string name = token;
			string arguments = string.Empty;
			int colon = token.IndexOf( ':' );

			if ( colon >= 0 )
			{
				name = token.Substring( 0, colon );
				arguments = token.Substring( colon + 1 );
			}

			string lastMask = null, lastPattern = null;
			char lastSeparator = '\0';

			switch ( name.Trim( ).ToLowerInvariant( ) )
			{
				case "date":
					this.ParseText( EditorWithMask.CalcDefaultDateMaskHelper( this.formatProvider, ref lastMask, ref lastPattern, ref lastSeparator ), false );
					return true;

				case "time":
					this.ParseText( EditorWithMask.CalcDefaultTimeMaskHelper( this.formatProvider, ref lastMask, ref lastPattern, ref lastSeparator ), false );
					return true;

				case "longtime":
					this.ParseText( EditorWithMask.CalcDefaultLongTimeMaskHelper( this.formatProvider ), false );
					return true;

				case "double":
				case "currency":
				{
					char allowNegatives = '\0';
					int integerDigits = -1;
					int fractionDigits = -1;
					bool continuous = false;

					string[] parts = arguments.Split( ':' );
					string digits = parts[0].Trim( );

					if ( parts.Length > 1 )
						continuous = "c" == parts[1].Trim( ).ToLowerInvariant( );

					if ( digits.StartsWith( "-" ) || digits.StartsWith( "+" ) )
					{
						allowNegatives = digits[0];
						digits = digits.Substring( 1 );
					}

					string[] counts = digits.Split( '.' );
					int value;

					if ( counts[0].Length > 0 && int.TryParse( counts[0], NumberStyles.None, CultureInfo.InvariantCulture, out value ) )
						integerDigits = value;

					if ( counts.Length > 1 && int.TryParse( counts[1], NumberStyles.None, CultureInfo.InvariantCulture, out value ) )
						fractionDigits = value;

					string mask = "double" == name.Trim( ).ToLowerInvariant( )
						? EditorWithMask.CalcDefaultDoubleMask( this.formatProvider, integerDigits, fractionDigits, allowNegatives )
						: EditorWithMask.CalcDefaultCurrencyMask( this.formatProvider, integerDigits, fractionDigits, allowNegatives );

					this.ParseText( mask, continuous );
					return true;
				}
			}

			return false;
		}

		#endregion // ParseToken

		#region ParseDateTime

		// Adds the date or time section at the position of the text; returns the number of mask chars it took.
		private int ParseDateTime( string text, int index )
		{
			string rest = text.Substring( index );

			if ( rest.StartsWith( "yyyy" ) )
			{
				this.AddNumberSection( new YearSection( true ), State.Date );
				return 4;
			}

			NumberSection section = null;
			State newState = State.Date;

			if ( rest.StartsWith( "yy" ) )
				section = new YearSection( false );
			else if ( rest.StartsWith( "dd" ) )
				section = new DaySection( );
			else if ( rest.StartsWith( "mm" ) )
			{
				// minutes follow the hour, months everything else
				if ( State.Time == this.state )
				{
					section = new MinuteSection( );
					newState = State.Time;
				}
				else
					section = new MonthSection( );
			}
			else if ( rest.StartsWith( "hh" ) )
			{
				section = new HourSection( );
				newState = State.Time;
			}
			else if ( rest.StartsWith( "ss" ) )
			{
				section = new SecondSection( );
				newState = State.Time;
			}
			else if ( rest.StartsWith( "tt" ) )
			{
				DateTimeFormatInfo dtfi = EditorWithMask.GetDateTimeFormatInfo( this.formatProvider );
				string am = null != dtfi && !string.IsNullOrEmpty( dtfi.AMDesignator ) ? dtfi.AMDesignator : "AM";
				string pm = null != dtfi && !string.IsNullOrEmpty( dtfi.PMDesignator ) ? dtfi.PMDesignator : "PM";

				this.AddSection( new AMPMSection( am, pm ) );
				this.isDateOrTimeInMask = true;
				this.state = State.Time;
				return 2;
			}

			if ( null == section )
				return 0;

			this.AddNumberSection( section, newState );
			return 2;
		}

		private void AddNumberSection( NumberSection section, State newState )
		{
			for ( int i = 0; i < section.NumberOfDigits; i++ )
				section.DisplayChars.Add( new DigitChar( section ) );

			this.AddSection( section );
			this.isDateOrTimeInMask = true;
			this.state = newState;
		}

		#endregion // ParseDateTime

		#region ParseNumber

		// Adds the number section (with its sign, group separators and fraction part) starting at the index;
		// returns the index after it.
		private int ParseNumber( string text, int index, bool continuousFraction )
		{
			char sign = '\0';

			if ( 'n' != text[ index ] )
				sign = text[ index++ ];

			// count the n's and note after which of them a group separator is shown
			int digits = 0;
			System.Collections.Generic.List<int> commas = new System.Collections.Generic.List<int>( );

			while ( index < text.Length )
			{
				if ( 'n' == text[ index ] )
					digits++;
				else if ( ',' == text[ index ] && digits > 0 && index + 1 < text.Length && 'n' == text[ index + 1 ] )
					commas.Add( digits - 1 );
				else
					break;

				index++;
			}

			NumberSection section = new NumberSection( digits );
			int signChars = '\0' == sign ? 0 : 1;

			for ( int i = 0; i < digits + signChars; i++ )
			{
				DigitChar digit = new DigitChar( section );
				digit.HasComma = i >= signChars && commas.Contains( i - signChars );
				section.DisplayChars.Add( digit );
			}

			if ( '\0' != sign )
			{
				section.MinValue = -section.MaxValue;
				section.SignType = '+' == sign ? SignDisplayType.ShowAlways : SignDisplayType.ShowWhenNegative;
				section.lastConvertedMinValWithFractionPart = section.MinValue;
			}

			this.AddSection( section );
			this.state = State.Number;

			// a '.' followed by n's is the fraction part
			int fractionDigits = 0;
			while ( index + 1 + fractionDigits < text.Length && 'n' == text[ index + 1 + fractionDigits ] )
				fractionDigits++;

			if ( index < text.Length && '.' == text[ index ] && fractionDigits > 0 )
			{
				LiteralSection separatorSection = new LiteralSection( );
				DecimalSeperatorChar separator = new DecimalSeperatorChar( '.' );
				separator.Initialize( separatorSection );
				separator.IncludeMethod = DisplayCharIncludeMethod.IncludeIfFilled;
				separatorSection.DisplayChars.Add( separator );
				this.AddSection( separatorSection );

				FractionPart fraction = continuousFraction
					? new FractionPartContinuous( fractionDigits )
					: new FractionPart( fractionDigits );

				this.AddSection( fraction );
				this.state = State.FractionPart;

				if ( '\0' != sign )
					section.lastConvertedMinValWithFractionPart = section.MinValue - (decimal)fraction.MaxValue;

				index += 1 + fractionDigits;
			}

			return index;
		}

		#endregion // ParseNumber

		#region AddInputChar

		private void AddInputChar( char maskChar )
		{
			DisplayCharsEditSection section = this.currentSection as DisplayCharsEditSection;

			if ( null == section || typeof( DisplayCharsEditSection ) != section.GetType( ) )
			{
				section = new DisplayCharsEditSection( );
				this.AddSection( section );
			}

			DisplayCharBase displayChar;

			switch ( maskChar )
			{
				case '#':
				case '9':
					displayChar = new DigitChar( section );
					break;
				case 'A':
				case 'a':
					displayChar = new AlphaNumericChar( section );
					break;
				case 'L':
				case '?':
					displayChar = new AlphaChar( section );
					break;
				default:
					displayChar = new KeyboardAndForeignChar( section );
					break;
			}

			// the upper case placeholders (and # and &) must be filled in
			displayChar.Required = '#' == maskChar || 'A' == maskChar || 'L' == maskChar || '&' == maskChar;
			displayChar.FilterType = this.filter;

			section.DisplayChars.Add( displayChar );
			this.state = State.Initial;
		}

		#endregion // AddInputChar

		#region AddLiteral

		private void AddLiteral( char c )
		{
			LiteralSection section = this.currentSection as LiteralSection;

			// a decimal separator stays a section of its own
			if ( null == section || section.DisplayChars[0] is DecimalSeperatorChar )
			{
				section = new LiteralSection( );
				this.AddSection( section );
			}

			section.DisplayChars.Add( new LiteralChar( c, section ) );
		}

		#endregion // AddLiteral

		#region AddSection / FollowsDigits

		private void AddSection( SectionBase section )
		{
			this.sections.Add( section );
			this.currentSection = section;
		}

		// A '.' or ',' right after a number or digit placeholders is a decimal or group separator.
		private bool FollowsDigits
		{
			get
			{
				return null != this.currentSection &&
					( typeof( NumberSection ) == this.currentSection.GetType( ) ||
					  typeof( DisplayCharsEditSection ) == this.currentSection.GetType( ) );
			}
		}

		#endregion // AddSection / FollowsDigits
	}
}
