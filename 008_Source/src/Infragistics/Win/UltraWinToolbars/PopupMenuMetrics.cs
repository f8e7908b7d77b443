// PopupMenuMetrics: the paddings and thicknesses popup menus are laid out with (manager.Metrics); written from its callers.

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The spacing popup menus are laid out with, for the manager's style.
	/// </summary>
	internal sealed class PopupMenuMetrics
	{
		private readonly UltraToolbarsManager manager;

		internal PopupMenuMetrics( UltraToolbarsManager manager )
		{
			this.manager = manager;
		}

		private bool IsOffice2000
		{
			get { return !this.manager.IsNonOffice2000Style; }
		}

		/// <summary>Thickness of the popup's border.</summary>
		internal int MenuBorderThickness
		{
			get { return this.IsOffice2000 ? 2 : 1; }
		}

		/// <summary>Space between the popup's border and its items.</summary>
		internal int PaddingAroundMenuitem
		{
			get { return this.IsOffice2000 ? 1 : 2; }
		}

		/// <summary>Thickness of the border drawn around an active item.</summary>
		internal int MenuItemBorderThickness
		{
			get { return 1; }
		}

		/// <summary>Space above and below the text of an item.</summary>
		internal int MenuitemPaddingTopBottom
		{
			get { return this.IsOffice2000 ? 2 : 3; }
		}

		internal int MenuitemImagePaddingLeft
		{
			get { return this.IsOffice2000 ? 2 : 3; }
		}

		internal int MenuitemImagePaddingRight
		{
			get { return this.IsOffice2000 ? 2 : 3; }
		}

		internal int MenuitemTextPaddingLeft
		{
			get { return this.IsOffice2000 ? 4 : 6; }
		}

		/// <summary>Space between an item's text and its shortcut.</summary>
		internal int MenuitemTextToShortcutPadding
		{
			get { return 16; }
		}

		/// <summary>Width of the area the submenu arrow is drawn in.</summary>
		internal int MenuitemArrowAreaWidth
		{
			get { return 17; }
		}

		/// <summary>Height of a separator item.</summary>
		internal int MenuitemSeparatorHeight
		{
			get { return this.IsOffice2000 ? 8 : 3; }
		}

		/// <summary>Space left and right of an Office 2000 separator line.</summary>
		internal int MenuitemSeparatorPaddingLeftRight2000
		{
			get { return 1; }
		}

		/// <summary>Height of the item that expands a menu showing its recently used items only.</summary>
		internal int MoreItemsChevronHeight
		{
			get { return 12; }
		}
	}
}
