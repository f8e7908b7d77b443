using System;
using System.Collections.Generic;

using Infragistics.Win.CalcEngine;

namespace Infragistics.Win
{
	/// <summary>
	/// An appearance that depends on the value: pairs of conditions and appearances, where the appearances
	/// of the conditions the value matches are merged in order.
	/// </summary>
	public class ConditionValueAppearance : IValueAppearance
	{
		private List<KeyValuePair<ICondition, AppearanceBase>> conditions = new List<KeyValuePair<ICondition, AppearanceBase>>();

		/// <summary>
		/// Occurs when a condition or appearance changes.
		/// </summary>
		public event EventHandler PropertyChanged;

		/// <summary>
		/// Adds a condition and the appearance a value matching it gets.
		/// </summary>
		public void Add( ICondition condition, AppearanceBase appearance )
		{
			if ( null == condition )
				throw new ArgumentNullException( "condition" );

			this.conditions.Add( new KeyValuePair<ICondition, AppearanceBase>( condition, appearance ) );
			condition.PropertyChanged += this.OnConditionPropertyChanged;
			this.OnConditionPropertyChanged( this, EventArgs.Empty );
		}

		/// <summary>
		/// Merges the appearances of the conditions the value matches into the appearance data.
		/// </summary>
		public void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, object dataValue, IConditionContextProvider context )
		{
			foreach ( KeyValuePair<ICondition, AppearanceBase> entry in this.conditions )
			{
				if ( 0 == flags )
					return;

				if ( null != entry.Value && entry.Key.Matches( dataValue, context ) )
					entry.Value.MergeData( ref appData, ref flags );
			}
		}

		/// <summary>
		/// Gives the formula conditions the object their formulas are calculated against (the column).
		/// </summary>
		public void ApplyFormulaProvider( IFormulaProvider formulaProvider )
		{
			foreach ( KeyValuePair<ICondition, AppearanceBase> entry in this.conditions )
			{
				FormulaCondition formulaCondition = entry.Key as FormulaCondition;
				if ( null != formulaCondition )
					formulaCondition.FormulaProvider = formulaProvider;
			}
		}

		/// <summary>
		/// Returns a copy with copies of the conditions and appearances.
		/// </summary>
		public object Clone()
		{
			ConditionValueAppearance clone = new ConditionValueAppearance();
			foreach ( KeyValuePair<ICondition, AppearanceBase> entry in this.conditions )
				clone.Add( (ICondition)entry.Key.Clone(), null != entry.Value ? (AppearanceBase)entry.Value.Clone() : null );

			return clone;
		}

		private void OnConditionPropertyChanged( object sender, EventArgs e )
		{
			EventHandler handler = this.PropertyChanged;
			if ( null != handler )
				handler( this, e );
		}
	}
}
