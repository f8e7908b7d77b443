using System;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	internal class OrderedGroupColLevels
	{
		List<List<ColumnHeader>> levels;
		private int levelCount = -1;


		#region Constructors

		internal OrderedGroupColLevels(List<ColumnHeader> colHeaderList, int levelCount)
		{
			this.levelCount = levelCount;
			CreateColLevels(colHeaderList);
		}

		internal void Dispose()
		{
			// clear out the levels list
			if ( this.levels != null )
				this.Levels.Clear();
		}

		#endregion

		#region Level Properties and Methods

        internal List<ColumnHeader> GetLevelColHeaderList(int level)
		{
			if ( level < 0 || level >= this.Levels.Count )
				return null;

			return this.Levels[level];
		}

		internal List<List<ColumnHeader>> Levels
		{
			get
			{
				// instantiate at this point
				if ( this.levels == null )
                    this.levels = new List<List<ColumnHeader>>();

				return this.levels;
			}
		}

		internal int LevelCount { get { return this.levelCount; } }

		internal List<HeaderBase> GetHeaderList()
		{
            List<HeaderBase> headerList = new List<HeaderBase>() ;

			for (int i = 0; i < this.LevelCount; i++)
			{
				List<ColumnHeader> hdrList = GetLevelColHeaderList(i);	
				if ( null != hdrList )
				{
					for (int hdrCount = 0; hdrCount < hdrList.Count; hdrCount++)
					{
                        try
                        {
                            headerList.Add(hdrList[hdrCount]);
                        }
                        catch (Exception)
                        {
                            headerList.Clear();
                            headerList = null ;
                            return null;
                        }
					}
				}
			}		
			return headerList;
		}

		internal bool ClearLevels()
		{
			for(int i = 0 ; i < this.Levels.Count; i++)
			{
				List<ColumnHeader> headerList = this.Levels[i];

				if (headerList != null)
				{
					ClearLevel(headerList);
					headerList.Clear();
					headerList = null;
				}
			}
			// Clear the levels too.
			this.Levels.Clear();
			return true;
		}

		internal static bool ClearLevel(List<ColumnHeader> columnHeaderList)
		{
			if (columnHeaderList == null)
				return false;

			columnHeaderList.Clear();
			return true;
		}


		#endregion

		#region Column Methods

		internal bool CreateColLevels(List<ColumnHeader> colHeaderList)
		{

			ClearLevels();
			CreateLevel(colHeaderList, 0, 0);

			return true;
		}

        internal bool CreateLevel(List<ColumnHeader> colHeaderList, int startCol, int lastLevel)
		{
			int			levelInx    = lastLevel;
			bool		returnValue = true;
            List<ColumnHeader> level = new List<ColumnHeader>();

			// Also check for an empty table.  This will still allow
			// a level to get created in a banded table if the desire
			// is to have empty cells in that column.
			//
			if ( null != colHeaderList && 0 == colHeaderList.Count )
			{
				try
				{
					this.Levels.Add(level);
				}
				catch(Exception)
				{
					returnValue = false;
				}

				// Be sure to call the method for the next level.
				//
				if ( levelInx < this.LevelCount -1 )
				{
					this.CreateLevel(colHeaderList, 0, ++levelInx);
					return true;
				}

				return returnValue;
			}

			try
			{
				this.Levels.Add(level);

				int k;
				for(k = startCol; k < colHeaderList.Count; k++)
				{
					ColumnHeader colHeader = colHeaderList[k];

					// Skip null entries.
					//
					if ( null != colHeader )
					{
						if ( levelInx != colHeader.Column.LevelResolved )
						{
							// The remaining headers belong to the following levels.
							this.CreateLevel(colHeaderList, k, ++levelInx);
							return true;
						}

						level.Add(colHeader);
					}
				}

				// See if we should add additional levels.
				// Only call the CreateLevel method if we haven't
				// reached the last level.
				if ( k >= colHeaderList.Count && levelInx < this.LevelCount -1 )
				{
					this.CreateLevel(colHeaderList, k, ++levelInx);
					return true;
				}
			}
			catch(Exception)
			{
				returnValue = false;
			}

			return returnValue;
		}

		#endregion
	}
}
