using System.Drawing;
using System.Text;

namespace Infragistics.Win.FormattedLinkLabel
{
	#region NodeBlock

	/// <summary>
	/// Represents a formatting element.
	/// </summary>
	internal abstract class NodeBlock : NodeBase
	{
		internal const string ATTRIBUTE_ALIGN				= "align";
        internal const string ATTRIBUTE_WRAP_TEXT			= "wraptext";

		   private DefaultableBoolean                  wrapText;

		#region GetAttributes

		public override void GetAttributes( System.Text.StringBuilder sb )
		{
			base.GetAttributes( sb );
			if ( this.wrapText != DefaultableBoolean.Default )
                Parser.AppendAttribute( sb, ATTRIBUTE_WRAP_TEXT, Parser.ToString( this.wrapText ) );
		}

		#endregion // GetAttributes

		#region WrapText
		public DefaultableBoolean WrapText
		{
			get { return this.wrapText; }
			set { this.wrapText = value; }
		}
		#endregion // WrapText

		#region ReadAttribute

        /// <summary>
		/// Called from the <see cref="Parser"/> when an element has attributes we need to parse.
		/// </summary>
		/// <param name="nv">The attribute name and value we are testing</param>
		/// <returns>True if the reader's position has been repositioned.</returns>
		public override bool ReadAttribute( ref AttributeNameValue nv )
		{
			if (nv.HasValue)
			{
				switch ( nv.NameLower )
				{
					case ATTRIBUTE_ALIGN:
						Style.SetAttribute("text-align", nv.Value);
						return true;

					case ATTRIBUTE_WRAP_TEXT:
				           this.WrapText = StyleInfo.ParseTrueFalse(ref nv);
						return true;
				}
			}

			return base.ReadAttribute( ref nv );
		}

		#endregion // ReadAttribute

		#region DefaultPadding
		public virtual StyleInfo.MarginsInfo DefaultPadding
		{
			get { return null; }
		}
		#endregion // DefaultPadding

		#region LineAlignmentResolved
 
		public override LineAlignment LineAlignmentResolved
		{
			get
			{
				StyleInfo style = this.StyleIfAllocated;
				if (style != null && style.LineAlignment != LineAlignment.Default)
					return style.LineAlignment;

				return base.LineAlignmentResolved;
			}
		}

		#endregion // LineAlignmentResolved

		#region WrapTextResolved
        public override DefaultableBoolean WrapTextResolved
		{
			get
			{
				if (this.WrapText != DefaultableBoolean.Default)
					return WrapText;
				
				return base.WrapTextResolved;
			}
		} 
		#endregion // WrapTextResolved

		#region ResolveSelfAppearance

		/// <summary>
		/// Resolves our appearance.
		/// </summary>
		/// <param name="appData">An extrapolated data structure used to resolve appearance.</param>
		/// <param name="info">An extrapolated data structure used to resolve appearance.</param>
		protected override void ResolveSelfAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
		{
			// Setup the alignment settings to the appearance
			if ( 0 != ((long)AppearancePropFlags.TextHAlign & (long)info.flags) )
			{
				HAlign align = StyleInfo.LineAlignmentToHAlign( this.LineAlignmentResolved );

                if (align != HAlign.Default)
				{
					appData.TextHAlign = align;
					info.flags ^= AppearancePropFlags.TextHAlign;
				}
			}

			base.ResolveSelfAppearance( ref appData, ref info );
		}

        #endregion // ResolveSelfAppearance

        #region PrePosition

        /// <summary>
		/// Called before the child elements are positioned.
		/// </summary>
		/// <param name="info">Structure containing information about the positioning operation</param>
		protected override void PrePosition( ref PositionElementsInfo info )
		{
			info.FinishCurrentLine();

			info.ClearFloatingObjectsHelper(this.StyleIfAllocated);
		}

		#endregion // PrePosition
        
        #region PositionChildNodes

