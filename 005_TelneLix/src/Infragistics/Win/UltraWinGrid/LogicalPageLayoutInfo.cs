using System;
using System.ComponentModel;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The settings of a printed (logical) page: its header and footer texts, heights, borders and
	/// appearances, how many pages the grid's width is fit to and how clipped rows and columns print.
	/// The grid's print manager keeps a default instance and hands a copy to the InitializeLogicalPrintPage
	/// event of each page.
	/// </summary>
	public class LogicalPageLayoutInfo
	{
		#region Member Variables

		private UltraGrid grid;
		private string pageHeader;
		private string pageFooter;
		private int pageHeaderHeight;
		private int pageFooterHeight;
		private UIElementBorderStyle pageHeaderBorderStyle;
		private UIElementBorderStyle pageFooterBorderStyle;
		private Infragistics.Win.Appearance pageHeaderAppearance;
		private Infragistics.Win.Appearance pageFooterAppearance;
		private int fitWidthToPages;
		private ClippingOverride clippingOverride;
		private ClipRowBehavior clipRowBehavior;
		private ColumnClipMode columnClipMode;

		#endregion // Member Variables

		#region Constructor

		internal LogicalPageLayoutInfo( UltraGrid grid )
		{
			this.grid = grid;
			this.Reset();
		}

		#endregion // Constructor

		#region Reset, Copy

		/// <summary>
		/// Restores the default settings: no header or footer, heights measured from the text, no scaling.
		/// </summary>
		public void Reset()
		{
			this.pageHeader = string.Empty;
			this.pageFooter = string.Empty;
			this.pageHeaderHeight = -1;
			this.pageFooterHeight = -1;
			this.pageHeaderBorderStyle = UIElementBorderStyle.None;
			this.pageFooterBorderStyle = UIElementBorderStyle.None;
			this.pageHeaderAppearance = null;
			this.pageFooterAppearance = null;
			this.fitWidthToPages = 0;
			this.clippingOverride = ClippingOverride.Default;
			this.clipRowBehavior = ClipRowBehavior.Default;
			this.columnClipMode = ColumnClipMode.Default;
		}

		/// <summary>
		/// Returns a new instance with the same settings (the appearances are copied).
		/// </summary>
		internal LogicalPageLayoutInfo Copy()
		{
			LogicalPageLayoutInfo copy = new LogicalPageLayoutInfo( this.grid );
			copy.pageHeader = this.pageHeader;
			copy.pageFooter = this.pageFooter;
			copy.pageHeaderHeight = this.pageHeaderHeight;
			copy.pageFooterHeight = this.pageFooterHeight;
			copy.pageHeaderBorderStyle = this.pageHeaderBorderStyle;
			copy.pageFooterBorderStyle = this.pageFooterBorderStyle;
			copy.pageHeaderAppearance = null != this.pageHeaderAppearance ? (Infragistics.Win.Appearance)this.pageHeaderAppearance.Clone() : null;
			copy.pageFooterAppearance = null != this.pageFooterAppearance ? (Infragistics.Win.Appearance)this.pageFooterAppearance.Clone() : null;
			copy.fitWidthToPages = this.fitWidthToPages;
			copy.clippingOverride = this.clippingOverride;
			copy.clipRowBehavior = this.clipRowBehavior;
			copy.columnClipMode = this.columnClipMode;
			return copy;
		}

		#endregion // Reset, Copy

		#region Header and footer

		/// <summary>
		/// The text of the page header; tabs separate its left, center and right parts. &lt;#&gt; stands
		/// for the page number, &lt;##&gt; for the number of pages.
		/// </summary>
		public string PageHeader
		{
			get { return this.pageHeader; }
			set { this.pageHeader = null != value ? value : string.Empty; }
		}

		/// <summary>
		/// The text of the page footer, with the parts and placeholders of <see cref="PageHeader"/>.
		/// </summary>
		public string PageFooter
		{
			get { return this.pageFooter; }
			set { this.pageFooter = null != value ? value : string.Empty; }
		}

		/// <summary>
		/// The height of the page header; -1 measures it from the text.
		/// </summary>
		public int PageHeaderHeight
		{
			get { return this.pageHeaderHeight; }
			set { this.pageHeaderHeight = value; }
		}

		/// <summary>
		/// The height of the page footer; -1 measures it from the text.
		/// </summary>
		public int PageFooterHeight
		{
			get { return this.pageFooterHeight; }
			set { this.pageFooterHeight = value; }
		}

		/// <summary>
		/// The border of the page header.
		/// </summary>
		public UIElementBorderStyle PageHeaderBorderStyle
		{
			get { return this.pageHeaderBorderStyle; }
			set { this.pageHeaderBorderStyle = value; }
		}

		/// <summary>
		/// The border of the page footer.
		/// </summary>
		public UIElementBorderStyle PageFooterBorderStyle
		{
			get { return this.pageFooterBorderStyle; }
			set { this.pageFooterBorderStyle = value; }
		}

		/// <summary>
		/// The appearance of the page header.
		/// </summary>
		public Infragistics.Win.Appearance PageHeaderAppearance
		{
			get
			{
				if ( null == this.pageHeaderAppearance )
					this.pageHeaderAppearance = new Infragistics.Win.Appearance();

				return this.pageHeaderAppearance;
			}
		}

		/// <summary>
		/// The appearance of the page footer.
		/// </summary>
		public Infragistics.Win.Appearance PageFooterAppearance
		{
			get
			{
				if ( null == this.pageFooterAppearance )
					this.pageFooterAppearance = new Infragistics.Win.Appearance();

				return this.pageFooterAppearance;
			}
		}

		internal bool HasPageHeaderAppearanceBeenModified
		{
			get { return null != this.pageHeaderAppearance && this.pageHeaderAppearance.ShouldSerialize(); }
		}

		internal bool HasPageFooterAppearanceBeenModified
		{
			get { return null != this.pageFooterAppearance && this.pageFooterAppearance.ShouldSerialize(); }
		}

		/// <summary>
		/// True when a header or footer appearance was set (the page metrics then have to be measured again).
		/// </summary>
		internal bool HasAppearanceChanged
		{
			get { return this.HasPageHeaderAppearanceBeenModified || this.HasPageFooterAppearanceBeenModified; }
		}

		#endregion // Header and footer

		#region Scaling and clipping

		/// <summary>
		/// The number of pages the width of the grid is scaled to fit; 0 prints at full size.
		/// </summary>
		public int FitWidthToPages
		{
			get { return this.fitWidthToPages; }
			set { this.fitWidthToPages = Math.Max( 0, value ); }
		}

		/// <summary>
		/// Whether the text is clipped by the grid (for printers that draw outside the clip region).
		/// </summary>
		public ClippingOverride ClippingOverride
		{
			get { return this.clippingOverride; }
			set { this.clippingOverride = value; }
		}

		/// <summary>
		/// How a row that does not fit on a page is split.
		/// </summary>
		public ClipRowBehavior ClipRowBehavior
		{
			get { return this.clipRowBehavior; }
			set { this.clipRowBehavior = value; }
		}

		/// <summary>
		/// How a column that does not fit on a page is printed.
		/// </summary>
		public ColumnClipMode ColumnClipMode
		{
			get { return this.columnClipMode; }
			set { this.columnClipMode = value; }
		}

		#endregion // Scaling and clipping
	}
}
