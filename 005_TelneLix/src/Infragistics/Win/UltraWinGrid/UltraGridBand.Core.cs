using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	// The core of the band: its plain settings, the sub objects (override, card settings, groups),
	// the settings resolved through the band's and the layout's overrides, the merging of the
	// override appearances and the fixed headers.
	public partial class UltraGridBand
	{
		#region Index, Hidden

		/// <summary>
		/// The position of the band in the layout's bands collection.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int Index
		{
			get
			{
				return null != this.layout && null != this.layout.BandsInternal ? this.layout.BandsInternal.IndexOf( this ) : -1;
			}
		}

		/// <summary>
		/// Returns or sets whether the band (and with it its descendant bands) is hidden.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridBand_P_Hidden" )]
		[LocalizedCategory( "LC_Display" )]
		public bool Hidden
		{
			get
			{
				return this.hidden;
			}
			set
			{
				if ( value != this.hidden )
				{
					this.hidden = value;
					this.NotifyPropChange( PropertyIds.Hidden );
				}
			}
		}

		/// <summary>Returns true if the band is hidden.</summary>
		protected bool ShouldSerializeHidden()
		{
			return this.hidden;
		}

		/// <summary>Shows the band.</summary>
		public void ResetHidden()
		{
			this.Hidden = false;
		}

		/// <summary>
		/// True if the band is not shown: it or an ancestor band is hidden, the view style shows only
		/// the first band, or the band is nested deeper than the layout allows.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HiddenResolved
		{
			get
			{
				if ( this.hidden )
					return true;

				if ( null != this.parentBand )
				{
					if ( this.parentBand.HiddenResolved )
						return true;

					if ( null != this.layout && null != this.layout.ViewStyleImpl && !this.layout.ViewStyleImpl.IsMultiBandDisplay )
						return true;
				}

				if ( null != this.layout && this.HierarchicalLevel >= this.layout.MaxBandDepthEnforced )
					return true;

				return false;
			}
		}

		// HiddenResolved as the bands' metrics calculation reads it.
		//
		internal bool cacheHiddenResolved
		{
			get
			{
				return this.HiddenResolved;
			}
		}

		#endregion // Index, Hidden

		#region UseRowLayout, RowLayoutLabelStyle, RowLayouts

		/// <summary>
		/// Returns or sets whether the band arranges its cells with a row layout (RowLayoutStyle ColumnLayout).
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool UseRowLayout
		{
			get
			{
				return RowLayoutStyle.None != this.RowLayoutStyle;
			}
			set
			{
				if ( value != this.UseRowLayout )
					this.SetUseRowLayoutNoWarning( value );
			}
		}

		/// <summary>
		/// Returns or sets whether the labels of a row layout are drawn in a separate header area or with the cells.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridBand_P_RowLayoutLabelStyle" )]
		[LocalizedCategory( "LC_Display" )]
		public RowLayoutLabelStyle RowLayoutLabelStyle
		{
			get
			{
				return this.rowLayoutLabelStyle;
			}
			set
			{
				if ( value != this.rowLayoutLabelStyle )
				{
					GridUtils.ValidateEnum( typeof( RowLayoutLabelStyle ), value );
					this.rowLayoutLabelStyle = value;
					this.DirtyRowLayoutCachedInfo();
					this.NotifyPropChange( PropertyIds.RowLayoutLabelStyle );
				}
			}
		}

		/// <summary>
		/// The named row layouts stored with the band.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridBand_P_RowLayouts" )]
		[LocalizedCategory( "LC_Display" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public RowLayoutsCollection RowLayouts
		{
			get
			{
				if ( null == this.rowLayouts )
					this.rowLayouts = new RowLayoutsCollection( this );

				return this.rowLayouts;
			}
		}

		#endregion // UseRowLayout, RowLayoutLabelStyle, RowLayouts

		#region Override

		/// <summary>
		/// Returns the override of the band; its settings take precedence over the layout's override.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridBand_P_Override" )]
		[LocalizedCategory( "LC_Display" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public UltraGridOverride Override
		{
			get
			{
				if ( null == this.overrideObj )
				{
					this.overrideObj = new UltraGridOverride( this.layout );
					this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.overrideObj;
			}
		}

		internal bool HasOverride
		{
			get
			{
				return null != this.overrideObj;
			}
		}

		/// <summary>Returns true if the override has settings to persist.</summary>
		protected bool ShouldSerializeOverride()
		{
			return null != this.overrideObj && this.overrideObj.ShouldSerialize();
		}

		/// <summary>Resets the override.</summary>
		public void ResetOverride()
		{
			if ( null != this.overrideObj )
				this.overrideObj.Reset();
		}

		// Resolves an override setting: the band's override, else the layout's, else the given value.
		//
		private T ResolveOverrideSetting<T>( Func<UltraGridOverride, T> getter, T notSet, T resolvedDefault ) where T : struct
		{
			T val = notSet;

			if ( null != this.overrideObj )
				val = getter( this.overrideObj );

			if ( EqualityComparer<T>.Default.Equals( val, notSet ) && null != this.layout && this.layout.HasOverride )
				val = getter( this.layout.Override );

			return EqualityComparer<T>.Default.Equals( val, notSet ) ? resolvedDefault : val;
		}

		// The int settings of the override use -1 for "not set".
		//
		private int ResolveOverrideInt( Func<UltraGridOverride, int> getter, int resolvedDefault )
		{
			int val = null != this.overrideObj ? getter( this.overrideObj ) : -1;

			if ( val < 0 && null != this.layout && this.layout.HasOverride )
				val = getter( this.layout.Override );

			return val < 0 ? resolvedDefault : val;
		}

		#endregion // Override

		#region CardSettings

		/// <summary>
		/// Returns the settings of the cards shown when CardView is on.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridBand_P_CardSettings" )]
		[LocalizedCategory( "LC_Display" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public UltraGridCardSettings CardSettings
		{
			get
			{
				if ( null == this.cardSettings )
				{
					this.cardSettings = new UltraGridCardSettings();
					this.cardSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.cardSettings;
			}
		}

		internal bool HasCardSettings
		{
			get
			{
				return null != this.cardSettings;
			}
		}

		/// <summary>Returns true if the card settings need to be persisted.</summary>
		protected bool ShouldSerializeCardSettings()
		{
			return null != this.cardSettings && this.cardSettings.ShouldSerialize();
		}

		/// <summary>Resets the card settings.</summary>
		public void ResetCardSettings()
		{
			if ( null != this.cardSettings )
				this.cardSettings.Reset();
		}

		#endregion // CardSettings

		#region Groups

		/// <summary>
		/// Returns the groups of the band.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridBand_P_Groups" )]
		[LocalizedCategory( "LC_Display" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public GroupsCollection Groups
		{
			get
			{
				if ( null == this.groups )
				{
					this.groups = new GroupsCollection( this );
					this.groups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.groups;
			}
		}

		/// <summary>Returns true if the band has groups.</summary>
		protected bool ShouldSerializeGroups()
		{
			return null != this.groups && this.groups.Count > 0;
		}

		/// <summary>Removes the groups.</summary>
		public void ResetGroups()
		{
			if ( null != this.groups )
				this.groups.Clear();
		}

		/// <summary>Returns true if the band is sorted.</summary>
		protected bool ShouldSerializeSortedColumns()
		{
			return null != this.sortedColumns && this.sortedColumns.Count > 0;
		}

		#endregion // Groups

		#region Resolved settings

		private bool IsDropDown
		{
			get
			{
				return null != this.layout && this.layout.Grid is UltraDropDownBase;
			}
		}

		internal AllowAddNew AllowAddNewResolved
		{
			get
			{
				// Drop downs never add rows.
				//
				if ( this.IsDropDown )
					return AllowAddNew.No;

				return this.ResolveOverrideSetting( o => o.AllowAddNew, AllowAddNew.Default, AllowAddNew.No );
			}
		}

		internal AllowColMoving AllowColMovingResolved
		{
			get
			{
				return this.ResolveOverrideSetting( o => o.AllowColMoving, AllowColMoving.Default, AllowColMoving.WithinBand );
			}
		}

		internal AllowColSizing AllowColSizingResolved
		{
			get
			{
				return this.ResolveOverrideSetting( o => o.AllowColSizing, AllowColSizing.Default, AllowColSizing.Synchronized );
			}
		}

		internal AllowColSwapping AllowColSwappingResolved
		{
			get
			{
				return this.ResolveOverrideSetting( o => o.AllowColSwapping, AllowColSwapping.Default, AllowColSwapping.NotAllowed );
			}
		}

		internal DefaultableBoolean AllowDeleteResolved
		{
			get
			{
				if ( this.IsDropDown )
					return DefaultableBoolean.False;

				return this.ResolveOverrideSetting( o => o.AllowDelete, DefaultableBoolean.Default, DefaultableBoolean.True );
			}
		}

		internal DefaultableBoolean AllowUpdateResolved
		{
			get
			{
				if ( this.IsDropDown )
					return DefaultableBoolean.False;

				return this.ResolveOverrideSetting( o => o.AllowUpdate, DefaultableBoolean.Default, DefaultableBoolean.True );
			}
		}

		internal DefaultableBoolean AllowGroupByResolved
		{
			get
			{
				return this.ResolveOverrideSetting( o => o.AllowGroupBy, DefaultableBoolean.Default, DefaultableBoolean.True );
			}
		}

		internal AllowGroupMoving AllowGroupMovingResolved
		{
			get
			{
				return this.ResolveOverrideSetting( o => o.AllowGroupMoving, AllowGroupMoving.Default, AllowGroupMoving.WithinBand );
			}
		}

		internal AllowGroupSwapping AllowGroupSwappingResolved
		{
			get
			{
				return this.ResolveOverrideSetting( o => o.AllowGroupSwapping, AllowGroupSwapping.Default, AllowGroupSwapping.NotAllowed );
			}
		}

		// The resolved add button caption, kept until the band reports a change (null: not resolved yet).
		//
		private string cachedAddButtonCaptionResolved;

		// Set on a deserialized band: its columns are not linked into the layout's synchronized column
		// lists yet, which InitLayout then has the layout rebuild.
		//
		private bool synchronizedColListsDirty;

		/// <summary>
		/// The caption of the band's button in the add-new box: AddButtonCaption, else the band's key.
		/// </summary>
		internal string AddButtonCaptionResolved
		{
			get
			{
				if ( null == this.cachedAddButtonCaptionResolved )
				{
					this.cachedAddButtonCaptionResolved = null != this.addButtonCaption && this.addButtonCaption.Length > 0
						? this.addButtonCaption : this.Key;
				}

				return this.cachedAddButtonCaptionResolved;
			}
		}

		/// <summary>
		/// Drops the resolved values the band keeps whenever it reports a change of itself.
		/// </summary>
		protected override void OnObjectPropChanged( PropChangeInfo propChange )
		{
			this.cachedAddButtonCaptionResolved = null;

			base.OnObjectPropChanged( propChange );
		}

		/// <summary>
		/// The band's add-new button is enabled while rows can be added to the band.
		/// </summary>
		internal bool AddNewBoxButtonEnabledResolved
		{
			get
			{
				AllowAddNew allowAddNew = this.AllowAddNewResolved;
				return AllowAddNew.No != allowAddNew && !this.HiddenResolved;
			}
		}

		internal CellClickAction CellClickActionResolved
		{
			get
			{
				// In drop downs a click selects the row.
				//
				if ( this.IsDropDown )
					return CellClickAction.RowSelect;

				return this.ResolveOverrideSetting( o => o.CellClickAction, CellClickAction.Default, CellClickAction.Edit );
			}
		}

		// The override has no CellMultiLine setting; cells are single line unless the column asks otherwise.
		//
		internal DefaultableBoolean CellMultiLineResolved
		{
			get
			{
				return DefaultableBoolean.False;
			}
		}

		internal int CellPaddingResolved
		{
			get
			{
				return this.ResolveOverrideInt( o => o.CellPadding, 0 );
			}
		}

		internal int CellSpacingResolved
		{
			get
			{
				return this.ResolveOverrideInt( o => o.CellSpacing, 0 );
			}
		}

		internal ColumnAutoSizeMode ColumnAutoSizeModeResolved
		{
			get
			{
				return this.ResolveOverrideSetting( o => o.ColumnAutoSizeMode, ColumnAutoSizeMode.Default, ColumnAutoSizeMode.VisibleRows );
			}
		}

		/// <summary>
		/// The default width of the columns of the band, 0 if the override sets none.
		/// </summary>
		internal int ColWidthResolved
		{
			get
			{
				return this.ResolveOverrideInt( o => o.DefaultColWidth, 0 );
			}
		}

		internal ShowExpansionIndicator ExpansionIndicatorResolved
		{
			get
			{
				return this.ResolveOverrideSetting( o => o.ExpansionIndicator, ShowExpansionIndicator.Default, ShowExpansionIndicator.Default );
			}
		}

		internal FixedHeaderIndicator FixedHeaderIndicatorResolved
		{
			get
			{
				return this.UseFixedHeaders ? FixedHeaderIndicator.Button : FixedHeaderIndicator.None;
			}
		}

		/// <summary>
		/// What a click on a column header does: it sorts by the column (one column at a time in drop downs).
		/// </summary>
		internal HeaderClickAction HeaderClickActionResolved
		{
			get
			{
				return this.GetHeaderClickActionResolved( true );
			}
		}

		/// <summary>
		/// The header click action; without resolveExternal the external sort actions are returned as the
		/// plain sort actions they stand for.
		/// </summary>
		internal HeaderClickAction GetHeaderClickActionResolved( bool resolveExternal )
		{
			HeaderClickAction action = this.ResolveOverrideSetting( o => o.HeaderClickAction, HeaderClickAction.Default,
				this.IsDropDown ? HeaderClickAction.SortSingle : HeaderClickAction.SortMulti );

			if ( !resolveExternal )
			{
				if ( HeaderClickAction.ExternalSortSingle == action )
					return HeaderClickAction.SortSingle;
				if ( HeaderClickAction.ExternalSortMulti == action )
					return HeaderClickAction.SortMulti;
			}

			return action;
		}

		internal DefaultableBoolean RowSelectorsResolved
		{
			get
			{
				DefaultableBoolean val = this.ResolveOverrideSetting( o => o.RowSelectors, DefaultableBoolean.Default, DefaultableBoolean.Default );
				if ( DefaultableBoolean.Default != val )
					return val;

				// Cards have no row selectors; grids show them, drop downs don't.
				//
				return this.cardView || this.IsDropDown ? DefaultableBoolean.False : DefaultableBoolean.True;
			}
		}

		internal RowSizing RowSizingResolved
		{
			get
			{
				return this.ResolveOverrideSetting( o => o.RowSizing, RowSizing.Default, RowSizing.Fixed );
			}
		}

		// The override has no RowSizingArea setting: rows are sized by dragging the row selector edges.
		//
		internal RowSizingArea RowSizingAreaResolved
		{
			get
			{
				return RowSizingArea.RowSelectorsOnly;
			}
		}

		/// <summary>
		/// The most lines an auto-sized row grows to; 0 means no limit (the override has no RowSizingAutoMaxLines setting).
		/// </summary>
		internal int RowSizingAutoMaxLinesResolved
		{
			get
			{
				return 0;
			}
		}

		// The override has no RowSelectorHeaderStyle setting: the first column header extends over the row selectors.
		//
		internal RowSelectorHeaderStyle RowSelectorHeaderStyleResolved
		{
			get
			{
				return RowSelectorHeaderStyle.ExtendFirstColumn;
			}
		}

		internal int RowSpacingBeforeDefault
		{
			get
			{
				return this.ResolveOverrideInt( o => o.RowSpacingBefore, 0 );
			}
		}

		internal int RowSpacingAfterDefault
		{
			get
			{
				return this.ResolveOverrideInt( o => o.RowSpacingAfter, 0 );
			}
		}

		/// <summary>
		/// The height of the rows of the band: the override's DefaultRowHeight, else the minimum the
		/// fonts and editors of the band need.
		/// </summary>
		internal int RowHeightResolved
		{
			get
			{
				int height = this.ResolveOverrideInt( o => o.DefaultRowHeight, 0 );
				int minHeight = this.OverrideMinRowHeight;

				return height > 0 ? Math.Max( height, minHeight ) : minHeight;
			}
		}

		/// <summary>
		/// The height the rows of the band share: the synchronized height once a row was resized, else the default row height.
		/// </summary>
		internal int SynchronizedRowHeightResolved
		{
			get
			{
				return this.synchronizedRowHeight > 0 ? this.synchronizedRowHeight : this.RowHeightResolved;
			}
		}

		internal SelectType SelectTypeCellResolved
		{
			get
			{
				return this.ResolveOverrideSetting( o => o.SelectTypeCell, SelectType.Default, SelectType.Extended );
			}
		}

		internal SelectType SelectTypeColResolved
		{
			get
			{
				return this.ResolveOverrideSetting( o => o.SelectTypeCol, SelectType.Default, SelectType.None );
			}
		}

		internal SelectType SelectTypeRowResolved
		{
			get
			{
				return this.ResolveOverrideSetting( o => o.SelectTypeRow, SelectType.Default,
					this.IsDropDown ? SelectType.Single : SelectType.Extended );
			}
		}

		/// <summary>
		/// The tip style of the cell of the column in the row: the band's override setting, else the layout's,
		/// else Show.
		/// </summary>
		internal TipStyle TipStyleCellResolved( UltraGridRow row, UltraGridColumn column )
		{
			return this.ResolveOverrideSetting( o => o.TipStyleCell, TipStyle.Default, TipStyle.Show );
		}

		/// <summary>
		/// The tip style of the cell (of its row and column; the band's setting when there is no cell).
		/// </summary>
		internal TipStyle TipStyleCellResolved( UltraGridCell cell )
		{
			return this.TipStyleCellResolved( null != cell ? cell.Row : null, null != cell ? cell.Column : null );
		}

		internal TipStyle TipStyleHeaderResolved
		{
			get
			{
				return this.ResolveOverrideSetting( o => o.TipStyleHeader, TipStyle.Default, TipStyle.Show );
			}
		}

		internal TipStyle TipStyleRowConnectorResolved
		{
			get
			{
				return this.ResolveOverrideSetting( o => o.TipStyleRowConnector, TipStyle.Default, TipStyle.Show );
			}
		}

		/// <summary>
		/// Whether scroll tips are shown while the rows are scrolled with the thumb; they are shown when a
		/// ScrollTipField is set unless the override hides them.
		/// </summary>
		internal TipStyle TipStyleScrollResolved( bool checkScrollTipField )
		{
			TipStyle val = this.ResolveOverrideSetting( o => o.TipStyleScroll, TipStyle.Default, TipStyle.Default );
			if ( TipStyle.Default != val )
				return val;

			if ( checkScrollTipField )
				return null != this.scrollTipField && this.scrollTipField.Length > 0 ? TipStyle.Show : TipStyle.Hide;

			return TipStyle.Show;
		}

		/// <summary>
		/// The padding around the description of the group-by rows.
		/// </summary>
		internal int GroupByRowPaddingResolved
		{
			get
			{
				return 2 + this.CellPaddingResolved;
			}
		}

		/// <summary>
		/// True if the column headers are drawn in their own area above the rows (not with the cells or in cards).
		/// </summary>
		internal bool ColHeadersVisibleInSeparateAreaResolved
		{
			get
			{
				if ( !this.colHeadersVisible || this.cardView )
					return false;

				if ( this.UseRowLayoutResolved && RowLayoutLabelStyle.WithCellData == this.rowLayoutLabelStyle )
					return false;

				return true;
			}
		}

		/// <summary>
		/// True if the group headers are drawn in their own area above the column headers.
		/// </summary>
		internal bool GroupHeadersVisibleInSeparateAreaResolved
		{
			get
			{
				if ( !this.groupHeadersVisible || this.cardView || !this.GroupsDisplayed )
					return false;

				if ( this.UseRowLayoutResolved && RowLayoutLabelStyle.WithCellData == this.rowLayoutLabelStyle )
					return false;

				return true;
			}
		}

		#endregion // Resolved settings

		#region Card view settings

		/// <summary>
		/// The margin around the cards in the card area.
		/// </summary>
		internal int CardAreaMarginsResolved
		{
			get
			{
				return 5;
			}
		}

		/// <summary>
		/// The space between the cards.
		/// </summary>
		internal int CardSpacingResolved
		{
			get
			{
				return 5;
			}
		}

		/// <summary>
		/// The height of the horizontal scroll bar of the card area.
		/// </summary>
		internal int CardAreaHorizontalScrollbarHeightResolved
		{
			get
			{
				return SystemInformation.HorizontalScrollBarHeight;
			}
		}

		#endregion // Card view settings

		#region Border styles

		private UIElementBorderStyle ResolveBorderStyle( StyleUtils.CachedProperty prop, StyleUtils.Role role,
			Func<UltraGridOverride, UIElementBorderStyle> getter, UIElementBorderStyle resolvedDefault )
		{
			object val;
			if ( !StyleUtils.GetCachedPropertyVal( this, prop, out val ) )
			{
				UIElementBorderStyle borderStyle = this.ResolveOverrideSetting( getter, UIElementBorderStyle.Default, UIElementBorderStyle.Default );
				val = StyleUtils.CacheBorderStylePropertyValue( this, prop, role, borderStyle, resolvedDefault );
			}

			return (UIElementBorderStyle)val;
		}

		internal UIElementBorderStyle BorderStyleRowResolved
		{
			get
			{
				return this.ResolveBorderStyle( StyleUtils.CachedProperty.BorderStyleRow, StyleUtils.Role.Row, o => o.BorderStyleRow, UIElementBorderStyle.Solid );
			}
		}

		internal UIElementBorderStyle BorderStyleCellResolved
		{
			get
			{
				return this.ResolveBorderStyle( StyleUtils.CachedProperty.BorderStyleCell, StyleUtils.Role.Cell, o => o.BorderStyleCell, UIElementBorderStyle.Solid );
			}
		}

		internal UIElementBorderStyle BorderStyleHeaderResolved
		{
			get
			{
				return this.ResolveBorderStyle( StyleUtils.CachedProperty.BorderStyleHeader, StyleUtils.Role.ColumnHeader, o => o.BorderStyleHeader, UIElementBorderStyle.RaisedSoft );
			}
		}

		internal UIElementBorderStyle BorderStyleCardAreaResolved
		{
			get
			{
				return this.ResolveBorderStyle( StyleUtils.CachedProperty.BorderStyleCardArea, StyleUtils.Role.CardArea, o => o.BorderStyleCardArea, UIElementBorderStyle.Solid );
			}
		}

		internal UIElementBorderStyle BorderStyleRowSelectorResolved
		{
			get
			{
				return this.ResolveBorderStyle( StyleUtils.CachedProperty.BorderStyleRowSelector, StyleUtils.Role.RowSelector, o => o.BorderStyleRowSelector, this.BorderStyleHeaderResolved );
			}
		}

		internal UIElementBorderStyle BorderStyleSummaryValueResolved
		{
			get
			{
				return this.ResolveBorderStyle( StyleUtils.CachedProperty.BorderStyleSummaryValue, StyleUtils.Role.SummaryValue, o => o.BorderStyleSummaryValue, UIElementBorderStyle.Solid );
			}
		}

		internal UIElementBorderStyle BorderStyleSummaryFooterCaptionResolved
		{
			get
			{
				return this.ResolveBorderStyle( StyleUtils.CachedProperty.BorderStyleSummaryFooterCaption, StyleUtils.Role.SummaryFooterCaption, o => o.BorderStyleSummaryFooterCaption, this.BorderStyleHeaderResolved );
			}
		}

		/// <summary>
		/// The border of the summary footer: the rows' border in the row area, the summary values' in
		/// the group-by rows and the footers of fixed row areas.
		/// </summary>
		internal UIElementBorderStyle GetBorderStyleSummaryFooterResolved( SummaryDisplayAreaContext context )
		{
			if ( null != context && context.IsGroupByRowSummaries )
				return this.BorderStyleSummaryValueResolved;

			return this.BorderStyleRowResolved;
		}

		#endregion // Border styles

		#region Override appearances

		// Merges the appearance at the index from the band's and the layout's overrides and the app
		// style role, in the order the resolution order gives.
		//
		private void MergeOverrideAppearancesHelper( ref AppearanceData appData, ref AppearancePropFlags flags,
			UltraGridOverride.OverrideAppearanceIndex index, UIRole role, ResolutionOrderInfo order, RoleState state )
		{
			if ( 0 == flags )
				return;

			if ( order.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appData, ref flags, state );

			if ( order.UseControlInfo )
			{
				if ( null != this.overrideObj && this.overrideObj.HasAppearance( index ) )
					this.overrideObj.GetAppearance( index ).MergeData( ref appData, ref flags );

				if ( 0 != flags && null != this.layout && this.layout.HasOverride && this.layout.Override.HasAppearance( index ) )
					this.layout.Override.GetAppearance( index ).MergeData( ref appData, ref flags );
			}

			if ( order.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appData, ref flags, state );
		}

		internal void MergeOverrideAppearances( ref AppearanceData appData, ref ResolveAppearanceContext context,
			UltraGridOverride.OverrideAppearanceIndex index )
		{
			this.MergeOverrideAppearancesHelper( ref appData, ref context.UnresolvedProps, index, null, context.ResolutionOrder, RoleState.Normal );
		}

		internal void MergeOverrideAppearances( ref AppearanceData appData, ref ResolveAppearanceContext context,
			UltraGridOverride.OverrideAppearanceIndex index, RoleState state )
		{
			this.MergeOverrideAppearancesHelper( ref appData, ref context.UnresolvedProps, index, context.Role, context.ResolutionOrder, state );
		}

		internal void MergeOverrideAppearances( ref AppearanceData appData, ref ResolveAppearanceContext context,
			UltraGridOverride.OverrideAppearanceIndex index, UIRole role, RoleState state )
		{
			this.MergeOverrideAppearancesHelper( ref appData, ref context.UnresolvedProps, index, role, context.ResolutionOrder, state );
		}

		internal void MergeBLOverrideAppearances( ref AppearanceData appData, ref ResolveAppearanceContext context,
			UltraGridOverride.OverrideAppearanceIndex index, RoleState state )
		{
			this.MergeOverrideAppearancesHelper( ref appData, ref context.UnresolvedProps, index, context.Role, context.ResolutionOrder, state );
		}

		internal void MergeBLOverrideAppearances( ref AppearanceData appData, ref ResolveAppearanceContext context,
			UltraGridOverride.OverrideAppearanceIndex index, UIRole role, RoleState state )
		{
			this.MergeOverrideAppearancesHelper( ref appData, ref context.UnresolvedProps, index, role, context.ResolutionOrder, state );
		}

		internal void MergeBLOverrideAppearances( ref AppearanceData appData, ref AppearancePropFlags flags,
			UltraGridOverride.OverrideAppearanceIndex index, UIRole role, ResolutionOrderInfo order, RoleState state )
		{
			this.MergeOverrideAppearancesHelper( ref appData, ref flags, index, role, order, state );
		}

		internal void MergeBLOverrideAppearances( ref AppearanceData appData, ref AppearancePropFlags flags,
			UltraGridOverride.OverrideAppearanceIndex index, StyleUtils.Role eRole, RoleState state )
		{
			ResolutionOrderInfo order;
			UIRole role = StyleUtils.GetRole( this, eRole, out order );
			this.MergeOverrideAppearancesHelper( ref appData, ref flags, index, role, order, state );
		}

		internal void MergeBLOverrideAppearances( ref AppearanceData appData, ref AppearancePropFlags flags,
			UltraGridOverride.OverrideAppearanceIndex index )
		{
			this.MergeOverrideAppearancesHelper( ref appData, ref flags, index, null, new ResolutionOrderInfo( ResolutionOrder.ControlOnly ), RoleState.Normal );
		}

		/// <summary>
		/// True if the band's or the layout's override has the appearance at the index.
		/// </summary>
		internal bool HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex index )
		{
			return ( null != this.overrideObj && this.overrideObj.HasAppearance( index ) )
				|| ( null != this.layout && this.layout.HasOverride && this.layout.Override.HasAppearance( index ) );
		}

		/// <summary>
		/// True if the appearance at the index is set on an override (when the resolution order uses the
		/// control's settings) or the role has an appearance for the state (when it uses the app style).
		/// </summary>
		internal bool HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex index, UIRole role, ResolutionOrderInfo order, RoleState state )
		{
			if ( order.UseControlInfo && this.HasBLOverrideAppearance( index ) )
				return true;

			return null != role && ( order.UseStyleBefore || order.UseStyleAfter ) && role.HasAppearance( state );
		}

		/// <summary>
		/// The height of the font the override appearance at the index (and the role) resolve to. With
		/// includeDefaultFont false, 0 is returned when they set no font.
		/// </summary>
		internal int GetBLOverrideAppearanceFontHeight( UltraGridOverride.OverrideAppearanceIndex index, bool includeDefaultFont,
			StyleUtils.Role eRole, RoleState state )
		{
			if ( null == this.layout )
				return 0;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.FontData;
			this.MergeBLOverrideAppearances( ref appData, ref flags, index, eRole, state );

			if ( !includeDefaultFont && !appData.HasFontData )
				return 0;

			return this.layout.CalculateFontHeight( ref appData );
		}

		internal int GetBLOverrideAppearanceFontHeight( UltraGridOverride.OverrideAppearanceIndex index, StyleUtils.Role eRole, RoleState state )
		{
			return this.GetBLOverrideAppearanceFontHeight( index, true, eRole, state );
		}

		/// <summary>
		/// Resolves the appearance of the row selectors of the band.
		/// </summary>
		internal void ResolveRowSelectorAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			this.MergeBLOverrideAppearances( ref appData, ref flags, UltraGridOverride.OverrideAppearanceIndex.RowSelector, StyleUtils.Role.RowSelector, RoleState.Normal );
		}

		#endregion // Override appearances

		#region Fixed headers

		/// <summary>
		/// True if the band can have fixed headers: the layout uses them and the band shows its columns
		/// side by side (not in cards or a row layout).
		/// </summary>
		internal bool UseFixedHeaders
		{
			get
			{
				return null != this.layout && this.layout.UseFixedHeaders && !this.cardView && !this.UseRowLayoutResolved;
			}
		}

		internal bool AreFixedHeadersAllowed( ColScrollRegion csr )
		{
			return this.UseFixedHeaders && null != csr;
		}

		internal bool UseFixedHeadersResolved( ColScrollRegion csr )
		{
			return this.AreFixedHeadersAllowed( csr );
		}

		internal void BumpFixedHeadersVerifyVersion()
		{
			this.BumpFixedHeadersVerifyVersion( false );
		}

		/// <summary>
		/// Marks the cached fixed header lists dirty; with fixedStateChanged the headers are reordered
		/// so the fixed ones come first.
		/// </summary>
		internal void BumpFixedHeadersVerifyVersion( bool fixedStateChanged )
		{
			this.fixedHeadersVerifyVersion++;

			if ( fixedStateChanged && this.UseFixedHeaders )
			{
				this.EnsureFixedHeadersBeforeNonFixed();

				if ( null != this.layout )
				{
					this.layout.SynchronizedColListsDirty = true;
					this.layout.DirtyGridElement();
				}
			}
		}

		// The headers the fixed headers are taken from: the group headers when groups are shown, else the column headers.
		//
		private HeadersCollection FixableHeaders
		{
			get
			{
				return this.GroupsDisplayed ? this.OrderedGroupHeaders : this.OrderedColumnHeaders;
			}
		}

		private void VerifyFixedHeaders()
		{
			if ( this.verifiedFixedHeadersVersion == this.fixedHeadersVerifyVersion
				&& null != this.leftFixedHeadersCached && null != this.rightFixedHeadersCached )
				return;

			List<HeaderBase> left = new List<HeaderBase>();
			List<HeaderBase> right = new List<HeaderBase>();

			HeadersCollection headers = this.FixableHeaders;
			if ( null != headers )
			{
				for ( int i = 0; i < headers.Count; i++ )
				{
					HeaderBase header = headers[i];
					if ( null == header || header.Hidden || !header.FixedResolved )
						continue;

					if ( header.FixOnRightResolved )
						right.Add( header );
					else
						left.Add( header );
				}
			}

			this.leftFixedHeadersCached = left.ToArray();
			this.rightFixedHeadersCached = right.ToArray();
			this.verifiedFixedHeadersVersion = this.fixedHeadersVerifyVersion;
		}

		/// <summary>
		/// The headers fixed on the left (or with right, on the right) in the column scroll region.
		/// </summary>
		internal HeaderBase[] GetFixedHeaders( ColScrollRegion csr, bool right )
		{
			if ( !this.UseFixedHeadersResolved( csr ) )
				return new HeaderBase[0];

			this.VerifyFixedHeaders();
			return right ? this.rightFixedHeadersCached : this.leftFixedHeadersCached;
		}

		internal bool HasFixedHeaders( ColScrollRegion csr )
		{
			return this.GetFixedHeaders( csr, false ).Length > 0 || this.GetFixedHeaders( csr, true ).Length > 0;
		}

		/// <summary>
		/// True if the header (or the group header of its column) stays fixed while the region scrolls.
		/// </summary>
		internal bool IsHeaderFixed( ColScrollRegion csr, HeaderBase header )
		{
			if ( null == header || !this.UseFixedHeadersResolved( csr ) )
				return false;

			if ( this.GroupsDisplayed && header is ColumnHeader && null != header.Column && null != header.Column.Group )
				header = header.Column.Group.Header;

			return header.FixedResolved;
		}

		internal int GetFixedHeadersExtent( ColScrollRegion csr )
		{
			return this.GetFixedHeadersExtent( csr, false );
		}

		internal int GetFixedHeadersExtent( ColScrollRegion csr, bool right )
		{
			int extent = 0;
			foreach ( HeaderBase header in this.GetFixedHeaders( csr, right ) )
				extent += header.Extent;

			return extent;
		}

		/// <summary>
		/// How far the left fixed headers (and the row selectors) are moved right so they stay in view
		/// while the region is scrolled; never beyond the part of the band that is not fixed.
		/// </summary>
		internal int GetFixedHeaders_OriginDelta( ColScrollRegion csr )
		{
			if ( !this.UseFixedHeadersResolved( csr ) || this.GetFixedHeaders( csr, false ).Length == 0 )
				return 0;

			int bandOrigin = this.GetOrigin( BandOrigin.PreRowArea );
			int scrolled = csr.Position - bandOrigin;
			if ( scrolled <= 0 )
				return 0;

			int nonFixedExtent = this.GetExtent( BandOrigin.PreRowArea ) - this.PreRowAreaExtent
				- this.GetFixedHeadersExtent( csr, false ) - this.GetFixedHeadersExtent( csr, true );

			return Math.Max( 0, Math.Min( scrolled, nonFixedExtent ) );
		}

		/// <summary>
		/// For the horizontal view style, where the bands stand side by side: the origin and extent of the
		/// band (from its row selectors), and position reduced to the part of the scroll position that lies
		/// past the band's scrollable part (the part not covered by its fixed headers), or 0.
		/// </summary>
		internal static void GetBandOriginExtent_HorizontalViewStyle( UltraGridBand band, ColScrollRegion csr, ref int position, out int bandOrigin, out int bandExtent )
		{
			bandOrigin = band.GetOrigin( BandOrigin.RowSelector );
			bandExtent = band.GetExtent( BandOrigin.RowSelector );

			int scrollableExtent = band.GetExtent( BandOrigin.PreRowArea );
			if ( band.UseFixedHeadersResolved( csr ) )
				scrollableExtent -= band.PreRowAreaExtent + band.GetFixedHeadersExtent( csr, false ) + band.GetFixedHeadersExtent( csr, true );

			int scrollableEnd = band.GetOrigin( BandOrigin.PreRowArea ) + Math.Max( 0, scrollableExtent );
			position = Math.Max( 0, position - scrollableEnd );
		}

		/// <summary>
		/// The shift of the header: the left fixed headers move right with the scroll position, the right
		/// fixed headers move left so they stay at the right edge of the region.
		/// </summary>
		internal int GetFixedHeaders_OriginDelta( ColScrollRegion csr, HeaderBase header )
		{
			if ( null != header && header.FixOnRightResolved && this.IsHeaderFixed( csr, header ) )
			{
				int bandRight = this.GetOrigin( BandOrigin.PreRowArea ) + this.GetExtent( BandOrigin.PreRowArea );
				int regionRight = csr.Position + csr.Extent;
				return Math.Min( 0, regionRight - bandRight );
			}

			return this.GetFixedHeaders_OriginDelta( csr );
		}

		/// <summary>
		/// How much narrower the band's header and summary areas get because the fixed headers of this band
		/// and its ancestors were moved right.
		/// </summary>
		internal int GetFixedHeaders_ExtentDelta( ColScrollRegion csr )
		{
			int delta = 0;
			for ( UltraGridBand band = this; null != band; band = band.ParentBand )
				delta += band.GetFixedHeaders_OriginDelta( csr );

			return delta;
		}

		// The right fixed headers are drawn inside the band's own extent, so the band header and the
		// summary footer keep their right edge.
		//
		internal int GetFixedHeaders_BandHeader_SummaryFooter_RightDelta( ColScrollRegion csr )
		{
			return 0;
		}

		/// <summary>
		/// The right edge of the left fixed headers area, relative to the region's origin.
		/// </summary>
		internal int GetLeftFixedHeadersAreaRight( ColScrollRegion csr )
		{
			int left = this.GetOrigin( BandOrigin.PreRowArea ) - csr.Position + this.GetFixedHeaders_OriginDelta( csr );
			return left + this.PreRowAreaExtent + this.GetFixedHeadersExtent( csr, false );
		}

		/// <summary>
		/// The left edge of the right fixed headers area, relative to the region's origin (the region's
		/// extent when there are none).
		/// </summary>
		internal int GetRightFixedHeadersAreaLeft( ColScrollRegion csr )
		{
			HeaderBase[] right = this.GetFixedHeaders( csr, true );
			if ( right.Length == 0 )
				return csr.Extent;

			return right[0].OverallOrigin - csr.Position + this.GetFixedHeaders_OriginDelta( csr, right[0] );
		}

		internal HeaderBase GetFirstNonFixedHeader( ColScrollRegion csr )
		{
			HeadersCollection headers = this.FixableHeaders;
			if ( null == headers )
				return null;

			for ( int i = 0; i < headers.Count; i++ )
			{
				HeaderBase header = headers[i];
				if ( null != header && !header.Hidden && !this.IsHeaderFixed( csr, header ) )
					return header;
			}

			return null;
		}

		internal HeaderBase GetFirstRightFixedHeader( ColScrollRegion csr )
		{
			HeaderBase[] right = this.GetFixedHeaders( csr, true );
			return right.Length > 0 ? right[0] : null;
		}

		/// <summary>
		/// True if the (not fixed) header lies, at least partly, underneath the left fixed headers.
		/// </summary>
		internal bool IsHeaderScrolledUnderFixedHeaders( ColScrollRegion csr, HeaderBase header )
		{
			if ( null == header || this.IsHeaderFixed( csr, header ) || !this.UseFixedHeadersResolved( csr ) )
				return false;

			int headerLeft = header.OverallOrigin - csr.Position;
			return headerLeft < this.GetLeftFixedHeadersAreaRight( csr );
		}

		internal bool AreNonFixedHeadersScrolledUnderneathFixedHeaders( ColScrollRegion csr )
		{
			return this.GetFixedHeaders_OriginDelta( csr ) > 0;
		}

		/// <summary>
		/// Moves the fixed headers in front of the others (and the ones fixed on the right behind them),
		/// keeping their relative order, and renumbers the visible positions.
		/// </summary>
		internal void EnsureFixedHeadersBeforeNonFixed()
		{
			HeadersCollection headers = this.FixableHeaders;
			if ( null == headers || headers.Count < 2 )
				return;

			List<HeaderBase> left = new List<HeaderBase>();
			List<HeaderBase> middle = new List<HeaderBase>();
			List<HeaderBase> right = new List<HeaderBase>();

			for ( int i = 0; i < headers.Count; i++ )
			{
				HeaderBase header = headers[i];
				if ( header.FixedResolved && header.FixOnRightResolved )
					right.Add( header );
				else if ( header.FixedResolved )
					left.Add( header );
				else
					middle.Add( header );
			}

			left.AddRange( middle );
			left.AddRange( right );

			for ( int i = 0; i < left.Count; i++ )
				left[i].InternalSetVisiblePosValue( i );

			if ( this.GroupsDisplayed )
				this.orderedGroupsDirty = true;
			else
				this.orderedColumnsDirty = true;

			this.fixedHeadersVerifyVersion++;
		}

		/// <summary>
		/// After headers were dragged to a new place, a header dropped in front of a fixed header becomes
		/// fixed and one dropped among the scrolling headers stops being fixed.
		/// </summary>
		internal void OnHeadersDropped( HeaderBase[] movedHeaderClones )
		{
			HeadersCollection headers = this.FixableHeaders;

			if ( null != headers && null != movedHeaderClones )
			{
				foreach ( HeaderBase clone in movedHeaderClones )
				{
					HeaderBase header = GetOriginalHeader( clone );
					int pos = null != header ? headers.IndexOf( header ) : -1;
					if ( pos < 0 )
						continue;

					HeaderBase next = pos + 1 < headers.Count ? headers[pos + 1] : null;
					HeaderBase prev = pos > 0 ? headers[pos - 1] : null;

					bool nextFixed = null != next && next.FixedResolved && !next.FixOnRightResolved;
					bool prevFixed = null != prev && prev.FixedResolved && !prev.FixOnRightResolved;

					if ( nextFixed && !header.Fixed )
						header.Fixed = true;
					else if ( !nextFixed && !prevFixed && header.Fixed && !header.FixOnRightResolved )
						header.Fixed = false;
				}
			}

			this.EnsureFixedHeadersBeforeNonFixed();
			this.SetVisiblePositionsToActual();
		}

		private static HeaderBase GetOriginalHeader( HeaderBase clone )
		{
			ColumnHeader columnHeader = clone as ColumnHeader;
			if ( null != columnHeader && null != columnHeader.Column )
			{
				UltraGridColumn original = columnHeader.Column.ClonedFromColumn;
				return null != original ? original.Header : columnHeader;
			}

			GroupHeader groupHeader = clone as GroupHeader;
			if ( null != groupHeader && null != groupHeader.Group )
			{
				UltraGridGroup original = groupHeader.Group.GetClonedFromGroup();
				return null != original ? original.Header : groupHeader;
			}

			return clone;
		}

		/// <summary>
		/// Adds the "fix" or "unfix" entry of the header to its swap drop down.
		/// </summary>
		internal void AddSwapDropdownFixUnfixItem( ValueList swapDropDown, HeaderBase header )
		{
			if ( null == swapDropDown || null == header || !this.UseFixedHeaders )
				return;

			if ( FixedHeaderIndicator.InSwapDropDown != header.FixedHeaderIndicatorResolved )
				return;

			string text = header.Fixed
				? SR.GetString( "FixedHeaderSwapDropDown_Unfix" )
				: SR.GetString( "FixedHeaderSwapDropDown_Fix" );

			swapDropDown.ValueListItems.Add( header, text );
		}

		#endregion // Fixed headers

		#region Visible positions

		internal void SetVisiblePositionsToActual()
		{
			if ( null != this.orderedColumns )
				this.SetVisiblePositionsToActual( this.orderedColumns );

			if ( null != this.orderedGroups )
				this.SetVisiblePositionsToActual( this.orderedGroups );
		}

		internal void SetVisiblePositionsToActual( HeadersCollection headers )
		{
			if ( null == headers )
				return;

			for ( int i = 0; i < headers.Count; i++ )
				headers[i].InternalSetVisiblePosValue( i );
		}

		#endregion // Visible positions

		#region Columns

		/// <summary>
		/// Called by the columns collection when a column was added to the band.
		/// </summary>
		internal void OnColumnAdded( UltraGridColumn column )
		{
			if ( null == column )
				return;

			column.InitBand( this, false );
			column.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.orderedColumnsDirty = true;
			this.BumpColumnsVersion();
			this.DirtyRowLayoutCachedInfo();
			this.BumpFixedHeadersVerifyVersion();

			if ( null != this.layout )
			{
				this.layout.SynchronizedColListsDirty = true;
				this.layout.BumpCellChildElementsCacheVersion();
				this.layout.DirtyGridElement();
			}
		}

		/// <summary>
		/// Called by the columns collection when a column was removed from the band.
		/// </summary>
		internal void OnColumnRemoved( UltraGridColumn column )
		{
			if ( null == column )
				return;

			column.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			// A removed column no longer sorts or groups the band.
			//
			if ( null != this.sortedColumns && this.sortedColumns.Contains( column ) )
				this.SetSortedColumn( column, SortIndicator.None, false, false );

			if ( null != column.Group && null != column.Group.Columns )
				column.Group.Columns.Remove( column );

			this.orderedColumnsDirty = true;
			this.BumpColumnsVersion();
			this.DirtyRowLayoutCachedInfo();
			this.BumpFixedHeadersVerifyVersion();

			if ( null != this.layout )
			{
				this.layout.SynchronizedColListsDirty = true;
				this.layout.BumpCellChildElementsCacheVersion();
				this.layout.DirtyGridElement();
			}
		}

		/// <summary>
		/// Called when a column of a group is made a group-by column: the group hierarchy is rebuilt.
		/// </summary>
		internal void OnInitializeGroupByCol( UltraGridColumn column )
		{
			this.BumpGroupByHierarchyVersion();

			if ( null != this.layout )
				this.layout.DirtyGridElement( true );
		}

		#endregion // Columns

		#region Row heights, summaries, group-by indents

		internal void ClearCachedRowHeights()
		{
			this.isRowFontHeightCached = false;
			this.isMinRowHeightCached = false;
			this.ClearCachedHeightValues();
			this.BumpMajorRowHeightVersion();
		}

		/// <summary>
		/// Makes the summaries of the band calculate their values again.
		/// </summary>
		internal void BumpSummariesVersion()
		{
			if ( null != this.summaries )
				this.summaries.DirtySummarySettings( null );
		}

		/// <summary>
		/// How far the rows of the collection are indented by the group-by rows above them.
		/// </summary>
		internal int CalcGroupByRowIndent( RowsCollection rows )
		{
			int indent = 0;

			for ( UltraGridRow parent = null != rows ? rows.ParentRow : null; parent is UltraGridGroupByRow && parent.Band == this; parent = parent.ParentRow )
				indent += this.IndentationGroupByRowResolved;

			return indent;
		}

		/// <summary>
		/// How far the group-by row is indented by the group-by rows above it.
		/// </summary>
		internal int CalcGroupByRowIndent( UltraGridGroupByRow groupByRow )
		{
			return null != groupByRow ? this.CalcGroupByRowIndent( groupByRow.ParentCollection ) : 0;
		}

		/// <summary>
		/// The indent of the summaries of the rows: the indent of their group-by level.
		/// </summary>
		internal int CalcGroupBySummariesIndent( RowsCollection rows )
		{
			return this.CalcGroupByRowIndent( rows );
		}

		internal int CalcGroupBySummariesIndent( UltraGridRow row )
		{
			return null != row ? this.CalcGroupByRowIndent( row.ParentCollection ) : 0;
		}

		#endregion // Row heights, summaries, group-by indents

		#region InitLayout, InitializeFrom

		/// <summary>
		/// Attaches the band (after deserialization or cloning) to the layout, and its columns, groups,
		/// header and sub objects to the band.
		/// </summary>
		internal void InitLayout( UltraGridLayout layout, bool calledFromEndInit )
		{
			this.layout = layout;

			if ( null != this.overrideObj )
				this.overrideObj.InitLayout( layout );

			if ( null != this.columns )
			{
				this.columns.InitBand( this );
				foreach ( UltraGridColumn column in this.columns )
				{
					column.InitBand( this, calledFromEndInit );
					if ( !calledFromEndInit )
						column.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}

			if ( null != this.groups )
				this.groups.InitBand( this, calledFromEndInit );

			if ( null != this.header )
				this.header.InitBand( this );

			if ( null != this.sortedColumns )
				this.sortedColumns.InitBand( this );

			if ( this.synchronizedColListsDirty && null != layout )
			{
				layout.SynchronizedColListsDirty = true;
				this.synchronizedColListsDirty = false;
			}

			if ( null != layout && this.parentIndex >= 0 && null == this.parentBand && this.parentIndex < layout.BandsInternal.Count )
				this.SetParentBand( layout.BandsInternal[ this.parentIndex ] );

			this.orderedColumnsDirty = true;
			this.orderedGroupsDirty = true;
			this.fixedHeadersVerifyVersion++;
		}

		/// <summary>
		/// True if the band's settings can be taken from the source band: both are root bands or their keys match.
		/// </summary>
		internal bool CanInitializeFrom( UltraGridBand source )
		{
			if ( null == source )
				return false;

			if ( null == this.parentBand && null == source.ParentBand )
				return true;

			return string.Equals( this.Key, source.Key, StringComparison.OrdinalIgnoreCase );
		}

		/// <summary>
		/// Takes over the settings of the source band: the plain settings, override, card settings,
		/// header, the settings of the matching columns (unbound columns the band lacks are added), and
		/// the groups, sorting, summaries and filters the categories ask for.
		/// </summary>
		internal void InitializeFrom( UltraGridBand source, PropertyCategories categories )
		{
			if ( null == source || source == this )
				return;

			this.cachedAddButtonCaptionResolved = null;
			this.addButtonCaption = source.addButtonCaption;
			this.addButtonToolTipText = source.addButtonToolTipText;
			this.autoPreviewField = source.autoPreviewField;
			this.autoPreviewEnabled = source.autoPreviewEnabled;
			this.autoPreviewMaxLines = source.autoPreviewMaxLines;
			this.autoPreviewIndentation = source.autoPreviewIndentation;
			this.colHeaderLines = source.colHeaderLines;
			this.colHeadersVisible = source.colHeadersVisible;
			this.expandable = source.expandable;
			this.indentation = source.indentation;
			this.groupHeaderLines = source.groupHeaderLines;
			this.groupHeadersVisible = source.groupHeadersVisible;
			this.headerVisible = source.headerVisible;
			this.levelCount = source.levelCount;
			this.scrollTipField = source.scrollTipField;
			this.hidden = source.hidden;
			this.cardView = source.cardView;
			this.rowLayoutLabelStyle = source.rowLayoutLabelStyle;
			this.rowLayoutLabelPosition = source.rowLayoutLabelPosition;
			this.rowLayoutStyle = source.rowLayoutStyle;
			this.summaryFooterCaption = source.summaryFooterCaption;
			this.minRows = source.minRows;
			this.maxRows = source.maxRows;
			this.excludeFromColumnChooser = source.excludeFromColumnChooser;
			this.indentationGroupByRow = source.indentationGroupByRow;
			this.indentationGroupByRowExpansionIndicator = source.indentationGroupByRowExpansionIndicator;
			this.specialRowPromptField = source.specialRowPromptField;
			this.visiblePosition = source.visiblePosition;

			if ( source.ShouldSerializeTag() )
				this.tagValue = source.Tag;

			if ( null != source.overrideObj )
				this.Override.InitializeFrom( source.overrideObj );
			else if ( null != this.overrideObj )
				this.overrideObj.Reset();

			if ( null != source.cardSettings )
				this.CardSettings.InitializeFrom( source.cardSettings );
			else if ( null != this.cardSettings )
				this.cardSettings.Reset();

			if ( null != source.header )
				this.Header.InitializeFrom( source.header, categories );

			// Columns: bound columns take over the settings of the source column with the same key;
			// unbound source columns the band lacks are added (all of them in a layout no grid shows,
			// a clone or a loaded layout, whose columns take the bound state of the source).
			//
			if ( null != source.columns )
			{
				bool copyAllColumns = null != this.Layout && !this.Layout.IsDisplayLayout && !this.Layout.IsPrintLayout && !this.Layout.IsExportLayout;

				foreach ( UltraGridColumn sourceColumn in source.columns )
				{
					UltraGridColumn column = null != sourceColumn.Key && this.Columns.Exists( sourceColumn.Key )
						? this.Columns[ sourceColumn.Key ]
						: null;

					if ( null == column && ( !sourceColumn.IsBound || copyAllColumns ) && null != sourceColumn.Key )
						column = this.Columns.Add( sourceColumn.Key );

					if ( null != column && column.CanInitializeFrom( sourceColumn ) )
						column.InitializeFrom( sourceColumn, categories );
				}
			}

			if ( PropertyCategories.Groups == ( categories & PropertyCategories.Groups ) )
			{
				if ( null != source.groups )
					this.Groups.InitializeFrom( source.groups, categories );
				else if ( null != this.groups )
					this.groups.Clear();
			}

			if ( PropertyCategories.SortedColumns == ( categories & PropertyCategories.SortedColumns ) )
			{
				if ( null != source.sortedColumns )
					this.SortedColumns.InitializeFrom( source.sortedColumns, categories );
				else if ( null != this.sortedColumns )
					this.ResetSortedColumns();
			}

			if ( PropertyCategories.Summaries == ( categories & PropertyCategories.Summaries ) && null != source.summaries )
				this.Summaries.InitializeFrom( source.summaries, categories );

			if ( PropertyCategories.ColumnFilters == ( categories & PropertyCategories.ColumnFilters ) && null != source.columnFilters )
				this.ColumnFilters.InitializeFrom( source.columnFilters, categories );

			this.orderedColumnsDirty = true;
			this.orderedGroupsDirty = true;
			this.fixedHeadersVerifyVersion++;
			this.DirtyRowLayoutCachedInfo();

			this.NotifyPropChange( PropertyIds.Band );
		}

		#endregion // InitLayout, InitializeFrom

		#region Simple settings

		#region AddButtonCaption

		/// <summary>
		/// Gets or sets the band setting for AddButtonCaption.
		/// </summary>
		public string AddButtonCaption
		{
			get
			{
				return this.addButtonCaption;
			}
			set
			{
				if ( !object.Equals( value, this.addButtonCaption ) )
				{
					this.addButtonCaption = value;
					this.NotifyPropChange( PropertyIds.AddButtonCaption );
				}
			}
		}

		/// <summary>
		/// Returns true if AddButtonCaption is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAddButtonCaption()
		{
			return !object.Equals( this.addButtonCaption, null );
		}

		/// <summary>
		/// Resets AddButtonCaption to its default value.
		/// </summary>
		public void ResetAddButtonCaption()
		{
			this.AddButtonCaption = null;
		}

		#endregion // AddButtonCaption

		#region AddButtonToolTipText

		/// <summary>
		/// Gets or sets the band setting for AddButtonToolTipText.
		/// </summary>
		public string AddButtonToolTipText
		{
			get
			{
				return this.addButtonToolTipText;
			}
			set
			{
				if ( !object.Equals( value, this.addButtonToolTipText ) )
				{
					this.addButtonToolTipText = value;
					this.NotifyPropChange( PropertyIds.AddButtonToolTipText );
				}
			}
		}

		/// <summary>
		/// Returns true if AddButtonToolTipText is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAddButtonToolTipText()
		{
			return !object.Equals( this.addButtonToolTipText, null );
		}

		/// <summary>
		/// Resets AddButtonToolTipText to its default value.
		/// </summary>
		public void ResetAddButtonToolTipText()
		{
			this.AddButtonToolTipText = null;
		}

		#endregion // AddButtonToolTipText

		#region AutoPreviewField

		/// <summary>
		/// Gets or sets the band setting for AutoPreviewField.
		/// </summary>
		public string AutoPreviewField
		{
			get
			{
				return this.autoPreviewField;
			}
			set
			{
				if ( !object.Equals( value, this.autoPreviewField ) )
				{
					this.autoPreviewField = value;
					this.NotifyPropChange( PropertyIds.AutoPreviewField );
				}
			}
		}

		/// <summary>
		/// Returns true if AutoPreviewField is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAutoPreviewField()
		{
			return !object.Equals( this.autoPreviewField, null );
		}

		/// <summary>
		/// Resets AutoPreviewField to its default value.
		/// </summary>
		public void ResetAutoPreviewField()
		{
			this.AutoPreviewField = null;
		}

		#endregion // AutoPreviewField

		#region AutoPreviewEnabled

		/// <summary>
		/// Gets or sets the band setting for AutoPreviewEnabled.
		/// </summary>
		public bool AutoPreviewEnabled
		{
			get
			{
				return this.autoPreviewEnabled;
			}
			set
			{
				if ( value != this.autoPreviewEnabled )
				{
					this.autoPreviewEnabled = value;
					this.NotifyPropChange( PropertyIds.AutoPreviewEnabled );
				}
			}
		}

		/// <summary>
		/// Returns true if AutoPreviewEnabled is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAutoPreviewEnabled()
		{
			return this.autoPreviewEnabled != false;
		}

		/// <summary>
		/// Resets AutoPreviewEnabled to its default value.
		/// </summary>
		public void ResetAutoPreviewEnabled()
		{
			this.AutoPreviewEnabled = false;
		}

		#endregion // AutoPreviewEnabled

		#region AutoPreviewMaxLines

		/// <summary>
		/// Gets or sets the band setting for AutoPreviewMaxLines.
		/// </summary>
		public int AutoPreviewMaxLines
		{
			get
			{
				return this.autoPreviewMaxLines;
			}
			set
			{
				if ( value != this.autoPreviewMaxLines )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( "AutoPreviewMaxLines", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.autoPreviewMaxLines = value;
					this.NotifyPropChange( PropertyIds.AutoPreviewMaxLines );
				}
			}
		}

		/// <summary>
		/// Returns true if AutoPreviewMaxLines is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAutoPreviewMaxLines()
		{
			return this.autoPreviewMaxLines != 3;
		}

		/// <summary>
		/// Resets AutoPreviewMaxLines to its default value.
		/// </summary>
		public void ResetAutoPreviewMaxLines()
		{
			this.AutoPreviewMaxLines = 3;
		}

		#endregion // AutoPreviewMaxLines

		#region AutoPreviewIndentation

		/// <summary>
		/// Gets or sets the band setting for AutoPreviewIndentation.
		/// </summary>
		public int AutoPreviewIndentation
		{
			get
			{
				return this.autoPreviewIndentation;
			}
			set
			{
				if ( value != this.autoPreviewIndentation )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( "AutoPreviewIndentation", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.autoPreviewIndentation = value;
					this.NotifyPropChange( PropertyIds.AutoPreviewIndentation );
				}
			}
		}

		/// <summary>
		/// Returns true if AutoPreviewIndentation is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAutoPreviewIndentation()
		{
			return this.autoPreviewIndentation != 0;
		}

		/// <summary>
		/// Resets AutoPreviewIndentation to its default value.
		/// </summary>
		public void ResetAutoPreviewIndentation()
		{
			this.AutoPreviewIndentation = 0;
		}

		#endregion // AutoPreviewIndentation

		#region ColHeaderLines

		/// <summary>
		/// Gets or sets the band setting for ColHeaderLines.
		/// </summary>
		public int ColHeaderLines
		{
			get
			{
				return this.colHeaderLines;
			}
			set
			{
				if ( value != this.colHeaderLines )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( "ColHeaderLines", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.colHeaderLines = value;
					this.NotifyPropChange( PropertyIds.ColHeaderLines );
				}
			}
		}

		/// <summary>
		/// Returns true if ColHeaderLines is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeColHeaderLines()
		{
			return this.colHeaderLines != 1;
		}

		/// <summary>
		/// Resets ColHeaderLines to its default value.
		/// </summary>
		public void ResetColHeaderLines()
		{
			this.ColHeaderLines = 1;
		}

		#endregion // ColHeaderLines

		#region ColHeadersVisible

		/// <summary>
		/// Gets or sets the band setting for ColHeadersVisible.
		/// </summary>
		public bool ColHeadersVisible
		{
			get
			{
				return this.colHeadersVisible;
			}
			set
			{
				if ( value != this.colHeadersVisible )
				{
					this.colHeadersVisible = value;
					this.NotifyPropChange( PropertyIds.ColHeadersVisible );
				}
			}
		}

		/// <summary>
		/// Returns true if ColHeadersVisible is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeColHeadersVisible()
		{
			return this.colHeadersVisible != true;
		}

		/// <summary>
		/// Resets ColHeadersVisible to its default value.
		/// </summary>
		public void ResetColHeadersVisible()
		{
			this.ColHeadersVisible = true;
		}

		#endregion // ColHeadersVisible

		#region Expandable

		/// <summary>
		/// Gets or sets the band setting for Expandable.
		/// </summary>
		public bool Expandable
		{
			get
			{
				return this.expandable;
			}
			set
			{
				if ( value != this.expandable )
				{
					this.expandable = value;
					this.NotifyPropChange( PropertyIds.Expandable );
				}
			}
		}

		/// <summary>
		/// Returns true if Expandable is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeExpandable()
		{
			return this.expandable != true;
		}

		/// <summary>
		/// Resets Expandable to its default value.
		/// </summary>
		public void ResetExpandable()
		{
			this.Expandable = true;
		}

		#endregion // Expandable

		#region Indentation

		/// <summary>
		/// Gets or sets the band setting for Indentation.
		/// </summary>
		public int Indentation
		{
			get
			{
				return this.indentation;
			}
			set
			{
				if ( value != this.indentation )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "Indentation", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.indentation = value;
					this.NotifyPropChange( PropertyIds.Indentation );
				}
			}
		}

		/// <summary>
		/// Returns true if Indentation is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeIndentation()
		{
			return this.indentation != -1;
		}

		/// <summary>
		/// Resets Indentation to its default value.
		/// </summary>
		public void ResetIndentation()
		{
			this.Indentation = -1;
		}

		#endregion // Indentation

		#region GroupHeaderLines

		/// <summary>
		/// Gets or sets the band setting for GroupHeaderLines.
		/// </summary>
		public int GroupHeaderLines
		{
			get
			{
				return this.groupHeaderLines;
			}
			set
			{
				if ( value != this.groupHeaderLines )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( "GroupHeaderLines", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.groupHeaderLines = value;
					this.NotifyPropChange( PropertyIds.GroupHeaderLines );
				}
			}
		}

		/// <summary>
		/// Returns true if GroupHeaderLines is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeGroupHeaderLines()
		{
			return this.groupHeaderLines != 1;
		}

		/// <summary>
		/// Resets GroupHeaderLines to its default value.
		/// </summary>
		public void ResetGroupHeaderLines()
		{
			this.GroupHeaderLines = 1;
		}

		#endregion // GroupHeaderLines

		#region GroupHeadersVisible

		/// <summary>
		/// Gets or sets the band setting for GroupHeadersVisible.
		/// </summary>
		public bool GroupHeadersVisible
		{
			get
			{
				return this.groupHeadersVisible;
			}
			set
			{
				if ( value != this.groupHeadersVisible )
				{
					this.groupHeadersVisible = value;
					this.NotifyPropChange( PropertyIds.GroupHeadersVisible );
				}
			}
		}

		/// <summary>
		/// Returns true if GroupHeadersVisible is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeGroupHeadersVisible()
		{
			return this.groupHeadersVisible != true;
		}

		/// <summary>
		/// Resets GroupHeadersVisible to its default value.
		/// </summary>
		public void ResetGroupHeadersVisible()
		{
			this.GroupHeadersVisible = true;
		}

		#endregion // GroupHeadersVisible

		#region HeaderVisible

		/// <summary>
		/// Gets or sets the band setting for HeaderVisible.
		/// </summary>
		public bool HeaderVisible
		{
			get
			{
				return this.headerVisible;
			}
			set
			{
				if ( value != this.headerVisible )
				{
					this.headerVisible = value;
					this.NotifyPropChange( PropertyIds.HeaderVisible );
				}
			}
		}

		/// <summary>
		/// Returns true if HeaderVisible is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeHeaderVisible()
		{
			return this.headerVisible != false;
		}

		/// <summary>
		/// Resets HeaderVisible to its default value.
		/// </summary>
		public void ResetHeaderVisible()
		{
			this.HeaderVisible = false;
		}

		#endregion // HeaderVisible

		#region LevelCount

		/// <summary>
		/// Gets or sets the band setting for LevelCount.
		/// </summary>
		public int LevelCount
		{
			get
			{
				return this.levelCount;
			}
			set
			{
				if ( value != this.levelCount )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( "LevelCount", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.levelCount = value;
					this.NotifyPropChange( PropertyIds.LevelCount );
				}
			}
		}

		/// <summary>
		/// Returns true if LevelCount is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeLevelCount()
		{
			return this.levelCount != 1;
		}

		/// <summary>
		/// Resets LevelCount to its default value.
		/// </summary>
		public void ResetLevelCount()
		{
			this.LevelCount = 1;
		}

		#endregion // LevelCount

		#region ScrollTipField

		/// <summary>
		/// Gets or sets the band setting for ScrollTipField.
		/// </summary>
		public string ScrollTipField
		{
			get
			{
				return this.scrollTipField;
			}
			set
			{
				if ( !object.Equals( value, this.scrollTipField ) )
				{
					this.scrollTipField = value;
					this.NotifyPropChange( PropertyIds.ScrollTipField );
				}
			}
		}

		/// <summary>
		/// Returns true if ScrollTipField is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeScrollTipField()
		{
			return !object.Equals( this.scrollTipField, null );
		}

		/// <summary>
		/// Resets ScrollTipField to its default value.
		/// </summary>
		public void ResetScrollTipField()
		{
			this.ScrollTipField = null;
		}

		#endregion // ScrollTipField

		#region CardView

		/// <summary>
		/// Gets or sets the band setting for CardView.
		/// </summary>
		public bool CardView
		{
			get
			{
				return this.cardView;
			}
			set
			{
				if ( value != this.cardView )
				{
					this.cardView = value;
					this.NotifyPropChange( PropertyIds.CardView );
				}
			}
		}

		/// <summary>
		/// Returns true if CardView is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeCardView()
		{
			return this.cardView != false;
		}

		/// <summary>
		/// Resets CardView to its default value.
		/// </summary>
		public void ResetCardView()
		{
			this.CardView = false;
		}

		#endregion // CardView

		#endregion // Simple settings
	}
}
