using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using Infragistics.Win.UltraWinGauge;
namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// This primitive type is responsible for drawing text on the graphics surface.
	/// </summary>
	public class Text : Primitive
	{
		#region Constructor
		/// <summary>
		/// Creates an instance of Text
		/// </summary>
		public Text()
		{
		}
		#endregion //Constructor

		#region Properties
		private Font _Font = FONT_DEFAULT;
		/// <summary>
		/// This property sets or gets the font used to draw the text.
		/// </summary>
		public virtual Font Font { get { return this._Font; } set{ this._Font = value; } }
		internal static readonly Font FONT_DEFAULT = new Font("Arial", 8);

		private double _RotationAngle;
		/// <summary>
		/// This property sets or gets the rotation angle of the text.
		/// </summary>
		public virtual double RotationAngle { get { return this._RotationAngle; } set { this._RotationAngle = value; } }


		private string _TextString;
		/// <summary>
		/// Sets or gets the text string used in drawing the text.
		/// </summary>
		public virtual string TextString { get { return this._TextString; } set{ this._TextString = value; } }


		private Rectangle _Bounds;
		/// <summary>
		/// This property sets or gets the bounds of the rectangle from which to use
		/// </summary>
		/// <remarks>
		/// <p class="body">The Bounds property cannot be set to an invalid 
		/// rectangle.  For example: Bounds.Width and Bounds.Height must both 
		/// be a value greater than 0.</p>
		/// </remarks>
		public virtual Rectangle Bounds { get { return this._Bounds; } set { this._Bounds = value; } }

		/// <summary>
		/// Sets or gets the BrushElement used to draw the text.
		/// </summary>
		/// <remarks>
		/// <p class="body">Only the first <see cref="Infragistics.UltraGauge.Resources.BrushElement"/> in the <see cref="Infragistics.UltraGauge.Resources.BrushElements"/> collection is taken into account to draw the text. However it is possible to assign more <see cref="Infragistics.UltraGauge.Resources.BrushElement"/> objects to the <see cref="Infragistics.UltraGauge.Resources.BrushElements"/> collection.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual BrushElement BrushElement
		{
			get
			{
				if (this.BrushElements != null && this.BrushElements.Count > 0)
					return this.BrushElements[0];
				else
					return null;
			}
			set
			{
				this.BrushElements.Clear();
				this.BrushElements.Add(value);
			}
		}

		private BrushElementCollection _BrushElements = new BrushElementCollection();
		/// <summary>
		/// Gets a collection of <see cref="Infragistics.UltraGauge.Resources.BrushElement"/> objects to draw text.
		/// </summary>
		/// <remarks>
		/// <p class="body">Only the first <see cref="Infragistics.UltraGauge.Resources.BrushElement"/> in the <see cref="Infragistics.UltraGauge.Resources.BrushElements"/> collection is taken into account to draw the text. However it is possible to assign more <see cref="Infragistics.UltraGauge.Resources.BrushElement"/> objects to the <see cref="Infragistics.UltraGauge.Resources.BrushElements"/> collection.</p>
		/// </remarks>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public BrushElementCollection BrushElements { get { return this._BrushElements; } }
		#endregion //Properties

		#region Methods
		#region Clone
		/// <summary>
		/// Clones the current instance
		/// </summary>
		/// <returns></returns>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Creates a copy of the current instance
		/// </summary>
		/// <returns></returns>
		public virtual Text Clone()
		{
			Text text = new Text();
			text.Font = this.Font;
			text.SetComponent(this.GaugeComponent);
			if (this.BrushElement != null)
				text.BrushElement = this.BrushElement.OnClone() as BrushElement;
			text.TextString = this.TextString;
			text.Key = this.Key;

			return text;
		}
		#endregion //Clone

		#region Hittest for Text
		public override bool HitTest(Point point)
		{
			if (point.X >= Bounds.Left)
				if (point.X <= Bounds.Right)
					if (point.Y >= Bounds.Top)
						if (point.Y <= Bounds.Bottom)
						{
							return true;
						}
			return false;
		}
		#endregion //Hittest for Text

		#endregion //Methods
	}
}
