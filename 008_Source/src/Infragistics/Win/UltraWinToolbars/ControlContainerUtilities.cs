// ControlContainerUtilities: what the tools that contain a control (control container, popup control container and
// task pane tools) share about their control; written from its callers.

using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Helpers of the tools that contain a control.
	/// </summary>
	internal static class ControlContainerUtilities
	{
		/// <summary>
		/// Gives the tool the control; returns true if it changed (the saved control name is then obsolete).
		/// </summary>
		internal static bool SetControl( ToolBase tool, IControlContainerExtraSharedProps props, Control control )
		{
			if ( props.Control == control )
				return false;

			if ( null != control && control.IsDisposed )
				throw new ObjectDisposedException( control.Name );

			props.Control = control;
			return true;
		}

		/// <summary>
		/// Finds the control by its saved name, or remembers the name of the control.
		/// </summary>
		internal static void SyncControlWithName( ToolBase tool, IControlContainerExtraSharedProps props )
		{
			props.SyncControlWithName( true );
		}

		/// <summary>
		/// Sets the control of a deserialized tool from the control name it was saved with; true if one was found.
		/// </summary>
		internal static bool InitializeControl( ToolBase tool, string controlName )
		{
			if ( null == controlName || controlName.Length == 0 || null != tool.Control )
				return false;

			UltraToolbarsManager manager = tool.ToolbarsManager;

			if ( null == manager )
				return false;

			Control control = manager.GetControlFromName( controlName );

			if ( null == control )
				return false;

			tool.Control = control;
			return true;
		}

		/// <summary>
		/// Hides the control while it is not inside a container of the specified type (a dock area or pager).
		/// </summary>
		internal static void SynchronizeVisibleSetting( ToolBase tool, IControlContainerExtraSharedProps props, Type containerType, bool hideWhenOutside )
		{
			Control control = props.Control;

			if ( null == control || control.IsDisposed )
				return;

			bool inContainer = null != control.Parent && containerType.IsInstanceOfType( control.Parent );

			if ( !inContainer && hideWhenOutside && control.Visible )
				control.Visible = false;
		}

		/// <summary>
		/// Gives the control back to the manager's container, so it is not disposed of with a dock area.
		/// </summary>
		internal static void OnToolbarManagerDisposing( ToolBase tool )
		{
			Control control = tool.Control;
			UltraToolbarsManager manager = tool.ToolbarsManager;

			if ( null == control || control.IsDisposed || null == manager || null == manager.DockWithinContainer || manager.DockWithinContainer.IsDisposed )
				return;

			manager.ReparentControl( control, null, null );
		}
	}
}
