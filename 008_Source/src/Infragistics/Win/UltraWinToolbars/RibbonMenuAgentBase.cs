// RibbonMenuAgentBase: the menu agent of the ribbon's popups (the tab page of a minimized ribbon, the tools of a
// collapsed group); written from its callers (UltraToolbarsDockAreaUIElement, RibbonTab, RibbonGroup, RibbonItem).
// Its popup holds a dock area owned by the agent; the dock area shows the ribbon tab page the agent describes.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The base of the menu agents that drop down a part of the ribbon.
	/// </summary>
	internal abstract class RibbonMenuAgentBase : MenuAgentBase
	{
		#region Member Variables

		private RibbonItem itemWithFocus;

		#endregion // Member Variables

		#region Constructor

		protected RibbonMenuAgentBase( UltraToolbarsManager toolbarsManager ) : base( toolbarsManager )
		{
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The size of the dock area that shows the content of the popup.
		/// </summary>
		protected abstract Size ContentSize { get; }

		/// <summary>
		/// The item in the popup that has the keyboard focus, or null.
		/// </summary>
		internal RibbonItem ItemWithFocus
		{
			get { return this.itemWithFocus; }
			set
			{
				RibbonItem oldItemWithFocus = this.itemWithFocus;
				this.itemWithFocus = value;

				if ( null != oldItemWithFocus )
				{
					oldItemWithFocus.Deactivate();
					oldItemWithFocus.Invalidate();
				}

				if ( null != value )
				{
					value.Activate();
					value.Invalidate();
				}
			}
		}

		private int BorderThickness
		{
			get { return this.Metrics.MenuBorderThickness; }
		}

		#endregion // Properties

		#region CalculateRequiredDropDownSize

		// The popup is as large as its content and its borders; it is not resized.
		internal override void CalculateRequiredDropDownSize( out Size minSize, out Size preferredMinSize, out Size preferredSize, out Size maxSize )
		{
			Size size = this.ContentSize;
			size.Width += 2 * this.BorderThickness;
			size.Height += 2 * this.BorderThickness;

			minSize = preferredMinSize = preferredSize = maxSize = size;
		}

		#endregion // CalculateRequiredDropDownSize

		#region GetPopupControl

		/// <summary>
		/// Creates the popup: a popup control holding a dock area that shows the ribbon content of the agent.
		/// </summary>
		/// <returns>The popup control.</returns>
		protected internal override PopupControlBase GetPopupControl()
		{
			UltraToolbarsDockArea dockArea = new UltraToolbarsDockArea( this );
			dockArea.Size = this.ContentSize;
			dockArea.Location = new Point( this.BorderThickness, this.BorderThickness );

			PopupMenuControl popupMenuControl = PopupMenuControl.Create( this, dockArea );
			popupMenuControl.Size = this.CalculateRequiredDropDownSize();
			popupMenuControl.Controls.Add( dockArea );

			return popupMenuControl;
		}

		#endregion // GetPopupControl

		#region OnPopupClosed

		/// <summary>
		/// Drops the item with the focus when the popup closes.
		/// </summary>
		protected internal override void OnPopupClosed( object sender, EventArgs e )
		{
			base.OnPopupClosed( sender, e );

			this.ItemWithFocus = null;
		}

		#endregion // OnPopupClosed

		#region ResolveMenuAppearance

		/// <summary>
		/// The popup takes the appearance the manager resolves for the role of the agent.
		/// </summary>
		protected internal override void ResolveMenuAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, object context )
		{
			this.ToolbarsManager.ResolvePopupAppearance( null, this.UIRole, ref appearance, ref requestedProps );
		}

		#endregion // ResolveMenuAppearance
	}
}
