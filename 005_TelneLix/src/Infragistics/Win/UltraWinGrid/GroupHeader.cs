using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections.Generic;
using System.Security.Permissions;

using Infragistics.Win.Misc;
using Infragistics.Win.Layout;
using Infragistics.Shared;
using Infragistics.Win;


namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Object that represents a group header
	/// </summary>
	[Serializable()]
    public sealed class GroupHeader : HeaderBase, ISerializable, ILayoutChildItem, ILayoutItem
	{
		private UltraGridGroup group;
		private bool firstItem;
		private bool lastItem;

		/// <summary>
		/// Creates a new group header object.
		/// </summary>
		/// <param name="group">The group associated with the header</param>
        internal GroupHeader( UltraGridGroup group )
		{
			this.group = group;

            this.visiblePos = -1;
		}

		/// <summary>
		/// Constructor for serialization.		
		/// </summary>
		private GroupHeader( SerializationInfo info, StreamingContext context  )
		{
			// initialize the visible position so the deserialization implementation
			// understands that it's just based on the index of the group within
			// the parent groups collection
			//
			this.visiblePos = -1;

			this.DeserializeHelper( info, context );
		}
		
		/// <summary>
		/// ISerializable interface implementation.
		/// </summary>
		/// <param name="info">The SerializationInfo object to write to.</param>
		/// <param name="context">The StreamingContext.</param>
		/// <exception cref="ArgumentNullException">Thrown if info is a null reference.</exception>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		internal void InitGroup( UltraGridGroup group )
		{
			this.group = group;
			this.InitAppearanceHolder();
		}

		internal GroupHeader Clone( )
		{                                                                       
			GroupHeader newHeader = (GroupHeader)this.MemberwiseClone();

			newHeader.appearanceHolder = null;
			
			return newHeader;
		}

		/// <summary>
		/// Returns the group object associated with this header. Read-only.
		/// </summary>
		public override UltraGridGroup Group
		{
			get { return this.group; }
		}

        /// <summary>
        /// Returns the band from the associated group. Read-only.
        /// </summary>
        [Browsable(false)]
        public override UltraGridBand Band
        {
            get
            {
                if (this.group == null)
                    return null;

                return this.group.Band;
            }
        }

		#region PivotOnScrollRegion

		internal override bool PivotOnRowScrollRegion
		{
			get
			{
				return false;
			}
		}

		internal override bool PivotOnColScrollRegion
		{
			get
			{
				return true;
			}
		}
		#endregion //PivotOnScrollRegion
		
		#region DefaultHeaderCaption

		internal override string DefaultHeaderCaption
		{
			get
			{
				if ( this.group == null )
					return string.Empty;

				return this.group.Key;
			}
		}
		#endregion // DefaultHeaderCaption

		#region Extent

		internal override int Extent
		{
			get
			{
				int extent = 0;

				if (this.FirstItem && null != this.Band)
				{
					extent = this.Band.RowSelectorExtent;
					
					return this.group.Extent + extent;							
				}
				else 
				{				
					return this.group.Extent;
				}
			}
		}
		#endregion Extent

		#region GetFirstVisibleCol

		internal override UltraGridColumn GetFirstVisibleCol( bool includeNonActivateable )
		{
			System.Collections.Generic.IEnumerable<UltraGridColumn> allCols = this.Group.ColumnsResolved;

			if ( allCols == null )
				return null;

			foreach ( UltraGridColumn column in allCols )
			{
				if ( ! column.HiddenResolved )
				{
					if ( includeNonActivateable || ! column.Header.IsDisabled  )
						return column;
				}
			}

			return null;
		}
		#endregion GetFirstVisibleCol

		#region GetNextVisibleCol

		internal override UltraGridColumn GetNextVisibleCol( UltraGridColumn column, bool includeNonActivateable )
		{
			System.Collections.Generic.IEnumerable<UltraGridColumn> allCols = this.Group.ColumnsResolved;

			if ( allCols == null )
				return null;
	
			ColScrollRegion csr = this.ExclusiveColScrollRegionResolved;

			bool foundColumn = false;
			
			foreach ( UltraGridColumn tempCol in allCols )
			{
				if ( ! foundColumn )
					foundColumn = (column == tempCol);
				else
				if ( ! tempCol.HiddenResolved &&
					tempCol.Header.ExclusiveColScrollRegionResolved == csr )
				{
					if ( includeNonActivateable || ! tempCol.Header.IsDisabled )
						return tempCol;
				}
			}
            return null;
		}
		#endregion GetNextVisibleCol	

		#region GetPrevVisibleCol

		internal override UltraGridColumn GetPrevVisibleCol( UltraGridColumn column, bool includeNonActivateable )
		{
			System.Collections.Generic.IEnumerable<UltraGridColumn> allCols = this.Group.ColumnsResolved;

			if ( allCols == null )
				return null;

			UltraGridColumn previousCol = null;

			ColScrollRegion csr = column.Header.ExclusiveColScrollRegionResolved;

			foreach ( UltraGridColumn col in allCols )
			{
				if ( column == col )
					return previousCol;

				if ( ! col.HiddenResolved &&
					col.Header.ExclusiveColScrollRegionResolved == csr )
				{
					if ( includeNonActivateable || ! col.Header.IsDisabled  )
						previousCol = col;
				}
			}
            
			return null;
		}
		#endregion GetPrevVisibleCol

		#region GetLastVisibleCol

		internal override UltraGridColumn GetLastVisibleCol( bool includeNonActivateable )
		{
			System.Collections.Generic.IEnumerable<UltraGridColumn> allCols = this.Group.ColumnsResolved;

			if ( allCols == null )
				return null;

			UltraGridColumn lastVisibleCol = null;

			foreach ( UltraGridColumn col in allCols )
			{
				if ( ! col.HiddenResolved )
				{
					if ( includeNonActivateable || ! col.Header.IsDisabled  )
						lastVisibleCol = col;
				}
			}

			return lastVisibleCol;

		}
		#endregion GetLastVisibleCol

		#region GetVisibleColAbove, GetVisibleColBelow
		internal override UltraGridColumn GetVisibleColAbove( UltraGridColumn column, bool topMost, bool includeNonActivateable )
		{
			return topMost && ( includeNonActivateable || ! column.Header.IsDisabled ) ? column : null;
		}
		
		internal override UltraGridColumn GetVisibleColBelow( UltraGridColumn column, bool bottomMost, bool includeNonActivateable )
		{
			return bottomMost && ( includeNonActivateable || ! column.Header.IsDisabled ) ? column : null;
		}
		#endregion GetVisibleColAbove, GetVisibleColBelow

		#region IsGroup

		internal override bool IsGroup
		{
			get
			{
				return true;
			}
		}
		#endregion IsGroup		
		
		#region Hidden

		internal override bool Hidden
		{
			get
			{
				return this.group.HiddenResolved;
			}
		}
		#endregion Hidden

		#region FirstItem

		internal override bool FirstItem
		{
			get
			{
				return firstItem;
			}
			set
			{
				this.firstItem = value;
				
				this.Group.FirstItem = value;
			}
		}

		#endregion FirstItem

		#region LastItem

		internal override bool LastItem
		{
			get
			{
				return lastItem;
			}
			set
			{
				this.lastItem = value;
				
				this.Group.LastItem = value;
			}
		}
		#endregion LastItem

		#region SetOrigin

		internal override void SetOrigin(int origin)
		{
			base.SetOrigin(origin);			
			this.Group.ReCalculateColumnOrigins();
		}
		#endregion SetOrigin

		#region SelectChange

		internal override SelectChange SelectChangeType
		{
			get
			{
				return SelectChange.Group;
			}
		}
		#endregion SelectChange

		#region StartDragNoSelection

		internal bool StartDragNoSelection()
		{
			UltraGridBand band = this.Band;
			
			UltraGrid grid = this.Group.Grid as UltraGrid;

			if ( null == grid || this.IsDisabled )
				return false;

			if ( band.UseRowLayoutResolved )
			{
				grid.StartGridBagLayoutDrag( this.group, false );

				return true;
			}

			DragStrategyGroup strategy = new DragStrategyGroup( band, grid );

			if ( strategy.BeginDrag( this ) )
			{
				DragEffect dragEffect = grid.DragEffect;

				if ( dragEffect != null )
				{
					dragEffect.Setup( strategy );
					dragEffect.Display();

					return true;
				}
			}

			return false;
		}
		#endregion StartDragNoSelection


		#region StartDrag

		internal bool StartDrag()
		{
			UltraGridBand band = this.Band;
			
			UltraGrid grid = this.Group.Grid as UltraGrid;

			if ( null == grid || this.IsDisabled )
				return false;

			Selected currentSelection = grid.Selected;

			if ( null == currentSelection )
				return false;

            if (this.Band.UseRowLayoutResolved)
            {
                // only allow drag of object if it is already selected since we don't support dragging
                // group without selecting it
                if (this.Selectable && false == this.Selected)
                    return false;

                grid.StartGridBagLayoutDrag(this, false);

                return true;
            }
			else
			{
				DragStrategyGroup strategy = new DragStrategyGroup( band, grid );

				if ( strategy.BeginDrag( this ) )
				{
					DragEffect dragEffect = grid.DragEffect;

					if ( dragEffect != null )
					{
						dragEffect.Setup( strategy );
						dragEffect.Display();
						
						return true;
					}
				}
			}

			return false;
		}
		#endregion //StartDrag
      
		#region GetResizeRange
		internal override void GetResizeRange(ref int minWidth, ref int maxWidth )
		{
			UltraGridGroup group = this.Group;

			group.GetResizeRange(ref minWidth, ref maxWidth );
			
			int origExtent = group.Extent;
			int newExtent = this.Extent;

			// GetResizeRange compares the resizerange with the group width not the headers extent.
			// thus lots of headers could not be resized individually.
			// Hence if the width of the colunm/header differs from the extent of the group
			// we just take the difference and add it to the min Width if not already not.
			if ( origExtent != newExtent )
				minWidth = minWidth + ( newExtent - origExtent );
        			
		}
		#endregion GetResizeRange


		#region GetActualWidth

		internal override int GetActualWidth(bool ignoreDraggingWidth)
		{
			return this.Group.GetActualWidth(ignoreDraggingWidth);
		}
		#endregion GetActualWidth

		#region Height

		/// <summary>
		/// Returns the height including any vertical insets set on the associated band. Read-only.
		/// </summary>
		public override int Height
		{
			get
			{
				return this.Band.GetGroupHeaderHeight( true );
			}
		}
		#endregion Height

		#region InternalSetWidth
		internal override void InternalSetWidth(int newWidth, bool autofit)
		{
			// If it is the first item adjust the width for the row selector area.
			//
			if ( this.firstItem )
				newWidth -= this.Band.RowSelectorExtent;

			UltraGridGroup group = this.Group;

			group.SetWidth(newWidth, true, !autofit, true, true);

			if (autofit)
				group.ReCalculateColumnOrigins();
		}
		#endregion InternalSetWidth

		#region IsValidDropArea
		
		internal override bool IsValidDropArea( DropLocationInfo dropLocationInfo, Point point )
		{
			bool isValidDropArea = false;

			AllowGroupMoving allowGroupMoving = this.Band.AllowGroupMovingResolved;

			bool isDesignMode = false;

			UltraGridBase grid = this.Group.Grid;				

			if ( null != grid && grid.DesignMode )
				isDesignMode = allowGroupMoving == AllowGroupMoving.NotAllowed;

			if ( allowGroupMoving == AllowGroupMoving.WithinBand || isDesignMode )
			{
				if ( dropLocationInfo.IsDropTargetGroup )
				{
					UltraGridBand dropBand = dropLocationInfo.GridItem.Band;

					UltraGridBand band = this.Band;

					if ( dropBand != band )
					{
						isValidDropArea = false;
					}
					else
					{
						isValidDropArea = true;

						HeaderBase dropHeader = dropLocationInfo.GroupHeader;
						
						if ( FixedHeaderIndicator.None == this.FixedHeaderIndicatorResolved )
							isValidDropArea = isValidDropArea && null != dropHeader && this.FixedResolved == dropHeader.FixedResolved;
					}
				}
				else
				{
					isValidDropArea = false;
				}				
			}
			return isValidDropArea;
		}
		#endregion IsValidDropArea

		#region AllowSizing
		internal override bool AllowSizing
		{
			get
			{
				return this.group.AllowSizing;
			}
		}
		#endregion AllowSizing

		#region AllowSwapping

		internal override bool AllowSwapping
		{
			get
			{
				return this.Group.AllowSwapping;
			}
		}

		#endregion AllowSwapping

		#region CreateSwapList

		internal override void CreateSwapList(ValueList swapDropDown)
		{
			this.Group.CreateSwapList( swapDropDown );
		}
		#endregion CreateSwapList

		#region Swap

		internal override void Swap(HeaderBase swapItem)
		{
			this.Group.Swap( swapItem.Group );
		}


		#endregion Swap

		#region ActivationResolved

		internal override Activation ActivationResolved
		{
			get
			{
				return this.group.ActivationResolved;
			}
		}
		#endregion ActivationResolved

		#region SelectionStrategyDefault

		internal override ISelectionStrategy SelectionStrategyDefault
		{
			get 
			{						
				return ((ISelectionStrategyProvider)this.Band).SelectionStrategyColumn;
			}
		}		
		#endregion SelectionStrategyDefault

		#region Selected

		/// <summary>
		/// Returns or sets a value determining whether the object is selected. Read/write.
		/// </summary>
		[ Browsable( false ),
		  DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override bool Selected
		{
			get 
			{
				// The group header is selected if every visible and enabled column
				// in the group is selected.
				//
				bool hasSelectableCol = false;

				if ( null == this.Band || RowLayoutStyle.GroupLayout != this.Band.RowLayoutStyle )
				{
					foreach ( UltraGridColumn col in this.group.ColumnsResolved )
					{
						ColumnHeader header = col.Header;

						if ( header.Hidden || ! header.Enabled )
							continue;

						if ( ! header.Selected )
							return false;

						hasSelectableCol = true;
					}
				}
				else
				{
					// In group layout, use the columns of the band that are descendants of the group.
					//
					foreach ( UltraGridColumn col in this.Band.Columns )
					{
						if ( ! UltraGridGroup.IsDescendantOfGroup( this.group, col ) )
							continue;

						ColumnHeader header = col.Header;

						if ( header.Hidden || ! header.Enabled )
							continue;

						if ( ! header.Selected )
							return false;

						hasSelectableCol = true;
					}
				}

				return hasSelectableCol;
			}
			set
			{
				base.Selected = value;
			}
		}
		#endregion Selected

		#region AddToCollection

		/// <summary>
		/// Adds group to a selected column headers collection.
		/// </summary>
		/// <param name="selected">Selected object to add to.</param>
		internal override void AddToCollection( Selected selected )
		{
			if ( null == selected )
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_153"));

			// Add the columns rather than the group.
			// 
			System.Collections.Generic.IEnumerable<UltraGridColumn> columns = this.group.ColumnsResolved;

			foreach ( UltraGridColumn column in columns )
				selected.Columns.InternalAdd( column.Header );

			// also add all the child groups
			//
			System.Collections.Generic.IEnumerable<UltraGridGroup> childGroups = this.group.ChildGroupsResolved;

			if ( childGroups != null )
			{
				foreach ( UltraGridGroup childGroup in childGroups )
					childGroup.Header.AddToCollection( selected );
			}

			SetSelectedFlag( true );
		}
		#endregion AddToCollection

		#region RemoveFromCollection

		/// <summary>
		/// Removes group from a selected column headers collection.
		/// </summary>
		/// <param name="selected">Selected object to remove from.</param>
		internal override void RemoveFromCollection( Selected selected )
		{
			// Remove the columns rather than the group.
			// 
			System.Collections.Generic.IEnumerable<UltraGridColumn> columns = this.group.ColumnsResolved;

			foreach ( UltraGridColumn column in columns )
				selected.Columns.Remove( column.Header );
		}
		#endregion RemoveFromCollection

		#region CalcSelectionRange

		internal override void CalcSelectionRange( Selected newSelection, bool clearExistingSelection, bool select, Selected initialSelection )
		{
			GridItemBase gi = this.Band.Layout.Grid.ActiveColScrollRegion.GetPivotItem();
			
			// Get pivot item.
			//
			GroupHeader pivotItem = gi as GroupHeader;

			// Select all the columns in between the pivot item and this item.
			//
			if ( this.Band.UseRowLayoutResolved )
			{
				if ( ! clearExistingSelection )
				{
					UltraGrid grid = this.Band.Layout.Grid as UltraGrid;
					Selected oldSelected = null != grid && grid.HasSelectedBeenAllocated ? grid.Selected : null;
					if ( null != oldSelected )
					{
						foreach ( UltraGridRow row in oldSelected.Rows )
							newSelection.Rows.InternalAdd( row );

						foreach ( UltraGridCell cell in oldSelected.Cells )
							newSelection.Cells.InternalAdd( cell );
					}

					foreach ( ColumnHeader ch in initialSelection.Columns )
						newSelection.Columns.InternalAdd( ch );
				}

				if ( pivotItem == this )
				{
					System.Collections.Generic.List<UltraGridColumn> columns = this.Group.GetDescendantColumns( true );

					foreach ( UltraGridColumn column in columns )
					{
						if ( ! newSelection.Columns.Contains( column.Header ) )
							newSelection.Columns.InternalAdd( column.Header );
					}
				}
				else
				{
					UltraGridBand band = this.Band;
					GroupHeader pivot = pivotItem as GroupHeader;
					GroupHeader thisGroupHeader = this as GroupHeader;
					HeadersCollection collection = band.LayoutOrderedVisibleGroupHeaders;

					if (collection != null && collection.Contains(pivot) && collection.Contains(thisGroupHeader))
					{
						Rectangle rect = Rectangle.Union(pivot.Group.RowLayoutGroupInfo.CachedHeaderRect, thisGroupHeader.Group.RowLayoutGroupInfo.CachedHeaderRect);

						for (int i = 0; i < collection.Count; i++)
						{
							GroupHeader gh = (GroupHeader)collection[i];

							Rectangle ghRect = gh.Group.RowLayoutGroupInfo.CachedItemRectHeader; ghRect.Inflate(-1, -1);

							foreach (UltraGridColumn column in gh.group.GetDescendantColumns(true))
							{
								if (!column.Header.IsDisabled && rect.IntersectsWith(ghRect))
									if (!newSelection.Columns.Contains(column.Header))
										newSelection.Columns.InternalAdd(column.Header);
							}
						}
					}
				}

				return;
			}

			HeadersCollection headers = this.GetHeadersForSelection( select, pivotItem );

			for ( int i = 0; i < headers.Count; i++ )
			{
				headers[i].AddToCollection( newSelection );
			}

			headers = null;

			if ( ! clearExistingSelection )
			{
				int destPos = this.VisiblePosition;
				int sourcePos = pivotItem.VisiblePosition;

				ColumnHeaderEnumerator columnEnumerator = initialSelection.Columns.GetEnumerator();
				using ( columnEnumerator )
				{
					while ( columnEnumerator.MoveNext() )
					{
						ColumnHeader ch = columnEnumerator.Current;
						int pos = ch.VisiblePosition;

						if ( destPos > sourcePos )
						{
							if ( pos < sourcePos || pos > destPos )
								newSelection.Columns.InternalAdd( ch );
						}
						else
						{
							if ( pos < destPos || pos > sourcePos )
								newSelection.Columns.InternalAdd( ch );
						}
					}
				}
			}
		}
		#endregion //CalcSelectionRange

		#region Selectable
		protected internal override bool Selectable
		{
			get
			{
				if ( null == this.group )
					return base.Selectable;

				// In a card-view grid a group header represents a card, so only make
				// the group header selectable if any of its columns are visible.
				// 
				if ( null != this.Band && RowLayoutStyle.GroupLayout == this.Band.RowLayoutStyle )
				{
					System.Collections.Generic.List<UltraGridColumn> columns = this.Group.GetDescendantColumns( true );

					foreach ( UltraGridColumn column in columns )
					{
						if ( ! column.HiddenResolved )
							return true;
					}

					return false;
				}
				else
				{
					return 0 != this.group.Columns.Count;
				}
			}
		}
		#endregion // Selectable

		#region Draggable
		protected internal override bool Draggable
		{
			get
			{
				UltraGridBand band = this.Band;

				if ( null == band )
					return false;

				AllowGroupMoving allowMoving = band.AllowGroupMovingResolved;

				// Allow group moving when the grid is in the design mode even if it's set to be not allowed.
				//
				return AllowGroupMoving.NotAllowed != allowMoving || band.Layout != null && band.Layout.Grid != null && band.Layout.Grid.DesignMode;
			}
		}
		#endregion // Draggable

		#region DefaultVisiblePosition

		internal override int DefaultVisiblePosition
		{
			get 
			{ 
				if ( null == this.group || null == this.group.Band )
					return -1;

				return this.group.Index; 
			}
		}
		#endregion DefaultVisiblePosition

		#region VisiblePosition
		/// <summary>
		/// The position of the header within the visual display. Read/write.
		/// </summary>
		/// <remarks>
		/// <p class="body">Specifies the position of the object within the visual display. The value of VisiblePosition can  range from zero to one less than the total number of visible headers.</p>
		/// <seealso cref="UltraDataColumn.Key"/>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public override int VisiblePosition
		{
			get 
			{ 
				if ( null != this.group && null != this.group.Band )
				{
					int pos = this.Group.InternalGetVisiblePosition( ); 

					if ( pos >= 0 )
						return pos;
				}

				return base.VisiblePosition;
			}
			set
			{
				if ( null == this.group || null == this.group.Band )
				{
					this.visiblePos = value;
					return;
				}

				UltraGridGroup regularHeader = this.Group;

				if ( regularHeader.IsClone )
					throw new NotSupportedException( SR.GetString("LE_NotSupportedException_154") );				
				
				if ( value < 0 || value >= this.Band.OrderedGroupHeaders.Count )
					throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_155"), value, SR.GetString("LE_ArgumentOutOfRangeException_331"));				

				int origPos = regularHeader.InternalGetVisiblePosition( );                                                                            

				if ( value != origPos )
				{
					bool success = true;

					this.Band.SetVisiblePosition( 
						regularHeader, value, ref success );

					if ( success )
						this.NotifyPropChange( PropertyIds.VisiblePosition );

				}
			}
		}
		#endregion VisiblePosition

		#region SizeResolved

        /// <summary>
        /// Returns the height and width of the area occupied by the header including any spacing. Read-only.
        /// </summary>
		[ Browsable( false ),
		  DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override Size SizeResolved
		{
			get
			{
				UltraGridBand band = this.Band;

				if ( null == band )
					return Size.Empty;

				return new Size( this.Extent, this.Height );
			}
		}
		#endregion SizeResolved

		#region DefaultTextOrientation

		internal override TextOrientationInfo DefaultTextOrientation
		{
			get
			{
				UltraGridBand band = this.Band;

				if ( null == band )
					return null;

				return band.GroupHeaderTextOrientationResolved;
			}
		}
		#endregion // DefaultTextOrientation 

		#region VisiblePositionWithinBand

		/// <summary>
		/// Returns the position of the group header as it's displayed within the band. Read-only.
		/// </summary>
		[ Browsable( false ),
		  DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int VisiblePositionWithinBand
		{
			get
			{
				int index = -1;

				UltraGridGroup grp = this.Group;

				if ( this.Band.GroupsDisplayed && RowLayoutStyle.GroupLayout != this.Band.RowLayoutStyle )
				{
					// Use VisiblePosition if groups are diplayed.
					//
					index = this.VisiblePosition;
				}
				else
				{
					index = this.Band.OrderedGroupHeaders.IndexOf( grp.Header );
				}
			
				return index;
			}
		}

		#endregion // VisiblePositionWithinBand
		
		#region RowLayoutColumnInfo

		protected internal override RowLayoutColumnInfo RowLayoutColumnInfo
		{
			get
			{
				return this.Group.RowLayoutGroupInfo;
			}
		}
		#endregion // RowLayoutColumnInfo

        #region ILayoutItem Members

        bool ILayoutItem.IsVisible
        {
            get { return this.Group.IsVisibleInLayout; }
        }

        #endregion

        #region ILayoutChildItem Members

        ILayoutGroup ILayoutChildItem.AssociatedGroup
        {
            get { return this.Group; }
        }

        ILayoutGroup ILayoutChildItem.GetDropGroup(GridBagLayoutDragStrategy.DropLocation dropLocation)
        {
            UltraGridGroup group = this.Group;
            ILayoutChildItem childItem = this;
            switch ( group.RowLayoutGroupInfo.LabelPositionResolved )
            {
                case LabelPosition.Left:
                    if ( dropLocation == GridBagLayoutDragStrategy.DropLocation.Right )
                        return childItem.AssociatedGroup;
                    break;
                case LabelPosition.Top:
                    if ( dropLocation == GridBagLayoutDragStrategy.DropLocation.Bottom )
                        return childItem.AssociatedGroup;
                    break;
                case LabelPosition.Right:
                    if ( dropLocation == GridBagLayoutDragStrategy.DropLocation.Left )
                        return childItem.AssociatedGroup;
                    break;
                case LabelPosition.Bottom:
                    if ( dropLocation == GridBagLayoutDragStrategy.DropLocation.Top )
                        return childItem.AssociatedGroup;
                    break;
            }

            return childItem.ParentGroup;
        }

        #endregion

        /// <summary>
		/// Provides information about GroupHeaders to accessibility client apps.
		/// </summary>
        public class GroupHeaderAccessibleObject : HeaderBase.HeaderAccessibleObjectBase
		{
			/// <summary>
			/// Creates a new GroupHeaderAccessible object.
			/// </summary>
			/// <param name="groupHeader">The GroupHeader to provide assistance for. </param>
			/// <param name="parent">The object's parent in the accesible objects hierarchy.</param>
			public GroupHeaderAccessibleObject( GroupHeader groupHeader, HeadersCollection.HeadersAccessibleObject parent ) : base(groupHeader, parent)
			{

			}

			/// <summary>
			/// Gets a specific child from a GroupHeader.
			/// </summary>
			/// <param name="index">The zero-based index of the child to return.</param>
			/// <returns>An AccessibleObject that represents the specified AccessibleObject child, or null if the identifier is not valid.</returns>
			public override AccessibleObject GetChild( int index )
			{
				return null;
			}
			
			/// <summary>
			/// Gets the number of children objected within the group header accessible object.
			/// </summary>
			/// <returns>The object count.</returns>
			public override int GetChildCount()
			{
				return 0;
			}

			/// <summary>
			/// Returns the currently focused AccessibleObject within a group header.  
			/// </summary>
			/// <returns>An AccessibleObject that represents the currently focused object, or null if none exists within the GroupHeader.</returns>
			public override AccessibleObject GetFocused()
			{
				return null;
			}

			/// <summary>
			/// Returns the currently selected child for a GroupHeader.
			/// </summary>
			/// <returns>An AccessibleObject that represents the currently selected child, or null.</returns>
			public override AccessibleObject GetSelected()
			{
				return null;
			}

			/// <summary>
			/// Gets the group group header AccessibleObject that can be used to access a relative accessibility object.
			/// </summary>
			/// <param name="navdir">One of the AccessibleNavigation values.</param>
			/// <returns>An AccessibleObject instance, relative to the accessibility object, whose Value is determined by the NavDirection parameter.  Null if object does not exist.</returns>
			/// <seealso cref="System.Windows.Forms.Control.CreateAccessibilityInstance"/>
			/// <seealso cref="System.Windows.Forms.AccessibleObject.Navigate"/>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch(navdir)
				{
					case AccessibleNavigation.FirstChild:
						return null;

					case AccessibleNavigation.LastChild:
						return null;

					case AccessibleNavigation.Up:
						// band header if it is displayed
						//
						if ( !Header.Band.Header.Hidden )
							return this.ParentInternal.GetAccessibleObjectFor( Header.Band.Header );
						break;

					case AccessibleNavigation.Down:	
						//return first column header
						//
						UltraGridColumn c = Header.GetFirstVisibleCol( true );
					
						if ( null == c )
							return null;
						else
							return this.ParentInternal.GetAccessibleObjectFor(c.Header);

					case AccessibleNavigation.Left:
						// previous group header
						UltraGridGroup pg = Group.GetRelatedVisibleGroup( VisibleRelation.Previous );
						if ( null == pg )
							return null;
						else
							return this.ParentInternal.GetAccessibleObjectFor(pg.Header);				

					case AccessibleNavigation.Right:
						//next group header
						UltraGridGroup ng = Group.GetRelatedVisibleGroup( VisibleRelation.Next );
						if ( null == ng )
							return null;
						else
							return this.ParentInternal.GetAccessibleObjectFor(ng.Header);				

					case AccessibleNavigation.Next:
						// next shallow sibling i.e. next headeraccesible
						int i = this.ParentInternal.Headers.IndexOf( Header );
						if ( -1 == i || i+1 >= this.ParentInternal.Headers.Count )
							return null;
						return this.ParentInternal.GetAccessibleObjectFor( this.ParentInternal.Headers[i+1] );

					case AccessibleNavigation.Previous:
						// previous shallow sibling i.e. prev headeraccesible
						int j = this.ParentInternal.Headers.IndexOf( Header );
						if ( 0 >= j )
							return null;
						return this.ParentInternal.GetAccessibleObjectFor( this.ParentInternal.Headers[j-1]);
				}

				return null;
			}

			/// <summary>
			/// Gets the role for this GroupHeader accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get{ return AccessibleRole.Grouping; }
			}

			/// <summary>
			/// Returns the group associated with the AccessibleObject
			/// </summary>
			public UltraGridGroup Group
			{
				get{ return ((GroupHeader)this.Header).Group; }
			}
		}
	}
}
