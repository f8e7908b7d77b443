using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Printing
{
	#region UltraPrintPreviewControl

	/// <summary>
	/// Previews a <see cref="PrintDocument"/>: prints it into page images, shows them at a zoom, and lets the user
	/// scroll, zoom and pan through them with the mouse and keyboard.
	/// </summary>
	[ToolboxItem( true )]
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[UltraLicense( "UltraPrintPreviewControl" )]
	[DefaultProperty( "Document" )]
	public class UltraPrintPreviewControl : UltraPrintPreviewControlBase, IUltraLicensedComponent
	{
		#region Member Variables

		private PrintDocument document;
		private List<UltraPreviewPageInfo> pages;
		private PreviewMouseAction mouseAction = PreviewMouseAction.Hand;
		private PreviewControlKeyActionMappingsCollection keyActionMappings;

		private UltraLicense license;

		/// <summary>
		/// Implementation of IUltraLicensedComponent.License
		/// </summary>
		UltraLicense IUltraLicensedComponent.License { get { return this.license; } }

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new, empty preview.
		/// </summary>
		public UltraPrintPreviewControl()
		{
			// verify the UltraPrintPreviewControl license at design time and runtime
			this.license = Infragistics.Win.Misc.Utilities.ValidateLicense( typeof( UltraPrintPreviewControl ), this );

			this.SetStyle( ControlStyles.Selectable, this.DefaultAcceptsFocus );
		}

		#endregion // Constructor

		#region Events

		/// <summary>
		/// Occurs when the pages of the document were printed into the preview.
		/// </summary>
		public event EventHandler PreviewGenerated;

		/// <summary>
		/// Occurs when the pages of the preview were discarded.
		/// </summary>
		public event EventHandler PreviewInvalidated;

		/// <summary>
		/// Occurs when other pages came into view.
		/// </summary>
		public event EventHandler VisiblePreviewPagesChanged;

		/// <summary>
		/// Occurs when the current page changed.
		/// </summary>
		public event EventHandler CurrentPageChanged;

		/// <summary>
		/// Occurs when a snapshot of a part of a page was copied to the clipboard.
		/// </summary>
		public event EventHandler SnapshotCreated;

		/// <summary>
		/// Occurs when the history of zooms and positions changed.
		/// </summary>
		public event EventHandler ViewHistoryChanged;

		#endregion // Events

		#region Properties

		#region CurrentState

		/// <summary>
		/// Returns the state of the preview for the key action mappings.
		/// </summary>
		[Browsable( false )]
		public UltraPrintPreviewControlStates CurrentState
		{
			get
			{
				UltraPrintPreviewControlStates states = 0;

				if ( this.PageCount > 0 )
					states |= UltraPrintPreviewControlStates.Pages;

				switch ( this.MouseActionResolved )
				{
					case PreviewMouseAction.Hand: states |= UltraPrintPreviewControlStates.MouseActionHand; break;
					case PreviewMouseAction.Snapshot: states |= UltraPrintPreviewControlStates.MouseActionSnapshot; break;
					case PreviewMouseAction.DynamicZoom: states |= UltraPrintPreviewControlStates.MouseActionDynamicZoom; break;
					case PreviewMouseAction.ZoomIn: states |= UltraPrintPreviewControlStates.MouseActionZoomIn; break;
					case PreviewMouseAction.ZoomOut: states |= UltraPrintPreviewControlStates.MouseActionZoomOut; break;
					default: states |= UltraPrintPreviewControlStates.MouseActionNone; break;
				}

				if ( this.Metrics.CanGoToPreviousView )
					states |= UltraPrintPreviewControlStates.HasPreviousView;

				if ( this.Metrics.CanGoToNextView )
					states |= UltraPrintPreviewControlStates.HasNextView;

				if ( this.HasPreviousPage )
					states |= UltraPrintPreviewControlStates.HasPreviousPage;

				if ( this.HasNextPage )
					states |= UltraPrintPreviewControlStates.HasNextPage;

				return states;
			}
		}

		#endregion // CurrentState

		#region Document

		/// <summary>
		/// Returns or sets the document to preview.
		/// </summary>
		[DefaultValue( null )]
		[LocalizedDescription( "LD_UltraPrintPreviewControl_P_Document" )]
		[LocalizedCategory( "LC_Behavior" )]
		public PrintDocument Document
		{
			get { return this.document; }
			set
			{
				if ( this.document == value )
					return;

				this.document = value;
				this.InvalidatePreview();
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.Document );
			}
		}

		#endregion // Document

		#region KeyActionMappings

		/// <summary>
		/// Returns the keys and the actions they perform.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription( "LD_UltraPrintPreviewControl_P_KeyActionMappings" )]
		[LocalizedCategory( "LC_Behavior" )]
		public PreviewControlKeyActionMappingsCollection KeyActionMappings
		{
			get
			{
				if ( this.keyActionMappings == null )
				{
					this.keyActionMappings = new PreviewControlKeyActionMappingsCollection();
					this.keyActionMappings.LoadDefaultMappings();
				}

				return this.keyActionMappings;
			}
		}

		#endregion // KeyActionMappings

		#region MouseAction

		/// <summary>
		/// Returns or sets what a drag of the mouse over the pages does.
		/// </summary>
		[DefaultValue( PreviewMouseAction.Hand )]
		[LocalizedDescription( "LD_UltraPrintPreviewControl_P_MouseAction" )]
		[LocalizedCategory( "LC_Behavior" )]
		public PreviewMouseAction MouseAction
		{
			get { return this.mouseAction; }
			set
			{
				if ( this.mouseAction == value )
					return;

				Infragistics.Win.Misc.Utilities.VerifyIsValidEnum( typeof( PreviewMouseAction ), (int)value );

				this.mouseAction = value;
				this.InvalidateElements();
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.MouseAction );
			}
		}

		internal PreviewMouseAction MouseActionResolved
		{
			get { return this.DesignMode ? PreviewMouseAction.None : this.mouseAction; }
		}

		#endregion // MouseAction

		#endregion // Properties

		#region Page source

		/// <summary>
		/// Returns the number of pages of the document, printing them into the preview first if needed.
		/// </summary>
		public override int PageCount
		{
			get
			{
				this.EnsurePreviewGenerated();

				return this.pages != null ? this.pages.Count : 0;
			}
		}

		/// <summary>
		/// Returns the page at the zero based index.
		/// </summary>
		protected internal override UltraPreviewPageInfo GetPreviewPage( int pageIndex )
		{
			this.EnsurePreviewGenerated();

			if ( this.pages == null || pageIndex < 0 || pageIndex >= this.pages.Count )
				return null;

			return this.pages[ pageIndex ];
		}

		/// <summary>The preview zooms down to a tenth of the page.</summary>
		protected internal override double MinimumZoom { get { return 0.1; } }

		/// <summary>The preview zooms up to five times the page.</summary>
		protected internal override double MaximumZoom { get { return 5.0; } }

		/// <summary>A new preview shows the page at its size.</summary>
		protected internal override double DefaultZoom { get { return 1.0; } }

		/// <summary>A new preview shows whole pages.</summary>
		protected internal override ZoomMode DefaultZoomMode { get { return ZoomMode.WholePage; } }

		/// <summary>The zooms of the zoom in and zoom out actions.</summary>
		protected internal override double[] DefaultZoomIncrements
		{
			get { return new double[] { 0.1, 0.25, 0.5, 0.75, 1.0, 1.5, 2.0, 3.0, 4.0, 5.0 }; }
		}

		/// <summary>The preview takes the focus for its keys.</summary>
		protected internal override bool DefaultAcceptsFocus { get { return true; } }

		/// <summary>The preview shows no page numbers.</summary>
		protected internal override PageNumberDisplayStyle DefaultPageNumberDisplayStyle
		{
			get { return PageNumberDisplayStyle.None; }
		}

		#endregion // Page source

		#region Methods

		#region CanPerformMouseAction

		// Whether the mouse action has anything to do: scrolling needs a scroll range, zooming room to zoom.
		internal bool CanPerformMouseAction( PreviewMouseAction action )
		{
			if ( this.PageCount == 0 )
				return action == PreviewMouseAction.None;

			switch ( action )
			{
				case PreviewMouseAction.Hand:
					return this.Metrics.IsHorizontalScrollBarRequired || this.Metrics.IsVerticalScrollBarRequired;
				case PreviewMouseAction.ZoomIn:
					return this.Metrics.CurrentZoom < this.MaximumZoom;
				case PreviewMouseAction.ZoomOut:
					return this.Metrics.CurrentZoom > this.MinimumZoom;
				default:
					return true;
			}
		}

		#endregion // CanPerformMouseAction

		#region CreateComponentRole

		/// <summary>
		/// Creates the role through which the preview takes its look from the application style.
		/// </summary>
		protected override ComponentRole CreateComponentRole()
		{
			return new MiscControlRole( this, StyleUtils.ComponentType.UltraPrintPreviewControl );
		}

		#endregion // CreateComponentRole

		#region Dispose

		/// <summary>
		/// Releases the page images.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
				this.ClearPages();

			base.Dispose( disposing );
		}

		#endregion // Dispose

		#region GeneratePreview

		/// <summary>
		/// Prints the document into page images and shows them.
		/// </summary>
		public void GeneratePreview()
		{
			this.ClearPages();
			this.pages = new List<UltraPreviewPageInfo>();

			if ( this.document != null )
			{
				PrintController originalController = this.document.PrintController;
				PreviewPrintController previewController = new PreviewPrintController();
				Rectangle marginBounds = this.document.DefaultPageSettings.Bounds;
				System.Drawing.Printing.Margins margins = this.document.DefaultPageSettings.Margins;

				marginBounds = Rectangle.FromLTRB( marginBounds.Left + margins.Left, marginBounds.Top + margins.Top,
					marginBounds.Right - margins.Right, marginBounds.Bottom - margins.Bottom );

				try
				{
					this.document.PrintController = previewController;
					this.document.Print();
				}
				finally
				{
					this.document.PrintController = originalController;
				}

				PreviewPageInfo[] printed = previewController.GetPreviewPageInfo();

				for ( int i = 0; i < printed.Length; i++ )
				{
					UltraPreviewPageInfo page = new UltraPreviewPageInfo( i + 1, marginBounds );
					page.InitializePreviewPageInfo( printed[ i ].Image, printed[ i ].PhysicalSize );
					this.pages.Add( page );
				}
			}

			if ( !this.IsInitializing )
				this.Metrics.OnPreviewPagesGenerated();

			if ( this.PreviewGenerated != null )
				this.PreviewGenerated( this, EventArgs.Empty );

			this.InvalidateElements();
		}

		private void EnsurePreviewGenerated()
		{
			if ( this.pages == null && this.document != null && !this.IsInitializing )
				this.GeneratePreview();
		}

		#endregion // GeneratePreview

		#region InvalidatePreview

		/// <summary>
		/// Discards the pages; they are printed again when they are next shown.
		/// </summary>
		public void InvalidatePreview()
		{
			this.ClearPages();

			if ( !this.IsInitializing )
				this.Metrics.OnPreviewPagesReset();

			if ( this.PreviewInvalidated != null )
				this.PreviewInvalidated( this, EventArgs.Empty );

			this.InvalidateElements();
		}

		private void ClearPages()
		{
			if ( this.pages == null )
				return;

			foreach ( UltraPreviewPageInfo page in this.pages )
				page.Dispose();

			this.pages = null;
		}

		#endregion // InvalidatePreview

		#region IsInputKey

		/// <summary>
		/// The mapped keys (arrows, page keys) go to the preview.
		/// </summary>
		protected override bool IsInputKey( Keys keyData )
		{
			if ( this.KeyActionMappings.IsKeyMapped( keyData, (long)this.CurrentState ) )
				return true;

			return base.IsInputKey( keyData );
		}

		#endregion // IsInputKey

		#region Notifications

		/// <summary>
		/// Raises <see cref="CurrentPageChanged"/>.
		/// </summary>
		protected internal override void OnCurrentPageChanged( EventArgs e )
		{
			base.OnCurrentPageChanged( e );

			if ( this.CurrentPageChanged != null )
				this.CurrentPageChanged( this, e );
		}

		/// <summary>
		/// Raises <see cref="VisiblePreviewPagesChanged"/>.
		/// </summary>
		protected internal override void OnVisiblePreviewPagesChanged( EventArgs e )
		{
			base.OnVisiblePreviewPagesChanged( e );

			if ( this.VisiblePreviewPagesChanged != null )
				this.VisiblePreviewPagesChanged( this, e );
		}

		internal void OnSnapshotCreated( EventArgs e )
		{
			if ( this.SnapshotCreated != null )
				this.SnapshotCreated( this, e );
		}

		internal void OnViewHistoryChanged( EventArgs e )
		{
			if ( this.ViewHistoryChanged != null )
				this.ViewHistoryChanged( this, e );
		}

		#endregion // Notifications

		#region PerformAction

		/// <summary>
		/// Performs the action if the preview is in a state that allows it; returns whether anything changed.
		/// </summary>
		public bool PerformAction( UltraPrintPreviewControlAction actionCode )
		{
			if ( !this.KeyActionMappings.IsActionAllowed( actionCode, (long)this.CurrentState ) )
				return false;

			ScrollBarInfo vertical = this.Metrics.VerticalScrollInfo;
			ScrollBarInfo horizontal = this.Metrics.HorizontalScrollInfo;
			int preVV = vertical.Value;
			int preVH = horizontal.Value;

			switch ( actionCode )
			{
				case UltraPrintPreviewControlAction.ScrollUp:
					vertical.PerformAction( ScrollBarAction.SmallDecrement );
					return preVV != vertical.Value;
				case UltraPrintPreviewControlAction.ScrollDown:
					vertical.PerformAction( ScrollBarAction.SmallIncrement );
					return preVV != vertical.Value;
				case UltraPrintPreviewControlAction.ScrollPageUp:
					vertical.PerformAction( ScrollBarAction.LargeDecrement );
					return preVV != vertical.Value;
				case UltraPrintPreviewControlAction.ScrollPageDown:
					vertical.PerformAction( ScrollBarAction.LargeIncrement );
					return preVV != vertical.Value;
				case UltraPrintPreviewControlAction.ScrollToTop:
					vertical.PerformAction( ScrollBarAction.First );
					return preVV != vertical.Value;
				case UltraPrintPreviewControlAction.ScrollToBottom:
					vertical.PerformAction( ScrollBarAction.Last );
					return preVV != vertical.Value;
				case UltraPrintPreviewControlAction.ScrollLeft:
					horizontal.PerformAction( ScrollBarAction.SmallDecrement );
					return preVH != horizontal.Value;
				case UltraPrintPreviewControlAction.ScrollRight:
					horizontal.PerformAction( ScrollBarAction.SmallIncrement );
					return preVH != horizontal.Value;
				case UltraPrintPreviewControlAction.ScrollPageLeft:
					horizontal.PerformAction( ScrollBarAction.LargeDecrement );
					return preVH != horizontal.Value;
				case UltraPrintPreviewControlAction.ScrollPageRight:
					horizontal.PerformAction( ScrollBarAction.LargeIncrement );
					return preVH != horizontal.Value;
				case UltraPrintPreviewControlAction.ScrollToLeft:
					horizontal.PerformAction( ScrollBarAction.First );
					return preVH != horizontal.Value;
				case UltraPrintPreviewControlAction.ScrollToRight:
					horizontal.PerformAction( ScrollBarAction.Last );
					return preVH != horizontal.Value;
				case UltraPrintPreviewControlAction.ZoomIn:
				case UltraPrintPreviewControlAction.ZoomOut:
					return this.ChangeZoomUsingIncrements( actionCode == UltraPrintPreviewControlAction.ZoomOut );
				case UltraPrintPreviewControlAction.PreviousView:
					this.Metrics.GoToPreviousView();
					return true;
				case UltraPrintPreviewControlAction.NextView:
					this.Metrics.GoToNextView();
					return true;
				case UltraPrintPreviewControlAction.ClearViewHistory:
					this.Metrics.ResetViewHistory( true );
					return true;
				case UltraPrintPreviewControlAction.ScrollToFirstPage:
					this.CurrentPage = 1;
					return true;
				case UltraPrintPreviewControlAction.ScrollToLastPage:
					this.CurrentPage = this.PageCount;
					return true;
				case UltraPrintPreviewControlAction.ScrollToPreviousPage:
					return this.Metrics.ScrollToPreviousPage();
				case UltraPrintPreviewControlAction.ScrollToNextPage:
					return this.Metrics.ScrollToNextPage();
				default:
					return false;
			}
		}

		#endregion // PerformAction

		#region Ruler appearances

		internal void ResolveRulerAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			StyleUtils.ResolveAppearance( this, null, StyleUtils.Role.PrintPreviewRuler, RoleState.Normal,
				ref appearance, ref requestedProps );

			if ( Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		internal void ResolveRulerAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool intersection )
		{
			StyleUtils.ResolveAppearance( this, null,
				intersection ? StyleUtils.Role.PrintPreviewRulerAreaIntersection : StyleUtils.Role.PrintPreviewRulerArea,
				RoleState.Normal, ref appearance, ref requestedProps );

			if ( Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		#endregion // Ruler appearances

		#endregion // Methods
	}

	#endregion // UltraPrintPreviewControl
}
