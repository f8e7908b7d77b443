/*
 * A popup menu item element that stores its menu item as primary context and answers context
 * requests for UltraToolbar, or any subclass, with that item's toolbar; every other type goes to
 * the base lookup.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using System.Drawing.Drawing2D;

namespace Infragistics.Win.UltraWinToolbars
{
	// UIElement for the ToolbarListMenuItem class.
	//
	#region ToolbarListMenuItemUIElement Class

	/// <summary>
	/// UIElement class for called ToolbarListMenuItem 
	/// </summary>
	public class ToolbarListMenuItemUIElement : PopupMenuItemUIElement
	{
		#region Constructor
		
		internal ToolbarListMenuItemUIElement( UIElement parent, ToolbarListMenuItem menuItem ) : base ( parent, menuItem )
		{
			// The Toolbar property casts this context back to get the toolbar.
			this.PrimaryContext = menuItem;			
		}
		#endregion Constructor

		#region Toolbar

		/// <summary>
		/// Returns the UltraToolbar instance that this element represents.
		/// </summary>
		public UltraToolbar Toolbar
		{
			get 
			{
				return this.PrimaryContext is ToolbarListMenuItem ? ((ToolbarListMenuItem)this.PrimaryContext).Toolbar : null;
			}
		}

		#endregion // Toolbar

		#region GetContext

		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type )
			{
				// IsSubclassOf is false for UltraToolbar itself, so the equality check is needed;
				// a null Toolbar is returned without trying the base lookup.
				if ( type == typeof( UltraToolbar ) || type.IsSubclassOf( typeof( UltraToolbar ) ) )
					return this.Toolbar;
			}

			return base.GetContext( type, checkParentElementContexts );
		}

		#endregion // GetContext

		
	}
	#endregion // ToolbarListMenuItemUIElement Class
}
