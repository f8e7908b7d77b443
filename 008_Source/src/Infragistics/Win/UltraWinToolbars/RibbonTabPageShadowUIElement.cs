using System;
using Infragistics.Win;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the UIElement associated with the <see cref="RibbonTab.TabPage"/>.
	/// </summary>
    /// <remarks>
    /// <para class="note"><b>Note:</b> This element is an internal element used by Infragistics. The API to this element may change.</para>
    /// </remarks>
	public class RibbonTabPageShadowUIElement : UIElement
	{
		internal RibbonTabPageShadowUIElement(UIElement parent)
			: base(parent)
		{
		}

		#region BorderStyle

		/// <summary>
		/// Returns or sets the border style of the tab.
		/// Not appliacable for the TabPageUIElement.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				Ribbon ribbon = this.GetContext(typeof(Ribbon), true) as Ribbon;

				if (null != ribbon)
					return ribbon.Metrics.TabPageBorderStyle;

				return base.BorderStyle;
			}

			set
			{
				throw new NotSupportedException();
			}
		}

		#endregion //BorderStyle

		#region DrawBorders

		/// <summary>
		/// Draws the borders for this element.
		/// </summary>
		/// <param name="drawParams">Supplies the drawing parameters.</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			Color clr = drawParams.AppearanceData.BorderColor;
			if (clr.IsEmpty)
				clr = Color.FromArgb(100, Color.Gray);

			Pen p = drawParams.GetPen(DrawCache.PenType.Solid, clr);
			drawParams.DrawBorders(this.BorderStyle, this.BorderSides, Corners.All, p, p, null, null, this.Rect, drawParams.InvalidRect);
		}

		#endregion //DrawBorders

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance for this element.
		/// </summary>
		/// <param name="appearance">Supplies the appearance to be initialized.</param>
		/// <param name="requestedProps">Specifies the properties for which values are being requested.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (((AppearancePropFlags.BorderColor) & requestedProps) != 0)
			{
				appearance.BorderColor = Color.FromArgb(100, Color.Gray);
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
			if (((AppearancePropFlags.BackColorAlpha) & requestedProps) != 0)
			{
				appearance.BackColorAlpha = Alpha.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColorAlpha;
			}
			if (((AppearancePropFlags.ImageBackgroundAlpha) & requestedProps) != 0)
			{
				appearance.ImageBackgroundAlpha = Alpha.Transparent;
				requestedProps &= ~AppearancePropFlags.ImageBackgroundAlpha;
			}
			if (((AppearancePropFlags.ImageAlpha) & requestedProps) != 0)
			{
				appearance.ImageAlpha = Alpha.Transparent;
				requestedProps &= ~AppearancePropFlags.ImageAlpha;
			}
			if (((AppearancePropFlags.ForegroundAlpha) & requestedProps) != 0)
			{
				appearance.ForegroundAlpha = Alpha.Transparent;
				requestedProps &= ~AppearancePropFlags.ForegroundAlpha;
			}
		}

		#endregion //InitAppearance
	}
}
