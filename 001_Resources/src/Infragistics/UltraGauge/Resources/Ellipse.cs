using System.Drawing;
using System.Drawing.Drawing2D;
namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// This type of primitive draws an ellipse shape.
	/// </summary>
	public class Ellipse : PrimitiveShape
	{
		#region Properties
		private Rectangle _Bounds;
		/// <summary>
		/// This property sets or gets the bounds of the rectangle from which to use
		/// </summary>
		/// <remarks>
		/// <p class="body">The Bounds property cannot be set to an invalid 
		/// rectangle.  For example: Bounds.Width and Bounds.Height must both 
		/// be a value greater than 0.</p>
		/// </remarks>
		[LocalizedDescription("SR_Ellipse_Bounds")]
		public virtual Rectangle Bounds { get { return this._Bounds; } set { this._Bounds = value; } }
		#endregion //Properties

		#region Methods

		#region Clone
		/// <summary>
		/// Creates a new instance of the <b><see cref="Ellipse"/></b> with the same settings as the current instance
		/// </summary>
		/// <returns></returns>
		public virtual Ellipse Clone()
		{
			Ellipse ellipse = new Ellipse();
			ellipse.Bounds = this.Bounds;
			if (this.BrushElement != null)
				ellipse.BrushElement = this.BrushElement.OnClone() as BrushElement;
			if (this.StrokeElement != null)
				ellipse.StrokeElement = this.StrokeElement.Clone();
			ellipse.Key = this.Key;
			return ellipse;
		}

		/// <summary>
		/// Creates a copy of the current instance
		/// </summary>
		/// <returns></returns>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}
		#endregion //Clone

		#region HitTest

		public override bool HitTest(Point point)
		{
			bool retVal;
			using (GraphicsPath p = new GraphicsPath())
			{
				p.AddEllipse(this.Bounds);
				retVal = p.IsVisible(point);
			}
			return retVal;
		}
		#endregion //HitTest

		#endregion //Methods
	}
}
