#region Using directives

using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Runtime.Serialization.Formatters.Soap;

#endregion // Using directives

namespace Infragistics.Win
{
	#region SelectionStrategySingle
	/// <summary>
	/// The SelectionStrategySingle class implements single selection behavior.
	/// </summary>
	public class SelectionStrategySingle : SelectionStrategyBase
	{
		#region Constructors

		/// <summary>
		/// Creates a new instance of the SelectionStrategySingle class.
		/// </summary>
		/// <param name="selectionManager"></param>
		public SelectionStrategySingle(ISelectionManager selectionManager) : base(selectionManager)
		{
		}

		#endregion // Constructors

		#region Properties
		
		/// <summary>
		/// Returns True.
		/// </summary>
		public override bool IsSingleSelect
		{
			get {return true;}
		}
		#endregion // Properties

		#region Overridden Methods

		#region SelectionStrategyBase Overrides

		/// <summary>
		/// Processes multiple mouse message.
		/// </summary>
		/// <param name="item">The element in concern.</param>
		/// <param name="msginfo">The mouse info.</param>
		/// <returns>True on down and up messages, false otherwise.</returns>
		public override bool OnMouseMessage(ISelectableItem item, ref MouseMessageInfo msginfo)
		{
			if (MouseMessageType.Down == msginfo.MouseMessageType)
				return this.OnMouseDown(item,ref msginfo);
			else if (MouseMessageType.Up == msginfo.MouseMessageType)
			{
				// Kill the scroll timers.
				this.KillHorizontalScrollTimer();
				this.KillVerticalScrollTimer();
				
				if (this.inDragMode)
				{
					SelectionManager.OnDragEnd(false);
					this.inDragMode = false;
				}
				Utilities.SetControlCapture(this.SelectionManager.GetControl(), false);
				SelectionManager.OnMouseUp(ref msginfo);
			}
			else if (MouseMessageType.Move == msginfo.MouseMessageType)
				this.OnMouseMove(item, ref msginfo);
			
			return false;
		}

		#endregion // SelectionStrategyBase Overrides

		#endregion // Overridden Methods

		#region Public Methods

		/// <summary>
		/// Handles mouse down messages.
		/// </summary>
		/// <param name="item">Element where the mouse was clicked down.</param>
		/// <param name="msginfo">Mouse info.</param>
		/// <returns>True if the message was processed, false otherwise.</returns>
		public virtual bool OnMouseDown(ISelectableItem item, ref MouseMessageInfo msginfo)
		{
			return this.OnMouseDown(item, ref msginfo, false);
		}

        #region OnMouseDown

        /// <summary>
        /// Handles mouse down messages.
        /// </summary>
        /// <param name="item">Element where the mouse was clicked down.</param>
        /// <param name="msginfo">Mouse info.</param>
        /// <param name="forceDrag">Forces a drag to be started.</param>
        /// <returns>True if the message was processed, false otherwise.</returns>
        public virtual bool OnMouseDown(ISelectableItem item, ref MouseMessageInfo msginfo, bool forceDrag)
        {
            this.xPos = msginfo.X;
            this.yPos = msginfo.Y;
            this.Item = item;

            Utilities.SetControlCapture(this.SelectionManager.GetControl(), true);

            // If the item to be selected is not activated, return.
            bool activated = this.SelectionManager.ActivateItem(item);
            if (activated) 
                return false;

            if (item.IsSelected) 
            {
                if (item.IsDraggable) 
                {
                    this.SetState(SelectState.PreDrag);
                } 
                else 
                {
                    this.SetState(SelectState.PreEdit);
                }
            
                return true;
            }
            
            this.SetState(SelectState.SingleSelect);
            
            this.SelectionManager.SelectItem(item, true);

            if ( forceDrag && item.IsDraggable )
                this.SetState(SelectState.PreDrag);
            
            return true;
        }
        #endregion // OnMouseDown

