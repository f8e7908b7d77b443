using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using EmbeddableMouseDownEventArgs = Infragistics.Win.EmbeddableMouseDownEventArgs;
using EmbeddableMouseEventArgs = Infragistics.Win.EmbeddableMouseEventArgs;
using UIElement = Infragistics.Win.UIElement;
using EmbeddableUIElementBase = Infragistics.Win.EmbeddableUIElementBase;
using IToolTipItem = Infragistics.Win.IToolTipItem;
using UIElementsCollection = Infragistics.Win.UIElementsCollection;
using AppearanceData = Infragistics.Win.AppearanceData;
using AppearancePropFlags = Infragistics.Win.AppearancePropFlags;
using UIElementBorderStyle = Infragistics.Win.UIElementBorderStyle;
using DefaultableBoolean = Infragistics.Win.DefaultableBoolean;
using UIElementInputType = Infragistics.Win.UIElementInputType;
using UIElementDrawParams = Infragistics.Win.UIElementDrawParams;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Represents a merged cell in the grid that spans the cells of several rows.
	/// </summary>
	public partial class MergedCellUIElement : AdjustableUIElement
	{
		// List of RowUIElements (cached) that this merged cell spans (it has at least one cell element from every one of these row elements)
		private List<RowUIElement> rowElements;

		// List of CellUIElements (cached) that this merged cell consists of. Every one of these cell elements will have 'this' set as it's merged cell element.
		private List<CellUIElement> cellElements;

		private Rectangle clipSelfRect = Rectangle.Empty;

		// Cached info
		private CellUIElement activeCellElem;
		private RowCellAreaUIElement activeRowElem;
		private bool isActiveCellElemInEditMode;
		private int selectedCellsCount;
		private int elemTop;
		private int elemHeight;
		private UIElementBorderStyle borderStyle;
        private System.Windows.Forms.Border3DSide borderSides = Border3DSide.All;

		private AppearanceData cachedAppData = new AppearanceData();

		// Version of the column's cell child elements cache that the child elements were last positioned for.
		// 
		private int verifiedCellChildElementsCacheVersion = -1;

		internal MergedCellUIElement( UIElement parent) : base( parent, false, false )
		{}

		/// <summary>
		/// Constructor that takes the parent element and row and column. Throws an exception if the cell
		/// designated by the row and column is not merged with any other cell.
		/// </summary>
		/// <param name="parent">The parent UI element.</param>
		/// <param name="row">Specifies the starting row of the merged cell.</param>
		/// <param name="column">Specifies the column in the row.</param>
		public MergedCellUIElement( UIElement parent, UltraGridRow row, UltraGridColumn column ) : base( parent, true, true )
		{
			MergedCell mergedCell = column.GetMergedCell( row );
			if ( mergedCell == null )
				throw new InvalidOperationException( "Cell designated by the specified row and column is not merged with any other cell." );

			this.Initialize( mergedCell, 0, 0 );
		}

		/// <summary>
		/// The row that contains this merged cell.
		/// </summary>
		public UltraGridRow Row
		{
			get
			{ 
				return this.MergedCell.StartRow;
			}
		}

		/// <summary>
		/// The column that contains this merged cell.
		/// </summary>
		public UltraGridColumn Column
		{
			get
			{ 
				return this.MergedCell.Column;
			}
		}

		/// <summary>
		/// The cell of the starting row of this merged cell.
		/// </summary>
		public UltraGridCell Cell
		{
			get
			{
				if ( null == this.Row || null == this.Column )
					return null;

				return this.Row.Cells[ this.Column ];
			}
		}

		internal MergedCell MergedCell 
		{
			get
			{
                return (MergedCell)this.PrimaryContext;
			}
		}

		internal List<RowUIElement> RowElements
		{
			get
			{
                if (this.rowElements == null)
                    this.rowElements = new List<RowUIElement>();
				return this.rowElements;
			}
		}

		internal List<CellUIElement> CellElements
		{
			get
			{
                if (this.cellElements == null)
                    this.cellElements = new List<CellUIElement>();
				return this.cellElements;
			}
		}

		internal void Initialize( MergedCell mergedCell, int top, int height )
		{
			if ( null == mergedCell )
				throw new ArgumentNullException( "mergedCell" );

			this.elemTop = top;
			this.elemHeight = height;

			if ( this.childElementsCollectionDirty || this.PrimaryContext != (object)mergedCell )
				this.verifiedCellChildElementsCacheVersion--;

			this.childElementsCollectionDirty = true;

            this.PrimaryContext = mergedCell;

			this.ResetCachedInfo( );
		}

		private void ResetCellElemsList( )
		{
			this.activeCellElem = null;
			this.activeRowElem = null;
			this.selectedCellsCount = 0;
			this.isActiveCellElemInEditMode = false;

			if ( null != this.cellElements )
			{
				for ( int i = 0, count = this.cellElements.Count; i < count; i++ )
				{
					CellUIElement cell = this.cellElements[i];

					// Reset the merged cell element of the cell if it's still this element.
					// 
					if ( this == cell.MergedCellElement )
						cell.SetMergedCellElement( null );
				}

				// Clear the cell list
				// 
				this.cellElements.Clear( );
			}
		}

		private void InitCellElemsList( )
		{
			this.ResetCellElemsList( );
			MergedCell mergedCell = this.MergedCell;
			UltraGridColumn column = mergedCell.Column;
			UltraGridLayout layout = column.Band.Layout;
			UltraGridCell activeCell = layout.ActiveCellInternal;
			UltraGridRow activeRow = layout.ActiveRowInternal;
			
			int firstSpannedCellIndex = mergedCell.ParentCollection.likelyCellElementIndex;

			for ( int i = 0, count = this.RowElements.Count; i < count; i++ )
			{
				// Get the row cell area element
				RowCellAreaUIElement rowCellAreaElem = 
					(RowCellAreaUIElement)this.RowElements[i].GetDescendant( typeof( RowCellAreaUIElement ) );

				if ( null != rowCellAreaElem )
				{
					CellUIElement cellElement1 = null;
					UIElementsCollection rowCellAreaChildElements = rowCellAreaElem.ChildElements;

					// First try to get the cell element at the likely index. If the cell element at that index
					// does not have the right column we'll call GetDescendant to find it.
					if ( firstSpannedCellIndex >= 0 && firstSpannedCellIndex < rowCellAreaChildElements.Count )
					{
						CellUIElement temp = rowCellAreaChildElements[ firstSpannedCellIndex ] as CellUIElement;

						if ( temp != null && column == temp.Column )
							cellElement1 = temp;
					}

					if ( cellElement1 == null )
					{
						cellElement1 = (CellUIElement)
							rowCellAreaElem.GetDescendant( typeof( CellUIElement ), column );
					}

					if ( cellElement1 != null )
					{
						// Remember the index of the cached cell element.
						firstSpannedCellIndex = rowCellAreaChildElements.IndexOf( cellElement1 );

						// Set 'this' as the merged cell element of the cell element
						//
						cellElement1.SetMergedCellElement( this );
						this.CellElements.Add( cellElement1 ); 

						// Get the grid row 
						UltraGridRow row = rowCellAreaElem.Row;
						if ( row != null )
						{
							// Get the cell
							UltraGridCell rowCell = row.GetCellIfAllocated( column );
							
							if ( row == activeRow )
								this.activeRowElem = rowCellAreaElem;

							if ( rowCell != null && rowCell == activeCell )
							{
								this.activeCellElem = cellElement1;

								// Eventhough active cell, if it's cell element's not in the
								// view port, it won't be visible so treat as non-active.
								// 
								this.isActiveCellElemInEditMode = rowCell.IsInEditMode
									&& LayoutUtility.IsElementInActiveScrollRegion( this.activeCellElem );

								// If the active cell is getting drawn manually, then clear the merged cell
								// reference from it so that it doesn't get drawn by itself explicitly later.
								// 
								if ( this.IsActiveCellElemDrawn( ) )
									cellElement1.SetMergedCellElement( null );
							}

							// Keep track of how many of the cells are selected			
							if ( row.Selected || rowCell != null && rowCell.Selected )
								this.selectedCellsCount++;
						}
					}                    
				}
			}

			mergedCell.ParentCollection.likelyCellElementIndex = firstSpannedCellIndex;

			// Resolve all the appearance properties of the merged cell.
			//
			AppearancePropFlags requestedProps = AppearancePropFlags.AllRenderAndCursor;

			this.cachedAppData = new AppearanceData();

			mergedCell.ResolveAppearance(ref this.cachedAppData, ref requestedProps, 
				this.selectedCellsCount == this.CellElements.Count ? CellState.Selected : CellState.None );
		}

		private void ResetCachedInfo( )
		{
			if ( null != this.rowElements )
				this.rowElements.Clear( );

			this.ResetCellElemsList( );
		}

		internal void OnEmbeddableElementMouseDown( object sender, EmbeddableMouseDownEventArgs e )
		{
			Point point = new Point( e.MouseArgs.X, e.MouseArgs.Y );

			// See if mouse down is happening over a check editor element associated with the
			// cell and if so enter the edit mode since we don't want single click to just
			// toggle the check state like we do when clicked anywhere else in the row.
			//
			if ( this.ShouldMannuallyEnterEditMode( point ) )
			{
				// First get the cell element from the point.
				//
				CellUIElement elem = this.GetCellElemFromPoint( point );
				EmbeddableUIElementBase embeddableElem = null != elem ? 
					elem.FindEmbeddableUIElement( false ) : null;
            
				if ( null != embeddableElem && null != embeddableElem.Editor )
					embeddableElem.Editor.EnterEditMode( embeddableElem );
			}
		}

		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			AppearanceData.Merge( ref appData, ref this.cachedAppData, ref requestedProps );
		}

		private static void ExcludeHorizBorders( ref Rectangle mergedCellClipRect, RowUIElementBase firstRowElem, RowUIElementBase lastRowElem )
		{
			if ( null != firstRowElem )
			{
				int mergedCellTop = mergedCellClipRect.Y;
				Rectangle firstRowRect = firstRowElem.Rect;

				// If the merged cell element clipped rect's top is the same as the first
				// row element's rect's top, then remove the top most lines so that we
				// don't draw over the row's top borders.
				//
				if ( mergedCellTop == firstRowRect.Y )
				{
					mergedCellClipRect.Y++;
					mergedCellClipRect.Height--;
				}
			}

			if ( null != lastRowElem )
			{
				int mergedCellBottom = mergedCellClipRect.Bottom;
				Rectangle lastRowRect = lastRowElem.Rect;

				// If the bottom of the merged cell is same as the bottom of the last
				// row element's rect, then remove the bottom most line so that we
				// don't draw over the row's bottom border line.
				//
				if ( mergedCellBottom == lastRowRect.Bottom )
					mergedCellClipRect.Height--;
			}
		}

		private static Rectangle GetRowClipRect( RowUIElementBase rowElem )
		{
			Rectangle rowClipRect = rowElem.ClipSelfRect;
			if ( rowClipRect.IsEmpty )
				rowClipRect = rowElem.Rect;
			return rowClipRect;
		}

		private bool PositionSelf( )
		{
			UltraGridColumn column = this.Column;
			UltraGridBand band = column.Band;
			RowUIElementBase firstRowElem = null;
			RowUIElementBase lastRowElem = null;
			CellUIElement activeCellElem = null;

			// Initialize the ActiveRow, ActiveCell, and selectedCellsCount values
			//
			this.InitCellElemsList( );

			if ( this.RowElements.Count > 0 )
			{
				firstRowElem = this.rowElements[0];
				lastRowElem = this.rowElements[ this.rowElements.Count - 1 ];
			}

			if ( this.CellElements.Count > 0 )
				activeCellElem = this.cellElements[0];

			if ( null != activeCellElem && null != firstRowElem && null != lastRowElem )
			{
				this.borderStyle = activeCellElem.BorderStyle;

				Rectangle rect = activeCellElem.Rect;
				rect.Y = this.elemTop;
				rect.Height = this.elemHeight;
				Rectangle currRect = this.Rect;

				// If the size and the cell child elements cache haven't changed, simply offset the
				// element and its children. Otherwise set the rect so the children get re-positioned.
				//
				if ( currRect.Size == rect.Size && this.verifiedCellChildElementsCacheVersion == column.CellChildElementsCacheVersion
					&& MergedCellContentArea.VisibleRect != column.MergedCellContentAreaResolved
					)
				{
					int deltaX = rect.X - currRect.X;
					int deltaY = rect.Y - currRect.Y;

					this.Offset(deltaX, deltaY, true);
					this.childElementsCollectionDirty = false;
				}
				else
				{
					this.verifiedCellChildElementsCacheVersion = column.CellChildElementsCacheVersion;
					this.Rect = rect;
				}


				Rectangle mergedCellClipRect = rect;

				// Make sure that the the merged cell element's top doesn't go over the first row
				// element's top. This is in case the first cell element is cut off by the top
				// of the cell area scroll region.
				//
				Rectangle firstRowRect = GetRowClipRect(firstRowElem);
				int newTop = Math.Max( mergedCellClipRect.Y, firstRowRect.Y );
				mergedCellClipRect.Height += mergedCellClipRect.Y - newTop;
				mergedCellClipRect.Y = newTop;

				// Make sure that merged cell element's bottom is not past the last row's
				// bottom in case the last row's cell element is partially cut off by
				// the bottom of cell area scroll region.
				//
				Rectangle lastRowRect = GetRowClipRect(lastRowElem);
				mergedCellClipRect.Height = Math.Min( mergedCellClipRect.Height, lastRowRect.Bottom - mergedCellClipRect.Y );
				
				Rectangle activeCellClipRect = activeCellElem.ClipSelfRect;
				if ( !activeCellClipRect.IsEmpty )
				{
					mergedCellClipRect.X = activeCellClipRect.X;
					mergedCellClipRect.Width = activeCellClipRect.Width;
				}

				// If the row cell area uses fixed headers, don't let the merged cell extend to the
				// left of the area inside its borders.
				// 
				Infragistics.Win.UltraWinGrid.RowCellAreaUIElementBase rowCellAreaElement = activeCellElem.RowCellAreaElement;
				if ( rowCellAreaElement.usingFixedHeaders )
				{
					Rectangle rowCellAreaRectExBorders = rowCellAreaElement.RectInsideBorders;
					int offset = rowCellAreaRectExBorders.X - mergedCellClipRect.X;
					if ( offset > 0 )
					{
						mergedCellClipRect.X += offset;
						mergedCellClipRect.Width -= offset;
					}
				}

				// Determine whether the grid borders can be merged with the merged cell adjacent
				// borders. If they can be merged, then don't include them.
				// 
                this.borderSides = Border3DSide.All;
				
				// Parent is row cell area element.
				// 
				RowCellAreaUIElementBase parentCellArea = activeCellElem.RowCellAreaElement;
				if ( null != parentCellArea )
				{
					bool isRowLayout = band.UseRowLayoutResolved;
					if ( band.Layout.CanMergeAdjacentBorders( parentCellArea.BorderStyle, this.borderStyle ) )
					{
						if ( !isRowLayout )
						{
							Rectangle cellAreaRect = parentCellArea.Rect;

							if ( rect.X == cellAreaRect.X + 1 )
								this.borderSides &= ~Border3DSide.Left;

							if ( mergedCellClipRect.Right + 1 == cellAreaRect.Right )
								this.borderSides &= ~Border3DSide.Right;

							// If borders can be merged, remove the horizontal border lines from being drawn
							// so we don't get two lines at the same place.
							//
							ExcludeHorizBorders( ref mergedCellClipRect, firstRowElem, lastRowElem );							
						}
						else
						{
							// If the top border overlaps with the headers, exclude it.
							//
							if ( firstRowElem.topBorderOverlappedWithHeaders )
								ExcludeHorizBorders( ref mergedCellClipRect, firstRowElem, null );
						}
					}
                    else if (!isRowLayout && parentCellArea.mergeableCellBordersBetweenRows)
                    {
                        // Hide the top border since cell borders between the rows are merged.
                        //
                        this.borderSides &= ~Border3DSide.Top;
                    }
					// If the cells have no borders but the cell area does, exclude the top and bottom
					// horizontal borders.
					//
					else if ( UIElementBorderStyle.None == this.borderStyle &&
						UIElementBorderStyle.None != parentCellArea.BorderStyle )
						ExcludeHorizBorders( ref mergedCellClipRect, firstRowElem, lastRowElem );
				}

				// Now set the clip self rect after excluding the horizontal and vertical borders if
				// they could potentially be merged.
				//
				this.clipSelfRect = rect == mergedCellClipRect ? Rectangle.Empty : mergedCellClipRect;

				return true;		
			}
			else			
			{
				if (!this.Disposed)
					this.Dispose( );

				return false;
			}
		}

		private static Rectangle GetCellRectHelper( CellUIElement cellElem, bool includeEntireRowHeight )
		{
			Rectangle cellRect = cellElem.Rect;
			Rectangle rowRect = cellElem.RowCellAreaElement.Rect;

			Border3DSide cellBorders = cellElem.BorderSides;

			if ( ! includeEntireRowHeight )
			{
				// If the border lines are merged, the clip self rect for the cell element is
				// excluded at the top and bottom. So to include it back for the selected and
				// active cell regions, conditionally include the cell rect's top and bottom.
				//
				if ( ( Border3DSide.Top & cellBorders ) == 0 && cellRect.Y - 1 == rowRect.Y )
				{
					cellRect.Y--;
					cellRect.Height++;
				}

				if ( ( Border3DSide.Bottom & cellBorders ) == 0 && cellRect.Bottom + 1 == rowRect.Bottom )
					cellRect.Height++;
			}
			else
			{
				// Use the entire height of the row.
				//
				cellRect.Y = rowRect.Y;
				cellRect.Height = rowRect.Height;
			}

			return cellRect;
		}

		/// <summary>
		/// Creates and returns a Region for the merged cell drawing. It makes sure that 
		/// the drawable area doesn't overlap with the drawable area of the active cell elem.
		/// </summary>
		/// <param name="forceCreation">If true, then a Region is always created.</param>
		/// <returns>A region corresponding to the drawable bounds of the element or null.</returns>
		private Region CreateRegion( bool forceCreation )
		{
			Region mergedCellRegion = this.clipSelfRect.IsEmpty ? base.Region : new Region( this.clipSelfRect );

			if ( this.IsActiveCellElemDrawn( ) )
			{
				if ( null == mergedCellRegion )
					mergedCellRegion = new Region( this.ClipRect );

				Rectangle activeCellRect = GetCellRectHelper( this.activeCellElem, false );
				mergedCellRegion.Exclude( activeCellRect );
			}
			else if ( null == mergedCellRegion && forceCreation )
				mergedCellRegion = new Region( this.ClipRect );

			return mergedCellRegion;
		}

		/// <summary>
		/// Returns true if the active cell element is supposed to be drawn manually because
		/// it can't be drawn by itself like in the case of edit mode or when the cell
		/// displays buttons.
		/// </summary>
		/// <returns></returns>
		private bool IsActiveCellElemDrawn( )
		{
			return null != this.activeCellElem && ( this.isActiveCellElemInEditMode	|| IsCellStyleButton( this.activeCellElem ) );
		}

		/// <summary>
		/// Used to determine if the cell has a button displayed explicitly. Checks the
		/// child elements of the cellElem.
		/// </summary>
		/// <param name="cellElem"></param>
		/// <returns>True if the cell has any buttons displayed explicitly. False, otherwise.</returns>
		private static bool IsCellStyleButton( CellUIElementBase cellElem )
		{
			if ( null != cellElem ) 
			{
				CellButtonUIElement buttonElem = 
					(CellButtonUIElement)GridUtils.GetChild( cellElem, typeof( CellButtonUIElement ) );
				
				if ( null != buttonElem )
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns the dimensions in which the focus rectangle should be drawn. It returns empty Rectangle if
		/// there is no focus rectangle.
		/// </summary>
		/// <returns></returns>
		private Rectangle GetFocusRectHelper( )
		{
			UIElement uiElement = null;

			if ( null != this.activeCellElem )
			{
				// If the active cell is in edit mode then exclude the focus drawing on
				// the cell element.
				// 
				uiElement = this.isActiveCellElemInEditMode ? 
					null : this.activeCellElem;
			}
			else if ( null != this.activeRowElem )
			{
				// If there is an active cell then exclude the focus drawing on the cell area.
				// 
				UltraGridBand band = null != this.MergedCell ? this.MergedCell.Band : null;
				if ( null != band && null != band.Layout )
					uiElement = null != band.Layout.ActiveCell ? null : this.activeRowElem;
			}

			if ( null != uiElement && LayoutUtility.IsElementInActiveScrollRegion( this ) )
				return uiElement.RectInsideBorders;

			return Rectangle.Empty;
		}

		private CellUIElement GetCellElemFromPoint( Point point )
		{
			if ( null != this.cellElements )
			{
				for ( int i = 0; i < this.cellElements.Count; i++ )
				{
					CellUIElement cellElem = this.cellElements[i];

					if ( null != cellElem && cellElem.Rect.Contains( point ) )
						return cellElem;
				}
			}

			return null;
		}

		private bool ShouldMannuallyEnterEditMode( Point point )
		{
			CellUIElement cellElem = this.GetCellElemFromPoint( point );
			EmbeddableUIElementBase embeddableElem = null != cellElem ? 
				cellElem.FindEmbeddableUIElement( false ) : null;

			// Only a check editor that's not in edit mode, not read-only and enabled
			// needs to be put in edit mode manually.
			//
			return null != embeddableElem
				&& embeddableElem.Editor is CheckEditor
				&& null != embeddableElem.Owner
				&& ! embeddableElem.IsInEditMode
				&& ! embeddableElem.Owner.IsReadOnly( embeddableElem.OwnerContext )
				&& embeddableElem.Owner.IsEnabled( embeddableElem.OwnerContext );
		}

		#region Properties

		/// <summary>
		/// Returns the border style of the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.Column.Band.BorderStyleCellResolved; }
		}

		/// <summary>
		/// Sides over which borders should be drawn.
		/// </summary>
        public override System.Windows.Forms.Border3DSide BorderSides
		{
			get { return this.borderSides; }
		}

		/// <summary>
		/// Determines whether a UIElement's content and descendants should be clipped against its boundaries.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				// If the clipSelf rect is empty and the active cell element is drawn, we will always
				// just draw a region that has active cell element excluded so return true for clip self.
				//
				return ! this.clipSelfRect.IsEmpty || this.IsActiveCellElemDrawn( );
			}
		}

		/// <summary>
		/// Clients may only read Region to get the region occupied by this object.
		/// </summary>
		public override Region Region
		{
			get 
			{
				return this.CreateRegion( true );
			}
		}

		/// <summary>
		/// Returns a Region representing the UIElement's drawable region.
		/// </summary>
		public override Region ThemedElementRegion
		{ 
			get { return this.CreateRegion( false ); }
		}

		/// <summary>
		/// True when the focus rect should be drawn.
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get 
			{
				Rectangle focusRect = this.GetFocusRectHelper( );
				return ! focusRect.IsEmpty;
			}
		}

		/// <summary>
		/// Used to determine how to resolve theming information from the IUIElementTheme objects.
		/// </summary>
		public override AppStyling.UIRole UIRole
		{
			get { return StyleUtils.GetRole( this.MergedCell.Band, StyleUtils.Role.Cell ); }
		}


		#endregion Properties

		#region InitializeElement

		/// <summary>
		/// Initializes appData structure to contain the information that this element will draw.
		/// </summary>
		/// <param name="appData">The resolved structure to initialize.</param>
		/// <param name="requestedProps">The properties requested to be resolved.</param>
		protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			this.ResolveAppearance( ref appData, ref requestedProps );
		}
		#endregion //InitializeElement
		
		#region GetDescendant
		
		/// <summary>
		/// Returns the descendant of the specified 'type'.
		/// </summary>
		/// <param name="type">Type of the descendant being requested.</param>
		/// <param name="contexts">The contexts to qualify against.</param>
		/// <returns>The descendant element.</returns>
		public override UIElement GetDescendant( System.Type type, object[] contexts )
		{
			// We need to check to see if the passed in contexts are within the merged cell element.
			//
			if ( null != contexts && UIElement.IsContextOfType( this, type ) )
			{
				bool contextsAreInMergedCell = true;

				// If all the passed in contexts are within this merged cell return true
				//
				for ( int i = 0; contextsAreInMergedCell && i < contexts.Length; i++ )
				{
					UltraGridRow row = null;
					if ( contexts[i] is UltraGridRow )
						row = (UltraGridRow)contexts[i];
					else if ( contexts[i] is UltraGridCell )
						row = ((UltraGridCell)contexts[i]).Row;

					contextsAreInMergedCell = null != row && this.Column.AreCellsMerged( this.Row, row );
				}

				// If all the contexts are within this merged cell, then return this element.
				//
				if ( contextsAreInMergedCell )
					return this;
			}

			return base.GetDescendant(type, contexts);
		}

		/// <summary>
		/// Returns the context (such as a ColumnHeader or a Column object) from the UIElement.
		/// </summary>
		/// <param name="type">The type specifies the type of context being requested by the caller.</param>
		/// <param name="checkParentElementContexts">Specifies whether to propagate to this request to the parent elements in the heirarchy.</param>
		/// <returns>Returns a context of the specified type if one exists in the UIElement.</returns>
		/// <remarks>
		/// <para class="body">Returns the Cell and Row of the merged cell for cell and row contexts.</para>
		/// </remarks>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( typeof( UltraGridCell ) == type ) 
				return this.Cell;
			
			if ( typeof( UltraGridRow ) == type ) 
				return this.Row;
			
			return base.GetContext( type, checkParentElementContexts );
		}

		#endregion GetDescendant
		
		#region WantsInputNotification

		/// <summary>
		/// Called when the UIElement receives input notification. Returns true when the element wants to be notified of an event.
		/// </summary>
		/// <param name="inputType">The input action being performed.</param>
		/// <param name="point">The point (control based) being considered.</param>
		/// <returns>True if the UIElement is interested in having notifications passed of the event.</returns>
		protected override bool WantsInputNotification( UIElementInputType inputType, Point point )
		{
			// If the cell is already in edit mode, then don't send any input notification
			// to the merged cell element.
			//
			CellUIElement cellElem = this.GetCellElemFromPoint( point );

			if ( null != cellElem && cellElem.IsInEditMode )
				return false;

			if ( this.ShouldMannuallyEnterEditMode( point ) )
				return true;

			// Allow the formatted link label to process the mouse events
			//
			EmbeddableUIElementBase embeddableElem = CellUIElement.FindEmbeddableUIElement( this.childElementsCollection, false );
			if ( embeddableElem is Infragistics.Win.FormattedLinkLabel.FormattedLinkEmbeddableUIElement )
			{
				Win.FormattedLinkLabel.FormattedTextUIElement formattedTextElem = 
					(Win.FormattedLinkLabel.FormattedTextUIElement)embeddableElem.GetDescendant(
					typeof( Win.FormattedLinkLabel.FormattedTextUIElement ) );

				if ( null != formattedTextElem && formattedTextElem.HasMouseActionAt( point ) )
					return true;
			}

			return UIElementInputType.MouseDown != inputType 
				&& UIElementInputType.MouseUp != inputType 
				&& UIElementInputType.MouseMove != inputType;
		}
		#endregion WantsInputNotification

		#region Contains
		
		/// <summary>
		/// Returns true if a point is within the bound of this UIElement (with or without regard to the element's clipping region).
		/// </summary>
		/// <param name="point">A point in client coordinate system.</param>
		/// <param name="ignoreClipping">Specifies whether to consider the ClipRect property (false) or not (true) when determining if the point is contained in the element.</param>
		/// <returns>Returns true if the point is contained in the element.</returns>
		public override bool Contains( Point point, bool ignoreClipping )
		{
			if ( ! this.clipSelfRect.IsEmpty )
				return this.clipSelfRect.Contains( point );

			return base.Contains( point, ignoreClipping );
		}
		#endregion Contains
		
		#region Draw Methods

		/// <summary>
		/// Draws the back color of merged cell element. 
		/// </summary>
		/// <param name="drawParams">Contains information on how the UltraWinGrid is to be drawn.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// We are drawing the merged cell child elements ourselves. We don't need to draw the merged
			// cell element back color.
			//
        }


		/// <summary>
		/// Draws the child elements of this merged cell element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawChildElements(ref UIElementDrawParams drawParams)
		{
			// Use CalculateSpecialRegions which populates the active, hot-tracked cell elements
			// and the selected cell elements region.
			// 
			Region selectedRegion = null;
			CellUIElement activeCellElem = null;
			CellUIElement hotTrackedCellElem = null;

			if ( null != this.MergedCell )
				this.CalculateSpecialRegions( out selectedRegion, out activeCellElem, out hotTrackedCellElem );

			if ( null == selectedRegion && null == activeCellElem && null == hotTrackedCellElem )
			{
				// Let the base class draw the child elements.
				//
				base.DrawChildElements( ref drawParams );
			}
			else
			{
				// Save off the graphics clip region and restore it after we are done with
				// our drawing.
				//
				Region origClipRegion = drawParams.Graphics.Clip;

				// Save off the appearance data.
				//
				AppearanceData origAppData = this.cachedAppData;

				Region activeCellRegion = null;
				Region hotTrackedCellRegion = null;

				try
				{
					// Also calculate the regions of the active cell element and the hot-tracked cell element.
					// 
					activeCellRegion = null != activeCellElem ? new Region( GetCellRectHelper( activeCellElem, 
						activeCellElem != this.activeCellElem ) ) : null;
					hotTrackedCellRegion = null != hotTrackedCellElem ? new Region( GetCellRectHelper( hotTrackedCellElem, 
						! hotTrackedCellElem.isMouseOverCell ) ) : null;

					// Exclude the selected regions and the active, hot-tracked cell element regions
					// when drawing the entire merged cell.
					//
					if ( null != selectedRegion )
						drawParams.Graphics.ExcludeClip( selectedRegion );

					if ( null != activeCellRegion )
						drawParams.Graphics.ExcludeClip( activeCellRegion );

					if ( null != hotTrackedCellRegion )
						drawParams.Graphics.ExcludeClip( hotTrackedCellRegion );

					// Let the base class draw the child elements.
					//
					base.DrawChildElements( ref drawParams );

					// Now draw the selected/active/hot-tracked regions with their own appearances.
					//
					for ( int i = 0; i <= 2; i++ )
					{
						bool isSelectedRegion = 0 == i;
						bool isActiveCellElem = 1 == i;
						bool isHotTrackedCellElem = 2 == i;

						// Determine the corresponding region. 
						//
						Region region = null;
						if ( isActiveCellElem )
							region = selectedRegion;
						else if ( isHotTrackedCellElem )
							region = activeCellRegion;
						else if ( isSelectedRegion )
							region = hotTrackedCellRegion;

						if ( null != region )
						{
							AppearanceData appData = new AppearanceData( );
							AppearancePropFlags requestedProps = AppearancePropFlags.FontData | AppearancePropFlags.ForeColor 
								| AppearancePropFlags.ForeColorDisabled | AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 
								| AppearancePropFlags.BackColorDisabled | AppearancePropFlags.BackColorDisabled2
								| AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackHatchStyle;

							CellState state = CellState.None;
							UltraGridRow row = null;
							if ( isActiveCellElem )
							{
								state |= CellState.Selected;
							}
							else if ( isHotTrackedCellElem )
							{
								state |= CellState.ActiveRow;
								if ( null != this.activeCellElem )
									state |= CellState.ActiveCell;

								row = null != activeCellElem ? activeCellElem.Row : null;
							}
							else if ( isSelectedRegion )
							{
								state |= CellState.HotTrackedRow;
								if ( hotTrackedCellElem.isMouseOverCell )
									state |= CellState.HotTrackedCell;

								row = null != hotTrackedCellElem ? hotTrackedCellElem.Row : null;
							}

							if ( null != row )
							{
								UltraGridCell cell = row.GetCellIfAllocated( this.MergedCell.Column );
								if ( row.Selected || null != cell && cell.Selected )
									state |= CellState.Selected;

								row.ResolveMergedCellAppearance(this.MergedCell.Column, ref appData, ref requestedProps, state );
							}
							else
							{
								this.MergedCell.ResolveAppearance( ref appData, ref requestedProps, state );
							}

							requestedProps = ~requestedProps 
							   & ( AppearancePropFlags.FontData | AppearancePropFlags.ForeColor | AppearancePropFlags.ForeColorDisabled 
								   | AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle 
								   | AppearancePropFlags.BackHatchStyle 
								   | AppearancePropFlags.BackColorDisabled  | AppearancePropFlags.BackColorDisabled2 );

							AppearanceData.Merge( ref appData, ref drawParams.AppearanceData, ref requestedProps );
							// Set the appearance data in the draw params as well as the cached appearance.
							//
							drawParams.AppearanceData = appData;
							this.cachedAppData = appData;

							// Intersect the region with the orig clip region or with the element's region.
							//
							if ( null != origClipRegion )
								region.Intersect( origClipRegion );
							else
							{
								using (Region clipRegion = this.CreateRegion(true))
									if (null != clipRegion)
										region.Intersect(clipRegion);
							}
								

							// Set the clip.
							//
							drawParams.Graphics.Clip = region;

							// Redraw the child elements clipped to the selection/active cell regions.
							//
							base.DrawChildElements( ref drawParams );
						}
					}
				}
				finally
				{
					this.cachedAppData = origAppData;

					// Restore the graphics clip.
					//
					drawParams.Graphics.Clip = origClipRegion;
					if ( null != origClipRegion )
						origClipRegion.Dispose( );
					
					// Dispose of the regions.
					//
					if ( null != selectedRegion )
						selectedRegion.Dispose( );

					if ( null != activeCellRegion )
						activeCellRegion.Dispose( );

					if ( null != hotTrackedCellRegion )
						hotTrackedCellRegion.Dispose( );
				}
			}
		}

		// Finds the active and hot-tracked cell elements and calculates the region
		// of the selected cells.
		//
		private void CalculateSpecialRegions( out Region selectedRegion
			, out CellUIElement activeCellElem, out CellUIElement hotTrackedCellElem )
		{
			selectedRegion = null;
			activeCellElem = null;
			hotTrackedCellElem = null;			

			UltraGridColumn column = this.Column;
			for ( int i = 0; i < 3; i++ )
			{
				for ( int j = 0, count = this.cellElements.Count; j < count; j++ )
				{
					CellUIElement currCellElem = this.cellElements[j];

					UltraGridRow row = currCellElem.Row;


					if ( 0 == i )
					{
						if ( GridUtils.IsRowHotTracking( currCellElem ) &&
							( row.HasRowHotTrackingAppearances ||
							row.HasCellHotTrackingAppearances( column ) ) )
						{
							hotTrackedCellElem = currCellElem;
							break;
						}
					}
					else if ( 1 == i )
					{
						if ( null != this.activeRowElem && row == this.activeRowElem.Row )
						{
							if ( currCellElem == hotTrackedCellElem )
								break;

							activeCellElem = currCellElem;
							break;
						}
					}
					else 
					{
						if ( currCellElem != activeCellElem && currCellElem != hotTrackedCellElem )
						{
							if ( null == selectedRegion )
								selectedRegion = new Region( Rectangle.Empty );

							UltraGridCell cell = null != row ? row.GetCellIfAllocated(column) : null;


							// Include the entire row height for selected rows.
							//
							if ( null != cell && cell.Selected )
								selectedRegion.Union( GetCellRectHelper( currCellElem, false ) );
							else if ( null != row && row.Selected )
								selectedRegion.Union( GetCellRectHelper( currCellElem, true ) );
						}
					}
				}
			}
		}

		/// <summary>
		/// Provides the background drawing of cell when the associated cell is supposed to have image background.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// We are drawing the merged cell child elements ourselves. We don't need to draw the merged
			// cell element image background.
			//
		}

		#endregion Draw Methods

		#region Hit Testing

		/// <summary>
		/// Intersects the specified rectangle with the ClipRect of this element.
		/// </summary>
		/// <param name="invalidRect">The rectangle to intersect.</param>
		/// <returns>The intersection area.</returns>
		protected override Rectangle IntersectInvalidRect( Rectangle invalidRect )
		{
			if ( ! this.clipSelfRect.IsEmpty )
				return Rectangle.Intersect( invalidRect, this.clipSelfRect );

			return base.IntersectInvalidRect( invalidRect );
		}

		#endregion // Hit Testing

		#region VerifyChildElements

		/// <summary>
		/// Positions this element when needed before verifying the child elements.
		/// </summary>
		/// <param name="controlElement">The control's main UIElement.</param>
		/// <param name="recursive">If true, verifies the child elements of the descendants as well.</param>
		protected override void VerifyChildElements(ControlUIElementBase controlElement, bool recursive)
		{
			// The childElementsCollectionDirty flag gets set in the Initialize method and indicates
			// whether we need to re-position ourselves or not.
			//
			if ( this.childElementsCollectionDirty )
			{
				if ( ! this.PositionSelf( ) )
					return;
			}

			base.VerifyChildElements (controlElement, recursive);
		}

		/// <summary>
		/// Used to position the child elements of the cell - specifically embeddable element when present.
		/// </summary>
		/// <remarks>
		/// <p class="body"><b>Note</b> this should not modify this element's Rect... call PositionSelf
		/// prior to calling this method.</p>
		/// </remarks>
		protected override void PositionChildElements()
		{
			// We create a new embeddable element for the merged cell and that takes care of editing
			// the merged cell.
			//
			
			// First find the embeddable element that we may have.
			//
			EmbeddableUIElementBase embeddable = CellUIElement.FindEmbeddableUIElement( 
				this.childElementsCollection, true );

			UltraGridColumn column = this.Column;
			UltraGridRow row = this.Row;

			// Get the editor info
			//
			EmbeddableEditorBase editor = column.GetEditor( row );

			// If the cell's value is an Image and the editor is not an EmbeddableImageRenderer then use
			// the image renderer since the value is an image.
			//
			object cellValue = column.ShouldCheckForImageCellValue ? row.GetCellValue( column ) : null;
			if ( cellValue is System.Drawing.Image && ! (editor is EmbeddableImageRenderer) )
				editor = row.Layout.ImageRenderer;

			// Now get the embeddable element from the editor
			//
			embeddable = 
				editor.GetEmbeddableElement( this, column.EditorOwnerInfo, this, false, 
				false, false, false, embeddable );

			Rectangle rect = this.RectInsideBorders;
			if ( MergedCellContentArea.VisibleRect == column.MergedCellContentAreaResolved )
			{
				// Modify our embeddable element's rect to be the clip self rect if that part is
				// actually visible.
				//
				if ( ! this.clipSelfRect.IsEmpty )
				{
					Rectangle visRect = this.clipSelfRect;

					List<CellUIElement> cellElems = this.CellElements;
					if ( null != cellElems && cellElems.Count > 0 )
					{
						CellUIElementBase cell = cellElems[0];
						if ( null != cell )
							visRect.Height = Math.Max( visRect.Height, cell.Rect.Height );
					}

					int top = Math.Max( rect.Y, visRect.Y );
					int bottom = Math.Min( rect.Bottom, visRect.Bottom );
					rect.Y = top;
					rect.Height = bottom - top;
				}

				// Since we are adjusting our content area to match the visible rect, we need to tell the
				// data area to not use the scroll window.
				//
				DataAreaUIElement parentDataAreaElem = (DataAreaUIElement)this.GetAncestor( typeof( DataAreaUIElement ) );
				if ( null != parentDataAreaElem )
					parentDataAreaElem.dontUseUseScrollWindow = true;
			}

			// Position the embeddable element ourself.
			//
			embeddable.Rect = rect;

			// Remove all the child elements and add the embeddable element item.
			//
			this.ChildElements.Clear( );
			this.ChildElements.Add( embeddable );

			// Set the ToolTipItem to something so that we allow the editor's UIElement to handle the tooltip.
			// 
			this.ToolTipItem = MergedCellElementToolTipItem.VALUE;
		}

		private partial class MergedCellElementToolTipItem : IToolTipItem
		{
			private static MergedCellElementToolTipItem val;

			internal static MergedCellElementToolTipItem VALUE
			{
				get
				{
					if ( null == val )
						val = new MergedCellElementToolTipItem( );

					return val;
				}
			}

			// The merged cell itself adds nothing to the tool tip: the default tool tip info is
			// returned so the editor's element shows its own.
			//
			ToolTipInfo IToolTipItem.GetToolTipInfo( System.Drawing.Point mousePosition, 
				UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault )
			{
				return toolTipInfoDefault;
			}
		}

		#endregion // VerifyChildElements

		#region DrawFocus
		
		/// <summary>
		/// Draws the focus rectangles.
		/// </summary>
		/// <param name="drawParams">UI Draw parameters</param>
		protected override void DrawFocus( ref UIElementDrawParams drawParams )
		{
			// Get the rect in which to draw the focus.
			//  
			Rectangle focusRect = this.GetFocusRectHelper( );

			if ( ! focusRect.IsEmpty )
				drawParams.DrawFocusRectangle( focusRect );
		}

		#endregion // DrawFocus

		#region Offset

		/// <summary>
		/// Offsets the position of this UIElement. Optionally offsets the position of all child UIElements as well.
		/// </summary>
		/// <param name="deltaX">The amount by which to change the horizontal position.</param>
		/// <param name="deltaY">The amount by which to change the vertical position.</param>
		/// <param name="recursive">If true, the element descendants' positions are also adjusted.</param>
		public override void Offset( int deltaX, int deltaY, bool recursive )
		{
			if ( ! this.clipSelfRect.IsEmpty )
				this.clipSelfRect.Offset( deltaX, deltaY );

			base.Offset( deltaX, deltaY, recursive );
		}

		#endregion // Offset

		#region OnMouseMove

		// OnMouseMove, OnMouseEnter and OnMouseLeave handle hot-tracking properly when the
		// mouse is over a merged cell.
		//
		/// <summary>
		/// Called when mouse moves over the element.
		/// </summary>
		/// <param name="e">Event args that contain information such as buttons presses and coordinates associated with the event.</param>
		protected override void OnMouseMove( System.Windows.Forms.MouseEventArgs e )
		{
			base.OnMouseMove( e );

			Point pos = new Point( e.X, e.Y );
			this.VerifyHotTrackedCell( pos, 0 );
		}

		/// <summary>
		/// Called when mouse enters the element.
		/// </summary>
		protected override void OnMouseEnter( )
		{
			base.OnMouseEnter( );

			this.VerifyHotTrackedCell( 1 );
		}

		/// <summary>
		/// Called when mouse leaves the element.
		/// </summary>
		protected override void OnMouseLeave( )
		{
			base.OnMouseLeave( );

			this.VerifyHotTrackedCell( 2 );
		}

		private void VerifyHotTrackedCell( int moveEnterLeave )
		{
			Point pointOnScreen = System.Windows.Forms.Control.MousePosition;
			Point posOnControl = this.Control.PointToClient( pointOnScreen );
			this.VerifyHotTrackedCell( posOnControl, moveEnterLeave );
		}

		private void VerifyHotTrackedCell( Point mousePos, int moveEnterLeave  )
		{
			if ( null != this.cellElements )
			{
				RowUIElementBase mouseOverRowElem = null;

				for ( int i = 0, count = this.cellElements.Count; i < count; i++ )
				{
					CellUIElementBase cellElem = this.cellElements[i];

					if ( null != cellElem )
					{
						if ( 2 == moveEnterLeave || null != mouseOverRowElem
							&& ! cellElem.IsDescendantOf( mouseOverRowElem ) )
						{
							// If the mouse has left the merged cell.
							//
							cellElem.OnMouseEnterLeave( false );
							if ( null != cellElem.RowCellAreaElement )
								cellElem.RowCellAreaElement.OnMouseEnterLeave( false );
						}
						else
						{
							RowUIElementBase rowElem = (RowUIElementBase)cellElem.GetAncestor( typeof( RowUIElementBase ) );
							if ( null != rowElem )
							{
								bool isMouseOverCellElem = cellElem.ClipRect.Contains( mousePos );
								if ( isMouseOverCellElem != cellElem.isMouseOverCell )
									cellElem.OnMouseEnterLeave( isMouseOverCellElem );

								bool isMouseOverRowElem = rowElem.ClipRect.Contains( mousePos );
								if ( isMouseOverRowElem != rowElem.isMouseOverSelectorOrCellArea )
									RowCellAreaUIElementBase.OnMouseEnterLeaveHelper( rowElem, isMouseOverRowElem );

								// If the mouse is over the row elem, then remember it so we can
								// skip cells that are associated with other row elements.
								//
								if ( rowElem.isMouseOverSelectorOrCellArea )
									mouseOverRowElem = rowElem;
							}
						}
					}
				}
			}
		}

		#endregion // OnMouseMove
	}
}
