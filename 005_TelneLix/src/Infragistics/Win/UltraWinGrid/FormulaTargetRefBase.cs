using System;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Base class of the references that receive the values a formula calculates (cells of a formula
	/// column, values of a formula summary). The calc manager evaluates the formula of the containing
	/// <see cref="FormulaRefBase"/> for each of them and sets the result as their value.
	/// </summary>
	internal abstract class FormulaTargetRefBase : UltraGridRefBase
	{
		#region Member Variables

		private UltraCalcValue formulaEvaluationResult;
		private bool valueDirty = true;

		// The message of the error the last calculation gave, shown for the value.
		//
		internal string formulaCalculationErrorDisplayText;

		#endregion // Member Variables

		#region Constructor

		internal FormulaTargetRefBase( UltraGridLayout layout, object context ) : base( layout, context )
		{
		}

		#endregion // Constructor

		#region ContainingFormulaRef

		/// <summary>
		/// The reference of the column or summary whose formula calculates this reference.
		/// </summary>
		internal abstract FormulaRefBase ContainingFormulaRef { get; }

		#endregion // ContainingFormulaRef

		#region Formula, HasFormula, HasFormulaSyntaxError, FormulaSyntaxError

		/// <summary>
		/// The formula of the containing column or summary.
		/// </summary>
		public override IUltraCalcFormula Formula
		{
			get
			{
				FormulaRefBase formulaRef = this.ContainingFormulaRef;
				return null != formulaRef ? formulaRef.Formula : null;
			}
		}

		internal bool HasFormula
		{
			get { return null != this.Formula; }
		}

		internal bool HasFormulaSyntaxError
		{
			get
			{
				IUltraCalcFormula formula = this.Formula;
				return null != formula && formula.HasSyntaxError;
			}
		}

		internal string FormulaSyntaxError
		{
			get
			{
				IUltraCalcFormula formula = this.Formula;
				return null != formula && formula.HasSyntaxError ? formula.SyntaxError : null;
			}
		}

		#endregion // Formula, HasFormula, HasFormulaSyntaxError, FormulaSyntaxError

		#region FormulaEvaluationResult, IsValueDirty

		/// <summary>
		/// The value the formula last calculated for this reference, or null if it has not been calculated.
		/// </summary>
		internal UltraCalcValue FormulaEvaluationResult
		{
			get { return this.formulaEvaluationResult; }
		}

		/// <summary>
		/// True until the calc manager has set a calculated value.
		/// </summary>
		internal bool IsValueDirty
		{
			get { return this.valueDirty; }
		}

		#endregion // FormulaEvaluationResult, IsValueDirty

		#region IsDataReference

		/// <summary>
		/// Cells and summary values hold data.
		/// </summary>
		public override bool IsDataReference
		{
			get { return true; }
		}

		#endregion // IsDataReference

		#region Value

		/// <summary>
		/// Setting the value stores the result of the formula's calculation for this reference.
		/// </summary>
		public override UltraCalcValue Value
		{
			set
			{
				this.formulaEvaluationResult = value;
				this.valueDirty = false;

				UltraCalcErrorValue errorValue = null != value && value.IsError ? value.ToErrorValue( ) : null;
				this.formulaCalculationErrorDisplayText = null != errorValue ? errorValue.Message : null;

				this.InvalidateUIElement( );
			}
		}

		#endregion // Value

		#region InternalCopyValueFrom

		/// <summary>
		/// Takes over the calculated value of the source reference (used for the copies of rows and
		/// summaries made for printing, which are not calculated themselves).
		/// </summary>
		internal void InternalCopyValueFrom( FormulaTargetRefBase source )
		{
			this.formulaEvaluationResult = source.formulaEvaluationResult;
			this.valueDirty = source.valueDirty;
			this.formulaCalculationErrorDisplayText = source.formulaCalculationErrorDisplayText;
		}

		#endregion // InternalCopyValueFrom
	}
}
