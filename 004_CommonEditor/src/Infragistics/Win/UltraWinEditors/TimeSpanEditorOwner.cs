using System;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Encapsulates functionality for the integration of the
	/// <see cref="UltraTimeSpanEditor"/>.
	/// </summary>
	/// <seealso cref="UltraTimeSpanEditor"/>
	/// <seealso cref="EmbeddableEditorOwnerBase"/>
	/// <seealso cref="TextEditorControlOwnerBase"/>
	public class TimeSpanEditorOwner : TextEditorControlOwnerBase
	{
		private UltraTimeSpanEditor control;

		internal TimeSpanEditorOwner( UltraTimeSpanEditor control ) : base( control ) 
		{
			this.control = control;
		}
		
		/// <summary>
		/// Associated control value retrieval method.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>Returns the associated control editor value.</returns>
		public override object GetValue( object ownerContext )
		{
			return this.control.InternalValue != null ? (object)this.control.InternalValue.Value : null ;
		}

		/// <summary>
		/// Associated control data type retrieval method.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>Returns the associated control data type.</returns>
		public override Type GetDataType( object ownerContext )
		{
			return typeof( FormattedTimeSpan );
		}

		/// <summary>
		/// Associated control extended info retrieval method.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="info">Input-output. The extended info requested.</param>
		/// <returns>Returns true if the extended info was retrieved successfully.</returns>
		public override bool GetExtendedInfo( object ownerContext, ref object info )
		{
			if ( info is TimeSpanFormatInfo && this.control.HasFormatInfo )
			{
				TimeSpanFormatInfo formatInfo = info as TimeSpanFormatInfo;
				formatInfo.InitializeFrom( this.control.FormatInfo );
				return true;
			}

			if ( info is TimeSpanFormat && info is Nullable<TimeSpanFormat> )
			{
				info = this.control.Format;
				return true;
			}

			return base.GetExtendedInfo( ownerContext, ref info );
		}

		/// <summary>
		/// Associated control minimum value retrieval method.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>Returns minimum value that constrains the value of the associated control editor.</returns>
		public override object GetMinValue( object ownerContext )
		{
			return this.control.MinValue;
		}

		/// <summary>
		/// Associated control maximum value retrieval method.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>Returns maximum value that constrains the value of the associated control editor.</returns>
		public override object GetMaxValue( object ownerContext )
		{
			return this.control.MaxValue;
		}
	}
}
