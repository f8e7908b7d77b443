using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Applies a mask on a given string and the mask.
	/// </summary>
	/// <remarks><p class="body">Creates an instance of the ParsedMask class. Needs string or the regular expression and the mask as 
	/// input. <b>ApplyMask</b> method then returns a another string in which the first string is masked according to the mask provided.</p></remarks>
	/// <seealso cref="InputMask"/>
	public class ParsedMask
	{
		private string mask = null;
		private System.IFormatProvider formatProvider = null;
    
		/// <summary>
		/// Creates an instance of the <b>ParsedMask</b> class.
		/// </summary>
		/// <param name="mask">
		/// <p class="body">The mask that needs to be applied on a string.</p>
		/// <seealso cref="ParsedMask.Mask"/>
		/// </param>
		/// <seealso cref="InputMask"/>
		public ParsedMask( string mask )
		{
			this.mask = mask;
		}

		// Overload that takes in a format provider so user can parse the masks
		// for other cultures.
		// 
		/// <summary>
		/// Creates an instance of the <b>ParsedMask</b> class.
		/// </summary>
		/// <param name="mask">The mask that needs to be applied on a string.</param>
		/// <param name="formatProvider">Format provider that should be used for parsing the mask and 
		/// applying the mask.</param>
		public ParsedMask( string mask, System.IFormatProvider formatProvider )
		{
			this.mask = mask;
			this.formatProvider = formatProvider;
		}

		/// <summary>
		/// Mask with which this ParsedMask instance was constructed with.
		/// </summary>
		public string Mask
		{
			get
			{
				return this.mask;
			}
		}

		/// <summary>
		/// ApplyMask method applies a mask the specified string and returns another string.
		/// </summary>
		/// <param name="str">The string to which the mask needs to be applied.</param>
		/// <param name="maskMode">Specifies <see cref="MaskMode"/> to be used.</param>
		/// <param name="promptChar">Character which fills the required and the optional sections of the mask. Essentially if the mask
		/// is <b>"0000/0000"</b> and if you apply this mask, it will return a string same as the mask where the required characters ('0')
		/// are replaced with promptChar and literals are left as it is. Consequently, <b>"____/____"</b>, for example, will be returned 
		/// if <b>'_'</b> was the promptChar.</param>
		/// <param name="padChar">Char used to fill up the string being masked if the string runs out of the editable section of the mask or if
		/// there is no match for the specified character.</param>
		/// <returns>Returns a string that represents the string with the mask applied to it. Essentially it will apply the mask and fill the 
		/// remaining characters with promptChar.</returns>
		public string ApplyMask( string str, MaskMode maskMode, char promptChar, char padChar )
		{
			int numberOfCharsMatched;
			return this.ApplyMask( str, maskMode, promptChar, padChar, out numberOfCharsMatched );
		}

		/// <summary>
		/// ApplyMask method applies a mask the specified string and returns another string.
		/// </summary>
		/// <param name="str">The string to which the mask needs to be applied.</param>
		/// <param name="maskMode">Specifies <see cref="MaskMode"/> to be used.</param>
		/// <param name="promptChar">Character which fills the required and the optional sections of the mask. Essentially if the mask
		/// is <b>"0000/0000"</b> and if you apply this mask, it will return a string same as the mask where the required characters ('0')
		/// are replaced with promptChar and literals are left as it is. Consequently, <b>"____/____"</b>, for example, will be returned 
		/// if <b>'_'</b> was the promptChar.</param>
		/// <param name="padChar">Char used to fill up the string being masked if the string runs out of the editable section of the mask or if
		/// there is no match for the specified character.</param>
		/// <param name="numberOfCharsMatched">An out parameter that returns the number of characters from the specified string that matched 
		/// with the mask.</param>
		/// <returns>Returns a string that represents the string with the mask applied to it. Essentially it will apply the mask and fill the 
		/// remaining characters with promptChar.</returns>
		public string ApplyMask( string str, MaskMode maskMode, char promptChar, char padChar, out int numberOfCharsMatched )
		{
			MaskInfo maskInfo = new MaskInfo( new EditorWithMask( ), 
				// Pass in the format provider in the MaskEmbeddableOwner constructor.
				// 
				new MaskEmbeddableOwner( this.mask, this.formatProvider ), 
				null );

			numberOfCharsMatched =
				EditorWithMask.SetText( maskInfo.Sections, str, 
					promptChar, padChar );

			return EditorWithMask.GetText( maskInfo.Sections,
					maskMode, promptChar, padChar );
		}
	}
}
