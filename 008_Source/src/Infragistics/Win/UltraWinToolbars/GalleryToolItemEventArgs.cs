using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// This class contains the event args parameters for the AfterGalleryItemSelected and BeforeGalleryItemSelected events of the PopupGalleryTool.
	/// </summary>
	public class GalleryToolItemEventArgs : ToolEventArgs
	{
		#region Private Vars

		private GalleryToolItemGroup group;
		private GalleryToolItem item;
		private GalleryArea itemLocation;

		#endregion

		#region Constructor
		/// <summary>
		/// Constructor for GalleryToolItemEventArgs.
		/// </summary>
		/// <param name="tool">The tool involved with the event.</param>
		/// <param name="group">the <see cref="GalleryToolItemGroup"/>.</param>
		/// <param name="item">The <see cref="GalleryToolItem"/>.</param>
		/// <param name="itemLocation">The <see cref="GalleryArea"/> where the item is.</param>
		public GalleryToolItemEventArgs(PopupGalleryTool tool, GalleryToolItemGroup group, GalleryToolItem item, GalleryArea itemLocation) : base(tool)
		{
			this.group = group;
			this.item = item;
			this.itemLocation = itemLocation;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Returns the PopupGalleryTool involved with the event.
		/// </summary>
		public PopupGalleryTool GalleryTool
		{
			get
			{
				return base.Tool as PopupGalleryTool;
			}
		}

		/// <summary>
		/// Returns the <see cref="GalleryToolItemGroup"/> involved with the event.
		/// </summary>
		public GalleryToolItemGroup Group
		{
			get
			{
				return this.group;
			}
		}

		/// <summary>
		/// Returns the <see cref="GalleryToolItem"/> involved with the event.
		/// </summary>
		public GalleryToolItem Item
		{
			get
			{
				return this.item;
			}
		}

		/// <summary>
		/// Returns the <see cref="GalleryArea"/> involved with the event.
		/// </summary>
		public GalleryArea ItemLocation
		{
			get
			{
				return this.itemLocation;
			}
		}

		#endregion

		#region Non-Browsable Properties

		/// <summary>
		/// NonBrowsable - Use GalleryTool instead.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new ToolBase Tool
		{
			get
			{
				return base.Tool;
			}
		}

		#endregion
	}
}
