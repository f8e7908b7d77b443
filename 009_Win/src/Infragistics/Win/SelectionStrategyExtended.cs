#region Using directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Runtime.Serialization.Formatters.Soap;

#endregion // Using directives

namespace Infragistics.Win
{
	#region SelectionStrategyExtended
	/// <summary>
	/// The SelectionStrategyExtended implements standard Windows selection logic handling single selection,
	/// multi-selection, discontiguous selection and mouse, mouse+shift, mouse+ctl
	/// </summary>
	public class SelectionStrategyExtended : SelectionStrategyBase
	{
		#region Private Members
		private System.Windows.Forms.Timer dragTimer;
		private bool isInManualDragMode;
		private bool selectionDragEventCancelled;
		private bool forceDrag;

		/// <summary>
		/// // Determines whether an item is getting selected, or unselected.
		/// </summary>
		protected bool select = true;

        private bool overrideCallerMouseStatus = true;

		#endregion // Private Members

		#region Constructor
		
		/// <summary>
		/// Creates a new instance of the SelectionStrategyExtended.
		/// </summary>
		/// <param name="selectionManager"></param>
		public SelectionStrategyExtended(ISelectionManager selectionManager) : base(selectionManager)
		{

		}

		/// <summary>
		/// Creates a new instance of the SelectionStrategyExtended.
		/// </summary>
		/// <param name="selectionManager"></param>
		/// <param name="overrideCallerMouseStatus">NOT USED BY CODEGEN</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public SelectionStrategyExtended(ISelectionManager selectionManager, bool overrideCallerMouseStatus) : this(selectionManager)
		{
			this.overrideCallerMouseStatus = overrideCallerMouseStatus;
		}

		#endregion // Constructor

		#region Properties
		
		public override bool IsMultiSelect
		{
			get {return true;}
		}

		/// <summary>Overriden in subclasses to lock the selection strategy to contiguous selection.</summary>
		public virtual bool IsDiscontiguousAllowed
		{
			get {return true;}
		}

		#endregion // Properties
		
		#region Overridden Methods

		#region SelectionStrategyBase Overrides
		/// <summary>
		/// Handles mouse messages.
		/// </summary>
		/// <param name="item">The selection item in concern.</param>
		/// <param name="msginfo">The message info.</param>
		/// <returns>True, if a message was handled.</returns>
		public override bool OnMouseMessage(ISelectableItem item, ref MouseMessageInfo msginfo)
		{
			if (MouseMessageType.Down == msginfo.MouseMessageType )
				return this.OnMouseDown(item,ref msginfo);
			else if (MouseMessageType.Up == msginfo.MouseMessageType)
			{
				// When dragging, SelectionManager.OnMouseUp() is not called unless
				// CallMouseUpAfterDragEnd allows it.
				// 
				bool inDragMode = this.inDragMode;
				bool retValue = this.OnMouseUp(item, ref msginfo);

				if (inDragMode && !this.CallMouseUpAfterDragEnd)
				{
					return retValue;
				}

				this.SelectionManager.OnMouseUp(ref msginfo);
				return retValue;
			}
			else if (MouseMessageType.Move == msginfo.MouseMessageType)
				this.OnMouseMove(item, ref msginfo);

			return false;
		}

		/// <summary>
		/// Processes mouse down messages.
		/// </summary>
		/// <param name="item">The hit item.</param>
		/// <param name="msginfo">The message info.</param>
		/// <returns>True, if the message was handled.</returns>
		public virtual bool OnMouseDown(ISelectableItem item, ref MouseMessageInfo msginfo)
		{
			return this.OnMouseDown(item, ref msginfo, false);
		}

		public override bool CanItemBeNavigatedTo(ISelectableItem selectableItem, bool shiftKeyDown, bool ctlKeyDown)
		{
			if ( base.CanItemBeNavigatedTo(selectableItem, shiftKeyDown, ctlKeyDown) == false )
				return false;

			if ( shiftKeyDown || ctlKeyDown )
				return this.SelectionManager.IsItemSelectableWithCurrentSelection(selectableItem);

			return true;
		}
		#endregion

		#endregion // Overridden Methods

		#region OnMouseDown

