using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Used to specified the appearance, location and range of a linear scale.
	/// </summary>
	public class LinearGaugeScale : GaugeScale
	{
		private double 							_InnerExtent;
		private double 							_OuterExtent	= 100.0;
		private double 							_EndExtent	= 100.0;
		private double							_StartExtent;
		private LinearGaugeScaleTickmarkAppearance	_MajorTickmarks;
		private LinearGaugeScaleTickmarkAppearance	_MinorTickmarks;
		private LinearGaugeScaleLabelsAppearance		_Labels;
		private LinearGaugeMarkerCollection			_Markers;
		private LinearGaugeRangeCollection			_Ranges;
		private bool								_Visible = true;

		/// <summary>
		/// Creates a new instance of the <see cref="LinearGaugeScale"/> class.
		/// </summary>
		public LinearGaugeScale() : this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LinearGaugeScale"/> class.
		/// </summary>
		protected internal LinearGaugeScale( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
			this.StrokeElement = new StrokeElement( gaugeComponent );

			_MajorTickmarks 		= new LinearGaugeScaleTickmarkAppearance( gaugeComponent );
			_MinorTickmarks 		= new LinearGaugeScaleTickmarkAppearance( gaugeComponent );
			_Labels 				= new LinearGaugeScaleLabelsAppearance( gaugeComponent );
			_Markers				= new LinearGaugeMarkerCollection( gaugeComponent );
			this.Markers.SetScale( this );
			_Ranges					= new LinearGaugeRangeCollection( gaugeComponent );			
			this.Ranges.SetScale( this );
		}

		/// <summary>
		/// Gets or sets the relative extent of the inner edge of the scale.
		/// </summary>
		[
		LocalizedDescription("SR_LinearGaugeScale_InnerExtent"),
		DefaultValue(0.0)
		]
		public virtual double InnerExtent 
		{
			get
			{
				return _InnerExtent;
			}
			set
			{
				_InnerExtent = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the relative extent of the outer edge of the scale.
		/// </summary>
		[
		LocalizedDescription("SR_LinearGaugeScale_OuterExtent"),
		DefaultValue(100.0)
		]
		public virtual double OuterExtent 
		{
			get
			{
				return _OuterExtent;
			}
			set
			{
				_OuterExtent = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the end of the relative extent of the scale.
		/// </summary>
		[
		LocalizedDescription("SR_LinearGaugeScale_EndExtent"),
		DefaultValue(100.0)
		]
		public virtual double EndExtent 
		{
			get
			{
				return _EndExtent;
			}
			set
			{
				_EndExtent = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the start of the relative extent of the scale.
		/// </summary>
		[
		LocalizedDescription("SR_LinearGaugeScale_StartExtent"),
		DefaultValue(0.0)
		]
		public virtual double StartExtent 
		{
			get
			{
				return _StartExtent;
			}
			set
			{
				_StartExtent = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Returns the appearance of the major tickmarks.
		/// </summary>
		[
		LocalizedDescription("SR_LinearGaugeScale_MajorTickmarks"),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public virtual LinearGaugeScaleTickmarkAppearance MajorTickmarks 
		{
			get
			{
				return _MajorTickmarks;
			}
			set
			{
				_MajorTickmarks = value;
			}
		}

		/// <summary>
		/// Returns true is the MajorTickmarks property should be serialized.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Never )
		]
		public bool ShouldSerializeMajorTickmarks()
		{
			return _MajorTickmarks != null && _MajorTickmarks.ShouldSerialize();
		}

		/// <summary>
		/// Returns the appearance of the minor tickmarks.
		/// </summary>
		[
		LocalizedDescription("SR_LinearGaugeScale_MinorTickmarks"),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public virtual LinearGaugeScaleTickmarkAppearance MinorTickmarks 
		{
			get
			{
				return _MinorTickmarks;
			}
			set
			{
				_MinorTickmarks = value;
			}
		}

		/// <summary>
		/// Gets or sets whether to show the scale..
		/// </summary>
		[
		LocalizedDescription("SR_LinearGaugeScale_Visible"),
		DefaultValue(true)
		]
		public virtual bool Visible
		{
			get
			{
				return _Visible; 
			}
			set
			{
				_Visible = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Returns true is the MinorTickmarks property should be serialized.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Never )
		]
		public bool ShouldSerializeMinorTickmarks()
		{
			return _MinorTickmarks != null && _MinorTickmarks.ShouldSerialize();
		}

		/// <summary>
		/// Returns the appearance of the labels.
		/// </summary>
		[
		LocalizedDescription("SR_LinearGaugeScale_Labels"),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public virtual LinearGaugeScaleLabelsAppearance Labels 
		{
			get
			{
				return _Labels;
			}
		}

		/// <summary>
		/// Returns true is the Labels property should be serialized.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Never )
		]
		public bool ShouldSerializeLabels()
		{
			return _Labels != null && _Labels.ShouldSerialize();
		}
		

		/// <summary>
		/// Returns the bounds necessary to encapsulate the drawn object.
		/// </summary>
		/// <param name="gaugeBounds">The bounding rectangle.</param>
		/// <returns>Returns a rectangle.</returns>
		public virtual Rectangle GetScaleBounds (Rectangle gaugeBounds)
		{
			LinearGauge linearGauge = this.Gauge as LinearGauge;
			if (linearGauge == null)
				return Rectangle.Empty;

			int l, t, r, b;
			if (linearGauge.Orientation == LinearOrientation.Horizontal)
			{
				l = (int)(gaugeBounds.Left   + gaugeBounds.Width  * (this.StartExtent / 100.0));
				b = (int)(gaugeBounds.Bottom - gaugeBounds.Height * (this.InnerExtent / 100.0));
				r = (int)(gaugeBounds.Left   + gaugeBounds.Width  * (this.EndExtent   / 100.0));
				t = (int)(gaugeBounds.Bottom - gaugeBounds.Height * (this.OuterExtent / 100.0));
			}
			else
			{
				l = (int)(gaugeBounds.Left   + gaugeBounds.Width  * (this.InnerExtent   / 100.0));
				b = (int)(gaugeBounds.Bottom - gaugeBounds.Height * (this.StartExtent / 100.0));
				r = (int)(gaugeBounds.Left   + gaugeBounds.Width  * (this.OuterExtent / 100.0));
				t = (int)(gaugeBounds.Bottom - gaugeBounds.Height* (this.EndExtent   / 100.0));
			}
			return new Rectangle( l, t, r-l, b-t );
		}

		/// <summary>
		/// Draws all objects in the gauge to the specified <see cref="PrimitiveCollection"/>.
		/// </summary>
		/// <param name="scene">The <see cref="PrimitiveCollection"/> to which objects should be drawn.</param>
		/// <param name="gaugeBounds">Gauge bounds.</param>
		public override void FillSceneGraph( PrimitiveCollection scene, Rectangle gaugeBounds )
		{
			if (this.Visible == false)
				return;

			LinearGauge linearGauge = this.Gauge as LinearGauge;
			if (linearGauge == null)
				return;

			Box box 			= new Box();
			box.BrushElement 	= this.BrushElement;
			box.StrokeElement 	= this.StrokeElement;
			box.Bounds 			= this.GetScaleBounds( gaugeBounds );
			box.Element			= this;
			scene.Add (box);

			foreach ( LinearGaugeRange range in this.Ranges )
			{
				range.SetScale( this );
				range.FillSceneGraph( scene, gaugeBounds );
			}

			Array majorTickmarkValues = null;
			Array minorTickmarkValues = null;
			Array majorLabelValues = null;

			if (this.Axis != null)
			{
				if (this.MajorTickmarks.ZPosition == LinearTickmarkZPosition.BelowMarkers && this.MajorTickmarks.Visible)
				{
					majorTickmarkValues = this.Axis.GetTickmarkValues( this.MajorTickmarks.Frequency,
						this.MajorTickmarks.PostInitial, this.MajorTickmarks.PreTerminal );
					this.RenderTickmarks( scene, this.MajorTickmarks, gaugeBounds, 
						box.Bounds, majorTickmarkValues, linearGauge.Orientation);
				}
				if (this.MinorTickmarks.ZPosition == LinearTickmarkZPosition.BelowMarkers && this.MinorTickmarks.Visible)
				{
					minorTickmarkValues = this.Axis.GetTickmarkValues( this.MinorTickmarks.Frequency,
						this.MinorTickmarks.PostInitial, this.MinorTickmarks.PreTerminal );
					minorTickmarkValues = ArrayUtil.Exclude( minorTickmarkValues, majorTickmarkValues );
					this.RenderTickmarks( scene, this.MinorTickmarks, gaugeBounds, 
						box.Bounds, minorTickmarkValues, linearGauge.Orientation );
				}
				if (this.Labels.ZPosition == LinearTickmarkZPosition.BelowMarkers)
				{
					majorLabelValues = this.Axis.GetTickmarkValues( this.Labels.Frequency,
						this.Labels.PostInitial, this.Labels.PreTerminal );
					this.RenderLabels (scene, gaugeBounds, box.Bounds, majorLabelValues, linearGauge.Orientation);
				}
			}

			foreach ( LinearGaugeMarker marker in this.Markers )
			{
				marker.SetScale( this );
				if (marker.Visible)
					marker.FillSceneGraph( scene, gaugeBounds );
			}

			if (this.Axis != null)
			{
				Rectangle scaleBounds = this.GetScaleBounds( gaugeBounds );
				majorTickmarkValues = null;
		        if (this.MajorTickmarks.ZPosition == LinearTickmarkZPosition.AboveMarkers && this.MajorTickmarks.Visible)
		        {
			        majorTickmarkValues = this.Axis.GetTickmarkValues( this.MajorTickmarks.Frequency,
				        this.MajorTickmarks.PostInitial, this.MajorTickmarks.PreTerminal );
			        this.RenderTickmarks( scene, this.MajorTickmarks, gaugeBounds, 
				        scaleBounds, majorTickmarkValues, linearGauge.Orientation);
		        }

		        if (this.MinorTickmarks.ZPosition == LinearTickmarkZPosition.AboveMarkers && this.MinorTickmarks.Visible)
		        {
			        minorTickmarkValues = this.Axis.GetTickmarkValues( this.MinorTickmarks.Frequency,
				        this.MinorTickmarks.PostInitial, this.MinorTickmarks.PreTerminal );
			        minorTickmarkValues = ArrayUtil.Exclude( minorTickmarkValues, majorTickmarkValues );
			        this.RenderTickmarks( scene, this.MinorTickmarks, gaugeBounds, 
				        scaleBounds, minorTickmarkValues, linearGauge.Orientation );
		        }
		        if (this.Labels.ZPosition == LinearTickmarkZPosition.AboveMarkers)
		        {
			        majorLabelValues = this.Axis.GetTickmarkValues( this.Labels.Frequency,
				        this.Labels.PostInitial, this.Labels.PreTerminal );
			        this.RenderLabels (scene, gaugeBounds, scaleBounds, majorLabelValues, linearGauge.Orientation );
		        }
			}
		}

		#region spaguetti renderer

		/// <summary>
		/// Renders the tickmarks in the scene.
		/// </summary>
		/// <param name="scene">Parent scene.</param>
		/// <param name="tickmarks">Tickmark appearance.</param>
		/// <param name="gaugeBounds">Bounds reserved for the gauge.</param>
		/// <param name="scaleBounds">Bounds reserved for the scale.</param>
		/// <param name="tickmarkValues">Tickmark values.</param>
		/// <param name="orientation">Gauge orientation.</param>
		public virtual void RenderTickmarks( 
			PrimitiveCollection scene, 
			LinearGaugeScaleTickmarkAppearance tickmarks, 
			Rectangle gaugeBounds, 
			Rectangle scaleBounds,
			Array tickmarkValues,
			LinearOrientation orientation)
		{
			if ( tickmarkValues == null || tickmarkValues.Rank != 1 )
				return;

			int increment = Math.Max(1, tickmarkValues.Length / 5000);

			for (int i = 0; i < tickmarkValues.Length; i += increment)
			{
				object v = tickmarkValues.GetValue(i);
					
				Point p1, p2;
				if (orientation == LinearOrientation.Horizontal)
				{
					int x = (int)this.Axis.Map(v, scaleBounds.Left, scaleBounds.Right);
					p1 = new Point( x, (int)(gaugeBounds.Bottom - gaugeBounds.Height * (tickmarks.StartExtent / 100.0 )));
					p2 = new Point( x, (int)(gaugeBounds.Bottom - gaugeBounds.Height * (tickmarks.EndExtent   / 100.0) ));
				}
				else
				{
					int y = (int)this.Axis.Map(v, scaleBounds.Bottom, scaleBounds.Top);
					p1 = new  Point( (int)(gaugeBounds.Left + gaugeBounds.Width * (tickmarks.StartExtent / 100.0) ), y );
					p2 = new  Point( (int)(gaugeBounds.Left + gaugeBounds.Width * (tickmarks.EndExtent   / 100.0) ), y );
				}

					
				if (tickmarks.StartWidth <= 1 && tickmarks.EndWidth <= 1)
				{
					Line l = new Line();
					l.StrokeElement = tickmarks.StrokeElement;
					l.P1 = p1;
					l.P2 = p2;
					l.Element = tickmarks;

					scene.Add( tickmarks.Shadow.GetShadowPrimitive(l) );
					scene.Add( l );
				}
				else
				{
					Polygon l = new Polygon();
					PointF p1a, p1b, p2a, p2b;
					if (orientation == LinearOrientation.Horizontal)
					{
						p1a = new PointF( 
							(float)(p1.X - tickmarks.StartWidth/2.0), 
							(float)p1.Y );
						p1b = new PointF( 
							(float)(p1.X + tickmarks.StartWidth/2.0), 
							(float)p1.Y );
						p2a = new PointF( 
							(float)(p2.X - tickmarks.EndWidth/2.0), 
							(float)p2.Y );
						p2b = new PointF( 
							(float)(p2.X + tickmarks.EndWidth/2.0), 
							(float)p2.Y );
						l.Points = new PointF[]{ p1a, p2a, p2b, p1b };
					}
					else
					{
						p1a = new PointF((float) p1.X , (float) (p1.Y + tickmarks.StartWidth/2.0) );
						p1b = new PointF((float) p1.X , (float) (p1.Y - tickmarks.StartWidth/2.0) );
						p2a = new PointF((float) p2.X , (float) (p2.Y + tickmarks.EndWidth/2.0) );
						p2b = new PointF((float) p2.X , (float) (p2.Y - tickmarks.EndWidth/2.0) );
						l.Points = new PointF[]{ p1a, p2a, p2b, p1b };

					}
					l.BrushElement = tickmarks.BrushElement;
					l.StrokeElement = tickmarks.StrokeElement;
					l.Element = tickmarks;
					
					scene.Add ( tickmarks.Shadow.GetShadowPrimitive(l) );
					scene.Add ( l );
				}
			}
		}

		/// <summary>
		/// Renders the labels in the scene.
		/// </summary>
		/// <param name="scene">Parent scene.</param>
		/// <param name="gaugeBounds">Bounds reserved for the gauge.</param>
		/// <param name="scaleBounds">Bounds reserved for the scale.</param>
		/// <param name="majorLabelValues">Label values.</param>
		/// <param name="orientation">Gauge orientation.</param>
		public virtual void RenderLabels( 
			PrimitiveCollection scene, 
			Rectangle gaugeBounds, 
			Rectangle scaleBounds,
			Array majorLabelValues,
			LinearOrientation orientation)
		{
			if ( majorLabelValues == null || majorLabelValues.Length <= 0 || majorLabelValues.Rank != 1 )
				return;

			if ( scaleBounds.Width <= 0 || scaleBounds.Height <= 0 )
				return;

			Hashtable hashCustomParams = new Hashtable();

			float boundsSpacing;
			Font scaledFont = null;
			if ( orientation == LinearOrientation.Horizontal )
				boundsSpacing = scaleBounds.Width / majorLabelValues.Length;
			else
				boundsSpacing = scaleBounds.Height / majorLabelValues.Length;

			int increment = Math.Max(1, majorLabelValues.Length / 5000);

			for ( int i=0; i < majorLabelValues.Length; i += increment )
			{
				object labelValue = hashCustomParams[ "DATA_VALUE" ] = majorLabelValues.GetValue(i);
								
				Point labelPosition;
				if ( orientation == LinearOrientation.Horizontal )
				{
					int x = (int)this.Axis.Map(labelValue, scaleBounds.Left, scaleBounds.Right);
					labelPosition = new Point(
						x,
						(int)(gaugeBounds.Bottom - gaugeBounds.Height * (this.Labels.Extent/100.0)));
				}
				else
				{
					int y = (int)this.Axis.Map(labelValue, scaleBounds.Bottom, scaleBounds.Top);
					labelPosition = new Point(
						(int)(gaugeBounds.Left + gaugeBounds.Width * (this.Labels.Extent/100.0)),
						y);
				}

				Text text = new Text();
				text.TextString = LabelFormatter.ReplaceKeywords( GaugeComponent, hashCustomParams, this.Labels.FormatString );
				text.BrushElement = this.Labels.BrushElement;
				text.RotationAngle = this.Labels.RotationAngle ;

				SizeF size = Platform.GetStringSizePixels(text.TextString, this.Labels.Font);

				if (orientation == LinearOrientation.Horizontal && size.Width > boundsSpacing)
				{
					if (scaledFont != null)
						text.Font = scaledFont;
					else
					{
						size = new SizeF( boundsSpacing, size.Height );
						text.Font = Platform.ScaleFontDown(text.TextString, this.Labels.Font, size );
						if (this.Labels.EqualFontScaling)
							scaledFont = text.Font;
					}
				}
				else if (orientation == LinearOrientation.Vertical && size.Height > boundsSpacing)
				{
					if (scaledFont != null)
						text.Font = scaledFont;
					else
					{
						size = new SizeF(size.Width, boundsSpacing );
						text.Font = Platform.ScaleFontDown(text.TextString, this.Labels.Font, size );
						if (this.Labels.EqualFontScaling)
							scaledFont = text.Font;
					}
				}
				else
				{
					text.Font = this.Labels.Font;
					if (this.Labels.EqualFontScaling)
						scaledFont = text.Font;
				}

				text.Bounds = Rectangle.Round( new RectangleF ( 
					labelPosition.X - size.Width/2f, 
					labelPosition.Y - size.Height/2f, 
					size.Width, 
					size.Height) ) ;
				text.Element = this.Labels;

				scene.Add ( this.Labels.Shadow.GetShadowPrimitive(text) );
				scene.Add ( text );
			}
		}

		#endregion //spaguetti renderer

		/// <summary>
		/// Returns a copy of this object.
		/// </summary>
		/// <returns>A copy of this object.</returns>
		/// <seealso cref="ICloneable"/>
		public virtual LinearGaugeScale Clone()
		{
			LinearGaugeScale result = new LinearGaugeScale();

			result.SetComponent( this.GaugeComponent );
			if ( this.BrushElement != null )
				result.BrushElement = this.BrushElement.OnClone() as BrushElement; 
			if ( this.StrokeElement != null )
				result.StrokeElement = this.StrokeElement.Clone(); 
			
			result.StartExtent		= this.StartExtent;
			result.EndExtent		= this.EndExtent;
			result.InnerExtent		= this.InnerExtent;
			result.OuterExtent		= this.OuterExtent;
			result.Key				= this.Key;
			result._MajorTickmarks	= this.MajorTickmarks.Clone();
			result._MinorTickmarks	= this.MinorTickmarks.Clone();
			result._Labels			= this.Labels.Clone() as LinearGaugeScaleLabelsAppearance; 
			if ( this.Axis != null )
				result.Axis				= this.Axis.OnClone() as Axis;
			result._Markers 		= this.Markers.Clone() as LinearGaugeMarkerCollection;
			result.Markers.SetScale( result );
			result._Ranges			= this.Ranges.Clone() as LinearGaugeRangeCollection;
			result.Ranges.SetScale( result );
			result.Visible			= this.Visible;
			
			return result;
		}

		/// <summary>
		/// Performs a deep copy of the object.
		/// </summary>
		/// <returns>A clone of this object.</returns>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Returns a <see cref="String"/> representing the current object.
		/// </summary>
		/// <returns>A string containing the description of this object.</returns>
		public override string ToString()
		{
			return "Scale: " + this.StartExtent + "-" + this.EndExtent;
		}

		/// <summary>
		/// Returns a sorted list of the scale properties.
		/// </summary>
		protected override string[] SortedPropertyNames
		{
			get
			{
				return new string[]{ 
					"Scale",
					"StartExtent",
					"EndExtent",
					"InnerExtent",
					"OuterExtent",
					"BrushElement",
					"StrokeElement",
					"Labels",
					"MajorTickmarks",
					"MinorTickmarks"};
			}
		}

		/// <summary>
		/// Returns the collection of markers associated with this scale.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		LocalizedDescription("SR_LinearGauge_Markers")
		]
		public virtual LinearGaugeMarkerCollection Markers
		{
			get
			{
				return _Markers;
			}
		}

		/// <summary>
		/// Returns true if the markers collection should be serialized.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Never )
		]
		public bool ShouldSerializeMarkers()
		{
			return _Markers != null ? _Markers.ShouldSerialize() : false;
		}

		/// <summary>
		/// Applies the map function to the gauge's axis.
		/// </summary>
		/// <param name="value">The value to map.</param>
		/// <returns>A double indicating the logical unit associated with the value.</returns>
		public virtual double Map (object value)
		{
			if ( this.Axis != null && this.Axis.InsideRange( value ) && this.Gauge != null )
			{
				Rectangle bounds = this.GetScaleBounds( this.Gauge.RenderBounds );

				LinearGauge gauge = this.Gauge as LinearGauge;
				if ( gauge.Orientation == LinearOrientation.Horizontal )
					return this.Axis.Map(value, bounds.Left, bounds.Right);
				else
					return this.Axis.Map(value, bounds.Bottom, bounds.Top);
			}
			return double.NaN;
		}
		
		/// <summary>
		/// Returns the collection of ranges associated with this scale.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		LocalizedDescription("SR_LinearGaugeScale_Ranges"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public virtual LinearGaugeRangeCollection Ranges
		{
			get
			{
				return _Ranges;
			}
		}

		/// <summary>
		/// Returns true if the ranges collection should be serialized.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Never )
		]
		public bool ShouldSerializeRanges()
		{
			return _Ranges != null ? _Ranges.ShouldSerialize() : false;
		}

		/// <summary>
		/// Returns the collection of <see cref="GaugeRange"/> objects.
		/// </summary>
		/// <returns>Returns the collection of <see cref="GaugeRange"/> objects.</returns>
		public override GaugeRangeCollection GetRanges()
		{
			return this.Ranges;
		}
		
		/// <summary>
		/// Returns the <see cref="GaugeScaleLabelsAppearance"/> for this scale.
		/// </summary>
		/// <returns>Returns the gauge's <see cref="GaugeScaleLabelsAppearance"/>.</returns>
		public override GaugeScaleLabelsAppearance GetLabels()
		{
			return this.Labels;
		}
		
		/// <summary>
		/// Returns the <see cref="GaugeScaleTickmarkAppearance"/> for the major tickmarks.
		/// </summary>
		/// <returns>Returns the gauge's major <see cref="GaugeScaleTickmarkAppearance"/>.</returns>
		public override GaugeScaleTickmarkAppearance GetMajorTickmarks()
		{
			return this.MajorTickmarks;
		}
		
		/// <summary>
		/// Returns the <see cref="GaugeScaleTickmarkAppearance"/> for the minor tickmarks.
		/// </summary>
		/// <returns>Returns the gauge's minor <see cref="GaugeScaleTickmarkAppearance"/>.</returns>
		public override GaugeScaleTickmarkAppearance GetMinorTickmarks()
		{
			return this.MinorTickmarks;
		}

		/// <summary>
		/// Sets the gauge component (and internal objects).
		/// </summary>
		/// <param name="gaugeComponent">Parent surface.</param>
		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent (gaugeComponent);
			if (this.BrushElement != null)
				this.BrushElement.SetComponent (gaugeComponent);
			if (this.StrokeElement != null)
				this.StrokeElement.SetComponent (gaugeComponent);
			this.Labels.SetComponent (gaugeComponent);
			this.MajorTickmarks.SetComponent (gaugeComponent);
			this.MinorTickmarks.SetComponent (gaugeComponent);
			if (this.Axis != null) this.Axis.SetComponent (gaugeComponent);
			this.Markers.SetComponent (gaugeComponent);
			this.Ranges.SetComponent (gaugeComponent); 
		}

	}
}
