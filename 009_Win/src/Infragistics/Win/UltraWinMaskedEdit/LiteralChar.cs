/*
 * A fixed literal in a mask. It matches input after case filtering, is never editable, and rejects
 * writes to Char with ArgumentException, so its value changes only through InternalCopy.
 */
using System;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	internal class LiteralChar : InputCharBase
	{
		protected char literal;

		internal LiteralChar( char literal ) 
		{
			this.literal = literal;
		}

		internal LiteralChar( char literal, SectionBase section ) : base( section )
		{
			this.literal = literal;
		}

		public override bool MatchChar(char c)
		{
			// Both sides are filtered, so with UpperCase a literal 'x' matches input 'X'.
			return this.Filter(c) == this.Filter(this.literal);
		}

		#region Code to disable modification of a fixed char

		public override bool IsEditable { get { return false; } }

		public override char Char
		{
			get 
			{
				return this.literal;
			}

			set 
			{
				//
				// make this class 'immutable'
				//
				throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_48") );
			}
		}
		#endregion //Code to disable modification of a fixed char

		internal override void InternalCopy( DisplayCharBase dest )
		{
			base.InternalCopy( dest );

			LiteralChar destLC = (LiteralChar)dest;

			destLC.literal = this.literal;
		}

		/// <summary>
		/// The clone is bound to the given section, then receives this literal and the base
		/// settings through InternalCopy.
		/// </summary>
		internal override DisplayCharBase InternalClone( SectionBase section )
		{
			LiteralChar copy = new LiteralChar(this.literal, section);

			this.InternalCopy( copy );

			return copy;
		}
	}
}
