// NewRibbonGroupLayoutItem: the layout item of the "add ribbon group" button a tab page shows while the ribbon is
// customized at design time; written from its callers (RibbonTabPageLayoutItem, RibbonContainerLayoutItem).
using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
	#region NewRibbonGroupLayoutItem

	/// <summary>
	/// The layout item of the button that adds a group to a tab at design time.
	/// </summary>
	internal class NewRibbonGroupLayoutItem : RibbonLayoutItemBase
	{
		// The width of the button: room for the two lines of its caption.
		private const int ButtonWidth = 60;

		private RibbonTab tab;

		internal NewRibbonGroupLayoutItem( RibbonTab tab )
		{
			this.tab = tab;
		}

		/// <summary>
		/// The tab a group is added to.
		/// </summary>
		internal RibbonTab Tab
		{
			get { return this.tab; }
		}

		protected override Size MinimumSize
		{
			get { return this.PreferredSize; }
		}

		protected override Size PreferredSize
		{
			get
			{
				Ribbon ribbon = this.tab.Ribbon;
				int height = null != ribbon ? ribbon.Metrics.GroupToolAreaHeight + ribbon.Metrics.DefaultGroupCaptionHeight : 0;

				return new Size( ButtonWidth, height );
			}
		}

		protected internal override void ResetCachedSizes()
		{
		}
	}

	#endregion // NewRibbonGroupLayoutItem
}
