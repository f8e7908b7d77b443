using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

using System.Reflection;



using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
    #region UltraGridBand Class

    public partial class UltraGridBand : Infragistics.Shared.KeyedSubObjectBase,
        ISelectionStrategyProvider,
        ISerializable,
        Infragistics.Win.Layout.ILayoutGroup		
    {
        #region UltraGridBandTypeConverter

		/// <summary>
		/// Type converter for <see cref="UltraGridBand"/>. This needs to be marked as sealed Friend so obfuscators don't change its 
		/// name. Otherwise desgin-time deserialization doesn't work.
		/// </summary>
		public sealed class UltraGridBandTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Overriden. Returns whether the converter can convert object to the specified type.
			/// </summary>
			/// <param name="context">A System.ComponentModel.ITypeDescriptorContext that provides a format context.</param>
			/// <param name="destinationType">The <see cref="Type"/> to convert the value parameter to.</param>
			/// <returns>Returns whether the converter can convert object to the specified type.</returns>
			[EditorBrowsable(EditorBrowsableState.Never)]
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}


			/// <summary>
			/// Overrides <see cref="ExpandableObjectConverter.ConvertTo(ITypeDescriptorContext, CultureInfo, Object, Type)"/>
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			public override object ConvertTo(
				ITypeDescriptorContext context,
				CultureInfo culture,
				object value,
				Type destinationType )
			{
				if ( null == destinationType )
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_20"));

				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) 
					&& value is UltraGridBand )
				{
					UltraGridBand band = (UltraGridBand)value;

					ConstructorInfo ci = typeof( UltraGridBand ).GetConstructor( new Type[] { typeof( string ), typeof( int ) } );

					if ( null != ci )
						return new InstanceDescriptor( ci, new object[] { band.Key, band.ParentIndex } );
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}



			/// <summary>
			/// Filters out the properties that don't apply to bands of an UltraDropDown.
			/// </summary>
			public override PropertyDescriptorCollection GetProperties(
				ITypeDescriptorContext context, object value, Attribute[] attributes)
			{
				PropertyDescriptorCollection baseProps = base.GetProperties( context, value, attributes );

				UltraGridBand band = value as UltraGridBand;

				if ( null != baseProps && null != band && null != band.Layout && band.Layout.Grid is UltraDropDownBase )
				{
					int nFiltered = 0;

					for ( int i = 0; i < baseProps.Count; i++ )
						if ( ! FilterOutProperty( baseProps[i] ) )
							nFiltered++;

					PropertyDescriptor[] filteredProps = new PropertyDescriptor[ nFiltered ];
					int ctr = 0;
					for ( int i = 0; i < baseProps.Count; i++ )
					{
						if ( ! FilterOutProperty( baseProps[i] ) )
						{
							filteredProps[ctr] = baseProps[i];
							ctr++;
						}
					}

					return new PropertyDescriptorCollection( filteredProps );
				}

				return baseProps;
			}


			private static bool FilterOutProperty( PropertyDescriptor pd )
			{
				switch ( pd.DisplayName )
				{
					case "AddButtonCaption":
					case "AddButtonToolTipText":
					case "CardSettings":
					case "CardView":
					case "Expandable":
						return true;
				}

				return false;
			}
        }

        #endregion // UltraGridBandTypeConverter

		#region AutoResizeColumnWidthOptionsResolved

		internal AutoResizeColumnWidthOptions AutoResizeColumnWidthOptionsResolved
		{
			get
			{
				UltraGridOverride oRide = this.HasOverride ? this.Override : null;

				if ( null != oRide )
				{
					AutoResizeColumnWidthOptions options = oRide.AutoResizeColumnWidthOptions;

					if ( AutoResizeColumnWidthOptions.Default != options )
						return options;
				}

				UltraGridLayout layout = this.Layout;
				UltraGridOverride oRideL = null != layout && layout.HasOverride ? layout.Override : null;

				if ( null != oRideL )
				{
					AutoResizeColumnWidthOptions options = oRideL.AutoResizeColumnWidthOptions;

					if ( AutoResizeColumnWidthOptions.Default != options )
						return options;
				}

				// When the column auto-size mode is set to AllRowsInBand, the summary rows
				// are included as well.
				// 
				switch ( this.ColumnAutoSizeModeResolved )
				{
					case ColumnAutoSizeMode.Default :
					case ColumnAutoSizeMode.VisibleRows:
						return this.GetAutoResizeColumnWidthOptionsDefault( PerformAutoSizeType.VisibleRows );
					case ColumnAutoSizeMode.None:
						return this.GetAutoResizeColumnWidthOptionsDefault( PerformAutoSizeType.None );
					case ColumnAutoSizeMode.SiblingRowsOnly:
                    case ColumnAutoSizeMode.AllRowsInBand:
						return this.GetAutoResizeColumnWidthOptionsDefault( PerformAutoSizeType.AllRowsInBand );
					default:
						Debug.Assert( false, "Unknown ColumnAutoSizeModeResolved" );
						return this.GetAutoResizeColumnWidthOptionsDefault( PerformAutoSizeType.VisibleRows );
				}
			}
		}

		internal AutoResizeColumnWidthOptions GetAutoResizeColumnWidthOptionsDefault( PerformAutoSizeType autoSizeType )
		{
			bool includeHeader = true;
			bool includeCells = PerformAutoSizeType.None != autoSizeType;
			int rowCount = PerformAutoSizeType.AllRowsInBand == autoSizeType 
				? 0 
				: -1;

			return this.GetAutoResizeColumnWidthOptionsDefault( rowCount, includeHeader, includeCells );
		}

        internal AutoResizeColumnWidthOptions GetAutoResizeColumnWidthOptionsDefault( int nRows )
        {
            return this.GetAutoResizeColumnWidthOptionsDefault( nRows, true, true );
        }
		
		internal AutoResizeColumnWidthOptions GetAutoResizeColumnWidthOptionsDefault( int nRows, bool includeHeader, bool includeCells )
		{
			AutoResizeColumnWidthOptions options = AutoResizeColumnWidthOptions.Default;

			if ( includeCells )
			{
				options |= AutoResizeColumnWidthOptions.IncludeCells;

				if ( 0 == nRows )
					options |= AutoResizeColumnWidthOptions.IncludeSummaryRows;
			}

			if ( includeHeader )
				options |= AutoResizeColumnWidthOptions.IncludeHeader;

			return options;
		}

		#endregion //AutoResizeColumnWidthOptionsResolved

		#region MergeExternalAppearance

        private void MergeExternalAppearance( ref AppearanceData appData, 
            ref AppearancePropFlags flags, UltraGridOverride.OverrideAppearanceIndex index )
        {
            UltraGridLayout layout = this.Layout;

            if ( null != layout )
            {
                UltraGridBase grid = layout.Grid;

                if ( null != grid )
                {
                    AppearanceBase overrideAppearanceTmp = null;
                    bool hasAppearance = false;

                    switch ( index )
                    {
                        case UltraGridOverride.OverrideAppearanceIndex.Cell:
                            hasAppearance = grid.GetExternalOverrideCellAppearance( this, out overrideAppearanceTmp );
                            break;
                        case UltraGridOverride.OverrideAppearanceIndex.Header:
                            hasAppearance = grid.GetExternalOverrideHeaderAppearance( this, out overrideAppearanceTmp );
                            break;
                        case UltraGridOverride.OverrideAppearanceIndex.Row:
                            hasAppearance = grid.GetExternalOverrideRowAppearance( this, out overrideAppearanceTmp );
                            break;
                        case UltraGridOverride.OverrideAppearanceIndex.RowSelector:
                            hasAppearance = grid.GetExternalOverrideRowSelectorAppearance( this, out overrideAppearanceTmp );
                            break;
                        case UltraGridOverride.OverrideAppearanceIndex.RowSelectorHeaderAppearance:
                            hasAppearance = grid.GetExternalOverrideRowSelectorHeaderAppearance( this, out overrideAppearanceTmp );
                            break;
                    }

                    if ( hasAppearance )
                        overrideAppearanceTmp.MergeData( ref appData, ref flags );
                }
            }
        }

		#endregion

		#region Filtering Internal Methods

		internal static bool binding_debug = false;

		// With binding_debug on, reports on the debug output when a rows collection of the band hooks
		// into or out of the ListChanged event of its bound list.
		//
		internal void DebugSpyOnBindInvalidateBindingListPropertyGrid( )
		{
			Debug.WriteLine( "Bound to the list of band \"" + this.Key + "\" Hashcode:" + this.GetHashCode( ).ToString( ) );
		}

		internal void DebugSpyOnUnBindInvalidateBindingListPropertyGrid( )
		{
			Debug.WriteLine( "Unbound from the list of band \"" + this.Key + "\" Hashcode:" + this.GetHashCode( ).ToString( ) );
		}

		internal static readonly object SWAP_DROPDOWN_ITEM_FIX_HEADER   = new object();

		internal static readonly object SWAP_DROPDOWN_ITEM_UNFIX_HEADER = new object();

		internal static readonly object SWAP_DROPDOWN_ITEM_UNFIX_ALL_HEADERS = new object( );
		#region TraverseRowsCallback class

		internal class TraverseRowsCallback : IRowCallback
		{
			private UltraGridBand band;
			private UltraGridColumn column;
			private System.Collections.Hashtable hashTable;
			private bool includeFilteredOutRows;
			private ColumnFiltersCollection columnFilters;

			internal bool hasImagesInTable;

			internal TraverseRowsCallback( UltraGridBand band, UltraGridColumn column, 
				System.Collections.Hashtable hashTable, bool includeFilteredOutRows, RowsCollection rows )
			{
				this.band        = band;
				this.column      = column;
				this.hashTable   = hashTable;
				this.includeFilteredOutRows = includeFilteredOutRows;
				this.columnFilters = RowFilterMode.AllRowsInBand == band.RowFilterModeResolved ? band.ColumnFilters : ( null != rows ? rows.ColumnFilters : null );

				if ( null != this.columnFilters && FilterLogicalOperator.Or == this.columnFilters.LogicalOperator )
					this.includeFilteredOutRows = true;
			}

			bool IRowCallback.ProcessRow( UltraGridRow row )
			{
                // Skip the group by rows.
                //
				if ( row is UltraGridGroupByRow )
					return true;

                // Skip hidden rows since it doesn't make sense to show filter items from
                // non-visible rows.
                //
				if ( row.Hidden )
					return true;

                // Use includeFilteredOutRows to determine whether or not to include the filtered out rows.
                // 
				if ( ! includeFilteredOutRows && row.IsFilteredOut && ( ( null != this.columnFilters && ! this.columnFilters.DoesRowPassFilters( row, this.column ) ) ) )
					return true;

				object cellValue = UltraGridBand.GetValueForFilterComparision( row, this.column );
				if ( null == cellValue || cellValue is System.DBNull )
					return true;

				// Don't add empty strings to the filter drop-down.
				//
				if ( cellValue is string && ((string)cellValue).Length == 0 )
					return true;

				// Use the editor's DataValueToText method to get the text value
				//
				string expValue = null;
				EmbeddableEditorBase editor = null;

				// It's possible that the column is null (UltraCombo with no DisplayColumn for example).
				// 
				if ( null != this.column )
				{
                    // Values of password protected cells are not added.
                    // 
                    char passChar;
                    bool usePassChar = this.column.EditorOwnerInfo.GetPasswordChar( row, out passChar );
                    if ( usePassChar && passChar != '\0' )
                        return true;

					editor = this.column.GetEditor( row );

					// If the editor has a data filter then use the Column.GetCellText since it provides
					// important pre and post processing when the editor has a data filter.
					// 
					if ( null != editor.DataFilter )
						expValue = this.column.GetCellText( row );
					else
						expValue = editor.DataValueToText( row.GetCellValue( this.column ), this.column.EditorOwnerInfo, row );
				}
                
                if ( null == expValue )
					expValue = cellValue.ToString( );

				// Don''t add empty strings to the value list.
				//
				if ( null == expValue || expValue.Length <= 0 )
				{
					// Use the image of the value list item if there is one.
					//
					// ----------------------------------------------------------------------
					if ( editor is EditorWithCombo )
					{
						ValueList valueListItem = row.GetValueListResolved( this.column ) as ValueList;

						if ( null != valueListItem && ValueListDisplayStyle.DisplayTextAndPictureOnRight == valueListItem.DisplayStyle )
						{
							AppearanceData data = new AppearanceData();
							AppearancePropFlags flags = AppearancePropFlags.Image;

							row.ResolveEditorCellValueAppearance( this.column, ref data, ref flags );

							if ( data.Image is Image && !this.hashTable.ContainsKey( cellValue ) )
							{
								this.hashTable.Add( cellValue, 
									new ImageAndDisplayText( (Image)data.Image, null ) );

								this.hasImagesInTable = true;
							}
						}
					}
					// ----------------------------------------------------------------------

					return true;
				}

				// add it to the hashtable if it's not there
				//
				if ( !this.hashTable.ContainsKey( cellValue ) )
				{
                    // The value should be the corresponding expValue not the cell value because
					// the filter item is added using the hashtable value.
					//
					this.hashTable.Add( cellValue, expValue );
				}

				return true;
			}

			internal class ImageAndDisplayText
			{
				internal Image image;
				internal string displayText;

				internal ImageAndDisplayText( Image image, string displayText )
				{
                    this.image       = image;
					this.displayText = displayText;
				}

				public override String ToString( )
				{
					return this.displayText;
				}
			}
		}

		#endregion // TraverseRowsCallback class

		#region FilterDropDownItemComparer class

		private class FilterDropDownItemComparer : System.Collections.IComparer
		{
			private bool sortByDisplayText;
			private UltraGridColumn column;

			internal FilterDropDownItemComparer( bool sortByDisplayText, UltraGridColumn column )
			{
				this.sortByDisplayText = sortByDisplayText;
				this.column            = column;
			}

			public int Compare(object x, object y)
			{
				System.Collections.DictionaryEntry dictionaryEntry1 = (System.Collections.DictionaryEntry)x;
				System.Collections.DictionaryEntry dictionaryEntry2 = (System.Collections.DictionaryEntry)y;

				int testVal;

				// When sorting by display text, compare the display text first and fall
				// back to the values if they are the same.
				//
				if ( this.sortByDisplayText )
				{
					testVal = RowsCollection.RowsSortComparer.DefaultCompare( dictionaryEntry1.Value, dictionaryEntry2.Value, column );

					if ( 0 != testVal )
						return testVal;
				}

				// Use the specified row compare object if one has been specified
				if (null != this.column.RowFilterComparer)
					testVal = this.column.RowFilterComparer.Compare(dictionaryEntry1.Key, dictionaryEntry2.Key);
				else
				{
                    // A string and a non-string value are compared by converting the
                    // non-string value to a string.
                    //
					object v1 = dictionaryEntry1.Key;
					object v2 = dictionaryEntry2.Key;

					if ( v1 is string ^ v2 is string )
					{
						if ( ! ( v1 is string ) && null != v1 && System.DBNull.Value != v1 )
							v1 = v1.ToString( );

						if ( ! ( v2 is string ) && null != v2 && System.DBNull.Value != v2 )
							v2 = v2.ToString( );
					}

					testVal = RowsCollection.RowsSortComparer.DefaultCompare( v1, v2, column );
				}

				return testVal;
			}
		}
		#endregion // FilterDropDownItemComparer class

		#endregion // Filtering Internal Methods

		#region Header Comparer class

		private class HeaderComparer : System.Collections.IComparer 
		{
			#region IComparer Members
			int IComparer.Compare ( object x, object y )
			{
				HeaderBase header1 = x as HeaderBase;
				HeaderBase header2 = y as HeaderBase;

				if ( null == header1 )
                    throw new System.ArgumentException(SR.GetString("LE_ArgumentException_18"));

				if ( null == header2 )
					throw new System.ArgumentException(SR.GetString("LE_ArgumentException_19"));

				if (header1 == header2)
					return 0;

				int comparisonResult;

				// Compare on precedence before visible position as it will be faster.
				// 
				int precedence1 = GetHeaderOrderPrecedence( header1 );
				int precedence2 = GetHeaderOrderPrecedence( header2 );
				if ( precedence1 != precedence2 )
					return precedence1 - precedence2;
				

				// Then compare the serialized visible position.
				//
				comparisonResult = header1.SerializedVisiblePosition.CompareTo( header2.SerializedVisiblePosition );

				// if the visible positions are equal then compare the column or
				// group index. This is for determinism.
				//
				if ( 0 == comparisonResult && null != header1.Band && null != header2.Band )
				{
					int header1Index = null != header1.Column ? header1.Column.Index : ( null != header1.Group ? header1.Group.Index : -1 );
					int header2Index = null != header2.Column ? header2.Column.Index : ( null != header2.Group ? header2.Group.Index : -1 );
					comparisonResult = header1Index.CompareTo( header2Index );
				}

				return comparisonResult;
			}
			#endregion

			// We need to worry about the visible position only if they have the same fixed settings 
			// and chaptered settings.
			// 
			private static int GetHeaderOrderPrecedence( HeaderBase header )
			{
				// Chapter column's come last.
				//
				if ( null != header.Column && header.Column.IsChaptered )
					return 3;

				if ( ! header.FixedResolved )
					return 1;

				if ( header.FixOnRightResolved )
					return 2;

				return 0;
			}
		}
		#endregion // Header Comparer class

		#region LayoutColumnPositionComparer

		internal class LayoutColumnPositionComparer : IComparer
		{
			private bool yWise = true;

			internal LayoutColumnPositionComparer( bool yWise )
			{
				this.yWise = yWise;
			}

			internal LayoutColumnPositionComparer( )
				: this( true )
			{}

			public int Compare( object o1, object o2 )
			{
				UltraGridColumn column1 = ( UltraGridColumn ) o1;
				UltraGridColumn column2 = ( UltraGridColumn ) o2;
				return UltraGridBand.LayoutColumnPositionComparer.Compare( column1, column2, yWise );
			}

			public static int Compare( UltraGridColumn col1, UltraGridColumn col2, bool yWise )
			{
				// Use the GridBagLayoutManager.LayoutItems collection to figure out the positions
				// when both columns are part of it.
				// 
				if ( col1.Band != null && col1.Band.RowLayoutStyle == RowLayoutStyle.GroupLayout )
				{
					GridBagLayoutManager gbm = col1.Band.gridBagRowLayoutManager;
					if ( null != gbm && -1 != gbm.LayoutItems.IndexOf( col1 ) && -1 != gbm.LayoutItems.IndexOf( col2 ) )
					{
						IGridBagConstraint c1 = gbm.LayoutItems.GetConstraint( col1 ) as IGridBagConstraint;
						IGridBagConstraint c2 = gbm.LayoutItems.GetConstraint( col2 ) as IGridBagConstraint;

						if ( null != c1 && null != c2 )
						{
							int originXDiff = c1.OriginX.CompareTo( c2.OriginX );
							int originYDiff = c1.OriginY.CompareTo( c2.OriginY );

							if ( yWise )
							{
								if ( 0 != originYDiff )
									return originYDiff;

								return originXDiff;
							}
							else
							{
								if ( 0 != originXDiff )
									return originXDiff;

								return originYDiff;
							}
						}
					}
				}

				// Otherwise compare the resolved origins of the row layout column infos.
				//
				if ( yWise )
				{
					int sign = col1.RowLayoutColumnInfo.OriginYResolved.CompareTo( col2.RowLayoutColumnInfo.OriginYResolved );

					if ( 0 != sign )
						return sign;

					sign = col1.RowLayoutColumnInfo.OriginXResolved.CompareTo( col2.RowLayoutColumnInfo.OriginXResolved );

					return sign;
				}
				else
				{
					int sign = col1.RowLayoutColumnInfo.OriginXResolved.CompareTo( col2.RowLayoutColumnInfo.OriginXResolved );

					if ( 0 != sign )
						return sign;

					sign = col1.RowLayoutColumnInfo.OriginYResolved.CompareTo( col2.RowLayoutColumnInfo.OriginYResolved );

					return sign;
				}
			}
		}

		#endregion // LayoutColumnPositionComparer

        #region TabIndexComparer

        private class TabIndexComparer : IComparer<UltraGridColumn>
        {
            private List<UltraGridColumn> defaultOrderColumns;

            internal TabIndexComparer( List<UltraGridColumn> defaultOrderColumns )
            {
                this.defaultOrderColumns = defaultOrderColumns;
            }

            #region IComparer<UltraGridColumn> Members

            public int Compare( UltraGridColumn xxCol, UltraGridColumn yyCol )
            {
                int xxTabIndex = xxCol.TabIndex;
                int yyTabIndex = yyCol.TabIndex;

                if ( xxTabIndex != yyTabIndex )
                {
                    // If both tab indexes are >= 0, then compare tab indicies. Otherwise the 
                    // column with non-negative tab index should come first. -1 means the tab
                    // order should be that of the default order.
                    // 
                    if ( xxTabIndex >= 0 && yyTabIndex >= 0 )
                        return xxTabIndex.CompareTo( yyTabIndex );
                    else if ( xxTabIndex >= 0 )
                        return -1;
                    else if ( yyTabIndex >= 0 )
                        return 1;
                }

                // Finally, if they have the same tab index, look at the default order.
                // 
                xxTabIndex = this.defaultOrderColumns.IndexOf( xxCol );
                yyTabIndex = this.defaultOrderColumns.IndexOf( yyCol );

                if ( xxTabIndex < 0 )
                    xxTabIndex = int.MaxValue;
                if ( yyTabIndex < 0 )
                    yyTabIndex = int.MaxValue;

                return xxTabIndex.CompareTo( yyTabIndex );
            }

            #endregion
        }

        #endregion // TabIndexComparer

        #region ColumnVisiblePositionComparer
		
		/// <summary>
		/// Comparer for sorting columns by visible position. For use with the Array.Sort method to sort
		/// an array of columns by their visible position. If the visible positions of the columns are 
		/// the same then the columns are sorted by the their seralized visible position (<see cref="Infragistics.Win.UltraWinGrid.HeaderBase.DefaultVisiblePosition"/>).
		/// Separate header collections can share the same visible position. For example the row selectors
		/// and the row selector header are always at position 0. In such cases, fall back onto serialized
		/// position (DefaultVisiblePosition) as the secondary key for sorting. This way, if the header 
		/// collection is serialized, the members retain their same visible positions when they are
		/// deserialized.
		/// </summary>
        public class ColumnVisiblePositionComparer : IComparer 
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="ColumnVisiblePositionComparer"/> class.
            /// </summary>
            public ColumnVisiblePositionComparer()
            {
            }

            int IComparer.Compare(object x, object y) 
            {
                if (x == y) 
                    return 0;
                if(x == null) 
                    return -1;
                if(y == null)
                    return 1;

                UltraGridColumn column1 = (UltraGridColumn)x ;
                UltraGridColumn column2 = (UltraGridColumn)y; 

				int visiblePosition1 = column1.Header.VisiblePosition;
				int visiblePosition2 = column2.Header.VisiblePosition;

				if ( visiblePosition1 == visiblePosition2 )
					return column1.Header.DefaultVisiblePosition.CompareTo( column2.Header.DefaultVisiblePosition );

				return visiblePosition1.CompareTo( visiblePosition2 );
            }
        }
        #endregion //ColumnVisiblePositionComparer

        #region GroupVisiblePositionComparer
		/// <summary>
		/// Comparer for sorting groups by visible position. For use with the Array.Sort method to sort
		/// an array of groups by their visible position. If the visible positions of the groups are 
		/// the same then the groups are sorted by their index. This is to make the sort determinisic
		/// because the Array.Sort doesn't sort stable.
		/// </summary>
        public class GroupVisiblePositionComparer : IComparer 
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="GroupVisiblePositionComparer"/> class.
            /// </summary>
            public GroupVisiblePositionComparer()
            {
            }
            
            int IComparer.Compare(object x, object y) 
            {
                if (x == y) 
                    return 0;
                if(x == null) 
                    return -1;
                if(y == null)
                    return 1;

                UltraGridGroup group1 = (UltraGridGroup)x ;
                UltraGridGroup group2 = (UltraGridGroup)y; 

				int visiblePosition1 = group1.Header.VisiblePosition;
				int visiblePosition2 = group2.Header.VisiblePosition;

				if ( visiblePosition1 == visiblePosition2 )
					return group1.Index.CompareTo( group2.Index );

				return visiblePosition1.CompareTo( visiblePosition2 );
            }
        }
        #endregion //GroupVisiblePositionComparer

        #region LayoutGroupPositionComparer

        internal class LayoutGroupPositionComparer : IComparer
        {
            private bool yWise = true;

            internal LayoutGroupPositionComparer( bool yWise )
            {
                this.yWise = yWise;
            }

            internal LayoutGroupPositionComparer( )
                : this( true )
            {}

            public int Compare( object o1, object o2 )
            {
                UltraGridGroup group1 = ( UltraGridGroup ) o1;
                UltraGridGroup group2 = ( UltraGridGroup ) o2;
                return UltraGridBand.LayoutGroupPositionComparer.Compare( group1, group2, yWise );
            }

            public static int Compare( UltraGridGroup group1, UltraGridGroup group2, bool yWise )
            {
                // Use the GridBagLayoutManager.LayoutItems collection to figure out the positions
                // when both group headers are part of it.
                // 
                if ( group1.Band != null && group1.Band.RowLayoutStyle == RowLayoutStyle.GroupLayout )
                {
                    // When the column headers are in a separate layout area, use the header
                    // layout manager.
                    // 
                    GridBagLayoutManager gbm = group1.Band.AreColumnHeadersInSeparateLayoutArea ? (GridBagLayoutManager)group1.Band.HeaderLayoutManager : (GridBagLayoutManager)group1.Band.RowLayoutManager;

                    if ( null != gbm && -1 != gbm.LayoutItems.IndexOf( group1.Header ) && -1 != gbm.LayoutItems.IndexOf( group2.Header ) )
                    {
                        IGridBagConstraint c1 = gbm.LayoutItems.GetConstraint( group1.Header ) as IGridBagConstraint;
                        IGridBagConstraint c2 = gbm.LayoutItems.GetConstraint( group2.Header ) as IGridBagConstraint;

                        if ( null != c1 && null != c2 )
                        {
                            int originXDiff = c1.OriginX.CompareTo( c2.OriginX );
                            int originYDiff = c1.OriginY.CompareTo( c2.OriginY );

                            if ( yWise )
                            {
                                if ( 0 != originYDiff )
                                    return originYDiff;

                                return originXDiff;
                            }
                            else
                            {
                                if ( 0 != originXDiff )
                                    return originXDiff;

                                return originYDiff;
                            }
                        }
                    }
                }

                // Otherwise compare the resolved origins of the row layout group infos.
                //
                if ( yWise )
                {
                    int sign = group1.RowLayoutGroupInfo.OriginYResolved.CompareTo( group2.RowLayoutGroupInfo.OriginYResolved );

                    if ( 0 != sign )
                        return sign;

                    sign = group1.RowLayoutGroupInfo.OriginXResolved.CompareTo( group2.RowLayoutGroupInfo.OriginXResolved );

                    return sign;
                }
                else
                {
                    int sign = group1.RowLayoutGroupInfo.OriginXResolved.CompareTo( group2.RowLayoutGroupInfo.OriginXResolved );

                    if ( 0 != sign )
                        return sign;

                    sign = group1.RowLayoutGroupInfo.OriginYResolved.CompareTo( group2.RowLayoutGroupInfo.OriginYResolved );

                    return sign;
                }
            }
        }

        #endregion // LayoutGroupPositionComparer
	}

    #endregion // UltraGridBand Class

    #region SynchedBandAbove Class

    internal class SynchedBandAbove
    {
        private UltraGridBand band;
        private SynchedBandAbove synchBandAbove;

        public SynchedBandAbove( UltraGridBand band, SynchedBandAbove synchedBandAbove )
        {
            this.band = band;
            this.synchBandAbove = synchedBandAbove;
        }

        public UltraGridBand Band
        {
            get
            {
                return this.band;
            }
        }

        public SynchedBandAbove synchedBandAbove
        {
            get
            {
                return this.synchBandAbove;
            }
        }
    }

    #endregion // SynchedBandAbove Class

    #region RowLayoutColumnInfoWidthHelper Struct

    internal struct RowLayoutColumnInfoWidthHelper
    {
        public bool setPreferredCellSize;
        public RowLayoutColumnInfo rowLayoutColumnInfo;
        public int newWidth;

        internal RowLayoutColumnInfoWidthHelper( bool setPreferredCellSize, RowLayoutColumnInfo rowLayoutColumnInfo, int newWidth )
        {
            this.setPreferredCellSize = setPreferredCellSize;
            this.rowLayoutColumnInfo = rowLayoutColumnInfo;
            this.newWidth = newWidth;
        }

        internal void ApplyNewWidth( )
        {
            if ( this.setPreferredCellSize )
            {
                this.rowLayoutColumnInfo.PreferredCellSize = new Size( this.newWidth, this.rowLayoutColumnInfo.PreferredCellSize.Height );
                return;
            }

            this.rowLayoutColumnInfo.PreferredLabelSize = new Size( this.newWidth, this.rowLayoutColumnInfo.PreferredLabelSize.Height );
        }
    }

    #endregion // RowLayoutColumnInfoWidthHelper Struct
}
