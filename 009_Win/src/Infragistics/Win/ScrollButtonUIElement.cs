namespace Infragistics.Win
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using Infragistics.Win;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.Threading;

	/// <summary>
	/// A UIElement for a button that automatically scrolls an underlying element.
	/// </summary>
	public class ScrollButtonUIElement : ButtonUIElementBase
	{
		#region Private Members

		private ScrollButton scrollButtonType;

		private static bool verifyMouseIsDownInTick;

		// If true, the timer callback clicks the button synchronously on the control's thread
		// instead of posting the click and skipping ticks while a previous click is pending.
		// 
		private bool priorityScrolling;

		private int autoFireInterval = 250;
		private bool fillScrollArrow = true;
		private bool autoScrollEnabled = true;
		private int initialAutoRepeatDelay = 250;

		#endregion // Private Members

		#region AutoScrollEnabled

		/// <summary>
		/// If true (the default setting), then auto-scrolling will occur after holding the button down for a certain period of 
		/// time -- and holding the button down for a longer period of time (as with the arrow keys on a keyboard)
		/// will result in the auto-scroll speeding up. Auto-scroll is possible with either the scroll arrow key (from the mouse) or
		/// the up and down arrows on the keyboard.
		/// </summary>
		public bool AutoScrollEnabled
		{
			get { return this.autoScrollEnabled; }
			set
			{
				if ( this.autoScrollEnabled == value )
					return;

				this.autoScrollEnabled = value;
			}
		}

		#endregion //AutoScrollEnabled

		#region DrawFilledScrollArrow

		/// <summary>
		/// Specifies whether the scroll arrow is drawn filled. Defaults to true.
		/// </summary>
		public virtual bool DrawFilledScrollArrow
		{
			get
			{
				return this.fillScrollArrow;
			}
			set
			{
				if (this.fillScrollArrow == value)
					return;

				this.fillScrollArrow = value;

				// Invalidate when new value set
				if (!this.IsDrawing)
					this.Invalidate();
			}
		}

		#endregion //DrawFilledScrollArrow

		#region constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">The UIElement that will serve as this element's parent.</param>
		/// <param name="scrollButtonType">The type of scroll button.</param>
		public ScrollButtonUIElement(UIElement parent, ScrollButton scrollButtonType) : base(parent)
		{
			this.scrollButtonType = scrollButtonType;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">The UIElement that will serve as this element's parent.</param>
		/// <param name="scrollButtonType">The type of scroll button.</param>
		/// <param name="autoFireRepeatInterval">A repeat interval specifying how rapidly the scrolling repeats while the control is being clicked.</param>
		public ScrollButtonUIElement(UIElement parent, ScrollButton scrollButtonType, int autoFireRepeatInterval) : base(parent)
		{
			this.autoFireInterval = autoFireRepeatInterval;
			this.scrollButtonType = scrollButtonType;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">The UIElement that will serve as this element's parent.</param>
		/// <param name="scrollButtonType">The type of scroll button.</param>
		/// <param name="autoFireRepeatInterval">A repeat interval specifying how rapidly the scrolling repeats while the control is being clicked.</param>
		/// <param name="initialAutoRepeatDelay">A delay between mouse down and the initial auto-repeat fire interval.</param>
		public ScrollButtonUIElement(UIElement parent,
									ScrollButton scrollButtonType,
									int autoFireRepeatInterval,
									int initialAutoRepeatDelay)
										: base(parent)
		{
			this.Initialize(scrollButtonType, autoFireRepeatInterval, initialAutoRepeatDelay);
		}
		#endregion constructors

		#region Properties

			#region DrawsImageBackground

		/// <summary>
		/// Returns whether the element draws an image background. Always false.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected virtual bool DrawsImageBackground
		{
			get
			{
				return false;
			}
		}
		#endregion //DrawsImageBackground

		#endregion Properties


		#region PositionChildElements

		/// <summary>
		/// Used to position any child elements when the element's rectangle is changed
		/// </summary>
		protected override void PositionChildElements()
		{
		}

		#endregion PositionChildElements


		#region OnClick

		/// <summary>
		/// Called when the button is clicked.
		/// </summary>
		protected internal override void OnClick()
		{
			if ( this.leftButtonDown && this.Enabled)
				this.FireClickEvent();
			else if ( this.AutoScrollOnMouseEnter && ScrollButtonUIElement.IsTimerActive )
			{
				this.PerformClick( );
			}

			base.OnClick();
			if ( !this.Enabled )
				this.StopTimer();
		}

		#endregion //OnClick

		#region OnMouseDown

		/// <summary>
		/// Called when the user presses a mouse down key.
		/// </summary>
		/// <returns>True if the event should be canceled.</returns>
		/// <param name="e">Mouse event arguments.</param>
		/// <param name="adjustableArea">True if the point is in the adjustable area of the element.</param>
		/// <param name="captureMouseForElement">Indicates if mouse should be captured for the element. Can only be set.</param>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( this.AutoScrollOnMouseEnter )
				return false;

			bool retVal = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
			if ( e.Button != MouseButtons.Left || !retVal )
				return retVal;

			if (!this.CanClickButton)
				return retVal;

			if ( null != captureMouseForElement && this.AutoScrollEnabled )
			{
				this.OnClick();
				this.StartTimer();
			}
			return retVal;
		}

		#endregion //OnMouseDown

		#region OnMouseUp

		/// <summary>
		/// Called when the user releases a mouse down key.
		/// </summary>
		/// <returns>true if the event should be canceled</returns>
		/// <param name="e">The mouse event arguments.</param>
		protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			if ( !this.AutoScrollEnabled )
				return base.OnMouseUp( e );

			this.ResetButtonState();
			base.OnMouseUp( e );

			if ( !this.IsMouseOver || !this.AutoScrollOnMouseEnter )
				this.StopTimer( );

			return true;
		}

		#endregion //OnMouseUp

		#region DrawForeground

		/// <summary>
		/// Draws the arrow indicator.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams</param>
		/// <remarks>
		/// <para class="body">
		/// This method will draw the arrow indicator on a button based on it's button style and properties.</para>
		/// </remarks>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Rectangle rect = this.Rect;
			UIElementButtonStyle drawElementButtonStyle = this.ButtonStyle;

			if (drawElementButtonStyle == UIElementButtonStyle.WindowsXPCommandButton)
			{
				drawParams.DrawXPStyleArrowIndicator(this.scrollButtonType
												, this.ButtonState
												, rect);
			}
			else
			{
				drawParams.DrawArrowIndicator( this.scrollButtonType, rect, rect.Size,
					this.ButtonState, drawElementButtonStyle, this.ButtonType,
					this.BaseArrowSizeOnSystemSize, false, !this.DrawFilledScrollArrow );
			}
		}

		#endregion //DrawForeground

		#region DrawTheme
		/// <summary>
		/// Draws the element using the current windows XP theme
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams</param>
		/// <returns>True if the element was drawn using the theme.</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			return XPThemes.ScrollBar.DrawScrollButton(this.scrollButtonType, ref drawParams, this.Rect, drawParams.InvalidRect, this.ButtonState);
		}

		#endregion //DrawTheme

		#region BaseArrowSizeOnSystemSize

		/// <summary>
		/// Returns true if the element size should be based on the current system size for scroll arrows.
		/// </summary>
		protected virtual bool BaseArrowSizeOnSystemSize
		{
			get
			{
				return true;
			}
		}

		#endregion // BaseArrowSizeOnSystemSize

		#region CancelCaptureOnEscape

		/// <summary>
		/// Returns a value indicating whether capture should be released when the escape key is pressed.
		/// </summary>
		public override bool CancelCaptureOnEscape
		{
			get
			{
				return false;
			}
		}

		#endregion // CancelCaptureOnEscape

		#region OnCaptureAborted

		/// <summary>
		/// Called when mouse capture on an element is aborted. This can happen if the element is removed from the ui and also
		/// if the TerminateMouseCapture method is called on the ControlUIElement.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			this.StopTimer();
			base.OnCaptureAborted();
		}

		#endregion // OnCaptureAborted

		#region Timer Functions

		#region StartTimer

		private static System.Threading.Timer	systemTimer = null;
		private static object	TimerIdentification = null;
		private static IAsyncResult lastAsyncResult = null;
		private static object TimerSynchronization = new object( );

		/// <summary>
		/// Creates and starts the timer.
		/// </summary>
		private void StartTimer()
		{
			this.StopTimer();

			// Synchronize access to the timer stuff.
			// 
			Type lockObj = typeof( ScrollButtonUIElement );
			lock ( lockObj )
			{
				TimerIdentification = new object( ); 

				verifyMouseIsDownInTick = ! this.AutoScrollOnMouseEnter;
				systemTimer = new System.Threading.Timer( new TimerCallback( this.SystemTimerCallback ), 
											   TimerIdentification, this.initialAutoRepeatDelay, this.autoFireInterval );
			}
		}

			#endregion //StartTimer

			#region TimerClick

		private void TimerClick()
		{
			// Check to see if the timer is still active.
			//
			if ( IsTimerActive )
				this.OnClick();
		}

			#endregion //TimerClick

			#region SystemTimerCallback

		private void SystemTimerCallback( object state )
		{
			if ( verifyMouseIsDownInTick && 0 == ( MouseButtons.Left & Control.MouseButtons ) )
				return;

			// If the control or the form gets disposed then we need to stop the timer. Otherwise
			// it keeps firing the timer on the control that has been disposed already.
			//
			Control timerOwningControl = this.Control;
			if ( null == timerOwningControl || timerOwningControl.IsDisposed || timerOwningControl.Disposing )
			{
				this.StopTimer( false );
				return;
			}
			
			if ( this.priorityScrolling )
			{
				if ( state != TimerIdentification )
					return;

				if ( timerOwningControl.InvokeRequired )
					timerOwningControl.Invoke( new TimerCallback( this.SystemTimerCallback ), new object[]{ state } );
				else
					this.TimerClickHelper( );

				return;
			}

			// Only proceed if nobody else is inside this sync block.
			// 
			if ( !Monitor.TryEnter( TimerSynchronization ) )
				return;

			try
			{
				if ( state != TimerIdentification || ( null != lastAsyncResult && !lastAsyncResult.IsCompleted ) )
					return;
				
				if ( timerOwningControl.InvokeRequired )
					lastAsyncResult = timerOwningControl.BeginInvoke( new MethodInvoker( this.TimerClickHelper ) );
				else
					this.TimerClickHelper( );
			}
			finally
			{
				Monitor.Exit( TimerSynchronization );
			}
		}

		private void TimerClickHelper( )
		{
			try
			{
				// verify the owning control is still logically on top of the button.. 
				this.VerifyMouseOverButton( );

				if ( UIElementButtonState.MouseOver != ( this.ButtonState & UIElementButtonState.MouseOver ) )
					return;

				// If the left mouse button has been released while we still have capture,
				// reset the capture flags instead of clicking.
				// 
				if ( 0 == ( MouseButtons.Left & Control.MouseButtons ) && this.HasCapture )
				{
					this.ResetCaptureFlags( );
					return;
				}

				this.TimerClick( );
			}
			finally 
			{
				// clear the caching stuff..
				ScrollButtonUIElement.lastAsyncResult = null;
			}
		}

		#endregion //SystemTimerCallback

			#region StopTimer

		/// <summary>
		/// Stops the timer.
		/// </summary>
		private void StopTimer()
		{
			this.StopTimer( true );
		}

		private void StopTimer( bool terminateCapture )
		{
			// Synchronize access to the timer stuff.
			// 
			Type lockObj = typeof( ScrollButtonUIElement );
			lock ( lockObj )
			{
				if ( systemTimer == null )
					return;

				TimerIdentification = null;

				systemTimer.Dispose( );

				systemTimer = null;
			}

			// Release the mouse capture if this element holds it.
			//
			if ( ! terminateCapture )
				return;
			ControlUIElementBase ctrlElem = this.ControlElement;
			if ( null != ctrlElem && ctrlElem.ElementWithMouseCapture == this )
				ctrlElem.TerminateCapture( );
		}

			#endregion //StopTimer

			#region IsTimerActive

		private static bool IsTimerActive
		{
			get
			{
				return null != systemTimer;
			}
		}

			#endregion //IsTimerActive

			#region ResetScrollButtonDelay

		private void ResetScrollButtonDelay()
		{
			// Synchronize access to the timer stuff.
			// 
			Type lockObj = typeof( ScrollButtonUIElement );
			lock ( lockObj )
			{
				if ( systemTimer != null )
				{
					systemTimer.Change( this.initialAutoRepeatDelay, autoFireInterval );
				}
			}
		}

			#endregion //ResetScrollButtonDelay

			#region InitialAutoRepeatDelay

		/// <summary>
		/// Gets/Sets the interval, in milliseconds, between repeated scrolls while the button is held.
		/// </summary>
		public int AutoRepeatDelay
		{
			get
			{
				return this.autoFireInterval;
			}
			set
			{
				if ( this.autoFireInterval == value )
					return;

				this.autoFireInterval = value;
				this.ResetScrollButtonDelay();
			}
		}

			#endregion //InitialAutoRepeatDelay

		#region PriorityScrolling
		/// <summary>
		/// Specifies whether to do priority scrolling or fair scrolling. Default is false.<br />
		/// With fair scrolling, the scroll commands are posted to the control's thread and a
		/// timer tick is skipped while a previously posted scroll command is still pending,
		/// which keeps the application reasonably responsive when there are lengthy
		/// operations going on. With priority scrolling, every timer tick fires the scroll
		/// command synchronously on the control's thread.
		/// </summary>
		public bool PriorityScrolling
		{
			get
			{
				return this.priorityScrolling;
			}
			set
			{
				this.priorityScrolling = value;
			}
		}
		#endregion // PriorityScrolling
		
		#region InitialAutoRepeatDelay

		/// <summary>
		/// Gets/Sets the delay, in milliseconds, between mouse down and the first auto-repeat.
		/// </summary>
		public int InitialAutoRepeatDelay
		{
			get
			{
				return this.initialAutoRepeatDelay;
			}
			set
			{
				this.initialAutoRepeatDelay = value;
			}
		}

		#endregion //InitialAutoRepeatDelay

		#region ScrollButtonType

		/// <summary>
		///  Gets/Sets the type of scroll button.
		/// </summary>
		public ScrollButton ScrollButtonType
		{
			get
			{
				return this.scrollButtonType;
			}

			set
			{
				this.scrollButtonType = value;
			}
		}	

		#endregion //ScrollButtonType

		#region Initialize
		/// <summary>
		/// Initializes the ScrollButtonUIElement.
		/// </summary>
		/// <param name="scrollButtonType">The type of scroll button.</param>
		/// <param name="autoFireRepeatInterval">A repeat interval specifying how rapidly the scrolling repeats while the control is being clicked.</param>
		/// <param name="initialAutoRepeatDelay">A delay between mouse down and the initial auto-repeat fire interval.</param>
		public void Initialize(ScrollButton scrollButtonType,
			int autoFireRepeatInterval,
			int initialAutoRepeatDelay)
		{
			this.autoFireInterval = autoFireRepeatInterval;
			this.scrollButtonType = scrollButtonType;
			this.initialAutoRepeatDelay = initialAutoRepeatDelay;
		}
		#endregion //Initialize

		#endregion Timer Functions

		#region OnDoubleClick

		/// <summary>
		/// Called when the user double clicks on the element (usually with the left mouse button).
		/// </summary>
		/// <param name="adjustableArea">True if the point is in the adjustable area.</param>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			if ( this.AutoScrollEnabled && this.leftButtonDown )
				return;

			base.OnDoubleClick( adjustableArea );
		}

		#endregion // OnDoubleClick

		#region AutoScrollOnMouseEnter

		// An overridable property that derived classes can override to specify whether
		// the scrolling needs to start when the mouse enters the button instead of having
		// to be pressed on the button.
		// 
		/// <summary>
		/// Returns a boolean value indicating whether auto-scrolling should be performed when
		/// the mouse moves over the element. The default value is false.
		/// </summary>
		protected virtual bool AutoScrollOnMouseEnter
		{
			get
			{
				return false;
			}
		}

		#endregion // AutoScrollOnMouseEnter

		#region OnMouseEnter

		// Overrode OnMouseEnter and OnMouseLeave to start and stop the timer, if AutoScrollOnMouseEnter
		// returns true.
		// 
		/// <summary>
		/// Called when the mouse enters the element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			base.OnMouseEnter( );

			if ( this.AutoScrollOnMouseEnter )
				this.StartTimer( );
		}

		#endregion // OnMouseEnter

		#region OnMouseLeave

		// Overrode OnMouseEnter and OnMouseLeave to start and stop the timer, if AutoScrollOnMouseEnter
		// returns true.
		// 
		/// <summary>
		/// Called when the user moves the mouse away from the element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			if ( this.AutoScrollOnMouseEnter )
				this.StopTimer( );

			base.OnMouseLeave( );
		}

		#endregion // OnMouseLeave
	}
}
