/*
 * Draws a ribbon tab header. Most tabs use the base border drawing; a hovered tab, or a selected
 * contextual tab in Office2007 style, gets custom work instead. That work draws side lines, has
 * the ribbon draw the tab outline, and adds lines across the top. After drawing, the tab is
 * outlined when the customize dialog has it selected.
 */
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Displays the truncated tab headers with ellipses.
	/// </summary>
	public class RibbonTabItemUIElement : TabItemUIElement
	{
		/// <summary>
		/// Tab given at construction; only UIRole reads it, while drawing goes through TabItem.
		/// </summary>
		private RibbonTab tab;
		
		#region Constructor

		internal RibbonTabItemUIElement(UIElement parent, RibbonTab tab) : base(parent, tab, tab.Ribbon.TabManager)
		{
			this.tab = tab;			
		}
		
		#endregion

		#region DrawBorders
		/// <summary>
		/// Draws the borders
		/// </summary>
		/// <param name="drawParams">Supplies the draw params</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			if (Utilities.IsHighContrast)
			{
				base.DrawBorders(ref drawParams);
				return;
			}

			RibbonTab ribTab = this.TabItem as RibbonTab;
			// Each flag is false when TabItem is not a RibbonTab.
			bool isSelected = ribTab?.Ribbon.TabProvider.GetTabItemState(this.TabItem).HasFlag(TabState.Selected) ?? false;
			bool isMouseOver = ribTab?.Ribbon.TabProvider.GetTabItemState(this.TabItem).HasFlag(TabState.Hot) ?? false;

			// && binds tighter than ||, so a hovered tab enters this branch whatever its
			// contextual group or style.
			if (ribTab?.ContextualTabGroup != null && ribTab.ToolbarsManager.StyleResolved == ToolbarStyle.Office2007 && isSelected
				|| isMouseOver)
			{
				Color borderColor = drawParams.AppearanceData.BorderColor;

				Rectangle rect = drawParams.Element.Rect;
				// The outer condition already guarantees that one of these flags is true.
				if (isSelected || isMouseOver)
				{
					// The side lines keep the unblended state color; only the outline drawn by
					// DrawVS2005Tab uses the blend.
					Color lineColor = borderColor;
					AppearanceData appData = new AppearanceData();
					AppearancePropFlags propFlags = AppearancePropFlags.BorderColor;
					ribTab.Ribbon.ResolveTabClientAreaAppearance(ref appData, ref propFlags);
					if (appData.BorderColor != Color.Empty)
					{
						borderColor = DrawUtility.CombineRgbColors(borderColor, 0.35m, appData.BorderColor, 0.65m); // 35% blend of current state border color and client area border color.
					}
					
					Pen clientRegionPen = drawParams.GetPen(DrawCache.PenType.Solid, lineColor);
					// The vertical lines sit one pixel in from the left and two from the right
					// edge, from two pixels below the top down to one above the bottom.
					drawParams.Graphics.DrawLine(clientRegionPen, new Point(rect.Left + 1, rect.Top + 2), new Point(rect.Left + 1, rect.Bottom - 1));
					drawParams.Graphics.DrawLine(clientRegionPen, new Point(rect.Right - 2, rect.Top + 2), new Point(rect.Right - 2, rect.Bottom - 1));
				}

				ribTab.Ribbon.DrawVS2005Tab(ref drawParams, borderColor, this.TabItem);

				// A focused tab, like a hovered one, gets the solid top fill below.
				bool backsHigher = ribTab.Ribbon.TabProvider.GetTabItemState(this.TabItem).HasFlag(TabState.Focused);

				Color color = drawParams.AppearanceData.BackColor;
				// Semi-transparent whites: alpha 175 and 75 out of 255.
				Color color1 = Color.FromArgb(175, Color.White);
				Color color2 = Color.FromArgb(75, Color.White);
				Pen pen1 = drawParams.GetPen(DrawCache.PenType.Solid, color1);
				Pen pen2 = drawParams.GetPen(DrawCache.PenType.Solid2, color2);


				if (this.TabManager.TabOrientationResolved == Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft)
				{
					// For these schemes, a focused or hovered tab gets three rows in its back
					// color, each higher row one pixel shorter at both ends, which rounds the top
					// corners; the method then returns.
					if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue ||
						Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black)
					{
						if (backsHigher || isMouseOver)
						{
							Pen clientRegionPen = drawParams.GetPen(DrawCache.PenType.Solid, color);
							drawParams.Graphics.DrawLine(clientRegionPen, new Point(rect.Left + 1, rect.Top + 2), new Point(rect.Right - 2, rect.Top + 2));
							drawParams.Graphics.DrawLine(clientRegionPen, new Point(rect.Left + 2, rect.Top + 1), new Point(rect.Right - 3, rect.Top + 1));
							drawParams.Graphics.DrawLine(clientRegionPen, new Point(rect.Left + 3, rect.Top), new Point(rect.Right - 4, rect.Top));
							return;
						}
					}

					// Test if this is for contextual selection and not mouse hover.
					if (drawParams.AppearanceData.BackGradientStyle == GradientStyle.ForwardDiagonal)
					{
						// The brighter line goes on row 3 and the fainter one on row 2, one pixel
						// narrower at each end.
						drawParams.Graphics.DrawLine(pen1, new Point(rect.Left + 1, rect.Top + 3), new Point(rect.Right - 2, rect.Top + 3));
						drawParams.Graphics.DrawLine(pen2, new Point(rect.Left + 2, rect.Top + 2), new Point(rect.Right - 3, rect.Top + 2));
					}
				}
			}
			else
			{
				base.DrawBorders(ref drawParams);
			}		
		}
		#endregion //DrawBorders

		#region OnAfterDraw

		/// <summary>
		/// called after the collection of UIElement objects is drawn.
		/// </summary>
		/// <param name="drawParams">The drawing parameters</param>
		protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
		{
			ControlUIElementBase controlElement = drawParams.ControlElement;
			UltraToolbarsManager manager = controlElement?.UltraControl as UltraToolbarsManager;
			if (manager != null 
				&& manager.Customizing 
				&& manager.CustomizeDialog != null 
				&& manager.CustomizeDialog.SelectedObject == this.TabItem)
			{
				// Inflating by -1 draws the selection rectangle one pixel inside the borders.
				manager.DrawToolSelectionRect(Rectangle.Inflate(this.RectInsideBorders, -1, -1), ref drawParams);
			}
			
			// The base call comes after the selection rectangle is drawn.
			base.OnAfterDraw(ref drawParams);
		}

		#endregion //OnAfterDraw

		#region UIRole
		/// <summary>
		/// Returns the associated <see cref="UIRole"/>
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole { get { return this.tab.UIRole; } }
		#endregion //UIRole
	}
}
