using System;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The registry of the <see cref="SpecialFilterOperand"/> objects, by name.
	/// </summary>
	public static class SpecialFilterOperands
	{
		#region Member Variables

		private static readonly Dictionary<string, SpecialFilterOperand> registeredOperands = new Dictionary<string, SpecialFilterOperand>( StringComparer.OrdinalIgnoreCase );

		#endregion // Member Variables

		#region Register

		// Called by the SpecialFilterOperand constructor. A later operand of the same name replaces the earlier one.
		//
		internal static void Register( SpecialFilterOperand operand )
		{
			lock ( registeredOperands )
				registeredOperands[ operand.Name ] = operand;
		}

		#endregion // Register

		#region GetRegisteredOperand

		/// <summary>
		/// Returns the operand registered under the specified name, or null if there is none.
		/// </summary>
		/// <param name="name">Name of the operand.</param>
		public static SpecialFilterOperand GetRegisteredOperand( string name )
		{
			if ( null == name )
				return null;

			SpecialFilterOperand operand;
			lock ( registeredOperands )
				return registeredOperands.TryGetValue( name, out operand ) ? operand : null;
		}

		#endregion // GetRegisteredOperand
	}
}
