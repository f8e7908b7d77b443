using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms.Design;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// An abstract class used as the root of the UIElement heirarchy whose
	/// properties and functionality are based on a control.
	/// </summary>
	/// <seealso cref="UIElement"/>
	/// <seealso cref="ChildControlUIElement"/>
	/// <seealso cref="EmbeddableUIElementBase"/>
	public abstract class ControlUIElementBase : UIElement
	{
		[ThreadStatic]
		private static ControlUIElementBase controlElementWithCapture = null;

		private Control control;
		private IUltraControl ultraControl;

		private ISelectionStrategy strategyWithCapture;
		private UIElement elementWithCapture;
        private UIElement lastElementWithFocus;
		private UIElement lastElementEntered;
		private WeakReference lastElementThatWantedHover;
		private Cursor captureCursor;
		private bool elementsChanged;
		private bool clickPending;			// true if the last click would cause a click to be fired after capture is released
		private bool ignoreNextClick;		// true if we should ignore the next click event since the element processed a mouse up and returned true

		private bool eventsHooked;

		private bool mouseHoverFired;
		private bool mouseHoverReceived;
		private bool mouseLeft;
		private Point mouseDownPt;			// Only used when a UIElement has 'selectdrag' effects 

		private const int ToolTipHideDelay = 200;

		// Interval of the timer that drives element transitions.
		internal const int TransitionInterval = 50;

		private static readonly Point UnsetPoint = new Point( int.MinValue, int.MinValue );

		private static readonly Point MousePositionNotStored = new Point( int.MinValue, int.MinValue );
		private Point currentMousePosition = MousePositionNotStored;

		private Point lastMouseMovePoint = UnsetPoint;
		private bool inMouseMove;

		private bool inElementEntered;
		private bool lastMouseDownInAdjustableArea;

		private WeakReference lastMouseDownFiredOnElement;

		[ThreadStatic]
		private static UIElement lastToolTipElement = null;
		[ThreadStatic]
		private static IUltraControl lastToolTipUltraControl = null;
		[ThreadStatic]
		private static System.Windows.Forms.Timer toolTipHideTimer = null;
		[ThreadStatic]
		private static ToolTip toolTip = null;

		private System.Windows.Forms.Timer hoverTimer;
		private int mouseHoverDelay = -1;

		// State cache for the enabled state of the control while drawing.
		private int cachedControlEnabled = -1;

		private IInkProvider inkProvider;
		private int inkProviderListVersion = -1;

		// Number of outstanding SuspendSyncMouseEnter calls.
		private int syncMouseEnterSuspendedCount = 0; 

		private MouseEventManager mouseEventMgr;

		private Dictionary<UIElement, TransitionInfo> transitionTable;
		private bool isInvalidatingForTransition;

		private System.Windows.Forms.Timer transitionTimer;

		// Since processing mouse leaves can trigger messages which try to enter an element again,
		// store a reference to the element that we tried to enter while processing.
		private UIElement tempElementEntered;
		private UIElement tempElementPreviouslyEntered;

		private ProcessEvent eventsToProcess;

		private int drawingVersion;
		private int verifyChildElementsVersion;

		protected ControlUIElementBase( Control control, IUltraControl ultraControl )
			: this( control, ultraControl, true )
		{
		}

		protected ControlUIElementBase( Control control, IUltraControl ultraControl, bool hookEvents )
			: base( null )
		{
			this.Initialize( control, ultraControl, hookEvents ? ProcessEvent.All : ProcessEvent.None );
		}

		protected ControlUIElementBase( Control control, IUltraControl ultraControl, ProcessEvent eventsToProcess )
			: base( null )
		{
			this.Initialize( control, ultraControl, eventsToProcess );
		}

		#region AccessibilityInstance

		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				if ( null != this.control && !this.control.IsDisposed )
					return this.control.AccessibilityObject;

				return null;
			}
		} 
		#endregion //AccessibilityInstance

		#region Control

		/// <summary>
		/// Returns the <see cref="System.Windows.Forms.Control"/> that serves as the base of the control heirarchy.
		/// </summary>
		public override Control Control
		{
			get { return this.control; }
		}

		#endregion // Control

		#region CaptureMouseForElement

		/// <summary>
		/// Captures the mouse for an element.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the method returns, the mouse would have been captured and the 
		/// <see cref="ElementWithMouseCapture"/> property will be set. Until the mouse capture is 
		/// released, the control element will direct all mouse messages to the specified element.</p>
		/// </remarks>
		/// <param name="element">Specify a non-null <see cref="UIElement"/> object whose ControlElement property is the same as this <see cref="ControlUIElementBase"/> object on which this method is called.</param>
		/// <seealso cref="ElementWithMouseCapture"/>
		/// <seealso cref="TerminateCapture()"/>
		/// <seealso cref="OnCaptureAborted"/>
		public void CaptureMouseForElement( UIElement element )
		{
			if (element == null)
				throw new ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_16"));

			if (element.ControlElement != this)
				throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_176") );

			this.VerifyCapture();

			if ( controlElementWithCapture == this &&
				this.elementWithCapture == element )
				return;

			this.TerminateCapture();

			Utilities.SetControlCapture( this.control, true );

			this.elementWithCapture = element;
			controlElementWithCapture = this;
			this.captureCursor = element.Cursor;
		}

		#endregion //CaptureMouseForElement

		/// <summary>
		/// Indicates the current cursor of the control.
		/// </summary>
		public override Cursor Cursor
		{
			get 
			{
				// Return the UIElement's cursor not the control's if it's set.
				//
				Cursor uiElementCursor = base.Cursor;
				
				if ( null != uiElementCursor )
					return uiElementCursor;

				return this.ultraControl.DefaultCursor;
			}
		}

		#region ControlElementWithMouseCapture

		/// <summary>
		/// Returns the <see cref="ControlUIElementBase"/> object whose <see cref="ElementWithMouseCapture"/> is the <see cref="UIElement"/> with the current mouse capture. If no element currently has the mouse captured, then this returns null
		/// </summary>
		/// <seealso cref="ControlUIElementBase"/>
		/// <seealso cref="ControlUIElementBase.ElementWithMouseCapture"/>
		public static ControlUIElementBase ControlElementWithMouseCapture
		{
			get
			{
				return controlElementWithCapture;
			}
		}

		#endregion // ControlElementWithMouseCapture

		#region ComponentRole

		/// <summary>
		/// Returns the component role of the associated control.
		/// </summary>
		public Infragistics.Win.AppStyling.ComponentRole ComponentRole
		{
			get { return this.ultraControl.ComponentRole; }
		}

		#endregion //ComponentRole

		#region ElementWithMouseCapture

		/// <summary>
		/// Returns the element that currently has the mouse captured or null if no element has the mouse captured.
		/// </summary>
		public UIElement ElementWithMouseCapture
		{
			get
			{
				this.VerifyCapture();
				return this.elementWithCapture;
			}
		}

		#endregion // ElementWithMouseCapture

		#region Context

		/// <summary>
		/// Returns the context object of a specified type associated with the element.
		/// </summary>
		/// <param name="type">The type of the context object to return.  If null,
		/// the primary context is returned.</param>
		/// <param name="checkParentElementContexts">True to look at the elements ancestors if the
		/// context can't be found on the element itself.</param>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if( null != this.control )
			{
				// If no context was specified or this is the context, return it.
				//
				if ( null == type || UIElement.IsContextOfType( this.control, type ) )
					return this.control;
			}

			object result = base.GetContext( type, checkParentElementContexts );

			if ( null != result )
				return result;

			if( null != this.ultraControl && UIElement.IsContextOfType( this.ultraControl, type ) )
				return this.ultraControl;

			return null;
		}

		#endregion // Context

		#region ControlUIElementBase

        #region AdjustMousePosition

        /// <summary>
        /// Derived classes can override in order to adjust the mouse position. For instance,
        /// the scrollable area, header area, etc... adjust the mouse position based on the 
        /// scroll or their respective locations.
        /// </summary>
        /// <param name="clientPt">Client control mouse position</param>
        protected virtual Point AdjustMousePosition( Point clientPt )
        {
            return clientPt;
        }
        #endregion //AdjustMousePosition	
    
		#region CaptureNewImage

		private Bitmap CaptureNewImage(UIElement element, AlphaBlendMode alphaMode)
		{
			Rectangle rect = element.Rect;

			Bitmap bitmap = new Bitmap(rect.Width, rect.Height);			
			Graphics graphics = Graphics.FromImage(bitmap);
			
			try
			{
				GraphicsTransform.TranslateGraphics(graphics, -rect.X, -rect.Y);
                bool preventAlphaBlendGraphics = false;
                ISupportGlass glassControl = this.Control as ISupportGlass;
                if (null != glassControl)
                    preventAlphaBlendGraphics = glassControl.HasTransparentRegion;
                base.Draw(graphics, rect, false, alphaMode, false, preventAlphaBlendGraphics);
			}
			finally
			{
				if (null != graphics)
					graphics.Dispose();
			}

			return bitmap;
		}

        internal static Bitmap CaptureOldImage(UIElement element)
        {
            Control ctl = element.Control;
            Rectangle rect = element.Rect;
            Bitmap bitmap = new Bitmap(rect.Width, rect.Height);
            
            // A form can have a transparent region. When this occurs and we try to ask the control for its 
            // image, the region is really captured as white. So, we need to grab the 
            // bits from the screen.
            // 
            if (ctl is ISupportGlass && ((ISupportGlass)ctl).HasTransparentRegion)
            {
                using (Graphics bitmapGraphics = Graphics.FromImage(bitmap))
                {
                    bitmapGraphics.CopyFromScreen(ctl.PointToScreen(rect.Location), Point.Empty, rect.Size);
                }
            }
            else
            {
                using (Graphics controlGraphics = ctl.CreateGraphics())
                {
                    using (Graphics bitmapGraphics = Graphics.FromImage(bitmap))
                    {
                        Utilities.CopyGraphics(bitmapGraphics, Point.Empty, controlGraphics, rect);
                    }
                }
            }
            return bitmap;
        }
        #endregion //CaptureNewImage

        #region CheckMouseHoverStatus

        private void CheckMouseHoverStatus( UIElement element )
		{
			// Only check the hover state if there is one for the control. in 
			// nearly all cases the hovering wouldn't be used but this method
			// can get called on every mouse move.
			//
			if ( !this.mouseHoverReceived )
				return;

			// If the mouse didn't actually move, there is no need to restart the timer.
			// 
			if ( this.inMouseMove && this.CurrentMousePosition == this.lastMouseMovePoint )
				return;

			if ( null == element )
			{
				this.StopHoverTimer();
				this.lastElementThatWantedHover = null;
				this.mouseHoverFired = false;
				return;
			}

			UIElement elementToReceiveHover = element.ElementToReceiveMouseHover;

			// if there is no element for hovering, stop the timer
			// so we don't send the hover message to the control
			if ( null == elementToReceiveHover )
			{
				this.StopHoverTimer();
				this.lastElementThatWantedHover = null;
				this.mouseHoverFired = false;
				return;
			}

			// if the element has changed, restart the timer
			if ( this.LastElementThatWantedHover != elementToReceiveHover )
			{
				this.mouseHoverFired = false;

				// remember the element and start the timer
				this.LastElementThatWantedHover = elementToReceiveHover;
				this.StartHoverTimer();
			}
			else
			{
				// We need to restart the timer so we get new mouse hover 
				// notifications whenever you move the mouse on the same
				// element after the delay has passed.
				//
				this.RestartHoverTimer();
			}
		}

		#endregion // CheckMouseHoverStatus

		#region ElementEntered

		private void ElementEntered( UIElement element )
		{
			this.ElementEntered( element, false );
		}

		private void ElementEntered( UIElement element, bool triggerMouseLeavesOnly )
		{
			this.CheckMouseHoverStatus( element );

			if ( element == this.lastElementEntered )
				return;

			// Don't recursively attempt to enter the same element.
			//
			if ( null != this.tempElementPreviouslyEntered &&
				this.tempElementPreviouslyEntered == element )
				return;

			this.tempElementEntered = element;

			if ( this.inElementEntered )
				return;

			try
			{
				this.inElementEntered = true;

				UIElement ancestor = UIElement.GetCommonAncestor( element, this.lastElementEntered );

				while ( null != this.lastElementEntered && this.lastElementEntered != ancestor )
				{
					this.lastElementEntered.OnMouseLeave();

					if ( this.lastElementEntered.ToolTipItem != null )
						ControlUIElementBase.MouseLeaveToolTipElement( this.UltraControl, this.lastElementEntered );

					// Fire event on the IProvideUIElementEvents interface
					this.ultraControl.FireMouseLeaveElement( new UIElementEventArgs( this.lastElementEntered ) );

					if ( null != this.lastElementEntered )
						this.lastElementEntered = this.lastElementEntered.Parent;
				}

				// Skip the entering if we are just processing the mouse leaves.
				//
				if ( triggerMouseLeavesOnly )
					return;

				this.lastElementEntered = element;

				if ( null != element )
				{
					Stack<UIElement> elementsToMouseEnter = new Stack<UIElement>();

					while ( ancestor != element )
					{
						elementsToMouseEnter.Push( element );
						element = element.Parent;
					}

					while ( elementsToMouseEnter.Count > 0 )
					{
						element = elementsToMouseEnter.Pop();

						element.OnMouseEnter();

						// Fire event on the IProvideUIElementEvents interface
						this.ultraControl.FireMouseEnterElement( new UIElementEventArgs( element ) );
					}

					UIElement toolTipAncestor = ControlUIElementBase.GetAncestorWithToolTipItem( element );

					if ( toolTipAncestor != null )
						ControlUIElementBase.MouseEnterToolTipElement( this, this.ultraControl, toolTipAncestor );
				}
			}
			finally
			{
				this.inElementEntered = false;
			}

			// if the element entered changed while we were triggering mouse leaves and mouse enters
			// sync again so we don't end up with a stale element entered.
			//
			if ( this.tempElementEntered != element )
			{
				this.tempElementEntered = null;
				UIElement tempSavedElement = this.tempElementPreviouslyEntered;

				try
				{
					if ( null == this.tempElementPreviouslyEntered )
						this.tempElementPreviouslyEntered = element;

					this.SyncMouseEntered();
				}
				finally
				{
					this.tempElementPreviouslyEntered = tempSavedElement;
				}
			}
			else
				this.tempElementEntered = null;
		}
		#endregion // ElementEntered

	#region IUltraControl

		/// <summary>
		/// Returns reference to the control element's UltraControl.
		/// </summary>
		public IUltraControl UltraControl
		{
			get { return this.ultraControl; }
		}
		#endregion // IUltraControl

		#region LastElementEntered

		/// <summary>
		/// Returns the element that the mouse was last entered or null if no element contains the mouse.
		/// </summary>
		public UIElement LastElementEntered
		{
			get { return this.lastElementEntered; }
		}

		#endregion LastElementEntered

		#region LastElementWithFocus

		internal UIElement LastElementWithFocus
		{
			get { return this.lastElementWithFocus; }
			set { this.lastElementWithFocus = value; }
		}

		#endregion // LastElementWithFocus

		#region EventsToProcess

		internal ProcessEvent EventsToProcess
		{
			get { return this.eventsToProcess; }
		}

		#endregion // EventsToProcess

		#region PrintColorMode

		/// <summary>
		/// Returns the color mode used when printing.
		/// </summary>
		public virtual ColorRenderMode PrintColorMode
		{
			get { return ColorRenderMode.Color; }
		}

		#endregion // PrintColorMode

		#region IsPrint

		/// <summary>
		/// Indicates whether this element is used for printing.
		/// </summary>
		public virtual bool IsPrint
		{
			get { return false; }
		}

		#endregion // IsPrint

		#region KeyActionMappings

		/// <summary>
		/// Returns the key action mappings used to process key downs. Returns null by default.
		/// </summary>
		protected virtual KeyActionMappingsBase KeyActionMappings
		{
			get { return null; }
		}

		#endregion // KeyActionMappings

		#region OnFontChanged

		/// <summary>
		/// Called when the font of the control has changed.
		/// </summary>
		protected virtual void OnFontChanged()
		{
			this.DirtyChildElements( true );
		}

		#endregion // OnFontChanged

		#region OnPreMouseDown

		/// <summary>
		/// Called before a mouse down is processed.
		/// </summary>
		/// <param name="msgInfo">Information about the mouse message.</param>
		/// <returns>True to prevent further processing of the mouse down.</returns>
		protected virtual bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
			return false;
		}

		#endregion // OnPreMouseDown

		#region ContainsVisibleControls

		private bool ContainsVisibleControls
		{
			get
			{
				if ( null != this.control && this.control.Visible && this.control.HasChildren )
				{
					foreach ( Control child in this.control.Controls )
					{
						if ( child.Visible )
							return true;
					}
				}

				return false;
			}
		}

		#endregion // ContainsVisibleControls

		#region CurrentMousePosition

		/// <summary>
		/// Returns the current mouse position in client coordinates adjusted by <see cref="AdjustMousePosition"/>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Point CurrentMousePosition
		{
			get
			{
				if ( this.Control == null || this.Control.IsDisposed || !this.Control.IsHandleCreated )
					return MousePositionNotStored;

				Point pt = this.currentMousePosition != MousePositionNotStored
					? this.currentMousePosition
					: this.Control.PointToClient( System.Windows.Forms.Control.MousePosition );

				return this.AdjustMousePosition( pt );
			}
		}

		#endregion // CurrentMousePosition

		#region IsDesignMode

		private bool IsDesignMode
		{
			get
			{
				ISite site = this.control == null ? null : this.control.Site;

				return site != null && site.DesignMode;
			}
		}

		#endregion // IsDesignMode

		#region LastElementThatWantedHover

		private UIElement LastElementThatWantedHover
		{
			get
			{
				return Utilities.GetWeakReferenceTarget( this.lastElementThatWantedHover ) as UIElement;
			}
			set
			{
				if ( null != value )
				{
					lastElementThatWantedHover = new WeakReference( value );
					return;
				}

				lastElementThatWantedHover = null;
			}
		}
		#endregion // LastElementThatWantedHover

		#region LastMouseDownFiredOnElement

		private UIElement LastMouseDownFiredOnElement
		{
			get
			{
				return Utilities.GetWeakReferenceTarget( this.lastMouseDownFiredOnElement ) as UIElement;
			}
			set
			{
				if ( value != null )
					this.lastMouseDownFiredOnElement = new WeakReference( value );
				else
					this.lastMouseDownFiredOnElement = null;
			}
		}
		#endregion //LastMouseDownFiredOnElement	

		#region MouseCaptured

		private bool MouseCaptured
		{
			get { return null != this.elementWithCapture || null != this.strategyWithCapture; }
		}

		#endregion // MouseCaptured

		#region GetInkProvider

		/// <summary>
		/// Returns the ink provider for the control or null if none is available.
		/// </summary>
		public IInkProvider GetInkProvider()
		{
			if ( this.inkProviderListVersion != InkProviderManager.InkProviderListVersion )
			{
				this.inkProvider = InkProviderManager.GetInkProvider( this.Control );
				this.inkProviderListVersion = InkProviderManager.InkProviderListVersion;
			}

			return this.inkProvider;
		}

		#endregion // GetInkProvider

		#region TerminateCapture

		/// <summary>
		/// Terminates the current mouse capture, if any.
		/// </summary>
		public void TerminateCapture()
		{
			if ( !this.MouseCaptured )
				return;

			this.TerminateCapture( true );
		}

		#endregion // TerminateCapture

		#region ValidateLastElementEntered

		/// <summary>
		/// Verifies that the last element entered is still part of the element tree and resyncs the mouse entered state if not.
		/// </summary>
		public void ValidateLastElementEntered()
		{
			if ( !this.Disposed && null != this.lastElementEntered )
			{
				bool isValid = true;

				for ( UIElement element = this.lastElementEntered; element.Parent != null; element = element.Parent )
				{
					if ( !element.Parent.ChildElements.Contains( element ) )
					{
						isValid = false;
						break;
					}
				}

				if ( !isValid )
					this.SyncMouseEntered( false, UIElementInputType.MouseEnterLeave, true );
			}
		}

		#endregion // ValidateLastElementEntered

		#region GetGlyphInfo

		/// <summary>
		/// Returns the glyph info of the specified type. Returns false by default.
		/// </summary>
		protected internal virtual bool GetGlyphInfo( GlyphType glyphType, out GlyphInfoBase glyphInfo )
		{
			glyphInfo = null;
			return false;
		}

		#endregion // GetGlyphInfo

		#region RefreshLastElementEntered

		/// <summary>
		/// Resyncs the element that the mouse is over.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void RefreshLastElementEntered()
		{
			this.SyncMouseEntered( false, UIElementInputType.MouseEnterLeave, true );
		}

		#endregion // RefreshLastElementEntered
    
		#region OnCaptureAborted

		/// <summary>
		/// Indicates that capture was terminated.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called on a <see cref="TerminateCapture()"/>.</p>
		/// </remarks>
		protected internal override void OnCaptureAborted()
		{
		}
		#endregion //OnCaptureAborted	
    
		#region OnGotFocus

		private void OnGotFocus( Object sender, EventArgs e )
		{
			this.OnGotFocus();
		}

		/// <summary>
		/// Called when the control gots the focus.
		/// </summary>
		protected virtual void OnGotFocus()
		{
            // invalidate the last element that had focus so it can render its focus state
            if (null != this.lastElementWithFocus)
                this.lastElementWithFocus.Invalidate();
        }

        #endregion //OnGotFocus

        #region OnInkProviderRegistrationChanged

        /// <summary>
        /// Called when an ink provider is registered or unregistered.
        /// </summary>
        /// <param name='inkProvider'>The new ink provider or null if no ink provider is available</param>
        /// <param name='inkProviderListVersion'>The version inidicator of the provider list</param>
        protected internal virtual void OnInkProviderRegistrationChanged(IInkProvider inkProvider, int inkProviderListVersion)
        {
            this.inkProvider = inkProvider;
            this.inkProviderListVersion = inkProviderListVersion;

            this.DirtyChildElements(true);
        }
        #endregion //OnInkProviderRegistrationChanged	
    
		#region OnInkProviderStateChange

		/// <summary>
		/// Called by an ink provider to notify the control that some state it cares about has changed.
		/// </summary>
		/// <param name="invalidate">Indicates whether the relevant portions of the control should be invalidated</param>
		protected internal virtual void OnInkProviderStateChange(bool invalidate)
		{
			this.DirtyChildElements(invalidate);
		}
		#endregion //OnInkProviderStateChange	
    
		#region OnLostFocus

		private void OnLostFocus( Object sender, EventArgs e )
		{
			this.OnLostFocus();
		}

		/// <summary>
		/// Called when the control looses focus.
		/// </summary>
		protected virtual void OnLostFocus()
		{
            // invalidate the last element that had focus so it can render its focus state
            if (null != this.lastElementWithFocus)
                this.lastElementWithFocus.Invalidate();

            //  If an element was in a mode where it was capturing the mouse,
            //  then we need to terminate it or else the control will stay
            //  in that mode.
            if (this.MouseCaptured)
                this.TerminateCapture(true);
        }
		#endregion // OnLostFocus

		#region SyncMouseEnter suspension

		/// <summary>
		/// Suspends the synchronization of the element the mouse is over.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SuspendSyncMouseEnter()
		{
			this.syncMouseEnterSuspendedCount++;
		}

		/// <summary>
		/// Resumes the synchronization of the element the mouse is over.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResumeSyncMouseEnter()
		{
			this.ResumeSyncMouseEnter( true );
		}

		private void ResumeSyncMouseEnter( bool syncOnResume )
		{
			if ( this.syncMouseEnterSuspendedCount > 0 )
			{
				this.syncMouseEnterSuspendedCount--;

				if ( this.syncMouseEnterSuspendedCount == 0 && syncOnResume )
					this.SyncMouseEntered();
			}
		}

		/// <summary>
		/// Indicates whether the synchronization of the element the mouse is over is suspended.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsSyncMouseEnterSuspended
		{
			get { return this.syncMouseEnterSuspendedCount > 0; }
		}

		#endregion // SyncMouseEnter suspension

		#region TextRenderingMode

		internal TextRenderingMode TextRenderingMode
		{
			get
			{
				if ( this.ultraControl is UltraControlBase )
					return ((UltraControlBase)this.ultraControl).TextRenderingMode;

				if ( this.ultraControl is UltraComponentControlManagerBase )
					return ((UltraComponentControlManagerBase)this.ultraControl).TextRenderingMode;

				return Infragistics.Win.TextRenderingMode.Default;
			}
		}

		#endregion // TextRenderingMode

		#region OnVerifyChildElementsComplete

		/// <summary>
		/// Called when the verification of the child elements is complete.
		/// </summary>
		protected virtual void OnVerifyChildElementsComplete( UIElement verifiedElement, bool recursive )
		{
		}

		#endregion // OnVerifyChildElementsComplete

		#region SupportsSelection

		/// <summary>
		/// Indicates whether a mouse down on the element should be passed on to the selection strategy.
		/// </summary>
		protected virtual bool SupportsSelection( UIElement element, MouseEventArgs mouseDownEventArgs )
		{
			return mouseDownEventArgs.Button == MouseButtons.Left;
		}

		#endregion // SupportsSelection
	
	#endregion // ControlUIElementBase

	#region UIElement

		#region CurrentCursor

		/// <summary>
		/// Indicates the current cursor relied upon the control modes.
		/// </summary>
		/// <remarks>
		/// <p class="body">For instance, while a modal resizing operation is in effect, the current cursor returned
		/// will be resize cursor.</p>
		/// </remarks>
		public virtual Cursor CurrentCursor
		{
			get
			{
				this.VerifyIfElementsChanged(true, false);

				if ( this.MouseCaptured )
				{
					if ( this.captureCursor != null )
						return this.captureCursor;
				}

				Control control = this.control;

				if (control == null || control.Created == false)
					return null;

				if ( control.IsDisposed )
					return null;

				Point point = this.CurrentMousePosition;

				Cursor resultCursor = null;

				UIElement elementAt = this.AdjustableElementFromPoint(point, UIElementInputType.Cursor);
				IUIElementCursorFilter filter = this.ultraControl.CursorFilter;

				if (elementAt != null)
				{
					resultCursor = elementAt.GetAdjustableCursor(point);

					if (filter != null)
						filter.BeforeSetCursor(elementAt, true, ref resultCursor);

					if ((Cursor)null != resultCursor)
						return resultCursor;
				}

				elementAt = this.ElementFromPoint(point, UIElementInputType.Cursor);

				if (elementAt != null)
				{
					resultCursor = elementAt.Cursor;

					if (filter != null)
						filter.BeforeSetCursor(elementAt, false, ref resultCursor);
				}

				return resultCursor;
			}
		}
		#endregion // CurrentCursor

		#region CurrentState

		/// <summary>
		/// Returns the current state of the element.
		/// </summary>
		protected virtual long CurrentState
		{
			get { return (long) 0;	}
		}
		#endregion // CurrentState

		#region DefaultToolTipDisplayStyle

		/// <summary>
		/// Indicates the default display style.
		/// </summary>
		protected virtual ToolTipDisplayStyle DefaultToolTipDisplayStyle
		{
			get 
			{
				return ToolTipDisplayStyle.Default; 
			}
		}
		#endregion // DefaultToolTipDisplayStyle

		#region Draw

		/// <summary>
		/// Draws the element its children
		/// </summary>
		/// <param name="graphics">Graphics in which to draw this element</param>
		/// <param name="invalidRectangle">The rectangle invalidated by the UIElement</param>
		/// <param name="doubleBuffer">If true, draws this element in an offscreen buffer instead of this elements graphics object. </param>
		/// <param name="alphaBlendMode">AlphaBlendMode to use when drawing the UIElement</param>
		public override void Draw( System.Drawing.Graphics graphics, System.Drawing.Rectangle invalidRectangle, bool doubleBuffer, AlphaBlendMode alphaBlendMode )
		{
			this.Draw(graphics, invalidRectangle, doubleBuffer, alphaBlendMode, Size.Empty);
		}

		/// <summary>
		/// Draws the element and its children using the specified size for the element.
		/// </summary>
		/// <param name="graphics">Graphics in which to draw this element</param>
		/// <param name="invalidRectangle">The rectangle invalidated by the UIElement</param>
		/// <param name="doubleBuffer">If true, draws this element in an offscreen buffer.</param>
		/// <param name="alphaBlendMode">AlphaBlendMode to use when drawing the UIElement</param>
		/// <param name="elementSize">The size of the element or Size.Empty to use the client size of the control.</param>
		public void Draw( System.Drawing.Graphics graphics, System.Drawing.Rectangle invalidRectangle, bool doubleBuffer, AlphaBlendMode alphaBlendMode, Size elementSize )
		{
			this.Draw(graphics, invalidRectangle, doubleBuffer, alphaBlendMode, elementSize, false);
		}
	
		internal void Draw( System.Drawing.Graphics graphics, System.Drawing.Rectangle invalidRectangle, bool doubleBuffer, AlphaBlendMode alphaBlendMode, Size elementSize, bool preventAlphaBlendGraphics)
		{
			// Support being able to draw a specific size and then returning the size 
			// back afterwards.
			//
			if ( Size.Empty != elementSize )
			{
				// set the element's size (but not location)
                this.Rect = new Rectangle(new Point(0, 0),
                                          elementSize);
			}
			else if ( null != this.control && this.control.ClientRectangle != this.rectValue )
                this.Rect = control.ClientRectangle;

			try
			{
				this.cachedControlEnabled = this.Control.Enabled ? 1 : 0;
				try
				{
                    //  Suspend the sync mouse enter while drawing in case something
                    //  we are drawing triggers a message to be processed. This way
                    //  we won't get a mouse enter call to the stale lastElementEntered.
                    this.SuspendSyncMouseEnter();
                        
                    base.Draw(graphics, invalidRectangle, doubleBuffer, alphaBlendMode, false, preventAlphaBlendGraphics);
                }
				finally
				{
                    this.ResumeSyncMouseEnter(false);
				}

				this.VerifyIfElementsChanged(false);
			}
			finally
			{
				this.cachedControlEnabled = -1;
			}	

			// Restore the extents
			//
            if (Size.Empty != elementSize && null != this.control && this.control.ClientRectangle != this.rectValue)
                this.Rect = control.ClientRectangle;
		}
		#endregion // Draw

		#region Enabled
       
		/// <summary>
		/// Indicates if the element should receive mouse and keyboard input and should be
		/// displayed in an enabled state.
		/// </summary>
		public override bool Enabled
		{
			get 
			{ 
				if( null != this.control )
				{
					// Use the cached state while drawing.
					//
					if (this.cachedControlEnabled == 1)
						return true;
		
					if (this.cachedControlEnabled == 0)
						return false;

					return this.control.Enabled;
				}

				return base.Enabled; 
			}

			set
			{
				if( null != this.control )
				{
					this.control.Enabled = value;
				}
			}
		}

		#endregion // Enabled

		#region InitAppearance

		/// <summary>
		/// Called from <see cref="UIElement.InitAppearanceHelper()"/> to let this element initialize its appearance.
		/// </summary>
		/// <param name="appearance">AppearanceData to initialize with values</param>
		/// <param name="requestedProps">AppearancePropFlags that specify appearance data needed</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( ( (AppearancePropFlags)0 != (requestedProps & AppearancePropFlags.BackColor ) ) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = this.Control.BackColor;
				requestedProps = requestedProps & ~(AppearancePropFlags.BackColor);
			}

			if ( ( (AppearancePropFlags)0 != (requestedProps & AppearancePropFlags.ForeColor ) ) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = this.Control.ForeColor;
				requestedProps = requestedProps & ~(AppearancePropFlags.ForeColor);
			}
		}
		#endregion // InitAppearance

		#region InternalSetElementsChanged

		/// <summary>
		/// This is called by <see cref="UIElement.DirtyChildElements(bool)"/> and is called to mark the child elements
		/// as dirty.
		/// </summary>
		protected override void InternalSetElementsChanged()
		{
			this.elementsChanged = true;		
		}
		#endregion // InternalSetElementsChanged

		#region IsAccessibleElement

		/// <summary>
		/// Indicates if the element is accessible for accessibility related operations.
		/// </summary>
		/// <remarks>
		/// <p class="body">The control element is always accessible.</p>
		/// </remarks>
		/// <seealso cref="UIElement.Visible"/>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}

		#endregion	// IsAccessibleElement

		#region OnDispose

		/// <summary>
		/// Called when <see cref="UIElement.Dispose()"/> and <see cref="UIElement.RemoveElement(UIElement,bool)"/> methods are called
		/// to allow for cleanup.
		/// </summary>
		protected override void OnDispose()
		{
            if ( null != this.mouseEventMgr )
                this.mouseEventMgr.Dispose();

			// Remove any event handlers from the control that the control element hooks up.
			//
			this.UnHookEvents();

			this.elementWithCapture = null;
			this.captureCursor = null;
			this.strategyWithCapture = null;

			if ( this == controlElementWithCapture )
				controlElementWithCapture = null;

			if ( null != this.hoverTimer )
			{
				this.hoverTimer.Tick -= new EventHandler( this.OnHoverTimer_Tick );
				this.hoverTimer.Dispose();
				this.hoverTimer = null;
			}

			this.StopTransitionTimer();

			base.OnDispose();
		}

		#endregion // OnDispose

		#region PerformKeyAction

		/// <summary>
		/// Performs an action code.
		/// </summary>
		/// <param name="actionCode">Action code to perform.</param>
		/// <param name="shiftKeyDown">Indicates whether the shift key is depressed.</param>
		/// <param name="ctlKeyDown">Indicates whether the ctrl key is depressed.</param>
		/// <returns>Returns true if the action was performed.</returns>
		/// <remarks>
		/// <p class="body">Note: this method does nothing and returns false in this
		/// implementation. Derived classes can override if they want to be notified
		/// on key actions.</p>
		/// </remarks>
		/// <seealso cref="KeyActionMappings"/>
		protected virtual bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			return false;
		}
		#endregion // PerformKeyAction

		#region SyncMouseEntered

		private void SyncMouseEntered()
		{
			this.SyncMouseEntered( false );
		}

		private void SyncMouseEntered( bool triggerMouseLeavesOnly )
		{
			this.SyncMouseEntered( triggerMouseLeavesOnly, UIElementInputType.MouseEnterLeave );
		}


		private void SyncMouseEntered( UIElementInputType inputType )
		{
			this.SyncMouseEntered( false, inputType );
		}


		private void SyncMouseEntered( bool triggerMouseLeavesOnly, UIElementInputType inputType )
		{
			this.SyncMouseEntered( triggerMouseLeavesOnly, inputType, false );
		}

		private void SyncMouseEntered( bool triggerMouseLeavesOnly, UIElementInputType inputType, bool ignoreLastElementEntered )
		{
            // If the sync mouse enter is suspended just return.
            if (this.IsSyncMouseEnterSuspended)
                return;

			if (null != this.control && !this.control.IsDisposed)
			{
				Point point;
				
				if ( this.control.Disposing || !this.control.Visible )
					point = new Point( int.MinValue, int.MinValue );
				else
					point = this.CurrentMousePosition;

				UIElement elementFromPoint;

				if (!this.control.Visible)
					elementFromPoint = null;
				else if (!this.control.Enabled)
					elementFromPoint = null;
				else if (mouseLeft && !this.IsDesignMode && !this.ContainsVisibleControls)
					elementFromPoint = null;
				// If the control has a region, check to see if this point is actually 
				// inside the region of the control
				else if (control.Region != null && !control.Region.IsVisible(point) )
					elementFromPoint = null;
				else if ( null != this.lastElementEntered && !ignoreLastElementEntered &&
					this.lastElementEntered.PointInElement( point ) && !this.lastElementEntered.Disposed )
				{
					// Start searching from the last element entered.
					//
					UIElement lastChild = this.lastElementEntered.ElementFromPoint( point, inputType );

					elementFromPoint = null != lastChild ? lastChild : this.ElementFromPoint( point, inputType );
				}
				else
					elementFromPoint = this.ElementFromPoint( point, inputType );

				this.ElementEntered( elementFromPoint, triggerMouseLeavesOnly );
			} // if
		}
		#endregion // SyncMouseEntered

		#region ElementsChanged

		/// <summary>
		/// Indicates whether the child elements have been marked as dirty.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ElementsChanged
		{
			get { return this.elementsChanged; }
		}

		#endregion // ElementsChanged

	#endregion // UIElement

	#region Private Methods

		#region BumpDrawingVersion

		internal int DrawingVersion
		{
			get { return this.drawingVersion; }
		}

		internal void BumpDrawingVersion()
		{
			if ( this.drawingVersion < int.MaxValue )
				this.drawingVersion++;
			else
				this.drawingVersion = int.MinValue;		
		}
		#endregion //BumpDrawingVersion

		#region BeginVerifyChildElements

		internal void BeginVerifyChildElements()
		{
			this.verifyChildElementsVersion++;
		}
		#endregion //BeginVerifyChildElements

		#region CheckCapture

		private void VerifyCapture()
		{
			if ( null != controlElementWithCapture && controlElementWithCapture != this )
			{
				// The control element of another control may not really have the
				// mouse captured anymore so let it verify its own state.
				//
				try
				{
					controlElementWithCapture.VerifyCapture();
				}
				catch ( Exception )
				{
					controlElementWithCapture = null;
				}
			}

			if ( this.MouseCaptured )
			{
				// check to see if the control has the mouse captured. If it doesn't terminate
				// all mouse captures ourselves
				//
				if ( null == this.control || !this.control.Capture )
					this.TerminateCapture( true );
			}
		}
		#endregion // CheckCapture

		#region EndVerifyChildElements

		internal void EndVerifyChildElements( UIElement verifiedElement, bool recursive )
		{
			this.verifyChildElementsVersion--;

			if ( this.verifyChildElementsVersion > 0 )
				return;

			this.OnVerifyChildElementsComplete( verifiedElement, recursive );	
		}
		#endregion // EndVerifyChildElements

		#region ElementTransitionCount

		internal int ElementTransitionCount
		{
			get { return this.transitionTable != null ? this.transitionTable.Count : 0; }
		}

		#endregion //ElementTransitionCount
	
		#region GetAncestorWithToolTipItem

		/// <summary>
		/// Searches up the element heirarchy for the closest element
		/// having a element tool tip item
		/// </summary>
		private static UIElement GetAncestorWithToolTipItem( UIElement element )
		{
			while ( element != null && element.ToolTipItem == null )
				element = element.Parent;

			return element;
		}
		#endregion //GetAncestorWithToolTipItem	
    
		#region GetKeyActionMappingsForKeyCode

		internal KeyActionMappingBase [] GetKeyActionMappingsForKeyCode( Keys keyCode, SpecialKeys specialKeys )
		{
			KeyActionMappingsBase actionMappings = this.KeyActionMappings;

			if ( null == actionMappings )
				return  null;	

			return actionMappings.GetActionMappings( keyCode, this.CurrentState, specialKeys  );
		}
		#endregion // GetKeyActionMappingsForKeyCode		

		#region ToolTipHideTimer

		private static System.Windows.Forms.Timer ToolTipHideTimer
		{
			get
			{
				if ( null == toolTipHideTimer )
				{
					toolTipHideTimer = Utilities.CreateTimer();
					toolTipHideTimer.Tick += new EventHandler( OnToolTipHideTimerTick );
				}

				return toolTipHideTimer;
			}
		}

		private static void OnToolTipHideTimerTick( object sender, EventArgs e )
		{
			HideToolTipImmediately();
		}

		#endregion // ToolTipHideTimer
	
		#region HideToolTip

		private static void HideToolTip()
		{
			// hide the tool tip but don't dispose of it since
			// this function is called from places where the
			// tool tip controls mouse processing
			if ( null != toolTip )
				toolTip.Hide();

			ToolTipHideTimer.Interval = ToolTipHideDelay;
			ToolTipHideTimer.Enabled = true;
		}
		#endregion // HideToolTip

		#region HideToolTipDelayed

		private static void HideToolTipDelayed( int autoPopDelay )
		{
			ToolTipHideTimer.Enabled = false;

			if ( autoPopDelay > 0 )
			{
				ToolTipHideTimer.Interval = autoPopDelay;
				ToolTipHideTimer.Enabled = true;
			}
		}
		#endregion // HideToolTipDelayed

		#region HideToolTipImmediately

		/// <summary>
		/// If a tool tip is currently displayed, hide it.
		/// </summary>
		private static void HideToolTipImmediately()
		{
			DisposeToolTipTimer( );

			DisposeToolTip( );

			ControlUIElementBase.lastToolTipElement = null;
			ControlUIElementBase.lastToolTipUltraControl = null;
		}
		#endregion // HideToolTipImmediately

		#region DisposeToolTip

		private static void DisposeToolTip()
		{
			if ( null != toolTip )
			{
				toolTip.Hide();
				toolTip.Dispose();
				toolTip = null;
			}
		}

		#endregion // DisposeToolTip

		#region DisposeToolTipTimer

		private static void DisposeToolTipTimer()
		{
			if ( null != toolTipHideTimer )
			{
				System.Windows.Forms.Timer timer = toolTipHideTimer;
				toolTipHideTimer = null;

				timer.Enabled = false;
				timer.Dispose();
			}
		}

		#endregion // DisposeToolTipTimer

		#region LastToolTipElement

		private static UIElement LastToolTipElement
		{
			get { return lastToolTipElement; }
		}

		#endregion // LastToolTipElement

		#region MouseEnterToolTipElement

		private static void MouseEnterToolTipElement( ControlUIElementBase controlElement, IUltraControl ultraControl, UIElement element )
		{
			if ( null == element || null == element.ToolTipItem )
				return;

			// only show on mouse enter if a tooltip is currently being displayed
			if ( ( null == toolTipHideTimer && ( null == toolTip || !toolTip.IsVisible ) ) ||
				lastToolTipElement == element )
				return;

			if ( lastToolTipUltraControl != ultraControl )
			{
				HideToolTipImmediately();
				return;
			}

			Point mousePosition = System.Windows.Forms.Control.MousePosition;
			ToolTipInfo defaultInfo = new ToolTipInfo( mousePosition );
			ToolTipInfo toolTipInfo = element.ToolTipItem.GetToolTipInfo( mousePosition, element, lastToolTipElement, defaultInfo );

			if ( !toolTipInfo.HasToolTip )
			{
				element = GetAncestorWithToolTipItem( element.Parent );

				if ( null != element )
					MouseEnterToolTipElement( controlElement, ultraControl, element );

				return;
			}

			DisposeToolTipTimer();

			if ( !toolTipInfo.DelayUntilMouseHover )
			{
				if ( null != controlElement )
				{
					bool display = controlElement.OnBeforeDisplayToolTip( ultraControl, element, ref toolTipInfo, ToolTipTrigger.MouseEnter );

					if ( !display || string.IsNullOrEmpty( toolTipInfo.ToolTipText ) )
						return;
				}

				ShowToolTip( ultraControl, element, toolTipInfo );
			}
		}

		#endregion // MouseEnterToolTipElement

		#region MouseLeaveToolTipElement

		private static void MouseLeaveToolTipElement( IUltraControl ultraControl, UIElement element )
		{
			if ( element == lastToolTipElement )
				HideToolTip();
		}

		#endregion // MouseLeaveToolTipElement

		#region MouseHoverToolTipElement

		private static void MouseHoverToolTipElement( ControlUIElementBase controlElement, IUltraControl ultraControl, UIElement element )
		{
			if ( element == LastToolTipElement )
				return;

			// don't show a tooltip for the element that has the mouse captured
			if ( null != ControlElementWithMouseCapture &&
				ControlElementWithMouseCapture.ElementWithMouseCapture == element )
				return;

			Point mousePosition = System.Windows.Forms.Control.MousePosition;
			ToolTipInfo defaultInfo = new ToolTipInfo( mousePosition );
			ToolTipInfo toolTipInfo = element.ToolTipItem.GetToolTipInfo( System.Windows.Forms.Control.MousePosition, element, lastToolTipElement, defaultInfo );

			if ( !toolTipInfo.HasToolTip )
			{
				element = GetAncestorWithToolTipItem( element.Parent );

				if ( null != element )
					MouseHoverToolTipElement( controlElement, ultraControl, element );

				return;
			}

			if ( null != controlElement )
			{
				bool display = controlElement.OnBeforeDisplayToolTip( ultraControl, element, ref toolTipInfo, ToolTipTrigger.MouseHover );

				if ( !display )
					return;
			}

			ShowToolTip( ultraControl, element, toolTipInfo );
		}

		#endregion // MouseHoverToolTipElement

		#region WillDisplayTooltipViaToolTipItem

		internal static bool WillDisplayTooltipViaToolTipItem( UIElement elem )
		{
			IToolTipItem toolTipItem = elem == null ? null : elem.ToolTipItem;

			if ( null != toolTipItem )
			{
				Point mousePosition = System.Windows.Forms.Control.MousePosition;
				ToolTipInfo defaultInfo = new ToolTipInfo( mousePosition );
				ToolTipInfo toolTipInfo = toolTipItem.GetToolTipInfo( mousePosition, elem, lastToolTipElement, defaultInfo );

				if ( toolTipInfo.HasToolTip )
					return true;
			}

			return false;
		}

		#endregion // WillDisplayTooltipViaToolTipItem

		#region OnBeforeDisplayToolTip

		/// <summary>
		/// Called before a tooltip is displayed for an element.
		/// </summary>
		/// <returns>False to prevent the tooltip from being displayed.</returns>
		protected virtual bool OnBeforeDisplayToolTip( IUltraControl ultraControl, UIElement element, ref ToolTipInfo toolTipInfo, ToolTipTrigger trigger )
		{
			return true;
		}

		#endregion // OnBeforeDisplayToolTip

		#region Initialize

		private void Initialize( Control control, IUltraControl ultraControl, ProcessEvent eventsToProcess )
		{
			if (ultraControl == null)
				throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_6") );

			if (control == null)
				throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_7") );

			this.eventsToProcess = eventsToProcess;
			this.ultraControl = ultraControl;
			this.control = control;

			this.elementWithCapture = null;
			this.lastElementEntered = null;
			this.lastElementThatWantedHover = null;
			this.captureCursor = null;
			this.strategyWithCapture = null;
			this.elementsChanged = false;
			this.ignoreNextClick = false;
			this.clickPending = false;

			if ( null != this.control )
			{
				this.eventsHooked = true;


				IControlElementEventProcessor eventProcessor = control as IControlElementEventProcessor;

				// if the provider is hooking the events itself then just add
				// our control element to its collection. NOTE: we do have to
				// hook the Disposed event though so we can remove the element
				// from the provider.
				if( null != eventProcessor )
				{
					if ( 0 != eventsToProcess )
						eventProcessor.ControlUIElements.Add( new WeakReference( this ) );
				}
				else
				{
					if ( ShouldHookEvent( ControlUIElementBase.ProcessEvent.MouseDown, eventsToProcess ) )
						this.control.MouseDown += new MouseEventHandler( this.ProcessMouseDown );

					if ( ShouldHookEvent( ControlUIElementBase.ProcessEvent.MouseMove, eventsToProcess ) )
						this.control.MouseMove += new MouseEventHandler( this.ProcessMouseMove );

					if ( ShouldHookEvent( ControlUIElementBase.ProcessEvent.MouseUp, eventsToProcess ) )
						this.control.MouseUp += new MouseEventHandler( this.ProcessMouseUp );

					if ( ShouldHookEvent( ControlUIElementBase.ProcessEvent.MouseHover, eventsToProcess ) )
						this.control.MouseHover += new EventHandler( this.ProcessMouseHover );

					if ( ShouldHookEvent( ControlUIElementBase.ProcessEvent.MouseEnter, eventsToProcess ) )
						this.control.MouseEnter += new EventHandler( this.ProcessMouseEnter );

					if ( ShouldHookEvent( ControlUIElementBase.ProcessEvent.MouseLeave, eventsToProcess ) )
						this.control.MouseLeave += new EventHandler( this.ProcessMouseLeave );

					if ( ShouldHookEvent( ControlUIElementBase.ProcessEvent.Resize, eventsToProcess ) )
						this.control.Resize += new EventHandler( this.ProcessResize );

					if ( ShouldHookEvent( ControlUIElementBase.ProcessEvent.GotFocus, eventsToProcess ) )
						this.control.GotFocus += new EventHandler( this.ProcessGotFocus );

					if ( ShouldHookEvent( ControlUIElementBase.ProcessEvent.LostFocus, eventsToProcess ) )
						this.control.LostFocus += new EventHandler( this.ProcessLostFocus );

					if ( ShouldHookEvent( ControlUIElementBase.ProcessEvent.Click, eventsToProcess ) )
						this.control.Click += new EventHandler( this.ProcessClick );

					if ( ShouldHookEvent( ControlUIElementBase.ProcessEvent.DoubleClick, eventsToProcess ) )
						this.control.DoubleClick += new EventHandler( this.ProcessDoubleClick );

					if ( ShouldHookEvent( ControlUIElementBase.ProcessEvent.FontChanged, eventsToProcess ) )
						this.control.FontChanged += new EventHandler( this.ProcessFontChanged );

					// Need the VisibleChanged event so we can check if the mouse
					// moved into any controls.
					if ( ShouldHookEvent( ControlUIElementBase.ProcessEvent.VisibleChanged, eventsToProcess ) )
						this.control.VisibleChanged += new EventHandler( this.ProcessVisibleChanged );

					if ( ShouldHookEvent( ControlUIElementBase.ProcessEvent.ParentChanged, eventsToProcess ) )
						this.control.ParentChanged += new EventHandler( this.ProcessParentChanged );

					if ( ShouldHookEvent( ControlUIElementBase.ProcessEvent.KeyDown, eventsToProcess ) )
						this.control.KeyDown += new KeyEventHandler( this.ProcessKeyDown );

				}

				if ( ShouldHookEvent( ControlUIElementBase.ProcessEvent.Disposed, eventsToProcess ) )
					this.control.Disposed += new EventHandler( this.ProcessDisposed );

				// The mouse event manager tracks the mouse over child controls.
				//
				if ( control.HasChildren )
					this.mouseEventMgr = new MouseEventManager( this );
			
				if ( null == this.mouseEventMgr )
					this.control.ControlAdded += new ControlEventHandler( this.ProcessControlAdded );

				this.control.Invalidated += new InvalidateEventHandler( ProcessInvalidated );
			}
		}
		#endregion // Initialize

		#region InvalidateTransitionElement

		private void InvalidateTransitionElement(TransitionInfo info)
		{
			bool prev = this.isInvalidatingForTransition;

			this.isInvalidatingForTransition = true;

			try
			{
				this.Control.Invalidate(info.Element.Rect);				
			}
			finally
			{
				this.isInvalidatingForTransition = prev;
			}
		}
		#endregion //InvalidateTransitionElement	
    
		#region NotifyMouseHover

		private void NotifyMouseHover( UIElement element )
		{
			if ( null == element )
				return;

			UIElement elementToReceiveHover = element.ElementToReceiveMouseHover;

			this.LastElementThatWantedHover = elementToReceiveHover;

			if ( null != elementToReceiveHover )
			{
				this.mouseHoverFired = true;
				elementToReceiveHover.OnMouseHover();

				if (elementToReceiveHover.ToolTipItem != null)
					ControlUIElementBase.MouseHoverToolTipElement(this, this.UltraControl, elementToReceiveHover);

			}
		}
		#endregion // NotifyMouseHover

		#region OnHoverTimer_Tick

		private void OnHoverTimer_Tick( object sender, System.EventArgs e )
		{
			// we need to verify any pending element changes before
			// we determine what the element with the tootip is
			this.VerifyIfElementsChanged( true );

			this.StopHoverTimer();

			// If the mouse hover message has already been sent
			// then just return
			if (this.mouseHoverFired)
				return;

			if ( this.Control != null && !this.Control.IsDisposed && !this.Control.Disposing )
			{
				Point pt = this.CurrentMousePosition;

				UIElement element = this.ElementFromPoint( pt, UIElementInputType.MouseHover );

				if ( element != null )
					this.NotifyMouseHover( element );
			}
		}

		#endregion // OnHoverTimer_Tick

		#region OnTransitionTimer_Tick

		private void OnTransitionTimer_Tick(object sender, EventArgs e)
		{
			TransitionInfo[] transitions = new TransitionInfo[this.transitionTable.Count];
			this.transitionTable.Values.CopyTo(transitions, 0);

			for (int i = 0; i < transitions.Length; i++)
			{
				TransitionInfo info = transitions[i];
				bool moreFrameData = info.IncrementFrame();

				this.InvalidateTransitionElement( info );

				if (!moreFrameData)
				{
					this.transitionTable.Remove(info.Element);
					info.Dispose();
				}
			}

			if (this.transitionTable.Count == 0)
			{
				this.StopTransitionTimer();
			}

			if (null != this.control && this.control.IsHandleCreated)
				this.control.Update();
		}
		#endregion //OnTransitionTimer_Tick	
    
		#region ProcessClick

		internal void ProcessClick( object sender, System.EventArgs e )
		{
			this.clickPending = false;

			if ( this.control == null || !this.control.Enabled )
			{
				this.ignoreNextClick = false;
				return;
			}

			// if the mouse is currently captured by an element
			// store any clicks so they can happen once the capture
			// is released.
			if ( this.MouseCaptured )
			{
				this.clickPending = true;
				return;
			}

			// Ensure the mouse enter point is sync'ed
			this.SyncMouseEntered( UIElementInputType.MouseClick);


			if (null != this.lastElementEntered && !this.ignoreNextClick)
				this.lastElementEntered.OnClick();
            
			this.ignoreNextClick = false;
		}
		#endregion // ProcessClick

		#region ProcessControlAdded

		private void ProcessControlAdded( object sender, ControlEventArgs e )
		{
			((Control)sender).ControlAdded -= new ControlEventHandler( this.ProcessControlAdded );

            // Create an event manager to manage the child controls.
            //
            if ( null == this.mouseEventMgr )
                this.mouseEventMgr = new MouseEventManager( this );
		}
		#endregion // ProcessControlAdded

		#region ProcessDisposed

		internal void ProcessDisposed( object sender, EventArgs e )
		{
			if ( null != this.mouseEventMgr )
				this.mouseEventMgr.Dispose();

			if ( lastToolTipUltraControl == this.ultraControl )
				HideToolTipImmediately();

			try
			{
				this.TerminateCapture();
				this.SyncMouseEntered( true );
			}
			catch
			{
			}

			this.StopHoverTimer();
			this.UnHookEvents();
		}

		#endregion // ProcessDisposed

		#region ProcessDoubleClick

		internal void ProcessDoubleClick( object sender, System.EventArgs e )
		{
			// ignore if disabled
			if ( this.control == null || !this.control.Enabled )
				return;

			//  If a mouse down was fired on an element, send the double click
			//  to that element.
			//
			if ( null != this.LastMouseDownFiredOnElement )
			{
				this.LastMouseDownFiredOnElement.OnDoubleClick( this.lastMouseDownInAdjustableArea );
			}
			else
			{
				this.SyncMouseEntered( UIElementInputType.MouseDoubleClick );

				if ( null != this.lastElementEntered )
					this.lastElementEntered.OnDoubleClick( false );
			}
		}
		#endregion // ProcessDoubleClick

		#region ProcessFontChanged

		internal void ProcessFontChanged( object sender, System.EventArgs e )
		{
			this.OnFontChanged();
		}
		#endregion // ProcessFontChanged

		#region ProcessGotFocus

		internal void ProcessGotFocus( object sender, System.EventArgs e )
		{
			this.OnGotFocus( sender, e );
		}
		#endregion // ProcessGotFocus

        #region ProcessInvalidated

        private void ProcessInvalidated(object sender, InvalidateEventArgs e)
        {
            // If this was somehow invalidated because of a transition,
            // just ignore it.
            if (this.isInvalidatingForTransition)
                return;

            if (this.transitionTable != null && this.transitionTable.Count > 0)
            {
                Rectangle invalRect = e.InvalidRect;

                bool rectEmpty = invalRect.IsEmpty;

                foreach (TransitionInfo info in transitionTable.Values)
                {
                    if (!rectEmpty)
                    {
                        Rectangle rect = info.Element.Rect;
                        if (!rect.IntersectsWith(invalRect))
                            continue;
                    }

                    // invalidate the old image
                    info.DisposeNewImage();
                }
            }
        }
        #endregion //ProcessInvalidated	
    
		#region ProcessKeyDown

		/// <summary>
		/// Called to process a key down event.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method should be called by the derived classes
		/// from an overridden OnKeyDown() on their control.</p>
		/// </remarks>
		/// <param name="e">Information about the event.</param>
        public virtual void ProcessKeyDown(KeyEventArgs e)
		{
			this.ProcessKeyDown( this, e );
		}


		[EditorBrowsable(EditorBrowsableState.Advanced)]
		private void ProcessKeyDown( Object sender, KeyEventArgs e )
		{
			// let Escape terminate the stratregy
			if ( e.KeyCode == Keys.Escape && this.MouseCaptured )
			{
				if ( null != this.strategyWithCapture || ( null != elementWithCapture &&
					elementWithCapture.CancelCaptureOnEscape ) )
				{
					this.TerminateCapture( true );
					return;
				}
			}

			SpecialKeys specialKeys = 0;
			if ( e.Shift )
				specialKeys |= SpecialKeys.Shift;
			if ( e.Control )
				specialKeys |= SpecialKeys.Ctrl;
			if ( e.Alt )
				specialKeys |= SpecialKeys.Alt;

			KeyActionMappingBase[] mappings = this.GetKeyActionMappingsForKeyCode( e.KeyCode, specialKeys );

			if ( null != mappings && mappings.Length > 0 )
			{
				// process all mappings (since more than one element could handle the key)
				for ( int i = 0; i < mappings.Length; i++ )
				{
					if ( this.PerformKeyAction( mappings[ i ].ActionCode, e.Shift, e.Control ) )
						e.Handled = true;
				}
			}
		}
		#endregion // ProcessKeyDown

		#region ProcessLostFocus

		internal void ProcessLostFocus( object sender, System.EventArgs e )
		{
			this.OnLostFocus( sender, e );
		}
		#endregion // ProcessLostFocus

		#region ProcessMouseDown

        internal void ProcessMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Point origPosition = this.currentMousePosition;
            this.currentMousePosition = new Point(e.X, e.Y);
            try
            {
                Point adjustedPt = this.AdjustMousePosition(this.currentMousePosition);

                if (adjustedPt.X != e.X || adjustedPt.Y != e.Y)
                    e = new MouseEventArgs(e.Button, e.Clicks, adjustedPt.X, adjustedPt.Y, e.Delta);

                this.ProcessMouseDownHelper(sender, e);                
            }
            finally
            {
                this.currentMousePosition = origPosition;
            }
        }

        private void ProcessMouseDownHelper(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// We should call terminate capture before we do anything else. 
			// Otherwise sometimes mouse downs don't get processed because of this.
			//
			this.TerminateCapture( true, false );
			this.VerifyIfElementsChanged( true );

			// We should be hiding the tool tip whenever there is a mouse down.
			//
			ControlUIElementBase.HideToolTipImmediately();

			this.ignoreNextClick = false;
			this.lastMouseDownInAdjustableArea = false;
			this.lastMouseDownFiredOnElement = null;

			// don't process if we don't have a control
			if (this.control == null)
				return;

			this.mouseDownPt = new Point(e.X, e.Y);

			if ( this.control == null || !this.control.Enabled )
				return;

			MouseMessageInfo mouseInfo = new  MouseMessageInfo( e.Button, MouseMessageType.Down, e.X, e.Y );
			if ( this.OnPreMouseDown( ref mouseInfo ) )
				return;

			UIElement elementAt = null;
			bool adjustableArea = false;
			Point pt = new Point(e.X, e.Y);
			const MouseButtons primaryMouseButton = System.Windows.Forms.MouseButtons.Left;

			// We should give precedence to adjustable elements.
			//
			if ( e.Button == primaryMouseButton )
			{
				elementAt = this.AdjustableElementFromPoint(pt, UIElementInputType.MouseDownUp);

				if (null != elementAt)
					adjustableArea = true;
			}

			// this method will return non-null if it finds an item 
			if ( null == elementAt )
				elementAt = this.ElementFromPoint(pt, UIElementInputType.MouseDownUp);

			if (null == elementAt)
				return;

			// We need to call ElementEntered so the lastElementEntered
			// member gets set since it is used to process double clicks. 
			//
			this.ElementEntered( elementAt );

			UIElement elementToCapture = null;

			this.lastMouseDownInAdjustableArea = adjustableArea;
			this.LastMouseDownFiredOnElement = elementAt;

            Form form = null;

			EventHandler onFormDeactivatedDelegate = null;

			bool parentFormDeactivated = false;

			try
			{
                // Keep track if the control's parent form is deactivated as the
                // result of a mouse down. This can happen if the mouse down
                // triggers a message box. If that happens the mouse down is
                // considered handled.
                //
                form = Utilities.FindForm(this.control);

				if (null != form)
				{
					onFormDeactivatedDelegate = delegate( object senderForm, EventArgs args ) { parentFormDeactivated = true; };
					form.Deactivate += onFormDeactivatedDelegate;
				}

				// we don't need to sync the mouse if we didn't use the adjustable element
				// since we want to the adjustable item's ui-elements to be able to keep
				// their state as active.
				if ( adjustableArea )
					this.SuspendSyncMouseEnter();
				
				bool result = elementAt.OnMouseDown( e, adjustableArea, ref elementToCapture );

				if ( parentFormDeactivated )
					result = true;

				if ( null != elementToCapture )
				{
					// If the mouse button was already released, abort the capture.
					//
					if ( 0 == ( System.Windows.Forms.Control.MouseButtons & e.Button ) )
					{
						this.currentMousePosition = MousePositionNotStored;
						elementToCapture.OnCaptureAborted();
						elementToCapture.Invalidate();
						return;
					}

					Utilities.SetControlCapture( this.control, true );

					elementWithCapture = elementToCapture;
					controlElementWithCapture = this;

					// Get the adjustable cursor while on the first mouse downs so we can adjust it while on drag operations.
					//
					if ( adjustableArea )
						this.captureCursor = elementAt.GetAdjustableCursor(pt);
					else
						this.captureCursor = elementAt.Cursor;

					return;
				}

				// if anything returned true it means the the message was handled
				if ( result )
					return;
			}
			finally
			{
				if ( adjustableArea )
				{
					this.ResumeSyncMouseEnter( null == this.elementWithCapture );
				}

				if ( null != form && null != onFormDeactivatedDelegate )
					form.Deactivate -= onFormDeactivatedDelegate;
			}

			if ( !this.SupportsSelection( elementAt, e ) )
				return;

			// Use the selection manager provided the control.
			//
			ISelectionManager selManager = this.UltraControl.SelectionManager;

			// allow the manager to be turned off by not supplying one
			if ( null == selManager )
				return;

			ISelectableItem selItem = elementAt.SelectableItem;

			// if there is no selectable item on this element, ignore the mouse down
			if ( null == selItem )
				return;

			ISelectionStrategy strategy = selManager.GetSelectionStrategy( selItem );

			// if there is no strategy, then just return
			if ( null == strategy )
				return;

			// let the strategy process it (it should process the modifier keys
			// and remember the original selection, if any)
			strategy.OnMouseMessage( selItem, ref mouseInfo );

			// reset the capture vars
			if ( this.control.Capture )
			{
				this.strategyWithCapture = strategy;
				this.captureCursor = null;
				controlElementWithCapture = this;
			}
		}

        #endregion // ProcessMouseDown

		#region ProcessMouseEnter

		internal void ProcessMouseEnter( object sender, System.EventArgs e )
		{
			// back off the timer if we get a mouse enter or move
			mouseLeft = false;
			mouseHoverReceived = false;

			// ingore any messages if we are disabled
			if ( this.control == null || !this.control.Enabled )
				return;

			this.VerifyCapture();

			// only syn the mouse entered if we don't have capture
			if ( !this.MouseCaptured )
				this.SyncMouseEntered( UIElementInputType.MouseEnterLeave);
		}
		#endregion // ProcessMouseEnter

		#region ProcessMouseHover

		internal void ProcessMouseHover( object sender, System.EventArgs e )
		{
			// ALWAYS verify any pending changes before using the 
			// ElementFromPoint function
			this.VerifyIfElementsChanged( true );

			// store the system defined delay in the first chance
			// we get since we will need to use it for out own
			// timers
			if ( -1 == this.mouseHoverDelay )
				this.mouseHoverDelay = SystemInformation.MouseHoverTime;

			// Now that the hover timer is restarted when the mouse moves
			// we need to indicate we received a hover.
			//
			this.mouseHoverReceived = true;

			// ignore any messages if we are disabled
			if ( this.control == null || !this.control.Enabled )
				return;

			// determine what the mouse is currently captured by, if anything
			this.VerifyCapture();

			if ( this.MouseCaptured )
				return;

			// necesary since its possible that a mouse hover is triggered after the control is disposed
			if ( this.Control == null || this.Control.IsDisposed || this.Control.Disposing )
				return;

			Point pt = this.CurrentMousePosition;

			this.lastElementThatWantedHover = null;
			this.mouseHoverFired = false;

			// if the mouse is hovering over the element bubble
			// a message to the element hovered over
			this.NotifyMouseHover( this.ElementFromPoint( pt, UIElementInputType.MouseHover ) );
		}
		#endregion // ProcessMouseHover

		#region ProcessMouseLeave

		internal void ProcessMouseLeave( object sender, System.EventArgs e )
		{
			// back off the timer if we get a mouse enter or move
			mouseLeft = true;
			this.StopHoverTimer();
			this.mouseHoverReceived = false;

			if ( this.control == null )
				return;

			this.VerifyCapture();

			// only syn the mouse entered if we don't have capture
			if ( !this.MouseCaptured )
				this.SyncMouseEntered( true, UIElementInputType.MouseEnterLeave );
		}
		#endregion // ProcessMouseLeave

		#region ProcessMouseMove

		internal void ProcessMouseMove( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			Point origPosition = this.currentMousePosition;
			this.currentMousePosition = new Point(e.X, e.Y);

			bool origInMouseMove = this.inMouseMove;

			try
			{
				this.inMouseMove = true;

				Point adjustedPt = this.AdjustMousePosition(this.currentMousePosition);
				
				if (adjustedPt.X != e.X || adjustedPt.Y != e.Y)
					e = new MouseEventArgs(e.Button, e.Clicks, adjustedPt.X, adjustedPt.Y, e.Delta);

				this.ProcessMouseMoveHelper(sender, e);
			}
			finally
			{
				this.lastMouseMovePoint = this.currentMousePosition;
				this.inMouseMove = origInMouseMove;
				this.currentMousePosition = origPosition;
			}
		}

		private void ProcessMouseMoveHelper( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			this.VerifyIfElementsChanged( true );

			// ingore any messages if we are disabled
			if ( this.control == null || !this.control.Enabled )
				return;

			this.VerifyCapture();

			// if an element has captured the mouse - allow it to process the
			// message firstion its current coordinate system
			Point point = new Point(e.X, e.Y);

			if ( null != this.elementWithCapture )
			{
				// If the element with capture has been disposed, terminate the 
				// capture to avoid acessing objects that have been disposed.
				//
				if (this.elementWithCapture.Disposed)
				{
					this.TerminateCapture( true );
				}
				else
				{
					this.elementWithCapture.OnMouseMove( e );
					return;
				}
			}

			UIElement elementAt = this.ElementFromPoint( point, UIElementInputType.MouseMove );

			if ( null != this.strategyWithCapture )
			{
				if ( !this.mouseDownPt.IsEmpty )
				{
					int xOffset = this.mouseDownPt.X - e.X;
					int yOffset = this.mouseDownPt.Y - e.Y;

					// Calculate the absolute value of the offsets.
					//
					xOffset = xOffset <= 0 ? xOffset * -1 : xOffset;
					yOffset = yOffset <= 0 ? yOffset * -1 : yOffset;

					if ( xOffset < 2 && yOffset < 2 )
						return;
				}

				MouseMessageInfo mouseInfo = new MouseMessageInfo( e.Button, MouseMessageType.Move, e.X, e.Y );

				ISelectableItem selItem = null;

				if ( null != elementAt )
					selItem = elementAt.SelectableItem;

				this.strategyWithCapture.OnMouseMessage( selItem, ref mouseInfo );

				return;
			}

			this.ElementEntered( elementAt );

			if ( null != elementAt )
			{
				elementAt.OnMouseMove( e );

				this.CheckMouseHoverStatus( elementAt );
			} // if
		}
		#endregion // ProcessMouseMove

		#region ProcessMouseUp

		internal void ProcessMouseUp(object sender, System.Windows.Forms.MouseEventArgs e )
		{
			Point origPosition = this.currentMousePosition;
			this.currentMousePosition = new Point(e.X, e.Y);

			try
			{
				Point adjustedPt = this.AdjustMousePosition(this.currentMousePosition);
				
				if (adjustedPt.X != e.X || adjustedPt.Y != e.Y)
					e = new MouseEventArgs(e.Button, e.Clicks, adjustedPt.X, adjustedPt.Y, e.Delta);

				this.ProcessMouseUpHelper(sender, e);
			}
			finally
			{
				this.currentMousePosition = origPosition;
			}
        }

        private void ProcessMouseUpHelper(object sender, System.Windows.Forms.MouseEventArgs e)
        {
			// Use a local UIElement object because we terminate
			// the capture and lose the reference to the element we have.
			//
			UIElement elementAt = null;

			this.mouseDownPt.X = 0;
			this.mouseDownPt.Y = 0;
			
			if ( null != this.elementWithCapture )
			{
				elementAt = this.elementWithCapture;
				this.TerminateCapture( false );
			
				this.ignoreNextClick = elementAt.OnMouseUp( e );
			}
            else
            {
                if (null != this.strategyWithCapture)
                {
                    ISelectionStrategy strategy = this.strategyWithCapture;

                    this.TerminateCapture( false );

                    MouseMessageInfo mouseInfo = new MouseMessageInfo(
                        e.Button,
                        MouseMessageType.Up,
                        e.X, e.Y );

                    ISelectableItem selItem = null;
                    this.VerifyIfElementsChanged( true );
                    elementAt = this.ElementFromPoint( new Point( e.X, e.Y ), UIElementInputType.MouseDownUp );

                    if ( null != elementAt )
                        selItem = elementAt.SelectableItem;
                    strategy.OnMouseMessage( selItem, ref mouseInfo );

                    // Allow the embeddable element to raise the click
                    // after the mouse up processing is complete.
                    //
                    if ( null != elementAt && this.clickPending )
                    {
                        EmbeddableUIElementBase ownerElement = elementAt.GetAncestor(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;

                        if ( null != ownerElement )
                        {
                            UIElement captured = this.LastMouseDownFiredOnElement;

                            if (null != captured && captured.GetAncestor(typeof(EmbeddableUIElementBase)) == ownerElement)
                                ownerElement.ProcessClick();
                        }
                    }

                    return;
                }

				// We need to force an ElementEntered() before invoking mouse up
				// since mouse moves won't always have been sent.
				//
				this.SyncMouseEntered( UIElementInputType.MouseDownUp );

				elementAt = this.lastElementEntered;

				if ( null != elementAt )
					this.ignoreNextClick = elementAt.OnMouseUp( e );
			}

			if ( this.clickPending && elementAt != null )
			{
				// reset the pending click flag
				this.clickPending = false;

				// If the element has already processed the mouse up
				// don't call OnClick on it.
				//
				if ( this.ignoreNextClick )
				{
					this.ignoreNextClick = false;
					return;
				}

				elementAt.OnClick();
			} // if
		}
		#endregion // ProcessMouseUp

		#region ProcessParentChanged

		internal void ProcessParentChanged( object sender, EventArgs e )
		{
			// We need to invalidate the version of the cached ink provider when we move parents
			// so we query the new one when this gets processed
			this.inkProviderListVersion = int.MinValue;

			if ( this.control.IsHandleCreated )
				this.DirtyChildElements( true );
		}

		#endregion // ProcessParentChanged

		#region ProcessResize

		internal void ProcessResize( object sender, System.EventArgs e )
		{
			// Don't do any further processing unless the
			// handle has been created
			if ( !this.Control.Created )
				return;

			// set our rectangle to match the client rectangle
			this.Rect = control.ClientRectangle;

			this.Invalidate();
		}
		#endregion // ProcessResize

		#region ProcessVisibleChanged

		internal void ProcessVisibleChanged( object sender, EventArgs e )
		{
			// make sure the mouse entered state is current
			this.SyncMouseEntered();
		}
		#endregion // ProcessVisibleChanged

		#region RestartHoverTimer

		private void RestartHoverTimer()
		{
			if ( null != this.hoverTimer &&
				this.hoverTimer.Enabled )
				this.StartHoverTimer();
		}
		#endregion // RestartHoverTimer

		#region ShouldHookEvent

		private static bool ShouldHookEvent( ControlUIElementBase.ProcessEvent eventToHook, ControlUIElementBase.ProcessEvent eventFlags )
		{
			return ( eventToHook == ( eventToHook & eventFlags ) );
		}
		#endregion // ShouldHookEvent

		#region ShowToolTip

		private static void ShowToolTip(IUltraControl ultraControl, UIElement element, ToolTipInfo toolTipInfo )
		{
			ControlUIElementBase controlElement = element == null ? null : element.ControlElement;
			System.Windows.Forms.Control owningControl = controlElement == null ? null : controlElement.Control;

			
			if ( null != owningControl && null != owningControl.Site && owningControl.Site.DesignMode )
				return;


			// reuse a tooltip object instead of creating another every time
			//
			if ( null == toolTip )
				toolTip = new ToolTip( element.Control, ultraControl.ComponentRole );
			else
				toolTip.Hide();


			ControlUIElementBase.lastToolTipElement = element;
			ControlUIElementBase.lastToolTipUltraControl = ultraControl;

			toolTip.ToolTipText = toolTipInfo.ToolTipText;

			if ( toolTipInfo.BackColor.IsEmpty )
				toolTip.BackColor = System.Drawing.SystemColors.Info;
			else
				toolTip.BackColor = toolTipInfo.BackColor;

			if ( toolTipInfo.ForeColor.IsEmpty )
				toolTip.ForeColor = System.Drawing.SystemColors.InfoText;
			else
				toolTip.ForeColor = toolTipInfo.ForeColor;

			
			// The initial delay is not used since the tooltip is shown
			// when the mouse hovers.
			//
			toolTip.InitialDelay = 0;


			// we hide the popup off a timer
			toolTip.AutoPopDelay = 0;

			toolTip.BorderStyle = toolTipInfo.BorderStyle;

			toolTip.ToolTipTextStyle = toolTipInfo.ToolTipTextStyle;

			toolTip.ToolTipTitle = toolTipInfo.Title;

			if ( toolTipInfo.Font != null )
				toolTip.Font = toolTipInfo.Font;
			else
			{
				Font tempFont = new Font( "Tahoma", 8 );
				toolTip.Font = tempFont;
				tempFont.Dispose();
			}

			if ( null != controlElement && toolTipInfo.DisplayStyle == ToolTipDisplayStyle.Default )
			{
				toolTip.DisplayStyle = controlElement.DefaultToolTipDisplayStyle;
			}
			else
				toolTip.DisplayStyle = toolTipInfo.DisplayStyle;

			
			toolTip.ToolTipImage = toolTipInfo.ToolTipImage;
			toolTip.CustomToolTipImage = toolTipInfo.CustomToolTipImage;

			if ( toolTipInfo.TitleFont != null )
				toolTip.TitleFont = toolTipInfo.TitleFont;
			else
			{
				Font emp = new Font( "Tahoma", 8 );
				toolTip.TitleFont = emp;
				emp.Dispose( );
			}

			if ( null != toolTip.OwningControl )
			{
				try 
				{
					toolTip.Owner = toolTip.OwningControl.FindForm( );
				}
				catch
				{
					// Just to make sure the bad control element does not mess it up.
				}
			}

			bool useAdjustLeft = toolTipInfo.AdjustLeft != DefaultableBoolean.False;
			bool useAdjustTop = toolTipInfo.AdjustTop != DefaultableBoolean.False;
			bool useAdjustWidth = toolTipInfo.AdjustWidth != DefaultableBoolean.False;
			bool useExcludeX = toolTipInfo.ExcludeX != DefaultableBoolean.False;
			bool useExcludeY = toolTipInfo.ExcludeY != DefaultableBoolean.False;

			bool hasEditor  = null != toolTipInfo.Editor;
			bool hasEditorOwner  = null != toolTipInfo.EditorOwner;

			toolTip.ShowWhenOwningFormInactive = toolTipInfo.ShowWhenOwningFormInactive;

			if ( !hasEditor || !hasEditorOwner )
			{
				toolTip.Show( 
					new Rectangle( toolTipInfo.Location,
					toolTipInfo.Size ), 
					toolTipInfo.MaxWidth, 
					useAdjustLeft, 
					useAdjustTop,
					useAdjustWidth,
					toolTipInfo.ExclusionRect,
					useExcludeX,
					useExcludeY,
					!toolTipInfo.Size.IsEmpty &&
					toolTipInfo.CalculateEmbeddableEditorSize ==  DefaultableBoolean.False ? 
					Point.Empty : toolTipInfo.Location,
					toolTipInfo.AlignRight );
			}
			else
			{
				bool oldStyleAutoSizeEditor = 
					DefaultableBoolean.False != toolTipInfo.CalculateEmbeddableEditorSize;

				toolTip.Show( 
					new Rectangle( toolTipInfo.Location, toolTipInfo.Size ),
					oldStyleAutoSizeEditor,
					useAdjustLeft, 
					useAdjustTop, 
					toolTipInfo.ExclusionRect,
					useExcludeX,
					useExcludeY,
					toolTipInfo.Editor,
					toolTipInfo.EditorOwner,
					toolTipInfo.EditorOwnerContext,
					toolTipInfo.AlignRight );

			} // if

			int delay = toolTipInfo.AutoPopDelay;

			if ( -1 == delay )
				delay = ToolTip.DEFAULT_AUTO_POP_DELAY;

			// start a timer to hide the tool tip after the autopopup
			// value has expired
			HideToolTipDelayed( delay );
		}
		#endregion // ShowToolTip

		#region StartHoverTimer

		private void StartHoverTimer()
		{
			if ( this.hoverTimer != null && this.hoverTimer.Enabled )
				this.hoverTimer.Stop();

			if ( this.control == null || this.control.Disposing || this.control.IsDisposed || this.Disposed || !this.control.IsHandleCreated )
				return;

			if ( this.hoverTimer == null )
			{
				this.hoverTimer = Utilities.CreateTimer();
				this.hoverTimer.Enabled = false;
				this.hoverTimer.Tick += new EventHandler( this.OnHoverTimer_Tick );
			}

			if ( this.mouseHoverDelay > 0 )
				this.hoverTimer.Interval = this.mouseHoverDelay;
			else
				this.hoverTimer.Interval = 2000;

			this.hoverTimer.Start();
		}
		#endregion // StartHoverTimer

		#region StartTransitionTimer

		private void StartTransitionTimer()
		{
			if (this.transitionTimer != null && this.transitionTimer.Enabled)
				this.transitionTimer.Stop();

			if (this.control == null || this.control.Disposing || this.control.IsDisposed || this.Disposed)
				return;

			if (this.transitionTimer == null)
			{
				this.transitionTimer = Utilities.CreateTimer();
				this.transitionTimer.Enabled = false;
				this.transitionTimer.Tick += new EventHandler(this.OnTransitionTimer_Tick);
			}

			this.transitionTimer.Interval = TransitionInterval;
			this.transitionTimer.Start();
		}
		#endregion //StartTransitionTimer

		#region StopHoverTimer

		private void StopHoverTimer()
		{
			if ( null != this.hoverTimer )
				if ( this.hoverTimer.Enabled )
					this.hoverTimer.Stop();
		}
		#endregion // StopHoverTimer

		#region StopTransitionTimer

		private void StopTransitionTimer()
		{
			if (this.transitionTimer != null)
			{
				// Grab the timer and release our reference before stopping it
				// so a tick can't happen before we finish.
				System.Windows.Forms.Timer timer = this.transitionTimer;
				this.transitionTimer = null;

				timer.Tick -= new EventHandler(this.OnTransitionTimer_Tick);
				timer.Stop();
				timer.Dispose();
			}
		}
		#endregion //StopTransitionTimer

		#region TerminateCapture

		private void TerminateCapture( bool aborted )
		{
			this.TerminateCapture( aborted, true );
		}

		private void TerminateCapture( bool aborted, bool cancelControlCapture )
		{
			if ( controlElementWithCapture == this )
				controlElementWithCapture = null;

			if ( null != this.elementWithCapture )
			{
				UIElement element = this.elementWithCapture;

				this.elementWithCapture = null;
				this.captureCursor = null;

				if ( null != this.control && this.control.Capture && cancelControlCapture )
					Utilities.SetControlCapture( this.control, false ); 

				// Only call the OnCaptureAborted if requested
				// (it's not when a mouse up occurs)
				if ( aborted )
					element.OnCaptureAborted();
			} // if


			// Also release the capture of the strategy.
			//
			if ( null != this.strategyWithCapture )
			{
				ISelectionStrategy strategy = this.strategyWithCapture;

				this.strategyWithCapture = null;
				this.captureCursor = null;

				if ( null != this.control )
				{
					if ( this.control.Capture ) { Utilities.SetControlCapture( this.control, false ); }
				}

				if ( aborted )
					strategy.OnCancelMode();
			}

			// Sync the mouse entered state since the element with
			// capture may have changed or gone away.
			this.SyncMouseEntered();
		}

		internal void TerminateCaptureInternal( bool preventSyncMouseEntered )
		{
			try
			{
				if ( preventSyncMouseEntered )
					this.SuspendSyncMouseEnter();

				this.TerminateCapture();
			}
			finally
			{
				if ( preventSyncMouseEntered )
					this.ResumeSyncMouseEnter( false );
			}
		}
		#endregion // TerminateCapture

        #region UnHookEvents

        private void UnHookEvents()
        {
            IControlElementEventProcessor eventProcessor = control as IControlElementEventProcessor;
            if (null != eventProcessor && eventProcessor.HasControlUIElements)
            {
                // remove this element from the event provider's list of elements to fire events for
                Utilities.RemoveControlElementFromEventProcessorElements(this, eventProcessor.ControlUIElements);
            }

			if ( null != this.control && eventsHooked )
			{
				this.eventsHooked = false;

				this.control.MouseDown -= new MouseEventHandler( this.ProcessMouseDown );
				this.control.MouseMove -= new MouseEventHandler( this.ProcessMouseMove );
				this.control.MouseUp -= new MouseEventHandler( this.ProcessMouseUp );
				this.control.MouseHover -= new EventHandler( this.ProcessMouseHover );
				this.control.MouseEnter -= new EventHandler( this.ProcessMouseEnter );
				this.control.MouseLeave -= new EventHandler( this.ProcessMouseLeave );
				this.control.Resize -= new EventHandler( this.ProcessResize );
				this.control.GotFocus -= new EventHandler( this.ProcessGotFocus );
				this.control.LostFocus -= new EventHandler( this.ProcessLostFocus );
				this.control.Click -= new EventHandler( this.ProcessClick );
				this.control.DoubleClick -= new EventHandler( this.ProcessDoubleClick );
				this.control.KeyDown -= new KeyEventHandler( this.ProcessKeyDown );
				this.control.FontChanged -= new EventHandler( this.ProcessFontChanged );
				this.control.VisibleChanged -= new EventHandler( this.ProcessVisibleChanged );			
				this.control.Disposed -= new EventHandler( this.ProcessDisposed );
				this.control.ParentChanged -= new EventHandler( this.ProcessParentChanged );
				this.control.ControlAdded -= new ControlEventHandler( this.ProcessControlAdded );
				this.control.Invalidated -= new InvalidateEventHandler( this.ProcessInvalidated );
			} // events hooked		
        }
		#endregion //UnHookEvents	
	    
		#region UpdateTransitionImage

		private void UpdateTransitionImage(TransitionInfo info)
		{
			info.CopyingElement = true;

			try
			{
                AlphaBlendMode alphaBlendMode = AlphaBlendMode.Optimized;

                if (this.ultraControl is UltraControlBase)
                    alphaBlendMode = ((UltraControlBase)this.ultraControl).AlphaBlendMode;
                else if (this.ultraControl is UltraComponentControlManagerBase)
                    alphaBlendMode = ((UltraComponentControlManagerBase)this.ultraControl).AlphaBlendMode;

				info.InitializeNewImage( this.CaptureNewImage( info.Element, alphaBlendMode ) ) ;
			}
			finally
			{
				info.CopyingElement = false;
			}
		}
		#endregion // UpdateTransitionImage	
    
		#region VerifyIfElementsChanged

		private void VerifyIfElementsChanged( bool verify )
		{
			this.VerifyIfElementsChanged( verify, true );
		}

		private void VerifyIfElementsChanged( bool verify, bool syncMouseEntered )
		{
			if ( this.elementsChanged )
			{
				this.elementsChanged = false;

				if ( verify )
					this.VerifyChildElements( true );

				// If the mouse left then we shouldn't verify the mouse capture.
				//
				if ( !this.mouseLeft )
				{
					this.VerifyCapture( );

					//  syncMouseEntered indicates whether or not we are willing to sync.
					if ( null == ControlElementWithMouseCapture && syncMouseEntered )
						this.SyncMouseEntered( );
				}
			}
		}
		#endregion // VerifyIfElementsChanged
	#endregion // Private Methods

		#region Transitions

		internal void InitiateTransition(TransitionSettings settings, Transition transition, UIElement element)
		{
			if (this.control == null || this.control.Disposing || this.control.IsDisposed)
				return;

			if (this.transitionTable == null)
			{
				this.transitionTable = new Dictionary<UIElement, TransitionInfo>();
			}

			// We need to dispose of the existing transition info if 
			// we are trying to replace it with a new one.
			//
			TransitionInfo info;
			if (this.transitionTable.TryGetValue(element, out info))
				info.Dispose();

			info = new TransitionInfo(element, transition, settings);

			this.transitionTable[element] = info;

			if (null == this.transitionTimer)
				this.StartTransitionTimer();
		}

		#region GetTransitionInfo

		internal TransitionInfo GetTransitionInfo(UIElement element)
		{
			TransitionInfo info = null;

			// Check if the table is created first as we may still
			// be checking for an info object when the last one is disposed.
			//
			if (this.transitionTable != null)
			{
				this.transitionTable.TryGetValue(element, out info);
			}

			if (info != null && info.NewImage == null && !info.CopyingElement)
			{
				this.UpdateTransitionImage(info);
			}

			return info;
		}
		#endregion //GetTransitionInfo

		#endregion //Transitions

		#region Nested Classes

		/// <summary>
		/// Enumeration that determines the events that are hooked.
		/// </summary>
		[Flags]
		protected internal enum ProcessEvent
		{
			/// <summary>
			/// No events will be hooked.
			/// </summary>
			None		= 0x0000,  
			/// <summary>
			/// The <see cref="F:Control.Click"/> event will be hooked.
			/// </summary>
			Click		= 0x0001,  
			/// <summary>
			/// The <see cref="F:Control.Disposed"/> event will be hooked.
			/// </summary>
			Disposed	= 0x0002,  
			/// <summary>
			/// The <see cref="F:Control.DoubleClick"/> event will be hooked.
			/// </summary>
			DoubleClick = 0x0004,  
			/// <summary>
			/// The <see cref="F:Control.FontChanged"/> event will be hooked.
			/// </summary>
			FontChanged = 0x0008,  
			/// <summary>
			/// The <see cref="F:Control.GotFocus"/> event will be hooked.
			/// </summary>
			GotFocus	= 0x0010,  
			/// <summary>
			/// The <see cref="F:Control.KeyDown"/> event will be hooked.
			/// </summary>
			KeyDown		= 0x0020,  
			/// <summary>
			/// The <see cref="F:Control.LostFocus"/> event will be hooked.
			/// </summary>
			LostFocus	= 0x0040,  
			/// <summary>
			/// The <see cref="F:Control.MouseDown"/> event will be hooked.
			/// </summary>
			MouseDown	= 0x0080,  
			/// <summary>
			/// The <see cref="F:Control.MouseEnter"/> event will be hooked.
			/// </summary>
			MouseEnter	= 0x0100,  
			/// <summary>
			/// The <see cref="F:Control.MouseHover"/> event will be hooked.
			/// </summary>
			MouseHover	= 0x0200,  
			/// <summary>
			/// The <see cref="F:Control.MouseLeave"/> event will be hooked.
			/// </summary>
			MouseLeave	= 0x0400,  
			/// <summary>
			/// The <see cref="F:Control.MouseMove"/> event will be hooked.
			/// </summary>
			MouseMove	= 0x0800,  
			/// <summary>
			/// The <see cref="F:Control.MouseUp"/> event will be hooked.
			/// </summary>
			MouseUp		= 0x1000,  
			/// <summary>
			/// The <see cref="F:Control.ParentChanged"/> event will be hooked.
			/// </summary>
			ParentChanged = 0x2000,  
			/// <summary>
			/// The <see cref="F:Control.Resize"/> event will be hooked.
			/// </summary>
			Resize		= 0x4000,  
			/// <summary>
			/// The <see cref="F:Control.VisibleChanged"/> event will be hooked.
			/// </summary>
			VisibleChanged = 0x8000,
            /// <summary>
            /// React to all Control events.
            /// </summary>
			All			= 0xffff
		}

		/// <summary>
		/// Enumeration that indicates what triggered the display of a tooltip.
		/// </summary>
		protected enum ToolTipTrigger
		{
			/// <summary>
			/// The tooltip is displayed because the mouse hovered over the element.
			/// </summary>
			MouseHover = 0,
			/// <summary>
			/// The tooltip is displayed because the mouse entered the element.
			/// </summary>
			MouseEnter = 1,
		}

		#endregion // Nested Classes

		#region MouseEventManager class

		/// <summary>
		/// Manages the mouse move and mouse enter stuff.
		/// </summary>
		private class MouseEventManager : ChildControlEventManager
		{
			private ControlUIElementBase controlElement;

			// used to control the flow of processing
			private System.Windows.Forms.Timer timer;
			private Control lastMouseMessageCtrl;
			private Point lastMouseMovePt = ControlUIElementBase.UnsetPoint;
			
			// the control element will determine when it enter/leaves the display list
			// and will destroy the event managers accordingly
			//
			internal MouseEventManager( ControlUIElementBase controlElement ) : base( controlElement.Control )
			{
				this.controlElement = controlElement;
			}

			protected override void OnDispose()
			{
				base.OnDispose();
				this.StopTimer( );
			}

			protected override void HookControl( System.Windows.Forms.Control control )
			{
				if ( RootControl != control )
				{
					control.MouseEnter += new EventHandler( this.OnMouseEnter );
					control.MouseLeave += new EventHandler( this.OnMouseLeave );
					control.MouseMove += new MouseEventHandler( this.OnMouseMove );
				}
				else
				{
					control.MouseWheel += new MouseEventHandler( this.OnMouseWheel );
				}
			}

			protected override void UnhookControl( System.Windows.Forms.Control control )
			{
				if ( control == this.lastMouseMessageCtrl )
					this.StopTimer( );

				if ( RootControl != control )
				{
					control.MouseEnter -= new EventHandler( this.OnMouseEnter );
					control.MouseLeave -= new EventHandler( this.OnMouseLeave );
					control.MouseMove -= new MouseEventHandler( this.OnMouseMove );
				}
				else
				{
					control.MouseWheel -= new MouseEventHandler( this.OnMouseWheel );
				}
			}

			private void StartTimer( System.Windows.Forms.Control control )
			{
				if ( null != this.timer )
				{
					this.lastMouseMessageCtrl = control;
					this.timer.Stop( );

					if ( null != this.timer )
						this.timer.Start();
				}
				else
				{
					this.lastMouseMessageCtrl = control;
					this.lastMouseMovePt = ControlUIElementBase.UnsetPoint;
					this.timer = Utilities.CreateTimer();

					// Use 100 ms to prevent too many timer events
					// from firing.
					//
					this.timer.Interval = 100;
					this.timer.Tick += new EventHandler( this.OnTimerTick );
					this.timer.Start();
				}						
			}

			private void StopTimer( )
			{
				this.lastMouseMessageCtrl = null;
				this.lastMouseMovePt = ControlUIElementBase.UnsetPoint;

				if ( null != this.timer )
				{
					// We need to grab the local timer variable and then set 
					// this.timer to null before disposing the timer. If we
					// don't do this, then we may be in the timer's event firing
					// and it might try to get to this object that was disposed.
					//
					System.Windows.Forms.Timer saveTimer = this.timer;
					this.timer = null;

					saveTimer.Tick -= new EventHandler( this.OnTimerTick );
					saveTimer.Enabled = false;
					saveTimer.Dispose( );
				}
			}

			private void OnMouseEnter( object sender, System.EventArgs e )
			{
				this.controlElement.mouseLeft = true;
				this.controlElement.SyncMouseEntered( );
			}

			private void OnMouseLeave( object sender, System.EventArgs e )
			{
				if ( sender == this.lastMouseMessageCtrl )
					this.StopTimer( );

				if ( this.controlElement.mouseLeft )
					this.controlElement.SyncMouseEntered( );
			}

			private void OnMouseMove( object sender, System.Windows.Forms.MouseEventArgs e )
			{
				Point point = new Point( e.X, e.Y );

				// if the mouse has not moved; don't fire ANOTHER timer event to avoid
				// multiple events from being queue simultaneously and generating tons
				// of redundant paints and updates
				if (sender == this.lastMouseMessageCtrl && this.lastMouseMovePt.Equals(point))
					return;

				this.lastMouseMovePt = point;
				this.StartTimer( sender as System.Windows.Forms.Control );
			}

			private void OnMouseWheel( object sender, System.Windows.Forms.MouseEventArgs e )
			{
				this.StartTimer( sender as System.Windows.Forms.Control );
			}

			private void OnTimerTick( object sender, System.EventArgs e )
			{
				if (this.controlElement.mouseLeft)
				{
					this.StopTimer( );
					this.controlElement.SyncMouseEntered( );
				}
			}
		}
		#endregion //MouseEventManager class
	}
}
