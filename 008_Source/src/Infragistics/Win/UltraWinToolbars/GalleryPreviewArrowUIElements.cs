using System;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	#region GalleryPreviewMediumArrowUIElement

	/// <summary>
	/// UIElement that manages medium size arrows of a button in gallery preview area.
	/// </summary>
	internal class GalleryPreviewMediumArrowUIElement : ArrowUIElement
	{
		private GalleryPreviewButtonUIElement buttonElement;

		/// <summary>
		/// Creates a new instance of <see cref="GalleryPreviewMediumArrowUIElement"/>.
		/// </summary>
		/// <param name="parentElement">The parent element (the inner button ui element).</param>
		/// <param name="orientation">The arrow orientation.</param>
		public GalleryPreviewMediumArrowUIElement(GalleryPreviewButtonInnerUIElement parentElement, ArrowOrientation orientation)
            : base(parentElement, parentElement.ToolbarsManager, orientation, ArrowSize.Medium)
		{
			this.buttonElement = parentElement.Parent as GalleryPreviewButtonUIElement;
		}

		/// <summary>
		/// Initializes appearance
		/// </summary>
		/// <param name="appearance">Appearance to fill</param>
		/// <param name="requestedProps">Flags indicating which appearance properties are being queried</param>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
			{
				appearance.ForeColor = this.buttonElement.GetArrowColorLight();
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}
			if ((requestedProps & AppearancePropFlags.ForeColorDisabled) != 0)
			{
				appearance.ForeColorDisabled = this.buttonElement.GetArrowColorLight();
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColorDisabled;
			}

			if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0)
			{
				appearance.ImageHAlign = HAlign.Center;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
			}

			if ((requestedProps & AppearancePropFlags.ImageVAlign) != 0)
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
			}
		}
	}
	#endregion GalleryPreviewMediumArrowUIElement

	#region GalleryPreviewSmallArrowUIElement

	/// <summary>
	/// UIElement that manages small size arrows of a button in gallery preview area.
	/// </summary>
	internal class GalleryPreviewSmallArrowUIElement : ArrowUIElement
	{
		private GalleryPreviewButtonUIElement buttonElement;

		/// <summary>
		/// Creates a new instance of <see cref="GalleryPreviewSmallArrowUIElement"/>.
		/// </summary>
		/// <param name="parentElement">The parent element (the inner button ui element).</param>
		/// <param name="orientation">The arrow orientation.</param>
		public GalleryPreviewSmallArrowUIElement(GalleryPreviewButtonInnerUIElement parentElement, ArrowOrientation orientation)
            : base(parentElement, parentElement.ToolbarsManager, orientation, ArrowSize.Small)
		{
			this.buttonElement = parentElement.Parent as GalleryPreviewButtonUIElement;
		}

		/// <summary>
		/// Initializes appearance
		/// </summary>
		/// <param name="appearance">Appearance to fill</param>
		/// <param name="requestedProps">Flags indicating which appearance properties are being queried</param>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
			{
				appearance.ForeColor = this.buttonElement.GetArrowColorDark();
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}
			if ((requestedProps & AppearancePropFlags.ForeColorDisabled) != 0)
			{
				appearance.ForeColorDisabled = this.buttonElement.GetArrowColorDark();
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColorDisabled;
			}

			if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0)
			{
				appearance.ImageHAlign = HAlign.Center;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
			}

			if ((requestedProps & AppearancePropFlags.ImageVAlign) != 0)
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
			}
		}
	}
	#endregion GalleryPreviewSmallArrowUIElement
}
