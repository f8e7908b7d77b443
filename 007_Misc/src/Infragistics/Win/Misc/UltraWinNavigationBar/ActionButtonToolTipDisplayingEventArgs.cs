using System.Drawing;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Event arguments for the ActionButtonToolTipDisplaying event.
	/// </summary>
	public class ActionButtonToolTipDisplayingEventArgs : ToolTipDisplayingEventArgs 
	{
        private UltraNavigationBarActionButton actionButton = null;

        #region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="toolTipText">The text of the action button.</param>
		/// <param name="screenLocation">The location of the tool tip on the screen.</param>
		/// <param name="actionButton">The action button that has a ToolTip that will be displayed.</param>
		public ActionButtonToolTipDisplayingEventArgs(string toolTipText, Point screenLocation, UltraNavigationBarActionButton actionButton) : base(toolTipText, screenLocation)
		{
			this.actionButton = actionButton;
		}

		#endregion // Constructor
		#region Properties

		#region ActionButton

		/// <summary>
		/// Returns the <see cref="UltraNavigationBarActionButton"/> that has a ToolTip about to be displayed.  Read Only.
		/// </summary>
		public UltraNavigationBarActionButton ActionButton
		{
			get { return this.actionButton; }
		}

		#endregion //ActionButton

		#region ToolTipText

		/// <summary>
		/// Returns the text of the action button.
		/// </summary>
		public override string ToolTipText
		{
			get { return base.ToolTipText; }
			set { base.ToolTipText = value; }
		}
		#endregion //ToolTipText		

		#endregion //Properties
	}
}
