using System;
using System.Drawing;
using System.Text;

using Infragistics.Shared;

namespace Infragistics.Win.FormattedLinkLabel
{
	#region NodeBreakLine

	/// <summary>
	/// Represents an element (FL:BR) that indicates the text should start a new line.
	/// </summary>
	internal class NodeBreakLine : NodeInline
	{
		public const string XML_ELEMENT_NAME = "br";

        #region Private Vars

        // When measuring text (for raster caching) we'll need to know if the font 
        // height ever changes so that we can dump the cache, so cache the last
        // font height requested when measuring is occurring.
        //
        private int lastFontHeight = -2147483648;

        #endregion // Private Vars

		#region XmlElementName 

		public override string XmlElementName 
		{
			get { return XML_ELEMENT_NAME; }
		}

		#endregion // XmlElementName

		#region FormattingPostfix

		protected override string FormattingPostfix 
		{
			get { return Parser.NEW_LINE; } 
		}

		#endregion // FormattingPostfix

        #region AddLineItemHelper

        private void AddLineItemHelper(ref PositionElementsInfo info)
		{
			// This needs to be as tall as the line we're on.
			LineItem li = new LineItem(this, new Size(2, info.GetFontHeight()), null, ref info);

			info.AddLineItem(li);
			li.EndsWithSpace	= true;

            // The <BR> is also the anchor point of the next line, so mark it as
            // such.  This will ensure that we never split the first line off
            // from a subsequent line when doing a partial invalidation
            li.BeginsWithSpace  = true;

			li.IsSpace			= true;

			info.FinishCurrentLine();
		}

		#endregion // AddLineItemHelper

		#region CreateUIElement

		public override void CreateUIElement(ref PositionElementsInfo info, ItemBase itemParam)
		{
			LineItem item = itemParam as LineItem;
			if (item != null)
			{
                BRUIElement elem = new BRUIElement(info.ContainerElemInfo.ContainerElem);
                elem.Initialize(item.Node);
                elem.Rect = new Rectangle(0, 0, item.size.Width, item.size.Height);
                item.Elem = elem;

                elem.CaretRange = new FormattedTextEditInfo.Range(0, PrefixCaretPositionCount);
			}
		}

		#endregion // CreateUIElement

		#region PositionSelf

		/// <summary>
		/// Called to position an inline element.
		/// </summary>
		/// <param name="info">Structure containing information about the positioning operation</param>
		protected override void PositionSelf( ref PositionElementsInfo info )
		{
            if (info.LineHasContent || !info.currLineInfo.LogicalLineEnded)
			{
				info.FinishCurrentLine();

				info.ClearFloatingObjectsHelper(this.StyleIfAllocated);
			}
			else
			{
                // Hurry and clear the floating objects
                bool clearedFloatingObjects = info.ClearFloatingObjectsHelper(this.StyleIfAllocated);

                if (false == clearedFloatingObjects)
                {
	                // When not in edit mode, just insert an empty line and move on.
                    if (!info.Cache.IsInEditMode)
	                {
	                    info.InsertEmptyLine();
	                    return;
	                }

	                VerifyNodeBreakLineCache(ref info);

                    // Try to position ourselves from the cache, otherwise create a LineItem like normal.
	                if (!this.PositionSelfFromCache(ref info))
                    	this.AddLineItemHelper(ref info);
                    
	                // fix up the line info parameters
	                info.FinishCurrentLine();
                }
            }
		}

        #endregion // PositionSelf

        #region PrefixCaretPositionCount override

        internal override int PrefixCaretPositionCount
        {
            get
            {
                // Always override the default since we are returning a mandatory
                // caret position.
                return 1;
            }
        }

        #endregion // PrefixCaretPositionCount override

        #region GetNodeText override

        /// <summary>
		/// Gets the text for the specified element
		/// </summary>
        /// <param name="appendStringBuilder">The instance of the string builder to use when getting the text</param>
		/// <param name="raw">If true, any additional characters (such as \r\n for FL:BR) will be output</param>
		protected override void GetNodeText(System.Text.StringBuilder appendStringBuilder, bool raw)
		{
            if (raw)
            {
                appendStringBuilder.Append(Parser.NEW_LINE);
                return;
            }

            base.GetNodeText(appendStringBuilder, raw);
		}

		#endregion // GetNodeText override

        #region ResetMeasurementCacheHelper override

        /// <summary>
        /// Helper method used to clear the measurement cache at the specified level and above
        /// </summary>
        /// <param name="textMeasureCacheCategories">The categories that should be cleared</param>
        internal override void ResetMeasurementCacheHelper(TextMeasureCacheCategory textMeasureCacheCategories)
        {
            // When new rendered lines are created, the SpaceWidth property is called to get
            // the width of a space. The space width is resolved against nested nodes the
            // BreakLine is contained in. If the font height changes, we must clear the
            // space width cache, because it could have changed.
            if ((textMeasureCacheCategories & TextMeasureCacheCategory.WidthsWordsAndSpaces) != 0)
                this.lastFontHeight = int.MinValue;

            // Pass through to the base implementation.
            base.ResetMeasurementCacheHelper(textMeasureCacheCategories);
        }

        #endregion // ResetMeasurementCacheHelper override

        #region VerifyNodeBreakLineCache

        internal void VerifyNodeBreakLineCache(ref PositionElementsInfo info)
        {
            int currentFontHeight = info.GetFontHeight();

            // If the font height has changed, we need to clear the cache
            // since we cache space widths when positioning.
            if (this.lastFontHeight != currentFontHeight)
            {
				this.ResetMeasurementCache(TextMeasureCacheCategory.All);

                this.lastFontHeight = currentFontHeight;
            }
        }
        #endregion // VerifyNodeBreakLineCache
    }

	#endregion // NodeBreakLine
}
