using System;
using System.Globalization;
using System.Text;
using Infragistics.Shared;

namespace Infragistics.Win.CalcEngine
{
	#region RefTuple Class

	/// <summary>
	/// Class that represents a single element of a reference name.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// A RefTuple is composed of the identifier portion which represents the column, measure or band being referenced and - 
	/// optionally - a scoping portion which specifies additional information about the identifier's context.
	/// </para>
	/// </remarks>
	public class RefTuple
	{
		#region RefScope enum

		/// <summary>
		/// Enum that identifies the scope type of a <see cref="RefTuple"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The RefScope enum is used to indicate what type of scope if associated with a <b>RefTuple</b>. 
		/// The default value is Any.
		/// </para>
		/// </remarks>
		public enum RefScope
		{
			/// <summary>
			/// Referencing an unspecified single instance of some identifier.
			/// </summary>
			/// <remarks>
			/// <para class="note"><b>Note:</b></para>
			/// <para class="body">This value indicates that no scope was
			/// specified in the reference. How <i>Any</i> is interpreted depends on the 
			/// context of the reference.
			/// </para>
			/// </remarks>
			Any = 0,
			/// <summary>
			/// Indicates an index scope e.g. "(0)".
			/// </summary>
			Index = 1,
			/// <summary>
			/// Indicates a relative index scope e.g. "(+1)".
			/// </summary>
			RelativeIndex = 2,
			/// <summary>
			/// Indicates an identifier scope e.g. "(Date)".
			/// </summary>
			Identifier = 3,
			/// <summary>
			/// Indicates a summary scope e.g. "Column1()".
			/// </summary>
			SummaryValue = 4,
			/// <summary>
			/// Indicates all scope e.g. "(*)".
			/// </summary>
			All = 5,
			/// <summary>
			/// Used during construction of a RefTuple. Unlikely that the user 
			/// would encounter this value as it is set when parsing a string.
			/// </summary>
			Unknown = 6,
		}

		#endregion // RefScope enum

		#region RefTupleFlags enum

		[Flags]
		private enum RefTupleFlags
		{
			Marked = 1,
			Last = 2,
			NextToLast = 4,
			ScopeIDRequiresQuotes = 8,
		}

		#endregion // RefTupleFlags enum

		#region RefType enum

		/// <summary>
		/// Enum that identifies the type of a <see cref="RefTuple"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The RefType enum is used to indicate what type of identifier, if any, is associated with a <b>RefTuple</b>.
		/// </para>
		/// </remarks>
		public enum RefType
		{
			/// <summary>
			/// Identifies a reference type of Parent.
			/// </summary>
			Parent = 0,
			/// <summary>
			/// Identifier a reference type of ExplicitThis.
			/// </summary>
			ExplicitThis = 1,
			/// <summary>
			/// Identifier a reference type containing an identifier name.
			/// </summary>
			Identifier = 2,
			/// <summary>
			/// Used during construction of a RefTuple. Unlikely that the user 
			/// would encounter this value as it is set when parsing a string.
			/// </summary>
			Unknown = 3,
			/// <summary>
			/// Identifies an index standing without an identifier, as the leading "[0]" of a
			/// relative reference of the form [0]/SOME_REF.
			/// </summary>
			ImplicitIndex = 4,
		}

		#endregion // RefType enum

		#region Private Vars

			//  used for ParentType value which is ".."
			private const string ParentTypeString = "..";

			//  used for ExplicitThisType value which is "."
			private const string ExplicitThisTypeString = ".";

			//  used for All Scope which is "*"
			private const string AllScopeString = "*";

			//  holds the identifier, if ellipsed
			private string refName;

			//  holds the identifier portion of the scope, if ellipsed
			private string scopeIdentifier;
			
			//  holds the non-identifier portion of the scope, if ellipsed
			private int scopeIndex;

			//  flags
			private RefTupleFlags flags;
			
			//  holds the ref type
			private RefType refType = RefType.Unknown;
			