		/// <summary>
		/// /// Processes mouse down messages.
		/// </summary>
		/// <param name="item">The hit item.</param>
		/// <param name="msginfo">The message info.</param>
		/// <param name="forceDrag"></param>
		/// <returns></returns>
		public bool OnMouseDown(ISelectableItem item, ref MouseMessageInfo msginfo, bool forceDrag)
		{
			this.isInManualDragMode = false;

			// If shift or ctrl is pressed while mouse down then only allow selectable items to be selected.
			// 
			bool shiftDown = false;
			if ( (Control.ModifierKeys & Keys.Shift) == Keys.Shift )
				shiftDown = true;
			
			bool ctlDown = false;
			if ( (Control.ModifierKeys & Keys.Control) == Keys.Control && this.IsDiscontiguousAllowed )
				ctlDown = true;

			if ( ( shiftDown || ctlDown ) && !this.SelectionManager.IsItemSelectableWithCurrentSelection( item ) )
				return false;

			this.xPos = msginfo.X;
			this.yPos = msginfo.Y;
			this.Item = item;
			this.select = true;

			Utilities.SetControlCapture(this.SelectionManager.GetControl(), true);

			bool activated = this.SelectionManager.ActivateItem(item);
			if (activated) 
				return false;

			// If the item being clicked on is already selected, not selectable, or a drag is forced,
			// go into a pre-drag state.
			if (item.IsSelected || !item.IsSelectable || forceDrag == true)
			{
				//If this item is dragable, set the state into pre-drag mode.				
				if (item.IsDraggable)
				{
					this.SetState(SelectState.PreDrag);

					// Keep track of force drag. Since a drag operation drag start the
					// drag operation without waiting for the user to move the mouse.
					// 
					this.forceDrag = forceDrag;
				}
				// If we are processing a ctrl+down, and this is selectable.
				else if ( ctlDown == true ) 
					this.SetState(SelectState.ExtSelect);
				else
				{
					// Set the state to potential pre drag state, where we are handling this the same 
					// as an extselect, until we can determine if the drag will be executed.
					this.SetState(SelectState.PotentialPreDrag);

					// Reset our public property
					this.selectionDragEventCancelled = false;

					// Reset the need timer
					this.StartDragTimer();
				}

				if ( shiftDown == true && ( this.state == SelectState.PreDrag || this.state == SelectState.PotentialPreDrag ) )
				{
					this.SelectionManager.ClearInitialSelection();

					if ( ctlDown == true )
					{
						this.SelectionManager.SetInitialSelection( item );
                        
						ISelectableItem pivotItem = this.SelectionManager.GetPivotItem( item );
						this.select = null != pivotItem && pivotItem.IsSelected;
						
						if ( this.select )
							this.SelectionManager.SelectRange( item, false );
						else
							this.SelectionManager.UnselectRange( item, false );
					}
					else
						this.SelectionManager.SelectRange( item, true );

					return false;
				}
			}
			else // The item that was clicked is not selected.
			{ 			
				// Change from pre-drag to know we are in an extending selection.
				this.SetState(SelectState.ExtSelect);
			}
            
			this.SelectionManager.SetPivotItem( item, shiftDown );

			// When we are selecting an already selected item without the 
			// Control key being down, wait for a mouseUp to completed the process.
			if (item.IsSelected && item.IsDraggable)
			{
				if ( ctlDown == true )
					this.select = false;

				return false;
			}

			// If ctrl is down
			if ( ctlDown == true )
			{
				if ( !forceDrag )
				{
					// Set the selected strategy to control click mode.
					this.SetState(SelectState.CtlClick);
				}

				if ( !shiftDown )
				{
					// Determine if we are going to select this item or not.
					this.select = !item.IsSelected;
				}
				else
				{
					this.select = this.SelectionManager.GetPivotItem( item ).IsSelected;
				}
			}
			else // In an extended selection type operation. --> so reset the entire selection.
			{ 
				if (item.IsSelected)
					return false;
			}

			this.SelectionManager.ClearInitialSelection();
			if ( ctlDown == true )
				this.SelectionManager.SetInitialSelection( item );

			// If shift is down, do a range selection.
			if (shiftDown)
			{
				if ( ctlDown == true )
				{
					if ( this.select == true )
						this.SelectionManager.SelectRange(item, false);
					else
						this.SelectionManager.UnselectRange(item, false);
				}
				else
					this.SelectionManager.SelectRange(item, true);
			}
			else if ( ctlDown == true )
			{
				if ( this.select == true )
					this.SelectionManager.SelectItem(item, false);
				else
					this.SelectionManager.UnselectItem(item, false);
			}
			else
				this.SelectionManager.SelectItem(item, true);

			// Once we have done the work, determine if the max items were exceeded.
			if ( this.select == true && this.SelectionManager.IsMaxSelectedItemsExceeded(item) ) 
				return false;
				
			return true;
		}
		#endregion // OnMouseDown

