/*
 * Resolves the band's effective settings for filter rows, fixed and template add-rows, summary and
 * special-row separators, group-by rows, headers, row selectors and buttons. Most resolved getters
 * take the band's override first, then the layout's override, then a fixed default. Border,
 * header, row selector, button and wrap settings go through StyleUtils, which can also supply a
 * role-based value and caches the result under a per-property key. The row selector number width
 * is cached in band fields and rebuilt after DirtyCachedRowSelectorNumberWidth or a change in the
 * layout's RowLayoutVersion. IndentationGroupByRow, IndentationGroupByRowExpansionIndicator and
 * MinRows are public settable properties that validate their input and raise property-change
 * notifications.
 */
#region Using Statements
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using StringBuilder = System.Text.StringBuilder; 
#endregion // Using Statements

namespace Infragistics.Win.UltraWinGrid
{
	#region UltragridBand Class

	/// <summary>
	/// A band of the UltraWinGrid that represents it's structure
	/// </summary>
	public partial class UltraGridBand : KeyedSubObjectBase, ISelectionStrategyProvider, ISerializable, ILayoutGroup	
	{
		/// <summary>
		/// Filter row border style. On a cache miss it picks the band override's value, or the
		/// layout override's when the band's is Default. It then passes that value to StyleUtils
		/// with the Row role and the resolved ordinary row border style as the fallback, so a
		/// filter row with nothing set takes on the regular row border.
		/// </summary>
		internal UIElementBorderStyle BorderStyleFilterRowResolved
		{
			get
            {
				object temp;

				// A true result means temp already holds the value cached under this key, and the
				// override lookup below is skipped.
				if ( !StyleUtils.GetCachedPropertyVal(
						this,
						StyleUtils.CachedProperty.BorderStyleFilterRow,
						out temp ) )
				{										
					// A null overrideObj means the band has no override, so the lookup starts from
					// Default.
					UIElementBorderStyle bandBorderStyle = null != this.overrideObj ? 
						this.overrideObj.BorderStyleFilterRow : UIElementBorderStyle.Default;

					// The layout override is consulted only when the band left the value at
					// Default, so a band setting always wins.
					if ( bandBorderStyle == UIElementBorderStyle.Default && this.layout.HasOverride )
						bandBorderStyle = this.layout.Override.BorderStyleFilterRow;

					temp = StyleUtils.CacheBorderStylePropertyValue(
						this,
						StyleUtils.CachedProperty.BorderStyleFilterRow,
						StyleUtils.Role.Row,
						bandBorderStyle,
						this.BorderStyleRowResolved );							
				}

				// The cached value is stored as an object and is unboxed back to the enum here.
				return (UIElementBorderStyle)temp;
			}
		}	
    
		/// <summary>
		/// Filter cell border style, resolved like the filter row but with the Cell role and the
		/// resolved cell border style as the fallback.
		/// </summary>
		internal UIElementBorderStyle BorderStyleFilterCellResolved
        {
			get
            {
				object temp;

				if ( !StyleUtils.GetCachedPropertyVal(
						this,
						StyleUtils.CachedProperty.BorderStyleFilterCell,
						out temp ) )
				{		
					UIElementBorderStyle bandBorderStyle = null != this.overrideObj ? 
						this.overrideObj.BorderStyleFilterCell : UIElementBorderStyle.Default;

					if ( bandBorderStyle == UIElementBorderStyle.Default && this.layout.HasOverride )
						bandBorderStyle = this.layout.Override.BorderStyleFilterCell;

					temp = StyleUtils.CacheBorderStylePropertyValue(
						this,
						StyleUtils.CachedProperty.BorderStyleFilterCell,
						StyleUtils.Role.Cell,
						bandBorderStyle,
						this.BorderStyleCellResolved );							
				}

				return (UIElementBorderStyle)temp;
			}
		}
		/// <summary>
		/// The filter row selector has no setting of its own and always matches the regular row
		/// selector border.
		/// </summary>
		internal UIElementBorderStyle BorderStyleFilterRowSelectorResolved
        {
			get
            {
				return this.BorderStyleRowSelectorResolved;
			}
		}
		/// <summary>
		/// Filter operator border style. Its fallback is the resolved filter cell border, which in
		/// turn falls back to the cell border, so an unset operator border follows this chain:
		/// operator, then filter cell, then cell.
		/// </summary>
		internal UIElementBorderStyle BorderStyleFilterOperatorResolved
        {
			get
            {
				object temp;

				if ( !StyleUtils.GetCachedPropertyVal(
						this,
						StyleUtils.CachedProperty.BorderStyleFilterOperator,
						out temp ) )
				{										
					UIElementBorderStyle bandBorderStyle = null != this.overrideObj ? 
						this.overrideObj.BorderStyleFilterOperator : UIElementBorderStyle.Default;

					if ( bandBorderStyle == UIElementBorderStyle.Default && this.layout.HasOverride )
						bandBorderStyle = this.layout.Override.BorderStyleFilterOperator;

					temp = StyleUtils.CacheBorderStylePropertyValue(
						this,
						StyleUtils.CachedProperty.BorderStyleFilterOperator,
						StyleUtils.Role.FilterOperator,
						bandBorderStyle,
						this.BorderStyleFilterCellResolved );							
				}

				return (UIElementBorderStyle)temp;
			}
		}
		/// <summary>
		/// Border style of the separator drawn next to special rows. It has no inherited fallback,
		/// so when nothing is set, StyleUtils receives RaisedSoft.
		/// </summary>
		internal UIElementBorderStyle BorderStyleSpecialRowSeparatorResolved
        {
			get
            {
				object temp;

				if ( !StyleUtils.GetCachedPropertyVal(
						this,
						StyleUtils.CachedProperty.BorderStyleSpecialRowSeparator,
						out temp ) )
				{										
					UIElementBorderStyle bandBorderStyle = null != this.overrideObj ? 
						this.overrideObj.BorderStyleSpecialRowSeparator : UIElementBorderStyle.Default;

					if ( bandBorderStyle == UIElementBorderStyle.Default && this.layout.HasOverride )
						bandBorderStyle = this.layout.Override.BorderStyleSpecialRowSeparator;

					temp = StyleUtils.CacheBorderStylePropertyValue(
						this,
						StyleUtils.CachedProperty.BorderStyleSpecialRowSeparator,
						StyleUtils.Role.SpecialRowSeparator,
						bandBorderStyle,
                        UIElementBorderStyle.RaisedSoft );							
				}

				return (UIElementBorderStyle)temp;
			}
		}