			//  holds the scope type
			private RefScope scopeType = RefScope.Unknown;

		#endregion //Private Vars

		#region Constructor

		/// <summary>
		/// Constructor used for cloning a RefTuple.
		/// </summary>
		/// <param name="clone">RefTuple to clone</param>
		public RefTuple(RefTuple clone)
		{
			this.refType		= clone.refType;
			this.refName		= clone.refName;
			this.scopeIdentifier= clone.scopeIdentifier;
			this.scopeType		= clone.scopeType;
			this.scopeIndex		= clone.scopeIndex;
			this.flags			= clone.flags;
		}

		/// <summary>
		/// Constructor used to create a new RefTuple.
		/// </summary>
		/// <param name="refName">String representation of RefTuple</param>
		public RefTuple(string refName)
		{
			this.refType	= RefType.Unknown;
			this.scopeType	= RefScope.Unknown;

			string	errorString = this.Parse(refName);

			if(errorString != null) 
				throw new UltraCalcException(errorString);
		}

		#endregion //Constructor

		#region Properties

		
		/// <summary>
		/// Read-only property for returning the ref type.
		/// </summary>
		public RefType Type
		{
			get
			{
				return this.refType;
			}
		}

		/// <summary>
		/// Read-write property for returning or setting the scope type.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The RefScope enum is used to indicate what type of scope if associated with a <b>RefTuple</b>. 
		/// The default value is Any.
		/// </para>
		/// </remarks>
		public RefScope Scope
		{
			get
			{
				return this.scopeType;
			}

			set
			{
				this.scopeType = value;
			}
		}

		/// <summary>
		/// Read-only property that returns the RefTuple name.
		/// </summary>
		public string Name
		{
			get
			{
				return this.refName;
			}
		}

		/// <summary>
		/// Returns or sets whether the tuple is marked.
		/// </summary>
		public bool Marked
		{
			get
			{
				return RefTupleFlags.Marked == (flags & RefTupleFlags.Marked);
			}
			set
			{
				if(this.Marked != value)
					flags ^= RefTupleFlags.Marked;
			}
		}

		/// <summary>
		/// Returns or sets whether the tuple is the last one.
		/// </summary>
		public bool Last
		{
			get
			{
				return RefTupleFlags.Last == (flags & RefTupleFlags.Last);
			}
			set
			{
				if(this.Last != value)
					flags ^= RefTupleFlags.Last;
			}
		}

		/// <summary>
		/// Returns or sets whether the tuple is the next to last one.
		/// </summary>
		public bool NextToLast
		{
			get
			{
				return RefTupleFlags.NextToLast == (flags & RefTupleFlags.NextToLast);
			}
			set
			{
				if(this.NextToLast != value)
					flags ^= RefTupleFlags.NextToLast;
			}
		}

		private bool ScopeIDRequiresQuotes
		{
			get
			{
				return RefTupleFlags.ScopeIDRequiresQuotes == (RefTupleFlags.ScopeIDRequiresQuotes & this.flags);
			}
			set
			{
				if(this.ScopeIDRequiresQuotes != value)
					this.flags ^= RefTupleFlags.ScopeIDRequiresQuotes;
			}
		}

		/// <summary>
		/// Returns the scope identifier (if any).
		/// </summary>
		public string ScopeID
		{
			get
			{
				return this.scopeIdentifier;
			}
		}

		/// <summary>
		/// Returns the scope index (if any).
		/// </summary>
		public int ScopeIndex
		{
			get
			{
				return this.scopeIndex;
			}
			set
			{
				this.scopeIndex = value;
			}
		}

