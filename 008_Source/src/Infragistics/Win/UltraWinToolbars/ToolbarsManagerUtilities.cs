using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.Misc;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Helper methods used by the toolbars manager.
	/// </summary>
	internal sealed class ToolbarsManagerUtilities
	{
		/// <summary>
		/// This style bit makes our controls paint using a buffer, so there's no flicker when resizing (for example).
		/// <br /><br />
		/// In Office 2003, the Exchange 2003 control's NativeControl turned off this style, but itMUST be on because
		/// some of our controls use WM_PRINT and WM_PRINTCLIENT to create the images of the controls.
		/// </summary>
		internal const ControlStyles DoubleBufferControlStyle = ControlStyles.OptimizedDoubleBuffer;

		private const int WM_MDIACTIVATE = 0x0222;
		private const int GWL_HWNDPARENT = -8;

		#region Constructor And Private Default Constructor

		private ToolbarsManagerUtilities()
		{
		}

		#endregion Constructor And Private Default Constructor

		#region Static Methods/Properties

		internal static System.Windows.Forms.Form ActiveForm
		{
			get
			{
				try
				{
					// Assert the UIPermissionWindow.AllWindows so that the call can be made in partial
					// trust mode.
					//
					UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
					if (Utilities.CanAssert)
						uiPermission.Assert();

					Form form = Form.ActiveForm;

					// skip forms that are being disposed and use their owner instead
					while (form != null && (form.Disposing || form.IsDisposed))
						form = form.Owner;

					return form;
				}
					// If this method is called and the permission was not provided, a
					// SecurityException will be thrown. In this case, we'll just swallow the exception
					// rather than an error being thrown.
					//
				catch (SecurityException) {}

				return null;
			}
		}

		internal static void ActivateForm(System.Windows.Forms.Form form)
		{
			try
			{
				form.Activate();
			}
			catch (SecurityException)
			{
				if (!form.Visible || !form.IsHandleCreated)
					return;

				if (form.IsMdiChild)
				{
					MdiClient mdiClient = GetParent(form) as MdiClient;
					if (mdiClient != null)
					{
						try
						{
							NativeWindowMethods.SendMessageApi(mdiClient.Handle, WM_MDIACTIVATE, form.Handle, IntPtr.Zero);
						}
						catch (SecurityException) {}
					}
				}
				else
				{
					try
					{
						NativeWindowMethods.SetForegroundWindowApi(form.Handle);
					}
					catch (SecurityException) {}
				}
			}
		}

		/// <summary>
		/// Adds the specified sizes together but will not overflow in cases of an infinite size (<see cref="Size.Width"/> or <see cref="Size.Height"/> = 0x7FFFFFFF).
		/// </summary>
		/// <param name="size1">The first <see cref="Size"/> to add.</param>
		/// <param name="size2">The second <see cref="Size"/> to add.</param>
		/// <returns>A <see cref="Size"/> structure that is the result of adding the two specified sizes without overflowing.</returns>
		internal static System.Drawing.Size AddSizesWithoutOverflow(System.Drawing.Size size1, System.Drawing.Size size2)
		{
			Size size = new Size();

			long width = size1.Width;
			width += size2.Width;
			size.Width = (int)Math.Min(width, Int32.MaxValue);

			long height = size1.Height;
			height += size2.Height;
			size.Height = (int)Math.Min(height, Int32.MaxValue);

			return size;
		}

		/// <summary>
		/// Indicates whether the contained <see cref="Form"/> contains focus.
		/// </summary>
		/// <param name="containerTool">An instance of the <see cref="ControlContainerTool"/>.</param>
		/// <returns>True if the contained <see cref="Form"/> contains focus.</returns>
		internal static bool ContainsFocus(ControlContainerTool containerTool)
		{
			if (containerTool == null)
				return false;

			return ContainsFocus(containerTool.Control);
		}

		/// <summary>
		/// Indicates whether the contained Control contains focus.
		/// </summary>
		/// <param name="containerAgent">An instance of the <see cref="PopupControlContainerAgent"/>.</param>
		/// <returns>True if the contained <see cref="Control"/> contains focus.</returns>
		internal static bool ContainsFocus(PopupControlContainerAgent containerAgent)
		{
			if (containerAgent == null)
				return false;

			return ContainsFocus(containerAgent.ContainedControl);
		}

		private static bool ContainsFocus(Control containedControl)
		{
			if (containedControl != null &&
				containedControl.IsHandleCreated)
			{
				// Dont' call ContainsFocus if we're going to be calling it 
				// again differently when we use the native apis.
				//
				if (containedControl.ContainsFocus)
					return true;

				try
				{
					// For performance, see if the focused Form in this thread is an ancestor
					// of the containedControl.
					Form form = UltraToolbarsManager.FindFormHelper(containedControl);

					if (form != null)
					{
						if (!form.TopLevel)
						{
							form = form.TopLevelControl as Form;
							if (form == null)
								return false;
						}

						IntPtr parentHandle = form.Handle;
						IntPtr focusedHandle = NativeWindowMethods.GetFocusApi();

						while (focusedHandle != IntPtr.Zero)
						{
							if (focusedHandle == parentHandle)
								break;

							IntPtr individualParent = NativeWindowMethods.GetParentApi(focusedHandle);
							IntPtr ownerHandle = NativeWindowMethods.GetWindowLong(focusedHandle, GWL_HWNDPARENT);

							if (individualParent != IntPtr.Zero)
								focusedHandle = individualParent;
							else if (ownerHandle != IntPtr.Zero)
								focusedHandle = ownerHandle;
							else
								return false;
						}

						for (Control c = UltraToolbarsManager.GetActiveControl(form); c != null; c = c.Parent)
						{
							if (c == containedControl)
								return true;

							if (c == form)
								return false;
						}
					}
				}
				catch (SecurityException) {}
			}

			return false;
		}

		/// <summary>
		/// Retrieves the control that contains the specified handle by internally calling 
		/// <see cref="Control.FromChildHandle(System.IntPtr)"/>
		/// </summary>
		/// <param name="handle">Window <see cref="IntPtr"/> for which control is being looked up</param>
		/// <returns>Returns the Control or null if none is found</returns>
		internal static Control ControlFromChildHandle(IntPtr handle)
		{
			try
			{
				// Assert the UIPermissionWindow.AllWindows so that the call can be made in partial
				// trust mode.
				//
				UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
				if (Utilities.CanAssert)
					uiPermission.Assert();

				return Control.FromChildHandle(handle);
			}
			catch (SecurityException)
			{

			}

			return null;
		}

		internal static Control ControlFromHandle(IntPtr handle)
		{
			try
			{
				// Assert the UIPermissionWindow.AllWindows so that the call can be made in partial
				// trust mode.
				//
				UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
				if (Utilities.CanAssert)
					uiPermission.Assert();

				return Control.FromHandle(handle);
			}
			catch (SecurityException)
			{

			}

			return null;
		}

		/// <summary>
		/// Calculates the distance from the specified point to a rectangle.
		/// </summary>
		/// <param name="rect">The <see cref="Rectangle"/> to use</param>
		/// <param name="location">The <see cref="Point"/> to use</param>
		/// <returns>0 if the point is within the rectangle, otherwise the distance</returns>
		internal static int CalculateDistanceFromRect(Rectangle rect, Point location)
		{
			if (rect.Contains(location))
				return 0;

			int distance = rect.Left - location.X;
			distance = Math.Max(distance, rect.Top - location.Y);
			distance = Math.Max(distance, location.X - rect.Right + 1);
			distance = Math.Max(distance, location.Y - rect.Bottom + 1);
			return distance;
		}

		internal static void DrawIconAreaBackColor(ref UIElementDrawParams drawParams, bool isExpanded, Rectangle clipRect, Rectangle menuItemAreaRectInsideBorders, MenuAgentBase menuAgent, object context)
		{
			if (!menuAgent.ToolbarsManager.IsNonOffice2000Style)
				return;

			if (menuAgent.ShouldShowImages(context) || menuAgent.ShouldShowAddRemoveCheckColumn(context))
			{
				// Determine the area where the image will be drawn within.
				//
				Rectangle imageAreaRect = GetImageAreaRectForOfficeXP(menuItemAreaRectInsideBorders, menuAgent, context);
				Rectangle clippedImageAreaRect = Rectangle.Intersect(imageAreaRect, clipRect);

				// Resolve the menu appearance for the IconArea.
				//
				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.BackColor |
					AppearancePropFlags.BackColor2 |
					AppearancePropFlags.BorderColor |
					AppearancePropFlags.BackGradientStyle |
					AppearancePropFlags.BackHatchStyle;

				ToolbarStyle style = menuAgent.ToolbarsManager.StyleResolved;

				bool isVistaStyle = style == ToolbarStyle.WindowsVista;
				if (isVistaStyle)
					requestedProps |= AppearancePropFlags.BorderColor2;

				menuAgent.ResolveIconAreaAppearance(ref appearance, ref requestedProps, isExpanded);

				// Now draw the background.

				if (menuAgent.ShouldShowAddRemoveCheckColumn(context) && menuAgent.ShouldShowImages(context))
				{
					drawParams.DrawBackColor(ref appearance, imageAreaRect, clippedImageAreaRect, true, menuAgent.ToolbarsManager.CheckColumnGradientBlend);
				}
				else
				{
					drawParams.DrawBackColor(ref appearance, imageAreaRect, clippedImageAreaRect, true, menuAgent.ToolbarsManager.GradientBlend);
				}

				// If Office 2007 or ScenicRibbon styles...
				if (style == ToolbarStyle.Office2007 || style == ToolbarStyle.ScenicRibbon)
				{
					Pen borderPen = drawParams.GetPen(DrawCache.PenType.Solid, appearance.BorderColor);
					drawParams.Graphics.DrawLine(borderPen, new Point(clippedImageAreaRect.Right, clippedImageAreaRect.Bottom - 1), new Point(clippedImageAreaRect.Right, clippedImageAreaRect.Top));
				}
				else if (isVistaStyle)
				{
					Pen borderPen = drawParams.GetPen(DrawCache.PenType.Solid, appearance.BorderColor2);
					drawParams.Graphics.DrawLine(borderPen, new Point(clippedImageAreaRect.Right, clippedImageAreaRect.Bottom - 1), new Point(clippedImageAreaRect.Right, clippedImageAreaRect.Top));
					using (Pen borderPen2 = new Pen(appearance.BorderColor))
					{
						drawParams.Graphics.DrawLine(borderPen2, new Point(clippedImageAreaRect.Right - 1, clippedImageAreaRect.Bottom - 1), new Point(clippedImageAreaRect.Right - 1, clippedImageAreaRect.Top));
					}
				}
			}
		}

		internal static void DrawIconAreaImageBackground(ref UIElementDrawParams drawParams, bool isExpanded, bool enabled, Rectangle clipRect, Rectangle menuItemAreaRectInsideBorders, MenuAgentBase menuAgent, object context)
		{
			if (!menuAgent.ToolbarsManager.IsNonOffice2000Style)
				return;

			if (menuAgent.ShouldShowImages(context) || menuAgent.ShouldShowAddRemoveCheckColumn(context))
			{
				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundAlpha | AppearancePropFlags.ImageBackgroundOrigin | AppearancePropFlags.ImageBackgroundStyle;
				
				menuAgent.ResolveIconAreaAppearance(ref appearance, ref requestedProps, isExpanded);

				// Now draw the background.
				//
				if ( null != appearance.ImageBackground )
				{
					Rectangle imageAreaRect = GetImageAreaRectForOfficeXP( menuItemAreaRectInsideBorders, menuAgent, context );
					Rectangle clippedImageAreaRect = Rectangle.Intersect( imageAreaRect, clipRect );

					drawParams.DrawImageBackground( ref appearance, imageAreaRect, clippedImageAreaRect, enabled );
				}
			}
		}

		/// <summary>
		/// Attempts to focus the specified control and if unable due to security limitations attempts
		/// to focus the specified control through native apis.
		/// </summary>
		/// <param name="control">The <see cref="Control"/> to focus.</param>
		/// <returns>True if the specified control now has focus.</returns>
		internal static bool FocusControl(Control control)
		{
			try
			{
				return control.Focus();
			}
			catch (SecurityException)
			{
				try
				{
					if (control.CanFocus)
						NativeWindowMethods.SetFocusApi(control.Handle);
				}
				catch (SecurityException) { }
				return control.Focused;
			}
		}

		internal static IContainerControl GetContainerControl(Control control)
		{
			try
			{
				// Assert the UIPermissionWindow.AllWindows so that the call can be made in partial
				// trust mode.
				//
				UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
				if (Utilities.CanAssert)
					uiPermission.Assert();

				return control.GetContainerControl();
			}
				// If this method is called and the permission was not provided, a
				// SecurityException will be thrown. In this case, we'll just swallow the exception
				// rather than an error being thrown.
				//
			catch (SecurityException) { }

			return null;
		}

		internal static Control GetContextMenuSourceControl(ContextMenuStrip menu)
		{
			try
			{
				// Assert the UIPermissionWindow.AllWindows so that the call can be made in partial
				// trust mode.
				//
				UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
				if (Utilities.CanAssert)
					uiPermission.Assert();

				return menu.SourceControl;
			}
				// If this method is called and the permission was not provided, a
				// SecurityException will be thrown. In this case, we'll just swallow the exception
				// rather than an error being thrown.
				//
			catch (SecurityException) { }

			return null;
		}

		internal static Rectangle GetImageAreaRectForOfficeXP(Rectangle menuItemAreaRectInsideBorders, MenuAgentBase menuAgent, object context)
		{
			Rectangle imageAreaRect = menuItemAreaRectInsideBorders;
			if (menuAgent.ShouldShowImages(context))
			{
				Size imageSizeResolved = menuAgent.GetImageSize(context);				
				imageAreaRect.Width = imageSizeResolved.Width +
					(menuAgent.Metrics.MenuitemImagePaddingLeft +
					menuAgent.Metrics.MenuitemImagePaddingRight);
			}
			else
			{
				imageAreaRect.Width = 0;
			}

			if (menuAgent.IncludePaddingAroundMenuItems)
				imageAreaRect.Width += menuAgent.Metrics.PaddingAroundMenuitem;

			if (menuAgent.ShouldShowAddRemoveCheckColumn(context))
				imageAreaRect.Width += 2 + menuAgent.ToolbarsManager.CheckMarkElementSize.Width;

			if (menuAgent.IncludePaddingAroundMenuItems)
			{
				imageAreaRect.Y += menuAgent.Metrics.PaddingAroundMenuitem;
				imageAreaRect.Height -= 2 * menuAgent.Metrics.PaddingAroundMenuitem;
			}
			return imageAreaRect;
		}

		/// <summary>
		/// Retrieves the parent of the specified control.
		/// </summary>
		/// <param name="control">The Control whose Parent is being requested.</param>
		/// <returns>The Control's parent or null if the parent could not be retrieved.</returns>
		/// <remarks>
		/// <para class="body">
		/// Due to security contraints, still-signed components are unable to access the
		/// Control's Parent property when in Partial Trust mode. This method will demand the 
		/// UIPermission(UIPermisionWindow.AllWindows) permission in order to first 
		/// assert the permission and access the Parent property.
		/// </para>
		/// <para class="body">
		/// If the required permission is not available, a SecurityException is thrown, in which
		/// case this method will swallow the exception and return null.
		/// </para>
		/// </remarks>
		internal static Control GetParent(Control control)
		{
			try
			{
				// Assert the UIPermissionWindow.AllWindows so that the call can be made in partial
				// trust mode.
				//
				UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
				if (Utilities.CanAssert)
					uiPermission.Assert();

				return control.Parent;
			}
				// If this method is called and the permission was not provided, a
				// SecurityException will be thrown. In this case, we'll just swallow the exception
				// rather than an error being thrown.
				//
			catch (SecurityException) {}

			return null;
		}

		/// <summary>
		/// Retrieves the active MDI child Form of the specified form.
		/// </summary>
		/// <param name="form">The <see cref="System.Windows.Forms.Form"/> whose <see cref="System.Windows.Forms.Form.MdiParent"/> property is being accessed.</param>
		/// <returns>
		/// <para class="body">
		/// Returns the value of the <see cref="System.Windows.Forms.Form.MdiParent"/> property.
		/// </para>
		/// <para class="body">
		/// Function returns <b>null</b> if the <see cref="System.Windows.Forms.Form.MdiParent"/> property value is <b>null</b>.
		/// </para>
		/// </returns>
		/// <remarks>
		/// <para class="body">
		/// Due to security contraints, still-signed components are unable to access the
		/// Form's MdiParent property when in Partial Trust mode. This method will demand the 
		/// UIPermission(UIPermisionWindow.AllWindows) permission in order to first 
		/// assert the permission and access the MdiParent property.
		/// </para>
		/// <para class="body">
		/// If the required permission is not available, a SecurityException is thrown, in which
		/// case this method will swallow the exception and return null.
		/// </para>
		/// </remarks>
		internal static System.Windows.Forms.Form GetMdiParent(System.Windows.Forms.Form form)
		{
			try
			{
				// Assert the UIPermissionWindow.AllWindows so that the call can be made in partial
				// trust mode.
				//
				UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
				if (Utilities.CanAssert)
					uiPermission.Assert();

				return form.MdiParent;
			}
			// If this method is called and the permission was not provided, a
			// SecurityException will be thrown. In this case, we'll just swallow the exception
			// rather than an error being thrown.
			//
			catch (SecurityException) {}

			return null;
		}

		internal static string GetName(Control control)
		{
			string name = null;
			if (control != null)
			{
				if (control.Site != null &&
					control.Site.Name != null)
				{
					name = control.Site.Name;
				}
				else
				{
					name = control.Name;
				}
			}

			if (string.IsNullOrEmpty(name))
				return null;

			return name;
		}

		/// <summary>
		/// Retrieves the value of the <see cref="Form.Owner"/> property of the specified form.
		/// </summary>
		/// <param name="form">The <see cref="Form"/> whose <see cref="Form.Owner"/> property is being accessed.</param>
		/// <returns>The value of the <see cref="Form.Owner"/> property.</returns>
	/// <remarks>
		/// <para class="body">
		/// Due to security contraints, still-signed components are unable to access the
		/// Form's Owner property when in Partial Trust mode. This method will demand the 
		/// UIPermission(UIPermisionWindow.AllWindows) permission in order to first 
		/// assert the permission and access the Owner property.
		/// </para>
		/// <para class="body">
		/// If the required permission is not available, a SecurityException is thrown, in which
		/// case this method will swallow the exception and return null.
		/// </para>
		/// </remarks>
		internal static System.Windows.Forms.Form GetOwner(System.Windows.Forms.Form form)
		{
			try
			{
				// Assert the UIPermissionWindow.AllWindows so that the call can be made in partial
				// trust mode.
				//
				UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
				if (Utilities.CanAssert)
					uiPermission.Assert();

				return form.Owner;
			}
			// If this method is called and the permission was not provided, a
			// SecurityException will be thrown. In this case, we'll just swallow the exception
			// rather than an error being thrown.
			//
			catch (SecurityException) {}

			return null;
		}

		/// <summary>
		/// Returns the target of the specified weak reference.
		/// </summary>
		/// <param name="weakRef">The <see cref="WeakReference"/> reference whose target is being requested</param>
		/// <returns>The target of the specified WeakReference or null if the target is not alive</returns>
		internal static object GetWeakReferenceTarget(WeakReference weakRef)
		{
			try
			{
				if (weakRef == null)
					return null;

				if (!weakRef.IsAlive)
					return null;

				return weakRef.Target;
			}
			catch (InvalidOperationException)
			{
				// treat the reference as not alive
				return null;
			}
		}

		/// <summary>
		/// Interpolates between two values and calculates the appropriate value in the destination range.
		/// </summary>
		/// <param name="sourceRangeStart">The first source number</param>
		/// <param name="sourceRangeEnd">The second source number</param>
		/// <param name="sourceValue">The number that falls in between the source numbers that will be used to calculate the corresponding value in the destination range.</param>
		/// <param name="destinationRangeStart">The first destination number</param>
		/// <param name="destinationRangeEnd">The second destination number</param>
		/// <param name="ensureInRange">True to ensure that the returned value is within the specified destination range.</param>
		/// <returns>The value in the destination range that corresponds to the specifed value when compared to the source range.</returns>
		internal static int InterpolateValue(int sourceRangeStart, int sourceRangeEnd, int sourceValue, int destinationRangeStart, int destinationRangeEnd, bool ensureInRange)
		{
			if (sourceRangeStart == sourceRangeEnd ||
				destinationRangeStart == destinationRangeEnd)
				return destinationRangeStart;

			int sourceDistance = sourceRangeEnd - sourceRangeStart;
			int sourcePositionValue = sourceValue - sourceRangeStart;
			double percentage = (double)sourcePositionValue / (double)sourceDistance;
			int destinationDistance = destinationRangeEnd - destinationRangeStart;
			int roundedDestinationPosition = (int)Math.Round(percentage * destinationDistance);
			int destinationValue = destinationRangeStart + roundedDestinationPosition;

			if (ensureInRange)
			{
				int min = Math.Min(destinationRangeStart, destinationRangeEnd);
				int max = Math.Max(destinationRangeStart, destinationRangeEnd);
				destinationValue = Math.Max(destinationValue, min);
				destinationValue = Math.Min(destinationValue, max);
			}

			return destinationValue;
		}

		/// <summary>
		/// Interpolates between two values, inverts the corresponding value in the source range when performing the destination range calculation.
		/// </summary>
		/// <param name="sourceRangeStart">The first source number</param>
		/// <param name="sourceRangeEnd">The second source number</param>
		/// <param name="sourceValue">The number that falls in between the source numbers that will be used to calculate the corresponding value in the destination range.</param>
		/// <param name="destinationRangeStart">The first destination number</param>
		/// <param name="destinationRangeEnd">The second destination number</param>
		/// <param name="ensureInRange">True to ensure that the returned value is within the specified destination range.</param>
		/// <returns>The value in the destination range that corresponds to the specifed value when compared to the source range.</returns>
		internal static int InterpolateValueInverted(int sourceRangeStart, int sourceRangeEnd,
			int sourceValue, int destinationRangeStart, int destinationRangeEnd, bool ensureInRange)
		{
			return InterpolateValue(sourceRangeEnd, sourceRangeStart, sourceValue,destinationRangeStart, destinationRangeEnd, ensureInRange);
		}

		/// <summary>
		/// Returns true if the specified string is null or empty
		/// </summary>
		/// <param name="value">The string to evaluate.</param>
		internal static bool IsNullOrEmpty(string value)
		{
			return (value == null || value.Length == 0);
		}

		internal static ParsedFormattedTextValue ParseFormattedText(string rawText, bool throwError)
		{
			if (rawText == null || rawText.Length == 0)
				return null;

			Exception error;
			ParsedFormattedTextValue parsedFormattedText = ParsedFormattedTextValue.Parse(rawText, 
				ParsedFormattedTextValue.ValueType.AutoDetect, 
				out error);

			if (error != null)
			{
				if (throwError)
					throw error;

				return null;
			}

			return parsedFormattedText;
		}

		internal static Point PointFromLParam(IntPtr lParam)
		{
			int x = unchecked((int)lParam.ToInt64());
			return new Point((short)(x & 0xffff), (short)((x >> 16) & 0xffff));
		}

		/// <summary>
		/// Causes the element hierarchy of the specified control to verify whether the element currently under the mouse changed.
		/// </summary>
		/// <param name="ctrl">The <see cref="Control"/> whose hierarchy should be refreshed.</param>
		internal static void RefreshLastElementEntered(Control ctrl)
		{
			IUltraControlElement ultraControlElement = ctrl as IUltraControlElement;

			if (ultraControlElement != null &&
				ultraControlElement.MainUIElement != null &&
				ultraControlElement.MainUIElement.LastElementEntered != null)
				ultraControlElement.MainUIElement.RefreshLastElementEntered();
		}

		internal static void SetActiveControl(IContainerControl container, Control activeControl)
		{
			try
			{
				container.ActiveControl = activeControl;
			}
			catch (SecurityException) { }
		}

		/// <summary>
		/// Sets the capture state of the control specified and offers an alternative to the
		/// Control's SetCapture method.         
		/// </summary>
		/// <param name="control">The <see cref="Control"/> whose Capture state is being set</param>
		/// <param name="capture">The value indicating whether to capture the control</param>
		/// <remarks>
		/// <para class="body">
		/// In situations where the Control's Capture method fails due to a <see cref="SecurityException"/>,
		/// the method attempts instead to capture the control through the Win32 Control API.
		/// </para>
		/// </remarks>
		/// <seealso cref="Control.Capture"/>
	internal static void SetControlCapture(Control control, bool capture)
		{
			if (control.Capture == capture)
				return;

			// Only if Capture is being set to true will there be a problem due to security 
			// restrictions
			//
			if (!capture)
			{
				control.Capture = capture;
				return;
			}

			try
			{
				control.Capture = capture;
			}
			catch (SecurityException)
			{
				try
				{
					if (control.IsHandleCreated)
						NativeWindowMethods.SetCaptureApi(control.Handle);
				}
				catch (SecurityException) { }
			}
		}

		internal static void SetCursorPosition(Point screenPosition)
		{
			try
			{
				Cursor.Position = screenPosition;
			}
			catch (SecurityException)
			{
				try
				{
					NativeWindowMethods.SetCursorPosApi(screenPosition);
				}
				catch (SecurityException) { }
			}
		}

		internal static void SetParent(Control control, Control newParent)
		{
			// A container control that scales by font is temporarily switched to no scaling
			// while it is reparented so that it is not resized when it gets the new parent.
			ContainerControl containerControl = control as ContainerControl;

			if (containerControl != null && containerControl.AutoScaleMode == AutoScaleMode.Font)
			{			
				containerControl.AutoScaleMode = AutoScaleMode.None;
				control.Parent = newParent;
				containerControl.AutoScaleMode = AutoScaleMode.Font;
			}
			else
				control.Parent = newParent;
		}

		internal static void ValidateKeyTip(ref string keyTip)
		{
			if (keyTip != null)
			{
				if (keyTip.Length > 3)
					throw new ArgumentException(SR.GetString("KeyTipTooLong"), "value");

				if (keyTip.Length == 0)
					keyTip = null;
			}
		}

		/// <summary>
		/// Verifies the specified permission
		/// </summary>
		/// <param name="permission">The permission to verify</param>
		internal static void VerifyPermission(IStackWalk permission)
		{
			if (Utilities.CanAssert)
				permission.Assert();

			VerifyPermissionHelper(permission);
		}
		
		/// <summary>
		/// Verifies the specified permission
		/// </summary>
		/// <param name="permission">The permission to verify</param>
		private static void VerifyPermissionHelper(IStackWalk permission)
		{
			permission.Demand();
		}

		internal static void ResolveVistaMenuItemAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, PopupItemInfo info)
		{
			// resolve the active settings
			bool active = (info & PopupItemInfo.Active) != 0;

			// resolve the selected states
			bool selected = (info & PopupItemInfo.Selected) != 0;

			// if the item is active
			if (active)
			{
				// if the backcolor was not set, we're routing it and the requested property included
				// it then set it to one from WindowsVistaColorTable
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
					0 != (requestedProps & AppearancePropFlags.BackColor))
				{
					appearance.BackColor = WindowsVistaColorTable.Colors.MenuItemHighlightOverlayColor;
					requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
				}

				// if the backcolor2 was not set, we're routing it and the requested property included
				// it then set it to one from WindowsVistaColorTable
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) &&
					0 != (requestedProps & AppearancePropFlags.BackColor2))
				{
					appearance.BackColor2 = WindowsVistaColorTable.Colors.MenuItemHighlightOverlayColor2;
					requestedProps = requestedProps ^ AppearancePropFlags.BackColor2;
				}

				// if the bordercolor was not set, we're routing it and the requested property included
				// it then set it to one from WindowsVistaColorTable
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) &&
					0 != (requestedProps & AppearancePropFlags.BorderColor))
				{
					appearance.BorderColor = WindowsVistaColorTable.Colors.MenuItemBorderHighlight;
					requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
				}

				// if the bordercolor2 was not set, we're routing it and the requested property included
				// it then set it to one from WindowsVistaColorTable
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2) &&
					0 != (requestedProps & AppearancePropFlags.BorderColor2))
				{
					appearance.BorderColor2 = WindowsVistaColorTable.Colors.MenuItemBorderHighlight2;
					requestedProps = requestedProps ^ AppearancePropFlags.BorderColor2;
				}
			}

			// if the item is selected
			if (selected)
			{
				// if the backcolor was not set, we're routing it and the requested property included
				// it then set it to a pale blue gradient
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
					0 != (requestedProps & AppearancePropFlags.BackColor))
				{
					appearance.BackColor = Color.FromArgb(230, 239, 244);
					requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
				}

				// if the bordercolor was not set, we're routing it and the requested property included
				// it then set it to one from WindowsVistaColorTable
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) &&
					0 != (requestedProps & AppearancePropFlags.BorderColor))
				{
					appearance.BorderColor = Color.FromArgb(211, 217, 233);
					requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
				}

				// if the font.bold was not set, we're routing it and the requested property included
				// it then set it to True
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold) &&
					0 != (requestedProps & AppearancePropFlags.FontBold))
				{
					appearance.FontData.Bold = DefaultableBoolean.True;
					requestedProps = requestedProps ^ AppearancePropFlags.FontBold;
				}
			}

			// if the item is selected or active
			if (selected || active)
			{
				// if the backgradientstyle was not set, we're routing it and the requested property included
				// it then set it to vertical
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) &&
					0 != (requestedProps & AppearancePropFlags.BackGradientStyle))
				{
					appearance.BackGradientStyle = GradientStyle.Vertical;
					requestedProps = requestedProps ^ AppearancePropFlags.BackGradientStyle;
				}
			}
		}

        #region LocalizedShortcutString
        /// <summary>
        /// Gets the string representation of the specified <see cref="Shortcut"/>.
        /// </summary>
        /// <param name="shortcut">The given <see cref="Shortcut"/> value.</param>
        /// <returns>The string representation of the specified <see cref="Shortcut"/>.</returns>
        public static string GetLocalizedShortcutString(Shortcut shortcut)
        {
            string thisCulture =
                System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;

            if (thisCulture != "en")
            {
                return Utilities.GetLocalizedShortcutString(shortcut);
            }

            return TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)shortcut);
        }
        #endregion //LocalizedShortcutString

			#region GetToolOwnerType

		/// <summary>
		/// Gets the <see cref="UltraWinToolbars.ToolOwnerType"/> for the given owner.
		/// </summary>
		/// <param name="toolOwner">The given owner.</param>
		/// <returns>An instance of the <see cref="UltraWinToolbars.ToolOwnerType"/> enum.</returns>
		public static ToolOwnerType GetToolOwnerType(object toolOwner)
		{
			if (toolOwner == null)
				return ToolOwnerType.None;
			else if (toolOwner is UltraToolbarsManager)
				return ToolOwnerType.ToolbarsManager;
			else if (toolOwner is UltraToolbar)
				return ToolOwnerType.Toolbar;
			else if (toolOwner is PopupMenuTool)
				return ToolOwnerType.PopupMenu;
			else if (toolOwner is RibbonGroup)
				return ToolOwnerType.RibbonGroup;
			else if (toolOwner is ApplicationMenuFooterToolbar)
				return ToolOwnerType.ApplicationMenuFooterToolbar;
			else if (toolOwner is ApplicationMenuLeftArea)
				return ToolOwnerType.ApplicationMenuLeftArea;
			else if (toolOwner is ApplicationMenuRightArea)
				return ToolOwnerType.ApplicationMenuRightArea;
			else if (toolOwner is MiniToolbar)
				return ToolOwnerType.MiniToolbar;
			else if (toolOwner is NavigationToolbar)
				return ToolOwnerType.NavigationToolbar;
			else if (toolOwner is QuickAccessToolbar)
				return ToolOwnerType.QuickAccessToolbar;
			else if (toolOwner is RibbonTabItemToolbar)
				return ToolOwnerType.RibbonTabItemToolbar;

			return ToolOwnerType.None;
		}

			#endregion //GetToolOwnerType

			#region DrawRegionedAreaForGlass

		/// <summary>
		/// Draws the background color of the <see cref="TransparentRegion"/> of the glass area adjacent to the specified element.
		/// </summary>
		/// <param name="glassDockArea">The ISupportGlass instance for the area containing the elements.</param>
		/// <param name="element">The element to check if shares an edge with another element.</param>
		/// <param name="drawParams">The parameters used to draw the background color.</param>
		/// <returns>True if an edge was shared and the <see cref="TransparentRegion"/> was drawn; otherwise false.</returns>
		public static bool DrawRegionedAreaForGlass(ISupportGlass glassDockArea, UIElement element, ref UIElementDrawParams drawParams)
		{
			if (glassDockArea == null || !glassDockArea.HasTransparentRegion)
				return false;

			Region glassRegion = glassDockArea.TransparentRegion;

			using (Region elementRegion = element.Region)
			{
				// Xor the two regions to clip the borders
				elementRegion.Xor(glassRegion);

				RectangleF regionBounds = elementRegion.GetBounds(drawParams.Graphics);

				// Use the region's bounds to minimize the drawing area
				Rectangle clipRect = new Rectangle((int)regionBounds.Left, (int)regionBounds.Top, (int)regionBounds.Width, (int)regionBounds.Height);

				drawParams.DrawBackColor(clipRect);
			}

			return true;
		}

			#endregion //DrawRegionedAreaForGlass

        #region PopulateMenuItemsCollection 
        /// <summary>
        /// Creates an array of MenuItemBase objects that represent all of the items that would be
        /// present on a menu that contained the specified tools. 
        /// The menu item objects will be reused if previously created.
        /// </summary>
        /// <param name="menuItems">The collection that receives the menu items.</param>
        /// <param name="tools">The tools whose menu items are added.</param>
        /// <param name="oldMenuItems">The previously created menu items that may be reused.</param>
        internal static void PopulateMenuItemsCollection(
            MenuItemsCollection menuItems,
            ToolsCollection tools,
            MenuItemBase[] oldMenuItems)
        {
            ToolBase t;
            ToolBase underlyingTool;

            foreach (ToolBase toolBase in tools)
            {
                t = toolBase;

                if (t.VisibleResolved == false)
                    continue;

                underlyingTool = t.UnderlyingTool;
                if (underlyingTool == null)
                    return;

                underlyingTool.AddMenuItems(t, menuItems, oldMenuItems);
            }

            // Add the new tool placeholder last
            ToolBase newToolBase = tools.NewToolPlaceHolder;
            if (newToolBase != null)
                newToolBase.AddMenuItems(newToolBase, menuItems, oldMenuItems);

            // since a menu must have one menu item, we will add a dummy menu item to
            // act as a place holder.
            //
            if (((DisposableObjectCollectionBase)menuItems).Count < 1)
            {
                EmptyMenuItem dummyMenuItem = new EmptyMenuItem(tools.Owner);
                menuItems.Add(dummyMenuItem);
            }
        }
        #endregion //PopulateMenuItemsCollection

			#region DrawRegionedBackgroundImageForGlass

		/// <summary>
		/// Draws the background image of the <see cref="TransparentRegion"/> of the glass area adjacent to the specified element.
		/// </summary>
		/// <param name="glassDockArea">The ISupportGlass instance for the area containing the elements.</param>
		/// <param name="element">The element to check if shares an edge with another element.</param>
		/// <param name="drawParams">The parameters used to draw the background image.</param>
		/// <returns>True if an edge was shared and the <see cref="TransparentRegion"/> was drawn; otherwise false.</returns>
		internal static bool DrawRegionedBackgroundImageForGlass(ISupportGlass glassDockArea, UIElement element, ref UIElementDrawParams drawParams)
		{
			if (glassDockArea == null || !glassDockArea.HasTransparentRegion)
				return false;

			Region glassRegion = glassDockArea.TransparentRegion;

			using (Region elementRegion = element.Region)
			{
				// Xor the two regions to clip the borders
				elementRegion.Xor(glassRegion);

				RectangleF regionBounds = elementRegion.GetBounds(drawParams.Graphics);

				// Use the region's bounds to minimize the drawing area
				Rectangle clipRect = new Rectangle((int)regionBounds.Left, (int)regionBounds.Top, (int)regionBounds.Width, (int)regionBounds.Height);

				Rectangle borderRect = drawParams.AppearanceData.BorderAlpha != Alpha.Transparent ? drawParams.Element.RectInsideBorders : drawParams.Element.Rect;

				drawParams.DrawImageBackground(ref drawParams.AppearanceData, borderRect, clipRect, drawParams.Element.Enabled);
			}

			return true;
		}
			#endregion //DrawRegionedBackgroundImageForGlass

			#region SetAppearanceHolderCollection

		/// <summary>
		/// Sets the specified <see cref="AppearanceHolder"/> to indicate the <see cref="UltraToolbarsManager.Appearances"/> collectin defined
		/// on the specified <see cref="UltraToolbarsManager"/>.
		/// </summary>
		/// <param name="holder">The <see cref="AppearanceHolder"/> that whose collection is being initialized.</param>
		/// <param name="manager">The <see cref="UltraToolbarsManager"/> that provides the source collection.</param>
		public static void SetAppearanceHolderCollection(AppearanceHolder holder, UltraToolbarsManager manager)
		{
			if (manager == null || holder.Collection != null)
				return;

			holder.Collection = manager.Appearances;
		}
			#endregion //SetAppearanceHolderCollection
	
		#region ShouldToolbarsManagerRenderCustomGlassArea

		/// <summary>
		/// Returns true if the specified <see cref="FormDisplayStyle"/> indicates that the UltraToolbarsManager should render the <see cref="TransparentRegion"/> of the glass area.
		/// </summary>
		/// <param name="formDisplayStyle">The FormDisplayStyle evaluate.</param>
		/// <returns>True if the UltraToolbarsManager should render the <see cref="TransparentRegion"/> of the glass area; otherwise, false.</returns>
		public static bool ShouldToolbarsManagerRenderCustomGlassArea(FormDisplayStyle formDisplayStyle)
		{
			return formDisplayStyle == FormDisplayStyle.Standard || formDisplayStyle == FormDisplayStyle.MdiContainer;
		}

		#endregion //ShouldToolbarsManagerRenderCustomGlassArea

	#region Resources

		internal static string ApplicationName
		{
			get
			{
				// We don't want to bother keeping a reference to this string, 
				// because SR.GetString uses a ResourceManager that takes up a 
				// lot of memory, and we need to let it be collected as soon as possible. 
				
                string name = Application.ProductName;
                if (name == null || name.Length == 0)
					return SR.GetString("DefaultApplicationName");

                return name;
			}
		}
		#endregion //Resources
		
		/// <summary>
		/// Determines whether layered windows are supported.
		/// </summary>
		internal static bool AreLayeredWindowsSupported
		{
			get
			{
				return System.Windows.Forms.OSFeature.Feature.IsPresent(System.Windows.Forms.OSFeature.LayeredWindows);
			}
		}

		#endregion Static Methods/Properties
	}
}
