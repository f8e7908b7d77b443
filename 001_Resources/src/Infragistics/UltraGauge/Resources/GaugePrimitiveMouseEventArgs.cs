using System;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Contains information about mouse events on gauge primitives.
	/// </summary>
    public class GaugePrimitiveMouseEventArgs : EventArgs
	{
		private Primitive			 _Primitive;
		private System.Windows.Forms.MouseEventArgs _MouseEventArgs;

		/// <summary>
		/// Creates a new GaugePrimitiveMouseEventArgs instance.
		/// </summary>
		/// <param name="primitive">The Primitive object underneath the mouse.</param>
		/// <param name="mouseEventArgs">The MouseEventArgs instance associated with this event.</param>
		public GaugePrimitiveMouseEventArgs(Primitive primitive, System.Windows.Forms.MouseEventArgs mouseEventArgs )
		{
			this._Primitive = primitive;
			this._MouseEventArgs = mouseEventArgs;
		}

		/// <summary>
		/// The Primitive object underneath the mouse.
		/// </summary>
		public virtual Primitive Primitive
		{
			get
			{
				return this._Primitive;
			}
		}

		/// <summary>
		/// The MouseEventArgs instance associated with this event.
		/// </summary>
		public virtual System.Windows.Forms.MouseEventArgs MouseEventArgs
		{
			get
			{
				return this._MouseEventArgs;
			}
		}
	}
}
