#region Using directives

using Infragistics.Shared;
using System.Windows.Forms;

#endregion // Using directives

namespace Infragistics.Win
{
	#region SelectionStrategyNone
	/// <summary>
	/// The SelectionStrategyNone implements no selection logic.
	/// </summary>
	public class SelectionStrategyNone : SelectionStrategyBase
	{		
		#region Constructor
		
		/// <summary>
		/// Creates a new instance of the SelectionStrategyNone class.
		/// </summary>
		/// <param name="selectionManager"></param>
		public SelectionStrategyNone(ISelectionManager selectionManager) : base(selectionManager)
		{

		}
		#endregion // Constructor

		#region Overridden Methods
		#region SelectionStrategyBase Overrides
		/// <summary>
		/// Processes messages in cancel mode.
		/// </summary>
		/// <param name="item">The element to work with.</param>
		/// <param name="msginfo">The mouse message info.</param>
		/// <returns>True in cases of down and up messages, false otherwise.</returns>
		public override bool OnMouseMessage(ISelectableItem item, ref MouseMessageInfo msginfo)
		{
			if (MouseMessageType.Down == msginfo.MouseMessageType)
				return this.OnMouseDown(item,ref msginfo);
			else if (MouseMessageType.Up == msginfo.MouseMessageType)
			{
				// Kill the timers here cuz we are sorta goin offline.
				this.KillHorizontalScrollTimer();
				this.KillVerticalScrollTimer();
				
				// Do this cuz you want the DragEnd message to other items, but don't let this guy handle the mouse up, cuz we already have.
				SelectionManager.OnDragEnd(false);
				this.inDragMode = false;
				Utilities.SetControlCapture(this.SelectionManager.GetControl(), false);
				SelectionManager.OnMouseUp(ref msginfo);
			}
			else if (MouseMessageType.Move == msginfo.MouseMessageType)
				this.OnMouseMove(item, ref msginfo);
				
			return false;
		}
		#endregion
		#endregion // Overridden Methods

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
		/// Processes keyboard messages. This method controls the behavior on key down: how shift and ctrl 
		/// keys work. 
		/// </summary>
		/// <param name="item">The element in concern.</param>
		/// <param name="shift">True if the shift key clicked down.</param>
		/// <param name="control">True if the control button clicked down.</param>
        /// <returns>
		/// True if the selection state is remained unaltered and ActivateItem returns false. False, otherwise.
		/// </returns>
		public override bool ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control)
		{
			bool activated = this.SelectionManager.ActivateItem(item);
			if (activated) 
				return false;
			
			this.Item = item;
			
			return true;
		}

		#endregion // ProcessKeyBoardItem

		#region OnMouseDown
		/// <summary>
		/// Processes mouse down messages.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="msginfo"></param>
		/// <returns></returns>
		public virtual bool OnMouseDown(ISelectableItem item, ref MouseMessageInfo msginfo)
		{
			this.xPos = msginfo.X;
			this.yPos = msginfo.Y;

			if (SelectionStrategyBase.IsLeftButtonDown())
			{
				this.ignoreNextMouseMove = false;
				Utilities.SetControlCapture(this.SelectionManager.GetControl(), true);
			}
			
			bool activated = this.SelectionManager.ActivateItem(item);
			if (activated) 
				return false;
			
			this.Item = item;
			
			return true;
		}
		#endregion // OnMouseDown

		#region OnMouseMove
		/// <summary>
		/// Processes mouse move messages.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="msginfo"></param>
		public virtual void OnMouseMove(ISelectableItem item, ref MouseMessageInfo msginfo)
		{
			if (inDragMode)
			{
				DragMove(msginfo);
			}
			else
			{ 
				if (ShouldStartDrag(msginfo.X, msginfo.Y))
					this.DragStart();
			}
		}
		#endregion // OnMouseMove
		#endregion // Keyboard Infrastructure
	}
	#endregion // SelectionStrategyNone
}
