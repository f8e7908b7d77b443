/*
 * Lets an implementing type hand out its Axis through one method.
 */
namespace Infragistics.UltraGauge.Resources
{
	public interface IHaveAxis
	{
		Axis					GetAxis();
	}
}
