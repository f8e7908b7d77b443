#region Using directives


#endregion // Using directives 

namespace Infragistics.Win
{
	#region SelectionStrategyContiguous
	
	/// <summary>
	/// The SelectionStrategyContiguous implements standard Windows selection logic handling single selection,
	/// contiguous multi-selection and allows shift+click and shift+arrow selection, but disallows ctl+click and ctl+arrow 
	/// selection. To allow all mouse styles of selection, use the SelectionStrategyExtended class.
	/// </summary>
	public class SelectionStrategyContiguous : SelectionStrategyExtended
	{
		#region Constructor 

		/// <summary>
		/// Creates a new instance of the SelectionStrategyContiguous class with a selection Manager.
		/// </summary>
		/// <param name="selectionManager"></param>
		public SelectionStrategyContiguous(ISelectionManager selectionManager) : base(selectionManager)
		{
		}

		#endregion // Constructor

		#region Properties
		public override bool IsDiscontiguousAllowed
		{
			get {return false;}
		}

		#endregion // Properties
	}
	#endregion // SelectionStrategyContiguous
}
