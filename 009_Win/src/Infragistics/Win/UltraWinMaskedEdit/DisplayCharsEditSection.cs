using System;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Represents a basic edit section in the mask.
	/// </summary>
	/// <seealso cref="DisplayCharsCollection"/>
	/// <seealso cref="SectionBase"/>
	/// <seealso cref="DisplayCharBase"/>
	/// <seealso cref="LiteralSection"/>
	[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1")]
	public class DisplayCharsEditSection : EditSectionBase
	{

		/// <summary>
		/// Creates a new section.
		/// </summary>
		public DisplayCharsEditSection()
		{
		}

		/// <summary>
		/// Returns the orientation of the section.
		/// </summary>
		public override Orientation Orientation
		{
			get
			{
				return Orientation.LeftToRight;
			}
		}

		/// <summary>
		/// Sets text in the section.
		/// </summary>
		/// <param name="text">text to set.</param>
		public override void SetText(string text)
		{
			int index = 0;
			int count = this.DisplayChars.Count;

			for( int i = 0; i < count; i++ )
			{
				DisplayCharBase dc = this.DisplayChars[i];
				if( dc.IsEditable )
				{
					char ch = '\0';
					if( index < text.Length )
						ch = text[index++];
					dc.Char = ch;
				}
			}
		}

		/// <summary>
		/// Checks if <paramref name="str"/> conforms to the section mask.
		/// </summary>
		/// <param name="str">String to check. Must not be null.</param>
		public override bool ValidateString( ref string str )
		{
			if( null == str || this.DisplayChars.Count != str.Length )
				return false;

			char padChar = null == this.Sections.MaskInfo ? ' ' : this.Sections.MaskInfo.PadChar;
			char promptChar = null == this.Sections.MaskInfo ? '_' : this.Sections.MaskInfo.PromptChar;

			int count = this.DisplayChars.Count;
			for( int i = 0; i < count; i++ )
			{
				DisplayCharBase dc = this.DisplayChars[i];
				if( !dc.MatchChar( str[i] ) )
				{
					// Trim function trims off the pad chars and prompt chars, so if we encounter
					// a pad char or a prompt char and the display char at this position is
					// editable and is not required, then ignore it.
					// 
					if ( !( ( padChar == str[i] || promptChar == str[i] ) && dc.IsEditable && !dc.Required ) )
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Creates a deep copy of this object.
		/// </summary>
		/// <returns>A deep copy of the object.</returns>
		internal override SectionBase InternalClone(SectionsCollection sections)
		{
			DisplayCharsEditSection clone = new DisplayCharsEditSection();
			this.InternalCopy( clone );
			clone.InitSectionsCollection( sections );

			return clone;
		}

		/// <summary>
		/// Checks if the current content in <see cref="SectionBase.DisplayChars"/> conforms to the section mask.
		/// Every <see cref="DisplayCharBase.Required"/> display char must be filled.
		/// </summary>
		/// <param name="contentModificationsAllowed">Determines whether display content modification is allowed.</param>
		/// <returns>True if the current content conforms to the section mask.</returns>
		public override bool ValidateSection( bool contentModificationsAllowed )
		{
			int i;
			for ( i = 0 ; i < this.DisplayChars.Count && this == this.DisplayChars[i].Section ; i++ )
			{
				DisplayCharBase dc = this.DisplayChars[i];

				if ( dc == null )
					continue;

				char c = dc.Char;

				if ( c != '\0' )
				{
					if ( !dc.MatchChar( c ) )
						return false;
				}
				else
				{
					if ( dc.Required )
						return false;
				}
			}

			return true;
		}

	}
}