		// Used in a couple of places to determine whether the tuple absolutely references a column. If
		// this value is true (i.e. will not change dynamically) then if we already have a ref to the branch
		// then we dont need to look at the branch anymore.
		//
		/// <summary>
		/// Returns whether the tuple absolutely references an identifier.
		/// </summary>
		public bool IsAbsolute
		{
			get
			{
				if (this.refType == RefTuple.RefType.Identifier)
				{
					switch(this.scopeType)
					{
						case RefScope.Index:
						case RefScope.Identifier:
						case RefScope.SummaryValue:
						case RefScope.All:
							return true;

						case RefScope.RelativeIndex:
						default:
							return false;
					}
				}

				return false;
			}
		}
		#endregion //Properties

		#region Methods

		#region Parse

		private string ParseAndNormalizeScope(string scopePortion, out string normalizedScopePortion)
		{
			normalizedScopePortion = null;

			RefParser.NameValuePair[] identParts;
			string normalizedIdent;
			string error = RefParser.ParseScopeHelper(scopePortion, out identParts, out normalizedIdent);

			if (error != null)
			{
				return error;
			}

			if ( identParts != null && identParts.Length > 0 )
			{
				StringBuilder normalized = new StringBuilder(scopePortion.Length);

				for ( int i = 0; i < identParts.Length; ++i )
				{
					if ( i > 0 )
					{
						normalized.Append(',');
					}
					RefParser.NameValuePair nvp = identParts[i];

					// the name should be normalized (case insensitive and 
					// no need for them to be escaped)
					normalized.Append(RefParser.EscapeString(nvp.Name.ToLower(CultureInfo.InvariantCulture), false));
					normalized.Append('=');
					normalized.Append('"');
					normalized.Append(RefParser.EscapeString(nvp.Value, true));
					normalized.Append('"');
				}

				// since we're broken up now, we wont need to requote 
				this.ScopeIDRequiresQuotes = false;
				normalizedScopePortion = normalized.ToString();
			}
			else if (normalizedIdent != null)
			{
				this.ScopeIDRequiresQuotes = true;
				normalizedScopePortion = RefParser.EscapeString(normalizedIdent, true);
			}
			else
			{
				error = SR.GetString("Error_RT_InvalidScope", scopePortion);
			}

			return error;
		}


