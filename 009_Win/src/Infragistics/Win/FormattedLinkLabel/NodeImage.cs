/*
 * Represents the "img" element. It maps HTML-style image attributes (align, border, hspace,
 * vspace, width, height) onto style attributes, keeps the alt text, shadow and image source, and
 * lays the image out as one inline line item sized from the image. The image is either embedded,
 * decoded from the "data" attribute when it is read, or loaded lazily from the src URI by
 * GetCachedImage during PositionSelf. A failed load is remembered and not retried until Image or
 * ImageURI changes. GetAttributes writes the source back in whichever form is in use, and
 * CreateUIElement turns the positioned item into an ImageSectionUIElement.
 */
using System;
using System.Drawing;
using System.Text;


namespace Infragistics.Win.FormattedLinkLabel
{
	// ------------------------------------------------------
	internal class NodeImage : NodeInline
	{
		// elements and attributes of this class.
		//
		public const string XML_ELEMENT_NAME = "img";

		internal const string ATTRIBUTE_SRC          = "src";
		/// <summary>
		/// "data" carries the image itself inside the markup, while "src" carries a URI to load it
		/// from.
		/// </summary>
		internal const string ATTRIBUTE_SRC_EMBEDDED = "data";
		internal const string ATTRIBUTE_ALIGN  = "align";
		internal const string ATTRIBUTE_ALT    = "alt";
		internal const string ATTRIBUTE_BORDER = "border";
		internal const string ATTRIBUTE_WIDTH  = "width";
		internal const string ATTRIBUTE_HEIGHT = "height";

		internal const string ATTRIBUTE_HSPACE = "hspace";
		internal const string ATTRIBUTE_VSPACE = "vspace";

		internal const string ATTRIBUTE_SHADOW = "shadow";

		// attribute values...
		private System.Drawing.Image cachedImage;
		private DefaultableBoolean shadow = DefaultableBoolean.Default;
		private string altText;
		private string imageURI;
		/// <summary>
		/// When true, GetAttributes writes the image bytes as "data" instead of writing the URI as
		/// "src".
		/// </summary>
		private bool imageEmbedded;
		/// <summary>
		/// Set when loading from the URI returned no image. It stops GetCachedImage from retrying
		/// on every layout pass, and both setters below clear it.
		/// </summary>
		private bool imageRetrievalFailedLastTime;

		// ------------------------------------------------------
		public System.Drawing.Image Image
		{
			get
			{
				return this.cachedImage;
			}
			set
			{
				// The failure flag is reset only when a different image object is assigned;
				// assigning the same reference changes nothing.
				if ( false == System.Object.ReferenceEquals( this.cachedImage, value ) )
				{
					this.cachedImage = value;
					this.imageRetrievalFailedLastTime = false;
				}
			}
		}

		// ------------------------------------------------------
		public string ImageURI
		{
			get
			{
				return imageURI;
			}
			set
			{
				// A new URI drops the cached image so the next layout pass loads from the new
				// source. It does not change ImageEmbedded.
				if ( imageURI != value )
				{
					imageURI = value;
					cachedImage = null;
					this.imageRetrievalFailedLastTime = false;
				}
			}
		}

		// ------------------------------------------------------
		public bool ImageEmbedded
		{
			get
			{
				return imageEmbedded;
			}
			set
			{
				imageEmbedded = value;
			}
		}

		// ------------------------------------------------------
		public DefaultableBoolean Shadow
		{
			get
			{
				return shadow;
			}
			set
			{
				shadow = value;
			}
		}

		// ------------------------------------------------------
		public override bool ReadAttribute( ref AttributeNameValue nv )
		{
            switch ( nv.NameLower )
			{
				case ATTRIBUTE_ALIGN:
                    // Vertical values become the style's vertical-align and left/right become
                    // float. Any other value, such as "center", is still consumed (true is
                    // returned) but sets nothing.
                    switch ( nv.ValueLower )
					{
						// vertical align
						case "top":
						case "middle":
						case "baseline":
						case "bottom":
							Style.SetAttribute( "vertical-align", nv.ValueLower );
							break;
						// horiz align
						case "left":
						case "right":
							Style.SetAttribute( "float", nv.ValueLower );
							break;
					}
					return true;
				case ATTRIBUTE_BORDER:
					Style.SetAttribute( "border-style", nv.Value );
					return true;
				case ATTRIBUTE_ALT:
					altText = nv.Value;
					return true;
				case ATTRIBUTE_WIDTH:
					Style.SetAttribute( ATTRIBUTE_WIDTH, nv.Value );
					return true;
				case ATTRIBUTE_HEIGHT:
                    Style.SetAttribute( ATTRIBUTE_HEIGHT, nv.Value );
					return true;
				case ATTRIBUTE_HSPACE:
					// One hspace value sets both side margins; for example, hspace="5" gives
					// margin-left 5 and margin-right 5. vspace does the same for the top and
					// bottom margins.
					Style.SetAttribute( "margin-left", nv.Value );
					Style.SetAttribute( "margin-right", nv.Value );
					return true;
				case ATTRIBUTE_VSPACE:
					Style.SetAttribute( "margin-top", nv.Value );
					Style.SetAttribute( "margin-bottom", nv.Value );
					return true;
				case ATTRIBUTE_SHADOW:
					// Only "true" or "false", in any case, are accepted. Any other value returns
					// false and leaves shadow unchanged.
					if ( Parser.StringEquals( "true", nv.ValueLower ) )
						shadow = DefaultableBoolean.True;
					else if ( Parser.StringEquals( "false", nv.ValueLower ) )
						shadow = DefaultableBoolean.False;
					else
						return false;
					return true;
				case ATTRIBUTE_SRC:
					// Assigns the field directly, so unlike the ImageURI setter it leaves
					// cachedImage and the failure flag as they are.
					imageURI = nv.Value;
					return true;
				case ATTRIBUTE_SRC_EMBEDDED:
                    // The embedded image is decoded at once and marked embedded, so the node never
                    // tries a URI for it.
                    cachedImage = Parser.DecodeImage(nv.Value);
					imageEmbedded = true;
					return true;
			}
			return base.ReadAttribute( ref nv );
		}

