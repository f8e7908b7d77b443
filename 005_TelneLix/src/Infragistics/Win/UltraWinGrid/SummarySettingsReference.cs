using System;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Reference to a summary of a band (//grid/band/summary()). It holds the summary's formula and stands
	/// for the values of the summary in all the rows collections of the band.
	/// </summary>
	internal class SummarySettingsReference : FormulaRefBase
	{
		#region Member Variables

		private SummarySettings summary;

		#endregion // Member Variables

		#region Constructor

		internal SummarySettingsReference( SummarySettings summary ) : base( summary.Layout, summary )
		{
			this.summary = summary;
		}

		#endregion // Constructor

		#region Summary

		internal SummarySettings Summary
		{
			get { return this.summary; }
		}

		#endregion // Summary

		#region FormulaHolder

		internal override FormulaHolder FormulaHolder
		{
			get { return this.summary.FormulaHolder; }
		}

		#endregion // FormulaHolder

		#region ElementName

		/// <summary>
		/// The summary's name followed by "()", the form formulas refer to summaries by.
		/// </summary>
		public override string ElementName
		{
			get { return base.ElementName + RefUtils.SUMMARY_REFERENCE_POSTFIX; }
		}

		#endregion // ElementName

		#region BaseParent

		/// <summary>
		/// The reference of the summary's band.
		/// </summary>
		public override RefBase BaseParent
		{
			get { return this.summary.Band.CalcReference; }
		}

		#endregion // BaseParent

		#region References, IsEnumerable

		/// <summary>
		/// The references of the values of the summary.
		/// </summary>
		public override IUltraCalcReferenceCollection References
		{
			get { return new RefSummaryValueCollection( this, this.summary, this.ParsedReference ); }
		}

		public override bool IsEnumerable
		{
			get { return true; }
		}

		#endregion // References, IsEnumerable

		#region IsDisposedReference

		public override bool IsDisposedReference
		{
			get { return this.summary.Disposed || null == this.summary.Band || ! this.summary.Band.IsStillValid; }
		}

		#endregion // IsDisposedReference
	}
}
