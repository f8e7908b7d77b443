/*
 * Implements the "strong" element, which behaves exactly like NodeBold and differs from it only in
 * its XML element name.
 */
#region Using directives


#endregion


namespace Infragistics.Win.FormattedLinkLabel
{
	// ------------------------------------------------------
	internal class NodeStrong : NodeBold
	{
		public const string XML_ELEMENT_NAME = "strong";

		// ------------------------------------------------------
		public override string XmlElementName
		{ 
			get 
			{
				return XML_ELEMENT_NAME;
			}		
		}
	} // NodeStrong


}
