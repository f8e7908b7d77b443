/*
 * Holds one gradient color together with its position along the gradient, as an item of a gauge
 * collection. The Color and Stop setters store any value without checks. Clone builds an
 * independent copy attached to the same gauge component, and OnClone returns it so base-class
 * cloning yields a ColorStop. ShouldSerialize reports whether anything differs from the defaults,
 * so untouched stops are not persisted.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A color stop
	/// </summary>
	public class ColorStop : GaugeCollectionObject
	{

        #region Private Variables

		/// <summary>
		/// Not clamped to 0..1; ColorStopCollection.Fix later moves the lowest stop to 0 and the
		/// highest to 1 before a blend is built.
		/// </summary>
		private Single _Stop;
        /// <summary>
        /// Color.Empty marks "no color". Any color from FromArgb, even fully transparent black, is
        /// not IsEmpty and so is persisted.
        /// </summary>
        private Color _Color = Color.Empty;

		#endregion //Private Variables

		#region Constructor

		/// <summary>
        /// Initializes a new instance of the <see cref="ColorStop"/> class.
        /// </summary>
        public ColorStop( )
            : this( null )
		{
		}

		protected internal ColorStop( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}
		#endregion //Constructor

        #region Public Properties

		#region Color
		/// <summary>
		/// The color of this color stop.
		/// </summary>
		[LocalizedDescription( "SR_ColorStop_Color" )]
        [DefaultValue(typeof(System.Drawing.Color), "")]
        public virtual Color Color
		{
			get{ return this._Color; }
			set
			{
				this._Color = value;
			}
		}

		#endregion //Color
		
		#region Stop
		/// <summary>
		/// The proportion between 0 and 1.
		/// </summary>
		[DefaultValue( 0.0f )]
		[LocalizedDescription( "SR_ColorStop_Stop" )]
		public virtual Single Stop
		{
			get{ return this._Stop; }
			set
			{
				this._Stop = value;
			}
		}
		#endregion //Stop

		#endregion //Public Properties

		#region Methods

		/// <summary>
		/// Creates a copy of this object.
		/// </summary>
		/// <returns>A copy of this object.</returns>
		public virtual ColorStop Clone( )
		{
			ColorStop colorStop = new ColorStop();
			colorStop.Color = this.Color;
			// Attaches the copy to the same gauge component rather than leaving the null the
			// public constructor gives.
			colorStop.SetComponent( this.GaugeComponent );
			colorStop.Key = this.Key;
			colorStop.Stop = this.Stop;
			return colorStop;
		}

		#endregion //Methods
		
		#region Base Class Overrides

		#region Internal

		#region OnClone

		internal protected override GaugeCollectionObject OnClone( )
		{
			return this.Clone();
		}

		#endregion //OnClone

		#region ShouldSerialize

		#region All

		internal override bool ShouldSerialize()
		{
			// True if the base has state, the color was set, or the stop is nonzero. A stop at 0
			// with Color.Empty is skipped.
			return
				base.ShouldSerialize() ||
				!this._Color.IsEmpty ||
				this._Stop != 0.0f;
		}

		#endregion //All

		#endregion //ShouldSerialize
		#endregion //Internal
		
		#endregion //Base Class Overrides

	}
}
