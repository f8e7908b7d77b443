using System;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// DigitChar represents only digit character.
	/// Note: Use only with Custom maskmode.
	/// </summary>
	public class DigitChar : InputCharBase
	{
	
		#region Constructor

		internal DigitChar() : base( )
		{
		}

		internal DigitChar( SectionBase section ) : base( section )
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
			NumberSection numSection = this.Section as NumberSection;

			// In case of numbers with - sign, we extact the sign into a seperate
			// section if we know that they are mutually exclusive. When we know
			// that they are not mutually exclusive then we don't extract the - sign
			// and instead the - sign is not preceded by any + or - signs. Basically
			// it is treated as a prefix or suffix. This basically modifies
			// the MatchChar method for numbers to utilize any prefix and suffix -/+
			// signs when we have determined that there could be a combined -/+ sign.
			// 
			if ( null != numSection )
			{
				// This can happen if we end up not extracting the - or + signs into
				// seperate sections.
				//
				// The condition is MinValue < 0 || lastConvertedMinValWithFractionPart < 0
				// since if we are not extracting the +/- signs because of them being possibly combined, then the minvalue
				// could became positive by incorporating the fraction component and hence we need test against the min
				// val with fraction part calculated in the CalcInfo() code.
				//
				if ( numSection.MinValue < 0 || numSection.lastConvertedMinValWithFractionPart < 0 )
				{
					char plusChar = numSection.PlusSignChar;
					char minusChar = numSection.MinusSignChar;

					if ( plusChar == c || minusChar == c )
					{
						if ( ! numSection.IgnoreStrictSignChecking )
						{
							for ( int i = 0, count = numSection.DisplayChars.Count; i < count; i++ )
							{
								DisplayCharBase dc = numSection.DisplayChars[i];
								char ch = dc.Char;
                                
								if ( ! DisplayCharBase.IsCharEmpty( ch ) && 
									plusChar != ch && minusChar != ch )
									return false;

								if ( this == dc )
									break;
							}
						}

						return true;
					}
                    else if (char.IsDigit(c))
                    {
                        if (!numSection.IgnoreStrictSignChecking)
                        {
                            int index = this.Index;

                            // If - or + sign occurs before, then we cannot accept a digit.
                            if (index >= 0)
                            {
                                int count = numSection.DisplayChars.Count;

                                bool isBeingEdited = this.MaskedEdit.IsInEditMode || this.MaskedEdit.IsEnteringEditMode;
                                int selStart, selLast;
                                if (isBeingEdited && this.MaskedEdit.HasEditInfo)
                                {
                                    selStart = this.MaskedEdit.SelectionStart;
                                    selLast = selStart + this.MaskedEdit.SelectionLength - 1;
                                }
                                else
                                {
                                    selStart = 0;
                                    selLast = 0;
                                }

                                bool hasSelection = selLast >= selStart;

                                for (int i = 1 + index; i < count; i++)
                                {
                                    DisplayCharBase dc = numSection.DisplayChars[i];

                                    if (dc != null)
                                    {
                                        char dcChar = dc.Char;

                                        if (!DisplayCharBase.IsCharEmpty(dcChar) && (plusChar == dcChar || minusChar == dcChar))
                                        {
                                            // If we are in edit mode and if there is selection then check to see
                                            // if this +/- char is within the selection. If it is, then it's OK.
                                            if (!hasSelection || i < selStart || i > selLast)
                                                return false;
                                        }
                                    }
                                }

                                // If there is + or - at index 0, then don't allow to type -/+ characters.
                                if (0 == index)
                                {
                                    if (Char == minusChar || Char == plusChar)
                                        return false;
                                }
                            }
                        }

                        return true;
                    }
				}
			}

			return char.IsDigit( this.Filter( c ) );
		}


		#endregion // Base class overrides

        #region ShouldIncludeComma
        internal virtual bool ShouldIncludeComma(MaskMode maskMode)
        {
            if (!this.HasComma)
                return false;

            NumberSection ns = this.Section as NumberSection;
            if (null == ns)
                return false;

            char ch = this.Char;

            if (0 == ch)
                return false;

            // Don't draw commas if the next editable char is - or + char in the section. 
            // Since they don't actually play well with each other.
            // 
            if (ns.MinusSignChar == ch || ns.PlusSignChar == ch)
                return false;

            switch (maskMode)
            {
                case MaskMode.IncludeLiterals:
                case MaskMode.IncludeBoth:
                case MaskMode.IncludeLiteralsWithPadding:
                    return true;
                case MaskMode.IncludePromptChars:
                    return false;
            }

            return false;
        }
        #endregion

        #region DrawComma
        internal override bool DrawComma
        {
            get
            {
                if (null == this.MaskInfo)
                    return false;

                // If the masked edit is being edited, then always include the commas so
                // the editor takes the comma chars into account as it does when the 
                // masked edit is not being edited.
                // 
                return this.ShouldIncludeComma(this.MaskInfo.IsBeingEditedAndFocused
                    ? MaskMode.IncludeBoth
                    : this.MaskInfo.DisplayMode);
            }
        }

        internal bool HasComma
        {
            get
            {
                return this.hasComma;
            }
            set
            {
                this.hasComma = value;
            }
        }
        private bool hasComma;
        #endregion // DrawComma

        #region InternalCopy

        internal override void InternalCopy(DisplayCharBase dest)
        {
            base.InternalCopy(dest);

            DigitChar destTyped = (DigitChar)dest;
            destTyped.hasComma = this.hasComma;
        }

        #endregion // InternalCopy

        #region InternalClone
        internal override DisplayCharBase InternalClone(SectionBase section)
        {
            DigitChar clone = new DigitChar(section);
            this.InternalCopy(clone);
            return clone;
        }
        #endregion
    }
}