		[Flags]
		private enum State
		{
			TupleNamePortion = 1,
			Escape = 2,
			TupleScopePortion = 4,
			QuotedString = 8,
			TupleScopeEnded = 16
		}

		
		private string Parse(string refName)
		{
			if (refName == null || refName.Length == 0)
				return SR.GetString("Error_RT_NullRefName");


			string  nameStr = null;
			string  scopeStr = null;
			int lastSignificantNameChar = -1;

			StringBuilder   sb = new StringBuilder(refName.Length);

			State       state = State.TupleNamePortion;

			for (int i = 0; i < refName.Length; ++i)
			{
				char c = refName[i];

				// if escape was set let the character be
				if ((state & State.Escape) != 0)
				{
					state ^= State.Escape;

					if (State.TupleScopePortion == state || RefParser.DoesCharNeedEscaping(c))
						sb.Append('\\');

					lastSignificantNameChar = sb.Length;
					sb.Append(c);
				}
				else if ('\\' == c)
				{
					state |= State.Escape;
				}
                //The following code to take care of method calls like (..getTotal(..salary).  
                //Because of the '(' in "getTotal(", the second time we hit the '(' in a method call
                //we should just treat it as a normal char.
				else if ('(' == c && State.TupleNamePortion == state)
				{
					// trim trailing spaces
					RefParser.TrimTrailingSpaces(sb, lastSignificantNameChar);
					nameStr = sb.ToString();
					sb.Length = 0;

					if (nameStr.Length == 0)
						return SR.GetString("Error_RT_InvalidTuple_NamePortionEmpty", refName);

					state = State.TupleScopePortion;
				}
				else if (')' == c && State.TupleScopePortion == state)
				{
					// ')' must terminate the scope portion
					if (1 + i != refName.Length)
      					return SR.GetString("Error_RT_InvalidTuple_CharactersAfterScopeEnd", refName);

					// trim trailing spaces
					RefParser.TrimTrailingSpaces(sb, lastSignificantNameChar);
					scopeStr = sb.ToString();
					state = State.TupleScopeEnded;
				}
				else if (State.TupleScopeEnded == state) 
				{
					// this means there was a character came after the ')'
					// and this character is not a whitespace
					if (!Char.IsWhiteSpace(c))
						return SR.GetString("Error_RT_InvalidTuple_CharactersAfterScopeEnd", refName);
				}
				else
				{
					// eat any whitespaces at the beginning
					// sb.Length will be greater than 0 if anything has been appended to 
					// the buffer. whitespace inside quotes is kept.
					if (sb.Length == 0 && (state & State.QuotedString) == 0 && Char.IsWhiteSpace(c))
                        continue;

					// the scope portion can be quoted
					if ('"' == c && State.TupleScopePortion == state)
					{
						state |= State.QuotedString;
						sb.Append(c);
					}
					else if ('"' == c && (State.QuotedString & state) != 0)
					{
						state ^= State.QuotedString;
						sb.Append(c);
					}
					else
					{
						if ((state & State.QuotedString) != 0)
						{
							sb.Append(c);
						}
						else
						{
							if ((state & State.TupleScopePortion) == 0 && RefParser.DoesCharNeedEscaping(c))
								return SR.GetString("Error_RT_UnescapedCharacterInTuple", c, refName, i);
 
							sb.Append(c);
						}
					}
				}
			}

			if ((state & State.Escape) != 0)
				return SR.GetString("Error_RT_InvalidTuple_UnescapedCharacter", '\\', refName, refName.Length - 1);

			if ((state & State.QuotedString) != 0)
				return SR.GetString("Error_RT_InvalidTuple_MissingEndQuotes", refName);

			if ((state & State.TupleScopePortion) != 0)
				return SR.GetString("Error_RT_InvalidTuple_MissingCloseParenthesis", refName);

			// got the name potion, do trimming
			if (state == State.TupleNamePortion)
			{
				RefParser.TrimTrailingSpaces(sb, lastSignificantNameChar);

				if (sb.Length == 0)
					return SR.GetString("Error_RT_NullRefName");

				nameStr = sb.ToString();
			}

			//  figure out the ref type and save the ref name (if needed)
			if (String.Equals(nameStr, ParentTypeString))
				this.refType = RefType.Parent;
			else
			if (String.Equals(nameStr, ExplicitThisTypeString))
				this.refType = RefType.ExplicitThis;
			else
			{
				this.refName = nameStr.ToLower(CultureInfo.InvariantCulture);
				this.refType = RefType.Identifier;
			}

			//  figure out the scope type and save identifier name (if needed)
			if (scopeStr == null) 
			{
				this.scopeType = RefScope.Any;
			}
			//We got the search name like Sales(). Now check is it summary value reference.
			//In this case scopeType will be SummaryValue.
			else if (scopeStr.Length == 0)
			{
				this.scopeType = RefScope.SummaryValue;
			}
			//We got the search name like Sales(*). Now check is it all reference.
			//In this case scopeType will be All.
			else if ( String.Equals( AllScopeString, scopeStr ) )
			{
				this.scopeType = RefScope.All;
			}
			else
			{
				//now if its an index scope or a relative index scope then save the index
				int index = 0;
				bool sign = '+' == scopeStr[0] || '-' == scopeStr[0];
				for ( index = sign ? 1 : 0; index < scopeStr.Length && Char.IsDigit( scopeStr, index ); index++ );
				if ( index == scopeStr.Length )
				{
					try
					{
						this.scopeIndex = Convert.ToInt32( scopeStr, CultureInfo.InvariantCulture );
					}
					catch ( Exception ex ) //Int32.MaxValue, MinValue, etc
					{
						return SR.GetString( "Error_RT_InvalidTuple_ScopeIndexLarge", refName, scopeStr, ex.Message );
					}
					this.scopeType = sign ? RefScope.RelativeIndex : RefScope.Index;
				}
				else //if we get here it's an identifier scope
				{
					this.scopeType = RefTuple.RefScope.Identifier;
					return ParseAndNormalizeScope(scopeStr, out this.scopeIdentifier);
				}
			}

			return null;
		}
		#endregion //Parse
	
