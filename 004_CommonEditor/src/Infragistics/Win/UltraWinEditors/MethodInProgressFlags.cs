/*
 * Three public boolean fields, false by default, in a value type, so every copy holds its own
 * flags.
 */
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinEditors
{
	#region MethodInProgressFlags structure
	internal struct MethodInProgressFlags
	{
		public bool inOnEnter;
		public bool inOnLeave;
		public bool inTextPropertySet;
	}
	#endregion // MethodInProgressFlags structure
}