        /// <summary>
		/// Processes mouse move messages.
		/// </summary>
		/// <param name="item">The element where the mouse hovered.</param>
		/// <param name="msginfo">The message info.</param>
		public virtual void OnMouseMove(ISelectableItem item, ref MouseMessageInfo msginfo)
		{
				if (inDragMode)
				{
					DragMove(msginfo);
				}
				else
				{
					if (this.state == SelectState.PreDrag && this.ShouldStartDrag(msginfo.X, msginfo.Y))
					{
						this.DragStart();
					}
					else
					{
						// Make sure to set the timer going.
						Point hitPointFromMousePosition  = new Point(msginfo.X, msginfo.Y);
						this.ManageTimers(hitPointFromMousePosition);

						if (this.ShouldSelectOnDrag)
						{
							this.SelectItemAtPoint(hitPointFromMousePosition);
						}
					}
				}
		}


        /// <summary>
        /// Handles sending a new select item to the selection manager.
        /// </summary>
        /// <param name="point">The point for the new item that we need.</param>
        protected virtual void SelectItemAtPoint(Point point)
        {
            if (this.ignoreNextMouseMove || SelectionStrategyBase.IsLeftButtonDown() == false)
            {
                this.ignoreNextMouseMove = false;
                this.KillHorizontalScrollTimer();
                this.KillVerticalScrollTimer();
                return;
            }

            ISelectableItem item = this.SelectionManager.ItemNearestPoint(point, this.Item);
            if (item == null || item == this.Item || item.GetType() != this.Item.GetType())
            {
                return;
            }

            bool selectionCancelled = this.SelectionManager.SelectItem(item, true);
            if (!selectionCancelled)
                this.Item = item;
        }

        /// <summary>
		/// Processes mouse move messages.
		/// </summary>
		/// <param name="e">The monikerized mouse message info.</param>
		public virtual void OnMouseMove(MouseEventArgs e)
		{
			if (this.state == SelectState.PreDrag && ShouldStartDrag(e.X, e.Y)) 
			{
				this.DragStart();
			}
		}

		/// <summary>
		/// Processes mouse up messages.
		/// </summary>
		/// <param name="e">The monikerized mouse up message.</param> 
		/// <returns>False by default once the selection manager reset.</returns>
		public virtual bool OnMouseUp(MouseEventArgs e)
		{
			this.SelectionManager.OnDragEnd(false);
			this.inDragMode = false;
			Utilities.SetControlCapture(this.SelectionManager.GetControl(), false);
			
			return false;
		}

		#endregion // Public Methods

		#region Keyboard Infrastructure

		#region ProcessKeyBoardItem

		/// <summary>
		/// /// Process keyboard activity.
		/// </summary>
		/// <param name="item">The element that triggered the event.</param>
		/// <param name="shift">Raised if the shift key pressed down.</param>
		/// <param name="control">Raised if the control key pressed down.</param>
		/// <param name="forceToggle">Forces the toggle of the selection.</param>
        /// <returns>True if the action was handled. False, otherwise.</returns>
		public override bool ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control, bool forceToggle)
		{
			if (forceToggle)
				return false;
			
			return this.ProcessKeyBoardItem(item, shift, control);
		}

		/// <summary>
		/// Process keyboard activity while in single selection mode. 
		/// </summary>
		/// <param name="item">The element that triggered the event.</param>
		/// <param name="shift">Raised if the shift key pressed down.</param>
		/// <param name="control">Raised if the control key pressed down.</param>
        /// <returns>True if the action was handled. False, otherwise.</returns>
		public override bool ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control)
		{
			this.Item = item;

			bool activated = this.SelectionManager.ActivateItem(item);
			if( activated)
				return false;

			this.SetState(SelectState.SingleSelect);
			
			if (item.IsSelected)
				return true;
			
			this.SelectionManager.SelectItem(item, true);
			
			return true;
		}
		#endregion // ProcessKeyBoardItem
		#endregion // Keyboard Infrastructure

		#region Drag Selection


		/// <summary>
		/// /// Should this guy select stuff on a drag? 
		/// </summary>
		internal protected virtual bool ShouldSelectOnDrag
		{
			get{ return true;}
		}


		#endregion
	
	}
	#endregion // SelectionStrategySingle
}
