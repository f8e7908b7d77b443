#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Win.FormattedLinkLabel;

#endregion Using directives

namespace Infragistics.Win.Misc
{

	
	#region DesktopAlertEventArgsBase

	/// <summary>
	/// Base class for all Desktop alert event args.
	/// </summary>
	public class DesktopAlertEventArgsBase : System.EventArgs
	{
		internal DesktopAlertEventArgsBase(UltraDesktopAlertWindowInfo windowInfo)
		{
			if (windowInfo == null)
				throw new ArgumentNullException("windowInfo");

			this.windowInfo = windowInfo;
		}

		/// <summary>
		/// The window info that is associated with the desktop alert that the event occurred on
		/// </summary>
		public UltraDesktopAlertWindowInfo WindowInfo { get { return this.windowInfo; } }

		UltraDesktopAlertWindowInfo windowInfo = null;
	}
	#endregion //DesktopAlertEventArgsBase



	#region AlertButtonClickedEventArgs

	/// <summary>
	/// Event arguments for the DesktopAlertButtonClicked event.
	/// </summary>
	public class AlertButtonClickedEventArgs : DesktopAlertEventArgsBase
    {
		#region constructor

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="button">The button that was clicked</param>
		/// <param name="windowInfo">The window info of the desktop alert</param>
		/// <param name="closeWindow">Whether the desktop alert closes in response to the event</param>
		public AlertButtonClickedEventArgs(UltraDesktopAlertButton button, UltraDesktopAlertWindowInfo windowInfo, bool closeWindow)
			: base(windowInfo)
		{
			if (button == null)
				throw new ArgumentNullException("button");

			this.button = button;
			this.closeWindow = closeWindow;
		}
		#endregion

		#region Properties

		/// <summary>
		/// The UltraDesktopAlertButton that was clicked
		/// </summary>
		public UltraDesktopAlertButton Button { get { return this.button; } }

		/// <summary>
		/// Determines if desktop alert will close automatically in response to this event.
		/// </summary>
		public bool CloseWindow 
		{ 
			get { return this.closeWindow; }
			set { this.closeWindow = value; }
		}

		#endregion

		#region Private variables

		private UltraDesktopAlertButton button;
		private bool closeWindow = true;

		#endregion Private variables

	}
	#endregion AlertButtonClickedEventArgsBase

	#region DesktopAlertClosingEventArgs

	/// <summary>
	/// Event arguments for the DesktopAlertClosing event.
	/// </summary>
	public class DesktopAlertClosingEventArgs : System.ComponentModel.CancelEventArgs
	{

		#region constructor

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="windowInfo">The window info of the desktop alert that is closing</param>
		/// <param name="closeReason">The reason why the desktop alert is closing</param>
		public DesktopAlertClosingEventArgs(UltraDesktopAlertWindowInfo windowInfo, DesktopAlertCloseReason closeReason)
		{
			if (windowInfo == null)
				throw new ArgumentNullException("windowInfo");

			this.windowInfo = windowInfo;
			this.closeReason = closeReason;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Specifies the window info that is associated with the Desktop Alert that is closing
		/// </summary>
		public UltraDesktopAlertWindowInfo WindowInfo { get { return this.windowInfo; } }


		/// <summary>
		/// Specifies the reason why ths Desktop Alert is closing.
		/// </summary>
		public DesktopAlertCloseReason CloseReason { get { return this.closeReason; } }

		#endregion
		#region Private variables

		private DesktopAlertCloseReason closeReason;
		private UltraDesktopAlertWindowInfo windowInfo;
		#endregion Private variables

	}
	#endregion DesktopAlertClosingEventArgs

	#region DesktopAlertClosedEventArgs

	/// <summary>
	/// Event arugments for the DesktopAlertClosed event.
	/// </summary>
	public class DesktopAlertClosedEventArgs : DesktopAlertEventArgsBase
	{
		/// <summary>
		/// Initializes a new instance of the DesktopAlertClosedEventArgs class.
		/// </summary>
		/// <param name="windowInfo">The windowInfo.</param>
		public DesktopAlertClosedEventArgs(UltraDesktopAlertWindowInfo windowInfo)
			: base(windowInfo)
		{
		}
	} 
	#endregion //DesktopAlertClosedEventArgs

	#region DropDownButtonClickedEventArgs

	/// <summary>
	/// Event arguments for the DropDownButtonClicked event.
	/// </summary>
	public class DropDownButtonClickedEventArgs : DesktopAlertEventArgsBase
	{
		#region constructor

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="windowInfo">The window info of the desktop alert</param>
		/// <param name="buttonScreenRect">The screen coordinates of the button that was clicked</param>
		public DropDownButtonClickedEventArgs(UltraDesktopAlertWindowInfo windowInfo, Rectangle buttonScreenRect)
			: base(windowInfo)
		{
			this.buttonScreenRect = buttonScreenRect;
		}
		#endregion //constructor

		#region Properties

		/// <summary>
		/// Determines the screen coordinates of the button that was clicked to trigger the display of the ContextMenu.
		/// </summary>
		public Rectangle ButtonScreenRect { get { return this.buttonScreenRect; } }

		#endregion //Properties

		#region Private Variables

		private Rectangle buttonScreenRect = Rectangle.Empty;

		#endregion Private Variables
	}
	#endregion DropDownButtonClickedEventArgs

	#region DesktopAlertLinkClickedEventArgs

	/// <summary>
	/// Event arguments for the LinkClicked event.
	/// </summary>
	public class DesktopAlertLinkClickedEventArgs : DesktopAlertEventArgsBase
	{
		#region members
		private DesktopAlertLinkType linkType;
		private LinkClickedEventArgs linkClickedArgs;
		private bool closeWindow = true;
		#endregion //members
		
		#region constructor

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="windowInfo">The window info of the desktop alert</param>
		/// <param name="linkClickedArgs">The LinkClickedEventArgs of the clicked link</param>
		/// <param name="linkType">The type of link that was clicked</param>
		/// <param name="closeWindow">Whether the desktop alert closes in response to the event</param>
		public DesktopAlertLinkClickedEventArgs(UltraDesktopAlertWindowInfo windowInfo, LinkClickedEventArgs linkClickedArgs, DesktopAlertLinkType linkType, bool closeWindow)
			: base(windowInfo)
		{
			this.linkType = linkType;
			this.linkClickedArgs = linkClickedArgs;
			this.closeWindow = closeWindow;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Determines the type of link within the desktop alert that was clicked.
		/// </summary>
		public DesktopAlertLinkType LinkType { get { return this.linkType; } }

		/// <summary>
		/// Determines the LinkClickedEventArgs for the parsed formatted text item that was clicked
		/// </summary>
		public LinkClickedEventArgs LinkClickedArgs { get { return this.linkClickedArgs; } }

		/// <summary>
		/// Determines whether Desktop will close automatically in response to this event.
		/// </summary>
		public bool CloseWindow 
		{ 
			get { return this.closeWindow; }
			set { this.closeWindow = value; }
		}

		#endregion

	}
	#endregion DesktopAlertLinkClickedEventArgs
}
