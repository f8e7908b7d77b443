using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region ThemedStatusBar class

	/// <summary>
	/// A class which represents themed STATUS and its methods for drawing its various parts.
	/// </summary>
	public class ThemedStatusBar : ThemeItemBase
	{
		/// <summary>
		/// An enumeration of the status bar items that can be drawn using the DrawStatusBarItem method.
		/// </summary>
		public enum StatusBarItem 
		{ 
			/// <summary>Specifies a status bar's pane.</summary>
			Pane, 
			/// <summary>Specifies a status bar's gripper pane.</summary>
			GripperPane, 
			/// <summary>Specifies a status bar's gripper.</summary>
			Gripper, 
			/// <summary>Specifies a status bar's background.</summary>
			Background,
			/// <summary>Specifies the gripper pane and the gripper  </summary>
			GripperLeft 
		};

		internal ThemedStatusBar( ) : base( "STATUS" ) { }

		/// <summary>
		/// Returns false if themes are not supported or the item does not have any part in the theme
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This method will return false if XPThemes.AreThemesSupported returns false or the 
		/// theme does not define parts for this item.
		/// </para>
		/// </remarks>
		/// <param name="item"></param>
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		public bool DrawStatusBarItem(ThemedStatusBar.StatusBarItem item, 
			ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			int partId;
			int stateId = 0;

			switch(item)
			{
				case ThemedStatusBar.StatusBarItem.Pane:
					partId = 1; // SP_PANE
					break;
				case ThemedStatusBar.StatusBarItem.GripperPane:
					partId = 2; // SP_GRIPPERPANE
					break;
				case ThemedStatusBar.StatusBarItem.Gripper:
					partId = 3; // SP_GRIPPER
					break;
				case ThemedStatusBar.StatusBarItem.Background:
					partId = 0;
					break;
				case ThemedStatusBar.StatusBarItem.GripperLeft:
					partId = 3; // SP_GRIPPER
					stateId = 2;
					break;
				default:
					partId = 1; // SP_PANE
					break;
			}

			return this.DrawThemeBackground(
				ref drawParams, partId, stateId, rect, clipRect);
		}
	}

	#endregion // ThemedStatusBar class

}
