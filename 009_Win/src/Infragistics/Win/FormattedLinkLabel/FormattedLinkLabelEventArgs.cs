using System;
using System.ComponentModel;

namespace Infragistics.Win.FormattedLinkLabel
{
	public class LinkClickedEventArgs : EventArgs
	{
		#region Private members
		private string linkRef;
		private string linkText;
		private object context;
		private bool addToVisitedLinks = true;
		private bool openLink = true;

		#endregion Private members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the LinkClickedEventArgs class.
		/// </summary>
		/// <param name="linkRef">Specifies the linkref associated with the clicked link.</param>
		/// <param name="linkText">Specified the text associated with the clicked link</param>
		/// <param name="context">Specifies the context object of the FormattedLinkLabel originating the event.</param>
		public LinkClickedEventArgs( string linkRef, string linkText, object context )
		{
			this.linkRef = linkRef;
			this.linkText = linkText;
			this.context = context;
		}
		#endregion Constructor

		#region Public properties
		/// <summary>
		/// Returns the link reference associated with the clicked link.
		/// </summary>
		public string LinkRef
		{
			get
			{
				return this.linkRef;
			}
		}

		/// <summary>
		/// Returns the text associated with the clicked link
		/// </summary>
		public string LinkText
		{
			get
			{
				return this.linkText;
			}
		}

		/// <summary>
		/// Returns the context object from the DataSource that is the originator of the event.
		/// </summary>
		public object Context
		{
			get
			{
				return this.context;
			}
		}

		/// <summary>
		/// Gets or sets the property indicating whether linkref should be added to visited links collection or not.
		/// </summary>
		public bool AddToVisitedLinks
		{
			get
			{
				return this.addToVisitedLinks;
			}

			set
			{
				this.addToVisitedLinks = value;
			}
		}

		/// <summary>
		/// Gets or sets the property indicating whether target URL should be opened or not.
		/// </summary>
		public bool OpenLink
		{
			get
			{
				return this.openLink;
			}

			set
			{
				this.openLink = value;
			}
		}

		#endregion Public properties
	}

	/// <summary>
	/// Event args to be sent in the ParseError event.
	/// </summary>
	public class ParseErrorEventArgs : EventArgs
	{
		#region Members

		private object value;
		private Exception exception;
		private object context;
		private TreatValueAs treatValueAs = TreatValueAs.Auto;
		
		#endregion Members

		#region Constructor
		/// <summary>
		/// Initializes a new instance of ParseErrorEventArgs.
		/// </summary>
		/// <param name="value">Value which failed to parse.</param>
		/// <param name="treatValueAs">Mode with which the value was assigned.</param>
		/// <param name="exception">Exception thrown while parsing is the cause of parse error.</param>
		/// <param name="context">Context object of the data source corresponding to the given value.</param>
		public ParseErrorEventArgs( object value, TreatValueAs treatValueAs, Exception exception, object context )
		{
			this.value = value;
			this.treatValueAs = treatValueAs;
			this.exception = exception;
			this.context = context;
		}
		#endregion Constructor

		#region Properties
		/// <summary>
		/// Gets the Exception that is the cause of the ParseError.
		/// </summary>
		public Exception Exception
		{
			get
			{
				return this.exception;
			}
		}

		/// <summary>
		/// Gets/Sets the value that should be now used to parse the problem
		/// </summary>
		public object Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}

		/// <summary>
		/// Gets/Sets the property indicating how to treat the new value when the parsing is retried.
		/// </summary>
		public TreatValueAs TreatValueAs
		{
			get
			{
				return this.treatValueAs;
			}
			set
			{
				if ( !Enum.IsDefined(typeof(TreatValueAs), value) )
					throw new InvalidEnumArgumentException("TreatValueAs", (int)value, typeof(TreatValueAs));

				this.treatValueAs = value;
			}
		}

		/// <summary>
		/// Gets the property denoting the context of the data source at which error has occurred
		/// </summary>
		public object Context
		{
			get
			{
				return this.context;
			}
		}
		#endregion Properties
	}

	public class EditStateChangedEventArgs : EventArgs
	{
	}
}
