/*
 * Defines what a gauge component must expose: invalidation, site, bounds, version, smoothing and
 * text rendering settings, the effect, gauge and annotation collections, a design mode flag, and
 * methods that report label rendering and marker value changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraGauge.Resources
{
	public interface IGaugeComponent
	{
		void					Invalidate();

		ISite					Site { get; }
		Rectangle				Bounds { get; }

		string					Version { get; }

		SmoothingMode			SmoothingMode { get; }

		TextRenderingHint		TextRenderingHint { get; }

		GaugeEffectCollection	Effects { get; }

		GaugeCollection			Gauges { get; }

		GaugeAnnotationCollection Annotations					{ get; }

		void					OnRenderLabel				( RenderLabelEventArgs e );

		bool					DesignMode					{ get; }

		void					OnMarkerValueChanged		( MarkerEventArgs e );
	}
}
