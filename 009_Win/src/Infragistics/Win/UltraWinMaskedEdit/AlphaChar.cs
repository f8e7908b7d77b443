namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// AlphaChar represents only alphabetical character.
	/// Note: Use only with Custom maskmode.
	/// </summary>
	public sealed class AlphaChar : InputCharBase
	{
			
		#region Constructor

		internal AlphaChar() : base( )
		{
		}

		// Overload of the constructor that takes in the SectionBase object
		// which this char will belong to.
		//
		internal AlphaChar( SectionBase section ) : base( section )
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
			return char.IsLetter( filteredChar );
		}

		


		#endregion // Base class overrides
        #region InternalClone
        internal override DisplayCharBase InternalClone(SectionBase section)
        {
            AlphaChar clone = new AlphaChar(section);
            this.InternalCopy(clone);
            return clone;
        }
        #endregion
    }
}
