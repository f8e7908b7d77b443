using System.Drawing;
using System.Drawing.Drawing2D;
namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// This primitive type is responsible for managing Clip and SmoothingMode settings on the render area.
	/// </summary>
	public class GraphicsContext : Primitive
	{
		#region Properties

		private bool _ResetClip;
		/// <summary>
		/// If true, disables the ClipPath 
		/// </summary>
		public virtual bool ResetClip { get { return this._ResetClip; }set{ this._ResetClip = value; } }


		private Rectangle _ClipBounds;
		/// <summary>
		/// This property sets the bounds to use if ClipBounds is enabled.
		/// </summary>
		public virtual Rectangle ClipBounds { get { return this._ClipBounds; } set { this._ClipBounds = value; } }

		private bool _ChangeSmoothingMode;
		internal bool ChangeSmoothingMode { get { return this._ChangeSmoothingMode; } set { this._ChangeSmoothingMode = value; } }

		/// <summary>
		/// Sets the SmoothingMode anti-aliasing, and text rendering quality of the GaugeGraphics surface.
		/// </summary>
		/// <param name="mode"></param>
		public virtual void SetSmoothingMode(SmoothingMode mode)
		{
			this.ChangeSmoothingMode = true;
			this.SmoothingMode = mode;
		}


		
		private SmoothingMode _SmoothingMode;
		internal SmoothingMode SmoothingMode { get { return this._SmoothingMode; } set { this._SmoothingMode = value; } }

		private GraphicsPath _ClipPath;
		/// <summary>
		/// Sets the GraphicsPath of the clip
		/// </summary>
		public virtual GraphicsPath ClipPath { get { return this._ClipPath; } set { this._ClipPath = value; } }

		private CombineMode _CombineMode;
		public virtual CombineMode CombineMode { get { return this._CombineMode; } set { this._CombineMode = value; } }
		#endregion //Properties

		#region Methods

		#region Clone
		/// <summary>
		/// Creats a new instance of the type with the same settings as the current instance
		/// </summary>
		/// <returns></returns>
		public virtual GraphicsContext Clone()
		{
			GraphicsContext graphicsContext = new GraphicsContext();
			graphicsContext.ClipBounds = this.ClipBounds;
			graphicsContext.SetComponent(this.GaugeComponent);
			graphicsContext.Key = this.Key;
			graphicsContext.ResetClip = this.ResetClip;
			graphicsContext.SmoothingMode = this.SmoothingMode;
			graphicsContext.ChangeSmoothingMode = this.ChangeSmoothingMode;
			graphicsContext.CombineMode = this.CombineMode;
			if(this.ClipPath != null)
				graphicsContext.ClipPath = this.ClipPath.Clone() as GraphicsPath;

			return graphicsContext;
		}

		/// <summary>
		/// Invoked by various internal objects, create and return a copy of this object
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
