namespace Infragistics.Shared
{
	///<summary>
	///  Interface implemented by Ultra components.
	///</summary>
	public interface IUltraComponent
	{
		/// <summary>
		/// Returns/Sets whether designer change notifications are enabled.
		/// </summary>
		bool DesignerChangeNotificationsEnabled { get; set; }
	}
}
