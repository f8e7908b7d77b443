/*
 * Holds the marquee settings of one UltraStatusPanel and animates the panel with a Windows Forms
 * timer. Start records the panel text, prepares the state for the chosen style and starts the
 * timer. For the moving styles that state is a pixel offset; for Typing it is an empty typed
 * prefix, and for Flashing it is a visibility flag. Each tick calls Step, which advances that
 * state and dirties the panel's UI element. GetDisplayRectangle, CurrentText and IsItemVisible
 * expose the result. Changing the style or direction of a running marquee restarts it through
 * ResetMarquee, and Stop disposes the timer.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinStatusBar
{
    #region MarqueeInfo

	/// <summary>
	/// Defines the properties for an <see cref="Infragistics.Win.UltraWinStatusBar.UltraStatusPanel"/> marquee.
	/// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class MarqueeInfo : SubObjectBase
	{
		#region Constants

		private const MarqueeStyle StyleDefault = Infragistics.Win.UltraWinStatusBar.MarqueeStyle.Scrolling;
		private const Direction DirectionDefault = Infragistics.Win.UltraWinStatusBar.Direction.RightToLeft;
        private const bool IsActiveDefault = false;
        /// <summary>
        /// Also the lower bound for MarqueeScrollAmount: its setter throws for any value below 1,
        /// whereas Delay clips low values instead.
        /// </summary>
        private const int ScrollAmountDefault = 1;
		private const int DelayMinimum = 1;
		private const int DelayDefault = 100; // in milliseconds

		#endregion // Constants

		#region Member Variables

		private MarqueeStyle marqueeStyle;

		private Direction direction = DirectionDefault;
		private int scrollAmount = ScrollAmountDefault;
		private int delay = DelayDefault;
		private bool isActive = IsActiveDefault;
		/// <summary>
		/// Pixel offset of the image-and-text block from the origin of the panel's inner rectangle.
		/// InitializeOffset seeds it, and UpdateOffset moves it by scrollAmount on each tick of the
		/// three moving styles.
		/// </summary>
		private Point offset = Point.Empty;

		/// <summary>
		/// Toggled on every tick in Flashing style; IsItemVisible reports it only for that style.
		/// </summary>
		private bool isItemVisible = true;

		/// <summary>
		/// Created on first use in StartTimer and disposed and nulled in StopTimer, so a null timer
		/// means no ticks are arriving.
		/// </summary>
		private System.Windows.Forms.Timer timer;

		private UltraStatusPanel panel;

		/// <summary>
		/// Typed prefix shown in Typing style, grown by one character per Step.
		/// </summary>
		private string currentDisplayText;
		/// <summary>
		/// Panel text captured by Start; CurrentText compares it with the live text to notice that
		/// the text changed while typing.
		/// </summary>
		private string originalPanelText;

		/// <summary>
		/// Actual direction of travel while Bouncing. InitializeOffset seeds it from
		/// MarqueeDirection and UpdateOffset reverses it at an edge.
		/// </summary>
		private Direction bounceDirection = DirectionDefault;

		private EventHandler tickEventHandler;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="MarqueeInfo"/> class.
		/// </summary>
		/// <param name="parentPanel">The panel this object belongs to.</param>
		public MarqueeInfo( UltraStatusPanel parentPanel )
		{
			// The panel is required and never reassigned, so later code can reach panel members
			// once IsValidObject has passed.
			if ( null == parentPanel )
				throw new ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_11") );

			this.panel = parentPanel;
		}

		#endregion Constructor

		#region Public Properties

		#region MarqueeStyle

		/// <summary>
		/// Returns or sets the marquee style (<b>Scrolling</b>, <b>Sliding</b>, <b>Bouncing</b>, <b>Typing</b>, <b>Flashing</b>).
		/// </summary>
		/// <remarks>
		/// <p class="body">Settings this property repeatedly may cause flickering of the status bar area.</p>
		/// </remarks>
		/// <seealso cref="Win.UltraWinStatusBar.MarqueeStyle"/>
		/// <seealso cref="MarqueeDirection"/>
		/// <seealso cref="MarqueeScrollAmount"/>
		/// <seealso cref="Delay"/>
		/// <seealso cref="IsActive"/>
		[ LocalizedDescription("LD_MarqueeInfo_P_MarqueeStyle") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue( MarqueeStyle.Scrolling ) ]
		public MarqueeStyle MarqueeStyle
		{
			get
			{
				return this.marqueeStyle;
			}
			set
			{
				// Returning on an unchanged value avoids restarting a running marquee and sending
				// a needless notification.
				if ( value == this.marqueeStyle )
					return;

				// Enum.IsDefined rejects integers cast to the enum that match no named member.
				if ( ! Enum.IsDefined( typeof( Infragistics.Win.UltraWinStatusBar.MarqueeStyle ), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( Infragistics.Win.UltraWinStatusBar.MarqueeStyle ) );

				this.marqueeStyle = value;

				// Does nothing unless the marquee is active; otherwise it stops and starts again,
				// so state for the new style is prepared from scratch.
				this.ResetMarquee( );

				this.NotifyPropChange( StatusBarPropertyIds.MarqueeStyle );
			}
		}

		#endregion // MarqueeStyle

		#region MarqueeDirection

		/// <summary>
		/// Returns or sets the marquee direction (<b>Top2Bottom</b>, <b>Bottom2Top</b>, <b>Left2Right</b>, <b>Right2Left</b>).
		/// </summary>
		/// <remarks>
		/// <p class="body">Settings this property repeatedly may cause flickering of the status bar area.</p>
		/// </remarks>
		/// <seealso cref="Win.UltraWinStatusBar.Direction"/>
		/// <seealso cref="MarqueeStyle"/>
		/// <seealso cref="MarqueeScrollAmount"/>
		/// <seealso cref="Delay"/>
		/// <seealso cref="IsActive"/>
		[ LocalizedDescription("LD_MarqueeInfo_P_MarqueeDirection") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue( Direction.RightToLeft ) ]
		public Direction MarqueeDirection
		{
			get
			{
				return this.direction;
			}
			set
			{
				if ( value == this.direction )
					return;

				if ( ! Enum.IsDefined( typeof( Infragistics.Win.UltraWinStatusBar.Direction ), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( Infragistics.Win.UltraWinStatusBar.Direction ) );

				this.direction = value;

				this.ResetMarquee( );

				this.NotifyPropChange( StatusBarPropertyIds.Direction );
			}
		}

		#endregion // MarqueeDirection

		#region IsActive

		/// <summary>
		/// Specifies whether the marquee is active.
		/// </summary>
		/// <seealso cref="Win.UltraWinStatusBar.MarqueeInfo"/>
		/// <seealso cref="MarqueeDirection"/>
		/// <seealso cref="MarqueeStyle"/>
		/// <seealso cref="MarqueeScrollAmount"/>
		/// <seealso cref="Delay"/>
		/// 
		[ LocalizedDescription("LD_MarqueeInfo_P_IsActive") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ DefaultValue( IsActiveDefault ) ]
		public bool IsActive
		{
			get
			{
				// Reports false whenever the object is not valid, for example after the panel
				// style changes away from Marquee, even if the field still holds true.
				return this.IsValidObject && this.isActive;
			}
			set
			{
				// These two guards return whenever value equals the stored field, so only a real
				// change goes on to restart or stop the timer.
				if ( this.isActive )
				{
					if( value )
						return;
				}

				if (! this.isActive && ! value)
					return;

				this.isActive = value;

				this.ResetMarquee( );

				// Start and Stop also write isActive themselves; Stop clears it and disposes the
				// timer.
				if ( value )
					this.Start( );
				else
					this.Stop( );
			}
		}

		#endregion // IsActive

		#region MarqueeScrollAmount

		/// <summary>
		/// Returns or sets the amount in pixels scrolled during one MarqueeScroll interval.
		/// </summary>
		/// <remarks>If the panel contains an image, it will also be scrolled along with the text.</remarks>
		/// <seealso cref="MarqueeDirection"/>
		/// <seealso cref="MarqueeStyle"/>
		/// <seealso cref="Delay"/>
		/// <seealso cref="IsActive"/>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_MarqueeInfo_P_MarqueeScrollAmount") ]
		[ DefaultValue( ScrollAmountDefault ) ]
		public int MarqueeScrollAmount
		{
			get
			{
				return this.scrollAmount;
			}
			set
			{
				if ( value == this.scrollAmount)
					return;

				// Example: 0 or -3 throws ArgumentOutOfRangeException; 1 and above are stored as
				// given.
				if (value < ScrollAmountDefault)
					throw new ArgumentOutOfRangeException();

				this.scrollAmount = value;
				this.NotifyPropChange( StatusBarPropertyIds.ScrollAmount );
			}
		}

		#endregion // MarqueeScrollAmount

		#region Delay

		///<summary>
		/// Returns or sets the delay, in milliseconds, between marquee updates.
		///</summary>
		///<remarks>
		/// Note that the Delay cannot be set lower than 1.
		///</remarks>
		/// <seealso cref="MarqueeInfo"/>
		/// <seealso cref="MarqueeDirection"/>
		/// <seealso cref="MarqueeStyle"/>
		/// <seealso cref="MarqueeScrollAmount"/>
		/// <seealso cref="IsActive"/>
		/// 
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_MarqueeInfo_P_Delay") ]
		[ DefaultValue( DelayDefault ) ]
		public int Delay
		{
			get
			{
				return this.delay;
			}
			set
			{
				if ( value == this.delay)
					return;

				// Example: setting 0 or -50 stores 1, and if the delay is already 1 the call
				// returns without a notification.
				if ( value < 1 )
				{
					// Don't throw an exception. Simply clip the value and set it to 1.
					// 
					if ( this.delay == 1 )
						return;
					this.delay = 1;
				}
				else this.delay = value;

				// A running timer takes the new interval at once; otherwise StartTimer applies
				// Delay when it next starts the timer.
				if ( null != this.timer )
					this.timer.Interval = this.delay;

				this.NotifyPropChange( StatusBarPropertyIds.Delay );
			}
		}

		#endregion // Delay

		#region CurrentText

		/// <summary>
		/// Returns the text currently displayed by the marquee.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public string CurrentText
		{
			get
			{
				// Invalid objects, including panels no longer in Marquee style, show no text.
				if ( ! this.IsValidObject )
					return string.Empty;

				switch( this.MarqueeStyle )
				{
					case MarqueeStyle.Typing:
						
						// An inactive Typing marquee shows the whole panel text rather than a
						// partial prefix.
						if ( ! this.IsActive )
							return this.panel.Text;

						// If the panel text differs from the text captured at Start, the typed
						// prefix is cleared on read.
						if ( this.originalPanelText != this.panel.Text )
							this.currentDisplayText = string.Empty;

						return this.currentDisplayText;
				}

				return this.panel.Text;
			}
		}

		#endregion // CurrentText

		#region CurrentScrollDirection
		
		/// <summary>
		/// Bouncing travels in the flipping bounceDirection; every other style uses the fixed
		/// MarqueeDirection.
		/// </summary>
		private Direction CurrentScrollDirection
		{
			get
			{
				if ( MarqueeStyle.Bouncing == this.MarqueeStyle )
					return this.bounceDirection;

				return this.MarqueeDirection;
			}
		}

		#endregion // CurrentScrollDirection

		#endregion Public Properties

		#region Private Properties

		/// <summary>
		/// The marquee counts as live only while its panel exists, neither object is disposed, and
		/// the panel style is Marquee; most members check this first.
		/// </summary>
		private bool IsValidObject
		{
			get
			{
				return null != this.panel && ! this.panel.Disposed && ! this.Disposed 
					&& PanelStyle.Marquee == this.panel.Style;
			}
		}

		#endregion // Private Properties

		#region Internal Properties

		internal bool IsItemVisible
		{
			get
			{
				// Only Flashing ever hides the item; every other style reports visible.
				if ( MarqueeStyle.Flashing != this.MarqueeStyle )
					return true;

				return this.isItemVisible;
			}
		}

		#endregion // IsItemVisible

		#region TickEventHandler

		// The tick handler is only created when needed.
		//
		private EventHandler TickEventHandler
		{
			get
			{
				if ( null == this.tickEventHandler )
					this.tickEventHandler = new EventHandler( this.OnTimerTick );

				return this.tickEventHandler;
			}
		}

		#endregion // TickEventHandler

		#region Private/Internal Methods

		private void OnTimerTick( object sender, EventArgs e )
		{
			// IsActive is false for an invalid object too, so a panel whose style changes away
			// from Marquee stops its timer on the next tick.
			if ( ! this.IsActive )
			{
				this.Stop( );
				return;
			}

			this.Step( );
		}

		#region StartTimer

		private void StartTimer( )
		{
			if ( null == timer )
			{
				// The tick handler is hooked only when the timer is created, so repeated calls do
				// not add handlers.
				this.timer = Utilities.CreateTimer();
				this.timer.Tick += TickEventHandler;
			}

			// Keeps the interval in step with Delay, which may have changed while no timer
			// existed.
			if (timer.Interval != this.Delay) timer.Interval = this.Delay;

			if ( ! this.timer.Enabled )
				this.timer.Start( );
		}

		#endregion // StartTimer

		#region StopTimer

		private void StopTimer( )
		{
			if ( null != this.timer )
			{
				this.timer.Stop( );
				// Unhooks the cached handler before disposing; the timer is then dropped, so the
				// next StartTimer builds a new one.
				this.timer.Tick -= this.TickEventHandler;
				this.timer.Dispose( );
				this.timer = null;
			}
		}

		#endregion // StopTimer

		#region Start

		/// <summary>
		/// Starts the marquee.
		/// </summary>
		public void Start()
		{
			// Starting is silently skipped for an invalid object or a panel not yet on a status
			// bar.
			if ( ! this.IsValidObject )
				return;

			if ( null == this.panel.UltraStatusBar )
				return;

			// Stopping first disposes any running timer, so calling Start twice never leaves two
			// timers ticking.
			this.Stop( );

			this.isActive = true;

			// Captured so CurrentText can tell whether the text changed during a Typing run.
			this.originalPanelText = this.panel.Text;

			switch ( this.MarqueeStyle )
			{
				case MarqueeStyle.Scrolling:
				case MarqueeStyle.Sliding:
				case MarqueeStyle.Bouncing:
					this.InitializeOffset( );
					break;
				case MarqueeStyle.Typing:
					this.currentDisplayText = string.Empty;
					break;
				case MarqueeStyle.Flashing:
					this.isItemVisible = true;
					break;
			}

			this.StartTimer( );
		}

		#endregion // Start

		#region Stop

		/// <summary>
		/// Stops the marquee.
		/// </summary>
		public void Stop( )
		{
			this.StopTimer( );

			this.isActive = false;
		}

		#endregion // Stop

		#region GetDisplayRectangle
		
		internal Rectangle GetDisplayRectangle( Rectangle clientRect )
		{
			// When not animating, the content keeps the plain client rectangle; this also applies
			// after Sliding stops itself.
			if ( ! this.IsActive )
				return clientRect;

			switch ( this.MarqueeStyle )
			{
				case MarqueeStyle.Scrolling:
				case MarqueeStyle.Sliding:
				case MarqueeStyle.Bouncing:
					break;

				case MarqueeStyle.Typing:
				case MarqueeStyle.Flashing:
					return clientRect;
			}

			// Example: clientRect (10,2,100,20), offset (-30,0), content 150x16, RightToLeft gives
			// (-20,2,150,20). Horizontal motion keeps the client height, while vertical motion
			// keeps the client width and uses the content height.
			Rectangle textRect = Rectangle.Empty;
			Size sz = this.panel.ImageAndTextSize;

			if ( Direction.LeftToRight == this.CurrentScrollDirection ||
				this.CurrentScrollDirection == Direction.RightToLeft )
			{
				textRect = new Rectangle( clientRect.X + offset.X, clientRect.Y + offset.Y, 
					sz.Width, clientRect.Height );
			}
			else
			{
				textRect = new Rectangle( clientRect.X + offset.X, clientRect.Y + offset.Y, 
					clientRect.Width, sz.Height );
			}

			return textRect;
		}

		#endregion // GetDisplayRectangle

		#region ResetMarquee

		internal void ResetMarquee( )
		{
			// Only a running marquee is restarted, so setters on an idle marquee do not start it.
			if ( ! this.IsActive )
				return;

			this.Stop( );
			this.Start( );
		}

		#endregion // ResetMarquee

		#region OnDispose

		// Stop the timer if it hasn't been stopped already.
		//
		/// <summary>
		/// Marks the object as was disposed of. Once objects are disposed of they 
		/// can no longer be used and will throw ObjectDisposedException exceptions 
		/// when accessed. The Disposed property can be used to determine if 
		/// the object has been disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// Disposes the timer so no tick reaches a disposed object.
			this.Stop( );

			base.OnDispose();
		}

		#endregion // OnDispose

		#region InitializeOffset

		/// <summary>
		/// Puts the content at its starting position for the current direction. Scrolling and
		/// Sliding start fully outside the client area, on the side the motion comes from. Bouncing
		/// content that is smaller than the client area starts flush with that edge instead.
		/// </summary>
		private void InitializeOffset( )
		{
			if ( ! this.IsValidObject )
				return;

			if ( this.MarqueeStyle == MarqueeStyle.Flashing ||
				MarqueeStyle.Typing == this.MarqueeStyle )
				return;

			Direction marqueeDirection = this.MarqueeDirection;
			bool isBounce = MarqueeStyle.Bouncing == this.MarqueeStyle;

			// A bounce always begins in the configured direction, even if a previous run ended
			// going the other way.
			if ( isBounce )
				this.bounceDirection = marqueeDirection;
			
			UIElement parentElement = this.panel.UIElement;
			// Without a panel element there are no bounds to measure, so the previous offset
			// stays.
			if ( null == parentElement )
				return;

			Size clientSize = parentElement.RectInsideBorders.Size;
			Size textSize = this.panel.ImageAndTextSize;

			switch ( marqueeDirection )
			{
				case Direction.RightToLeft:
				{															
					// Example: client width 100, content width 40. Bouncing starts at X 60, flush
					// right. Otherwise it starts at X 100, just past the right edge.
					if ( isBounce && textSize.Width < clientSize.Width )
						this.offset = new Point( clientSize.Width - textSize.Width, 0 );
					else
						this.offset = new Point( clientSize.Width, 0 );
					break;
				}
				case Direction.LeftToRight:
				{
					// Example: content width 40. Bouncing starts at X 0; otherwise it starts at X
					// -40, fully hidden to the left.
					if ( isBounce && textSize.Width < clientSize.Width )
						this.offset = new Point( 0, 0 );
					else
						this.offset = new Point( -textSize.Width, 0 );
					break;
				}
				case Direction.TopToBottom:
				{
					if ( isBounce && textSize.Height < clientSize.Height )
						this.offset = new Point( 0, 0 );
					else
						this.offset = new Point( 0, -textSize.Height );
					break;
				}
				case Direction.BottomToTop:
				{
					if ( isBounce && textSize.Height < clientSize.Height )
						this.offset = new Point( 0, clientSize.Height - textSize.Height );
					else
						this.offset = new Point( 0, clientSize.Height );
					break;
				}
			}
		}

		#endregion // InitializeOffset

		#region UpdateOffset

		private void UpdateOffset( )
		{
			if ( ! this.IsValidObject )
				return;

			if ( this.MarqueeStyle == MarqueeStyle.Flashing ||
				MarqueeStyle.Typing == this.MarqueeStyle )
				return;

			UIElement parentElement = this.panel.UIElement;
			Direction direction = this.CurrentScrollDirection;
			
			if ( null == parentElement )
				return;

			// Moves scrollAmount pixels in the current direction; the edge checks further down use
			// the new position.
			switch ( direction )
			{
				case Direction.RightToLeft:
				{
					// offset is a field, so Point.Offset changes it in place; applied to a
					// property the call would only change a copy.
					this.offset.Offset( - this.scrollAmount, 0 );
					break;
				}
				case Direction.LeftToRight:
				{
					this.offset.Offset( this.scrollAmount, 0 );
					break;
				}
				case Direction.TopToBottom:
				{
					this.offset.Offset( 0, this.scrollAmount );
					break;
				}
				case Direction.BottomToTop:
				{
					this.offset.Offset( 0, -this.scrollAmount );
					break;
				}
			}

			Rectangle clientRect = parentElement.RectInsideBorders;

			Rectangle textRect = this.GetDisplayRectangle( clientRect );

			switch ( this.MarqueeStyle )
			{
				case MarqueeStyle.Scrolling:
				{
					// Example: client X 0, width 100, content width 50, step 1, moving left. At
					// offset -51 the content spans -51..-1 and no longer meets the client inflated
					// by one pixel. The offset then wraps back to 100.
					Rectangle rc = clientRect;
					rc.Inflate( 1, 1 );
					if ( ! rc.IntersectsWith( textRect ) )
					{
						this.InitializeOffset( );
					}

					break;
				}
				case MarqueeStyle.Sliding:
				{
					// Sliding stops once the content comes to rest. Content wider than the client
					// stops when its far edge reaches the client's far edge; narrower content
					// stops when its leading edge reaches the client's leading edge. Example:
					// width 100, content 40, step 1: the content stops at X 0 after 100 ticks.
					// Content 150 wide stops at X -50 after 150 ticks.
					if ( Direction.RightToLeft == direction )
					{
						if ( textRect.Width > clientRect.Width && 
							textRect.Right <= clientRect.Right )
							this.Stop( );
						else if ( textRect.Width <= clientRect.Width && 
							textRect.Left <= clientRect.Left )
							this.Stop( );
					}
					else if ( Direction.LeftToRight == direction )
					{
						if ( textRect.Width > clientRect.Width && 
							textRect.Left >= clientRect.Left )
							this.Stop( );
						else if ( textRect.Width <= clientRect.Width && 
							textRect.Right >= clientRect.Right )
							this.Stop( );
					}
					else if ( Direction.TopToBottom == direction )
					{
						if ( textRect.Height > clientRect.Height && 
							textRect.Top >= clientRect.Top )
							this.Stop( );
						else if ( textRect.Height <= clientRect.Height && 
							textRect.Bottom >= clientRect.Bottom )
							this.Stop( );
					}
					else if ( Direction.BottomToTop == direction )
					{
						if ( textRect.Height > clientRect.Height && 
							textRect.Bottom <= clientRect.Bottom )
							this.Stop( );
						else if ( textRect.Height <= clientRect.Height && 
							textRect.Top <= clientRect.Top )
							this.Stop( );
					}
					break;
				}
				case MarqueeStyle.Bouncing:
				{
					// Uses the same edge tests as Sliding, but reverses bounceDirection instead of
					// stopping. The next tick reads the new value through CurrentScrollDirection
					// and moves back.
					if ( Direction.RightToLeft == direction )
					{
						if ( textRect.Width > clientRect.Width && 
							textRect.Right <= clientRect.Right )
							this.bounceDirection = Direction.LeftToRight;
						else if ( textRect.Width <= clientRect.Width && 
							textRect.Left <= clientRect.Left )
							this.bounceDirection = Direction.LeftToRight;
					}
					else if ( Direction.LeftToRight == direction )
					{
						if ( textRect.Width > clientRect.Width && 
							textRect.Left >= clientRect.Left )
							this.bounceDirection = Direction.RightToLeft;
						else if ( textRect.Width <= clientRect.Width && 
							textRect.Right >= clientRect.Right )
							this.bounceDirection = Direction.RightToLeft;
					}
					else if ( Direction.TopToBottom == direction )
					{
						if ( textRect.Height > clientRect.Height && 
							textRect.Top >= clientRect.Top )
							this.bounceDirection = Direction.BottomToTop;
						else if ( textRect.Height <= clientRect.Height && 
							textRect.Bottom >= clientRect.Bottom )
							this.bounceDirection = Direction.BottomToTop;
					}
					else if ( Direction.BottomToTop == direction )
					{
						if ( textRect.Height > clientRect.Height && 
							textRect.Bottom <= clientRect.Bottom )
							this.bounceDirection = Direction.TopToBottom;
						else if ( textRect.Height <= clientRect.Height && 
							textRect.Top <= clientRect.Top )
							this.bounceDirection = Direction.TopToBottom;
					}
					break;
				}
			}
		}

		#endregion // UpdateOffset

		#region Step

		private void Step( )
		{
			if ( ! this.IsValidObject )
				return;

			// Each style advances only its own state: the offset, the typed prefix or the
			// visibility flag.
			switch ( this.MarqueeStyle )
			{
				case MarqueeStyle.Scrolling:
				case MarqueeStyle.Sliding:
				case MarqueeStyle.Bouncing:
					this.UpdateOffset( );
					break;
				case MarqueeStyle.Typing:
				{
					// Typewriter effect

					if ( null == this.panel.Text || 0 == this.panel.Text.Length )
						this.currentDisplayText = string.Empty;
					else
					{
						// Reads through CurrentText, so a prefix cleared because the panel text
						// changed starts typing again from length 1.
						int curDisplayLen = null == this.CurrentText ? 0 : this.CurrentText.Length;
						int textLen = this.panel.Text.Length;

						// Example: for "Ready" the shown lengths cycle 1, 2, 3, 4, 5, 0, 1 and so
						// on; the empty frame marks the wrap.
						int newDisplayLen = curDisplayLen >= textLen ? 0 : curDisplayLen + 1;

						this.currentDisplayText = 0 == newDisplayLen ? 
							string.Empty : this.panel.Text.Substring( 0, newDisplayLen );
					}
					break;
				}
				case MarqueeStyle.Flashing:
					this.isItemVisible = ! this.isItemVisible;
					break;
			}

			// Dirtied after every step, whatever the style, so the state change above shows on
			// screen.
			UIElement uiElement = this.panel.UIElement;
			if ( null != uiElement )
				uiElement.DirtyChildElements();
		}

		#endregion // Step
 
		#endregion // Private/Internal Methods

		#region ShouldSerializeXXX/ResetXXX Methods

		/// <summary>
		/// Indicates whether the object should be serialized. Only shallow properties of the object are checked, deep comparison is ignored. 
		/// </summary>
		/// <returns>
		/// True if object should be serialized and false otherwise.
		/// </returns>
		public bool ShouldSerialize()
		{
			// True if any setting differs from its default or the marquee is running;
			// MarqueeDirection is compared with RightToLeft, the same value as DirectionDefault.
			return this.MarqueeStyle != StyleDefault ||
				this.Delay != MarqueeInfo.DelayDefault ||
				this.MarqueeDirection != Direction.RightToLeft ||
				this.MarqueeScrollAmount != ScrollAmountDefault ||
				this.IsActive;
		}

		#region ResetMarqueeDefaults

		/// <summary>
		/// Resets MarqueeMarqueeInfo properties to their default values.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void Reset()
		{
			// IsActive is cleared first, which stops the timer. The setters that follow then find
			// the marquee inactive, so their ResetMarquee calls do nothing.
			this.IsActive = IsActiveDefault;
			this.MarqueeStyle = MarqueeStyle.Scrolling;
			this.Delay = DelayDefault;
			this.MarqueeDirection = DirectionDefault;
			this.MarqueeScrollAmount = ScrollAmountDefault;
		}

		#endregion // ResetMarqueeDefaults

		#endregion // ShouldSerializeXXX/ResetXXX Methods

		#region ToString

		/// <summary>
		/// Overriden. Returns a string representation of the object.
		/// </summary>
		/// <returns>Result string.</returns>
		public override string ToString()
		{
			// Shows only style and direction; delay, scroll amount and active state are left out.
			return string.Format( "MarqueeInfo [{0}], Direction = {1}", this.MarqueeStyle, this.MarqueeDirection );
		}

		#endregion // ToString

	}

	#endregion // MarqueeInfo
}
