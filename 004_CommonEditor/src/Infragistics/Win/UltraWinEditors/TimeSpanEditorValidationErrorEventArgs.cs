using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Arguments of the <see cref="UltraTimeSpanEditor.ValidationError"/> event.
	/// </summary>
	/// <seealso cref="UltraTimeSpanEditor.ValidationError"/>
	/// <seealso cref="TimeSpanEditorInvalidValueReason"/>
	/// <seealso cref="UltraTimeSpanEditor"/>
	public class TimeSpanEditorValidationErrorEventArgs : CancelEventArgs
	{
		private TimeSpanEditorInvalidValueReason reason;
		private bool promptUser = true;
		private bool retainFocus = true;
		private string messageBoxTitle = string.Empty;
		private MessageBoxIcon messageBoxIcon = MessageBoxIcon.Hand;
		private string message = string.Empty;
		private string invalidText = string.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="TimeSpanEditorValidationErrorEventArgs"/> class.
		/// </summary>
		/// <param name="invalidText">The invalid text.</param>
		/// <param name="reason">The reason.</param>
		/// <param name="message">The message.</param>
		public TimeSpanEditorValidationErrorEventArgs( string invalidText, TimeSpanEditorInvalidValueReason reason, string message )
		{
			this.invalidText = invalidText;
			this.reason = reason;
			this.message = message;
		}

		/// <summary>
		/// Indicates whether the
		/// <see cref="UltraTimeSpanEditor"/>
		/// automatically prompts the user about the error.
		/// When prompting the user, the control displays a message box that
		/// contains
		/// <see cref="Message">Message</see>
		/// and
		/// <see cref="MessageBoxTitle">MessageBoxTitle</see>,
		/// and displaying
		/// <see cref="MessageBoxIcon"/> in the message box.
		/// </summary>
		/// <seealso cref="Message"/>
		/// <seealso cref="MessageBoxTitle"/>
		/// <seealso cref="MessageBoxIcon"/>
		public bool PromptUser
		{
			get
			{
				return this.promptUser;
			}
			set
			{
				this.promptUser = value;
			}
		}

		/// <summary>
		/// Indicates whether the
		/// <see cref="UltraTimeSpanEditor"/>
		/// retains focus for editing.
		/// </summary>
		public bool RetainFocus
		{
			get
			{
				return this.retainFocus;
			}
			set
			{
				this.retainFocus = value;
			}
		}

		/// <summary>
		/// Title of the message box displayed when
		/// <see cref="PromptUser">PromptUser</see>&nbsp;=
		/// <b>true</b>.
		/// </summary>
		/// <seealso cref="PromptUser"/>
		/// <seealso cref="MessageBoxIcon"/>
		/// <seealso cref="Message"/>
		public string MessageBoxTitle
		{
			get
			{
				if ( string.IsNullOrEmpty( this.messageBoxTitle ) )
					return Shared.SR.GetString( "TimeSpanEditorValidationErrorEventArgs_MessageBoxTitle" );
				return this.messageBoxTitle;
			}
			set
			{
				this.messageBoxTitle = value;
			}
		}

		/// <summary>
		/// System icon displayed in the message box when
		/// <see cref="PromptUser">PromptUser</see>&nbsp;=
		/// <b>true</b>.
		/// </summary>
		/// <seealso cref="PromptUser"/>
		/// <seealso cref="MessageBoxTitle"/>
		/// <seealso cref="Message"/>
		public MessageBoxIcon MessageBoxIcon
		{
			get
			{
				return this.messageBoxIcon;
			}
			set
			{
				this.messageBoxIcon = value;
			}
		}

		/// <summary>
		/// Message to display in a message box when
		/// <see cref="PromptUser">PromptUser</see>&nbsp;=
		/// <b>true</b>.
		/// </summary>
		/// <seealso cref="PromptUser"/>
		/// <seealso cref="MessageBoxTitle"/>
		/// <seealso cref="MessageBoxIcon"/>
		public string Message
		{
			get
			{
				return this.message;
			}
			set
			{
				this.message = value;
			}
		}

		/// <summary>
		/// Get the invalid text to set as a result of the user leaving the edit field with this invalid time span string.
		/// </summary>
		public string InvalidText
		{
			get
			{
				return this.invalidText;
			}
			set
			{
				this.invalidText = value;
			}
		}

		/// <summary>
		/// Returns the reason why the input text is not valid.
		/// </summary>
		/// <seealso cref="TimeSpanEditorInvalidValueReason"/>
		public TimeSpanEditorInvalidValueReason Reason
		{
			get
			{
				return this.reason;
			}
		}
	}
}
