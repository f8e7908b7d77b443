using System.Windows.Forms;
namespace Infragistics.Win
{
	/// <summary>
	/// Filter interface for controlling the creation of UIElements in a tree.
	/// </summary>
	public interface IUIElementCreationFilter
	{
		/// <summary>
		/// Called before the child tree is created.
		/// </summary>
		/// <remarks>Please see the <see cref="ControlUIElementBase"/> class for a complete listing and description of the <see cref="ControlUIElementBase"/>'s implementation of this interface member.</remarks>
		/// <param name="parent">The new <see cref="UIElement"/> that is being created</param>
		/// <returns>True if the tree was created or false if it wasn't. False means that the filter or the implementor of the interface did not create the children of the specified UIElement.</returns>
		bool BeforeCreateChildElements( UIElement parent );

		/// <summary>
		/// Called after the tree is created.
		/// </summary>
		/// <remarks>Please see the <see cref="ControlUIElementBase"/> class for a complete listing and description of the <see cref="ControlUIElementBase"/>'s implementation of this interface member.</remarks>
		/// <param name="parent">The new <see cref="UIElement"/> that is being created</param>
		void AfterCreateChildElements( UIElement parent );
	}
}
