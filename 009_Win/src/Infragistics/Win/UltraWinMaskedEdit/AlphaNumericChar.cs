using Infragistics.Shared;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// AlphaNumericChar represents only alpha numeric character.
	/// Note: Use only with Custom maskmode.
	/// </summary>
	public sealed class AlphaNumericChar : InputCharBase
	{
		
		#region Constructor

		internal AlphaNumericChar() : base( )
		{
		}

		// Overload of the constructor that takes in the SectionBase object
		// which this char will belong to.
		//
		internal AlphaNumericChar( SectionBase section ) : base( section )
		{
		}
	

		#endregion // Constructor

		#region Base class overrides

		
		/// <summary>
		/// Returns a value indicating whether this character accepts
		/// the specified character..
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		public override bool MatchChar( char c )
		{
			char filteredChar = this.Filter( c );
			return char.IsLetterOrDigit( filteredChar );
		}

		
		#endregion // Base class overrides
        #region InternalClone
        internal override DisplayCharBase InternalClone(SectionBase section)
        {
            AlphaNumericChar clone = new AlphaNumericChar(section);
            this.InternalCopy(clone);
            return clone;
        }
        #endregion
    }
}
