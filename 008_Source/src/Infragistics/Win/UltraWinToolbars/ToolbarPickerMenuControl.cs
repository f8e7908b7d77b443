/*
 * Popup control that displays the toolbar picker menu for a ToolbarPickerMenuAgent. The first time
 * its element is requested it creates one ToolbarPickerMenuControlUIElement, and it returns that
 * same element afterwards.
 */
#region Using directives

using Infragistics.Win.AppStyling;
using Infragistics.Win;
using Infragistics.Win.Layout;

#endregion //Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The popup control that displays the toolbar picker menu.
	/// </summary>
	internal sealed class ToolbarPickerMenuControl : PopupControlBase
	{
		private ToolbarPickerMenuControlUIElement mainElement = null;

		#region Constructor
		internal ToolbarPickerMenuControl( ToolbarPickerMenuAgent agent ) : base( agent )
		{
		}
		#endregion //Constructor

		#region Properties
		internal ToolbarPickerMenuAgent ToolbarPickerMenuAgent
		{
			// Null when the agent is not a ToolbarPickerMenuAgent.
			get{ return this.MenuAgent as ToolbarPickerMenuAgent; }
		}

		internal UltraToolbarBase Toolbar
		{
			get{ return this.ToolbarPickerMenuAgent.QuickCustomizeTool.Toolbar;}
		}

		#endregion //Properties

		#region Overrides
		/// <summary>
		/// Returns the UIElement for the control
		/// </summary>
		internal protected override ControlUIElementBase GetControlUIElement()
		{
			// Created on first request only, so later calls reuse the same element.
			if ( null == this.mainElement )
				this.mainElement = new ToolbarPickerMenuControlUIElement( this );

			return this.mainElement;
		}
		#endregion //Overrides
	}
}
