using System;
using System.Drawing ;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Internal core gauge.
	/// </summary>
	internal sealed class UltraGaugeCore
	{
		private IGaugeComponent _GaugeComponent ;

		#region Construction
		/// <summary>
		/// Creates a gauge core for the specified gauge component.
		/// </summary>
		/// <param name="gaugeComponent">Gauge component to be rendered</param>
		public UltraGaugeCore( IGaugeComponent gaugeComponent )
		{
			_GaugeComponent = gaugeComponent ;
		}
		#endregion Construction

		#region Action
		/// <summary>
		/// Renders the current state of the control into a target Graphics with a specified size.
		/// </summary>
		/// <param name="graphics">The target Graphics where the output is rendered.</param>
		/// <param name="size">The size to render the output.</param>
		/// <param name="scene">Scene to fill.</param>
		public void Render( Graphics graphics, System.Drawing.Size size, PrimitiveCollection scene )
		{
			if ( GaugeComponent.SmoothingMode == System.Drawing.Drawing2D.SmoothingMode.Default )
				graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias ;
			else
				graphics.SmoothingMode = GaugeComponent.SmoothingMode ;

			graphics.TextRenderingHint = GaugeComponent.TextRenderingHint ;

			Rectangle drawRect = new Rectangle( Point.Empty, size) ;
			
			if ( GaugeComponent.Gauges.Count == 0 && GaugeComponent.Site != null && GaugeComponent.Site.DesignMode )
				graphics.DrawString( SR.GetString( "SR_No_Gauge_Present" ), Text.FONT_DEFAULT, Brushes.Black, drawRect ) ;

			foreach( Gauge gauge in GaugeComponent.Gauges )
			{
				if( gauge.Visible )
				{
					gauge.RenderBounds = drawRect ;
					gauge.FillSceneGraph( scene );
				}
			}

			foreach( GaugeAnnotation annotation in GaugeComponent.Annotations )
			{
				if( annotation.Visible )
					annotation.Render( scene, drawRect ) ;
			}

			foreach( GaugeEffect effect in GaugeComponent.Effects )
			{
				if( effect.Enabled )
					effect.Apply( scene ) ;
			}

			new Infragistics.UltraGauge.Resources.Render.GraphicsRenderer( ).Render( scene, graphics ) ;
		}

		#endregion Action

		#region Private properties

		private IGaugeComponent GaugeComponent
		{
			get
			{
				return _GaugeComponent ;
			}
		}
		
		#endregion Private properties

	}
}