		/// <summary>
		/// Positions the child nodes.
		/// </summary>
		/// <param name="info">Structure containing information about the positioning operation</param>
		protected override void PositionChildNodes( ref PositionElementsInfo info )
		{
			// save the layout rect
			Rectangle oldRect			= info.layoutRect;

			// save the old calcSize rect
			Rectangle oldCalcSizeRect	= info.calcSizeRect;

			// save the container element info
			ContainerElemInfo oldContainerElemInfo = info.ContainerElemInfo;

			// save the percentage size
			Size oldPercentageSize		= info.percentageSize;

			// reduce the available height by the space already used above the current line
			if ( info.layoutRect.Height > 0 )
				info.layoutRect.Height -= info.currLineInfo.Top - info.layoutRect.Y;

			// Initialize the current layoutRect with the y value from the currLineInfo
			info.layoutRect.Y			= info.currLineInfo.Top;

			// get the style
			StyleInfo style				= this.StyleIfAllocated;

			// margins default to null
			StyleInfo.MarginsInfo margins	= null;

			// padding defaults to null
			StyleInfo.MarginsInfo padding	= null;

			bool isWidthSpecified		= false;
			bool isHeightSpecified		= false;
			
			// if we have a styleinfo object...
			if ( style != null )
			{
				// ...get the margins and padding
				margins	= style.MarginsNonAlloc;
				padding = style.PaddingNonAlloc;

				// ...and calculate the size using them and the available size
				Size bounds	= style.CalcSizeHelper( 
					info.layoutRect.Size, 
					ref info, 
					out isWidthSpecified, 
					out isHeightSpecified );

				// If the width is specified then adjust it for the margins, borders and padding
				if ( isWidthSpecified )
					bounds.Width = StyleInfo.AdjustWidthForMarginsBorderAndPadding( bounds.Width, this, true );

				// If the height is specified then adjust it for the margins, borders and padding
				if ( isHeightSpecified )
					bounds.Height = StyleInfo.AdjustHeightForMarginsBorderAndPadding(bounds.Height, this, true );

				// set the layout rect size to the calculated size
				info.layoutRect.Size = bounds;
			}

			// Get the innate padding off the block
			if ( null == padding )
				padding = this.DefaultPadding;
			else
				padding.Merge( this.DefaultPadding );

			// deflate the layoutRect by the margins
			StyleInfo.MarginsInfo.Deflate(ref info.layoutRect, margins);

			// keep the layout rect without the padding
			Rectangle rectWithoutPadding = info.layoutRect;

			StyleInfo.MarginsInfo.Deflate(ref info.layoutRect, padding);

			// deflate the layoutRect by our border if the element has ownership
			// of the border. 
			this.AdjustForBorders(ref info.layoutRect, false);

			if ( isWidthSpecified == false && oldRect.Width == 0 )
				info.layoutRect.Width = 0;
			else if ( info.layoutRect.Width > 0 )
				info.percentageSize.Width = info.layoutRect.Width;

			if ( isHeightSpecified == false && oldRect.Height == 0 )
				info.layoutRect.Height = 0;
			else if ( info.layoutRect.Height > 0 )
				info.percentageSize.Height = info.layoutRect.Height;

			// if we aren't trying to abort due to too restrictive
			// bounds...
			if ( ( isWidthSpecified == false && oldRect.Width == 0 )
				|| ( info.layoutRect.Width > 0 ) )
			{
				if ( ( isHeightSpecified == false && oldRect.Height == 0 )
					|| ( info.layoutRect.Height > 0 ) )
				{
					// ...create a block element unless we are only calculating the size
					BlockUIElement blockElem = null;

					if ( null != style && (object)this is NodeRoot == false
						&& false == info.CalcSizeOnly
						&& null != oldContainerElemInfo )
					{
						blockElem = oldContainerElemInfo.CreateBlockElement(this);
						info.InitContainerElemInfo(blockElem);
					}

					// set the info's calcSize rect to the current layout rect
					// with an empty size
					info.calcSizeRect = new Rectangle(info.layoutRect.Location, Size.Empty);

					// Start a new line without checking the logical line end.
					info.InitializeFirstLine();

					// position the child elements
					base.PositionChildNodes( ref info );

					// finish the current line
					info.FinishCurrentLine();

					// calculate the client rectangle
					Rectangle thisRect = info.layoutRect;
					int left = thisRect.Left;
					int top = thisRect.Top;

					int right;
					if (false == isWidthSpecified) 
						right = info.calcSizeRect.Right;
					else
						right = info.layoutRect.Right;

					int bottom;
					if (false == isHeightSpecified)
						bottom = info.calcSizeRect.Bottom;
					else
						bottom = info.layoutRect.Bottom;

					// set the thisRect to the client area bounds
					thisRect = Rectangle.FromLTRB( left, top, right, bottom );

					// inflate the rect by our padding
					StyleInfo.MarginsInfo.Inflate(ref thisRect, padding);

					// inflate the rect by our border if the element has ownership
					// of the border. 
					this.AdjustForBorders(ref thisRect, true);

					// increase the value of the calcResults with this block's rect
					info.IncreaseCalcSize(thisRect);

					// If the width isn't specified then stretch the block
					// to the available width
					if (false == isWidthSpecified && false == info.CalcSizeOnly)
					{
						if (thisRect.Right < rectWithoutPadding.Right)
							thisRect.Width = rectWithoutPadding.Right - thisRect.Left;
					}

					// and set the current line info to this block if the block rect
					// extended beyond it
					if (info.currLineInfo.Top < thisRect.Bottom)
						info.currLineInfo.Initialize(thisRect.Bottom, false, ref info);

					if (null != blockElem)
					{
						// set the block element's rect
						blockElem.Rect = thisRect;

						// add it to the element list of our parent
						oldContainerElemInfo.ContainerElem.ChildElements.Add(blockElem);
					}
				}
			}

			// offset the current line info by the bottom margin
			if ( margins != null )
			{
				info.OffsetCurrLineVertically( margins.Bottom.Value );
				info.calcSizeRect.Width += margins.Right.Value;
			}

			// restore the container element info
			info.ContainerElemInfo = oldContainerElemInfo;

			// restore the current layout rect
			info.layoutRect = oldRect;

			// restore the percentage size
			info.percentageSize = oldPercentageSize;

			// increase the calcSize with the old calcSize rect
			info.IncreaseCalcSize( oldCalcSizeRect );
		}
		#endregion // PositionChildNodes

		#region PostfixCaretPositionCount

		internal override int PostfixCaretPositionCount
		{
			get { return 1; }
		} 

		#endregion // PostfixCaretPositionCount
	}

	#endregion // NodeBlock
}
