using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// DecimalSeperatorChar is a literal char that represents the decimal point
	/// of the section it belongs to.
	/// </summary>
	internal sealed class DecimalSeperatorChar : LiteralChar
	{
		#region Constructor

		internal DecimalSeperatorChar( char decimalSeperatorChar )
			: base( decimalSeperatorChar )
		{
		}

		#endregion // Constructor

		#region Base class overrides

		public override char Char
		{
			get
			{
				if ( this.Section != null )
					return this.Section.DecimalSeperatorChar;

				return base.Char;
			}
			set
			{
				throw new ArgumentException( SR.GetString("LE_ArgumentException_48") );
			}
		}



		// The MatchChar method is calculated based on Section's DecimalSeperatorChar
		// property.
		//
		public override bool MatchChar( char c )
		{
			if ( c == this.Section.DecimalSeperatorChar )
				return true;

			return base.MatchChar( c );
		}

	
		#endregion // Base class overrides
        #region InternalClone
        internal override DisplayCharBase InternalClone(SectionBase section)
        {
            DecimalSeperatorChar clone = new DecimalSeperatorChar(this.literal);
            this.InternalCopy(clone);
            clone.Initialize(section);
            return clone;
        }
        #endregion
    }
}
