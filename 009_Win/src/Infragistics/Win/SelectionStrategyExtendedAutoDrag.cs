#region Using directives

using Infragistics.Shared;
using System.ComponentModel;

#endregion // Using directives

namespace Infragistics.Win
{
	#region SelectionStrategyExtendedAutoDrag
	/// <summary>
	/// The SelectionStrategyExtendedAutoDrag implements standard Windows selection logic handling single selection,
	/// multi-selection, discontiguous selection and mouse, mouse+shift, mouse+ctl and which supports automatic 
	/// drag start and bypasses the delayed drag behavior.
	/// </summary>
	public class SelectionStrategyExtendedAutoDrag : SelectionStrategyExtended
	{

		#region Constructor

		/// <summary>
		/// Creates a new instance of the SelectionStrategyExtendedAutoDrag class.
		/// </summary>
		/// <param name="selectionManager"></param>
		public SelectionStrategyExtendedAutoDrag(ISelectionManager selectionManager) : base(selectionManager)
		{

		}


		/// <summary>
		/// Creates a new instance of the SelectionStrategyExtendedAutoDrag class.
		/// </summary>
		/// <param name="selectionManager"></param>
		/// <param name="overrideCallerMouseStatus">NOT USED BY CODEGEN</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public SelectionStrategyExtendedAutoDrag(ISelectionManager selectionManager, bool overrideCallerMouseStatus) : base(selectionManager, overrideCallerMouseStatus)
		{
		}

		#endregion // Constructor
		
		/// <summary>
		/// Calls the OnMouseDown method with forceDrag set to true.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="msginfo"></param>
		/// <returns></returns>
		public override bool OnMouseDown(ISelectableItem item, ref MouseMessageInfo msginfo)
		{
			return this.OnMouseDown(item, ref msginfo, true);
		}
	}
	#endregion //// class SelectionStrategyExtendedAutoDrag
}
