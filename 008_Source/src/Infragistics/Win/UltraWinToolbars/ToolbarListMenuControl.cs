using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolbarListMenuControl
	
	// The ToolboxItem attribute prevents this type from being listed in the Visual Studio Toolbox.
	//
	[ ToolboxItem( false ) ]
	public sealed class ToolbarListMenuControl  : PopupControlBase
	{
		#region Data

		// the bottom element
		//
		private ToolbarListMenuControlUIElement mainElement;


		#endregion //Data

		#region Constructor

		///<summary>
		/// Constructor for popup menu
		///</summary>
		internal ToolbarListMenuControl( ToolbarListMenuAgent agent ) : base( agent )
		{	
		}


		#endregion //Constructor

		#region Methods

		#region GetControlUIElement
		/// <summary>
		/// Invoked when UIElement for the control is lazy created
		/// </summary>
		/// <returns>UIElement for the control</returns>
		protected internal override ControlUIElementBase GetControlUIElement()
		{
			// Return singleton instance, but also create it if not yet created
			//
			if( this.mainElement == null )
			{
				this.mainElement = new ToolbarListMenuControlUIElement( this );
			}

			return this.mainElement;
		}
		#endregion //GetControlUIElement

		#endregion Methods

		#region Properties

		// Animate when the menu pops up.
		// 
		#region SupportsAnimation

		protected internal override bool SupportsAnimation
		{
			get
			{
				return true;
			}
		}

		#endregion // SupportsAnimation

		#endregion Properties
	}

	#endregion ToolbarListMenuControl
}
