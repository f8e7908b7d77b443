using System.Drawing;
using System.Drawing.Drawing2D;
namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// This primitive type is responsible for drawing polygon shapes onto the graphics surface.
	/// </summary>
	public class Polygon : PrimitiveShape
	{
		#region Constructor
		/// <summary>
		/// Creates an instance of Polygon
		/// </summary>
		public Polygon(PointF[] points)
		{
			this.Points = points;
		}

		/// <summary>
		/// Creates an instance of Polygon
		/// </summary>
		public Polygon() : this((PointF[])null) { }
		#endregion //Constructor

		#region Properties
		private PointF[] _Points;
		/// <summary>
		/// This propery gets or sets the array of Points used to draw the polygon.
		/// </summary>
		public virtual PointF[] Points { get { return this._Points; } set { this._Points = value; } }
		#endregion //Properties

		#region Methods

		#region Clone
		/// <summary>
		/// Returns a new instance of the Polygon with the same settings as the current instance.
		/// </summary>
		/// <returns></returns>
		public virtual Polygon Clone()
		{
			Polygon polygon = new Polygon();
			if (this.BrushElement != null)
				polygon.BrushElement = this.BrushElement.OnClone() as BrushElement;
			if (this.StrokeElement != null)
				polygon.StrokeElement = this.StrokeElement.Clone();
			polygon.Key = this.Key;
			polygon.Points = this.Points.Clone() as PointF[];
			polygon.SetComponent(this.GaugeComponent);
			return polygon;
		}

		/// <summary>
		/// Returns a copy of the current instance.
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
				p.FillMode = FillMode.Winding;
				p.AddPolygon(this.Points);
				retVal = p.IsVisible(point);
			}
			return retVal;
		}
		#endregion //HitTest

		#endregion //Methods
	}
}
