using System;

namespace Infragistics.Win.UltraWinGrid
{
	
	

	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Win;

	/// <summary>
	/// UIElement class for drawing a connector between the parent
	/// row and its left-most child row
	/// </summary>
	public class SiblingRowConnectorUIElement : UIElement
	{
		
		private UltraGridBand parentBand;
		
		private UltraGridRow parentRow;

		
		private UltraGridRow rowBelow;

		// True if this is a connector between the parent row and the first
		// child row. False if this is a connector between the parent row
		// and its next visible sibling
		//
		private bool firstChildConnector;

		// When the control key is down, we need to toggle ScrollTips between
		// those for the sibling or parent rows.  If the tip style alone
		// locks us into one or the other, then we do not need the extra
		// logic to respond to the ctrl key. 
		private bool rowAboveTipEnabled;
		private bool rowBelowTipEnabled;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Reference to owning element</param>
		internal SiblingRowConnectorUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Reference to owning element</param>
		/// <param name="parentBand">The UltraGridBand of the parent UltraGridRow </param>
		/// <param name="parentRow">The UltraGridRow whose connector this SiblingRowConnectorUIElement represents</param>
		/// <param name="firstChildConnector">True if this SiblingRowConnectorUIElement represents
		/// the connector between the specified parent row and the parent row's first child.
		/// Otherwise false.</param>
		public SiblingRowConnectorUIElement( UIElement parent, UltraGridBand parentBand, UltraGridRow parentRow, bool firstChildConnector ): this( parent )
		{
			this.Initialize( parentBand, parentRow, firstChildConnector );
		}

		
		internal void Initialize( UltraGridBand parentBand, UltraGridRow parentRow, bool firstChildConnector )
		{
			this.parentBand = parentBand;
			this.parentRow = parentRow;
			this.firstChildConnector = firstChildConnector;

			this.rowBelow = null;

			this.rowAboveTipEnabled = false; 
			this.rowBelowTipEnabled = false;
		}

		/// <summary>
		/// Sets the rowAboveTipEnabled: indicates whether the tooltip will indicate
		/// the parent row for this connector.
		/// </summary>
		/// <param name="newValue"></param>
		internal void SetRowAboveTipEnabled( bool newValue )
		{ 
			this.rowAboveTipEnabled = newValue;
		}

		/// <summary>
		/// Sets the rowBelowTipEnabled: indicates whether the tooltip will indicate
		/// rowBelow for this connector
		/// </summary>
		/// <param name="newValue"></param>
		internal void SetRowBelowTipEnabled( bool newValue )
		{ 
			this.rowBelowTipEnabled = newValue;
		}

		/// <summary>
		/// Sets the appearance color for the children connectors to be the same as the
		/// vertical connecting lines for this parent row.
		/// </summary>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			appearance.BorderColor = this.parentBand.Layout.RowConnectorColorResolved;
			appearance.BorderColor3DBase = appearance.BorderColor;
		}

