/*
 * Callback signature that lets a handler update tooltip appearance data and requested-property
 * flags in place, by reference.
 */
namespace Infragistics.Win.UltraWinToolTip
{
    internal delegate void ResolveToolTipAppearanceCallback( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProperties, System.Windows.Forms.Control control );
}
