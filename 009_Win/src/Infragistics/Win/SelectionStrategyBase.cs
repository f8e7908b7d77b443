#region Using directives

using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Runtime.Serialization.Formatters.Soap;

#endregion // Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// A base class for specific selection strategies.
	/// </summary>
	public abstract class SelectionStrategyBase : ISelectionStrategy
	{
		#region Private Members
		private ISelectionManager selectionManager = null;
		
		#region Constants
		protected const int dragThreshold = 3;
		#endregion
		#region Enumerations
		protected enum SelectState
		{
			SingleSelect,						// Control has been clicked
			ExtSelect,							// Control-, Extended-, or Single- select
			PreDrag,							// Control is in pre-drag mode
			PreEdit,							// Control is ready to enter edit mode
			CtlClick,							// Control-click state for CheckListBox
			PotentialPreDrag					// Treat as an ExtSelect until it is determined that user wants a drag
		}
		#endregion

		#region Timers
		protected System.Windows.Forms.Timer VerticalScrollTimer;
		protected System.Windows.Forms.Timer HorizontalScrollTimer;
		#endregion
		#region Mouse Handling vars
		System.WeakReference item;
		
		/// <summary>Position where the last left mouse down occurred</summary>
		protected int xPos;

		/// <summary>Position where the last left mouse down occurred</summary>
		protected int yPos;

		/// <summary>Can be used to suppress an expected mouse move</summary>
		protected bool ignoreNextMouseMove;

		/// <summary>Flag set to true when a drag is in progress</summary>
		protected bool inDragMode;

		/// <summary>Holds how this object should interpret left mouse clicks</summary>
		protected SelectState state;

		#endregion 
		#region Timer interval vars
		private int  hTimerInterval = 10;
		private int  vTimerInterval = 10;
		#endregion

		#endregion // Private Members

		#region Constructor
		
		protected SelectionStrategyBase(ISelectionManager selectionManager)
		{
			if (null == selectionManager)
				throw new NullReferenceException(SR.GetString("LE_Exception_92"));

			this.selectionManager = selectionManager;
		}

		#endregion // Constructor

		#region Properties
		public virtual ISelectionManager SelectionManager {get {return selectionManager;}}

		protected Infragistics.Shared.ISelectableItem Item 
		{ 
			get
			{
				return (ISelectableItem)Utilities.GetWeakReferenceTarget(this.item);
			}
			set
			{ 
				if (this.Item == value)
					return;

				this.item = new WeakReference(value);
			}
		}
		#endregion // Properties
		
		#region Overridden Methods

		#region IUISelectionStrategy Members
		public virtual bool CanItemBeNavigatedTo(ISelectableItem selectableItem, bool shiftKeyDown, bool ctlKeyDown)
		{
			return selectableItem.IsTabStop;
		}

		public virtual void  OnCancelMode()
		{
			if (inDragMode)
			{
				SelectionManager.OnDragEnd(true);
				inDragMode = false;
				Utilities.SetControlCapture(this.SelectionManager.GetControl(), false);
			}

			// Kill the timers when cancel mode is going down.
			this.KillHorizontalScrollTimer();
			this.KillVerticalScrollTimer();
		}

		public abstract bool OnMouseMessage(ISelectableItem item, ref MouseMessageInfo msginfo);
		
		public virtual bool IsMultiSelect
		{
			get {return false;}
		}

		public virtual bool IsSingleSelect
		{
			get {return false;}
		}

		public abstract bool ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control); 

		public abstract bool ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control, bool forceToggle); 

		#endregion
		#endregion // Overridden Methods

		#region Other Public methods

		/// <summary>Returns true the left mouse button is down.</summary>
		internal static bool IsLeftButtonDown()
		{
			if ((MouseButtons.Left & Control.MouseButtons) == MouseButtons.Left)
				return true;

			return false;
		}

		#endregion // Other Public Methods

		#region Protected/Internal

		#region Virtuals and Overridables

		/// <summary>Called to finalize the cancelation of a drag operation</summary>
		protected virtual void OnDragStartCanceled()
		{
			Control control = null == this.SelectionManager ? null : this.SelectionManager.GetControl();

			if (control != null)
			{
				// When the drop containing form/window is closed, we get a mouse up message
				// within a nested/recursive message pump while the button is actually up.
				// Finish the processing through OnDragEnd(true) in that case.
				// 
				if ( control.Capture && MouseButtons.None == Control.MouseButtons && this.SelectionManager != null )
					this.SelectionManager.OnDragEnd( true );

				Utilities.SetControlCapture(control, false);
			}
		}

		/// <summary>Begins a drag operation</summary>
		internal void DragStart()
		{
			this.DragStart(null);
		}

		/// <summary>Begins a drag operation</summary>
		/// <param name="mouseButtons">The mouse button state; short-hand for System.Windows.Forms.Control.MouseButtons</param>
		internal void DragStart(object mouseButtons)
		{
			ISelectableItem item = this.Item;
			if (this.SelectionManager != null && null != item)
			{
				//	SelectionManager now needs to know the item that is being dragged in addition to
				//	the point that the user clicked at. 
				//Start drag on selection manager, passing it the mouse location. 
				bool startDrag = this.SelectionManager.OnDragStart(item, new Point(this.xPos, this.yPos));

				MouseButtons mouseButtonsValue;
				if ( null == mouseButtons || false == (mouseButtons is MouseButtons) )
					mouseButtonsValue = Control.MouseButtons;
				else
					mouseButtonsValue = (MouseButtons)mouseButtons;

				if ( startDrag && MouseButtons.None != mouseButtonsValue )
					this.inDragMode = true;
				else
					this.OnDragStartCanceled();
			}
		}

		/// <summary>Processes a drag move message.</summary>
		/// <param name="msgInfo"></param>
		internal void DragMove(MouseMessageInfo msgInfo)
		{
			if (this.SelectionManager != null)
			{
				this.ManageTimers(new Point(msgInfo.X, msgInfo.Y)); 
				
				this.SelectionManager.OnDragMove(ref msgInfo);
			}
		}

		/// <summary>Explicitly sets the SelectState</summary>
		/// <param name="state"></param>
		protected void SetState(SelectState state)
		{
			this.state = state;
		}

		protected virtual bool ShouldStartDrag(int xPos, int yPos)
		{
			if (Math.Abs(xPos - this.xPos) > dragThreshold || Math.Abs(yPos - this.yPos) > dragThreshold)
				return true;

			return false;
		}
		#endregion // Virtuals and Overridables

		#region Timer Infrastructure
		/// <summary>
		/// Manages the vertical scroll timer and how it behaves while scrolling.
		/// </summary>
		/// <param name="nInterval">The number of milliseconds until trigger.</param>
		protected void SetVerticalScrollTimer(int nInterval)
		{
			// Only one instance of the timer is created; the interval is varied per timer tick.
			if(this.VerticalScrollTimer == null )
			{
				// If the scroll timer isn't defined - means that this function 
				// is being called from outside without having gotten a mouse down event
				// we must create a one first
				this.VerticalScrollTimer = Utilities.CreateTimer();
            
				this.VerticalScrollTimer.Interval = this.vTimerInterval;
				this.VerticalScrollTimer.Tick += new EventHandler(VerticalScrollTimer_Tick);
			}

			if (nInterval != this.VerticalScrollTimer.Interval || !this.VerticalScrollTimer.Enabled)
			{
				// Set the new interval, we don't want to start it with the initial value.
				this.vTimerInterval = nInterval;

				//Only start it if it's not enabled, so we don't lose the position we are at within the timer event.
				if (!this.VerticalScrollTimer.Enabled)
				{
					this.VerticalScrollTimer.Start();
				}
			}
		}

		private void VerticalScrollTimer_Tick(object sender, System.EventArgs e)
		{
			// If there is a selection manager do some work.
			if ( this.selectionManager != null && this.VerticalScrollTimer != null )
			{
				//Do the scroll and grab the interval to set the tick interval to.
				this.VerticalScrollTimer.Interval = this.vTimerInterval;
				this.selectionManager.DoDragScrollVertical(this.vTimerInterval);
			}
			else // If there's no ui, or no vsb, kill the timer.
			{
				KillVerticalScrollTimer();
				return;
			}

			//Create a fake mouse move to cause a drag to continue.
			if ( selectionManager != null )
			{
				Control uiControl = selectionManager.GetControl();
				if ( uiControl == null || uiControl.IsDisposed)
					return;
				Point cursorPoint = uiControl.PointToClient(Cursor.Position);
				MouseMessageInfo mx = new MouseMessageInfo(Control.MouseButtons, MouseMessageType.Move, cursorPoint.X, cursorPoint.Y);
				this.OnMouseMessage(null, ref mx);
			}
		}

		/// <summary>
		/// If a scroll timer is enabled, turn it off.
		/// </summary>
		protected void KillVerticalScrollTimer()
		{
			if ( this.VerticalScrollTimer != null )
				this.VerticalScrollTimer.Stop();
		}

		/// <summary>
		/// Manages the horizontal scroll timer and how it behaves while scrolling.
		/// </summary>
		/// <param name="nInterval">The number of milliseconds until trigger.</param>
		protected void SetHorizontalScrollTimer(int nInterval)
		{
			if(this.HorizontalScrollTimer == null)
			{
				// If the scroll timer isn't defined - means that this function 
				// is being called from outside without having gotten a mouse down event
				// we must create a one first
				this.HorizontalScrollTimer = Utilities.CreateTimer();
            
				this.HorizontalScrollTimer.Interval = this.hTimerInterval;
				this.HorizontalScrollTimer.Tick += new EventHandler(HorizontalScrollTimer_Tick);
			} 

			if (nInterval != this.HorizontalScrollTimer.Interval || !this.HorizontalScrollTimer.Enabled)
			{
				this.hTimerInterval = nInterval;
				
				if (!this.HorizontalScrollTimer.Enabled)
				{
					this.HorizontalScrollTimer.Start();
				}
			}
		}

		private void HorizontalScrollTimer_Tick(object sender, System.EventArgs e)
		{
			// If there is a UI do some work.
			if ( this.selectionManager != null && this.HorizontalScrollTimer != null)
			{
				//Do the scroll and grab the interval to set the tick interval to.
				this.HorizontalScrollTimer.Interval = this.hTimerInterval;
				this.selectionManager.DoDragScrollHorizontal(this.hTimerInterval);
			}
			else // If there's no ui, or no hsb, kill the timer.
			{
				KillHorizontalScrollTimer();
				return;
			}

			//Create a fake mouse move to cause a drag to continue.
			if ( selectionManager != null )
			{
				Control uiControl = selectionManager.GetControl();
				if ( uiControl == null || uiControl.IsDisposed)
					return;
				Point cursorPoint = uiControl.PointToClient(Cursor.Position);
				MouseMessageInfo mx = new MouseMessageInfo(Control.MouseButtons, MouseMessageType.Move, cursorPoint.X, cursorPoint.Y);
				this.OnMouseMessage(null, ref mx);
			}
		}

		protected void KillHorizontalScrollTimer()
		{
			if ( this.HorizontalScrollTimer != null )
				this.HorizontalScrollTimer.Stop();
		}


		protected virtual void ManageTimers(Point point)
		{
			int nTime = 0;

			#region Horizontal Timer
			// This call to the selection manager should determine if we even need to start
			// a horizontal timer, and also grab the interval we want to use for that timer.
			bool shouldDoHTimer = this.SelectionManager.DoesDragNeedScrollHorizontal(point, ref nTime);

			if (shouldDoHTimer == true)
			{
				this.SetHorizontalScrollTimer(nTime);
			}
			else
			{
				this.KillHorizontalScrollTimer();
			}
			#endregion

			#region Vertical Timer
			// This call to the selection manager should determine if we even need to start
			// a vertical  timer, and also grab the interval we want to use for that timer.
			bool shouldDoVTimer = this.SelectionManager.DoesDragNeedScrollVertical(point, ref nTime);

			if (shouldDoVTimer == true)
			{
				this.SetVerticalScrollTimer(nTime);
			}
			else
			{
				this.KillVerticalScrollTimer();
			}
			#endregion
		}

		#endregion
		#endregion // Protected/Internal
	}
}