		#region IsSameTuple
		/// <summary>
		/// Performs a comparison with the specified tuple.
		/// </summary>
		/// <param name="tuple">Tuple being compared</param>
		/// <returns>True if the tuples are identical</returns>
		public bool IsSameTuple(RefTuple tuple)
		{
			if (this.refType == tuple.Type)
			{
				if (this.refType == RefType.Identifier)
				{
					if (0 == String.Compare(this.refName, tuple.Name, true))
						return IsSameScope(tuple);
				}
				else
					return IsSameScope(tuple);
			}

			return false;
		}
		#endregion //IsSameTuple

		#region IsSameIdentifier

		// Need to handle sum summary value here as well since we likely want to
		// compare a name with the summary value scope with other names. e.g.
		// We would want to find a nameless table that does not have any peers
		// and has the summary value scope so we can create our new branch.
		//
		/// <summary>
		/// Identifies if the tuple is the same as the specified tuple ignoring any index scopes.
		/// </summary>
		/// <param name="tuple">The tuple to compare</param>
		/// <returns>True if the tuple is the same ignoring any index scopes</returns>
		public bool IsSameIdentifier(RefTuple tuple)
		{
			return 
				this.refType == tuple.Type &&
				this.refType == RefType.Identifier && 
				0 == String.Compare(this.refName, tuple.Name, true) && 
				(this.scopeType != RefScope.SummaryValue && tuple.Scope != RefScope.SummaryValue || 
				this.scopeType == tuple.Scope);
		}
		#endregion //IsSameIdentifier

		#region Contains

		/// <summary>
		/// Returns true if this tuple's scope contains that of the specified tuple
		/// </summary>
		/// <param name="tuple">The tuple to compare</param>
		/// <returns>true if this tuple's scope contains the other's</returns>
		/// <seealso cref="RefTuple.IsSubset"/>
		/// <seealso cref="RefTuple.IsNumericScopeGTE"/>
		/// <seealso cref="RefTuple.IsNumericScopeLTE"/>
		/// <seealso cref="RefTuple.IsSameTuple"/>
		public bool Contains(RefTuple tuple)
		{
			if (this.refType == tuple.Type)
			{
				if (this.refType == RefType.Identifier)
				{
					if (0 == String.Compare(this.refName, tuple.Name, true))
						return ContainsScope(tuple);
				}
				else 
					return ContainsScope(tuple);
			}

			return false;
		}
		#endregion //Contains
	
		#region IsSubset

		/// <summary>
		/// Returns true if the scope of this tuple is a subset (or the same) as the scope of the specified tuple.
		/// </summary>
		/// <param name="tuple">The tuple to compare</param>
		/// <returns>True if this tuple's scope is a subset of the other's (or is the same as the other tuple's scope)</returns>
		/// <seealso cref="RefTuple.Contains"/>
		/// <seealso cref="RefTuple.IsNumericScopeGTE"/>
		/// <seealso cref="RefTuple.IsNumericScopeLTE"/>
		/// <seealso cref="RefTuple.IsSameTuple"/>
		public bool IsSubset(RefTuple tuple)
		{
			if (this.refType == tuple.Type)
			{
				if (this.refType == RefType.Identifier)
				{
					if (0 == String.Compare(this.refName, tuple.Name, true))
						return IsScopeSubset(tuple);
				}
				else 
					return IsScopeSubset(tuple);
			}

			return false;
		}
		#endregion //IsSubset

