using System.Windows.Forms;
using System.Security.Permissions;

namespace Infragistics.Win
{
	/// <summary>
	/// Interface that can be implemented by an owning control of the SilentTextBox control.
	/// </summary>
	public interface ISilentTextBoxOwner
	{
		/// <summary>
		/// Returns whether the SilentTextBox should handle the specified dialog key.
		/// </summary>
		/// <param name="keyData">The key being processed.</param>
		/// <returns>Whether the key should be processed.</returns>
		bool ShouldProcessDialogKey( Keys keyData );

		/// <summary>
		/// Passed through from the TextBox.
		/// </summary>
		/// <param name="e"><see cref="KeyEventArgs"/> instance containing the event data.</param>
		void OnKeyDown( KeyEventArgs e );

		/// <summary>
		/// Passed through from the TextBox.
		/// </summary>
		/// <param name="keyEventArgs"><see cref="KeyPressEventArgs"/> instance containing the event data.</param>
		void OnKeyPress( KeyPressEventArgs keyEventArgs );

		/// <summary>
		/// Passed through from the TextBox.
		/// </summary>
		/// <param name="e"><see cref="KeyEventArgs"/> instance containing the event data.</param>
		void OnKeyUp( KeyEventArgs e );
	}
}
