/*
 * Represents the "hr" horizontal rule in the formatted text tree. It reads and writes the rule's
 * align, noshade, size and width attributes, gives the rule a line of its own during layout, and
 * builds an HRUIElement for display. In layout, PrePosition ends the current line first.
 * PositionSelf then works out a width from the available area and a default height of 2, adds one
 * line item and ends the line again, so content never shares the rule's line. CreateUIElement
 * later turns that line item into the element, reusing an old one for this node when the container
 * has it.
 */
using System;
using System.Drawing;
using System.Text;

namespace Infragistics.Win.FormattedLinkLabel
{
	// ------------------------------------------------------
	internal class NodeHR : NodeInline
	{
		// elements and attributes of this class.
		//
		public const string XML_ELEMENT_NAME = "hr";

		internal const string ATTRIBUTE_NOSHADE = "noshade";
		/// <summary>
		/// The markup attribute for the rule's thickness is "size", but ReadAttribute stores its
		/// value in the style as "height".
		/// </summary>
		internal const string ATTRIBUTE_HEIGHT  = "size";
		internal const string ATTRIBUTE_WIDTH   = "width";
		internal const string ATTRIBUTE_ALIGN   = "align";

		// attribute values...
		DefaultableBoolean noShade = DefaultableBoolean.Default;
		/// <summary>
		/// Default means no align attribute was read; LineAlignmentResolved then falls back to the
		/// base alignment.
		/// </summary>
		HAlign hAlign = HAlign.Default;

		// ------------------------------------------------------
		public override string XmlElementName
		{ 
			get 
			{
				return XML_ELEMENT_NAME;
			}		
		}

		// ------------------------------------------------------
		protected override string FormattingPostfix
		{
			get 
			{
				// A new line before and after the rule in formatted output keeps it apart from the
				// surrounding text.
				return Parser.NEW_LINE;
			}
		}
		protected override string FormattingPrefix
		{
			get 
			{
				return Parser.NEW_LINE;
			}
		}

		// ------------------------------------------------------
		public DefaultableBoolean NoShade
		{
			get
			{
				return noShade;
			}
			set
			{
				noShade = value;
			}
		}

		// ------------------------------------------------------
		public override LineAlignment LineAlignmentResolved
		{
			get
			{
                // Precedence is: a non-default style LineAlignment, then the align attribute, then
                // the base value. For example, a style alignment of Center together with
                // align="right" resolves to Center.
                StyleInfo styleInfo = this.StyleIfAllocated;
                if (styleInfo != null && styleInfo.LineAlignment != LineAlignment.Default)
					return styleInfo.LineAlignment;
				
				if ( this.hAlign != HAlign.Default )
					return StyleInfo.HAlignToLineAlignment( hAlign );

				return base.LineAlignmentResolved;		
			}
		}

		// ------------------------------------------------------
		public override bool ReadAttribute( ref AttributeNameValue nv )
		{
			switch ( nv.NameLower )
			{
				case ATTRIBUTE_ALIGN:
					// HAlign.Default is passed as the fallback value, so an unparsed align value
					// leaves the rule with no alignment of its own.
					hAlign = (HAlign)Parser.ParseEnumHelper( typeof( HAlign ), nv.Value, HAlign.Default );
					return true;
				case ATTRIBUTE_NOSHADE:
					noShade = StyleInfo.ParseTrueFalse( ref nv );
					return true;
				case ATTRIBUTE_HEIGHT:
					// Size and width are not kept in fields; they go into the style, where
					// CalcSizeHelper can apply them during PositionSelf.
					this.Style.SetAttribute( "height", nv.Value );
					return true;
				case ATTRIBUTE_WIDTH:
					this.Style.SetAttribute( ATTRIBUTE_WIDTH, nv.Value );
					return true;
			}
			// Names not handled here go to the base class, which decides whether they are
			// recognised.
			return base.ReadAttribute( ref nv );
		}

		// ------------------------------------------------------
		public override void GetAttributes( StringBuilder appendStringBuilder )
		{
			// Only noshade and align are written here, and only when they are not Default; noshade
			// is written as the literal "true" or "false".
			base.GetAttributes( appendStringBuilder );

			if ( DefaultableBoolean.Default != this.noShade )
				Parser.AppendAttribute( appendStringBuilder, NodeHR.ATTRIBUTE_NOSHADE, DefaultableBoolean.True == this.noShade ? "true" : "false" );
			if ( HAlign.Default != this.hAlign )
				Parser.AppendAttribute( appendStringBuilder, NodeHR.ATTRIBUTE_ALIGN, Parser.ToString( this.hAlign ) );
		}

