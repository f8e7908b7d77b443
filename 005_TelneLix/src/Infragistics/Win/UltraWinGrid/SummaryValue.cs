using System;
using System.ComponentModel;
using System.Collections.Generic;


using System.Data;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Summarized value which shows the summarized values of the rows in UltraGridSummaryRow 
    /// </summary>
    /// <remarks>
    /// <seealso cref="RowsCollection.SummaryValues"/>
    /// </remarks>
    public class SummaryValue : Infragistics.Shared.SubObjectBase
    {
        #region Member Variables

        private SummaryValuesCollection parentCollection;
        private Infragistics.Win.Appearance appearance;
        private SummarySettings summarySettings;
        private int verifiedSummaryCalculationsVersion = -1;
        private int verifiedDataChangedVersion = -1;
		private object calculatedSummaryValue;
        private bool inCalculateSummary;

		private SummaryValueReference calcReference;

        private Infragistics.Win.AppearanceBase groupBySummaryValueAppearance;
		
		private string toolTipText;

        #endregion // Member Variables

        #region Constructor

        internal SummaryValue( SummaryValuesCollection parentCollection, SummarySettings summarySettings)
        {
            if ( parentCollection == null )
                throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_43"), SR.GetString("LE_ArgumentNullException_358") );

            if ( summarySettings == null )
                throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_359"), SR.GetString("LE_ArgumentNullException_360") );

            this.parentCollection = parentCollection;
            this.summarySettings  = summarySettings;
        }

        #endregion // Constructor

        #region Public Properties

        #region Appearance

        /// <summary>
        /// Returns or sets the appearance object used to customize the properties for summary value.
        /// </summary>
        /// <remarks>
		/// <para class="body">For a description of what settings the Appearance object can contain, please see the Remarks section of the Appearance.</para>
        /// </remarks>
        public Infragistics.Win.Appearance Appearance
        {
            get
            {
                if (null == this.appearance)
                {
                    this.appearance = new Infragistics.Win.Appearance();
                    this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.appearance;
            }

            set
            {
                if (this.appearance != value)
                {
                    if (null != this.appearance)
                    {
                        this.appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    }

                    this.appearance = value;

                    if (null != this.appearance)
                    {
                        this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.NotifyPropChange(PropertyIds.Appearance);
                }
            }
        }

		/// <summary>
		/// Indicates whether the SummaryValue has an appearance.
		/// </summary>
		/// <value>True if the SummaryValue has an appearance.</value>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="ResetAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get { return !(null == this.appearance); }
		}

        #endregion // Appearance

        #region GroupBySummaryValueAppearance
        /// <summary>
        /// Returns or sets the appearance object used to override display settings for the GroupBy summary value.
        /// </summary>
        /// <remarks>Description indicates the settings the Appearance object can contain when set.</remarks>
        public Infragistics.Win.AppearanceBase GroupBySummaryValueAppearance
        {
            get
            {
                if (null == this.groupBySummaryValueAppearance)
                {
                    this.groupBySummaryValueAppearance = new Infragistics.Win.Appearance();
                    this.groupBySummaryValueAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.groupBySummaryValueAppearance;
            }

            set
            {
                if (this.groupBySummaryValueAppearance != value)
                {
                    if (null != this.groupBySummaryValueAppearance)
                    {
                        this.groupBySummaryValueAppearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    }

                    this.groupBySummaryValueAppearance = value;

                    if (null != this.groupBySummaryValueAppearance)
                    {
                        this.groupBySummaryValueAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.NotifyPropChange(PropertyIds.GroupBySummaryValueAppearance);
                }
            }
        }

        /// <summary>
        /// Indicates whether the groupby summary value has an appearance.
        /// </summary>
        /// <seealso cref="GroupBySummaryValueAppearance"/>
        /// <seealso cref="ResetGroupBySummaryValueAppearance"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasGroupBySummaryValueAppearance
        {
            get { return !(null == this.groupBySummaryValueAppearance); }
        }
        #endregion // GroupBySummaryValueAppearance

        /// <summary>
        /// Returns the rows collection that was summarized to obtain the SummaryValue object.
        /// </summary>
        public RowsCollection ParentRows
        {
            get 
            { 
                return this.ParentCollection.Rows; 
            }
        }

        /// <summary>
        /// Returns settings like the formula to summarize etc used to summarize contents of the rows collection to get the SummaryValue object.
        /// </summary>
        /// <remarks>
        /// <seealso cref="SummarySettings"/>
        /// </remarks>
        public SummarySettings SummarySettings
        {
            get 
            { 
                return this.summarySettings; 
            }
        }

		/// <summary>
		/// Returns the calculated summarized value. This value may change to reflect changes in data.
		/// </summary>
		public object Value
		{
			get
			{ 
                // Return the correct value if summary formula was specified
                //
				if (this.SummarySettings.HasActiveFormula)
				{
					bool isFormulaError;
					return RefUtils.GetFormulaCalcValue(this.CalcReference, out isFormulaError, this.FormatProviderResolved);
				}
				else
				{
					this.CalculateSummaryValue();

					return this.calculatedSummaryValue;
				}

			}
		}

		/// <summary>
		/// Applies the Format to the Value.
		/// </summary>
		public string SummaryText
		{
			get
			{
				// Show formula error if failed to calc the value
				//
				if ( this.SummarySettings.HasActiveFormula )
                {
					bool isFormulaError;
                    object formummaryVal = RefUtils.GetFormulaCalcValue(this.CalcReference, out isFormulaError, this.FormatProviderResolved);

					if ( isFormulaError )
						return formummaryVal.ToString();
                }

				object summaryValue = this.Value;

				if (null == summaryValue || summaryValue is DBNull)
				{
					if (null != this.SummarySettings.SourceColumn)
						summaryValue = this.SummarySettings.SourceColumn.NullTextResolved;
				}

				System.IFormatProvider provider = this.FormatProviderResolved;
				string format = this.FormatResolved;

				if ( format == null || format.Length == 0)
				{
					IFormattable formattable = summaryValue as IFormattable;
					if (formattable != null)
						return formattable.ToString(null, provider);
					else
						return null != summaryValue ? summaryValue.ToString() : string.Empty;
				}
				else
				{
					try
					{
						return	string.Format( provider, format, summaryValue );
					}
					catch ( Exception e )
					{
						return SR.GetString( "SummaryValueInvalidDisplayFormat", format, e.Message );
					}
				}
			}
		}

        /// <summary>
        /// Returns the key associated with this summary from its summary settings.
        /// </summary>
        /// <remarks>
        /// <seealso cref="SummarySettings.Key"/>
        /// </remarks>
        public string Key
        {
            get
            {
                if (null == this.SummarySettings)
                    return "";

                return this.SummarySettings.Key;
            }
        }

		/// <summary>
		/// Returns or sets the tool tip to be displayed when the cursor is over this summary value in a summary row.
		/// </summary>
		public string ToolTipText
		{
			get
			{
				return this.toolTipText;
			}

			set
			{
				if (this.toolTipText != value)
				{
					this.toolTipText = value;
					this.NotifyPropChange(PropertyIds.ToolTipText);
				}
			}
		}

        #endregion // Public Properties

        #region Public Methods

        /// <summary>
        /// Resets Appearance to its default value.
        /// </summary>
        /// <seealso cref="Appearance"/>
        /// <seealso cref="HasAppearance"/>
        public void ResetAppearance()
        {
            if (this.HasAppearance)
            {
                this.appearance.Reset();
                this.NotifyPropChange(PropertyIds.Appearance);
            }
        }

        #region ResetGroupBySummaryValueAppearance

        /// <summary>
        /// Resets GroupBySummaryValueAppearance to its default value.
        /// </summary>
        /// <seealso cref="GroupBySummaryValueAppearance"/>
        /// <seealso cref="HasGroupBySummaryValueAppearance"/>
        public void ResetGroupBySummaryValueAppearance()
        {
            if (this.HasGroupBySummaryValueAppearance)
            {
                this.groupBySummaryValueAppearance.Reset();
                this.NotifyPropChange(PropertyIds.GroupBySummaryValueAppearance);
            }
        }

        #endregion ResetGroupBySummaryValueAppearance

		/// <summary>
		/// Resets ToolTipText to its default value.
		/// </summary>
		public void ResetToolTipText()
		{
			this.ToolTipText = null;
		}


        #endregion // Public Methods

        #region Non-Public Properties
		
		internal SummaryValuesCollection ParentCollection
        {
            get 
            { 
                return this.parentCollection; 
            }
        }

        #endregion // Non-Public Properties

        #region Non-Public Methods

        /// <summary>
        /// Detects whether one of our subobjects has changed and if so, fire the events.
        /// </summary>
        /// <param name="propChange"></param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Do not listen to the GroupBySummaryValueAppearance unless it is set.
            //
            if ((this.HasAppearance && this.Appearance == propChange.Source) ||
                (this.HasGroupBySummaryValueAppearance && this.GroupBySummaryValueAppearance == propChange.Source))
            {
                this.NotifyPropChange(PropertyIds.SummaryValue, propChange);
                return;
            }
        }

        /// <summary>
        /// Marks the cached summary value as out of date so that it gets recalculated.
        /// </summary>
        internal void DirtySummaryValue()
        {
            this.verifiedSummaryCalculationsVersion--;
        }

        /// <summary>
        /// Called when SummaryValue has changed so that we can bump cached summary version and fire grid event.
        /// </summary>
        internal void OnSummaryValueChanged(object oldSummaryValue, object newSummaryValue)
        {
            UltraGrid grid = null;

            if (this.Layout != null)
            {
                this.Layout.BumpRowChildElementsCacheVersion();

                grid = this.Layout.Grid as UltraGrid;
            }

            //  Compare the summary values to ensure that we don't fire
            //  events or change any state unnecessarily.
            //  
            if (grid != null)
            {
                bool fireSummaryChanged = true;
                if (oldSummaryValue == newSummaryValue)
                {
                    fireSummaryChanged = false;
                }
                else if (
                    oldSummaryValue != null &&
                    newSummaryValue != null &&
                    oldSummaryValue.GetType() == newSummaryValue.GetType() &&
                    oldSummaryValue.Equals(newSummaryValue)
                    )
                {
                    fireSummaryChanged = false;
                }

                if (fireSummaryChanged)
                {
                    this.NotifyCalcManager_ValueChanged();
                    grid.FireEvent(GridEventIds.SummaryValueChanged, new SummaryValueChangedEventArgs(this));
                }
            }
        }

        /// <summary>
        /// Should only be called by the grid.
        /// </summary>
        internal void CalculateSummaryValue()
        {
			RowsCollection currentParentRows = this.ParentRows;
			if (currentParentRows == null)
				return;

            if (this.SummarySettings.SummaryCalculationsVersion == this.verifiedSummaryCalculationsVersion &&
                currentParentRows.DataChangedVersion == this.verifiedDataChangedVersion)
			{
                return;
			}

            // If summary value is accessed from OnSummaryValueChanged then don't calculate summary
            // as it can cause infinite recursion
            //		
            if (this.inCalculateSummary)
                return;

            this.inCalculateSummary = true;

            try
            {
                this.verifiedSummaryCalculationsVersion = this.SummarySettings.SummaryCalculationsVersion;
                this.verifiedDataChangedVersion = currentParentRows.DataChangedVersion;

                object oldCalcualatedSummaryValue = this.calculatedSummaryValue;
                this.calculatedSummaryValue = CalculateSummaryValue(currentParentRows, this.SummarySettings);
				
				//call this whether or not they are different.  If they are the same
				//this function will just invalidate the element
				this.OnSummaryValueChanged(oldCalcualatedSummaryValue, this.calculatedSummaryValue);
            }
            finally
            {
                this.inCalculateSummary = false;
            }
        }

        /// <summary>
        /// Initial loading of the summary function
        /// </summary>
        /// <param name="rows">Rows in a band or element (e.g., group)</param>
        /// <param name="summarySettings">Settings that describe the summary to calculate</param>
        /// <returns>Object containing the results of the summary process</returns>
        private static object CalculateSummaryValue(RowsCollection rows, SummarySettings summarySettings)
        {
            if (SummaryType.Custom == summarySettings.SummaryType && summarySettings.CustomSummaryCalculator == null)
                return null;

            // Helper class used to do the actual summary calculations.
            // Note: 'calculator' is potentially reassigned depending on the type of summary specified
            //
            ICustomSummaryCalculator calculator = null;

            switch ( summarySettings.SummaryType )
            {
                case SummaryType.Average:
                    calculator = new AverageSummaryCalculator();
                    break;
                case SummaryType.Sum:
                    calculator = new SumSummaryCalculator();
                    break;
                case SummaryType.Minimum:
                    calculator = new MinimumSummaryCalculator();
                    break;
                case SummaryType.Maximum:
                    calculator = new MaximumSummaryCalculator();
                    break;
                case SummaryType.Count:
                    calculator = new CountSummaryCalculator();
                    break;
                case SummaryType.Custom:
                    calculator = summarySettings.CustomSummaryCalculator;
                    break;
				case SummaryType.Formula:
                    // If a formula was specifed simply return null. Formula evaluation
                    // is handled separately by the grid.
                    //
                    return null;
                default:
                    return null;
            }

            if (summarySettings.SourceColumn == null)
                return null;

            if ( !(summarySettings.SourceColumn.Band == summarySettings.ParentCollection.Band || 
                    summarySettings.SourceColumn.Band.IsDescendantOfBand(summarySettings.ParentCollection.Band)))
                return null;

            // Setup the summary
            calculator.BeginCustomSummary(summarySettings, rows);

            // Initalize the callback helper to traverse the rows for us
            SummaryValue.RowCallback rcb = new SummaryValue.RowCallback(calculator, summarySettings);

            // Callback helper will cause the rows to be traversed using the summarySettings
            rows.InternalTraverseRowsHelper(summarySettings.SourceColumn.Band, rcb, true);

            // Return the value to the caller
            return calculator.EndCustomSummary(summarySettings, rows); 
        }

        /// <summary>
        /// Callback helper object used to facilitate the traversal of rows
        /// </summary>
        private class RowCallback : IRowCallback
        {
            private SummarySettings summarySettings;
            private ICustomSummaryCalculator summaryCalculator;
            
            internal RowCallback(ICustomSummaryCalculator summaryCalculator, SummarySettings summarySettings)
            {
                this.summarySettings = summarySettings;
                this.summaryCalculator = summaryCalculator;
            }

            #region IRowCallback Members

            bool IRowCallback.ProcessRow(UltraGridRow row)
            {
                // Skip group by rows.
                //
                if (typeof(UltraGridRow) == row.GetType())
                {
					// we don't want to include rows that are hidden or filtered out in the summary value calculation.
                    // Take into account the visibility of the parent rows.
                    bool isFilteredOut = row.HiddenInternal;
                    UltraGridRow parentRow = row.ParentRow;
                    while (parentRow != null)
                    {
                        if (parentRow.Band != this.summarySettings.Band &&
                            parentRow.Band.IsDescendantOfBand(this.summarySettings.Band) == false)
                        {
                            break;
                        }

                        if (parentRow.HiddenInternal)
                        {
                            isFilteredOut = true;
                            break;
                        }

                        parentRow = parentRow.ParentRow;
                    }

                    if (false == isFilteredOut)
                    {
                        this.summaryCalculator.AggregateCustomSummary(this.summarySettings, row);
                    }
                }

                return true;
            }

            #endregion
        }
				
		/// <summary>
		/// Resolves the appearance for the SummaryValue in the specified summary display area
		/// </summary>
		/// <param name="appData">app data object to resolve into</param>
		/// <param name="propFlags">Prop values to be resolved</param>
		/// <param name="summaryDisplayArea">The summary display area for which the appearance is resolved</param>
		public void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags propFlags, SummaryDisplayAreas summaryDisplayArea )
		{
            this.ResolveAppearance(ref appData, ref propFlags, new SummaryDisplayAreaContext(summaryDisplayArea));
		}   
        
		/// <summary>
		///  Resolves the appearance for the SummaryValue
		/// </summary>
		/// <param name="appData">app data object to resolve into</param>
		/// <param name="propFlags">Prop values to be resolved</param>
		public void ResolveAppearance(ref AppearanceData appData, 
									  ref AppearancePropFlags propFlags)
		{
			ResolveAppearance( ref appData, ref propFlags, SummaryDisplayAreaContext.BottomScrollingSummariesContext);

		}

        /// <summary>
        /// Resolves the appearance for the SummaryValue
        /// </summary>
        /// <param name="summaryRow">The summary row for which an appearance is needed</param>
        /// <param name="appData">The appearance data backing object</param>
        /// <param name="propFlags">The prop flags to resolve</param>
        public void ResolveAppearance(UltraGridSummaryRow summaryRow,
            ref AppearanceData appData,
            ref AppearancePropFlags propFlags)
		{
            ResolveAppearance(ref appData, ref propFlags, summaryRow.SummaryDisplayAreaContext);
		}

        internal void ResolveAppearance(ref AppearanceData appData, 
                                        ref AppearancePropFlags propFlags,
                                        SummaryDisplayAreaContext summaryDisplayAreaContext)
        {
            // Cache band
            UltraGridBand band = this.Band;

            ResolutionOrderInfo resolutionOrder;
            UIRole summaryValuesRole = StyleUtils.GetRole(band, StyleUtils.Role.SummaryValue, out resolutionOrder);

			if ( summaryDisplayAreaContext != null && 
				 summaryDisplayAreaContext.IsGroupByRowSummaries )
			{
				// If the summary is in a selected group by row, resolve the selected appearance.
				if ( summaryDisplayAreaContext.GroupByRowContext != null &&
					 summaryDisplayAreaContext.GroupByRowContext.Selected )
				{
					ResolveAppearanceContext context = new ResolveAppearanceContext(typeof(UltraGridGroupByRow), propFlags);
					context.Role              = StyleUtils.GetRole(band, StyleUtils.Role.GroupByRow, out context.ResolutionOrder);
					context.IsSelected        = true;

					band.ResolveAppearance(ref appData, ref context);

					propFlags = context.UnresolvedProps;

					if ( (propFlags & AppearancePropFlags.BorderColor) != 0 )
					{
						propFlags = propFlags ^ AppearancePropFlags.BorderColor;

						appData.BorderColor = appData.ForeColor;
					}
				}

				if (this.HasGroupBySummaryValueAppearance &&
					resolutionOrder.UseControlInfo)
				{
					this.GroupBySummaryValueAppearance.MergeData(ref appData, ref propFlags);
				}
			}

            if (this.HasAppearance && resolutionOrder.UseControlInfo)
                this.appearance.MergeData(ref appData, ref propFlags);

			SummarySettings summarySettings = this.SummarySettings;

			if ( summaryDisplayAreaContext != null && 
				 summaryDisplayAreaContext.IsGroupByRowSummaries )
			{
				if ( summarySettings.HasGroupBySummaryValueAppearance && 
					 resolutionOrder.UseControlInfo )
					summarySettings.GroupBySummaryValueAppearance.MergeData(ref appData, ref propFlags);

				band.MergeBLOverrideAppearances( ref appData, ref propFlags, UltraGridOverride.OverrideAppearanceIndex.GroupBySummaryValueAppearance, summaryValuesRole, resolutionOrder, RoleState.GroupByRow );

				if (HasFormulaCalcError) 
					band.MergeBLOverrideAppearances(ref appData, ref propFlags, UltraGridOverride.OverrideAppearanceIndex.FormulaErrorAppearance, summaryValuesRole, resolutionOrder, RoleState.Error);

				GridUtils.ResolveBackColorsToTransparent(ref appData, ref propFlags);
			}
			else
			{
				if ( summarySettings.HasAppearance && 
					 resolutionOrder.UseControlInfo )
					summarySettings.Appearance.MergeData(ref appData, ref propFlags);

				if ( propFlags == 0 )
					return;

				// Show formula error if failed to calc the value
				if ( HasFormulaCalcError ) 
				{
					band.MergeBLOverrideAppearances( ref appData, ref propFlags, UltraGridOverride.OverrideAppearanceIndex.FormulaErrorAppearance, summaryValuesRole, resolutionOrder, RoleState.Error);

					if ( propFlags == 0 )
						return;
				}
			}

            // the summaryvalues collection can also resolve appearances
            if ( null != this.ParentCollection)
                this.ParentCollection.ResolveSummaryValueAppearance(summaryDisplayAreaContext, ref appData, ref propFlags);
        }

        internal UIElementBorderStyle BorderStyleResolved
        {
			get
			{
				return this.ParentRows.Band.BorderStyleSummaryValueResolved;
			}
        }

        /// <summary>
        /// Parent band of the SummarySettings.
        /// </summary>
        internal UltraGridBand Band
        {
            get
            {
                if (null == this.SummarySettings)
                    return null;

                return this.SummarySettings.Band;
            }
        }

		internal UltraGridLayout Layout
		{
			get
			{
				UltraGridBand band = this.Band;
				return null != band ? band.Layout : null;
			}
		}

		internal SummaryValueReference CalcReference
		{
			get
			{
				if ( null == this.calcReference )
				{
					if ( null != this.Layout )
						this.calcReference = new SummaryValueReference( this );
				}
				return this.calcReference; 
			}
		}

		internal bool HasCalcReference
		{
			get{ return null != this.calcReference; }
		}

		internal bool HasFormulaCalcError
		{
			get
			{
				string errorInfoText;
				return GetFormulaCalcError( out errorInfoText ); 
			}
		}


		internal bool GetFormulaCalcError( out string errorInfoText )
		{
			errorInfoText = null;

			if ( SummarySettings.HasActiveFormula )
			{
				bool isError;
				RefUtils.GetFormulaCalcValue( CalcReference, out isError, out errorInfoText, FormatProviderResolved );
				return isError;
			}

			return false;
		}

        internal string FormatResolved
        {
            get
            {
                return this.SummarySettings.DisplayFormatResolved;
            }
        }

        internal System.IFormatProvider FormatProviderResolved
        {
            get
            {
                return this.SummarySettings.DisplayFormatProviderResolved;
            }
        }

		internal string ToolTipTextResolved
		{
			get
			{
				string tooltipText = this.ToolTipText;

				if ( null == tooltipText || 0 == tooltipText.Length )
					tooltipText = this.SummarySettings.ToolTipText;

				if ( null != tooltipText && 0 < tooltipText.Length )
					return tooltipText;

				string errorInfoText;

				if ( this.GetFormulaCalcError(out errorInfoText) )
					return errorInfoText;

				return null;
	
			}
		}

		// SummaryValue call this method to indicate that the summary value has changed.
		//
		internal void InvalidateItemAllRegions( )
		{
			InvalidateItemAllRegions( new SummaryValue [] { this }, this.Band, this.ParentRows );
		}

		internal static void InvalidateItemAllRegions( SummaryValue[] summaryValues, 
			UltraGridBand band, RowsCollection parentRows )
		{
			if ( null == band )
				return;

			UltraGridLayout layout = band.Layout;
			if ( null == layout )
				return;

			bool isPotentiallyVisibleOnScreen = null != parentRows && 
				parentRows.TopLevelRowsCollection.IsPotentiallyVisibleOnScreen;

			if ( ! isPotentiallyVisibleOnScreen )
				return;

			System.Collections.Generic.Dictionary<SummaryValue, object> summaryValuesSet = new System.Collections.Generic.Dictionary<SummaryValue, object>( );

			bool anyGroupBySummaries = band.HasGroupBySortColumns;

			for ( int i = 0; i < summaryValues.Length; i++ )
			{
				SummaryValue summaryValue = summaryValues[i];
				summaryValuesSet[summaryValue] = null;
		
				if ( anyGroupBySummaries && isPotentiallyVisibleOnScreen && null != summaryValue.SummarySettings )
				{
					if ( SummaryDisplayAreaContext.InGroupByRowsSummariesContext.DoesSummaryMatch( summaryValue.SummarySettings ) )
					{
                        layout.DirtyDataAreaElement(); 
                        
                        // Invalidate everything to update the summaries in group by row.
                        layout.BumpRowChildElementsCacheVersion();
						return;
					}
				}
			}

			InvalidateAllSummaryElements( layout.UIElementInternal, summaryValuesSet );
		}

		private static void InvalidateAllSummaryElements( UIElement element,
			System.Collections.Generic.Dictionary<SummaryValue, object> summaryValues )
		{
			int childCount = element.ChildElements.Count;
			for ( int i = 0; i < childCount; i++ )
			{
				UIElement childElement = element.ChildElements[i];
				if ( childElement is SummaryValueUIElement )
				{
					SummaryValue summaryValue = (SummaryValue) childElement.GetContext( typeof(SummaryValue) );
					if ( null != summaryValue && summaryValues.ContainsKey( summaryValue ) )
						childElement.DirtyChildElements();
				}
				else
				{
					InvalidateAllSummaryElements( childElement, summaryValues );
				}
			}
		}

		internal bool IsStillValid
		{
			get
			{
				return ! this.Disposed 
					&& this.SummarySettings.IsStillValid
					&& null != this.ParentCollection 
					&& this.ParentCollection.IndexOf( this ) >= 0 
					&& null != this.ParentRows && this.ParentRows.IsStillValid;
			}
		}

		// Created helper method
		internal void NotifyCalcManager_ValueChanged()
		{
			if ( this.HasCalcReference && ! this.Layout.CalcManagerNotificationsSuspended )
			{
				if ( ! this.CalcReference.HasFormula || this.CalcReference.ContainingFormulaRef.dummyFormula )
					this.CalcReference.NotifyCalcEngineValueChanged();
			}
		}

        #endregion // Non-Public Methods
    }	
}
