using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The strip at the bottom of a grid that is being designed, reserved for the prompt that starts
	/// the grid designer. It is only created in design mode; the designer itself belongs to the design
	/// time assembly, so the area shows the grid's background.
	/// </summary>
	public class DesignerPromptAreaUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Creates the designer prompt area.
		/// </summary>
		/// <param name="parent">The grid's main element.</param>
		public DesignerPromptAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor
	}
}
