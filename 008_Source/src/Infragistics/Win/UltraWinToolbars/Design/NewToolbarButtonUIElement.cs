using System.ComponentModel.Design;
using System.Windows.Forms.Design;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// Designer button element that shows the dialog for creating a new toolbar.
	/// </summary>
	public class NewToolbarButtonUIElement : ToolbarsDesignerButtonUIElement
	{
		/// <summary>
		/// Initializes a new NewToolbarButtonUIElement instance.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		public NewToolbarButtonUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Invoked when the button is clicked.
		/// </summary>
		protected override bool ButtonClick() 
		{
			UltraToolbarsManager toolbarsManager = this.ControlElement.UltraControl as UltraToolbarsManager;

			if ( toolbarsManager != null )
			{
				IDesignerHost host = toolbarsManager.InternalGetService( typeof(IDesignerHost) ) as IDesignerHost;
				IUltraToolbarsManagerDesigner toolbarDesigner = host == null ? null : host.GetDesigner( toolbarsManager ) as IUltraToolbarsManagerDesigner;

				if (toolbarDesigner != null)
					toolbarDesigner.ShowNewToolbarDialog();
			}
			return true;
		}
	}
}
