using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Base class for all edit sections.
    /// Each section has a collection of characters that make up the section (<see cref="DisplayCharsCollection"/>)
	/// </summary>
	/// <seealso cref="SectionBase.DisplayChars"/>
	/// <seealso cref="DisplayCharsEditSection"/>
	[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1")]
	public abstract class EditSectionBase : SectionBase
	{
		internal EditSectionBase( )
		{
		}
				 
		/// <summary>
		/// Sets text in the section.
		/// <paramref name="text"/> may contain prompt chars and may partially fit
		/// the mask (meaning doesn't have to complete).
		/// </summary>
		/// <param name="text">text to set.</param>
		public abstract void SetText( string text );
		
		/// <summary>
		/// Checks if the current content in <see cref="SectionBase"/>.<see cref="SectionBase.DisplayChars"/> conforms to the section mask.
		/// If <paramref name="contentModificationsAllowed"/> is true then all target fields (if any), must be filled. 
		/// If it's false then <see cref="DisplayCharBase.Required"/> is ignored.
		/// </summary>
		/// <param name="contentModificationsAllowed">Determines whether display content modification is allowed.</param>
		/// <returns>True if the current content in the <see cref="SectionBase"/>.<see cref="SectionBase.DisplayChars"/> conforms to the section mask.</returns>
		public abstract bool ValidateSection( bool contentModificationsAllowed );
		
		/// <summary>
		/// Returns the orientation of the section.
		/// </summary>
		public abstract Orientation Orientation
		{
			get;
		}
		
		/// <summary>
		/// Returns the character at the specified <paramref name="index"/> in the collection of <see cref="SectionBase"/>.<see cref="SectionBase.DisplayChars"/>.
		/// </summary>
		/// <param name="index">Index of the character.</param>
		/// <returns>The character at the specified <paramref name="index"/> in the collection of <see cref="SectionBase"/>.<see cref="SectionBase.DisplayChars"/>.</returns>
		protected DisplayCharBase SafeDisplayCharAt( int index )
		{
			if ( index >= 0 && index < this.DisplayChars.Count )
				return this.DisplayChars[ index ];
			return null;
		}

		private bool CanShift( int from, int positionsToShift, bool left )
		{
			int count = this.DisplayChars.Count;
			if ( from < 0 || from >= count )
				return false;
			if ( positionsToShift < 0 )
				return false;
			if ( from+positionsToShift > count )
				return false;

			bool retValue = true;
			if ( left )
			{
				for ( int i = from ; i < this.DisplayChars.Count ; i++ )
				{
					DisplayCharBase dcFrom = this.SafeDisplayCharAt( i );
					DisplayCharBase dcTo = this.SafeDisplayCharAt( i+positionsToShift );

					if ( dcFrom == null || dcFrom.IsEditable )
					{
						if ( dcTo != null && dcTo.IsEditable == false )
						{
							int x = positionsToShift+1;

							while ( dcTo != null && dcTo.IsEditable == false )
							{
								dcTo = this.SafeDisplayCharAt( i+x );
								x++;
							}
						}
						char c = '\0';

						if ( dcTo != null )
							c = dcTo.Char;

						if ( dcFrom == null || ( c != '\0' && dcFrom.MatchChar( c ) == false ) )
						{
							if ( c != '\0' )
							{
								retValue = false;
								break;
							}
						}
					}
				}
			}
			else
			{
				for ( int i = this.DisplayChars.Count-1 ; i >= from ; i-- )
				{
					DisplayCharBase dcTo = this.SafeDisplayCharAt( i );
					
					DisplayCharBase dcFrom = null;
					if ( (i-positionsToShift) >= from )
						dcFrom = this.SafeDisplayCharAt( i-positionsToShift );

					if ( dcTo == null || dcTo.IsEditable )
					{
						if ( dcFrom != null && dcFrom.IsEditable == false )
						{
							int x = positionsToShift+1;

							while ( dcFrom != null && dcFrom.IsEditable == false )
							{
								dcFrom = this.SafeDisplayCharAt( i-x );
								x++;
							}
						}
						char c = '\0';

						if ( dcFrom != null )
							c = dcFrom.Char;

						if ( dcTo == null || ( c != '\0' && dcTo.MatchChar( c ) == false ) )
						{
							if ( c != '\0' )
							{
								retValue = false;
								break;
							}
						}
					}
				}
			}
			return retValue;
		}
		private bool Shift( int from, int positionsToShift, bool left )
		{
			if ( CanShift( from, positionsToShift, left ) == false )
				return false;

			int count = this.DisplayChars.Count;
			if ( from < 0 || from >= count )
				return false;
			if ( positionsToShift < 0 )
				return false;
			if ( from+positionsToShift > count )
				return false;

			bool retValue = true;
			if ( left )
			{
				for ( int i = from ; i < this.DisplayChars.Count ; i++ )
				{
					DisplayCharBase dcFrom = this.SafeDisplayCharAt( i );
					DisplayCharBase dcTo = this.SafeDisplayCharAt( i+positionsToShift );

					if ( dcFrom == null || dcFrom.IsEditable )
					{
						if ( dcTo != null && dcTo.IsEditable == false )
						{
							int x = positionsToShift+1;

							while ( dcTo != null && dcTo.IsEditable == false )
							{
								dcTo = this.SafeDisplayCharAt( i+x );
								x++;
							}
						}
						char c = '\0';

						if ( dcTo != null )
							c = dcTo.Char;

						if ( dcFrom != null )
						{
							if ( c == '\0' || dcFrom.MatchChar( c ) )
								dcFrom.Char = c;
							else
							{
								retValue = false;
							}
						}
						else
						{
							retValue = false;
						}
					}
				}
			}
			else
			{
				for ( int i = this.DisplayChars.Count-1 ; i >= from ; i-- )
				{
					DisplayCharBase dcTo = this.SafeDisplayCharAt( i );
					DisplayCharBase dcFrom = null;
					if ( (i-positionsToShift) >= from )
						dcFrom = this.SafeDisplayCharAt( i-positionsToShift );

					if ( dcTo == null || dcTo.IsEditable )
					{
						if ( dcFrom != null && dcFrom.IsEditable == false )
						{
							int x = positionsToShift+1;

							while ( dcFrom != null && dcFrom.IsEditable == false )
							{
								dcFrom = this.SafeDisplayCharAt( i-x );
								x++;
							}
						}
						char c = '\0';

						if ( dcFrom != null )
							c = dcFrom.Char;

						if ( dcTo != null )
						{
							if ( c == '\0' || dcTo.MatchChar( c ) )
								dcTo.Char = c;
							else
							{
								retValue = false;
							}
						}
						else
						{
							retValue = false;
						}
					}
				}
			}
			return retValue;
		}

		internal bool IsInt( string str )
		{
			if ( str.Length == 0 )
				return false;

			int i = 0;
			if ( this.PlusSignChar == str[i] || this.MinusSignChar == str[i] )
			{
				i++;
			}

			while ( i < str.Length )
			{
				if ( Char.IsDigit( str, i ) == false )
					return false;
				i++;
			}

			return true;
		}

		internal virtual bool IsInputFull()
		{
			int count = this.DisplayChars.Count;
			for ( int i = 0 ; i < count ; i++ )
			{
				DisplayCharBase dc = this.DisplayChars[ i ];
				if ( dc.IsEditable && dc.IsEmpty )
				{
					return false;
				}
			}
			return true;
		}

		internal virtual bool CanShiftRight( int from, int positionsToShift )
		{
			return this.CanShift( from, positionsToShift, false );
		}
		internal virtual bool CanShiftLeft( int from, int positionsToShift )
		{
			return this.CanShift( from, positionsToShift, true );
		}
		internal virtual bool ShiftLeft( int from, int positionsToShift )
		{
			return this.Shift( from, positionsToShift, true );
		}
		internal virtual bool ShiftRight( int from, int positionsToShift )
		{
			return this.Shift( from, positionsToShift, false );
		}
		
		internal virtual bool DeleteCharWithNoShift( int pos )
		{
			if ( pos < 0 || pos >= this.DisplayChars.Count )
				return false;

			this.DisplayChars[pos].Char = '\0';
			return true;
		}
		internal virtual bool DeleteCharsAndShift( int pos, int count )
		{
			if ( pos < 0 || pos >= this.DisplayChars.Count )
				return false;

			if ( this.CanShiftLeft( pos, count ) )
			{
				this.ShiftLeft( pos, count );
				return true;
			}
			else
			{
				return false;
			}
		}

		internal virtual bool DeleteCharAndShift( int pos )
		{
			if ( pos < 0 || pos >= this.DisplayChars.Count )
				return false;

			if ( this.CanShiftLeft( pos, 1 ) )
			{
				this.ShiftLeft( pos, 1 );
				return true;
			}
			else
			{
				return false;
			}
		}

		internal virtual bool ReplaceCharAt( int pos, char c )
		{
			// Allow typing at LastChar position.

			if ( pos < 0 || pos > this.DisplayChars.Count )
				return false;

			DisplayCharBase dc = this.DisplayChars[pos];
			if ( dc == null )
				return false;

			if ( !dc.IsEditable )
				return false;

			if ( !dc.MatchChar( c ) )
				return false;
			
			dc.Char = c;
			return true;
		}

		internal virtual bool CanInsertCharAt( int pos, char c )
		{
			if ( pos < 0 || pos > this.DisplayChars.Count )
				return false;

			DisplayCharBase dc = this.DisplayChars[pos];
			if ( dc == null )
				return false;

			if ( !dc.IsEditable )
				return false;

			if ( !dc.MatchChar( c ) )
				return false;

			if ( !this.LastDisplayChar.IsEmpty )
				return false;

			if ( !this.CanShiftRight( pos, 1 ) )
				return false;

			return true;
		}

		internal virtual bool InsertCharAt( int pos, char c )
		{
			if ( this.CanInsertCharAt( pos, c ) )
			{
				this.Shift( pos, 1, false );
				DisplayCharBase dc = this.SafeDisplayCharAt( pos );
				dc.Char = c;
				return true;
			}
			return false;
		}

		internal virtual void EraseChars( int startIndex, int endIndex )
		{
			int dummy;

			if ( startIndex > endIndex )
			{
				dummy = startIndex;
				startIndex = endIndex;
				endIndex = dummy;
			}

			if ( endIndex >= this.DisplayChars.Count )
				endIndex = this.DisplayChars.Count-1;

			for ( int i = startIndex ; i <= endIndex ; i++ )
			{
				DisplayCharBase dc = this.DisplayChars[i];
				if ( dc.IsEditable )
				{
					dc.Char = '\0';
				}
			}
		}

		internal void EraseAllChars( )
		{
			this.EraseChars( 0, this.DisplayChars.Count-1 );
		}

		internal DisplayCharBase FirstFilledChar
		{
			get
			{
				int count = this.DisplayChars.Count;
				for ( int i = 0 ; i < count ; i++ )
				{
					DisplayCharBase dc = this.DisplayChars[i];
					if ( dc.IsEditable && dc.Char != '\0' )
						return dc;
				}

				return null;
			}
		}

		internal bool IsEmpty
		{
			get{ return null == this.FirstFilledChar; }
		}

		internal DisplayCharBase LastFilledChar
		{
			get
			{
				for ( int i = this.DisplayChars.Count-1 ; i >= 0 ; i-- )
				{
					DisplayCharBase dc = this.DisplayChars[i];
					if ( dc.IsEditable && dc.Char != '\0' )
						return dc;
				}
				return null;
			}
		}

		/// <summary>
		/// Checks if the current content in <see cref="SectionBase.DisplayChars"/> conforms to the section mask.
		/// Requires all required display chars to be entered.
		/// </summary>
		/// <returns>True if the current content conforms to the section mask.</returns>
		public bool ValidateSection( )
		{
			return this.ValidateSection( true );
		}

		/// <summary>
		/// Returns whether the section supports spinning.
		/// </summary>
		internal virtual bool SupportsSpinning
		{
			get{ return false; }
		}

		internal virtual bool CanSpin( bool up )
		{ 
			return false; 
		}
		/// <param name="setLimit">
		/// If this parameter is set to true, the section will stop at pos. 
		/// max. if spinning up - and it will stop at pos. 0 if spinning 
		/// down. If set to false, the section will loop back to 
		/// closer end of the section.
		/// </param>
		internal virtual bool Spin( bool up, bool setLimit )
		{
			return false;
		}
	}
}
