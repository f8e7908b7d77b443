using System;


namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// ToolbarEventArgs event args
	/// </summary>
	public class ToolbarEventArgs : EventArgs
	{
		#region Private Vars

		private UltraToolbar toolbar;

		#endregion
        
		#region Constructor
        
        /// <summary>
        /// Creates a new instance of ToolbarEventArgs
        /// </summary>
        /// <param name="toolbar">The <see cref="UltraToolbar"/>.</param>
		public ToolbarEventArgs(UltraToolbar toolbar)
		{
			this.toolbar = toolbar;
		}
        
		#endregion
        
		#region Public Properties

		/// <summary>
		/// Returns the <see cref="UltraToolbar"/> for this Event
		/// </summary>
		public UltraToolbar Toolbar
		{
			get
			{
				return this.toolbar;
			}
		}

		#endregion
	}

	/// <summary>
	/// ToolbarEventArgs event args
	/// </summary>
	public class TearawayToolbarCreatedEventArgs : ToolbarEventArgs
	{
		#region Private Vars

		private bool destroyOnClose;

		#endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of TearawayToolbarCreatedEventArgs
        /// </summary>
        /// <param name="toolbar">The <see cref="UltraToolbar"/>.</param>
        /// <param name="destroyOnClose">When true, <see cref="TearawayToolbarCreatedEventArgs.DestroyOnClose"/> is set to destroy the toolbar when the Tearaway is closed.</param>
        public TearawayToolbarCreatedEventArgs(UltraToolbar toolbar, bool destroyOnClose)
            : base(toolbar)
        {
            this.destroyOnClose = destroyOnClose;
        }

		#endregion

		#region Public Properties

		/// <summary>
		/// Returns/Sets whether the created Tearaway should be destroyed
		/// when it is closed
		/// </summary>
		public bool DestroyOnClose
		{
			get
			{
				return this.destroyOnClose;
			}

			set
			{
				this.destroyOnClose = value;
			}
		}

		#endregion
	}

	/// <summary>
	/// TaskPaneToolbarEventArgs event args
	/// </summary>
	public class TaskPaneToolbarEventArgs : EventArgs
	{
        #region Private Vars

        private UltraTaskPaneToolbar taskPane;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of TaskPaneToolbarEventArgs
        /// </summary>
        /// <param name="toolbar">The <see cref="UltraTaskPaneToolbar"/></param>
        public TaskPaneToolbarEventArgs(UltraTaskPaneToolbar toolbar)
        {
			this.taskPane = toolbar;
        }

        #endregion

        #region Public Properties

        /// <summary>
		/// Returns the <see cref="UltraTaskPaneToolbar"/> for this Event
        /// </summary>
        public UltraTaskPaneToolbar TaskPaneToolbar
        {
            get { return taskPane; }
        }

		#endregion
	}

}
