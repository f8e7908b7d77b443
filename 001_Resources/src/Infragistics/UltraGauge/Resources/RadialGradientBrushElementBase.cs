using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Provides common implementation for radial gradient brush elements
	/// </summary>
	public abstract class RadialGradientBrushElementBase : BrushElement
	{
		#region Private Variables

		private PointF _CenterPoint = new PointF( 75f, 25f ); 
		private Measure _CenterPointMeasure = Measure.Percent;
		private PointF _FocusScales = PointF.Empty;

		#endregion //Private Variables

		#region Constructor

		/// <summary>
        /// Initializes a new instance of the <see cref="RadialGradientBrushElementBase"/> class.
        /// </summary>
		protected RadialGradientBrushElementBase( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}
		#endregion //Constructor

        #region Public Properties

        #region CenterPoint

        /// <summary>
		/// Gets or sets a value representing the focal point for the gradient from which the gradient paints.
		/// </summary>
		[TypeConverter( typeof( PointFConverter ) )]
        [DefaultValue(typeof(PointF), "75, 25")]
        [LocalizedDescription("SR_RadialGradientBrushElementBase_CenterPoint")]
        public virtual PointF CenterPoint
		{
			get{ return this._CenterPoint; }
			set
			{
				this._CenterPoint = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// This is used for serialization only.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[DefaultValue( "75, 25" )]
		public virtual string CenterPointString
		{
			get
			{
				PointFConverter converter = new PointFConverter( );
				return converter.ConvertTo( this.CenterPoint, typeof( string ) ) as string;
			}
			set
			{
				PointFConverter converter = new PointFConverter( );
				this.CenterPoint = (PointF)converter.ConvertFrom( value );
			}
        }

        #endregion //CenterPoint

        #region CenterPointMeasure

        /// <summary>
		/// Gets or sets the unit of measure for the <see cref="CenterPoint"/>.
		/// </summary>
        [LocalizedDescription("SR_RadialGradientBrushElementBase_CenterPointMeasure")]
        [DefaultValue(Measure.Percent)]
        public virtual Measure CenterPointMeasure
        {
            get { return this._CenterPointMeasure; }
            set
            {
                this._CenterPointMeasure = value;
                this.Invalidate();
            }
        }
        #endregion //CenterPointMeasure

        #region FocusScales

        /// <summary>
		/// Gets or sets a value that represents the center of the ending color for the gradient
		/// </summary>
		[TypeConverter( typeof( PointFConverter ) )]
        [DefaultValue(typeof(PointF), "0, 0")]
        [LocalizedDescription("SR_RadialGradientBrushElementBase_FocusScales")]
        public virtual PointF FocusScales
		{
			get{ return this._FocusScales; }
			set
			{
				this._FocusScales = value;
				this.Invalidate();
			}
        }

		/// <summary>
		/// This is used for serialization only
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[DefaultValue( "0, 0" )]
		public virtual string FocusScalesString
		{
			get
			{
				PointFConverter converter = new PointFConverter( );
				return converter.ConvertTo( this.FocusScales, typeof( string ) ) as string;
			}
			set
			{
				PointFConverter converter = new PointFConverter( );
				this.FocusScales = (PointF)converter.ConvertFrom( value );
			}
		}

        /// <summary>
		/// Indicates whether the FocusScales property should be persisted.
		/// </summary>
		/// <returns>A boolean value indicating whether the FocusScales property should be persisted.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeFocusScales()
		{
			return !this.FocusScales.IsEmpty;
		}

		#endregion //FocusScales
		
		#endregion //Public Properties

		
		#region Base Class Overrides

		#region Internal
		#region ShouldSerialize

		#region All

		internal override bool ShouldSerialize()
		{
			return
				base.ShouldSerialize() ||
				this._CenterPoint.X != 75f ||
				this._CenterPoint.Y != 25f ||
				this.ShouldSerializeFocusScales() ||
				this._CenterPointMeasure != Measure.Percent;
		}

		#endregion //All

		#endregion //ShouldSerialize
		#endregion //Internal
		#endregion //Base Class Overrides
	}
}
