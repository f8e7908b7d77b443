// PopupToolAgentBase: the menu agent of a popup tool (menus, popup control containers, quick customize buttons),
// which remembers the control the popup was shown for; written from its callers.

using System;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The menu agent that drops down the popup of a popup tool.
	/// </summary>
	internal abstract class PopupToolAgentBase : MenuAgentBase
	{
		private readonly PopupToolBase	popupTool;
		private Control					sourceControl;

		protected PopupToolAgentBase( PopupToolBase popupTool ) : base( popupTool.ToolbarsManager )
		{
			this.popupTool = popupTool;
		}

		/// <summary>
		/// The tool whose popup the agent shows.
		/// </summary>
		protected internal override PopupToolBase PopupTool
		{
			get { return this.popupTool; }
		}

		/// <summary>
		/// The control the popup was last shown for (e.g. the control a context menu was opened on), or null.
		/// </summary>
		internal Control SourceControl
		{
			get { return this.sourceControl; }
		}

		internal void InternalSetSourceControl( Control sourceControl )
		{
			this.sourceControl = sourceControl;
		}

		/// <summary>
		/// Tells the popup manager that the popup closed, which MenuAgentBase leaves to the agents of popup tools.
		/// </summary>
		protected internal override void OnPopupClosed( object sender, EventArgs e )
		{
			base.OnPopupClosed( sender, e );

			this.ToolbarsManager.PopupManager.PopupClosed( this, this.popupTool );
		}

		/// <summary>
		/// The popup takes the appearance the manager resolves for the popup of the tool.
		/// </summary>
		protected internal override void ResolveMenuAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, object context )
		{
			this.ToolbarsManager.ResolvePopupAppearance( this.popupTool, this.UIRole, ref appearance, ref requestedProps );
		}
	}
}
