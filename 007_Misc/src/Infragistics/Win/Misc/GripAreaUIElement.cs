using System;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.Misc.UltraWinDesktopAlert;

namespace Infragistics.Win.Misc
{
	#region GripAreaUIElement

	/// <summary>
	/// ComponentUIElement that represents the grip area displayed at the top
	/// of the window when movable.
	/// </summary>
	public class GripAreaUIElement : DesktopAlertUIElementBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parentElement"></param>
		public GripAreaUIElement(UltraDesktopAlertWindowUIElement parentElement)
			: base(parentElement)
		{
		}

		/// <summary>
		/// Returns the border style of the grip area, which has no border.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Returns the role for this element instance, which may be null.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraDesktopAlert alert = this.DesktopAlert;
				UltraDesktopAlertRole role = alert != null ? alert.ComponentRole as UltraDesktopAlertRole : null;
				if (null == role)
					return null;

				return role.GetRole(UltraDesktopAlertRoleInfo.ToInteger(UltraDesktopAlertApplicationStylingRole.DesktopAlertGripArea));
			
			}
		}

		/// <summary>
		/// Called to reresolve the appearance of this element.
		/// </summary>
		/// <param name="appearance">Upon entry, contains an AppearanceData structure that has the resolved appearance thus far. This can be modified by the function.</param>
		/// <param name="requestedProps">Flags indicating the unresolved appearance properties. Cleared ones have been resolved.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraDesktopAlert alert = this.DesktopAlert;
			if (null != alert)
				alert.AppearanceManager.ResolveGripAreaAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Invokes the PositionChildElements method of each of the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection childElements = this.ChildElements;
			this.childElementsCollection = null;

			UltraDesktopAlert alert = this.DesktopAlert;
			if (null != alert && alert.AllowMoveResolved)
			{
				GripIndicatorUIElement gripElement = UIElement.ExtractExistingElement(childElements, typeof(GripIndicatorUIElement), true) as GripIndicatorUIElement;
				if (null == gripElement)
					gripElement = new GripIndicatorUIElement(this, null);
				else
					gripElement.Initialize(null, Size.Empty);

				Rectangle rectInsideBorders = this.RectInsideBorders;
				Size controlSize = GripIndicatorUIElement.ElementSize;
				int left = controlSize.Width < rectInsideBorders.Width ? rectInsideBorders.Left + rectInsideBorders.Width / 2 - controlSize.Width / 2 : rectInsideBorders.Left;
				int top = rectInsideBorders.Y + Office2007Metrics.GripIndicatorOffset;
				gripElement.Rect = new Rectangle(left, top, controlSize.Width, controlSize.Height);

				this.ChildElements.Add(gripElement);
			}
		}
	}
	#endregion //GripAreaUIElement

} // namespace Infragistics.Win.Misc
