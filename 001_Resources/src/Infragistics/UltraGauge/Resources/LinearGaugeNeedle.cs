using System.ComponentModel;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Defines a needle, or pointer, for a <see cref="LinearGauge"/>.
	/// </summary>
	public class LinearGaugeNeedle : LinearGaugeMarker
	{
		#region Private Members

		private double _StartExtent;
		private double _MidExtent = 90;
		private double _EndExtent = 100;
		private double _StartWidth = 10;
		private double _MidWidth = 10;
		private double _EndWidth = 0;

		private Shadow _Shadow;		
	
		#endregion // Private Members

		#region Constructor
		/// <summary>
        /// Constructor for <see cref="LinearGaugeNeedle"/> class.
        /// </summary>
        public LinearGaugeNeedle() : this( null ) { }

		/// <summary>
		/// Constructor for <see cref="LinearGaugeNeedle"/> class.
		/// </summary>
		/// <param name="gaugeComponent">Containing component.</param>
		protected internal LinearGaugeNeedle(IGaugeComponent gaugeComponent) : base(gaugeComponent)
		{
			this._Shadow = new Shadow(gaugeComponent);
		}
		#endregion // Constructor

		#region Base Class Overrides

        #region SortedPropertyNames

        /// <summary>
        /// Returns the property names which define the sort order. null, if no preference.
        /// </summary>
        protected override string[] SortedPropertyNames
        {
            get
            {
                return new string[]{"Value", "BrushElement", "StrokeElement", "StartExtent", "EndExtent", "StartWidth", "MidWidth", "EndWidth", "Visible"};
            }
        }

        #endregion // SortedPropertyNames

        #endregion // Base Class Overrides

        #region FillSceneGraph

        /// <summary>
        /// Called to fill the scene being drawn with element-specific primitives.
        /// </summary>
        /// <param name="scene">The scene being drawn.</param>
        /// <param name="gaugeBounds">Bounding region for the gauge element.</param>
        public override void FillSceneGraph(PrimitiveCollection scene, System.Drawing.Rectangle gaugeBounds)
		{	
			if (this.Scale == null)
				return;

			LinearGauge gauge = this.Scale.Gauge as LinearGauge;

			if (null == gauge)
				return;

			if ( gauge.Orientation == LinearOrientation.Horizontal )
			{
				float x = (float)this.Map(this.Value);
				float startY = (float)(gaugeBounds.Bottom - gaugeBounds.Height * (this.StartExtent/100));
				float startWidth = (float)(this.StartWidth/2);
				System.Drawing.PointF p1 = new System.Drawing.PointF(x - startWidth, startY);
				System.Drawing.PointF p2 = new System.Drawing.PointF(x + startWidth, startY);

				float midY = (float)(gaugeBounds.Bottom - gaugeBounds.Height * (this.MidExtent/100));
				float midWidth = (float)(this.MidWidth/2);
				System.Drawing.PointF p3 = new System.Drawing.PointF(x - midWidth, midY);
				System.Drawing.PointF p4 = new System.Drawing.PointF(x + midWidth, midY);

				float endY = (float)(gaugeBounds.Bottom - gaugeBounds.Height * (this.EndExtent/100));
				float endWidth = (float)(this.EndWidth/2);
				System.Drawing.PointF p5 = new System.Drawing.PointF(x - endWidth, endY);
				System.Drawing.PointF p6 = new System.Drawing.PointF(x + endWidth, endY);

				Polygon poly = new Polygon();
				poly.Points = new System.Drawing.PointF[] {p1,p2,p4,p6,p5,p3,p1};
                poly.BrushElement = this.BrushElement;
                poly.StrokeElement = this.StrokeElement;
                poly.Element = this;
			
				if ( this.Shadow != null )
					scene.Add( this.Shadow.GetShadowPrimitive( poly ) );

				scene.Add(poly);
			}
			else
			{
				float y = (float)this.Map(this.Value);
				float startX = (float)(gaugeBounds.Left + gaugeBounds.Width * (this.StartExtent/100));
				float startWidth = (float)(this.StartWidth/2);
				System.Drawing.PointF p1 = new System.Drawing.PointF(startX, y - startWidth);
				System.Drawing.PointF p2 = new System.Drawing.PointF(startX, y + startWidth);

				float midX = (float)(gaugeBounds.Left + gaugeBounds.Width * (this.MidExtent/100));
				float midWidth = (float)(this.MidWidth/2);
				System.Drawing.PointF p3 = new System.Drawing.PointF(midX, y - midWidth);
				System.Drawing.PointF p4 = new System.Drawing.PointF(midX, y + midWidth);

				float endX = (float)(gaugeBounds.Left + gaugeBounds.Width * (this.EndExtent/100));
				float endWidth = (float)(this.EndWidth/2);
				System.Drawing.PointF p5 = new System.Drawing.PointF(endX, y - endWidth);
				System.Drawing.PointF p6 = new System.Drawing.PointF(endX, y + endWidth);

				Polygon poly = new Polygon();
				poly.Points = new System.Drawing.PointF[] {p1,p2,p4,p6,p5,p3,p1};
				poly.BrushElement = this.BrushElement;
				poly.StrokeElement = this.StrokeElement;
                poly.Element = this;
			
				if ( this.Shadow != null )
					scene.Add( this.Shadow.GetShadowPrimitive( poly ) );

				scene.Add(poly);
			}


		}
		#endregion // FillSceneGraph	

		#region Properties

		#region StartExtent
		/// <summary>
		/// Gets or sets float that defines the <see cref="LinearGaugeNeedle"/> start extent. This is Zero by default.
		/// </summary>
		[System.ComponentModel.DefaultValue(0.0)]
		[LocalizedDescription("SR_LinearGaugeNeedle_StartExtent")]
		public virtual double StartExtent
		{
			get { return this._StartExtent; }
			set
			{
				this._StartExtent = value;

				this.Invalidate();
			}
		}
		#endregion StartExtent

		#region MidExtent
		/// <summary>
		/// Gets or sets float that defines the <see cref="LinearGaugeNeedle"/> mid extent. This is 90 by default.
		/// </summary>
		[DefaultValue(90.0)]
		[LocalizedDescription("SR_LinearGaugeNeedle_MidExtent")]
		public virtual double MidExtent
		{
			get { return this._MidExtent; }
			set
			{
				this._MidExtent = value;

				this.Invalidate();
			}
		}
		#endregion // MidExtent

		#region EndExtent
		/// <summary>
		/// Gets or sets float that defines the <see cref="LinearGaugeNeedle"/> end extent. This is 100 by default.
		/// </summary>
		[System.ComponentModel.DefaultValue(100.0)]
		[LocalizedDescription("SR_LinearGaugeNeedle_EndExtent")]
		public virtual double EndExtent
		{
			get { return this._EndExtent; }
			set
			{
				this._EndExtent = value;

				this.Invalidate();
			}
		}
		#endregion EndExtent

		#region StartRadius
		/// <summary>
		/// Gets or sets float that defines the <see cref="LinearGaugeNeedle"/> start radius. This is 10 by default.
		/// </summary>
		[LocalizedDescription("SR_LinearGaugeNeedle_StartWidth")]
		[System.ComponentModel.DefaultValue(10.0)]
		public virtual double StartWidth
		{
			get { return this._StartWidth; }
			set
			{
				this._StartWidth = value;

				this.Invalidate();
			}
		}
		#endregion StartRadius

		#region MidRadius
		/// <summary>
		/// Gets or sets float that defines the <see cref="LinearGaugeNeedle"/> mid radius. This is 10 by default.
		/// </summary>
		[DefaultValue(10.0)]
		[LocalizedDescription("SR_LinearGaugeNeedle_MidWidth")]
		public virtual double MidWidth
		{
			get { return this._MidWidth; }
			set
			{
				this._MidWidth = value;

				this.Invalidate();
			}
		}
		#endregion // MidRadius

		#region EndRadius
		/// <summary>
		/// Gets or sets float that defines the <see cref="LinearGaugeNeedle"/> end radius. This is Zero by default.
		/// </summary>
		[LocalizedDescription("SR_LinearGaugeNeedle_EndWidth")]
		[System.ComponentModel.DefaultValue(0.0)]
		public virtual double EndWidth
		{
			get { return this._EndWidth; }
			set
			{
				this._EndWidth = value;

				this.Invalidate();
			}
		}
		#endregion EndRadius

		#region Shadow

		/// <summary>
		/// Gets or sets the <see cref="Shadow"/> object that defines the shadow for this element.
		/// </summary>
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("SR_RadialGaugeNeedle_Shadow")]
		public virtual Shadow Shadow
		{
			get { return this._Shadow; }
			set
			{
				this._Shadow = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Returns a boolean flag that determines if serialization is required by designers.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeShadow()
		{
			return null != this._Shadow && this._Shadow.ShouldSerialize();
		}

		#endregion // Shadow

		#endregion

		#region Methods

		#region Clone

		/// <summary>
		/// Returns a copy of this <see cref="LinearGaugeNeedle"/>.
		/// </summary>
		/// <returns>A copy of this <see cref="LinearGaugeNeedle"/>.</returns>
		public virtual LinearGaugeNeedle Clone()
		{
			LinearGaugeNeedle n = new LinearGaugeNeedle();

			if ( this.BrushElement != null ) n.BrushElement = this.BrushElement.OnClone() as BrushElement; 
			
			n.StartExtent = this.StartExtent;
			n.StartWidth = this.StartWidth; 
			n.MidExtent = this.MidExtent;
            n.MidWidth = this.MidWidth;
			n.EndExtent  = this.EndExtent;       
            n.EndWidth = this.EndWidth;
			
			n.SetScale( this.Scale );
			
			n.Value = this.Value;
			
			if ( this.StrokeElement != null ) n.StrokeElement = this.StrokeElement.Clone();

			if ( null != this.Shadow )
				n.Shadow = this.Shadow.Clone();

			n.Visible = this.Visible;			

			return n;
		}
		
		/// <summary>
		/// Returns a copy of this <see cref="LinearGaugeNeedle"/>.
		/// </summary>
		/// <returns>A copy of this <see cref="LinearGaugeNeedle"/>.</returns>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Sets the component that contains the object.
		/// </summary>
		/// <param name="gaugeComponent">The containing component.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);

			this.Shadow.SetComponent(gaugeComponent);
		}

		
		#endregion // Clone

        #region ToString
        
        /// <summary>
		/// Overrides ToString() method.
		/// </summary>
		/// <returns>A string representation of the object.</returns>
		public override string ToString()
		{
			string ret;

			if (this.Key != null && this.Key.Length > 0)
				return this.Key;

			ret = SR.GetString("SR_Linear_Gauge_Needle");

			if (this.Value != null)
				ret +=  ": " + this.Value.ToString();

			return ret;		

		}

		#endregion // ToString

		#endregion // Methods		
	}
}
