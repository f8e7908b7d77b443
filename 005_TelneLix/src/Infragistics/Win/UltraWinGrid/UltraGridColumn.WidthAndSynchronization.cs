using System;
using System.Runtime.Remoting;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Text;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;

using Infragistics.Shared;
using Infragistics.Win;

using Infragistics.Win.CalcEngine;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGridColumn : KeyedSubObjectBase, ISerializable, IValueListsCollectionProvider, ILayoutChildItem, IGridBagConstraint, IEditType, IFormulaProviderEx, IProvideRowLayoutColumnInfo
	{
        /// <summary>
        /// Determines whether the cell text is displayed in multiple lines or a single cell. Moved from CellText Appearance to this column property for designer performance.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_AppearanceCache_P_CellMultiLine")]
        public Infragistics.Win.DefaultableBoolean CellMultiLine
        {
            get
            {
                return this.cellMultiLine;
            }

            set
            {
                if (this.cellMultiLine != value)
                {
                    if (!System.Enum.IsDefined(typeof(Infragistics.Win.DefaultableBoolean), value))
                        throw new System.ComponentModel.InvalidEnumArgumentException("CellMultiLine", (int)value, typeof(Infragistics.Win.DefaultableBoolean));

                    this.cellMultiLine = value;

                    this.NotifyPropChange(PropertyIds.CellMultiLine);
                }
            }
        }

        /// <summary>
        /// Resolved version of CellMultiLine that defers to the Column's Band's CellMultiLine, Defaulted to False.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Infragistics.Win.DefaultableBoolean CellMultiLineResolved
        {
            get
            {
                if (this.cellMultiLine == DefaultableBoolean.Default)
                    return this.band.CellMultiLineResolved;

                return this.cellMultiLine;
            }
        }
        
        /// <summary>
        /// Returns true if CellMultiLine is not default
        /// </summary>
        protected bool ShouldSerializeCellMultiLine()
        {
            return this.cellMultiLine != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Set to <see cref="DefaultableBoolean.Default" />.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCellMultiLine()
        {
            this.CellMultiLine = DefaultableBoolean.Default;
        }                

        // SubObjects should implement OnSubObjectPropChanged by
        // providing a pass-through call. This will ensure that property
        // modifications are consistent
        // 
		/// <summary>
		/// Subobjects are expected to call this method when one of their properties is changed.
		/// </summary>
		/// <param name="propChange">Identifies the property change that has occurred</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( this.Layout == null )
				return;

			if ( propChange.Source == this.Header  )
			{
				if ( propChange.FindPropId( AppearancePropIds.FontData ) != null )
				{
                    this.band.ClearCachedHeaderFontHeights();

					this.ClearFontCache();
				}
				else if ( propChange.PropId is PropertyIds )
				{
					switch ( (PropertyIds)propChange.PropId )
					{
						case PropertyIds.ExclusiveColScrollRegion:
						case PropertyIds.AllowColMoving:
						case PropertyIds.Fixed:
							if ( null != this.Band && null != this.Band.Layout )
							{
								this.Band.Layout.SynchronizedColListsDirty = true;
								// Give the scroll regions a chance to verify that 
								// their scrollable columns are sorted correctly. The same
								// thing is done when the column width changes.
								//
                                this.band.Layout.GetColScrollRegions(false).DirtyMetrics();
							}
							break;

                        case PropertyIds.Caption:
                            // The caption can cause a change in the effective font
                            //
                            this.ClearFontCache();

                            TextOrientationInfo textOrientation = this.Header.TextOrientationResolved;
                            if (textOrientation != null && !TextOrientationInfo.Horizontal.Equals(textOrientation))
                                this.Layout.BumpRowLayoutVersion();
                            break;

                        case PropertyIds.CheckBoxVisibility:
                        case PropertyIds.CheckBoxAlignment:
                            this.ClearFontCache();
                            break;

                        case PropertyIds.CheckBoxSynchronization:
                            if (null != this.Band)
                                this.Band.BumpHeaderCheckBoxSynchronizationVersion();

                            this.DirtyHeaderUIElements(null);
                            break;
					}
				}

                base.NotifyPropChange(PropertyIds.Header, propChange);
			}
			else if ( propChange.Source == this.ValueList )
			{
				base.NotifyPropChange( PropertyIds.ValueList, propChange );
			}
			else if ( this.HasCellAppearance && propChange.Source == this.cellAppearanceHolder.RootAppearance )
			{
				this.Layout.BumpCellChildElementsCacheVersion();
                // The cell is being taller so the band header is not obscured
                this.band.ClearCachedHeaderFontHeights();
				this.ClearFontCache();

				base.NotifyPropChange(PropertyIds.CellAppearance, propChange);
			}
			else if ( this.HasCellButtonAppearance && 
				propChange.Source == this.cellButtonAppearanceHolder.RootAppearance )
			{
				this.Layout.BumpCellChildElementsCacheVersion();

				base.NotifyPropChange( PropertyIds.CellButtonAppearance, propChange );
			}
			else if ( this.HasMaskLiteralsAppearance && 
				propChange.Source == this.maskLiteralsAppearanceHolder.RootAppearance )
			{
                base.NotifyPropChange(PropertyIds.MaskLiteralsAppearance, propChange);
			}
			else if ( this.HasRowLayoutColumnInfo && propChange.Source == this.RowLayoutColumnInfo )
			{
				if ( this.Band != null )
					this.Band.DirtyRowLayoutCachedInfo();

                base.NotifyPropChange(PropertyIds.RowLayoutColumnInfo, propChange);
			}
			else if ( this.HasMergedCellAppearance && 
				propChange.Source == mergedCellAppearanceHolder.RootAppearance )
			{
				this.Layout.DirtyDataAreaElement( false, true, true );

                base.NotifyPropChange(PropertyIds.MergedCellAppearance, propChange);
			}
			else if ( this.HasFormulaErrorAppearance && propChange.Source == formulaErrorAppearanceHolder.RootAppearance )
			{
				this.Layout.DirtyDataAreaElement( false, true, true );

                base.NotifyPropChange(PropertyIds.FormulaErrorAppearance, propChange);
			}
			else if ( this.HasFilterCellAppearance && propChange.Source == filterCellAppearanceHolder.RootAppearance )
			{
				this.Layout.DirtyDataAreaElement( false, true, true );

                base.NotifyPropChange(PropertyIds.FilterCellAppearance, propChange);
			}
			else if ( this.HasFilterOperatorAppearance && propChange.Source == filterOperatorAppearanceHolder.RootAppearance )
			{
				this.Layout.DirtyDataAreaElement( false, true, true );

                base.NotifyPropChange(PropertyIds.FilterOperatorAppearance, propChange);
			}
			else if ( this.HasGroupByRowConnectorAppearance && propChange.Source == groupByRowConnectorAppearanceHolder.RootAppearance )
			{
				this.Layout.DirtyDataAreaElement( false, true, true );

                base.NotifyPropChange(PropertyIds.GroupByRowConnectorAppearance, propChange);
			}
            else if (this.HasGroupByRowAppearance && propChange.Source == groupByRowAppearanceHolder.RootAppearance)
            {
                this.Layout.DirtyDataAreaElement(false, true, true);

                base.NotifyPropChange(PropertyIds.GroupByRowAppearance, propChange);
            }
		}

		internal void ResolveAppearance( ref AppearanceData appData, ref ResolveAppearanceContext context )
		{

			if( context.ObjectType == typeof( HeaderBase ) )
			{
				HeaderBase header = this.Header;

				if ( header != null && context.ResolutionOrder.UseControlInfo )
				{
					// first get it from the grid
					UltraGridBase grid = this.Layout == null ? null : this.Layout.Grid as UltraGridBase;		

					if ( grid != null )
					{
						AppearanceBase resolveAppearance = null;

						bool isUseful = grid.GetExternalColumnHeaderAppearance( this, out resolveAppearance ); 

						if ( isUseful )									
							resolveAppearance.MergeData( ref appData, ref context.UnresolvedProps );
					}

					// if the header has an appearance, since we're the column, use it.
					if ( header.HasAppearance )
						header.Appearance.MergeData( ref appData, ref context.UnresolvedProps );

				
				}
			}
			else
			{	
				if ( context.ResolutionOrder.UseControlInfo )
				{
					// first get it from the grid
					UltraGridBase grid = this.Layout == null ? null : this.Layout.Grid as UltraGridBase;		

					if ( grid != null )
					{
                        AppearanceBase resolveAppearance = null;
                        bool isUseful = grid.GetExternalColumnCellAppearance(this, out resolveAppearance);

                        if (isUseful)
                            resolveAppearance.MergeData(ref appData, ref context.UnresolvedProps);
					}

					// if we have a cell appearance, use it.
					if ( this.HasCellAppearance )
						this.cellAppearanceHolder.Appearance.MergeData( ref appData, ref context.UnresolvedProps );
				}
			}

			if ( context.UnresolvedProps == 0 )
					return;
					
			if( context.ObjectType == typeof( HeaderBase ) )
			{
				// punt on letting the band resolve things
				this.Band.ResolveAppearance( ref appData, ref context );
				this.Band.Layout.ResolveColors( ref appData, ref context, 
					SystemColors.Control, SystemColors.WindowFrame, SystemColors.WindowText, false );
			}
			else
			{
				// see if this is a group
				UltraGridGroup parentGroup = this.GroupResolved;

				if ( parentGroup != null )
				{
					// Create a resolve appearance context that doesn't care 
					// about the control-based info because this has do to with
					// the header which has already gotten the control-based info 
					// when the merge above occurred which merges with the app
					// data throughout the different levels. Note this will only
					// be called when resolving the app data for the header.
					
					parentGroup.ResolveAppearance( ref appData, ref context );
				}
				else
				{
					// punt on letting the band resolve things
					// DO NOT merge control info, since we've already done that further up the tree
					if( context.ObjectType == typeof( UltraGridCell ) && 
						context.UnresolvedProps != 0 && context.IsCellOnly )
					{
						this.Band.ResolveAppearance( ref appData, ref context );
					}						
				}
			}

		}

		/// <summary>
		/// Retrieves the layout for the grid this object is being displayed in (if any).
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridLayout Layout
		{
			get 
			{ 
				if ( this.band != null )
					return this.band.Layout;
				return null;				
			}
		}

		
		internal ColumnStyle GetStyleResolved( UltraGridRow row )
		{
            if (row != null)
            {
                UltraGridCell cell = row.GetCellIfAllocated(this);
                if (cell != null)
                {
                    // if the cell's own style is something other than default,
                    // return it
                    //
                    if (cell.Style != ColumnStyle.Default)
                        return cell.Style;

                    // This is so you can just set the editor property of a cell instead of
                    // setting its style to be the edit style as well.
                    //
                    if (null != cell.Editor || null != cell.EditorComponent)
                    {
                        bool dropDown = (null != cell.ValueList) 
                            ? true : null == cell.EditorResolved ? false : cell.EditorResolved.SupportsDropDown;
                        ColumnStyle st = ColumnStyle.Edit;
                        if (dropDown)
                            st = (ColumnStyle.DropDownList == this.style
                                || ColumnStyle.DropDownValidate == this.style)
                                ? this.style : ColumnStyle.DropDownList;
                        return st;
                    }
                }
            }

			// if we're not styled, check for a valuelist
			//
			if ( ( (int)ColumnStyle.Default ) < (int)(this.style) && ( row == null || !row.IsFilterRow ) )
				return this.style;
			else
			{
				//check valuelist first
				IValueList valueList = this.GetValueList( row );

				if ( null != valueList )
				{
					// Only set it to DropDownList if the value list is of type ValueList.
					//
					ValueList vl = valueList as ValueList;

					if ( null != vl && ValueListDisplayStyle.DropDownList == vl.DisplayStyle )
						return ColumnStyle.DropDownList;
					else
						return ColumnStyle.DropDown;
				}

				if ( false == this.HasActiveFormula )
				{ 
					if ( typeof( System.DateTime ) == this.DataType )
						return ColumnStyle.DropDownCalendar;
					else if ( typeof( bool ) == this.DataType )
						return ColumnStyle.CheckBox;
				}
			}
				
			return ColumnStyle.Edit;
		}

        /// <summary>
        /// Bumps the Column's GroupByHierarchyVersion
        /// </summary>
        internal void BumpGroupByHierarchyVersion() 
		{
			this.Band.BumpGroupByHierarchyVersion();
            this.groupByHierarchyVersion++;

            if (this.Layout != null)
                this.Layout.BumpGrandVerifyVersion();
		}

        /// <summary>
        /// A count of how many times the Column's GroupByHierarchyVersion has been bumped
        /// </summary>
        internal int GroupByHierarchyVersion
        {
            get
            {
                return this.groupByHierarchyVersion;
            }
        }

        /// <summary>
        /// GetDisplayLevel returns the Level for Columns that are in bands with 
        /// multi-level headers. It will return 0 for Columns that are in bands without 
        /// multi-level headers or when the ColHeaderDisplayStyle is Default or OutlookGroupBy.
        /// </summary>
        internal int GetDisplayLevel()
        {
            if ( this.band.ActualColDisplayLevels > 1 )
                return Math.Min( this.Level, this.band.ActualColDisplayLevels - 1 );
            
            return 0;
        }

		internal bool FirstItem
		{
			get{ return this.Header.FirstItem; }
			set{ this.Header.FirstItem = value; }
		}
		

		internal bool LastItem
		{
			get{ return this.Header.LastItem; }
			set{ this.Header.LastItem = value; }
		}
		

		internal bool FirstItemInLevel
		{
			get{ return this.firstItemInLevel; }
			set{ this.firstItemInLevel = value; }
		}
		

		internal bool LastItemInLevel
		{
			get{ return this.lastItemInLevel; }
			set{ this.lastItemInLevel = value; }
		}
		

		internal int RelativeOrigin
		{
			get{ return this.relativeOrigin; }
			set{ this.relativeOrigin = value; }
		}
		

		internal void SetWidthDuringDrag( int nNewWidth )
		{
			this.widthDuringDrag = nNewWidth;
		}

		internal int GetActualWidth()
		{
			return this.GetActualWidth( false ); 
		}

		internal int GetActualWidth( bool bIgnoreDraggingWidth )
		{
			if ( this.Hidden )
				return 0;

			if ( this.widthDuringDrag > 0 && ! bIgnoreDraggingWidth )
				return this.widthDuringDrag;
			
			return Width;
		}		

		internal int OverallWidth 
		{
			get
			{
				int overallWidth = this.GetActualWidth( );

				if ( this.FirstItem )
					overallWidth += this.band.RowSelectorExtent;

				if ( overallWidth < 1 )
					return 0;

				// if it's the last item in the group and this band is multi-level
				// return the overall extent of the group minus our origin - this
				// will support the possibility that our overall width is wrong (say
				// if we have a negative origin) but the group's width is wider than
				// our width
				//
				if ( this.group != null && this.LastItemInLevel && this.band.LevelCountResolved > 1 )
					overallWidth = this.group.OverallWidth - this.RelativeOrigin;

				
				return overallWidth;
			}
		}
		

		internal void InternalAdjustLevel( Int16 nLevel )
		{
			this.Level = nLevel;
		}

		/// <summary>
		/// Returns true if the specified source has the same key as this column,
		/// or if this is the same column (if it is not bound).
		/// </summary>
		internal bool CanInitializeFrom( UltraGridColumn source )
		{
			if ( source == null )
				return false;
                
			if (!this.IsBound && (this.Key == null || this.Key.Length == 0) &&
                (source.Key == null || source.Key.Length == 0))
                return source.UnboundRelativePosition == this.UnboundRelativePosition;

            return string.Compare(this.Key, source.Key, true, CultureInfo.CurrentCulture) == 0;
		}

		internal UltraGridColumn Clone(PosChanged posChanged)
		{
			if (this.cloneData != null)
				throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_89")); //"Clone of a clone is forbidden.");

			UltraGridColumn clone = (UltraGridColumn)this.MemberwiseClone();

			// Don't copy the owner infos.
			//
			clone.editorOwnerInfo = null;
			clone.filterOperandEditorOwnerInfo = null;
			clone.filterOperatorEditorOwnerInfo = null;
			
			clone.header = this.Header.Clone();
			clone.header.InitColumn( clone );			

			// Clone data recovery.
			//
			clone.cloneData = new ColumnCloneData();
			clone.CloneData.clonedFromCol = this;
			clone.CloneData.width		  = this.Width;
			clone.CloneData.visiblePosition = this.Header.VisiblePosition;

			if (this.rowLayoutColumnInfo != null)
				clone.rowLayoutColumnInfo = this.rowLayoutColumnInfo.Clone();

			return clone;
		}

		internal bool IsColumnStyleEditButton( UltraGridRow row )
		{
			return ( ColumnStyle.EditButton == this.GetStyleResolved( row ) );
		}

        internal bool IsColumnStyleButton(UltraGridRow row)
        {
            return (ColumnStyle.Button == this.GetStyleResolved(row));
        }

        internal bool IsCellMultiLine
        {
            get
            {
                if (this.cellMultiLine == Infragistics.Win.DefaultableBoolean.Default)
                    return this.band.CellMultiLineResolved == Infragistics.Win.DefaultableBoolean.True;

                return this.cellMultiLine == Infragistics.Win.DefaultableBoolean.True;
            }
        }

		
		internal void CalculateHeaderRect( ref Rectangle rcHeader, ref Rectangle prcFixedHeaders )
		{
			// Just call an overload specifying -1 for the header height, which makes
			// the band's column header height be used.
			//
			this.CalculateHeaderRect( ref rcHeader, ref prcFixedHeaders, -1 );
		}


		internal void CalculateHeaderRect( ref Rectangle rcHeader, ref Rectangle prcFixedHeaders, int headerHeight )
		{
			rcHeader.X = rcHeader.Y = 0;

			if ( headerHeight == -1 )
                headerHeight = this.Band.GetColumnHeaderHeight();

			rcHeader.Height = headerHeight;

			
			UltraGridGroup parentGroup = this.GroupResolved;

			if ( null != parentGroup && this.LastItemInLevel )
			{
				// if we're in a group and its our last column, then we need to 
				// the special one to call our group's CalculateHeaderRect
				//
				Rectangle rc = new Rectangle( 0, 0, 0, 0 );

				parentGroup.CalculateHeaderRect( ref rc, ref prcFixedHeaders );
						
				int relativeOrigin = this.RelativeOrigin;
				rcHeader.Width = rc.Width - relativeOrigin;
			}
			else
			{
				rcHeader.Width = this.OverallWidth;
			}

            short actualColDisplayLevels = (short)this.Band.ActualColDisplayLevels;
            
			if ( actualColDisplayLevels > 1 && this.Band.ColHeadersVisibleInSeparateAreaResolved )
			{
				int level = this.LevelResolved;
				int offset = rcHeader.Bottom / actualColDisplayLevels;

				rcHeader.Y = offset * level;
				rcHeader.Height -= offset * level;

				if (level < actualColDisplayLevels - 1) 
					rcHeader.Height = offset;
			}

			this.AlignHeaderInFixedHeaderArea( ref rcHeader, ref prcFixedHeaders, headerHeight );
		}

		private void AlignHeaderInFixedHeaderArea( ref Rectangle headerRect, ref Rectangle fixedHeaders )
		{
			this.AlignHeaderInFixedHeaderArea( ref headerRect, ref fixedHeaders, -1 );
		}

		private void AlignHeaderInFixedHeaderArea( ref Rectangle headerRect, ref Rectangle fixedHeaders, int headerHeight )
		{
			if ( -1 == headerHeight )
				headerHeight = this.Band.GetTotalHeaderHeight();
                
            int headerPreferredHeight = headerHeight;

			if ( fixedHeaders.Height > headerPreferredHeight )
				headerRect.Offset( 0, fixedHeaders.Height - headerPreferredHeight );
		}
        
		internal Activation ActivationResolved
		{
			get
			{
				UltraGridBase grid = this.Band.Layout.Grid;

				Activation activation;

				// In design mode IsDesignMode returns false for the whole designer
				// so we can't rely on it.
				if ( !grid.Enabled && !grid.DesignMode )
					activation = Activation.Disabled;
				// verify they've allowed updating
				else if ( DefaultableBoolean.True != this.Band.AllowUpdateResolved )
					activation = Activation.NoEdit;
				else
					activation = Activation.AllowEdit;

				return GridUtils.MaxActivation( this.CellActivation, activation );
			}
		}


		internal bool IsWidthFixed( bool byMouse, bool duringGroupResize, UltraGridColumn fixedColumn )
		{			
			// If width is fixed during selection then the group should be expanded.
			//
			if ( null != this.Band.Layout.Grid && this.Band.Layout.Grid.DesignMode )
				return false;

			if ( this.Hidden )
				return true;

			if ( this == fixedColumn )
				return true;

			if( byMouse && AllowColSizing.None == this.Band.AllowColSizingResolved )
				return true;

			if ( byMouse )
			{
				if ( !this.LockedWidth )
					return false;
			}
			else
			{
				// if we're not sizing with the mouse, I don't believe we
				// should ever have a fixed column
				//
				return false;
			}
		

			return true;
		}

		internal void GetColumnWidthRange( bool byMouse, bool adjustGroupWidthAlso,
			out int minWidth, out int maxWidth )
		{			
			if ( this.IsWidthFixed( byMouse, false, null ) )
			{
				minWidth = maxWidth = this.GetActualWidth( );
				return;
			}

			UltraGridGroup parentGroup = this.GroupResolved;

			if ( parentGroup != null && this.Band != null &&
				 RowLayoutStyle.None == this.Band.RowLayoutStyle )
			{
				parentGroup.GetColumnWidthRange( byMouse, adjustGroupWidthAlso, this,
										out minWidth, out maxWidth );
			}
			else
			{
				minWidth = this.MinWidthActual;
				maxWidth = this.MaxWidthActual;
			}
		}


		internal void SynchColsOnWidthChange( int deltaWidth, bool includeSameBandColumns )
		{
			if ( 0 == deltaWidth )
				return;

			UltraGridColumn col = this.GetSynchronizedCol( NavigateType.First );

			while ( null != col )
			{
				if ( this != col )
				{
					if ( includeSameBandColumns || this.Band != col.Band ) 
					{
						col.width = col.GetActualWidth( ) + deltaWidth;
						col.width = Math.Max( col.width, col.MinWidthActual );

						// If we don't set this, the cached width will just be re-set when 
						// the widths are synchronized
						col.hasWidthSet = true;

						if ( 0 != col.synchronizedWidth )
							col.synchronizedWidth = col.width;
					}
				}

				col = col.GetSynchronizedCol( NavigateType.Next );
			}
		}

		internal int Origin 
		{ 
			get
			{ 
				int rowSelectorExtent = 0; 

				if ( this.Header.FirstItem )
					rowSelectorExtent = this.Header.Band.RowSelectorExtent;

				return this.header.Origin - rowSelectorExtent;
			}
		}


		internal void Synchronize( )
		{
			if ( this.isSynchronized || this.HiddenResolved )
				return;

			// Must be called AFTER we check isSynchronized
			//
			this.AdjustOriginDuringColSynch();

			if ( null == this.NextLinkedListItem &&	null == this.PrevLinkedListItem )
				return;

			int rightMostCurr = 0;
			int rightMostMin = 0, leftMostMax = 0;
			this.GetSynchedColsRightCoordRange( ref rightMostCurr, ref rightMostMin, ref leftMostMax );

			UltraGridColumn topSynchedCol = this.GetSynchronizedCol( NavigateType.First );

			int maxRPos = rightMostCurr;
			if ( leftMostMax > 0 )
				maxRPos = Math.Min( maxRPos, leftMostMax );
			maxRPos = Math.Max( maxRPos, rightMostMin );

			UltraGridColumn ccol = topSynchedCol;
			while ( null != ccol )
			{
				int currentR = ccol.Header.OverallOrigin + ccol.Header.Extent;
				ccol.AdjustWidthDuringColSynch( maxRPos - currentR );	
				ccol = ccol.GetSynchronizedCol( NavigateType.Next );
			}
		}

		internal void AdjustOriginDuringColSynch()
		{
			this.isSynchronized = true;

			ColumnHeader thisHeader = this.Header;

			UltraGridBand thisBand = this.Band;

			if ( null != thisBand && AllowColSizing.Synchronized == thisBand.AllowColSizingResolved )
			{
				UltraGridLayout thisLayout = thisBand.Layout;
				if ( null != thisLayout && thisLayout.HasColSpan )
				{
					// Call SyncAdjust on the col/col group to the left of this column. When we
					// recieved a block of SynchOrigin for a block of columns we called it on 
					// the first (left-most) column in the block. That adjusted everything to the
					// right of it in the synch order. Now we to do the same thing for the column
					// to the left so that it gets adjusted for any columns in its synchronized
					// group.
					//
					HeadersCollection orderedHeaders = thisBand.OrderedHeaders;
					if ( null != orderedHeaders )
					{
						UltraGridGroup parentGroup = this.GroupResolved;
						for ( int i = 0, count = orderedHeaders.Count; i < count; i++ )
						{
							HeaderBase header = orderedHeaders[i];
							if ( header.Hidden )
								continue;
							
							if ( header.IsGroup )
							{
								// Stop when we've reached a parent group.
								//
								if ( header == parentGroup.Header )
									break;
							}
							else 
							{
								// Or when we've reached this column.
								//
								if ( header == thisHeader )
									break;
							}	

							// Even for column groups, synch adjust against the child columns
							// not the group header. It's up to them to genearate the union of
							// the column group synchinization information.
							//
							header.Synchronize( );
						}
					}
				}
			}			


			// Columns inside a group are positioned by the group.
			UltraGridGroup parentGroup2 = this.GroupResolved;
			if ( null != parentGroup2  )
				return;	

			// Only update the synchronized origin if the column is not in an exclusive 
			// scrolling area. Otherwise the 0-based origin passed in may start a little to 
			// the right or left.
			if ( null == thisHeader.ExclusiveColScrollRegion )
			{

				// Update the usable origin. The UsableOrigin may be different from the
				// Origin inside of groups.
				thisHeader.SetOrigin( this.relativeOrigin + this.Band.OriginAdjustmentDuringColSynch );
			}
		}
        
		internal void GetResizeRange(ref int minWidth, ref int maxWidth)
		{
			minWidth = this.MinWidthActual;
			maxWidth = this.MaxWidthActual;

			if (null == this.NextLinkedListItem && null == this.PrevLinkedListItem)
				return;

			int rightMostCurr = 0;
			int rightMostMin = 0, leftMostMax = 0;
			this.GetSynchedColsRightCoordRange(ref rightMostCurr, ref rightMostMin, ref leftMostMax);

			int width = this.Header.OverallExtent;
			int extent = this.Header.OverallOrigin + width;

			if (this.FirstItem && this.GroupResolved == null)
			{
				width = width - this.Band.PreRowAreaExtent;
			}

			minWidth = width - (extent - rightMostMin);
			if (leftMostMax > 0)
			{
				maxWidth = width + leftMostMax - extent;
				maxWidth = Math.Max(width, maxWidth);
			}
		}


        private void GetSynchedColsRightCoordRange( ref int rightMostCurr, ref int rightMostMin, ref int leftMostMax )
        {
            UltraGridColumn topSynchedCol = this.GetSynchronizedCol( NavigateType.First );

            // Force this to be set first
            this.Band.GetSyncPosition(this);

            bool leftMostMaxSet = false;

            int thisCoord = this.Header.OverallOrigin + this.Header.RowSelectorExtent;
            rightMostCurr = thisCoord + this.Extent;

            // Always allow resizing locked columns at design time.
            if (this.LockedWidth && !(this.Layout.Grid.DesignMode))
            {
                rightMostMin = rightMostCurr;
                leftMostMax = rightMostCurr;

                leftMostMaxSet = true;
            }
            else
            {
                // rightMostMin can not be less than the mDN coordinate plus this column's min width.
                rightMostMin = thisCoord + this.MinWidthActual;
                
                // leftMostMax can not be more than the mDN coordinate plus this column's max width.
                leftMostMax = thisCoord + this.MaxWidthActual;

                leftMostMaxSet = !( 0 == this.MaxWidthActual );
            }

			UltraGridColumn col = topSynchedCol;

			bool autoFitAllColumns = this.Layout == null ? false : this.Layout.AutoFitAllColumns;
			UltraGridBand largestBand = this.Band;
			int maxRPos = rightMostCurr;

			while ( null != col )
			{
				if ( this != col )
				{
					// Make sure that all the columns that are in the other bands
					// are all adjusted according to our current position.
					//
					col.AdjustOriginDuringColSynch( );

                    thisCoord = col.Header.OverallOrigin + col.Header.RowSelectorExtent;

                    int rightMostMinLocal = thisCoord + col.MinWidthActual;
                    int currentRight = thisCoord + col.Extent;

                    if (col.LockedWidth)
					{
                        rightMostMinLocal = currentRight;

						if ( leftMostMaxSet )
							leftMostMax = Math.Min( leftMostMax, currentRight );
						else
						{
                            leftMostMax = currentRight;
							leftMostMaxSet = true;
						}
					}
                    else if ( 0 != col.MaxWidthActual )
                    {
                        // leftMostMax can not be more than the mDN coordinate plus this column's max width.
                        int leftMostMaxLocal = thisCoord + col.MaxWidthActual;

                        if( leftMostMaxSet )
                            leftMostMax = Math.Min( leftMostMax, leftMostMaxLocal );
                        else
                        {
                            leftMostMax = leftMostMaxLocal;
                            leftMostMaxSet = true;
                        }
                    }

                    rightMostMin = Math.Max(rightMostMin, rightMostMinLocal);
				    rightMostCurr = Math.Max(rightMostCurr, currentRight);

					if ( autoFitAllColumns &&
						 col.Band.GetTotalColSyncPositions( null ) > largestBand.GetTotalColSyncPositions( null ) )
					{
						largestBand = col.Band;
						maxRPos = currentRight;
					}
				}

				col = col.GetSynchronizedCol( NavigateType.Next );
			}

			if ( ! leftMostMaxSet )
				leftMostMax = 0;

			if ( autoFitAllColumns )
				rightMostCurr = maxRPos;
        }


		internal void InsertAfterLinkedList( UltraGridColumn existing )
		{
			// Remove it from the current column chain.
			//
			this.RemoveFromLinkedList();

			// Chain it with the existing column.
			//
			this.prevLinkedColumn = existing;
			this.nextLinkedColumn = existing.nextLinkedColumn;

			existing.nextLinkedColumn = this;
			if ( null != this.nextLinkedColumn )
				this.nextLinkedColumn.prevLinkedColumn = this;
		}

		internal void RemoveFromSynchronizedColList( )
		{
			this.RemoveFromLinkedList( );
			this.synchronizedWidth = 0;
		}

		private void RemoveFromLinkedList( )
		{
			if ( null != this.nextLinkedColumn )
				this.nextLinkedColumn.prevLinkedColumn = this.prevLinkedColumn;
			
			if ( null != this.prevLinkedColumn )
				this.prevLinkedColumn.nextLinkedColumn = this.nextLinkedColumn;

			this.nextLinkedColumn = null;
			this.prevLinkedColumn = null;
		}

		internal UltraGridColumn NextLinkedListItem
		{
			get
			{
				return this.nextLinkedColumn;
			}
		}
		
		internal UltraGridColumn PrevLinkedListItem
		{
			get
			{
				return this.prevLinkedColumn;
			}
		}

		internal void SetWidth( int newWidth, bool byMouse, bool fireEvents, bool adjustAllColsInGroup, bool adjustGroupWidthAlso, bool syncOtherColumns ) 
		{
			this.SetWidth( newWidth, byMouse, fireEvents, adjustAllColsInGroup, adjustGroupWidthAlso, syncOtherColumns, false );
		}


		internal void AdjustWidthDuringColSynch( int adjustment )
		{
			if ( 0 != adjustment )
			{
                this.synchronizedWidth = this.GetActualWidth( ) + adjustment;
			}

            if (this.GroupResolved != null)
                return;

		    ColScrollRegion csr = this.Header.ExclusiveColScrollRegion;
			if (csr != null)
				csr.AdjustWidthDuringColSynch(this.Header, adjustment);
			else
				this.Band.AdjustWidthDuringColSynch(adjustment); 
		}
		
		internal int MaxWidthActual
		{
			get
			{
				return this.MaxWidth;
			}
		}

		internal int MinWidthActual
		{
			get
			{
				int minWidth = this.MinWidth;

				if ( minWidth > 0 )
					return minWidth;
				
				// adjust col widths to not be smaller than the editor
				int minSizeWidth;

				switch ( this.GetStyleResolved( null ) )
				{
					case ColumnStyle.DropDown:
					case ColumnStyle.Edit:
					case ColumnStyle.EditButton:
					case ColumnStyle.DropDownValidate:
					case ColumnStyle.DropDownList:
					case ColumnStyle.DropDownCalendar:
					case ColumnStyle.Button:
						minSizeWidth = SystemInformation.VerticalScrollBarWidth;

						break;
					default:
						minSizeWidth = MinColWidthSetting;
						break;
				}

				// Cells are spaced apart, so add the cell spacing twice.
				//				
				minSizeWidth += 2 * Math.Max( 0, this.Band.CellSpacingResolved );

				return Math.Max( minWidth, minSizeWidth ); 
			}
		}

		/// <summary>
		/// Returns the visible column that stands in the specified relation to this column.
		/// </summary>
		/// <param name="relation">The relation of the column to return to this column.</param>
		/// <returns>The related visible column, or null if there is none.</returns>
		public UltraGridColumn GetRelatedVisibleColumn( VisibleRelation relation )
		{
			if (this.band == null)
				return null;

			return this.band.GetRelatedVisibleCol( this, UltraGridBand.MapToNavigateType( relation ), true );
		}
		

		internal UltraGridColumn GetSynchronizedCol()
		{
			return this.GetSynchronizedCol( NavigateType.Next );
		}
		
		/// <summary>
		/// Returns the column synchronized with this column in the specified direction.
		/// </summary>
		internal UltraGridColumn GetSynchronizedCol( NavigateType navType ) 
		{
			// if we aren't in a sortable layout (e.g. Top-N) then we don't need to deal with synch'ing
			//
			if (!this.Layout.IsDisplayLayout &&
				!this.Layout.IsPrintLayout &&
				!this.Layout.IsExportLayout)
				return null;

			this.Layout.ValidateSynchronizedColLists();

			UltraGridColumn synchedCol = null;

			switch ( navType )
			{
				case NavigateType.First:
				case NavigateType.Topmost:
					synchedCol = this.PrevLinkedListItem;
					if ( null != synchedCol )
						synchedCol = synchedCol.GetSynchronizedCol( navType );
					else
						synchedCol = this;
					break;

				case NavigateType.Last:
				case NavigateType.Bottommost:
					synchedCol = this.NextLinkedListItem;
					if ( null != synchedCol )
						synchedCol = synchedCol.GetSynchronizedCol( navType );
					else
						synchedCol = this;
					break;

				case NavigateType.Next:
				case NavigateType.Below:
					synchedCol = this.NextLinkedListItem;
					break;

				case NavigateType.Prev:
				case NavigateType.Above:
					synchedCol = this.PrevLinkedListItem;
					break;
			}

			return synchedCol;
		}

		internal void SetWidth( int newWidth, bool byMouse, bool fireEvents, bool adjustAllColsInGroup, bool adjustGroupWidthAlso, bool syncOtherColumns, bool enforceColumnMinWidthMaxWidth ) 
		{
			this.SetWidth(newWidth, byMouse, fireEvents, adjustAllColsInGroup, adjustGroupWidthAlso, syncOtherColumns, enforceColumnMinWidthMaxWidth, false);
		}
	}
}
