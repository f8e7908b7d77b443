using System;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Represents a single level in a hierarchical display
	/// </summary>
	public partial class UltraGridBand : KeyedSubObjectBase, ISelectionStrategyProvider, System.Runtime.Serialization.ISerializable,
		ILayoutGroup
	{
		#region ActualColDisplayLevels

		internal int ActualColDisplayLevels
		{
			get
			{
				return ! this.GroupsDisplayed || RowLayoutStyle.GroupLayout == this.RowLayoutStyle ? 1 : this.levelCount;
			}
		}
		
		#endregion // ActualColDisplayLevels

		#region GetTotalHeaderHeight

		internal int GetTotalHeaderHeight()
		{
			return this.GetTotalHeaderHeight( true );
		}

		// Overload that takes in includeOverlappedBorders parameter.
		//
		internal int GetTotalHeaderHeight( bool includeOverlappedBorders )
		{
			int height = this.Header.GetBandHeaderHeight();

			// Column headers can be visible in a separate area when row layout is used.
			//
			if ( ! this.UseRowLayoutResolved )
				height += this.GetColumnHeaderHeight( includeOverlappedBorders );
			else if ( ( this.ColHeadersVisibleInSeparateAreaResolved || this.GroupHeadersVisibleInSeparateAreaResolved ) )
			{
				Size preferredHeaderLayoutSize = PreferredHeaderLayoutSize;

				if ( 0 != preferredHeaderLayoutSize.Height )
					height += preferredHeaderLayoutSize.Height;
				else if ( RowSelectorHeaderStyle.TextAndPicture == this.RowSelectorHeaderStyleResolved 
					|| RowSelectorHeaderStyle.ColumnChooserButtonWithSync == this.RowSelectorHeaderStyleResolved )
				{
					// Add one line for the text in row selector header. Irrespective of whether
					// we are showing the text or not, always allocate space for it.
					//
					height += this.GetColumnHeaderHeightHelper( 1 );
					height += 4;
				}
			}

			// Group headers are not visible in card view. If the row layout style is
			// ColumnLayout or GroupLayout, the group headers are part of the row layout.
			//
			if ( ! this.CardView && RowLayoutStyle.ColumnLayout != this.RowLayoutStyle && RowLayoutStyle.GroupLayout != this.RowLayoutStyle )
				height += this.GroupHeaderHeight;

			// Add special row separator
			//
			if ( height > 0 && this.HasSpecialRowSeparatorAfterHeaders )
				height += this.SpecialRowSeparatorHeightResolved;

			UltraGridBase grid = null == this.layout ? null : this.layout.Grid;
			if ( null != grid )
			{
				int? minHeaderHeight = grid.GetMinimumBandHeadersHeight( this );
				if ( minHeaderHeight.HasValue )
					height = Math.Max( height, minHeaderHeight.Value );
			}

			return height;
		}

		#endregion // GetTotalHeaderHeight

		#region HasSpecialRowSeparatorAfterHeaders

		internal bool HasSpecialRowSeparatorAfterHeaders
		{
			get
			{
				return 0 != ( (int)SpecialRowSeparator.AfterHeaders & (int)this.GetSpecialRowSeparatorResolved( null ) );
			}
		}

		#endregion // HasSpecialRowSeparatorAfterHeaders

		#region GroupHeaderHeight

		internal int GroupHeaderHeight
		{
			get
			{
				return this.GetGroupHeaderHeight( false );
			}
		}

		internal int GetGroupHeaderHeight( bool ignoreHidden )
		{
			List<UltraGridGroup> visibleGroupsList = this.GetVisibleGroupsList( );
			if ( null == visibleGroupsList )
				return 0;

			if ( ! ignoreHidden && ! this.groupHeadersVisible )
				return 0;

			if ( visibleGroupsList.Count <= 0 )
				return 0;

			// Cache group header font height
			//
			if ( ! this.isGroupHdrFontHeightCached )
			{
				int fontHeight = 0;
				if ( null != this.groups )
					fontHeight = this.groups.MaxHeaderFontHeight;

				int appFontHeight = this.GetBLOverrideAppearanceFontHeight(
					UltraGridOverride.OverrideAppearanceIndex.Header, 
					StyleUtils.Role.GroupHeader, RoleState.Normal );

				this.cachedGroupHdrFontHeight = Math.Max( appFontHeight, fontHeight );

				// Mark group header caches as clean.
				this.isGroupHdrFontHeightCached = true;
			}

			int height = this.cachedGroupHdrFontHeight * this.GroupHeaderLines;

			foreach ( UltraGridGroup group in visibleGroupsList )
			{
				if ( group.HiddenResolved || group.Header.Hidden )
					continue;

				TextOrientationInfo textOrientation = group.Header.TextOrientationResolved;

				// If the orientation is horizontal skip it.
				//
				if ( null != textOrientation && ! object.Equals( textOrientation, TextOrientationInfo.Horizontal ) ) 
				{
					AppearanceData appData = new AppearanceData( );
					group.Header.ResolveAppearance( ref appData, AppearancePropFlags.FontData );
					int textHeight = this.layout.CalculateFontSize( ref appData,
						group.Header.Caption, -1, textOrientation ).Height;
					height = Math.Max( height, textHeight );
				}
			}

			height += 2 * this.HeaderBorderThickness;

			// A little extra height without having to set the MinHeight.
			height += 4;

			return height;
		}

		#endregion // GroupHeaderHeight

		#region LowestLevelOverride

		/// <summary>
		/// The most deepest UltraGridOverride associated with this band. For instance this can be the band's
		/// override or that of the layout's.
		/// </summary>
		internal UltraGridOverride LowestLevelOverride
		{
			get
			{
				if ( null != this.overrideObj )
					return this.overrideObj;

				if ( this.layout.HasOverride )
					return this.layout.Override;

				return null;
			}
		}

		#endregion // LowestLevelOverride

		#region ResolveAppearance

		internal void ResolveAppearance(ref AppearanceData appData, ref ResolveAppearanceContext context )
		{
			// Cache the resolution order so we can restore it afterwards.
			ResolutionOrderInfo origResolutionOrderInfo = context.ResolutionOrder;

			context.ResolutionOrder.UseStyleAfter = false;

			// Resolve the appearance using the band's override appearances.
			//
			if ( context.IsRowSelector )
			{
				this.MergeOverrideAppearances( ref appData, ref context, 
					UltraGridOverride.OverrideAppearanceIndex.RowSelector, RoleState.Normal );
			} 
			else if ( context.IsRowPreview )
			{
				this.MergeOverrideAppearances( ref appData, ref context, 
					UltraGridOverride.OverrideAppearanceIndex.RowPreview, RoleState.Normal );
			}
			else if ( context.IsInEdit )
			{
				this.MergeOverrideAppearances( ref appData, ref context, 
					UltraGridOverride.OverrideAppearanceIndex.EditCell, RoleState.EditMode );
			}
			else if ( context.IsActiveCell )
			{
				this.MergeOverrideAppearances(ref appData, ref context, 
					UltraGridOverride.OverrideAppearanceIndex.ActiveCell, RoleState.Active);

				if ( context.IsActiveRow )
				{
					// Since we are resolving for active cells, resolve the active row cell
					// appearance first and then the active row appearance.
					// 
					this.MergeOverrideAppearances( ref appData, ref context,
						UltraGridOverride.OverrideAppearanceIndex.ActiveRowCellAppearance );

					UIRole row = StyleUtils.GetRole(this, StyleUtils.Role.Row);

					this.MergeOverrideAppearances( ref appData, ref context, 
						UltraGridOverride.OverrideAppearanceIndex.ActiveRow, row, RoleState.Active );
				}
			} 
			else if ( context.IsActiveRow )
			{
				if ( typeof( CardCaptionUIElement ) == context.ObjectType )
				{
					this.MergeOverrideAppearances( ref appData, ref context, 
						UltraGridOverride.OverrideAppearanceIndex.ActiveCardCaption, RoleState.Active );
				}
				else
				{
					if ( typeof( UltraGridCell ) == context.ObjectType )
						this.MergeOverrideAppearances( ref appData, ref context,
							UltraGridOverride.OverrideAppearanceIndex.ActiveRowCellAppearance );

					this.MergeOverrideAppearances( ref appData, ref context, 
						UltraGridOverride.OverrideAppearanceIndex.ActiveRow, 
						StyleUtils.GetRole( this, StyleUtils.Role.Row ), RoleState.Active );
				}
			}
			else if ( context.IsSelected )
			{
				if ( typeof( CardCaptionUIElement ) == context.ObjectType )
				{
					this.MergeOverrideAppearances( ref appData, ref context, 
						UltraGridOverride.OverrideAppearanceIndex.SelectedCardCaption, RoleState.Selected );
				}
				else
				{
					if ( typeof( UltraGridCell ) == context.ObjectType )
						this.MergeOverrideAppearances(ref appData, ref context, 
							UltraGridOverride.OverrideAppearanceIndex.SelectedCell, RoleState.Selected);

					UIRole row = typeof(UltraGridGroupByRow) != context.ObjectType 
						? StyleUtils.GetRole(this, StyleUtils.Role.Row) : context.Role;

					this.MergeOverrideAppearances( ref appData, ref context,
						UltraGridOverride.OverrideAppearanceIndex.SelectedRow, row, RoleState.Selected );
				}
			} 
			else if ( context.IsGroupByColumn )
			{
				this.MergeOverrideAppearances( ref appData, ref context, 
					UltraGridOverride.OverrideAppearanceIndex.GroupByColumn, RoleState.GroupByColumn );
			} 
			else if ( context.IsGroupByColumnHeader )
			{
				this.MergeOverrideAppearances( ref appData, ref context, 
					UltraGridOverride.OverrideAppearanceIndex.GroupByColumnHeader, RoleState.GroupByColumn );
			} 
			else if ( context.IsFixedHeader )
			{
				this.MergeOverrideAppearances( ref appData, ref context, 
					UltraGridOverride.OverrideAppearanceIndex.FixedHeaderAppearance, RoleState.FixedColumn );
			} 
			else if ( context.IsFixedColumn )
			{
				this.MergeOverrideAppearances( ref appData, ref context, 
					UltraGridOverride.OverrideAppearanceIndex.FixedCellAppearance, RoleState.FixedColumn );
			} 
			else if ( context.IsFormulaError )
			{
				this.MergeOverrideAppearances( ref appData, ref context, 
					UltraGridOverride.OverrideAppearanceIndex.FormulaErrorAppearance, RoleState.FormulaError );
			}
			else if ( typeof( HeaderBase ) == context.ObjectType )
			{
				this.MergeOverrideAppearances( ref appData, ref context, 
					UltraGridOverride.OverrideAppearanceIndex.Header, RoleState.Normal );
			}
			else if ( typeof( UltraGridCell ) == context.ObjectType )
			{
				// Get the cell's UltraGridOverride in the order of resolution.
				this.MergeOverrideAppearances( ref appData, ref context, 
					UltraGridOverride.OverrideAppearanceIndex.Cell, RoleState.Normal );

				if ( !context.IsCellOnly )
				{
					UIRole row = StyleUtils.GetRole(this, StyleUtils.Role.Row);

					if ( context.IsAlternate )
					{
						this.MergeOverrideAppearances(ref appData, ref context, 
							UltraGridOverride.OverrideAppearanceIndex.RowAlternate, row, RoleState.AlternateItem);
					}
					else
					{
						this.MergeOverrideAppearances(ref appData, ref context, 
							UltraGridOverride.OverrideAppearanceIndex.Row, row, RoleState.Normal);
					}
				}
			} 
			else if ( typeof( UltraGridRow ) == context.ObjectType )
			{
				// Get the row's UltraGridOverride in the order of resolution.
				//
				if ( context.IsAlternate )
				{
					this.MergeOverrideAppearances(ref appData, ref context,
						UltraGridOverride.OverrideAppearanceIndex.RowAlternate, RoleState.AlternateItem);
				}
				else
				{
					this.MergeOverrideAppearances(ref appData, ref context,
						UltraGridOverride.OverrideAppearanceIndex.Row, RoleState.Normal);
				}
			} 
			else if ( typeof( CardAreaUIElement ) == context.ObjectType )
			{
				this.MergeOverrideAppearances( ref appData, ref context, 
					UltraGridOverride.OverrideAppearanceIndex.CardArea, RoleState.Normal );
			} 
			else if ( typeof( CardCaptionUIElement ) == context.ObjectType )
			{
				this.MergeOverrideAppearances( ref appData, ref context, 
					UltraGridOverride.OverrideAppearanceIndex.CardCaption, RoleState.Normal );
			}
			#region SummaryAppearances
			else if (context.ObjectType == typeof(SummaryFooterUIElement))
			{
				this.MergeOverrideAppearances(ref appData, ref context,
					UltraGridOverride.OverrideAppearanceIndex.SummaryFooterAppearance, RoleState.Normal);
			}
			else if (context.ObjectType == typeof(SummaryFooterCaptionUIElement))
			{
				this.MergeOverrideAppearances(ref appData, ref context,
					UltraGridOverride.OverrideAppearanceIndex.SummaryFooterCaptionAppearance, RoleState.Normal);
			}
			else if (context.ObjectType == typeof(SummaryValueUIElement))
			{
				this.MergeOverrideAppearances(ref appData, ref context,
					UltraGridOverride.OverrideAppearanceIndex.SummaryValueAppearance, RoleState.Normal);
			}
			#endregion // SummaryAppearances

			context.ResolutionOrder = origResolutionOrderInfo;
			context.ResolutionOrder.UseStyleBefore = false;

			if ( 0 != context.UnresolvedProps )
			{
				this.layout.ResolveAppearance(ref appData, ref context);
			}

			context.ResolutionOrder = origResolutionOrderInfo;
		}

		internal void ResolveRowSelectorHeaderAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, bool defaultToHeaderAppearance, bool resolveDefaultColors )
		{
			ResolutionOrderInfo orderInfo;
			UIRole uiRole = StyleUtils.GetRole( this, StyleUtils.Role.RowSelectorHeader, out orderInfo );
			this.MergeBLOverrideAppearances( ref appData, ref flags,
				UltraGridOverride.OverrideAppearanceIndex.RowSelectorHeaderAppearance,
				uiRole, orderInfo, RoleState.Normal );

			if ( defaultToHeaderAppearance )
			{
				ResolveAppearanceContext context = new ResolveAppearanceContext( typeof( HeaderBase ), flags );
				context.Role = uiRole;
				context.ResolutionOrder = orderInfo;
				context.ResolveDefaultColors = resolveDefaultColors;
				this.ResolveAppearance( ref appData, ref context );
				flags = context.UnresolvedProps;
			}
		}

		#endregion // ResolveAppearance

		#region OnSubObjectPropChanged

		/// <summary>
		/// SubObject.
		/// </summary>
		/// <param name="propChange">Contains information about the propeorty that was changed.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// must have a layout assigned
			//
			if (this.layout == null)
				return;

			this.layout.BumpGrandVerifyVersion();

			if ( propChange.Source == this.overrideObj )
			{
				// if the changed obj is an override then clear any
				// cached setting that may have been dependant on that object
				//
				if ( propChange.PropId is PropertyIds )
				{
					switch ( (PropertyIds)propChange.PropId )
					{
						case PropertyIds.HeaderAppearance:
						case PropertyIds.GroupByColumnHeaderAppearance:
							this.isColHdrFontHeightCached = false;
							this.isGroupHdrFontHeightCached = false;
							this.isCardLabelFontHeightCached = false;
							this.isColumnCardFontCacheDirty = true;
							break;

						case PropertyIds.ActiveCardCaptionAppearance:
						case PropertyIds.CardCaptionAppearance:
						case PropertyIds.SelectedCardCaptionAppearance:
							this.isCardCaptionFontHeightCached = false;
							break;

						case PropertyIds.CellAppearance:
						case PropertyIds.CellButtonAppearance:
							this.isMinRowHeightCached = false;
							break;

						case PropertyIds.HeaderCheckBoxVisibility:
							StyleUtils.DirtyCachedPropertyVals( this );
							this.DirtyRowLayoutCachedInfo( );
							this.DirtyCachedContainsCheckboxOnTopOrBottom( );
							break;

						case PropertyIds.HeaderCheckBoxAlignment:
							this.DirtyRowLayoutCachedInfo( );
							this.DirtyCachedContainsCheckboxOnTopOrBottom( );
							break;
					}
				}

				// schedule a repaint - worst case scenario
				this.layout.OnOverrideChanged( propChange, this );

				// propagate the property change notification
				this.NotifyPropChange( PropertyIds.Override, propChange );
			}
			else if (propChange.Source == this.columns)
			{
				if ( propChange.PropId is PropertyIds )
				{
					if ( propChange.PropId.Equals( PropertyIds.Add )
						|| propChange.PropId.Equals( PropertyIds.ClearUnbound )
						|| propChange.PropId.Equals( PropertyIds.Remove ) )
					{
						if ( ! this.layout.InitializingAllSubItems )
						{
							this.OnColumnsChanged( );
						}

						// Dirty the synchronized column list since the number or order of columns
						// shown may have changed.
						//
						this.layout.SynchronizedColListsDirty = true;
						
						// Dirty the grid element so it gets re-positioned.
						//
						if ( ! this.layout.InitializingAllSubItems )
						{
							this.layout.DirtyGridElement( false );

							ColScrollRegionsCollection colScrollRegions = this.layout.GetColScrollRegions( false );
							if ( null != colScrollRegions )
								colScrollRegions.DirtyMetrics( );
						}

						if ( null != this.layout )
							this.layout.BumpCellChildElementsCacheVersion( );

						this.DirtyRowLayoutCachedInfo( );

						// Dirty fixed headers verify version.
						//
						this.BumpFixedHeadersVerifyVersion( );

						// Also do this when columns are added or removed
						this.DirtyCachedContainsCheckboxOnTopOrBottom( );
					}
					else
					{
						// we need to determine whether the row height is 
						// recalculated based on the property change
						//
						bool bRecalcHeight	= false;
						bool bCellMergingResetNeeded = false;

						PropertyIds propId;

						if ( propChange.Trigger  != null && propChange.Trigger.PropId is PropertyIds )
						{
							propId =(PropertyIds) propChange.Trigger.PropId;
							switch ( propId )
							{
								case PropertyIds.Hidden:
								case PropertyIds.HiddenWhenGroupBy:
								case PropertyIds.Width:
								case PropertyIds.MaxWidth:
								case PropertyIds.MinWidth:
								case PropertyIds.Group:
								case PropertyIds.Level:
								case PropertyIds.ColSpan:
								case PropertyIds.IsGroupByColumn:
								case PropertyIds.Fixed:
								case PropertyIds.FixOnRight:
									{
										if ( null != this.layout )
										{
											this.layout.SynchronizedColListsDirty = true;
											this.layout.GetColScrollRegions( false ).DirtyMetrics( );
										}

										// The col element may need to be regenerated as well.
										this.ClearCachedHeightValues();
						
										//proeprty affecting the rowmetrics 
										this.BumpMajorRowHeightVersion();
						
										if ( null != this.layout )
										{
											this.layout.BumpCellChildElementsCacheVersion( );
										}

										this.DirtyRowLayoutCachedInfo( );

										this.BumpFixedHeadersVerifyVersion( PropertyIds.Fixed == (PropertyIds) propChange.Trigger.PropId );

										this.DirtyTabOrderedColumns( );

										// Whenever visibility of the checkbox headers changes, we need to recalculate the
										// cached value.
										// 
										switch ( (PropertyIds)propChange.Trigger.PropId )
										{
											case PropertyIds.Hidden:
											case PropertyIds.HiddenWhenGroupBy:
												this.DirtyCachedContainsCheckboxOnTopOrBottom( );
												break;
										}

										break;
									}

								case PropertyIds.ButtonDisplayStyle :
								case PropertyIds.Style :
								case PropertyIds.ValueList:
									{
										this.Layout.BumpCellChildElementsCacheVersion( );
										bRecalcHeight = true;
										this.ClearCachedHeightValues();

										// Whenever visibility of the checkbox headers changes, we need to recalculate the
										// cached value.
										// 
										this.BumpHeaderCheckBoxSynchronizationVersion( );
										this.DirtyCachedContainsCheckboxOnTopOrBottom( );
										break;
									}

								case PropertyIds.CellDisplayStyle:
									if ( null != this.Layout )
									{
										this.Layout.BumpCellChildElementsCacheVersion( );
										this.Layout.DirtyGridElement( false, true );
									}
									break;

								case PropertyIds.CellMultiLine :
								case PropertyIds.Case:
								case PropertyIds.AllowRowFiltering:
								case PropertyIds.UseEditorMaskSettings:
								case PropertyIds.ShowInkButton:
								case PropertyIds.CharacterCasing:
								case PropertyIds.EditorMaskForEditOnly:
								case PropertyIds.MaskDisplayMode:
									bCellMergingResetNeeded = true;
									break;

								case PropertyIds.MergedCellStyle:
								case PropertyIds.MergedCellEvaluationType:
								case PropertyIds.MergedCellEvaluator:
								case PropertyIds.MergedCellAppearance:
								case PropertyIds.MergedCellContentArea:
									this.BumpMergedCellVersion( );
									break;

								case PropertyIds.FilterOperandStyle:
								case PropertyIds.FilterOperatorDefaultValue:
								case PropertyIds.FilterOperatorLocation:
								case PropertyIds.FilterOperatorDropDownItems:
									layout.BumpVerifyEditorVersionNumber(this);
									break;

								case PropertyIds.GroupByHierarchicalMode:
									this.BumpGroupByHierarchyVersion( );
									if ( null != this.layout ) 
										this.layout.DirtyGridElement( true );
									break;

								case PropertyIds.SortComparer:
									// Dirty the sort version so the rows get re-sorted when this
									// property changes.
									//
									if ( this.HasSortedColumns )
									{
										this.SortedColumns.BumpSortVersion( );
										bRecalcHeight = true;
										this.BumpGroupByHierarchyVersion( );
									}
									break;

								case PropertyIds.Editor:
								{
									// Whenever visibility of the checkbox headers changes, we need to recalculate the
									// cached value.
									// 
									this.BumpHeaderCheckBoxSynchronizationVersion();
									this.DirtyCachedContainsCheckboxOnTopOrBottom( );
									break;
								}

								// Whenever visibility of the checkbox headers changes, we need to recalculate the
								// cached value.
								// 
								case PropertyIds.Header:
								{
									PropertyIds subPropId = propChange.Trigger.Trigger != null && propChange.Trigger.Trigger.PropId is PropertyIds
										? (PropertyIds)propChange.Trigger.Trigger.PropId : 0;

									if ( PropertyIds.HeaderCheckBoxAlignment == subPropId
										|| PropertyIds.HeaderCheckBoxVisibility == subPropId )
									{
										this.DirtyCachedContainsCheckboxOnTopOrBottom( );
									}
									break;
								}
							}
						}

						// the columns have changed so recalc
						//
						if ( null != this.layout )
						{
							this.layout.DirtyGridElement( bRecalcHeight );

							if ( bCellMergingResetNeeded )
								layout.BumpGrandVerifyVersion( );
						}
					}
				}
				else
				{
					this.layout.DirtyGridElement( false );
				}

				// Always propagate the property changed notification.
				//
				this.NotifyPropChange( PropertyIds.Columns, propChange );
			}
			else if (propChange.Source == this.groups)
			{
				// the number and/or order of groups has changed so recalc
				//
				this.ClearCachedHeightValues();

				// Dirty the synchronized column list since the number or order of columns
				// shown may have changed.
				//
				this.layout.SynchronizedColListsDirty = true;

				// Dirty the grid element so it gets re-positioned.
				//
				this.layout.DirtyGridElement( false );

				ColScrollRegionsCollection colScrollRegions = this.layout.GetColScrollRegions( false );
				if ( null != colScrollRegions )
					colScrollRegions.DirtyMetrics( );

				switch ( (PropertyIds)propChange.PropId )
				{
					case PropertyIds.Add:
					case PropertyIds.Group:
					case PropertyIds.Remove:
					{
						// Make sure row layout stuff gets re-created upon adding/removing a group.
						// 
						this.DirtyRowLayoutCachedInfo( );
						break;
					}
				}

				// Dirty fixed headers verify version.
				//
				this.BumpFixedHeadersVerifyVersion( );

				this.NotifyPropChange( PropertyIds.Groups, propChange );

				this.DirtyTabOrderedColumns( );
			}
			else if (propChange.Source == this.header)
			{
				// If the header's caption is changing and the header text orientation is not horizontal
				// then the header heights need to be recalculated.
				//
				if ( propChange.PropId is PropertyIds && (PropertyIds)propChange.PropId == PropertyIds.Caption && null != this.header.TextOrientationResolved 
					&& ! this.header.TextOrientationResolved.Equals( TextOrientationInfo.Horizontal ) )
				{
					this.layout.ClearCachedCaptionHeight( );
					this.layout.DirtyGridElement( true );
				}
				// Whenever visibility of the checkbox headers changes, we need to recalculate the
				// cached value.
				// 
				else if ( propChange.PropId is PropertyIds )
				{
					switch ( (PropertyIds)propChange.PropId )
					{
						case PropertyIds.HeaderCheckBoxVisibility:
						case PropertyIds.HeaderCheckBoxAlignment:
							this.DirtyCachedContainsCheckboxOnTopOrBottom( );
							break;
					}

					this.layout.DirtyGridElement( false );
				}
				else
				{
					this.layout.DirtyGridElement( false );
				}


				this.NotifyPropChange( PropertyIds.Header, propChange );
			}
			else if (propChange.Source == this.cardSettings)
			{
				// regeneration
				this.layout.DirtyGridElement( false );

				ColScrollRegionsCollection colScrollRegions = this.layout.GetColScrollRegions( false );
				if ( null != colScrollRegions )
					colScrollRegions.DirtyMetrics( );

				if ( this.CardView )
					this.DirtyRowLayoutCachedInfo( );

				// If card caption font is changing then clear the caches as well.
				// 
				StyleUtils.DirtyCachedPropertyVals( this.layout );

				this.NotifyPropChange( PropertyIds.CardSettings, propChange );
			}
			else if (this.columnFilters != null && propChange.Source == this.columnFilters)
			{
				#region RowFilter
				if (RowFilterMode.AllRowsInBand == this.RowFilterModeResolved)
				{
					this.BumpRowFiltersVersion();

					// Since the rows will be filtered in and out, we need to invalidate the
					// scrollable row count.
					this.Layout.BumpScrollableRowCountVersion();

					// Also re-synchronize visible rows list. Let the scroll regions
					// update itself, let the other collections adjust themselves.
					// 
					this.Layout.RowScrollRegions.DirtyAllVisibleRows();
					this.Layout.DirtyGridElement();
				}
				#endregion // RowFilter

				this.NotifyPropChange( PropertyIds.ColumnFilters );
			}
			else if ( null != this.summaries && propChange.Source == this.summaries )
			{
				this.Layout.RowScrollRegions.DirtyAllVisibleRows();
				this.Layout.DirtyGridElement();

				this.DirtyRowLayoutCachedInfo( );

				this.NotifyPropChange( PropertyIds.Summaries );
			}
			else if ( null != this.rowLayouts && propChange.Source == this.RowLayouts )
			{
				this.NotifyPropChange( PropertyIds.Band, propChange );
			}
		}
		#endregion // OnSubObjectPropChanged

		#region OnColumnsChanged
		private void OnColumnsChanged( )
		{
			// we need to regenerate and reordered columns collection if any column is added/removed
			//
			this.orderedColumnsDirty = true;

			this.DirtyTabOrderedColumns( );

			if ( ( ! this.Layout.IsDisplayLayout && ! this.Layout.IsPrintLayout && ! this.Layout.IsExportLayout )
				|| this.Layout.Grid.InInitializeLayout )
			{
				// this will refresh the rows at a later time since we
				// may be in initializelayout or design mode
				//
				// Check for Rows null so we avoid unnecessary creation of
				// collection at design time.
				//
				if ( this.Layout.IsRowsCollectionAllocated )
					this.Layout.Rows.fireInitializeRowsOnAllRow = true;

				return;
			}

			if ( null != this.sortedColumns )
				this.sortedColumns.VerifyColumns();

			// When the columns collection changes, re-initialize the rows just like
			// what we do when the rows get loaded.
			//
			foreach ( UltraGridRow dr in this.Layout.Rows.NonNullItems )
				dr.OnColumnsChanged( );
		}
		#endregion // OnColumnsChanged

		#region GetColumnHeaderHeight

		/// <summary>
		/// Returns the height of the column headers.
		/// </summary>
		/// <returns></returns>
		public int GetColumnHeaderHeight()
		{
			return this.GetColumnHeaderHeight( true );
		}

		internal int GetColumnHeaderHeight( bool includeOverlappedBorders )
		{
			return this.GetColumnHeaderHeight( includeOverlappedBorders, false, false );
		}

		// Overload that passes in ignoreHidden as true.
		//
		internal int GetColumnHeaderHeightIgnoreHidden( )
		{
			return this.GetColumnHeaderHeight( true, false, true );
		}

		#region CardLabelHeightDefault

		internal int CardLabelHeightDefault
		{
			get
			{
				if ( !this.CardView )
					return 0;

				// Cache this font height for performance and cut down drawing time.
				//
				if ( !this.isCardLabelFontHeightCached )
				{
					int fontHeight = 0;

					fontHeight = this.GetBLOverrideAppearanceFontHeight( 
						UltraGridOverride.OverrideAppearanceIndex.Header, 
						StyleUtils.Role.ColumnHeader, RoleState.Normal );

					this.cachedCardLabelFontHeight = fontHeight;

					// Mark the card label cache as clean.
					this.isCardLabelFontHeightCached = true;
				}

				return this.cachedCardLabelFontHeight;
			}
		}
		#endregion // CardLabelHeightDefault

		#endregion // GetColumnHeaderHeight
	}
}