        #region DragTimerFired - SEC007
        /// <summary>
        /// /// Handels the state of the selection manager when a drag timer is fired.
        /// </summary>
        /// <param name="sender">The drag timer.</param>
        /// <param name="e">Event args.</param>
        internal void DragTimerFired(object sender, EventArgs e)
        {
            //	SelectionManager now needs to know the item that is being dragged in addition to
            //	the point that the user clicked at. 
            if (this.SelectionManager.OnDragStart(this.Item, new System.Drawing.Point(this.xPos, this.yPos)) == true)
            {
                this.selectionDragEventCancelled = true;
            }
            else
            {
                this.isInManualDragMode = true;
            }

            // Stop the timer.
            this.StopDragTimer();
        } 
        #endregion // DragTimerFired - SEC007

		#region OnMouseUp
		/// <summary>
		/// Processes mouse up messages.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="msginfo"></param>
		/// <returns></returns>
		public virtual bool OnMouseUp(ISelectableItem item, ref MouseMessageInfo msginfo)
		{
			// Stop the drag timer since we are no longer in a drag.
			this.StopDragTimer();

			// Kill the scroll timers.
			this.KillHorizontalScrollTimer();
			this.KillVerticalScrollTimer();

			//	SelectionManager now needs to release the capture since it set
			// it in DragStart. 
			if (this.inDragMode)
			{
				this.SelectionManager.OnDragEnd(false);
				this.inDragMode = false;
				Utilities.SetControlCapture(this.SelectionManager.GetControl(), false);

				// Exit the method. Thus ending the drag.
				return true;
			}

			// Handle pre-drag states.
			this.ignoreNextMouseMove = false;

			// If the state was neither in pre-drag or potential pre-drag mode, just re-set our state.
			if (this.state != SelectState.PreDrag && this.state != SelectState.PotentialPreDrag ) 
			{
				Utilities.SetControlCapture(this.SelectionManager.GetControl(), false);
				this.SetState(SelectState.ExtSelect);
				return false;
			}

			Utilities.SetControlCapture(this.SelectionManager.GetControl(), false);

			this.SelectionManager.TranslateItem(ref item);

			if (item == null || this.Item == null || (item.GetType() != this.Item.GetType()))
			{
				return false;
			}

			// if shift is down, don't deselect a currently selected item --> do nothing. 
			// Didn't put state in test for cases where you're in an ExtSelect due to ctrl down which also uses select method
			if ( (this.state == SelectState.PreDrag || this.state == SelectState.PotentialPreDrag ) )
			{
				bool shiftDown = false;
				if ( ( Control.ModifierKeys & Keys.Shift ) == Keys.Shift )
					shiftDown = true;
			
				if ( shiftDown == true )
					return false;
			}

			if ( this.SetPivotItemOnMouseUp )
				this.SelectionManager.SetPivotItem( item, false );

			bool ctlDown = false;
			if ( ( Control.ModifierKeys & Keys.Control ) == Keys.Control
				&& this.IsDiscontiguousAllowed
				)
				ctlDown = true;

			if ( ctlDown == true )
			{
				if ( this.select == true )
					this.SelectionManager.SelectItem(item, false);
				else
					this.SelectionManager.UnselectItem(item, false);
			}
			else
				this.SelectionManager.SelectItem(item, true);

			return true;
		}

		#endregion // OnMouseUp

		#region OnDragStartCanceled
		/// <summary>
		/// Processes drag startup cancelations.
		/// </summary>
		protected override void OnDragStartCanceled()
		{
		}
		#endregion // OnDragStartCanceled

