// Written for this assembly: the element PopupMenuItemUIElement puts under a menu item's text
// to show the tool's formatted DescriptionOnMenu.

using System.Drawing;
using Infragistics.Win.FormattedLinkLabel;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Shows the formatted description of a tool below its caption on a menu.
	/// </summary>
	public class PopupMenuItemDescriptionUIElement : FormattedTextUIElement
	{
		/// <summary>
		/// Creates the description element of a menu item element.
		/// </summary>
		/// <param name="parent">The menu item element.</param>
		public PopupMenuItemDescriptionUIElement( PopupMenuItemUIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// The description is text only; links in it are not followed.
		/// </summary>
		public override bool AreLinksSupported
		{
			get { return false; }
		}

		/// <summary>
		/// The mouse goes to the menu item, so a click on the description clicks the item.
		/// </summary>
		protected override bool WantsInputNotification( UIElementInputType inputType, Point point )
		{
			return false;
		}
	}

	/// <summary>
	/// What the metrics of the formatted text shown on menus are measured with.
	/// </summary>
	internal static class FormattedCachedTextMetricsHelper
	{
		/// <summary>
		/// The appearance properties a description on a menu is measured with: its font.
		/// </summary>
		internal const AppearancePropFlags DescriptionOnMenuFontFlags = AppearancePropFlags.FontData;
	}
}
