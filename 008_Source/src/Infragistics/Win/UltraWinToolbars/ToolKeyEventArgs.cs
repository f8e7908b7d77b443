using System.Windows.Forms;


namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
    /// ToolKeyEventArgs
    /// </summary>
    public class ToolKeyEventArgs : KeyEventArgs
    {
        #region Private Vars

		private ToolBase tool;

        #endregion

		#region Constructor

		/// <summary>
		/// Creates a new instance of ToolKeyEventArgs
		/// </summary>
		/// <param name="tool">Tool that was activated when the key event occurred.</param>
		/// <param name="keyData">The Key </param>
		public ToolKeyEventArgs(ToolBase tool, Keys keyData)
			: base (keyData)
		{
			this.tool = tool;
		}

		#endregion //Constructor

		#region Properties

		#region Public Properties

		/// <summary>
		/// Returns the underlying <see cref="ToolBase"/> of the tool that was activated when the key event occurred.
		/// </summary>
		public ToolBase Tool
		{
			get
			{
				return this.tool.UnderlyingTool;
			}
		}

		#endregion //Public Properties

		#endregion //Properties
	}

    /// <summary>
    /// ToolKeyPressEventArgs
    /// </summary>
    public class ToolKeyPressEventArgs : KeyPressEventArgs
    {
        #region Private Vars

		private ToolBase tool;

        #endregion

		#region Constructor

		/// <summary>
		/// Creates a new instance of ToolKeyPressEventArgs
		/// </summary>
		/// <param name="tool">Tool that was activated when the key press  event occurred.</param>
		/// <param name="keyChar">The character corresponding to the key that was pressed.</param>
		public ToolKeyPressEventArgs(ToolBase tool, char keyChar)
			: base (keyChar)
		{
			this.tool = tool;
		}

        #endregion //Constructor

        #region Properties

        #region Public Properties

        /// <summary>
        /// Returns the underlying <see cref="ToolBase"/> of the tool that was activated when the key press event occurred.
        /// </summary>
        public ToolBase Tool
        {
            get
            {
                return this.tool.UnderlyingTool;
            }
        }

		#endregion //Public Properties

        #endregion //Properties
    }
}
