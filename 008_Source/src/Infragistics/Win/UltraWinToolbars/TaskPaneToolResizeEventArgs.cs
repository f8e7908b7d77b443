using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// This class contains the event args parameters for the AfterTaskPaneToolResize and BeforeTaskPaneToolResize events of the TaskPaneTool.
	/// </summary>
	public class TaskPaneToolResizeEventArgs : ToolEventArgs
	{
		#region Private Vars

		private Control control;
		private System.Drawing.Size contentAreaSize;
		private System.Drawing.Size newControlSize;

		#endregion

		#region Constructor
		/// <summary>
		/// Constructor for TaskPaneToolResizeEventArgs.
		/// </summary>
		/// <param name="tool">The TaskPaneTool involved with the UltraToolbarsManager.AfterTaskPaneToolResize and UltraToolbarsManager.BeforeTaskPaneToolResize events.</param>
		/// <param name="control">The control involved with the UltraToolbarsManager.AfterTaskPaneToolResize and UltraToolbarsManager.BeforeTaskPaneToolResize events.</param>
		/// <param name="contentAreaSize">The content area size involved with the UltraToolbarsManager.AfterTaskPaneToolResize and UltraToolbarsManager.BeforeTaskPaneToolResize events.</param>
		/// <param name="newControlSize">The new control size involved with the UltraToolbarsManager.AfterTaskPaneToolResize and UltraToolbarsManager.BeforeTaskPaneToolResize events.</param>
		public TaskPaneToolResizeEventArgs(TaskPaneTool tool, Control control, System.Drawing.Size contentAreaSize, System.Drawing.Size newControlSize) : base (tool)
		{
			this.control = control;
			this.contentAreaSize = contentAreaSize;
			this.newControlSize = newControlSize;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Returns the Control involved with the UltraToolbarsManager.AfterTaskPaneToolResize and UltraToolbarsManager.BeforeTaskPaneToolResize event.
		/// </summary>
		public Control Control
		{
			get
			{
				return this.control;
			}
		}

		/// <summary>
		/// Returns the content area size of the <see cref="TaskPaneToolResizeEventArgs.Control"/> involved with the UltraToolbarsManager.AfterTaskPaneToolResize and UltraToolbarsManager.BeforeTaskPaneToolResize event.
		/// </summary>
		public System.Drawing.Size ContentAreaSize
		{
			get
			{
				return this.contentAreaSize;
			}
		}

		/// <summary>
		/// The new size of the <see cref="TaskPaneToolResizeEventArgs.Control"/> involved with the UltraToolbarsManager.AfterTaskPaneToolResize and UltraToolbarsManager.BeforeTaskPaneToolResize event.
		/// </summary>
		public System.Drawing.Size NewControlSize
		{
			get
			{
				return this.newControlSize;
			}

			set
			{
				this.newControlSize = value;
			}
		}

		#endregion
	}
}
