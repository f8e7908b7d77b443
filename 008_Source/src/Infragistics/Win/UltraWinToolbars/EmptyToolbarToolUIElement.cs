/*
 * Fills the place of a toolbar that holds no tools. It paints a transparent background and, during
 * a tool drag, the insertion point, drawn horizontally unless the toolbar is vertical. The
 * toolbars manager and the toolbar are found by walking up to the nearest ToolbarUIElement
 * ancestor. Through IProvideToolCustomizeInfo, the element presents itself as a toolbar location
 * with no owning menu.
 */
using Infragistics.Shared;
using System.Drawing;
using Infragistics.Win;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public class EmptyToolbarToolUIElement : UIElement, IProvideToolCustomizeInfo
	{
		/// <summary>
		/// Set by the constructor and by InitializeElement; it is read only to choose the
		/// orientation of the insertion point.
		/// </summary>
		private UltraToolbarBase owningToolbar = null;

		internal EmptyToolbarToolUIElement(UIElement parent, UltraToolbarBase owningToolbar)
			: base(parent)
		{
			this.owningToolbar = owningToolbar;
		}

		#region DrawForeground

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			base.DrawForeground(ref drawParams);

			if (this.ToolbarsManager.ShouldDisplayInsertionPoint(null, this))
			{
				// Passing false for vertical toolbars draws a vertical insertion point; the
				// manager decides whether it goes at the far end.
				UltraToolbarsManager.DrawToolDragInsertionPoint(
					false == this.owningToolbar.IsVertical, this.ToolbarsManager.DrawInsertionPointAtFarEnd, this, ref drawParams);
			}
		}
		#endregion //DrawForeground

		#region InitAppearance

		protected override void InitAppearance(
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps)
		{
			// Setting BackColor and clearing its request flag keeps the base call from resolving
			// the background again.
			appearance.BackColor = Color.Transparent;
			requestedProps &= ~AppearancePropFlags.BackColor;

			base.InitAppearance(ref appearance, ref requestedProps);
		}
		#endregion //InitAppearance	

		#region ToolbarsManager

		/// <summary>
		/// The <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager"/> that this element is associated with.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				ToolbarUIElement toolbarElement = this.GetAncestor(typeof(ToolbarUIElement)) as ToolbarUIElement;

				// Null when the element is not under a ToolbarUIElement.
				return null != toolbarElement ? toolbarElement.ToolbarsManager : null;
			}
		}
		#endregion //ToolbarsManager

		#region Toolbar

		internal UltraToolbarBase Toolbar
		{
			get
			{
				ToolbarUIElement toolbarElement = this.GetAncestor(typeof(ToolbarUIElement)) as ToolbarUIElement;

				return null != toolbarElement ? toolbarElement.ToolbarInternal : null;
			}
		}
		#endregion //Toolbar

		#region Infrastructure

		/// <summary>
		/// Rebinds a reused element to a toolbar without creating a new one.
		/// </summary>
		internal void InitializeElement(UltraToolbarBase owningToolbar)
		{
			this.owningToolbar = owningToolbar;
		}
		#endregion //Infrastructure

		bool IProvideToolCustomizeInfo.OwnerIsMenu
		{
			get { return false; }
		}

		bool IProvideToolCustomizeInfo.OwnerIsToolbar
		{
			get { return true; }
		}

		PopupMenuTool IProvideToolCustomizeInfo.OwningMenu
		{
			get { return null; }
		}

		UltraToolbar IProvideToolCustomizeInfo.OwningToolbar
		{
			// Null when the owning toolbar is not an UltraToolbar.
			get { return this.Toolbar as UltraToolbar; }
		}

		UIElement IProvideToolCustomizeInfo.UIElement
		{
			get { return this; }
		}

		object IProvideToolCustomizeInfo.Owner
		{
			get { return this.Toolbar; }
		}
	}
}
