using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Represents a numeric value as text sequence.
	/// </summary>
	public abstract class DigitalGauge : Gauge
	{
		#region Constructor
		/// <summary>
		/// Creates a new DigitalGauge intsance.
		/// </summary>
		protected DigitalGauge( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion // Constructor
		
		#region Member Variables

		private string _Text = "00000";
		private int _Digits = 5;
		private double _DigitSpacing = 6;
		private BrushElementCollection _FontBrushElements = new BrushElementCollection();

		#endregion //Member Variables

		#region Public Properties

		/// <summary>
		/// Gets/sets the text to be rendered as the digital gauge's string.
		/// </summary>
		[DefaultValue( "00000" )]
		[LocalizedDescription("SR_DigitalGauge_Text")]
		public virtual string Text
		{
			get
			{
				return this._Text;
			}
			set
			{
				this._Text = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the maximum number of digits that can be rendered by the gauge.
		/// </summary>
		/// <remarks>
		/// <p class="body">Value must be greater than 0.</p>
		/// </remarks>
		[LocalizedDescription("SR_DigitalGauge_Digits")]
		[DefaultValue(5)]
		public virtual int Digits
		{
			get
			{
				return this._Digits;
			}
			set
			{
				this._Digits = value;

				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets/sets the horizontal spacing between adjacent digits.
		/// </summary>
		[LocalizedDescription("SR_DigitalGauge_DigitSpacing")]
		[DefaultValue( 6.0 )]
		public virtual double DigitSpacing
		{
			get
			{
				return this._DigitSpacing;
			}
			set
			{
				this._DigitSpacing = value;
				this.Invalidate();
			}
		}

		#region FontBrushElements

		/// <summary>
		/// Gets/sets the brush element used to fill the characters.
		/// </summary>
		[LocalizedDescription("SR_DigitalGauge_FontBrushElement")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual BrushElement FontBrushElement
		{
			get
			{
				if (this.FontBrushElements != null && this.FontBrushElements.Count > 0)
					return this.FontBrushElements[0];
				return null;
			}
			set
			{
				this.FontBrushElements.Clear();
				this.FontBrushElements.Add(value);

				if ( null != value )
					value.SetComponent( this.GaugeComponent );

				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets a collection of brush elements used to fill the characters.
		/// </summary>
		/// <remarks>
		/// <p class="body">There are three kinds of brush elements available:</p>
		/// <p class="body"><ul>
		/// <li>A "solid" BrushElement class used for drawing a solid fill,</li> 
		/// <li>a "gradient" GradientBrushElement, used for drawing a gradient, and</li> 
		/// <li>a "picture" PictureBrushElement, used for tiling an area with an image.</li> 
		/// </ul></p>
		/// <p class="body">You can set the FontBrushElements of the gauge to a collection of 
		/// more than one BrushElements to create custom character fills.</p>
		/// </remarks>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility ( DesignerSerializationVisibility.Content )] 
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public BrushElementCollection FontBrushElements
		{
			get
			{
				return this._FontBrushElements;
			}
		}

		/// <summary>
		/// Returns true if the FontBrushElements property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeFontBrushElements()
		{
			return null != this._FontBrushElements ? this._FontBrushElements.ShouldSerialize() : false;
		}

		#endregion FontBrushElements

		#endregion
	}
}
