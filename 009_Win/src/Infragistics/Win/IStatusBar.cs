using Infragistics.Win.UltraWinToolbars;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Base interface for all status bars.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Advanced )]
	public interface IStatusBar
	{
		#region AutoSense
		
		/// <summary>
		/// If this status bar is somehow attached to a form (such as via the Dock property) then setting the AutoSense property to true will cause 
		/// the StatusBar to attempt to determine if the current cursor supports a StatusText property and if so display it.
		/// </summary>
		bool AutoSense
		{
			get;
			set;
		}
		#endregion //AutoSense

		#region StatusText
		
		/// <summary>
		/// Gets or sets the StatusText. If not set it returns the <see cref="StatusLabel.Text"/> property of the default <see cref="StatusLabel"/> element.
		/// </summary>
		string StatusText
		{
			get;
			set;
		}
		#endregion //StatusText

		#region ToolbarsManager

		/// <summary>
		/// Gets or sets the toolbars manager associated with the status bar.
		/// </summary>
		IToolbarsManager ToolbarsManager { get; set; }
		#endregion //ToolbarsManager
	}
}