        /// <summary>
        /// Unlike the border getters, this one uses ShouldSerialize as the test for an explicitly
        /// set value rather than comparing against Default. With neither override set, the result
        /// is RowAndCell.
        /// </summary>
        internal FilterClearButtonLocation FilterClearButtonLocationResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeFilterClearButtonLocation( ) )
					return this.overrideObj.FilterClearButtonLocation;
				else if ( this.layout.HasOverride && this.layout.Override.ShouldSerializeFilterClearButtonLocation( ) )
					return this.layout.Override.FilterClearButtonLocation;

				return FilterClearButtonLocation.RowAndCell;
			}
		}

		/// <summary>
		/// Returns null when neither override sets a filter row prompt, so callers must handle
		/// null.
		/// </summary>
		internal string FilterRowPromptResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeFilterRowPrompt( ) )
					return this.overrideObj.FilterRowPrompt;
				else if ( this.layout.HasOverride && this.layout.Override.ShouldSerializeFilterRowPrompt( ) )
					return this.layout.Override.FilterRowPrompt;

				return null;
			}
		}

		/// <summary>
		/// Resolves the template add-row prompt with the same band-then-layout order. The result is
		/// null when neither override sets it.
		/// </summary>
		internal string TemplateAddRowPromptResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeTemplateAddRowPrompt( ) )
					return this.overrideObj.TemplateAddRowPrompt;
				else if ( this.layout.HasOverride && this.layout.Override.ShouldSerializeTemplateAddRowPrompt( ) )
					return this.layout.Override.TemplateAddRowPrompt;

				return null;
			}
		}

		#region FilterRowSpacingAfterDefault

		/// <summary>
		/// When no override sets filter row spacing, the band's ordinary row spacing after is used,
		/// so filter rows space like data rows.
		/// </summary>
		internal int FilterRowSpacingAfterDefault
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeFilterRowSpacingAfter( ) )
					return this.overrideObj.FilterRowSpacingAfter;
				else if ( this.layout.HasOverride && this.layout.Override.ShouldSerializeFilterRowSpacingAfter( ) )
					return this.layout.Override.FilterRowSpacingAfter;

				return this.RowSpacingAfterDefault;
			}
		}

		#endregion // FilterRowSpacingAfterDefault

		#region FilterRowSpacingBeforeDefault

		/// <summary>
		/// Falls back to the band's regular row spacing before when neither override sets a filter
		/// row value.
		/// </summary>
		internal int FilterRowSpacingBeforeDefault
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeFilterRowSpacingBefore( ) )
					return this.overrideObj.FilterRowSpacingBefore;
				else if ( this.layout.HasOverride && this.layout.Override.ShouldSerializeFilterRowSpacingBefore( ) )
					return this.layout.Override.FilterRowSpacingBefore;

				return this.RowSpacingBeforeDefault;
			}
		}

		#endregion // FilterRowSpacingBeforeDefault

		#region FilterUITypeResolvedDefault
		/// <summary>
		/// Raw band-then-layout lookup that can still return Default. FilterUITypeResolved turns
		/// this into a usable value.
		/// </summary>
		private FilterUIType FilterUITypeResolvedDefault
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeFilterUIType() )
					return this.overrideObj.FilterUIType;
				else if ( this.layout.HasOverride && this.layout.Override.ShouldSerializeFilterUIType() )
					return this.layout.Override.FilterUIType;

				return FilterUIType.Default;
			}
		}
		#endregion // FilterUITypeResolvedDefault

		#region FilterUITypeResolved
		/// <summary>
		/// Two adjustments are made after the raw lookup. FilterRow is honoured only when the
		/// layout's grid is an UltraGrid; any other grid type gets HeaderIcons. Default also
		/// becomes HeaderIcons. Example: FilterRow set on a layout whose Grid is another type
		/// resolves to HeaderIcons.
		/// </summary>
		internal FilterUIType FilterUITypeResolved
		{
			get
			{
				FilterUIType filterUIType = this.FilterUITypeResolvedDefault;

				if ( FilterUIType.FilterRow == filterUIType && !(this.Layout.Grid is UltraGrid) )
					filterUIType = FilterUIType.HeaderIcons;

				if ( FilterUIType.Default == filterUIType )
					return FilterUIType.HeaderIcons;

				return filterUIType;
			}
		}
		#endregion // FilterUITypeResolved

		#region FixedRowIndicatorResolved

		/// <summary>
		/// Resolves how fixed rows are indicated. The result is None when neither override sets it.
		/// </summary>
		internal FixedRowIndicator FixedRowIndicatorResolved
		{
			get
			{
				if ( this.HasOverride && 
					this.overrideObj.ShouldSerializeFixedRowIndicator() )
					return this.overrideObj.FixedRowIndicator;
				else if ( this.layout.HasOverride && 
					this.layout.Override.ShouldSerializeFixedRowIndicator() )
					return this.layout.Override.FixedRowIndicator;

				return FixedRowIndicator.None;
			}
		}

		#endregion // FixedRowIndicatorResolved

		#region FixedRowsLimitResolved

		/// <summary>
		/// Resolves the fixed rows limit from the band, then the layout override. The result is 0
		/// when neither sets it.
		/// </summary>
		internal int FixedRowsLimitResolved
		{
			get
			{
				if ( this.HasOverride && 
					this.overrideObj.ShouldSerializeFixedRowsLimit() )
					return this.overrideObj.FixedRowsLimit;
				else if ( this.layout.HasOverride && 
					this.layout.Override.ShouldSerializeFixedRowsLimit() )
					return this.layout.Override.FixedRowsLimit;

				return 0;
			}
		}

		#endregion // FixedRowsLimitResolved

		#region FixedRowSortOrderResolved


		/// <summary>
		/// Resolves whether fixed rows are ordered by the current sort. The default is Sorted.
		/// </summary>
		internal FixedRowSortOrder FixedRowSortOrderResolved
		{
			get
			{
				if ( this.HasOverride && 
					this.overrideObj.ShouldSerializeFixedRowSortOrder() )
					return this.overrideObj.FixedRowSortOrder;
				else if ( this.layout.HasOverride && 
					this.layout.Override.ShouldSerializeFixedRowSortOrder() )
					return this.layout.Override.FixedRowSortOrder;

				return FixedRowSortOrder.Sorted;
			}
		}
		#endregion // FixedRowSortOrderResolved

		#region FixedRowStyleResolved


		/// <summary>
		/// Resolves where fixed rows are placed. The default is Top.
		/// </summary>
		internal FixedRowStyle FixedRowStyleResolved
		{
			get
			{
				if ( this.HasOverride && 
					this.overrideObj.ShouldSerializeFixedRowStyle() )
					return this.overrideObj.FixedRowStyle;
				else if ( this.layout.HasOverride && 
					this.layout.Override.ShouldSerializeFixedRowStyle() )
					return this.layout.Override.FixedRowStyle;

				return FixedRowStyle.Top;
			}
		}
		#endregion // FixedRowStyleResolved

        #region GroupBySummaryDisplayStyleResolved

        /// <summary>
        /// Resolved property that indicates the style of group-by-summaries. This property resolves its value 
        /// from band.Override.GroupBySummaryDisplayStyle and layout.Override.GroupBySummaryDisplayStyle. 
        /// Summaries can be just textual, can be summary bar or a summary value proportional in length as a 
        /// fraction of ths total walth of the group-by row.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public GroupBySummaryDisplayStyle GroupBySummaryDisplayStyleResolved
        {
            // Band override wins over layout override, and the default is Text.
            get
            {
                if (this.HasOverride &&
                    this.overrideObj.ShouldSerializeGroupBySummaryDisplayStyle())
                    return this.overrideObj.GroupBySummaryDisplayStyle;

                else if (
                    this.layout.HasOverride &&
                    this.layout.Override.ShouldSerializeGroupBySummaryDisplayStyle())
                    return this.layout.Override.GroupBySummaryDisplayStyle;

                return GroupBySummaryDisplayStyle.Text;
            }
        }

        #endregion // GroupBySummaryDisplayStyleResolved

        #region GetSequenceSummaryRowResolved

        /// <summary>
        /// Builds an ordering key for the summary row. The configured sequence, or -1 when unset,
        /// is multiplied by 256, then 3 is subtracted for the top position or added for the bottom
        /// position. Example: sequence 2 at the bottom gives 2*256+3 = 515, and an unset sequence
        /// at the top gives -256-3 = -259. The 256 spacing keeps the small offsets of the summary,
        /// filter and add-row keys from reaching a neighbouring sequence slot.
        /// </summary>
        internal long GetSequenceSummaryRowResolved(bool top)
        {
            long summaryRowRowSequence;

            if (this.HasOverride &&
                this.overrideObj.ShouldSerializeSequenceSummaryRow())
                summaryRowRowSequence = this.overrideObj.SequenceSummaryRow;
            else if (this.layout.HasOverride &&
                     this.layout.Override.ShouldSerializeSequenceSummaryRow())
                summaryRowRowSequence = this.layout.Override.SequenceSummaryRow;
            else    
            {
                summaryRowRowSequence = -1;
            }

            // The variable is a long, so the multiplication is done in 64 bits and large sequence
            // values do not overflow.
            return summaryRowRowSequence * 256
                + (top ? -3 : 3);
        }
        #endregion // GetSequenceSummaryRowResolved

        #region GetSequenceFilterRowResolved

        /// <summary>
        /// Same scheme as the summary row with an offset of 2. At equal sequence the filter key at
        /// the top (-2) lies between the summary (-3) and add-row (-1) keys, and at the bottom the
        /// order is mirrored (1, 2, 3). Example: sequence 1 at the top gives 256-2 = 254.
        /// </summary>
        internal long GetSequenceFilterRowResolved(bool top)
        {
            long fiterRowRowSequence;

            if (this.HasOverride &&
                this.overrideObj.ShouldSerializeSequenceFilterRow())
                fiterRowRowSequence = this.overrideObj.SequenceFilterRow;
            else if (this.layout.HasOverride &&
                     this.layout.Override.ShouldSerializeSequenceFilterRow())
                fiterRowRowSequence = this.layout.Override.SequenceFilterRow;
            else
            {
                fiterRowRowSequence = -1;
            }

            return fiterRowRowSequence * 256
                + (top ? -2 : 2);
        }
        #endregion // GetSequenceFilterRowResolved

        #region GetSequenceFixedAddRowResolved

        /// <summary>
        /// Same scheme with an offset of 1, so the fixed add-row key sits closest to the sequence
        /// slot itself. Example: unset at the bottom gives -256+1 = -255.
        /// </summary>
        internal long GetSequenceFixedAddRowResolved(bool top)
        {
            long templateAddRowRowSequence;

            if (this.HasOverride &&
                this.overrideObj.ShouldSerializeSequenceFixedAddRow())
                templateAddRowRowSequence = this.overrideObj.SequenceFixedAddRow;
            else if (this.layout.HasOverride &&
                     this.layout.Override.ShouldSerializeSequenceFixedAddRow())
                templateAddRowRowSequence = this.layout.Override.SequenceFixedAddRow;
            else
            {
                templateAddRowRowSequence = -1;
            }

            return templateAddRowRowSequence * 256
                + (top ? -1 : 1);
        }
        #endregion // GetSequenceFixedAddRowResolved

        #region SpecialRowSeparatorHeightResolved
        /// <summary>
        /// Separator height from the band, then the layout override. The default is 6 when neither
        /// sets it.
        /// </summary>
        internal int SpecialRowSeparatorHeightResolved
        {
            get
            {
                if (this.HasOverride &&
                    this.overrideObj.ShouldSerializeSpecialRowSeparatorHeight())
                    return this.overrideObj.SpecialRowSeparatorHeight;
                else if (this.layout.HasOverride &&
                         this.layout.Override.ShouldSerializeSpecialRowSeparatorHeight())
                    return this.layout.Override.SpecialRowSeparatorHeight;

				return 6;
            }
        }
        #endregion // SpecialRowSeparatorHeightResolved

        #region GetSpecialRowSeparatorResolved

        /// <summary>
        /// Explicit override settings win for every row. Without them, only a row that its parent
        /// collection reports as the fixed add-row gets a TemplateAddRow separator, and only while
        /// AllowAddNew resolves to FixedAddRowOnTop or FixedAddRowOnBottom. A null row yields None.
        /// A non-null row is expected to have a ParentCollection.
        /// </summary>
        internal SpecialRowSeparator GetSpecialRowSeparatorResolved(UltraGridRow row)
        {
            if (this.HasOverride &&
                this.overrideObj.ShouldSerializeSpecialRowSeparator())
                return this.overrideObj.SpecialRowSeparator;
            else if (this.layout.HasOverride &&
                     this.layout.Override.ShouldSerializeSpecialRowSeparator())
                return this.layout.Override.SpecialRowSeparator;

            // If not specified, default to separating the template add-row
            //
            if (null != row && row.ParentCollection.IsFixedAddRow(row))
            {
                AllowAddNew allowAddNew = this.AllowAddNewResolved;
                if (AllowAddNew.FixedAddRowOnTop == allowAddNew ||
                    AllowAddNew.FixedAddRowOnBottom == allowAddNew)
                    return SpecialRowSeparator.TemplateAddRow;
            }

            return SpecialRowSeparator.None;
        }
        #endregion // GetSpecialRowSeparatorResolved

        #region ResolveSpecialRowSeparatorAppearance

        /// <summary>
        /// Fills the separator appearance from the band and layout overrides and style settings for
        /// the SpecialRowSeparator role in its Normal state.
        /// </summary>
        internal void ResolveSpecialRowSeparatorAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
        {
            this.MergeBLOverrideAppearances(ref appData, ref flags, UltraGridOverride.OverrideAppearanceIndex.SpecialRowSeparatorAppearance, StyleUtils.Role.SpecialRowSeparator, RoleState.Normal);
        }
        #endregion // ResolveSpecialRowSeparatorAppearance

        #region ResolveFilterClearButtonAppearance

        /// <summary>
		/// Used to apply appearance information from BL override to the specified appearance data structure, as well as from a Layout.
		/// </summary>
		/// <param name="appData">The AppearanceData structure to receive the values.</param>
		/// <param name="flags">Determines which properties have values to be applied.</param>
		internal void ResolveFilterClearButtonAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			// Flag bits that are still set after the merge mark properties no override supplied.
			// Each such bit is filled with a default here: a centred image and the layout's
			// built-in filter clear button image.
			this.MergeBLOverrideAppearances( ref appData, ref flags, UltraGridOverride.OverrideAppearanceIndex.FilterClearButtonAppearance, StyleUtils.Role.FilterClearButton, RoleState.Normal );

			// The flag was just tested as set, so XOR clears exactly that bit and leaves the
			// others untouched.
			if( 0 != ( (long)AppearancePropFlags.ImageHAlign & (long)flags ) )
			{
				appData.ImageHAlign = HAlign.Center;
				flags = flags ^ AppearancePropFlags.ImageHAlign;
			}

			if( 0 != ( (long)AppearancePropFlags.ImageVAlign & (long)flags ) )
			{
				appData.ImageVAlign = VAlign.Middle;
				flags = flags ^ AppearancePropFlags.ImageVAlign;
			}

			// The image comes from the layout's FilterClearButtonImageFromResource, so a button
			// with no configured image still shows one.
			if( 0 != ( (long)AppearancePropFlags.Image & (long)flags ) )
			{
				Image image = this.Layout.FilterClearButtonImageFromResource;
				appData.Image = image;
				flags = flags ^ AppearancePropFlags.Image;
			}
		}
		#endregion // ResolveFilterClearButtonAppearance

		#region RowSelectorNumberStyleResolved

		/// <summary>
		/// Band override, then layout override when the band's is Default. A value that is still
		/// Default resolves to None, which means row selectors show no numbers.
		/// </summary>
		internal RowSelectorNumberStyle RowSelectorNumberStyleResolved
		{
			get
			{
				RowSelectorNumberStyle value = RowSelectorNumberStyle.Default;

				if ( null != this.overrideObj )
					value = this.overrideObj.RowSelectorNumberStyle;

				if ( RowSelectorNumberStyle.Default == value 
					&& this.layout.HasOverride )
					value = this.layout.Override.RowSelectorNumberStyle;

				if ( RowSelectorNumberStyle.Default == value )
					return RowSelectorNumberStyle.None;

				return value;			
			}
		}

		#endregion // RowSelectorNumberStyleResolved

		#region RowSelectorNumberWidth

		/// <summary>
		/// -1 is the "not computed" marker that GetRowSelectorNumberWidth checks, so the next call
		/// recomputes the width.
		/// </summary>
		internal void DirtyCachedRowSelectorNumberWidth( )
		{
			this.cachedRowSelectorNumberWidth = -1;
		}

		/// <summary>
		/// Internal function to get the width of the row selector number area.
		/// </summary>
		internal int GetRowSelectorNumberWidth( )
		{
			// The cached width is rebuilt when it has been dirtied or when the layout's
			// RowLayoutVersion has moved on since the last computation.
			if ( 0 > this.cachedRowSelectorNumberWidth || 
				this.cachedRowSelectorNumberWidth_VerifiedVersion != this.Layout.RowLayoutVersion )
			{
				// The version is recorded before the work so the cache counts as verified for this
				// layout version whatever branch follows.
				this.cachedRowSelectorNumberWidth_VerifiedVersion = this.Layout.RowLayoutVersion;

				if ( RowSelectorNumberStyle.None == this.RowSelectorNumberStyleResolved )
				{
					this.cachedRowSelectorNumberWidth = 0;
				}
				else
				{					
					// The floor of 999 reserves at least three digits of width even for a few
					// rows. Child bands keep this floor, because only the root band looks at its
					// row counts.
					int maxVal = 999;
					if ( this.IsRootBand )
					{
						SortedColumnsCollection sortedCols = this.SortedColumns;
						UltraGridColumn groupColumn = null;
						if ( null != sortedCols )
						{
							int count = sortedCols.Count;
							// Walks the sorted columns from the end to find the last group-by
							// column. Numbers restart inside each of its group-by rows, so their
							// row counts bound the widest number.
							for ( int i = count - 1; i >= 0; i-- )
							{
								if ( sortedCols[i].IsGroupByColumn )
								{
									groupColumn = sortedCols[i];
									break;
								}
							}
						}

						// With grouping, maxVal is the largest row count under any group-by row of
						// that column. Without grouping, it is the root row count. Example: 12500
						// root rows gives maxVal 12500.
						if ( null != groupColumn )
						{
							foreach ( UltraGridGroupByRow groupByRow in this.Layout.Rows.GetRowEnumerator( GridRowType.GroupByRow, this, this ) )
							{
								if ( groupByRow.Column == groupColumn )
									maxVal = Math.Max( maxVal, groupByRow.Rows.Count );
							}
						}
						else
							maxVal = Math.Max( maxVal, this.Layout.Rows.Count );
					}

					// Convert this int into a string of just zero's. 
					//
					string strMaxVal = new string( '0', maxVal.ToString().Length );					

					// Get the font size of our string
					//
					AppearanceData textAppData = new AppearanceData();
					// The string measured is maxVal's digit count of '0' characters, so 12500
					// becomes "00000". Only foreground and font flags are requested because only
					// the text size matters here.
					AppearancePropFlags textFlags = AppearancePropFlags.ForeColor |
													AppearancePropFlags.FontBold |
													AppearancePropFlags.FontItalic |
													AppearancePropFlags.FontName |
													AppearancePropFlags.FontSize |
													AppearancePropFlags.FontUnderline;

					// Row selector appearance supplies the font used to measure, so a larger row
					// selector font widens the number area.
					this.MergeBLOverrideAppearances( ref textAppData, ref textFlags, UltraGridOverride.OverrideAppearanceIndex.RowSelector, StyleUtils.Role.RowSelector, RoleState.Normal );

					Size textSize = this.layout.CalculateFontSize( ref textAppData, strMaxVal );

					// set the width to the string width
					//
					int newVal = textSize.Width;
					// The layout is dirtied only when the width actually changes, so a recompute
					// that gives the same width does not trigger another layout pass.
					if ( this.cachedRowSelectorNumberWidth != newVal )
					{
						this.cachedRowSelectorNumberWidth = newVal;
						// The row selector width feeds row layout, so cached layout data built
						// with the old width must be rebuilt.
						this.DirtyRowLayoutCachedInfo( );
					}
				}
			}

			return this.cachedRowSelectorNumberWidth;
		}

		#endregion // RowSelectorNumberWidth

		#region CardAreaUIElement

		/// <summary>
		/// Returns null for a hidden band or one not in card view. Otherwise it looks only at the
		/// direct children of the intersection element for the active row and column scroll regions
		/// and returns the card area whose Band is this band. It is null if none matches or the
		/// intersection element is not found.
		/// </summary>
		internal CardAreaUIElement CardAreaUIElement
		{
			get
			{
				if ( this.HiddenResolved )
					return null;

				// For now this should only apply if the grid is a dymaniic
				// card view grid
				//
				if ( !this.CardView )
					return null;

				RowColRegionIntersectionUIElement rowColRegionIntersectionUIElement = 
					this.Layout.UIElementInternal.GetDescendant( typeof( RowColRegionIntersectionUIElement ), new object[] { this.Layout.ActiveRowScrollRegion, this.Layout.ActiveColScrollRegion } ) as RowColRegionIntersectionUIElement;

				if ( rowColRegionIntersectionUIElement != null )
				{ 		
					// Use the RowColRegionIntersectionUIElement since it is possible 
					// to have 2 bands represented in this rowscrollregion
					//
					foreach ( Infragistics.Win.UIElement element in rowColRegionIntersectionUIElement.ChildElements )
					{
						CardAreaUIElement cardAreaUIElement = element as CardAreaUIElement;

						if ( cardAreaUIElement != null && 
							cardAreaUIElement.Band == this )
							return cardAreaUIElement;
					}
				}

				return null;
			}
		}

		#endregion // CardAreaUIElement

        // <-- Print Manager --->
        //
        #region CopyPrintRelatedProperties
        internal void CopyPrintRelatedProperties( UltraGridBand source, RowPropertyCategories rowPropertyCategories )
        {
			// Only the Misc category carries band state here, and only synchronizedRowHeight is
			// copied from the source band.
			if ( RowPropertyCategories.Misc == ( RowPropertyCategories.Misc & rowPropertyCategories ) )
                this.synchronizedRowHeight = source.synchronizedRowHeight;
        }
        #endregion // CopyPrintRelatedProperties
        // <-- Print Manager --->
		
		#region IndentationGroupByRow

		/// <summary>
		/// Gets or sets the indentation for the group by rows.
		/// </summary>
		/// <remarks>
		/// Setting this to -1 will cause the main grid's IndentationGroupByRow to be used.
		/// <seealso cref="IndentationGroupByRowResolved"/>
		/// <seealso cref="UltraGridLayout.IndentationGroupByRow"/>
		/// </remarks>
		[LocalizedDescription( "LD_UltraGridBand_P_IndentationGroupByRow" )]
        [LocalizedCategory("LC_Display")]		
		public int IndentationGroupByRow
		{
			get
			{
				return this.indentationGroupByRow;
			}
			set
			{
				// -1 is the "use the default" sentinel, so it is the lowest accepted value.
				// Anything below it throws.
				if ( value < -1 )
					throw new ArgumentException(SR.GetString("LE_Band_IndentationGroupByRow_OutOfRange"));

				// Setting the current value again returns early so no property change notification
				// is raised.
				if ( this.indentationGroupByRow == value )
					return;

				this.indentationGroupByRow = value;

				this.NotifyPropChange( PropertyIds.IndentationGroupByRow );
			}
		}

		/// <summary>
		/// Serialize method for the IndentationGroupByRow property.
		/// </summary>
		protected bool ShouldSerializeIndentationGroupByRow()
		{
			// -1 means unset and is not persisted; any value of 0 or more is.
			return this.indentationGroupByRow >= 0;
		}

		/// <summary>
		/// Resets the IndentationGroupByRow property to its default value.
		/// </summary>
		public void ResetIndentationGroupByRow()
		{
			// Goes through the setter, so resetting raises a change notification when the value
			// differs.
			this.IndentationGroupByRow = -1;
		}

		/// <summary>
		/// Gets the indentation needed for group by rows.
		/// </summary>
		/// <remarks>
		/// <seealso cref="IndentationGroupByRow"/>
		/// <seealso cref="UltraGridLayout.IndentationGroupByRow"/>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int IndentationGroupByRowResolved
		{
			get
			{
				// The -1 sentinel resolves to ROW_SELECTOR_ROW_ICON_WIDTH, and any other value is
				// used as is.
				return this.IndentationGroupByRow == -1 ? UltraGridBand.ROW_SELECTOR_ROW_ICON_WIDTH : this.IndentationGroupByRow;
			}
		}

		#endregion // IndentationGroupByRow

		#region IndentationGroupByRowExpansionIndicator

		/// <summary>
		/// Gets or sets group by rows' expansion indicator indentation.
		/// </summary>
		/// <remarks>
		/// <seealso cref="IndentationGroupByRowResolved"/>
		/// <seealso cref="UltraGridLayout.IndentationGroupByRow"/>
		/// </remarks>
		[LocalizedCategory("LC_Display")]
		[LocalizedDescription( "LD_UltraGridBand_P_IndentationGroupByRowExpansionIndicator" )]
		public int IndentationGroupByRowExpansionIndicator
		{
			get
			{
				return this.indentationGroupByRowExpansionIndicator;
			}
			set
			{
				// Same rule as IndentationGroupByRow: -1 is the default sentinel and values below
				// it are rejected.
				if ( value < -1 )
					throw new ArgumentException(SR.GetString("LE_Band_IndentationGroupByRowExpansionIndicator_OutOfRange"));

				if ( this.indentationGroupByRowExpansionIndicator == value )
					return;

				this.indentationGroupByRowExpansionIndicator = value;

				this.NotifyPropChange( PropertyIds.IndentationGroupByRowExpansionIndicator );
			}
		}

		/// <summary>
		/// Serialize method for the IndentationGroupByRowExpansionIndicator property.
		/// </summary>
		protected bool ShouldSerializeIndentationGroupByRowExpansionIndicator()
		{
			// Only explicitly set values (0 or more) are persisted.
			return this.indentationGroupByRowExpansionIndicator >= 0;
		}

		/// <summary>
		/// Resets the IndentationGroupByRowExpansionIndicator property to its default value.
		/// </summary>
		public void ResetIndentationGroupByRowExpansionIndicator()
		{
			this.IndentationGroupByRowExpansionIndicator = -1;
		}

		internal int IndentationGroupByRowExpansionIndicatorResolved
		{
			get
			{
				// The unset sentinel -1 resolves to an indent of 2.
				return this.IndentationGroupByRowExpansionIndicator == -1
					? 2
					: this.IndentationGroupByRowExpansionIndicator;
			}
		}

		#endregion // IndentationGroupByRowExpansionIndicator

        #region GroupByRowExpansionStyleResolved

        /// <summary>
        /// Unlike most resolvers here, it compares against Default instead of calling
        /// ShouldSerialize. With nothing set, it resolves to ExpansionIndicatorAndDoubleClick.
        /// </summary>
        internal GroupByRowExpansionStyle GroupByRowExpansionStyleResolved
        {
            get
            {
                if (this.HasOverride && 
                    this.Override.GroupByRowExpansionStyle != GroupByRowExpansionStyle.Default)
                    return this.Override.GroupByRowExpansionStyle;

                if (this.Layout.HasOverride && 
                    this.Layout.Override.GroupByRowExpansionStyle != GroupByRowExpansionStyle.Default)
                    return this.Layout.Override.GroupByRowExpansionStyle;

                return GroupByRowExpansionStyle.ExpansionIndicatorAndDoubleClick;
            }
        }

        #endregion // GroupByRowExpansionStyleResolved

        #region GroupByRowInitialExpansionStateResolved

        internal GroupByRowInitialExpansionState GroupByRowInitialExpansionStateResolved
        {
            get
            {
                if (this.HasOverride && 
                    this.Override.GroupByRowInitialExpansionState != GroupByRowInitialExpansionState.Default)
                    return this.Override.GroupByRowInitialExpansionState;

                if (this.Layout.HasOverride && 
                    this.Layout.Override.GroupByRowInitialExpansionState != GroupByRowInitialExpansionState.Default)
                    return this.Layout.Override.GroupByRowInitialExpansionState;

                // With no explicit initial state, group-by rows start Collapsed unless the
                // resolved expansion style is Disabled, in which case they start Expanded.
                return this.GroupByRowExpansionStyleResolved != GroupByRowExpansionStyle.Disabled 
                    ? GroupByRowInitialExpansionState.Collapsed 
                    : GroupByRowInitialExpansionState.Expanded;
            }
        }

        #endregion // GroupByRowInitialExpansionStateResolved	  

		#region HeaderStyleResolved

		/// <summary>
		/// An explicit or styled header style is used as is. Otherwise normal view defaults to
		/// WindowsXPCommand and card view defaults to Standard.
		/// </summary>
		internal HeaderStyle HeaderStyleResolved
		{
			get
            {
				HeaderStyle headerStyle = this.HeaderStyleUnresolved;
				if ( HeaderStyle.Default != headerStyle )
					return headerStyle;
 
				if (!this.CardView)
					return HeaderStyle.WindowsXPCommand;

				return HeaderStyle.Standard;
			}
		}				

		#endregion // HeaderStyleResolved
	
		#region HeaderStyleUnresolved

		/// <summary>
		/// Passes Default as both fallbacks to StyleUtils, so the result can still be Default.
		/// HeaderStyleResolved, RowSelectorStyleResolved and GetButtonStyleResolved each decide
		/// what Default means for them.
		/// </summary>
		internal HeaderStyle HeaderStyleUnresolved
		{
			get
			{
				object temp;
				if ( !StyleUtils.GetCachedPropertyVal(
						this,
						StyleUtils.CachedProperty.HeaderStyleLayout,
						out temp ) )
				{
					HeaderStyle headerStyleBand = null != this.overrideObj ? 
						this.overrideObj.HeaderStyle : HeaderStyle.Default;

					if ( HeaderStyle.Default == headerStyleBand && this.layout.HasOverride )
						headerStyleBand = this.layout.Override.HeaderStyle;

					temp = StyleUtils.CachePropertyValue(
						this,
						StyleUtils.CachedProperty.HeaderStyleLayout,
						StyleUtils.GetComponentRoleHeaderStyle( this.layout ),
						headerStyleBand,
						HeaderStyle.Default,
						HeaderStyle.Default );
				}

				return (HeaderStyle)temp;
			}
		}

		#endregion // HeaderStyleUnresolved

		#region RowSelectorStyleResolved

		/// <summary>
		/// Row selector style from the band override, then the layout override, cached under the
		/// RowSelectorStyle custom property key. It can still be Default.
		/// </summary>
		internal HeaderStyle RowSelectorStyleUnresolved
		{
			get
			{
				object temp;
				if ( !StyleUtils.GetCachedPropertyVal(
						this,
						StyleUtils.CustomProperty.RowSelectorStyle,
						out temp ) )
				{
					HeaderStyle rowSelectorStyleBand = null != this.overrideObj ? 
						this.overrideObj.RowSelectorStyle : HeaderStyle.Default;

					if ( HeaderStyle.Default == rowSelectorStyleBand && this.layout.HasOverride )
						rowSelectorStyleBand = this.layout.Override.RowSelectorStyle;

					temp = StyleUtils.CachePropertyValue(
						this,
						StyleUtils.CustomProperty.RowSelectorStyle,
						rowSelectorStyleBand,
						HeaderStyle.Default,
						HeaderStyle.Default);
				}

				return (HeaderStyle)temp;
			}
		}

		/// <summary>
		/// Falls back to the unresolved header style, then to Standard. This differs from
		/// HeaderStyleResolved: with nothing set in normal view, headers get WindowsXPCommand while
		/// row selectors get Standard.
		/// </summary>
		internal HeaderStyle RowSelectorStyleResolved
		{
			get
			{
				HeaderStyle rowSelectorStyle = this.RowSelectorStyleUnresolved;

				if ( HeaderStyle.Default != rowSelectorStyle )
					return rowSelectorStyle;

				HeaderStyle headerStyle = this.HeaderStyleUnresolved;

				if ( HeaderStyle.Default != headerStyle )
					return headerStyle;

				return HeaderStyle.Standard;
			}
		}

		#endregion // RowSelectorStyleResolved

		#region HeaderBorderThickness

		/// <summary>
		/// The XPThemed and WindowsVista header styles take their thickness from the left border
		/// width of the matching button style in the MouseOver state. Other styles use the layout's
		/// thickness for the resolved header border style, or 0 when there is no layout.
		/// </summary>
		internal int HeaderBorderThickness
		{
			get
			{
				switch ( this.HeaderStyleResolved )
				{
					case HeaderStyle.XPThemed:
					{
						UIElementBorderWidths borderWidths = DrawUtility.CalculateButtonBorderWidths( UIElementButtonStyle.ButtonSoftExtended, UIElementButtonState.MouseOver );
						
						return borderWidths.Left;
					}

					case HeaderStyle.WindowsVista:
					{
						UIElementBorderWidths borderWidths = DrawUtility.CalculateButtonBorderWidths( UIElementButtonStyle.WindowsVistaButton, UIElementButtonState.MouseOver );
						
						return borderWidths.Left;
					}
				}
					
				if ( null != this.Layout )
					return this.Layout.GetBorderThickness( this.BorderStyleHeaderResolved );
				return 0;
			}
		}

		#endregion // HeaderBorderThickness

		#region GetButtonStyleUnresolved

		/// <summary>
		/// Cached per cacheProp. The band or layout override ButtonStyle is used first. When the
		/// requested role is not the layout's control-area role, the control-area role's own value,
		/// resolved recursively under ButtonStyleLayout, becomes the alternate passed to
		/// StyleUtils. The recursion stops after one level because the inner call's role equals
		/// roleArea.
		/// </summary>
		internal UIElementButtonStyle GetButtonStyleUnresolved( StyleUtils.Role eRole, StyleUtils.CachedProperty cacheProp )
		{
			object temp;
			if ( !StyleUtils.GetCachedPropertyVal(
					this,
					cacheProp,
					out temp ) )
			{
				UIElementButtonStyle buttonStyleBand = null != this.overrideObj ? 
					this.overrideObj.ButtonStyle : UIElementButtonStyle.Default;

				if ( UIElementButtonStyle.Default == buttonStyleBand && this.layout.HasOverride )
					buttonStyleBand = this.layout.Override.ButtonStyle;

				UIElementButtonStyle buttonStyleLayoutAlt = UIElementButtonStyle.Default;
				StyleUtils.Role roleArea = StyleUtils.GetControlAreaRole( this.layout );

				if ( roleArea != eRole )
					buttonStyleLayoutAlt = this.GetButtonStyleUnresolved( roleArea, StyleUtils.CachedProperty.ButtonStyleLayout );

				temp = StyleUtils.CacheButtonStylePropertyValue(
					this,
					cacheProp,
					eRole,
					buttonStyleBand,
					buttonStyleLayoutAlt );
			}

			return (UIElementButtonStyle)temp;
		}

		#endregion // GetButtonStyleUnresolved

		#region GetButtonStyleResolved

		/// <summary>
		/// Convenience overload that always maps an unset header style to the XP command button.
		/// </summary>
		internal UIElementButtonStyle GetButtonStyleResolved( StyleUtils.Role eRole, StyleUtils.CachedProperty cacheProp )
		{
			return this.GetButtonStyleResolved( eRole, cacheProp, true );
		}

		/// <summary>
		/// When no button style is set, the button style is derived from the unresolved header
		/// style. Example: a Standard header gives Button, and XPThemed gives ButtonSoftExtended.
		/// </summary>
		internal UIElementButtonStyle GetButtonStyleResolved( StyleUtils.Role eRole, StyleUtils.CachedProperty cacheProp, bool resolveDefault )
		{
			UIElementButtonStyle buttonStyle = this.GetButtonStyleUnresolved( eRole, cacheProp );

			if ( UIElementButtonStyle.Default != buttonStyle )
				return buttonStyle;

			HeaderStyle headerStyle = this.HeaderStyleUnresolved;

			switch ( headerStyle )
			{
				case HeaderStyle.Default:
				{
					// With resolveDefault false, the caller gets Default back and can tell that
					// nothing was set anywhere.
					if ( resolveDefault )
						buttonStyle = UIElementButtonStyle.WindowsXPCommandButton;
					else
						buttonStyle = UIElementButtonStyle.Default;
					break;
				}

				case HeaderStyle.Standard:
				{
					buttonStyle = UIElementButtonStyle.Button;
					break;
				}

				case HeaderStyle.XPThemed:
				{
					buttonStyle = UIElementButtonStyle.ButtonSoftExtended;
					break;
				}

				case HeaderStyle.WindowsXPCommand:
				{
					buttonStyle = UIElementButtonStyle.WindowsXPCommandButton;
					break;
				}

				case HeaderStyle.WindowsVista:
				{
					buttonStyle = UIElementButtonStyle.WindowsVistaButton;
					break;
				}

				default:
				{
					// An unexpected HeaderStyle asserts in debug builds and otherwise falls back
					// to the XP command button.
					Debug.Assert( false, "Invalid HeaderStyle" );
					buttonStyle = UIElementButtonStyle.WindowsXPCommandButton;
					break;
				}   
			}

			return buttonStyle;		
		}

		#endregion // GetButtonStyleResolved

		#region WrapHeaderTextResolved

		/// <summary>
		/// Cached under the WrapHeaderText key. Band, then layout override, then StyleUtils with
		/// False as the fallback. Only an explicit True yields true, so Default and False both mean
		/// no wrapping.
		/// </summary>
		internal bool WrapHeaderTextResolved
		{
			get
			{
				object temp;
				if ( !StyleUtils.GetCachedPropertyVal(
						this,
						StyleUtils.CustomProperty.WrapHeaderText,
						out temp ) )
				{					
					DefaultableBoolean _wrapHeaderTextBand = null != this.overrideObj ? 
						this.overrideObj.WrapHeaderText : DefaultableBoolean.Default;

					if ( DefaultableBoolean.Default == _wrapHeaderTextBand && this.layout.HasOverride )
						_wrapHeaderTextBand = this.layout.Override.WrapHeaderText;

					temp = StyleUtils.CachePropertyValue(
						this,
						StyleUtils.CustomProperty.WrapHeaderText,
						_wrapHeaderTextBand,
						DefaultableBoolean.Default,
						DefaultableBoolean.False );
				}

				return DefaultableBoolean.True == (DefaultableBoolean)temp;
			}
		}

		#endregion // WrapHeaderTextResolved

		#region MinRows

		/// <summary>
		/// Gets or sets the minimum number of rows that should be visible for a particular begin. The scroll bars in the grid will consider
		/// the blank space required to display these many rows when calculating the value of scroll bars. This property basically
		/// reflects the spacing in the scroll bars in the grid.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is 0 which means that the scroll bars will be sync'ed based on the actual (visible) rows present
		/// in a particular band.</p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridBand_P_MinRows")]
		public int MinRows
		{
			get
			{
				return this.minRows;
			}
			set
			{
				// Negative values throw. Zero is the default.
				if ( value < 0 )
					throw new System.ArgumentOutOfRangeException("MinRows", value, "");

				if ( this.minRows == value )
					return;

				this.minRows = value;

				// An explicit assignment clears the XSD-supplied MinRows flag, so the value is no
				// longer treated as coming from a schema constraint.
				if ( 0 != ( this.XsdSuppliedConstraints & XsdConstraintFlags.MinRows ) )
					this.XsdSuppliedConstraints &= ~XsdConstraintFlags.MinRows;

				this.NotifyPropChange( PropertyIds.MinRows );
			}
		}

		/// <summary>
		/// Serialize method for the MinRows property.
		/// </summary>
		/// <returns> True if the property is not it's default value.</returns>
		protected bool ShouldSerializeMinRows()
		{
			// Only positive values are persisted, because 0 is the default.
			return minRows > 0;
		}

		/// <summary>
		/// Resets the MinRows property to it's default value.
		/// </summary>
		public void ResetMinRows()
		{
			// Goes through the setter, so resetting also clears the XSD MinRows flag and notifies
			// when the value changes.
			this.MinRows = 0;
		}
		
		#endregion // MinRows
	}
	#endregion // UltragridBand Class
}
