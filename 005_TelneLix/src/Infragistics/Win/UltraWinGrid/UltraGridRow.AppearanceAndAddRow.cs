/*
 * Resolves how a row's cells and cell buttons look by merging appearance layers, highest priority
 * first, into an AppearanceData. The merge calls take the unresolved-property mask by reference,
 * and the resolver returns early once that mask reaches zero, so earlier layers win. The same code
 * exposes the add-row and template-add-row state that decides which add-row appearances apply, and
 * it reacts to changes in the row's appearance objects by invalidating caches and sending
 * notifications. It also computes where each column display level starts vertically inside the row
 * borders and how tall it is. The full ResolveCellAppearance overload reuses or stores a
 * per-column cached result only when no state-specific layer contributed, and on exit it writes
 * the still-unresolved flags back into requestedProps.
 */
#region Using directives
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;
using System.Security.Permissions;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared.Serialization;

using Infragistics.Win.AppStyling;
#endregion Using directives

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridRow : ActivateableGridItemBase, IUIElementTextProvider, IUIElementProvider, ISparseArrayMultiItem, ISparseArrayItem
	{
		#region Appearance flag constants

		/// <summary>
		/// The mask requested by the two-argument overload; the per-column cache is considered only
		/// when the request equals exactly this mask.
		/// </summary>
		private const AppearancePropFlags ResolveAllAppearanceProps = (AppearancePropFlags)0x1FFFFFFFFFL;
		/// <summary>
		/// Flags taken out of the unresolved mask while the data-error cell and row appearances
		/// merge, so those appearances cannot supply these properties.
		/// </summary>
		private const AppearancePropFlags DataErrorExcludedProps = (AppearancePropFlags)0x41C0L;
		/// <summary>
		/// Flags held back while the row-level appearances merge into a cell, and restored
		/// afterwards.
		/// </summary>
		private const AppearancePropFlags CursorAppearanceProps = (AppearancePropFlags)0x800001000L;
		/// <summary>
		/// Single flag used to force the gradient style off after the edit-mode appearance
		/// resolves.
		/// </summary>
		private const AppearancePropFlags BackGradientStyleAppearanceProp = (AppearancePropFlags)0x10000000L;
		/// <summary>
		/// Single flag checked with HasPropertyBeenSet to decide whether an add row's back color
		/// came from the defaults and may be shaded.
		/// </summary>
		private const AppearancePropFlags BackColorAppearanceProp = (AppearancePropFlags)0x1L;

		#endregion Appearance flag constants

		/// <summary>
		/// Requests every property by passing the all-properties mask, which keeps the cache lookup
		/// possible.
		/// </summary>
		internal void ResolveCellAppearance( UltraGridColumn column, ref Infragistics.Win.AppearanceData appData )
		{
			this.ResolveCellAppearance( column, ref appData, ResolveAllAppearanceProps );
		}

		/// <summary>
		/// requestedProps is a value parameter here, so the remaining-flags write-back of the full
		/// overload does not reach the caller.
		/// </summary>
		internal void ResolveCellAppearance( UltraGridColumn column,
			ref Infragistics.Win.AppearanceData appData, Infragistics.Win.AppearancePropFlags requestedProps )
		{
			this.ResolveCellAppearance( column, ref appData, ref requestedProps, false, false, ForceActive.None, false, false, false, false );
		}

		/// <summary>
		/// Layers merge in this order: edit mode, hot tracking, active, selected, data error,
		/// external and cell appearance, editor value, formula error, row CellAppearance,
		/// value-based, read-only, the column cache, merged cell and filter cell, column, fixed
		/// column, group-by, filtered, add row, fixed row, filter row, empty row, row appearance,
		/// merged-cell override, card, band Cell override, row-level states, band defaults,
		/// external defaults and system colors.
		/// </summary>
		internal void ResolveCellAppearance( UltraGridColumn column,
			ref Infragistics.Win.AppearanceData appData, ref Infragistics.Win.AppearancePropFlags requestedProps, 
            bool cellAppearanceOnly, bool forceSelected, ForceActive forceActive, bool isMergedCell,
            bool hotTrackingCell, bool hotTrackingRow, bool isProxyResolution )
		{
			// we always want a new resolver for each row/col
			//
			ResolveAppearanceContext context = 
				new ResolveAppearanceContext(typeof(UltraGridCell), requestedProps);
			UltraGridBand band = this.band;
			UltraGridLayout layout = band.Layout;
			Infragistics.Win.AppStyling.ResolutionOrderInfo cellResolutionOrder;
			// cellResolutionOrder.UseControlInfo is checked before each merge of a control-level
			// appearance object (cell, column, row); when it is false, those objects are skipped.
			Infragistics.Win.AppStyling.UIRole cellRole = StyleUtils.GetRole(layout, StyleUtils.Role.Cell, out cellResolutionOrder);
			Infragistics.Win.AppStyling.UIRole rowRole = StyleUtils.GetRole(layout, StyleUtils.Role.Row);
			context.Role = cellRole;
			context.ResolutionOrder = cellResolutionOrder;

			try
			{
				if (this.IsCard)
					context.IsCard = true;

                bool isEmptyRow = this.IsEmptyRow;

				// Caching starts enabled only for a plain, full request on a normal row; each
				// later layer that contributes, or could contribute, turns it off because the
				// cache is shared by all cells of the column.
				bool cacheAppearance = 
					false == cellAppearanceOnly 
					&& false == forceSelected 
					&& ResolveAllAppearanceProps == requestedProps
					&& false == isMergedCell
					&& false == isEmptyRow
                    && false == hotTrackingRow
                    && false == hotTrackingCell;

				// Get the cell appearance supplied by an external appearance provider.
				//
				Infragistics.Win.Appearance externalAppearance = null;
				// The external cell appearance is fetched up front but merged later, just before
				// the cell's own appearance.
				if ( null != layout )
				{
					UltraGridBase grid = layout.Grid;
					if ( null != grid )
					{
						if ( ! grid.GetExternalCellAppearance( column, this, out externalAppearance ) )
							externalAppearance = null;
					}
				}

				// GetCellIfAllocated can return null; cell-specific layers such as edit mode, the
				// cell's active and selected appearances and its own appearance are then skipped.
				UltraGridCell cell = column == null ? null : this.GetCellIfAllocated( column );
				if ( cell != null && cell.IsInEditMode && ! isMergedCell )
				{
					// resolve the edit mode appearance
					//
					context.IsInEdit = true;
					// Resolves the band's edit-mode appearance first; if it leaves nothing
					// unresolved, the cell needs no other layer.
					band.ResolveAppearance( ref appData, ref context );
					if ( 0 == context.UnresolvedProps )
						return;

					context.IsInEdit = false;
					// A gradient style still unresolved after the edit-mode pass is pinned to
					// None, so no later layer can give a cell in edit mode a gradient.
					if ( 0 != ( context.UnresolvedProps & BackGradientStyleAppearanceProp ) )
					{
						appData.BackGradientStyle = GradientStyle.None;
						context.UnresolvedProps &= ~BackGradientStyleAppearanceProp;
					}
					cacheAppearance = false;
				}

				// Hot-track appearances merge before the active and selected states, so they take
				// precedence over them.
				if ( hotTrackingCell )
                    band.MergeBLOverrideAppearances( ref appData, ref context, 
                        UltraGridOverride.OverrideAppearanceIndex.HotTrackCellAppearance, RoleState.HotTracked );
				if ( hotTrackingRow )
                    band.MergeBLOverrideAppearances( ref appData, ref context, 
                        UltraGridOverride.OverrideAppearanceIndex.HotTrackRowCellAppearance, RoleState.RowHotTracked );

				bool activeAppearancesEnabled = band.ActiveAppearancesEnabledResolved;
				bool selectedAppearancesEnabled = band.SelectedAppearancesEnabledResolved;

				bool isActiveRow = this.IsActiveRowInternal;
				if ( activeAppearancesEnabled )
				{
					// && binds tighter than ||, so a forced activation applies even to merged
					// cells. For example, with isMergedCell true, an active row and forceActive
					// None, this block is skipped.
					if ( ! isMergedCell && isActiveRow || forceActive != 0 )
					{
						context.IsActiveCell = ( cell != null && cell.IsActiveCell )
							|| 0 != ( forceActive & ForceActive.Cell );

						// For proxy resolutions the active-row state is left unset, so only the
						// active-cell state can contribute.
						if ( cellAppearanceOnly )
							context.IsCellOnly = true;
						else
						{
							if ( ! isProxyResolution )
								context.IsActiveRow = isActiveRow || 0 != ( forceActive & ForceActive.Row );

							context.IsCellOnly = false;
						}

						// merge the cell's explicit active appearance if the cell is active
						//
						if ( cell != null && cell.HasActiveAppearance && context.IsActiveCell )
							cell.ActiveAppearance.MergeData( ref appData, ref context.UnresolvedProps );

						band.ResolveAppearance( ref appData, ref context );
						if ( 0 == context.UnresolvedProps )
							return;

						context.IsActiveCell = false;
						context.IsActiveRow = false;
						cacheAppearance = false;
					}
				}

				bool isSelectedCell = false;
				// The condition reads forceSelected || (not merged && (cell or row selected)) ||
				// header selected, so a selected column header applies the selected appearance
				// even to merged cells.
				if ( selectedAppearancesEnabled &&
					( forceSelected || 
					! isMergedCell && ( ( cell != null && cell.Selected ) || this.Selected ) || column.Header.Selected ) )
				{
					// Don't apply the selected appearance when a selection overlay border is drawn.
					// 
					if ( ! isEmptyRow && ! isProxyResolution &&
						layout.SelectionOverlayBorderColorResolved == Color.Empty )
					{
						// isSelectedCell is also the key for the column cache lookup and store, so
						// selected and unselected cells keep separate cached results.
						isSelectedCell = true;

						// merge the cell's explicit appearance if the cell is selected 
						//
						if ( cell != null && cell.HasSelectedAppearance )
                            cell.SelectedAppearance.MergeData( ref appData, ref context.UnresolvedProps );

						context.IsSelected = true;
						band.ResolveAppearance( ref appData, ref context );
						if ( 0 == context.UnresolvedProps )
							return;

						context.IsSelected = false;
					}
				}

				bool rowHasDataError = this.HasDataError( );
				if ( rowHasDataError )
					cacheAppearance = false;

				if ( ! isMergedCell && this.HasDataError( column ) )
				{
					// savedProps is a subset of the unresolved mask, so the first XOR clears those
					// bits and the second XOR restores them. For example, if an excluded bit is
					// unresolved, it is cleared before the merge and set again after it, whatever
					// the merge did.
					AppearancePropFlags savedProps = DataErrorExcludedProps & context.UnresolvedProps;
					context.UnresolvedProps ^= savedProps;
					band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.DataErrorCellAppearance, RoleState.DataError );
					context.UnresolvedProps ^= savedProps;

					cacheAppearance = false;					
				}

				// First merge in the external cell appearance and then the cell's own appearance so
				// the cell's own appearance takes precedence.
				//
				if ( cell != null && ( cell.HasAppearance || externalAppearance != null ) )
				{
					// The external appearance merges before the cell's own appearance, so the
					// cell's own settings win where both set a property.
					if ( cellResolutionOrder.UseControlInfo )
					{
						if ( null != externalAppearance )
							externalAppearance.MergeData( ref appData, ref context.UnresolvedProps );

						if ( cell.HasAppearance )
							cell.Appearance.MergeData( ref appData, ref context.UnresolvedProps );

						if ( 0 == context.UnresolvedProps )
							return;

						cacheAppearance = false;
					}
				}

				if ( null == cell && column.HasValueList )
				{
					// Unlike GetCellIfAllocated above, this fetches the cell through the Cells
					// indexer whenever the column has a value list.
					cell = this.Cells[ column ];
				}

				AppearancePropFlags tmpProps;
				if ( ! isEmptyRow )
				{
					// The mask is snapshotted so any change made by the editor can be detected and
					// caching turned off.
					tmpProps = context.UnresolvedProps;

					this.ResolveEditorCellValueAppearance( column, ref appData, ref context.UnresolvedProps );

					// If the editor resolved any props, the appearance can't be cached.
					// 
					if ( tmpProps != context.UnresolvedProps )
						cacheAppearance = false;
				}

				if ( null != column && column.HasActiveFormula && ! isEmptyRow )
				{
					// Formula columns fetch the cell through the indexer so its calculation error
					// state can be read.
					cell = this.Cells[ column ];
					if ( cell.HasFormulaCalcError )
					{
						cacheAppearance = false;
					
						context.IsFormulaError = true;

						if ( column.HasFormulaErrorAppearance && cellResolutionOrder.UseControlInfo )
							column.FormulaErrorAppearance.MergeData( ref appData, ref context.UnresolvedProps );

						// The formula-error pass has no early return, so later layers can still
						// fill properties the error appearance left unset.
						band.ResolveAppearance( ref appData, ref context );
						context.IsFormulaError = false;

						cacheAppearance = false;
					}
				}

				if ( this.HasCellAppearance && cellResolutionOrder.UseControlInfo )
				{
					// The row's CellAppearance applies to every cell in the row and ranks below
					// each cell's own appearance.
					this.cellAppearance.MergeData( ref appData, ref context.UnresolvedProps );
					if ( 0 == context.UnresolvedProps )
						return;

					cacheAppearance = false;
				}

				// Resolve the value based appearance of the column.
				//
				if ( null != column.ValueBasedAppearance && this.IsDataRow )
				{
					CellContextProvider cellContextProvider = new CellContextProvider( this, column );

					// The value passed to the value-based appearance comes from the same helper
					// used for filter comparison, along with a context provider for this row and
					// column.
					object value = UltraGridBand.GetValueForFilterComparision( this, column );

					column.ValueBasedAppearance.ResolveAppearance( ref appData, ref context.UnresolvedProps, value, cellContextProvider );

					cacheAppearance = false;
				}

				// The row's own Appearance merges much later, but its presence alone makes the
				// result specific to this row, so caching is turned off here.
				if ( cacheAppearance && this.HasAppearance )
				{
					cacheAppearance = false;
				}

				bool hasFilters = this.HasFilters && ! isEmptyRow;
				bool applyFilteredInOutAppearances = hasFilters;
				bool applyTemplateAddRowAppearance = this.ShouldApplyTemplateAddRowAppearance( );
				bool applyAddRowAppearance = this.ShouldApplyAddRowAppearance( );
				// Add rows and template add rows never get the filtered-in or filtered-out
				// appearances.
				if ( applyTemplateAddRowAppearance || applyAddRowAppearance )
				{
					applyFilteredInOutAppearances = false;
					cacheAppearance = false;
				}

				bool isFilteredOut = this.IsFilteredOut;
				RoleState filteredRoleState = isFilteredOut ? RoleState.FilteredOut : RoleState.FilteredIn;
				// Caching survives a filtered row only if the band defines no filtered appearance
				// for the current state at either the row or the cell role.
				if ( applyFilteredInOutAppearances && cacheAppearance )
				{
					cacheAppearance = 
						! band.HasBLOverrideAppearance( 
							isFilteredOut ? UltraGridOverride.OverrideAppearanceIndex.FilteredOutRowAppearance : UltraGridOverride.OverrideAppearanceIndex.FilteredInRowAppearance, 
							rowRole, cellResolutionOrder, filteredRoleState )
						&& ! band.HasBLOverrideAppearance( 
							isFilteredOut ? UltraGridOverride.OverrideAppearanceIndex.FilteredOutCellAppearance : UltraGridOverride.OverrideAppearanceIndex.FilteredInCellAppearance, 
							cellRole, cellResolutionOrder, filteredRoleState );
				}

				// The same test applies to fixed rows: any fixed-row override at the row or cell
				// role rules out caching.
				bool applyFixedAppearance = this.ShouldApplyFixedAppearance( );
				if ( applyFixedAppearance && cacheAppearance )
				{
					cacheAppearance = 
						! band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.FixedRowAppearance, rowRole, cellResolutionOrder, RoleState.FixedRow )
						&& ! band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.FixedRowCellAppearance, cellRole, cellResolutionOrder, RoleState.FixedRow );
				}

				bool isFilterRow = this.IsFilterRow;
				if ( isFilterRow && cacheAppearance )
				{
					// Active-filter overrides matter for caching only when the row has filters.
					if ( hasFilters )
					{
						cacheAppearance = 
							! band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.FilterRowAppearanceActive, rowRole, cellResolutionOrder, RoleState.HasActiveFilters )
							&& ! band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.FilterCellAppearanceActive, cellRole, cellResolutionOrder, RoleState.HasActiveFilters );
					}

					// A filter row keeps caching only when neither filter-row overrides nor a
					// column filter cell appearance can apply.
					cacheAppearance = cacheAppearance
						&& ! band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.FilterRowAppearance, rowRole, cellResolutionOrder, RoleState.FilterRow )
						&& ! band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.FilterCellAppearance, cellRole, cellResolutionOrder, RoleState.FilterRow )
						&& ! ( column.HasFilterCellAppearance && cellResolutionOrder.UseControlInfo );
				}

				// IsAlternate is read only when the band has an alternate-row override, so rows
				// without one keep caching.
				bool isAlternate = band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.RowAlternate, rowRole, cellResolutionOrder, RoleState.AlternateItem ) ? this.IsAlternate : false;
				if ( cacheAppearance && isAlternate )
					cacheAppearance = false;

				// Apply the read-only cell appearance only to cells that can't be modified.
				//
				bool applyReadOnlyAppearance = 
					( band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.ReadOnlyCellAppearance, cellRole, cellResolutionOrder, RoleState.ReadOnly ) && ! column.CanBeModified( this ) )
					? this.IsDataRow : false;

				if ( applyReadOnlyAppearance )
				{
					cacheAppearance = false;
					band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.ReadOnlyCellAppearance, RoleState.ReadOnly );
				}

				// attempt a lookup for a cached appearance
				if ( cacheAppearance && column.GetCachedCellAppearance( isSelectedCell, ref appData, ref context ) )
					return;

				// The finally stores the result in the column cache on every exit, including early
				// returns, keyed by the original requestedProps.
				try
				{
					// The merged-cell appearance and the filter cell appearance both merge ahead
					// of the column's own appearance.
					if ( isMergedCell && cellResolutionOrder.UseControlInfo && column.HasMergedCellAppearance )
                        column.MergedCellAppearance.MergeData( ref appData, ref context.UnresolvedProps );

					// Before merging in the column's appearance, merge in the column's filter cell appearance
					// if this row is a filter row.
					//
					if ( isFilterRow && column.HasFilterCellAppearance && cellResolutionOrder.UseControlInfo )
						column.FilterCellAppearance.MergeData( ref appData, ref context.UnresolvedProps );

					column.ResolveAppearance( ref appData, ref context );
					if ( 0 == context.UnresolvedProps )
						return;

					// Add fixed Column state
					if ( column.Header.FixedResolved )
					{
						// The fixed-column and group-by states are each switched on for one band
						// pass and then off again, so they do not leak into later passes.
						context.IsFixedColumn = true;
						band.ResolveAppearance( ref appData, ref context );
						context.IsFixedColumn = false;
					}

					// Add group-by column state
					if ( column.IsGroupByColumn && ViewStyleBand.OutlookGroupBy == layout.ViewStyleBand )
					{
						context.IsGroupByColumn = true;
						band.ResolveAppearance( ref appData, ref context );
						context.IsGroupByColumn = false;
					}

					// At this point only the cell-level filtered appearance merges; the row-level
					// one follows after the row appearance.
					if ( applyFilteredInOutAppearances )
					{
						band.MergeBLOverrideAppearances( ref appData, ref context, 
							isFilteredOut ? UltraGridOverride.OverrideAppearanceIndex.FilteredOutCellAppearance : UltraGridOverride.OverrideAppearanceIndex.FilteredInCellAppearance,
							filteredRoleState );
						if ( 0 == context.UnresolvedProps )
							return;
					}

					// -1 means don't shade the add row's back color, 0 means not yet decided
					// and 1 means shade it.
					//
					int addRowShadeState = -1;
					// Shading is considered only for add rows; 0 marks it as undecided until the
					// back color's source is known.
					if ( applyTemplateAddRowAppearance || applyAddRowAppearance )
					{
						addRowShadeState = 0;
						band.MergeBLOverrideAppearances( ref appData, ref context, 
							applyTemplateAddRowAppearance ? UltraGridOverride.OverrideAppearanceIndex.TemplateAddRowCellAppearance : UltraGridOverride.OverrideAppearanceIndex.AddRowCellAppearance,
							applyAddRowAppearance ? RoleState.AddRow : RoleState.TemplateAddRow );
					}

					if ( applyFixedAppearance )
					{
						band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.FixedRowCellAppearance, RoleState.FixedRow );
					}

					if ( isFilterRow )
					{
						if ( hasFilters && ((UltraGridFilterRow)this).HasActiveFilters( column ) )
						{
							band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.FilterCellAppearanceActive, RoleState.HasActiveFilters );
						}

						band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.FilterCellAppearance, RoleState.FilterRow );
					}

                    if ( isEmptyRow )
                        layout.EmptyRowSettings.ResolveCellAppearance( ref appData, ref context );

					// Row appearances are skipped when only the cell appearance is requested.
					if ( ! cellAppearanceOnly && cellResolutionOrder.UseControlInfo )
					{
						// The row's cursor settings don't apply to the cell, so exclude them
						// while merging in the row's appearances.
						//
						AppearancePropFlags savedFlags = context.UnresolvedProps & CursorAppearanceProps;
						context.UnresolvedProps &= ~CursorAppearanceProps;

						// The external row appearance merges before the row's own Appearance, so
						// the row's own settings win.
						externalAppearance = null;
						if ( null != layout )
						{
							UltraGridBase grid = layout.Grid;
							if ( null != grid )
							{
								if ( grid.GetExternalRowAppearance( this, out externalAppearance ) )
								{
									externalAppearance.MergeData( ref appData, ref context.UnresolvedProps );
								}
							}
						}

						if ( this.HasAppearance )
                            this.Appearance.MergeData( ref appData, ref context.UnresolvedProps );

						// OR restores only the cursor flags that were unresolved before, leaving
						// the rest of the mask as the merges left it.
						context.UnresolvedProps |= savedFlags;

						if ( 0 == context.UnresolvedProps )
							return;
					}

					if ( isMergedCell )
                        band.MergeBLOverrideAppearances( ref appData, ref context, 
                            UltraGridOverride.OverrideAppearanceIndex.MergedCellAppearance, RoleState.MergedCell );

					// If something has already set the back color before the band's Cell override,
					// the add row is not shaded.
					if ( 0 == addRowShadeState && appData.HasPropertyBeenSet( BackColorAppearanceProp ) )
						addRowShadeState = -1;

					if (context.IsCard)
						StyleUtils.ResolveAppearance(RoleState.CardArea, ref appData, ref context);

					band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.Cell, RoleState.Normal );

					// If the band's Cell override is what supplies the back color, the add row is
					// shaded.
					if ( 0 == addRowShadeState && appData.HasPropertyBeenSet( BackColorAppearanceProp ) )
						addRowShadeState = 1;

					// The remaining layers are row-level states, band defaults and colors, which
					// apply only when the row's appearance is part of the request.
					if ( ! cellAppearanceOnly )
					{
						if ( hotTrackingRow )
                            band.MergeBLOverrideAppearances( ref appData, ref context, 
                                UltraGridOverride.OverrideAppearanceIndex.HotTrackRowAppearance, rowRole,
                                RoleState.HotTracked );

						if ( rowHasDataError )
						{
							AppearancePropFlags savedProps = DataErrorExcludedProps & context.UnresolvedProps;
							context.UnresolvedProps ^= savedProps;
							// This uses the same XOR exclusion as the data-error cell appearance
							// above, here for the row-level data-error appearance.
							band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.DataErrorRowAppearance, rowRole, RoleState.DataError );
							context.UnresolvedProps ^= savedProps;
						}

						if ( applyFilteredInOutAppearances )
						{
							band.MergeBLOverrideAppearances( ref appData, ref context, 
								isFilteredOut ? UltraGridOverride.OverrideAppearanceIndex.FilteredOutRowAppearance : UltraGridOverride.OverrideAppearanceIndex.FilteredInRowAppearance, rowRole,
								filteredRoleState );
							if ( 0 == context.UnresolvedProps )
								return;
						}

						if ( applyTemplateAddRowAppearance || applyAddRowAppearance )
						{
							band.MergeBLOverrideAppearances( ref appData, ref context, 
								applyTemplateAddRowAppearance ? UltraGridOverride.OverrideAppearanceIndex.TemplateAddRowAppearance : UltraGridOverride.OverrideAppearanceIndex.AddRowAppearance, rowRole,
								applyTemplateAddRowAppearance ? RoleState.TemplateAddRow : RoleState.AddRow );

							// Still undecided and no back color after the add-row row appearance
							// means the color will come from the defaults, so shading is chosen.
							if ( 0 == addRowShadeState && ! appData.HasPropertyBeenSet( BackColorAppearanceProp ) )
								addRowShadeState = 1;
						}

						if ( this.ShouldApplyFixedAppearance( ) )
						{
							band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.FixedRowAppearance, rowRole, RoleState.FixedRow );
						}

						if ( isFilterRow )
						{
							if ( hasFilters )
								band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.FilterRowAppearanceActive, rowRole, RoleState.HasActiveFilters );

							band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.FilterRowAppearance, rowRole, RoleState.FilterRow );
						}

						if ( isEmptyRow )
							layout.EmptyRowSettings.ResolveRowAppearance( ref appData, ref context );

						if ( isAlternate )
						{
							// resolve alternate state
							context.IsAlternate = true;
							band.ResolveAppearance( ref appData, ref context );
							if ( 0 == context.UnresolvedProps )
								return;

							context.IsAlternate = false;
						}

						if ( context.IsCard )
							StyleUtils.ResolveAppearance( rowRole, RoleState.CardArea, ref appData, ref context );

						// After every state, the band's default resolution runs, then the grid's
						// external defaults, then ResolveColors fills what is left from system
						// colors.
						band.ResolveAppearance( ref appData, ref context );

						layout.Grid.ResolveExternalCellAppearanceDefaults( this, column, ref appData, ref requestedProps, 
							cellAppearanceOnly, forceSelected, forceActive, isMergedCell, hotTrackingCell, hotTrackingRow, isProxyResolution );

						layout.ResolveColors( ref appData, ref context, SystemColors.Window, SystemColors.WindowFrame, SystemColors.WindowText, false );

						// Shade the back color of add rows whose back color came from the defaults.
						//
						if ( 1 == addRowShadeState 
							&& this.ParentCollection.TemplateRowLocationDefault != 0 
							&& appData.HasPropertyBeenSet( BackColorAppearanceProp ) )
						{
							appData.BackColor = UltraGridLayout.GetColorShade( appData.BackColor, applyAddRowAppearance ? 25 : 50 );
						}
					}
				}
				finally
				{
					// The cache is written only if no layer turned caching off during the whole
					// resolution.
					if ( cacheAppearance )
					{
						AppearancePropFlags cachedProps = requestedProps;
						column.SetCachedCellAppearance( isSelectedCell, ref appData, ref cachedProps );
					}
				}
			}
			finally
			{
				// restore the req props in case we are called again to resolve the cell app
				requestedProps = context.UnresolvedProps;
			}
		}

		/// <summary>
		/// Priority is the cell's ButtonAppearance, then the column's CellButtonAppearance, then
		/// the band's CellButton override; flags is by reference, so the caller sees what remains
		/// unresolved.
		/// </summary>
		internal void ResolveCellButtonAppearance( UltraGridColumn column, 
			ref Infragistics.Win.AppearanceData appData, ref Infragistics.Win.AppearancePropFlags flags )
		{
			UltraGridBand band = this.band;
			UltraGridCell cell = this.GetCellIfAllocated( column );
			if ( null != cell && cell.HasButtonAppearance )
				cell.ButtonAppearance.MergeData( ref appData, ref flags );

			if ( column.HasCellButtonAppearance )
				column.CellButtonAppearance.MergeData( ref appData, ref flags );

            band.MergeBLOverrideAppearances( ref appData, ref flags, 
                UltraGridOverride.OverrideAppearanceIndex.CellButton );
		}

		/// <summary>
		/// Indicates whether the row is an add row.
		/// </summary>
		public bool IsAddRow
		{
			// Returns false when the flag is not set or end edit was called. As a side effect, it
			// clears the flag when the band is not in add-new and some ancestor row is not
			// current.
			get
			{
				if ( false == this.isAddRow )
					return false;

				if ( this.endEditCalled )
					return false;

				// If the add new was cancelled, we should automatically reset the add row flag.
				//
				if (null != this.Band && 
					false == this.Band.inAddNew && 
					false == this.AreAllAncestorsCurrentRows)
				{
					this.InternalSetIsAddRow(false);
					return false;
				}

				return true;
			}
		}


		/// <summary>
		/// Raw flag, without the end-edit and cancelled-add-new checks that IsAddRow applies.
		/// </summary>
		internal bool InternalIsAddRow
		{
			get
			{
				return this.isAddRow;
			}
		}

		/// <summary>
		/// Setting true records this row as the band's last added row; setting false leaves that
		/// record unchanged.
		/// </summary>
		internal void InternalSetIsAddRow( bool val )
		{
			this.isAddRow = val;
			if ( this.isAddRow )
				this.Band.InternalSetLastAddedRow( this );
		}

		/// <summary>
		/// Indicates whether the row is used as a template in add row.
		/// </summary>
		public bool IsTemplateAddRow
		{
			get
			{
				// parentCollection could be null. For example group by row that is not
				// part of row collection.
				//
				return null != this.parentCollection ? this == this.parentCollection.TemplateAddRowInternal : false;
			}
		}

		/// <summary>
		/// True only while this row is its collection's current add row; false when there is no
		/// parent collection.
		/// </summary>
		internal bool IsAddRowFromTemplate
		{
			get
			{
				return null != this.parentCollection ? this == this.parentCollection.CurrentAddRow : false;
			}
		}

		internal bool IsModifiedAddRowFromTemplate
		{
			get
			{
				// Both this property and the one below are false for rows not added from the
				// template; otherwise they split on whether the user modified the current add row.
				return this.IsAddRowFromTemplate 
					? this.parentCollection.CurrentAddRowModifiedByUser : false;				
			}
		}

		internal bool IsUnModifiedAddRowFromTemplate
		{
			get
			{
				return this.IsAddRowFromTemplate 
					? ! this.parentCollection.CurrentAddRowModifiedByUser : false;				
			}
		}

		/// <summary>
		/// Indicates whether the row is the unmodified to-be-added-row.
		/// </summary>
		public bool IsUnmodifiedTemplateAddRow
		{
			get
			{
				return this.IsUnModifiedAddRowFromTemplate;
			}
		}

		/// <summary>
		/// True only for an add row that does not get the template appearance and whose band's last
		/// added row came through the grid, so it never overlaps with
		/// ShouldApplyTemplateAddRowAppearance.
		/// </summary>
		internal bool ShouldApplyAddRowAppearance( )
		{
			if ( this.IsAddRow && ! this.ShouldApplyTemplateAddRowAppearance( ) 
				&& null != this.BandInternal && this.BandInternal.lastAddedRowAddedThroughGrid )
				return true;

			return false;
		}

		internal bool ShouldApplyTemplateAddRowAppearance( )
		{
			// Covers both the template row itself and an add row created from it that the user has
			// not yet modified.
			return this.IsTemplateAddRow || this.IsUnModifiedAddRowFromTemplate;
		}

		internal void EnterFirstCellInEditMode( )
		{
			// Does nothing unless the layout's grid is an UltraGrid.
			UltraGrid grid = null != this.Layout ? this.Layout.Grid as UltraGrid : null;
			if ( null == grid )
				return;

			// Uses the first visible column in the active column scroll region.
			UltraGridColumn column = this.Band.GetFirstVisibleCol( this.Layout.ActiveColScrollRegion, false );
			if ( null != column && null != this.Cells )
			{
				UltraGridCell cell = this.Cells[ column ];
				grid.ActiveCell = cell;
				if ( cell == this.Layout.ActiveCell )
					// Make sure that indeed the active cell is the cell we are trying
					// to activate before calling EnterEditMode() because the user may
					// have cancelled the activation.
					// 
					cell.EnterEditMode( );
			}
		}

		/// <summary>
		/// Indicates whether the row is a group-by row.
		/// </summary>
		public virtual bool IsGroupByRow
		{
			get
			{
				return false;
			}
		}

		internal void OnColumnsChanged( )
		{
			// Skipped while the grid is in InitializeLayout; otherwise InitializeRow fires unless
			// the layout is initializing all sub-items.
			if ( this.Layout.Grid.InInitializeLayout )
				return;

			if ( ! this.Layout.InitializingAllSubItems )
				this.FireInitializeRow( true );
		}

		internal void InternalOnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Gives other grid classes access to the protected handler.
			this.OnSubObjectPropChanged( propChange );
		}

		/// <summary>
		/// Invoked when a sub object's prop has changed.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( propChange.Source == this.cells )
				this.NotifyPropChange( PropertyIds.Cells, propChange );
			else if ( propChange.Source == this.appearance ||
				propChange.Source == this.cellAppearance )
			{
				// We need to invalidate the cell child element cache since an
				// appearance used for a row or a cell could affect autosizing
				// calculations (i.e. switch the font).
				//
				this.Band.Layout.BumpCellChildElementsCacheVersion();

				// A font change dirties the whole grid element; only when the font did not change
				// do border or alignment changes invalidate just this row in all regions.
				if ( null != propChange.FindPropId( AppearancePropIds.FontData ) || 
					null != propChange.FindPropId( AppearancePropIds.FontDataChanged ) )
				{
					band.Layout.DirtyGridElement( true );
				}
				else if ( null != propChange.FindPropId( AppearancePropIds.Border3DEffect ) || 
					null != propChange.FindPropId( AppearancePropIds.BorderStyle ) || 
					null != propChange.FindPropId( AppearancePropIds.TextHAlign ) || 
					null != propChange.FindPropId( AppearancePropIds.TextVAlign ) )
					this.InvalidateItemAllRegions( true, true );

				// The item image size may have changed, so bump its version on drop downs.
				// 
				UltraDropDownBase dd = this.GetGrid() as UltraDropDownBase;
				if ( null != dd )
					dd.BumpItemImageSizeVersion( );

				// The notification names whichever appearance object changed, CellAppearance or
				// Appearance.
				if ( this.cellAppearance == propChange.Source )
					this.NotifyPropChange( PropertyIds.CellAppearance, propChange );
				else
					this.NotifyPropChange( PropertyIds.Appearance, propChange );
			}
			else if ( this.rowSelectorAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.RowSelectorAppearance, propChange );
			else if ( this.previewAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.RowPreviewAppearance, propChange );
		}

		/// <summary>
		/// With fromInsideTopBorder false and a border thickness of 1, level 2 returns 1 +
		/// GetOffsetPerLevelHelper(2); a level at or beyond the display level count returns only
		/// the border part.
		/// </summary>
		internal int GetLevelOffset( int nLevel, bool fromInsideTopBorder )
		{
			int yOffset = 0;

			int displayLevels = this.Band.ActualColDisplayLevels;

			UIElementBorderStyle borderStyle = this.Band.BorderStyleRowResolved;

			yOffset += !( fromInsideTopBorder ) ? this.Layout.GetBorderThickness( borderStyle ) : 0;
			
			if ( nLevel >= displayLevels )
				return yOffset;

			if ( displayLevels > 1 )
			{
				yOffset += this.GetOffsetPerLevelHelper( nLevel );
			}

			return yOffset;
		}

		#region HeightInsideRowBorders
		internal int HeightInsideRowBorders
		{
			get
			{
				// For example, a base height of 60 with a border thickness of 1 gives 58.
				int baseHeight = this.BaseHeight;

				UIElementBorderStyle borderStyle = this.Band.BorderStyleRowResolved;

				int singleBorderThickness = this.Layout.GetBorderThickness( borderStyle );
				baseHeight		  -= singleBorderThickness * 2;
				return baseHeight;
			}
		}
		#endregion //HeightInsideRowBorders

		/// <summary>
		/// Returns the height for a level which takes into account
		/// the row's border style.
		/// </summary>
		/// <param name="level"></param>
		/// <returns></returns>
		internal int GetLevelHeight( int level )
		{
			// Worked example, assuming 58 pixels inside the borders, no preview, 3 levels for both
			// counts, zero cell spacing and mergeable borders: the helper returns 18 and 37 for
			// levels 1 and 2. Level 0 is 18 - 0 + 1 = 19, level 1 is 37 - 18 + 1 = 20, and level 2
			// is 58 - 37 = 21.
			int levelHeight = this.HeightInsideRowBorders;

            // Account for auto preview area
            //
            if ( this.AutoPreviewEnabled )
            {
                levelHeight -= this.AutoPreviewHeight;
            }

			int displayLevels = this.Band.ActualColDisplayLevels;

			// A level beyond the displayed ones gets the whole available height.
			if ( level >= displayLevels )
			{
				return levelHeight;
			}

			if ( displayLevels > 1 )
			{
				int yOffset = this.GetOffsetPerLevelHelper( level );
				if ( level == displayLevels - 1 )
				{
					// last level
					//
					levelHeight	= levelHeight - yOffset;
				}
				else
				{
					int yOffsetNextLevel = this.GetOffsetPerLevelHelper( level + 1 );
					levelHeight		= yOffsetNextLevel - yOffset;

					// The extra pixel makes non-last levels overlap by one where adjacent borders
					// merge.
					if ( band.CellSpacingResolved == 0 && this.Layout.CanMergeAdjacentBorders(band.BorderStyleCellResolved) )
						levelHeight ++;

				}
			}

			return levelHeight;
		}

		// Helper method to calculate the Y offset for a level. It is called by
		// GetLevelOffset and GetLevelHeight.
		//
		private int GetOffsetPerLevelHelper( int nLevel )
		{
			// Level 0 always starts at offset 0.
			if ( nLevel < 1 )
				return 0;

			int levelCount = this.Band.LevelCountResolved;

            int levelHeight = this.HeightInsideRowBorders;

            // Account for auto preview area
            //
            if ( this.AutoPreviewEnabled )
            {
                levelHeight -= this.AutoPreviewHeight;
            }
            
			// Integer division spreads the height evenly, truncating. For example, 58 * 1 / 3 =
			// 19.
			int offsetPerLevel = ( levelHeight * nLevel ) / levelCount;

			// Take out one pixel from each level when there is no cell spacing and the
			// borders are merged so that the levels can be told apart.
			//
			if ( nLevel > 0 && offsetPerLevel > 1 && band.CellSpacingResolved == 0 
				&& Layout.CanMergeAdjacentBorders(band.BorderStyleCellResolved) )
				offsetPerLevel --;
			

			return offsetPerLevel;
		}

		internal UltraGridLayout Layout
		{
			get
			{
				// Reads through the band field directly, so it assumes the row has a band.
				return band.Layout;
			}
		}

		internal virtual int TotalHeight
		{
			get
			{
				// Includes the spacing before and after the row as well as its base height.
				return this.RowSpacingBeforeResolved + this.BaseHeight + this.RowSpacingAfterResolved;
			}
		}
	}
}
