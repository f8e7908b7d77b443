using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;






namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Represents a <see cref="TickmarkSettings"/> that also specifies a value for the TickmarkType.Midpoint tickmark only, and its visibility. 
	/// </summary>
	/// 
	public class MidpointSettings : TickmarkSettingsBase, System.ICloneable
	{
        #region Private Members

		private Nullable<int> value = null;

		#endregion // Private Members

		#region Constructor

		internal MidpointSettings( TrackBarEditor trackBarEditor )
			: base( trackBarEditor, TickmarkType.Midpoint )
		{
		}

		#endregion // Constructor

		#region Value

		/// <summary>
		/// Gets or sets the value in the track bar where the midpoint tickmark is displayed. It does not affect the <see cref="TrackBarEditor"/>'s value.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property can be set to <b>null</b>. A value that is not null must lie within the valid range of the track bar.</p>
		/// </remarks>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_TrackBarMidpointSettings_P_Value") ]
        public Nullable<int> Value
		{
			get
			{
				return this.value;
			}

			set
			{
				if ( this.value == value )
					return;

				// Allow the user to nullify the Value property on the presentation
				// level setting.
				//
				if ( value.HasValue &&
					! this.TrackBarEditor.IsValueInValidRange( value.Value ) )
					throw new ArgumentOutOfRangeException( "Value", SR.GetString("LE_ArgumentOutOfRangeException_107") );

				this.value = value;

				this.NotifyPropChange( TrackBarPropertyIds.MidpointValue );
			}
		}

		/// <summary>
		/// Determines if the Value property should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeValue( )
		{
			return this.value.HasValue;
		}

		/// <summary>
		/// Resets the Value property to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetValue( )
		{
			this.value = null;
		}

		#endregion // Value

		#region Base Class Overrides

		#region Reset

		/// <summary>
		/// Resets these TickmarkSettings to default values.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public override void Reset( )
		{
			base.Reset( );
			this.ResetValue( );
		}
		#endregion Reset

		#region ShouldSerialize
		/// <summary>
		/// Returns whether any property of this instance deviates from its default value and should be serialized.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public override bool ShouldSerialize( )
		{
			return base.ShouldSerialize( )
				|| this.ShouldSerializeValue( );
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
			MidpointSettings mps = new MidpointSettings( this.TrackBarEditor );

			mps.defaultExtent = this.defaultExtent;
			mps.Extent = this.Extent;
			mps.Location = this.Location;
			mps.Thickness = this.Thickness;
			mps.TrackOffset = this.TrackOffset;
			mps.value = this.Value;
			mps.Visible = this.Visible;

			return mps;
		}

		#endregion // ICloneable Members
	}
}
