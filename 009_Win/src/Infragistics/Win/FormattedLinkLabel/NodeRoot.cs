using System.Text;

namespace Infragistics.Win.FormattedLinkLabel
{
	// ------------------------------------------------------
	internal class NodeRoot : NodeBlock
	{
		public const string XML_ELEMENT_NAME = null;

		private StyleInfo.MarginsInfo defaultPadding = null;

        // ------------------------------------------------------
		public NodeRoot() : base()
		{
		}

		// ------------------------------------------------------
		public override StyleInfo.MarginsInfo DefaultPadding
		{
			get
			{
				if ( defaultPadding == null )
					defaultPadding = new StyleInfo.MarginsInfo( 2, 0, 2, 0 );

				return defaultPadding; 
			}
		}

		// ------------------------------------------------------
		public override string XmlElementName
		{ 
			get 
            {
                // BR23905
                // We're going to always use the <p> to support the use of wordwrap, since there's
                // no other element that I can think of that we can persist the wordwrap out to
                //
				if (this.HasStyle || WrapText != DefaultableBoolean.Default)
				{
                    // We need to actually generate the attributes to see if there are  any,
                    // since if there aren't we don't have to persist ourselves at all
                    StringBuilder sb = new StringBuilder();
                    this.GetAttributes(sb);
                    if (sb.Length > 0)
                        return NodeParagraph.XML_ELEMENT_NAME;
				}
				// XMLNote: Set the XmlElementName to null to indicate we are the root node.  If we are the root then our StartTag
				// will always be null because the <?xml version="1.0" encoding="???"?> is output only at the beginning before any tags.
				return null;
			}
		}

        internal override void ResetMeasurementCacheHelper(TextMeasureCacheCategory textMeasureCacheCategories)
        {
			NodeBase child = this.GetSuccessor();
			while (child != null)
			{
				child.ResetMeasurementCacheHelper(textMeasureCacheCategories);

				child = child.GetSuccessor();
			}
		}
	} // NodeRoot
}
