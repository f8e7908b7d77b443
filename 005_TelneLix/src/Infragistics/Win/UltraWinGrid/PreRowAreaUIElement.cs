using System;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// UIElement for the region preceding a row element.
	/// This element contains the ExpansionIndicator if row is expandable.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// When at least one row in a layout is expandable at any level, the 
	/// layout expands to accomodate another column which contains the +/- 
	/// expansion indicators to expand and collapse the rows. In other words,
	/// every band contains this column even if its <see cref="UltraGridBand.Expandable"/>
	/// property is turned off.
	/// </p>
	/// <p class="body">
	/// This element represents that region. This element is a child of the <b>row</b>
	/// also. You can get a reference to it through <see cref="RowUIElement.GrandChildElements"/>
	/// property.
	/// </p>
	/// </remarks>
	/// <seealso cref="RowUIElement"/>
	/// <seealso cref="RowUIElement.GrandChildElements"/>
	/// <seealso cref="RowScrollRegionUIElement"/>
	/// <seealso cref="UltraGridUIElement"/>
	/// <seealso cref="ColScrollRegionUIElement"/>
	/// <seealso cref="TabbedGroupsScrollContainerUIElement"/>
	/// <seealso cref="SplitRowColHeaderUIElement"/>
	/// <seealso cref="UnusedColumnsAreaUIElement"/>
	/// <seealso cref="HeadersAreaUIElement"/>
	/// <seealso cref="ViewStyleClassicInTabbedDisplay"/>
	/// <seealso cref="ViewStyle"/>
	public class PreRowAreaUIElement : UIElement
	{
        /// <summary>
        /// Initializes an instance of <see cref="PreRowAreaUIElement"/>.
        /// </summary>
        /// <param name="parent">Parent UIElement.</param>
        public PreRowAreaUIElement( UIElement parent )
			: base( parent )
		{}

		/// <summary>
		/// This is an internal method that is used to initialize the PrimaryElement to the given row.
		/// The base method adds the element to the parent's childElements collection. For this to
		/// work the parent should support a childElements collection or else an exception is raised.
		/// </summary>
		/// <param name="row">Row represented by this element.</param>
		public void Initialize( UltraGridRow row )
		{
			this.PrimaryContext = row;
		}


		#region Reinitialize Methods


		/// <summary>
		/// This method is called to initialize an appearance structure that
		/// can be passed to DrawBackColor, the BorderingElement, etc.
		/// </summary>
		/// <param name="appearance">An uninitalized AppearanceData to be filled in.</param>
		/// <param name="requestedProps">
		/// Properties needed to be filled in - a performance optimization. 
		/// See constants in AppearancePropFlags.
		/// </param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Default the BorderColor to the value of the ConnectorColor
			// as this is used by the pre-row area element for the
			// grid structure connector element lines.
			// 
			appearance.BorderColor = this.Row.Layout.RowConnectorColorResolved;
			appearance.BorderColor3DBase =  appearance.BorderColor;
		}

		#endregion // Reinitialize Methods

		#region Row

		/// <summary>
		/// Returns the row associated with this element.
		/// </summary>
		public UltraGridRow Row
		{
			get
			{
				return (UltraGridRow)this.GetContext( typeof( UltraGridRow ) );
			}
		}

		#endregion // Row


		#region SelectableItem

		/// <summary>
		/// Overridden. Returns the selectable item that is associated with this element.
		/// </summary>
		public override ISelectableItem SelectableItem
		{
			get
			{
				return null;
			}
		}

		#endregion // SelectableItem


		#region Child Elements

		/// <summary>
		/// This method is called to calculate the size of child elements. The
		/// default implementation determines the rectangle of each child element
		/// based on the alignment and z-order properties of child elements, the
		/// rectangle within the border of the element and the preferred size of
		/// each child. Element should override this method if they allow any
		/// non-standard child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraGridRow row = this.Row;
			if ( !row.HasExpansionIndicator )
			{
				if ( null != childElementsCollection 
					&& childElementsCollection.Count > 0 )
					childElementsCollection.Clear();
					
				return;
			}
			
			ExpansionIndicatorUIElement expansionIndicator = null;
			
			if ( null != childElementsCollection 
				&& childElementsCollection.Count > 0 )
				expansionIndicator = (ExpansionIndicatorUIElement) 
					UIElement.ExtractExistingElement( childElementsCollection, typeof( ExpansionIndicatorUIElement ), false );

			if ( null == expansionIndicator )
			{
				expansionIndicator = new ExpansionIndicatorUIElement( this );
				this.ChildElements.Add( expansionIndicator );
			}

			UltraGridBand band = row.BandInternal;
			Rectangle rowRect = this.Rect;

			// The Expansion indicator is inset 4 pixels from the left and 
			// 1 pixel below the connector line offset point. The expansion
			// indicator is 9x9 pixels.
			//
			expansionIndicator.Rect = new Rectangle(
				rowRect.Left + band.RowConnectorLineOffset - 4,
				rowRect.Top + 1 + ( rowRect.Height - 9 ) / 2,
				9, 
				9 );
			
		}

		#endregion // Child Elements


		#region Drawing Methods

        /// <summary>
        /// Draws the back color of the element.
        /// </summary>
        /// <param name="drawParams">Parameters to use for draw operation.</param>
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

        /// <summary>
        /// Draws the background image of the element.
        /// </summary>
        /// <param name="drawParams">Parameters to use for draw operation.</param>
        protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}

        /// <summary>
        /// Draws the foreground elements.
        /// </summary>
        /// <param name="drawParams">Parameters to use for draw operation.</param>
        protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraGridRow row = this.Row;
			UltraGridRow parentRow = row.ParentRow;

			// If this is the last summary row and it is wrapped in a group-by row, conditionally skip the 
			// drawing below.
			if ( parentRow is UltraGridGroupByRow	&&
				 !row.HasExpansionIndicator			&&
				 ( 
					ShowExpansionIndicator.Never == row.BandInternal.ExpansionIndicatorResolved		|| 
					( !row.HasNextSibling( false, true, IncludeRowTypes.SpecialRows ) &&
					  !row.HasPrevSibling( false, true, IncludeRowTypes.SpecialRows ) )
				 ))
				return;

			Rectangle invalidRect = drawParams.InvalidRect;
			if ( !invalidRect.IntersectsWith( this.rectValue ) )
				return;
			
			// We only want to draw the connector portion in the area we managed.
			// THis will work uniformly and automatically with scrolling, etc.
			//
			Rectangle connectorLineRect = this.rectValue;

			int connectorYScrollOffset = ( 
				connectorLineRect.Top + connectorLineRect.Bottom + 1 ) / 2;

			// Determine the start position of the connector line.
			// Only draw if u have to and if u underhand have to.

			Infragistics.Win.UltraWinGrid.UltraGridBand band = row.BandInternal;
			Infragistics.Win.UltraWinGrid.UltraGridLayout layout = band.Layout;

			// Following conditions are true even for ViewStyleDerivedFromMultiBandDisplay.
			// We just want to draw the horizontal line only if in multi band display.
			// For ViewStyle, we want to draw for one-level too, so we always pretend 
			// that we are multi-band display by setting the isMultiBandDisplay to true.
			//
			bool isMultiBandDisplay = layout.ViewStyleImpl.IsMultiBandDisplay;

			// If in none-multi-band display and ExpansionIndicator is turned on, we
			// should still draw the horizontal line.
			if ( ! isMultiBandDisplay
				&& ShowExpansionIndicator.Always == band.ExpansionIndicatorResolved )
				isMultiBandDisplay = true;
			
			if ( ! ( layout.Grid is UltraGrid ) )
				isMultiBandDisplay = false;

			if ( isMultiBandDisplay && null == band.ParentBand 
				&& !band.HasChildBands( ) )
			{
				if ( ShowExpansionIndicator.Never == band.ExpansionIndicatorResolved || 
					ShowExpansionIndicator.Default == band.ExpansionIndicatorResolved )
					isMultiBandDisplay = false;
			}

			if ( !isMultiBandDisplay )
				return;

			// If first row then start the horizontal line from the 
			// connector line offset otherwise start from the beginning.
			
			int start;
			// If not the last row and not the first row. Let us say 
			// for example - when viewstyleFilterOperands, the filter operand
			// cell should not get anything in the row column.
			if ( null != parentRow )
			{
				// If there is no previous sibling row either in this band or
				// in the previous-sibling-band, then this is the first row. In
				// that case start the horizontal line a little right of
				// the offset so we don't overlap the parent row's ExpansionIndicator.
				//
				if ( layout.ViewStyleImpl.HasMultiRowTiers
					&& !row.HasPrevSibling( false, true, IncludeRowTypes.SpecialRows ) &&
					!row.HasSiblingInPrevSiblingBand( true ) )
					start = connectorLineRect.Left;
				else
					start = connectorLineRect.Left + band.RowConnectorLineOffset + 1;
			}
			else if ( row.HasNextSibling( false, true, IncludeRowTypes.SpecialRows ) 
				|| row.HasPrevSibling( false, true, IncludeRowTypes.SpecialRows )
				|| row.HasSiblingInNextSiblingBand( true )
				|| row.HasSiblingInPrevSiblingBand( true )
				|| row.HasChild( true, Infragistics.Win.UltraWinGrid.IncludeRowTypes.SpecialRows ) )
			{
				start = connectorLineRect.Left + band.RowConnectorLineOffset + 1;
			}
			else
				return;

			// We are not drawing any connecting lines, so just return from the method here.
			if ( row.ParentCollection.IsGroupByRows )
				return;


			// If the row is not expandable then the connector line starts from the offset.
			if ( row.HasExpansionIndicator 
				// In other band view styles, however, also start from the offset even if the row
				// has an expansion indicator.
				// 
				&& ViewStyleBand.Vertical == layout.ViewStyleBand )
				// Start at 4 pixels which is when the expansion indicator starts.
				connectorLineRect.X = start + 4;
			else
				connectorLineRect.X = start;

			// Make a note that there is always one pixel clear space on
			// the right of a connector line. That is the only thing that
			// distinguishes different rows.

			int connectorWidth = 1 + this.Rect.Right - connectorLineRect.Left;
			
			connectorLineRect.Width = connectorWidth;

			connectorLineRect.Y = connectorYScrollOffset;
			connectorLineRect.Height = 1;

			System.Windows.Forms.Border3DSide sides = System.Windows.Forms.Border3DSide.Top;

			UIElementBorderStyle stockBorderStyle = layout.RowConnectorBorderStyle;

			switch ( stockBorderStyle )
			{
				case UIElementBorderStyle.Dotted:
				case UIElementBorderStyle.Dashed:

					int penOrigin = Math.Abs( 
						((ColScrollRegion)base.Parent.GetContext( typeof( ColScrollRegion ) )).PenOrigin );

					connectorLineRect.X += penOrigin;
					connectorLineRect.Width -= penOrigin;

					break;
				case UIElementBorderStyle.Solid:
				case UIElementBorderStyle.Inset:
				case UIElementBorderStyle.Raised:

					break;
				case UIElementBorderStyle.InsetSoft:

					connectorLineRect.Height++;
					sides |= System.Windows.Forms.Border3DSide.Bottom;
					break;
				case UIElementBorderStyle.RaisedSoft:
					connectorLineRect.Y--;
					connectorLineRect.Height++;
					sides |= System.Windows.Forms.Border3DSide.Bottom;
					break;
			}

			drawParams.DrawBorders( 
				stockBorderStyle, 
				sides,
				drawParams.AppearanceData.BorderColor,
				connectorLineRect,
				drawParams.InvalidRect				
			);
		}

		#endregion // Drawing Methods

		#region BorderStyle & BorderSides

		/// <summary>
		/// This method is overridden to return the border style for this element.
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Overridden. Returns the border sides.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				return 0;
			}
		}

		#endregion // BorderStyle & BorderSides
	}

}
