using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid 
{

#region GroupColumnsCollection

	/// <summary>
	/// GroupColumnscollection
	/// </summary>
	[ Serializable(), ListBindable( false ) ]
    public class GroupColumnsCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, ISerializable, IEnumerable<UltraGridColumn>
	{
		#region Private Vars

		private UltraGridGroup						group;
		private bool								readOnly = false;
		private SerializedColumnID[]				serializedColumnIDs = null;
		private int initialCapacity = 5;

		#endregion Private Vars

		#region Constructor

		/// <summary>
		/// Public Constructor for the GroupColumnsCollection
		/// </summary>
		/// <param name="group"></param>
		public GroupColumnsCollection( UltraGridGroup group )
		{
			this.group = group;
		}
		#endregion Constructor

		#region Deserialization Constructors
		
		/// <summary>
		/// Special constructor used during serialization
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected GroupColumnsCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			PropertyCategories includedCategories = context.Context is PropertyCategories ? (PropertyCategories)context.Context : ~PropertyCategories.None;

			// only deserialize the Groups property if requested
			if ( (includedCategories & PropertyCategories.Groups) == 0)
				return;

			// don't deserialize group reference - set by band
			this.group = null;
			foreach (System.Runtime.Serialization.SerializationEntry entry in info)
			{
				if (entry.ObjectType == typeof(SerializedColumnID) )
				{
					SerializedColumnID temp = (SerializedColumnID)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( SerializedColumnID ), null );
					this.serializedColumnIDs[ int.Parse( entry.Name ) ] = temp;
					continue;
				}

				switch ( entry.Name )
				{
					case "Count":
						int count = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), 0 );
						this.initialCapacity = Math.Max( initialCapacity, count );
						this.serializedColumnIDs = new SerializedColumnID[ count ];
						break;
					case "Tag":		base.DeserializeTag( entry );		break;
				}
			}
		}

		/// <summary>
		/// Special method used during serialization
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (this.Count > 0)
			{
#region Obsolete - Column

				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Count", this.Count );

				for ( int i = 0; i < this.Count; i++ )
				{
					int relativeIndex = this[i].Index;
					if ( !this[i].IsBound )
						relativeIndex -= this.group.Band.Columns.BoundColumnsCount;

					SerializedColumnID serializedColumnID = new SerializedColumnID( relativeIndex, this[i].IsBound, SortIndicator.None, false, this[i].Key );
                    Infragistics.Shared.Serialization.Utils.SerializeProperty( info, i.ToString(), serializedColumnID );
				}

#endregion Obsolete - Column
			}
			else if (this.serializedColumnIDs != null && this.serializedColumnIDs.Length > 0)
			{
#region Obsolete - Column

				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Count", this.serializedColumnIDs.Length );

				for ( int i = 0; i < this.serializedColumnIDs.Length; i++ )
				{
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, i.ToString(), this.serializedColumnIDs[i] );
				}

