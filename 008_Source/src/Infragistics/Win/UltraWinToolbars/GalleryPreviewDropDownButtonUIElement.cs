using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The expand ui element in the popup gallery preview area.
	/// </summary>
	public class GalleryPreviewDropDownButtonUIElement : GalleryPreviewButtonUIElement
	{
		#region Constructors

		/// <summary>
		/// Creates a new instance of <see cref="GalleryPreviewDropDownButtonUIElement"/> object.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public GalleryPreviewDropDownButtonUIElement(UIElement parent)
            : base(parent)
		{
		}

		#endregion Constructors

		#region Properties

		#region ArrowOrientation

		protected internal override ArrowUIElement.ArrowOrientation ArrowOrientation
		{
			get 
			{
				return ArrowUIElement.ArrowOrientation.Down;
			}
		}

		#endregion ArrowOrientation

		#region RoundedCorners

		/// <summary>
		/// Specifies which corners will be rounded.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// you can only set or retrieve the value of this property for the UIElements that will support it.
		/// For example, an UltraWinGrid CellUIElement's <see cref="UIElement.Corners"/> property will return Corners.None 
		/// because rounded corners cell borders are not supported so you cannot set that property to a value of rounded corners.
		/// </para>
		/// </remarks>
		///  <requirements>
		/// When <see cref="UIElement.BorderStyle"/>  is <see cref="Infragistics.Win.UIElementBorderStyle.Solid"/><br />
		/// When <see cref="UIElement.BorderStyle"/>  is <see cref="Infragistics.Win.UIElementBorderStyle.Dashed"/> If DrawFilter is being used, your DrawFilter must draw dashed corners.
		/// </requirements>
		///<exception cref="System.ComponentModel.WarningException">
		/// When setting this property on an element that doesn't support it, or attempting to set it on an element when BorderStyle is currently either SystemDrawingSolBrush or set to None.
		/// </exception>
		/// <value>
		/// <para class="body">
		/// You can choose from a set of values in the <see cref="Infragistics.Win.Corners"/> to determine which corners are rounded.
		/// </para>
		/// </value>
		protected override Infragistics.Win.Corners RoundedCorners
		{
			get
			{
				UltraToolbarsManager baseTm = this.ToolbarsManager;
				if (baseTm != null && baseTm.StyleResolved == ToolbarStyle.ScenicRibbon)
				{
					return Corners.None;
				}

                return Corners.BottomRight;
			}
		}

		#endregion RoundedCorners
		
		#region ToolTipTitle
		protected override string ToolTipTitle
		{
			get
			{
				return SR.GetString("GalleryPreviewDropDown_ToolTipTitle");
			}
		}
		#endregion ToolTipTitle

		#region UIRole
		
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraToolbarsManager tm = this.GalleryTool.ToolbarsManager;

				if (tm != null)
					return StyleUtils.GetRole(tm, StyleUtils.Role.PopupGalleryPreviewDropDownButton);

				return null;
			}
		}

		#endregion UIRole

		#endregion Properties

		#region Methods

		#region ButtonClick

		/// <summary>
		/// Called when button click.
		/// </summary>
		/// <returns>True to indicate the click was handled.</returns>
		protected override bool ButtonClick()
		{
			this.GalleryTool.DropDown();
			return true;
		}
		#endregion ButtonClick

		#region DrawChildElements

		/// <summary>
		/// Draws any non-border child elements.
		/// </summary>
		/// <param name="drawParams">Parameters to be used in the drawing operation</param>
		protected override void DrawChildElements(ref UIElementDrawParams drawParams)
		{
			base.DrawChildElements (ref drawParams);

			AppearanceData appearance = new AppearanceData();

			appearance.BackColor = this.GetArrowColorDark();

			drawParams.DrawBackColor(ref appearance, new Rectangle(this.Rect.X + 4, this.Rect.Y + this.Rect.Height / 2 - 5, 7, 1), drawParams.InvalidRect, true);

			appearance.BackColor = this.GetArrowColorLight();

			drawParams.DrawBackColor(ref appearance, new Rectangle(this.Rect.X + 4, this.Rect.Y + this.Rect.Height / 2 - 4, 7, 1), drawParams.InvalidRect, true);
		}
		#endregion DrawChildElements
		
		#endregion Methods
	}
}
