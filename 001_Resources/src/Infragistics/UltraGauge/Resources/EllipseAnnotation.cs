namespace Infragistics.UltraGauge.Resources
{
	using System.ComponentModel;
	using System.Drawing;
	using Infragistics.Win.UltraWinGauge;

	/// <summary>
	/// An ellipse that may optionally has a label.
	/// </summary>
	public class EllipseAnnotation : BoundedAnnotation
	{
		#region Private members

		private LabelAppearance _Label;

		#endregion //Private members

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="EllipseAnnotation"/> cass.
		/// </summary>
		/// <param name="gaugeComponent">The <see cref="IGaugeComponent"/> that is associated with the object.</param>
		protected internal EllipseAnnotation(IGaugeComponent gaugeComponent)
			: base(gaugeComponent)
		{
			_Label = new LabelAppearance(gaugeComponent);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EllipseAnnotation"/> cass.
		/// </summary>
		public EllipseAnnotation()
			: this(null)
		{
		}
		#endregion //Constructors

		#region Public Properties

		#region Label

		/// <summary>
		/// Gets a <see cref="LabelAppearance"/> that represents the default label style for the scale.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("SR_EllipseAnnotation_Label")]
		public virtual LabelAppearance Label
		{
			get { return _Label; }
		}

		/// <summary>
		/// Returns true if the component should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeLabel()
		{
			return _Label != null && _Label.ShouldSerialize();
		}

		#endregion //Label	

		#endregion //Public Properties

		#region Methods

		#region Public Methods
		/// <summary>
		/// Returns a copy of the instance.
		/// </summary>
		/// <returns>The object that is the copy of the instance.</returns>
		public virtual EllipseAnnotation Clone()
		{
			EllipseAnnotation ann = new EllipseAnnotation();

			ann.Bounds = this.Bounds;
			ann.BoundsMeasure = this.BoundsMeasure;

			if (this.BrushElement != null)
				ann.BrushElement = this.BrushElement.OnClone() as BrushElement;

			if (this.StrokeElement != null)
				ann.StrokeElement = this.StrokeElement.Clone();

			ann.SetComponent(this.GaugeComponent);
			ann.Visible = this.Visible;
			ann.Key = this.Key;
			ann._Label = this.Label.Clone();
			return ann;
		}
		#endregion //Public Methods

		#region Internal/Protected Methods

		/// <summary>
		/// Called to clone the item.
		/// </summary>
		/// <returns>The cloned object</returns>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Renders the ellipse annotation
		/// </summary>
		/// <param name="scene">The collection of primitives that define the scene to be rendered.</param>
		/// <param name="sourceRect">The bounds of the source collection of primitives.</param>
		public override void Render(PrimitiveCollection scene, System.Drawing.Rectangle sourceRect)
		{
			// Use the FormatString property on the annotation's Label property
			string textString = LabelFormatter.ReplaceKeywords(this.GaugeComponent, null, this.Label.FormatString);

			System.Drawing.Rectangle resolvedBounds = this.GetBounds(textString, this.Label.Font, sourceRect);

			// Create the ellipse for the annotation's bounds and add it to the scene
			Ellipse ellipse = new Ellipse();
			ellipse.Element = this;
			ellipse.BrushElement = this.BrushElement;

			ellipse.StrokeElement = this.StrokeElement;

			ellipse.Bounds = resolvedBounds;
			scene.Add(ellipse);

			// Create the annotation's text and add it to the scene
			Text textElement = new Text();
			textElement.Bounds = resolvedBounds;
			textElement.BrushElement = this.Label.BrushElement;
			textElement.TextString = textString;
			textElement.Font = this.Label.Font;
			textElement.Element = this;
			textElement.RotationAngle = this.Label.RotationAngle;
			scene.Add(textElement);
		}

		/// <summary>
		/// Sets the <see cref="GaugeComponent"/> property
		/// </summary>
		/// <param name="gaugeComponent">The <see cref="IGaugeComponent"/> that is associated with the object.</param>
		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);
			this.Label.SetComponent(gaugeComponent);
		}

		/// <summary>
		/// Returns true if the object should be serialized.
		/// </summary>
		internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize()
				|| this.ShouldSerializeLabel();
		}
		#endregion //Internal/Protected Methods

		#region Overridden Methods

		/// <summary>
		/// Debugging helper
		/// </summary>
		/// <returns>A string that describes the annotation.</returns>
		public override string ToString()
		{
			string str = "Ellipse Annotation";

			if (this.Key != null && this.Key.Length > 0)
				str += ": " + this.Key;

			return str;
		}

		#endregion //Overridden Methods
		#endregion //Methods
	}
}
