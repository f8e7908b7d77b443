namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Event arguments for the <see cref="UltraNavigationBar.ExitingEditMode"/> event.
	/// </summary>
    public class ExitingEditModeEventArgs : CancelableEditModeEventArgs
    {
    	#region Instance Variables
		private bool applyChanges			= true;
		private bool addToPreviousLocations	= true;
		#endregion // Instance Variables

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="navigationPath">Text in the edit operation.</param>
		/// <param name="editor">The editor control.</param>
		/// <param name="applyChanges">Whether the text should be applied.</param>
		public ExitingEditModeEventArgs( string navigationPath, EmbeddableEditorBase editor, bool applyChanges ) : base( navigationPath, editor )
		{
			this.applyChanges = applyChanges;
		}
		#endregion // Constructor

		#region Properties

		#region ApplyChanges

		/// <summary>
		/// Returns a boolean indicating whether the exit edit mode operation should apply the changes.  Read Only.
		/// </summary>
		public bool ApplyChanges
		{
			get { return this.applyChanges; }
		}

		#endregion //ApplyChanges

		#region AddToPreviousLocations

		/// <summary>
		/// Returns/sets a boolean indicating whether the edited location should be added to the list of Previous Locations.
		/// </summary>
		/// <remarks>
		/// <p class="body">If this property is set to True (default) the edited location will be added to the list of Previous Locations and the Previous Location List will be displayed whenever this list is returned to. If you set this property to False the edited location will not be added to the Previous Locations list and the Previous Location List will not be shown when this list is navigated to.</p>
		/// </remarks>
		public bool AddToPreviousLocations
		{
			get { return this.addToPreviousLocations; }
			set { this.addToPreviousLocations = value; }
		}

		#endregion //AddToPreviousLocations

	#endregion //Properties
    }
}
