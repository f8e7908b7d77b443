/*
 * Lays out and edits one run of plain text inside a formatted link label's node tree. PositionSelf
 * first checks the per-node measurement cache against the current font and rendering mode. It then
 * either splits the text into alternating word and whitespace runs held by a TextLayoutInfo and
 * fits them greedily onto lines through FitLine, or, for justified lines, per-word break modes or
 * floating objects that narrow the line, adds one line item per run through AddLineItem. Line
 * items carry either a TextElemDef (a word range into a shared, reference-counted TextLayoutInfo)
 * or a plain character range, and CreateUIElement, TrimTrailingSpaces, SplitFromLastBreakPoint and
 * CleanUpLineItem read whichever is present. The editing helpers insert, remove and split text,
 * and they reset cached measurements so the next layout measures again.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Xml.Xsl;
using System.Diagnostics;
using System.ComponentModel;
using System.Linq;
using System.Security.Permissions;
using System.Drawing;

namespace Infragistics.Win.FormattedLinkLabel
{
    #region	NodeText

    [ DebuggerDisplay( "NodeText: {Text}" ) ]
	internal class NodeText : NodeInline
	{
		/// <summary>
		/// Unescaped text of this node; may be null, which layout and GetNodeText treat as no
		/// content.
		/// </summary>
		private string text;
        /// <summary>
        /// Measurements kept between layout passes; null means nothing is cached and PositionSelf
        /// measures from scratch.
        /// </summary>
        private NodeTextCache nodeTextCache;

        #region Constructors

        /// <summary>
        /// Leaves the text null, so the node positions nothing until Text is assigned.
        /// </summary>
        public NodeText()
			: this( null )
		{
		}
		
		public
			NodeText( string text )
		{
			this.text = text;
		}
		
		#endregion // Constructors

		#region Properties

		#region Public

		public virtual string Text
		{
			get
			{
				return this.text;
			}

			// The cache reset only runs when the node has a parent.
			set
			{
				this.text = value;

				if ( null != this.Parent )
                    this.ResetMeasurementCache( TextMeasureCacheCategory.All );
			}
		}

		#endregion // Public

		#endregion // Properties	

		#region Methods

		/// <summary>
		/// Null text contributes nothing; raw mode appends the stored string unchanged, otherwise
		/// it goes through Parser.EscapeText first.
		/// </summary>
		protected override void GetNodeText( System.Text.StringBuilder appendStringBuilder, bool raw )
		{
			string str = this.Text;

			if ( null == str )
				return;

			if ( raw )
				appendStringBuilder.Append( str );
			else
				appendStringBuilder.Append( Parser.EscapeText( str, true ) );
		}
		
		#endregion // Methods

        #region ResolveSelfAppearance

        /// <summary>
        /// When the context flags carry PrefixElementChainAppearanceOrigin, trimming is forced to
        /// None and the TextTrimming bit in info.flags is flipped with XOR before base resolution
        /// runs, so these two steps must stay ahead of the base call.
        /// </summary>
        protected override void ResolveSelfAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
        {
            if (0 != ((int)ResolveAppearanceContext.SpecialFlags.PrefixElementChainAppearanceOrigin & (int)info.flags))
            {
                appData.TextTrimming = Infragistics.Win.TextTrimming.None;
                info.flags ^= AppearancePropFlags.TextTrimming;
            }

            base.ResolveSelfAppearance(ref appData, ref info);
        }

        #endregion // ResolveSelfAppearance

        #region CreateUIElement

        // Virtual function to create a UI element to display this node.
		//
		public override void CreateUIElement( ref PositionElementsInfo info, ItemBase itemArg )
		{
			TextSectionUIElement elem;

			// Items built by FitLine carry a TextElemDef and take their text from word indexes;
			// items built by AddLineItem have no ItemInfo and use textRange character offsets into
			// this.text instead.
			TextLineItem item = (TextLineItem)itemArg;
			
			TextElemDef textDef = item.ItemInfo as TextElemDef;

            // Without an allocated style the IME text style is the enum value 0.
            IMETextStyle imeStyle = (IMETextStyle)(null != this.StyleIfAllocated ? (int)this.StyleIfAllocated.IMETextStyle : 0);

			if ( null != textDef )
			{
				string text = textDef.textInfo.GetText( textDef.startWordIndex, textDef.endWordIndex );
				elem = item.ContainerElemInfo.CreateTextElement( this, text, imeStyle );

                FormattedTextEditInfo editInfo = info.Cache.EditInfo;
                if ( null != editInfo )
                {
                    // Converts the word range to characters, e.g. words {0,2,3,5} with runs 0..2
                    // give start 0 and length 5; a caret range is only set while an edit info
                    // exists.
                    FormattedTextEditInfo.Range range = textDef.textInfo.GetCharacterRange( textDef.startWordIndex, textDef.endWordIndex );
                    elem.CaretRange = range;
                }
			}
			else
			{
				string text = this.text.Substring( item.textRange.Start, item.textRange.Length );
				elem = item.ContainerElemInfo.CreateTextElement( this, text, imeStyle );
                
                // In the character-range case the item's own textRange already holds the caret
                // range.
                if ( null != info.Cache.EditInfo )
                    elem.CaretRange = item.textRange;
			}

			// The element is sized from the line item and placed at the origin.
			elem.Rect = new Rectangle( 0, 0, item.size.Width, item.size.Height );
			item.Elem = elem;

            // The baseline is measured from the top: a FromBottomBaseLine item 16 high whose
            // offset holds a descent of 3 gets baseline 13.
            elem.textBaseLine = item.size.Height - item.Offset;
		}

		#endregion // CreateUIElement

		#region TrimTrailingSpaces
		
		/// <summary>
		/// A pure whitespace item is dropped by returning null; an item with a TextElemDef loses
		/// its last run, which is the trailing whitespace because runs alternate, and its width is
		/// measured again; items without a TextElemDef come back unchanged.
		/// </summary>
		public override LineItem TrimTrailingSpaces( ref PositionElementsInfo info, LineItem item )
		{
			if ( item.EndsWithSpace )
			{
				if ( item.IsSpace )
					return null;

				TextElemDef tdef = item.ItemInfo as TextElemDef;

				if ( null != tdef )
				{
					// Drops the trailing whitespace run; EndsWithSpace is then recomputed from the
					// new last run.
					tdef.endWordIndex--;

					if ( null != tdef.textInfo )
						item.EndsWithSpace = tdef.textInfo.IsSpace( tdef.endWordIndex );

					// With no runs left the whole item is dropped.
					if ( tdef.endWordIndex < tdef.startWordIndex )
						return null;

					// Measures the remaining runs as one string rather than summing the per-run
					// widths, and rounds up, e.g. 41.2 becomes 42.
					float width = tdef.textInfo.MeasureWidth( ref info, tdef.startWordIndex, tdef.endWordIndex );
					item.size.Width = (int)Math.Ceiling( width );
				}
			}

			return item;
		}

		#endregion // TrimTrailingSpaces

		#region SplitFromLastBreakPoint

		/// <summary>
		/// By default item1 is the original item and item2 is null, meaning no split.
		/// </summary>
		public override void SplitFromLastBreakPoint( ref PositionElementsInfo info, LineItem item, out LineItem item1, out LineItem item2 )
		{
			item1 = item;
			item2 = null;

			TextElemDef textDef = item.ItemInfo as TextElemDef;
			if ( null == textDef )
				return;

			// Splits only when the break point lies strictly inside the range, and the break-point
			// run itself (whitespace) goes to neither half: runs "foo"," ","bar"," ","baz" with
			// start 0, end 4 and break point 3 give items for runs 0..2 and 4..4.
			if ( textDef.lastBreakPoint > textDef.startWordIndex && textDef.lastBreakPoint < textDef.endWordIndex )
			{
				item1 = CreateLineItemHelper( textDef.textInfo, textDef.startWordIndex, textDef.lastBreakPoint - 1, ref info );
				item2 = CreateLineItemHelper( textDef.textInfo, 1 + textDef.lastBreakPoint, textDef.endWordIndex, ref info );
			}
		}

		/// <summary>
		/// Returns null for an empty range; otherwise re-measures that word range before summing
		/// the widths used for the new item.
		/// </summary>
		private LineItem CreateLineItemHelper( TextLayoutInfo textInfo, int startWordIndex, int endWordIndex, ref PositionElementsInfo info )
		{
			LineItem ret = null;

			if ( startWordIndex <= endWordIndex )
			{
				textInfo.ReMeasure( ref info, startWordIndex, endWordIndex );
				
				ret = CreateLineItem( textInfo, startWordIndex, endWordIndex, textInfo.GetWidth( startWordIndex, endWordIndex ), ref info );
			}

			return ret;
		}

		#endregion // SplitFromLastBreakPoint

		#region CleanUpLineItem
		
		/// <summary>
		/// Releases the item's reference on its TextLayoutInfo and calls Dispose on the layout once
		/// no references remain.
		/// </summary>
		public override void CleanUpLineItem( LineItem item )
		{
			TextElemDef textDef = item.ItemInfo as TextElemDef;
			if ( null != textDef )
			{
				TextLayoutInfo textInfo = textDef.textInfo;
				
				textDef.Dispose( );

				if ( 0 == textInfo.referenceCount )
					textInfo.Dispose( );
			}
		}
		
		#endregion // CleanUpLineItem

		#region FitLine

		/// <summary>
		/// Adds one line item holding as many runs from startWordIndex as fit the remaining width
		/// and moves startWordIndex past them; a true result tells PositionSelf to wrap the line
		/// before the next call.
		/// </summary>
		private bool FitLine( TextLayoutInfo textInfo, ref int startWordIndex, ref PositionElementsInfo info )
		{
			// A whitespace run at the start marks a break point in front of it.
			if ( textInfo.IsSpace( startWordIndex ) )
				info.AddLineBreakPoint( );

			// At the start of a line, or after an item ending in whitespace, leading whitespace
			// runs are skipped so they add no width.
			if ( null == info.currLineInfo.LastItem || info.currLineInfo.LastItem.EndsWithSpace )
				textInfo.SkipSpaces( ref startWordIndex );

			// Only whitespace was left, so nothing is added and no wrap is requested.
			if ( startWordIndex >= textInfo.WordCount )
				return false;
			
			bool wrapText = info.WrapTextEnabled;
			float width = 0;
			int remainingWidth = info.RemainingLineWidth;
			int wordCount = textInfo.WordCount;

			// Estimate how many words fit using the cached per-word widths.
			//
			int wordIndex = startWordIndex;
			// Estimate from cached widths: with 100 pixels left and widths 40,10,45,10, runs 0..2
			// total 95 and the fourth would make 105, so endWordIndex becomes 2; without wrapping
			// every run is taken.
			for ( ; wordIndex < wordCount; wordIndex++ )
			{
				float wordWidth = textInfo.Widths[wordIndex];
				if ( !( width + wordWidth <= remainingWidth ) && wrapText )
					break;

				width += wordWidth;
			}

			int endWordIndex = wordIndex - 1;

			// Refine the estimate by measuring the whole run of words.
			//
			if ( startWordIndex > 0 || endWordIndex < wordCount - 1 || wordCount > 32 )
			{
				int bestDelta = 0;
				int delta = 0;

				// Measures the runs as one string, moving the end up while it still fits and down
				// while it is too wide. The delta 0 result is always kept as the baseline, and the
				// loop stops as soon as the direction would change. E.g. 0..2 measures 102, so
				// delta becomes -1; 0..1 measures 50 and fits, so bestDelta is -1 and the loop
				// ends.
				while ( startWordIndex <= endWordIndex + delta && endWordIndex + delta < wordCount )
				{
					float measured = textInfo.MeasureWidth( ref info, startWordIndex, endWordIndex + delta );
					if ( 0 == delta || measured <= remainingWidth )
					{
						width = measured;
						bestDelta = delta;
					}

					if ( !wrapText )
						break;

					if ( delta >= 0 && measured < remainingWidth )
					{
						delta++;
					}
					else
					{
						if ( delta > 0 || !( measured > remainingWidth ) )
							break;

						delta--;
					}
				}

				endWordIndex += bestDelta;
			}

			// Nothing fits. Wrap if possible, otherwise force the first word onto this line.
			//
			bool forcedWord = false;
			// Not even the first run fits. If the line already has a wrap point the caller wraps
			// and retries this run on the next line; otherwise the run is forced onto this line at
			// its re-measured width.
			if ( endWordIndex < startWordIndex )
			{
				if ( info.currLineInfo.HasWrapPoint )
					return true;

				endWordIndex = startWordIndex;
				textInfo.ReMeasure( ref info, startWordIndex, endWordIndex );
				width = textInfo.Widths[startWordIndex];
				forcedWord = true;
			}

			LineItem item = CreateLineItem( textInfo, startWordIndex, endWordIndex, width, ref info );
			startWordIndex = 1 + endWordIndex;
			// Wrapping after this item is only allowed while runs remain in this node.
			item.CanWrapAfterThisItem = startWordIndex < wordCount;
			info.AddLineItem( item );

			// Runs remain, so the line is full: a break point is recorded, and a wrap is requested
			// unless the run was forced, in which case the next call decides.
			if ( startWordIndex < wordCount )
			{
				info.AddLineBreakPoint( );

				if ( !forcedWord )
					return true;
			}

			return false;
		}

		/// <summary>
		/// Builds a TextLineItem over runs startIndex..endIndex with the width rounded up and the
		/// font height, setting its offset from descent or ascent to match its OffsetType.
		/// </summary>
		private LineItem CreateLineItem( TextLayoutInfo textInfo, int startIndex, int endIndex, float textWidth, ref PositionElementsInfo info )
		{
			Size size = new Size( (int)Math.Ceiling( textWidth ), textInfo.FontHeight );

			TextElemDef ted = new TextElemDef( textInfo, startIndex, endIndex );
			TextLineItem item = new TextLineItem( this, size, ted, ref info );

			if ( LineItem.LineItemOffsetType.FromBottomBaseLine == item.OffsetType )
				item.Offset = textInfo.FontDescent;
			else if ( LineItem.LineItemOffsetType.FromTopBaseLine == item.OffsetType )
				item.Offset = textInfo.FontAscent;

			item.BeginsWithSpace = textInfo.IsSpace( startIndex );
			item.EndsWithSpace = textInfo.IsSpace( endIndex );

			// IsSpace holds only for an item made of one whitespace run.
			item.IsSpace = ( startIndex == endIndex && item.BeginsWithSpace );
			// Replaces the constructor's break point: -1 when the item ends in whitespace or holds
			// a single run, otherwise the run before the last, which SplitFromLastBreakPoint
			// splits at.
			ted.lastBreakPoint = item.EndsWithSpace || startIndex >= endIndex ? -1 : ted.endWordIndex - 1;

			item.ContainsBreakPoint = ted.lastBreakPoint >= 0;

			return item;
		}

		#endregion // FitLine
#region Infragistics Code

        #region AddLineItem

        /// <summary>
        /// Creates an item with no TextElemDef that records a character range instead, as used by
        /// the per-run composition in PositionSelf; the size is rounded up, e.g. 12.2 by 15.0
        /// becomes 13 by 15.
        /// </summary>
        internal LineItem AddLineItem(ref PositionElementsInfo info, int startIndex, int length, SizeF sizeF, bool isSpace, int fontAscent, int fontDescent)
        {
            Size		size	= Size.Ceiling( sizeF );
			TextLineItem	item	= new TextLineItem( this, size, null, ref info );
			item.textRange = new FormattedTextEditInfo.Range( startIndex, length );
			item.IsSpace = isSpace;
			if ( LineItem.LineItemOffsetType.FromBottomBaseLine == item.OffsetType )
				item.Offset = fontDescent;
			else if ( LineItem.LineItemOffsetType.FromTopBaseLine == item.OffsetType )
				item.Offset = fontAscent;

			info.AddLineItem( item );
			return item;
        }

        #endregion // AddLineItem

#endregion // Infragistics Code

        #region PositionSelf

        /// <summary>
        /// Line item for this node; textRange is only meaningful for items built by AddLineItem,
        /// whose ItemInfo is null.
        /// </summary>
        private class TextLineItem : LineItem
        {
            internal FormattedTextEditInfo.Range textRange;

            internal TextLineItem(NodeBase node, Size size, object itemInfo, ref PositionElementsInfo info)
                : base(node, size, itemInfo, ref info)
            {
            }
        }

        protected override void PositionSelf(ref PositionElementsInfo info)
        {
            Font font = info.Cache.GetFont(this);

            info.Cache.InitializeTextSmoothingMode(this);

            // The rendering mode comes from the edit owner only while editing and is null
            // otherwise; it is part of what VerifyNodeTextCache compares.
            TextRenderingMode? textRenderingMode = null == info.Cache.EditInfo ? (TextRenderingMode?)null : info.Cache.EditInfo.Owner.GetTextRenderingMode(info.Cache.EditInfo.OwnerContext);
            // Runs before the cached-position shortcut, so a cache built with another font or
            // rendering mode is dropped first.
            this.VerifyNodeTextCache(font, textRenderingMode);

            if ( this.PositionSelfFromCache(ref info) )
                return;			

			string text = this.Text;
			
			if ( null == text || text.Length == 0 )
				return;

            TextLayoutInfo textInfo = null;

            // Read after verification, so it reflects any cache that was just discarded.
            bool hasExistingMeasurements = this.HasMeasurementCache;

            bool isJustifyingOrBreakWord = this.ShouldBreakOnEveryWord( info );

            if ( !isJustifyingOrBreakWord )
            {
                #region Calc TextLayout

                // Reuses cached widths, words and spaces only when widths are present; a partial
                // reset that cleared them leads to a fresh measurement and a new cache.
                if ( hasExistingMeasurements && null != this.nodeTextCache.Widths )
                {
                    textInfo = new TextLayoutInfo( text, info.WrapTextEnabled, font, this.nodeTextCache );
                }
                else
                {
                    textInfo = new TextLayoutInfo( text, info.WrapTextEnabled, font );
                    textInfo.Measure( ref info );

                    this.nodeTextCache = new NodeTextCache( font, textRenderingMode,
                        textInfo.FontHeight, textInfo.FontDescent, textInfo.FontAscent,
                        textInfo.Widths, textInfo.Words, textInfo.Spaces );
                }

                // This extra reference keeps the count above zero while line items are created and
                // cleaned up during composition; it is released after the loop.
                textInfo.referenceCount++;

                #endregion // Calc TextLayout 

                #region Floating Objects

                // Check if this node contains floating objects (like images). In that case, we need
                // to break the words up.
                // 
                if ( info.currLineInfo.HasFloatingObjects )
                {
                    // Builds a trial item for the first run only to test whether floating objects
                    // narrow the line; if they do, the layout is dropped and the text is composed
                    // run by run instead.
                    LineItem item = this.CreateLineItem( textInfo, 0, 0, textInfo.GetWidth( 0, 0 ), ref info );
                    if ( info.AffectsAvailableWidth( item ) )
                    {
                        textInfo.Dispose();
                        textInfo = null;
                    }
                }

                #endregion // Floating Objects
            }

            if ( null != textInfo )
                #region Compose Using TextLayout Words

            {
                int index = 0;

                // Each FitLine call consumes at least one run or asks for a wrap, so the line
                // composer is told to wrap whenever it returns true.
                while ( index < textInfo.WordCount )
				{
                    bool fitLineReturnValue = FitLine( textInfo, ref index, ref info );
					if ( fitLineReturnValue )
						info.WrapLine( true );
				}

                textInfo.referenceCount--;
            }

                #endregion // Compose Using TextLayout Words
            else 
                #region Compose Using TextImpl Words

            {
                // Fallback path: every word and whitespace run becomes its own line item, leaving
                // breaks between items to the line composer.
                int index1 = 0;

                // skip leading white space unless the previous item ends with a word
                //
                if ( null == info.currLineInfo.LastItem || info.currLineInfo.LastItem.EndsWithSpace )
                {
                    while ( index1 < text.Length && Parser.IsWhiteSpace( text, index1 ) )
                        index1++;
                }

                if ( index1 < text.Length )
                #region Calc Words and Measure

                {
                    // Without a cache only font metrics are stored, with no per-run arrays; word
                    // sizes then fill the cache's dictionary.
                    if ( !hasExistingMeasurements )
                    {
                        int height, descent, ascent;
                        TextLayoutInfo.GetDescentAndHeight( ref info, font, out height, out descent, out ascent );

                        this.nodeTextCache = new NodeTextCache( font, textRenderingMode,
                            height, descent, ascent );
                    }

                    long wordCount = 0;

                    bool isSpace = Parser.IsWhiteSpace(text, index1);

                    // The loop runs one past the end, where the flipped state flushes the final
                    // run: "ab  cd" yields items (0,2), (2,2) whitespace and (4,2).
                    for ( int i = 1 + index1, end = text.Length; i <= end; i++ ) // <= because last char also has to be checked
                    {
                        bool isspace = i < end ? Parser.IsWhiteSpace( text, i ) : !isSpace;

                        if ( isspace != isSpace )
                        {
                            int length = i - index1;
                            // Sizes are looked up by word string, so repeated words are measured
                            // once while the cache lives.
                            Size size = Size.Ceiling( this.nodeTextCache.GetWordSize( info, text, index1, length, font ) );
                            wordCount++;

                            this.AddLineItem( ref info, index1, length, size, isSpace, 
								this.nodeTextCache.FontAscent, this.nodeTextCache.FontDescent );

                            index1 = i;
                            isSpace = isspace;
                        }
                    }
                }

                #endregion // Calc Words and Measure                    
            }

                #endregion // Compose Using TextImpl Words
        }

        /// <summary>
        /// Goes through the Text setter so the measurement reset applies; Text must be non-null and
        /// pos within 0..Length, as string.Insert requires.
        /// </summary>
        internal void Insert( int pos, string textToInsert )
        {
            string str = this.Text;
            str = str.Insert( pos, textToInsert );
            this.Text = str;
        }

        /// <summary>
        /// One caret position per character, zero for null text.
        /// </summary>
        internal override int PrefixCaretPositionCount
        {
            get
            {
                return text == null ? 0 : text.Length;
            }
        }

        /// <summary>
        /// The range is first intersected with the whole text; the field is written directly, so
        /// the cache reset here is explicit.
        /// </summary>
        internal override void RemovePrefixCaretPositions(FormattedTextEditInfo.Range range)
        {
            if (null == text)
                return;

            FormattedTextEditInfo.Range textRange = new FormattedTextEditInfo.Range(0, text.Length);
            textRange.Intersect(range);

            text = text.Remove(textRange.Start, textRange.Length);
            this.ResetMeasurementCache(TextMeasureCacheCategory.All);
        }

        /// <summary>
        /// Splits at the caret into before and after, e.g. "hello" at 3 becomes "hel" in this node
        /// plus a new sibling "lo".
        /// </summary>
        internal bool Split(int caretPosition)
        {
            return this.Split(caretPosition, this.PrefixCaretPositionCount - caretPosition);
        }

        /// <summary>
        /// Cuts the text into up to three pieces and returns false when there is nothing to split:
        /// zero length, a length covering the whole text, or a caret at or past the end.
        /// </summary>
        internal bool Split(int caretPosition, int length)
        {
            string text = this.Text;
            if (0 == length || length >= text.Length || caretPosition >= text.Length)
                return false;

            // Clamps the length to the end of the text, e.g. caret 3 and length 10 on "hello"
            // becomes length 2.
            if (caretPosition + length > text.Length)
                length = text.Length - caretPosition;

            string t1 = caretPosition > 0 ? text.Substring(0, caretPosition) : null;
            string t2 = text.Substring(caretPosition, length);
            string t3 = caretPosition + length < text.Length ? text.Substring(caretPosition + length, text.Length - (caretPosition + length)) : null;

            // we need to adjust the existing node and insert another one with the
            // new text after this one so it is processed after this
            //
            NodeText node1 = null, node2 = null, node3 = null;

            if (null != t1)
            {
                node1 = this;
                node1.Text = t1;
            }

            // With no leading piece this node holds the middle piece itself; otherwise the middle
            // piece goes into a clone.
            node2 = null != node1 ? (NodeText)this.CloneSelf() : this;
            node2.Text = t2;

            if (null != t3)
            {
                node3 = (NodeText)this.CloneSelf();
                node3.Text = t3;
            }

            // Siblings are inserted in order: the middle node after this one, then the tail after
            // the middle.
            if ((object)this != (object)node2)
                this.InsertSiblingNode(node2);
            if (null != node3)
            {
                node2.InsertSiblingNode(node3);
                // The tail node additionally gets its widths, words and spaces reset.
                node3.ResetMeasurementCache(TextMeasureCacheCategory.WidthsWordsAndSpaces);
            }

            return true;
        }

        /// <summary>
        /// Scans from startPos backward or forward and returns the first whitespace index, or -1
        /// when none is found or startPos lies outside the text.
        /// </summary>
        internal int GetWhiteSpaceCaretPosition(int startPos, bool prev)
        {
            string text = this.Text;
            for (int i = startPos; i >= 0 && i < text.Length; i += prev ? -1 : 1)
            {
                if (Parser.IsWhiteSpace(text[i]))
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Length itself counts as invalid, so only indexes of existing characters pass.
        /// </summary>
        internal bool IsValidPosition(int pos)
        {
            string text = this.Text;
            return null != text && pos >= 0 && pos < text.Length;
        }

        internal bool IsWhiteSpace(int pos)
        {
            return Parser.IsWhiteSpace(this.Text, pos);
        }

        /// <summary>
        /// The search starts at the parent, not this node, and the first non-Default mode wins.
        /// </summary>
        internal TextSmoothingMode TextSmoothingMode
        {
            get
            {
                // Get it from the nearest ancestor that specifies one.
                // 
                for (NodeBase node = this.Parent; null != node; node = node.Parent)
                {
                    StyleInfo styleInfo = node.StyleIfAllocated;
                    TextSmoothingMode textSmothingMode = null == styleInfo ? Infragistics.Win.TextSmoothingMode.Default : styleInfo.TextSmoothingMode;

                    if (TextSmoothingMode.Default != textSmothingMode)
                        return textSmothingMode;
                }

                return Infragistics.Win.TextSmoothingMode.Default;
            }
        }

        /// <summary>
        /// True for justified lines; otherwise the owning editor's TextSectionBreakMode decides,
        /// and an owner that is not a LinkEditorInfo gives false.
        /// </summary>
        private bool ShouldBreakOnEveryWord( PositionElementsInfo info )
        {
            if ( LineAlignment.Justify == info.LineAlignment )
                return true;

            LinkEditorInfo linkEditorInfo = info.Cache.Owner as LinkEditorInfo;
            if ( null == linkEditorInfo )
                return false;

            FormattedLinkEditor editor = linkEditorInfo.Editor;
            TextSectionBreakMode textSectionBreakMode = editor.TextSectionBreakMode;

            switch ( textSectionBreakMode )
            {
                case TextSectionBreakMode.Default:
                    // In Default mode an editing-capable editor breaks per word unless the GDI or
                    // themed measuring helper is in use.
                    return editor.SupportsEditing ? !info.Cache.UseGDIOrThemedHelper() : false;
                case TextSectionBreakMode.Word:
                    return true;
                case TextSectionBreakMode.OnlyWhenNecessary:
                    return false;
                default:
                    System.Diagnostics.Debug.Assert( false, "Unknown TextSectionBreakMode" );
                    return false;
            }
        }

        #region Nested Data Structures

        #region NodeTextCache Class

        /// <summary>
        /// Holds font metrics, per-run arrays and a word-size dictionary, tagged with the font data
        /// and rendering mode they were measured under so VerifyNodeTextCache can detect stale
        /// data.
        /// </summary>
        internal class NodeTextCache
        {
            private int fontHeight;
            private int fontDescent;
            private int fontAscent;
            private Dictionary<string, SizeF> wordSizes;
            private float[] widths;
            private int[] words;
            private bool[] spaces;
            private FontData fontData;
            private TextRenderingMode? textRenderingMode = null;

            /// <summary>
            /// Metrics-only form, used by the per-run path; the full form below also keeps the run
            /// arrays.
            /// </summary>
            internal NodeTextCache( Font font, TextRenderingMode? textRenderingMode,
                int fontHeight, int fontDescent, int fontAscent )
            {
                this.fontHeight = fontHeight;
                this.fontDescent = fontDescent;
                this.fontAscent = fontAscent;
                this.fontData = Infragistics.Win.FontData.FromFont(font);
                this.textRenderingMode = textRenderingMode;
            }

            internal NodeTextCache( Font font, TextRenderingMode? textRenderingMode,
                int fontHeight, int fontDescent, int fontAscent,
                float[] widths, int[] words, bool[] spaces )
                : this( font, textRenderingMode, fontHeight, fontDescent, fontAscent )
            {
                this.widths = widths;
                this.words = words;
                this.spaces = spaces;
            }

            public int FontHeight
            {
                get { return this.fontHeight; }
                set { this.fontHeight = value; }
            }
            public int FontDescent
            {
                get { return this.fontDescent; }
                set { this.fontDescent = value; }
            }
            public int FontAscent
            {
                get { return this.fontAscent; }
                set { this.fontAscent = value; }
            }
            public float[] Widths
            {
                get { return this.widths; }
                set { this.widths = value; }
            }
            public int[] Words
            {
                get { return this.words; }
                set { this.words = value; }
            }

            public bool[] Spaces
            {
                get { return this.spaces; }
                set { this.spaces = value; }
            }
            public FontData FontData
            {
                get
                {
                    return this.fontData;
                }
            }
            public TextRenderingMode? TextRenderingMode
            {
                get
                {
                    return this.textRenderingMode;
                }
            }

            /// <summary>
            /// Creates the dictionary on first use; the key is the word text alone, so equal words
            /// in this node are measured once.
            /// </summary>
            public SizeF GetWordSize( PositionElementsInfo info, string text, int startIndex, int length, Font font )
            {
                if ( null == wordSizes )
                    wordSizes = new Dictionary<string, SizeF>();

                string substring = Parser.Substring( text, startIndex, length );

                SizeF size;
                bool found = wordSizes.TryGetValue( substring, out size );

                if ( !found )
                {
                    size = info.Cache.MeasureText( text, startIndex, length, font );
                    wordSizes[substring] = size;
                }

                return size;
            }

            /// <summary>
            /// Discards the dictionary when it holds more than twice wordCount entries, e.g. 21
            /// entries for 10 words.
            /// </summary>
            public void VerifyWordSizes( long wordCount )
            {
                if ( null != wordSizes && wordSizes.Count > wordCount * 2 )
                    wordSizes = null;
            }
        }

        #endregion // NodeTextCache Class

        #region TextElemDef Class

        /// <summary>
        /// A word range into a shared TextLayoutInfo that holds a reference to it until Dispose is
        /// called.
        /// </summary>
        internal class TextElemDef : IDisposable
		{
			internal TextLayoutInfo textInfo;
			internal int startWordIndex,
						endWordIndex,
						lastBreakPoint;

			internal TextElemDef( TextLayoutInfo textInfo, int startWordIndex, int endWordIndex )
			{
				this.textInfo = textInfo;
				this.startWordIndex = startWordIndex;
				this.endWordIndex = endWordIndex;

				// The initial break point is the last run if it is whitespace, else the run before
				// it, or -1 for a single non-whitespace run.
				if ( textInfo.IsSpace( endWordIndex ) )
					lastBreakPoint = endWordIndex;
				else if ( startWordIndex < endWordIndex )
					lastBreakPoint = endWordIndex - 1;
				else
					lastBreakPoint = -1;

				textInfo.referenceCount++;
			}

			public void Dispose( )
			{
				textInfo.referenceCount--;
			}
		}
		
		#endregion // TextElemDef Class

		#region TextLayoutInfo Class

		/// <summary>
		/// Splits text into runs: words holds each run's first character index plus a final entry
		/// equal to text.Length, so run i spans words[i] up to words[i+1]. E.g. "ab cd" with
		/// wrapping gives words {0,2,3,5}, spaces {false,true,false,false} and WordCount 3.
		/// </summary>
		internal class TextLayoutInfo : IDisposable
		{
			private string	text;
			private int[]	words;
			private float[]	widths;
			private bool[]	spaces;
			private Font	font;
			private int		fontHeight,
							fontDescent,
							fontAscent;

			// wether or not text is word wrapping
			private bool wrapText;

			/// <summary>
			/// Counts TextElemDefs plus the hold PositionSelf keeps during composition.
			/// </summary>
			internal int referenceCount;

			internal TextLayoutInfo( string text, bool wrapText, Font font )
			{
				this.text = text;
				this.font = font;
				this.wrapText = wrapText;

				CreateWordsArray( );
			}

            /// <summary>
            /// Takes its arrays from the cache without rebuilding them, so the layout and the cache
            /// refer to the same arrays.
            /// </summary>
            internal TextLayoutInfo(string text, bool wrapText, Font font, NodeTextCache nodeTextCache )
			{
				this.text = text;
				this.font = font;
				this.wrapText = wrapText;

                fontHeight = nodeTextCache.FontHeight;
                fontDescent = nodeTextCache.FontDescent;
                fontAscent = nodeTextCache.FontAscent;
                words = nodeTextCache.Words;
                widths = nodeTextCache.Widths;
                spaces = nodeTextCache.Spaces;
			}

			internal string Text
			{
				get
				{
					return text;
				}
			}

			internal Font Font
			{
				get
				{
					return font;
				}
			}
			
			internal int FontHeight
			{
				get
				{
					return fontHeight;
				}
			}
			
			internal int FontDescent
			{
				get
				{
					return fontDescent;
				}
			}
			
			internal int FontAscent
			{
				get
				{
					return fontAscent;
				}
			}

			// the number of words in this text - 1, so loops can be started from 0
			// and following memeber access can be written as words[wordIndex + 1] w/o problems
			internal int WordCount
			{
				get
				{
					return words.Length - 1;
				}
			}

			internal int[] Words
			{
				get
				{
					return words;
				}
			}

			internal float[] Widths
			{
				get
				{
					return widths;
				}
			}

            public bool[] Spaces
            {
                get
                {
                    return this.spaces;
                }
                set
                {
                    this.spaces = value;
                }
            }

			/// <summary>
			/// Returns the characters of runs startWordIndex through endWordIndex inclusive.
			/// </summary>
			internal string GetText( int startWordIndex, int endWordIndex )
			{
                return Parser.Substring( text, words[startWordIndex], words[endWordIndex + 1] - words[startWordIndex] );
			}

			internal FormattedTextEditInfo.Range GetCharacterRange( int startWordIndex, int endWordIndex )
			{
				return new FormattedTextEditInfo.Range( words[ startWordIndex ], words[ endWordIndex + 1 ] - words[startWordIndex] );
			}

			internal bool IsSpace( int wordIndex )
			{
				return spaces[wordIndex];
			}

			/// <summary>
			/// Measures the runs as one string, which can differ from the sum of their cached
			/// widths.
			/// </summary>
			internal float MeasureWidth( ref PositionElementsInfo info, int startWordIndex, int endWordIndex )
			{
				int startIndex = words[startWordIndex];
				int length = words[endWordIndex + 1] - startIndex;

				SizeF sizeF = info.Cache.MeasureText( text, startIndex, length, Font );
				return sizeF.Width;
			}

			/// <summary>
			/// A layout built from text alone has no widths or metrics until this is called.
			/// </summary>
			internal void Measure( ref PositionElementsInfo info )
			{
				float sumWidths;
				widths = info.Cache.MeasureParts( text, words, font, out sumWidths );

				GetDescentAndHeight(ref info, this.font, out this.fontHeight, out this.fontDescent, out this.fontAscent);
			}

			/// <summary>
			/// With the GDI or themed helper, height comes from measuring a sample string and
			/// ascent and descent from GDI text metrics; any exception there falls through to the
			/// font-family computation below.
			/// </summary>
			internal static void GetDescentAndHeight( ref PositionElementsInfo info, Font font, out int height, out int descent, out int ascent )
			{
				if ( info.Cache.UseGDIOrThemedHelper( ) )
				{
					try
					{
						SecurityPermission	sp = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

						// The unmanaged-code permission is asserted only when Utilities.CanAssert
						// is true.
						if( Utilities.CanAssert == true )
							sp.Assert( );

						// Use GDI text metrics for calculating descent to be consistent with the editor's
						// text measurement which uses GDI text metrics.
						//
						NativeWindowMethods.TextMetric metrics = Utilities.GetGDITextMetrics(info.Cache.Graphics, font);
						SizeF sizeF = info.Cache.MeasureTextGDIOrThemed("hg", font);
						height = (int)Math.Ceiling(sizeF.Height);
						descent = metrics.tmDescent;
						ascent = metrics.tmAscent;

						return;
					}
					catch { }
				}

				#region Pre-&-Post 8.2 Vintage

				// Scales the design-unit cell metrics by the font height: height 15.33, em 2048
				// and descent 434 give ceil(3.25) = 4, with height rounded up to 16.
				FontFamily family = font.FontFamily;
				int cellDescent = family.GetCellDescent( font.Style );
				int cellAscent = family.GetCellAscent( font.Style );
				int emHeight = family.GetEmHeight( font.Style );

				float hgt = font.GetHeight( info.Cache.Graphics );
				height = (int)Math.Ceiling( hgt );
				descent = (int)Math.Ceiling( hgt * cellDescent / emHeight );
				ascent = (int)Math.Ceiling( hgt * cellAscent / emHeight );

				#endregion	// Pre-&-Post 8.2 Vintage
			}

			internal void ReMeasure( ref PositionElementsInfo info, int startWordIndex, int endWordIndex )
			{
				float sumWidths;
				info.Cache.ReMeasureParts( text, words, widths, startWordIndex, endWordIndex, font, out sumWidths );
			}

			/// <summary>
			/// Wrapping makes a run boundary at every change between whitespace and other
			/// characters.
			/// </summary>
			private void CreateWordsArray( )
			{
				List<bool> spaceList = new List<bool>();
				List<int> wordList = new List<int>( );

				bool isSpace = Parser.IsWhiteSpace( text, 0 );
				wordList.Add( 0 );
				spaceList.Add( isSpace );

				if ( wrapText )
				{
					for ( int i = 1; i < text.Length; i++ )
					{
						bool isspace = Parser.IsWhiteSpace( text, i );
						if ( isspace != isSpace )
						{
							wordList.Add( i );
							spaceList.Add( isspace );
							isSpace = isspace;
						}
					}
				}
				else
				{
					// Without wrapping at most three runs exist: leading whitespace, the content
					// and trailing whitespace, so the content is one unbreakable word; "  ab c "
					// gives words {0,2,6,7}.
					int i = 0; 
					for ( ; i < text.Length && Parser.IsWhiteSpace( text, i ); i++ );
					int last = text.Length - 1;
					for ( ; last > i && Parser.IsWhiteSpace( text, last ); last-- );

					if ( i > 0 && i < text.Length )
					{
						wordList.Add( i );
						spaceList.Add( false );
					}

					if ( last >= 0 && 1 + last < text.Length )
					{
						wordList.Add( 1 + last );
						spaceList.Add( true );
					}
				}

				wordList.Add( text.Length );
				// The final spaces entry pairs with the text.Length sentinel.
				spaceList.Add( isSpace );

				words = wordList.ToArray();
				spaces = spaceList.ToArray();
			}

			internal void SkipSpaces( ref int index )
			{
				while ( index < words.Length && IsSpace( index ) )
					index++;
			}

			public void Dispose( )
			{
				
			}

			/// <summary>
			/// Sums cached widths for runs startIndex through endIndex inclusive; an empty range
			/// sums to 0.
			/// </summary>
			internal float GetWidth( int startIndex, int endIndex )
			{
				return ArrSum( Widths, startIndex, endIndex );
			}

			internal static float ArrSum( float[ ] arr, int startIndex, int endIndex )
			{
				float sum = 0;
				while ( startIndex <= endIndex )
					sum += arr[ startIndex++ ];

				return sum;
			}

			/// <summary>
			/// Linear search; returns -1 for a character index outside the text.
			/// </summary>
			internal int GetWord( int characterIndex )
			{
				int[] wordList = Words;

				for ( int i = 1; i < wordList.Length; i++ )
				{
					if ( characterIndex >= wordList[i-1] && characterIndex < wordList[i] )
						return i-1;
				}

				return -1;
			}

			internal int GetWordLength( int wordIndex )
			{
				return words[ 1 + wordIndex ] - words[ wordIndex ];
			}
		}

		#endregion // TextLayoutInfo Class

        #endregion // Nested Data Structures

        #region VerifyNodeTextCache

        /// <summary>
        /// True while any cache object exists, even if a partial reset has cleared its arrays.
        /// </summary>
        internal override bool HasMeasurementCache
        {
            get
            {
                return null != this.nodeTextCache;
            }
        }

        /// <summary>
        /// All drops the whole cache; other flags clear only the chosen arrays and keep the metrics
        /// and word-size dictionary.
        /// </summary>
        internal override void ResetMeasurementCacheHelper(TextMeasureCacheCategory textMeasureCacheCategories)
        {
            base.ResetMeasurementCacheHelper(textMeasureCacheCategories);

            if (null == this.nodeTextCache)
                return;

            if (TextMeasureCacheCategory.All == textMeasureCacheCategories)
                this.nodeTextCache = null;
            else
            {
                if (0 != ((int)TextMeasureCacheCategory.Widths & (int)textMeasureCacheCategories))
                    this.nodeTextCache.Widths = null;
                if (0 != ((int)TextMeasureCacheCategory.Words & (int)textMeasureCacheCategories))
                    this.nodeTextCache.Words = null;
                if (0 != ((int)TextMeasureCacheCategory.Spaces & (int)textMeasureCacheCategories))
                    this.nodeTextCache.Spaces = null;
            }
        }

        /// <summary>
        /// Drops the entire cache when the font differs or the rendering mode differs, where null
        /// and a set mode also count as different.
        /// </summary>
        internal void VerifyNodeTextCache(System.Drawing.Font font, TextRenderingMode? textRenderingMode)
        {
            if (null == this.nodeTextCache)
                return;

            if (!this.nodeTextCache.FontData.IsSameAs(font))
            {
                this.ResetMeasurementCache(TextMeasureCacheCategory.All);
                return;
            }

            TextRenderingMode? otherTextRenderingMode = this.nodeTextCache.TextRenderingMode;

            if (otherTextRenderingMode != textRenderingMode)
                this.ResetMeasurementCache(TextMeasureCacheCategory.All);
        }
        #endregion // VerifyNodeTextCache

        #endregion // PositionSelf
    }

    #endregion	// NodeText

    #region ItemBase Class

    /// <summary>
    /// Base for line items: binds the source node, the size, optional item data and the container
    /// element info taken from the positioning info at construction.
    /// </summary>
    internal class ItemBase
	{
		/// <summary>
		/// A mutable field, so layout code such as TrimTrailingSpaces can change the width in
		/// place.
		/// </summary>
		internal Size			size;

		private UIElement		elem;
		private Point			originalElemLocation; 
		private ContainerElemInfo containerElemInfo;
		private NodeBase		node;
		private object			itemInfo;

		// constructor

		internal ItemBase( NodeBase node, Size size, object itemInfo, ref PositionElementsInfo info )
		{
			this.node = node;
			this.containerElemInfo = info.ContainerElemInfo;
			this.size = size;
			this.itemInfo = itemInfo;
		}
		
		// properties

		internal NodeBase				Node
		{
			get
			{
				return node;
			}
		}

		internal object			ItemInfo
		{
			get
			{
				return itemInfo;
			}

			set
			{
				itemInfo = value;
			}
		}
		
		internal UIElement		Elem
		{
			get
			{
				return elem;
			}

			set
			{
				elem = value;
			}
		}
		
		public Point OriginalElemLocation
		{
			get
			{
				return originalElemLocation;
			}

			set
			{
				originalElemLocation = value;
			}
		}		

		internal ContainerElemInfo ContainerElemInfo
		{
			get
			{
				return containerElemInfo;
			}
		}
	}

    #endregion // ItemBase Class
}