		#region IsSameScope
		/// <summary>
		/// Performs a comparison of the scope with the specified tuple.
		/// </summary>
		/// <param name="tuple">The tuple to compare</param>
		/// <returns>True if the scopes are the same</returns>
		private bool IsSameScope(RefTuple tuple)
		{
			// For summary scope, only the summary scope matches itself.
			if (this.scopeType == RefScope.SummaryValue ||
				tuple.Scope == RefScope.SummaryValue)
			{
				return this.scopeType == tuple.Scope;
			}

			// if either is all scope, then hey only all scope is like all scope
			if (this.scopeType == RefScope.All ||
				tuple.Scope == RefScope.All)
			{
				return this.scopeType == tuple.Scope;
			}

			// If the scopes are the same, they have to differ by something. Only if it was an index
			// or a relative index would the indices have to match.
			if (this.scopeType == tuple.Scope)
			{
				switch(this.scopeType)
				{
					case RefScope.Identifier:
                        return 0 == String.Compare(this.scopeIdentifier, tuple.ScopeID);

					case RefScope.Index:
					case RefScope.RelativeIndex:
	                    return this.scopeIndex == tuple.ScopeIndex;

					default:
						return true;
				}
			}

			return false;
		}
		#endregion //IsSameScope

		#region ContainsScope
		/// <summary>
		/// Compares the scope of this tuple with that of the specified tuple
		/// </summary>
		/// <param name="tuple">The tuple to compare</param>
		/// <returns>True if this tuple's scope is a superset of the other</returns>
		/// <seealso cref="RefTuple.IsScopeSubset"/>
		/// <seealso cref="RefTuple.IsNumericScopeLTE"/>
		/// <seealso cref="RefTuple.IsNumericScopeGTE"/>
		private bool ContainsScope(RefTuple tuple)
		{
			//make sure that scopes were set
			if (this.scopeType == RefScope.Unknown || tuple.Scope == RefScope.Unknown)
				return false;

			// For summary scope, only the summary scope matches itself.
			if (this.scopeType == RefScope.SummaryValue ||
				tuple.Scope == RefScope.SummaryValue)
			{
				return this.scopeType == tuple.Scope;
			}

			// A scope of any looks at all scopes
			// a scope of all looks at the current and the any scopes
			if ((int)this.scopeType == (int)RefScope.Any || (int)tuple.Scope == (int)RefScope.Any)
				return true;

			// if either is an all scope then treat it as a match
			if (this.scopeType == RefScope.All ||
				tuple.Scope == RefScope.All)
				return true;

			if (this.scopeType == RefScope.Identifier && tuple.Scope == RefScope.Identifier)
			{
				// only the same identifier matches itself
				return 0 == String.Compare(this.scopeIdentifier, tuple.ScopeID);
			}

			if (this.scopeType == RefScope.Index && tuple.Scope == RefScope.Index)
			{
				// only the same index matches itself
				return this.scopeIndex == tuple.ScopeIndex;
			}

			if (this.scopeType == RefScope.RelativeIndex && tuple.Scope == RefScope.RelativeIndex)
			{
				// only the same index matches itself
				return this.scopeIndex == tuple.ScopeIndex;
			}

			// by the time we get here relative index and index are not compatible
			return false;
		}
		#endregion //ContainsScope

