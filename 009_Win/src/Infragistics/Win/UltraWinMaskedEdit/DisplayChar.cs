/*
 * Models one character position in a masked-edit display. Each instance belongs to a section,
 * finds its own position in that section's character collection, and reaches neighbouring
 * characters across section boundaries through the section's previous and next links. Concrete
 * subclasses supply the character, editability and matching. This base adds case filtering, an
 * include rule and a required flag, and turns the stored character into output text for a mask
 * mode, putting prompt or pad characters in place of empty ('\0') positions. It also holds an
 * optional appearance, created on first access, and merges it with the section's appearance when
 * resolving how to draw.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// This class represents a basic display character.
	/// </summary>
	[StrongNameIdentityPermission( SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1" )]
	public abstract class DisplayCharBase : Infragistics.Shared.SubObjectBase
	{
		#region Private/internal/protected members, code

		/// <summary>
		/// Filter applies this to characters before they are compared; the default Unchanged passes
		/// characters through as they are.
		/// </summary>
		FilterType filterType = FilterType.Unchanged;
		/// <summary>
		/// GetChar treats KeepInPlace like any value other than IncludeIfFilled and DropAlways, so
		/// the mask mode alone decides the result.
		/// </summary>
		DisplayCharIncludeMethod includeMethod = DisplayCharIncludeMethod.KeepInPlace;

		private SectionBase section;
		private bool required = false;
	
		/// <summary>
		/// Stays null until Appearance is read or set; HasAppearance and ShouldSerializeAppearance
		/// check for null so that querying does not create it.
		/// </summary>
		private AppearanceHolder appearanceHolder = null;

		// index holder to speed access
		int index = -1;

		/// <summary>
		/// The parameterless constructor leaves the section null, so Initialize must run before
		/// Index, MaskInfo or ResolveAppearance, which use Section without a null check.
		/// </summary>
		internal DisplayCharBase() {}
		internal DisplayCharBase(SectionBase section) { this.Initialize(section); }
		internal void Initialize(SectionBase section) { this.section = section; }

		/// <summary>
		/// Each subclass creates a copy of itself bound to the given section.
		/// </summary>
		internal abstract DisplayCharBase InternalClone(SectionBase section);

		/// <summary>
		/// Determines whether this object manages a character that's equal to the parameter.
		/// </summary>
		/// <param name="c">The character to compare with.</param>
		/// <returns>True if the character matches, false otherwise.</returns>
		public abstract bool MatchChar(char c);

		/// <summary>
		/// Determines if the character is editable.
		/// </summary>
		public abstract bool IsEditable { get; }

		/// <summary>
		/// Gets or sets the character that is managed by this instance.
		/// </summary>
		public abstract char Char { get; set; }

		internal FilterType FilterType
		{
			get { return this.filterType; }
			set { this.filterType = value; }
		}

		internal SectionBase Section
		{
			get { return this.section; }
		}

		/// <summary>
		/// The cached position is checked on every read; if it is out of range or another object
		/// sits in that slot, IndexOf recomputes it, and that result (-1 if absent) is cached.
		/// </summary>
		internal int Index
		{
			get 
			{ 
				DisplayCharsCollection displayChars = Section.DisplayChars; 
			
				int count = displayChars.Count;
				if ((this.index >= 0) && (this.index < count) && (this == displayChars[this.index]))
					return this.index;

				this.index = displayChars.IndexOf( this );
				return this.index;
			}
		}

		/// <summary>
		/// Adds this character's Index to the overall index of the previous section's last
		/// character plus one, recursing backwards through the sections. Example: with 3 characters
		/// in the first section, index 2 in the second section gives 2 + 1 + 2 = 5. It returns -1
		/// when the section's own index is negative.
		/// </summary>
		internal int OverallIndexInEdit
		{
			get
			{
				int sectionIndex = this.Section.Index;
				if (sectionIndex < 0)
					return -1;

				if (sectionIndex == 0)
					return this.Index;
				else
				{
					SectionBase prevSection = this.Section.PrevSection;

					if (prevSection == null)
						return this.Index;
					else
					{
						DisplayCharBase prevDisplayChar = prevSection.LastDisplayChar;
						int baseValue = (prevDisplayChar == null) ? 0 : prevDisplayChar.OverallIndexInEdit + 1;

						return (baseValue + this.Index);
					}
				}
			}
		}

		internal bool IsEmpty
		{
			get { return IsCharEmpty( this.Char ); }
		}

		/// <summary>
		/// '\0' marks an empty position everywhere in this class, including GetChar and EraseChar.
		/// </summary>
		internal static bool IsCharEmpty( char value)
		{
			return ( '\0' == value );
		}

		/// <summary>
		/// True only when the element being edited shares this character's MaskInfo and the overall
		/// index falls in the half-open range from SelectionStart to SelectionStart +
		/// SelectionLength. For example, start 2 and length 3 select positions 2, 3 and 4.
		/// </summary>
		internal bool IsSelected
		{
			get
			{
				EditorWithMask editor = this.MaskedEdit;

				if (editor != null)
				{
					EditorWithMaskEmbeddableUIElement emEdElem = editor.MaskedEditElementBeingEdited;

					if (emEdElem != null && emEdElem.MaskInfo == this.MaskInfo)
					{
						EditInfo editInfo = emEdElem.EditInfo;

						if (editInfo != null)
						{
							int overallIndex = this.OverallIndexInEdit;
							int selStart = editInfo.SelectionStart;

							if (overallIndex >= selStart && overallIndex < selStart + editInfo.SelectionLength)
								return true;
						}
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Selection is drawn only while the mask is also being edited and has focus.
		/// </summary>
		internal bool DrawSelected
		{
			get
			{
				return this.IsSelected && this.MaskInfo.IsBeingEditedAndFocused; 
			}
		}
			
		private bool ShouldSerializeAppearance()
		{
			if (this.HasAppearance)
				return this.appearanceHolder.ShouldSerialize();
			return false;
		}

		/// <summary>
		/// Creating the holder also subscribes SubObjectPropChangeHandler, so changes made inside
		/// the appearance reach OnSubObjectPropChanged.
		/// </summary>
		[ DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase Appearance
		{
			get
			{
				// Lazy-create
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;
			}

			set 
			{
				// The setter notifies only when there is no holder, the holder has no appearance,
				// or the value differs; assigning the current appearance again raises nothing.
				if (this.appearanceHolder == null ||
					this.appearanceHolder.HasAppearance == false ||
					value != this.appearanceHolder.Appearance )
				{
					// Lazy-create
					if (this.appearanceHolder == null)
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}
		
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		[ System.ComponentModel.Browsable( false ) ]
		public bool HasAppearance
		{
			get
			{
				if ( this.appearanceHolder != null )
					return this.appearanceHolder.HasAppearance;
				else
					return false;
			}
		}

		/// <summary>
		/// Notifies only when there was something to reset; the holder itself is kept.
		/// </summary>
		private void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		/// <summary>
		/// Fills appData in layers. This character's own appearance comes first, if the resolution
		/// order allows control settings. The prompt appearance follows for empty positions, then
		/// the section's appearance. The selected back color comes last and overrides any BackColor
		/// set before it.
		/// </summary>
		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, 
			EditorWithMaskEmbeddableUIElement maskedEditEmbeddableElement, bool forceLiterals )
		{
			// Any no-padding font-height flag is remembered here and removed from the request;
			// FontData is requested from the section instead, so the font is still resolved.
			bool computeNoPaddingFontHeight = ( 0 != ( (long)requestedProps & (long)( 
				AppearancePropFlags.FontNoPadding100PctHeight |
				AppearancePropFlags.FontNoPadding95PctHeight |
				AppearancePropFlags.FontNoPadding90PctHeight |
				AppearancePropFlags.FontNoPadding85PctHeight |
				AppearancePropFlags.FontNoPadding80PctHeight |
				AppearancePropFlags.FontNoPadding75PctHeight |
				AppearancePropFlags.FontNoPadding70PctHeight |
				AppearancePropFlags.FontNoPadding67PctHeight |
				AppearancePropFlags.FontNoPadding65PctHeight |
				AppearancePropFlags.FontNoPadding60PctHeight |
				AppearancePropFlags.FontNoPadding55PctHeight |
				AppearancePropFlags.FontNoPadding50PctHeight |
				AppearancePropFlags.FontNoPadding45PctHeight |
				AppearancePropFlags.FontNoPadding40PctHeight |
				AppearancePropFlags.FontNoPadding35PctHeight ) ) );

			// clear them out
			requestedProps &= ~( AppearancePropFlags.FontNoPadding100PctHeight |
				AppearancePropFlags.FontNoPadding95PctHeight |
				AppearancePropFlags.FontNoPadding90PctHeight |
				AppearancePropFlags.FontNoPadding85PctHeight |
				AppearancePropFlags.FontNoPadding80PctHeight |
				AppearancePropFlags.FontNoPadding75PctHeight |
				AppearancePropFlags.FontNoPadding70PctHeight |
				AppearancePropFlags.FontNoPadding67PctHeight |
				AppearancePropFlags.FontNoPadding65PctHeight |
				AppearancePropFlags.FontNoPadding60PctHeight |
				AppearancePropFlags.FontNoPadding55PctHeight |
				AppearancePropFlags.FontNoPadding50PctHeight |
				AppearancePropFlags.FontNoPadding45PctHeight |
				AppearancePropFlags.FontNoPadding40PctHeight |
				AppearancePropFlags.FontNoPadding35PctHeight );



			// The resolution order decides whether this character's own appearance takes part at
			// all.
			Infragistics.Win.AppStyling.ResolutionOrderInfo order = AppStyling.StyleUtilities.GetResolutionOrder( maskedEditEmbeddableElement );

			if ( this.HasAppearance && order.UseControlInfo) 
			{
				this.Appearance.MergeData( ref appData, ref requestedProps );

				// Returns early only when every requested property is satisfied and no font height
				// is pending.
				if (requestedProps == (AppearancePropFlags)0 && ! computeNoPaddingFontHeight )
					return;
			}

			AppearancePropFlags imagePropFlags = 
				  AppearancePropFlags.Image 
				| AppearancePropFlags.ImageBackground
				| AppearancePropFlags.BackColor2
				| AppearancePropFlags.BackColorDisabled2
				| AppearancePropFlags.BackGradientStyle
				| AppearancePropFlags.ImageBackgroundDisabled;

			// Image and gradient properties are removed so that the prompt and section layers do
			// not resolve them.
			requestedProps = requestedProps & (~imagePropFlags);

			// Empty positions take the prompt-character appearance before the section's.
			if (this.IsEmpty)
			{
				this.MaskedEdit.ResolvePromptCharAppearance(ref appData, ref requestedProps,
					maskedEditEmbeddableElement);
			}

			if (computeNoPaddingFontHeight)
				requestedProps = requestedProps | AppearancePropFlags.FontData;

			this.Section.ResolveAppearance( ref appData, ref requestedProps, 
				maskedEditEmbeddableElement, forceLiterals );

			// Set after section resolution so the selection color overrides any back color already
			// merged in; the flag is then cleared.
			if ( this.DrawSelected )
			{
				appData.BackColor = this.MaskInfo.SelectedTextBackColorResolved;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			// The image and gradient flags are put back into requestedProps, so they are reported
			// to the caller as still unresolved.
			requestedProps = requestedProps | imagePropFlags;
		}


		/// <summary>
		/// Only changes from this character's root appearance are forwarded, as an Appearance
		/// change on the section's character collection.
		/// </summary>
		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo info )
		{
			if (this.HasAppearance && info.Source == this.appearanceHolder.RootAppearance)
			{
				this.Section.DisplayChars.NotifyPropChange(PropertyIds.Appearance);
			}
		}

		/// <summary>
		/// The handler is unsubscribed before Reset, so the reset raises no notification through
		/// this object.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != this.appearanceHolder )
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder.Reset();
                this.appearanceHolder = null;
			}

			base.OnDispose();
		}


		/// <summary>
		/// Uses current-culture casing; with UpperCase, 'a' becomes 'A'.
		/// </summary>
		internal char Filter(char c)
		{
			switch (this.filterType)
			{
				case FilterType.Unchanged:
					break;

				case FilterType.LowerCase:
					c = Char.ToLower(c, System.Globalization.CultureInfo.CurrentCulture);
					break;

				case FilterType.UpperCase:
					c = Char.ToUpper(c, System.Globalization.CultureInfo.CurrentCulture);
					break;
			}

			return c;
		}

		/// <summary>
		/// Returns the earlier character in this section, or else the previous section's last
		/// character, or else null.
		/// </summary>
		internal DisplayCharBase PrevDisplayChar
		{
			get
			{
				if (this.Section == null)
					return null;

				DisplayCharsCollection displayChars = this.Section.DisplayChars;

				if (displayChars == null)
					return null;

				int prevIndex = this.Index - 1;
				
				if (prevIndex >= 0)
					return displayChars[prevIndex];

				SectionBase prevSection = this.Section.PrevSection;

				if (prevSection == null)
					return null;

				return prevSection.LastDisplayChar;
			}
		}

		/// <summary>
		/// Returns the next character in this section, or else the next section's first character,
		/// or else null.
		/// </summary>
		internal DisplayCharBase NextDisplayChar
		{
			get
			{
				if (this.Section == null)
					return null;

				DisplayCharsCollection displayChars = this.Section.DisplayChars;

				if (displayChars == null)
					return null;

				int index = this.Index;

				if (1 + index < displayChars.Count)
					return displayChars[1 + index];

				SectionBase nextSection = this.Section.NextSection;

				if (nextSection == null)
					return null;

				return nextSection.FirstDisplayChar;
			}
		}
		
		/// <summary>
		/// Scans the rest of this section, then jumps to the next edit section. If that section's
		/// first character is not editable, the search continues recursively from it.
		/// </summary>
		internal DisplayCharBase NextEditableDisplayChar
		{
			get
			{
				if (this.Section == null)
					return null;

				DisplayCharsCollection displayChars = this.Section.DisplayChars;

				if (displayChars == null)
					return null;

				for (int index = 1 + this.Index, count = displayChars.Count; index < count; index++)
				{
					DisplayCharBase displayChar = displayChars[ index ];
					if ( null != displayChar && displayChar.IsEditable == true)
						return displayChar;
				}

				EditSectionBase nextEditSection = this.Section.NextEditSection;

				if (nextEditSection != null)
				{
					DisplayCharBase firstDisplayChar = nextEditSection.FirstDisplayChar;

					if (firstDisplayChar.IsEditable)
						return firstDisplayChar;

					return firstDisplayChar.NextEditableDisplayChar;
				}

				return null;
			}
		}

		/// <summary>
		/// Skips editable positions that are empty; returns null when none is filled.
		/// </summary>
		internal DisplayCharBase NextFilledEditableDisplayChar
		{
			get
			{
				DisplayCharBase curDisplayChar = this;

				do 
				{
					curDisplayChar = curDisplayChar.NextEditableDisplayChar;
				} 
				while (curDisplayChar != null && curDisplayChar.IsEmpty);

				return curDisplayChar;
			}
		}

		public DisplayCharIncludeMethod IncludeMethod
		{
			get
			{
				return this.includeMethod;
			}
			set
			{
				// Values outside the enum raise ArgumentOutOfRangeException.
				if (!Enum.IsDefined(typeof(DisplayCharIncludeMethod), value))
					throw new ArgumentOutOfRangeException(Shared.SR.GetString("LER_ArgumentException_139"), (int)value, Shared.SR.GetString("LER_ArgumentException_140"));

				this.includeMethod = value;
			}
		}

		/// <summary>
		/// Works in two stages. The include method may settle the result first (DropAlways, a
		/// filled IncludeIfFilled character, or an empty fraction part); otherwise the mask mode
		/// decides.
		/// </summary>
		internal char GetChar( MaskMode maskMode, char promptChar, char padChar )
		{
			char ch = this.Char;

			switch ( this.IncludeMethod )
			{
				// The fraction-part check calls GetChar on each fraction character with the same
				// mode and prompt. If all of them yield '\0', this character is dropped as well.
				case DisplayCharIncludeMethod.IncludeIfFilled:
					{
						DisplayCharBase nextDisplayChar = this.NextDisplayChar;

						// if the next display char belongs to the fractions part
						if (nextDisplayChar != null && nextDisplayChar.Section is FractionPart)
						{
							FractionPart fractionPart = (FractionPart)nextDisplayChar.Section;
							bool fractionPartEmpty = true;

							// check if all display chars of the fractions part are empty
							// if so, "cut off" this display char
							// (unless it contains a character)
							for ( int i = 0, count = fractionPart.DisplayChars.Count; i < count; i++ )
							{
								DisplayCharBase dchar = fractionPart.DisplayChars[ i ];
								
								if (dchar != null && dchar.GetChar(maskMode, promptChar, padChar) != '\0')
								{
									fractionPartEmpty = false;
									break;
								}
							}

							if (fractionPartEmpty)
								return '\0';
						}

						if (ch != '\0')
							return ch;
					}
					break;

				case DisplayCharIncludeMethod.DropAlways:
					return '\0';
			}

			// Raw gives editable characters only. IncludeLiterals gives every character as stored.
			// IncludePromptChars gives editable characters with empty ones shown as the prompt.
			// IncludeBoth does the same for all characters, and IncludeLiteralsWithPadding pads
			// empty ones. For example, a literal '-' yields '\0' in Raw mode. Any other mode
			// yields '\0'.
			char result = '\0';

			switch ( maskMode )
			{
				case MaskMode.Raw:
					if ( this.IsEditable )
						result = ch;
					break;

				case MaskMode.IncludeLiterals:
					result = ch;
					break;

				case MaskMode.IncludePromptChars:
					if ( this.IsEditable )
					{
						result = ch;
						if ( result == '\0' )
							result = promptChar;
					}
					break;

				case MaskMode.IncludeBoth:
					result = ch;
					if ( result == '\0' )
						result = promptChar;
					break;

				case MaskMode.IncludeLiteralsWithPadding:
					result = ch;
					if ( result == '\0' )
						result = padChar;
					break;
			}

			return result;
		}

		/// <summary>
		/// Without a MaskInfo the stored character is returned, ignoring both the include method
		/// and the mode.
		/// </summary>
		internal char GetChar(MaskMode maskMode)
		{
			MaskInfo maskInfo = this.MaskInfo;

			if (maskInfo == null)
				return this.Char;
			else
				return this.GetChar(maskMode, maskInfo.PromptChar, maskInfo.PadChar);
		}

		/// <summary>
		/// While editing with focus, IncludeBoth shows prompts and literals; otherwise the
		/// configured display mode applies.
		/// </summary>
		internal virtual char GetDrawChar()
		{
			MaskInfo maskInfo = this.MaskInfo;

			if (maskInfo == null)
				return this.Char;

			if (maskInfo.IsBeingEditedAndFocused)
				return this.GetChar(MaskMode.IncludeBoth);
			else
				return this.GetChar(maskInfo.DisplayMode);
		}

		internal virtual bool DrawComma { get { return false; } }

		internal EditorWithMask MaskedEdit
		{
			get
			{
				if (this.Section == null)
					return null;

				return this.Section.MaskedEdit;
			}
		}

		/// <summary>
		/// Needs Section to be set, unlike MaskedEdit, which returns null when it is not.
		/// </summary>
		internal MaskInfo MaskInfo
		{
			get
			{
				return this.Section.MaskInfo;
			}
		}


		internal bool Required
		{
			get { return this.required; }
			set { this.required = value; }
		}

		/// <summary>
		/// Non-editable characters such as literals keep their value; editable ones become empty.
		/// </summary>
		internal void EraseChar()
		{
			// erase only editable chars
			if (this.IsEditable == false)
				return;

			this.Char = '\0';
		}

		/// <summary>
		/// Needs the same runtime type for both objects, otherwise it throws ArgumentException. The
		/// appearance is passed to the destination's setter or reset there, and the filter, include
		/// and required settings are copied. The section and the cached index stay the
		/// destination's own.
		/// </summary>
		internal virtual void InternalCopy( DisplayCharBase dest )
		{
			if ( this.GetType() != dest.GetType() )
				throw new ArgumentException( Shared.SR.GetString( "LE_ArgumentException_143" ), Shared.SR.GetString( "LE_ArgumentException_144" ) );

			if ( this.HasAppearance ) 
				dest.Appearance = this.Appearance;
			else if ( dest.HasAppearance ) 
				dest.ResetAppearance();

			// copy over our values
			//
			dest.filterType = this.filterType;
			dest.includeMethod = this.includeMethod;
			dest.required = this.required;
		}

		#endregion //Private/internal/protected members, code
	}
}
