using System;
using System.Diagnostics.CodeAnalysis;
using ISM = Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Represents a set of read only characters (including stylized version of prompt characters) in the mask or a set of constant strings (no edit characters).
	/// </summary>
	/// <seealso cref="DisplayCharsCollection"/>
	/// <seealso cref="SectionBase"/>
	/// <seealso cref="DisplayCharBase"/>
	/// <seealso cref="DisplayCharsEditSection"/>
	public sealed class LiteralSection : SectionBase
	{
		/// <summary>
		/// Creates an instance of the static representation of a section of the mask.
		/// </summary>
		public LiteralSection( ) : base()
		{
		}

		internal override void SetFilterToAllChars( FilterType filter )
		{
			// do nothing. We can't change the filter type on literals.
		}

		/// <summary>
		/// Checks if <paramref name="str"/> conforms to the section mask.
		/// </summary>
		/// <param name="str">String to check. Must not be null.</param>
        /// <returns>true if <paramref name="str"/> is equal to this instance; otherwise, false.</returns>
		public override bool ValidateString( ref string str )
		{
			if( null == str || 
				(null != this.DisplayChars && this.DisplayChars.Count != str.Length) )
				return false;

			int count = this.DisplayChars.Count;
			for( int i = 0; i < count; i++ )
			{
				DisplayCharBase dc = this.DisplayChars[i];
				if( !dc.MatchChar( str[i] ) )
					return false;
			}
			return true;
		}

		/// <summary>
		/// Creates a deep copy of this object.
		/// </summary>
		/// <returns>A deep copy of the object.</returns>
		internal override SectionBase InternalClone(SectionsCollection sections)
		{
			LiteralSection clone = new LiteralSection();
			this.InternalCopy( clone );
			clone.InitSectionsCollection( sections );

			return clone;
		}
	}
}
