/*
 * Drives how one desktop alert window appears, animates and auto-closes, using two Windows Forms
 * timers. Start chooses a sequence. An immediate show puts the window at full bounds at once and
 * arms the auto-close timer. A gradual show or close first precomputes every frame (bounds,
 * opacity and content offset) into a fixed-size collection, and the sequence timer then applies
 * one frame per tick. A finished show arms auto-close, and when that fires, or a gradual close
 * ends on an unpinned window, the window info's close helpers run. Mouse enter and leave interrupt
 * animation and restart the countdown.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Drawing.Design;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Shared;
using Infragistics.Win.Misc.UltraWinDesktopAlert;
using Infragistics.Win.AppStyling.Definitions;


namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
    /// <summary>
    /// Controls the animations for a desktop alert window.
    /// </summary>
    internal class DesktopAlertWindowAnimationManager
    {
        #region Constants

        /// <summary>
        /// Interval in milliseconds given to the sequence timer, so frames are scheduled about 10
        /// ms apart; the 50-frame slow setting therefore spans at least roughly half a second of
        /// ticks.
        /// </summary>
        private static readonly int FRAME_RATE = 10;
        /// <summary>
        /// Frame counts per AnimationSpeed, picked by FrameCount; they also set the step size of
        /// growth and fade, e.g. 25 frames gives each frame a 1/25 share of width, height and
        /// opacity.
        /// </summary>
        private static readonly int FRAME_COUNT_SLOW = 50;
        private static readonly int FRAME_COUNT_MEDIUM = 25;
        private static readonly int FRAME_COUNT_FAST = 12;

        /// <summary>
        /// Fallback directions used when auto-selection resolves to Default: upward on show,
        /// downward on auto-close.
        /// </summary>
        private static readonly AnimationScrollDirection defaultAnimationScrollDirectionShow = AnimationScrollDirection.BottomToTop;
        private static readonly AnimationScrollDirection defaultAnimationScrollDirectionAutoClose = AnimationScrollDirection.TopToBottom;

        #endregion Constants

        #region Classes

        /// <summary>
        /// Snapshot of one animation step: the window's screen bounds and opacity for that step,
        /// plus a content offset that WindowOriginOffset reports while the step is current.
        /// </summary>
        internal class AnimationFrame
        {
            #region Member Variables

            private int frameNumber = 0;
            private float opacity = 1.0f;

            private Rectangle bounds = Rectangle.Empty;
            /// <summary>
            /// Shift for the window's content origin; stays Point.Empty when the step does not
            /// scroll.
            /// </summary>
            private Point offset = Point.Empty;

            #endregion Member Variables

            #region Constructor

            internal AnimationFrame(int frameNumber, float opacity, Rectangle bounds, Point offset)
            {
                this.frameNumber = frameNumber;
                this.opacity = opacity;

                this.bounds = bounds;
                this.offset = offset;
            }

            #endregion Constructor

            #region Properties

            #region FrameNumber

            internal int FrameNumber
            {
                get
                {
                    return this.frameNumber;
                }
            }


            #endregion FrameNumber

            #region Opacity

            internal float Opacity
            {
                get
                {
                    return this.opacity;
                }
            }

            #endregion Opacity

            #region Bounds

            internal Rectangle Bounds
            {
                get
                {
                    return this.bounds;
                }
            }

            #endregion Bounds

            #region Offset

            internal Point Offset
            {
                get
                {
                    return this.offset;
                }
            }

            #endregion Offset

            #endregion Properties
        }

        /// <summary>
        /// Ordered list of frames addressed by 1-based position, with a planned capacity that Reset
        /// sets and Add enforces.
        /// </summary>
        internal class AnimationFrameCollection : CollectionBase
        {
            #region Member Variables

            /// <summary>
            /// Planned number of frames; it bounds Add and decides which position Last reads,
            /// whatever number has actually been added.
            /// </summary>
            private int frameCount = 0;

            #endregion Member Variables

            #region Constructor

            internal AnimationFrameCollection(int frameCount)
            {
                this.Reset(frameCount);
            }

            #endregion Constructor

            #region Methods

            #region Reset

            /// <summary>
            /// Empties the list and sets a new capacity, so it has to run before refilling for a
            /// sequence whose frame count may differ from the last one.
            /// </summary>
            internal void Reset(int frameCount)
            {
                this.frameCount = frameCount;

                this.InnerList.Clear();
            }

            #endregion Reset

            #region Add

            /// <summary>
            /// The frame is appended before the capacity check, so an overflowing call throws with
            /// the extra frame already in the list.
            /// </summary>
            internal void Add(AnimationFrame animationFrame)
            {
                this.InnerList.Add(animationFrame);

                if (this.InnerList.Count > this.frameCount)
                    throw new Exception("More elements were added to this collection than the number of animation frames it was created for.");
            }

            #endregion Add

            #region Indexer

            /// <summary>
            /// List position, not the frame's own FrameNumber, decides the result: frameNumber 1
            /// maps to index 0. Numbers outside the filled range, including 0 and anything past the
            /// frames added so far, yield null instead of throwing.
            /// </summary>
            internal AnimationFrame this[int frameNumber]
            {
                get
                {
                    int index = frameNumber - 1;

                    if (index < 0 || index >= this.InnerList.Count)
                        return null;

                    return this.InnerList[index] as AnimationFrame;
                }
            }

            #endregion Indexer

            #region Clear

            /// <summary>
            /// Hides the inherited Clear and throws, leaving Reset as the way to empty the list;
            /// the hiding only applies to calls made through this type, not through CollectionBase
            /// or IList.
            /// </summary>
            public new void Clear()
            {
                throw new NotSupportedException();
            }

            #endregion Clear

            #region Count
            
            /// <summary>
            /// Hides the inherited Count and throws, steering callers to FrameCount, which reports
            /// the planned rather than the added number of frames.
            /// </summary>
            public new int Count
            {
                get
                {
                    throw new NotSupportedException();
                }
            }

            #endregion //Count

            #region ToString

            /// <summary>
            /// Lists every planned position in order; positions not yet filled print as Null.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();

                for ( int i = 1; i <= this.frameCount; i++ )
                {
                    AnimationFrame frame = this[i];
                    if ( null != frame )
                        sb.Append( string.Format( "Frame {0}: Opacity = {1}, Location = {2}, Size = {3}", frame.FrameNumber, frame.Opacity, frame.Bounds.Location, frame.Bounds.Size ) );
                    else
                        sb.Append( string.Format( "Frame {0}: Null", i ) );
                }

                return sb.ToString( );
            }
            
            #endregion // ToString

            #endregion Methods

            #region Properties

            #region FrameCount

            internal int FrameCount
            {
                get
                {
                    return this.frameCount;
                }
            }

            #endregion FrameCount

            #region First

            internal DesktopAlertWindowAnimationManager.AnimationFrame First
            {
                get
                {
                    return this[1];
                }
            }

            #endregion First

            #region Last

            /// <summary>
            /// Reads the final planned position, so it is null until the list is full.
            /// </summary>
            internal DesktopAlertWindowAnimationManager.AnimationFrame Last
            {
                get
                {
                    return this[this.frameCount];
                }
            }

            #endregion Last

            #region InitialBounds

            /// <summary>
            /// Rectangle.Empty when nothing has been added yet.
            /// </summary>
            internal Rectangle InitialBounds
            {
                get
                {
                    AnimationFrame first = this.First;
                    if (null == first)
                        return Rectangle.Empty;

                    return first.Bounds;
                }
            }

            #endregion InitialBounds

            #region InitialOpacity

            /// <summary>
            /// Fully opaque when nothing has been added. For a gradual show this is frame 1's
            /// opacity; for a gradual close position 1 holds the highest frame number, so it is the
            /// full configured opacity.
            /// </summary>
            internal float InitialOpacity
            {
                get
                {
                    AnimationFrame first = this.First;
                    if (null == first)
                        return 1.0f;

                    return first.Opacity;
                }
            }

            #endregion InitialOpacity

            #endregion Properties
        }

        #endregion Classes

        #region Member Variables

        private UltraDesktopAlert desktopAlert = null;

        private UltraDesktopAlertWindowInfo windowInfo = null;

        /// <summary>
        /// Ticks once per frame during gradual sequences; created lazily on start and unsubscribed,
        /// disposed and nulled on stop.
        /// </summary>
        private System.Windows.Forms.Timer sequenceTimer = null;
        /// <summary>
        /// Counts down the auto-close delay, with the same create-on-start, dispose-on-stop
        /// lifecycle.
        /// </summary>
        private System.Windows.Forms.Timer autoCloseTimer = null;

        /// <summary>
        /// 1-based position of the next frame to apply; the sequence timer advances it and treats a
        /// value past FrameCount as the end of the sequence.
        /// </summary>
        private int currentFrame = 0;

        /// <summary>
        /// Last requested sequence; IsAnimating and the end-of-sequence handling in the tick both
        /// read it.
        /// </summary>
        private AnimationSequence animationSequence = AnimationSequence.None;
        /// <summary>
        /// Guards Dispose against re-entry while it is already running.
        /// </summary>
        private bool isDisposing = false;

        /// <summary>
        /// Reference rectangle for every frame: the window's full size and its screen location
        /// after tiling and screen checks.
        /// </summary>
        private Size fullSize = Size.Empty;
        private Point fullLocation = Point.Empty;

        /// <summary>
        /// Created lazily by Frames and Reset for each gradual sequence.
        /// </summary>
        private AnimationFrameCollection frames = null;

        /// <summary>
        /// Bitmap drawn by CreateWindowImage; owned here and disposed when it is regenerated or on
        /// Dispose.
        /// </summary>
        private Bitmap windowImage = null;

        /// <summary>
        /// Set once Dispose finishes; Start returns at once afterwards.
        /// </summary>
        private bool isDisposed = false;
        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// Captures full size before location because the Location setter checks the point against
        /// fullSize, and finally hooks mouse events on the alert window, which must already exist
        /// for that call.
        /// </summary>
        internal DesktopAlertWindowAnimationManager(UltraDesktopAlertWindowInfo windowInfo)
        {
            this.windowInfo = windowInfo;
            this.desktopAlert = this.windowInfo.DesktopAlert;

            // Every resolved setting used later comes from the owning alert, so a window info
            // without one is rejected here.
            if (null == this.desktopAlert)
                throw new Exception("The specified UltraDesktopAlertWindowInfo instance is not associated with an UltraDesktopAlert.");

            // Initialize the full size of the form.
            //
            this.fullSize = windowInfo.WindowSize;

            // With tiling on, VerifyNoOverlap may move the location by reference so this window
            // avoids the others in the manager's list; a false result closes the window.
            Point location = windowInfo.ScreenLocation;
			if (this.windowInfo.DesktopAlertPropertyCache.TileMultipleWindows)
			{
				bool ok = DesktopAlertWindowLocationManager.VerifyNoOverlap(
					ref location,
					this.fullSize,
					this.windowInfo,
					this.desktopAlert.WindowInfoManager.WindowInfoList,
					true);

				if (!ok)
					this.windowInfo.Close();
			}

			this.Location = location;

            this.HookEvents(true);
        }

        #endregion Constructor

        #region Properties

        #region FadeOnShow

        /// <summary>
        /// Fade and scroll are separate flags derived from the resolved style, and FadeAndScroll
        /// turns both on; the four properties pair show and auto-close.
        /// </summary>
        public bool FadeOnShow
        {
            get
            {
                AnimationStyle animationStyle = this.desktopAlert.AnimationStyleShowResolved;
                return animationStyle == AnimationStyle.Fade || animationStyle == AnimationStyle.FadeAndScroll;
            }
        }

        #endregion FadeOnShow

        #region FadeOnClose

        public bool FadeOnClose
        {
            get
            {
                AnimationStyle animationStyle = this.desktopAlert.AnimationStyleAutoCloseResolved;
                return animationStyle == AnimationStyle.Fade || animationStyle == AnimationStyle.FadeAndScroll;
            }
        } 

        #endregion FadeOnClose

        #region ScrollOnShow

        public bool ScrollOnShow
        {
            get
            {
                AnimationStyle animationStyle = this.desktopAlert.AnimationStyleShowResolved;
                return animationStyle == AnimationStyle.Scroll || animationStyle == AnimationStyle.FadeAndScroll;
            }
        }

        #endregion ScrollOnShow

        #region ScrollOnClose

        public bool ScrollOnClose
        {
            get
            {
                AnimationStyle animationStyle = this.desktopAlert.AnimationStyleAutoCloseResolved;
                return animationStyle == AnimationStyle.Scroll || animationStyle == AnimationStyle.FadeAndScroll;
            }
        }

        #endregion ScrollOnClose

        #region FrameCount

        /// <summary>
        /// Maps the resolved speed to a frame count; any value other than the three speeds throws
        /// InvalidOperationException.
        /// </summary>
        public int FrameCount
        {
            get
            {
                AnimationSpeed animationSpeed = this.desktopAlert.AnimationSpeedResolved;

                switch (animationSpeed)
                {
                    case AnimationSpeed.Slow:
                        return FRAME_COUNT_SLOW;

                    case AnimationSpeed.Medium:
                        return FRAME_COUNT_MEDIUM;

                    case AnimationSpeed.Fast:
                        return FRAME_COUNT_FAST;

                    default:
                        throw new InvalidOperationException();
                }
            }
        }

        #endregion FrameCount

        #region CurrentFrame

        public int CurrentFrame
        {
            get
            {
                return this.currentFrame;
            }
        }

        #endregion CurrentFrame

        #region Frames

        /// <summary>
        /// The first access fixes the capacity from the speed at that moment;
        /// CalculateAnimationFrameInfo resets it to the current FrameCount before each gradual
        /// sequence.
        /// </summary>
        private AnimationFrameCollection Frames
        {
            get
            {
                if (null == this.frames)
                    this.frames = new AnimationFrameCollection(this.FrameCount);

                return this.frames;
            }
        }

        #endregion Frames

        #region AutoCloseTimerInterval

        /// <summary>
        /// Returns 0 when the alert does not auto-close, and a negative delay is clamped to 0,
        /// which InitializeAutoCloseTimer treats as no auto-close. Example: a delay of -500 gives
        /// 0.
        /// </summary>
        private int AutoCloseTimerInterval
        {
            get
            {
                UltraDesktopAlert desktopAlert = this.windowInfo.DesktopAlert;

                if (!this.windowInfo.AutoCloseResolved)
                    return 0;

                int autoCloseDelay = this.windowInfo.DesktopAlertPropertyCache.AutoCloseDelayResolved;

                return Math.Max(autoCloseDelay, 0);
            }
        }

        #endregion AutoCloseTimerInterval

        #region CurrentOpacity

        /// <summary>
        /// Reads the live form opacity, falling back to 1 when either the window or its form is
        /// null.
        /// </summary>
        private float CurrentOpacity
        {
            get
            {
                DesktopAlertWindowFormBase form = null != this.windowInfo.UltraDesktopAlertWindow ? this.windowInfo.UltraDesktopAlertWindow.Form : null;

                if (null == form)
                    return 1.0f;

                return (float)form.Opacity;
            }
        }

        #endregion CurrentOpacity

        #region IsAnimating

        /// <summary>
        /// True only for the two gradual sequences; once a gradual show finishes the sequence
        /// becomes None, so this turns false.
        /// </summary>
        public bool IsAnimating
        {
            get
            {
                return this.animationSequence == AnimationSequence.GradualShow || this.animationSequence == AnimationSequence.GradualClose;
            }
        }

        #endregion IsAnimating

        #region WindowOriginOffset
        /// <summary>
        /// Reports the current position's content offset during gradual sequences, and Point.Empty
        /// otherwise or once currentFrame has moved past FrameCount.
        /// </summary>
        public Point WindowOriginOffset
        {
            get
            {
                if (!this.IsAnimating)
                    return Point.Empty;

                AnimationFrameCollection frames = this.Frames;

                if (this.currentFrame <= 0 || this.currentFrame > frames.FrameCount)
                    return Point.Empty;

                return frames[this.currentFrame].Offset;
            }
        }
        #endregion WindowOriginOffset

        #region WindowImage

        public Bitmap WindowImage
        {
            get
            {
                return this.windowImage;
            }
        }

        #endregion WindowImage

        #region AnimationScrollDirectionShowResolved

        /// <summary>
        /// An explicit direction wins. AutoSelect derives one from the screen position, or from the
        /// full bounds when the position is Manual, and a Default result falls back to BottomToTop.
        /// The bounds path reads fullLocation, so Location must be set first.
        /// </summary>
        public AnimationScrollDirection AnimationScrollDirectionShowResolved
        {
            get
            {
                AnimationScrollDirection temp = this.desktopAlert.AnimationScrollDirectionShowResolved;

                if (temp != AnimationScrollDirection.AutoSelect)
                    return temp;

                ScreenPosition screenPosition = this.windowInfo.ScreenPosition;

                AnimationScrollDirection d = AnimationScrollDirection.Default;
                if (screenPosition == ScreenPosition.Manual)
                {
                    // Determine the screen position using desktop alert window's bounds.
                    Rectangle bounds = new Rectangle(this.fullLocation, this.fullSize);
                    d = DesktopAlertWindowLocationManager.AnimationScrollDirectionFromBounds(bounds, true);
                }
                else
                    d = DesktopAlertWindowLocationManager.AnimationScrollDirectionFromScreenPosition(screenPosition, true);

                if (d == AnimationScrollDirection.Default)
                    return defaultAnimationScrollDirectionShow;

                return d;
            }
        }

        #endregion AnimationScrollDirectionShowResolved

        #region AnimationScrollDirectionAutoCloseResolved
        /// <summary>
        /// Unlike the show variant, auto-select always works from the full bounds whatever the
        /// screen position, with TopToBottom as the fallback.
        /// </summary>
        public AnimationScrollDirection AnimationScrollDirectionAutoCloseResolved
        {
            get
            {
                AnimationScrollDirection temp = this.desktopAlert.AnimationScrollDirectionAutoCloseResolved;

                if (temp != AnimationScrollDirection.AutoSelect)
                    return temp;

                // Determine the screen position using desktop alert window's bounds.
                Rectangle bounds = new Rectangle(this.fullLocation, this.fullSize);
                AnimationScrollDirection d = DesktopAlertWindowLocationManager.AnimationScrollDirectionFromBounds(bounds, false);

                if (d == AnimationScrollDirection.Default)
                    return defaultAnimationScrollDirectionAutoClose;

                return d;            
            }
        }
        #endregion AnimationScrollDirectionAutoCloseResolved

        #region IsDisposed
        public bool IsDisposed
        {
            get
            {
                return this.isDisposed;
            }
        }
        #endregion IsDisposed

        #endregion Properties

        #region Methods

        #region InitializeSequenceTimer

        /// <summary>
        /// Starting creates the timer on first use and then starts it; stopping unsubscribes, stops
        /// and disposes it, so a later start builds a new timer. Stopping when no timer exists does
        /// nothing.
        /// </summary>
        private void InitializeSequenceTimer(bool start)
        {
            if (start)
            {
                if (null == this.sequenceTimer)
                {
                    this.sequenceTimer = Infragistics.Win.Utilities.CreateTimer();
                    this.sequenceTimer.Tick += new EventHandler(this.OnSequenceTimerTick);
                    this.sequenceTimer.Interval = FRAME_RATE;
                }

                this.sequenceTimer.Start();
            }
            else
            {
                if (null != this.sequenceTimer)
                {
                    this.sequenceTimer.Tick -= new EventHandler(this.OnSequenceTimerTick);
                    this.sequenceTimer.Stop();
                    this.sequenceTimer.Dispose();
                    this.sequenceTimer = null;
                }
            }
        }

        #endregion InitializeSequenceTimer

        #region OnSequenceTimerTick

        /// <summary>
        /// Each tick applies the frame at currentFrame and then advances it. With 12 frames, ticks
        /// 1 to 12 apply positions 1 to 12, and the thirteenth tick finds currentFrame 13 and ends
        /// the sequence.
        /// </summary>
        private void OnSequenceTimerTick(object sender, EventArgs e)
        {
            int frameCount = this.FrameCount;

            if (this.currentFrame > frameCount)
            {
                // End of sequence: a finished show refreshes the window's child elements and arms
                // auto-close; a finished close either leaves a pinned window on screen or tears
                // the window down.
                switch (this.animationSequence)
                {
                    case AnimationSequence.GradualShow:

                        // Animation sequence has completed. Reset it to no animation.
                        //
                        this.animationSequence = AnimationSequence.None;

                        UltraDesktopAlertWindow desktopAlertWindow = this.windowInfo.UltraDesktopAlertWindow;
                        UltraDesktopAlertWindowUIElement desktopAlertWindowUI = desktopAlertWindow != null ? desktopAlertWindow.UIElement : null;

						if ( desktopAlertWindowUI != null )
						{
							desktopAlertWindowUI.DirtyChildElements( false );
						}

                        this.InitializeAutoCloseTimer(true);
                        break;

                    case AnimationSequence.GradualClose:
                        // A pinned window stays visible and the sequence is only marked finished.
                        if (this.windowInfo.Pinned)
                            this.animationSequence = AnimationSequence.None;
                        else
                            this.StopImmediate();
                        break;

                    // Any other sequence, including None after a finished show, leaves the tick
                    // with nothing to do.
                    default:
                        break;
                }

                return;
            }

            this.ProcessAnimationFrame(this.currentFrame);

            this.currentFrame++;
        }

        #endregion OnSequenceTimerTick

        #region InitializeAutoCloseTimer

        /// <summary>
        /// Returns false without touching any timer when the interval is 0, that is, when the alert
        /// does not auto-close or its delay is not positive; otherwise returns true. An existing
        /// timer is stopped before being started, so the countdown restarts from the full delay.
        /// </summary>
        internal bool InitializeAutoCloseTimer(bool start)
        {
            if (start)
            {
                int autoCloseTimerInterval = this.AutoCloseTimerInterval;

                // The alert does not auto-close.
                //
                if (autoCloseTimerInterval == 0)
                    return false;

                if (null == this.autoCloseTimer)
                {
                    this.autoCloseTimer = Infragistics.Win.Utilities.CreateTimer();
                    this.autoCloseTimer.Tick += new EventHandler(this.OnAutoCloseTimerTick);
                    this.autoCloseTimer.Interval = autoCloseTimerInterval;
                }
                else
                    this.autoCloseTimer.Stop();

                this.autoCloseTimer.Start();
            }
            else
            {
                if (null != this.autoCloseTimer)
                {
                    this.autoCloseTimer.Tick -= new EventHandler(this.OnAutoCloseTimerTick);
                    this.autoCloseTimer.Stop();
                    this.autoCloseTimer.Dispose();
                    this.autoCloseTimer = null;
                }
            }

            return true;
        }
        #endregion InitializeAutoCloseTimer

        #region OnAutoCloseTimerTick

        /// <summary>
        /// While a dropdown from the alert window is open the tick is ignored and the timer keeps
        /// running, so the check repeats after another full delay. Otherwise the timer is torn down
        /// first so it cannot fire again, then the close is requested with the timer-elapsed
        /// reason.
        /// </summary>
        private void OnAutoCloseTimerTick(object sender, EventArgs e)
        {
            if ( DropDownManager.IsDroppedDown( this.windowInfo.DesktopAlertWindow ) )
                return;

            this.InitializeAutoCloseTimer(false);

            UltraDesktopAlert desktopAlert = this.windowInfo.DesktopAlert;

            AnimationStyle animationStyle = this.windowInfo.DesktopAlertPropertyCache.AnimationStyleAutoCloseResolved;

            this.windowInfo.BeforeCloseHelper(DesktopAlertCloseReason.AutoCloseTimerElapsed);
        }
        #endregion OnAutoCloseTimerTick

        #region CreateWindowImage

        /// <summary>
        /// Renders the window at full size into a new bitmap: the window and its UI element are
        /// resized, child elements are rebuilt, and the element tree is drawn into the image.
        /// WindowSize must be positive in both dimensions, since the Bitmap constructor rejects
        /// zero sizes.
        /// </summary>
        public void CreateWindowImage()
        {
            // The previous image is released first, so each call leaves a single bitmap owned
            // here.
            if (this.windowImage != null)
            {
                this.windowImage.Dispose();
                this.windowImage = null;
            }

            Size size = this.windowInfo.WindowSize;

            UltraDesktopAlertWindow alertWindow = this.windowInfo.UltraDesktopAlertWindow;

            alertWindow.Size = size;
            UltraDesktopAlertWindowUIElement alertWindowUI = alertWindow.UIElement;
            alertWindowUI.Rect = new Rectangle(Point.Empty, size);

            // Dirtying and then verifying forces the child elements to be rebuilt for the new rect
            // before drawing.
            alertWindowUI.DirtyChildElements(false);
            alertWindowUI.VerifyChildElements();

            this.windowImage = new Bitmap(size.Width, size.Height);

            using (Graphics graphics = Graphics.FromImage(this.windowImage))
			{
				alertWindowUI.Draw( graphics, alertWindowUI.Rect, true, AlphaBlendMode.Default );
			}
        }
        #endregion CreateWindowImage

        #region Dispose

        /// <summary>
        /// Stops and disposes both timers, unhooks the mouse handlers and releases the image. The
        /// finally block marks the manager disposed even if one step throws, after which Start does
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            if (this.isDisposing)
                return;

            try
            {
                this.isDisposing = true;

                this.InitializeAutoCloseTimer(false);
                this.InitializeSequenceTimer(false);

                this.HookEvents(false);

                if (null != this.windowImage)
                {
                    this.windowImage.Dispose();
                    this.windowImage = null;
                }
            }
            finally
            {
                this.isDisposing = false;
                this.isDisposed = true;
            }
        }
        #endregion Dispose

        #region Start

        /// <summary>
        /// Starts a sequence as though the mouse were not over the window.
        /// </summary>
        public void Start(AnimationSequence animationSequence)
        {
            this.Start(animationSequence, false);
        }
		
		#region Start

		/// <summary>
		/// None and ImmediateClose are ignored here; an immediate close is carried out by
		/// StopImmediate. For every other sequence the window is first shown in its starting state,
		/// and then the timer that sequence needs is started.
		/// </summary>
		public void Start( AnimationSequence animationSequence, bool mouseEnter )
		{
			if ( this.isDisposed )
				return;

			if ( animationSequence == AnimationSequence.None ||
				 animationSequence == AnimationSequence.ImmediateClose )
			{
				return;
			}

			UltraDesktopAlertWindow desktopAlertWindow = this.windowInfo.UltraDesktopAlertWindow;
			DesktopAlertWindowFormBase desktopAlertWindowForm = null != desktopAlertWindow ? desktopAlertWindow.Form : null;

			this.animationSequence = animationSequence;

			bool showImmediate = this.animationSequence == AnimationSequence.ImmediateShow;
			bool showGradual = this.animationSequence == AnimationSequence.GradualShow;
			bool closeGradual = this.animationSequence == AnimationSequence.GradualClose;

			// An immediate show cancels any running countdown and animation and marks the window's
			// control element dirty, because the window goes straight to its final state.
			if (showImmediate)
			{
				this.InitializeAutoCloseTimer(false);
				this.InitializeSequenceTimer(false);

				if ( null != desktopAlertWindow )
					desktopAlertWindow.DirtyControlElement( );
            }

			// Gradual animation sequence has begun, so all we need to do
			// is reset the CurrentFrame, get started with a Timer, then
			// show the form in its initial position with zero opacity.
			//
			if (showGradual || closeGradual)
				this.CalculateAnimationFrameInfo(animationSequence);

			// Reset for every accepted sequence, so the first timer tick applies list position 1.
			this.currentFrame = 1;

			AnimationFrameCollection frames = this.Frames;

			// With the mouse over the window it is shown fully opaque; otherwise the configured
			// opacity applies. Example: configured 0.8 gives 0.8 without mouseEnter and 1.0 with
			// it.
			float finalOpacity = mouseEnter ? 1.0f : this.windowInfo.DesktopAlertPropertyCache.OpacityResolved;
			// Gradual sequences start from the first precomputed frame's opacity; only an
			// immediate show uses finalOpacity directly.
			float initialOpacity = (showImmediate) ? finalOpacity : frames.InitialOpacity;

			// An immediate show and a gradual close both start from the full rectangle; only a
			// gradual show starts from frame 1's bounds, which are reduced when scrolling.
			Rectangle initialBounds = (showImmediate || closeGradual) ? new Rectangle(this.fullLocation, this.fullSize) : frames.InitialBounds;
			this.windowInfo.UltraDesktopAlertWindow.Show(initialBounds, initialOpacity);

			if (showGradual || closeGradual)
				this.InitializeSequenceTimer(true);

			// Auto-close is armed here only for an immediate show with the mouse outside; a
			// gradual show arms it on the tick after its last frame, and OnMouseLeave rearms it
			// after a mouse-entered show.
			if (showImmediate && !mouseEnter )
				this.InitializeAutoCloseTimer(true);
		}

		#endregion 

		#endregion Start

		#region StopImmediate

		/// <summary>
		/// Marks the sequence ImmediateClose so IsAnimating turns false, stops both timers, then
		/// lets the window info finish closing.
		/// </summary>
		private void StopImmediate()
        {
            this.animationSequence = AnimationSequence.ImmediateClose;

            this.InitializeSequenceTimer(false);
            this.InitializeAutoCloseTimer(false);

            this.windowInfo.AfterCloseHelper();
        }

        #endregion StopImmediate

        #region Stop

        /// <summary>
        /// Begins a gradual close from any state: the sequence timer is torn down, then Start
        /// rebuilds the frames in descending order and starts a new timer.
        /// </summary>
        public void Stop()
        {
            this.currentFrame = 0;
            this.animationSequence = AnimationSequence.GradualClose;

            this.InitializeSequenceTimer(false);

            this.Start(this.animationSequence);
        }

        #endregion Stop

        #region CalculateAnimationFrameInfo

        /// <summary>
        /// Fills the collection in the order the timer plays it: for a show, position i holds frame
        /// i; for a close, position i holds frame frameCount-(i-1). With 12 frames, close position
        /// 1 is frame 12 (full size and opacity) and position 12 is frame 1.
        /// </summary>
        private void CalculateAnimationFrameInfo(AnimationSequence animationSequence)
        {
            if (animationSequence != AnimationSequence.GradualShow && animationSequence != AnimationSequence.GradualClose)
                return;

            AnimationFrameCollection frames = this.Frames;
            int frameCount = this.FrameCount;
            // Reset before filling so the capacity check in Add matches the current speed.
            this.Frames.Reset(frameCount);

            for (int i = 1; i <= frameCount; i++)
            {
                int currentFrame = animationSequence == AnimationSequence.GradualShow ? i : frameCount - (i - 1);
                AnimationFrame animationFrame = this.GetAnimationFrame(currentFrame, animationSequence);

                frames.Add(animationFrame);
            }
        }

        #endregion CalculateAnimationFrameInfo

        #region GetAnimationFrame

        /// <summary>
        /// Computes one frame's state from the full rectangle. Immediate sequences get a fixed full
        /// or empty frame; gradual ones scale size in whole steps and opacity by
        /// frameNumber/FrameCount, depending on the fade and scroll flags.
        /// </summary>
        private AnimationFrame GetAnimationFrame(int frameNumber, AnimationSequence animationSequence)
        {
            Rectangle bounds = new Rectangle(this.fullLocation, this.fullSize);
            float opacity = 1.0f;

            // Immediate - no frame interpolation needed.
            //
            if (animationSequence == AnimationSequence.ImmediateShow || animationSequence == AnimationSequence.ImmediateClose)
            {
                if (animationSequence == AnimationSequence.ImmediateShow)
                    return new AnimationFrame(frameNumber, 1.0f, bounds, Point.Empty);
                else
                    return new AnimationFrame(frameNumber, 0.0f, new Rectangle(this.fullLocation, Size.Empty), Point.Empty);
            }

            bool animateSequenceIsShow = (animationSequence == AnimationSequence.GradualShow) ? true : false;

            bool animateScroll = animateSequenceIsShow ? this.ScrollOnShow : this.ScrollOnClose;
            bool animateFade = animateSequenceIsShow ? this.FadeOnShow : this.FadeOnClose;

            // Stays Default when not scrolling, so the switch below sets nothing and the bounds
            // remain full size.
            AnimationScrollDirection animationScrollDirection = AnimationScrollDirection.Default;
            if (animateScroll)
                animationScrollDirection = animateSequenceIsShow ? this.AnimationScrollDirectionShowResolved : this.AnimationScrollDirectionAutoCloseResolved;

            // anchorLeft pins the right edge and anchorTop pins the bottom edge while the size
            // changes; each depends on both direction and show or close. For BottomToTop on show
            // the bottom stays put and the window grows upward; on close the top stays put and the
            // bottom edge rises.
            bool anchorTop = false;
            bool anchorLeft = false;
            bool scrollHorizontal = false;
            bool scrollVertical = false;
            
            switch (animationScrollDirection)
            {
                case AnimationScrollDirection.BottomLeftToTopRight:
                    anchorTop = animateSequenceIsShow;
                    anchorLeft = !animateSequenceIsShow;
                    scrollHorizontal = true;
                    scrollVertical = true;
                    break;

                case AnimationScrollDirection.BottomRightToTopLeft:
                    anchorTop = animateSequenceIsShow;
                    anchorLeft = animateSequenceIsShow;
                    scrollHorizontal = true;
                    scrollVertical = true;
                    break;

                case AnimationScrollDirection.BottomToTop:
                    anchorTop = animateSequenceIsShow;
                    anchorLeft = false;
                    scrollHorizontal = false;
                    scrollVertical = true;
                    break;

                case AnimationScrollDirection.LeftToRight:
                    anchorTop = false;
                    anchorLeft = !animateSequenceIsShow;
                    scrollHorizontal = true;
                    scrollVertical = false;
                    break;

                case AnimationScrollDirection.RightToLeft:
                    anchorTop = false;
                    anchorLeft = animateSequenceIsShow;
                    scrollHorizontal = true;
                    scrollVertical = false;
                    break;

                case AnimationScrollDirection.TopLeftToBottomRight:
                    anchorTop = !animateSequenceIsShow;
                    anchorLeft = !animateSequenceIsShow;
                    scrollHorizontal = true;
                    scrollVertical = true;
                    break;

                case AnimationScrollDirection.TopRightToBottomLeft:
                    anchorTop = !animateSequenceIsShow;
                    anchorLeft = animateSequenceIsShow;
                    scrollHorizontal = true;
                    scrollVertical = true;
                    break;

                case AnimationScrollDirection.TopToBottom:
                    anchorTop = !animateSequenceIsShow;
                    anchorLeft = false;
                    scrollHorizontal = false;
                    scrollVertical = true;
                    break;
            }

            // Bounds
            //
            int totalCount = this.FrameCount;
            // Share of the configured opacity for this frame; frame 5 of 25 gives 0.2.
            float ratio = (float)frameNumber / (float)totalCount;

            Rectangle fullBounds = new Rectangle(this.fullLocation, this.fullSize);

            // Each step adds ceil(full/count) pixels, capped at the full size. Width 300 with 12
            // frames gives 25 per step, so frame 5 is 125 wide; height 100 gives ceil(8.33) = 9
            // per step, and frame 12 gives min(108, 100) = 100.
            int oneStepWidth = (int)Math.Ceiling((double)fullBounds.Width / (double)totalCount);
            int currentWidth = Math.Min(oneStepWidth * frameNumber, fullBounds.Width);

            int oneStepHeight = (int)Math.Ceiling((double)fullBounds.Height / (double)totalCount);
            int currentHeight = Math.Min(oneStepHeight * frameNumber, fullBounds.Height);

            // Size
            //
            Size initialSize = fullBounds.Size;

            // Only the scrolled dimensions change; the other keeps its full value.
            if (scrollHorizontal)
            {
                initialSize.Width = currentWidth;
                initialSize.Width = Math.Max(1, currentWidth);
                initialSize.Width = Math.Min(fullBounds.Width, currentWidth);
            }
            if (scrollVertical)
            {
                initialSize.Height = currentHeight;
                initialSize.Height = Math.Min(fullBounds.Height, currentHeight);
                initialSize.Height = Math.Max(1, currentHeight);
            }

            // Location
            //
            Point initialLocation = fullBounds.Location;

            // Right edge pinned: with full X 1000, full width 300 and current width 125, X becomes
            // 1300 - 125 = 1175.
            if (anchorLeft)
                initialLocation.X = fullBounds.Right - initialSize.Width;

            if (anchorTop)
                initialLocation.Y = fullBounds.Bottom - initialSize.Height;

            bounds = new Rectangle(initialLocation, initialSize);

            // Opacity
            //
            float baseOpacity = this.desktopAlert.OpacityResolved;

            float desiredOpacity = animateFade ? baseOpacity * ratio : baseOpacity;


            opacity = Math.Min(desiredOpacity, 1.0f);
            opacity = Math.Max(desiredOpacity, 0.0f);

            // Offset
            //
            Point offset = Point.Empty;

            // How much of the full size is hidden in this frame; the offsets below are its
            // negatives, so they shrink to zero as the window reaches full size.
            Size deltaSize = new Size(this.fullSize.Width - initialSize.Width, this.fullSize.Height - initialSize.Height);

            // The offset is chosen per direction and show or close, separately from the anchors,
            // and is nonzero only while scrolling. TopToBottom on show with full height 100 and
            // current height 45 gives (0, -55).
            if (animateScroll)
            {
                switch (animationScrollDirection)
                {
                    case AnimationScrollDirection.BottomLeftToTopRight:
                        offset = animateSequenceIsShow ? new Point(deltaSize.Width * -1, 0) : new Point(0, deltaSize.Height * -1);
                        break;

                    case AnimationScrollDirection.BottomRightToTopLeft:
                        offset = animateSequenceIsShow ? Point.Empty : new Point(deltaSize.Width * -1, deltaSize.Height * -1);
                        break;

                    case AnimationScrollDirection.BottomToTop:
                        offset = animateSequenceIsShow ? Point.Empty : new Point(0, deltaSize.Height * -1);
                        break;

                    case AnimationScrollDirection.LeftToRight:
                        offset = animateSequenceIsShow ? new Point(deltaSize.Width * -1, 0) : Point.Empty;
                        break;

                    case AnimationScrollDirection.RightToLeft:
                        offset = animateSequenceIsShow ? Point.Empty : new Point(deltaSize.Width * -1, 0);
                        break;

                    case AnimationScrollDirection.TopLeftToBottomRight:
                        offset = animateSequenceIsShow ? new Point(deltaSize.Width * -1, deltaSize.Height * -1) : Point.Empty;
                        break;

                    case AnimationScrollDirection.TopRightToBottomLeft:
                        offset = animateSequenceIsShow ? new Point(0, deltaSize.Height * -1) : new Point(deltaSize.Width * -1, 0);
                        break;

                    case AnimationScrollDirection.TopToBottom:
                        offset = animateSequenceIsShow ? new Point(0, deltaSize.Height * -1) : Point.Empty;
                        break;
                }
            }

            return new AnimationFrame(frameNumber, opacity, bounds, offset);
        }

        #endregion GetAnimationFrame

		#region ProcessAnimationFrame

		/// <summary>
		/// Applies one precomputed frame's opacity and bounds to the window and skips a position
		/// with no frame. The frame's offset reaches the content through WindowOriginOffset, not
		/// through this call.
		/// </summary>
		private void ProcessAnimationFrame( int frameNumber )
		{
			AnimationFrame animationFrame = this.Frames[ frameNumber ];

			if ( animationFrame == null )
				return;
		
			float opacity = animationFrame.Opacity;
			Rectangle formBounds = animationFrame.Bounds;
			Point offset = animationFrame.Offset;

			Rectangle fullBounds = formBounds;
			fullBounds.Offset( offset );

			UltraDesktopAlertWindow alertWindow = this.windowInfo.UltraDesktopAlertWindow;

			alertWindow.PerformAnimation( opacity, formBounds );
		}
		#endregion ProcessAnimationFrame

		#region HookEvents

		/// <summary>
		/// Removal with new delegate instances works because delegates compare equal when target
		/// and method match. Both branches dereference UltraDesktopAlertWindow, so it must be
		/// non-null.
		/// </summary>
		private void HookEvents(bool hook)
        {
			UltraDesktopAlertWindow desktopAlertWindow = this.windowInfo.UltraDesktopAlertWindow;

            if (hook)
            {
				desktopAlertWindow.MouseEnter += new EventHandler( OnMouseEnter );
				desktopAlertWindow.MouseLeave += new EventHandler( OnMouseLeave );
            }
            else
            {
				desktopAlertWindow.MouseEnter -= new EventHandler( OnMouseEnter );
				desktopAlertWindow.MouseLeave -= new EventHandler( OnMouseLeave );
            }
        }

        #endregion HookEvents
  
        #endregion Methods

        #region Properties

        #region Location
        /// <summary>
        /// The setter runs the point through VerifyScreenLocation with the current fullSize, which
        /// may adjust it, so fullSize must already be set. The stored value anchors every frame and
        /// the auto-selected scroll directions.
        /// </summary>
        internal Point Location
        {
            get
            {
                return this.fullLocation;
            }
            set
            {
                Point point = value;
                DesktopAlertWindowLocationManager.VerifyScreenLocation(ref point, this.fullSize);

                this.fullLocation = point;
            }
        }
        #endregion Location

        #endregion Properties

        #region Event Handlers

        /// <summary>
        /// Mouse entry cancels any gradual show or close and jumps to the full window at full
        /// opacity; Start with mouseEnter also stops the auto-close timer and leaves it stopped.
        /// </summary>
        private void OnMouseEnter(object sender, EventArgs e)
        {
            this.animationSequence = AnimationSequence.ImmediateShow;

            this.InitializeSequenceTimer(false);

            this.Start(this.animationSequence, true);
        }

        /// <summary>
        /// Restores the configured opacity when it is below 1, then restarts the auto-close
        /// countdown. If auto-close is on but the interval resolves to 0, as with a delay of 0 or
        /// less, the close is requested at once with the timer-elapsed reason.
        /// </summary>
        private void OnMouseLeave(object sender, EventArgs e)
        {
            float opacity = this.windowInfo.DesktopAlertPropertyCache.OpacityResolved;

            if ( opacity < 1.0f )
            {
				UltraDesktopAlertWindow desktopAlertWindow = this.windowInfo.UltraDesktopAlertWindow;

                // Hacky - revert to the default opacity of this window.
                //
                desktopAlertWindow.PerformAnimation(opacity, new Rectangle(-1, -1, -1, -1));
            }

            // Reset the timer for auto close.
            //
            bool autoCloseResolved = this.windowInfo.AutoCloseResolved;

            if (autoCloseResolved)
            {
                autoCloseResolved = this.InitializeAutoCloseTimer(true);

                // The alert does not auto-close.
                //
                if (!autoCloseResolved)
                {
                    UltraDesktopAlert desktopAlert = this.windowInfo.DesktopAlert;

					AnimationStyle animationStyle = this.windowInfo.DesktopAlertPropertyCache.AnimationStyleAutoCloseResolved;

					this.windowInfo.BeforeCloseHelper(DesktopAlertCloseReason.AutoCloseTimerElapsed);
                }
            }
        }

        #endregion Event Handlers
    }
}
