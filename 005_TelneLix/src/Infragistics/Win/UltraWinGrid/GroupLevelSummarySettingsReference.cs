using System;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Reference to a summary at a group-by level (//grid/band/groupByColumn/summary()). It holds its own
	/// copy of the summary's formula and stands for the values of the summary in the rows collections
	/// under the group-by rows of the level's column. The band's reference creates and disposes of these
	/// references as the group-by columns and summaries change.
	/// </summary>
	internal class GroupLevelSummarySettingsReference : SummarySettingsReference
	{
		#region Member Variables

		private GroupLevelReference parentReference;
		private bool isDisposed;

		#endregion // Member Variables

		#region Constructor

		internal GroupLevelSummarySettingsReference( GroupLevelReference parentReference, SummarySettings summary ) : base( summary )
		{
			this.parentReference = parentReference;
		}

		#endregion // Constructor

		#region ParentReference, GroupByColumn

		internal GroupLevelReference ParentReference
		{
			get { return this.parentReference; }
		}

		internal UltraGridColumn GroupByColumn
		{
			get { return this.parentReference.GroupByColumn; }
		}

		#endregion // ParentReference, GroupByColumn

		#region BaseParent

		public override RefBase BaseParent
		{
			get { return this.parentReference; }
		}

		#endregion // BaseParent

		#region EnsureFormulaRegistered

		/// <summary>
		/// Registers the formula unless it is the one already registered.
		/// </summary>
		internal void EnsureFormulaRegistered( string formulaString )
		{
			IUltraCalcFormula formula = this.Formula;

			if ( null != formula && formula.FormulaString == formulaString )
				return;

			this.RegisterFormula( formulaString );
		}

		#endregion // EnsureFormulaRegistered

		#region IsDisposedReference

		internal void InternalSetIsDisposed( bool isDisposed )
		{
			this.isDisposed = isDisposed;
		}

		public override bool IsDisposedReference
		{
			get { return this.isDisposed || base.IsDisposedReference; }
		}

		#endregion // IsDisposedReference
	}
}