		#region IsScopeSubset
		/// <summary>
		/// Performs a comparison of the scope with the specified tuple.
		/// </summary>
		/// <param name="tuple">The tuple to compare</param>
		/// <returns>True if this tuple's scope is a subset</returns>
		/// <seealso cref="RefTuple.ContainsScope"/>
		/// <seealso cref="RefTuple.IsNumericScopeLTE"/>
		/// <seealso cref="RefTuple.IsNumericScopeGTE"/>
		private bool IsScopeSubset(RefTuple tuple)
		{
			// All scopes are subsets of themselves

			//make sure that scopes were set
			if (this.scopeType == RefScope.Unknown || tuple.Scope == RefScope.Unknown)
				return false;

			// For summary scope, only the summary scope matches itself.
			if (this.scopeType == RefScope.SummaryValue ||
				tuple.Scope == RefScope.SummaryValue)
			{
				return this.scopeType == tuple.Scope;
			}

			// any string is a subset of any any scope
			if ((int)this.scopeType == (int)RefScope.Any)
				return true;

			// any string is a subset of any ALL scope as well
			if (this.scopeType == RefScope.All)
				return true;

			if (this.scopeType == RefScope.Identifier && tuple.Scope == RefScope.Identifier)
			{
				// only the same identifier matches itself
				return 0 == String.Compare(this.scopeIdentifier, tuple.ScopeID);
			}

			if (this.scopeType == RefScope.Index && tuple.Scope == RefScope.Index)
			{
				// only the same index matches itself
				return this.scopeIndex == tuple.ScopeIndex;
			}

			if (this.scopeType == RefScope.RelativeIndex && tuple.Scope == RefScope.RelativeIndex)
			{
				// only the same index matches itself
				return this.scopeIndex == tuple.ScopeIndex;
			}

			// by the time we get here relative index and index are not compatible
			return false;

		}
		#endregion //IsScopeSubset
		#region IsNumericScopeLTE

		/// <summary>
		/// Identifies if the scope of the RefTuple is less than the specified tuple when using numeric scoping
		/// </summary>
		/// <param name="tuple">The tuple to compare</param>
		/// <returns>True if the scope is less than that of the specified tuple</returns>
		/// <seealso cref="RefTuple.ContainsScope"/>
		/// <seealso cref="RefTuple.IsScopeSubset"/>
		/// <seealso cref="RefTuple.IsNumericScopeGTE"/>
		public bool IsNumericScopeLTE(RefTuple tuple)
		{
			// For summary scope, only the summary scope matches itself.
			if (this.scopeType == RefScope.SummaryValue ||
				tuple.Scope == RefScope.SummaryValue)
			{
				return this.scopeType == tuple.Scope;
			}

			// any string is less than or equal to a blank scope
			if ((int)this.scopeType == (int)RefScope.Any || (int)tuple.Scope == (int)RefScope.Any)
				return true;

			// if either is ALL then we have a match
			if (this.scopeType == RefScope.All || tuple.Scope == RefScope.All)
				return true;

			// if the types differ there is no match
			if (this.refType != tuple.Type)
				return false;
					
			// if the types are identifiers and they differ then we dont have a match
			if (this.refType == RefType.Identifier && 0 != String.Compare(this.refName, tuple.Name, true))
				return false;
				
			// but if its an index check the index value
			if (this.scopeType == RefScope.Index)
			{
				if (tuple.Scope == RefScope.Index)
					return this.scopeIndex <= tuple.ScopeIndex;
				else if (tuple.Scope == RefScope.RelativeIndex)
					return this.scopeIndex <= this.scopeIndex + tuple.ScopeIndex;
			}
				
			// or if the source is a relative index
			else if (this.scopeType == RefScope.RelativeIndex)
			{
				if (tuple.Scope == RefScope.Index)
					return this.scopeIndex + tuple.ScopeIndex <= tuple.ScopeIndex;
				else if (tuple.Scope == RefScope.RelativeIndex)
					return this.scopeIndex <= tuple.ScopeIndex;
			}
				
			return false;
		}

		#endregion //IsNumericScopeLTE

		#region IsNumericScopeGTE

