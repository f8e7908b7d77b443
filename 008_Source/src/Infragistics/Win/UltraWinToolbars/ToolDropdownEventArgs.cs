using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
    /// ToolEventArgs for the Dropdown event
    /// </summary>
    public class ToolDropdownEventArgs : ToolEventArgs
    {
        #region Private Vars


		private Control sourceControl;

		#endregion

		#region Constructor
        
		/// <summary>
        /// Creates a new instance of ToolDropdownEventArgs
        /// </summary>
        /// <param name="tool">The <see cref="ToolBase"/>.</param>
        /// <param name="sourceControl">The <see cref="System.Windows.Forms.Control"/> from where the event originated</param>
		public ToolDropdownEventArgs(ToolBase tool, Control sourceControl)
			: base (tool)
		{
			this.sourceControl = sourceControl;
		}
        
		#endregion

        #region Public Properties

        /// <summary>
        /// Returns the <see cref="System.Windows.Forms.Control"/> from where the event originated.
        /// </summary>
        public Control SourceControl
        {
            get
            {
                return this.sourceControl;
            }
        }

        #endregion
    }
}
