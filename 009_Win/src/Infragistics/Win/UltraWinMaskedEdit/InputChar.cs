using System;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// This class represents a character that can be entered by the user.
	/// </summary>
	/// <remarks>
	/// <p class="body">This includes all the char groups available from the mask, such as alphanumerical, numerical, etc.</p>
	/// <seealso cref="MaskedEditCharacter"/>
	/// </remarks>
	public abstract class InputCharBase : DisplayCharBase
	{
        #region Private/internal/protected members

		private char inputChar = '\0';

        #endregion //Private/internal/protected members

        #region Public properties/methods

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// <b>NOTE:</b> Since this class is abstract, you cannot use it directly. To initialize your edit field to an editable character, you should use derived classes such as <see cref="InputChar"/>, <see cref="NumericChar"/>, depending on the needs of your application.
		/// </p>
		/// </remarks>
		internal InputCharBase() : base() {}

		/// <summary>
		/// Initializes a new instance that belongs to the given section.
		/// </summary>
		internal InputCharBase( SectionBase section ) : base( section ) {}

		/// <summary>
		/// Determines if the character is editable.
		/// </summary>
		/// <remarks>
		/// <p class="body">With the current classes in this namespace, all InputChar instances SHOULD return true.</p>
		/// </remarks>
		/// <value>true if editable, false otherwise</value>
		public override bool IsEditable { get { return true; } }

		/// <summary>
		/// Gets or sets the character that is managed by this instance.
		/// </summary>
		/// <exception cref="ArgumentException">Thrown when the character is not of the edit field's type.</exception>
		public override char Char
		{
			get
			{
				return this.inputChar;
			}

			set
			{
				if (value != '\0' && this.MatchChar( value ) == false )
					throw new ArgumentException( Shared.SR.GetString( "LE_ArgumentException_47" ) );

				if (value != this.inputChar)
					this.inputChar = this.Filter(value);
			}
		}

        #endregion //Public properties/methods

        #region Private/internal/protected methods

		internal override char GetDrawChar()
		{
			char drawChar = base.GetDrawChar();

			if (this.Char == '\0')
			{
				NumberSection numberSection = this.Section as NumberSection;

				if (numberSection != null &&
					numberSection.SignType == SignDisplayType.ShowAlways &&
					numberSection.IsNegative == false)
				{
					DisplayCharBase firstFilledChar = numberSection.FirstFilledChar;
					DisplayCharBase nextCharToFinalNumber = (firstFilledChar == null) ? null : firstFilledChar.PrevDisplayChar;

					if (this == nextCharToFinalNumber)
						drawChar = numberSection.PlusSignChar;
				}
			}

			return drawChar;
		}

		internal override void InternalCopy( DisplayCharBase dest )
		{
			base.InternalCopy( dest );

			InputCharBase inptDest = (InputCharBase)dest;

			inptDest.inputChar = this.inputChar;
		}
        #endregion //Private/internal/protected methods
	}
}
