/*
 * Declares the delegates for gauge events, each taking a sender and its own event arguments type;
 * the collection item added handler is internal, the other four are public.
 */
namespace Infragistics.UltraGauge.Resources
{
	internal delegate void GaugeCollectionItemAddedEventHandler( object sender, GaugeCollectionItemAddedEventArgs e );

	public delegate void GaugePrimitiveMouseEventHandler( object sender, GaugePrimitiveMouseEventArgs e );

	public delegate void MarkerEventHandler( object sender, MarkerEventArgs e );

	public delegate void RangeEventHandler( object sender, RangeEventArgs e );

	public delegate void RenderLabelEventHandler( object sender, RenderLabelEventArgs e );
}
