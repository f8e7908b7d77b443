using System.Windows.Forms;


namespace Infragistics.Win
{
	/// <summary>
	/// Defines those behaviors that support a name and are contained in winforms control.
	/// </summary>
	public interface INamedComponent
	{
		/// <summary>
		/// Gets/Sets the component's name.
		/// </summary>
		string Name { get; set; }

		/// <summary>
		/// Gets the control in which this component resides.
		/// </summary>
		Control ContainingControl { get; }
	}
}
