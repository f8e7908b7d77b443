using System;
using System.Collections.Generic;
using System.Text;
using Infragistics;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Runtime.Serialization;
using System.Security;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Serialization.Formatters;
using System.Runtime;
using System.Text.RegularExpressions;
using Infragistics.Win.AppStyling;
using System.Drawing.Design;
using System.Drawing.Imaging;



using RuntimeEnum = Infragistics.Win.UltraWinGrid;
using RuntimeProp = Infragistics.Win.UltraWinGrid.UltraGridColumn;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.CalcEngine;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridColumn

    /// <summary>
    /// Represents a column in an <b>UltraGridBand</b> object.
    /// </summary>
    /// <remarks>
    /// <para class="body">Every <b>UltraGrid</b> object contains one or more <b>UltraGridBand</b> objects. Within each band exists zero or more column objects. These objects can be used to control behavior, style, formatting and other characteristics on a per column basis.</para>
    /// </remarks>
    public partial class UltraGridColumn : KeyedSubObjectBase, ISerializable, IValueListsCollectionProvider, ILayoutChildItem, IGridBagConstraint, IEditType, IFormulaProviderEx, IProvideRowLayoutColumnInfo
	{
        ///<summary>
        /// Overloaded. Sets the width of the column. (Internal)
        ///</summary>
        ///<param name="newWidth">New column width</param>
        ///<param name="byMouse">True if this was changed via a drag by the mouse</param>
        ///<param name="fireEvents">Raises <b>BeforeColPosChanged</b> and <b>AfterColPosChanged</b> events</param>
        ///<param name="adjustAllColsInGroup">True if want the width of the group adjusted if this column is in a group. AutoFit passes false</param>
        ///<param name="adjustGroupWidthAlso">True if adjust the group width to accommodate column's new size (false in event this is called from UltraGroup.AdjustGroupWidth)</param>
        ///<param name="syncOtherColumns">True if want to sync up synchronized columns' 2 columns that are linked</param>
        ///<param name="enforceColumnMinWidthMaxWidth">True if want the width set to the exact width regardless of the min and max range of the column width (also affects group if in one)</param>
        ///<param name="autoFit">True if calling from AutoFit columns to disable setting designer dirty</param>
        internal void SetWidth(int newWidth, bool byMouse, bool fireEvents,
			bool adjustAllColsInGroup, bool adjustGroupWidthAlso,
			bool syncOtherColumns, bool enforceColumnMinWidthMaxWidth, bool autoFit)
		{
			int minWidth;
			int maxWidth;

			if (enforceColumnMinWidthMaxWidth)
			{
				minWidth = this.MinWidthActual;
				maxWidth = this.MaxWidthActual;
			}
			else
			{
				this.GetColumnWidthRange( byMouse, adjustGroupWidthAlso, out minWidth, out maxWidth );
			}

			newWidth = Math.Max( newWidth, minWidth);

			if (maxWidth > minWidth)
				newWidth = Math.Min( newWidth, maxWidth);
			
			if ( newWidth == this.Width )
				return;

			// Remember the actual width before changing it
			//
			int actualWidth = this.GetActualWidth();
			
			UltraGridBase grid = this.Band.Layout.Grid as UltraGridBase;

			if ( fireEvents && grid != null )
			{
				// Fire BeforeColPosChanged event to obtain permission

				ColumnHeader[] columnHeaders = new ColumnHeader[1];
				UltraGridColumn clone = null;
				if ( null == columnHeaders )
					throw new OutOfMemoryException( SR.GetString("LE_Exception_90") );

				clone = this.Clone(PosChanged.Sized);

				if ( null == clone )
					throw new OutOfMemoryException( SR.GetString("LE_Exception_91") );
				if ( null == clone.CloneData )
					throw new OutOfMemoryException( SR.GetString("LE_Exception_92") );

				clone.CloneData.width = newWidth;
				clone.width = newWidth;
				columnHeaders[0] = clone.Header;
				
				BeforeColPosChangedEventArgs e1 = new BeforeColPosChangedEventArgs( PosChanged.Sized, columnHeaders );
                grid.FireCommonEvent(CommonEventIds.BeforeColPosChanged, e1);

				bool cancel = e1.Cancel;
				if ( cancel )
					return;

				this.width = clone.CloneData.width;
				this.hasWidthSet = true;

				if ( syncOtherColumns)
				{
					if (this.NextLinkedListItem != null || this.PrevLinkedListItem != null)
					{
						this.SynchColsOnWidthChange(this.width - actualWidth, true);

                        if (this.synchronizedWidth != 0)
						    this.synchronizedWidth = this.width;
					}
					else
					{
						UltraGridGroup group  = this.GroupResolved;

						if ( group != null && adjustAllColsInGroup )
							group.AdjustAllColumnWidths( 
								true,
								false,
								false,
								false,
								false,
								this);
					}
				}

				this.NotifyPropChange(PropertyIds.Width);

				columnHeaders[0] = this.Header; 
               grid.FireCommonEvent(CommonEventIds.AfterColPosChanged, new AfterColPosChangedEventArgs(PosChanged.Sized, columnHeaders));
			}
			else
			{
				this.width = newWidth;
				this.hasWidthSet = true;
				// If this column is synced with other columns, re-sync their widths
				if (this.synchronizedWidth != 0)
					this.synchronizedWidth = this.width;

				
				if (syncOtherColumns && (this.NextLinkedListItem != null || this.PrevLinkedListItem != null))
				{
					this.SynchColsOnWidthChange(this.width - actualWidth, false);
				}
				else
				{
					UltraGridGroup group  = this.GroupResolved;

					if ( group != null && adjustAllColsInGroup )
						group.AdjustAllColumnWidths( 
							true,
							false,
							false,
							false,
							false,
							this);
				}

                // We should not notify property change in design-time autofit. 
                if (!autoFit || grid == null || !grid.DesignMode)
    				this.NotifyPropChange(PropertyIds.Width);
			}
		}

		#region HasWidthSet - Internal

		[Browsable(false)]
		internal bool HasWidthSet
		{
			get
			{
				return this.hasWidthSet;
			}
			set
			{
				this.hasWidthSet = value;
			}
		}

		#endregion

		#region PositionInfo - Internal

		internal PositionInfo PositionInfo 
		{
			get 
			{
				PositionInfo posInfo = new PositionInfo();
				posInfo.Level      = (short)this.Level;
				posInfo.Group      = this.Group;
				posInfo.VisiblePos = (short)this.InternalGetVisiblePosition();
				return posInfo;
			}
		}

		#endregion

		#region SetPositionInfo
		internal bool SetPositionInfo( PositionInfo posInfo ) 
		{
			
			if (this.CloneData == null)
				return false;

			this.CloneData.visiblePosition = posInfo.VisiblePos;
			return true;
		}
		#endregion //SetPositionInfo
		



		#region SetGroup

        internal void SetGroup( UltraGridGroup group, 
							    int visiblePosition,
								int level )
		{
			bool throwExceptionIfBadLevel = false;

			if (group != null && group.Band != this.Band)
				throw new Exception( SR.GetString("LE_Exception_93"));

			if ( level < 0 || level >= this.Band.LevelCount )
			{
				if ( throwExceptionIfBadLevel )
					throw new Exception( SR.GetString("LE_Exception_94"));

				level = this.Band.LevelCount - 1;
			}

			if ( this.Group == group )
				return;

			GroupColumnsCollection groupColumns = group == null ? 
				this.Group.Columns : group.Columns;

			if ( group != null )
			{
				if ( this.group != null )
					this.group.Columns.InternalRemove( this );

				this.group = group;

				groupColumns.InternalAdd( this, visiblePosition, level );

			}
			else
			{
				groupColumns.InternalRemove( this );
				this.level = 0;
				this.group = null;
			}

			this.level = level;

			this.DirtyHasColSpan();

			this.NotifyPropChange( PropertyIds.Group);
		}

		#endregion SetGroup
		
		#region InitSortIndicator

		internal void InitSortIndicator(SortIndicator sortIndicator) { this.sortIndicator = sortIndicator; }

		#endregion // InitSortIndicator	
	
		#region InitBand

		internal void InitBand( UltraGridBand band, bool calledFromEndInit)
		{
			this.band = band;
			
			if ( calledFromEndInit )
			{
				if ( this.band != null && this.groupId != 0 )
					this.group = this.band.Groups.GetGroupFromInternalID( this.groupId);
			}
			else
			{
				if ( this.band != null && this.cellAppearanceHolder != null )
					this.cellAppearanceHolder.Collection = this.band.Layout.Appearances;

				if ( this.header != null )
					this.header.InitColumn( this);
			}

			if ( this.rowLayoutColumnInfo != null )
				this.rowLayoutColumnInfo.InitColumn( this );
		}

		#endregion // InitBand	
		
		#region InternalSetVisiblePosition

		internal void InternalSetVisiblePosition (int newVisPos)
		{
			bool posChanged;
			InternalSetVisiblePosition(newVisPos, out posChanged);
		}

		internal void InternalSetVisiblePosition (int newVisPos, out bool posChanged)
		{
			if ( this.cloneData != null )
				throw new System.NotSupportedException( SR.GetString("LE_NotSupportedException_95"));

			posChanged = false;
			if (this.Group == null || this.Band == null || this.Band.RowLayoutStyle == RowLayoutStyle.GroupLayout)
				this.Band.SetVisiblePosition( this, newVisPos, out posChanged );
			else
			{
				// set the position of the column relative to the other columns in its group
				GroupColumnsCollection groupColumns = this.Group.Columns;
				if (groupColumns == null)
					throw new OutOfMemoryException();

				groupColumns.SetVisiblePosition(this, (short)newVisPos, out posChanged);
			}

			if (posChanged)
				this.NotifyPropChange( PropertyIds.VisiblePosition );
		}

        #endregion InternalSetVisiblePosition

        #region InternalSetLevel

        internal void InternalSetLevel (int level, bool notify)
		{
			if ( this.level == level )
				return;

			if ( !notify )
			{
				this.level = level;
			}
			else
			{		
                UltraGridGroup group = this.Group;
				if (group != null)
				{
					GroupColumnsCollection groupColumns = group.Columns;
					if (groupColumns != null)
					{
						bool moved = true;
						groupColumns.SetLevel(this, (short)level, out moved);
						this.level = level;
					}
				}
			}

			this.NotifyPropChange( PropertyIds.Level );
		}
		#endregion InternalSetLevel

		#region InternalSetGroup

		internal void InternalSetGroup( UltraGridGroup group )
		{
			this.group = group;
		}

		#endregion // InternalSetGroup
		
		#region InternalSwapPosition

		internal void InternalSwapPosition( 
							UltraGridColumn swapColumn, 
							PositionInfo	thisColInfo,
							PositionInfo	swapColInfo )
		{

            // With the group layout style only the visible positions are swapped.
            if (this.Band != null && this.Band.RowLayoutStyle == RowLayoutStyle.GroupLayout)
            {
                this.InternalSetVisiblePosition((int)swapColInfo.VisiblePos);
				swapColumn.InternalSetVisiblePosition((int)thisColInfo.VisiblePos);
				return;
			}

			if ( thisColInfo.Group != swapColInfo.Group)
			{
				swapColumn.SetGroup( thisColInfo.Group, 
									 thisColInfo.VisiblePos, 
									 thisColInfo.Level );

				this.SetGroup(swapColInfo.Group, 
							  swapColInfo.VisiblePos, 
							  swapColInfo.Level );

			}
			else if ( thisColInfo.Group != null || swapColInfo.Group != null )
			{
				GroupColumnsCollection groupColumns = Group.Columns;

				if (groupColumns != null)
					groupColumns.Swap( this, swapColumn );
			}
			else
			{
				try 
				{ 
					this.InternalSetVisiblePosition( swapColInfo.VisiblePos ); 
					this.InternalSetLevel( swapColInfo.Level, true );
				} 
				catch( Exception ) {}
				try 
				{ 
					swapColumn.InternalSetVisiblePosition( thisColInfo.VisiblePos ); 
					swapColumn.InternalSetLevel( thisColInfo.Level, true );
				} 
				catch( Exception ) {}
				
			}
		}

		#endregion InternalSwapPosition
	
		#region InternalGetVisiblePosition
				
		internal int InternalGetVisiblePosition() 
		{
			if ( this.cloneData != null )
				return this.cloneData.visiblePosition;

			if (this.group != null && this.Band.RowLayoutStyle == RowLayoutStyle.None)
			{
				GroupColumnsCollection groupColumns = this.group.Columns;

				if (groupColumns == null)
					throw new OutOfMemoryException();

				int visiblePos = -1;
				groupColumns.GetVisiblePosition(this, out visiblePos );
				return visiblePos;
			}

			return this.Band.GetVisiblePosition( this );
		}

		#endregion InternalGetVisiblePosition

		#region Swap

		/// <summary>
		/// Swaps the visible positions of two columns within the same group.
		/// </summary>
		/// <param name="swapColumn">The column to swap with.</param>
		public void Swap(UltraGridColumn swapColumn)
		{
			UltraGrid grid = this.Band.Layout.Grid as UltraGrid;
			if ( null == grid )
				throw new NotSupportedException( SR.GetString("LE_NotSupportedException_96"));
			

			if ( null != swapColumn && null != grid )
			{
				List<UltraGridColumn> columns = new List<UltraGridColumn>(2);

				if ( null == columns )
					return;

				UltraGridColumn clone1 = this.Clone(PosChanged.Swapped);
				UltraGridColumn clone2 = swapColumn.Clone(PosChanged.Swapped);

				if ( null == clone1 || null == clone2 || 
					null == clone1.CloneData || null == clone2.CloneData )
                    return;

				// Change fixed state in case of the fixed columns
				bool bFixedChange = false;

				ColScrollRegion scrollRegion = this.Band != null && this.Band.Layout != null ?
					this.Band.Layout.ActiveColScrollRegion : null;
				bool curFixed = false;
				bool swapFixed = false;
				int curLocalVisiblePos = this.Header.VisiblePosition;
				int swapLocalVisiblePos = swapColumn.Header.VisiblePosition;

				if ( null != scrollRegion )
				{
					if ( this.Band.AreFixedHeadersAllowed( scrollRegion ) && !this.Band.HasGroups )
					{
						curFixed = clone1.Header.FixedResolved;
						swapFixed = clone2.Header.FixedResolved;

						if ( curFixed != swapFixed )
						{
							clone1.Header.InternalSetFixed( swapFixed );
							clone2.Header.InternalSetFixed( curFixed );

							bFixedChange = true;
						}
					}
				}

				// Capture the old position info before it is set to the clones
				PositionInfo thisColInfo = this.PositionInfo;
				PositionInfo swapColumnInfo = swapColumn.PositionInfo;

				clone1.SetPositionInfo( swapColumnInfo );
				clone2.SetPositionInfo( thisColInfo );

				columns.Insert( 0, clone1 );
				columns.Insert( 0, clone2 );

				if ( this.Band.UseRowLayoutResolved )
				{
					clone1.RowLayoutColumnInfo.InitializeFrom( clone2.RowLayoutColumnInfo );
					clone2.RowLayoutColumnInfo.InitializeFrom( this.RowLayoutColumnInfo );
				}

				// Fire BeforeColPosChanged event to obtain permission
				BeforeColPosChangedEventArgs e1 = new BeforeColPosChangedEventArgs( 
					PosChanged.Swapped, DragStrategy.ToColumnHeaderArray( columns.ToArray()) );
				grid.FireBeforeColPosChanged( e1 );

				bool cancel = e1.Cancel;
				if ( cancel )
				{
					return;
				}

				if ( bFixedChange )
				{
					this.Header.InternalSetFixed( swapFixed );
					swapColumn.Header.InternalSetFixed( curFixed );

					this.Header.InternalSetVisiblePosValue( swapLocalVisiblePos );
					swapColumn.Header.InternalSetVisiblePosValue( curLocalVisiblePos );

                    this.Band.BumpFixedHeadersVerifyVersion(true);

					swapColumn.Header.NotifyFixedChanged();
					this.Header.NotifyFixedChanged();
				}
				else
				{
					this.InternalSwapPosition( swapColumn, thisColInfo, swapColumnInfo );
				}

				if ( this.Band.UseRowLayoutResolved )
				{
					this.RowLayoutColumnInfo.InitializeFrom( clone1.RowLayoutColumnInfo );
					swapColumn.RowLayoutColumnInfo.InitializeFrom( clone2.RowLayoutColumnInfo );
				}

				columns.Clear();
				columns.Insert( 0, this );
				columns.Insert( 0, swapColumn );
				// Fire AfterColPosChanged event to notify swapping complete
				grid.FireAfterColPosChanged( 
					new AfterColPosChangedEventArgs( PosChanged.Swapped, DragStrategy.ToColumnHeaderArray( columns.ToArray() ) ) );
				columns.Clear();

			}

		}

        #endregion Swap

        #region AllowSwapping

        internal bool AllowSwapping
		{
			get 
			{ 
				AllowColSwapping allowSwapping = this.Band.AllowColSwappingResolved;

				return AllowColSwapping.NotAllowed == allowSwapping ? false : true;
			}
		}




		#endregion AllowSwapping
		
		#region AllowRowFiltering

		/// <summary>
		/// Returns or sets a value that determines whether row filtering is allowed in this column.
		/// </summary>
		/// <remarks>
		/// <p class="body">When set to <b>Default</b>, the setting of the parent <see cref="Infragistics.Win.UltraWinGrid.UltraGridBand"/> is used.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridOverride.AllowRowFiltering"/>
		[LocalizedDescription("LDR_Column_AllowRowFiltering")]
		public Infragistics.Win.DefaultableBoolean AllowRowFiltering 
		{
			get 
			{
				return this.allowRowFiltering;
			}
			set
			{
				if ( this.allowRowFiltering == value )
					return;

                    if (false == System.Enum.IsDefined(typeof(Infragistics.Win.DefaultableBoolean), value))
                        throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LE_ArgumentException_104"), (int)value, typeof(Infragistics.Win.DefaultableBoolean));

				this.NotifyPropChange( PropertyIds.AllowRowFiltering, null );

                this.allowRowFiltering = value;
			}
		}
		
		/// <summary>
		/// Returns true if the <see cref="AllowRowFiltering"/> property needs to be persisted.
		/// </summary>
        protected bool ShouldSerializeAllowRowFiltering()
        {
            return Infragistics.Win.DefaultableBoolean.Default != this.allowRowFiltering;
        }

		/// <summary>
		/// Resets the <see cref="AllowRowFiltering"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowRowFiltering()
		{
			this.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.Default;
		}		

		/// <summary>
		/// Returns the resolved row filtering setting of this column.
		/// </summary>
		internal Infragistics.Win.DefaultableBoolean AllowRowFilteringResolved
		{
			get	
			{
				if ( this.ShouldSerializeAllowRowFiltering() )
					return this.AllowRowFiltering;
				
				return this.Band.AllowRowFilteringResolved;
			}
		}

		#endregion AllowRowFiltering

		#region AllowRowSummaries

		/// <summary>
		/// Returns or sets a value that determines whether summaries are allowed in this column.
		/// </summary>
		/// <remarks>
		/// <p class="body">When set to <b>Default</b>, the setting of the parent <see cref="Infragistics.Win.UltraWinGrid.UltraGridBand"/> is used.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridOverride.AllowRowSummaries"/>
		[LocalizedDescription("LDR_Column_AllowRowSummaries")]
		public RuntimeEnum.AllowRowSummaries AllowRowSummaries 
		{
			get 
			{
				return this.allowRowSummaries; 
			}
			set 
			{
				// NOTE: You can always set this property but checks are implemented for 
				// the particular operation in code to determine if it should be
				// allowed or not.
				// 
				if ( this.AllowRowSummaries == value )
					return;

                if (false == System.Enum.IsDefined(typeof(RuntimeEnum.AllowRowSummaries), value))
                    throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LE_ArgumentException_314"), (int)value, typeof(RuntimeEnum.AllowRowSummaries));
				
				this.allowRowSummaries = value;

				this.NotifyPropChange( PropertyIds.AllowRowSummaries, null );
			}
		}

		/// <summary>
		/// returns true if this column is a numeric column.
		/// </summary>
		internal bool IsColumnNumeric
		{
			get						
			{
                Type dataType = this.DataType;
                Type underlyingType = Nullable.GetUnderlyingType(dataType);

                if (underlyingType != null)
                    dataType = underlyingType;

				return
                  typeof(int)    == dataType ||
                  typeof(uint)   == dataType ||
                  typeof(short)  == dataType ||
                  typeof(ushort) == dataType ||
                  typeof(long)   == dataType ||
                  typeof(ulong)  == dataType ||
                  typeof(float)  == dataType ||
                  typeof(double) == dataType ||
                  typeof(decimal)== dataType ||
                  typeof(byte)   == dataType ||
                  typeof(sbyte)  == dataType;
			}
		}

		/// <summary>
		/// Returns true if we should display only one summary value per column.
		/// </summary>
		internal bool SingleSummariesOnly
		{
			get				
			{
				AllowRowSummaries ars = this.AllowRowSummaries;
				if ( ars == AllowRowSummaries.Default )
					ars = this.Band.AllowRowSummariesResolved;

				return 
					AllowRowSummaries.SingleSummary == ars ||
					AllowRowSummaries.SingleSummaryBasedOnDataType == ars;
			}
		}

		/// <summary>
		/// Returns true if Row summaries are allowed.
		/// </summary>
		internal bool AllowRowSummariesResolved
		{
			get
			{
				if(this.Layout == null || !(this.Layout.Grid is UltraGrid))
					return false;
				AllowRowSummaries ars = this.AllowRowSummaries;
				if ( ars == AllowRowSummaries.Default )
					ars = this.Band.AllowRowSummariesResolved;

				switch ( ars )
				{
					case AllowRowSummaries.True:
						return true;
					case AllowRowSummaries.False:
						return false;
					case AllowRowSummaries.BasedOnDataType:
						return this.IsColumnNumeric;
					case AllowRowSummaries.SingleSummary:
						return true;
					case AllowRowSummaries.SingleSummaryBasedOnDataType:
						return this.IsColumnNumeric;
					default:
						Debug.Assert( false, "Invalid AllowRowSummaries enumeration" );
						return false;
				}
			}
		}
		/// <summary>
		/// Returns true if the AllowRowSummaries proeprty needs to be persisted
		/// </summary>
        protected bool ShouldSerializeAllowRowSummaries()
        {
            return RuntimeEnum.AllowRowSummaries.Default != this.allowRowSummaries;
        }

		/// <summary>
		/// Resets the AllowRowSummaries proeprty to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowRowSummaries()
		{
			this.AllowRowSummaries = RuntimeEnum.AllowRowSummaries.Default;
		}
		#endregion AllowRowSummaries

		#region AllowGroupByResolved

		internal Infragistics.Win.DefaultableBoolean AllowGroupByResolved 
		{	
			get
			{
				if ( UltraWinGrid.SortIndicator.Disabled == this.SortIndicator )
					return Infragistics.Win.DefaultableBoolean.False;

				if ( DefaultableBoolean.Default == this.AllowGroupBy )
					return this.Band.AllowGroupByResolved;					

				if ( DefaultableBoolean.False == this.Band.AllowGroupByResolved )
					return DefaultableBoolean.False;

				return this.AllowGroupBy;
			}
		}

		#endregion // AllowGroupByResolved

		#region AllowGroupBy

        /// <summary>
        /// Returns or sets whether or not the group by button is displayed in the header of this column.
        /// </summary>
        [ LocalizedCategory("LC_Behavior")    ]
        [ LocalizedDescription("LD_AppearanceCache_P_AllowGroupBy") ]
        public Infragistics.Win.DefaultableBoolean AllowGroupBy
        {
            get 
			{
				if ( DefaultableBoolean.Default == this.allowGroupBy )
					return this.Band.AllowGroupByResolved;

				return allowGroupBy;
			}

            set 
			{
				if ( this.allowGroupBy != value )
				{
                    if (false == System.Enum.IsDefined(typeof(Infragistics.Win.DefaultableBoolean), value))
                        throw new System.ComponentModel.InvalidEnumArgumentException("AllowGroupBy", (int)value, typeof(Infragistics.Win.DefaultableBoolean));

					if ( this.allowGroupBy != value )
					{
						this.allowGroupBy = value;
					
						this.NotifyPropChange( PropertyIds.AllowGroupBy, null );
					}
				}
            }
        }

		#endregion AllowGroupBy
		
		#region IsGroupByColumn
		/// <summary>
		/// Returns true if this column has been used to group the rows in a band on screen. (Read-only)
		/// </summary>
		/// <remarks>
		/// <p class="body">When the layout does not support group-by rows, this property returns false even if the column was used to group the rows.</p>
		/// </remarks>
		[ Browsable( false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden) ]
		public bool IsGroupByColumn 
		{
			get 
			{
                // Return true only if this column was use to do the grouping and the 
                // layout supports Group By rows. If that's not the case then the 
                // property should return false since the group by setting was simply
                // used to group the rows
                if (this.isGroupByColumn)
                {
                    if (this.Layout != null && this.Layout.ViewStyleImpl != null)
                        return this.Layout.ViewStyleImpl.SupportsGroupByRows;

                    return true;
                }

				return false;
			}
		}

		/// <summary>
		/// Sets whether should group by this column or not. This method is primarily for setting column groping information
		/// when the groups are loaded from a SerializationInfo object. (Internal)
		/// </summary>
		/// <param name="groupedBy">True to sort by this column.</param>
		internal void SetGroupByColumnStatus(bool groupedBy)
		{
			// If same return after.
			//
			if (groupedBy == this.isGroupByColumn) return;

			// When a column is chosen for groupping, reset the sort direction if it was set to none.
			// 
			UltraWinGrid.SortIndicator sortIndicator = SortIndicator.Ascending;
            if(SortIndicator.None != this.SortIndicator
                && SortIndicator.Disabled != this.SortIndicator)
            {
				sortIndicator = this.SortIndicator;
            }

            // When a column is groupbed by, it makes public SortIndicator property dirty 
            // so that the SortedColumns property resolves to non-null value. Reset its dirty
            // flag if SortIndicator is Disabled.
            // 
            if (SortIndicator.Disabled == this.sortIndicator)
                this.sortIndicator = SortIndicator.None;

			if ( groupedBy )
				this.Band.SetSortedColumn( this, sortIndicator, true, false );
			else if ( this.Band.HasSortedColumns && this.Band.SortedColumns.Count > 0 )
			{
				
				try
				{
					// Remove the column from the sorted columns collection
					// 
					{
						int index = this.Band.SortedColumns.GetColumnIndex( this );
						if ( index >= 0 )
							this.Band.SortedColumns.Remove( index );
					}
				}
				catch (Exception )
				{
				}
			}

            if (!this.IsGroupByColumn)
                this.hiddenWhenGroupByOverride = DefaultableBoolean.Default;

			this.NotifyPropChange( PropertyIds.IsGroupByColumn, null );
		}
		#region ClickGroupByButton

		internal void ClickGroupByButton()
		{
			UltraGrid grid = this.Band.Layout.Grid as UltraGrid;

			//	Notify that sort is about to change.
			//
			RuntimeEnum.ProcessMode newMode = ProcessMode.Lazy;
			if ( null != grid )
			{
				UltraWinGrid.SortIndicator curSortIndicator = this.sortIndicator;
				if ( SortIndicator.Ascending == this.SortIndicator )
					this.sortIndicator = SortIndicator.Descending;
				else
					this.sortIndicator = SortIndicator.Ascending; 
				
				BeforeSortChangeEventArgs e = new BeforeSortChangeEventArgs(this.Band, this.Band.SortedColumns );
				grid.FireEvent( GridEventIds.BeforeSortChange, e );
				this.sortIndicator = curSortIndicator;

				if ( e.Cancel )
					return;

				newMode = e.ProcessMode;
			}

			// Remember that we don't need to call GroupByRows.InvalidateItemAllRegions()
			//  here since the DirtyGridElement() call will end up calling it eventually anyway.
			//
			if ( SortIndicator.Ascending == this.SortIndicator )
				this.InternalSetSortIndicator( UltraWinGrid.SortIndicator.Descending );
			else 
				this.InternalSetSortIndicator( UltraWinGrid.SortIndicator.Ascending );

			this.Band.SortedColumns.OnSortChanged( );
            
			this.band.Layout.DirtyGridElement();
			if ( null != grid )
			{
				grid.Rows.EnsureSortedAndFilteredHelper( newMode, this.Band );
				BandEventArgs e = new BandEventArgs(this.Band );
				grid.FireEvent( GridEventIds.AfterSortChange, e );
			}
		}

		#endregion ClickGroupByButton
		#endregion IsGroupByColumn

		#region TempIsGroupByColumn
		internal bool TempIsGroupByColumn
		{
			get
			{
				return this.tempIsGroupByColumn;
			}
			set
			{
				this.tempIsGroupByColumn = value;
			}
		}
		#endregion TempIsGroupByColumn

		#region ShouldSerializeIsGroupByColumn
        /// <summary>
        /// Returns true if the IsGroupByColumn property needs to be serialized.
        /// </summary>
		protected bool ShouldSerializeIsGroupByColumn() { return this.IsGroupByColumn ;}
		#endregion

		#region ResetIsGroupByColumn
		/// <summary>
		/// Resets the IsGroupByColumn property so that the rows are no longer grouped by this column.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIsGroupByColumn()
		{
			this.SetGroupByColumnStatus( false );
		}
		#endregion // ResetIsGroupByColumn

		#region InternalSetIsGroupByColumn
		internal void InternalSetIsGroupByColumn( bool val )
		{
			if ( this.isGroupByColumn != val )
			{
				this.isGroupByColumn = val;

                // This affects what columns are offered in the
                // column chooser so we need to call it here. 
                // 
                if (this.Band != null)
                    this.Band.BumpFixedHeadersVerifyVersion();

				this.NotifyPropChange( PropertyIds.IsGroupByColumn );
			}
		}
		#endregion
		#region InternalGetIsGroupByColumn
		internal bool InternalGetIsGroupByColumn( )
		{
			return this.isGroupByColumn;
		}
		#endregion
		
		#region ShouldSerializeAllowGroupBy
		/// <summary>
		/// Returns true if the <see cref="AllowGroupBy"/> property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAllowGroupBy() { return this.allowGroupBy != DefaultableBoolean.Default ;}
		#endregion

		#region ResetAllowGroupBy
		/// <summary>
		/// Resets the <see cref="AllowGroupBy"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowGroupBy()
		{
            this.AllowGroupBy = DefaultableBoolean.Default;
		}
		#endregion // ResetAllowGroupBy

		#region IsSwappingAllowed

		internal bool IsSwappingAllowed 
		{
			get 
			{
				AllowColSwapping allowSwapping = this.Band.AllowColSwappingResolved;

				return AllowColSwapping.NotAllowed == allowSwapping ? false : true;
			}
		}


		#endregion IsSwappingAllowed
		#region CreateSwapList
		internal void CreateSwapList( ValueList swapDropDown)
		{
			ColumnsCollection columns =  this.Band.Columns;
			if ( columns != null )
			{
				ColScrollRegion scrollRegion = this.Band != null && this.Band.Layout != null ?
					this.Band.Layout.ActiveColScrollRegion : null;						

				// Add a fix/unfix item
				//
				this.Band.AddSwapDropdownFixUnfixItem( swapDropDown, this.Header );

				UltraGridGroup group = this.GroupResolved;

				for( int i = 0; i < columns.Count; i++ )
				{
					UltraGridColumn col = columns[ i ];

					if ( col != this  )
					{
						// If this is a hidden col, look at the next one
						//
						if ( col.IsChaptered || col.HiddenResolved )
							continue;

						UltraGridGroup colGroup = col.GroupResolved;

						AllowColSwapping allowColSwap = this.Band.AllowColSwappingResolved;

						// If the fixed state differs, only columns that can be fixed or unfixed are swappable
						//
						if ( scrollRegion != null && this.Band.AreFixedHeadersAllowed( scrollRegion ) )
						{
							
							// Check the groups first
							//
							if ( group != null || colGroup != null )
							{
								if ( group == null || colGroup == null )
									continue;
							
								if ( this.Band.IsHeaderFixed( scrollRegion, this.Header ) != this.Band.IsHeaderFixed( scrollRegion, col.Header ) )
								{
									if ( FixedHeaderIndicator.None == group.Header.FixedHeaderIndicatorResolved )
										continue;

									if ( FixedHeaderIndicator.None == colGroup.Header.FixedHeaderIndicatorResolved )
										continue;
								}
								else
								{
									if ( ( FixedHeaderIndicator.None == group.Header.FixedHeaderIndicatorResolved) != ( FixedHeaderIndicator.None == colGroup.Header.FixedHeaderIndicatorResolved ) )
										continue;
								}
							}
							else
							{
								if ( this.Band.IsHeaderFixed( scrollRegion, this.Header ) != this.Band.IsHeaderFixed( scrollRegion, col.Header ) )
								{
									if ( FixedHeaderIndicator.None == this.Header.FixedHeaderIndicatorResolved )
										continue;
									if ( FixedHeaderIndicator.None == col.Header.FixedHeaderIndicatorResolved )
										continue;
								}
							}
						}

						if ( allowColSwap == AllowColSwapping.WithinGroup )
						{									
							if ( group == colGroup )
								swapDropDown.ValueListItems.Add( col, col.Header.Caption );
						}
						else
						{
							swapDropDown.ValueListItems.Add( col, col.Header.Caption );
						}
					}
				}	
			}
		}
		#endregion CreateSwapList

		#region AdjustForRowBorders
		
		internal void AdjustForRowBorders(ref System.Drawing.Rectangle rect)
		{
            UIElementBorderStyle style = this.Band.BorderStyleRowResolved;
            int 			tmpOffset = this.Layout.GetBorderThickness( style );

			if ( tmpOffset < 1 )
				return;
			
			// The border thickness determines by how much the rect is reduced,
			// limited by half of the rect's width and height.
			//					
			int maxHorzOffset = rect.Width / 2 - ( 1 + tmpOffset );
			int maxVertOffset = rect.Height / 2 - ( 1 + tmpOffset );
			int vertOffset = Math.Max( 0, Math.Min( tmpOffset, maxVertOffset ) );
			int horzOffset = Math.Max( 0, Math.Min( tmpOffset, maxHorzOffset ) );

			rect.Offset( 0, vertOffset );

			rect.Height -= vertOffset;
	
			// adjust the left and right if they are not first or last
			//
			if ( horzOffset < 1 )
				return;

			if ( this.FirstItem )
			{
                if (!this.Layout.CanMergeAdjacentBorders(this.band.BorderStyleRowResolved) ||
                     this.band.RowSelectorExtent < 1)
                {
					rect.X += horzOffset;
					rect.Width -= horzOffset;
				}
			}
				
			if ( this.LastItem )
				rect.Width -= horzOffset;
		}

		#endregion AdjustForRowBorders
		
		#region AdjustForCellLevel
		
		internal void AdjustForCellLevel( ref Rectangle rect, UltraGridRow Row )
		{
			int currBottom = rect.Bottom;

			int cellLevel = this.GetDisplayLevel( );

			rect.Offset( 0, Row.GetLevelOffset( cellLevel, true ) );
			rect.Height = Math.Min( currBottom - rect.Top, Row.GetLevelHeight( cellLevel ) );
		}
		#endregion AdjustForCellLevel

		#region AdjustForCellSpacing
		internal void AdjustForCellSpacing(ref System.Drawing.Rectangle rect)
		{
			int tmpOffset = this.band.CellSpacingResolved;

			// we don't care about negative offsets- treat them as 0.
			//
			if ( tmpOffset < 1 )
				return;

			int borderThickness = this.Layout.GetBorderThickness( band.Layout.BorderStyle );
			int maxHorzOffset = rect.Width / 2 - ( 1 + borderThickness );
			int maxVertOffset = rect.Height / 2 - ( 1 + borderThickness );
			int vertOffset = Math.Max( 0, Math.Min( tmpOffset, maxVertOffset ) );
			int horzOffset = Math.Max( 0, Math.Min( tmpOffset, maxHorzOffset ) );

			rect.Inflate( -horzOffset, -vertOffset );
		}
		#endregion AdjustForCellSpacing

		#region GetMinWidth
		
		protected int GetMinWidth ( )
		{
			if ( this.minWidth > 0 )
				return this.minWidth;


			int cmpWidth = 0;

			switch ( this.GetStyleResolved( null ) )
			{
				case ColumnStyle.EditButton:
				case ColumnStyle.CheckBox:
				case ColumnStyle.TriStateCheckBox:
				case ColumnStyle.DropDown:
				case ColumnStyle.DropDownList:
				case ColumnStyle.DropDownValidate:
				case ColumnStyle.DropDownCalendar:	 
					
					cmpWidth = SystemInformation.VerticalScrollBarWidth;
					break;

				case ColumnStyle.Button:
				default:																				
					
					cmpWidth = 8; 
					break;
			}

			// Header margins
			//
			if ( null != this.Band && HeaderStyle.WindowsXPCommand == this.Band.HeaderStyleResolved )
				cmpWidth += 6;

			// Return appropriate value.
			//
			return Math.Max( this.minWidth, cmpWidth );
		}
		#endregion GetMinWidth

		#region PerformAutoResize  
		
		/// <summary>
		/// Sets <see cref="RuntimeProp.Width"/> to the optimal width based on the formatted content of the current rows in the <see cref="UltraGridBand"/>.
		/// </summary>
		/// <param name="nRows">Number of rows to evaluate</param>
		/// <seealso cref="RuntimeProp.Width"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoResizeColumnWidthOptionsResolved"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoResizeColumnWidthOptions"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoFitColumns()"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoFitColumns(PerformAutoSizeType)"/>
		/// <seealso cref="PerformAutoResize(PerformAutoSizeType)"/>
		public void PerformAutoResize( int nRows )
		{
			if ( nRows <= 0 )
				throw new ArgumentOutOfRangeException( "nRows", nRows, SR.GetString("LER_ArgumentException_3") );

			this.PerformAutoResizeHelper( null, nRows, 0 );
		}

		/// <summary>
		/// Sets <see cref="RuntimeProp.Width"/> to the optimal width based on the formatted content of the current rows in the <see cref="UltraGridBand"/>.
		/// </summary>
		/// <param name="nRows">Number of rows to evaluate</param>
		/// <param name="maxRowCollectionsToTraverse">Max number of row collections to traverse.</param>
		/// <remarks><p class="body">This version allows you to specify the number of rows in the band to evaluate when resizing the column. If the grid is bound to a data source then this methods will only work on those rows/records that have already been loaded into memory. It will not load additional records from the data source to use in the calculation.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoResizeColumnWidthOptionsResolved"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoResizeColumnWidthOptions"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoFitColumns()"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoFitColumns(PerformAutoSizeType)"/>
		/// <seealso cref="PerformAutoResize(PerformAutoSizeType)"/>
		public void PerformAutoResize( int nRows, int maxRowCollectionsToTraverse )
		{
			if ( nRows <= 0 )
				throw new ArgumentOutOfRangeException( "nRows", nRows, SR.GetString("LER_ArgumentException_3") );

			if ( maxRowCollectionsToTraverse <= 0 )
				throw new ArgumentOutOfRangeException( "maxRowCollectionsToTraverse", maxRowCollectionsToTraverse, SR.GetString("LER_ArgumentException_3") );

			this.PerformAutoResizeHelper( null, nRows, maxRowCollectionsToTraverse );
		}
		

		/// <summary>
		/// Sets <see cref="RuntimeProp.Width"/> to the optimal width based on the content of visible rows in the <see cref="UltraGridBand"/>.
		/// </summary>
		/// <param name="autoSizeType">Determines what rows are sized to in determining the optimal width.</param>
		/// <remarks>
		/// <p class="note"><b>Note:</b> This version will include the column header in the determination of optimal width. If you do not want the headers included use the version of <see cref="PerformAutoResize(PerformAutoSizeType, Boolean)"/> that allows you to control whether to include the header width in the calculation.</p>
		/// </remarks>
		/// <seealso cref="PerformAutoSizeType"/>
		/// <seealso cref="RuntimeProp.Width"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoResizeColumnWidthOptionsResolved"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoResizeColumnWidthOptions"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoFitColumns()"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoFitColumns(PerformAutoSizeType)"/>
		/// <seealso cref="PerformAutoResize(PerformAutoSizeType)"/>
		public void PerformAutoResize( PerformAutoSizeType autoSizeType )
		{
			this.PerformAutoResize( autoSizeType, true );			
		}


		/// <summary>
		/// Sets <see cref="RuntimeProp.Width"/> to the optimal width based on the formatted content in the rows of the <see cref="UltraGridBand"/>.
		/// </summary>
		/// <param name="autoSizeType">Autosize type</param>		
		/// <param name="includeHeader">Specifies whether to include the header in the calculation.</param>
		/// <seealso cref="PerformAutoSizeType"/>
		/// <seealso cref="RuntimeProp.Width"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoResizeColumnWidthOptionsResolved"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoResizeColumnWidthOptions"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoFitColumns()"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoFitColumns(PerformAutoSizeType)"/>
		/// <seealso cref="PerformAutoResize(PerformAutoSizeType)"/>
		public void PerformAutoResize( PerformAutoSizeType autoSizeType, bool includeHeader )
		{
			this.PerformAutoResizeHelper( null, PerformAutoSizeType.AllRowsInBand == autoSizeType ? 0 : -1, true, includeHeader, true );			
		}

		/// <summary>
		/// Sets <see cref="RuntimeProp.Width"/> to the optimal width based on the formatted content in the rows of the <see cref="UltraGridBand"/>.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> Invoking this method will use the <see cref="UltraGridBand.AutoResizeColumnWidthOptionsResolved"/> property of the associated band to determine what row and header contents to auto-resize the column width to.</p>
		/// </remarks>
		/// <seealso cref="RuntimeProp.Width"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoResizeColumnWidthOptionsResolved"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoResizeColumnWidthOptions"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoFitColumns()"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoFitColumns(PerformAutoSizeType)"/>
		public void PerformAutoResize(  )
		{
			if ( null != this.band )
			{
				AutoResizeColumnWidthOptions autoResizeColumnWidthOptions = this.band.AutoResizeColumnWidthOptionsResolved;

				this.PerformAutoResizeHelper( null, -1, true, autoResizeColumnWidthOptions, 0 );
			}
		}

		/// <summary>
		/// Sets <see cref="RuntimeProp.Width"/> to the optimal width based on the formatted content in the rows of the <see cref="UltraGridBand"/>.
		/// </summary>
		/// <param name="autoSizeType">Autosize type</param>		
		/// <param name="autoResizeColumnWidthOptions">Auto-size options to evaluate</param>
		/// <seealso cref="PerformAutoSizeType"/>
		/// <seealso cref="RuntimeProp.Width"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoResizeColumnWidthOptionsResolved"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoResizeColumnWidthOptions"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoFitColumns()"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.AutoFitColumns(PerformAutoSizeType)"/>
		/// <seealso cref="PerformAutoResize(PerformAutoSizeType)"/>
		public void PerformAutoResize( PerformAutoSizeType autoSizeType, AutoResizeColumnWidthOptions autoResizeColumnWidthOptions )
		{
			// If the 'None ' was specified then retrieve the value from the band
			//
			if ( AutoResizeColumnWidthOptions.None == autoResizeColumnWidthOptions )
                autoResizeColumnWidthOptions = band.GetAutoResizeColumnWidthOptionsDefault(autoSizeType);

			int nRows = PerformAutoSizeType.AllRowsInBand == autoSizeType ? 0 : -1;
			this.PerformAutoResizeHelper( null, nRows, true, autoResizeColumnWidthOptions, 0 );
		}
		#endregion PerformAutoResize  
	}

	#endregion // UltraGridColumn

}
