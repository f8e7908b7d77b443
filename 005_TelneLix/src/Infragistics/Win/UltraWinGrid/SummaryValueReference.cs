using System;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Reference to the value of a summary in one rows collection (//grid/band(i)/childBand/summary()).
	/// Its value is the calculated summary, or the result of the summary's formula.
	/// </summary>
	internal class SummaryValueReference : FormulaTargetRefBase
	{
		#region Member Variables

		private SummaryValue summaryValue;

		#endregion // Member Variables

		#region Constructor

		internal SummaryValueReference( SummaryValue summaryValue ) : base( summaryValue.Layout, summaryValue )
		{
			this.summaryValue = summaryValue;
		}

		#endregion // Constructor

		#region SummaryValue

		internal SummaryValue SummaryValue
		{
			get { return this.summaryValue; }
		}

		#endregion // SummaryValue

		#region ContainingFormulaRef

		/// <summary>
		/// The reference of the summary; at a group-by level, the reference of the summary at that level.
		/// </summary>
		internal override FormulaRefBase ContainingFormulaRef
		{
			get
			{
				SummarySettings summary = this.summaryValue.SummarySettings;
				SummarySettingsReference summaryRef = summary.Band.CalcReference.GetSummarySettingsReference( this.summaryValue );

				return null != summaryRef ? summaryRef : summary.CalcReference;
			}
		}

		#endregion // ContainingFormulaRef

		#region ElementName, BaseParent

		public override string ElementName
		{
			get { return this.summaryValue.SummarySettings.FormulaHolder.ReferenceName + RefUtils.SUMMARY_REFERENCE_POSTFIX; }
		}

		/// <summary>
		/// The reference of the rows collection the value is calculated for.
		/// </summary>
		public override RefBase BaseParent
		{
			get { return RefUtils.GetRowsReference( this.summaryValue.ParentRows ); }
		}

		#endregion // ElementName, BaseParent

		#region Value

		/// <summary>
		/// The result of the summary's formula once calculated, otherwise the summary's value.
		/// </summary>
		public override UltraCalcValue Value
		{
			get
			{
				UltraCalcValue result = this.FormulaEvaluationResult;

				if ( null != result && this.HasFormula )
					return result;

				return RefUtils.GetCalcValue( this.summaryValue.Value, this );
			}
		}

		#endregion // Value

		#region IsDisposedReference

		public override bool IsDisposedReference
		{
			get { return ! this.summaryValue.IsStillValid; }
		}

		#endregion // IsDisposedReference
	}
}
