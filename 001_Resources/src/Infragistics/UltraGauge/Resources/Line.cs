using System.Drawing;
namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// This primitive type provides the logic for rendering a line on the graphics surface
	/// </summary>
	public class Line : Primitive
	{
		#region Properties

		private Point _p1;
		/// <summary>
		/// Sets the start position of the line
		/// </summary>
		public virtual Point P1 { get { return this._p1; } set { this._p1 = value; } }

		private Point _p2;
		/// <summary>
		/// Sets the end of the line
		/// </summary>
		public virtual Point P2 { get { return this._p2; } set { this._p2 = value; } }

		private StrokeElement _StrokeElement;
		/// <summary>
		/// This property sets or gets the StrokeElement used to draw the line.
		/// </summary>
		/// <remarks>
		/// <p class="body">DashCap Syle effects the start and end points of the line.</p>
		/// </remarks>
		public virtual StrokeElement StrokeElement { get { return this._StrokeElement; } set { this._StrokeElement = value; } }
		#endregion //Properties

		#region Methods

		#region Clone
		/// <summary>
		/// Creates a new instance of the <b><see cref="Line"/></b> with the same settings as the current instance.
		/// </summary>
		/// <returns></returns>
		public virtual Line Clone()
		{
			Line line = new Line();
			line.Key = this.Key;
			line.P1 = this.P1;
			line.P2 = this.P2;
			if (this.StrokeElement != null)
				line.StrokeElement = this.StrokeElement.Clone();
			line.SetComponent(this.GaugeComponent);
			return line;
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

		#endregion //Methods
	}
}
