/*
 * Implements the "u" formatting node. During appearance resolution it turns on underline and
 * clears that bit so ancestors leave it alone. Its span equivalent is the style "text-decoration:
 * underline".
 */
#region Using directives


#endregion


namespace Infragistics.Win.FormattedLinkLabel
{
	// ------------------------------------------------------
	internal class NodeUnderline : NodeInline
	{
		public const string XML_ELEMENT_NAME = "u";

		// ------------------------------------------------------
		protected override void ResolveSelfAppearance( ref AppearanceData appData, ref ResolveAppearanceContext info )
		{
			// if we are to resolve underline... set it now
			if ( 0 != ( (int)AppearancePropFlags.FontUnderline & (int)info.flags ) )
			{
				// This is set only when the underline bit is requested; the ^= below clears it
				// because it has just been tested as set.
				appData.FontData.Underline = DefaultableBoolean.True;
				// turn off the flags bit so that our parents don't resolve anything.
				info.flags ^= AppearancePropFlags.FontUnderline;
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
			StyleInfo retVal = new StyleInfo();

			retVal.SetAttribute( "text-decoration", "underline" );

			return retVal;
		}
	} // NodeUnderline
}
