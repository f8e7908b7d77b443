/*
 * Turns a wildcard pattern into an anchored .NET regular expression: * becomes .*, ? becomes ., #
 * becomes \d, [set] and [!set] become character classes, and other regex metacharacters are
 * escaped. The static Convert builds an instance whose Parse walks the pattern once with a
 * two-state machine and hands each bracketed span to ParseSet. Failures are recorded in _error
 * rather than thrown, and Convert reports them as an out Exception or, in the Regex overload, a
 * null result.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using Infragistics;
using Infragistics.Win;
using Infragistics.Shared;
namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Wild card to Regular Expression converter.
	/// </summary>
	internal class WildcardToRegexConverter
	{
		/// <summary>
		/// '-' and '!' are absent, so a range such as [a-z] reaches the regex class unchanged.
		/// </summary>
		private const String REGEX_SPECIAL_CHARS = "[]{}()\\.+*?^$";

		private String _wildcard;
		private StringBuilder _regex;
		private String _error;

		private WildcardToRegexConverter(String wildcard)
		{
			_wildcard = wildcard;
			_regex = new StringBuilder(wildcard.Length);
		}

		/// <summary>
		/// Example: "a*b" becomes new Regex("^a.*b$", ExplicitCapture | Singleline); any parse
		/// error returns null instead.
		/// </summary>
		public static Regex Convert(String wildcard, bool ignoreCase)
		{
			String pattern;
			RegexOptions options;
			Exception error;
			WildcardToRegexConverter.Convert(wildcard, out pattern, out options, out error);

			if (null == error)
			{
				if (ignoreCase)
					options |= RegexOptions.IgnoreCase;

				return new Regex(pattern, options);
			}

			return null;
		}

		public static void Convert(String wildcard,
			out String regex, out RegexOptions options, out Exception error)
		{
			if (null == wildcard || 0 == wildcard.Length)
			{
				options = RegexOptions.None;
				regex = null;
				error = new Exception(SR.GetString("Filter_WildCardEmpty"));
				return;
			}

			WildcardToRegexConverter converter = new WildcardToRegexConverter(wildcard);
			converter.Parse();
			
			if (null == converter._error && converter._regex.Length > 0)
			{
				// The anchors force the whole value to match, and Singleline lets the . produced
				// by ? and * also match newlines.
				regex = "^" + converter._regex.ToString() +"$";
				options = RegexOptions.ExplicitCapture | RegexOptions.Singleline;
				error = null;
			}
			else
			{
				error = new Exception(converter._error);
				options = RegexOptions.None;
				regex = null;
			}
		}

		#region Nested Class: ParseState
		private enum ParseState
		{
			Initial,
			Bracket
		}

		#endregion // Nested Class: ParseState


		private void Parse()
		{
			ParseState state = ParseState.Initial;

			int bracketLocation = -1;

			StringBuilder sb = _regex;
			String s = _wildcard;

			for (int i = 0; i < s.Length; ++i)
			{
				char ch = s[i];

				// This test comes first, so inside a bracket every character but ']' falls through
				// all branches and is read later by ParseSet from the saved span; the first ']'
				// closes the set.
				if (ParseState.Bracket == state && ']' == ch)
				{
					// For "a[!0-9]" the '[' is at 1 and the ']' at 6, so ParseSet(2, 5) emits
					// [^0-9] and the result is ^a[^0-9]$.
					this.ParseSet(1 + bracketLocation, i - 1);
					state = ParseState.Initial;
				}
				else if (ParseState.Initial == state && '[' == ch)
				{
					bracketLocation = i;
					state = ParseState.Bracket;
				}
				else if (ParseState.Initial == state && '#' == ch)
				{
					sb.Append("\\d");
				}
				else if (ParseState.Initial == state && '?' == ch)
				{
					sb.Append('.');
				}
				else if (ParseState.Initial == state && '*' == ch)
				{
					sb.Append(".*");
				}
				else if (ParseState.Initial == state)
				{
					// append any regular expression special chars with escapes
					if (0 <= REGEX_SPECIAL_CHARS.IndexOf(ch))
						sb.Append('\\');

					sb.Append(ch);
				}
			}

			// An unclosed set such as "ab[c" fails here; an earlier ParseSet error also stays,
			// since nothing clears _error.
			if (ParseState.Bracket == state)
				_error = SR.GetString("Filter_WildCard_InvalidCharClass");
		}

		private void ParseSet(int si, int ei)
		{
			StringBuilder sb = _regex;
			String p = _wildcard;

			// ei < si happens for the empty set "[]".
			if (ei < si)
			{
				_error = SR.GetString("Filter_WildCard_InvalidCharClass");
				return;
			}

			sb.Append('[');

			// test for inverse
			if ('!' == p[si])
			{
				// if there's nothing else in the brackets...
				if (si == ei)
				{
					_error = SR.GetString("Filter_WildCard_InvalidCharClass");
					return;
				}

				// turn [!...] into [^...]
				sb.Append('^');

				si++;
			}

			for (int i = si; i <= ei; i++)
			{
				char ch = p[i];

				// escape any special chars
				if (0 <= REGEX_SPECIAL_CHARS.IndexOf(ch))
					sb.Append('\\');

				sb.Append(ch);
			}

			sb.Append(']');
		}
	}
}
