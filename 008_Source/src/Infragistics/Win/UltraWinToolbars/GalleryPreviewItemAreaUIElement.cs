using System;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement that represents the item area in the preview of the ribbon group. This item area displays 
	/// the gallery item ui elements. The ribbon group area that containts this element has a border visible only when mouse is over it or the ribbon group is in dropped down state.
	/// </summary>
	public class GalleryPreviewItemAreaUIElement : UIElement
	{
		#region Member Variables

		private PopupGalleryTool gallery;

		#endregion Memeber Variables

		#region Constructors

		/// <summary>
		/// Creates a new instance of <see cref="GalleryPreviewItemAreaUIElement"/> with the given parent.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="gallery">The parent gallery.</param>
		public GalleryPreviewItemAreaUIElement(UIElement parent, PopupGalleryTool gallery)
			: base(parent)
		{
			this.gallery = gallery;
			this.PrimaryContext = this.gallery;
		}

		#endregion Constructors

		#region Base overrides

		#region ClipChildren

		/// <summary>
		/// Returns true if child elements should be clipped. This property will always return true for this ui element.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}
		#endregion ClipChildren

		#region InitAppearance

		/// <summary>
		/// Initializes appearance
		/// </summary>
		/// <param name="appearance">Appearance to fill</param>
		/// <param name="requestedProps">Flags indicating which appearance properties are being queried</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			bool hotTrack = this.GalleryTool.DrawAsActive;

			if (hotTrack && this.GalleryTool.OwnerIsRibbonGroup && !this.GalleryTool.OwningRibbonGroup.CanHotTrack)
				hotTrack = false;

			if (null == this.ToolbarsManager || this.ToolbarsManager.Customizing)
				hotTrack = false;

			if (hotTrack)
				this.GalleryTool.ResolveHotTrackPreviewItemAreaAppearance(ref appearance, ref requestedProps, this.UIRole);

			this.GalleryTool.ResolvePreviewItemAreaAppearance(ref appearance, ref requestedProps, this.UIRole);
		}
		#endregion InitAppearance

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves the element's associated control.
		/// </summary>
		protected override void OnMouseLeave()
		{
			this.GalleryTool.ClearActiveItem(true, GalleryArea.Preview);
		}
		#endregion OnMouseLeave

		#region UIRole

		/// <summary>
		/// The <see cref="UIRole"/> that should be used for this element or null to use this elements default role.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager tm = this.ToolbarsManager;

				if (tm != null)
					return StyleUtils.GetRole(tm, StyleUtils.Role.PopupGalleryPreviewArea);

				return null;
			}
		}
		#endregion UIRole

		#region PositionChildElements

		/// <summary>
		/// Positions any child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;

			// don't let the old child element collection be repopulated
			// because we'll recycle the old elements as we can
			this.childElementsCollection = null;

			Rectangle rectInsideBorders = this.RectInsideBorders;

			Margins padding = this.gallery.ItemPadding;

			int columns = this.gallery.PreviewInfo.AvailableColumns;

			int itemHeight = Math.Max(1, this.gallery.ItemSizeInPreviewResolved.Height + padding.Height);

			// bracket within the height of this ui element ignoring "item padding"
			int rows = Math.Max(1, rectInsideBorders.Height / itemHeight);
			int verticalOffset = Math.Min(rectInsideBorders.Height, rows * itemHeight);

			// start the first "position" at the first item
			Point itemPosition = rectInsideBorders.Location;
			itemPosition.Offset(0, (rectInsideBorders.Height - verticalOffset) / 2);

			// shift our drawing position by the padding amount
			itemPosition.Offset(padding.Left, padding.Top);


			int columnCount = 0, rowCount = 0;
			Size itemSizeInPreviewResolved = this.gallery.ItemSizeInPreviewResolved;

			GalleryPreviewInfo info = this.gallery.PreviewInfo;

			GalleryToolItemKeysCollection previewItems = info.Items;

			for (int i = info.FirstVisibleItemIndex, count = previewItems.Count; i < count; i++)
			{
				GalleryToolItem item = previewItems[i];

				if (columnCount > 0 && columnCount + item.ColumnSpan > columns)
				{
					columnCount = 0;
					rowCount++;

					if (rowCount >= rows)
						return;

					// move over to the left and then down to start a row and subtract off the 
					// item padding amount
					itemPosition.X = rectInsideBorders.X + padding.Left;
					itemPosition.Y += itemSizeInPreviewResolved.Height + padding.Height;

					// if we're completely outside our client area
					if (itemPosition.Y >= rectInsideBorders.Bottom)
						return;
				}

				columnCount += item.ColumnSpan;

				GalleryPreviewItemUIElement element = (GalleryPreviewItemUIElement)UIElement.ExtractExistingElement(oldElements, typeof(GalleryPreviewItemUIElement), true, item);

				if (null == element)
					element = new GalleryPreviewItemUIElement(this, item);

				Size itemSizePreview = new Size(itemSizeInPreviewResolved.Width * item.ColumnSpan, Math.Min(rectInsideBorders.Height, itemSizeInPreviewResolved.Height));

				Rectangle itemRect = new Rectangle(itemPosition, itemSizePreview);

				element.Rect = itemRect;

				this.ChildElements.Add(element);
				itemPosition.X = itemRect.Right + padding.Width;
			}
		}
		#endregion PositionChildElements

		#endregion Base overrides

		#region Properties

		#region GalleryTool

		internal PopupGalleryTool GalleryTool
		{
			get { return this.gallery; }
		}
		#endregion GalleryTool

		#region ToolbarsManager

		internal UltraToolbarsManager ToolbarsManager
		{
			get { return this.GalleryTool.ToolbarsManager; }
		}
		#endregion ToolbarsManager

		#endregion Properties
	}
}
