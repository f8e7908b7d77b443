#region Using directives
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Security.Permissions;

using Infragistics.Win;
using Infragistics.Win.Design;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.AppStyling;
#endregion Using directives

namespace Infragistics.Win.UltraWinMaskedEdit
{
	#region InvalidOperationEventArgs

	/// <summary>
	///	Provides data for the <see cref="EditorWithMask.InvalidOperation"/> event.
	/// </summary>
	public class InvalidOperationEventArgs : System.EventArgs
	{
		#region Private/Internal Vars

		private string	message;
		private bool	beep = true;

		#endregion

		#region Constructor

		internal InvalidOperationEventArgs( string message )
		{
			this.message = message;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// This property contains a string that indicates what message should be displayed 
		/// when a /MaskedEdit/ operation is not permitted. Its value is a string
		/// that informs the user of what message to display when an invalid operation,
		/// such as when the user attempts to directly modify a null literal character, is
		/// attempted.
		/// </summary>
		public string Message
		{
			get
			{
				if ( this.message == null )
					return string.Empty;

				return this.message;
			}
		}

		/// <summary>
		/// This property indicates whether an audible alert will be triggered when a /MaskedEdit/ invalid operation occurs.
		/// </summary>
		public bool Beep
		{
			get
			{
				return this.beep;
			}
			set
			{
				this.beep = value;
			}
		}

		#endregion Public Methods

	}

	#endregion InvalidOperationEventArgs

	#region InvalidCharEventArgs
	/// <summary>
	///	Provides data for the <see cref="EditorWithMask.InvalidChar"/> event.
	/// </summary>
	public class InvalidCharEventArgs : System.EventArgs
	{
		#region Private/Internal Variables

		private char			c;
		private DisplayCharBase dc;
		private bool			beep = true;

		#endregion Private/Internal Variables

		#region Constructor

		internal InvalidCharEventArgs( char c, DisplayCharBase dc )
		{
			this.c	= c;
			this.dc	= dc;
		}

		#endregion Constructor

		#region Public Methods

		/// <summary>
		/// The character that caused the key press that invoked the event.
		/// </summary>
		public char Char
		{
			get	{ return this.c;}
		}

		/// <summary>
		/// The display character that the key press was applied to.
		/// </summary>
		public DisplayCharBase DisplayChar
		{
			get	{ return this.dc;}
		}

		/// <summary>
		/// This property indicates whether an audible alert will be triggered when /MaskedEdit/ encounters an invalid character.
		/// </summary>
		public bool Beep
		{
			get
			{
				return this.beep;
			}
			set
			{
				this.beep = value;
			}
		}

		#endregion Public Methods

    }

	#endregion InvalidCharEventArgs
}