		/// <summary>
		/// Identifies if the scope is greater or equal to the scope of the specified tuple when using numeric scoping
		/// </summary>
		/// <param name="tuple">The tuple to compare</param>
		/// <returns>True if the this tuple's scope is greater than or equal to that of the specified tuple</returns>
		/// <seealso cref="RefTuple.ContainsScope"/>
		/// <seealso cref="RefTuple.IsScopeSubset"/>
		/// <seealso cref="RefTuple.IsNumericScopeLTE"/>
		public bool IsNumericScopeGTE(RefTuple tuple)
		{
			// For summary scope, only the summary scope matches itself.
			if (this.scopeType == RefScope.SummaryValue ||
				tuple.Scope == RefScope.SummaryValue)
			{
				return this.scopeType == tuple.Scope;
			}

			// any string is greater than or equal to a blank scope
			if ((int)this.scopeType == (int)RefScope.Any || (int)tuple.Scope == (int)RefScope.Any)
				return true;

			// if either is ALL then we have a match
			if (this.scopeType == RefScope.All || tuple.Scope == RefScope.All)
				return true;

			// if the types differ there is no match
			if (this.refType != tuple.Type)
				return false;
					
			// if the types are identifiers and they differ then we dont have a match
			if (this.refType == RefType.Identifier && 0 != String.Compare(this.refName, tuple.Name, true))
				return false;
				
			// but if its an index check the index value
			if (this.scopeType == RefScope.Index)
			{
				if (tuple.Scope == RefScope.Index)
					return this.scopeIndex >= tuple.ScopeIndex;
				else if (tuple.Scope == RefScope.RelativeIndex)
					return this.scopeIndex >= this.scopeIndex + tuple.ScopeIndex;
			}
				
			// or if the source is a relative index
			else if (this.scopeType == RefScope.RelativeIndex)
			{
				if (tuple.Scope == RefScope.Index)
					return this.scopeIndex + tuple.ScopeIndex >= tuple.ScopeIndex;
				else if (tuple.Scope == RefScope.RelativeIndex)
					return this.scopeIndex >= tuple.ScopeIndex;
			}
				
			return false;
		}
		#endregion //IsNumericScopeGTE

		#region IncrementScope
		
		/// <summary>
		/// Method used to increment the numeric scope of the RefTuple.
		/// </summary>
		/// <returns>True if the scope was incremented. False if scope type was not numeric.</returns>
		public bool IncrementScope()
		{
			switch(this.scopeType)
			{
				case RefTuple.RefScope.Index:
				case RefTuple.RefScope.RelativeIndex:
					this.scopeIndex++;
					return true;

				default:
					return false;
			}
		}
		#endregion //IncrementScope	

		#region ToString

		/// <summary>
		/// Formats the tuple in a string.
		/// </summary>
		/// <param name="sb">The target string builder.</param>
		public void ToString(StringBuilder sb)
		{
			switch(this.refType)
			{
				case RefType.ExplicitThis:
					sb.Append(ExplicitThisTypeString);
					break;
				case RefType.Parent:
					sb.Append(ParentTypeString);
					break;
				case RefType.Identifier:
					sb.Append(this.refName);
					break;
				case RefType.Unknown:
					sb.Append("?unknown?");
					break;
				default:
					sb.Append("?default?");
					break;
			}

			if (this.scopeType != RefScope.Any)
			{
				sb.Append('(');

				switch(this.scopeType)
				{	
					case RefScope.Identifier:
						if (this.ScopeIDRequiresQuotes)
							sb.Append('"').Append(this.scopeIdentifier).Append('"');
						else
							sb.Append(this.scopeIdentifier);
						break;
					case RefScope.All:
						sb.Append(AllScopeString);
						break;
					case RefScope.Index:
						sb.Append(this.scopeIndex);
						break;
					case RefScope.RelativeIndex:
						if (this.scopeIndex >= 0)
							sb.Append('+');

						sb.Append(this.scopeIndex);
						break;
					case RefScope.Unknown:
						sb.Append("?unknown?");
						break;
					case RefScope.SummaryValue:
						// nothing to append for summary
						break;
					default:
						sb.Append("?default?");
						break;
				}

				sb.Append(')');
			}
		}

		/// <summary>
		/// Returns a string represeting the current RefTuple
		/// </summary>
		/// <returns>The string representation of the RefTuple</returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			this.ToString(sb);
			return sb.ToString();
		}
		#endregion //ToString

		#endregion //Methods
	}
	#endregion // RefTuple Class
}
