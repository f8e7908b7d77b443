/*
 * Tracks which gallery items appear in a popup gallery's preview and how they wrap into rows, so
 * the preview can be scrolled row by row. Most members first call VerifyPreviewItems, which
 * compares a cached snapshot of the gallery's item collection, version numbers, selected filter
 * key and tool size, and rebuilds the item list when any of them changed. LayoutItems flows the
 * items left to right by ColumnSpan into the available columns. It records the total rows, the
 * rows that fit the available height and the first visible item. The root tool's
 * SubObjectPropChanged event is subscribed in the constructor and removed in OnDispose.
 */
using System;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class GalleryPreviewInfo : SubObjectBase
	{
		#region Member Variables

		private PopupGalleryTool gallery;
		/// <summary>
		/// Keys of the preview items in layout order, disposed here; it stays null when the root
		/// tool is not a PopupGalleryTool, and then VerifyPreviewItems does nothing.
		/// </summary>
		private GalleryToolItemKeysCollection items;
		private GalleryToolItemCollection galleryItems = null;
		/// <summary>
		/// The -1 starting versions make the first VerifyPreviewItems call rebuild the list.
		/// </summary>
		private int galleryItemsVersion = -1;
		private int galleryGroupsVersion = -1;
		private int galleryFiltersVersion = -1;
		private string gallerySelectedFilterKey = null;
		private ToolBase.ToolSizeInfo galleryToolSize = null;

		private int availableColumns = 0;
		private int availableHeight = 0;
		private int currentRow = 0;
		/// <summary>
		/// LayoutItems keeps this at 1 or more.
		/// </summary>
		private int fullyVisibleRows = 1;
		private int totalRows = 0;
		/// <summary>
		/// Index into items of the first item on currentRow.
		/// </summary>
		private int firstVisibleItemIndex = 0;

		#endregion Member Variables

		#region Constructor

		public GalleryPreviewInfo(PopupGalleryTool galleryInstance)
		{
			this.gallery = galleryInstance;

            PopupGalleryTool rootTool = this.gallery.SharedProps.RootTool as PopupGalleryTool;
            if (rootTool != null)
            {
                rootTool.SubObjectPropChanged += this.gallery_SubObjectPropChanged;
                this.items = new GalleryToolItemKeysCollection(rootTool);
                this.VerifyPreviewItems();
            }
		}

		#endregion Constructor

		#region Base Overrides

		#region OnDispose

		protected override void OnDispose()
		{
			if (this.items != null)
			{
				this.items.Dispose();
				this.items = null;
			}

            PopupGalleryTool rootTool = this.gallery.SharedProps.RootTool as PopupGalleryTool;
            if (rootTool != null)
            {
                rootTool.SubObjectPropChanged -= this.gallery_SubObjectPropChanged;
            }

            base.OnDispose();
		}

		#endregion OnDispose

		#endregion Base Overrides

		#region Methods

		#region BringIntoView

		/// <summary>
		/// Repeats the wrapping rule of LayoutItems to find the item's row. With 3 columns and
		/// spans 2, 2, 1, the second item does not fit (2+2&gt;3) and starts row 1, and the third
		/// fits beside it (2+1=3), so the third item is on row 1.
		/// </summary>
		internal void BringIntoView(GalleryToolItem item)
		{
			this.VerifyPreviewItems();

			if (!this.items.Contains(item))
				throw new InvalidOperationException(SR.GetString("BringIntoViewItemNotInPreview"));

			int col = 0, row = 0;

			foreach (GalleryToolItem listItem in this.items)
			{
				if (col > 0 && col + listItem.ColumnSpan > this.availableColumns)
				{
					row++;
					col = 0;
				}

				if (listItem == item)
				{
					this.BringIntoView(row);
					break;
				}

				col += listItem.ColumnSpan;
			}
		}

		#endregion BringIntoView

		#region GetMaxColumnsInPreview

		/// <summary>
		/// Sum of all column spans, which is the width needed to show every item in a single row.
		/// </summary>
		internal int GetMaxColumnsInPreview()
		{
			this.VerifyPreviewItems();

			int maxColumns = 0;

			foreach (GalleryToolItem listItem in this.items)
			{
				maxColumns += listItem.ColumnSpan;
			}

			return maxColumns;
		}

		#endregion GetMaxColumnsInPreview

		#region NavigateFromItem

		internal GalleryToolItem NavigateFromItem(GalleryToolItem startItem, NavigationAction direction, bool wrapAround)
		{
			if (this.Items.Count == 0)
				return null;

			// Passes AvailableColumns so navigation follows the same row wrapping as the layout.
			return this.Items.NavigateFromItem(startItem, direction, wrapAround, this.AvailableColumns);
		}

		#endregion NavigateFromItem

		#region Private methods

		#region BringIntoView(int row)

		/// <summary>
		/// Scrolls as little as possible. A row above the view becomes the top row, and a row below
		/// it becomes the last fully visible row. With CurrentRow 2, three visible rows and row 6,
		/// CurrentRow becomes 6-3+1 = 4.
		/// </summary>
		private void BringIntoView(int row)
		{
			if (row < this.CurrentRow)
				this.CurrentRow = row;
			else if (row >= this.CurrentRow + this.FullyVisibleRows)
				this.CurrentRow = row - this.FullyVisibleRows + 1;
		}

		#endregion BringIntoView(int row)

		#region LayoutItems

		private void LayoutItems(bool maintainCurrentRow)
		{
			// A column count change has already rerun LayoutItems(false) with the new count, so
			// this pass is skipped.
			if (this.VerifyAvailableColumns(false))
				return;

			int col = 0, row = 0;
			int firstItemInNextRow = 0;
			// Starts at -1 and is incremented before use, so it always equals i.
			int itemCount = -1;

			for (int i = 0, count = this.items.Count; i < count; i++)
			{
				GalleryToolItem item = this.items[i];
				itemCount++;

				// A new row starts only when col > 0, so an item wider than availableColumns takes
				// a row of its own without leaving an empty row before it.
				if (col > 0 && col + item.ColumnSpan > this.availableColumns)
				{
					// the item didn't fit in the current row, so start a new row and
					// reset the column. also change the firstItemInNextRow variable to
					// the current item.
					firstItemInNextRow = itemCount;
					row++;
					col = 0;
				}

				// When the row is kept fixed, the first visible index becomes the first item of
				// that row.
				if (maintainCurrentRow && this.currentRow == row)
					this.firstVisibleItemIndex = firstItemInNextRow;

				// Otherwise the same first visible item is kept and its new row is found. If item
				// 4 lands mid-row in a row that starts at item 3, the index snaps to 3 and
				// currentRow becomes that row.
				if (!maintainCurrentRow && itemCount == this.firstVisibleItemIndex)
				{
					// this is the first visible itme so make it the first visible row and item
					this.firstVisibleItemIndex = firstItemInNextRow;
					this.currentRow = row;
				}
				col += item.ColumnSpan;
			}

			// This is at least 1, even when there are no items.
			this.totalRows = row + 1;

			// One bottom padding is added back because the last row does not need it. With height
			// 100, item height 40, padding height 10 and bottom padding 5, (100+5)/50 gives 2
			// rows. The divisor is clamped to 1 to avoid dividing by zero.
			int possibleFullyVisible = (this.availableHeight + this.gallery.ItemPadding.Bottom) / 
				Math.Max(1, this.gallery.ItemSizeInPreviewResolved.Height + this.gallery.ItemPadding.Height);

			this.fullyVisibleRows = Math.Max(1, Math.Min(possibleFullyVisible, this.totalRows));
		}

		#endregion LayoutItems

		#region VerifyPreviewItems

		private void VerifyPreviewItems()
		{
			if (this.items == null)
				return;

			GalleryToolItemCollection newItems = this.gallery.Items;
			int newItemsVersion = this.gallery.Items.Version;
			int newGroupsVersion = this.gallery.Groups.Version;
			int newFiltersVersion = this.gallery.GroupFilters.Version;
			string newSelectedFilterKey = this.gallery.SelectedGroupFilterKey;

			// String != compares the filter keys by value.
			if (this.galleryItems != newItems
				|| this.galleryItemsVersion != newItemsVersion
				|| this.galleryGroupsVersion != newGroupsVersion
				|| this.galleryFiltersVersion != newFiltersVersion
				|| this.gallerySelectedFilterKey != newSelectedFilterKey)
			{
				this.galleryItems = newItems;
				this.galleryItemsVersion = newItemsVersion;
				this.galleryGroupsVersion = newGroupsVersion;
				this.galleryFiltersVersion = newFiltersVersion;
				this.gallerySelectedFilterKey = newSelectedFilterKey;
				this.galleryToolSize = this.gallery.CurrentToolSizeInfo;

				this.items.Clear();

				// An item that appears in several visible groups is added once, at its first
				// position.
				foreach (GalleryToolItemGroup group in this.gallery.GetAllVisibleGroups())
				{
					foreach (GalleryToolItem item in group.Items)
					{
						if (!this.items.Exists(item.Key))
							items.Add(item.Key);
					}
				}

				this.LayoutItems(false);
			}
			else
			{
                // A change in tool size alone relays out the items without rebuilding the list.
                if (!object.Equals(galleryToolSize, this.gallery.CurrentToolSizeInfo))
				{
					this.galleryToolSize = this.gallery.CurrentToolSizeInfo;
					this.LayoutItems(false);
				}
			}
		}
		#endregion VerifyPreviewItems

		#region VerifyAvailableColumns

        /// <summary>
        /// Returns true when it relaid out. With forceVerify it relays out even if the column count
        /// is unchanged, but only when the current size info is a GalleryPreviewToolSizeInfo.
        /// </summary>
        private bool VerifyAvailableColumns(bool forceVerify)
        {
			PopupGalleryTool.GalleryPreviewToolSizeInfo previewSizeInfo = this.gallery.CurrentToolSizeInfo as PopupGalleryTool.GalleryPreviewToolSizeInfo;

			if (previewSizeInfo != null)
			{
				if (forceVerify || previewSizeInfo.PreviewColumns != this.availableColumns)
				{
					this.availableColumns = previewSizeInfo.PreviewColumns;
					this.LayoutItems(false);
					return true;
				}
			}
			return false;
		}
		#endregion VerifyAvailableColumns

		#endregion Private methods

		#endregion Methods

		#region Properties

		#region AvailableColumns

		public int AvailableColumns
		{
			get 
			{
				this.VerifyPreviewItems();
				return this.availableColumns;
			}
		}

		#endregion AvailableColumns

		#region AvailableHeight

		public int AvailableHeight
		{
			get { return this.availableHeight; }
			// The forced relayout recomputes fullyVisibleRows for the new height before listeners
			// are notified. The getter does not verify the items.
			set
			{
				this.VerifyPreviewItems();

				if (this.availableHeight != value)
				{
					this.availableHeight = value;
					this.VerifyAvailableColumns(true);
					this.NotifyPropChange(GalleryPreviewInfoPropertyIds.AvailableHeight);
				}
			}
		}

		#endregion AvailableHeight

		#region CanScrollDown

		public bool CanScrollDown
		{
			// With CurrentRow 4, three visible rows and seven total rows, 7 < 7 is false, so the
			// view can't scroll further down.
			get { return this.CurrentRow + this.FullyVisibleRows < this.TotalRows; }
		}

		#endregion CanScrollDown

		#region CanScrollUp

		public bool CanScrollUp
		{
			get { return this.CurrentRow > 0; }
		}

		#endregion CanScrollUp

		#region CurrentRow

		public int CurrentRow
		{
			get 
			{
				this.VerifyPreviewItems();
				return this.currentRow;
			}
			set
			{
				this.VerifyPreviewItems();

				// Because TotalRows is at least 1, the value always ends up between 0 and
				// TotalRows-1.
				if (value >= this.TotalRows)
					value = this.TotalRows - 1;
				if (value < 0)
					value = 0;

				if (this.currentRow != value)
				{
					this.currentRow = value;
					// The layout keeps the new row and updates firstVisibleItemIndex to that row's
					// first item.
					this.LayoutItems(true);
					this.NotifyPropChange(GalleryPreviewInfoPropertyIds.CurrentRow);
				}
			}
		}

		#endregion CurrentRow

		#region FirstVisibleItemIndex

		public int FirstVisibleItemIndex
		{
			get 
			{ 
				this.VerifyPreviewItems();
				return this.firstVisibleItemIndex;
			}
		}

		#endregion FirstVisibleItemIndex

		#region FullyVisibleRows

		public int FullyVisibleRows
		{
			get 
			{
				this.VerifyPreviewItems();
				return this.fullyVisibleRows;
			}
		}

		#endregion FullyVisibleRows

		#region Items

		public GalleryToolItemKeysCollection Items
		{
			get 
			{
				this.VerifyPreviewItems();
				return this.items;
			}
		}

		#endregion Items

		#region TotalRows

		public int TotalRows
		{
			get 
			{
				this.VerifyPreviewItems();
				return this.totalRows;
			}
		}

		#endregion TotalRows

		#endregion Properties

		#region Event handlers

		/// <summary>
		/// Changes to the collections only dirty the preview elements, and the item list is rebuilt
		/// later when a version check fails. A change to the item size also forces a column check,
		/// because the columns and the row height depend on it.
		/// </summary>
		private void gallery_SubObjectPropChanged(PropChangeInfo propChange)
		{
			if (propChange.PropId.Equals(PropertyIds.Items) ||
				propChange.PropId.Equals(PropertyIds.Groups) ||
				propChange.PropId.Equals(PropertyIds.GroupFilters) ||
				propChange.PropId.Equals(PropertyIds.SelectedGroupFilter))
			{
				if (null != this.gallery.PreviewUIElement)
					this.gallery.PreviewUIElement.DirtyChildElements();
			}

			if (propChange.PropId.Equals(PropertyIds.ItemSizeInPreview))
			{
				this.VerifyAvailableColumns(true);
				if (null != this.gallery.PreviewUIElement)
					this.gallery.PreviewUIElement.DirtyChildElements();
			}
		}

		#endregion Event handlers
	}
}
