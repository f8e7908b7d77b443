using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The scroll down ui element in the popup gallery preview area.
	/// </summary>
	public class GalleryPreviewScrollDownButtonUIElement : GalleryPreviewButtonUIElement
	{
		#region Constructors

		/// <summary>
		/// Creates a new instance of <see cref="GalleryPreviewScrollDownButtonUIElement"/> object.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public GalleryPreviewScrollDownButtonUIElement(UIElement parent)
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

		#region UIRole
		
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraToolbarsManager tm = this.GalleryTool.ToolbarsManager;

				if (tm != null)
					return StyleUtils.GetRole(tm, StyleUtils.Role.PopupGalleryPreviewScrollDownButton);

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
			if (this.GalleryTool.PreviewInfo.CanScrollDown)
			{
				this.GalleryTool.PreviewInfo.CurrentRow++;
				this.Invalidate();
				return true;
			}

			return base.ButtonClick();
		}
		#endregion ButtonClick

		#region Enabled

		/// <summary>
		/// Gets whether this element is enabled.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				return this.GalleryTool.PreviewInfo.CanScrollDown;
			}
		}
		#endregion Enabled
		
		#endregion Methods
	}
}