		// ------------------------------------------------------
		public override void CreateUIElement( ref PositionElementsInfo info, ItemBase item )
		{
			// The element rectangle starts at the item's full size and has the margins taken off,
			// so margins stay outside the drawn rule.
			Rectangle elemRect = new Rectangle( 0,0, item.size.Width, item.size.Height );
			StyleInfo.AdjustForMargins( ref elemRect, this, false );

			// An old element of the same type for this node is reused if the container still holds
			// one; otherwise a new one is parented to the container element.
			HRUIElement elem = item.ContainerElemInfo.ExtractOldElem(typeof(HRUIElement), this)
				as HRUIElement;

			if ( elem == null )
			{
				elem = new HRUIElement(item.ContainerElemInfo.ContainerElem);
			}

			elem.Initialize( this );
			elem.Rect = elemRect;
			item.Elem = elem;

			FormattedTextEditInfo editInfo = info.Cache.EditInfo;
			if ( editInfo != null )
			{
				// A caret range is set only while edit info exists. It spans this node's single
				// prefix caret position.
				elem.CaretRange = new FormattedTextEditInfo.Range( 0, this.PrefixCaretPositionCount );
			}
		}

		// ------------------------------------------------------
		protected override void PrePosition(ref PositionElementsInfo info)
		{
			// Ends whatever line is in progress so the rule always starts on a fresh line.
			info.FinishCurrentLine();
		}

		// ------------------------------------------------------
		protected override void PositionSelf( ref PositionElementsInfo info )
		{
			StyleInfo styleInfo = this.StyleIfAllocated;
			int minWidth;
			// The width comes from the current line's layout area if that is positive, otherwise
			// from layoutRect. Only in calc-size-only mode, or when both are 0, is calcSizeRect
			// used, with a floor of 4; for example, an adjusted width of 0 there becomes 4.
			if ( info.currLineInfo.LayoutAreaWidth > 0 && false == info.CalcSizeOnly )
				minWidth = StyleInfo.AdjustWidthForMarginsAndPadding( info.currLineInfo.LayoutAreaWidth, this, false );
			else if ( info.layoutRect.Width > 0 && false == info.CalcSizeOnly )
				minWidth = StyleInfo.AdjustWidthForMarginsAndPadding( info.layoutRect.Width, this, false );
			else
				minWidth = Math.Max( 4, StyleInfo.AdjustWidthForMarginsAndPadding( info.calcSizeRect.Width, this, false ) );
			
			// The first two branches have no floor, so wide margins or padding could leave zero or
			// less; this clamps the width to 1.
			if ( minWidth < 1 )
				minWidth = 1;

			// 2 is the default thickness when the style gives no height.
			Size size = new Size( minWidth, 2 );

			if ( styleInfo != null )
				size = styleInfo.CalcSizeHelper( size, ref info );
			StyleInfo.AdjustForMarginsAndPadding( ref size, this, true );
			// A non-positive size adds no line item at all. The line was already ended in
			// PrePosition, though.
			if ( size.Width <= 0 || size.Height <= 0 )
				return;
			LineItem lineItem = new LineItem( this, size, null, ref info );
			// Makes the rule's line at least as tall as a line of text in the current font.
			lineItem.MinLineHeight = info.GetFontHeight(); // first look for the default font size
			info.AddLineItem( lineItem );
			
			// Ends the line again so following content starts below the rule.
			info.FinishCurrentLine();
		}

		// ------------------------------------------------------
		protected override UIElementBorderStyle DefaultBorderStyle
		{
			get
			{
				// Any NoShade value other than True, including Default, gives the inset soft
				// border; only an explicit True removes it.
				if ( DefaultableBoolean.True != NoShade )
					return UIElementBorderStyle.InsetSoft;
				return UIElementBorderStyle.None;;
			}
		}

		protected override Infragistics.Win.BorderSides DefaultBorderSides
		{
			get
			{
				return BorderSides.All;
			}
		}

        // BR20607
        // Override the OffsetType so it defaults to centered for horizontal rules (since that's what
        // the classic control did)
        public override LineItem.LineItemOffsetType DefaultLineItemOffsetType
        {
            get { return LineItem.LineItemOffsetType.FromMiddle; }
        }

        // Horizontal rules have a single element level prefix caret position.
        internal override int PrefixCaretPositionCount
        {
            get
            {
                return 1;
            }
        }
    } // NodeHR

}
