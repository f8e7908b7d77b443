using System;
using System.Windows.Forms;

using Infragistics.Win.UltraMessageBox;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// Designer button element that toggles the visibility of the ribbon.
	/// </summary>
	public class ShowRibbonButtonUIElement : ToolbarsDesignerButtonUIElement
	{
		/// <summary>
		/// Initializes a new <see cref="ShowRibbonButtonUIElement"/>
		/// </summary>
		/// <param name="parent">Button's parent</param>
		public ShowRibbonButtonUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Called when button is clicked
		/// </summary>
		/// <returns>Returns true if button was successfuly clicked; otherwise, false</returns>
		protected override bool ButtonClick()
		{
			UltraToolbarsManager tm = this.ControlElement.UltraControl as UltraToolbarsManager;

			if ( tm != null )
			{
				try
				{
					tm.Ribbon.Visible = !tm.Ribbon.Visible;
				}
				catch ( Exception e )
				{
					UltraMessageBoxManager.Show( e.Message, Infragistics.Shared.SR.GetString("ErrorMessageCaption") );
				}
			}

			return true;
		}
	}
}
