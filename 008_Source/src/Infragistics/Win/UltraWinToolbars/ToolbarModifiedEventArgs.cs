namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// ToolbarModifiedEventArgs event args
	/// </summary>
	public class ToolbarModifiedEventArgs : ToolbarEventArgs
	{
		#region Private Vars

		private ToolbarChangeType toolbarChangeType;

		#endregion

		#region Constructor
        
		/// <summary>
        /// Creates a new instance of ToolbarModifiedEventArgs
        /// </summary>
        /// <param name="toolbar">The <see cref="UltraToolbar"/>.</param>
        /// <param name="toolbarChangeType">Indicates the type of change that occurred to the <see cref="UltraToolbar"/>.</param>
		public ToolbarModifiedEventArgs(UltraToolbar toolbar, ToolbarChangeType toolbarChangeType)
			: base(toolbar)
		{
			this.toolbarChangeType = toolbarChangeType;
		}
        
		#endregion

		#region Public Properties

		/// <summary>
		/// Returns the <see cref="ToolbarChangeType"/> for this event.
		/// </summary>
		public ToolbarChangeType ToolbarChangeType
		{
			get	{ return this.toolbarChangeType; }
		}

		#endregion
	}
}
