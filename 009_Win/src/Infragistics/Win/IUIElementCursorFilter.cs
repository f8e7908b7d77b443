using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Filter interface used for controlling the display of the cursor.
	/// </summary>
	/// <remarks>
	/// <p class="body">An element that can be dragged or can support its size being adjusted needs to inform the system that the cursor needs to change, thereby notifying the user that a change is about to occur.</p>
	/// </remarks>
	public interface IUIElementCursorFilter
	{		
		/// <summary>
		/// Used to provide hooking into the display of the cursor.
		/// </summary>
		/// <remarks>Please see the <see cref="ControlUIElementBase"/> class for a complete listing and description of the <see cref="ControlUIElementBase"/>'s implementation of this interface member.</remarks>
		/// <param name="element">The UI element that is where the cursor is.</param>
		/// <param name="adjustableCursor">Indicates that the cursor requested can be adjusted. When false, the cursor being displayed cannot be overridden.</param>
		/// <param name="cursor">Reference to the cursor.</param>
		void BeforeSetCursor( UIElement element, bool adjustableCursor, ref Cursor cursor );
	}
}
