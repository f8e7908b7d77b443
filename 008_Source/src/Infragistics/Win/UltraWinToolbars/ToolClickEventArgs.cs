namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// ToolEventArgs event args for the ToolClickEventArgs of the UltraToolbarsManager
	/// </summary>
	public class ToolClickEventArgs : ToolEventArgs
	{
		#region Private Vars

		private ListToolItem listToolItem;

		#endregion

		#region Constructor
        
		/// <summary>
        /// Creates a new instance of ToolClickEventArgs 
        /// </summary>
        /// <param name="tool">The <see cref="ToolBase"/> in the given toolbar.</param>
        /// <param name="listToolItem">The <see cref="ListToolItem"/></param>
		public ToolClickEventArgs(ToolBase tool, ListToolItem listToolItem)
			: base (tool)
		{
			this.listToolItem = listToolItem;
		}
        
		#endregion

		#region Public Properties

		/// <summary>
		/// Returns the ListToolItem involved with the UltraToolbarsManager.ToolClick event
		/// </summary>
		public ListToolItem ListToolItem
		{
			get { return this.listToolItem; }
		}

		#endregion
	}
}
