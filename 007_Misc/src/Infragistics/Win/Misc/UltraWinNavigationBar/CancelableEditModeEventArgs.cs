namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Event arguments for the <see cref="UltraNavigationBar.EnteringEditMode"/> event.
	/// </summary>
    public class CancelableEditModeEventArgs : System.ComponentModel.CancelEventArgs
    {
    	#region Instance Variables
		private string			navigationPath	= string.Empty;
		private EmbeddableEditorBase	editor			= null;
		#endregion // Instance Variables		

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="navigationPath">The navigation path to be edited</param>
		/// <param name="editor">The editor to use for the edit mode</param>
		public CancelableEditModeEventArgs( string navigationPath, EmbeddableEditorBase editor )
		{
			this.navigationPath	= navigationPath;
			this.editor			= editor;
		}

		#endregion // Constructor
		#region Properties

		#region NavigationPath

		/// <summary>
		/// Returns/sets the navigation path.
		/// </summary>
		public string NavigationPath
		{
			get { return this.navigationPath; }
			set { this.navigationPath = value; }
		}

		#endregion //NavigationPath

		#region Editor

		/// <summary>
		/// Returns the editor associated with this event.
		/// </summary>
		public EmbeddableEditorBase Editor
		{
			get { return this.editor; }
		}

		#endregion //Editor

		#endregion //Properties			
    }
}
