#region Using directives

using System.Drawing;

#endregion

namespace Infragistics.Win.FormattedLinkLabel
{
	// ------------------------------------------------------
	internal class NodeSpan : NodeInline
	{	

		public const string XML_ELEMENT_NAME = "span";

		// ------------------------------------------------------
		internal NodeSpan() : this( null )
		{
		}

		// ------------------------------------------------------
		internal NodeSpan( StyleInfo style )
		{
			this.Style = style;
		}

		// ------------------------------------------------------
		public override string XmlElementName
		{ 
			get 
			{
				return XML_ELEMENT_NAME;
			}		
		}

        public override bool IsFormattingNode
        {
            get
            {
                return true;
            }
        }

		// ------------------------------------------------------
		public override void CreateUIElement( ref PositionElementsInfo info, ItemBase itemArg )
		{
			LineItem li = (LineItem)itemArg;
			SectionUIElement section = li.ContainerElemInfo.CreateSectionElement( this );
			section.Rect = new Rectangle( Point.Empty, li.size );
			li.Elem = section;
		}
		
	   
		// ------------------------------------------------------
		protected override void PositionChildNodes( ref PositionElementsInfo info )
		{
			StyleInfo styleInfo = this.StyleIfAllocated;

			// clear floating objects
			info.ClearFloatingObjectsHelper( styleInfo );

			if ( styleInfo == null || styleInfo.MinWidthNonAlloc == null )
			{
				// opt: no min width... do it normally
				base.PositionChildNodes( ref info );
				return;
			}

			StyleInfo.DimensionInfo minWidthInfo = this.Style.MinWidthNonAlloc;
			int prevLineTop = info.currLineInfo.Top;
			int prevLineRight = info.currLineInfo.Right;
			base.PositionChildNodes( ref info );

			// if the min width is not satisfied, then put in a spacer
			if ( prevLineTop == info.currLineInfo.Top && prevLineRight < info.currLineInfo.Right && info.currLineInfo.Right - prevLineRight < minWidthInfo.Value )
			{
				LineItem lastItem = info.currLineInfo.LastItem;
				Size spacerSize = new Size( minWidthInfo.Value - (info.currLineInfo.Right - prevLineRight), 0 );
				LineItem spacer = new LineItem( this, spacerSize, null, ref info );

				if ( lastItem != null )
				{
					spacer.Offset = lastItem.Offset;
					spacer.OffsetType = lastItem.OffsetType;
					spacer.size.Height = lastItem.size.Height;
				}

				info.AddLineItem( spacer );
			}
		}
		protected override StyleInfo GetNodeSpanEquivalent()
		{
			return this.Style.Clone();
		}

		/// <summary>
		/// Removes the specified attributes from the node and, if it convention allows, return an empty but <b>valid replacement</b> node. For
		/// example, if a node caches it's XML tags so that it can report them later, but someone removed an attribute, it would need to 
		/// clear it's cached tag. 
		/// </summary>
		/// <param name="attributesToClear">Attributes that need to be removed.</param>
		/// <returns>Valid node that has the equivalent XML of this node after clearing the attributes specified.</returns>
		public override NodeBase GetEquivalentNodeAfterClearingAttributes(string[] attributesToClear)
		{
			StyleInfo styleInfo = this.StyleIfAllocated;
			if (styleInfo != null)
				styleInfo.RemoveAttributes(attributesToClear);

			if (styleInfo == null || styleInfo.IsEmpty)
			    return null;

			return this;
		}
	} // NodeSpan

}
