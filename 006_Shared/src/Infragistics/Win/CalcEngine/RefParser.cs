#region Using directives

using System;
using System.Collections;
using System.Windows.Forms;

using System.Text;
using System.Diagnostics;
using Infragistics.Shared;

#endregion

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Reference parser class that parses the reference, tuple by tuple.
	/// The base class is the ref parser. 
	/// </summary>
	public class RefParser : IEnumerable
	{
		#region Constants

		/// <summary>
		/// If a reference name starts with this string, it is considered an
		/// absolute reference, which begins at the workbook level.
		/// </summary>
		public const string RefFullyQualifiedString = "//";

		/// <summary>
		/// character used to separate references (scopes).
		/// </summary>
		public const char RefSeperator = '/';

		/// <summary>
		/// character used to separate references (scopes), specified as a string.
		/// </summary>
		public const string RefSeperatorString = "/";

		/// <summary>
		/// the start of an annotation
		/// </summary>
		public const char RefBeginScope = '(';

		/// <summary>
		/// the end of an annotation
		/// </summary>
		public const char RefEndScope = ')';

		/// <summary>
		/// the annotation separator string
		/// </summary>
		public const string RangeSeparator = ":";

		/// <summary>
		/// the annotation separator string specified with spaces surrounding it.
		/// </summary>
		public const string RangeSeparatorWithSpaces = " " + RangeSeparator + " ";

		/// <summary>
		/// the escape character
		/// </summary>
		public const char EscapeCharacter = '\\';

		/// <summary>
		/// Used within quoted strings
		/// </summary>
		public const char QuotesCharacter = '\"';

		/// <summary>
		/// Character used to separate name/value pairs within a scope.
		/// </summary>
		public const char NameValuePairSeparatorCharacter = ',';

		/// <summary>
		/// Character used to separate the name and value within each name/value pair.
		/// </summary>
		public const char NameValueSeparatorCharacter = '=';

		#endregion

		#region Private Fields

		/// <summary>
		/// array of tuple objects
		/// </summary>
		private ArrayList tuples = new ArrayList( );

		private RefParserFlags flags	= 0;

		#region SPECIAL_CHARACTERS...

		private static string SPECIAL_CHARACTERS = new string( new char[] { 
			RefBeginScope,
			RefEndScope,
			RefSeperator,
			EscapeCharacter,
			QuotesCharacter,
			NameValuePairSeparatorCharacter,
			NameValueSeparatorCharacter,
			'[',
			']',
		} );

		private static string SPECIAL_CHARACTERS_WITHIN_QUOTES = new string( new char[] { EscapeCharacter, QuotesCharacter } );

		// Make it faster to look up special characters by using prime numbers concept.
		// 
		private static readonly long mask_specialCharacters = 1;
		private static readonly long mask_specialCharactersWithinQuotes = 1;

		static RefParser( )
		{
			// Make it faster to look up special characters by using prime numbers concept.
			// 
			foreach ( char c in SPECIAL_CHARACTERS )
			{
				long newMask = mask_specialCharacters * (int)c;
				if ( newMask > mask_specialCharacters )
					mask_specialCharacters = newMask;
				else
				{
					// If can't represent, reset to zero instead.
					// 
					mask_specialCharacters = 0;
					break;
				}
			}

			foreach ( char c in SPECIAL_CHARACTERS_WITHIN_QUOTES )
			{
				long newMask = mask_specialCharactersWithinQuotes * (int)c;
				if ( newMask > mask_specialCharactersWithinQuotes )
					mask_specialCharactersWithinQuotes = newMask;
				else
				{
					// If can't represent, reset to zero instead.
					// 
					mask_specialCharactersWithinQuotes = 0;
					break;
				}
			}
		}
		#endregion // SPECIAL_CHARACTERS...

		#endregion	// Private Fields

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public RefParser ( )
		{
		}

		/// <summary>
		/// Constructor that parses the ref name. 
		/// </summary>
		/// <param name="refName">
		/// Reference string
		/// </param>
		public RefParser ( String refName )
		{										
			String msg = this.ParseReference( refName );
			if ( msg != null )
				throw new UltraCalcException( msg );
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="rp">RefParser to copy</param>
		public RefParser( RefParser rp )
		{
			flags = rp.flags;
			foreach ( RefTuple tuple in rp )
				this.tuples.Add( new RefTuple( tuple ) );
		}

		#endregion

		#region Public Properties

			#region TupleCount

		/// <summary>
		/// Number of tuples
		/// </summary>
		public int TupleCount
		{
			get { return this.tuples.Count; }
		}

			#endregion
			
			#region this[index]

		/// <summary>
		/// property indexer.
		/// </summary>
		public RefTuple this [ int index ] 
		{ 
			get { return (RefTuple)tuples[index]; }
		}

			#endregion

			#region LastTuple

		/// <summary>
		/// Last tuple
		/// </summary>
		public RefTuple LastTuple
		{
			get
			{
				int cnt = this.tuples.Count;
				if ( 0 >= cnt )
					return null;

				return (RefTuple)this.tuples[ cnt - 1 ];
			}
		}

			#endregion

			#region NextToLastTuple
		/// <summary>
		/// Returns the next to last tuple.
		/// </summary>
		public RefTuple NextToLastTuple
		{
			get
			{
				if ( this.tuples.Count > 1 )
					return (RefTuple)this.tuples[ this.tuples.Count - 2 ];

				return null;
			}
		}

			#endregion

			#region IsFullyQualified

		/// <summary>
		/// True if the parsed reference is fully qualified. Fully qualified references start with "//"
		/// </summary>
		public bool IsFullyQualified 
		{ 
			get { return 0 != ((int)RefParserFlags.FullyQualified & (int)this.flags); } 
		}

			#endregion

			#region IsRoot

		/// <summary>
		/// True if the parsed reference originally began with a root marker / (single slash).
		/// </summary>
		public bool IsRoot 
		{
			get { return 0 != ((int)RefParserFlags.Root & (int)this.flags); }
		}

			#endregion

			#region IsRelative

		/// <summary>
		/// True if the reference is relative. A relative reference is one that's not fully qualified.
		/// </summary>
		public bool IsRelative
		{
			get 
			{ 
				return false == this.IsRoot && false == this.IsFullyQualified;  
			}
		}

			#endregion

			#region HasRelativeIndex

		/// <summary>
		/// True if the reference has [..] in it.
		/// </summary>
		public bool HasRelativeIndex
		{
			get { return 0 != ((int)RefParserFlags.HasRelativeIndex & (int)this.flags); }
		}

			#endregion

			#region HasScopeAll

		/// <summary>
		/// True if the reference has [*] in it.
		/// </summary>
		public bool HasScopeAll
		{
			get { return 0 != ((int)RefParserFlags.HasScopeAll & (int)this.flags); }
		}

			#endregion

			#region HasAbsoluteIndex

		/// <summary>
		/// True if the reference has [0] in it.
		/// </summary>
		public bool HasAbsoluteIndex
		{
			get { return 0 != ((int)RefParserFlags.HasAbsoluteIndex & (int)this.flags); }
		}

			#endregion

			#region HasSummaryScope

			// Added HasSummaryScope, so when cloning references etc... we can ignore the "Summary" scope.
			// 
			/// <summary>
			/// Indicates whether the reference has .. at the end, which represents summary scope.
			/// </summary>
			public bool HasSummaryScope
			{
				get { return 0 != ( (int)RefParserFlags.HasSummaryScope & (int)this.flags ); }
			}

			#endregion // HasSummaryScope

			#endregion	// Public Properties

		#region Private/Internal Methods

			#region SetFlag
		/// <summary>
		/// Sets the flag.
		/// </summary>
		/// <param name="flag">Flag to set or clear.</param>
		/// <param name="value">True to set. False to clear.</param>
		private void SetFlag( RefParserFlags flag, bool value )
		{
			if ( value )
				this.flags |= flag;
			else
				this.flags &= ~flag;
		}

			#endregion	// SetFlag

			#region MarkIndices
		/// <summary>
		/// Marks indices, fixes vars
		/// </summary>
		private void MarkIndices( )
		{
			tuples.TrimToSize( );

			// Clear out the index bits.
			this.flags &= ~( RefParserFlags.HasAbsoluteIndex | RefParserFlags.HasScopeAll | 
				RefParserFlags.HasRelativeIndex | RefParserFlags.HasSummaryScope );
			
			if ( tuples.Count > 0 )
			{
				foreach ( RefTuple rftpl in tuples )
				{
					if ( rftpl.Scope == RefTuple.RefScope.RelativeIndex ) 
						this.flags |= RefParserFlags.HasRelativeIndex;

					if ( rftpl.Scope == RefTuple.RefScope.All ) 
						this.flags |= RefParserFlags.HasRelativeIndex | RefParserFlags.HasScopeAll;

					if ( rftpl.Scope == RefTuple.RefScope.Index ) 
						flags |= RefParserFlags.HasAbsoluteIndex;

					// Break out if we're done
					if ( this.HasRelativeIndex && this.HasAbsoluteIndex && this.HasScopeAll )
						break;
				}

				((RefTuple)tuples[ tuples.Count - 1 ]).Last = true;

				if ( tuples.Count > 1 )
					((RefTuple)tuples[ tuples.Count - 2 ]).NextToLast = true;

				if ( ( (RefTuple)tuples[ tuples.Count - 1 ] ).Scope == RefTuple.RefScope.SummaryValue )
					this.flags |= RefParserFlags.HasSummaryScope;
			}
		}
			#endregion	// MarkIndices

			#region MarkRelativeIndices

		/// <summary>
		/// Marks relative indices in the target RefParser indicating
		/// them as not requiring the relative indices. This is used
		/// for converting formulas back so that relative 'this's are
		/// not written where they can use the inherited 'this's.
		/// </summary>
		/// <param name="targetRP">RefParser to mark.</param>
		/// <param name="forceLastTuple">When deciding to mark last tuple indices of the base refernece. </param>
		virtual public void MarkRelativeIndices( RefParser targetRP, bool forceLastTuple )
		{
			int baseCount = this.TupleCount;
			int baseIdx = 0;
			int mergeCount = targetRP.TupleCount;
			int mergeIdx = 0;

			// If one is fully qualified and the other isn't, move to the first
			// reference.
			if ( this.IsFullyQualified != targetRP.IsFullyQualified )
			{
				if ( this.IsFullyQualified )
					baseIdx++;

				if ( targetRP.IsFullyQualified )
					mergeIdx++;
			}

			for ( ; baseIdx < baseCount && mergeIdx < mergeCount; baseIdx++, mergeIdx++ )
			{
				RefTuple baseRT = this[baseIdx];
				RefTuple mergeRT = targetRP[mergeIdx];

				// If the tuples are not of the same type, stop processing.
				if ( baseRT.Type != mergeRT.Type )
					break;

				// Process the tuple based on the type.
				if ( baseRT.Type == RefTuple.RefType.Identifier )
				{
					if ( baseRT.IsSameIdentifier( mergeRT ) )
					{
						if ( baseRT.NextToLast )
						{
							if ( LastTuple.Scope == RefTuple.RefScope.RelativeIndex
								|| LastTuple.Scope == RefTuple.RefScope.All
								|| RefTuple.RefScope.Index == LastTuple.Scope )
							{
								mergeRT.Marked = true;
							}
						}

						if ( baseRT.Scope == RefTuple.RefScope.RelativeIndex
							|| baseRT.Scope == RefTuple.RefScope.All
							|| RefTuple.RefScope.Index == baseRT.Scope )
						{
							mergeRT.Marked = true;
						}
					}
					else
					{
						// If neither tuple is the last one, or the base has a summary scope,
						// there is nothing to mark.
						if ( ( ! baseRT.Last && ! mergeRT.Last )
							|| baseRT.Scope == RefTuple.RefScope.SummaryValue )
							break;

						// Make sure we don't mark the last tuples if the range has .. summary scope.
						// 
						if ( mergeRT.Scope == RefTuple.RefScope.SummaryValue )
							return;

						if ( ! forceLastTuple
							&& baseRT.Scope != RefTuple.RefScope.RelativeIndex
							&& baseRT.Scope != RefTuple.RefScope.All
							&& RefTuple.RefScope.Index != baseRT.Scope )
							break;

						mergeRT.Marked = true;
						return;
					}
				}
			}
		}

			#endregion

			#region Merge
		/// <summary>
		/// Merges two reference parsers using a third as a switch. If base is fully qualified
		/// the merge references is used as is. Otherwise, it's merged with the relative reference.
		/// </summary>
		/// <param name="baseRP">Base RP that we're merging to.</param>
		/// <param name="mergeRP">RP that we're merging from.</param>
		/// <param name="respectMarked">Determines if we need to respect marked</param>
		public void Merge( RefParser baseRP, RefParser mergeRP, bool respectMarked )
		{
			this.SetFlag( RefParserFlags.FullyQualified, baseRP.IsFullyQualified );
			this.SetFlag( RefParserFlags.Root, baseRP.IsRoot );

			if ( baseRP.IsRelative )
			{
				throw new UltraCalcException( SR.GetString( "Error_RP_MergeRelativeBase" ) );
			}

			int baseCount = baseRP.TupleCount;
			int baseIdx = 0;
			int mergeCount = mergeRP.TupleCount;
			int mergeIdx = 0;

			// Add in the fully qualifiers here.  Only add in the base fully qualifier
			// if they are different.
			if ( baseRP.IsFullyQualified )
			{
				if ( mergeRP.IsFullyQualified && false == baseRP[baseIdx].IsSameIdentifier( mergeRP[mergeIdx] ) )
				{
					for ( int i = 0; i < mergeRP.TupleCount; i++ )
					{
						this.tuples.Add( new RefTuple( mergeRP[i] ) );
					}
					this.SetFlag( RefParserFlags.Root, mergeRP.IsRoot );
					this.MarkIndices( );
					return;
				}
				else
				{
					this.tuples.Add( new RefTuple( baseRP[baseIdx] ) );
					baseIdx++;
				}
			}

			if ( mergeRP.IsFullyQualified )
				mergeIdx++;

			for ( ; mergeIdx < mergeCount; mergeIdx++ )
			{
				if ( mergeRP[mergeIdx].Type == RefTuple.RefType.Identifier )
					break;
			}

			for ( ; baseIdx < baseCount; baseIdx++ )
			{
				if ( baseRP[baseIdx].Type == RefTuple.RefType.Identifier )
					break;
			}

			if ( baseRP.IsRoot && false == mergeRP.IsRoot )
			{				
				RefTuple mergeRT = mergeRP[ mergeIdx ];
				
				//Check all base tuples for tuples that don't appear in the relative
				//reference. Add them (as is) to our target reference.
				for ( ; baseIdx < baseCount; baseIdx++ )
				{
					RefTuple baseRT = baseRP[baseIdx];
					if ( baseRT.Last )
						break;

					if ( 0 == string.Compare( baseRT.Name, mergeRT.Name, true ) )
						break;

					this.tuples.Add( new RefTuple( baseRT ) );
					
				}
			}
			
			// At this point, we have an accurate record of all identifiers that the
			// base parser has that the merge parser may not have. In short, any
			// reference that was entered as a fully qualified reference will not be
			// confused with skipping references from the base reference - they will
			// be skipped.
			for ( ; baseIdx < baseCount && mergeIdx < mergeCount; )
			{
				RefTuple baseRT = baseRP[baseIdx];
				RefTuple mergeRT = mergeRP[mergeIdx];

				// Skip indices
				if ( baseRT.Type != RefTuple.RefType.Identifier && baseRT.IsSameTuple( mergeRT ) )
				{
					this.tuples.Add( new RefTuple( baseRT ) );
					baseIdx++;
					mergeIdx++;
					continue;
				}

				//baseIdx and mergeIdx must be identifiers. If the merge reference is
				//not an identifier, we must move to the next tuple.
				if ( mergeRT.Type != RefTuple.RefType.Identifier )
				{
					mergeIdx++;
					continue;
				}

				//Make sure we don't skip any new identifiers in the base reference.
				if ( baseRT.Type != RefTuple.RefType.Identifier )
				{
					baseIdx++;
					this.tuples.Add( new RefTuple( baseRT ) );					
					continue;
				}
				
				// If the base and merge tuple names are the same, merge them
				if ( baseRT.IsSameIdentifier( mergeRT ) )
				{
					// Base tuples can be marked too if they are the last tuple and have a relative index
					// or ScopeAll on them. Check the last tuple of the merge reference and its marked
					// state for such cases, so the reference stays fully qualified when re-writing.
					// 
					bool mergeRefMarked = false;
					if ( respectMarked )
					{
						if ( false == mergeRT.Last )
						{
							RefTuple mergeLastTpl = mergeRP[ mergeIdx + 1 ];
							if ( mergeLastTpl.Last )
								mergeRefMarked = mergeLastTpl.Marked;
						}
						mergeRefMarked = mergeRefMarked || mergeRT.Marked;
					}

					// If the tuple doesn't affect the fully qualified status of the
					// reference, only copy the name over. Otherwise respect the indices.
					if ( mergeRefMarked )
						this.tuples.Add( new RefTuple( mergeRT.Name ) );
					else if ( RefTuple.RefScope.Any == mergeRT.Scope )
						this.tuples.Add( new RefTuple( baseRT ) );
					else
						this.tuples.Add( new RefTuple( mergeRT ) );

					baseIdx++;
					mergeIdx++;
				}
				else
					break;
			}

			// Add in any extra merge references.
			for ( ; mergeIdx < mergeCount; mergeIdx++ )
			{
				RefTuple mergeRT = mergeRP[mergeIdx];
				if ( mergeRT.Type != RefTuple.RefType.Identifier )
				{
					continue;
				}
				else
				{
					this.tuples.Add( new RefTuple( mergeRT ) );
				}
			}

			this.MarkIndices( );
		}

			#endregion	// Merge
		
			#region BuildReference
		/// <summary>
		/// Merges two reference parsers using the relative reference for the base, two 
		/// indices of the base for top-level relative references, and then the extended 
		/// reference. If the own relative reference already starts with two indices,
		/// merges it in as-is.
		/// </summary>
		/// <param name="baseRP">Base RP that we're merging to.</param>
		/// <param name="mergeRP">RP that we're merging from.</param>
		public void BuildReference( RefParser baseRP, RefParser mergeRP )
		{
			this.SetFlag( RefParserFlags.FullyQualified, baseRP.IsFullyQualified );
			this.SetFlag( RefParserFlags.Root, baseRP.IsRoot );

			if ( baseRP.IsRelative )
			{
				throw new UltraCalcException( SR.GetString( "Error_RP_MergeRelativeBase" ) );
			}

			if ( mergeRP.IsFullyQualified )
			{
				throw new UltraCalcException( SR.GetString( "Error_RP_MergeRelativeBase" ) );
			}

			int baseCount = baseRP.TupleCount - 1;
			int mergeCount = mergeRP.TupleCount;
			int mergeSkipCount = 0;

			if ( false == mergeRP.IsRoot )
			{
				// Get the number of identifiers to skip in the merge.	
				for ( int i = 0; i < mergeCount; i++ )
				{
					if ( mergeRP[i].Type == RefTuple.RefType.Identifier )
						break;					
					else if ( mergeRP[i].Type == RefTuple.RefType.ImplicitIndex )
					{
						//Get the number of identifiers to use in the base.
						baseCount -= 1;

						//Always skip the base's highest level of identifier in the case
						//of a relative reference of the form [0]/SOME_REF
						mergeSkipCount++;
					}
					else if ( mergeRP[i].Type == RefTuple.RefType.ExplicitThis )
						mergeSkipCount++;
				}
			}
			else
			{
				//Only the highest level of the base ref is copied when the
				//extended reference is a root based reference.
				baseCount = 1;
			}

			for ( int baseIdx = 0; baseIdx < baseCount; baseIdx++ )
			{
				this.tuples.Add( new RefTuple( baseRP[baseIdx] ) );
			}

			for ( int mergeIdx = mergeSkipCount; mergeIdx < mergeCount; mergeIdx++ )
			{
				this.tuples.Add( new RefTuple( mergeRP[mergeIdx] ) );
			}
			
			this.MarkIndices( );
		}

			#endregion BuildReference

			#region Escapement & Static Helpers

				#region DoesCharNeedEscaping

		/// <summary>
		/// Determines if the specified char needs to be escaped when specified in a formula.
		/// </summary>
		/// <param name="c">Character to determine the escapement of.</param>
		/// <param name="withinQuotes">True to check if the character can remain unescaped when 
		/// specified within quotes."</param>
		/// <returns>Returns true if the character needs to be escaped.</returns>
		internal static bool DoesCharNeedEscaping( char c, bool withinQuotes )
		{
			if ( !withinQuotes )
				return DoesCharNeedEscaping( c );
			return DoesCharNeedEscapingWithinQuotes( c );
		}

		internal static bool DoesCharNeedEscaping( char c )
		{
			Debug.Assert( 0 != mask_specialCharacters % (int)c || -1 == SPECIAL_CHARACTERS.IndexOf( c ) );
			return 0 == ( mask_specialCharacters % (int)c ) 
				&& -1 != SPECIAL_CHARACTERS.IndexOf( c );
		}

		internal static bool DoesCharNeedEscapingWithinQuotes( char c )
		{
			Debug.Assert( 0 != mask_specialCharactersWithinQuotes % (int)c || -1 == SPECIAL_CHARACTERS_WITHIN_QUOTES.IndexOf( c ) );
			return 0 == ( mask_specialCharactersWithinQuotes % (int)c )
				&& -1 != SPECIAL_CHARACTERS_WITHIN_QUOTES.IndexOf( c );
		}

				#endregion // DoesCharNeedEscaping

				#region EscapeString

		/// <summary>
		/// Escapes special characters within the given string.
		/// </summary>
		/// <param name="text">Text want to escape.</param>
		/// <param name="withinQuotes">Setting this to true indicates that the text will be within quotes and certain characters that need
		/// to be escaped outside quotes will remain unescaped.</param>
		/// <returns>Returns escaped text.</returns>
		public static string EscapeString( string text, bool withinQuotes )
		{
			StringBuilder sb = null;

			for ( int i = 0; i < text.Length; i++ )
			{
				char c = text[ i ];
				if ( ( RefParser.DoesCharNeedEscaping( c, withinQuotes ) ) ||
					( ( 0 == i || 1 + i == text.Length ) && ( ! withinQuotes && char.IsWhiteSpace( c ) ) ) )
				{
					// Allocate string builder only if the string contains any special characters. This
					// is for better performance.
					// 
					if ( null == sb )
						sb = new StringBuilder( text, 0, i, 2 * text.Length - i );

					sb.Append( EscapeCharacter ).Append( c );
				}
				else if ( null != sb )
					sb.Append( c );
			}

			return null != sb ? sb.ToString( ) : text;
		}

				#endregion // EscapeString

				#region UnEscapeString

		/// <summary>
		/// Removes escape characters ( and '\' characters ) from the string.
		/// </summary>
		/// <param name="text">Text to unescape.</param>
		/// <returns>Unescaped text.</returns>
		public static string UnEscapeString( string text )
		{
			StringBuilder sb = null;
			for ( int i = 0; i < text.Length; i++ )
			{
				char c = text[ i ];
				if ( EscapeCharacter == c )
				{
					if ( null == sb )
						sb = new StringBuilder( text, 0, i, text.Length - 1 );

					i++;
					if ( i < text.Length )
						sb.Append( text[ i ] );
				}
				else if ( null != sb )
					sb.Append( c );
			}

			return null != sb ? sb.ToString( ) : text;
		}

				#endregion // UnEscapeString

				#region NormalizeEscapement

		/// <summary>
		/// Normalizes the specified text's escapement by removing redundant escapement. 
		/// </summary>
		/// <param name="text">Text to normalize escapement of.</param>
		/// <param name="withinQuotes">True if the text specified is within quotes and certain
		/// characters that normally require escaping get treaded differently.</param>
		/// <returns>The text with normalized escapement.</returns>
		public string NormalizeEscapement( string text, bool withinQuotes )
		{
			string unescapedText = RefParser.UnEscapeString( text );
			return RefParser.EscapeString( unescapedText, withinQuotes );
		}

				#endregion // NormalizeEscapement

			#endregion // Escapement & Static Helpers

			#region Name Value Pair...

		#region NameValuePair
		/// <summary>
		/// Represents a name/value pair parsed from a scope.
		/// </summary>
		public class NameValuePair
		{
			private object tag;
			private string name;
			private string value;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="name">Name of the pair.</param>
			/// <param name="value">Value of the pair.</param>
			public NameValuePair( string name, string value )
			{
				this.name = name;
				this.value = value;
			}

			/// <summary>
			/// Name of the name/value pair.
			/// </summary>
			public string Name
			{
				get { return this.name; }
			}

			/// <summary>
			/// Value of the name/value pair.
			/// </summary>
			public string Value
			{
				get { return this.value; }
			}

			/// <summary>
			/// Gets or sets an arbitrary object associated with the pair.
			/// </summary>
			public object Tag
			{
				get { return this.tag; }
				set { this.tag = value; }
			}
		}

		#endregion // NameValuePair
		
		#region ParseNameValuePairs

		/// <summary>
		/// Parses name/values pairs into a NameValuePair array.
		/// </summary>
		/// <param name="pairs">NameValuePair array.</param>
		/// <param name="error">Outputs the parsing error.</param>
		/// <returns>NameValuePairs array.</returns>
		public static NameValuePair[] ParseNameValuePairs( string pairs, out string error )
		{
			NameValuePair[] ret;
			string unused;
			error = RefParser.ParseScopeHelper( pairs, out ret, out unused );
			return ret;
		}

		#endregion //ParseNameValuePairs

		#region TrimTrailingSpaces

		internal static void TrimTrailingSpaces( StringBuilder sb, int lastEscapedCharIndex )
		{
			for ( int i = sb.Length - 1; i >= 0 && i > lastEscapedCharIndex; i-- )
			{
				char c = sb[ i ];
				if ( ! char.IsWhiteSpace( c ) )
					break;

				sb.Remove( i, 1 );
			}
		}
		
		#endregion // TrimTrailingSpaces

		#region ScopeParseState
		// Made it a flags instead of an enum for performance.
		// We do bitsets opration instead of the switch case operations below
		// for parsing scope.
		// 
		[Flags]
		private enum ScopeParseState	
		{
			Initial = 0,

			Escape = 1,
			Column = 2,
			Value = 4,
			Quote = 8
		}

		#endregion // ScopeParseState

		#region RefParserFlags

		[Flags]
		private enum RefParserFlags
		{
			FullyQualified = 1,
			Root = 2,
			HasRelativeIndex = 4,
			HasSummaryScope = 8,
			HasAbsoluteIndex = 16,
			HasScopeAll = 32
		}

		#endregion // RefParserFlags

		#region State

		[Flags]
		private enum State
		{
			Tuple = 1,
			TupleEnded = 2,
			Escape = 4,
			Scope = 8,
			QuotedString = 16
		}

		#endregion // State

		#region ParseScopeHelper

		/// <summary>
		/// See ParseScope. 
		/// </summary>
		/// <param name="scope">Scope text to parse.</param>
		/// <param name="nameValuePairs">Outputs the parsed name/value pairs.</param>
		/// <param name="nonNameValuePairScope">Outputs the scope text when it isn't made of name/value pairs.</param>
		/// <returns>The parsing error, or null.</returns>
		internal static string ParseScopeHelper( string scope, out RefParser.NameValuePair[] nameValuePairs, out string nonNameValuePairScope )
		{
			nameValuePairs = null;
			nonNameValuePairScope = null;

			bool hitExceptionCase = false;
			string error = null;

			// Parse as a name/value pair one period.
			//
			ScopeParseState parseState = ScopeParseState.Column;
			ArrayList nvps = new ArrayList( 4 );

			StringBuilder sbColumn = new StringBuilder( );
			StringBuilder sbValue = new StringBuilder( );

			// We should take note of last index where there was an escaped characters.
			// We cannot use last index to a non-whitespace character because the unescaped white space
			// could be at the end.
			// 
			int lastEscapedCharIndex = -1;

			int i;
			char c;
			for ( i = 0; i < scope.Length; i++ )
			{
				c = scope[ i ];

				// If previous character was '\' or this is a non-special character, then skip processing.
				if ( ( ScopeParseState.Escape & parseState ) != 0 )
				{
					if ( ( ScopeParseState.Column & parseState ) != 0 )
					{
						lastEscapedCharIndex = sbColumn.Length;

						sbColumn.Append( c );
					}
					else
					{
						lastEscapedCharIndex = sbValue.Length;

						sbValue.Append( c );
					}

					parseState ^= ScopeParseState.Escape;
					continue;
				}

				if ( '\\' == c )
				{
					parseState |= ScopeParseState.Escape;
					continue;
				}

				// When a closing quote is encountered, save the name/value and reset state.
				if ( ( ScopeParseState.Quote == parseState ) && '\"' == c )
				{
					nvps.Add( new RefParser.NameValuePair( sbColumn.ToString( ), sbValue.ToString( ) ) );

					lastEscapedCharIndex = -1;

					sbColumn.Length = 0;
					sbValue.Length = 0;

					parseState = ScopeParseState.Initial;
					continue;
				}
				else if ( ScopeParseState.Quote == parseState )
				{
					// If in quotes, then skip until we reach the another quote.
					//
					sbValue.Append( c );
					continue;
				}

				if ( char.IsWhiteSpace( c ) )
				{
					// If we have ended the first name/value pair, then skip whitespace.
					//
					if ( 
							( (ScopeParseState.Column == parseState && 0 == sbColumn.Length)
							    || (ScopeParseState.Value == parseState && 0 == sbValue.Length)
							    || (ScopeParseState.Initial == parseState) )
					   )
					{
						continue;
					}
				}

				if ( ScopeParseState.Column == parseState && '=' == c )
				{
					if ( 0 == sbColumn.Length )
					{
						error = SR.GetString( "Error_RT_InvalidTuple_UnescapedCharacter", c, scope, i );
						hitExceptionCase = true;
						break;
					}
					
					TrimTrailingSpaces( sbColumn, lastEscapedCharIndex );
					parseState = ScopeParseState.Value;
					continue;
				}
				else if ( ScopeParseState.Value == parseState && '\"' == c )
				{
					if ( sbValue.Length > 0 )
					{
						error = SR.GetString( "Error_RT_InvalidTuple_UnescapedCharacter", c, scope, i );
						hitExceptionCase = true;
						break;
					}
					// If in quotes, then skip until we reach the another quote.
					//
					parseState = ScopeParseState.Quote;
					continue;
				}
				else if ( ScopeParseState.Value == parseState && ',' == c && 0 != sbValue.Length )
				{
					TrimTrailingSpaces( sbValue, lastEscapedCharIndex );
					nvps.Add( new RefParser.NameValuePair( sbColumn.ToString( ), sbValue.ToString( ) ) );

					lastEscapedCharIndex = -1;

					sbColumn.Length = 0;
					sbValue.Length = 0;

					parseState = ScopeParseState.Column;
					continue;
				}
				else if ( ScopeParseState.Initial == parseState && ',' == c )
				{
					// Skip any number of commas.
					
					parseState = ScopeParseState.Column;
					continue;
				}
            
				if ( DoesCharNeedEscaping( c ) )
				{
					error = SR.GetString( "Error_RT_InvalidTuple_UnescapedCharacter", c, scope, i );
					hitExceptionCase = true;
					break;
				}
				else if ( ScopeParseState.Column == parseState )
				{
					sbColumn.Append( c );
				}
				else if ( ScopeParseState.Value == parseState )
				{
					sbValue.Append( c );
				}
				else
				{
					error = SR.GetString( "Error_RT_InvalidScope", scope );
					hitExceptionCase = true;
					break;
				}
			}

			// Trim trailing spaces...
			// 
			if ( ! hitExceptionCase )
			{
				TrimTrailingSpaces( sbValue, lastEscapedCharIndex );

				// If we reached the end of the input with a column and value not added to 
				// the reference, then add it.
				//
				if ( i >= scope.Length && ScopeParseState.Value == parseState
					&& 0 != sbColumn.Length && 0 != sbValue.Length )
				{
					nvps.Add( new RefParser.NameValuePair( sbColumn.ToString( ), sbValue.ToString( ) ) );
				}
				else if ( ScopeParseState.Initial != parseState || i < scope.Length )
				{
					hitExceptionCase = true;

					if ( ScopeParseState.Escape == parseState )
					{
						error = SR.GetString( "Error_RT_InvalidTuple_UnescapedCharacter", scope[ scope.Length - 1 ], scope, scope.Length - 1 );
					}
					else if ( ScopeParseState.Quote == parseState )
					{
						error = SR.GetString( "Error_RP_MissingEndQuotes", scope );
					}
					else
					{
						error = SR.GetString( "Error_RT_InvalidScope", scope );
					}
				}
			}

			// If the first name/value pair wasn't valid, try to parse as a string.
			//
			if ( 0 >= nvps.Count )
			{
				// Reset to the column.
				//
				parseState = ScopeParseState.Value;
				sbValue.Length = 0;
				i = 0;
				
				lastEscapedCharIndex = -1;

				for ( ; i < scope.Length; i++ )
				{
					c = scope[ i ];

					if ( ( ScopeParseState.Escape & parseState ) != 0 )
					{
						lastEscapedCharIndex = sbValue.Length;

						sbValue.Append( c );
						parseState ^= ScopeParseState.Escape;
						continue;
					}

					if ( '\\' == c )
					{
						parseState |= ScopeParseState.Escape;
						continue;
					}
                    
					if ( '\"' == c && ScopeParseState.Quote == parseState )
					{
						parseState = ScopeParseState.Initial;
						continue;
					}
					else if ( '\"' == c && ScopeParseState.Value == parseState )
					{
						if ( sbValue.Length > 0 )
						{
							error = SR.GetString( "Error_RT_InvalidTuple_UnescapedCharacter", c, scope, i );
							break;
						}

						parseState = ScopeParseState.Quote;
						continue;
					}

					if ( ScopeParseState.Initial == parseState )
					{
						if ( char.IsWhiteSpace( c ) )
						{
							continue;
						}
						else
						{
							error = SR.GetString( "Error_RT_InvalidScope_CharactersAfterClosingQuotes", scope, i );
							break;
						}
					}

					if ( ScopeParseState.Value == parseState && 0 == sbValue.Length && char.IsWhiteSpace( c ) )
						continue;

					if ( ScopeParseState.Quote != parseState && DoesCharNeedEscaping( c ) )
					{
						error = SR.GetString( "Error_RT_InvalidTuple_UnescapedCharacter", c, scope, i );
						break;
					}

					sbValue.Append( c );
				}

				if ( i >= scope.Length )
				{
					TrimTrailingSpaces( sbValue, lastEscapedCharIndex );

					nonNameValuePairScope = sbValue.ToString( );
					error = null;
				}
			}
			else if ( ! hitExceptionCase )
			{
				nameValuePairs = (NameValuePair[])nvps.ToArray( typeof( RefParser.NameValuePair ) );
			}
			
			return error;
		}

				#endregion // ParseScopeHelper

			#endregion // Name Value Pair...
		
		#region ParseReference
		
		/// <summary>
		/// Internal method for parsing a reference. 
		/// </summary>
		/// <param name="refName">
		/// Reference string
		/// </param>
		private String ParseReference( String refName )
		{
			int i;
			char c;

			if ( refName == null )
				return SR.GetString( "Error_RT_NullRefName" );

			if ( refName.StartsWith( RefParser.RefFullyQualifiedString ) )
			{
				this.flags |= RefParserFlags.FullyQualified | RefParserFlags.Root;
				i = RefParser.RefFullyQualifiedString.Length;
			}
			else if ( refName.Length > 0 && refName[0] == '/' )
			{
				this.flags &= ~RefParserFlags.FullyQualified;
				this.flags |= RefParserFlags.Root;
				i = 1;
			}
			else
			{
				this.flags &= ~( RefParserFlags.FullyQualified | RefParserFlags.Root );
				i = 0;
			}

			tuples.Clear();

			State parseState = State.Tuple;

			StringBuilder sbTuppleText = new StringBuilder();

			for ( ; i < refName.Length; i++ )
			{
				c = refName[ i ];

				if ( ( State.Escape & parseState ) != 0 )
				{
					sbTuppleText.Append( c );
					parseState ^= State.Escape;
				}
				else if ( '\\' == c )
				{
					sbTuppleText.Append( c );
					parseState |= State.Escape;
				}
				else if ( ( State.QuotedString & parseState ) != 0 )
				{
					sbTuppleText.Append( c );

					if ( '\"' == c )
						parseState ^= State.QuotedString;
				}
				else if ( '/' == c && State.TupleEnded == parseState )
				{
					parseState = State.Tuple;
				}
				else if ( '/' == c && State.Tuple == parseState )
				{
					if ( 0 == sbTuppleText.Length )
						return SR.GetString( "Error_RP_EmptyElement", refName, i );

					tuples.Add( new RefTuple( sbTuppleText.ToString( ) ) );
					sbTuppleText.Length = 0;
				}
				else if ( '(' == c && State.Tuple == parseState )
				{
					if ( 0 == sbTuppleText.Length )
						return SR.GetString( "Error_RP_EmptyElement", refName, i );

					sbTuppleText.Append( c );
					parseState |= State.Scope;
				}
				else if ( ')' == c && ( State.Scope & parseState ) != 0 )
				{
					sbTuppleText.Append( c );
					tuples.Add( new RefTuple( sbTuppleText.ToString( ) ) );
					sbTuppleText.Length = 0;

					parseState ^= State.Tuple | State.Scope;
					parseState |= State.TupleEnded;
				}
				else if ( '\"' == c && ( State.Scope & parseState ) != 0 )
				{
					sbTuppleText.Append( c );
					parseState |= State.QuotedString;
				}
				else
				{
					if ( 0 == ( parseState & State.Scope ) && DoesCharNeedEscaping( c ) )
						return SR.GetString( "Error_RT_InvalidTuple_UnescapedCharacter", c, refName, i );

					sbTuppleText.Append( c );
				}
			}

			if ( ( State.Escape & parseState ) != 0 )
				return SR.GetString( "Error_RT_InvalidTuple_UnescapedCharacter", refName[ refName.Length - 1 ], refName, refName.Length - 1 );

			if ( State.Tuple == parseState )
			{
				if ( 0 == sbTuppleText.Length )
					if ( tuples.Count > 0 )
						return SR.GetString( "Error_RP_EmptyElement", refName, i );
					else
						return SR.GetString( "Error_RP_EmptyReference", refName );

				tuples.Add( new RefTuple( sbTuppleText.ToString( ) ) );
				sbTuppleText.Length = 0;
			}
			else if ( sbTuppleText.Length > 0 )
			{
				if ( ( State.QuotedString & parseState ) != 0 )
					return SR.GetString( "Error_RP_MissingEndQuotes", refName );
				else if ( ( State.Scope & parseState ) != 0 )
					return SR.GetString( "Error_RP_MissingCloseParenthesis", refName );
			}

			MarkIndices( );
			return null;
		}
		
		#endregion	//ParseReference

		/// <summary>
		/// Returns true if the input has fewer or the same tuples as this reference parser
		/// and each tuple in order contains the tuple supplied in the input.
		/// </summary>
		/// <param name="inputParsed">The reference for which we're testing if we are contained in.</param>
		/// <returns>
		/// True if we contain input's references, false otherwise.
		/// </returns>
		public bool Contains( RefParser inputParsed )
		{
			if ( inputParsed.TupleCount < this.TupleCount )
				return false;
			
			IEnumerator thisRP = this.GetEnumerator();
			IEnumerator targetRP = inputParsed.GetEnumerator();

			bool thisValid = thisRP.MoveNext();

			if ( !thisValid )
				throw new UltraCalcException( SR.GetString( "Error_RP_ContainsBase" ) );
			
			bool targetValid = targetRP.MoveNext();

			if ( !targetValid )
				throw new UltraCalcException( SR.GetString( "Error_RP_ContainsTarget" ) );
  
			while( thisValid && targetValid )
			{
				RefTuple thisRT	 = (RefTuple) thisRP.Current;
				RefTuple targetRT = (RefTuple) targetRP.Current;

				if ( !thisRT.Contains( targetRT ) )
					return false;

				thisValid = thisRP.MoveNext();
				targetValid = targetRP.MoveNext();
			}

			return true;
		}

		/// <summary>
		/// Returns true if the input has fewer or the same tuples as this reference parser
		/// and each tuple in order is a subset of the tuple supplied in the input.
		/// </summary>
		/// <param name="inputParsed">The reference for which we're testing if we are contained in.</param>
		/// <returns>
		/// True if we contain input's references, false otherwise.
		/// </returns>
		public bool IsSubset( RefParser inputParsed )
		{
			if ( inputParsed.TupleCount < this.TupleCount )
				return false;
			
			IEnumerator thisRP = this.GetEnumerator();
			IEnumerator targetRP = inputParsed.GetEnumerator();

			bool thisValid = thisRP.MoveNext();

			if ( !thisValid )
				throw new UltraCalcException( SR.GetString( "Error_RP_ContainsBase" ) );
			
			bool targetValid = targetRP.MoveNext();

			if ( !targetValid )
				throw new UltraCalcException( SR.GetString( "Error_RP_ContainsTarget" ) );
  
			while( thisValid && targetValid )
			{
				RefTuple thisRT	 = (RefTuple) thisRP.Current;
				RefTuple targetRT = (RefTuple) targetRP.Current;

				if ( !thisRT.IsSubset( targetRT ) )
					return false;

				thisValid = thisRP.MoveNext();
				targetValid = targetRP.MoveNext();
			}

			return true;
		}
		
		#endregion // Private/Internal Methods

		#region Public Methods

			#region ToString(StringBuilder sb)
		/// <summary>
		/// Adds the reference represented by the parse to the specified StringBuilder.
		/// </summary>
		/// <param name="sb">StringBuilder to append the reference to.</param>
		public void ToString( StringBuilder sb )
		{
			if ( this.IsFullyQualified )
				sb.Append( RefParser.RefFullyQualifiedString );
			else if ( this.IsRoot )
				sb.Append( RefParser.RefSeperator );

			for ( int i = 0; i < tuples.Count; i++ )
			{
				if ( i > 0 )
					sb.Append( '/' );

				((RefTuple)tuples[i]).ToString(sb);
			}
		}
			#endregion	// Base.ToString()
		
			#region ToString()
		/// <summary>
		/// Special overridden version of ToString.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			this.ToString(sb);
			return sb.ToString();
		}

			#endregion	// ToString
			
			#region GetEnumerator
			
			/// <summary>
			/// A new enumerator of RefTuples
			/// </summary>
			/// <returns>Interface IEnumerator for enumeration of RefTuples</returns>
			public IEnumerator GetEnumerator()
			{
				return tuples.GetEnumerator();
			}

		#endregion // GetEnumerator

		#endregion // Public Methods
	}
}
