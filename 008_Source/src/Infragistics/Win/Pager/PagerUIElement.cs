#region Using directives

using System;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.Layout;

using Orientation = System.Windows.Forms.Orientation;
using Rectangle = System.Drawing.Rectangle;
using SystemInformation = System.Windows.Forms.SystemInformation;
using VertScrollBar = System.Windows.Forms.VScrollBar;
using HorzScrollBar = System.Windows.Forms.HScrollBar;
using Size = System.Drawing.Size;
using Point = System.Drawing.Point;
using Control = System.Windows.Forms.Control;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using ToolStrip = System.Windows.Forms.ToolStrip;
using ScrollButton = System.Windows.Forms.ScrollButton;

#endregion Using directives 

namespace Infragistics.Win.Pager
{
	/// <summary>
	/// Container element for the UltraPager
	/// </summary>
	public class PagerUIElement : UIElement
	{
		#region Constants

		private const int AutoFireInterval = 50;
		private const int InitialAutoRepeatDelay = 250;

		#endregion Constants

		#region Private members

		private PagerInfo						pagerInfo					= null;
		private PagerContentAreaUIElement	contentElement			= null;
		private PagerScrollButtonUIElement	leftTopScrollElement	= null;
		private PagerScrollButtonUIElement	rightBottomScrollElement	= null;
		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new PagerUIElement
		/// </summary>
		/// <param name="parent"></param>
		public PagerUIElement( UIElement parent, PagerInfo pagerInfo )
			: base( parent )
		{
			this.Initialize(pagerInfo);
		}

		#endregion Constructor

		#region Properties

		#region Private

		private PagerContentAreaUIElement ContentElement
		{
			get
			{
				if ( this.contentElement == null )
					this.contentElement = new PagerContentAreaUIElement( this );

				return this.contentElement;
			}
		}

		private PagerScrollButtonUIElement LeftTopScrollElement
		{
			get
			{
				if ( this.leftTopScrollElement == null )
					this.leftTopScrollElement = new PagerScrollButtonUIElement( this );

				return this.leftTopScrollElement;
			}
		}

		private PagerScrollButtonUIElement RightBottomScrollElement
		{
			get
			{
				if ( this.rightBottomScrollElement == null )
					this.rightBottomScrollElement = new PagerScrollButtonUIElement( this );

				return this.rightBottomScrollElement;
			}
		}

		#endregion Private

		#region Internal

		internal PagerInfo PagerInfo
		{
			get { return this.pagerInfo; }
		}

		#endregion Internal

		#endregion Properties

		#region Methods

		public void Initialize(PagerInfo pagerInfo)
		{
            if (this.pagerInfo != null)
			{
				this.pagerInfo.ActiveElement = null;
			}

			this.pagerInfo = pagerInfo;

			if (this.pagerInfo != null)
			{
				this.pagerInfo.ActiveElement = this;
			}
		}

		#endregion Methods

		#region Overrides

		// Overrode Border Style property to get it from PagerInfo.
		// 
		public override UIElementBorderStyle BorderStyle
		{ 
			get 
			{ 
				PagerInfo pagerInfo = this.PagerInfo;
				if ( null == pagerInfo )
					return UIElementBorderStyle.None;

				return pagerInfo.BorderStyleResolved;
			}
			set
			{
				throw new NotSupportedException( );
			}
		}

        #region PositionChildElements

        /// <summary>
        /// Overrides <see cref="UIElement.PositionChildElements"/>
        /// </summary>
        protected override void PositionChildElements()
        {
			#region Position scroll elements

			// Clear previous child elements (if any)
			this.ChildElements.Clear();
			
			// Get our client area
			Rectangle clientBounds = this.RectInsideBorders;

            PagerInfo pagerInfo = this.pagerInfo;
			if ( pagerInfo == null ) return;

            ControlUIElementBase controlElement = this.ControlElement;
            if (controlElement == null) return;

			bool isVertical = pagerInfo.Orientation == Orientation.Vertical;

			int scrollButtonExtent = pagerInfo.ButtonExtentResolved;

			bool hasNCArea = controlElement.UltraControl.IsFlatMode;

			// Let the control know that we are about to position the pager elements
			// so it can empty its rects collection
			this.PagerInfo.BeforePositionPagerElements(this);


			// If the scroll button is visible and enabled, add the begin scroll 
			// button element
			//
			if ( pagerInfo.IsScrollButtonVisible(true, clientBounds.Size, hasNCArea ) )
			{
				if ( true == isVertical )
				{
					this.LeftTopScrollElement.Rect = new Rectangle(
						clientBounds.X,
						clientBounds.Y,
						clientBounds.Width,
						scrollButtonExtent );

					this.LeftTopScrollElement.Initialize( ScrollButton.Up,
						AutoFireInterval, InitialAutoRepeatDelay );
				
					clientBounds.Height -= scrollButtonExtent;
					clientBounds.Y += scrollButtonExtent;
				}
				else
				{
					this.LeftTopScrollElement.Rect = new Rectangle(
						clientBounds.X,
						clientBounds.Y,
						scrollButtonExtent,
						clientBounds.Height );

					this.LeftTopScrollElement.Initialize( ScrollButton.Left,
						AutoFireInterval, InitialAutoRepeatDelay );

					clientBounds.Width -= scrollButtonExtent;
					clientBounds.X += scrollButtonExtent;
				}

				this.ChildElements.Add( this.LeftTopScrollElement );
			}
			else
				// If the scroll button is not visible and if the
				// left/top scroll element has mouse capture, then
				// terminate the mouse capture
				if ( this.ControlElement.ElementWithMouseCapture == this.LeftTopScrollElement )
					controlElement.TerminateCapture( );

			// If the scroll button is visible and enabled, add the end scroll 
			// button element
			//
			if ( pagerInfo.IsScrollButtonVisible( false, clientBounds.Size, hasNCArea ) )
			{
				if ( true == isVertical )
				{
					this.RightBottomScrollElement.Rect = new Rectangle(
						clientBounds.X,
						clientBounds.Bottom - scrollButtonExtent,
						clientBounds.Width,
						scrollButtonExtent );

					this.RightBottomScrollElement.Initialize( ScrollButton.Down,
						AutoFireInterval, InitialAutoRepeatDelay );

					clientBounds.Height -= scrollButtonExtent;
				}
				else
				{
					this.RightBottomScrollElement.Rect = new Rectangle(
						clientBounds.Right - scrollButtonExtent,
						clientBounds.Y,
						scrollButtonExtent,
						clientBounds.Height );

					this.RightBottomScrollElement.Initialize( ScrollButton.Right,
						AutoFireInterval, InitialAutoRepeatDelay );

					clientBounds.Width -= scrollButtonExtent;
				}

				this.ChildElements.Add( this.RightBottomScrollElement );
			}
			else
				// If the scroll button is not visible and if the
				// right/bottom scroll element has mouse capture, then
				// terminate the mouse capture
				if ( this.ControlElement.ElementWithMouseCapture == this.RightBottomScrollElement )
					controlElement.TerminateCapture( );
				
			#endregion Position scroll elements

			// Position the ContentElement
			this.ContentElement.Rect = clientBounds;

            this.ChildElements.Add(this.ContentElement);
        }

        #endregion PositionChildElements	
		#endregion Overrides
	}
}
