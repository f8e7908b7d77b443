namespace Infragistics.UltraGauge.Resources
{
	using System;
	using System.ComponentModel;
	using Infragistics.Win.UltraWinGauge;

	/// <summary>
	/// Abstract class that represents a gauge annotation whose bounds are specified by the developer.
	/// </summary>
	public abstract class BoundedAnnotation : GaugeAnnotation
	{
		#region Private Members

		private System.Drawing.Rectangle _Bounds = System.Drawing.Rectangle.Empty;
		private Measure _BoundsMeasure;
		private BrushElementCollection _BrushElements = new BrushElementCollection();
		private StrokeElement _StrokeElement;

		#endregion //Private Members

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="BoundedAnnotation"/> class.
		/// </summary>
		protected BoundedAnnotation( IGaugeComponent gaugeComponent )
			: base( gaugeComponent )
		{
			// We will *always* have a stroke element for each annotation.
			//
			_StrokeElement = new StrokeElement( gaugeComponent ); 
		}

		#endregion //Constructors

		#region Public Properties

		#region Bounds

		/// <summary>
		/// Gets/sets the size and location of the annotation.
		/// </summary>
		[LocalizedDescription("SR_BoundedAnnotation_Bounds")]
		[DefaultValue(typeof(System.Drawing.Rectangle), "0, 0, 0, 0")]
		public virtual System.Drawing.Rectangle Bounds
		{
			get { return _Bounds; }
			set
			{
				_Bounds = value;

				Invalidate();
			}
		}

		#endregion //Bounds

		#region BoundsMeasure

		/// <summary>
		/// Gets/sets the unit of measure used when interpreting the initial bounds of the annotation.
		/// </summary>
		[LocalizedDescription("SR_BoundedAnnotation_Measure")]
		[DefaultValue(Measure.Pixels)]
		public virtual Measure BoundsMeasure
		{
			get { return _BoundsMeasure; }
			set
			{
				_BoundsMeasure = value;

				Invalidate();
			}
		}

		#endregion //BoundsMeasure	

		#region BrushElement

		/// <summary>
		/// Gets/sets the brush used for normal color of the annotation.
		/// </summary>
		/// <seealso cref="BrushElements"/>
		[LocalizedDescription("SR_BoundedAnnotation_BrushElement")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual BrushElement BrushElement
		{
			get
			{
				if (this.BrushElements != null && this.BrushElements.Count > 0)
					return this.BrushElements[0];

				return null;
			}
			set
			{
				this.BrushElements.Clear();
				this.BrushElements.Add(value);

				if (value != null)
					value.SetComponent(this.GaugeComponent);

				this.Invalidate();
			}
		}

		#endregion BrushElement 

		#region BrushElements

		/// <summary>
		/// Returns the collection of that the annotation is using.
		/// </summary>
		/// <seealso cref="BrushElement"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public BrushElementCollection BrushElements
		{
			get { return _BrushElements; }
		}

		/// <summary>
		/// Returns true if the collection contains a non-null items.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBrushElements()
		{
			return ( _BrushElements != null) && _BrushElements.ShouldSerialize();
		}

		#endregion //BrushElements	

		#region StrokeElement

		/// <summary>
		/// Gets/sets the stroke element used to stroke the border for the annotation.
		/// </summary>
		[LocalizedDescription("SR_BoundedAnnotation_StrokeElement")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public virtual StrokeElement StrokeElement
		{
			get { return _StrokeElement; }
			set 
			{ 
				_StrokeElement = value;

				Invalidate();
			}
		}

		/// <summary>
		/// Returns true if there is at least one stroke.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStrokeElement()
		{
			return _StrokeElement != null && _StrokeElement.ShouldSerialize();
		}
		#endregion // StrokeElement
		#endregion // Public Properties
		#region Internal/Protected Methods
		#region ShouldSerialize

		internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize() ||
				this.ShouldSerializeBrushElements() ||
				this.ShouldSerializeStrokeElement() ||
				!_Bounds.IsEmpty ||
				_BoundsMeasure != Measure.Pixels;
		}

		#endregion //ShouldSerialize

		#region GetBounds

		/// <summary>
		/// Used to determine the size and location of a rectangular area that the annotation can occupy.
		/// </summary>
		/// <param name="text">The text of the annotation.</param>
		/// <param name="font">The font used for the text.</param>
		/// <param name="sourceRect">The source rectangle for the collection.</param>
		/// <returns>A Rectangle extending from the specified source rect with the indicated size and location.</returns>
		protected virtual System.Drawing.Rectangle GetBounds(string text, System.Drawing.Font font, System.Drawing.Rectangle sourceRect)
		{
			System.Drawing.Rectangle resolvedBounds;
			if (this.BoundsMeasure == Measure.Percent)
			{
				resolvedBounds = new System.Drawing.Rectangle(
					(int)(sourceRect.Left + (sourceRect.Width * (this.Bounds.Left / 100d))),
					(int)(sourceRect.Top + (sourceRect.Height * (this.Bounds.Top / 100d))),
					(int)(sourceRect.Width * (this.Bounds.Width / 100d)),
					(int)(sourceRect.Height * (this.Bounds.Height / 100d)));
			}
			else
			{
				resolvedBounds = this.Bounds;
			}

			// Add 10% for padding
			System.Drawing.SizeF size = Geometry.Inflate(Platform.GetStringSizePixels(text, font), 1.1f);

			if (resolvedBounds.Height == 0)
				resolvedBounds.Height = (int)Math.Ceiling(size.Height);

			if (resolvedBounds.Width == 0)
				resolvedBounds.Width = (int)Math.Ceiling(size.Width);

			return resolvedBounds;
		}

		#endregion // GetBounds

		#region SetComponent

		/// <summary>
		/// Sets the <see cref="GaugeComponent"/> property
		/// </summary>
		/// <param name="gaugeComponent">The <see cref="IGaugeComponent"/> that is associated with the object.</param>
		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);

			if (this.BrushElement != null)
				this.BrushElement.SetComponent(gaugeComponent);

			if (this.StrokeElement != null)
				this.StrokeElement.SetComponent(gaugeComponent);
		}

		#endregion //SetComponent

		#endregion //Internal/Protected Methods
	}
}
