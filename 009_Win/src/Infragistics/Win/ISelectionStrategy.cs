using System;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win
{
	#region ISelectionStrategy

	/// <summary>
	/// ISelectionStrategy defines common behaviors amongst all strategies.
	/// </summary>
	public interface ISelectionStrategy
	{
		#region OnMouseMessage

		/// <summary>
		/// Performs default selection processing based on the specific strategy being used.
		/// </summary>
		/// <param name="item">An ISelectableItem</param>
		/// <param name="msginfo">A MouseMessageInfo instance describing the mouse message and state</param>
		bool OnMouseMessage( ISelectableItem item, ref MouseMessageInfo msginfo );

		#endregion // OnMouseMessage

		#region ProcessKeyBoardItem( ISelectabelItem item, bool shift, bool control )

		/// <summary>
		/// Processes an item based on keyboard navigation.
		/// </summary>
		/// <param name="item">The item being navigated to</param>
		/// <param name="shift">Whether the shift key is down</param>
		/// <param name="control">Whether the control key is down</param>
		/// <returns>Whether the item was processed</returns>
		bool ProcessKeyBoardItem( ISelectableItem item, bool shift, bool control );

		#endregion // ProcessKeyBoardItem( ApplicationItemInfo item, bool shift, bool control )

		#region ProcessKeyBoardItem( ISelectabelItem item, bool shift, bool control, bool forceToggle )

		/// <summary>
		/// Processes an item based on keyboard navigation.
		/// </summary>
		/// <param name="item">The item being navigated to</param>
		/// <param name="shift">Whether the shift key is down</param>
		/// <param name="control">Whether the control key is down</param>
		/// <param name="forceToggle">Forces the selection to be toggled</param>
		/// <returns>Whether the item was processed</returns>
		bool ProcessKeyBoardItem( ISelectableItem item, bool shift, bool control, bool forceToggle );

		#endregion // ProcessKeyBoardItem( ApplicationItemInfo item, bool shift, bool control, bool forceToggle )

		#region OnCancelMode

		/// <summary>
		/// Allows each selection strategy to indicate whether it's still active.
		/// </summary>
		void OnCancelMode();

		#endregion // OnCancelMode

		#region IsMultiSelect

		/// <summary>
		/// Boolean to indicate if the current Strategy is a multi-selection strategy.
		/// </summary>
		bool IsMultiSelect
		{
			get;
		}

		#endregion // IsMultiSelect

		#region IsSingleSelect

		/// <summary>
		/// Boolean indicating whether the current Strategy object is a single selection strategy.
		/// </summary>
		bool IsSingleSelect
		{
			get;
		}
		#endregion // IsSingleSelect

		#region CanItemBeNavigatedTo
		
		/// <summary>
		/// Determines whether the specified item can be navigated to.
		/// </summary>
		/// <param name="selectableItem">An ISelectableItem</param>
		/// <param name="shiftKeyDown">Whether the shift key is down</param>
		/// <param name="ctlKeyDown">Whether the control key is down</param>
		bool CanItemBeNavigatedTo( ISelectableItem selectableItem, bool shiftKeyDown, bool ctlKeyDown );
		
		#endregion // CanItemBeNavigatedTo
	}

	#endregion // ISelectionStrategy
}
