/*
 * Forwards appearance resolution and appearance checks to an application styling role, and treats
 * a missing role as having no appearance.
 */
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc;


namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
    internal sealed class ApplicationStylingUtilities
    {
        private ApplicationStylingUtilities() { }

        /// <summary>
        /// When role is null, appData and flags are left exactly as they were passed in.
        /// </summary>
        internal static void ResolveAppearance(UIRole role, RoleState state, ref AppearanceData appData, ref AppearancePropFlags flags)
        {
            if (role != null)
            {
                role.ResolveAppearance( ref appData, ref flags, state );
            }
        }

        internal static bool HasAppearance(UIRole role, RoleState state)
        {
            return role != null && role.HasAppearance(state);
        }
    }
}
