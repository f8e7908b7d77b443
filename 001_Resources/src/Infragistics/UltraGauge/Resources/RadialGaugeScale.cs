using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// An object that represents a scale on a gauge's dial.
	/// </summary>
	public class RadialGaugeScale : GaugeScale
	{
		/// <summary>
		/// Describes how to draw the tickmarks of this <see cref="RadialGaugeScale"/>.
		/// </summary>
		private RadialGaugeScaleTickmarkAppearance _MajorTickmarks;


		/// <summary>
		/// Describes how to draw the tickmarks of this <see cref="RadialGaugeScale"/>.
		/// </summary>
		private RadialGaugeScaleTickmarkAppearance _MinorTickmarks;

		/// <summary>
		/// Returns the name of the properties in the order that is used for serialization
		/// </summary>
		protected override string[] SortedPropertyNames
		{
			get
			{
				return new string[]
				{
					"Axis",
					"StartAngle", "EndAngle", "InnerExtentStart", "InnerExtentEnd", "OuterExtent",
					"Labels", "MajorTickmarks", "MinorTickmarks", "Markers", "Ranges",
					"BrushElement", "StrokeElement", "Shadow", "Key", "Visible"
				};
			}
		}


		#region Infrastructure

		/// <summary>
		/// Initializes a new <see cref="RadialGaugeScale"/>.
		/// </summary>
		public RadialGaugeScale(): this(null)
		{
		}

		/// <summary>
		/// Initializes a new <see cref="RadialGaugeScale"/>.
		/// </summary>
		/// <param name="gaugeComponent">The gauge that owns this component.</param>
		protected internal RadialGaugeScale(IGaugeComponent gaugeComponent): base(gaugeComponent)
		{
			this.StrokeElement = new StrokeElement(gaugeComponent);
			_MajorTickmarks      = new RadialGaugeScaleTickmarkAppearance(gaugeComponent);
			_MinorTickmarks      = new RadialGaugeScaleTickmarkAppearance(gaugeComponent);
			_Labels              = new RadialGaugeScaleLabelsAppearance(gaugeComponent);
            _Shadow = new Shadow(gaugeComponent);
			_Markers             = new RadialGaugeMarkerCollection(gaugeComponent);

			this._Markers.SetScale(this);

			_Ranges              = new RadialGaugeRangeCollection(gaugeComponent);

			this._Ranges.SetScale(this);
		}

		private double _StartAngle = 0.0;
		private double _EndAngle = 180.0;
		private double _InnerExtentStart = 75;
		private double _InnerExtentEnd = 75;
		private double _OuterExtent = 100;
		private bool _Visible = true;

		#endregion

		#region Public

		/// <summary>
		/// Returns or sets the angle in Degrees at which this section begins.  Zero Degrees is at the right side of a circle going clockwise.
		/// </summary>
		[LocalizedDescription("SR_RadialGaugeScale_StartAngle")]
		[DefaultValue(0.0)]
		public virtual double StartAngle
		{
			get { return _StartAngle; }	
			set
			{
				_StartAngle = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Returns or sets the angle in Degrees at which this section ends.  Zero Degrees is at the right side of a circle going clockwise.
		/// </summary>
		[LocalizedDescription("SR_RadialGaugeScale_EndAngle")]
		[DefaultValue(180.0)]
		public virtual double EndAngle
		{
			get { return _EndAngle; }
			set
			{
				_EndAngle = value;
				Invalidate();
			}
		}
 
		/// <summary>
		/// Returns the <see cref="RadialGaugeScaleTickmarkAppearance"/> object that defines the appearance the major tickmarks displayed on this<see cref="RadialGaugeScale"/>.
		/// </summary>
		/// <value>
		/// This object determines the color, number, Frequency, and other appearance aspects of the major tickmarks.
		/// </value>
		[LocalizedDescription("SR_RadialGaugeScale_MajorTickmarks")]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual RadialGaugeScaleTickmarkAppearance MajorTickmarks
		{
			get { return _MajorTickmarks; }
		}

        /// <summary>
        /// Returns true if the MajorTickmarks property is non-default and needs to be persisted.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMajorTickmarks()
        {
            return _MajorTickmarks != null && _MajorTickmarks.ShouldSerialize();
        }

     	/// <summary>
		/// Returns the <see cref="RadialGaugeScaleTickmarkAppearance"/> object that defines the appearance the minor tickmarks displayed on this<see cref="RadialGaugeScale"/>.
		/// </summary>
		/// <value>
		/// This object determines the color, number, Frequency, and other appearance aspects of the minor tickmarks.
		/// </value>
		[LocalizedDescription("SR_RadialGaugeScale_MinorTickmarks")]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual RadialGaugeScaleTickmarkAppearance MinorTickmarks
		{
			get { return _MinorTickmarks; }
		}

        /// <summary>
        /// Returns true if the MinorTickmarks property is non-default and needs to be persisted.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMinorTickmarks()
        {
            return _MinorTickmarks != null && _MinorTickmarks.ShouldSerialize();
        }

        /// <summary>
        /// Adds the primitives that represent this <see cref="GaugeScale"/>'s area on the gauge to the scene.
        /// </summary>
        /// <param name="scene">A <see cref="PrimitiveCollection"/> object.  The primitives that represent the scale will be added to the end of this collection.</param>
        /// <param name="gaugeBounds">The <see cref="Rectangle"/> that encloses the gauge object in logical units</param>
        public override void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds)
		{
            // don't bother rendering if visible is false
            if (!this.Visible)
                return;

			// only add a primitive if we are going to contribute to the scene
			bool addPrimitive  = BrushElement != null || (StrokeElement != null && StrokeElement.IsVisible());

			// add an arc if there's a brush or a border
			if (addPrimitive)
			{
				Arc arc = new Arc();

				arc.Bounds = Rectangle.Round( Geometry.PercentOfBounds( gaugeBounds, this.OuterExtent) );
				arc.StartAngle = this.StartAngle;
				arc.EndAngle = this.EndAngle;
				arc.InnerExtentStart  = this.InnerExtentStart  / this.OuterExtent * 100;
				arc.InnerExtentEnd    = this.InnerExtentEnd    / this.OuterExtent * 100;
				arc.BrushElement = this.BrushElement;
				arc.StrokeElement = this.StrokeElement;
				arc.Element = this;

				// Get shadow from the Shadow property
                scene.Add(this.Shadow.GetShadowPrimitive(arc));

                scene.Add(arc);
			}

			foreach (RadialGaugeRange r in this.Ranges)
			{
				// this is needed in case someone passes Ranges to Bullet.Range
				r.SetScale(this);

				r.FillSceneGraph(scene, gaugeBounds);
			}

			if (this.Axis != null)
			{
				Array majorTickmarkValues = this.Axis.GetTickmarkValues( MajorTickmarks.Frequency, MajorTickmarks.PostInitial, MajorTickmarks.PreTerminal );
				Array minorTickmarkValues = this.Axis.GetTickmarkValues( MinorTickmarks.Frequency, MinorTickmarks.PostInitial, MinorTickmarks.PreTerminal );
				Array majorLabelValues = this.Axis.GetTickmarkValues( this.Labels.Frequency, this.Labels.PostInitial, this.Labels.PreTerminal );

				// remove labels at major tickmarks
				if (Labels.BrushElement != null)
				{
					if (MathUtil.BetweenOrEqualTo( Labels.Extent, MajorTickmarks.StartExtent, MajorTickmarks.EndExtent))
						majorTickmarkValues = ArrayUtil.Exclude( majorTickmarkValues, majorLabelValues);
					if (MathUtil.BetweenOrEqualTo( Labels.Extent, MinorTickmarks.StartExtent, MinorTickmarks.EndExtent))
						minorTickmarkValues = ArrayUtil.Exclude( minorTickmarkValues, majorLabelValues);
				}


				// remove redundant tickmarks where minor and major overlap
				if (MajorTickmarks.Visible)
					if (MathUtil.BetweenOrEqualTo( MinorTickmarks.StartExtent, MajorTickmarks.StartExtent, MajorTickmarks.EndExtent) ||
						MathUtil.BetweenOrEqualTo( MinorTickmarks.EndExtent,   MajorTickmarks.StartExtent, MajorTickmarks.EndExtent))
				minorTickmarkValues = ArrayUtil.Exclude( minorTickmarkValues, majorTickmarkValues);

				if (this.MinorTickmarks.Visible)
					this.MinorTickmarks.FillSceneGraph(scene, this, gaugeBounds, minorTickmarkValues);
				if (this.MajorTickmarks.Visible)
					this.MajorTickmarks.FillSceneGraph(scene, this, gaugeBounds, majorTickmarkValues);
				this.RenderLabels(scene, gaugeBounds, majorLabelValues);
			}

			// render markers
			for (int i = 0; i < Markers.Count; i ++)
				if (Markers[i].Visible)
				{
					Markers[i].SetScale( this );
					Markers[i].FillSceneGraph( scene, gaugeBounds );
				}


		}


		private void RenderLabels(PrimitiveCollection scene, Rectangle dialBounds, Array majorLabelValues)
		{
			if (majorLabelValues == null || majorLabelValues.Rank != 1)
				return;

			PointF center       = Geometry.CenterOf(dialBounds);

			// Added table to hold data values for use within a label
			System.Collections.Hashtable environment = new System.Collections.Hashtable();

			// Calculated double precision b and a and use it in derivations of eccentricity and DegreeToRadian
			double b = dialBounds.Height / 2.0;
			double a = dialBounds.Width  / 2.0;
			double b2 = Math.Pow(b, 2);
			double eccentricity = 1 - b2 / Math.Pow(a, 2);
		
			int increment = Math.Max(1, majorLabelValues.Length / 5000);

			// get the font
			Font	autoFontSize = this.Labels.Font;
            System.Collections.Generic.List<Text> textPrimitives = new System.Collections.Generic.List<Text>();

			for (int i = 0; i < majorLabelValues.Length; i += increment)
			{
				// store the current value in the environment hashtable for use in the label text
				environment["DATA_VALUE"] = majorLabelValues.GetValue( i );

				double angle = this.Axis.Map( environment["DATA_VALUE"], this.StartAngle, this.EndAngle );
				double angleInRadians = Geometry.DegreeToRadian( angle );

                float cosineA = (float) Math.Cos(angleInRadians);
                float sinA    = (float) Math.Sin(angleInRadians);

				Point point    = Point.Round( Geometry.EllipsePointAlternate( angleInRadians, eccentricity, center, b, this.Labels.Extent));
				Text labelText = new Text();
				textPrimitives.Add(labelText);
				labelText.Font = this.Labels.Font;
				labelText.TextString = LabelFormatter.ReplaceKeywords(this.GaugeComponent, environment, this.Labels.FormatString);
				labelText.BrushElement = this.Labels.BrushElement;

                double rx = dialBounds.Width  / 2.0;
                double ry = dialBounds.Height / 2.0;

                double span = Math.Sqrt(rx * rx * cosineA * cosineA + ry * ry * sinA * sinA);
                double spanMax = span * (this.Labels.SpanMaximum / 100);
                double spanMaxX;
                double spanMaxY;

				switch (this.Labels.Orientation)
				{
					case RadialLabelOrientation.Angular:
                        spanMaxX = spanMax;
                        spanMaxY = double.MaxValue;
						labelText.RotationAngle = angle; 
						break;
					case RadialLabelOrientation.Outward:
                        spanMaxY = spanMax;
                        spanMaxX = double.MaxValue;
						PointF textTangentPoint0 = Geometry.EllipsePointAlternate( Geometry.DegreeToRadian(angle - 0.5), eccentricity, center, b, this.Labels.Extent);
						PointF textTangentPoint1 = Geometry.EllipsePointAlternate( Geometry.DegreeToRadian(angle + 0.5), eccentricity, center, b, this.Labels.Extent);
						double slope = (textTangentPoint1.Y - textTangentPoint0.Y) / (textTangentPoint1.X - textTangentPoint0.X);
						if (textTangentPoint1.X - textTangentPoint0.X == 0)
							slope = 0;
						double textTangentAngle = Geometry.SimplifyAngle(Geometry.RadianToDegree(Geometry.AngleFromSlope(slope)));
						double textAngle = Math.Round(Geometry.SimplifyAngle(angle));
						if (textAngle == 0)
							labelText.RotationAngle = 90;
						else if (textAngle == 180)
							labelText.RotationAngle = 270;
						else if (textAngle > 0 && textAngle < 180)
							labelText.RotationAngle = textTangentAngle + 180;
						else
							labelText.RotationAngle = textTangentAngle;
						break;
					default:
                        spanMaxX = spanMaxY = spanMax;
						break;
				}
				
				labelText.RotationAngle += this.Labels.RotationAngle;

                if (this.Labels.SpanMaximum > 0)
                {
                    Font newFont = labelText.Font = Platform.ScaleFontDown(labelText.TextString,
                                                        labelText.Font,
                                                        new System.Drawing.SizeF((float)spanMaxX, (float)spanMaxY));

                    if (newFont.Size < autoFontSize.Size)
                        autoFontSize = newFont;
                }

				// Position so midpoint of text is midpoint of tickmark
				SizeF textSize = Platform.GetStringSizePixels( labelText.TextString, labelText.Font );
				labelText.Bounds = Rectangle.Round( new RectangleF(
					point.X - textSize.Width / 2,
					point.Y - textSize.Height / 2,
					textSize.Width,
					textSize.Height ) );

				labelText.Element = this.Labels;

                // Get shadow from the Shadow property
                scene.Add(this.Labels.Shadow.GetShadowPrimitive(labelText));

                scene.Add(labelText);
			}

			// If the EqualFontScaling property is true then set the font size to autoFontSize
            if (this.Labels.EqualFontScaling && autoFontSize != this.Labels.Font)
            {
                foreach (Text text in textPrimitives)
                    text.Font = autoFontSize;
            }
		}


		/// <summary>
		/// Returns the <see cref="GaugeScaleLabelsAppearance"/> object that defines the appearance of the labels in this <see cref="GaugeScale"/>.
		/// </summary>
		/// <value>
		/// This object determines the colors, font, format string and other aspects of the labels.
		/// </value>
		/// <seealso cref="GaugeScaleLabelsAppearance"/>
		[ LocalizedDescription("SR_RadialGaugeScale_Labels") ]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual RadialGaugeScaleLabelsAppearance Labels
		{
			get	{ return this._Labels; }
		}

        /// <summary>
        /// Returns true if the Labels property is non-default and needs to be persisted.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeLabels()
        {
            return this._Labels != null && this._Labels.ShouldSerialize();
        }

		/// <summary>
		/// Returns or sets the starting location of the dial section. As a percentage of the radius (0-100).
		/// </summary>
		[ LocalizedDescription("SR_RadialGaugeScale_InnerExtentStart") ]
		[DefaultValue( 75.0 )]
		public virtual double InnerExtentStart
		{
			get { return _InnerExtentStart; }	
			set
			{
				_InnerExtentStart = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Returns or sets the ending location of the dial section. As a percentage of the radius (0-100).
		/// </summary>
		[ LocalizedDescription("SR_RadialGaugeScale_InnerExtentEnd") ]
		[DefaultValue( 75.0 )]
		public virtual double InnerExtentEnd
		{
			get { return this._InnerExtentEnd; }
			set
			{
				_InnerExtentEnd = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Returns or sets the outer extent of the dial section.  As a percentage of the entire dial.
		/// </summary>
		[LocalizedDescription("SR_RadialGaugeScale_OuterExtent")]
		[DefaultValue( 100.0 )]
		public virtual double OuterExtent
		{
			get { return _OuterExtent; }
			set
			{
				_OuterExtent = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Returns the <see cref="Shadow"/> object that defines the display of shadows.
		/// </summary>
		/// <value>
		/// This object determines the color, distance, pixel off-set, topicality and display of the shadows.
		/// </value>
		[ LocalizedDescription("SR_RadialGaugeScale_Shadow") ]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual Shadow Shadow
		{
			get { return _Shadow; }
		}

        /// <summary>
        /// Returns true if the Shadow property is non-default and needs to be persisted.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeShadow()
        {
            return this._Shadow != null && this._Shadow.ShouldSerialize();
        }

		/// <summary>
		/// Returns a new scale with same properties as this scale.
		/// </summary>
		/// <returns>Returns a new scale with same properties as this scale.</returns>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Returns a copy of the current <see cref="RadialGaugeScale"/>.
		/// </summary>
		/// <returns>A copy of the current <see cref="RadialGaugeScale"/>.</returns>
		public virtual RadialGaugeScale Clone()
		{
			RadialGaugeScale clone = new RadialGaugeScale();

			if (this.BrushElement != null)
				clone.BrushElement = this.BrushElement.OnClone() as BrushElement;
			
			if (this.StrokeElement != null)
				clone.StrokeElement = this.StrokeElement.Clone();

			clone.StartAngle  = this.StartAngle;
			clone.EndAngle = this.EndAngle;
			clone.InnerExtentEnd = this.InnerExtentEnd;
			clone.InnerExtentStart = this.InnerExtentStart;
			clone.OuterExtent = this.OuterExtent;
			clone.SetComponent( this.GaugeComponent);
			clone.Key = this.Key;

			if (this.Axis != null)
				clone.Axis = this.Axis.OnClone() as Axis;

			clone._MajorTickmarks = this.MajorTickmarks.Clone() as RadialGaugeScaleTickmarkAppearance;
			clone._MinorTickmarks = this.MinorTickmarks.Clone() as RadialGaugeScaleTickmarkAppearance;
			clone._Labels = this.Labels.Clone() as RadialGaugeScaleLabelsAppearance;
            clone.Visible = this.Visible;
			clone._Shadow = this.Shadow.Clone();
			clone._Markers = this.Markers.Clone() as RadialGaugeMarkerCollection;
			clone.Markers.SetScale( clone );
			clone._Ranges = this.Ranges.Clone() as RadialGaugeRangeCollection;
			clone.Ranges.SetScale( clone );

			return clone;
		}

		/// <summary>
		/// Returns or sets a value determining whether this section is visible on the dial.
		/// </summary>
		/// <value>
		/// The default value for this property is true.
		/// </value>
		/// <remarks>
		/// Setting this property to false simply makes this section invisible on the dial.
		/// </remarks>
		[ LocalizedDescription("SR_RadialGaugeScale_Vsibile") ]
		[DefaultValue( true )]
		public virtual bool Visible
		{
			get { return _Visible; }	
			set
			{
				_Visible = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Returns the <see cref="RadialGaugeMarkerCollection"/> object that defines the markers displayed by this <see cref="RadialGaugeScale"/>.
		/// </summary>
		/// <value>
		/// This object determines the markers displayed by a <see cref="RadialGaugeScale"/>.
		/// </value>
		[LocalizedDescription("SR_RadialGaugeScale_Markers")]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual RadialGaugeMarkerCollection Markers
		{
			get { return this._Markers; }
		}

        /// <summary>
        /// Returns true if the Markers property is non-default and needs to be persisted.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMarkers()
        {
            return this._Markers != null && this._Markers.ShouldSerialize();
        }

		private RadialGaugeMarkerCollection _Markers;
		private RadialGaugeScaleLabelsAppearance _Labels;
		private Shadow _Shadow;
		private RadialGaugeRangeCollection _Ranges;

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		public override string ToString()
		{
			return "Scale: " + this.StartAngle + "-" + this.EndAngle + " degrees";
		}
 
		/// <summary>
		/// Sets the object's enclosing component.
		/// </summary>
		/// <param name="gaugeComponent">The gauge that owns this component.</param>
		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent (gaugeComponent);

			if (this.BrushElement != null)
				this.BrushElement.SetComponent(gaugeComponent);
			if (this.StrokeElement != null)
				this.StrokeElement.SetComponent (gaugeComponent);
			this.Labels.SetComponent(gaugeComponent);
			this.MajorTickmarks.SetComponent(gaugeComponent);
			this.MinorTickmarks.SetComponent(gaugeComponent);
			if (this.Axis != null)
				this.Axis.SetComponent(gaugeComponent);
			this.Shadow.SetComponent(gaugeComponent);
			this.Markers.SetComponent(gaugeComponent);
			this.Ranges.SetComponent(gaugeComponent);
		}

		/// <summary>
		/// Maps the given angle in degrees to a value based on the shape of the <see cref="GaugeAxis"/> object assigned to this <see cref = "RadialGaugeScale" />.
		/// </summary>
		/// <param name="angle">An angle within this scale's range of angles.</param>
		/// <returns>The axis value at the given angle.</returns>
		public virtual object MapInverse( double angle )
		{
			// Get a simplified value that lies sequentially between 0 and 360 degrees
			angle = Geometry.SimplifyAngle( angle );

			double startAngle = Geometry.SimplifyAngle (this.StartAngle), endAngle = Geometry.SimplifyAngle (this.EndAngle);

			if (this.StartAngle <= this.EndAngle && startAngle >= endAngle)
				endAngle += 360;
			else if (this.StartAngle >= this.EndAngle && startAngle <= endAngle)
				endAngle -= 360;

			// Accomodate angles that are not simplified
			if (startAngle <= endAngle)
			{
				while (angle < startAngle) angle += 360;
				while (angle > endAngle) angle -= 360;
			}
			else
			{
				while (angle > startAngle) angle -= 360;
				while (angle < endAngle) angle += 360;
			}

			return this.Axis.MapInverse( angle, startAngle, endAngle );
		}

		/// <summary>
		/// Maps the given location to a value based on the shape of the <see cref="GaugeAxis"/> object assigned to this <see cref = "RadialGaugeScale" />.
		/// </summary>
		/// <param name="point">A location within this scale's range of angles.</param>
		/// <returns>The axis value at the given location, or null if there is no radial gauge or axis.</returns>
		public virtual object MapInverse( System.Drawing.Point point )
		{
			RadialGauge gauge = this.Gauge as RadialGauge;
			if (gauge == null || this.Axis == null)
				return null;

			Point center = Geometry.CenterOf( gauge.GetDialBounds( gauge.Dial ));
			double angle = Geometry.RadianToDegree( Geometry.AngleFromSlope( 	Geometry.Slope( center, point ) ));
			int quadrant;

			if (point.Y >= center.Y && point.X >= center.X)
				quadrant = 1;
			else if (point.Y >= center.Y && point.X <= center.X)
				quadrant = 2;
			else if (point.Y <= center.Y && point.X < center.X)
				quadrant = 3;
			else quadrant = 4;
		
			switch (quadrant)
			{
				case 1: break;
				case 2: 
				case 3: angle += 180; break;
				case 4: break;
			}

			return this.MapInverse( angle );
		}

		/// <summary>
		/// Maps the given value to an angle in degrees based on the shape of the <see cref="GaugeAxis"/> object assigned to this <see cref = "RadialGaugeScale" />.
		/// </summary>
		/// <param name="value">A value within the axis' min-max range.</param>
		/// <returns>The angle in degrees, or NaN if no axis is assigned.</returns>
		public virtual double Map( object value )
		{
			if (this.Axis != null)
				return this.Axis.Map( value, this.StartAngle, this.EndAngle );
			else
				return double.NaN;
		}

		/// <summary>
		/// Returns the <see cref="RadialGaugeRangeCollection"/> object that defines the ranges displayed by this <see cref="RadialGaugeScale"/>.
		/// </summary>
		/// <value>
		/// This collection determines the ranges that are displayed by this scale.
		/// </value>
		[LocalizedDescription("SR_RadialGaugeScale_Ranges")]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual RadialGaugeRangeCollection Ranges
		{
			get { return this._Ranges; }
		}

        /// <summary>
        /// Returns true if the Ranges property is non-default and needs to be persisted.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeRanges()
        {
            return this._Ranges != null && this._Ranges.ShouldSerialize();
        }


        internal override bool ShouldSerialize()
        {
            return base.ShouldSerialize() ||
                this.ShouldSerializeLabels() ||
                this.ShouldSerializeMajorTickmarks() ||
                this.ShouldSerializeMinorTickmarks() ||
                this.ShouldSerializeMarkers() ||
                this.ShouldSerializeRanges() ||
                this.ShouldSerializeShadow() ||
                this.ShouldSerializeRanges() ||
                this._StartAngle != 0.0 ||
                this._EndAngle != 180.0 ||
                this._InnerExtentStart != 75 ||
                this._InnerExtentEnd != 75 ||
                this._OuterExtent != 100 ||
                this._Visible != true;
        }

		#endregion

		#region Keyword Members
        public override GaugeRangeCollection GetRanges()
        {
            return this.Ranges;
        }

        public override GaugeScaleLabelsAppearance GetLabels()
        {
            return this.Labels;
        }

        public override GaugeScaleTickmarkAppearance GetMajorTickmarks()
        {
            return this.MajorTickmarks;
        }

        public override GaugeScaleTickmarkAppearance GetMinorTickmarks()
        {
            return this.MinorTickmarks;
        }

		#endregion
	}
}
