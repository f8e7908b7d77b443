using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.CalcEngine;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridBand class

	public partial class UltraGridBand : KeyedSubObjectBase, Infragistics.Win.UltraWinGrid.ISelectionStrategyProvider, ISerializable
	{
		// SSP 8/2/05 - Optimizations
		// Added GroupsVersion which is maintained by columns and groups collection.
		//
		#region GroupsVersion

		internal int GroupsVersion
		{
			get
			{
				return this.groupsVersion;
			}
		}

		internal void BumpGroupsVersion( )
		{
			if ( this.groupsVersion < int.MaxValue )
				this.groupsVersion++;
			else
				this.groupsVersion = 0;
		}

		#endregion // GroupsVersion

		#region AllowRowLayoutGroupMovingResolved

		internal GridBagLayoutAllowMoving AllowRowLayoutGroupMovingResolved
		{
			get
			{
				// Moving is always allowed at design time.
				//
				if ( null != this.Layout && null != this.layout.Grid && this.Layout.Grid.DesignMode )
					return GridBagLayoutAllowMoving.AllowAll;

				if ( null != this.Layout && !( this.layout.Grid is UltraGrid ) )
					return GridBagLayoutAllowMoving.None;

				switch ( this.AllowGroupMovingResolved )
				{
					case AllowGroupMoving.NotAllowed:
						return GridBagLayoutAllowMoving.None;
					case AllowGroupMoving.WithinBand:
					case AllowGroupMoving.WithinGroup:
						return GridBagLayoutAllowMoving.AllowAll;
				}

				return GridBagLayoutAllowMoving.None;
			}
		}

		#endregion // AllowRowLayoutGroupMovingResolved

		// SSP 8/12/04 - Improved RowLayout
		// Added RowLayoutStyle property at band level.
		//
		#region RowLayoutStyle

		/// <summary>
		/// Specifies the row layout style (row layout mode) used for the band.
		/// </summary>
		/// <remarks>
		/// <p class="body">RowLayoutStyle property determines the row layout style used for this band. Setting 
		/// a band's RowLayoutStyle property to ColumnLayout will cause the band to be laid out using row-layout.
		/// </p>
		/// <p class="body">Each band's row-layout is completely independent from other bands and each band is free
		/// to use either of ColumnLayout and GroupLayout layout style. The UltraGridLayout's RowLayoutStyle property
		/// specifies the default layout style used for each band. People usually use one of ColumnLayout or GroupLayout
		/// but both styles cannot be used for the same band simultaneously.
		/// </p>
		/// </remarks>
		[ LocalizedDescription("LDR_UltraGridBand_P_RowLayoutStyle") ]
		public RowLayoutStyle RowLayoutStyle
		{
			get
			{
				return this.rowLayoutStyle;
			}

			set
			{
				if ( this.rowLayoutStyle != value )
				{
					if ( !Enum.IsDefined( typeof( RowLayoutStyle ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( "RowLayoutStyle", (int)value, typeof( RowLayoutStyle ) );

					this.rowLayoutStyle = value;

					switch ( this.rowLayoutStyle )
					{
						case RowLayoutStyle.None :
							// SSP 1/13/05 Usability related
							// Take care of SetUseRowLayout warning. We need to set it without a warning.
							//
							this.SetUseRowLayoutNoWarning( false );
							break;
						case RowLayoutStyle.ColumnLayout :
						case RowLayoutStyle.GroupLayout :
							// SSP 1/13/05 Usability related
							// Take care of SetUseRowLayout warning. We need to set it without a warning.
							//
							this.SetUseRowLayoutNoWarning( true );

							this.DirtyRowLayoutCachedInfo( );
							break;
						default :
							// SSP 1/13/05 Usability related
							// Take care of SetUseRowLayout warning. We need to set it without a warning.
							//
							this.SetUseRowLayoutNoWarning( true );
						
							this.DirtyRowLayoutCachedInfo( );
							break;
					}

					// Bump the fixed headers' verify version so that any headers
					// become unfixable which in row-layout mode are unfixable.
					//
					this.BumpFixedHeadersVerifyVersion( true );

					this.DirtyCachedContainsCheckboxOnTopOrBottom( );

					base.NotifyPropChange( PropertyIds.RowLayoutStyle );
				}
			}
		}

		/// <summary>
		/// Resets the RowLayoutStyle to its default (None) value.
		/// </summary>
		public void ResetRowLayoutStyle( )
		{
			this.RowLayoutStyle = RowLayoutStyle.None;
		}

		/// <summary>
		/// ShouldSerializeRowLayoutStyle
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeRowLayoutStyle( )
		{
			return RowLayoutStyle.None != this.RowLayoutStyle;
		}

		#endregion	// RowLayoutStyle

		// SSP 9/3/04 - Row-layout Enhancements [CD - Column Header Selection in Card View]
		//
		#region UseRowLayout

		private void SetUseRowLayoutNoWarning( bool useRowLayout )
		{
			this.UseRowLayout = useRowLayout;
		}

		#endregion // UseRowLayout

		#region AddCalcReferences

		// SSP 12/20/04
		// We need to remove and add column and summary calc references when a column 
		// or a summary settings is removed or added. This is because otherwise new 
		// references will use old references even though the references have been 
		// removed from the calc manager's network.
		// 
		internal void AddCalcReferences( )
		{
			this.AddCalcReferencesHelper( true );
		}

		internal void RemoveCalcReferences( )
		{
			this.AddCalcReferencesHelper( false );
		}

		#region AddCalcReferencesHelper

		private void AddCalcReferencesHelper(bool shouldAdd)
		{
			if ( null == this.Layout || !this.Layout.IsDisplayLayout || this.Layout.IsApplyingLayout )
				return;

			UltraGridBase grid = this.Layout.Grid;

			if (null == grid || null == grid.CalcManager || grid.Initializing || grid.inSet_ListManager)
				return;

			foreach (UltraGridBand band in this.Layout.BandsInternal)
			{
				// The bands which are eqaul to this band or are descendants of this band are
				// affected because their calc references contian references to the columns
				// of this band.
				//
				if ( band.IsTrivialDescendantOf( this ) )
				{
					foreach ( UltraGridColumn column in band.Columns )
					{
						if ( column.HasFormulaHolder )
						{
							if ( shouldAdd )
							{
								// Dirty cached owning column.
								//
								column.CalcReference.ParsedReference = null;
						
								column.FormulaHolder.AddReferenceToCalcNetwork( );
							}
							else
							{
								column.FormulaHolder.RemoveReferenceFromCalcNetwork( );
						
								// Dirty cached owning column so GC can collect it. 
								//
								column.CalcReference.ParsedReference = null;
							}
						}
					}
				
					foreach ( SummarySettings ss in band.Summaries )
					{
						if ( ss.HasFormulaHolder )
						{
							if ( shouldAdd )
							{
								ss.CalcReference.ParsedReference = null;

								ss.FormulaHolder.AddReferenceToCalcNetwork( );
							}
							else
							{
								ss.FormulaHolder.RemoveReferenceFromCalcNetwork( );
							
								// Dirty the parsed reference so the parsed reference
								// can get collected.
								//
								ss.CalcReference.ParsedReference = null;
							}
						}
					}
				}
			}

			grid.CalcManager.ProcessEventQueue( );
		}

		#endregion // AddCalcReferencesHelper

		#endregion // AddCalcReferences

		#region ActiveAppearancesEnabledResolved

		internal bool ActiveAppearancesEnabledResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeActiveAppearancesEnabled( ) )
					return this.overrideObj.ActiveAppearancesEnabled == DefaultableBoolean.True;
				else
					return this.layout.ActiveAppearancesEnabledResolved;
			}
		}

		#endregion // ActiveAppearancesEnabledResolved

		#region SelectedAppearancesEnabledResolved

		internal bool SelectedAppearancesEnabledResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeSelectedAppearancesEnabled( ) )
					return this.overrideObj.SelectedAppearancesEnabled == DefaultableBoolean.True;
				else
					return this.layout.SelectedAppearancesEnabledResolved;
			}
		}

		#endregion // SelectedAppearancesEnabledResolved

		// SSP 7/27/06 BR14303
		// Added EndEditNotificationInterfacesResolved property.
		// 
		#region EndEditNotificationInterfacesResolved

		internal AddRowEditNotificationInterface EndEditNotificationInterfacesResolved
		{
			get
			{
				AddRowEditNotificationInterface interfaces = ( this.HasOverride ? this.overrideObj.AddRowEditNotificationInterface : 0 );

				if ( 0 == interfaces && this.layout.HasOverride )
					interfaces = this.layout.Override.AddRowEditNotificationInterface;

				if ( 0 == interfaces )
					interfaces = AddRowEditNotificationInterface.IEditableObjectOrICancelAddNew;

				return interfaces;
			}
		}

		#endregion // EndEditNotificationInterfacesResolved

		#region Row-layout Functionality

		#region Methods

		#region GetAllOrderedHeaders

		private List<HeaderBase> GetAllOrderedHeaders( )
		{
			List<HeaderBase> list = new List<HeaderBase>( );

			HeadersCollection columnsOrderedHeaders = null;
			HeadersCollection groupsOrderedHeaders = null;

			if ( this.UseRowLayoutResolved )
			{
				columnsOrderedHeaders = this.LayoutOrderedVisibleColumnHeaders;
				groupsOrderedHeaders = this.LayoutOrderedVisibleGroupHeaders;
			}
			else
			{
				columnsOrderedHeaders = this.OrderedHeaders;
			}

			if ( null != columnsOrderedHeaders )
			{
				foreach ( HeaderBase header in columnsOrderedHeaders )
				{
					list.Add( header );
				}
			}

			if (  null != groupsOrderedHeaders )
			{
				foreach ( HeaderBase header in groupsOrderedHeaders )
				{
					list.Add( header );
				}
			}

			return list;
		}

		#endregion // GetAllOrderedHeaders

		#region GetGroupsAndColumns

		internal static List<IProvideRowLayoutColumnInfo> GetGroupsAndColumns( UltraGridBand band )
		{
			List<IProvideRowLayoutColumnInfo> list = new List<IProvideRowLayoutColumnInfo>( );

			foreach ( UltraGridGroup group in band.Groups )
			{
				list.Add( group );
			}

			foreach ( UltraGridColumn column in band.Columns )
			{
				list.Add( column );
			}

			return list;
		}

		#endregion // GetGroupsAndColumns

		#region GetLayoutVisibleGroups

		internal UltraGridGroup[] GetLayoutVisibleGroups( bool getRootGroupsOnly )
		{
			if ( RowLayoutStyle.GroupLayout != this.RowLayoutStyle )
				return new UltraGridGroup[ 0 ];

			GroupsCollection groups = this.Groups;

			List<UltraGridGroup> arr = new List<UltraGridGroup>( groups.Count );

			for ( int i = 0; i < groups.Count; i++ )
			{
				UltraGridGroup group = groups[i];

				if ( null != group && group.IsVisibleInLayout 
					&& this.ShouldIncludeInLayout( group, getRootGroupsOnly ) )
				{
					arr.Add( group );
				}
			}

			return arr.ToArray( );
		}

		#endregion // GetLayoutVisibleGroups

		#region GetMatchingGroup

		internal UltraGridGroup GetMatchingGroup( SerializedGroupID serializedGroupId )
		{
			UltraGridGroup group = null;

			try
			{
				if ( serializedGroupId.Key.Length > 0 && this.Groups.Exists( serializedGroupId.Key ) )
					group = this.Groups[ serializedGroupId.Key ];
			}
			catch ( Exception )
			{
			}

			if ( null == group )
			{
				int relativeIndex = serializedGroupId.RelativeIndex;
			
				try
				{
					group = this.Groups[ relativeIndex ];
				}
				catch ( Exception )
				{
				}
			}

			return group;
		}

		#endregion // GetMatchingGroup

		#region GetRowLayoutColumnInfo

		internal static RowLayoutColumnInfo GetRowLayoutColumnInfo( ILayoutItem layoutItem )
		{
			IProvideRowLayoutColumnInfo iProvider = layoutItem as IProvideRowLayoutColumnInfo;
			if ( null == iProvider )
			{
				GroupLayoutItemBase groupLayoutItemBase = layoutItem as GroupLayoutItemBase;
				if ( null != groupLayoutItemBase )
					iProvider = groupLayoutItemBase.Group;
			}

			if ( null != iProvider )
				return iProvider.RowLayoutColumnInfo;

			HeaderBase header = layoutItem as HeaderBase;
			if ( null != header )
				return header.RowLayoutColumnInfo;

			return null;
		}

		#endregion // GetRowLayoutColumnInfo

		#region GetSerializedGroupId

		internal SerializedGroupID GetSerializedGroupId( UltraGridGroup group )
		{
			if ( null == group )
				return null;

			if ( this != group.Band )
				return group.Band.GetSerializedGroupId( group );

			int relativeIndex = group.Index;

			return new SerializedGroupID( relativeIndex, group.Key );
		}

		#endregion // GetSerializedGroupId

		#region GetSummaryLayoutManagerHelper

		private static void GetSummaryLayoutManagerHelper( SummaryDisplayAreaContext context, LayoutManagerBase srcLM, LayoutManagerBase destLM )
		{
			foreach ( ILayoutItem item in srcLM.LayoutItems )
			{
				if ( item is SummaryLayoutItem )
				{
					SummaryLayoutItem srcItem = item as SummaryLayoutItem;

					if ( null != srcItem )
						destLM.LayoutItems.Add( new SummaryLayoutItem( srcItem.Column, context ), srcLM.LayoutItems.GetConstraint( srcItem ) );
				}
				else if ( item is GroupLayoutItemSummaryContent )
				{
					GroupLayoutItemSummaryContent srcGroup = item as GroupLayoutItemSummaryContent;

					LayoutManagerBase srcGroupLM = srcGroup.LayoutManager;
					LayoutManagerBase subDestLM = CreateGridBagLayoutManager( );
					GetSummaryLayoutManagerHelper( context, srcGroupLM, subDestLM );

					GroupLayoutItemSummaryContent dstGroup = new GroupLayoutItemSummaryContent( srcGroup.Group, subDestLM );

					object constraint = srcLM.LayoutItems.GetConstraint( item );
					destLM.LayoutItems.Add( dstGroup, constraint );
				}
				else
				{
					destLM.LayoutItems.Add( item, srcLM.LayoutItems.GetConstraint( item ) );
				}
			}
		}

		#endregion // GetSummaryLayoutManagerHelper

		#region GetVisibleGroupsList

		private List<UltraGridGroup> GetVisibleGroupsList( )
		{
			switch ( this.RowLayoutStyle )
			{
				case RowLayoutStyle.None:
					break;

				case RowLayoutStyle.ColumnLayout:
				case RowLayoutStyle.GroupLayout:
					return new List<UltraGridGroup>( this.GetLayoutVisibleGroups( true ) );
			}

			if ( this.CardView )
				return null;

			GroupsCollection groups = this.GroupsDisplayed ? this.Groups : null;

			if ( null != groups )
			{
				List<UltraGridGroup> list = new List<UltraGridGroup>( groups.Count );

				foreach ( UltraGridGroup group in groups )
				{
					list.Add( group );
				}

				return list;
			}

			return null;
		}

		#endregion // GetVisibleGroupsList

		#region InitRowLayoutColumnInfo

		private void InitRowLayoutColumnInfo( )
		{
			if ( null != this.columns )
			{
				foreach ( UltraGridColumn column in this.columns )
				{
					this.InitRowLayoutColumnInfo( column.RowLayoutColumnInfo );
				}
			}
		
			if ( null != this.groups )
			{
				foreach ( UltraGridGroup group in this.groups )
				{
					this.InitRowLayoutColumnInfo( group.RowLayoutGroupInfo );
				}
			}
		}

		private void InitRowLayoutColumnInfo( RowLayoutColumnInfo rowLayoutColumnInfo )
		{
			InitRowLayoutColumnInfo( rowLayoutColumnInfo, this );
		}

		internal static void InitRowLayoutColumnInfo( RowLayoutColumnInfo rowLayoutColumnInfo, UltraGridBand band )
		{
			if ( null != rowLayoutColumnInfo.ParentGroupKey 
				&& band.Groups.Exists( rowLayoutColumnInfo.ParentGroupKey ) )
			{
				rowLayoutColumnInfo.ParentGroup = band.Groups[ rowLayoutColumnInfo.ParentGroupKey ];
			}
			else if ( rowLayoutColumnInfo.ParentGroupIndex >= 0 
				&& rowLayoutColumnInfo.ParentGroupIndex < band.Groups.Count )
			{
				rowLayoutColumnInfo.ParentGroup = band.Groups[ rowLayoutColumnInfo.ParentGroupIndex ];
			}
			else
			{
				rowLayoutColumnInfo.ParentGroup = null;
			}
		}
	
		#endregion // InitRowLayoutColumnInfo

		#region ShouldAddGroupHeaderToCellArea

		internal static bool ShouldAddGroupHeaderToCellArea( UltraGridGroup group )
		{
			if ( ! group.Band.CardView )
			{
				// SSP 6/1/06 BR12998
				// Changed the condition to use LabelPositionResolved instead of LabelPosition
				// property.
				// 
				if ( LabelPosition.Left == group.RowLayoutGroupInfo.LabelPositionResolved
					|| LabelPosition.Right == group.RowLayoutGroupInfo.LabelPositionResolved )
					return true;
			}
			else 
			{
				// SSP 6/1/06 BR12998
				// Changed the condition to use LabelPositionResolved instead of LabelPosition
				// property.
				// 
				if ( LabelPosition.Top == group.RowLayoutGroupInfo.LabelPositionResolved
					|| LabelPosition.Bottom == group.RowLayoutGroupInfo.LabelPositionResolved )
					return true;
			}

			return false;
		}

		#endregion // ShouldAddGroupHeaderToCellArea

		#region ShouldIncludeInLayout

		private bool ShouldIncludeInLayout( IProvideRowLayoutColumnInfo iProvideRowLayoutColumnInfo, bool getRootItemsOnly )
		{
			switch ( this.RowLayoutStyle )
			{
				case RowLayoutStyle.None :
					return false;

				case RowLayoutStyle.ColumnLayout :
					return iProvideRowLayoutColumnInfo is UltraGridColumn;

				case RowLayoutStyle.GroupLayout:
					if ( !getRootItemsOnly )
						return true;

					return null == iProvideRowLayoutColumnInfo.RowLayoutColumnInfo.ParentGroup;
			}
		
			return true;
		}

		#endregion // ShouldIncludeInLayout
	
		#endregion // Methods

		#region Properties

		#region LayoutOrderedVisibleGroupHeaders
		internal HeadersCollection LayoutOrderedVisibleGroupHeaders
		{
			get
			{
				this.VerifyRowLayoutCache( );
				return this.layoutOrderedVisibleGroupHeaders;
			}
		}

		#endregion // LayoutOrderedVisibleGroupHeaders

		#region LevelCountResolved

		internal int LevelCountResolved
		{
			get
			{
				if ( RowLayoutStyle.GroupLayout == this.RowLayoutStyle )
					return 1;

				return this.LevelCount;
			}
		}

		#endregion // LevelCountResolved

		#endregion // Properties

		#endregion // Row-layout Functionality
	}

	#endregion // UltraGridBand class

	#region UltraGridBand RowLayout

	// SSP 9/3/04 - Row-layout Enhancements [CD - Column Header Selection in Card View]
	//
	#region ILayoutGroup interface implementation

	// SSP 10/8/04
	// Band's row-layout related methods of ILayoutGroup interface
	//
	partial class UltraGridBand : Infragistics.Win.Layout.ILayoutGroup
	{
		#region ILayoutGroup.GetResolvedGCs (hashtable)

		System.Collections.Hashtable Infragistics.Win.Layout.ILayoutGroup.GetResolvedGCs( System.Collections.Hashtable allConstraints )
		{
			UltraGridBand band = this;

			List<ILayoutItem> visibleLayoutItems = ((ILayoutGroup)band).GetVisibleLayoutItems( );
		
			Hashtable resolvedContraints = new Hashtable( );

			foreach ( ILayoutItem item in visibleLayoutItems )
			{
				GridBagConstraint gc = (GridBagConstraint)allConstraints[ item ];

				if ( null != gc )
					resolvedContraints[ item ] = gc;
			}

			return resolvedContraints;
		}

		#endregion // ILayoutGroup.GetResolvedGCs

		#region ILayoutGroup.GetVisibleLayoutItems

		List<ILayoutItem> Infragistics.Win.Layout.ILayoutGroup.GetVisibleLayoutItems( )
		{
			IGridDesignInfo grid = this.Layout.Grid;

			ILayoutItem[] allVisibleLayoutItems = grid.GridBagLayoutDragStrategy.GridBagLayoutDragManager.GetVisibleLayoutItems( );

			List<ILayoutItem> arr = new List<ILayoutItem>( );

			foreach ( ILayoutItem item in allVisibleLayoutItems )
			{
				ILayoutChildItem childItem = item as ILayoutChildItem;
				ILayoutGroup parent = childItem.ParentGroup;
				if ( this == parent )
					arr.Add( item );
			}

			return arr;
		}

		#endregion // ILayoutGroup.GetVisibleLayoutItems

		#region ILayoutGroup GetLayoutItem

		ILayoutItem ILayoutGroup.GetLayoutItem( )
		{
			return null;
		}

		#endregion // ILayoutGroup GetLayoutItem

		#region ILayoutGroup LabelSpanSize

		/// <summary>
		/// Retrieves the spanning capability of the layout item. The band reserves no space for a label.
		/// </summary>
		/// <value></value>
		System.Drawing.Size Infragistics.Win.Layout.ILayoutGroup.LabelSpanSize
		{
			get	{ return Size.Empty; }
		}
		#endregion //ILayoutGroup.LabelSpanSize (get)

		#region OriginToAbsolute

		/// <summary>
		/// Converts the layout container's point of origin value from client to absolute.
		/// </summary>
		/// <param name="clientOrigin">Container's point of origin</param>
		/// <param name="containerElement">UIElement containing the layoutcontainer.</param>	
		/// <returns>Returns the value containing the absolute screen coordinates of this layout container.</returns>
		Point Infragistics.Win.Layout.ILayoutGroup.OriginToAbsolute( Point clientOrigin, UIElement containerElement )
		{
			return clientOrigin;
		}

		#endregion //OriginToAbsolute

		#region OriginToClient

		/// <summary>
		/// Converts the layout container's point of origin value from absolute to client.
		/// </summary>
		/// <param name="absoluteOrigin">Origin of the layout container.</param>
		/// <param name="containerElement">Container element holding ths layout container.</param>
		/// <returns>Point in absolute coordinate space</returns>
		Point Infragistics.Win.Layout.ILayoutGroup.OriginToClient( Point absoluteOrigin, UIElement containerElement )
		{
			return absoluteOrigin;
		}

		#endregion //OriginToClient
	}

	#endregion // ILayoutGroup interface implementation

	#region Band Level Overrideable Properties

	partial class UltraGridBand
	{
		#region ActiveCellBorderThicknessResolved

		internal int ActiveCellBorderThicknessResolved
		{
			get 
			{
				object cachedVal;

				// If cached value found, then retrieve and return it.
				//
				if ( StyleUtils.GetCachedPropertyVal( this
					, StyleUtils.CustomProperty.ActiveCellBorderThickness, out cachedVal ) )
					return (int)cachedVal;

				// Not in the cache, so compute the value.
				// 
				int resolvedVal = 1;

				if ( this.HasOverride && this.Override.ShouldSerializeActiveCellBorderThickness( ) )
					resolvedVal = this.Override.ActiveCellBorderThickness;
				else if ( null != this.Layout && this.Layout.HasOverride 
					&& this.Layout.Override.ShouldSerializeActiveCellBorderThickness( ) )
					resolvedVal = this.Layout.Override.ActiveCellBorderThickness;


				// Cache the resovled value.
				//
				cachedVal = StyleUtils.CachePropertyValue( this
					, StyleUtils.CustomProperty.ActiveCellBorderThickness, resolvedVal, 1, 1 );

				// Return the resolved value.
				//
				return (int)cachedVal;
			}
		}

		#endregion // ActiveCellBorderThicknessResolved

		#region DragDropIndicatorBrushColorResolved

		internal Color DragDropIndicatorBrushColorResolved
		{
			get
			{
				object cachedVal;

				// If cached value found, then retrieve and return it.
				//
				if ( StyleUtils.GetCachedPropertyVal( this
					, StyleUtils.CustomProperty.DragDropIndicatorColor, out cachedVal ) )
					return (Color)cachedVal;

				// Not in the cache, so compute the value.
				// 
				Color resolvedVal = DragDropIndicatorSettings.DEFAULT_COLOR;

				if ( this.HasOverride 
					&& this.Override.HasDragDropIndicatorSettings 
					&& this.Override.DragDropIndicatorSettings.ShouldSerializeColor( ) )
					resolvedVal = this.Override.DragDropIndicatorSettings.Color;
				else if ( null != this.Layout && this.Layout.HasOverride 
					&& this.Layout.Override.HasDragDropIndicatorSettings 
					&& this.Layout.Override.DragDropIndicatorSettings.ShouldSerializeColor( ) )
					resolvedVal = this.Layout.Override.DragDropIndicatorSettings.Color;

				// Cache the resovled value.
				//
				cachedVal = StyleUtils.CachePropertyValue( this
					, StyleUtils.CustomProperty.DragDropIndicatorColor, resolvedVal, Color.Empty, Color.Empty );

				// Return the resolved value.
				//
				return (Color)cachedVal;
			}
		}

		#endregion // DragDropIndicatorBrushColorResolved

		#region DefaultDropIndicatorArrowImageResolved

		private Image DefaultDropIndicatorArrowImageResolved( Color resolvedColor )
		{
			UltraGrid grid = null == this.layout ? null : this.layout.Grid as UltraGrid;
			if ( null == grid )
				return null;

			return resolvedColor.IsEmpty ? grid.DefaultDropIndicatorDownArrowImage : grid.ColorizableDropIndicatorDownArrowImage;
		}

		#endregion // DefaultDropIndicatorArrowImageResolved

		#region DragDropIndicatorSettingsResolved

		// This property is public because the strongly typed settings instance is needed
		// by another assembly. It is hidden from the designer and from IntelliSense.
		//
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public Infragistics.Win.DragDropIndicatorSettings DragDropIndicatorSettingsResolved
		{
			get
			{
				#region Prepare resolved ddi
				object cached1, cached2, cached3, cached4;

				cached4 = null; cached3 = null; cached2 = null; cached1 = null;

				bool useCachedValue = false;

				if( StyleUtils.GetCachedPropertyVal(
					this, 
					StyleUtils.CustomProperty.DragDropIndicatorImageBottom, out cached1
					) )
				{
					useCachedValue = true;
				}

				if ( StyleUtils.GetCachedPropertyVal(
					this, 
					StyleUtils.CustomProperty.DragDropIndicatorImageLeft, out cached2
					) )
				{
					useCachedValue = true;
				}

				if ( StyleUtils.GetCachedPropertyVal(
					this, 
					StyleUtils.CustomProperty.DragDropIndicatorImageRight, out cached3
					) )
				{
					useCachedValue = true;
				}

				if ( StyleUtils.GetCachedPropertyVal(
					this, 
					StyleUtils.CustomProperty.DragDropIndicatorImageTop, out cached4
					) )
				{
					useCachedValue = true;
				}

				if ( useCachedValue )
				{
					bool shouldColorizeImage = false;
					UltraGrid grid = null == this.Layout ? null : this.Layout.Grid as UltraGrid;
					if ( null != grid )
						shouldColorizeImage = object.Equals( cached4, grid.ColorizableDropIndicatorDownArrowImage );
					return new Infragistics.Win.DragDropIndicatorSettings(
						cached1 as Image, 
						cached2 as Image,
						cached3 as Image,
						cached4 as Image, 
						this.DragDropIndicatorBrushColorResolved,
						shouldColorizeImage );
				}

				Infragistics.Win.DragDropIndicatorSettings layoutRes = new Infragistics.Win.DragDropIndicatorSettings( );
				Infragistics.Win.DragDropIndicatorSettings resolved = null;

				layoutRes.ImageBottom = StyleUtils.GetStylePropertyValue( this.Layout, StyleUtils.CustomProperty.DragDropIndicatorImageBottom ) as Image;
				layoutRes.ImageLeft = StyleUtils.GetStylePropertyValue( this.Layout, StyleUtils.CustomProperty.DragDropIndicatorImageLeft ) as Image;
				layoutRes.ImageRight = StyleUtils.GetStylePropertyValue( this.Layout, StyleUtils.CustomProperty.DragDropIndicatorImageRight ) as Image; 
				layoutRes.ImageTop = StyleUtils.GetStylePropertyValue( this.Layout, StyleUtils.CustomProperty.DragDropIndicatorImageTop ) as Image;

				if ( this.HasOverride && this.Override.HasDragDropIndicatorSettings && this.Override.DragDropIndicatorSettings.IsAnyDropIndicatorImageSet )
					resolved = this.Override.DragDropIndicatorSettings.Clone();
				else if ( null != this.layout && this.layout.HasOverride  && this.layout.Override.HasDragDropIndicatorSettings && this.layout.Override.DragDropIndicatorSettings.IsAnyDropIndicatorImageSet )
					resolved = this.layout.Override.DragDropIndicatorSettings.Clone();

			
				Infragistics.Win.AppStyling.ResolutionOrder resolutionOrder = StyleUtils.GetResolutionOrderEnum( this.layout );
				Infragistics.Win.DragDropIndicatorSettings resDDI1 = layoutRes.ShouldSerialize() ? layoutRes : null;
				resolved = (Infragistics.Win.DragDropIndicatorSettings)Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue( resolutionOrder, 
					resDDI1, 
					resolved, null, null );

				if ( null == resolved )
				{
					resolved = new Infragistics.Win.DragDropIndicatorSettings( null, null, null, null, this.DragDropIndicatorBrushColorResolved );
				}
				else
				{
					resolved.Color = this.DragDropIndicatorBrushColorResolved;
				}

				resolved.ImageBottom = (Image)StyleUtils.CachePropertyValue( this, StyleUtils.CustomProperty.DragDropIndicatorImageBottom, null, resolved.ImageBottom, null, null );
				resolved.ImageLeft = (Image)StyleUtils.CachePropertyValue( this, StyleUtils.CustomProperty.DragDropIndicatorImageLeft, null, resolved.ImageLeft, null, null );
				resolved.ImageRight = (Image)StyleUtils.CachePropertyValue( this, StyleUtils.CustomProperty.DragDropIndicatorImageRight, null, resolved.ImageRight, null, null );
				resolved.ImageTop = (Image)StyleUtils.CachePropertyValue( this, StyleUtils.CustomProperty.DragDropIndicatorImageTop, null, resolved.ImageTop, null, null );

				if ( !resolved.IsAnyDropIndicatorImageSet )
				{
					resolved.ImageTop = (Image)StyleUtils.CachePropertyValue( this, StyleUtils.CustomProperty.DragDropIndicatorImageTop,
						this.DefaultDropIndicatorArrowImageResolved( resolved.Color ), null, null );
					resolved.ShouldColorizeImage = ! resolved.Color.IsEmpty;
				}

				return resolved;
				
				#endregion // Prepare resolved ddi

			}
		}

		#endregion // DragDropIndicatorSettingsResolved
	}

	#endregion // Band Level Overrideable Properties

	#endregion // UltraGridBand RowLayout
}
