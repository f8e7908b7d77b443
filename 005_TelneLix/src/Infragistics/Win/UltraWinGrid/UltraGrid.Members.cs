using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGrid
	{
		#region Member Variables

		private GridEventManager eventManager;
		private PrintManager printManager;
		private DragEffect dragEffect;
		private Infragistics.Win.ToolTip toolTip;

		// The drag of a row-layout item (move or span resize), while one is under way.
		//
		internal GridBagLayoutDragStrategy gridBagLayoutDragStrategy;
		private bool spanResizeHorizontally;
		private bool spanResizeVertically;

		// Where a column header drag that may show or hide columns in the column chooser ended.
		//
		internal ColumnChooserDragInfo cachedColumnChooserDragInfo;

		private static Icon activeRowIcon;
		private static Icon rowModifiedIcon;
		private static Icon activeRowModifiedIcon;
		private static Icon rowAddedIcon;
		private static Icon activeRowAddedIcon;
		private static Image defaultDropIndicatorDownArrowImage;
		private static Image colorizableDropIndicatorDownArrowImage;
		private readonly Dictionary<object, Dictionary<Color, Bitmap>> colorizedBitmaps = new Dictionary<object, Dictionary<Color, Bitmap>>();

		#endregion // Member Variables

		#region EventManager

		/// <summary>
		/// Returns the object that tells which events are being raised.
		/// </summary>
		[System.ComponentModel.Browsable( false )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public GridEventManager EventManager
		{
			get
			{
				if ( null == this.eventManager )
					this.eventManager = new GridEventManager( this );

				return this.eventManager;
			}
		}

		#endregion // EventManager

		#region PrintManager

		/// <summary>
		/// The object that lays out and prints the grid's pages.
		/// </summary>
		internal PrintManager PrintManager
		{
			get
			{
				if ( null == this.printManager )
					this.printManager = new PrintManager( this );

				return this.printManager;
			}
		}

		#endregion // PrintManager

		#region Focus, caption, tool tip

		/// <summary>
		/// True when the grid or one of its child controls (the editor of a cell) has the focus.
		/// </summary>
		internal bool HasFocus
		{
			get
			{
				return this.ContainsFocus;
			}
		}

		/// <summary>
		/// True when the grid shows its caption: it has a text and the layout does not hide the caption.
		/// </summary>
		internal bool HasCaption
		{
			get
			{
				DefaultableBoolean captionVisible = this.DisplayLayout.CaptionVisible;
				if ( DefaultableBoolean.False == captionVisible )
					return false;

				return DefaultableBoolean.True == captionVisible || ( null != this.Text && this.Text.Length > 0 );
			}
		}

		/// <summary>
		/// The tool tip used for the cells and headers.
		/// </summary>
		internal protected override Infragistics.Win.ToolTip TooltipTool
		{
			get
			{
				if ( this.DesignMode )
					return null;

				if ( null == this.toolTip )
					this.toolTip = new Infragistics.Win.ToolTip( this );

				return this.toolTip;
			}
		}

		/// <summary>
		/// True once the tool tip was created.
		/// </summary>
		internal bool HasTooltipTool
		{
			get
			{
				return null != this.toolTip;
			}
		}

		#endregion // Focus, caption, tool tip

		#region Keys for editors and drop-downs

		/// <summary>
		/// While the grid's swap or filter drop-down is dropped down, the keys work its list: Up and Down
		/// move the selection, Enter and Escape close it.
		/// </summary>
		internal void ForwardToValueListHelper( KeyEventArgs e )
		{
			IValueList list = null;

			if ( null != this.swapDropDown && ( (IValueList)this.swapDropDown ).IsDroppedDown )
				list = this.swapDropDown;
			else if ( this.HasFilterDropDown && ( (IValueList)this.FilterDropDown ).IsDroppedDown )
				list = this.FilterDropDown;

			if ( null == list )
				return;

			switch ( e.KeyCode )
			{
				case Keys.Up:
					if ( list.SelectedItemIndex > 0 )
						list.SelectedItemIndex--;
					e.Handled = true;
					break;
				case Keys.Down:
					if ( list.SelectedItemIndex < list.ItemCount - 1 )
						list.SelectedItemIndex++;
					e.Handled = true;
					break;
				case Keys.Enter:
				case Keys.Escape:
					list.CloseUp();
					e.Handled = true;
					break;
			}
		}

		/// <summary>
		/// Passes a key the grid did not handle to the editor of the cell in edit mode (editors without a
		/// control of their own take the keys through their owner).
		/// </summary>
		internal void ForwardKeyToEditorHelper( KeyEventArgs e )
		{
			UltraGridCell cell = this.ActiveCell;
			if ( null == cell || !cell.IsInEditMode )
				return;

			EmbeddableUIElementBase element = this.DisplayLayout.EmbeddableElementBeingEdited;
			if ( null != element && null != element.Owner )
				element.Owner.RaiseKeyDown( e );
		}

		#endregion // Keys for editors and drop-downs

		#region Header drag

		/// <summary>
		/// The object that shows the header being dragged and drops it.
		/// </summary>
		internal DragEffect DragEffect
		{
			get
			{
				if ( null == this.dragEffect )
					this.dragEffect = new DragEffect( this );

				return this.dragEffect;
			}
		}

		/// <summary>
		/// The mouse moved while a header is dragged: the drag effect follows it.
		/// </summary>
		internal void DragMoveHelper( Point point )
		{
			if ( null != this.dragEffect && null != this.dragEffect.DragStrategy )
				this.dragEffect.OnDragMove( point );
		}

		/// <summary>
		/// A header drag ends: the dragged headers are dropped where the mouse is (or the drag is
		/// cancelled), and a row-layout drag moves its item.
		/// </summary>
		private void EndHeaderDrag( bool cancelled )
		{
			Point point = this.ControlForGridDisplay.PointToClient( Control.MousePosition );

			HeaderBase draggedHeader = null;
			if ( null != this.dragEffect && null != this.dragEffect.DragStrategy )
			{
				draggedHeader = this.dragEffect.DragStrategy.GetDragBitmapItem();

				if ( cancelled )
					this.dragEffect.OnCancelMode();
				else
					this.dragEffect.OnLeftButtonUp( point );
			}

			if ( !cancelled && null != this.gridBagLayoutDragStrategy && !this.IsSpanResizing )
				this.DropGridBagLayoutItem( point );

			if ( !cancelled && null != this.cachedColumnChooserDragInfo )
				this.ColumnChooser_OnDragEnd( draggedHeader, point );

			this.cachedColumnChooserDragInfo = null;
			this.ResetGridBagLayoutDragStrategy();
		}

		#endregion // Header drag

		#region Row-layout drag

		/// <summary>
		/// Starts dragging a column or group of a row layout to another place in the layout.
		/// </summary>
		internal void StartGridBagLayoutDrag( IProvideRowLayoutColumnInfo item, bool isGroupByButton )
		{
			GridBagLayoutDragManager manager = new GridBagLayoutDragManager( item, GridBagLayoutDragManager.GridBagLayoutDragType.HeaderReposition );
			manager.isGroupByButtonBeingDragged = isGroupByButton;

			this.gridBagLayoutDragStrategy = new GridBagLayoutDragStrategy( manager );
			this.spanResizeHorizontally = false;
			this.spanResizeVertically = false;
		}

		/// <summary>
		/// Starts dragging the group of the group header.
		/// </summary>
		internal void StartGridBagLayoutDrag( GroupHeader header, bool isGroupByButton )
		{
			this.StartGridBagLayoutDrag( header.Group, isGroupByButton );
		}

		/// <summary>
		/// Starts changing the spans of a header of a row layout by dragging its edge (Ctrl held down).
		/// Returns false when the item's spans may not be changed.
		/// </summary>
		internal bool StartRowLayoutSpanResizeDrag( IProvideRowLayoutColumnInfo item, bool horizontally, bool vertically )
		{
			return this.StartSpanResizeDrag( item, GridBagLayoutDragManager.GridBagLayoutDragType.HeaderSpanResize, horizontally, vertically );
		}

		/// <summary>
		/// Starts changing the spans of the cells of a column of a row layout by dragging a cell's edge.
		/// </summary>
		internal bool StartRowLayoutSpanResizeDrag( UltraGridColumn column, bool horizontally, bool vertically )
		{
			return this.StartSpanResizeDrag( column, GridBagLayoutDragManager.GridBagLayoutDragType.CellSpanResize, horizontally, vertically );
		}

		private bool StartSpanResizeDrag( IProvideRowLayoutColumnInfo item, GridBagLayoutDragManager.GridBagLayoutDragType dragType, bool horizontally, bool vertically )
		{
			if ( null == item || ( !horizontally && !vertically ) )
				return false;

			GridBagLayoutDragManager manager = new GridBagLayoutDragManager( item, dragType );
			IGridBagLayoutDragManager dragManager = manager;

			if ( GridBagLayoutAllowSpanSizing.None == dragManager.GetAllowSpanSizingResolved( dragManager.ItemBeingDragged ) )
				return false;

			this.gridBagLayoutDragStrategy = new GridBagLayoutDragStrategy( manager );
			this.spanResizeHorizontally = horizontally;
			this.spanResizeVertically = vertically;
			return true;
		}

		private bool IsSpanResizing
		{
			get
			{
				return this.spanResizeHorizontally || this.spanResizeVertically;
			}
		}

		/// <summary>
		/// The edge of a header or cell being span-sized moved: the grid shows the span-size cursor.
		/// </summary>
		internal void DragSpanMove( Point point, UIElement element, HeaderBase header, ILayoutItem item )
		{
			if ( null == this.gridBagLayoutDragStrategy || null == element )
				return;

			Cursor.Current = this.spanResizeHorizontally ? this.SpanResizeCursorHoriz : this.SpanResizeCursorVert;
		}

		/// <summary>
		/// The edge of a header or cell being span-sized was released: the item's span grows or shrinks by
		/// as many spans as the edge moved past (an item's span is measured in units of its current size per span).
		/// </summary>
		internal void DragSpanEnd( Point point, UIElement element, HeaderBase header, ILayoutItem item )
		{
			GridBagLayoutDragStrategy strategy = this.gridBagLayoutDragStrategy;
			if ( null == strategy || null == element || null == item )
			{
				this.ResetGridBagLayoutDragStrategy();
				return;
			}

			IGridBagLayoutDragManager dragManager = strategy.GridBagLayoutDragManager;
			int spanX, spanY;
			dragManager.GetDragItemSpans( out spanX, out spanY );

			Rectangle rect = element.Rect;
			int newSpanX = 0, newSpanY = 0;

			if ( this.spanResizeHorizontally && spanX > 0 && rect.Width > 0 )
			{
				int unit = Math.Max( 1, rect.Width / spanX );
				newSpanX = Math.Max( 1, (int)Math.Round( (double)( point.X - rect.Left ) / unit ) );
			}

			if ( this.spanResizeVertically && spanY > 0 && rect.Height > 0 )
			{
				int unit = Math.Max( 1, rect.Height / spanY );
				newSpanY = Math.Max( 1, (int)Math.Round( (double)( point.Y - rect.Top ) / unit ) );
			}

			if ( newSpanX == spanX )
				newSpanX = 0;
			if ( newSpanY == spanY )
				newSpanY = 0;

			if ( newSpanX > 0 || newSpanY > 0 )
			{
				dragManager.SetSpanGC( item, newSpanX, newSpanY, 0, 0, -1, -1, -1, -1 );
				this.DisplayLayout.DirtyGridElement( true );
			}

			this.ResetGridBagLayoutDragStrategy();
		}

		// The dragged row-layout item takes the place of the item it was dropped on, which takes its place.
		private void DropGridBagLayoutItem( Point point )
		{
			IGridBagLayoutDragManager dragManager = this.gridBagLayoutDragStrategy.GridBagLayoutDragManager;
			ILayoutItem draggedItem = dragManager.ItemBeingDragged;

			if ( null == draggedItem || GridBagLayoutAllowMoving.None == dragManager.GetAllowMovingResolved( draggedItem ) || !dragManager.IsDropAreaValid( point ) )
				return;

			ILayoutItem targetItem = null;
			UIElement[] elements = dragManager.GetLayoutItemElementsFromPoint( point );
			if ( null != elements )
			{
				foreach ( UIElement element in elements )
				{
					targetItem = dragManager.GetLayoutItemFromElement( element );
					if ( null != targetItem )
						break;
				}
			}

			if ( null == targetItem || targetItem == draggedItem )
				return;

			Hashtable constraints = dragManager.GetResolvedGCs();
			GridBagConstraint draggedConstraint = constraints[draggedItem] as GridBagConstraint;
			GridBagConstraint targetConstraint = constraints[targetItem] as GridBagConstraint;
			if ( null == draggedConstraint || null == targetConstraint )
				return;

			int originX = draggedConstraint.OriginX;
			int originY = draggedConstraint.OriginY;
			draggedConstraint.OriginX = targetConstraint.OriginX;
			draggedConstraint.OriginY = targetConstraint.OriginY;
			targetConstraint.OriginX = originX;
			targetConstraint.OriginY = originY;

			ILayoutChildItem childItem = targetItem as ILayoutChildItem;
			dragManager.SetResolvedGCs( constraints, null != childItem ? childItem.ParentGroup : null );
			this.DisplayLayout.DirtyGridElement( true );
		}

		/// <summary>
		/// Ends a row-layout drag.
		/// </summary>
		internal void ResetGridBagLayoutDragStrategy()
		{
			this.gridBagLayoutDragStrategy = null;
			this.spanResizeHorizontally = false;
			this.spanResizeVertically = false;
		}

		/// <summary>
		/// The cursor shown while the horizontal span of an item is sized.
		/// </summary>
		internal Cursor SpanResizeCursorHoriz
		{
			get
			{
				return Cursors.SizeWE;
			}
		}

		/// <summary>
		/// The cursor shown while the vertical span of an item is sized.
		/// </summary>
		internal Cursor SpanResizeCursorVert
		{
			get
			{
				return Cursors.SizeNS;
			}
		}

		#endregion // Row-layout drag

		#region Column chooser drag

		/// <summary>
		/// Where a header drag ended, for the column chooser: dropped over the group-by box, or a group-by
		/// button dropped over the column headers.
		/// </summary>
		internal class ColumnChooserDragInfo
		{
			internal DefaultableBoolean droppedOverGroupByBox = DefaultableBoolean.Default;
			internal DefaultableBoolean groupByButtonDroppedOverColumnHeaders = DefaultableBoolean.Default;
		}

		/// <summary>
		/// A column header drag starts: its end is tracked for the column chooser.
		/// </summary>
		internal void ColumnChooser_OnDragStart()
		{
			this.cachedColumnChooserDragInfo = new ColumnChooserDragInfo();
		}

		// A column header dropped on the shown column chooser is hidden (taken out of the grid into the chooser).
		private void ColumnChooser_OnDragEnd( HeaderBase draggedHeader, Point point )
		{
			ColumnHeader columnHeader = draggedHeader as ColumnHeader;
			if ( null == columnHeader || DefaultableBoolean.True == this.cachedColumnChooserDragInfo.droppedOverGroupByBox )
				return;

			if ( this.IsOverColumnChooser( point, false ) )
				this.ColumnChooser_SetHidden( columnHeader.Column, true );
		}

		/// <summary>
		/// True when the point lies over the column chooser the grid shows.
		/// </summary>
		internal override bool IsOverColumnChooser( Point point, bool pointInScreenCoordinates )
		{
			UltraGridColumnChooser chooser = this.ShownColumnChooser;
			if ( null == chooser )
				return false;

			Point screenPoint = pointInScreenCoordinates ? point : this.ControlForGridDisplay.PointToScreen( point );
			return chooser.RectangleToScreen( chooser.ClientRectangle ).Contains( screenPoint );
		}

		#endregion // Column chooser drag

		#region Row selector icons

		/// <summary>The row selector icon of the active row (an arrow).</summary>
		internal Icon ActiveRowIcon
		{
			get
			{
				if ( null == activeRowIcon )
					activeRowIcon = CreateGlyphIcon( DrawArrowGlyph );

				return activeRowIcon;
			}
		}

		/// <summary>The row selector icon of a row with changes not yet written (a pencil).</summary>
		internal Icon RowModifiedIcon
		{
			get
			{
				if ( null == rowModifiedIcon )
					rowModifiedIcon = CreateGlyphIcon( DrawPencilGlyph );

				return rowModifiedIcon;
			}
		}

		/// <summary>The row selector icon of the active row with changes (a pencil).</summary>
		internal Icon ActiveRowModifiedIcon
		{
			get
			{
				if ( null == activeRowModifiedIcon )
					activeRowModifiedIcon = CreateGlyphIcon( DrawPencilGlyph );

				return activeRowModifiedIcon;
			}
		}

		/// <summary>The row selector icon of the add-row (an asterisk).</summary>
		internal Icon RowAddedIcon
		{
			get
			{
				if ( null == rowAddedIcon )
					rowAddedIcon = CreateGlyphIcon( DrawAsteriskGlyph );

				return rowAddedIcon;
			}
		}

		/// <summary>The row selector icon of the active add-row (an arrow and an asterisk).</summary>
		internal Icon ActiveRowAddedIcon
		{
			get
			{
				if ( null == activeRowAddedIcon )
					activeRowAddedIcon = CreateGlyphIcon( delegate( Graphics g ) { DrawArrowGlyph( g ); DrawAsteriskGlyph( g ); } );

				return activeRowAddedIcon;
			}
		}

		private static void DrawArrowGlyph( Graphics g )
		{
			g.FillPolygon( Brushes.Black, new Point[] { new Point( 4, 3 ), new Point( 9, 8 ), new Point( 4, 13 ) } );
		}

		private static void DrawPencilGlyph( Graphics g )
		{
			using ( Pen pen = new Pen( Color.Black, 2f ) )
				g.DrawLine( pen, 11, 3, 5, 9 );

			g.FillPolygon( Brushes.Black, new Point[] { new Point( 4, 9 ), new Point( 6, 11 ), new Point( 3, 12 ) } );
		}

		private static void DrawAsteriskGlyph( Graphics g )
		{
			using ( Pen pen = new Pen( Color.Black, 1f ) )
			{
				g.DrawLine( pen, 12, 4, 12, 12 );
				g.DrawLine( pen, 9, 6, 15, 10 );
				g.DrawLine( pen, 9, 10, 15, 6 );
			}
		}

		// Draws the glyph in black on a 16 x 16 transparent bitmap and makes an icon (a 32 bit .ico) of it.
		private static Icon CreateGlyphIcon( Action<Graphics> drawGlyph )
		{
			const int size = 16;

			using ( Bitmap bitmap = new Bitmap( size, size, System.Drawing.Imaging.PixelFormat.Format32bppArgb ) )
			{
				using ( Graphics g = Graphics.FromImage( bitmap ) )
				{
					g.Clear( Color.Transparent );
					drawGlyph( g );
				}

				int maskRowBytes = ( ( size + 31 ) / 32 ) * 4;
				int imageBytes = 40 + size * size * 4 + maskRowBytes * size;

				using ( MemoryStream stream = new MemoryStream() )
				using ( BinaryWriter writer = new BinaryWriter( stream ) )
				{
					// ICONDIR and its one ICONDIRENTRY.
					writer.Write( (short)0 );
					writer.Write( (short)1 );
					writer.Write( (short)1 );
					writer.Write( (byte)size );
					writer.Write( (byte)size );
					writer.Write( (byte)0 );
					writer.Write( (byte)0 );
					writer.Write( (short)1 );
					writer.Write( (short)32 );
					writer.Write( imageBytes );
					writer.Write( 6 + 16 );

					// BITMAPINFOHEADER; the height counts the color and the mask rows.
					writer.Write( 40 );
					writer.Write( size );
					writer.Write( size * 2 );
					writer.Write( (short)1 );
					writer.Write( (short)32 );
					writer.Write( 0 );
					writer.Write( size * size * 4 );
					writer.Write( 0 );
					writer.Write( 0 );
					writer.Write( 0 );
					writer.Write( 0 );

					// The pixels, bottom row first, as BGRA.
					for ( int y = size - 1; y >= 0; y-- )
					{
						for ( int x = 0; x < size; x++ )
						{
							Color c = bitmap.GetPixel( x, y );
							writer.Write( c.B );
							writer.Write( c.G );
							writer.Write( c.R );
							writer.Write( c.A );
						}
					}

					// The AND mask: set where the pixel is transparent.
					for ( int y = size - 1; y >= 0; y-- )
					{
						byte[] row = new byte[maskRowBytes];
						for ( int x = 0; x < size; x++ )
						{
							if ( 0 == bitmap.GetPixel( x, y ).A )
								row[x / 8] |= (byte)( 0x80 >> ( x % 8 ) );
						}
						writer.Write( row );
					}

					writer.Flush();
					stream.Position = 0;
					return new Icon( stream );
				}
			}
		}

		/// <summary>
		/// A bitmap of the icon with its black glyph drawn in the color (cached per icon and color).
		/// </summary>
		internal Bitmap GetCachedBitmapFromIcon( Icon icon, Color color )
		{
			return this.GetCachedColorizedBitmap( icon, color );
		}

		/// <summary>
		/// A bitmap of the image with its black glyph drawn in the color (cached per image and color).
		/// </summary>
		internal Bitmap GetCachedBitmapFromIcon( Image image, Color color )
		{
			return this.GetCachedColorizedBitmap( image, color );
		}

		private Bitmap GetCachedColorizedBitmap( object source, Color color )
		{
			Dictionary<Color, Bitmap> bitmaps;
			if ( !this.colorizedBitmaps.TryGetValue( source, out bitmaps ) )
			{
				bitmaps = new Dictionary<Color, Bitmap>();
				this.colorizedBitmaps[source] = bitmaps;
			}

			Bitmap bitmap;
			if ( bitmaps.TryGetValue( color, out bitmap ) )
				return bitmap;

			Icon icon = source as Icon;
			bitmap = null != icon ? icon.ToBitmap() : new Bitmap( (Image)source );

			for ( int y = 0; y < bitmap.Height; y++ )
			{
				for ( int x = 0; x < bitmap.Width; x++ )
				{
					Color pixel = bitmap.GetPixel( x, y );
					if ( pixel.A > 0 && pixel.R < 64 && pixel.G < 64 && pixel.B < 64 )
						bitmap.SetPixel( x, y, Color.FromArgb( pixel.A, color.R, color.G, color.B ) );
				}
			}

			bitmaps[color] = bitmap;
			return bitmap;
		}

		#endregion // Row selector icons

		#region Drop indicator images

		/// <summary>
		/// The arrow that points at the place a dragged header drops to (red).
		/// </summary>
		internal Image DefaultDropIndicatorDownArrowImage
		{
			get
			{
				if ( null == defaultDropIndicatorDownArrowImage )
					defaultDropIndicatorDownArrowImage = CreateDownArrowImage( Color.Red );

				return defaultDropIndicatorDownArrowImage;
			}
		}

		/// <summary>
		/// The drop indicator arrow in black, drawn in the color of the band's drag-drop indicator settings.
		/// </summary>
		internal Image ColorizableDropIndicatorDownArrowImage
		{
			get
			{
				if ( null == colorizableDropIndicatorDownArrowImage )
					colorizableDropIndicatorDownArrowImage = CreateDownArrowImage( Color.Black );

				return colorizableDropIndicatorDownArrowImage;
			}
		}

		private static Image CreateDownArrowImage( Color color )
		{
			Bitmap bitmap = new Bitmap( 9, 9, System.Drawing.Imaging.PixelFormat.Format32bppArgb );
			using ( Graphics g = Graphics.FromImage( bitmap ) )
			using ( Brush brush = new SolidBrush( color ) )
			{
				g.Clear( Color.Transparent );
				g.FillRectangle( brush, 3, 0, 3, 4 );
				g.FillPolygon( brush, new Point[] { new Point( 0, 4 ), new Point( 9, 4 ), new Point( 4, 9 ) } );
			}

			return bitmap;
		}

		#endregion // Drop indicator images
	}
}
