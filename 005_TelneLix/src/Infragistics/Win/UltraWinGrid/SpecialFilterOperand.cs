using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A named operand of a <see cref="FilterCondition"/> that decides itself whether a cell value
	/// matches, in place of a compare value. An operand is registered under its name when it is made,
	/// so that filter conditions saved with it find it again when a layout is loaded.
	/// </summary>
	public abstract class SpecialFilterOperand
	{
		#region Member Variables

		private string name;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates the operand and registers it under the specified name.
		/// </summary>
		/// <param name="name">Name the operand is saved and found under.</param>
		protected SpecialFilterOperand( string name )
		{
			if ( null == name || 0 == name.Length )
				throw new ArgumentNullException( "name" );

			this.name = name;
			SpecialFilterOperands.Register( this );
		}

		#endregion // Constructor

		#region Name

		/// <summary>
		/// Returns the name of the operand.
		/// </summary>
		public string Name
		{
			get { return this.name; }
		}

		#endregion // Name

		#region SupportsDataType

		/// <summary>
		/// Returns true if cell values of the specified type can be matched by this operand.
		/// </summary>
		/// <param name="dataType">Type of the cell value.</param>
		public abstract bool SupportsDataType( Type dataType );

		#endregion // SupportsDataType

		#region Match

		/// <summary>
		/// Returns true if the cell value meets the condition formed by the comparison operator and this operand.
		/// </summary>
		/// <param name="comparisonOperator">Comparison operator of the filter condition.</param>
		/// <param name="value">Value of the cell.</param>
		public abstract bool Match( FilterComparisionOperator comparisonOperator, object value );

		#endregion // Match

		#region ToString

		/// <summary>
		/// Returns the name of the operand.
		/// </summary>
		public override string ToString( )
		{
			return this.name;
		}

		#endregion // ToString
	}
}
