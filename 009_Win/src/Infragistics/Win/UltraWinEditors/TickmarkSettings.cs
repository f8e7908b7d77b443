using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Shared;








namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A subobject that provides more detailed control over the appearance of tickmarks.
	/// </summary>
	public class TickmarkSettings : TickmarkSettingsBase, System.ICloneable
	{
		#region Constants

		private const int DefaultFrequency = -1;

		#endregion // Constants

		#region Private Member

		private int frequency = DefaultFrequency;

		#endregion // Private Members

		#region Constructor

		internal TickmarkSettings( TrackBarEditor trackBarEditor, TickmarkType tickmarkType )
			: base( trackBarEditor, tickmarkType )
		{
		}

		#endregion // Constructor

		#region Frequency

		/// <summary>
		/// Gets or sets the number of tickmarks displayed in the <see cref="TrackBarEditor"/>, evenly distributed over the range of the TrackBar. 
		/// </summary>
		/// <remarks>
		/// <p class="body">If Frequency is not -1 the number of tickmarks displayed in the track bar equals Frequency + 1. The first tickmark is placed at the <see cref="Minimum"/> and the last tickmark at <see cref="Maximum"/>. The length tickmarks on the track bar is determined by the orientation of the track bar. For a horizontal track bar (<see cref="Orientation"/>=Horizontal) the tickmarks are vertical. <see cref="UltraTrackBar"/> distributes tickmarks on the track bar evenly. The extera tickmarks if any are added to the middle based on the number of remaining tickmarks. For example, suppose Minimum is 0, Maximum is 16 and Frequency is 4. Tickmarks are drawn at 0, 3, 7, 10, 13 and 16.</p>
		/// </remarks>
		[ LocalizedDescription("LD_TickmarkSettings_P_Frequency") ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public int Frequency
		{
			get
			{
				return this.frequency;
			}

			set
			{
				if ( this.frequency == value )
					return;

				if ( value < -1 )
					throw new ArgumentOutOfRangeException( "Frequency", SR.GetString( "LE_ArgumentOutOfRangeException_186" ) );

				this.frequency = value;

				this.NotifyPropChange( TrackBarPropertyIds.TickmarkFrequency );
			}
		}

		/// <summary>
		/// Determines if the <see cref="Frequency"/> property should be serialized.
		/// </summary>
		protected bool ShouldSerializeFrequency( )
		{
			return this.frequency != DefaultFrequency;
		}

		/// <summary>
		/// Resets the <see cref="Frequency"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetFrequency( )
		{
			this.Frequency = DefaultFrequency;
		}

		#endregion // Frequency
		
		#region Base Class Overrides

		#region Reset
		/// <summary>
		/// Resets these TickmarkSettings to default values.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public override void Reset()
		{
			base.Reset();

			this.ResetFrequency();
		}
		#endregion Reset

		#region ShouldSerialize
		/// <summary>
		/// Returns whether any property of this instance deviates from its default value and should be serialized.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize() || this.ShouldSerializeFrequency( );
		}
		#endregion ShouldSerialize
		
		#endregion // Base Class Overrides

		#region ICloneable Members

		/// <summary>
		/// Creates a copy of the current object instance.
		/// </summary>
		/// <returns>A copy of the current object instance.</returns>
		public object Clone( )
		{
			TickmarkSettings ts = new TickmarkSettings( this.TrackBarEditor, this.Type );

			ts.defaultExtent = this.defaultExtent;
			ts.Extent = this.Extent;
			ts.Frequency = this.Frequency;
			ts.Location = this.Location;
			ts.Thickness = this.Thickness;
			ts.TrackOffset = this.TrackOffset;

			return ts;
		}

		#endregion // ICloneable Members
	}
}
