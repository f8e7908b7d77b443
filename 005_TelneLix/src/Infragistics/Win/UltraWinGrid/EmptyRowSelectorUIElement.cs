using System.Windows.Forms;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;


namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// UIElement derived class that represents an <see cref="EmptyRowSelectorUIElement"/>.  Can contain <see cref="RowSelectorEditTemplateUIElement"/> element.
	/// </summary>
	public class EmptyRowSelectorUIElement : RowSelectorUIElementBase
	{ 	
		#region Constructor
		/// <summary>
		/// Constructor for EmptyRowSelectorUIElement
		/// </summary>
		/// <param name="parent">The parent element - required</param>
		public EmptyRowSelectorUIElement( UIElement parent ) : base( parent )
		{
		}
		#endregion Constructor
	}		
}
