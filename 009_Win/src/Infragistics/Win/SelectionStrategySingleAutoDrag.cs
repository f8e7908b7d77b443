#region Using directives

using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win
{
	#region SelectionStrategySingleAutoDrag
	/// <summary>
	/// The SelectionStrategySingleAutoDrag implements single selection behavior and supports automatic drag start.
	/// </summary>
	public class SelectionStrategySingleAutoDrag : SelectionStrategySingle
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the SelectionStrategySingleAutoDrag class.
		/// </summary>
		/// <param name="selectionManager"></param>
		public SelectionStrategySingleAutoDrag(ISelectionManager selectionManager) : base(selectionManager)
		{

		}
		#endregion // Constructors

		#region Public Methods

		/// <summary>
		/// Handles mouse down messages.
		/// </summary>
		/// <param name="item">The element where the mouse was clicked down.</param>
		/// <param name="msginfo">The mouse info.</param>
		/// <returns>True if the message was processed, false otherwise.</returns>
		public override bool OnMouseDown(ISelectableItem item, ref MouseMessageInfo msginfo)
		{
			return this.OnMouseDown(item, ref msginfo, true);
		}

		#endregion // Public Methods

		#region Drag Selection

		internal protected override bool ShouldSelectOnDrag
		{
			get{	return false;	}
		}

		#endregion

	}
	#endregion // SelectionStrategySingleAutoDrag
}
