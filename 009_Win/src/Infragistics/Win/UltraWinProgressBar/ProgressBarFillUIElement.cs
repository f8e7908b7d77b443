using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UIElementRoles;


namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>
	/// Represents the filled area of the progress bar
	/// </summary>
	public class ProgressBarFillUIElement : UIElement
	{
		private TextUIElement textElement = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="ProgressBarFillUIElement"/> class.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		public ProgressBarFillUIElement(ProgressBarUIElement parent ) 
			: base ((UIElement) parent)
		{
		}

		/// <summary>
		/// Returns the element that draws the text.
		/// </summary>
		private TextUIElement TextElement
		{
			get 
			{
				if ( null == this.textElement )
				{
					this.textElement = new ProgressFillTextUIElement( this, string.Empty );
				}

				return this.textElement;
			}
		}

		/// <summary>
		/// Initializes the appearance based on the current customer values.
		/// </summary>
		/// <param name="appearance">Appearance to be initialized</param>
		/// <param name="requestedProps">flags indicating what properties should to set on the appearance</param>
		protected override void InitAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			ProgressBarUIElement progressUIElem = this.GetAncestor( typeof( ProgressBarUIElement ) ) 
				as ProgressBarUIElement;

			if ( null == progressUIElem )
				return;

			// Figure out what props to merge - don't bother with the backcolor since
			// we are going to blit the backcolor on ourself, not our parent.
			bool mergeTextHAlign = ( requestedProps & AppearancePropFlags.TextHAlign ) != 0;
			bool mergeTextVAlign = ( requestedProps & AppearancePropFlags.TextVAlign ) != 0;

			// Resolve the fill area foreground which has its own ForeColor property. Also resolve
			// new ForegroundAlpha property.
			// 
			// -----------------------------------------------------------------------------------
			if ( progressUIElem.ProgressInfo != null )
				progressUIElem.ProgressInfo.ResolveFillAppearance( ref appearance, ref requestedProps );
			// -----------------------------------------------------------------------------------

			if ( mergeTextHAlign )
				this.TextElement.TextHAlign = appearance.TextHAlign;

			if ( mergeTextVAlign )
				this.TextElement.TextVAlign = appearance.TextVAlign;

			// set the text
			if ( string.Compare( progressUIElem.Text, 
				this.TextElement.Text, 
				false, 
				System.Globalization.CultureInfo.CurrentCulture ) != 0 )
				this.TextElement.Text = progressUIElem.Text;

            bool vertical = progressUIElem.ProgressInfo.Orientation == Orientation.Vertical;
            if ( vertical != this.TextElement.Vertical )
                this.TextElement.Vertical = vertical;

            if ( vertical != this.TextElement.Rotated )
                this.TextElement.Rotated = vertical;
		}

		/// <summary>
		/// Overridden. Invoked by DirtyChildElements to position the child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// clear out child element collection first
			this.ChildElements.Clear();

			// Position the text element for the fill area as well.
			//
			this.TextElement.Rect = this.RectInsideBorders;

			this.ChildElements.Add( this.TextElement );
		}

		/// <summary>
		/// Overridden. Draws the element using XP themes.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		/// <returns>True if the fill area was drawn.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			ProgressBarUIElement progressUIElem = this.GetAncestor( typeof( ProgressBarUIElement ) ) as ProgressBarUIElement;
			if ( null == progressUIElem )
				return false;

			int percent = progressUIElem.Percent;

			if ( XPThemes.ProgressBar.DrawProgressBarFill( progressUIElem.ProgressInfo.Orientation, 
				ref drawParams, this.Rect, drawParams.InvalidRect, percent, true ) )
				return true;

			return false;
		}

		private Rectangle[] GetProgressAreaRects( Rectangle rect )
		{
			IProgressBarInfo info = this.ProgressInfo;
			if ( null == info )
				return null;

			return GetProgressAreaRects( info.Orientation, rect, info.Style, info );
		}

		private Rectangle[] GetProgressAreaRects( Orientation orientation, Rectangle rect, ProgressBarStyle style, IProgressBarInfo progInfo )
		{
			if ( rect.Width == 0 || rect.Height == 0 )
				return null;

			if ( ProgressBarStyle.Continuous == style || ProgressBarStyle.Office2007Continuous == style )
				return new Rectangle[] { rect };

			Rectangle[] rects;

			if ( orientation == Orientation.Vertical )
			{
				int w = rect.Width;
				int segmentHeight = w * 2 / 3;
				Rectangle origRect = this.RectInsideBorders;
				segmentHeight = Math.Min( Math.Max( origRect.Height / 5, 1 ), segmentHeight );

				if ( null != progInfo && -1 != progInfo.SegmentWidth )
				{
					segmentHeight = progInfo.SegmentWidth;
					segmentHeight = Math.Max( segmentHeight, 3 );
				}
				else
				{
					segmentHeight = Math.Min( Math.Max( segmentHeight, 3 ), w );
				}

				int numSegs = rect.Height / segmentHeight;
				int partialSegHeight = rect.Height % segmentHeight;
				bool drawPartialSeg = partialSegHeight > 2 && ( rect.Height == this.Parent.RectInsideBorders.Height
					|| ProgressBarStyle.SegmentedPartial == style );

				rects = new Rectangle[numSegs + ( drawPartialSeg ? 1 : 0 )];

				for ( int i = 0; i < numSegs; i ++ )
					rects[i] = new Rectangle( rect.X + 1, 
						rect.Bottom - ( i + 1 ) * segmentHeight + 1, w - 2, segmentHeight - 2 );

				if ( drawPartialSeg )
					rects[numSegs] = new Rectangle( rect.X + 1, 
						rect.Top + 1, w - 2, partialSegHeight - 2 );
			}
			else
			{
				int h = rect.Height;
				int segmentWidth = h * 2 / 3;
				Rectangle origRect = this.RectInsideBorders;
				segmentWidth = Math.Min( Math.Max( origRect.Width / 5, 1 ), segmentWidth );

				if ( null != progInfo && -1 != progInfo.SegmentWidth )
				{
					segmentWidth = progInfo.SegmentWidth;
					segmentWidth = Math.Max( segmentWidth, 3 );
				}
				else
				{
					segmentWidth = Math.Min( Math.Max( segmentWidth, 3 ), h );
				}

				int numSegs = rect.Width / segmentWidth;
				int partialSegWidth = rect.Width % segmentWidth;
				bool drawPartialSeg = partialSegWidth > 2 && ( rect.Width == this.Parent.RectInsideBorders.Width
					|| ProgressBarStyle.SegmentedPartial == style );

				rects = new Rectangle[numSegs + ( drawPartialSeg ? 1 : 0 )];

				for ( int i = 0; i < numSegs; i++ )
					rects[i] = new Rectangle( rect.X + i * segmentWidth + 1,
						rect.Y + 1, segmentWidth - 2, h - 2 );

				if ( drawPartialSeg )
					rects[numSegs] = new Rectangle( rect.X + numSegs * segmentWidth + 1, rect.Y + 1, partialSegWidth - 2, h - 2 );
			}

			return rects;
		}

		internal Rectangle[] GetUnfilledAreaRects( )
		{
			Rectangle fullRegion = this.RectInsideBorders;
			Rectangle[] fullRects = this.GetProgressAreaRects( fullRegion );
			if ( null == fullRects || fullRects.Length <= 0 )
				return null;

			IProgressBarInfo info = this.ProgressInfo;
			bool isVertical = null != info && Orientation.Vertical == info.Orientation;

			Rectangle[] clippedRects = this.GetProgressAreaRects( ClipRectChildren );
			if ( null == clippedRects || clippedRects.Length <= 0 )
				return fullRects;

			List<Rectangle> unfilledRects = new List<Rectangle>( );
			for ( int i = 0; i < fullRects.Length; i++ )
			{
				if ( i < clippedRects.Length )
				{
					if ( clippedRects[i] != fullRects[i] )
					{
						Rectangle r = fullRects[i];
						if ( isVertical )
						{
							r.Height = r.Height - clippedRects[i].Height;
						}
						else
						{
							r.Width = r.Width - clippedRects[i].Width;
							r.X = fullRects[i].Right - r.Width;
						}

						unfilledRects.Add( r );
					}
				}
				else
				{
					unfilledRects.Add( fullRects[i] );
				}
			}

			return unfilledRects.ToArray( );
		}

		/// <summary>
		/// Overridden. Called to reclip the element.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				// Always return true otherwise segmented progress bars won't draw correctly.
				// 
				return true;
			}
		}

		/// <summary>
		/// Overridden. Returns the <see cref="System.Drawing.Region"/> covered by the filled area.
		/// </summary>
		public override System.Drawing.Region Region
		{
			get
			{
				ProgressBarUIElement progElem = ( ProgressBarUIElement )this.GetAncestor( typeof( ProgressBarUIElement ) );
				if ( null == progElem )
					return base.Region;

				Rectangle rect = this.ClipRectChildren;
				if ( ProgressBarStyle.Continuous == progElem.ProgressInfo.Style || ProgressBarStyle.Office2007Continuous == progElem.ProgressInfo.Style )
					return new Region( rect );

				Rectangle[] segRects = this.GetProgressAreaRects( progElem.ProgressInfo.Orientation, rect, progElem.ProgressInfo.Style, progElem.ProgressInfo );
				if ( null == segRects || segRects.Length <= 0 || 0 == segRects[0].Width || 0 == segRects[0].Height )
					return new Region( Rectangle.Empty );

				Region r = new Region( segRects[0] );

				for ( int i = 1; i < segRects.Length; i++ )
					r.Xor( segRects[i] );

				return r;
			}
		}

		/// <summary>
		/// Overridden. Determines whether children should be clipped.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				// Need to clip children to cause the text element to clip itself to the region
				// of the fill area.
				//
				return true;
			}
		}

		private IProgressBarInfo ProgressInfo
		{
			get
			{
				ProgressBarUIElement progressUIElem = this.GetAncestor( typeof( ProgressBarUIElement ) ) as ProgressBarUIElement;
				if ( null == progressUIElem )
					return null;

				return progressUIElem.ProgressInfo;
			}
		}

		#region ClipRectChildren

		/// <summary>
		/// Overridden. Returns the visible rectangle of the element taking account of the element's clipping rect and all of its ancestors clipping rects.
		/// </summary>
		protected override Rectangle ClipRectChildren
		{
			get
			{
				ProgressBarUIElement progUIElem = (ProgressBarUIElement)this.GetAncestor( typeof( ProgressBarUIElement ) );
				if ( null == progUIElem || null == progUIElem.ProgressInfo )
					return base.ClipRectChildren;

				Rectangle rect = this.RectInsideBorders;

				// When the percent is 100, simply return RectInsideBorders without going through
				// rounding errors.
				// 
				if ( progUIElem.Percent == 100 )
					return rect;

				float multiplier = progUIElem.Percent / 100.0f;
				IProgressBarInfo info = progUIElem.ProgressInfo;

				if ( Orientation.Vertical != progUIElem.ProgressInfo.Orientation )
				{

					if ( progUIElem.ProgressInfo.Style == ProgressBarStyle.Segmented
						&& multiplier < 1 )
					{
						int h = rect.Height;
						int segmentWidth = h * 2 / 3;
						segmentWidth = Math.Min( Math.Max( rect.Width / 5, 1 ), segmentWidth );

						if ( null != info && -1 != info.SegmentWidth )
							segmentWidth = info.SegmentWidth;

						segmentWidth = Math.Max( segmentWidth, 1 );

						int numSegs = (int)( rect.Width * multiplier ) / segmentWidth;

						rect.Width = numSegs * segmentWidth;
					}
					else
					{
						rect.Width = (int)( rect.Width * multiplier );
					}
				}
				else
				{
					if ( progUIElem.ProgressInfo.Style == ProgressBarStyle.Segmented
						&& multiplier < 1 )
					{
						int w = rect.Width;
						int segmentHeight = w * 2 / 3;
						segmentHeight = Math.Min( Math.Max( rect.Height / 5, 1 ), segmentHeight );

						if ( null != info && -1 != info.SegmentWidth )
							segmentHeight = info.SegmentWidth;

						segmentHeight = Math.Max( segmentHeight, 1 );

						int numSegs = (int)( rect.Height * multiplier ) / segmentHeight;

						segmentHeight = segmentHeight * numSegs;

						rect.Y = rect.Bottom - segmentHeight;
						rect.Height = segmentHeight;
					}
					else
					{
						int height = (int)( rect.Height * multiplier );

						rect.Y = rect.Bottom - height;
						rect.Height = height;
					}
				}

				if ( rect.Width <= 0 || rect.Height <= 0 )
					return Rectangle.Empty;

				return rect;
			}
		}

		#endregion // ClipRectChildren

		/// <summary>
		/// Returns the element's UI role
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				ProgressBarUIElement progUIElem = (ProgressBarUIElement)this.GetAncestor( typeof( ProgressBarUIElement ) );
				if ( null == progUIElem || null == progUIElem.ProgressInfo )
					return null;

				return progUIElem.ProgressInfo.UIRoleFillArea;
			}
		}

		/// <summary>
		/// Overridden. Returns true if passed in point is contained in this element.
		/// </summary>
		/// <param name="point">Point in screen coordinates to test.</param>
		/// <param name="ignoreClipping">Determines if clipping should be ignored.</param>
		public override bool Contains( Point point, bool ignoreClipping )
		{
			Rectangle rect = this.ClipRectChildren;
			return rect.Contains( point );
		}
	}
}
