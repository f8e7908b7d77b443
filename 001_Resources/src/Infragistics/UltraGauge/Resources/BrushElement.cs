using System;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A specific brush that can be used in gauge rendering.
	/// </summary>
	[Editor( "Infragistics.UltraGauge.Resources.Editor.BrushElementEditor, Pelvalio.Win.UltraGauge.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
	public abstract class BrushElement : GaugeCollectionObject
	{
		/// <summary>
		/// Creates a new instance of a BrushElement.
		/// </summary>
		/// <param name="gaugeComponent">The IGaugeComponent that is the owner of this BrushElement.</param>
		protected BrushElement( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		/// <summary>
		/// Gets or sets the relative clip bounds of this BrushElement, either in pixels or percent.
		/// </summary>
		[LocalizedDescription("SR_BrushElement_RelativeClipBounds")]
		[ DefaultValue( typeof( Rectangle ), "0, 0, 0, 0" ) ]
		public virtual Rectangle RelativeClipBounds
		{
			get
			{
				return this._RelativeClipBounds;
			}
			set
			{
				this._RelativeClipBounds = value;
				this.Invalidate( );
			}
		}

		/// <summary>
		/// Resets the RelativeClipBounds to the entire gauge bounds.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetRelativeClipBounds()
		{
			this.RelativeClipBounds = Rectangle.Empty;			
		}

		/// <summary>
		/// Returns true if the RelativeClipBounds property should be serialized
		/// into the designer's InitializeComponent method.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeRelativeClipBounds( )
		{
			return this.RelativeClipBounds != Rectangle.Empty;
		}

		private Rectangle _RelativeClipBounds = Rectangle.Empty;

		/// <summary>
		/// Gets or sets the measure of the RelativeClipBounds, either pixels or relative to the gauge bounds.
		/// </summary>
		[LocalizedDescription("SR_BrushElement_RelativeClipBoundsMeasure")]
		[DefaultValue( Measure.Pixels )]
		public virtual Measure RelativeClipBoundsMeasure
		{
			get
			{
				return this._RelativeClipBoundsMeasure;
			}
			set
			{
				this._RelativeClipBoundsMeasure = value;
				this.Invalidate( );
			}
		}

		/// <summary>
		/// Resets the RelativeClipBoundsMeasure to Measure.Pixels.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetRelativeClipBoundsMeasure()
		{
			this.RelativeClipBoundsMeasure = Measure.Pixels;
		}

		/// <summary>
		/// Returns true if the RelativeClipBoundsMeasure property should be serialized
		/// into the designer's InitializeComponent method.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeRelativeClipBoundsMeasure( )
		{
			return this.RelativeClipBoundsMeasure != Measure.Pixels;
		}

		private Measure _RelativeClipBoundsMeasure;


		/// <summary>
		/// Gets or sets the relative bounds of this BrushElement, either in pixels or percent.
		/// </summary>
		[LocalizedDescription("SR_BrushElement_RelativeBounds")]
		[DefaultValue( typeof( Rectangle ), "0, 0, 0, 0" ) ]
		public virtual Rectangle RelativeBounds
		{
			get
			{
				return this._RelativeBounds;
			}
			set
			{
				this._RelativeBounds = value;
				this.Invalidate( );
			}
		}

		/// <summary>
		/// Resets the RelativeBounds to the entire gauge bounds.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetRelativeBounds()
		{
			this.RelativeBounds = Rectangle.Empty;			
		}

		/// <summary>
		/// Returns true if the RelativeBounds property should be serialized
		/// into the designer's InitializeComponent method.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeRelativeBounds( )
		{
			return this.RelativeBounds != Rectangle.Empty;
		}

		private Rectangle _RelativeBounds = Rectangle.Empty;

		/// <summary>
		/// Gets or sets the measure of the RelativeBounds, either pixels or relative to the gauge bounds.
		/// </summary>
		[LocalizedDescription("SR_BrushElement_RelativeBoundsMeasure")]
		[DefaultValue( Measure.Pixels )]
		public virtual Measure RelativeBoundsMeasure
		{
			get
			{
				return this._RelativeBoundsMeasure;
			}
			set
			{
				this._RelativeBoundsMeasure = value;
				this.Invalidate( );
			}
		}

		/// <summary>
		/// Resets the RelativeBoundsMeasure to Measure.Pixels.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetRelativeBoundsMeasure()
		{
			this.RelativeBoundsMeasure = Measure.Pixels;
		}

		/// <summary>
		/// Returns true if the RelativeBoundsMeasure property should be serialized
		/// into the designer's InitializeComponent method.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeRelativeBoundsMeasure( )
		{
			return this.RelativeBoundsMeasure != Measure.Pixels;
		}

		private Measure _RelativeBoundsMeasure;

		/// <summary>
		/// Gets or sets the rotation, in degrees, of the brush returned by this
		/// BrushElement.
		/// </summary>
		[DefaultValue( 0F )]
		[LocalizedDescription("SR_BrushElement_Rotation")]
		public virtual float Rotation
		{
			get
			{
				return this._Rotation;
			}
			set
			{
				this._Rotation = value;
			}
		}

		/// <summary>
		/// Resets the rotation of the BrushElement to 0.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetRotation()
		{
			this.Rotation = 0;
		}

		/// <summary>
		/// Returns true if the Rotation property should be serialized
		/// into the designer's InitializeComponent method.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeRotation( )
		{
			return this.Rotation != 0;
		}

		private float _Rotation;

		internal override bool ShouldSerialize()
		{
			return 
				base.ShouldSerialize()
				|| this.ShouldSerializeRelativeBounds()
				|| this.ShouldSerializeRelativeBoundsMeasure()
				|| this.ShouldSerializeRelativeClipBounds()
				|| this.ShouldSerializeRelativeClipBoundsMeasure()
				|| this.ShouldSerializeRotation()
				;
		}

		/// <summary>
		/// Gets a Brush object representing the brush of this element given the
		/// bounds that the brush is required for.
		/// </summary>
		/// <param name="bounds">The bounds relative to which the brush is required.</param>
		/// <returns>A Brush object or null if no brush could be returned.</returns>
		public abstract Brush GetBrush( RectangleF bounds );

		/// <summary>
		/// Gets a Brush object representing the brush of this element given the
		/// bounds that the brush is required for.
		/// </summary>
		/// <param name="bounds">The bounds relative to which the brush is required.</param>
		/// <returns>A Brush object or null if no brush could be returned.</returns>
		public virtual Brush GetBrush( Rectangle bounds )
		{
			return this.GetBrush( new RectangleF( (float) bounds.Left, (float) bounds.Top, 
				(float) bounds.Width, (float) bounds.Height ) );
		}
	}
}