		#region OnMouseMove
		/// <summary>
		/// Processes mouse messages.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="msginfo"></param>
		public virtual void OnMouseMove(ISelectableItem item, ref MouseMessageInfo msginfo)
		{
			if (this.inDragMode)
			{
				DragMove(msginfo);
			}
			else 
			{
				bool forceDragStart = false;

                // If we've fired the manual dragging timer, and then move the mouse
                // we are telling the software we aren't going to do manual dragging,
                // which is not really what is desired. 
                // What we should instead do is revert ourselves to an ExtSelect mode
                // preventing a drag from happening.
                if (this.state == SelectState.PotentialPreDrag && this.isInManualDragMode)
                {
                    Utilities.SetControlCapture(this.SelectionManager.GetControl(), false);
                    this.SetState(SelectState.ExtSelect);
                    return;
                }

				bool ctlDown = false;
				if ( ( Control.ModifierKeys & Keys.Control ) == Keys.Control )
					ctlDown = IsDiscontiguousAllowed;

				if ( this.state == SelectState.PreDrag || this.state == SelectState.PotentialPreDrag )
				{
					// Should we drag. If we shouldn't then let the behavior fall through.
					if ( true == ShouldStartDrag(msginfo.X, msginfo.Y) )
					{
						if ( this.state == SelectState.PreDrag )
						{
							object dragMouseButtons = null;
							if ( !overrideCallerMouseStatus )
								dragMouseButtons = msginfo.Buttons;

							this.DragStart(dragMouseButtons);
							this.forceDrag = false;

							if ( ctlDown && null != item )
							{
								this.SelectionManager.ClearInitialSelection();
								this.SelectionManager.SetInitialSelection(item);
							}

							// Re-set the state back from being in "Pre Drag".
							this.SetState(SelectState.ExtSelect);
							return;
						}
						else
						{
							forceDragStart = true;

							// Stop the drag timer so that it doesn't start a drag operation while
							// the selection is being extended.
							//
							this.StopDragTimer();
						}
					}
				}

				Point hitPointFromMousePosition = new Point(msginfo.X, msginfo.Y);

				// Retrieve the mouse button state. 
				bool leftMouseDown;
				
				if (overrideCallerMouseStatus)			
					leftMouseDown = SelectionStrategyBase.IsLeftButtonDown();
				else
					leftMouseDown = ((MouseButtons.Left & msginfo.Buttons) == MouseButtons.Left);

				if (!leftMouseDown)
				{
					KillHorizontalScrollTimer();
					KillVerticalScrollTimer();
					
				}
				else //go off and start the timers if we meed them. 
				{
					this.ManageTimers(hitPointFromMousePosition);
				}

				if (this.ignoreNextMouseMove || !leftMouseDown)
				{
					this.ignoreNextMouseMove = false;

					return;
				}

				// Retrieve the selection item nearest to the provided point.
				item = this.SelectionManager.ItemNearestPoint(hitPointFromMousePosition,this.Item);

				this.SelectionManager.TranslateItem(ref item);
                
				// If we're in PotentialPreDrag and the drag was cancelled or forced, extend the selection.
				if (this.state == SelectState.PotentialPreDrag && (this.selectionDragEventCancelled || forceDragStart))
				{
					SetState(SelectState.ExtSelect);
				}
				else if (item == null || item == this.Item)
					return;
                
				// If we are forcing a drag don't start a selection.
				if (this.forceDrag == true )
					return;

				// Set the current item.
				this.Item = item;

				bool activated = this.SelectionManager.ActivateItem(item);
				if (activated) 
					return;
                
				if ( ctlDown == true )
					this.SelectionManager.SelectRange(item, false);
				else
					this.SelectionManager.SelectRange(item, true);

				// Once we have done the work , determine if the max items were exceeded.
				if ( this.select == true ) 
					this.SelectionManager.IsMaxSelectedItemsExceeded(item);

				ignoreNextMouseMove = true;
			}
		}
		#endregion // OnMouseMove

		#region Timer Infrastructure
		private void StartDragTimer()
		{
			// First stop the timer. There only should ever be one timer running at any given time.
			this.StopDragTimer();

			// Create a new timer instance, and store its reference.
			System.Windows.Forms.Timer temp = dragTimer = Utilities.CreateTimer();

			// Configure the event handers.
			temp.Tick += new EventHandler(this.DragTimerFired);
			temp.Interval = 750;
			// Start the timer
			temp.Start();
		}

		private void StopDragTimer()
		{
			if (this.dragTimer == null)
				return;

			System.Windows.Forms.Timer temp = this.dragTimer;
			this.dragTimer = null;
			temp.Tick -= new EventHandler(this.DragTimerFired);
			temp.Stop();
            temp.Dispose();
		}
		#endregion


		#region Keyboard Infrastructure

		#region ProcessKeyBoardItem

