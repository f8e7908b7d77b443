#region Using directives

using System.Drawing;

#endregion

namespace Infragistics.Win.FormattedLinkLabel
{
	// ------------------------------------------------------
	internal class LineItem : ItemBase
	{
		// ------------------------------------------------------
		internal enum LineItemOffsetType
		{
			Default,
			FromTopBaseLine,
			FromBottomBaseLine,
			FromTop,
			FromMiddle,
			FromBottom
		}


		// ------------------------------------------------------
		int offset = 0;

        // BR20607
        // I needed to add this since after calculation we need to know how to align the items,
        // but we lost the original VerticalAlignment info.
        private LineItemOffsetType offsetType;


		/// <summary>
        /// To preserve compatibility with the classic version of this control, spaces
        /// embedded within the content should be considered when determining whether a
        /// word wrap can occur.
		/// </summary>
		private bool beginsWithSpace = false;
		private bool endsWithSpace = false;
		private bool isSpace = false;


		private bool containsBreakPoint = false;

        private int minLineHeight = 0;

        // BR16335
        // We need to seperate out the calculation of whether we can wrap in the middle of an item
        // so that we can delay the assignment of the value (since we need to know the height of the previous
        // item when calculating the height of the item when we add it)
        private bool canWrapAfterThisItem;


		// ------------------------------------------------------
		internal LineItem( NodeBase node, System.Drawing.Size size, object itemInfo, ref PositionElementsInfo info )
			: base( node, size, itemInfo, ref info )
		{
			this.InitOffsetType();
		}

		// ------------------------------------------------------
		internal int Offset
		{
			get
			{
				return this.offset;
			}
			set
			{
				this.offset = value;
			}
		}

		// ------------------------------------------------------
		internal LineItemOffsetType OffsetType
		{
			get
			{
				return this.offsetType;
			}
			set
			{
				this.offsetType = value;
			}
		}

		// ------------------------------------------------------
		internal bool BeginsWithSpace
		{
			get
			{
				return this.beginsWithSpace || this.isSpace;
			}
			set
			{
				this.beginsWithSpace = value;
			}
		}

		// ------------------------------------------------------
		internal bool EndsWithSpace
		{
			get
			{
				return this.endsWithSpace || this.isSpace;
			}
			set
			{
				this.endsWithSpace = value;
			}
		}

		// ------------------------------------------------------
		internal bool IsSpace
		{
			get
			{
				return this.isSpace;
			}
			set
			{
				this.isSpace = value;
			}
		}

		// ------------------------------------------------------
		internal bool ContainsBreakPoint
		{
			get
			{
				return this.containsBreakPoint;
			}
			set
			{
				this.containsBreakPoint = value;
			}
		}

		// ------------------------------------------------------
		internal static LineItemOffsetType VerticalAlignToOffsetType( VerticalAlignment align, LineItemOffsetType defVal )
		{
			switch ( align )
			{
				case VerticalAlignment.Baseline:
					return LineItemOffsetType.FromBottomBaseLine;
				case VerticalAlignment.Top:
					return LineItemOffsetType.FromTop;
				case VerticalAlignment.Bottom:
					return LineItemOffsetType.FromBottom;
				case VerticalAlignment.Middle:
					return LineItemOffsetType.FromMiddle;
				default:
					return defVal;
			}
		}

		// ------------------------------------------------------
		private void InitOffsetType( VerticalAlignment align, LineItemOffsetType defVal )
		{
            this.offsetType = VerticalAlignToOffsetType(align, defVal);

			if ( LineItemOffsetType.FromMiddle == this.offsetType )
			{
				this.offset = -( this.size.Height / 2 );
			}
		}

		// ------------------------------------------------------
		private void InitOffsetType()
		{
			NodeBase node = this.Node;
			LineItemOffsetType defVal = node.DefaultLineItemOffsetType;

			VerticalAlignment align = VerticalAlignment.Default;

            // BR17965
            // We should start by setting our offset type to our node's LineItemOffsetType
            // and if that's set to default, then we should check our node style info.
            do
            {
                StyleInfo styleInfo = node.StyleIfAllocated;
                align = ( styleInfo == null ? VerticalAlignment.Default : styleInfo.VerticalAlignment );

                node = node.Parent;
            } while ( node != null && align == VerticalAlignment.Default );

			this.InitOffsetType( align, defVal );
		}

		// ------------------------------------------------------
		internal int MinLineHeight
		{
			get
			{
				return this.minLineHeight;
			}
			set
			{
				this.minLineHeight = value;
			}
		}

		// ------------------------------------------------------
		internal bool CanWrapAfterThisItem
		{
			get
			{
				return this.EndsWithSpace || this.canWrapAfterThisItem;
			}
			set
			{
				this.canWrapAfterThisItem = value;
			}
		}
		
	} // LineItem
}
