using System;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	// This class is used both when a group is moved and when a column is dragged to a new place.
	internal class OrderedDropColumns
    {
		bool	valid;
		GroupHeader	dropGroupHeader;
		DropLocation	dropLocation;
		List<HeaderBase> dragItems;

		OrderedGroupColLevels groupColLevels;

		
		
		#region	Construction/Destruction

		internal OrderedDropColumns(DropLocationInfo dropLocationInfo, List<HeaderBase> dragItems)
		{
			this.dropLocation = dropLocationInfo.DropLocation;
			this.dragItems = dragItems;
			this.dropGroupHeader = dropLocationInfo.GroupHeader;
			this.groupColLevels = null;

			this.Valid = true;


			this.CreateDropColumnsList(dropLocationInfo);
		}


		internal void Dispose()
		{
			if ( null != this.groupColLevels )
			{
				// clean up the level lists
				this.groupColLevels.Dispose();
				this.groupColLevels = null;
			}
		}

		#endregion

        internal List<HeaderBase> GetHeaderList()
		{
			if ( null != this.groupColLevels )
			{
				return this.groupColLevels.GetHeaderList();
			}
			return null;
		}

        internal PositionInfo GetPositionInfo(ColumnHeader columnHeader)
		{
			PositionInfo posInfo = new PositionInfo();

			// If the level lists have not been created there is 
			// no position to find.
			if ( null == this.groupColLevels )
				return null;

			posInfo.Level		= -1;
			posInfo.VisiblePos	= -1;
			posInfo.Group		= null;

				
			for (int j = 0; j < this.groupColLevels.LevelCount; j++)
			{
				List<ColumnHeader> hdrList = this.groupColLevels.GetLevelColHeaderList(j);
				if ( null != hdrList )
				{
					int currentColPos = 0;

					for (int k = 0; k < hdrList.Count; k++)
					{
                        if (columnHeader == hdrList[k])
                        {
                            posInfo.Level = (short)j;
							posInfo.VisiblePos = (short) currentColPos;
                            posInfo.Group = this.dropGroupHeader.Group;								
							return posInfo;
						}

						currentColPos++;
					}
				}
			}
			return null;
		}

		#region Column Groups
			#region Major methods

		internal bool Valid
		{
			get{ return this.valid; }
			set{ this.valid = value; }
		}
   
		internal bool CreateDropColumnsList(DropLocationInfo dropLocationInfo)
		{
			GroupHeader   group      = dropLocationInfo.GroupHeader;
			ColumnHeader  dropHeader = dropLocationInfo.ColumnHeader;
			bool          positionFound = false;
			
			// Clear and release any level lists created by a previous call.
			//
			if (null != this.groupColLevels)
			{
				this.groupColLevels.ClearLevels();
				this.groupColLevels = null;
			}

			if ( null == this.dragItems  || null == group      )
				return false;
							
			IEnumerable<UltraGridColumn> visibleCols = group.Group.ColumnsResolved; 
			List<ColumnHeader> visibleHeaders = new List<ColumnHeader>();

			foreach (UltraGridColumn column in visibleCols)
				visibleHeaders.Add(column.Header);
        
			if ( null == visibleCols )
				return false;
                        
        
			this.groupColLevels = new OrderedGroupColLevels(visibleHeaders, group.Band.LevelCountResolved) ;

			// remove selected columns
			for(int i = 0 ; i < this.dragItems.Count ; i++)
			{
                ColumnHeader columnHeaderToRemove = this.dragItems[i] as ColumnHeader;
                
                if (null != columnHeaderToRemove)
					this.Remove(columnHeaderToRemove);
			}
		

			// get new position
			PositionInfo posInfo = new PositionInfo();;
			if ( null != dropHeader) 
			{ 
				// should have a valid posInfo, even for band 0
				posInfo =  this.GetPositionInfo(dropHeader); 
				positionFound = !(null == posInfo); 
			}
			else if ( null != group)
			{
				// the posInfo will be for a group that has no columns.
                posInfo.Group = group.Group;
				posInfo.VisiblePos = 0;
				if (dropLocationInfo.IsDropTargetGroup )
				{
					posInfo.Level 	   = 0;
				}else if (dropLocationInfo.IsDropTargetEmptyLevel)
				{
					posInfo.Level 	   = (short) dropLocationInfo.Level; 
				}

				positionFound = true;
			}
			else
            {
                positionFound = false;
            }
            
        
			if ( !positionFound )
			{
				this.Valid = false;
				return false;
			}
			// adjust position info based on the Drop location
			if ( DropLocation.After == this.dropLocation )
            {
                posInfo.VisiblePos = (short)(posInfo.VisiblePos + 1);
            }

            		//  insert columns at the new poition - REVERSE The ORDER!! 
			for(int k = this.dragItems.Count - 1; k >= 0 ; k--)
			{
                ColumnHeader columnHeaderToInsert = dragItems[k] as ColumnHeader;
                
                if (null != columnHeaderToInsert)
					Insert(columnHeaderToInsert, posInfo);
			}
			
			return positionFound;
		}

        internal bool Insert(ColumnHeader columnHeader, PositionInfo newPosInfo)
		{				
			
			// If the level lists have not been created there is 
			// nothing to insert into.
			if ( null == this.groupColLevels )
				return false;
			
			bool retval = false;

			List<ColumnHeader> colList = groupColLevels.GetLevelColHeaderList(newPosInfo.Level);

			try
			{
				if ( colList != null )
				{
					colList.Insert(Math.Min((int) newPosInfo.VisiblePos, colList.Count), columnHeader);
					retval = true;
				}
			}
			catch(Exception)
			{
				return false;
			}
			
			return retval;
		}

        internal bool Remove(ColumnHeader columnHeader)
		{
			
			// If the level lists have not been created there is 
			// nothing to remove from.
			if ( null == this.groupColLevels )
				return false;

			// Only remove the column if its header group is the same
			// as the one that is being dropped on.
			UltraGridGroup group = columnHeader.Group;
			
			if ( null == group ||
				group.Header != this.dropGroupHeader )
				return true;        
			
			bool retval = false;

			List<ColumnHeader> colList = groupColLevels.GetLevelColHeaderList(columnHeader.Column.LevelResolved);

			if (null  != colList )
			{
				try
				{
					if ( colList.IndexOf(columnHeader) >= 0 )
					{
						colList.Remove(columnHeader);
					}

					retval = true;
				}
				catch(Exception)
				{
					return false;
				}
			}				
			
			
			return retval;
		}
			#endregion
		#endregion

	}
}