		/// <summary>
		/// Processes keyboard messages. This method controls the behavior on key down: how shift and ctrl 
		/// keys work. 
		/// </summary>
		/// <param name="item">The element in concern.</param>
		/// <param name="shift">True if the shift key clicked down.</param>
		/// <param name="control">True if the control button clicked down.</param>
		/// <returns>True if the selection state is remained unaltered and ActivateItem returns false. False, 
		/// otherwise.
		/// </returns>
		public override bool ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control)
		{
			return this.ProcessKeyBoardItem(item, shift, control, false);
		}

		/// <summary>
		/// / // Process keyboard activity.
		/// </summary>
		/// <param name="item">The element that triggered the event.</param>
		/// <param name="shift">Raised if the shift key pressed down.</param>
		/// <param name="control">Raised if the control key pressed down.</param>
		/// <param name="forceToggle">Indicates whether to force the toggle of the selection.</param>
        /// <returns>
		/// True if the action was handled. False, otherwise.
		/// </returns>
		public override bool ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control, bool forceToggle)
		{
			bool shiftDown = shift;
			bool ctlDown = false;
            
			if ( control || forceToggle )
				ctlDown = this.IsDiscontiguousAllowed;
			
			if ( shiftDown && !this.SelectionManager.IsItemSelectableWithCurrentSelection( item ) )
				return false;

			// If item to select does not get activated, return.
			if (this.SelectionManager.ActivateItem(item)) 
				return false;

			if ( !shiftDown && ctlDown && !forceToggle )
				return true;

			this.Item = item;
			
			this.select = true; 
			
			this.SetState(SelectState.ExtSelect);

		
			this.SelectionManager.SetPivotItem( item, shiftDown ); 
			
			
			// If the item already selected, and the item is a draggable, return.
			if (!ctlDown && item.IsSelected && item.IsDraggable)
			{
				if ( ctlDown == true )
					this.select = false;

				if ( forceToggle == true || ctlDown == true )
					return false;
			}

			if (ctlDown)
			{
				this.SetState(SelectState.CtlClick);
				if (!shiftDown)
				{
					// Determine if we are going to select this item or not.
					this.select = item.IsSelected == false;
				}
				else
				{
					this.select = this.SelectionManager.GetPivotItem( item ).IsSelected;
				}
			}

			if ( this.select && ctlDown == true )
			{
				// If this causes max selected item count to be exceeded don't allow it.
				if ( this.SelectionManager.IsMaxSelectedItemsExceeded(item) )
					return false;
			}

			if ( !ctlDown )
				this.SelectionManager.ClearInitialSelection();
			
			if ( ctlDown == true && shiftDown == false )
				this.SelectionManager.SetInitialSelection( item );

			if ( shiftDown == true )
			{
				if ( ctlDown == true )
				{
					this.SelectionManager.EnterSnakingMode( item );
					if ( this.select == true )
						this.SelectionManager.SelectRange( item, false );
					else
						this.SelectionManager.UnselectRange( item, false );
				}
				else
					this.SelectionManager.SelectRange(item, true);
			}
			else if ( ctlDown == true )
			{
				if ( this.select == true )
					this.SelectionManager.SelectItem(item, false);
				else
					this.SelectionManager.UnselectItem(item, false);
			}
			else
				this.SelectionManager.SelectItem(item, true);

            
			// Once we have done the work e.g. made the item selected (or un-made it selected in Check boxes mode)
			// we need to determine if the max items were exceeded in case the user clicked a cell while ctl is down.
			//

			//If this causes max selected item count to be exceeded don't allow it.
			if ( this.select && this.SelectionManager.IsMaxSelectedItemsExceeded(item) )
				return false;
				
			return true;
		}

        #endregion // ProcessKeyBoardItem

        #region SetPivotItemOnMouseUp
        /// <summary>
        /// Gets a value that indicates whether to set the pivot item on mouse up or not.
        /// </summary>
        protected virtual bool SetPivotItemOnMouseUp { get { return true; } }
        #endregion // SetPivotItemOnMouseUp

        #region CallMouseUpAfterDragEnd
        /// <summary>
		/// Gets a value that indicates whether to call OnMouseUp after the drag has ended or not.
		/// </summary>
		protected virtual bool CallMouseUpAfterDragEnd
		{
			get
			{
                return true;
			}
		}

		#endregion // CallMouseUpAfterDragEnd
		#endregion // Keyboard Infrastructure
	}
	#endregion // SelectionStrategyExtended
}
