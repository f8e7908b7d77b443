using System;
using System.Windows.Forms;

namespace Infragistics.Win.Printing
{
	using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Drawing2D;

	using Infragistics.Shared;
	using Infragistics.Win.UltraWinScrollBar;

	/// <summary>
	///		This is the class that does all the calculations, calculating the dimensions and rectangles 
	///		of Infragistics.Win.Printing.PreviewPage(s) as they are displayed in the Infragistics.Win.Printing.UltraPrintPreviewControl
	/// </summary>
	internal class PreviewMetrics : DisposableObject
	{
		internal const int InvalidCurrentPage = -1;

		internal const int RulerPadding = 3;

		// Cache the thickness of the borders when the border style changes instead of getting it from the style
		// multiple times.
		private UIElementBorderStyle lastBorderStyle;
		private UIElementBorderWidths borderWidth;

		// The page number size info is kept in its own dirty state.
		private int pageNumberExtraRowWidth;
		private int pageNumberExtraRowHeight;
		private Size pageNumberTextSize;

		private ScrollBarInfo vertScrollInfo;
		private ScrollBarInfo horzScrollInfo;

		private PreviewRow[] previewRows = new PreviewRow[0];
		private FixedPreviewRow[] fixedRows = new FixedPreviewRow[0];

		private MetricsDirtyStates dirtyState = MetricsDirtyStates.All;

		private double		   lastVisibleZoom = double.NaN;

		private Size	 calculatedClientAreaSize = Size.Empty;

		private const double   InvalidVisibleZoom = double.NaN;

		private int			   lastHorzScrollValue = 0;
		private int			   lastVertScrollValue = 0;

		private int			   preScrollTrackMoveValue = 0;
		private bool		   isScrollTrackValueSet;
		
		private int			   visibleFixedRow = 0;	
		
		private PageOffsetInfo currentPageOffset = PageOffsetInfo.UpperLeftOrigin;

		private bool		   isInVerifyMetrics = false;

		private int			   firstPreviewRowInView = 0;
		private int			   lastPreviewRowInView = 0;

		private UltraPrintPreviewControlBase control;

		private bool		   isVisPageChangeEventPending = false;

		private PointF		   dpi = PointF.Empty;

		private HistoryList    history;

		private const int	   DefaultHistoryDepth = 75;

		private bool		   verifyMetricsUpdateHistory = true;

		private bool		   changingHistoryItems = false;

		private int			   suspendMetricsHistoryCount = 0;

		private bool		   isRestoringPageOffsetInfo = false;

		private System.Windows.Forms.AccessibleObject[] pageAccessibleObjects;

		private int			   lastCurrentPage = InvalidCurrentPage;

		private bool		   isUpdatingFixedRow = false;

		private RulerInfo		rulerInfo;
		private int				rulerExtent;

		internal PreviewMetrics( UltraPrintPreviewControlBase control )
		{
			this.control = control;

			if ( control is UltraPrintPreviewControl )
				this.history = new HistoryList( PreviewMetrics.DefaultHistoryDepth );
		}

		private PointF Dpi
		{
			get 
			{ 
				if ( this.dpi.IsEmpty )
					this.CalculateDpi();
				
				return this.dpi; 
			}
		}

		internal UltraPrintPreviewControlBase Control
		{
			get { return this.control; }
		}

		private FixedPreviewRow[] FixedRows
		{
			get { return this.fixedRows; }
		}

		private PreviewRow[] PreviewRows
		{
			get { return this.previewRows; }
		}

		private int VisibleFixedRow
		{
			get 
			{
				if ( this.fixedRows == null || this.fixedRows.Length == 0 )
					return -1;

				return Math.Min( this.fixedRows.Length - 1, this.visibleFixedRow );
			}
			set
			{
				if ( this.visibleFixedRow == value )
				{
					return;
				}

				// Remember the previous state so that nested updates of the visible fixed row restore it correctly.
				bool previousIsUpdatingFixedRow = this.isUpdatingFixedRow;
				this.isUpdatingFixedRow = true;

				try
				{
					// Changing the visible fixed row invalidates the horizontal scroll info.
					this.Dirty( MetricsDirtyStates.HorzScrollInfo );

					this.visibleFixedRow = value;
				}
				finally
				{
					this.isUpdatingFixedRow = previousIsUpdatingFixedRow;
				}
			}
		}
		

		// Cache the thickness of the borders when the border style changes instead of getting it from the style
		// multiple times.
		private UIElementBorderWidths BorderWidth
		{
			get
			{
				this.VerifyMetrics( MetricsDirtyStates.ClientAreaSizeInfo );
				return this.borderWidth;
			}
		}

		private int VerticalScrollValue
		{
			get
			{
				if ( this.isScrollTrackValueSet &&
							this.Control.ScrollModeResolved == ScrollMode.Deferred )
				{
					return this.preScrollTrackMoveValue;
				}

				return this.lastVertScrollValue;
			}
		}
		
		private Rectangle CalculatedClientArea
		{
			get { return this.CalculateClientArea( this.VerticalScrollValue ); }
		}

		// The client area is offset by the borders and the rulers.
		// 
		private Point ClientAreaOffset
		{
			get 
			{
				Point retValue = new Point( this.BorderWidth.Left, this.BorderWidth.Top );
				retValue.X += this.VerticalRulerWidth;
				retValue.Y += this.HorizontalRulerHeight;
				return retValue; 
			}
		}

		internal int PageNumberExtraRowWidth
		{
			get 
			{
				this.VerifyMetrics( MetricsDirtyStates.PageNumberSizeInfo );

				if ( this.control.Settings.PageNumberDisplayStyleResolved == PageNumberDisplayStyle.LeftOfRow )
					return this.pageNumberExtraRowWidth;

				return 0;
			}
		}

		internal int PageNumberExtraRowHeight
		{
			get 
			{
				this.VerifyMetrics( MetricsDirtyStates.PageNumberSizeInfo );

				if ( this.control.Settings.PageNumberDisplayStyleResolved == PageNumberDisplayStyle.BelowEachPage )
					return this.pageNumberExtraRowHeight;

				return 0;
			}
		}

		internal int FirstVisibleRow
		{
			get 
			{ 
				this.VerifyMetrics( MetricsDirtyStates.All );
				
				return this.firstPreviewRowInView; 
			}
		}


		internal int MaximumVisibleRow
		{
			get 
			{ 
				this.VerifyMetrics( MetricsDirtyStates.All ); 

				return this.lastPreviewRowInView; 
			}
		}


		internal int FirstVisibleRowVerticalOffset
		{
			get
			{
				this.VerifyMetrics( MetricsDirtyStates.All );

				int offset = this.VerticalScrollValue - this.FixedRows[ this.VisibleFixedRow ].VerticalScrollOrigin;
				return this.PreviewRows[ this.FirstVisibleRow ].FixedRowOriginY - offset;
			}
		}

		internal int HorizontalOffset
		{
			get
			{
				this.VerifyMetrics( MetricsDirtyStates.All );

				// We want the page to be a bit offset from the left border.
				// 
				return -this.HorizontalScrollInfo.Value + 4;
			}
		}

		internal Size PageNumberTextSize
		{
			get 
			{
				this.VerifyMetrics( MetricsDirtyStates.PageNumberSizeInfo );

				return this.pageNumberTextSize; 
			}
		}

		internal Size VisibleRowAreaSize
		{
			get 
			{ 
				this.VerifyMetrics( MetricsDirtyStates.All );

				int visibleFixedRow = this.VisibleFixedRow;
				return new Size( this.FixedRows[ visibleFixedRow ].PixelWidth, 
					this.FixedRows[ visibleFixedRow ].PixelHeight );
			}
		}

		internal double VisibleZoom
		{
			get
			{
				this.VerifyMetrics( MetricsDirtyStates.All );

				if ( this.FixedRows.Length == 0 )
					return 0.0;

				return this.FixedRows[this.VisibleFixedRow].Zoom;
			}
		}

		public bool IsVerticalScrollBarRequired
		{
			get
			{
				if( this.Control.Settings.ZoomMode != ZoomMode.Standard &&
					this.Control.Settings.ZoomMode != ZoomMode.AutoFlow )
					return true;

				if( this.Control.Settings.Rows > 0 &&
					this.Control.PageCount <= ( this.Control.ColumnsResolved * this.Control.Settings.Rows ) )
					return true;

				return true;
			}
		}

		public bool IsHorizontalScrollBarRequired
		{
			get
			{
				if( this.Control.Settings.ZoomMode != ZoomMode.Standard &&
					this.Control.Settings.ZoomMode != ZoomMode.AutoFlow )
					return true;

				return true;
			}
		}

		internal ScrollBarInfo VerticalScrollInfo
		{
			get
			{
				if ( null == this.vertScrollInfo )
				{
					this.vertScrollInfo = new ScrollBarInfo( this.Control, 
						Orientation.Vertical, null );

					this.vertScrollInfo.AutoDisable = true;
					this.vertScrollInfo.ScrollBarLook = this.Control.Settings.ScrollBarLook;
					this.vertScrollInfo.Initialize( 0, 0, 1, 1 );
					this.vertScrollInfo.SetFocusOnClick = false;
					this.vertScrollInfo.Scroll += new ScrollEventHandler( this.OnVerticalScroll );
					this.vertScrollInfo.ValueChanged += new EventHandler( this.OnVerticalScrollValueChanged );
				}

				return this.vertScrollInfo;
			}
		}

		internal ScrollBarInfo HorizontalScrollInfo
		{
			get
			{
				if ( null == this.horzScrollInfo )
				{
					this.horzScrollInfo = new ScrollBarInfo( this.Control, 
						Orientation.Horizontal, null );

					this.horzScrollInfo.AutoDisable = true;
					this.horzScrollInfo.ScrollBarLook = this.Control.Settings.ScrollBarLook;
					this.horzScrollInfo.Initialize( 0, 0, 1, 1 );
					this.horzScrollInfo.SetFocusOnClick = false;

					this.horzScrollInfo.ValueChanged += new EventHandler(
						this.OnHorizontalScrollValueChanged );
					this.horzScrollInfo.Scroll += new ScrollEventHandler( this.OnHorizontalScroll );
				}

				return this.horzScrollInfo;
			}
		}

		internal Size ActualClientSize
		{
			get
			{
				Control control = this.control;

				if ( control.Size.IsEmpty )
					return Size.Empty;

				if ( this.calculatedClientAreaSize.IsEmpty )
				{
					this.dirtyState &= ~MetricsDirtyStates.ClientAreaSizeInfo;

					Size size = control.Size;

					if ( this.Control.IsVerticalScrollBarVisible )
						size.Width -= this.Control.VerticalScrollBarWidth;

					if ( this.Control.IsHorizontalScrollBarVisible )
						size.Height -= this.Control.HorizontalScrollBarHeight;

					// Use the cached thickness of the borders.
					UIElementBorderWidths borderWidths = this.BorderWidth;

					size.Width  -= borderWidths.Left + borderWidths.Right;
					size.Height -= borderWidths.Top + borderWidths.Bottom;

					size.Width  -= this.VerticalRulerWidth;
					size.Height -= this.HorizontalRulerHeight;
										
					this.calculatedClientAreaSize = size;
				}

				return this.calculatedClientAreaSize;
			}
		}

		internal int VisibleFixedRowScrollTop
		{
			get
			{
				this.VerifyMetrics( MetricsDirtyStates.All );

				return this.fixedRows[ this.VisibleFixedRow ].VerticalScrollOrigin;
			}
		}


		internal int VisibleFixedRowScrollBottom
		{
			get
			{
				this.VerifyMetrics( MetricsDirtyStates.All );

				return this.fixedRows[ this.VisibleFixedRow ].VerticalScrollBottom;
			}
		}


		internal int FirstPossiblePageInView
		{
			get
			{
				this.VerifyMetrics( MetricsDirtyStates.All );

				if ( this.firstPreviewRowInView < 0 )
					return -1;

				return this.PreviewRows[ this.firstPreviewRowInView ].FirstPage;
			}
		}


		internal int LastPossiblePageInView
		{
			get
			{
				this.VerifyMetrics( MetricsDirtyStates.All );

				if ( this.lastPreviewRowInView < 0 )
					return -1;

				return this.PreviewRows[ this.lastPreviewRowInView ].LastPage;
			}
		}


		internal PreviewMouseAction PreviewMouseActionResolved
		{
			get
			{
				UltraPrintPreviewControl previewControl = this.Control as UltraPrintPreviewControl;
				if ( previewControl != null )
				{
					PreviewMouseAction mouseAction = previewControl.MouseActionResolved;
					if ( ! previewControl.CanPerformMouseAction( mouseAction ) )
						return PreviewMouseAction.None;
                        
					return mouseAction;
				}

				return PreviewMouseAction.None;
			}
		}


		internal bool IsVerifyingMetrics
		{
			get { return this.isInVerifyMetrics; }
		}


		internal double CurrentZoom
		{
			get
			{
				this.VerifyMetrics( MetricsDirtyStates.All );

				return this.lastVisibleZoom;
			}
		}


		internal bool CanGoToPreviousView
		{
			get { return this.history != null && this.history.CanMoveBack; }
		}


		internal bool CanGoToNextView
		{
			get { return this.history != null && this.history.CanMoveForward; }
		}


		internal int MaxHistoryDepth
		{
			get
			{ 
				return this.history != null 
					? this.history.MaxDepth
					: 0;
			}
			set
			{
				if ( this.history == null )
					throw new InvalidOperationException( );

				this.history.MaxDepth = value;
			}
		}

		internal bool HasPreviousPage
		{
			get
			{
				if ( this.Control.PageCount == 0 )
					return false;

				return this.GetCurrentPage( ) > 0;
			}
		}

		internal bool HasNextPage
		{
			get
			{
				if ( this.Control.PageCount == 0 )
					return false;

				if ( this.GetCurrentPage( ) == this.Control.PageCount - 1 )
					return false;

				if ( this.LastPossiblePageInView < this.Control.PageCount - 1 )
					return true;

				int lastRow = this.PreviewRows.Length - 1;

				if ( this.PreviewRows[lastRow].FirstPage == this.PreviewRows[lastRow].LastPage )
					return ! this.IsPageFullyInView( this.PreviewRows[lastRow].LastPage );
				else
					return ( ! this.IsPageFullyInView( this.PreviewRows[lastRow].LastPage ) ) || ( !this.IsPageFullyInView( this.PreviewRows[lastRow].FirstPage));
			}
		}

		// Extra padding to accommodate the rulers.
		//
		internal int HorizontalRulerHeight
		{
			get
			{ 
				if ( !this.UsesRulerInfo )
					return 0;

				UltraPrintPreviewControl control = this.control as UltraPrintPreviewControl;
				if ( null == control )
					return 0;

				this.VerifyMetrics( MetricsDirtyStates.RulerInfo );

				return this.rulerExtent; 
			}
		}

		internal int VerticalRulerWidth
		{
			get
			{ 
				if ( !this.UsesRulerInfo )
					return 0;

				UltraPrintPreviewControl control = this.control as UltraPrintPreviewControl;
				if ( null == control )
					return 0;

				this.VerifyMetrics( MetricsDirtyStates.RulerInfo );

				return this.rulerExtent; 	
			}
		}

		internal RulerInfo RulerInfo
		{
			get
			{
				if ( null == this.rulerInfo )
					this.rulerInfo = new RulerInfo( this );

				return this.rulerInfo;
			}
		}

		internal bool UsesRulerInfo
		{
			get { return false; }
		}

		#region OnFontChanged

		internal void OnFontChanged( )
		{
			this.Dirty( MetricsDirtyStates.PageNumberSizeInfo );

			this.Dirty( MetricsDirtyStates.RulerInfo );
		}

		#endregion OnFontChanged

		#region OnClientAreaChanged

		internal void OnClientAreaChanged( )
		{
			this.Dirty( MetricsDirtyStates.ClientAreaSizeInfo );
		}

		#endregion OnClientAreaChanged

		#region OnPreviewPagesReset

		internal void OnPreviewPagesReset( )
		{
			this.Dirty( MetricsDirtyStates.All );

			this.ResetPageOffsetInfo( true );
			this.ResetViewHistory( false );

			this.pageAccessibleObjects = null;
			this.verifyMetricsUpdateHistory = true;
		}

		#endregion OnPreviewPagesReset

		#region OnPropertyChanged

		// Forces re-calculation of the metrics when certain properties change.
		//
		internal void OnPropertyChanged( PropChangeInfo pci )
		{
			if ( this.Control.IsInitializing )
				return;

			// Don't bother invaliding anything if we are already disposed.
			// 
			if ( this.Control.Disposing )
				return;

			if ( pci.PropId is UltraPrintPreviewControlPropertyIds )
			{
				switch ( (UltraPrintPreviewControlPropertyIds)pci.PropId )
				{
					case UltraPrintPreviewControlPropertyIds.Settings:

						if ( null != pci.Trigger )
						{
							// If the individual setting trigerred the prop change then don't
							// dirty the metrics for the entire Settings object because that will
							// be inneficient.
							//
							this.OnPropertyChanged( pci.Trigger );
						}
						else
						{	
							// If Settings property itself changed then dirty everything.
							//
							this.Dirty( MetricsDirtyStates.All );
							this.verifyMetricsUpdateHistory = true;							
						}

						break;

					case UltraPrintPreviewControlPropertyIds.ShowHorizontalScrollBar:
					case UltraPrintPreviewControlPropertyIds.ShowVerticalScrollBar:
						this.Dirty( MetricsDirtyStates.ClientAreaSizeInfo |
							MetricsDirtyStates.HorzScrollInfo | MetricsDirtyStates.VertScrollInfo );
						break;

					case UltraPrintPreviewControlPropertyIds.BorderStyle:
                    {
                        UIElementBorderWidths oldWidths = DrawUtility.CalculateBorderWidths(this.lastBorderStyle, Border3DSide.All, ((IUltraControlElement)this.Control).MainUIElement);
                        UIElementBorderWidths newWidths = DrawUtility.CalculateBorderWidths(this.Control.BorderStyleResolved, Border3DSide.All, ((IUltraControlElement)this.Control).MainUIElement);
                        if (oldWidths.Left != newWidths.Left || oldWidths.Top != newWidths.Top || oldWidths.Right != newWidths.Right || oldWidths.Bottom != newWidths.Bottom)
                        {
                            this.Dirty(MetricsDirtyStates.ClientAreaSizeInfo);
                        }
                        break;
                    }

					case UltraPrintPreviewControlPropertyIds.PageNumberDisplayStyle:
						this.Dirty( MetricsDirtyStates.Layout );
						break;

					case UltraPrintPreviewControlPropertyIds.Appearance:
					case UltraPrintPreviewControlPropertyIds.PageAppearance:
					case UltraPrintPreviewControlPropertyIds.PageNumberAppearance:
					case UltraPrintPreviewControlPropertyIds.CurrentPageNumberAppearance:
					case UltraPrintPreviewControlPropertyIds.CurrentPageAppearance:
						if ( null == pci.Trigger )
						{
							this.OnFontChanged( );
						}
						// Font is a nested sub object, not a property of AppearanceData.
						// 
						else if ( Infragistics.Win.Misc.Utilities.IsFontDataChange( pci.Trigger ) )
						{
							this.OnFontChanged( );
						}

						break;

					case UltraPrintPreviewControlPropertyIds.Zoom:
						// When resolved ZoomMode is not Standard, then Zoom property setting
						// is ignored. Therefore skip re-calcing the metrics in that case.
						//
						if ( this.Control.Settings.ZoomMode != ZoomMode.Standard &&
							this.Control.Settings.ZoomMode != ZoomMode.AutoFlow )
						{
							break;
						}

						this.verifyMetricsUpdateHistory = true;
						this.Dirty( MetricsDirtyStates.Layout );
						break;

					case UltraPrintPreviewControlPropertyIds.ZoomMode:
						this.verifyMetricsUpdateHistory = true;
						this.Dirty( MetricsDirtyStates.Layout );
						break;

					case UltraPrintPreviewControlPropertyIds.Columns:
					case UltraPrintPreviewControlPropertyIds.Rows:
						this.verifyMetricsUpdateHistory = true;
						this.Dirty( MetricsDirtyStates.Layout );
						break;
				}
			}
			else if ( pci.PropId is UltraControlPropIds )
			{
				switch ( (UltraControlPropIds)pci.PropId )
				{
					case UltraControlPropIds.BidiOptions:
						this.Dirty( MetricsDirtyStates.ClientAreaSizeInfo );
						break;
				}
			}

			return;
		}

