using System;
using System.Collections.Generic;
using System.Globalization;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A list of numbers written as text, separated by commas or blanks (a location or size such as "10, 20").
	/// </summary>
	public class NumberList
	{
		private string text;
		private List<double> numbers;

		/// <summary>
		/// Creates the list for the text; <see cref="Parse"/> reads the numbers.
		/// </summary>
		public NumberList( string text )
		{
			this.text = text;
		}

		/// <summary>
		/// Reads the numbers of the text. Returns false, with the reason in errorString, when the text is empty
		/// or a part of it is not a number.
		/// </summary>
		public bool Parse( out string errorString )
		{
			errorString = null;
			this.numbers = new List<double>();

			if ( null == this.text || 0 == this.text.Trim().Length )
			{
				errorString = "The text holds no numbers.";
				return false;
			}

			foreach ( string part in this.text.Split( new char[] { ',', ';', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries ) )
			{
				double number;
				if ( !double.TryParse( part, NumberStyles.Float, CultureInfo.InvariantCulture, out number )
					&& !double.TryParse( part, NumberStyles.Float, CultureInfo.CurrentCulture, out number ) )
				{
					errorString = string.Format( CultureInfo.CurrentCulture, "'{0}' is not a number.", part );
					this.numbers.Clear();
					return false;
				}

				this.numbers.Add( number );
			}

			return true;
		}
	}
}
