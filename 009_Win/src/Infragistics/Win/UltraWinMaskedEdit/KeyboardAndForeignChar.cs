using Infragistics.Shared;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// KeyboardAndForeignChar represents only local keyboard/international character.
	/// Note: Use with Regular maskmode only. (c, C, u, U are the valid mask chars
	/// that map to KeyboardAndForeignChar class with Regular maskmode) 
	/// </summary>
	internal sealed class KeyboardAndForeignChar : InputCharBase
	{
		

		#region Constructor
	
		internal KeyboardAndForeignChar() : base( )
		{
		}

		// Overload of the constructor that takes in the SectionBase object
		// which this char will belong to.
		//
		internal KeyboardAndForeignChar( SectionBase section ) : base( section )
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

			// Control characters and DEL are not accepted.
			if ( filteredChar <= 31 || filteredChar == 127 )
				return false;

			return true;
		}
		
	
		#endregion // Base class overrides

		#region InternalClone
		internal override DisplayCharBase InternalClone(SectionBase section)
		{
			KeyboardAndForeignChar clone = new KeyboardAndForeignChar(section);
			this.InternalCopy(clone);
			return clone;
		}
        #endregion
    }
}
