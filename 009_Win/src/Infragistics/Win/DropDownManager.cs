using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region DropDownManager

	/// <summary>
	/// Manages the dropping down and closing up of any type of windows
	/// forms control.
	/// </summary>
	[ComVisible(false)]
	public sealed class DropDownManager : System.Windows.Forms.IMessageFilter
	{
		/// <summary>
		/// the height of the resize handle
		/// </summary>
		internal const int DROPDOWN_RESIZE_HANDLE_HEIGHT = 11;

		#region Win32 Constants

		private const int WM_ACTIVATE = 0x0006;
		private const int WM_ACTIVATEAPP = 0x001C;
		private const int WM_MOUSEACTIVATE = 0x0021;
		private const int WM_GETMINMAXINFO = 0x0024;
		private const int WM_NCCALCSIZE = 0x0083;
		private const int WM_NCLBUTTONDOWN = 0x00A1;
		private const int WM_NCRBUTTONDOWN = 0x00A4;
		private const int WM_NCMBUTTONDOWN = 0x00A7;
		private const int WM_SYSCOMMAND = 0x0112;
		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_RBUTTONDOWN = 0x0204;
		private const int WM_MBUTTONDOWN = 0x0207;
		private const int WM_MDIACTIVATE = 0x0222;
		private const int SC_MINIMIZE = 0xF020;
		private const int MA_NOACTIVATE = 3;
		private const int WA_ACTIVE = 1;
		private const int WA_CLICKACTIVE = 2;
		private const int WORD_MASK = 0xFFFF;
		private const int WH_CALLWNDPROC = 4;
		private const int GWL_EXSTYLE = -20;
		private const int GWL_HWNDPARENT = -8;
		private const int GW_OWNER = 4;
		private const int GA_ROOT = 2;
		private const int WS_EX_TOPMOST = 0x0008;
		private const int WS_EX_TOOLWINDOW = 0x0080;
		private const int CS_SAVEBITS = 0x0800;
		private const int SWP_NOSIZE = 0x0001;
		private const int SWP_NOACTIVATE = 0x0010;
		private const int SW_SHOWNA = 8;

		#endregion // Win32 Constants

		// the form the control is being dropped down on
		//
		private System.Windows.Forms.Form form;

		// the control that owns the drop down
		//
		private System.Windows.Forms.Control owner;

		// the control being dropped down
		//
		private System.Windows.Forms.Control dropdownControl;

		// an embedded editor in the added control
		//
		private System.Windows.Forms.Control editControl;

		// the original parent of the control being 
		// dropped down
		//
		private System.Windows.Forms.Control originalParent;

		// the code to execute when the drop-down is closed
		//
		private System.EventHandler closeUpHandler;

		// whether the drop down is currently shown
		//
		private bool droppedDown;

		// this is true when we have added a message filter
		// proxy to the application's message pump
		//
		private bool messageFilterActive;

		// a reference to the dropdown manager that's one level down the 
		// manager stack
		//
		private readonly DropDownManager previousManager;

		// the container of the outermost owner control
		//
		private System.Windows.Forms.Control ownerform;

		// the control the dropdown control is parented to while dropped down
		//
		private System.Windows.Forms.Control parentform;

		// the rectangle the control is dropped into
		//
		private Rectangle droprect;

		// the rectangle we have to stay clear off
		//
		private Rectangle exclusionArea;

		// whether we are right aligned or not
		//
		private bool alignRight;

		/// <summary>
		/// The rectangle that was requested in the call to the DropDown method.
		/// Note: This rectangle does not take into account the requested drop down position.
		/// </summary>
		private Rectangle requestedRect;

		/// <summary>
		/// Indicates, in what relation to the exclusion area should the drop down appear.
		/// </summary>
		private DropDownPosition dropDownPosition = DropDownPosition.BelowExclusionRect;

		/// <summary>
		/// The position the drop down actually appears in relation to the exclusion area.
		/// </summary>
		private DropDownPosition actualDropDownPosition;

		/// <summary>
		/// Indicates whether we should keep the dropdown open when mouse clicked in the exclusion area
		/// </summary>
		private bool ignoreClicksInExclusionArea;

		// the code to execute when the drop-down is closed
		//
		private event EventHandler CloseUp;

		// the message filter added to the application's message pump
		//
		private MessageFilterProxy msgFilterProxy;

		// true while the message filter is being removed
		//
		private bool ignoreMessageFilterMessages;

		// the corners of the drop down form that are rounded
		//
		private Corners roundedCorners;

		// the code to execute when the drop down closes up automatically
		//
		private AutoCloseUpDelegate autoCloseUpHandler;

		// how the drop down should be repositioned to avoid cut offs
		//
		private DropDownRepositionInfo repositionInfo;

		// whether the message filter is added as a priority filter
		//
		private bool usePriorityMessageFilter;

		// true if the form of the owner is not a managed form
		// 
		private bool ownersFormIsUnmanaged = false;

		// the code to execute before the drop-down is closed
		//
		private event EventHandler BeforeCloseUp;

		private System.EventHandler beforeCloseUpHandler;

		// true while the drop downs are being closed
		//
		private static bool isProcessingCloseDropDown;

		// the owner of the resize handle
		// 
		private IDropDownResizeHandleOwner dropDownResizeHandleOwner = null;

		// the resize handle of the drop down
		// 
		private DropDownResizeControl dropDownResizeControl = null;

		private Image dropDownHandleThumbImage;

		// whether the drop down fades when it closes up
		//
		private bool shouldFadeOnClose;

		private bool eatMouseMessageOnAutoCloseup = true;

		/// <summary>
		/// This delegate is used to process activation change event.
		/// </summary>
		public delegate void ActivationChangedEventHandler(object sender, ActivationChangedEventArgs e);

		/// <summary>
		/// Delegate called when the drop down is about to close up automatically.
		/// </summary>
		public delegate void AutoCloseUpDelegate(AutoCloseUpInfo info);

		/// <summary>
		/// Specifies an activation change type.
		/// </summary>
		public enum ActivationChangeType
		{
			/// <summary>
			/// corresponds to WM_ACTIVATE
			/// </summary>
			Activate = 0,
			/// <summary>
			/// corresponds to the WM_ACTIVATEAPP
			/// </summary>
			ActivateApp = 1,
			/// <summary>
			/// corresponds to the WM_MDIACTIVATE
			/// </summary>
			MDIActivate = 2,
			/// <summary>
			/// a drop down was shown: the activation went from its owner to it
			/// </summary>
			DropDown = 3
		}

		/// <summary>
		/// This event is triggered when some win32 components in the current thread are activated.
		/// Note: When the ActivationChanged delegate is set, all controls in the current thread will be notified.
		/// </summary>
		public static event ActivationChangedEventHandler ActivationChanged
		{
			// The handlers are called from a win32 hook, so only callers with
			// unmanaged code permission may add them.
			//
			add
			{
				SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				sp.Demand( );

				lock (typeof(DropDownManager))
				{
					// add the eventhandler
					//
					if ( null == activationChangedDelegate )
					{
						activationChangedDelegate = value;
					}
					else
					{
						activationChangedDelegate = 
							(ActivationChangedEventHandler) System.Delegate.Combine(activationChangedDelegate, value);
					}

					// activate the hook
					//
					if ( null == activationChangeHookManager )
					{
						activationChangeHookManager = new ActivationChangeHookManager( );
					}
					activationChangeHookManager.SetHook( );
				}
			}

			remove
			{
				lock (typeof(DropDownManager))
				{
					// remove the eventhandler
					//
					if ( null != activationChangedDelegate )
					{
						activationChangedDelegate = (ActivationChangedEventHandler)
							System.Delegate.Remove(activationChangedDelegate, value);
					}

					// deactivate the hook
					//
					if ( null == activationChangedDelegate && null != activationChangeHookManager )
					{
						activationChangeHookManager.ReleaseHook( );
					}
				}
			}
		}

		/// <summary>
		/// called by the static method DropDown. Initializes the object
		/// </summary>
		private DropDownManager( 
			Control owner,
			Control dropdownControl,
			Control editControl,
			EventHandler closeUpHandler,
			DropDownManager previousDropDownManager,
			Rectangle exclusionArea,
			Size dropDownSize,
			Point location,
			bool alignRight, 
			bool ignoreClicksInExclusionArea,
			DropDownPosition dropDownPosition,
			bool eatMouseMessageOnAutoCloseup,
			Corners roundedCorners,
			AutoCloseUpDelegate autoCloseUpHandler,
			DropDownRepositionInfo repositionInfo,
			bool usePriorityMessageFilter,
			EventHandler beforeCloseUpHandler,
			bool shouldFadeOnClose
			)
		{
			// validate parameters
			// 
			if ( null == owner )
				throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_67") );
			if ( null == dropdownControl )
				throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_12") );

			this.owner = owner;
			this.dropdownControl = dropdownControl;
			this.editControl = editControl;
			this.closeUpHandler = closeUpHandler;
			this.roundedCorners = roundedCorners;
			this.exclusionArea = exclusionArea;
			this.alignRight = alignRight;
			this.dropDownPosition = dropDownPosition;
			this.requestedRect = new Rectangle( location, dropDownSize );
			this.ignoreClicksInExclusionArea = ignoreClicksInExclusionArea;
			this.usePriorityMessageFilter = usePriorityMessageFilter;
			this.eatMouseMessageOnAutoCloseup = eatMouseMessageOnAutoCloseup;

			// set the autoCloseUpHandler delegate
			// 
			this.autoCloseUpHandler = autoCloseUpHandler;

			// set the reposition info for this drop down
			// 
			this.repositionInfo = repositionInfo;

			this.beforeCloseUpHandler = beforeCloseUpHandler;
			if ( null != this.beforeCloseUpHandler )
				this.BeforeCloseUp += this.beforeCloseUpHandler;

			// store the reference to the previous manager and remove the message
			// filter if there was one
			//
			this.previousManager = previousDropDownManager;
			if ( null != previousManager )
			{
				// deactivate the message filter
				//
				previousManager.RemoveMessageFilter( );
			}

			if ( null != this.closeUpHandler )
			{
				this.CloseUp += this.closeUpHandler;
			}

			this.shouldFadeOnClose = shouldFadeOnClose;

			// Create the form
			//
			this.CreateForm();
		}

		#region Properties

		#region Private/Internal Properties

		#region UnmanagedOwnersForm

		private IntPtr UnmanagedOwnersForm
		{
			get
			{
				if ( owner.IsHandleCreated )
				{
					try
					{
						IntPtr hwnd = owner.Handle;
						IntPtr owner_hwnd = NativeWindowMethods.GetAncestorApi( hwnd, GA_ROOT );

						hwnd = owner_hwnd;

						return hwnd;
					}
					catch	( SecurityException )
					{
					}
				}

				return IntPtr.Zero;
			}
		}

		#endregion //UnmanagedOwnersForm

		#region ShouldBeTopMost

		/// <summary>
		/// returns true if the popup form is supposed to be
		/// a top most window. We can't set form.TopMost since
		/// we are directly specifying the parent.
		/// </summary>
		private bool ShouldBeTopMost
		{
			get
			{
				// If the owner form is unmanaged then get the unmanaged window's style bits
				// in order to determine whether the unmanaged window is top most or not.
				//
				if ( ownersFormIsUnmanaged )
				{
					IntPtr owners_form_hwnd = UnmanagedOwnersForm;
					if ( IntPtr.Zero != owners_form_hwnd )
					{
						try
						{
							IntPtr exStyle = NativeWindowMethods.GetWindowLong( owners_form_hwnd, GWL_EXSTYLE );
            
							return NativeWindowMethods.AreBitsPresent( exStyle, WS_EX_TOPMOST );
						}
						catch ( SecurityException )
						{
						}
					}
				
					return false;
				}

				return null == form ? false : IsTopMost( Utilities.GetOwner( form ) );
			}
		}

		#endregion //ShouldBeTopMost

		#region DropDownHandleThumbImage

		internal Image DropDownHandleThumbImage
		{
			get { return this.dropDownHandleThumbImage; } 
			set { this.dropDownHandleThumbImage = value; }
		} 

		#endregion // DropDownHandleThumbImage

		#endregion

		#region Public Static Properties

		#region AutoCloseUpSuspended
		/// <summary>
		/// Indicates whether the AutoCloseUp is suspended.
		/// </summary>
		public static bool AutoCloseUpSuspended
		{
			get { return autoCloseUpSuspended; }
		}
		#endregion //AutoCloseUpSuspended

		#region BeginInvokeHelperForm
		private static System.Windows.Forms.Form BeginInvokeHelperForm
		{
			get
			{
				if (beginInvokeHelperForm == null)
					beginInvokeHelperForm = new DropDownManager.InvokeHelperForm();

				return beginInvokeHelperForm;
			}
		}
		#endregion //BeginInvokeHelperForm

		#region DropDownResizeHandleDefaultStyle

		/// <summary>
		/// Gets or sets the static default resize handle style used by all DropDowns. This has lower priority over Style and Appearance settings.
		/// </summary>
		public static DropDownResizeHandleStyle DropDownResizeHandleDefaultStyle
		{
			get
			{
				return dropDownResizeHandleDefaultStyle;
			}
			set
			{
				DropDownResizeHandleStyle newHandleStyle = ( DropDownResizeHandleStyle.Default == value ) ?
					DropDownResizeHandleStyle.None : value;

				dropDownResizeHandleDefaultStyle = newHandleStyle;
			}
		}

		#endregion // DropDownResizeHandleDefaultStyle

		#endregion

		#endregion // Properties

		#region Public Static Methods

		#region CalculateDropRect

		/// <summary>
		/// Calculates the rectangle in screen coordinates where the control should be dropped.
		/// </summary>
		/// <param name="exclusionArea">The rectangle to stay clear off.</param>
		/// <param name="requestedRect">The rectangle requested by the caller for the drop rectangle.</param>
		/// <param name="owningControl">The owner control of the drop down.</param>
		/// <param name="alignRight">Whether to right align the control with the exclusion area or not.</param>
		/// <param name="dropDownPosition">In what relation to the exclusion area shoul the drop down appear.</param>
		/// <param name="repositionInfo">Information about how the drop down should be repositioned to avoid cut offs.</param>
		/// <returns>The rectangle to drop the control onto.</returns>
		public static System.Drawing.Rectangle CalculateDropRect(
			Rectangle exclusionArea,
			Rectangle requestedRect,
			Control owningControl,
			bool alignRight,
			DropDownPosition dropDownPosition,
			DropDownRepositionInfo repositionInfo)
		{
			Rectangle dummyRestrictToRect;
			DropDownPosition dummyActualDropDownPosition;
			return CalculateDropRect( exclusionArea, requestedRect, owningControl, alignRight, dropDownPosition, repositionInfo, out dummyActualDropDownPosition, out dummyRestrictToRect );
		}

		/// <summary>
		/// Calculates the rectangle in screen coordinates where the control should be dropped.
		/// </summary>
		/// <param name="exclusionArea">The rectangle to stay clear off.</param>
		/// <param name="requestedRect">The rectangle requested by the caller for the drop rectangle.</param>
		/// <param name="owningControl">The owner control of the drop down.</param>
		/// <param name="alignRight">Whether to right align the control with the exclusion area or not.</param>
		/// <param name="dropDownPosition">In what relation to the exclusion area shoul the drop down appear.</param>
		/// <param name="repositionInfo">Information about how the drop down should be repositioned to avoid cut offs.</param>
		/// <param name="actualDropDownPosition">The position the drop down actually appears in relation to the exclusion area.</param>
		/// <returns>The rectangle to drop the control onto.</returns>
		public static System.Drawing.Rectangle CalculateDropRect(
			Rectangle exclusionArea,
			Rectangle requestedRect,
			Control owningControl,
			bool alignRight,
			DropDownPosition dropDownPosition,
			DropDownRepositionInfo repositionInfo,
			out DropDownPosition actualDropDownPosition)
		{
			Rectangle dummyRestrictToRect;
			return CalculateDropRect( exclusionArea, requestedRect, owningControl, alignRight, dropDownPosition, repositionInfo, out actualDropDownPosition, out dummyRestrictToRect );
		}

		private static Rectangle CalculateDropRect(
			Rectangle exclusionArea,
			Rectangle requestedRect,
			Control owningControl,
			bool alignRight,
			DropDownPosition dropDownPosition,
			DropDownRepositionInfo repositionInfo,
			out DropDownPosition actualDropDownPosition,
			out Rectangle restrictToRect)
		{
			Rectangle clientAreaRestrictToRect = Rectangle.Empty;
			Point clientAreaScreenOffset = Point.Empty;

			// Without unmanaged code and all windows permissions the drop rect is
			// restricted to the client area of the parent form.
			SecurityPermission allUnmanaged = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

			try { Utilities.VerifyPermission( allUnmanaged ); }
			catch
			{
				UIPermission serverPermission = new UIPermission( UIPermissionWindow.AllWindows );
				try { Utilities.VerifyPermission( serverPermission ); }
				catch
				{
					Form parentForm = Utilities.FindForm( owningControl );
					if ( parentForm != null )
					{
						clientAreaRestrictToRect = parentForm.ClientRectangle;
						clientAreaScreenOffset = parentForm.PointToScreen( Point.Empty );
					}
				}
			}

			return CalculateDropRect( owningControl, exclusionArea, requestedRect, clientAreaRestrictToRect, clientAreaScreenOffset, alignRight, dropDownPosition, repositionInfo, false, out actualDropDownPosition, out restrictToRect );
		}

		private static Rectangle CalculateDropRect(
			Control owningControl,
			Rectangle exclusionArea,
			Rectangle requestedRect,
			Rectangle clientAreaRestrictToRect,
			Point clientAreaScreenOffset,
			bool alignRight,
			DropDownPosition dropDownPosition,
			DropDownRepositionInfo repositionInfo,
			bool preventLocationChangeIfDroppedDown,
			out DropDownPosition actualDropDownPosition,
			out Rectangle restrictToRect )
		{
			actualDropDownPosition = dropDownPosition;

			Rectangle tmpExclusionArea;
			if (exclusionArea.IsEmpty)
				tmpExclusionArea = new Rectangle(requestedRect.Location, new Size(2, 2));
			else
				tmpExclusionArea = exclusionArea;

			// determine the screen area the control should appear in
			//
			restrictToRect = Rectangle.Empty;
			bool useExclusionAreaScreen = false;
			bool useLargerDropRectPortionScreen = false;

			switch (repositionInfo.SplitMonitorAction)
			{
				case SplitMonitorAction.ShiftToMonitorWithExclusionRect :
				{
					useExclusionAreaScreen = true;
					break;
				}
				case SplitMonitorAction.ShiftToMonitorWithCursor :
				{
					Screen screen = Utilities.ScreenFromPoint(Cursor.Position);
					if (requestedRect.IntersectsWith(screen.WorkingArea))
						restrictToRect = screen.WorkingArea;
					else
						useExclusionAreaScreen = true;
					break;
				}
				case SplitMonitorAction.UseMonitorWithCursor :
				case SplitMonitorAction.LeavingContainer :
				case SplitMonitorAction.AlignLeft :
				{
					Screen screen = Utilities.ScreenFromPoint(Cursor.Position);
					if (requestedRect.IntersectsWith(screen.WorkingArea))
					{
						restrictToRect = screen.WorkingArea;

						// trim the requested rect so that it fits on the screen
						//
						ConfineRequestedRect(ref requestedRect, restrictToRect, screen, dropDownPosition, repositionInfo);
					}
					else
						useLargerDropRectPortionScreen = true;
					break;
				}
				case SplitMonitorAction.UseMonitorWithLargerDropRectPortion :
				case SplitMonitorAction.DisplaySplitButton :
				{
					useLargerDropRectPortionScreen = true;
					break;
				}
				case SplitMonitorAction.None :
				case SplitMonitorAction.EnteringContainer :
				case SplitMonitorAction.ReturnFalse :
				{
					restrictToRect = Rectangle.FromLTRB( short.MinValue, short.MinValue, short.MaxValue, short.MaxValue );
					return requestedRect;
				}
				default :
				{
					useExclusionAreaScreen = true;
					break;
				}
			}

			if ( useExclusionAreaScreen )
			{
				Screen screen = Utilities.ScreenFromRectangle(tmpExclusionArea);
				if (exclusionArea.IsEmpty && screen.WorkingArea.Contains(requestedRect.Location))
					restrictToRect = screen.WorkingArea;
				else if (!exclusionArea.IsEmpty && screen.WorkingArea.Contains(exclusionArea))
					restrictToRect = screen.WorkingArea;
				else
					restrictToRect = screen.Bounds;
			}
			else if ( useLargerDropRectPortionScreen )
			{
				Screen screen = Utilities.ScreenFromRectangle(requestedRect, exclusionArea);
				restrictToRect = screen.WorkingArea;

				// trim the requested rect so that it fits on the screen
				//
				ConfineRequestedRect(ref requestedRect, restrictToRect, screen, dropDownPosition, repositionInfo);
			}

			// leave room for the shadows
			if ( repositionInfo.LeaveRoomForShadows )
			{
				int shadowDepth = ShadowManager.ShadowDepth;
				restrictToRect.Width -= shadowDepth;
				restrictToRect.Height -= shadowDepth;
			}

			// create the calculated rect
			//
			Rectangle calculatedRect = requestedRect;

			if (   dropDownPosition == DropDownPosition.LeftOfExclusionRect
				|| ( alignRight && dropDownPosition != DropDownPosition.RightOfExclusionRect ) )
				calculatedRect.X -= requestedRect.Width;
        
			if ( dropDownPosition == DropDownPosition.AboveExclusionRect )
				calculatedRect.Y -= requestedRect.Height;

			// the exclusion area in screen coordinates
			//
			Rectangle offsetAmount = exclusionArea;

			if ( !clientAreaRestrictToRect.IsEmpty )
			{
				calculatedRect.Offset( clientAreaScreenOffset );
				offsetAmount.Offset( clientAreaScreenOffset );
				restrictToRect.Offset( clientAreaScreenOffset );
				restrictToRect.Intersect( clientAreaRestrictToRect );
			}

			// the dropdown can straddle the exclusion area so we need to offset it
			// by the amount of overlap
			//
			if ( ! offsetAmount.IsEmpty && offsetAmount.IntersectsWith( calculatedRect ) )
			{
				if (dropDownPosition == DropDownPosition.AboveExclusionRect)
				{
					if (offsetAmount.Y < calculatedRect.Bottom)
						calculatedRect.Y = calculatedRect.Y - (calculatedRect.Bottom - offsetAmount.Y);
				}
				else if (dropDownPosition == DropDownPosition.BelowExclusionRect)
				{
					if (offsetAmount.Bottom > calculatedRect.Y)
						calculatedRect.Y = offsetAmount.Bottom;
				}
				else if (dropDownPosition == DropDownPosition.LeftOfExclusionRect)
				{
					if (offsetAmount.X < calculatedRect.Right)
						calculatedRect.X = calculatedRect.X - (calculatedRect.Right - offsetAmount.X);
				}
				else if (dropDownPosition == DropDownPosition.RightOfExclusionRect)
				{
					if ( offsetAmount.Right > calculatedRect.X )
						calculatedRect.X = offsetAmount.Right;
				}
			}

			// Don't move an open drop down to the other side of the exclusion area
			// if preventLocationChangeIfDroppedDown is true.
			// 
			bool isTargetManagerDropped = false;
			GrabHandleLocation grabHandleLocation = repositionInfo.GrabHandleLocation;
			if ( null != owningControl )
			{
				DropDownManager managerOfOwner = DropDownManager.GetManager( owningControl );
				isTargetManagerDropped = null != managerOfOwner && managerOfOwner.droppedDown;
			}
			bool shouldUpdateLocation = ! isTargetManagerDropped || ! preventLocationChangeIfDroppedDown;

			// shift the calculated rect so it fits within the restricted area
			//
			if ( !restrictToRect.Contains( calculatedRect ) )
			{
				calculatedRect.Height = Math.Min( calculatedRect.Height, restrictToRect.Height );
				calculatedRect.Width = Math.Min( calculatedRect.Width, restrictToRect.Width );

				if ( offsetAmount.IsEmpty )
				{
					if ( calculatedRect.Bottom > restrictToRect.Bottom )
						calculatedRect.Y = restrictToRect.Bottom - calculatedRect.Height;
					else if (calculatedRect.Top < restrictToRect.Top)
						calculatedRect.Y = restrictToRect.Top;
				}
				else if ( dropDownPosition == DropDownPosition.BelowExclusionRect )
				{
					// if dropping below goes off the bottom of the screen, then drop
					// above if that is better, otherwise shorten the drop down
					//
					if ( calculatedRect.Bottom > restrictToRect.Bottom )
					{
						if ( offsetAmount.Top - restrictToRect.Top > restrictToRect.Bottom - offsetAmount.Bottom 
							&& shouldUpdateLocation )
						{
							calculatedRect.Height = Math.Min( calculatedRect.Height, offsetAmount.Top - restrictToRect.Top );
							calculatedRect.Y = offsetAmount.Top - calculatedRect.Height;
							actualDropDownPosition = DropDownPosition.AboveExclusionRect;
						}
						else
						{
							calculatedRect.Height = restrictToRect.Bottom - offsetAmount.Bottom;
						}
					}
				}
				else if ( dropDownPosition == DropDownPosition.LeftOfExclusionRect )
				{
					// if dropping to the left goes off the left of the screen, then drop
					// to the right if that is better, otherwise narrow the drop down
					//
					if ( calculatedRect.Left < restrictToRect.Left )
					{
						if ( restrictToRect.Right - offsetAmount.Right > offsetAmount.Left - restrictToRect.Left
							&& shouldUpdateLocation )
						{
							calculatedRect.X = offsetAmount.Right;
							actualDropDownPosition = DropDownPosition.RightOfExclusionRect;
						}
						else
						{
							calculatedRect.Width = offsetAmount.Left - restrictToRect.Left;
						}
					}
				}
				else if ( dropDownPosition == DropDownPosition.RightOfExclusionRect )
				{
					// if dropping to the right goes off the right of the screen, then drop
					// to the left if that is better, otherwise narrow the drop down
					//
					if ( calculatedRect.Right > restrictToRect.Right )
					{
						if ( offsetAmount.Left - restrictToRect.Left > restrictToRect.Right - offsetAmount.Right
							&& shouldUpdateLocation )
						{
							calculatedRect.X = offsetAmount.Left - calculatedRect.Width;
							actualDropDownPosition = DropDownPosition.LeftOfExclusionRect;
						}
						else
						{
							calculatedRect.Width = restrictToRect.Right - offsetAmount.Right;
						}
					}
				}
				else if ( dropDownPosition == DropDownPosition.AboveExclusionRect )
				{
					// if dropping above goes off the top of the screen, then drop
					// below if that is better, otherwise shorten the drop down
					//
					if ( calculatedRect.Top < restrictToRect.Top )
					{
						if ( restrictToRect.Bottom - offsetAmount.Bottom > offsetAmount.Top - restrictToRect.Top )
						{
							calculatedRect.Height = Math.Min( calculatedRect.Height, restrictToRect.Bottom - offsetAmount.Bottom );
							calculatedRect.Y = offsetAmount.Bottom;
							actualDropDownPosition = DropDownPosition.BelowExclusionRect;
						}
						else
						{
							int offset = restrictToRect.Y - calculatedRect.Y;
							calculatedRect.Y = calculatedRect.Y + offset;
							calculatedRect.Height = calculatedRect.Height - offset;
						}
					}
				}

				// if the drop rect extends past the right or left of the screen then
				// align it with the screen or narrow it on the side of the grab handle
				//
				if ( DropDownPosition.BelowExclusionRect == dropDownPosition ||
					DropDownPosition.AboveExclusionRect == dropDownPosition )
				{
					if ( calculatedRect.Right > restrictToRect.Right )
					{
						bool shrinkWidth = false;
						if ( ! shouldUpdateLocation )
						{
							switch ( grabHandleLocation )
							{
								case GrabHandleLocation.Right:
								case GrabHandleLocation.TopRight:
								case GrabHandleLocation.BottomRight:
									shrinkWidth = true;
									break;
							}
						}

						if ( shrinkWidth )
							calculatedRect.Width -= ( calculatedRect.Right - restrictToRect.Right );
						else
							calculatedRect.X = restrictToRect.Right - calculatedRect.Width;
					}
					else if ( calculatedRect.Left < restrictToRect.Left )
					{
						if ( short.MinValue != calculatedRect.Left && ! shouldUpdateLocation )
						{
							switch ( grabHandleLocation )
							{
								case GrabHandleLocation.Left:
								case GrabHandleLocation.BottomLeft:
								case GrabHandleLocation.TopLeft:
								{
									int width = calculatedRect.Width - ( restrictToRect.Left - calculatedRect.Left );
									if ( width > 0 )
										calculatedRect.Width = width;
									break;
								}
							}
						}

						calculatedRect.X = restrictToRect.Left;
					}	
				}

				// if we are dropping to the side of the exclusion area and the drop rect will
				// go off the bottom of the screen, then move it up
				//
				if ( DropDownPosition.LeftOfExclusionRect == dropDownPosition ||
					DropDownPosition.RightOfExclusionRect == dropDownPosition )
				{
					if ( calculatedRect.Bottom > restrictToRect.Bottom )
					{
						int debth = calculatedRect.Bottom - restrictToRect.Bottom;
						calculatedRect.Y = Math.Max( 0, calculatedRect.Y - debth );
					}
				}
			}

			return calculatedRect;
		}

		#endregion //CalculateDropRect

		#region CalculateRestrictToRect

		/// <summary>
		/// Calculates the rectangle in screen coordinates where the control as restricted.
		/// </summary>
		/// <param name="exclusionArea">The rectangle to stay clear off.</param>
		/// <param name="requestedRect">The rectangle requested by the caller for the drop rectangle.</param>
		/// <param name="owningControl">The owner control of the drop down.</param>
		/// <param name="alignRight">Whether to right align the control with the exclusion area or not.</param>
		/// <param name="dropDownPosition">In what relation to the exclusion area should the drop down appear in.</param>
		/// <param name="repositionInfo">Information about how the drop down should be repositioned to avoid cut offs.</param>
		/// <returns>The restricted rect (Screen coordinates).</returns>
		public static Rectangle CalculateRestrictToRect( 
			Rectangle exclusionArea,
			Rectangle requestedRect,
			Control owningControl,
			bool alignRight,
			DropDownPosition dropDownPosition,
			DropDownRepositionInfo repositionInfo)
		{
			Rectangle restrictRect;
			DropDownPosition dummyActualDropDownPosition;
			DropDownManager.CalculateDropRect( exclusionArea, requestedRect, owningControl, alignRight, dropDownPosition, repositionInfo, out dummyActualDropDownPosition, out restrictRect );
			return restrictRect;
		}

		#endregion //CalculateRestrictToRect

		#region ConfineRequestedRect

		private static void ConfineRequestedRect( 
			ref Rectangle requestedRect, 
			Rectangle restrictToRect, 
			Screen screen,
			DropDownPosition dropDownPosition,
			DropDownRepositionInfo repositionInfo)
		{
			// if the requested rect starts off the screen then move it back onto the screen
			// but preserve the width unless it is too wide
			//
			if ( dropDownPosition == DropDownPosition.AboveExclusionRect || DropDownPosition.BelowExclusionRect == dropDownPosition )
			{
				if ( requestedRect.X < restrictToRect.X )
				{
					requestedRect.Width -= ( restrictToRect.X - requestedRect.X );
					requestedRect.X = restrictToRect.X;
				}

				int right = restrictToRect.Right;
				if ( repositionInfo.LeaveRoomForShadows )
					right = right - ShadowManager.ShadowDepth;

				// if the width of the requested rect is too wide then cut off the
				// right side or left align it with the screen
				//
				if ( (right - requestedRect.X) < repositionInfo.MinimumSize.Width)
				{
					requestedRect.X = right - repositionInfo.MinimumSize.Width;
					requestedRect.Width = right - requestedRect.X;
				}
				else
					requestedRect.Width =  
						Math.Max(Math.Min(requestedRect.Right, right) - requestedRect.X, repositionInfo.MinimumSize.Width);
			}
			else // must be left or right of exclusion area
			{
				// if the requested rect starts off the top of the screen then move it back onto the top of the screen
				// but preserve the height unless it is too tall
				//
				if ( requestedRect.Y < restrictToRect.Y )
				{
					requestedRect.Height -= ( restrictToRect.Y - requestedRect.Y );
					requestedRect.Y = restrictToRect.Y;
				}

				int bottom = restrictToRect.Bottom;
				if ( repositionInfo.LeaveRoomForShadows )
					bottom = bottom - ShadowManager.ShadowDepth;

				// if the height of the requested rect is too tall then cut off the
				// bottom or top align it with the screen
				//
				if ((bottom - requestedRect.Y) < repositionInfo.MinimumSize.Height)
				{
					requestedRect.Y = bottom - repositionInfo.MinimumSize.Height;
					requestedRect.Height = bottom - requestedRect.Y;
				}
				else
					requestedRect.Height = 
						Math.Max(Math.Min(requestedRect.Bottom, bottom) - requestedRect.Y, repositionInfo.MinimumSize.Height);
			}
		}

		#endregion //ConfineRequestedRect

		#region IsDropDownControl

		/// <summary>
		/// Used to determine if the control specified is the instance of a
		/// control in the dropdown manager chain.
		/// </summary>
		/// <param name="control">The control instance.</param>
		/// <returns>True if the control is an instance of a control in the dropdown manager chain.</returns>
		public static bool IsDropDownControl(Control control)
		{
			DropDownManager manager = currentManager;
			while (null != manager)
			{
				if ( control == manager.dropdownControl )
					return true;

				manager = manager.previousManager;
			}

			return false;
		}

		#endregion //IsDropDownControl

		#region IsDroppedDown

		/// <summary>
		/// Returns whether the owner is dropped down.
		/// </summary>
		/// <param name="owner">The owner control instance.</param>
		/// <returns>Returns true if the dropdown manager is open for the specified owner.</returns>
		public static bool IsDroppedDown(Control owner)
		{
			DropDownManager manager = GetManager(owner);
			return null != manager ? manager.droppedDown : false;
		}

		#endregion //IsDroppedDown

		#region GetActualDropDownPosition

		/// <summary>
		/// Returns the DropDownPosition relative to the exclusion area.
		/// </summary>
		/// <param name="owner">The control owning the drop down manager.</param>
		/// <returns>Drop down position relative to the exclusion area.</returns>
		public static DropDownPosition GetActualDropDownPosition( Control owner )
		{
			DropDownManager manager = GetManager(owner);
			return null != manager ? manager.actualDropDownPosition : DropDownPosition.BelowExclusionRect;
		}

		#endregion //GetActualDropDownPosition

		#region GetAlignRight

		/// <summary>
		/// Returns the AlignRight property of the DropDownManager
		/// </summary>
		/// <param name="owner">The control owning the drop down manager.</param>
		/// <returns>True if the AlignRight property is true, otherwise false.</returns>
		public static bool GetAlignRight(Control owner)
		{
			DropDownManager manager = GetManager(owner);
			return null != manager ? manager.alignRight : false;
		}

		#endregion //GetAlignRight
	
		#region GetCurrentDropDownControl

		/// <summary>
		/// Returns the instance of the dropdown control for the specified owner.
		/// </summary>
		/// <param name="owner">The control owning the drop down manager.</param>
		/// <returns>The control instance which is being displayed or null if non are currently displayed.</returns>
		public static Control GetCurrentDropDownControl(Control owner)
		{
			DropDownManager manager = GetManager(owner);
			return null != manager ? manager.dropdownControl : null;
		}
		#endregion //GetCurrentDropDownControl

		#region GetDropDownPosition

		/// <summary>
		/// Returns the DropDownPosition relative to the exclusion area.
		/// </summary>
		/// <param name="owner">The control owning the drop down manager.</param>
		/// <returns>Drop down position relative to the exclusion area.</returns>
		public static DropDownPosition GetDropDownPosition( Control owner )
		{
			DropDownManager manager = GetManager(owner);
			return null != manager ? manager.dropDownPosition : DropDownPosition.BelowExclusionRect;
		}

		#endregion //GetDropDownPosition

		#region GetDropDownScreenRect

		/// <summary>
		/// Gets the rectangle (Screen coords) for the instance of the control being displayed.
		/// </summary>
		/// <param name="owner">The control owning the drop down manager.</param>
		/// <returns>The rectangle (Screen coords) of the display or empty if there is no instance.</returns>
		public static Rectangle GetDropDownScreenRect( Control owner )
		{
			DropDownManager manager = GetManager(owner);
			return null != manager ? manager.GetDropDownRect() : Rectangle.Empty;
		}
		#endregion //GetDropDownScreenRect

		#region GetExclusionScreenRect

		/// <summary>
		/// Returns the exclusion rectangle the instance of the control is being displayed on.
		/// </summary>
		/// <param name="owner">The control owning the drop down manager.</param>
		/// <returns>The exclusion rect (Screen coords) being used instance of the control being displayed or empty for no instance.</returns>
		public static Rectangle GetExclusionScreenRect( Control owner )
		{
			DropDownManager manager = GetManager(owner);
			return null != manager ? manager.GetExclusionRect() : Rectangle.Empty;
		}

		#endregion //GetExclusionScreenRect

		#region GetManager

		private static DropDownManager GetManager(Control owner)
		{
			DropDownManager manager = null;
			if ( null != currentManager )
			{
				if (null == owner || owner == currentManager.owner)
					return currentManager;
				else
				{
					DropDownManager tempManager = currentManager;
					while (null != tempManager.previousManager)
					{
						tempManager = tempManager.previousManager;
						if (owner == tempManager.owner)
							return tempManager;
					}
				}
			}
			return manager;
		}
		#endregion //GetManager

		#region SetExclusionScreenRect

		/// <summary>
		/// Sets the exclusion screen rectangle in the drop down manager.
		/// </summary>
		/// <param name="owner">The control owning the drop down manager.</param>
		/// <param name="newExclusionRect">The new exclusion rectangle.</param>
		public static void SetExclusionScreenRect( Control owner, Rectangle newExclusionRect )
		{
			DropDownManager manager = GetManager(owner);
			if ( null != manager )
				manager.SetExclusionRect(newExclusionRect);
		}
		#endregion //SetExclusionScreenRect

		#region GetOriginalRequestedScreenRect

		/// <summary>
		/// Returns the rectangle as requested by the calling control. This may or may not be
		/// the same as the returns value of GetDropDownScreenRect, which is the actual rect
		/// that the dropdown is being displayed on.
		/// </summary>
		/// <param name="owner">The control owning the drop down manager.</param>
		/// <returns>The requested rect (Screen coords) of the control being displayed or empty for no instance.</returns>
		public static Rectangle GetOriginalRequestedScreenRect( Control owner )
		{
			DropDownManager manager = GetManager(owner);
			return null != manager ? manager.GetOriginalRequestedRect() : Rectangle.Empty;
		}

		#endregion //GetOriginalRequestedScreenRect

		#region GetRepositionInfo

		/// <summary>
		/// Returns the reposition info for the specified control that owns 
		/// a DropDownManager.
		/// </summary>
		/// <param name="owner">The control owning the reposition info.</param>
		/// <returns>The reposition info of the drop down.</returns>
		public static DropDownRepositionInfo GetRepositionInfo( Control owner )
		{
			DropDownManager manager = GetManager(owner);
			return null != manager ? manager.repositionInfo : default(DropDownRepositionInfo);
		}

		#endregion //GetRepositionInfo

		#region ResetDropDownPositionAndSize

		/// <summary>
		/// Used to resize and reposition us without closing up the drop down.
		/// </summary>
		/// <param name="owner">The control owning the drop down manager.</param>
		/// <param name="newDropDownRect">The new or current drop down rect (Screen coordinates).</param>
		/// <param name="newExclusionRect">The new or current exclusion rect (Screen coordinates).</param>
		/// <returns>The new dropdown rect (Screen coordinates).</returns>
		public static Rectangle ResetDropDownPositionAndSize( Control owner, Rectangle newDropDownRect, Rectangle newExclusionRect )
		{
			return ResetDropDownPositionAndSize( owner, newDropDownRect, newExclusionRect, false );
		}

		/// <summary>
		/// Used to resize and reposition us without closing up the drop down.
		/// </summary>
		/// <param name="owner">The control owning the drop down manager.</param>
		/// <param name="newDropDownRect">The new or current drop down rect (Screen coordinates).</param>
		/// <param name="newExclusionRect">The new or current exclusion rect (Screen coordinates).</param>
		/// <param name="maintainActualDropDownPosition">If true then it maintains the current drop down poistion as opposed to using the one that was initially set.</param>
		/// <returns>The new dropdown rect (Screen coordinates).</returns>
		public static Rectangle ResetDropDownPositionAndSize( Control owner, Rectangle newDropDownRect, Rectangle newExclusionRect, bool maintainActualDropDownPosition )
		{
			if ( null == DropDownManager.currentManager )
				return Rectangle.Empty;

			DropDownManager managerToResize = GetManager( owner );
			if ( null == managerToResize )
				return Rectangle.Empty;

			return ResetDropDownPositionAndSize( managerToResize, newDropDownRect, newExclusionRect, maintainActualDropDownPosition, false, managerToResize.repositionInfo );
		}

		/// <summary>
		/// Used to resize and reposition us without closing up the drop down.
		/// </summary>
		/// <param name="owner">The control owning the drop down manager.</param>
		/// <param name="newDropDownRect">The new or current drop down rect (Screen coordinates).</param>
		/// <param name="newExclusionRect">The new or current exclusion rect (Screen coordinates).</param>
		/// <param name="maintainActualDropDownPosition">If true then it maintains the current drop down poistion as opposed to using the one that was initially set.</param>
		/// <param name="repositionInfo">The new settings to use for repositioning this time around.</param>
		/// <returns>The new dropdown rect (Screen coordinates).</returns>
		public static Rectangle ResetDropDownPositionAndSize( Control owner, Rectangle newDropDownRect, Rectangle newExclusionRect, bool maintainActualDropDownPosition, DropDownRepositionInfo repositionInfo )
		{
			return ResetDropDownPositionAndSize( owner, newDropDownRect, newExclusionRect, maintainActualDropDownPosition, false, repositionInfo );
		}

		/// <summary>
		/// Used to resize and reposition us without closing up the drop down.
		/// </summary>
		/// <param name="owner">The control owning the drop down manager.</param>
		/// <param name="newDropDownRect">The new or current drop down rect (Screen coordinates).</param>
		/// <param name="newExclusionRect">The new or current exclusion rect (Screen coordinates).</param>
		/// <param name="maintainActualDropDownPosition">If true then it maintains the current drop down poistion as opposed to using the one that was initially set.</param>
		/// <param name="preventLocationChangeIfDroppedDown">If true, an open drop down is not moved to the other side of the exclusion area.</param>
		/// <param name="repositionInfo">The new settings to use for repositioning this time around.</param>
		/// <returns>The new dropdown rect (Screen coordinates).</returns>
		public static Rectangle ResetDropDownPositionAndSize( Control owner, Rectangle newDropDownRect, Rectangle newExclusionRect, bool maintainActualDropDownPosition, bool preventLocationChangeIfDroppedDown, DropDownRepositionInfo repositionInfo )
		{
			if ( null == DropDownManager.currentManager )
				return Rectangle.Empty;

			DropDownManager managerToResize = GetManager( owner );

			return ResetDropDownPositionAndSize( managerToResize, newDropDownRect, newExclusionRect, maintainActualDropDownPosition, preventLocationChangeIfDroppedDown, repositionInfo );
		}

		private static Rectangle ResetDropDownPositionAndSize( DropDownManager managerToResize, Rectangle newDropDownRect, Rectangle newExclusionRect, bool maintainActualDropDownPosition, bool preventLocationChangeIfDroppedDown, DropDownRepositionInfo repositionInfo )
		{
			if ( null == managerToResize )
				return Rectangle.Empty;

			managerToResize.repositionInfo = repositionInfo;

			bool needsResizing = false;
			bool needsRepositioning = false;

			if ( newDropDownRect != Rectangle.Empty && false == newDropDownRect.Equals( managerToResize.requestedRect ) )
			{
				managerToResize.requestedRect = newDropDownRect;
				needsResizing = true;
			}

			if ( newExclusionRect != Rectangle.Empty && false == newExclusionRect.Equals( managerToResize.exclusionArea ) )
			{
				managerToResize.exclusionArea = newExclusionRect;
				needsRepositioning = true;
			}

			if ( needsResizing || needsRepositioning )
				managerToResize.PositionAndSizeDropDown( maintainActualDropDownPosition, preventLocationChangeIfDroppedDown );

			return managerToResize.GetDropDownRect();
		}

		#endregion //ResetDropDownPositionAndSize

		#region CloseDropDown
		/// <summary>
		/// Closes up the object if it is open
		/// </summary>
		public static void CloseDropDown(Control owner)
		{
			if ( null != currentManager )
			{
				if ( null == owner )
					InternalCloseDropDown(null);
				else
				{
					DropDownManager manager = currentManager;
					while ( null != manager)
					{
						if (owner == manager.owner)
						{
							InternalCloseDropDown(owner);
							return;
						}
						manager = manager.previousManager;
					}
				}
			}
		}

		private static void InternalCloseDropDown(Control owner)
		{
			if ( null == currentManager )
				return;

			// First fire the BeforeCloseUp notifications from the innermost manager
			// outwards and take each manager off the stack, then close the removed managers
			// and finally re-install the message filter of the new current manager.
			//
			System.Collections.Queue closedManagers = new System.Collections.Queue();

			bool saveIsProcessingCloseDropDown = isProcessingCloseDropDown;

			try
			{
				isProcessingCloseDropDown = true;

				DropDownManager manager = currentManager;
				while ( null != manager)
				{
					if ( null != manager.BeforeCloseUp )
						manager.BeforeCloseUp( manager, EventArgs.Empty );

					closedManagers.Enqueue( manager );

					currentManager = manager.previousManager;

					if (owner == manager.owner)
						break;

					manager = manager.previousManager;
				}
			}
			finally
			{
				isProcessingCloseDropDown = saveIsProcessingCloseDropDown;
			}
				
			DropDownManager newCurrentManager = currentManager;

			for ( int i = 0, count = closedManagers.Count; i < count; i++ )
			{
				DropDownManager closedManager = (DropDownManager)closedManagers.Dequeue( );
				closedManager.Close( );
			}

			if ( null != newCurrentManager && currentManager == newCurrentManager )
				newCurrentManager.AddMessageFilter();
		}					 
		#endregion //CloseDropDown

		#region DropDown

		/// <summary>
		/// Displays the dropdown control for the specified owner.
		/// </summary>
		/// <param name="owner">The control that will own the drop down.</param>
		/// <param name="dropdownControl">The control to drop down.</param>
		/// <param name="editControl">Embedded edit control on the dropdownControl, null or empty for none.</param>
		/// <param name="closeUpHandler">The code to execute when drop-down is closed.</param>
		/// <param name="exclusionArea">The rectangle to drop down away from in Screen crooodinates.</param>
		/// <param name="dropDownSize">The size of the dropdown.</param>
		/// <param name="location">The requested location.</param>
		/// <param name="alignRight">The location is the right side of the control.</param>
		public static void DropDown( 
			Control owner,
			Control dropdownControl,
			Control editControl,
			EventHandler closeUpHandler,
			Rectangle exclusionArea,
			Size dropDownSize,
			Point location,
			bool alignRight)
		{
			DropDown( owner, dropdownControl, editControl, closeUpHandler, exclusionArea, dropDownSize, location, alignRight, true, true, false, DropDownPosition.BelowExclusionRect );
		}

		/// <summary>
		/// Displays the dropdown control for the specified owner.
		/// </summary>
		/// <param name="owner">The control that will own the drop down.</param>
		/// <param name="dropdownControl">The control to drop down.</param>
		/// <param name="editControl">Embedded edit control on the dropdownControl, null or empty for none.</param>
		/// <param name="closeUpHandler">The code to execute when drop-down is closed.</param>
		/// <param name="exclusionArea">The rectangle to drop down away from in Screen crooodinates.</param>
		/// <param name="dropDownSize">The size of the dropdown.</param>
		/// <param name="location">The requested location.</param>
		/// <param name="alignRight">The location is the right side of the control.</param>
		/// <param name="clearExisting">if true, then the existing drop downs will be closed when a new drop down is opened.</param>
		/// <param name="autoCloseUp">if true, then this drop down will be closed when user clicks outside of it.</param>
		/// <param name="ignoreClicksInExclusionArea">Whether we should keep the dropdown open when mouse clicked in the exclusion area</param>
		/// <param name="dropDownPosition">Preferred drop down position relative to the exclusion area method should use if possible. </param>
		public static void DropDown(
			Control owner,
			Control dropdownControl,
			Control editControl,
			EventHandler closeUpHandler,
			Rectangle exclusionArea,
			Size dropDownSize,
			Point location,
			bool alignRight,
			bool clearExisting,
			bool autoCloseUp,
			bool ignoreClicksInExclusionArea,
			DropDownPosition dropDownPosition)
		{
			DropDown( owner, dropdownControl, editControl, closeUpHandler, exclusionArea, dropDownSize, location, alignRight, clearExisting, autoCloseUp, ignoreClicksInExclusionArea, dropDownPosition, true );
		}

		/// <summary>
		/// Displays the dropdown control for the specified owner. 
		/// </summary>
		/// <param name="owner">The control that will own the drop down.</param>
		/// <param name="dropdownControl">The control to drop down.</param>
		/// <param name="editControl">Embedded edit control on the dropdownControl, null or empty for none.</param>
		/// <param name="closeUpHandler">The code to execute when drop-down is closed.</param>
		/// <param name="exclusionArea">The rectangle to drop down away from in Screen crooodinates.</param>
		/// <param name="dropDownSize">The size of the dropdown.</param>
		/// <param name="location">The requested location.</param>
		/// <param name="alignRight">The location is the right side of the control.</param>
		/// <param name="clearExisting">if true, then the existing drop downs will be closed when a new drop down is opened.</param>
		/// <param name="autoCloseUp">if true, then this drop down will be closed when user clicks outside of it.</param>
		/// <param name="ignoreClicksInExclusionArea">Whether we should keep the dropdown open when mouse clicked in the exclusion area</param>
		/// <param name="dropDownPosition">Preferred drop down position relative to the exclusion area method should use if possible. </param>
		/// <param name="eatMouseMessageOnAutoCloseup">Indicates whether to eat the mouse down message on autoclosing up of a dropdown or not.</param>
		public static void DropDown(
			Control owner,
			Control dropdownControl,
			Control editControl,
			EventHandler closeUpHandler,
			Rectangle exclusionArea,
			Size dropDownSize,
			Point location,
			bool alignRight,
			bool clearExisting,
			bool autoCloseUp,
			bool ignoreClicksInExclusionArea,
			DropDownPosition dropDownPosition,
			bool eatMouseMessageOnAutoCloseup
			)
		{
			DropDownManagerParameters dropDownManagerParameters = new DropDownManagerParameters( owner, dropdownControl, editControl, closeUpHandler, exclusionArea, dropDownSize, location, alignRight );
			dropDownManagerParameters.ClearExisting = clearExisting;
			dropDownManagerParameters.AutoCloseUp = autoCloseUp;
			dropDownManagerParameters.IgnoreClicksInExclusionArea = ignoreClicksInExclusionArea;
			dropDownManagerParameters.DropDownPosition = dropDownPosition;
			dropDownManagerParameters.EatMouseMessageOnAutoCloseup = eatMouseMessageOnAutoCloseup;

			DropDown( dropDownManagerParameters );
		}

		/// <summary>
		/// Displays the dropdown control for the specified owner.
		/// </summary>
		/// <param name="dropDownManagerParameters">Contains parameters used to drop down this instance of DropDownManager.
		/// </param>
		public static void DropDown(DropDownManagerParameters dropDownManagerParameters)
		{
			if (DropDownManager.isProcessingCloseDropDown)
				throw new InvalidOperationException(Shared.SR.GetString("LE_InvalidOperationException_DropDownManager_OpenWhileClosing"));

			if (null != currentManager && dropDownManagerParameters.ClearExisting)
			{
				HandleClosingOfOpenDropDowns( dropDownManagerParameters.Owner );
			}

			// The auto close up setting has to be set before the new drop down manager
			// instance is created.
			// 
			autoCloseUp = dropDownManagerParameters.AutoCloseUp;

			// Get the size from the resize handle owner.
			// 
			IDropDownResizeHandleOwner dropDownResizeHandleOwner = dropDownManagerParameters.DropDownResizeHandleOwner;
			Size dropDownSize = dropDownManagerParameters.DropDownSize;
			if ( null != dropDownResizeHandleOwner )
			{
				if ( DropDownResizeHandleStyle.None != dropDownResizeHandleOwner.DropDownResizeHandleStyleResolved )
				{					
					Size resizedSize = dropDownResizeHandleOwner.PreferredDropDownSize;
					if ( resizedSize.IsEmpty )
					{
						dropDownSize.Height += DROPDOWN_RESIZE_HANDLE_HEIGHT;
						dropDownResizeHandleOwner.PreferredDropDownSize = dropDownSize;
					}
					else
					{
						dropDownSize = dropDownResizeHandleOwner.PreferredDropDownSize;
					}
				}
			}

			currentManager = new DropDownManager(
				dropDownManagerParameters.Owner,
				dropDownManagerParameters.DropDownControl,
				dropDownManagerParameters.EditControl,
				dropDownManagerParameters.CloseUpHandler,
				currentManager,
				dropDownManagerParameters.ExclusionArea,
				dropDownSize,
				dropDownManagerParameters.Location,
				dropDownManagerParameters.AlignRight,
				dropDownManagerParameters.IgnoreClicksInExclusionArea,
				dropDownManagerParameters.DropDownPosition,
				dropDownManagerParameters.EatMouseMessageOnAutoCloseup, 
				dropDownManagerParameters.RoundedCorners, 
				dropDownManagerParameters.AutoCloseUpHandler, 
				dropDownManagerParameters.RepositionInfo, 
				dropDownManagerParameters.UsePriorityMessageFilter,
				dropDownManagerParameters.BeforeCloseUpHandler,
				dropDownManagerParameters.ShouldFadeOnClose
				);

			// save reference to the resize handle owner
			//
			currentManager.dropDownResizeHandleOwner = dropDownManagerParameters.DropDownResizeHandleOwner;

			if ( null != currentManager.dropDownResizeHandleOwner )
			{
				if ( DropDownResizeHandleStyle.None != currentManager.dropDownResizeHandleOwner.DropDownResizeHandleStyleResolved )
				{
					// create the resize control
					//
					currentManager.dropDownResizeControl = new DropDownResizeControl( DROPDOWN_RESIZE_HANDLE_HEIGHT, 
						currentManager.dropDownResizeHandleOwner );
				}
			}
		
			currentManager.ShowDropDown();	

			Control dropDownControl = dropDownManagerParameters.DropDownControl;
			Control dropDownOwner = dropDownManagerParameters.Owner;
			DropDownManager.RaiseActivationChangedEvent( new DropDownManager.ActivationChangedEventArgs
				(
				0,
				DropDownManager.ActivationChangeType.DropDown,
				null != dropDownControl && dropDownControl.IsHandleCreated ? dropDownControl.Handle : IntPtr.Zero,
				null != dropDownOwner && dropDownOwner.IsHandleCreated ? dropDownOwner.Handle : IntPtr.Zero
				) );

			// Hook the application exit so we can do some clean up
			//
			if (!applicationExitHooked)
			{
				applicationExitHooked = true;
				Application.ApplicationExit += new EventHandler(OnApplicationExit);
			}
		}

		#endregion //DropDown
		
		#region GetRequiredGrabHandleLocation

		/// <summary>
		/// Returns the required grab handle location.
		/// </summary>
		/// <param name="exclusionArea">The rectangle to stay clear off.</param>
		/// <param name="requestedRect">The rectangle requested by the caller for the drop rectangle.</param>
		/// <param name="owningControl">The owner control of the drop down.</param>
		/// <param name="alignRight">Whether to right align the control with the exclusion area or not.</param>
		/// <param name="dropDownPosition">In what relation to the exclusion area shoul the drop down appear.</param>
		/// <param name="repositionInfo">Information about how the drop down should be repositioned to avoid cut offs.</param>
		/// <returns>Grab handle location.</returns>
		public static GrabHandleLocation GetRequiredGrabHandleLocation( 
			Rectangle exclusionArea,
			Rectangle requestedRect,
			Control owningControl,
			bool alignRight,
			DropDownPosition dropDownPosition,
			DropDownRepositionInfo repositionInfo )
		{
			// Calculate the drop down rect to see where the grab handle should be shown.
			// 
			Rectangle restrictToRect;
			DropDownPosition dummyActualDropDownPosition;
			Rectangle calculatedRect = CalculateDropRect( exclusionArea, requestedRect, owningControl, alignRight, dropDownPosition, repositionInfo, out dummyActualDropDownPosition, out restrictToRect );

			if ( calculatedRect.X != requestedRect.X && calculatedRect.Left != restrictToRect.Left )
			{
				if ( alignRight || calculatedRect.Right == restrictToRect.Right )
				{
					if ( calculatedRect.Y !=  requestedRect.Y &&
						calculatedRect.Bottom == exclusionArea.Top )
						return GrabHandleLocation.TopLeft;
					else
						return GrabHandleLocation.BottomLeft;
				}
			}
    
			if ( calculatedRect.Y != requestedRect.Y &&
				calculatedRect.Bottom == exclusionArea.Top )
				return GrabHandleLocation.TopRight;
			else
				return GrabHandleLocation.BottomRight;
		}

		#endregion //GetRequiredGrabHandleLocation

		#region HandleClosingOfOpenDropDowns

		private static void HandleClosingOfOpenDropDowns( Control owner )
		{
			try
			{
				UIPermission uiPermissionToHandleUnmanagedForms = new UIPermission( UIPermissionWindow.AllWindows );
				if ( Utilities.CanAssert ) uiPermissionToHandleUnmanagedForms.Assert( );
				Form ownersForm = owner.FindForm( );
				CodeAccessPermission.RevertAssert( );

				// If the owner is on a drop down form or belongs to the current drop down,
				// then the open drop downs stay open.
				//
				if ( ! ( ownersForm is DropDownForm ) && ! currentManager.OwnsControl(owner) )
					InternalCloseDropDown( null );
			}
			catch
			{
				if ( ! currentManager.OwnsControl(owner) )
					InternalCloseDropDown( null );
			}
		}
		#endregion HandleClosingOfOpenDropDowns

		#region HideDropDown

		/// <summary>
		/// Hides the display of the instance of the control. The instance can be re-shown by calling UnHideDropDown.
		/// </summary>
		/// <param name="owner">The control owning the drop down manager.</param>
		public static void HideDropDown( Control owner )
		{
			DropDownManager manager = GetManager(owner);
			if ( null != manager )
				manager.HideDropDown( );
		}
		#endregion //HideDropDown

		#region UnHideDropDown

		/// <summary>
		/// Reverses the hiding process to re-dispaly the hidden instance of the control being displayed.
		/// </summary>
		/// <param name="owner">The control owning the drop down manager.</param>
		public static void UnHideDropDown( Control owner )
		{
			DropDownManager manager = GetManager(owner);
			if ( null != manager )
				manager.UnHideDropDown( );
		}

		#endregion //UnHideDropDown

		#region ResumeAutoCloseUp

		/// <summary>
		/// Resumes automatic closeup and returns the point of the mouse click that would have caused
		/// automatic closing of the editor. Point.Empty is returned if no such location has been recorded. 
		/// </summary>
		/// <returns>Location of mouse click if any such mouse click have been recorded, Point.Empty otherwise.</returns>
		public static Point ResumeAutoCloseUp( )
		{
			autoCloseUpSuspended = false;

			Point closeUpLocation = pendingCloseUpLocation;
			pendingCloseUpLocation = Point.Empty;
			return closeUpLocation;
		}
		#endregion //ResumeAutoCloseUp

		#region SuspendAutoCloseUp

		/// <summary>
		/// Suspends automatic closeup of editors when user clicks outside the editor to close it. To resume the 
		/// behaviour use ResumeAutoCloseUp method. When AutoCloseUp is suspended, the location of the mouse 
		/// where the editor would have been closed up will be recorded and can be retreived using ResumeAutoCloseUp.
		/// </summary>
		public static void SuspendAutoCloseUp( )
		{
			// Clear any location recorded during an earlier suspension.
			//
			pendingCloseUpLocation = Point.Empty;
			autoCloseUpSuspended = true;
		}

		#endregion //SuspendAutoCloseUp

		#region SuspendCloseOnDeactivate / ResumeCloseOnDeactivate

		/// <summary>
		/// Call this method to disallow the drop down to close when the owner form becomes deactivated (OnDeactivate).
		/// </summary>
		internal static void SuspendCloseOnDeactivate( )
		{
			suspendCloseOnDeactivate = true;
		}

		/// <summary>
		/// Call this method to allow the drop down to close when the owner form becomes deactivated (OnDeactivate).
		/// </summary>
		internal static void ResumeCloseOnDeactivate( )
		{
			suspendCloseOnDeactivate = false;
		}

		#endregion // SuspendCloseOnDeactivate / ResumeCloseOnDeactivate

		#region RaiseActivationChangedEvent

		internal static void RaiseActivationChangedEvent( DropDownManager.ActivationChangedEventArgs e )
		{
			// call event handler
			if ( null != activationChangedDelegate )
			{
				activationChangedDelegate( null, e );
			}
		}

		#endregion // RaiseActivationChangedEvent

		#region OnApplicationExit
	
		private static void OnApplicationExit(object sender, EventArgs e)
		{
			if (beginInvokeHelperForm != null)
			{
				beginInvokeHelperForm.Dispose();
				beginInvokeHelperForm = null;
			}
		}
		#endregion //OnApplicationExit

		#region GetResolvedDropDownHandleStyle
		/// <summary>
		/// Tries to get the static default style for a ResizeHandleStyle that may be currently set to Default.
		/// </summary>
		/// <param name="currentDropDownHandleStyle">ResizeHandleStyle being resolved</param>
		/// <returns>ResizeHandleStyle</returns>
		public static DropDownResizeHandleStyle GetResolvedDropDownHandleStyle( DropDownResizeHandleStyle currentDropDownHandleStyle )
		{
			if ( DropDownResizeHandleStyle.Default != currentDropDownHandleStyle )
				return currentDropDownHandleStyle;
		
			return dropDownResizeHandleDefaultStyle;
		}

		#endregion // GetResolvedDropDownHandleStyle

		#endregion

		#region Definitions

		#region DropDownFormBase

		/// <summary>
		/// The base form used to display the dropdown control.
		/// </summary>
		public class DropDownFormBase : Form, IOwnedForm
		{
			private DropDownManager dropDownManager;

			// the active form whose deactivation closes the drop down
			private System.Windows.Forms.Form	formWithActivation;

			#region Constructor

			/// <summary>
			/// Constructs the DropDownFormBase
			/// </summary>
			/// <param name="dropDownManager">Optional DropDownManager</param>
			public DropDownFormBase( DropDownManager dropDownManager )
			{
				this.dropDownManager = dropDownManager;
			}
			#endregion Constructor

			#region OnDispose
			/// <summary>
			/// Disposes the DropDownForm
			/// </summary>
			/// <param name="disposing"></param>
			protected override void Dispose( bool disposing )
			{
				UnhookFormWithActivation();

				base.Dispose( disposing );
				this.dropDownManager = null;
			}
			#endregion OnDispose

			#region OnDeactivate
			/// <summary>
			/// Handles the Deactivate event
			/// </summary>
			/// <param name="e">EventArgs</param>
			protected override void OnDeactivate( EventArgs e )
			{
				base.OnDeactivate(e);

				// Close the drop down when it becomes inactive unless it is top most or
				// the auto close up is suspended.
				//
				if ( null != this.dropDownManager && ! TopMost && !DropDownManager.AutoCloseUpSuspended && !this.IsDisposed && !this.Disposing && IsHandleCreated )
				{
					this.BeginInvoke( new MethodInvoker(this.DelayedCloseOnDeactivate) );
				}
			}
			#endregion OnDeactivate

			#region ProcessDialogKey
			/// <summary>
			/// Prevents Alt+F4 from closing the drop down form.
			/// </summary>
			/// <param name="keyData">The key to process.</param>
			/// <returns>True if the key was processed.</returns>
			[UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
			protected override bool ProcessDialogKey( Keys keyData )
			{
				if ( keyData == ( Keys.F4 | Keys.Alt ) )
					return true;

				return base.ProcessDialogKey( keyData );
			}
			#endregion ProcessDialogKey

			#region IsFullTrust
			/// <summary>
			/// Returns whether the form is used in full trust.
			/// </summary>
			protected internal virtual bool IsFullTrust
			{
				get
				{
					return false;
				}
			}
			#endregion IsFullTrust

			#region DelayedCloseOnDeactivate
			/// <summary>
			/// Closes the dropdown
			/// </summary>
			private void DelayedCloseOnDeactivate( )
			{
				if ( null == this.dropDownManager )
					return;
				if ( null == this.dropDownManager.form )
					return;
				if ( DropDownManager.suspendCloseOnDeactivate )
					return;

				try
				{
					// Check to see if the active form is related to the drop down.
					// 
					Form form = Utilities.ActiveForm;
					Form origActiveForm = form;
					for ( ; null != form; form = form.Owner )
					{
						if ( form == this )
						{
							// Close the drop down when the active form gets deactivated.
							//
							formWithActivation = origActiveForm;
							formWithActivation.Deactivate += new EventHandler( this.OnFormWithActivationDeactivate );
							formWithActivation.Disposed	  += new EventHandler( this.OnFormWithActivationDisposed );
							return;
						}
					}
								
					if ( Utilities.IsActiveFormRelated( dropDownManager.dropdownControl ) )
						return;
				}
				catch
				{
				}
				finally
				{
					Debug.IndentLevel--;
				}

				DropDownManager.CloseDropDown( dropDownManager.owner );
			}
			#endregion DelayedCloseOnDeactivate

			#region OnFormWithActivationDeactivate
			private void OnFormWithActivationDeactivate( System.Object sender, System.EventArgs e )
			{
				if (formWithActivation == null)
					return;

				UnhookFormWithActivation ();

				if ( null != this.dropDownManager && ! TopMost )
					this.BeginInvoke( new MethodInvoker(this.DelayedCloseOnDeactivate) );
			}
			#endregion OnFormWithActivationDeactivate

			#region OnFormWithActivationDisposed

			private void OnFormWithActivationDisposed( System.Object sender, System.EventArgs e )
			{
				UnhookFormWithActivation ();
			}
			#endregion OnFormWithActivationDisposed

			#region UnhookFormWithActivation

			private void UnhookFormWithActivation ()
			{
				if (formWithActivation == null)
					return;

				formWithActivation.Deactivate -= new EventHandler( this.OnFormWithActivationDeactivate );
				formWithActivation.Disposed   -= new EventHandler( this.OnFormWithActivationDisposed );
				formWithActivation = null;
			}

			#endregion UnhookFormWithActivation

			#region IOwnedForm.Owner

			Control IOwnedForm.Owner
			{
				get
				{
					return dropDownManager.owner;
				}
			}

			#endregion // IOwnedForm.Owner

			#region OnResize
			/// <summary>
			/// Overriden. Applies the rounded corners.
			/// </summary>
			/// <param name="e"></param>
			protected override void OnResize( EventArgs e )
			{
				base.OnResize (e);
			
				if ( null != this.dropDownManager )
				{
					Corners corners = this.dropDownManager.roundedCorners;
					if ( Corners.None != corners )
					{
						// Size of each exclusion box
						//
						Size rectSize = new Size(1, 1);

						// The control's origin
						Point origin = Point.Empty;

						// Create a rounded corner by excluding the corner
						// points from the Region.
						Region r = new Region( new Rectangle(origin, this.Size) );

						int maxY = origin.Y + this.Height;
						int maxX = origin.X + this.Width;

						// Exclude each corner in turn
						if ( ( corners & Corners.TopLeft ) == Corners.TopLeft )
							r.Exclude( new Rectangle( origin, rectSize ) );
					
						if ( ( corners & Corners.BottomLeft ) == Corners.BottomLeft )
						{
							Point lowerLeft = new Point(origin.X, maxY - 1);
							r.Exclude(new Rectangle(lowerLeft, rectSize));
						}
						if ( ( corners & Corners.BottomRight ) == Corners.BottomRight )
						{
							Point lowerRight = new Point(maxX - 1, maxY - 1);
							r.Exclude(new Rectangle(lowerRight, rectSize));
						}
						if ( ( corners & Corners.TopRight ) == Corners.TopRight )
						{
							Point upperRight = new Point(maxX - 1, origin.Y);
							r.Exclude(new Rectangle(upperRight, rectSize));
						}

						// Now apply the created Region to the control.
						try
						{
							this.Region = r;
						}
						catch ( SecurityException )
						{
						}
					}
				}
			}
			#endregion OnResize

			#region GetDropDownResizeHandleOwner
			internal IDropDownResizeHandleOwner GetDropDownResizeHandleOwner( )
			{
				return this.dropDownManager.dropDownResizeHandleOwner;
			} 
			#endregion // GetDropDownResizeHandleOwner
		}

		#endregion // DropDownFormBase

		#region DropDownForm

		/// <summary>
		/// The form class actually used to display the dropdown control
		/// </summary>
		public class DropDownForm : DropDownFormBase
		{
			#region Constructor

			/// <summary>
			/// Constructs the DropDownForm
			/// </summary>
			/// <param name="dropDownManager">Optional DropDownManager</param>
			public DropDownForm( DropDownManager dropDownManager ) : base( dropDownManager ) {}
			#endregion Constructor
		
			#region WndProc
			/// <summary>
			/// Prevents activation, allows a minimum size of 1x1 and preserves the client area.
			/// </summary>
			/// <param name="message"></param>
			[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
			protected override void WndProc( ref Message message )
			{
				Int32 messageId = message.Msg;

				switch ( messageId )
				{
					case WM_MOUSEACTIVATE:
					{
						// don't steal the activation
						//
						message.Result = new IntPtr( MA_NOACTIVATE );
						break;
					}
					case WM_GETMINMAXINFO:
					{
						// call the default window proc first so it gets processed first
						//
						base.WndProc( ref message );

						// get the struct
						//
						NativeWindowMethods.MINMAXINFO minMaxInfo = (NativeWindowMethods.MINMAXINFO)Marshal.PtrToStructure( message.LParam, typeof(NativeWindowMethods.MINMAXINFO) );

						// set the mimimum size to 1,1
						//
						minMaxInfo.ptMinTrackSize = new NativeWindowMethods.POINT(1,1);

						Marshal.StructureToPtr(minMaxInfo, message.LParam, true);
						message.Result = System.IntPtr.Zero;

						break;
					}
					case WM_NCCALCSIZE:
					{
						// only restore the struct if we are not minimized
						if ( message.WParam.ToInt64( ) == 1 && this.WindowState != FormWindowState.Minimized )
						{
							// get the struct passed in
							NativeWindowMethods.NCCALCSIZE_PARAMS calcSizeParams = 
								(NativeWindowMethods.NCCALCSIZE_PARAMS)message.GetLParam( typeof( NativeWindowMethods.NCCALCSIZE_PARAMS ) );

							// call default window proc
							base.WndProc( ref message );

							// restore the struct being passed in because we want it to be
							// used
							Marshal.StructureToPtr(calcSizeParams,message.LParam,false);	

							break;	
						}
						else
						{
							// call the default wind proc
							base.WndProc( ref message );

							break;
						}
					}
					default:
					{
						base.WndProc(ref message);
						break;
					}
				}
			}
			#endregion WndProc

			#region CreateParams
			/// <summary>
			/// Overriden for Create Params
			/// </summary>
			protected override CreateParams CreateParams
			{
				[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
				get
				{
					CreateParams cp = base.CreateParams;
				
					// set CS_SAVEBITS to true 
					//
					cp.ClassStyle |= CS_SAVEBITS;

					// extended style must be WS_EX_TOOLWINDOW so it doesn't
					// appear in the windows switch list (alt+tab)
					//
					cp.ExStyle |= WS_EX_TOOLWINDOW;

					return cp;
				}
			}
			#endregion CreateParams

			/// <summary>
			/// Overriden. Return true.
			/// </summary>
			protected internal override bool IsFullTrust
			{
				get
				{
					return true;
				}
			}
		}

		#endregion // DropDownForm

		#region ActivationChangeHookManager

		private class ActivationChangeHookManager
		{
			private bool hookfailed = false;
			private IntPtr hookHandle = IntPtr.Zero;
			private NativeWindowMethods.HookProc hookProc;

			internal ActivationChangeHookManager()
			{
				hookProc = new NativeWindowMethods.HookProc( this.HookProc );
			}

			// this method sets the hook in the current thread
			//
			internal void SetHook()
			{
				if ( this.hookfailed || IntPtr.Zero != this.hookHandle )
					return;

				try
				{
					this.hookHandle = NativeWindowMethods.SetWindowsHookEx( 
						WH_CALLWNDPROC, 
						this.hookProc,
						IntPtr.Zero,
						NativeWindowMethods.GetCurrentThreadIdApi( ) );
				}
				catch
				{
					this.hookfailed = true;
				}
			}

			internal void ReleaseHook()
			{
				if ( this.hookfailed || IntPtr.Zero == this.hookHandle )
					return;

				try
				{
					NativeWindowMethods.UnhookWindowsHookEx( this.hookHandle );
					this.hookHandle = IntPtr.Zero;
				}
				catch
				{
				}
			}

			private IntPtr HookProc( int ncode, IntPtr wParam, IntPtr lParam )
			{
				// get the message structure
				//
				NativeWindowMethods.CWPSTRUCT messageStructure = 
					(NativeWindowMethods.CWPSTRUCT)Marshal.PtrToStructure( lParam, typeof( NativeWindowMethods.CWPSTRUCT ) );
				switch (messageStructure.message)
				{
					case WM_ACTIVATE:
					{
						IntPtr hwndActivated = IntPtr.Zero;
						IntPtr hwndDeactivated = IntPtr.Zero;

						int lowWord = ((IntPtr)(messageStructure.wParam)).ToInt32() & WORD_MASK;
						switch ( lowWord )
						{
							case WA_ACTIVE:
							case WA_CLICKACTIVE:
							{
								// this window was activated
								//
								hwndActivated = messageStructure.hwnd;
								hwndDeactivated = messageStructure.lParam;
								break;
							}
							default :
							{
								// this window was deactivated
								//
								hwndActivated = messageStructure.lParam;
								hwndDeactivated = messageStructure.hwnd;
								break;
							}
						}

						DropDownManager.RaiseActivationChangedEvent( new DropDownManager.ActivationChangedEventArgs
							(
							ncode,
							DropDownManager.ActivationChangeType.Activate,
							hwndActivated,
							hwndDeactivated
							) );
						break;
					}
					case WM_ACTIVATEAPP:
					{
						IntPtr hwndActivated = IntPtr.Zero;
						IntPtr hwndDeactivated = IntPtr.Zero;

						// wParam is TRUE if the window is being activated 
						// and FALSE if the window is being deactivated.
						//
						if (messageStructure.wParam == IntPtr.Zero)
						{
							// this app is being deactivated
							//
							hwndDeactivated = messageStructure.hwnd;
						}
						else
						{
							// this app is being activated
							//
							hwndActivated = messageStructure.hwnd;
						}

						DropDownManager.RaiseActivationChangedEvent( new DropDownManager.ActivationChangedEventArgs
							(
							ncode,
							DropDownManager.ActivationChangeType.ActivateApp,
							hwndActivated,
							hwndDeactivated
							) );
						break;
					}
					case WM_MDIACTIVATE:
					{
						DropDownManager.RaiseActivationChangedEvent( new DropDownManager.ActivationChangedEventArgs
							(
							ncode,
							DropDownManager.ActivationChangeType.MDIActivate,
							messageStructure.lParam,
							messageStructure.wParam
							) );
						break;
					}
				}

				return NativeWindowMethods.CallNextHookEx( this.hookHandle, ncode, wParam, lParam );
			}
		}

		#endregion // ActivationChangeHookManager

		#region ActivationChangedEventArgs Class

		/// <summary>
		/// Event arguments for the ActivationChanged event.
		/// </summary>
		public sealed class ActivationChangedEventArgs : EventArgs
		{
			private int hookCode;
			private DropDownManager.ActivationChangeType type;
			private IntPtr hwndActivated;
			private IntPtr hwndDeactivated;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="hookCode">The Hook Code.</param>
			/// <param name="type">The activation change type.</param>
			/// <param name="hwndActivated">hwnd of window becoming active</param>
			/// <param name="hwndDeactivated">hwnd of window becoming inactive</param>
			public ActivationChangedEventArgs( 
				int hookCode, 
				DropDownManager.ActivationChangeType type, 
				IntPtr hwndActivated, 
				IntPtr hwndDeactivated)
			{
				this.hookCode = hookCode;
				this.type = type;
				this.hwndActivated = hwndActivated;
				this.hwndDeactivated = hwndDeactivated;
			}

			/// <summary>
			/// The hook code.
			/// </summary>
			public int HookCode
			{
				get
				{
					return this.hookCode;
				}
			}

			/// <summary>
			/// The type of activation change
			/// </summary>
			public DropDownManager.ActivationChangeType Type
			{
				get
				{
					return this.type;
				}
			}

			/// <summary>
			/// the window that was activated
			/// </summary>
			public IntPtr HwndActivated
			{
				get
				{
					return this.hwndActivated;
				}
			}

			/// <summary>
			/// The window that was deactivated
			/// </summary>
			public IntPtr HwndDeactivated
			{
				get
				{
					return this.hwndDeactivated;
				}
			}
		}

		#endregion // ActivationChangedEventArgs Class

		#region InvokeHelperForm

		private class InvokeHelperForm : Form
		{
			internal InvokeHelperForm()
			{
				this.CreateHandle();
			}
		}
		#endregion //InvokeHelperForm

		#region MessageFilterProxy

		private class MessageFilterProxy : IDisposable, IMessageFilter
		{
			private WeakReference messageFilter = null;
			private bool isPriority;

			internal MessageFilterProxy(IMessageFilter messageFilter, bool isPriority)
			{
				if (messageFilter == null)
					throw new ArgumentNullException();

				this.messageFilter = new WeakReference(messageFilter);

				// If isPriority is true, then use AddPreFilterMessageFilter.
				// 
				this.isPriority = isPriority;
				if ( ! this.isPriority )
					Utilities.AddMessageFilter(this);
				else
					Utilities.AddPreFilterMessageFilter(this);
			}

			public void Dispose()
			{
				if ( ! this.isPriority )
					Utilities.RemoveMessageFilter(this);
				else
					Utilities.RemovePreFilterMessageFilter(this);
			}

			bool IMessageFilter.PreFilterMessage(ref Message msg)
			{
				IMessageFilter filter = Utilities.GetWeakReferenceTarget(this.messageFilter) as IMessageFilter;
				if (filter == null)
					return false;
				return filter.PreFilterMessage(ref msg);
			}
		}
		#endregion // MessageFilterProxy

		#region AutoCloseUpInfo Class

		/// <summary>
		/// An object containing info about what caused the automatic closing up of the DropDownManager.
		/// </summary>
		public class AutoCloseUpInfo
		{
			private Control control;
			private bool eatMouseMessage;
			private bool isNonClientAreaMessage;
			private MouseButtons button;

			internal AutoCloseUpInfo( Control control, bool isNonClientAreaMessage, MouseButtons button )
			{
				this.control = control;
				this.isNonClientAreaMessage = isNonClientAreaMessage;
				this.button = button;
			}

			/// <summary>
			/// The control into which the user clicked that is forcing the DropDownManager to close up.
			/// </summary>
			public Control Control { get { return this.control; } }

			/// <summary>
			/// Returns true if the message that forces the drop down managed to close up is a non client area mouse message. Default is false.
			/// </summary>
			public bool IsNonClientAreaMessage { get { return this.isNonClientAreaMessage; } }

			/// <summary>
			/// If true, then the message that closes up the drop down will be eaten up.
			/// </summary>
			public bool EatMouseMessage
			{
				get { return this.eatMouseMessage; }
				set { this.eatMouseMessage = value; }
			}

			/// <summary>
			/// Indicates which button was clicked
			/// </summary>
			public MouseButtons Button { get { return this.button; } }
		}
		#endregion // AutoCloseUpInfo Class

		#endregion // Definitions

		#region IMessageFilter interface (from WinForms)

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]	
		bool IMessageFilter.PreFilterMessage( ref Message msg )
		{
			if (ignoreMessageFilterMessages)
				return false;

			if (this.form == null)
				return false;

			int msgID = msg.Msg;

			// close the dropdown when the application or an mdi child
			// is activated or deactivated
			//
			if (msgID == WM_ACTIVATEAPP
				|| msgID == WM_MDIACTIVATE )
			{
				CloseDropDown(owner);
				return false;
			}

			// if the autoCloseUp is not set
			//
			if ( ! autoCloseUp )
			{
				return false;
			}

			// if we are already disposed
			//
			if (dropdownControl.IsDisposed)
				return false;

			// if the hwnd is equal to the dropdown handle or the
			// handle of the child window of the dropdown
			// then we shouldn't autoclose up
			//
			if (msg.HWnd == this.dropdownControl.Handle)
				return false;

			if (editControl != null && msg.HWnd == editControl.Handle)
				return false;

			if ( ! this.dropdownControl.IsDisposed && IsChildControl(dropdownControl,msg.HWnd))
				return false;

			bool eatMouseMessage = false;
			bool isParentDropDownChild = false;
			bool isMouseDownMessage = false;

			switch ( msgID )
			{
				case WM_NCLBUTTONDOWN:
				case WM_NCRBUTTONDOWN:
				case WM_NCMBUTTONDOWN:
				case WM_LBUTTONDOWN:
				case WM_RBUTTONDOWN:
				case WM_MBUTTONDOWN:
				{
					// keep the dropdown open when clicking in the exclusion area
					// if ignoreClicksInExclusionArea is set
					//
					if ( this.ignoreClicksInExclusionArea
						&& this.exclusionArea.Contains( System.Windows.Forms.Control.MousePosition ) )
					{
						return false;
					}
					else if ( null != this.form && msg.HWnd == this.form.Handle )
					{
						return false;
					}

					try
					{
						SecurityPermission unmanagedCodeSp = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
						unmanagedCodeSp.Assert();
						
						// walk up the parent chain of the window that got the message
						//
						IntPtr parentHwnd = msg.HWnd, hwnd = msg.HWnd;
						while ( IntPtr.Zero != hwnd )
						{
							if ( hwnd == dropdownControl.Handle ||
								hwnd == form.Handle ||
								IsChildControl( dropdownControl, hwnd )
								)
							{
								// The hWnd belongs to the dropdown
								//
								return false;
							}

							parentHwnd = hwnd;
							hwnd = NativeWindowMethods.GetWindowLong( hwnd, GWL_HWNDPARENT );
						}

						// now walk up the owner chain of the root window
						//
						hwnd = parentHwnd;
						while ( IntPtr.Zero != hwnd )
						{
							if ( hwnd == dropdownControl.Handle ||
								hwnd == form.Handle ||
								IsChildControl( dropdownControl, hwnd )
								)
							{
								// The hWnd belongs to the dropdown
								//
								return false;
							}

							hwnd = NativeWindowMethods.GetWindowApi( hwnd, GW_OWNER );
						}

						// don't close up for the list of a combo box
						//
						if (parentHwnd == msg.HWnd)
						{
							StringBuilder classNameBuffer = new StringBuilder(40);
							NativeWindowMethods.GetClassName(msg.HWnd, classNameBuffer, classNameBuffer.Capacity);
							string className = classNameBuffer.ToString().Trim();

							if ( className == "ComboLBox" )
							{
								return false;
							}
						}

						CodeAccessPermission.RevertAssert();
					}
					catch (SecurityException)
					{
					}
					catch (TypeLoadException)
					{
						// no user32 (Mono): the window belongs to no drop down
					}
					
					isMouseDownMessage = true;
					isParentDropDownChild = true;
					eatMouseMessage = this.eatMouseMessageOnAutoCloseup;
					break;
				}
				case WM_SYSCOMMAND:
				{
					// close up when the form of the owner or one of its parent forms
					// is being minimized
					//
					if (SC_MINIMIZE == (int)msg.WParam)
					{
						Form msgFormRootOwner = ownerform as Form;
						if ( null == msgFormRootOwner && null != ownerform )
							msgFormRootOwner = ownerform.FindForm();

						Control minimizingControl = Control.FromHandle( msg.HWnd );
	
						while (msgFormRootOwner != null && ! isParentDropDownChild)
						{
							if (msgFormRootOwner == minimizingControl)
								isParentDropDownChild = true;

							msgFormRootOwner = msgFormRootOwner.ParentForm;
						}
					}
					break;
				}
			}

			// auto close if this is an autoclose type message.
			//
			if ( isParentDropDownChild )
			{
				if ( autoCloseUpSuspended )
				{
					pendingCloseUpLocation = System.Windows.Forms.Control.MousePosition;
					eatMouseMessage = false;
				}
				else
				{
					Control ownerOfManager = this.owner;
					DropDownManager msgManager = previousManager;

					Point clickPosition = Control.MousePosition;

					bool eatMouseMsgOnAutoCloseup = this.eatMouseMessageOnAutoCloseup;

					Control control = FindContainer(currentManager.owner);

					// find the outermost drop down that the click closes up
					//
					while ( null != msgManager )
					{
						if ( null != control && control != msgManager.form )
							break;

						control = FindContainer( msgManager.owner );

						Rectangle dropdownRect = msgManager.GetDropDownRect();
						if (dropdownRect.Contains(clickPosition))
							break;

						Rectangle exclusionRect = msgManager.GetExclusionRect();
						if ( exclusionRect.Contains(clickPosition) && msgManager.ignoreClicksInExclusionArea)
							break;

						// use the autoCloseUpHandler and eatMouseMessageOnAutoCloseup of the outer
						// manager if it has a handler
						// 
						if ( null != msgManager.autoCloseUpHandler )
						{
							autoCloseUpHandler = msgManager.autoCloseUpHandler;
							eatMouseMsgOnAutoCloseup = msgManager.eatMouseMessageOnAutoCloseup;
						}

						ownerOfManager = msgManager.owner;

						// move one level down the manager stack
						//
						msgManager = msgManager.previousManager;
					}

					if ( isMouseDownMessage && null != this.autoCloseUpHandler )
					{
						Control ctrl = Utilities.ControlFromHandle( msg.HWnd );
						if ( null == ctrl )
							ctrl = Utilities.ControlFromChildHandle( msg.HWnd );

						bool isNCMessage = false;
						switch ( msgID )
						{
							case WM_NCLBUTTONDOWN:
							case WM_NCRBUTTONDOWN:
							case WM_NCMBUTTONDOWN:
							{
								isNCMessage = true;
								break;
							}
						}

						MouseButtons mouseButton = MouseButtons.None;
						switch ( msgID )
						{
							case WM_NCLBUTTONDOWN:
							case WM_LBUTTONDOWN:
							{
								mouseButton = MouseButtons.Left;
								break;
							}
							case WM_NCMBUTTONDOWN:
							case WM_MBUTTONDOWN:
							{
								mouseButton = MouseButtons.Middle;
								break;
							}
							case WM_NCRBUTTONDOWN:
							case WM_RBUTTONDOWN:
							{
								mouseButton = MouseButtons.Right;
								break;
							}
						}

						DropDownManager.AutoCloseUpInfo info = new DropDownManager.AutoCloseUpInfo( ctrl, isNCMessage, mouseButton );
						info.EatMouseMessage = eatMouseMsgOnAutoCloseup;
						this.autoCloseUpHandler( info );
						
						// use the setting in the info structure
						//
						eatMouseMessage = info.EatMouseMessage;
					}

					CloseDropDown( ownerOfManager );
				}
			}

			return eatMouseMessage;
		}
		#endregion // IMessageFilter interface (from WinForms)

		#region Internal Methods

		#region CloseChildManagers

		/// <summary>
		/// Closes the drop downs that were dropped down after this one.
		/// </summary>
		internal void CloseChildManagers()
		{
			bool isInManagerStack = false;
			DropDownManager manager = currentManager;
			for ( ; null != manager; manager = manager.previousManager )
			{
				if ( manager == this )
				{
					isInManagerStack = true;
					break;
				}
			}

			if ( ! isInManagerStack )
				return;

			manager = currentManager;
			for ( ; null != manager; manager = manager.previousManager )
			{
				if ( manager == this )
					return;

				manager.Close();
			}
		}

		#endregion // CloseChildManagers

		#region GetManagerFromDropDownForm

		internal static DropDownManager GetManagerFromDropDownForm( DropDownFormBase dropDownForm )
		{
			DropDownManager manager = currentManager;
			for ( ; null != manager; manager = manager.previousManager )
			{
				if ( manager.form == dropDownForm )
					return manager;
			}

			return null;
		}

		#endregion // GetManagerFromDropDownForm

		#region IsChildControl

		/// <summary>
		/// returns true if the control with the passed in handle descends from the passed in control
		/// </summary>
		/// <param name="control"></param>
		/// <param name="hWnd"></param>
		/// <returns></returns>
		internal static bool IsChildControl(Control control, IntPtr hWnd )
		{
			Control childControl = Utilities.ControlFromHandle( hWnd );
			if ( null == childControl )
				childControl = Utilities.ControlFromChildHandle( hWnd );

			if ( null == childControl )
				return false;

			return IsChildControl( control, childControl );
		}

		// Searches the child controls recursively.
		//
		internal static bool IsChildControl(Control control, Control childControl )
		{
			for ( int i = 0; i < control.Controls.Count; i++ )
			{
				Control ctrl = control.Controls[i];
				if ( childControl == ctrl )
					return true;

				if ( DropDownManager.IsChildControl( ctrl, childControl ) )
					return true;
			}

			return false;
		}
		#endregion //IsChildControl

		#region IsTopMost

		/// <summary>
		/// returns true if the passed in form is top most
		/// </summary>
		/// <param name="form"></param>
		/// <returns></returns>
		internal static bool IsTopMost(Form form)
		{
			if (null == form)
				return false;

			// if we are a mdi child then the topmost setting of
			// the parent enclosing MDI form also counts
			//
			if (form.IsMdiChild)
			{
				Form parentForm = form.MdiParent;
				if (null != parentForm && form != parentForm && DropDownManager.IsTopMost(parentForm))
					return true;
			}

			// if the form has a valid Handle the query WS_EX_TOPMOST
			// otherwise just check the value of the Form.TopMost
			//
			if (form.IsHandleCreated )
			{
				try
				{
					return DropDownManager.IsTopMostApi(form.Handle);
				}
				catch (SecurityException)
				{
				}
				catch (TypeLoadException)
				{
					// no user32 (Mono): use Form.TopMost
				}
			}
			return form.TopMost;
		}

		#endregion //IsTopMost

		#region AddMessageFilter

		internal void AddMessageFilter()
		{
			if (!messageFilterActive)
			{
				try
				{
					SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

					if ( Utilities.CanAssert ) 
						sp.Assert();

					msgFilterProxy = new DropDownManager.MessageFilterProxy(this, usePriorityMessageFilter);
					messageFilterActive = true;
					ignoreMessageFilterMessages = false;

					// undo assert made above
					//
					CodeAccessPermission.RevertAssert();
				}
				catch
				{
				}
			}
		}

		#endregion //AddMessageFilter

		#region RemoveMessageFilter

		internal void RemoveMessageFilter()
		{
			if (messageFilterActive)
			{
				// Temporarily ignore messages
				ignoreMessageFilterMessages = true;

				BeginInvokeHelperForm.BeginInvoke(new MethodInvoker(this.RemoveMessageFilterHelper));
			}
		}

		internal void RemoveMessageFilterHelper()
		{
			if (messageFilterActive)
			{
				try
				{
					SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
					sp.Assert();

					if (msgFilterProxy != null)
					{
						msgFilterProxy.Dispose();
						msgFilterProxy = null;
					}

					messageFilterActive = false;
					ignoreMessageFilterMessages = false;

					CodeAccessPermission.RevertAssert();
				}
				catch
				{
				}
			}
		}

		#endregion //RemoveMessageFilter

		#endregion // Internal Methods

		#region Private Methods

		#region OnFormDisposed

		private void OnFormDisposed(object sender, EventArgs e)
		{
			DropDownManager.CloseDropDown(this.owner);
		}

		#endregion // OnFormDisposed

		#region OnOwnerFormDeactivated

		private void OnOwnerFormDeactivated(object sender, EventArgs e)
		{
			// The form is getting deactivated but maybe the focus
			// is moving to a related window, so then we don't need to close up.
			//
			try
			{
				PermissionSet ps = new PermissionSet( null );
				ps.AddPermission( new SecurityPermission(SecurityPermissionFlag.UnmanagedCode) );
				ps.AddPermission( new UIPermission( UIPermissionWindow.AllWindows ) );
				ps.Assert();

				IntPtr foregroundWindow = NativeWindowMethods.GetForegroundWindowApi();

				Control topLevelControl = FindContainer(this.owner);
				topLevelControl = topLevelControl.TopLevelControl;
				IntPtr ourFormHandle = (topLevelControl != null && topLevelControl.IsHandleCreated) ? topLevelControl.Handle : IntPtr.Zero;

				IntPtr hwndParent = IntPtr.Zero;
				if ( IntPtr.Zero != ourFormHandle )
					hwndParent = NativeWindowMethods.GetWindowApi(ourFormHandle, GW_OWNER);

				// walk up the owner chain of our form looking for the foreground window
				//
				while (hwndParent != IntPtr.Zero)
				{
					if ( ourFormHandle == foregroundWindow )
						return;
        
					ourFormHandle = hwndParent;
					hwndParent = NativeWindowMethods.GetWindowApi(ourFormHandle, GW_OWNER);
					if (hwndParent==IntPtr.Zero)
						hwndParent=NativeWindowMethods.GetParentApi(ourFormHandle);
				}

				// Check to see if the dropdown was disposed
				// 
				if ( form == null || form.IsDisposed )
					return;

				Form activeForm = Form.ActiveForm;
				if ( activeForm == form || 
					form.Handle == foregroundWindow ||
					ourFormHandle == foregroundWindow ||
					// in MDI applications the form of the owner may be the active mdi child
					( activeForm != null && activeForm.IsMdiContainer && topLevelControl is Form &&
					activeForm.ActiveMdiChild == (Form)topLevelControl ) ||
					activeForm == FindContainer(this.owner) )
				{
					return;
				}

				// revert assert
				//
				CodeAccessPermission.RevertAssert();
			}
			catch
			{
				try
				{
					// revert assert
					//
					CodeAccessPermission.RevertAssert();
					UIPermission ui = new UIPermission( UIPermissionWindow.AllWindows );
					ui.Assert();

					Form activeForm = Form.ActiveForm;
					Form parentForm = FindContainer(this.owner) as Form;

					if ( activeForm == form || activeForm == parentForm )
						return;

					// walk up the owner chain of the active form
					//
					for ( ; activeForm != null; activeForm = activeForm.Owner )
					{
						if ( activeForm == form || activeForm == parentForm )
							return;
					}

					// walk up the owner chain of the owner's form
					//
					activeForm = Form.ActiveForm;
					for ( ; parentForm != null; parentForm = parentForm.Owner )
					{
						if ( activeForm == parentForm )
							return;
					}

					CodeAccessPermission.RevertAssert();
				}
				catch (SecurityException)
				{
				}
			}

			// close up the drop down asynchronously
			//
			if ( null != form && form.IsHandleCreated && ! form.Disposing && ! form.IsDisposed )
				form.BeginInvoke( new MethodInvoker( this.DelayedCloseUp ) );
			else
				DropDownManager.CloseDropDown( this.owner );
		}
						
		#endregion OnOwnerFormDeactivated

		#region DelayedCloseUp

		private void DelayedCloseUp( )
		{
			if ( null != this.form && ! this.form.Disposing && ! this.form.IsDisposed )
				DropDownManager.CloseDropDown( this.owner );
		}

		#endregion // DelayedCloseUp

		#region OnOwnerMovedSized

		private void OnOwnerMovedSized(object sender, EventArgs e)
		{
			// Don't close the drop down if the autoCloseUp is suspended.
			// 
			if ( AutoCloseUpSuspended )
				return;

			// Close up the dropdown
			//
			if (!messageFilterActive)
				CloseDropDown(owner);
		}
		#endregion OnOwnerMovedSized

		#region GetDropDownRect

		private Rectangle GetDropDownRect()
		{
			if ( null == this.form && ! this.parentform.IsDisposed )
				return this.parentform.RectangleToScreen( this.droprect );

			return this.droprect;
		}

		#endregion //GetDropDownRect

		#region GetOriginalRequestedRect

		private Rectangle GetOriginalRequestedRect()
		{
			return this.requestedRect;
		}
		#endregion //GetOriginalRequestedRect

		#region GetExclusionRect

		private Rectangle GetExclusionRect()
		{
			return this.exclusionArea;
		}

		#endregion //GetExclusionRect

		#region SetExclusionRect

		private void SetExclusionRect(Rectangle newExclusionRect)
		{
			this.exclusionArea = newExclusionRect;
		}
		#endregion //SetExclusionRect
			
		#region HideDropDown
		private void HideDropDown()
		{
			if ( null == this.form ) 
			{
				this.dropdownControl.Hide( );
				return;
			}

			this.form.Hide();
		}
		#endregion //HideDropDown

		#region UnHideDropDown
		private void UnHideDropDown()
		{
			if ( null == this.form )
			{
				this.dropdownControl.Show( );
				return;
			}

			try
			{
				// Use ShowNoActivate to show the drop down window so it won't activate it or steal
				// focus.
				//			
				bool shouldBeTopMost = this.ShouldBeTopMost;
				this.ShowNoActivate( this.form, this.droprect.Location, shouldBeTopMost );
			}
			catch ( Exception )
			{
				bool oldCloseOnDeactivateValue = suspendCloseOnDeactivate;
				if ( ! oldCloseOnDeactivateValue )
					DropDownManager.SuspendCloseOnDeactivate( );

				this.form.Show();

				if ( ! oldCloseOnDeactivateValue )
					DropDownManager.ResumeCloseOnDeactivate( );
			}
		}
		#endregion UnHideDropDown

		#region FindContainer

		static private Control FindContainer( Control control )
		{
			Control ownerForm;

			try
			{
				UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
				if ( Utilities.CanAssert ) permission.Assert();

				ownerForm = control.FindForm();

				if ( ownerForm != null)
				{
					return ownerForm;
				}
				else
				{
					Control c = control;
					while (c.Parent != null)
					{
						if (c.Parent.Parent == null)
							return c.Parent;
						c = c.Parent;
					}
				}
			}
			catch (SecurityException)
			{
			}
			return control;
		}
		#endregion //FindContainer

		#region IsTopMostApi

		private static bool IsTopMostApi(IntPtr hwnd)
		{
			IntPtr exStyle = NativeWindowMethods.GetWindowLong(hwnd, GWL_EXSTYLE);
			return NativeWindowMethods.AreBitsPresent(exStyle, WS_EX_TOPMOST);
		}
		#endregion //IsTopMostApi

		#region OnAfterControlReparented

		private static void OnAfterControlReparented( Control control )
		{
			// Recreate the handle of intrinsic controls after reparenting them since
			// otherwise they may not display properly.
			//
			if ( IsHandleRecreationNeeded( control ) )
			{
				if ( ! ForceRecreateHandle( control ) )
					ForceRecreateHandleManually( control );
			}
		}

		#endregion //OnAfterControlReparented

		#region ForceRecreateHandleManually

		// Recreates the handle of intrinsic windows forms controls by toggling
		// a property that causes the handle to be recreated.
		//
		private static void ForceRecreateHandleManually( Control control )
		{
			if ( control is TextBox ) 
			{
				TextBox textBox = control as TextBox;
				if ( null != textBox )
				{
					ScrollBars oldScrollBars = textBox.ScrollBars;

					if ( ScrollBars.None == oldScrollBars )
						textBox.ScrollBars = ScrollBars.Both;
					else
						textBox.ScrollBars = ScrollBars.None;

					textBox.ScrollBars = oldScrollBars;
				}
			}	
			else if ( control is TreeView )
			{
				( (TreeView)control ).CheckBoxes = ! ( (TreeView)control ).CheckBoxes;
				( (TreeView)control ).CheckBoxes = ! ( (TreeView)control ).CheckBoxes;
			}
			else if ( control is TrackBar )
			{
				TickStyle oldTickStyle = ( (TrackBar)control ).TickStyle;
				if ( TickStyle.None == oldTickStyle )
					( (TrackBar)control ).TickStyle = TickStyle.Both;
				else
					( (TrackBar)control ).TickStyle = TickStyle.None;

				( (TrackBar)control ).TickStyle = oldTickStyle; 
			}
			else if ( control is MonthCalendar )
			{
				( (MonthCalendar)control ).MonthlyBoldedDates = ( (MonthCalendar)control ).MonthlyBoldedDates;
			}
			else if ( control is ListView )
			{
				( (ListView)control ).Scrollable = ! ( (ListView)control ).Scrollable;
				( (ListView)control ).Scrollable = ! ( (ListView)control ).Scrollable;
			}
			else if ( control is DateTimePicker )
			{
				( (DateTimePicker)control ).ShowCheckBox = ! ( (DateTimePicker)control ).ShowCheckBox;
				( (DateTimePicker)control ).ShowCheckBox = ! ( (DateTimePicker)control ).ShowCheckBox;
			}
			else if ( control is RichTextBox )
			{
				RichTextBox rtb = control as RichTextBox;
				if ( null != rtb )
				{
					RichTextBoxScrollBars oldScrollBars = rtb.ScrollBars;

					if ( RichTextBoxScrollBars.None == oldScrollBars )
						rtb.ScrollBars = RichTextBoxScrollBars.Both;
					else
						rtb.ScrollBars = RichTextBoxScrollBars.None;

					rtb.ScrollBars = oldScrollBars;
				}
			}
			else if ( control is System.Windows.Forms.ToolBar )
			{
				( (System.Windows.Forms.ToolBar)control ).Divider = ! ( (System.Windows.Forms.ToolBar)control ).Divider;
				( (System.Windows.Forms.ToolBar)control ).Divider = ! ( (System.Windows.Forms.ToolBar)control ).Divider;
			}
			else if ( control is StatusBar )
			{
				( (StatusBar)control ).SizingGrip = ! ( (StatusBar)control ).SizingGrip;
				( (StatusBar)control ).SizingGrip = ! ( (StatusBar)control ).SizingGrip;
			}
		}

		#endregion //ForceRecreateHandleManually

		#region IsHandleRecreationNeeded

		// Returns true for the intrinsic controls whose handles need to be recreated
		// after they are reparented.
		//
		private static bool IsHandleRecreationNeeded( Control control )
		{
			if ( null == control || ! control.IsHandleCreated )
				return false;

			return control is TextBox || control is TrackBar || control is MonthCalendar || control is ListView ||
				control is RichTextBox || control is DateTimePicker || control is StatusBar || control is ToolBar ||
				control is TreeView;
		}

		#endregion //IsHandleRecreationNeeded

		#region ForceRecreateHandle

		private static bool ForceRecreateHandle( Control control )
		{
			bool succeeded = false;
			try
			{
				BindingFlags flags = BindingFlags.NonPublic | BindingFlags.InvokeMethod | BindingFlags.Instance;
				control.GetType().InvokeMember( 
					"RecreateHandle", flags, null, control, null );
				succeeded = true;
			}
			catch ( SecurityException )
			{
				succeeded = false;
			}
			catch ( System.MissingMethodException )
			{
				succeeded = false;
			}

			return succeeded;
		}

		#endregion //ForceRecreateHandle

		#region OwnsControl
		private bool OwnsControl(Control control)
		{
			if (null == form)
				return false;

			Form prnt = Utilities.FindForm( control );
			while ( null != prnt )
			{
				if ( prnt == form )
					return true;

				prnt = Utilities.GetOwner( prnt );
			}

			IntPtr tempHwnd, hwnd;
			try
			{
				tempHwnd = control.Handle;
				hwnd = control.Handle;
				while (hwnd != IntPtr.Zero)
				{
					if (dropdownControl.Handle == hwnd ||
						form.Handle == hwnd ||
						IsChildControl(dropdownControl, hwnd)
						)
					{
						// The hWnd belongs to the dropdown
						//
						return true;
					}

					tempHwnd = hwnd;
					hwnd = NativeWindowMethods.GetWindowLong(hwnd, GWL_HWNDPARENT );
				}

				// now walk up the owner chain of the root window
				//
				hwnd = tempHwnd;
				while (hwnd != IntPtr.Zero)
				{
					if (dropdownControl.Handle == hwnd ||
						form.Handle == hwnd ||
						IsChildControl(dropdownControl, hwnd)
						)
					{
						// The hWnd belongs to the dropdown
						//
						return true;
					}
					hwnd = NativeWindowMethods.GetWindowApi( hwnd, GW_OWNER );
				}
			}
			catch (SecurityException)
			{
			}

			return false;
		}
		#endregion //OwnsControl

		#region SetUnmanagedFormOwner

		private void SetUnmanagedFormOwner( Form form )
		{
			if ( this.ownersFormIsUnmanaged )
			{
				IntPtr ownersFormHwnd = this.UnmanagedOwnersForm;
				if ( IntPtr.Zero != ownersFormHwnd )
				{
					try
					{
						// GWL_HWNDPARENT actually sets the owner despite what the name is.
						NativeWindowMethods.SetWindowLong( form.Handle, GWL_HWNDPARENT, ownersFormHwnd );
					}
					catch ( SecurityException )
					{
					}
				}
			}
		}

		#endregion // SetUnmanagedFormOwner

		#region ShowNoActivate
	
		private void ShowNoActivate( Form form, Point location, bool topMost )
		{
			IntPtr top = topMost ? NativeWindowMethods.HWND_TOPMOST : IntPtr.Zero;

			NativeWindowMethods.SetWindowPos( form.Handle, top, 
				location.X, location.Y, 0, 0, 
				SWP_NOACTIVATE | SWP_NOSIZE );

			// Needs to come after.
			//          
			NativeWindowMethods.ShowWindow( form.Handle, SW_SHOWNA );

			SetUnmanagedFormOwner( form );
		}	
		#endregion // ShowNoActivate

		#region ShowDropDown

		private void ShowDropDown()
		{
			// For controls from this library the permissions are asserted, otherwise
			// they are demanded.
			//
			bool isRuntimeControl = 
				dropdownControl != null && 
				Infragistics.Shared.DisposableObject.HasSamePublicKey( dropdownControl.GetType( ) );
        
			try
			{
				UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
				if ( isRuntimeControl )
					uiPermission.Assert( );
				else
					uiPermission.Demand();

				// find the container of the owner of the outermost drop down
				//
				DropDownManager tempManager = this;
				while (tempManager.previousManager != null)
					tempManager = tempManager.previousManager;

				ownerform = FindContainer(tempManager.owner);

				if ( null == ownerform )
					throw new NullReferenceException( );
				if ( isRuntimeControl )
					System.Security.CodeAccessPermission.RevertAssert();
			}
			catch
			{
				// Close up on previously created dropdowns now since we don't
				// have the permission to show this new dropdown.
				DropDownManager.CloseDropDown(null);
            
				return;
			}
        
			parentform = form;
			if ( null == parentform )
				parentform = ownerform;

			PositionAndSizeDropDown( false );
         
			try
			{
				// get the parent of the control we are dropping down which
				// we need to restore when we are closed up
				//
				System.Security.Permissions.UIPermission permission = new System.Security.Permissions.UIPermission (System.Security.Permissions.UIPermissionWindow.AllWindows );
				permission.Assert();

				originalParent = dropdownControl.Parent;
				
				// revert assert
				CodeAccessPermission.RevertAssert();
			}
			catch
			{
			}

			dropdownControl.Visible = false;

			if ( null != form )
				parentform.Font = dropdownControl.Font;

			dropdownControl.Parent = parentform;

			// Reparent the resize handle after reparenting the drop down control.
			//
			if ( null != dropDownResizeControl )
				dropDownResizeControl.Parent = parentform;

			// Recreate the handles of the child controls that are windows forms controls
			// if its necessary.
			//
			DropDownManager.OnAfterControlReparented( dropdownControl );

			if ( null != form )
			{
				dropdownControl.Visible = true;

				// Dock the resize handle.
				//				
				if ( null != this.dropDownResizeHandleOwner &&
					DropDownResizeHandleStyle.None != this.dropDownResizeHandleOwner.DropDownResizeHandleStyleResolved )
				{
					GrabHandleLocation grabHandleLocation = DropDownManager.GetRequiredGrabHandleLocation(
						exclusionArea, requestedRect, owner, alignRight, actualDropDownPosition, this.repositionInfo ); 
				
					bool verticalResize = DropDownResizeHandleStyle.VerticalResize == this.dropDownResizeHandleOwner.DropDownResizeHandleStyleResolved;

					switch ( grabHandleLocation )	
					{
						case GrabHandleLocation.Left:
						case GrabHandleLocation.BottomLeft:
						{
							if ( verticalResize )
								grabHandleLocation = GrabHandleLocation.Bottom;
							this.dropDownResizeControl.Dock = DockStyle.Bottom;
							break;
						}
						case GrabHandleLocation.TopLeft:
						case GrabHandleLocation.TopRight:
						{
							if ( verticalResize )
								grabHandleLocation = GrabHandleLocation.Top;
							this.dropDownResizeControl.Dock = DockStyle.Top;
							break;
						}
					}

					this.dropDownResizeControl.HandleLocation = grabHandleLocation;
					this.dropDownResizeControl.Width = dropdownControl.Width;
					if ( null != this.dropDownResizeControl )
						this.dropDownResizeControl.Visible = true;
				}
			
				// Dock the control the full size of the drop down window after docking
				// the resize handle.
				//
				// Docking makes Mono restore the size the control had before it was first
				// docked, without resizing its window; it then skips the layout's resize to
				// the size that window already has. Give it that size first.
				//
				dropdownControl.Size = form.ClientSize;
				dropdownControl.Dock = DockStyle.Fill;
				form.PerformLayout();
            
				try
				{
					SecurityPermission sp;
					sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				
					if ( isRuntimeControl )
						sp.Assert();
					else
						sp.Demand();

					// Use ShowNoActivate to show the drop down window so it won't activate it or steal
					// focus.
					//			
					bool shouldBeTopMost = this.ShouldBeTopMost;
					ShowNoActivate( form, droprect.Location, shouldBeTopMost );

					// Revert assert
					//
					if ( isRuntimeControl )
						CodeAccessPermission.RevertAssert();
				}
				catch ( Exception )
				{
					// Revert assert
					//
					if ( isRuntimeControl )
						CodeAccessPermission.RevertAssert();

					if ( this.ShouldBeTopMost )
						form.TopMost = true;

					form.Visible = true;

					// give the focus back to the owner's form without closing up
					//
					bool oldSuspension = autoCloseUpSuspended;
					if ( ! oldSuspension )
						autoCloseUpSuspended = true;

					try
					{
						if ( isRuntimeControl )
						{
							UIPermission up = new UIPermission( UIPermissionWindow.AllWindows );
							up.Assert( );
						}

						this.ownerform.Focus( );
					}
					catch
					{
					}

					if ( ! oldSuspension )
						autoCloseUpSuspended = false;
				}
			}
			else 
			{
				dropdownControl.Visible = true;
				dropdownControl.BringToFront();        
			}

			if (!messageFilterActive)
			{
				try
				{
					PermissionSet ps;
					SecurityPermission uc;

					if ( isRuntimeControl )
					{
						ps = new PermissionSet(null);
						ps.AddPermission( new SecurityPermission(SecurityPermissionFlag.UnmanagedCode) );
						ps.AddPermission( new UIPermission( UIPermissionWindow.AllWindows ) );
						ps.Assert();	
					}
					else
					{
						uc = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
						uc.Assert();	
					}

					this.AddMessageFilter();

					// undo assert made above
					//
					CodeAccessPermission.RevertAssert();
				}
				catch
				{
				}
			}

			Form form2 = ownerform as Form;
			if ( null != form2 )
			{
				form2.Deactivate += new EventHandler(this.OnOwnerFormDeactivated);
				form2.Closed += new EventHandler(this.OnOwnerFormDeactivated);

				form2.LocationChanged += new EventHandler(this.OnOwnerMovedSized);
				form2.Resize += new EventHandler(this.OnOwnerMovedSized);

				Form mdiParent = Utilities.GetMdiParent(form2);
				if ( mdiParent != null )
				{
					mdiParent.Deactivate += new EventHandler(this.OnOwnerFormDeactivated);
					mdiParent.Closed += new EventHandler(this.OnOwnerFormDeactivated);
					mdiParent.MdiChildActivate += new EventHandler(this.OnOwnerFormDeactivated);
				}
			}

			droppedDown = true;
		}
		#endregion // ShowDropDown

		#region PositionAndSizeDropDown

		private void PositionAndSizeDropDown(bool maintainActualDropDownPosition )
		{
			this.PositionAndSizeDropDown( maintainActualDropDownPosition, false );
		}

		private void PositionAndSizeDropDown(bool maintainActualDropDownPosition, bool preventLocationChangeIfDroppedDown )
		{
			Rectangle clientAreaRestrictToRect = Rectangle.Empty;
			Point clientAreaScreenOffset = Point.Empty;
			if ( null == this.form )
			{
				clientAreaRestrictToRect = this.parentform.ClientRectangle;
				clientAreaScreenOffset = this.parentform.PointToScreen( Point.Empty );
			}

			// Calculate the drop rectangle the drop down window ought to be dropped onto.
			// 
			Rectangle restrictToRect;
			this.droprect = DropDownManager.CalculateDropRect( this.owner, this.exclusionArea, this.requestedRect, clientAreaRestrictToRect, clientAreaScreenOffset, this.alignRight, maintainActualDropDownPosition ? this.actualDropDownPosition : this.dropDownPosition, this.repositionInfo, preventLocationChangeIfDroppedDown, out this.actualDropDownPosition, out restrictToRect );

			// Resize and position the form or control.
			// 
			if ( null != this.form )
			{
				this.InitializeMinimumSize( );
				this.form.Size = this.droprect.Size;
				this.form.Location = this.droprect.Location;
				this.form.PerformLayout( );
			}
			else
			{
				this.dropdownControl.Location = this.droprect.Location;
				this.dropdownControl.Size = this.droprect.Size;
			}
		}

		// Lowers the minimum size of the form when the drop rect is smaller than the
		// minimized window size, because otherwise the form can't get that small.
		// 
		private void InitializeMinimumSize( )
		{
			DropDownFormBase ddForm = this.form as DropDownFormBase;
			if ( null == ddForm || ddForm.IsFullTrust )
				return;
		
			Size minimizedWindowSize = SystemInformation.MinimizedWindowSize;
			Size dropRectSize = this.droprect.Size;
			if ( minimizedWindowSize.Width > dropRectSize.Width || minimizedWindowSize.Height > dropRectSize.Height )
				ddForm.MinimumSize = new Size( 1, 1 );
		}

		#endregion // PositionAndSizeDropDown

		#region CreateForm

		private void CreateForm()
		{
			try
			{
				this.form = this.CreateDropDownForm();
				if ( null == this.form )
					return;

				this.form.Visible = false;
		
				// Check to see if the drop down's owner's form is unmanaged.
				//
				Form ownersForm = FindContainer( this.owner ) as Form;
				this.ownersFormIsUnmanaged = null == ownersForm;
				this.form.Owner = ownersForm;

				this.form.MaximizeBox = false;
				this.form.MinimizeBox = false;
				this.form.ControlBox = false;

				this.form.FormBorderStyle = FormBorderStyle.None;
				this.form.ShowInTaskbar = false;
				this.form.StartPosition = FormStartPosition.Manual;

				this.form.Disposed += new EventHandler(this.OnFormDisposed);
			}
			catch ( Exception )
			{
				// make sure and dispose off any forms created
				if ( null != this.form )
				{
					this.form.Dispose();
					this.form = null;
				}
			}
		}
		#endregion //CreateForm

		#region CreateDropDownForm
		private Form CreateDropDownForm()
		{
			SecurityPermission allUnmanaged = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

			try { Utilities.VerifyPermission( allUnmanaged ); }
			catch
			{
				// Without unmanaged code permission a plain drop down form is used
				// if we have the all windows permission.
				//
				UIPermission serverPermission = new UIPermission( UIPermissionWindow.AllWindows );
				try { Utilities.VerifyPermission( serverPermission ); }
				catch
				{
					return null;
				}

				return new DropDownFormBase( this );
			}

			return this.CreateUnmanagedDropDownForm();
		}
		#endregion //CreateDropDownForm

		#region CreateUnmanagedDropDownForm
		private Form CreateUnmanagedDropDownForm()
		{
			return new DropDownForm( this );
		}
		#endregion //CreateUnmanagedDropDownForm

		#region Close

		private void Close()
		{
			// Make sure that we only execute the close operation once
			// there are multiple cleanup paths that can come in here.
			//
			if (!droppedDown)
				return;

			if ( null != this.BeforeCloseUp )
				this.BeforeCloseUp -= this.beforeCloseUpHandler;

			droppedDown = false;

			Control c = null;
			RemoveMessageFilter();

			try
			{
				UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
				if ( Utilities.CanAssert ) uiPermission.Assert();

				// Get the container of the owner of the outermost drop down, which
				// is the one the event handlers were hooked to in ShowDropDown.
				// 
				DropDownManager TopManager = this;
				while( null != TopManager.previousManager )
					TopManager = TopManager.previousManager;

				c = FindContainer(TopManager.owner);

				System.Security.CodeAccessPermission.RevertAssert();
			}
			catch
			{
			}

			if (c != null )
			{
				Form ownersForm = c as Form;
				if ( null != ownersForm )
				{
					// remove event delegates
					//
					ownersForm.Deactivate -= new EventHandler(this.OnOwnerFormDeactivated);
					ownersForm.Closed -= new EventHandler(this.OnOwnerFormDeactivated);
					ownersForm.LocationChanged -= new EventHandler(this.OnOwnerMovedSized);
					ownersForm.Resize -= new EventHandler(this.OnOwnerMovedSized);

					Form mdiParent = Utilities.GetMdiParent(ownersForm);
					if ( mdiParent != null )
					{
						mdiParent.Deactivate -= new EventHandler(this.OnOwnerFormDeactivated);
						mdiParent.Closed -= new EventHandler(this.OnOwnerFormDeactivated);
						mdiParent.MdiChildActivate -= new EventHandler(this.OnOwnerFormDeactivated);
					}
				}
			}

			if (owner != null && form != null && form.ContainsFocus)
			{
				// Walk down the owner's ActiveControl tree to find the leaf control and
				// give the focus back to the owner if the leaf can get focus.
				//
				System.Windows.Forms.Control activeLeaf = owner;
				while ( true )
				{
					IContainerControl ic = activeLeaf as IContainerControl;
					if ( null == ic )
						break;
					Control ac = ic.ActiveControl;
					if ( null == ac )
						break;
					activeLeaf = ac;
				}
				if ( activeLeaf.CanFocus )
					Utilities.FocusControl( owner );
			}

			// fade the drop down form
			// 
			if ( null != this.form && this.shouldFadeOnClose && SystemInformation.IsMenuAnimationEnabled )
			{
				try
				{
					NativeWindowMethods.AnimateWindowApi(this.form.Handle, 200, NativeWindowMethods.AnimateWindowFlags.AW_HIDE | NativeWindowMethods.AnimateWindowFlags.AW_BLEND);
				}
				catch ( System.Security.SecurityException )
				{
				}
			}

			if (form != null )
			{
				form.Disposed -= new EventHandler(this.OnFormDisposed);
				form.Hide();

				dropdownControl.Dock = DockStyle.None;

				// Also undock the resize handle from the drop down.
				//
				if ( null != this.dropDownResizeControl )
					this.dropDownResizeControl.Dock = DockStyle.None;
			}

			dropdownControl.Visible = false;

			try
			{
				dropdownControl.Parent = originalParent;

				// Dispose the resize handle.
				//
				if ( null != this.dropDownResizeControl )
					this.dropDownResizeControl.Dispose();

				if (this.DropDownHandleThumbImage != null) 
				{
					this.DropDownHandleThumbImage.Dispose();
				}

				// Recreate the handles of the child controls that are windows forms controls
				// if its necessary.
				//
				DropDownManager.OnAfterControlReparented( dropdownControl );
			}
			catch
			{
			}

			bool isFullTrustDropDown = ( this.form is DropDownFormBase ) ? ( (DropDownFormBase)this.form ).IsFullTrust : false;
        
			if ( null != this.form )
			{
				this.form.Dispose( );
				this.form = null;
			}
		
			if (c != null )
			{
				if ( ! isFullTrustDropDown )
					UltraControlBase.UpdateHelper( c );
				else if ( null != this.owner && this.owner.IsHandleCreated )
					UltraControlBase.UpdateHelper( this.owner );
			}

			if ( null != this.CloseUp )
			{
				try
				{
					this.CloseUp( this, EventArgs.Empty );
				}
				finally
				{
					this.CloseUp -= this.closeUpHandler;
				}
			}
		}
		#endregion //Close

		#endregion //Private Methods

		#region InnerMembers

		/// <summary>
		/// The current DropDownManager object on the thread.
		/// </summary>
		[ThreadStatic()]
		static private DropDownManager currentManager = null;

		/// <summary>
		/// delegate to store event handlers to activation change events
		/// </summary>
		static private ActivationChangedEventHandler activationChangedDelegate = null;
	
		/// <summary>
		/// manages the hooking/unhooking of the windows message hook
		/// </summary>
		static private ActivationChangeHookManager activationChangeHookManager = null;

		/// <summary>
		/// Indicates whether the drop down should automatically close up when user
		/// clicks outside of it.
		/// </summary>
		[ThreadStatic()]
		static private bool autoCloseUp = true;

		/// <summary>
		/// Indicates whether the auto close up is suspended.
		/// </summary>
		[ThreadStatic( )]
		static private bool autoCloseUpSuspended = false;

		/// <summary>
		/// The location of the mouse click that would've caused the auto closeup to occur.
		/// </summary>
		[ThreadStatic( )]
		static private Point pendingCloseUpLocation = Point.Empty;

		/// <summary>
		/// The form used to invoke the removal of the message filters asynchronously.
		/// </summary>
		[ThreadStatic()]
		static private DropDownManager.InvokeHelperForm beginInvokeHelperForm = null;

		/// <summary>
		/// Whether the application exit has been hooked or not
		/// </summary>
		[ThreadStatic()]
		static private bool applicationExitHooked = false;

		// Whether not to close the drop down when its owner form becomes inactive.
		//
		[ThreadStatic( )]
		static private bool suspendCloseOnDeactivate = false;

		// Static default resize handle style. This variable is used
		// when the style is Default.
		// 
		private static DropDownResizeHandleStyle dropDownResizeHandleDefaultStyle = DropDownResizeHandleStyle.None;

		#endregion InnerMembers
	}

	#endregion //DropDownManager
}
