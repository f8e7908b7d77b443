using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using Infragistics.Shared;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Helper class that builds reference objects.
	/// </summary>
    /// <remarks><p class="body">
    /// This class helps build UltraCalc reference objects exposed by the UltraWinGrid.
    /// </p></remarks>
	internal class RefUtils
	{
        internal const string SUMMARY_REFERENCE_POSTFIX = "()";
        internal const string RANGE_REFERENCE_SEPARATOR = ":";

        private RefUtils()
        {
        }

        /// <summary>
        /// Gets the displayable formula calc value.
        /// </summary>
        /// <param name="formulaTargetRef">formula target.</param>
        /// <param name="isError">true if an error condition occured, false otherwise.</param>
        /// <param name="formatProvider">format provider.</param>
        /// <returns>string value; or when an error has occured, the returned values is localized status or error text.</returns>
        internal static object GetFormulaCalcValue(FormulaTargetRefBase formulaTargetRef, out bool isError, IFormatProvider formatProvider)
        {
            string errInfoTxt;

            return GetFormulaCalcValue(formulaTargetRef, out isError, out errInfoTxt, formatProvider);
        }

        /// <summary>
        /// Gets the calc value.
        /// </summary>
        /// <param name="formulaTargetRef">formula target.</param>
        /// <param name="isError">true if an error condition occured, false otherwise.</param>
        /// <param name="errorInfoText">extended information about the error (can be null for certain calc errors).</param>
        /// <param name="formatProvider">format provider.</param>
        /// <returns>string value; or when an error has occured, the returned values is localized status or error text.</returns>
        internal static object GetFormulaCalcValue(FormulaTargetRefBase formulaTargetRef, out bool isError,
            out string errorInfoText, IFormatProvider formatProvider)
        {
			isError = false;
			errorInfoText = null;

            if (formulaTargetRef.Grid.DesignMode && formulaTargetRef.HasFormula)
                return formulaTargetRef.Formula.FormulaString;

            UltraCalcValue formulaEvalResult = formulaTargetRef.FormulaEvaluationResult;

			if ( formulaTargetRef.HasFormulaSyntaxError )
			{
				isError = true;

				// get the localized singular error string and use that as the summary message
				errorInfoText = formulaTargetRef.FormulaSyntaxError;

				return Infragistics.Win.Utilities.GetLocalizedString( "UltraCalc_ErrorCode_Syntax" );
			}

            if (formulaTargetRef.IsValueDirty || formulaEvalResult == null)
            {
                bool showCalcingText = false;

                CellReference cellRef = formulaTargetRef as CellReference;
                if (cellRef != null)
                {
                    showCalcingText = cellRef.Cell.Column.ShowCalculatingTextResolved;
                }
                else
                {
                    SummaryValueReference summaryRef = formulaTargetRef as SummaryValueReference;
                    if (summaryRef != null)
                        showCalcingText = summaryRef.SummaryValue.SummarySettings.ShowCalculatingTextResolved;
                }
                if (showCalcingText)
                {
                    isError = true;
                    errorInfoText = Infragistics.Win.Utilities.GetLocalizedString("UltraCalc_Status_Calculating");
                    return Infragistics.Win.Utilities.GetLocalizedString("UltraCalc_StatusCode_Calculating");
                }
                else if (formulaEvalResult == null)
                {
                    return DBNull.Value;
                }
            }

            // Pass the format provider through
            //
            object retVal = GetValueFormCalcValue(formulaEvalResult, formatProvider, out isError, formulaTargetRef);

            if (isError)
            {
                Debug.Assert(retVal is string, "Expecting string for error!");
                errorInfoText = formulaTargetRef.formulaCalculationErrorDisplayText;
            }

            return retVal;
        }

        /// <summary>
        /// <see cref="RefUtils.UltraCalcCulture"/>
        /// </summary>
        internal static CultureInfo UltraCalcCulture
        {
            get { return CultureInfo.InvariantCulture; }
        }

        internal static IUltraCalcReference GetUnderlyingReference(IUltraCalcReference reference)
        {
            RefUnAnchored refUnAnchored = reference as RefUnAnchored;

            if (refUnAnchored == null)
                return reference;

            return refUnAnchored.WrappedReference;
        }

        internal static object GetValueFormCalcValue(UltraCalcValue ultraCalcValue, System.IFormatProvider formatProvider, out bool isErrorValue, FormulaTargetRefBase formulaTargetRef)
        {
            isErrorValue = false;

            if (ultraCalcValue.IsError)
            {
                isErrorValue = true;
                return ultraCalcValue.ToString(formatProvider);
            }

            IFormulaValueConverter calcConverter = formulaTargetRef.ContainingFormulaRef.FormulaHolder.FormulaValueConverter;
            if (calcConverter != null)
                return calcConverter.ConvertFromUltraCalcValue(ultraCalcValue, formulaTargetRef.Context);

            if (ultraCalcValue.IsNull)
                return DBNull.Value;

            while (ultraCalcValue.IsReference)
            {
                // ToReference gets the reference and initializes the corresponding value at once.
                IUltraCalcReference reference = ultraCalcValue.ToReference();
                if (reference == null)
                    return ultraCalcValue.ToString(formatProvider);

                ultraCalcValue = reference.Value;
            }

            object val = ultraCalcValue.Value;

            if ( val != null && Infragistics.Win.DataBindingUtils.IsKnownType( val.GetType( ) ) )
                return val;

            return ultraCalcValue.ToString( formatProvider );
        }

        internal static UltraCalcValue GetCalcValue(object val, FormulaTargetRefBase formulaTargetRef)
        {
            IFormulaValueConverter calcConverter = formulaTargetRef.ContainingFormulaRef.FormulaHolder.FormulaValueConverter;
            if (calcConverter != null)
                return calcConverter.ConvertToUltraCalcValue(val, formulaTargetRef.Context);

            return new UltraCalcValue(val);
        }


        #region Child Band

        static private UltraGridChildBand GetChildBand(UltraGridRow row, string name)
        {
            if (row.ChildBands != null)
            {
                foreach (UltraGridChildBand childBand in row.ChildBands)
                {
                    if (childBand.Band.NormalizedCalcReferenceName == name)
                        return childBand;
                }
            }

            return null;
        }

        static internal IUltraCalcReference GetChildBandRowsReference(UltraGridRow row, string name)
        {
            UltraGridChildBand childBand = GetChildBand(row, name);

            if (childBand == null)
            {
                return new UltraCalcReferenceError(name,
                    SR.GetString("LER_Calc_ChildBandNotFound", name));
            }

            return GetRowsReference(childBand.Rows);
        }

        static internal IUltraCalcReference FindChildBandRowReference(UltraGridRow row, string name, string index)
        {
            UltraGridChildBand childBand = GetChildBand(row, name);

            if (childBand == null)
            {
                return new UltraCalcReferenceError(name,
                    SR.GetString("LER_Calc_ChildBandNotFound", name));
            }

            return FindRowReference(childBand.Rows, childBand.Band, index, name);
        }

        static internal IUltraCalcReference GetChildBandRowReference(UltraGridRow row, string name, int index)
        {
            UltraGridChildBand childBand = GetChildBand(row, name);

            if (childBand == null)
            {
                return new UltraCalcReferenceError(name,
                    SR.GetString("LER_Calc_ChildBandNotFound", name));
            }

            return GetRowReference(childBand.Rows, index, name);
        }
        #endregion Child Band

        #region Band

        static internal BandReference GetBandReference(UltraGridBand band)
        {
            return band.CalcReference;
        }
        #endregion Band

        #region Summary

        /// <summary>
        /// Get a calculatable summary reference
        /// </summary>
        /// <param name="rows">Base rows collection used to find summary</param>
        /// <param name="summarySettings">The summary settings used to create the reference</param>
        /// <returns></returns>
        static internal IUltraCalcReference GetSummaryValueReference(RowsCollection rows, SummarySettings summarySettings)
        {
            return GetSummaryValueReference(rows, summarySettings, null);
        }

        static private IUltraCalcReference GetSummaryValueReference(RowsCollection rows, SummarySettings summarySettings, string name)
        {
            SummaryValue summaryValue = rows.SummaryValues.GetSummaryValueFor(summarySettings);

            if (summaryValue == null)
            {
                return new UltraCalcReferenceError(name,
                    SR.GetString("LER_Calc_SummaryNotFound", summarySettings.Key));
            }

            return GetSummaryValueReference(summaryValue);
        }

        /// <summary>
        /// Get a calculatable summary reference
        /// </summary>
        /// <param name="rows">Base rows collection used to find summary</param>
        /// <param name="name">The name of the summary</param>
        /// <returns></returns>
        static internal IUltraCalcReference GetSummaryValueReference(RowsCollection rows, string name)
        {
            SummarySettings summarySettings = GetSummarySettings(rows.Band, name);
            if (summarySettings == null)
            {
                return new UltraCalcReferenceError(name,
                    SR.GetString("LER_Calc_SummaryNotFound", rows.Band.CalcReferenceName, name));
            }

            return GetSummaryValueReference(rows, summarySettings, name);
        }
        #endregion Summary

        #region Group-By Rows

        static internal UltraGridColumn GetNextGroupByColumn( UltraGridColumn groupByColumn )
        {
            int index = groupByColumn.Band.SortedColumns.IndexOf(groupByColumn);

            if (!(-1 == index || (1 + index) >= groupByColumn.Band.SortedColumns.Count))
            {
                UltraGridColumn tmpGroupByColumn = groupByColumn.Band.SortedColumns[1 + index];
                if (tmpGroupByColumn.IsGroupByColumn)
                    return tmpGroupByColumn;
            }

            return null;
        }

        static private UltraGridColumn GetNextGroupByColumn(UltraGridBand band, UltraGridColumn groupByColumn)
        {
            UltraGridColumn column = null;
            if (band.HasGroupBySortColumns)
            {
                if (groupByColumn == null)
                    return band.SortedColumns[0];

                column = GetNextGroupByColumn(groupByColumn);
            }

            return column;
        }

        /// <summary>
        /// Takes the reference_tuples object and modifies it to include 
        /// all of the required range items to get to nested group-by droprows
        /// </summary>
        static internal List<RefTuple> InsertGroupByColumnTuples(UltraGridLayout layout, RefParser rp)
        {
            // skipBand used in DoRangeReferenceHelper to avoid redundant calculations.
            return InsertGroupByColumnTuples(layout, rp, null);
        }

        static internal List<RefTuple> InsertGroupByColumnTuples(UltraGridLayout layout, RefParser rp, UltraGridBand skipBand)
        {
            // reference_tuples collection define a reference address. UltraCalc can use the
            // address to reference objects. Transforms
            // reference_tuple b[1].DRopRow(3).Drops("Region").DropRow(5).Drops("Name")
            // into 
            // b[1].GroupByRow Address("R").DropRow(3).Drop Address "R") .GroupByRow 
            // "Region").DropRow(5).Drops("Name"

            // reference_tuple will come in as collection of reference_tuple items with
            // the .Scope and .Name property for each item. This function transforms the
            // collection to the form above. The scope (dot) property are all converted to the 
            // column object to be used with UltraCalc.

            List<RefTuple> output_reference_tuples = new List<RefTuple>();

            try
            {
                if (rp.TupleCount < 2)
                    return output_reference_tuples;

                // user friendly reference address begins with b[]
                // ultracalc reference address must begin with b.
                // we know .Scope is Table for the first item, so just convert it
                output_reference_tuples.Add(rp[1]);

                int stopIndex = 0;  // This index will be where we stop looking for group by columns
                                    // It is reset whenever we find a chaptered column

                bool startFromFirstFound = false;   // Once we find a 'sort by' column, we revert to simply
                                                    // adding all columns.

                UltraGridBand band = GetBand( layout, null, rp[ 1 ].Name );

                UltraGridColumn curReferencedGroupByColumn = null;
                for (int i = 2; i < rp.TupleCount; i++)
                {
                    RefTuple tuple = rp[i];
                    bool lastTuple = i + 1 == rp.TupleCount;

                    UltraGridColumn column
                        = RefUtils.GetColumn(band, tuple.Name, false);

                    if (column != null && column.IsGroupByColumn && !lastTuple)
                    {
                        curReferencedGroupByColumn = column;
                    }
                    else
                    {
                        if (!startFromFirstFound && band != skipBand)
                        {
                            curReferencedGroupByColumn = GetNextGroupByColumn(band, curReferencedGroupByColumn);
						    while(null != curReferencedGroupByColumn)
                            {
                                output_reference_tuples.Add(
                                    new RefTuple(curReferencedGroupByColumn.FormulaHolder.NormalizedCalcReferenceName));
                                curReferencedGroupByColumn = GetNextGroupByColumn(band, curReferencedGroupByColumn);
                            }

                            // If we add a band reference while adding group by columns then we need
                            // to manipulate the collection.
                            //
                            if (band.HasGroupBySortColumns
                                && band.NormalizedCalcReferenceName != tuple.Name
                                )
                            {
                                RefTuple band_tuple = output_reference_tuples[stopIndex];
                                output_reference_tuples.Add(band_tuple);
                                output_reference_tuples[stopIndex] = new RefTuple(band.NormalizedCalcReferenceName);
                            }
                        }

                        // Toggle switch in order to startFromFirstFound group-by columns becomes startFromFirstFound by
                        // switch reference_tuple manip.
                        startFromFirstFound = true;
                        curReferencedGroupByColumn = null;

                        // We have a chaptered band now, and if we find any column later
                        // it will be a column from a parent-child band
                        if (column != null && column.IsChaptered)
                        {
                            band = GetBand(layout, band, tuple.Name);

                            startFromFirstFound = false;
                            stopIndex = output_reference_tuples.Count;
                        }

                    }

                    output_reference_tuples.Add(tuple);
                }
            }
            catch (Exception)
            {
                output_reference_tuples = null;
            }

            return output_reference_tuples;
        }

        #endregion Group-By Rows

        #region Summary

        static internal IUltraCalcReference GetSummaryValueReference(SummaryValue summaryValue)
        {
            return summaryValue.CalcReference;
        }
        #endregion Summary

        static internal SummarySettingsReference GetSummarySettingsReference(SummarySettings summarySettings)
        {
            return summarySettings.CalcReference;
        }

        static internal SummarySettings GetSummarySettings(UltraGridBand band, string name)
        {
            foreach ( SummarySettings summary in band.Summaries )
            {
                if ( name == summary.FormulaHolder.NormalizedCalcReferenceName )
                    return summary;
            }

            return null;
        }

        static internal IUltraCalcReference GetSummarySettingsReference(UltraGridBand band, string name)
        {
            SummarySettings summarySettings = GetSummarySettings(band, name);
            if (summarySettings == null)
            {
                return new UltraCalcReferenceError(name,
                    SR.GetString("LER_Calc_SummaryNotFound", band.CalcReferenceName, name));
            }

            return summarySettings.CalcReference;
        }

        #region Group By Rows

        static internal bool DoesRowMatchCriteria(UltraGridRow row, RefParser.NameValuePair[] nameValuePairs)
        {
            foreach (RefParser.NameValuePair nameValuePair in nameValuePairs)
            {
                UltraGridColumn column = GetColumn(row.Band, nameValuePair.Name, true);

                if (!EqualValue(row, column, nameValuePair.Value))
                    return false;
            }

            return true;
        }

        internal static UltraGridGroupByRow FindGroupByRow(RowsCollection rows, string index)
        {
            if (!rows.IsGroupByRows)
                throw new UltraCalcException("Specified rows collection does not contain group-by rows.");

            foreach (UltraGridGroupByRow row in rows)
            {
                if (EqualValue(row, rows.GroupByColumn, index))
                    return row;
            }

            return null;
        }

        /// <summary>
        /// Finds the row in the rows collection based on the specified criteria
        /// </summary>
        /// <param name="band">If an expression needs to be evaluated based on a column, the band can be specified to evaluate the columns</param>
        /// <param name="rows">Collection of rows representing the child collection so that the expression can be evaluated</param>
        /// <param name="index">A filter criteria based on which the row needs to be found. This is of the form Column=value; field2=value2;...</param>
        /// <param name="exception">An exception raised while trying to find a row based on the criteria. The exception is not populated if the specified criteria denotes more than one row</param>
        /// <returns>A UltraGridRow corresposing to the filter criteria, if there is no match based on the filter criteria it would return null. If there are more than one row that matches the criteria, the first row is returned. The exception object is populated in the later so indicate that there are rows that match the criteria</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        static internal UltraGridRow FindRow(RowsCollection rows, UltraGridBand band, string index, out string exception)
        {
            exception = null;
            UltraGridRow foundRow = null;

            if (band != rows.Band && !band.IsDescendantOfBand(rows.Band))
                exception = string.Format("{0} is not a descendant band of the {1} band.", band, rows.Band);

            if (exception == null)
            {
                RefParser.NameValuePair[] criteria = RefParser.ParseNameValuePairs(index, out exception);
                if (exception == null)
                {
                    foreach (UltraGridRow row in rows.GetRowEnumerator(GridRowType.DataRow, band, band))
                    {
                        if (DoesRowMatchCriteria(row, criteria))
                        {
                            foundRow = row;
                            break;
                        }
                    }

                    if (foundRow == null)
                        exception = SR.GetString("LER_Calc_IndexedRowNotFound", index);
                }
            }

            return foundRow;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        static internal IUltraCalcReference FindRowReference(RowsCollection rows, UltraGridBand band, string index, string name)
        {
            string exception = null;

            UltraGridRow foundRow = FindRow(rows, band, index, out exception);

            if (foundRow == null)
                return new UltraCalcReferenceError(name, exception);

            return GetRowReference(foundRow);

        }

        internal static UltraGridRow GetParentRow(UltraGridRow row)
        {
            return row.ParentRow;     
        }

        static internal IUltraCalcReference GetRowRelativeReference(UltraGridRow row, int offset, string name)
        {
            int index = GetRowCalcIndex(row);

            if ( index >= 0 )
                index += offset;

            return GetRowReference(row.ParentCollection, index, name);
        }

        /// <summary>
        /// <see cref="RowsCollection.GetRow(int)"/>
        /// </summary>
        static internal UltraGridRow GetRow(RowsCollection rows, int calcIndex)
        {
            return (GetRow(rows, calcIndex, rows.Band.FormulaRowIndexSourceResolved));
        }

        /// <summary>
        /// <see cref="RowsCollection.GetRow(int)"/>
        /// </summary>
        static internal UltraGridRow GetRow(RowsCollection rows, int calcIndex, FormulaRowIndexSource rowIndexType)
        {

            if (FormulaRowIndexSource.ListIndex == rowIndexType && false == rows.IsGroupByRows)
            {
                return rows.TopLevelRowsCollection.GetRowWithListIndexHelper(calcIndex, false);
            }
            else if (FormulaRowIndexSource.VisibleIndex == rowIndexType)
            {
                return rows.SparseArray.GetItemAtVisibleIndex(calcIndex);
            }

            if (calcIndex < 0 || calcIndex >= rows.Count)
                return null;

            return rows[calcIndex];
        }

        // RowsCollection
        static internal int GetRowCalcIndex(UltraGridRow row)
        {
            return GetRowCalcIndex(row, row.Band.FormulaRowIndexSourceResolved);
        }

        static internal int GetRowCalcIndex(UltraGridRow row, FormulaRowIndexSource rowIndexType)
        {
            if ( FormulaRowIndexSource.ListIndex == rowIndexType && false == row.IsGroupByRow )
            {
                return row.ListIndex;
            }
            else if (FormulaRowIndexSource.VisibleIndex == rowIndexType)
            {
                return row.ParentCollection.SparseArray.VisibleIndexOf(row);
            }
            
            return row.Index;
        }

        static internal int GetMaxCalcIndex(RowsCollection rows)
        {
            return GetMaxCalcIndex(rows, rows.Band.FormulaRowIndexSourceResolved);
        }

        static internal int GetMaxCalcIndex(RowsCollection rows, FormulaRowIndexSource rowIndexType)
        {
            if (FormulaRowIndexSource.ListIndex == rowIndexType && false == rows.IsGroupByRows)
            {
                return rows.TopLevelRowsCollection.ActualRowsCount - 1;
            }
            else if (FormulaRowIndexSource.VisibleIndex == rowIndexType)
            {
                return rows.SparseArray.VisibleCount - 1;
            }

            return rows.Count - 1;
        }

        static internal IUltraCalcReference GetRowReference(RowsCollection rows, int index, string name)
        {
            UltraGridRow row = GetRow(rows, index);
            if (row == null)
            {
                return new UltraCalcReferenceError(name,
                    SR.GetString("LER_Calc_RowNotFound", index));
            }

            return GetRowReference(row);
        }
        #endregion Group By Rows

        #region Row
        static internal RowReferenceBase GetRowReference(UltraGridRow row)
        {
            return row.CalcReference;
        }
        #endregion Row

        #region Rows
        static internal RowsCollectionReference GetRowsReference(RowsCollection rows)
        {
            return rows.CalcReference;
        }
        #endregion Rows

        #region Layout, Bands and Columns

        static internal void ThrowRootBandNameExpectedException(UltraGridLayout layout, string name)
        {
            throw new UltraCalcException(
                SR.GetString("LER_Calc_RootBandNameExpected", layout.CalcReference.ElementName, name));
        }

        /// <summary>
        /// Gets the band with the specified name and ensures that its parent band is the specified band.
        /// </summary>
        /// <param name="layout"></param>
        /// <param name="name"></param>
        /// <param name="ensureParentBand"></param>
        /// <returns></returns>
        static internal UltraGridBand GetBand(UltraGridLayout layout, UltraGridBand ensureParentBand, string name)
        {
            bool raiseException = true;

            UltraGridBand band = GetBand(layout, name, ensureParentBand, raiseException);
            if (ensureParentBand != band.ParentBand)
            {
                if ( null == ensureParentBand )
                    ThrowRootBandNameExpectedException( layout, name );
                else 
                    throw new UltraCalcException( string.Format( "{0} is not a child band of {1}", ensureParentBand.CalcReferenceName, name ) );
            }

            return band;
        }


        /// <summary>
        /// This is a private api used byt formula manager code.
        /// </summary>
        /// <param name="layout"></param>
        /// <param name="preferredParentBand"> If more than one band has the specified name, the band whose ParentBand is this band is preferred. </param>
        /// <param name="raiseException"> Whether to raise an exception if the band with specified name isn't found.</param>
        /// <param name="name"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        static internal UltraGridBand GetBand(UltraGridLayout layout, string name, UltraGridBand preferredParentBand, bool raiseException)
        {
            UltraGridBand band = null;

            foreach (UltraGridBand bnd in layout.SortedBands)
            {
                if (bnd.NormalizedCalcReferenceName == name)
                {
                    band = bnd;

                    if (null == preferredParentBand || preferredParentBand == bnd.ParentBand)
                        break;
                }
            }

            if (band == null && raiseException)
            {
                throw new UltraCalcException(SR.GetString("LER_Calc_BandNameExpected", name));
            }

            return band;
        }

        static internal IUltraCalcReference GetBandReference(UltraGridLayout layout, UltraGridBand ensureParentBand, string name)
        {
            UltraGridBand band = GetBand(layout, name, ensureParentBand, false);
            if (band == null)
            {
                return new UltraCalcReferenceError(name,
                    SR.GetString("LER_Calc_BandNameExpected", name));
            }

            if (ensureParentBand != band.ParentBand)
            {
                if ( ensureParentBand == null )
                {
                    return new UltraCalcReferenceError( name,
                        SR.GetString( "LER_Calc_RootBandNameExpected", 
                        layout.CalcReference.ElementName, name ) );
                }
                else
                {
                    return new UltraCalcReferenceError( name,
                        string.Format( "{0} is not a child band of {1}", 
                        ensureParentBand.CalcReferenceName, name ) );
                }
            }

            return band.CalcReference;
        }

        static internal IUltraCalcReference GetBandReference(UltraGridLayout layout, string name)
        {
            foreach (UltraGridBand band in layout.SortedBands)
            {
                if (band.NormalizedCalcReferenceName == name)
                    return GetBandReference(band);
            }

            return new UltraCalcReferenceError(name,
                        SR.GetString("LER_Calc_BandNameExpected", name));
        }

        static internal IUltraCalcReference GetBandRowsReference(UltraGridLayout layout, string name, RowsCollection rows)
        {
            IUltraCalcReference bandReference = RefUtils.GetBandReference(layout, name);
            if (!(bandReference is BandReference))
                return bandReference;
            return GetRowsReference(rows);
        }

        static internal ColumnReference GetColumnReference(UltraGridColumn column)
        {
            return column.CalcReference;
        }

        /// <summary>
        /// Gets the column of the band with the specified normalized calc reference name.
        /// </summary>
        /// <param name="band"></param>
        /// <param name="name"></param>
        /// <param name="raiseException"></param>
        /// <returns></returns>
        static internal UltraGridColumn GetColumn(UltraGridBand band, string name, bool raiseException)
        {
            UltraGridColumn column = band.CalcReference.GetColumnFromNormalizedCalcReferenceName(name);
            if (column != null)
            {
                return column;
            }

            if (raiseException)
            {
                throw new UltraCalcException(
                    SR.GetString("LER_Calc_ColumnNotFound", band.CalcReferenceName, name));
            }

            return null;
        }

        static internal IUltraCalcReference GetNestedColumnReference(RowsCollection rows, UltraGridColumn column)
        {
            return new NestedColumnReference(rows, column);
		}

        static internal IUltraCalcReference GetNestedColumnReference(RowsCollection rows, string name)
        {
            UltraGridColumn column = RefUtils.GetColumn(rows.Band, name, false);
            if (column == null)
            {
                return CreateMissingColumnReference(rows.Band, name);
            }

            return GetNestedColumnReference(rows, column);
        }

        static internal UltraCalcReferenceError CreateMissingColumnReference(UltraGridBand band, string name)
        {
			return new UltraCalcReferenceError(name,
				SR.GetString( "LER_Calc_ColumnNotFound",
							  band.CalcReferenceName,
							  name ) );
		}

        static internal NestedBandReference GetNestedBandReference(RowsCollection rows, UltraGridBand band)
        {
            return new NestedBandReference(rows, band);
        }

        static internal IUltraCalcReference GetNestedBandReference(RowsCollection rows, string name)
        {
            IUltraCalcReference bandReference = RefUtils.GetBandReference(rows.Layout, name);
            BandReference bandRef = bandReference as BandReference;
            if (bandRef == null)
            {
                return bandReference;
            }

            return GetNestedBandReference(rows, bandRef.Band);
        }

        static internal NestedSummarySettingsReference GetNestedSummarySettingsReference(RowsCollection rows, SummarySettingsReference summaryReference)
        {
            return new NestedSummarySettingsReference(rows, summaryReference);
        }

        static internal CellReference GetCellReference(UltraGridCell cell)
        {
            return cell.CalcReference;
        }

        static internal IUltraCalcReference GetCellReference(UltraGridRow row, UltraGridColumn column)
        {
            if (row.BandInternal != column.Band)
            {
                return new UltraCalcReferenceError(column.CalcReference.ElementName,
                    string.Format("Invalid column {0}. Row band does not match with the column band.", column.Key));
            }

            if (row.IsGroupByRow)
            {
                return new UltraCalcReferenceError(row.CalcReference.ElementName,
                    string.Format("Attempted to get a cell referenced from a GroupByRow; invalid.", column.Key));
            }

            return RefUtils.GetCellReference(row.Cells[column]);
        }


        #endregion Layout, Bands and Columns

        #region Miscellaneous functions

        /// <summary>
        /// Returns true if the value of the row for the specified column matches the test value.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="testVal"></param>
        /// <returns></returns>
        static internal bool EqualValue(UltraGridRow row, UltraGridColumn column, string testVal)
        {
            // Identify if the row is a group-by row or not
            //
            UltraGridGroupByRow groupByRow = row as UltraGridGroupByRow;
            if (groupByRow != null && column == groupByRow.Column)
            {
                object val = groupByRow.Value;

                return val == testVal
                    ? true
                    : (val != null && testVal != null && (val.Equals(testVal)
                        || 0 == string.Compare(Convert.ToString(val, UltraCalcCulture), testVal, true)))
                    ? true
                    : false;
            }

            // Compare the displayed text of the cell, ignoring case.
            //
            string cellVal = column.GetCellText(row);
            return 0 == string.Compare( cellVal, testVal, true );
        }
        #endregion //Miscellaneous functions

        #region CalcManager functions.

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        internal static bool AddFormulaHelper(IUltraCalcManager calcManager, IUltraCalcFormula formula)
        {
            // Check for the syntax error before adding 
            // to the manager.
            //
            if (!formula.HasSyntaxError)
            {
                calcManager.AddFormula(formula);
                return true;
            }

            return false;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        internal static void RemoveFormulaHelper(IUltraCalcManager calcManager, IUltraCalcFormula formula)
        {
            if (!formula.HasSyntaxError)
            {
                calcManager.RemoveFormula(formula);
            }
        }

        #endregion Ultra Calc framework stuff

	}
}
