using System;

using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	//
	// a strategy pattern base class having concrete implementation 
	// for column move and width size.
	// 
	internal abstract class DragStrategy
	{
		internal const int INVALID_DROP_POS = -1;

		protected UltraGrid grid;
		protected UltraGridBand band;
		protected ColScrollRegion csr;
		protected bool sameCSR;

		protected List<HeaderBase>	dragItems;
							

		internal abstract bool BeginDrag( HeaderBase headerItem );

		internal abstract bool IsDropValid( Point mouseLoc, DropLocationInfo dropLocationInfo,
			Rectangle itemBounds );

		// Called on OnLeftMouseButtonUp
		internal abstract bool Drop( Point point, 
			DropLocationInfo dropLocationInfo, 
			Rectangle itemBounds );
	
		// Creates the list of DragItems that this object keeps track on
		// 
		internal abstract bool CreateDragItemsList( HeaderBase headerItem );

		// override to include validation logic for various implementations
		protected abstract bool IsGridItemValid( GridItemBase gridItem );
	
		internal DragStrategy( UltraGridBand band, UltraGrid grid )
		{
			this.band = band;
			this.grid = grid;

			this.dragItems = new List<HeaderBase>( );
		}

		internal static HeaderBase [] ToHeaderArray( SelectedColsCollection headers )
		{
			List<HeaderBase> headersList = new List<HeaderBase>( headers.Count );

			for ( int i = 0; i < headers.Count; i++ )
			{
                // The collection can have a null entry in it
                if (headers[i] != null)
				    headersList.Add( (HeaderBase)headers[i] );
			}

			return headersList.ToArray( );
		}

		internal static HeaderBase [] ToHeaderArray( GroupsCollection groups )
		{
			List<HeaderBase> headerList = new List<HeaderBase>( groups.Count );

			for ( int i = 0; i < groups.Count; i++ )
			{
				UltraGridGroup group = groups[i];
				if ( null != group && null != group.Header )
					headerList.Add( group.Header );
			}

			return headerList.ToArray( );
		}

		internal static GroupHeader [] ToGroupHeaderArray( params UltraGridGroup [] array )
		{
			GroupHeader [] result = new GroupHeader[ array.Length ];

			for ( int i = 0; i < array.Length; i++ )
				result[i] = array[i].Header;

			return result;
		}

		internal static ColumnHeader [] ToColumnHeaderArray( object [] array )
		{
			ColumnHeader [] result = new ColumnHeader[ array.Length ];
		
			int resultIndex = 0;

			for ( int i = 0; i < array.Length; i++ )
			{
				if ( array[i] is ColumnHeader )
					result[ resultIndex++ ] = (ColumnHeader)array[i];
				else if ( array[i] is UltraGridColumn )
					result[ resultIndex++ ] = ((UltraGridColumn)array[i]).Header;
			}

			return result;
		}

		internal static GroupHeader [] ToGroupHeaderArray( object [] array )
		{
			GroupHeader [] result = new GroupHeader[ array.Length ];
		
			int resultIndex = 0;

			for ( int i = 0; i < array.Length; i++ )
			{
				if ( array[i] is GroupHeader )
					result[ resultIndex++ ] = (GroupHeader)array[i];
				else if ( array[i] is UltraGridGroup )
					result[ resultIndex++ ] = ((UltraGridGroup)array[i]).Header;
			}

			return result;
		}

		internal virtual bool IsLocationValid( Point point, DropLocationInfo dropLocationInfo,
			ref Rectangle itemBounds )
		{
			ColScrollRegion region					= null;
			ColScrollRegionsCollection regions		= null;
			
			// Set to Validity of csr to start the system 
			regions = grid.DisplayLayout.GetColScrollRegions( false );
			region = regions.GetRegionFromOrigin( point.X );

			sameCSR = region != csr && region != null ? null == csr : true;

			bool valid = false;
			object item = this.GetGridItem( point, ref itemBounds );
			GridItemBase gridItem = item as GridItemBase;

			// When not over a grid item, derived strategies get a chance to accept the location.
			//
			if ( null == gridItem && ! this.IsExtendedLocationValid( point, dropLocationInfo, ref itemBounds ) )
				return false;

			if ( null != gridItem )
			{
				if ( ! this.IsGridItemValid( gridItem ) )
					return valid;

				dropLocationInfo.GridItem = gridItem;
			}

			for ( int i = 0; i < dragItems.Count; i++ )
			{
				HeaderBase headerItem = dragItems[ i ];

				if ( null != headerItem )
					valid = headerItem.IsValidDropArea( dropLocationInfo, point );

				if ( ! valid )
					break;
			}

			if ( ! valid )
				dropLocationInfo.GridItem = null;
            
			if ( ! sameCSR )
				valid = false;

			return valid;
		}
				
		internal virtual bool IsExtendedLocationValid( Point point, DropLocationInfo dropLocationInfo,
			ref Rectangle itemBounds )
		{
			return false;
		}

		// Checks whether the point is in the left half or right half of the
		// rectangle and sets the DropLocation accordingly.
		//
		internal virtual void GetDropLocation( DropLocationInfo dropLocationInfo,
			Point point, Rectangle itemBounds )
		{
			int MidPt = itemBounds.Left + (itemBounds.Width) / 2;
						
			if ( point.X < MidPt )
				dropLocationInfo.DropLocation = DropLocation.Before;
			else
				dropLocationInfo.DropLocation = DropLocation.After;

			if ( dropLocationInfo.IsDropTargetColumn || dropLocationInfo.IsDropTargetGroup )
			{
				HeaderBase header = dropLocationInfo.IsDropTargetColumn 
					? (HeaderBase)dropLocationInfo.ColumnHeader : dropLocationInfo.GroupHeader;

				if ( null != header )
				{
					// Make sure that first non fixed header and all the headers following it 
					// are inserted after the fixed headers.
					// 
					ColScrollRegion csr = header.Band.Layout.ActiveColScrollRegion;
			
					if ( header.Band.IsHeaderScrolledUnderFixedHeaders( csr, header ) )
						dropLocationInfo.DropLocation = DropLocation.After;
				}
			}

		}



		// get/set methods
		//
		internal List<HeaderBase> DragItems
		{
			get
			{
				return this.dragItems;
			}
		}

		// Returns true if we are dragging multiple items.
		// 
		internal virtual bool IsMultiItemDrag( )
		{
			return this.GetItemCount( ) > 1;
		}

		// Returns the item whose image is used as the drag indicator.
		// 
		internal virtual HeaderBase GetDragBitmapItem( )
		{
			HeaderBase headerBase = null;
			if ( null != this.dragItems && this.dragItems.Count > 0 )
				headerBase = this.dragItems[0];

			return headerBase;
		}

		protected virtual object GetGridItem( Point point, ref Rectangle bounds ) // get resolved item and bounds
		{
			UltraGridLayout layout = this.grid.DisplayLayout;

			if ( null == layout ) return null;

			// Don't show the element if the grid is not displayed
			//			
			UIElement grid = layout.GetUIElement( true );

			if ( null == grid ) return null;

			grid = grid.ElementFromPoint( point );

			object actualElem = null;

			if ( null != grid )
				actualElem = grid.SelectableItem as GridItemBase;

			if ( !( actualElem is HeaderBase ) || actualElem is BandHeader )
				actualElem = null;
			
			if ( null != actualElem )
			{
				// Find outer most element.
				// 
				UIElement realGridItem = grid.GetAncestor( typeof( HeaderUIElement ) );

				if ( null != realGridItem )
					grid = realGridItem;

				if ( null != grid )
					bounds = grid.Rect;
			}
			else
			{
				bounds = Rectangle.Empty;
			}
		
			return actualElem;
		}

		///////////////////////////////////////////////////////
		//
		// Common helper methods
		//
		///////////////////////////////////////////////////////
		
		// finds the new visible position among ordered headers with padding headers set
		// 
		internal static int GetNewVisiblePos( HeaderBase headerItem, List<HeaderBase> orderedHeaders )
		{
			if ( null == headerItem || null == orderedHeaders ) return INVALID_DROP_POS;

			int i = 0, visPos = 0, newVisPos = INVALID_DROP_POS;

			while ( i < orderedHeaders.Count )
			{
				if ( orderedHeaders[i] == headerItem )
				{
					newVisPos = visPos;
					break;
				}
 
				i++;
				visPos++;
			}

			return newVisPos;
		}

		internal static bool CompareVisiblePositions( List<HeaderBase> newHeaderList,
			List<HeaderBase> existingHeaderList )
		{
			if ( newHeaderList == null || existingHeaderList == null ) return false;
			
			for ( int i = 0; i < existingHeaderList.Count; i++ )
			{
				HeaderBase item = existingHeaderList[i];

                int j;
				for ( j = 0; j < newHeaderList.Count; j++ )
				{
					HeaderBase tmpHeader = newHeaderList[j];
					if ( tmpHeader != null && tmpHeader == item )
					{
						int newVisPos = GetNewVisiblePos( item, newHeaderList );
						int origVisPos = item.VisiblePosition;
						if ( newVisPos == origVisPos )
							break;
						else
							return false;
					}
				}
			}

			return true;
		}

		internal int GetItemCount( )
		{
			return this.dragItems.Count;
		}
	}	// end of abstract class DragStrategy
}
