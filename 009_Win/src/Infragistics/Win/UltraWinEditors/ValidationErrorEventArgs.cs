#region Using directives

using System;

#endregion


namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The event caused by a Validation Exception.
	/// </summary>
	public class ValidationErrorEventArgs : System.EventArgs
	{
		#region Constructor
		/// <summary>
		/// Initialize a new instance of <b>ValidationErrorEventArgs</b>.
		/// </summary> 
		public ValidationErrorEventArgs()					   
		{						
			lastValidValue = null;			
		}		

		/// <summary>
		/// Initialize a new instance of <b>ValidationErrorEventArgs</b>.
		/// </summary> 
		/// <param name="lastValidValue">The last valid value in the editor validation exception occured.</param>
		public ValidationErrorEventArgs(object lastValidValue)					   
		{						
			this.lastValidValue = lastValidValue;			
		}

		/// <summary>
		/// Initialize a new instance of <b>ValidationErrorEventArgs</b>.
		/// </summary> 
		/// <param name="lastValidValue">The last valid value in the editor when the validation exception occured.</param>
		/// <param name="invalidText">The value of the edit text when the validation exception occured.</param>
		public ValidationErrorEventArgs(object lastValidValue, string invalidText)					   
		{						
			this.lastValidValue = lastValidValue;
			this.invalidText = invalidText;
		}		
		#endregion Constructor
		#region Properties
		private object lastValidValue;
		private bool beep = true;
		private bool retainFocus = true;
		private string invalidText = string.Empty;

		/// <summary>
		/// Indicates whether an alert sounds when the validation fails. The default is <b>true</b>.
		/// </summary>
		/// <remarks>
		/// If you set this to <b>false</b> you can customize the 
		/// action taken when the validation fails.
		/// </remarks>
		public bool Beep 
		{
			get { return this.beep; }
			set { this.beep = value; }
		}

		/// <summary>
		/// Indicates whether the edit should retain the input 
		/// focus and not exit when the edit is invalid.
		/// </summary>
		public bool RetainFocus 
		{
			get { return this.retainFocus; }
			set { this.retainFocus = value; }
		}

		/// <summary>
		/// Will return <b>null (Nothing in VB.Net)</b> if the edit has no previous value.
		/// </summary>
		/// <remarks>
		/// If you are beeping, the 
		/// edit's presentation is already reverted. If you are not beeping, you can
		/// call this method to revert the edit's data to the last known valid value.
		/// </remarks>
		public object LastValidValue
		{
			get
			{
				return lastValidValue;
			}
		}


		/// <summary>
		/// Gets the value of the edit's text when the validation exception occured.
		/// </summary>
		public string InvalidText
		{
			get
			{
				return this.invalidText;
			}
		}

		#endregion Properties

		}
}
