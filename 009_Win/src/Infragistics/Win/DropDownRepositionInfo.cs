using System.Drawing;

using Infragistics.Win;

namespace Infragistics.Win
{
	#region Begin NA 7.1 : Reposition

	/// <summary>
	/// The information that is used to determine how the drop-down is repositioned.
	/// </summary>
	public struct DropDownRepositionInfo
	{
		#region Constructor
		/// <summary>
		/// Creates an instance of <see cref="DropDownRepositionInfo"/>
		/// </summary>
		/// <param name="splitMonitorAction">The action that should be performed when a drop-down spans more than one monitor.</param>
		public DropDownRepositionInfo(SplitMonitorAction splitMonitorAction)
		{
			this.splitMonitorAction = splitMonitorAction;
			this.leaveRoomForShadows = false;
			this.minimumSize = Size.Empty;
			this.grabHandleLocation = GrabHandleLocation.None;
		}
		#endregion //Constructor

		#region Private Vars
		private SplitMonitorAction splitMonitorAction;
		private bool leaveRoomForShadows;
		private Size minimumSize;
		private GrabHandleLocation grabHandleLocation;
		#endregion //Private Vars

		#region Public Properties

		#region GrabHandleLocation
		/// <summary>
		/// Gets or sets the location of the grab handle.
		/// </summary>
		public GrabHandleLocation GrabHandleLocation
		{
			get
			{
				return this.grabHandleLocation;
			}
			set
			{
				this.grabHandleLocation = value;
			}
		}
		#endregion // GrabHandleLocation

		#region LeaveRoomForShadows
		/// <summary>
		/// Gets or sets whether to leave room for the shadows when calculating the virtual visible rect area of the scaleable drop-down contro..
		/// </summary>
		public bool LeaveRoomForShadows
		{
			get
			{
				return this.leaveRoomForShadows;
			}
			set
			{
				this.leaveRoomForShadows = value;
			}
		}
		#endregion // LeaveRoomForShadows

		#region MinimumSize
		/// <summary>
		/// Gets or sets the minimum size of the drop-down. This is typically equal to its Size.
		/// </summary>
		public Size MinimumSize
		{
			get
			{
				return this.minimumSize;
			}
			set
			{
				this.minimumSize = value;
			}
		}
		#endregion // MinimumSize

		#region SplitMonitorAction
		/// <summary>
		/// Gets or sets the action that should be performed when a drop-down spans more than one monitor.
		/// </summary>
		public SplitMonitorAction SplitMonitorAction
		{
			get
			{
				return this.splitMonitorAction;
			}
			set
			{
				this.splitMonitorAction = value;
			}
		}
		#endregion // SplitMonitorAction

		#endregion //Public Properties
	}

    #endregion End NA 7.1 : Reposition
}
