/*
 * Implements the "i" and "em" formatting nodes that make their content italic. During appearance
 * resolution, Italic is set and the italic bit is cleared so ancestors leave it alone.
 * GetNodeSpanEquivalent gives the same effect as a "font-style: italic" style. NodeEmphasize
 * changes only the element name.
 */
#region Using directives


#endregion


namespace Infragistics.Win.FormattedLinkLabel
{
	// ------------------------------------------------------
	internal class NodeItalics : NodeInline
	{
		public const string XML_ELEMENT_NAME = "i";

		// ------------------------------------------------------
		protected override void ResolveSelfAppearance( ref AppearanceData appData, ref ResolveAppearanceContext info )
		{
			// if we are to resolve italics... set it now
			if ( 0 != ( (int)AppearancePropFlags.FontItalic & (int)info.flags ) )
			{
				// This is set only when the italic bit is requested; the later ^= clears that bit
				// because it has just been tested as set.
				appData.FontData.Italic = DefaultableBoolean.True;
				// turn off the italics bit so that our parents don't resolve anything.
				info.flags ^= AppearancePropFlags.FontItalic;
			}

			base.ResolveSelfAppearance( ref appData, ref info );
		}

		// ------------------------------------------------------
		public override string XmlElementName
		{ 
			get 
			{
				return XML_ELEMENT_NAME;
			}		
		}
		// ------------------------------------------------------
		public override bool IsFormattingNode
		{
			get
			{
				return true;
			}
		}
		// ------------------------------------------------------
		protected override StyleInfo GetNodeSpanEquivalent()
		{
			// A fresh StyleInfo holding only font-style italic is returned on each call.
			StyleInfo retVal = new StyleInfo();

			retVal.SetAttribute( "font-style", "italic" );

			return retVal;
		}
	} // NodeItalics

	// ------------------------------------------------------
	internal class NodeEmphasize : NodeItalics
	{
		/// <summary>
		/// The new keyword hides the base constant, so XmlElementName below returns "em" while the
		/// base class keeps "i".
		/// </summary>
		public new const string XML_ELEMENT_NAME = "em";

		// ------------------------------------------------------
		public override string XmlElementName
		{ 
			get 
			{
				return XML_ELEMENT_NAME;
			}
		}
	} // NodeEmphasize

}
