/*
 * Null-tolerant wrappers for UIRole appearance lookups: with no role, ResolveAppearance leaves the
 * appearance data and flags untouched and HasAppearance reports false; otherwise both forward to
 * the role with the given state.
 */
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Class exposing methods for common UltraNavigationBar operations.
	/// </summary>
    internal sealed class ApplicationStylingUtilities
	{
        private ApplicationStylingUtilities() { }

		#region RoleResolution

		internal static void ResolveAppearance(UIRole role, RoleState state, ref AppearanceData appData, ref AppearancePropFlags flags)
        {
            if (role != null)
			    role.ResolveAppearance(ref appData, ref flags, state);
        }

		internal static bool HasAppearance(UIRole role, RoleState state)
		{
			return role != null && role.HasAppearance(state);
		}

		#endregion // RoleResolution
	}
}
