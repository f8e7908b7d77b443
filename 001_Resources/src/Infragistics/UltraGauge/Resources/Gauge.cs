using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Base class for gauge shapes.
	/// </summary>
	public abstract class Gauge : GaugeCollectionObject
	{

		#region Constructors

		/// <summary>
		/// Initializes a Gauge instance.
		/// </summary>
		protected Gauge()
			: this( null )
		{
		}

		/// <summary>
		/// Initializes a Gauge instance.
		/// </summary>
		/// <param name="gaugeComponent">Gauge component the gauge is in.</param>
		protected Gauge( IGaugeComponent gaugeComponent )
			: base( gaugeComponent )
		{
			this.StrokeElement = new StrokeElement( gaugeComponent );
			this.Margin = new Margin( 2, 2, 2, 2 );

			this.Margin.SetComponent( gaugeComponent );
		}
		
		#endregion Constructors

		#region Member Variables

		private Rectangle _RenderBounds = Rectangle.Empty;

		private Rectangle _Bounds = Rectangle.Empty;
		private Measure _BoundsMeasure;

		private BrushElementCollection _BrushElements = new BrushElementCollection( );

		private StrokeElement _StrokeElement;
		private SmoothingMode _SmoothingMode;
		private double _CornerExtent;
		private Margin _Margin = new Margin( 2, 2, 2, 2 );
		private bool _Square;
		private bool _Visible = true;

		#endregion Member Variables

		#region Utilities

		internal protected Rectangle RenderBounds
		{
			get
			{
				return _RenderBounds;
			}
			set
			{
				_RenderBounds = value;
			}
		}

		internal static Rectangle ResolveBounds(Rectangle bounds, Rectangle renderBounds, Measure boundsMeasure)
		{
			Rectangle result;
			if (bounds == Rectangle.Empty)
				result = renderBounds;
			else
			{
				switch (boundsMeasure)
				{
					case Measure.Percent:
					result = Geometry.ResolvePixelBounds(renderBounds, bounds);
					break;
					default:
					result = bounds;
					break;
				}
			}

			if (result.Height == 0)
				result = new Rectangle(result.Location, new Size(result.Width, renderBounds.Height));
			if (result.Width == 0)
				result = new Rectangle(result.Location, new Size(renderBounds.Width, result.Height));
			return result;
		}
		
		protected virtual void ResolveRenderBounds()
		{
			if (this.RenderBounds == Rectangle.Empty && this.GaugeComponent != null)
				this.RenderBounds = this.GaugeComponent.Bounds;

			// Constrain the render bounds if Square is true
			if (this.Square)
				this.RenderBounds = Geometry.ConstrainToSquareBounds(this.RenderBounds);

			Rectangle renderBounds = Gauge.ResolveBounds(this.Bounds, this.RenderBounds, this.BoundsMeasure );

			this.RenderBounds = renderBounds;

			// apply margin if specified
			if ( null != this.Margin )
			{
				if ( this.Margin.Measure == Measure.Pixels )
				{
					// pixels

					renderBounds = this.RenderBounds =	new Rectangle( 
						(int)(this.RenderBounds.Left + this.Margin.Left), 
						(int)(this.RenderBounds.Top  + this.Margin.Top), 
						(int)(this.RenderBounds.Width - this.Margin.Left - this.Margin.Right ), 
						(int)(this.RenderBounds.Height - this.Margin.Top  - this.Margin.Bottom ) );
				}
				else
				{
					// percent
					Rectangle r = this.RenderBounds;
					double pw = r.Width / 100.0, 
							 ph = r.Height / 100.0;

					double ml, mt;
					ml = this.Margin.Left * pw;
					mt = this.Margin.Top * ph;

					renderBounds = this.RenderBounds = new Rectangle((int)(this.RenderBounds.Left + ml), 
						(int)(this.RenderBounds.Top  + mt ), 
						(int)(this.RenderBounds.Width - ml - this.Margin.Right * pw ), 
						(int)(this.RenderBounds.Height - mt - this.Margin.Bottom * ph ) );
				}
			}
		}
		#endregion Utilities

		#region FillSceneGraph
		/// <summary>
		/// Defines the graphical representation of the Gauge and adds all components to a PrimitiveCollection.
		/// </summary>
		/// <param name="scene">The collection the primitives are added to.</param>
		public virtual void FillSceneGraph(PrimitiveCollection scene)
		{
			GraphicsContext graphicsContext = new GraphicsContext();

			if (this.SmoothingMode != SmoothingMode.Default)
				graphicsContext.SetSmoothingMode(this.SmoothingMode);
			scene.Add(graphicsContext);

			this.ResolveRenderBounds();

			
			Box root = new Box( );
			root.Bounds = this.RenderBounds;
			root.BrushElement = this.BrushElement;
			root.StrokeElement = this.StrokeElement;
			root.Element = this;
			root.CornerExtent = this.CornerExtent;

			scene.Add( root );
		}
		#endregion FillSceneGraph

		#region Public Properties

		#region Bounds 

		/// <summary>
		/// Gets or sets the bounding rectangle of the gauge (empty by default). 
		/// </summary>
		/// <remarks>
		/// <p class="body">The gauge is rendered within the region defined by the bounding rectangle.</p>
		/// <p class="body">The default empty rectangle means to use the current gauge area within which the 
		/// gauge is displayed.</p>
		/// <p class="body">This property can also be specified in pixels or percentages.</p>
		/// </remarks>
		/// <seealso cref="BoundsMeasure"/>
		/// <seealso cref="Margin"/>
		/// <seealso cref="ScaleComponent.MarginMeasure"/>
		/// <seealso cref="ScaleComponent.Margin"/>
		[DefaultValue( typeof( Rectangle ), "0, 0, 0, 0" )]
		[LocalizedDescription("SR_Gauge_Bounds")]
		public virtual Rectangle Bounds
		{
			get
			{
				return this._Bounds;
			}
			set
			{
				this._Bounds = value;

				this.Invalidate();
			}
		}

		#endregion Bounds 

		#region BoundsMeasure 

		/// <summary>
		/// Gets or sets the measure used for the component's bounding rectangle.
		/// </summary>
		/// <remarks>
		/// <p class="body">The bounding rectangle can be specified in pixels, or in percentage. This property controls 
		/// which measure is used.</p>
		/// </remarks>
		/// <seealso cref="Bounds"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.Measure"/>
		/// <seealso cref="Margin"/>
		/// <seealso cref="ScaleComponent.Margin"/>
		/// <seealso cref="ScaleComponent.MarginMeasure"/>
		/// <seealso cref="GaugeControl.MeasurementMode"/>
		[DefaultValue( Measure.Pixels )]
		[LocalizedDescription("SR_Gauge_BoundsMeasure")]
		public virtual Measure BoundsMeasure
		{
			get
			{
				return this._BoundsMeasure;
			}
			set
			{
				this._BoundsMeasure = value;

				this.Invalidate();
			}
		}

		#endregion BoundsMeasure 

		#region BrushElement

		/// <summary>
		/// Gets/sets the brush element of the gauge. (Optional)
		/// </summary>
		
		[LocalizedDescription("SR_Gauge_BrushElement")]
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

				if ( null != value )
					value.SetComponent( this.GaugeComponent );

				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets a collection of brush elements used to define the appearance of the gauge.
		/// <para>There are three properties available to define the background of a gauge:</para>
		/// <para></para><para>A "solid" BrushElement class used for drawing a solid fill, </para>
		/// <para></para><para>a "gradient" GradientBrushElement, used for drawing a gradient, and </para>
		/// <para></para><para>a "picture" PictureBrushElement, used for tiling an area with an image.</para>
		/// <para>You can set the BrushElements of the gauge to a collection of>1 BrushElements to create custom background colors</para>
		/// </summary>

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public BrushElementCollection BrushElements
		{
			get
			{
				return this._BrushElements;
			}
		}

		/// <summary>
		/// Returns true if the BrushElements property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBrushElements()
		{
			return null != this._BrushElements ? this._BrushElements.ShouldSerialize() : false;
		}		

		#endregion BrushElement

		#region StrokeElement

		/// <summary>
		/// Gets or sets a StrokeElement instance which defines the appearance of the outline of the gauge.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("SR_Gauge_StrokeElement")]
		public virtual StrokeElement StrokeElement
		{
			get
			{
				return this._StrokeElement;
			}
			set
			{
				this._StrokeElement = value;

				if ( null != value )
					value.SetComponent( this.GaugeComponent );

				this.Invalidate();
			}
		}

		#endregion StrokeElement

		#region ShouldSerializeStrokeElement

		/// <summary>
		/// Returns true if the StrokeElement property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStrokeElement()
		{
			return null != this._StrokeElement ? this._StrokeElement.ShouldSerialize() : false;
		}
		#endregion ShouldSerializeStrokeElement

		#region Margin
		/// <summary>
		/// Gets or sets the margins used for the Gauge.
		/// </summary>
		/// <remarks>
		/// <p class="body">The margins can be specified in pixels, or in percentage. This property controls which measure is used.</p>
		/// </remarks>
		/// <seealso cref="Gauge.Bounds"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.Margin"/>
		/// <seealso cref="Gauge.BoundsMeasure"/>
		/// <seealso cref="ScaleComponent.Margin"/>
		/// <seealso cref="ScaleComponent.MarginMeasure"/>
		/// <seealso cref="GaugeControl.MeasurementMode"/>
		[DefaultValue( typeof( Margin ), "2, 2, 2, 2, Pixels" )]
		[LocalizedDescription("SR_Gauge_Margin")]
		public virtual Margin Margin
		{
			get
			{
				return this._Margin;
			}
			set
			{
				this._Margin = value;

				if ( null != value )
					value.SetComponent( this.GaugeComponent );
				
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets/sets the marging value.
		/// </summary>
		[PersistenceMode( PersistenceMode.Attribute)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[DefaultValue( typeof( Margin ),  "2, 2, 2, 2, Pixels" )]
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual string MarginString
		{
			get
			{
				if ( this.Margin == null )
					return null;

				Margin.MarginConverter mc = new Margin.MarginConverter();
				return mc.ConvertTo( this.Margin, typeof( string ) ) as string;
			}
			set
			{
				Margin.MarginConverter mc = new Margin.MarginConverter();
				this.Margin = ( mc.ConvertFrom( value ) ) as Margin;
			}
		}

		#endregion //Margin

		#region Smoothing Mode

		/// <summary>
		/// Gets/sets the SmoothingMode desired when rendering the gauge and its contents.
		/// </summary>
		[DefaultValue(SmoothingMode.Default)]
		[LocalizedDescription("Smoothing mode used for rendering this gauge and all its components.")]
		public virtual SmoothingMode SmoothingMode
		{
			get
			{
				return this._SmoothingMode;
			}
			set
			{
				this._SmoothingMode = value;
				this.Invalidate();
			}
		}


		#endregion Smoothing Mode

		#region Visible

		/// <summary>
		/// Gets or sets a value indicating whether the gauge is visible (true by default).
		/// </summary>
		/// <remarks>
		/// <p class="body">The gauge is not rendered if it is not visible.</p>
		/// </remarks>
		[DefaultValue(true)]
		[LocalizedDescription("SR_Gauge_Visible")]
		public virtual bool Visible
		{
			get
			{
				return this._Visible;
			}
			set
			{
				this._Visible = value;
				this.Invalidate();
			}
		}

		#endregion Visible

		#region CornerExtent
		/// <summary>
		/// Gets/sets the amount by which the corners are inset from the square. Value must be between 0 and 50 percent. (Optional)
		/// </summary>
		/// <remarks>
		/// <p class="body">You can round the corners of a gauge by setting the CornerExtent to a value greater than 0. The extent is expressed in terms 
		/// of percentage of the width and height of the gauge.</p>
		/// <p class="body">For the corner to be symmetric, the amount by which the corners are inset is the same along the horizontal (x) direction and the vertical (y) direction.</p>
		/// <p class="body">CornerExtent must be a value between 0 and 50 percent inclusive. A value of 0 specifies that the gauge is a square or a rectangle, while a value of 50 percent 
		/// specifies that it is an ellipse or a circle. A value of 25 percent results in the
		/// corners being inset by one-quarter of the horizontal and vertical extents.</p>
		/// </remarks>
		[DefaultValue( 0.0 )]
		[LocalizedDescription("SR_Gauge_CornerExtent")]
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
		
		
		#region Square
		/// <summary>
		/// Gets/sets a flag indicating whether to force the bounds of the gauge to be square. (Optional)
		/// </summary>
		[DefaultValue( false )]
		public virtual bool Square
		{
			get
			{
				return this._Square;
			}
			set
			{
				this._Square = value;

				this.Invalidate( );
			}
		}
		#endregion Square


		#endregion Public Properties

		#region Overrides 

		
		internal protected override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent (gaugeComponent);

			this.BrushElements.SetComponent( gaugeComponent );
			if ( null != this.StrokeElement )
				this.StrokeElement.SetComponent( gaugeComponent );

			if ( null != this.Margin )
				this.Margin.SetComponent( gaugeComponent );
		}
		#endregion Overrides
	}
}
