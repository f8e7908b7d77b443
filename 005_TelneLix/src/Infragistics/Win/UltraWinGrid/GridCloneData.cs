// Small holders the grid's column and group code keeps while a column or group is dragged, sized or swapped
// (clone data, position info), and the id that finds a group again by key or index.
using System;

namespace Infragistics.Win.UltraWinGrid
{
	#region ColumnCloneData

	// What a clone of a column (made for a drag, size or swap) holds of the column it was cloned from.
	//
	internal class ColumnCloneData
	{
		internal UltraGridColumn clonedFromCol;
		internal int width;
		internal int visiblePosition;
	}

	#endregion // ColumnCloneData

	#region GroupCloneData

	// What a clone of a group (made for a drag, size or swap) holds of the group it was cloned from.
	//
	internal class GroupCloneData
	{
		internal UltraGridGroup clonedFromGroup;
		internal int width;
		internal int minWidth;
		internal int maxWidth;
		internal int visiblePosition;
	}

	#endregion // GroupCloneData

	#region PositionInfo

	// The place of a column or group: its group, its level and its visible position.
	//
	internal class PositionInfo
	{
		private UltraGridGroup group;
		private short level;
		private short visiblePos;

		internal UltraGridGroup Group
		{
			get { return this.group; }
			set { this.group = value; }
		}

		internal short Level
		{
			get { return this.level; }
			set { this.level = value; }
		}

		internal short VisiblePos
		{
			get { return this.visiblePos; }
			set { this.visiblePos = value; }
		}
	}

	#endregion // PositionInfo

	#region SerializedGroupID

	// Identifies a group by its key and its index, for finding the matching group in another band.
	//
	internal class SerializedGroupID
	{
		private int relativeIndex;
		private string key;

		internal SerializedGroupID( int relativeIndex, string key )
		{
			this.relativeIndex = relativeIndex;
			this.key = null != key ? key : string.Empty;
		}

		internal int RelativeIndex { get { return this.relativeIndex; } }
		internal string Key { get { return this.key; } }
	}

	#endregion // SerializedGroupID
}
