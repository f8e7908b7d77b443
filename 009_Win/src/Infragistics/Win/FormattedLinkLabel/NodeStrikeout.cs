/*
 * Implements the "s" formatting node. During appearance resolution it turns on strikeout and
 * clears that bit so ancestors leave it alone. Its span equivalent is the style "text-decoration:
 * line-through".
 */
#region Using directives


#endregion


namespace Infragistics.Win.FormattedLinkLabel
{
	// ------------------------------------------------------
	internal class NodeStrikeout : NodeInline
	{
		public const string XML_ELEMENT_NAME = "s";

		// ------------------------------------------------------
		protected override void ResolveSelfAppearance( ref AppearanceData appData, ref ResolveAppearanceContext info )
		{
			// This acts only when strikeout is requested; the ^= below clears the bit because it
			// has just been tested as set.
			if ( 0 != ( (int)AppearancePropFlags.FontStrikeout & (int)info.flags ) )
			{
				appData.FontData.Strikeout = DefaultableBoolean.True;
				// turn off the flags bit so that our parents don't resolve anything.
				info.flags ^= AppearancePropFlags.FontStrikeout;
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

			retVal.SetAttribute( "text-decoration", "line-through" );

			return retVal;
		}
	} // NodeStrikeout

}