#endregion Obsolete - Column
			}

			base.SerializeTag( info );
		}



		private void ProcessSerializedColumnIDs( SerializedColumnID[] colids )
		{
			if ( colids == null && this.group.Band != null )
				return;

			UltraGridColumn	column = null;

			for ( int i = 0; i < colids.Length; i++ )
			{
				column = null;

				try
				{
					if ( colids[i].Key.Length > 0 )
						column = this.group.Band.Columns[ colids[i].Key ];
				}
				catch ( Exception )
				{
				}

				if ( column == null )
				{
					int relativeIndex = colids[i].RelativeIndex;

					if ( !colids[i].Bound )
						relativeIndex += this.group.Band.Columns.BoundColumnsCount;

					try
					{
						column = this.group.Band.Columns[ relativeIndex ];
					}
					catch ( Exception )
					{
					}
				}

				if ( column != null )
				{
					column.InternalSetGroup( this.group );
					column.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
		}

		

		internal void InitializeFrom(GroupColumnsCollection source, PropertyCategories categories)
		{
			// Only initialize if we are including Groups
			if ((categories & PropertyCategories.Groups) != PropertyCategories.Groups)
				return;

			if (source.ShouldSerializeTag())
				this.tagValue = source.Tag;

			this.Clear();

			UltraGridColumn targetCol = null;

			if ( source.serializedColumnIDs != null )
				this.ProcessSerializedColumnIDs( source.serializedColumnIDs );
			else
			{
				if ( source.Count < 1 )
					return;

				ColumnsCollection columns = this.group.Band.Columns;

				if ( columns == null )
					return;

				for ( int index = 0; index < source.Count; index++ )
				{
					for ( int i = 0; i < columns.Count; i++ )
					{
						targetCol = columns[i];

						if ( targetCol.CanInitializeFrom(source[index ]) )
						{
							// found a match
							targetCol.Level = source[index].Level;
							targetCol.Group = this.group;
							targetCol.Header.VisiblePosition = source[index].Header.VisiblePosition;
							break;
						}
					}
				}
			}
		}

		#endregion Deserialization Constructors

		#region Base Class Overrides     
		
		/// <summary>
		/// Clears the collection when it is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			this.InternalClear();
		}
		#endregion Base Class Overrides

		#region NotSupported Base Class Overrides
    
		/// <summary>
		/// Returns whether the collection is read-only.
		/// </summary>
        public override bool IsReadOnly { get { return this.readOnly; } }

        internal void SetReadOnly( bool readOnly)
        {
            this.readOnly = readOnly;
        }

		#endregion NotSupported Base Class Overrides

		#region Properties

		/// <summary>
		/// Returns the group this collection of columns belongs to.
		/// </summary>
		public UltraGridGroup Group
		{
			get
			{
				return this.group;
			}
		}

		/// <summary>
		/// Indexer property
		/// </summary>
		public UltraGridColumn this[ int index ]
		{
			get
			{
				return (UltraGridColumn)this.GetItem( index );
			}
		}

		/// <summary>
		/// Indexer property by key
		/// </summary>
		public UltraGridColumn this[ string key ]
		{
			get
			{
				return (UltraGridColumn)this.GetItem( key );
			}
		}

		/// <summary>
		/// Initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}

		/// <summary>
		/// Bulk set/get of sub objects in this collection
		/// </summary>
		public override object[] All
		{
			get
			{
				return base.All;
			}
			set
			{
				throw new System.NotSupportedException();
			}
		}
		#endregion Properties
		#region Methods
		
		/// <summary>
		/// Called when a subobject's property has changed.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			// propagate the event out to this object's listeners.
			this.NotifyPropChange( PropertyIds.Column, propChange );
		}


		/// <summary>
		/// Add method
		/// </summary>
		public int Add( UltraGridColumn column )
		{
			return this.Add( column, -1, (short) 0 );
		}

		/// <summary>
		/// Add method used to support Visual Designer
		/// </summary>
		public int Add( UltraGridColumn column, int visiblePosition )
		{
			return this.Add( column, visiblePosition, (short) 0 );
		}

		/// <summary>
		/// Add method used to support Visual Designer
		/// </summary>
		public int Add( UltraGridColumn column, short level )
		{
			return this.Add( column, -1, level );
		}

		/// <summary>
		/// Add method
		/// </summary>
		public int Add( UltraGridColumn column, int visiblePosition, short level )
		{
			// added param checking
			//
			if ( level < 0 || level >= this.Group.Band.LevelCount )
				throw new ArgumentOutOfRangeException( SR.GetString ( "LE_ArgumentOutOfRangeException_148" ), level, SR.GetString("LE_ArgumentOutOfRangeException_311"));

			if ( column == null )
				throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_149" ) );

			// make sure it's a valid column
			//
			if ( this.group.Band != column.Band )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_153") );

			column.SetGroup( this.Group, visiblePosition, level );

			return this.IndexOf( column );
		}

		/// <summary>
		/// RemoveAt method
		/// </summary>
		public void RemoveAt( int index )
		{
			this.Remove( this[ index ] );
		}

		/// <summary>
		/// Remove method
		/// </summary>
		public void Remove( string key )
		{
			this.Remove( this[ key ] );
		}

		/// <summary>
		/// Remove method
		/// </summary>
		public void Remove( UltraGridColumn column )
		{
			if ( this.readOnly )
				throw new ArgumentException( SR.GetString( "LE_ArgumentException_152" ) );

			if ( this.IndexOf( column ) >= 0 )
			{
				column.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.InternalRemove( column );

				// Fire InitializeGroupByRow method here if we ar impleemnting
				// the interface
				//
				// Added the if check.
				// 
				if ( null != this.Group.Band )
					this.Group.Band.OnInitializeGroupByCol( column );
			}
		}

		/// <summary>
		/// Clear the collection
		/// </summary>
		public void Clear()
		{
			if ( this.readOnly )
				throw new ArgumentException( SR.GetString( "LE_ArgumentException_152" ) );

			foreach ( UltraGridColumn aColumn in this )
			{
				aColumn.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				aColumn.InternalSetGroup( null );
			}

			this.InternalClear();
		}

		/// <summary>
		/// Return an enumerator instance for this collection
		/// </summary>
		public GroupColumnEnumerator GetEnumerator()
		{
			return new GroupColumnEnumerator( this );
		}

		/// <summary>
		/// Clones this collection and returns the clone
		/// </summary>
		/// <returns></returns>
        public GroupColumnsCollection Clone()
		{
            GroupColumnsCollection retValue = new GroupColumnsCollection( this.group );
			retValue.SetReadOnly( true );
			if ( retValue != null )
			{
				for ( int i = 0; i < this.Count; i++ )
					retValue.InternalAdd( this[i] );
			}
			return retValue;
		}

		/// <summary>
		/// Changes the value of the width and/or min/max width for a particular level, where applicable, based upon the
		/// value of the width for that level.
		/// </summary>
		/// <param name="level">The level of hte group</param>
		/// <param name="levelWidth">The specific width of the column at the specified level index</param>
		/// <param name="levelMinWidth">The specific min width of the column at the specifies level index</param>
		/// <param name="levelMaxWidth">The specific max width of the column at the specified level index</param>
		/// <param name="maxActualWidth">The largest width value for the column in the group</param>
		/// <param name="minWidth">The largest min width value for all columns in the group</param>
		/// <param name="maxWidth">The smallest max width value for any column in the group</param>
		protected void AdjustWidthRangeByLevel( short level, int levelWidth, int levelMinWidth, int levelMaxWidth, ref int maxActualWidth, ref int minWidth, ref int maxWidth )
		{
			// the actual width value is the max width for all the columns in the group
			maxActualWidth    = Math.Max( maxActualWidth, levelWidth );

			if ( levelMinWidth > 0 )
			{
				// set min width to the largest of all the min widths
				minWidth  = Math.Max( minWidth, levelMinWidth );
			}

			if ( levelMaxWidth > 0 )
			{
				// for the first call we take the max width regardless of whether it was the smallest or not
				if ( maxWidth == 0 )
				{
					
					maxWidth = level > 0 ? 0 : levelMaxWidth;
				}
				else
				{
					// set max width to the smallest of all the max widths
					maxWidth = Math.Min( maxWidth, levelMaxWidth );
				}
			}
			else
			{
				// if any of the columns max width at this level is not set, then the group max width is not set
				if ( levelMaxWidth == 0 )
					maxWidth = 0;
			}
		}
		

		/// <summary>
		/// Gets the minWdith and maxWidth for a column, limiting them by the max/minWidth of columns in the column's previous and subsequent levels
		/// </summary>
		/// <param name="byMouse"></param>
		/// <param name="adjustGroupWidthAlso"></param>
		/// <param name="column"></param>
		/// <param name="minWidth"></param>
		/// <param name="maxWidth"></param>
		internal void GetColumnWidthRange( bool byMouse, bool adjustGroupWidthAlso, UltraGridColumn column, out int minWidth, out int maxWidth )
		{
			int level = column.Level;
			UltraGridColumn tempColumn = null;

			int columnLevelWidth			= 0;
			int trailingColumnsLevelWidth	= 0;
			int minWidthSum					= 0;
			int maxWidthSum					= 0;
			bool trailing					= false;

			// if the column width is fixed, the min and max widths are just the column's width
			//
			if ( column.LockedWidth )
			{
				minWidth = maxWidth = column.GetActualWidth( false );
				return;
			}

			// for each column in this level and trailing levels, add its width
			// if the column width is fixed, the min and max widths are just the column's width, otherwise add the column's min or max width
			//
			for ( int i = 0; i < this.Count; i++ )
			{
				// a) we've already handled previous levels
				// b) if we've moved past the level of the column, we can quit
				//
				if ( this[i].Level >= level )
				{
					// if we've moved past the level of the column, we can quit
					//
					if ( this[i].Level > level )
						break;

					tempColumn = this[i];

					// only worry about trailing levels
					//
					if ( column == tempColumn )
						trailing = true;
					else if ( trailing )
					{
						trailingColumnsLevelWidth += tempColumn.GetActualWidth( false );

						// if the column width is fixed, the min and max widths are just the column's width
						//
						if ( tempColumn.IsWidthFixed( byMouse, false, null ) )
						{
							minWidthSum += tempColumn.GetActualWidth( false );
							maxWidthSum += tempColumn.GetActualWidth( false );
						}
						else
						{
							minWidthSum += tempColumn.MinWidth;
							// only add if it's > 0
							if ( tempColumn.MaxWidth != 0 )
								maxWidthSum += tempColumn.MaxWidth;
						}
					}
					columnLevelWidth += tempColumn.GetActualWidth( false );
				}
			}

			if ( trailing )
			{
				minWidth = column.MinWidth;

				if ( adjustGroupWidthAlso )
				{
					int tempReduction = 0;
					int tempGroupWidth = 0;
					int tempWidth = 0;
					this.GetGroupWidthRange( byMouse, false, ref tempWidth, ref tempGroupWidth, ref tempReduction );
	
					// no group max width
					// Only assign to maxWidth once.
					//
					if ( tempGroupWidth == 0 )
						maxWidth = column.MaxWidth;
					else if ( column.MaxWidth == 0 )
						maxWidth = column.GetActualWidth( false ) + tempGroupWidth - columnLevelWidth;
					else
						maxWidth = Math.Min( column.GetActualWidth( false ) + tempGroupWidth - columnLevelWidth, column.MaxWidth );
				}
				else
				{
					int currentGroupWidth = this.group.GetActualWidth( false );

					int groupWidthDiff = ( currentGroupWidth > columnLevelWidth ) ? ( currentGroupWidth - columnLevelWidth ) : 0;
					maxWidth = 
						column.GetActualWidth( false ) +
						groupWidthDiff +
						trailingColumnsLevelWidth - minWidthSum;

					// user set a max on this column, so limit it to that.
					if ( column.MaxWidth > 0 )
						maxWidth = Math.Min( maxWidth, column.MaxWidth );
				}
			}
			else // common case
			{
				minWidth = column.MinWidth;
				maxWidth = column.MaxWidth;
			}
		}



		/// <summary>
		/// Gets the min and max width for the group
		/// </summary>
		/// <param name="byMouse"></param>
		/// <param name="groupResize"></param>
		/// <param name="minWidth"></param>
		/// <param name="groupMaxWidth"></param>
		/// <param name="width"></param>
		internal void GetGroupWidthRange( bool byMouse, bool groupResize, ref int minWidth, ref int groupMaxWidth, ref int width )
		{
			short level;
			short prevLevel				= -1;
			int levelWidth				= 0;
			int levelMinWidthSum		= 0;
			int levelMaxWidthSum		= 0;
			bool inNoMaxWidthCol		= false; // we'll only have a max width for the group if all columns have a max width
			
			width = minWidth = groupMaxWidth = 0;

			for ( int i = 0; i < this.Count; i++ )
			{
				level = (short)this[i].Level;

				if ( prevLevel < 0 )
					prevLevel = level;
				else if ( prevLevel != level )
				{
					// we've moved on to next level, so deal with the previous one now
					if ( inNoMaxWidthCol )
						levelMaxWidthSum = 0;

					this.AdjustWidthRangeByLevel( prevLevel, levelWidth, levelMinWidthSum, levelMaxWidthSum, ref width, ref minWidth, ref groupMaxWidth );

					// set up level totals for the next level
					prevLevel = level;
					levelWidth = levelMinWidthSum = levelMaxWidthSum = 0;
				}

				levelWidth += this[i].GetActualWidth( );

				if ( this[i].IsWidthFixed( byMouse, groupResize, null ) )
				{
					levelMinWidthSum += this[i].GetActualWidth( false );
					levelMaxWidthSum += this[i].GetActualWidth( false );
				}
				else
				{
					levelMinWidthSum += this[i].MinWidth;

					// if one column does not have a max width, there is no group max width, since
					// each column can have an infinite width
					if ( 0 == this[i].MaxWidth )
						inNoMaxWidthCol = true;
					else
						levelMaxWidthSum += this[i].MaxWidth;
				}
			}

			if ( inNoMaxWidthCol )
				levelMaxWidthSum = 0;

			// execute for the last level
			if ( prevLevel > -1 )
				this.AdjustWidthRangeByLevel( prevLevel, levelWidth, levelMinWidthSum, levelMaxWidthSum, ref width, ref minWidth, ref groupMaxWidth );

			if ( groupResize )
			{
				// force the width to be what is set by the mouse drag
				int groupWidth = this.group.GetActualWidth( false );

				if ( minWidth > 0 )
					width = Math.Max( minWidth, groupWidth );
				
				if ( groupMaxWidth > 0 )
					width = Math.Min( groupMaxWidth, Math.Max( minWidth, groupWidth ) );
			}
		}



		/// <summary>
		/// Adjusts the widths of the columns in a column level
		/// </summary>
		/// <param name="indexStart"></param>
		/// <param name="byMouse"></param>
		/// <param name="groupResize"></param>
		/// <param name="duringDrag"></param>
		/// <param name="groupWidth"></param>
		/// <param name="columnAdded"></param>
		/// <param name="column"></param>
		protected void AdjustLevelWidths( int indexStart, bool byMouse, bool groupResize, bool duringDrag, int groupWidth, bool columnAdded, UltraGridColumn column )
		{
			int endLevelIndex			= 0;
			short numPropColumns		= 0;	// number of columns that resize proportionally
			short numProp2Columns		= 0;	// number of prop columns that resize proportionally without a maxwidth
			bool isFixed				= false;
			int levelWidth				= 0;
			int widthToHandle			= 0;
			int colWidth				= 0;
			int colMinWidth				= 0;
			int colMaxWidth				= 0;
			int levelFixedWidth			= 0;
			int levelMinWidth			= 0;
			int levelMaxWidth			= 0;
			int totalPropWidth			= 0;
			int totalPropMinWidth		= 0;
			bool levelNoMaxWidth		= false;
			bool columnInLevel			= false;

			int level					= this[indexStart].Level;
			UltraGridColumn curcolumn;

			// find the min and max values for each level as well as
			// the number of resizeable columns in that level
			//
			for ( int i = indexStart; i < this.Count; i++ )
			{
				curcolumn = this[i];

				// Skip hidden columns
				//
				if ( curcolumn.HiddenResolved )
					continue;

				if ( level != curcolumn.Level )
					break;
			
				colWidth		= curcolumn.GetActualWidth( true );
				colMinWidth		= curcolumn.MinWidth;
				colMaxWidth		= curcolumn.MaxWidth;

				isFixed = curcolumn.IsWidthFixed( byMouse, groupResize, null );

				// if the min and max widths are the same, it's essentially fixed
				if ( colMaxWidth > 0 && colMaxWidth - colMinWidth <= 0 )
					isFixed = true;

				if ( column != null && column == curcolumn )
					columnInLevel = true;

				if ( isFixed )
				{
					levelFixedWidth		+= colWidth;
					
					// it can resize
				}
				else if ( column == null || column != curcolumn )
				{
					// do not resize the column we are dragging/ dropping
					// on the level. This is an attempt to keep the width
					// of that column intact.
					//

					if ( curcolumn.ProportionalResizeResolved )
					{
						numPropColumns += 1;
							
						// prop column
						totalPropWidth		+= colWidth;
						totalPropMinWidth	+= colMinWidth;
						if ( colMaxWidth == 0 )
							numProp2Columns		+= 1;
					}
					else
					{
						levelWidth			+= colWidth;
						levelMinWidth		+= colMinWidth;
						levelMaxWidth		+= colMaxWidth;
					
						// no max width for a non-prop column means no max width for the level
						if ( colMaxWidth == 0 )
							levelNoMaxWidth = true;
					}
				}

				// we'll use this to see if we've gone beyond the bounds of the group
				//
				widthToHandle	+= curcolumn.GetActualWidth( true );
				endLevelIndex	= i;
			}

			// if there are no columns at this level, no way to resize!
			if ( widthToHandle == 0 )
				return;

			// if the column is on this level, do not adjust widths, or we will mess up the sizes of the other columns
			//
			if ( columnInLevel )
				return;


			// see if a level in the group went beyond that groups width.
			// if so we'll try and adjust the column widths
			//
			int groupWidthDiff = groupWidth - widthToHandle;

			// since the columns fit, we have no widths to adjust
			if ( groupWidthDiff == 0 )
				return;

			if ( levelNoMaxWidth )
				levelMaxWidth = 0;

			// if the group isn't sized as wide as the width it wants,
			// look for proportionally resizeable columns we can make larger
			//
			// This mean this level is taking up more space than is available for the group,
			// so we must see if shinking the width of this group makes sense,
			// and actully shrink it down.

			int widthUsed		= groupWidthDiff;
			int origGroupWidth	= 0;
			int widthRemaining	= 0;
			int amtUsed;
			int totalAmtUsed = 0; // total amount used across all columns

			if ( numPropColumns > 0 )
			{
				if ( groupWidthDiff < 0 )
				{
					origGroupWidth = Math.Max( groupWidthDiff, totalPropMinWidth - totalPropWidth );
					widthUsed		= origGroupWidth;
					widthRemaining	= origGroupWidth;
				}
				else
				{
					origGroupWidth = groupWidth - widthToHandle;
					widthUsed		= origGroupWidth;
					widthRemaining	= origGroupWidth;
				}

				// we need to add proportional sizes to the columns
				int originalWidthDiff = widthRemaining;

				for ( int i = indexStart; i < this.Count; i++ )
				{
					if ( widthUsed == 0 )
						break;

					if ( level != this[i].Level )
						break;

					// we can't resize the column we are dropping on to using this method
					if ( column != null && column == this[i] )
						continue;

					isFixed = this[i].IsWidthFixed( byMouse, groupResize, null );
					
					if ( !this[i].ProportionalResizeResolved || isFixed )
						continue;

					colWidth		= this[i].GetActualWidth( true );
					numPropColumns = (short)(numPropColumns - 1);
					colMinWidth		= this[i].MinWidth;
					colMaxWidth		= this[i].MaxWidth;

					if ( widthRemaining < 0 )
					{
						if ( numPropColumns > 0 )
							amtUsed = originalWidthDiff * colWidth / totalPropWidth;
						else
							amtUsed = Math.Max( widthUsed, colMinWidth - colWidth );

						amtUsed = Math.Max( widthUsed, amtUsed );
					}
					else
					{
						if ( numPropColumns > 0 )
							amtUsed = originalWidthDiff * colWidth / totalPropWidth;
						else if ( colMaxWidth > 0 )
							amtUsed = Math.Min( widthUsed, colMaxWidth - colWidth );
						else
							amtUsed = widthUsed;

						amtUsed = Math.Min( widthUsed, amtUsed );
					}

					if ( amtUsed != 0 )
					{
						int newWidth = colWidth + amtUsed;

						if ( colMaxWidth > 0 && newWidth > colMaxWidth )
							newWidth = colMaxWidth;

						if ( colMinWidth > 0 && newWidth < colMinWidth )
							newWidth = colMinWidth;

						amtUsed = newWidth - colWidth;

						widthUsed -= amtUsed;

						// Const the col at the size we've negotiated
						//
						if ( duringDrag )
							this[i].SetWidthDuringDrag( colWidth + amtUsed );
						else
							this[i].SetWidth( colWidth + amtUsed, byMouse, false, false, false, groupResize, true );

						totalAmtUsed += amtUsed;
					}
				}
			}

			// If there were no prop columns to resize, or the were not enough available, then
			// Give the extra width to some fixed column
			//
			widthRemaining = groupWidthDiff - totalAmtUsed;

			if ( widthRemaining != 0 )
			{
				// Whether no visible column has been processed yet in this level
				//
				bool firstColumn = true;

				for ( int i = endLevelIndex; i >= 0; i-- )
				{
					if ( level != this[i].Level )
						return;

					// Skip hidden columns
					//
					if ( this[i].HiddenResolved )
						continue;

					isFixed = this[i].IsWidthFixed( byMouse, groupResize, null );

					// See if the col is not fixed
					//
					if ( !isFixed && ( column == null || column != this[i] ) )
					{
						// do not resize the column we are dragging/ dropping
						// on the level. This is an attempt to keep the width
						// of that column intact.
						//

						if ( !this[i].ProportionalResizeResolved )
						{
							colWidth = this[i].GetActualWidth( true );

							if ( groupWidthDiff < 0 )
							{
								colMinWidth = this[i].MinWidth;
								amtUsed = Math.Max( widthRemaining, colMinWidth - colWidth );
							}
							else
							{
								colMaxWidth = this[i].MaxWidth;
								if ( colMaxWidth == 0 )
									amtUsed = widthRemaining;
								else
									amtUsed = Math.Min( widthRemaining, colMaxWidth - colWidth );
							}

							if ( amtUsed != 0 )
							{
								widthRemaining -= amtUsed;

								// the first column is only resized when the group is being resized
								if ( !firstColumn || groupResize )
								{
									// If we're resizing during the drag operation,
									// don't size the band just yet. We'll do it at
									// the end of the drag operation. This prevents
									// flicker
									if ( duringDrag )
									{
										this[i].SetWidthDuringDrag( colWidth + amtUsed );
									}
									else
									{
										this[i].SetWidth( colWidth + amtUsed, byMouse, false, false, false, groupResize, true );
									}
								}

								// if we are completely accomodated, we can break out of the loop now
								if (widthRemaining == 0)
									return;
							}
						}
					}

					firstColumn = false;
					
					if ( this[i] == this[0] )
						return;
				}
			}
		}

		/// <summary>
		/// Adjusts the width of the group to the width range of its columns.
		/// </summary>
		/// <param name="byMouse"></param>
		/// <param name="groupResize"></param>
		/// <param name="duringDrag"></param>
		internal void AdjustGroupWidth( bool byMouse, bool groupResize, bool duringDrag )
		{
			if ( this.group != null )
				this.group.groupWidthNeedsAdjusting = false;

			int minWidth = 0;
			int maxWidth = 0;
			int width = 0;
			this.GetGroupWidthRange( byMouse, groupResize, ref minWidth, ref maxWidth, ref width );

			if ( duringDrag )
			{
				this.group.SetWidthDuringDrag( width );
			}
			else
			{
				this.group.SetWidth( width, byMouse, false, false, true);
			}
		}



		/// <summary>
		/// The main method to layout columns. Called from the band/group layout's PerformLayoutColumns method
		/// </summary>
		/// <param name="byMouse"></param>
		/// <param name="groupResize"></param>
		/// <param name="duringDrag"></param>
		/// <param name="fireGroupResizeEvent"></param>
		/// <param name="columnAdded"></param>
		/// <param name="column"></param>
		internal void AdjustAllColumnWidths( bool byMouse, bool groupResize, bool duringDrag, bool fireGroupResizeEvent, bool columnAdded, UltraGridColumn column )
		{
			short level;
			short prevLevel		= -1;
			int groupWidth		= 0;
			int minWidth		= 0;
			int maxWidth		= 0;


			this.GetGroupWidthRange( byMouse, groupResize, ref minWidth, ref maxWidth, ref groupWidth );

			groupWidth = Math.Max( minWidth, groupWidth );
			if ( maxWidth > 0 )
				groupWidth = Math.Min( groupWidth, maxWidth );

			// move across each level adjusting the level widths
			for ( int i = 0; i < this.Count; i++ )
			{
				level = (short)this[i].Level;

				if ( prevLevel < 0 )
				{
					prevLevel = level;
					this.AdjustLevelWidths( i, byMouse, groupResize, duringDrag, groupWidth, columnAdded, column );
				}
				else if ( prevLevel != level )
				{
					prevLevel = level;
					this.AdjustLevelWidths( i, byMouse, groupResize, duringDrag, groupWidth, columnAdded, column );
				}
			}

			if ( duringDrag )
			{
				this.group.SetWidthDuringDrag( groupWidth );
			}
			else
			{
				this.group.SetWidth( groupWidth, byMouse, fireGroupResizeEvent, false, false );
			}
		}


		/// <summary>
		/// Finds the position of a column in the group based on header table coordinates
		/// </summary>
		/// <param name="column"></param>
		/// <param name="visiblePosition"></param>
		/// <param name="level"></param>
		/// <returns></returns>
		internal bool GetPosition( UltraGridColumn column, ref int visiblePosition, ref short level )
		{
			int returnIndex = -1;
			short colLevel = -1;
			short prevLevel = -1;
			int levelpos = 0;
		
			for ( int i = 0; i < this.Count; i++ )
			{
				colLevel = (short)this[i].Level;
				if ( prevLevel < 0 )
					prevLevel = colLevel;
				else if ( prevLevel != colLevel )
				{
					// new level, reset the index
					prevLevel = colLevel;
					levelpos = 0;
				}
				else
					levelpos += 1;

				if ( this[i ] == column )
				{
					// Found the column
					returnIndex = levelpos;
					break;
				}
			}

			visiblePosition = returnIndex;
			level = colLevel;

			return true;
		}

		/// <summary>
		/// Sets the position of a column in the group based on header table coordinates
		/// </summary>
		/// <param name="column"></param>
		/// <param name="newPosition"></param>
		/// <param name="newLevel"></param>
		/// <param name="changed"></param>
		/// <returns></returns>
		internal bool SetPosition( UltraGridColumn column, short newPosition, short newLevel, ref bool changed )
		{
			if ( this.readOnly )
				throw new ArgumentException( SR.GetString( "LE_ArgumentException_152" ) );

			changed = false;
			int	curIndex		= -1;
			short  curLevel		= -1;

			// get the current position
			if ( !GetPosition( column, ref curIndex, ref curLevel ) )
				return false;

			// return false if invalid index
			if ( curIndex < 0 )
				return false;

			// nothing to do if no changes
			if ( curIndex == newPosition && curLevel == newLevel )
				return true;

			// remove and insert at new position/add
			this.Remove( column );
			
			column.InternalSetGroup( this.Group );
			
			this.InternalAdd( column, newPosition, newLevel );
			changed = true;
			return true;
		}

		/// <summary>
		/// Sets the position of a column based on header table coordinates
		/// </summary>
		/// <param name="column"></param>
		/// <param name="newPosition"></param>
		/// <param name="changed"></param>
		/// <returns></returns>
		internal bool SetVisiblePosition( UltraGridColumn column, short newPosition, out bool changed )
		{
			if ( this.readOnly )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_152") );

			changed = false;
			
			// get the column's current level
			short curLevel = -1;

			if ( !GetLevel( column, ref curLevel ) )
				return false;

			// now call the main SetPosition method
			return this.SetPosition( column, newPosition, curLevel, ref changed );
		}

		/// <summary>
		/// Returns the position of a column based on header table coordinates
		/// </summary>
		/// <param name="column"></param>
		/// <param name="visiblePosition"></param>
		/// <returns></returns>
		internal bool GetVisiblePosition( UltraGridColumn column, out int visiblePosition )
		{
			visiblePosition = -1;

			// now call the main GetPosition method with the level dummy parameter
			short dummy = -1;
			return this.GetPosition( column, ref visiblePosition, ref dummy );
		}

		/// <summary>
		/// Sets the level of the column
		/// </summary>
		/// <param name="column"></param>
		/// <param name="newLevel"></param>
		/// <param name="changed"></param>
		/// <returns></returns>
		internal bool SetLevel( UltraGridColumn column, short newLevel, out bool changed )
		{
			if ( this.readOnly )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_152") );

			changed = false;
			
			// convert the level to a position value of -1
			return this.SetPosition( column, -1, newLevel, ref changed );
		}

		/// <summary>
		/// Returns the level of the column
		/// </summary>
		/// <param name="column"></param>
		/// <param name="newLevel"></param>
		/// <returns></returns>
		internal bool GetLevel( UltraGridColumn column, ref short newLevel )
		{
			// convert the level to a position value of -1
			int dummy = -1;
			return this.GetPosition( column, ref dummy, ref newLevel );
		}


		/// <summary>
		/// Swaps the position of two columns.
		/// </summary>
		/// <param name="ColOne"></param>
		/// <param name="ColTwo"></param>
		public void Swap( UltraGridColumn ColOne, UltraGridColumn ColTwo )
		{
			if ( this.readOnly )
				throw new ArgumentException(SR.GetString("LE_ArgumentException_152"));

			int ColOneIndex = -1;
			int ColTwoIndex = -1;

			UltraGridColumn col1 = null;
			UltraGridColumn col2 = null;
			
			for ( int i = 0; i < this.Count; i++ )
			{
				if ( ColOne == this[i] )
				{
					ColOneIndex = i;
					col1 = this[i];
				}
				else if ( ColTwo == this[i] )
				{
					ColTwoIndex = i;
					col2 = this[i];
				}
			}

			if ( ColOneIndex == -1 || ColTwoIndex == -1 )
				throw new ArgumentException(SR.GetString("LE_System.ArgumentException_152"));
			
			int ColOneLevel = ColOne.Level;
			int ColTwoLevel = ColTwo.Level;

            col1.InternalSetLevel( ColTwoLevel, false  );
            col2.InternalSetLevel( ColOneLevel, false  );

			this.List[ ColOneIndex ] = this.List[ ColTwoIndex ];
			this.List[ ColTwoIndex ] = col1;
			
			if ( this.group != null)
				this.group.groupWidthNeedsAdjusting = true;

			// Notify the listeners, so  the layout is invalidated.
			this.NotifyPropChange( PropertyIds.Columns );
		}



		/// <summary>
		/// Adds a column to the collection with the right setting for
		/// layout and the group's group-by state
		/// </summary>
		/// <param name="column"></param>
		/// <returns></returns>
		internal int InternalAdd( UltraGridColumn column )
		{
			if ( column == null || this.group.Band != column.Band )
				throw new ArgumentException(SR.GetString("LE_ArgumentException_153") );

			column.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			return base.InternalAdd( column );
		}

		/// <summary>
		/// Inserts a column into the collection at the specified index.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="column"></param>
		internal void InternalInsert( int index, UltraGridColumn column )
		{
			if ( this.readOnly )
				throw new ArgumentException(SR.GetString("LE_ArgumentException_152") );

			if ( column == null || this.group.Band != column.Band )
				throw new ArgumentException(SR.GetString("LE_ArgumentException_153") );

			column.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			base.InternalInsert( index, column );
		}

		/// <summary>
		/// Adds a column at the specified position within the specified level.
		/// </summary>
		/// <param name="column"></param>
		/// <param name="visiblePosition"></param>
		/// <param name="level"></param>
		internal void InternalAdd(UltraGridColumn column, int visiblePosition, int level )
		{
			int	index = 0;
			int getIndex = -1;
	
			short prevLevel = -1;
			int prevIndex = 0;
			short colLevel = 0;

			for ( int i = 0; i < this.Count; index++, i++ )
			{
				colLevel = (short)this[i].Level;

				if ( prevLevel < 0) 
					prevLevel = colLevel;
				else if ( prevLevel != (int)colLevel)
				{
					prevLevel = colLevel;
					prevIndex = 0;
				}
				else
					// same level as last column
					prevIndex += 1;

				// Now determine where to pos the col in the collection based on parameters
				// PositionRelativeToSpecifiedPos
				if ( level == (int)colLevel )
				{
					if ( visiblePosition != prevIndex )
						continue;
					else
					{
						getIndex = index;
						break;
					}
				}
				else if ( level < (int)colLevel ) 
				{
					getIndex = index;
					break;
				}
			}
			// if we could find a position to insert this col
            if ( 0 <= getIndex && getIndex <= this.Count )
				this.InternalInsert( getIndex, column );
			else
				this.InternalAdd( column );

			column.InternalSetLevel( level, false );

			// notify the group to resort its collection
			this.Group.OnColumnsChanged();

			// force a relayout the next time the element is created
			if ( group != null )
				group.groupWidthNeedsAdjusting = true;
		}

		/// <summary>
		/// Removes a column from the collection.
		/// </summary>
		/// <param name="column"></param>
		internal void InternalRemove( UltraGridColumn column )
		{
			base.InternalRemove( column );
			column.InternalSetGroup(null);
			this.Group.OnColumnsChanged();

			// force a relayout the next time the element is created
			if ( this.group != null)
				this.group.groupWidthNeedsAdjusting = true;
		}


		/// <summary>
		/// Special method used to do initialization of band when collection is deserialized
		/// </summary>
		/// <param name="band"></param>
		/// <param name="group"></param>
		internal void InitBand( UltraGridBand band, UltraGridGroup group )
		{
			this.group = group;

			// now that we are all setup, process the columns
			this.ProcessSerializedColumnIDs( this.serializedColumnIDs );
		}

		/// <summary>
		/// Called when collection is being duserialized
		/// </summary>
		/// <param name="columns"></param>
		internal void InitDuringDeserialization( UltraGridColumn[] columns )
		{
			base.InternalClear();

			for (int i = 0; i < columns.Length; i++)
			{
				// add the columns
				if ( columns[i] != null )
					base.InternalAdd(columns[i]);
			}

			if ( this.group != null )
				this.group.groupWidthNeedsAdjusting = true;

		}

		#endregion Methods

        #region IEnumerable<UltraGridColumn> Members

        IEnumerator<UltraGridColumn> IEnumerable<UltraGridColumn>.GetEnumerator()
        {
            foreach (UltraGridColumn column in this)
                yield return column;
        }

        #endregion
    }
	#endregion GroupColumnsCollection

	#region GroupColumnEnumerator
	/// <summary>
	/// GroupColumnEnumerator
	/// </summary>
    public class GroupColumnEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Main constructor.  Takes the collection it is to enumerate.
		/// </summary>
		/// <param name="columns"></param>
		public GroupColumnEnumerator( GroupColumnsCollection columns ) : base( columns )
		{
		}
		/// <summary>
		/// Indexer property.
		/// </summary>
		public UltraGridColumn Current
		{
			get
			{
				return (UltraGridColumn)((IEnumerator)this).Current;
			}
		}
	}
	#endregion GroupColumnEnumerator
}
