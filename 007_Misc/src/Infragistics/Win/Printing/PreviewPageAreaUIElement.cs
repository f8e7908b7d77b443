using System;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// Represents the area on the <see cref="UltraPrintPreviewControlBase">UltraPrintPreview</see> control
	/// that displays the pages. Also known as the work area.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This class contains the working logic for the print preview area of the print preview control.
	/// This class is responsible for displaying the document's pages in the print preview area and 
	/// serves as a parent to the PreviewPageFrameUIElement's.
	/// </para>
	/// </remarks>
	public class PreviewPageAreaUIElement : UIElement
	{
		#region Private Constants

		private const int InitialTimerInterval = 500;
		private const int ScrollTimerInterval = 20;

		#endregion //Private Constants

		#region Private Variables

		private PreviewMouseAction currentMouseAction;

		private Point mouseDownLocation;
		private int mouseDownScrollValueX;
		private int mouseDownScrollValueY;
		private double mouseDownZoom;
		private int mouseDownPageNumber = -1;

		private Rectangle mouseSelectionRect;
		private Timer timer;
		private SnapshotInfo snapshotInfo;
		private ScrollRange maxScrollRange;
		private PageOffsetInfo pageOffsetInfo;

		private TextUIElement textElement;
		private Rectangle overlayRect;

		#endregion //Private Variables

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent UIElement.</param>
		public PreviewPageAreaUIElement( UltraPrintPreviewControlUIElement parent )
			: base( parent )
		{
		}
		#endregion //Constructor
		
		#region Properties

		#region PreviewControl
		private UltraPrintPreviewControlBase PreviewControl
		{
			get { return this.Control as UltraPrintPreviewControlBase; }
		}
		#endregion //PreviewControl

		#region TextElement

		private TextUIElement TextElement
		{
			get
			{
				if ( this.textElement == null )
				{
					this.textElement = new TextUIElement( this, string.Empty );
					this.textElement.TextHAlign = Infragistics.Win.HAlign.Center;
					this.textElement.TextVAlign = Infragistics.Win.VAlign.Middle;
					this.textElement.FocusableMouseButtons = MouseButtons.None;
					this.textElement.MultiLine = true;
					this.textElement.WrapText = true;
				}

				return this.textElement;
			}
		}

		#endregion //TextElement
		
		#region CurrentMouseAction
		internal PreviewMouseAction CurrentMouseAction
		{
			get { return this.currentMouseAction; }
		}
		#endregion //CurrentMouseAction
		#endregion //Properties
		
		#region Overrides
		
		#region InitAppearance

		/// <summary>
		/// Overridden. Return our type-specific settings.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.PreviewControl.ResolvePageAreaAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion //InitAppearance

		#region PositionChildElements
		/// <summary>
		/// Override. Arranges the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// save the existing child elements so that we don't have to recreate lots of objects
			UIElementsCollection childElements = this.childElementsCollection != null ? this.childElementsCollection : null;

			// clear the child elements collection
			this.childElementsCollection = null;

			// get the elements rect
			Rectangle rect = this.RectInsideBorders;

			// don't do anything if they rect has no area
			if ( rect.Width <= 0 || rect.Height <= 0 )
				return;

			// get the control and make sure it's not null
			UltraPrintPreviewControlBase previewControl = this.PreviewControl;

			// check to see if there is not control or if there are no pages
			if ( previewControl == null || previewControl.PageCount == 0 )
			{
				// add any message element that has been set
				this.AddPageAreaMessageElement();

				// return
				return;
			}
			
			// get the metrics object
			PreviewMetrics metrics = previewControl.Metrics;

			// get the size of the page borders
			Size borderSize = previewControl.PageBorderSize;

			// get the first visible row index
			int firstVisibleRow = metrics.FirstVisibleRow;

			// get the maximum visible row index
			int maxVisibleRow = metrics.MaximumVisibleRow;

			// get the visible zoom
			float visibleZoom = (float)metrics.VisibleZoom;

			// get the size of the visible rows
			Size visibleRowSize = metrics.VisibleRowAreaSize;

			// get the horizontal scroll position
			int horzOffset = metrics.HorizontalOffset;

			// initialize the horizontal offset for the left row of pages to 0
			int horzOffsetForFirstPage = 0;

			// initialize a new rect for use in defining our bounding area by offseting the rect by a margin
			// after subtracting the margin off the width and height
			Rectangle rectWithoutMargin = Rectangle.FromLTRB(
				rect.Left + 4,
				rect.Top + 4,
				rect.Right - 2,
				rect.Bottom - 2 );

			// check to see if the visible row width is smaller than the work area width
			if ( visibleRowSize.Width < rectWithoutMargin.Width )
			{
				// calulate the horizontal offset as half of the difference between the two widths
				horzOffsetForFirstPage = ( rectWithoutMargin.Width - visibleRowSize.Width ) / 2;
			}

			// calculate the vertical positining of the first row of pages
			int vertOffset = rect.Top + metrics.FirstVisibleRowVerticalOffset;

			// check to see if the visible row height is smaller than the work area height
			if ( visibleRowSize.Height < rectWithoutMargin.Height )
			{
				// adjust the vertical position by half of the difference of the two heights
				vertOffset += ( rectWithoutMargin.Height - visibleRowSize.Height ) / 2;
			}

			// the page shadows are always displayed
			bool pageShadows = true;

			// get the width of the extra row the page numbers are in
			int extraRowWidth = metrics.PageNumberExtraRowWidth;

			// get the height of the extra row the page numbers are in
			int extraRowHeight = metrics.PageNumberExtraRowHeight;

			// get the size of a page number as displayed on the display
			Size pageNumberSize = metrics.PageNumberTextSize;

			// get the page number display style
			PageNumberDisplayStyle pageNumberDisplayStyle = previewControl.Settings.PageNumberDisplayStyleResolved;

			// check to see if it's below each page
			bool isPageNumberBelowEachPage = pageNumberDisplayStyle == PageNumberDisplayStyle.BelowEachPage;

			// check to see if it's left of the rows
			bool isPageNumberLeftOfRow = pageNumberDisplayStyle == PageNumberDisplayStyle.LeftOfRow;

			// loop through the visible rows
			for ( int rowIndex = firstVisibleRow; rowIndex <= maxVisibleRow; rowIndex++ )
			{
				// get the size of the row
				Size rowSize = metrics.GetRowSize( rowIndex );

				// check to see if we have reached the visible portion of the rect
				if ( vertOffset + rowSize.Height > rect.Y )
				{
					// get the first page within the row
					int firstPageInRow = metrics.GetFirstPageInRow( rowIndex );

					// get the last page within the row
					int lastPageInRow = metrics.GetLastPageInRow( rowIndex );

					// calculate the starting horizontal position of the row
					int xPos = horzOffset + rect.Left;

					// check to see if the page numbers are displaynig left of each page row
					if ( isPageNumberLeftOfRow )
					{
						PreviewPageNumberUIElement ppnui =
							ExtractExistingElement( childElements, typeof( PreviewPageNumberUIElement ), true ) as PreviewPageNumberUIElement;

						int pageNumberToUse = previewControl.GetPreviewPage( firstPageInRow ).PageNumber;

						if ( null == ppnui )
							ppnui = new PreviewPageNumberUIElement( this, pageNumberToUse );
						else
							ppnui.Initialize( pageNumberToUse );

						int top = vertOffset + 
							( rowSize.Height - pageNumberSize.Height ) / 2;

						ppnui.Rect = new Rectangle( xPos, top, pageNumberSize.Width, pageNumberSize.Height );

						this.ChildElements.Add( ppnui );
					}

					// adjust the horizontal offset by the extra row width
					xPos += extraRowWidth;

					// adjust the horizontal offset by the left row offset
					xPos += horzOffsetForFirstPage;

					// check to see if the row size is smaller than the visible row width
					if ( rowSize.Width < visibleRowSize.Width )
					{
						// adjust the horizontal offset by half the difference between the two widths
						xPos += ( visibleRowSize.Width - rowSize.Width ) / 2;
					}

					// loop through all of the pages in the current row
					for ( int pageIndex = firstPageInRow; pageIndex <= lastPageInRow; pageIndex++ )
					{
						// get the document's page
						UltraPreviewPageInfo previewPage = previewControl.GetPreviewPage( pageIndex );
						
						// get the visible size of the page, taking into account the zoom level
						Size visiblePageSize = metrics.ConvertToDisplaySize( previewPage.PhysicalSize, visibleZoom );

						// adjust the visible page for the border height and width
						visiblePageSize += borderSize;

						// define the rectangle for the page frame
						Rectangle pageFrameRect = new Rectangle( xPos, vertOffset, visiblePageSize.Width, visiblePageSize.Height );

						// check to see if we are displaying shadows
						if ( pageShadows )
						{
							pageFrameRect.Width += 2;
							pageFrameRect.Height += 2;
						}

						// initialize a new rectangle to test against to see if it is within the visible area for this rect
						Rectangle testRect = pageFrameRect;

						// check to see if we should adjust the height for the page number label
						if ( isPageNumberBelowEachPage )
						{
							testRect.Height += extraRowHeight;
						}

						// check to see if the test rect height is smaller than the row height
						if ( testRect.Height < rowSize.Height )
						{
							int vertOffsetDelta = ( rowSize.Height - testRect.Height ) / 2;
							testRect.Y += vertOffsetDelta;
							pageFrameRect.Y += vertOffsetDelta;
						}

						// check to see if the test rect intersects the visible portion of the display
						if ( testRect.IntersectsWith( rect ) )
						{
							// get the vertical position of the page frame
							int yPos = pageFrameRect.Y;

							// get a rect that defines the non-shadow portions of the page
							Rectangle pageRect= new Rectangle( xPos, yPos, visiblePageSize.Width, visiblePageSize.Height );

							// get an element to provide the user interface portion for this item
							PreviewPageFrameUIElement pageFrameElement =
								ExtractExistingElement( childElements, typeof( PreviewPageFrameUIElement ), true, previewPage ) as PreviewPageFrameUIElement;

							// check to see if we extracted one from the collection
							if ( pageFrameElement == null )
								// if not, create one
								pageFrameElement = new PreviewPageFrameUIElement( this, previewPage );
							else
								// if so, re-initialize the page number
								pageFrameElement.Initialize( previewPage );

							// set the element rect
							pageFrameElement.Rect = testRect;

							// set the page area rect
							pageFrameElement.PageRect = pageRect;

							// set the page number rect
							if ( isPageNumberBelowEachPage )
							{
								pageFrameElement.PageNumberRect = 
									new Rectangle( testRect.Left + ( testRect.Width - pageNumberSize.Width ) / 2, testRect.Bottom - ( pageNumberSize.Height + 8 ), pageNumberSize.Width, pageNumberSize.Height );
							}
							else
							{
								pageFrameElement.PageNumberRect = Rectangle.Empty;
							}

							// check to see if we are displaying shadows
							if ( pageShadows )
							{
								// set the right shadow rect
								pageFrameElement.ShadowRightRect = new Rectangle(
									pageFrameRect.Right - 2,
									pageFrameRect.Top + 2,
									2,
									visiblePageSize.Height );

								// set the bottom shadow rect
								pageFrameElement.ShadowBottomRect = new Rectangle(
									pageFrameRect.Left + 2,
									pageFrameRect.Bottom - 2,
									visiblePageSize.Width,
									2 );
							}
							else
							{
								// reset the next shadow rects to empty
								pageFrameElement.ShadowRightRect = Rectangle.Empty;
								pageFrameElement.ShadowBottomRect = Rectangle.Empty;
							}

							// add the element to the child elements collection
							this.ChildElements.Add( pageFrameElement );
						}

						// adjust the horizontal offset by the width calculated for this page
						xPos += pageFrameRect.Width;

						// adjust the horizontal positon by the page separator value
						xPos += 6;

						// check to see if we have exceeded the maximum visible width
						if ( xPos >= rect.Width )
						{
							break;
						}
					}
				}

				// advance the vertical offset by the height of the current row
				vertOffset += rowSize.Height;

				// adjust the vertical offset by the page separator value
				vertOffset += 6;

				// check to see if we have exceeded the maximum visible height
				if ( vertOffset >= rect.Bottom )
				{
					break;
				}
			}
			
			// add any message element that has been set
			this.AddPageAreaMessageElement();
		}

		#endregion //PositionChildElements

		#region ClipChildren

		/// <summary>
		/// Overridden. Indicates that the child elements are clipped to this element.
		/// </summary>
		protected override bool ClipChildren
		{
			get { return true; }
		}

		#endregion //ClipChildren

		#region SupportsHorizontalMousePanning

		/// <summary>
		/// Overridden. Indicates if the element supports horizontal mouse panning.
		/// </summary>
		protected override bool SupportsHorizontalMousePanning
		{
			get
			{
				UltraPrintPreviewControlBase previewControl = this.PreviewControl;
				return previewControl != null && previewControl.SupportsHorizontalMousePanning;
			}
		}

		#endregion //SupportsHorizontalMousePanning

		#region SupportsVerticalMousePanning

		/// <summary>
		/// Overridden. Indicates if the element supports vertical mouse panning.
		/// </summary>
		protected override bool SupportsVerticalMousePanning
		{
			get
			{
				UltraPrintPreviewControlBase previewControl = this.PreviewControl;
				return previewControl != null && previewControl.SupportsVerticalMousePanning;
			}
		}

		#endregion //SupportsVerticalMousePanning

		#endregion


		#region Mouse Handlers

		#region OnMousePanHorizontal

		/// <summary>
		/// Overridden. Processes mouse panning by horizontally scrolling the control.
		/// </summary>
		/// <param name="delta"></param>
		protected override void OnMousePanHorizontal( int delta)
		{
			this.PreviewControl.ProcessHorizontalMousePan( delta);
		}

		#endregion //OnMousePanHorizontal

		#region OnMousePanVertical

		/// <summary>
		/// Overridden. Processes mouse panning by vertically scrolling the control.
		/// </summary>
		/// <param name="delta"></param>
		protected override void OnMousePanVertical( int delta)
		{
			this.PreviewControl.ProcessVerticalMousePan( delta);
		}

		#endregion //OnMousePanVertical

		#region OnMouseDown
		/// <summary>
		/// Called when there is a MouseDown on this element.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns></returns>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( this.currentMouseAction != PreviewMouseAction.None && base.HasCapture )
			{
				base.ControlElement.TerminateCapture();
			}

			if ( MouseButtons.Left == e.Button )
			{
				this.mouseDownLocation = new Point( e.X, e.Y );

				ControlUIElementBase ctrlElem = this.ControlElement;
				UltraPrintPreviewControlBase previewControl = ( ( UIElement )( ctrlElem ) ).Control as UltraPrintPreviewControlBase;
				this.currentMouseAction = previewControl.Metrics.PreviewMouseActionResolved;

				if ( this.currentMouseAction != PreviewMouseAction.None )
				{
					this.mouseDownScrollValueX = previewControl.Metrics.HorizontalScrollInfo.Value;
					this.mouseDownScrollValueY = previewControl.Metrics.VerticalScrollInfo.Value;

					this.mouseDownZoom = previewControl.Metrics.VisibleZoom;
					ctrlElem.CaptureMouseForElement( this );

					if ( ctrlElem.ElementWithMouseCapture == this )
					{
						captureMouseForElement = this;
						Cursor.Current = this.Cursor;

						switch ( this.currentMouseAction )
						{
							case PreviewMouseAction.DynamicZoom:
								this.pageOffsetInfo = ( previewControl.PageCount > 0 ?
									previewControl.Metrics.CreatePageOffsetInfo( new Point( e.X - this.Rect.X, e.Y - this.Rect.Y ) ) : null );
								break;

							case PreviewMouseAction.Snapshot:
								{
									UIElement hitElement = this.ElementFromPoint( new Point( e.X, e.Y ) );

									PreviewPageUIElement hitPageElem = hitElement as PreviewPageUIElement;
									if ( null != hitPageElem )
										this.mouseDownPageNumber = hitPageElem.Page.PageNumber - 1;
									
									this.snapshotInfo = previewControl.Metrics.CreateSnapshotInfo( new Point( 
										e.X - this.Rect.X, e.Y - this.Rect.Y ), hitElement );

									if ( null != this.snapshotInfo )
										this.maxScrollRange = this.snapshotInfo.ScrollRange;
								} break;
							case PreviewMouseAction.ZoomOut:
							case PreviewMouseAction.ZoomIn:
								if ( previewControl.PageCount > 0 )
								{
									this.maxScrollRange = previewControl.Metrics.CalculateVisibleAreaScrollRange();
									this.ProcessMouseMove( e.X, e.Y );
								}
								else this.maxScrollRange = ScrollRange.Empty;
								break;
						}
					}
					else
					{
						this.OnPreviewMouseActionEnded();
					}

					return true;
				}
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}
		#endregion //OnMouseDown
		
		#region OnMouseMove
		/// <summary>
		/// Called when there is a MouseMove on this element.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			if ( this.currentMouseAction != PreviewMouseAction.None )
			{
				this.ProcessMouseMove( e.X, e.Y );
			}

			base.OnMouseMove( e );
		}
		#endregion //OnMouseMove
		
		#region OnMouseUp
		/// <summary>
		/// Called when there is a MouseUp on this element.
		/// </summary>
		/// <param name="e"></param>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			UltraPrintPreviewControlBase previewControl = this.PreviewControl;

			if ( previewControl == null )
				return false;

			switch ( this.currentMouseAction )
			{
				case PreviewMouseAction.Snapshot:
					this.overlayRect = Rectangle.Empty;

					if ( this.mouseDownLocation == new Point( e.X, e.Y )
						&& this.mouseDownScrollValueX == previewControl.Metrics.HorizontalScrollInfo.Value
						&& this.mouseDownScrollValueY == previewControl.Metrics.VerticalScrollInfo.Value )
					{
						if ( previewControl.Metrics.CopyElementToClipboard( this ) )
							this.overlayRect = this.Rect;
					}
					else
					{
						Rectangle bounds = this.mouseSelectionRect;
						bounds.Offset( -this.Rect.Left, -this.Rect.Top );
						this.overlayRect = previewControl.Metrics.ProcessSnapshot( this.snapshotInfo, bounds );
					}

					if ( !this.overlayRect.Size.IsEmpty )
					{
						Timer timer = Utilities.CreateTimer();
						timer.Tick += new EventHandler( this.OnOverlayTimerTick );
						timer.Interval = 800;
						timer.Start();
					}
					break;

				case PreviewMouseAction.ZoomIn:
					{
						Rectangle area = this.mouseSelectionRect;
						area.Offset( -this.Rect.Left, -this.Rect.Top );
						previewControl.Metrics.ProcessZoomIn( area );
					} break;

				case PreviewMouseAction.ZoomOut:
					{
						Rectangle area = this.mouseSelectionRect;
						area.Offset( -this.Rect.Left, -this.Rect.Top );
						previewControl.Metrics.ProcessZoomOut( area );
					} break;

				case PreviewMouseAction.Hand:
				case PreviewMouseAction.DynamicZoom:
					if ( this.mouseDownLocation != new Point( e.X, e.Y )
						|| this.mouseDownZoom != previewControl.Metrics.VisibleZoom
						|| this.mouseDownScrollValueX != previewControl.Metrics.HorizontalScrollInfo.Value
						|| this.mouseDownScrollValueY != previewControl.Metrics.VerticalScrollInfo.Value )
					{
						previewControl.Metrics.AddToViewHistory();
					}
					break;

			}

			this.OnPreviewMouseActionEnded();

			return base.OnMouseUp( e );
		}
		#endregion //OnMouseUp
		
		#region OnOverlayTimerTick
		private void OnOverlayTimerTick( object sender, EventArgs e )
		{
			Timer timer = sender as Timer;
			timer.Tick -= new EventHandler( this.OnOverlayTimerTick );
			timer.Stop();
			timer.Dispose();

			this.overlayRect = Rectangle.Empty;
			this.Invalidate();
		}
		#endregion //OnOverlayTimerTick
		
		#region OnCaptureAborted
		/// <summary>
		/// Called when mouse capture is aborted. After this method is called, currentMouseAction is None.
		/// </summary>
		protected override void OnCaptureAborted()
		{
			this.OnPreviewMouseActionEnded();
			base.OnCaptureAborted();
		}
		#endregion //OnCaptureAborted

		#region CancelCaptureOnEscape
		/// <summary>
		/// Overridden. Indicates if mouse capture should be canceled when the <b>Esc</b> key is pressed.
		/// By default, this property returns True for all mouse capturing elements. Elements can
		/// override this property to indicate whether or not the mouse capturing should be canceled
		/// when the <b>Esc</b> key is pressed.
		/// </summary>
		public override bool CancelCaptureOnEscape
		{
			get
			{
				switch( this.currentMouseAction )
				{
					case PreviewMouseAction.Hand:
					case PreviewMouseAction.DynamicZoom:
						return false;
					case PreviewMouseAction.Snapshot:
					case PreviewMouseAction.ZoomOut:
					case PreviewMouseAction.ZoomIn:
						return true;
					default:
						return true;
				}
			}
		}
		#endregion //CancelCaptureOnEscape

		#region OnAfterDraw

		/// <summary>
		/// Overridden. Called from within the Draw method after the element has been drawn.
		/// </summary>
		/// <param name="defaultDrawParams"></param>
		protected override void OnAfterDraw( ref UIElementDrawParams defaultDrawParams )
		{
			if ( !this.mouseSelectionRect.Size.IsEmpty )
			{
				defaultDrawParams.DrawBorders( UIElementBorderStyle.Dotted, 
					System.Windows.Forms.Border3DSide.All, 
					SystemColors.WindowFrame, 
					SystemColors.WindowFrame, 
					this.mouseSelectionRect, 
					defaultDrawParams.InvalidRect );
			}

			if ( !this.overlayRect.Size.IsEmpty )
			{
				AppearanceData appearance = new AppearanceData();

				appearance.BackColor = Color.FromArgb( 170, 0, 0, 0 );
				defaultDrawParams.DrawBackColor( ref appearance, this.overlayRect, 
					Rectangle.Intersect( this.overlayRect, defaultDrawParams.InvalidRect ),
					this.Enabled, null );

				string text = SR.GetString( "PrintPreview_Snapshot_Text" );

				if ( null != text && text.Length > 0 )
				{
					SizeF size = DrawUtility.MeasureString( defaultDrawParams.Graphics, 
						text, 
						defaultDrawParams.Font, 
						this.overlayRect.Size, 
						DrawUtility.GetGdiDrawStringFlags( this ) );

					size.Height += 4;
					size.Width += 8;

					Rectangle textRect = this.overlayRect;

					if ( size.Height < textRect.Height )
					{
						textRect.Y += ( textRect.Height - ( int )size.Height ) / 2;
						textRect.Height = ( int )size.Height;
					}

					if ( size.Width < textRect.Width )
					{
						textRect.X += ( textRect.Width - ( int )size.Width ) / 2;
						textRect.Width = ( int )size.Width;
					}

					appearance.BackColor = Color.FromArgb( 255, 0, 0, 0 );
					defaultDrawParams.DrawBackColor( ref appearance, textRect,
						Rectangle.Intersect( textRect, defaultDrawParams.InvalidRect ),
						this.Enabled, null );

					textRect.Offset( 3, 2 );

					DrawUtility.DrawString( defaultDrawParams.Graphics, 
						text, 
						defaultDrawParams.Font,
						textRect, 
						Color.White,
						DrawUtility.GetGdiDrawStringFlags( this ) );
				}
			}

			base.OnAfterDraw( ref defaultDrawParams );
		}

		#endregion //OnAfterDraw

		#region UIRole

		/// <summary>
		/// Overridden. Gets <see cref="UIRole"/> of the element. Returns <see cref="StyleUtils.Role.PrintPreviewPageArea"/>.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.PreviewControl, StyleUtils.Role.PrintPreviewPageArea );
			}
		}
		#endregion //UIRole

		#endregion //Mouse Handlers

		#region Private Data

		#region OnPreviewMouseActionEnded
		private void OnPreviewMouseActionEnded()
		{
			if ( this.currentMouseAction == PreviewMouseAction.None )
				return;

			this.mouseSelectionRect = Rectangle.Empty;
			this.mouseDownZoom = 0;
			this.mouseDownLocation = Point.Empty;
			this.mouseDownScrollValueX = 0;
			this.mouseDownScrollValueY = 0;
			this.currentMouseAction = PreviewMouseAction.None;
			this.maxScrollRange = ScrollRange.Empty;
			this.snapshotInfo = null;
			this.mouseDownPageNumber = -1;
			this.pageOffsetInfo = null;

			this.Invalidate( false );

			this.StopTimer();
		}
		#endregion OnPreviewMouseActionEnded

		#region StartTimer
		private void StartTimer()
		{
			this.StopTimer();

			this.timer = Utilities.CreateTimer();
			this.timer.Tick += new EventHandler( this.OnTimerTick );
			this.timer.Interval = InitialTimerInterval;
			this.timer.Start();
		}
		#endregion //StartTimer

		#region OnTimerTick
		private void OnTimerTick( object sender, EventArgs e )
		{
			UltraPrintPreviewControlBase previewControl = PreviewControl;

			if ( null == previewControl || previewControl.IsDisposed )
				return;

			if ( this.timer.Interval == InitialTimerInterval )
				this.timer.Interval = ScrollTimerInterval;

			Point pt = previewControl.PointToClient( Control.MousePosition );
			Rectangle rect = this.Rect;

			if ( pt.X < rect.Left )
				previewControl.Metrics.ScrollHorizontal( ScrollBarAction.SmallDecrement, this.maxScrollRange );
			else if ( pt.X >= rect.Right )
				previewControl.Metrics.ScrollHorizontal( ScrollBarAction.SmallIncrement, this.maxScrollRange );

			if ( pt.Y < rect.Top )
				previewControl.Metrics.ScrollVertical( ScrollBarAction.SmallDecrement, this.maxScrollRange );
			else if ( pt.Y >= rect.Bottom )
				previewControl.Metrics.ScrollVertical( ScrollBarAction.SmallIncrement, this.maxScrollRange );
						
			this.ProcessMouseMove( pt.X, pt.Y );
		}
		#endregion //OnTimerTick

		#region StopTimer
		private void StopTimer()
		{
			if ( this.timer == null )
				return;

			this.timer.Stop();
			this.timer.Tick -= new EventHandler( this.OnTimerTick );
			this.timer.Dispose();
			this.timer = null;
		}
		#endregion //StopTimer

		#region OnDispose
		/// <summary>
		/// Overridden. Called when the element is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// stop the timer if we have one
			this.StopTimer();

			// call the base class
			base.Dispose();
		}
		#endregion //OnDispose

		#region ProcessMouseMove

		private void ProcessMouseMove( int x, int y )
		{
			ControlUIElementBase ctrlElem = this.ControlElement;

			if ( ctrlElem != null && ctrlElem.ElementWithMouseCapture == this )
			{
				UltraPrintPreviewControlBase previewControl = ( UltraPrintPreviewControlBase )( ( UIElement )ctrlElem ).Control;

				switch ( this.currentMouseAction )
				{
					case PreviewMouseAction.Hand:
						{
							int xDelta = this.mouseDownLocation.X - x;
							int yDelta = this.mouseDownLocation.Y - y;

							int scrollValueX = this.mouseDownScrollValueX + xDelta;
							int scrollValueY = this.mouseDownScrollValueY + yDelta;

							previewControl.Metrics.Scroll( scrollValueX, scrollValueY, true );

						} break;
					case PreviewMouseAction.DynamicZoom:
						{
							int delta = this.mouseDownLocation.Y - y;

							if ( delta == 0 )
								return;

							double newZoom;

							if ( delta > 0 )
							{
								newZoom = this.mouseDownZoom *
									Math.Pow( previewControl.MaximumZoom / this.mouseDownZoom, 
									(double)delta / (double)Infragistics.Win.Utilities.GetPrimaryScreen().Bounds.Height );
							}
							else
							{
								newZoom = this.mouseDownZoom *
									Math.Pow( previewControl.MinimumZoom / this.mouseDownZoom, (double)Math.Abs( delta ) / (double)Infragistics.Win.Utilities.GetPrimaryScreen().Bounds.Height );

							}

							previewControl.Metrics.SetZoom( newZoom);
							previewControl.Metrics.ScrollUsingPageOffsetInfo( this.pageOffsetInfo);
							previewControl.Update();

						} break;
					case PreviewMouseAction.Snapshot:
					case PreviewMouseAction.ZoomOut:
					case PreviewMouseAction.ZoomIn:
						{
							if ( this.Rect.Contains( x, y ) )
								this.StopTimer();
							else if ( null == this.timer )
								this.StartTimer();
							
							Size scrollDelta = new Size( previewControl.Metrics.HorizontalScrollInfo.Value - this.mouseDownScrollValueX,
								previewControl.Metrics.VerticalScrollInfo.Value - this.mouseDownScrollValueY );
							Size selectSize = new Size( scrollDelta.Width + ( x - this.mouseDownLocation.X ), scrollDelta.Height + ( y - this.mouseDownLocation.Y ) );
							Point pointRect = new Point( this.mouseDownLocation.X - scrollDelta.Width, this.mouseDownLocation.Y - scrollDelta.Height );
							Rectangle selectArea = new Rectangle( pointRect, selectSize );

							if ( this.currentMouseAction != PreviewMouseAction.Snapshot )
							{
								this.mouseSelectionRect = selectArea;
							}
							else
							{
								Rectangle maxRect = previewControl.Metrics.GetMaxSelectionRect( this.snapshotInfo );
								this.mouseSelectionRect = Rectangle.Intersect( Infragistics.Win.Misc.Utilities.Normalize( selectArea ), maxRect );
							}

							previewControl.Invalidate();

						} break;
				}
			}
		}
		#endregion //ProcessMouseMove

		#region AddPageAreaMessageElement

		private void AddPageAreaMessageElement()
		{
			// get the message we are to display
			string text = this.PreviewControl.PageAreaMessage;

			// check to see if we have one
			if ( text != null && text.Length > 0 )
			{
				// set the text
				this.TextElement.Text = text;

				// set the element rect
				this.TextElement.Rect = this.Rect;

				// add the element to the child elements collection
				this.ChildElements.Add( this.TextElement );
			}
		}
		#endregion //AddPageAreaMessageElement

		#endregion //Private Data
	}
}
