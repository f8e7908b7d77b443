using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A pattern offered as an operand in the custom filter dialog: a regular expression or a wildcard pattern.
	/// </summary>
	[Serializable]
	internal class SpecialOperandClass
	{
		#region SpecialOperandType

		/// <summary>
		/// The kind of pattern.
		/// </summary>
		internal enum SpecialOperandType
		{
			Regex,
			Wildcard
		}

		#endregion // SpecialOperandType

		#region Member Variables

		private SpecialOperandType operandType;
		private string pattern;

		#endregion // Member Variables

		#region Constructor

		internal SpecialOperandClass( SpecialOperandType operandType, string pattern )
		{
			this.operandType = operandType;
			this.pattern = pattern;
		}

		#endregion // Constructor

		#region OperandType

		internal SpecialOperandType OperandType
		{
			get { return this.operandType; }
		}

		#endregion // OperandType

		#region ToString

		/// <summary>
		/// Returns the pattern; the dialog shows it and hands it to the filter condition.
		/// </summary>
		public override string ToString( )
		{
			return this.pattern;
		}

		#endregion // ToString
	}
}
