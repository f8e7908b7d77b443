/*
 * Implements the "p" block node, which formatted output surrounds with new lines. Before laying
 * out its children it ends the current line and inserts an empty one, unless the layout is still
 * at the very top of its area with nothing on the current line.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
	// ------------------------------------------------------
	internal class NodeParagraph : NodeBlock
	{
		public const string XML_ELEMENT_NAME = "p";
		
		// ------------------------------------------------------
		public override string XmlElementName
		{ 
			get 
			{
				return NodeParagraph.XML_ELEMENT_NAME;
			}
		}

		// ------------------------------------------------------
		protected override string FormattingPostfix
		{
			get 
			{
				return Parser.NEW_LINE;
			}
		}
		// ------------------------------------------------------
		protected override string FormattingPrefix
		{
			get 
			{
				return Parser.NEW_LINE;
			}
		}
		
		// ------------------------------------------------------
		protected override void PositionChildNodes( ref PositionElementsInfo info )
		{
			// A paragraph at the top of the layout with an empty line adds no blank line above
			// itself.
			if ( info.currLineInfo.Top > info.layoutRect.Top || info.LineHasContent )
			{
				info.FinishCurrentLine();
				info.InsertEmptyLine();
			}

			base.PositionChildNodes( ref info );
		}

	} // NodeParagraph

}
