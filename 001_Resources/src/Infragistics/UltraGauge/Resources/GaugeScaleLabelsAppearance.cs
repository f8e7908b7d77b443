using System.ComponentModel;
using System.Security.Permissions;
using Infragistics;
using System.Resources;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Provides
	/// appearance specifications for the labels of a scale.
	/// </summary>
	public abstract class GaugeScaleLabelsAppearance : LabelAppearance
	{
		#region Member Variables

		private double _Frequency = 1.0;
		private double _PostInitial = 0.0;
		private double _PreTerminal = 0.0;
		private double _Extent = 85.0;
		private bool _EqualFontScaling = false;
		
		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Used internally by the object to initialize itself and any necessary members, and should not be called directly by the consumer of this object.
		/// </summary>
		protected GaugeScaleLabelsAppearance(IGaugeComponent gaugeComponent) : base(gaugeComponent) { }
		#endregion //Constructor
		

		#region Frequency

		/// <summary>
		/// Indicates how frequently labels will appear along the associated scale.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Frequency</b> of the labels is set in visual units rather than numeric units. The <b>Frequency</b> is used as a spacing limit based on the length of the label text string.</p>
		/// <p class="body">This limit ensures that labels do not overlap with other labels.</p>
		/// </remarks>
		[DefaultValue(1.0)]
		[LocalizedDescription("SR_GaugeSectionLabelsAppearance_Frequency")]
		public virtual double Frequency
		{
			get
			{
				return this._Frequency;
			}
			set
			{
				this._Frequency = value;
				this.Invalidate();
			}
		}

		#endregion //Frequency

		#region PostInitial

		/// <summary>
		/// Indicates the percentage of the scale where the initial labels will not be drawn.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property provides a way to omit or hide the first label without actually removing the scale number associated with the label.</p>
		/// </remarks>
		[LocalizedDescription("SR_GaugeSectionLabelsAppearance_PostInitial")]
		[DefaultValue(0.0)]
		public virtual double PostInitial
		{
			get
			{
				return this._PostInitial;
			}
			set
			{
				this._PostInitial = value;
				this.Invalidate();
			}
		}

		#endregion //PostInitial

		#region PreTerminal

		/// <summary>
		/// Indicates the percentage of the scale where the terminal label will no longer be drawn.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property provides a way to omit or hide the last label without actually removing the scale number associated with the label.</p>
		/// </remarks>
		[DefaultValue(0.0)]
		[LocalizedDescription("SR_GaugeSectionLabelsAppearance_PreTerminal")]
		public virtual double PreTerminal
		{
			get
			{
				return this._PreTerminal;
			}
			set
			{
				this._PreTerminal = value;
				this.Invalidate();
			}
		}

		#endregion //PreTerminal

		#region Extent

		/// <summary>
		/// Indicates the percentage of the scale length that the labels will cover as the direction of the label is rotated.
		/// </summary>
		/// <seealso cref="LabelAppearance.Shape"/>
		/// <seealso cref="LabelStyle.ShapeOrientation"/>
		[DefaultValue(85.0)]
		[LocalizedDescription("SR_GaugeSectionLabelsAppearance_Extent")]
		public virtual double Extent
		{
			get
			{
				return this._Extent;
			}
			set
			{
				this._Extent = value;
				this.Invalidate();
			}
		}

		#endregion //Extent

		#region EqualFontScaling

		/// <summary>
		/// Determines whether each label will be resized so that the relative proportions of the labels remain constant.
		/// </summary>
		[DefaultValue( false )]
		[LocalizedDescription( "SR_GaugeSectionLabelsAppearance_EqualFontScaling" )]
		public virtual bool EqualFontScaling
		{
			get
			{
				return this._EqualFontScaling;
			}
			set
			{
				this._EqualFontScaling = value;
				this.Invalidate( );
			}
		}

		#endregion // EqualFontScaling

		#region ToString
		/// <summary>
		/// Returns the text "Labels".
		/// </summary>
		/// <returns>The text "Labels"</returns>
		public override string ToString()
		{
			return "Labels";
		}
		#endregion //ToString

		#region ShouldSerialize
		internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize()	||
					this._Frequency != 1.0	||
					this._PreTerminal != 0.0	||
					this._Extent != 85 ||
					this._PostInitial != 0 ||
					this._EqualFontScaling != false;
		}
		#endregion //ShouldSerialize
	}
}
