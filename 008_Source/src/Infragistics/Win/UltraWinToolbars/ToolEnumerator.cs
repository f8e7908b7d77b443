using System.Collections;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The ToolEnumerator class permits the application to iterate over the tools in collection.
	/// </summary>
	public class ToolEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the ToolEnumerator class.
		/// </summary>
		/// <param name="tools">The tools collection to enumerate.</param>
		public ToolEnumerator( ToolsCollectionBase tools ) : base( tools ) { }

		#endregion Constructor

		#region Data

		#endregion Data

		#region Public Methods

		#region Current

		/// <summary>
		/// Returns the current value in the collection.
		/// </summary>
		public ToolBase Current
		{
			get
				{			
					return (ToolBase)((IEnumerator)this).Current;	
				}
		}

		#endregion Current

		#endregion Public Methods


	}

}
