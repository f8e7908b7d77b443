using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The scroll up ui element in the popup gallery preview area.
	/// </summary>
	public class GalleryPreviewScrollUpButtonUIElement : GalleryPreviewButtonUIElement
	{
		#region Constructors

		/// <summary>
		/// Creates a new instance of <see cref="GalleryPreviewScrollUpButtonUIElement"/> object.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public GalleryPreviewScrollUpButtonUIElement(UIElement parent)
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
				return ArrowUIElement.ArrowOrientation.Up;
			}
		}

		#endregion ArrowOrientation

		#region ButtonClick

		/// <summary>
		/// Called when button click.
		/// </summary>
		/// <returns>True to indicate the click was handled.</returns>
		protected override bool ButtonClick()
		{
			if (this.GalleryTool.PreviewInfo.CanScrollUp)
			{
				this.GalleryTool.PreviewInfo.CurrentRow--;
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
				return this.GalleryTool.PreviewInfo.CanScrollUp;
			}
		}
		#endregion Enabled

		#region RoundedCorners

		/// <summary>
		/// Specifies which corners will be rounded.
		/// </summary>
		protected override Infragistics.Win.Corners RoundedCorners
		{
			get
			{
				return Corners.TopRight;
			}
		}

		#endregion RoundedCorners

        #region UIRole

        /// <summary>
        /// The <see cref="UIRole"/> that should be used for this element or null to use this elements default role.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraToolbarsManager tm = this.GalleryTool.ToolbarsManager;

                if (tm != null)
                    return StyleUtils.GetRole(tm, StyleUtils.Role.PopupGalleryPreviewScrollUpButton);

                return null;
            }
        }
        #endregion UIRole

		#endregion Properties
	}
}