		#endregion // OnPropertyChanged

		#region OnPreviewPagesGenerated

		internal void OnPreviewPagesGenerated( )
		{
			this.Dirty( MetricsDirtyStates.All );
			this.pageAccessibleObjects = null;
		}

		#endregion OnPreviewPagesGenerated

		#region ConvertTo_/Display/_Size

		// The sizes we use in calculations have to coincide the display. For example,
		// let's take the scenario where we determine that a certain number of pages can
		// fit into the control without scrolling. So we calculate each page will occupy the
		// .. say 150 by 250 pixels of the display and posititon the page frame to be displayed 
		// for a specified page at a specified location.
		//

		/// <summary>
		/// Converts the absolute Infragistics.Win.Printing.PreviewPage dimensions to default UI element dimensions (pixels)
		/// with the specified zoom factor 
		/// </summary>
		/// <param name="sizeInHundredsOfAnInch">Size in Infragistics.Win.Printing.PreviewPage coordinates</param>
		/// <param name="zoom">Zoom factor to use for conversion</param>
		/// <returns>Size object representing the converted size in default UI element coordinates</returns>
		internal SizeF ConvertToDisplaySize( SizeF sizeInHundredsOfAnInch, float zoom )
		{
			return new SizeF( 
				ConvertToDisplaySize( sizeInHundredsOfAnInch.Width, zoom, this.Dpi.X ),
				ConvertToDisplaySize( sizeInHundredsOfAnInch.Height, zoom, this.Dpi.Y ) );
		}

		/// <summary>
		/// Converts the absolute Infragistics.Win.Printing.PreviewPage dimensions to default UI element dimensions (pixels)
		/// with the specified zoom factor 
		/// </summary>
		/// <param name="sizeInHundredsOfAnInch">Size in Infragistics.Win.Printing.PreviewPage coordinates</param>
		/// <param name="zoom">Zoom factor to use for conversion</param>
		/// <returns>Size object representing the converted size in default UI element coordinates</returns>
		internal Size ConvertToDisplaySize( Size sizeInHundredsOfAnInch, float zoom )
		{
			return new Size( 
				ConvertToDisplaySize( sizeInHundredsOfAnInch.Width, zoom, this.Dpi.X ),
				ConvertToDisplaySize( sizeInHundredsOfAnInch.Height, zoom, this.Dpi.Y ) );
		}

		/// <summary>
		/// Converts the absolute Infragistics.Win.Printing.PreviewPage point's coordinates to default UI element point's coordinates (pixels)
		/// with the specified zoom factor 
		/// </summary>
		/// <param name="ptInHundredsOfAnInch">Point in Infragistics.Win.Printing.PreviewPage coordinates</param>
		/// <param name="zoom">Zoom factor to use for conversion</param>
		/// <returns>Point coordinates converted to default UI element coordinates</returns>
		internal Point ConvertToDisplaySize( Point ptInHundredsOfAnInch, float zoom )
		{
			return new Point( 
				ConvertToDisplaySize( ptInHundredsOfAnInch.X, zoom, this.Dpi.X ),
				ConvertToDisplaySize( ptInHundredsOfAnInch.Y, zoom, this.Dpi.Y ) );
		}

		/// <summary>
		/// Converts the absolute Infragistics.Win.Printing.PreviewPage point's coordinates to default UI element point's coordinates (pixels)
		/// with the specified zoom factor 
		/// </summary>
		/// <param name="ptInHundredsOfAnInch">Point in Infragistics.Win.Printing.PreviewPage coordinates</param>
		/// <param name="zoom">Zoom factor to use for conversion</param>
		/// <returns>Point coordinates converted to default UI element coordinates</returns>
		internal PointF ConvertToDisplaySize( PointF ptInHundredsOfAnInch, float zoom )
		{
			return new PointF( 
				ConvertToDisplaySize( ptInHundredsOfAnInch.X, zoom, this.Dpi.X ),
				ConvertToDisplaySize( ptInHundredsOfAnInch.Y, zoom, this.Dpi.Y ) );
		}

		/// <summary>
		/// Converts the absolute Infragistics.Win.Printing.PreviewPage rectangle dimensions to default UI element dimensions (pixels)
		/// with the specified zoom factor 
		/// </summary>
		/// <param name="rectInHundredsOfAnInch">Rectangle in Infragistics.Win.Printing.PreviewPage coordinates</param>
		/// <param name="zoom">Zoom factor to use for conversion</param>
		/// <returns>Rectangle object representing the converted rect in default UI element coordinates</returns>
		internal Rectangle ConvertToDisplaySize( Rectangle rectInHundredsOfAnInch, float zoom )
		{
			return new Rectangle( this.ConvertToDisplaySize( rectInHundredsOfAnInch.Location, zoom ), 
				this.ConvertToDisplaySize( rectInHundredsOfAnInch.Size, zoom ) );
		}


		/// <summary>
		/// Converts the absolute Infragistics.Win.Printing.PreviewPage rectangle dimensions to default UI element dimensions (pixels)
		/// with the specified zoom factor 
		/// </summary>
		/// <param name="rectInHundredsOfAnInch">Rectangle in Infragistics.Win.Printing.PreviewPage coordinates</param>
		/// <param name="zoom">Zoom factor to use for conversion</param>
		/// <returns>Rectangle object representing the converted rect in default UI element coordinates</returns>
		internal RectangleF ConvertToDisplaySize( RectangleF rectInHundredsOfAnInch, float zoom )
		{
			return new RectangleF( this.ConvertToDisplaySize( rectInHundredsOfAnInch.Location, zoom ), 
				this.ConvertToDisplaySize( rectInHundredsOfAnInch.Size, zoom ) );
		}


		/// <summary>
		/// Converts the absolute Infragistics.Win.Printing.PreviewPage rectangle dimensions to default UI element dimensions (pixels)
		/// with the specified zoom factor 
		/// </summary>
		/// <param name="rectInHundredsOfAnInch">Rectangle in Infragistics.Win.Printing.PreviewPage coordinates</param>
		/// <param name="oldZoom">Old zoom factor to use for conversion</param>
		/// <param name="newZoom">New zoom factor to use for conversion</param>
		/// <returns>Rectangle object representing the converted rect in default UI element coordinates</returns>
		internal RectangleF ConvertToDisplaySize( RectangleF rectInHundredsOfAnInch, float oldZoom, float newZoom )
		{
			RectangleF actualSizeRect = this.ConvertToActualSize( rectInHundredsOfAnInch, oldZoom );
			return this.ConvertToDisplaySize( actualSizeRect, newZoom );
		}

		/// <summary>
		/// Converts the absolute Infragistics.Win.Printing.PreviewPage point dimensions to default UI element dimensions (pixels)
		/// with the specified zoom factor 
		/// </summary>
		/// <param name="value">Point in Infragistics.Win.Printing.PreviewPage coordinates</param>
		/// <param name="oldZoom">Old zoom factor to use for conversion</param>
		/// <param name="newZoom">New zoom factor to use for conversion</param>
		/// <returns>Converted size object representing default UI element dimension</returns>
		internal PointF ConvertToDisplaySize( PointF value, float oldZoom, float newZoom )
		{
			PointF actualValue = this.ConvertToActualSize( value, oldZoom );
			return this.ConvertToDisplaySize( actualValue, newZoom );
		}
		#endregion ConvertTo_/Display/_Size

		#region ConvertHundredsOfAnInchToPixels

		private static float ConvertToDisplaySize( float valueInHundredsOfAnInch, float zoom, float dpi )
		{
			return ( (float) valueInHundredsOfAnInch / 100.0f ) * dpi * zoom;
		}

		private static int ConvertToDisplaySize( int valueInHundredsOfAnInch, float zoom, float dpi )
		{
			return (int) ConvertToDisplaySize( (float)valueInHundredsOfAnInch, zoom, dpi );
		}

		#endregion ConvertHundredsOfAnInchToPixels

		#region ConvertTo_/Actual/_Size

		internal Size ConvertToActualSize( Size sizeInPixels, float zoom )
		{
			return new Size( 
				ConvertToActualSize( sizeInPixels.Width, zoom, this.Dpi.X ),
				ConvertToActualSize( sizeInPixels.Height, zoom, this.Dpi.Y ) );
		}

		internal SizeF ConvertToActualSize( SizeF sizeInPixels, float zoom )
		{
			return new SizeF( 
				ConvertToActualSize( sizeInPixels.Width, zoom, this.Dpi.X ),
				ConvertToActualSize( sizeInPixels.Height, zoom, this.Dpi.Y ) );
		}

		internal Point ConvertToActualSize( Point ptInPixels, float zoom )
		{
			return new Point( 
				ConvertToActualSize( ptInPixels.X, zoom, this.Dpi.X ),
				ConvertToActualSize( ptInPixels.Y, zoom, this.Dpi.Y ) );
		}

		internal PointF ConvertToActualSize( PointF ptInPixels, float zoom )
		{
			return new PointF( 
				ConvertToActualSize( ptInPixels.X, zoom, this.Dpi.X ),
				ConvertToActualSize( ptInPixels.Y, zoom, this.Dpi.Y ) );
		}

		internal Rectangle ConvertToActualSize( Rectangle rectInPixels, float zoom )
		{
			return new Rectangle( this.ConvertToActualSize( 
				rectInPixels.Location, zoom ), this.ConvertToActualSize( rectInPixels.Size, zoom ) );
		}

		internal RectangleF ConvertToActualSize( RectangleF rectInPixels, float zoom )
		{
			return new RectangleF( this.ConvertToActualSize( 
				rectInPixels.Location, zoom ), this.ConvertToActualSize( rectInPixels.Size, zoom ) );
		}

		#endregion ConvertTo_/Actual/_Size

		#region ConvertPixelsToHundredsOfAnInch

		private static float ConvertToActualSize( float valueInPixels, float zoom, float dpi )
		{
			return ((float) valueInPixels / zoom / dpi) * 100.0f;
		}

		private static int ConvertToActualSize( int valueInPixels, float zoom, float dpi )
		{
			return (int) ConvertToActualSize( (float) valueInPixels, zoom, dpi );
		}

		#endregion ConvertPixelsToHundredsOfAnInch

		#region GetFirstPageInRow

		internal int GetFirstPageInRow( int rowNumber )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );

