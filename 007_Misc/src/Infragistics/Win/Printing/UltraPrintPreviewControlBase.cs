using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Printing
{
	#region UltraPrintPreviewControlBase

	/// <summary>
	/// Base class of the print preview and its thumbnail: shows the pages of a previewed document in rows at a
	/// zoom, scrolls through them and keeps track of the current page. The layout is computed by its metrics.
	/// </summary>
	[ToolboxItem( false )]
	public abstract class UltraPrintPreviewControlBase : UltraControlBase, ISupportInitialize
	{
		#region Member Variables

		private PreviewSettings settings;
		private PreviewMetrics metrics;
		private UltraPrintPreviewControlUIElement controlElement;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private System.Windows.Forms.ToolTip scrollTip;
		private bool isInitializing;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes the control.
		/// </summary>
		protected UltraPrintPreviewControlBase()
		{
			this.SetStyle( ControlStyles.ResizeRedraw, true );
		}

		#endregion // Constructor

		#region Page source (implemented by the derived controls)

		/// <summary>
		/// Returns the number of pages shown.
		/// </summary>
		public abstract int PageCount { get; }

		/// <summary>
		/// Returns the page at the zero based index.
		/// </summary>
		protected internal abstract UltraPreviewPageInfo GetPreviewPage( int pageIndex );

		/// <summary>
		/// Returns the smallest zoom.
		/// </summary>
		protected internal abstract double MinimumZoom { get; }

		/// <summary>
		/// Returns the largest zoom.
		/// </summary>
		protected internal abstract double MaximumZoom { get; }

		/// <summary>
		/// Returns the zoom of a new control.
		/// </summary>
		protected internal abstract double DefaultZoom { get; }

		/// <summary>
		/// Returns the zoom mode of a new control.
		/// </summary>
		protected internal abstract ZoomMode DefaultZoomMode { get; }

		/// <summary>
		/// Returns the zooms the zoom in and zoom out actions step through.
		/// </summary>
		protected internal abstract double[] DefaultZoomIncrements { get; }

		/// <summary>
		/// Returns whether a new control takes the focus.
		/// </summary>
		protected internal abstract bool DefaultAcceptsFocus { get; }

		/// <summary>
		/// Returns where a new control shows the page numbers.
		/// </summary>
		protected internal abstract PageNumberDisplayStyle DefaultPageNumberDisplayStyle { get; }

		/// <summary>
		/// Returns the message shown in the page area instead of pages, or null while there are pages.
		/// </summary>
		protected internal virtual string PageAreaMessage
		{
			get { return this.PageCount == 0 ? SR.GetString( "PrintPreview_NoPages" ) : null; }
		}

		#endregion // Page source (implemented by the derived controls)

		#region Properties

		#region BorderStyleResolved

		internal UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				return StyleUtils.GetResolvedBorderStyle( this, StyleUtils.GetMainRole( this ),
					this.Settings.BorderStyle, UIElementBorderStyle.Inset );
			}
		}

		#endregion // BorderStyleResolved

		#region ColumnsResolved

		// The number of pages in a row: the columns of the settings, at least one.
		internal int ColumnsResolved
		{
			get { return Math.Max( 1, this.Settings.Columns ); }
		}

		#endregion // ColumnsResolved

		#region ControlUIElement

		/// <summary>
		/// Returns the main element of the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( this.controlElement == null )
					this.controlElement = new UltraPrintPreviewControlUIElement( this );

				return this.controlElement;
			}
		}

		#endregion // ControlUIElement

		#region CurrentPage

		/// <summary>
		/// Returns or sets the one based number of the page the control is at.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int CurrentPage
		{
			get { return this.Metrics.GetCurrentPage(); }
			set { this.Metrics.SetCurrentPage( value, true ); }
		}

		internal bool HasNextPage
		{
			get { return this.Metrics.HasNextPage; }
		}

		internal bool HasPreviousPage
		{
			get { return this.Metrics.HasPreviousPage; }
		}

		#endregion // CurrentPage

		#region IsDesignMode / IsInitializing

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		internal bool IsInitializing
		{
			get { return this.isInitializing; }
		}

		#endregion // IsDesignMode / IsInitializing

		#region Metrics

		internal PreviewMetrics Metrics
		{
			get
			{
				if ( this.metrics == null )
					this.metrics = new PreviewMetrics( this );

				return this.metrics;
			}
		}

		#endregion // Metrics

		#region Page borders

		internal UIElementBorderStyle PageBorderStyleResolved
		{
			get
			{
				return StyleUtils.GetResolvedBorderStyle( this, StyleUtils.Role.PrintPreviewPage,
					UIElementBorderStyle.Default, UIElementBorderStyle.Solid );
			}
		}

		internal UIElementBorderStyle PageNumberBorderStyleResolved
		{
			get
			{
				return StyleUtils.GetResolvedBorderStyle( this, StyleUtils.Role.PrintPreviewPageNumber,
					UIElementBorderStyle.Default, UIElementBorderStyle.None );
			}
		}

		internal UIElementBorderStyle PageViewBoxBorderStyleResolved
		{
			get
			{
				return StyleUtils.GetResolvedBorderStyle( this, StyleUtils.Role.PrintPreviewPageViewBox,
					UIElementBorderStyle.Default, UIElementBorderStyle.Solid );
			}
		}

		// The room the border of a page takes on both sides together.
		internal Size PageBorderSize
		{
			get
			{
				UIElementBorderWidths widths = DrawUtility.CalculateBorderWidths( this.PageBorderStyleResolved );

				return new Size( widths.Left + widths.Right, widths.Top + widths.Bottom );
			}
		}

		#endregion // Page borders

		#region Scroll bars

		internal int HorizontalScrollBarHeight
		{
			get { return SystemInformation.HorizontalScrollBarHeight; }
		}

		internal int VerticalScrollBarWidth
		{
			get { return SystemInformation.VerticalScrollBarWidth; }
		}

		internal bool IsHorizontalScrollBarVisible
		{
			get { return IsScrollBarVisible( this.Settings.ShowHorizontalScrollBar, this.Metrics.IsHorizontalScrollBarRequired ); }
		}

		internal bool IsVerticalScrollBarVisible
		{
			get { return IsScrollBarVisible( this.Settings.ShowVerticalScrollBar, this.Metrics.IsVerticalScrollBarRequired ); }
		}

		private static bool IsScrollBarVisible( ScrollBarDisplayStyle style, bool required )
		{
			switch ( style )
			{
				case ScrollBarDisplayStyle.Always:
					return true;
				case ScrollBarDisplayStyle.Never:
					return false;
				default:
					return required;
			}
		}

		internal ScrollMode ScrollModeResolved
		{
			get { return this.Settings.ScrollMode == ScrollMode.Default ? ScrollMode.Immediate : this.Settings.ScrollMode; }
		}

		internal ScrollTipStyle ScrollTipStyleResolved
		{
			get { return this.Settings.ScrollTipStyle == ScrollTipStyle.Default ? ScrollTipStyle.Hide : this.Settings.ScrollTipStyle; }
		}

		internal bool SupportsHorizontalMousePanning
		{
			get
			{
				MousePanning panning = this.Settings.MousePanning;

				return panning == MousePanning.Horizontal || panning == MousePanning.Both;
			}
		}

		internal bool SupportsVerticalMousePanning
		{
			get
			{
				MousePanning panning = this.Settings.MousePanning;

				return panning == MousePanning.Vertical || panning == MousePanning.Both;
			}
		}

		#endregion // Scroll bars

		#region Settings

		/// <summary>
		/// Returns the settings of the preview: zoom, columns and rows, page number display, appearances.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription( "LD_UltraPrintPreviewControlBase_P_Settings" )]
		[LocalizedCategory( "LC_Appearance" )]
		public PreviewSettings Settings
		{
			get
			{
				if ( this.settings == null )
				{
					this.settings = new PreviewSettings( this );
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		#endregion // Settings

		#region SubObjectPropChangeHandler

		internal SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( this.subObjectPropChangeHandler == null )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion // SubObjectPropChangeHandler

		#endregion // Properties

		#region Methods

		#region ChangeZoomUsingIncrements

		// Moves the zoom to the next smaller or larger step of the zoom increments; false when there is none.
		internal bool ChangeZoomUsingIncrements( bool zoomOut )
		{
			double current = this.Metrics.CurrentZoom;
			double[] increments = this.DefaultZoomIncrements;
			double next = double.NaN;

			for ( int i = 0; i < increments.Length; i++ )
			{
				double step = this.EnsureZoomIsInRange( increments[ i ] );

				if ( zoomOut ? step < current && ( double.IsNaN( next ) || step > next )
					: step > current && ( double.IsNaN( next ) || step < next ) )
					next = step;
			}

			if ( double.IsNaN( next ) )
				return false;

			this.Metrics.SetZoom( next );
			return true;
		}

		#endregion // ChangeZoomUsingIncrements

		#region CreatePageAccessibilityInstance

		internal AccessibleObject CreatePageAccessibilityInstance( int pageIndex )
		{
			return new PreviewPageAccessibleObject( this, pageIndex );
		}

		#endregion // CreatePageAccessibilityInstance

		#region DirtyChildElements / InvalidateElements

		internal void DirtyChildElements( bool invalidate )
		{
			this.ControlUIElement.DirtyChildElements( invalidate );
		}

		internal void InvalidateElements()
		{
			this.ControlUIElement.DirtyChildElements( true );
		}

		#endregion // DirtyChildElements / InvalidateElements

		#region Dispose

		/// <summary>
		/// Releases the settings, metrics and scroll tip of the control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( this.settings != null )
				{
					this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.settings.Dispose();
					this.settings = null;
				}

				if ( this.metrics != null )
				{
					this.metrics.Dispose();
					this.metrics = null;
				}

				if ( this.scrollTip != null )
				{
					this.scrollTip.Dispose();
					this.scrollTip = null;
				}
			}

			base.Dispose( disposing );
		}

		#endregion // Dispose

		#region EnsureZoomIsInRange

		internal double EnsureZoomIsInRange( double zoom )
		{
			return Math.Max( this.MinimumZoom, Math.Min( this.MaximumZoom, zoom ) );
		}

		#endregion // EnsureZoomIsInRange

		#region GetCursor

		// The cursor of a mouse action over the pages.
		internal Cursor GetCursor( CursorType cursorType )
		{
			switch ( cursorType )
			{
				case CursorType.HandOpen:
				case CursorType.HandClosed:
					return Cursors.Hand;
				case CursorType.DynamicZoom:
					return Cursors.SizeNS;
				case CursorType.SnapShot:
					return Cursors.Cross;
				case CursorType.ZoomNotAllowed:
					return Cursors.No;
				default:
					return Cursors.Default;
			}
		}

		#endregion // GetCursor

		#region ISupportInitialize

		/// <summary>
		/// Starts the initialization: the pages are laid out when it ends.
		/// </summary>
		public void BeginInit()
		{
			this.isInitializing = true;
		}

		/// <summary>
		/// Ends the initialization and lays the pages out.
		/// </summary>
		public void EndInit()
		{
			this.isInitializing = false;
			this.Metrics.OnPreviewPagesReset();

			if ( this.PageCount > 0 )
				this.Metrics.OnPreviewPagesGenerated();
		}

		#endregion // ISupportInitialize

		#region Notifications from the metrics

		/// <summary>
		/// Called when the current page changed.
		/// </summary>
		protected internal virtual void OnCurrentPageChanged( EventArgs e )
		{
			this.InvalidateElements();
		}

		/// <summary>
		/// Called when the zoom changed.
		/// </summary>
		protected internal virtual void OnCurrentZoomChanged( EventArgs e )
		{
			this.InvalidateElements();
		}

		/// <summary>
		/// Called when other pages came into view.
		/// </summary>
		protected internal virtual void OnVisiblePreviewPagesChanged( EventArgs e )
		{
			this.InvalidateElements();
		}

		#endregion // Notifications from the metrics

		#region OnAppStyleChanged

		internal void OnAppStyleChanged()
		{
			StyleUtils.DirtyCachedPropertyVals( this );
			this.SyncBackColor();
			this.Metrics.Dirty( MetricsDirtyStates.All );
			this.InvalidateElements();
		}

		#endregion // OnAppStyleChanged

		#region OnFontChanged / OnResize

		/// <summary>
		/// Measures the page numbers in the new font.
		/// </summary>
		protected override void OnFontChanged( EventArgs e )
		{
			base.OnFontChanged( e );
			this.Metrics.OnFontChanged();
		}

		/// <summary>
		/// Lays the pages out for the new size.
		/// </summary>
		protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );
			this.Metrics.OnClientAreaChanged();
			this.InvalidateElements();
		}

		#endregion // OnFontChanged / OnResize

		#region OnPropertyChanged

		/// <summary>
		/// Passes the changes of the control's own settings (its right-to-left layout) on to the metrics.
		/// </summary>
		protected override void OnPropertyChanged( Infragistics.Win.PropertyChangedEventArgs e )
		{
			if ( e.ChangeInfo.PropId is UltraControlPropIds )
				this.Metrics.OnPropertyChanged( e.ChangeInfo );

			base.OnPropertyChanged( e );
		}

		#endregion // OnPropertyChanged

		#region OnSubObjectPropChanged

		/// <summary>
		/// Lays the pages out again and redraws when a setting changes.
		/// </summary>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			this.Metrics.OnPropertyChanged( propChangeInfo );
			this.InvalidateElements();
			this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.Settings, propChangeInfo );
		}

		#endregion // OnSubObjectPropChanged

		#region ProcessHorizontalMousePan / ProcessVerticalMousePan

		internal void ProcessHorizontalMousePan( int delta )
		{
			this.Metrics.ScrollHorizontal( this.Metrics.HorizontalScrollInfo.Value + delta, true );
		}

		internal void ProcessVerticalMousePan( int delta )
		{
			this.Metrics.ScrollVertical( this.Metrics.VerticalScrollInfo.Value + delta, true );
		}

		#endregion // ProcessHorizontalMousePan / ProcessVerticalMousePan

		#region Appearance resolution

		// The control: its role and the appearance of the settings.
		internal void ResolveMainElemAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			StyleUtils.ResolveAppearance( this, this.Settings.HasAppearance ? this.Settings.Appearance : null,
				this.MainRoleEnum, RoleState.Normal, ref appearance, ref requestedProps );
		}

		// The area behind the pages: its role, then a dark gray background.
		internal void ResolvePageAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			StyleUtils.ResolveAppearance( this, null, StyleUtils.Role.PrintPreviewPageArea, RoleState.Normal,
				ref appearance, ref requestedProps );

			if ( Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.AppWorkspace;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		// A page: its role (current or not), the page appearance of the settings, then white paper.
		internal virtual void ResolvePageAppearance( UltraPreviewPageInfo page, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			RoleState state = page != null && page.PageNumber == this.CurrentPage ? RoleState.Selected : RoleState.Normal;

			StyleUtils.ResolveAppearance( this, this.Settings.HasPageAppearance ? this.Settings.PageAppearance : null,
				StyleUtils.Role.PrintPreviewPage, state, ref appearance, ref requestedProps );

			if ( Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = Color.White;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = Color.Black;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

		// A page number: as the number of the current page or as any other.
		internal virtual void ResolvePageNumberAppearance( int pageNumber, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolvePageNumberAppearance( pageNumber == this.CurrentPage, ref appearance, ref requestedProps );
		}

		// The current page number appearance for the current page, then the page number appearance.
		internal void ResolvePageNumberAppearance( bool currentPage, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( currentPage && this.Settings.HasCurrentPageNumberAppearance )
				this.Settings.CurrentPageNumberAppearance.MergeData( ref appearance, ref requestedProps );

			StyleUtils.ResolveAppearance( this, this.Settings.HasPageNumberAppearance ? this.Settings.PageNumberAppearance : null,
				StyleUtils.Role.PrintPreviewPageNumber, RoleState.Normal, ref appearance, ref requestedProps );

			this.ResolveDefaultPageNumberAppearance( ref appearance, ref requestedProps );
		}

		// Page numbers are centered, in the fore color of the control on the page area.
		internal void ResolveDefaultPageNumberAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}
		}

		private StyleUtils.Role MainRoleEnum
		{
			get
			{
				MiscControlRole role = this.ComponentRole as MiscControlRole;

				return role != null ? StyleUtils.GetMainRole( role.ComponentType ) : StyleUtils.Role.UltraPrintPreviewControlBase;
			}
		}

		#endregion // Appearance resolution

		#region ShowScrollTip / HideScrollTip

		// Shows the number of the page the vertical scroll thumb is at beside the mouse.
		internal void ShowScrollTip( int pageIndex )
		{
			if ( this.scrollTip == null )
				this.scrollTip = new System.Windows.Forms.ToolTip();

			Point pt = this.PointToClient( Control.MousePosition );

			this.scrollTip.Show( SR.GetString( "PrintPreview_ScrollTip", pageIndex + 1, this.PageCount ), this, pt.X - 60, pt.Y );
		}

		internal void HideScrollTip()
		{
			if ( this.scrollTip != null )
				this.scrollTip.Hide( this );
		}

		#endregion // ShowScrollTip / HideScrollTip

		#region SyncBackColor

		// The back color of the control follows the resolved background of the preview.
		internal void SyncBackColor()
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.BackColor;

			this.ResolveMainElemAppearance( ref appData, ref flags );

			if ( !appData.BackColor.IsEmpty && appData.BackColor != Color.Transparent )
				this.BackColor = appData.BackColor;
		}

		#endregion // SyncBackColor

		#endregion // Methods

		#region PreviewPageAccessibleObject

		// A page of the preview for the accessibility clients.
		private class PreviewPageAccessibleObject : AccessibleObject
		{
			private UltraPrintPreviewControlBase control;
			private int pageIndex;

			internal PreviewPageAccessibleObject( UltraPrintPreviewControlBase control, int pageIndex )
			{
				this.control = control;
				this.pageIndex = pageIndex;
			}

			public override string Name
			{
				get { return SR.GetString( "PrintPreview_PageAccessibleName", this.pageIndex + 1 ); }
			}

			public override AccessibleObject Parent
			{
				get { return this.control.AccessibilityObject; }
			}

			public override AccessibleRole Role
			{
				get { return AccessibleRole.Graphic; }
			}

			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				return this.control.Metrics.Navigate( this.pageIndex, navdir );
			}
		}

		#endregion // PreviewPageAccessibleObject
	}

	#endregion // UltraPrintPreviewControlBase
}