		// ------------------------------------------------------
		public override void GetAttributes( StringBuilder appendStringBuilder )
		{
			base.GetAttributes( appendStringBuilder );
			// When embedded and no image is present, neither data nor src is written. Alt is
			// always passed, and shadow is written only when it is not Default.
			if ( this.ImageEmbedded )
			{
				if ( Image != null )
					Parser.AppendAttribute( appendStringBuilder, ATTRIBUTE_SRC_EMBEDDED, Parser.EncodeImage( Image ) );
			}
			else
				Parser.AppendAttribute( appendStringBuilder, ATTRIBUTE_SRC, imageURI );
			Parser.AppendAttribute( appendStringBuilder, ATTRIBUTE_ALT, altText );
			if ( DefaultableBoolean.Default != shadow )
				Parser.AppendAttribute( appendStringBuilder, NodeImage.ATTRIBUTE_SHADOW, Parser.ToString( shadow ) );
		}

		// ------------------------------------------------------
		protected override void ResolveSelfAppearance( ref AppearanceData appData, ref ResolveAppearanceContext info )
		{
			// if we are to resolve Bold... set it now
			if ( 0 != ( (int)AppearancePropFlags.FontBold & (int)info.flags ) )
			{
				// The bit is cleared with ^= only after the test has shown it is set; without that
				// test the XOR would turn it on instead.
				appData.FontData.Bold = DefaultableBoolean.True;
				// turn off the flags bit so that our parents don't resolve anything.
				info.flags ^= AppearancePropFlags.FontBold;
			}
			base.ResolveSelfAppearance( ref appData, ref info );
		}

		// ------------------------------------------------------
		private System.Drawing.Image GetCachedImage( PositionElementsCache cache )
		{
			// Loading runs only when nothing is cached, the URI is non-empty and the last attempt
			// did not fail. The exception returned by ImageFromURI is not used here.
			if ( this.cachedImage == null && this.imageURI != null && 
				this.imageURI.Length > 0 && false == this.imageRetrievalFailedLastTime )
			{
                Exception ex;
                
				this.cachedImage = FormattedTextUtils.ImageFromURI( cache.Owner, this.imageURI, out ex );
				// A null result marks the failure, so the next layout pass returns null straight
				// away.
				this.imageRetrievalFailedLastTime = null == this.cachedImage;
			}
			return this.cachedImage;
		}

		// ------------------------------------------------------
		public override void CreateUIElement( ref PositionElementsInfo info, ItemBase item )
		{
			Rectangle elemRect = new Rectangle( 0,0, item.size.Width, item.size.Height );
			// we need to adjust by the margins so that the image size won't include them and 
			// therefore mess up with some of the asssumptions in the UIElement.
			StyleInfo.AdjustForMargins( ref elemRect, this, false );

			// An item with no width or height after the margins are removed gets no UI element at
			// all.
			if ( elemRect.Width <= 0 || elemRect.Height <= 0 )
				return;

			// Reuses this node's old ImageSectionUIElement from the container when there is one;
			// otherwise a new one is created under the container element.
			ImageSectionUIElement elem = item.ContainerElemInfo.ExtractOldElem( typeof(ImageSectionUIElement), this) as ImageSectionUIElement;

            if ( elem == null )
				elem = new ImageSectionUIElement(item.ContainerElemInfo.ContainerElem);

			elem.Initialize( this );
			elem.Rect = elemRect;
			item.Elem = elem;

			FormattedTextEditInfo editInfo = info.Cache.EditInfo;
			if ( editInfo != null )
			{
				// Only during editing does the element get a caret range covering the node's one
				// prefix caret position.
				elem.CaretRange = new FormattedTextEditInfo.Range( 0, this.PrefixCaretPositionCount );
			}
		}

		// ------------------------------------------------------
		protected override void PositionSelf( ref PositionElementsInfo info )
		{
			StyleInfo styleInfo = this.StyleIfAllocated;
			System.Drawing.Image img = this.GetCachedImage( info.Cache );
			// A missing or failed image gives Size.Empty, yet a line item is still added, sized
			// only by the style and by the margins, border and padding.
			Size size = ( null == img ? Size.Empty : img.Size );

			if ( styleInfo != null )
				size = styleInfo.CalcSizeHelper( size, ref info );
			StyleInfo.AdjustForMarginsBorderAndPadding( ref size, this, true );
			// Unlike the rule node, the line is not ended here, so the image flows inline with the
			// surrounding content.
			LineItem lineItem = new LineItem( this, size, null, ref info );
			info.AddLineItem( lineItem );
		}
		
		// ------------------------------------------------------
		public override string XmlElementName
		{ 
			get 
			{
				return XML_ELEMENT_NAME;
			}		
		}

        // Images have a single element level prefix caret position.
        internal override int PrefixCaretPositionCount
        {
            get
            {
                return 1;
            }
        }
    } // NodeImage
}