			return this.previewRows[ rowNumber ].FirstPage;
		}

		#endregion FirstPageInRow

		#region GetLastPageInRow

		internal int GetLastPageInRow( int rowNumber )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );
			
			return this.previewRows[ rowNumber ].LastPage;
		}

		#endregion GetLastPageInRow

		#region GetRowSize

		internal Size GetRowSize( int rowNumber )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );

			return new Size( this.previewRows[ rowNumber ].PixelWidth, 
				this.previewRows[ rowNumber ].PixelHeight ); 
		}

		#endregion GetRowSize

		#region Scroll

		#region ProcessMouseWheelMessage

		internal void ProcessMouseWheelMessage( MouseEventArgs e )
		{
			// Ignore the message if the control has grabbed the capture or some other
			// control has grabbed the capture. For example, pressing down scroll on
			// unattached scrollbar while scrolling with the mouse wheel shouldn't
			// scroll the control.
			// 
			if ( this.Control.Capture )
				return;

			if ( this.Control is UltraPrintPreviewControl
				&& ( (UltraPrintPreviewControl)this.Control ).MouseActionResolved == PreviewMouseAction.DynamicZoom )
			{
				( (UltraPrintPreviewControl)this.Control ).ChangeZoomUsingIncrements( e.Delta < 0 );
				return;
			}
			
			if ( this.VerticalScrollInfo.IsThumbInDrag )
				return;

			// Get the mouse wheel message's vertical scroll amount.
			//
			int smallChange = SystemInformation.MouseWheelScrollLines;
			smallChange *= Math.Abs( e.Delta / 120 ); // 120 is the wheel delta
			if ( e.Delta > 0 )
				smallChange = -smallChange;

			smallChange = this.VerticalScrollValue + this.VerticalScrollInfo.SmallChange * smallChange;

			// Set the limits.
			smallChange = Math.Max( 0, Math.Min( smallChange, this.VerticalScrollInfo.MaximumDragValue ) );

			// Adjust the new vertical scroll value for the fixed rows.
			// 
			smallChange = this.AdjustVerticalScrollValueForFixedRows( smallChange, true );

			this.VerticalScrollInfo.Value = smallChange;
		}

		#endregion ProcessMouseWheelMessage

		#region GetViewBoxRect

		internal Rectangle GetViewBoxRect( UltraPreviewPageInfo page, PreviewPageUIElement thumbnailPageElement )
		{
			UltraPrintPreviewThumbnail thumbnail = this.Control as UltraPrintPreviewThumbnail;
			UltraPrintPreviewControl previewControl = null == thumbnail ? null : thumbnail.PreviewControl;
			if ( null == thumbnail || null == previewControl )
				return Rectangle.Empty;

			if ( thumbnail.ViewBoxDisplayStyle == ViewBoxDisplayStyle.None )
				return Rectangle.Empty;

			if ( previewControl.Metrics.IsDirty( MetricsDirtyStates.All ) )
				return Rectangle.Empty;

			if ( null == page || null == thumbnailPageElement )
				return Rectangle.Empty;

			// If the page is not in the view, then no view box should be displayed.
			//
			int pageIndex = page.PageNumber - 1;
			if ( pageIndex < previewControl.Metrics.FirstPossiblePageInView
				|| pageIndex > previewControl.Metrics.LastPossiblePageInView )
				return Rectangle.Empty;

			ControlUIElementBase thumbnailControlElement = thumbnailPageElement.ControlElement;

			if ( ViewBoxDisplayStyle.CurrentPreviewPage == thumbnail.ViewBoxDisplayStyle )
			{
				if ( thumbnailControlElement.ElementWithMouseCapture is PreviewPageViewBoxUIElement )
				{
					// It's not our view box is dragged, so don't display
					// the view box on any of the thumbnails but this one.
					//
					if ( thumbnailControlElement.ElementWithMouseCapture != 
						thumbnailPageElement.ViewBoxElement )
						return Rectangle.Empty;
				}
				else
				{
					// Display the view box only for the current page.
					//
					if ( page.PageNumber != previewControl.CurrentPage )
						return Rectangle.Empty;
				}
			}

			ControlUIElementBase previewControlElement = 
				((IUltraControlElement)previewControl).MainUIElement;

			if ( null == previewControlElement )
				return Rectangle.Empty;

			// Verify the child elements before finding the page ui element so that
			// the page elements for the visible previews exist.
			// 
			previewControlElement.VerifyChildElements( true );

			// Find the page frame element for the page.
			//
			PreviewPageUIElement pageUIElement = previewControlElement.GetDescendant(
				typeof( PreviewPageUIElement ), page ) as PreviewPageUIElement;

			if ( null == pageUIElement )
				return Rectangle.Empty;

			Rectangle pageSourceRect = pageUIElement.RectInsideBorders;
			Rectangle viewBoxSourceRect = Rectangle.Intersect( pageUIElement.ClipRect, pageSourceRect );
			viewBoxSourceRect.Offset( -pageSourceRect.Left, -pageSourceRect.Top );

			int pageFixedRow = this.GetFixedRowFromPage( pageIndex );

			viewBoxSourceRect = Rectangle.Round( this.ConvertToDisplaySize( (RectangleF)viewBoxSourceRect, 
				(float)previewControl.Metrics.VisibleZoom, (float)this.FixedRows[ pageFixedRow ].Zoom ) );
			
			viewBoxSourceRect.Offset( thumbnailPageElement.RectInsideBorders.Location );
			viewBoxSourceRect.Intersect( thumbnailPageElement.RectInsideBorders );

			return viewBoxSourceRect;
		}

		#endregion GetViewBoxRect

		#region Scroll

		internal void Scroll( int scrollValueX, int scrollValueY, bool update )
		{
			this.ScrollVertical( scrollValueY, false );

			this.VerifyMetrics( MetricsDirtyStates.All );

			this.ScrollHorizontal( scrollValueX, update );
		}

		internal void Scroll( int scrollValueX, int scrollValueY, bool update, int fixedRow )
		{
			this.ScrollVertical( scrollValueY, false, fixedRow );

			this.VerifyMetrics( MetricsDirtyStates.All );

			this.ScrollHorizontal( scrollValueX, update );
		}

		#endregion Scroll

		#region ScrollVertical

		internal void ScrollVertical( int scrollValue, bool update )
		{
			this.ScrollVertical( scrollValue, update, this.VisibleFixedRow );
		}

		private void ScrollVertical( int scrollValue, bool update, int fixedRow )
		{
			this.VerticalScrollInfo.Value = Math.Max( 
				this.FixedRows[ fixedRow ].VerticalScrollOrigin,
				Math.Min( scrollValue, this.FixedRows[ fixedRow ].VerticalScrollBottom ) );

			if ( update && ! this.Control.IsUpdating )
				this.Control.Update( );
		}

		#endregion ScrollVertical

		#region ScrollHorizontal

		internal void ScrollHorizontal( 
			int scrollValue, bool update )
		{
			this.HorizontalScrollInfo.Value = 
				Math.Max( 0, Math.Min( scrollValue, 
				this.HorizontalScrollInfo.MaximumDragValue ) );

			if ( update && ! this.Control.IsUpdating )
				this.Control.Update( );
		}


		internal void ScrollHorizontal( ScrollBarAction action, ScrollRange scrollRange )
		{
			if ( scrollRange.IsEmpty )
				return;

			int oldValue = this.HorizontalScrollInfo.Value;
			int newValue = oldValue;

			switch ( action )
			{
				case ScrollBarAction.First:
					newValue = this.HorizontalScrollInfo.Minimum;
					break;
					
				case ScrollBarAction.Last:
					newValue = this.HorizontalScrollInfo.MaximumDragValue;
					break;
				
				case ScrollBarAction.SmallDecrement:
					newValue -= this.HorizontalScrollInfo.SmallChange;
					break;

				case ScrollBarAction.SmallIncrement:
					newValue += this.HorizontalScrollInfo.SmallChange;
					break;
				
				case ScrollBarAction.LargeDecrement:
					newValue -= this.HorizontalScrollInfo.LargeChange;
					break;

				case ScrollBarAction.LargeIncrement:
					newValue += this.HorizontalScrollInfo.LargeChange;
					break;

				default:
					return;
			}

			if ( ( newValue < oldValue ) && newValue < scrollRange.MinimumHorizontalValue )
				newValue = Math.Min( oldValue, scrollRange.MinimumHorizontalValue );
			else if ( ( newValue > oldValue ) && newValue > scrollRange.MaximumHorizontalValue )
				newValue = Math.Max( oldValue, scrollRange.MaximumHorizontalValue );

			// Make sure the new value is within the allowable range.
			//
			newValue = Math.Max( 0, Math.Min( newValue, this.HorizontalScrollInfo.MaximumDragValue ) );

			this.HorizontalScrollInfo.Value = newValue;
		}


		internal void ScrollVertical( ScrollBarAction action, ScrollRange scrollRange )
		{
			if ( scrollRange.IsEmpty )
				return;

			int oldValue = this.VerticalScrollInfo.Value;
			int newValue = oldValue;

			switch ( action )
			{
				case ScrollBarAction.First:
					newValue = this.VerticalScrollInfo.Minimum;
					break;
					
				case ScrollBarAction.Last:
					newValue = this.VerticalScrollInfo.MaximumDragValue;
					break;
				
				case ScrollBarAction.SmallDecrement:
					newValue -= this.VerticalScrollInfo.SmallChange;
					break;

				case ScrollBarAction.SmallIncrement:
					newValue += this.VerticalScrollInfo.SmallChange;
					break;
				
				case ScrollBarAction.LargeDecrement:
					newValue -= this.VerticalScrollInfo.LargeChange;
					break;

				case ScrollBarAction.LargeIncrement:
					newValue += this.VerticalScrollInfo.LargeChange;
					break;

				default:
					return;
			}

			if ( ( newValue < oldValue ) && newValue < scrollRange.MinimumVerticalValue )
				newValue = Math.Min( oldValue, scrollRange.MinimumVerticalValue );
			else if ( ( newValue > oldValue ) && newValue > scrollRange.MaximumVerticalValue )
				newValue = Math.Max( oldValue, scrollRange.MaximumVerticalValue );

			// If necessary, adjust scrollValue to ensure that it doesn't cause more
			// than a single row to be scrolled.
			//                     
			newValue = this.AdjustVerticalScrollValueForFixedRows( newValue, true );

			// Make sure the new value is within the allowable range.
			//
			newValue = Math.Max( 0, Math.Min( newValue, this.VerticalScrollInfo.MaximumDragValue ) );

			this.VerticalScrollInfo.Value = newValue;
		}

		#endregion ScrollVertical

		#region ScrollPreviewControl

		internal bool ScrollPreviewControl( UltraPreviewPageInfo page, 
			int newOffsetX, int newOffsetY, int origPreviewScrollValueX, int origPreviewScrollValueY,
			bool restrictToOriginalScrollValue, ScrollRange freeScrollRange )
		{
			// function only works in thumbnail controls
			UltraPrintPreviewThumbnail thumbnail = this.Control as UltraPrintPreviewThumbnail;
			UltraPrintPreviewControl previewControl = null == thumbnail ? null : thumbnail.PreviewControl;
			if ( null == thumbnail || null == previewControl )
				return false;

			// Update and calculate absolute values the new scroll position
			//

			PreviewMetrics previewMetrics = previewControl.Metrics;
			int pageIndex = page.PageNumber - 1;
			int thumbFixedRow = this.GetFixedRowFromPage( pageIndex );
			int previewFixedRow = previewMetrics.GetFixedRowFromPage( pageIndex );

			float thumbZoom = (float)this.FixedRows[thumbFixedRow].Zoom;
			float previewZoom = (float)previewMetrics.FixedRows[previewFixedRow].Zoom;

			// Round the offset absolute for conversion to screen pixels
			//
			SizeF offsetAbs = this.ConvertToActualSize( 
				new SizeF( (float)newOffsetX, (float)newOffsetY ), thumbZoom );

			// Convert the added page offsets into preview position changes
			//
			SizeF offsetScrollValueChange = previewMetrics.ConvertToDisplaySize( offsetAbs, previewZoom );

			// Add the page offset changes to the original scroll position
			//
			int newScrollValueX = (int)Infragistics.Win.Misc.Utilities.Round( (double)( origPreviewScrollValueX + offsetScrollValueChange.Width ) );
			int newScrollValueY = (int)Infragistics.Win.Misc.Utilities.Round( (double)( origPreviewScrollValueY + offsetScrollValueChange.Height ) );

			ScrollRange pageScrollRange = previewMetrics.GetPageScrollRange( pageIndex );
			if ( pageScrollRange.IsEmpty )
				return false;

			int oldScrollValueX = previewMetrics.HorizontalScrollInfo.Value;
			int oldScrollValueY = previewMetrics.VerticalScrollInfo.Value;

			// Make sure the scrolling doesn't inadvertently scroll more than one row or column
			//
			if ( restrictToOriginalScrollValue )
			{
				if ( ( newScrollValueX < oldScrollValueX ) && newScrollValueX < pageScrollRange.MinimumHorizontalValue )
					newScrollValueX = Math.Min( oldScrollValueX, pageScrollRange.MinimumHorizontalValue );
				else if ( ( newScrollValueX > oldScrollValueX ) && newScrollValueX > pageScrollRange.MaximumHorizontalValue )
					newScrollValueX = Math.Max( oldScrollValueX, pageScrollRange.MaximumHorizontalValue );

				if ( ( newScrollValueY < oldScrollValueY ) && newScrollValueY < pageScrollRange.MinimumVerticalValue )
					newScrollValueY = Math.Min( oldScrollValueY, pageScrollRange.MinimumVerticalValue );
				else if ( ( newScrollValueY > oldScrollValueY ) && newScrollValueY > pageScrollRange.MaximumVerticalValue )
					newScrollValueY = Math.Max( oldScrollValueY, pageScrollRange.MaximumVerticalValue );
			}
			else
			{
				// Lock the values into the preview control's entire scroll range
				//
				newScrollValueX = Math.Max( 
					freeScrollRange.MinimumHorizontalValue, 
					Math.Min( freeScrollRange.MaximumHorizontalValue, newScrollValueX ) );

				newScrollValueY = Math.Max( 
					freeScrollRange.MinimumVerticalValue, 
					Math.Min( freeScrollRange.MaximumVerticalValue, newScrollValueY ) );
			}

			if ( oldScrollValueX == newScrollValueX && oldScrollValueY == newScrollValueY )
				return false;
			
			// Scroll the preview control's content to the new position
			//
			previewMetrics.Scroll( newScrollValueX, newScrollValueY, true, previewFixedRow );
			return true;
		}

		#endregion ScrollPreviewControl

		#region ProcessSnapshot

		internal ScrollRange CalculatePageScrollRange( UltraPreviewPageInfo page )
		{
			int pageIndex = page.PageNumber - 1;
			if ( pageIndex < 0 || pageIndex > this.Control.PageCount - 1 )
				return ScrollRange.Empty;

			Rectangle clientArea = this.CalculatedClientArea;
			Rectangle pageRect = this.GetPageRectangle( pageIndex );
			int previewRow = this.GetPreviewRowFromPage( pageIndex ); 
			int fixedRow = this.GetFixedRowFromPreviewRow( previewRow );
			
			// Always adjust to the total margin area, not just the margins
			//
			Size borderSize = this.Control.PageBorderSize;
			pageRect.Inflate( -borderSize.Width, -this.Control.PageBorderSize.Height );

			pageRect.Y += this.FixedRows[ fixedRow ].VerticalScrollOrigin;

			return new ScrollRange(
				pageRect.Left - clientArea.Width + 1, pageRect.Top - clientArea.Height + 1, 
				pageRect.Right - 1, pageRect.Bottom - 1 );
		}


		internal ScrollRange CalculateVisibleAreaScrollRange( )
		{
			return this.CalculateFixedRowScrollRange( this.VisibleFixedRow );
		}


		internal ScrollRange CalculateFixedRowScrollRange( int fixedRow )
		{
			return new ScrollRange( 
				0, this.FixedRows[ fixedRow ].VerticalScrollOrigin, 
				this.FixedRows[ fixedRow ].PixelWidth - this.ActualClientSize.Width - 1, 
				this.FixedRows[ fixedRow ].VerticalScrollBottom );
		}

		internal SnapshotInfo CreateSnapshotInfo( Point pageAreaOffset, UIElement elementAtOffset )
		{
			// If we can't identify any preview in the specified coordinates, then
			// there is no matching data that we can transmit.
			//
			if ( null == elementAtOffset )
				return null;

			int fixedRow = this.VisibleFixedRow;

			// First check if we were dragging over a page element.
			// If so, draw just that page, because we don't want to accidentally
			// copy pages that weren't intended, if the user were to click on
			// an empty space below the last page in a row.
			// 
			PreviewPageUIElement pageElement = 
				elementAtOffset as PreviewPageUIElement;

			UltraPreviewPageInfo page = null != pageElement ? pageElement.Page : null;

			PageRect[] pageRects;
			Rectangle selectionRect;

			Rectangle controlRect = this.CalculatedClientArea;

			if ( null != page )
			{
				int pageNumber = page.PageNumber - 1;
				
				selectionRect = this.GetPageRectangle( pageNumber );

				pageRects = new PageRect[] { new PageRect( pageNumber, selectionRect ) };
			}
			else
			{
				// Copy all pages that are visible in the area that was selected.
				//

				int offset = this.VerticalScrollValue - this.FixedRows[ fixedRow ].VerticalScrollOrigin;
				Point fixedRowOffset = this.GetFixedRowOffset( fixedRow );
				int previewRow = GetPreviewRowFromScrollPos( offset + pageAreaOffset.Y - fixedRowOffset.Y, fixedRow );

				bool isFirstRow = this.FixedRows[ fixedRow ].FirstPreviewRow == previewRow;
				bool isLastRow = this.FixedRows[ fixedRow ].LastPreviewRow == previewRow;

				int[] pagesToCopy = this.GetClosestPagesFromHorizontalOffset( previewRow, 
					this.HorizontalScrollInfo.Value + pageAreaOffset.X - fixedRowOffset.X );

				PageRect[] selectedRects = new PageRect[ pagesToCopy.Length ];

				for ( int i = 0; i < pagesToCopy.Length; i++ )
					selectedRects[ i ] = new PageRect( pagesToCopy[ i ], this.GetPageRectangle( pagesToCopy[i] ) );

				// If the page wasn't in the first or last row, then we need to calculate
				// whether the user dragged the area in the row above the one we are in,
				// or whether the user pasted into the next row. Note that we need to do
				// that, because we can't just normalize the bounds to just include whole
				// pages -- we need to copy the blank whitespace between rows as well.
				//
				PageRect[] additionalRects = null;

				if ( ! ( isFirstRow && isLastRow ) )
				{
					bool isInsideAllRects = true;
					for ( int i = 0; i < selectedRects.Length; i++ )
					{
						if ( pageAreaOffset.Y + offset < selectedRects[ i ].Rect.Y ||
							pageAreaOffset.Y + offset >= selectedRects[ i ].Rect.Bottom )
						{
							isInsideAllRects = false;
							break;
						}
					}

					if ( ! isInsideAllRects )
					{
						Rectangle rect = selectedRects[ 0 ].Rect;
						int midPoint = rect.Y + ( selectedRects[ 0 ].Rect.Height / 2 ) - offset;

						int index = isFirstRow 
							? ( pageAreaOffset.Y < midPoint
							? -1
							: previewRow + 1 )
							: ( isLastRow 
							? ( pageAreaOffset.Y > midPoint
							? -1
							: previewRow - 1 )
							: ( pageAreaOffset.Y < midPoint
							? previewRow - 1
							: previewRow + 1 ) );

						if ( index >= 0 )
						{
							int[] additionalToCopy = this.GetClosestPagesFromHorizontalOffset( index,
								this.HorizontalScrollInfo.Value + pageAreaOffset.X - fixedRowOffset.X );

							additionalRects = new PageRect[ additionalToCopy.Length ];

							for ( int i = 0; i < additionalToCopy.Length; i++ )
								additionalRects[ i ] = new PageRect( additionalToCopy[ i ], this.GetPageRectangle( additionalToCopy[i] ) );
						}
					}
				}

				if ( null != additionalRects )
				{
					pageRects = new PageRect[ selectedRects.Length + additionalRects.Length ];

					for ( int i = 0; i < selectedRects.Length; i++ )
						pageRects[ i ] = selectedRects[ i ];

					for ( int i = 0; i < additionalRects.Length; i++ )
						pageRects[ i + selectedRects.Length ] = additionalRects[ i ];
				}
				else
					pageRects = selectedRects;

				// Convert all Rectangles to a single group
				//
				selectionRect = pageRects[ 0 ].Rect;
				for ( int i = 1; i < pageRects.Length; i++ )
				{
					selectionRect = Rectangle.Union( selectionRect, pageRects[ i ].Rect );
				}
			}

			selectionRect.Y += this.FixedRows[ fixedRow ].VerticalScrollOrigin;

			Rectangle intersection = Rectangle.Intersect( controlRect, selectionRect ) ;

			ScrollRange extendedScrollRange;
			
			if ( Rectangle.Intersect( controlRect, selectionRect ) == selectionRect )
				extendedScrollRange = ScrollRange.Empty;  // No need to scroll further
			else
			{
				extendedScrollRange = new ScrollRange(
					selectionRect.Left, selectionRect.Top,
					selectionRect.Right - controlRect.Width, selectionRect.Bottom - controlRect.Height );
			}

			return new SnapshotInfo( pageRects, extendedScrollRange, fixedRow );
		}

		internal Rectangle GetMaxSelectionRect( SnapshotInfo snapShot )
		{
			if ( null == snapShot || null == snapShot.PageRects ||
				snapShot.PageRects.Length == 0 )
				return Rectangle.Empty;

			Rectangle selectionRect = snapShot.PageRects[ 0 ].Rect;
			
			for ( int i = 1; i < snapShot.PageRects.Length; i++ )
			{
				selectionRect = Rectangle.Union( selectionRect, snapShot.PageRects[ i ].Rect );
			}

			// Convert absolute locations into a window-relative location for the max selection rect
			//
			selectionRect.Offset( -this.HorizontalScrollInfo.Value, 
				-( this.VerticalScrollValue - this.FixedRows[ snapShot.FixedRow ].VerticalScrollOrigin ) );

			selectionRect.Offset( this.ClientAreaOffset );

			return selectionRect;
		}


		internal Rectangle ProcessSnapshot( SnapshotInfo snapshotInfo, Rectangle selectionRect )
		{
			// Determine the index of the page element that contains the largest % of
			// the whole selection area. This is the page we will copy (and return the actual
			// coordinates for).
			// 
			int largestRectIndex = -1;
			int largestArea = 0;

			Point offset = new Point( 
				-this.HorizontalScrollInfo.Value, -( this.VerticalScrollValue - 
					this.FixedRows[ snapshotInfo.FixedRow ].VerticalScrollOrigin ) );

			Size borderSize = this.Control.PageBorderSize;
			offset.X += borderSize.Width / 2;
			offset.Y += borderSize.Height / 2;

			for ( int i = 0; i < snapshotInfo.PageRects.Length; i++ )
			{
				// First convert the stored, absolute coordinates for the page to
				// something we can compare to the window coordinates from when the
				// user released the mouse button
				//
				Rectangle pageRect = snapshotInfo.PageRects[ i ].Rect;
				pageRect.Offset( offset );
				
				Rectangle intersection = Rectangle.Intersect( selectionRect, pageRect );
				int area = intersection.Width * intersection.Height;
				
				if ( area > largestArea )
				{
					largestArea = area;
					largestRectIndex = i;
				}
			}

			if ( largestRectIndex < 0 )
				return Rectangle.Empty;

			// Now process the page
			// 

			PageRect pageSnapShot = snapshotInfo.PageRects[ largestRectIndex ];

			Rectangle pageAreaRect = pageSnapShot.Rect;
			pageAreaRect.Offset( offset );

			int pageNumber = pageSnapShot.PageNumber;

			Rectangle skewedSelectionRect = Rectangle.Intersect( selectionRect, pageAreaRect );

			Rectangle actualPageRect = skewedSelectionRect;
			skewedSelectionRect.Offset( -pageAreaRect.Left, -pageAreaRect.Top );
			
			if ( this.CopyPageToClipboard( pageNumber, skewedSelectionRect, this.FixedRows[ snapshotInfo.FixedRow].Zoom ) )
				return actualPageRect;
			else
				return Rectangle.Empty;
		}

		internal bool CopyPageToClipboard( int pageNumber, Rectangle areaOfPageToCopy, double zoom )
		{
			// Get the preview page to work with, and calculate some basic information
			//
			if ( !Infragistics.Win.Misc.Utilities.IsClipboardUsagePossible )
				return false;

			UltraPreviewPageInfo previewPage = this.Control.GetPreviewPage( pageNumber );
			Rectangle pageRect = new Rectangle( 
				Point.Empty, this.ConvertToDisplaySize( previewPage.PhysicalSize, (float)zoom ) );

			// If the copied area wasn't specified, we copy the whole page
			//
			if ( areaOfPageToCopy.IsEmpty )
			{
				areaOfPageToCopy = pageRect;
			}

			if ( areaOfPageToCopy.Width < 1 || areaOfPageToCopy.Height < 1 )
				return false;

			// Generate the bitmap that we will copy to the clipboard
			//
			using ( Bitmap pageImage = new Bitmap( areaOfPageToCopy.Width, areaOfPageToCopy.Height ) )
			{
				AppearanceData appearanceData = new AppearanceData( );
				AppearancePropFlags flags =
								AppearancePropFlags.BackColor | 
								AppearancePropFlags.BackColor2 | 
								AppearancePropFlags.ImageBackground | 
								AppearancePropFlags.BackHatchStyle | 
								AppearancePropFlags.BackGradientAlignment |
								AppearancePropFlags.BackGradientStyle |
								AppearancePropFlags.BackColorAlpha;

				this.Control.ResolvePageAppearance( previewPage, ref appearanceData, ref flags );
				Image image = previewPage.Image;

				// Copy the page to the bitmap.
				//
				using ( Graphics g = Graphics.FromImage( pageImage ) )
				{
					Rectangle imageRect = new Rectangle( Point.Empty, image.Size );

					if ( !areaOfPageToCopy.IsEmpty )
						g.TranslateTransform( -areaOfPageToCopy.Left, -areaOfPageToCopy.Top );

					DrawUtility.DrawBackColor( null, g, ref appearanceData, pageRect, 
						pageRect, true , AlphaBlendMode.Optimized, ColorRenderMode.Color, null );

					g.DrawImage( image, pageRect, 
						imageRect.Left, imageRect.Top, imageRect.Width, imageRect.Height,
						GraphicsUnit.Pixel );
				}

				// Finally, copy the reconstructed bitmap to the clipboard.
				//
				try
				{
					Clipboard.SetDataObject( pageImage, true );

					if ( this.Control is UltraPrintPreviewControl )
					{
						((UltraPrintPreviewControl)this.Control).OnSnapshotCreated( EventArgs.Empty );
					}
					return true;
				}
				catch
				{
					return false;
				}
			}
		}

		#endregion ProcessSnapshot

		#region CopyElementToClipboard

		internal bool CopyElementToClipboard( UIElement element )
		{
			if ( !Infragistics.Win.Misc.Utilities.IsClipboardUsagePossible )
				return false;

			if ( null == element )
				return false;

			Rectangle copyingRect = element.Rect;

			if ( copyingRect.Width < 1 || copyingRect.Height < 1 )
				return false;

			// Generate the bitmap that we will copy to the clipboard.
			// 
			using ( Bitmap image = new Bitmap( copyingRect.Width, copyingRect.Height ) )
			{
				// Create graphics object on the bitmap and draw the ui element onto the graphics.
				// 
				using ( Graphics g = Graphics.FromImage( image ) )
				{
					g.TranslateTransform( -copyingRect.Left, -copyingRect.Top );
					element.Draw( g, copyingRect, false, AlphaBlendMode.Optimized, false );
				}

				// Finally, copy the bitmap to the clipboard.
				//
				try
				{
					Clipboard.SetDataObject( image, true );

					if ( this.Control is UltraPrintPreviewControl )
					{
						( (UltraPrintPreviewControl)this.Control ).OnSnapshotCreated( EventArgs.Empty );
					}

					return true;
				}
				catch
				{
					return false;
				}
			}
		}

		#endregion // CopyElementToClipboard

		#region ProcessPageNumberClick

		internal void ProcessPageNumberClick( PreviewPageNumberUIElement pageNumberElement )
		{
			UltraPrintPreviewThumbnail thumbnail = this.Control as UltraPrintPreviewThumbnail;
			UltraPrintPreviewControl previewControl = null == thumbnail ? null : thumbnail.PreviewControl;

			if ( null == thumbnail || null == previewControl || null == pageNumberElement )
				return;

			previewControl.Metrics.VerifyMetrics( MetricsDirtyStates.All );
			
			int pageNumber = pageNumberElement.PageNumber - 1;

			if ( pageNumber < 0 || pageNumber >= this.Control.PageCount )
				return;

			// If the page is already visible in the preview control, don't scroll.
			//
			UltraPreviewPageInfo previewPage = previewControl.GetPreviewPage( pageNumber );
			UIElement mainElement = ((IUltraControlElement)previewControl).MainUIElement;

			if ( null != mainElement.GetDescendant( typeof( PreviewPageUIElement ), previewPage ) )
				return;

			previewControl.Metrics.Scroll( 
				previewControl.Metrics.GetPageHorizontalScrollValue( pageNumber ),
				previewControl.Metrics.GetPageVerticalScrollValue( pageNumber ),
				false, previewControl.Metrics.GetFixedRowFromPage( pageNumber )
				);

			// Make sure the history of the preview control's views is updated to include this one. 
			//
			previewControl.Metrics.AddToViewHistory( );
		}

		#endregion ProcessPageNumberClick

		#region ProcessPageMouseDown

		internal bool ProcessPageMouseDown( 
			PreviewPageUIElement pageElement, MouseEventArgs mouseArgs, ref UIElement captureMouseForElement )
		{
			UltraPrintPreviewThumbnail thumbnail = this.Control as UltraPrintPreviewThumbnail;
			UltraPrintPreviewControl previewControl = null == thumbnail ? null : thumbnail.PreviewControl;

			if ( null == thumbnail || null == previewControl || null == pageElement )
				return false;

			previewControl.Metrics.VerifyMetrics( MetricsDirtyStates.All );

			Rectangle pageRect = pageElement.Rect;
			int pageNumberIndex = pageElement.Page.PageNumber - 1;
			int fixedRow = previewControl.Metrics.GetFixedRowFromPage( pageNumberIndex );

			// The mouse's coordinates inside the page
			//
			PointF actualPoint = new PointF(
				mouseArgs.X - pageRect.Left, mouseArgs.Y - pageRect.Top );

			// Convert the mouse coordinates back into absolute page coordinates
			//
			actualPoint = this.ConvertToActualSize( actualPoint, (float)this.VisibleZoom );

			// Convert the absolute location to the preview control's zoom
			Point pointToNavigateTo = Point.Ceiling( 
				this.ConvertToDisplaySize( actualPoint, (float)previewControl.Metrics.FixedRows[ fixedRow ].Zoom ) );

			// Calculate the page rect in the preview
			//
			Rectangle previewPageRect = previewControl.Metrics.GetPageRectangle( pageNumberIndex );

			Size clientSize = previewControl.Metrics.ActualClientSize;

			int horizontalOffset = previewPageRect.Left - 4;	// Subtract the padding, so we start from the beginning of the page
			horizontalOffset += pointToNavigateTo.X - clientSize.Width / 2;

			int verticalOffset = previewControl.Metrics.FixedRows[ fixedRow ].VerticalScrollOrigin;
			verticalOffset += previewPageRect.Top + pointToNavigateTo.Y;
			verticalOffset -= clientSize.Height / 2;
			
			// Restrict the scroll range to be within the current row
			//
			verticalOffset = Math.Max( 
				previewControl.Metrics.FixedRows[ fixedRow ].VerticalScrollOrigin,
				Math.Min( previewControl.Metrics.FixedRows[ fixedRow ].VerticalScrollBottom, verticalOffset ) );

			previewControl.Metrics.Scroll( horizontalOffset, verticalOffset, false, fixedRow );
			previewControl.Metrics.AddToViewHistory( );

			// Verify the children prior to getting the primary view box element
			UIElement mainElement = ((IUltraControlElement)thumbnail).MainUIElement;
			if ( null != mainElement )
				mainElement.VerifyChildElements( true );

			// Pass the message on to the view box element
			//
			if ( pageElement.ChildElements.Contains( pageElement.ViewBoxElement ) )
			{
				// If the page element moved, move the cursor along with it and construct
				// new mouse event args that contain the new position.
				//
				Rectangle newPageRect = pageElement.Rect;
				MouseEventArgs newMouseArgs = mouseArgs;
				if ( newPageRect != pageRect )
				{
					try
					{
						Point relativeOffset = new Point( 
							newPageRect.X - pageRect.X,
							newPageRect.Y - pageRect.Y );

                        Point oldPosition = Cursor.Position;
                        oldPosition.X += relativeOffset.X;
						oldPosition.Y += relativeOffset.Y;
	
						bool success = Infragistics.Win.Misc.Utilities.SetCursorPosition( oldPosition );

						if ( success )
						{
							newMouseArgs = new MouseEventArgs(
								mouseArgs.Button,
								mouseArgs.Clicks,
								mouseArgs.X + relativeOffset.X,
								mouseArgs.Y + relativeOffset.Y,
								mouseArgs.Delta );
						}
					}
					catch ( System.Security.SecurityException )
					{
						// They don't have permission to set the cursor position, so
						// we just use the original mouse args.
					}
				}

				bool processed = pageElement.ViewBoxElement.InternalProcessMouseDown( newMouseArgs, false, ref captureMouseForElement );
			}

			return true;
		}

		#endregion ProcessPageMouseDown

		#region ProcessPreviewAreaMouseDrag

		internal void ProcessZoomIn( Rectangle selectionRect )
		{
			selectionRect = Infragistics.Win.Misc.Utilities.Normalize( selectionRect );

			// This is the case where the user clicked on the view box with control and alt keys
			// down without dragging the mouse. Therefore zoom in using incrementals.
			//
			if ( selectionRect.Width <= 2 || selectionRect.Height <= 2 )
			{
				this.ZoomUsingIncrement( selectionRect.Location, false );
				return;
			}

			selectionRect = Infragistics.Win.Misc.Utilities.Normalize( selectionRect );

			selectionRect.Inflate( -1, -1 );

			if ( selectionRect.Size.IsEmpty )
				return;

			// We need to calculate the zoom from the visible zoom instead of from the control
			// because the zoom may not be set not to standard (like it may be in autofit mode)
			//
			float visibleZoom = (float)this.VisibleZoom;

			SizeF selectionSizeInUnscaledMode = new SizeF( 
				selectionRect.Width / visibleZoom,
				selectionRect.Height / visibleZoom );

			// Calculate the maximum zoom we could set so that the user's preferred selection
			// area can be completely displayed
			//
			Size clientAreaSize = this.ActualClientSize;

			// Round to three decimals.
			//
			double widthMaxZoom	 = Infragistics.Win.Misc.Utilities.Round( (double)clientAreaSize.Width / (double)selectionSizeInUnscaledMode.Width - 0.0005, 3 );
			double heightMaxZoom = Infragistics.Win.Misc.Utilities.Round( (double)this.ActualClientSize.Height / (double)selectionSizeInUnscaledMode.Height - 0.0005, 3 );

			double newZoom = Math.Min( widthMaxZoom, heightMaxZoom );

			// Compensate the offset
			//
			Point snapShotTopLeftRectLocationWithoutScroll = new Point( 
				selectionRect.X + selectionRect.Width / 2, selectionRect.Y + selectionRect.Height / 2 );

			PageOffsetInfo navInfo = this.CreatePageOffsetInfo( snapShotTopLeftRectLocationWithoutScroll );

			try
			{
				this.SuspendMetricsHistoryAdditions( );

				// Set the preview control's zoom to the calculated zoom factor, and
				// set the scroll amount so that the zoomed in area is in view.
				//
				this.SetZoom( newZoom );
				this.ScrollUsingPageOffsetInfo( navInfo );
				this.AddToViewHistory( );
			}
			finally
			{
				this.ResumeMetricsHistoryAdditions( );
			}
		}

		internal void ProcessZoomOut( Rectangle selectionRect )
		{
			selectionRect = Infragistics.Win.Misc.Utilities.Normalize( selectionRect );

			// This is the case where the user clicked on the view box with control and alt keys
			// down without dragging the mouse. Therefore zoom out using incrementals.
			//
			if ( selectionRect.Width <= 2 || selectionRect.Height <= 2 )
			{
				this.ZoomUsingIncrement( selectionRect.Location, true );
				return;
			}

			selectionRect = Infragistics.Win.Misc.Utilities.Normalize( selectionRect );

			selectionRect.Inflate( -1, -1 );

			if ( selectionRect.Size.IsEmpty )
				return;

			// We need to calculate the zoom from the visible zoom instead of from the control
			// because the zoom may not be set not to standard (like it may be in autofit mode)
			//
			float visibleZoom = (float)this.VisibleZoom;

			Size clientAreaSize = this.ActualClientSize;

			SizeF clientSizeInUnscaledMode = new SizeF( 
				clientAreaSize.Width / visibleZoom,
				this.ActualClientSize.Height / visibleZoom );

			// Calculate the zoom at which the current client area fits into the selection.
			//
			// Round to three decimals.
			//
			double widthMaxZoom  = Infragistics.Win.Misc.Utilities.Round( (double)selectionRect.Width / (double)clientSizeInUnscaledMode.Width - 0.0005, 3 );
			double heightMaxZoom = Infragistics.Win.Misc.Utilities.Round( (double)selectionRect.Height / (double)clientSizeInUnscaledMode.Height - 0.0005, 3 );

			double newZoom = Math.Max( widthMaxZoom, heightMaxZoom );
			
			// Compensate the offset
			//
			Point snapShotTopLeftRectLocationWithoutScroll = new Point( 
				selectionRect.X + selectionRect.Width / 2, selectionRect.Y + selectionRect.Height / 2 );

			PageOffsetInfo navInfo = this.CreatePageOffsetInfo( snapShotTopLeftRectLocationWithoutScroll );

			try
			{
				this.SuspendMetricsHistoryAdditions( );

				// Set the preview control's zoom to the calculated zoom factor, and
				// set the scroll amount so that the zoomed area is in view.
				//
				this.SetZoom( newZoom );
				this.ScrollUsingPageOffsetInfo( navInfo );
				this.AddToViewHistory( );
			}
			finally
			{
				this.ResumeMetricsHistoryAdditions( );
			}
		}

		#endregion ProcessPreviewAreaMouseDrag

		#region CreatePageOffsetInfo

		internal PageOffsetInfo CreatePageOffsetInfo( )
		{
			Size actualClientSize = this.ActualClientSize;

			if ( actualClientSize.Width <= 0 || actualClientSize.Height <= 0 )
				return null;

			Point center = new Point( actualClientSize.Width / 2, actualClientSize.Height / 2 );

			return this.CreatePageOffsetInfo( center );
		}

		internal PageOffsetInfo CreatePageOffsetInfo( Point pageAreaLocation )
		{
			int fixedRow = this.VisibleFixedRow;
			if ( fixedRow < 0 )
				return null;

			int offset = this.VerticalScrollValue - this.FixedRows[ fixedRow ].VerticalScrollOrigin;
			Point fixedRowOffset = this.GetFixedRowOffset( fixedRow );
			int previewRow = GetPreviewRowFromScrollPos( offset + pageAreaLocation.Y - fixedRowOffset.Y, fixedRow  );

			int[] pagesToCopy = this.GetClosestPagesFromHorizontalOffset( previewRow, 
				this.HorizontalScrollInfo.Value + pageAreaLocation.X - fixedRowOffset.X );

			// Convert the page numbers into their rects, so that we can use area hit tests
			//
			PageRect[] rects = new PageRect[ pagesToCopy.Length ];
			for ( int i = 0; i < pagesToCopy.Length; i++ )
				rects[ i ] = new PageRect( pagesToCopy[ i ], this.GetPageRectangle( pagesToCopy[ i ] ) );


			//
			// -----------------------------------------------------------------------
			// On a zoom higher than 100%, we can miss the page if the mouse is toward the right side
			// or the left side of the page (closer to the center is fine). Therefore, detect which page
			// was closest using the rectangles, and then pick the rectangle only from that page.
			//
			int minimumDistance = Int32.MaxValue;
			PageRect nonScaledRect = rects[ 0 ];
			pageAreaLocation.Offset( this.HorizontalScrollInfo.Value, offset );

			for ( int i = 0; i < rects.Length; i++ )
			{
				Rectangle rect = rects[ i ].Rect;
				if ( ( Math.Abs( rect.X - pageAreaLocation.X ) < minimumDistance ) ||
					( Math.Abs( rect.Right - pageAreaLocation.X ) < minimumDistance ) )
				{
					nonScaledRect = rects[ i ];
					minimumDistance = Math.Min( Math.Abs( rect.X - pageAreaLocation.X ), 
						Math.Abs( rect.Right - pageAreaLocation.X ) );
				}
			}

			//
			// Relative distance values.
			//
			Point nonScaledRelativeDistanceFromNonScaledPageCorners = Point.Empty;
			Point scalableDistanceFromNearestScaledPageCorners = Point.Empty;

			Rectangle rectMatch = nonScaledRect.Rect;

			if ( rectMatch.Contains( rectMatch.X, pageAreaLocation.Y ) )
			{
				scalableDistanceFromNearestScaledPageCorners.Y = 
					pageAreaLocation.Y - rectMatch.Y;
			}
			else
			{
				// Distance is negative if closer to the start of the page than the end
				// of the page
				if ( pageAreaLocation.Y < rectMatch.Y )
				{
					nonScaledRelativeDistanceFromNonScaledPageCorners.Y = pageAreaLocation.Y - rectMatch.Y;
				}
				else
				{
					nonScaledRelativeDistanceFromNonScaledPageCorners.Y = pageAreaLocation.Y - rectMatch.Bottom;
				}
			}

			if ( rectMatch.Contains( pageAreaLocation.X, rectMatch.Y ) )
			{
				scalableDistanceFromNearestScaledPageCorners.X = pageAreaLocation.X - rectMatch.X;
			}
			else
			{
				if ( pageAreaLocation.X < rectMatch.X )
				{
					nonScaledRelativeDistanceFromNonScaledPageCorners.X = pageAreaLocation.X - rectMatch.X;
				}
				else
				{
					nonScaledRelativeDistanceFromNonScaledPageCorners.X = pageAreaLocation.X - rectMatch.Right;
				}
			}
			// ------------------------------------------------------------------------

			return new PageOffsetInfo( nonScaledRect.PageNumber, 
				scalableDistanceFromNearestScaledPageCorners,
				nonScaledRelativeDistanceFromNonScaledPageCorners,
				this.FixedRows[ fixedRow ].Zoom );
		}

		#endregion CreatePageOffsetInfo

		#region ScrollUsingPageOffsetInfo

		internal void ScrollUsingPageOffsetInfo( PageOffsetInfo offsetInfo )
		{
			if ( null == offsetInfo )
				return;

			this.VerifyMetrics( MetricsDirtyStates.All );

			// If we don't have any rows, then we don't have any
			// rows to scroll to.
			//
			if ( this.FixedRows.Length == 0 )
				return;

			// Handle special cased values: UpperLeftOrigin has no intelligence, and should
			// always navigate to the same point at the top left corner.
			//
			if ( offsetInfo == PageOffsetInfo.UpperLeftOrigin )
			{
				this.Scroll( 0,	0, false, 0 );
				return;
			}

			int fixedRow = this.GetFixedRowFromPage( offsetInfo.PageNumber );
			Rectangle pageRect = this.GetPageRectangle( offsetInfo.PageNumber );

			Point scaledOffset = Point.Ceiling( this.ConvertToDisplaySize( 
				offsetInfo.ScaleableOffset, (float)( offsetInfo.OriginalZoom), (float)this.FixedRows[ fixedRow ].Zoom ) );

			int horizontalOffset = pageRect.X + scaledOffset.X + offsetInfo.NonScalableOffset.X;
			if ( offsetInfo.NonScalableOffset.X > 0 )
				horizontalOffset += pageRect.Width;

			int verticalOffset = this.FixedRows[ fixedRow ].VerticalScrollOrigin + 
				pageRect.Top + scaledOffset.Y + offsetInfo.NonScalableOffset.Y;

			if ( offsetInfo.NonScalableOffset.Y > 0 )
				verticalOffset += pageRect.Height;

			// Center the scaled location
			//
			Size size = this.ActualClientSize;
			horizontalOffset -= size.Width / 2;
			verticalOffset	 -= size.Height / 2;

			this.Scroll( horizontalOffset, verticalOffset, false, fixedRow );
		}

		#endregion ScrollUsingPageOffsetInfo

		#region SetZoom

		internal void SetZoom( double zoom )
		{
			// The Zoom is only applied in the Standard and AutoFlow zoom modes.
			//
			if ( this.Control.Settings.ZoomMode != ZoomMode.Standard &&
				this.Control.Settings.ZoomMode != ZoomMode.AutoFlow )
			{
				this.Control.Settings.ZoomMode = ZoomMode.Standard;
			}

			// Verify the zoom is within the allowable limits
			//
			this.Control.Settings.Zoom = this.Control.EnsureZoomIsInRange( zoom );
		}

		#endregion SetZoom

		#region View History

		// These methods aren't thread safe -- DO NOT call them from multiple threads at a time
		//

		#region AddToViewHistory()
		//
		internal void AddToViewHistory( )
		{
			this.AddToViewHistory( false );
		}
		#endregion

		#region GoToPreviousView()
		//
		internal void GoToPreviousView( )
		{
			if ( this.CanGoToPreviousView )
			{
				this.history.MoveBack( );
				this.GoToView( (PageHistoryItem) this.history.Current );
			}
		}
		#endregion

		#region GoToNextView()
		//
		internal void GoToNextView( )
		{
			if ( this.CanGoToNextView )
			{
				this.history.MoveForward( );
				this.GoToView( (PageHistoryItem) this.history.Current );
			}
		}
		#endregion

		#region ResetViewHistory()
		//
		internal void ResetViewHistory( bool keepCurrentEntry )
		{
			if ( this.history == null )
				return;

			object current = this.history.Current;
			this.history.Clear( );

			if ( keepCurrentEntry && current != null )
				this.history.AddItem( current );

			this.OnViewHistoryChangedHelper( );
		}
		#endregion

		#endregion View History

		#endregion Scroll

		#region Helper methods

		#region GetCurrentPage

		internal int GetCurrentPage( )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );

			return this.lastCurrentPage;
		}

		#endregion GetCurrentPage

		#region SetCurrentPage

		internal bool SetCurrentPage( int newCurrentPage, bool update )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );

			// check that the argument is in valid range
			//
			int newCurrentPage1 = newCurrentPage + 1;
			if ( newCurrentPage1 > this.Control.PageCount || newCurrentPage1 < 1 )
				throw new ArgumentOutOfRangeException( "value", newCurrentPage1, 
					SR.GetString( "LE_PropertyValueOutOfRange",
					"CurrentPage", 1, this.Control.PageCount ) );

			// call this so the private member gets initialized with correct value in case it's not
			// up-to-date
			//
			this.GetCurrentPage();

			// scroll so that the requested page is the current one displayed
			//
			int fixedRow = this.GetFixedRowFromPage( newCurrentPage );
			int verticalOffset = this.GetPageVerticalScrollValue( newCurrentPage );
			int horizontalOffset = this.GetPageHorizontalScrollValue( newCurrentPage );

			// need to ajdjust offsets for the page border's height and width since this is the part that stays visible
			//
			horizontalOffset -= this.Control.PageBorderSize.Width / 2;
			verticalOffset   -= this.Control.PageBorderSize.Height / 2;

			this.Scroll( horizontalOffset, verticalOffset, update, fixedRow );

			this.VerifyMetrics( MetricsDirtyStates.All );
			this.AddToViewHistory( );

			int calculatedCurrentPage = this.GetCurrentPage( );

			return calculatedCurrentPage == newCurrentPage || this.IsPageFullyInView( newCurrentPage );
		}

		#endregion SetCurrentPage

		#region ScrollToPreviousPage

		internal bool ScrollToPreviousPage( )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );

			if ( !this.HasPreviousPage )
				return false;

			int currentViewedPage = this.GetCurrentPage( );

			// Can't go to previous page if current page is already the first page.
			if ( currentViewedPage <= 0 )
			{
				return false;
			}

			int page = currentViewedPage - 1;

			return SetCurrentPage( page, true );
		}

		#endregion ScrollToPreviousPage

		#region ScrollToNextPage

		internal bool ScrollToNextPage( )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );

			if ( !this.HasNextPage )
				return false;

			int currentViewedPage = this.GetCurrentPage( );

			// Can't go to next page if current page is already the last page.
			if ( currentViewedPage >= this.Control.PageCount - 1 )
			{
				return false;
			}

			int page = -1;

			int previewRow = this.GetPreviewRowFromPage( currentViewedPage );

			Size borderSize = this.Control.PageBorderSize;
			Rectangle clientArea = this.CalculatedClientArea;

			#region Case where there are more pages in the row
			// Determine if there are any other pages in the current row that are not
			// fully visible. If so, go there immediately.
			//
			if ( currentViewedPage < this.PreviewRows[ previewRow ].LastPage )
			{
				PageRect[] rects = this.GetPreviewRowPageRects( previewRow, previewRow );

				for ( int i = 0; i < rects.Length; i++ )
				{
					if ( rects[ i ].PageNumber > currentViewedPage )
					{
						Rectangle rect = rects[ i ].Rect;

						rect.Inflate( -borderSize.Width / 2, -borderSize.Height / 2);

						Rectangle intersection = rect;
						intersection.Intersect( clientArea );

						if ( ! ( rect == intersection ) )
						{
							page = rects[ i ].PageNumber;
							break;
						}
					}
				}
			}

			#endregion Case where there are more pages in the row

			#region Case where the next page is in a new section

			if ( page < 0 )
			{
				if ( previewRow >= this.PreviewRows.Length - 1 )
					return false;

				int pagePreviewRow = previewRow + 1;

				int maximumNextPreviewRow = this.FixedRows[ this.GetFixedRowFromPreviewRow( previewRow ) ].LastPreviewRow;

				if ( maximumNextPreviewRow == previewRow )
				{
					page = this.PreviewRows[ pagePreviewRow ].FirstPage;
				}
				else
				{
					maximumNextPreviewRow = Math.Min( this.lastPreviewRowInView + 1, maximumNextPreviewRow );
				
					PageRect[] rects = this.GetPreviewRowPageRects( pagePreviewRow, maximumNextPreviewRow );
				
					for ( int i = 0; i < rects.Length; i++ )
					{
						Rectangle rect = rects[ i ].Rect;

						rect.Inflate( -borderSize.Width / 2, -borderSize.Height / 2);

						Rectangle intersection = rect;
						intersection.Intersect( clientArea );

						if ( ! ( rect == intersection ) )
						{
							page = rects[ i ].PageNumber;
							break;
						}
					}
				}

				//
				// Determine the maximum page number we can go to in the next row without having
				// to scroll.
				//
				if ( page < 0 )
				{
					// Determine if the row we are going to is the second row. In that case
					// go to the second row thus skipping to the next section
					//
					int verticalScrollValue = this.GetPageVerticalScrollValue( 
						this.PreviewRows[ pagePreviewRow ].FirstPage );

					if ( verticalScrollValue == this.GetPageVerticalScrollValue( currentViewedPage ) )
					{
						int fixedRow = this.GetFixedRowFromPreviewRow( previewRow );
						fixedRow++;
						if ( fixedRow >= this.FixedRows.Length )
							return false;

						page = this.PreviewRows[ this.FixedRows[ fixedRow ].FirstPreviewRow ].FirstPage;
					}
				}
			}

			#endregion Case where the next page is in a new section

			return this.SetCurrentPage( page, true );
		}

		#endregion ScrollToNextPage

		#region EnsurePageIsInView

		internal void EnsurePageIsInView( int pageNumber )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );

			if ( pageNumber < 0 || pageNumber >= this.Control.PageCount )
				throw new ArgumentOutOfRangeException( );

			int currentPageNumber = this.GetCurrentPage();

			if ( currentPageNumber == pageNumber )
				return;

			if ( this.IsPageFullyInView( pageNumber ) )
				return;

			// If the page isn't in the view, then change it
			//
			this.SetCurrentPage( pageNumber, false );
		}

		#endregion EnsurePageIsInView

		#region IsPageFullyInView

		internal bool IsPageFullyInView( int pageNumber )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );

			if ( pageNumber < 0 || pageNumber >= this.Control.PageCount )
				throw new ArgumentOutOfRangeException( );


			// Get the page rect, and adjust it for the page borders.
			//
			Rectangle pageRect = this.GetPageRectangle( pageNumber );

			Size pageBorderSize = this.Control.PageBorderSize;
			pageRect.Inflate( -pageBorderSize.Width / 2, -this.Control.PageBorderSize.Height / 2 );

			// Calculate the view rectangle, and see if the page completely falls
			// into the range
			//
			Rectangle clientRect = this.CalculatedClientArea;

			return ( Rectangle.Intersect( clientRect, pageRect ) == pageRect );
		}

		#endregion IsPageFullyInView

		#region IsPageInView

		internal bool IsPageInView( int pageNumber )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );

			if ( pageNumber < 0 || pageNumber >= this.Control.PageCount )
				throw new ArgumentOutOfRangeException( );


			// Get the page rect, and adjust it for the page borders.
			//
			Rectangle pageRect = this.GetPageRectangle( pageNumber );

			Size pageBorderSize = this.Control.PageBorderSize;
			pageRect.Inflate( -pageBorderSize.Width / 2, -this.Control.PageBorderSize.Height / 2 );

			// Calculate the view rectangle, and see if any part of the page falls
			// into the range
			//
			Rectangle clientRect = this.CalculatedClientArea;

			return ! Rectangle.Intersect( clientRect, pageRect ).Size.IsEmpty;
		}

		#endregion IsPageInView

		#region GetPageAccessibleObject

		internal System.Windows.Forms.AccessibleObject GetPageAccessibleObject( int pageIndex )
		{
			if ( pageIndex < 0 || pageIndex > this.Control.PageCount - 1 )
				return null;

			// The per-page accessible objects are all aggregated into one array called
			// pageAccessibleObjects, which has the same number of elements as the page count. 
			// However, the array is not constructed with intialized members -- each object
			// is only added as it is needed.
			//
			if ( pageAccessibleObjects == null )
				pageAccessibleObjects = new AccessibleObject[ this.Control.PageCount ];

			if ( pageAccessibleObjects[ pageIndex ] == null )
			{
				pageAccessibleObjects[ pageIndex ] = Control.CreatePageAccessibilityInstance( pageIndex );
			}

			return pageAccessibleObjects[ pageIndex ];
		}

		#endregion GetPageAccessibleObject

		#region Navigate

		internal System.Windows.Forms.AccessibleObject Navigate( int pageIndex, System.Windows.Forms.AccessibleNavigation navdir )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );

			switch ( navdir )
			{
				case AccessibleNavigation.Up:
				case AccessibleNavigation.Down:
				{
					int newPageIndex = this.NavigateUpDownHelper( pageIndex, navdir == AccessibleNavigation.Up );

					if ( newPageIndex < 0 || newPageIndex >= this.Control.PageCount )
						return null;

					return this.GetPageAccessibleObject( newPageIndex );
				}

				case AccessibleNavigation.Left:
				{
					int rowNumber = this.GetPreviewRowFromPage( pageIndex );
					if ( this.PreviewRows[ rowNumber ].FirstPage < pageIndex )
					{
						return this.GetPageAccessibleObject( pageIndex - 1 );
					}
					return null;
				}

				case AccessibleNavigation.Right:
				{
					int rowNumber = this.GetPreviewRowFromPage( pageIndex );
					if ( this.PreviewRows[ rowNumber ].LastPage > pageIndex )
					{
						return this.GetPageAccessibleObject( pageIndex + 1 );
					}
					return null;
				}

				case AccessibleNavigation.Next:
				{
					if( pageIndex < this.Control.PageCount - 1 )
					{
						return this.GetPageAccessibleObject( pageIndex + 1 );
					}
					return null;
				}

				case AccessibleNavigation.Previous:
				{
					if( pageIndex > 0 )
					{
						return this.GetPageAccessibleObject( pageIndex - 1 );
					}
					return null;
				}
				default:
					return null;
			}
		}

		#endregion Navigate

		[Conditional("DRAW_TEST_PAGE_RECTS")]
		internal void DrawTestPageRects( PreviewPageAreaUIElement pageAreaElement, Graphics g )
		{
			AppearanceData data = new AppearanceData( );
			data.BorderColor = Color.Red;

			foreach ( UIElement childElement in pageAreaElement.ChildElements )
			{
				PreviewPageFrameUIElement pageElement = 
					childElement as PreviewPageFrameUIElement;

				if ( null != pageElement )
				{
					int pageIndex = pageElement.Page.PageNumber - 1;

					int previewRow = this.GetPreviewRowFromPage( pageIndex );
					int fixedRow = this.GetFixedRowFromPreviewRow( previewRow );

					Rectangle rect = this.GetPageRectangle( pageIndex );
					this.GetPreviewRowPageRects( previewRow, previewRow );

					rect.Offset( pageAreaElement.Rect.Location );
					Rectangle clientArea = this.CalculatedClientArea;
					rect.Offset( -clientArea.Left, -clientArea.Top );

					DrawUtility.DrawBorders ( g, 
						UIElementBorderStyle.Solid, Border3DSide.All,
						ref data, AlphaBlendMode.Optimized, rect, rect, ColorRenderMode.Color );
				}
			}
		}

		#region Helper Methods for ScreenTipInfo rendering
			#region GetMarginExtent

		internal int GetMarginExtent( bool isHorizontal, bool near )
		{
			int currentPage = this.GetCurrentPage();

			if ( currentPage < 0 )
				return 0;

			int marginExtentInHundredthsOfAnInch;
			UltraPreviewPageInfo info = Control.GetPreviewPage(currentPage);
			
			if ( isHorizontal )
			{
				if ( near )
				{
					marginExtentInHundredthsOfAnInch = info.MarginBounds.Left;
				}
				else
				{
					marginExtentInHundredthsOfAnInch = info.PhysicalSize.Width - info.MarginBounds.Right;
				}
			}
			else
			{
				if ( near )
				{
					marginExtentInHundredthsOfAnInch = info.MarginBounds.Top;
				}
				else
				{
					marginExtentInHundredthsOfAnInch = info.PhysicalSize.Height - info.MarginBounds.Bottom;
				}
			}

			return ConvertToDisplaySize( marginExtentInHundredthsOfAnInch, (float)this.CurrentZoom, isHorizontal ? this.Dpi.X : this.Dpi.Y );
		}

			#endregion GetMarginExtent

			#region GetVisiblePageExtent

		internal int GetVisiblePageExtent( bool isHorizontal )
		{
			int currentPage = this.GetCurrentPage();

			if ( currentPage < 0 )
				return 0;

			int visiblePageExtent;
			UltraPreviewPageInfo info = Control.GetPreviewPage(currentPage);

			if ( isHorizontal )
			{
				visiblePageExtent = info.MarginBounds.Width;
			}
			else
			{
				visiblePageExtent = info.MarginBounds.Height;
			}

			return ConvertToDisplaySize( visiblePageExtent, (float)this.CurrentZoom, isHorizontal ? this.Dpi.X : this.Dpi.Y );
		}

			#endregion GetVisiblePageExtent

			#region GetCurrentPageRect

		internal Rectangle GetCurrentPageRect( bool includeBorder )
		{
			int currentPage = this.GetCurrentPage();

			if ( currentPage < 0 )
				return Rectangle.Empty;

			Rectangle rect = GetPageRectangle(currentPage);

			Rectangle clientArea = this.CalculatedClientArea;
			rect.Offset(-clientArea.Left, -clientArea.Top);
			
			// Offset the rect by the borders and rulers of the control.
			// 
			rect.Offset( this.ClientAreaOffset );

			if (!includeBorder)
			{
				Size borderSize = this.Control.PageBorderSize;
				rect.Inflate(-borderSize.Width, -this.Control.PageBorderSize.Height);
			}
			
			return rect;
		}

			#endregion GetCurrentPageRect
		#endregion Helper methods for ScreenTipInfo rendering

		#region GetRulerPageExtentInHundredthsOfAnInch

		internal int GetRulerPageExtentInHundredthsOfAnInch( bool isHorizontal )
		{
			int currentPage = this.GetCurrentPage( );

			if ( currentPage >= 0 && currentPage < this.Control.PageCount )
			{
				Size pageSize = this.Control.GetPreviewPage( currentPage ).PhysicalSize;

				if ( isHorizontal )
					return pageSize.Width;
				else
					return pageSize.Height;
			}

			return 0;
		}

		#endregion // GetRulerPageExtentInHundredthsOfAnInch
		
		#endregion Helper methods

		#region Private methods

		#region CalculateClientArea

		private Rectangle CalculateClientArea( int verticalScrollValue )
		{
			Rectangle rect = new Rectangle( Point.Empty, this.ActualClientSize );
			rect.Offset( this.HorizontalScrollInfo.Value, verticalScrollValue - 
				this.FixedRows[ this.VisibleFixedRow ].VerticalScrollOrigin );
			return rect;
		}

		#endregion CalculateClientArea

		#region CalculateRowZoom

		private double CalculateRowZoom( Size availableSize, int firstPage, int columnsPerRow, int rows, 
			bool includeHeight, bool useMarginSize )
		{
			int pageCount = this.control.PageCount;

			if ( pageCount == 0 )
				return 0;

			bool useRows = this.Control.Settings.Rows > 0;
			Size borderSize = this.control.PageBorderSize;

			int maximumHeightInHundredthsOfAnInch = 0;
			int maximumWidthInHundredthsOfAnInch = 0;

			// The index of the first page in the next row and the index after the last page
			// to take into account.
			int nextRowFirstPageIndex = rows * columnsPerRow + firstPage;
			int lastExclusivePageIndex = Math.Min( pageCount, nextRowFirstPageIndex );

			bool excludeRightBorder = true;

			if ( !useMarginSize )
			{
				availableSize.Width -= 6;
				availableSize.Height -= 6;

				if ( this.control.Settings.PageNumberDisplayStyleResolved == PageNumberDisplayStyle.LeftOfRow )
					availableSize.Width -= this.PageNumberExtraRowWidth;
			}

			int rowBorderWidth = 0;
			int rowBorderHeight = 0;

			int pageBorderHeight = borderSize.Height;
			if ( excludeRightBorder )
				pageBorderHeight += 2;

			if ( this.control.Settings.PageNumberDisplayStyleResolved == PageNumberDisplayStyle.BelowEachPage )
				pageBorderHeight += this.PageNumberExtraRowHeight;

			for ( int row = firstPage; row < lastExclusivePageIndex; row += columnsPerRow )
			{
				int totalWidth = 0;
				int maximumHeight = 0;
				int borderTotalWidth = 0;

				for ( int page = 0; page < columnsPerRow && row + page < lastExclusivePageIndex; page++ )
				{
					UltraPreviewPageInfo pageInfo = this.control.GetPreviewPage( row + page );
					Size sizeInHundredsOfAnInch = pageInfo.PhysicalSize;
					totalWidth += sizeInHundredsOfAnInch.Width;
					if ( useMarginSize )
					{
						if ( page == 0 )
							totalWidth -= pageInfo.MarginBounds.Left;
						if ( page == columnsPerRow - 1 )
							totalWidth -= sizeInHundredsOfAnInch.Width - pageInfo.MarginBounds.Right;
					}

					if ( excludeRightBorder )
						borderTotalWidth += 2;

					borderTotalWidth += borderSize.Width;
					if ( page > 0 )
						borderTotalWidth += 6;
					maximumHeight = Math.Max( maximumHeight, sizeInHundredsOfAnInch.Height );
				}

				if ( useMarginSize )
				{
					if ( excludeRightBorder )
						borderTotalWidth -= 2;

					borderTotalWidth -= borderSize.Width;
				}

				if ( useRows )
				{
					rowBorderHeight += pageBorderHeight;
					maximumHeightInHundredthsOfAnInch += maximumHeight;
				}
				else
				{
					maximumHeightInHundredthsOfAnInch = Math.Max( maximumHeightInHundredthsOfAnInch, maximumHeight );
				}

				if ( useRows && row > firstPage )
					rowBorderHeight += 6;

				if ( totalWidth > maximumWidthInHundredthsOfAnInch )
				{
					maximumWidthInHundredthsOfAnInch = totalWidth;
					rowBorderWidth = borderTotalWidth;
				}
			}

			if ( !useRows )
				rowBorderHeight += pageBorderHeight;

			Size maximumSizeInHundredthsOfAnInch = new Size( maximumWidthInHundredthsOfAnInch, maximumHeightInHundredthsOfAnInch );

			availableSize.Width -= rowBorderWidth;
			availableSize.Height -= rowBorderHeight;

			int maximumWidth = (int) ( ( (float) maximumSizeInHundredthsOfAnInch.Width / 100.0f ) * Dpi.X );
			
			double width = Infragistics.Win.Misc.Utilities.Round( (double) availableSize.Width / (double) maximumWidth - 0.0005, 3 );
			double zoom;

			if ( !includeHeight )
			{
				zoom = width;
			}
			else
			{
				int maximumHeight = (int) ( ( (float) maximumSizeInHundredthsOfAnInch.Height / 100.0f ) * Dpi.Y );
				double height = Infragistics.Win.Misc.Utilities.Round( (double) availableSize.Height / (double) maximumHeight - 0.0005, 3 );
				zoom = Math.Min( width, height );
			}

			return control.EnsureZoomIsInRange( zoom );
		}
		#endregion CalculateRowZoom

		#region GeneratePreviewLayout

		private void GeneratePreviewLayout( Size availableSize )
		{
			UltraPrintPreviewControlBase control = this.Control;
			bool isAutoFlow = control.Settings.ZoomMode == ZoomMode.AutoFlow;
			int columnsPerRow = control.ColumnsResolved;
			int rowsPerPage = control.Settings.Rows;
			int columnsForEachPreviewPage = control.Settings.Columns;
			int rowsPerSection = control.Settings.Rows == 0 ? control.PageCount : control.Settings.Rows;
			bool useZoomToFit = control.Settings.ZoomMode != ZoomMode.Standard && !isAutoFlow;
			bool includeHeight = false;
			bool useMarginSize = false;

			switch (control.Settings.ZoomMode)
			{
				case(ZoomMode.WholePage):
					includeHeight = true;
					break;
				case(ZoomMode.MarginsWidth):
					useMarginSize = true;
					break;

			}

			int pageCount = control.PageCount;

			if ( pageCount == 0 )
			{
				this.previewRows = new PreviewRow[ 0 ];
				this.fixedRows   = new FixedPreviewRow[ 0 ];
				return;
			}

			int availableRows = pageCount / Math.Max( 1, columnsPerRow );
			if ( pageCount % columnsPerRow > 0 )
				availableRows++;

			int availableSections;
			if ( isAutoFlow )
			{
				availableSections = availableRows;
			}
			else
			{
				availableSections = availableRows / rowsPerSection;
				if ( availableRows % rowsPerSection > 0 )
					availableSections++;
			}

			PreviewRow[] resultRows =   new PreviewRow[ availableRows ];
			FixedPreviewRow[] resultSections = new FixedPreviewRow[ availableSections ];
			double zoom = control.Settings.Zoom;
			PageNumberDisplayStyle pageNumberDisplayStyle = control.Settings.PageNumberDisplayStyleResolved;
			
			int availableWidth	= availableSize.Width - 6;
			int availableHeight = availableSize.Height - 6;

			// In AutoFlow mode the pages are wrapped based on the available width.
			int maximumPagesPerRow = isAutoFlow ? pageCount : columnsPerRow;

			Size borderSize = control.PageBorderSize;

			bool excludeRightBorder = true;

			int currentRow = 0;
			int currentPage = 0;
			int currentSection = 0;
			int maximumExtent = 0;

			while ( currentPage < pageCount )
			{
				int rowOriginY = 4;
				int sectionFirstRow = currentRow;
									
				if ( useZoomToFit )
					zoom = this.CalculateRowZoom( availableSize, currentPage, columnsPerRow, rowsPerSection, 
						includeHeight, useMarginSize );

				int sectionWidth = 0;
				int sectionOriginY = rowOriginY;

				for ( int currentRowSection = 0; currentRowSection < rowsPerSection && currentPage < pageCount; currentRowSection++ ) 
				{
					int pagesInRow = 0;
					int previewRowWidth = 0;
					int previewRowHeight = 0;

					if ( pageNumberDisplayStyle == PageNumberDisplayStyle.LeftOfRow )
						previewRowWidth += this.PageNumberExtraRowWidth;

					for ( int page = currentPage; page < pageCount && pagesInRow < maximumPagesPerRow; 
						pagesInRow++, page++ ) 
					{
						UltraPreviewPageInfo pageInfo = control.GetPreviewPage( page );
						
						maximumExtent = Math.Max( maximumExtent, Math.Max( pageInfo.PhysicalSize.Width, pageInfo.PhysicalSize.Height ) );

						Size displaySize = this.ConvertToDisplaySize( pageInfo.PhysicalSize, (float) zoom );

						if ( excludeRightBorder )
						{
							displaySize.Width += 2;
							displaySize.Height += 2;
						}

						displaySize += borderSize;

						if ( page > currentPage )
							displaySize.Width += 6;

						// In AutoFlow mode wrap to the next row when the page doesn't fit or
						// when the maximum number of columns is reached.
						//
						if ( ( isAutoFlow &&
							page > currentPage &&
							availableWidth < displaySize.Width + previewRowWidth ) 
							|| 
							( isAutoFlow &&
							columnsForEachPreviewPage > 0 &&
							page - currentPage > columnsForEachPreviewPage - 1 ) )
						{
							break;
						}

						previewRowWidth += displaySize.Width;
						previewRowHeight = Math.Max( previewRowHeight, displaySize.Height );
					}

					if ( pageNumberDisplayStyle == PageNumberDisplayStyle.BelowEachPage )
					{
						previewRowHeight += this.PageNumberExtraRowHeight;				
					}

					if ( !isAutoFlow ||
						rowsPerPage <= 0 ||
						currentRow <= sectionFirstRow ||
						availableHeight >= rowOriginY + previewRowHeight + 6 )
					{
						sectionWidth = Math.Max( previewRowWidth, sectionWidth );

						resultRows[ currentRow ] = new PreviewRow( 
							currentPage, 
							currentPage + ( pagesInRow - 1 ), 
							previewRowWidth, previewRowHeight, rowOriginY );

						rowOriginY += previewRowHeight + 6;
						currentPage += pagesInRow;
						currentRow++;
					}
				}
				
				// Now that we're done calculating a vertical section of a page.
				int sectionHeight = rowOriginY - sectionOriginY - 6;
					
				resultSections[ currentSection++ ] = new FixedPreviewRow( 
					sectionFirstRow, 
					currentRow - 1, 
					zoom, sectionWidth, sectionHeight );
			}

			if ( isAutoFlow )
			{
				// After the initial run of the calculations, we shorten the arrays, 
				// since we didn't know how many rows and sections 
				// we needed during the initial calculation
				if ( currentRow < resultRows.Length )
				{
					PreviewRow[] newArray = new PreviewRow[ currentRow ];
					Array.Copy( resultRows, 0, newArray, 0, currentRow );
					resultRows = newArray;
				}
				if ( currentSection < resultSections.Length )
				{
					FixedPreviewRow[] newArray = new FixedPreviewRow[ currentSection ];
					Array.Copy( resultSections, 0, newArray, 0, currentSection );
					resultSections = newArray;
				}
			}
			
			this.previewRows = resultRows;
			this.fixedRows = resultSections;

			this.RulerInfo.MaxExtentInHundredthsOfInch = maximumExtent;

			// Remove the MetricsDirtyStates.PreviewRows flag from the dirty state.
			dirtyState &= ~MetricsDirtyStates.PreviewRows;
		}
		
		#endregion GeneratePreviewLayout

		#region CalculateDpi

		private void CalculateDpi( )
		{
			// Don't calculate Dpi if the control is already disposed.
			//
			if ( control.IsDisposed || control.Disposing )
				return;

			using ( Graphics g = this.control.CreateGraphics( ) )
			{
				this.dpi = new PointF( g.DpiX, g.DpiY );
			}

			this.RulerInfo.Dpi = this.dpi;
		}
		#endregion CalculateDpi
		
		#region CalculatePageNumberSizeInfo

		// We do not try to resolve the appearances if they are not in the default layout.
		private AppearanceData[] CreatePageNumberAppearances()
		{
			UltraPrintPreviewThumbnail thumbnail = this.control as UltraPrintPreviewThumbnail;

			int resultCount = null == thumbnail ? 2 : 4;

			AppearanceData[] appearanceValues = new AppearanceData[ resultCount ];

			for ( int i = 0; i < appearanceValues.Length; i++ )
				appearanceValues[ i ] = new AppearanceData( );

			if ( null == thumbnail )
			{
				AppearancePropFlags flags = AppearancePropFlags.FontData;

				this.control.ResolvePageNumberAppearance( false, ref appearanceValues[ 0 ], ref flags );

				flags = AppearancePropFlags.FontData;
				this.control.ResolvePageNumberAppearance( true, ref appearanceValues[ 1 ], ref flags );
			}
			else
			{
				AppearancePropFlags flags = AppearancePropFlags.FontData;
				thumbnail.ResolvePageNumberAppearance( false, false, ref appearanceValues[ 0 ], ref flags );

				flags = AppearancePropFlags.FontData;
				thumbnail.ResolvePageNumberAppearance( false, true, ref appearanceValues[ 1 ], ref flags );

				flags = AppearancePropFlags.FontData;
				thumbnail.ResolvePageNumberAppearance( true, false, ref appearanceValues[ 2 ], ref flags );

				flags = AppearancePropFlags.FontData;
				thumbnail.ResolvePageNumberAppearance( true, true, ref appearanceValues[ 3 ], ref flags );
			}

			return appearanceValues;
		}

		private void CalculatePageNumberSizeInfo()
		{
			this.pageNumberExtraRowWidth = 0;
			this.pageNumberExtraRowHeight = 0;
			this.pageNumberTextSize = Size.Empty;

			int pageCount = control.PageCount;
			AppearanceData[] appearanceValues = this.CreatePageNumberAppearances();

			// Use the reference to the control's font and compare references at the end
			// to see whether a new font was created.
			Font font = Control.Font;

			Font pageNumberFont = null;

			Graphics g = null;

			try
			{
				g = DrawUtility.GetCachedGraphics(this.control);

				pageNumberFont = Utilities.CreateLargestFont( appearanceValues, font, DrawUtility.GetGdiDrawStringFlags( this.Control ) );

				if ( pageNumberFont == null )
					pageNumberFont = font;

				string maxPageString = new string( '9', ( pageCount.ToString()  ).Length + 1 );
				
				this.pageNumberTextSize = Size.Ceiling(DrawUtility.MeasureString( g, maxPageString, pageNumberFont, DrawUtility.GetGdiDrawStringFlags( this.Control ) ) );
				this.pageNumberTextSize += new Size(2, 2);

				this.pageNumberExtraRowHeight = pageNumberTextSize.Height + 2 * 4 + 2 * 1;
				this.pageNumberExtraRowWidth = pageNumberTextSize.Width + 4 * 2;
			}
			finally
			{
				if ( g != null )
					DrawUtility.ReleaseCachedGraphics( g );

				if ( pageNumberFont != font && pageNumberFont != null )
					pageNumberFont.Dispose();
			}

			this.dirtyState &= ~MetricsDirtyStates.PageNumberSizeInfo;
		}

		#endregion CalculatePageNumberSizeInfo

		#region UpdateVerticalScrollInfo

		private void UpdateVerticalScrollInfo( Size clientSize )
		{
			int numberOfScrollValues = 0;
			int rowsWithoutScrollValues = 0;
			int maximumScrollValueForSingleRow = int.MinValue;

			for( int i = 0; i < this.fixedRows.Length; i++ )
			{
				int calcMaximum = this.fixedRows[ i ].PixelHeight - ( clientSize.Height - 7 );
				
				if ( ( calcMaximum > 1 ) )
				{
					maximumScrollValueForSingleRow = Math.Max( maximumScrollValueForSingleRow, calcMaximum );
					numberOfScrollValues += calcMaximum;
				}
				else
				{
					rowsWithoutScrollValues++;
				}
			}

			if ( rowsWithoutScrollValues >= 1 && rowsWithoutScrollValues == fixedRows.Length )
			{
				int offset = 0;

				for ( int i = 0; i < this.fixedRows.Length; i++ )
				{
					this.fixedRows[ i ].VerticalScrollOrigin = offset;
					this.fixedRows[ i ].VerticalScrollExtent = 1;
					
					offset += 1;
				}

				this.VerticalScrollInfo.Initialize( 0, rowsWithoutScrollValues - 1, 1, 1 );
			}
			else
			{
				if ( this.fixedRows.Length > 0 )
				{
					int iterativeRowsWithoutScrollValues = 1;
					int offset = 0;

					for( int i = 0; i < this.fixedRows.Length; i++ )
					{
						this.fixedRows[ i ].VerticalScrollOrigin = offset;
						
						int calcMaximum = this.fixedRows[ i ].PixelHeight - ( clientSize.Height - 7 );
						
						if ( calcMaximum <= iterativeRowsWithoutScrollValues )
						{
							if ( i < this.fixedRows.Length - 1 )
							{
								calcMaximum = iterativeRowsWithoutScrollValues;
							}
							else
							{
								calcMaximum = Math.Max( 1, calcMaximum );
							}
						}

						this.fixedRows[ i ].VerticalScrollExtent = calcMaximum;
						offset += calcMaximum;
					}

					numberOfScrollValues = offset - 1;
				}

				this.VerticalScrollInfo.Initialize( 
					0, Math.Max( numberOfScrollValues, 0 ), 15,  Math.Max( Math.Min( maximumScrollValueForSingleRow, clientSize.Height ), 0 ) );
			}
			this.VerticalScrollInfo.Enabled = true;
			this.ProcessVertScrollPosChanged( this.VerticalScrollInfo.Value );

			// Reduce the ScrollValue to the last possible scroll position
			// in case the size of the VerticalScrollInfo decreased the maximum scroll value.

			this.lastVertScrollValue = Math.Min( this.lastVertScrollValue, this.VerticalScrollInfo.Value );

			this.dirtyState &= ~MetricsDirtyStates.VertScrollInfo;
		}

		#endregion UpdateVerticalScrollInfo

		#region UpdateHorizontalScrollInfo
        private void UpdateHorizontalScrollInfo(Size clientSize)
        {
            int horizontalScrollExtent = 0;

            if (this.Control.PageCount > 0)
            {
                int visibleFixedRow = this.VisibleFixedRow;
                if (visibleFixedRow >= 0)
                    horizontalScrollExtent = this.fixedRows[visibleFixedRow].PixelWidth - (clientSize.Width - 6);
            }

            this.HorizontalScrollInfo.Initialize(
                0, Math.Max(horizontalScrollExtent, 0), 15, Math.Max(clientSize.Width, 0));

            this.HorizontalScrollInfo.Enabled = true;

            this.dirtyState &= ~MetricsDirtyStates.HorzScrollInfo;

            OnVisiblePreviewPagesChangedHelper();
        }
		#endregion UpdateHorizontalScrollInfo

		#region OnVisiblePreviewPagesChangedHelper

		private void OnVisiblePreviewPagesChangedHelper( )
		{
			if ( this.isInVerifyMetrics )
			{
				this.isVisPageChangeEventPending = true;
				return;
			}

			this.Control.OnVisiblePreviewPagesChanged( EventArgs.Empty );
			this.CheckForCurrentPageChange( );
		}

		#endregion OnVisiblePreviewPagesChangedHelper

		#region OnHorizontalScrollValueChanged

		private void OnHorizontalScrollValueChanged( object sender, EventArgs e )
		{
			this.lastHorzScrollValue = this.HorizontalScrollInfo.Value;
			this.Control.DirtyChildElements( true );
			this.OnVisiblePreviewPagesChangedHelper( );
		}
		#endregion OnHorizontalScrollValueChanged

		#region OnHorizontalScroll

		private void OnHorizontalScroll( object sender, ScrollEventArgs e )
		{
			if ( e.Type == ScrollEventType.EndScroll )
			{
				this.AddToViewHistory( );
			}
		}
		#endregion OnHorizontalScroll

		#region OnVerticalScroll

		private void OnVerticalScroll( object sender, ScrollEventArgs e )
		{
			switch ( e.Type )
			{
				case ScrollEventType.ThumbTrack:
					if ( ! this.isScrollTrackValueSet )
					{
						this.isScrollTrackValueSet = true;
						this.preScrollTrackMoveValue = this.VerticalScrollInfo.Value;
					}

					if ( this.Control.ScrollTipStyleResolved == ScrollTipStyle.Show )
					{
						int vertPreviewRow = this.GetPreviewRowFromScrollPos( e.NewValue, true );
						if ( vertPreviewRow >= 0 )
							this.Control.ShowScrollTip( this.previewRows[ vertPreviewRow ].FirstPage );
					}
					
					break;

				case ScrollEventType.ThumbPosition:

					if ( this.Control.ScrollModeResolved == ScrollMode.Deferred )
					{
						if ( this.Control.ScrollTipStyleResolved == ScrollTipStyle.Show )
						{
							// if we're using the ShowPageNumbers scroll tip style make sure
							// that the scrolled page number matches with the beginning of the
							// page in view

							int vertPreviewRow = this.GetPreviewRowFromScrollPos( 
								e.NewValue, true );

							// if there's a change of fixed row then use the value that matches the fixed row
							// 
							if ( this.GetFixedRowFromPreviewRow(vertPreviewRow) != this.VisibleFixedRow )
								e.NewValue = this.GetPageVerticalScrollValue( this.previewRows[ vertPreviewRow ].FirstPage );
						}

						this.ProcessVertScrollPosChanged( e.NewValue );
						this.Control.DirtyChildElements( true );
					}

					this.isScrollTrackValueSet = false;
					this.Control.HideScrollTip( );

					break;
				
				case ScrollEventType.SmallDecrement:
				case ScrollEventType.SmallIncrement:
				case ScrollEventType.LargeDecrement:
				case ScrollEventType.LargeIncrement:
					e.NewValue = this.AdjustVerticalScrollValueForFixedRows( e.NewValue, true );						
					break;

				case ScrollEventType.EndScroll:
					this.isScrollTrackValueSet = false;
					this.AddToViewHistory( );
					break;
			}
		}
		#endregion OnVerticalScroll

		#region OnVerticalScrollValueChanged

		private void OnVerticalScrollValueChanged( object sender, EventArgs e )
		{
			// Don't process the position while the thumb is dragged when the
			// scroll mode is based on scroll complete.
			//
			if ( ! this.VerticalScrollInfo.IsThumbInDrag ||
				this.Control.ScrollModeResolved != ScrollMode.Deferred )
			{
				this.ProcessVertScrollPosChanged( this.VerticalScrollInfo.Value );
				this.Control.DirtyChildElements( true );
			}

			lastVertScrollValue = this.VerticalScrollInfo.Value;
		}
		#endregion OnVerticalScrollValueChanged

		#region AdjustVerticalScrollValueForFixedRows

		private int AdjustVerticalScrollValueForFixedRows( int newVertScrollPos, bool ensureSingleFixedRowChange )
		{
			int retValue = this.AdjustVerticalScrollValueForFixedRows( newVertScrollPos );

			if ( ensureSingleFixedRowChange )
			{
				int retPos = this.GetFixedRowFromScrollPos( retValue );
				int visibleFixedRow = this.VisibleFixedRow;

				if ( Math.Abs( visibleFixedRow - retPos ) > 1 )
				{
					if ( retPos < visibleFixedRow )
					{
						retValue = this.fixedRows[ visibleFixedRow - 1 ].VerticalScrollBottom;
					}
					else // (retPos > visibleFixedRow)
					{
						retValue = this.fixedRows[ visibleFixedRow + 1 ].VerticalScrollOrigin;
					}
				}
			}

			return retValue;
		}

		private int AdjustVerticalScrollValueForFixedRows( int newVertScrollPos )
		{
			if ( this.fixedRows.Length <= 1 )
			{
				// If there are no rows or there is only 1 row, then there is no need
				// to adjust the scroll pos for fixed rows.
				//
				return this.fixedRows.Length == 0 
					? newVertScrollPos 
					: Math.Min( this.FixedRows[0].VerticalScrollBottom, newVertScrollPos );
			}

			int visibleFixedRow = this.VisibleFixedRow;
			int lastFixedRow = this.fixedRows.Length - 1;

			if ( newVertScrollPos < this.fixedRows[ visibleFixedRow ].VerticalScrollOrigin )
			{
				if ( newVertScrollPos >= 0 && 
					this.lastVertScrollValue == this.fixedRows[ visibleFixedRow ].VerticalScrollOrigin )
				{
					return this.fixedRows[ this.GetFixedRowFromScrollPos( newVertScrollPos ) ].VerticalScrollBottom;
				}

				return this.fixedRows[ visibleFixedRow ].VerticalScrollOrigin;
			}
			else if ( visibleFixedRow == lastFixedRow )
			{
				return Math.Min( this.FixedRows[ visibleFixedRow ].VerticalScrollBottom, newVertScrollPos );
			}
			else if ( visibleFixedRow != lastFixedRow && 
				newVertScrollPos <= this.fixedRows[ visibleFixedRow ].VerticalScrollBottom )
			{
				return newVertScrollPos;
			}
			else if ( this.lastVertScrollValue == this.fixedRows[ visibleFixedRow ].VerticalScrollBottom )
			{
				return this.fixedRows[ this.GetFixedRowFromScrollPos( newVertScrollPos ) ].VerticalScrollOrigin;
			}
			else
			{
				return this.fixedRows[ visibleFixedRow ].VerticalScrollBottom;
			}
		}
		#endregion AdjustVerticalScrollValueForFixedRows

		#region IsDirty
		private bool IsDirty( MetricsDirtyStates state )
		{
			return ! ( ( this.dirtyState & state ) == MetricsDirtyStates.None );
		}
		#endregion IsDirty

		#region Dirty
		internal void Dirty( MetricsDirtyStates state )
		{
			//
			// Remember the PageOffsetInfo instance to use to maintain this preview control's
			// scroll position if all its metrics get recalculated.
			//
			if ( ( state & MetricsDirtyStates.ClientAreaSizeInfo ) == MetricsDirtyStates.None )
			{
				this.StoreCurrentPageOffset( );
			}

			//
			// Set the Dirty flag for the specified state, thereby ensuring that the next time
			// we need to retrieve data from the control, that data will get recalculated.
			//
			this.dirtyState |= state;

			if ( ( state & MetricsDirtyStates.PageNumberSizeInfo ) == MetricsDirtyStates.PageNumberSizeInfo &&
					IsDirty( MetricsDirtyStates.PageNumberSizeInfo ) )
			{
				this.pageNumberExtraRowWidth = 0;
				this.pageNumberExtraRowHeight = 0;
				this.pageNumberTextSize = Size.Empty;

				// The page has to be recalculated if the number of character in the extra portion changes
				if ( this.Control.Settings.PageNumberDisplayStyleResolved != 
						PageNumberDisplayStyle.None )
					Dirty( MetricsDirtyStates.Layout );
			}

			if ( ( ( state & MetricsDirtyStates.RulerInfo ) != MetricsDirtyStates.None ) &&
				this.UsesRulerInfo )
			{
				this.RulerInfo.DirtyTextSizeInfo( );

				this.rulerExtent = 0;

				Dirty( MetricsDirtyStates.ClientAreaSizeInfo );
			}

			//
			// If the client area size info is to be recalculated, also recalculate any other dependent
			// size info. These scenarios happen when the user resizes the preview control, or if it gets
			// resized in the code.
			//
			if ( ( state & MetricsDirtyStates.ClientAreaSizeInfo ) !=
				MetricsDirtyStates.None )
			{
				this.ResetPageOffsetInfo( false );

				// Do not dirty the layout if the old and new client area sizes are the same
				Size oldSize = this.calculatedClientAreaSize;
				this.calculatedClientAreaSize = Size.Empty;

				bool layoutleaveLayoutDirty = true;

				switch ( this.Control.Settings.ZoomMode )
				{
					case ZoomMode.Standard:
						this.Dirty( MetricsDirtyStates.ScrollInfo );
						layoutleaveLayoutDirty = false;
						break;

					case ZoomMode.PageWidth:
					case ZoomMode.MarginsWidth:
						if ( oldSize.Width == this.ActualClientSize.Width )
						{
							this.Dirty( MetricsDirtyStates.VertScrollInfo );
							layoutleaveLayoutDirty = false;
						}
						break;
				}

				if ( layoutleaveLayoutDirty )
					this.Dirty( MetricsDirtyStates.Layout );
			}

			//
			// If the layout is changed, then we need to recalculate all rows and sections
			//
			if ( ( state & MetricsDirtyStates.PreviewRows ) !=
			MetricsDirtyStates.None )
			{
				this.previewRows = new PreviewRow[ 0 ];
				this.fixedRows = new FixedPreviewRow[ 0 ];
			}

            //
            // Dirty the scroll infos.
            //
            if ((state & MetricsDirtyStates.HorzScrollInfo) != MetricsDirtyStates.None &&
                !base.Disposed && !this.Control.Disposing && !this.Control.IsDisposed)
            {
                if (state == MetricsDirtyStates.All)
                    this.HorizontalScrollInfo.Initialize(0, 0, 1, 1);
                else
                    this.HorizontalScrollInfo.Enabled = false;
            }

            if ((state & MetricsDirtyStates.VertScrollInfo) != MetricsDirtyStates.None &&
                !base.Disposed && !this.Control.Disposing && !this.Control.IsDisposed)
            {
                if (state == MetricsDirtyStates.All)
                    this.VerticalScrollInfo.Initialize(0, 0, 1, 1);
                else
                    this.VerticalScrollInfo.Enabled = false;
            }

			// If the amount of scrolling that took place has changed, the child elements may be out of
			// sync, so make sure they are all in sync now.
			this.Control.DirtyChildElements( true );
		}
		#endregion Dirty

		#region VerifyMetrics
		private void VerifyMetrics( MetricsDirtyStates state )
		{
			if ( ( dirtyState & state ) == MetricsDirtyStates.None )
				return;

			// Verify metrics should not be recalculated if we're already in VerifyMetrics.
			//
			if( this.isInVerifyMetrics )
				return;

			// This member variable is to prevent infinite recursion when the ScrollBarInfo.Initialize method
			// is called. Because it is possible that the VerifyMetrics method called by that call, leads
			// to calling the ScrollBarInfo.Initialize method.
			//
			bool back = this.isInVerifyMetrics;
			this.isInVerifyMetrics = true;
			MetricsDirtyStates oldDirtyState = this.dirtyState;

			try
			{
				if ( ( state & MetricsDirtyStates.PageNumberSizeInfo ) == MetricsDirtyStates.PageNumberSizeInfo &&
					IsDirty( MetricsDirtyStates.PageNumberSizeInfo ) )
				{
					this.CalculatePageNumberSizeInfo();
				}

				// Calculate the extent of the rulers.
				//
				if ( ( ( state & MetricsDirtyStates.RulerInfo ) != MetricsDirtyStates.None ) &&
					IsDirty( MetricsDirtyStates.RulerInfo ) )
				{
					if ( this.UsesRulerInfo )
					{
						Graphics g = DrawUtility.GetCachedGraphics( this.control );

						Font baseFont = this.Control.Font;

						Font resultFont = null;
						
						try
						{
							AppearanceData appearance = new AppearanceData( );
							AppearancePropFlags flags = AppearancePropFlags.FontData;
							((UltraPrintPreviewControl)this.control).ResolveRulerAppearance( ref appearance, ref flags );
							
							resultFont = appearance.CreateFont( baseFont );

							if ( resultFont == null )
								resultFont = baseFont;

							this.rulerExtent = Size.Ceiling( DrawUtility.MeasureString( g, "0123456789", 
								resultFont, DrawUtility.GetGdiDrawStringFlags( this.Control ) ) ).Height;
							this.rulerExtent += RulerPadding * 2;
						}
						finally
						{
							DrawUtility.ReleaseCachedGraphics( g );

							if ( resultFont != baseFont )
								resultFont.Dispose( );
						}
					}

					this.dirtyState &= ~MetricsDirtyStates.RulerInfo;
				}
                
				if ( ( state & MetricsDirtyStates.ClientAreaSizeInfo ) !=
					MetricsDirtyStates.None &&
					IsDirty( MetricsDirtyStates.ClientAreaSizeInfo ) )
				{
					// Cache the border style and border width, since these are used a lot later
					this.lastBorderStyle = this.Control.BorderStyleResolved;
					this.borderWidth = DrawUtility.CalculateBorderWidths( this.lastBorderStyle, Border3DSide.All, ((IUltraControlElement)this.Control).MainUIElement );

					Size size = this.ActualClientSize;

					this.dirtyState &= ~MetricsDirtyStates.ClientAreaSizeInfo;
				}

				//
				// Generate the layout.
				//
				if( ( state & MetricsDirtyStates.PreviewRows ) !=
					MetricsDirtyStates.None &&
					IsDirty( MetricsDirtyStates.PreviewRows ) )
				{
					GeneratePreviewLayout( this.ActualClientSize );
				}

				//
				// Update vertical scroll info.
				//
				if ( ( state & MetricsDirtyStates.VertScrollInfo ) !=
					MetricsDirtyStates.None &&
					IsDirty( MetricsDirtyStates.VertScrollInfo ) )
				{
					this.UpdateVerticalScrollInfo( this.ActualClientSize );
				}

				//
				// Update horizontal scroll info.
				//
				if ( ( state & MetricsDirtyStates.HorzScrollInfo ) !=
					MetricsDirtyStates.None &&
					IsDirty( MetricsDirtyStates.HorzScrollInfo ) )
				{
					this.UpdateHorizontalScrollInfo( this.ActualClientSize );
				}
			}
			finally
			{
				this.isInVerifyMetrics = back;

				// Reset the dirty state to all clean for the states that had been requested for verification.
				//
				this.dirtyState &= ~state;
			}

			if ( this.dirtyState == MetricsDirtyStates.None )
			{
				// Restore the page offset, keeping the current page at the beginning of the view
				if ( oldDirtyState != MetricsDirtyStates.HorzScrollInfo )
					this.RestorePageOffsetInfo( );

				this.AddToViewHistory( true );
			}

			// Fire the VisibleRowsChanged event.
			//
			if ( this.isVisPageChangeEventPending ) 
			{
				// We should not fire the event if we are already in the
				// verify metrics method becasue there maybe some more changes
				// yet to be made.
				//
				if ( ! this.isInVerifyMetrics )
					this.OnVisiblePreviewPagesChangedHelper( );
			}
			
			this.CheckForCurrentZoomChange( );
		}
		#endregion VerifyMetrics

		#region ProcessVertScrollPosChanged

		private void ProcessVertScrollPosChanged( int newVertScrollValue )
		{
			this.VisibleFixedRow = this.GetFixedRowFromScrollPos( newVertScrollValue );
			this.lastVertScrollValue = newVertScrollValue;

			int fixedRow = this.VisibleFixedRow;
			if ( fixedRow > -1 )
			{
				int offset = newVertScrollValue - this.fixedRows[ fixedRow ].VerticalScrollOrigin;
				int first = this.GetPreviewRowFromScrollPos( offset, fixedRow );
				offset += this.ActualClientSize.Height - 1;

				int lastFixedSlot = this.fixedRows[ fixedRow ].LastPreviewRow;
				int last = first;

				for( int i = first + 1; i <= lastFixedSlot; i++ )
				{
					if ( this.PreviewRows[ i ].FixedRowOriginY > offset )
					{
						break;
					}

					last = i;
				}

				this.firstPreviewRowInView = first;
				this.lastPreviewRowInView = last;
			}

			this.OnVisiblePreviewPagesChangedHelper( );
			this.CheckForCurrentZoomChange( );
		}
		#endregion ProcessVertScrollPosChanged

		#region GetFixedRowFromScrollPos

		private int GetFixedRowFromScrollPos( int vertScrollPos)
		{
			// Binary search on the fixed rows.
			// 
			int low = 0, high = this.fixedRows.Length;
			int max = low + high - 1;
			while ( low <= max )
			{
				int mid = ( low + max ) >> 1;

				if ( this.fixedRows[ mid ].VerticalScrollOrigin > vertScrollPos )
					max = mid - 1;
				else if ( this.fixedRows[ mid ].VerticalScrollBottom < vertScrollPos )
					low = mid + 1;
				else
					return mid;
			}

			// If the scroll pos is off the screen then return the last fixed row.
			//
			return this.fixedRows.Length - 1;
		}
		#endregion GetFixedRowFromScrollPos

		#region GetPreviewRowFromScrollPos

		private int GetPreviewRowFromScrollPos( int adjustedVertScrollPos, int fixedRow )
		{
			adjustedVertScrollPos += 4;	// Add room for the frame to be displayed

			int low = this.fixedRows[ fixedRow ].FirstPreviewRow;
			int high = this.fixedRows[ fixedRow ].LastPreviewRow;
			int first = low;
			int last = high;

			while ( low <= high )
			{
				int mid = ( low + high ) >> 1;
				if ( mid == first && this.PreviewRows[ mid ].FixedRowOriginY > adjustedVertScrollPos )
				{
					high = mid - 1;
				}
				else if ( mid != first && 
					this.PreviewRows[ mid ].FixedRowOriginY - 6 > adjustedVertScrollPos )
				{
					high = mid - 1;
				}
				else if ( this.PreviewRows[ mid ].FixedRowOriginY + this.PreviewRows[ mid ].PixelHeight < adjustedVertScrollPos )
				{
					low = mid + 1;
				}
				else
				{
					return mid;
				}
			}

			return last;
		}

		private int GetPreviewRowFromScrollPos( int vertScrollPos, bool adjustBasedOnPositionWithinRow ) 
		{
			int fixedRow = this.GetFixedRowFromScrollPos( vertScrollPos );
			int adjustedVertScrollPos = vertScrollPos - this.fixedRows[ fixedRow ].VerticalScrollOrigin;
			int previewRow = this.GetPreviewRowFromScrollPos( adjustedVertScrollPos, fixedRow );
			
			// If the current row height is smaller than the client area and the scroll position is
			// past the middle of the row then move on to the next row.
			//
			if ( adjustBasedOnPositionWithinRow )
			{
				if ( this.PreviewRows[ previewRow ].PixelHeight < this.ActualClientSize.Height &&
						adjustedVertScrollPos > this.PreviewRows[ previewRow ].FixedRowOriginY + 
						this.PreviewRows[ previewRow ].PixelHeight / 2 ) 
				{
					previewRow = Math.Min( previewRow + 1, this.FixedRows[ fixedRow ].LastPreviewRow ); 
				}
			}

			return previewRow;
		}
		#endregion GetPreviewRowFromScrollPos

		#region GetPageHorizontalScrollValue
		private int GetPageHorizontalScrollValue( int pageNumber )
		{
			if ( pageNumber < 0 || pageNumber >= this.Control.PageCount )
				return 0;

			int previewRow = this.GetPreviewRowFromPage( pageNumber );
			int fixedRow = this.GetFixedRowFromPreviewRow( previewRow );

			if ( fixedRow < 0 || previewRow < 0 )
				return 0;

			// Distance from left side of the client area in the main control.
			int horizontalScroll = ( this.FixedRows[ fixedRow ].PixelWidth - this.PreviewRows[ previewRow ].PixelWidth ) / 2;

			// We want the page to be a bit offset from the left border.
			// 
			horizontalScroll += 4;

			// Add the width of the page number area when it is left of the row.
			//
			if ( this.Control.Settings.PageNumberDisplayStyleResolved == PageNumberDisplayStyle.LeftOfRow )
				horizontalScroll += PageNumberExtraRowWidth;

			float zoom = (float)this.fixedRows[ fixedRow ].Zoom;
			
			int paddingWidth;
			Size borderSize = this.Control.PageBorderSize;
			
			paddingWidth = borderSize.Width;

			for ( int i = this.previewRows[ previewRow ].FirstPage; i < pageNumber; i++ )
			{
				horizontalScroll += this.ConvertToDisplaySize( this.Control.GetPreviewPage( i ).PhysicalSize, zoom ).Width;
			
				horizontalScroll += 6 + paddingWidth;
				horizontalScroll += 2;
			}

			return horizontalScroll;
		}
		#endregion GetPageHorizontalScrollValue

		#region GetPageVerticalScrollValue
			
		private int GetPageVerticalScrollValue( int previewPage )
		{
			int previewRow = this.GetPreviewRowFromPage( previewPage );
			if ( previewRow < 0 )
				return 0;

			int fixedRow = this.GetFixedRowFromPreviewRow( previewRow );
			if ( fixedRow < 0 )
				return 0;

			int verticalScroll = this.fixedRows[ fixedRow ].VerticalScrollOrigin + 
				this.PreviewRows[ previewRow ].FixedRowOriginY;

			if ( this.previewRows[ previewRow ].LastPage != this.previewRows[ previewRow ].FirstPage )
			{
				float zoom = (float)this.FixedRows[ fixedRow ].Zoom;
				int pageHeight = 
					this.ConvertToDisplaySize( this.Control.GetPreviewPage
					( previewPage ).PhysicalSize, zoom ).Height;
				int rowHeight = pageHeight;
				
				for ( int i = this.previewRows[ previewRow ].FirstPage; 
					i <= this.previewRows[ previewRow ].LastPage; i++ )
				{
					rowHeight = Math.Max( rowHeight, 
						this.ConvertToDisplaySize( this.Control.GetPreviewPage( i ).PhysicalSize, 
						zoom ).Height );
				}

				verticalScroll += ( rowHeight - pageHeight ) / 2; 
			}
			
			return Math.Min( verticalScroll, this.fixedRows[ fixedRow ].VerticalScrollBottom );
		}
		#endregion GetPageVerticalScrollValue

		#region GetFixedRowFromPreviewRow

		private int GetFixedRowFromPreviewRow( int previewRow ) 
		{
			// Binary search on the fixed rows to find out which fixed row contains
			// the specified preview row.
			// 
			int low = 0, high = this.fixedRows.Length;
			int max = low + high - 1;
			while ( low <= max )
			{
				int mid = ( low + max ) >> 1;

				// FirstPreviewRow and LastPreviewRow is inclusive.
				//
				if ( this.fixedRows[ mid ].FirstPreviewRow > previewRow )
					max = mid - 1;
				else if ( this.fixedRows[ mid ].LastPreviewRow < previewRow )
					low = mid + 1;
				else
					return mid;
			}

			return -1;
		}
		#endregion GetFixedRowFromPreviewRow

		#region GetPreviewRowFromPage

		private int GetPreviewRowFromPage( int pageIndex )
		{
			// Binary search on the preview rows to find out which preview row
			// contains the specified page.
			// 
			int low = 0, high = this.previewRows.Length;				
			int max = low + high - 1;
			while ( low <= max )
			{
				int mid = ( low + max ) >> 1;

				// FirstPage and LastPage is inclusive.
				//
				if ( this.previewRows[ mid ].FirstPage > pageIndex )
					max = mid - 1;
				else if ( this.previewRows[ mid ].LastPage < pageIndex )
					low = mid + 1;
				else
					return mid;
			}

			return -1;
		}
		#endregion GetPreviewRowFromPage
		
		#region GetFixedRowFromPage

		private int GetFixedRowFromPage( int pageNumber )
		{
			int previewRow = this.GetPreviewRowFromPage( pageNumber );
			
			if ( previewRow < 0 )
				return -1;
			
			return this.GetFixedRowFromPreviewRow( previewRow );
		}
		#endregion GetFixedRowFromPage

		#region GetPageScrollRange
		
		private ScrollRange GetPageScrollRange( int pageNumber )
		{
			int horizontalScrollValue = this.GetPageHorizontalScrollValue( pageNumber );
			int verticalScrollValue = this.GetPageVerticalScrollValue( pageNumber );

			int fixedRow = this.GetFixedRowFromPage( pageNumber );
			Size pageSize = this.ConvertToDisplaySize( 
				this.Control.GetPreviewPage( pageNumber ).PhysicalSize, (float)this.FixedRows[ fixedRow ].Zoom );

			pageSize.Width  = pageSize.Width - this.ActualClientSize.Width;
			pageSize.Height = pageSize.Height - this.ActualClientSize.Height;

			return new ScrollRange( horizontalScrollValue, verticalScrollValue,
				horizontalScrollValue + Math.Max( pageSize.Width, 1 ) - 1, 
				verticalScrollValue + Math.Max( pageSize.Height, 1 ) - 1 );
		}
		#endregion GetPageScrollRange

		#region GetPageRectangle
		
		// Gets the page's rectangle including the border in the scroll coordinates.
		//
		private Rectangle GetPageRectangle( int pageNumber )
		{
			int previewRow = this.GetPreviewRowFromPage( pageNumber );
			int fixedRow = this.GetFixedRowFromPreviewRow( previewRow );
			float zoom = (float)this.FixedRows[ fixedRow ].Zoom;
			Point fixedRowOffset = this.GetFixedRowOffset( fixedRow );

			int horizontalScrollValue = this.GetPageHorizontalScrollValue( pageNumber );
			int verticalScrollValue = this.PreviewRows[ previewRow ].FixedRowOriginY;
			horizontalScrollValue += fixedRowOffset.X;
			verticalScrollValue += fixedRowOffset.Y;

			Size size = this.ConvertToDisplaySize( this.Control.GetPreviewPage( pageNumber ).PhysicalSize, zoom );
			Size borderSize = this.Control.PageBorderSize;
			size += borderSize;

			if ( this.previewRows[ previewRow ].LastPage != this.previewRows[ previewRow ].FirstPage )
			{
				int rowHeight = size.Height;
				for ( int i = this.previewRows[ previewRow ].FirstPage; 
					i <= this.previewRows[ previewRow ].LastPage; i++ )
				{
					rowHeight = Math.Max( rowHeight, 
						this.ConvertToDisplaySize( this.Control.GetPreviewPage( i ).PhysicalSize, 
						zoom ).Height + borderSize.Height );
				}

				verticalScrollValue += ( rowHeight - size.Height ) / 2;
			}

			return new Rectangle( horizontalScrollValue, verticalScrollValue, 
				size.Width, size.Height );
		}
		#endregion GetPageRectangle

		#region GetClosestPagesFromHorizontalOffset

		private int[] GetClosestPagesFromHorizontalOffset( int previewRow, int horizontalOffset )
		{
			int fixedRow = this.GetFixedRowFromPreviewRow( previewRow );

			// Distance from left side of the client area in the main control.
			int calculatedHorzOffset = ( this.FixedRows[ fixedRow ].PixelWidth - 
				this.PreviewRows[ previewRow ].PixelWidth ) / 2;

			// We want the page to be a bit offset from the left border.
			// 
			calculatedHorzOffset += 4;

			// Add the width of the page number area when it is left of the row.
			//
			if ( this.Control.Settings.PageNumberDisplayStyleResolved == PageNumberDisplayStyle.LeftOfRow )
				calculatedHorzOffset += PageNumberExtraRowWidth;

			float zoom = (float)this.fixedRows[ fixedRow ].Zoom;
			
			int paddingWidth;
			Size borderSize = this.Control.PageBorderSize;

			paddingWidth = borderSize.Width;

			int firstPage = this.PreviewRows[ previewRow ].FirstPage;
			int lastPage = this.PreviewRows[ previewRow ].LastPage;
			
			if ( horizontalOffset <= calculatedHorzOffset || firstPage == lastPage )
			{
				return new int[] { firstPage };
			}

			for ( int i = firstPage; i <= lastPage; i++ )
			{
				calculatedHorzOffset += this.ConvertToDisplaySize( 
					this.Control.GetPreviewPage( i ).PhysicalSize, zoom ).Width;

				if ( horizontalOffset <= calculatedHorzOffset )
					return new int[] { i };

                calculatedHorzOffset += paddingWidth;

				calculatedHorzOffset += 2;

				// Spacing between the pages.
				// 
				calculatedHorzOffset += 6;
				
				if ( horizontalOffset < calculatedHorzOffset )
				{
					// Special case where the final row contains a single page
					//
					if ( i == lastPage )
						return new int[ ] { i };

					return new int[ ] { i, i + 1 };
				}
			}

			return new int[] { lastPage };
		}

		#endregion GetClosestPagesFromHorizontalOffset

		#region GetFixedRowOffset
		private Point GetFixedRowOffset( int fixedRow )
		{
			Size size = this.ActualClientSize;
			
			size.Width -= 6;
			size.Height -= 6;

			int offsetY = 0;
			int offsetX = 0;

			if ( this.FixedRows[ fixedRow ].PixelHeight < size.Height )
				offsetY = ( size.Height - this.FixedRows[ fixedRow ].PixelHeight ) / 2;

			if ( this.FixedRows[ fixedRow ].PixelWidth < size.Width )
				offsetX = ( size.Width - this.FixedRows[ fixedRow ].PixelWidth ) / 2;

			return new Point( offsetX, offsetY );
		}
		#endregion GetFixedRowOffset

		#region CheckForCurrentZoomChange

		private void CheckForCurrentZoomChange( )
		{
			if ( this.isInVerifyMetrics )
				return;

			double zoom = this.Control.PageCount == 0 ? double.NaN : this.VisibleZoom;

			if ( zoom != this.lastVisibleZoom )
			{
				this.RulerInfo.Zoom = zoom;

				this.lastVisibleZoom = zoom;

				this.Control.OnCurrentZoomChanged( EventArgs.Empty );
			}
		}
		#endregion CheckForCurrentZoomChange

		#region StoreCurrentPageOffset

		private void StoreCurrentPageOffset( )
		{
			// If anything is already dirty, then our currentPageOffset
			// information is likely out of date.
			//
			if ( this.IsDirty( MetricsDirtyStates.All ) )
				return;

			// In this case, we are processing RestorePageOffsetInfo, and this ends up
			// being called. If called out the already invalid currentPageOffset info
			// gets overwritten
			//
			if ( this.isRestoringPageOffsetInfo )
				return;

			// Remember the PageOffsetInfo instance that can be used to re-locate the preview control,
			// if we need to regenerate the layout.
			//
			this.currentPageOffset = this.CreatePageOffsetInfo( );
		}
		#endregion StoreCurrentPageOffset

		#region RestorePageOffsetInfo

		private void RestorePageOffsetInfo( )
		{
			if ( this.isRestoringPageOffsetInfo )
				return;

			this.isRestoringPageOffsetInfo = true;

			try
			{
				this.ScrollUsingPageOffsetInfo( this.currentPageOffset );
			}
			finally
			{
				this.isRestoringPageOffsetInfo = false;
			}
		}

		#endregion RestorePageOffsetInfo

		#region ResetPageOffsetInfo

		private void ResetPageOffsetInfo( bool startAtTop )
		{
			if ( startAtTop )
				this.currentPageOffset = PageOffsetInfo.UpperLeftOrigin;
			else
				this.currentPageOffset = null;
		}

		#endregion ResetPageOffsetInfo

		#region SuspendMetricsHistoryAdditions

		private void SuspendMetricsHistoryAdditions( )
		{
			this.suspendMetricsHistoryCount++;
		}
		#endregion SuspendMetricsHistoryAdditions

		#region ResumeMetricsHistoryAdditions

		private void ResumeMetricsHistoryAdditions( )
		{
			this.suspendMetricsHistoryCount--;
		}
		#endregion ResumeMetricsHistoryAdditions

		#region AddToViewHistory

		private void AddToViewHistory( bool calledFromVerify )
		{
			// The thumbnail controls don't have a history.

			if ( this.history == null )
				return;

			if ( this.changingHistoryItems )
				return;

			// Whenever VerifyMetrics is called we attempt to add a history item, however, we only 
			// want to do this the first time that VerifyMetrics is called after the metrics
			// are dirtied with a specific reason (because properties of the control changed or metrics
			// were forced to update). Therefore, ignore this call if we've already attempted
			// to add an entry in VerifyMetrics for this batch of changes to the dirty state.
			//
			if ( calledFromVerify )
			{
				if ( ! this.verifyMetricsUpdateHistory )
					return;

				this.verifyMetricsUpdateHistory = false;

				// Also, if we are in the middle of some code that we know is going to
				// scroll the preview control to a new position, we don't want to add
				// a view history item for this state, also.
				//
				if ( this.suspendMetricsHistoryCount > 0 )
					return;

				if ( this.Control.IsHandleCreated && this.Control.Capture )
					return;

				if ( this.Control.PageCount == 0 )
					return;
			}

			//
			// If any of the page views is different from the current one, add a new view to the history.
			// 
			PageHistoryItem item = new PageHistoryItem( 
				this.HorizontalScrollInfo.Value, this.VerticalScrollValue,
				this.VisibleZoom, this.Control.Settings.ZoomMode, this.VisibleFixedRow,
				this.Control.Settings.Rows, this.Control.Settings.Columns );

			// Check whether the new page already exists. If yes, don't do anything.
			//
			if ( item != null )
			{
				PageHistoryItem current = (PageHistoryItem) this.history.Current;
				if ( current != null &&
					current.HorizontalScrollPos == item.HorizontalScrollPos &&
					current.VerticalScrollPos == item.VerticalScrollPos &&
					current.ZoomMode == item.ZoomMode &&
					current.Zoom == item.Zoom &&
					current.FixedRow == item.FixedRow &&
					current.Columns == item.Columns &&
					current.Rows == item.Rows )
				{
					return;
				}

				this.history.AddItem( item );
				this.OnViewHistoryChangedHelper( );
			}
		}
		#endregion AddToViewHistory

		#region GoToView

		private void GoToView( PageHistoryItem pageHistoryItem )
		{
			bool back = this.changingHistoryItems;
			this.changingHistoryItems = true;

			try
			{
				this.Control.Settings.ZoomMode = pageHistoryItem.ZoomMode;
				this.Control.Settings.Zoom = pageHistoryItem.Zoom;
				this.Control.Settings.Columns = pageHistoryItem.Columns;
				this.Control.Settings.Rows = pageHistoryItem.Rows;

				//
				// Force the control to re-calc its metrics. If any settings are different from what we
				// recorded in the HistoryItem, the control will revert the scrollbar positions to its own guesses.
				//
				this.VerifyMetrics( MetricsDirtyStates.All );
				this.Scroll( pageHistoryItem.HorizontalScrollPos, pageHistoryItem.VerticalScrollPos, 
					false, pageHistoryItem.FixedRow );

				// ProcessVertScrollPosChanged is called from 
				// Scroll so the metrics are already up to date.
				//
				this.lastVertScrollValue = this.VerticalScrollInfo.Value;

			}
			finally
			{	
				this.changingHistoryItems = back;
			}
			
			this.OnViewHistoryChangedHelper( );
		}
		#endregion GoToView

		#region OnViewHistoryChangedHelper

		private void OnViewHistoryChangedHelper( )
		{
			if ( this.isInVerifyMetrics || this.history == null )
				return;

			if ( this.Control is UltraPrintPreviewControl )
			{
				( (UltraPrintPreviewControl)this.Control ).OnViewHistoryChanged( EventArgs.Empty );
			}
		}

		#endregion OnViewHistoryChangedHelper

		#region GetVisiblePageRects

		private PageRect[] GetVisiblePageRects( )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );

			return GetPreviewRowPageRects( firstPreviewRowInView, lastPreviewRowInView );
		}

		#endregion GetVisiblePageRects

		#region GetPreviewRowPageRects

		private PageRect[] GetPreviewRowPageRects( int firstPreviewRow, int lastPreviewRow )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );

			if ( firstPreviewRow >= this.PreviewRows.Length ||
				lastPreviewRow >= this.PreviewRows.Length )
				return null;

			int section = this.GetFixedRowFromPreviewRow( firstPreviewRow );

			float zoom = (float)FixedRows[ section ].Zoom;
			Point offset = this.GetFixedRowOffset( section );

			PageRect[] retValue = new PageRect[ 
				this.PreviewRows[ lastPreviewRow ].LastPage - 
				this.PreviewRows[ firstPreviewRow ].FirstPage + 1 ];

			int retValueIndex = 0;

			for ( int row = firstPreviewRow; row <= lastPreviewRow; row++ )
			{
				if ( row > this.FixedRows[ section ].LastPreviewRow )
				{
					section++;
					zoom = (float)this.FixedRows[ section ].Zoom;
					offset = this.GetFixedRowOffset( section );
				}

				int verticalScrollValue = this.PreviewRows[ row ].FixedRowOriginY;

				verticalScrollValue += offset.Y;

				// Distance from left side of the client area in the main control.
				int horizontalScrollValue =  ( this.FixedRows[ section ].PixelWidth - 
					this.PreviewRows[ row ].PixelWidth ) / 2;
	
				// Padding for the frame
				//
				horizontalScrollValue += 4;

				if ( this.Control.Settings.PageNumberDisplayStyleResolved == PageNumberDisplayStyle.LeftOfRow )
					horizontalScrollValue += PageNumberExtraRowWidth;
				
				horizontalScrollValue += offset.X;

				int first = this.PreviewRows[ row ].FirstPage;
				int last = this.PreviewRows[ row ].LastPage;

				Size[] pageRects = new Size[ last - first + 1 ];

				int maxHeight = 0;

				for ( int i = first; i <= last; i++ )
				{
					int offs = i - first;
					pageRects[ offs ] = this.ConvertToDisplaySize( this.Control.GetPreviewPage( i ).PhysicalSize, zoom );
					pageRects[ offs ] += this.Control.PageBorderSize;

					maxHeight = Math.Max( maxHeight, pageRects[ offs ].Height );
				}

				for ( int i = first; i <= last; i++ )
				{
					Size pageSize = pageRects[ i - first ];
					
					retValue[ retValueIndex++ ] = new PageRect( i,
						new Rectangle( horizontalScrollValue, 
						verticalScrollValue + ( maxHeight - pageSize.Height ) / 2, 
						pageSize.Width, pageSize.Height ) );

					horizontalScrollValue += pageSize.Width + 2; 
					horizontalScrollValue += 6; 
				}
			}

			return retValue;
		}

		#endregion GetPreviewRowPageRects

		#region GetCurrentPageRect

		private int CalculateCurrentPage()
		{
			if ( this.Control.PageCount == 0 )
				return InvalidCurrentPage;

			PageRect[] visiblePageRects = this.GetVisiblePageRects( );

			if ( null == visiblePageRects )
				return InvalidCurrentPage;

			Rectangle clientRect = this.CalculateClientArea( lastVertScrollValue );

			int intersectingPageIndex	  = -1;
			int largestIntersectingArea = 0;

			Rectangle intersection;	

			Size borderSize = this.Control.PageBorderSize;
			for ( int i = 0; i < visiblePageRects.Length; i++ )
			{
				intersection = visiblePageRects[ i ].Rect;
				
				// Purposely calculate an intersection based on the real page rect
				//
				intersection.Inflate( -borderSize.Width / 2, -borderSize.Height / 2 );

				Rectangle intersection2 = intersection;
				intersection2.Intersect( clientRect );
				int area = intersection2.Width * intersection2.Height;
				
				if ( area > largestIntersectingArea )
				{
					largestIntersectingArea = area;
					intersectingPageIndex = visiblePageRects[ i ].PageNumber;

					if ( intersection2 == intersection )
						break;
				}
			}

			if ( intersectingPageIndex >= 0 )
				return intersectingPageIndex;
			
			// If we didn't find a single page that was visible in the current row, then we
			// need to do our best to estimate which page should become the current page.
			//
			int firstRowInView = this.firstPreviewRowInView;
			int bestGuesstimateCount = this.PreviewRows[ firstRowInView ].LastPage - 
				this.PreviewRows[ firstRowInView ].FirstPage + 1;

			// Compare the edges of the page rects with the client area rect, and return the
			// first page whose right edge falls before the left edge of the client area, or
			// the last page of the row otherwise.
			//
			for ( int i = 0; i < bestGuesstimateCount; i++ )
			{
				if ( visiblePageRects[ i ].Rect.Right <= clientRect.X )
					return visiblePageRects[ i ].PageNumber;
			}

			return visiblePageRects[ bestGuesstimateCount - 1 ].PageNumber;			
		}

		private void CheckForCurrentPageChange( )
		{
			if ( this.isInVerifyMetrics )
				return;

			int currentPage = this.CalculateCurrentPage( );

			if ( currentPage != this.lastCurrentPage )
			{
				this.lastCurrentPage = currentPage;
				this.Control.OnCurrentPageChanged( EventArgs.Empty );
			}
		}
		#endregion GetCurrentPageRect

		#region Zooming support

		private bool ZoomUsingIncrement( Point pageOffsetLocation, bool zoomOut )
		{
			bool retValue = false;

			if ( this.Control is UltraPrintPreviewControl )
			{
				// Freeze the current offset information because we are about to modify the underlying
				// dirty state, and we do not want that covered up.
				//
				PageOffsetInfo offsetInfo = this.CreatePageOffsetInfo( pageOffsetLocation );

				try
				{
					this.SuspendMetricsHistoryAdditions( );

					// Increment the zoom factor
					//
					retValue = 
						((UltraPrintPreviewControl)(this.Control)).ChangeZoomUsingIncrements( zoomOut );
					
					if ( retValue )
					{
						this.VerifyMetrics( MetricsDirtyStates.All );
						
						// Return to the same saved location
						//
						this.ScrollUsingPageOffsetInfo( offsetInfo );
						
						// Add the new zoom factor into the view history
						this.AddToViewHistory( );
					}
				}
				finally
				{
					this.ResumeMetricsHistoryAdditions( );
				}
			}

			return retValue;
		}

		#endregion Zooming support

		#region NavigateUpDownHelper

		private int NavigateUpDownHelper( int pageIndex, bool up )
		{
			// First retrieve some metrics information about the preview control's active rows.
			//
			int previewRow = this.GetPreviewRowFromPage( pageIndex );
			
			// Determine the page immediately above or below the passed in page. We do this by
			// comparing the horizontal positions of the pages (regardless of zoom) because we
			// want the Accessibility navigation to be consistent with what is seen on the screen.
			//
			int navPreviewRow = up
				? previewRow - 1
				: previewRow + 1;

			if ( up && navPreviewRow < 0 )
				return -1;

			if ( !up && navPreviewRow >= this.PreviewRows.Length )
				return -1;

			Rectangle rect = this.GetPageRectangle( pageIndex );

			// Compare the rectangles against our current page
			//
			PageRect[] rects = this.GetPreviewRowPageRects( navPreviewRow, navPreviewRow );

			Rectangle testRect = rect;
			testRect.Y = 0;

			for ( int i = 0; i < rects.Length; i++ )
			{
				Rectangle testRect2 = rects[ i ].Rect;
				testRect2.Y = 0;

				if ( testRect2.IntersectsWith( testRect ) )
				{
					return rects[ i ].PageNumber;
				}
			}

			// If none of the rectangles intersect the top/bottom position, we want the user to be 
			// on the first or last page of the preview row.
			//
			if ( rect.Left < rects[ 0 ].Rect.Left )
				return rects[ 0 ].PageNumber;
			else if ( rect.Left >= rects [ rects.Length - 1 ].Rect.Right )
				return rects[ rects.Length - 1 ].PageNumber;

			// For safety, handle any remaining case gracefully by returning -1.
			//
			return -1;
		}
        #endregion NavigateUpDownHelper

		#endregion Private methods
		#region Dispose

		protected override void OnDispose( )
		{
			if ( null != this.vertScrollInfo )
			{
				this.vertScrollInfo.Scroll -= new ScrollEventHandler( this.OnVerticalScroll );
				this.vertScrollInfo.ValueChanged -= new EventHandler( this.OnVerticalScrollValueChanged );
				this.vertScrollInfo.Dispose( );
				this.vertScrollInfo = null;
			}

			if ( null != this.horzScrollInfo )
			{
				this.horzScrollInfo.ValueChanged -= new EventHandler(
					this.OnHorizontalScrollValueChanged );
				this.horzScrollInfo.Scroll -= new ScrollEventHandler(
					this.OnHorizontalScroll );
				this.horzScrollInfo.Dispose( );
				this.horzScrollInfo = null;
			}
		}
		#endregion Dispose
	}
}
