/*
 * Implements a text node that holds a run of non-breaking spaces. Text and SpaceCount are kept in
 * step, the text being that many space characters. Non-raw output writes one "&nbsp;" entity per
 * space, or "&edsp;" for NodeEditSpace. Positioning measures the whole run as one line item, and
 * NodeEditSpace items are also flagged as beginning and ending with a space.
 */
#region Using directives

using System;
using System.Text;

#endregion

namespace Infragistics.Win.FormattedLinkLabel
{
	// ------------------------------------------------------
	internal class NodeNBSP : NodeText
	{
		// ------------------------------------------------------
		private int spaceCount;

		// ------------------------------------------------------
		public NodeNBSP()
		{
			// Goes through the setter, so a new node starts with Text equal to one space.
			this.SpaceCount = 1;
		}

		// ------------------------------------------------------
		public override string Text
		{
			get { return base.Text; }
			set {
				base.Text = value;
                // Setting Text adopts its length as the count, and the SpaceCount setter then
                // rebuilds the text. For example, Text="abc" gives count 3, and the text is
                // replaced by three spaces. The nested Text set finds the count already equal and
                // stops.
                int newCount = (value == null) ? 0 : value.Length;
				if ( newCount != this.spaceCount )
				{
					this.SpaceCount = newCount;
				}
			}
		}

		// ------------------------------------------------------
		public int SpaceCount
		{
			get
			{
				return this.spaceCount;
			}
			set
			{
				if ( spaceCount != value )
				{
					// The negative check sits inside the change guard, so it runs only when the
					// value actually changes.
					if ( value < 0 )
					{
						throw new ArgumentOutOfRangeException();
					}
					this.spaceCount = value;
					// A count of 0 gives an empty text and skips the builder.
					if ( value <= 0)
					{
						this.Text = string.Empty;
						return;
					}
					StringBuilder sb = new StringBuilder( value );

                    for ( int i = 0, count = this.SpaceCount; i < count; ++i )
						sb.Append(" ");
					this.Text = sb.ToString();
				}
			}
		}
		
		// ------------------------------------------------------
		protected virtual string EntityReference
		{ 
			get
			{ 
				return "nbsp";
			}
		}
		
		// ------------------------------------------------------
		protected override void GetNodeText( StringBuilder appendStringBuilder, bool raw )
		{
			// Raw output is the plain space text. Otherwise one entity is written per space, for
			// example SpaceCount 3 gives "&nbsp;&nbsp;&nbsp;".
			if ( raw )
			{
				appendStringBuilder.Append( this.Text );
				return;
			}
			string entityName = this.EntityReference;

            for ( int i = 0, count = this.SpaceCount; i < count; ++i )
				appendStringBuilder.Append('&').Append( entityName ).Append(';');
		}

        // BR19142
        // If there were multiple spaces, the selection incorrectly included the additional characters.
        // Since we are removing the prefix positions, we should update the text (including the spacecount).
        //
        internal override void RemovePrefixCaretPositions(Infragistics.Win.FormattedLinkLabel.FormattedTextEditInfo.Range range)
        {
            base.RemovePrefixCaretPositions(range);
            // The field is set directly rather than through SpaceCount, so the trimmed text is
            // kept and not rebuilt.
            this.spaceCount = this.Text.Length;
        }

        // ------------------------------------------------------
		protected override void PositionSelf( ref PositionElementsInfo info )
		{
			System.Drawing.Font myFont = info.Cache.GetFont( this );
			// A text rendering mode is passed only when edit info exists; otherwise null is passed
			// to the cache check.
			TextRenderingMode? textRenderingMode = (info.Cache.EditInfo == null) ? null : new TextRenderingMode?( info.Cache.EditInfo.Owner.GetTextRenderingMode( info.Cache.EditInfo.OwnerContext ) );
			VerifyNodeTextCache( myFont, textRenderingMode );

			// add a line item to contain the text
			if ( PositionSelfFromCache( ref info ) )
			{
				// The cached layout was reused, so nothing is measured again.
				return;
			}
			
			int count = this.SpaceCount;
			// An empty run adds no line item.
			if ( count <= 0 )
			{	
				return;
			}

			string txt = this.Text;

			System.Drawing.SizeF sizef = info.Cache.MeasureText( txt, 0, txt.Length, myFont );
			int descent, height, minLineHeight;

			TextLayoutInfo.GetDescentAndHeight( ref info, myFont, out descent, out height, out minLineHeight );
			LineItem lineItem = this.AddLineItem( ref info, 0, txt.Length, sizef, false, minLineHeight, height );
			
			// Only NodeEditSpace items are flagged as beginning and ending with a space.
			if ( this as NodeEditSpace != null && lineItem != null )
			{
				lineItem.BeginsWithSpace = true;
				lineItem.EndsWithSpace = true;
			}
		}
		

	} // NodeNBSP

	// ------------------------------------------------------
	internal class NodeEditSpace : NodeNBSP
	{
		// ------------------------------------------------------
		public NodeEditSpace() : this( 1 )
		{
		}
		 

		// ------------------------------------------------------
		public NodeEditSpace( int spaceCount )
		{
			// Unlike the base node, an edit space must hold at least one space, so 0 throws here.
			// The base constructor has already set the count to 1 before this runs.
			if ( spaceCount <= 0 )
			{
				throw new ArgumentOutOfRangeException();
			}
			this.SpaceCount = spaceCount;
		}

		// ------------------------------------------------------
		protected override string EntityReference
		{ 
			get
			{ 
				return "edsp";
			}
		}

	} // NodeEditSpace
}
