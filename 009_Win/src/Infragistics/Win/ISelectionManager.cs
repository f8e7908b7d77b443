using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// ISelectionManager defines common behaviors amongst ISelectableUIs.
	/// </summary>
	public interface ISelectionManager
	{
		/// <summary>
		/// Activates an specified item.
		/// </summary>
		/// <param name="item">The item</param>
		bool ActivateItem( ISelectableItem item );

		/// <summary>
		/// Selects an item.
		/// </summary>
		/// <param name="item">An ISelectableItem</param>
		/// <param name="forceToggle">Forces the selection to be toggled</param>
		bool SelectItem( ISelectableItem item, bool forceToggle );	

		/// <summary>
		/// Unselects an item.
		/// </summary>
		/// <param name="item">An ISelectableItem</param>
		/// <param name="forceToggle">Forces the selection to be toggled</param>
		bool UnselectItem( ISelectableItem item, bool forceToggle );	

		/// <summary>
		/// Selects a range of items.
		/// </summary>
		/// <param name="item">An ISelectableItem</param>
		/// <param name="forceToggle">Forces the selection to be toggled</param>
		bool SelectRange( ISelectableItem item, bool forceToggle );	
		
		/// <summary>
		/// Unselects a range of items.
		/// </summary>
		/// <param name="item">An ISelectableItem</param>
		/// <param name="forceToggle">Forces the selection to be toggled</param>
		bool UnselectRange( ISelectableItem item, bool forceToggle );	


		/// <summary>
		/// Sets the pivot item to be used for a range selects.
		/// </summary>
		/// <param name="item">An ISelectableItem</param>
		/// <param name="isRangeSelect">Flag to indicate that that pivot item will be used for a range select</param>
		void SetPivotItem( ISelectableItem item, bool isRangeSelect );

		/// <summary>
		/// Returns the pivot item for the specified item. NOTE: the item provided may be 
		/// stored and used as the corresponding pivot item.
		/// </summary>
		/// <param name="item">An ISelectableItem</param>
		ISelectableItem GetPivotItem( ISelectableItem item );


		/// <summary>
		/// Called to determine is the specified item exceeds the maximum number of selected items.
		/// </summary>
		/// <param name="item">item.</param>
		bool IsMaxSelectedItemsExceeded( ISelectableItem item );

		/// <summary>
		/// Called to clear the initial selection that may have been saved as part of a drag operation.
		/// </summary>
		void ClearInitialSelection();

		/// <summary>
		/// Stores the initial item that will be selected during a drag operation.
		/// </summary>
		/// <param name="item">The item to store as the initial selection</param>
		void SetInitialSelection( ISelectableItem item );
	
		/// <summary>
		/// Translates the item by routing it through the designated translator.
		/// </summary>
		/// <param name="item">The item to translate and replace upon rreturn. Note that this
		/// parameter is passed by reference so that the value can be updated with the new item
		/// or set to null.</param>
		void TranslateItem( ref ISelectableItem item );


		/// <summary>
		/// Called when a drag operation starts.
        /// </summary>
        /// <param name="item">the item.</param>
        /// <param name="mousePosition">the mouse position.</param>
		bool OnDragStart( ISelectableItem item, Point mousePosition ); 

		/// <summary>
		/// Called before any mouse move processing is done. This allows the manager to hide any tooltips 
		/// that might be showning that that might partially obscure the scollbar arrows
		/// </summary>
		/// <param name="msginfo">The mouse message being processed</param>
		void OnDragMove( ref MouseMessageInfo msginfo ); 

		/// <summary>
		/// Called at the end of a drag operation. 
		/// </summary>
		/// <param name="cancelled">Flag to indicate whether the drag operation was cancelled.</param>
		void OnDragEnd( bool cancelled ); 

		/// <summary>
		/// A currently captured item has received a WM_MOUSEUP message.
		/// </summary>
		/// <param name="msginfo">A MouseMessageInfo</param>
		void OnMouseUp( ref MouseMessageInfo msginfo );


		/// <summary>
		/// Gets/Sets the current selection strategy being used for a specified item.
		/// </summary>
		/// <param name="item">An ISelectableItem to get the selection strategy for</param>
		ISelectionStrategy GetSelectionStrategy( ISelectableItem item );

		/// <summary>
		/// Determines whether an item can be selected with the current selection strategy.
		/// </summary>
		/// <param name="item">An ISelectableItem to check to see if it's selectable.</param>
		bool IsItemSelectableWithCurrentSelection( ISelectableItem item );


		/// <summary>
		/// The control associated with the manager.
		/// </summary>
		Control GetControl(  );

		/// <summary>
		/// Determines which item is closest to the specified point.
		/// </summary>
		/// <param name="point">A point</param>
		/// <param name="item">An ISelectableItem</param>
		ISelectableItem ItemNearestPoint( Point point, ISelectableItem item );

		/// <summary>
		/// Performs a one step of auto drag scrolling in the vertical direction.
		/// </summary>
		void DoDragScrollVertical( int timerInterval );

		/// <summary>
		/// Performs a one step of auto drag srolling of the scroll area in the horizontal direction.
		/// </summary>
		/// <param name="timerInterval">The current drag scroll rate</param>
        void DoDragScrollHorizontal(int timerInterval);


		/// <summary>
		/// Determines whether auto drag scrolling is needed in the vertical direction.
		/// </summary>
		/// <param name="mouseLocation">The current mouse\drag point</param>
		/// <param name="timerInterval">Ref param used to specify the current drag scroll rate</param>
		bool DoesDragNeedScrollVertical( Point mouseLocation, ref int timerInterval );

		/// <summary>
		/// Determines whether auto drag scrolling is needed in the horizontal direction.
		/// </summary>
		/// <param name="mouseLocation">The current mouse\drag point</param>
		/// <param name="timerInterval">Ref param used to specify the current drag scroll rate</param>
		bool DoesDragNeedScrollHorizontal( Point mouseLocation, ref int timerInterval );

		/// <summary>
		/// Called to notify the selection manager that mutli-item selection is in progress.
		/// </summary>
		/// <param name="item">Item to start behind</param>
		void EnterSnakingMode( ISelectableItem item );
	}
}
