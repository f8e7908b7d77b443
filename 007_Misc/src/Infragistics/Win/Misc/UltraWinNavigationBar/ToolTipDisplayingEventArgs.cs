using System.Drawing;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Event arguments for ToolTip displaying events.
	/// </summary>
	public class ToolTipDisplayingEventArgs : System.ComponentModel.CancelEventArgs 
	{
		private string		toolTipText		= string.Empty;
		private	Point	screenLocation	= Point.Empty;

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="toolTipText">The text of the tooltip.</param>
		/// <param name="screenLocation">The location of the tool tip on the screen.</param>
		public ToolTipDisplayingEventArgs(string toolTipText, Point screenLocation)
		{
			this.toolTipText	= toolTipText;
			this.screenLocation	= screenLocation;
		}

		#endregion // Constructor
		#region Properties

		#region ToolTipText

		/// <summary>
		/// Returns or sets the text of the tooltip to be displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the ToolTipDisplaying event is cancelled, then the tooltip will not be shown regardless of the value of this property.</p>
		/// </remarks>
		public virtual string ToolTipText
		{
			get 
			{ 
				if (this.toolTipText == null)
					return string.Empty;

				return this.toolTipText; 
			}
			set { this.toolTipText = value; }
		}
		#endregion //ToolTipText

		#region ScreenLocation

		/// <summary>
		/// Returns or sets the location of the ToolTip on the screen.
		/// </summary>
		public Point ScreenLocation
		{
			get { return this.screenLocation; }
			set { this.screenLocation = value; }
		}
		#endregion //ScreenLocation

		#endregion //Properties
	}
}
