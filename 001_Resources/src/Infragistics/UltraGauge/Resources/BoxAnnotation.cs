using System.ComponentModel;


using Infragistics.Shared;
using Infragistics.Win.UltraWinGauge;
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	#region BoxAnnotation Class

	/// <summary>
	/// An annotation in a gauge that represents a box.
	/// </summary>
	public class BoxAnnotation : BoundedAnnotation
	{
		#region Member Variables

		private double	_CornerExtent = 0;
		private LabelAppearance _Label;

		#endregion //Member Variables

		#region Constructor
		/// <summary>
		/// Creates a new BoxAnnotation instance.
		/// </summary>
		/// <param name="gaugeComponent">The IGaugeComponent instance this annotation belongs to.</param>
		protected internal BoxAnnotation( IGaugeComponent gaugeComponent ) : base( gaugeComponent ) 
		{
			
			this._Label = new LabelAppearance( gaugeComponent );
		}

		/// <summary>
		/// Creates a new BoxAnnotation instance.
		/// </summary>
		public BoxAnnotation() : this( null )
		{
		}

		#endregion Constructor

		#region Base Class Overrides

		/// <summary>
		/// Adds the primitives for this annotation to the scene.
		/// </summary>
		public override void Render( PrimitiveCollection scene, Rectangle sourceRect )
		{

			string formattedText = LabelFormatter.ReplaceKeywords( this.GaugeComponent, null, this.Label.FormatString );

			Rectangle bounds = this.GetBounds( formattedText, this.Label.Font, sourceRect );

			// add box
			Box box = new Box( );
			box.Element			 = this;
			box.BrushElement	 = this.BrushElement;
			box.StrokeElement	 = this.StrokeElement;
			box.Bounds			 = bounds;
			box.CornerExtent	 = this.CornerExtent;

			scene.Add(box);

			// Add text
			Text text = new Text();
			text.Bounds			= bounds;
			text.BrushElement	= this.Label.BrushElement;
			text.TextString		= formattedText;
			text.Font			= this.Label.Font;
			text.Element		= this;
			text.RotationAngle  = this.Label.RotationAngle;
			scene.Add( text );
		}
		#endregion //Base Class Overrides

		#region Public Properties

		#region CornerExtent
		
		/// <summary>
		/// Gets/sets the amount by which the corners are inset from the square. Value must be between 0 and 50 percent. (Optional)
		/// </summary>
		/// <remarks>
		/// <p class="body">You can round the corners of the box by setting the CornerExtent property of the box 
		/// to a value greater than 0. The extent is expressed in terms of percentage of the width and height of the box.</p>
		/// <p class="body">For the corner to be symmetric, the amount by which the corners are inset is the same 
		/// along the horizontal (x) direction and the vertical (y) direction.</p>
		/// <p class="body">CornerExtent must be a value between 0 and 50 percent inclusive. A value of 0 specifies 
		/// that the annotation is a square or a rectangle, while a value of 50 percent specifies that it is  
		/// an ellipse or a circle. A value of 25 percent results in the corners being inset by one-quarter of the horizontal 
		/// and vertical extents.</p>
		/// </remarks>
		[DefaultValue( 0.0 )]
		[LocalizedDescription("SR_BoxAnnotation_CornerExtent")]
		public virtual double CornerExtent
		{
			get
			{
				return this._CornerExtent;
			}
			set
			{
				this._CornerExtent = value;

				this.Invalidate();
			}
		}
		#endregion CornerExtent

		#region Label 

		/// <summary>
		/// Gets/sets a LabelAppearance object describing the appearance of the label for this annotation. (Optional)
		/// </summary>
		[LocalizedDescription("SR_BoxAnnotation_Label")]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility ( DesignerSerializationVisibility.Content )]
		public virtual LabelAppearance Label
		{
			get
			{
				return this._Label;
			}
		}

		/// <summary>
		/// Returns true if the Label property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeLabel()
		{
			return this._Label != null && this._Label.ShouldSerialize();
		}

				#endregion Label

		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Creates a new copy of this annotation.
		/// </summary>
		/// <remarks>
		/// <p class="body">The returned value will be a copy of this instance, and can be added to the Annotations collection of a different Gauge instance for example.</p>
		/// </remarks>
		/// <returns>A copy of this BoxAnnotation.</returns>
		public virtual BoxAnnotation Clone()
		{
			BoxAnnotation newInstance = new BoxAnnotation();

			// General
			newInstance.Bounds = this.Bounds;
			newInstance.BoundsMeasure = this.BoundsMeasure;

			// Brush
			if (null != this.BrushElement)
			{
				newInstance.BrushElement = this.BrushElement.OnClone() as BrushElement;
			}

			// Outline
			if (null != this.StrokeElement)
			{
				newInstance.StrokeElement = this.StrokeElement.Clone();
			}

			newInstance.SetComponent(this.GaugeComponent);
			newInstance.Visible = this.Visible;
			newInstance.Key		= this.Key;

			// Special properties
			newInstance._Label = this.Label.Clone();
			newInstance.CornerExtent = this.CornerExtent;

			return newInstance;
		}

		#endregion //Public Methods 

		#region Overrides

		
		/// <summary>
		/// Creates a copy of this <see cref="GaugeCollectionObject"/> instance.
		/// </summary>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}
		

		/// <summary>
		/// Returns a string representation of this instance
		/// </summary>
		public override string ToString()
		{
			string result = "Box Annotation";

			if ( null != this.Key && this.Key.Length > 0 )
				result += ": " + this.Key;

			return result;
		}		

		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);
			this.Label.SetComponent(gaugeComponent);
		}		

		internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize() || ShouldSerializeLabel() || 
				this._CornerExtent != 0;
		}

		#endregion //Overrides
	}

	#endregion BoxAnnotation Class
}