		/// <summary>
		/// Overrides UIElement's DrawBackColor. We need this element to be transparent
		/// because we need to make sure it doesn't cover the connector, drawn by the
		/// ParentRowUIElement we're drawing.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams described the draw operation</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// do nothing. Just don't call base which will draw a rectange using the back color.
			
		}

		/// <summary>
		/// Draws image background. Just don't call the base class implementation to
		/// prevent this element from drawing its image background appearance.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams described the draw operation</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			
			// do nothing and just don't call base which will draw the image background.
			
		}


		/// <summary>
		/// Draws the connector line.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams described the draw operation</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Rectangle rcWhole = this.Rect;
			Rectangle rcConnectorLine = this.rectValue;

			// Start the connector 1/2 into the left-most child row
			//
			rcConnectorLine.X = ( rcWhole.Left + rcWhole.Right ) / 2;
			rcConnectorLine.Width = 1;
			rcConnectorLine.Height = rcConnectorLine.Height + 1;

			// Draw different border styles for sibling row connectors like
			// we did for the grid line style.
			//
			Border3DSide borderSides = Border3DSide.Left;
			UIElementBorderStyle borderStyle = this.parentBand.Layout.RowConnectorBorderStyle;
			
			switch ( borderStyle )
			{
				case UIElementBorderStyle.Dotted:
				case UIElementBorderStyle.Dashed:

					{
						// Take the row scroll region's pen origin into account.
						//
						int penOrigin = Math.Abs( ( (RowScrollRegion)this.Parent.GetContext( typeof( RowScrollRegion ) ) ).PenOrigin );

						rcConnectorLine.Y += penOrigin;
						rcConnectorLine.Height -= penOrigin;
					}
					break;
				case UIElementBorderStyle.Solid:
					break;
				case UIElementBorderStyle.Inset:
					break;
				case UIElementBorderStyle.Raised:
					break;
				case UIElementBorderStyle.InsetSoft:
					
					rcConnectorLine.Width += 1;
					borderSides |= Border3DSide.Right;
					break; 
				case UIElementBorderStyle.RaisedSoft:

					rcConnectorLine.X--;
					rcConnectorLine.Width += 1;
					borderSides |= Border3DSide.Right;
					break;
			}

			drawParams.DrawBorders( borderStyle, borderSides, drawParams.AppearanceData.BorderColor, rcConnectorLine, drawParams.InvalidRect );
		}
		

		/// <summary>
		/// This UIElement supports hover support.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				return true;
			}
		}


		/// <summary>
		/// Called when mouse hovers over this element, we will then display a tooltip
		/// warning user about the scrolling.
		/// </summary>
		protected override void OnMouseHover()
		{
			UltraGridLayout uiLayout = (UltraGridLayout)this.Parent.GetContext(typeof(UltraGridLayout),true);

			UltraGrid grid = uiLayout.Grid as UltraGrid;

			if ( null == grid )
				return;

			Point mousePos = grid.EditorContainerControl.PointToClient( Control.MousePosition );

			UltraGridRow row = this.GetTooltipRow( );
			if ( null != row && uiLayout.Grid.IsHandleCreated )
			{
				
				Infragistics.Win.ToolTip toolTip = grid.TooltipTool;

				if ( null != toolTip )
				{
					Point scrnPos = mousePos;

					// Convert point to screen coordinates
					//
					scrnPos = uiLayout.Grid.EditorContainerControl.PointToScreen( scrnPos );

					
					scrnPos.Y += 20; // Offet tooltip y-pos to simulate mouse cursor height
					
					// Set the tooltip text and then show it
					//
					int delay = 0;
					string tipText = row.GetScrollTip(ref delay, true);

					if ( null != tipText && tipText.Length > 0 )
					{
						toolTip.SetMargin( 3, 3, 0, 0 );

						toolTip.ToolTipText = tipText;
						
						Rectangle rcActiveCellTip = this.Rect;
						rcActiveCellTip.Inflate( 6, 0 );
						rcActiveCellTip = Control.RectangleToScreen( rcActiveCellTip );

						toolTip.Show( scrnPos, 0, true, true, true, rcActiveCellTip, true, false );
					}
				}
			} // a valid row exists and can be scrolled to
		}

		private Cursor LineCursor
		{		
			get
			{
				if ( !this.Disposed )
				{ 
					UltraGridRow row = this.GetTooltipRow();
					if ( null != row )
					{ 
						return row == this.parentRow ? 
							row.Layout.LineUpCursor : row.Layout.LineDownCursor;
					}
				}

				return null;
			}
		}

		/// <summary>
		/// Gets the cursor that should be applied when mouse cursor is over this UI element.
		/// </summary>
		public override Cursor Cursor
		{
			get
			{
				this.lastLineCursor = this.LineCursor;

				if ( this.lastLineCursor != null )
					return this.lastLineCursor;

				return base.Cursor;
			}
		}

		private Cursor lastLineCursor;

		/// <summary>
		/// Called by the UltraGridUIElement when the Control Key is toggled.
		/// If necessary, the corresponding row connector shows the other line cursor.
		/// </summary>
		internal void OnKeyToggled()
		{
			// If there wasn't a line cursor already, no need to determine whether it needs to change now
			if ( this.lastLineCursor == null )
				return;

			Cursor cursor = this.LineCursor;
			
			if ( cursor == null || this.lastLineCursor == cursor )
				return;

			// Force the cursor to refresh
			GridUtils.SetCursorPosition( Cursor.Position );		

			this.OnMouseHover();
		}

		internal UltraGridRow GetTooltipRow( )
		{
			if ( null == this.parentRow )
				return null;

			//	If the ctrl key is down, force the scrolltip to use the
			//	parent row (unless the tipstyle is hide)
			//
			if ( ( Control.ModifierKeys & Keys.Control ) != 0 && 
				this.rowAboveTipEnabled && TipStyle.Hide != this.parentRow.Band.TipStyleRowConnectorResolved)
			{ 
				return this.parentRow;
			}
			//
			//	Otherwise, choose the first tipenabled among the two
			//
			else
			{ 
				// Row below tips have priority.
				// 
				if ( this.rowBelowTipEnabled )
				{ 
					if ( null != this.rowBelow ) 
					{
						// If the row below is hidden, then don't show any tips for the
						// connector, because it points to nothing
						//
						if ( TipStyle.Hide == this.rowBelow.Band.TipStyleRowConnectorResolved )
							return null; 

						return this.rowBelow;
					}
					else
					{
						UltraGridRow tooltipRow = null;

						if ( this.firstChildConnector )
						{
							tooltipRow = this.parentRow.GetChild( ChildRow.First, (UltraGridBand)null );

							// If there are no children (maybe multiple levels of hidden
							// rows), then do nothing
							if ( null == tooltipRow )
								return null;

							// GetChild doesn't check if the result is hidden
							// so if it is, get its next visible sibling
							// 
							if ( tooltipRow.HiddenResolved )
								tooltipRow = tooltipRow.GetNextVisibleRelative(true,true,false);
						}
						else 
						{
							tooltipRow = this.parentRow.GetNextVisibleRelative(true,true,false);
						}

						if ( null != tooltipRow ) 
							this.rowBelow = tooltipRow;
									
						if ( null != this.rowBelow)
						{
							// Don't show tip info if the rowBelow is hidden.
							//
							if ( TipStyle.Hide == this.rowBelow.Band.TipStyleRowConnectorResolved )
								return null; 

							return rowBelow;
						}
						return null; 
					}
				} 

				// Next see if the parent row has a preferred tip.
				//
				if ( this.rowAboveTipEnabled )
				{ 
					if ( TipStyle.Hide != this.parentRow.Band.TipStyleRowConnectorResolved ) 
						return this.parentRow;
				}
			}

			return null;
		}

		/// <summary>
		/// Overrides element's OnMouseLeave processor to hide tooltips.
		/// </summary>
		protected override void OnMouseLeave()
		{
			UltraGridLayout uiLayout = (UltraGridLayout)this.Parent.GetContext(typeof(UltraGridLayout),true);

			// Hide tooltip on mouse leave
			//
            UltraGrid grid = uiLayout.Grid as UltraGrid;

			if ( null != grid && grid.HasTooltipTool )
				grid.TooltipTool.Hide();


			// Let the base class process the mouse leave the normal way
			//
			base.OnMouseLeave();
		}


		/// <summary>
		/// Called when the user double-clicks the primary mouse button over the element
		/// </summary>
		/// <param name="adjustableArea">Indicates whether the cursor is within adjustable area with respect to this element.</param>
		protected override void OnDoubleClick(bool adjustableArea)
		{
			UltraGridLayout uiLayout = (UltraGridLayout)this.Parent.GetContext(typeof(UltraGridLayout),true);

			// Hide tooltip
			UltraGrid grid = uiLayout.Grid as UltraGrid;

			if ( null != grid && grid.HasTooltipTool )
				grid.TooltipTool.Hide();

			if ( null != uiLayout && null != uiLayout.Grid )
			{
				UltraGridRow row = this.GetTooltipRow();

				if ( null != row )
				{
					if ( row == uiLayout.ActiveRow )
					{
						uiLayout.ActiveRowScrollRegion.ScrollRowIntoView( row );
					}
					else
					{
						uiLayout.Grid.ActiveRow = row;
					}
				}
			}
		}
	}
}
