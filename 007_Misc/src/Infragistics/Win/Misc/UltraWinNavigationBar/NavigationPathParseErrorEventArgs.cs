using System;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// EventArgs for the <see cref="UltraNavigationBar.NavigationPathParseError"/> event.
	/// </summary>
    public class NavigationPathParseErrorEventArgs : System.EventArgs
    {
    	#region Instance Variables
		private string		path					= string.Empty;
		private string		invalidText				= string.Empty;
		private bool		displayErrorMessage		= true;
		private	string		errorMessage			= string.Empty;
		private string		errorMessageCaption		= string.Empty;
		private bool		stayInEditMode			= true;
		#endregion // Instance Variables

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="path">The navigation path that has a path error.</param>
		public NavigationPathParseErrorEventArgs( string path )
		{
			this.path = path;
			this.invalidText = this.path;
		}
        
		#endregion // Constructor

        #region Properties

		#region InvalidText

		/// <summary>
		/// Returns a string indicating the invalid text in the navigation path.
		/// </summary>
		public string InvalidText
		{
			get { return this.invalidText; }
		}

		#endregion //InvalidText

		#region Path

		/// <summary>
		/// Returns/sets the navigation path.
		/// </summary>
		public string Path
		{
			get { return this.path; }
			set { this.path = value; }
		}
		#endregion //Path

		#region DisplayErrorMessage

		/// <summary>
		/// Returns/sets whether an error message should be displayed when this event is fired.  Default: True.
		/// </summary>
		/// <remarks>
		/// <p class="body">If this property is set to true (default), UltraNavigationBar will display an error message using the ErrorMessage and ErrorMessageCaption properties as the message and caption.</p>
		/// </remarks>
		public bool DisplayErrorMessage
		{
			get { return this.displayErrorMessage; }
			set { this.displayErrorMessage = value; }
		}

		#endregion //DisplayErrorMessage

		#region ErrorMessage

		/// <summary>
		/// Returns/sets a string displayed as the message of the error dialog.
		/// </summary>
		/// <remarks>
		/// <p class="body">If this property is set to null or string.Empty, the UltraNavigationBar will create a default error message for you using the contents of the InvalidText property.</p>
		/// <p class="body">If DisplayErrorMessage property is set to false, this property will be ignored.</p>
		/// </remarks>
		public string ErrorMessage
		{
			get 
			{
				if (this.errorMessage == null || this.errorMessage.Length <= 0)
					return Shared.SR.GetString("NavigationPathParseErrorEventArgs_DefaultErrorMessage", this.invalidText);

				return this.errorMessage; 
			}
			set { this.errorMessage = value; }
		}
		#endregion //ErrorMessage

		#region ErrorMessageCaption

		/// <summary>
		/// Returns/sets a string used as the caption for the error message.
		/// </summary>
		/// <remarks>
		/// <p class="body">If this property is set to null or string.Empty, the UltraNavigationBar will use a default caption.</p>
		/// <p class="body">If DisplayErrorMessage property is set to false, this property will be ignored.</p>
		/// </remarks>
		public string ErrorMessageCaption
		{
			get 
			{
				if (this.errorMessageCaption == null || this.errorMessageCaption.Length <= 0)
					return Shared.SR.GetString("NavigationPathParseErrorEventArgs_DefaultErrorMessageCaption");

				return this.errorMessageCaption; 
			}
			set { this.errorMessageCaption = value; }
		}

		#endregion //ErrorMessageCaption

		#region StayInEditMode

		/// <summary>
		/// Returns/sets whether the UltraNavigationBar should stay in edit mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">If this property is set to True, the UltraNavigationBar will remain in the edit mode. If set to False, the UltraNavigationBar will exit the edit mode.</p>
		/// </remarks>
		public bool StayInEditMode
		{
			get { return this.stayInEditMode; }
			set { this.stayInEditMode = value; }
		}
		#endregion //StayInEditMode

		#endregion // Properties
    }
}
