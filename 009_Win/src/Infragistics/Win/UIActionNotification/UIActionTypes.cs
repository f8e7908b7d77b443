// Written for the build: the contract of the UI action event arguments in UIActionEventArgs.cs.
namespace Infragistics.Win.UIActionNotification
{
	/// <summary>
	/// A user interface action. The controls raising UI action events pass their own action values.
	/// </summary>
	public enum UIAction
	{
	}

	/// <summary>
	/// Implemented by the event arguments of UI action notifications.
	/// </summary>
	public interface IUIActionEventArgs
	{
		/// <summary>
		/// The user interface action being performed.
		/// </summary>
		UIAction Action { get; }
	}
}
