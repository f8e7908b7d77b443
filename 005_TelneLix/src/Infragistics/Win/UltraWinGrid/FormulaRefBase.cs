using System;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Base class of the references of the grid objects that hold a formula (columns and summaries). The
	/// formula is compiled by the layout's calc manager relative to this reference and added to its network;
	/// the values it calculates go to the <see cref="FormulaTargetRefBase"/> references (cells, summary values).
	/// </summary>
	internal abstract class FormulaRefBase : UltraGridRefBase
	{
		#region Member Variables

		private IUltraCalcFormula formula;

		// True when the registered formula is not the user's but one that only makes the values of
		// this reference take part in the calculation network.
		//
		internal bool dummyFormula;

		#endregion // Member Variables

		#region Constructor

		internal FormulaRefBase( UltraGridLayout layout, object context ) : base( layout, context )
		{
		}

		#endregion // Constructor

		#region FormulaHolder

		/// <summary>
		/// The formula holder of the column or summary this reference stands for.
		/// </summary>
		internal abstract FormulaHolder FormulaHolder { get; }

		#endregion // FormulaHolder

		#region ElementName

		/// <summary>
		/// The name of the column or summary in formulas.
		/// </summary>
		public override string ElementName
		{
			get { return this.FormulaHolder.ReferenceName; }
		}

		#endregion // ElementName

		#region Formula, HasFormula, HasFormulaSyntaxError

		/// <summary>
		/// The compiled formula registered with the calc manager, or null.
		/// </summary>
		public override IUltraCalcFormula Formula
		{
			get { return this.formula; }
		}

		internal bool HasFormula
		{
			get { return null != this.formula; }
		}

		internal bool HasFormulaSyntaxError
		{
			get { return null != this.formula && this.formula.HasSyntaxError; }
		}

		#endregion // Formula, HasFormula, HasFormulaSyntaxError

		#region RegisterFormula

		/// <summary>
		/// Replaces the formula of this reference in the calc manager's network: the old formula is
		/// removed, the new one (if not empty) compiled relative to this reference and added.
		/// </summary>
		internal void RegisterFormula( string formulaString )
		{
			IUltraCalcManager calcManager = this.CalcManager;

			if ( null != this.formula )
			{
				if ( null != calcManager )
					RefUtils.RemoveFormulaHelper( calcManager, this.formula );

				this.formula = null;
				this.dummyFormula = false;
			}

			if ( null != calcManager && null != formulaString && formulaString.Length > 0 )
			{
				this.formula = calcManager.CompileFormula( this, formulaString );

				if ( null != this.formula )
					RefUtils.AddFormulaHelper( calcManager, this.formula );
			}

			this.InvalidateUIElement( );
		}

		#endregion // RegisterFormula
	}
}
